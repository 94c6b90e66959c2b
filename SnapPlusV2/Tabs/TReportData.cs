using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using SnapPlus.Utility;
using SW.Entities.SnapData;

namespace SnapPlusV2.Tabs
{
    public class TSoilsPercentRecord
    {
        public string Name { get; set; }
        public double PercentOfField { get; set; }
        public double K { get; set; }
        public double T { get; set; }
        public double ES { get; set; }

        public TSoilsPercentRecord()
        {
            Name = "";
            PercentOfField = 0.0;

            K = 0.0;
            T = 0.0;
            ES = 0.0;
        }
    }
    public class TSnapMapField
    {
        public Guid ID { get; set; }
        public string SubfarmName { get; set; }
        public string SnapMapFieldID { get; set; }
        public Guid fieldID { get; set; }
        public int FieldStatus { get; set; }
        public bool IsActive { get; set; }
        public bool IsLocked { get; set; }
        public bool HasDifferences { get; set; }
        public string County { get; set; }
        public string HUC12Name { get; set; }
        public string ImpairedOrExeptional { get; set; }
        public string Name { get; set; }
        public string AlphaNumericName { get; set; }
        public string mapCounty { get; set; }
        public double mapAcres { get; set; }
        public string mapSoilSymbol { get; set; }
        public string mapSoilSymbolAg { get; set; }
        public double mapSlope { get; set; }
        public double mapSlopeLength { get; set; }
        public double DistToWaterFeet { get; set; }
        public double SlopeToWaterPercent { get; set; }
        public string DistanceToPerennialWater { get; set; }
        public string BelowFieldSlopeToWater { get; set; }
        public List<TSoilsPercentRecord> mapSoilSymbolList { get; set; }
        public List<TSoilsPercentRecord> mapSoilSymbolAgList { get; set; }
        public string Notes { get; set; }
        public string GeoFeature { get; set; }
        public string FeaturePolygon { get; set; }

        public List<bool> IsDifferent { get; set; }
        public List<int> Dismissed { get; set; }

        public TSnapMapField()
        {
            ID = Guid.NewGuid();
            SnapMapFieldID = "";
            fieldID = Guid.Empty;
            mapCounty = "";
            mapSoilSymbol = "";
            mapSoilSymbolAg = "";
            mapAcres = 0;
            mapSlope = -1;
            mapSlopeLength = 0;

            IsLocked = false;
            IsDifferent = new List<bool>();
            Dismissed = new List<int>();
            for (int i = 0; i < Const.MAP_DIFFERENCE_MAX; ++i) { Dismissed.Add(-1); IsDifferent.Add(false); };
        }
    }
    public class TSnapMapRestrictions
    {
        public Guid ID { get; set; }
        public string SubfarmName { get; set; }
        public string SnapMapFieldID { get; set; }
        public Guid fieldID { get; set; }
        public string fieldName { get; set; }
        public string AlphaNumericName { get; set; }
        public bool IsLocked { get; set; }
        public bool HasDifferences { get; set; }
        public int RestrictionCode { get; set; }
        public string RestrictionName { get; set; }
        public int ConduitMask { get; set; }
        public string ConduitName { get; set; }
        public double PercentOfField { get; set; }
        public double AcresOfIntersection { get; set; }
        public string DistanceToField { get; set; }
        public string Notes { get; set; }
        public string GeoFeature { get; set; }
        public List<bool> IsDifferent { get; set; }
        public List<int> Dismissed { get; set; }
        public List<int> Differences { get; set; }      //source of difference to identify if new child needs to be added

