/*
 * Copies one crop year's record of a farm input to every other year in a range: fertilizer
 * sources, grazing herds with their animals and rates, manure production, pits and spreaders. It
 * also removes orphaned grazing records and keeps the farm's map record in step. Most copy methods
 * follow the same pattern: loop over the years, skip the source's own CropYear, look up the
 * counterpart for that year, then either create a copy with a new Guid or update the existing one.
 * New records are queued with AddToList, and everything is persisted with SaveToDatabase or
 * DataAccess.Data.Save. The fertilizer and herd copies also report, through an out list, the
 * fields whose applications used the records they replaced.
 */
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
namespace SnapPlus
{
    public partial class UpdateData: Abstract.AbstractSnapPlus
    {
        /// <summary>
        /// Returns -1 when the source has an empty ID and 0 otherwise. Existing records for other
        /// years are updated only when overwrite is true. changedFields lists, without duplicate
        /// IDs, the fields whose fertilizer applications use an overwritten record.
        /// </summary>
        public int copyFertilizerSources(Guid farmID, DejaDAL.FertilizerSources theSource, int startYear, int endYear, bool overwrite, out List<Fields> changedFields)
        {
            int retVal = -1;
            changedFields = new List<Fields>();
            if (theSource.ID.Equals(Guid.Empty))
                return retVal;


            // The bounds are passed by reference before the loop. The loop then runs from
            // startYear up to endYear inclusive, and runs zero times if startYear is still greater
            // than endYear.
            SnapMath.getMinMax(ref startYear, ref endYear);
            retVal = 0;
            bool isNew = false;
            for (int year = startYear; year <= endYear; ++year)
            {

                // The source's own year is never rewritten. For example, with a range of 2020 to
                // 2022 and a source CropYear of 2021, only 2020 and 2022 are processed.
                if (year.Equals(theSource.CropYear))
                    continue;

                isNew = false;
                // The lookup uses the source's farmID, while new copies are stamped with the
                // farmID parameter.
                DejaDAL.FertilizerSources newRecord = GetData.Data.getFertilizerSource(theSource.farmID, theSource.fertilizerName, year);
                Guid id = newRecord.ID;
                if (!newRecord.ID.Equals(Guid.Empty))
                {
                    if (overwrite)  //overwreite the data
                    {
                        // Affected fields are gathered before the nutrient values change, so the
                        // caller learns which fields depend on this source.
                        foreach (DejaDAL.FertilizerApps fa in GetData.Data.getFertilizerAppsBySourceID(newRecord.farmID, newRecord.ID))
                        {
                            DejaDAL.Fields theField = GetData.Data.getFieldByID(fa.farmID, fa.fieldID);
                            if (theField != null && theField.ID != Guid.Empty && !changedFields.Exists(f => f.ID == theField.ID))
                                changedFields.Add(theField);

                        }

                        // An overwrite copies only the nutrient, cost, density and solid flag
                        // values onto the existing record, which keeps its ID and year. This
                        // branch makes no AddToList call.
                        newRecord.Ca = theSource.Ca;
                        newRecord.Cost = theSource.Cost;
                        newRecord.IsSolid = theSource.IsSolid;
                        newRecord.K2O = theSource.K2O;
                        newRecord.LiquidDensity = theSource.LiquidDensity;
                        newRecord.Mg = theSource.Mg;
                        newRecord.N = theSource.N;
                        newRecord.P2O5 = theSource.P2O5;
                        newRecord.S = theSource.S;
                    }
                }
                else
                {
                    // In this branch newRecord.ID is empty, so id is empty and the condition below
                    // always holds; every missing year gets a full copy.
                    id = newRecord.ID;
                    bool allZero = newRecord.Ca <= 0 && newRecord.K2O <= 0 && newRecord.LiquidDensity <= 0 && newRecord.Mg <= 0 &&
                           newRecord.N <= 0 && newRecord.P2O5 <= 0 && newRecord.S <= 0;

                    if (id.Equals(Guid.Empty) || overwrite || allZero)
                    {
                        // CopyTo brings over every value, including the source's ID, farm and
                        // year. That is why ID, farmID and CropYear are reassigned right after it.
                        Utility.Classes.CopyTo(theSource, newRecord);
                        if (id.Equals(Guid.Empty))
                            id = Guid.NewGuid();
                        newRecord.ID = id;
                        newRecord.farmID = farmID;
                        newRecord.CropYear = year;
                        this.AddToList(newRecord, isNew);
                    }
                }
            }
            // One save after the loop covers all years touched.
            this.SaveToDatabase(typeof(DejaDAL.FertilizerSources));

            return retVal;

        }

