namespace SnapPlus.Utility
{
    // Named codes the data and model code compare with. Each takes its numbers from the Const
    // values and Lists tables it stands for (named beside each member).

    /// <summary>Source class codes of the nutrient source names (Lists.NutrientClasses, Const.SOURCE_CLASS_*).</summary>
    public enum ManureFertilizerType { Manure = 0, Fertilizer = 1, Grazing = 2, Lime = 3, Biosolid = 4 }

    /// <summary>Source class codes (Const.SOURCE_CLASS_*).</summary>
    public enum NutrientClass { Manure = 0, Fertilizer = 1, Grazing = 2, GrazingManure = 2, Lime = 3, Biosolids = 4 }

    /// <summary>Log class codes (Const.LOG_CLASS_*); irrigation water counts as manure.</summary>
    public enum NutrientCategory { Manure = 0, Fertilizer = 1, Lime = 2, Grazing = 3, Biosolid = 4, Irrigation = 5 }

    /// <summary>First crop year of each A2809 rule set (MRTN tables 2007, 2011, 2013).</summary>
    public enum FSpecVersion { Modern = 2007, TwentyEleven = 2011, TwentyThirteen = 2013 }

    /// <summary>Yield potential class of a soil; High and Moderate are the "1,2" MRTN class.</summary>
    public enum FCYieldPotential { Unknown = 0, High = 1, Moderate = 2, Low = 3, VeryLow = 4, HighWithIrrigation = 5, VeryHighWithIrrigation = 6 }

    /// <summary>MRTN range (Const.MRTN_RANGE_LOW/MRTN/HIGH).</summary>
    public enum FertMRange { Minimum = 0, MRTN = 1, Maximum = 2 }

    /// <summary>Applied acres codes (Const.SELECTED_ACRES_*).</summary>
    public enum ValidAcresCodes { NoFarmedAcres = -2, Unassigned = -1, LandCuld = 0, NoManure = 1, NoWinterManure = 2, Spreadable = 10, NoManure25 = 11, NoManure100 = 12, CustomAcreage = 20 }

    /// <summary>Spreading season codes (Lists.Seasons); Transition is the between-season code.</summary>
    public enum ManureAppSeasons { Fall = 0, Winter = 1, Spring = 2, Summer = 3, Transition = 5 }

    /// <summary>Crop period codes, the season codes with Unknown for none.</summary>
    public enum CropPeriods { Unknown = -1, Fall = 0, Winter = 1, Spring = 2, Summer = 3 }

    /// <summary>Mask keys of the farm's SWQMA spreading strategy.</summary>
    public enum SpreadDates
    {
        LCMM_SWQMASpreading = 1 << 0,
        LCMM_SpecialLMM = 1 << 1,
        LCMM_HouseholdWaste = 1 << 2,
        LCMM_LiqMan_Incorp_Req = 1 << 3,
        LCMM_bSolidMan_Incorp_Req = 1 << 4,
        LCMM_Liq_Incorp_Req_if_cover = 1 << 5,
        LCMM_WinterSpreading = 1 << 6
    }

    /// <summary>Manure incorporation methods.</summary>
    public enum ManureIncorpCodes { NotAvailable = -1, Broadcast = 0, BroadcastHarrowDisc = 1, Injected = 2, HaulDragHose = 3 }

    public enum ManureCropStrategy { NotSWQMALCMM = 0, SWQMAIncorpByLcmmGuidelines = 1, SWQMAAsOperatingYear = 2 }

    /// <summary>Biosolid units (Const.BIOSOLID_DRY_TONS, wet otherwise).</summary>
    public enum BiosolidWetType { Dry = 0, Wet = 1 }

    public enum SpreadingAcresType { All = 0, UNMAAcres25 = 1, UNMAAcres100 = 2 }

    /// <summary>CAFO restriction mask keys (Const.RESTRICTION_CAFO_MASK_R_SOILS/W_SOILS).</summary>
    public enum CafoCheckMethods { CheckRSoils = 1 << 0, CheckWSoils = 1 << 1 }

    /// <summary>Letters of the CAFO N restriction text.</summary>
    public enum CafoRestrictionTypes { W, R }

    /// <summary>Contact type mask keys (Const.MaskContact/MaskPreparer/MaskConsultant).</summary>
    public enum EContactType { Contact = 0x01, Agronomist = 0x02, Advisor = 0x04 }

    /// <summary>Source types; a problem mask holds 1 &lt;&lt; type.</summary>
    public enum ESourceType { TYPE_MANURE = 0, TYPE_FERTILIZER = 1, TYPE_LIME = 2, TYPE_GRAZING = 3, TYPE_ORGANIC = 4 }

    /// <summary>590 guidance mask keys (Const.GUIDANCE_MASK_*).</summary>
    public enum TGuidance590ProblemCodes { allothergeographicfeatures = 0x00002000 }

    /// <summary>Winter problem mask keys.</summary>
    public enum EProblems590Code { kGuidance590ManureBanPlannedForWinter = 0x01, kGuidance590ManureNotGrazed = 0x02 }
}
