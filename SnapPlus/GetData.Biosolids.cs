/*
 * Biosolid and fertilizer query helpers for GetData, reading the in-memory lists held by
 * DataAccess.Data and shaping the results for callers. Fertilizer queries pick rows per year or
 * per source name and pass them through CalcApplicationRate before returning them. Biosolid
 * lookups resolve a BiosolidSources row from a nutrient source, and when the requested year has
 * none they fall back to other years. isBiosolidAnalysysMissing and CopyToBiosolidSource create or
 * fill those rows, the latter from MiscData lookup tables. copyNutrientCosts spreads one year's
 * NutrientCosts row over a range of years through getNutrientCosts and then saves the
 * NutrientCosts table.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SnapPlus.Abstract;
using SnapPlus.Utility;
using SnapPlus.DejaDAL;
using SnapPlus.LookupDAL;
using static SnapPlus.Logging.Syslog;

namespace SnapPlus
{
    public partial class GetData : AbstractSnapPlus
    {

        #region Methods

        /// <summary>
        /// Returns one fertilizer application per crop year, taken from the whole list and sorted
        /// by year, with rates computed by CalcApplicationRate.
        /// </summary>
        public List<FertilizerApps> getFertilizerAppsDistinct(Guid farmID)
        {
            farmID = getFarmID(farmID);

            // g.First() keeps whichever row for a year comes first in list order, so the row
            // chosen depends on how FertilizerAppsList is ordered.
            List<FertilizerApps> output = (from x in DataAccess.Data.FertilizerAppsList
                                           group x by x.CropYear into g
                                           select g.First()).ToList();
            output = output.OrderBy(Item => Item.CropYear).ToList();

            // now calculate application rate
            return CalcApplicationRate(output);
        }
        /// <summary>
        /// Returns one fertilizer application per source name within a single crop year, sorted by
        /// name, with rates computed by CalcApplicationRate.
        /// </summary>
        public List<FertilizerApps> getFertilizerAppsDistinct(Guid farmID, int cropYear)
        {
            farmID = getFarmID(farmID);

            // Grouping uses default string equality, so names that differ only in case form
            // separate groups, unlike the case-insensitive match in getFertilizerApps.
            List<FertilizerApps> output = (from x in DataAccess.Data.FertilizerAppsList.FindAll(a => a.CropYear.Equals(cropYear))
                                           group x by x.sourceName into g
                                           select g.First()).ToList();
            output = output.OrderBy(Item => Item.sourceName).ToList();

            // now calculate application rate
            return CalcApplicationRate(output);
        }
        /// <summary>
        /// Returns every application of the named source on this farm across all years, oldest year
        /// first, with rates computed by CalcApplicationRate.
        /// </summary>
        public List<FertilizerApps> getFertilizerApps(Guid farmID, string sourceName)
        {
            farmID = getFarmID(farmID);

            List<FertilizerApps> output =
                DataAccess.Data.FertilizerAppsList.FindAll(
                delegate(FertilizerApps f)
                {
                    return (f.farmID.Equals(farmID) &&
                        f.sourceName.Equals(sourceName, StringComparison.OrdinalIgnoreCase));
                });

            // OrderBy is stable, so rows with the same year keep their list order.
            output = output.OrderBy(o => o.CropYear).ToList();
            return CalcApplicationRate(output);
        }
        /// <summary>
        /// Reports biosolid nutrient sources that lack analysis values, one line per source, and
        /// returns an empty string when none are found. Besides reporting, it also creates and adds
        /// a BiosolidSources row for any source that has none.
        /// </summary>
        public string isBiosolidAnalysysMissing()
        {
            string output = "";

            // Only sources whose nutrientType is a key of ManureBiosolidGroups are treated as
            // biosolids.
            List<NutrientSources> bioSources = DataAccess.Data.NutrientSourcesList.FindAll(f => Lists.Data.ManureBiosolidGroups.ContainsKey(f.nutrientType));

            if (bioSources.Count > 0)
            {
                foreach (NutrientSources src in bioSources)
                {
                    // Resolves to the (Guid, int) overload, so the match is on both source ID and
                    // the source's own crop year.
                    BiosolidSources bioSrc = getBiosolidSource(src.ID, src.CropYear);

                    if (bioSrc == null)
                    {
                        //  there is no biosolid source data! -> add it
                        bioSrc = new BiosolidSources();
                        bioSrc.farmID = src.farmID;
                        bioSrc.sourceID = src.ID;
                        bioSrc.CropYear = src.CropYear;
                        // Solid sources get 0 and other sources get 2, the same solid/other split
                        // CopyToBiosolidSource uses when it picks index 0 or 2 of
                        // BioSolidAppRateUnitsStr.
                        if (src.IsSolid) bioSrc.SolidUnits = 0;  // Tons/ac
                        else bioSrc.SolidUnits = 2;  // gal/ac
                        UpdateData.Data.AddToList(bioSrc, true);

                        // A newly created row is reported with a leading tab, which differs from
                        // the format used for an existing empty row in the else branch.
                        output += "\t" + src.CropYear.ToString() + " " + src.nutrientName + "\r\n";  // the source was missing an analyses
                    }
                    else
                    {
                        // if the FirstYear values are all zero, then the source is missing its analysis (empty source row in table)
                        if (bioSrc.FirstYearK2O.Equals(0D))
                        {
                            // A source is reported only when K2O, incorporated N and P2O5 are all
                            // exactly zero; FirstYearNSurface is not checked, and a single nonzero
                            // value among the three suppresses the line.
                            if (bioSrc.FirstYearNIncorp.Equals(0D))
                            {
                                if (bioSrc.FirstYearP2O5.Equals(0D))
                                {
                                    output += src.CropYear.ToString() + " - '" + src.nutrientName + "'\r\n";  // the source was missing an analyses
                                }
                            }
                        }
                    }
                }
            }
            // Trim strips the tab at the start of the first line and the final line break, so one
            // missing source yields a single line with no padding.
            return output.Trim();
        }
        /// <summary>
        /// Matches on sourceID alone and returns the first row in list order, whatever its crop
        /// year, or null when there is none.
        /// </summary>
        public BiosolidSources getBiosolidSource(Guid farmID, Guid sourceID)
        {
            farmID = getFarmID(farmID);

            //  there should only be one biosolidSourcesList
            BiosolidSources output = DataAccess.Data.BiosolidSourcesList.Find(Item => Item.sourceID.Equals(sourceID));

            return output;
        }
        /// <summary>
        /// Returns the row for this source in exactly this crop year, or null.
        /// </summary>
        public BiosolidSources getBiosolidSource(Guid sourceID, int cropYear)
        {
            BiosolidSources output =
                DataAccess.Data.BiosolidSourcesList.Find(
                delegate(BiosolidSources Item)
                {
                    return (Item.sourceID == sourceID &&
                        Item.CropYear == cropYear);
                });

            return output;

        }
        /// <summary>
        /// Finds a biosolid row for another year of a nutrient source with this name and type. It
        /// prefers the nearest earlier year and otherwise the nearest later year. With source years
        /// 2012, 2014 and 2018 and cropYear 2016 it picks 2014; with cropYear 2010 it picks 2012.
        /// </summary>
        public BiosolidSources getBiosolidSource(string nutrientName, string nutrientType, int cropYear)
        {
            BiosolidSources output = null;
            List<NutrientSources> bioSources =
                                (from f in DataAccess.Data.NutrientSourcesList.FindAll(
                                 delegate(NutrientSources f)
                                 {
                                     // Name and type use case-sensitive Equals, and the strict
                                     // less-than leaves out sources from cropYear itself.
                                     return (f.nutrientName.Equals(nutrientName) &&
                                         f.nutrientType.Equals(nutrientType) &&
                                         f.CropYear < cropYear);
                                 })
                                 orderby f.CropYear descending
                                 select f).ToList();
            if (bioSources.Count == 0)
            {
                // there are no previous years to copy from, so get the closest year available
                bioSources = (from f in DataAccess.Data.NutrientSourcesList.FindAll(
                                 delegate(NutrientSources f)
                                 {
                                     return (f.nutrientName.Equals(nutrientName) &&
                                         f.nutrientType.Equals(nutrientType) &&
                                         f.CropYear > cropYear);
                                 })
                              orderby f.CropYear
                              select f).ToList();
            }
            // Null is returned when the name and type exist only in cropYear, or not at all.
            if (bioSources.Count == 0)
            {
                return output;
            }

            NutrientSources bioSrc = bioSources[0];
            // The chosen source's ID goes to the (Guid, Guid) overload, which returns the first
            // biosolid row for that source regardless of year.
            output = getBiosolidSource(bioSrc.farmID, bioSrc.ID);

            return output;
        }
        // get a biosolid source ... favor the most recent or earliest year
        // NutrientSources bioSrc       the bio nutrient source to check (to get nutrienName and nutrientType)
        // int cropYear                 all the year to try to match
        // returns BiosolidSources      either a biosolid source from the same year, a later year, or an earlier year
        public BiosolidSources getAnyBiosolidSource(NutrientSources bioSrc, int cropYear)
        {
            BiosolidSources output = null;
            List<NutrientSources> bioSources = (from f in DataAccess.Data.NutrientSourcesList.FindAll(
                                 delegate (NutrientSources f)
                                 {
                                     // All crop years of the same nutrient are gathered, newest
                                     // first, so the first pass tries the closest year at or
                                     // before cropYear first.
                                     return (f.nutrientID.Equals(bioSrc.nutrientID));
                                 })
                                 orderby f.CropYear descending
                                 select f).ToList();

            foreach (NutrientSources src in bioSources)
            {
                if(src.CropYear <= cropYear)
                {
                    // A source year with no matching biosolid row is skipped and the search moves
                    // on to the next older year.
                    output = DataAccess.Data.BiosolidSourcesList.Find(f => f.sourceID.Equals(src.ID) && f.CropYear.Equals(src.CropYear));
                    if(output != null)
                    {
                        break;
                    }
                }
            }
            if(output != null)
            {
                return output;
            }

            // did not find it, so look for a year later than the specified
            bioSources = (from f in bioSources.FindAll(f => f.CropYear > bioSrc.CropYear)   // only look at later than the listed year
                          orderby f.CropYear ascending
                          select f).ToList();

            foreach (NutrientSources src in bioSources)
            {
                if (src.CropYear > cropYear)
                {
                    output = DataAccess.Data.BiosolidSourcesList.Find(f => f.sourceID.Equals(src.ID) && f.CropYear.Equals(src.CropYear));
                    if (output != null)
                    {
                        break;
                    }
                }
            }

            return output;
        }
        // get biosolid sources for a single year
        public List<BiosolidSources> getBiosolidSources(Guid farmID, int cropYear)
        {
            List<BiosolidSources> output = new List<BiosolidSources>();
            farmID = getFarmID(farmID);

            if (cropYear < 1981 || cropYear > 2099)
            {
                output = (from x in DataAccess.Data.BiosolidSourcesList.FindAll(item => item.farmID == farmID)
                          orderby x.CropYear
                          select x).ToList();
            }
            else
            {
                output = (from x in DataAccess.Data.BiosolidSourcesList.FindAll(item => item.farmID == farmID && item.CropYear == cropYear)
                          orderby x.CropYear
                          select x).ToList();
            }

            return output;
        }
        /// <summary>
        /// Returns the farm's rows whose year falls within minYear and maxYear inclusive, sorted by
        /// year. If minYear is greater than maxYear the list is empty, since this overload does not
        /// swap them.
        /// </summary>
        public List<BiosolidSources> getBiosolidSources(Guid farmID, int minYear, int maxYear)
        {
            farmID = getFarmID(farmID);

            List<BiosolidSources> output =
                DataAccess.Data.BiosolidSourcesList.FindAll(
                delegate(BiosolidSources f)
                {
                    return (f.farmID.Equals(farmID) &&
                        f.CropYear >= minYear && f.CropYear <= maxYear);
                });
            output = output.OrderBy(o => o.CropYear).ToList();

            return output;
        }
        /// <summary>
        /// Every row matches the same year, so the sort by CropYear leaves the list in its original
        /// order because OrderBy is stable.
        /// </summary>
        public List<BiosolidSources> getBiosolidSources(Guid farmID, Guid sourceID, int cropYear)
        {
            farmID = getFarmID(farmID);

            List<BiosolidSources> output =
                DataAccess.Data.BiosolidSourcesList.FindAll(
                delegate(BiosolidSources f)
                {
                    return (f.farmID.Equals(farmID) &&
                        f.sourceID.Equals(sourceID) &&
                        f.CropYear.Equals(cropYear));
                });

            output = output.OrderBy(o => o.CropYear).ToList();

            return output;
        }
        //  CopyToBiosolidSource ... used to save data to DB
        public bool CopyToBiosolidSource(string theType, ref BiosolidSources bio)
        {
            bool success = false;

            String errorStr;

            // check BIO source
            if (bio == null || bio.ID.Equals(System.Guid.Empty))
            {
                errorStr = "bio.ID is empty";
                if (bio == null)
                {
                    errorStr = "bio == null";
                }
                // warning
                Log.WriteEntry(errorStr, "CopyToBiosolidSource(" + theType + ")", Log.Warning);
                return success;
            }

            // check for nutrient source misc data
            if (GetLookup.Data.isA2809_2013(bio.CropYear))
            {
                MiscData_ManureNutrient2013 miscData = GetLookup.Data.getMiscData_ManureNutrient2013(theType);
                // check for data errors
                if (miscData == null || miscData.ID.Equals(System.Guid.Empty))
                {
                    errorStr = "ManureNutrient2013.ID is empty";
                    if (miscData == null)
                    {
                        errorStr = "ManureNutrient2013 == null";
                    }
                    // warning
                    Log.WriteEntry(errorStr, "CopyToBiosolidSource(" + theType + ")", Log.Warning);
                    return success;
                }

                // A dirty lookup row returns false without logging and without touching bio.
                if (!miscData.IsDirty)
                {
                    bio.FirstYearK2O = miscData.K2O_IncorpAvail1;
                    // In the 2013 table, incorporated first-year N comes from N_IncorpAvailInject,
                    // and second- and third-year K2O and P2O5 are set to zero.
                    bio.FirstYearNIncorp = miscData.N_IncorpAvailInject;
                    bio.FirstYearNSurface = miscData.N_UnincorpAvail1;
                    bio.FirstYearP2O5 = miscData.P2O5_UnincorpAvail1;
                    bio.PctSolids = miscData.pctDryMatter;
                    bio.SecondYearK2O = 0;
                    bio.SecondYearN = miscData.N_UnincorpAvail2;
                    bio.SecondYearP2O5 = 0;
                    if (!Lists.Data.BioSolidAppRateUnits.ContainsKey(miscData.Units))
                    {
                        // An unknown Units value is replaced on the lookup object itself, with
                        // index 0 for solids and index 2 otherwise, before it is used as a
                        // dictionary key.
                        if (miscData.IsSolid) miscData.Units = Lists.Data.BioSolidAppRateUnitsStr[0];
                        else miscData.Units = Lists.Data.BioSolidAppRateUnitsStr[2];
                    }
                    bio.SolidUnits = Lists.Data.BioSolidAppRateUnits[miscData.Units];
                    bio.ThirdYearK2O = 0;
                    bio.ThirdYearN = miscData.N_UnincorpAvail3;
                    bio.ThirdYearP2O5 = 0;

                    success = true;
                }
            }
            else
            {
                MiscData_ManureNutrient miscData = GetLookup.Data.getMiscData_ManureNutrient(theType);
                // check for data errors
                if (miscData == null || miscData.ID.Equals(System.Guid.Empty))
                {
                    errorStr = "ManureNutrient.ID is empty";
                    if (miscData == null)
                    {
                        errorStr = "ManureNutrient == null";
                    }
                    // warning
                    Log.WriteEntry(errorStr, "CopyToBiosolidSource(" + theType + ")", Log.Warning);
                    return success;
                }


                if (!miscData.IsDirty)
                {
                    bio.FirstYearK2O = miscData.K2O_IncorpAvail1;
                    // Unlike the 2013 path, this table supplies second- and third-year K2O and
                    // P2O5 from its unincorporated columns.
                    bio.FirstYearNIncorp = miscData.N_IncorpAvail1;
                    bio.FirstYearNSurface = miscData.N_UnincorpAvail1;
                    bio.FirstYearP2O5 = miscData.P2O5_UnincorpAvail1;
                    bio.PctSolids = miscData.pctDryMatter;
                    bio.SecondYearK2O = miscData.K2O_UnincorpAvail2;
                    bio.SecondYearN = miscData.N_UnincorpAvail2;
                    bio.SecondYearP2O5 = miscData.P2O5_UnincorpAvail2;
                    if (!Lists.Data.BioSolidAppRateUnits.ContainsKey(miscData.Units))
                    {
                        if (miscData.IsSolid) miscData.Units = Lists.Data.BioSolidAppRateUnitsStr[0];
                        else miscData.Units = Lists.Data.BioSolidAppRateUnitsStr[2];
                    }
                    bio.SolidUnits = Lists.Data.BioSolidAppRateUnits[miscData.Units];
                    bio.ThirdYearK2O = miscData.K2O_UnincorpAvail3;
                    bio.ThirdYearN = miscData.N_UnincorpAvail3;
                    bio.ThirdYearP2O5 = miscData.P2O5_UnincorpAvail3;

                    success = true;
                }
            }
            return success;
        }
        /// <summary>
        /// Returns the position of the nutrient name in NutrientNamesList using a case-insensitive
        /// match, or -1 when it is absent.
        /// </summary>
        public int IndexOfNutrientName(string theName)
        {
            return DataAccess.Data.NutrientNamesList.FindIndex(
                item => item.Name.Equals(theName, StringComparison.OrdinalIgnoreCase));
        }
        /// <summary>
        /// Same as above, except that the nutrient type must also match case-insensitively.
        /// </summary>
        public int IndexOfNutrientName(string theName, string theType)
        {
            return DataAccess.Data.NutrientNamesList.FindIndex(
                item => item.Name.Equals(theName, StringComparison.OrdinalIgnoreCase) && 
                        item.NutrientType.Equals(theType, StringComparison.OrdinalIgnoreCase));
        }
        /// <summary>
        /// The match is on Item.ID alone, and the result is -1 when no source has that ID.
        /// </summary>
        public int IndexOfNutrientSource(Guid farmID, Guid ID)
        {
            farmID = getFarmID(farmID);

            return DataAccess.Data.NutrientSourcesList.FindIndex(
            delegate(NutrientSources Item)
            {
                return (Item.ID == ID);
            });
        }
        public int IndexOfNutrientProduction(Guid farmID, Guid ID)
        {
            farmID = getFarmID(farmID);

            return DataAccess.Data.NutrientProductionList.FindIndex(
            delegate(NutrientProduction Item)
            {
                return (Item.ID == ID);
            });
        }


        #region NutrientCosts

        /// <summary>
        /// Copies the cropYear costs row of this farm into each other year from startYear to
        /// endYear. It returns -1 when that source row cannot be found and 0 otherwise; the count
        /// of copied years is not returned.
        /// </summary>
        public int copyNutrientCosts(Guid farmID, int cropYear, int startYear, int endYear, bool overwrite)
        {
            int output = -1;

            SnapMath.getMinMax(ref startYear, ref endYear);
            farmID = getFarmID(farmID);

            NutrientCosts selectedItem;
            // Any exception thrown during the lookup is treated the same as a missing row and
            // returns -1 without saving.
            try
            {
                // This lookup matches on farmID and CropYear, so the source row is this farm's row
                // for that year.
                selectedItem = DataAccess.Data.NutrientCostsList.Find(
            delegate(NutrientCosts Item)
            {
                return (Item.farmID.Equals(farmID) && Item.CropYear == cropYear);
            });

                if (selectedItem == null) return output;
            }
            catch { return output; }

            output = 0;
            for (int i = startYear; i <= endYear; i++)
            {
                // The source year is skipped even when it lies inside the range.
                if (!i.Equals(cropYear))
                {
                    // getNutrientCosts returns the list's own row when one exists, so changes
                    // below update the stored row in place. Otherwise it returns a detached
                    // placeholder whose ID is Guid.Empty.
                    NutrientCosts newItem = getNutrientCosts(farmID, i);

                    //  create a bool that checks if anything has any real values
                    bool isEmptyOrZero = ((newItem.CornGrain <= 0) && (newItem.K2O <= 0) && (newItem.N <= 0)
                        && (newItem.P2O5 <= 0) && (newItem.S <= 0));

                    //  if the ID is empty then the year doesn't exist yet, so create it
                    if (newItem.ID.Equals(Guid.Empty))
                    {
                        // CopyTo runs first, so the ID, farmID and CropYear set afterwards replace
                        // whatever it copied.
                        Utility.Classes.CopyTo(selectedItem, newItem);
                        // the database requires a GUID to have a proper object
                        newItem.ID = Guid.NewGuid();
                        newItem.farmID = farmID;
                        newItem.CropYear = i;
                        DataAccess.Data.NutrientCostsList.Add(newItem);
                    }
                    //  ... if overwrite or anything in newItem is empty or zero then copy the data
                    else if (overwrite || isEmptyOrZero)
                    {
                        newItem.CornGrain = selectedItem.CornGrain;
                        newItem.K2O = selectedItem.K2O;
                        newItem.N = selectedItem.N;
                        newItem.P2O5 = selectedItem.P2O5;
                        newItem.S = selectedItem.S;
                    }
                }
            }

            //  save results to database
            UpdateData.Data.SaveToDatabase(typeof(NutrientCosts));

            return output;
        }

        /// <summary>
        /// Never returns null. When this farm has no row for cropYear, or the search throws, it
        /// returns a new NutrientCosts with an empty ID and the farm ID, and its CropYear is left
        /// at its default. Callers such as copyNutrientCosts test the empty ID to tell the two
        /// cases apart.
        /// </summary>
        public NutrientCosts getNutrientCosts(Guid farmID, int cropYear)
        {
            farmID = getFarmID(farmID);
            NutrientCosts output = new NutrientCosts();

            output.ID = Guid.Empty;
            output.farmID = farmID;

            try
            {
                NutrientCosts rtnItem =
                    DataAccess.Data.NutrientCostsList.Find(
                        delegate(NutrientCosts Item)
                        {
                            return (Item.farmID.Equals(farmID) && Item.CropYear.Equals(cropYear));
                        });

                if (rtnItem != null)
                {
                    // The stored row itself is returned, not a copy made by this code.
                    output = rtnItem;
                }
            }
            catch
            {
                output = new NutrientCosts();

                output.ID = Guid.Empty;
                output.farmID = farmID;
            }

            return output;
        }


        #endregion

        #endregion
    }
}