        /// <summary>
        /// Deletes every grazing animal and every grazing rate whose herd ID matches no herd in the
        /// herd list, then logs a warning with the counts if anything was removed.
        /// </summary>
        public void RepairHerds()
        {
            // ToList snapshots each collection, so deleting records while looping does not change
            // the list being iterated.
            List<GrazingHerds> herds = DataAccess.Data.GrazingHerdsList.ToList();
            List<GrazingAnimals> animals = DataAccess.Data.GrazingAnimalsList.ToList();

            int removeAnimal = 0;
            foreach (GrazingAnimals rec in animals)
            {
                GrazingHerds herd = herds.Find(h => h.ID.Equals(rec.herdID));
                if (herd == null)
                {
                    ++removeAnimal;
                    DeleteFromDatabase(rec, true);
                }
            }
            List<GrazingRates> rates = DataAccess.Data.GrazingRatesList.ToList();
            int removeRate = 0;
            foreach (GrazingRates rec in rates)
            {
                GrazingHerds herd = herds.Find(h => h.ID.Equals(rec.HerdID));
                if (herd == null)
                {
                    ++removeRate;
                    DeleteFromDatabase(rec, true);
                }
            }
            if (removeAnimal > 0 || removeRate > 0)
            {
                string s = "Orphan herd records \r\n" +
                    "Animals deleted(" + removeAnimal.ToString() + ")\r\n" +
                "Rates deleted/added(" + removeRate.ToString() + ")"
                    ;
                // The message is written only when at least one record was removed.
                Logging.Syslog.Log.WriteEntry(s, "DAL::UpdateData  RepairHerds()", Logging.Syslog.Log.Warning);

            }

        }
        /// <summary>
        /// Replaces the herd with the same name in each other year by a fresh copy of the source
        /// herd, cloning its animals and rates. Years with no herd of that name get a copy;
        /// existing ones are replaced only when overwrite is true. Returns -1 for an empty source
        /// ID, otherwise the number of herd copies AddToList accepted.
        /// </summary>
        public int copyGrazingHerds(Guid farmID, DejaDAL.GrazingHerds theSource, int startYear, int endYear, bool overwrite, out List<Fields> changedFields)
        {
            // Orphaned animals and rates are cleared first, so the lists loaded below belong to
            // existing herds.
            RepairHerds();
            int retVal = -1;
            changedFields = new List<Fields>();
            if (theSource.ID.Equals(Guid.Empty))
                return retVal;


            SnapMath.getMinMax(ref startYear, ref endYear);
            // The source herd's animals and rates are read once, then reused as templates for
            // every target year.
            List<GrazingAnimals> animalsQ = GetData.Data.getGrazingAnimalsList(farmID, theSource.ID);
            List<GrazingRates> ratesQ = GetData.Data.getGrazingRateDataList(farmID, theSource.ID);

            int nRemoved = 0;
            int numRow2Remove = 0;
            int nAnimalRemoved = 0;
            int nAnimalAdded = 0;
            int nRateRemoved = 0;
            int nRateAdded = 0;

            retVal = 0;
            for (int year = startYear; year <= endYear; ++year)
            {

                if (year.Equals(theSource.CropYear))
                    continue;


                DejaDAL.GrazingHerds newRecord = GetData.Data.getGrazingHerd(farmID, year, theSource.HerdName);
                // An existing herd is never edited in place. It is deleted along with its animals
                // and rates, and a new herd with a new ID takes its place.
                if (newRecord.ID.Equals(Guid.Empty) || overwrite)
                {
                    List<GrazingAnimals> remAnimals;
                    List<GrazingRates> remRates;

                    // Fields with nutrient applications tied to the herd being replaced are added
                    // to changedFields once each.
                    foreach (NutrientApps na in GetData.Data.getNutrientApps(newRecord.farmID, newRecord.CropYear, newRecord.ID))
                    {
                        DejaDAL.Fields theField = GetData.Data.getFieldByID(na.farmID, na.fieldID);
                        if (theField != null && theField.ID != Guid.Empty && !changedFields.Exists(f => f.ID == theField.ID))
                            changedFields.Add(theField);
                    }
                    remAnimals = GetData.Data.getGrazingAnimals(newRecord.farmID, newRecord.ID).ToList();
                    remRates = GetData.Data.getGrazingRates(newRecord.farmID, newRecord.ID).ToList();

                    nAnimalRemoved += remAnimals.Count;
                    nRateRemoved += remRates.Count;

                    // The animals and rates are deleted and saved before the herd itself, so none
                    // is left referring to a removed herd.
                    DataAccess.Data.Delete(remAnimals);
                    DataAccess.Data.Delete(remRates);

                    this.SaveToDatabase(typeof(DejaDAL.GrazingAnimals));
                    this.SaveToDatabase(typeof(DejaDAL.GrazingRates));

                    // nRemoved counts only deletions of a herd that really existed, not the blank
                    // record returned when no herd of that name was found.
                    if (DeleteFromDatabase(newRecord, true) == true)
                    {
                        if (newRecord != null && !newRecord.ID.Equals(Guid.Empty))
                            ++nRemoved;

                    }
                    DataAccess.Data.Save(false);


                    newRecord = new DejaDAL.GrazingHerds();
                    Utility.Classes.CopyTo(theSource, newRecord);
                    newRecord.ID = Guid.NewGuid();
                    newRecord.farmID = farmID;
                    newRecord.CropYear = year;

                    // The new herd is added and saved before its children, because each cloned
                    // animal and rate takes newRecord.ID as its herd ID.
                    if (AddToList(newRecord, false))
                        ++retVal;
                    DataAccess.Data.Save(false);

                    // Each clone gets its own Guid, so the source herd's animals and rates stay
                    // untouched.
                    foreach (GrazingAnimals tG in animalsQ)
                    {
                        GrazingAnimals newG = new DejaDAL.GrazingAnimals();
                        Utility.Classes.CopyTo(tG, newG);
                        newG.ID = Guid.NewGuid();
                        newG.herdID = newRecord.ID;

                        if (AddToList(newG, false))
                            ++nAnimalAdded;
                    }
                    foreach (GrazingRates sR in ratesQ)
                    {
                        GrazingRates newR = new GrazingRates();
                        Utility.Classes.CopyTo(sR, newR);
                        newR.ID = Guid.NewGuid();
                        newR.HerdID = newRecord.ID;


                        if (AddToList(newR, false))
                            ++ nRateAdded;
                    }
                    DataAccess.Data.Save(false);

                }
            }
            return retVal;
        }


