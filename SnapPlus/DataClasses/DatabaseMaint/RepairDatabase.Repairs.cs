using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using static SnapPlus.Logging.Syslog;

namespace SnapPlus.DataClasses.DatabaseMaint
{
    /// <summary>
    /// The repair steps the version passes of UpdateRepairDatabase run, and the field, crop year
    /// and source checks the screens call. Each step works on the lists of the open farm
    /// database, saves the tables it changed and returns how many records it repaired.
    /// </summary>
    public partial class RepairDatabase : AbstractSnapPlus
    {
        #region helpers
        /// <summary>
        /// Runs one timed step: adds its label to modules and times it on sw[modIndex].
        /// </summary>
        void RunStep(string label, Action step, List<string> modules, List<Stopwatch> sw, ref int modIndex)
        {
            modules.Add(label);
            sw[modIndex].Start();
            try { step(); }
            catch (Exception e) { WriteToSysLog(e.Message, className + label, Log.Error); }
            sw[modIndex].Stop();
            modIndex++;
        }

        static void AddChanged(List<Guid> changed, Guid fieldID)
        {
            if (changed != null && !fieldID.Equals(Guid.Empty) && !changed.Contains(fieldID)) { changed.Add(fieldID); }
        }

        /// <summary>
        /// Deletes the records and saves their table; returns how many were deleted.
        /// </summary>
        static int DeleteAll<T>(List<T> bad)
        {
            if (bad.Count == 0) { return 0; }
            DataAccess.Data.Delete(bad);
            DataAccess.Data.Save(typeof(T), false);
            return bad.Count;
        }

        /// <summary>
        /// Deletes every record after the first of each key; returns how many were deleted.
        /// </summary>
        static int DeleteDuplicates<T, K>(List<T> list, Func<T, K> key)
        {
            List<T> bad = list.GroupBy(key).SelectMany(g => g.Skip(1)).ToList();
            return DeleteAll(bad);
        }

        static HashSet<Guid> FieldIDs()
        {
            return new HashSet<Guid>(DataAccess.Data.FieldsList.Select(f => f.ID));
        }

        static string Clean(string name)
        {
            return (name ?? "").Trim();
        }
        #endregion

        #region lookup
        /// <summary>
        /// Loads the lookup database from file unless it is the one loaded now. False when the
        /// file is missing or holds no rows.
        /// </summary>
        public bool switchLookup(string file)
        {
            if (string.IsNullOrWhiteSpace(file) || !File.Exists(file)) { return false; }
            if (file.Equals(LookupDataAccess.Data.DBFile, StringComparison.OrdinalIgnoreCase)) { return true; }
            return GetLookup.Data.InitializeLookup(file) > 0;
        }

        /// <summary>
        /// Renames crops: searchList[i] becomes replaceList[i] in crop years, rotation data and
        /// the farm's selected crops. Returns the number of crop years renamed.
        /// </summary>
        public int ReplaceCropNames2016(string method, List<string> searchList, List<string> replaceList)
        {
            int repairCount = 0;
            int others = 0;
            try
            {
                for (int i = 0; i < Math.Min(searchList.Count, replaceList.Count); i++)
                {
                    string from = searchList[i], to = replaceList[i];
                    foreach (CropYears cy in DataAccess.Data.CropYearsList.FindAll(f => Clean(f.CropName).Equals(from, StringComparison.OrdinalIgnoreCase)))
                    {
                        cy.CropName = to;
                        repairCount++;
                    }
                    foreach (RotationData rd in DataAccess.Data.RotationDataList.FindAll(f => Clean(f.Crop).Equals(from, StringComparison.OrdinalIgnoreCase)))
                    {
                        rd.Crop = to;
                        others++;
                    }
                    foreach (SelectedCrops sc in DataAccess.Data.SelectedCropsList.FindAll(f => Clean(f.cropName).Equals(from, StringComparison.OrdinalIgnoreCase)))
                    {
                        sc.cropName = to;
                        others++;
                    }
                }
                if (repairCount > 0) { DataAccess.Data.Save(typeof(CropYears), false); }
                if (others > 0)
                {
                    DataAccess.Data.Save(typeof(RotationData), false);
                    DataAccess.Data.Save(typeof(SelectedCrops), false);
                }
                // a crop selected twice after the renames is kept once
                DeleteDuplicates(DataAccess.Data.SelectedCropsList.ToList(), s => s.farmID.ToString() + "|" + Clean(s.cropName).ToLower());
            }
            catch (Exception ex) { WriteToSysLog(ex.Message, method, Log.Error); }
            return repairCount;
        }

        /// <summary>
        /// Crop names in crop years, rotation data and selected crops that differ from a lookup
        /// crop only in case or surrounding blanks take the lookup spelling; blank and "none"
        /// selected crops are removed.
        /// </summary>
        public int RepairCropNames()
        {
            int repairCount = 0;
            List<string> names = (LookupDataAccess.Data.CropData_CropsList ?? new List<LookupDAL.CropData_Crops>()).Select(c => c.Name).Where(n => !string.IsNullOrWhiteSpace(n)).ToList();
            Func<string, string> canonical = n => names.Find(l => l.Equals(Clean(n), StringComparison.OrdinalIgnoreCase));
            foreach (CropYears cy in DataAccess.Data.CropYearsList)
            {
                string c = canonical(cy.CropName);
                if (c != null && !c.Equals(cy.CropName)) { cy.CropName = c; repairCount++; }
            }
            foreach (RotationData rd in DataAccess.Data.RotationDataList)
            {
                string c = canonical(rd.Crop);
                if (c != null && !c.Equals(rd.Crop)) { rd.Crop = c; repairCount++; }
            }
            foreach (SelectedCrops sc in DataAccess.Data.SelectedCropsList)
            {
                string c = canonical(sc.cropName);
                if (c != null && !c.Equals(sc.cropName)) { sc.cropName = c; repairCount++; }
            }
            if (repairCount > 0)
            {
                DataAccess.Data.Save(typeof(CropYears), false);
                DataAccess.Data.Save(typeof(RotationData), false);
                DataAccess.Data.Save(typeof(SelectedCrops), false);
            }
            repairCount += DeleteAll(DataAccess.Data.SelectedCropsList.FindAll(f => string.IsNullOrWhiteSpace(f.cropName) || f.cropName.Trim().Equals("none", StringComparison.OrdinalIgnoreCase)));
            return repairCount;
        }

        /// <summary>
        /// Winter wheat entered under another spelling ("Wheat winter", "winter wheat", ...) takes
        /// the lookup's winter wheat name.
        /// </summary>
        public int RepairCropWheatWinter()
        {
            int repairCount = 0;
            Func<string, bool> isWinterWheat = n => { string s = Clean(n).ToLower(); return s.Contains("wheat") && s.Contains("winter"); };
            LookupDAL.CropData_Crops crop = (LookupDataAccess.Data.CropData_CropsList ?? new List<LookupDAL.CropData_Crops>()).Find(c => isWinterWheat(c.Name));
            if (crop == null) { return repairCount; }
            foreach (CropYears cy in DataAccess.Data.CropYearsList.FindAll(f => isWinterWheat(f.CropName) && !f.CropName.Equals(crop.Name)))
            {
                cy.CropName = crop.Name;
                repairCount++;
            }
            foreach (RotationData rd in DataAccess.Data.RotationDataList.FindAll(f => isWinterWheat(f.Crop) && !f.Crop.Equals(crop.Name)))
            {
                rd.Crop = crop.Name;
                repairCount++;
            }
            if (repairCount > 0)
            {
                DataAccess.Data.Save(typeof(CropYears), false);
                DataAccess.Data.Save(typeof(RotationData), false);
            }
            return repairCount;
        }

