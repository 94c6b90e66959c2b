/*
 * Builds the guidance text for a field's compliance result and holds the helpers and data holders
 * the compliance checks use. getGuidanceMessages walks the keys of two bitmasks, CAFO first and
 * then 590, and looks each key up in the guidance list. It adds a message only when neither the
 * caller's existing guidance text nor the text already built contains it. A local
 * ManureRestriction bitmask lets the well, public-well and conduit branches suppress related
 * messages. Other helpers tailor well or conduit and February/March text, rank nitrogen
 * restriction codes, split fertilizer apps by blend, flag nutrient app types and pass practice
 * checks on to Data.
 */
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using Lists = SnapPlus.Utility.Lists;
using Syslog = SnapPlus.Logging.Syslog;

namespace SnapPlus.Models
{
    using static SnapPlus.GetData;
    public partial class ComplianceModel : SnapPlusModel<ComplianceInputParams, ComplianceResultParams>
    {
        #region Guidance override method
        /// <summary>Gets guidance messages</summary>
        private string getGuidanceMessages(bool isCafo, Fields field, FieldRestrictions restrictions, CropYears cropYear,  ref int Guidance590Mask, int GuidanceCafoMask, string GuidanceMessage)
        {
            // Accumulates the result. Each appended message is followed by a single space, and the
            // final formatting pass at the end turns ". " boundaries into line breaks.
            string guidanceMessage = "";
            // Lower-cased once so every keyword test below ("february", "drinking", "irrigation
            // well", and so on) can match without regard to case.
            string message = GuidanceMessage.ToLower();
            string tagMessage = "";
            string outStr = "";
            List<int> CafoMasks = new List<int>();
            // Local bitmask that starts at zero on every call. Branches set bits here as they
            // handle a key, so a later key that would repeat a related message can see the bit and
            // drop its text.
            int ManureRestriction = 0;
            List<int> masks;

            // CAFO messages are added only for CAFO runs, and only when at least one CAFO key is
            // set.
            if (isCafo && (GuidanceCafoMask > 0))
            {
                // These are the CAFO guidance messages.
                CafoMasks = SnapMath.GetMaskKeys(GuidanceCafoMask, int.MaxValue);
                foreach (int key in CafoMasks)
                {
                    // ManureRestriction is still zero when this loop starts, so this test skips a
                    // key only if the key list holds the same key more than once.
                    if (SnapMath.isMaskKeySet(ManureRestriction, key).Equals(false))
                    {
                        ManureRestriction = SnapMath.SetMaskKey(ManureRestriction, key, true, ref outStr);
                        // The fallback text passed here contains "??". Finding "??" in the result
                        // means the key had no entry in the guidance list, so the fallback came
                        // back.
                        tagMessage = Lists.Data.GetGuidanceMessage(key, "GUIDANCE_CAFO_MASK_ ?? " + key.ToString(), true);

                        // This is the first duplicate check. The same test is repeated just before
                        // appending, so a message never appears twice within one call.
                        if (!containsMessage(guidanceMessage, tagMessage) && !containsMessage(message, tagMessage))
                        {
                            if (tagMessage.Contains("??"))
                            {
                                // Key not found in list.
                                Syslog.Log.WriteEntry(tagMessage, "GetGuidanceMessage()", Syslog.Log.Warning);
                            }
                            else
                            {
                                // Among CAFO keys, only key 1 may add a message containing
                                // "winter". Every other CAFO message that mentions winter is
                                // skipped.
                                bool allowWinterMessage = key.Equals(1);
                                if (!tagMessage.Contains("winter") || allowWinterMessage)
                                {
                                    // Make sure guidance message is not in Guidance field.
                                    if (!containsMessage(message, tagMessage) && !containsMessage(guidanceMessage, tagMessage))
                                    {
                                        guidanceMessage += tagMessage + " ";
                                    }
                                }
                            }
                        }
                    }
                }
                // The list is cleared so the variable can be reused for the 590 keys below.
                CafoMasks.Clear();
            }

            // With no 590 keys the CAFO text is returned as built, without the crop-year
            // replacement or the line-break formatting that the end of the method applies.
            if (Guidance590Mask <= 0)
            {
                return guidanceMessage;
            }

            // These are the 590 Guidance messages.
            CafoMasks = SnapMath.GetMaskKeys(Guidance590Mask, int.MaxValue);
            // Holds the CAFO keys again. Only the conduit branch uses it, to see whether the CAFO
            // well key was among them.
            masks=SnapMath.GetMaskKeys(GuidanceCafoMask, int.MaxValue);

            foreach (int key in CafoMasks)
            {
                // Reset for each key. A branch that leaves it empty adds nothing at the shared
                // append step at the bottom of the loop.
                tagMessage = "";
                // No branch assigns text for this key. CAFO runs skip it outright, and non-CAFO
                // runs leave tagMessage empty, so it adds no message either way.
                if (key.Equals(SnapMath.GUIDANCE_MASK_WELL_REMOVED_FROM_ACRES))
                {
                    if (isCafo.Equals(true))
                    {
                        continue;
                    }
                }
                else if (key.Equals(SnapMath.GUIDANCE_MASK_FEB_MAR_MANURE_PROHIBITION))
                {
                    if (isCafo.Equals(true))
                    {
                        continue;
                    }

                    // Check whether the February/March prohibition is already in the message.
                    bool hasFebMar = message.Contains("february") || message.Contains("march") || message.Contains("feb 1") || message.Contains("nr 243");

                    int index = -1;

                    // tagMessage was reset to empty at the top of the loop, so index stays -1 here
                    // and only hasFebMar decides whether the text is built.
                    if (!string.IsNullOrWhiteSpace(tagMessage))
                    {
                        index = message.IndexOf(tagMessage.ToLower());
                    }

                    if (!hasFebMar && index < 0)
                    {
                        // Returns empty unless the field's 590 mask and map restrictions call for
                        // the prohibition, so this key can still add nothing.
                        tagMessage = getFebruaryMarchProhibitionMessage(isCafo, restrictions);
                    }
                }
                else if (key.Equals(SnapMath.GUIDANCE_MASK_WINTER_FROZEN_ACRES_RESTRICTED))
                {
                    double frozenRestrictedAcres;
                    // The returned bool tells whether restricted frozen acres were found. The acre
                    // count it passes out is not used in this branch.
                    if (Data.getRestrictedAcres(isCafo, field, cropYear, RestrictionType.Frozen, out frozenRestrictedAcres))
                    {
                        // Existing text containing "before manure applications" already covers
                        // this restriction, so the key adds nothing.
                        if (message.Contains("before manure applications"))
                        {
                            continue;
                        }
                        else
                        {
                            // The second argument names the message tag, and the lookup is by key.
                            tagMessage = Lists.Data.GetGuidanceMessage(key, "GUIDANCE_MASK_ACRES_REMOVED_FROM_SPREADABLE_ACRES", true);
                        }
                    }
                    else
                    {
                        // Turn off guidance flag because no applications were found that exceeded these constraints.
                        Guidance590Mask = SnapMath.SetMaskKey(Guidance590Mask, SnapMath.GUIDANCE_MASK_WINTER_FROZEN_ACRES_RESTRICTED, false, ref tagMessage);
                    }
                }
                else if (key.Equals(SnapMath.GUIDANCE_MASK_WINTER_SNOW_COVERED_ACRES_RESTRICTED))
                {
                    double frozenRestrictedAcres;
                    // Same check as the frozen branch, but for snow-covered acres. Here the out
                    // acre count is written into the message.
                    if (Data.getRestrictedAcres(isCafo, field, cropYear, RestrictionType.SnowCovered, out frozenRestrictedAcres))
                    {
                        if (message.Contains("winter spreading"))
                        {
                            // Winter spreading for CAFO's.
                            continue;
                        }
                        else
                        {
                            tagMessage = Lists.Data.GetGuidanceMessage(key, "GUIDANCE_MASK_ACRES_REMOVED_FROM_SPREADABLE_ACRES_WINTER", true);
                            // The "XXXX" placeholder becomes a formatted count. For example,
                            // 1234.56 gives "1,234.6 acres" and 5 gives "5 acres".
                            tagMessage = tagMessage.Replace("XXXX", frozenRestrictedAcres.ToString("###,##0.# acres"));

                            // Exactly one acre gives "1 acres" from the format above, so the
                            // plural is reduced to "acre".
                            if (frozenRestrictedAcres.Equals(1))
                            {
                                tagMessage = tagMessage.Replace(" acres", " acre");
                            }
                        }
                    }
                    else
                    {
                        // Turn off guidance flag because no applications were found that exceeded these constraints.
                        Guidance590Mask = SnapMath.SetMaskKey(Guidance590Mask, SnapMath.GUIDANCE_MASK_WINTER_SNOW_COVERED_ACRES_RESTRICTED, false, ref tagMessage);
                    }
                }
                else if (key.Equals(SnapMath.GUIDANCE_MASK_WELL_LOCATION))
                {
                    tagMessage = Lists.Data.GetGuidanceMessage(key, "GUIDANCE_MASK_WELL_MUNICIPAL", true);
                    if (isCafo)
                    {
                        // CAFO runs drop the words " treated manure and" from the municipal well
                        // message.
                        tagMessage = tagMessage.Replace(" treated manure and", "");
                    }

                    // ManureRestriction is set in this method only for CAFO keys or keys already
                    // handled, so the well-location message is dropped only if an earlier key marked
                    // this one. The bit is then set so later keys see it.
                    if (SnapMath.isMaskKeySet(ManureRestriction, key))
                    {
                        tagMessage = "";
                    }

                    // The bit is set even when the text was dropped, so any later test for this
                    // key sees it as handled.
                    ManureRestriction = SnapMath.SetMaskKey(ManureRestriction, key, true, ref outStr);
                }
                else if (key.Equals(SnapMath.GUIDANCE_MASK_WPP_RESTRICTION))
                {
                    int wppKey;
                    string tag;

                    // CAFO runs use the CAFO well key and the combined drinking-well-or-conduit
                    // tag in place of the public-well tag.
                    if (isCafo)
                    {
                        wppKey = SnapMath.CAFO_GUIDANCE_MASK_WELL;
                        tag = "GUIDANCE_MASK_CAFO_DRINKING_WELL_OR_CONDUIT";
                    }
                    else
                    {
                        wppKey = key;
                        tag = "GUIDANCE_MASK_WELL_PUBLIC";
                    }

                    // A CAFO well message already produced (by the private-well or conduit branch)
                    // suppresses this one.
                    if (!SnapMath.isMaskKeySet(ManureRestriction, wppKey))
                    {
                        tagMessage = Lists.Data.GetGuidanceMessage(wppKey, tag, true);
                    }

                    // Setting both the CAFO well bit and this key's bit blocks the private-well
                    // and conduit branches from adding similar text later.
                    ManureRestriction = SnapMath.SetMaskKey(ManureRestriction, SnapMath.CAFO_GUIDANCE_MASK_WELL, true, ref outStr);
                    ManureRestriction = SnapMath.SetMaskKey(ManureRestriction, key, true, ref outStr);
                }
                else if (key.Equals(SnapMath.GUIDANCE_MASK_WELL_PRIVATE) || key.Equals(SnapMath.CAFO_GUIDANCE_MASK_WELL))
                {
                    // Existing guidance that mentions "drinking" already covers this well, so
                    // nothing is added.
                    if (message.Contains("drinking"))
                    {
                        continue;
                    }

                    int wppKey;
                    string tag;

                    if (isCafo)
                    {
                        wppKey = SnapMath.CAFO_GUIDANCE_MASK_WELL;
                        tag = "GUIDANCE_MASK_CAFO_DRINKING_WELL_OR_CONDUIT";
                    }
                    else
                    {
                        wppKey = key;
                        tag = "GUIDANCE_MASK_WELL_DRINKING";
                    }

                    if (!SnapMath.isMaskKeySet(ManureRestriction, wppKey))
                    {
                        // The message text is adjusted to the field's drinking well and conduit
                        // flags, then trimmed so the appended spacing stays single.
                        tagMessage = getDrinkingWaterWellOrConduitMessage(wppKey, tag, restrictions).Trim();
                    }

                    // Set masks so private well messages are not duplicated.
                    ManureRestriction = SnapMath.SetMaskKey(ManureRestriction, SnapMath.CAFO_GUIDANCE_MASK_WELL, true, ref outStr);
                    ManureRestriction = SnapMath.SetMaskKey(ManureRestriction, key, true, ref outStr);
                }
                else if (key.Equals(SnapMath.GUIDANCE_MASK_WELL_IRRIGATION))
                {
                    // Existing guidance that names an irrigation well makes this message
                    // redundant.
                    if (message.Contains("irrigation well"))
                    {
                        continue;
                    }

                    int wellKey = key;

                    if (isCafo)
                    {
                        // CAFO runs look the message up under the CAFO irrigation-well key, while
                        // the tag stays the same.
                        wellKey = SnapMath.CAFO_GUIDANCE_IRRIGATION_WELL;
                    }

                    tagMessage = Lists.Data.GetGuidanceMessage(wellKey, "GUIDANCE_MASK_WELL_IRRIGATION", true);
                }
                else if (key.Equals(SnapMath.GUIDANCE_MASK_NON_WINTER_CONDUIT_TO_WATER))
                {
                    // When any well key is among the 590 keys, or the CAFO well key is among the
                    // CAFO keys, the conduit message is skipped. The well branches set bits for
                    // this case and their text already mentions conduits.
                    if (CafoMasks.IndexOf(SnapMath.GUIDANCE_MASK_WELL_IRRIGATION) >= 0 ||
                        CafoMasks.IndexOf(SnapMath.GUIDANCE_MASK_WELL_PRIVATE) >= 0 ||
                        CafoMasks.IndexOf(SnapMath.GUIDANCE_MASK_WPP_RESTRICTION) >= 0 ||
                        CafoMasks.IndexOf(SnapMath.CAFO_GUIDANCE_MASK_WELL) >= 0 ||
                        masks.IndexOf(SnapMath.CAFO_GUIDANCE_MASK_WELL) >= 0)
                    {
                        continue;
                    }

                    // Conduit to groundwater.
                    int mask = key;
                    // The non-CAFO conduit message is fetched first so it can be checked for
                    // duplicates before the CAFO path replaces it.
                    tagMessage = Lists.Data.GetGuidanceMessage(key, "GUIDANCE_MASK_NON_WINTER_CONDUIT_TO_GROUNDWATER", true);

                    if (containsMessage(guidanceMessage, tagMessage) || containsMessage(message, tagMessage))
                    {
                        continue;
                    }

                    // Non-CAFO messages always display 50 ft.
                    if (!isCafo)
                    {
                        // The "xxx" setback placeholder becomes 50 for non-CAFO runs. The CAFO
                        // path below fills it with 100.
                        tagMessage = tagMessage.Replace("xxx", "50");
                    }
                    else
                    {
                        mask = SnapMath.CAFO_GUIDANCE_MASK_WELL;
                        // For CAFO runs this message replaces the non-CAFO text and is looked up
                        // under the CAFO well key.
                        tagMessage = Lists.Data.GetGuidanceMessage(mask, "GUIDANCE_MASK_CAFO_DRINKING_WELL_OR_CONDUIT", false);
                        tagMessage = tagMessage.Replace("xxx", "100");

                        // if CAFO, turn off ordinary 590 messages.
                        if (SnapMath.isMaskKeySet(ManureRestriction, mask))
                        {
                            tagMessage = "";
                            continue;
                        }
                        else if (containsMessage(guidanceMessage, tagMessage) || containsMessage(message, tagMessage))
                        {
                            continue;
                        }
                    }

                    // Make sure that the normal 590 ManureRestriction masks are set so similar messages are not set.
                    if (SnapMath.isMaskKeySet(ManureRestriction, key))
                    {
                        tagMessage = "";
                    }

                    ManureRestriction = SnapMath.SetMaskKey(ManureRestriction, SnapMath.CAFO_GUIDANCE_MASK_WELL, true, ref outStr);
                    ManureRestriction = SnapMath.SetMaskKey(ManureRestriction, key, true, ref outStr);
                }
                else if (Lists.Data.GuidanceMessages.ContainsKey(key))
                {
                    tagMessage = Lists.Data.GetGuidanceMessage(key, "GUIDANCE_MASK_ ?? " + key.ToString(), true);

                    if (tagMessage.Contains("??"))
                    {
                        // Log that mask key is not included in the list.
                        Syslog.Log.WriteEntry(tagMessage, "GetGuidanceMessage()", Syslog.Log.Warning);
                        continue;
                    }
                    else if (tagMessage.Contains("winter"))
                    {
                        // Unlike the CAFO loop, which lets key 1 through, no 590 key handled here
                        // may add a message that mentions winter.
                        continue;
                    }
                }

                // Single append point for every 590 branch that left text in tagMessage. It makes
                // the same duplicate checks as the CAFO loop.
                if (!string.IsNullOrWhiteSpace(tagMessage))
                {
                    // Make sure guidance message is not in Guidance field.
                    if (!containsMessage(message, tagMessage) && !containsMessage(guidanceMessage, tagMessage))
                    {
                        guidanceMessage += tagMessage + " ";
                    }
                }
            }

            if (cropYear.CropYear < 2018)
            {
                // Crop years before 2018 show "200 ft" wherever a message says "300 ft".
                guidanceMessage = guidanceMessage.Replace("300 ft", "200 ft");
            }

            // Puts each sentence on its own line and removes doubled periods. For example, "A.. B"
            // becomes "A..\r\nB" after the first Replace and "A. \r\nB" after the second.
            guidanceMessage = guidanceMessage.Trim().Replace(". ", ".\r\n").Replace("..", ". ");

            return guidanceMessage;
        }

