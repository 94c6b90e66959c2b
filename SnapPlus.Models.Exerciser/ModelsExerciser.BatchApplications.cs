/*
 * Batch setup for the exerciser form. makeManureEntries and makeFertilizerEntries make sure the
 * farm has grazing and slurry nutrient names, TSP and urea fertilizer names, and one source of
 * each for every crop year from 2020 up to endYear, with values copied from the batch template
 * sources. The applyGrazedManure, applySplitManure and applyFertilizer methods look those sources
 * up by crop year and return early when they are absent, so the entry methods have to run first.
 * Each apply method first deactivates the field's existing apps for the year, then reuses or
 * inserts records without saving. The needs passed by ref let what remains after grazing flow into
 * applyFertilizer. The grid handlers keep the county, map symbol and soil series cells in step
 * with GridBatchSoilSource.
 */
using System;
using SnapPlus.Logging;
using System.Collections.Generic;
using System.Windows.Forms;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;

namespace SnapPlus.Models.Exerciser
{
    public partial class ModelsExerciser : Form
    {
        #region grazing information
        /// <summary>
        /// Upserts two nutrient names and their yearly sources. Existing entries, matched
        /// case-insensitively by nutrient type, are overwritten in place. Only new objects are
        /// queued with AddToList, and one SaveToDatabase call at the end writes everything. Running
        /// it twice finds the first run's entries and only resets their values, so it creates no
        /// duplicates. theStartYear is not read: years always start at 2020.
        /// </summary>
        private void makeManureEntries(Guid farmGUID, int theStartYear)
        {
            string theMethodName = "makeManureEntries()";
            NutrientNames nnGrazed = SnapPlus.DataAccess.Data.NutrientNamesList.Find(x => x.NutrientType.Equals(GRAZING_TYPE, StringComparison.OrdinalIgnoreCase));
            // A null lookup selects insert mode. The same flag later decides whether the object
            // must be added to the list, since found objects already live in it.
            bool bInserting = (nnGrazed == null);
            if (bInserting)
            {
                Logging.Syslog.Log.WriteEntry("Adding name: Dairy, grazing", theMethodName, Logging.Syslog.Log.Warning);
                nnGrazed = new NutrientNames();
            }
            nnGrazed.farmID = farmGUID;
            nnGrazed.Name = GRAZING_NAME;
            nnGrazed.NutrientType = GRAZING_TYPE;
            nnGrazed.Nitrification = false;
            if (bInserting)
            {
                UpdateData.Data.AddToList(nnGrazed, true);
            }

            // One source per crop year, from 2020 up to but not including endYear. With endYear
            // 2024 that gives 2020, 2021, 2022 and 2023.
            for (int yy = 2020; yy < endYear; ++yy)
            {
                // Matches on year and on the grazing name's type, so a source left from an earlier
                // run is refreshed rather than duplicated.
                NutrientSources ns = SnapPlus.DataAccess.Data.NutrientSourcesList.Find(x => x.CropYear.Equals(yy) && x.nutrientType.Equals(nnGrazed.NutrientType, StringComparison.OrdinalIgnoreCase));
                bInserting = (ns == null);
                if (bInserting)
                {
                    Logging.Syslog.Log.WriteEntry(String.Format("Adding {0} source: Dairy, grazing", yy.ToString()), theMethodName, Logging.Syslog.Log.Warning);
                    ns = new NutrientSources();
                }
                ns.farmID = farmGUID;
                // Links the source to the name's ID, read after the name may have just been added.
                ns.nutrientID = nnGrazed.ID;
                ns.nutrientName = nnGrazed.Name;
                ns.nutrientType = nnGrazed.NutrientType;
                ns.CropYear = yy;
                ns.IsActive = true;
                // Every nutrient value comes from the BatchGrazingSource template, so each year
                // gets identical values.
                ns.IsSolid = BatchGrazingSource.IsSolid;
                ns.N = BatchGrazingSource.N;
                ns.NIncorp = BatchGrazingSource.NIncorp;
                ns.NInject = BatchGrazingSource.NInject;
                ns.P2O5 = BatchGrazingSource.P2O5;
                ns.K2O = BatchGrazingSource.K2O;
                ns.S = BatchGrazingSource.S;
                ns.DM = BatchGrazingSource.DM;
                ns.Units = BatchGrazingSource.Units;

                if (bInserting)
                {
                    UpdateData.Data.AddToList(ns, true);
                }
            }

            // Same upsert pattern as the grazing block, keyed on the "Dairy, slurry" type and
            // filled from BatchManureSource.
            NutrientNames nnLiquid = SnapPlus.DataAccess.Data.NutrientNamesList.Find(x => x.NutrientType.Equals("Dairy, slurry", StringComparison.OrdinalIgnoreCase));
            bInserting = (nnLiquid == null);
            if (bInserting)
            {
                Logging.Syslog.Log.WriteEntry("Adding name: Dairy, slurry", theMethodName, Logging.Syslog.Log.Warning);
                nnLiquid = new NutrientNames();
            }
            nnLiquid.farmID = farmGUID;
            nnLiquid.Name = "Dairy Slurry";
            nnLiquid.NutrientType = "Dairy, slurry";
            nnLiquid.Nitrification = false;
            if (bInserting)
            {
                UpdateData.Data.AddToList(nnLiquid, true);
            }

            for (int yy = 2020; yy < endYear; ++yy)
            {
                NutrientSources ns = SnapPlus.DataAccess.Data.NutrientSourcesList.Find(x => x.CropYear.Equals(yy) && x.nutrientType.Equals(nnLiquid.NutrientType, StringComparison.OrdinalIgnoreCase));
                bInserting = (ns == null);
                if (bInserting)
                {
                    Logging.Syslog.Log.WriteEntry(String.Format("Adding {0} source: Dairy, slurry", yy.ToString()), theMethodName, Logging.Syslog.Log.Warning);
                    ns = new NutrientSources();
                }
                ns.farmID = farmGUID;
                ns.nutrientID = nnLiquid.ID;
                ns.nutrientName = nnLiquid.Name;
                ns.nutrientType = nnLiquid.NutrientType;
                ns.CropYear = yy;
                ns.IsActive = true;
                ns.IsSolid = BatchManureSource.IsSolid;
                ns.N = BatchManureSource.N;
                ns.NIncorp = BatchManureSource.NIncorp;
                ns.NInject = BatchManureSource.NInject;
                ns.P2O5 = BatchManureSource.P2O5;
                ns.K2O = BatchManureSource.K2O;
                ns.S = BatchManureSource.S;
                ns.DM = BatchManureSource.DM;
                ns.Units = BatchManureSource.Units;

                if (bInserting)
                {
                    UpdateData.Data.AddToList(ns, true);
                }
            }

            // A single save covers both names and all yearly sources queued above, plus in-place
            // edits to found ones.
            UpdateData.Data.SaveToDatabase(false);
        }