        /// <summary>
        /// Blank or "None" yield goals get the crop's default yield goal.
        /// </summary>
        public int RepairYieldGoals()
        {
            int repairCount = 0;
            foreach (CropYears cy in DataAccess.Data.CropYearsList.FindAll(f => !Clean(f.CropName).Equals("None", StringComparison.OrdinalIgnoreCase) &&
                (string.IsNullOrWhiteSpace(f.YieldGoal) || f.YieldGoal.Trim().Equals("None", StringComparison.OrdinalIgnoreCase))))
            {
                string yg = GetData.Data.getDefaultYieldGoal(cy, cy.YieldGoal);
                if (!string.IsNullOrWhiteSpace(yg) && !yg.Equals(cy.YieldGoal))
                {
                    cy.YieldGoal = yg;
                    repairCount++;
                }
            }
            if (repairCount > 0) { DataAccess.Data.Save(typeof(CropYears), false); }
            return repairCount;
        }

        /// <summary>
        /// Field counties that match a lookup county apart from case, blanks or a trailing
        /// " County" take the lookup name.
        /// </summary>
        public int RepairCountyNames()
        {
            int repairCount = 0;
            List<string> counties = (LookupDataAccess.Data.StateDataList ?? new List<LookupDAL.StateData>()).Select(s => s.Name).Where(n => !string.IsNullOrWhiteSpace(n)).Distinct().ToList();
            foreach (Fields f in DataAccess.Data.FieldsList)
            {
                string name = Clean(f.County);
                if (name.EndsWith(" county", StringComparison.OrdinalIgnoreCase)) { name = name.Substring(0, name.Length - 7).Trim(); }
                string c = counties.Find(l => l.Equals(name, StringComparison.OrdinalIgnoreCase));
                if (c != null && !c.Equals(f.County)) { f.County = c; repairCount++; }
            }
            if (repairCount > 0) { DataAccess.Data.Save(typeof(Fields), false); }
            return repairCount;
        }

        /// <summary>
        /// The soil series the lookup gives for the field's county and soil symbol, or null.
        /// </summary>
        static string LookupSoilSeries(Fields f)
        {
            if (string.IsNullOrWhiteSpace(f.SoilSymbol) || LookupDataAccess.Data.SoilsData_A2809MapUnitsList == null) { return null; }
            LookupDAL.SoilsData_A2809MapUnits mu = LookupDataAccess.Data.SoilsData_A2809MapUnitsList.Find(m =>
                Clean(m.SoilMU).Equals(f.SoilSymbol.Trim(), StringComparison.OrdinalIgnoreCase) && Clean(m.County).Equals(Clean(f.County), StringComparison.OrdinalIgnoreCase));
            return (mu == null || string.IsNullOrWhiteSpace(mu.SoilName)) ? null : mu.SoilName;
        }

        /// <summary>
        /// Fields with a soil symbol and no soil series get the series from the lookup.
        /// </summary>
        public int UpdateSoilSeries()
        {
            int repairCount = 0;
            foreach (Fields f in DataAccess.Data.FieldsList.FindAll(x => string.IsNullOrWhiteSpace(x.SoilSeries) || x.SoilSeries.Trim().Equals("None", StringComparison.OrdinalIgnoreCase)))
            {
                string series = LookupSoilSeries(f);
                if (series != null) { f.SoilSeries = series; repairCount++; }
            }
            if (repairCount > 0) { DataAccess.Data.Save(typeof(Fields), false); }
            return repairCount;
        }

        /// <summary>
        /// Soil series that disagree with the lookup for the field's county and soil symbol are
        /// replaced by the lookup's series.
        /// </summary>
        public int RepairSoilSeries()
        {
            int repairCount = UpdateSoilSeries();
            List<Guid> changed = new List<Guid>();
            foreach (Fields f in DataAccess.Data.FieldsList)
            {
                string series = LookupSoilSeries(f);
                if (series != null && !series.Equals(f.SoilSeries, StringComparison.OrdinalIgnoreCase))
                {
                    f.SoilSeries = series;
                    AddChanged(changed, f.ID);
                }
            }
            foreach (Guid id in changed) { UpdateData.Data.setInvalidFieldPlans(id, false); }
            if (changed.Count > 0)
            {
                DataAccess.Data.Save(typeof(Fields), false);
                DataAccess.Data.Save(typeof(FieldPlans), false);
            }
            return repairCount + changed.Count;
        }

        /// <summary>
        /// Lookup-based repairs of pre-16 databases: loads the current lookup, then crop names,
        /// yield goals and county names.
        /// </summary>
        void RepairLookup(int major, ref List<string> modules, ref List<Stopwatch> sw, ref int modIndex)
        {
            if (!switchLookup(Paths.SnapPlusLookupDBFile))
            {
                WriteToSysLog("Lookup database not available: " + Paths.SnapPlusLookupDBFile, className + "RepairLookup()", Log.Warning);
                return;
            }
            RunStep("Repair " + major.ToString() + " lookup crop names", () => RepairCropNames(), modules, sw, ref modIndex);
            RunStep("Repair " + major.ToString() + " lookup yield goals", () => RepairYieldGoals(), modules, sw, ref modIndex);
            RunStep("Repair " + major.ToString() + " lookup county names", () => RepairCountyNames(), modules, sw, ref modIndex);
        }

        /// <summary>
        /// Version 15 cleanup: every field plan is flagged so the models are run again with the
        /// new model versions.
        /// </summary>
        public int Update2015()
        {
            int repairCount = 0;
            foreach (FieldPlans fp in DataAccess.Data.FieldPlansList)
            {
                fp.InvalidModel |= 1 | 4 | 8 | 16;
                repairCount++;
            }
            if (repairCount > 0) { DataAccess.Data.Save(typeof(FieldPlans), false); }
            return repairCount;
        }
        #endregion

        #region ids, fields and plans
        /// <summary>
        /// Repairs the farm record and the field IDs, and the farm-field links.
        /// </summary>
        void RepairIDs(Guid farmID, int major, ref List<string> modules, ref List<Stopwatch> sw, ref int modIndex)
        {
            RunStep("Repair " + major.ToString() + " farm and field IDs", () =>
            {
                UpdateData.Data.RepairFarmRecord(className + "RepairIDs()");
                UpdateData.Data.RepairFieldIDs(className + "RepairIDs()");
                RepairFarmFieldsXref(true);
            }, modules, sw, ref modIndex);
        }

        /// <summary>
        /// Each field keeps exactly one farm-field link: missing links are added, links of
        /// deleted fields and repeated links are removed.
        /// </summary>
        public int RepairFarmFieldsXref(bool save)
        {
            int repairCount = 0;
            HashSet<Guid> fields = FieldIDs();
            List<FarmFieldsXref> orphans = DataAccess.Data.FarmFieldsXrefList.FindAll(x => !fields.Contains(x.fieldID));
            if (orphans.Count > 0) { DataAccess.Data.Delete(orphans); repairCount += orphans.Count; }
            List<FarmFieldsXref> dups = DataAccess.Data.FarmFieldsXrefList.GroupBy(x => x.fieldID).SelectMany(g => g.Skip(1)).ToList();
            if (dups.Count > 0) { DataAccess.Data.Delete(dups); repairCount += dups.Count; }
            foreach (Fields f in DataAccess.Data.FieldsList)
            {
                FarmFieldsXref x = DataAccess.Data.FarmFieldsXrefList.Find(r => r.fieldID.Equals(f.ID));
                if (x == null)
                {
                    x = new FarmFieldsXref();
                    x.farmID = f.farmID;
                    x.fieldID = f.ID;
                    UpdateData.Data.AddToList(x, false);
                    repairCount++;
                }
                else if (!x.farmID.Equals(f.farmID))
                {
                    x.farmID = f.farmID;
                    repairCount++;
                }
            }
            if (save && repairCount > 0) { DataAccess.Data.Save(typeof(FarmFieldsXref), false); }
            return repairCount;
        }

