/*
 * Recomputes the acreage-derived values of nutrient, fertilizer and lime applications (applied
 * acres, percent of field, per-field rate and total applied) and marks the affected field plans
 * invalid. The two public entry points work on one field or on every field. They select planned
 * applications whose applied acres no longer equal the field's spreadable acres, and actual
 * applications with nonzero acres and rate, then hand each list to a per-type planned or actual
 * refresh. Each refresh edits the applications in place, collects the distinct IDs of fields whose
 * values moved beyond a small tolerance, and sets invalid-plan bits on those fields' plans through
 * InvalidateFieldPlan; it returns how many fields it collected. The nutrient and fertilizer
 * planned refreshes and the fertilizer actual refresh save only when filter is true, while the
 * lime planned refresh and the nutrient actual refresh save whenever a field changed.
 */
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.Abstract;

namespace SnapPlus
{

    public partial class UpdateData : AbstractSnapPlus
    {

        /// <summary>
        /// В†. Handle any zero-dimension applications that have been overlooked.
        /// Refresh all applications that are zero-dimension.
        /// </summary>
        public int RefreshSpreadablePlannedActualRates(Fields field)
        {
            int count = 0;
            if (!GetData.Data.isDatabaseActive()) return count;       // no database = nothing to refresh. Called on form close.
            // A null field or an empty field ID returns 0 before any application list is read.
            if (field == null || field.ID.Equals(Guid.Empty)) return count;

            // Planned nutrient apps of this field are taken only when AppliedAcres is not exactly
            // equal to the spreadable acres; with filter false the refresh uses this list as given
            // and does not save.
            List<NutrientApps> apps = DataAccess.Data.NutrientAppsList.FindAll(m =>
            {
                return m.fieldID.Equals(field.ID) && !m.IsActual && !m.AppliedAcres.Equals(GetData.Data.getSpreadableAcres(m));
            }).OrderBy(o=>o.AppliedAcres).ToList();
            // The refresh returns a count of distinct fields, not applications, so with every app
            // on one field each call here yields 0 or 1.
            int updatedCount = RefreshSpreadablePlannedRates(apps, false);

            apps = DataAccess.Data.NutrientAppsList.FindAll(m =>
            {
                // Actual apps with zero acres or zero rate are left out, so their stored percent,
                // rate and total are not recomputed by this method.
                return m.fieldID.Equals(field.ID) && m.IsActual && !m.AppliedAcres.Equals(0) && !m.AppliedRate.Equals(0);
            }).OrderBy(o => o.AppliedAcres).ToList();
            updatedCount += RefreshSpreadableActualRates(apps, false);

            // A field touched by both the planned and the actual refresh adds 2 to count; count
            // serves as a change flag and as the return value.
            if (updatedCount > 0) count += updatedCount;

            List<FertilizerApps> fertapps = DataAccess.Data.FertilizerAppsList.FindAll(m =>
            {
                // Fertilizer and lime use the field ID and AcresCode form of getSpreadableAcres
                // rather than the per-application overload used for nutrients.
                return m.fieldID.Equals(field.ID) && !m.IsActual && !m.AppliedAcres.Equals(GetData.Data.getSpreadableAcres(m.fieldID, m.AcresCode));
            }).OrderBy(o => o.AppliedAcres).ToList();
            updatedCount = RefreshSpreadablePlannedRates(fertapps, false);

            fertapps = DataAccess.Data.FertilizerAppsList.FindAll(m =>
            {
                return m.fieldID.Equals(field.ID) && m.IsActual && !m.AppliedAcres.Equals(0) && !m.AppliedRate.Equals(0);
            }).OrderBy(o => o.AppliedAcres).ToList();
            updatedCount += RefreshSpreadableActualRates(fertapps, false);

            if (updatedCount > 0) count += updatedCount;

            List<LimeApps> limeapps = DataAccess.Data.LimeAppsList.FindAll(m =>
            {
                return m.fieldID.Equals(field.ID) && !m.IsActual && !m.AppliedAcres.Equals(GetData.Data.getSpreadableAcres(m.fieldID, m.AcresCode));
            }).OrderBy(o => o.AppliedAcres).ToList();
            // The lime overloads take no filter flag; the planned one always re-filters the list
            // and saves FieldPlans and LimeApps itself when a field changed.
            updatedCount = RefreshSpreadablePlannedRates(limeapps);

            limeapps = DataAccess.Data.LimeAppsList.FindAll(m =>
            {
                return m.fieldID.Equals(field.ID) && m.IsActual && !m.AppliedAcres.Equals(0) && !m.AppliedRate.Equals(0);
            }).OrderBy(o => o.AppliedAcres).ToList();
            updatedCount += RefreshSpreadableActualRates(limeapps);

            if (updatedCount > 0) count += updatedCount;

            if (count > 0)
            {
                // The helpers already set these bits under the current farm's ID; this call sets
                // them again using the field's own farmID, and then the parameterless Save runs
                // because the planned helpers here were run with filter false.
                InvalidateFieldPlan(field.farmID, field.ID);

                DataAccess.Data.Save();
            }

            return count;
        }

