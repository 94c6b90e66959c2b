using SnapPlus.Utility;

namespace SnapPlus.Models
{
    /// <summary>
    /// Reasons a field plan's stored model results are marked invalid; each is the bit of
    /// FieldPlans.InvalidModel that belongs to one model (the same bits as the model masks).
    /// </summary>
    public enum ModelInvalidationReasons
    {
        Erosion = AbstractSnapPlusModel.ErosionMask,
        PI = AbstractSnapPlusModel.PIMask,
        NutBal = AbstractSnapPlusModel.NutBalMask,
        LimeRec = AbstractSnapPlusModel.LimeRecMask,
        Compliance = AbstractSnapPlusModel.ComplianceMask,
    }

    /// <summary>
    /// The codes, mask bits and message keys the compliance checks read and write. Mask bits and
    /// message keys are the ones in Const and the message tables of Lists, so the stored masks
    /// show the texts the reports look up.
    /// </summary>
    public partial class ComplianceModel
    {
        /// <summary>Excess level of an N check: 0 none, 2 cannot check (warning), 3 not allowed (error).</summary>
        private enum excessRptLevel { NOproblem = 0, badNPA = 2, unallowedProblem = 3 }

        /// <summary>Excess levels of the N and P2O5 checks, as the highlight levels 0 to 3.</summary>
        private enum Levels { None = 0, Legume = 1, Mandatory = 2, SoilProhibited = 3 }

        /// <summary>Fertilizer incorporation codes (SpreadMethodFertilizer): 2 is subsurface at seeding.</summary>
        private enum Incorporation { Unincorporated = 0, Incorporated = 1, At_seeding = 2 }
        private enum cIncorporation { WithinFourHours = Incorporation.At_seeding, WithinFourHoursCrops = Incorporation.At_seeding }

        /// <summary>Manure incorporation code of a fully incorporated application.</summary>
        private enum IncorporationType { None = 0, All = 1 }

        /// <summary>Season bits of the mask of flagged manure applications (1 shifted by the season code).</summary>
        private enum ManureApps { Fall = 1 << Const.FALL, Winter = 1 << Const.WINTER, Spring = 1 << Const.SPRING, Summer = 1 << Const.SUMMER }

        /// <summary>Fertilizer credit methods; the credit does not depend on it.</summary>
        private enum methodTypes { CompNFasha = 16 }
        private static class GetFertilizerCredit
        {
            public enum Group { ALLONLY = 16 }
        }

        /// <summary>Codes passed to GetData.getRestrictedAcres.</summary>
        private static class RestrictionType
        {
            public const int SnowCovered = (int)SpreadDates.LCMM_WinterSpreading;
            public const int Frozen = SnowCovered + 1;
        }

        private static class DBConstants
        {
            public const int DatabaseVersion3 = 2018;
            public const string tdSeasonSpring = "Spring";
            public const int srFertLimeType16 = 16;
            public const int rtEphemeralGully = Const.FIELD_EPHEMERAL_CHANNEL;
            public const int rtGulleyErosion = Const.FIELD_GULLY;
            public const int msRestrictionMask_200FtCondit = Const.RESTRICTION_590_MASK_WINTER_CONDUIT_BUFFER;
            public const int msRestrictionMask_TileBufferCafo = Const.RESTRICTION_590_MASK_NON_WINTER_CAFO_CONDUIT_BUFFER;
            public const int msWarning_590_AppliedSeepageImpactMap = Const.GUIDANCE_MASK_NON_WINTER_CONDUIT_TO_GROUNDWATER;
            public const int msWarning_590_SetMultipleCollection = 1 << 9;
            public const int msCafoRestrictionSilurianLT20 = Const.RESTRICTION_CAFO_MASK_LT_20FT_TO_SILURIAN;
            public const int msCafoRestrictionSilurianTotalIn2Years = 1 << 9;
            public const int msProblem_CafoA2_SWQMA = 1 << 13;
            public const int msProblem_CafoB2_SWQMA = 1 << 14;
            public const int msProblem_CafoD0_SWQMA_Unincorp = 1 << 15;
        }