        /// <summary>
        /// Fertilizer counterpart of makeManureEntries. It upserts the TSP and urea names, matched
        /// case-insensitively by name, and a source for each year from 2020 to endYear minus one,
        /// filled from BatchTspSource and BatchUreaSource. It then saves once. The two counters
        /// only count inserted sources and are not read afterwards.
        /// </summary>
        private void makeFertilizerEntries(Guid farmGUID, int theStartYear)
        {
            string theMethodName = "makeFertilizerEntries()";

            bool bInserting;
            FertilizerNames fnTSP = SnapPlus.DataAccess.Data.FertilizerNamesList.Find(x => x.Name.Equals(TSP_NAME, StringComparison.OrdinalIgnoreCase));
            bInserting = (fnTSP == null);
            if (bInserting)
            {
                Logging.Syslog.Log.WriteEntry("Adding name: TSP", theMethodName, Logging.Syslog.Log.Warning);
                fnTSP = new FertilizerNames();
            }
            fnTSP.farmID = farmGUID;
            fnTSP.Name = TSP_NAME;
            fnTSP.Nitrification = false;
            fnTSP.SlowRelease = false;
            if (bInserting)
            {
                UpdateData.Data.AddToList(fnTSP, true);
            }

            int nTspFertCnt = 0;
            for (int yy = 2020; yy < endYear; ++yy)
            {
                // Sources are matched by year and by fertilizer name, not by ID, so renaming
                // TSP_NAME would create a new set on the next run.
                FertilizerSources fs = SnapPlus.DataAccess.Data.FertilizerSourcesList.Find(x => x.CropYear.Equals(yy) && x.fertilizerName.Equals(TSP_NAME, StringComparison.OrdinalIgnoreCase));
                bInserting = (fs == null);
                if (bInserting)
                {
                    Logging.Syslog.Log.WriteEntry(String.Format("Adding {0} source: TSP", yy.ToString()), theMethodName, Logging.Syslog.Log.Warning);
                    fs = new FertilizerSources();
                }
                fs.farmID = farmGUID;
                fs.fertilizerID = fnTSP.ID;
                fs.fertilizerName = TSP_NAME;
                fs.CropYear = yy;
                fs.IsActive = true;
                fs.Nitrification = false;
                fs.SlowRelease = false;
                fs.IsSolid = BatchTspSource.IsSolid;
                fs.LiquidDensity = BatchTspSource.LiquidDensity;
                fs.N = BatchTspSource.N;
                fs.P2O5 = BatchTspSource.P2O5;

                if (bInserting)
                {
                    ++nTspFertCnt;
                    UpdateData.Data.AddToList(fs, true);
                }
            }


            // Same pattern for urea; flags, name and template values are set identically whether
            // the entry is found or new.
            FertilizerNames fnUrea = SnapPlus.DataAccess.Data.FertilizerNamesList.Find(x => x.Name.Equals(UREA_NAME, StringComparison.OrdinalIgnoreCase));
            bInserting = (fnUrea == null);
            if (bInserting)
            {
                Logging.Syslog.Log.WriteEntry("Adding name: Urea", theMethodName, Logging.Syslog.Log.Warning);
                fnUrea = new FertilizerNames();
            }
            fnUrea.farmID = farmGUID;
            fnUrea.Name = UREA_NAME;
            fnUrea.Nitrification = false;
            fnUrea.SlowRelease = false;
            if (bInserting)
            {
                UpdateData.Data.AddToList(fnUrea, true);
            }

            int nUreaFertCnt = 0;
            for (int yy = 2020; yy < endYear; ++yy)
            {
                FertilizerSources fs = SnapPlus.DataAccess.Data.FertilizerSourcesList.Find(x => x.CropYear.Equals(yy) && x.fertilizerName.Equals(UREA_NAME, StringComparison.OrdinalIgnoreCase));
                bInserting = (fs == null);
                if (bInserting)
                {
                    Logging.Syslog.Log.WriteEntry(String.Format("Adding {0} source: Urea", yy.ToString()), theMethodName, Logging.Syslog.Log.Warning);
                    fs = new FertilizerSources();
                }
                fs.farmID = farmGUID;
                fs.fertilizerID = fnUrea.ID;
                fs.fertilizerName = UREA_NAME;
                fs.CropYear = yy;
                fs.IsActive = true;
                fs.Nitrification = false;
                fs.SlowRelease = false;
                fs.IsSolid = BatchUreaSource.IsSolid;
                fs.LiquidDensity = BatchUreaSource.LiquidDensity;
                fs.N = BatchUreaSource.N;
                fs.P2O5 = BatchUreaSource.P2O5;

                if (bInserting)
                {
                    ++nUreaFertCnt;
                    UpdateData.Data.AddToList(fs, true);
                }
            }

            UpdateData.Data.SaveToDatabase(false);
        }

