/*
 * Loads and checks the batch inputs for the exerciser form. It fills the soil grid for one county
 * from the R2 soil lookup, reads the crop and rotation definition files into BatchCropSource and
 * BatchRotationSource, and checks them against the management, tillage and yield goal lookups.
 * ImportCropsAndRotations runs four steps in a fixed order: read crops, validate crops, read
 * rotations, validate rotations. Rotations must be read after crops because each rotation crop is
 * resolved by CropSystem against BatchCropSource. Problems are gathered as lists of strings, shown
 * in message boxes and written to the syslog. CleanApplications separately repoints nutrient and
 * fertilizer applications to same-named sources of their crop year.
 */
using System;
using SnapPlus.Logging;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;

using SnapPlus.Models.Exerciser.BatchProcesssing;
using SnapPlus.Utility;


namespace SnapPlus.Models.Exerciser
{
    public partial class ModelsExerciser : Form
    {
        /// <summary>
        /// Replaces the batch soil grid with the given county's soils from the R2 list, ordered by
        /// map symbol, and records the county in BatchDefaultCounty. Only soils whose slope and
        /// slope length fall inside the bounds below become grid rows; the others are only counted
        /// in the log.
        /// </summary>
        private void GetAllSoilsInCounty(string county)
        {
            GridBatchSoilSource.Clear();

            BatchDefaultCounty = county;

            // All four bounds are inclusive. A soil with Slope 75 and SlopeLength 40 is kept,
            // while one with Slope 0.4 or SlopeLength 430 is counted as excluded.
            double minSlope = 0.5;
            double maxSlope = 75;
            double minSlopeLength = 40;
            double maxSlopeLength = 425;

            // check to see which soils are out of range for tracking
            List<SnapPlus.LookupDAL.SoilsData_R2Soils> missing =
            (from s in SnapPlus.LookupDataAccess.Data.SoilsData_R2SoilsList
             where (s.County.Equals(county) &&
                   (s.Slope < minSlope || s.Slope > maxSlope || s.SlopeLength < minSlopeLength || s.SlopeLength > maxSlopeLength))
             orderby s.MapSymbol
             select s).ToList();

            // Nothing is logged when every soil of the county is in range.
            if (missing.Count > 0)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(county + " has " + missing.Count.ToString() + " excluded soils.");
            }

            // This is the negation of the filter above, so each soil of the county lands in
            // exactly one of the two lists.
            List<SnapPlus.LookupDAL.SoilsData_R2Soils> list =
                (from s in SnapPlus.LookupDataAccess.Data.SoilsData_R2SoilsList
                 where (s.County.Equals(county) &&
                        s.Slope >= minSlope && s.Slope <= maxSlope && s.SlopeLength >= minSlopeLength && s.SlopeLength <= maxSlopeLength)
                 orderby s.MapSymbol
                 select s).ToList();

            foreach (SnapPlus.LookupDAL.SoilsData_R2Soils soil in list)
            {
                TBatchSoilSource obj = new TBatchSoilSource();
                obj.County = county;
                obj.MapSymbol = soil.MapSymbol;
                obj.SoilSeries = soil.SeriesName;
                obj.SlopeLength = soil.SlopeLength;
                obj.Slope = soil.Slope;
                // Each row's batch slope range is the soil slope plus or minus 3, with the lower
                // end raised to 0.5 and the upper end left uncapped. Slope 2 gives 0.5 to 5, and
                // slope 10 gives 7 to 13.
                obj.SlopeMin = soil.Slope - 3;
                if (obj.SlopeMin < 0.5) obj.SlopeMin = 0.5;
                obj.SlopeMax = soil.Slope + 3;
                // InitialP and OM receive the same fixed starting values on every row; the grid
                // starts from these values rather than from soil data.
                obj.InitialP = 0;
                obj.OM = -1;

                GridBatchSoilSource.Add(obj);
            }

            // The label is set and the grid rebound after the list is complete, so the display
            // shows the new county's rows.
            SetBatchLabel(GridBatchSoilSource.Count.ToString() + " soils");
            BindBatchGrid();
        }

