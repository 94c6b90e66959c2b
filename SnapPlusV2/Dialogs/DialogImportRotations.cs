/*
 * Copies a shared rotation or nutrient system from the shared data into the current farm. Init
 * must run first: it takes the farm's rotation names, splits its nutrient sources into grazing and
 * other nutrients, takes its fertilizer names, and lists each shared rotation once in the combo
 * box. Choosing a rotation loads its crops and applications and shows one grid row per distinct
 * source, and entering the grid gives each row a drop-down of farm sources of the same class.
 * Import checks the name and every source match, then adds the rotation, its crop years, any
 * missing selected crops and the applications mapped to farm sources, and saves only when every
 * source resolves. Close asks before leaving when a valid import has not been made.
 */
using System;
using System.Collections.Generic;
using GetData = SnapPlus.GetData;
using GetShared = SnapPlus.GetShared;
using Syslog = SnapPlus.Logging.Syslog;
using SnapPlus.SharedDAL;
using UpdateData = SnapPlus.UpdateData;
using DataAccess = SnapPlus.DataAccess;
using SnapPlus.Utility;
using Lists = SnapPlus.Utility.Lists;
using Parsers = SnapPlus.Utility.Parsers;
using System.Linq;
using System.Windows.Forms;

namespace SnapPlusV2.Dialogs
{
    using DejaDAL = SnapPlus.DejaDAL;
    public partial class DialogImportRotations : Form
    {
        #region Fields

        private const string className = "DialogImportRotations ";

        /// <summary>
        /// List of nutrients this farm
        /// </summary>
        List<DejaDAL.NutrientNames> MyNutrientNames = new List<DejaDAL.NutrientNames>();
        /// <summary>
        /// List of grazings this farm
        /// </summary>
        List<DejaDAL.NutrientNames> MyGrazingNames = new List<DejaDAL.NutrientNames>();
        /// <summary>
        /// List of fertilizers this farm
        /// </summary>
        List<DejaDAL.FertilizerNames> MyFertilizerNames = new List<DejaDAL.FertilizerNames>();
        /// <summary>
        /// List of rotations this farm
        /// </summary>
        List<string> MyRotationNames = new List<string>();
        /// <summary>
        /// List of rotations to import
        /// </summary>
        List<RotationNames> sharedNames = new List<RotationNames>();
        /// <summary>
        /// List of shared crops
        /// </summary>
        private List<RotationCropData> sharedData = new List<RotationCropData>();
        /// <summary>
        /// List of shared applications
        /// </summary>
        private List<RotationApplications> sharedApps = new List<RotationApplications>();
        /// <summary>
        /// List of grid data source
        /// </summary>
        private List<RotationApplications> GridDataSource = new List<RotationApplications>();

        /// <summary>
        /// Set once the name and all source matches pass in buttonImport_Click; buttonClose_Click
        /// then closes without asking.
        /// </summary>
        private bool ImportSuccess = false;

        #endregion

        public DialogImportRotations()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called before the dialog is shown. The names are copied into this dialog's own
        /// lists, and the shared rotations are read again on each call.
        /// </summary>
        public void Init(List<string> rotationNames, List<DejaDAL.NutrientNames> nutrientNames, List<DejaDAL.FertilizerNames> fertilizerNames)
        {
            labelImport.Text = "";
            //  Non-system
            MyRotationNames.Clear();
            foreach (string name in rotationNames)
                MyRotationNames.Add(name);
            // Nutrients
            MyGrazingNames.Clear();
            MyNutrientNames.Clear();
            foreach (DejaDAL.NutrientNames name in nutrientNames)
            {
                // A name with no source, or with a source whose ID is Guid.Empty, is skipped and
                // so appears in no drop-down list.
                DejaDAL.NutrientSources source = GetData.Data.getNutrientSourcesByName(name.Name);
                if (source == null || source.ID.Equals(Guid.Empty))
                    continue;
                // The source's nutrientType decides the list: a key of ManureGrazingGroups puts it
                // among grazings, anything else among nutrients.
                if (Lists.Data.ManureGrazingGroups.ContainsKey(source.nutrientType))
                    MyGrazingNames.Add(name);
                else
                    MyNutrientNames.Add(name);
            }
            MyFertilizerNames.Clear();
            foreach (DejaDAL.FertilizerNames name in fertilizerNames)
                MyFertilizerNames.Add(name);
            GridColors.SetGridColors(dataGridViewImport);

            //  Include rotation systems here
            comboBoxRotationNames.Items.Clear();
            sharedNames.Clear();
            // Duplicates by ID are dropped, keeping the first. For example, rotations A (ID 1), B
            // (ID 2) and A again (ID 1) give two entries. The combo box and sharedNames are filled
            // together, so a combo index is also an index into sharedNames.
            List<RotationNames> sharedNames1 = GetShared.Data.getRotations();
            foreach (RotationNames rotation in sharedNames1)
            {
                if (sharedNames.Find(f => f.ID.Equals(rotation.ID)) == null)
                {
                    sharedNames.Add(rotation);
                    comboBoxRotationNames.Items.Add(rotation.Name);
                }
            }
        }