        public TSnapMapRestrictions()
        {
            ID = Guid.NewGuid();
            SnapMapFieldID = "";
            fieldID = Guid.Empty;
            fieldName = "";
            RestrictionCode = -1;
            RestrictionName = "";
            PercentOfField = 0.0;
            GeoFeature = "";

            Dismissed = new List<int>();
            IsDifferent = new List<bool>();
            for(int i = 0; i < Const.MAP_DIFFERENCE_MAX; ++i) { Dismissed.Add(-1); IsDifferent.Add(false); }
        }
    }
    public class TSnapMapSoils
    {
        public Guid ID { get; set; }
        public bool HasDifferences { get; set; }
        public List<int> Dismissed { get; set; }
        public string SubfarmName { get; set; }            //map subfarm
        public string SnapMapFieldID { get; set; }
        public Guid fieldID { get; set; }
        public string fieldName { get; set; }
        public string AlphaNumericName { get; set; }
        public string County { get; set; }
        public string SoilSymbol { get; set; }                  // soil symbol or list of soils as symbol + comma + percent
        public double Slope { get; set; }
        public double SlopeLength { get; set; }
        public double PercentOfField { get; set; }
        public string SoilGroup { get; set; }
        public string YieldPotential { get; set; }              // A + percent + B + percent  etc
        public double K { get; set; }
        public double T { get; set; }
        public double ES { get; set; }
        public string NRestriction590 { get; set; }                // restriction code + percent + restriction code + percent etc
        public string NRestrictionCAFO { get; set; }
        public string Notes { get; set; }
        public string GeoFeature { get; set; }


        public TSnapMapSoils()
        {
            ID = Guid.NewGuid();
            SnapMapFieldID = "";
            fieldID = Guid.Empty;
            fieldName = "";
            County = "";
            SoilSymbol = "";
            Slope = 0.0;
            SlopeLength = 0.0;
            PercentOfField = 0.0;
            K = 0.0;
            T = 0.0;
            ES = 0.0;
            NRestriction590 = "";
            NRestrictionCAFO = "";
            GeoFeature = "";

            Dismissed = new List<int>();
            for (int i = 0; i < Const.MAP_DIFFERENCE_MAX; ++i) { Dismissed.Add(-1); }
        }
    }

    public class TAgronomic
    {
        public string soilSymbol { get; set; }
        public string soilGroup { get; set; }
        public string yieldPotential { get; set; }
        public double percentOfField { get; set; }

        public TAgronomic()
        {
            percentOfField = 0;

        }
    }
    public class TReportDataFeilds
    {
        public Guid ID = System.Guid.NewGuid();
        public string SnapMapFarmID { get; set; }
        public string SnapMapFieldID { get; set; }
        public Guid fieldID { get; set; }
        public bool IsActive { get; set; }
        public bool CafoSWQMA { get; set; }
        public bool CafoWSoils { get; set; }
        public bool CafoRSoils { get; set; }
        public bool CafoDrainsTo303dWaters { get; set; }
        public bool ConcentratedFlow { get; set; }
        public bool FracBedrock { get; set; }
        public bool LocalProhibition { get; set; }
        public bool NonMetallicMine { get; set; }
        public bool OtherConduit { get; set; }
        public bool RestrictionProblems { get; set; }
        public bool Sinkhole { get; set; }
        public bool SWQMA { get; set; }
        public bool TileInlet { get; set; }
        public bool Well50 { get; set; }
        public bool Well200 { get; set; }
        public bool WinterSlope { get; set; }
        public int FilterStrip { get; set; }
        public int Contour { get; set; }
        public int Tiled { get; set; }
        public double Acres { get; set; }
        public double SoilT { get; set; }
        public double SoilK { get; set; }
        public double ConsSoilLoss { get; set; }
        public double AvgPI { get; set; }
        public double AvgParticulatePI { get; set; }
        public double AvgSolublePI { get; set; }
        public double SedDeliveryTotal { get; set; }
        public double SCI { get; set; }
        public double BalP2O5 { get; set; }
        public double BalK2O { get; set; }
        public string CafoNRestrictionSoilSymbol { get; set; }
        public string CafoNRestriction { get; set; }
        public string NRestriction { get; set; }
        public string NRestrictionSoilSymbol { get; set; }