        /// <summary>
        /// В†. Handle any zero-dimension applications that have been overlooked.
        /// Refresh all applications that are zero-dimension.
        /// </summary>
        public int RefreshSpreadablePlannedActualRates()
        {
            int count = 0;
            if (!GetData.Data.isDatabaseActive()) return count;       // no database = nothing to refresh. Called on form close.

            // Same selection as the per-field method but across all fields in the lists, so each
            // refresh can return more than one.
            List<NutrientApps> apps = DataAccess.Data.NutrientAppsList.FindAll(m =>
            {
                return !m.IsActual && !m.AppliedAcres.Equals(GetData.Data.getSpreadableAcres(m));
            }).OrderBy(o => o.AppliedAcres).ToList();

            int updatedCount = RefreshSpreadablePlannedRates(apps, false);

            apps = DataAccess.Data.NutrientAppsList.FindAll(m =>
            {
                return m.IsActual && !m.AppliedAcres.Equals(0) && !m.AppliedRate.Equals(0);
            }).OrderBy(o => o.AppliedAcres).ToList();

            updatedCount += RefreshSpreadableActualRates(apps, false);

            // Field plans are saved after each application type whenever a plan was invalidated,
            // since the planned refreshes called with filter false save nothing themselves.
            if (updatedCount > 0) DataAccess.Data.Save(typeof(FieldPlans));

            count += updatedCount;

            List<FertilizerApps> fertapps = DataAccess.Data.FertilizerAppsList.FindAll(m =>
            {
                return !m.IsActual && !m.AppliedAcres.Equals(GetData.Data.getSpreadableAcres(m.fieldID, m.AcresCode));
            }).OrderBy(o => o.AppliedAcres).ToList();
            updatedCount = RefreshSpreadablePlannedRates(fertapps, false);

            fertapps = DataAccess.Data.FertilizerAppsList.FindAll(m =>
            {
                return m.IsActual && !m.AppliedAcres.Equals(0) && !m.AppliedRate.Equals(0);
            }).OrderBy(o => o.AppliedAcres).ToList();
            updatedCount += RefreshSpreadableActualRates(fertapps, false);

            if (updatedCount > 0) DataAccess.Data.Save(typeof(FieldPlans));

            count += updatedCount;

            List<LimeApps> limeapps = DataAccess.Data.LimeAppsList.FindAll(m =>
            {
                return !m.IsActual && !m.AppliedAcres.Equals(GetData.Data.getSpreadableAcres(m.fieldID, m.AcresCode));
            }).OrderBy(o => o.AppliedAcres).ToList();
            updatedCount = RefreshSpreadablePlannedRates(limeapps);

            limeapps = DataAccess.Data.LimeAppsList.FindAll(m =>
            {
                return m.IsActual && !m.AppliedAcres.Equals(0) && !m.AppliedRate.Equals(0);
            }).OrderBy(o => o.AppliedAcres).ToList();
            updatedCount += RefreshSpreadableActualRates(limeapps);

            if (updatedCount > 0) DataAccess.Data.Save(typeof(FieldPlans));

            count += updatedCount;

            // A positive result from getFieldPlansInvalid(0) forces the final full save even when
            // no application changed in this run.
            int invalidModelCount = GetData.Data.getFieldPlansInvalid(0);
            if (count > 0 || invalidModelCount > 0) DataAccess.Data.Save();

            return count;
        }

