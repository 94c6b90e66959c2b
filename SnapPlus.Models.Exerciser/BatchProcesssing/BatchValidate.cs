/*
 * Rebuilds a batch database into a fixed, repeatable state and saves it. Constructing a
 * BatchValidate does all the work: it deactivates and zeroes every fertilizer and manure
 * application, renumbers the fields, moves plans, soil tests, crop years and applications onto a
 * rotation that begins at the given start year, and makes sure each listed manure and fertilizer
 * source and its zero-rate seasonal applications exist. Every step reads and appends to the shared
 * DataAccess.Data lists, so a source for a year must exist before the application helpers can find
 * it for that year. The timed pass, with 20 seconds added, is reported through ValidationTime and
 * ElapsedTime, and FileDiff separately compares two text outputs line by line.
 */
using System;
using SnapPlus.Logging;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;

using DejaVu;
using SnapPlus.Models;
using SnapPlus.DejaDAL;
using SnapPlus.LookupDAL;
using static SnapPlus.Logging.Syslog;

namespace SnapPlus.Models.Exerciser.BatchProcesssing
{
    /// <summary>
    /// Holds the batch inputs for one run and performs that run from its constructor; a new
    /// instance therefore changes and saves whatever database DataAccess.Data currently holds.
    /// </summary>
    public class BatchValidate
    {
        const int MAX_FIELDS = 400;
        /// <summary>
        /// Year given to the plans, soil tests and crop years that the AddField helpers create.
        /// </summary>
        const int START_YEAR = 2020;
        /// <summary>
        /// AddSoilTest writes this date and AddCropYear looks the test up by the same string, so
        /// the two must stay equal.
        /// </summary>
        const string SOIL_TEST_DATE = "2020-05-15";

        private Form mainForm       = null;
        private Button mainFormButton = null;

        /// <summary>
        /// Appended as-is to the start year to build soil test dates, so it must carry any
        /// separator the stored date format needs.
        /// </summary>
        private string BatchTestMMDD { get; set; }
        private int BatchStartYear { get; set; }
        /// <summary>
        /// Lookup manure group names; each one is also turned into a source name by
        /// getSourceFromType.
        /// </summary>
        private List<string> ManureSources { get; set; }
        /// <summary>
        /// Fertilizer names; ValidateFertilizerSource reads an N-P-K analysis from the second word
        /// of each one.
        /// </summary>
        private List<string> FertilizerSources { get; set; }
        private List<string> DeleteManureSources { get; set; }
        private List<string> DeleteFertilizerSources { get; set; }
        /// <summary>
        /// Milliseconds of the timed field pass plus the 20 seconds added in the constructor.
        /// </summary>
        public long ElapsedTime { get; set; }
        public string ValidationTime { get; set; }
        /// <summary>
        /// The data constructor sets this to -1, and no code in this class changes it afterwards.
        /// </summary>
        public int Status { get; set; }


        /// <summary>
        /// Batch constructor
        /// </summary>
        /// <param name="main">Main program form</param>
        /// <param name="button">Validation button</param>
        /// <param name="soilTestMMDD">Soil Test Month/Day</param>
        /// <param name="rotationStartYear">Rotation start year</param>
        /// <param name="nutrientSources">Nutrient sources (manure)</param>
        /// <param name="fertilizerSources">Fertilizer sources</param>
        public BatchValidate(Form main, Button button, string soilTestMMDD, int rotationStartYear, List<string> nutrientSources, List<string> fertilizerSources)
        {
            this.mainForm       = main;
            this.mainFormButton = button;
            this.Status = -1;
            this.ElapsedTime = 0;
            this.ValidationTime = "na";
            this.BatchTestMMDD  = soilTestMMDD;
            this.BatchStartYear = rotationStartYear;
            this.ManureSources  = nutrientSources;
            this.FertilizerSources = fertilizerSources;
            this.DeleteManureSources = DeleteManureSources;

            // Runs the whole clear, shift, validate and save sequence before any timing text
            // exists, so ValidationTime reads "na" only when the parameterless constructor is
            // used.
            TimeSpan elapsedTime = ValidateBatchDatabase();
            // A fixed 20 seconds is added to the measured time before it is reported. For example,
            // 1m 45.2s becomes 2m 05.2s, which is shown as "02m 05s".
            TimeSpan fudgeTime = new TimeSpan(0, 0, 20);
            elapsedTime = elapsedTime.Add(fudgeTime);
            string eTime = formatElapsedTimeStr(elapsedTime);
            this.ValidationTime = "Database validation time: " + eTime;
            this.ElapsedTime = (long)elapsedTime.TotalMilliseconds;
        }

