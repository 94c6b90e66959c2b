/*
 * Loads the current farm's fields for a collection, keeps the active ones sorted by
 * AlphaNumericName, and shows their names and acres in a grid where only the acres can be edited.
 * On OK each row is read against the field at the same index in theFields. Changed acres are
 * written to the field and passed to the data layer, and one database save follows when anything
 * changed. ChangedFields then holds the changed fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SnapPlus;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Edits the acres of the active fields of a collection (subfarm or group; Guid.Empty or the
    /// all-fields ID for the whole farm). ChangedFields lists the fields whose acres changed.
    /// </summary>
    public class ManageFieldAcres : Form
    {
        public List<Fields> ChangedFields = new List<Fields>();

        private Guid collectionID;
        private List<Fields> theFields = new List<Fields>();
        private DataGridView dataGridViewAcres = new DataGridView();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        public ManageFieldAcres(Guid ID)
        {
            collectionID = ID;
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// In the grid, the DataError handler suppresses the exception and cancels the change when
        /// text does not convert to double.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Text = "Field acres";
            dataGridViewAcres.SetBounds(12, 12, 360, 360);
            dataGridViewAcres.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewAcres.AllowUserToAddRows = false;
            dataGridViewAcres.AllowUserToDeleteRows = false;
            dataGridViewAcres.RowHeadersVisible = false;
            dataGridViewAcres.Columns.Add("FieldName", "Field");
            dataGridViewAcres.Columns.Add("FieldAcres", "Acres");
            dataGridViewAcres.Columns[0].ReadOnly = true;
            dataGridViewAcres.Columns[0].Width = 200;
            dataGridViewAcres.Columns[1].ValueType = typeof(double);
            dataGridViewAcres.DataError += (s, e) => { e.ThrowException = false; e.Cancel = true; };
            buttonOK.Text = "OK";
            buttonOK.SetBounds(212, 382, 75, 25);
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(297, 382, 75, 25);
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Controls.AddRange(new Control[] { dataGridViewAcres, buttonOK, buttonCancel });
            this.ClientSize = new Size(384, 418);
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private void Init()
        {
            Guid farmID = GetData.Data.getCurrentFarmID();
            // Guid.Empty, the default group ID and the all-fields subfarm ID all select the whole
            // farm.
            if (collectionID.Equals(Guid.Empty) || collectionID.Equals(Const.GROUP_DEFAULT_GUID) || collectionID.Equals(Const.SUBFARMID_ALL_FIELDS))
                theFields = GetData.Data.getFields(farmID).ToList();
            else
            {
                SubFarmNames subfarm = GetData.Data.getSubFarmName(farmID, collectionID);
                // An ID that names no subfarm is taken as a group ID.
                if (subfarm != null && !subfarm.ID.Equals(Guid.Empty))
                    theFields = GetData.Data.getAllFieldsInSubFarm(farmID, subfarm.Name);
                else
                    theFields = GetData.Data.getAllFieldsInGroup(farmID, collectionID);
            }
            // Rows are added in the same order as the filtered, sorted list, so at this point row
            // i shows theFields[i].
            theFields = theFields.FindAll(f => f.IsActive).OrderBy(f => f.AlphaNumericName).ToList();
            foreach (Fields f in theFields)
                dataGridViewAcres.Rows.Add(f.Name, f.Acres);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Commits a cell that is still being edited, so its typed value is read below.
            dataGridViewAcres.EndEdit();
            ChangedFields = new List<Fields>();
            for (int i = 0; i < theFields.Count; i++)
            {
                object value = dataGridViewAcres.Rows[i].Cells[1].Value;
                double acres;
                // An empty cell, text that does not parse or a negative value stops the OK: e.g.
                // -2 shows the message and the dialog stays open.
                if (value == null || !double.TryParse(value.ToString(), out acres) || acres < 0)
                {
                    MessageBox.Show(this, "The acres of field '" + theFields[i].Name + "' are not valid.", this.Text);
                    return;
                }
                // Exact comparison: a field left at 40 is skipped and not added to ChangedFields.
                if (acres.Equals(theFields[i].Acres)) continue;
                theFields[i].Acres = acres;
                UpdateData.Data.UpdateFieldAcres(theFields[i]);
                ChangedFields.Add(theFields[i]);
            }
            // One save covers all the updates above, and it is skipped when nothing changed.
            if (ChangedFields.Count > 0)
                UpdateData.Data.SaveToDatabase(typeof(Fields));
            this.DialogResult = DialogResult.OK;
        }
    }
}