        /// <summary>
        /// Sets the PrePlantApps, PostHarvestApps and AnyInvalidType bits in the plan's
        /// InvalidModel mask and returns the new mask. It does not save, so callers must save
        /// FieldPlans for the change to persist; the log text filled by SetMaskKey is discarded.
        /// </summary>
        int InvalidateFieldPlan(Guid farmID, Guid fieldID)
        {
            FieldPlans plan = GetData.Data.getFieldPlans(farmID, fieldID);
            var log = "";
            // Each SetMaskKey call is given the mask produced by the previous one, so the three
            // bits accumulate on the same value.
            plan.InvalidModel = SnapMath.SetMaskKey(plan.InvalidModel, (int)PlansLib.FieldPlannedLib.InvalidAction.PrePlantApps, true, ref log);
            plan.InvalidModel = SnapMath.SetMaskKey(plan.InvalidModel, (int)PlansLib.FieldPlannedLib.InvalidAction.PostHarvestApps, true, ref log);
            plan.InvalidModel = SnapMath.SetMaskKey(plan.InvalidModel, (int)PlansLib.FieldPlannedLib.InvalidAction.AnyInvalidType, true, ref log);

            return plan.InvalidModel;
        }

        /// <summary>
        /// В†. Handle any zero-dimension applications that have been overlooked.
        /// Refresh all applications that are zero-dimension.
        /// </summary>
        /// <returns>Number of field plan records affected</returns>
        public int RefreshSpreadablePlannedRates(List<NutrientApps> apps, bool filter)
        {
            // Distinct IDs of fields whose planned applications moved; its Count is the return
            // value and decides invalidation and saving.
            List<Guid> fieldPlanIDsNeedsRefreshing = new List<Guid>();
            // Plans are invalidated under the current farm's ID, not under each application's own
            // farmID.
            Guid farmID = GetData.Data.getCurrentFarmID();

            // With filter true the callers' selection is repeated here, so this method can be
            // given an unfiltered list.
            if (filter) apps = apps.FindAll(m =>
            {
                return !m.IsActual && !m.AppliedAcres.Equals(GetData.Data.getSpreadableAcres(m));
            }).OrderBy(o => o.AppliedAcres).ToList();

            string log = "";
            bool isLogging = false;
            List<string> logcontent = new List<string>();
            logcontent.Add(log);
            foreach (NutrientApps app in apps)
            {
                #region fix applied acres < 0.001
                // Values below 0.001, negatives included, are snapped to zero before any derived
                // value is computed.
                if (app.AppliedAcres < .001) app.AppliedAcres = 0;
                #endregion fix applied acres < 0.001

                #region fix spreadable acres for non-overridden applications
                // Only applications that are not IsActive get their acres reset to spreadable
                // acres; active ones keep their AppliedAcres and only have percent, rate and total
                // recomputed below.
                if (!app.IsActive)   // default, unselected rate
                {
                    double spreadableAcres = GetData.Data.getSpreadableAcres(app);
                    // A gap above 0.01 acre marks the field for invalidation, but AppliedAcres is
                    // overwritten below even for smaller gaps, so tiny drift is corrected without
                    // invalidating the plan.
                    if (Math.Abs(app.AppliedAcres - spreadableAcres) > 0.01)
                    {
                        // FindIndex returning -1 means the field is not yet listed, which keeps
                        // each field ID in the list once.
                        if (fieldPlanIDsNeedsRefreshing.FindIndex(p => p.Equals(app.fieldID)).Equals(-1)) fieldPlanIDsNeedsRefreshing.Add(app.fieldID);
                        // A failure while building a log row is written to the syslog and does not
                        // stop the refresh.
                        try
                        {
                            if (isLogging)
                            {
                                bool isPracticeC = GetData.Data.isPracticeC_Valid(app);
                                Fields field = GetData.Data.getFieldByID(app.farmID, app.fieldID);
                                // Each row is comma-separated, so commas in the field name become
                                // semicolons to keep the column count fixed; this branch runs only
                                // while isLogging is true.
                                log = field.Name.Replace(",", ";") + ", " + app.CropYear.ToString() + ", " + app.AppliedAcres.ToString() + ", " + spreadableAcres.ToString() + ", " + app.AcresCode.ToString() + ", " + Lists.Data.SelectedAcresOptionsStr[app.AcresCode] + ", " + app.Season + ", " + isPracticeC.ToString();
                                logcontent.Add(log);
                            }
                        }
                        catch (Exception ex) { Log.WriteEntry(ex.Message, "DAL::UpdateData RefreshSpreadablePlannedRates()", Log.Error); }
                    }
                    app.AppliedAcres = spreadableAcres;
                }
                #endregion fix spreadable acres for non-overridden applications

                #region calc PercentOfField, Rate
                // Example: 40 farmed acres and 30 applied acres at AppliedRate 100 give
                // percentField 0.75, PercentOfField 75, Rate 75 and TotalApplied 3000. With no
                // farmed acres, percent and Rate stay 0, unlike fertilizer and lime, which use 100
                // percent.
                double farmedAcres = GetData.Data.getFarmedAcres(app.fieldID);
                double percentField = 0;
                if (farmedAcres > 0) percentField = app.AppliedAcres / farmedAcres;
                app.PercentOfField = percentField * 100;
                app.Rate = app.AppliedRate * percentField;
                app.TotalApplied = Math.Round(app.AppliedRate * app.AppliedAcres, 4, MidpointRounding.AwayFromZero);
                #endregion calc PercentOfField, Rate

                // IsDirty is cleared for every processed app, whether or not any of its values
                // changed.
                app.IsDirty = false;
            }

            // Rows are sorted before the header is inserted at index 0, so the header stays on
            // top; rows are then joined with CRLF.
            if (isLogging && logcontent.Count > 0)
            {
                logcontent.Sort();
                log = "FieldName, Crop year, Applied Acres, Acres, Acres Code, Selected, Season, IsPractice C";
                logcontent.Insert(0, log);
                log = "";
                foreach (string line in logcontent) log += line + "\r\n";
            }

            // Invalidation runs after the loop, once per distinct field, so a field with many
            // moved apps is marked only once.
            foreach (Guid fieldID in fieldPlanIDsNeedsRefreshing) InvalidateFieldPlan(farmID, fieldID);

            // Saving depends on filter; callers passing false must save FieldPlans and
            // NutrientApps themselves.
            if (filter && fieldPlanIDsNeedsRefreshing.Count > 0)
            {
                //  Invalidate: Nutrient Applications will change:
                //  apps - RefreshSpreadablePlannedRates(List<NutrientApps> apps)
                DataAccess.Data.Save(typeof(FieldPlans));
                DataAccess.Data.Save(typeof(NutrientApps));
            }

            return fieldPlanIDsNeedsRefreshing.Count;
        }