        /// <summary>
        /// Copies one manure production record to the other years. index picks which record of the
        /// same animal type to target in each year: 0 or less uses the lookup by type, and 1 or
        /// more is a 1-based position in that year's list. Returns -1 for an empty source ID,
        /// otherwise 0.
        /// </summary>
        public int copyManureProduction(Guid farmID, DejaDAL.NutrientProduction theSource, int index, int startYear, int endYear, bool overwrite)
        {
            int retVal = -1;
            if (theSource.ID.Equals(Guid.Empty))
                return retVal;


            SnapMath.getMinMax(ref startYear, ref endYear);
            retVal = 0;
            for (int year = startYear; year <= endYear; ++year)
            {

                if (year.Equals(theSource.CropYear))
                    continue;
                DejaDAL.NutrientProduction newRecord = GetData.Data.getManureProductionByType(farmID, year, theSource.animalType );

                bool isNew = false;
                if (index > 0)
                {
                    // For example, index 2 selects col[1]. If that year has only one record of the
                    // type, no target exists and a new record is made.
                    int i = index - 1;
                    List<NutrientProduction> col = GetData.Data.getManureProduction(theSource.farmID, year, theSource.animalType);
                    if (i >= 0 && i < col.Count)
                    {
                        newRecord = col[i];
                    }
                    else
                        isNew = true;
                }

                    // A missing position, or a lookup that returned a different animal type, is
                    // replaced by a blank record flagged as new.
                    if (isNew || !theSource.animalType.Equals(newRecord.animalType))
                    {
                        newRecord = new DejaDAL.NutrientProduction();
                        newRecord.ID = Guid.Empty;
                        isNew = true;
                    }
                Guid id = newRecord.ID;

                // A target with no animals and no collected percentages counts as empty and is
                // filled even without overwrite.
                bool allZero = newRecord.AnimalNumber <= 0 && newRecord.PctCollectedAsLiquid <= 0 && newRecord.PctCollectedAsSolid <= 0;
                if (id.Equals(Guid.Empty)  || isNew ||overwrite || allZero)
                {
                    Utility.Classes.CopyTo(theSource, newRecord);
                    if (id.Equals(Guid.Empty))
                        id = Guid.NewGuid();
                    newRecord.ID = id;
                    newRecord.farmID = farmID;
                    newRecord.CropYear = year;

                    // Existing targets were changed in place. Only new records are added to the
                    // list before the save below.
                    if (isNew)
                        this.AddToList(newRecord, false);
                }
            }
            this.SaveToDatabase(typeof(DejaDAL.NutrientProduction));

            return retVal;
        }
        /// <summary>
        /// Copies the quantity and collection values from src to dest. Barn and subfarm names are
        /// copied only when dest's are blank, so names already set on dest are kept. Saves
        /// immediately.
        /// </summary>
        void copyNutrientProductionValues(NutrientProduction src, NutrientProduction dest)
        {
            dest.AnimalNumber = src.AnimalNumber;
            dest.AnnualGallons = src.AnnualGallons;
            dest.AnnualTons = src.AnnualTons;
            dest.NumberOfDays = src.NumberOfDays;
            dest.PctCollectedAsLiquid = src.PctCollectedAsLiquid;
            dest.PctCollectedAsSolid = src.PctCollectedAsSolid;
            if (string.IsNullOrWhiteSpace(dest.barnName))
                dest.barnName = src.barnName;
            if (string.IsNullOrWhiteSpace(dest.subFarmName))
                dest.subFarmName = src.subFarmName;
            DataAccess.Data.Save(false);
            
        }
        /// <summary>
        /// Copies a set of manure production records from one crop year to every other year in the
        /// range. Each source is matched to existing records with the same animal group and type,
        /// which are updated when they are close enough; otherwise a new record is created. Returns
        /// -1 for an empty list, otherwise the number of records created.
        /// </summary>
        public int copyManureProduction(Guid farmID, List<DejaDAL.NutrientProduction> theSources, int startYear, int endYear, bool overwrite)
        {
            int retVal = -1;
            if (theSources.Count == 0)
                return retVal;

            // OrderBy builds a new list, so the caller's list keeps its order. Its items are the
            // same objects, though, and the blank-name step below changes them.
            theSources = theSources.OrderBy(o => o.animalType).ToList();

            SnapMath.getMinMax(ref startYear, ref endYear);
            // The first sorted source's CropYear is taken as the year being copied from, and that
            // year is skipped for all sources.
            int cY = theSources[0].CropYear;

            List<NutrientProduction> noneCy = new List<NutrientProduction>();
            List<NutrientProduction> wereOld = new List<NutrientProduction>();

            // Blank and null subfarm and barn names become empty strings, both in the stored list
            // and in the sources. The matching below calls Equals on these strings, which would
            // throw on null.
            DataAccess.Data.NutrientProductionList.FindAll(f => string.IsNullOrWhiteSpace(f.subFarmName)).ForEach(s => s.subFarmName = "");
            DataAccess.Data.NutrientProductionList.FindAll(f => string.IsNullOrWhiteSpace(f.barnName)).ForEach(s => s.barnName = "");
            theSources.FindAll(f => string.IsNullOrWhiteSpace(f.subFarmName)).ForEach(s => s.subFarmName = "");
            theSources.FindAll(f => string.IsNullOrWhiteSpace(f.barnName)).ForEach(s => s.barnName = "");

            // With overwrite, records in the other years of the range are deleted before copying,
            // so the loop below recreates them from the sources.
            if (overwrite)
            {
                List<NutrientProduction> cyear = DataAccess.Data.NutrientProductionList.FindAll(p => p.CropYear.Equals(cY));
                List<NutrientProduction> noneCurrent = DataAccess.Data.NutrientProductionList.FindAll(p => !p.CropYear.Equals(cY) && p.CropYear >= startYear && p.CropYear <= endYear);
                // When there are fewer sources than records in the source year, only records whose
                // group and type match some source are deleted. For example, with 3 records in the
                // source year and 2 sources, records of the third kind survive in the other years.
                if (theSources.Count < cyear.Count)
                    noneCurrent = noneCurrent.FindAll(p => theSources.Find(f => f.animalGroup.Equals(p.animalGroup) && f.animalType.Equals(p.animalType)) != null);

                DataAccess.Data.Delete(noneCurrent);

                DataAccess.Data.Save(false);
            }

            retVal = 0;
            foreach (NutrientProduction obj in theSources)
            {
                // srcQ holds the sources sharing this source's year, group and type. Its size
                // tells whether this kind is unique in the source year.
                List<NutrientProduction> srcQ = theSources.FindAll(f => f.CropYear.Equals(obj.CropYear) &&
                    f.animalGroup.Equals(obj.animalGroup) && f.animalType.Equals(obj.animalType));
                {
                    for (int ii = startYear; ii <=endYear; ++ii)
                    {
                        if (ii.Equals(cY))
                            continue;
                        // The candidates are that year's records with the same group and type.
                        List<NutrientProduction> destQ = DataAccess.Data.NutrientProductionList.FindAll(f => f.CropYear.Equals(ii) &&
                            f.animalGroup.Equals(obj.animalGroup) && f.animalType.Equals(obj.animalType));
                        //get the right length
                        if (destQ.Count > 1)
                        {
                            // Ties are narrowed by subfarm name, then barn name, then
                            // PresentInWinter. Each narrowing applies only when it leaves exactly
                            // one record; otherwise all candidates are kept for the next test.
                            List<NutrientProduction> q = destQ.FindAll(f => f.subFarmName.Equals(obj.subFarmName));
                            if (q.Count == 1)
                                destQ = q.ToList();
                            if (destQ.Count > 1)
                            {
                                q = destQ.FindAll(f => f.barnName.Equals(obj.barnName));
                                if (q.Count == 1)
                                    destQ = q.ToList();
                                if (destQ.Count > 1)
                                {
                                    q = destQ.FindAll(f => f.PresentInWinter.Equals(obj.PresentInWinter));
                                    if (q.Count == 1)
                                        destQ = q.ToList();
                                }
                            }
                        }
                        // With no candidate, a new record is created for this year.
                        bool noneFound = destQ.Count == 0;
                        #region logic
                        foreach (NutrientProduction dest in destQ)
                        {
                            // An exact match requires the animal count, days and both collection
                            // percentages to be equal.
                            bool matchOK = dest.AnimalNumber.Equals(obj.AnimalNumber) &&
                                dest.NumberOfDays.Equals(obj.NumberOfDays) &&
                                dest.PctCollectedAsSolid.Equals(obj.PctCollectedAsSolid) &&
                                dest.PctCollectedAsLiquid.Equals(obj.PctCollectedAsLiquid)
                                ;
                            // The two records count as the same type when both collect mostly as
                            // solid, or both do not. Equal solid and liquid percentages count as
                            // not mostly solid.
                            bool srcSolidHigher = obj.PctCollectedAsSolid > obj.PctCollectedAsLiquid;
                            bool destSolidHigher = dest.PctCollectedAsSolid > dest.PctCollectedAsLiquid;
                            bool equalPct = obj.PctCollectedAsSolid.Equals(obj.PctCollectedAsLiquid);
                            bool destEqualPct = dest.PctCollectedAsSolid.Equals(dest.PctCollectedAsLiquid);
                            bool sameType = (srcSolidHigher.Equals(destSolidHigher) || (equalPct && destEqualPct));
                            // A single candidate paired with a single source of that kind is taken
                            // as the same animals whenever the type matches, even if the numbers
                            // differ.
                            bool onlyInSrcCY = destQ.Count.Equals(1) && !(srcQ.Count > 1);
                            bool ok = matchOK || (onlyInSrcCY && sameType);

                            bool newOK = false;
                            if (!ok)
                            {
                                //lets see if its close so we can update it
                                if (sameType)
                                {
                                    double animalNuDiff = Math.Abs(dest.AnimalNumber - obj.AnimalNumber);
                                    if (animalNuDiff > 0)   //normalize anum
                                    {
                                        double m = Math.Max(obj.AnimalNumber, dest.AnimalNumber);
                                        animalNuDiff = 100 * (animalNuDiff / m);
                                    }
                                    double daysDiff = Math.Abs(dest.AnimalNumber - obj.AnimalNumber);
                                    if (daysDiff > 0)
                                    {
                                        double m = Math.Max(obj.NumberOfDays, dest.NumberOfDays);
                                        daysDiff = 100 * (daysDiff / m);
                                    }

                                    // Each percentage difference is scaled by the larger of the
                                    // two values. For example, solid 60 against 80 gives 20 / 80 =
                                    // 25%.
                                    double pctSolidDiff = Math.Abs(dest.PctCollectedAsSolid - obj.PctCollectedAsSolid);
                                    if (pctSolidDiff > 0)
                                    {
                                        double m = Math.Max(obj.PctCollectedAsSolid, dest.PctCollectedAsSolid);
                                        pctSolidDiff = 100 * (pctSolidDiff / m);
                                    }
                                    double pctLiquidDiff = Math.Abs(dest.PctCollectedAsLiquid - obj.PctCollectedAsLiquid);
                                    if (pctLiquidDiff > 0)
                                    {
                                        double m = Math.Max(obj.PctCollectedAsLiquid, dest.PctCollectedAsLiquid);
                                        pctLiquidDiff = 100 * (pctLiquidDiff / m);
                                    }

                                    // A near match also needs the same PresentInWinter value.
                                    if (dest.PresentInWinter.Equals(obj.PresentInWinter))
                                    {
                                        // The percentages are close when either differs by under
                                        // 35%. A near match then needs equal animal counts and
                                        // days, or one of those equal together with close
                                        // percentages.
                                        bool closePct = pctSolidDiff < 35 || pctLiquidDiff < 35;
                                        newOK = (dest.AnimalNumber.Equals(obj.AnimalNumber) && dest.NumberOfDays.Equals(obj.NumberOfDays)) ||
                                            (dest.NumberOfDays.Equals(obj.NumberOfDays) && closePct) ||
                                            (dest.AnimalNumber.Equals(obj.AnimalNumber) && closePct);
                                    }


                                }
                            }

                            // A matching candidate is overwritten with every value of the source,
                            // including its names and winter flag.
                            if (ok || newOK)
                            {
                                dest.AnimalNumber = obj.AnimalNumber;
                                dest.AnnualGallons = obj.AnnualGallons;
                                dest.AnnualTons = obj.AnnualTons;
                                dest.NumberOfDays = obj.NumberOfDays;
                                dest.PctCollectedAsSolid = obj.PctCollectedAsSolid;
                                dest.PctCollectedAsLiquid = obj.PctCollectedAsLiquid;
                                dest.PresentInWinter = obj.PresentInWinter;
                                dest.barnName = obj.barnName;
                                dest.subFarmName = obj.subFarmName;
                            }
                            else
                                noneFound = true;
                        }
                        #endregion logic
                        // A new record is added when no candidate existed or at least one
                        // candidate failed to match. At most one is added per source and year, and
                        // each one raises the return count.
                        if (noneFound)
                        {
                            DejaDAL.NutrientProduction newRecord = new DejaDAL.NutrientProduction();
                            Utility.Classes.CopyTo(obj, newRecord);
                            newRecord.ID = Guid.NewGuid();
                            newRecord.farmID = farmID;
                            newRecord.CropYear = ii;
                            AddToList(newRecord, true);
                            noneCy.Add(newRecord);
                            ++retVal;
                        }
                    }
                }
            }
            DataAccess.Data.Save(false);
            return retVal;
        }
        /// <summary>
        /// Copies a pit record to the other years, matching by pit name. Years without that pit get
        /// a new record. An existing one is replaced when overwrite is true or when its loads,
        /// storage size and yearly total are all zero or less. Returns -1 for an empty source ID,
        /// otherwise 0.
        /// </summary>
        public int copyPitSources(Guid farmID, DejaDAL.PitSources theSource, int startYear, int endYear, bool overwrite)
        {
            int retVal = -1;
            if (theSource.ID.Equals(Guid.Empty))
                return retVal;


            SnapMath.getMinMax(ref startYear, ref endYear);
            retVal = 0;
            for (int year = startYear; year <= endYear; ++year)
            {

                if (year.Equals(theSource.CropYear))
                    continue;
                DejaDAL.PitSources newRecord = GetData.Data.getPitSource(farmID, year, theSource.pitName);

                bool isNew = false;
                // A lookup whose pit name differs from the source's means the year has no such
                // pit, so a blank new record is used instead.
                if (!theSource.pitName.Equals(newRecord.pitName))
                {
                    isNew = true;
                    newRecord = new DejaDAL.PitSources();
                    newRecord.ID = Guid.Empty;

                }
                Guid id = newRecord.ID;
                bool allZero = newRecord.LoadsPerYear <= 0 && newRecord.StorageSize <= 0 && newRecord.TotalPerYear <= 0;
                if (id.Equals(Guid.Empty) || isNew || overwrite || allZero)
                {
                    Utility.Classes.CopyTo(theSource, newRecord);
                    if (id.Equals(Guid.Empty))
                        id = Guid.NewGuid();
                    newRecord.ID = id;
                    newRecord.farmID = farmID;
                    newRecord.CropYear = year;

                    // Existing records were updated in place. Only new ones are added to the list
                    // before the save.
                    if (isNew)
                        this.AddToList(newRecord, false);
                }
            }
            this.SaveToDatabase(typeof(DejaDAL.PitSources));

            return retVal;
        }
        /// <summary>
        /// Copies a spreader record to the other years, matching by spreader ID. It follows the
        /// same create-or-update rules as the pit copy. Returns -1 for an empty source ID or an
        /// unknown spreader, otherwise 0.
        /// </summary>
        public int copySpreaderSources(Guid farmID, DejaDAL.SpreaderSources theSource, int startYear, int endYear, bool overwrite)
        {
            int retVal = -1;
            if (theSource.ID.Equals(Guid.Empty))
                return retVal;

            SnapMath.getMinMax(ref startYear, ref endYear);

            // Nothing is copied when the source's spreader ID has no spreader name.
            if (GetData.Data.getSpreaderName(theSource.farmID,theSource.spreaderID) == null)
                return retVal;

            retVal = 0;
            for (int year = startYear; year <= endYear; ++year)
            {

                if (year.Equals(theSource.CropYear))
                    continue;
                DejaDAL.SpreaderSources newRecord = GetData.Data.getSpreaderSource(farmID, year, theSource.spreaderID);

                bool isNew = false;
                // A null lookup and one returning a different spreader are both handled as a
                // missing year.
                if (newRecord == null || !theSource.spreaderID.Equals(newRecord.spreaderID))
                {
                    isNew = true;
                    newRecord = new DejaDAL.SpreaderSources();
                    newRecord.ID = Guid.Empty;

                }
                Guid id = newRecord.ID;
                bool allZero = newRecord.LoadsPerYear <= 0 && newRecord.StorageSize <= 0 && newRecord.TotalPerYear <= 0;
                if (id.Equals(Guid.Empty) || isNew || overwrite || allZero)
                {
                    Utility.Classes.CopyTo(theSource, newRecord);
                    if (id.Equals(Guid.Empty))
                        id = Guid.NewGuid();
                    newRecord.ID = id;
                    newRecord.farmID = farmID;
                    newRecord.CropYear = year;

                    if (isNew)
                        this.AddToList(newRecord, false);
                }
            }
            this.SaveToDatabase(typeof(DejaDAL.SpreaderSources));

            return retVal;
        }

