/*
 * Collects the options for exporting applications to the daily log: the farm file, the year range,
 * which application kinds to include, where to send them, and default driver, soil conditions,
 * weather, method and volumes. The constructor sets the values the dialog starts from, with only
 * nutrient applications on and output going to a file.
 */
using SnapPlus.DejaDAL;
using System;
using System.Collections.Generic;

namespace SnapPlusV2.Dialogs
{
    public class TDialogDailyLogExportParams
    {
        public string FarmFile {get; set;}
        public int StartYear  { get; set; }
        public int EndYear { get; set; }

        public bool UseNutrientApps { get; set; }
        public bool UseFertilizerApps { get; set; }
        public bool UseLimeApps { get; set; }

        public bool SendPlansOnly { get; set; }
        public bool SendToFile { get; set; }
        /// <summary>
        /// UseSpreaderRate and Seasons get no default here, so they start as false and null.
        /// </summary>
        public bool UseSpreaderRate { get; set; }

        public string Seasons { get; set; }
        public string Driver { get; set; }
        public string SoilConditions { get; set; }
        public string Weather { get; set; }
        public string SpreadMethod { get; set; }
        public int VolumeDry { get; set; }
        public int VolumeLiquid { get; set; }

        public List<Guid> SelectedFieldIDs { get; set; }
        public List<Fields> SelectedFields { get; set; }

        public TDialogDailyLogExportParams()
        {
            FarmFile = "";
            StartYear = 0;
            EndYear = 0;

            UseNutrientApps = true;
            UseFertilizerApps = false;
            UseLimeApps = false;

            SendPlansOnly = false;
            SendToFile = true;

            Driver = "";

            SoilConditions = "non-sat";
            Weather = "Dry";
            SpreadMethod = "Surface";
            // The default volumes are 4 for dry and 4000 for liquid, and the units are not stated
            // here.
            VolumeDry = 4;
            VolumeLiquid = 4000;

            SelectedFieldIDs = new List<Guid>();
            SelectedFields = new List<Fields>();
        }
    }
}