        /// <summary>
        /// В†. Handle any zero-dimension applications that have been overlooked.
        /// Refresh all applications that are zero-dimension.
        /// </summary>
        /// <returns>Number of field plan records affected</returns>
        public int RefreshSpreadablePlannedRates(List<FertilizerApps> apps, bool filter)
        {
            List<Guid> fieldPlanIDsNeedsRefreshing = new List<Guid>();
            Guid farmID = GetData.Data.getCurrentFarmID();

            if (filter) apps = apps.FindAll(m =>
            {
                return !m.IsActual && !m.AppliedAcres.Equals(GetData.Data.getSpreadableAcres(m.fieldID, m.AcresCode));
            }).OrderBy(o => o.AppliedAcres).ToList();

            // Unlike the nutrient version, every application in the list is reset to spreadable
            // acres, whether or not it is active.
            foreach (FertilizerApps app in apps)
            {
                double spreadableAcres = GetData.Data.getSpreadableAcres(app.fieldID, app.AcresCode);
                // For AcresCode above 0, spreadable acres come from getDefaultSpreadableAcres run
                // on a fresh FertilizerApps filled from the app, and only that object's
                // AppliedAcres is read back.
                if (app.AcresCode > 0)
                {
                    Fields field = GetData.Data.getFieldByID(app.farmID, app.fieldID);
                    FertilizerApps condFert = new FertilizerApps();
                    Classes.CopyTo(app, condFert);
                    GetData.Data.getDefaultSpreadableAcres(field, ref condFert);
                    spreadableAcres = condFert.AppliedAcres;
                }
                double farmedAcres = GetData.Data.getFarmedAcres(app.fieldID);
                #region fix spreadable acres for non-overridden applications
                double acresCheck = Math.Abs(app.AppliedAcres - spreadableAcres);
                // Fertilizer marks the field on a gap above 0.001 acre, tighter than the 0.01 used
                // for nutrients; AppliedAcres is overwritten either way.
                if (acresCheck > 0.001)     // 1.3.2. Deleted AcresCode <= 0  
                {
                    if (fieldPlanIDsNeedsRefreshing.FindIndex(p => p.Equals(app.fieldID)).Equals(-1)) fieldPlanIDsNeedsRefreshing.Add(app.fieldID);
                }
                app.AppliedAcres = spreadableAcres;
                #endregion fix spreadable acres for non-overridden applications
                // Example: 50 farmed acres, 20 spreadable acres and AppliedRate 150 give
                // PercentOfField 40, Rate 60 and TotalApplied 3000; with no farmed acres the app
                // counts as covering the whole field.
                if (farmedAcres > 0)
                {
                    app.PercentOfField = app.AppliedAcres / farmedAcres * 100;
                }
                else
                {
                    app.PercentOfField = 100;
                }
                #region calc PercentOfField, Rate
                app.Rate = app.AppliedRate * (app.PercentOfField/100);
                #endregion calc PercentOfField, Rate
                // TotalApplied uses the unscaled AppliedRate times AppliedAcres, rounded to four
                // decimals with midpoints away from zero.
                app.TotalApplied = Math.Round(app.AppliedRate * app.AppliedAcres, 4, MidpointRounding.AwayFromZero);
            }

            foreach (Guid fieldID in fieldPlanIDsNeedsRefreshing) InvalidateFieldPlan(farmID, fieldID);

            // Saving depends on filter; with false the caller must save FieldPlans and
            // FertilizerApps.
            if (filter && fieldPlanIDsNeedsRefreshing.Count > 0)
            {
                //  Invalidate: Nutrient Applications will change:
                //  apps - RefreshSpreadablePlannedRates(List<NutrientApps> apps)
                DataAccess.Data.Save(typeof(FieldPlans));
                DataAccess.Data.Save(typeof(FertilizerApps));
            }

            return fieldPlanIDsNeedsRefreshing.Count;
        }

