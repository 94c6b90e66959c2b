/*
 * Completes the add path of the rotation wizard. finishAdd takes each field's choices from the
 * third step and records its new start year. It gathers nutrient, biosolid and fertilizer sources
 * from the year before the earliest start, then writes crop-year records for every pass of the
 * selected rotation on each chosen field. While doing so it copies year-keyed farm records into
 * new years, fills the years before and after the rotation through helper methods, and queues
 * change events in rotationChanges. After the field loop, the two helpers at the end copy the
 * collected sources into every year of the widened crop range that lacks them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using SnapPlus;
using SnapPlus.DejaDAL;
using SnapPlusV2.Events;
using SnapPlusV2.Tabs;
using SnapPlus.Utility;

namespace SnapPlusV2.CropRotations
{
    public partial class RotationWizardDlg : Form
    {
        #region Methods

        /// <summary>
        /// Returns true once a rotation is selected in comboBoxRotations and all its fields are
        /// written. If the selected index is out of range, only the start-year and source-gathering
        /// steps run, and the method returns false with msg holding just its prefix. overWrite
        /// decides whether crop years that already carry a crop name are replaced; when it is false
        /// those years are left exactly as they are and raise no change event.
        /// </summary>
        private bool finishAdd(bool overWrite, out string msg)
        {
            string MyName = "Rotation Wizard RotWizard finishAdd(): ";
            // The running bounds are seeded with the opposite extreme, so the first real value
            // always replaces them.
            int minYear = int.MaxValue;
            int maxYear = int.MinValue;
            // Ends up as the earliest StartYear among the processed results. New crop-year records
            // inside [causeOfError, endingYear] take the rotation line's values, and the app
            // helpers at the end receive it as their year.
            int causeOfError = int.MaxValue;
            int startYear = int.MaxValue;
            int endYear = int.MinValue;
            // Ends up as the largest NumberOfRotations among the results.
            int years = 0;
            List<Fields> changedFields = new List<Fields>();

            // Reads the farm's current crop-year span across all fields. minYear and maxYear are
            // read again before the field loop, so this first read only drives the manure-year
            // clamp and the single-year checks below.
            GetData.Data.getMinMaxCropYears(GetData.Data.getCurrentFarmID(), Guid.Empty, out minYear, out maxYear);
            FarmID = GetData.Data.getFarmID();

            // Holds one entry per chosen field, with its start year, year in rotation, number of
            // passes, soil test date and conservation choices.
            List<TOutputsAddStep3> results = addCropStep3.getResults();

            // get the ranges
            foreach (TOutputsAddStep3 result in results)
            {
                // startYear becomes the earliest start and endYear the latest start, not the end
                // of a rotation. For example, starts of 2020 and 2022 give startYear 2020 and
                // endYear 2022.
                if (result.StartYear < startYear)
                    startYear = result.StartYear;
                if (result.StartYear > endYear)
                    endYear = result.StartYear;
                if (result.NumberOfRotations > years)
                    years = result.NumberOfRotations;
                // This pass looks fields up with an empty farm ID and skips names that resolve to
                // no field, so unmatched names never get a start year here.
                Fields field = GetData.Data.getFieldByName(Guid.Empty, result.FieldName);
                if (field == null || field.ID.Equals(Guid.Empty))
                {
                    continue;
                }
                changedFields.Add(field);
                // get the fieldPlan
                FieldPlans plan = GetData.Data.getFieldPlans(field.farmID, field.ID);
                // The start year is only set in memory at this point; the single save after the
                // loop writes every changed plan together.
                plan.StartYear = result.StartYear;
                // don't save them until done
            }
            // Persists all field plans touched by the loop above in a single call.
            DataAccess.Data.Save(typeof(FieldPlans), false);

            // get plan start date year-1
            if (startYear > 1981)
            {
                List<string> missingCrops = new List<string>();
                List<NutrientSources> NutrientSources = GetData.Data.getNutrientSources(FarmID, startYear, out missingCrops);
                // The manure year is the year before the earliest start, clamped to the farm's
                // first crop year. For example, a start of 2020 with minYear 2015 gives 2019,
                // while the same start with minYear 2021 gives 2021.
                int ManureYear = startYear - 1;
                if (ManureYear < minYear)
                    ManureYear = minYear;
                List<string> ManureMissingCrops = new List<string>();
                List<NutrientSources> oldNutrientSources = new List<NutrientSources>();
                // When the farm spans a single year (minYear equals maxYear), the overload without
                // a year is used instead of ManureYear.
                if (!minYear.Equals(maxYear))
                    oldNutrientSources = GetData.Data.getNutrientSources(FarmID, ManureYear, out ManureMissingCrops);
                else
                    oldNutrientSources = GetData.Data.getNutrientSources(FarmID, out ManureMissingCrops);
                // Each old source is merged into NewManureSources by nutrientID, and the first one
                // seen wins. A source with N at or below zero is swapped for that nutrient's
                // latest crop year with positive N. If no such year exists, nothing is added.
                foreach (NutrientSources src in oldNutrientSources)
                {
                    Guid sourceID = src.ID;
                    if (NewManureSources.FindIndex(x => x.nutrientID == src.nutrientID) < 0)
                    {
                        if (src.N <= 0)
                        {
                            List<NutrientSources> theSourcesCrops = GetData.Data.getNutrientSources(src.farmID, src.nutrientID).FindAll(s => s.N > 0).OrderByDescending(f => f.CropYear).ToList();
                            if (theSourcesCrops.Count > 0)
                            {
                                NewManureSources.Add(theSourcesCrops[0]); // most recent version with N > 0
                                // sourceID follows the swap, so the biosolid lookup below uses the
                                // record that was actually added.
                                sourceID = theSourcesCrops[0].ID;
                            }
                        }
                        else
                            NewManureSources.Add(src);
                    }
                    // The biosolid lookup runs for every old source, even when its nutrient was
                    // already present. Its result is added only if no entry with the same sourceID
                    // exists yet.
                    BiosolidSources ms = GetData.Data.getBiosolidSource(src.farmID, sourceID);
                    if (ms != null && !ms.ID.Equals(Guid.Empty))
                    {
                        if (NewBiosolidSources.FindIndex(x => x.sourceID == sourceID) < 0)
                            NewBiosolidSources.Add(ms);
                    }
                }
                // add any bio sources in order to get to search all of the
                List<BiosolidSources> bioSources = GetData.Data.getBiosolidSources(FarmID, ManureYear);
                // Merges the manure year's own biosolid sources, again keeping only one entry per
                // sourceID.
                foreach (BiosolidSources src in bioSources)
                {
                    if (NewBiosolidSources.FindIndex(x => x.sourceID == src.sourceID) < 0)
                        NewBiosolidSources.Add(src);
                }
                // repair current missing ca's
                UpdateData.Data.repairFertilizerSourceCA(ManureYear);
                // Fertilizer sources are chosen the same way as manure sources and merged by
                // fertilizerID. This runs only after the CA repair for the manure year has been
                // applied.
                List<FertilizerSources> oldFertilizerSources = new List<FertilizerSources>();
                if (!minYear.Equals(maxYear))
                    oldFertilizerSources = GetData.Data.getFertilizerSources(FarmID, ManureYear, out ManureMissingCrops);
                else
                    oldFertilizerSources = GetData.Data.getFertilizerSources(FarmID, out ManureMissingCrops);
                foreach (FertilizerSources src in oldFertilizerSources)
                {
                    if (NewFertilizerSources.FindIndex(x => x.fertilizerID == src.fertilizerID) < 0)
                        NewFertilizerSources.Add(src);
                }
            }



            // MinYear acts as a switch. It keeps the farm's year only when the farm spans a single
            // year, and is -1 otherwise, which fails the later > 1980 tests and turns off template
            // copying. For example, a span of 2020–2020 gives 2020, and 2018–2022 gives -1.
            int MinYear = minYear;
            if (!minYear.Equals(maxYear))
                MinYear = -1;

            // These lists start empty, so the copy loops further down do nothing unless the
            // single-year snapshot below fills them.
            List<NutrientProduction> manureProductions = new List<NutrientProduction>();
            List<GrazingHerds> grazingHerds = new List<GrazingHerds>();
            List<GrazingRates> grazingRates = new List<GrazingRates>();
            List<GrazingAnimals> grazingAnimals = new List<GrazingAnimals>();
            List<PitSources> pitSources = new List<PitSources>();
            List<SpreaderSources> spreaderSources = new List<SpreaderSources>();
            List<AnimalUnits> animalUnits = new List<AnimalUnits>();
            // The records of the farm's single existing year are snapshotted here. They serve as
            // templates that are copied into each new crop year of the rotation.
            if (MinYear > 1980)
            {
                Guid curFarmID = GetData.Data.getCurrentFarmID();
                manureProductions = GetData.Data.getManureProduction(curFarmID, minYear);
                grazingHerds = GetData.Data.getGrazingHerdsByYear(curFarmID, minYear).ToList();
                grazingRates = GetData.Data.getGrazingRates(curFarmID, minYear).ToList();
                grazingAnimals = GetData.Data.getGrazingAnimals(curFarmID);
                pitSources = GetData.Data.getPitSources(curFarmID, minYear);
                spreaderSources = GetData.Data.getSpreaderSources(curFarmID, minYear);
                animalUnits = GetData.Data.getAnimalUnitsByYear(curFarmID, minYear);
            }

            bool success = false;
            msg = "Rotation Wizard::finishAdd:";
            bool forceMulti = false;

            int index = comboBoxRotations.SelectedIndex;
            if (index >= 0 && index < RotationNamesList.Count)
            {
                Rotations rotation = RotationNamesList[index];
                // get the crop list                
                List<RotationData> currRotLine = GetData.Data.getRotationDataList(FarmID, rotation.ID);
                int rotationLength = currRotLine.Count;
                string RotCode = "";
                foreach (RotationData line in currRotLine)
                {
                    string crop = GetLookup.Data.getCropAbbrev(line.Crop);
                    if (RotCode.Length > 0)
                        RotCode += "-";
                    RotCode += crop;
                }
                // apps for last year
                List<FertilizerApps> EditedAppsLast = new List<FertilizerApps>();
                List<NutrientApps> EditedManureAppsLast = new List<NutrientApps>();
                success = true;
                // These counters and collections are passed by ref to ProcessRotationData for
                // every pass, so they accumulate across all fields and all passes.
                int lastYearApplications = 0;
                int fieldCount = 0;
                int cropLineCount = 0;
                List<NutrientSources> newManureSources = new List<NutrientSources>();
                List<FertilizerSources> newFertSources = new List<FertilizerSources>();

                // save the starting crop plan year range
                GetData.Data.getMinMaxCropYears(GetData.Data.getCurrentFarmID(), Guid.Empty, out minYear, out maxYear);

                // CopyNutrientSources receives the number of rotation lines as its padding count.
                int totalPadding = currRotLine.Count;

                // copy the manure sources during the rotation
                CopyNutrientSources(results, totalPadding);

                // get the current field plan and field name
                FieldPlans currPlan = FieldsTab.Data.CurrentFieldPlan;
                // Collects every field this loop edits.
                List<Fields> EditedFields = new List<Fields>();

                // ErrorList is reset on each finish, and msg's prefix is its first entry.
                ErrorList.Clear();
                ErrorList.Add(msg);

                // get the fields to work with
                foreach (TOutputsAddStep3 result in results)
                {
                    // Counts each result processed. ProcessRotationData also takes fieldCount by
                    // ref, so the value shown in the summary includes any change that method
                    // makes.
                    fieldCount += 1;
                    // This second lookup uses FarmID rather than the empty ID used in the first
                    // pass.
                    Fields theField = GetData.Data.getFieldByName(FarmID, result.FieldName);

                    // save the fieldPlan
                    FieldPlans theFieldPlan = GetData.Data.getFieldPlans(FarmID, theField.ID);
                    // Queues one field-level change event, carrying the new start year and
                    // rotation length, for listeners of rotationChanges.
                    CropRotationInfoChangedEventArgs fieldChanges = new CropRotationInfoChangedEventArgs(theFieldPlan.fieldID);
                    fieldChanges.StartYear = result.StartYear;
                    fieldChanges.RotationLength = currRotLine.Count;
                    rotationChanges.CropRotationInfoArgs.Add(fieldChanges);
                    AddToFieldNames(theField.Name);

                    EditedFields.Add(theField);

                    theFieldPlan.RotationLength = currRotLine.Count;
                    theFieldPlan.RotCode = RotCode;

                    // The wizard's filter-strip and contour choices are mapped through lookup
                    // dictionaries, and any unknown key falls back to 0. The same mapping is
                    // applied again once the passes are done.
                    if (SnapPlus.Utility.Lists.Data.FilterStrips.ContainsKey(result.FilterStrips))
                        theFieldPlan.FilterStrip = SnapPlus.Utility.Lists.Data.FilterStrips[result.FilterStrips];
                    else
                        theFieldPlan.FilterStrip = 0;
                    if (SnapPlus.Utility.Lists.Data.Contour.ContainsKey(result.Contoured))
                        theFieldPlan.Contour = SnapPlus.Utility.Lists.Data.Contour[result.Contoured];
                    else
                        theFieldPlan.Contour = 0;
                    // A plan with an empty ID has never been stored. It gets a new ID and its
                    // owning farm and field before being added, so the dirty save just below can
                    // write it.
                    if (theFieldPlan.ID.Equals(Guid.Empty))
                    {
                        theFieldPlan.ID = Guid.NewGuid();
                        theFieldPlan.farmID = theField.farmID;
                        theFieldPlan.fieldID = theField.ID;
                        UpdateData.Data.AddToList(theFieldPlan, true);
                    }
                    string error = " (" + theField.Name + ") Failure.";
                    success = true;
                    if (!success)
                        ErrorList.Add(error);
                    if (theFieldPlan.IsDirty)
                        DataAccess.Data.Save(typeof(FieldPlans), false);

                    int numberInRotation = result.YearInRotation;
                    int numberOfRotations = result.NumberOfRotations;
                    List<String> applicationDateErrorList = new List<string>();

                    // get the min start year
                    if (result.StartYear < causeOfError)
                        causeOfError = result.StartYear;
                    // endingYear is the last year of the first pass only. For example, a start of
                    // 2020 with four rotation lines gives 2023.
                    int endingYear = result.StartYear + currRotLine.Count - 1;

                    // change default information so data refreshes
                    FieldsTab.Data.AddToChangedFields(theField);
                    bool manureAdded = false;
                    // Fills the years before the rotation for this field. The returned value is
                    // replaced by the result of the post-years call later on.
                    int causeOfShortError = AddPriorYearsForRotation(theField, theFieldPlan, result.StartYear, endingYear, result.YearInRotation, currRotLine, out manureAdded);

                    CropYears cy = null;

                    // The outer loop repeats the rotation NumberOfRotations times, and the inner
                    // loop walks its lines, giving one crop year per line per pass.
                    for (int i = 0; i < result.NumberOfRotations; i++)
                    {
                        foreach (RotationData line in currRotLine)
                        {
                            // This counter is incremented before the overwrite check, so years
                            // that are skipped are still counted in the summary.
                            cropLineCount += 1;

                            // getRotationCropYear derives the calendar year from the start year,
                            // the pass index, the rotation length, the year in rotation and the
                            // line's RotYear.
                            int cropYear = getRotationCropYear(result.StartYear, i, theFieldPlan.RotationLength, numberInRotation, line.RotYear);

                            // get the minmax crop years
                            if (cropYear < minYear)
                                minYear = cropYear;
                            if (cropYear > maxYear)
                                maxYear = cropYear;

                            // Searches a snapshot of the in-memory crop-year list for this field
                            // and year.
                            cy = DataAccess.Data.CropYearsList.ToList().Find(yy => yy.fieldID.Equals(theField.ID) && yy.CropYear.Equals(cropYear));
                            if (cy != null && !string.IsNullOrWhiteSpace(cy.CropName) && !overWrite)
                            {
                                // already exists
                                // don't change
                                continue;
                            }

                            // remove these apps
                            List<FertilizerApps> fertApps = GetData.Data.getFertilizerApps(FarmID, theField.ID, cropYear);
                            // All existing fertilizer and nutrient applications for the year are
                            // deleted and saved before the year is rewritten. This keeps the
                            // rewritten year from keeping applications that belonged to its old
                            // crop.
                            if (fertApps.Count > 0)
                            {
                                RemoveData.Data.DeleteFromList(fertApps, true);
                                DataAccess.Data.Save(typeof(FertilizerApps), false);
                            }
                            List<NutrientApps> nutrientApps = GetData.Data.getNutrientApps(FarmID, theField.ID, cropYear);
                            if (nutrientApps.Count > 0)
                            {
                                RemoveData.Data.DeleteFromList(nutrientApps, true);
                                DataAccess.Data.Save(typeof(NutrientApps), false);
                            }

                            // A missing record is created. It gets the line's crop data when its
                            // year falls between causeOfError and endingYear, and defaults
                            // otherwise. The line's values are still applied below in both cases.
                            if (cy == null || cy.ID.Equals(Guid.Empty))
                            {
                                // create a new record
                                cy = new CropYears();

                                cy.ID = Guid.NewGuid();
                                cy.farmID = FarmID;
                                cy.fieldID = theField.ID;
                                cy.CropYear = cropYear;
                                if (cy.CropYear >= causeOfError && cy.CropYear <= endingYear)
                                {
                                    cy.CropName = line.Crop;
                                    cy.YieldGoal = line.YieldGoal;
                                    cy.Tillage = line.Tillage;
                                    cy.IsActive = true;
                                }
                                else
                                {
                                    cy = UpdateData.Data.SetCropYearDefaults(cy);
                                }
                                // The index of the next crop year is passed to AddToList together
                                // with the new record.
                                int testID = GetData.Data.IndexOfNextCropYear(cy.farmID, cy.fieldID, cy.CropYear);
                                UpdateData.Data.AddToList(testID, cy, false);


                                // The record is fetched again through the data layer so that later
                                // changes act on the stored instance. It is then flagged dirty so
                                // that it gets saved.
                                cy = GetData.Data.getCropYear(FarmID, theField.ID, cropYear);
                                cy.IsDirty = true;
                            }

                            if (cy != null)
                            {
                                // The year's change event is built before the line's values are
                                // applied. For an existing record, it therefore carries the crop,
                                // yield goal and tillage the year had before this rewrite.
                                CropRotationYearChangedEventArgs cyChanges = new CropRotationYearChangedEventArgs(cy.fieldID, cy.CropYear);
                                cyChanges.ManureApp = true;
                                cyChanges.NutrientApp = true;
                                cyChanges.CropName = cy.CropName;
                                cyChanges.YieldGoal = cy.YieldGoal;
                                cyChanges.Tillage = cy.Tillage;
                                rotationChanges.CropRotationYearArgs.Add(cyChanges);
                            }

                            // remove defaults
                            cy = UpdateData.Data.SetCropYearDefaults(cy);

                            string error1 = cropYear.ToString() + " applications " +
                                " (" + theField.Name + ") Failure.";
                            // save all results after each crop year change
                            if (cy.IsDirty)
                                DataAccess.Data.Save(typeof(CropYears), false);
                            success = true;
                            if (!success)
                                ErrorList.Add(error1);

                            // Notes that are null or blank are normalised to empty strings before
                            // the record is used further.
                            if (string.IsNullOrWhiteSpace(cy.SpecialNeedsNote))
                                cy.SpecialNeedsNote = "";
                            if (string.IsNullOrWhiteSpace(cy.Notes))
                                cy.Notes = "";
                            if (string.IsNullOrWhiteSpace(cy.NotesRtf))
                                cy.NotesRtf = "";
                            if (string.IsNullOrWhiteSpace(cy.ExcessNotesN))
                                cy.ExcessNotesN = "";
                            if (string.IsNullOrWhiteSpace(cy.ExcessNotesNRtf))
                                cy.ExcessNotesNRtf = "";
                            // This must run before the crop name is assigned, because it compares
                            // against the old name. Special nutrient amounts and their note are
                            // cleared only when the crop actually changes.
                            if (!cy.CropName.Equals(line.Crop))
                            {
                                // get rid of any specials left over
                                cy.SpecialK2O = 0;
                                cy.SpecialN = 0;
                                cy.SpecialP2O5 = 0;
                                cy.SpecialNeedsNote = "";
                            }
                            cy.CropName = line.Crop;           // do first so workaround works
                            cy.Tillage = line.Tillage;
                            cy.IsIrrigated = line.Irrigated;
                            cy.IsActive = true;
                            // getYieldGoal is given the year, the crop name just set and the
                            // line's yield goal, and its result is stored.
                            cy.YieldGoal = GetLookup.Data.getYieldGoal(cy.CropYear, cy.CropName, line.YieldGoal);

                            UpdateData.Data.getPriceRatio(cy);

                            // The soil test is matched by the date chosen in the wizard, and its
                            // ID and date are copied onto the year.
                            SoilTests st = GetData.Data.getSoilTestByDate(FarmID, theField.ID, result.SoilTestDate);
                            cy.soilTestID = st.ID;
                            cy.soilTestDate = st.TestDate;

                            // -- grab the manure production if different years
                            if (MinYear > 1980 && MinYear != cropYear)
                            {
                                // Each production record is copied only when none exists yet for
                                // this year, animal group and animal type, so repeated passes over
                                // the same year add nothing new.
                                foreach (NutrientProduction original in manureProductions)
                                {
                                    NutrientProduction mProduction = GetData.Data.getManureProduction(original.farmID, cy.CropYear,
                                        original.animalGroup, original.animalType);
                                    if (mProduction != null && !mProduction.ID.Equals(Guid.Empty))
                                        continue;
                                    // don't update the previous
                                    mProduction = new NutrientProduction();
                                    // The copy receives a fresh ID and the new year, so the
                                    // template record itself is not changed. Pit, spreader,
                                    // animal-unit and herd copies below follow the same pattern.
                                    Classes.CopyTo(original, mProduction);
                                    mProduction.ID = Guid.NewGuid();
                                    mProduction.CropYear = cropYear;
                                    UpdateData.Data.AddToList(mProduction, false);
                                }
                                // -- pit sources default
                                foreach (PitSources pitSource in pitSources)
                                {
                                    // Pit sources are matched by pitID and year, and spreader
                                    // sources by spreaderID and year.
                                    PitSources ps = GetData.Data.getPitSource(pitSource.farmID, cropYear, pitSource.pitID);
                                    if (ps != null && !ps.ID.Equals(Guid.Empty))
                                        continue;
                                    ps = new PitSources();
                                    Classes.CopyTo(pitSource, ps);
                                    ps.ID = Guid.NewGuid();
                                    ps.CropYear = cropYear;
                                    UpdateData.Data.AddToList(ps, false);
                                }
                                // -- spreader sources default
                                foreach (SpreaderSources spreaderSource in spreaderSources)
                                {
                                    SpreaderSources ss = GetData.Data.getSpreaderSource(spreaderSource.farmID, cropYear, spreaderSource.spreaderID);
                                    if (!ss.ID.Equals(Guid.Empty))
                                        continue;
                                    ss = new SpreaderSources();
                                    Classes.CopyTo(spreaderSource, ss);
                                    ss.ID = Guid.NewGuid();
                                    ss.CropYear = cropYear;
                                    UpdateData.Data.AddToList(ss, false);
                                }

                                // get the animal units
                                List<AnimalUnits> absentAnimalUnits = GetData.Data.getAnimalUnitsByYear(GetData.Data.getCurrentFarmID(), cropYear);
                                // Animal units are copied only when the year has none at all; a
                                // year that already has some units receives nothing.
                                if (absentAnimalUnits.Count == 0)
                                {
                                    foreach (AnimalUnits animalUnit in animalUnits)
                                    {
                                        AnimalUnits newUnit = new AnimalUnits();
                                        Classes.CopyTo(animalUnit, newUnit);
                                        newUnit.ID = Guid.NewGuid();
                                        newUnit.CropYear = cropYear;
                                        UpdateData.Data.AddToList(newUnit, false);
                                    }
                                }

                                // -- grazing herds default
                                foreach (GrazingHerds herd in grazingHerds)
                                {
                                    // Herds are matched by name and year. Only a newly created
                                    // herd receives copies of the template herd's rates and
                                    // animals.
                                    GrazingHerds gh = GetData.Data.getGrazingHerd(herd.farmID, cropYear, herd.HerdName);
                                    if (gh != null && !gh.ID.Equals(Guid.Empty))
                                        continue;
                                    gh = new GrazingHerds();
                                    Classes.CopyTo(herd, gh);
                                    gh.ID = Guid.NewGuid();
                                    gh.CropYear = cropYear;
                                    UpdateData.Data.AddToList(gh, false);

                                    // -- grazing rates default
                                    List<GrazingRates> grazingRate = grazingRates.FindAll(x => x.HerdID.Equals(herd.ID));
                                    foreach (GrazingRates gr in grazingRate)
                                    {
                                        GrazingRates newGr = new GrazingRates();
                                        Classes.CopyTo(gr, newGr);
                                        newGr.ID = Guid.NewGuid();
                                        newGr.HerdID = gh.ID;
                                        newGr.CropYear = cropYear;
                                        UpdateData.Data.AddToList(newGr, false);
                                    }

                                    // -- grazing animals default
                                    List<GrazingAnimals> grazingAnimal = grazingAnimals.FindAll(x => x.herdID.Equals(herd.ID));
                                    foreach (GrazingAnimals ga in grazingAnimal)
                                    {
                                        GrazingAnimals newGa = new GrazingAnimals();
                                        Classes.CopyTo(ga, newGa);
                                        newGa.ID = Guid.NewGuid();
                                        newGa.herdID = gh.ID;
                                        UpdateData.Data.AddToList(newGa, false);
                                    }
                                }
                            }

                            string error2 = "Current field '" + theField.Name + "' changed in " + cropYear.ToString() + ".";
                            if (!success)
                                ErrorList.Add(error2);


                        }   // rotation line loop

                        List<TInputsOutPutsAddStep4> results1 = addCropStep4.getResults();
                        // Called once per pass with the pass index i, so the pass's applications
                        // and sources are handled while the field's plan is at hand. Its return
                        // value is replaced by the line that follows.
                        success = ProcessRotationData(theField, theFieldPlan, i, result.StartYear, result.YearInRotation,
                            ref lastYearApplications, ref fieldCount, ref forceMulti,
                            ref newManureSources, ref EditedManureAppsLast, ref newFertSources, ref EditedAppsLast);
                        success = true;
                    }   // number in rotation

                    // Crop years are saved after the last pass, so the post-years step works on
                    // stored records.
                    DataAccess.Data.Save(typeof(CropYears), false);

                    // The end year passed below is the last year of the final pass. For example, a
                    // start of 2020 with four lines and three passes gives 2023 + 2 × 4 = 2031.
                    bool manureAddedPost;
                    // Years after the rotation end (the last pass's last year) are filled in only
                    // after every pass is written, and crop years are saved before and after this step.
                    causeOfShortError = AddPostYearsForRotation(theField, theFieldPlan, result.StartYear,
                    endingYear + (result.NumberOfRotations - 1) * currRotLine.Count, result.YearInRotation, currRotLine, out manureAddedPost);

                    DataAccess.Data.Save(typeof(CropYears), false);

                    theFieldPlan.StartYear = result.StartYear;
                    theFieldPlan.RotationLength = currRotLine.Count;
                    theFieldPlan.RotCode = RotCode;
                    theFieldPlan.PBalStartYear = result.StartYear;
                    // The P-balance window starts at the rotation's start and is capped at four
                    // years. For example, a six-line rotation gives 4, and a three-line rotation
                    // gives 3.
                    theFieldPlan.PBalRotationLength = Math.Min(4, theFieldPlan.RotationLength);
                    if (SnapPlus.Utility.Lists.Data.FilterStrips.ContainsKey(result.FilterStrips))
                        theFieldPlan.FilterStrip = SnapPlus.Utility.Lists.Data.FilterStrips[result.FilterStrips];
                    else
                        theFieldPlan.FilterStrip = 0;
                    if (SnapPlus.Utility.Lists.Data.Contour.ContainsKey(result.Contoured))
                        theFieldPlan.Contour = SnapPlus.Utility.Lists.Data.Contour[result.Contoured];
                    else
                        theFieldPlan.Contour = 0;
                    // A plan still unsaved at this point is added with InvalidModel 31, the same
                    // value set on the current plan below.
                    if (theFieldPlan.ID.Equals(Guid.Empty))
                    {
                        theFieldPlan.ID = Guid.NewGuid();
                        theFieldPlan.farmID = theField.farmID;
                        theFieldPlan.fieldID = theField.ID;
                        theFieldPlan.InvalidModel = 31;
                        UpdateData.Data.AddToList(theFieldPlan, false);
                    }

                    // When this field is the one open in FieldsTab, its plan values are mirrored
                    // onto that tab's own plan object, so the tab shows the new rotation.
                    if (currPlan != null && theFieldPlan.ID.Equals(currPlan.ID))
                    {
                        // force the crop rotation to change
                        // changed FieldsTab refresh to pick up change of the current field
                        theFieldPlan.StartYear = result.StartYear;
                        currPlan.StartYear = result.StartYear;
                        currPlan.RotationLength = theFieldPlan.RotationLength;
                        currPlan.RotCode = theFieldPlan.RotCode;
                        currPlan.FilterStrip = theFieldPlan.FilterStrip;
                        currPlan.Contour = theFieldPlan.Contour;
                        currPlan.PBalStartYear = theFieldPlan.PBalStartYear;
                        currPlan.PBalRotationLength = Math.Min(4, theFieldPlan.PBalRotationLength);
                        currPlan.InvalidModel = 31;
                    }
                    success = true;

                }   // results loop
                // Writes every field plan changed in the loop in a single save.
                DataAccess.Data.Save(typeof(FieldPlans), false);

                // now store the source NutPolInfo
                int polMinYear = ProcessRotationFertilizerSources(minYear, maxYear, newFertSources);
                int nutMinYear = ProcessRotationManureSources(minYear, maxYear, newManureSources);
                polMinYear = ProcessRotationFertilizerApps(causeOfError, EditedAppsLast);
                nutMinYear = ProcessRotationManureApps(causeOfError, EditedManureAppsLast);
                success = true;

                if (!success)
                    msg += "\r\nFailures.";
                else
                {
                    // Each count uses the singular noun for 0 or 1, so the summary reads like "3
                    // fields." or "1 crop year.".
                    msg += "\r\nRotation data updated:";
                    msg += "\r\n\t";
                    if (fieldCount > 1)
                        msg += fieldCount.ToString() + " fields. ";
                    else
                        msg += fieldCount.ToString() + " field. ";
                    msg += "\r\n\t";
                    if (cropLineCount > 1)
                        msg += cropLineCount.ToString() + " crop years. ";
                    else
                        msg += cropLineCount.ToString() + " crop year. ";
                    msg += "\r\n\t";
                    if (lastYearApplications > 1)
                        msg += lastYearApplications.ToString() + " applications. ";
                    else
                        msg += lastYearApplications.ToString() + " application. ";
                    msg += "\r\n\t";
                }
                // A final save writes any records still pending across all types.
                DataAccess.Data.Save(false);
            }

            return success;
        }

        /// <summary>
        /// Copies each collected fertilizer source into every year from minYear to maxYear
        /// inclusive where no matching record exists yet. Each copy gets a fresh ID and that year,
        /// and the returned count is the number of source-year pairs found missing. For example, a
        /// range of 2020–2022 with two sources missing only in 2022 adds two copies and returns 2.
        /// An empty list, or minYear above maxYear, adds nothing and returns 0, but the save still
        /// runs.
        /// </summary>
        private int ProcessRotationFertilizerSources(int minYear, int maxYear, List<FertilizerSources> theSources)
        {
            int count = 0;

            // save last year before start of rotation for N sources
            int currYear;
            string fertilizerName;
            for (int i = minYear; i <= maxYear; i++)
            {
                currYear = i;

                // do the crop stuff for one year
                foreach (FertilizerSources src in theSources)
                {
                    fertilizerName = src.fertilizerName;
                    // The lookup is keyed by farm, source ID, fertilizerID and year, and a
                    // returned record with an empty ID means none exists. The code uses the result
                    // without a null check.
                    FertilizerSources fertMineralArgs = GetData.Data.getFertilizerSourceByID(src.farmID, src.ID, src.fertilizerID, i);
                    if (!fertMineralArgs.ID.Equals(Guid.Empty))
                        continue;
                    count += 1;

                    // add only if not in current rotation
                    FertilizerSources newMineralArgs = new FertilizerSources();
                    Classes.CopyTo(src, newMineralArgs);
                    newMineralArgs.ID = Guid.NewGuid();
                    newMineralArgs.CropYear = i;
                    // make sure it hasn't already been added
                    FertilizerSources newMineralArgs2 = GetData.Data.getFertilizerSourceByID(newMineralArgs.farmID, newMineralArgs.ID, newMineralArgs.fertilizerID, i);
                    if (newMineralArgs2.ID.Equals(Guid.Empty))
                    {
                        UpdateData.Data.AddToList(newMineralArgs, false);
                    }
                }
            }
            // Every queued fertilizer-source addition is written in one save after all years are
            // done.
            UpdateData.Data.SaveToDatabase(typeof(FertilizerSources));

            return count;
        }
        /// <summary>
        /// Manure counterpart of the fertilizer method above. It copies each collected nutrient
        /// source, under a fresh ID, into every year of the inclusive range that has no record for
        /// its nutrientID, and then saves all NutrientSources.
        /// </summary>
        private int ProcessRotationManureSources(int minYear, int maxYear, List<NutrientSources> theSources)
        {
            int count = 0;

            // save last year before start of rotation for N sources
            int currYear;
            string manName;
            for (int i = minYear; i <= maxYear; i++)
            {
                currYear = i;

                // do the crop stuff for one year
                foreach (NutrientSources src in theSources)
                {
                    manName = src.nutrientName;
                    // The lookup uses the FarmID field, which finishAdd sets, rather than the
                    // source's own farm ID. FarmID therefore has to be set before this method
                    // runs.
                    NutrientSources manureArgs = GetData.Data.getNutrientSource(FarmID, src.nutrientID, i);
                    if (!manureArgs.ID.Equals(Guid.Empty))
                        continue;

                    // add only if not in current rotation
                    NutrientSources newManureArgs = new NutrientSources();
                    Classes.CopyTo(src, newManureArgs);
                    newManureArgs.ID = Guid.NewGuid();
                    newManureArgs.CropYear = i;
                    // make sure it hasn't already been added
                    NutrientSources newManureArgs2 = GetData.Data.getNutrientSource(FarmID, newManureArgs.nutrientID, i);
                    if (newManureArgs2.ID.Equals(Guid.Empty))
                    {
                        UpdateData.Data.AddToList(newManureArgs, false);
                    }

                }
            }
            // Every queued nutrient-source addition is written in one save after the year loop.
            UpdateData.Data.SaveToDatabase(typeof(NutrientSources));

            return count;
        }

        #endregion
    }
}