        /// <summary>
        /// Binds GridDataSource to the grid. Only the designer columns are used: ColumnSource shows
        /// sourceName through its DataPropertyName, and ColumnMySource is unbound, so the farm
        /// source chosen in it lives only in the grid cell. Returns false after logging if binding
        /// throws.
        /// </summary>
        private bool BindImportGrid()
        {
            try
            {
                DataGridView ctrl = dataGridViewImport;
                GridControl.SetComboBoxColumns(ref ctrl);

                ctrl.DataBindings.Clear();
                // GridDataSource is the same list object each time, so the DataSource is cleared
                // to null first to make the grid take up the list's new contents.
                ctrl.DataSource = null;
                ctrl.AutoGenerateColumns = false;
                ctrl.DataSource = GridDataSource;
                ctrl.AutoGenerateColumns = false;
                ctrl.Refresh();
                return true;
            }
            catch (Exception ee)
            {
                Syslog.Log.WriteEntry(ee.Message, "BindImportGrid()", Syslog.Log.Error);
                return false;
            }
        }


        /// <summary>
        /// Any earlier selection is cleared first: the grid, the record count, the crop rows and
        /// the grid rows.
        /// </summary>
        private void comboBoxRotationNames_SelectionChangeCommitted(object sender, EventArgs e)
        {
            dataGridViewImport.DataBindings.Clear();
            dataGridViewImport.DataSource = null;
            labelImport.Text = "0 records imported";
            sharedData.Clear();
            GridDataSource.Clear();

            int sharedIndex1 = comboBoxRotationNames.SelectedIndex;
            if (sharedIndex1 >= 0 && comboBoxRotationNames.SelectedItem != null)
            {
                // The shared name becomes the default farm rotation name; buttonEditMyName can
                // change it.
                textBoxNewName.Text = comboBoxRotationNames.SelectedItem.ToString();
                sharedData = GetShared.Data.getRotationData(sharedNames[sharedIndex1]);  // crop data
                sharedApps = GetShared.Data.getRotationApps(sharedNames[sharedIndex1]);
                foreach (RotationApplications app in sharedApps)
                {
                    // One grid row per distinct sourceID. For example, applications with sources
                    // S1, S2 and S1 give two rows. Row i of the grid shows GridDataSource[i], and
                    // dataGridViewImport_Enter and the import both rely on that order.
                    if (GridDataSource.FindIndex(Item => Item.sourceID.Equals(app.sourceID)) < 0)
                        GridDataSource.Add(app);
                }
            }
            else
                textBoxNewName.Text = "";

            BindImportGrid();
        }

        /// <summary>
        /// The trimmed name is written back to the box so that the box shows the name that is
        /// checked and saved.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            string rotationName = textBoxNewName.Text;
            Parsers.Data.TrimIt(ref rotationName);
            textBoxNewName.Text = rotationName;
            bool valid = true;

            //  Validate
            DataGridView control = dataGridViewImport;
            // validateRotation shows its own message when display is true; a failed source check
            // shows the warning at the end of this method instead.
            valid = validateRotation(rotationName,true);
            if (!valid)
                return;
            valid = validateSources(control);

