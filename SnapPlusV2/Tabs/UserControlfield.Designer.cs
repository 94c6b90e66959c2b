using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GetData = SnapPlus.GetData;
using UpdateData = SnapPlus.UpdateData;
using DataAccess = SnapPlus.DataAccess;
using Utility = SnapPlus.Utility;
using GetLookup = SnapPlus.GetLookup;
using Logging = SnapPlus.Logging;

namespace SnapPlusV2.Tabs
{
    using DejaDAL = SnapPlus.DejaDAL;
    partial class UserControlField
    {
        private int updateAddAllFieldsGroupFieldsXref()
        {
            int retVal = -1;

            if (!GetData.Data.isDatabaseActive())
                return retVal;

            Guid farmID = GetData.Data.getCurrentFarmID();
            if (farmID.Equals(Guid.Empty)) return retVal;

            var fValues = GetData.Data.getFields(Tabs.FieldsTab.Data.CurrentField.farmID).ToList();
            var gValue = UpdateData.Data.getDefaultGroupName();

            var gfXrefs = GetData.Data.getGroupFieldsXrefsByID(Guid.Empty, Utility.Const.GROUPID_ALL_FIELDS);
            var newFields = fValues.FindAll(delegate (DejaDAL.Fields Item) { return (gfXrefs.Find(f=>f.fieldID.Equals(Item.ID)) == null); });

            if (newFields.Count > 0)
            {
                newFields.ForEach(f => {
                    DejaDAL.GroupFieldsXref tGroupFieldXref = new DejaDAL.GroupFieldsXref();
                    tGroupFieldXref.ID = Guid.NewGuid();
                    tGroupFieldXref.farmID = farmID;
                    tGroupFieldXref.fieldID = f.ID;
                    tGroupFieldXref.groupID = Utility.Const.GROUPID_ALL_FIELDS;
                    UpdateData.Data.AddToList(tGroupFieldXref, true);
                });
                retVal = UpdateData.Data.SaveToDatabase(typeof(DejaDAL.GroupFieldsXref));
            }
            else
                retVal = 0;

            return retVal;
        }
        private void checkBoxGDDOverride_CheckedChanged(object sender, EventArgs e)
        {
            if (!Visible) return;

            Tabs.FieldsTab.Data.FieldsTab_UpdateProgress("GDD Override update ...", 40);
            Cursor = Cursors.WaitCursor;

            var sourceName = "";
            var sourceType = "";
            if(callBackCollectionNames != null)
            {
                sourceType = callBackCollectionNames(true);
                sourceName = callBackCollectionNames(false);
            }

            var toggle = (checkBoxGDDOverride.Checked) ? -1 : 0;

            var GDDs = UpdateData.Data.SetGDDOverrideGDD(sourceType, sourceName, toggle);
            updateModels(GDDs);

            Tabs.FieldsTab.Data.FieldsTab_UpdateProgress("GDD Override complete...", -1);
            Cursor = Cursors.Default;
            var result = getSelectedGDD(true);
        }
        
        private void btnAboutGDDOverride_Click(object sender, EventArgs e)
        {
            var source = getSelectedGDD(true);

            var dlgGDD = new Dialogs.DialogGDDOverride(source);
            var result = dlgGDD.ShowDialog(this);
            if (result != DialogResult.Cancel)
            {
                if (dlgGDD.ResetAll)
                {
                    checkBoxGDDOverride.CheckedChanged -= new EventHandler(checkBoxGDDOverride_CheckedChanged);
                    checkBoxGDDOverride.Checked = false;
                    checkBoxGDDOverride.CheckedChanged += new EventHandler(checkBoxGDDOverride_CheckedChanged);
                    var GDDs = UpdateData.Data.setGDDOverride(0);
                    GDDs.ForEach(f => f.Override = 0);
                    updateModels(GDDs);
                    DataAccess.Data.Delete(GDDs);
                    DataAccess.Data.Save(false);
                }
                else
                {
                    checkBoxGDDOverride.Checked = dlgGDD.GDDOverrideReset;
                }
            }
        }

