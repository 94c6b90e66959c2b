using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SnapPlus.DejaDAL;
using SnapPlus.Models.Exerciser;
using SnapPlus.Models.Exerciser.BatchProcesssing;
using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>
    /// Rules of the ModelsExerciser batch runs (SnapPlus.Models.Exerciser): comparing two batch result files, reading a
    /// crop definition row of a batch input workbook, the batch soils grid, See selections and the
    /// P trade tab.
    /// </summary>
    public class ModelsExerciserTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "snapplus-exerciser-" + Guid.NewGuid().ToString("N"));

        public ModelsExerciserTests()
        {
            Directory.CreateDirectory(dir);
            // The lookup version is process-wide; a model run of another class that throws between its
            // switch to 2009 and the restore can leave it there. The exerciser starts on the default, 2013.
            GetLookup.Data.A2809_VersionYear = 2013;
        }

        public void Dispose()
        {
            GetData.Data.CloseData();
            try { Directory.Delete(dir, true); } catch { }
        }

        [Fact]
        public void FileDiff_ReportsTheDifferingLineOfTwoResultFiles()
        {
            string header = "crop,cover,tillage,density,rotational,initialP,slope,OM,Erosion,SoilT,SolublePI,PI,SCI,ffCN,Contour\n";
            string file1 = Path.Combine(dir, "run_0_0_Dane_PnA_Plano.csv");
            string file2 = Path.Combine(dir, "run_0_0_Dane_PnA_Plano-2.csv");
            File.WriteAllText(file1, header + "CS,0001,25,2.0,3.0,1.1,5,0.2,2.5,0.3,80,0\nCS,0002,25,4.0,3.0,1.4,5,0.2,2.9,0.3,80,0\n");
            File.WriteAllText(file2, header + "CS,0001,25,2.0,3.0,1.1,5,0.2,2.5,0.3,80,0\nCS,0002,25,4.0,3.0,1.9,5,0.2,2.9,0.3,80,0\n");

            BatchValidate validator = new BatchValidate();
            Assert.True(validator.FileDiff(file1, file1, out int same, out List<int> none));
            Assert.False(validator.FileDiff(file1, file2, out int differences, out List<int> lines));

            Assert.Equal(1, differences);
            Assert.Equal(new List<int> { 3 }, lines);
        }

        /// <summary>Files with LF line ends that differ on two lines: each differing line is reported.</summary>
        [Fact]
        public void FileDiff_ReportsEachDifferingLineOfLfFiles()
        {
            string file1 = Path.Combine(dir, "run_a.csv");
            string file2 = Path.Combine(dir, "run_b.csv");
            File.WriteAllText(file1, "crop,PI\nCS,1.1\nCS,1.4\nCG,2.0\n");
            File.WriteAllText(file2, "crop,PI\nCS,1.1\nCS,1.9\nCG,2.5\n");

            Assert.False(new BatchValidate().FileDiff(file1, file2, out int differences, out List<int> lines));
            Assert.Equal(2, differences);
            Assert.Equal(new List<int> { 3, 4 }, lines);
        }

        [Fact]
        public void CropDefinition_RowWithMissingColumns_KeepsWhatItRead()
        {
            DataTable table = new DataTable();
            foreach (string column in new[] { "CropSystem", "CropName", "Tillage", "YieldGoal" })
                table.Columns.Add(column);
            DataRow row = table.Rows.Add("CG", "Corn grain", "Fall chisel", "150-170");

            CropDefinition crop = new CropDefinition(1, row);

            Assert.Equal("Corn grain", crop.CropName);
            Assert.Equal(160.0, crop.yieldMidRange);
            Assert.Equal(0, crop.LegumeCredit);
            Assert.Equal(0.0, crop.Nneeds);
        }

        /// <summary>
        /// In batch mode (the BatchFolder setting holding the batch inputs) the soils grid keeps one
        /// cell per column when a row's map symbol and soil series cells are replaced (Mono inserts a
        /// cell set through Cells[i] =): for the soils workbook's row and after a map symbol pick,
        /// whose series, slope length and OM land in their columns and in the row's record.
        /// </summary>
        [Fact]
        public void BatchSoilsGrid_KeepsOneCellPerColumnOnLoadAndAfterAMapSymbolPick()
        {
            string inputs = Path.Combine(dir, "Inputs");
            Directory.CreateDirectory(inputs);
            foreach (string name in new[] { "Batch Template.snapDb", "moses.Snap.gdb.orig", "moses.Snap.gdb", "SnapPlusLookupData.sqlite", "CropDefinitions.xlsx", "RotationDefinitions.xlsx" })
                File.WriteAllText(Path.Combine(inputs, name), "");
            WriteSheet(Path.Combine(inputs, "SoilDefinitions.xlsx"), new[] { "County", "Map Symbol", "Soil Series", "Slope Length", "Slope Min", "Slope", "Slope Max", "Initial P", "OM" },
                new[] { "Dane", "DnC2", "DODGE", "100", "6", "9", "12", "30", "2.8" });
            WriteSheet(Path.Combine(inputs, "RUSLE2_GDB_Soils.xlsx"), new[] { "path", "name", "data" }, new[] { @"soils\SSURGO\Dane County, Wisconsin\PnB PLANO", "PnB PLANO",
                "PnB PLANO</Filename><Name>ORGANIC_MATTER</Name><Data>3.20</Data><Name>NASIS_OM_REP_HOR_1</Name><Data>3.20</Data><Name>NASIS_COMPONENT_KEY</Name><Data>12345672</Data></Obj>" });
            var settings = (ApplicationSettingsBase)typeof(ModelsExerciser).Assembly.GetType("SnapPlus.Models.Exerciser.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["BatchFolder"] = dir;
            // "Do you intend to do a batch run": OK
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) => { if (Application.OpenForms.Cast<Form>().LastOrDefault() is Form top && !(top is ModelsExerciser)) top.DialogResult = DialogResult.OK; };
            timer.Start();
            try
            {
                using (ModelsExerciser form = new ModelsExerciser())
                {
                    timer.Stop();
                    form.Show();
                    DataGridView grid = form.Controls.Find("dataGridViewBatch", true).OfType<DataGridView>().Single();
                    DataGridViewRow row = grid.Rows[0];
                    Assert.Equal(grid.ColumnCount, row.Cells.Count);
                    Assert.Equal("DODGE", row.Cells["BatchSoilSeries"].Value);

                    row.Cells["BatchMapSymbol"].Value = "PnB";
                    Assert.Equal(grid.ColumnCount, row.Cells.Count);
                    Assert.IsType<DataGridViewTextBoxCell>(row.Cells["BatchSlopeLength"]);
                    var soil = (ModelsExerciser.TBatchSoilSource)row.DataBoundItem;
                    Assert.Equal(new object[] { "PnB", "PLANO", 150.0, 3.2 }, new object[] { soil.MapSymbol, soil.SoilSeries, soil.SlopeLength, soil.OM });
                    Assert.Equal("PLANO", row.Cells["BatchSoilSeries"].Value);
                }
            }
            finally
            {
                timer.Dispose();
                settings["BatchFolder"] = "";
            }
        }

        private static void WriteSheet(string file, params string[][] rows)
        {
            IWorkbook book = new XSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            for (int r = 0; r < rows.Length; r++)
            {
                IRow row = sheet.CreateRow(r);
                for (int c = 0; c < rows[r].Length; c++)
                    if (r > 0 && double.TryParse(rows[r][c], out double value)) row.CreateCell(c).SetCellValue(value);
                    else row.CreateCell(c).SetCellValue(rows[r][c]);
            }
            using (FileStream fs = File.Create(file)) book.Write(fs);
        }

        /// <summary>
        /// A batch result CSV (RunAll_Batch) of a field named as the batch names it (rotation
        /// abbreviation, initial P, slope and OM x10): the name padded to the 8 name columns, so the
        /// erosion stands under "Erosion".
        /// </summary>
        [Fact]
        public void BatchResultCsv_PutsEachValueUnderItsHeader()
        {
            using (ModelsExerciser form = NewForm())
            {
                Fields field = MakeFarm("CS_50_90_28");
                typeof(ModelsExerciser).GetField("BatchOutputs", Private).SetValue(form, dir + Path.DirectorySeparatorChar);
                typeof(ModelsExerciser).GetField("mSaveCSV", Private).SetValue(form, "run_test");
                typeof(ModelsExerciser).GetMethod("RunAll_Batch", Private).Invoke(form, null);

                string[] lines = File.ReadAllLines(Path.Combine(dir, "run_test.csv"));
                string[] header = lines[0].Split(','), row = lines[1].Split(',');
                Assert.Equal(header.Length, row.Length);
                Assert.Equal(GetData.Data.getFieldPlans(field.farmID, field.ID).ConsSoilLoss, double.Parse(row[Array.IndexOf(header, "Erosion")]), 4);
            }
        }

        /// <summary>The P trade tab's Update All shows each year's soil loss of the P trade erosion run.</summary>
        [Fact]
        public void PTradeTab_ShowsTheSoilLossOfEachYear()
        {
            using (ModelsExerciser form = NewForm())
            {
                Fields field = MakeFarm("North 40");
                ((NumericUpDown)typeof(ModelsExerciser).GetField("numericUpDownStartYear", Private).GetValue(form)).Value = Year;
                typeof(ModelsExerciser).GetMethod("btnPTradeUpdate_Click", Private).Invoke(form, new object[] { null, EventArgs.Empty });

                DataGridViewRow row = ((DataGridView)typeof(ModelsExerciser).GetField("dgvPTradeModel", Private).GetValue(form)).Rows[0];
                Assert.Equal(Year, row.Cells["Year"].Value);
                Assert.True((double)row.Cells["SoilLoss"].Value > 0);
                Assert.Equal(GetData.Data.getModelResultsR2PTrade(field.farmID, field.ID, Year).SoilLoss, row.Cells["SoilLoss"].Value);
            }
        }

        /// <summary>
        /// Batch, See selections with both manures: each spread method line names that manure's
        /// spread method. Picking Both keeps only the first rate of each list (under Mono too).
        /// </summary>
        [Fact]
        public void SeeSelections_NamesTheSpreadMethodOfEachManure()
        {
            using (ModelsExerciser form = NewForm())
            {
                Func<string, object> control = name => typeof(ModelsExerciser).GetField(name, Private).GetValue(form);
                var rates = (CheckedListBox)control("checkedListBoxRatesLiq");
                rates.SetItemChecked(3, true);
                ((RadioButton)control("rbManureBoth")).Checked = true;
                typeof(ModelsExerciser).GetMethod("rbApplicationScenarioClick", Private).Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Equal(new[] { 0 }, rates.CheckedIndices.Cast<int>());
                ((RadioButton)control("rbInjectLiquid")).Checked = true;
                ((RadioButton)control("rbIncorpSolid")).Checked = true;
                typeof(ModelsExerciser).GetMethod("BatchMenuSeeSelection_Click", Private).Invoke(form, new object[] { control("runToolStripMenuItem"), EventArgs.Empty });

                string text = ((TextBox)control("BatchStatus")).Text;
                Assert.Contains("Dairy slurry\r\n    Spread method    Injected", text);
                Assert.Contains("Dairy semi-solid\r\n    Spread method    Incorporated", text);
            }
        }

        /// <summary>
        /// TMDL batch setup on a template whose fields hold only their first crop year: each field
        /// gets its rotation's later years (CS: corn 2020, soybean 2021, corn 2022), saved.
        /// </summary>
        [Fact]
        public void TmdlBatchSetup_AddsTheRotationsLaterCropYears()
        {
            using (ModelsExerciser form = NewTmdlRun(out string file))
            {
                typeof(ModelsExerciser).GetMethod("buildMainDB", Private).Invoke(form, new object[] { file });
                GetData.Data.CloseData();
                GetData.Data.InitializeData(file);
                Fields field = DataAccess.Data.FieldsList.Find(f => f.Notes == "CS");
                Assert.Equal(new[] { "Corn grain", "Soybean", "Corn grain" }, new[] { 2020, 2021, 2022 }.Select(y => GetData.Data.getCropYear(field.farmID, field.ID, y).CropName));
            }
        }

        /// <summary>App. source Both names the spread method picked for each manure (and the fertilizer's).</summary>
        [Fact]
        public void TmdlBothManures_NamesTheSpreadMethodOfEachManure()
        {
            using (ModelsExerciser form = NewForm())
            {
                Func<string, object> control = name => typeof(ModelsExerciser).GetField(name, Private).GetValue(form);
                ((RadioButton)control("rbManureBoth")).Checked = true;
                ((RadioButton)control("rbInjectLiquid")).Checked = true;
                ((RadioButton)control("rbIncorpSolid")).Checked = true;
                string abbr = ((BatchUtilities)control("TmdlUtilities")).GetAppIncorpAbbr(true, (GroupBox)control("groupBoxManureSources"),
                    (GroupBox)control("groupBoxSpreadLiquid"), (GroupBox)control("groupBoxSpreadSolid"), (GroupBox)control("groupBoxSpreadFert"));
                Assert.Equal("Inj-Inc-Un", abbr);
            }
        }

        /// <summary>The TMDL batch setup stores a plan for a template field that has none.</summary>
        [Fact]
        public void TmdlBatchSetup_AddsThePlanOfAFieldWithoutOne()
        {
            using (ModelsExerciser form = NewTmdlRun(out string file))
            {
                DataAccess.Data.FieldPlansList.ToList().ForEach(p => UpdateData.Data.DeleteFromDatabase(p, true));
                typeof(ModelsExerciser).GetMethod("buildMainDB", Private).Invoke(form, new object[] { file });
                GetData.Data.CloseData();
                GetData.Data.InitializeData(file);
                Fields field = DataAccess.Data.FieldsList.Find(f => f.Notes == "CC_SB");
                Assert.Equal(3, DataAccess.Data.FieldPlansList.Find(p => p.fieldID == field.ID).RotationLength);
            }
        }

        /// <summary>TMDL batch setup on a template without soil tests links the field's crop years to the soil test it makes.</summary>
        [Fact]
        public void TmdlBatchSetup_LinksTheCropYearsToTheSoilTestItMakes()
        {
            using (ModelsExerciser form = NewTmdlRun(out string file))
            {
                DataAccess.Data.SoilTestsList.ToList().ForEach(t => UpdateData.Data.DeleteFromDatabase(t, true));
                typeof(ModelsExerciser).GetMethod("buildMainDB", Private).Invoke(form, new object[] { file });
                DataAccess.Data.FieldsList.ForEach(f => f.IsActive = false);
                var val = new ModelsExerciser.ParamBundle("Dane", "DnC2", "DODGE", 100, new float[] { 6, 9, 12 }, new float[] { 50 }, 2.8f);
                typeof(ModelsExerciser).GetMethod("UpdateFieldCharacteristics", Private).Invoke(form, new object[] { GetData.Data.getCurrentFarmID(), val, new List<FieldPlans>(), new List<SoilTests>(), new List<SoilTestSamples>() });
                Fields field = DataAccess.Data.FieldsList.Find(f => f.Notes == "CS");
                Assert.Equal(DataAccess.Data.SoilTestsList.Find(t => t.fieldID == field.ID).ID, GetData.Data.getCropYear(field.farmID, field.ID, 2021).soilTestID);
            }
        }

        /// <summary>
        /// Batch database validation with a start year one later than the field's first crop year
        /// (2024 and 2025 renumbered from 2025): each year's applications move one year with it.
        /// </summary>
        [Fact]
        public void BatchValidate_MovesEachYearsApplicationsWithItsCropYear()
        {
            Fields field = MakeFarm("North 40");
            Assert.True(UpdateData.Data.AddToList(new CropYears { farmID = field.farmID, fieldID = field.ID, CropYear = Year + 1, CropName = "Soybean" }, true));
            NutrientApps first = new NutrientApps { ID = Guid.NewGuid(), farmID = field.farmID, fieldID = field.ID, CropYear = Year, sourceName = "Dairy Slurry", SeasonCode = 0 };
            NutrientApps second = new NutrientApps { ID = Guid.NewGuid(), farmID = field.farmID, fieldID = field.ID, CropYear = Year + 1, sourceName = "Dairy Slurry", SeasonCode = 0 };
            Assert.True(UpdateData.Data.AddToList(first, true));
            Assert.True(UpdateData.Data.AddToList(second, true));

            new BatchValidate(null, null, "-05-15", Year + 1, new List<string>(), new List<string>());

            Assert.Equal(new[] { Year + 1, Year + 2 }, new[] { first.CropYear, second.CropYear });
        }

        /// <summary>A TMDL fertilizer pass with a source name that has no source that year keeps the field's fertilizer apps.</summary>
        [Fact]
        public void TmdlFertilizerWithoutSource_KeepsTheFieldsApplications()
        {
            Fields field = MakeFarm("North 40");
            FertilizerApps app = new FertilizerApps { ID = Guid.NewGuid(), farmID = field.farmID, fieldID = field.ID, CropYear = Year, sourceName = "Urea 46-0-0", SeasonCode = 2,
                IsActive = true, AppliedAcres = 1, AppliedRate = 100, Rate = 100, TotalApplied = 100, RateUnits = "lbs/acre" };
            Assert.True(UpdateData.Data.AddToList(app, true));
            double total = app.TotalApplied;

            new BatchRunTmdl().ApplyFertilizerP2O5(field.farmID, field.ID, Year, 2, 0, "P2O5 0-46-0", 50);

            Assert.True(app.IsActive);
            Assert.Equal(total, app.TotalApplied);
        }

        /// <summary>UW recommendations for a crop year with no soil test assigned skip that year instead of failing.</summary>
        [Fact]
        public void UWRecs_SkipACropYearWithoutASoilTest()
        {
            using (ModelsExerciser form = NewForm())
            {
                Fields field = MakeFarm("North 40");
                GetData.Data.getCropYear(field.farmID, field.ID, Year).soilTestID = Guid.Empty;
                typeof(ModelsExerciser).GetMethod("UpdateUWRecs", Private).Invoke(form, null);

                Assert.Empty((System.Collections.IList)typeof(ModelsExerciser).GetField("UWRecsResults", Private).GetValue(form));
            }
        }

        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private const int Year = 2024;

        /// <summary>The exerciser outside batch mode (a batch folder without inputs).</summary>
        private ModelsExerciser NewForm()
        {
            var settings = (ApplicationSettingsBase)typeof(ModelsExerciser).Assembly.GetType("SnapPlus.Models.Exerciser.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["BatchFolder"] = dir;
            ModelsExerciser form = new ModelsExerciser();
            settings["BatchFolder"] = "";
            return form;
        }

        /// <summary>
        /// A TMDL run of the CS and CC_SB rotations on a template of two fields, each with its first
        /// crop year (2020) and a soil test.
        /// </summary>
        private ModelsExerciser NewTmdlRun(out string file)
        {
            ModelsExerciser form = NewForm();
            file = Path.Combine(dir, "Tmdl Template.snapDb");
            Utility.Paths.Reset();
            GetLookup.Data.InitializeLookup(Utility.Paths.SnapPlusLookupDBFile);
            Farms farm = TestFarm.Create(file, new Farms { ID = Guid.NewGuid(), Name = "Tmdl Template" });
            for (int i = 1; i <= 2; i++)
            {
                var field = new Fields { ID = Guid.NewGuid(), Name = i.ToString("0000"), farmID = farm.ID, StateAbbr = "WI", County = "Dane", Acres = 1, SoilSymbol = "DnC2", SoilSeries = "DODGE", IsActive = true, DisplayIndex = i };
                Assert.True(UpdateData.Data.AddToList(field, 2020, true));
                Assert.True(UpdateData.Data.AddToList(new SoilTests { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, TestDate = "2020-05-15", AvgpH = 7, AvgOM = 3, AvgP = 50, AvgK = 110 }, true));
            }
            UpdateData.Data.SaveToDatabase();
            var corn = new ModelsExerciser.TBatchCropSource("CG", "Corn grain", "Fall chisel, disked", "151-170", 0, 0, 0, 0, false);
            var soy = new ModelsExerciser.TBatchCropSource("SB", "Soybean", "Fall chisel, disked", "41-50", 0, 0, 0, 0, false);
            var rotations = new List<ModelsExerciser.TBatchRotationSource> { new ModelsExerciser.TBatchRotationSource("Corn-Soybean", "CS", "", new List<ModelsExerciser.TBatchCropSource> { corn, soy }),
                new ModelsExerciser.TBatchRotationSource("Corn-Corn-Soybean", "CC_SB", "", new List<ModelsExerciser.TBatchCropSource> { corn, corn, soy }) };
            typeof(ModelsExerciser).GetField("BatchRotationSource", Private).SetValue(form, rotations);
            typeof(ModelsExerciser).GetField("mCropRotationDef", Private).SetValue(form, rotations.ToList());
            typeof(ModelsExerciser).GetField("isTmdlRun", Private).SetValue(form, true);
            typeof(ModelsExerciser).GetField("BatchRuntimeFarm", Private).SetValue(form, file);
            return form;
        }

        /// <summary>A farm with one field on Dane DnC2 (9 %), corn grain in 2024 after a soil test.</summary>
        private Fields MakeFarm(string fieldName)
        {
            Utility.Paths.Reset();
            GetLookup.Data.InitializeLookup(Utility.Paths.SnapPlusLookupDBFile);
            Farms farm = TestFarm.Create(Path.Combine(dir, "Exerciser.snapDb"), new Farms { ID = Guid.NewGuid(), Name = "Exerciser Farm" });
            var field = new Fields { ID = Guid.NewGuid(), Name = fieldName, farmID = farm.ID, StateAbbr = "WI", County = "Dane", Acres = 20, SoilSymbol = "DnC2", SoilSeries = "DODGE",
                SoilSymbolAg = "DnC2", SoilSeriesAg = "DODGE", Slope = 9, SlopeLength = 100, SlopeToWater = "2.1 - 6", SlopeLengthToWater = "301 - 1000", IsActive = true };
            Assert.True(UpdateData.Data.AddToList(field, Year, true));
            var test = new SoilTests { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, TestDate = "2023-10-15", AvgpH = 6.5, AvgOM = 3, AvgP = 40, AvgK = 120, PlowDepth = 7 };
            Assert.True(UpdateData.Data.AddToList(test, true));
            Assert.True(UpdateData.Data.AddToList(new SoilTestSamples { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, testID = test.ID, Name = "1", pH = 6.5, OM = 3, P = 40, K = 120 }, true));
            CropYears crop = GetData.Data.getCropYear(farm.ID, field.ID, Year);
            crop.CropName = "Corn grain";
            crop.Tillage = "Fall chisel, disked";
            crop.YieldGoal = "151-170";
            crop.soilTestID = test.ID;
            crop.soilTestDate = test.TestDate;
            UpdateData.Data.SaveToDatabase();
            return field;
        }

        /// <summary>
        /// A TMDL run with incorporated fertilizer and unincorporated liquid manure spreads the
        /// fertilizer incorporated (the run stops at the rate check, after the methods are set).
        /// </summary>
        [Fact]
        public void TmdlRun_SpreadsTheFertilizerByItsOwnMethod()
        {
            using (ModelsExerciser form = NewForm())
            {
                Func<string, object> control = name => typeof(ModelsExerciser).GetField(name, Private).GetValue(form);
                ((RadioButton)control("rbManureBoth")).Checked = true;
                ((RadioButton)control("rbUnincorpLiquid")).Checked = true;
                ((RadioButton)control("rbFertIncorp")).Checked = true;
                foreach (string list in new[] { "checkedListBoxRatesLiq", "checkedListBoxRatesSolid" })
                    foreach (int i in ((CheckedListBox)control(list)).CheckedIndices.Cast<int>().ToList()) ((CheckedListBox)control(list)).SetItemChecked(i, false);
                typeof(ModelsExerciser).GetField("isTmdlRun", Private).SetValue(form, true);
                typeof(ModelsExerciser).GetField("BatchOutputs", Private).SetValue(form, dir);
                ((System.ComponentModel.BackgroundWorker)control("backgroundWorker1")).WorkerSupportsCancellation = true;   // as each batch start makes it
                typeof(ModelsExerciser).GetField("BatchBundles", Private).SetValue(form, new[] { new ModelsExerciser.ParamBundle("Dane", "DnC2", "DODGE", 100, new float[] { 9 }, new float[] { 50 }, 2.8f) });

                typeof(ModelsExerciser).GetMethod("BackgroundWorker1_DoWork", Private).Invoke(form, new object[] { null, new System.ComponentModel.DoWorkEventArgs(form) });

                Assert.Equal(1, ((List<int>)control("SelectedSpreadMethods"))[2]);   // SpreadType.Incorp
            }
        }
    }
}