            if (valid)
            {
                ImportSuccess = true;
                int sharedIndex = comboBoxRotationNames.SelectedIndex;
                if (string.IsNullOrWhiteSpace(rotationName) || rotationName.Equals("Missing", StringComparison.OrdinalIgnoreCase))
                    return;
                bool success = true;
                // validateRotation has already failed when no rotation is selected, so the combo
                // index points into sharedNames.
                RotationNames sharedRotation = sharedNames[sharedIndex];
                DejaDAL.Rotations rotation = new DejaDAL.Rotations();
                rotation.Name = rotationName;
                rotation.farmID = GetData.Data.getCurrentFarmID();
                rotation.IsSystem = sharedRotation.IsSystem;
                // The rotation is queued before its children, which link to it through
                // rotation.ID.
                UpdateData.Data.AddToList(rotation, true);
                MyRotationNames.Add(rotation.Name);

                //  Add rotation data to database
                int added = 0;
                foreach (RotationCropData crop in sharedData)
                {
                    added++;
                    DejaDAL.RotationData data1 = new DejaDAL.RotationData();
                    data1.farmID = rotation.farmID;
                    data1.rotationID = rotation.ID;
                    data1.Crop = crop.Crop;
                    data1.Irrigated = crop.Irrigated;
                    data1.RotYear = crop.RotYear;
                    data1.Tillage = crop.Tillage;
                    data1.YieldGoal = crop.YieldGoal;

                    UpdateData.Data.AddToList(data1, true);

                    //  Add crop name to selected crops list if missing
                    if (GetData.Data.indexOfSelectedCropsName(crop.Crop) < 0)
                    { //  add Crop to list
                        DejaDAL.SelectedCrops SCrop1 = new DejaDAL.SelectedCrops();
                        SCrop1.farmID = data1.farmID;
                        SCrop1.cropName = crop.Crop;
                        UpdateData.Data.AddToList(SCrop1, true);
                        Tabs.FarmsTab.Data.SelectedCropNames.Add(SCrop1.cropName);
                        Tabs.FarmsTab.Data.SelectedCropNames.Sort();
                    }
                    //  Add crop applications to database
                    List<RotationApplications> apps = GetShared.Data.getRotationApps(crop.rotationID, crop.ID);
                    foreach (RotationApplications app in apps)
                    {
                        added++;
                        DejaDAL.RotationApps app1 = new DejaDAL.RotationApps();
                        app1.farmID = rotation.farmID;
                        app1.rotationID = rotation.ID;
                        app1.Rate = app.Rate;
                        app1.rotYearID = data1.ID;
                        app1.Season = app.Season;
                        app1.SeasonCode = app.SeasonCode;
                        app1.SourceClass = app.SourceClass;
                        app1.SpreadMethod = app.SpreadMethod;
                        app1.appTime = app.appTime;
                        app1.Notes = app.Notes;
                        // The grid row is found by source name, the first row whose sourceName
                        // matches; the farm source name is read from that row's ColumnMySource
                        // cell.
                        int index1 = GridDataSource.FindIndex(Item => Item.sourceName.Equals(app.sourceName));
                        if (index1 >= 0)
                        {
                            string fertID1;
                            GridControl.getCellValueString(control.Rows[index1].Cells[ColumnMySource.Index], "", out fertID1);
                            app1.sourceName = fertID1;
                            app1.sourceID = Guid.Empty;

                            // The grid row's class picks the lookup: a class containing
                            // "Fertilizer" is looked up among fertilizer sources, any other among
                            // nutrient sources. A name with no source clears success.
                            if (GridDataSource[index1].SourceClass.Contains("Fertilizer"))
                            {
                                DejaDAL.FertilizerSources f = GetData.Data.getLastFertilizerSource(Guid.Empty, app1.sourceName);
                                if (f != null)
                                    app1.sourceID = f.ID;
                                else
                                    success = false;
                            }
                            else
                            {
                                DejaDAL.NutrientSources n = GetData.Data.getLastNutrientSource(Guid.Empty, app1.sourceName);
                                if (n != null)
                                    app1.sourceID = n.ID;
                                else
                                    success = false;
                            }
                        }
                        else
                            success = false;
                        // The application is queued whether or not its source resolved. When it
                        // did not resolve, success is false and the import is taken back below.
                        UpdateData.Data.AddToList(app1,false);
                    }
                }
                //  All data are valid and imported
                if (success)
                {
                    ImportSuccess = true;
                    labelImport.Text = added.ToString() + " records imported.";
                    //  Save the added data
                    DataAccess.Data.Save(false);
                }
                else
                {
                    // The rotation and crop rows were saved as added: they are deleted with the
                    // queued applications, so no later save stores a part of the import.
                    SnapPlus.RemoveData.Data.DeleteFromList(rotation);
                    // Keeps the duplicate-name check in buttonEditName_Click in step with what was
                    // not imported.
                    MyRotationNames.Remove(rotation.Name);
                    labelImport.Text = "Import failed.";
                }
            }
            else
            {
                // Shown when any grid row is missing a farm source; the rotation name has already
                // passed at this point.
                MessageBox.Show("WARNING: You must select 'Farm' source names for all 'Rotation' sources.");
            }

        }