        /// <summary>
        /// Fields without a name get "Field n", blank sort names are rebuilt, negative acres
        /// become 0, and a field without a plan or restrictions gets them.
        /// </summary>
        public int RepairFields(ref List<Guid> changedFieldsAllModels, ref List<Guid> changedFieldsNonErosionModels)
        {
            int repairCount = 0;
            int n = 1;
            foreach (Fields f in DataAccess.Data.FieldsList)
            {
                bool changed = false;
                if (string.IsNullOrWhiteSpace(f.Name))
                {
                    while (DataAccess.Data.FieldsList.Exists(x => ("Field " + n).Equals(x.Name))) { n++; }
                    f.Name = "Field " + n;
                    changed = true;
                }
                if (string.IsNullOrWhiteSpace(f.AlphaNumericName))
                {
                    f.AlphaNumericName = Parsers.Data.GetAlphaNumericString(f.Name);
                    changed = true;
                }
                if (f.Acres < 0) { f.Acres = 0; changed = true; AddChanged(changedFieldsAllModels, f.ID); }
                if (ValidateCropYears(f, false) > 0) { changed = true; AddChanged(changedFieldsNonErosionModels, f.ID); }
                if (changed) { repairCount++; }
            }
            if (repairCount > 0) { DataAccess.Data.Save(false); }
            return repairCount;
        }

        /// <summary>
        /// Slope and slope length that are not given (0 or less) are marked as defaults.
        /// </summary>
        public int RepairFieldIsDefaultSlope(bool save)
        {
            int repairCount = 0;
            foreach (Fields f in DataAccess.Data.FieldsList)
            {
                bool changed = false;
                if (f.Slope <= 0 && !f.IsDefaultSlope) { f.IsDefaultSlope = true; changed = true; }
                if (f.SlopeLength <= 0 && !f.IsDefaultSlopeLength) { f.IsDefaultSlopeLength = true; changed = true; }
                if (changed) { repairCount++; }
            }
            if (save && repairCount > 0) { DataAccess.Data.Save(typeof(Fields), false); }
            return repairCount;
        }

        /// <summary>
        /// Field plans with no start year or length take them from the field's crop years; the P
        /// balance years are kept inside the rotation. Fields of changed plans are added to
        /// changedFields and their plans flagged for the models.
        /// </summary>
        public int RepairFieldPlans(string module, ref List<Guid> changedFields)
        {
            int repairCount = 0;
            foreach (Fields f in DataAccess.Data.FieldsList)
            {
                FieldPlans fp = DataAccess.Data.FieldPlansList.Find(p => p.fieldID.Equals(f.ID));
                if (fp == null)
                {
                    ValidateCropYears(f, false);
                    fp = DataAccess.Data.FieldPlansList.Find(p => p.fieldID.Equals(f.ID));
                    if (fp == null) { continue; }
                    AddChanged(changedFields, f.ID);
                    repairCount++;
                }
                if (RepairPlanYears(f, fp))
                {
                    fp.InvalidModel |= 1 | 4 | 8 | 16;
                    AddChanged(changedFields, f.ID);
                    repairCount++;
                }
            }
            if (repairCount > 0)
            {
                DataAccess.Data.Save(typeof(FieldPlans), false);
                Log.WriteEntry(repairCount.ToString() + " field plans repaired", module, Log.Info);
            }
            return repairCount;
        }

        /// <summary>
        /// Keeps a plan's rotation and P balance years valid; true when anything changed.
        /// </summary>
        bool RepairPlanYears(Fields f, FieldPlans fp)
        {
            bool changed = false;
            int minYear, maxYear;
            bool hasYears = GetData.Data.getMinMaxCropYears(f.farmID, f.ID, out minYear, out maxYear) && minYear > 1980;
            if (fp.StartYear < 1981 || fp.StartYear > 2099)
            {
                fp.StartYear = hasYears ? minYear : DateTimeUtil.getCropYear();
                changed = true;
            }
            if (fp.RotationLength < 1)
            {
                fp.RotationLength = hasYears ? Math.Max(1, maxYear - fp.StartYear + 1) : 1;
                changed = true;
            }
            int lastYear = fp.StartYear + fp.RotationLength - 1;
            if (fp.PBalStartYear < fp.StartYear || fp.PBalStartYear > lastYear) { fp.PBalStartYear = fp.StartYear; changed = true; }
            if (fp.PBalRotationLength < 1 || fp.PBalStartYear + fp.PBalRotationLength - 1 > lastYear)
            {
                fp.PBalRotationLength = Math.Max(1, Math.Min(4, lastYear - fp.PBalStartYear + 1));
                changed = true;
            }
            return changed;
        }

        /// <summary>
        /// After a rotation start or length change: the crop years of the new rotation that are
        /// missing are added and the P balance years are kept inside it. True when repaired.
        /// </summary>
        public bool RepairRotationLength(Fields field, FieldPlans plan)
        {
            if (field == null || plan == null || field.ID.Equals(Guid.Empty)) { return false; }
            bool changed = RepairPlanYears(field, plan);
            changed |= ValidateCropYears(field, false) > 0;
            if (changed) { DataAccess.Data.Save(false); }
            return changed;
        }

        public int RemoveDuplicateFieldPlans()
        {
            List<FieldPlans> plans = DataAccess.Data.FieldPlansList.OrderByDescending(o => o.StartYear).ThenByDescending(o => o.RotationLength).ToList();
            return DeleteDuplicates(plans, p => p.fieldID);
        }

        public int RemoveDuplicateFieldRestrictions()
        {
            return DeleteDuplicates(DataAccess.Data.FieldRestrictionsList.ToList(), r => r.fieldID);
        }

        /// <summary>
        /// Fields without restrictions get a record; on non-CAFO farms the CAFO masks are
        /// cleared; the N restrictions and the CAFO W/R soil masks are recalculated.
        /// </summary>
        public int RepairFieldRestrictions(ref List<Guid> changedFieldsNonErosionModels, bool isCAFO)
        {
            int repairCount = RemoveDuplicateFieldRestrictions();
            foreach (Fields f in DataAccess.Data.FieldsList)
            {
                FieldRestrictions fr = DataAccess.Data.FieldRestrictionsList.Find(r => r.fieldID.Equals(f.ID));
                bool changed = false;
                if (fr == null)
                {
                    fr = new FieldRestrictions();
                    fr.farmID = f.farmID;
                    fr.fieldID = f.ID;
                    UpdateData.Data.AddToList(fr, false);
                    changed = true;
                }
                if (!isCAFO && (fr.RestrictionMaskCafo != 0 || fr.RestrictionMaskConduitsCafo != 0))
                {
                    fr.RestrictionMaskCafo = 0;
                    fr.RestrictionMaskConduitsCafo = 0;
                    changed = true;
                }
                changed |= UpdateData.Data.UpdateNRestrictions(f, ref fr);
                if (changed)
                {
                    AddChanged(changedFieldsNonErosionModels, f.ID);
                    repairCount++;
                }
            }
            if (repairCount > 0) { DataAccess.Data.Save(typeof(FieldRestrictions), false); }
            return repairCount;
        }

        /// <summary>
        /// Recalculates the CAFO W and R soil restriction masks; returns the records changed.
        /// </summary>
        public int RepairFieldRestrictionsWPR()
        {
            int repairCount = 0;
            bool isCafo = GetData.Data.getCurrentFarm().IsCafo;
            foreach (FieldRestrictions item in DataAccess.Data.FieldRestrictionsList.ToList())
            {
                FieldRestrictions fr = item;
                int before = fr.RestrictionMaskCafo;
                UpdateData.Data.UpdateCafoWandRrestrictionMask(isCafo, ref fr);
                if (fr.RestrictionMaskCafo != before) { repairCount++; }
            }
            if (repairCount > 0) { DataAccess.Data.Save(typeof(FieldRestrictions), false); }
            return repairCount;
        }

        /// <summary>
        /// Map restrictions with a negative distance to the field are set to 0.
        /// </summary>
        public int RepairMapDistances()
        {
            int repairCount = 0;
            foreach (mapRestrictions m in DataAccess.Data.mapRestrictionsList.FindAll(m => m.DistanceToField < 0))
            {
                m.DistanceToField = 0;
                repairCount++;
            }
            if (repairCount > 0) { DataAccess.Data.Save(typeof(mapRestrictions), false); }
            return repairCount;
        }
        #endregion

