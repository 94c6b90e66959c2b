/*
 * Copies a farm's year-bound records from one crop year into another. UpdateSources clones
 * nutrient, fertilizer and lime sources whose catalogue id is missing in the target year, and
 * carries along any biosolid record linked to a copied nutrient source. CopyCropYearToYear clones
 * one field's crop year into another year and passes it through SetCropYearDefaults. It then fills
 * each kind of farm-level record for the target year from the year next to it, but only when the
 * target year has none, and hands everything to AddToList before one SaveToDatabase call. Every
 * copy gets a new Guid ID and the target CropYear after Utility.Classes.CopyTo has filled it from
 * the original.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.Utility;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;

namespace SnapPlus
{
    public partial class UpdateData : AbstractSnapPlus
    {
        #region Copying Year Stuff
        /// <summary>
        /// Returns how many nutrient, fertilizer and lime copies AddToList accepted; biosolid
        /// copies are not counted. Sources are matched on catalogue id (nutrientID, fertilizerID,
        /// limeID), not on record ID, so a second call with the same years adds nothing. Example:
        /// fromYear holds nutrients A and B and toYear already holds B; only A is copied, and count
        /// is 1 if AddToList returns true.
        /// </summary>
        public int UpdateSources(Guid farmID, Guid fieldID, int fromYear, int toYear)
        {
            int count = 0;
            // Copying a year onto itself returns 0 before anything is read.
            if (fromYear.Equals(toYear)) { return count; }

            // The incoming farm ID is passed through getFarmID, and that result drives every query
            // below.
            Guid FarmID = GetData.Data.getFarmID(farmID);
            // Biosolids for fromYear are read once so that each copied nutrient source can find
            // its biosolid through sourceID without a query per source.
            List<BiosolidSources> biosolidSources = GetData.Data.getBiosolidSources(FarmID, fromYear);
            List<NutrientSources> nSources_From = GetData.Data.getNutrientSourceList(FarmID, fromYear);
            List<NutrientSources> nSources_To = GetData.Data.getNutrientSourceList(FarmID, toYear);
            foreach (NutrientSources src in nSources_From)
            {
                // A match means toYear already has this nutrient, so neither it nor its biosolid
                // is copied.
                NutrientSources newObj = nSources_To.Find(f => f.nutrientID.Equals(src.nutrientID));
                if (newObj == null)
                {
                    NutrientSources newSource = new NutrientSources();
                    Utility.Classes.CopyTo(src, newSource);
                    // ID and CropYear are set after CopyTo so that whatever CopyTo carried over
                    // from src is replaced, and the copy gets its own key in the target year.
                    newSource.ID = Guid.NewGuid();
                    newSource.CropYear = toYear;
                    if (AddToList(newSource, false)) count++;

                    // The biosolid is found through the original source's ID and then relinked to
                    // the new source's ID, so the copy points at the toYear source rather than the
                    // fromYear one.
                    BiosolidSources newBiosolid = biosolidSources.Find(b => b.sourceID.Equals(src.ID));
                    if (newBiosolid != null)
                    {
                        BiosolidSources copyBio = new BiosolidSources();
                        Utility.Classes.CopyTo(newBiosolid, copyBio);
                        copyBio.ID = Guid.NewGuid();
                        copyBio.CropYear = toYear;
                        copyBio.sourceID = newSource.ID;
                        AddToList(copyBio, false);
                    }
                }
            }

            // Fertilizer sources follow the same match-by-catalogue-id pattern, but they have no
            // linked records.
            List<FertilizerSources> fSources_From = GetData.Data.getFertilizerSourceList(FarmID, fromYear);
            List<FertilizerSources> fSources_To = GetData.Data.getFertilizerSourceList(FarmID, toYear);
            foreach (FertilizerSources src in fSources_From)
            {
                FertilizerSources newObj = fSources_To.Find(f => f.fertilizerID.Equals(src.fertilizerID));
                if (newObj == null)
                {
                    FertilizerSources newSource = new FertilizerSources();
                    Utility.Classes.CopyTo(src, newSource);
                    newSource.ID = Guid.NewGuid();
                    newSource.CropYear = toYear;
                    if (AddToList(newSource, false)) count++;
                }
            }

            // Lime sources follow the same pattern, matched on limeID.
            List<LimeSources> lSources_From = GetData.Data.getLimeSourceList(FarmID, fromYear);
            List<LimeSources> lSources_To = GetData.Data.getLimeSourceList(FarmID, toYear);
            foreach (LimeSources src in lSources_From)
            {
                LimeSources newObj = lSources_To.Find(f => f.limeID.Equals(src.limeID));
                if (newObj == null)
                {
                    LimeSources newSource = new LimeSources();
                    Utility.Classes.CopyTo(src, newSource);
                    newSource.ID = Guid.NewGuid();
                    newSource.CropYear = toYear;
                    if (AddToList(newSource, false)) count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Changes the passed crop year in place and returns the same instance. Nitrogen settings
        /// come from a freshly constructed CropYears, so their defaults are whatever that type's
        /// constructor gives. Both yields are set to -1. Legume credits are then set from the crop
        /// of the year before, or from this year's own crop when there is no earlier record.
        /// </summary>
        public CropYears SetCropYearDefaults(CropYears cropYear)
        {
            var defaults = new CropYears();

            cropYear.LegumeCreditDensity = defaults.LegumeCreditDensity;
            cropYear.LegumeCreditRegrowth = defaults.LegumeCreditRegrowth;
            cropYear.MRTNRange = defaults.MRTNRange;
            cropYear.PriceN = defaults.PriceN;
            cropYear.PriceRatio = defaults.PriceRatio;
            cropYear.AdditionalNCredit = defaults.AdditionalNCredit;
            cropYear.ExcessNotesN = defaults.ExcessNotesN;
            cropYear.Crop1Yield = -1;
            cropYear.Crop2Yield = -1;
            string grainCropPrevYrStr = "";
            string hayCropPrevYrStr = "";
            int Region = 4;
            // These replace the legume values copied from defaults above, so both credits start at
            // 1 before the lookup decides.
            cropYear.LegumeCreditDensity = 1;
            cropYear.LegumeCreditRegrowth = 1;
            // Looks up the same field one calendar year earlier. A null result and a record with
            // an empty ID are both treated as no previous year, and the lookup then falls back to
            // this year's CropName.
            CropYears prevCropYear = GetData.Data.getCropYear(cropYear.farmID, cropYear.fieldID, cropYear.CropYear - 1);
            if (prevCropYear != null && ! prevCropYear.ID.Equals(Guid.Empty)) // Is there a previous crop year?
                GetLookup.Data.getA2809Crops(prevCropYear.CropName, Region, out grainCropPrevYrStr, out hayCropPrevYrStr);
            else
                GetLookup.Data.getA2809Crops(cropYear.CropName, Region, out grainCropPrevYrStr, out hayCropPrevYrStr);

            // Worked trace: both credits start at 1. If IsNotHayLegume is true for either the
            // grain or the hay string, both become 0; otherwise both stay 1.
            if(GetLookup.Data.IsNotHayLegume(grainCropPrevYrStr, cropYear.CropYear) || GetLookup.Data.IsNotHayLegume(hayCropPrevYrStr, cropYear.CropYear))
            {
                cropYear.LegumeCreditDensity = 0;
                cropYear.LegumeCreditRegrowth = 0;
            }

            return cropYear;
        }

        /// <summary>
        /// Returns 1 when AddToList accepts the new crop year, and otherwise 0; the related farm
        /// records copied afterwards are not counted. If the crop year is rejected, the method
        /// returns before copying any farm records and before SaveToDatabase. Copying a year onto
        /// itself returns 0 at once.
        /// </summary>
        public int CopyCropYearToYear(CropYears cropYear, int addYear, bool saveData)
        {
            int count = 0;
            if (cropYear.CropYear == addYear) { return count; }
            Guid farmID = cropYear.farmID;
            Guid fieldID = cropYear.fieldID;
            int oldYear = cropYear.CropYear;
            // When a crop year already exists for addYear, its ID is kept so that it is
            // overwritten under the same key. When the ID is empty, a new Guid is made.
            CropYears newCropYear = GetData.Data.getCropYear(farmID, fieldID, addYear);

            Guid ID = newCropYear.ID;
            if (ID.Equals(Guid.Empty)) ID = Guid.NewGuid();

            // CopyTo overwrites the target with the source year. ID and year are then restored,
            // and notes and special N, P2O5 and K2O needs are cleared so they don't carry into the
            // new year.
            Utility.Classes.CopyTo(cropYear, newCropYear);
            newCropYear.ID = ID;
            newCropYear.CropYear = addYear;
            newCropYear.Notes = "";
            newCropYear.SpecialN = 0;
            newCropYear.SpecialP2O5 = 0;
            newCropYear.SpecialK2O = 0;
            newCropYear.SpecialNeedsNote = "";

            // The latest soil test relative to the new year is linked only when its ID is not
            // empty and its K, OM, P and pH averages are all above zero. Otherwise the soil test
            // fields stay as CopyTo left them.
            SoilTests prevSoilTest = GetData.Data.getLastSoilTest(newCropYear.farmID, newCropYear.fieldID, newCropYear.CropYear);
            if (prevSoilTest != null)
            {
                ID = prevSoilTest.ID;
                if (!ID.Equals(Guid.Empty))
                {
                    if (prevSoilTest.AvgK > 0 && prevSoilTest.AvgOM > 0 && prevSoilTest.AvgP > 0 && prevSoilTest.AvgpH > 0)
                    {
                        newCropYear.soilTestDate = prevSoilTest.TestDate;
                        newCropYear.soilTestID = prevSoilTest.ID;
                    }
                }
            }
            // Defaults are applied after the copy, so yields and nitrogen settings are not taken
            // from the source year. Legume credits are worked out again from addYear - 1.
            newCropYear = SetCropYearDefaults(newCropYear);
            // The crop year is passed with true, while the farm records below use saveData.
            if (!AddToList(newCropYear, true)) return count;
            count++;

            // These lists collect the copies of farm-level records, and all of them are handed to
            // AddToList together at the end.
            List<AnimalUnits> newAnimalUnitsList = new List<AnimalUnits>();
            List<FertilizerSources> newFertilizerSourceList = new List<FertilizerSources>();
            List<NutrientSources> newNutrientSourceList = new List<NutrientSources>();
            List<NutrientProduction> newNutrientProductionList = new List<NutrientProduction>();
            List<NutrientCosts> newNutrientCostList = new List<NutrientCosts>();
            List<LimeSources> newLimeSourceList = new List<LimeSources>();
            List<PitSources> newPitSourceList = new List<PitSources>();
            List<SpreaderSources> newSpreaderSourceList = new List<SpreaderSources>();
            List<BiosolidSources> newBiosolidSourceList = new List<BiosolidSources>();
            List<GrazingHerds> newGrazingHerdsList = new List<GrazingHerds>();
            List<GrazingRates> newGrazingRatesList = new List<GrazingRates>();

            // prevYear is the year next to addYear on the side it was copied from, not necessarily
            // the source year. Example: source year Y and addYear Y+2 give prevYear Y+1; addYear
            // Y-2 gives Y-1.
            int prevYear = addYear - 1;
            if (addYear < cropYear.CropYear) prevYear = addYear + 1;

            List<AnimalUnits> animalUnitsByYear = GetData.Data.getAnimalUnitsByYear(farmID, addYear);
            // Every block below runs only when addYear has no records of its kind. Records that
            // already exist in the target year are left alone, and nothing of that kind is added.
            if (animalUnitsByYear.Count <= 0)
            {
                animalUnitsByYear = GetData.Data.getAnimalUnitsByYear(farmID, prevYear);
                // newAnimalUnitsList is still empty at this point, so newObjList takes the
                // prevYear animal units.
                List<AnimalUnits> filterAnimalList = newAnimalUnitsList.FindAll(Item => Item.CropYear == prevYear);
                List<AnimalUnits> newObjList = new List<AnimalUnits>();
                if (filterAnimalList.Count > 0)
                {
                    newObjList = filterAnimalList;
                }
                else
                {
                    newObjList = animalUnitsByYear;
                }

                foreach (AnimalUnits au in newObjList)
                {
                    AnimalUnits copyAU = new AnimalUnits();
                    Utility.Classes.CopyTo(au, copyAU);
                    copyAU.ID = Guid.NewGuid();
                    copyAU.CropYear = addYear;
                    // Copies with the same year, AnimalCode and AnimalType as one already
                    // collected are skipped.
                    if (newAnimalUnitsList.Find(s => s.CropYear.Equals(copyAU.CropYear) && s.AnimalCode.Equals(copyAU.AnimalCode) && s.AnimalType.Equals(copyAU.AnimalType)) == null)
                    {
                        newAnimalUnitsList.Add(copyAU);
                    }
                }
            }

            // This list starts with the source year's fertilizer records instead of empty, and
            // those records go to AddToList at the end along with the copies. They carry oldYear,
            // which differs from addYear, so the duplicate check below does not match them against
            // the copies.
            newFertilizerSourceList = GetData.Data.getFertilizerSources(farmID, oldYear);
            List<FertilizerSources> fertSourceByYear = GetData.Data.getFertilizerSources(farmID, addYear);
            if (fertSourceByYear.Count <= 0)
            {
                fertSourceByYear = GetData.Data.getFertilizerSources(farmID, prevYear);
                List<FertilizerSources> filterFertilizerList = newFertilizerSourceList.FindAll(Item => Item.CropYear == prevYear);
                IList<FertilizerSources> newObjList = new List<FertilizerSources>();
                if (!(filterFertilizerList.Count > 0))
                {
                    newObjList = fertSourceByYear.ToList();
                }

                // The copies are made from the prevYear fertilizer records and deduplicated on
                // year, fertilizerID and fertilizerName.
                foreach (FertilizerSources fs in fertSourceByYear)
                {
                    FertilizerSources copyFS = new FertilizerSources();
                    Utility.Classes.CopyTo(fs, copyFS);
                    copyFS.ID = Guid.NewGuid();
                    copyFS.CropYear = addYear;
                    if (newFertilizerSourceList.Find(s => s.CropYear.Equals(copyFS.CropYear) && s.fertilizerID.Equals(copyFS.fertilizerID) && s.fertilizerName.Equals(copyFS.fertilizerName)) == null)
                    {
                        newFertilizerSourceList.Add(copyFS);
                    }
                }
            }

            // Manure sources are copied from prevYear when addYear has none, and deduplicated on
            // year, id, name and type.
            List<NutrientSources> manureSourceList = GetData.Data.getNutrientSources(farmID, addYear);
            if (manureSourceList.Count <= 0)
            {
                manureSourceList = GetData.Data.getNutrientSources(farmID, prevYear);
                List<NutrientSources> filterManureSourceList = newNutrientSourceList.FindAll(Item => Item.CropYear == prevYear);
                IList<NutrientSources> newObjList = new List<NutrientSources>();
                if (filterManureSourceList.Count > 0)
                {
                    newObjList = filterManureSourceList.ToList();
                }
                else
                {
                    newObjList = manureSourceList.ToList();
                }

                foreach (NutrientSources ms in newObjList)
                {
                    NutrientSources copyMS = new NutrientSources();
                    Utility.Classes.CopyTo(ms, copyMS);
                    copyMS.ID = Guid.NewGuid();
                    copyMS.farmID = ms.farmID;
                    copyMS.CropYear = addYear;
                    if (newNutrientSourceList.Find(s => s.CropYear.Equals(copyMS.CropYear) && s.nutrientID.Equals(copyMS.nutrientID) && s.nutrientName.Equals(copyMS.nutrientName) && s.nutrientType.Equals(copyMS.nutrientType)) == null)
                    {
                        newNutrientSourceList.Add(copyMS);
                        // For types listed in ManureBiosolidGroups, a biosolid record is made for
                        // each copied source. It is looked up through the original source's ID and
                        // year. If the lookup returns an empty ID, a blank BiosolidSources is
                        // still created, holding only the new ID, farm, link and year.
                        if (Utility.Lists.Data.ManureBiosolidGroups.ContainsKey(ms.nutrientType))
                        {
                            BiosolidSources biosolidSources = GetData.Data.getBiosolidSource(ms.ID, ms.CropYear);
                            BiosolidSources newBiosolidSources = new BiosolidSources();
                            ID = biosolidSources.ID;
                            if (!ID.Equals(Guid.Empty))
                            {
                                Utility.Classes.CopyTo(biosolidSources, newBiosolidSources);
                            }
                            newBiosolidSources.ID = Guid.NewGuid();
                            newBiosolidSources.farmID = copyMS.farmID;
                            newBiosolidSources.sourceID = copyMS.ID;
                            newBiosolidSources.CropYear = addYear;
                            newBiosolidSourceList.Add(newBiosolidSources);
                        }
                    }

                }
            }

            // Manure production copies are made from the prevYear records in npList and
            // deduplicated on year, animal group, animal type and animal number.
            List<NutrientProduction> npList = GetData.Data.getManureProduction(farmID, addYear);
            if (npList.Count <= 0)
            {
                npList = GetData.Data.getManureProduction(farmID, prevYear);
                List<NutrientProduction> filterManureProdList = newNutrientProductionList.FindAll(Item => Item.CropYear == prevYear);
                IList<NutrientProduction> newObjList = new List<NutrientProduction>();
                if (filterManureProdList.Count > 0)
                {
                    newObjList = filterManureProdList.ToList();
                }
                else
                {
                    newObjList = filterManureProdList.ToList();
                }

                foreach (NutrientProduction np in npList)
                {
                    NutrientProduction newObj = new NutrientProduction();
                    Utility.Classes.CopyTo(np, newObj);
                    newObj.ID = Guid.NewGuid();
                    newObj.CropYear = addYear;
                    if (newNutrientProductionList.Find(s => s.CropYear.Equals(newObj.CropYear) && s.animalGroup.Equals(newObj.animalGroup) && s.animalType.Equals(newObj.animalType) && s.AnimalNumber.Equals(newObj.AnimalNumber)) == null)
                    {
                        newNutrientProductionList.Add(newObj);
                    }
                }
            }

            // Nutrient costs are a single record per farm and year. When addYear has none, they
            // are copied from oldYear rather than prevYear, and only if oldYear has one. The copy
            // is written into the object returned for addYear and then given a new ID.
            NutrientCosts ncObj = GetData.Data.getNutrientCosts(farmID, addYear);
            ID = ncObj.ID;
            if (ID.Equals(Guid.Empty))
            {
                NutrientCosts oldNC = GetData.Data.getNutrientCosts(farmID, oldYear);
                ID = oldNC.ID;
                if (!ID.Equals(Guid.Empty))
                {
                    Utility.Classes.CopyTo(oldNC, ncObj);
                    ncObj.ID = Guid.NewGuid();
                    ncObj.CropYear = addYear;
                    if (newNutrientCostList.Find(s => s.CropYear.Equals(ncObj.CropYear)) == null)
                    {
                        newNutrientCostList.Add(ncObj);
                    }
                }
            }

            // The two year arguments are both addYear, so only that one year is queried.
            List<LimeSources> limeSourceList = GetData.Data.getLimeSources(farmID, addYear, addYear);
            if (limeSourceList.Count <= 0)
            {
                limeSourceList = GetData.Data.getLimeSources(farmID, prevYear, prevYear);
                List<LimeSources> filterLimeSourceList = newLimeSourceList.FindAll(Item => Item.CropYear == prevYear);
                IList<LimeSources> newObjList = new List<LimeSources>();
                if (filterLimeSourceList.Count > 0)
                {
                    newObjList = filterLimeSourceList.ToList();
                }
                else
                {
                    newObjList = filterLimeSourceList.ToList();
                }

                foreach (LimeSources lms in limeSourceList)
                {
                    LimeSources newObj = new LimeSources();
                    Utility.Classes.CopyTo(lms, newObj);
                    newObj.ID = Guid.NewGuid();
                    newObj.CropYear = addYear;
                    if (newLimeSourceList.Find(s => s.CropYear.Equals(newObj.CropYear) && s.limeID.Equals(newObj.limeID) && s.limeName.Equals(newObj.limeName)) == null)
                    {
                        newLimeSourceList.Add(newObj);
                    }
                }
            }

            // Pit sources are copied from prevYear and deduplicated on year, pitID and pitName.
            List<PitSources> pitSourceList = GetData.Data.getPitSources(farmID, addYear);
            if (pitSourceList.Count <= 0)
            {
                pitSourceList = GetData.Data.getPitSources(farmID, prevYear);
                List<PitSources> filterPitSourceList = newPitSourceList.FindAll(Item => Item.CropYear == prevYear);
                IList<PitSources> newObjList = new List<PitSources>();
                if (filterPitSourceList.Count <= 0)
                {
                    newObjList = filterPitSourceList.ToList();
                }
                else
                {
                    newObjList = filterPitSourceList.ToList();
                }

                foreach (PitSources pitSource in pitSourceList)
                {
                    PitSources newObj = new PitSources();
                    Utility.Classes.CopyTo(pitSource, newObj);
                    newObj.ID = Guid.NewGuid();
                    newObj.CropYear = addYear;
                    if (newPitSourceList.Find(s => s.CropYear.Equals(newObj.CropYear) && s.pitID.Equals(newObj.pitID) && s.pitName.Equals(newObj.pitName)) == null)
                    {
                        newPitSourceList.Add(newObj);
                    }
                }
            }

            // Spreader sources are copied from prevYear and deduplicated on year and spreaderID
            // only.
            List<SpreaderSources> spreaderSourceList = GetData.Data.getSpreaderSources(farmID, addYear);
            if (spreaderSourceList.Count <= 0)
            {
                spreaderSourceList = GetData.Data.getSpreaderSources(farmID, prevYear);
                List<SpreaderSources> filterSpreaderSourceList = newSpreaderSourceList.FindAll(Item => Item.CropYear == prevYear);
                IList<SpreaderSources> newObjList = new List<SpreaderSources>();
                if (filterSpreaderSourceList.Count > 0)
                {
                    newObjList = filterSpreaderSourceList.ToList();
                }
                else
                {
                    newObjList = filterSpreaderSourceList.ToList();
                }

                foreach (SpreaderSources sss in spreaderSourceList)
                {
                    SpreaderSources newObj = new SpreaderSources();
                    Utility.Classes.CopyTo(sss, newObj);
                    newObj.ID = Guid.NewGuid();
                    newObj.CropYear = addYear;
                    if (newSpreaderSourceList.Find(s => s.CropYear.Equals(newObj.CropYear) && s.spreaderID.Equals(newObj.spreaderID)) == null)
                    {
                        newSpreaderSourceList.Add(newObj);
                    }
                }
            }

            // Grazing herds are copied from prevYear and deduplicated on year, HerdName and
            // AnimalGroup.
            List<GrazingHerds> ghList = GetData.Data.getGrazingHerds(farmID, addYear);
            if (ghList.Count <= 0)
            {
                ghList = GetData.Data.getGrazingHerds(farmID, prevYear);
                List<GrazingHerds> filterGH = newGrazingHerdsList.FindAll(Item => Item.CropYear == prevYear);
                IList<GrazingHerds> newObjList = new List<GrazingHerds>();
                if (filterGH.Count > 0)
                {
                    newObjList = filterGH.ToList();
                }
                else
                {
                    newObjList = filterGH.ToList();
                }

                foreach (GrazingHerds gh in ghList)
                {
                    GrazingHerds newObj = new GrazingHerds();
                    Utility.Classes.CopyTo(gh, newObj);
                    newObj.ID = Guid.NewGuid();
                    newObj.CropYear = addYear;
                    if (newGrazingHerdsList.Find(s => s.CropYear.Equals(newObj.CropYear) && s.HerdName.Equals(newObj.HerdName) && s.AnimalGroup.Equals(newObj.AnimalGroup)) == null)
                    {
                        newGrazingHerdsList.Add(newObj);
                    }
                }
            }

            // Grazing rates are copied from prevYear and deduplicated on year, HerdID and
            // HerdName.
            List<GrazingRates> grList = GetData.Data.getGrazingRates(farmID, addYear);
            if (grList.Count <= 0)
            {
                grList = GetData.Data.getGrazingRates(farmID, prevYear);
                List<GrazingRates> filterGrazingRatesList = newGrazingRatesList.FindAll(Item => Item.CropYear == prevYear);
                IList<GrazingRates> newObjList = new List<GrazingRates>();
                if (filterGrazingRatesList.Count > 0)
                {
                    newObjList = filterGrazingRatesList.ToList();
                }
                else
                {
                    newObjList = filterGrazingRatesList.ToList();
                }

                foreach (GrazingRates gr in grList)
                {
                    GrazingRates newObj = new GrazingRates();
                    Utility.Classes.CopyTo(gr, newObj);
                    newObj.ID = Guid.NewGuid();
                    newObj.CropYear = addYear;
                    if (newGrazingRatesList.Find(s => s.CropYear.Equals(newObj.CropYear) && s.HerdID.Equals(newObj.HerdID) && s.HerdName.Equals(newObj.HerdName)) == null)
                    {
                        newGrazingRatesList.Add(newObj);
                    }
                }
            }

            // Each list is handed to AddToList with saveData, and the results are not checked.
            // Biosolids come after the nutrient sources they point to, and SaveToDatabase runs
            // once after all of them.
            AddToList(newAnimalUnitsList, saveData);
            AddToList(newFertilizerSourceList, saveData);
            AddToList(newNutrientSourceList, saveData);
            AddToList(newNutrientProductionList, saveData);
            AddToList(newNutrientCostList, saveData);
            AddToList(newLimeSourceList, saveData);
            AddToList(newPitSourceList, saveData);
            AddToList(newSpreaderSourceList, saveData);
            AddToList(newGrazingHerdsList, saveData);
            AddToList(newGrazingRatesList, saveData);
            AddToList(newBiosolidSourceList, saveData);
            SaveToDatabase(false);
            return count;
        }
        #endregion
        /// <summary>
        /// Sets IsDirty to the given value on every crop year in DataAccess.Data.CropYearsList. It
        /// works on a ToList snapshot and touches only entries whose flag differs, so afterwards
        /// every entry holds isDirty.
        /// </summary>
        public void setCropYearsDirty(Boolean isDirty)
        {
            DataAccess.Data.CropYearsList.ToList().Where(f => f.IsDirty.Equals(isDirty) == false).ToList().ForEach(cc => { cc.IsDirty = isDirty; });
        }
    }
}
