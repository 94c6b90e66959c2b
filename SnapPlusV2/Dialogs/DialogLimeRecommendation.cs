/*
 * Shows and edits the lime applications of one field over a window of crop years around its soil
 * test, beside the LimeRec model's lime recommendation. Init loads the crop year, model results
 * and soil test, fills the combo columns, loads the lime rows, turns biosolid applications into
 * rows for the lower grid, then binds both grids. Grid handlers write edits back into the bound
 * LimeApps records, recompute tons at 65 NI, save and rerun the model. Every handler shares the
 * DisableValidating flag, which stops nested events while code writes cells. Add, delete and close
 * each save and rerun the model, and the crop year and NI cells, which have no bound property, are
 * refilled by hand after each rebind.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using SnapPlusV2.Events;

using SnapPlus.Utility;
using SnapPlus.Models;

using SnapPlus.DejaDAL;

using GetData = SnapPlus.GetData;
using GetLookup = SnapPlus.GetLookup;
using Utility = SnapPlus.Utility;
using Logging = SnapPlus.Logging;

namespace SnapPlusV2.Dialogs
{
  public partial class DialogLimeRecommendation : Form
  {
    #region Private Properties ...
    /// <summary>
    /// Prefix for log text. DeleteLimeApplication declares its own local constant of the same name,
    /// which hides this one inside that method.
    /// </summary>
    private const string className = "DialogLimeRecommendation ";

    /// <summary>
    /// Named in the read-only tooltip of rows tied to a daily log. The constructor switches it to
    /// "Application records" when the current farm is not a CAFO.
    /// </summary>
    private string classType = "Daily Log";

    /// <summary>
    /// Guard read by the grid handlers, which return at once while it is true. It is true from
    /// construction until Init has bound both grids. Handlers also set it around their own cell
    /// writes so those writes do not re-enter them.
    /// </summary>
    public bool DisableValidating { get; set; }
    /// <summary>
    /// Public delegate field raised through OnLimeAppsChanged; callers assign or combine handlers
    /// on it directly.
    /// </summary>
    public EventHandler<LimeAppsChangedEventArgs> LimeAppsChanged;

    /// <summary>
    /// Field whose applications are shown. Init sets it, and every later model run and add uses it.
    /// </summary>
    private Fields theField = null;

    private int limeYear = 0;

    /// <summary>
    /// LimeRec results for the field and plan year. Its Status drives the status label and the
    /// recommendation table, and RecNI65, AppNI65 and BalNI65 hold tons at 65 NI.
    /// </summary>
    public SnapPlus.DejaDAL.ModelResultsLR dbResultsLR { get; set; }
    /// <summary>
    /// Soil test named by the crop year record. Its TestDate sets the window of crop years, and its
    /// pH values fill the footer.
    /// </summary>
    private SnapPlus.DejaDAL.SoilTests dbSoilTest = null;

    #endregion

    #region Grid stuff

    /// <summary>
    /// Farm's lime source names, offered by the Add prompt and the name column. buttonAdd_Click
    /// appends to it and re-sorts it when a new name is typed.
    /// </summary>
    private List<string> theLimeNames         { get; set; }
    /// <summary>
    /// Bound to the lime grid. Row index equals list index, which the handlers rely on when they
    /// read GridDataSourceApps[rr].
    /// </summary>
    private BindingList<LimeApps> GridDataSourceApps { get; set; }
    /// <summary>
    /// Rows built from biosolid applications and shown in the lower, read-only grid. They are not
    /// stored as lime applications.
    /// </summary>
    private BindingList<LimeApps> GridDataSourceBioApps { get; set; }
    /// <summary>
    /// Lime name records loaded in Init; only their Name values reach the name column.
    /// </summary>
    private List<LimeNames> GridDataSourceNames { get; set; }
    #endregion Grid stuff


    #region Constructors and Initialization
    /// <summary>
    /// Creates empty lists so that handlers firing before Init see no rows rather than null.
    /// </summary>
    public DialogLimeRecommendation()
    {
      InitializeComponent();
      GridDataSourceApps = new BindingList<LimeApps>();
      GridDataSourceBioApps = new BindingList<LimeApps>();
      GridDataSourceNames = new List<LimeNames>();

      DisableValidating = true;

      if (!GetData.Data.getCurrentFarm().IsCafo)
        classType = "Application records";

    } // DialogLimeRecommendation

    /// <summary>
    /// Loads all data for one field and plan year and binds the grids. It returns false only when
    /// the field has no crop year record for that year, leaving the dialog unfilled; otherwise it
    /// returns true. The model runs before any label is filled, so the status and recommendation
    /// shown come from a fresh run.
    /// </summary>
    public bool Init(int theYear, Fields field)
    {
      bool found = false;
      theField = field;
      limeYear = theYear;

      // Check crop year.  If not found, then no data to show, so quit
      CropYears dbCropYear = GetData.Data.getCropYear(theField.farmID, theField.ID, theYear);
      // An empty ID marks a crop year that does not exist.
      if (dbCropYear.ID.Equals(Guid.Empty))
        return found;

      dbResultsLR = GetData.Data.getModelResultsLR(theField.farmID, theField.ID, theYear);

      dbSoilTest = GetData.Data.getSoilTestByID(theField.farmID, theField.ID, dbCropYear.soilTestID);
      // Run LimeRec model
      updateModelData(true);

      labelField.Text = "Field: " + GetData.Data.getFieldByID(dbResultsLR.farmID, dbResultsLR.fieldID).Name;


      DateTime asOfDate = new DateTime();

      // Fill lime source names data source and combo box
      GridDataSourceNames = GetData.Data.getLimeNames(Guid.Empty);
      ColumnName.Items.Clear();
      foreach  (LimeNames limeNames in GridDataSourceNames)
        ColumnName.Items.Add(limeNames.Name);

      int minYear = theYear;
      int maxYear = theYear;
      // The soil was tested on this day BUT after the crop year started, so the 2-4 year count starts next year as in NMAN 9.2.4
      ColumnCropYear.Items.Clear();
      // Window of crop years offered in the crop year column; a test dated after May counts toward
      // the next crop year. A test on 2012-07-15 gives cropYear 2013, so plan year 2013 offers
      // 2013 to 2016 and plan year 2011 offers 2011 to 2016. Plan year 2018, past the window,
      // offers only 2018, and an unparsable date leaves just the plan year.
      if (DateTime.TryParse(dbSoilTest.TestDate, out asOfDate))
      {
        // Get Crop Year from soil test date
        int cropYear = asOfDate.Year;
        if (asOfDate.Month > 5)
          cropYear++;
        minYear = Math.Min(cropYear, theYear);
        maxYear = cropYear + 3;
        if (maxYear < theYear)
        {
          minYear = theYear;
          maxYear = theYear;
        }
        for (int yy = minYear; yy <= maxYear; yy++)
          ColumnCropYear.Items.Add(yy.ToString());
      }
      else
        ColumnCropYear.Items.Add(theYear.ToString());

      // Fill Nutrient Content (NI) combo boxes
      // Fill Seasons combo boxes
      List<string> theList = Lists.Data.fillLimeNIList();
      // Filled here, before the grid is bound: Mono breaks on combo items added while a bound
      // EditOnEnter grid has its combo editor open. The first NI entry is left out, so the user
      // cannot pick it.
      ColumnNI.Items.Clear();
      foreach (string str in theList)
        if (!str.Equals(Utility.Lists.Data.LimeNIContentStr[0]))
          ColumnNI.Items.Add(str);
      theList.Clear();

      theList = Lists.Data.fillSeasonsList();
      ColumnSeason.Items.Clear();
      foreach (string str in theList)
        ColumnSeason.Items.Add(str);

      // Reads the window back from the combo items so minYear and maxYear match what the column
      // offers, including the single-year case.
      int max = ColumnCropYear.Items.Count - 1;
      if (max >= 0)
      {
        int.TryParse(ColumnCropYear.Items[0].ToString(), out minYear);
        int.TryParse(ColumnCropYear.Items[max].ToString(), out maxYear);
      }

      // Get lime applications
      List<LimeApps> theApps = GetData.Data.getLimeApplications(theField.farmID, theField.ID, minYear, maxYear);
      // Only applications inside the window are loaded. The crop year and NI cells of these rows
      // are not bound, so the DataBindingComplete handler fills them.
      GridDataSourceApps.Clear();
      foreach (LimeApps app in theApps)
        GridDataSourceApps.Add(app);

      // Fill Combo Boxes
      // Fill lime source names combo box
      theLimeNames = GetData.Data.getLimeNamesList(theField.farmID);
      // Replaces the names added above with the farm's own list and sizes the drop-down to the
      // longest name.
      ColumnName.Items.Clear();
      foreach (string str in theLimeNames)
        ColumnName.Items.Add(str);
      ColumnName.DropDownWidth = Utility.Controls.GetDropDownWidth(theLimeNames, this.Font);

      Utility.GridColors.SetGridColors(dataGridViewLimeApps);
      setGridHeaders();

      string tmpYearStr = "";
      // The header shows either a range such as (2013 to 2016) or a single year.
      if (minYear != maxYear)
        tmpYearStr = "(" + minYear.ToString() + " to " + maxYear.ToString() + ")";
      else
        tmpYearStr = minYear.ToString();
      labelApplicationsYear.Text = "Lime Applications - " + tmpYearStr;

      labelSoilTestDate.Text = "Soil Test Date " + dbCropYear.soilTestDate;

      textBoxNotes.Text = dbResultsLR.Notes;

      // Setup status label
      labelLimeRecStatus.DataBindings.Clear();
      // The binding keeps the status text in step with dbResultsLR.Status where the platform
      // supports it; UpdateLimeNeedsDisplay also sets it directly.
      labelLimeRecStatus.DataBindings.Add(new Binding("Text", dbResultsLR, "Status"));
      string strPH = "na";
      string strTarget = "na";
      // pH values are shown only when there is a real soil test and the status is not NA, and a
      // stored target of 1.0 or less shows as na. The format ##.0# keeps one or two decimals, so
      // 6.6 stays 6.6 and 6 becomes 6.0.
      if (!dbSoilTest.ID.Equals(Guid.Empty) && !dbResultsLR.Status.Equals("NA"))
      {
        if (dbSoilTest.TargetpH > 1.0)
          strTarget = dbSoilTest.TargetpH.ToString("##.0#");
        else
          strTarget = "na";
        strPH = dbSoilTest.AvgpH.ToString("##.0#");
      }
      labelTargetPH.Text = "Average pH " + strPH + "      Target pH " + strTarget;


      // Get Biosolid Applications
      GridDataSourceBioApps.Clear();
      // A biosolid application becomes a row only when its source exists for that crop year and
      // the source's NI range maps to a positive value; all others are left out.
      List<NutrientApps> biosolidApps = GetData.Data.getBiosolidApplications(theField.farmID, theField.ID, minYear, maxYear);
      foreach (NutrientApps app in biosolidApps)
      {
        BiosolidSources source = GetData.Data.getBiosolidSource(app.sourceID, app.CropYear);
        if (source != null)
        {
          double tmpNI = Utility.Lists.Data.getNIValueFromRange(source.NI);
          if (tmpNI > 0)
          {
            LimeApps tmp = new LimeApps();
            tmp.CropYear = app.CropYear;
            tmp.sourceName = app.sourceName;
            tmp.NI = tmpNI;
            tmp.Season = app.Season;
            tmp.Rate = app.Rate;
            // Biosolid rows set the applied rate equal to the rate and cover the whole field.
            tmp.AppliedRate = app.Rate;
            tmp.PercentOfField = 100;
            string units = "";
            if (app.IsSolid)
              units = Utility.Lists.Data.BioSolidAppRateUnitsStr[source.SolidUnits];
            else
              units = Utility.Lists.Data.BioSolidAppRateUnitsStr[source.SolidUnits];
            // The rate is converted to tons per acre using the source's percent solids and units,
            // then scaled to 65 NI. For example, 2 tons/acre from a source at NI 50 gives 2 × 50 /
            // 65 = 1.54 tons.
            double tons = Utility.SnapMath.ConvertToTonsPerAcre(tmp.Rate, source.PctSolids, units);
            // Convert tons/acre into total NI of 65
            tmp.TotalAt65NI = tons * (tmpNI / 65.0);
            GridDataSourceBioApps.Add(tmp);
          }
        }
      }

      // Binding runs with the guard set, so the handlers ignore the bind itself; clearing the
      // guard afterwards turns on editing.
      DisableValidating = true;
      // Generate grid
      BindLime();
      BindBioLime();
      DisableValidating = false;

      return true;
    } // Init

    /// <summary>
    /// Computes the four-year crop window from the soil test date and grades cropYear against it.
    /// Min is the test year for tests through May and the next year for later tests; Max is Min +
    /// 3. status stays 0 inside the window. It is 1 when cropYear equals the test year and the test
    /// was after May, 9 when cropYear is before Min, and -1 when cropYear is after Max or not above
    /// 1980. A test on 2012-08-01 gives 2013 to 2016, and cropYear 2012 yields 1 because the
    /// same-year check runs first.
    /// </summary>
    MinMax getLimeRecMinMaxYear(DateTime soilTestDate, int cropYear, out int status)
    {
      status = 0;
      bool sameYear = soilTestDate.Year.Equals(cropYear) && soilTestDate.Month > 5;
      MinMax answer = new MinMax();
      answer.Min = soilTestDate.Month <= 5 ? soilTestDate.Year : soilTestDate.Year + 1;
      answer.Max = answer.Min + 3;
      // Lets check to make sure the user's cropYear is within the legal range
      if (cropYear > 1980)
      {
        // First falls within range
        if (sameYear)
          status = 1;
        // See if cropYear is too early
        else if (cropYear < answer.Min)
          status = 9;
        // See if cropYear is too late
        else if (cropYear > answer.Max)
          status = -1;
      }
      else
        status = -1;
      return answer;
    } // getLimeRecMinMaxYear

    /// <summary>
    /// Returns the target pH for one crop year from its two crop entries, numbered 1 and 2. Subsoil
    /// groups containing O use organic targets and all others use mineral ones. Empty or idle land
    /// entries count as 0. hasPotato reports whether either entry is a potato.
    /// </summary>
    double getCropTargetPH(string subSoilGroup, string cropName, int cropYear, out bool hasPotato)
    {
      double targetPH = 0;
      hasPotato = false;
      Double[] tPH = new double[2] { 0, 0 };
      bool[] potatoCrop = new bool[2] { false, false };
      string chemTest;
      if (subSoilGroup.Contains("O"))
        chemTest = "organic";
      else
        chemTest = "mineral";

      for (int i = 0; i < 2; i++)
      {
        string normName = GetLookup.Data.getA2809Crop(cropName, cropYear, i + 1);
        potatoCrop[i] = (normName.ToLower().Contains("potato"));
        // If empty or 'idle land' nothing to lime
        if (Utility.Parsers.Data.isEmptyOrNone(normName) ||
            normName.Equals("idle land", StringComparison.OrdinalIgnoreCase))
        {
          tPH[i] = 0;
        }
        else
        {
          tPH[i] = GetLookup.Data.getLimeRecTargetPH(normName, chemTest);
        }
      }
      hasPotato = (potatoCrop[0] || potatoCrop[1]);
      // If exactly one entry is a potato, its target wins even when lower; otherwise the higher
      // target is taken. Targets 5.2 (potato) and 6.0 give 5.2, while 6.0 and 6.3 with no potato
      // give 6.3.
      if (potatoCrop[0] && potatoCrop[1])
      {
        if (tPH[0] > tPH[1])
          targetPH = tPH[0];
        else
          targetPH = tPH[1];
      }
      else if (potatoCrop[0] || potatoCrop[1])
      {
        if (potatoCrop[0])
          targetPH = tPH[0];
        else
          targetPH = tPH[1];
      }
      else
      {
        if (tPH[0] > tPH[1])
          targetPH = tPH[0];
        else
          targetPH = tPH[1];
      }
      return targetPH;
    } // getCropTargetPH

    /// <summary>
    /// Picks the plan's target pH from the crop years in the soil test window, preferring potato
    /// years. Returns 0 when the test date does not parse. Crop years are fetched from four years
    /// before the window, but the first pass only looks at years inside it. If that pass finds
    /// nothing positive, a second pass repeats the same rules over every fetched year, and a
    /// negative result is raised to 0.
    /// </summary>
    double getPlanTargetPH(Fields field, SoilTests soilTest, int cropYear)
    {
      double answer = soilTest.TargetpH;
      int status = -1;
      try
      {
        DateTime asOfDate;
        if (!DateTime.TryParse(soilTest.TestDate, out asOfDate))
          return 0;
        // Get Crop Year from soil test date
        int cy = Parsers.Data.getCropYear(soilTest.TestDate);

        // Only the window is used here; the status from this call is not read.
        MinMax limits = getLimeRecMinMaxYear(asOfDate, cropYear, out status);
        int minYear = limits.Min;
        int maxYear = limits.Max;
        // Get list of crops for the year of the soil test back 3 years
        List<CropYears> theList = GetData.Data.getCropYears(field.farmID, field.ID, minYear - 4, maxYear);

        // Get subsoil group
        string theSubSoilGroup = GetLookup.Data.getSoilsData_SubsoilGroup(field.StateAbbr, field.County,
          field.SoilSeriesAg, field.SoilSymbolAg, cy);
        bool foundPotato = false;
        // Initialize answer to a small number that can easily be changed
        answer = Double.MinValue;
        // Loop through preferring first time we find a potao otherwise go to max of the other crops
        foreach (CropYears years in theList)
        {
          if (years.CropYear < minYear)
            continue;
          if (years.CropYear > maxYear)
            continue;
          bool hasPotato = false;
          double tarPH = getCropTargetPH(theSubSoilGroup, years.CropName, years.CropYear, out hasPotato);

          if (tarPH < 0)
            tarPH = 0;
          // We found a potato for one or both cropyear entries, so this is what we want
          // Only pay attention to the first
          if (foundPotato && !hasPotato)
            continue;
          // The first potato year replaces any higher target already taken from non-potato years.
          // After that, non-potato years are skipped and later potato years can only raise the
          // answer.
          if (hasPotato)
          {
            if (!foundPotato)
              answer = tarPH;
            else
            {
              if (tarPH > answer)
                answer = tarPH;
            }
            foundPotato = true;
          }
          else
          {
            if (tarPH > answer)
              answer = tarPH;
          }
        } // years

        // No potato prefered, what about the others?
        if (answer <= 0)
        {
          foreach (CropYears years in theList)
          {
            bool hasPotato = false;
            double tarPH = getCropTargetPH(theSubSoilGroup, years.CropName, years.CropYear, out hasPotato);

            if (tarPH < 0)
              tarPH = 0;
            // We found a potato for one or both cropyear entries, so this is what we want
            // Only pay attention to the first
            if (foundPotato && !hasPotato)
              continue;
            if (hasPotato)
            {
              if (!foundPotato)
                answer = tarPH;
              else
              {
                if (tarPH > answer)
                  answer = tarPH;
              }
              foundPotato = true;
            }
            else
            {
              if (tarPH > answer)
                answer = tarPH;
            }
          } // years
        }
        if (answer < 0)
          answer = 0;
      }
      catch (Exception ex)
      {
        // On error the exception is logged and whatever answer holds at that point is returned.
        Logging.Syslog.Log.WriteEntry(ex.Message, "DialogLimeRec:getPlanTargetPH()", Logging.Syslog.Log.Error);
      }
      return answer;
    } // getPlanTargetPH

    #endregion

    #region Data Grid Setup Methods
    /// <summary>
    /// The computed total column gets an italic header to set it apart from the editable columns;
    /// every other header is bold.
    /// </summary>
    private void setGridHeaders()
    {
      // Bold column headers
      DataGridView control = dataGridViewLimeApps;
      for (int i = 0; i < control.ColumnCount; i++)
      {
        if(i != ColumnTotal.Index)
        control.Columns[i].HeaderCell.Style.Font =
          new Font(control.DefaultCellStyle.Font, FontStyle.Bold);
        else
        control.Columns[i].HeaderCell.Style.Font =
          new Font(control.DefaultCellStyle.Font, FontStyle.Italic);
      }
    } // setGridHeaders

    #endregion

    #region Grid Data Binding
    /// <summary>
    /// Rebinds the lime grid to GridDataSourceApps, clearing first so repeated calls do not stack
    /// bindings. AutoGenerateColumns stays false so only the designer columns show. Returns false
    /// if binding throws.
    /// </summary>
    private bool BindLime()
    {
      bool answer = false;
      try
      {
        DataGridView control = dataGridViewLimeApps;
        control.DataBindings.Clear();
        control.DataSource = null;
        control.AutoGenerateColumns = false;
        // Bind data source
        control.DataSource = GridDataSourceApps;
        control.AutoGenerateColumns = false;
        answer = true;
      }
      catch { answer = false; }
      return answer;
    }
    /// <summary>
    /// Works like BindLime for the biosolid grid, except the grid stays hidden and unbound when
    /// there are no biosolid rows.
    /// </summary>
    private bool BindBioLime()
    {
      bool answer = false;
      try
      {
        DataGridView control = dataGridViewBioApps;
        control.DataBindings.Clear();
        control.DataSource = null;
        control.AutoGenerateColumns = false;
        control.Visible = false;
        if (GridDataSourceBioApps.Count > 0)
        {
          // Bind data source
          control.DataSource = GridDataSourceBioApps;
          control.Visible = true;
        }
        control.AutoGenerateColumns = false;
        answer = true;
      }
      catch { answer = false; }
      return answer;
    }
    #endregion

    #region Main Screen Events

    /// <summary>
    /// Runs and saves the model without updating the recommendation labels.
    /// </summary>
    private void DialogLimeRecommendation_Load(object sender, EventArgs e)
    {
      updateModelData(false);
    } // DialogLimeRecommendation_Load

    /// <summary>
    /// Before the final save, each lime row's spreadable area is reset to the field default through
    /// getDefaultSpreadableAcres, which takes the record by ref. The model then runs once more
    /// without updating the display.
    /// </summary>
    private void DialogLimeRecommendation_FormClosed(object sender, FormClosedEventArgs e)
    {
      for (int i = 0; i < GridDataSourceApps.Count; i++)
      {
        LimeApps limeApps = GridDataSourceApps[i];
        // Set default areas affected by the limeApps
        SnapPlus.DejaDAL.Fields tmpField = GetData.Data.getFieldByID(limeApps.farmID, limeApps.fieldID);
        GetData.Data.getDefaultSpreadableAcres(tmpField, ref limeApps);
      }
      SnapPlus.DataAccess.Data.Save(false);
      // Run LimeRec model
      updateModelData(false);
    } // DialogLimeRecommendation_FormClosed

    /// <summary>
    /// Reruns the model and refreshes the recommendation display.
    /// </summary>
    private void buttonCalc_Click(object sender, EventArgs e)
    {
      updateModelData(true);
    } // buttonCalc_Click

    /// <summary>
    /// Adds one lime application from a chosen or typed source name. A name not yet on the farm is
    /// stored as a new LimeNames record and added to the sorted combo list. A lime source for the
    /// plan's crop year is then found or created. An application at 1.0 tons/acre is created for
    /// the field, added to the grid and stored.
    /// </summary>
    private void buttonAdd_Click(object sender, EventArgs e)
    {
      DialogComboBox form = new DialogComboBox("Add lime application",
        "Select source name \r\n(or type in new name)", theLimeNames, true);
      if (form.ShowDialog(this) == DialogResult.OK)
      {
        string theName = form.getResult();
        LimeNames ln = GetData.Data.getLimeName(dbResultsLR.farmID, theName);
        if (ln.ID.Equals(Guid.Empty))
        {
          ln.ID = Guid.NewGuid();
          ln.farmID = dbResultsLR.farmID;
          ln.Name = theName;
          SnapPlus.UpdateData.Data.AddToList(ln, true);
          theLimeNames.Add(theName);
          theLimeNames.Sort();
          ColumnName.Items.Clear();
          foreach (string str in theLimeNames)
            ColumnName.Items.Add(str);
        }

        // Looks for an earlier source with this name from 1981 to the plan year, or else a later
        // one up to 2099; it is used only to copy its NI into a new source.
        List<LimeSources> results = GetData.Data.getLimeSources(ln.farmID, ln.ID, 1981, dbResultsLR.cropYear, false);
        if (results.Count == 0)
          results = GetData.Data.getLimeSources(ln.farmID, ln.ID, dbResultsLR.cropYear, 2099, true);
        LimeSources foundLimeSource = null;
        if (results.Count > 0)
        {
          // First one should be good, sorting was done with TABLE_ORDER and fillOldToNew
          foundLimeSource = results[0];
        }

        // At this point we have a ln.ID, either already there or a new one, so see if we have
        LimeSources source = GetData.Data.getLimeSource(dbResultsLR.farmID, dbResultsLR.cropYear, theName);
        // A new source defaults to NI 65 unless the earlier or later source of the same name
        // supplied its NI.
        if (source == null || source.ID.Equals(Guid.Empty))
        {
          if (source == null)
            source = new LimeSources();
          source.ID = Guid.NewGuid();
          source.farmID = dbResultsLR.farmID;
          source.CropYear = dbResultsLR.cropYear;
          source.limeID = ln.ID;
          source.limeName = ln.Name;
          source.NI = 65;
          if (foundLimeSource != null)
            source.NI = foundLimeSource.NI;
          SnapPlus.UpdateData.Data.AddToList(source, true);
        }
        LimeApps tmp = GetData.Data.createApplication(theField, source, 1.0);
        GridDataSourceApps.Add(tmp);
        SnapPlus.UpdateData.Data.AddToList(tmp, true);

        SnapPlus.DataAccess.Data.Save(false);
        SnapPlusV2.Tabs.FieldsTab.Data.InvalidateLimeRecModel(theField);
        SnapPlus.DataAccess.Data.Save(false);
        // Update limerec section
        UpdateLimeNeedsDisplay();
        // Mono raises no DataBindingComplete for a row added to the bound list, so the new row's
        // crop year and NI cells are filled here.
        dataGridViewLimeApps_DataBindingComplete(dataGridViewLimeApps, null);
      }
      // The prompt is disposed whether or not it was accepted.
      form.Dispose();
    } // buttonAdd_Click

    /// <summary>
    /// Deletes the row holding the current cell; nothing happens when no cell is current.
    /// </summary>
    private void buttonDelete_Click(object sender, EventArgs e)
    {
      DataGridView control = dataGridViewLimeApps;
      if (control.CurrentCell == null)
        return;
      int rowNbr = control.CurrentCell.RowIndex;
      DeleteLimeApplication(control, rowNbr);
      return;
    } // buttonDelete_Click

    /// <summary>
    /// Removes every lime row; biosolid rows are not affected.
    /// </summary>
    private void buttonDeleteAll_Click(object sender, EventArgs e)
    {
      DeleteLimeApplication(dataGridViewLimeApps);
    }
    #endregion Main Screen Events

    #region Grid Events

    /// <summary>
    /// Only the NI combo column is committed while still dirty; other columns wait for the normal
    /// end of edit.
    /// </summary>
    private void dataGridViewLimeApps_CurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
      if (DisableValidating)
        return;
      DataGridView grid = sender as DataGridView;
      if (grid.CurrentCell == null)
        return;
      if (grid.IsCurrentCellDirty)
      {
      // This fires the cell value changed & validating event.
        List<int> columns = new List<int>();
        columns.Add(ColumnNI.Index);
        bool ok = Utility.GridControl.commitComboOrCheckBoxCell(grid, columns);
    }
    }

    /// <summary>
    /// Checks crop year and rate edits before they are accepted. A numeric crop year is written
    /// straight into the bound record, and anything else cancels the edit. Rate must parse and lie
    /// above 0 and at most 999. An unparsable entry leaves rate at 0, so it fails the range test
    /// too, and either failure cancels the edit. The applied total label is refreshed after each
    /// rate check.
    /// </summary>
    private void dataGridViewLimeApps_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
      if (DisableValidating)
        return;
      if (e.FormattedValue == null)
        return;
      DataGridView grid = sender as DataGridView;
      int rr = e.RowIndex;
      int cc = e.ColumnIndex;
      if (rr < 0 || cc < 0 || rr >= grid.RowCount)
        return;

      // Can't validate a control we can't access
      if (rr >= GridDataSourceApps.Count)
        return;

      if (cc == ColumnCropYear.Index)
      {
        if (e.FormattedValue != null)
        {
          int yy;
          if (int.TryParse(e.FormattedValue.ToString(), out yy))
          {
            GridDataSourceApps[rr].CropYear = yy;
          }
          else
          {
            grid.CancelEdit();
          }
        }
      }
      if (cc != ColumnRate.Index)
        return;

      string errMsg = "";
      const string badStr = "Invalid entry.";
      const string rangeStr = "Out of range.";
      string newValueStr = e.FormattedValue.ToString();
      //
      // Only consider Rate
      //
      if (cc == ColumnRate.Index)
      {
        double rate;
        if (!Double.TryParse(newValueStr, out rate))
          errMsg = badStr;
        if (rate <= 0.0 || rate > 999.0)
          errMsg = rangeStr;
      }

      if (errMsg.Length > 0)
      {
        grid.CancelEdit();
      }
      // Lets Update display
      UpdateLimeApplied();
      return;
    }

    /// <summary>
    /// Removes the three handlers and then re-adds them only when enable is true, so repeated calls
    /// never subscribe a handler twice.
    /// </summary>
    private void enableGridValidation(DataGridView control, bool enable)
    {
      control.CellValidating -= new DataGridViewCellValidatingEventHandler(this.dataGridViewLimeApps_CellValidating);
      control.CellValidated -= new DataGridViewCellEventHandler(this.dataGridViewLimeApps_CellValidated);
      control.CellValueChanged -= new DataGridViewCellEventHandler(this.dataGridViewLimeApps_CellValueChanged);

      if (enable)
      {
        control.CellValidating += new DataGridViewCellValidatingEventHandler(this.dataGridViewLimeApps_CellValidating);
        control.CellValidated += new DataGridViewCellEventHandler(this.dataGridViewLimeApps_CellValidated);
        control.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridViewLimeApps_CellValueChanged);
      }
    }

    /// <summary>
    /// Saves the LimeApps records after every validated cell, before the index check.
    /// </summary>
    private void dataGridViewLimeApps_CellValidated(object sender, DataGridViewCellEventArgs e)
    {
      DataGridView grid = (DataGridView)sender;
      int rr = e.RowIndex;
      int cc = e.ColumnIndex;
      // Can't do a thing with this
      SnapPlus.DataAccess.Data.Save(typeof(LimeApps), false);
      if (cc < 0 || rr < 0 || rr >= grid.RowCount)
        return;
    }

    /// <summary>
    /// Applies a committed cell change to the bound record and reruns the model. The guard is set
    /// for the whole body because this handler writes the total cell, which would raise this event
    /// again. Crop year changes only update the record. NI and rate changes recompute TotalAt65NI
    /// as rate × NI / 65, so a rate of 2 at NI 80 gives 2.46.
    /// </summary>
    private void dataGridViewLimeApps_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      if (DisableValidating)
        return;
      DataGridView grid = (DataGridView)sender;
      if (GridDataSourceApps == null || GridDataSourceApps.Count.Equals(0))
        return;
      // Check row and column indices to prevent exception from ClearData
      DataGridViewCell changedCell;
      // Stops on header cells and on rows beyond the list, which would otherwise index past
      // GridDataSourceApps.
      if (!Utility.GridControl.isValidGridRowColunmCell(grid, e.RowIndex, e.ColumnIndex, GridDataSourceApps.Count, out changedCell))
        return;

      DisableValidating = true;
      int cc = e.ColumnIndex;
      int rr = e.RowIndex;
      string newValue = changedCell.Value.ToString();

      if (cc == ColumnCropYear.Index)
      {
        int yy;
        if (int.TryParse(newValue, out yy))
        {
          if (yy != GridDataSourceApps[rr].CropYear)
          {
            GridDataSourceApps[rr].CropYear = yy;
            grid.Refresh();
          }
        }
        else
        {
          grid.CancelEdit();
        }
      }
      else
      {
        // Get the limeSource so we can get the NI at some point
        LimeSources limeSource = GetData.Data.getLimeSource(GridDataSourceApps[rr].farmID, GridDataSourceApps[rr].sourceID);
        // Farmed acres of the field multiply the rate into TotalApplied below.
        double tmpArea = GetData.Data.getFarmedAcres(theField);
        double tmpRate = Math.Max(0, GridDataSourceApps[rr].Rate);
        double tmpNI = Math.Max(0, GridDataSourceApps[rr].NI);
        DataGridViewRow drv = grid.Rows[rr];

        if (cc == ColumnNI.Index)
        {
          // NI text that is not in the table falls back to the first entry's key.
          if (!Lists.Data.LimeNIContent.ContainsKey(newValue))
            newValue = Lists.Data.LimeNIContentStr[0];
          tmpNI = Lists.Data.LimeNIContent[newValue];
          if (tmpNI < 0)
            tmpNI = 0;
          if (tmpNI != GridDataSourceApps[rr].NI)
          {
            // NI65 for this app
            double app65 = GridDataSourceApps[rr].Rate * (tmpNI / 65.0);
            // The lime source record, when found, is set to the same NI.
            GridDataSourceApps[rr].NI = tmpNI;
            // Update Lime applied total area
            GridDataSourceApps[rr].TotalAt65NI = app65;
            drv.Cells[ColumnTotal.Index].Value = app65;
            // Update lime source too
            if (limeSource != null)
              limeSource.NI = GridDataSourceApps[rr].NI;
          }
        }
        else if (cc == ColumnRate.Index)
        {
          if (double.TryParse(newValue, out tmpRate))
          {
            // Recalculates when the typed rate differs from either Rate or AppliedRate, and
            // afterwards sets both to the typed rate.
            if (tmpRate != GridDataSourceApps[rr].Rate || tmpRate != GridDataSourceApps[rr].AppliedRate)
            {
              // NI65 for this app
              double app65 = tmpRate * (tmpNI / 65.0);
              GridDataSourceApps[rr].TotalAt65NI = app65;
              drv.Cells[ColumnTotal.Index].Value = app65;

              GridDataSourceApps[rr].Rate = tmpRate;
              GridDataSourceApps[rr].AppliedRate = tmpRate;
              GridDataSourceApps[rr].TotalApplied = tmpRate * tmpArea;
              grid.Refresh();
            }
          }
        }
        grid.Refresh();
        // For the rate column tmpRate holds the parsed entry; for other columns it is the stored
        // rate, floored at 0.
        GridDataSourceApps[rr].TotalApplied = tmpRate * tmpArea;

        double totalAt65NI = 0;
        // AppNI65 sums only the lime rows, while the footer label from UpdateLimeApplied also adds
        // biosolid rows. BalNI65 is what remains of the recommendation: RecNI65 3.0 less 1.2
        // applied leaves 1.8.
        GridDataSourceApps.ToList().ForEach(l => totalAt65NI += l.TotalAt65NI);
        dbResultsLR.AppNI65 = totalAt65NI;
        dbResultsLR.BalNI65 = dbResultsLR.RecNI65 - totalAt65NI;
      }
      SnapPlus.DataAccess.Data.Save(false);

      UpdateLimeApplied();

      // Lets save the data  See if needs to run models
      updateModelData(true);
      DisableValidating = false;
    } // dataGridViewLimeApps_CellValueChanged

    /// <summary>
    /// Fills the unbound NI and crop year cells from the records after each bind. It then styles
    /// rows linked to a daily log as read-only and refreshes the applied label. Add and Delete also
    /// call it directly with null arguments. NI is truncated to int for the lookup, so 65.7 looks
    /// up 65, and an NI with no text entry shows the key 0 entry.
    /// </summary>
    private void dataGridViewLimeApps_DataBindingComplete(object sender,
      DataGridViewBindingCompleteEventArgs e)
    {
      if (DisableValidating)
        return;
      DataGridView grid = sender as DataGridView;
      DisableValidating = true;
      // This runs once each time the bound data source has finished being updated
      int ii = 0;
      foreach (DataGridViewRow row in grid.Rows)
      {
        if (ii >= GridDataSourceApps.Count)
          break;
        int tmpNI = (int)GridDataSourceApps[ii].NI;
        if (!Lists.Data.LimeNIContentStr.ContainsKey(tmpNI))
          tmpNI = 0;
        row.Cells[ColumnNI.Index].Value = Lists.Data.LimeNIContentStr[tmpNI];
        if (row.Index < GridDataSourceApps.Count)
        {
          row.Cells[ColumnCropYear.Index].Value = GridDataSourceApps[row.Index].CropYear.ToString();
        }
        ii++;
      }
      try
      {
        if (grid.DataSource != null )
        {
          updateLimeGridComboBoxes();
        }
      }
      catch (Exception ex)
      {
        Logging.Syslog.Log.WriteEntry(ex.Message, "DialogNutrientPlanner::dataGridViewFertilizer_DataBindingComplete() ", Logging.Syslog.Log.Error);
      }
      UpdateLimeApplied();
      DisableValidating = false;
    } // dataGridViewLimeApps_DataBindingComplete

    /// <summary>
    /// For data cells whose current text can be read, cancels the failed operation and suppresses
    /// the exception. Header cells and unreadable cells return without changing the event
    /// arguments.
    /// </summary>
    private void dataGridViewLimeApps_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
      if (DisableValidating)
        return;
      DataGridView grid = (DataGridView)sender;
      // Helps row header column
      if (e.RowIndex < 0)
        return;
      if (e.ColumnIndex < 0)
        return;

      DataGridViewCell theCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
      if (theCell == null)
        return;

      string currentValue;
      if (!Utility.GridControl.getCellValueString(theCell, "", out currentValue))
        return;

      if (e.ColumnIndex != -1)
      {
        e.Cancel = true;
        e.ThrowException = false;
      }
    } // dataGridViewLimeApps_DataError

    /// <summary>
    /// The designer wires this to both CellEndEdit and CellLeave; it clears any error text on the
    /// row.
    /// </summary>
    private void dataGridViewLimeApps_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
      //Datagrid EndEdit event
      if (e.RowIndex >= 0)
      {
        DataGridView dgv = (DataGridView)sender;
        dgv.Rows[e.RowIndex].ErrorText = String.Empty;
      }
    } // dataGridViewLimeApps_CellEndEdit

    private void dataGridViewLimeApps_RowLeave(object sender, DataGridViewCellEventArgs e)
    {
      DataGridView grid = sender as DataGridView;
      // Mono ends the edit itself before RowLeave and raises RowLeave again for this move, so
      // only Windows moves the current cell here.
      if (grid.CurrentCell != null && e.RowIndex >= 0 && Type.GetType("Mono.Runtime") == null)
      {
        grid.CurrentCell = grid.Rows[e.RowIndex].Cells[0];
      }
    } // dataGridViewLimeApps_RowLeave

    #endregion Grid Events

    #region Model related methods
    /// <summary>
    /// Always true, so updateModels always reaches the model run.
    /// </summary>
    bool checkInputs()
    {
      return true;
    } //checkInputs()

    /// <summary>
    /// Invalidates the LimeRec model and forces a rerun for the field named by dbResultsLR,
    /// reporting progress at 25 and then Done. An exception is logged and makes the result false.
    /// The wait cursor is restored either way.
    /// </summary>
    bool updateModels()
    {
      bool answer = checkInputs();
      string msg = "";

      // This will assure that we recalculate the LimeRec Model
      SnapPlusV2.Tabs.FieldsTab.Data.InvalidateLimeRecModel(theField);

      if (answer)
      {
        Cursor.Current = Cursors.WaitCursor;
        RunModels snapRun = new RunModels(SnapPlus.Utility.SnapPlusSettings.SoilLossOnlyMode);
        snapRun.ForceUpdate = SnapPlus.Models.ModelUpdateType.Force;
        try
        {
          OnReportProgress(new ReportProgressEventArgs("LimeRec model running...", 25));
          Farms farm = GetData.Data.getFarmByID(dbResultsLR.farmID);
          Fields field = GetData.Data.getFieldByID(dbResultsLR.farmID, dbResultsLR.fieldID);
          snapRun.RunLimeRecModel(farm, field);
        }
        catch (Exception ex)
        {
          answer = false;
          msg = "Problem running LimeRec model: ";
          OnReportProgress(new ReportProgressEventArgs("LimeRec model failed", -1));
          Logging.Syslog.Log.WriteEntry(msg + ex.Message + ex.StackTrace, Logging.Syslog.Log.Error);
        }
        Cursor.Current = Cursors.Default;
      }
      else
      {
        msg = "Problem running LimeRec models: checkInputs - failure";
        Logging.Syslog.Log.WriteEntry(msg, Logging.Syslog.Log.Error);
      }
      OnReportProgress(new ReportProgressEventArgs("Done", -1));
      return answer;
    } // updateModels


    /// <summary>
    /// Runs the model and saves in both outcomes. The recommendation panel is refreshed only when
    /// the run succeeded and displayResults is true; Init passes true, while Load and FormClosed
    /// pass false.
    /// </summary>
    bool updateModelData(bool displayResults)
    {
      bool answer = false;

      answer = updateModels();
      if (!answer)
      {
        // Save changes even if model failed
        SnapPlus.DataAccess.Data.Save(false);
        return answer;
      }
      SnapPlus.DataAccess.Data.Save(false);

      if (!displayResults)
        return answer;

      UpdateLimeNeedsDisplay();

      return answer;
    } // updateModelData
    #endregion

    #region Events and invokes
    /// <summary>
    /// Copies the delegate before the null check, so a handler removed between the check and the
    /// call cannot leave a null reference.
    /// </summary>
    public virtual void OnLimeAppsChanged(LimeAppsChangedEventArgs e)
    {
      EventHandler<LimeAppsChangedEventArgs> handler = LimeAppsChanged;
      if (handler != null)
      {
        handler(this, e);
      }
    }

    // ReportProgress is an event defined in the scope of the Dialog.
    public event EventHandler<ReportProgressEventArgs> ReportProgress;
    // OnReportProgress is a procedure in the scope of the Dialog.
    public void OnReportProgress(ReportProgressEventArgs e)
    {
      EventHandler<ReportProgressEventArgs> handler = ReportProgress;
      if (handler != null)
        handler(this, e);
    }

    #endregion Events and invokes

    #region Support Methods

    /// <summary>
    /// Styles each lime row by whether it has a daily log link. Linked rows are marked actual,
    /// drawn bold italic, given a tooltip naming classType and made read-only. Unlinked rows are
    /// editable, bold when marked actual and regular otherwise. Nothing happens when grid and list
    /// row counts differ, since indexes must match. A failure on one row is logged as a warning and
    /// the loop continues; the guard is cleared at the end.
    /// </summary>
    void updateLimeGridComboBoxes()
    {
      DataGridView grid = dataGridViewLimeApps;
      if (GridDataSourceApps.Count != grid.Rows.Count)
        return;
      try
      {
        for (int rr = 0; rr < GridDataSourceApps.Count; rr++)
        {
          Guid appID = GridDataSourceApps[rr].ID;
          NutrientDailyLogXref limeXref = GetData.Data.getDailyLogXrefByAppID(Guid.Empty, appID);
          try
          {
            if (limeXref != null)
            {
              GridDataSourceApps[rr].IsActual = true;
              // Disable editing
              for (int cc = 0; cc < grid.Rows[rr].Cells.Count; cc++)
              {
                grid.Rows[rr].Cells[cc].Style.Font =
                  new Font(grid.DefaultCellStyle.Font, FontStyle.Bold | FontStyle.Italic);
                grid.Rows[rr].Cells[cc].ToolTipText = "Read only - Edit in the " + classType;
              }
              grid.Rows[rr].ReadOnly = true;
            }
            else
            {
              for (int cc = 0; cc < grid.Rows[rr].Cells.Count; cc++)
              {
                if (GridDataSourceApps[rr].IsActual)
                  grid.Rows[rr].Cells[cc].Style.Font =
                    new Font(grid.DefaultCellStyle.Font, FontStyle.Bold);
                else
                  grid.Rows[rr].Cells[cc].Style.Font =
                    new Font(grid.DefaultCellStyle.Font, FontStyle.Regular);
                grid.Rows[rr].Cells[cc].ToolTipText = "";
              }
              grid.Rows[rr].ReadOnly = false;
            }
          }
          catch (Exception ex)
          {
            Logging.Syslog.Log.WriteEntry(ex.Message, "DialogLimeRecommendation updateLimeGridComboBoxes()" ,
              Logging.Syslog.Log.Warning);
          }
        } // for row
        grid.Refresh();
      }
      catch (Exception ex)
      {
        Logging.Syslog.Log.WriteEntry(ex.Message, "DialogNutrientPlanner::updateLimeGridComboBoxes()" , Logging.Syslog.Log.Error);
      }
      DisableValidating = false;

    } // updateLimeGridComboBoxes

    /// <summary>
    /// Four-year crop window from a test date, by the same rule as the MinMax method. A test on
    /// 2012-03-10 gives 2012 to 2015, and one on 2012-06-01 gives 2013 to 2016.
    /// </summary>
    void getLimeRecMinMaxYear(DateTime theDate, out int minYear, out int maxYear)
    {
      minYear = 0;
      maxYear = 0;
      if (theDate.Month <= 5)
        minYear = theDate.Year;
      else
        minYear = theDate.Year + 1;
      maxYear = minYear + 3;
    } // getLimeRecMinMaxYear

    /// <summary>
    /// Collapses the window to planYear alone when planYear falls outside it: with 2012 to 2015 and
    /// planYear 2017, both bounds become 2017.
    /// </summary>
    void getLimeRecMinMaxYear(DateTime theDate, int planYear, out int minYear, out int maxYear)
    {
      minYear = 0;
      maxYear = 0;
      getLimeRecMinMaxYear(theDate, out minYear, out maxYear);
      if (planYear < minYear || planYear > maxYear)
      {
        minYear = planYear;
        maxYear = planYear;
      }
    } // getLimeRecMinMaxYear

    /// <summary>
    /// Footer total of tons at 65 NI across lime and biosolid rows, with up to two decimals; rows
    /// of 1.2 and 0.543 show as 1.74.
    /// </summary>
    void UpdateLimeApplied()
    {
      double applied = 0;
      for (int ii = 0; ii < GridDataSourceApps.Count; ii++)
      {
        applied += GridDataSourceApps[ii].TotalAt65NI;
      }
      for (int ii = 0; ii < GridDataSourceBioApps.Count; ii++)
      {
        applied += GridDataSourceBioApps[ii].TotalAt65NI;
      }
      labelApplied.Text = "Tons applied @65 NI: " + applied.ToString("######0.##");
    } // UpdatelimeApplied

    /// <summary>
    /// Shows tons per acre needed for each NI range, based on the model's RecNI65.
    /// </summary>
    void UpdateLimeNeedsDisplay()
    {
      // Mono's binding does not follow the record's Status changes, so the label is set after each run.
      labelLimeRecStatus.Text = dbResultsLR.Status;
      // Lets Update display
      // Don't show lime rec unless status is 1, 2, 3 or 4
      if (!dbResultsLR.Status.Equals("NA") && !(dbResultsLR.Status.Equals("0")))
      {
        panelLR.Visible = true;

        labelRecommendations.Text = "Lime Recommendations";
        // RecNI65 × 65 is divided by a value inside each range, from 25 for 20-29 up to 105 for
        // 100+. The nine divisors match the nine labels in order. For example, RecNI65 2.0 gives
        // 130, so 20-29 shows 5.2 and 100+ shows 1.2.
        double lime2029 = dbResultsLR.RecNI65 * 65;
        List<string> limeRecTotal = new List<string>();
        for (int ii = 25; ii <= 105; ii += 10)
        {
          double rate = lime2029 / ii;
          if (rate < 0)
            rate = 0;
          double val = rate;
          limeRecTotal.Add(val.ToString("N1"));
        }
        int index = 0;

        labelLR2029.Text = limeRecTotal[index++];
        labelLR3039.Text = limeRecTotal[index++];
        labelLR4049.Text = limeRecTotal[index++];
        labelLR5059.Text = limeRecTotal[index++];
        labelLR6069.Text = limeRecTotal[index++];
        labelLR7079.Text = limeRecTotal[index++];
        labelLR8089.Text = limeRecTotal[index++];
        labelLR9099.Text = limeRecTotal[index++];
        labelLR100.Text = limeRecTotal[index++];
      }
      else
      {
        // The table is hidden, and its labels read 0 when the status is 0 and na otherwise.
        panelLR.Visible = false;
        labelRecommendations.Text = "No Lime Recommendations";

        string msg = "na";
        if (dbResultsLR.Status.Equals("0"))
          msg = "0";
        labelLR2029.Text = msg;
        labelLR3039.Text = msg;
        labelLR4049.Text = msg;
        labelLR5059.Text = msg;
        labelLR6069.Text = msg;
        labelLR7079.Text = msg;
        labelLR8089.Text = msg;
        labelLR9099.Text = msg;
        labelLR100.Text = msg;
      }
    } // UpdateLimeNeedsDisplay

    #endregion

    #region Delete data items
    // rr is index
    private bool DeleteLimeApplication(DataGridView control, int rr)
    {
      // Removes one row and its stored record, then rebuilds the list, sorted by NI, from the
      // records still in DataAccess.Data.LimeAppsList, and rebinds. Returns false for an index
      // outside the grid or when the rebuild throws; the model reruns in both cases.
      const string className = "DialogLimeRecommendation DeleteLimeApplication()" ;
      bool answer = false;
      if (rr < 0 || rr >= control.Rows.Count)
        return answer;

      DisableValidating = true;
      LimeApps limeApp = null;
      // The record is read before the row is removed, because removal shifts the indexes.
      if (rr < GridDataSourceApps.Count)
      {
        limeApp = GridDataSourceApps[rr];
      }
      control.Rows.RemoveAt(rr);
      if (limeApp != null)
      {
        SnapPlus.RemoveData.Data.DeleteFromList(limeApp);
        SnapPlus.DataAccess.Data.Delete(limeApp);
      }

      SnapPlus.DataAccess.Data.Save(typeof(LimeApps), false);

      try
      {
        // Restore the list
        List<LimeApps> results = (from o in GridDataSourceApps.ToList()
                                  orderby o.NI
                                  select o).ToList<LimeApps>();

        // Each record is looked up again by ID in the data layer's list, and any record no longer
        // there is dropped.
        GridDataSourceApps.Clear();
        foreach (LimeApps pr in results)
        {
          LimeApps gridRecord = SnapPlus.DataAccess.Data.LimeAppsList.Find(l => l.ID.Equals(pr.ID));
          if (gridRecord != null)
          {
            GridDataSourceApps.Add(gridRecord);
          }
        }

        BindLime();

        foreach (DataGridViewRow row in dataGridViewLimeApps.Rows)
        {
          // Crop year, season and NI cells are refilled by hand after the rebind; an NI not in the
          // table shows the key 0 entry.
          row.Cells[ColumnCropYear.Index].Value = GridDataSourceApps[row.Index].CropYear.ToString();
          row.Cells[ColumnSeason.Index].Value = GridDataSourceApps[row.Index].Season;
          row.Cells[ColumnNI.Index].Value = Lists.Data.LimeNIContentStr.ContainsKey((int)GridDataSourceApps[row.Index].NI) ? Lists.Data.LimeNIContentStr[(int)GridDataSourceApps[row.Index].NI] : Lists.Data.LimeNIContentStr[0];
        }

        answer = true;
      }
      catch (Exception ex)
      {
        Logging.Syslog.Log.WriteEntry(ex.Message, className, Logging.Syslog.Log.Error);
      }

      //Update the model
      updateModelData(true);
      DisableValidating = false;
      // Mono raises no DataBindingComplete on the rebind, so the NI ranges and the applied total
      // are filled here, as on Add.
      dataGridViewLimeApps_DataBindingComplete(dataGridViewLimeApps, null);
      return answer;
    } // DeleteLimeApplication

    /// <summary>
    /// Deletes every lime record through one list call, then unbinds and clears the grid before
    /// clearing the list. It then saves, rebinds the empty list and reruns the model.
    /// </summary>
    private void DeleteLimeApplication(DataGridView control)
    {
      SnapPlus.RemoveData.Data.DeleteFromList(GridDataSourceApps.ToList(), true);

      dataGridViewLimeApps.DataSource = null;
      dataGridViewLimeApps.Rows.Clear();
      GridDataSourceApps.Clear();

      SnapPlus.DataAccess.Data.Save(typeof(LimeApps), false);
      BindLime();
      // Run LimeRec model
      updateModelData(true);

    } // DeleteLimeApplication

    #endregion

    /// <summary>
    /// The dialog help button and F1 on the dialog open the same topic; F1 on the lime grid opens a
    /// different one.
    /// </summary>
    private void DialogLimeRecommendation_HelpButtonClicked(object sender, CancelEventArgs e)
    {
      string topicID = "669";
      Utility.HelpTopics.SnapPlusHelp(this, topicID);
    }

    private void dataGridViewLimeApps_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      string topicID = "670";
      Utility.HelpTopics.SnapPlusHelp(this, topicID);
    }

    private void DialogLimeRecommendation_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      string topicID = "669";
      Utility.HelpTopics.SnapPlusHelp(this, topicID);
    }


    /// <summary>
    /// Pair of crop years returned by the status-grading getLimeRecMinMaxYear.
    /// </summary>
    public class MinMax
    {
      public MinMax()
      {
      }

      public int Min = 0;
      public int Max = 0;
    }
  } // DialogLimeRecommendation
}
