/*
 * Exports the current farm's soil-test samples to an Excel sheet. A caller passes dialog
 * parameters to the public Export method. It saves data, picks soil-test IDs by calendar, crop or
 * rotation year range, then hands the IDs to the private Export. The private Export loads each
 * test's samples, builds one tab-delimited row per sample, sorts the rows and writes them under a
 * fixed header. Commas in names are swapped for semicolons, and the affected values are listed to
 * the user afterwards. The ExportParams field carries the parameters between these steps and is
 * overwritten on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SnapPlus.DejaDAL;
using SnapPlus;
using SnapPlus.Abstract;
using SnapPlusV2.Dialogs;
using System.IO;
using SnapPlus.Utility;

namespace SnapPlusV2.ImportExport
{
    public class ExportSoilTests:AbstractSnapPlus
    {
        #region Fields and constructors
        public List<string> LastError = new List<string>();
        /// <summary>
        /// The constructor is private, so this instance, reached through Data, is the only one and
        /// its ExportParams is shared by every caller.
        /// </summary>
        private static readonly ExportSoilTests instance = new ExportSoilTests();
        /// <summary>
        /// Replaced by the caller's parameters at the start of each public Export call; the
        /// year-range helpers and the private Export read it from here.
        /// </summary>
        private TDialogSoilTestExportParams ExportParams = new TDialogSoilTestExportParams();

        private ExportSoilTests()
        {
            this.LastError = new List<string>();
        }

        public static ExportSoilTests Data
        {
            get
            {
                return instance;
            }
        }

        #endregion


        #region Exporting
        /// <summary>
        /// Exports soil test data to an Excel file
        /// </summary>
        /// <param name="exportParams"></param>
        /// <returns>-1 on failure</returns>
        public int Export(TDialogSoilTestExportParams exportParams)
        {
            // Saves through DataAccess before any query, so the export reads stored data.
            DataAccess.Data.Save(false);
            int result = 0;
            ExportParams = exportParams;
            List<Guid> exportTestIDs = getSoilTests();

            // Returns the number of rows written, or -1 when an early check or the save fails.
            result = Export(exportTestIDs);

            return result;
        }

        private List<Guid> getSoilTests()
        {
            List<Guid> result = new List<Guid>();
            // Calendar years win over crop years, which win over rotation years; with none of the
            // three flags set the list stays empty and the private Export shows "No soil tests
            // found" and returns -1.
            if (ExportParams.UseCalendarYears) result = getCalendarYearTests();
            else if (ExportParams.UseCropYears) result = getCropYearTests();
            else if (ExportParams.UseRotationYears) result = getRotationYearTests();
            return result;
        }

        private List<Guid> getCalendarYearTests()
        {
            List<Guid> result = new List<Guid>();
            //get all the soil tests
            string startDate = ExportParams.StartYear.ToString() + "-01-01";
            string endDate = ExportParams.EndYear.ToString() + "-12-31";
            List<SoilTests> soilTests = GetData.Data.getSoilTests(Guid.Empty, ExportParams.SelectedFieldIDs, startDate, endDate);
            
            // This order only fixes the order of the ID list; the output rows are re-sorted by
            // sample date later.
            soilTests = soilTests.OrderBy(Item => Item.FieldLimeRec).ThenBy(Item => Item.FirstValidYear).ToList();

            // A test returned more than once is added only once, keeping its first position.
            foreach (SoilTests item in soilTests) if (result.IndexOf(item.ID) < 0) result.Add(item.ID);

            return result;
        }

        private List<Guid> getCropYearTests()
        {
            List<Guid> result = new List<Guid>();
            //get all the soil tests
            List<SoilTests> soilTests = GetData.Data.getSoilTests(Guid.Empty, ExportParams.SelectedFieldIDs, ExportParams.StartYear, ExportParams.EndYear);
            foreach (SoilTests item in soilTests) if (result.IndexOf(item.ID) < 0) result.Add(item.ID);

            return result;
        }

        private List<Guid> getRotationYearTests()
        {

            List<Guid> result = new List<Guid>();
            List<CropYears> cropYears = GetData.Data.getCropYears(Guid.Empty, ExportParams.SelectedFieldIDs, ExportParams.StartYear, ExportParams.EndYear);
            // Rotation years reach soil tests through crop years, so a test linked to several crop
            // years is kept once; an ID with no matching test is skipped later in the private
            // Export.
            foreach (CropYears item in cropYears) if (result.IndexOf(item.soilTestID) < 0) result.Add(item.soilTestID);
            return result;

        }

        private int Export(List<Guid> theTestIDs)
        {
            // Every early return below leaves this -1, so the caller sees failure without a file
            // being written.
            int result = -1;
            if (!GetData.Data.isDatabaseActive()) return result;
            if (GetData.Data.getFarmCount() <= 0) return result;
            Farms theFarm = GetData.Data.getCurrentFarm();
            if (theFarm == null) return result;

            List<string> theResults = new List<string>();
            List<SoilSampleImport> theTests = new List<SoilSampleImport>();
            bool hasError = false;

            if (theTestIDs == null || theTestIDs.Count == 0)
            {
                TopMostMessageBox.Show(ExportParams.Location, "No soil tests found for your selections.");
                return result;
            }

            // Collects one message per distinct offending value; the IndexOf checks keep a name
            // that appears on many samples from being listed twice.
            List<string> containsComma = new List<string>();
            if (theFarm.Name.Contains(",")) { string Line = "The farm name contains a comma '" + theFarm.Name + "'"; if (containsComma.IndexOf(Line) < 0) containsComma.Add(Line); }
            if (theFarm.FsaCode.Contains(",")) { string Line = "The FSA Farm contains a comma '" + theFarm.FsaCode + "'"; if (containsComma.IndexOf(Line) < 0) containsComma.Add(Line); }
                

            if (!hasError)
            {
                foreach (Guid testGuid in theTestIDs)
                {
                    SoilTests theTest = GetData.Data.getSoilTestByID(testGuid);
                    // Missing tests are skipped rather than failing the whole export.
                    if (theTest == null || theTest.ID.Equals(Guid.Empty)) continue;
                    List<SoilTestSamples> theSamples = GetData.Data.getSoilTestSamples(theTest.ID);
                    foreach (SoilTestSamples item in theSamples)
                    {
                        Fields theField = GetData.Data.getFieldByID(item.farmID, item.fieldID);
                        // A sample whose field cannot be found is left out of the file.
                        if (theField.ID.Equals(Guid.Empty)) continue;

                        if (theField.Name.Contains(",")) { string Line = "The Field Name contains a comma '" + theField.Name + "'"; if (containsComma.IndexOf(Line) < 0) containsComma.Add(Line); }

                        SoilSampleImport Samp = new SoilSampleImport();

                        if (theTest.LabName.Contains(",")) { string Line = "The Lab Name contains a comma '" + theTest.LabName + "'"; if (containsComma.IndexOf(Line) < 0) containsComma.Add(Line); }
                        if (theTest.LabNumber.Contains(",")) { string Line = "The Lab Number contains a comma '" + theTest.LabNumber + "'"; if (containsComma.IndexOf(Line) < 0) containsComma.Add(Line); }
                        if (item.Name.Contains(",")) { string Line = "The Sample Name contains a comma '" + item.Name + "'"; if (containsComma.IndexOf(Line) < 0) containsComma.Add(Line); }

                        // Commas in text values become ';' in the output, which the closing
                        // message tells the user; AlphaNumericName is not written to the file and
                        // serves only as a sort key.
                        Samp.FarmName = theFarm.Name.Replace(",",";");
                        Samp.FsaFarm = theFarm.FsaCode.Replace(",",";");
                        Samp.FieldName = theField.Name.Replace(",",";");
                        Samp.AlphaNumericName = theField.AlphaNumericName;
                        Samp.LabName = theTest.LabName.Replace(",",";");
                        Samp.LabNum = theTest.LabNumber.Replace(",",";");
                        Samp.SampleName = item.Name.Replace(",",";");
                        Samp.SampleDate = theTest.TestDate;
                        Samp.SizeAcres = theField.Acres;
                        Samp.PlowDepth = theTest.PlowDepth;
                        Samp.pH = item.pH;
                        Samp.OM = item.OM;
                        Samp.P = item.P;
                        Samp.K = item.K;
                        Samp.Ca = item.Ca;
                        Samp.Mg = item.Mg;
                        Samp.CEC = item.CEC;
                        Samp.B = item.B;
                        Samp.Mn = item.Mn;
                        Samp.Zn = item.Zn;
                        Samp.S = item.S;
                        Samp.Cu = item.Cu;
                        Samp.Fe = item.Fe;
                        Samp.BpH = item.BpH;
                        theTests.Add(Samp);

                    }
                }
            }
            //sort it
            theTests = theTests.OrderByDescending(Item => Item.SampleDate).ThenBy(Item => Item.AlphaNumericName).ThenBy(Item => Item.SampleName).ToList();
            // The same tab is passed as the split delimiter at the save step, so it must not
            // change alone.
            string Delim = "\t";
            
            foreach (SoilSampleImport Item in theTests)
            {
                // FSA codes starting with "0000" are written as an empty cell.
                if (Item.FsaFarm.StartsWith("0000")) Item.FsaFarm = "";
                // Column order must match the header list built before the save; the line also
                // ends with a delimiter after Fe.
                string Line = Item.LabName + Delim +
                     Item.LabNum + Delim +
                    Item.SampleDate + Delim +
                    Item.FarmName + Delim +
                    Item.FsaFarm + Delim +
                    Item.FieldName + Delim +
                   Item.SizeAcres.ToString() + Delim +
                   Item.PlowDepth.ToString() + Delim +
                    Item.SampleName + Delim +
                    Item.pH.ToString() + Delim +
                    Item.OM.ToString() + Delim +
                   Item.P.ToString() + Delim +
                   Item.K.ToString() + Delim +
                   Item.BpH.ToString() + Delim +
                   Item.Ca.ToString() + Delim +
                   Item.Mg.ToString() + Delim +
                   Item.B.ToString() + Delim +
                   Item.Mn.ToString() + Delim +
                   Item.Zn.ToString() + Delim +
                   Item.S.ToString() + Delim +
                   Item.CEC.ToString() + Delim +
                   Item.Cu.ToString() + Delim +
                   Item.Fe.ToString() + Delim;
                theResults.Add(Line);
            }
            // Counts rows, not tests: one test with three samples yields 3. If every sample was
            // skipped this is 0 and the file still gets only the header.
            result = theResults.Count;
            string Filename = ExportParams.FarmFile;
            // Any existing file at the chosen path is removed before writing.
            if (File.Exists(Filename)) File.Delete(Filename);
            char[] theDelimiters = new char[1] { '\t'};
            // Splitting on commas gives 23 column names, one for each value in a row.
            List<string> theHeader = "LabID,LabSmplID,SmplDate,FarmName,FSAFarm,FieldName,Size,PlowDepth,SoilSmplID,PH,OM,P,K,BpH,Ca,Mg,B,Mn,Zn,S,CEC,Cu,Fe".Split(',').ToList();
            if (!SaveExcel.SaveListToExcelRange (theHeader, theResults,Filename, "Sheet1",theDelimiters))
            {
                TopMostMessageBox.Show(ExportParams.Location, "Failed to save: " + Filename);
                // A failed save returns -1 even though rows were built.
                result = -1;
            }
            else
            {
                TopMostMessageBox.Show(ExportParams.Location, "Data saved to: " + Filename);
            }
            if (containsComma.Count > 0)
            {
                // Both inserts go to index 0, so the list opens with "You should modify...", then
                // "Commas may not be used...", then the offending values.
                containsComma.Insert(0, "Commas may not be used for export.  They were replaced by ';'"); containsComma.Insert(0, "You should modify these values to avoid future problems.");
                DialogShowList TheDial = new DialogShowList();
                TheDial.Init("Improper names", containsComma);
                // Shown after the save message, whether or not the save succeeded.
                TheDial.ShowDialog();
            }
            return result;
        }
        #endregion
    }
}
