using System;
using System.Linq;
using SnapPlus.DejaDAL;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// Fertilizer applications for 1 or more fertilizers (including prediction crops)
    /// </summary>
    public class NutrientAppsField : Fields
    {
        /// <summary>
        /// farmname
        /// </summary>
        public String farmName { get; set; }
        /// <summary>
        /// subfarmname
        /// </summary>
        public String subfarm { get; set; }
        /// <summary>
        /// Name of the fertilizer
        /// </summary>
        public String fertilizerName { get; set; }
        /// <summary>
        /// unique ID
        /// </summary>
        public String applicationID { get; set; }
        /// <summary>
        /// Current crop name
        /// </summary>
        public String CropName { get; set; }
        /// <summary>
        /// Current crop year
        /// </summary>
        public Int32 CropYear { get; set; }
        /// <summary>
        /// Fertilizer application rate
        /// </summary>
        public Double Rate { get; set; }
        /// <summary>
        /// Fertilizer application rate units
        /// </summary>
        public String RateUnits { get; set; }
        /// <summary>
        /// Crop Yield goal
        /// </summary>
        public String YieldGoal { get; set; }
        /// <summary>
        /// Tillage for the Current Crop
        /// </summary>
        public String Tillage { get; set; }
        /// <summary>
        /// Name of the tillage type
        /// </summary>
        public String TillageName { get; set; }
        /// <summary>
        /// Nitrogen restrictions
        /// </summary>
        public String NRestriction { get; set; }
        /// <summary>
        /// Known P (Phosphorous) of the amendements used
        /// </summary>
        public Double AvgP { get; set; }
        /// <summary>
        /// Known K (potassium) of the amendments used.
        /// </summary>
        public Double AvgK { get; set; }
        /// <summary>
        /// P205 removed by harvesting
        /// </summary>
        public Double p205CrpRmvl { get; set; }
        /// <summary>
        /// k20 removed by harvesting
        /// </summary>
        public Double k20CrpRmvl { get; set; }
        /// <summary>
        /// Recommeded amount of N (nitrogen)
        /// </summary>
        public Double RecN { get; set; }
        /// <summary>
        /// Recommended amount of Phosphorous
        /// </summary>
        public Double RecP205 { get; set; }
        /// <summary>
        /// Recommended amount of potassium
        /// </summary>
        public Double RecK20 { get; set; }
        /// <summary>
        /// Adjusted Recommended amount of N
        /// </summary>
        public Double AdjRecN { get; set; }
        /// <summary>
        /// Adjusted recommended amount of Phosphorous
        /// </summary>
        public Double AdjRecP205 { get; set; }
        /// <summary>
        /// Adjusted recommended amount of potassium
        /// </summary>
        public Double AdjRecK20 { get; set; }
        /// <summary>
        /// Planned amount of N to to be applied
        /// </summary>
        public Double PlndN { get; set; }
        /// <summary>
        /// Planned amount of p20 to be applied
        /// </summary>
        public Double PlndP205 { get; set; }
        /// <summary>
        /// Planned amount of K20 to be applied
        /// </summary>
        public Double PlndK20 { get; set; }
        /// <summary>
        /// Recommendations N
        /// </summary>
        public Double UWRecsN {get; set;}
        /// <summary>
        /// Recommendations p20
        /// </summary>
        public Double UWRecsP205 {get; set;}
        /// <summary>
        /// Recommendations K20
        /// </summary>
        public Double UWRecsK20 {get; set;}
        /// <summary>
        /// npk - usually populated with something like - 46-0-0(as an example)
        /// </summary>
        public String npk { get; set; }
        /// <summary>
        /// npk - usually populated with something like - 46-0-0(as an example)
        /// </summary>
        public String n { get; set; }
        /// <summary>
        /// Manure, legume and second year manure credits
        /// </summary>
        public String credits { get; set; }
        /// <summary>
        /// Total amount applied
        /// </summary>
        public Double totalAmt { get; set; }
        /// <summary>
        /// current prior crop name
        /// </summary>
        public String priorCropName { get; set; }
        /// <summary>
        /// current prior crop year
        /// </summary>
        public Int32 priorCropYear { get; set; }
        /// <summary>
        /// Total ACres being pulled from all fields (not counting overlays)
        /// </summary>
        public double totalAcres { get; set; }
        /// <summary>
        /// Early/mid/late season plus pre-emerge for current crop (D)
        /// </summary>
        public string season { get; set; }
        /// <summary>
        /// early, mid, late if this is a ALL - D type (just sorts for us)
        /// </summary>
        public String seasons { get; set; }
        /// <summary>
        /// Over-application percentage of the recommendations
        /// </summary>
        public string UWRecsOverApplication { get; set; }
        /// <summary>
        /// Under-application percentage of the recommendations
        /// </summary>
        public string UWRecsUnderApplication { get; set; }

        /// <summary>
        /// Tillage of prior crop
        /// </summary>
        public string priorCropTillage { get; set; }
        /// <summary>
        /// Tillage name
        /// </summary>
        public string priorCropTillageName { get; set; }
        /// <summary>
        /// Legume credit of N
        /// </summary>
        public double legumeCreditN { get; set; }
        /// <summary>
        /// Second year manure N
        /// </summary>
        public double SecondYrManureCredit { get; set; }
        /// <summary>
        /// Manure Credits
        /// </summary>
        public string ManureFertApps { get; set; }

        /// <summary>
        /// How the fertilizer was applied
        /// </summary>
        public string spreadMethod { get; set; }
        /// <summary>
        /// Denotes why the recomendation was adjusted
        /// </summary>
        public string recAdjNote { get; set; }
        /// <summary>
        /// Denotes why the season (early, mid, late) was adjusted
        /// </summary>
        public string seasonNote { get; set; }
        /// <summary>
        /// notes for the recommendation
        /// </summary>
        public string appNotes { get; set; }
        /// <summary>
        /// Time of day the application was applied.
        /// </summary>
        public string appTime { get; set; }

        /// <summary>
        /// Like the other text fields in this class, this stays null until the loader sets it, so
        /// report code must handle a missing prior crop.
        /// </summary>
        public string priorCropAbbrv { get; set; }
        /// <summary>
        /// Acres of the fertilizer and associated fields
        /// </summary>
        public double appAcres { get; set; }
        /// <summary>
        /// Type of spread acres
        /// </summary>
        public string spAcresType { get; set; }
        /// <summary>
        /// Is this a actual or rec
        /// </summary>
        public string isActual { get; set; }
        // The product of the application for the quantities by crop: its name, the amount the
        // application needs and the unit of that amount ("Not Applicable" without a product).
        public string nutrientName { get; set; }
        public double productQuantity { get; set; }
        public string productUnit { get; set; }
        public string nutrientProductUnit { get; set; }
        public string groupedCropName { get; set; }
    }
}