        /// <summary>Gets public drinking water well or conduit message</summary>
        private string getDrinkingWaterWellOrConduitMessage(int key, string tag, FieldRestrictions restrictions)
        {
            // Checks bits 128, 2048 and 2 of the field's 590 restriction mask.
            bool hasWell = (SnapMath.isMaskKeySet(restrictions.RestrictionMask590, 128) ||
                            SnapMath.isMaskKeySet(restrictions.RestrictionMask590, 2048) ||
                            SnapMath.isMaskKeySet(restrictions.RestrictionMask590, 2));

            // True when any of the four conduit flags on the restriction record is set.
            bool hasConduits = (restrictions.FracBedrock || restrictions.NonMetallicMine || restrictions.OtherConduit || restrictions.Sinkhole);

            bool isDWell = GetIsDrinkingWell(restrictions);
            // Looked up once. The branches below only edit this text.
            string outMessage = Lists.Data.GetGuidanceMessage(key, tag, true);

            // Without a drinking well, the message is rewritten around the conduit alone. The "a
            // drinking well or " wording is removed first.
            if (!isDWell)
            {
                // Replace first part of message with locational restriction (sinkhole, well, frac bedrock, non-metallic mine). Remove "a drinking well or" message.
                outMessage = outMessage.Replace("a drinking well or ", "");

                string keyMessage = "";

                // Each of the four tests requires exactly one conduit flag to be set, so at most
                // one phrase is added. With two or more flags set, keyMessage stays empty and the
                // generic "conduit to groundwater" wording is kept.
                if (restrictions.Sinkhole && !restrictions.FracBedrock && !restrictions.NonMetallicMine && !restrictions.OtherConduit)
                {
                    keyMessage += "a sinkhole,";
                }

                if (!restrictions.Sinkhole && restrictions.FracBedrock && !restrictions.NonMetallicMine && !restrictions.OtherConduit)
                {
                    keyMessage += "a frac bedrock,";
                }

                if (!restrictions.Sinkhole && !restrictions.FracBedrock && restrictions.NonMetallicMine && !restrictions.OtherConduit)
                {
                    keyMessage += "a non-metallic mine,";
                }

                if (!restrictions.Sinkhole && !restrictions.FracBedrock && !restrictions.NonMetallicMine && restrictions.OtherConduit)
                {
                    keyMessage += "a direct conduit to groundwater,";
                }

                if (!string.IsNullOrWhiteSpace(keyMessage))
                {
                    // Only a sinkhole set gives "a sinkhole," here. Trimming the comma gives "a
                    // sinkhole", which then replaces "conduit to groundwater" in the message.
                    keyMessage = keyMessage.TrimEnd(',');
                    outMessage = outMessage.Replace("conduit to groundwater", keyMessage);
                }
            }
            else if (!hasConduits)
            {
                // With a drinking well and no conduit flags, the conduit clause is dropped. With a
                // well and conduits, the message is returned unchanged.
                outMessage = outMessage.Replace(" or conduit to groundwater", "");
            }

            return outMessage;
        }
        #endregion

