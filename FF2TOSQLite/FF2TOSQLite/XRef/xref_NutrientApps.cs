/*
 * Converts older nutrient application records into NutrientApps rows. A record is kept when its
 * client, farm and field IDs are non-default, its season year is zero or more, and its rate and
 * total are positive. Source names and rate units are normalised, applied acres are derived as
 * total over rate, and a season code is set from the application's date text.
 */
using SnapPlus.BasicDAL;
using SnapPlus.SnapPlusV1DAL;
using SnapPlus.Utility;
using System;
using System.Collections.Generic;

namespace FF2TOSQLite.XRef
{
    class xref_NutrientApps
    {
        public xref_NutrientApps()
        {
        }
        ~xref_NutrientApps()
        {
            GC.SuppressFinalize(this);
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        public bool GetInsertObjList(List<SnapNutrientApps> dbObjList, out List<NutrientApps> dbObjs)
        {
            String zeroGUID = new Guid().ToString();
            dbObjs = new List<NutrientApps>();
            foreach (SnapNutrientApps v1 in dbObjList)
            {
                // The positive-rate check keeps the acres division below from dividing by zero.
                if ((!v1.clientID.Equals(zeroGUID)) && (!v1.farmID.Equals(zeroGUID)) && (!v1.fieldID.Equals(zeroGUID)) && (v1.seasonYear >= 0) && (!(v1.nutrientAppRate <= 0)) && (v1.nutrientAppTotalAmount > 0))
                {
                    NutrientApps dbObj = new NutrientApps();
                    dbObj.farmID = new Guid(v1.farmID);
                    dbObj.fieldID = new Guid(v1.fieldID);
                    dbObj.sourceID = new Guid();
                    // Source text passes through Wordify; sourceID stays the default Guid in this
                    // method.
                    dbObj.sourceName = Classes.Wordify(v1.nutrientAppSource);
                    dbObj.CropYear = v1.seasonYear;
                    dbObj.Incorp = v1.nutrientAppIncorp;
                    dbObj.IsSolid = v1.nutrientAppSolid;
                    dbObj.IsFrozenGround = v1.nutrientAppFrozenGround;
                    dbObj.Rate = v1.nutrientAppRate;
                    // These replacements are case-sensitive: "Gallons/acre" becomes "gals/acre",
                    // and "Dry Tons/acre" becomes "Dry tons/acre" until the casing fix below.
                    dbObj.RateUnits = v1.nutrientAppRateUnits.Replace("Tons", "tons");
                    dbObj.RateUnits = dbObj.RateUnits.Replace("Gallons", "gals");
                    dbObj.TotalApplied = (double)v1.nutrientAppTotalAmount;
                    dbObj.Season = v1.nutrientAppDate;
                    String lwr = v1.nutrientAppDate.ToLower();
                    // This first pass matches on the first three letters; its code is replaced by
                    // the exact-word chain further down.
                    if (lwr.StartsWith("spr"))
                    {
                        dbObj.SeasonCode = Const.SPRING;
                    }
                    else if (lwr.StartsWith("sum"))
                    {
                        dbObj.SeasonCode = Const.SUMMER;
                    }
                    else if (lwr.StartsWith("win"))
                    {
                        dbObj.SeasonCode = Const.WINTER;
                    }
                    else
                    {
                        dbObj.SeasonCode = Const.FALL;
                    }
                    // Total over rate: 3000 gals at 6000 gals/acre gives 0.5 acres.
                    dbObj.AppliedAcres = dbObj.TotalApplied / dbObj.Rate;
                    dbObj.AppliedRate = dbObj.Rate;
                    dbObj.PercentOfField = 100;
                    // Restores the canonical casing of these two units, so "Dry tons/acre" from
                    // the replacement above is stored as "Dry Tons/acre" again.
                    if ((dbObj.RateUnits.Equals("Dry Tons/acre", StringComparison.OrdinalIgnoreCase)) || (dbObj.RateUnits.Equals("Cu Yd/acre", StringComparison.OrdinalIgnoreCase)))
                    {
                        if (dbObj.RateUnits.Equals("Dry Tons/acre", StringComparison.OrdinalIgnoreCase))
                        {
                            dbObj.RateUnits = "Dry Tons/acre";
                        }
                        else
                        {
                            dbObj.RateUnits = "Cu Yd/acre";
                        }
                    }
                    // Decides the stored code. Only the exact words fall, winter, spring or
                    // summer, in any case, map to their codes; any other text, such as "Spr" that
                    // matched above, ends as FALL.
                    if (dbObj.Season.Equals("fall", StringComparison.OrdinalIgnoreCase))
                    {
                        dbObj.SeasonCode = Const.FALL;
                    }
                    else if (dbObj.Season.Equals("winter", StringComparison.OrdinalIgnoreCase))
                    {
                        dbObj.SeasonCode = Const.WINTER;
                    }
                    else if (dbObj.Season.Equals("spring", StringComparison.OrdinalIgnoreCase))
                    {
                        dbObj.SeasonCode = Const.SPRING;
                    }
                    else if (dbObj.Season.Equals("summer", StringComparison.OrdinalIgnoreCase))
                    {
                        dbObj.SeasonCode = Const.SUMMER;
                    }
                    else
                    {
                        dbObj.SeasonCode = Const.FALL;
                    }
                    dbObjs.Add(dbObj);
                }
            }
            return true;
        }
    }
}
