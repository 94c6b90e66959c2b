/*
 * A Windows Forms dialog that collects a farm's fields, nutrient needs and fertilizer, manure and
 * lime sources across several tab pages. The constructor loads the current farm and a crop year
 * from today's date. Init must then be called to set the farm ID, the crop year and a mode code,
 * and to fill the spread-area choices, before the dialog is used. Field selections, source lists,
 * combo box data sources and the minimum, average and maximum need totals are instance fields
 * shared by the form's methods. Model results are filtered by their negated net recommendations
 * against min and max bounds. ClearBindings detaches the nutrient combo boxes before emptying the
 * lists behind them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SnapPlus.DejaDAL;
using GetData = SnapPlus.GetData;
using Utility = SnapPlus.Utility;

namespace SnapPlusV2.Dialogs
{
    public partial class DialogFertilizerBlend : Form
    {
        private Panel panelFoot;
        private Button buttonClose;
        private TabPage tabPageSelect;
        private TabControl tabControl1;
        private TabPage tabPageFertilizers;
        private Panel panel2;
        private Label labelAdjK2ORec;
        private Label labelAdjP2O5Rec;
        private Label labelAdjNRec;
        private TextBox textBoxAdjNRecMin;
        private SnapPlus.UI.ControlLibrary.DualListControl dualListControlSelect;
        private Panel panel5;
        private GroupBox groupBoxFieldSelectMethod;
        private RadioButton radioButtonGroups;
        private RadioButton radioButtonFields;
        private ComboBox comboBoxCropYear;
        private Label labelCropYear;
        private ToolTip toolTip1;
        private RadioButton radioButtonSubfarms;
        private Button buttonSave;
        private Label labelAvgUWRecs;
        private TabPage tabPageAppsFert;
        private DataGridView dataGridViewFields;
        private Panel panelHead;
        private ComboBox comboBoxSpreadMethod;
        private Label labelBlendRecs;
        private ComboBox comboBoxSeason;
        private Label labelIncorp;
        private Label labelSeason;
        private Button buttonSend;
        private Button buttonNextPage;
        private Button buttonPrevPage;
        private Button buttonFirstPage;
        private Button buttonLastPage;
        private TabPage tabPageManure;
        private TabPage tabPageLime;
        private TabPage tabPageIntroduction;
        private TabPage tabPageAppsManure;
        private TabPage tabPageQuickBlend;
        private Panel panelSourcesFert;
        private Label labelK2O;
        private ComboBox comboBoxK2O;
        private Panel panelStarter;
        private Label labelSource;
        private ComboBox comboBoxSource;
        private Label labelN;
        private ComboBox comboBoxN;
        private Button buttonClearSources;
        private Label labelP2O5;
        private ComboBox comboBoxP2O5;
        private TabPage tabPageQuery;
        private GroupBox groupBoxUWRecRanges;
        private GroupBox groupBoxK2O;
        private TextBox textBoxMaxK2O;
        private Label labelMaxK2O;
        private TextBox textBoxMinK2O;
        private Label labelMinK2O;
        private GroupBox groupBoxP2O5;
        private TextBox textBoxMaxP2O5;
        private Label labelMaxP2O5;
        private TextBox textBoxMinP2O5;
        private Label labelMinP2O5;
        private GroupBox groupBoxN;
        private TextBox textBoxMaxN;
        private Label labelMaxN;
        private TextBox textBoxMinN;
        private Label labelMinN;
        private Button buttonGetFields;
        private GroupBox groupBoxViewNeeds;
        private RadioButton radioButtonSelected;
        private RadioButton radioButtonUnselected;
        private RadioButton radioButtonAll;
        private CheckBox checkBoxCreateBlendSource;
        private TabPage tabPageDelete;
        private Button buttonDelete;
        private Label label2;
        private Label labelDeletePlansNote;
        private CheckedListBox checkedListBoxDeleteSeasons;
        private Label labelDeleteTitle;
        private ComboBox comboBoxDeleteCropYear;
        private Label labelDelete;
        private GroupBox groupBoxDeletePlans;
        private CheckBox checkBoxLime;
        private CheckBox checkBoxManure;
        private CheckBox checkBoxFertilizer;
        private RadioButton radioButtonAverageNeeds;
        private RadioButton radioButtonMinimumNeeds;
        private TextBox textBoxAdjK2ORecMax;
        private TextBox textBoxAdjK2ORecAvg;
        private TextBox textBoxAdjK2ORecMin;
        private TextBox textBoxAdjP2O5RecMax;
        private TextBox textBoxAdjP2O5RecAvg;
        private TextBox textBoxAdjP2O5RecMin;
        private TextBox textBoxAdjNRecMax;
        private TextBox textBoxAdjNRecAvg;
        private Label labelMaximum;
        private Label label1;
        private Label labelMinimum;
        private ListBox listBoxQuick;
        private Panel panel6;
        private Label labelLbs3;
        private Label labelFert3;
        private TextBox textBoxLbs3;
        private ComboBox comboBoxFert3;
        private Panel panelFert2;
        private Label labelLbs2;
        private Label labelFert2;
        private TextBox textBoxLbs2;
        private ComboBox comboBoxFert2;
        private Panel panelFert1;
        private Label labelLbs1;
        private Label labelFert1;
        private TextBox textBoxLbs1;
        private ComboBox comboBoxFert1;
        private Panel panelQuickHeader;
        private Button buttonQuickCalc;
        private ListBox listBox1;
        private Label labelInitHeader;
        private Label labelNotes;
        private Label labelQuickTitle;
        private Button buttonCreateSource;
        private Label label3;
        private GroupBox groupBoxSpreaderInfo;
        private CheckBox checkBoxRate;
        private Label labelTotalAvailable;
        private TextBox textBoxTotalAvailable;
        private ComboBox comboBoxMaxRate;
        private Label labelIncRate;
        private TextBox textBoxIncRate;
        private Label labelMinRate;
        private TextBox textBoxMinRate;
        private Label labelCapacity;
        private TextBox textBoxCapacity;
        private ListBox listBoxResults;
        private ComboBox comboBoxSpreadArea;
        private Label labelSpreadArea;
        private Label labelTotalAreaValue;
        private Label labelTotalArea;
        private DataGridViewTextBoxColumn ColumnName;
        private DataGridViewTextBoxColumn ColumnFertilizer;
        private DataGridViewTextBoxColumn ColumnSeason;
        private DataGridViewTextBoxColumn ColumnIncorp;
        private DataGridViewTextBoxColumn ColumnRate;
        private DataGridViewTextBoxColumn ColumnUnits;
        private DataGridViewTextBoxColumn ColumnNotes;
        /// <summary>
        /// Container for the components the designer code creates.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private string className = "DialogFertilizerBlend: ";

        private Point dlgLocation = new Point();
        public List<TabPage> TabSequence = new List<TabPage>();
        public List<Fields> UpdateFields = new List<Fields>();
        public List<Fields> UpdateFieldInGroup = new List<Fields>();
        private string DEFAULT_FERTILIZER_NAME = "Fertilizer \u0007Blend Calculator";

        private int MinCapacity = 0;
        private int MaxCapacity = 0;
        private int MinRate = 0;
        private int MaxRate = 0;
        private int MinRateInc = 0;
        private int MaxRateInc = 0;

        /// <summary>
        /// Starts at 9, the one code Init keeps as is (it also retitles the form); Init always
        /// overwrites this with the code it settles on.
        /// </summary>
        private int AllocateCode = 9;
        private int WarningCount = 0;

        private Guid FarmID = Guid.Empty;
        /// <summary>
        /// The constructor overwrites this from the current date and Init overwrites it again, so
        /// this starting value is not seen once the dialog is built.
        /// </summary>
        private int CropYear = 2020;
        public bool isReset = false;

        private bool initMinMax = true;
        private bool showPositive = true;

        private double SpreaderCapacity = 0;
        private double SpreaderMinRate = 0;
        private double SpreaderIncRate = 0;
        private double SpreaderMaxRate = 0;
        private string Units = "lbs";

        private List<Fields> MySelectedFields = new List<Fields>();
        /// <summary>
        /// ArrayList of field names; getFieldsNotInList matches against a list like this with
        /// IndexOf, which compares by equality.
        /// </summary>
        private ArrayList SelectedFieldNames = new ArrayList();
        private ArrayList UnSelectedFieldNames = new ArrayList();

        private List<string> TheFieldNames = new List<string>();
        private List<string> TheGroupNames = new List<string>();
        private List<string> TheSubfarmNames = new List<string>();

        /// <summary>
        /// Full source lists sit beside the per-nutrient and per-slot lists that feed the combo
        /// boxes; ClearBindings empties only the per-nutrient, manure and lime lists and their name
        /// lists.
        /// </summary>
        private List<FertilizerSources> FertilizerList = new List<FertilizerSources>();
        private List<FertilizerSources> FertilizersSelected = new List<FertilizerSources>();

        private List<FertilizerSources> N_DataSource = new List<FertilizerSources>();
        private List<FertilizerSources> P2O5_DataSource = new List<FertilizerSources>();
        private List<FertilizerSources> K2O_DataSource = new List<FertilizerSources>();
        private List<NutrientSources> Manure_DataSource = new List<NutrientSources>();
        private List<LimeSources> Lime_DataSource = new List<LimeSources>();

        private List<FertilizerSources> Fert1_DataSource = new List<FertilizerSources>();
        private List<FertilizerSources> Fert2_DataSource = new List<FertilizerSources>();
        private List<FertilizerSources> Fert3_DataSource = new List<FertilizerSources>();

        private List<NutrientSources> ManureList = new List<NutrientSources>();
        private NutrientSources ManureSelected = null;

        private List<LimeSources> LimeList = new List<LimeSources>();
        private LimeSources LimeSelected = null;

        private List<string> N_Names = new List<string>();
        private List<string> P2O5_Names = new List<string>();
        private List<string> K2O_Names = new List<string>();
        private List<string> Manure_Names = new List<string>();
        private List<string> Lime_Names = new List<string>();
        private double ManureAvailable = -1;
        private double OverApplication = 0;

        /// <summary>
        /// Min and max text boxes are kept in parallel lists next to the values they edit.
        /// </summary>
        private List<TMinMax> MinMaxValues = new List<TMinMax>();
        private List<TextBox> MinTextBoxes = new List<TextBox>();
        private List<TextBox> MaxTextBoxes = new List<TextBox>();
        private List<FertilizerApps> GridDataSource = new List<FertilizerApps>();
        private List<NutrientApps> GridDataSourceManure = new List<NutrientApps>();
        private List<LimeApps> GridDataSourceLime = new List<LimeApps>();

        private FertilizerSources BlendSource = new FertilizerSources();
        private List<FertilizerApps> GridDataBlendSource = new List<FertilizerApps>();
        private string BlendInfo = "";
        // minerals needs
        private const int MIN_P2O5_ALLOWANCE_LBS = 0;
        /// <summary>
        /// Allowance bounds for P2O5 in pounds, 0 to 5.
        /// </summary>
        private const int MAX_P2O5_ALLOWANCE_LBS = 5;
        /// <summary>
        /// Index positions for the three blend nutrients; BLEND_MAX is one past BLEND_K2O, which
        /// equals the count of nutrients.
        /// </summary>
        private const int BLEND_N = 0;
        private const int BLEND_P2O5 = 1;
        private const int BLEND_K2O = 2;
        private const int BLEND_MAX = 3;

        /// <summary>
        /// Each need set holds N, P2O5 and K2O totals; the three sets are kept apart so the views
        /// for minimum and average needs can use different totals.
        /// </summary>
        private TMinerals AverageNeeds = new TMinerals();
        private TMinerals MinimumNeeds = new TMinerals();
        private TMinerals MaximumNeeds = new TMinerals();


        private Farms theFarm = null;
        private DialogShowList dlgViewNeeds = null;
        private DialogCheckListBox dlgSelectNeeds = null;

        public DialogFertilizerBlend()
        {
            InitializeComponent();
            // The farm returned here is read at the IsCafo check below, so a current farm must
            // exist when the dialog is created.
            theFarm = GetData.Data.getCurrentFarm();
            CropYear = Utility.Parsers.Data.getCropYear(DateTime.Now);
            isReset = false;
            // The tooltip names records for non-CAFO farms and the daily log for CAFO farms.
            if (!theFarm.IsCafo)
                toolTip1.SetToolTip(buttonDelete, "Will not delete actual applications from records");
            else
                toolTip1.SetToolTip(buttonDelete, "Will not delete actual applications from daily log");
        }

        /// <summary>
        /// Sets the farm, crop year and mode, then rebuilds the spread-area options; call it after
        /// construction and before showing the dialog.
        /// </summary>
        public void Init(int code, int cropYear)
        {
            FarmID = GetData.Data.getCurrentFarmID();
            // Only 1981 through 2099 is accepted, so 1975 or 0 falls back to
            // DateTimeUtil.getCropYear().
            if ((cropYear > 1980) && (cropYear < 2100))
                CropYear = cropYear;
            else
                CropYear = Utility.DateTimeUtil.getCropYear();


            // Code 9 passes through unchanged; any other code is clamped to 0 or 1, so -2 becomes
            // 0 and 4 becomes 1.
            if (code != 9)
            {
                if (code < 0)
                    code = 0;
                else
                if (code > 1)
                    code = 1;
            }
            else
                Text = "Quick Fertilizer Blend Calculator.";

            AllocateCode = code;
            // Keeps the blend source on the same crop year as the dialog.
            BlendSource.CropYear = CropYear;

            // Clearing first stops a repeated Init from stacking duplicate options.
            comboBoxSpreadArea.Items.Clear();

            // Mode 0 offers options 0 and 1, while modes 1 and 9 offer option 10. Option 2 is
            // appended in every mode and the first entry is selected, so mode 0 starts on option 0
            // and the other modes start on option 10.
            if (code.Equals(0))
            {
                comboBoxSpreadArea.Items.Add(Utility.Lists.Data.SelectedAcresOptionsStr[0]);
                comboBoxSpreadArea.Items.Add(Utility.Lists.Data.SelectedAcresOptionsStr[1]);
            }
            else
                comboBoxSpreadArea.Items.Add(Utility.Lists.Data.SelectedAcresOptionsStr[10]);

            comboBoxSpreadArea.Items.Add(Utility.Lists.Data.SelectedAcresOptionsStr[2]);
            // Widens the drop-down to fit the option text just added.
            comboBoxSpreadArea.DropDownWidth = Utility.Controls.GetDropDownWidth(comboBoxSpreadArea);
            comboBoxSpreadArea.SelectedItem = comboBoxSpreadArea.Items[0];

            // Hides the tab headers.
            Utility.Controls.SetTabsInvisible(tabControl1);
        }

        public int getCropYear()
        {
            return CropYear;
        }

        /// <summary>
        /// Sets the reset flag and empties UpdateFields, then runs the page handler twice as if the
        /// previous-page button were pressed, passing null event args.
        /// </summary>
        public void ResetDialog()
        {
            isReset = true;
            UpdateFields.Clear();
            buttonPage_Click(buttonPrevPage, null);
            buttonPage_Click(buttonPrevPage, null);
        }

        #region methods to fill lists for checkboxes
        /// <summary>
        /// Maps each subfarm record to its Name, keeping source order and any duplicates; no
        /// records gives an empty list.
        /// </summary>
        private List<string> fillSubFarmNames(Guid farmID)
        {
            List<string> namesList = new List<string>();

            List<SubFarmNames> subFarmNames = GetData.Data.getSubFarmNames(farmID);
            foreach (SubFarmNames af in subFarmNames)
            {
                namesList.Add(af.Name);
            }
            return namesList;
        }

        /// <summary>
        /// Maps each group record to its Name in source order, duplicates included; no groups gives
        /// an empty list.
        /// </summary>
        private List<string> fillGroupNames(Guid farmID)
        {
            List<string> namesList = new List<string>();

            List<GroupNames> grpNames = GetData.Data.getGroupNames(farmID);
            foreach (GroupNames af in grpNames)
            {
                namesList.Add(af.Name);
            }
            return namesList;
        }
        #endregion

        #region methods to fill dual-selection list box
        /// <summary>
        /// Returns the farm's fields (getFields called with true) whose Name is found in theList.
        /// An empty theList returns an empty list, and a field name absent from theList is left
        /// out.
        /// </summary>
        private List<Fields> getFieldsNotInList(Guid farmID, ArrayList theList)
        {

            List<Fields> allOfThem = GetData.Data.getFields(farmID, true);
            List<Fields> result = allOfThem.FindAll(Item => theList.IndexOf(Item.Name) >= 0);

            return result;
        }
        #endregion

        /// <summary>
        /// Loads model results for the given fields and keeps only those whose negated N, P2O5 and
        /// K2O net recommendations each lie within the inclusive min and max bounds.
        /// </summary>
        private List<ModelResultsNM> getModelResultsMIN(Guid farmID, int cropYear, List<Fields> theFields, TMinerals min, TMinerals max)
        {
            List<ModelResultsNM> mm = GetData.Data.getModelResultsNM(farmID, cropYear, theFields);

            // Negating turns a deficit into a positive need. With min.N 0 and max.N 100, NetRecN
            // of -40 gives 40 and is kept, while NetRecN of 20 gives -20, falls below 0 and is
            // dropped. The same test applies to P2O5 and K2O.
            return mm.FindAll(Item => (- Item.NetRecN >= min.N) && (- Item.NetRecN <= max.N) && (- Item.NetRecP2O5 >= min.P2O5) && (- Item.NetRecP2O5 <= max.P2O5) && (- Item.NetRecK2O >= min.K2O) && (- Item.NetRecK2O <= max.K2O));
        }

        /// <summary>
        /// Unbinds every source combo box, then empties the nutrient, manure and lime data and name
        /// lists; the Fert1 to Fert3 lists are left as they are.
        /// </summary>
        private void ClearBindings()
        {
            // Data sources are set to null before the lists are cleared, so no combo box is still
            // bound to a list while it is being emptied.
            comboBoxFert1.DataSource = null;
            comboBoxFert2.DataSource = null;
            comboBoxFert3.DataSource = null;
            comboBoxN.DataSource = null;
            comboBoxP2O5.DataSource = null;
            comboBoxK2O.DataSource = null;
            comboBoxSource.DataSource = null;

            N_DataSource.Clear();
            N_Names.Clear();
            P2O5_DataSource.Clear();
            P2O5_Names.Clear();
            K2O_DataSource.Clear();
            K2O_Names.Clear();
            Manure_DataSource.Clear();
            Manure_Names.Clear();
            Lime_DataSource.Clear();
            Lime_Names.Clear();
        }
    }
}
