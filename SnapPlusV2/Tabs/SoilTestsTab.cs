/*
 * Keeps the soil-test tab's state in one shared instance: the bound list of tests for the current
 * field, the bound list of samples for the selected test, the selected row in each, and a queue of
 * tests whose changes still need handling. Refresh calls rebuild these lists from GetData, while
 * add and delete calls edit them in place and write through UpdateData, RemoveData and DataAccess.
 * Several of these paths end by averaging the selected test's samples. Averaging takes the mean of
 * each column's positive values, may drop up to two high P or K values, and rounds the results
 * onto the test. Changed tests are queued by AddSoilTestChanged and drained by AverageSoilTests,
 * which calls OnSoilTestsChanged to update crop years, rerun or invalidate models, and raise the
 * progress and change events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SnapPlus;
using SnapPlus.Abstract;
using SnapPlus.Logging;
using SnapPlus.Models;
using SnapPlus.Utility;
using SnapPlusV2.Dialogs;
using SnapPlusV2.Events;

using SnapPlus.DejaDAL;

namespace SnapPlusV2.Tabs
{
    public class SoilTestsTab : AbstractSnapPlus
    {
        private const string className = "SoilTestsTab ";
        private const string exceptionHeader = "FieldsTab exception: ";
        
        public int MyDebugLevel { get; set; }

        /// <summary>
        /// Raised by OnReportProgress with a message and a number. The calls shown here pass 10 to
        /// 60 while work runs, and -1 with "Done" or a failure message at the end.
        /// </summary>
        public event EventHandler<ReportProgressEventArgs> ReportProgress;

        /// <summary>
        /// Raised from OnSoilTestsChanged after models are rerun for a test, with arguments built
        /// from that test. It can fire more than once in a single call.
        /// </summary>
        public event EventHandler<SoilTestsChangedEventArgs> SoilTestsChanged;
   
        /// <summary>
        /// Row of the selected test in GridDataSource, or -1 when none is selected.
        /// getCurrentSoilTest treats any out-of-range value as no selection and returns a
        /// placeholder.
        /// </summary>
        public int GridDataSourceIndex { get; set; }
        /// <summary>
        /// Tests of the current field, filled by RefreshSoilTests. AddSoilTest inserts new tests at
        /// the top and selects row 0.
        /// </summary>
        public MySortableBindingList<SoilTests> GridDataSource { get; set; }
        /// <summary>
        /// Row of the selected sample in GridDataSourceSamples, or -1 when no sample is selected.
        /// </summary>
        public int GridDataSourceSampleIndex { get; set; }
        /// <summary>
        /// Samples of the selected test. RefreshSoilTestSamples clears it before reloading, and
        /// DisplaySamplesDropped maps positions in this list onto grid rows.
        /// </summary>
        public MySortableBindingList<SoilTestSamples> GridDataSourceSamples { get; set; }
        public bool Sorting { get; set; }
        /// <summary>
        /// Set true while RefreshSoilTests clears and refills the bound lists, and set back to
        /// false afterwards, including on that method's early-return and exception paths.
        /// </summary>
        public bool DisableGridRowEnter { get; set; }
        /// <summary>
        /// Gate for AddSoilTestChanged: while this is false, that method neither updates crop years
        /// nor queues the test.
        /// </summary>
        public bool loadingCompleteSoilTests = false;
        public bool ResetGrid = true;

        private bool Initialized = false;
        /// <summary>
        /// Queue of changed tests, one entry per test ID. AddSoilTestChanged fills it,
        /// AverageSoilTests drains it, and Init and AverageAllSoilTests empty it.
        /// </summary>
        private List<SoilTests> SoilTestIDsChanged = new List<SoilTests>();

        /// <summary>
        /// Each MinMax array holds an inclusive [min, max] pair that getRange and
        /// checkCellValueError read. MinMaxPlow also clamps PlowDepth when RefreshSoilTests reloads
        /// the full list. The arrays are public and mutable, so changing one changes every check
        /// made through the shared instance.
        /// </summary>
        public double[] MinMaxPH = new double[] { 2, 14 };
        public double[] MinMaxBPH = new double[] { 4, 10 };
        public double[] MinMaxOM = new double[] { 0, 80 };
        public double[] MinMaxP = new double[] { 1, 5000 };
        public double[] MinMaxK = new double[] { 1, 5000 };
        public double[] MinMaxSize = new double[] { 0, 1000 };
        public double[] MinMaxPlow = new double[] { 0, 36 };
        /// <summary>
        /// MinMaxOther covers the "OTHER" item in getRange. In checkCellValueError it covers CEC
        /// and any column label that contains "(ppm)" after its first character.
        /// </summary>
        public double[] MinMaxOther = new double[] {0, 10000 };

        /// <summary>
        /// Positions of the measured values in the array from getSoilSampleArray, and in the tot,
        /// cnts and res arrays of the averaging code. sample_Size is the number of columns, not a
        /// column itself.
        /// </summary>
        private enum sampleColumns
        {
            sample_pH = 0,
            sample_OM = 1,
            sample_P = 2,
            sample_K = 3,
            sample_BpH = 4,
            sample_Ca = 5,
            sample_Mg = 6,
            sample_CEC = 7,
            sample_B = 8,
            sample_Mn = 9,
            sample_Zn = 10,
            sample_S = 11,
            sample_Cu = 12,
            sample_Fe = 13,
            /// <summary>
            /// At 14, this value sizes every per-column array. Adding a column means raising it and
            /// adding a case to getSoilSampleArray, whose array length is the literal 14.
            /// </summary>
            sample_Size = 14,
        };

        /// <summary>
        /// Private, so the only instance is the static one exposed by Data. Both selection indexes
        /// start at -1, meaning nothing is selected.
        /// </summary>
        private SoilTestsTab()
        {
            MyDebugLevel = 0;
            Sorting = false;
            DisableGridRowEnter = false;
            GridDataSourceIndex = -1;
            GridDataSourceSampleIndex = -1;
            GridDataSource = new MySortableBindingList<SoilTests>();
            GridDataSourceSamples = new MySortableBindingList<SoilTestSamples>();
        }

        /// <summary>
        /// Created when the class is first used. Methods that go through Data and methods that use
        /// this act on the same object.
        /// </summary>
        private static readonly SoilTestsTab instance = new SoilTestsTab();
        public static SoilTestsTab Data { get { return instance; } }

        /// <summary>
        /// Marks the tab initialized and empties the queue of changed tests on every call. Tests
        /// queued before a re-init are therefore dropped before AverageSoilTests can handle them.
        /// </summary>
        public bool Init()
        {
            bool returnval = false;
            if (!Initialized)
            {
                Initialized = true;
            }
            SoilTestIDsChanged.Clear();
            return returnval;
        }

        /// <summary>
        /// Reports only whether Init has run. It does not check for a selected test or an active
        /// field.
        /// </summary>
        public bool soilTestIsActive()
        {
            return Initialized;
        }

        /// <summary>
        /// Returns the selected test. When the index is out of range, it returns a new unsaved
        /// placeholder for the current field with an empty ID and a 1980 date. getFirstValidYear
        /// turns that date into 1980, which both averaging methods reject, so placeholders are not
        /// averaged.
        /// </summary>
        public SoilTests getCurrentSoilTest()
        {
            int index = GridDataSourceIndex;
            if (index >= 0 && index < GridDataSource.Count)
            {
                return GridDataSource[index];
            }
            
            // The placeholder is not added to GridDataSource, so each call without a selection
            // builds a fresh one.
            Fields fld = FieldsTab.Data.CurrentField;
            SoilTests test = new SoilTests();
            test.ID = Guid.Empty;
            test.farmID = fld.farmID;
            test.fieldID = fld.ID;
            test.TestDate = 1980.ToString() + "-01-01";
            test.IsDirty = true;
            return test;
        }

        /// <summary>
        /// Same pattern for samples: returns the selected sample, or a placeholder tied to the
        /// current test, whose ID is empty when the test is itself a placeholder.
        /// </summary>
        public SoilTestSamples getCurrentSoilTestSample()
        {
            int index = GridDataSourceSampleIndex;
            if (index >= 0 && index < GridDataSourceSamples.Count)
            {
                return GridDataSourceSamples[index];
            }

            SoilTests test = getCurrentSoilTest();
            SoilTestSamples sample = new SoilTestSamples();
            sample.ID = Guid.Empty;
            sample.farmID = test.farmID;
            sample.fieldID = test.fieldID;
            sample.testID = test.ID;
            sample.IsDirty = true;
            return sample;
        }

        /// <summary>
        /// Selects the row whose ID equals testID. The loop does not stop at a match, so with
        /// duplicate IDs the last matching row wins. Returns -1 and clears the selection when
        /// nothing matches.
        /// </summary>
        public int SetCurrentSoilTest(Guid testID)
        {
            GridDataSourceIndex = -1;
            for (int i = 0; i < GridDataSource.Count; i++)
                if (GridDataSource[i].ID.Equals(testID))
                    GridDataSourceIndex = i;
            return GridDataSourceIndex;
        }

        /// <summary>
        /// Takes row as given, with no range check. getCurrentSoilTest later treats an out-of-range
        /// row as no selection.
        /// </summary>
        public int SetCurrentSoilTest(int row)
        {
            GridDataSourceIndex = row;
            return GridDataSourceIndex;
        }

        /// <summary>
        /// Reloads the current field's tests. With an empty testID, the grid is rebuilt and its
        /// first test selected. Otherwise testID is looked up in the grid as it stands: a hit
        /// reloads only the samples, and a miss rebuilds the grid and selects the first test. Every
        /// successful path ends in RefreshSoilTestSamples, which reloads and averages the selected
        /// test's samples.
        /// </summary>
        public bool RefreshSoilTests(Guid testID)
        {
            bool theReturn = false;

            // Without an open database, an active farm and an active field, both lists are emptied
            // and nothing is selected, so no tests from an earlier field stay in the grid.
            if (!(SnapPlus.GetData.Data.isDatabaseActive() && FarmsTab.Data.farmIsActive()) || !FieldsTab.Data.fieldIsActive())
            {
                GridDataSourceSamples.Clear();
                GridDataSource.Clear();
                GridDataSourceIndex = -1;
                GridDataSourceSampleIndex = -1;
                return theReturn;
            }

            Guid farmID = SnapPlus.GetData.Data.getCurrentFarmID();
            Guid fieldID = FieldsTab.Data.GetCurrentID();
            // Fetched up front but used only by the rebuild branches. When testID is found, the
            // existing grid rows are kept.
            List<SoilTests> myList = SnapPlus.GetData.Data.getSoilTests(farmID, fieldID);

            // Full rebuild. Returns false only when the field has no tests, and true otherwise,
            // even if an exception was logged part-way.
            if (testID.Equals(Guid.Empty))
            {
                Data.DisableGridRowEnter = true;
                try
                {
                    GridDataSourceSamples.Clear();
                    GridDataSource.Clear();
                    GridDataSourceIndex = -1;
                    GridDataSourceSampleIndex = -1;

                    if (myList.Count <= 0)
                    {
                        Data.DisableGridRowEnter = false;
                        return theReturn;
                    }

                    foreach (SoilTests tmpTest in myList)
                    {
                        // Out-of-range plow depths are clamped on the loaded objects, so 40
                        // becomes 36 and -2 becomes 0, and later range checks on PlowDepth pass.
                        if (tmpTest.PlowDepth < MinMaxPlow[0])
                            tmpTest.PlowDepth = MinMaxPlow[0];
                        else if (tmpTest.PlowDepth > MinMaxPlow[1])
                            tmpTest.PlowDepth = MinMaxPlow[1];
                        GridDataSource.Add(tmpTest);
                    }
                    // GridDataSourceIndex must be set before RefreshSoilTestSamples runs, because
                    // that method returns early while the index is negative.
                    testID = GridDataSource[0].ID;
                    GridDataSourceIndex = 0;
                    RefreshSoilTestSamples(testID);
                }
                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry(ex.Message, "SoilTestsTab::RefreshSoilTests(1)");
                }
                Data.DisableGridRowEnter = false;
                return true;
            }

            // The search stops at the first row whose ID matches.
            GridDataSourceIndex = -1;
            for (int i = 0; i < GridDataSource.Count; i++)
            {
                if (GridDataSource[i].ID.Equals(testID))
                {
                    GridDataSourceIndex = i;
                    break;
                }
            }
            theReturn = true;

            // testID is not in the grid, so the grid is rebuilt from myList. The first test is
            // selected, not testID.
            if (GridDataSourceIndex < 0)
            {
                Data.DisableGridRowEnter = true;
                try
                {
                    GridDataSourceSamples.Clear();
                    GridDataSource.Clear();
                    GridDataSourceIndex = -1;
                    GridDataSourceSampleIndex = -1;

                    if (myList.Count > 0)
                    {
                        GridDataSourceIndex = 0;
                        foreach (SoilTests tmpTest in myList)
                        {
                            // On this path, test dates go through Parsers.Data.getDateFromDateTime
                            // before the tests are bound.
                            tmpTest.TestDate = Parsers.Data.getDateFromDateTime(tmpTest.TestDate);
                            GridDataSource.Add(tmpTest);
                        }

                        testID = GridDataSource[GridDataSourceIndex].ID;
                        RefreshSoilTestSamples(testID);
                    }
                }
                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry(ex.Message, "SoilTestsTab::RefreshSoilTests(2)");
                }
                Data.DisableGridRowEnter = false;
            }
            else
            {
                // Found in the grid: the rows are kept, and only that test's samples are reloaded
                // and averaged.
                testID = GridDataSource[GridDataSourceIndex].ID;
                RefreshSoilTestSamples(testID);
            }
            
            // Returns true on this path whether or not the grid was rebuilt.
            return theReturn;
        }

        /// <summary>
        /// Clears the sample grid first, so every early return leaves it empty. Loads the samples
        /// of testID, selects the first one, then averages the test with doSave on. Returns true
        /// once the guards pass, even when the test has no samples.
        /// </summary>
        public bool RefreshSoilTestSamples(Guid testID)
        {
            bool returnval = false;
            
            GridDataSourceSamples.Clear();
            GridDataSourceSampleIndex = -1;
            
            if (!(SnapPlus.GetData.Data.isDatabaseActive() && FarmsTab.Data.farmIsActive()) || !FieldsTab.Data.fieldIsActive())
                return returnval;
            if (testID.Equals(Guid.Empty))
                return returnval;
            // A test must be selected. Callers pass the selected row's ID as testID.
            if (GridDataSourceIndex < 0)
                return returnval;
           
            Guid farmID = SnapPlus.GetData.Data.getCurrentFarmID();
            Guid fieldID = FieldsTab.Data.GetCurrentID();
            
            if (farmID.Equals(Guid.Empty))
                return returnval;
            if (fieldID.Equals(Guid.Empty))
                return returnval;
            returnval = true;

            List<SoilTestSamples> myList = SnapPlus.GetData.Data.getSoilSamples(farmID, fieldID, testID);
            for (int i = 0; i < myList.Count; i++)
            {
                SoilTestSamples samp = myList[i];
                GridDataSourceSamples.Add(samp);
            }
            if (myList.Count > 0)
                GridDataSourceSampleIndex = 0;

            // Averaging runs on every reload, so selecting a test can rewrite its stored averages
            // and save through DataAccess.
            AverageSoilTest(farmID, fieldID, testID, true);
   
            return returnval;
        }

        /// <summary>
        /// Builds the range text for an item name, matched case-insensitively. "BPH" returns "0 or
        /// 4 to 10" because zero is also allowed there. Unknown names return an empty string, since
        /// min and max stay at -1. Numbers use the N0 format, so 5000 prints with the current
        /// culture's group separator.
        /// </summary>
        public string getRange(string itemName)
        {
            string theReturn = "";
            string extra = "";
            double min = -1;
            double max = -1;

            if (itemName.Equals("PlowDepth", StringComparison.OrdinalIgnoreCase))
            {
                min = Data.MinMaxPlow[0];
                max = Data.MinMaxPlow[1];
            }
            if (itemName.Equals("SizeAcres", StringComparison.OrdinalIgnoreCase))
            {
                min = Data.MinMaxSize[0];
                max = Data.MinMaxSize[1];
            }
            if (itemName.Equals("PH", StringComparison.OrdinalIgnoreCase))
            {
                min = Data.MinMaxPH[0];
                max = Data.MinMaxPH[1];
            }
            if (itemName.Equals("BPH", StringComparison.OrdinalIgnoreCase))
            {
                min = Data.MinMaxBPH[0];
                max = Data.MinMaxBPH[1];
                extra = "0 or ";
            }
            if (itemName.Equals("OM", StringComparison.OrdinalIgnoreCase))
            {
                min = Data.MinMaxOM[0];
                max = Data.MinMaxOM[1];
            }
            if (itemName.Equals("P", StringComparison.OrdinalIgnoreCase))
            {
                min = Data.MinMaxP[0];
                max = Data.MinMaxP[1];
            }
            if (itemName.Equals("K", StringComparison.OrdinalIgnoreCase))
            {
                min = Data.MinMaxK[0];
                max = Data.MinMaxK[1];
            }
            if (itemName.Equals("OTHER", StringComparison.OrdinalIgnoreCase))
            {
                min = Data.MinMaxOther[0];
                max = Data.MinMaxOther[1];
            }

            // Both bounds must have been set. Every table entry has a min of at least 0, so this
            // holds for each recognized name.
            if (min >= 0 && max >= 0)
            {
                theReturn = extra + min.ToString("N0") + " to " + max.ToString("N0");
            }
                
            return theReturn;
        }

        /// <summary>
        /// Checks one edited value against its range and returns true when it is out of range, with
        /// err holding the name and the allowed range. Names match case-insensitively, and the
        /// two-word names match with or without the space. Unknown names return false with an empty
        /// err.
        /// </summary>
        public bool checkCellValueError(string name, double val, out string err)
        {
            bool returnval = false;
            err = "";

            // Size Acres Plow Depth pH OM BpH P K CEC Other...
            string ext = "";
            string ext2 = "";
            double min = 0;
            double max = 0;

            if (name.Equals("Size Acres", StringComparison.OrdinalIgnoreCase) || name.Equals("SizeAcres", StringComparison.OrdinalIgnoreCase))
            {
                min = MinMaxSize[0];
                max = MinMaxSize[1];
                // Bounds are inclusive: 1000 acres passes and 1000.5 fails.
                if (val < min || val > max)
                {
                    ext = " acres";
                    returnval = true;
                }
            }
            else if (name.Equals("Plow Depth", StringComparison.OrdinalIgnoreCase) || name.Equals("PlowDepth", StringComparison.OrdinalIgnoreCase))
            {
                min = MinMaxPlow[0];
                max = MinMaxPlow[1];
                if (val < min || val > max)
                {
                    ext = " inches";
                    returnval = true;
                }
            }
            else if (name.Equals("PH", StringComparison.OrdinalIgnoreCase))
            {
                min = MinMaxPH[0];
                max = MinMaxPH[1];
                if (val < min || val > max)
                    returnval = true;
            }
            else if (name.Equals("OM", StringComparison.OrdinalIgnoreCase))
            {
                min = MinMaxOM[0];
                max = MinMaxOM[1];
                if (val < min || val > max)
                    returnval = true;
            }
            else if (name.Equals("BPH", StringComparison.OrdinalIgnoreCase))
            {
                min = MinMaxBPH[0];
                max = MinMaxBPH[1];
                // Zero is accepted for BpH in addition to the range. A value of 0 passes, while
                // 3.5 fails with err like "BpH (0 or 4 to 10)" when the name is "BpH".
                if (val != 0 && (val < min || val > max))
                {
                    ext2 = "0 or ";
                    returnval = true;
                }
            }
            else if (name.Equals("P", StringComparison.OrdinalIgnoreCase))
            {
                min = MinMaxP[0];
                max = MinMaxP[1];
                if (val < min || val > max)
                    returnval = true;
            }
            else if (name.Equals("K", StringComparison.OrdinalIgnoreCase))
            {
                min = MinMaxK[0];
                max = MinMaxK[1];
                if (val < min || val > max)
                    returnval = true;
            }
            else if (name.Equals("CEC", StringComparison.OrdinalIgnoreCase) || name.IndexOf("(ppm)") > 0)
            {
                min = MinMaxOther[0];
                max = MinMaxOther[1];
                if (val < min || val > max)
                    returnval = true;
            }
            if (returnval)
                err = name + " (" + ext2 + min.ToString("###,###,##0.#") + " to " + max.ToString("###,###,##0.#") + ext + ")";

            return returnval;
        }

        /// <summary>
        /// Scans every soil test of every field returned by getFields(Guid.Empty, true). The
        /// returned list has one line per test with at least one suspect sample (pH below 2, or OM,
        /// P or K at or below 0), naming those samples. warningList has one line per test whose
        /// FirstValidYear is more than two years past the current year.
        /// </summary>
        public List<string> VerifySoilSampleData(out List<string> warningList)
        {
            List<string> theList = new List<string>();
            warningList = new List<string>();
            
            List<Fields> flds = SnapPlus.GetData.Data.getFields(Guid.Empty, true);
            foreach (Fields theField in flds)
            {
                List<SoilTests> tsts = SnapPlus.GetData.Data.getSoilTests(theField.farmID, theField.ID);
                foreach (SoilTests test in tsts)
                {
                    if (test.FirstValidYear > System.DateTime.Now.Year + 2)
                    {
                        string msg1 = "Field name: '" + theField.Name + "'\t" + " Soil test date: '" + test.TestDate + "'";
                        warningList.Add(msg1);
                    }
                    List<SoilTestSamples> smps = SnapPlus.GetData.Data.getSoilTestSamples(test.ID);
                    // A zero here counts as suspect, in line with the averaging code, which leaves
                    // out values that are not positive.
                    smps = smps.FindAll((x) => x.pH < 2 || x.OM <= 0 || x.P <= 0 || x.K <= 0);
                    if (smps.Count > 0)
                    {
                        string msg1 = "Field name: '" + theField.Name + "'\t" + " Soil test date: '" + test.TestDate + "'\t" + " Samples: ";
                        foreach (SoilTestSamples sam in smps)
                            msg1 += " '" + sam.Name + "'";
                        theList.Add(msg1);
                    }
                }
            }
            return theList;
        }

        /// <summary>
        /// Restyles the sample grid so the P and K cells left out of the average appear grey and
        /// italic with a tooltip. pp and kk are the grid column indexes of P and K. Out-of-range
        /// columns or an empty grid return with no change and no refresh.
        /// </summary>
        public void DisplaySamplesDropped(DataGridView control, int pp, int kk)
        {
            if (pp < 0 || pp >= control.Columns.Count)
                return;
            if (kk < 0 || kk >= control.Columns.Count)
                return;
            if (control.Rows.Count <= 0)
                return;

            List<Tuple<int, double>> MyPairs = new List<Tuple<int, double>>();
            // The private AverageSoilTest overload recomputes the selected test from the grid
            // samples and reports each dropped value. When it fails, nothing is restyled, but the
            // grid is still refreshed.
            if (AverageSoilTest(out MyPairs))
            {
                // First resets the P and K columns to regular black and clears every tooltip, so
                // marks from an earlier average do not remain.
                Font theFont = new Font(control.DefaultCellStyle.Font, FontStyle.Regular);
                DataGridViewCellStyle cellStyle = new DataGridViewCellStyle { ForeColor = Color.Black };
                cellStyle.Font = theFont;
                foreach (DataGridViewRow row in control.Rows)
                {
                    row.Cells[pp].Style = cellStyle;
                    row.Cells[kk].Style = cellStyle;
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        try
                        {
                            cell.ToolTipText = "";
                        }
                        catch (Exception ex)
                        {
                            Syslog.Log.WriteEntry(ex.Message, "SoilTestsTab DisplaySamplesDropped()", Syslog.Log.Error);
                        }
                    }
                }

                theFont = new Font(control.DefaultCellStyle.Font, FontStyle.Italic);
                cellStyle = new DataGridViewCellStyle { ForeColor = Color.Gray };
                cellStyle.Font = theFont;
                // Item1 equals 2 (the sample_P index) for dropped P values. Any other Item1, which
                // the averaging code sets to 1 for K, is placed in the K column.
                foreach (Tuple<int, double> prob in MyPairs)
                {
                    double val = prob.Item2;
                    int rr = -1, cc = -1; 
                    if (prob.Item1.Equals(2))
                    {
                        cc = pp;
                        // The row is the first sample whose value equals the dropped one exactly,
                        // so with duplicate values only the first row is marked. The row lines up
                        // with the grid only while grid rows follow the order of
                        // GridDataSourceSamples.
                        rr = GridDataSourceSamples.ToList().FindIndex((Item) => Item.P.Equals(val));
                    }
                    else
                    {
                        rr = GridDataSourceSamples.ToList().FindIndex((Item) => Item.K.Equals(val));
                        cc = kk;
                    }
                    if (rr >= 0 && rr < control.Rows.Count && cc >= 0)
                    {
                        control.Rows[rr].Cells[cc].Style = cellStyle;
                        control.Rows[rr].Cells[cc].ToolTipText = "Not used in average.";
                    }            
                }
            }
            control.Refresh();
        }

        /// <summary>
        /// Matching ignores case, so "North" and "north" clash. Only the samples of the selected
        /// test are searched.
        /// </summary>
        public bool NameExists(string name)
        {
            // returns true if name already exists in sample datagridview list
            bool exists = false;
            foreach (SoilTestSamples sss in GridDataSourceSamples)
            {
                if (name.Equals(sss.Name, StringComparison.OrdinalIgnoreCase))
                {
                    exists = true;
                    break;
                }
            }
            return exists;
        }

        /// <summary>
        /// Prompts until the user enters a trimmed name that is neither blank nor already used in
        /// the sample grid, or cancels. Cancelling returns an empty string, which AddSoilTestSample
        /// treats as no sample.
        /// </summary>
        public string GetNewSampleName()
        {
            string newName = "";

            DialogInputBox dlg = new DialogInputBox("Enter new sample name:", newName);

            bool isSameName = true;
            while (isSameName)
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    newName = dlg.TheText.Trim();
                    // The duplicate check runs before the blank check, so an empty entry is
                    // reported as existing when a sample already has an empty name.
                    isSameName = NameExists(newName);
                    if (isSameName)
                        dlg.Setup("Name exists: Re-Enter new sample name:", "");
                    else if (newName.Length == 0)
                    {
                        dlg.Setup("Name is blank: Re-Enter new sample name:", "");
                        isSameName = true;
                    }
                }
                else
                {
                    isSameName = false;
                    newName = "";
                }
            }
            // The same dialog is reused across retries and disposed once the loop ends.
            dlg.Dispose();
            return newName;
        }
    
        /// <summary>
        /// Creates a test for the current field dated today, or on a date the user picks when a
        /// test with today's date already exists. The test is added to the store, linked to crop
        /// years that have no test, inserted at row 0 and selected, saved, and passed to
        /// AddSoilTestChanged. Returns false when no field is active, or when the user cancels or
        /// picks a date that is already taken.
        /// </summary>
        public bool AddSoilTest()
        {
            bool returnval = false;

            if (!SnapPlus.GetData.Data.isDatabaseActive() || !FieldsTab.Data.fieldIsActive())
                return returnval;

            Fields field = FieldsTab.Data.CurrentField;
            if (field == null || field.ID.Equals(Guid.Empty))
            {
                MessageBox.Show("There is no active field.");
                return returnval;
            }

            SoilTests test = new SoilTests();
            test.farmID = field.farmID;
            test.fieldID = field.ID;
            // Dates are compared as exact strings, so the duplicate check works only while
            // TestDate values use this same yyyy-MM-dd form.
            string theDate = System.DateTime.Now.ToString("yyyy-MM-dd");
            List<string> dates = new List<string>();
            foreach (SoilTests st in GridDataSource)
                dates.Add(st.TestDate);
            if (dates.IndexOf(theDate) >= 0)
            {
                bool isDifferent = true;
                DialogDatePicker dlg = new DialogDatePicker();
                dlg.Init("Dialog: Select soil test date", "Select date - not today", "");
                // Existing dates are marked invalid in the picker, and the picked date is still
                // checked again after the dialog closes.
                dlg.SetInvalidDates(dates);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    theDate = dlg.getDateTimeAsString("yyyy-MM-dd");
                    if (dates.IndexOf(theDate) >= 0)
                    {
                        MessageBox.Show("You already have a soil test for this date - " + theDate);
                        isDifferent = false;
                    }
                }
                else
                {
                    isDifferent = false;
                }
                dlg.Dispose();

                if (isDifferent == false)
                {
                    return false;
                }
            }
            test.TestDate = theDate;
            test.PlowDepth = 0.0;
            // The sample grid is cleared because the new test has no samples yet.
            GridDataSourceIndex = -1;
            GridDataSourceSampleIndex = -1;
            GridDataSourceSamples.Clear();
            UpdateData.Data.AddToList(test, true);

            List<CropYears> crops = SnapPlus.GetData.Data.getCropYears(test.farmID, test.fieldID);
            int count = 0;
            foreach (CropYears crp in crops)
            {
                // Crop years whose soilTestID is Guid.Empty take this test; crop years already
                // linked to another test keep it.
                if (crp.soilTestID.Equals(Guid.Empty))
                {
                    crp.soilTestID = test.ID;
                    crp.soilTestDate = test.TestDate;
                    count++;
                }
            }

            // Inserted at the top rather than appended, so row 0 holds the new test and index 0
            // selects it.
            GridDataSource.Insert(0, test);
            GridDataSourceIndex = 0;

            DataAccess.Data.Save(false);
            returnval = true;

            // Queues the new test, when loadingCompleteSoilTests is set, so AverageSoilTests can
            // later rerun its models.
            AddSoilTestChanged(test);
            return returnval;
        }

        /// <summary>
        /// Deletes the test at row after an optional confirmation. The selection is set to row
        /// before the guards, so it changes even on an early return. When RemoveData reports
        /// deletions, the test is removed from the grid and queued through AddSoilTestChanged, and
        /// the first remaining test is selected with its samples.
        /// </summary>
        public bool DeleteSoilTest(int row)
        {
            bool returnval = false;
            GridDataSourceIndex = row;

            if (!SnapPlus.GetData.Data.isDatabaseActive() || !FieldsTab.Data.fieldIsActive())
                return returnval;

            if (GridDataSourceIndex < 0)
                return returnval;

            Fields fld = FieldsTab.Data.CurrentField;
            string theName = fld.Name;

            SoilTests test = getCurrentSoilTest();
            string theDate = test.TestDate;

            if (SnapPlusSettings.ConfirmDelete)
                if (System.Windows.Forms.MessageBox.Show("Delete soil test for field '" + theName + "' on '" + theDate + "'?", "Confirm delete.", MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
                {
                    return returnval;
                }

            // The count from DeleteFromList decides whether the grid is touched. With 0, the grid
            // is left as it was, apart from the index set above.
            int loopit = RemoveData.Data.DeleteFromList(test);
            DataAccess.Data.Save(false);

            if (loopit > 0)
            {
                try
                {
                    GridDataSourceSamples.Clear();
                    GridDataSource.Remove(test);
                    AddSoilTestChanged(test);
                    GridDataSourceIndex = -1;
                    GridDataSourceSampleIndex = -1;

                    if (GridDataSource.Count > 0)
                    {
                        GridDataSourceIndex = 0;
                        Guid farmID = GridDataSource[0].farmID;
                        Guid fieldID = GridDataSource[0].fieldID;
                        Guid testID = GridDataSource[0].ID;
                        test = GridDataSource[0];
                        List<SoilTestSamples> myList = SnapPlus.GetData.Data.getSoilSamples(farmID, fieldID, testID);
                        for (int i = 0; i < myList.Count; i++)
                        {
                            SoilTestSamples samp = myList[i];
                            GridDataSourceSamples.Add(samp);
                        }
                        if (myList.Count > 0)
                            GridDataSourceSampleIndex = 0;
                    }
                    returnval = true;
                }
                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry(ex.Message, "SoilTestsTab - DeleteSoilTest()");
                }
                DataAccess.Data.Save(false);

                // The delete reloaded the tests from the database, so the grid is rebuilt from
                // them and the first test selected.
                RefreshSoilTests(Guid.Empty);
            }
            return returnval;
        }

        /// <summary>
        /// Adds a named sample to the selected test, creating a test first when none is selected.
        /// The name must be new in the grid, not blank, and accepted by Validity.isValidName. The
        /// sample is saved at once and becomes the last, selected row of the sample grid. Averages
        /// are not recalculated here.
        /// </summary>
        public bool AddSoilTestSample()
        {
            bool returnval = false;
            SoilTestSamples samp = null;
            if (!SnapPlus.GetData.Data.isDatabaseActive() || !FieldsTab.Data.fieldIsActive())
                return returnval;

            // With no test selected, AddSoilTest inserts one at row 0 and the sample goes into it.
            // If that fails or is cancelled, no sample is made.
            if (GridDataSourceIndex < 0)
            {
                if (!AddSoilTest())
                    return returnval;
                GridDataSourceIndex = 0;
            }
            
            string newName = GetNewSampleName().Trim();

            if (string.IsNullOrWhiteSpace(newName))
            {
                return false;
            }

            string errors = "";
            // errors is appended to the message exactly as returned.
            if (!Validity.isValidName(newName, out errors))
            {
                MessageBox.Show("SAMPLE NAME: '" + newName + "'" + errors);
                return false;
            }
                        
            SoilTests theSoilTest = getCurrentSoilTest();
            samp = new SoilTestSamples();
            samp.farmID = theSoilTest.farmID;
            samp.fieldID = theSoilTest.fieldID;
            samp.testID = theSoilTest.ID;
            samp.Name = newName;

            GridDataSourceSampleIndex = -1;
            UpdateData.Data.AddToList(samp, true);
            // Only the SoilTestSamples table is saved, so the new sample is stored before it
            // appears in the grid.
            UpdateData.Data.SaveToDatabase(typeof(SoilTestSamples));

            GridDataSourceSamples.Add(samp);
            GridDataSourceSampleIndex = GridDataSourceSamples.Count - 1;

            returnval = true;
            return returnval;
        }

        /// <summary>
        /// Deletes the sample at row after an optional confirmation. It removes the sample from the
        /// grid and the store, saves, clamps the selection onto the shorter list, and reloads the
        /// samples of its test, which also re-averages that test.
        /// </summary>
        public bool DeleteSoilTestSample(int row)
        {
            bool returnval = false;
            GridDataSourceSampleIndex = row;

            if (!SnapPlus.GetData.Data.isDatabaseActive() || !FieldsTab.Data.fieldIsActive())
                return returnval;

            if (GridDataSourceSampleIndex < 0)
                return returnval;

            SoilTestSamples smp = getCurrentSoilTestSample();
            string theName = smp.Name;

            if (SnapPlusSettings.ConfirmDelete)
                if (System.Windows.Forms.MessageBox.Show("Delete soil test sample '" + theName + "'?", "Confirm delete.", MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
                {
                    return returnval;
                }

            // The store entry is looked up by ID, so the object DataAccess holds is the one
            // deleted, whether or not it is the grid row's object.
            SoilTestSamples sample = SnapPlus.DataAccess.Data.SoilTestSamplesList.Find(s => s.ID.Equals(smp.ID));
            Guid testID = smp.testID;

            int i = 0; 
            if (UpdateData.Data.DeleteFromDatabase(sample, true))
                i++;

            GridDataSourceSamples.Remove(smp);
            UpdateData.Data.DeleteFromDatabase(smp, true);
            SnapPlus.DataAccess.Data.Delete(sample);
            SnapPlus.DataAccess.Data.Save(typeof(SnapPlus.DejaDAL.SoilTestSamples), false);
            SnapPlus.DataAccess.Data.Save(false);

            returnval = true;
            
            // Example: with 3 samples and row 2 deleted, the index drops to 1; deleting the only
            // sample gives -1. The reload below then selects the first sample, or none.
            if (GridDataSourceSampleIndex >= GridDataSourceSamples.Count)
            {
                if (GridDataSourceSamples.Count > 0)
                {
                    GridDataSourceSampleIndex = GridDataSourceSamples.Count - 1;
                }
                else
                    GridDataSourceSampleIndex = -1;
            }

            RefreshSoilTestSamples(testID);
            return returnval;
        }

        /// <summary>
        /// Counts the digits after the first '.' in the value's default string form: 2.125 gives 3
        /// and 7 gives 0. That form follows the current culture, so where the decimal separator is
        /// a comma the result is 0.
        /// </summary>
        private int getPrecision(double inValue)
        {
            int theReturn = 0;
            string theValue = inValue.ToString();
            int idx = theValue.IndexOf(".");
            if (idx >= 0)
            {
                theReturn = theValue.Length - (idx + 1);
            }
            return theReturn;
        }
        
        /// <summary>
        /// Lists the names of fields whose pH average for year compares to val by oper: 0 is !=, 1
        /// is &lt;, 2 is &lt;=, 3 is ==, 4 is &gt;=, 5 is &gt;. Fields come from that year's crop
        /// years; only when there are none are the soil tests for that year used instead. Names are
        /// deduplicated and sorted. Years before 1981 give an empty list.
        /// </summary>
        public List<string> getSelectedFieldsSoilTestPH(int oper, double val, int year)
        {
            List<string> myList = new List<string>();
            if (year < 1981)
                return myList;

            // Each crop year returned by getCropYears(Guid.Empty, year) supplies the test it
            // points at.
            List<CropYears> yrs = SnapPlus.GetData.Data.getCropYears(Guid.Empty, year);
            if (yrs.Count == 0)
            {
                List<SoilTests> testList = SnapPlus.GetData.Data.getSoilTests(Guid.Empty, year);
                foreach (SoilTests test in testList)
                {
                    Fields fld = SnapPlus.GetData.Data.getFieldByID(test.farmID, test.fieldID);
                    if (fld.ID.Equals(Guid.Empty))
                        continue;
                    string name = fld.Name;
                    double myb = test.AvgpH;
                    if (myList.IndexOf(name) < 0)
                    {
                        if (oper == 0 && myb != val)
                            myList.Add(name);
                        else if (oper == 1 && myb < val)
                            myList.Add(name);
                        else if (oper == 2 && myb <= val)
                            myList.Add(name);
                        else if (oper == 3 && myb == val)
                            myList.Add(name);
                        else if (oper == 4 && myb >= val)
                            myList.Add(name);
                        else if (oper == 5 && myb > val)
                            myList.Add(name);
                    }
                }
            }
            foreach (CropYears yr in yrs)
            {
                // Lookups that return an object with an empty ID are skipped, as are averages at
                // or below -9999.
                SoilTests test = SnapPlus.GetData.Data.getSoilTestByID(yr.farmID, yr.fieldID, yr.soilTestID);
                if (test.ID.Equals(Guid.Empty))
                    continue;
                Fields fld = SnapPlus.GetData.Data.getFieldByID(yr.farmID, yr.fieldID);
                if (fld.ID.Equals(Guid.Empty))
                    continue;
                string name = fld.Name;
                double myb = test.AvgpH;
                if (myb <= -9999)
                    continue;
                if (myList.IndexOf(name) < 0)
                {
                    if (oper == 0 && myb != val)
                        myList.Add(name);
                    else if (oper == 1 && myb < val)
                        myList.Add(name);
                    else if (oper == 2 && myb <= val)
                        myList.Add(name);
                    else if (oper == 3 && myb == val)
                        myList.Add(name);
                    else if (oper == 4 && myb >= val)
                        myList.Add(name);
                    else if (oper == 5 && myb > val)
                        myList.Add(name);
                }
            }
            myList.Sort();
            return myList;
        }

        /// <summary>
        /// Same selection as getSelectedFieldsSoilTestPH, compared on AvgP. Here the fallback path
        /// also skips averages at or below -9999.
        /// </summary>
        public List<string> getSelectedFieldsSoilTestP(int oper, double val, int year)
        {
            List<string> myList = new List<string>();
            if (year < 1981)
                return myList;

            List<CropYears> yrs = SnapPlus.GetData.Data.getCropYears(Guid.Empty, year);
            if (yrs.Count == 0)
            {
                List<SoilTests> testList = SnapPlus.GetData.Data.getSoilTests(Guid.Empty, year);
                foreach (SoilTests test in testList)
                {
                    Fields fld = SnapPlus.GetData.Data.getFieldByID(test.farmID, test.fieldID);
                    if (fld.ID.Equals(Guid.Empty))
                        continue;
                    string name = fld.Name;
                    double myb = test.AvgP;
                    if (myb <= -9999)
                        continue;
                    if (myList.IndexOf(name) < 0)
                    {
                        if (oper == 0 && myb != val)
                            myList.Add(name);
                        else if (oper == 1 && myb < val)
                            myList.Add(name);
                        else if (oper == 2 && myb <= val)
                            myList.Add(name);
                        else if (oper == 3 && myb == val)
                            myList.Add(name);
                        else if (oper == 4 && myb >= val)
                            myList.Add(name);
                        else if (oper == 5 && myb > val)
                            myList.Add(name);
                    }
                }
            }
            foreach (CropYears yr in yrs)
            {
                SoilTests test = SnapPlus.GetData.Data.getSoilTestByID(yr.farmID, yr.fieldID, yr.soilTestID);
                if (test.ID.Equals(Guid.Empty))
                    continue;
                Fields fld = SnapPlus.GetData.Data.getFieldByID(yr.farmID, yr.fieldID);
                if (fld.ID.Equals(Guid.Empty))
                    continue;
                string name = fld.Name;
                double myb = test.AvgP;
                if (myb <= -9999)
                    continue;
                if (myList.IndexOf(name) < 0)
                {
                    if (oper == 0 && myb != val)
                        myList.Add(name);
                    else if (oper == 1 && myb < val)
                        myList.Add(name);
                    else if (oper == 2 && myb <= val)
                        myList.Add(name);
                    else if (oper == 3 && myb == val)
                        myList.Add(name);
                    else if (oper == 4 && myb >= val)
                        myList.Add(name);
                    else if (oper == 5 && myb > val)
                        myList.Add(name);
                }
            }
            myList.Sort();
            return myList;
        }

        /// <summary>
        /// Same selection as getSelectedFieldsSoilTestP, compared on AvgK.
        /// </summary>
        public List<string> getSelectedFieldsSoilTestK(int oper, double val, int year)
        {
            List<string> myList = new List<string>();
            if (year < 1981)
                return myList;

            List<CropYears> yrs = SnapPlus.GetData.Data.getCropYears(Guid.Empty, year);
            if (yrs.Count == 0)
            {
                List<SoilTests> testList = SnapPlus.GetData.Data.getSoilTests(Guid.Empty, year);
                foreach (SoilTests test in testList)
                {
                    Fields fld = SnapPlus.GetData.Data.getFieldByID(test.farmID, test.fieldID);
                    if (fld.ID.Equals(Guid.Empty))
                        continue;
                    string name = fld.Name;
                    double myb = test.AvgK;
                    if (myb <= -9999)
                        continue;
                    if (myList.IndexOf(name) < 0)
                    {
                        if (oper == 0 && myb != val)
                            myList.Add(name);
                        else if (oper == 1 && myb < val)
                            myList.Add(name);
                        else if (oper == 2 && myb <= val)
                            myList.Add(name);
                        else if (oper == 3 && myb == val)
                            myList.Add(name);
                        else if (oper == 4 && myb >= val)
                            myList.Add(name);
                        else if (oper == 5 && myb > val)
                            myList.Add(name);
                    }
                }
            }
            foreach (CropYears yr in yrs)
            {
                SoilTests test = SnapPlus.GetData.Data.getSoilTestByID(yr.farmID, yr.fieldID, yr.soilTestID);
                if (test.ID.Equals(Guid.Empty))
                    continue;
                Fields fld = SnapPlus.GetData.Data.getFieldByID(yr.farmID, yr.fieldID);
                if (fld.ID.Equals(Guid.Empty))
                    continue;
                string name = fld.Name;
                double myb = test.AvgK;
                if (myb <= -9999)
                    continue;
                if (myList.IndexOf(name) < 0)
                {
                    if (oper == 0 && myb != val)
                        myList.Add(name);
                    else if (oper == 1 && myb < val)
                        myList.Add(name);
                    else if (oper == 2 && myb <= val)
                        myList.Add(name);
                    else if (oper == 3 && myb == val)
                        myList.Add(name);
                    else if (oper == 4 && myb >= val)
                        myList.Add(name);
                    else if (oper == 5 && myb > val)
                        myList.Add(name);
                }
            }
            myList.Sort();
            return myList;
        }

        /// <summary>
        /// Averages sampleList onto soilTest without touching the store or the grid. It is static,
        /// so it can average a test other than the selected one. With no samples, the averages
        /// listed below and SampleDensity are set to 0 and false is returned. Otherwise each column
        /// is averaged over its positive values only, P and K may lose their highest values, the
        /// results are rounded onto soilTest, and true is returned.
        /// </summary>
        public static bool DoSoilTestAverageCalcs(List<SoilTestSamples> sampleList, Fields theField, bool is2013Version, ref SoilTests soilTest)
        {
            int count = (int)sampleColumns.sample_Size;
            if (sampleList.Count <= 0)
            {
                soilTest.SampleDensity = 0;
                soilTest.AvgP_Raw = 0;
                soilTest.AvgpH = 0;
                soilTest.AvgOM = 0;
                soilTest.AvgP = 0;
                soilTest.AvgK = 0;
                soilTest.AvgCa = 0;
                soilTest.AvgMg = 0;
                soilTest.AvgCEC = 0;
                soilTest.AvgB = 0;
                soilTest.AvgMn = 0;
                soilTest.AvgZn = 0;
                soilTest.AvgS = 0;
                soilTest.AvgCu = 0;
                soilTest.AvgFe = 0;
                return false;
            }

            // psortednums and ksortednums hold one P and one K value per sample, zeros included,
            // so after sorting their last entries are the largest values.
            double[] psortednums = new double[sampleList.Count];
            double[] ksortednums = new double[sampleList.Count];
            double[] topsortednums = new double[sampleList.Count];

            double[] res = new double[count];
            double[] tot = new double[count];
            int[] cnts = new int[count];
            int total = 0;

            for (int i = 0; i < sampleList.Count; i++)
            {
                double[] sample = getSoilSampleArray(sampleList[i]);
                total++;
                double myValue = 0;
                for (int j = 0; j < sample.Length; j++)
                {
                    myValue = sample[j];
                    // Only positive values add to a column's total and count. A zero or negative
                    // value is treated as missing for that column, so a sample without Zn does not
                    // pull the Zn average down.
                    if (myValue > 0)
                    {
                        tot[j] += myValue;
                        cnts[j]++;
                    }
                    if (j == (int)sampleColumns.sample_P)
                        psortednums[i] = myValue;
                    if (j == (int)sampleColumns.sample_K)
                        ksortednums[i] = myValue;
                    if (j == (int)sampleColumns.sample_BpH)
                        topsortednums[i] = myValue;
                }
            }
            Fields fld = theField;
            double acres = fld.Acres;
            double theDensity = 0;
            // Density is the count of all samples, zeros included, divided by the field's acres:
            // 12 samples on a 40-acre field give 0.3. A field with no acres gets 0.
            if (acres > 0 && total > 0)
                theDensity = total / acres;
            soilTest.SampleDensity = Math.Round(theDensity, 3, MidpointRounding.AwayFromZero);
            for (int i = 0; i < count; i++)
            {
                if (cnts[i] > 0)
                    res[i] = tot[i] / cnts[i];
                else
                    res[i] = 0;
            }
            // AvgP_Raw keeps the untrimmed P mean, and myK the untrimmed K mean, because the
            // trimming below changes res.
            soilTest.AvgP_Raw = res[(int)sampleColumns.sample_P];
            double myK = res[(int)sampleColumns.sample_K];
            Array.Sort(psortednums);
            int j2 = (int)sampleColumns.sample_P;
            double j2limit = 35;
            double j2diff = 5;
            // For tests from 2013 on, P is trimmed only when its raw mean is at most 35; older
            // tests go straight to the count check. With 3 or 4 positive values, the largest is
            // dropped if it exceeds the mean by more than 5. With 5 or more, the second largest
            // may follow, compared with the new mean. Example: 10, 11, 12, 13, 40, 45 average
            // 21.83; 45 exceeds 26.83 and is dropped (mean 17.2), then 40 exceeds 22.2 and is
            // dropped (mean 11.5).
            if (!is2013Version || soilTest.AvgP_Raw <= j2limit)
            {
                // Fewer than 3 positive values are kept as they are.
                switch (cnts[j2])
                {
                    case 0:
                    case 1:
                    case 2:
                        break;
                    case 3:
                    case 4:
                        {
                            double max = psortednums[psortednums.Length - 1];
                            if (max > res[j2] + j2diff)
                            {
                                tot[j2] -= max;
                                cnts[j2] -= 1;
                                res[j2] = tot[j2] / cnts[j2];
                            }
                        }
                        break;
                    default:
                        {
                            double max1 = psortednums[psortednums.Length - 1];
                            if (max1 > res[j2] + j2diff)
                            {
                                tot[j2] -= max1;
                                cnts[j2]--;
                                res[j2] = tot[j2] / cnts[j2];
                                max1 = psortednums[psortednums.Length - 2];
                                if (max1 > res[j2] + j2diff)
                                {
                                    tot[j2] -= max1;
                                    cnts[j2] -= 1;
                                    res[j2] = tot[j2] / cnts[j2];
                                }
                            }
                        }
                        break;
                }
            }

            Array.Sort(ksortednums);
            j2 = (int)sampleColumns.sample_K;
            double j2limit2 = 175;
            double j2diff2 = 20;
            // K follows the same steps with a raw-mean limit of 175 and a margin of 20. For
            // example, 100, 110, 120 and 200 average 132.5; 200 exceeds 152.5 and is dropped,
            // leaving a mean of 110.
            if (!is2013Version || myK <= j2limit2)
            {
                switch (cnts[j2])
                {
                    case 0:
                    case 1:
                    case 2:
                        break;
                    case 3:
                    case 4:
                        {
                            double max = ksortednums[ksortednums.Length - 1];
                            if (max > res[j2] + j2diff2)
                            {
                                tot[j2] -= max;
                                cnts[j2] -= 1;
                                res[j2] = tot[j2] / cnts[j2];
                            }
                        }
                        break;
                    default:
                        {
                            double max1 = ksortednums[ksortednums.Length - 1];
                            if (max1 > res[j2] + j2diff2)
                            {
                                tot[j2] -= max1;
                                cnts[j2]--;
                                res[j2] = tot[j2] / cnts[j2];
                                max1 = ksortednums[ksortednums.Length - 2];
                                if (max1 > res[j2] + j2diff2)
                                {
                                    tot[j2] -= max1;
                                    cnts[j2] -= 1;
                                    res[j2] = tot[j2] / cnts[j2];
                                }
                            }
                        }
                        break;
                }
            }

            // Rounding is away from zero: pH and OM to one place, P and K to whole numbers,
            // everything else to three places. A P mean of 11.5 is stored as 12.
            soilTest.AvgpH = Math.Round(res[(int)sampleColumns.sample_pH], 1, MidpointRounding.AwayFromZero);
            soilTest.AvgOM = Math.Round(res[(int)sampleColumns.sample_OM], 1, MidpointRounding.AwayFromZero);
            soilTest.AvgP = Math.Round(res[(int)sampleColumns.sample_P], 0, MidpointRounding.AwayFromZero);
            soilTest.AvgK = Math.Round(res[(int)sampleColumns.sample_K], 0, MidpointRounding.AwayFromZero);
            soilTest.AvgBpH = Math.Round(res[(int)sampleColumns.sample_BpH], 3, MidpointRounding.AwayFromZero);
            soilTest.AvgCa = Math.Round(res[(int)sampleColumns.sample_Ca], 3, MidpointRounding.AwayFromZero);
            soilTest.AvgMg = Math.Round(res[(int)sampleColumns.sample_Mg], 3, MidpointRounding.AwayFromZero);
            soilTest.AvgCEC = Math.Round(res[(int)sampleColumns.sample_CEC], 3, MidpointRounding.AwayFromZero);
            soilTest.AvgB = Math.Round(res[(int)sampleColumns.sample_B], 3, MidpointRounding.AwayFromZero);
            soilTest.AvgMn = Math.Round(res[(int)sampleColumns.sample_Mn], 3, MidpointRounding.AwayFromZero);
            soilTest.AvgZn = Math.Round(res[(int)sampleColumns.sample_Zn], 3, MidpointRounding.AwayFromZero);
            soilTest.AvgS = Math.Round(res[(int)sampleColumns.sample_S], 3, MidpointRounding.AwayFromZero);
            soilTest.AvgCu = Math.Round(res[(int)sampleColumns.sample_Cu], 3, MidpointRounding.AwayFromZero);
            soilTest.AvgFe = Math.Round(res[(int)sampleColumns.sample_Fe], 3, MidpointRounding.AwayFromZero);
            return true;
        }

        /// <summary>
        /// Copies the 14 measured values of a sample into an array in sampleColumns order, so the
        /// averaging loops can index it by column.
        /// </summary>
        static public double[] getSoilSampleArray(SoilTestSamples samp)
        {
            double[] myList = new double[14];
            for (int i = 0; i < 14; i++)
            {
                switch (i)
                {
                    case (int)sampleColumns.sample_pH:
                        myList[i] = samp.pH;
                        break;
                    case (int)sampleColumns.sample_OM:
                        myList[i] = samp.OM;
                        break;
                    case (int)sampleColumns.sample_P:
                        myList[i] = samp.P;
                        break;
                    case (int)sampleColumns.sample_K:
                        myList[i] = samp.K;
                        break;
                    case (int)sampleColumns.sample_BpH:
                        myList[i] = samp.BpH;
                        break;
                    case (int)sampleColumns.sample_Ca:
                        myList[i] = samp.Ca;
                        break;
                    case (int)sampleColumns.sample_Mg:
                        myList[i] = samp.Mg;
                        break;
                    case (int)sampleColumns.sample_CEC:
                        myList[i] = samp.CEC;
                        break;
                    case (int)sampleColumns.sample_B:
                        myList[i] = samp.B;
                        break;
                    case (int)sampleColumns.sample_Mn:
                        myList[i] = samp.Mn;
                        break;
                    case (int)sampleColumns.sample_Zn:
                        myList[i] = samp.Zn;
                        break;
                    case (int)sampleColumns.sample_S:
                        myList[i] = samp.S;
                        break;
                    case (int)sampleColumns.sample_Cu:
                        myList[i] = samp.Cu;
                        break;
                    case (int)sampleColumns.sample_Fe:
                        myList[i] = samp.Fe;
                        break;
                }
            }
            return myList;
        }
       
        /// <summary>
        /// Saves the grid samples first, so samples not yet in the store are added before
        /// AverageSoilTest reads samples through GetData. Then it averages the selected test with
        /// doSave on.
        /// </summary>
        public bool CalculateAverages()
        {
            saveCurrentSoilTestSamples();
            SoilTests test = getCurrentSoilTest();
            return AverageSoilTest(test.farmID, test.fieldID, test.ID, true);
        }

        /// <summary>
        /// Returns the 4-digit year of the sampling which will be used for the first year of 
        /// soil test validity
        /// </summary>
        /// <param name="theTestDate"></param>
        /// <returns></returns>
        public int getFirstValidYear(string theTestDate)
        {
            // A test taken in June or later counts from the next year, and an earlier month from
            // its own year: July of year Y gives Y+1, May gives Y. Parsing follows the current
            // culture, and an unparsable date gives -1.
            int ret = -1;
            DateTime testDate;
            if (DateTime.TryParse(theTestDate, out testDate))
            {
                if (testDate.Month > 5)
                    testDate = testDate.AddYears(1);
                ret = testDate.Year;
            }
            else
                ret = -1;
            return ret;
        }

        /// <summary>
        /// Same rule for the test in row index. An out-of-range row gives -1.
        /// </summary>
        public int getFirstValidYear(int index)
        {
            if (index < 0 || index >= GridDataSource.Count)
                return -1;
            string theTestDate = GridDataSource[index].TestDate;
            return getFirstValidYear(theTestDate);
        }

        /// <summary>
        /// Recomputes one test's stored averages from its valid samples in the store, then saves.
        /// The field, its plans and the test must all be found. With doSave false, it also skips
        /// inactive fields and tests no crop year uses from the plan's start year on; both modes
        /// save. Returns true after saving, and also returns true without saving when the test has
        /// no valid samples.
        /// </summary>
        public bool AverageSoilTest(Guid farmID, Guid fieldID, Guid testID, bool doSave)
        {
            bool returnval = false;

            Fields fld = SnapPlus.GetData.Data.getFieldByID(farmID, fieldID);
            if (fld.ID.Equals(Guid.Empty))
                return returnval;

            FieldPlans plans = SnapPlus.GetData.Data.getFieldPlans(farmID, fieldID);
            if (plans.ID.Equals(Guid.Empty))
                return returnval;

            SoilTests test = SnapPlus.GetData.Data.getSoilTestByID(farmID, fieldID, testID);
            if (test.ID.Equals(Guid.Empty))
                return returnval;

            if (!doSave)
            {
                // Don't average every OTHER soil test in main display
                if (!fld.IsActive)
                    return returnval;
                // Searches DataAccess.CropYearsList across all fields, matching on the soil test
                // ID.
                CropYears crop = DataAccess.Data.CropYearsList.Find(c => c.CropYear >= plans.StartYear && c.soilTestID.Equals(test.ID));
                if (crop == null)
                    return returnval;
            }
            int firstYear = getFirstValidYear(test.TestDate);
            // Rejects the 1980 placeholder date from getCurrentSoilTest and any unparsable date,
            // which gives -1.
            if (firstYear <= 1980)
                return returnval;
            DateTime tstDate;
            if (!DateTime.TryParse(test.TestDate, out tstDate))
                return returnval;
            // Tests dated 2013 or later turn on the raw-mean limits in the P and K trimming.
            bool is2013Version = (tstDate.Year >= 2013);

            List<SoilTestSamples> sampleList = SnapPlus.GetData.Data.getValidSoilSamplesList(farmID, fieldID, testID);

            // No valid samples: the zeroed averages stay on the test object, which is not saved
            // here, and the method still reports success.
            if (!DoSoilTestAverageCalcs(sampleList, fld, is2013Version, ref test))
                return true;

            bool isDirty = false;
            SoilTests oldTest = new SoilTests();
            oldTest.IsDirty = false;
            // A dirty test is copied into oldTest with IsDirty cleared, so the block after the
            // save can tell whether assigning averages to the copy marks it dirty again.
            if (test.IsDirty)
            {
                isDirty = test.IsDirty;
                SnapPlus.Utility.Classes.CopyTo(test, oldTest);
                oldTest.IsDirty = false;
            }

            test.FirstValidYear = firstYear;

            List<SoilTests> myList = SnapPlus.GetData.Data.getSoilTests(test.farmID, test.fieldID);
            // With exactly one test for the field, every crop year of the field is pointed at it,
            // replacing any earlier link.
            if (myList.Count == 1 )
            {
                List<CropYears> yrs = SnapPlus.GetData.Data.getCropYears(test.farmID, test.fieldID);
                foreach (CropYears yr in yrs)
                {
                    yr.soilTestDate = myList[0].TestDate;
                    yr.soilTestID = myList[0].ID;
                }
            }
            
            DataAccess.Data.Save(false);

            // After saving, a test that is still dirty queues its field through
            // AddToChangedFields. This happens directly when the test was not dirty before;
            // otherwise it happens only when copying the averages into oldTest leaves oldTest
            // dirty.
            if (test.IsDirty)
                if (isDirty)
                {
                    oldTest.FirstValidYear = test.FirstValidYear;
                    oldTest.AvgpH = test.AvgpH;
                    oldTest.AvgOM = test.AvgOM;
                    oldTest.AvgP = test.AvgP;
                    oldTest.AvgK = test.AvgK;
                    oldTest.AvgBpH = test.AvgBpH;
                    oldTest.AvgCa = test.AvgCa;
                    oldTest.AvgMg = test.AvgMg;
                    oldTest.AvgCEC = test.AvgCEC;
                    oldTest.AvgB = test.AvgB;
                    oldTest.AvgMn = test.AvgMn;
                    oldTest.AvgZn = test.AvgZn;
                    oldTest.AvgS = test.AvgS;
                    oldTest.AvgCu = test.AvgCu;
                    oldTest.AvgFe = test.AvgFe;
                    if (oldTest.IsDirty)
                        FieldsTab.Data.AddToChangedFields(fld);
                }
                else
                    FieldsTab.Data.AddToChangedFields(fld);

            DataAccess.Data.Save(false);
            returnval = true;
            return returnval;
        }

        /// <summary>
        /// Used by DisplaySamplesDropped: averages the selected test from GridDataSourceSamples
        /// rather than the store, and lists each dropped value in MyPairs as (2, value) for P or
        /// (1, value) for K. It uses the same positive-only means, trimming and rounding as
        /// DoSoilTestAverageCalcs, writes the results onto the selected test, saves, and queues the
        /// field. Returns false for a missing field or test, a rejected date, no samples, or a
        /// logged exception.
        /// </summary>
        private bool AverageSoilTest(out List<Tuple<int, double>> MyPairs)
        {
            MyPairs = new List<Tuple<int, double>>();

            bool returnval = false;

            SoilTests test = Data.getCurrentSoilTest();
            Guid farmID = test.farmID;
            Guid fieldID = test.fieldID;
            Guid testID = test.ID;

            Fields fld = SnapPlus.GetData.Data.getFieldByID(farmID, fieldID);
            if (fld.ID.Equals(Guid.Empty))
                return returnval;

            // Grid samples are read as they stand, so values not yet saved are included.
            List<SoilTestSamples> myList = Data.GridDataSourceSamples.ToList();

            if (test.ID.Equals(Guid.Empty))
                return returnval;

            int firstYear = getFirstValidYear(test.TestDate);
            if (firstYear <= 1980)
                return returnval;
            DateTime tstDate;
            if (!DateTime.TryParse(test.TestDate, out tstDate))
                return returnval;
            bool is2013Version = (tstDate.Year >= 2013);

            List<int> ndxs = new List<int>();
            int sampleCount = myList.Count;
            // No samples: the selected test's averages are zeroed and false is returned, so
            // DisplaySamplesDropped marks nothing.
            if (sampleCount <= 0)
            {
                test.SampleDensity = 0;
                test.AvgP_Raw = 0;
                test.AvgpH = 0;
                test.AvgOM = 0;
                test.AvgP = 0;
                test.AvgK = 0;
                test.AvgCa = 0;
                test.AvgMg = 0;
                test.AvgCEC = 0;
                test.AvgB = 0;
                test.AvgMn = 0;
                test.AvgZn = 0;
                test.AvgS = 0;
                test.AvgCu = 0;
                test.AvgFe = 0;
                return returnval;
            }

            double[] psortednums = new double[myList.Count];
            double[] ksortednums = new double[myList.Count];
            double[] topsortednums = new double[myList.Count];

            double[] res = new double[(int)sampleColumns.sample_Size];
            double[] tot = new double[(int)sampleColumns.sample_Size];
            int[] cnts = new int[(int)sampleColumns.sample_Size];
            int total = 0;
            
            for (int i = 0; i < myList.Count; i++)
            {
                double[] sample = getSoilSampleArray(myList[i]);
                total++;
                double myValue = 0;
                for (int j = 0; j < sample.Length; j++)
                {
                    myValue = sample[j];
                    if (myValue > 0)
                    {
                        tot[j] += myValue;
                        cnts[j]++;
                    }
                    if (j == (int)sampleColumns.sample_P)
                        psortednums[i] = myValue;
                    if (j == (int)sampleColumns.sample_K)
                        ksortednums[i] = myValue;
                    if (j == (int)sampleColumns.sample_BpH)
                        topsortednums[i] = myValue;
                }
            }

            double acres = fld.Acres;
            double theDensity = 0;
            if (acres > 0 && total > 0)
                theDensity = total / acres;

            try
            {
                // Wrapped so that a failure here shows a message box and averaging continues.
                test.SampleDensity = Math.Round(theDensity, 3, MidpointRounding.AwayFromZero);
            }
            catch (Exception exx)
            {
                MessageBox.Show(exx.Message + "\r\n\r\n" + exx.StackTrace);
            }

            for (int i = 0; i < (int)sampleColumns.sample_Size; i++)
            {
                if (cnts[i] > 0)
                    res[i] = tot[i] / cnts[i];
                else
                    res[i] = 0;
            }

            // Set before trimming, so it holds the untrimmed P mean.
            test.AvgP_Raw = res[(int)sampleColumns.sample_P];
            double myK = res[(int)sampleColumns.sample_K];

            
            try
            {
                Array.Sort(psortednums);
                int j = (int)sampleColumns.sample_P;
                double jlimit = 35;
                double jdiff = 5;
                if (!is2013Version || test.AvgP_Raw <= jlimit)
                {
                    switch (cnts[j])
                    {
                        case 0:
                        case 1:
                        case 2:
                            break;
                        case 3:
                        case 4:
                            {
                                double max = psortednums[psortednums.Length - 1];
                                if (max > res[j] + jdiff)
                                {
                                    tot[j] -= max;
                                    cnts[j]--;
                                    res[j] = tot[j] / cnts[j];
                                    // A dropped value is reported only when some grid sample holds
                                    // exactly that P value; DisplaySamplesDropped later uses the
                                    // same exact match to find the row.
                                    int pos = myList.FindIndex((Item) => Item.P.Equals(max));
                                    if (pos >= 0)
                                    {
                                        Tuple<int, double> val = new Tuple<int, double>((int)sampleColumns.sample_P, max);
                                        MyPairs.Add(val);
                                    }
                                }
                            }
                            break;
                        default:
                            {
                                double max = psortednums[psortednums.Length - 1];
                                if (max > res[j] + jdiff)
                                {
                                    tot[j] -= max;
                                    cnts[j]--;
                                    res[j] = tot[j] / cnts[j];
                                    int pos = myList.FindIndex((Item) => Item.P.Equals(max));
                                    if (pos >= 0)
                                    {
                                        Tuple<int, double> val = new Tuple<int, double>((int)sampleColumns.sample_P, max);
                                        MyPairs.Add(val);
                                    }
                                    // With 5 or more positive values, the second largest is
                                    // compared with the mean left after the first drop.
                                    max = psortednums[psortednums.Length - 2];
                                    if (max > res[j] + jdiff)
                                    {
                                        tot[j] -= max;
                                        cnts[j]--;
                                        res[j] = tot[j] / cnts[j];
                                        pos = myList.FindIndex((Item) => Item.P.Equals(max));
                                        if (pos >= 0)
                                        {
                                            Tuple<int, double> val = new Tuple<int, double>((int)sampleColumns.sample_P, max);
                                            MyPairs.Add(val);
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }

                Array.Sort(ksortednums);
                j = (int)sampleColumns.sample_K;
                double jlimit2 = 175; 
                double jdiff2 = 20;
                if (!is2013Version || myK <= jlimit2)
                {
                    switch (cnts[j])
                    {
                        case 0:
                        case 1:
                        case 2:
                            break;
                        case 3:
                        case 4:
                            {
                                double max = ksortednums[ksortednums.Length - 1];
                                if (max > res[j] + jdiff2)
                                {
                                    tot[j] -= max;
                                    cnts[j]--;
                                    res[j] = tot[j] / cnts[j];
                                    int pos = myList.FindIndex((Item) => Item.K.Equals(max));
                                    if (pos >= 0)
                                    {
                                        // K entries use 1 as Item1, and DisplaySamplesDropped
                                        // sends any Item1 other than 2 to the K column.
                                        Tuple<int, double> val = new Tuple<int, double>(1, max);
                                        MyPairs.Add(val);
                                    }
                                }
                            }
                            break;
                        default:
                            {
                                double max = ksortednums[ksortednums.Length - 1];
                                if (max > res[j] + jdiff2)
                                {
                                    tot[j] -= max;
                                    cnts[j]--;
                                    res[j] = tot[j] / cnts[j];
                                    int pos = myList.FindIndex((Item) => Item.K.Equals(max));
                                    if (pos >= 0)
                                    {
                                        Tuple<int, double> val = new Tuple<int, double>(1, max);
                                        MyPairs.Add(val);
                                    }
                                    max = ksortednums[ksortednums.Length - 2];
                                    if (max > res[j] + jdiff2)
                                    {
                                        tot[j] -= max;
                                        cnts[j]--;
                                        res[j] = tot[j] / cnts[j];
                                        pos = myList.FindIndex((Item) => Item.K.Equals(max));
                                        if (pos >= 0)
                                        {
                                            Tuple<int, double> val = new Tuple<int, double>(1, max);
                                            MyPairs.Add(val);
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
                bool isDirty = false;
                SoilTests oldTest = new SoilTests();
                oldTest.IsDirty = false;
                if (test.IsDirty)
                {
                    isDirty = test.IsDirty;
                    SnapPlus.Utility.Classes.CopyTo(test, oldTest);
                    oldTest.IsDirty = false;
                }
                // The results are written onto the object returned by getCurrentSoilTest, which is
                // the bound grid row when one is selected.
                test.FirstValidYear = firstYear;
                test.AvgpH = Math.Round(res[(int)sampleColumns.sample_pH], 1, MidpointRounding.AwayFromZero);
                test.AvgOM = Math.Round(res[(int)sampleColumns.sample_OM], 1, MidpointRounding.AwayFromZero);
                test.AvgP = Math.Round(res[(int)sampleColumns.sample_P], 0, MidpointRounding.AwayFromZero);
                test.AvgK = Math.Round(res[(int)sampleColumns.sample_K], 0, MidpointRounding.AwayFromZero);
                test.AvgBpH = Math.Round(res[(int)sampleColumns.sample_BpH], 3, MidpointRounding.AwayFromZero);
                test.AvgCa = Math.Round(res[(int)sampleColumns.sample_Ca], 3, MidpointRounding.AwayFromZero);
                test.AvgMg = Math.Round(res[(int)sampleColumns.sample_Mg], 3, MidpointRounding.AwayFromZero);
                test.AvgCEC = Math.Round(res[(int)sampleColumns.sample_CEC], 3, MidpointRounding.AwayFromZero);
                test.AvgB = Math.Round(res[(int)sampleColumns.sample_B], 3, MidpointRounding.AwayFromZero);
                test.AvgMn = Math.Round(res[(int)sampleColumns.sample_Mn], 3, MidpointRounding.AwayFromZero);
                test.AvgZn = Math.Round(res[(int)sampleColumns.sample_Zn], 3, MidpointRounding.AwayFromZero);
                test.AvgS = Math.Round(res[(int)sampleColumns.sample_S], 3, MidpointRounding.AwayFromZero);
                test.AvgCu = Math.Round(res[(int)sampleColumns.sample_Cu], 3, MidpointRounding.AwayFromZero);
                test.AvgFe = Math.Round(res[(int)sampleColumns.sample_Fe], 3, MidpointRounding.AwayFromZero);
                DataAccess.Data.Save(false);

                if (test.IsDirty)
                    if (isDirty)
                    {
                        oldTest.FirstValidYear = test.FirstValidYear;
                        oldTest.AvgpH = test.AvgpH;
                        oldTest.AvgOM = test.AvgOM;
                        oldTest.AvgP = test.AvgP;
                        oldTest.AvgK = test.AvgK;
                        oldTest.AvgBpH = test.AvgBpH;
                        oldTest.AvgCa = test.AvgCa;
                        oldTest.AvgMg = test.AvgMg;
                        oldTest.AvgCEC = test.AvgCEC;
                        oldTest.AvgB = test.AvgB;
                        oldTest.AvgMn = test.AvgMn;
                        oldTest.AvgZn = test.AvgZn;
                        oldTest.AvgS = test.AvgS;
                        oldTest.AvgCu = test.AvgCu;
                        oldTest.AvgFe = test.AvgFe;
                        if (oldTest.IsDirty)
                            FieldsTab.Data.AddToChangedFields(fld);
                    }
                    else
                        FieldsTab.Data.AddToChangedFields(fld);

                returnval = true;
            }
            catch (Exception exce)
            {
                Syslog.Log.WriteEntry(exce.Message, "SoilTestsTab AverageSoilTest()", Syslog.Log.Error);
            }

            return returnval;
        }

        /// <summary>
        /// Does nothing unless loadingCompleteSoilTests is set. When the test's field is found and
        /// the test has samples and positive K, OM, P and pH averages, crop years from
        /// FirstValidYear to 30 years later are pointed at this test if it starts later than the
        /// test they use. The test is then queued for AverageSoilTests, once per ID.
        /// </summary>
        public void AddSoilTestChanged(SoilTests obj)
        {
            if (!loadingCompleteSoilTests)
                return;

            Fields fld = SnapPlus.GetData.Data.getFieldByID(obj.farmID, obj.fieldID);
            List<SoilTestSamples> samples = SnapPlus.GetData.Data.getSoilSamples(obj.farmID, obj.fieldID, obj.ID);
            if (fld != null && !fld.ID.Equals(Guid.Empty) && samples.Count > 0)
            {
                if (obj.AvgK > 0 && obj.AvgOM > 0 && obj.AvgP > 0 && obj.AvgpH > 0)
                {
                    List<CropYears> years = SnapPlus.GetData.Data.getCropYears(obj.farmID, obj.fieldID, obj.FirstValidYear, obj.FirstValidYear + 30);
                    foreach (CropYears cps in years)
                    {
                        // Example: a crop year using a test taken in March of year Y (first valid
                        // year Y) moves to this test if this one was taken in August of Y+1 (first
                        // valid year Y+2). A crop year whose date does not parse gives -1, so any
                        // positive FirstValidYear replaces it.
                        int bestFirstValidYear = Data.getFirstValidYear(cps.soilTestDate);
                        if (obj.FirstValidYear > bestFirstValidYear)
                        {
                            cps.soilTestDate = obj.TestDate;
                            cps.soilTestID = obj.ID;
                        }
                    }
                    SnapPlus.DataAccess.Data.Save(false);
                }
            }

            // Queued by ID rather than by object, so a second notice for the same test keeps the
            // object queued first.
            if (SoilTestIDsChanged.FindIndex(Item => Item.ID.Equals(obj.ID)) < 0)
                SoilTestIDsChanged.Add(obj);
        }

        /// <summary>
        /// Drains the queue: each queued test that getSoilTestCropYear links to a crop year goes
        /// through OnSoilTestsChanged and is removed. Tests with no such crop year stay queued for
        /// a later call.
        /// </summary>
        public int AverageSoilTests()
        {
            int cnt = 0;
            List<SoilTests> myList = new List<SoilTests>();
            foreach (SoilTests item in SoilTestIDsChanged)
            {
                CropYears cpy = SnapPlus.GetData.Data.getSoilTestCropYear(item);
                if (cpy == null || cpy.ID.Equals(Guid.Empty))
                    continue;
                myList.Add(item);
                OnSoilTestsChanged(item);

            }
            // Removal happens after the loop because a List cannot change while foreach enumerates
            // it.
            foreach (SoilTests cc in myList)
                SoilTestIDsChanged.Remove(cc);

            return cnt;
        }

        /// <summary>
        /// Averages every test returned by getSoilTests(Guid.Empty) in the skipping mode (doSave
        /// false), saves once more, clears the queue, and returns how many AverageSoilTest calls
        /// returned true.
        /// </summary>
        public int AverageAllSoilTests()
        {
            int cnt = 0;
            List<SoilTests> allTests = SnapPlus.GetData.Data.getSoilTests(Guid.Empty);
            foreach (SoilTests test in allTests)
            {
                if (AverageSoilTest(test.farmID, test.fieldID, test.ID, false))
                    cnt++;
            }
            SnapPlus.DataAccess.Data.Save(false);
            SoilTestIDsChanged.Clear();
            return cnt;
        }

        /// <summary>
        /// Adds the selected test to the store when IndexOfSoilTest does not find it, then saves
        /// pending SoilTests and returns the count from SaveToDatabase.
        /// </summary>
        public int saveCurrentSoilTest()
        {
            int loopit = 0;
            SoilTests test = getCurrentSoilTest();
            if (SnapPlus.GetData.Data.IndexOfSoilTest(test.farmID, test.ID) < 0)
                UpdateData.Data.AddToList(test, true);
            loopit = UpdateData.Data.SaveToDatabase(typeof(SoilTests));
            return loopit;
        }

        /// <summary>
        /// Same for every sample in the grid, then saves pending SoilTestSamples and returns that
        /// count.
        /// </summary>
        public int saveCurrentSoilTestSamples()
        {
            int loopit = 0;
            foreach (SoilTestSamples sample in GridDataSourceSamples)
                if (SnapPlus.GetData.Data.IndexOfSoilTestSample(sample.farmID, sample.ID) < 0)
                    UpdateData.Data.AddToList(sample, true);
            loopit = UpdateData.Data.SaveToDatabase(typeof(SoilTestSamples));
            return loopit;
        }

        /// <summary>
        /// Reacts to a changed test: sets the date on its linked crop years to the test's date,
        /// saves, then reruns models for the field. When the stored test or its samples are
        /// missing, all five model managers are invalidated instead. Otherwise models run for each
        /// positive average in the event arguments, so one call can run LimeRec, NutBal and
        /// Compliance several times and raise SoilTestsChanged more than once.
        /// </summary>
        public void OnSoilTestsChanged(SoilTests soilTest)
        {
            if (soilTest == null)
                return;
            Farms farm = SnapPlus.GetData.Data.getFarmByID(soilTest.farmID);
            if (farm == null)
                return;
            Fields field = SnapPlus.GetData.Data.getFieldByID(soilTest.farmID, soilTest.fieldID);
            if (field == null)
                return;

            int cnt = 0;
            List<CropYears> crops = SnapPlus.GetData.Data.getCropYears(soilTest.farmID, soilTest.fieldID);
            foreach (CropYears crop in crops)
            {
                // Only crop years already linked to this test are changed; their soilTestDate is
                // set to the test's current date.
                if (crop.soilTestID == soilTest.ID)
                {
                    crop.soilTestDate = soilTest.TestDate;
                    cnt++;
                }
            }
            SnapPlus.DataAccess.Data.Save(false);

            SoilTestsChangedEventArgs e = new SoilTestsChangedEventArgs(soilTest);

            RunModels runModels = new RunModels(SnapPlusSettings.SoilLossOnlyMode);
            // A forced update: the stored results were made from the old soil test values.
            runModels.ForceUpdate = ModelUpdateType.Force;

            // The test and its samples are read again from the store, so the choice below rests on
            // stored data rather than on the object passed in.
            SoilTests theTest = SnapPlus.GetData.Data.getSoilTestByID(farm.ID, field.ID, soilTest.ID);
            List<SoilTestSamples> myList = SnapPlus.GetData.Data.getSoilSamplesList(farm.ID, field.ID, soilTest.ID);

            if ((theTest == null || theTest.ID.Equals(Guid.Empty) || myList == null) || myList.Count == 0)
            {
                // Erosion model
                ErosionModelManager erme = new ErosionModelManager();

                // PI model
                PIModelManager piem = new PIModelManager();

                // NutBal model
                NutBalModelManager nbem = new NutBalModelManager();

                // LimeRec model
                LimeRecModelManager lrem = new LimeRecModelManager();

                // Compliance model
                ComplianceModelManager cmpm = new ComplianceModelManager();

                // Progress runs from 10 to 20, then "Done" with -1 ends the report.
                OnReportProgress(new ReportProgressEventArgs("Invalidate all Models for this field...", 10));
                erme.Invalidate(field);
                piem.Invalidate(field);

                OnReportProgress(new ReportProgressEventArgs("Invalidating nutrient recommendations...", 14));
                nbem.Invalidate(field);
                OnReportProgress(new ReportProgressEventArgs("Invalidated NutBal...", 16));

                lrem.Invalidate(field);
                OnReportProgress(new ReportProgressEventArgs("Invalidated LimeRec...", 18));

                cmpm.Invalidate(field);
                OnReportProgress(new ReportProgressEventArgs("Invalidated Compliance...", 20));

                OnReportProgress(new ReportProgressEventArgs("Done", -1));
                return;
            }

            // Failures in this block are logged and reported as "Non-Erosion model failed" without
            // stopping the later blocks. Exceptions from the blocks below reach the caller.
            if (e.AvgP > 0)
            {
                try
                {
                    OnReportProgress(new ReportProgressEventArgs("LimeRec model running...", 20));
                    runModels.RunLimeRecModel(farm, field);

                    OnReportProgress(new ReportProgressEventArgs("NutBal model running...", 30));
                    runModels.RunNutBalModel(farm, field);

                    OnReportProgress(new ReportProgressEventArgs("Compliance model running...", 40));
                    runModels.RunComplianceModel(farm, field);

                    OnReportProgress(new ReportProgressEventArgs("Invalidate PI...", 50));
                    PIModelManager piem = new PIModelManager();
                    piem.Invalidate(field);

                    if (SoilTestsChanged != null)
                    {
                        SoilTestsChanged(this, e);
                    }

                    OnReportProgress(new ReportProgressEventArgs("Done", -1));
                }
                catch (Exception theException)
                {
                    string errMsg = "Problem running Non-Erosion model: ";
                    OnReportProgress(new ReportProgressEventArgs("Non-Erosion model failed", -1));
                    Syslog.Log.WriteEntry(errMsg + theException.Message + theException.StackTrace, Syslog.Log.Error);
                }
            }

            // Besides the runs done for P, a positive OM also invalidates the erosion results.
            if (e.AvgOM > 0)
            {
                OnReportProgress(new ReportProgressEventArgs("LimeRec model running...", 20));
                runModels.RunLimeRecModel(farm, field);

                OnReportProgress(new ReportProgressEventArgs("NutBal model running...", 30));
                runModels.RunNutBalModel(farm, field);

                OnReportProgress(new ReportProgressEventArgs("Compliance model running...", 40));
                runModels.RunComplianceModel(farm, field);

                OnReportProgress(new ReportProgressEventArgs("Invalidate PI...", 50));
                PIModelManager piem = new PIModelManager();
                piem.Invalidate(field);

                OnReportProgress(new ReportProgressEventArgs("Invalidate Erosion...", 60));
                ErosionModelManager erme = new ErosionModelManager();
                erme.Invalidate(field);
            }

            if (e.AvgK > 0)
            {
                OnReportProgress(new ReportProgressEventArgs("NutBal model running...", 20));
                runModels.RunNutBalModel(farm, field);
            }

            // A positive pH or BpH reruns only LimeRec.
            if (e.AvgpH > 0 || e.AvgBpH > 0)
            {
                OnReportProgress(new ReportProgressEventArgs("LimeRec model running...", 30));
                runModels.RunLimeRecModel(farm, field);
            }

            // Reruns LimeRec and Compliance and raises SoilTestsChanged again.
            if (e.TestDate != null || e.TestDate != "")
            {
                OnReportProgress(new ReportProgressEventArgs("LimeRec model running...", 30));
                runModels.RunLimeRecModel(farm, field);

                OnReportProgress(new ReportProgressEventArgs("Compliance model running...", 40));
                runModels.RunComplianceModel(farm, field);

                if (SoilTestsChanged != null)
                {
                    SoilTestsChanged(this, e);
                }
            }

            // Every path that reaches here ends the report with "Done" and -1.
            OnReportProgress(new ReportProgressEventArgs("Done", -1));
        }

        /// <summary>
        /// The handler is copied to a local first, so an unsubscribe on another thread between the
        /// null check and the call cannot cause a null invocation.
        /// </summary>
        public void OnReportProgress(ReportProgressEventArgs e)
        {
            EventHandler<ReportProgressEventArgs> handler = ReportProgress;
            if (null != handler)
            {
                handler(this, e);
            }
        }
    }
}
