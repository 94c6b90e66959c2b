/*
 * Builds report rows for a farm's fields: which fields are ineligible for a TSS trade, which
 * fields have manure-application soil restrictions, and how much winter manure each animal group
 * produces. Callers pass a mode and a sub-farm or group name, and getSubfarmGroupMode normalizes
 * that pair first. Mode 1 means a sub-farm, mode 2 a named group, and 0 means no filter. The
 * report methods then narrow the field lists from GetData and DataAccess to the chosen collection.
 * GetIneligibleForTSStrade and getManureAppWSoilsFieldsList store the normalized name in the
 * shared userInput member before they use it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.DejaDAL;
using SnapPlus.LookupDAL;
namespace SnapPlus.ReportDAL
{
    public static partial class Util
    {
        /// <summary>
        /// Returns one placeholder row per crop year for each active field of the current farm
        /// whose ID is absent from tssResults. When a valid sub-farm or group is chosen, only
        /// fields in that collection are returned. Rows come back sorted by field name.
        /// </summary>
        public static List<TSSTradeResult> GetIneligibleForTSStrade(List<TSSTradeResult> tssResults, int mode, string subFarm)
        {
            Farms theFarm = GetData.Data.getCurrentFarm();
            if (theFarm == null)
                return new List<TSSTradeResult>();
            // mode is passed by reference and may come back as 0, in which case userInput is
            // empty.
            userInput = getSubfarmGroupMode(ref mode, subFarm);
            // Loads the fields already covered by tssResults, using each distinct FieldID once.
            List<Fields> fieldsInSubGroup = GetData.Data.getFields(Guid.Empty, (from item in tssResults
                                                                                select item.FieldID).Distinct().ToList()).ToList();
            if (mode == 1)
            {
                // Keeps only the covered fields whose sub-farm name matches the chosen sub-farm.
                fieldsInSubGroup = (from r in fieldsInSubGroup
                                    join fld in DataAccess.Data.FieldsList on r.ID equals fld.ID
                                    where fld.subFarmName.Equals(userInput)
                                    select r).ToList();
            }
            if (mode == 2)
            {
                // Keeps only the covered fields that belong to a group with the chosen name,
                // joining through the field-group cross-reference.
                fieldsInSubGroup = (from a in (from r in fieldsInSubGroup
                                               join gFld in DataAccess.Data.GroupFieldsXrefList on r.ID equals gFld.fieldID
                                               join gN in DataAccess.Data.GroupNamesList on gFld.groupID equals gN.ID
                                               select new
                                               {
                                                   r,
                                                   gFld,
                                                   gN
                                               })
                                    where a.gN.Name.Equals(userInput)
                                    select a).Select(a => a.r).ToList();
            }
            // Ineligible fields start as every active field of the farm, minus the covered fields
            // kept above.
            List<Fields> fieldsNotEligible = GetData.Data.getFields(theFarm.ID).FindAll(item => item.IsActive).ToList().Except(fieldsInSubGroup).ToList();
            // Applies the same sub-farm or group filter to the ineligible fields, so that only
            // fields in the chosen collection are reported. When mode is 0 or the name is blank,
            // the farm's full set of ineligible fields is kept.
            if (!String.IsNullOrWhiteSpace(userInput) && mode != 0)
            {
                if (mode == 1)
                {
                    fieldsNotEligible = (from a in (from r in fieldsNotEligible
                                                    join fld in DataAccess.Data.FieldsList on r.ID equals fld.ID
                                                    select new
                                                    {
                                                        r,
                                                        fld
                                                    })
                                         where a.fld.subFarmName == userInput
                                         select a).Select(a => a.r).ToList();

                }
                if (mode == 2)
                {
                    fieldsNotEligible = (from a in (from r in fieldsNotEligible
                                                    join gFld in DataAccess.Data.GroupFieldsXrefList on r.ID equals gFld.fieldID
                                                    join gN in DataAccess.Data.GroupNamesList on gFld.groupID equals gN.ID
                                                    select new
                                                    {
                                                        r,
                                                        gFld,
                                                        gN
                                                    })
                                         where a.gN.Name.Equals(userInput)
                                         select a).Select(a => a.r).ToList();
                }
            }
            List<TSSTradeResult> ineligibleResults = new List<TSSTradeResult>();
            foreach (Fields f in fieldsNotEligible)
            {
                FieldPlans fieldplans = GetData.Data.getFieldPlans(f.farmID, f.ID);
                // A field with no crop years adds no rows.
                var cropYears = GetData.Data.getCropYears(f.farmID, f.ID).ToList();

                cropYears.ForEach(cy =>
                {
                    TSSTradeResult tssResult = new TSSTradeResult();
                    tssResult.Farm = theFarm.Name;
                    tssResult.Field = f.Name;
                    tssResult.FieldID = f.ID;
                    tssResult.SoilSeries = f.SoilSeriesAg;
                    tssResult.SoilSymbol = f.SoilSymbolAg;
                    tssResult.Acres = f.Acres;
                    tssResult.CropYear = cy.CropYear;
                    tssResult.SlopeLengthToWater = f.SlopeLengthToWater;
                    // -9999 marks the sediment delivery and TSS values as not computed for
                    // ineligible fields.
                    tssResult.SedDeliveryClay = -9999;
                    tssResult.SedDeliverySilt = -9999;
                    tssResult.TSS = -9999;
                    ineligibleResults.Add(tssResult);
                });
            }
            return (from item in ineligibleResults
                    orderby item.Field
                    select item).ToList();
        }

        /// <summary>
        /// Returns the active fields of a sub-farm (mode 1) or group (mode 2), or all active fields
        /// when neither applies. Empty IDs are dropped, duplicates removed, and the result is
        /// sorted by AlphaNumericName.
        /// </summary>
        public static List<Fields> getFieldList(int mode, string collection)
        {
            // A blank name or "All" means no filter.
            if (String.IsNullOrWhiteSpace(collection) || collection.Equals("All"))
            {
                mode = 0;
                collection = "";
            }
            List<Fields> fieldsInCollection = new List<Fields>();
            if (mode == 1)
            {
                fieldsInCollection = GetData.Data.getFieldsInSubFarm(Guid.Empty, collection);
            }
            else if (mode == 2)
            {
                // The group is looked up by name, and its own farm ID is then used to fetch its
                // fields.
                GroupNames gN = GetData.Data.getGroupName(Guid.Empty, collection);
                if (gN != null)
                {
                    fieldsInCollection = GetData.Data.getFieldsInGroup(gN.farmID, gN.ID);
                }
            }
            // An empty sub-farm or group, an unknown name and mode 0 all fall back to every active
            // field, so the caller never gets an empty list from a filter that matched nothing.
            if (fieldsInCollection.Count == 0)
            {
                fieldsInCollection.AddRange(DataAccess.Data.FieldsList.FindAll(f => f.IsActive).ToList());
            }
            fieldsInCollection = fieldsInCollection.FindAll(f => !f.ID.Equals(Guid.Empty)).Distinct().OrderBy(f => f.AlphaNumericName).ToList();
            return fieldsInCollection;
        }
        /// <summary>
        /// Checks that the named sub-farm or group exists and returns the name to filter by. If it
        /// does not exist, or the name is blank or "All", mode is set to 0 and an empty string is
        /// returned. For example, mode 2 with an unknown group name gives mode 0 and "". Mode
        /// values other than 1 and 2 pass through unchanged.
        /// </summary>
        public static string getSubfarmGroupMode(ref int mode, string collection)
        {
            if (String.IsNullOrWhiteSpace(collection) || collection.Equals("All"))
            {
                mode = 0;
                collection = "";
            }
            if (mode == 1)
            {
                SubFarmNames sfN = GetData.Data.getSubFarmName(Guid.Empty, collection);
                // A sub-farm that is missing, has an empty ID, or has an ID whose text contains
                // either of these two patterns is treated as no sub-farm.
                if (sfN == null || sfN.ID.Equals(Guid.Empty) || sfN.ID.ToString().Contains("-1111-1111-1111-") || sfN.ID.ToString().Contains("-ffff-ffff-ffff-"))
                {
                    mode = 0;
                    collection = "";
                }
            }
            else if (mode == 2)
            {
                GroupNames gN = GetData.Data.getGroupName(Guid.Empty, collection);
                if (gN == null)
                {
                    mode = 0;
                    collection = "";
                }
            }
            return collection;
        }

        /// <summary>
        /// Lists the active fields in the chosen collection that lie on CAFO farms and have a SWQMA
        /// flag or a W or R restriction code.
        /// </summary>
        public static List<ListManureAppWSoilFields> getManureAppWSoilsFieldsList(int mode, string subFarm)
        {
            userInput = getSubfarmGroupMode(ref mode, subFarm);
            var fieldsInCollection = getFieldList(mode, userInput);
            // Each field is joined to its farm and its restriction rows. Each row is turned into
            // Yes/No flags, with "NA" for a soil-inclusion column when the matching restriction
            // code is absent. Distinct collapses rows whose values are all identical, and the
            // anonymous rows are then converted to ListManureAppWSoilFields.
            return (List<ListManureAppWSoilFields>)toNonAnonymousList((from o in (from fm in DataAccess.Data.FarmsList
                               join fld in fieldsInCollection on fm.ID equals fld.farmID
                               join frest in DataAccess.Data.FieldRestrictionsList on fld.ID equals frest.fieldID
                               where fm.IsCafo && fld.IsActive && (frest.CafoSWQMA || frest.SWQMA || frest.CafoNRestriction.Contains("W") || frest.CafoNRestriction.Contains("R"))
                               select new
                               {
                                   fm,
                                   fld,
                                   frest
                               }).Select(o => new
                               {
                                   isCAFO = o.fm.IsCafo,
                                   subfarm = o.fld.subFarmName,
                                   fieldName = o.fld.Name,
                                   fldID = o.fld.ID,
                                   isSWQMA = o.frest.CafoSWQMA || o.frest.SWQMA ? "Yes" : "No",
                                   wRestriction = o.frest.CafoNRestriction.Contains("W") ? "Yes" : "No",
                                   rRestriction = o.frest.CafoNRestriction.Contains("R") ? "Yes" : "No",
                                   winterRestrictionsInclude = o.frest.CafoNRestriction.Contains("W") ? (o.frest.CafoWSoils ? "Yes" : "No") : "NA",
                                   rockNeedlesIncluded = o.frest.CafoNRestriction.Contains("R") ? (o.frest.CafoRSoils ? "Yes" : "No") : "NA"
                               }).Distinct()
                    orderby o.fieldName
                    select o).ToList(), typeof(ListManureAppWSoilFields));
        }
        /// <summary>
        /// Builds one winter-spreading row for each nutrient-production record of the crop year
        /// that has a positive day count and is present in winter. Rows are ordered by animal
        /// group, then barn name.
        /// </summary>
        public static List<WSPWinterSpreadingPlan> getManureProduction(int cropYear)
        {
            List<WSPWinterSpreadingPlan> wsm = new List<WSPWinterSpreadingPlan>();
            foreach (var item in (from np in DataAccess.Data.NutrientProductionList.FindAll(n => n.CropYear == cropYear)
                                  orderby np.animalGroup, np.barnName
                                  select np).ToList())
            {
                if (item.NumberOfDays > 0 && item.PresentInWinter)
                {
                    WSPWinterSpreadingPlan wsr = new WSPWinterSpreadingPlan();
                    wsr.cropYear = item.CropYear;
                    wsr.AnimalType = item.animalType;
                    wsr.numberOfHead = item.AnimalNumber;
                    wsr.percentSolid = Math.Round(item.PctCollectedAsSolid, 1, MidpointRounding.AwayFromZero);
                    wsr.percentLiquid = Math.Round(item.PctCollectedAsLiquid, 1, MidpointRounding.AwayFromZero);
                    // The per-head daily rates come from the lookup table for the animal type, one
                    // for solid and one for liquid.
                    wsr.perDaySolid = GetLookup.Data.getManureProduction(item.animalType, true).Rate;
                    wsr.perDayLiquid = GetLookup.Data.getManureProduction(item.animalType, false).Rate;
                    // These shares replace the rounded percentages, giving each as a fraction of
                    // the solid-plus-liquid total. For example, 30 and 70 become 0.3 and 0.7.
                    wsr.percentSolid = item.PctCollectedAsSolid / (item.PctCollectedAsSolid + item.PctCollectedAsLiquid);
                    wsr.percentLiquid = item.PctCollectedAsLiquid / (item.PctCollectedAsSolid + item.PctCollectedAsLiquid);
                    // Daily solid is head count times the solid rate, divided by 2000. Daily
                    // liquid is head count times the liquid rate with no divisor. For example, 100
                    // head at 50 gives 2.5 solid.
                    double solid = ((double)wsr.numberOfHead * wsr.perDaySolid) / 2000;
                    double liquid = (double)wsr.numberOfHead * wsr.perDayLiquid;
                    double x = 14;
                    // The daily amounts are multiplied by 14, 120 and 365 days and rounded to
                    // whole numbers, with halves rounded away from zero. With 2.5 solid the
                    // results are 35, 300 and 913 (912.5 rounded up).
                    wsr.forteenSolid = Math.Round(solid * x, 0, MidpointRounding.AwayFromZero);
                    wsr.forteenLiquid = Math.Round(liquid * x, 0, MidpointRounding.AwayFromZero);
                    x = 120;
                    wsr.seasonSolid = Math.Round(solid * x, 0, MidpointRounding.AwayFromZero);
                    wsr.seasonLiquid = Math.Round(liquid * x, 0, MidpointRounding.AwayFromZero);
                    x = 365;
                    wsr.annualSolid = Math.Round(solid * x, 0, MidpointRounding.AwayFromZero);
                    wsr.annualLiquid = Math.Round(liquid * x, 0, MidpointRounding.AwayFromZero);
                    wsm.Add(wsr);
                }
            }
            return wsm;

        }
        /// <summary>
        /// Concatenates the per-year rows for every year from startYear to endYear inclusive, in
        /// year order. If startYear is greater than endYear, the list is empty.
        /// </summary>
        public static List<WSPWinterSpreadingPlan> getManureProduction(int startYear, int endYear)
        {
            List<WSPWinterSpreadingPlan> wsm = new List<WSPWinterSpreadingPlan>();
            for (int i = startYear; i <= endYear; i++)
            {
                wsm.AddRange(Util.getManureProduction(i));
            }
            return wsm;
        }


    }
}