        public TReportDataFeilds()
        {
            ID = Guid.NewGuid();
        }
    }
    public class TReportDataLabels
    {
        public Guid ID = Guid.NewGuid();
        public string SnapMapFarmID { get; set; }
        public string SnapMapFieldID { get; set; }
        public Guid fieldID { get; set; }
        public int cropYear { get; set; }
        public string Name { get; set; }
        public string AcresFSA { get; set; }
        public string AcresTotal { get; set; }
        public string AcresSpreadable { get; set; }
        public string AcresFertilizer { get; set; }
        public string AcresFall { get; set; }
        public string AcresWinter { get; set; }
        public string AcresSpring { get; set; }
        public string AcresSummer { get; set; }
        public string AcresPerennialAlfalfa { get; set; }
        public string AcresAnnualCrops { get; set; }
        public string Acres { get; set; }
        public string Crop { get; set; }
        public string FsaTract { get; set; }
        public string FsaField { get; set; }
        public string RotCode { get; set; }
        public string SlopeToWater { get; set; }
        public string SlopeLengthToWater { get; set; }
        public string SoilSymbol { get; set; }
        public string SoilSeries { get; set; }
        public string SoilSymbolAg { get; set; }
        public string SoilSeriesAg { get; set; }
        public string SoilHydroCode { get; set; }
        public string SoilTexture { get; set; }
        public string SoilTestpH { get; set; }
        public string SoilTestP { get; set; }
        public string SoilTestK { get; set; }
        public string Tillage { get; set; }
        public string TillageCode { get; set; }
        public string YieldGoal { get; set; }


        public TReportDataLabels()
        {
            ID = Guid.NewGuid();
        }
    }
    public class TReportDataBool
    {
        public Guid ID = System.Guid.NewGuid();
        public string SnapMapFarmID { get; set; }
        public string SnapMapFieldID { get; set; }
        public Guid fieldID { get; set; }
        public bool IsActive { get; set; }
        public int cropYear { get; set; }
        public bool IsIrrigated { get; set; }
        public bool AppliedSWQMA { get; set; }
        public bool CheckWSoilManureApp { get; set; }
        public bool CheckRSoilManureApp { get; set; }
        public bool UnderAppliedN { get; set; }
        public bool UnderAppliedP2O5 { get; set; }
        public bool UnderAppliedK2O { get; set; }
        public bool WinterAppliedSWQMA { get; set; }
        public bool WinterLiquidManure7000 { get; set; }
        public bool WinterSlopeOver9or12 { get; set; }
        public bool HasRestrictionProblems { get; set; }
        public bool HasRestrictionAppProblems { get; set; }
        public bool IsManureAppliedWithRRestriction { get; set; }
        public bool IsManureAppliedWithWRestriction { get; set; }
        public bool IsSoilTstGT200ppm { get; set; }
        public bool NoRunoffManagementSWQMA { get; set; }
        public bool PIAnnual12 { get; set; }
        public bool RotationalSoilLoss { get; set; }
        public bool RotationalPI { get; set; }
        public bool SoilTestSampleDensityTooFew { get; set; }
        public bool SoilTestDataTooOld { get; set; }



        public TReportDataBool()
        {
            ID = Guid.NewGuid();
        }
    }
    public class TReportDataModels
    {
        public Guid ID { get; set; }
        public string SnapMapFarmID { get; set; }
        public string SnapMapFieldID { get; set; }
        public Guid fieldID { get; set; }
        public string fieldName { get; set; }
        public bool IsActive { get; set; }
        public int cropYear { get; set; }
        public int ST_FirstYear { get; set; }
        public double ST_SampleDensity { get; set; }
        public double ST_AvgpH { get; set; }
        public double ST_AvgOM { get; set; }
        public double ST_AvgP { get; set; }
        public double ST_AvgK { get; set; }
        public double ST_TargetpH { get; set; }
        public double ST_AdjLimeRec { get; set; }
        public double Lime_RecNI65 { get; set; }
        public double Lime_AppNI65 { get; set; }
        public double Lime_BalNI65 { get; set; }
        public double NM_RecN { get; set; }
        public double NM_RecP2O5 { get; set; }
        public double NM_RecK2O { get; set; }
        public double NM_RecCrop2N { get; set; }
        public double NM_RecCrop2P2O5 { get; set; }
        public double NM_RecCrop2K2O { get; set; }
        public double NM_CarryoverP2O5 { get; set; }
        public double NM_CarryoverK2O { get; set; }
        public double NM_CropRemovalP2O5 { get; set; }
        public double NM_CropRemovalK2O { get; set; }
        public double NM_NetRecN { get; set; }
        public double NM_NetRecP2O5 { get; set; }
        public double NM_NetRecK2O { get; set; }
        public int NM_SoilInterpP { get; set; }
        public int NM_SoilInterpK { get; set; }
        public double Erosion_SpringSurfaceResidueCover { get; set; }


