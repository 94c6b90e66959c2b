/*
 * Tests SnapPlus utility code one behaviour at a time. It covers season and crop-year parsing,
 * numeric sorting of field names, range checks, Excel export and lab-file import through NPOI, CSV
 * parsing, grid row checks, date stamps, search paths, default numbers from data rows and XML
 * yes/no reading. Each test builds its own input, so no test depends on another. Tests that touch
 * disk use temp names made unique with a GUID and delete the file or folder when done.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SnapPlus.Utility;
using Xunit;

namespace SnapPlus.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void ApplicationDateGivesSeasonAndCropYearAsTheDailyLogImportReadsIt()
        {
            // Fall and December applications count toward the next crop year.
            Assert.Equal(0, Parsers.Data.getSeasonCode("2023-10-20"));
            Assert.Equal(2024, Parsers.Data.getCropYear("2023-10-20"));
            Assert.Equal(1, Parsers.Data.getSeasonCode("2023-12-20"));
            Assert.Equal(2024, Parsers.Data.getCropYear("2023-12-20"));
            // An April date falls in the same crop year as its calendar year.
            Assert.Equal(2, Parsers.Data.getSeasonCode("2024-04-02"));
            Assert.Equal(2024, Parsers.Data.getCropYear("2024-04-02"));
            // A date that does not parse has no season and the default year.
            Assert.Equal(-1, Parsers.Data.getSeasonCode("no date"));
            // When parsing fails, the crop year falls back to 1980 rather than throwing.
            Assert.Equal(1980, Parsers.Data.getCropYear("no date"));
        }

        [Fact]
        public void FieldNamesSortByTheirNumbers()
        {
            List<string> names = new List<string> { "Field 10", "Field 2", "Back 40", "Field 1" };
            // Ordinal string order would put "Field 10" before "Field 2", so the expected list
            // shows the numbers being compared as numbers; "Back 40" still comes first by its
            // text.
            Assert.Equal(new List<string> { "Back 40", "Field 1", "Field 2", "Field 10" }, names.SortNumericList());
        }

        [Fact]
        public void RangeCheckRejectsTextAndValuesOutsideTheRange()
        {
            string msg;
            // Text that does not parse as a number is reported as "invalid entry", not as out of
            // range.
            Assert.False(Validity.isInRange(true, true, "ten", 0, 100, "Rate", " lbs", out msg));
            Assert.Contains("invalid entry", msg);
            // With both flags true, a value equal to the upper bound of 100 is rejected.
            Assert.False(Validity.isInRange(true, true, "100", 0, 100, "Rate", " lbs", out msg));
            Assert.Contains("out of range", msg);
            // With the second flag false, the lower bound of 0 is rejected too.
            Assert.False(Validity.isInRange(true, false, "0", 0, 100, "Rate", " lbs", out msg));
            Assert.True(Validity.isInRange(true, true, "99.5", 0, 100, "Rate", " lbs", out msg));
            // A passing value leaves the message empty.
            Assert.Equal("", msg);
        }

        [Fact]
        public void GridSavedToExcelIsReadBackWithItsVisibleColumns()
        {
            DataGridView grid = new DataGridView();
            // Turning off the new-row line keeps the grid to its two data rows; the last grid test
            // shows that line would otherwise count as a row.
            grid.AllowUserToAddRows = false;
            grid.Columns.Add("ColumnField", "Field");
            grid.Columns.Add("ColumnHidden", "Hidden");
            grid.Columns.Add("ColumnAcres", "Acres");
            // The hidden column is expected to be dropped, which moves Acres into sheet column 1.
            grid.Columns[1].Visible = false;
            grid.Rows.Add("North 40", "x", "38.5");
            grid.Rows.Add("Creek", "y", "12");

            string file = Path.Combine(Path.GetTempPath(), "snapplus-grid-" + Guid.NewGuid().ToString("N"));
            // The extension is added at each use so the same name is written, then opened, then
            // deleted.
            Assert.True(SaveExcel.SaveGridToExcel(grid, file + ".xlsx", false));

            using (FileStream fs = new FileStream(file + ".xlsx", FileMode.Open, FileAccess.Read))
            {
                ISheet sheet = new XSSFWorkbook(fs).GetSheetAt(0);
                Assert.Equal("Field", sheet.GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal("Acres", sheet.GetRow(0).GetCell(1).StringCellValue);
                Assert.Equal("North 40", sheet.GetRow(1).GetCell(0).StringCellValue);
                // Numbers typed into the grid as strings come back as string cells.
                Assert.Equal("38.5", sheet.GetRow(1).GetCell(1).StringCellValue);
                Assert.Equal("12", sheet.GetRow(2).GetCell(1).StringCellValue);
                // LastRowNum is zero-based: one header row plus two data rows gives 2.
                Assert.Equal(2, sheet.LastRowNum);
            }
            File.Delete(file + ".xlsx");
        }

        [Fact]
        public void LabFileRowMissingTwoRequiredTestsIsLeftOutAndReported()
        {
            // The header row is built from the same constant the import checks, so the columns are
            // found by name.
            string[] header = Const.SOILTEST_IMPORT_HEADER.Split(',');
            XSSFWorkbook book = new XSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            IRow top = sheet.CreateRow(0);
            for (int i = 0; i < header.Length; i++) top.CreateCell(i).SetCellValue(header[i]);

            // Thirteen values, one per column, match the 13 passed to the loader below.
            string[] good = { "Lab1", "S1", "2023-10-01", "Jones", "12", "North 40", "38", "7", "1", "6.5", "3.1", "35", "140" };
            IRow row = sheet.CreateRow(1);
            for (int i = 0; i < good.Length; i++) row.CreateCell(i).SetCellValue(good[i]);

            // OM (column 10) and K (column 12) are blank.
            IRow bad = sheet.CreateRow(2);
            for (int i = 0; i < good.Length; i++)
            {
                ICell cell = bad.CreateCell(i);
                // The two skipped cells are still created, so the row exists but holds blank OM
                // and K.
                if (i != 10 && i != 12) cell.SetCellValue(good[i]);
            }

            string file = Path.Combine(Path.GetTempPath(), "snapplus-lab-" + Guid.NewGuid().ToString("N") + ".xlsx");
            using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
                book.Write(fs);

            // The file is deleted right after loading, so the asserts below work only on the
            // returned table.
            var table = ExcelData.FindAndLoadXLS(file, 13);
            File.Delete(file);

            // Only the complete row survives the import.
            Assert.Equal(1, table.Rows.Count);
            Assert.Equal("North 40", table.Rows[0]["FieldName"]);
            // The report gives the spreadsheet row number: zero-based row index 2 is sheet row 3.
            Assert.Contains("Rows missing data: 3", ExcelData.GetExcellProblems());
        }

        /// <summary>
        /// A CSV line whose first field is empty keeps its columns, and one ending in an empty
        /// field (a trailing comma, as a daily log without notes) still ends its row.
        /// </summary>
        [Fact]
        public void CsvLinesWithAnEmptyFirstOrLastFieldKeepTheirColumnsAndRows()
        {
            var table = ExcelData.ParseCSVString("2024-04-15,Bob,\r\n,North,20\r\n");
            Assert.Equal(2, table.Rows.Count);
            // Each cell is trimmed before comparing, so padding left by the parser does not affect
            // the result.
            Assert.Equal(new[] { "2024-04-15", "Bob", "" }, Array.ConvertAll(table.Rows[0].ItemArray, o => o.ToString().Trim()));
            Assert.Equal(new[] { "", "North", "20" }, Array.ConvertAll(table.Rows[1].ItemArray, o => o.ToString().Trim()));
        }

        [Fact]
        public void GridNewRowLineIsNotARowOfTheList()
        {
            DataGridView grid = new DataGridView();
            grid.Columns.Add("ColumnField", "Field");
            grid.Rows.Add("North 40");
            // One list row, and the grid shows the new-row line below it.
            Assert.Equal(2, grid.Rows.Count);
            Assert.True(GridControl.isValidGridRowColunm(grid, 0, 0, 1));
            // Index 1 is the new-row line, which is rejected as a row of the list.
            Assert.False(GridControl.isValidGridRowColunm(grid, 1, 0, 1));
        }

        [Fact]
        public void DateStampsOfMorningAndAfternoonDiffer()
        {
            // The hour is written on a 24-hour clock, so 1:30 and 13:30 give different stamps.
            Assert.Equal("2024-03-05T0130", DateTimeUtil.GetDateStamp(new DateTime(2024, 3, 5, 1, 30, 0)));
            Assert.Equal("2024-03-05T1330", DateTimeUtil.GetDateStamp(new DateTime(2024, 3, 5, 13, 30, 0)));
        }

        [Fact]
        public void SearchPathWithAnEmptyEntryStillFindsTheFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), "snapplus-path-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "ViewLog.exe"), "");
            // The leading semicolon creates an empty first entry that the search must step over.
            string found = new SearchPath(";" + dir).GetFilePath("ViewLog.exe");
            // The folder is removed before the assert, so a failing assert leaves nothing behind.
            Directory.Delete(dir, true);
            Assert.Equal(Path.Combine(dir, "ViewLog.exe"), found);
        }

        [Fact]
        public void AnEmptyOrTextCellOfARowReadsAsTheDefaultNumberGiven()
        {
            var table = new System.Data.DataTable();
            table.Columns.Add("Rate");
            table.Columns.Add("Days");
            System.Data.DataRow row = table.Rows.Add("", "ten");

            // An empty cell and "ten" both fail to parse, so each call returns false and sets its
            // out value to the default passed in.
            Assert.False(ExcelData.getRowDoubleValue(row, 0, 2.5, out double rate));
            Assert.Equal(2.5, rate);
            Assert.False(ExcelData.getRowIntegerValue(row, 1, 7, out int days));
            Assert.Equal(7, days);
        }

        [Fact]
        public void AZeroInAnXmlYesNoNodeReadsAsNoEvenWhenTheDefaultIsYes()
        {
            var doc = new System.Xml.XmlDocument();
            doc.LoadXml("<Settings><Flag>0</Flag></Settings>");
            var errors = new List<string>();

            // The default is true, yet the node text 0 gives false and adds no error.
            Assert.False(DatabaseMaint.XMLReader.getXMLBoolean(doc.DocumentElement, "./Flag", true, ref errors));
            Assert.Empty(errors);
        }
    }
}