        /// <summary>
        /// В†. Handle any zero-dimension applications that have been overlooked.
        /// Refresh all applications that are zero-dimension.
        /// </summary>
        /// <returns>Number of field plan records affected</returns>
        public int RefreshSpreadablePlannedRates(List<LimeApps> apps)
        {
            List<Guid> fieldPlanIDsNeedsRefreshing = new List<Guid>();
            Guid farmID = GetData.Data.getCurrentFarmID();

            // The passed list is filtered here, keeping planned ones whose applied acres differ
            // from their spreadable acres.
            apps = apps.FindAll(m =>
            {
                return !m.IsActual && !m.AppliedAcres.Equals(GetData.Data.getSpreadableAcres(m.fieldID, m.AcresCode));
            }).OrderBy(o => o.AppliedAcres).ToList();
            foreach (LimeApps app in apps)
            {
                // Lime always takes spreadable acres from the field and AcresCode; no default
                // spreadable-acres lookup is made, whatever the AcresCode.
                double spreadableAcres = GetData.Data.getSpreadableAcres(app.fieldID, app.AcresCode);
                double farmedAcres = GetData.Data.getFarmedAcres(app.fieldID);
                // The gap is measured before AppliedAcres is overwritten, so it still reflects the
                // old value when the field is marked below.
                double acresCheck = Math.Abs(app.AppliedAcres - spreadableAcres);

                #region calc PercentOfField, Rate
                // AppliedAcres is replaced with spreadable acres first, so PercentOfField, Rate
                // and TotalApplied all use the new spreadable acres.
                app.AppliedAcres = spreadableAcres;
                if (farmedAcres > 0)
                {
                    app.PercentOfField = app.AppliedAcres / farmedAcres * 100;
                }
                else
                {
                    // With no farmed acres PercentOfField is 100, so Rate equals AppliedRate.
                    app.PercentOfField = 100;
                }
                app.Rate = app.AppliedRate * (app.PercentOfField / 100);
                #endregion calc PercentOfField, Rate
                
                app.TotalApplied = Math.Round(app.AppliedRate * app.AppliedAcres, 4, MidpointRounding.AwayFromZero);
                #region fix spreadable acres for non-overridden applications
                // Because the list holds only exact mismatches, an app can be rewritten yet leave
                // its field unmarked when the gap is 0.001 acre or less.
                if (acresCheck > .001)  // 1.3.2. Deleted AcresCode <= 0  
                {
                    if (fieldPlanIDsNeedsRefreshing.FindIndex(p => p.Equals(app.fieldID)).Equals(-1)) fieldPlanIDsNeedsRefreshing.Add(app.fieldID);
                }
                #endregion fix spreadable acres for non-overridden applications
            }

            // Each listed field's plan gets the invalid bits once, after all apps have been
            // rewritten.
            foreach (Guid fieldID in fieldPlanIDsNeedsRefreshing) InvalidateFieldPlan(farmID, fieldID); 

            if (fieldPlanIDsNeedsRefreshing.Count > 0)  // Filter not used here
            {
                //  Invalidate: Nutrient Applications will change:
                //  apps - RefreshSpreadablePlannedRates(List<NutrientApps> apps)
                DataAccess.Data.Save(typeof(FieldPlans));
                DataAccess.Data.Save(typeof(LimeApps));
            }

            return fieldPlanIDsNeedsRefreshing.Count;
        }