        #region crop years
        /// <summary>
        /// All fields: see ValidateCropYears(Fields, bool). Saves once at the end.
        /// </summary>
        public int ValidateCropYears()
        {
            int repairCount = 0;
            foreach (Fields f in DataAccess.Data.FieldsList.ToList())
            {
                repairCount += ValidateCropYears(f, false);
            }
            if (repairCount > 0) { DataAccess.Data.Save(false); }
            return repairCount;
        }

        public int ValidateCropYears(Guid farmID, Guid fieldID, bool save)
        {
            Fields field = GetData.Data.getFieldByID(farmID, fieldID);
            return ValidateCropYears(field, save);
        }

        /// <summary>
        /// A field gets what the screens and models expect of it: a farm-field link, a field plan,
        /// restrictions, a crop year for every year of the plan's rotation, and the six model
        /// result rows of each crop year. Returns the number of records added.
        /// </summary>
        public int ValidateCropYears(Fields field, bool save)
        {
            int added = 0;
            if (field == null || field.ID.Equals(Guid.Empty) || !DataAccess.Data.IsActive) { return added; }

            if (!DataAccess.Data.FarmFieldsXrefList.Exists(x => x.fieldID.Equals(field.ID)))
            {
                FarmFieldsXref x = new FarmFieldsXref();
                x.farmID = field.farmID;
                x.fieldID = field.ID;
                if (UpdateData.Data.AddToList(x, false)) { added++; }
            }

            FieldPlans fp = DataAccess.Data.FieldPlansList.Find(p => p.fieldID.Equals(field.ID));
            if (fp == null)
            {
                fp = new FieldPlans();
                fp.farmID = field.farmID;
                fp.fieldID = field.ID;
                fp.StartYear = 0;
                fp.RotationLength = 0;
                RepairPlanYears(field, fp);
                if (UpdateData.Data.AddToList(fp, false)) { added++; }
            }

            if (!DataAccess.Data.FieldRestrictionsList.Exists(r => r.fieldID.Equals(field.ID)))
            {
                FieldRestrictions fr = new FieldRestrictions();
                fr.farmID = field.farmID;
                fr.fieldID = field.ID;
                if (UpdateData.Data.AddToList(fr, false)) { added++; }
            }

            for (int year = fp.StartYear; year < fp.StartYear + fp.RotationLength; year++)
            {
                if (!DataAccess.Data.CropYearsList.Exists(c => c.fieldID.Equals(field.ID) && c.CropYear.Equals(year)))
                {
                    CropYears cy = new CropYears();
                    cy.farmID = field.farmID;
                    cy.fieldID = field.ID;
                    cy.CropYear = year;
                    // adding a crop year adds its model result rows too
                    if (UpdateData.Data.AddToList(cy, false)) { added += 7; }
                }
            }

            foreach (CropYears cy in DataAccess.Data.CropYearsList.FindAll(c => c.fieldID.Equals(field.ID)))
            {
                if (!DataAccess.Data.ModelResultsNMList.Exists(m => m.cropYearID.Equals(cy.ID)))
                {
                    UpdateData.Data.AddToListCascade(cy);
                    added += 6;
                }
            }

            if (save && added > 0) { DataAccess.Data.Save(false); }
            return added;
        }

        /// <summary>
        /// Crop years outside 1981-2099 or without a field are removed, and a field keeps one
        /// crop year per year.
        /// </summary>
        public int RepairCropYears(ref List<Guid> changedFieldsAllModels)
        {
            HashSet<Guid> fields = FieldIDs();
            List<CropYears> bad = DataAccess.Data.CropYearsList.FindAll(c => c.CropYear < 1981 || c.CropYear > 2099 || !fields.Contains(c.fieldID));
            bad.AddRange(DataAccess.Data.CropYearsList.Except(bad).GroupBy(c => c.fieldID.ToString() + "|" + c.CropYear).SelectMany(g => g.Skip(1)));
            foreach (CropYears c in bad) { if (fields.Contains(c.fieldID)) { AddChanged(changedFieldsAllModels, c.fieldID); } }
            return DeleteAll(bad);
        }

        /// <summary>
        /// Removes the records of deleted fields (plans, restrictions, crop years, soil tests,
        /// applications, logs, links) and model results whose crop year is gone.
        /// </summary>
        public int RepairOrphans()
        {
            int repairCount = 0;
            if (!DataAccess.Data.IsActive) { return repairCount; }
            HashSet<Guid> f = FieldIDs();
            repairCount += DeleteAll(DataAccess.Data.FieldPlansList.FindAll(x => !f.Contains(x.fieldID)));
            repairCount += DeleteAll(DataAccess.Data.FieldRestrictionsList.FindAll(x => !f.Contains(x.fieldID)));
            repairCount += DeleteAll(DataAccess.Data.FieldSpreadableAcresList.FindAll(x => !f.Contains(x.fieldID)));
            repairCount += DeleteAll(DataAccess.Data.FieldProblemsList.FindAll(x => !f.Contains(x.fieldID)));
            repairCount += DeleteAll(DataAccess.Data.FarmFieldsXrefList.FindAll(x => !f.Contains(x.fieldID)));
            repairCount += DeleteAll(DataAccess.Data.GroupFieldsXrefList.FindAll(x => !f.Contains(x.fieldID)));
            repairCount += DeleteAll(DataAccess.Data.CropYearsList.FindAll(x => !f.Contains(x.fieldID)));
            repairCount += DeleteAll(DataAccess.Data.SoilTestsList.FindAll(x => !f.Contains(x.fieldID)));
            HashSet<Guid> tests = new HashSet<Guid>(DataAccess.Data.SoilTestsList.Select(t => t.ID));
            repairCount += DeleteAll(DataAccess.Data.SoilTestSamplesList.FindAll(x => !tests.Contains(x.testID)));
            repairCount += DeleteAll(DataAccess.Data.NutrientAppsList.FindAll(x => !f.Contains(x.fieldID)));
            repairCount += DeleteAll(DataAccess.Data.FertilizerAppsList.FindAll(x => !f.Contains(x.fieldID)));
            repairCount += DeleteAll(DataAccess.Data.LimeAppsList.FindAll(x => !f.Contains(x.fieldID)));
            repairCount += DeleteAll(DataAccess.Data.NutrientDailyLogList.FindAll(x => !f.Contains(x.fieldID)));

            HashSet<Guid> cy = new HashSet<Guid>(DataAccess.Data.CropYearsList.Select(c => c.ID));
            repairCount += DeleteAll(DataAccess.Data.ModelResultsComplianceList.FindAll(x => !cy.Contains(x.cropYearID)));
            repairCount += DeleteAll(DataAccess.Data.ModelResultsLRList.FindAll(x => !cy.Contains(x.cropYearID)));
            repairCount += DeleteAll(DataAccess.Data.ModelResultsNMList.FindAll(x => !cy.Contains(x.cropYearID)));
            repairCount += DeleteAll(DataAccess.Data.ModelResultsPIList.FindAll(x => !cy.Contains(x.cropYearID)));
            repairCount += DeleteAll(DataAccess.Data.ModelResultsR2List.FindAll(x => !cy.Contains(x.cropYearID)));
            repairCount += DeleteAll(DataAccess.Data.ModelResultsR2PTradeList.FindAll(x => !cy.Contains(x.cropYearID)));
            return repairCount;
        }