        /// <summary>
        /// Converts a grazed amount in pounds to tons by dividing by 2000. It subtracts the P2O5
        /// and N it supplies, scaled by the source's per-unit values, from the running needs.
        /// Example: 4000 lbs gives 2 tons; with P2O5 5 and N 10 that takes 10 off pNeed and 20 off
        /// nNeed. The needs are not clamped and can go below zero. The tons are returned for use as
        /// the app rate.
        /// </summary>
        private float calculateGrazingNeeds(NutrientSources source, float amountLbs, ref float pNeed, ref float nNeed)
        {
            float newNutTons = amountLbs / 2000;
            float grazP = newNutTons * (float)source.P2O5;
            float grazN = newNutTons * (float)source.N;
            pNeed = pNeed - grazP;
            nNeed = nNeed - grazN;
            return newNutTons;
        }
        /// <summary>
        /// Rewrites the single grazing app for one field and year. Matching apps are deactivated
        /// and zeroed first; then, when a grazing source exists for the year and lbs is positive,
        /// the first of them is revived (or a new one inserted) with the grazed tons as its rate on
        /// one acre. pNeeded and nNeeded are reduced only when the source exists.
        /// </summary>
        private void applyGrazedManure(Guid farmID, Guid fieldID, int cropYear, float lbs, bool grazedFallOnly, ref float pNeeded, ref float nNeeded)
        {
            // A negative grazing amount is treated as none, so the needs stay as they are while
            // existing grazing apps are still deactivated below.
            if (lbs <= 0) lbs = 0;

            NutrientNames dairyGrazing = SnapPlus.DataAccess.Data.NutrientNamesList.Find(f => f.NutrientType.Equals(GRAZING_TYPE));
            // The source must exist for this exact crop year; makeManureEntries creates one for
            // each year it covers.
            NutrientSources grSource = SnapPlus.DataAccess.Data.NutrientSourcesList.Find(f => f.nutrientType.Equals(GRAZING_TYPE) && f.CropYear.Equals(cropYear));
            float grazed = 0;
            if (grSource != null)
            {
                grazed = calculateGrazingNeeds(grSource, lbs, ref pNeeded, ref nNeeded);
            }

            // Which apps get reset depends on the source. With a source, only apps named
            // GRAZING_NAME are reset. Without one, every solid app for the field and year is
            // deactivated.
            List<NutrientApps> manApps = new List<NutrientApps>();
            if (grSource != null)
            {
                manApps = SnapPlus.DataAccess.Data.NutrientAppsList.FindAll(m => m.fieldID.Equals(fieldID) && m.CropYear.Equals(cropYear) && m.sourceName.Equals(GRAZING_NAME));
            }
            else
            {
                manApps = SnapPlus.DataAccess.Data.NutrientAppsList.FindAll(m => m.fieldID.Equals(fieldID) && m.CropYear.Equals(cropYear) && m.IsSolid);
            }
            // Zeroing rather than deleting keeps the records so a later run can reuse them;
            // PercentOfField is set back to 100.
            manApps.ForEach(f =>
            {
                f.IsActive = false;
                f.AppliedAcres = 0;
                f.AppliedRate = 0;
                f.Rate = 0;
                f.TotalApplied = 0;
                f.PercentOfField = 100;
            });

            if (grSource == null) return;

            // No grazing amount means no new app is written once the old ones are deactivated.
            if (lbs <= 0) return;

            NutrientApps manApp = null;
            // Only the first match is reused; any further grazing apps stay inactive and zeroed.
            if (manApps.Count > 0) manApp = manApps[0];
            bool bInserting = (manApp == null);
            if (bInserting)
            {
                manApp = new NutrientApps();
            }

            manApp.farmID = farmID;
            manApp.fieldID = fieldID;
            manApp.CropYear = cropYear;
            manApp.IsActive = true;
            manApp.IsActual = false;
            manApp.sourceID = grSource.ID;
            manApp.sourceName = grSource.nutrientName;
            manApp.IsSolid = grSource.IsSolid;
            manApp.RateUnits = grSource.Units;
            manApp.AcresCode = 0;
            manApp.Incorp = 0;
            // Season index 4 of SeasonStr, with Season text taken from the same index so code and
            // label agree.
            manApp.SeasonCode = 4;
            manApp.Season = Utility.Lists.Data.SeasonStr[4];
            // Rates are written for one acre, so TotalApplied equals the rate; 2 tons gives a
            // TotalApplied of 2.
            manApp.AppliedAcres = 1;
            manApp.AppliedRate = grazed;
            manApp.Rate = manApp.AppliedRate;
            manApp.TotalApplied = manApp.AppliedRate * manApp.AppliedAcres;
            manApp.PercentOfField = 100;
            manApp.Nitrification = false;
            manApp.IsFrozenGround = false;
            manApp.TimingCode = 0;

            if (bInserting)
            {
                // New apps are only queued; this method never calls a save.
                UpdateData.Data.AddToList(manApp, false);
            }

        }