        /// <summary>
        /// В†. handle zero applied acres for all Field Plan tables - refresh spreadable actual rates.
        /// Reset PercentOfField where PercentOfField / 100 * AppliedAcres < .01 
        /// Reset TotalApplied where AppliedAcres * AppliedRate < .01
        /// </summary>
        /// <returns>Number of field plan records affected</returns>
        public int RefreshSpreadableActualRates(List<NutrientApps> apps, bool filter)
        {
            List<Guid> fieldPlanIDsNeedsRefreshing = new List<Guid>();
            Guid farmID = GetData.Data.getCurrentFarmID();

            // The filter keeps only actual apps, so planned apps passed here with filter true are
            // dropped rather than refreshed.
            if (filter) apps = apps.FindAll(m =>  // (actual) apps with acres > 0 and rate > 0 for refreshing purpose
            {
                return m.IsActual &&
                       !m.AppliedAcres.Equals(0) && !m.AppliedRate.Equals(0);
            }).OrderBy(o => o.AppliedAcres).ToList();

            foreach (NutrientApps app in apps)
            {
                #region fix applied acres < 0.001
                if (app.AppliedAcres < .001) app.AppliedAcres = 0;
                #endregion fix applied acres < 0.001

                double farmArea = GetData.Data.getFarmedAcres(app.fieldID);
                // percentOfFarm starts as the expected coverage: the whole field, or half when
                // isPracticeC_Valid holds for the app.
                double percentOfFarm = 1;
                if (GetData.Data.isPracticeC_Valid(app)) percentOfFarm = 0.5;

                #region fix PercentOfField, Rate
                // An app already at 100 percent, or at 50 under Practice C, is left alone even if
                // its acres differ from the farmed area; any other percent is recomputed from
                // AppliedAcres over farmed acres, or 0 when there are none.
                if (Math.Abs(app.PercentOfField - (100 * percentOfFarm)) > .01)     // called when app.IsActiveRate is varied
                {
                    #region re-calculate Percent of Field/Rate(customization Rate)
                    percentOfFarm = 0;
                    if (farmArea > 0)
                        percentOfFarm = app.AppliedAcres / farmArea;
                    #endregion re-calculate Percent of Field/Rate(customization Rate)

                    // Both percent and rate must differ by more than 0.01 before either is
                    // written. Example: 80 farmed, 40 acres, stored PercentOfField 60, AppliedRate
                    // 200 and Rate 120 give percentOfFarm 0.5 and rate 100, so PercentOfField
                    // becomes 50 and Rate 100.
                    if (Math.Abs(app.PercentOfField / 100 - percentOfFarm) > .01)
                    {
                        double rate = app.AppliedRate * percentOfFarm;
                        if (Math.Abs(app.Rate - rate) > .01)
                        {
                            app.PercentOfField = percentOfFarm * 100;
                            app.Rate = app.AppliedRate * percentOfFarm;
                            /// Refreshing fieldplan is needed for dirty AppliedAcres of Estimated Actual Application
                            if (fieldPlanIDsNeedsRefreshing.FindIndex(p => p.Equals(app.fieldID)).Equals(-1)) fieldPlanIDsNeedsRefreshing.Add(app.fieldID);
                        }
                    }
                }
                #endregion fix PercentOfField, Rate

                #region fix TotalApplied
                // TotalApplied is checked apart from the percent block, against the unrounded
                // product with a 0.001 tolerance, so it is corrected even for apps at full
                // coverage.
                if (Math.Abs(app.TotalApplied - (app.AppliedAcres * app.AppliedRate)) > .001)     // called when app.IsActiveRate is varied
                {
                    app.TotalApplied = Math.Round(app.AppliedAcres * app.AppliedRate, 4, MidpointRounding.AwayFromZero);
                    /// Refreshing fieldplan is needed for dirty AppliedAcres of Estimated Actual Application
                    if (fieldPlanIDsNeedsRefreshing.FindIndex(p => p.Equals(app.fieldID)).Equals(-1)) fieldPlanIDsNeedsRefreshing.Add(app.fieldID);
                }
                #endregion fix TotalApplied
            }

            foreach (Guid fieldID in fieldPlanIDsNeedsRefreshing) InvalidateFieldPlan(farmID, fieldID);

            // Unlike the fertilizer actual refresh, this one saves whenever a field changed,
            // whatever filter was passed.
            if (fieldPlanIDsNeedsRefreshing.Count > 0)
            {
                //  Invalidate: Nutrient Applications will change:
                //  apps - RefreshSpreadablePlannedRates()
                DataAccess.Data.Save(typeof(FieldPlans));
                DataAccess.Data.Save(typeof(NutrientApps));
            }

            return fieldPlanIDsNeedsRefreshing.Count;
        }

