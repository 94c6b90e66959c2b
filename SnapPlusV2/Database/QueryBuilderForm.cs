using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using SnapPlus;
using SnapPlus.DejaDAL;
using SnapPlusV2.Dialogs;

namespace SnapPlusV2.Database
{
    /// <summary>
    /// Builds a query on the open farm database: the tree lists the tables and their columns
    /// (checked columns make the SELECT), the query runs on a read-only connection and its rows are
    /// shown. The fields named in the result (a Name column of Fields, or a fieldID column) can be
    /// made into a new group.
    /// </summary>
    public class QueryBuilderForm : Form
    {
        private SnapPlus.UI.ControlLibrary.TreeViewDB treeViewTables = new SnapPlus.UI.ControlLibrary.TreeViewDB();
        private TextBox textBoxQuery = new TextBox();
        private DataGridView dataGridViewResult = new DataGridView();
        private Button buttonBuild = new Button();
        private Button buttonRun = new Button();
        private Button buttonMakeGroup = new Button();
        private Button buttonClose = new Button();
        private Label labelStatus = new Label();
        /// <summary>
        /// Empty until a run succeeds; a failing run leaves the previous rows in place.
        /// </summary>
        private DataTable result = new DataTable();

        public QueryBuilderForm()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Builds the form in code. Checks set from code raise AfterCheck with
        /// TreeViewAction.Unknown and are ignored, so only the user's own checks run
        /// handleAfterCheck.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Text = "Query Builder";
            treeViewTables.CheckBoxes = true;
            treeViewTables.SetBounds(12, 12, 220, 470);
            treeViewTables.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            treeViewTables.AfterCheck += (s, e) => { if (e.Action != TreeViewAction.Unknown) treeViewTables.handleAfterCheck(e.Node, e.Node.Checked); };
            textBoxQuery.Multiline = true;
            textBoxQuery.ScrollBars = ScrollBars.Vertical;
            textBoxQuery.SetBounds(240, 12, 540, 90);
            textBoxQuery.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxQuery.Text = "SELECT Name, Acres FROM Fields";
            buttonBuild.Text = "Build";
            buttonBuild.SetBounds(240, 108, 90, 25);
            buttonBuild.Click += buttonBuild_Click;
            buttonRun.Text = "Run";
            buttonRun.SetBounds(336, 108, 90, 25);
            buttonRun.Click += buttonRun_Click;
            buttonMakeGroup.Text = "Make Group...";
            buttonMakeGroup.SetBounds(432, 108, 110, 25);
            buttonMakeGroup.Click += buttonMakeGroup_Click;
            labelStatus.SetBounds(550, 112, 230, 20);
            labelStatus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewResult.SetBounds(240, 140, 540, 342);
            dataGridViewResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewResult.ReadOnly = true;
            dataGridViewResult.AllowUserToAddRows = false;
            buttonClose.Text = "Close";
            buttonClose.DialogResult = DialogResult.OK;
            buttonClose.SetBounds(700, 490, 80, 25);
            buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Controls.AddRange(new Control[] { treeViewTables, textBoxQuery, buttonBuild, buttonRun, buttonMakeGroup, labelStatus, dataGridViewResult, buttonClose });
            this.ClientSize = new Size(792, 524);
            this.CancelButton = buttonClose;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private SQLiteConnection OpenConnection()
        {
            // Opens the farm database file for reading only; each call makes a new connection,
            // which the caller disposes through its using block.
            return new SQLiteConnection("Data Source=" + GetData.Data.getDatabaseFileName() + ";Read Only=True");
        }

        /// <summary>
        /// The tables of the farm database and their columns.
        /// </summary>
        private void Init()
        {
            // Without an open farm database the tree stays empty and the status line says so.
            if (!GetData.Data.isFarmDatabaseActive())
            {
                labelStatus.Text = "No farm database is open.";
                return;
            }
            using (SQLiteConnection conn = OpenConnection())
            {
                DataTable tables;
                // If the table list cannot be read, the tree stays empty and no message is shown.
                if (!DatabaseMaint.MergeFarms.Data.getDbReaderTable(conn, "SELECT name FROM sqlite_master WHERE type = 'table' ORDER BY name", out tables))
                    return;
                foreach (DataRow row in tables.Rows)
                {
                    string table = row[0].ToString();
                    TreeNode node = treeViewTables.Nodes.Add(table, table);
                    DataTable columns;
                    if (DatabaseMaint.MergeFarms.Data.getDbReaderTable(conn, "PRAGMA table_info(\"" + table.Replace("\"", "\"\"") + "\")", out columns))
                        foreach (DataRow col in columns.Rows)
                            node.Nodes.Add(col["name"].ToString(), col["name"].ToString());
                }
            }
        }

