using System;
using System.Collections.Generic;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// The choices of DialogCopyNutrientSources: the year the sources come from, the range of
    /// years they are copied to, the manure, fertilizer and herd names, and the copy options.
    /// </summary>
    public class TCopyNutrientSourcesInputsOutputs
    {
        public int CropYear { get; set; }
        public int MinYear { get; set; }
        public int MaxYear { get; set; }
        public bool Overwrite { get; set; }
        public bool CopySources { get; set; }
        public bool CopyValues { get; set; }
        /// <summary>Copies the manure production (animal units) instead of the nutrient sources.</summary>
        public bool IsManureProduction { get; set; }
        public List<string> Manures { get; set; }
        public List<string> Fertilizers { get; set; }
        public List<string> Herds { get; set; }

        public TCopyNutrientSourcesInputsOutputs()
        {
            Manures = new List<string>();
            Fertilizers = new List<string>();
            Herds = new List<string>();
        }
    }
}