        #region 2015 Code
        /// <summary>
        /// Returns the fieldProblems argument it was given. The checks run only for crop years 2018
        /// and later, and any exception they raise is logged as an error instead of thrown.
        /// </summary>
        private AbstractSnapPlusModel.FieldRestrictionProblems setAppWPRRestrictions2015(int cropYear, bool isManure, string appSeason, double fertSourceN, FieldRestrictions restrictions, AbstractSnapPlusModel.FieldRestrictionProblems fieldProblems)
        {
            if (cropYear >= 2018)
            {
                try
                {
                    if (isManure)
                    {
                        if (restrictions.NRestriction.Contains("W"))
                        {
                        }
                    }
                    else if (fertSourceN > 0 && restrictions.NRestriction.Contains("P") && !appSeason.Equals("Spring"))
                    {
                    }
                }
                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry(ex.Message, className + "setAppWPRRestrictions2015()", Syslog.Log.Error);
                }
            }

            return fieldProblems;
        }
        #endregion

        #region Practice Methods
        /// <summary>Checks if practice A is valid</summary>
        private bool isPracticeA_Valid(FieldPlans fieldPlan)
        {
            // The practice checks below hand their arguments straight to the matching Data methods
            // and return the result unchanged.
            return Data.isPracticeA_Valid(fieldPlan);
        }