        /// <summary>
        /// A SELECT of the checked columns of the first table that has checked columns.
        /// </summary>
        private void buttonBuild_Click(object sender, EventArgs e)
        {
            // Tables are taken in tree order, and only the first one that has a checked column or
            // is itself checked is used. Example: Name and Acres checked under Fields give SELECT
            // "Name", "Acres" FROM "Fields"; Fields checked with no columns gives SELECT * FROM
            // "Fields".
            foreach (TreeNode table in treeViewTables.Nodes)
            {
                List<string> columns = new List<string>();
                foreach (TreeNode col in table.Nodes)
                    if (col.Checked)
                        columns.Add("\"" + col.Text + "\"");
                if (columns.Count == 0 && !table.Checked)
                    continue;
                textBoxQuery.Text = "SELECT " + (columns.Count == 0 ? "*" : string.Join(", ", columns)) + " FROM \"" + table.Text + "\"";
                return;
            }
        }

        private void buttonRun_Click(object sender, EventArgs e)
        {
            if (!GetData.Data.isFarmDatabaseActive()) return;
            DataTable table;
            using (SQLiteConnection conn = OpenConnection())
            {
                // The box text runs as typed, so hand-written queries work as well as built ones.
                if (!DatabaseMaint.MergeFarms.Data.getDbReaderTable(conn, textBoxQuery.Text, out table))
                {
                    List<string> errors = DatabaseMaint.MergeFarms.Data.LastError;
                    // The newest entry of LastError is shown, or a general message when the list
                    // is empty.
                    labelStatus.Text = errors.Count > 0 ? errors[errors.Count - 1] : "The query failed.";
                    return;
                }
            }
            // The grid binds to the new table only after success, so a failed run keeps the old
            // rows on screen.
            result = table;
            dataGridViewResult.DataSource = result;
            labelStatus.Text = result.Rows.Count.ToString() + " rows";
        }

        /// <summary>
        /// The names of the fields of the current farm found in the result.
        /// </summary>
        private List<string> ResultFieldNames()
        {
            List<string> names = new List<string>();
            Guid farmID = GetData.Data.getCurrentFarmID();
            foreach (DataRow row in result.Rows)
            {
                Fields field = null;
                // A fieldID column wins over Name when both exist; a fieldID that is not a GUID,
                // including DBNull, which converts to empty text, names no field.
                if (result.Columns.Contains("fieldID"))
                {
                    Guid id;
                    if (Guid.TryParse(Convert.ToString(row["fieldID"]), out id))
                        field = GetData.Data.getFieldByID(farmID, id);
                }
                else if (result.Columns.Contains("Name"))
                    field = GetData.Data.getFieldByName(farmID, Convert.ToString(row["Name"]));
                // Fields unknown to the current farm or with an empty ID are skipped, and a field
                // found on several rows is listed once.
                if (field != null && !field.ID.Equals(Guid.Empty) && !names.Contains(field.Name))
                    names.Add(field.Name);
            }
            return names;
        }

        private void buttonMakeGroup_Click(object sender, EventArgs e)
        {
            List<string> names = ResultFieldNames();
            if (names.Count == 0)
            {
                MessageBox.Show(this, "The result names no fields (it needs a Name column of Fields or a fieldID column).", this.Text);
                return;
            }
            using (DialogInputBox dlg = new DialogInputBox("New group", "Name of the group of the " + names.Count + " fields found", ""))
            {
                // Cancel or a blank name makes no group.
                if (dlg.ShowDialog(this) != DialogResult.OK || string.IsNullOrWhiteSpace(dlg.TheText))
                    return;
                GroupNames group = new GroupNames();
                group.farmID = GetData.Data.getCurrentFarmID();
                group.Name = dlg.TheText.Trim();
                // The group returned by AddGroupName is the one used for the cross-reference and
                // the status text, not the object built above.
                group = UpdateData.Data.AddGroupName(group);
                UpdateData.Data.AddGroupFieldsXref(group, names);
                labelStatus.Text = "Group '" + group.Name + "' made of " + names.Count + " fields.";
            }
        }
    }
}
