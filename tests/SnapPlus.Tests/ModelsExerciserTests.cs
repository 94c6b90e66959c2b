using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using SnapPlus.Models.Exerciser.BatchProcesssing;
using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>
    /// Rules of the ModelsExerciser batch runs (024): comparing two batch result files and reading
    /// a crop definition row of a batch input workbook.
    /// </summary>
    public class ModelsExerciserTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "snapplus-exerciser-" + Guid.NewGuid().ToString("N"));

        public ModelsExerciserTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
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
    }
}
