/*
 * Sets up batch model runs for the form. Soil rows are read from an Excel sheet, or from saved
 * underscore-joined strings, into GridBatchSoilSource, and are turned into ParamBundle arrays for
 * the runs. SetupDatabase filters the dry lot rotations and rebuilds the batch farm database
 * through buildMainDB. It then checks that the database has room for the chosen rotations and
 * reports the expected output and run counts. buildMainDB resets every field, then assigns field
 * plans and crop years for each rotation, saves them, and for non-TMDL runs adds fertilizer and
 * manure entries. The cursor, refresh and status-text helpers go through form.Invoke when a form
 * reference is set, and otherwise run directly on this form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Windows.Forms;
using SnapPlus.DejaDAL;
using SnapPlus.Logging;
using SnapPlus.Utility;

namespace SnapPlus.Models.Exerciser
{
    public partial class ModelsExerciser : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds one bundle per complete grid soil: county, map symbol and series filled and OM
        /// above zero. Slopes are not checked here, unlike VerifyBatchSoils. When some rows are
        /// incomplete, the user is asked whether to run the rest, and answering No returns null. An
        /// empty grid also returns null.
        /// </summary>
        private ParamBundle[] gridParamBundle()
        {
            if (GridBatchSoilSource.Count < 1) return  null;

            // The array is sized to every grid row, but only complete rows are stored, so with 5
            // rows and 3 complete the last 2 slots stay null.
            ParamBundle[] allPBundles = new ParamBundle[GridBatchSoilSource.Count];
            int n = 0;
            List<TBatchSoilSource> result = GridBatchSoilSource.ToList().FindAll(g => !string.IsNullOrWhiteSpace(g.County) && !string.IsNullOrWhiteSpace(g.MapSymbol)
                                                                                      && !string.IsNullOrWhiteSpace(g.SoilSeries) && g.OM > 0.0);

            // dd counts the rows left out. For example, 4 rows with 1 incomplete give dd = 1 and
            // the message "1 soil is incomplete. Run the valid soils?".
            var dd = GridBatchSoilSource.Count - result.Count;
            if (dd > 0)
            {
                string ss = dd.ToString() + " soils are incomplete. Run the valid soils?";
                if (dd == 1)
                {
                    ss = ss.Replace("soils are", "soil is");
                }
                var res = MessageBox.Show(ss, "Batch run", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res != DialogResult.Yes)
                {
                    return null;
                }
            }

            foreach (TBatchSoilSource soil in result)
            {
                // Slopes go in min, typical, max order, the same order LoadDefaultSoils reads back
                // from slopes[0..2]. No slope-length array is passed here, unlike GetBatchSoils.
                float[] sl = new float[] { (float)soil.SlopeMin, (float)soil.Slope, (float)soil.SlopeMax };
                ParamBundle pb = new ParamBundle(soil.County, soil.MapSymbol, soil.SoilSeries, (float)soil.SlopeLength,
                    sl, null, (float)soil.OM);
                allPBundles[n++] = pb;
            }

            return allPBundles;
        }

        /// <summary>
        /// Returns the bundles last stored by GetBatchSoils. Before that call the field may not be
        /// set.
        /// </summary>
        private ParamBundle[] allParamBundle()
        {
            return BatchBundles;
        }

        /// <summary>
        /// Fails when no rotations are chosen or when there are more rotations than the field table
        /// can hold. All problems are joined into one message box. The capacity comes from the
        /// field count loaded by buildMainDB, so this must run after the database is built.
        /// </summary>
        private bool VerifyBatchRotations()
        {
            string result = "";

            if (mCropRotationDef.Count == 0)
            {
                result = "No rotations have been selected.";
            }

            // Integer division: 100 fields give 100 / 9 = 11 rotations normally, or 100 / 2 = 50
            // for a TMDL run.
            int maxRotationCount = DataAccess.Data.FieldsList.Count / 9;
            if (isTmdlRun)
            {
                maxRotationCount = DataAccess.Data.FieldsList.Count / 2;
            }

            if (mCropRotationDef.Count > maxRotationCount)
            {
                result += "\r\nThis database has space for " + maxRotationCount.ToString() + " rotations.\r\n"
                       +  "You are trying to run " + mCropRotationDef.Count.ToString() + " rotations.\r\n"
                       +  "Check box for a larger Batch Template farm.";
            }


            if (string.IsNullOrWhiteSpace(result))
            {
                return true;
            }
            MessageBox.Show(result, "Verify batch soils");
            return false;
        }


        /// <summary>
        /// Counts rows with any blank text column or any numeric value at or below zero. Slope
        /// length and all three slopes are included, so this check is stricter than the filter in
        /// gridParamBundle. One generic message is shown however many rows fail.
        /// </summary>
        private bool VerifyBatchSoils()
        {
            string result = "";
            int n = 0;

            foreach (TBatchSoilSource soil in GridBatchSoilSource)
            {
                if (string.IsNullOrWhiteSpace(soil.County) || string.IsNullOrWhiteSpace(soil.MapSymbol) || string.IsNullOrWhiteSpace(soil.SoilSeries)
                     || soil.OM <= 0 || soil.SlopeLength <= 0 || soil.SlopeMin <= 0
                     || soil.Slope <= 0 || soil.SlopeMax <= 0)
                {
                    n++;
                }
            }

            if (n > 0)
            {
                result += "\r\nIncomplete soil data";
            }

            if (string.IsNullOrWhiteSpace(result))
            {
                return true;
            }
            MessageBox.Show(result, "Setup");
            return false;
        }

        // 5 rotations, 3 swts, 3 crop years
        private bool SetupDatabase()
        {
            // Shows progress and a wait cursor through the invoke-aware helpers, because database
            // building can take a while. The cursor is restored right after buildMainDB.
            this.SetBatchLabel("Initializing crops, rotations and fields...");
            this.SetCursor(Cursors.WaitCursor);

            // When the selection mixes dry lot and other rotations, the dry lot ones are dropped.
            // When every selected rotation is dry lot, the P specs are replaced by a single zero
            // spec. With no rotations at all, both counts are 0, so the else branch also runs.
            List<TBatchRotationSource> gdbCropRotDef = mCropRotationDef.FindAll(c => c.RotationName.ToLower().Contains("dry lot"));
            List<TBatchRotationSource> src_CropRotDef = mCropRotationDef.ToList();

            if (!gdbCropRotDef.Count.Equals(src_CropRotDef.Count))
            {
                foreach (TBatchRotationSource rot in gdbCropRotDef) mCropRotationDef.Remove(rot);
            }
            else
            {
                this.BatchNutPSpecs.Clear();
                NutrientP_Spec dryLotSpec = new NutrientP_Spec(0f, 0f);
                this.BatchNutPSpecs.Add(dryLotSpec);
            }

            // The database is rebuilt before verification because VerifyBatchRotations sizes its
            // limit from the field list loaded here.
            string farmName = buildMainDB(BatchRuntimeFarm);
            this.SetCursor(Cursors.Default);

            bool isInitialPassed = VerifyBatchRotations();

            if (isInitialPassed)
            {
                int swtCount, cropYearCount;
                // A TMDL run takes its spec count from the checked manure rates, solid when solid
                // or both is selected and liquid otherwise, with one slope-to-water and one crop
                // year. Other runs use the P spec list with 3 of each.
                if (isTmdlRun)
                {
                    if ((rbManureBoth.Checked) || (rbManureSolid.Checked))
                        BatchNSpecCount = TmdlUtilities.GetSelectedItems(checkedListBoxRatesSolid).Count;
                    else
                        BatchNSpecCount = TmdlUtilities.GetSelectedItems(checkedListBoxRatesLiq).Count;

                    swtCount = 1;
                    cropYearCount = 1;
                }
                else
                {
                    BatchNSpecCount = this.BatchNutPSpecs.Count;
                    swtCount = 3;
                    cropYearCount = 3;
                }
                int soilCount = this.GridBatchSoilSource.Count;
                int totalOutpuFileCount = soilCount * BatchNSpecCount;
                // For example, 10 soils * 2 specs * 5 rotations * 3 * 3 gives 900 runs and 20
                // output files.
                int runCount = soilCount * BatchNSpecCount * mCropRotationDef.Count * swtCount * cropYearCount;

                string txt = "Initializing for " + totalOutpuFileCount.ToString() + " output files with " + runCount.ToString() + " model runs :: ("
                 + soilCount.ToString() + " soils * " + BatchNSpecCount.ToString() + " p specs * "
                 + mCropRotationDef.Count().ToString() + " rotations). ";

                this.SetBatchLabel(txt);
            }
            else
                this.SetBatchLabel("Initialization failure.");

            Syslog.Log.WriteEntry("\t::SetupDatabase()", "Batch Processing(RunAll)", Syslog.Log.Info);

            return isInitialPassed;
        }

        /// <summary>
        /// Resets every field in the template: assigned to this farm, inactive, 1 acre, with Name
        /// and AlphaNumericName set to a four-digit index ("0001", "0002", ...) and empty notes.
        /// Spreadable acres are capped at 1, soil test sample densities are set to 1.0, and the
        /// manure, grazing, TSP and urea sources for crop year 2020 are looked up for later
        /// application entries.
        /// </summary>
        private void InitializeBatchLists(Farms farm)
        {
            int ix = 1;
            // ix starts at 1 and goes up once per field, so DisplayIndex and the padded name
            // follow list order.
            DataAccess.Data.FieldsList.ForEach(f => { f.farmID = farm.ID; f.DisplayIndex = ix; f.IsActive = false;
                        f.Acres = 1; f.Name = f.AlphaNumericName = ix.ToString("0000");
                        f.Notes = ""; ix++; });

            DataAccess.Data.FieldSpreadableAcresList.ForEach(f => { if (f.Acres > 1.0) f.Acres = 1; } );

            DataAccess.Data.SoilTestsList.ForEach(f => f.SampleDensity = 1.0);

            BatchManureSource = DataAccess.Data.NutrientSourcesList.Find(n => n.CropYear.Equals(2020) && n.nutrientName.Equals("Dairy Slurry"));
            BatchGrazingSource = DataAccess.Data.NutrientSourcesList.Find(n => n.CropYear.Equals(2020) && n.nutrientName.Equals(GRAZING_NAME));
            BatchTspSource = DataAccess.Data.FertilizerSourcesList.Find(n => n.CropYear.Equals(2020) && n.fertilizerName.Equals(TSP_NAME));
            BatchUreaSource = DataAccess.Data.FertilizerSourcesList.Find(n => n.CropYear.Equals(2020) && n.fertilizerName.Equals(UREA_NAME));


            BuildFieldNames();
            refreshSoilTestData(farm.Name);
        }


        /// <summary>
        /// Closes and reopens the data at BatchRuntimeFarm; the batchFarm argument is not read. The
        /// farm name shown is the file name without ".snapDb". Returns that path, or "Apps Sources
        /// N" when CleanApplications reports N entries.
        /// </summary>
        private string buildMainDB(string batchFarm)
        {
            SnapPlus.GetData.Data.CloseData();
            string url = BatchRuntimeFarm;

            SnapPlus.GetData.Data.InitializeData(url);
            Farms fm = SnapPlus.GetData.Data.getCurrentFarm();
            fm.Name = url.Replace(".snapDb", "");
            Guid fmID = SnapPlus.GetData.Data.getCurrentFarmID();
            if (isTmdlRun)
                labelFarm.Text = "Farm:\r\n\r\n" + fm.Name;
            else
                labelFarm.Text = "Farm:\r\n" + fm.Name;
            labelFarm.Refresh();
            labelFieldCount.Refresh();
            FieldCount.Refresh();
            // The field reset runs before the rotation loop, so any field matched below must have
            // been renamed and reactivated after that reset.
            InitializeBatchLists(fm);
            int count = CleanApplications();
            if (count > 0)
            {
                url = "Apps Sources " + count.ToString();
                this.Close();
            }

            List<Fields> fds = new List<Fields>();
            List<FieldPlans> fps = new List<FieldPlans>();
            List<CropYears> cys = new List<CropYears>();

            bool useGdb = false;
            foreach (TBatchRotationSource cropRotDef in mCropRotationDef)
            {
                useGdb = false;

                // Takes the active fields whose name begins with this rotation's abbreviation.
                // Each matched field is renamed to abbreviation plus its padded display index, so
                // abbreviation "CS" and index 12 give "CS0012".
                List<Fields> fdds = DataAccess.Data.FieldsList.FindAll(f => f.IsActive && f.Name.StartsWith(cropRotDef.RotationAbbr));
                foreach (Fields fd in fdds)
                {
                    useGdb = false;
                    fd.farmID = fmID;
                    fd.Name = cropRotDef.RotationAbbr + fd.DisplayIndex.ToString("0000");
                    fd.Notes = cropRotDef.RotationAbbr;
                    fd.IsActive = true;
					fd.Acres = 1.0;
                    fd.SlopeToWater = "0 - 2";
                    fd.SlopeToWaterPercent = 1.0;
                    fd.SlopeLengthToWater = "0 - 300";
                    fd.DistToWaterFeet = 150.0;
                    
                    // Reuses the field's plan when there is one. Otherwise a new plan is created,
                    // put in fps and added through AddToList. The ID is reassigned after the copy
                    // so the plan keeps its identity.
                    FieldPlans fp = DataAccess.Data.FieldPlansList.Find(p => p.fieldID.Equals(fd.ID));
                    useGdb = (fp == null);
                    if (useGdb)
                    {
                        fp = new FieldPlans();
                    }
                    else
                    {
                        Guid ffid = fp.ID;
                        FieldPlans ssx = new FieldPlans();
                        Utility.Classes.CopyTo(ssx, fp);
                        fp.ID = ffid;
                    }

                    fp.farmID = fd.farmID;
                    fp.fieldID = fd.ID;
                    fp.StartYear = 2020;
                    fp.RotationLength = cropRotDef.CropRotation.Count;
                    fp.PBalStartYear = 2020;
                    // Phosphorus balance covers at most 4 years, so a 6-crop rotation gets a
                    // balance length of 4 and a 3-crop rotation gets 3.
                    fp.PBalRotationLength = Math.Min(4, fp.RotationLength);

                    fp.Contour = contourSetting;
                    fp.FilterStrip = filterSetting;
                    fp.InvalidModel = 31; //set all models for every field
                    if (useGdb)
                    {
                        fps.Add(fp);
                        SnapPlus.UpdateData.Data.AddToList(fp, false);
                    }

                    // Existing crop years for this field in year order, so years already present
                    // are updated instead of duplicated.
                    var fyears = DataAccess.Data.CropYearsList.FindAll( c => c.fieldID.Equals(fd.ID) ).OrderBy( o => o.CropYear ).ToList();
                    // CropYears is saved before the loop below starts reusing inactive rows from
                    // DataAccess.Data.CropYearsList. The original comment marks this save as required, so
                    // keep it ahead of that reuse.
                    DataAccess.Data.Save(typeof(CropYears), false); //!important
                    
                    
                    int theYear = 2020;
                    var cropCount = cropRotDef.CropRotation.Count(); // 3
                    // Worked example: a 3-crop rotation gives 8 / 3 = 2 cycles with 2 extra years,
                    // so cycles becomes 3. That covers 9 slots from 2020, and the endYear checks
                    // cut the list short.
                    int cycles = (int)Math.Truncate((double)8 / cropCount); // 8 more years after 2020
                    int extras = 8 % cropCount;
                    if (extras > 0) cycles++;

                    // The field's soil test, if any, is linked to every crop year assigned below.
                    SoilTests stest = DataAccess.Data.SoilTestsList.Find(s => s.fieldID.Equals(fd.ID));

                    for (int cycle = 0;cycle < cycles;cycle++)
                    {
                        // Stops before a new cycle once the year passes endYear. The break further
                        // down only ends the crop loop, so this check is needed too.
                        if (theYear > endYear)
                        {
                            break;
                        }
                        foreach (TBatchCropSource src in cropRotDef.CropRotation)
                        {
                            // Null entries in the rotation are skipped without using up a year.
                            if (src == null)
                            {
                                continue;
                            }
                            useGdb = false;
                            // useGdb is reset per crop, so it is true only when neither an
                            // existing year row nor an inactive template row could be found.
                            CropYears cy = fyears.Find( c => c.CropYear.Equals(theYear) );
                            if (cy == null)
                            {
                                // With no row for this year, an inactive crop year from the
                                // template is reused before a new one is created. Only newly
                                // created rows go into cys, get the "New crop year" note and are
                                // added to the crop years.
                                cy = DataAccess.Data.CropYearsList.Find(c => !c.IsActive); // gdb srce has 528
                                if (cy == null)
                                {
                                    useGdb = true;
                                    cy = new CropYears();
                                }
                            }


                            cy.farmID = fd.farmID;
                            cy.fieldID = fd.ID;
                            cy.CropName = src.CropName;

                            cy.CropYear = theYear;
                            // Marking the row active keeps the inactive-row lookup above from
                            // handing out the same row again.
                            cy.IsActive = true;
                            cy.YieldGoal = src.CropYield;
                            cy.Crop1Yield = -1;
                            cy.Crop2Yield = -1;
                            cy.Tillage = src.Tillage;
                            cy.LegumeCreditRegrowth = cy.LegumeCreditDensity = src.LegumeCredit;
                            //Note ... we deposit the rotation ID/name in the CropYears Note
                            cy.Notes = cropRotDef.RotationAbbr;
							if (useGdb)
                            {
                                cy.Notes = "New crop year, " + cy.Notes + " : " + fd.Name;
                                cys.Add(cy);
                                SnapPlus.UpdateData.Data.AddToList(cy, false);
                            }

                            // A missing soil test, or one with an empty ID or date, is only
                            // logged. The crop year is still kept.
                            if (stest != null)
                            {
                                cy.soilTestID = stest.ID;
                                cy.soilTestDate = stest.TestDate;

                                if ((stest.ID == Guid.Empty) || string.IsNullOrWhiteSpace(stest.TestDate))
                                {
                                     Syslog.Log.WriteEntry("ModelExerciser:: buildMainDB - missing soiltest for field '" + fd.Name + "'", EventLogEntryType.Error);
                                 }
                            }
                            else
                            {
                                Syslog.Log.WriteEntry("ModelExerciser:: buildMainDB - null soiltest for field '" + fd.Name + "'", EventLogEntryType.Error);
                            }
                            // Moves to the next year after each crop, so a 3-crop rotation
                            // starting in 2020 fills 2020, 2021, 2022 and then repeats the crops
                            // from 2023.
                            theYear++;
                            if (theYear > endYear)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            RefreshList(fds);
            RefreshList(fps);
            RefreshList(cys);

            // New field plans and crop years are written first. For non-TMDL runs, the fertilizer
            // and manure entries for 2020 are then made and saved again.
            SnapPlus.UpdateData.Data.SaveToDatabase(false);

            if (!isTmdlRun)
            {
                makeFertilizerEntries(fmID, 2020);
                makeManureEntries(fmID, 2020);
                SnapPlus.UpdateData.Data.SaveToDatabase(false);
            }

            return url;
        }

        #region TreadSafe Access

        private void InvokeSuspendSleepState()
        {
            this.Refresh();
        }

        /// <summary>
        /// The refresh runs through form.Invoke when a form reference exists, and otherwise
        /// directly. Any exception is discarded so that a failed repaint does not interrupt the
        /// batch.
        /// </summary>
        private void SuspendSleepState()
        {
            try
            {
                if (form != null)
                {
                    Action refresh = delegate () { InvokeSuspendSleepState(); };
                    form.Invoke(refresh);
                }
                else
                {
                    InvokeSuspendSleepState();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Applies the cursor to this form, to the current cursor and to the application. The wait
        /// state is turned on only for Cursors.WaitCursor, so passing Cursors.Default turns the
        /// form and application wait cursors off.
        /// </summary>
        private void InvokeCursor(Cursor value)
        {
            bool isWaiting = (value == Cursors.WaitCursor);

            this.Cursor = value;
            Cursor.Current = value;
            if (form != null)
                form.UseWaitCursor = isWaiting;
            Application.UseWaitCursor = isWaiting;
        }

        /// <summary>
        /// Same invoke-or-direct pattern as the other helpers, and exceptions are discarded the
        /// same way.
        /// </summary>
        private void SetCursor(Cursor value)
        {
            try
            {
                if (form != null)
                {
                    Action refresh = delegate () { InvokeCursor(value); };
                    form.Invoke(refresh);
                }
                else
                {
                    this.UseWaitCursor = true;
                    InvokeCursor(value);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Appends to or replaces the status text, then repaints it at once so progress shows
        /// during long work on this thread.
        /// </summary>
        private void InvokeResultsText(string text, bool append)
        {
            if (append)
                RunStatus.Text += text;
            else
                RunStatus.Text = text;
            this.RunStatus.Refresh();
        }

        /// <summary>
        /// Marshals the status update through form.Invoke when a form reference is set, and
        /// otherwise updates directly. Errors are ignored.
        /// </summary>
        private void SetResultsText(string text, bool append)
        {
            try
            {
                if (form != null)
                {
                    Action refresh = delegate () { InvokeResultsText(text, append); };
                    form.Invoke(refresh);
                }
                else
                {
                    InvokeResultsText(text, append);
                }
            }
            catch (Exception)
            {
            }
        }


        #endregion //TreadSafe Access


        #region Import County,Slopes



        /// <summary>
        /// Initializes the Excel reader before each load. Row counts are logged only for rotation
        /// definition files, which are detected by "RotationDefinition" in the path.
        /// </summary>
        private DataTable GetBatchDataTable(string path, int minColumns)
        {
            ExcelData.Init();
            bool isRotation = path.Contains("RotationDefinition");

            System.Data.DataTable dt = ExcelData.FindAndLoadXLS(path, minColumns);
            if (isRotation)
                TraceProgress("Information::FindAndLoadXLS(" + dt.Rows.Count.ToString() + ") " + path, EventLogEntryType.Information);

            return dt;
        }

        /// <summary>
        /// Reads the chosen .xlsx into the grid. The soil count display is refreshed even when the
        /// dialog is cancelled.
        /// </summary>
        private void ImportBatchSoils()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = BatchInputs;
            dlg.Filter = "Excel Files(*.xlsx)| *.xlsx";
            DialogResult result = dlg.ShowDialog(this);

            if (result == DialogResult.OK)
            {
                GetBatchSoilInputs(dlg.FileName);
            }

            DisplayNumberOfSoils();
        }

        /// <summary>
        /// Rebuilds the grid from the stored batch bundles. InitialP is set to 0 because a bundle
        /// carries no initial P value.
        /// </summary>
        private void LoadDefaultSoils()
        {
            ParamBundle[] allPBundles = allParamBundle();

            GridBatchSoilSource.Clear();
            foreach (ParamBundle pb in allPBundles)
            {
                TBatchSoilSource sss = new TBatchSoilSource();
                sss.County = pb.county;
                sss.MapSymbol = pb.soilSymbol;
                sss.SoilSeries = pb.soilSeries;
                sss.SlopeMin = pb.slopes[0];
                sss.Slope = pb.slopes[1];
                sss.SlopeMax = pb.slopes[2];
                sss.SlopeLength = pb.slopeLen;
                sss.InitialP = 0.0;
                sss.OM = pb.om;

                GridBatchSoilSource.Add(sss);
            }
            InitializeBatchGrid();
            BindBatchGrid();
        }


        /// <summary>
        /// Each string holds at least nine underscore-separated parts: County, MapSymbol,
        /// SoilSeries, SlopeLength, SlopeMin, Slope, SlopeMax, InitialP, OM, then optional Notes.
        /// Fewer parts throw an index error. For example, "C_M_S_100_2_4_6_0_3.5" gives slope
        /// length 100, slopes 2/4/6, InitialP 0 and OM 3.5. A part that does not parse becomes 0,
        /// because TryParse sets its output to 0 on failure.
        /// </summary>
        private void LoadDefaultSoils(List<string> restoresoils)
        {
            GridBatchSoilSource.Clear();

            double ddd;
            foreach (string rsoil in restoresoils)
            {
                string[] sss = rsoil.Split('_');
                TBatchSoilSource batchSoil = new TBatchSoilSource();
                int mm = 0;
                batchSoil.County = sss[mm++];
                batchSoil.MapSymbol = sss[mm++];
                batchSoil.SoilSeries = sss[mm++];
                double.TryParse(sss[mm++], out ddd); batchSoil.SlopeLength = ddd;
                double.TryParse(sss[mm++], out ddd); batchSoil.SlopeMin = ddd;
                double.TryParse(sss[mm++], out ddd); batchSoil.Slope = ddd;
                double.TryParse(sss[mm++], out ddd); batchSoil.SlopeMax = ddd;
                double.TryParse(sss[mm++], out ddd); batchSoil.InitialP = ddd;
                double.TryParse(sss[mm++], out ddd); batchSoil.OM = ddd;
                // A tenth part is taken as the notes; any further parts are ignored.
                if (mm < sss.Length)
                    batchSoil.Notes = sss[mm++];

                GridBatchSoilSource.Add(batchSoil);
            }
            InitializeBatchGrid();
            BindBatchGrid();
        }


        /// <summary>
        /// Loads the soil definitions file into the grid and stores one bundle per row in
        /// BatchBundles. Every bundle gets the fixed slope length set 25, 110, 175, alongside the
        /// row's own slope length.
        /// </summary>
        private ParamBundle[] GetBatchSoils()
        {
            int cols;
            string expected = getFileHeaders("Soil",out cols);

            GetBatchSoilInputs(BatchSoilDefsFile);

            BatchBundles = new ParamBundle[GridBatchSoilSource.Count];
            for (int i = 0; i < GridBatchSoilSource.Count; i++)
            {
                TBatchSoilSource soil = GridBatchSoilSource[i];
                float[] sl = new float[] { (float)soil.SlopeMin, (float)soil.Slope, (float)soil.SlopeMax };
                float[] slL = new float[] { 25f, 110f, 175f };
                ParamBundle pb = new ParamBundle(soil.County, soil.MapSymbol, soil.SoilSeries, (float)soil.SlopeLength,
                    sl, slL, (float)soil.OM);
                BatchBundles[i] = pb;
            }
            return BatchBundles;
        }

        /// <summary>
        /// Returns the expected header list for a file kind and counts its comma-separated names as
        /// the minimum column count. Soil has 10 names, giving 9 because Notes is optional.
        /// Rotation gives 10, crop 8 and gdb soils 3. An unknown key yields a one-part message and
        /// a count of 1.
        /// </summary>
        private string getFileHeaders(string name, out int minimumColumns )
        {
            minimumColumns = 0;
            name = name.ToLower();
            string result = "";

            // The name has already been lowercased, so this test is case-insensitive like the
            // others.
            if (name.StartsWith("soil"))
            {
                result = "County, Map Symbol, Soil Series, Slope Length, Slope Min, Slope, Slope Max, Initial P, OM, [Notes]";
            }
            else if (name.StartsWith("crop",StringComparison.OrdinalIgnoreCase))
            {
                result = "CropSystem, CropName, Tillage, YieldGoal, LegumeCredit, Nneeds, Pneeds, GrazingDays, [Notes]";
            }
            else if (name.StartsWith("rotation", StringComparison.OrdinalIgnoreCase))
            {
                result = "RotationName, RotationAbbr, Crop1, Crop2, Crop3, Crop4, Crop5, Crop6, Crop7, Crop8, [Notes]";
            }
            else if(name.StartsWith("gdb soils", StringComparison.OrdinalIgnoreCase))
            {
                result = "path, name, data";
            }
            else
            {
                result = "Unknown key: " + name;
            }

            string[] parts = result.Split(',');
            minimumColumns = parts.Length;
            if (result.Contains("Notes"))
                minimumColumns = minimumColumns - 1; //the notes columns is optional, the rest are required

            return result;
        }

        /// <summary>
        /// Joins the table's column names with ", " and counts them by splitting on commas, so 3
        /// columns give "A, B, C" and a count of 3. A null table or one with no columns yields a
        /// message and a count of 1, unless the table name contains commas.
        /// </summary>
        private string getFileHeaders( DataTable dt, out int columnCount )
        {
            string result = "";
            columnCount = 0;
            if (dt != null && dt.Columns.Count > 0)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    result += dt.Columns[i].ColumnName + ", ";
                }
                result = result.Trim().TrimEnd(new char[] { ',' });
            }
            else
            {
                if (dt == null)
                {
                    result = "Data Tabele is Null";
                }
                else
                {
                    result = dt.TableName + " has no columns.";
                }
            }
            string[] parts = result.Split(',');
            columnCount = parts.Length;

            return result;
        }

        //Map Symbol	County	Soil Series	Initial P	OM	Slope Length	Slope Min	Slope	Slope Max
        private int GetBatchSoilInputs(string path)
        {
            int colCount = -1;

            GridBatchSoilSource.Clear();
            int cols;
            string expected = getFileHeaders("Soil", out cols);

            DataTable dt = GetBatchDataTable(path, cols);
            int valid = 0; string refHeaders = 
                getFileHeaders( dt, out valid);

            int iCounty = -1, iMapSymbol = -1, iSeries = -1, iInitialP = -1, iOM = -1, iSlopeLen = -1,
                iSlopeMin = -1, iSlope = -1, iSlopeMax = -1, iNotes = -1;

            string errors = "";
            // Column names are matched only when the file has at least the required number of
            // columns. Otherwise every index stays -1, and reading a row raises an error that the
            // catch below reports.
            if (valid >= cols)
            {
                // Each column is looked up by its spaced name first and then its unspaced name, so
                // "Map Symbol" and "MapSymbol" are both accepted. Slope and OM have one accepted
                // name each. Notes is optional and is not listed among the missing columns.
                iCounty = dt.Columns.IndexOf("County");
                iMapSymbol = dt.Columns.IndexOf("Map Symbol");
                if (iMapSymbol < 0) iMapSymbol = dt.Columns.IndexOf("MapSymbol");
                iSeries = dt.Columns.IndexOf("Soil Series");
                if (iSeries < 0) iSeries = dt.Columns.IndexOf("SoilSeries");
                iSlopeLen = dt.Columns.IndexOf("Slope Length");
                if (iSlopeLen < 0) iSlopeLen = dt.Columns.IndexOf("SlopeLength");
                iSlopeMin = dt.Columns.IndexOf("Slope Min");
                if (iSlopeMin < 0) iSlopeMin = dt.Columns.IndexOf("SlopeMin");
                iSlope = dt.Columns.IndexOf("Slope");
                iSlopeMax = dt.Columns.IndexOf("Slope Max");
                if (iSlopeMax < 0) iSlopeMax = dt.Columns.IndexOf("SlopeMax");
                iInitialP = dt.Columns.IndexOf("Initial P");
                if (iInitialP < 0) iInitialP = dt.Columns.IndexOf("InitialP");
                iOM = dt.Columns.IndexOf("OM");
                iNotes = dt.Columns.IndexOf("Notes");

                if (iCounty < 0) errors += "\tCounty\r\n";
                if (iMapSymbol < 0) errors += "\tMap Symbol\r\n";
                if (iSeries < 0) errors += "\tSoil Series\r\n";
                if (iSlopeLen < 0) errors += "\tSlope Length\r\n";
                if (iSlopeMin < 0) errors += "\tSlope Min\r\n";
                if (iSlope < 0) errors += "\tSlope\r\n";
                if (iSlopeMax < 0) errors += "\tSlope Max\r\n";
                if (iInitialP < 0) errors += "\tInitial P\r\n";
                if (iOM < 0) errors += "\tOM\r\n";

                // Every missing column is listed in one message, together with the expected and
                // actual headers, and nothing is imported.
                if (!string.IsNullOrWhiteSpace(errors))
                {
                    errors = "Not a valid soil import file - missing columns::\r\n" + errors;
                    errors += "\r\nCheck the " + path + " file for\r\nthe correct column names and order." 
                           + "\r\nValid columns: " + expected + "\r\nFile columns: " + refHeaders;
                    MessageBox.Show(errors, "Import Batch Soils");
                    return colCount;
                }
            }

            colCount = dt.Rows.Count;

            foreach (DataRow dr in dt.Rows)
            {
                TBatchSoilSource ssource = new TBatchSoilSource();
                try
                {
                    // Rows whose map symbol starts with "MapSy" are skipped, so header text
                    // repeated inside the data is not imported.
                    object o = dr[iMapSymbol];
                    if (o != null)
                    {
                        string fff = o.ToString();
                        if (fff.StartsWith("MapSy"))
                        {
                            continue; //ignore
                        }
                    }

                    o = dr[iCounty];
                    if (o != null)
                    {
                        ssource.County = o.ToString();

                    }
                    o = dr[iMapSymbol]; if (o != null) ssource.MapSymbol = o.ToString();
                    o = dr[iSeries]; if (o != null) ssource.SoilSeries = o.ToString();
                    o = iNotes >= 0 ? dr[iNotes] : null; if (o != null) ssource.Notes = o.ToString();
                    // A numeric cell that cannot be parsed leaves that value at its default
                    // instead of failing the row.
                    double dParts = 0;
                    o = dr[iSlopeLen];
                    if (o != null)
                        if (double.TryParse(o.ToString(), out dParts))
                            ssource.SlopeLength = dParts;

                    o = dr[iSlopeMin]; if (o != null) if (double.TryParse(o.ToString(), out dParts)) ssource.SlopeMin = dParts;
                    o = dr[iSlope]; if (o != null) if (double.TryParse(o.ToString(), out dParts)) ssource.Slope = dParts;
                    o = dr[iSlopeMax]; if (o != null) if (double.TryParse(o.ToString(), out dParts)) ssource.SlopeMax = dParts;

                    o = dr[iInitialP]; if (o != null) if (double.TryParse(o.ToString(), out dParts)) ssource.InitialP = dParts;
                    o = dr[iOM]; if (o != null) if (double.TryParse(o.ToString(), out dParts)) ssource.OM = dParts;

                    // Each county is added to theCounties only once. BatchDefaultCounty ends up as
                    // the county of the last row imported.
                    if (theCounties.FindIndex( s => s.Equals(ssource.County)) < 0)
                        theCounties.Add(ssource.County);

                    BatchDefaultCounty = ssource.County;
                    GridBatchSoilSource.Add(ssource);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error:: Importing batch soils");
                    // After an error, the import stops only if no soil has been added yet.
                    // Otherwise the remaining rows are still read.
                    if (GridBatchSoilSource.Count < 1)
                    {
                        return colCount;
                    }
                }
            }

            // The grid is bound once, after all rows are read.
            BindBatchGrid();
            return colCount;
        }

        #endregion //Import County,Slopes
    }
}
