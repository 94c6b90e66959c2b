/*
 * Holds shared static colours and fonts and applies them to a DataGridView through its default
 * cell styles. The SetGridColors overloads set the row background colours and the selection
 * colours. SetGridColorsNoSelect reuses SetGridColors and then makes the selection background
 * transparent. SetGridRowStyle changes the font of a single row after checking its bounds.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SnapPlus.Utility
{
    public static class GridColors
    {

        /// <summary>
        /// These are mutable statics, and they are read at call time. Changing one affects grids
        /// styled afterwards, while grids already styled keep the struct values they were given.
        /// </summary>
        public static System.Drawing.Color RowEvenColor = System.Drawing.Color.Bisque;
        public static System.Drawing.Color RowOddColor = System.Drawing.Color.Beige;
        public static System.Drawing.Color SelectColor = System.Drawing.Color.Cyan;
        public static System.Drawing.Color SelectTextColor = System.Drawing.Color.Black;
        public static System.Drawing.Color AltSelectColor = System.Drawing.Color.LightCyan;
        public static System.Drawing.Color AltSelectTextColor = System.Drawing.Color.Black;

        public static FontFamily fontFamily = new FontFamily("Arial");
        /// <summary>
        /// BoldFont combines bold and italic.
        /// </summary>
        public static Font BoldFont = new Font(fontFamily, 10, FontStyle.Bold | FontStyle.Italic);
        public static Font RegFont = new Font(fontFamily, (float)9.75, FontStyle.Regular);

        public static void SetGridColors(DataGridView dgv)
        {
            // RowsDefaultCellStyle covers every row, and AlternatingRowsDefaultCellStyle overrides
            // it for rows 1, 3, 5 and so on. This makes row 0 the "even" colour.
            dgv.RowsDefaultCellStyle.BackColor = RowEvenColor;
            dgv.AlternatingRowsDefaultCellStyle.BackColor = RowOddColor;
            // Selection colours go on DefaultCellStyle for ordinary rows, and they are set again
            // on the alternating style so that odd rows get the Alt colours.
            dgv.DefaultCellStyle.SelectionBackColor = SelectColor;
            dgv.DefaultCellStyle.SelectionForeColor = SelectTextColor;
            dgv.AlternatingRowsDefaultCellStyle.SelectionBackColor = AltSelectColor;
            dgv.AlternatingRowsDefaultCellStyle.SelectionForeColor = AltSelectTextColor;
        }
        public static void SetGridColors(DataGridView dgv, Color Even, Color Odd)
        {
            dgv.RowsDefaultCellStyle.BackColor = Even;
            dgv.AlternatingRowsDefaultCellStyle.BackColor = Odd;
            dgv.DefaultCellStyle.SelectionBackColor = SelectColor;
            dgv.DefaultCellStyle.SelectionForeColor = SelectTextColor;
            dgv.AlternatingRowsDefaultCellStyle.SelectionBackColor = AltSelectColor;
            dgv.AlternatingRowsDefaultCellStyle.SelectionForeColor = AltSelectTextColor;
        }

        /// <summary>
        /// Returns without doing anything when dgv is null or rowIndex is outside the range 0 to
        /// Rows.Count-1. The new Font takes its family and size from ff and its style from fs, so
        /// this changes only the style.
        /// </summary>
        public static void SetGridRowStyle(DataGridView dgv, int rowIndex, Font ff, FontStyle fs)
        {
            if (!(dgv != null && rowIndex >= 0))
                return;

            if (!(rowIndex < dgv.Rows.Count))
                return;

            dgv.Rows[rowIndex].DefaultCellStyle.Font = new Font(ff, fs);

        }

        public static void SetGridColorsNoSelect(DataGridView dgv)
        {
            // Applies the standard colours first, so only the selection backgrounds differ and the
            // selection text colours stay as SetGridColors set them.
            SetGridColors(dgv);

            dgv.DefaultCellStyle.SelectionBackColor = Color.Transparent;
            dgv.AlternatingRowsDefaultCellStyle.SelectionBackColor = Color.Transparent;
        }
    }
}