        /// <summary>
        /// В†. handle zero applied acres for all Field Plan tables - refresh spreadable actual rates.
        /// Reset PercentOfField where PercentOfField / 100 * AppliedAcres < .01 
        /// Reset TotalApplied where AppliedAcres * AppliedRate < .01
        /// </summary>
        /// <returns>Number of field plan records affected</returns>
        public int RefreshSpreadableActualRates(List<FertilizerApps> apps, bool filter)
        {
            List<Guid> fieldPlanIDsNeedsRefreshing = new List<Guid>();
            Guid farmID = GetData.Data.getCurrentFarmID();

            if (filter) apps = apps.FindAll(m =>  // (actual) apps with acres > 0 and rate > 0 for refreshing purpose
            {
                return m.IsActual &&
                       !m.AppliedAcres.Equals(0) && !m.AppliedRate.Equals(0);
            }).OrderBy(o => o.AppliedAcres).ToList();

            foreach (FertilizerApps app in apps)
            {
                #region fix applied acres < 0.001
                // Acres below 0.001, negatives included, become zero before the defaults and
                // percent checks use them.
                if (app.AppliedAcres < .001) app.AppliedAcres = 0;
                #endregion fix applied acres < 0.001

                #region refresh with new default spreadable acres, new total applied, new rate, and new percent of field
                // For AcresCode above 0, the values computed on a fresh copy replace AppliedAcres,
                // TotalApplied, Rate and PercentOfField outright; these replacements alone do not
                // mark the field for invalidation.
                if (app.AcresCode > 0)
                {
                    Fields field = GetData.Data.getFieldByID(app.farmID, app.fieldID);
                    FertilizerApps condFert = new FertilizerApps();
                    Classes.CopyTo(app, condFert);
                    GetData.Data.getDefaultSpreadableAcres(field, ref condFert);
                    app.AppliedAcres = condFert.AppliedAcres;
                    app.TotalApplied = condFert.TotalApplied;
                    app.Rate = condFert.Rate;
                    app.PercentOfField = condFert.PercentOfField;
                }
                #endregion refresh with new default spreadable acres, new total applied, new rate, and new percent of field

                double farmArea = GetData.Data.getFarmedAcres(app.fieldID);
                // Fertilizer has no half-field case, so the expected coverage is always the whole
                // field.
                double percentOfFarm = 1;

                #region fix PercentOfField, Rate
                // When PercentOfField is within 0.01 of 100 nothing below runs, including the
                // TotalApplied check, which sits inside this block here.
                if (Math.Abs(app.PercentOfField - 100) > .01)     // called when app.IsActiveRate is varied
                {
                    #region re-calculate Percent of Field/Rate(customization Rate)
                    percentOfFarm = 0;
                    if (farmArea > 0)
                        percentOfFarm = app.AppliedAcres / farmArea;
                    #endregion re-calculate Percent of Field/Rate(customization Rate)

                    // Both percent and rate must differ by more than 0.01 before either is
                    // rewritten, as in the nutrient version.
                    if (Math.Abs(app.PercentOfField / 100 - percentOfFarm) > .01)
                    {
                        double rate = app.AppliedRate * percentOfFarm;
                        if (Math.Abs(app.Rate - rate) > .01) 
                        {
                            app.PercentOfField = percentOfFarm * 100;
                            app.Rate = rate;

                            /// Refreshing fieldplan is needed for dirty AppliedAcres of Estimated Actual Application
                            if (fieldPlanIDsNeedsRefreshing.FindIndex(p => p.Equals(app.fieldID)).Equals(-1)) fieldPlanIDsNeedsRefreshing.Add(app.fieldID);
                        }
                    }

                    #region fix TotalApplied
                    // TotalApplied is compared with the unrounded acres times rate and rewritten
                    // rounded to four decimals when off by more than 0.001.
                    if (Math.Abs(app.TotalApplied - (app.AppliedAcres * app.AppliedRate)) > .001)     // called when app.IsActiveRate is varied
                    {
                        app.TotalApplied = Math.Round(app.AppliedAcres * app.AppliedRate, 4, MidpointRounding.AwayFromZero);
                        /// Refreshing fieldplan is needed for dirty AppliedAcres of Estimated Actual Application
                        if (fieldPlanIDsNeedsRefreshing.FindIndex(p => p.Equals(app.fieldID)).Equals(-1)) fieldPlanIDsNeedsRefreshing.Add(app.fieldID);
                    }
                    #endregion fix TotalApplied
                }
                #endregion fix PercentOfField, Rate
            }

            // Plans are invalidated under the current farm's ID, once per distinct field, after
            // the loop.
            foreach (Guid fieldID in fieldPlanIDsNeedsRefreshing) InvalidateFieldPlan(farmID, fieldID);

            // Saving depends on filter; with false the caller must save FieldPlans and
            // FertilizerApps.
            if (filter && fieldPlanIDsNeedsRefreshing.Count > 0)
            {
                //  Invalidate: Nutrient Applications will change:
                //  apps - RefreshSpreadablePlannedRates()
                DataAccess.Data.Save(typeof(FieldPlans));
                DataAccess.Data.Save(typeof(FertilizerApps));
            }
            
            // The result counts distinct fields whose percent, rate or total changed, not the
            // applications rewritten.
            return fieldPlanIDsNeedsRefreshing.Count;
        }

    }
}
