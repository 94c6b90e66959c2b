using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SnapPlusV2.Events;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using SnapPlus.DejaDAL;
using static SnapPlus.GetData;

//
// ***********************************************************
// Home of Rotation Wizard : Rotation Wizard works on selected fields only
namespace SnapPlusV2.CropRotations
{
    public partial class RotationWizardDlg : Form
    {
        private const string className = "Rotation Wizard ";                     // For Syslog entry
        private const int CONFIRM_INDEX = 7;
        #region "Private Member Variables"

        enum TSeq { AddData, ChangeData, CopyCropping, DeleteData, EditData, EditMRTN, Unknown };     // Sequence type or mode
        private AddCropStep3 addCropStep3 { get; set; }
        private AddCropStep4 addCropStep4 { get; set; }
        private ChangeStep3 changeCropStep3 { get; set; }
        private CopyStep3 copyCropStep3 { get; set; }
        private ChangeAppStep3 changeAppStep3 { get; set; }
        private EditRotationSettings editRotationSettingsStep3 { get; set; }
        private EditMRTNSettings editMRTNSettingsStep3 { get; set; }

        private Dictionary<string, int> dictionaryFilterStrips = new Dictionary<string, int>();
        private Dictionary<string, int> dictionaryContoured = new Dictionary<string, int>();
        private ArrayList selectedFields = new ArrayList();
        private ArrayList unselectedFields = new ArrayList();
        private BindingList<Rotations> RotationNamesList { get; set; }          // Editable list of rotation names
        private List<string> GroupNamesList { get; set; }                   // Editable list of group names
        private List<string> SubFarmNamesList { get; set; }                 // Editable list of sub farm names
        private List<string> MultiSelectList { get; set; }                 // Editable list of MultiSelect names
        private string selectedRotation = "";

        private List<Fields> ChangedFields = new List<Fields>();
        private bool SaveAll = false;

        private TSeq SeqName;           // Name of the current sequence/mode
        private string SeqTitle;        // Descriptor of the mode
        private int SeqStart;           // Start display page for the mode
        private int SeqEnd;             // End display page for the mode
        private int SeqIndex;           // Nth page the user is on
        private int SeqLastIndex;       // Last page the user was on - use for checking when leaving a page
        private Farms theFarm = null;
        private Guid FarmID;
        private int MaxCropYear = int.MinValue;
        private int MinCropYear = int.MaxValue;
        private Guid LastFarmID = Guid.Empty;
        private List<Fields> DeleteCropYearsList = new List<Fields>();
        private bool Initialized = false;
        private bool DisableFieldNames = false;
        private bool DisableSubFarmEvents = false;
        private bool UsingSubFarm = true;
        private string theCollectionName = "";
        private RotationWizardAppliedEventArgs rotationChanges;

        private BindingList<string> ContourList = new BindingList<string>();
        private BindingList<string> FilterStripList = new BindingList<string>();
        private List<NutrientSources> NewManureSources = new List<NutrientSources>();
        private List<BiosolidSources> NewBiosolidSources = new List<BiosolidSources>();
        private List<FertilizerSources> NewFertilizerSources = new List<FertilizerSources>();
        private TOutputsChangeAppStep3 OutputsChangeAppStep3 = new TOutputsChangeAppStep3();
        private TOutputsChangeCropStep3 OutputsChangeCropStep3 = new TOutputsChangeCropStep3();
        private TCopyCroppingDataStep3 OutputsCopyCropStep3 = new TCopyCroppingDataStep3();
        private List<string> SelectedCrops = new List<string>();
        public List<string> FieldNamesUpdated = new List<string>();
        private List<string> ErrorList = new List<string>();

        #endregion

        #region "Designer Controls"

