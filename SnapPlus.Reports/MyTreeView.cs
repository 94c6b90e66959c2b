using System.Windows.Forms;

/// <summary>
/// The report tree: a TreeViewDB (no double-click toggling) that draws its nodes with their own
/// back colour, which marks the report that is running.
/// </summary>
public class MyTreeView : SnapPlus.UI.ControlLibrary.TreeViewDB
{
    protected override void OnDrawNode(DrawTreeNodeEventArgs e)
    {
        e.DrawDefault = true;
        base.OnDrawNode(e);
    }
}