        /// <summary>
        /// Counts the parameter bundles that have no R2 soil with exactly the same county, map
        /// symbol and series name, using case-sensitive equality. It returns that count and lists
        /// the unmatched bundles in one message box. A result of 0 means every bundle matched and
        /// no box is shown.
        /// </summary>
        private int ValidateBatchSoils(ParamBundle[] pb)
        {
            string msg = "";
            int count = 0;
            foreach (ParamBundle ss in pb)
            {
                // check for each batch soil to see if we have a match
                SnapPlus.LookupDAL.SoilsData_R2Soils m = SnapPlus.LookupDataAccess.Data.SoilsData_R2SoilsList.Find(s => s.County.Equals(ss.county) && s.MapSymbol.Equals(ss.soilSymbol) && s.SeriesName.Equals(ss.soilSeries));
                if (m == null)
                {
                    // found a nomatch
                    msg += ss.county.PadRight(15) + "  " + ss.soilSymbol.PadRight(15) + "/" + ss.soilSeries.PadRight(20) + " " + CRLF;
 
                    count++;
                }
            }

            // The message is non-empty exactly when at least one bundle failed to match.
            if (!string.IsNullOrWhiteSpace(msg))
            {
                MessageBox.Show("No matches for " + count.ToString() + " soils\r\n" + msg, "Batch vs R2 Mismatches");
            }

            return count;
        }

        /// <summary>
        /// Reads the crop definition file into a DataTable sized by the expected "Crop" header
        /// count, locates each column by name and fills BatchCropSource keyed by CropSystem. It
        /// returns error and warning strings, where an empty list means no problems. A missing
        /// required column returns before BatchCropSource is cleared, so the previously loaded
        /// crops stay in place.
        /// </summary>
        private List<string> GetBatchCropInputs(string path)
        {
            List<string> result = new List<string>();

            int validColumns = 0;
            string fields = this.getFileHeaders("Crop", out validColumns);
            DataTable table = GetBatchDataTable(path,validColumns);

            int fileColumns = 0;
            string colnames = this.getFileHeaders(table, out fileColumns);

            int col_CropSystem = -1;
            int col_CropName = -1;
            int col_YieldGoal = -1;
            int col_Tillage = -1;
            int col_LegumeCredit = -1;
            int col_GrazingDays = -1;
            int col_Nneeds = -1;
            int col_Pneeds = -1;
            int col_notes = -1;
            string columnerrs = "";

            // Column positions are looked up only when the file has at least the expected number
            // of columns. Otherwise the indexes stay at -1, the first row's indexing throws inside
            // the try, and because no crop has been added yet the catch stops the loop.
            if (fileColumns >= validColumns)
            {
                col_CropSystem = table.Columns.IndexOf("CropSystem");
                col_CropName = table.Columns.IndexOf("CropName");
                col_YieldGoal = table.Columns.IndexOf("YieldGoal");
                col_Tillage = table.Columns.IndexOf("Tillage");
                col_LegumeCredit = table.Columns.IndexOf("LegumeCredit");
                col_GrazingDays = table.Columns.IndexOf("GrazingDays");
                col_Nneeds = table.Columns.IndexOf("Nneeds");
                col_Pneeds = table.Columns.IndexOf("Pneeds");
                col_notes = table.Columns.IndexOf("Notes");

                if (col_CropSystem < 0) columnerrs = "\t" + "CropSystem" + "\r\n";
                if (col_CropName < 0) columnerrs = "\t" + "CropName" + "\r\n";
                if (col_YieldGoal < 0) columnerrs = "\t" + "YieldGoal" + "\r\n";
                if (col_Tillage < 0) columnerrs = "\t" + "Tillage" + "\r\n";
                if (col_LegumeCredit < 0) columnerrs = "\t" + "LegumeCredit" + "\r\n";
                if (col_GrazingDays < 0) columnerrs = "\t" + "GrazingDays" + "\r\n";
                if (col_Nneeds < 0) columnerrs = "\t" + "NeedsN" + "\r\n";
                if (col_Pneeds < 0) columnerrs = "\t" + "NeedsP" + "\r\n";

                // Any missing required column rejects the whole file. The message shows the path,
                // the expected headers and the file's headers side by side; Notes is optional and
                // is not checked here.
                if (!string.IsNullOrWhiteSpace(columnerrs))
                {
                    columnerrs = "Not a valid crop import file - missing columns::" + "\r\n" + columnerrs;
                    columnerrs += "\r\n" + "Check the " + path + " file for the correct column names and order." + 
                        "\r\n" + "Valid columns: " + fields +
                        "\r\n" + "File columns:  " + colnames;
                    result.Add(columnerrs);
                    MessageBox.Show(columnerrs, "Import Batch Crops");
                    SnapPlus.Logging.Syslog.Log.WriteEntry(columnerrs,"GetBatchCropInputs()",Log.Error);
                    return result;
                }
            }

            BatchCropSource.Clear();

            // rowID is incremented before use, so the first data row is reported as row 2,
            // counting the header as row 1.
            int rowID = 1;
            foreach (DataRow row in table.Rows)
            {
                rowID++;

                if (row[0] == null) continue;

                TBatchCropSource obj = new TBatchCropSource();
                try
                {
                    // map input columns to required columns
                    obj.CropSystem = this.getStrVal(row[col_CropSystem]);
                    obj.CropName = this.getStrVal(row[col_CropName]);
                    obj.Tillage = this.getStrVal(row[col_Tillage]);
                    obj.CropYield = this.getStrVal(row[col_YieldGoal]);
                    obj.LegumeCredit = this.getIntVal(row[col_LegumeCredit]);
                    // Grazed manure equals grazing days times dailyManurePerAU, so 30 grazing days
                    // gives 30 times that daily amount. In a TMDL run the line below sets it to 0.
                    obj.GrazedManureAmt = getDoubleVal(row[col_GrazingDays]) * dailyManurePerAU;
                    obj.NeedsN = this.getDoubleVal(row[col_Nneeds]);
                    obj.NeedsP = this.getDoubleVal(row[col_Pneeds]);
                    if (isTmdlRun) obj.GrazedManureAmt = 0; // this gets added into the rotations
                    if (col_notes > 0) obj.Notes = this.getStrVal(row[col_notes]);
                    
                    // validate set values
                    int duprow = BatchCropSource.FindIndex(c => c.CropSystem.Equals(obj.CropSystem));
                    if (duprow < 0) this.BatchCropSource.Add(obj);
                    else
                    {
                        // duprow + 2 turns the kept crop's list index into a row number on the
                        // same scale as rowID, so index 0 becomes row 2.
                        int curr = duprow + 2;
                        int dup = rowID;
                        columnerrs = "Duplicate CropSystem: " + obj.CropSystem + "; Rows " + curr.ToString() + " and " + dup.ToString();
                        result.Add(columnerrs);
                        SnapPlus.Logging.Syslog.Log.WriteEntry(columnerrs, "GetBatchCropInputs()", SnapPlus.Logging.Syslog.Log.Warning);
                    }
                }
                catch (Exception ex)
                {
                    // A failing row adds both the exception text and a title line to the result,
                    // shows a box and is logged. Reading continues with the next row unless no
                    // crop has been accepted yet, in which case reading stops.
                    result.Add(ex.Message);
                    string title = "Error:: Importing batch crops";
                    result.Add(title);
                    MessageBox.Show(ex.Message, title);
                    SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message + CRLF + columnerrs, "GetBatchCropInputs()", SnapPlus.Logging.Syslog.Log.Error);

                    if (BatchCropSource.Count < 1) break;
                }
            }

