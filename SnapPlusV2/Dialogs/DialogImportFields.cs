/*
 * Runs a Windows Forms dialog that opens another farm database, lets the user choose which of its
 * fields to import, and records crop years, application types and a field-name prefix rule. The
 * select-file button calls getFarm, which reads the source farm's fields, group links and group
 * names into ImportParams and the name lists. Each selection-mode change calls UpdateDualList,
 * which refills the dual list from those name lists. Accept calls setResults, which maps the
 * chosen names back to field objects. The caller then reads getResults, which narrows
 * ImportParams.SelectedFields to those picks. The three application checkboxes are restored from
 * settings on Load and saved back on FormClosing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Results are exposed through public fields, and ImportParams is the object a caller gets back
    /// from getResults.
    /// </summary>
    public class DialogImportFields : Form
    {
        #region variables
        #region public
        /// <summary>
        /// Shared by every step: getFarm fills its FarmFile and SelectedFields pool, setResults
        /// writes the options, and getResults replaces the pool with the user's picks and fills the
        /// matching IDs.
        /// </summary>
        public TDialogFieldImportExportParams ImportParams = new TDialogFieldImportExportParams();

        public List<string> SelectedNames = new List<string>();
        /// <summary>
        /// Rebuilt from scratch by each setResults call; getResults copies it into ImportParams.
        /// </summary>
        public List<SnapPlus.DejaDAL.Fields> SelectedFields = new List<SnapPlus.DejaDAL.Fields>();

        /// <summary>
        /// Holds one entry per loaded field, sorted by getFarm. Unlike the subfarm and group lists,
        /// it is not checked for duplicate names.
        /// </summary>
        public List<string> TheFieldNames = new List<string>();
        /// <summary>
        /// Holds unique, non-blank subfarm names of the loaded fields; it is empty until a farm
        /// loads.
        /// </summary>
        public List<string> TheSubfarmNames = new List<string>();
        /// <summary>
        /// Holds unique names of groups that have at least one link in xrefList.
        /// </summary>
        public List<string> TheGroupNames = new List<string>();
        /// <summary>
        /// Holds the source farm's group-to-field links; setResults uses them to expand each chosen
        /// group into its member fields.
        /// </summary>
        public List<SnapPlus.DejaDAL.GroupFieldsXref> xrefList = new List<SnapPlus.DejaDAL.GroupFieldsXref>();
        /// <summary>
        /// Holds the source farm's groups, matched to xrefList entries by group ID.
        /// </summary>
        public List<SnapPlus.DejaDAL.GroupNames> myGroups = new List<SnapPlus.DejaDAL.GroupNames>();
        #endregion

        #region private
        /// <summary>
        /// Holds the open farm's path; getFarm compares it with the picked file, ignoring case.
        /// </summary>
        private string MyFarmName = "";
        private string MyProductVersion = "";
        #endregion
        #endregion

        #region public dialog events
        /// <summary>
        /// currentFarmPath is kept to stop the user importing the farm that is already open.
        /// </summary>
        public DialogImportFields(string currentFarmPath)
        {
            { InitializeComponent(); }
            MyFarmName = currentFarmPath;
            MyProductVersion = SnapPlus.Utility.Parsers.Data.getProductVersion(typeof(MainForm));
        }

        /// <summary>
        /// The saved settings override the checked state the designer gives all three boxes.
        /// </summary>
        private void DialogImportFields_Load(object sender, System.EventArgs e)
        {
            checkBoxFertilizer.Checked = SnapPlus.Utility.SnapPlusSettings.ImportFertilizers;
            checkBoxNutrient.Checked = SnapPlus.Utility.SnapPlusSettings.ImportNutrients;
            checkBoxLime.Checked = SnapPlus.Utility.SnapPlusSettings.ImportLime;

            //this is because fields could have changed in the overview grid and we need to know before we merge or import
            SnapPlus.GetData.Data.fillFieldsList(System.Guid.Empty);
        }

        /// <summary>
        /// The application-type checkboxes are saved as settings on every close, including Cancel.
        /// </summary>
        private void DialogImportFields_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            SnapPlus.Utility.SnapPlusSettings.ImportFertilizers = checkBoxFertilizer.Checked;
            SnapPlus.Utility.SnapPlusSettings.ImportNutrients = checkBoxNutrient.Checked;
            SnapPlus.Utility.SnapPlusSettings.ImportLime = checkBoxLime.Checked;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Uses ImportParams.SelectedFields as the pool of candidate fields, so it only finds
        /// matches after getFarm has loaded a farm. It can run more than once: Accept calls it, and
        /// getResults calls it again.
        /// </summary>
        public void setResults()
        {
            ImportParams.UseNutrientApps = checkBoxNutrient.Checked;
            ImportParams.UseFertilizerApps = checkBoxFertilizer.Checked;
            ImportParams.UseLimeApps = checkBoxLime.Checked;
            // With no application type checked, only the fields themselves are carried over.
            ImportParams.FieldsOnly = !ImportParams.UseFertilizerApps && !ImportParams.UseLimeApps && !ImportParams.UseNutrientApps;
            // The (int) cast drops any fractional part of the spinner value.
            ImportParams.StartYear = (int)numericUpDownStart.Value;
            ImportParams.EndYear = (int)numericUpDownEnd.Value;
            // TrimIt takes the text by reference, so FarmPrefix receives whatever TrimIt leaves in
            // name.
            string name = textBoxFarmPrefix.Text;
            SnapPlus.Utility.Parsers.Data.TrimIt(ref name);
            ImportParams.FarmPrefix = name;
            // This is only a starting value; the if/else chain below assigns a code in every case.
            ImportParams.PrefixCode = 1;
            int tempHold;

            // The two year boxes are set on their own, so a reversed range is swapped: start 2010
            // and end 2005 become 2005 to 2010.
            if (ImportParams.StartYear > ImportParams.EndYear)
            {
                tempHold = ImportParams.StartYear;
                ImportParams.StartYear = ImportParams.EndYear;
                ImportParams.EndYear = tempHold;
            }

            // Prefix codes: 0 none, 1 farm prefix, 2 subfarm, 3 groups, 4 FSA tract. Code 1 is the
            // default when no other prefix button is checked.
            if (radioButtonNone.Checked) ImportParams.PrefixCode = 0;
            else if (radioButtonSubfarm.Checked) ImportParams.PrefixCode = 2;
            else if (radioButtonGroups.Checked) ImportParams.PrefixCode = 3;
            else if (radioButtonFsaTract.Checked) ImportParams.PrefixCode = 4;
            else { ImportParams.PrefixCode = 1; }

            // Both lists are cleared so the second call from getResults does not add the same
            // fields again on top of the Accept call's results.
            SelectedFields.Clear();
            SelectedNames.Clear();

            // MyList receives the dual list's chosen entries; each branch below reads them as
            // strings.
            System.Collections.ArrayList MyList = new System.Collections.ArrayList();
            MyList = dualListControlSelect.getSelectedList();

            // The All and Fields modes both list field names, so both look fields up by name; the
            // first match wins if two fields share a name.
            if (!radioButtonSubfarms.Checked && !radioButtonGroups.Checked)
            {
                foreach (String name1 in MyList)
                {
                    // FindIndex returns -1 when no loaded field has the name, and the next line
                    // skips that case. For example, with sorted fields A and B, choosing "B" gives
                    // index 1 and adds field B.
                    int i = ImportParams.SelectedFields.FindIndex(Item => Item.Name.Equals(name1));
                    if (!(i < 0)) SelectedFields.Add(ImportParams.SelectedFields[i]);
                }
            }
            else if (radioButtonSubfarms.Checked)
            {
                // Each chosen subfarm can add many fields. A field has a single subFarmName, so
                // two subfarms never add the same field.
                foreach (string subfarm in MyList)
                {
                    // "Show all fields." is a list entry, not a subfarm name, so it selects
                    // nothing here.
                    if (subfarm.Equals("Show all fields.")) continue;
                    string aSubfarm = subfarm;
                    // A blank subfarm appears in the list as "..." so it is mapped back to the
                    // empty string that fields without a subfarm carry.
                    if (aSubfarm.Equals("...")) aSubfarm = "";
                    // Equals is exact and case-sensitive, so a listed name must match the stored
                    // subFarmName character for character.
                    List<SnapPlus.DejaDAL.Fields> subList = ImportParams.SelectedFields.FindAll(Item => Item.subFarmName.Equals(aSubfarm));
                    foreach (SnapPlus.DejaDAL.Fields fx in subList) SelectedFields.Add(fx);
                }
            }
            else if (radioButtonGroups.Checked)
            {
                foreach (string name1 in MyList)
                {
                    // Neither "..." nor "Show all fields." is a group name, so both are skipped.
                    if (name1.Equals("...") || name1.Equals("Show all fields.")) continue;
                    // Find returns null for a name with no matching group, and that case adds
                    // nothing.
                    SnapPlus.DejaDAL.GroupNames group = myGroups.Find(g => g.Name.Equals(name1));
                    if (group != null)
                    {
                        // Each link in xrefList1 names one member field of this group by ID.
                        List<SnapPlus.DejaDAL.GroupFieldsXref> xrefList1 = xrefList.FindAll(x => x.groupID.Equals(group.ID));
                        foreach (SnapPlus.DejaDAL.GroupFieldsXref xref in xrefList1)
                        {
                            // A link to a field that is not in the loaded pool gives null and is
                            // passed over.
                            SnapPlus.DejaDAL.Fields field = ImportParams.SelectedFields.Find(f => f.ID.Equals(xref.fieldID));
                            // A field can belong to several chosen groups; this check keeps it
                            // from being added twice.
                            if (field != null && SelectedFields.Find(f => f.ID.Equals(field.ID)) == null)
                            {
                                SelectedFields.Add(field);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the dialog's own ImportParams instance, so anything the dialog later changes in
        /// it is visible to the caller.
        /// </summary>
        public TDialogFieldImportExportParams getResults()
        {
            // setResults must run first, because SelectedFields is the list it builds and this
            // copies.
            setResults();
            // ImportParams.SelectedFields holds every field read from the chosen farm until here;
            // after this it holds only the user's picks. The source list is gone, so a second call
            // picks from the narrowed set.
            ImportParams.SelectedFields.Clear();
            // SelectedFieldIDs is rebuilt in the same order as SelectedFields, so position i in
            // both lists refers to the same field.
            ImportParams.SelectedFieldIDs.Clear();
            foreach (SnapPlus.DejaDAL.Fields fx in SelectedFields)
            {
                ImportParams.SelectedFields.Add(fx);
                ImportParams.SelectedFieldIDs.Add(fx.ID);
            }
            return ImportParams;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Asks for another farm file, loads its fields, subfarms and groups, and fills the name
        /// lists. Returns false and leaves FarmFile empty when the user cancels, the file is
        /// missing, it is the open farm, its version differs, or it has no fields.
        /// </summary>
        private bool getFarm()
        {
            // RetVal stays false on every early return. It is set to true only after the name
            // lists and mode buttons have been prepared.
            bool RetVal = false;
            ImportParams.FarmFile = "";
            ImportParams.SelectedFields.Clear();
            System.Collections.ArrayList allAvailable = new System.Collections.ArrayList();
            System.Collections.ArrayList loadedList = new System.Collections.ArrayList();
            // The selection lists are emptied before the file dialog opens, so a failed pick
            // leaves nothing selectable.
            dualListControlSelect.loadLists(allAvailable, loadedList);

            // The filter limits the picker to files with the application's farm extension.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Import field data";
            openFileDialog.Filter = "Import files (SnapPlus farms) | *" + SnapPlus.Utility.Files.getSnapPlusExtention();
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog(this) != DialogResult.OK) return RetVal;
            if (!System.IO.File.Exists(openFileDialog.FileName)) return RetVal;
            // Importing a farm into itself is refused; the path match ignores case.
            if (openFileDialog.FileName.Equals(MyFarmName, StringComparison.OrdinalIgnoreCase))
            {
                TopMostMessageBox.Show(this.Location, "This is the currently open farm, select another.");
                return RetVal;
            }

            int latestVersion = SnapPlus.GetData.Data.getLatestVersion();
            int dbVersion = DatabaseMaint.MergeFarms.Data.getVersion(openFileDialog.FileName);
            // Only a file at the same database version can be read here, so any mismatch, older or
            // newer, is refused.
            if (!latestVersion.Equals(dbVersion))
            {
                string message = openFileDialog.FileName + " must be opened in the current version before importing.";
                TopMostMessageBox.Show(this.Location, message);
                return RetVal;
            }

            ImportParams.FarmFile = openFileDialog.FileName;
            // Sorting by name here fixes the order of TheFieldNames and decides which field the
            // first-match lookup in setResults finds.
            ImportParams.SelectedFields = DatabaseMaint.MergeFarms.Data.getFieldData(ImportParams.FarmFile).OrderBy(Item => Item.Name).ToList();
            // farmID stays Guid.Empty when the farm has no fields, but that case is rejected
            // further down.
            Guid farmID = Guid.Empty;
            // Groups are fetched by the farm ID of the first field, so every field is taken to
            // belong to one farm.
            if (ImportParams.SelectedFields.Count > 0) farmID = ImportParams.SelectedFields[0].farmID;

            // The links are read before the groups because their count decides whether groups are
            // read at all.
            xrefList = DatabaseMaint.MergeFarms.Data.getGroupFieldsXrefData(ImportParams.FarmFile);

            // With no cross-references no group can have members, so the group names are not
            // loaded.
            if (xrefList.Count > 0)
            {
                myGroups = DatabaseMaint.MergeFarms.Data.getGroupNameData(ImportParams.FarmFile, farmID);
            }

            openFileDialog.Dispose();

            // An empty farm is treated like a cancel: all loaded state is reset.
            if (ImportParams.SelectedFields.Count <= 0)
            {
                TheFieldNames.Clear();
                TheSubfarmNames.Clear();
                TheGroupNames.Clear();
                ImportParams.FarmFile = "";
                ImportParams.SelectedFields.Clear();
                dualListControlSelect.loadLists(allAvailable, loadedList);
                return RetVal;
            }

            // Builds the three name lists from the loaded fields. getFarm does not clear them
            // here; buttonSelectFile_Click clears them before calling it.
            foreach (SnapPlus.DejaDAL.Fields field in ImportParams.SelectedFields)
            {
                TheFieldNames.Add(field.Name);
                string aName = field.subFarmName.Trim();
                // Blank subfarm names are not listed, so the Subfarms mode cannot choose fields
                // without a subfarm.
                if (!string.IsNullOrWhiteSpace(aName))
                    if (TheSubfarmNames.IndexOf(aName) < 0) TheSubfarmNames.Add(field.subFarmName);

                // This inner loop does not depend on the current field, so it repeats the same
                // work once per field; the IndexOf check keeps names unique.
                foreach (SnapPlus.DejaDAL.GroupFieldsXref xref in xrefList)
                {
                    // A link whose group is not in myGroups, or whose group has an empty ID, adds
                    // no name.
                    SnapPlus.DejaDAL.GroupNames group = myGroups.Find(g => g.ID.Equals(xref.groupID));
                    if ((group != null) && (group.ID != System.Guid.Empty))
                    {
                        if (TheGroupNames.IndexOf(group.Name) < 0) TheGroupNames.Add(group.Name);
                    }
                }
            }

            // Sorting keeps each list alphabetical for the dual list, whatever order the links
            // were read in.
            TheFieldNames.Sort();
            TheSubfarmNames.Sort();
            TheGroupNames.Sort();

            // A selection mode with nothing to list is turned off, so the user cannot pick it.
            if (TheSubfarmNames.Count == 0)
            {
                // All is checked before Subfarms is unchecked, so the mode group always keeps one
                // checked button.
                if (radioButtonSubfarms.Checked) radioButtonAllFields.Checked = true;
                radioButtonSubfarms.Checked = false;
                radioButtonSubfarms.Enabled = false;
            }
            else radioButtonSubfarms.Enabled = true;

            if (TheGroupNames.Count == 0)
            {
                if (radioButtonGroups.Checked) radioButtonAllFields.Checked = true;
                radioButtonGroups.Checked = false;
                radioButtonGroups.Enabled = false;
            }
            else radioButtonGroups.Enabled = true;


            RetVal = true;
            // The dual list is cleared again here; buttonSelectFile_Click fills it for the current
            // mode right after this returns.
            dualListControlSelect.loadLists(allAvailable, loadedList);
            return RetVal;
        }

        /// <summary>
        /// Refills the dual list for the current selection mode. The All mode puts every field name
        /// in the first list passed to loadLists; the other modes fill the second list for the user
        /// to pick from.
        /// </summary>
        private void UpdateDualList()
        {
            System.Collections.ArrayList allAvailable = new System.Collections.ArrayList();
            System.Collections.ArrayList loadedList = new System.Collections.ArrayList();

            // Loading the empty lists first clears whatever the previous mode showed.
            dualListControlSelect.loadLists(allAvailable, loadedList);

            // Only one branch runs, chosen by the checked mode button. For example, in Subfarms
            // mode with subfarms East and West, loadedList gets East and West. If no mode button
            // is checked, both lists stay empty.
            if (radioButtonSubfarms.Checked)
            {
                foreach (string type in TheSubfarmNames) loadedList.Add(type);
            }
            else if (radioButtonGroups.Checked)
            {
                foreach (string type in TheGroupNames) loadedList.Add(type);
            }
            else if (radioButtonAllFields.Checked)
            {
                foreach (string type in TheFieldNames) allAvailable.Add(type);
            }
            else if (radioButtonFields.Checked)
            {
                foreach (string type in TheFieldNames) loadedList.Add(type);
            }
            dualListControlSelect.loadLists(allAvailable, loadedList);
        }
        #endregion

        #region Private Control Events
        /// <summary>
        /// A radio button raises CheckedChanged both when it becomes checked and when it becomes
        /// unchecked, so this runs for every attached button whose state changes.
        /// </summary>
        private void rbSelect_CheckChanged(object sender, System.EventArgs e)
        {
            UpdateDualList();
        }

        private void buttonSelectFile_Click(object sender, System.EventArgs e)
        {
            // Old names are cleared and the list redrawn first, so a failed load leaves the dialog
            // empty, not showing the previous farm.
            TheFieldNames.Clear();
            TheSubfarmNames.Clear();
            TheGroupNames.Clear();
            UpdateDualList();
            textBoxSelectedFile.Text = "";
            // When getFarm fails, the path box and the dual list stay empty from the steps above.
            if (!getFarm()) return;
            // Only a successfully loaded farm's path is shown.
            textBoxSelectedFile.Text = ImportParams.FarmFile;

            // getFarm may have unchecked a radio button, and each CheckedChanged would redraw the
            // list again, so the handlers are detached for this one refresh. Only these three are
            // detached, so radioButtonGroups is not among them.
            radioButtonAllFields.CheckedChanged -= new System.EventHandler(this.rbSelect_CheckChanged);
            radioButtonFields.CheckedChanged -= new System.EventHandler(this.rbSelect_CheckChanged);
            radioButtonSubfarms.CheckedChanged -= new System.EventHandler(this.rbSelect_CheckChanged);

            UpdateDualList();

            // Adding a handler here that was never attached would make the list redraw twice per
            // change.
            radioButtonAllFields.CheckedChanged += new System.EventHandler(this.rbSelect_CheckChanged);
            radioButtonFields.CheckedChanged += new System.EventHandler(this.rbSelect_CheckChanged);
            radioButtonSubfarms.CheckedChanged += new System.EventHandler(this.rbSelect_CheckChanged);
        }

        private void buttonAccept_Click(object sender, System.EventArgs e)
        {
            // Results are computed before the dialog closes, while the controls still hold the
            // user's choices.
            setResults();
            // When the form is shown with ShowDialog, setting DialogResult closes it, which also
            // raises FormClosing and saves the checkboxes.
            DialogResult = DialogResult.OK;
        }

        private void DialogImportFields_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The topic string is passed unchanged to the application's help routine.
            SnapPlus.Utility.HelpTopics.SnapPlusHelp(this, "142");
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// These controls are created and laid out in InitializeComponent. The only event it wires
        /// on a selection-mode button is CheckedChanged on radioButtonAllFields.
        /// </summary>
        private System.Windows.Forms.Panel panelFooter;
        private System.Windows.Forms.Button buttonAccept;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.GroupBox groupBoxSelectMethod;
        private System.Windows.Forms.RadioButton radioButtonFields;
        private System.Windows.Forms.RadioButton radioButtonSubfarms;
        private System.Windows.Forms.RadioButton radioButtonAllFields;
        private System.Windows.Forms.GroupBox groupBoxYears;
        private System.Windows.Forms.Label labelEndYear;
        private System.Windows.Forms.Label labelStartYear;
        /// <summary>
        /// The designer gives the start spinner a higher maximum than the end spinner, so a start
        /// year later than the end year is possible; setResults handles that by swapping the two.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownEnd;
        private System.Windows.Forms.NumericUpDown numericUpDownStart;
        private System.Windows.Forms.TextBox textBoxSelectedFile;
        private System.Windows.Forms.Button buttonSelectFile;
        private System.Windows.Forms.GroupBox groupBoxPrefix;
        /// <summary>
        /// setResults has no branch for this button, so checking it leaves the prefix code at its
        /// default of 1.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonOther;
        private System.Windows.Forms.RadioButton radioButtonFsaTract;
        private System.Windows.Forms.RadioButton radioButtonSubfarm;
        private System.Windows.Forms.Panel panelFarm;
        private System.Windows.Forms.Label labelFarmPrefix;
        private System.Windows.Forms.TextBox textBoxFarmPrefix;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioButtonNone;
        /// <summary>
        /// The dual list is the only place where the user picks items in every selection mode;
        /// UpdateDualList reloads it whenever the mode or the loaded farm changes.
        /// </summary>
        private SnapPlus.UI.ControlLibrary.DualListControl dualListControlSelect;
        private System.Windows.Forms.GroupBox groupBoxApplications;
        private System.Windows.Forms.CheckBox checkBoxLime;
        private System.Windows.Forms.CheckBox checkBoxFertilizer;
        private System.Windows.Forms.CheckBox checkBoxNutrient;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.RadioButton radioButtonGroups;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns the tooltip, so disposing the container releases it.
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            // base.Dispose disposes the form's child controls, which include every panel, button
            // and list declared above.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogImportFields));
            this.panelFooter = new System.Windows.Forms.Panel();
            this.buttonAccept = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.textBoxSelectedFile = new System.Windows.Forms.TextBox();
            this.buttonSelectFile = new System.Windows.Forms.Button();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.dualListControlSelect = new SnapPlus.UI.ControlLibrary.DualListControl();
            this.groupBoxApplications = new System.Windows.Forms.GroupBox();
            this.checkBoxLime = new System.Windows.Forms.CheckBox();
            this.checkBoxFertilizer = new System.Windows.Forms.CheckBox();
            this.checkBoxNutrient = new System.Windows.Forms.CheckBox();
            this.groupBoxSelectMethod = new System.Windows.Forms.GroupBox();
            this.radioButtonGroups = new System.Windows.Forms.RadioButton();
            this.radioButtonFields = new System.Windows.Forms.RadioButton();
            this.radioButtonSubfarms = new System.Windows.Forms.RadioButton();
            this.radioButtonAllFields = new System.Windows.Forms.RadioButton();
            this.groupBoxYears = new System.Windows.Forms.GroupBox();
            this.labelEndYear = new System.Windows.Forms.Label();
            this.labelStartYear = new System.Windows.Forms.Label();
            this.numericUpDownEnd = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownStart = new System.Windows.Forms.NumericUpDown();
            this.groupBoxPrefix = new System.Windows.Forms.GroupBox();
            this.radioButtonNone = new System.Windows.Forms.RadioButton();
            this.radioButtonOther = new System.Windows.Forms.RadioButton();
            this.radioButtonFsaTract = new System.Windows.Forms.RadioButton();
            this.radioButtonSubfarm = new System.Windows.Forms.RadioButton();
            this.panelFarm = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.labelFarmPrefix = new System.Windows.Forms.Label();
            this.textBoxFarmPrefix = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelFooter.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.groupBoxApplications.SuspendLayout();
            this.groupBoxSelectMethod.SuspendLayout();
            this.groupBoxYears.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStart)).BeginInit();
            this.groupBoxPrefix.SuspendLayout();
            this.panelFarm.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelFooter
            // 
            this.panelFooter.Controls.Add(this.buttonAccept);
            this.panelFooter.Controls.Add(this.buttonCancel);
            this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFooter.Location = new System.Drawing.Point(0, 468);
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Size = new System.Drawing.Size(663, 40);
            this.panelFooter.TabIndex = 1;
            // 
            // buttonAccept
            // 
            this.buttonAccept.BackColor = System.Drawing.SystemColors.Control;
            this.buttonAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonAccept.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAccept.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonAccept.Location = new System.Drawing.Point(294, 8);
            this.buttonAccept.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new System.Drawing.Size(75, 25);
            this.buttonAccept.TabIndex = 3;
            this.buttonAccept.Text = "Accept";
            this.buttonAccept.UseVisualStyleBackColor = false;
            this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonCancel.Location = new System.Drawing.Point(565, 8);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.textBoxSelectedFile);
            this.panelHeader.Controls.Add(this.buttonSelectFile);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(663, 54);
            this.panelHeader.TabIndex = 9;
            // 
            // textBoxSelectedFile
            // 
            this.textBoxSelectedFile.Enabled = false;
            this.textBoxSelectedFile.Location = new System.Drawing.Point(21, 18);
            this.textBoxSelectedFile.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxSelectedFile.Name = "textBoxSelectedFile";
            this.textBoxSelectedFile.ReadOnly = true;
            this.textBoxSelectedFile.Size = new System.Drawing.Size(441, 22);
            this.textBoxSelectedFile.TabIndex = 6;
            this.textBoxSelectedFile.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buttonSelectFile
            // 
            this.buttonSelectFile.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSelectFile.Location = new System.Drawing.Point(468, 17);
            this.buttonSelectFile.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSelectFile.Name = "buttonSelectFile";
            this.buttonSelectFile.Size = new System.Drawing.Size(165, 25);
            this.buttonSelectFile.TabIndex = 5;
            this.buttonSelectFile.Text = "Select Farm To Import";
            this.buttonSelectFile.UseVisualStyleBackColor = true;
            this.buttonSelectFile.Click += new System.EventHandler(this.buttonSelectFile_Click);
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.dualListControlSelect);
            this.panelLeft.Controls.Add(this.groupBoxApplications);
            this.panelLeft.Controls.Add(this.groupBoxSelectMethod);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 54);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(468, 414);
            this.panelLeft.TabIndex = 10;
            // 
            // dualListControlSelect
            // 
            this.dualListControlSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dualListControlSelect.EnableToolTips = false;
            this.dualListControlSelect.Location = new System.Drawing.Point(0, 140);
            this.dualListControlSelect.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dualListControlSelect.Name = "dualListControlSelect";
            this.dualListControlSelect.Size = new System.Drawing.Size(468, 274);
            this.dualListControlSelect.TabIndex = 11;
            // 
            // groupBoxApplications
            // 
            this.groupBoxApplications.Controls.Add(this.checkBoxLime);
            this.groupBoxApplications.Controls.Add(this.checkBoxFertilizer);
            this.groupBoxApplications.Controls.Add(this.checkBoxNutrient);
            this.groupBoxApplications.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxApplications.Location = new System.Drawing.Point(0, 70);
            this.groupBoxApplications.Name = "groupBoxApplications";
            this.groupBoxApplications.Size = new System.Drawing.Size(468, 70);
            this.groupBoxApplications.TabIndex = 10;
            this.groupBoxApplications.TabStop = false;
            this.groupBoxApplications.Text = "Application selection";
            // 
            // checkBoxLime
            // 
            this.checkBoxLime.AutoSize = true;
            this.checkBoxLime.Checked = true;
            this.checkBoxLime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxLime.Location = new System.Drawing.Point(288, 32);
            this.checkBoxLime.Name = "checkBoxLime";
            this.checkBoxLime.Size = new System.Drawing.Size(55, 20);
            this.checkBoxLime.TabIndex = 2;
            this.checkBoxLime.Text = "Lime";
            this.checkBoxLime.UseVisualStyleBackColor = true;
            // 
            // checkBoxFertilizer
            // 
            this.checkBoxFertilizer.AutoSize = true;
            this.checkBoxFertilizer.Checked = true;
            this.checkBoxFertilizer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFertilizer.Location = new System.Drawing.Point(150, 32);
            this.checkBoxFertilizer.Name = "checkBoxFertilizer";
            this.checkBoxFertilizer.Size = new System.Drawing.Size(77, 20);
            this.checkBoxFertilizer.TabIndex = 1;
            this.checkBoxFertilizer.Text = "Fertilizer";
            this.checkBoxFertilizer.UseVisualStyleBackColor = true;
            // 
            // checkBoxNutrient
            // 
            this.checkBoxNutrient.AutoSize = true;
            this.checkBoxNutrient.Checked = true;
            this.checkBoxNutrient.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxNutrient.Location = new System.Drawing.Point(21, 32);
            this.checkBoxNutrient.Name = "checkBoxNutrient";
            this.checkBoxNutrient.Size = new System.Drawing.Size(72, 20);
            this.checkBoxNutrient.TabIndex = 0;
            this.checkBoxNutrient.Text = "Nutrient";
            this.checkBoxNutrient.UseVisualStyleBackColor = true;
            // 
            // groupBoxSelectMethod
            // 
            this.groupBoxSelectMethod.Controls.Add(this.radioButtonGroups);
            this.groupBoxSelectMethod.Controls.Add(this.radioButtonFields);
            this.groupBoxSelectMethod.Controls.Add(this.radioButtonSubfarms);
            this.groupBoxSelectMethod.Controls.Add(this.radioButtonAllFields);
            this.groupBoxSelectMethod.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxSelectMethod.Location = new System.Drawing.Point(0, 0);
            this.groupBoxSelectMethod.Name = "groupBoxSelectMethod";
            this.groupBoxSelectMethod.Size = new System.Drawing.Size(468, 70);
            this.groupBoxSelectMethod.TabIndex = 1;
            this.groupBoxSelectMethod.TabStop = false;
            this.groupBoxSelectMethod.Text = "Field selection method";
            // 
            // radioButtonGroups
            // 
            this.radioButtonGroups.AutoSize = true;
            this.radioButtonGroups.Location = new System.Drawing.Point(372, 34);
            this.radioButtonGroups.Name = "radioButtonGroups";
            this.radioButtonGroups.Size = new System.Drawing.Size(68, 20);
            this.radioButtonGroups.TabIndex = 5;
            this.radioButtonGroups.Text = "Groups";
            this.radioButtonGroups.UseVisualStyleBackColor = true;
            // 
            // radioButtonFields
            // 
            this.radioButtonFields.AutoSize = true;
            this.radioButtonFields.Location = new System.Drawing.Point(117, 34);
            this.radioButtonFields.Name = "radioButtonFields";
            this.radioButtonFields.Size = new System.Drawing.Size(61, 20);
            this.radioButtonFields.TabIndex = 3;
            this.radioButtonFields.Text = "Fields";
            this.radioButtonFields.UseVisualStyleBackColor = true;
            // 
            // radioButtonSubfarms
            // 
            this.radioButtonSubfarms.AutoSize = true;
            this.radioButtonSubfarms.Location = new System.Drawing.Point(232, 34);
            this.radioButtonSubfarms.Name = "radioButtonSubfarms";
            this.radioButtonSubfarms.Size = new System.Drawing.Size(81, 20);
            this.radioButtonSubfarms.TabIndex = 4;
            this.radioButtonSubfarms.Text = "Subfarms";
            this.radioButtonSubfarms.UseVisualStyleBackColor = true;
            // 
            // radioButtonAllFields
            // 
            this.radioButtonAllFields.AutoSize = true;
            this.radioButtonAllFields.Checked = true;
            this.radioButtonAllFields.Location = new System.Drawing.Point(21, 34);
            this.radioButtonAllFields.Name = "radioButtonAllFields";
            this.radioButtonAllFields.Size = new System.Drawing.Size(41, 20);
            this.radioButtonAllFields.TabIndex = 2;
            this.radioButtonAllFields.TabStop = true;
            this.radioButtonAllFields.Text = "All";
            this.radioButtonAllFields.UseVisualStyleBackColor = true;
            this.radioButtonAllFields.CheckedChanged += new System.EventHandler(this.rbSelect_CheckChanged);
            // 
            // groupBoxYears
            // 
            this.groupBoxYears.Controls.Add(this.labelEndYear);
            this.groupBoxYears.Controls.Add(this.labelStartYear);
            this.groupBoxYears.Controls.Add(this.numericUpDownEnd);
            this.groupBoxYears.Controls.Add(this.numericUpDownStart);
            this.groupBoxYears.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBoxYears.Location = new System.Drawing.Point(468, 311);
            this.groupBoxYears.Name = "groupBoxYears";
            this.groupBoxYears.Size = new System.Drawing.Size(195, 157);
            this.groupBoxYears.TabIndex = 12;
            this.groupBoxYears.TabStop = false;
            this.groupBoxYears.Text = "Crop Years";
            // 
            // labelEndYear
            // 
            this.labelEndYear.Location = new System.Drawing.Point(48, 91);
            this.labelEndYear.Name = "labelEndYear";
            this.labelEndYear.Size = new System.Drawing.Size(80, 16);
            this.labelEndYear.TabIndex = 4;
            this.labelEndYear.Text = "End Year";
            this.labelEndYear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelStartYear
            // 
            this.labelStartYear.Location = new System.Drawing.Point(48, 30);
            this.labelStartYear.Name = "labelStartYear";
            this.labelStartYear.Size = new System.Drawing.Size(80, 16);
            this.labelStartYear.TabIndex = 3;
            this.labelStartYear.Text = "Start Year";
            this.labelStartYear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numericUpDownEnd
            // 
            this.numericUpDownEnd.Location = new System.Drawing.Point(51, 108);
            this.numericUpDownEnd.Maximum = new decimal(new int[] {
            2100,
            0,
            0,
            0});
            this.numericUpDownEnd.Minimum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numericUpDownEnd.Name = "numericUpDownEnd";
            this.numericUpDownEnd.Size = new System.Drawing.Size(77, 22);
            this.numericUpDownEnd.TabIndex = 2;
            this.numericUpDownEnd.Value = new decimal(new int[] {
            2025,
            0,
            0,
            0});
            // 
            // numericUpDownStart
            // 
            this.numericUpDownStart.Location = new System.Drawing.Point(51, 47);
            this.numericUpDownStart.Maximum = new decimal(new int[] {
            2150,
            0,
            0,
            0});
            this.numericUpDownStart.Minimum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numericUpDownStart.Name = "numericUpDownStart";
            this.numericUpDownStart.Size = new System.Drawing.Size(77, 22);
            this.numericUpDownStart.TabIndex = 1;
            this.numericUpDownStart.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // groupBoxPrefix
            // 
            this.groupBoxPrefix.Controls.Add(this.radioButtonNone);
            this.groupBoxPrefix.Controls.Add(this.radioButtonOther);
            this.groupBoxPrefix.Controls.Add(this.radioButtonFsaTract);
            this.groupBoxPrefix.Controls.Add(this.radioButtonSubfarm);
            this.groupBoxPrefix.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBoxPrefix.Location = new System.Drawing.Point(468, 145);
            this.groupBoxPrefix.Name = "groupBoxPrefix";
            this.groupBoxPrefix.Size = new System.Drawing.Size(195, 166);
            this.groupBoxPrefix.TabIndex = 13;
            this.groupBoxPrefix.TabStop = false;
            this.groupBoxPrefix.Text = "Field Prefix for all fields";
            // 
            // radioButtonNone
            // 
            this.radioButtonNone.AutoSize = true;
            this.radioButtonNone.Checked = true;
            this.radioButtonNone.Location = new System.Drawing.Point(29, 131);
            this.radioButtonNone.Name = "radioButtonNone";
            this.radioButtonNone.Size = new System.Drawing.Size(56, 20);
            this.radioButtonNone.TabIndex = 8;
            this.radioButtonNone.TabStop = true;
            this.radioButtonNone.Text = "None";
            this.toolTip1.SetToolTip(this.radioButtonNone, "Use the Farm Prefix for duplicates only");
            this.radioButtonNone.UseVisualStyleBackColor = true;
            // 
            // radioButtonOther
            // 
            this.radioButtonOther.AutoSize = true;
            this.radioButtonOther.Location = new System.Drawing.Point(29, 99);
            this.radioButtonOther.Name = "radioButtonOther";
            this.radioButtonOther.Size = new System.Drawing.Size(91, 20);
            this.radioButtonOther.TabIndex = 7;
            this.radioButtonOther.Text = "Farm prefix";
            this.toolTip1.SetToolTip(this.radioButtonOther, "Use the Farm Prefix above as a prefix");
            this.radioButtonOther.UseVisualStyleBackColor = true;
            // 
            // radioButtonFsaTract
            // 
            this.radioButtonFsaTract.AutoSize = true;
            this.radioButtonFsaTract.Location = new System.Drawing.Point(29, 64);
            this.radioButtonFsaTract.Name = "radioButtonFsaTract";
            this.radioButtonFsaTract.Size = new System.Drawing.Size(81, 20);
            this.radioButtonFsaTract.TabIndex = 6;
            this.radioButtonFsaTract.Text = "Fsa Tract";
            this.toolTip1.SetToolTip(this.radioButtonFsaTract, "Use the FSA Tract number as a prefix");
            this.radioButtonFsaTract.UseVisualStyleBackColor = true;
            // 
            // radioButtonSubfarm
            // 
            this.radioButtonSubfarm.AutoSize = true;
            this.radioButtonSubfarm.Location = new System.Drawing.Point(29, 28);
            this.radioButtonSubfarm.Name = "radioButtonSubfarm";
            this.radioButtonSubfarm.Size = new System.Drawing.Size(74, 20);
            this.radioButtonSubfarm.TabIndex = 5;
            this.radioButtonSubfarm.Text = "Subfarm";
            this.toolTip1.SetToolTip(this.radioButtonSubfarm, "Use the field subfarm as a prefix");
            this.radioButtonSubfarm.UseVisualStyleBackColor = true;
            // 
            // panelFarm
            // 
            this.panelFarm.Controls.Add(this.label1);
            this.panelFarm.Controls.Add(this.labelFarmPrefix);
            this.panelFarm.Controls.Add(this.textBoxFarmPrefix);
            this.panelFarm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFarm.Location = new System.Drawing.Point(468, 54);
            this.panelFarm.Name = "panelFarm";
            this.panelFarm.Size = new System.Drawing.Size(195, 91);
            this.panelFarm.TabIndex = 14;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(48, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 16);
            this.label1.TabIndex = 17;
            this.label1.Text = "(required)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelFarmPrefix
            // 
            this.labelFarmPrefix.Location = new System.Drawing.Point(48, 11);
            this.labelFarmPrefix.Name = "labelFarmPrefix";
            this.labelFarmPrefix.Size = new System.Drawing.Size(106, 16);
            this.labelFarmPrefix.TabIndex = 16;
            this.labelFarmPrefix.Text = "Farm Prefix";
            this.labelFarmPrefix.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxFarmPrefix
            // 
            this.textBoxFarmPrefix.Location = new System.Drawing.Point(51, 28);
            this.textBoxFarmPrefix.Name = "textBoxFarmPrefix";
            this.textBoxFarmPrefix.Size = new System.Drawing.Size(100, 22);
            this.textBoxFarmPrefix.TabIndex = 15;
            this.textBoxFarmPrefix.Text = "MyFarm";
            this.textBoxFarmPrefix.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.textBoxFarmPrefix, "The Farm Prefix will be used for duplicates.");
            // 
            // DialogImportFields
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(663, 508);
            this.Controls.Add(this.panelFarm);
            this.Controls.Add(this.groupBoxPrefix);
            this.Controls.Add(this.groupBoxYears);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.panelFooter);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = global::SnapPlusV2.Properties.Resources.SnapPlus;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogImportFields";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Fields";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DialogImportFields_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DialogImportFields_FormClosing);
            this.Load += new System.EventHandler(this.DialogImportFields_Load);
            this.panelFooter.ResumeLayout(false);
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.panelLeft.ResumeLayout(false);
            this.groupBoxApplications.ResumeLayout(false);
            this.groupBoxApplications.PerformLayout();
            this.groupBoxSelectMethod.ResumeLayout(false);
            this.groupBoxSelectMethod.PerformLayout();
            this.groupBoxYears.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStart)).EndInit();
            this.groupBoxPrefix.ResumeLayout(false);
            this.groupBoxPrefix.PerformLayout();
            this.panelFarm.ResumeLayout(false);
            this.panelFarm.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