        /// <summary>
        /// One crop year per field and year, one plan and one restrictions record per field, and
        /// one row of each model result per crop year.
        /// </summary>
        public int RepairDuplicates()
        {
            int repairCount = 0;
            repairCount += DeleteDuplicates(DataAccess.Data.CropYearsList.ToList(), c => c.fieldID.ToString() + "|" + c.CropYear);
            repairCount += RemoveDuplicateFieldPlans();
            repairCount += RemoveDuplicateFieldRestrictions();
            repairCount += DeleteDuplicates(DataAccess.Data.ModelResultsComplianceList.ToList(), m => m.cropYearID);
            repairCount += DeleteDuplicates(DataAccess.Data.ModelResultsLRList.ToList(), m => m.cropYearID);
            repairCount += DeleteDuplicates(DataAccess.Data.ModelResultsNMList.ToList(), m => m.cropYearID);
            repairCount += DeleteDuplicates(DataAccess.Data.ModelResultsPIList.ToList(), m => m.cropYearID);
            repairCount += DeleteDuplicates(DataAccess.Data.ModelResultsR2List.ToList(), m => m.cropYearID);
            repairCount += DeleteDuplicates(DataAccess.Data.ModelResultsR2PTradeList.ToList(), m => m.cropYearID);
            return repairCount;
        }

        /// <summary>
        /// Model results whose crop year ID is not that of their field's crop year of the same year
        /// take the right ID.
        /// </summary>
        public int RepairModelsCropYearID()
        {
            int repairCount = 0;
            Dictionary<string, Guid> ids = new Dictionary<string, Guid>();
            foreach (CropYears c in DataAccess.Data.CropYearsList) { ids[c.fieldID.ToString() + "|" + c.CropYear] = c.ID; }
            Func<Guid, int, Guid, Guid> fix = (fieldID, year, current) =>
            {
                Guid id;
                if (ids.TryGetValue(fieldID.ToString() + "|" + year, out id) && !id.Equals(current)) { repairCount++; return id; }
                return current;
            };
            foreach (var m in DataAccess.Data.ModelResultsComplianceList) { m.cropYearID = fix(m.fieldID, m.cropYear, m.cropYearID); }
            foreach (var m in DataAccess.Data.ModelResultsLRList) { m.cropYearID = fix(m.fieldID, m.cropYear, m.cropYearID); }
            foreach (var m in DataAccess.Data.ModelResultsNMList) { m.cropYearID = fix(m.fieldID, m.cropYear, m.cropYearID); }
            foreach (var m in DataAccess.Data.ModelResultsPIList) { m.cropYearID = fix(m.fieldID, m.cropYear, m.cropYearID); }
            foreach (var m in DataAccess.Data.ModelResultsR2List) { m.cropYearID = fix(m.fieldID, m.cropYear, m.cropYearID); }
            foreach (var m in DataAccess.Data.ModelResultsR2PTradeList) { m.cropYearID = fix(m.fieldID, m.cropYear, m.cropYearID); }
            if (repairCount > 0) { DataAccess.Data.Save(false); }
            return repairCount;
        }

        /// <summary>
        /// The soil test a crop year uses: the field's newest test valid in that year, or its
        /// oldest test when none is valid yet; null when the field has none.
        /// </summary>
        static SoilTests SoilTestFor(CropYears cy)
        {
            List<SoilTests> tests = DataAccess.Data.SoilTestsList.FindAll(t => t.fieldID.Equals(cy.fieldID)).OrderBy(t => t.FirstValidYear).ThenBy(t => t.TestDate).ToList();
            if (tests.Count == 0) { return null; }
            SoilTests valid = tests.LastOrDefault(t => t.FirstValidYear <= cy.CropYear);
            return valid ?? tests[0];
        }

        /// <summary>
        /// Crop years pointing at a soil test that is gone or belongs to another field take the
        /// field's test for that year.
        /// </summary>
        public int RepairSoilTestIDs(ref List<Guid> changedFieldsAllModels)
        {
            int repairCount = 0;
            foreach (CropYears cy in DataAccess.Data.CropYearsList.FindAll(c => !c.soilTestID.Equals(Guid.Empty)))
            {
                if (DataAccess.Data.SoilTestsList.Exists(t => t.ID.Equals(cy.soilTestID) && t.fieldID.Equals(cy.fieldID))) { continue; }
                SoilTests st = SoilTestFor(cy);
                cy.soilTestID = st == null ? Guid.Empty : st.ID;
                cy.soilTestDate = st == null ? "" : st.TestDate;
                AddChanged(changedFieldsAllModels, cy.fieldID);
                repairCount++;
            }
            if (repairCount > 0) { DataAccess.Data.Save(typeof(CropYears), false); }
            return repairCount;
        }

        /// <summary>
        /// Samples of a deleted soil test are removed; samples carry their test's field.
        /// </summary>
        public int RepairSoilTestSamples(ref List<Guid> changedFieldsAllModels)
        {
            Dictionary<Guid, SoilTests> tests = DataAccess.Data.SoilTestsList.GroupBy(t => t.ID).ToDictionary(g => g.Key, g => g.First());
            List<SoilTestSamples> orphans = DataAccess.Data.SoilTestSamplesList.FindAll(s => !tests.ContainsKey(s.testID));
            foreach (SoilTestSamples s in orphans) { AddChanged(changedFieldsAllModels, s.fieldID); }
            int repairCount = DeleteAll(orphans);
            int moved = 0;
            foreach (SoilTestSamples s in DataAccess.Data.SoilTestSamplesList.FindAll(s => !tests[s.testID].fieldID.Equals(s.fieldID)))
            {
                s.fieldID = tests[s.testID].fieldID;
                AddChanged(changedFieldsAllModels, s.fieldID);
                moved++;
            }
            if (moved > 0) { DataAccess.Data.Save(typeof(SoilTestSamples), false); }
            return repairCount + moved;
        }

        /// <summary>
        /// Crop years with no soil test take the field's test for that year.
        /// </summary>
        public int RepairCropYearSoilTests()
        {
            int repairCount = 0;
            foreach (CropYears cy in DataAccess.Data.CropYearsList.FindAll(c => c.soilTestID.Equals(Guid.Empty)))
            {
                SoilTests st = SoilTestFor(cy);
                if (st == null) { continue; }
                cy.soilTestID = st.ID;
                cy.soilTestDate = st.TestDate;
                repairCount++;
            }
            if (repairCount > 0) { DataAccess.Data.Save(typeof(CropYears), false); }
            return repairCount;
        }

        /// <summary>
        /// Legume credit density and regrowth codes below 0 are set to 0.
        /// </summary>
        public int RepairLegumeCredit()
        {
            int repairCount = 0;
            foreach (CropYears cy in DataAccess.Data.CropYearsList.FindAll(c => c.LegumeCreditDensity < 0 || c.LegumeCreditRegrowth < 0))
            {
                cy.LegumeCreditDensity = Math.Max(0, cy.LegumeCreditDensity);
                cy.LegumeCreditRegrowth = Math.Max(0, cy.LegumeCreditRegrowth);
                repairCount++;
            }
            if (repairCount > 0) { DataAccess.Data.Save(typeof(CropYears), false); }
            return repairCount;
        }

        /// <summary>
        /// A legume density code is 0 to 3 (none, poor, fair, good); larger stored values are
        /// taken as the top code.
        /// </summary>
        public int RelpairLegumeDensity()
        {
            int repairCount = RepairLegumeCredit();
            foreach (CropYears cy in DataAccess.Data.CropYearsList.FindAll(c => c.LegumeCreditDensity > 3))
            {
                cy.LegumeCreditDensity = 3;
                repairCount++;
            }
            if (repairCount > 0) { DataAccess.Data.Save(typeof(CropYears), false); }
            return repairCount;
        }
        #endregion