        /// <summary>Checks if contour or filter area is valid</summary>
        private bool checkContourFilterArea(FieldPlans fieldPlans, int type)
        {
            // Any type other than 1 to 4 falls through the switch and returns false.
            bool valid = false;

            switch (type)
            {
                case 1:
                    // Type 1 needs any non-zero contour value. Type 2 needs any non-zero filter
                    // strip value.
                    valid = !fieldPlans.Contour.Equals(0);
                    break;
                case 2:
                    valid = !fieldPlans.FilterStrip.Equals(0);
                    break;
                case 3:
                    // Type 3 accepts contour value 2 or any filter strip. Type 4 needs the value 2
                    // on either one. For example, Contour 1 with FilterStrip 0 passes type 1 but
                    // fails types 3 and 4.
                    valid = (fieldPlans.Contour.Equals(2) || !fieldPlans.FilterStrip.Equals(0));
                    break;
                case 4:
                    valid = (fieldPlans.Contour.Equals(2) || fieldPlans.FilterStrip.Equals(2));
                    break;
            }

            return valid;
        }

        /// <summary>Checks if practice B is valid</summary>
        private bool isPracticeB_Valid(CropYears cy, CropYears priorCropYear)
        {
            return Data.isPracticeB_Valid(cy, priorCropYear);
        }