        // Warning, problem and guidance bits named in the checks.
        private const int PLANNING_PROBLEM_TOTAL_12 = Const.WARNING_MASK_ANNUAL_PINDEX_GT_12;
        private const int CROP_ROTATION_PROBLEM_AVG_PI_GT_6 = Const.WARNING_MASK_ROTATION_PINDEX_GT_6;
        private const int MODEL_PAGE_MESSAGE_MASK_590_ALL_50_ACRES = Const.COMPLIANCE_MASK_WELL_MUNICIPAL;
        private const int MODEL_PAGE_MESSAGE_MASK_590_COM_50_ACRES = Const.GUIDANCE_MASK_WELL_MUNICIPAL;
        private const int MODEL_PAGE_MESSAGE_MASK_590_GULLY_EROSION = Const.COMPLIANCE_MASK_GULLY_EROSION;
        private const int FIELD_RESTRICTION_GUIDANCE_590_EPHEMERAL_CHANNEL = Const.GUIDANCE_MASK_EPHEMERAL_CHANNEL;
        private const int SEASON_WINTER = Const.WINTER;
        private const int FS_NONE = Const.FILTERSTRIPS_NONE;

        /// <summary>Compliance message keys and compliance mask bits (Const, Lists.ComplianceMessages).</summary>
        private new static class ComplianceMask
        {
            public const int LessFiveOverConduitCafo = Const.COMPLIANCE_MESSAGE_CAFO_DRINKING;
            public const int LessFiveOverConduit590 = Const.COMPLIANCE_MESSAGE_590_DRINKING;
            public const int NoManureAtBedrockRestriction = Const.COMPLIANCE_MESSAGE_CAFO_BEDROCK;
            public const int NoManureAtDrinkingWaterRestriction = Const.COMPLIANCE_MESSAGE_CAFO_GROUNDWATER;
            public const int NeedSpreadingStrategyForSWQMA = Const.COMPLIANCE_MESSAGE_CAFO_NO_SWQMA_STRATEGY;
            public const int DrinkingCAFO = Const.COMPLIANCE_MASK_NON_WINTER_CAFO_CONDUIT;
            public const int RestrictionCAFO = Const.COMPLIANCE_MASK_CAFO_W_OR_R_RESTRICTION;
            public const int LocalProhibitions = Const.COMPLIANCE_MESSAGE_WINTER_LOCAL_RESTRICTIONS;
            public const int WinterLiquidOverRate = Const.COMPLIANCE_MESSAGE_WINTER_RATE_GT_7000;
            public const int WinterSlopeOver12 = Const.COMPLIANCE_MESSAGE_WINTER_SLOPE_GT_12;
            public const int SWQMALossMaxRate = Const.COMPLIANCE_MESSAGE_CAFO_SWQMA_MAX_RATE;
            public const int DrinkingLiquidOverRate = Const.COMPLIANCE_MESSAGE_SWQMA_MAX_RATE_12000;
            public const int TileOnly_Control = Const.COMPLIANCE_MASK_SWQMA_UNINCORPORATED_MANURE;
            public const int TileOnly_590 = Const.COMPLIANCE_MASK_GULLY_EROSION;
            public const int CAFOTestGT200PPM = Const.COMPLIANCE_MESSAGE_CAFO_SOIL_TEST_P_GT_200;
            public const int CAFOTest100to200PPM_withBalance = Const.COMPLIANCE_MESSAGE_CAFO_SOIL_TEST_P_100_200_AVG_PI;
            public const int CAFOTest100to200PPM_Manualbalance = Const.COMPLIANCE_MESSAGE_CAFO_SOIL_TEST_P_100_200_PI_PBAL;
        }

