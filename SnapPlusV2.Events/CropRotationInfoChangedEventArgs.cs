/*
 * Carries a field's crop rotation settings. Wrapped in CropRotationChangedEventArgs, any non-null
 * instance makes ModelData.Update choose the erosion model.
 */
using System;

namespace SnapPlusV2.Events
{
    /// <summary>
    /// types of crop rotation information changes
    /// </summary>
    public class CropRotationInfoChangedEventArgs : EventArgs
    {
        public Guid FieldID;
        public int RotationLength;
        public int StartYear;
        /// <summary>
        /// Contour and FilterStrip start at -1, unlike the other ints, which start at 0.
        /// </summary>
        public Int32 Contour = -1;
        public Int32 FilterStrip = -1;
        public int PBalStartYear;
        public int PBalRotationLength;
        public int OrigRotationLength;
        public int OrigStartYear;

        public CropRotationInfoChangedEventArgs(Guid fieldID)
        {
            this.FieldID = fieldID;
        }
    }
}
