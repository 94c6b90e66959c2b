/*
 * Holds the compliance results for one field and crop year as a flat set of fields, each behind a
 * setter that marks the record dirty. The nested Mapper builds an instance from a data record
 * column by column, with a fallback for each column that is missing or NULL, and clears the dirty
 * flag as its last step. The Reader hands that Mapper to its base class. AddToList merges an
 * instance into the shared BasicDataAccess.Data.ModelResultsComplianceList, updating a match in
 * place through CopyTo, deleting the other matches and saving. Equals compares every data field,
 * while GetHashCode uses ID alone.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace SnapPlus.BasicDAL
{
    /// <summary>
    /// Compliance results for one field and crop year. Changing any property through a setter marks
    /// the record dirty. The result list holds one entry per field (see AddToList).
    /// </summary>
    public class ModelResultsCompliance : SnapPlusBase<ModelResultsCompliance>
    {
        #region Members

        #region Data Members

        /// <summary>
        /// Each new instance gets its own random ID at construction, before any mapping or copying.
        /// The Mapper and CopyTo may overwrite it, and AddToList matches on it.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        /// <summary>
        /// The farm, field and crop-year Guids start as Guid.Empty and stay that way until they are
        /// set.
        /// </summary>
        private Guid m_farmID;
        /// <summary>
        /// fieldID is half of the key AddToList uses to find an existing entry. Two results that
        /// never had fieldID set both hold Guid.Empty, so they match each other whenever their crop
        /// years are equal.
        /// </summary>
        private Guid m_fieldID;
        private Guid m_cropYearID;
        /// <summary>
        /// cropYear defaults to 0. Together with fieldID it forms the field-and-year match in
        /// AddToList, so results that never had a year set all share year 0.
        /// </summary>
        private int m_cropYear;
        /// <summary>
        /// -9999 marks a nutrient excess that has not been computed. The same default is used in
        /// the mapper when the column is missing.
        /// </summary>
        private double m_ExcessN = -9999.0;
        /// <summary>
        /// Excess levels are plain ints that start at 0. The Mapper uses the same 0 when the column
        /// is missing or NULL.
        /// </summary>
        private int m_ExcessLevelN;
        /// <summary>
        /// FallExcessN shares the -9999 default with the other double excess values, so all four
        /// doubles start with the same marker.
        /// </summary>
        private double m_FallExcessN = -9999.0;
        /// <summary>
        /// Every string field starts as "", and the setters keep it non-null, so string comparisons
        /// in Equals never meet null.
        /// </summary>
        private string m_ExcessNotesN = "";
        private string m_AppProblems = "";
        /// <summary>
        /// The P2O5 excess starts at the same -9999 value as ExcessN.
        /// </summary>
        private double m_ExcessP2O5 = -9999.0;
        private int m_ExcessLevelP2O5;
        /// <summary>
        /// The winter P2O5 excess also starts at -9999. The Mapper uses the same value when its
        /// column is missing.
        /// </summary>
        private double m_WinterExcessP2O5 = -9999.0;
        private string m_ExcessProblemsP2O5 = "";
        private int m_ExcessLevelBalanceTargetP2O5;
        /// <summary>
        /// ExcessSWQMA is the last of the four doubles that start at -9999.
        /// </summary>
        private double m_ExcessSWQMA = -9999.0;
        private string m_ExcessNotesP2O5 = "";
        private int m_ExcessLevelSWQMA;
        private string m_ExcessNotesSWQMA = "";
        /// <summary>
        /// The mask fields are whole ints. No bit in them is read or set in this class, and Equals
        /// compares each one as a single value.
        /// </summary>
        private int m_Guidance590Mask;
        private int m_GuidanceCafoMask;
        private int m_Problems590Mask;
        private int m_ProblemsCafoMask;
        private int m_ProblemsWinterMask;
        private int m_Warnings590Mask;
        private int m_WarningsCafoMask;
        /// <summary>
        /// ComplianceMask is handled like the other masks: it starts at 0, the Mapper reads it with
        /// Convert.ToInt32, and CopyTo copies it whole.
        /// </summary>
        private int m_ComplianceMask;
        private string m_CafoProblems = "";
        private string m_RotationalProblems = "";
        private string m_SpecialProblems = "";
        /// <summary>
        /// The bool fields from here on all start false. The Mapper uses false for each of them
        /// when the column is missing or NULL, except InvalidModel.
        /// </summary>
        private bool m_RotationalSoilLoss;
        private bool m_RotationalPI;
        private bool m_PIAnnual12;
        private bool m_InvalidSoilLoss;
        private bool m_InvalidPI;
        private bool m_InvalidPBalance;
        private bool m_UnderAppliedN;
        private bool m_UnderAppliedP2O5;
        private bool m_UnderAppliedK2O;
        private bool m_AppliedSWQMA;
        private bool m_Well50;
        private bool m_Well200;
        private bool m_Sinkhole;
        private bool m_FracBedRock;
        private bool m_OtherConduit;
        private bool m_LocalWinterProhibition;
        private bool m_FebMarLiquidManureProhibition;
        private bool m_ExcessSWQMAorTileRate;
        private bool m_WinterLiquidManure7000;
        private bool m_WinterSlopeOver9or12;
        private bool m_WinterAppliedSWQMA;
        private bool m_NoRunoffManagementSWQMA;
        /// <summary>
        /// The soil restriction strings are free text. No check on their format is made here.
        /// </summary>
        private string m_NRestrictedSoil = "";
        private string m_NRestrictionSoilCode = "";
        private string m_CafoNRestrictedSoil = "";
        private string m_CafoNRestrictionSoilCode = "";
        private bool m_IsManureAppliedWithWRestriction;
        private bool m_IsManureAppliedWithRRestriction;
        private bool m_IsSoilTstGT200ppm;
        private bool m_WCSNoManureApplied;
        private bool m_WCSNoManureAppliedRateGT60;
        private bool m_WCSNoLiquidManureApplied;
        private bool m_WCSNoSolidManureAppliedSlopeGT9;
        private bool m_WCSNoManureAppliedTillage;
        private bool m_WCSFarmNoSolidManureAppliedTillage;
        private bool m_WCSNoManureAppliedSlopeGT2;
        private bool m_WCSNoManureAppliedSlopeGT2NoContour;
        private bool m_WCSNoManureAppliedSlopeGT6;
        private bool m_WCSNoManureAppliedSlopeGT6NoContour;
        private bool m_WCSNoSolidManureDMLT20;
        private bool m_WCSFieldNoSolidManureAppliedTillage;
        private bool m_WCSNoManureSlopeGT2NoContour;
        /// <summary>
        /// BalReqTestP2O5 is held as a string, not a number, and is read, copied and compared as
        /// text.
        /// </summary>
        private string m_BalReqTestP2O5 = "";
        private bool m_IsSWQMASpreadingStrategySelected;
        private bool m_HasRestrictionProblems;
        /// <summary>
        /// Unlike HasRestrictionProblems just above, this member is an int. The Mapper parses it
        /// with Convert.ToInt32, so the stored column must hold numeric text.
        /// </summary>
        private int m_HasRestrictionAppProblems;
        private string m_RestrictionProblems = "";
        private string m_RestrictionNotes = "";
        /// <summary>
        /// New results start out invalid until a stored or computed result clears this flag.
        /// </summary>
        private bool m_InvalidModel = true;
        /// <summary>
        /// The default is an ISO-style date string. Validate and the mapper use the same text, so a
        /// result with no date always shows this value.
        /// </summary>
        private string m_ModelUpdateDate = "1980-01-01";
        /// <summary>
        /// IncorpNotPossibleNoTill is a plain flag that defaults to false.
        /// </summary>
        private bool m_IncorpNotPossibleNoTill;
        /// <summary>
        /// SoilTestSampleDensityTooFew is an int like the masks, not a bool, and defaults to 0.
        /// </summary>
        private int m_SoilTestSampleDensityTooFew;
        /// <summary>
        /// SoilTestDataTooOld is a bool, not an int like the field above it, and it follows the
        /// usual false default.
        /// </summary>
        private bool m_SoilTestDataTooOld;
        private string m_GuidanceMessage = "";
        private string m_InputDataProblems = "";
        private bool m_CheckWSoilManureApp;
        private bool m_CheckRSoilManureApp;

        #endregion Data Members

        #region Record Status Members

        /// <summary>
        /// New objects start dirty, so a result that has never been loaded counts as unsaved.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Assigning IsDirty itself does not call any other setter, so it is the one property that
        /// can clear the flag. The Mapper does this after loading. Equals ignores it.
        /// </summary>
        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }
        #endregion Record Status Members

        #endregion Members

        #region Properties

        /// <summary>
        /// The value goes through its string form and is parsed back, which gives the same Guid.
        /// The only lasting effect is marking the record dirty.
        /// </summary>
        public Guid ID { get { return m_ID; } set { string gidStr = value.ToString(); m_ID = Guid.Parse(gidStr); IsDirty = true; } }

        /// <summary>
        /// farmID uses the same string round trip as ID, and it accepts any Guid, including
        /// Guid.Empty. Assigning the value it already holds still marks the record dirty.
        /// </summary>
        public Guid farmID { get { return m_farmID; } set { string gidStr = value.ToString(); m_farmID = Guid.Parse(gidStr); IsDirty = true; } }

        /// <summary>
        /// A change to fieldID changes which entries AddToList will see as matching this result.
        /// </summary>
        public Guid fieldID { get { return m_fieldID; } set { string gidStr = value.ToString(); m_fieldID = Guid.Parse(gidStr); IsDirty = true; } } 

        /// <summary>
        /// cropYearID is kept apart from the int cropYear. AddToList matches on cropYear only,
        /// never on cropYearID.
        /// </summary>
        public Guid cropYearID { get { return m_cropYearID; } set { string gidStr = value.ToString(); m_cropYearID = Guid.Parse(gidStr); IsDirty = true; } }

        /// <summary>
        /// Any int is accepted; there is no range check. AddToList compares it with ==, so 2020 and
        /// 2021 for the same field are separate entries.
        /// </summary>
        public int cropYear { get { return m_cropYear; } set { m_cropYear = value; IsDirty = true; } }

        /// <summary>
        /// The setter does not check for the -9999 default. A computed value of exactly -9999 is
        /// stored as is and cannot be told apart from the initial value.
        /// </summary>
        public double ExcessN { get { return m_ExcessN; } set { m_ExcessN = value; IsDirty = true; } }

        /// <summary>
        /// The int excess levels and masks below all follow the same pattern: store the value, then
        /// mark the record dirty.
        /// </summary>
        public int ExcessLevelN { get { return m_ExcessLevelN; } set { m_ExcessLevelN = value; IsDirty = true; } }

        public double FallExcessN { get { return m_FallExcessN; } set { m_FallExcessN = value; IsDirty = true; } }

        /// <summary>
        /// Null is stored as "", so this property never returns null.
        /// </summary>
        public string ExcessNotesN { get { return m_ExcessNotesN; } set { string newVal = value == null ? "" : value; m_ExcessNotesN = newVal; IsDirty = true; } }

        /// <summary>
        /// Like every string setter in this class, null becomes "" before it is stored. Reading
        /// AppProblems after assigning null therefore gives "", not null.
        /// </summary>
        public string AppProblems { get { return m_AppProblems; } set { string newVal = value == null ? "" : value; m_AppProblems = newVal; IsDirty = true; } }

        public double ExcessP2O5 { get { return m_ExcessP2O5; } set { m_ExcessP2O5 = value; IsDirty = true; } }

        public int ExcessLevelP2O5 { get { return m_ExcessLevelP2O5; } set { m_ExcessLevelP2O5 = value; IsDirty = true; } }

        /// <summary>
        /// WinterExcessP2O5 is kept apart from ExcessP2O5 and is mapped, copied and compared as its
        /// own column.
        /// </summary>
        public double WinterExcessP2O5 { get { return m_WinterExcessP2O5; } set { m_WinterExcessP2O5 = value; IsDirty = true; } }

        public string ExcessProblemsP2O5 { get { return m_ExcessProblemsP2O5; } set { string newVal = value == null ? "" : value; m_ExcessProblemsP2O5 = newVal; IsDirty = true; } }

        public int ExcessLevelBalanceTargetP2O5 { get { return m_ExcessLevelBalanceTargetP2O5; } set { m_ExcessLevelBalanceTargetP2O5 = value; IsDirty = true; } }

        /// <summary>
        /// ExcessSWQMA is the last double with the -9999 default.
        /// </summary>
        public double ExcessSWQMA { get { return m_ExcessSWQMA; } set { m_ExcessSWQMA = value; IsDirty = true; } }

        public string ExcessNotesP2O5 { get { return m_ExcessNotesP2O5; } set { string newVal = value == null ? "" : value; m_ExcessNotesP2O5 = newVal; IsDirty = true; } }

        public int ExcessLevelSWQMA { get { return m_ExcessLevelSWQMA; } set { m_ExcessLevelSWQMA = value; IsDirty = true; } }

        public string ExcessNotesSWQMA { get { return m_ExcessNotesSWQMA; } set { string newVal = value == null ? "" : value; m_ExcessNotesSWQMA = newVal; IsDirty = true; } }


        /// <summary>
        /// The mask setters do no bit handling. The whole int replaces the old one, so a caller
        /// that changes one bit has to read, change and write back the full value.
        /// </summary>
        public int Guidance590Mask { get { return m_Guidance590Mask; } set { m_Guidance590Mask = value; IsDirty = true; } }

        public int GuidanceCafoMask { get { return m_GuidanceCafoMask; } set { m_GuidanceCafoMask = value; IsDirty = true; } }

        public int Problems590Mask { get { return m_Problems590Mask; } set { m_Problems590Mask = value; IsDirty = true; } }

        public int ProblemsCafoMask { get { return m_ProblemsCafoMask; } set { m_ProblemsCafoMask = value; IsDirty = true; } }

        /// <summary>
        /// ProblemsWinterMask has no Cafo or 590 partner, unlike the masks around it.
        /// </summary>
        public int ProblemsWinterMask { get { return m_ProblemsWinterMask; } set { m_ProblemsWinterMask = value; IsDirty = true; } }

        public int Warnings590Mask { get { return m_Warnings590Mask; } set { m_Warnings590Mask = value; IsDirty = true; } }

        public int WarningsCafoMask { get { return m_WarningsCafoMask; } set { m_WarningsCafoMask = value; IsDirty = true; } }

        /// <summary>
        /// Assigning ComplianceMask does not update any of the other masks, and they do not update
        /// it.
        /// </summary>
        public int ComplianceMask { get { return m_ComplianceMask; } set { m_ComplianceMask = value; IsDirty = true; } }

        public string CafoProblems { get { return m_CafoProblems; } set { string newVal = value == null ? "" : value; m_CafoProblems = newVal; IsDirty = true; } }

        public string RotationalProblems { get { return m_RotationalProblems; } set { string newVal = value == null ? "" : value; m_RotationalProblems = newVal; IsDirty = true; } }

        public string SpecialProblems { get { return m_SpecialProblems; } set { string newVal = value == null ? "" : value; m_SpecialProblems = newVal; IsDirty = true; } }

        /// <summary>
        /// The bool properties from here are plain flags. Setting one never changes any other flag,
        /// even where the names suggest the two are related.
        /// </summary>
        public bool RotationalSoilLoss { get { return m_RotationalSoilLoss; } set { m_RotationalSoilLoss = value; IsDirty = true; } }

        public bool RotationalPI { get { return m_RotationalPI; } set { m_RotationalPI = value; IsDirty = true; } }

        public bool PIAnnual12 { get { return m_PIAnnual12; } set { m_PIAnnual12 = value; IsDirty = true; } }

        /// <summary>
        /// The Invalid flags are separate from InvalidModel. Setting any of them leaves
        /// InvalidModel as it is.
        /// </summary>
        public bool InvalidSoilLoss { get { return m_InvalidSoilLoss; } set { m_InvalidSoilLoss = value; IsDirty = true; } }

        public bool InvalidPI { get { return m_InvalidPI; } set { m_InvalidPI = value; IsDirty = true; } }

        public bool InvalidPBalance { get { return m_InvalidPBalance; } set { m_InvalidPBalance = value; IsDirty = true; } }

        public bool UnderAppliedN { get { return m_UnderAppliedN; } set { m_UnderAppliedN = value; IsDirty = true; } }

        public bool UnderAppliedP2O5 { get { return m_UnderAppliedP2O5; } set { m_UnderAppliedP2O5 = value; IsDirty = true; } }

        public bool UnderAppliedK2O { get { return m_UnderAppliedK2O; } set { m_UnderAppliedK2O = value; IsDirty = true; } }

        public bool AppliedSWQMA { get { return m_AppliedSWQMA; } set { m_AppliedSWQMA = value; IsDirty = true; } }

        /// <summary>
        /// Well50 and Well200 are separate flags. Setting one does not set or clear the other.
        /// </summary>
        public bool Well50 { get { return m_Well50; } set { m_Well50 = value; IsDirty = true; } }

        public bool Well200 { get { return m_Well200; } set { m_Well200 = value; IsDirty = true; } }

        public bool Sinkhole { get { return m_Sinkhole; } set { m_Sinkhole = value; IsDirty = true; } }

        public bool FracBedRock { get { return m_FracBedRock; } set { m_FracBedRock = value; IsDirty = true; } }

        public bool OtherConduit { get { return m_OtherConduit; } set { m_OtherConduit = value; IsDirty = true; } }

        public bool LocalWinterProhibition { get { return m_LocalWinterProhibition; } set { m_LocalWinterProhibition = value; IsDirty = true; } }

        public bool FebMarLiquidManureProhibition { get { return m_FebMarLiquidManureProhibition; } set { m_FebMarLiquidManureProhibition = value; IsDirty = true; } }

        public bool ExcessSWQMAorTileRate { get { return m_ExcessSWQMAorTileRate; } set { m_ExcessSWQMAorTileRate = value; IsDirty = true; } }

        public bool WinterLiquidManure7000 { get { return m_WinterLiquidManure7000; } set { m_WinterLiquidManure7000 = value; IsDirty = true; } }

        public bool WinterSlopeOver9or12 { get { return m_WinterSlopeOver9or12; } set { m_WinterSlopeOver9or12 = value; IsDirty = true; } }

        public bool WinterAppliedSWQMA { get { return m_WinterAppliedSWQMA; } set { m_WinterAppliedSWQMA = value; IsDirty = true; } }

        public bool NoRunoffManagementSWQMA { get { return m_NoRunoffManagementSWQMA; } set { m_NoRunoffManagementSWQMA = value; IsDirty = true; } }

        /// <summary>
        /// The soil restriction strings go through the usual null-to-"" setter. A NULL column and
        /// an empty one both end up as "".
        /// </summary>
        public string NRestrictedSoil { get { return m_NRestrictedSoil; } set { string newVal = value == null ? "" : value; m_NRestrictedSoil = newVal; IsDirty = true; } }

        public string NRestrictionSoilCode { get { return m_NRestrictionSoilCode; } set { string newVal = value == null ? "" : value; m_NRestrictionSoilCode = newVal; IsDirty = true; } }

        public string CafoNRestrictedSoil { get { return m_CafoNRestrictedSoil; } set { string newVal = value == null ? "" : value; m_CafoNRestrictedSoil = newVal; IsDirty = true; } }

        public string CafoNRestrictionSoilCode { get { return m_CafoNRestrictionSoilCode; } set { string newVal = value == null ? "" : value; m_CafoNRestrictionSoilCode = newVal; IsDirty = true; } }

        /// <summary>
        /// The W and R restriction flags are independent bools, mapped and copied separately.
        /// </summary>
        public bool IsManureAppliedWithWRestriction { get { return m_IsManureAppliedWithWRestriction; } set { m_IsManureAppliedWithWRestriction = value; IsDirty = true; } }

        public bool IsManureAppliedWithRRestriction { get { return m_IsManureAppliedWithRRestriction; } set { m_IsManureAppliedWithRRestriction = value; IsDirty = true; } }

        public bool IsSoilTstGT200ppm { get { return m_IsSoilTstGT200ppm; } set { m_IsSoilTstGT200ppm = value; IsDirty = true; } }

        /// <summary>
        /// The WCS flags below are many similar bools. Each has its own column, copy line and
        /// Equals term, and none is derived from another here.
        /// </summary>
        public bool WCSNoManureApplied { get { return m_WCSNoManureApplied; } set { m_WCSNoManureApplied = value; IsDirty = true; } }

        public bool WCSNoManureAppliedRateGT60 { get { return m_WCSNoManureAppliedRateGT60; } set { m_WCSNoManureAppliedRateGT60 = value; IsDirty = true; } }

        public bool WCSNoLiquidManureApplied { get { return m_WCSNoLiquidManureApplied; } set { m_WCSNoLiquidManureApplied = value; IsDirty = true; } }

        public bool WCSNoSolidManureAppliedSlopeGT9 { get { return m_WCSNoSolidManureAppliedSlopeGT9; } set { m_WCSNoSolidManureAppliedSlopeGT9 = value; IsDirty = true; } }

        public bool WCSNoManureAppliedTillage { get { return m_WCSNoManureAppliedTillage; } set { m_WCSNoManureAppliedTillage = value; IsDirty = true; } }

        public bool WCSFarmNoSolidManureAppliedTillage { get { return m_WCSFarmNoSolidManureAppliedTillage; } set { m_WCSFarmNoSolidManureAppliedTillage = value; IsDirty = true; } }

        public bool WCSNoManureAppliedSlopeGT2 { get { return m_WCSNoManureAppliedSlopeGT2; } set { m_WCSNoManureAppliedSlopeGT2 = value; IsDirty = true; } }

        public bool WCSNoManureAppliedSlopeGT2NoContour { get { return m_WCSNoManureAppliedSlopeGT2NoContour; } set { m_WCSNoManureAppliedSlopeGT2NoContour = value; IsDirty = true; } }

        public bool WCSNoManureAppliedSlopeGT6 { get { return m_WCSNoManureAppliedSlopeGT6; } set { m_WCSNoManureAppliedSlopeGT6 = value; IsDirty = true; } }

        public bool WCSNoManureAppliedSlopeGT6NoContour { get { return m_WCSNoManureAppliedSlopeGT6NoContour; } set { m_WCSNoManureAppliedSlopeGT6NoContour = value; IsDirty = true; } }

        public bool WCSNoSolidManureDMLT20 { get { return m_WCSNoSolidManureDMLT20; } set { m_WCSNoSolidManureDMLT20 = value; IsDirty = true; } }

        public bool WCSFieldNoSolidManureAppliedTillage { get { return m_WCSFieldNoSolidManureAppliedTillage; } set { m_WCSFieldNoSolidManureAppliedTillage = value; IsDirty = true; } }

        /// <summary>
        /// WCSNoManureSlopeGT2NoContour is a separate field from
        /// WCSNoManureAppliedSlopeGT2NoContour, with its own column and copy line.
        /// </summary>
        public bool WCSNoManureSlopeGT2NoContour { get { return m_WCSNoManureSlopeGT2NoContour; } set { m_WCSNoManureSlopeGT2NoContour = value; IsDirty = true; } }

        public string BalReqTestP2O5 { get { return m_BalReqTestP2O5; } set { string newVal = value == null ? "" : value; m_BalReqTestP2O5 = newVal; IsDirty = true; } }

        public bool IsSWQMASpreadingStrategySelected { get { return m_IsSWQMASpreadingStrategySelected; } set { m_IsSWQMASpreadingStrategySelected = value; IsDirty = true; } }

        /// <summary>
        /// HasRestrictionProblems is a bool and is not derived from the int
        /// HasRestrictionAppProblems below.
        /// </summary>
        public bool HasRestrictionProblems { get { return m_HasRestrictionProblems; } set { m_HasRestrictionProblems = value; IsDirty = true; } }

        /// <summary>
        /// HasRestrictionAppProblems is an int and is not tied to the bool HasRestrictionProblems.
        /// Each is set on its own.
        /// </summary>
        public int HasRestrictionAppProblems { get { return m_HasRestrictionAppProblems; } set { m_HasRestrictionAppProblems = value; IsDirty = true; } }

        public string RestrictionProblems { get { return m_RestrictionProblems; } set { string newVal = value == null ? "" : value; m_RestrictionProblems = newVal; IsDirty = true; } }

        public string RestrictionNotes { get { return m_RestrictionNotes; } set { string newVal = value == null ? "" : value; m_RestrictionNotes = newVal; IsDirty = true; } }

        /// <summary>
        /// InvalidModel starts true. Only an explicit assignment, from the Mapper, CopyTo or a
        /// caller, makes it false.
        /// </summary>
        public bool InvalidModel { get { return m_InvalidModel; } set { m_InvalidModel = value; IsDirty = true; } }

        /// <summary>
        /// This setter turns null into "", not into the default date. Validate is what brings back
        /// "1980-01-01": assigning null gives "", and a later Validate call replaces that "" with
        /// the default. The text is never parsed as a date here.
        /// </summary>
        public string ModelUpdateDate { get { return m_ModelUpdateDate; } set { string newVal = value == null ? "" : value; m_ModelUpdateDate = newVal; IsDirty = true; } }

        /// <summary>
        /// IncorpNotPossibleNoTill is a plain flag with the usual false default.
        /// </summary>
        public bool IncorpNotPossibleNoTill { get { return m_IncorpNotPossibleNoTill; } set { m_IncorpNotPossibleNoTill = value; IsDirty = true; } }

        /// <summary>
        /// SoilTestSampleDensityTooFew takes any int, including negatives. No range is enforced.
        /// </summary>
        public int SoilTestSampleDensityTooFew { get { return m_SoilTestSampleDensityTooFew; } set { m_SoilTestSampleDensityTooFew = value; IsDirty = true; } }

        public bool SoilTestDataTooOld { get { return m_SoilTestDataTooOld; } set { m_SoilTestDataTooOld = value; IsDirty = true; } }

        /// <summary>
        /// GuidanceMessage and InputDataProblems are free text with the usual null-to-"" rule.
        /// Validate also checks them for null.
        /// </summary>
        public string GuidanceMessage { get { return m_GuidanceMessage; } set { string newVal = value == null ? "" : value; m_GuidanceMessage = newVal; IsDirty = true; } }

        public string InputDataProblems { get { return m_InputDataProblems; } set { string newVal = value == null ? "" : value; m_InputDataProblems = newVal; IsDirty = true; } }

        /// <summary>
        /// The two Check flags are the last data fields. They are mapped, copied and compared last.
        /// </summary>
        public bool CheckWSoilManureApp { get { return m_CheckWSoilManureApp; } set { m_CheckWSoilManureApp = value; IsDirty = true; } }

        public bool CheckRSoilManureApp { get { return m_CheckRSoilManureApp; } set { m_CheckRSoilManureApp = value; IsDirty = true; } }

        #endregion Properties

        #region Constructors
        /// <summary>
        /// The constructor body is empty, so a new instance gets everything from the field
        /// initializers: a fresh ID, Guid.Empty keys, -9999 excess values, InvalidModel true, the
        /// default date, and IsDirty true.
        /// </summary>
        public ModelResultsCompliance()
        {
        }
        #endregion Constructors

        #region Private DAO Code - DO NOT MODIFY

        /// <summary>
        /// Maps one data row to a result. Each column is read on its own, and a column missing from
        /// the row gets a default that matches the field initializer. Present values go through the
        /// public setters, so null strings become "".
        /// </summary>
        private class Mapper : global::BasicDAL.Abstract.MapperBase<ModelResultsCompliance>
        {
            /// <summary>
            /// Columns are read in a fixed order, one at a time. Any exception from a conversion
            /// stops the method, so one bad value fails the whole record rather than only that
            /// field.
            /// </summary>
            protected override ModelResultsCompliance Map(IDataRecord record)
            {
                try
                {
                    // The item starts with the initializer defaults, so a column that is never
                    // assigned below keeps its initial value, including the fresh ID.
                    ModelResultsCompliance item = new ModelResultsCompliance();
                    // gidStr and tempGid are reused for all four Guid columns. Each column
                    // overwrites both before they are read, so nothing carries over from the
                    // previous column.
                    string gidStr;
                    Guid tempGid;
                    // A missing ID column gives a new random Guid, so each such record still gets
                    // its own identity. The other Guid columns fall back to the empty Guid
                    // instead.
                    try { gidStr = record["ID"].ToString(); } catch { tempGid = Guid.NewGuid(); gidStr = tempGid.ToString(); }
                    // A value shorter than 36 characters cannot be a full Guid string, so it is
                    // replaced by the empty Guid. A NULL column reads as "" and ends up here. So a
                    // stored record with a NULL ID maps to Guid.Empty, while a missing ID column
                    // (the catch above) gets a fresh Guid.
                    if (gidStr.Length < 36) { tempGid = Guid.Empty; gidStr = tempGid.ToString(); }
                    // If TryParse fails, ID is not assigned and keeps the new Guid from the field
                    // initializer. Every other Guid column instead stays at Guid.Empty when its
                    // text does not parse.
                    if (Guid.TryParse(gidStr, out tempGid)) { item.ID = tempGid; }
                    // A missing or NULL farmID leaves the result tied to Guid.Empty. No error is
                    // raised.
                    try { gidStr = record["farmID"].ToString(); } catch { tempGid = Guid.Empty; gidStr = tempGid.ToString(); }
                    // farmID uses the same 36-character check as ID. Hyphenated Guid text is
                    // exactly 36 characters, so a normal Guid column passes through unchanged.
                    if (gidStr.Length < 36) { tempGid = Guid.Empty; gidStr = tempGid.ToString(); }
                    // If parsing fails, farmID is not assigned and keeps Guid.Empty from its field
                    // default.
                    if (Guid.TryParse(gidStr, out tempGid)) { item.farmID = tempGid; }
                    // fieldID follows the same three steps as farmID. A missing or NULL fieldID
                    // gives Guid.Empty, which AddToList then treats as a real key.
                    try { gidStr = record["fieldID"].ToString(); } catch { tempGid = Guid.Empty; gidStr = tempGid.ToString(); }
                    if (gidStr.Length < 36) { tempGid = Guid.Empty; gidStr = tempGid.ToString(); }
                    if (Guid.TryParse(gidStr, out tempGid)) { item.fieldID = tempGid; }
                    // cropYearID follows the same steps. A missing or NULL column gives
                    // Guid.Empty.
                    try { gidStr = record["cropYearID"].ToString(); } catch { tempGid = Guid.Empty; gidStr = tempGid.ToString(); }
                    if (gidStr.Length < 36) { tempGid = Guid.Empty; gidStr = tempGid.ToString(); }
                    if (Guid.TryParse(gidStr, out tempGid)) { item.cropYearID = tempGid; }
                    // From here, s holds the text of one column at a time. Each read either
                    // replaces it or sets the fallback, so no earlier value leaks into a later
                    // column.
                    string s;
                    // A missing cropYear column gives "0", so the item's year is 0. A NULL has no
                    // "" check here, unlike the other int columns.
                    try { s = record["cropYear"].ToString(); } catch { s = "0"; }
                    // Convert.ToInt32 throws on "" or non-numeric text. cropYear is Not Null in
                    // the table; a NULL in the other int columns reads as "" and is taken as 0.
                    item.cropYear = Convert.ToInt32(s);
                    // The missing-column fallback "-9999" parses to -9999.0, which matches the
                    // field initializer.
                    try { s = record["ExcessN"].ToString(); } catch { s = "-9999"; }
                    // The missing-column fallback of -9999 and a NULL value are kept apart. NULL
                    // reads as "" and is stored as 0, while an absent column keeps the -9999 "not
                    // computed" marker. Callers that test for -9999 will not see it for NULL rows.
                    if (s == "") { s = "0"; }
                    item.ExcessN = Convert.ToDouble(s);
                    // For int columns, a missing column and a NULL both become 0. Any non-integer
                    // text, such as "2.5", makes Convert.ToInt32 throw.
                    try { s = record["ExcessLevelN"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    item.ExcessLevelN = Convert.ToInt32(s);
                    // FallExcessN uses the same split as ExcessN: -9999 for a missing column, 0
                    // for NULL.
                    try { s = record["FallExcessN"].ToString(); } catch { s = "-9999"; }
                    if (s == "") { s = "0"; }
                    item.FallExcessN = Convert.ToDouble(s);
                    // String columns need no "" check. A missing column falls back to "", and
                    // NULL's ToString is already "", so NULL and empty text load the same way.
                    try { s = record["ExcessNotesN"].ToString(); } catch { s = ""; }
                    item.ExcessNotesN = s;
                    try { s = record["AppProblems"].ToString(); } catch { s = ""; }
                    item.AppProblems = s;
                    // ExcessP2O5 follows the ExcessN pattern: -9999 if the column is missing, 0 if
                    // it is NULL.
                    try { s = record["ExcessP2O5"].ToString(); } catch { s = "-9999"; }
                    if (s == "") { s = "0"; }
                    item.ExcessP2O5 = Convert.ToDouble(s);
                    try { s = record["ExcessLevelP2O5"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    item.ExcessLevelP2O5 = Convert.ToInt32(s);
                    // WinterExcessP2O5 follows the same missing-versus-NULL split.
                    try { s = record["WinterExcessP2O5"].ToString(); } catch { s = "-9999"; }
                    if (s == "") { s = "0"; }
                    item.WinterExcessP2O5 = Convert.ToDouble(s);
                    try { s = record["ExcessProblemsP2O5"].ToString(); } catch { s = ""; }
                    item.ExcessProblemsP2O5 = s;
                    // The balance-target level is an int column with the 0 fallback.
                    try { s = record["ExcessLevelBalanceTargetP2O5"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    item.ExcessLevelBalanceTargetP2O5 = Convert.ToInt32(s);
                    // ExcessSWQMA is the last double column. It also gives -9999 when missing and
                    // 0 when NULL.
                    try { s = record["ExcessSWQMA"].ToString(); } catch { s = "-9999"; }
                    if (s == "") { s = "0"; }
                    item.ExcessSWQMA = Convert.ToDouble(s);
                    try { s = record["ExcessNotesP2O5"].ToString(); } catch { s = ""; }
                    item.ExcessNotesP2O5 = s;
                    try { s = record["ExcessLevelSWQMA"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    item.ExcessLevelSWQMA = Convert.ToInt32(s);
                    try { s = record["ExcessNotesSWQMA"].ToString(); } catch { s = ""; }
                    item.ExcessNotesSWQMA = s;
                    // The mask columns all fall back to 0 when missing or NULL, so a record with
                    // no mask columns loads with every mask at 0.
                    try { s = record["Guidance590Mask"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    item.Guidance590Mask = Convert.ToInt32(s);
                    try { s = record["GuidanceCafoMask"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    item.GuidanceCafoMask = Convert.ToInt32(s);
                    try { s = record["Problems590Mask"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    item.Problems590Mask = Convert.ToInt32(s);
                    try { s = record["ProblemsCafoMask"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    item.ProblemsCafoMask = Convert.ToInt32(s);
                    // ProblemsWinterMask uses the same 0 fallback as the other masks.
                    try { s = record["ProblemsWinterMask"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    item.ProblemsWinterMask = Convert.ToInt32(s);
                    try { s = record["Warnings590Mask"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    item.Warnings590Mask = Convert.ToInt32(s);
                    try { s = record["WarningsCafoMask"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    item.WarningsCafoMask = Convert.ToInt32(s);
                    // ComplianceMask is the last mask column. Its text must be a whole number, or
                    // Convert.ToInt32 throws.
                    try { s = record["ComplianceMask"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    item.ComplianceMask = Convert.ToInt32(s);
                    // The three problem-text columns are stored as read, with no trimming or other
                    // changes.
                    try { s = record["CafoProblems"].ToString(); } catch { s = ""; }
                    item.CafoProblems = s;
                    try { s = record["RotationalProblems"].ToString(); } catch { s = ""; }
                    item.RotationalProblems = s;
                    try { s = record["SpecialProblems"].ToString(); } catch { s = ""; }
                    item.SpecialProblems = s;
                    // Bool columns fall back to "false", which Convert.ToBoolean accepts because
                    // letter case does not matter.
                    try { s = record["RotationalSoilLoss"].ToString(); } catch { s = "false"; }
                    // Convert.ToBoolean accepts only "True" or "False", in any letter case. Any
                    // other text, such as "0"/"1", throws and fails the whole record, while ""
                    // from NULL is taken as the column's default.
                    if (s == "") { s = "false"; }
                    // A bit or bool column gives "True" or "False" from ToString, which
                    // Convert.ToBoolean reads back to the same value.
                    item.RotationalSoilLoss = Convert.ToBoolean(s);
                    try { s = record["RotationalPI"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.RotationalPI = Convert.ToBoolean(s);
                    try { s = record["PIAnnual12"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.PIAnnual12 = Convert.ToBoolean(s);
                    try { s = record["InvalidSoilLoss"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.InvalidSoilLoss = Convert.ToBoolean(s);
                    try { s = record["InvalidPI"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.InvalidPI = Convert.ToBoolean(s);
                    try { s = record["InvalidPBalance"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.InvalidPBalance = Convert.ToBoolean(s);
                    // The UnderApplied flags are read one per column, in the same way as the other
                    // flags.
                    try { s = record["UnderAppliedN"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.UnderAppliedN = Convert.ToBoolean(s);
                    try { s = record["UnderAppliedP2O5"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.UnderAppliedP2O5 = Convert.ToBoolean(s);
                    try { s = record["UnderAppliedK2O"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.UnderAppliedK2O = Convert.ToBoolean(s);
                    try { s = record["AppliedSWQMA"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.AppliedSWQMA = Convert.ToBoolean(s);
                    // Well50 and Well200 come from separate columns. One present column does not
                    // fill in the other.
                    try { s = record["Well50"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.Well50 = Convert.ToBoolean(s);
                    try { s = record["Well200"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.Well200 = Convert.ToBoolean(s);
                    try { s = record["Sinkhole"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.Sinkhole = Convert.ToBoolean(s);
                    try { s = record["FracBedRock"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.FracBedRock = Convert.ToBoolean(s);
                    try { s = record["OtherConduit"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.OtherConduit = Convert.ToBoolean(s);
                    // The winter prohibition flags are read one per column with the false
                    // fallback.
                    try { s = record["LocalWinterProhibition"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.LocalWinterProhibition = Convert.ToBoolean(s);
                    try { s = record["FebMarLiquidManureProhibition"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.FebMarLiquidManureProhibition = Convert.ToBoolean(s);
                    try { s = record["ExcessSWQMAorTileRate"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.ExcessSWQMAorTileRate = Convert.ToBoolean(s);
                    try { s = record["WinterLiquidManure7000"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.WinterLiquidManure7000 = Convert.ToBoolean(s);
                    try { s = record["WinterSlopeOver9or12"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.WinterSlopeOver9or12 = Convert.ToBoolean(s);
                    try { s = record["WinterAppliedSWQMA"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.WinterAppliedSWQMA = Convert.ToBoolean(s);
                    // NoRunoffManagementSWQMA is the last of the first run of flag columns.
                    try { s = record["NoRunoffManagementSWQMA"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.NoRunoffManagementSWQMA = Convert.ToBoolean(s);
                    // The four soil restriction strings come from their own columns, with "" when
                    // a column is missing.
                    try { s = record["NRestrictedSoil"].ToString(); } catch { s = ""; }
                    item.NRestrictedSoil = s;
                    try { s = record["NRestrictionSoilCode"].ToString(); } catch { s = ""; }
                    item.NRestrictionSoilCode = s;
                    try { s = record["CafoNRestrictedSoil"].ToString(); } catch { s = ""; }
                    item.CafoNRestrictedSoil = s;
                    try { s = record["CafoNRestrictionSoilCode"].ToString(); } catch { s = ""; }
                    item.CafoNRestrictionSoilCode = s;
                    // The W and R restriction flags use the false fallback.
                    try { s = record["IsManureAppliedWithWRestriction"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.IsManureAppliedWithWRestriction = Convert.ToBoolean(s);
                    try { s = record["IsManureAppliedWithRRestriction"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.IsManureAppliedWithRRestriction = Convert.ToBoolean(s);
                    // IsSoilTstGT200ppm is read like any other flag. The column gives only the
                    // bool, and no soil test value is checked here.
                    try { s = record["IsSoilTstGT200ppm"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.IsSoilTstGT200ppm = Convert.ToBoolean(s);
                    // The WCS flag columns that follow all use the same "false" fallback and the
                    // same "" handling.
                    try { s = record["WCSNoManureApplied"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.WCSNoManureApplied = Convert.ToBoolean(s);
                    try { s = record["WCSNoManureAppliedRateGT60"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.WCSNoManureAppliedRateGT60 = Convert.ToBoolean(s);
                    try { s = record["WCSNoLiquidManureApplied"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.WCSNoLiquidManureApplied = Convert.ToBoolean(s);
                    try { s = record["WCSNoSolidManureAppliedSlopeGT9"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.WCSNoSolidManureAppliedSlopeGT9 = Convert.ToBoolean(s);
                    try { s = record["WCSNoManureAppliedTillage"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.WCSNoManureAppliedTillage = Convert.ToBoolean(s);
                    try { s = record["WCSFarmNoSolidManureAppliedTillage"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.WCSFarmNoSolidManureAppliedTillage = Convert.ToBoolean(s);
                    // The slope-related WCS flags are read from their own columns. None is worked
                    // out from another.
                    try { s = record["WCSNoManureAppliedSlopeGT2"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.WCSNoManureAppliedSlopeGT2 = Convert.ToBoolean(s);
                    try { s = record["WCSNoManureAppliedSlopeGT2NoContour"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.WCSNoManureAppliedSlopeGT2NoContour = Convert.ToBoolean(s);
                    try { s = record["WCSNoManureAppliedSlopeGT6"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.WCSNoManureAppliedSlopeGT6 = Convert.ToBoolean(s);
                    try { s = record["WCSNoManureAppliedSlopeGT6NoContour"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.WCSNoManureAppliedSlopeGT6NoContour = Convert.ToBoolean(s);
                    try { s = record["WCSNoSolidManureDMLT20"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.WCSNoSolidManureDMLT20 = Convert.ToBoolean(s);
                    try { s = record["WCSFieldNoSolidManureAppliedTillage"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.WCSFieldNoSolidManureAppliedTillage = Convert.ToBoolean(s);
                    // WCSNoManureSlopeGT2NoContour is read from its own column, apart from
                    // WCSNoManureAppliedSlopeGT2NoContour above.
                    try { s = record["WCSNoManureSlopeGT2NoContour"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.WCSNoManureSlopeGT2NoContour = Convert.ToBoolean(s);
                    // BalReqTestP2O5 is read as text. A numeric column comes through as its
                    // ToString form.
                    try { s = record["BalReqTestP2O5"].ToString(); } catch { s = ""; }
                    item.BalReqTestP2O5 = s;
                    // IsSWQMASpreadingStrategySelected is a normal flag column.
                    try { s = record["IsSWQMASpreadingStrategySelected"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.IsSWQMASpreadingStrategySelected = Convert.ToBoolean(s);
                    // HasRestrictionProblems is read as a bool here, while the next column is read
                    // as an int.
                    try { s = record["HasRestrictionProblems"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.HasRestrictionProblems = Convert.ToBoolean(s);
                    // HasRestrictionAppProblems is parsed with Convert.ToInt32, so "True" or
                    // "False" text in this column would throw rather than map to 1 or 0.
                    try { s = record["HasRestrictionAppProblems"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    item.HasRestrictionAppProblems = Convert.ToInt32(s);
                    // The restriction text columns are stored as read.
                    try { s = record["RestrictionProblems"].ToString(); } catch { s = ""; }
                    item.RestrictionProblems = s;
                    try { s = record["RestrictionNotes"].ToString(); } catch { s = ""; }
                    item.RestrictionNotes = s;
                    // Unlike the other flags, a missing InvalidModel column defaults to true. A
                    // record from a store without this column is then treated as not yet modelled,
                    // which matches the field initializer.
                    try { s = record["InvalidModel"].ToString(); } catch { s = "true"; }
                    // A NULL InvalidModel also becomes true. A record therefore counts as valid
                    // only when its column holds an explicit false.
                    if (s == "") { s = "true"; }
                    item.InvalidModel = Convert.ToBoolean(s);
                    // A missing date column gives the default text, but a NULL reads as "" and is
                    // stored as "". It turns into the default only when Validate runs later.
                    try { s = record["ModelUpdateDate"].ToString(); } catch { s = "1980-01-01"; }
                    // The date is kept as text and never parsed, so any stored format passes
                    // through unchanged. If the column has a date type, its ToString text in the
                    // current culture is what gets stored.
                    item.ModelUpdateDate = s;
                    try { s = record["IncorpNotPossibleNoTill"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.IncorpNotPossibleNoTill = Convert.ToBoolean(s);
                    // SoilTestSampleDensityTooFew is read as an int, with 0 when missing or NULL.
                    try { s = record["SoilTestSampleDensityTooFew"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    item.SoilTestSampleDensityTooFew = Convert.ToInt32(s);
                    // SoilTestDataTooOld is read as a bool, with the false fallback.
                    try { s = record["SoilTestDataTooOld"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.SoilTestDataTooOld = Convert.ToBoolean(s);
                    // GuidanceMessage and InputDataProblems are the last text columns.
                    try { s = record["GuidanceMessage"].ToString(); } catch { s = ""; }
                    item.GuidanceMessage = s;
                    try { s = record["InputDataProblems"].ToString(); } catch { s = ""; }
                    item.InputDataProblems = s;
                    // The two Check flags are the final columns read. After them the item is
                    // complete.
                    try { s = record["CheckWSoilManureApp"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.CheckWSoilManureApp = Convert.ToBoolean(s);
                    try { s = record["CheckRSoilManureApp"].ToString(); } catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    item.CheckRSoilManureApp = Convert.ToBoolean(s);
                    // Every setter above set IsDirty to true. It is cleared last so that a freshly
                    // loaded record counts as matching the store. Moving this line above any
                    // assignment would leave loaded records marked as changed.
                    item.IsDirty = false;

                    // The returned item is clean and holds no reference to the record, so the
                    // reader can move to the next row.
                    return item;
                }
                catch
                {
                    // A bare throw rethrows with the original stack trace, so a conversion failure
                    // shows the failing column's line.
                    throw;
                }
            }
        }

        /// <summary>
        /// The string setters already turn null into "", so the null checks here only matter as a
        /// guard. The real effect is on ModelUpdateDate: an empty date is reset to the default so
        /// it never stays blank.
        /// </summary>
        public void Validate()
        {
            // Each check reads through the getter, which can only return what the setter stored
            // after turning null into "". Every one of these string checks therefore finds a
            // non-null value.
            if (ExcessNotesN == null) { ExcessNotesN = ""; }
            if (AppProblems == null) { AppProblems = ""; }
            if (ExcessProblemsP2O5 == null) { ExcessProblemsP2O5 = ""; }
            if (ExcessNotesP2O5 == null) { ExcessNotesP2O5 = ""; }
            if (ExcessNotesSWQMA == null) { ExcessNotesSWQMA = ""; }
            if (CafoProblems == null) { CafoProblems = ""; }
            if (RotationalProblems == null) { RotationalProblems = ""; }
            if (SpecialProblems == null) { SpecialProblems = ""; }
            if (NRestrictedSoil == null) { NRestrictedSoil = ""; }
            if (NRestrictionSoilCode == null) { NRestrictionSoilCode = ""; }
            if (CafoNRestrictedSoil == null) { CafoNRestrictedSoil = ""; }
            if (CafoNRestrictionSoilCode == null) { CafoNRestrictionSoilCode = ""; }
            if (BalReqTestP2O5 == null) { BalReqTestP2O5 = ""; }
            if (RestrictionProblems == null) { RestrictionProblems = ""; }
            if (RestrictionNotes == null) { RestrictionNotes = ""; }
            // An empty date is treated the same as null and gets the default, unlike the other
            // strings, which may be empty.
            if (ModelUpdateDate == null) { ModelUpdateDate = "1980-01-01"; } if (ModelUpdateDate.Length == 0) { ModelUpdateDate = "1980-01-01"; }
            // The last two string checks follow the date fix. The order does not matter, since
            // each check touches only its own field.
            if (GuidanceMessage == null) { GuidanceMessage = ""; }
            if (InputDataProblems == null) { InputDataProblems = ""; }
        }

        /// <summary>
        /// Merges obj into the shared result list, matching existing entries by ID or by field and year.
        /// </summary>
        public bool AddToList(ModelResultsCompliance obj, bool save)
        {
            // A list entry matches when the ID, or the fieldID and crop year, are the same. Entries
            // for the same field and year with other IDs are caught here, which is how one result
            // per field and year is kept.
            List<ModelResultsCompliance> cList = BasicDataAccess.Data.ModelResultsComplianceList.FindAll(f => f.ID.Equals(obj.ID) || (f.fieldID.Equals(obj.fieldID) && f.cropYear == obj.cropYear));
            // cList is a new list built by FindAll, so the count and the entries are fixed before
            // anything is added or deleted. Changes to the shared list below do not change cList.
            int cListCount = cList.Count;
            // keepIndex starts at 0. When obj is appended instead of copied, the first match,
            // cList[0], is the entry that survives the deletion loop.
            int keepIndex = 0;
            // With no match, the obj reference itself goes into the shared list, not a copy. Later
            // changes to obj show up in the list entry.
            if (cListCount == 0)
            {
                BasicDataAccess.Data.ModelResultsComplianceList.Add(obj);
            }
            else
            {
                // An exact match needs both ID and fieldID to agree. A match on only one of them
                // updates the first match instead.
                int findex = cList.FindIndex(f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID));
                // FindIndex gives -1 when no entry matches both ID and fieldID. Resetting it to 0
                // picks the first partial match. For example, one entry with the same field and
                // year but another ID gives findex -1, then 0, and that entry is updated.
                if (findex < 0) findex = 0;
                // A matched entry whose ID is Guid.Empty is not updated in place; obj is appended
                // instead.
                if (findex < 0 || cList[findex] == null || cList[findex].ID.Equals(Guid.Empty))
                {
                    // keepIndex stays 0 in this branch, so cList[0] survives and every other match
                    // is deleted, including the entry at findex when findex is above 0. obj is
                    // never in cList, so it is not deleted.
                    BasicDataAccess.Data.ModelResultsComplianceList.Add(obj);
                }
                else
                {
                    // When obj is already in the shared list, it is among the matches and can be
                    // the one chosen here. CopyTo then copies it onto itself, which changes
                    // nothing but the dirty flag.
                    ModelResultsCompliance item = cList[findex];
                    // CopyTo changes the existing list object in place and keeps that entry's ID.
                    // The reassignment only touches the local variable; the list keeps the same
                    // reference.
                    item = obj.CopyTo(item.ID, item);
                    // Recording findex keeps the updated entry out of the deletion loop. Every
                    // other match in cList is then deleted.
                    keepIndex = findex;
                }
            }
            // Every matched entry except the one updated in place (or the first one, when obj was
            // added) is deleted, and the deletions are saved straight away, even when save is
            // false. With one match nothing is deleted, but a save still runs.
            if (cListCount > 0)
            {
                // The loop runs over the cList snapshot, not the live list, so deleting entries
                // does not shift the indexes it uses.
                for (int f = 0; f < cListCount; f++)
                {
                    // Delete is called with each extra match object. Matches are found by
                    // reference in cList, so the kept entry is never passed here.
                    if (f != keepIndex) { BasicDataAccess.Data.Delete(cList[f]); }
                }
                // Save takes the type rather than one object, so it saves pending changes for
                // ModelResultsCompliance, not only the entries touched here.
                BasicDataAccess.Data.Save(typeof(ModelResultsCompliance));
            }
            if (save)
            {
                // This second save runs only on request. When matches were found it comes on top
                // of the save above.
                BasicDataAccess.Data.Save(typeof(ModelResultsCompliance));
            }
            // Returns true only when no entry in the list shared the ID or fieldID, meaning obj
            // was added as a brand-new entry. An update, including one after a partial match,
            // returns false.
            return cListCount == 0;
        }

        /// <summary>
        /// Copies every data field onto obj and returns it. A null target gets a new instance. Each
        /// setter marks the target dirty, so a copied record always reads as changed.
        /// </summary>
        public ModelResultsCompliance CopyTo(Guid objID, ModelResultsCompliance obj)
        {
            // When obj is passed in, it is filled in place, and the same reference is returned.
            if (obj == null) { obj = new ModelResultsCompliance(); }
            // The source ID is copied first. The check at the end may swap in objID, so the final ID
            // depends on that argument.
            obj.ID = ID;
            // The keys are copied along with ID, so afterwards the target matches the source under
            // AddToList's ID and field-and-year tests.
            obj.farmID = farmID;
            obj.fieldID = fieldID;
            obj.cropYearID = cropYearID;
            // cropYear is copied, but cropYearID is copied on its own line above. Nothing keeps
            // the two consistent with each other.
            obj.cropYear = cropYear;
            // The doubles are copied as is, including -9999 values and NaN.
            obj.ExcessN = ExcessN;
            obj.ExcessLevelN = ExcessLevelN;
            obj.FallExcessN = FallExcessN;
            obj.ExcessNotesN = ExcessNotesN;
            obj.AppProblems = AppProblems;
            obj.ExcessP2O5 = ExcessP2O5;
            obj.ExcessLevelP2O5 = ExcessLevelP2O5;
            obj.WinterExcessP2O5 = WinterExcessP2O5;
            obj.ExcessProblemsP2O5 = ExcessProblemsP2O5;
            obj.ExcessLevelBalanceTargetP2O5 = ExcessLevelBalanceTargetP2O5;
            obj.ExcessSWQMA = ExcessSWQMA;
            obj.ExcessNotesP2O5 = ExcessNotesP2O5;
            obj.ExcessLevelSWQMA = ExcessLevelSWQMA;
            obj.ExcessNotesSWQMA = ExcessNotesSWQMA;
            // The masks are copied whole, so the target gets every bit of the source mask.
            obj.Guidance590Mask = Guidance590Mask;
            obj.GuidanceCafoMask = GuidanceCafoMask;
            obj.Problems590Mask = Problems590Mask;
            obj.ProblemsCafoMask = ProblemsCafoMask;
            obj.ProblemsWinterMask = ProblemsWinterMask;
            obj.Warnings590Mask = Warnings590Mask;
            obj.WarningsCafoMask = WarningsCafoMask;
            obj.ComplianceMask = ComplianceMask;
            // The string getters never return null, so the target's setters receive non-null text,
            // and empty text stays empty.
            obj.CafoProblems = CafoProblems;
            obj.RotationalProblems = RotationalProblems;
            obj.SpecialProblems = SpecialProblems;
            obj.RotationalSoilLoss = RotationalSoilLoss;
            obj.RotationalPI = RotationalPI;
            obj.PIAnnual12 = PIAnnual12;
            obj.InvalidSoilLoss = InvalidSoilLoss;
            obj.InvalidPI = InvalidPI;
            obj.InvalidPBalance = InvalidPBalance;
            obj.UnderAppliedN = UnderAppliedN;
            obj.UnderAppliedP2O5 = UnderAppliedP2O5;
            obj.UnderAppliedK2O = UnderAppliedK2O;
            obj.AppliedSWQMA = AppliedSWQMA;
            // The flag copies are plain assignments, but each one still marks the target dirty
            // even when the value has not changed.
            obj.Well50 = Well50;
            obj.Well200 = Well200;
            obj.Sinkhole = Sinkhole;
            obj.FracBedRock = FracBedRock;
            obj.OtherConduit = OtherConduit;
            obj.LocalWinterProhibition = LocalWinterProhibition;
            obj.FebMarLiquidManureProhibition = FebMarLiquidManureProhibition;
            obj.ExcessSWQMAorTileRate = ExcessSWQMAorTileRate;
            obj.WinterLiquidManure7000 = WinterLiquidManure7000;
            obj.WinterSlopeOver9or12 = WinterSlopeOver9or12;
            obj.WinterAppliedSWQMA = WinterAppliedSWQMA;
            obj.NoRunoffManagementSWQMA = NoRunoffManagementSWQMA;
            obj.NRestrictedSoil = NRestrictedSoil;
            obj.NRestrictionSoilCode = NRestrictionSoilCode;
            obj.CafoNRestrictedSoil = CafoNRestrictedSoil;
            obj.CafoNRestrictionSoilCode = CafoNRestrictionSoilCode;
            obj.IsManureAppliedWithWRestriction = IsManureAppliedWithWRestriction;
            obj.IsManureAppliedWithRRestriction = IsManureAppliedWithRRestriction;
            obj.IsSoilTstGT200ppm = IsSoilTstGT200ppm;
            // The WCS flags are copied one by one, in the same order as they are declared.
            obj.WCSNoManureApplied = WCSNoManureApplied;
            obj.WCSNoManureAppliedRateGT60 = WCSNoManureAppliedRateGT60;
            obj.WCSNoLiquidManureApplied = WCSNoLiquidManureApplied;
            obj.WCSNoSolidManureAppliedSlopeGT9 = WCSNoSolidManureAppliedSlopeGT9;
            obj.WCSNoManureAppliedTillage = WCSNoManureAppliedTillage;
            obj.WCSFarmNoSolidManureAppliedTillage = WCSFarmNoSolidManureAppliedTillage;
            obj.WCSNoManureAppliedSlopeGT2 = WCSNoManureAppliedSlopeGT2;
            obj.WCSNoManureAppliedSlopeGT2NoContour = WCSNoManureAppliedSlopeGT2NoContour;
            obj.WCSNoManureAppliedSlopeGT6 = WCSNoManureAppliedSlopeGT6;
            obj.WCSNoManureAppliedSlopeGT6NoContour = WCSNoManureAppliedSlopeGT6NoContour;
            obj.WCSNoSolidManureDMLT20 = WCSNoSolidManureDMLT20;
            obj.WCSFieldNoSolidManureAppliedTillage = WCSFieldNoSolidManureAppliedTillage;
            obj.WCSNoManureSlopeGT2NoContour = WCSNoManureSlopeGT2NoContour;
            obj.BalReqTestP2O5 = BalReqTestP2O5;
            obj.IsSWQMASpreadingStrategySelected = IsSWQMASpreadingStrategySelected;
            obj.HasRestrictionProblems = HasRestrictionProblems;
            obj.HasRestrictionAppProblems = HasRestrictionAppProblems;
            obj.RestrictionProblems = RestrictionProblems;
            obj.RestrictionNotes = RestrictionNotes;
            // InvalidModel is copied with the rest, so a copy of an invalid result stays invalid
            // until it is set otherwise.
            obj.InvalidModel = InvalidModel;
            // The date text is copied unchanged. An empty date stays empty until Validate is run
            // on the target.
            obj.ModelUpdateDate = ModelUpdateDate;
            obj.IncorpNotPossibleNoTill = IncorpNotPossibleNoTill;
            obj.SoilTestSampleDensityTooFew = SoilTestSampleDensityTooFew;
            obj.SoilTestDataTooOld = SoilTestDataTooOld;
            obj.GuidanceMessage = GuidanceMessage;
            obj.InputDataProblems = InputDataProblems;
            obj.CheckWSoilManureApp = CheckWSoilManureApp;
            // This is the last copied field. The same field list appears in the Mapper, Equals and
            // here, so a new field must be added in all three, and also in Validate if it is a
            // string.
            obj.CheckRSoilManureApp = CheckRSoilManureApp;
            // This check runs after all the fields are copied, so a non-empty objID overrides the
            // source ID. Passing Guid.Empty keeps the source's ID, so the copy then shares its
            // identity.
            if (!objID.Equals(Guid.Empty)) { obj.ID = objID; }
            // Because the target is changed in place, AddToList can ignore the reassignment: the
            // list entry already holds the new values.
            return obj;
        }

        /// <summary>
        /// Two results are equal only when the type is the same and every data field matches,
        /// including ID. IsDirty is not compared. Strings are compared by value and case matters.
        /// Double fields that hold NaN never compare equal, not even to themselves.
        /// </summary>
        public override bool Equals(object obj)
        {
            // GetType must match exactly, so an instance of a subclass never equals a base
            // instance, even when every field matches.
            if (obj == null || this.GetType() != obj.GetType()) { return false; }
            // Every field is compared with ==. For example, two items mapped from the same row are
            // equal even if one was later marked dirty, while a copy made with a different objID
            // is not equal, because the IDs differ.
            return ID == ((ModelResultsCompliance)obj).ID
                && farmID == ((ModelResultsCompliance)obj).farmID
                && fieldID == ((ModelResultsCompliance)obj).fieldID
                && cropYearID == ((ModelResultsCompliance)obj).cropYearID
                && cropYear == ((ModelResultsCompliance)obj).cropYear
                && ExcessN == ((ModelResultsCompliance)obj).ExcessN
                && ExcessLevelN == ((ModelResultsCompliance)obj).ExcessLevelN
                && FallExcessN == ((ModelResultsCompliance)obj).FallExcessN
                && ExcessNotesN == ((ModelResultsCompliance)obj).ExcessNotesN
                && AppProblems == ((ModelResultsCompliance)obj).AppProblems
                && ExcessP2O5 == ((ModelResultsCompliance)obj).ExcessP2O5
                && ExcessLevelP2O5 == ((ModelResultsCompliance)obj).ExcessLevelP2O5
                && WinterExcessP2O5 == ((ModelResultsCompliance)obj).WinterExcessP2O5
                && ExcessProblemsP2O5 == ((ModelResultsCompliance)obj).ExcessProblemsP2O5
                && ExcessLevelBalanceTargetP2O5 == ((ModelResultsCompliance)obj).ExcessLevelBalanceTargetP2O5
                && ExcessSWQMA == ((ModelResultsCompliance)obj).ExcessSWQMA
                && ExcessNotesP2O5 == ((ModelResultsCompliance)obj).ExcessNotesP2O5
                && ExcessLevelSWQMA == ((ModelResultsCompliance)obj).ExcessLevelSWQMA
                && ExcessNotesSWQMA == ((ModelResultsCompliance)obj).ExcessNotesSWQMA
                && Guidance590Mask == ((ModelResultsCompliance)obj).Guidance590Mask
                && GuidanceCafoMask == ((ModelResultsCompliance)obj).GuidanceCafoMask
                && Problems590Mask == ((ModelResultsCompliance)obj).Problems590Mask
                && ProblemsCafoMask == ((ModelResultsCompliance)obj).ProblemsCafoMask
                && ProblemsWinterMask == ((ModelResultsCompliance)obj).ProblemsWinterMask
                && Warnings590Mask == ((ModelResultsCompliance)obj).Warnings590Mask
                && WarningsCafoMask == ((ModelResultsCompliance)obj).WarningsCafoMask
                && ComplianceMask == ((ModelResultsCompliance)obj).ComplianceMask
                && CafoProblems == ((ModelResultsCompliance)obj).CafoProblems
                && RotationalProblems == ((ModelResultsCompliance)obj).RotationalProblems
                && SpecialProblems == ((ModelResultsCompliance)obj).SpecialProblems
                && RotationalSoilLoss == ((ModelResultsCompliance)obj).RotationalSoilLoss
                && RotationalPI == ((ModelResultsCompliance)obj).RotationalPI
                && PIAnnual12 == ((ModelResultsCompliance)obj).PIAnnual12
                && InvalidSoilLoss == ((ModelResultsCompliance)obj).InvalidSoilLoss
                && InvalidPI == ((ModelResultsCompliance)obj).InvalidPI
                && InvalidPBalance == ((ModelResultsCompliance)obj).InvalidPBalance
                && UnderAppliedN == ((ModelResultsCompliance)obj).UnderAppliedN
                && UnderAppliedP2O5 == ((ModelResultsCompliance)obj).UnderAppliedP2O5
                && UnderAppliedK2O == ((ModelResultsCompliance)obj).UnderAppliedK2O
                && AppliedSWQMA == ((ModelResultsCompliance)obj).AppliedSWQMA
                && Well50 == ((ModelResultsCompliance)obj).Well50
                && Well200 == ((ModelResultsCompliance)obj).Well200
                && Sinkhole == ((ModelResultsCompliance)obj).Sinkhole
                && FracBedRock == ((ModelResultsCompliance)obj).FracBedRock
                && OtherConduit == ((ModelResultsCompliance)obj).OtherConduit
                && LocalWinterProhibition == ((ModelResultsCompliance)obj).LocalWinterProhibition
                && FebMarLiquidManureProhibition == ((ModelResultsCompliance)obj).FebMarLiquidManureProhibition
                && ExcessSWQMAorTileRate == ((ModelResultsCompliance)obj).ExcessSWQMAorTileRate
                && WinterLiquidManure7000 == ((ModelResultsCompliance)obj).WinterLiquidManure7000
                && WinterSlopeOver9or12 == ((ModelResultsCompliance)obj).WinterSlopeOver9or12
                && WinterAppliedSWQMA == ((ModelResultsCompliance)obj).WinterAppliedSWQMA
                && NoRunoffManagementSWQMA == ((ModelResultsCompliance)obj).NoRunoffManagementSWQMA
                && NRestrictedSoil == ((ModelResultsCompliance)obj).NRestrictedSoil
                && NRestrictionSoilCode == ((ModelResultsCompliance)obj).NRestrictionSoilCode
                && CafoNRestrictedSoil == ((ModelResultsCompliance)obj).CafoNRestrictedSoil
                && CafoNRestrictionSoilCode == ((ModelResultsCompliance)obj).CafoNRestrictionSoilCode
                && IsManureAppliedWithWRestriction == ((ModelResultsCompliance)obj).IsManureAppliedWithWRestriction
                && IsManureAppliedWithRRestriction == ((ModelResultsCompliance)obj).IsManureAppliedWithRRestriction
                && IsSoilTstGT200ppm == ((ModelResultsCompliance)obj).IsSoilTstGT200ppm
                && WCSNoManureApplied == ((ModelResultsCompliance)obj).WCSNoManureApplied
                && WCSNoManureAppliedRateGT60 == ((ModelResultsCompliance)obj).WCSNoManureAppliedRateGT60
                && WCSNoLiquidManureApplied == ((ModelResultsCompliance)obj).WCSNoLiquidManureApplied
                && WCSNoSolidManureAppliedSlopeGT9 == ((ModelResultsCompliance)obj).WCSNoSolidManureAppliedSlopeGT9
                && WCSNoManureAppliedTillage == ((ModelResultsCompliance)obj).WCSNoManureAppliedTillage
                && WCSFarmNoSolidManureAppliedTillage == ((ModelResultsCompliance)obj).WCSFarmNoSolidManureAppliedTillage
                && WCSNoManureAppliedSlopeGT2 == ((ModelResultsCompliance)obj).WCSNoManureAppliedSlopeGT2
                && WCSNoManureAppliedSlopeGT2NoContour == ((ModelResultsCompliance)obj).WCSNoManureAppliedSlopeGT2NoContour
                && WCSNoManureAppliedSlopeGT6 == ((ModelResultsCompliance)obj).WCSNoManureAppliedSlopeGT6
                && WCSNoManureAppliedSlopeGT6NoContour == ((ModelResultsCompliance)obj).WCSNoManureAppliedSlopeGT6NoContour
                && WCSNoSolidManureDMLT20 == ((ModelResultsCompliance)obj).WCSNoSolidManureDMLT20
                && WCSFieldNoSolidManureAppliedTillage == ((ModelResultsCompliance)obj).WCSFieldNoSolidManureAppliedTillage
                && WCSNoManureSlopeGT2NoContour == ((ModelResultsCompliance)obj).WCSNoManureSlopeGT2NoContour
                && BalReqTestP2O5 == ((ModelResultsCompliance)obj).BalReqTestP2O5
                && IsSWQMASpreadingStrategySelected == ((ModelResultsCompliance)obj).IsSWQMASpreadingStrategySelected
                && HasRestrictionProblems == ((ModelResultsCompliance)obj).HasRestrictionProblems
                && HasRestrictionAppProblems == ((ModelResultsCompliance)obj).HasRestrictionAppProblems
                && RestrictionProblems == ((ModelResultsCompliance)obj).RestrictionProblems
                && RestrictionNotes == ((ModelResultsCompliance)obj).RestrictionNotes
                && InvalidModel == ((ModelResultsCompliance)obj).InvalidModel
                && ModelUpdateDate == ((ModelResultsCompliance)obj).ModelUpdateDate
                && IncorpNotPossibleNoTill == ((ModelResultsCompliance)obj).IncorpNotPossibleNoTill
                && SoilTestSampleDensityTooFew == ((ModelResultsCompliance)obj).SoilTestSampleDensityTooFew
                && SoilTestDataTooOld == ((ModelResultsCompliance)obj).SoilTestDataTooOld
                && GuidanceMessage == ((ModelResultsCompliance)obj).GuidanceMessage
                && InputDataProblems == ((ModelResultsCompliance)obj).InputDataProblems
                && CheckWSoilManureApp == ((ModelResultsCompliance)obj).CheckWSoilManureApp
                && CheckRSoilManureApp == ((ModelResultsCompliance)obj).CheckRSoilManureApp
                ;
        }

        /// <summary>
        /// The hash uses ID alone. Equal objects always share an ID, so this agrees with Equals.
        /// Changing ID while the object sits in a hash-based collection moves it to another bucket,
        /// and lookups then miss it.
        /// </summary>
        public override int GetHashCode()
        {
            // Guid.GetHashCode depends only on the Guid's value, so two instances with the same ID
            // hash the same even when other fields differ.
            return ID.GetHashCode();
        }

        /// <summary>
        /// Reader that loads results through the Mapper above.
        /// </summary>
        public class Reader : SnapPlusReaderBase<ModelResultsCompliance>
        {
            /// <summary>
            /// A new Mapper is created on each call. The Mapper keeps no state, so instances are
            /// not shared between reads.
            /// </summary>
            protected override global::BasicDAL.Abstract.MapperBase<ModelResultsCompliance> GetMapper()
            {
                // The returned Mapper is the nested private class, so all reads go through its
                // column fallbacks.
                return new Mapper();
            }

            /// <summary>
            /// Without an argument, the connection string is whatever the base class provides.
            /// </summary>
            public Reader()
            {
            }

            /// <summary>
            /// Uses the given connection string instead of the default one.
            /// </summary>
            public Reader(string connectionString)
            {
                // The string is passed to the base class property as given. It is not checked
                // here, so a bad value shows up only when the base class uses it.
                ConnectionString = connectionString;
            }
        }

        #endregion Private DAO Code - DO NOT MODIFY
    }

}