        /// <summary>
        /// Formats a running or stopped stopwatch's elapsed time in the same way as the TimeSpan
        /// overload.
        /// </summary>
        private string formatElapsedTimeStr(Stopwatch sw)
        {
            string str = formatElapsedTimeStr(sw.Elapsed);
            return str;
        }

        /// <summary>
        /// Picks the shortest layout: days, hours, minutes and seconds when Days &gt; 0; hours,
        /// minutes and seconds when there are hours; otherwise minutes and seconds only. Sub-second
        /// parts are rounded to the nearest second.
        /// </summary>
        private string formatElapsedTimeStr(TimeSpan ts)
        {
            int fudge = 0;
            // Rounds up when more than half a second is left. For example, 3m 12.7s gives "03m
            // 13s", while 3m 12.5s stays "03m 12s".
            if (ts.Milliseconds > 500) fudge = 1;

            string str = "";
            if (ts.Days > 0)
            {
                str = string.Format("{0}d {1:00}h {2:00}m {3:00}s", ts.Days, ts.Hours, ts.Minutes, ts.Seconds + fudge);
            }
            else if (ts.Hours <= 0)
            {
                str = string.Format("{0:00}m {1:00}s", ts.Minutes, ts.Seconds + fudge);
            }
            else if (ts.Hours > 0)
            {
                str = string.Format("{0:00}h {1:00}m {2:00}s", ts.Hours, ts.Minutes, ts.Seconds + fudge);
            }
            return str;
        }

        /// <summary>
        /// Need for xmlSerializer
        /// </summary>
        public BatchValidate()
        {
            
        }

    
        /// <summary>
        /// Replace the source part of the manure/fert type (", s" | ", g" | ", l" -> " S" | " G" | " L")
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        private string getSourceFromType(string source)
        {
            // Turns a lookup manure group into its source name by replacing a comma-and-lowercase
            // letter with a space and the uppercase letter. For example, "Name, liquid" becomes
            // "Name Liquid". addManureSource and ValidateManureApplications both use this
            // conversion, so the names they use stay the same.
            string src = source.Replace(", s", " S").Replace(", g", " G").Replace(", l", " L");
            return src;
        }

        /// <summary>
        /// Validates all 'real' fields in the batch database
        /// </summary>
        /// <returns></returns>
        private TimeSpan ValidateBatchDatabase()
        {
            TimeSpan elapsedTime;

            // Applications are zeroed before their years are moved and before new zero-rate ones
            // are added, so every application in the database ends the run inactive or at zero
            // rate.
            ClearApplications();
            ValidateFieldData(out elapsedTime);
            // One save after the field pass persists the year moves and any records the
            // application helpers added.
            DataAccess.Data.Save(false);

            return elapsedTime;
        }

        /// <summary>
        /// Compares 2 text files and counts the differences between them. Returns false if the files
        /// differ or could not be compared.
        /// </summary>
        /// <param name="file1"></param>
        /// <param name="file2"></param>
        /// <param name="differences"></param>
        /// <param name="lineDifferences"></param>
        /// <returns></returns>
        public bool FileDiff(string file1, string file2, out int differences, out List<int> lineDifferences)
        {
            // The out values are set before the early returns, so callers always get an empty list
            // and zero on the same-path and size-mismatch exits.
            lineDifferences = new List<int>();
            differences = 0;

            bool status = true;
            // The same path counts as identical, and neither file is opened.
            if (file1.Equals(file2)) return status;
            int byte1;
            int byte2;
            int line1Count;
            int line2Count;

            FileStream fileStream1 = new FileStream(file1, FileMode.Open, FileAccess.Read);
            FileStream fileStream2 = new FileStream(file2, FileMode.Open, FileAccess.Read);

            // Files whose sizes differ by more than 1048 bytes are rejected without reading. The
            // return value is then false while differences stays 0.
            int deltaLen =  (int)Math.Abs(fileStream1.Length - fileStream2.Length);
            if (Math.Abs(deltaLen) > 1048)
            {
                fileStream1.Close();
                fileStream2.Close();
                fileStream1.Dispose();
                fileStream2.Dispose();
                return false;
            }

            // Line numbers start at 1 and advance on each '\n', so a recorded difference refers to
            // a line number in the first file.
            line1Count = 1;
            line2Count = 1;
            // i counts loop passes, not bytes read. The resync reads below consume extra bytes,
            // and after end of file ReadByte returns -1 from both streams, which compares equal
            // and adds no differences.
            for (int i = 0; i < fileStream1.Length; i++)
            {
                byte1 = fileStream1.ReadByte();
                byte2 = fileStream2.ReadByte();
                if (byte1 == (int)'\n') line1Count++;
                if (byte2 == (int)'\n') line2Count++;
                // At the first mismatching byte, the difference is counted once for that line, and
                // both streams skip to their next '\n', '\r' or end of file. A line with several
                // changes therefore adds 1, not one per byte.
                if (byte1 != byte2)
                {
                    differences++;
                    // A line number is stored only once, even if several mismatches fall on the
                    // same line of the first file.
                    if (lineDifferences.FindIndex(l => l == line1Count) < 0) lineDifferences.Add(line1Count);
                    do
                    {
                        byte1 = fileStream1.ReadByte();
                    } while ((byte1 != (int)'\n') && (byte1 != (int)'\r') && (byte1 != -1));
                    // If the skip stopped on '\r', the '\n' after it is read on the next pass, and
                    // that read is what advances the line count. This keeps CRLF files in step
                    // after a resync.
                    if (byte1 == (int)'\n') line1Count++;

                    do
                    {
                        byte2 = fileStream2.ReadByte();
                    } while ((byte2 != (int)'\n') && (byte2 != (int)'\r') && (byte2 != -1));
                    if (byte2 == (int)'\n') line2Count++;
                }
            }

            fileStream1.Close();
            fileStream2.Close();
            fileStream1.Dispose();
            fileStream2.Dispose();

            return differences.Equals(0);
        }

