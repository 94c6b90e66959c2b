/*
 * Collects a new manure, grazing or fertilizer nutrient source: a name, a group or type picked
 * from a combo box, and one row of nutrient values in a grid. The constructor stores farm, crop
 * year and class code, then Init builds the TAddNutrientSourceOutput in MyOutput, fills one-item
 * binding lists with its record, picks the tab for the code and calls Bind to wire the name box,
 * combo and grid to them. Picking a combo entry copies a lookup record into MyOutput's record and
 * refreshes the grid, and clicking a manure cell for a biosolid group may open a biosolid analysis
 * dialog. OK validates the grid and the name and only then sets DialogResult.OK; the caller reads
 * the result through getResults. IsBinding is raised around code-driven changes so the combo
 * handlers return early.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using SnapPlus;
using static SnapPlus.GetData;
using static SnapPlus.GetLookup;
using static SnapPlus.GetShared;
using SnapPlus.DejaDAL;
using SnapPlus.LookupDAL;
using SnapPlus.SharedDAL;
using FertilizerSources = SnapPlus.SharedDAL.FertilizerSources;
using SnapPlus.Utility;
using static SnapPlus.Logging.Syslog;

namespace SnapPlusV2.Dialogs
{
   public partial class DialogAddNutrientSource : Form
   {
      /// <summary>
      /// Result object, recreated by each Init call, filled by the bindings and the event handlers,
      /// and returned by getResults.
      /// </summary>
      public TAddNutrientSourceOutput MyOutput { get; set; }

      /// <summary>
      /// Holds 2014 only until the constructor assigns the caller's crop year through the property
      /// below.
      /// </summary>
      private int _CurrentCropYear = 2014;
      public int CurrentCropYear
      {
         get { return _CurrentCropYear; }
         set
         {
            // Only years strictly between 1980 and 2100 are kept; for example 2020 is stored,
            // while 1980 or 0 is replaced by the program's current crop year from GetData.
            if (value > 1980 && value < 2100)
               _CurrentCropYear = value;
            else
               _CurrentCropYear = SnapPlus.GetData.Data.CurrentCropYear;
         }
      }
      /// <summary>
      /// True while code changes combo boxes or bindings; the combo handlers check it and return so
      /// they do not treat those changes as user picks.
      /// </summary>
      private bool IsBinding { get; set; }
      /// <summary>
      /// IsNewSource and IsNewName are set by SourceNameExists for manure and grazing names only.
      /// </summary>
      private bool IsNewSource { get; set; }
      private bool IsNewName { get; set; }
      private bool IsSolid { get; set; }
      private Guid FarmID { get; set; }
      /// <summary>
      /// Word shown in message boxes: "Nutrient" for codes 0 and 2, "Fertilizer" for 1, "Unknown"
      /// otherwise.
      /// </summary>
      private string MyType { get; set; }
      /// <summary>
      /// Class code passed in: 0 manure, 1 fertilizer, 2 grazing; any other value shows the error
      /// tab.
      /// </summary>
      private int PageCode { get; set; }
      private bool ShowComboBox { get; set; }

      /// <summary>
      /// GridDataSource holds at most one manure record for the manure grid, and GridDataSourceFert
      /// at most one fertilizer record for the fertilizer grid.
      /// </summary>
      public object GridDataSourceType { get; set; }
      public BindingList<object> GridDataSource { get; set; }
      public BindingList<FertilizerSources> GridDataSourceFert { get; set; }

      public DialogAddNutrientSource(Guid farmID, int cropYear, int code, bool isSolid, bool showCombobox)
      {
         // InitializeComponent must run first because Init touches the controls, and
         // CurrentCropYear must be set before Init because Init uses it to choose the record
         // format.
         InitializeComponent();
         CurrentCropYear = cropYear;
         FarmID = farmID;
         IsSolid = isSolid;
         PageCode = code;
         ShowComboBox = showCombobox;
         try
         {
            // Only the fertilizer combo and its label are hidden by the flag; the manure combo
            // stays visible.
            comboBoxFertilizer.Visible = ShowComboBox;
            labelFertilizerType.Visible = ShowComboBox;
            Init(PageCode);
         }
         catch (Exception y)
         {
            // Any exception from Init is logged and swallowed, so the dialog is still created,
            // possibly only partly set up.
            Log.WriteEntry(y.Message, this.Name, Log.Error);
         }
      }

      /// <summary>
      /// Returns false for an unknown code or a failed Bind; the constructor ignores the return
      /// value.
      /// </summary>
      private bool Init(int code)
      {
         bool MyFlag = true;

         // First set the type of report being produced and set the parameters accordingly
         IsNewSource = false;
         IsNewName = false;

         // Fresh lists on every call; after this the N Incorp column is pointed at the property
         // that matches the crop year's record format.
         GridDataSource = new BindingList<Object>();
         GridDataSourceFert = new BindingList<FertilizerSources>();

         // Set summary provide setting depending on the year
         if (SnapPlus.GetLookup.Data.isA2809_2013(CurrentCropYear))
            ColumnNIncorp.DataPropertyName = "N_IncorpAvailLT72";
         else
            ColumnNIncorp.DataPropertyName = "N_IncorpAvail1";

         // AnalysisDate starts blank so SetGridValues writes an empty date cell until an analysis
         // supplies one.
         MyOutput = new TAddNutrientSourceOutput();
         MyOutput.AnalysisDate = "";

         // Default density for liquid fertilizer; the code 1 branch below sets it again on the
         // grid's record.
         if (code == (int)SnapPlus.Utility.ManureFertilizerType.Fertilizer && !IsSolid)
             MyOutput.FertilizerRecord.LiquidDensity = 11.000;


         // Hide the tabstrip control.
         SnapPlus.Utility.Controls.SetTabsInvisible(tabControlMain);

         // Formats both grids' columns; it runs after the N Incorp property is chosen and before
         // any data source is attached.
         SetupGridDetails();

         // NutrientClassCode drives Bind, InitList, buttonOK_Click, SetGridValues and getResults,
         // so it must be set before Bind runs.
         MyOutput.NutrientClassCode = code;
         if (code == 0)
         {
            MyType = "Nutrient";
            GridDataSource.Clear();
            if (SnapPlus.GetLookup.Data.isA2809_2013(CurrentCropYear))
               GridDataSource.Add(MyOutput.ManureRecord);
            else
               GridDataSource.Add(MyOutput.ManureRecord2009);
            // Code 0 puts the manure record matching the year's format into the grid list and
            // fills the combo with the year's manure groups.
            labelCaption.Text = "Enter new Manure/Biosolid source details";
            tabControlMain.SelectedTab = tabPageManure;
            MyOutput.GroupList = SnapPlus.GetLookup.Data.fillManureGroupsList(CurrentCropYear);
            this.ActiveControl = textBoxManureName;
         }
         else if (code == 1)
         {
            MyType = "Fertilizer";
            GridDataSourceFert.Clear();
            GridDataSourceFert.Add(MyOutput.FertilizerRecord);
            labelCaption.Text = "Enter new Fertilizer source details";
            tabControlMain.SelectedTab = tabPageFertilizer;
            MyOutput.GroupList = SnapPlus.GetLookup.Data.fillSnapFertilizerList(IsSolid);
            // The density column is shown only for liquids; solids get density 1 and liquids 11.
            dataGridViewFertilizer.Columns["ColumnDensity"].Visible = !IsSolid;
            if (IsSolid)
               GridDataSourceFert[0].LiquidDensity = 1;
            else
               GridDataSourceFert[0].LiquidDensity = 11;
            this.ActiveControl = textBoxFertilizerName;
         }
         else if (code == 2)
         {
            // Code 2 shares the manure tab and grid with code 0 and differs only in its caption
            // and in filling the combo with grazing names.
            MyType = "Nutrient";
            GridDataSource.Clear();
            if (SnapPlus.GetLookup.Data.isA2809_2013(CurrentCropYear))
               GridDataSource.Add(MyOutput.ManureRecord);
            else
               GridDataSource.Add(MyOutput.ManureRecord2009);
            labelCaption.Text = "Enter new Manure Grazing source details";
            tabControlMain.SelectedTab = tabPageManure;
            MyOutput.GroupList = SnapPlus.GetLookup.Data.fillGrazingNamesList(CurrentCropYear);
            this.ActiveControl = textBoxManureName;
        }
         else
         {
            // An unknown code shows the error tab and returns false without binding anything.
            MyType = "Unknown";
            labelCaption.Text = "The nutrient source code " + code.ToString() + " is not valid.";
            tabControlMain.SelectedTab = tabPageError;
            MyFlag = false;
         }

         // Continue with main initialization
         if (MyFlag == true)
            MyFlag = Bind();

         // Setting DataSource in Bind leaves an item selected; clearing both selections means no
         // group or type is preselected, with IsBinding raised around the change.
         IsBinding = true;
         comboBoxManureGroup.SelectedIndex = -1;
         comboBoxFertilizer.SelectedIndex = -1;
         IsBinding = false;

         return MyFlag;
      }

      /// <summary>
      /// Replaces the fertilizer combo's list after construction, only in fertilizer mode;
      /// DataSource is set to null first so the combo reloads from the new list.
      /// </summary>
      public void InitList(List<string> theList)
      {
         if (MyOutput.NutrientClassCode == (int)SnapPlus.Utility.ManureFertilizerType.Fertilizer)
         {
            MyOutput.GroupList = theList;
            comboBoxFertilizer.DataSource = null;
            comboBoxFertilizer.DataSource = MyOutput.GroupList;
         }
      }

      /// <summary>
      /// Overrides what Init set: the caption goes to the window title bar and the title to the
      /// header label.
      /// </summary>
      public void SetCaptionAndTitle(string caption, string title)
      {
         this.Text = caption;
         labelCaption.Text = title;
      }

      /// <summary>
      /// Clears every binding and data source before rebinding, so calling it again does not add a
      /// second Text binding, which DataBindings.Add would reject. It returns false for an unknown
      /// code or when binding throws, and logs the exception.
      /// </summary>
      public bool Bind()
      {
         IsBinding = true;
         Boolean Flag = true;

         // Set up Fertilizer List
         textBoxFertilizerName.DataBindings.Clear();
         textBoxManureName.DataBindings.Clear();
         comboBoxManureGroup.DataSource = null;
         comboBoxFertilizer.DataSource = null;
         dataGridViewManure.DataBindings.Clear();
         dataGridViewManure.DataSource = null;
         // With auto-generation off, only the designer columns appear, and they are matched to
         // record properties through their DataPropertyName.
         dataGridViewManure.AutoGenerateColumns = false;
         dataGridViewFertilizer.DataBindings.Clear();
         dataGridViewFertilizer.DataSource = null;
         dataGridViewFertilizer.AutoGenerateColumns = false;

         try
         {
            switch (MyOutput.NutrientClassCode)
            {
               case 0:
                  // The name text box is two-way bound to MyOutput.SourceName, so typed names
                  // reach the result without extra code.
                  textBoxManureName.DataBindings.Add("Text", MyOutput, "SourceName");
                  comboBoxManureGroup.DataSource = MyOutput.GroupList;
                  dataGridViewManure.DataSource = GridDataSource;
                  break;
               case 1:
                  textBoxFertilizerName.DataBindings.Add("Text", MyOutput, "SourceName");
                  comboBoxFertilizer.DataSource = MyOutput.GroupList;

                  dataGridViewFertilizer.DataSource = GridDataSourceFert;
                  break;
               case 2:
                  textBoxManureName.DataBindings.Add("Text", MyOutput, "SourceName");
                  comboBoxManureGroup.DataSource = MyOutput.GroupList;
                  dataGridViewManure.DataSource = GridDataSource;
                  break;
               default:
                  {
                     Flag = false;
                     break;
                  }
            }
         }
         catch (Exception x)
         {
            Flag = false;
            Log.WriteEntry(x.Message, "DialogAddNutrientSource::Bind()", Log.Error);
         }
         IsBinding = false;
         return Flag;
      }

      /// <summary>
      /// In the manure grid the date column gets an italic header, S shows one decimal and the
      /// other columns whole numbers; for example 12.46 shows as 12 under N Surface and as 12.5
      /// under S. In the fertilizer grid S, Mg, Ca and Density show one decimal and N, P2O5 and K2O
      /// show whole numbers. Every column is made unsortable.
      /// </summary>
      private void SetupGridDetails()
      {
         // now the grid.
         DataGridView dg = dataGridViewManure;

         for (int j = 0; j < dg.ColumnCount; j++)
         {
            // The date column keeps its own value type and style; only its header font changes.
            if (j == ColumnDate.Index)
            {
               dg.Columns[j].HeaderCell.Style.Font = new Font(dg.DefaultCellStyle.Font, FontStyle.Italic);
            }
            else if (j == ColumnS.Index)
            {
               // Make the added columns bold.
               dg.Columns[j].HeaderCell.Style.Font = new Font(dg.DefaultCellStyle.Font, FontStyle.Bold);

               DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
               dataGridViewCellStyle.Format = "F1";
               dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

               // A double value type makes the grid parse typed text as a number before storing it
               // in the bound record.
               dg.Columns[j].ValueType = typeof(double);
               dg.Columns[j].DefaultCellStyle = dataGridViewCellStyle;
            }
            else
            {
               // Make the added columns bold.
               dg.Columns[j].HeaderCell.Style.Font = new Font(dg.DefaultCellStyle.Font, FontStyle.Bold);

               DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
               dataGridViewCellStyle.Format = "F0";
               dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

               dg.Columns[j].ValueType = typeof(double);
               dg.Columns[j].DefaultCellStyle = dataGridViewCellStyle;
            }
            dg.Columns[j].SortMode = DataGridViewColumnSortMode.NotSortable;
         }

      // now the grid.
         dg = dataGridViewFertilizer;

         for (int j = 0; j < dg.ColumnCount; j++)
         {
            if (j == PctS.Index || j == PctMg.Index || j == PctCa.Index || j == ColumnDensity.Index)
            {
               dg.Columns[j].HeaderCell.Style.Font = new Font(dg.DefaultCellStyle.Font, FontStyle.Bold);

               DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
               dataGridViewCellStyle.Format = "F1";
               dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

               dg.Columns[j].ValueType = typeof(double);
               dg.Columns[j].DefaultCellStyle = dataGridViewCellStyle;
            }
            else
            {
               // Make the added columns bold.
               dg.Columns[j].HeaderCell.Style.Font = new Font(dg.DefaultCellStyle.Font, FontStyle.Bold);

               DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
               dataGridViewCellStyle.Format = "F0";
               dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

               dg.Columns[j].ValueType = typeof(double);
               dg.Columns[j].DefaultCellStyle = dataGridViewCellStyle;
            }
            dg.Columns[j].SortMode = DataGridViewColumnSortMode.NotSortable;
         }
      }

      private void DialogAddNutrientSource_Load(object sender, EventArgs e)
      {

      }

      /// <summary>
      /// Wired to SelectionChangeCommitted, so it runs on user picks. It looks up the manure record
      /// named by the combo text in the year's format and copies it onto MyOutput's record, then
      /// clears the analysis date and total amount and refreshes the grid.
      /// </summary>
      private void comboBoxManureGroup_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (IsBinding == true)
            return;
         IsBinding = true;
         ComboBox cB = sender as ComboBox;
         string theText = cB.Text;
         string theValue = (cB.SelectedItem == null ? (""): cB.SelectedItem.ToString());


         if (SnapPlus.GetLookup.Data.isA2809_2013(CurrentCropYear))
         {
            MiscData_ManureNutrient2013 manNut = SnapPlus.GetLookup.Data.getMiscData_ManureNutrient2013(cB.Text);
            Classes.CopyTo(manNut, MyOutput.ManureRecord);
         }
         else
         {
            MiscData_ManureNutrient manNut = SnapPlus.GetLookup.Data.getMiscData_ManureNutrient(cB.Text);
            Classes.CopyTo(manNut, MyOutput.ManureRecord2009);
         }

         MyOutput.AnalysisDate = "";
         MyOutput.TotalAmount = 0;
         SetGridValues();
         // Clearing ActiveControl moves focus off the combo once the values are loaded.
         this.ActiveControl = null;
         IsBinding = false;
     }

      /// <summary>
      /// Same flow as the manure handler, but the record is fetched by name from the shared
      /// fertilizer data and copied onto MyOutput.FertilizerRecord.
      /// </summary>
      private void comboBoxFertilizer_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (IsBinding == true)
            return;
         IsBinding = true;

         ComboBox cB = sender as ComboBox;
         string theText = cB.Text;
         string theValue = (cB.SelectedItem == null ? ("") : cB.SelectedItem.ToString());

         FertilizerSources nut = SnapPlus.GetShared.Data.getFertilizerByName(cB.Text);
         Classes.CopyTo(nut, MyOutput.FertilizerRecord);

         SetGridValues();
         this.ActiveControl = null;
         IsBinding = false;
      }
      /// <summary>
      /// The OK button has no DialogResult of its own, so the form closes only when the name check
      /// passes and DialogResult is set below. The manure group and type come from the manure combo
      /// on every click, and a blank type becomes "?".
      /// </summary>
      private void buttonOK_Click(object sender, EventArgs e)
      {
         string manGroup;
         manGroup = comboBoxManureGroup.Text;
         string manType = SnapPlus.GetLookup.Data.getMiscData_ManureNutrientType(CurrentCropYear, manGroup);
         if (string.IsNullOrWhiteSpace(manType))
            manType = "?";
         if (SnapPlus.GetLookup.Data.isA2809_2013(CurrentCropYear))
         {
            MyOutput.ManureRecord.ManureGroup = manGroup;
            MyOutput.ManureRecord.ManureType = manType;
         }
         else
         {
            MyOutput.ManureRecord2009.ManureGroup = manGroup;
            MyOutput.ManureRecord2009.ManureType = manType;
         }
         TextBox tB;
         string errorMessage;

         if (MyOutput.NutrientClassCode == (int)SnapPlus.Utility.ManureFertilizerType.Fertilizer)
         {
            tB = textBoxFertilizerName;
            // Validate the Fertilizer Details Grid
            if (dataGridViewFertilizer.Rows.Count == 0)
            {
               errorMessage = MyType + " N, P2O5 and K2O values may not be blank.\r\n\r\nSelect " + MyType + " type or 'Cancel'.";
               MessageBox.Show(errorMessage);
               return;
            }
         }
         else
         {
            tB = textBoxManureName;
            if (dataGridViewManure.Rows.Count == 0)
            {
               errorMessage = MyType + " N, P2O5 and K2O values may not be blank.\r\n\r\nSelect " + MyType + " type or 'Cancel'.";
               MessageBox.Show(errorMessage);
               return;
            }
            try
            {
               // The date column has no bound property, so the analysis date is read from the
               // cell; a null value or any exception leaves it blank.
               if (dataGridViewManure.Rows[0].Cells[ColumnDate.Index].Value != null)
                  MyOutput.AnalysisDate = dataGridViewManure.Rows[0].Cells[ColumnDate.Index].Value.ToString();
               else
                  MyOutput.AnalysisDate = "";
            }
            catch
            {
               MyOutput.AnalysisDate = "";
            }
         }

         // Now see if the name was given.
         string theName = tB.Text.Trim();

         // A blank or taken name clears the text box and leaves the dialog open for another try.
         if (SourceNameExists(theName, MyOutput.NutrientClassCode) == false)
         {
            this.DialogResult = DialogResult.OK;
         }
         else
            tB.Text = "";
      }

      /// <summary>
      /// Returns true, after showing a message, when the trimmed name is blank or already in use.
      /// For manure and grazing a name is taken if the nutrient source lookup by name returns a
      /// source with an ID or the name index returns 0 or more. For fertilizer the shared list is
      /// checked before the local one, so a name in both gets the shared message.
      /// </summary>
      private bool SourceNameExists(string theName, int code)
      {
         bool Flag = false;

         // Make sure the new name is not an existing one.
         theName = theName.Trim();
         if (theName.Length == 0)
         {
            string theMessage = MyType + " name may not be blank." + "\r\n\r\n" + "Enter a new name or 'Cancel'.";
            MessageBox.Show(theMessage);
            Flag = true;
         }
         else 
         {
            if (code != (int)SnapPlus.Utility.ManureFertilizerType.Fertilizer)
            {
               NutrientSources nut = SnapPlus.GetData.Data.getNutrientSource(Guid.Empty, theName, int.MaxValue);

               int index = SnapPlus.GetData.Data.IndexOfNutrientName(theName);
               IsNewName = (index < 0);

               IsNewSource = (nut.ID == Guid.Empty);

               if (!IsNewSource || !IsNewName)
               {
                  string theMessage = MyType + " name already exists, enter another";
                  MessageBox.Show(theMessage);
                  Flag = true;
               }
            }
            else
            {
               int isSharedDup = SnapPlus.GetShared.Data.IndexOfFertilizerName(theName);
               int isLocalDup = SnapPlus.GetData.Data.IndexOfFertilizerName(theName);

               if (isSharedDup >= 0)
               {
                  string theMessage = MyType + " name already exists in shared fertilizers, enter another";
                  MessageBox.Show(theMessage);
                  Flag = true;
               }
               else if (isLocalDup >= 0)
               {
                  string theMessage = MyType + " name already exists, enter another";
                  MessageBox.Show(theMessage);
                  Flag = true;
               }
            }
         }
         return Flag;
      }

      /// <summary>
      /// For fertilizer it shows the density column only when the record is not solid. For manure
      /// it writes AnalysisDate into the date cell, because that column is not bound. Refresh
      /// repaints values that were changed directly on the bound objects.
      /// </summary>
      private void SetGridValues()
      {
         DataGridView grid;

         if (MyOutput.NutrientClassCode == (int)SnapPlus.Utility.ManureFertilizerType.Fertilizer)
         {
            grid = dataGridViewFertilizer;
            if (GridDataSourceFert.Count > 0)
            {
               FertilizerSources tempObj = GridDataSourceFert[0] as FertilizerSources;
               grid.Columns["ColumnDensity"].Visible = !tempObj.IsSolid;
            }
         }
         else
         {
            grid = dataGridViewManure;
            if (GridDataSource.Count > 0)
            {
               grid.Rows[0].Cells[ColumnDate.Index].Value = MyOutput.AnalysisDate;
            }
         }
         grid.Refresh();
      }

      /// <summary>
      /// The fertilizer record's Name is not bound to a control, so it is copied from the text box
      /// here; SourceName is already set through its binding.
      /// </summary>
      public TAddNutrientSourceOutput getResults()
      {
         if (MyOutput.NutrientClassCode == (int)SnapPlus.Utility.ManureFertilizerType.Fertilizer)
            MyOutput.FertilizerRecord.Name = textBoxFertilizerName.Text;

         return MyOutput;
      }

      /// <summary>
      /// Header clicks and the S and date columns are ignored; only manure groups in
      /// ManureBiosolidGroups lead to a biosolid analysis.
      /// </summary>
      private void dataGridViewManure_CellClick(object sender, DataGridViewCellEventArgs e)
      {
         int columnIndex = e.ColumnIndex;
         int rowIndex = e.RowIndex;
         DataGridView grid = sender as DataGridView;
         if (columnIndex < 0 || rowIndex < 0 || rowIndex >= grid.RowCount)
            return;
         if (columnIndex == ColumnS.Index || columnIndex == ColumnDate.Index)
            return;

         string group = comboBoxManureGroup.Text;
         if (SnapPlus.Utility.Lists.Data.ManureBiosolidGroups.ContainsKey(group))
            GetBiosolidAnalysis(group);
      }

      /// <summary>
      /// Looks first for this farm's source with the typed name in the current crop year, then for
      /// that name in any year. If none exists it builds a new source with a new ID, this farm,
      /// this year, the typed name, and the solid flag and group of the grid's record; otherwise it
      /// copies the found source and moves it to the current year.
      /// </summary>
      private void GetBiosolidAnalysis(string manureGroup)
      {
         if (GridDataSource.Count < 1)
            return;


         MyOutput.NutSource = new NutrientSources();
         MyOutput.BioSource = new BiosolidSources();

         // First try to get an exact match 
         MyOutput.NutSource = SnapPlus.GetData.Data.getLastNutrientSource(FarmID, textBoxManureName.Text, CurrentCropYear);

         if (MyOutput.NutSource.ID == Guid.Empty)
         {
            // No exact match -- Get any last match of the same name
            NutrientSources nullSrc = SnapPlus.GetData.Data.getLastNutrientSource(FarmID, textBoxManureName.Text, int.MaxValue);

            if (nullSrc.ID == Guid.Empty) 
            {
               // So now we just create and add a nutrient source from the source grid.
               Classes.CopyTo(nullSrc, MyOutput.NutSource);
               MyOutput.NutSource.ID = Guid.NewGuid();
               MyOutput.NutSource.farmID = FarmID;
               MyOutput.NutSource.CropYear = CurrentCropYear;
               MyOutput.NutSource.nutrientName = textBoxManureName.Text;
               if (SnapPlus.GetLookup.Data.isA2809_2013(CurrentCropYear))
               {
                  MyOutput.NutSource.IsSolid = MyOutput.ManureRecord.IsSolid;
                  MyOutput.NutSource.nutrientType = MyOutput.ManureRecord.ManureGroup;
               }
               else
               {
                  MyOutput.NutSource.IsSolid = MyOutput.ManureRecord2009.IsSolid;
                  MyOutput.NutSource.nutrientType = MyOutput.ManureRecord2009.ManureGroup;
               }
            }
            else
            {
               Classes.CopyTo(nullSrc, MyOutput.NutSource);
               MyOutput.NutSource.CropYear = CurrentCropYear;
            }
         }

         // Get 1st matching BioSolid source (none found gives an empty one).
         MyOutput.BioSource = SnapPlus.GetData.Data.getBiosolidSource(MyOutput.NutSource.ID, MyOutput.NutSource.CropYear) ?? new BiosolidSources() { ID = Guid.Empty };

         // The analysis dialog opens only when no biosolid record exists for the source and year;
         // an existing one leaves the grid unchanged.
         if (MyOutput.BioSource.ID == Guid.Empty)
         {
            MyOutput.BioSource.ID = Guid.NewGuid();
            MyOutput.BioSource.sourceID = MyOutput.NutSource.ID;
            MyOutput.BioSource.farmID = MyOutput.NutSource.farmID;
            MyOutput.BioSource.CropYear = MyOutput.NutSource.CropYear;

            // No period -- create one, edit it
            DialogBiosolidAnalysis dbs = new DialogBiosolidAnalysis(MyOutput.NutSource, MyOutput.BioSource);

            // On OK the returned source and biosolid records replace MyOutput's, their values are
            // copied into the grid's manure record with the clicked group, and the analysis date
            // is shown in the grid.
            if (dbs.ShowDialog(this) == DialogResult.OK)
            {
               NutrientSources myNuts;
               BiosolidSources myBio;
               dbs.getResults(out myBio, out myNuts);
               MyOutput.NutSource = myNuts;
               MyOutput.BioSource = myBio;
               if (SnapPlus.GetLookup.Data.isA2809_2013(CurrentCropYear))
               {
                  MiscData_ManureNutrient2013 myNutRec = GridDataSource[0] as MiscData_ManureNutrient2013;
                  myNutRec.ManureGroup = manureGroup;
                  SnapPlus.GetData.Data.CopyBioSourceToManureNutrient(myBio, ref myNutRec);
               }
               else
               {
                  MiscData_ManureNutrient myNutRec = GridDataSource[0] as MiscData_ManureNutrient;
                  myNutRec.ManureGroup = manureGroup;
                  SnapPlus.GetData.Data.CopyBioSourceToManureNutrient(myBio, ref myNutRec);
               }
               MyOutput.AnalysisDate = myNuts.AnalysisDate;
               SetGridValues();
            }
            dbs.Dispose();
         }
      }

      /// <summary>
      /// Shared by both grids. It skips the date column, found by "Date" in the column name, and
      /// reverts any entry that is not a number. It applies a range only to the fertilizer grid,
      /// found by "Fert" in the grid name: 0 to 50, or 5 to 13 for density. For example 60 under %
      /// N is reverted, while 8 for density is kept. Out-of-range values are reverted with
      /// CancelEdit rather than by cancelling validation, so focus still moves on.
      /// </summary>
      private void dataGridViewFertilizer_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
      {
         DataGridView dV = sender as DataGridView;
         int columnIndex = e.ColumnIndex;
         int rowIndex = e.RowIndex;
         if (columnIndex < 0 || rowIndex < 0 || rowIndex >= dV.RowCount)
            return;
         if (e.FormattedValue == null)
            return;

         if (dV.Columns[columnIndex].Name.Contains("Date"))
            return;

         double val;

         // First try to check if the value entered is a number... allow nulls?
         // if not then return in unedited state.
         if (!double.TryParse(e.FormattedValue.ToString(), out val))
         {
            if (columnIndex >= 0)
               dV.CancelEdit();
            return;
         }

         if (dV.Name.Contains("Fert"))
         {
            double low = 0.00;
            double high = 50.00;
            if (columnIndex == ColumnDensity.Index)
            {
               low = 5.00;
               high = 13.00;
            }
            string message = "Range (" + low.ToString("F0") + " to " + high.ToString("F0") + ")";
            // Now check the value
            if (val < low || val > high)
            {
               dV.CancelEdit();
               return;
            }
            dV.Rows[rowIndex].ErrorText = "";
         }
         return;

      }

      /// <summary>
      /// Also wired to CellLeave on both grids; it clears the row's error text whenever a cell edit
      /// ends or focus leaves a cell.
      /// </summary>
      private void dataGridViewFertilizer_CellEndEdit(object sender, DataGridViewCellEventArgs e)
      {
         DataGridView dV = sender as DataGridView;
         if (dV.Rows.Count == 0)
            return;

         // Clear the row header for the row with the exception
         if (e.RowIndex >= 0)
            dV.Rows[e.RowIndex].ErrorText = string.Empty;
         return;

      }

      /// <summary>
      /// Fertilizer grid only. It checks the density held in the bound record rather than the cell
      /// just validated, and reverts the edit when that density is outside 5 to 13.
      /// </summary>
      private void dataGridViewFertilizer_CellValidated(object sender, DataGridViewCellEventArgs e)
      {
         DataGridView dV = sender as DataGridView;
         if (GridDataSourceFert[0].LiquidDensity < 5.00 || GridDataSourceFert[0].LiquidDensity > 13.00)
         {
            dV.CancelEdit();
            return;
         }
      }

      private void DialogAddNutrientSource_HelpButtonClicked(object sender, CancelEventArgs e)
      {
         string helpTopic = "607";

         // Opens the program's help at the topic string given for this dialog.
         SnapPlus.Utility.HelpTopics.SnapPlusHelp(this, helpTopic);
      }

      /// <summary>
      /// Shared by both grids; setting ThrowException to false stops the grid from raising its
      /// default exception when a cell value cannot be converted.
      /// </summary>
      private void dataGridViewManure_DataError(object sender, DataGridViewDataErrorEventArgs e)
      {

         e.ThrowException = false;
      }
   }
}
