/*
 * Holds the results of a compliance evaluation as public fields: excess amounts and levels,
 * integer masks, yes/no findings, and message text. DumpToText lists every field with its value
 * through reflection, and Clone gives a shallow copy.
 */
using System;

namespace SnapPlus.Models
{
    public class ComplianceResultParams
    {
        public double ExcessN;
        public int ExcessLevelN;
        public int Guidance590Mask;
        public int GuidanceCafoMask;
        public int Problems590Mask;
        public int ProblemsCafoMask;
        public int ProblemsWinterMask;
        public int Warnings590Mask;
        public int WarningsCafoMask;
        public int ComplianceMask;
        public double ExcessP2O5;
        public int ExcessLevelP2O5;
        public int SoilTestSampleDensityTooFew;
        public bool SoilTestDataTooOld;
        public bool RotationalSoilLoss;
        public bool InvalidSoilLoss;
        public bool RotationalPI;
        public bool InvalidPI;
        public bool PIAnnual12;
        public bool UnderAppliedN;
        public bool UnderAppliedP2O5;
        public bool UnderAppliedK2O;
        public bool AppliedSWQMA;
        public bool Well50;
        public bool Well200;
        public bool Sinkhole;
        public bool FracBedRock;
        public bool FebMarLiquidManureProhibition;
        public bool ExcessSWQMAorTileRate;
        public bool NonMetalicMine;
        public bool OtherConduit;
        public bool LocalWinterProhibition;
        public bool WinterLiquidManure7000;
        public bool WinterSlopeOver9or12;
        public bool WinterAppliedSWQMA;
        public bool NoRunoffManagementSWQMA;
        public bool HasRestrictionProblems;
        public int HasRestrictionAppProblems;
        public bool IsManureAppliedWithRRestriction;
        public bool IsManureAppliedWithWRestriction;
        public bool IsSoilTstGT200ppm;
        public bool IsSWQMASpreadingStrategySelected;
        public bool IncorpNotPossibleNoTill;
        public bool CheckWSoilManureApp;
        public bool CheckRSoilManureApp;

        /// <summary>
        /// The fields above start at zero or false. From here on, numbers start at -1 and strings
        /// start empty rather than null, so DumpToText prints these strings even when nothing
        /// assigns them.
        /// </summary>
        public double FallExcessN = -1;
        public string AppProblems = "";
        public string ExcessNotesN = "";

        public double WinterExcessP2O5 = -1;
        public string ExcessProblemsP2O5 = "";
        public string ExcessNotesP2O5 = "";
        /// <summary>
        /// Like FallExcessN and WinterExcessP2O5, this starts at -1, not the zero default of the
        /// other integer fields.
        /// </summary>
        public int ExcessLevelBalanceTargetP2O5 = -1;
        public string BalReqTestP2O5 = "";

        public string CafoProblems = "";
        public string RotationalProblems = "";
        public string SpecialProblems = "";
        public string GuidanceMessage = "";

        public string NRestrictedSoil = "";
        public string NRestrictionSoilCode = "";

        public string CafoNRestrictedSoil = "";
        public string CafoNRestrictionSoilCode = "";
        public string RestrictionProblems = "";
        public string RestrictionNotes = "";

        /// <summary>
        /// These flags start false and keep that value until the caller sets them.
        /// </summary>
        public bool WCSNoManureAppliedRateGT60;
        public bool WCSNoSolidManureAppliedSlopeGT9;
        public bool WCSNoManureAppliedTillage;
        public bool WCSNoManureAppliedSlopeGT2;
        public bool WCSNoManureAppliedSlopeGT6;
        public bool WCSNoManureAppliedSlopeGT2NoContour;
        public bool WCSNoManureAppliedSlopeGT6NoContour;
        public bool WCSNoSolidManureDMLT20;
        public bool WCSNoLiquidManureApplied;

        public string DumpToText()
        {
            String dmp = "";
            string CRLF = "\r\n";
            // GetFields with no binding flags returns only public fields, which is every field
            // declared here. The order of the returned fields is not guaranteed, so output order
            // should not be relied on.
            foreach (System.Reflection.FieldInfo f in GetType().GetFields())
            {
                object o = f.GetValue(this);
                // Numeric and bool fields are boxed and never null, so only a string field
                // explicitly set to null is left out. For example, a false flag still prints as
                // "Sinkhole: False".
                if (o != null)
                    dmp += f.Name + ": " + o + CRLF;
            }
            return dmp;
        }
        public object Clone()
        {
            // MemberwiseClone copies each field value, and strings are immutable, so later changes
            // to either object don't affect the other. The result is typed object and needs a
            // cast.
            return this.MemberwiseClone();
        }
    }
}