        /// <summary>
        /// Builds a one-acre field whose name is the number padded to three digits (7 becomes
        /// "007"). Soil test, plan and crop-year records are added in a fixed order.
        /// </summary>
        private Fields AddField(Farms farm, int number)
        {
            Fields field = new Fields();
            field.farmID = farm.ID;
            field.DisplayIndex = number;
            // The alphanumeric name is derived from the padded name and must follow it.
            field.Name = number.ToString("000");
            field.AlphaNumericName = SnapPlus.Utility.Parsers.Data.GetAlphaNumericString(field.Name);
            field.Acres = 1;
            field.County = "Dane";
            DataAccess.Data.FieldsList.Add(field);

            AddFieldPlan(field);
            AddFieldRestrictions(field);

            // AddSoilTest has to run before AddCropYear, because the crop year reads its soil test
            // ID from the test dated SOIL_TEST_DATE.
            AddSoilTest(field);
            AddCropYear(field);

            return field;
        }

        private void AddFieldPlan(Fields field)
        {
            // Each Add helper returns early when a matching record already exists, so calling it
            // again on a field adds nothing.
            FieldPlans fieldplan = SnapPlus.GetData.Data.getFieldPlans(field.farmID, field.ID);
            if (fieldplan != null) return;
            fieldplan = new FieldPlans();
            fieldplan.farmID = field.farmID;
            fieldplan.fieldID = field.ID;
            fieldplan.StartYear = START_YEAR;
            // A new plan starts at START_YEAR with a one-year rotation; ValidateFieldData later
            // moves StartYear to the batch start year.
            fieldplan.RotationLength = 1;
            DataAccess.Data.FieldPlansList.Add(fieldplan);
        }

        private void AddFieldRestrictions(Fields field)
        {
            FieldRestrictions fieldRestriction = SnapPlus.GetData.Data.getFieldRestrictions(field.farmID, field.ID);
            if (fieldRestriction != null) return;
            fieldRestriction = new FieldRestrictions();
            fieldRestriction.farmID = field.farmID;
            fieldRestriction.fieldID = field.ID;
            DataAccess.Data.FieldRestrictionsList.Add(fieldRestriction);
        }


        private void AddCropYear(Fields field)
        {
            // Only the START_YEAR crop year is checked; crop years in other years do not stop a
            // new one from being added.
            CropYears cropYear = SnapPlus.GetData.Data.getCropYear(field.farmID, field.ID, START_YEAR);
            if (cropYear != null) return;

            // Expects a soil test dated exactly SOIL_TEST_DATE for the field, as AddSoilTest
            // creates; st is dereferenced without a check.
            SoilTests st = SnapPlus.GetData.Data.getSoilTests(field.farmID, field.ID, SOIL_TEST_DATE);
            cropYear = new CropYears();
            cropYear.farmID = field.farmID;
            cropYear.fieldID = field.ID;
            cropYear.CropYear = START_YEAR;
            cropYear.soilTestID = st.ID;
            cropYear.soilTestDate = st.TestDate;
            DataAccess.Data.CropYearsList.Add(cropYear);
        }