        /// <summary>
        /// Splits a slurry amount into two equal apps for one field and year, in season 0 and
        /// season 2. Example: 10000 gallons gives two apps of 5000 each. Existing matching apps are
        /// deactivated first, and the first two are reused as the pair. Without a slurry source for
        /// the year, or with a non-positive amount, nothing new is written.
        /// </summary>
        private void applySplitManure(Guid farmID, Guid fieldID, int cropYear, float amtGallons)
        {
            List<NutrientSources> sources = SnapPlus.DataAccess.Data.NutrientSourcesList.FindAll(f => f.nutrientType.Equals("Dairy, slurry") && f.CropYear.Equals(cropYear));
            // Picks the first slurry source for the year; the predicate repeats the one used to
            // build the list.
            NutrientSources dairyLiquid = sources.Find(f => f.nutrientType.Equals("Dairy, slurry") && f.CropYear.Equals(cropYear));
            List<NutrientApps> manApps = new List<NutrientApps>();
            if (dairyLiquid != null)
            {
                manApps = SnapPlus.DataAccess.Data.NutrientAppsList.FindAll(m => m.fieldID.Equals(fieldID) && m.CropYear.Equals(cropYear) && m.sourceName.Equals(dairyLiquid.nutrientName));
            }
            else
            {
                // With no slurry source, every liquid (non-solid) app on the field for the year is
                // deactivated.
                manApps = SnapPlus.DataAccess.Data.NutrientAppsList.FindAll(m => m.fieldID.Equals(fieldID) && m.CropYear.Equals(cropYear) && !m.IsSolid);
            }
            manApps.ForEach(f =>
            {
                f.IsActive = false;
                f.AppliedAcres = 0;
                f.AppliedRate = 0;
                f.Rate = 0;
                f.TotalApplied = 0;
                f.PercentOfField = 100;
            });
            if (dairyLiquid == null) return;

            if (amtGallons <= 0) return;

            NutrientApps firstApp = null;
            NutrientApps secondApp = null;
            if (manApps.Count > 0) firstApp = manApps[0];
            if (manApps.Count > 1) secondApp = manApps[1];
            bool bInserting = (firstApp == null);
            if (bInserting)
            {
                firstApp = new NutrientApps();
            }

            firstApp.farmID = farmID;
            firstApp.fieldID = fieldID;
            firstApp.CropYear = cropYear;
            firstApp.IsActive = true;
            firstApp.IsActual = false;
            firstApp.sourceID = dairyLiquid.ID;
            firstApp.sourceName = dairyLiquid.nutrientName;
            firstApp.IsSolid = dairyLiquid.IsSolid;
            firstApp.RateUnits = dairyLiquid.Units;
            // Unlike the grazing and fertilizer apps, which use AcresCode 0, the first slurry app
            // is set to SELECTED_ACRES_SPREADABLE. The second app inherits this through the copy.
            firstApp.AcresCode = SELECTED_ACRES_SPREADABLE;
            firstApp.Incorp = 0;
            firstApp.SeasonCode = 0;
            firstApp.Season = Utility.Lists.Data.SeasonStr[0];
            firstApp.AppliedAcres = 1;
            // Half the amount goes in each app; the rate is again per one acre, so TotalApplied
            // equals it.
            firstApp.AppliedRate = amtGallons * 0.5f;
            firstApp.Rate = firstApp.AppliedRate;
            firstApp.TotalApplied = firstApp.AppliedRate * firstApp.AppliedAcres;
            firstApp.PercentOfField = 100;
            firstApp.Nitrification = false;
            firstApp.IsFrozenGround = false;
            firstApp.TimingCode = 0;

            if (bInserting)
            {
                UpdateData.Data.AddToList(firstApp, false);
            }

            bInserting = (secondApp == null);
            if (bInserting)
            {
                secondApp = new NutrientApps();
            }
            // The second app's ID is captured before copying and restored after it. If the copy
            // carries the first app's ID over, the two records still keep separate identities.
            Guid id = secondApp.ID;
            Utility.Classes.CopyTo(firstApp, secondApp);
            secondApp.ID = id;
            secondApp.farmID = farmID;
            secondApp.fieldID = fieldID;
            // Only the season differs from the first app; rates, source and flags come from the
            // copy.
            secondApp.SeasonCode = 2;
            secondApp.Season = Utility.Lists.Data.SeasonStr[2];
            if (bInserting)
            {
                UpdateData.Data.AddToList(secondApp, false);
            }
        }