        private IContainer components = null;
        private Panel panelTitle;
        private Label labelTitle;
        private Panel panelFooter;
        private Button buttonCancel;
        private Button buttonNext;
        private Button buttonBack;
        private TabControl tabControlMain;
        private TabPage tabPageRotationStep1;
        private TabPage tabPageRotationStep2;
        private TabPage tabPageRotationAddStep3;
        private TabPage tabPageRotationAddStep4;
        private GroupBox groupBoxOverwrite;
        private RadioButton radioButtonDoNotOverwrite;
        private RadioButton radioButtonOverwrite;
        private GroupBox groupBoxOperations;
        private RadioButton radioButtonEditMRTN;
        private RadioButton radioButtonEditRotation;
        private RadioButton radioButtonDeleteData;
        private RadioButton radioButtonChangeData;
        private RadioButton radioButtonAddData;
        private Panel panelPageHeader1;
        private Label labelCaption1;
        private Label labelStep1;
        private Panel panelStep2;
        private Label labelCaption2;
        private Label labelStep2;
        private TabPage tabPageRotationChangeStep3;
        private TabPage tabPageRotationEditStep3;
        private TabPage tabPageRotationMRTNStep3;
        private TabPage tabPageConfirm;
        private Panel panelSelectFields;
        private SnapPlus.UI.ControlLibrary.DualListControl dualListControlFields;
        private Label labelChooseFields;
        private Panel panelSubfarm;
        private ComboBox comboBoxSubFarms;
        private Label labelSubFarm;
        private Panel panelWarning;
        private Panel panelWarningText;
        private Panel panelAddOptions;
        private TabControl tabControlRotationStep2Options;
        private TabPage tabPageAddOptions;
        private Panel panelRotationSelect;
        private Button buttonEditRotation;
        private ComboBox comboBoxRotations;
        private Label labelRotationSelect;
        private TabPage tabPageChangeOptions;
        private Panel panelChangeSelect;
        private NumericUpDown numericUpDownChangeEnd;
        private NumericUpDown numericUpDownChangeStart;
        private Label labelChangeEnd;
        private Label labelChangeStart;
        private GroupBox groupBoxChangeType;
        private RadioButton radioButtonChangeApplication;
        private RadioButton radioButtonChangeCropping;
        private TabPage tabPageDeleteOptions;
        private Panel panelDeleteSelect;
        private TextBox textBoxDeleteWarning;
        private NumericUpDown numericUpDownDeleteStart;
        private Label labelDeleteStart;
        private GroupBox groupBoxDeleteTo;
        private RadioButton radioButtonDeleteToBeginning;
        private RadioButton radioButtonDeleteToEnd;
        private Button buttonRotationsRefreshFields;
        private Panel panelStepE3PickSettings;
        private Label labelEditCaption3;
        private Label labelEditStep3;
        private Panel panelStepM3PickSettings;
        private Label labelMRTNCaption3;
        private Label labelMRTNStep3;
        private Panel panelConfirmEdit;
        private Label labelConfirmCaption;
        private Label labelConfirmStep;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn3;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn4;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn5;
        private TextBox textBoxConfirm;
        private Button buttonApplyQuit;
        private ToolTip toolTip1;
        private CheckBox checkBoxShowResults;
        private TextBox textBoxNutSourceInfo;
        private TextBox textBoxNutSourceWarning;
        private ComboBox comboBoxGroups;
        private Label labelGroups;
        private Label labelUseGroups;
        private Label labelUseSubFarms;
        private CheckBox checkBoxMultiSelect;
        private RadioButton radioButtonCopyCropping;
        private TabPage tabPageCopyCropStep3;
        private Label labelStatus;
        private TabPage tabPageEditFieldDataStep3;
        private Label labelProcessing;

        #endregion

        #region "Constructors"

         // Constructor - create the Rotation Wizard dialog
         
        public RotationWizardDlg()
        {
            InitializeComponent();
            buttonApplyQuit.Visible = false;
            buttonNext.Width = buttonCancel.Width;
            localInit();
        }

        // Constructor - same as Phase II except that the x, y location is passed

        public RotationWizardDlg(int X, int Y)
        {
            InitializeComponent();
            buttonApplyQuit.Visible = false;
            buttonNext.Width = buttonCancel.Width;
            this.Left = X;
            this.Top = Y;
            localInit();
        }

         // Called just before the form appears 