        private void AddSoilTest(Fields field)
        {
            List<SoilTests> soilTests = SnapPlus.GetData.Data.getSoilTests(field.farmID, field.ID);
            // Any existing soil test, whatever its date, stops this method from adding another.
            if (soilTests.Count > 0) return;

            SoilTests soiltest = new SoilTests();
            soiltest.farmID                     = field.farmID;
            soiltest.fieldID                    = field.ID;
            soiltest.TestDate                   = SOIL_TEST_DATE;
            soiltest.FirstValidYear             = START_YEAR;
            soiltest.LabName                    = "Batch";
            soiltest.LabNumber                  = "001";
            soiltest.SampleDensity  = 1.0;
            soiltest.PlowDepth                  = 6.0;
            soiltest.AvgpH                      = 7.0;
            soiltest.AvgOM                      = 2.0;
            soiltest.AvgP                       = 34.0;
            // The raw P value is kept equal to the average P value.
            soiltest.AvgP_Raw                   = soiltest.AvgP;
            soiltest.AvgK                       = 110.0;
            soiltest.MinApp                     = 1.0;
            soiltest.TargetpH                   = 6.8;
            DataAccess.Data.SoilTestsList.Add(soiltest);

            // One sample is written with the same pH, OM, P and K as the test averages. It is
            // linked through soiltest.ID, which is read right after the test is created.
            SoilTestSamples stSample = new SoilTestSamples();
            stSample.farmID = field.farmID;
            stSample.fieldID = field.ID;
            stSample.testID = soiltest.ID;
            stSample.Name = "001";
            stSample.pH = soiltest.AvgpH;
            stSample.OM = soiltest.AvgOM;
            stSample.P = soiltest.AvgP;
            stSample.K = soiltest.AvgK;
            DataAccess.Data.SoilTestSamplesList.Add(stSample);
        }