        private string getSelectedGDD(bool full)
        {
            var source = "Farm";
            if (full) source = "The entire Farm is selected";

            var sourceName = "";
            var sourceType = "";
            if (callBackCollectionNames != null)
            {
                sourceType = callBackCollectionNames(true);
                sourceName = callBackCollectionNames(false);
            }
            DejaDAL.GroupNames grpname = GetData.Data.getGroupName(Guid.Empty, sourceName);
            if (grpname != null && !grpname.ID.Equals(Utility.Const.GROUP_DEFAULT_GUID))
            {
                if (full)
                    source = "Set for Group: " + sourceName;
                else
                    source = sourceName;
            }
            else
            {
                var s = GetData.Data.getSubFarmName(Guid.Empty, sourceType);
                if ((s != null) && (!(s.ID.Equals(Guid.Empty) || s.ID.Equals(Utility.Const.SUBFARMID_ALL_FIELDS) || s.Name.Equals("Show all fields.") || s.Name.Equals("..."))))
                {
                    if (full)
                        source = "Set for Sub-farm: " + sourceType;
                    else
                        source = sourceType;
                }
            }
            var gdd = GetData.Data.getGDDOverride(GetData.Data.getFarmID());
            var gdd2 = GetData.Data.getGDDOverride(sourceType, sourceName);
            if (!(sourceType.Equals("Show all fields.") & sourceName.Equals("Show all fields.")))
            {
                gdd = gdd2;
            }
            else if (gdd != null)
            {
                if (full)
                    source = "Set for the entire farm.";
                else
                    source = "Farm";
            }
            checkBoxGDDOverride.CheckedChanged -= new EventHandler(checkBoxGDDOverride_CheckedChanged);
            checkBoxGDDOverride.Checked = ((gdd != null) && (gdd.Override < 0));
            checkBoxGDDOverride.CheckedChanged += new EventHandler(checkBoxGDDOverride_CheckedChanged);
            return source;
        }

        private void updateModels()
        {
            var fields = GetData.Data.getFields(GetData.Data.getCurrentFarmID(), true).ToList();
            updateModels(fields);
        }

        private void updateModels(List<SnapPlus.DejaDAL.GDDOverride> GDDs)
        {
            var fields = new List<SnapPlus.DejaDAL.Fields>();
            foreach(var gdd in GDDs)
            {
                var f2 = GetData.Data.getGDDFields(gdd.sourceID);
                foreach(var f in f2)
                    if(fields.Find(dummy => dummy.ID.Equals(f.ID)) == null)
                    {
                        fields.Add(f);
                        Tabs.FieldsTab.Data.InvalidateAllModels(f);
                    }
            }
            updateModels(fields);
        }

        private void updateModels(List<SnapPlus.DejaDAL.Fields> fields)
        {
            var runModel = new SnapPlus.Models.RunModels();
            runModel.ForceUpdate = SnapPlus.Models.ModelUpdateType.Force;
            
            Tabs.FieldsTab.Data.FieldsTab_UpdateProgress("Running NutBal model ...", 35);
            runModel.RunNutBalModel(FarmsTab.Data.CurrentFarm, fields);
            
            Tabs.FieldsTab.Data.FieldsTab_UpdateProgress("Running Compliance model ...", 65);
            runModel.RunComplianceModel(FarmsTab.Data.CurrentFarm, fields);
            
            Tabs.FieldsTab.Data.FieldsTab_UpdateProgress("Done.", -1);
        }

        private void loadSoilMUCells()
        {
            DataGridView dgv = this.dataGridViewFields;
            if (!(dgv.Rows.Count > 0))
                return;
            if (dgv.FirstDisplayedScrollingRowIndex < 0)
                return;
            int displayedCount = dgv.DisplayedRowCount(true);
            if (displayedCount == 0)
                return;
            int topRow = dgv.FirstDisplayedScrollingRowIndex;
            int bottomRow = topRow + displayedCount - 1;
            for (int r = topRow; r <= bottomRow; r++)
                loadSoilMUCells(r, -1);
        }

        private void loadSoilMUCells(int row, int col)
        {
            // The row's soil cells are shown anew, not edited: the soil change handlers hold off.
            bool disableDirtyCell = FieldsTab.Data.DisableDirtyCell;
            FieldsTab.Data.DisableDirtyCell = true;
            try { loadSoilMUCellsOfRow(row, col); }
            finally { FieldsTab.Data.DisableDirtyCell = disableDirtyCell; }
        }