        /// <summary>
        /// Covers the remaining P and N needs for one field and year with TSP and urea. All
        /// fertilizer apps on the field for that year are deactivated first. A positive need
        /// produces one app whose rate is the need times 2.174, for example pNeed 40 gives 86.96
        /// lbs/acre. That need is then set to zero through its ref parameter. A need of zero or
        /// less leaves its app inactive.
        /// </summary>
        private void applyFertilizer(Guid farmID, Guid fieldID, int cropYear, ref float pNeed, ref float nNeed)
        {
            // Sources come through GetData for this farm and year rather than from the cached list
            // used by the manure methods.
            List<FertilizerSources> sources = GetData.Data.getFertilizerSourceList(farmID, cropYear);
            FertilizerSources tsp = sources.Find(f => f.CropYear.Equals(cropYear) && f.fertilizerName.Equals(TSP_NAME));
            FertilizerSources urea = sources.Find(f => f.CropYear.Equals(cropYear) && f.fertilizerName.Equals(UREA_NAME));
            List<FertilizerApps> appsLst = SnapPlus.DataAccess.Data.FertilizerAppsList.FindAll(f => f.fieldID.Equals(fieldID) && f.CropYear.Equals(cropYear));
            appsLst.ForEach(a =>
            {
                a.IsActive = false;
                a.AppliedAcres = 0;
                a.AppliedRate = 0;
                a.Rate = 0;
                a.TotalApplied = 0;
                a.PercentOfField = 100;
            });

            // Both sources must exist; if either is missing the field ends with every fertilizer
            // app inactive.
            if (tsp == null || urea == null) return;

            // When grazing already met both needs, only the deactivation above takes effect.
            if (pNeed <= 0 && nNeed <= 0) return;

            Fields field = GetData.Data.getFieldByID(farmID, fieldID);

            FertilizerApps flApp = null;
            FertilizerApps flApp2 = null;
            // The first two existing apps are relabelled as TSP and urea so they can be reused. A
            // relabelled app stays inactive if its need is not positive.
            if (appsLst.Count > 0)
            {
                flApp = appsLst[0];
                flApp.sourceID = tsp.ID;
                flApp.sourceName = tsp.fertilizerName;
                flApp.IsSolid = tsp.IsSolid;
                flApp.RateUnits = "lbs/acre";
            }
            if (appsLst.Count > 1)
            {
                flApp2 = appsLst[1];
                flApp2.sourceID = urea.ID;
                flApp2.sourceName = urea.fertilizerName;
                flApp2.IsSolid = urea.IsSolid;
                flApp2.RateUnits = "lbs/acre";
            }

            if (pNeed > 0)
            {
                // Worked example: pNeed 25 gives 54.35 lbs/acre on one acre, so TotalApplied is
                // also 54.35.
                float applicationRate = pNeed * 2.174f;
                if (applicationRate > 0)
                {
                    bool bInserting = (flApp == null);
                    if (bInserting)
                    {
                        flApp = new FertilizerApps();
                    }

                    flApp.IsActive = true;
                    flApp.IsActual = false;
                    flApp.farmID = farmID;
                    flApp.fieldID = fieldID;
                    flApp.CropYear = cropYear;
                    flApp.sourceID = tsp.ID;
                    flApp.sourceName = tsp.fertilizerName;
                    flApp.IsSolid = tsp.IsSolid;
                    flApp.RateUnits = "lbs/acre";
                    flApp.AcresCode = 0;
                    flApp.Incorp = 0;
                    flApp.SeasonCode = 2;
                    flApp.Season = Utility.Lists.Data.SeasonStr[2];
                    flApp.AppliedAcres = 1;
                    flApp.AppliedRate = applicationRate;
                    flApp.Rate = flApp.AppliedRate;
                    flApp.TotalApplied = flApp.AppliedAcres * flApp.AppliedRate;
                    flApp.PercentOfField = 100;
                    flApp.TimingCode = 0;

                    // Zeroing the ref need tells the caller this nutrient is fully covered.
                    pNeed = 0;

                    if (bInserting)
                    {
                        UpdateData.Data.AddToList(flApp, false);
                    }
                }
            }
            if (nNeed > 0)
            {
                // Same factor and season as the TSP app; nNeed 50 gives 108.7 lbs/acre.
                float applicationRate = nNeed * 2.174f; // convert to Urea
                if (applicationRate > 0)
                {
                    bool bInserting = (flApp2 == null);
                    if (bInserting)
                    {
                        flApp2 = new FertilizerApps();
                    }

                    flApp2.IsActive = true;
                    flApp2.IsActual = false;
                    flApp2.farmID = farmID;
                    flApp2.fieldID = fieldID;
                    flApp2.CropYear = cropYear;
                    flApp2.sourceID = urea.ID;
                    flApp2.sourceName = urea.fertilizerName;
                    flApp2.IsSolid = urea.IsSolid;
                    flApp2.RateUnits = "lbs/acre";
                    flApp2.AcresCode = 0;
                    flApp2.Incorp = 0;
                    flApp2.SeasonCode = 2;
                    flApp2.Season = Utility.Lists.Data.SeasonStr[2];
                    flApp2.AppliedAcres = 1;
                    flApp2.AppliedRate = applicationRate;
                    flApp2.Rate = flApp2.AppliedRate;
                    flApp2.TotalApplied = flApp2.AppliedRate * flApp2.AppliedAcres;
                    flApp2.PercentOfField = 100;
                    flApp2.TimingCode = 0;

                    nNeed = 0;

                    if (bInserting)
                    {
                        UpdateData.Data.AddToList(flApp2, false);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Overwrites every soil test in the cached list with fixed values: lab "Batch", first
        /// valid year 2020, pH 7.0, OM 2.0, P 34, K 110, and zeros elsewhere. It then mirrors those
        /// averages into one sample per test. New samples are gathered and added in one AddToList
        /// call, and then the data is saved. farmName is not read.
        /// </summary>
        private void refreshSoilTestData(string farmName)
        {
            List<SoilTestSamples> samples = new List<SoilTestSamples>();
            foreach (SoilTests test in SnapPlus.DataAccess.Data.SoilTestsList)
            {
                test.LabName = "Batch";
                test.LabNumber = "01";
                test.LastLimeYear = 2020;
                // The test date is the text "2020" followed by BatchTestMMDD.
                test.TestDate = 2020.ToString() + BatchTestMMDD;
                test.FirstValidYear = 2020;
                test.SampleDensity = 1;
                test.PlowDepth = 6;
                test.AvgpH = 7.0;
                test.AvgOM = 2.0;
                test.AvgP = 34;
                test.AvgP_Raw = 34;
                test.AvgK = 110;
                test.AvgCa = 0;
                test.AvgMg = 0;
                test.AvgCEC = 0;
                test.AvgB = 0;
                test.AvgMn = 0;
                test.AvgZn = 0;
                test.AvgS = 0;
                test.AvgCu = 0;
                test.AvgFe = 0;
                test.AvgBpH = 0;
                test.AdjLimeRec = 0;
                test.FieldLimeRec = 0;
                test.MinApp = 0;
                test.TargetpH = 0;

                // Only the first sample found for each test is updated; any others for the same
                // test keep their values.
                SoilTestSamples sample = SnapPlus.DataAccess.Data.SoilTestSamplesList.Find(s => s.testID.Equals(test.ID));
                bool bInserting = (sample == null);
                if (bInserting)
                {
                    sample = new SoilTestSamples();
                }

                sample.farmID = test.farmID;
                sample.fieldID = test.fieldID;
                sample.testID = test.ID;
                sample.Name = "01";
                // Sample values are copied from the averages just set, so test and sample agree.
                sample.pH = test.AvgpH;
                sample.OM = test.AvgOM;
                sample.P = test.AvgP;
                sample.K = test.AvgK;
                sample.Ca = test.AvgCa;
                sample.Mg = test.AvgMg;
                sample.CEC = test.AvgCEC;
                sample.B = test.AvgB;
                sample.Mn = test.AvgMn;
                sample.Zn = test.AvgZn;
                sample.S = test.AvgS;
                sample.Cu = test.AvgCu;
                sample.Fe = test.AvgFe;
                sample.BpH = test.AvgBpH;
                sample.pkCropDemand = 0;

                if (bInserting)
                {
                    samples.Add(sample);
                }
            }
            UpdateData.Data.AddToList(samples, false);

            SnapPlus.DataAccess.Data.Save(false);
        }
        #region Batch Grid Handlers
        /// <summary>
        /// Reacts to an edit in one of the cascading soil columns. Changing the county clears the
        /// map symbol and series. Changing the map symbol clears the series. Each of the three
        /// changes sets OM and all slope values to -1 before reloading the row's cells. Rows beyond
        /// GridBatchSoilSource are ignored, as are header and out-of-range indices.
        /// </summary>
        private void dataGridViewBatch_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = sender as DataGridView;
            int colIdx = e.ColumnIndex;
            if (colIdx < 0 || colIdx >= grid.Columns.Count) return;
            int rowIdx = e.RowIndex;
            if (rowIdx < 0 || rowIdx >= grid.Rows.Count) return;
            if (rowIdx >= GridBatchSoilSource.Count) return;
            DataGridViewRow row = grid.Rows[rowIdx];
            // The current selections are read from the backing list, not from the cells; the
            // branches below blank the ones below the changed level.
            string county = GridBatchSoilSource[rowIdx].County;
            string mapSymbol = GridBatchSoilSource[rowIdx].MapSymbol;
            string soilSeries = GridBatchSoilSource[rowIdx].SoilSeries;
            if (colIdx.Equals(BatchCounty.Index))
            {
                mapSymbol = "";
                soilSeries = "";
                GridBatchSoilSource[rowIdx].OM = -1;
                GridBatchSoilSource[rowIdx].SlopeMin = -1;
                GridBatchSoilSource[rowIdx].Slope = -1;
                GridBatchSoilSource[rowIdx].SlopeMax = -1;
                GridBatchSoilSource[rowIdx].SlopeLength = -1;

                LoadBatchCounty(row, county, mapSymbol, soilSeries);
                // The chosen county is remembered as the default for later rows.
                BatchDefaultCounty = county;
            }
            else if (colIdx.Equals(BatchMapSymbol.Index))
            {
                soilSeries = "";
                GridBatchSoilSource[rowIdx].OM = -1;
                GridBatchSoilSource[rowIdx].SlopeMin = -1;
                GridBatchSoilSource[rowIdx].Slope = -1;
                GridBatchSoilSource[rowIdx].SlopeMax = -1;
                GridBatchSoilSource[rowIdx].SlopeLength = -1;

                LoadBatchMapSymbolCell(row, county, mapSymbol, soilSeries);
            }
            else if (colIdx.Equals(BatchSoilSeries.Index))
            {
                GridBatchSoilSource[rowIdx].OM = -1;
                GridBatchSoilSource[rowIdx].SlopeMin = -1;
                GridBatchSoilSource[rowIdx].Slope = -1;
                GridBatchSoilSource[rowIdx].SlopeMax = -1;
                GridBatchSoilSource[rowIdx].SlopeLength = -1;

                LoadBatchSoilSeriesCell(row, county, mapSymbol, soilSeries);

            }

            // Runs for any column that passes the guards, including columns outside the three soil
            // ones.
            EnableGridEvents(true);
        }

        private void dataGridViewBatch_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridView grid = sender as DataGridView;

            if (grid.CurrentCell == null) return;
            int colIdx = grid.CurrentCell.ColumnIndex;
            // Commits edits at once for columns up to and including the soil series column, so
            // CellValueChanged fires when a value is picked rather than when the cell loses focus.
            // This relies on county, map symbol and series being the leftmost columns.
            if (colIdx <= BatchSoilSeries.Index
                && grid.IsCurrentCellDirty)
            {
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Sorts by the clicked column behind a wait cursor.
        /// </summary>
        private void dataGridViewBatch_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView grid = sender as DataGridView;
            Utility.Controls.setWaitCursor();

            // if rows are large add, sorting GridBatchSoilSource is faster than displaying
            if (grid.Rows.Count > 20)
            {
                grid.Visible = false;
            }

            SortColumn(sender as DataGridView, e.ColumnIndex);

            // Visibility and the cursor are restored whether or not the grid was hidden.
            grid.Visible = true;

            Utility.Controls.restoreDefaultCursor();
        }

        /// <summary>
        /// Keeps grid data errors from raising exceptions. For the three soil columns it also
        /// cancels the change, which keeps the cell in edit. Other columns only have the exception
        /// suppressed. Anything thrown while handling is logged as a warning and treated the same
        /// way.
        /// </summary>
        private void dataGridViewBatch_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            DataGridView sgGrazed = (DataGridView)sender;
            try
            {
                int colIdx = e.ColumnIndex;
                e.ThrowException = false;
                if (colIdx == BatchCounty.Index
                    || colIdx == BatchMapSymbol.Index
                    || colIdx == BatchSoilSeries.Index)
                {
                    e.Cancel = true;
                    e.ThrowException = false;
                    return;
                }
            }
            catch (Exception ex)
            {
                Logging.Syslog.Log.WriteEntry(ex.Message, "BatchGrid::DataError()", Logging.Syslog.Log.Warning);
                e.Cancel = true;
                e.ThrowException = false;
                return;
            }
        }
        #endregion

    }
}