        public TReportDataModels()
        {
            ID = Guid.NewGuid();
        }
    }
    public class TReportDataApplications
    {
        public Guid ID { get; set; }
        public string SnapMapFarmID { get; set; }
        public string SnapMapFieldID { get; set; }
        public Guid fieldID { get; set; }
        public string fieldName { get; set; }
        public bool IsActive { get; set; }
        public int cropYear { get; set; }
        public int ApplicationClass { get; set; }
        public bool IsActual { get; set; }
        public bool IsFrozenGround { get; set; }
        public Guid sourceID { get; set; }
        public string sourceName { get; set; }
        public int CropYear { get; set; }
        public int SeasonCode { get; set; }
        public string Season { get; set; }
        public bool IsSolid { get; set; }
        public int Incorp { get; set; }
        public double Rate { get; set; }
        public string RateUnits { get; set; }
        public double TotalApplied { get; set; }
        public double AppliedRate { get; set; }
        public double AppliedAcres { get; set; }
        public string Notes { get; set; }
        public double NI { get; set; }
        public double TotalAt65NI { get; set; }

        public TReportDataApplications()
        {
            ID = Guid.NewGuid();
        }
    }
    public class TReportDataSpreadableAcres
    {
        public double fieldAcres { get; set; }
        public List<double> acres { get; set; }
        public List<double> acresPct { get; set; }
        public List<string> acresStr { get; set; }
        public List<string> acresStrPct { get; set; }
        public TReportDataSpreadableAcres(int size)
        {
            acres = new List<double>();
            for (int i = 0; i <= size; ++i) acres.Add(0.0);
            acresPct = new List<double>();
            for (int i = 0; i <= size; ++i) acresPct.Add(0.0);
            acresStr = new List<string>();
            for (int i = 0; i <= size; ++i) acresStr.Add("");
            acresStrPct = new List<string>();
            for (int i = 0; i <= size; ++i) acresStrPct.Add("");
        }
    }
    public class TReportDataFlags
    {
        public bool Fields { get; set; }
        public bool TrueFalse { get; set; }
        public bool Labels { get; set; }
        public bool Models { get; set; }
        public bool Applications { get; set; }
        public bool PrecisionAg { get; set; }

        public int DownloadSpreadableAcres { get; set; }    //0=None, 1=limits, 2=All, 3=Download Single
        public int DownloadFeatures { get; set; }         //0=None, 1=limits, 2=All, 3=Download Single

        public TReportDataFlags()
        {
            DownloadSpreadableAcres = 3;
            DownloadFeatures = 3;
        }
    }
    public class TReportDataInputs
    {
        public TReportDataFlags Flags { get; set; }

        public TReportDataInputs()
        {
            Flags = new TReportDataFlags();
        }
    }
    public class TReportDataOutputs
    {
        public TReportDataFlags Flags { get; set; }

        public Collection<snapFieldData> theFields {get;set;}
        public Collection<snapBoolData> theFlags { get; set; }
        public Collection<snapFieldLabels> theLabels { get; set; }
        public Collection<snapFieldModels> theModels { get; set; }
        public Collection<snapAppData> theApplications { get; set; }
        public TReportDataOutputs()
        {
            Flags = new TReportDataFlags();
            theFields = new Collection<snapFieldData>();
            theFlags = new Collection<snapBoolData>();
            theLabels = new Collection<snapFieldLabels>();
            theModels = new Collection<snapFieldModels>();
            theApplications = new Collection<snapAppData>();

        }
    }

}