        private bool ValidateFieldData(out TimeSpan elapsedtime)
        {
            // Every field is renumbered by its position in FieldsList, whatever farm it belongs
            // to: index 0 becomes Name "001", Label "0001" and DisplayIndex 1.
            Farms farm = DataAccess.Data.FarmsList[0];
            int fieldCount = DataAccess.Data.FieldsList.Count;
            for (int fieldIndex = 0; fieldIndex < fieldCount; fieldIndex++)
            {
                Fields field = DataAccess.Data.FieldsList[fieldIndex];
                int number = fieldIndex + 1;
                field.Name                  = number.ToString("000");              
                field.Label                 = number.ToString("0000");
                field.DisplayIndex          = number;
                field.AlphaNumericName      = SnapPlus.Utility.Parsers.Data.GetAlphaNumericString(field.Name);
            }
            DataAccess.Data.Save(false);

            DataAccess.Data.Save(false);

            bool status = true;
            elapsedtime = new TimeSpan();
            // Timing covers only the per-field pass below, not the renumbering and its saves.
            Stopwatch swTotal = new Stopwatch();
            swTotal.Start();
            foreach (Fields field in DataAccess.Data.FieldsList)
            {
                // Notes is cleared and then collects every problem found for this field; a
                // non-empty Notes at the end makes the method return false.
                field.Notes = "";
                /*
                 * The field plan starts at the batch rotation start year.
                 */
                FieldPlans fieldplan = DataAccess.Data.FieldPlansList.Find(p => p.fieldID.Equals(field.ID));
                if (fieldplan == null)
                {
                    field.Notes = "No field plan record.\r\n";
                }
                else
                {
                    fieldplan.StartYear = this.BatchStartYear;
                }

                /*
                 * Soil test dates are set to the batch start year and soil test month/day.
                 */
                List<SoilTests> soilTests = DataAccess.Data.SoilTestsList.FindAll(s => s.fieldID.Equals(field.ID));
                // A field with no soil test gets no year shift, no source checks and no
                // application checks.
                if (soilTests.Count == 0)
                {
                    field.Notes += "No field soil tests.\r\n";
                }
                else
                {
                    if (soilTests.Count > 1) field.Notes += soilTests.Count.ToString() + " field soil tests.\r\n";

                    // Only the first soil test is re-dated and linked to the crop years, even when
                    // more than one exists. For example, start year 2021 with BatchTestMMDD
                    // "-04-01" gives "2021-04-01".
                    SoilTests test = soilTests[0];
                    test.TestDate = this.BatchStartYear.ToString() + BatchTestMMDD;

                    List<SoilTestSamples> samples = DataAccess.Data.SoilTestSamplesList.FindAll(s => s.testID.Equals(test.ID));
                    if (samples.Count == 0)
                    {
                        field.Notes += "No field soil test samples.\r\n";
                    }

                    // Crop years are renumbered by their position in this list: the entry at index
                    // k becomes BatchStartYear + k.
                    List<CropYears> cropYears = SnapPlus.GetData.Data.getCropYears(field.farmID, field.ID);
                    bool dataChanged = false;
                    // These sets record applications that have already been moved, so an
                    // application is never moved twice. For example, with crop years 2019 and 2020
                    // and a start year of 2020, apps from 2019 become 2020. When index 1 moves
                    // 2020 to 2021, those same apps are skipped instead of being pushed on to
                    // 2021.
                    HashSet<NutrientApps> movedMApps = new HashSet<NutrientApps>();
                    HashSet<FertilizerApps> movedFApps = new HashSet<FertilizerApps>();
                    for (int yearIndex = 0; yearIndex < cropYears.Count; yearIndex++)
                    {
                        CropYears cropYear = cropYears[yearIndex];
                        int theYear = cropYear.CropYear;
                        int newYear = this.BatchStartYear + yearIndex;

                        // Sources for the new year are made sure of before any application is
                        // moved into it, so the second loop can look them up by year.
                        foreach (string name in ManureSources)
                            dataChanged |= ValidateManureSource(field, name, newYear);
                        foreach (string name in FertilizerSources)
                            dataChanged |= ValidateFertilizerSource(field, name, newYear);

                        List<NutrientApps> mApps = DataAccess.Data.NutrientAppsList.FindAll(m => m.fieldID.Equals(field.ID) && m.CropYear.Equals(theYear) && !movedMApps.Contains(m));
                        foreach (var mApp in mApps)
                        {
                            movedMApps.Add(mApp);
                            mApp.CropYear = newYear;
                            if (mApp.IsSolid) mApp.RateUnits = "tons/acre";
                            else mApp.RateUnits = "gals/acre";
                        }

                        List<FertilizerApps> fApps = DataAccess.Data.FertilizerAppsList.FindAll(f => f.fieldID.Equals(field.ID) && f.CropYear.Equals(theYear) && !movedFApps.Contains(f));
                        foreach (FertilizerApps fApp in fApps)
                        {
                            movedFApps.Add(fApp);
                            fApp.CropYear = newYear;
                            if (fApp.IsSolid) fApp.RateUnits = "lbs/acre";
                            else fApp.RateUnits = "gals/acre";
                        }

                        // The crop year takes the new year and the first soil test's ID and date,
                        // so all years of the rotation share that test.
                        cropYears[yearIndex].CropYear = newYear;
                        cropYears[yearIndex].soilTestID = soilTests[0].ID;
                        cropYears[yearIndex].soilTestDate = soilTests[0].TestDate;
                    }

                    // Saves only when a source record was added; the application moves are saved
                    // later in ValidateBatchDatabase.
                    if (dataChanged) DataAccess.Data.Save(false);

                    // Runs after every year of this field has moved, so applications are checked
                    // in the new years, which have the same values that the source loop used.
                    for (int yearIndex = 0; yearIndex < cropYears.Count; yearIndex++)
                    {
                        int theYear = this.BatchStartYear + yearIndex;
                        foreach (string name in ManureSources)
                        {
                            dataChanged |= ValidateManureApplications(field, name, theYear);
                        }

                        foreach (string name in FertilizerSources)
                        {
                            dataChanged |= ValidateFertilizerApplications(field, name, theYear);
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(field.Notes)) status = false;
            }
            swTotal.Stop();
            elapsedtime = swTotal.Elapsed;

            return status;
        }

        private void InvokeSuspendSleepState()
        {
            // Repaints the main form when one is set; with no form this does nothing.
            if (mainForm != null) mainForm.Refresh();
        }

        /// <summary>
        /// Invoke runs the repaint on the form's UI thread, so this method can be called from
        /// another thread. Any exception is written to the log and not rethrown.
        /// </summary>
        private void SuspendSleepState()
        {
            try
            {
                if (mainForm != null)
                {
                    Action setUpdate = () => InvokeSuspendSleepState();
                    mainForm.Invoke(setUpdate);
                }
                else
                {
                    InvokeSuspendSleepState();
                }
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry("BatchValidate::ValidateFieldData()", ex.Message, SnapPlus.Logging.Syslog.Log.Error);
            }
        }
        public void ClearApplications()
        {
            ClearFertilizerApplications();
            ClearManureApplications();
        }

        private void ClearFertilizerApplications()
        {
            // CropYear >= 0 selects every application with a non-negative year. Each one is made
            // inactive, given zero acres, rate and total, and set to cover 100% of the field.
            List<FertilizerApps> fertilizerApps = DataAccess.Data.FertilizerAppsList.FindAll(f => f.CropYear >= 0);
            fertilizerApps.ForEach(a => { 
                a.IsActive = false;
                a.AppliedAcres = 0d;
                a.AppliedRate = 0d;
                a.Rate = 0d;
                a.TotalApplied = 0d;
                a.PercentOfField = 100d;
                // Rate units depend on the solid flag: solid fertilizer uses lbs/acre and solid
                // manure uses tons/acre, while liquids of either kind use gals/acre.
                if (a.IsSolid) a.RateUnits = "lbs/acre";
                else a.RateUnits = "gals/acre";
            } );
        }

        private void ClearManureApplications()
        {
            List<NutrientApps> manureApps = DataAccess.Data.NutrientAppsList.FindAll(m => m.CropYear >= 0);
            manureApps.ForEach(a => {
                a.IsActive = false;
                a.AppliedAcres = 0d;
                a.AppliedRate = 0d;
                a.Rate = 0d;
                a.TotalApplied = 0d;
                a.PercentOfField = 100d;
                if (a.IsSolid) a.RateUnits = "tons/acre";
                else a.RateUnits = "gals/acre";
            } );
        }

        /// <summary>
        /// Add a new manure source to a farm. All batch farms and fields have identical  sources.
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="manureType">MiscData_ManureNutrient to be the manure source.</param>
        /// <param name="cropYear"></param>
        /// <returns></returns>
        private bool addManureSource(Guid farmID, MiscData_ManureNutrient manureType, int cropYear)
        {
            bool needsSave = false;
            // The source name is the converted group name, the same form that
            // ValidateManureApplications builds when it looks the source up.
            string name = getSourceFromType(manureType.ManureGroup);
            // Names are matched by type alone, across all farms. The first match is reused and
            // renamed instead of creating one for each farm.
            NutrientNames nutrientName = DataAccess.Data.NutrientNamesList.Find(m => m.NutrientType == manureType.ManureGroup);
            if (nutrientName == null)
            {
                nutrientName = new NutrientNames();
                nutrientName.farmID = farmID;
                nutrientName.Name = name;
                nutrientName.NutrientType = manureType.ManureGroup;
                nutrientName.Nitrification = false;

                DataAccess.Data.NutrientNamesList.Add(nutrientName);
            }
            else
                nutrientName.Name = name;

            // Sources are matched by type and crop year, not by farm, so one record per type and
            // year is kept. An existing record is moved to this farm and name.
            NutrientSources nutrientSource = DataAccess.Data.NutrientSourcesList.Find(m => (m.nutrientType == nutrientName.NutrientType) && (m.CropYear == cropYear));
            if (nutrientSource == null)
            {
                nutrientSource = new NutrientSources();
                nutrientSource.farmID         = farmID;
                nutrientSource.CropYear       = cropYear;
                nutrientSource.nutrientID     = nutrientName.ID;
                nutrientSource.nutrientName   = nutrientName.Name;
                nutrientSource.nutrientType   = nutrientName.NutrientType;
                nutrientSource.DM             = manureType.pctDryMatter;
                nutrientSource.IsSolid        = manureType.IsSolid;
                // The lookup's values are copied field for field; NIncorp and N both come from
                // N_UnincorpAvail1, and NInject comes from N_IncorpAvail1.
                nutrientSource.NIncorp        = manureType.N_UnincorpAvail1;
                nutrientSource.NInject        = manureType.N_IncorpAvail1;
                nutrientSource.N              = manureType.N_UnincorpAvail1;
                nutrientSource.P2O5           = manureType.P2O5_UnincorpAvail1;
                nutrientSource.K2O            = manureType.K2O_UnincorpAvail1;
                nutrientSource.S              = manureType.S_UnincorpAvail1;
                if (nutrientSource.IsSolid) nutrientSource.Units = "Tons";
                else nutrientSource.Units = "Gallons";

                DataAccess.Data.NutrientSourcesList.Add(nutrientSource);
                needsSave = true;
            }
            else
            {
                nutrientSource.farmID = farmID;
                nutrientSource.nutrientID = nutrientName.ID;
                nutrientSource.nutrientName = nutrientName.Name;
                nutrientSource.nutrientType = nutrientName.NutrientType;
            }

            // Returns true only when a new source record was added. A new or renamed name record,
            // or an existing source that was re-pointed, does not set it.
            return needsSave;
        }

        /// <summary>
        /// Make sure the manure source exists for the field's farm and year.
        /// </summary>
        /// <param name="field"></param>
        /// <param name="nutrientName"></param>
        /// <param name="theYear"></param>
        /// <returns></returns>
        private bool ValidateManureSource(Fields field, string nutrientName, int theYear)
        {
            bool needsSave = false;
            // A name with no matching lookup manure group is passed over without error, and the
            // method returns false.
            MiscData_ManureNutrient manureType = LookupDataAccess.Data.MiscData_ManureNutrientList.Find(m => m.ManureGroup.Equals(nutrientName));
            if (manureType != null)
            {
                needsSave = addManureSource(field.farmID, manureType, theYear);
            }
            return needsSave;
        }

        /// <summary>
        /// Make sure the field has a zero rate manure application for each season of the year.
        /// </summary>
        /// <param name="field"></param>
        /// <param name="manureName"></param>
        /// <param name="theYear"></param>
        /// <returns></returns>
        private bool ValidateManureApplications(Fields field, String manureName, int theYear)
        {
            bool needsSave = false;
            string name = getSourceFromType(manureName);

            NutrientSources source = SnapPlus.GetData.Data.getNutrientSource(field.farmID, name, theYear);
            if (source == null) return needsSave;

            List<NutrientApps> mApps = DataAccess.Data.NutrientAppsList.FindAll(f => f.fieldID.Equals(field.ID) && f.sourceID.Equals(source.ID) && f.CropYear.Equals(theYear));
            // Season codes are list positions: 0 Fall, 1 Winter, 2 Spring, 3 Summer, 4 Grazing.
            List<string> seasons = new List<string> { "Fall", "Winter", "Spring", "Summer", "Grazing" };
            // A source whose name contains "graz" in any case gets only Winter (1) and Grazing
            // (4). Any other source gets codes 0 to 3, so it has four applications.
            bool grazing = name.ToLower().Contains("graz");
            for (int season = 0; season <= 4; season++)
            {
                // For grazing sources, codes 0, 2 and 3 are skipped; for other sources only code 4
                // is skipped.
                if (grazing) { if (!season.Equals(1) && !season.Equals(4)) continue; }
                else if (season.Equals(4)) continue;

                NutrientApps mApp = mApps.Find(a => a.SeasonCode.Equals(season));
                if (mApp == null)
                {
                    mApp = new NutrientApps();
                    mApp.farmID = field.farmID;
                    mApp.fieldID = field.ID;
                    mApp.sourceID = source.ID;
                    mApp.sourceName = source.nutrientName;
                    mApp.CropYear = theYear;
                    mApp.Season = seasons[season];
                    mApp.SeasonCode = season;
                    mApp.AppliedAcres = field.Acres;
                    mApp.AppliedRate = 0d;
                    // Grazing applications are written with Incorp 3 and all others with 0; the
                    // same values are written again to every matching application below.
                    mApp.AcresCode = 10;
                    if (grazing) mApp.Incorp = 3;
                    else mApp.Incorp = 0;

                    mApp.IsSolid = source.IsSolid;
                    mApp.Rate = 0d;
                    if (mApp.IsSolid) mApp.RateUnits = "tons/acre";
                    else mApp.RateUnits = "gals/acre";
                    mApp.TotalApplied = 0d;
                    mApp.PercentOfField = 100d;
                    mApps.Add(mApp);
                    DataAccess.Data.NutrientAppsList.Add(mApp);
                    needsSave = true;
                }
            }

            // Every application of this source and year is reset, including ones found for seasons
            // the loop above skipped, and the ones just added.
            for (int i = 0; i < mApps.Count; i++)
            {
                mApps[i].farmID = field.farmID;
                mApps[i].sourceID = source.ID;
                mApps[i].sourceName = source.nutrientName;
                mApps[i].AppliedAcres = field.Acres;
                mApps[i].AppliedRate = 0d;
                mApps[i].AcresCode = 10;
                if (grazing) mApps[i].Incorp = 3;
                else mApps[i].Incorp = 0;

                mApps[i].IsSolid = source.IsSolid;
                mApps[i].Rate = 0d;
                mApps[i].TotalApplied = 0d;
                mApps[i].PercentOfField = 100d;
                if (mApps[i].IsSolid) mApps[i].RateUnits = "tons/acre";
                else mApps[i].RateUnits = "gals/acre";
            }
            // True only when at least one application was added; resetting existing ones does not
            // set it.
            return needsSave;
        }

        /// <summary>
        /// Add a new fertilizer source to a farm. All batch farms and fields have identical  sources. 
        /// The N-P-K analysis is read from the fertilizer name; the source is solid.
        /// </summary>
        /// <param name="field"></param>
        /// <param name="fertilizerName">FertilizerNames to be added to the sources.</param>
        /// <param name="theYear"></param>
        /// <returns></returns>
        private bool ValidateFertilizerSource(Fields field, string fertilizerName, int theYear)
        {
            // These defaults apply when the name does not split into a second word with three
            // dash-separated parts. double.TryParse sets a part to 0 when it is not a number. For
            // example, "Fert 11-52-0" gives 11, 52 and 0, while "Fert 11-x-0" gives 11, 0 and 0.
            double nitrogen = 0d;
            double phosphorus = 46.0;
            double potassium = 0d;
            bool isSolid = true;
            double density = 1.0;
            try 
            {
                string[] args = fertilizerName.Split(new char[] { ' ' });
                if (args.Length > 1)
                {
                    args = args[1].Split(new char[] { '-' });
                    if (args.Length > 2)
                    {
                        double.TryParse(args[0], out nitrogen);
                        double.TryParse(args[1], out phosphorus);
                        double.TryParse(args[2], out potassium);
                    }
                }
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry("BatchValidate::ValidateFertilizerSource()", ex.Message, SnapPlus.Logging.Syslog.Log.Error);
            }

            // The name is matched across all farms, and only a missing name is created for this
            // field's farm.
            FertilizerNames fName = DataAccess.Data.FertilizerNamesList.Find(f => f.Name.Equals(fertilizerName));
            if (fName == null)
            {
                fName = new FertilizerNames();
                fName.farmID = field.farmID;
                fName.Name = fertilizerName;
                fName.Nitrification = false;
                fName.SlowRelease = false;

                DataAccess.Data.FertilizerNamesList.Add(fName);
            }

            bool needsSave = false;           
            // The source is matched by name and year, whatever the farm. Only a missing source is
            // created, always solid with density 1.0, and only then does the method return true.
            FertilizerSources fSource = DataAccess.Data.FertilizerSourcesList.Find(f => f.fertilizerName.Equals(fertilizerName) && f.CropYear.Equals(theYear));
            if (fSource == null)
            {
                fSource                   = new FertilizerSources();
                fSource.CropYear          = theYear;
                fSource.farmID            = field.farmID;
                fSource.fertilizerID      = fName.ID;
                fSource.fertilizerName    = fName.Name;
                fSource.Nitrification     = fName.Nitrification;
                fSource.N                 = nitrogen;
                fSource.P2O5              = phosphorus;
                fSource.K2O               = potassium;
                fSource.LiquidDensity     = density;
                fSource.IsSolid           = isSolid;
                if (isSolid) fSource.LiquidDensity = 1.0;
                
                DataAccess.Data.FertilizerSourcesList.Add(fSource);
                needsSave = true;
            }
            return needsSave;
        }


        private bool ValidateFertilizerApplications(Fields field, string fertilizerName, int theYear)
        {
            bool needsSave = false;
            // Looks up both the name and the year's source for this field's farm; if either is
            // missing, nothing is added and false is returned.
            FertilizerNames fName = SnapPlus.GetData.Data.getFertilizerName(field.farmID, fertilizerName);
            if (fName == null) return needsSave;

            FertilizerSources source = SnapPlus.GetData.Data.getFertilizerSource(field.farmID, fName.Name, theYear);
            if (source == null) return needsSave;

            List<FertilizerApps> fApps = DataAccess.Data.FertilizerAppsList.FindAll(f => f.fieldID.Equals(field.ID) && f.sourceID.Equals(source.ID) && f.CropYear.Equals(theYear));
            List<string> seasons = new List<string> { "Fall", "Winter", "Spring", "Summer" };
            // Season codes 0, 2 and 3 (Fall, Spring and Summer) are used, and Winter (1) is
            // skipped. Each is found or created, and every one, old or new, is fully reset to an
            // inactive zero-rate application.
            for (int season = 0; season <= 3; season++)
            {
                if (season == 1) continue;
                FertilizerApps fApp = fApps.Find(f => f.SeasonCode.Equals(season));
                bool isNew = fApp == null;
                if (isNew) fApp = new FertilizerApps();
                fApp.farmID = field.farmID;
                fApp.fieldID = field.ID;
                fApp.sourceID = source.ID;
                fApp.sourceName = source.fertilizerName;
                fApp.CropYear = theYear;
                fApp.IsActive = false;
                fApp.SeasonCode = season;
                fApp.Season = seasons[season];
                fApp.AppliedAcres = field.Acres;
                fApp.AppliedRate = 0d;
                fApp.AcresCode = 10;
                fApp.Incorp = 0;

                fApp.IsSolid = source.IsSolid;
                fApp.Rate = 0d;
                if (fApp.IsSolid) fApp.RateUnits = "lbs/acre";
                else fApp.RateUnits = "gals/acre";
                fApp.TotalApplied = 0d;
                fApp.PercentOfField = 100d;

                if (isNew)
                {
                    fApps.Add(fApp);
                    DataAccess.Data.FertilizerAppsList.Add(fApp);
                }
                // Set on every pass, so the method returns true whenever the source exists, even
                // if every application was already there.
                needsSave = true;
            }
            return needsSave;
        }
    }
}
