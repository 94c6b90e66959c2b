/*
 * Carries what the compliance model reads about one field and plan: crop years, soil test, earlier
 * model results, applications, sources, map restrictions, nitrogen credits, recommendations and
 * soil-test status. DumpToText turns an instance into readable text by reflecting over its public
 * fields. It then lists crop years, applications and soil-test properties in detail. Clone makes a
 * shallow copy. The source and restriction lists start empty, while CropYears, ManureApps and
 * FertApps start null until assigned.
 */
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using System.Collections.Generic;
using System.Reflection;

namespace SnapPlus.Models
{
    public class ComplianceInputParams
    {
       /// <summary>
       /// CropYears, ManureApps and FertApps have no initializer and stay null until set;
       /// DumpToText checks each for null before listing it.
       /// </summary>
       public List<CropYears> CropYears;
       public SoilTests SoilTest;
       public ModelResultsNM resultsNM;
       public ModelResultsPI resultsPI;
       public ModelResultsR2 resultsR2;
       public List<double> coverCanopy = new List<double>();
       public List<double> coverSurface = new List<double>();
       public string SubsoilGroup, PSubsoilGroup, NRestrictions;
       public List<NutrientApps> ManureApps;
       public List<FertilizerApps> FertApps;

       /// <summary>
       /// These lists start empty, so code can add to them without a null check unless a caller
       /// replaces one with null.
       /// </summary>
       public List<FieldProblems> fieldProblemList=new List<FieldProblems>();
       public List<FieldSpreadableAcres> SpreadableAcres = new List<FieldSpreadableAcres>();
       public List<mapRestrictions> MapRestrictions = new List<mapRestrictions>();
       public List<mapFieldSoils> FieldSoils = new List<mapFieldSoils>();
       public List<BiosolidSources> BioSources = new List<BiosolidSources>();
       public List<FertilizerSources> FertSources = new List<FertilizerSources>();
       public List<NutrientSources> NutSources = new List<NutrientSources>();
       public List<SpreaderSources> SpreaderList = new List<SpreaderSources>();

       public double TotalPI;
       public double Prior1LegumeCreditN;
       public double Prior1ManureCreditN;
       public double Prior2ManureCreditN;
       public double PlanManureCreditN;
       public double PlanFertCreditN;
       public double NetRecN;
       public double NetRecP2O5;
       public double NetRecK2O;

       public int SoilTestSampleDensityTooFew;
       public bool SoilTestDataTooOld;
       public bool isCAFO;
       
       public Farms Farm;
       public Fields Field;
       public FieldPlans FieldPlans;
       public FieldPlans FieldActivePlan;
       public FieldRestrictions FieldRestrictions;
       public string pInterp1 = "";
       public string kInterp1 = "";
       public string pInterp2 = "";
       public string kInterp2 = "";

       public ModelResultsCompliance resultsCompliance;
       public List<ModelResultsNM> resultsListNM;
       public List<ModelResultsNM> ResultsNMList = new List<ModelResultsNM>();

       public CropYears theCropYear;
       public CropYears prevCropYear;
       public int SWQMAStrategyMask;
       public int WinterPracticesMask;

       public bool hasPractices;
       public bool isSpreaderCalibrated;
       public bool isLongTermNoTill;
       public bool inRotation; //Rotation Info
       public int SoilTestSampleCount;
       public bool isSoilResponsive;
       public int requiredSampleCount, requiredSampleCountNonResp; //Soil testing
       public bool isFallCover;
       public bool isFallSeeded;
       public string a2809Crop1;
       public string a2809Crop2;
       public string yieldPotential1;
       public int pkCropDemand1;
       public string yieldPotential2;
       public int pkCropDemand2;

       /// <summary>
       /// Builds the text in two passes. First it writes one "name: value" line per non-null public
       /// field, using ToString, so list and record fields show only what their ToString returns
       /// (for List&lt;T&gt;, its type name). Then it writes detailed sections for the collections
       /// and soil test left out of the first pass.
       /// </summary>
       public string DumpToText()
       {
          string s = "";
          string cr = "\r\n";
          
          foreach (FieldInfo info in this.GetType().GetFields())
          {
             // An exception while reading or formatting one field is swallowed, so that field's
             // line is dropped instead of the whole dump failing.
             try
             {
                object o = info.GetValue(this);
                // These four get their own sections below, so they are skipped here to avoid a
                // line that shows only a type name.
                if (info.Name == "CropYears" || info.Name == "SoilTest" || info.Name == "ManureApps" || info.Name == "FertApps") continue;
                
                if (o != null)
                {
                   s = s + info.Name + ": " + o.ToString() + cr;
                }
             }
             catch { }
          }
          if (CropYears != null)
          {
             s = s + "::CropYears::" + cr;
             // An empty crop-year list is marked explicitly, whereas empty ManureApps or FertApps
             // lists show only their header.
             if (CropYears.Count == 0) s = s + "\tCount = 0" + cr;
             foreach (CropYears f in CropYears)
                s = s + "\t" + f.CropYear.ToString() + ":" + f.CropName + ":" + f.soilTestDate + cr;
          }

          if (ManureApps != null)
          {
             s = s + "::ManureApps::" + cr;

             // Each application prints as year:source:rate:season on one tab-indented line;
             // FertApps below uses the same layout.
             foreach (NutrientApps f in ManureApps)
                s = s + "\t" + f.CropYear.ToString() + ":" + f.sourceName + ":" + f.Rate.ToString() + ":" + f.Season + cr;
          }
          if (FertApps != null)
          {
             s = s + "::FertApps::" + cr;

             foreach (FertilizerApps f in FertApps)
                s = s + "\t" + f.CropYear.ToString() + ":" + f.sourceName + ":" + f.Rate.ToString() + ":" + f.Season + cr;
          }

          if (this.SoilTest != null)
          {
             s = s + "::SoilTest::" + cr; 

             // Soil-test values come from public properties rather than fields. The identifier and
             // editing-state properties named below are skipped, and properties whose value is
             // null print nothing.
             foreach (PropertyInfo info in this.SoilTest.GetType().GetProperties())
             {
                if (info.Name == "UndoVisible" || info.Name == "farmID" || info.Name == "fieldID" || info.Name == "IsDirty" || info.Name == "UndoRedoInvisible") continue;
                object o = info.GetValue(this.SoilTest, null);
                if (o != null)
                {
                   s = s + "\t" + info.Name + ": " + o.ToString() + cr;
                }
             }
          }

          return s;
       }

       /// <summary>
       /// MemberwiseClone copies field values only, so the clone shares the same lists and record
       /// objects as the original. Adding to a list through one copy shows in the other, but
       /// reassigning a field on one copy does not.
       /// </summary>
       public object Clone()
       {
          return this.MemberwiseClone();
       }
    }
}