        /// <summary>Checks if practice E is valid</summary>
        private bool isPracticeE_Valid(List<NutrientSources> manureSources, List<NutrientApps> manureApps)
        {
            return Data.isPracticeE_Valid(manureSources, manureApps);
        }

        /// <summary>Checks if practice G is valid</summary>
        private bool isPracticeG_Valid(Fields field, FieldPlans plans, CropYears cropYear)
        {
            return Data.isPracticeG_Valid(field, plans, cropYear);
        }

        /// <summary>Gets winter manure spreading practices</summary>
        private void GetWinterManureSpreadingPractices(Fields field, FieldPlans fieldPlan, FieldRestrictions restrictions, CropYears cropYear, CropYears prevCropYear, List<NutrientSources> manureSources,
                        List<NutrientApps> manureApps, ref int mask)
        {
            // mask is passed by ref, so bits set by Data reach the caller's mask.
            Data.GetWinterManureSpreadingPractices(field, fieldPlan, restrictions, cropYear, prevCropYear, manureSources, manureApps, ref mask);
        }
        #endregion

        /// <summary>Checks if nutrient type falls into grazing or large animal groups</summary>
        private bool getIsGrazing(string nutrientType)
        {
            // Only membership of the type as a key in the grazing groups list is tested.
            return Lists.Data.ManureGrazingGroups.ContainsKey(nutrientType);
        }


        /// <summary>Checks if nutrient type falls into biosolid groups</summary>
        private bool getIsBiosolid(string nutrientType)
        {
            return Lists.Data.ManureBiosolidGroups.ContainsKey(nutrientType);
        }

        /// <summary>Checks if sources contains app source ID with grazing group</summary>
        private bool getIsGrazing(List<NutrientSources> sources, NutrientApps app)
        {
            // Uses the first source whose ID matches the app's source. An app with no matching
            // source counts as not grazing.
            NutrientSources source = sources.Find(s => s.ID.Equals(app.sourceID));

            if (source == null)
            {
                return false;
            }

            return getIsGrazing(source.nutrientType);
        }

        /// <summary>Checks if field manure is prohibited</summary>
        private bool getFieldManureIsProhibited(FieldRestrictions restrictions, int cropYear, bool isCafo)
        {
            // Only CAFO runs with crop year 2018 or later and a restriction record whose ID is not
            // empty can be prohibited. Every other case returns false.
            bool isProhibited = false;

            if (cropYear >= 2018 && restrictions != null)
            {
                if (!restrictions.ID.Equals(Guid.Empty))
                {
                    if (isCafo)
                    {
                        // The flags are OR-ed, so either condition is enough to prohibit: an "R"
                        // in the N restriction, or a CAFO "W" restriction without the CAFO W-soils
                        // flag.
                        isProhibited |= restrictions.NRestriction.Contains("R");
                        isProhibited |= (restrictions.CafoNRestriction.Contains("W") && !restrictions.CafoWSoils);
                    }
                }
            }

            return isProhibited;
        }