        private enum Complian590Problems { RUSLE230 = Const.COMPLIANCE_MASK_SOIL_LOSS_EXCEEDS_T }
        private enum cComplianceProblems590 { FallManureMaskKey = Const.COMPLIANCE_MASK_FALL_MANURE_ON_P_OR_R, M590NitrificationKey = 1 << 9 }
        private enum cComplianceMessages { FallManureOnPorR = Const.COMPLIANCE_MASK_FALL_MANURE_ON_P_OR_R, Nitrification = Const.COMPLIANCE_MESSAGE_NITRIFICATION }
        private enum cRestictions590 { SpecialNitrification = 1 }
        private enum Problems590 { PointSourceN10or200F = 1 << 2 }
        private enum ProblemsCafo { DistanceN = Const.COMPLIANCE_MASK_NON_WINTER_CAFO_CONDUIT }
        private enum TProblemsCafo { WorR = Const.COMPLIANCE_MASK_CAFO_W_OR_R_RESTRICTION }

        /// <summary>Overapplication message key, and the 590 restriction bits of the fall N limits.</summary>
        private enum TProblemsOverapplication
        {
            fert_starter = Const.COMPLIANCE_MESSAGE_EXCESS_N_STARTER_FERTILIZER,
            restrictedForS = Const.RESTRICTION_590_MASK_WELL_MUNICIPAL,
            restrictedForWorR = Const.RESTRICTION_590_MASK_LT_5FT_TO_BEDROCK,
        }

        /// <summary>Bits of FieldRestrictions.RestrictionMask590.</summary>
        private static class RestrictionMask590
        {
            public const int Slope_12_Under = Const.RESTRICTION_590_MASK_LT_5FT_TO_BEDROCK;
            public const int Well_200_NM = Const.RESTRICTION_590_MASK_WINTER_WELL;
            public const int Tile_Drain_Fertigation_Irrigation = Const.RESTRICTION_590_MASK_WELL_IRRIGATION;
            public const int Tile_Managed = Const.RESTRICTION_590_MASK_TILE_LINES;
        }
        private enum Complian590RestrictionFactors
        {
            ClosedTileLine50H = Const.RESTRICTION_590_MASK_TILE_LINES,
            BufferN = Const.RESTRICTION_590_MASK_NON_WINTER_NRCS_CONDUIT_BUFFER,
            SpringsSeepsC = 1 << 14,
            ClosedTileInlet35D = 1 << 15,
            SinkholesE = 1 << 16,
            FractureBedRockF = 1 << 17,
            OtherConduitsG = 1 << 18,
            NonMetalicMineB = 1 << 19,
        }
        /// <summary>Bits of FieldRestrictions.RestrictionMaskConduits / RestrictionMaskConduitsCafo.</summary>
        private enum Conduits { OtherConduitCompCover = Const.RESTRICTION_590_MASK_CONDUIT_OTHER_CONDUIT, Tile200F = 1 << 14 }
        private enum ConduitsCafo { DistanceN = Const.RESTRICTION_590_MASK_NON_WINTER_CAFO_CONDUIT_BUFFER }
        private enum WinterRestrictionFactors { ConcentratedFlowOrSWQMAOrBuffer300 = 1 << 13 }
        private enum RestrictionFactorsCafo { CharacterRestriction = Const.RESTRICTION_CAFO_MASK_CONCENTRATED_FLOW_CHANNEL }

        /// <summary>Bits of the 590 guidance mask (Const, Lists.GuidanceMessages).</summary>
        private static class GuidanceMask590
        {
            public const int AdjustSettings = Const.GUIDANCE_MASK_WELL_IRRIGATION;
            public const int IncorpUnincorp30Day = Const.GUIDANCE_MASK_FEB_MAR_MANURE_PROHIBITION;
            public const int LessFiveOverBedrock_590 = Const.GUIDANCE_MASK_LESS_THAN_5FT_OVER_BEDROCK;
            public const int LessFiveOverBedrock_CAFO = Const.GUIDANCE_MASK_LESS_THAN_5FT_OVER_BEDROCK;
        }
        private enum Complian590Guidance
        {
            PointSourceBuffer50 = Const.GUIDANCE_MASK_WELL_DRINKING,
            NonWinterPointSourceN = Const.GUIDANCE_MASK_NON_WINTER_CONDUIT_TO_GROUNDWATER,
            ConduitsGroundWaterF = Const.GUIDANCE_MASK_NON_WINTER_CONDUIT_TO_GROUNDWATER,
            SpringsSeepsC = 1 << 22,
            ClosedTileInlet35D = 1 << 23,
            ClosedTileLine50UnpermitedH = 1 << 24,
        }
        /// <summary>Bits of the CAFO guidance mask.</summary>
        private enum GuidanceCafo
        {
            CafoPointSourceBuffer50 = Const.GUIDANCE_MASK_CAFO_DRINKING_WELL_OR_CONDUIT,
            CafoGroundWaterInWinterG = 1 << 2,
        }
        private static class GuidanceMaskCafo
        {
            public const int WinterCampomApplication = Const.GUIDANCE_MASK_CAFO_FEB_MAR_SOLID_MANURE_PROHIBITION;
            public const int WinterCampomAppLessThan5OverBedRock = Const.GUIDANCE_MASK_LESS_THAN_5FT_OVER_BEDROCK;
        }