        /// <summary>
        /// Shared by both edit buttons; sender tells them apart. Nothing happens until a rotation
        /// is selected.
        /// </summary>
        private void buttonEditName_Click(object sender, EventArgs e)
        {
            if (comboBoxRotationNames.SelectedItem == null)
                return;
            Button button = sender as Button;
            string origName = "";
            DialogInputBox box;
            if (sender == buttonEditRotationName)
            {
                int sharedIndex = comboBoxRotationNames.SelectedIndex;
                origName = comboBoxRotationNames.SelectedItem.ToString();
                box = new DialogInputBox("Edit name", origName);
                if (box.ShowDialog(this) == DialogResult.OK)
                {
                    origName = box.TheText.Trim();
                    if (String.IsNullOrWhiteSpace(origName))
                    {
                        MessageBox.Show("The rotation name may not be empty.");
                    }
                    else
                    {
                        // Only the combo text is renamed; sharedNames keeps the rotation, so the
                        // same index loads the same data. Setting SelectedItem in code does not
                        // raise SelectionChangeCommitted, so the grid and textBoxNewName stay as
                        // they were.
                        comboBoxRotationNames.Items[sharedIndex] = origName;
                        comboBoxRotationNames.SelectedItem = comboBoxRotationNames.Items[sharedIndex];
                    }
                }
            }
            else
            {
                // textBoxNewName is read-only, so this dialog and a new selection are the ways it
                // changes.
                origName = textBoxNewName.Text;
                box = new DialogInputBox("Edit name",origName);
                if (box.ShowDialog(this) == DialogResult.OK)
                {
                    origName = box.TheText.Trim();
                    if (String.IsNullOrWhiteSpace(origName))
                    {
                        MessageBox.Show("The rotation name may not be empty.");
                    }
                    else
                    {
                        bool found = false;
                        // The check ignores case, so "Corn Soy" is refused when "corn soy" exists.
                        // On a refusal the box keeps its old name.
                        foreach (string the in MyRotationNames)
                        {
                            if (the.Equals(origName, StringComparison.OrdinalIgnoreCase))
                            {
                                MessageBox.Show("The rotation name already exists.");
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                            textBoxNewName.Text = origName;
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether to close. It closes at once after an import or when the name is blank.
        /// Otherwise the name and sources are checked without messages: with a valid name and
        /// unmatched sources, or with both valid, the user is asked, and Yes keeps the dialog open;
        /// an invalid name closes.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            string rotationName1 = textBoxNewName.Text;
            Parsers.Data.TrimIt(ref rotationName1);
            if (ImportSuccess || string.IsNullOrWhiteSpace(rotationName1))
            {
                buttonClose.DialogResult = DialogResult.OK;
            }
            else
            {
                string message = "Import shared rotation.";
                bool rotValid = validateRotation(rotationName1,false);
                bool sourceValid = validateSources(dataGridViewImport);
                string message1 = "You may be closing without importing '" + rotationName1 + "'?\r\n\t";

                if (rotValid && !sourceValid)
                {
                    DialogResult result = MessageBox.Show(message1 + "Finish matching sources?",
                        message, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.Yes)
                    {
                        buttonClose.DialogResult = DialogResult.OK;
                    }
                }
                else if (rotValid & sourceValid)
                {
                    DialogResult result = MessageBox.Show(message1 + "Name and sources are valid. Continue to Import?",
                        message, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.Yes)
                    {
                        buttonClose.DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    buttonClose.DialogResult = DialogResult.OK;
                }
            }
            // buttonClose.DialogResult is only set to OK on the paths above, and then the form is
            // closed here.
            if (buttonClose.DialogResult == DialogResult.OK)
                Close();
        }

        private void dataGridViewImport_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView ctrl = sender as DataGridView;
            if (!GridControl.isValidGridRowColunm(ctrl, e.RowIndex, e.ColumnIndex))
                return;

        }

        /// <summary>
        /// Gives each row a drop-down of farm sources of the row's class. A row whose class matches
        /// none of the three classes gets an empty list, so it cannot be matched and
        /// validateSources fails.
        /// </summary>
        private void dataGridViewImport_Enter(object sender, EventArgs e)
        {
            DataGridView ctrl = dataGridViewImport;
            foreach (DataGridViewRow myrow in ctrl.Rows)
            {
                int i = myrow.Index;
                // Focus comes back to the grid when the drop-down list closes (Mono): a row that
                // has its list already keeps it and the source chosen in it.
                if (myrow.Cells[ColumnMySource.Index] is DataGridViewComboBoxCell) continue;
                DataGridViewComboBoxCell myCell = new DataGridViewComboBoxCell();
                GridControl.SetComboBoxCell(ref myCell);
                // Index 0 is compared with the other nutrients, 1 with fertilizers and 2 with
                // grazings, in line with the lists built by Init.
                string fertType = Lists.Data.NutrientClassStr[1];
                string grazeType = Lists.Data.NutrientClassStr[2];
                string normType = Lists.Data.NutrientClassStr[0];
                if (GridDataSource[i].SourceClass.Equals(fertType))
                {
                    foreach (DejaDAL.FertilizerNames ndx in MyFertilizerNames)
                    {
                        myCell.Items.Add(ndx.Name);
                    }
                }
                else if (GridDataSource[i].SourceClass.Equals(grazeType))
                {
                    foreach (DejaDAL.NutrientNames ndx in MyGrazingNames)
                    {
                        myCell.Items.Add(ndx.Name);
                    }
                }
                else if (GridDataSource[i].SourceClass.Equals(normType))
                {
                    foreach (DejaDAL.NutrientNames ndx in MyNutrientNames)
                    {
                        myCell.Items.Add(ndx.Name);
                    }
                }
                myrow.Cells[ColumnMySource.Index] = myCell;
            }
        }

        private void DialogImportRotations_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void DialogImportRotations_HelpRequested(object sender, HelpEventArgs hlpevent)
        {

        }

        #region Helper methods


        /// <summary>
        /// Validate an import rotation name
        /// </summary>
        /// <param name="inputName">Rotation name to validate</param>
        /// <param name="display">Display validation message</param>
        /// <returns>True if name is valid</returns>
        private bool validateRotation(string inputName, bool display)
        {
            // The checks run in order and the first that fails sets the message and moves focus:
            // no selection, blank name, the name "Missing" (any case), then a name that is already
            // in use. The name is valid only when no message is set.
            string message = "";
            if (comboBoxRotationNames.SelectedItem == null)
            {
                message = "No rotation has been selected.";
                comboBoxRotationNames.Focus();
            }
            else if (string.IsNullOrWhiteSpace(inputName))
            {
                message = "The shared rotation name may not be blank.";
                textBoxNewName.Focus();
            }
            else if (inputName.Equals("Missing", StringComparison.OrdinalIgnoreCase))
            {
                message = "The shared rotation name may not be 'Missing'.";
                textBoxNewName.Focus();
            }
            else
            {
                labelImport.Text = "";
                // Guid.Empty is passed with the name, and a result is counted as a duplicate only
                // when it is not null and its ID is not Guid.Empty.
                DejaDAL.Rotations myRotation = GetData.Data.getRotationOrSystem(Guid.Empty, inputName);
                if (myRotation != null && !myRotation.ID.Equals(Guid.Empty))
                {
                    message = "The rotation name already exists.\r\n\r\nEnter a new rotation name.";
                    labelImport.Text = "0 records imported.";
                    textBoxNewName.Focus();
                }
            }
            if (!string.IsNullOrWhiteSpace(message))
                if (display)
                    MessageBox.Show(message);
            return string.IsNullOrWhiteSpace(message);
        }

        /// <summary>
        /// Validate all the nutrient and fertilizer source names
        /// </summary>
        /// <param name="control">Data Grid View</param>
        /// <returns>True if sources are valid</returns>
        private bool validateSources(DataGridView control)
        {
            // A grid with no rows is valid. The first row whose farm source is null, blank or
            // "Missing" (any case) makes it invalid and stops the loop.
            bool valid = true;

            foreach (DataGridViewRow myrow in control.Rows)
            {
                try
                {
                    if (myrow.Cells[ColumnMySource.Index].Value == null)
                    {
                        valid = false;
                        break;
                    }
                    string gridName;
                    GridControl.getCellValueString(myrow.Cells[ColumnMySource.Index], "", out gridName);
                    if (string.IsNullOrWhiteSpace(gridName) || gridName.Equals("Missing",StringComparison.OrdinalIgnoreCase))
                    {
                        valid = false;
                        break;
                    }
                }
                catch (Exception ee)
                {
                    // An exception while reading a cell is logged as a warning and counts as
                    // invalid.
                    Syslog.Log.WriteEntry(ee.Message, "DialogImportRotations validateSources()", Syslog.Log.Warning);
                    valid = false;
                    break;
                }
            }
            return valid;
        }

        #endregion


    }
}