        /// <summary>Guidance message for Feb 1 to March 31 prohibitions on fields with silurian restrictions</summary>
        private string getFebruaryMarchProhibitionMessage(bool isCafo, FieldRestrictions rest)
        {
            string message = "";

            // CAFO fields get no February/March text. Non-CAFO fields need bit 4 set in the 590
            // mask.
            if (isCafo)
            {
                return message;
            }
            else if (!SnapMath.isMaskKeySet(rest.RestrictionMask590, 4))
            {
                return message;
            }

            int mask = -1;
            string tag = "";

            // Map restriction codes 42, 41 and 256 set the flags named for them. hasSilurian2017
            // also takes the result of Data.isSilurianRestriction.
            List<mapRestrictions> mapRes = Data.getMapRestrictions(rest.fieldID, "");
            bool hasForestSilurian = (mapRes.Find(f => f.RestrictionCode.Equals(42)) != null);
            bool hasLandSilurian = (mapRes.Find(f => f.RestrictionCode.Equals(41)) != null);
            bool hasSilurian = (mapRes.Find(f => f.RestrictionCode.Equals(256)) != null);
            bool hasSilurian2017 = (Data.isSilurianRestriction(rest) || hasForestSilurian || hasSilurian);
            // Bit 8 of the 590 mask is read both here and as hasWellComp below, so hasWellComp
            // being true always makes hasDrinking true.
            bool hasDrinking = (hasLandSilurian || SnapMath.isMaskKeySet(rest.RestrictionMask590, 8));

            if (!hasSilurian2017 && !hasDrinking)
            {
                return message;
            }

            bool hasDolomite = SnapMath.isMaskKeySet(rest.RestrictionMask590, 16);
            bool hasWellComp = SnapMath.isMaskKeySet(rest.RestrictionMask590, 8);

            // With neither bit 8 nor bit 16 set, no message is built. This holds even when the map
            // codes matched above.
            if (!hasWellComp && !hasDolomite)
            {
                return message;
            }
            else if (hasWellComp && !hasDolomite)
            {
                mask = SnapMath.CAFO_GUIDANCE_MASK_COMPENSATE_WELL;
                tag = "GUIDANCE_MESSAGE_WELL_COMPENSATION";
            }
            else if (!hasDrinking && hasDolomite)
            {
                mask = SnapMath.CAFO_GUIDANCE_MASK_SILURIAN_DOLOMITE;
                tag = "GUIDANCE_MESSAGE_SILURIAN_DOLOMITE";
            }
            else if (hasDrinking || hasDolomite)
            {
                mask = SnapMath.CAFO_GUIDANCE_MASK_COMPENSATE_WELL_SILURIAN_DOLOMITE;
                tag = "GUIDANCE_MESSAGE_WELL_COMPENSATION_AND_SILURIAN_DOLOMITE";
            }

            message = Lists.Data.GetGuidanceMessage(mask, tag, true);
            // Removes the dolomite clause from whichever message was chosen. The general
            // February/March prohibition text is then appended after a space.
            message = message.Replace(" and with Silurian dolomite soils", "");
            mask = SnapMath.GUIDANCE_MASK_FEB_MAR_MANURE_PROHIBITION;
            tag = "GUIDANCE_MASK_FEB_MAR_MANURE_PROHIBITION";
            message += " " + Lists.Data.GetGuidanceMessage(mask, tag, false);

            return message;
        }

        /// <summary>Separates blended and non-blended fertilizers</summary>
        private List<FertilizerApps> getBlendedFertilizers(List<FertilizerSources> theSources, List<FertilizerApps> theApps, bool blended)
        {
            List<FertilizerApps> newFertApps = new List<FertilizerApps>();

            // Apps with no matching source, or whose source has no positive N, are left out of
            // both results.
            foreach (FertilizerApps app in theApps)
            {
                FertilizerSources source = theSources.Find(s => s.ID.Equals(app.sourceID));

                if (source == null)
                {
                    continue;
                }
                else if (source.N <= 0)
                {
                    continue;
                }

                // With blended set, apps whose source has any positive P2O5, K2O or S are kept.
                // Otherwise only apps with none of the three are kept, so the two calls split the
                // N-bearing apps between them.
                if (blended)
                {
                    // Get blended fertilizer with NPK.
                    if (source.P2O5 > 0 || source.K2O > 0 || source.S > 0)
                    {
                        newFertApps.Add(app);
                    }
                }
                else
                {
                    // Get non-blended fertilizer with just N.
                    if (source.P2O5 <= 0 && source.K2O <= 0 && source.S <= 0)
                    {
                        newFertApps.Add(app);
                    }
                }
            }

            return newFertApps;
        }

        /// <summary>Gets application types</summary>
        private void getNutrientAppTypes(List<NutrientSources> manureSources, List<NutrientApps> manureApps, out bool hasBiosolid, out bool hasGrazing,
            out bool hasManure)
        {
            // The out flags start false and are only ever set to true, so each one reports whether
            // at least one qualifying app of that kind exists.
            hasBiosolid = false;
            hasGrazing = false;
            hasManure = false;

            foreach (NutrientApps a in manureApps)
            {
                NutrientSources source = manureSources.Find(f => f.ID.Equals(a.sourceID));

                // Only apps with a positive rate and a matching source are counted.
                if (source != null && a.Rate > 0)
                {
                    // Biosolid groups are checked first, so a nutrient type listed in both groups
                    // counts as biosolid and not as grazing.
                    if (Lists.Data.ManureBiosolidGroups.ContainsKey(source.nutrientType))
                    {
                        hasBiosolid = getIsBiosolid(source.nutrientType);
                    }
                    else if (Lists.Data.ManureGrazingGroups.ContainsKey(source.nutrientType))
                    {
                        hasGrazing = true;
                    }
                    else
                    {
                        // Any counted source in neither group is treated as manure.
                        hasManure = true;
                    }
                }
            }
        }