        /// <summary>Bits of the CAFO problem and warning masks for Silurian dolomite within 20 ft.</summary>
        private enum RestrictionMaskCafoType
        {
            LT20FeetToSilurianUnincorp = Const.COMPLIANCE_MASK_CAFO_LT_20FT_TO_SILURIAN_UNINCORPORATED,
            LT20FeetToSilurianPretillage = Const.COMPLIANCE_MASK_CAFO_LT_20FT_TO_SILURIAN_SELECT_PRETILLAGE,
            LT20FeetToSilurianNotConsistant = Const.COMPLIANCE_MASK_CAFO_LT_20FT_TO_SILURIAN_NOT_CONSISTENT,
            LT20FeetToSilurianPretillageSoon = Const.WARNING_MASK_CAFO_LT_20FT_TO_SILURIAN,
        }

        /// <summary>
        /// Bits of the winter problem mask: the practice bits are the keys of
        /// Lists.WinterSpreadingPractices, 256 is the too-few-practices message key.
        /// </summary>
        private static class WinterPracticeMask
        {
            public const int WinterConditionsNotFollowed = 1 << 1;
            public const int EncroachmentSetbackNotFollowed = 1 << 2;
            public const int WinterRatesAndPlans = 1 << 4;
            public const int SurfaceWaterSetbackNotFollowed = 1 << 5;
            public const int NumberOfWinterSuitablePracticesNotMet = Const.COMPLIANCE_MASK_TOO_FEW_WINTER_PRACTICES;
        }
        private enum CP11Winter
        {
            GreaterThan30DaysTillPlantingA = 1 << 9,
            CornInNortheastIowaB = 1 << 10,
            LiquidManureNSTotalN100E = 1 << 11,
            IncorpConfinedDrainagePointAreaSetback300WinterG = 1 << 12,
            WinterManureNotPermitted = 1 << 13,
        }
        /// <summary>Bits of CropYears.WinterManureSpreadingPracticesMask above the practice bits 1 to 64.</summary>
        private enum WinterManureApplicationPrac
        {
            StandingCorn = 1 << 7,
            CropSeedlingOutEmerged = 1 << 8,
            CanolaOrWinterSeededPerennialstlReseeding = 1 << 9,
            GreaterThan30DaysTillPlanting = 1 << 10,
            CornInNortheastIowa = 1 << 11,
            LiquidManureNS100TotalNApied = 1 << 12,
            IncorpConfinedDrainagePointAreaSetback300Winter = 1 << 13,
        }

        /// <summary>SWQMA guidance bits and the SWQMA unincorporated-application problem bit.</summary>
        private enum PracticesSWQMA
        {
            SWQMALongTermNoTill = Const.GUIDANCE_MASK_SWQMA_UNINCORPORATED_MANURE,
            NoPermanentVegBuffer = Const.GUIDANCE_MASK_SWQMA_UNINCORPORATED_LONGTERM_NO_TILL,
            AppHighErosionPotentialSeason = Const.COMPLIANCE_MASK_SWQMA_UNINCORPORATED_MANURE,
        }
    }
}