        private void RotationWizardDlg_Load(object sender, System.EventArgs e)
        {
            /* Previous to version 4.5, the rotation application was not saved with a source class.
               However, it is not possible to know what the source class should be so it was replaced by "Other" or "Fertilizer"
               depending on the source.  Now, we will default to by figuring out the nutrient type and assigning the source class
               if we can determine what the class should be.*/
            List<RotationApps> apps = SnapPlus.GetData.Data.getRotationAppsList(Guid.Empty,Guid.Empty);
            foreach (RotationApps app in apps)
            {
                // Applications whose source class starts with "F" are left as they are; the others
                // get a class from the source's nutrient type, and types that are neither grazing
                // nor biosolid keep their current class.
                if (!app.SourceClass.StartsWith("F"))
                {
                    // Each application's source is looked up by name, and its nutrient type is
                    // read straight away.
                    NutrientSources nut = SnapPlus.GetData.Data.getNutrientSourcesByName(app.sourceName);
                    if (SnapPlus.GetData.Data.getIsGrazing(nut.nutrientType))
                        app.SourceClass = Lists.Data.NutrientClassStr[2];
                    else if (SnapPlus.GetData.Data.getIsBiosolid(nut.nutrientType))
                        app.SourceClass = Lists.Data.NutrientClassStr[0];
                }
            }
            // Every application loaded here is saved before the form shows.
            SnapPlus.DataAccess.Data.Save(false);
        }

         // Called before the form closes. Used this method to take control of the form closing to cancel it

        private void RotationWizardDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing only hides the form and cancels the close, so the same instance and its
            // wizard state can be shown again. A modal close is let through, since a cancelled
            // modal close leaves the owner window disabled.
            this.Hide();
            e.Cancel = !Modal;
        }
        #endregion

        #region "Methods"

        public void Init(bool useSubfarm, string theName)
        {
            if (!SnapPlus.GetData.Data.isDatabaseActive()) return;
            if (SnapPlusV2.Tabs.FarmsTab.Data.CurrentFarm == null) return;
            Guid FID = SnapPlus.GetData.Data.getCurrentFarmID();
            if (FID.Equals(Guid.Empty)) return;
            labelProcessing.Visible = false;
            labelStatus.Text = "";
            // Reset clears the selection, so it must run before LastFarmID is updated and before
            // the collection name is worked out below.
            if (!FID.Equals(LastFarmID)) Reset();  // on a farm change, always start over!
            LastFarmID = FID;
            if (string.IsNullOrWhiteSpace(theName)) theName = "Show all fields.";

            if (UsingSubFarm)
            {
                // Index 0 is the "Show all fields." entry, so an index of 0 or below means no
                // sub-farm is chosen and the caller's mode and name are used.
                if (comboBoxSubFarms.SelectedIndex <= 0)
                {
                    selectedFields.Clear();
                    unselectedFields.Clear();
                    UsingSubFarm = useSubfarm;
                    theCollectionName = theName;
                }
                else
                {
                    theCollectionName = comboBoxSubFarms.SelectedItem.ToString();
                }
            }
            else
            {
                // Same rule for groups: index 0 is "Show all fields.".
                if (comboBoxGroups.SelectedIndex <= 0)
                {
                    selectedFields.Clear();
                    unselectedFields.Clear();
                    UsingSubFarm = useSubfarm;
                    theCollectionName = theName;
                }
                else
                {
                    theCollectionName = comboBoxGroups.SelectedItem.ToString();
                }
            }
            // On the first page, a named collection that is neither "Show all fields." nor the
            // current one replaces the selection and the sub-farm/group mode.
            if (this.SeqIndex.Equals(0) && !theName.Equals("Show all fields.") && !theName.Equals(theCollectionName))
            {
                selectedFields.Clear();
                unselectedFields.Clear();
                UsingSubFarm = useSubfarm;
                theCollectionName = theName;
            }
            labelSubFarm.Visible = true;
            labelUseSubFarms.Visible = UsingSubFarm;
            comboBoxSubFarms.Visible = true;
            labelGroups.Visible = true;
            labelUseGroups.Visible = !UsingSubFarm;
            comboBoxGroups.Visible = true;
            buttonRotationsRefreshFields.Visible = true;
        }

