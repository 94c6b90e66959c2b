/*
 * Builds the readable problem and guidance text for one field's nutrient restrictions and writes
 * it back onto the FieldRestrictionProblems object passed in. setFieldRestrictionProblemMessages
 * reads flags and bitmasks already set on that object and on the field's restrictions, looks up
 * message text through Lists.Data, and gathers it in two local lists, one bound for Details and
 * one for CafoDetails. Along the way it also sets more flags and guidance mask bits. At the end,
 * new lines are appended only where the existing text does not already contain them, and
 * getGuidanceMessages turns the guidance masks into GuidanceMessage text. containsMessage is a
 * case-insensitive prefix-and-suffix text matcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using static SnapPlus.Utility.SnapMath;
using Logging = SnapPlus.Logging.Syslog;
using Strings = System.String;
using List = System.Collections.Generic.List<object>;
using Dict = System.Collections.Generic.Dictionary<object, object>;
using String = System.String;
using Int = System.Int32;
using Bool = System.Boolean;

namespace SnapPlus.Models
{
    public partial class ComplianceModel : SnapPlusModel<ComplianceInputParams, ComplianceResultParams>
    {
        /// <summary>
        /// Mutates fieldProblems in place and returns that same instance. Existing Details and
        /// CafoDetails text is read throughout, both to suppress messages already present and to
        /// strip superseded ones, so the result depends on what the object held on entry. Sections
        /// run in a fixed order: strategies, winter practices, wells and conduits, CAFO or non-CAFO
        /// specifics, SWQMA rates, soil test P, then the final merge.
        /// </summary>
        private FieldRestrictionProblems setFieldRestrictionProblemMessages(List<mapRestrictions> MapRestrictions, FieldRestrictionProblems fieldProblems, Fields field, FieldPlans fieldPlans, FieldRestrictions restrictions,
                                                                      CropYears theCropYear, Bool isUnincorp, Bool isManure, Bool winterAppIsSolid, Bool winterApps, Bool nonWinterApps,
                                                                      ModelResultsPI resultsPI, ModelResultsNM resultsNM, ModelResultsCompliance resultsCompliance, Bool isCafo)
        /* ================================================================================================================================= */
        {
            // messageCode and messageType are scratch values reused for each lookup, so each one
            // is reassigned right before its use.
            Int messageCode;
            string messageType = "";
            string guidanceMessage = "";
            // details590 gathers lines for fieldProblems.Details. detailsCafo gathers lines for
            // CafoDetails, which is only written when isCafo is true.
            List<string> details590 = new List<string>();
            List<string> detailsCafo = new List<string> ();

            // HasAppProblems is a flag value combined with bitwise OR, so bits set by earlier code
            // are kept. Whether the manure bit or the fertilizer bit is added depends on isManure.
            if (fieldProblems.IncorpNotPossibleNoTill)
            {
                messageCode = 2;
                messageType = "NOT_NO_TILL";
                guidanceMessage = Lists.Data.GetStrategyProblemMessage(messageCode, messageType);
                details590.Add(guidanceMessage);
                if (isManure)
                {
                    fieldProblems.HasAppProblems = fieldProblems.HasAppProblems | NutrientAppType.ManureApp;
                }
                else
                {
                    fieldProblems.HasAppProblems = fieldProblems.HasAppProblems | NutrientAppType.FertApp;
                }
            }

            // Both SWQMA rate texts are fetched up front. Later they serve as messages and also as
            // search keys, which decide what to suppress or strip from the accumulated details.
            messageCode = 5;
            messageType = "LIQUID";
            string SWQMAMaxRate = Lists.Data.GetStrategyProblemMessage(messageCode, messageType);

            messageCode = 6;
            messageType = "SOLID";
            string SWQMAExcessRate = Lists.Data.GetStrategyProblemMessage(messageCode, messageType);

            if (fieldProblems.StrategyUnicorpLongTermNoTill)
            {
                messageCode = 1;
                messageType = "NO_TILL";
                guidanceMessage = Lists.Data.GetStrategyProblemMessage(messageCode, messageType);
                // The IndexOf check keeps each strategy message to a single entry in detailsCafo.
                if (detailsCafo.IndexOf(guidanceMessage) < 0) {
                    detailsCafo.Add(guidanceMessage);
                }
            }

            if (fieldProblems.StrategyImmediateIncorpOnly)
            {
                messageCode = 3;
                messageType = "BUFFER_100";
                guidanceMessage = Lists.Data.GetStrategyProblemMessage(messageCode, messageType);
                if (detailsCafo.IndexOf(guidanceMessage) < 0)
                {
                    detailsCafo.Add(guidanceMessage);
                }
            }

            // The residue message is skipped when CafoDetails already mentions "30%" from an
            // earlier pass.
            if (fieldProblems.StrategyUnder30PercentResidue && !fieldProblems.CafoDetails.Contains("30%"))
            {
                messageCode = 4;
                messageType = "RESIDUE";
                guidanceMessage = Lists.Data.GetStrategyProblemMessage (messageCode, messageType);
                if (detailsCafo.IndexOf(guidanceMessage) < 0)
                {
                    detailsCafo.Add(guidanceMessage);
                }
            }

            // The max-rate message is suppressed when CafoDetails already holds strategy or
            // soil-loss wording. The same three phrases are checked again before the excess-rate
            // message further down.
            if (fieldProblems.StrategyOverTable3LiquidRate &&
                !fieldProblems.CafoDetails.Contains("strategy 2 (long-term no-till with 25 ft buffer)") &&
                !fieldProblems.CafoDetails.Contains("This field has a planned unincorporated manure application in the SWQMA ") && 
                !fieldProblems.CafoDetails.Contains("calculate soil loss to find out") &&
                detailsCafo.IndexOf(SWQMAMaxRate) < 0)
            {
                detailsCafo.Add(SWQMAMaxRate);
            }

            // Winter practice texts are gathered first so that the heading can be singular or
            // plural. Each of the four mask bits maps to one entry in WinterSpreadingPractices.
            List<String> winterSpreadingMessages = new List<string>();
            try
            {
                if (isMaskKeySet(fieldProblems.ProblemsWinterMask, WinterPracticeMask.WinterConditionsNotFollowed)) {
                    winterSpreadingMessages.Add(Lists.Data.WinterSpreadingPractices[WinterPracticeMask.WinterConditionsNotFollowed]);
                }
                if (isMaskKeySet(fieldProblems.ProblemsWinterMask, WinterPracticeMask.EncroachmentSetbackNotFollowed)) {
                    winterSpreadingMessages.Add(Lists.Data.WinterSpreadingPractices[WinterPracticeMask.EncroachmentSetbackNotFollowed]);
                }
                if (isMaskKeySet(fieldProblems.ProblemsWinterMask, WinterPracticeMask.SurfaceWaterSetbackNotFollowed)) {
                    winterSpreadingMessages.Add(Lists.Data.WinterSpreadingPractices[WinterPracticeMask.SurfaceWaterSetbackNotFollowed]);
                }
                if (isMaskKeySet(fieldProblems.ProblemsWinterMask, WinterPracticeMask.WinterRatesAndPlans)) {
                    winterSpreadingMessages.Add(Lists.Data.WinterSpreadingPractices[WinterPracticeMask.WinterRatesAndPlans]);
                }
            }
            catch (Exception e) {
                // If a lookup throws, the error is logged and any practices added before the
                // failure are still reported.
                Logging.Syslog.Log.WriteEntry(e.Message, className + "setFieldRestrictionProblemMessages()", Logging.Syslog.Log.Error);
            }
            // Example: with two bits set, the heading "These Winter Manure Spreading practices are
            // not followed:" is added, followed by two lines, each indented by four spaces.
            if (winterSpreadingMessages.Count > 0) {
                if (winterSpreadingMessages.Count.Equals(1)) {
                    guidanceMessage = "This Winter Manure Spreading practice is not followed:";
                } else {
                    guidanceMessage = "These Winter Manure Spreading practices are not followed:";
                }
                details590.Add(guidanceMessage);
                foreach (String f in winterSpreadingMessages) {
                    details590.Add("    " + f);
                }
            }
            // The value 256 serves as the message code for this lookup.
            if (isMaskKeySet(fieldProblems.ProblemsWinterMask, WinterPracticeMask.NumberOfWinterSuitablePracticesNotMet)) {
                guidanceMessage = Lists.Data.GetComplianceMessage (256, "COMPLIANCE_MASK_TOO_FEW_WINTER_PRACTICES");
                details590.Add(guidanceMessage);
            }

            Bool drinkingWell = GetIsDrinkingWell(restrictions);
            // The drinking-well conduit message only applies to non-winter applications in crop
            // years before 2018. It goes to the CAFO list or the 590 list, depending on isCafo.
            if (drinkingWell && nonWinterApps && theCropYear.CropYear < 2018)
            {
                if (isCafo) {
                    detailsCafo.Add(Lists.Data.GetComplianceMessage(ComplianceMask.LessFiveOverConduitCafo, "COMPLIANCE_MESSAGE_CAFO_DRINKING"));
                } else {
                    details590.Add(Lists.Data.GetComplianceMessage(ComplianceMask.LessFiveOverConduit590, "COMPLIANCE_MESSAGE_590_DRINKING"));
                }
            }

            // conduitType is reused below as both a mask key and a message code. Here it is 64,
            // and it is reassigned later for the tile and gully checks.
            int conduitType = 64;
            if (isMaskKeySet(fieldProblems.Problems590Mask, conduitType))
            {
                guidanceMessage = Lists.Data.GetComplianceMessage(conduitType, "COMPLIANCE_MASK_WELL_MUNICIPAL");
                if (isCafo)
                {
                    // For CAFO fields the phrase " treated manure and" is removed from the
                    // municipal well text before the duplicate check.
                    guidanceMessage = guidanceMessage.Replace(" treated manure and", "");
                }
                if (!details590.Contains(guidanceMessage))
                {
                    details590.Add(guidanceMessage);
                }
            }

            // The setback distance is chosen by CAFO status, crop year and winter use. CAFO fields
            // get 200 before 2018 and 100 from 2018 on. Non-CAFO fields get 200 before 2018, and
            // from 2018 on they get 300 with winter applications or 50 without. Example: a
            // non-CAFO field in 2019 with winter apps gets 300. The value feeds getConduits and
            // the "300" and "xxxx" substitutions below.
            Int ruleConduitDistance = 50;              // default
            if (isCafo)
            {
                if (theCropYear.CropYear < 2018)
                {
                    ruleConduitDistance = 200;
                }
                else {
                    ruleConduitDistance = 100;
                }
            }
            else { 
                if (theCropYear.CropYear < 2018)
                {
                    if (winterApps)
                    {
                        ruleConduitDistance = 200;
                    }
                    else
                    {
                        ruleConduitDistance = 200;
                    }
                }
                else
                {
                    if (winterApps)
                    {
                        ruleConduitDistance = 300;
                    }
                    else
                    {
                        ruleConduitDistance = 50;
                    }
                }
            }
            String winterWellMessage = "";
            String nonWinterWellMessage = "";
            // slopeUnder can only be true when there are winter applications and the
            // Slope_12_Under restriction bit is set.
            Bool slopeUnder = winterApps && isMaskKeySet(restrictions.RestrictionMask590, RestrictionMask590.Slope_12_Under);
            if (isManure) {
                // hasConduits is true whenever the returned conduit text is not blank. The winter,
                // non-winter and upslope branches below all key on it.
                String conduitMessage = getConduits(MapRestrictions, restrictions, winterApps, ruleConduitDistance); // uses control rule
                Bool hasConduits = !String.IsNullOrWhiteSpace(conduitMessage);

                 if (winterApps)
                {
                    // For winter applications the conduit flags are copied from the restrictions.
                    // Well200 is then forced on by the Well_200_NM bit, and Well50 is forced on by
                    // a drinking well.
                    fieldProblems.Well200 = restrictions.Well200;
                    fieldProblems.Well50 = restrictions.Well50;
                    fieldProblems.Sinkhole = restrictions.Sinkhole;
                    fieldProblems.FracBedrock = restrictions.FracBedrock;
                    fieldProblems.NonMetalicMine = restrictions.NonMetallicMine;
                    fieldProblems.OtherConduit = restrictions.OtherConduit;
                    if (isMaskKeySet(restrictions.RestrictionMask590, RestrictionMask590.Well_200_NM))
                    {
                        fieldProblems.Well200 = true;
                    }
                    if (drinkingWell)
                    {
                        fieldProblems.Well50 = true;
                    }
                    if (hasConduits && theCropYear.CropYear < 2018) {
                        fieldProblems.HasAppProblems = fieldProblems.HasAppProblems | NutrientAppType.ManureApp;
                    }
                }
                else if (nonWinterApps && CropYear < 2018)
                {
                    // In this branch the conduit flags are derived by substring search of the
                    // conduit text. For example, any text containing "sink" sets Sinkhole.
                    fieldProblems.Sinkhole = conduitMessage.Contains("sink");
                    fieldProblems.FracBedrock = conduitMessage.Contains("frac");
                    fieldProblems.NonMetalicMine = conduitMessage.Contains("non-m");
                    fieldProblems.OtherConduit = conduitMessage.Contains("other");
                    fieldProblems.Well50 = restrictions.Well50;
                    if (hasConduits && theCropYear.CropYear < 2018)
                    {
                        fieldProblems.HasAppProblems = fieldProblems.HasAppProblems | NutrientAppType.ManureApp;
                    }
                }

                if (winterApps)
                {
                    if (isMaskKeySet(restrictions.RestrictionMask590, RestrictionMask590.Tile_Drain_Fertigation_Irrigation))
                    {
                        // SetMaskKey returns the updated mask and also receives guidanceMessage by
                        // reference.
                        fieldProblems.Guidance590Mask = SetMaskKey(fieldProblems.Guidance590Mask, GuidanceMask590.AdjustSettings, true, ref guidanceMessage);
                    }
                    if (theCropYear.CropYear < 2018)
                    {
                        if (hasConduits)
                        {
                            // The winter conduit text is assembled in steps. When the conduit text
                            // starts with "any" or "well" and Well200 is set, " or grazing " is
                            // removed. " within 300 ft" is stripped from the conduit text, the
                            // basic conduit text is appended after a period, and then every "300
                            // ft" becomes "200 ft".
                            winterWellMessage = Lists.Data.GetComplianceMessage(13, "COMPLIANCE_MESSAGE_WINTER_CONDUIT");
                            if (conduitMessage.StartsWith("any") || conduitMessage.StartsWith("well")) {
                                if (fieldProblems.Well200)
                                {
                                    winterWellMessage = winterWellMessage.Replace(" or grazing ", " ");
                                }
                            }
                            String tmp = conduitMessage.Replace(" within 300 ft", "");
                            winterWellMessage = winterWellMessage + "." + Lists.Data.GetComplianceMessage(151, "COMPLIANCE_MESSAGE_CONDUIT_BASIC") + tmp;
                            winterWellMessage = winterWellMessage.Replace("300 ft", "200 ft");
                            details590.Add(winterWellMessage);
                        }
                        if (isCafo && slopeUnder)
                        {
                            details590.Add(Lists.Data.GetGuidanceMessage(GuidanceMask590.LessFiveOverBedrock_CAFO, "GUIDANCE_MASK_LESS_THAN_5FT_OVER_BEDROCK", false));
                        }

                    }
                    else
                    {
                        // From 2018 on the bedrock guidance bit is set instead of adding text.
                        // Non-CAFO fields and CAFO liquid winter applications use the 590 mask,
                        // while CAFO solid winter applications use the CAFO mask.
                        if ((slopeUnder || hasConduits))
                        {
                            if (!isCafo)
                            {
                                fieldProblems.Guidance590Mask = SetMaskKey(fieldProblems.Guidance590Mask, GuidanceMask590.LessFiveOverBedrock_590, true, ref guidanceMessage);
                            }
                            else if (winterAppIsSolid)
                            {
                                fieldProblems.GuidanceCafoMask = SetMaskKey(fieldProblems.GuidanceCafoMask, GuidanceMaskCafo.WinterCampomAppLessThan5OverBedRock, true, ref guidanceMessage);
                            }
                            else
                            {
                                fieldProblems.Guidance590Mask = SetMaskKey(fieldProblems.Guidance590Mask, GuidanceMask590.LessFiveOverBedrock_590, true, ref guidanceMessage);
                            }
                        }

                    }
                } else if (!winterApps && CropYear < 2018)
                {
                    // The upslope message needs three things: unincorporated application, at least
                    // one conduit flag, and some HasAppProblems bit already set. The "> 0" test
                    // compares the flag value numerically.
                    if (isUnincorp &&
                        (fieldProblems.FracBedrock || fieldProblems.NonMetalicMine || fieldProblems.OtherConduit || fieldProblems.Sinkhole || fieldProblems.Well50) &&
                        fieldProblems.HasAppProblems > 0)
                    {
                        String conduitUpslope = Lists.Data.GetComplianceMessage(153, "COMPLIANCE_MESSAGE_CONDUIT_UPSLOPE");
                        if (hasConduits)
                        {
                            nonWinterWellMessage = Lists.Data.GetComplianceMessage(151, "COMPLIANCE_MESSAGE_CONDUIT_BASIC");
                            // Example: with a pre-2018 distance of 200, every "300" in the basic
                            // conduit text becomes "200" before the conduit list is appended.
                            nonWinterWellMessage = nonWinterWellMessage.Replace("300", ruleConduitDistance.ToString());
                            conduitUpslope = conduitUpslope + " " + nonWinterWellMessage + conduitMessage;
                        }
                        details590.Add(conduitUpslope);

                    }
                }
            }

            // The text is cleared between sections, so the later non-blank test only sees messages
            // set after the soil test reset.
            guidanceMessage = "";

            // This branch keys on Farm.IsCafo rather than the isCafo parameter. Lines added to
            // detailsCafo here only reach CafoDetails when isCafo is also true.
            if (Farm.IsCafo) {
                if (fieldProblems.IsManureAppliedWithRRestriction && 
                    !fieldProblems.CheckRSoilManureApp)
                {
                    guidanceMessage = Lists.Data.GetComplianceMessage(ComplianceMask.NoManureAtBedrockRestriction, "COMPLIANCE_MESSAGE_CAFO_BEDROCK");
                    detailsCafo.Add(guidanceMessage);
                }
                if (fieldProblems.IsManureAppliedWithWRestriction && 
                    !fieldProblems.CheckWSoilManureApp)
                {
                    guidanceMessage = Lists.Data.GetComplianceMessage (ComplianceMask.NoManureAtDrinkingWaterRestriction, "COMPLIANCE_MESSAGE_CAFO_GROUNDWATER");
                    detailsCafo.Add(guidanceMessage);
                }
                if (fieldProblems.IsSWQMASpreadingStrategySelected) {
                    guidanceMessage = Lists.Data.GetComplianceMessage (ComplianceMask.NeedSpreadingStrategyForSWQMA, "COMPLIANCE_MESSAGE_CAFO_NO_SWQMA_STRATEGY");
                    // The "xxxx" placeholder in the stored text is filled with the field's name.
                    guidanceMessage = guidanceMessage.Replace("xxxx", Field.Name);
                    detailsCafo.Add(guidanceMessage);
                }
                if (isMaskKeySet(fieldProblems.ProblemsCafoMask, ComplianceMask.DrinkingCAFO))
                {
                    guidanceMessage = Lists.Data.GetComplianceMessage(ComplianceMask.DrinkingCAFO, "COMPLIANCE_MASK_NON_WINTER_CAFO_CONDUIT");
                    // Here "xxxx" is filled with the setback distance chosen above, for example
                    // "100" for a CAFO field from 2018 on.
                    guidanceMessage = guidanceMessage.Replace("xxxx", ruleConduitDistance.ToString());
                    detailsCafo.Add(guidanceMessage);
                }
                if (fieldProblems.HasCafoWinterManureApp && fieldProblems.HasCafoWinterSolidManureApp) {
                    fieldProblems.GuidanceCafoMask = SetMaskKey(fieldProblems.GuidanceCafoMask, GuidanceMaskCafo.WinterCampomApplication, true, ref winterWellMessage);
                }
                // The else-if chain adds at most one winter solid-manure message: the first
                // matching condition wins. The table is indexed 20 and then 0 to 7 in that order.
                if (fieldProblems.WCSNoLiquidManureApplied)
                {
                    detailsCafo.Add(Lists.Data.CafoWinterSolidMessages[20]);
                }
                else if (fieldProblems.WCSNoManureAppliedRateGT60)
                {
                    detailsCafo.Add(Lists.Data.CafoWinterSolidMessages[0]);
                }
                else if (fieldProblems.WCSNoSolidManureAppliedSlopeGT9)
                {
                    detailsCafo.Add(Lists.Data.CafoWinterSolidMessages[1]);
                }
                else if (fieldProblems.WCSNoManureAppliedTillage)
                {
                    detailsCafo.Add(Lists.Data.CafoWinterSolidMessages[2]);
                }
                else if (fieldProblems.WCSNoManureAppliedSlopeGT2)
                {
                    detailsCafo.Add(Lists.Data.CafoWinterSolidMessages[3]);
                }
                else if (fieldProblems.WCSNoManureAppliedSlopeGT6)
                {
                    detailsCafo.Add(Lists.Data.CafoWinterSolidMessages[4]);
                }
                else if (fieldProblems.WCSNoManureAppliedSlopeGT2NoContour)
                {
                    detailsCafo.Add(Lists.Data.CafoWinterSolidMessages[5]);
                }
                else if (fieldProblems.WCSNoManureAppliedSlopeGT6NoContour)
                {
                    detailsCafo.Add(Lists.Data.CafoWinterSolidMessages[6]);
                }
                else if (fieldProblems.WCSNoSolidManureDMLT20)
                {
                    detailsCafo.Add(Lists.Data.CafoWinterSolidMessages[7]);
                }
                // The restriction message is skipped when manure was already flagged with the R
                // restriction or when slopeUnder is set. The R and W flags are then raised from
                // the letters in CafoNRestriction. Because this happens after the bedrock and
                // groundwater checks above, these flags only affect later reads.
                if (isMaskKeySet(fieldProblems.ProblemsCafoMask,ComplianceMask.RestrictionCAFO))
                {
                    if (!fieldProblems.IsManureAppliedWithRRestriction && !slopeUnder)
                    {
                        conduitType = ComplianceMask.RestrictionCAFO;
                        messageType = "COMPLIANCE_MASK_CAFO_W_OR_R_RESTRICTION";
                        detailsCafo.Add(Lists.Data.GetComplianceMessage(conduitType, messageType));
                    }
                    if (restrictions.CafoNRestriction.Contains("R"))
                    {
                        fieldProblems.IsManureAppliedWithRRestriction = true;
                    }
                    if (restrictions.CafoNRestriction.Contains("W"))
                    {
                        fieldProblems.IsManureAppliedWithWRestriction = true;
                    }
                }
            }
            else {
                if (winterApps)
                {
                    // Mask key 4 on the 590 restriction mask, combined with a liquid winter
                    // application, sets the 30-day incorporation guidance bit. The value passed in
                    // is !isCafo.
                    bool tileMan = isMaskKeySet(restrictions.RestrictionMask590, 4);
                    if (tileMan && !winterAppIsSolid)
                    {
                        fieldProblems.Guidance590Mask = SetMaskKey(fieldProblems.Guidance590Mask, GuidanceMask590.IncorpUnincorp30Day, !isCafo, ref winterWellMessage);
                    }
                }
                if (fieldProblems.LocalWinterProhibition)
                {
                    guidanceMessage = Lists.Data.GetComplianceMessage(ComplianceMask.LocalProhibitions, "COMPLIANCE_MESSAGE_LOCAL_WINTER_RESTRICTIONS");
                    details590.Add(guidanceMessage);
                }
                if (fieldProblems.WinterLiquidManureRateOver7000)
                {
                    guidanceMessage = Lists.Data.GetComplianceMessage(ComplianceMask.WinterLiquidOverRate, "COMPLIANCE_MESSAGE_WINTER_RATE_GT_7000");
                    details590.Add(guidanceMessage);
                }
                if (theCropYear.CropYear < 2018)
                {
                    if (winterApps)
                    {
                        // Before 2018, every field with winter applications gets the slope
                        // message, whatever its actual slope.
                        guidanceMessage = Lists.Data.GetComplianceMessage(ComplianceMask.WinterSlopeOver12, "COMPLIANCE_MESSAGE_WINTER_SLOPE_GT_12");
                        details590.Add(guidanceMessage);
                    }
                }

            }

            guidanceMessage = "";
            // The excess SWQMA rate is reported for CAFO fields or before 2018. A negative
            // WinterMaxRate means only "Calculate soil loss to find out." is appended. Otherwise
            // "xxxx" and "yyyy" are filled with the max and applied rates formatted "n0", for
            // example 7000 becomes "7,000" in a culture that uses comma grouping.
            if (isCafo || CropYear < 2018) {
                if (fieldProblems.ExcessSWQMARate)
                {
                    guidanceMessage = SWQMAExcessRate;
                    if (fieldProblems.WinterMaxRate < 0) {
                        guidanceMessage = SWQMAExcessRate + " Calculate soil loss to find out.";
                    }
                    else {
                        guidanceMessage = guidanceMessage + " " + Lists.Data.GetComplianceMessage(ComplianceMask.SWQMALossMaxRate, "COMPLIANCE_MESSAGE_CAFO_SWQMA_MAX_RATE");
                        guidanceMessage = guidanceMessage.Replace("xxxx", fieldProblems.WinterMaxRate.ToString("n0"));
                        guidanceMessage = guidanceMessage.Replace("yyyy", fieldProblems.WinterAppRate.ToString("n0"));
                    }
                    // The message is suppressed when either detail text already holds the
                    // excess-rate text or the CAFO strategy and soil-loss wording.
                    if (!fieldProblems.CafoDetails.Contains("strategy 2 (long-term no-till with 25 ft buffer)") &&
                        !fieldProblems.CafoDetails.Contains("This field has a planned unincorporated manure application in the SWQMA ") &&
                        !fieldProblems.CafoDetails.Contains("calculate soil loss to find out") &&
                        !fieldProblems.CafoDetails.Contains(SWQMAExcessRate) &&
                        !fieldProblems.Details.Contains(SWQMAExcessRate))
                    {
                        if (isCafo)
                        {
                            detailsCafo.Add(guidanceMessage);
                        }
                        else
                        {
                            details590.Add(guidanceMessage);
                        }
                    }
                }
            }
            // The liquid max-rate text (the same lookup as SWQMAMaxRate) is removed from both
            // existing detail texts because the 12000 rate message replaces it.
            if (fieldProblems.ExcessSWQMAorTileRate)
            {
                string percent2Remove = Lists.Data.GetStrategyProblemMessage(5, "LIQUID");
                fieldProblems.Details = fieldProblems.Details.Replace(percent2Remove, "");
                fieldProblems.CafoDetails = fieldProblems.CafoDetails.Replace(percent2Remove, "");

                guidanceMessage = Lists.Data.GetComplianceMessage(ComplianceMask.DrinkingLiquidOverRate, "COMPLIANCE_MESSAGE_SWQMA_MAX_RATE_12000");
                Bool tiled = isMaskKeySet(restrictions.RestrictionMask590, RestrictionMask590.Tile_Managed);
                Bool SWQMAsolution = restrictions.SWQMA;
                // CAFO farms also count the CAFO SWQMA flag. The wording then becomes "SWQMA and
                // tiled" for both, "tiled" for tile only, and stays unchanged otherwise.
                if (Farm.IsCafo) {
                    SWQMAsolution = SWQMAsolution || restrictions.CafoSWQMA;
                }
                if (SWQMAsolution && tiled)
                {
                    guidanceMessage = guidanceMessage.Replace("SWQMA", "SWQMA and tiled");
                }
                else if (tiled)
                {
                    guidanceMessage = guidanceMessage.Replace("SWQMA", "tiled");
                }
                details590.Add(guidanceMessage);

            }

            conduitType = ComplianceMask.TileOnly_Control;
            if (isMaskKeySet(fieldProblems.Problems590Mask, conduitType))
            {
                guidanceMessage = Lists.Data.GetComplianceMessage(conduitType, "COMPLIANCE_MASK_SWQMA_UNINCORPORATED_MANURE");
                details590.Add(guidanceMessage);
            }

            guidanceMessage = "";
            // guidanceMessage was just cleared, so after these soil test checks it is non-blank
            // only if one of them produced text.
            if (fieldProblems.IsSoilTstGT200ppm)
            {
                guidanceMessage = Lists.Data.GetComplianceMessage(ComplianceMask.CAFOTestGT200PPM, "COMPLIANCE_MESSAGE_CAFO_SOIL_TEST_P_GT_200");
                if (detailsCafo.IndexOf(guidanceMessage) < 0) {
                    detailsCafo.Add(guidanceMessage);
                }
            }

            if (fieldProblems.IsSoilTest100To200ppm)
            {
                // The 100 to 200 ppm checks only apply in crop years inside the field's CAFO P
                // balance rotation.
                if (!isYearOutsideCafoPRotation(theCropYear.CropYear, fieldPlans.PBalStartYear, fieldPlans.PBalRotationLength))
                {
                    // A negative AvgPI that is not -9999 picks the balance message. In it "xxxx"
                    // becomes the negated BalTargetP2O5, for example -50 becomes "50".
                    if (!fieldPlans.AvgPI.Equals(-9999) && fieldPlans.AvgPI < 0)
                    {
                        guidanceMessage = Lists.Data.GetComplianceMessage(ComplianceMask.CAFOTest100to200PPM_withBalance, "COMPLIANCE_MESSAGE_CAFO_SOIL_TEST_P_100_200_AVG_PI");
                        guidanceMessage = guidanceMessage.Replace("xxxx", (-fieldPlans.BalTargetP2O5).ToString("n0"));
                        detailsCafo.Add(guidanceMessage);
                    }
                    else
                    {
                        // The P Index is rounded away from zero, so 6.5 becomes 7 and fails the ">
                        // 6" test, while 6.4 becomes 6 and passes. P2O5 is over when BalP2O5
                        // exceeds the negated target.
                        double avgPIBal = Math.Round(fieldPlans.AvgPI, MidpointRounding.AwayFromZero);
                        Bool p2O5Over = fieldPlans.BalP2O5 > -fieldPlans.BalTargetP2O5;
                        // The non-short-circuit | evaluates both bool operands, which gives the
                        // same result as || here.
                        if (avgPIBal > 6 |
                            p2O5Over)
                        {
                            string p2O5Str = (-fieldPlans.BalTargetP2O5).ToString();
                            guidanceMessage = Lists.Data.GetComplianceMessage(ComplianceMask.CAFOTest100to200PPM_Manualbalance, "COMPLIANCE_MESSAGE_CAFO_SOIL_TEST_P_100_200_PI_PBAL");
                            // Example: with both conditions and a target of -50, the rules text
                            // becomes "the P Index value is greater than 6 and it does not have a
                            // P2O5 balance of 50 lb/acre or less". p2O5Str uses plain ToString,
                            // without group separators.
                            String rules = "";
                            if (avgPIBal > 6)
                            {
                                rules = rules + "the P Index value is greater than 6 ";
                            }

                            if (p2O5Over)
                            {
                                if (avgPIBal > 6)
                                {
                                    rules = rules + "and ";
                                }
                                rules = rules + "it does not have a P2O5 balance of " + p2O5Str + " lb/acre or less";
                            }
                            guidanceMessage = guidanceMessage.Replace("xxxx", rules);
                            detailsCafo.Add(guidanceMessage);
                        }
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(guidanceMessage))
            {
                // Any soil test P message also adds an application problem bit through
                // setRestrictionProblem for both nutrient types.
                fieldProblems.HasAppProblems = fieldProblems.HasAppProblems | setRestrictionProblem(NutrientAppType.None, NutrientAppType.None, NutrientAppType.Both);
            }

 
            guidanceMessage = "";
            conduitType = ComplianceMask.TileOnly_590;
            if (isMaskKeySet(fieldProblems.Problems590Mask, conduitType))
            {
                guidanceMessage = Lists.Data.GetComplianceMessage(conduitType, "COMPLIANCE_MASK_GULLY_EROSION");
                details590.Add(guidanceMessage);
            }

            // Each collected line is appended with CRLF only when Details does not already contain
            // it as a substring. This avoids repeating lines from earlier runs or from earlier in
            // this one.
            details590.ForEach(f => {
                if (!fieldProblems.Details.Contains(f)) {
                    fieldProblems.Details = fieldProblems.Details + f + "\r\n";
                }
            });
            if (isCafo) {
                detailsCafo.ForEach(f => {
                    if (!fieldProblems.CafoDetails.Contains(f))
                    {
                        fieldProblems.CafoDetails = fieldProblems.CafoDetails + f + "\r\n";
                    }
                });
                // If the max-rate text is present and an excess-rate message was added in this
                // run, the max-rate text is removed. The blank line left behind is collapsed and
                // leading whitespace is trimmed. CAFO fields edit CafoDetails, and others edit
                // Details.
                if (fieldProblems.CafoDetails.Contains(SWQMAMaxRate) && detailsCafo.Find(z => z.StartsWith(SWQMAExcessRate)) != null)
                {
                    fieldProblems.CafoDetails = fieldProblems.CafoDetails.Replace(SWQMAMaxRate, "");
                    fieldProblems.CafoDetails = fieldProblems.CafoDetails.Replace("\r\n\r\n", "\r\n");
                    fieldProblems.CafoDetails = fieldProblems.CafoDetails.TrimStart();
                }
            }
            else if (fieldProblems.Details.Contains(SWQMAMaxRate) && details590.Find(z => z.StartsWith(SWQMAExcessRate)) != null)
            {
                fieldProblems.Details = fieldProblems.Details.Replace(SWQMAMaxRate, "");
                fieldProblems.Details = fieldProblems.Details.Replace("\r\n\r\n", "\r\n");
                fieldProblems.Details = fieldProblems.Details.TrimStart();
            }
            if (string.IsNullOrWhiteSpace(fieldProblems.Details))
            {
                fieldProblems.Details = "";
            }
            // CafoDetails is always emptied for non-CAFO fields, as well as when it is blank.
            if (string.IsNullOrWhiteSpace(fieldProblems.CafoDetails) || !isCafo)
            {
                fieldProblems.CafoDetails = "";
            }
            // The 590 guidance mask goes through a local for the ref argument and is written back
            // afterwards. The returned guidance text is appended to the existing GuidanceMessage.
            int guidance590Mask = fieldProblems.Guidance590Mask;
            String guidance590Messages = getGuidanceMessages(isCafo, Field, restrictions, theCropYear, ref guidance590Mask, fieldProblems.GuidanceCafoMask, fieldProblems.GuidanceMessage);
            fieldProblems.Guidance590Mask = guidance590Mask;
            fieldProblems.GuidanceMessage = fieldProblems.GuidanceMessage + guidance590Messages;

            return fieldProblems;
        }
        /// <summary>
        /// Compares case-insensitively and returns false if either string is null or empty.
        /// Otherwise it is true when the whole guidance text occurs, or when a leading slice occurs
        /// and, for texts over 40 characters, the last 31 characters first occur at a later index
        /// than that slice. In a 100-character text, the 29 middle characters are never compared.
        /// </summary>
        private bool containsMessage(string guidanceMessages, string guidance)
        {
            if (string.IsNullOrEmpty(guidance))
            {
                return false;
            }

            // Get rid of null values
            if (string.IsNullOrEmpty(guidanceMessages))
            {
                return false;
            }

            //Match case
            guidanceMessages = guidanceMessages.ToLower();
            guidance = guidance.ToLower();

            //get the indexable substring
            int guidanceLength = guidance.Length;

            // Confirm that the string is contained
            bool contained = false;
            string start;
            // The slice length steps down with the text length. Example: a 35-character text uses
            // its first 30 characters, and a text of 20 or fewer is used whole.
            if (guidanceLength > 40)
            {
                start = guidance.Substring(0, 40);
            }
            else if (guidanceLength > 30)
            {
                start = guidance.Substring(0, 30);
            }
            else if (guidanceLength > 20)
            {
                start = guidance.Substring(0, 20);
            }
            else
            {
                start = guidance;
            }
            // If a direct match is contained, still proceed to below logic
            
            int index = guidanceMessages.IndexOf(start);
            // If the slice is absent, index is -1 and contained is false, so only the full
            // Contains test at the end can return true.
            contained = index >= 0 ;

            bool indexCheck = true;
            if (guidanceLength > 40)
            {
                // The suffix test uses the first occurrence of each piece. A suffix that appears
                // only before the first prefix match fails, even if it also appears after it.
                string end = guidance.Substring(guidanceLength - 31);
                // if it's greater than the start, it's a complete match
                indexCheck = guidanceMessages.IndexOf(end) > index ;
            }

            return (guidanceMessages.Contains(guidance) || (contained && indexCheck)); 
        }
    }
}
