/*
 * Carries out the rotation wizard's change-application step on the crop years the step matched.
 * finishChangeApp reads the step's results once, then walks each matching year in the start-to-end
 * range. For each year it records a year-changed event, may delete the year's planned
 * applications, and then either edits the chosen existing applications in place or builds new
 * ones. New applications are gathered in two lists, handed to ProcessRotationManureApps and
 * ProcessRotationFertilizerApps after the loop, and a single Save follows. The CopySourceToYear
 * overloads give a year its own copy of a named source when it has none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.DejaDAL;
using SnapPlusV2.Events;
using static SnapPlus.Logging.Syslog;

namespace SnapPlusV2.CropRotations
{
    public partial class RotationWizardDlg
    {
        /// <summary>
        /// Applies the change-application step's choices to every matching crop year of the step's
        /// year range: planned manure and/or fertilizer applications are deleted when asked; the
        /// chosen existing applications get the new season, or the new spread method and rate;
        /// otherwise each application of the step is added to the year, from the year's source of
        /// that name (the farm's last source of the name when the year has none). Returns false and
        /// adds " - Failures" to msg if anything throws.
        /// </summary>
        private bool finishChangeApp(bool overWrite, out string msg)
        {
            // msg is set before the try, so the caller gets the title with either the count or the
            // failure suffix appended.
            msg = "Rotation Wizard Change Application Data";
            TOutputsChangeAppStep3 r = changeAppStep3.GetResults();
            // New applications of all years collect here and are processed only after the loop,
            // while edits change the loaded application objects directly.
            List<NutrientApps> manureApps = new List<NutrientApps>();
            List<FertilizerApps> fertilizerApps = new List<FertilizerApps>();
            // Counts the edited applications directly, plus whatever the two Process calls report
            // for the new ones.
            int count = 0;
            try
            {
                // Both bounds are inclusive, so a StartYear equal to EndYear still takes that one
                // year.
                foreach (CropYears y in r.CropYearMatches.Where(c => c.CropYear >= r.StartYear && c.CropYear <= r.EndYear))
                {
                    Fields field = SnapPlus.GetData.Data.getFieldByID(y.farmID, y.fieldID);
                    // A field that is missing or has an empty ID is skipped before its event is
                    // queued, so it also gets no deletions, edits or additions.
                    if (field == null || field.ID.Equals(Guid.Empty)) continue;
                    AddToFieldNames(field.Name);
                    // The event is queued for every kept year, whatever happens to its
                    // applications below, with NutrientApp set to mark that applications changed.
                    CropRotationYearChangedEventArgs e = new CropRotationYearChangedEventArgs(y.fieldID, y.CropYear);
                    e.NutrientApp = true;
                    rotationChanges.CropRotationYearArgs.Add(e);

                    // Only planned applications (IsActual false) are loaded, so actual records are
                    // neither deleted nor edited here.
                    List<NutrientApps> yearManure = SnapPlus.GetData.Data.getNutrientApps(y.farmID, y.fieldID, y.CropYear, y.CropYear).FindAll(a => !a.IsActual);
                    List<FertilizerApps> yearFertilizer = SnapPlus.GetData.Data.getFertilizerApps(y.farmID, y.fieldID, y.CropYear, y.CropYear).FindAll(a => !a.IsActual);
                    // Deleting needs DeleteExisting plus the flag of the kind, manure or
                    // fertilizer.
                    if (r.DeleteExisting)
                    {
                        if (r.DeleteManure)
                            yearManure.ForEach(a => SnapPlus.UpdateData.Data.DeleteFromDatabase(a, false));
                        if (r.DeleteFertilizer)
                            yearFertilizer.ForEach(a => SnapPlus.UpdateData.Data.DeleteFromDatabase(a, false));
                    }

                    // In edit mode only applications whose ID is in ApplicationIDs are touched,
                    // and the continue at the end of this block skips adding new applications for
                    // the year.
                    if (r.EditExistingSeasonOnly || r.EditExistingSpreadMethodAndRate)
                    {
                        // The step matched the applications on source and season (and spread
                        // method for a rate edit); a season edit moves them to the new season, a
                        // rate edit gives them the rate of the change they matched.
                        foreach (NutrientApps a in yearManure.Where(a => r.ApplicationIDs.Contains(a.ID)))
                        {
                            // The grazing flag goes to GetSeasonCode so the code is looked up for
                            // the right kind of application.
                            bool grazing = SnapPlus.GetData.Data.getIsGrazing(a);
                            if (r.EditExistingSeasonOnly)
                            {
                                string season = r.ChangeAppToSeason;
                                // GetSeasonCode takes the season text by ref and may rewrite it,
                                // so Season is stored from the local after the call rather than
                                // from ChangeAppToSeason.
                                a.SeasonCode = SnapPlus.Utility.Lists.Data.GetSeasonCode(grazing, ref season);
                                a.Season = season;
                            }
                            else
                            {
                                // A rate edit takes the first manure change (source class not
                                // starting with Fert) with the same source name and season; with
                                // no match the application is left as it is and not counted.
                                TApplicationsChangeStep3 change = r.Applications.FirstOrDefault(c => !c.SourceClass.StartsWith("Fert") && c.SourceName.Equals(a.sourceName) && c.Season.Equals(a.Season));
                                if (change == null) continue;
                                a.AppliedRate = change.Rate;
                                a.Rate = change.Rate;
                            }
                            count++;
                        }
                        // The fertilizer pass mirrors the manure one, with grazing always false
                        // and only changes whose source class starts with Fert matching.
                        foreach (FertilizerApps a in yearFertilizer.Where(a => r.ApplicationIDs.Contains(a.ID)))
                        {
                            if (r.EditExistingSeasonOnly)
                            {
                                string season = r.ChangeAppToSeason;
                                a.SeasonCode = SnapPlus.Utility.Lists.Data.GetSeasonCode(false, ref season);
                                a.Season = season;
                            }
                            else
                            {
                                TApplicationsChangeStep3 change = r.Applications.FirstOrDefault(c => c.SourceClass.StartsWith("Fert") && c.SourceName.Equals(a.sourceName) && c.Season.Equals(a.Season));
                                if (change == null) continue;
                                a.AppliedRate = change.Rate;
                                a.Rate = change.Rate;
                            }
                            count++;
                        }
                        continue;
                    }

                    // Add mode: every change of the step is added to this year, with its season
                    // code looked up per application.
                    foreach (TApplicationsChangeStep3 app in r.Applications)
                    {
                        string season = app.Season;
                        // Here a class containing Fert anywhere counts as fertilizer, while the
                        // edit branch needs a class starting with Fert.
                        if (app.SourceClass.Contains("Fert"))
                        {
                            // The year's own source of the name comes first; otherwise the farm's
                            // last source of the name is copied into this year, and a name with no
                            // source at all skips this change.
                            FertilizerSources source = SnapPlus.GetData.Data.getFertilizerSource(FarmID, app.SourceName, y.CropYear);
                            if (source == null || source.ID.Equals(Guid.Empty))
                                source = CopySourceToYear(SnapPlus.GetData.Data.getLastFertilizerSource(FarmID, app.SourceName, int.MaxValue), y.CropYear);
                            if (source == null) continue;
                            int seasonCode = SnapPlus.Utility.Lists.Data.GetSeasonCode(false, ref season);
                            fertilizerApps.Add(SnapPlus.GetData.Data.createApplication(field, source, app.Rate, seasonCode, app.SpreadMethod, app.AcresCode, app.AppTime, app.AppNotes));
                        }
                        else
                        {
                            NutrientSources source = SnapPlus.GetData.Data.getNutrientSource(FarmID, app.SourceName, y.CropYear);
                            if (source == null || source.ID.Equals(Guid.Empty))
                                source = CopySourceToYear(SnapPlus.GetData.Data.getLastNutrientSource(FarmID, app.SourceName, int.MaxValue), y.CropYear);
                            if (source == null) continue;
                            // Grazing is decided by whether the source's nutrientType is a key of
                            // ManureGrazingGroups.
                            bool grazing = SnapPlus.Utility.Lists.Data.ManureGrazingGroups.ContainsKey(source.nutrientType);
                            int seasonCode = SnapPlus.Utility.Lists.Data.GetSeasonCode(grazing, ref season);
                            BiosolidSources bio;
                            // createApplication can also hand back a biosolid source through bio;
                            // that source is added on its own, even when newApp is null.
                            NutrientApps newApp = SnapPlus.GetData.Data.createApplication(field, source, app.Rate, seasonCode, app.SpreadMethod, app.AppTime, app.AppNotes, app.AcresCode, out bio);
                            if (newApp != null) manureApps.Add(newApp);
                            if (bio != null) SnapPlus.UpdateData.Data.AddToList(bio, false);
                        }
                    }
                }
                // The Process calls get StartYear and the new applications of all years, and the
                // counts they return are added to the edit count.
                count += ProcessRotationManureApps(r.StartYear, manureApps);
                count += ProcessRotationFertilizerApps(r.StartYear, fertilizerApps);
                // Save runs once, after all years; an exception thrown earlier skips it.
                SnapPlus.DataAccess.Data.Save(false);
                msg += ": " + count + " applications changed";
                return true;
            }
            catch (Exception ex)
            {
                // Any exception ends the whole run: the message gets the suffix, the error text is
                // logged under finishChangeApp(), and false is returned with no count.
                msg += " - Failures";
                Log.WriteEntry(ex.Message, className + "finishChangeApp()", Log.Error);
                return false;
            }
        }

        /// <summary>
        /// A copy of a source for another crop year, added to the farm; null when there is no source.
        /// </summary>
        private FertilizerSources CopySourceToYear(FertilizerSources source, int cropYear)
        {
            // A missing source, or one with an empty ID, gives null, which the caller treats as no
            // source for the year.
            if (source == null || source.ID.Equals(Guid.Empty))
                return null;
            FertilizerSources copy = new FertilizerSources();
            SnapPlus.Utility.Classes.CopyTo(source, copy);
            // The copy takes the source's values through CopyTo and then gets its own new ID and
            // the target crop year, so it is a separate record.
            copy.ID = Guid.NewGuid();
            copy.CropYear = cropYear;
            // The copy is added to the farm's data before it is returned for the new application.
            SnapPlus.UpdateData.Data.AddToList(copy, false);
            return copy;
        }

        /// <summary>
        /// The nutrient-source twin of the fertilizer overload: same null rule, new ID and crop
        /// year, and added before it is returned.
        /// </summary>
        private NutrientSources CopySourceToYear(NutrientSources source, int cropYear)
        {
            if (source == null || source.ID.Equals(Guid.Empty))
                return null;
            NutrientSources copy = new NutrientSources();
            SnapPlus.Utility.Classes.CopyTo(source, copy);
            copy.ID = Guid.NewGuid();
            copy.CropYear = cropYear;
            SnapPlus.UpdateData.Data.AddToList(copy, false);
            return copy;
        }
    }
}
