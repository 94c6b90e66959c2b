/*
 * Bundles the result of a rotation wizard run: the fields it touched, a year span, a delete flag,
 * and the rotation info and year change notices.
 */
using System;
using System.Collections.Generic;
using SnapPlus.DejaDAL;

namespace SnapPlusV2.Events
{
    /// <summary>
    /// types of events that happen in the grid on the main form
    /// </summary>
    public class RotationWizardAppliedEventArgs : EventArgs
    {
        public List<Fields> FieldsList;
        public bool isDelete;
        /// <summary>
        /// StartYear and EndYear start at -1 until the sender sets a span.
        /// </summary>
        public int StartYear = -1;
        public int EndYear = -1;
        public List<CropRotationInfoChangedEventArgs> CropRotationInfoArgs;
        public List<CropRotationYearChangedEventArgs> CropRotationYearArgs;

        /// <summary>
        /// The lists start empty rather than null.
        /// </summary>
        public RotationWizardAppliedEventArgs()
        {
            this.FieldsList = new List<Fields>();
            this.CropRotationYearArgs = new List<CropRotationYearChangedEventArgs>();
            this.CropRotationInfoArgs = new List<CropRotationInfoChangedEventArgs>();
        }
    }
}
