/*
 * A one-row, read-only grid control that shows soil test averages and soil and field details for
 * one field's crop year. RefreshText loads the field, plan, restrictions, crop year and soil test
 * through the static data accessors and fills the single CropYearFieldInfo row in GridDataSource.
 * It then calls RefreshAg, which recomputes texture, acres, soil name and group and repaints the
 * grid. Change events from the fields and soil tests tabs, and edits made in the restrictions
 * dialog, re-run RefreshText with the stored FarmID, FieldID and CropYear. When that dialog
 * reports changes, callbackModelResults is invoked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


using System.Drawing;
using System.ComponentModel;

using SnapPlus;
using SnapPlus.DejaDAL;
using SnapPlus.LookupDAL;
using SnapPlus.Logging;
using static SnapPlus.Logging.Syslog;
using SnapPlusV2.Events;
using static SnapPlusV2.Tabs.FieldsTab;
using SnapPlusV2.Dialogs;

using SnapPlus.Utility;

using FieldsTab = SnapPlusV2.Tabs.FieldsTab;
using SoilTestsTab = SnapPlusV2.Tabs.SoilTestsTab;

namespace SnapPlusV2.Components
{
  public class CropYearFieldData : UserControl
  {
    const string className = "CropYearFieldData ";
    private static GetData Data => GetData.Data;
    private static GetLookup Lookup => GetLookup.Data;
    /// <summary>
    /// Declared with new because it hides the inherited Control.Update method, so inside this class
    /// Update means the UpdateData singleton.
    /// </summary>
    private static new UpdateData Update => UpdateData.Data;
    /// <summary>
    /// RefreshText can move this to a neighbouring year when the requested year has no crop year
    /// record.
    /// </summary>
    public int CropYear;
    public ModelResultsChangedCallbackType callbackModelResults = null;

    /// <summary>
    /// Holds exactly one row, which the constructor seeds; RefreshText and RefreshAg always index
    /// [0], so an empty list would make them throw.
    /// </summary>
    public BindingList<CropYearFieldInfo> GridDataSource { get; set; }
    public Fields MyField { get; set; }
    public FieldPlans MyPlan { get; set; }
    public FieldRestrictions MyFieldRestrictions { get; set; }

    private int m_DebugLevel = 0;
    public int DebugLevel
    {
      get { return m_DebugLevel; }
      set { m_DebugLevel = value; }
    }

    public bool IsAgronomic = true;
    public Guid FarmID = Guid.Empty;
    public Guid FieldID = Guid.Empty;

    private System.ComponentModel.IContainer components = null;
    private DataGridView dataGridView1;
    private ToolTip toolTip1;
    private DataGridViewTextBoxColumn ColumnYear;
    private DataGridViewTextBoxColumn ColumnSoilTest;
    private DataGridViewTextBoxColumn ColumnPH;
    private DataGridViewTextBoxColumn ColumnOM;
    private DataGridViewTextBoxColumn ColumnP;
    private DataGridViewTextBoxColumn ColumnK;
    private DataGridViewTextBoxColumn ColumnCounty;
    private DataGridViewTextBoxColumn ColumnAcres;
    private DataGridViewTextBoxColumn ColumnSlope;
    private DataGridViewTextBoxColumn ColumnName;
    private DataGridViewTextBoxColumn ColumnSymbol;
    private DataGridViewTextBoxColumn ColumnGroup;
    private DataGridViewTextBoxColumn ColumnTexture;
    private DataGridViewTextBoxColumn ColumnRestrictions;



    /// <summary>
    /// One grid row; every value is a preformatted string, and the designer columns find each
    /// property by its DataPropertyName.
    /// </summary>
    public class CropYearFieldInfo
    {
      public bool IsAg { get; set; }       // display agronomic or environmental fields?
      public string County { get; set; }
      public string Acres { get; set; }
      public string Slope { get; set; }
      public string SoilName { get; set; }
      public string SoilSymbol { get; set; }
      public string Restrictions { get; set; }

      public string SoilGroup { get; set; }
      public string SoilTexture { get; set; }

      public string Year { get; set; }
      public string SoilTestDate { get; set; }
      public string PH { get; set; }
      public string OM { get; set; }
      public string P { get; set; }
      public string K { get; set; }

      public CropYearFieldInfo()
      {
        IsAg = true;
      }
    }

    /// <summary>
    /// The restrictions header gets the Info background to set apart the one column whose click
    /// opens the restrictions dialog.
    /// </summary>
    public CropYearFieldData()
    {
      InitializeComponent();

      dataGridView1.EnableHeadersVisualStyles = false;
      foreach (DataGridViewColumn clm in dataGridView1.Columns)
      {
        clm.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        clm.SortMode = DataGridViewColumnSortMode.NotSortable;
        int cIndex = clm.Index;
        if (cIndex.Equals(ColumnRestrictions.Index))
        {
          clm.HeaderCell.Style.BackColor = SystemColors.Info;
        }
      }
      
      MyField = new Fields();
      MyPlan = new FieldPlans();
      MyFieldRestrictions = new FieldRestrictions();

      GridDataSource = new BindingList<CropYearFieldInfo>();
      CropYearFieldInfo G1 = new CropYearFieldInfo();
      GridDataSource.Add(G1);
      BindGrid();

      // Subscribes to the static tab singletons, so any field or soil test change reloads this
      // control's row.
      FieldsTab.Data.FieldsChanged += new EventHandler<FieldsChangedEventArgs>(FieldsTab_FieldsChanged);
      SoilTestsTab.Data.SoilTestsChanged += new EventHandler<SoilTestsChangedEventArgs>(SoilTestsTab_SoilTestsChanged);
    }

    private void BindGrid()
    {
      dataGridView1.DataBindings.Clear();

      dataGridView1.DataSource = null;       // so that changes to binding list are shown grid visually
      // Keeps only the designer columns, which bind to CropYearFieldInfo through DataPropertyName.
      dataGridView1.AutoGenerateColumns = false;
      dataGridView1.DataSource = GridDataSource;
      dataGridView1.ReadOnly = true;

      ColumnRestrictions.ToolTipText = "Click to change field restrictions";
    }

    /// <summary>
    /// Forces the state to "WI" on MyField before the lookups. If the texture lookup fails, the
    /// error is logged only when the row already has a soil name and symbol, and those logged
    /// values are the ones from the previous fill, because the new ones are written just below.
    /// </summary>
    public void RefreshAg()
    {
      string soilSeries = MyField.SoilSeriesAg;
      string soilSymbol = MyField.SoilSymbolAg;
      MyField.StateAbbr = "WI";
      string stateAbbr = MyField.StateAbbr;
      string county = MyField.County;
      int year;
      SoilsData_R2Soils R2Data = Lookup.getR2Soil(stateAbbr, county, soilSymbol, soilSeries);
      if (R2Data != null)
      {
        string soilTexture = R2Data.Texture.Replace("_", " ");
        soilTexture = Classes.Wordify(R2Data.Texture);

        GridDataSource[0].SoilTexture = soilTexture;
      }
      else
      {
        if (!string.IsNullOrWhiteSpace(GridDataSource[0].SoilName) && !string.IsNullOrWhiteSpace(GridDataSource[0].SoilSymbol))
        {
          Syslog.Log.WriteEntry("Invalid soil '" + GridDataSource[0].SoilName + "' - '" + GridDataSource[0].SoilSymbol + "'", "CropYearFieldData::RefreshAg()", Syslog.Log.Error);
        }
      }      

      // Overwrites the farmed-acres value RefreshText wrote with MyField.Acres; for example,
      // 1234.5 becomes "1,234.5" and 0 becomes "0".
      GridDataSource[0].Acres = MyField.Acres.ToString("###,##0.##");
      GridDataSource[0].SoilName = Classes.Wordify(soilSeries);
      GridDataSource[0].SoilSymbol = soilSymbol;

      year = 0;

      // The year is re-read from the row's text, which RefreshText has just written. If it does
      // not parse, the group is cleared and the error is logged.
      if (int.TryParse(GridDataSource[0].Year, out year))
      {
        GridDataSource[0].Year = year.ToString();
        GridDataSource[0].SoilGroup = Lookup.getSoilsData_SubsoilGroup(stateAbbr, county, soilSeries, soilSymbol, year);
      }
      else
      {
        Syslog.Log.WriteEntry("Invalid crop year '" + GridDataSource[0].Year + "'", "CropYearFieldData::RefreshAg()", Syslog.Log.Error);
        GridDataSource[0].SoilGroup = "";
      }

      // CropYearFieldInfo raises no property change notifications, so the grid shows the new
      // values only after this repaint.
      dataGridView1.Refresh();
    }

    /// <summary>
    /// Empty IDs fall back to the current farm and the current field, and the resolved IDs are
    /// stored for later refreshes. The method returns true on every path that returns.
    /// </summary>
    public bool RefreshText( Guid farmID, Guid fieldID, int cropYear )
    {
      FarmID = farmID;
      FieldID = fieldID;
      CropYear = cropYear;

      if ( farmID.Equals( Guid.Empty ) )
      {
        farmID = Data.getCurrentFarmID();
        FarmID = farmID;
      }
      if ( fieldID.Equals( Guid.Empty ) )
      {
        fieldID = FieldsTab.Data.GetCurrentID();
        FieldID = fieldID;
      }

      MyField = Data.getFieldByID( FarmID, FieldID );
      MyPlan = Data.getFieldPlans( FarmID, FieldID );
      MyFieldRestrictions = Data.getFieldRestrictions( FarmID, FieldID );
      bool haveRestrictions = Data.AreRestrictions( MyFieldRestrictions );
      // The lookup is indexed by the bool itself, giving the display text for "has restrictions"
      // or "has none".
      MyField.RestrictionFeatures = SnapPlus.Utility.Lists.Data.FieldRestrictionsStr[haveRestrictions];

      CropYears cy = Data.getCropYear( FarmID, FieldID, cropYear );
      // Without a record for the requested year, the code takes the last earlier year in list
      // order, or else the first later one. For example, with records for Y-2 and Y+1 and a
      // request for Y, it shows Y-2 and also makes Y-2 the app's current crop year. If neither
      // exists, the empty record is kept, and its soilTestID is used below.
      if ( cy.ID.Equals( Guid.Empty ) )
      {
        List<CropYears> cys = Data.getCropYears( farmID, fieldID );

        CropYears newCY;
        // try to locate previous year
        newCY = cys.FindLast( delegate( CropYears f ) { return ( f.fieldID.Equals( fieldID ) && f.CropYear < cropYear ); } );
        // no previous year - try to get a future year
        if ( newCY == null )
          newCY = cys.Find( delegate( CropYears f ) { return ( f.fieldID.Equals( fieldID ) && f.CropYear > cropYear ); } );
        if ( newCY != null )
        {
          cy = newCY;
          CropYear = newCY.CropYear;
          Data.setCurrentCropYear( CropYear );
        }
      }

      SoilTests st = Data.getSoilTestByID( FarmID, FieldID, cy.soilTestID );

      GridDataSource[0].Year = CropYear.ToString();
      GridDataSource[0].County = MyField.County;
      double acres = Data.getFarmedAcres( MyField );
      GridDataSource[0].Acres = acres.ToString( "F1" );
      GridDataSource[0].Slope = MyField.Slope.ToString( "F0" );
      GridDataSource[0].SoilName = Classes.Wordify( MyField.SoilSeriesAg );
      GridDataSource[0].SoilSymbol = MyField.SoilSymbolAg;
      // Uses CropYear, which may already have been moved to the neighbouring year.
      GridDataSource[0].SoilGroup = Lookup.getSoilsData_SubsoilGroup( "WI", MyField.County, MyField.SoilSeriesAg, MyField.SoilSymbolAg, CropYear );
      // RefreshAg may replace this texture, since it looks the texture up with the Ag soil symbol
      // and series.
      GridDataSource[0].SoilTexture = Lookup.getR2SoilTexture( "WI", MyField.County, MyField.SoilSymbol, MyField.SoilSeries );
      GridDataSource[0].Restrictions = MyField.RestrictionFeatures;
      GridDataSource[0].SoilTestDate = st.TestDate;
      // When the crop year's test has no date, the first stored test's date is shown. The pH, OM,
      // P and K values below still come from st.
      if ( GridDataSource[0].SoilTestDate.Length == 0 )
      {
        List<SoilTests> sts = Data.getSoilTests( FarmID, FieldID );
        if ( sts.Count > 0 )
        {
          GridDataSource[0].SoilTestDate = sts[0].TestDate;
        }
      }
      // pH and OM show one decimal (6.84 gives "6.8"); P and K are rounded to whole numbers.
      GridDataSource[0].PH = st.AvgpH.ToString( "F1" );
      GridDataSource[0].OM = st.AvgOM.ToString( "F1" );
      GridDataSource[0].P = st.AvgP.ToString( "F0" );
      GridDataSource[0].K = st.AvgK.ToString( "F0" );

      // Runs last, so its acres and texture values win and the grid is repainted.
      RefreshAg();

      return true;
    }

    /// <summary>
    /// Reuses the IDs that RefreshText resolved, so a refresh does not fall back to whatever field
    /// is currently selected.
    /// </summary>
    private void refreshData()
    {
      RefreshText( FarmID, FieldID, CropYear );
    }

    #region Methods
    /// <summary>
    /// Reloads the restrictions from storage before opening the dialog. An edited result for this
    /// field is copied and saved. A result for another field is saved only if that field already
    /// has a restrictions record.
    /// </summary>
    private void ShowFieldRestrictions()
    {
      DialogFieldRestrictionFeatures DFRF = new DialogFieldRestrictionFeatures();
      DFRF.RunModels = true;
      DFRF.FormClosed += new FormClosedEventHandler( FieldsTab.Data.DialogFieldRestrictionFeatures_FormClosed );

      MyFieldRestrictions = Data.getFieldRestrictions( MyField.farmID, MyField.ID );
      DFRF.Init( MyField, MyPlan, MyFieldRestrictions, true );
      if ( DFRF.ShowDialog( this ) == DialogResult.OK )
      {
        FieldRestrictions FR = DFRF.GetResults();
        if ( FR.fieldID.Equals( MyFieldRestrictions.fieldID ) )
        {
          MyFieldRestrictions = Update.CopyAndSaveRestrictions( FR, MyFieldRestrictions );
        }
        else
        {
          FieldRestrictions NFR = Data.getFieldRestrictions( FR.farmID, FR.fieldID );
          if ( NFR != null && !NFR.ID.Equals( Guid.Empty ) )
          {
            NFR = Update.FieldRestrictionsCopy( FR, NFR );
            Update.SaveToDatabase( typeof( FieldRestrictions ) );
          }
        }

        if ( Data.AreRestrictions( MyFieldRestrictions ) ) MyField.RestrictionFeatures = "yes";
        else MyField.RestrictionFeatures = "";

        refreshData();
        if ( DFRF.ModelsUpdated || DFRF.RestrictionsChangesMade )
        {
          FieldsTab.Data.AddToChangedFields( MyField );
          FieldsTab.Data.AddToChangedFieldRestrictions( MyField );

          // ORing with 28 sets the 4, 8 and 16 bits of InvalidModel and leaves the other bits
          // unchanged.
          FieldPlans FP = Data.getFieldPlans( MyField.farmID, MyField.ID );
          //Invalid Spring Model Data State
          FP.InvalidModel = FP.InvalidModel | 28; 

          if( callbackModelResults != null )
            callbackModelResults();
        }
      }

    }
    #endregion

    #region Event Handlers
    /// <summary>
    /// Only the column index is checked, so a click on that column's header also opens the dialog.
    /// </summary>
    private void dataGridView1_CellClick( object sender, DataGridViewCellEventArgs e )
    {
      if ( e.ColumnIndex == ColumnRestrictions.Index ) ShowFieldRestrictions();
    }

    /// <summary>
    /// The row is reloaded only when the event carries a soil symbol, a positive slope or slope
    /// length, or slope-length-to-water text. Exceptions are logged rather than rethrown, so the
    /// tab that raised the event keeps running.
    /// </summary>
    private void FieldsTab_FieldsChanged( object sender, FieldsChangedEventArgs e )
    {
      try
      {
        if ( ( e.SoilSymbolAg != null && e.SoilSymbolAg != "" ) ||
             ( e.Slope > 0 || e.SlopeLength > 0 ) ||
             ( e.SlopeLengthToWater != null && e.SlopeLengthToWater != "" ) )
        {
          refreshData();
        }
      }
      catch ( Exception ex )
      {
        Syslog.Log.WriteEntry( ex.Message, "FieldsTab_FieldsChanged", Syslog.Log.Error );
      }
    }

    /// <summary>
    /// Any non-null soil test change reloads the row.
    /// </summary>
    private void SoilTestsTab_SoilTestsChanged( object sender, SoilTestsChangedEventArgs e )
    {
      if ( e != null )
        refreshData();
    }
    #endregion

    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Builds the grid and its 14 columns in display order; each DataPropertyName must match a
    /// CropYearFieldInfo property name, or that column stays blank.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle nameStyle = new DataGridViewCellStyle();
      this.dataGridView1 = new DataGridView();
      this.toolTip1 = new ToolTip( this.components );
      this.ColumnYear = new DataGridViewTextBoxColumn();
      this.ColumnSoilTest = new DataGridViewTextBoxColumn();
      this.ColumnPH = new DataGridViewTextBoxColumn();
      this.ColumnOM = new DataGridViewTextBoxColumn();
      this.ColumnP = new DataGridViewTextBoxColumn();
      this.ColumnK = new DataGridViewTextBoxColumn();
      this.ColumnCounty = new DataGridViewTextBoxColumn();
      this.ColumnAcres = new DataGridViewTextBoxColumn();
      this.ColumnSlope = new DataGridViewTextBoxColumn();
      this.ColumnName = new DataGridViewTextBoxColumn();
      this.ColumnSymbol = new DataGridViewTextBoxColumn();
      this.ColumnGroup = new DataGridViewTextBoxColumn();
      this.ColumnTexture = new DataGridViewTextBoxColumn();
      this.ColumnRestrictions = new DataGridViewTextBoxColumn();
      ( (System.ComponentModel.ISupportInitialize)( this.dataGridView1 ) ).BeginInit();
      this.SuspendLayout();
      // 
      // dataGridView1
      // 
      this.dataGridView1.AllowUserToAddRows = false;
      this.dataGridView1.AllowUserToDeleteRows = false;
      this.dataGridView1.AllowUserToResizeRows = false;
      this.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
      headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      headerStyle.BackColor = SystemColors.Control;
      headerStyle.Font = new Font( "Arial", 9.25F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      headerStyle.ForeColor = SystemColors.WindowText;
      headerStyle.SelectionBackColor = SystemColors.Highlight;
      headerStyle.SelectionForeColor = SystemColors.HighlightText;
      headerStyle.WrapMode = DataGridViewTriState.True;
      this.dataGridView1.ColumnHeadersDefaultCellStyle = headerStyle;
      this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dataGridView1.Columns.AddRange( new DataGridViewColumn[] {
        this.ColumnYear,
        this.ColumnSoilTest,
        this.ColumnPH,
        this.ColumnOM,
        this.ColumnP,
        this.ColumnK,
        this.ColumnCounty,
        this.ColumnAcres,
        this.ColumnSlope,
        this.ColumnName,
        this.ColumnSymbol,
        this.ColumnGroup,
        this.ColumnTexture,
        this.ColumnRestrictions} );
      cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      cellStyle.BackColor = SystemColors.Window;
      cellStyle.Font = new Font( "Arial", 9.25F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      cellStyle.ForeColor = SystemColors.ControlText;
      cellStyle.SelectionBackColor = SystemColors.Highlight;
      cellStyle.SelectionForeColor = SystemColors.HighlightText;
      cellStyle.WrapMode = DataGridViewTriState.False;
      this.dataGridView1.DefaultCellStyle = cellStyle;
      this.dataGridView1.Dock = DockStyle.Fill;
      this.dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;
      this.dataGridView1.Location = new Point( 0, 0 );
      this.dataGridView1.MultiSelect = false;
      this.dataGridView1.Name = "dataGridView1";
      this.dataGridView1.ReadOnly = true;
      this.dataGridView1.RowHeadersVisible = false;
      this.dataGridView1.ScrollBars = ScrollBars.None;
      this.dataGridView1.Size = new Size( 800, 47 );
      this.dataGridView1.TabIndex = 26;
      this.dataGridView1.CellClick += new DataGridViewCellEventHandler( this.dataGridView1_CellClick );
      // 
      // ColumnYear
      // 
      this.ColumnYear.DataPropertyName = "Year";
      this.ColumnYear.HeaderText = "Year";
      this.ColumnYear.Name = "ColumnYear";
      this.ColumnYear.ReadOnly = true;
      this.ColumnYear.ToolTipText = "Crop Year";
      this.ColumnYear.Width = 45;
      // 
      // ColumnSoilTest
      // 
      this.ColumnSoilTest.DataPropertyName = "SoilTestDate";
      this.ColumnSoilTest.HeaderText = "Soil Test";
      this.ColumnSoilTest.Name = "ColumnSoilTest";
      this.ColumnSoilTest.ReadOnly = true;
      this.ColumnSoilTest.ToolTipText = "Soil Test Date";
      this.ColumnSoilTest.Width = 90;
      // 
      // ColumnPH
      // 
      this.ColumnPH.DataPropertyName = "PH";
      this.ColumnPH.HeaderText = "pH";
      this.ColumnPH.Name = "ColumnPH";
      this.ColumnPH.ReadOnly = true;
      this.ColumnPH.Width = 45;
      // 
      // ColumnOM
      // 
      this.ColumnOM.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      this.ColumnOM.DataPropertyName = "OM";
      this.ColumnOM.HeaderText = "OM";
      this.ColumnOM.Name = "ColumnOM";
      this.ColumnOM.ReadOnly = true;
      this.ColumnOM.ToolTipText = "OM %";
      this.ColumnOM.Width = 45;
      // 
      // ColumnP
      // 
      this.ColumnP.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      this.ColumnP.DataPropertyName = "P";
      this.ColumnP.HeaderText = "P";
      this.ColumnP.Name = "ColumnP";
      this.ColumnP.ReadOnly = true;
      this.ColumnP.ToolTipText = "P (ppm)";
      this.ColumnP.Width = 45;
      // 
      // ColumnK
      // 
      this.ColumnK.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      this.ColumnK.DataPropertyName = "K";
      this.ColumnK.HeaderText = "K";
      this.ColumnK.Name = "ColumnK";
      this.ColumnK.ReadOnly = true;
      this.ColumnK.ToolTipText = "K  (ppm)";
      this.ColumnK.Width = 45;
      // 
      // ColumnCounty
      // 
      this.ColumnCounty.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      this.ColumnCounty.DataPropertyName = "County";
      this.ColumnCounty.HeaderText = "County";
      this.ColumnCounty.Name = "ColumnCounty";
      this.ColumnCounty.ReadOnly = true;
      this.ColumnCounty.Width = 80;
      // 
      // ColumnAcres
      // 
      this.ColumnAcres.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      this.ColumnAcres.DataPropertyName = "Acres";
      this.ColumnAcres.HeaderText = "Acres";
      this.ColumnAcres.Name = "ColumnAcres";
      this.ColumnAcres.ReadOnly = true;
      this.ColumnAcres.ToolTipText = "Size in acres";
      this.ColumnAcres.Width = 50;
      // 
      // ColumnSlope
      // 
      this.ColumnSlope.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      this.ColumnSlope.DataPropertyName = "Slope";
      this.ColumnSlope.HeaderText = "Slope";
      this.ColumnSlope.Name = "ColumnSlope";
      this.ColumnSlope.ReadOnly = true;
      this.ColumnSlope.Visible = false;
      this.ColumnSlope.Width = 50;
      // 
      // ColumnName
      // 
      this.ColumnName.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      this.ColumnName.DataPropertyName = "SoilName";
      nameStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      this.ColumnName.DefaultCellStyle = nameStyle;
      this.ColumnName.HeaderText = "Pred. Soil";
      this.ColumnName.Name = "ColumnName";
      this.ColumnName.ReadOnly = true;
      this.ColumnName.ToolTipText = "Predominant soil";
      this.ColumnName.Width = 90;
      // 
      // ColumnSymbol
      // 
      this.ColumnSymbol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      this.ColumnSymbol.DataPropertyName = "SoilSymbol";
      this.ColumnSymbol.HeaderText = "Symbol";
      this.ColumnSymbol.Name = "ColumnSymbol";
      this.ColumnSymbol.ReadOnly = true;
      this.ColumnSymbol.ToolTipText = "Predominant soil symbol";
      this.ColumnSymbol.Width = 50;
      // 
      // ColumnGroup
      // 
      this.ColumnGroup.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      this.ColumnGroup.DataPropertyName = "SoilGroup";
      this.ColumnGroup.HeaderText = "Group";
      this.ColumnGroup.Name = "ColumnGroup";
      this.ColumnGroup.ReadOnly = true;
      this.ColumnGroup.ToolTipText = "Predominant soil";
      this.ColumnGroup.Width = 50;
      // 
      // ColumnTexture
      // 
      this.ColumnTexture.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      this.ColumnTexture.DataPropertyName = "SoilTexture";
      this.ColumnTexture.HeaderText = "Texture";
      this.ColumnTexture.Name = "ColumnTexture";
      this.ColumnTexture.ReadOnly = true;
      this.ColumnTexture.ToolTipText = "Predominant soil";
      this.ColumnTexture.Width = 85;
      // 
      // ColumnRestrictions
      // 
      this.ColumnRestrictions.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      this.ColumnRestrictions.DataPropertyName = "Restrictions";
      this.ColumnRestrictions.HeaderText = "Field Rest.";
      this.ColumnRestrictions.Name = "ColumnRestrictions";
      this.ColumnRestrictions.ReadOnly = true;
      this.ColumnRestrictions.ToolTipText = "View/Edit Field N Restrictions";
      // 
      // CropYearFieldData
      // 
      this.AutoScaleDimensions = new SizeF( 7F, 15F );
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add( this.dataGridView1 );
      this.DoubleBuffered = true;
      this.Font = new Font( "Arial", 9.25F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
      this.Name = "CropYearFieldData";
      this.Size = new Size( 800, 47 );
      ( (System.ComponentModel.ISupportInitialize)( this.dataGridView1 ) ).EndInit();
      this.ResumeLayout( false );
    }
	}
}