         // Perform local initialization routines
        private bool localInit()
        {
            GroupNamesList = new List<String>();
            SubFarmNamesList = new List<String>();
            MultiSelectList = new List<String>();
            UsingSubFarm = true;            //Default is true - use subfarms
            theFarm = SnapPlus.GetData.Data.getCurrentFarm();
            // localInit reads the current farm's ID directly, so a current farm has to exist when
            // the form is built.
            FarmID = theFarm.ID;

            // On systems older than Windows 7 the form is widened by 17 pixels and its size is
            // locked at that width.
            if (!Files.isWin7Plus())
            {
                int frameWidth = 17;
                this.MaximumSize = new Size(this.Width + frameWidth, this.Height);
                this.MinimumSize = new Size(this.Width + frameWidth, this.Height);
            }

            addCropStep3 = new AddCropStep3();
            tabPageRotationAddStep3.Controls.Add(addCropStep3);
            addCropStep3.Dock = DockStyle.Fill;

            addCropStep4 = new AddCropStep4();
            tabPageRotationAddStep4.Controls.Add(addCropStep4);
            addCropStep4.Dock = DockStyle.Fill;

            changeCropStep3 = new ChangeStep3();
            changeAppStep3 = new ChangeAppStep3();
            tabPageRotationChangeStep3.Controls.Add(changeCropStep3);                           // Step in contents of tab page 1
            changeCropStep3.Dock = DockStyle.Fill;                                              // Expand to full area of tab page

            copyCropStep3 = new CopyStep3();
            tabPageCopyCropStep3.Controls.Add(copyCropStep3);                           // Step in contents of tab page 1
            copyCropStep3.Dock = DockStyle.Fill;                                              // Expand to full area of tab page

            editRotationSettingsStep3 = new EditRotationSettings();
            tabPageRotationEditStep3.Controls.Add(editRotationSettingsStep3);

            editMRTNSettingsStep3 = new EditMRTNSettings();
            tabPageRotationMRTNStep3.Controls.Add(editMRTNSettingsStep3);

            SeqName = TSeq.AddData;
            SeqIndex = 0;
            // The default mode is add data, which runs from page 2 to page 3; the same values are
            // set when the add mode button is chosen.
            SeqStart = 2;
            SeqEnd = 3;

            // Tab headers are hidden, so pages only change through setSelectedTab and the
            // Back/Next buttons.
            SnapPlus.Utility.Controls.SetTabsInvisible(tabControlMain);
            setSelectedTab(0);
            OutputsChangeCropStep3 = new TOutputsChangeCropStep3();
            OutputsChangeAppStep3 = new TOutputsChangeAppStep3();
            buttonBack.Enabled = false;

            this.RotationNamesList = new BindingList<Rotations>();
            return true;
       }

        /// <summary>
        /// reset the group boxes.
        /// reset rotation or collection list.
        /// </summary>
        private void ResetGroups()
        {           
            // Any collection name that is not blank switches back to sub-farm mode before the
            // labels are set.
            if (!string.IsNullOrWhiteSpace(theCollectionName)) UsingSubFarm = true;
            labelSubFarm.Visible = true;
            labelUseSubFarms.Visible = UsingSubFarm;
            comboBoxSubFarms.Visible = true;
            labelGroups.Visible = true;
            labelUseGroups.Visible = !UsingSubFarm;
            comboBoxGroups.Visible = true;
            buttonRotationsRefreshFields.Visible = true;            
            ResetDropDownWidths();
        }


         // Reset Rotation Wizard to the starting state (except for sub farm name)
        
        public void Reset()
        {
            SeqIndex = 0;
            buttonNext.Text = "Next";
            buttonNext.Width = buttonCancel.Width;
            buttonApplyQuit.Visible = false;
            buttonBack.Enabled = false;
            setSelectedTab(SeqIndex);

            // Overwrite is only enabled for add data; otherwise Overwrite is forced on.
            groupBoxOverwrite.Enabled = radioButtonAddData.Checked;
            if (!groupBoxOverwrite.Enabled)
            {
                radioButtonDoNotOverwrite.Checked = false;
                radioButtonOverwrite.Checked = true;
            }

            labelUseSubFarms.Visible = UsingSubFarm;
            labelUseGroups.Visible = !UsingSubFarm;

            selectedFields.Clear();
            unselectedFields.Clear();

            ArrayList emptyList = new ArrayList();
            // The same empty list is passed for both sides, so both start empty and the header
            // counts read 0.
            dualListControlFields.loadLists(emptyList, emptyList);
            dualListControlFields.setSelectedLabel("Selected 0");     // Initial text in the header

            dualListControlFields.setUnselectedLabel("Unselected 0");   // Initial text in the header

            refreshRotations();
            ResetComboboxItems(true, true);
        }

       

