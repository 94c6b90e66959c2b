/*
 * A TreeView that ignores left-button double clicks and offers helpers that keep check boxes
 * consistent. Checking or unchecking a node pushes that state to all of its descendants. A checked
 * node then checks each unchecked ancestor, and an unchecked node clears ancestors once none of
 * their children stay checked.
 */
using System;
using System.Windows.Forms;

namespace SnapPlus.UI.ControlLibrary
{
    public class TreeViewDB : TreeView
    {

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Swallow left-button double clicks (WM_LBUTTONDBLCLK)
            if (m.Msg != 0x203)
            {
                base.WndProc(ref m);
            }
        }

        public void handleAfterCheck(TreeNode treeNode, bool nodeChecked)
        {
            // Descendants are set first; then at most one of the two parent passes acts, since
            // each tests the node's own Checked state.
            checkAllChildNodes(treeNode, nodeChecked);
            checkParent(treeNode);
            unCheckParent(treeNode);
        }

        public void unCheckAll()
        {
            foreach (TreeNode treeNode in Nodes)
            {
                treeNode.Checked = false;
                checkAllChildNodes(treeNode, false);
            }
        }


        private void checkAllChildNodes(TreeNode treeNode, bool nodeChecked)
        {
            if (treeNode.Nodes.Count > 0)
            {
                foreach (TreeNode childNode in treeNode.Nodes)
                {
                    childNode.Checked = nodeChecked;
                    checkAllChildNodes(childNode, nodeChecked);
                }
            }
        }

        private void checkParent(TreeNode treeNode)
        {
            if (treeNode.Parent != null && treeNode.Checked && !treeNode.Parent.Checked)
            {
                treeNode.Parent.Checked = true;
                checkParent(treeNode.Parent);
            }
        }

        private void unCheckParent(TreeNode treeNode)
        {                
            // Stops at the first ancestor that still has a checked child, so a parent with one
            // checked child stays checked.
            if (treeNode.Parent != null && !treeNode.Checked && countCheckedNodes(treeNode.Parent.Nodes) == 0)
            {
                treeNode.Parent.Checked = false;
                unCheckParent(treeNode.Parent);
            }
        }

        /// <summary>
        /// Counts direct members only, not their descendants; a null collection gives 0.
        /// </summary>
        public int countCheckedNodes(TreeNodeCollection treeNodes)
        {
            Int32 checkedNodes = 0;
            if (treeNodes != null)
            {
                foreach (object o in treeNodes)
                {
                    if (((TreeNode)o).Checked) checkedNodes++;
                }
            }

            return checkedNodes;
        }
    }
}