        #region sources and names
        /// <summary>
        /// Nutrient sources whose name record is gone are linked to the farm's name of the same
        /// text, or get a new name record; blank source names take the name's text.
        /// </summary>
        public int RepairNutrientSourceNames(ref List<Guid> changedFieldsAllModels)
        {
            int repairCount = 0;
            foreach (NutrientSources s in DataAccess.Data.NutrientSourcesList)
            {
                NutrientNames n = DataAccess.Data.NutrientNamesList.Find(x => x.ID.Equals(s.nutrientID));
                if (n == null && !string.IsNullOrWhiteSpace(s.nutrientName))
                {
                    n = DataAccess.Data.NutrientNamesList.Find(x => x.farmID.Equals(s.farmID) && Clean(x.Name).Equals(s.nutrientName.Trim(), StringComparison.OrdinalIgnoreCase));
                    if (n == null)
                    {
                        n = new NutrientNames();
                        n.farmID = s.farmID;
                        n.Name = s.nutrientName.Trim();
                        n.NutrientType = s.nutrientType;
                        UpdateData.Data.AddToList(n, false);
                    }
                    s.nutrientID = n.ID;
                    repairCount++;
                }
                else if (n != null && string.IsNullOrWhiteSpace(s.nutrientName))
                {
                    s.nutrientName = n.Name;
                    repairCount++;
                }
                else { continue; }
                foreach (NutrientApps a in DataAccess.Data.NutrientAppsList.FindAll(a => a.sourceID.Equals(s.ID))) { AddChanged(changedFieldsAllModels, a.fieldID); }
            }
            if (repairCount > 0)
            {
                DataAccess.Data.Save(typeof(NutrientNames), false);
                DataAccess.Data.Save(typeof(NutrientSources), false);
            }
            return repairCount;
        }

        public int RepairFertilizerSourceNames(ref List<Guid> changedFieldsAllModels)
        {
            int repairCount = 0;
            foreach (FertilizerSources s in DataAccess.Data.FertilizerSourcesList)
            {
                FertilizerNames n = DataAccess.Data.FertilizerNamesList.Find(x => x.ID.Equals(s.fertilizerID));
                if (n == null && !string.IsNullOrWhiteSpace(s.fertilizerName))
                {
                    n = DataAccess.Data.FertilizerNamesList.Find(x => x.farmID.Equals(s.farmID) && Clean(x.Name).Equals(s.fertilizerName.Trim(), StringComparison.OrdinalIgnoreCase));
                    if (n == null)
                    {
                        n = new FertilizerNames();
                        n.farmID = s.farmID;
                        n.Name = s.fertilizerName.Trim();
                        UpdateData.Data.AddToList(n, false);
                    }
                    s.fertilizerID = n.ID;
                    repairCount++;
                }
                else if (n != null && string.IsNullOrWhiteSpace(s.fertilizerName))
                {
                    s.fertilizerName = n.Name;
                    repairCount++;
                }
                else { continue; }
                foreach (FertilizerApps a in DataAccess.Data.FertilizerAppsList.FindAll(a => a.sourceID.Equals(s.ID))) { AddChanged(changedFieldsAllModels, a.fieldID); }
            }
            if (repairCount > 0)
            {
                DataAccess.Data.Save(typeof(FertilizerNames), false);
                DataAccess.Data.Save(typeof(FertilizerSources), false);
            }
            return repairCount;
        }

        public int RepairLimeSourceNames(ref List<Guid> changedFieldsNonErosionModels)
        {
            int repairCount = 0;
            foreach (LimeSources s in DataAccess.Data.LimeSourcesList)
            {
                LimeNames n = DataAccess.Data.LimeNamesList.Find(x => x.ID.Equals(s.limeID));
                if (n == null && !string.IsNullOrWhiteSpace(s.limeName))
                {
                    n = DataAccess.Data.LimeNamesList.Find(x => x.farmID.Equals(s.farmID) && Clean(x.Name).Equals(s.limeName.Trim(), StringComparison.OrdinalIgnoreCase));
                    if (n == null)
                    {
                        n = new LimeNames();
                        n.farmID = s.farmID;
                        n.Name = s.limeName.Trim();
                        UpdateData.Data.AddToList(n, false);
                    }
                    s.limeID = n.ID;
                    repairCount++;
                }
                else if (n != null && string.IsNullOrWhiteSpace(s.limeName))
                {
                    s.limeName = n.Name;
                    repairCount++;
                }
                else { continue; }
                foreach (LimeApps a in DataAccess.Data.LimeAppsList.FindAll(a => a.sourceID.Equals(s.ID))) { AddChanged(changedFieldsNonErosionModels, a.fieldID); }
            }
            if (repairCount > 0)
            {
                DataAccess.Data.Save(typeof(LimeNames), false);
                DataAccess.Data.Save(typeof(LimeSources), false);
            }
            return repairCount;
        }

        /// <summary>
        /// A farm keeps one name record per name text (ignoring case): sources of a repeated name
        /// are moved to the first record and the others are deleted.
        /// </summary>
        public int RepairDuplicateSourceNames()
        {
            int repairCount = 0;
            foreach (var g in DataAccess.Data.NutrientNamesList.GroupBy(n => n.farmID.ToString() + "|" + Clean(n.Name).ToLower()).Where(g => g.Count() > 1).ToList())
            {
                NutrientNames keep = g.First();
                foreach (NutrientNames dup in g.Skip(1))
                {
                    DataAccess.Data.NutrientSourcesList.FindAll(s => s.nutrientID.Equals(dup.ID)).ForEach(s => { s.nutrientID = keep.ID; s.nutrientName = keep.Name; });
                }
                repairCount += DeleteAll(g.Skip(1).ToList());
            }
            foreach (var g in DataAccess.Data.FertilizerNamesList.GroupBy(n => n.farmID.ToString() + "|" + Clean(n.Name).ToLower()).Where(g => g.Count() > 1).ToList())
            {
                FertilizerNames keep = g.First();
                foreach (FertilizerNames dup in g.Skip(1))
                {
                    DataAccess.Data.FertilizerSourcesList.FindAll(s => s.fertilizerID.Equals(dup.ID)).ForEach(s => { s.fertilizerID = keep.ID; s.fertilizerName = keep.Name; });
                }
                repairCount += DeleteAll(g.Skip(1).ToList());
            }
            foreach (var g in DataAccess.Data.LimeNamesList.GroupBy(n => n.farmID.ToString() + "|" + Clean(n.Name).ToLower()).Where(g => g.Count() > 1).ToList())
            {
                LimeNames keep = g.First();
                foreach (LimeNames dup in g.Skip(1))
                {
                    DataAccess.Data.LimeSourcesList.FindAll(s => s.limeID.Equals(dup.ID)).ForEach(s => { s.limeID = keep.ID; s.limeName = keep.Name; });
                }
                repairCount += DeleteAll(g.Skip(1).ToList());
            }
            if (repairCount > 0)
            {
                DataAccess.Data.Save(typeof(NutrientSources), false);
                DataAccess.Data.Save(typeof(FertilizerSources), false);
                DataAccess.Data.Save(typeof(LimeSources), false);
            }
            return repairCount;
        }

        /// <summary>
        /// Nutrient names without a type take the type of one of their sources.
        /// </summary>
        public int RepairNutrientNames2019()
        {
            int repairCount = 0;
            foreach (NutrientNames n in DataAccess.Data.NutrientNamesList.FindAll(x => string.IsNullOrWhiteSpace(x.NutrientType)))
            {
                NutrientSources s = DataAccess.Data.NutrientSourcesList.Find(x => x.nutrientID.Equals(n.ID) && !string.IsNullOrWhiteSpace(x.nutrientType));
                if (s == null) { continue; }
                n.NutrientType = s.nutrientType;
                repairCount++;
            }
            if (repairCount > 0) { DataAccess.Data.Save(typeof(NutrientNames), false); }
            return repairCount;
        }

