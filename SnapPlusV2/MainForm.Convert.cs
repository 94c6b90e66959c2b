using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SnapPlus.DataBaseConversion;
using SnapPlus.Utility;

namespace SnapPlusV2
{
    /// <summary>
    /// File menu: convert older farm files (FF2 SQLite files of version 1) to farm databases (FF2TOSQLite).
    /// </summary>
    public partial class MainForm
    {
        partial void InitConvert()
        {
            ToolStripMenuItem item = new ToolStripMenuItem("Con&vert Older Farm Files...") { Name = "convertToolStripMenuItem" };
            item.Click += convertToolStripMenuItem_Click;
            fileToolStripMenuItem.DropDownItems.Insert(fileToolStripMenuItem.DropDownItems.IndexOf(toolStripSeparatorFile), item);
        }

        private void convertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "Convert Older Farm Files";
                dlg.Multiselect = true;
                dlg.InitialDirectory = Paths.MySnapPlusV1DataDir;
                dlg.Filter = "All files (*.*)|*.*";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;

                Directory.CreateDirectory(Paths.MySnapPlusDataDir);
                Cursor = Cursors.WaitCursor;
                FF2ToSnapDb.Data.ClearErrors();
                bool ok = FF2ToSnapDb.Data.Init(Paths.SnapPlusLookupDBFile) &&
                          FF2ToSnapDb.Data.ConvertFF2Files(new List<string>(dlg.FileNames), Paths.MySnapPlusDataDir);
                Cursor = Cursors.Default;
                MessageBox.Show(this, string.Join("\r\n", FF2ToSnapDb.Data.getErrorLog(true)),
                                ok ? "Converted older farm files" : "Problems converting older farm files");

                string converted = Path.Combine(Paths.MySnapPlusDataDir, FF2ToSnapDb.Data.Result.SnapDBFile + ".snapDb");
                if (ok && File.Exists(converted))
                    OpenDatabase(converted);
            }
        }
    }
}
