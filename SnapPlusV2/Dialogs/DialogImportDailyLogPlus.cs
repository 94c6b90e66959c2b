/*
 * Reads a daily log workbook or CSV file into a list of import rows and shows them in a grid. On
 * Import, each row becomes a NutrientDailyLog of the class picked in the combo box and is added to
 * the farm's data. LoadFile fills Rows and FileHasRates, which Import later reads, so a file must
 * be loaded first; Import with no rows still saves and reports "0 of 0". Rows whose field or
 * source is not found, or that are already logged, are skipped, each with one reason line. The
 * results text starts with a summary line, which the button handler passes to the status bar
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using static SnapPlus.Logging.Syslog;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Imports a daily (record) log file into the daily log of the open farm. The file is laid
    /// out as the daily log export and template: Application Date, Driver, Field ID (Name), Acres
    /// Applied, Source, Spreader Volume, # Loads (or Spreader Rate), Soil Conditions, Weather,
    /// Application, Notes. The rows become logs of the chosen class (manure, fertilizer, lime or
    /// grazing). A row is left out when its date, field or source (in the crop year of its date)
    /// is unknown, or when the log has that field, date and source already.
    /// </summary>
    public class DialogImportDailyLogPlus : Form
    {
        /// <summary>
        /// Prefix for log entries; the trailing space separates it from the method name added after
        /// it.
        /// </summary>
        private const string className = "DialogImportDailyLogPlus ";
        /// <summary>
        /// Column count: rows with fewer cells are skipped, and the count is also passed to the
        /// workbook loader. Import reads cells 0 to 10.
        /// </summary>
        private const int NumColumns = 11;

        /// <summary>
        /// Invoked after an import with only the summary line of ImportResults; when null, no call
        /// is made. DialogImportDailyLog exposes it under another name.
        /// </summary>
        public DailyLogCafoStatusBarTextCallbackType callbackDailyLogPlusImport;
        /// <summary>The number of logs added.</summary>
        public int RecordsImported { get; private set; }
        /// <summary>The crop year of the last log added (0 when none).</summary>
        public int CropYear { get; private set; }
        /// <summary>What was imported and what was left out, one line each.</summary>
        public string ImportResults { get; private set; }

        /// <summary>
        /// Filled by LoadFile and read by Import. It is also the grid's data source, and each
        /// LoadFile clears it, so a new file replaces the old rows.
        /// </summary>
        private List<TDailyLogImport> Rows = new List<TDailyLogImport>();
        /// <summary>
        /// Set by each LoadFile from the seventh column's heading. It decides whether that column
        /// fills Loads or Rate, and which of the two Import derives.
        /// </summary>
        private bool FileHasRates;

        private ComboBox comboBoxClass;
        private TextBox textBoxFile;
        private Button buttonBrowse;
        private DataGridView dataGridViewRows;
        private Button buttonImport;
        private Button buttonCancel;

        public DialogImportDailyLogPlus()
        {
            RecordsImported = 0;
            CropYear = 0;
            ImportResults = "";
            Label labelClass = new Label() { Text = "Log", AutoSize = true, Location = new System.Drawing.Point(8, 12) };
            comboBoxClass = new ComboBox() { Location = new System.Drawing.Point(40, 9), Width = 110, DropDownStyle = ComboBoxStyle.DropDownList };
            // Items are added in code order 0 to 3, so SelectedIndex equals the class code used by
            // Import and SetSource.
            foreach (int code in new int[] { 0, 1, 2, 3 }) comboBoxClass.Items.Add(Lists.Data.DailyLogClassesStr[code]);
            comboBoxClass.SelectedIndex = 0;
            Label labelFile = new Label() { Text = "File", AutoSize = true, Location = new System.Drawing.Point(160, 12) };
            textBoxFile = new TextBox() { Location = new System.Drawing.Point(190, 9), Width = 370, ReadOnly = true, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            buttonBrowse = new Button() { Text = "&Browse...", Location = new System.Drawing.Point(566, 7), Width = 80, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            dataGridViewRows = new DataGridView()
            {
                Location = new System.Drawing.Point(8, 38), Size = new System.Drawing.Size(638, 300), ReadOnly = true,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
            };
            // Enabled only once LoadFile has read at least one row.
            buttonImport = new Button() { Text = "&Import", Location = new System.Drawing.Point(486, 346), Width = 75, Enabled = false, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            buttonCancel = new Button() { Text = "Cancel", Location = new System.Drawing.Point(571, 346), Width = 75, DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            buttonBrowse.Click += buttonBrowse_Click;
            buttonImport.Click += buttonImport_Click;
            ClientSize = new System.Drawing.Size(654, 378);
            Controls.AddRange(new Control[] { labelClass, comboBoxClass, labelFile, textBoxFile, buttonBrowse, dataGridViewRows, buttonImport, buttonCancel });
            AcceptButton = buttonImport;
            CancelButton = buttonCancel;
            Text = "Import Daily Log";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
        }

        /// <summary>The class the rows are logged as: 0 manure, 1 fertilizer, 2 lime, 3 grazing.</summary>
        public void SetDefaultType(int classIndex)
        {
            // An out-of-range index is ignored, so the current selection (manure by default)
            // stays.
            if (classIndex >= 0 && classIndex < comboBoxClass.Items.Count) comboBoxClass.SelectedIndex = classIndex;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "Select the daily log file";
                dlg.Filter = "Workbooks and CSV files (*.xlsx;*.xls;*.csv)|*.xlsx;*.xls;*.csv|All files (*.*)|*.*";
                dlg.InitialDirectory = Paths.MySnapPlusImportDir;
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                LoadFile(dlg.FileName);
            }
        }

        /// <summary>
        /// Reads the rows of a file; rows without a date in the first column are left out. The
        /// seventh column holds loads, or rates when its heading names a rate. Returns the number
        /// of rows read.
        /// </summary>
        public int LoadFile(string fileName)
        {
            // Rows are cleared before reading, so a file that fails at once leaves an empty grid
            // and a disabled Import button.
            Rows.Clear();
            textBoxFile.Text = fileName;
            try
            {
                // Only a ".csv" extension, in any case, goes to the CSV parser; every other
                // extension is loaded as a workbook.
                DataTable table = Path.GetExtension(fileName).Equals(".csv", StringComparison.OrdinalIgnoreCase)
                    ? ExcelData.ParseCSVFile(fileName) : ExcelData.FindAndLoadXLS(fileName, NumColumns);
                // A CSV table keeps its heading as the first row (columns col000...), a workbook as its column names.
                FileHasRates = table.Columns.Count > 6 && (table.Columns[6].ColumnName + (table.Rows.Count > 0 ? table.Rows[0][6].ToString() : "")).IndexOf("rate", StringComparison.OrdinalIgnoreCase) >= 0;
                // In a CSV table the heading row fails the date check below and is dropped with
                // the other non-data rows.
                foreach (DataRow row in table.Rows)
                {
                    if (row.ItemArray.Length < NumColumns) continue;
                    // Null cells become empty strings and every value is trimmed.
                    string[] c = row.ItemArray.Select(o => o == null ? "" : o.ToString().Trim()).ToArray();
                    DateTime date;
                    if (!DateTime.TryParse(c[0], out date)) continue;
                    double amount = ToDouble(c[6]);
                    // The date is stored as yyyy-MM-dd text, which Import compares with existing
                    // logs' AppDate. The seventh column's amount fills either Loads or Rate, and
                    // the other is left at 0.
                    Rows.Add(new TDailyLogImport()
                    {
                        ApplicationDate = date.ToString("yyyy-MM-dd"), Driver = c[1], FieldID = c[2], AcresApplied = ToDouble(c[3]),
                        NutrientSource = c[4], SpreaderVolume = ToDouble(c[5]), Loads = FileHasRates ? 0 : amount, Rate = FileHasRates ? amount : 0,
                        SoilConditions = c[7], Weather = c[8], Application = c[9], Notes = c[10],
                    });
                }
            }
            catch (Exception ex)
            {
                // On any error the rows read before it stay in the list and are still shown and
                // importable.
                Log.WriteEntry(ex.Message, className + "LoadFile()", Log.Error);
                MessageBox.Show(this, "The file could not be read: " + ex.Message);
            }
            // Clearing the data source before rebinding the same list makes the grid show its new
            // contents.
            dataGridViewRows.DataSource = null;
            dataGridViewRows.DataSource = Rows;
            buttonImport.Enabled = Rows.Count > 0;
            return Rows.Count;
        }

        private static double ToDouble(string s)
        {
            double d;
            // Uses the current culture with any number style, so in en-US "1,200" gives 1200.
            // Empty or unreadable text gives 0.
            return double.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out d) ? d : 0.0;
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            Import(SnapPlus.GetData.Data.getCurrentFarmID());
            // Results are joined with "\r\n", so splitting on '\r' and taking the first part
            // yields the summary line.
            callbackDailyLogPlusImport?.Invoke(ImportResults.Split('\r')[0]);
            MessageBox.Show(this, ImportResults, Text);
            // Setting DialogResult closes the modal form.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Adds the read rows to the farm's daily log as the chosen class and saves it. Returns the
        /// number of logs added.
        /// </summary>
        public int Import(Guid farmID)
        {
            // The selected index serves both as an index into the class names and as the class
            // code passed to SetSource.
            int classIndex = comboBoxClass.SelectedIndex;
            string sourceClass = Lists.Data.DailyLogClassesStr[classIndex];
            List<string> results = new List<string>();
            // The count is reset on each call, but CropYear keeps its value from any earlier call
            // when nothing is added.
            RecordsImported = 0;
            foreach (TDailyLogImport row in Rows)
            {
                string rowName = row.ApplicationDate + " " + row.FieldID + " " + row.NutrientSource;
                Fields fld = SnapPlus.GetData.Data.getFieldByName(farmID, row.FieldID);
                // A null field or an empty ID means the name matched no field of the farm.
                if (fld == null || fld.ID.Equals(Guid.Empty))
                {
                    results.Add("Left out " + rowName + ": field not found in farm.");
                    continue;
                }
                NutrientDailyLog ll = new NutrientDailyLog();
                ll.farmID = fld.farmID;
                ll.fieldID = fld.ID;
                ll.fieldName = fld.Name;
                ll.AppDate = row.ApplicationDate;
                // The crop year comes from the application date and selects which year's sources
                // SetSource searches.
                ll.CropYear = SnapPlus.Utility.Parsers.Data.getCropYear(ll.AppDate);
                ll.sourceClass = sourceClass;
                ll.sourceName = row.NutrientSource;
                if (!SetSource(ll, classIndex, row.Application))
                {
                    results.Add("Left out " + rowName + ": no source of that name in " + ll.CropYear.ToString() + ".");
                    continue;
                }
                // A duplicate is the same date text and the same exact source name among this
                // field's logs; the class is not compared.
                if (SnapPlus.GetData.Data.getDailyLogs(fld.farmID, fld.ID).Exists(l => l.AppDate.Equals(ll.AppDate) && l.sourceName.Equals(ll.sourceName)))
                {
                    results.Add("Left out " + rowName + ": already in the log.");
                    continue;
                }
                ll.DriverName = row.Driver;
                ll.AcresApplied = row.AcresApplied;
                ll.SpreaderVolume = row.SpreaderVolume;
                ll.NumberOfLoads = row.Loads;
                ll.Rate = row.Rate;
                // The missing value is derived from the other. With rates: 10 acres at rate 5000
                // with a 3000 volume gives round(10*5000/3000, 1) = 16.7 loads. With loads: 4
                // loads of 3000 on 10 acres gives rate 1200. A zero volume or zero acres leaves
                // the derived value at 0.
                if (FileHasRates && ll.SpreaderVolume > 0) ll.NumberOfLoads = Math.Round(ll.AcresApplied * ll.Rate / ll.SpreaderVolume, 1);
                else if (!FileHasRates && ll.AcresApplied > 0) ll.Rate = ll.SpreaderVolume * ll.NumberOfLoads / ll.AcresApplied;
                ll.SoilConditions = row.SoilConditions;
                // Soil condition text that is not in the list gets code 1.
                ll.ConditionsCode = Lists.Data.DailyLogSoilConditions.ContainsKey(row.SoilConditions) ? Lists.Data.DailyLogSoilConditions[row.SoilConditions] : 1;
                ll.Weather = row.Weather;
                ll.Application = row.Application;
                ll.Notes = row.Notes;
                // AppDate is always yyyy-MM-dd here, so this parse succeeds. The log is filled
                // before this point because the season lookup is passed the whole log.
                ll.SeasonCode = SnapPlus.GetData.Data.getIncorporationSeasonCode(DateTime.Parse(ll.AppDate), ll);
                ll.Season = Lists.Data.SeasonStr[ll.SeasonCode];
                ll.fieldAcres = SnapPlus.GetData.Data.getSpreadableAcres(ll);
                SnapPlus.GetData.Data.getDefaultSpreadableAcres(fld, ref ll);
                // Only rows that AddToList accepts are counted. A rejected row gets no reason
                // line, so the count plus the skipped lines can fall short of the row total.
                if (SnapPlus.UpdateData.Data.AddToList(ll, false))
                {
                    RecordsImported++;
                    CropYear = ll.CropYear;
                }
            }
            // Saved once after all rows, even when none were added.
            SnapPlus.DataAccess.Data.Save(false);
            // The summary goes first so the callback and the split in buttonImport_Click find it.
            results.Insert(0, RecordsImported.ToString() + " of " + Rows.Count.ToString() + " log records imported.");
            ImportResults = string.Join("\r\n", results);
            return RecordsImported;
        }

        /// <summary>
        /// Finds the log's source by name in its crop year and sets its ID, type and incorporation
        /// code. False when the farm has no such source.
        /// </summary>
        private static bool SetSource(NutrientDailyLog ll, int classIndex, string application)
        {
            // Class 1 is fertilizer; a solid source is typed "Dry", any other "Liquid".
            if (classIndex == 1)
            {
                FertilizerSources src = SnapPlus.GetData.Data.getFertilizerSource(ll.farmID, ll.sourceName, ll.CropYear);
                if (src == null || src.ID.Equals(Guid.Empty)) return false;
                ll.sourceID = src.ID;
                ll.sourceType = src.IsSolid ? "Dry" : "Liquid";
                // The code is set only when the Application text is a known key; otherwise the log
                // keeps its default.
                if (Lists.Data.SpreadMethodFertilizer.ContainsKey(application)) ll.IncorpCode = Lists.Data.SpreadMethodFertilizer[application];
            }
            else if (classIndex == 2)
            {
                LimeSources src = SnapPlus.GetData.Data.getLimeSource(ll.farmID, ll.sourceName, ll.CropYear);
                if (src == null || src.ID.Equals(Guid.Empty)) return false;
                ll.sourceID = src.ID;
                // NI is formatted with no decimals, so 85.6 becomes "NI-86".
                ll.sourceType = "NI-" + src.NI.ToString("N0");
                // Lime logs always get incorporation code 3.
                ll.IncorpCode = 3;
            }
            else
            {
                // Classes 0 and 3 (manure and grazing) both look up nutrient sources. Grazing
                // always gets code 3, and manure takes its code from the Application text.
                NutrientSources src = SnapPlus.GetData.Data.getNutrientSource(ll.farmID, ll.sourceName, ll.CropYear);
                if (src == null || src.ID.Equals(Guid.Empty)) return false;
                ll.sourceID = src.ID;
                ll.sourceType = src.nutrientType;
                if (classIndex == 3) ll.IncorpCode = 3;
                else if (Lists.Data.SpreadMethodManure.ContainsKey(application)) ll.IncorpCode = Lists.Data.SpreadMethodManure[application];
            }
            return true;
        }
    }
}