        /// <summary>
        /// Sources saved with an empty ID get a new one, and the applications of that name and
        /// year that have no source are linked to it.
        /// </summary>
        public int RepairEmptySources()
        {
            int repairCount = 0;
            foreach (NutrientSources s in DataAccess.Data.NutrientSourcesList.FindAll(x => x.ID.Equals(Guid.Empty)))
            {
                s.ID = Guid.NewGuid();
                DataAccess.Data.NutrientAppsList.FindAll(a => a.sourceID.Equals(Guid.Empty) && a.CropYear.Equals(s.CropYear) && Clean(a.sourceName).Equals(Clean(s.nutrientName))).ForEach(a => a.sourceID = s.ID);
                repairCount++;
            }
            foreach (FertilizerSources s in DataAccess.Data.FertilizerSourcesList.FindAll(x => x.ID.Equals(Guid.Empty)))
            {
                s.ID = Guid.NewGuid();
                DataAccess.Data.FertilizerAppsList.FindAll(a => a.sourceID.Equals(Guid.Empty) && a.CropYear.Equals(s.CropYear) && Clean(a.sourceName).Equals(Clean(s.fertilizerName))).ForEach(a => a.sourceID = s.ID);
                repairCount++;
            }
            foreach (LimeSources s in DataAccess.Data.LimeSourcesList.FindAll(x => x.ID.Equals(Guid.Empty)))
            {
                s.ID = Guid.NewGuid();
                DataAccess.Data.LimeAppsList.FindAll(a => a.sourceID.Equals(Guid.Empty) && a.CropYear.Equals(s.CropYear) && Clean(a.sourceName).Equals(Clean(s.limeName))).ForEach(a => a.sourceID = s.ID);
                repairCount++;
            }
            if (repairCount > 0) { DataAccess.Data.Save(false); }
            return repairCount;
        }

        /// <summary>
        /// Manure analyses and daily logs whose source ID is no source of the farm are linked to
        /// the nutrient source of the same name and year. farmID Guid.Empty checks every farm.
        /// </summary>
        public int ValidateSourceIDs(Guid farmID)
        {
            int repairCount = 0;
            HashSet<Guid> ids = new HashSet<Guid>(DataAccess.Data.NutrientSourcesList.Select(s => s.ID));
            Func<Guid, string, int, NutrientSources> find = (farm, name, year) => DataAccess.Data.NutrientSourcesList.Find(s =>
                s.farmID.Equals(farm) && s.CropYear.Equals(year) && Clean(s.nutrientName).Equals(Clean(name), StringComparison.OrdinalIgnoreCase));
            foreach (ManureAnalysis m in DataAccess.Data.ManureAnalysisList.FindAll(m => (farmID.Equals(Guid.Empty) || m.farmID.Equals(farmID)) && !ids.Contains(m.sourceID)))
            {
                NutrientSources s = find(m.farmID, m.sourceName, m.CropYear);
                if (s == null) { continue; }
                m.sourceID = s.ID;
                repairCount++;
            }
            int logs = 0;
            // logs of fertilizer and lime sources are left alone
            ids.UnionWith(DataAccess.Data.FertilizerSourcesList.Select(s => s.ID));
            ids.UnionWith(DataAccess.Data.LimeSourcesList.Select(s => s.ID));
            foreach (NutrientDailyLog l in DataAccess.Data.NutrientDailyLogList.FindAll(l => (farmID.Equals(Guid.Empty) || l.farmID.Equals(farmID)) &&
                !ids.Contains(l.sourceID)))
            {
                NutrientSources s = find(l.farmID, l.sourceName, l.CropYear);
                if (s == null) { continue; }
                l.sourceID = s.ID;
                logs++;
            }
            if (repairCount > 0) { DataAccess.Data.Save(typeof(ManureAnalysis), false); }
            if (logs > 0) { DataAccess.Data.Save(typeof(NutrientDailyLog), false); }
            return repairCount + logs;
        }

        public int RepairManureAnalysis2019()
        {
            return ValidateSourceIDs(Guid.Empty);
        }

        /// <summary>
        /// Grazing animals and rates of a deleted herd are removed, and herds without a name are
        /// named after their animal group.
        /// </summary>
        public int RepairHerdsSources()
        {
            int repairCount = 0;
            HashSet<Guid> herds = new HashSet<Guid>(DataAccess.Data.GrazingHerdsList.Select(h => h.ID));
            repairCount += DeleteAll(DataAccess.Data.GrazingAnimalsList.FindAll(a => !herds.Contains(a.herdID)));
            repairCount += DeleteAll(DataAccess.Data.GrazingRatesList.FindAll(r => !herds.Contains(r.HerdID)));
            int named = 0;
            foreach (GrazingHerds h in DataAccess.Data.GrazingHerdsList.FindAll(h => string.IsNullOrWhiteSpace(h.HerdName)))
            {
                h.HerdName = string.IsNullOrWhiteSpace(h.AnimalGroup) ? "Herd " + (++named) : h.AnimalGroup;
                repairCount++;
            }
            if (named > 0 || repairCount > 0) { DataAccess.Data.Save(typeof(GrazingHerds), false); }
            return repairCount;
        }

        /// <summary>
        /// Spreader calibrations of a deleted spreader are removed.
        /// </summary>
        public int RepairSpreaderCalibration()
        {
            HashSet<Guid> spreaders = new HashSet<Guid>(DataAccess.Data.SpreaderSourcesList.Select(s => s.ID));
            return DeleteAll(DataAccess.Data.SpreaderCalibrationInfoList.FindAll(c => !spreaders.Contains(c.sourceID)));
        }

        /// <summary>
        /// Selected crops take the spelling the farm's crop years use, and a farm selects a crop
        /// once.
        /// </summary>
        public int RepairSelectedCropNames2019()
        {
            int repairCount = 0;
            foreach (SelectedCrops sc in DataAccess.Data.SelectedCropsList)
            {
                CropYears cy = DataAccess.Data.CropYearsList.Find(c => c.farmID.Equals(sc.farmID) && Clean(c.CropName).Equals(Clean(sc.cropName), StringComparison.OrdinalIgnoreCase));
                if (cy != null && !cy.CropName.Equals(sc.cropName)) { sc.cropName = cy.CropName; repairCount++; }
            }
            if (repairCount > 0) { DataAccess.Data.Save(typeof(SelectedCrops), false); }
            repairCount += DeleteDuplicates(DataAccess.Data.SelectedCropsList.ToList(), s => s.farmID.ToString() + "|" + Clean(s.cropName).ToLower());
            return repairCount;
        }
        #endregion

        #region rotations
        /// <summary>
        /// Unnamed rotations are named "Rotation n"; a repeated name on a farm gets " (2)", " (3)".
        /// </summary>
        public int RepairRotationNames()
        {
            int repairCount = 0;
            int n = 1;
            foreach (Rotations r in DataAccess.Data.RotationsList.FindAll(r => string.IsNullOrWhiteSpace(r.Name)))
            {
                while (DataAccess.Data.RotationsList.Exists(x => x.farmID.Equals(r.farmID) && ("Rotation " + n).Equals(x.Name))) { n++; }
                r.Name = "Rotation " + n;
                repairCount++;
            }
            foreach (var g in DataAccess.Data.RotationsList.GroupBy(r => r.farmID.ToString() + "|" + Clean(r.Name).ToLower()).Where(g => g.Count() > 1).ToList())
            {
                int k = 2;
                foreach (Rotations r in g.Skip(1))
                {
                    string baseName = Clean(r.Name);
                    while (DataAccess.Data.RotationsList.Exists(x => x.farmID.Equals(r.farmID) && (baseName + " (" + k + ")").Equals(x.Name, StringComparison.OrdinalIgnoreCase))) { k++; }
                    r.Name = baseName + " (" + k + ")";
                    repairCount++;
                }
            }
            if (repairCount > 0) { DataAccess.Data.Save(typeof(Rotations), false); }
            return repairCount;
        }

        /// <summary>
        /// Rotation applications of a deleted rotation or rotation year are removed.
        /// </summary>
        public int RepairRotationApps()
        {
            HashSet<Guid> rotations = new HashSet<Guid>(DataAccess.Data.RotationsList.Select(r => r.ID));
            HashSet<Guid> years = new HashSet<Guid>(DataAccess.Data.RotationDataList.Select(r => r.ID));
            int repairCount = DeleteAll(DataAccess.Data.RotationDataList.FindAll(d => !rotations.Contains(d.rotationID)));
            repairCount += DeleteAll(DataAccess.Data.RotationAppsList.FindAll(a => !rotations.Contains(a.rotationID) || !years.Contains(a.rotYearID)));
            return repairCount;
        }
        #endregion

