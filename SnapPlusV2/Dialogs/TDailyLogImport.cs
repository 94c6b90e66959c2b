/*
 * Holds one daily log application row for import, from date, driver and field through amounts,
 * conditions, weather and notes, plus nutrient class, type and the inhibitor flag. Date and field
 * are kept as text, and with no constructor every string starts null.
 */
using System;

namespace SnapPlusV2.Dialogs
{
    public class TDailyLogImport
    {
        public Guid ApplicationID { get; set; }
        public string ApplicationDate { get; set; }
        public string Driver { get; set; }
        public string FieldID { get; set; }
        public double AcresApplied { get; set; }
        public string NutrientSource { get; set; }
        public double SpreaderVolume { get; set; }
        public double Loads { get; set; }
        public double Rate { get; set; }
        public string SoilConditions { get; set; }
        public string Weather { get; set; }
        public string Application { get; set; }
        public string Notes { get; set; }

        public string NutrientClass { get; set; }
        public string NutrientType { get; set; }
        public bool NitrificationInhibitor { get; set; }
    }
}
