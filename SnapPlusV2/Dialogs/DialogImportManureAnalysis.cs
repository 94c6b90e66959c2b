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
    /// Imports manure analyses into the manure analysis log from a workbook or CSV file laid out
    /// as the log's export: Lab Name, Lab No, Sample Date, Sample ID, Farm Name, Manure Source,
    /// Pct Solid, Total N, NH-4, N Surface, N Incorp, N Inject, P2O5, K2O, S. A row is added to the
    /// crop year of its sample date (a fall or December winter sample belongs to the next crop
    /// year) when the farm has a source of that name in that year and the sample is not in the log
    /// yet; other rows are listed in ImportResults.
    /// </summary>
    public class DialogImportManureAnalysis : Form
    {
        private const string className = "DialogImportManureAnalysis ";
        /// <summary>
        /// Columns index 0–14 are read. Rows with fewer items are skipped, and the count is also
        /// passed to FindAndLoadXLS.
        /// </summary>
        private const int NumColumns = 15;

        /// <summary>The crop years that received analyses.</summary>
        public List<int> CropYearsImported { get; private set; }
        /// <summary>What was imported and what was skipped, one line each.</summary>
        public string ImportResults { get; private set; }

        private List<TManureAnalysisImport> Rows = new List<TManureAnalysisImport>();

        private TextBox textBoxFile;
        private Button buttonBrowse;
        private DataGridView dataGridViewRows;
        private Button buttonImport;
        private Button buttonCancel;
        private Label labelFile;

        public DialogImportManureAnalysis()
        {
            CropYearsImported = new List<int>();
            ImportResults = "";
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            labelFile = new Label() { Text = "File", AutoSize = true, Location = new System.Drawing.Point(8, 12) };
            textBoxFile = new TextBox() { Location = new System.Drawing.Point(40, 9), Width = 520, ReadOnly = true, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            buttonBrowse = new Button() { Text = "&Browse...", Location = new System.Drawing.Point(566, 7), Width = 80, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            dataGridViewRows = new DataGridView()
            {
                Location = new System.Drawing.Point(8, 38), Size = new System.Drawing.Size(638, 300), ReadOnly = true,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
            };
            buttonImport = new Button() { Text = "&Import", Location = new System.Drawing.Point(486, 346), Width = 75, Enabled = false, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            buttonCancel = new Button() { Text = "Cancel", Location = new System.Drawing.Point(571, 346), Width = 75, DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            buttonBrowse.Click += buttonBrowse_Click;
            buttonImport.Click += buttonImport_Click;
            ClientSize = new System.Drawing.Size(654, 378);
            Controls.AddRange(new Control[] { labelFile, textBoxFile, buttonBrowse, dataGridViewRows, buttonImport, buttonCancel });
            AcceptButton = buttonImport;
            CancelButton = buttonCancel;
            Text = "Import Manure Analysis";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "Select the manure analysis file";
                dlg.Filter = "Workbooks and CSV files (*.xlsx;*.xls;*.csv)|*.xlsx;*.xls;*.csv|All files (*.*)|*.*";
                dlg.InitialDirectory = Paths.MySnapPlusExportDir;
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                LoadFile(dlg.FileName);
            }
        }

        /// <summary>
        /// Reads the rows of a file. Rows whose analysis values are not numbers (the header) are
        /// left out. Returns the number of rows read.
        /// </summary>
        public int LoadFile(string fileName)
        {
            Rows.Clear();
            textBoxFile.Text = fileName;
            try
            {
                // The extension is compared without case; anything other than .csv is read as a
                // workbook.
                DataTable table = Path.GetExtension(fileName).Equals(".csv", StringComparison.OrdinalIgnoreCase)
                    ? ExcelData.ParseCSVFile(fileName) : ExcelData.FindAndLoadXLS(fileName, NumColumns);
                foreach (DataRow row in table.Rows)
                {
                    if (row.ItemArray.Length < NumColumns) continue;
                    string[] c = row.ItemArray.Select(o => o == null ? "" : o.ToString().Trim()).ToArray();
                    double totalN;
                    // A non-numeric Total N (index 7) drops the row; this is what removes the
                    // header. Other values that fail to parse become 0.
                    if (!double.TryParse(c[7], NumberStyles.Any, CultureInfo.CurrentCulture, out totalN)) continue;
                    Rows.Add(new TManureAnalysisImport()
                    {
                        LabName = c[0], LabNumber = c[1], SampleDate = c[2], AnalysisDate = c[2], SampleNumber = c[3],
                        FarmName = c[4], SourceName = c[5], DM = ToDouble(c[6]), TotalN = totalN, NH4 = ToDouble(c[8]),
                        N = ToDouble(c[9]), NIncorp = ToDouble(c[10]), NInject = ToDouble(c[11]),
                        P2O5 = ToDouble(c[12]), K2O = ToDouble(c[13]), S = ToDouble(c[14]),
                    });
                }
            }
            catch (Exception ex)
            {
                // Rows read before the error are kept and shown.
                Log.WriteEntry(ex.Message, className + "LoadFile()", Log.Error);
                MessageBox.Show(this, "The file could not be read: " + ex.Message);
            }
            // Cleared first because rebinding the same List instance would not refresh the grid.
            dataGridViewRows.DataSource = null;
            dataGridViewRows.DataSource = Rows;
            buttonImport.Enabled = Rows.Count > 0;
            return Rows.Count;
        }

        private static double ToDouble(string s)
        {
            double d;
            return double.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out d) ? d : 0.0;
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            Import(SnapPlus.GetData.Data.getCurrentFarmID());
            // Set to OK even when no row was imported; ImportResults tells why.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Adds the read rows to the farm's manure analysis log and saves it.
        /// </summary>
        public int Import(Guid farmID)
        {
            int count = 0;
            List<string> results = new List<string>();
            foreach (TManureAnalysisImport row in Rows)
            {
                DateTime date;
                // Parsed with the current culture.
                if (!DateTime.TryParse(row.SampleDate, out date))
                {
                    results.Add("Skipped " + row.SourceName + " " + row.SampleNumber + ": sample date '" + row.SampleDate + "' is not a date.");
                    continue;
                }
                // Normalized before the season, crop year and duplicate lookup, so the same date
                // written differently matches.
                string sampleDate = date.ToString("yyyy-MM-dd");
                int season = SnapPlus.Utility.Parsers.Data.getSeasonCode(sampleDate);
                int cropYear = SnapPlus.Utility.Parsers.Data.getCropYear(sampleDate);
                NutrientSources src = SnapPlus.GetData.Data.getNutrientSource(farmID, row.SourceName, cropYear);
                // A null source or an empty ID both mean no such source that year.
                if (src == null || src.ID.Equals(Guid.Empty))
                {
                    results.Add("Skipped " + row.SourceName + " " + row.SampleNumber + ": no source of that name in " + cropYear.ToString() + ".");
                    continue;
                }
                // Duplicates are found by farm, source name, sample number and sample date, so
                // importing the same file again adds nothing.
                if (SnapPlus.GetData.Data.getManureAnalysis(src.farmID, src.nutrientName, row.SampleNumber, sampleDate) != null)
                {
                    results.Add("Skipped " + row.SourceName + " " + row.SampleNumber + ": already in the log.");
                    continue;
                }
                ManureAnalysis rec = new ManureAnalysis()
                {
                    ID = Guid.NewGuid(),
                    farmID = src.farmID,
                    sourceID = src.ID,
                    sourceName = src.nutrientName,
                    CropYear = cropYear,
                    IsSolid = src.IsSolid,
                    IsAverage = false,
                    AnalysisLab = row.LabName,
                    AnalysisNumber = row.LabNumber,
                    AnalysisDate = sampleDate,
                    SampleDate = sampleDate,
                    SampleNumber = row.SampleNumber,
                    SeasonCode = season,
                    DM = row.DM,
                    TotalN = row.TotalN,
                    NH4 = row.NH4,
                    N = row.N,
                    NIncorp = row.NIncorp,
                    NInject = row.NInject,
                    P2O5 = row.P2O5,
                    K2O = row.K2O,
                    S = row.S,
                };
                if (SnapPlus.UpdateData.Data.AddToList(rec, true))
                {
                    count++;
                    if (!CropYearsImported.Contains(cropYear)) CropYearsImported.Add(cropYear);
                }
            }
            // Saved once after the loop, even when nothing was added.
            SnapPlus.UpdateData.Data.SaveToDatabase(typeof(ManureAnalysis));
            // The summary line goes first, e.g. "3 of 5 analyses imported." followed by one line
            // per skipped row.
            results.Insert(0, count.ToString() + " of " + Rows.Count.ToString() + " analyses imported.");
            ImportResults = string.Join("\r\n", results);
            return count;
        }
    }
}
