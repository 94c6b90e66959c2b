using System;

namespace SnapPlusV2.Events
{
    // --- CROP ROTATION------
    // Tirggered when any changes are made to a field or the fields crop rotation
    // listeners wishing to hear about it should subscribe to the CropRotationChanged event on the Events class
    public class CropRotationChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Which constructor was used decides which of these is set; the other fields keep their
        /// defaults, an empty Guid or null.
        /// </summary>
        public Guid fieldID;
        public CropRotationInfoChangedEventArgs CropRotationInfoArgs;
        public CropRotationYearChangedEventArgs CropRotationYearArgs;

        public CropRotationChangedEventArgs(Guid fieldID)
        {
            this.fieldID = fieldID;
        }

        /// <summary>
        /// The field ID is left empty here; it travels inside the info args instead.
        /// </summary>
        public CropRotationChangedEventArgs(CropRotationInfoChangedEventArgs cropRotationInfoArgs)
        {
            this.CropRotationInfoArgs = cropRotationInfoArgs;
        }

        public CropRotationChangedEventArgs(CropRotationYearChangedEventArgs cropRotationYearArgs)
        {
            this.CropRotationYearArgs = cropRotationYearArgs;
        }
    }
}
