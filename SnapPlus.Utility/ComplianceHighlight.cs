/*
 * Builds three parallel four-entry arrays (background colour, text colour and font style), where
 * entry i of each array together makes one display style. The parameterless constructor fills all
 * four entries with fixed named colours. The other constructor uses colours from Const and puts
 * the supplied colour at index 3. Unless that colour equals one of three Const colours, it also
 * puts it at index 2, and both of those entries then get black text.
 */
using System;
using System.Drawing;

namespace SnapPlus.Utility
{
    public class ComplianceHighlight : SnapPlus.Abstract.AbstractSnapPlus
    {
        /// <summary>
        /// Every constructor sizes these arrays at 4 and fills indices 0 to 3, so reading any index
        /// outside that range throws.
        /// </summary>
        public Color[] BackgroundColor;
        public FontStyle[] TextStyle;
        public Color[] TextColor;
        public ComplianceHighlight()
        {
            BackgroundColor = new Color[4];
            TextStyle = new FontStyle[4];
            TextColor = new Color[4];

            BackgroundColor[0] = System.Drawing.Color.White;
            TextColor[0] = System.Drawing.Color.Black;
            TextStyle[0] = System.Drawing.FontStyle.Regular;

            BackgroundColor[1] = System.Drawing.Color.White;
            TextColor[1] = System.Drawing.Color.Black;
            TextStyle[1] = System.Drawing.FontStyle.Regular;

            BackgroundColor[2] = System.Drawing.Color.Orange;
            TextColor[2] = System.Drawing.Color.Black;
            TextStyle[2] = System.Drawing.FontStyle.Bold;

            BackgroundColor[3] = System.Drawing.Color.Red;
            TextColor[3] = System.Drawing.Color.White;
            TextStyle[3] = System.Drawing.FontStyle.Bold;

        }

        /// <summary>
        /// Indices 0 and 1 are identical here, as they are in the parameterless constructor, so
        /// callers see no difference between those two entries.
        /// </summary>
        public ComplianceHighlight(System.Drawing.Color myRed)
        {
            BackgroundColor = new Color[4];
            TextStyle = new FontStyle[4];
            TextColor = new Color[4];

            BackgroundColor[0] = Utility.Const.COLOR_COMPLIANCE_OK;
            TextColor[0] = System.Drawing.Color.Black;
            TextStyle[0] = System.Drawing.FontStyle.Regular;

            BackgroundColor[1] = Utility.Const.COLOR_COMPLIANCE_OK;
            TextColor[1] = System.Drawing.Color.Black;
            TextStyle[1] = System.Drawing.FontStyle.Regular;

            BackgroundColor[2] = Utility.Const.COLOR_COMPLIANCE_WARNING;
            TextColor[2] = System.Drawing.Color.Black;
            TextStyle[2] = System.Drawing.FontStyle.Bold;

            BackgroundColor[3] = myRed;
            TextColor[3] = System.Drawing.Color.White;
            TextStyle[3] = System.Drawing.FontStyle.Bold;


            // If myRed matches one of these three constants, the empty branch keeps the defaults:
            // the warning background at 2, and myRed with white text at 3. Any other colour
            // replaces both 2 and 3 with black text. Color.Equals also compares how a colour was
            // made, so a named colour and the same ARGB value built with FromArgb do not match.
            if ( myRed.Equals(Utility.Const.COLOR_COMPLIANCE_WARNING) || 
                 myRed.Equals(Utility.Const.COLOR_COMPLIANCE_ERROR) ||
                myRed.Equals(Utility.Const.COLORBLIND_COMPLIANCE_ERROR)
                )
            { }
            else
            {
                BackgroundColor[2] = myRed;
                TextColor[2] = System.Drawing.Color.Black;


                BackgroundColor[3] = myRed;
                TextColor[3] = System.Drawing.Color.Black;
            }

        }
    }
}