        private void loadSoilMUCellsOfRow(int row, int col)
        {
            DataGridView dgv = this.dataGridViewFields;
            if ((row < 0) || !(row < dgv.Rows.Count))
                return;
            string County = "";
            List<String> MUs = new List<String>();
            try
            {
                DataGridViewComboBoxCell cName = dgv.Rows[row].Cells[FieldCounty.Index] as DataGridViewComboBoxCell;
                if (cName.Value == null)
                    return;
                County = cName.Value.ToString();
                if (String.IsNullOrWhiteSpace(County))
                    return;

                MUs = GetLookup.Data.fillR2SoilSymbolList("WI", County);
                MUs.Sort();
            }
            catch (Exception e1)
            {
                Logging.Syslog.Log.WriteEntry(e1.Message, "UserControlFarm loadSoilMUCells(0)", Logging.Syslog.Log.Warning);
                return;
            }
            List<int> indexes = new List<int>();
            if (col.Equals(FieldSoilSymbol.Index) || col.Equals(FieldSoilSymbolAg.Index))
            {
                indexes.Add(col);
            }
            else
            {
                indexes.Add(FieldSoilSymbol.Index);
                indexes.Add(FieldSoilSymbolAg.Index);
            }

            DataGridViewComboBoxCell comboCell = new DataGridViewComboBoxCell();
            Utility.GridControl.SetComboBoxCell(ref comboCell);
            foreach (string s in MUs)
                comboCell.Items.Add(s);
            foreach (int i in indexes)
            {
                int c = i;
                string MU;
                DataGridViewCell cell = dgv.Rows[row].Cells[c];
                try
                {
                    if (cell.Value == null)
                        continue;
                    MU = cell.Value.ToString();
                }
                catch (Exception e2)
                {
                    Logging.Syslog.Log.WriteEntry(e2.Message, "UserControlFarm loadSoilMUCells(1)", Logging.Syslog.Log.Warning);
                    continue;
                }

                DataGridViewComboBoxCell cCell = new DataGridViewComboBoxCell();
                cCell = comboCell.Clone() as DataGridViewComboBoxCell;
                Utility.GridControl.SetComboBoxCell(ref cCell);
                cCell.Value = MU;
                Utility.GridControl.ReplaceCell(dgv.Rows[row], c, cCell);
                dgv.Rows[row].Cells[c].Value = MU;

                c = i + 1;
                List<String> MUNs = GetLookup.Data.fillR2SoilNameList("WI", County, MU);
                if (MUNs.Count == 0)
                    return;

                MU = "";
                DataGridViewCell cellNames = dgv.Rows[row].Cells[c];
                DataGridViewComboBoxCell cCellNames = cellNames as DataGridViewComboBoxCell;
                try
                {
                    if (cellNames.Value == null)
                        continue;
                    MU = cellNames.Value.ToString();
                    if (String.IsNullOrWhiteSpace(MU) || (MUNs.Count == 1))
                        MU = MUNs[0];
                }
                catch (Exception e2)
                {
                    Logging.Syslog.Log.WriteEntry(e2.Message, "UserControlFarm loadSoilMUCells(2)", Logging.Syslog.Log.Warning);
                    continue;
                }

                if ((MUNs.Count > 0) && (!MUNs.Contains(MU)))
                    MU = MUNs[0];
                if (MUNs.Count > 1)
                {
                    bool bNulbCell = false;
                    if (cCellNames == null)
                    {
                        bNulbCell = true;
                        cCellNames = new DataGridViewComboBoxCell();
                    }
                    Utility.GridControl.SetComboBoxCell(ref cCellNames);
                    cCellNames.Items.Clear();
                    foreach (string s in MUNs)
                        cCellNames.Items.Add(s);

                    cCellNames.Value = MU;
                    if (bNulbCell)
                        Utility.GridControl.ReplaceCell(dgv.Rows[row], c, cCellNames);
                }
                else if (cCellNames == null || (cCellNames.Items.Count > 0))
                {
                    MU = MUNs[0];
                    DataGridViewTextBoxCell cTmpCell = new DataGridViewTextBoxCell();
                    cTmpCell.Value = MU;
                    Utility.GridControl.ReplaceCell(dgv.Rows[row], c, cTmpCell);
                }
                dgv.Rows[row].Cells[c].Value = MU;
            }
        }

        private void labelShowInactiveFields_Click(object sender, EventArgs e)
        {
            var incInactive = ((Label)sender == labelShowInactiveFields);

            ClearBindings();

            FieldsTab.Data.GridDataSource.Clear();
            FieldsTab.Data.RefreshCurrentFields(incInactive);

            BindControls();

            labelShowInactiveFields.Visible = !labelShowInactiveFields.Visible;
            labelHideInactiveFields.Visible = !labelShowInactiveFields.Visible;

            updateAcres();

            Refresher();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