        // !map
        public DejaDAL.mapFields CopyFieldToMapField(DejaDAL.mapFarm farm, DejaDAL.Fields field)
        {

            // Builds an unsaved map field from the farm field. The label takes the field name, the
            // map field ID and label texts start empty, and the map farm ID comes from farm.
            return new DejaDAL.mapFields()
            {

                HasChanged = false,
                IsActive = field.IsActive,
                IsLocked = field.IsLocked,
                Name = field.Name,

                fieldID = field.ID,
                farmID = field.farmID,

                Acres = field.Acres,
                County = field.County,

                GeoFeature = "",
                Label = field.Name,
                LabelCropTillage = "",
                LabelCropYield = "",
                LabelNameAcres ="",
                SnapMapFarmID = farm.SnapMapFarmID,

                SnapMapFieldID ="",
                SoilSymbol =field.SoilSymbol,
                SoilSymbolAg = field.SoilSymbolAg,
               
                SubfarmName = field.subFarmName


            };

        }
        /// <summary>
        /// Returns the current farm's map record, creating and adding one when none exists or it
        /// has no map farm ID. It then refreshes the version, acreage totals and owner details and
        /// saves the record.
        /// </summary>
        public DejaDAL.mapFarm UpdateSnapMapFarm(string version)
        {
            DejaDAL.Farms farm = GetData.Data.getCurrentFarm();
            DejaDAL.mapFarm myFarm = GetData.Data.getMapFarm(farm.ID);
            if (myFarm == null || string.IsNullOrWhiteSpace(myFarm.SnapMapFarmID))
            {
                DateTime nd = DateTime.Now;
                myFarm = new DejaDAL.mapFarm();
                myFarm.farmID = farm.ID;
                // The map farm ID is derived from the farm ID and the current time.
                myFarm.SnapMapFarmID = Utility.Parsers.Data.GetSnapMapFarmID(farm.ID, nd);
                
                myFarm.IsCafo = farm.IsCafo;
                myFarm.FarmName = farm.Name;
                myFarm.SnapMapActiveAcres = 0.0;
                myFarm.SnapPlusVersion = version;
                myFarm.FarmActiveAcres = 0.0;
                myFarm.FarmTotalAcres = 0.0;

                this.AddToList(myFarm, true);
            }
            myFarm.farmID = farm.ID;

            myFarm.SnapPlusVersion = version;
            // The totals are reset before summing, so repeated calls recompute them instead of
            // adding to old values.
            myFarm.FarmActiveAcres = 0;
            myFarm.FarmTotalAcres = 0;
            // Every returned field adds to the total, and active fields also add to the active
            // acres. For example, a 40-acre active field and a 10-acre inactive field give 40
            // active and 50 total.
            GetData.Data.getFieldsNotEmpty().ForEach(o =>
            {
                if (o.IsActive)
                    myFarm.FarmActiveAcres += o.Acres;

                myFarm.FarmTotalAcres += o.Acres;
            });
            // Owner name and geocode address are filled only when contact 0 exists; otherwise the
            // earlier values stay.
            DejaDAL.ContactNames ContactNames = GetData.Data.getContact(0);
            if ( ContactNames != null)
            {
                myFarm.OwnerName = ContactNames.FullName;
                // The address is joined as street lines, then city, state and ZIP, separated by
                // semicolons.
                myFarm.GeocodeAddr = ContactNames.Addr1 + " " + ContactNames.Addr2 + ";" +
                 ContactNames.City +";"+ ContactNames.StateAbbr +";"+  ContactNames.ZipCode;
            }
            this.SaveToDatabase(typeof(DejaDAL.mapFarm));

            return myFarm;
        }





    }
}
