/*
 * Runs the yearly database repair passes, one method per release year, each calling a series of
 * repair routines on the in-memory data lists, timing each step with the next stopwatch in the
 * shared list and adding a label to the modules list. The caller passes modules, sw and modIndex
 * by reference, so the index carries over from one year's method to the next, and sw must already
 * hold a stopwatch for every step still to run. Each year method catches any exception and logs
 * its message, so a failing step skips the rest of that year. Most year methods end by calling
 * SetVersionRepaired with a distinct power of two; Repair2018 calls it partway through. The 2020
 * helpers rename map restriction conduits, clear restriction mask keys and fix yield goal strings,
 * and they flag affected field plans by setting bits in InvalidModel.
 */
using SnapLib = SnapPlus.Abstract;
using DEDB = SnapPlus.DejaDAL;
using SnapMath = SnapPlus.Utility.SnapMath;
using SnapSyslog = SnapPlus.Logging.Syslog;
using SnapLists = SnapPlus.Utility.Lists;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Runtime.Remoting.Messaging;

namespace SnapPlus.DataClasses.DatabaseMaint
{
    public partial class RepairDatabase : SnapLib.AbstractSnapPlus
    {
        /// <summary>
        /// Runs the 16.0 repairs. Spreader calibration and default slope run first and are not
        /// timed. Six timed steps follow: crop years with application orphans, daily log IsActive,
        /// application acres, crop year soil tests, empty sources and map distances, so sw needs
        /// six stopwatches from modIndex onward. Unlike the later years, each label is added before
        /// its step runs and carries no count, and the method returns nothing.
        /// </summary>
        void Repair2016(int major, ref List<string> modules, ref List<System.Diagnostics.Stopwatch> sw, ref int modIndex, ref List<System.Guid> changedFieldsAllModels)
        {
            try
            {
                RepairSpreaderCalibration();
                RepairFieldIsDefaultSlope(false);

                modules.Add("Repair 16.0 Crop Years");
                // sw is indexed, not grown, so a list with too few stopwatches throws
                // ArgumentOutOfRangeException here, and the catch below logs it.
                sw[modIndex].Start();
                // The same changedFieldsAllModels list is passed by reference here and to
                // RepairFieldPlans below, so both repairs work on one collection owned by the
                // caller.
                RepairCropYears(ref changedFieldsAllModels);
                RepairApplicationsOrphans();

                sw[modIndex].Stop();
                modIndex++;

                modules.Add("Repair 16.0 Application IsActive");
                sw[modIndex].Start();
                RepairDailyLogXrefIsActive();

                sw[modIndex].Stop();
                modIndex++;

                modules.Add("Repair 16.0 Application ");
                sw[modIndex].Start();
                RepairApplicationAcres(true, true, true);

                sw[modIndex].Stop();
                modIndex++;

                // Not timed: runs between the application acres and soil test steps without
                // touching modIndex, and the string is passed as the caller label.
                RepairFieldPlans("DAL::UpdateRepairDatabase()", ref changedFieldsAllModels);

                RepairRotationNames();

                modules.Add("Repair " + major.ToString() + " missing cropYear soil tests");
                sw[modIndex].Start();
                RepairCropYearSoilTests();

                sw[modIndex].Stop();
                modIndex++;

                modules.Add("Repair " + major.ToString() + " Guid.Empty Fertilizer, Lime and Nutrient Sources");
                sw[modIndex].Start();
                RepairEmptySources();

                sw[modIndex].Stop();
                modIndex++;

                modules.Add("Repair " + major.ToString() + " Map Distances");
                sw[modIndex].Start();
                RepairMapDistances();

                sw[modIndex].Stop();
                modIndex++;

                // Reached only when every step above completes. An exception jumps to the catch,
                // so 16 is not recorded and the remaining steps are skipped.
                SetVersionRepaired(16);
            }
            catch (Exception ex)
            {
                // Only the message is logged and the exception does not propagate, so the caller
                // cannot tell from this method that the repair stopped early.
                WriteToSysLog(ex.Message, "Repair Database (2016)",
                    SnapSyslog.Log.Error);
            }
        }

