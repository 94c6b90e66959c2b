/*
 * A modal list picker. The caller builds it with a title, a caption and the items, then may adjust
 * the selection mode, the top caption, the width or the preset selections before showing it. After
 * OK, the chosen items are read back as text. Items keep the order of the given list, the OK and
 * Cancel buttons set the dialog result, and Enter and Escape are mapped to them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SnapPlus.Models.Exerciser
{
    /// <summary>
    /// Picks items from a list (counties, rotations, P specifications, batch options): a caption
    /// over a list box; several items may be selected unless the selection mode is set otherwise.
    /// </summary>
    public class DialogComboBox : Form
    {
        private Label labelTopCaption = new Label();
        private Label labelCaption = new Label();
        private ListBox listBox = new ListBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        public DialogComboBox(string title, string caption, List<string> list)
        {
            this.SuspendLayout();
            labelTopCaption.SetBounds(12, 6, 360, 18);
            labelCaption.SetBounds(12, 26, 360, 18);
            listBox.SetBounds(12, 46, 360, 200);
            // Anchored on all four sides, the list grows with the form, while the buttons,
            // anchored bottom right, keep their place below it.
            listBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listBox.SelectionMode = SelectionMode.MultiExtended;
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(206, 256, 80, 25);
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(292, 256, 80, 25);
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ClientSize = new Size(384, 290);
            this.Controls.AddRange(new Control[] { labelTopCaption, labelCaption, listBox, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            // The texts and items are set after layout is resumed, and a null list leaves the box
            // empty.
            this.ResumeLayout(false);

            this.Text = title;
            labelCaption.Text = caption;
            if (list != null)
                listBox.Items.AddRange(list.ToArray());
        }

        public void SetTopCaption(string caption)
        {
            labelTopCaption.Text = caption;
        }

        public void SetSelectionModeSingle()
        {
            listBox.SelectionMode = SelectionMode.One;
        }

        /// <summary>The list is only shown; nothing can be selected.</summary>
        public void SetSelectionModeNone()
        {
            listBox.SelectionMode = SelectionMode.None;
            buttonCancel.Visible = false;
        }

        public void ResetWidth(int width)
        {
            // This sets the outer width with the border included, not the client width.
            this.Width = width;
        }

        public void SetSelectedItems(List<string> items)
        {
            // Any earlier selection is dropped, then each item found by string equality is
            // selected, and items not in the list are ignored. In single mode each SetSelected
            // replaces the one before, so only the last match stays selected.
            listBox.ClearSelected();
            foreach (string item in items)
            {
                int i = listBox.Items.IndexOf(item);
                if (i >= 0) listBox.SetSelected(i, true);
            }
        }

        /// <summary>The first selected item, or "" when none is selected.</summary>
        public string GetResult()
        {
            return listBox.SelectedItem == null ? "" : listBox.SelectedItem.ToString();
        }

        public List<string> GetResults()
        {
            // Selected items come back as text in list order, and the result is an empty list when
            // nothing is selected.
            return listBox.SelectedItems.Cast<object>().Select(o => o.ToString()).ToList();
        }
    }
}