        // Save data from the last step (used if the user changes his/her mind along the way)
       
        private void SaveStep3Output(int pageIndex)
        {
            // Step 3 results are only captured while the last page seen is before the confirm page
            // (index 7); results are not taken again once the confirm page has been reached.
            if (radioButtonChangeData.Checked && SeqLastIndex < CONFIRM_INDEX)
            {
                // For change mode, only page indexes 1 and 4 trigger the capture, and the
                // change-type radio button picks which step control's results are saved.
                if (pageIndex == 1 || pageIndex == 4)
                {
                    if (radioButtonChangeApplication.Checked)
                        OutputsChangeAppStep3 = changeAppStep3.GetResults();
                    else
                        OutputsChangeCropStep3 = changeCropStep3.GetResults();
                }
            }
            else if (radioButtonCopyCropping.Checked && SeqLastIndex < CONFIRM_INDEX)
            {
                // For copy mode, page indexes 1 and 2 trigger the capture.
                if (pageIndex == 1 || pageIndex == 2)
                {
                    OutputsCopyCropStep3 = copyCropStep3.GetResults();
                }
            }

        }
        //Get a list of rotation names to use
        
        private List<string> verifySubfarmList(List<string> namesList)
        {
            // Blank and "..." entries are removed first so "..." cannot appear twice; "..." goes
            // back in front only when some fields have no sub-farm.
            namesList.Remove("");
            namesList.Remove("...");
            if (SnapPlus.GetData.Data.AnyFieldsInSubFarm("") && namesList.IndexOf("...") < 0)
            {
                namesList.Insert(0, "...");
            }            
            return namesList;
        }

        private void ResetComboboxItems(bool subfarms, bool groups)
        {
            // The handler is detached while the items are rebuilt so that setting SelectedItem
            // does not fire a group change; it is attached again at the end, so an exception in
            // between leaves it detached.
            this.comboBoxGroups.SelectionChangeCommitted -= new System.EventHandler(this.comboBoxGroup_SelectedValueChanged);
            if (subfarms)
            {
                if (comboBoxSubFarms.SelectedItem != null)
                {
                    comboBoxSubFarmDataSourceItem = comboBoxSubFarms.SelectedItem.ToString();
                }
                comboBoxSubFarms.Items.Clear();                                             // Empty out everything in the combo
                comboBoxSubFarms.Items.Add("Show all fields.");          // Add a "show all" item up front

                SubFarmNamesList.Clear();
                List<string> nameList = verifySubfarmList(SnapPlus.GetData.Data.fillSubfarmOrGroupNamesList(true));  // Make and display a list of subfarm names
                // Duplicates are dropped before sorting so each name is shown once.
                foreach (string item in nameList) if (SubFarmNamesList.IndexOf(item) < 0) SubFarmNamesList.Add(item);
                SubFarmNamesList.Sort();
                foreach (string item in SubFarmNamesList) comboBoxSubFarms.Items.Add(item);
                // A remembered item that no longer exists falls back to "Show all fields."; the
                // sub-farm combo is still set to item 0 whatever is remembered.
                if (comboBoxSubFarmDataSourceItem == null || comboBoxSubFarms.Items.IndexOf(comboBoxSubFarmDataSourceItem) < 0) comboBoxSubFarmDataSourceItem = comboBoxSubFarms.Items[0].ToString();
                comboBoxSubFarms.SelectedItem = comboBoxSubFarms.Items[0];
            }
            if (groups)
            {
                if (comboBoxGroups.SelectedItem != null)
                {
                    comboBoxGroupDataSourceItem = comboBoxGroups.SelectedItem.ToString();
                }
                comboBoxGroups.Items.Clear();                                               // Empty out everything in the combo
                comboBoxGroups.Items.Add("Show all fields.");            // Add a "show all" item up front

                GroupNamesList.Clear();
                List<string> nameList = SnapPlus.GetData.Data.fillSubfarmOrGroupNamesList(false);    // Make and display a list of group names
                foreach (string item in nameList) if (GroupNamesList.IndexOf(item) < 0) GroupNamesList.Add(item);
                GroupNamesList.Sort();
                foreach (string item in GroupNamesList) comboBoxGroups.Items.Add(item);
                if (comboBoxGroupDataSourceItem == null || comboBoxGroups.Items.IndexOf(comboBoxGroupDataSourceItem) < 0) comboBoxGroupDataSourceItem = comboBoxGroups.Items[0].ToString();
                // Unlike the sub-farm combo, the group combo gets back the remembered item, or
                // "Show all fields." if that item is gone.
                comboBoxGroups.SelectedItem = comboBoxGroupDataSourceItem;
            }
            this.comboBoxGroups.SelectionChangeCommitted += new System.EventHandler(this.comboBoxGroup_SelectedValueChanged);
        }