        #region applications
        /// <summary>
        /// Applications of a deleted field, or of a year the field has no crop year for, are
        /// removed.
        /// </summary>
        public int RepairApplicationsOrphans()
        {
            HashSet<string> years = new HashSet<string>(DataAccess.Data.CropYearsList.Select(c => c.fieldID.ToString() + "|" + c.CropYear));
            int repairCount = DeleteAll(DataAccess.Data.NutrientAppsList.FindAll(a => !years.Contains(a.fieldID.ToString() + "|" + a.CropYear)));
            repairCount += DeleteAll(DataAccess.Data.FertilizerAppsList.FindAll(a => !years.Contains(a.fieldID.ToString() + "|" + a.CropYear)));
            repairCount += DeleteAll(DataAccess.Data.LimeAppsList.FindAll(a => !years.Contains(a.fieldID.ToString() + "|" + a.CropYear)));
            return repairCount;
        }

        public int RepairApplicationAcres()
        {
            return RepairApplicationAcres(true, true, true);
        }

        /// <summary>
        /// Applied acres of 0 or less, or more than the field's acres, are recomputed from the
        /// field's acres and the application's percent of field (100 when not given).
        /// </summary>
        public int RepairApplicationAcres(bool nutrients, bool fertilizers, bool lime)
        {
            int repairCount = 0;
            Dictionary<Guid, double> acres = DataAccess.Data.FieldsList.GroupBy(f => f.ID).ToDictionary(g => g.Key, g => g.First().Acres);
            Func<Guid, double, double, double> fix = (fieldID, applied, percent) =>
            {
                double fieldAcres;
                if (!acres.TryGetValue(fieldID, out fieldAcres) || fieldAcres <= 0) { return applied; }
                if (applied > 0 && applied <= fieldAcres) { return applied; }
                repairCount++;
                return Math.Round(fieldAcres * ((percent > 0 && percent <= 100) ? percent : 100) / 100.0, 2);
            };
            if (nutrients) { foreach (NutrientApps a in DataAccess.Data.NutrientAppsList) { a.AppliedAcres = fix(a.fieldID, a.AppliedAcres, a.PercentOfField); } }
            if (fertilizers) { foreach (FertilizerApps a in DataAccess.Data.FertilizerAppsList) { a.AppliedAcres = fix(a.fieldID, a.AppliedAcres, a.PercentOfField); } }
            if (lime) { foreach (LimeApps a in DataAccess.Data.LimeAppsList) { a.AppliedAcres = fix(a.fieldID, a.AppliedAcres, a.PercentOfField); } }
            if (repairCount > 0) { DataAccess.Data.Save(false); }
            return repairCount;
        }

        /// <summary>
        /// Applications without rate units take their source's units, or the units of their form:
        /// manure tons/acre (solid) or gals/acre, fertilizer lbs/acre (solid) or gals/acre.
        /// </summary>
        public int RepairApplicationUnits()
        {
            int repairCount = 0;
            foreach (NutrientApps a in DataAccess.Data.NutrientAppsList.FindAll(a => string.IsNullOrWhiteSpace(a.RateUnits)))
            {
                NutrientSources s = DataAccess.Data.NutrientSourcesList.Find(x => x.ID.Equals(a.sourceID));
                a.RateUnits = (s != null && !string.IsNullOrWhiteSpace(s.Units)) ? s.Units : (a.IsSolid ? "tons/acre" : "gals/acre");
                repairCount++;
            }
            foreach (FertilizerApps a in DataAccess.Data.FertilizerAppsList.FindAll(a => string.IsNullOrWhiteSpace(a.RateUnits)))
            {
                a.RateUnits = a.IsSolid ? "lbs/acre" : "gals/acre";
                repairCount++;
            }
            if (repairCount > 0)
            {
                DataAccess.Data.Save(typeof(NutrientApps), false);
                DataAccess.Data.Save(typeof(FertilizerApps), false);
            }
            return repairCount;
        }

        /// <summary>
        /// Applications with a rate but no applied rate or total take them from the rate and the
        /// applied acres.
        /// </summary>
        public int RepairApplicationRate()
        {
            int repairCount = 0;
            foreach (NutrientApps a in DataAccess.Data.NutrientAppsList.FindAll(a => a.Rate > 0 && (a.AppliedRate <= 0 || a.TotalApplied <= 0)))
            {
                if (a.AppliedRate <= 0) { a.AppliedRate = a.Rate; }
                if (a.TotalApplied <= 0) { a.TotalApplied = a.AppliedRate * a.AppliedAcres; }
                repairCount++;
            }
            foreach (FertilizerApps a in DataAccess.Data.FertilizerAppsList.FindAll(a => a.Rate > 0 && (a.AppliedRate <= 0 || a.TotalApplied <= 0)))
            {
                if (a.AppliedRate <= 0) { a.AppliedRate = a.Rate; }
                if (a.TotalApplied <= 0) { a.TotalApplied = a.AppliedRate * a.AppliedAcres; }
                repairCount++;
            }
            foreach (LimeApps a in DataAccess.Data.LimeAppsList.FindAll(a => a.Rate > 0 && (a.AppliedRate <= 0 || a.TotalApplied <= 0)))
            {
                if (a.AppliedRate <= 0) { a.AppliedRate = a.Rate; }
                if (a.TotalApplied <= 0) { a.TotalApplied = a.AppliedRate * a.AppliedAcres; }
                repairCount++;
            }
            if (repairCount > 0) { DataAccess.Data.Save(false); }
            return repairCount;
        }

        /// <summary>
        /// Biosolid analyses of a deleted nutrient source are removed, and negative second and
        /// third year P2O5 and K2O credits are set to 0.
        /// </summary>
        public int Repair2ndYearP2O5andK2O5()
        {
            HashSet<Guid> sources = new HashSet<Guid>(DataAccess.Data.NutrientSourcesList.Select(s => s.ID));
            int repairCount = DeleteAll(DataAccess.Data.BiosolidSourcesList.FindAll(b => !sources.Contains(b.sourceID)));
            int fixedCount = 0;
            foreach (BiosolidSources b in DataAccess.Data.BiosolidSourcesList.FindAll(b => b.SecondYearP2O5 < 0 || b.SecondYearK2O < 0 || b.ThirdYearP2O5 < 0 || b.ThirdYearK2O < 0))
            {
                b.SecondYearP2O5 = Math.Max(0, b.SecondYearP2O5);
                b.SecondYearK2O = Math.Max(0, b.SecondYearK2O);
                b.ThirdYearP2O5 = Math.Max(0, b.ThirdYearP2O5);
                b.ThirdYearK2O = Math.Max(0, b.ThirdYearK2O);
                fixedCount++;
            }
            if (fixedCount > 0) { DataAccess.Data.Save(typeof(BiosolidSources), false); }
            return repairCount + fixedCount;
        }
        #endregion

        /// <summary>
        /// Repairs run on every open: links, duplicate plans and restrictions, empty source IDs
        /// and orphaned applications. Returns one message for each step that changed records.
        /// </summary>
        public List<string> RepairAlways()
        {
            List<string> msgs = new List<string>();
            Action<string, Func<int>> step = (label, repair) =>
            {
                try
                {
                    int n = repair();
                    if (n > 0) { msgs.Add(label + ": " + n.ToString() + " records repaired"); }
                }
                catch (Exception e) { WriteToSysLog(e.Message, className + "RepairAlways() " + label, Log.Error); }
            };
            step("Farm field links", () => RepairFarmFieldsXref(true));
            step("Duplicate field plans", RemoveDuplicateFieldPlans);
            step("Duplicate field restrictions", RemoveDuplicateFieldRestrictions);
            step("Empty source IDs", RepairEmptySources);
            step("Orphaned applications", RepairApplicationsOrphans);
            return msgs;
        }
    }
}
