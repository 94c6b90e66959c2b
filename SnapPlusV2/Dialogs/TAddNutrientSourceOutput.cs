using System.Collections.Generic;
using SnapPlus.DejaDAL;
using SnapPlus.LookupDAL;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// The result of DialogAddNutrientSource and DialogAddFertilizerSource: the source name
    /// (bound to the name box), its class code, the analysis record the grid edits (manure by the
    /// 2013 or the 2009 table, or fertilizer), the analysis date and the biosolid source made for it.
    /// </summary>
    public class TAddNutrientSourceOutput
    {
        public string SourceName { get; set; }
        public int NutrientClassCode { get; set; }
        public string AnalysisDate { get; set; }
        public double TotalAmount { get; set; }
        public List<string> GroupList { get; set; }
        public MiscData_ManureNutrient2013 ManureRecord { get; set; }
        public MiscData_ManureNutrient ManureRecord2009 { get; set; }
        public SnapPlus.SharedDAL.FertilizerSources FertilizerRecord { get; set; }
        public NutrientSources NutSource { get; set; }
        public BiosolidSources BioSource { get; set; }

        public TAddNutrientSourceOutput()
        {
            SourceName = "";
            AnalysisDate = "";
            GroupList = new List<string>();
            ManureRecord = new MiscData_ManureNutrient2013();
            ManureRecord2009 = new MiscData_ManureNutrient();
            FertilizerRecord = new SnapPlus.SharedDAL.FertilizerSources();
            NutSource = new NutrientSources();
            BioSource = new BiosolidSources();
        }
    }
}