        /// <summary>
        /// Ranks the field's nitrogen restriction codes and returns the highest one found. "W"
        /// comes first, then "P", then "R", and an empty string means none. For example, the notes
        /// ["P", "WR"] give "W".
        /// </summary>
        private string getComplianceNRestriction(Fields field, FieldRestrictions rest, List<mapFieldSoils> MapFieldSoils)
        {
            // A "W" in the record's own N restriction, in any case, decides the result without the
            // soil lookups.
            if (rest.NRestriction.ToUpper().Contains("W"))
            {
                return "W";
            }

            List<string> notes = getTechNoteSoilRestrictionsList(field, rest, MapFieldSoils);

            // Leaching restrictions are highest priority.
            int idx = notes.FindIndex(n => n.Equals("W", StringComparison.OrdinalIgnoreCase) ||
                                                           n.Equals("WP", StringComparison.OrdinalIgnoreCase) ||
                                                           n.Equals("WR", StringComparison.OrdinalIgnoreCase));

            if (idx >= 0)
            {
                return "W";
            }

            // P Index next.
            idx = notes.FindIndex(n => n.Equals("P"));

            if (idx >= 0)
            {
                return "P";
            }

            // Runoff.
            idx = notes.FindIndex(n => n.Equals("R"));

            if (idx >= 0)
            {
                return "R";
            }

            return "";
        }