        /// <summary>
        /// Runs eleven timed steps, each using sw[modIndex] and then advancing modIndex, and
        /// returns the sum of the counts the routines report. Each label shows the running total,
        /// not that step's own count: if RepairFieldNames2017 returns 3 and
        /// RemoveDuplicateFieldPlans returns 2, the labels read RepairFieldNames2017(3) and
        /// RemoveDuplicateFieldPlans(5). On an exception, the sum reached so far is returned and 32
        /// is not recorded.
        /// </summary>
        int Repair2017(int major, ref List<string> modules, ref List<System.Diagnostics.Stopwatch> sw, ref int modIndex)
        {
            int result = 0;
            try
            {
                //added code to repair orpaned field names
                sw[modIndex].Start();
                // The stopwatch starts before the routine and the label is added after it, so the
                // label can include the count just returned.
                result += RepairFieldNames2017();
                modules.Add("RepairFieldNames2017(" + 
                    result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;

                //remove duplicate field plans (found in a client database)
                sw[modIndex].Start();
                result += RemoveDuplicateFieldPlans();
                modules.Add("RemoveDuplicateFieldPlans(" + result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;

                //remove duplicate field restrictions (found in a client database)
                sw[modIndex].Start();
                result += RemoveDuplicateFieldRestrictions();
                modules.Add("RemoveDuplicateFieldRestrictions(" + result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;

                //repair field restriction waterd protection restrction
                sw[modIndex].Start();
                result += RepairFieldRestrictionsWPR();
                modules.Add("RepairFieldRestrictionsWPR(" + result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;


                //repair field symbols to float in 0-1
                sw[modIndex].Start();
                // The map symbol and spreadable acre repairs go through UpdateData rather than
                // this class, but their counts feed the same running total.
                result += UpdateData.Data.RepairFieldMapSymbol();
                modules.Add("RepairFieldMapSymbol(" + result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;

                //repair field isDefault slopes
                sw[modIndex].Start();
                // Called here with true and its count is used; Repair2016 calls it with false and
                // ignores the result.
                result += RepairFieldIsDefaultSlope(true);
                modules.Add("RepairFieldIsDefaultSlope(" + result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;
                var x = DataAccess.Data.FieldsList.Count;

                //repair field spraedble acres
                sw[modIndex].Start();
                result += UpdateData.Data.RepairFieldSpreadableAcres();
                modules.Add("RepairFieldSpreadableAcres(" + result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;


                //repair legume density doubles
                sw[modIndex].Start();
                result += RelpairLegumeDensity();
                modules.Add("RelpairLegumeDensity(" + result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;

                //repair 2017 new applications
                sw[modIndex].Start();
                result += RepairApplicationUnits();
                modules.Add("RepairApplicationUnits(" + result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;

                //repair 2017 new fields in models
                sw[modIndex].Start();
                result += RepairModelsCropYearID();
                modules.Add("RepairModelsCropYearID(" + result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;


                //repair 2017 new applications
                sw[modIndex].Start();
                // This last step times two routines with one stopwatch slot, so its time and its
                // label cover both the units and the rate repairs.
                result += RepairApplicationUnits();
                result += RepairApplicationRate();
                modules.Add("RepairApplicationUnits/Rates(" + result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;


                SetVersionRepaired(32);
            }
            catch (Exception ex)
            {
                WriteToSysLog(ex.Message, "Repair Database (2017)",
                    SnapSyslog.Log.Error);
            }
            return result;
        }

        /// <summary>
        /// Runs five timed steps and returns their summed counts. Between steps it calls
        /// getRateIsZero with a label naming the stage just finished. This gives checkpoints at the
        /// start, after names and restrictions, after no-manure acres, after daily log acres and at
        /// the end, and each return value is stored in x.
        /// </summary>
        int Repair2018(int major, ref List<string> modules, ref List<System.Diagnostics.Stopwatch> sw, ref int modIndex)
        {
            int result = 0;
            try
            {
                // This first checkpoint is taken before any 2018 repair runs; x is reassigned at
                // each later checkpoint.
                var x = GetData.Data.getRateIsZero( "Repair2018(start)", false);
                //added code to repair orpaned field names
                sw[modIndex].Start();
                result += RepairFieldNames2018();
                modules.Add("RepairFieldNames2018(" +
                    result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;

                //added code 4.0 updates to field restrictions
                sw[modIndex].Start();
                result += RepairRestrictions2018();
                modules.Add("RepairRestrictions2018(" + result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;
                x = GetData.Data.getRateIsZero("Repair2018(Names & Restrictions)", false);

                //added code 4.0 updates to field name manure acres moved here from fields 2018
                sw[modIndex].Start();
                result += RepairNoManureAcres2018();
                modules.Add("RepairNoManureAcres2018(" +
                    result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;
                // Recorded after the first three steps but before the daily log and application
                // acre steps, so 64 stays set even if one of the last two steps throws.
                SetVersionRepaired(64);
                x = GetData.Data.getRateIsZero("Repair2018(NoManureAcres)", false);

                //added code 4.0 updates to daily log acres
                sw[modIndex].Start();
                result += RepairDailyLogAcres();
                modules.Add("RepairDailyLogAcres(" +
                    result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;
                x = GetData.Data.getRateIsZero("Repair2018(DailyLogAcres)", false);


                //added code changed application actual acres from boolean to int cast to 1 or 0
                sw[modIndex].Start();
                // Uses the overload with no arguments, unlike the three-flag call in Repair2016.
                result += RepairApplicationAcres();
                modules.Add("RepairApplicationAcres(" +
                    result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;
                x = GetData.Data.getRateIsZero("end::Repair2018(ApplicationAcres)", false);
            }
            catch (Exception ex)
            {
                // The source label ends in 2018a. Only the message is logged, and result keeps
                // whatever was summed before the throw.
                WriteToSysLog(ex.Message, "Repair Database (2018a)",
                    SnapSyslog.Log.Error);
            }
            return result;
        }

        /// <summary>
        /// Runs eight timed steps in a fixed order: selected crop names, MRTN, fields, field plans,
        /// rotations, model results, manure analysis and nutrient names. It returns their summed
        /// counts, and each label shows the running total as in Repair2017. header is used as the
        /// log source, and 128 is recorded only after all eight steps succeed.
        /// </summary>
        int Repair2019(int major, ref List<string> modules, ref List<System.Diagnostics.Stopwatch> sw, ref int modIndex)
        {
            string header = "DatabaseMaint::RepairDatabase Repair2019()";
            int result = 0;
            try
            {
                //added code to repair Feb Corn Silage names for selectedcrop names
                sw[modIndex].Start();
                result += RepairSelectedCropNames2019();
                modules.Add("RepairSelectedCropNames2019(" +
                    result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;

                //added code to repair File MRTN orphans
                sw[modIndex].Start();
                result += RepairMRTN2019();
                modules.Add("RepairMRTN2019(" +
                    result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;


                //added code Field Tile size and drainageClass shect
                sw[modIndex].Start();
                result += RepairFields2019();
                modules.Add("RepairFields2019(" +
                    result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;


                //added code FieldPlans isDefaut slope and RepairSpreaders
                sw[modIndex].Start();
                result += RepairFieldPlans2019();
                modules.Add("RepairFieldPlans2019(" +
                    result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;


                //added code to repair variety and field rotation MultipleCropsfields
                //also repair Rotation modes
                sw[modIndex].Start();
                result += RepairRotations2019();
                modules.Add("RepairRotations2019(" + result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;


                //added code to repair Results and ResultsSummary file Protocol Naming
                sw[modIndex].Start();
                result += RepairModelResults2019();
                modules.Add("RepairModelResults2019(" + result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;

                sw[modIndex].Start();
                // The label drops the 2019 suffix of the routine name, so a log entry reading
                // RepairManureAnalysis matches RepairManureAnalysis2019.
                result += RepairManureAnalysis2019();
                modules.Add("RepairManureAnalysis(" + result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;


                sw[modIndex].Start();
                result += RepairNutrientNames2019();
                modules.Add("RepairNutrientNames2019(" + result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;

                SetVersionRepaired(128);
            }
            catch (Exception ex)
            {
                WriteToSysLog(ex.Message, header,
                    SnapSyslog.Log.Error);
            }
            return result;
        }

        /// <summary>
        /// Runs four timed steps: conduit names, N restrictions, silurian restriction keys and
        /// yield goals. It records 256 only if all four complete. The first step assigns to result
        /// rather than adding to it, which has the same effect because result starts at 0.
        /// </summary>
        int Repair2020(int major, ref List<string> modules, ref List<System.Diagnostics.Stopwatch> sw, ref int modIndex)
        {
            string header = "DatabaseMaint::RepairDatabase Repair2020()";
            int result = 0;
            try
            {
                sw[modIndex].Start();
                result = RepairWinterConduitNames2020();
                modules.Add("RepairWinterConduitNames2020(" + result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;


                sw[modIndex].Start();
                result += RepairFieldRestrictionsNRestriction2020();
                modules.Add("RepairFieldRestrictionsNRestriction2020("+
                    result.ToString() +")");
                sw[modIndex].Stop();
                modIndex++;

                sw[modIndex].Start();
                result += RepairFieldRestrictionsSilurian2020();
                modules.Add("RepairFieldRestrictionsSilurian2020(" + result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;

                sw[modIndex].Start();
                result += RepairYieldGoal2020();
                modules.Add("RepairYieldGoal2020(" + result.ToString() + ")");
                sw[modIndex].Stop();
                modIndex++;

                SetVersionRepaired(256);
            }
            catch (Exception ex)
            {
                WriteToSysLog(ex.Message, header,
                    SnapSyslog.Log.Error);
            }
            return result;
        }

        /// <summary>
        /// Renames map restriction conduits whose name still carries a distance that
        /// DistanceToField has exceeded. Three groups are handled: code 8 beyond 8; code 4 beyond
        /// 100 on a CAFO farm or beyond 50 otherwise; and code 5 beyond 100. Each matching name is
        /// rebuilt as the feature string for its code in parentheses, and then the matching " N ft"
        /// text is removed from that rebuilt string. The returned count covers the code 8 group,
        /// the non-CAFO code 4 group and the code 5 group, and nothing is saved here.
        /// </summary>
        int RepairWinterConduitNames2020()
        {
            int result = 0;
            // The name test is a substring match on " 8", so for example a row with
            // DistanceToField 10 and a name containing " 8 ft" qualifies.
            var fr = DataAccess.Data.mapRestrictionsList.FindAll(m => m.RestrictionCode.Equals(8) && m.DistanceToField > 8 && m.ConduitName.Contains(" 8"));
            foreach (var item in fr)
            {

                item.ConduitName = "(" + SnapLists.Data.MapRestrictionFeaturesStr[item.RestrictionCode] + ")";
                // Replace runs on the rebuilt name, not the old one, so it changes something only
                // if the feature string itself contains " 8 ft".
                item.ConduitName = item.ConduitName.Replace(" 8 ft", "");
            }
            result += fr.Count;

            // getCurrentFarm must return a farm here, because IsCafo is read directly to choose
            // between the 100 and 50 thresholds for code 4.
            if (GetData.Data.getCurrentFarm().IsCafo)
            {
                fr = DataAccess.Data.mapRestrictionsList.FindAll(m => m.RestrictionCode.Equals(4) && m.DistanceToField > 100 && m.ConduitName.Contains(" 100"));
                foreach (var item in fr)
                {

                    item.ConduitName = "(" + SnapLists.Data.MapRestrictionFeaturesStr[item.RestrictionCode] + ")";
                    item.ConduitName = item.ConduitName.Replace(" 100 ft", "");
                }
            }
            else
            {
                fr = DataAccess.Data.mapRestrictionsList.FindAll(m => m.RestrictionCode.Equals(4) && m.DistanceToField > 50 && m.ConduitName.Contains(" 50"));
                foreach (var item in fr)
                {

                    item.ConduitName = "(" + SnapLists.Data.MapRestrictionFeaturesStr[item.RestrictionCode] + ")";
                    item.ConduitName = item.ConduitName.Replace(" 50 ft", "");
                }
                result += fr.Count;
            }

            // Code 5 uses the 100 threshold whatever the farm type.
            fr = DataAccess.Data.mapRestrictionsList.FindAll(m => m.RestrictionCode.Equals(5) && m.DistanceToField > 100 && m.ConduitName.Contains(" 100"));
            foreach (var item in fr)
            {

                item.ConduitName = "(" + SnapLists.Data.MapRestrictionFeaturesStr[item.RestrictionCode] + ")";
                item.ConduitName = item.ConduitName.Replace(" 100 ft", "");
            }
            result += fr.Count;
            return result;
        }

        /// <summary>
        /// Recomputes spreadable acres for each fertilizer application with AcresCode above 0 and
        /// flags the field plan when anything moved. The old TotalApplied, AppliedAcres and Rate
        /// are kept first, getDefaultSpreadableAcres updates the item, and d becomes the largest
        /// absolute change of the three; a total going from 100 to 90 gives d = 10. The plan is
        /// flagged when the call reports success or d exceeds 0.1, which sets keys 4, 16 and 1 in
        /// InvalidModel and collects one log line. FertilizerApps is saved even when nothing was
        /// flagged.
        /// </summary>
        int RepairFertilizerApps2020()
        {
            int result = 0;
            // Scratch string passed by reference to every SetMaskKey call; this method does not
            // read its value.
            string key = "";
            string logStr = "";
            var fa = DataAccess.Data.FertilizerAppsList.FindAll(f=>f.AcresCode > 0);
            for (int i = 0; i < fa.Count; i++)
            {
                var item = fa[i];
                double total = item.TotalApplied;
                double appliedAcres = item.AppliedAcres;
                double rate = item.Rate;
                var f = GetData.Data.getFieldByID(item.farmID, item.fieldID);
                // item is passed by ref, so the values read right after the call are the ones it
                // left, and comparing them with the saved copies measures the change.
                bool success = GetData.Data.getDefaultSpreadableAcres(f, ref item);
                double d = Math.Max(Math.Abs(total - item.TotalApplied), Math.Abs(appliedAcres - item.AppliedAcres));
                d = Math.Max(d, Math.Abs(rate - item.Rate));
                if (success || d > .1)
                {
                    var fp = GetData.Data.getFieldPlans(item.farmID,item.fieldID);
                    // The keys are set one at a time, and each call returns the updated mask,
                    // which the next call builds on.
                    fp.InvalidModel = SnapMath.SetMaskKey(fp.InvalidModel,
                        4, true, ref key);
                    fp.InvalidModel = SnapMath.SetMaskKey(fp.InvalidModel,
                        16, true, ref key);
                    fp.InvalidModel = SnapMath.SetMaskKey(fp.InvalidModel,
                        1, true, ref key);
                    result++;

                    // Falls back to the numeric Incorp value when the spread method lookup has no
                    // entry for it.
                    string txt = item.Incorp.ToString();
                    if(SnapLists.Data.SpreadMethodFertilizerStr.ContainsKey(item.Incorp))
                    {
                        txt = SnapLists.Data.SpreadMethodFertilizerStr[item.Incorp];
                    }
                    // app.Acres is the recomputed AppliedAcres and acres is the value from before
                    // the call, so the line shows the old and new acres side by side.
                    logStr += f.Name + ": year=" + item.CropYear.ToString() + "; app.AcresCode=" + item.AcresCode.ToString() + "; app.Acres=" +
                        item.AppliedAcres.ToString() + "; acres=" + appliedAcres.ToString() + "; " + 
                        txt + "\r\n";
                }
            }
            // All collected lines go into one Info entry, which is written only when at least one
            // application was flagged.
            if(!string.IsNullOrWhiteSpace(logStr))
            {
                SnapSyslog.Log.WriteEntry(logStr, "DatabaseMaint::RepairDatabase RepairFertilizerApps2020()", SnapSyslog.Log.Verbosity,
                    SnapSyslog.Log.Info);
            }
            DataAccess.Data.Save(typeof(DEDB.FertilizerApps), false);

            return result;
        }

        /// <summary>
        /// Lets UpdateNRestrictions process each field restriction, and when it returns true, sets
        /// keys 4, 16 and 8 in that field plan's InvalidModel. result counts the true returns, not
        /// plans, so a plan with two such restrictions adds 2. The plan is looked up for every
        /// restriction before the call, and nothing is saved here.
        /// </summary>
        int RepairFieldRestrictionsNRestriction2020()
        {
            int result = 0;
            foreach (var fr in DataAccess.Data.FieldRestrictionsList)
            {
                var fp = GetData.Data.getFieldPlans(fr.farmID, fr.fieldID);
                if (UpdateData.Data.UpdateNRestrictions(null, fr))
                {
                    fp.InvalidModel |= 4;//991
                    fp.InvalidModel |= 16;//449
                    fp.InvalidModel |= 8;//300
                    result++;
                }
            }
            return result;
        }

        /// <summary>
        /// Clears restriction mask keys on every field restriction whose RestrictionMask590 is zero
        /// or more, and sets keys 4, 16 and 8 in the field plan's InvalidModel each time a key is
        /// cleared. On a CAFO farm, key 16 is cleared from both masks when set in either mask. Key
        /// 4 is cleared from both when set in the 590 mask only, and key 256 is cleared from the
        /// 590 mask when set, so one row can add up to 3. Nothing is saved here.
        /// </summary>
        int RepairFieldRestrictionsSilurian2020()
        {
            string key = "";
            int result = 0;
            int theKey = 0;
            var farm = GetData.Data.getCurrentFarm();

            List<DEDB.FieldRestrictions> fieldRest = new List<DEDB.FieldRestrictions>();
            theKey = 0;
            if (farm.IsCafo)
            {
                // Restrictions with a negative RestrictionMask590 are left untouched in both
                // branches.
                foreach (var item in DataAccess.Data.FieldRestrictionsList.FindAll(
                    x => x.RestrictionMask590 >= 0))
                {
                    DEDB.FieldPlans fp = GetData.Data.getFieldPlans(item.farmID,
                        item.fieldID);
                    theKey = 16;
                    // For example, a row with key 16 set only in RestrictionMaskCafo still has it
                    // cleared in both masks and adds 1.
                    if (SnapMath.isMaskKeySet(item.RestrictionMask590, theKey) ||
                    SnapMath.isMaskKeySet(item.RestrictionMaskCafo, theKey))
                    {
                        item.RestrictionMaskCafo = SnapMath.SetMaskKey(item.RestrictionMaskCafo,
                        theKey, false, ref key);
                        item.RestrictionMask590 = SnapMath.SetMaskKey(item.RestrictionMask590,
                        theKey, false, ref key);
                        fp.InvalidModel |= 4;//991
                        fp.InvalidModel |= 16;//449
                        fp.InvalidModel |= 8;//300
                        result++;
                    }
                    theKey = 4;
                    // A key 4 set in both masks is left in place; only a key 4 set in the 590 mask
                    // alone is cleared.
                    if (SnapMath.isMaskKeySet(item.RestrictionMask590, theKey) &&
                        !SnapMath.isMaskKeySet(item.RestrictionMaskCafo, theKey))
                    {
                        item.RestrictionMaskCafo = SnapMath.SetMaskKey(item.RestrictionMaskCafo,
                        theKey, false, ref key);
                        item.RestrictionMask590 = SnapMath.SetMaskKey(item.RestrictionMask590,
                        theKey, false, ref key);
                        fp.InvalidModel |= 4;//991
                        fp.InvalidModel |= 16;//449
                        fp.InvalidModel |= 8;//300
                        result++;
                    }

                    theKey = 256;
                    if (SnapMath.isMaskKeySet(item.RestrictionMask590, theKey))
                    {
                        item.RestrictionMask590 = SnapMath.SetMaskKey(item.RestrictionMask590,
                        theKey, false, ref key);
                        fp.InvalidModel |= 4;//991
                        fp.InvalidModel |= 16;//449
                        fp.InvalidModel |= 8;//300
                        result++;
                    }
                }
            }
            else
            {
                // The non-CAFO branch clears key 256 without checking it first, so the count
                // equals the number of rows matched, whether the key was set or not.
                theKey = 256;
                foreach (var item in DataAccess.Data.FieldRestrictionsList.FindAll(
                    x => x.RestrictionMask590 >= 0))
                {
                    DEDB.FieldPlans fp = GetData.Data.getFieldPlans(item.farmID,
                        item.fieldID);
                    item.RestrictionMask590 = SnapMath.SetMaskKey(item.RestrictionMask590,
                    theKey, false, ref key);
                    fp.InvalidModel |= 4;//991
                    fp.InvalidModel |= 16;//449
                    fp.InvalidModel |= 8;//300
                    result++;
                }
            }

            return result;
        }

        #region fixYieldGoals
        /// <summary>
        /// Replaces the 191-220 corn grain yield goal prefix with 191-210 in crop years from 2013
        /// on and in all rotation rows, matching the crop name case-insensitively. Each changed row
        /// adds 1. Both tables are saved once if any row changed, even when a later row threw and
        /// was logged. The count becomes the starting value of the total in RepairYieldGoal2020.
        /// </summary>
        int RepairCornGrainYield2020()
        {
            string header = "DatabaseMaint::RepairDatabase RepairCornGrainYield2020()";
            int repaired = 0;
            try
            {
                foreach (DEDB.CropYears cy in DataAccess.Data.CropYearsList.FindAll(f =>
                    f.CropName.Equals("Corn grain", StringComparison.OrdinalIgnoreCase) &&
                    f.CropYear >= 2013 &&
                    f.YieldGoal.StartsWith("191-220")))
                {
                    cy.YieldGoal = cy.YieldGoal.Replace("191-220","191-210");
                    repaired++;
                }
                // Rotation rows have no crop year filter, so every corn grain rotation with the
                // old prefix is changed.
                foreach (var rot in DataAccess.Data.RotationDataList.FindAll(f =>
                    f.Crop.Equals("Corn grain", StringComparison.OrdinalIgnoreCase) &&
                    f.YieldGoal.StartsWith("191-220")))
                {
                    rot.YieldGoal = rot.YieldGoal.Replace("191-220", "191-210");
                    repaired++;
                }
            }
            catch (Exception ex)
            {
                WriteToSysLog("repair Corn grain yield goals\r\n" + ex.Message, header,
                    SnapSyslog.Log.Error);
            }
            // Save runs after the try, so rows changed before an exception are still written.
            if(repaired > 0)
            {
                DataAccess.Data.Save(typeof(DEDB.RotationData), false);
                DataAccess.Data.Save(typeof(DEDB.CropYears), false);
            }
            return repaired;
        }

        /// <summary>
        /// Moves crop year yield goals that match no lookup entry onto one that does. After the
        /// corn grain repair, crop years from 2013 on are checked against
        /// CropData_YieldGoals2013List, and earlier years against CropData_YieldGoalsList. In each
        /// pass, a goal not found exactly is split at '-' and replaced by the first lookup entry
        /// for the same crop whose goal starts with the part before the dash. Goals containing '/'
        /// are skipped in both passes, and the combined count is logged as a warning and saved when
        /// above 0.
        /// </summary>
        int RepairYieldGoal2020()
        {
            int repairEarly = RepairCornGrainYield2020();
            var maxRepaired = 0;
            List<string> yeildsList = new List<string>();
            // The lookup's goals are copied into a string list used only for exact-match tests
            // against each crop year.
            LookupDataAccess.Data.CropData_YieldGoals2013List.ForEach(y => yeildsList.Add(y.YieldGoal));
            yeildsList.Sort();

            // 2013+ yield goal types  "######-##" 
            List<DEDB.CropYears> cropYears = DataAccess.Data.CropYearsList.FindAll(c => 
                c.CropYear >= 2013 && !c.YieldGoal.Contains("/") && yeildsList.FindIndex(y =>
                y.Equals(c.YieldGoal)) < 0);
            if(cropYears.Count > 0)
            {
                foreach(var cy in cropYears)
                {
                    // For example, a goal of 151-175 not found in the list gives parts[0] = 151,
                    // and the first lookup entry for that crop starting with 151 replaces it. A
                    // goal with no dash keeps its whole text as parts[0], and the crop name match
                    // here is case-sensitive.
                    string[] parts = cy.YieldGoal.Split('-');
                    if(parts.Length > 0)
                    {
                        var newYG = LookupDataAccess.Data.CropData_YieldGoals2013List.Find(y => y.cropName.Equals(cy.CropName)
                        && y.YieldGoal.StartsWith(parts[0]));
                        if(newYG != null)
                        {
                            cy.YieldGoal = newYG.YieldGoal;
                            // Fixes from 2013 on are added to repairEarly, which already holds the
                            // corn grain count, so they are reported together.
                            repairEarly++;
                        }
                    }    
                }
            }

            // pre-2013 yield goals types "####/##" converted to "#### Bu/acre"
            yeildsList.Clear();
            // Both working lists are reset so the second pass uses only the pre-2013 lookup values
            // and crop years.
            cropYears.Clear();
            LookupDataAccess.Data.CropData_YieldGoalsList.ForEach(y => yeildsList.Add(y.YieldGoal));
            yeildsList.Sort();
            cropYears = DataAccess.Data.CropYearsList.FindAll(c =>
                c.CropYear < 2013 && !c.YieldGoal.Contains("/") && yeildsList.FindIndex(y =>
                y.Equals(c.YieldGoal)) < 0);
            if (cropYears.Count > 0)
            {
                // Ordering by year and then crop only sets the order in which rows are visited;
                // each replacement depends only on that row's own crop name and prefix.
                cropYears = cropYears.OrderBy(o => o.CropYear).ThenBy(o=>o.CropName).ToList();
                List<DEDB.CropYears> oldYG = new List<DEDB.CropYears>();
                foreach (var cy in cropYears)
                {
                    string[] parts = cy.YieldGoal.Split('-');
                    if (parts.Length > 0)
                    {
                        var newYG = LookupDataAccess.Data.CropData_YieldGoalsList.Find(y => y.cropName.Equals(cy.CropName)
                        && y.YieldGoal.StartsWith(parts[0]));
                        if (newYG != null)
                        {
                            cy.YieldGoal = newYG.YieldGoal;
                            // Pre-2013 fixes are counted separately so the log entry can report
                            // them.
                            maxRepaired++;
                        }
                    }
                }
            }

            var a = repairEarly + maxRepaired;
            if (a > 0)
            {
                // For example, 3 corn grain rows, 2 rows from 2013 on and 1 pre-2013 row give
                // "Repaired 6 YieldGoals - 1 were pre-2013."
                string txt = "Repaired " + a.ToString() + " YieldGoals";
                if (maxRepaired > 0)
                {
                    txt += " - " + maxRepaired.ToString() + " were pre-2013";
                }
                Logging.Syslog.Log.WriteEntry(txt + ".", "DatabaseMaint::RepairDatabase RepairYieldGoal2020()",
                    Logging.Syslog.Log.Warning);
                // Saves CropYears once for both passes; RepairCornGrainYield2020 has already saved
                // its own changes.
                DataAccess.Data.Save(typeof(DEDB.CropYears), false);
            }
            return a;
        }
        #endregion

        #region updateApplicationAcres v4.07
        /// <summary>
        /// Marks every nutrient, fertilizer and lime application from crop years before 2018 as
        /// actual, then saves all data with Save(false). result is never increased, so the method
        /// returns 0 however many rows change.
        /// </summary>
        int RepairPre2018ApplicationAcres()
        {
            int result = 0;
            DataAccess.Data.NutrientAppsList.FindAll(a => a.CropYear < 2018).ForEach(delegate (DEDB.NutrientApps m)
            {
                m.IsActual = true;
            });
            DataAccess.Data.FertilizerAppsList.FindAll(a => a.CropYear < 2018).ForEach(delegate (DEDB.FertilizerApps m)
            {
                m.IsActual = true;
            });
            DataAccess.Data.LimeAppsList.FindAll(a => a.CropYear < 2018).ForEach(delegate (DEDB.LimeApps m)
            {
                m.IsActual = true;
            });

            DataAccess.Data.Save(false);
            return result;
        }
        #endregion
    }
}