            return result;
        }

        /// <summary>
        /// Checks each crop in BatchCropSource with a non-blank name in four stages. Each failing
        /// stage records a message prefixed with the crop's row number and skips the remaining
        /// stages for that crop: name in the managements list (case-insensitive), tillage in the
        /// tillage list (case-insensitive), a management with that crop and the tillage
        /// abbreviation, then each yield goal part. It also rewrites the stored CropName and
        /// Tillage to trimmed, lookup-cased values.
        /// </summary>
        private List<string> ValidateBatchCrops()
        {
            List<string> result = new List<string>();
            List<string> msgresult = new List<string>();
            int r = 1;

            foreach (TBatchCropSource rec in BatchCropSource)
            {
                r++;
                // Trimming changes the records in BatchCropSource itself, so later lookups and the
                // rotation step see the trimmed values.
                rec.CropName = rec.CropName.Trim();
                rec.Tillage = rec.Tillage.Trim();

                if (string.IsNullOrWhiteSpace(rec.CropName)) continue;

                // check for gross errors
                List<SnapPlus.LookupDAL.CropData_R2Management> mngmtExists = SnapPlus.LookupDataAccess.Data.CropData_R2ManagementList.FindAll(m => m.CropName.Equals(rec.CropName, StringComparison.OrdinalIgnoreCase));
                // Several management rows can share one crop name. The first row supplies only the
                // canonical casing, and the whole set is kept for the tillage match below.
                if (mngmtExists.Count > 0)
                {
                    // override any case issues with the latest managementdef
                    rec.CropName = mngmtExists[0].CropName;
                }
                else
                {
                    string msg = string.Format("Row {0:00} Crop {1} - ERROR: Crop not found in managements", r, rec.CropName);
                    msgresult.Add(msg);
                    continue;
                }

                // check for tillage mismatches
                SnapPlus.LookupDAL.CropData_Tillage till = SnapPlus.LookupDataAccess.Data.CropData_TillageList.Find(t => t.Name.Equals(rec.Tillage, StringComparison.OrdinalIgnoreCase));
                if (till != null)
                {
                    // override any case issues with the latest tillage name
                    rec.Tillage = till.Name;
                }
                else
                {
                    string msg = string.Format("Row {0:00} Crop {1} - ERROR: No crops found for tillage {2}", r, rec.CropName, rec.Tillage);
                    msgresult.Add(msg);
                    continue;
                }

                // The management is matched on the tillage's abbreviation, compared
                // case-sensitively.
                SnapPlus.LookupDAL.CropData_R2Management c = mngmtExists.Find(x => x.Tillage.Equals(till.Abbr));
                if (c == null)
                {
                    string msg = string.Format("Row {0:00} Crop {1} - ERROR: tillage '{2}' '{3}' not found for this crop.", r, rec.CropName, rec.Tillage, till.Abbr);
                    msgresult.Add(msg);
                }
                else
                {
                    string crop1 = c.A2809Crop.Trim();
                    string crop2 = c.A2809Crop2.Trim();
                    // A blank or "None" second crop is normalised to empty, which marks a
                    // single-crop management.
                    if (string.IsNullOrWhiteSpace(crop2) || crop2.Equals("None", StringComparison.OrdinalIgnoreCase)) crop2 = "";

                    // check for yield goal mismatches
                    string yieldgoal = rec.CropYield.Replace(" ", "");
                    string[] yields = yieldgoal.Split('/');
                    string[] a2809Crops = new string[yields.Length];
                    a2809Crops[0] = crop1;
                    if (yields.Length.Equals(2)) a2809Crops[1] = crop2;
                    if ((yields.Length.Equals(2) && string.IsNullOrWhiteSpace(crop2)) || (yields.Length.Equals(1) && !string.IsNullOrWhiteSpace(crop2)))
                    {
                        string msg = string.Format("Row {0:00} Crops {1} Error: Dual crop yield goals format {2}", r, crop1 + ":" + crop2, rec.CropYield);
                        msgresult.Add(msg);
                    }
                    else
                    {
                        for (int i = 0; i < yields.Length; i++)
                        {
                            // Each part is looked up by the management's crop name and the part's
                            // text. A part with no matching yield goal row is reported with its
                            // 1-based position.
                            SnapPlus.LookupDAL.CropData_YieldGoals2013 y = SnapPlus.LookupDataAccess.Data.CropData_YieldGoals2013List.Find(y2 => y2.cropName.Equals(a2809Crops[i]) && y2.YieldGoal.Equals(yields[i]));
                            if (y == null)
                            {
                                // The message names the crop that this yield part was checked
                                // against.
                                string msg = string.Format("Row {0:00} Crops {1} Error: Dual crop {2} yield goals format {3}", r, a2809Crops[i], i + 1, yields[i]);
                                msgresult.Add(msg);
                            }
                        }
                    }
                }
            }

            result.AddRange(msgresult);

            return result;
        }

        /// <summary>
        /// import crops and rotations from the batch definition files
        /// </summary>
        /// <param name="display">flag to indicate msg box or not</param>
        /// <returns>string with error list</returns>
        private string ImportCropsAndRotations(bool display)
        {
            // The steps run in order because reading rotations resolves crops through
            // BatchCropSource. An exception in any step skips the later steps and is added as one
            // more entry. Entries returned by a step do not stop the following steps.
            List<string> errmsg = new List<string>();

            // run a series of checks
            // does the import file exist?
            // is the column structure in the right order?
            // do all the crops matchup?
            // do all the rotations matchup?
            try
          {
                // A "Success" trace only means the step returned without throwing; its returned
                // list may still hold errors.
                errmsg.AddRange(this.GetBatchCropInputs(BatchCropDefsFile));
                TraceProgress("Success::GetBatchCropInputs(" + BatchCropDefsFile + ")", EventLogEntryType.Information);
                errmsg.AddRange(this.ValidateBatchCrops());
                TraceProgress("Success::ValidateBatchCrops()", EventLogEntryType.Information);
                errmsg.AddRange(this.GetBatchRotationInputs(BatchRotDefsFile));
                TraceProgress("Success::GetBatchRotationInputs(" + BatchRotDefsFile + ")", EventLogEntryType.Information);
                errmsg.AddRange(this.ValidateBatchRotations());
                TraceProgress("Success::ValidateBatchRotations()", EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                // A failure is traced and added to the errors shown to the user.
                TraceProgress("Failure::ImportCropsAndRotations()" + CRLF + ex.Message, EventLogEntryType.Error);
                errmsg.Add("Failure::ImportCropsAndRotations()" + CRLF + ex.Message);
            }
            
            // now determine what output to tell the user
            string title = "Import crops and rotations";
            string msg = "";
            // Any entry, including duplicate warnings, produces the error box, and the joined text
            // is returned. The display flag only governs the success box; errors are always shown.
            if (errmsg.Count > 0)
            {
                foreach (string s in errmsg) msg += s + CRLF;
                MessageBox.Show(msg, title);
            }
            else
            {
                // On success the returned text is the crop and rotation counts, for example
                // "Imported 12 Crops and 9 rotations."
                msg = "Imported " + this.BatchCropSource.Count.ToString() + " Crops and "
                    + this.BatchRotationSource.Count.ToString() + " rotations.";
                if (display) MessageBox.Show(msg, title);
            }

            // done
            return msg;
        }

        /// <summary>
        /// Appends to the rotation the BatchCropSource record whose CropSystem equals abbr exactly.
        /// A blank abbreviation or one with no match adds nothing and reports nothing, so a
        /// rotation can end up with fewer crops than its filled crop columns.
        /// </summary>
        private void GetRotationCrop(string abbr, ref TBatchRotationSource obj)
        {
            if (!string.IsNullOrWhiteSpace(abbr))
            {
                TBatchCropSource c = BatchCropSource.Find(c2 => c2.CropSystem.Equals(abbr));
                if (c != null) obj.CropRotation.Add(c);
            }
        }

        /// <summary>
        /// Reads the rotation file much as GetBatchCropInputs reads crops, filling
        /// BatchRotationSource from names, abbreviations, up to eight crop columns, notes and TMDL
        /// P2O5 fertilizer. It then copies the list into mCropRotationDef and rebuilds
        /// SelectedRotations. FileInfo.Length throws when the file does not exist, and that
        /// exception reaches the catch in ImportCropsAndRotations.
        /// </summary>
        private List<string> GetBatchRotationInputs(string path)
        {
            FileInfo f = new FileInfo(path);
            this.TraceProgress("Information::GetBatchRotationInputs() Size = " + f.Length.ToString(), EventLogEntryType.Information);
            this.TraceProgress("FileLocation:: " + path, EventLogEntryType.Information);
            
            List<string> result = new List<string>();

            int validColumns = 0;
            string fields = this.getFileHeaders("Rotation", out validColumns);
            DataTable table = GetBatchDataTable(path,validColumns);

            int fileColumns = 0;
            string colnames = this.getFileHeaders(table, out fileColumns);

            int rowcount = table.Rows.Count;
            this.TraceProgress("Information::GetBatchRotationInputs() rowCount = " + rowcount.ToString(), EventLogEntryType.Information);
            int col_RotationName = -1;
            int col_RotationAbbr = -1;
            int col_Crop1 = -1;
            int col_Crop2 = -1;
            int col_Crop3 = -1;
            int col_Crop4 = -1;
            int col_Crop5 = -1;
            int col_Crop6 = -1;
            int col_Crop7 = -1;
            int col_Crop8 = -1;
            int col_Notes = -1;
            int col_P2O5Fert = -1;
            string columnerrs = "";

            // Uses the same header check as the crop reader. P2O5Fert is required only in a TMDL
            // run, and Notes is never required.
            if (fileColumns >= validColumns)
            {
                col_RotationName = table.Columns.IndexOf("RotationName");
                col_RotationAbbr = table.Columns.IndexOf("RotationAbbr");
                col_Crop1 = table.Columns.IndexOf("Crop1");
                col_Crop2 = table.Columns.IndexOf("Crop2");
                col_Crop3 = table.Columns.IndexOf("Crop3");
                col_Crop4 = table.Columns.IndexOf("Crop4");
                col_Crop5 = table.Columns.IndexOf("Crop5");
                col_Crop6 = table.Columns.IndexOf("Crop6");
                col_Crop7 = table.Columns.IndexOf("Crop7");
                col_Crop8 = table.Columns.IndexOf("Crop8");
                col_Notes = table.Columns.IndexOf("Notes");
                col_P2O5Fert = table.Columns.IndexOf("P2O5Fert");

                if (col_RotationName < 0) columnerrs = "\t" + "RotationName" + "\r\n";
                if (col_RotationAbbr < 0) columnerrs = "\t" + "RotationAbbr" + "\r\n";
                if (col_Crop1 < 0) columnerrs = "\t" + "Crop1" + "\r\n";
                if (col_Crop2 < 0) columnerrs = "\t" + "Crop2" + "\r\n";
                if (col_Crop3 < 0) columnerrs = "\t" + "Crop3" + "\r\n";
                if (col_Crop4 < 0) columnerrs = "\t" + "Crop4" + "\r\n";
                if (col_Crop5 < 0) columnerrs = "\t" + "Crop5" + "\r\n";
                if (col_Crop6 < 0) columnerrs = "\t" + "Crop6" + "\r\n";
                if (col_Crop7 < 0) columnerrs = "\t" + "Crop7" + "\r\n";
                if (col_Crop8 < 0) columnerrs = "\t" + "Crop8" + "\r\n";
                if (isTmdlRun && col_P2O5Fert < 0) columnerrs = "\t" + "P2O5Fert" + "\r\n";

                if (!string.IsNullOrWhiteSpace(columnerrs))
                {
                    columnerrs = "Not a valid rotations import file - missing columns::" + "\r\n" + columnerrs;
                    columnerrs += "\r\n" + "Check the " + path + " file for the correct column names and order." +
                        "\r\n" + "Valid columns: " + fields +
                        "\r\n" + "File columns:  " + colnames;
                    result.Add(columnerrs);
                    MessageBox.Show(columnerrs, "Import Batch Rotations");
                    SnapPlus.Logging.Syslog.Log.WriteEntry(columnerrs,"GetBatchRotationInputs()",Log.Error);
                    return result;
                }
            }

            // The list is cleared only after the header check passes, so a rejected file leaves
            // the earlier rotations loaded.
            BatchRotationSource.Clear();

            // blankrows counts consecutive rows with a blank RotationName. Each blank row is
            // skipped, a named row resets the count to 0, and the fourth blank in a row ends
            // reading. Blanks at rows 10 to 12 followed by a name at 13 keep reading, while blanks
            // at rows 10 to 13 stop at 13.
            int blankrows = 0;
            foreach (DataRow row in table.Rows)
            {
                TBatchRotationSource obj = new TBatchRotationSource();
                try
                {
                    if (row[0] == null) continue;

                    // map input columns to required columns
                    obj.RotationName = this.getStrVal(row[col_RotationName]);
                    obj.RotationAbbr = this.getStrVal(row[col_RotationAbbr]);
                    if (!string.IsNullOrWhiteSpace(obj.RotationName)) blankrows = 0;
                    else
                    {
                        blankrows++;
                        if (blankrows > 3)
                        {
                            break; // treat fourth blank row as EOF
                        }
                        continue;
                    }
                    // The eight crop columns are resolved in column order, so a rotation's crops
                    // keep the order of the file, with blank or unknown entries dropped.
                    string crop1 = this.getStrVal(row[col_Crop1]);
                    string crop2 = this.getStrVal(row[col_Crop2]);
                    string crop3 = this.getStrVal(row[col_Crop3]);
                    string crop4 = this.getStrVal(row[col_Crop4]);
                    string crop5 = this.getStrVal(row[col_Crop5]);
                    string crop6 = this.getStrVal(row[col_Crop6]);
                    string crop7 = this.getStrVal(row[col_Crop7]);
                    string crop8 = this.getStrVal(row[col_Crop8]);
                    if (col_Notes > 0) obj.Notes = this.getStrVal(row[col_Notes]);
                    if (col_P2O5Fert > 0) obj.P2O5Fertilizer = this.getDoubleVal(row[col_P2O5Fert]);

                    obj.CropRotation.Clear();
                    GetRotationCrop(crop1, ref obj);
                    GetRotationCrop(crop2, ref obj);
                    GetRotationCrop(crop3, ref obj);
                    GetRotationCrop(crop4, ref obj);
                    GetRotationCrop(crop5, ref obj);
                    GetRotationCrop(crop6, ref obj);
                    GetRotationCrop(crop7, ref obj);
                    GetRotationCrop(crop8, ref obj);

                    // Duplicates are searched before the add, so the new row cannot match itself.
                    // Unlike crops, a duplicate rotation is still added and only warned about, and
                    // ValidateBatchRotations reports it again.
                    int duprow1 = BatchRotationSource.FindIndex(c => c.RotationName.Equals(obj.RotationName));
                    int duprow2 = BatchRotationSource.FindIndex(c => c.RotationAbbr.Equals(obj.RotationAbbr));
                    BatchRotationSource.Add(obj);

                    // validate set values
                    if (duprow1 >= 0)
                    {
                        int curr = duprow1 + 2;
                        int dup = BatchRotationSource.Count + 1;
                        columnerrs = "Duplicate rotation name: " + obj.RotationName + "; Rows " + curr.ToString() + " and " + dup.ToString();
                        result.Add(columnerrs);
                        SnapPlus.Logging.Syslog.Log.WriteEntry(columnerrs, "GetBatchRotationInputs()", SnapPlus.Logging.Syslog.Log.Warning);
                    }
                    if (duprow2 >= 0)
                    {
                        int curr = duprow2 + 2;
                        int dup = BatchRotationSource.Count + 2;
                        columnerrs = "Duplicate rotation abbr: " + obj.RotationAbbr + "; Rows " + curr.ToString() + " and " + dup.ToString();
                        result.Add(columnerrs);
                        SnapPlus.Logging.Syslog.Log.WriteEntry(columnerrs, "GetBatchRotationInputs()", SnapPlus.Logging.Syslog.Log.Warning);
                    }
                }
                catch (Exception ex)
                {
                    // A row error is recorded, shown and logged. If no rotation has been accepted
                    // yet the method returns at once, so mCropRotationDef and SelectedRotations
                    // are not rebuilt; otherwise reading continues.
                    result.Add(ex.Message);
                    string title = "Error:: Importing batch rotations";
                    result.Add(title);
                    MessageBox.Show(ex.Message, title);
                    SnapPlus.Logging.Syslog.Log.WriteEntry(columnerrs, "GetBatchRotationInputs()", SnapPlus.Logging.Syslog.Log.Error);
                    if (BatchRotationSource.Count < 1) return result;
                }
            }

            // ToList makes mCropRotationDef a separate list holding the same rotation records,
            // including any duplicates accepted above.
            this.mCropRotationDef = this.BatchRotationSource.ToList();
            // In a TMDL run a warning is traced when 9 or fewer rotations were read; a count above
            // 9 adds nothing.
            if (isTmdlRun)
            {
                // TMDL version - do any required checks
                int count = mCropRotationDef.Count;
                int expectedCount = 9;
                int remaining = count - expectedCount;
                if (remaining > 0 && count > expectedCount)
                {
                }
                else this.TraceProgress("Warning::GetBatchRotationInputs(" + path + ") count = " + count.ToString(), EventLogEntryType.Warning);
            }

            // add rotations to list
            this.SelectedRotations.Clear();
            // SelectedRotations is rebuilt from scratch with one BatchRotation per definition,
            // numbered from a running counter. In a TMDL run each one also carries the rotation's
            // P2O5 fertilizer value.
            int rot = 0;
            foreach (TBatchRotationSource r in mCropRotationDef)
            {
                BatchProcesssing.BatchRotation b = new BatchProcesssing.BatchRotation(++rot, r.RotationName, r.RotationAbbr);
                if (isTmdlRun) b = new BatchProcesssing.BatchRotation(++rot, r.RotationName, r.RotationAbbr, r.P2O5Fertilizer);
                else b = new BatchProcesssing.BatchRotation(++rot, r.RotationName, r.RotationAbbr);
                this.SelectedRotations.Add(b);
            }

            return result;
        }

        /// <summary>
        /// Re-checks every rotation in BatchRotationSource, which can hold duplicates. It reports
        /// duplicate names and duplicate abbreviations, where each member of a duplicate pair
        /// reports, so one pair yields two messages. It also reports rotations with no resolved
        /// crops and crop systems that appear more than once in BatchCropSource. r follows the same
        /// row-2-first scale as the readers.
        /// </summary>
        private List<string> ValidateBatchRotations()
        {
            List<string> result = new List<string>();

            int r = 1;
            List<TBatchCropSource> lCrop;
            List<TBatchRotationSource> lRots = new List<TBatchRotationSource>();
            foreach (TBatchRotationSource rec in this.BatchRotationSource)
            {
                r++;

                // only one name and one Abbr per  mRot
                lRots = this.BatchRotationSource.FindAll(x => x.RotationName.Equals(rec.RotationName));
                if (lRots.Count > 1)
                {
                    string msg = string.Format("Row {0:00} Error rotation name duplicates: {1} {2}", r, rec.RotationName, rec.RotationAbbr);
                    result.Add(msg);
                }
                lRots = this.BatchRotationSource.FindAll(x => x.RotationAbbr.Equals(rec.RotationAbbr));
                if (lRots.Count > 1)
                {
                    string msg = string.Format("Row {0:00} Error rotation abbr duplicates: {1} {2}", r, rec.RotationName, rec.RotationAbbr);
                    result.Add(msg);
                }

                // crop rotations defined
                if (rec.CropRotation.Count.Equals(0))
                {
                    // A crop-less row is not reported when it reads "RotationName"/"RotationAbbr",
                    // the header text, or when its name contains "note:" in any case.
                    if (!rec.RotationName.Equals("RotationName") && !rec.RotationAbbr.Equals("RotationAbbr") && !rec.RotationName.ToLower().Contains("note:"))
                    {
                        string msg = string.Format("Row {0:00} Error rotation no crops defined: {1} {2}", r, rec.RotationName, rec.RotationAbbr);
                        result.Add(msg);
                    }
                }

                // check each rotation crop
                for (int c = 0; c < rec.CropRotation.Count; c++)
                {
                    if (rec.CropRotation[c] == null) continue; // to hide null crop system errors that are already logged elsewhere
                    if (rec.CropRotation[c].CropSystem != null)
                    {
                        string cropabbr = rec.CropRotation[c].CropSystem;
                        // The crop file is searched for every record with this CropSystem. More
                        // than one match is reported with the crop's 1-based position in the
                        // rotation.
                        lCrop = this.BatchCropSource.FindAll(s => s.CropSystem.Equals(cropabbr));
                        if (lCrop.Count > 1)
                        {
                            string msg = string.Format("Row {0:00} Error rotation crop {1} duplicates in crop file: {2}", r, c + 1, cropabbr);
                            result.Add(msg);
                        }
                    }
                }

            }

            return result;
        }


        /// <summary>
        /// repoint any apps pointing to the wrong source ID since the exerciser doesn't do this
        /// </summary>
        private int CleanApplications()
        {
            // Walks the crop years in the loop's range and repoints each nutrient and fertilizer
            // application to the source of the same year whose name equals its sourceName. When
            // several sources share a name, the first one found wins. The method returns how many
            // applications changed and does nothing, returning 0, in a TMDL run.
            int yearerrs = 0;
            int badpoints = 0;

            if (isTmdlRun)
            {
                return 0;
            }
            
            // Applications whose crop year lies outside this loop range are never examined.
            for (int year = 2000; year < 2030; year++)
            {
                // Sources and applications are filtered per year, so an application is matched
                // only to a source of its own crop year.
                List<NutrientSources> ns = DataAccess.Data.NutrientSourcesList.FindAll(
                                f => f.CropYear.Equals(year));
                List<NutrientApps> na = DataAccess.Data.NutrientAppsList.FindAll(
                                f => f.CropYear.Equals(year));

                foreach (NutrientApps app in na)
                {
                    // find the right source
                    NutrientSources ss = ns.Find(s => s.nutrientName.Equals(app.sourceName));
                    // Find returns null when no source for this year has the app's sourceName;
                    // such an app is left as it is.
                    if (ss != null && !app.sourceID.Equals(ss.ID))
                    {
                        yearerrs++;
                        app.sourceID = ss.ID;
                    }
                }

                List<FertilizerSources> fs = DataAccess.Data.FertilizerSourcesList.FindAll(
                                f => f.CropYear.Equals(year));
                List<FertilizerApps> fa = DataAccess.Data.FertilizerAppsList.FindAll(
                                f => f.CropYear.Equals(year));
                foreach (FertilizerApps app in fa)
                {
                    FertilizerSources s = fs.Find(s2 => s2.fertilizerName.Equals(app.sourceName));
                    // Same rule as for nutrient apps: an app with no fertilizer source of this
                    // name in the year is left as it is.
                    if (s != null && !app.sourceID.Equals(s.ID))
                    {
                        badpoints++;
                        app.sourceID = s.ID;
                    }
                }
            }
            
            int count = yearerrs + badpoints;
            // Data is saved once at the end and only when something changed, so a run with nothing
            // to repoint writes nothing.
            if (count > 0) DataAccess.Data.Save(false);
            
            return count;
        }
    }
}