        /// <summary>
        /// Collects the field's N restriction code and the tech-note restriction code of each soil
        /// tied to the field, with no duplicate codes. A null restriction record or soil list gives
        /// an empty list.
        /// </summary>
        private List<string> getTechNoteSoilRestrictionsList(Fields field, FieldRestrictions rest, List<mapFieldSoils> MapFieldSoils)
        {
            List<string> notes = new List<string>();

            if (rest == null || MapFieldSoils == null)
            {
                return notes;
            }

            // Add the Nitrogen restriction to the notes list.
            if (!string.IsNullOrWhiteSpace(rest.NRestriction))
            {
                notes.Add(rest.NRestriction);
            }

            try
            {
                // Reapply the Soil restrictions.
                List<string> soils = new List<string>();

                // Soils are keyed as county and symbol joined by a tab. The field's soil symbol
                // goes in first, followed by the ag soil symbol if it differs.
                soils.Add(field.County + "\t" + field.SoilSymbol);

                string countySoil = field.County + "\t" + field.SoilSymbolAg;

                if (soils.Find(s => s.Equals(countySoil)) == null)
                {
                    soils.Add(countySoil);
                }

                // The restriction's own soil symbol is added unless it is blank or "None".
                if (!string.IsNullOrWhiteSpace(rest.NRestrictionSoilSymbol) &&
                     !rest.NRestrictionSoilSymbol.Equals("None", StringComparison.OrdinalIgnoreCase))
                {
                    countySoil = field.County + "\t" + rest.NRestrictionSoilSymbol;

                    if (soils.Find(s => s.Equals(countySoil)) == null)
                    {
                        soils.Add(countySoil);
                    }
                }

                double fieldSize = Data.getFarmedAcres(field);

                // Only mapped soils covering more than 1 percent of the field are added.
                foreach (mapFieldSoils ms in MapFieldSoils.FindAll(m => m.PercentOfField > 1))
                {
                    countySoil = ms.County + "\t" + ms.SoilSymbol;

                    if (soils.Find(s => s.Equals(countySoil)) == null)
                    {
                        soils.Add(countySoil);
                    }
                }

                string theCode = "";

                foreach (string soil in soils)
                {
                    string[] key = soil.Split('\t');

                    // Entries that do not split into a county and a symbol are skipped.
                    if (key.Length > 1)
                    {
                        // Codes are upper-cased and trimmed, so the duplicate check below compares
                        // them in one form.
                        theCode = GetLookup.Data.getR2TechNoteSoilRestriction(field.StateAbbr, key[0], key[1], true).ToUpper().Trim();

                        // Blank codes and "None" codes are not added to the notes.
                        if (!string.IsNullOrWhiteSpace(theCode) && !theCode.Equals("None", StringComparison.OrdinalIgnoreCase))
                        {
                            if (notes.Find(s => s.Equals(theCode)) == null)
                            {
                                notes.Add(theCode);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception, the codes collected up to that point are returned after the
                // error is logged.
                Syslog.Log.WriteEntry(ex.Message, "getTechNoteSoilRestrictionsList", Syslog.Log.Error);
            }

            return notes;
        }

        private bool isCurrentCropYear(CropYears cy)
        {
            // Compares against the model's CropYear member. The prior-year check below looks for
            // the year just before it.
            return cy.CropYear == CropYear;
        }

        private bool isPriorCropYear(CropYears cy)
        {
            return cy.CropYear.Equals(CropYear - 1);
        }

        #region Excess Class
        /// <summary>
        /// Holds one excess-nitrogen result: the amounts, the level, the message strings and the
        /// 590 and CAFO bitmasks. The text fields start empty rather than null.
        /// </summary>
        private class excessN
        {
            public double Value;
            public double FallValue;
            public int Level;
            public string Problems = "";
            public string Guidance = "";
            public string Notes = "";
            public int ProblemsCafoMask;
            public int Problems590Mask;
            public int Guidance590Mask;
            public int Warning590Mask;
            public NutrientAppType problemMask;
        }

        /// <summary>
        /// Holds the phosphorus counterpart to excessN, with a separate winter value and no
        /// guidance masks.
        /// </summary>
        class excessP
        {
            public double Value;
            public double WinterValue;
            public int Level;
            public string Problems = "";
            public NutrientAppType problemMask;
        }
        #endregion

        #region Manure Fert Class
        /// <summary>
        /// Holds separate manure and fertilizer N, P2O5 and K2O totals. The constructor starts all
        /// six at zero.
        /// </summary>
        public class ManureFertApps
        {
            public AbstractSnapPlus.NPKValues Manure = new AbstractSnapPlus.NPKValues();
            public AbstractSnapPlus.NPKValues Fertilizer = new AbstractSnapPlus.NPKValues();

            public ManureFertApps()
            {
                Manure.N = Manure.P2O5 = Manure.K2O = 0.0;
                Fertilizer.N = Fertilizer.P2O5 = Fertilizer.K2O = 0.0;
            }
        }
        #endregion

        #region Cover Class
        /// <summary>
        /// Holds a pair of surface and canopy cover values.
        /// </summary>
        class cover
        {
            public double Surface;
            public double Canopy;
        }
        #endregion

        #region TabFertilizerApps Class
        /// <summary>
        /// Collects fertilizer app info per tab: apps carrying N or P2O5 and the N totals by
        /// season. fallP2O5 is not set in the constructor and so starts at the language default of
        /// zero.
        /// </summary>
        private class TFertAppInfo
        {
            public List<FertilizerApps> fertAppsWithN;
            public List<FertilizerApps> fertAppsWithP2O5;
            public double calcPlanFertCreditN;
            public double fallP2O5;
            public bool noAppsOverStarter;
            public double springN;
            public double springStarterN;
            public double notSpringN;

            public TFertAppInfo()
            {
                fertAppsWithN = new List<FertilizerApps>();
                fertAppsWithP2O5 = new List<FertilizerApps>();
                calcPlanFertCreditN = 0;
                noAppsOverStarter = false;
                springN = 0;
                springStarterN = 0;
                notSpringN = 0;
            }
        }
        #endregion

        #region TabManureExcess Class

        /// <summary>
        /// Holds the inputs and running totals for one crop year's manure excess check: crop N
        /// recommendations, allowable amounts, 20-percent-over limits, credits and legume removal.
        /// </summary>
        private class TManureExcessInfo
        {
            public CropYears cropYear;

            public double fertNCredits;

            public string crop1;
            public string crop2;

            public double crop1Nrec;
            public double crop2Nrec;

            public double nCushion;

            public double specialN;
            public double specialNAllowable;
            public double specialNAllowable20Over;

            public double crop1Allowable;
            public double crop2Allowable;
            public double crop1Allowable20Over;
            public double crop2Allowable20Over;

            public double priorManureNCredits;
            public double currentManureNCredits;
            public double fertOverstarterNCredits;
            public double maxStarter;
            public double legumeNCredits;
            public double crop1LegRemoval;
            public double crop2LegRemoval;

            public double fertP2O5Credits;
            public double fertK2OCredits;
            public double fertSCredits;

            public bool hasLegume1;
            public bool hasMRTN1;
            public bool hasMRTN2;

            public TManureExcessInfo()
            {
                cropYear = null;
                fertNCredits = 0;
                // The starter N limit defaults to 20. hasMRTN1 and hasMRTN2 are not set here and
                // start false.
                maxStarter = 20;
                crop1 = "";
                crop2 = "";
                crop1Nrec = 0;
                crop2Nrec = 0;
                nCushion = 0;
                specialN = 0;
                specialNAllowable = 0;
                specialNAllowable20Over = 0;
                crop1Allowable = 0;
                crop2Allowable = 0;
                crop1Allowable20Over = 0;
                crop2Allowable20Over = 0;
                priorManureNCredits = 0;
                currentManureNCredits = 0;
                fertOverstarterNCredits = 0;
                legumeNCredits = 0;
                crop1LegRemoval = 0;
                crop2LegRemoval = 0;
                fertP2O5Credits = 0;
                fertK2OCredits = 0;
                fertSCredits = 0;
                hasLegume1 = false;
            }
        }
        #endregion

        #region TabPhosphorusExcess Class
        /// <summary>
        /// Holds the working values for the phosphorus excess check, including the starter limits
        /// and the spring and non-spring P2O5 totals.
        /// </summary>
        private class TInitAppsP2O5
        {
            public int soilInterpP;
            public string interpHigh;
            public double maxStarter;
            public double maxStarterPotato;
            public double specialP2O5;
            public double sumAdjP2O5;
            public double sumRecP2O5;
            public double rotationExcessP2O5;
            public double planManureCreditP2O5;
            public double planFertCreditP2O5;
            public double springP2O5;
            public double notSpringP2O5;
            public double starterP2O5;
            public double calcPlanFertCreditP2O5;
            public double cropRemovalP2O5;

            public bool starterConflict;
            public bool hasAdjustments;
            public bool allowStarter;
            public bool hasCorn;
            public bool hasPotato;

            /// <summary>
            /// Starts true here, unlike noAppsOverStarter in TFertAppInfo, which starts false.
            /// </summary>
            public bool noAppsOverStarter = true;

            public TInitAppsP2O5()
            {
                // The P2O5 starter limits default to 23 in general and 30 for potato.
                maxStarter = 23.0;
                maxStarterPotato = 30.0;
                specialP2O5 = 0;
                sumAdjP2O5 = 0.0;
                sumRecP2O5 = 0.0;
                rotationExcessP2O5 = 0.0;
                soilInterpP = 0;
                interpHigh = "";
                planManureCreditP2O5 = 0.0;
                planFertCreditP2O5 = 0.0;
                springP2O5 = 0;
                notSpringP2O5 = 0;
                starterP2O5 = 0;
                calcPlanFertCreditP2O5 = 0;
                cropRemovalP2O5 = 0;
                noAppsOverStarter = true;
                starterConflict = false;
                hasAdjustments = false;
                allowStarter = false;
                hasCorn = false;
                hasPotato = false;
            }
        }
        #endregion
    }
}
