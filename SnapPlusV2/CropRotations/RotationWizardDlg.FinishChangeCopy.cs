/*
 * Finishes the rotation wizard's actions by queuing record changes through UpdateData and then
 * saving them with DataAccess or SaveToDatabase. One pass re-saves rotation fertilizer and manure
 * applications from a start year, with default spreadable acres filled in. Another clones the
 * newly chosen fertilizer, manure and biosolid sources into every year a rotation covers. A third
 * applies the change-crop choices to each matching crop year and records a change event per year
 * in rotationChanges. The copy-crop finish first purges selected application types from the fields
 * in FieldNamesUpdated, saves, and then copies crop years, and optionally their applications and
 * sources, from a source range of years into a target range.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using SnapPlus;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using static SnapPlus.GetData;
using static SnapPlus.UpdateData;
using static SnapPlus.DataAccess;
using SnapPlusV2.Events;
using SnapPlusV2.Tabs;
using static SnapPlus.Logging.Syslog;


namespace SnapPlusV2.CropRotations
{
    public partial class RotationWizardDlg : Form
    {
        #region Application Rotation
        /// <summary>
        /// Returns how many applications were queued. Only apps whose CropYear is at or after
        /// startYear and whose field lookup gives a non-empty ID are queued. For example, with
        /// startYear 5 and apps in years 4, 5 and 6 on known fields, the count is 2.
        /// </summary>
        private int ProcessRotationFertilizerApps(int startYear, List<FertilizerApps> fertilizerApps)
        {
            int count = 0;
            int Year;
            string Source;

            for (int i = 0; i < fertilizerApps.Count; i++)
            {
                FertilizerApps app = fertilizerApps[i];
                Year = app.CropYear;
                // A field that cannot be found is recognised by its Guid.Empty ID, and its
                // applications are passed over.
                Fields field = SnapPlus.GetData.Data.getFieldByID(app.farmID, app.fieldID);

                if ((Year >= startYear) && !(field.ID.Equals(Guid.Empty)))
                {
                    count++;
                    Source = app.sourceName;

                    // app is passed by ref, so the call may change or replace the local reference,
                    // and AddToList queues whatever app refers to afterwards.
                    SnapPlus.GetData.Data.getDefaultSpreadableAcres(field, ref app);
                    SnapPlus.UpdateData.Data.AddToList(app, false);
                }
            }

            // Saves the queued FertilizerApps records once, after the loop, even when nothing was
            // queued.
            SnapPlus.UpdateData.Data.SaveToDatabase(typeof(FertilizerApps));
            return count;
        }

        /// <summary>
        /// Mirrors the fertilizer version for manure (NutrientApps). Only apps from startYear on
        /// whose field resolves are given default spreadable acres and queued, and the returned
        /// count is the number queued.
        /// </summary>
        private int ProcessRotationManureApps(int startYear, List<NutrientApps> manureApps)
        {
            int count = 0;
            int Year;
            string Source;

            for (int i = 0; i < manureApps.Count; i++)
            {
                NutrientApps app = manureApps[i];
                Year = app.CropYear;
                Fields field = SnapPlus.GetData.Data.getFieldByID(app.farmID, app.fieldID);

                if ((Year >= startYear) && !(field.ID.Equals(Guid.Empty)))
                {
                    count++;
                    Source = app.sourceName;

                    SnapPlus.GetData.Data.getDefaultSpreadableAcres(field, ref app);
                    SnapPlus.UpdateData.Data.AddToList(app, false);
                }
            }

            // A single save of every queued NutrientApps record follows the loop.
            SnapPlus.UpdateData.Data.SaveToDatabase(typeof(NutrientApps));
            return count;
        }
        #endregion
        #region Finish Routines
        /// <summary>
        /// Works out the span of years the rotations cover, then makes sure each source in
        /// NewFertilizerSources and NewManureSources has a record in every year of that span. A
        /// missing record is cloned with a fresh ID and that year.
        /// </summary>
        private void CopyNutrientSources(List<TOutputsAddStep3> s3Output, int rotLength)
        {
            // start and end are seeded with the extreme int values so the first row's StartYear
            // replaces both.
            int start = int.MaxValue;
            int end = int.MinValue;
            int rep = 0;
            foreach (TOutputsAddStep3 r in s3Output)
            {
                if (r.StartYear < start) start = r.StartYear;
                if (r.StartYear > end) end = r.StartYear;
                if (r.NumberOfRotations > rep) rep = r.NumberOfRotations;
            }
            // The span runs from the earliest StartYear to the latest StartYear plus the largest
            // rotation count times rotLength, minus one. Example: start years 10 and 11, at most 2
            // rotations, rotLength 3, gives end = 11 + 6 - 1 = 16, so years 10 to 16 are
            // processed.
            end = end + (rep * rotLength) - 1;
            for (int i = start; i <= end; i++)
            {
                foreach (FertilizerSources src in NewFertilizerSources)
                {
                    FertilizerSources f = SnapPlus.GetData.Data.getFertilizerSourceByID(src.farmID, src.ID, src.fertilizerID, i);
                    // Only years with no existing record for this farm, source ID and fertilizer
                    // get a new one.
                    if (f.ID.Equals(Guid.Empty))
                    {
                        // The template is the last stored source for this fertilizer in the
                        // source's own CropYear. If there is none, the new source itself is
                        // copied.
                        f = SnapPlus.GetData.Data.getLastFertilizerSource(src.fertilizerID, src.CropYear);
                        FertilizerSources fc = new FertilizerSources();
                        if ((f == null) || (f.ID.Equals(Guid.Empty)))
                        { 
                            Classes.CopyTo(src, fc);
                            f = fc;
                        }
                        else
                        {
                            Classes.CopyTo(f, fc);
                        }

                        // The clone needs a new ID and the loop year so it does not collide with
                        // its template.
                        fc.ID = Guid.NewGuid();
                        fc.CropYear = i;

                        // A second lookup with the clone's keys guards against adding a duplicate
                        // for the year.
                        FertilizerSources ff = SnapPlus.GetData.Data.getFertilizerSourceByID(fc.farmID, fc.ID, fc.fertilizerID, i);

                        if (ff.ID.Equals(Guid.Empty))
                            SnapPlus.UpdateData.Data.AddToList(fc, true);
                    }
                }
                foreach (NutrientSources src in NewManureSources)
                {
                    // Manure sources are looked up by the dialog's FarmID, the nutrient ID and the
                    // loop year.
                    NutrientSources n = SnapPlus.GetData.Data.getNutrientSource(FarmID, src.nutrientID, i);
                    if (n.ID.Equals(Guid.Empty))
                    {
                        NutrientSources nc = new NutrientSources();
                        Classes.CopyTo(src, nc);
                        nc.ID = Guid.NewGuid();
                        nc.CropYear = i;
                        n = nc;
                        NutrientSources nn = SnapPlus.GetData.Data.getNutrientSource(FarmID, nc.nutrientID, i);
                        if (nn.ID.Equals(Guid.Empty))
                        { 
                            SnapPlus.UpdateData.Data.AddToList(nc, true);
                            // A biosolid source linked to the original manure source through
                            // sourceID is cloned alongside it. The clone is re-pointed at the new
                            // source's ID and year, so the link holds in the new year.
                            int index = NewBiosolidSources.FindIndex(Item => Item.sourceID == src.ID);
                            if (index >= 0)
                            {
                                BiosolidSources b = NewBiosolidSources[index]; 
                                BiosolidSources _b = new BiosolidSources();
                                Classes.CopyTo(b, _b);
                                _b.ID = Guid.NewGuid();
                                _b.sourceID = nc.ID;
                                _b.CropYear = nc.CropYear;
                                SnapPlus.UpdateData.Data.AddToList(_b, true);
                            }
                        }
                    }
                }
            }
            // All queued sources are saved in one call, before the lists are cleared.
            SnapPlus.DataAccess.Data.Save(false);
            // Clearing the lists means a second call has no new fertilizer or manure sources left
            // to copy. NewBiosolidSources is left as it is.
            NewFertilizerSources.Clear();
            NewManureSources.Clear();
        }

       

        /// <summary>
        /// Applies the step-3 change-crop choices to each crop year in CropYearMatches and queues
        /// one CropRotationYearChangedEventArgs per year. Returns true, with a count summary in
        /// msg, when the loop finishes. Any exception adds " - Failures " to msg and returns false.
        /// </summary>
        private bool finishChangeCrop(bool overWrite, out string msg)
        {
            bool success = false;
            msg = "Rotation Wizard Change Cropping Data";
            int count = 0;
            TOutputsChangeCropStep3 r = changeCropStep3.GetResults();
            // A choice counts as a change only when its text is non-empty and is not the sentinel
            // value: "Any" for the crop name, "No change" for the rest. Both are compared
            // case-insensitively.
            bool docropName = ((r.CropName.Length > 0) && !(r.CropName.Equals("Any", StringComparison.OrdinalIgnoreCase)));
            bool doyieldGoal = ((r.YieldGoal.Length > 0) && !(r.YieldGoal.Equals("No change", StringComparison.OrdinalIgnoreCase)));
            bool dotillage = ((r.Tillage.Length > 0) && !(r.Tillage.Equals("No change", StringComparison.OrdinalIgnoreCase)));
            bool dosoilTest = ((r.SoilTest.Length > 0) && !(r.SoilTest.Equals("No change", StringComparison.OrdinalIgnoreCase)));
            bool doirrigation = ((r.Irrigation.Length > 0) && !(r.Irrigation.Equals("No change", StringComparison.OrdinalIgnoreCase)));
            bool doseasonNotes = ((r.SeasonNotes.Length > 0) && !(r.SeasonNotes.Equals("No change", StringComparison.OrdinalIgnoreCase)));
            bool dostandDensity = ((r.StandDensity.Length > 0) && !(r.StandDensity.Equals("No change", StringComparison.OrdinalIgnoreCase)));
            bool dostandHeight = ((r.StandHeight.Length > 0) && !(r.StandHeight.Equals("No change", StringComparison.OrdinalIgnoreCase)));
            // Irrigated is set only for an exact, case-sensitive "Irrigated". Any other irrigation
            // choice clears IsIrrigated when irrigation is applied.
            bool isIrrigated = r.Irrigation.Equals("Irrigated");
            // Legume density and regrowth default to 1. A label missing from the LegumeDensity or
            // LegumeRegrowth list keeps that default instead of throwing.
            int legDensity = 1;
            if (dostandDensity)
            {
                if (SnapPlus.Utility.Lists.Data.LegumeDensity.ContainsKey(r.StandDensity))
                    legDensity = SnapPlus.Utility.Lists.Data.LegumeDensity[r.StandDensity];
            }
            int legHeight = 1;
            if (dostandHeight)
            {
                if (SnapPlus.Utility.Lists.Data.LegumeRegrowth.ContainsKey(r.StandHeight))
                    legHeight = SnapPlus.Utility.Lists.Data.LegumeRegrowth[r.StandHeight];
            }
            try
            {
                foreach (CropYears y in r.CropYearMatches)
                {
                    Fields f = SnapPlus.GetData.Data.getFieldByID(y.farmID, y.fieldID);
                    // Set the event to be sent
                    AddToFieldNames(f.Name);
                    // The event is created before any edits, so each change branch below can add
                    // the new value to it.
                    CropRotationYearChangedEventArgs e = new CropRotationYearChangedEventArgs(y.fieldID, y.CropYear);
                    rotationChanges.CropRotationYearArgs.Add(e);
                    if (docropName)
                    {
                        // When the crop really changes, the special N, P2O5 and K2O needs and
                        // their note are cleared, and the price ratio is worked out again for the
                        // new crop.
                        if (!y.CropName.Equals(r.CropName))
                        {
                            y.SpecialK2O = 0;
                            y.SpecialN = 0;
                            y.SpecialP2O5 = 0;
                            y.SpecialNeedsNote = "";
                            y.CropName = r.CropName;
                            SnapPlus.UpdateData.Data.getPriceRatio(y);
                        }
                        y.CropName = r.CropName;
                        e.CropName = r.CropName;
                    }
                    if (doyieldGoal)
                    {
                        // The yield goal is looked up for this year and the crop name as it stands
                        // after any crop change above, so this step must follow the crop-name
                        // step.
                        y.YieldGoal = SnapPlus.GetLookup.Data.getYieldGoal(y.CropYear, y.CropName, r.YieldGoal);
                        e.YieldGoal = y.YieldGoal;
                    }
                    if (dotillage)
                    {
                        y.Tillage = r.Tillage;
                        e.Tillage = y.Tillage;
                    }
                    if (dosoilTest)
                    {
                        SoilTests soilTest = new SoilTests();
                        // An option whose text contains "available" (case-sensitive) takes the
                        // field's last soil test with 0 as the argument. Any other option limits
                        // the search to the StartYear to EndYear range.
                        if (r.SoilTest.Contains("available"))
                        {
                            soilTest = SnapPlus.GetData.Data.getLastSoilTest(y.farmID, y.fieldID, 0);
                        }
                        else
                        {
                            soilTest = SnapPlus.GetData.Data.getLastSoilTest(y.farmID, y.fieldID, r.StartYear, r.EndYear);
                        }
                        // The year keeps its current soil test when the lookup returns no test
                        // (empty ID).
                        if (!soilTest.ID.Equals(Guid.Empty))
                        {
                            y.soilTestDate = soilTest.TestDate;
                            y.soilTestID = soilTest.ID;
                        }
                    }
                    if (doirrigation)
                    {
                        y.IsIrrigated = isIrrigated;
                    }
                    if (doseasonNotes)
                    {
                        // Notes are replaced when the option says "Replace" or the year has no
                        // notes. Otherwise the new notes are appended on a new line.
                        if (r.SeasonNotes.Contains("Replace") || string.IsNullOrWhiteSpace(y.Notes))
                            y.Notes = r.NewNotes;
                        else
                            y.Notes = y.Notes + "\r\n" + r.NewNotes;
                    }
                    // The previous crop year on the same field is fetched because legume credits
                    // are stored on that year's record.
                    CropYears lastYear = SnapPlus.GetData.Data.getCropYear(y.farmID, y.fieldID, y.CropYear - 1);
                    bool doLastLegume = false;
                    bool isLegumeCrop = false;
                    // isLegumeCrop is set only when a previous-year record exists for this field.
                    // doLastLegume is true when that previous crop is a legume in its seeding
                    // year.
                    if (!lastYear.ID.Equals(Guid.Empty) && lastYear.fieldID.Equals(y.fieldID))
                    {
                        isLegumeCrop = true;
                        doLastLegume = SnapPlus.GetLookup.Data.isLegume(lastYear.CropName, lastYear.CropYear, AbstractSnapPlus.LegumeType.All, AbstractSnapPlus.SeedingYearType.Seeding);
                    }
                    // Because | binds tighter than &&, this reads as isLegumeCrop && (r.IsLegume |
                    // doLastLegume). So a previous year must exist, and either the chosen crop is
                    // a legume or the previous crop was a seeded legume.
                    if (isLegumeCrop && r.IsLegume | doLastLegume)
                    {
                        // Density is written to the previous year when a density was chosen and
                        // either year's value differs from it. Example: current 1, previous 1,
                        // chosen 2 writes 2.
                        bool update = (!y.LegumeCreditDensity.Equals(legDensity) || !lastYear.LegumeCreditDensity.Equals(legDensity));
                        if (dostandDensity & update)
                        {
                            lastYear.LegumeCreditDensity = legDensity;
                            e.LegumeCredit = true;
                        }
                        update = (!y.LegumeCreditRegrowth.Equals(legHeight) || !lastYear.LegumeCreditRegrowth.Equals(legHeight));
                        // Regrowth is written only when the previous year was a seeded legume, on
                        // top of the density-style difference check.
                        if (dostandHeight & doLastLegume & update)
                        {
                            lastYear.LegumeCreditRegrowth = legHeight;
                            e.LegumeCredit = true;
                        }
                    }
                    count++;
                }
                success = true;
                // Crop years are saved through the crops tab only when SaveAll is set.
                if (SaveAll)
                {
                    CropsTab.Data.SaveCropYears();
                }
                msg = msg + " - Rotation data updated.";
                msg = msg + "\r\n\t";
                // Picks the singular or plural wording, for example "3 crop years." or "1 crop
                // year.".
                if (count > 1) msg = msg + count.ToString() + " crop years. ";
                else msg = msg + count.ToString() + " crop year. ";

                msg = msg + "\r\n\t";
                success = true;
            }
            catch
            {
                msg = msg + " - Failures ";
            }
            return success;
        }
        /// <summary>
        /// Deletes the chosen application types (manure, fertilizer, lime) for one field over start
        /// to end, then saves once. A null field returns true and does nothing. Failures are logged
        /// with the field name and the current loop year, and false is returned.
        /// </summary>
        private bool deleteApplications(Fields field, int start, int end, bool nut, bool fert, bool lime)
        {
            bool success = true;
            if (field == null)
                return success;
            List<NutrientApps> nutApps = new List<NutrientApps>();
            List<FertilizerApps> fertApps = new List<FertilizerApps>();
            List<LimeApps> limeApps = new List<LimeApps>();
            int i = 0;

            try
            {
                // Each query below uses start and end rather than i, so every pass covers the
                // whole range. i only shows up in the log entry when something fails.
                for (i = start; i <= end; i++)
                {
                    if (nut)
                    {
                        nutApps = SnapPlus.GetData.Data.getNutrientApps(field.farmID, field.ID, start, end);
                        foreach (NutrientApps a in nutApps)
                            SnapPlus.UpdateData.Data.DeleteFromDatabase(a, false);
                    }
                    if (fert)
                    {
                        fertApps = SnapPlus.GetData.Data.getFertilizerApps(field.farmID, field.ID, start, end);
                        foreach (FertilizerApps a in fertApps)
                            SnapPlus.UpdateData.Data.DeleteFromDatabase(a, false);
                    }
                    if (lime)
                    {
                        limeApps = SnapPlus.GetData.Data.getLimeApps(field.farmID, field.ID, start, end);
                        foreach (LimeApps a in limeApps)
                            SnapPlus.UpdateData.Data.DeleteFromDatabase(a, false);
                    }

                }

                // Save runs even when start is after end and the loop is skipped.
                SnapPlus.DataAccess.Data.Save(false);
            }
            catch (Exception e)
            {
                Log.WriteEntry(e.Message, "Rotation Wizard deleteApplications(" + field.Name + ") " + i.ToString(), Log.Error);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Copies crop years from the source range (StartYear for NumberOfYears years) onto the
        /// target range starting at CopyToYear, and optionally their applications. Selected
        /// application types are purged first. msg is left empty and the method returns true.
        /// </summary>
        private bool finishCopyCrop(out string msg)
        {
            msg = "";
            bool success = true;
            List<FertilizerSources> fertSources = new List<FertilizerSources>();
            List<FertilizerApps> a = new List<FertilizerApps>();
            Cursor.Current = Cursors.WaitCursor;
            int start = OutputsCopyCropStep3.CopyToYear;
            // Target range. Example: CopyToYear 20 with NumberOfYears 3 gives years 20 to 22.
            int end = start + (OutputsCopyCropStep3.NumberOfYears - 1);
            // doApps is true only when neither crops nor applications are to be copied. In that
            // case the purge runs over the source years and no copying follows.
            bool doApps = (!OutputsCopyCropStep3.CopyCrops && !OutputsCopyCropStep3.CopyApplications);
            //
            // Purge applications in the affected years
            //
            if (doApps)
            {
                start = OutputsCopyCropStep3.StartYear;
                end = start + (OutputsCopyCropStep3.NumberOfYears -1);
            }
            Fields field;
            foreach (string name in FieldNamesUpdated)
            {
                // Fields are found by name with an empty farm ID.
                field = SnapPlus.GetData.Data.getFieldByName(Guid.Empty, name);
                deleteApplications(field, start, end, OutputsCopyCropStep3.DeleteManure, OutputsCopyCropStep3.DeleteFertilizer, OutputsCopyCropStep3.DeleteLime);
            }
            // The purge is saved before copying, so the deletions are committed ahead of any new
            // records.
            SnapPlus.DataAccess.Data.Save(false);
            if (!doApps)
            {
                Int32 year = DateTime.Now.Year;
                foreach (string name in FieldNamesUpdated)
                {
                    int theYear;
                    Fields field2 = SnapPlus.GetData.Data.getFieldByName(Guid.Empty, name);
                    // Fields with no ID, no field plan or no crop years are skipped.
                    if (field2.ID.Equals(Guid.Empty))
                        continue;
                    FieldPlans plan = SnapPlus.GetData.Data.getFieldPlans(Guid.Empty, field2.ID);
                    if (plan.ID.Equals(Guid.Empty))
                    {
                        continue;
                    }
                    List<CropYears> cropList = SnapPlus.GetData.Data.getCropYears(field2.farmID, field2.ID);
                    if (cropList.Count == 0)
                    {
                        continue;
                    }
                    int index = cropList.Count - 1;
                    int lastCropYear = cropList[index].CropYear;

                    start = OutputsCopyCropStep3.StartYear;
                    end = start + (OutputsCopyCropStep3.NumberOfYears -1);
                    // srcList holds the existing crop years in the source range. It is filled out
                    // further below so it has one entry per source year.
                    List<CropYears> srcList = cropList.FindAll(f => f.CropYear >= start && f.CropYear <= end);
                    index = srcList.Count - 1;
                    if (index < 0)
                    {
                        Log.WriteEntry(field2.Name + ": Can not copy crop years that don't exist.", start.ToString() + " to " + end.ToString(), Log.Info);
                    }
                    else
                    {
                        //
                        // extend the cropping data to the year before the "Copy crops to:" parameter
                        //
                        AddToFieldNames(field2.Name);
                        index = cropList.Count - 1;
                        // Any gap between the field's last crop year and the year before
                        // CopyToYear is filled with copies of that last crop year. Example: last
                        // year 15 and CopyToYear 18 add copies for 16 and 17. index is fixed
                        // before the loop, so every copy comes from the same original entry.
                        for (int year2Copy = cropList[index].CropYear; year2Copy < OutputsCopyCropStep3.CopyToYear; year2Copy++)
                        {
                            CropYears source = cropList.Find(f => f.CropYear == year2Copy);
                            if (source == null)
                            {
                                field2.IsDirty = true;
                                source = new CropYears();
                                // The freshly constructed object's ID is saved and put back after
                                // CopyTo, so the copy does not take the template's ID. The same
                                // pattern is used for every clone below.
                                Guid ia = source.ID;
                                Classes.CopyTo(cropList[index], source);
                                source.ID = ia;
                                source.CropYear = year2Copy;
                                SnapPlus.UpdateData.Data.AddToList(source, true);
                                cropList.Add(source);
                            }
                        }
                        // Re-sorting puts the appended gap years in year order for the lookups
                        // below.
                        cropList = cropList.OrderBy(o => o.CropYear).ToList();
                        index = cropList.Count - 1;
                        int last = cropList[index].CropYear;

                        // 
                        // extend the cropping data to the end of the copy range
                        //
                        for (int sourceYear = start; sourceYear <= end; sourceYear++)
                        {
                            CropYears match = srcList.Find(f => f.CropYear.Equals(sourceYear));
                            if (match == null)
                            {
                                // A missing source year is taken from the field's crop list if
                                // present. Otherwise the first crop year is used when the year is
                                // at or before it, and the last crop year when it is later. These
                                // fill-ins live only in srcList and are not queued here.
                                CropYears c = cropList.Find(f => f.CropYear == sourceYear);
                                if (c == null)
                                {
                                    int ix = 0;
                                    if (sourceYear > cropList[0].CropYear)
                                        ix = cropList.Count - 1;
                                    c = cropList[ix];
                                }
                                match = new CropYears();
                                Guid id = match.ID;
                                Classes.CopyTo(c, match);
                                match.ID = id;
                                match.CropYear = sourceYear;
                                srcList.Add(match);
                                field2.IsDirty = true;
                            }
                        }
                        // Sorting srcList lets the i-th source year map to CopyToYear + i in the
                        // copy loop below.
                        srcList = srcList.OrderBy(o => o.CropYear).ToList();
                        start = OutputsCopyCropStep3.CopyToYear;
                        end = start + (OutputsCopyCropStep3.NumberOfYears - 1);
                        //
                        // check the field plans
                        //
                        List<CropYears> dest = cropList.FindAll(f => f.CropYear >= OutputsCopyCropStep3.CopyToYear && f.CropYear <= end);
                        int destStart = plan.StartYear;
                        int destEnd = destStart + (plan.RotationLength - 1); 
                        // The plan is stretched when the target end passes the plan's last year.
                        // Example: plan start S, length 4, target end S+5 gives add 6, so the
                        // length becomes 6. A span of 8 or more is capped at 8 years ending at the
                        // target end. The start is pulled back to the current year when it would
                        // lie after it and the plan began at or before it.
                        if (end > destEnd)
                        {
                            int add = ((end - plan.StartYear) + 1);
                            if (add >= 8)
                            {
                                destStart = end - 7;
                                if (destStart > year && plan.StartYear <= year)
                                    destStart = year;
                                plan.StartYear = destStart;
                                plan.RotationLength = 8;
                            }
                            else
                            {
                                plan.RotationLength = (end - plan.StartYear) + 1;
                            }
                            field2.IsDirty = true;
                        }
                        // theYear starts one before CopyToYear because it is incremented at the
                        // top of each pass.
                        theYear = OutputsCopyCropStep3.CopyToYear-1;
                        foreach (CropYears c in srcList)
                        {
                            theYear++;
                            CropYears addYear = dest.Find(f => f.CropYear.Equals(theYear));
                            // A target year with no crop record gets a new clone. An existing one
                            // is overwritten, keeping its ID, only when OverwriteCropping is set,
                            // and is left unchanged otherwise.
                            if (addYear == null)
                            {
                                addYear = new CropYears();
                                Guid ia = addYear.ID;
                                Classes.CopyTo(c, addYear);
                                addYear.ID = ia;
                                addYear.CropYear = theYear;
                                SnapPlus.UpdateData.Data.AddToList(addYear, true);
                                field2.IsDirty = true;
                            }
                            else
                                if (OutputsCopyCropStep3.OverwriteCropping)
                            {
                                Guid ia = addYear.ID;
                                Classes.CopyTo(c, addYear);
                                addYear.ID = ia;
                                addYear.CropYear = theYear;
                                field2.IsDirty = true;
                            }
                            if (OutputsCopyCropStep3.CopyApplications)
                            {
                                List < BiosolidSources> biosolidSources = SnapPlus.GetData.Data.getBiosolidSources(c.farmID, c.CropYear);
                                List<BiosolidSources> biosolidSources2 = SnapPlus.GetData.Data.getBiosolidSources(c.farmID, theYear);
                                List<NutrientSources> sources = SnapPlus.GetData.Data.getNutrientSources(c.farmID, c.CropYear);
                                List<NutrientApps> apps = SnapPlus.GetData.Data.getNutrientApps(c.farmID, c.fieldID, c.CropYear);
                                Guid ia;
                                // Manure applications from the source year are cloned into the
                                // target year. Apps with an empty ID are deleted and skipped, and
                                // apps whose source name is not found among that year's sources
                                // are skipped.
                                foreach (NutrientApps app in apps)
                                {
                                    if (app.ID.Equals(Guid.Empty))
                                    {
                                        SnapPlus.UpdateData.Data.DeleteFromDatabase(app, true);
                                        continue;
                                    }
                                    NutrientSources fromSource = sources.Find(f => f.nutrientName.Equals(app.sourceName));
                                    if (fromSource == null)
                                        continue;
                                    // The target year's source is matched by farm and source name.
                                    // If none exists, the source-year source is cloned into the
                                    // target year.
                                    NutrientSources destSource = SnapPlus.GetData.Data.getNutrientSource(app.farmID, app.sourceName, theYear);
                                    if (destSource == null || destSource.ID.Equals(Guid.Empty))
                                    {
                                        //
                                        // use the source to insert a source in the current year
                                        //
                                        destSource = new NutrientSources();
                                        ia = destSource.ID;
                                        Classes.CopyTo(fromSource, destSource);
                                        destSource.ID = ia;
                                        destSource.CropYear = theYear;
                                        SnapPlus.UpdateData.Data.AddToList(destSource, true);
                                        //
                                        // copy the biosolid source information along with 
                                        //
                                        BiosolidSources bs = biosolidSources.Find(b => b.sourceID.Equals(fromSource.ID));
                                        if (bs != null)
                                        {
                                            BiosolidSources app2 = new BiosolidSources();
                                            ia = app2.ID;
                                            Classes.CopyTo(bs, app2);
                                            app2.ID = ia;
                                            app2.sourceID = destSource.ID;
                                            app2.CropYear = theYear;
                                            SnapPlus.UpdateData.Data.AddToList(app2, true);
                                        }
                                    }
                                    NutrientApps app1 = new NutrientApps();
                                    ia = app1.ID;
                                    Classes.CopyTo(app, app1);
                                    app1.ID = ia;
                                    app1.CropYear = theYear;
                                    // The copied app points at the target-year source's ID and
                                    // name, not the source year's.
                                    app1.sourceID = destSource.ID;
                                    app1.sourceName = destSource.nutrientName;
                                    SnapPlus.UpdateData.Data.AddToList(app1, true);
                                    field2.IsDirty = true;
                                }
                                //
                                // fertilizer applications
                                //
                                fertSources = SnapPlus.GetData.Data.getFertilizerSources(c.farmID, c.CropYear);
                                a = SnapPlus.GetData.Data.getFertilizerApps(c.farmID, c.fieldID, c.CropYear);
                                List<FertilizerSources> fertilizerSources = SnapPlus.GetData.Data.getFertilizerSources(c.farmID, c.CropYear);
                                List<FertilizerApps> fertilizerApps = SnapPlus.GetData.Data.getFertilizerApps(c.farmID, c.fieldID, c.CropYear);
                                // Fertilizer applications follow the same steps as manure:
                                // empty-ID apps are deleted, unmatched source names are skipped,
                                // missing target-year sources are cloned, and each app is copied
                                // into the target year re-pointed at that source.
                                foreach (FertilizerApps app in fertilizerApps)
                                {
                                    if (app.ID.Equals(Guid.Empty))
                                    {
                                        SnapPlus.UpdateData.Data.DeleteFromDatabase(app, true);
                                        continue;
                                    }
                                    FertilizerSources fromSource = fertilizerSources.Find(s => s.fertilizerName.Equals(app.sourceName));
                                    if (fromSource == null)
                                        continue;
                                    FertilizerSources destSource = SnapPlus.GetData.Data.getFertilizerSource(app.farmID, app.sourceName, theYear);
                                    if (destSource == null || destSource.ID.Equals(Guid.Empty))
                                    {
                                        destSource = new FertilizerSources();
                                        ia = destSource.ID;
                                        Classes.CopyTo(fromSource, destSource);
                                        destSource.ID = ia;
                                        destSource.CropYear = theYear;
                                        SnapPlus.UpdateData.Data.AddToList(destSource, false);
                                    }
                                    FertilizerApps app2 = new FertilizerApps();
                                    ia = app2.ID;
                                    Classes.CopyTo(app, app2);
                                    app2.ID = ia;
                                    app2.CropYear = theYear;
                                    app2.sourceID = destSource.ID;
                                    app2.sourceName = destSource.fertilizerName;
                                    SnapPlus.UpdateData.Data.AddToList(app2, true);
                                    field2.IsDirty = true;
                                }
                            }
                        }
                    }

                }
                // The status label is refreshed so the message shows while the final save runs,
                // and is cleared afterwards.
                labelStatus.Text = "Copy cropping data complete, saving data ...";
                labelStatus.Refresh();
                SnapPlus.DataAccess.Data.Save(false);
                labelStatus.Text = "";
                labelStatus.Refresh();
                Cursor.Current = Cursors.Default;
            }
            return success;
        }

        #endregion
    }
}
