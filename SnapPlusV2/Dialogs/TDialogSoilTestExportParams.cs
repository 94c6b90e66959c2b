/*
 * Holds the soil test export options: the farm file, the year range, which kinds of year to use,
 * and the chosen fields. The constructor turns on all three year kinds and starts both selection
 * lists empty.
 */
using SnapPlus.DejaDAL;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SnapPlusV2.Dialogs
{

    //Soil Test Export Dialog
    public class TDialogSoilTestExportParams
    {
        public string FarmFile { get; set; }
        public int StartYear { get; set; }
        public int EndYear { get; set; }
        /// <summary>
        /// A public System.Drawing.Point field, not a property, so it stays at (0, 0) unless it is
        /// set.
        /// </summary>
        public Point Location;
        public bool UseCalendarYears { get; set; }
        public bool UseCropYears { get; set; }
        public bool UseRotationYears { get; set; }

        public List<Guid> SelectedFieldIDs { get; set; }
        public List<Fields> SelectedFields { get; set; }

        public TDialogSoilTestExportParams()
        {
            FarmFile = "";
            StartYear = 0;
            EndYear = 0;
            UseCalendarYears = true;
            UseCropYears = true;
            UseRotationYears = true;

            SelectedFieldIDs = new List<Guid>();
            SelectedFields = new List<Fields>();
        }
    }

}
