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
}