        // Take care of combo box DropDownWidths

        private void ResetDropDownWidths()
        {
            comboBoxSubFarms.DropDownWidth  = SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxSubFarms);
            comboBoxGroups.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxGroups);
        }
        #endregion

        #region "Events" 

        // Delegate that implements event publishing so the event can be communicated

        public event EventHandler<RotationWizardAppliedEventArgs> RotationWizardApplied;

         // Enables event publishing by having the event handler call this method

        protected virtual void OnRotationWizardApplied(RotationWizardAppliedEventArgs e)
        {
            // The event is raised only if there are subscribers; the sender is this dialog.
            if (RotationWizardApplied != null)
            {
                // Call the event, passing our custom event args class
                RotationWizardApplied(this, e);
            }
        }

        #endregion

        #region "Component Events" 

        // Called when the form is shown for user interaction

        private void RotationWizardDlg_Shown(object sender, System.EventArgs e)
        {
            selectedFields.Clear();
            unselectedFields.Clear();

            List<string> nameList = verifySubfarmList(SnapPlus.GetData.Data.fillSubFarmNamesList(FarmID));
            bool nameFound = false;

            // Both loops test whether the form's own Name is missing from the combo, not each
            // item, so nameFound is true for any non-empty list whenever that Name is absent; the
            // count check against Items.Count - 1 allows for the leading "Show all fields." entry.
            foreach (string item in nameList) if (comboBoxSubFarms.Items.IndexOf(this.Name) < 0) nameFound = true;
            // A refresh happens when the names differ or the number of names no longer matches the
            // combo entries after the "Show all fields." item is left out.
            if (nameFound || nameList.Count != (comboBoxSubFarms.Items.Count - 1))
            {
                SnapPlusV2.Tabs.SubFarmsTab.Data.RefreshSubFarms();
                ResetComboboxItems(true, false);
                refreshSubFarmItems();
            }

            nameList = SnapPlus.GetData.Data.fillGroupNamesList(FarmID);
            nameFound = false;
            foreach (string item in nameList) if (comboBoxGroups.Items.IndexOf(this.Name) < 0) nameFound = true;
            if (nameFound || nameList.Count != (comboBoxGroups.Items.Count - 1))
            {
                SnapPlusV2.Tabs.GroupsTab.Data.RefreshGroups();
                ResetComboboxItems(false, true);
                refreshGroupItems();
            }

            refreshRotations();                                     // Refills the listboxes and messages them
            refreshCollectionNames(sender);                         // Refills the listboxes and messages them
            refreshFieldNames();                                    // Refills the listboxes and messages them
            ResetGroups();                         // Resets the group boxes
            // The collection name is cleared after ResetGroups, which needs it to decide whether
            // to switch back to sub-farm mode.
            theCollectionName = "";
        }

        // Select the page dictated by the index, usually this is set to the current page

        private bool setSelectedTab(int index)
        {
            // Out-of-range indexes return false and leave the current tab selected.
            bool result = ((index >= 0) && (index < tabControlMain.TabPages.Count));
            // In copy mode the first step page is swapped for the copy page whenever SeqIndex
            // equals SeqStart, whatever index the caller asked for; the bounds test in result is
            // still made against the index that was passed in.
            if (SeqName.Equals(TSeq.CopyCropping) && SeqIndex.Equals(SeqStart))
                index = tabControlMain.TabPages.IndexOf(tabPageCopyCropStep3);
            if (result) tabControlMain.SelectedTab = tabControlMain.TabPages[index];
            return result;
        }

        // Works in conjunction with deselecting tab control event (see below) Used to save the data from the last page so 
        // the user can page up-down and not lose any info

        private void tabControlMain_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            // This runs before SeqLastIndex is updated, so SaveStep3Output still sees the page the
            // user was on before this one.
            SaveStep3Output(e.TabPageIndex);
            SeqLastIndex = e.TabPageIndex;        // This is used in the method above so the last viewed tab page is known
        }

        // When the sub farm combo becomes visible, refresh the list of fields if it is empty, and refresh the start year

        private void comboBoxSubFarms_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible) return;
            ArrayList selected = dualListControlFields.getSelectedList();
            ArrayList unselected = dualListControlFields.getUnselectedList();
            // Field lists are only reloaded when both sides are empty, so an existing selection is
            // kept; the start year is refreshed every time.
            if (selected.Count <= 0 && unselected.Count <= 0) refreshFieldNames();
            refreshStartYear();
        }

        // Regarding the selections of Sub farm name combo box....
        // Ran into a conflicting situation where we have a sub farm and group reporting conundrum on the way..!
        // at Rotational Wizard Step 2, requires refreshing field names at the list if sub farm or group's selection is changed (showing only fields do not have cropping data)

        private void comboBoxGroup_SelectedValueChanged(object sender, EventArgs e)
        {
            // Events are ignored until Initialized is set and while one is already being handled;
            // the flag is cleared in finally so an exception cannot leave later events blocked.
            if (!Initialized) return;
            if (DisableSubFarmEvents) return;
            DisableSubFarmEvents = true;
            MultiSelectList.Clear();
            try
            {
                bool previousValue = UsingSubFarm;
                // The sender decides the mode: the sub-farm combo switches to sub-farms, any other
                // sender switches to groups.
                if (sender == comboBoxSubFarms)
                {
                    UsingSubFarm = true;
                }
                else
                {
                    UsingSubFarm = false;
                }
                ResetUsingSubFarms();

                // Collection names are only rebuilt when the mode actually changes.
                if (previousValue != UsingSubFarm)
                {
                    refreshCollectionNames(sender);
                }
                selectedFields.Clear();
                unselectedFields.Clear();
                refreshFieldNames();                             // Refills the listboxes and messages them

                List<string> strings = new List<string>();
                // The sub-farm text is added twice, once here and once below; both entries are the
                // same string, so the width measured is that of a single string.
                strings.Add(comboBoxSubFarms.Text);
                if (comboBoxSubFarms.SelectedItem != null)
                {
                    comboBoxSubFarmDataSourceItem = comboBoxSubFarms.SelectedItem.ToString();
                }

                ComboBox cb = comboBoxSubFarms;                         // Combo box used for getting dimensions and grabbing text strings
                strings.Add(cb.Text);                                   // Only want to show tooltip if the text doesn't fit
                int width = SnapPlus.Utility.Controls.GetDropDownWidth(strings, cb.Font);       // Get the width of the combo box list
                // A tooltip is shown only when the text is wider than the combo box.
                if (width > cb.Width) toolTip1.SetToolTip(cb, cb.Text);
                else toolTip1.SetToolTip(cb, "Select");                 // Haven't figured out how to remove it so have something that's benign

                if (comboBoxGroups.SelectedItem != null)
                {
                    comboBoxGroupDataSourceItem = comboBoxGroups.SelectedItem.ToString();
                }
                cb = comboBoxGroups;                                    // Combo box used for getting dimensions and grabbing text strings
                strings.Clear();
                strings.Add(cb.Text);                                   // Only want to show tooltip if the text doesn't fit
                width = SnapPlus.Utility.Controls.GetDropDownWidth(strings, cb.Font);           // Get the width of the combo box list
                if (width > cb.Width) toolTip1.SetToolTip(cb, cb.Text);
                else toolTip1.SetToolTip(cb, "Select");                 // Haven't figured out how to remove it so have something that's benign
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "Rotation Wizard::comboBoxGroup_SelectedValueChanged", Log.Error);
            }
            finally
            {
                DisableSubFarmEvents = false;
            }
        }

        public string comboBoxGroupDataSourceItem { get; set; }

        public string comboBoxSubFarmDataSourceItem { get; set; }

        // When the operation mode changes, reset the sequence

        private void radioButtonMode_CheckedChanged(object sender, System.EventArgs e)
        {
            // Overwrite only applies when adding data, so every other mode forces Overwrite on.
            if (!radioButtonAddData.Checked)
            {
                radioButtonDoNotOverwrite.Checked = false;
                radioButtonOverwrite.Checked = true;
            }
            // Results kept from an earlier mode are dropped, and the sequence restarts at page 0.
            ResetSavedData();
            groupBoxOverwrite.Enabled = radioButtonAddData.Checked;
            SeqIndex = 0;
            if (radioButtonAddData.Checked)
            {
                SeqName = TSeq.AddData;
                SeqStart = 2;
                SeqEnd = 3;
                SeqTitle = "Adding data";
                labelCaption2.Text = "Select a rotation and the fields you'd like to add to it...";
            }
            else if (radioButtonChangeData.Checked)
            {
                SeqName = TSeq.ChangeData;
                SeqStart = 4;
                SeqEnd = 4;
                SeqTitle = "Changing data";
                labelCaption2.Text = "Select the fields you'd like to change cropping data for...";
            }
            else if (radioButtonCopyCropping.Checked)
            {
                SeqName = TSeq.CopyCropping;
                SeqStart = 2;
                SeqEnd = 2;
                SeqTitle = "Copying data";
                labelCaption2.Text = "Select the fields you'd like to copy data for...";
            }
            else if (radioButtonDeleteData.Checked)
            {
                SeqName = TSeq.DeleteData;
                // Delete mode sets SeqStart to 7, the confirm page index, with SeqEnd at 1.
                SeqStart = 7;
                SeqEnd = 1;
                SeqTitle = "Deleting data";
                labelCaption2.Text = "Select the fields you'd like to delete cropping data for...";
            }
            else if (radioButtonEditRotation.Checked)
            {
                SeqName = TSeq.EditData;
                SeqStart = 5;
                SeqEnd = 5;
                SeqTitle = "Edit rotational settings";
                labelCaption2.Text = "Select the fields you'd like to set rotation settings for...";
            }
            else if (radioButtonEditMRTN.Checked)
            {
                SeqName = TSeq.EditMRTN;
                SeqStart = 6;
                SeqEnd = 6;
                SeqTitle = "Edit MRTN settings";
                labelCaption2.Text = "Select the fields you'd like to set MRTN settings for...";
            }
            else
            {
                // With no mode button checked, page bounds are 0 and the MRTN caption is reused.
                SeqName = TSeq.Unknown;
                SeqStart = 0;
                SeqEnd = 0;
                SeqTitle = "Unknown operation";
                labelCaption2.Text = "Select the fields you'd like to set MRTN settings for...";
            }
            string farmName = SnapPlus.GetData.Data.getCurrentFarmName();
            labelTitle.Text = SeqTitle + " for fields in: " + farmName;
        }

        // Call the logic that refreshes the list of fields after user has done editing a few fields (cropping data or field definition items)

        private void buttonRotationsRefreshFields_Click(object sender, EventArgs e)
        {
            //added testing for sub farms so that if other programs alter the list that we will recognize it. In particular GIS will add subfarms.
            List<string> nameList = verifySubfarmList(SnapPlus.GetData.Data.fillSubFarmNamesList(FarmID));
            // The combos are only rebuilt when there are at least as many names as entries,
            // including "Show all fields."; so a rebuild happens when a name has been added, but
            // not when one has been removed.
            if (nameList.Count >= comboBoxSubFarms.Items.Count) ResetComboboxItems(true, false);
            nameList = SnapPlus.GetData.Data.fillGroupNamesList(FarmID);
            if (nameList.Count >= comboBoxGroups.Items.Count) ResetComboboxItems(false, true);
            refreshFieldNames();
        }
    #endregion
    }
}
