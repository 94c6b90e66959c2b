using System.Drawing;
using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>
    /// The rotation editor pads each crop abbreviation with spaces until GetTextWidth reaches the
    /// widest one (RotationEditorDlg.getCropAbbreviations, run by New rotation): the width must
    /// grow with trailing spaces or that loop never ends.
    /// </summary>
    public class CropRotationsTests
    {
        [Fact]
        public void TextWidthGrowsWithTrailingSpaces()
        {
            using (Font font = new Font("Arial", 9.75F))
            {
                int bare = Utility.Controls.GetTextWidth("Cg", font);
                Assert.True(Utility.Controls.GetTextWidth("Cg ", font) > bare);
                Assert.True(Utility.Controls.GetTextWidth("Cg  ", font) > Utility.Controls.GetTextWidth("Cg ", font));
            }
        }
    }

    /// <summary>
    /// A rotation named "Cg-Sb-Cs-A-A" fills its corn silage year (the editor reads a typed "Cs"
    /// as "Csl"), and established alfalfa, whose tillage the crop year panel sets to "None", has
    /// a tillage abbreviation and management for the erosion model.
    /// </summary>
    [Collection("FarmDatabase")]
    public class RotationLookupTests
    {
        [Fact]
        public void CornSilageAbbreviationAndAlfalfaNoneTillageAreInTheLookup()
        {
            GetLookup.Data.InitializeLookup(Utility.Paths.SnapPlusLookupDBFile);
            Assert.Equal("Corn silage", GetLookup.Data.getCropNameFromAbbrev("Csl"));
            Assert.Contains("None", GetLookup.Data.getTillageNameListForCrop("Alfalfa", 4));
            Assert.Equal("None", GetLookup.Data.getCropData_TillageAbbr("None"));
        }
    }
}
