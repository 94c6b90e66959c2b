/*
 * Answers fertilizer-source (formulation) and fertilizer-application queries by filtering and
 * ordering the in-memory lists held in DataAccess.Data, not by querying the database. Most methods
 * first pass the farm ID through getFarmID, then run a FindAll predicate. Inside a try block, an
 * exception is written to Syslog and the method returns the empty list it created at the start, so
 * callers get an empty list rather than null. Every application query except the single-record
 * lookup, the count and the early exit for an empty field ID hands its list to CalcApplicationRate
 * before returning. The two getDefaultIncorpCode overloads resolve an incorporation code to its
 * text in Lists.Data.SpreadMethodFertilizerStr.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using System.Data;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using static SnapPlus.Logging.Syslog;
using Syslog = SnapPlus.Logging.Syslog;

namespace SnapPlus
{
    public partial class GetData
    {
        /// <summary>
        /// Get a formulation of a specified crop year
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="cropYear"></param>
        /// <returns></returns>
        public List<FertilizerSources> getFertilizerSources(Guid farmID, int cropYear) // for formulations
        {
            String mtd = "getFertilizerSources(Guid farmID, int cropYear)";

            // Starts as an empty list, so a failure inside the try returns an empty list rather
            // than null.
            List<FertilizerSources> theForms = new List<FertilizerSources>();
            try
            {
                farmID = getFarmID(farmID);

                // Selects every source whose CropYear equals cropYear, with no farm condition. The
                // result keeps list order.
                theForms = DataAccess.Data.FertilizerSourcesList.FindAll(delegate(FertilizerSources Item)
                {
                    return Item.CropYear.Equals(cropYear);
                }
                ).ToList();

            }
            catch (Exception ex)
            {
                // The message is labelled with className plus the method signature in mtd, which
                // identifies the overload in the log.
                Syslog.Log.WriteEntry(ex.Message, className + mtd, Log.Error);
            } // try catch

            return theForms;
        }

        /// <summary>
        /// Get all of the formulations by Source ID
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="sourceNameID"></param>
        /// <returns></returns>
        public List<FertilizerSources> getFertilizerSources(Guid farmID, Guid sourceNameID) // for formulations
        {

            farmID = this.getFarmID(farmID);

            String mtd = "getFertilizerSources(Guid farmID, Guid sourceNameID)";
            List<FertilizerSources> theForms = new List<FertilizerSources>();
            try
            {
                // Returns every formulation row that shares one fertilizerID across all crop
                // years, oldest year first. Its callers can then see how a source's formulation
                // changed from year to year.
                theForms = DataAccess.Data.FertilizerSourcesList.FindAll(delegate(FertilizerSources Item)
                {
                    return Item.fertilizerID.Equals(sourceNameID);
                }
                ).OrderBy(o => o.CropYear).ToList();
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, className + mtd, Log.Error);
            } // try catch

            return theForms;
        }

        /// <summary>
        /// Get a list of formulations for a farm
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="cropYear"></param>
        /// <returns></returns>
        public List<FertilizerSources> getFertilizerSources(Guid farmID, int cropYear, bool isSolid) // for formulations
        {
            farmID = this.getFarmID(farmID);

            String mtd = "getFertilizerSources(Guid farmID, int cropYear, bool isSolid)";
            List<FertilizerSources> theForms = new List<FertilizerSources>();

            try
            {
                // Rows with a null or blank fertilizerName are dropped before sorting by name.
                // Farm, year and the solid/liquid flag must all match exactly.
                theForms = DataAccess.Data.FertilizerSourcesList.FindAll(f => f.farmID.Equals(farmID) && !string.IsNullOrWhiteSpace(f.fertilizerName) &&
                    f.CropYear.Equals(cropYear) && f.IsSolid.Equals(isSolid)).OrderBy(o => o.fertilizerName).ToList();
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, className + mtd, Log.Error);
            } // try catch

            return theForms;
        }

        /// <summary>
        /// Get all of the FertilizerSource entries
        /// </summary>
        /// <param name="farmID"></param>
        /// <returns></returns>
        public List<FertilizerSources> getFertilizerSources(Guid farmID) // For formulations - get all the srcs regardless of year
        {
            String mtd = "getFertilizerSources(Guid farmID)";
            List<FertilizerSources> theFertSrcs = new List<FertilizerSources>();
            farmID = this.getFarmID(farmID);

            try
            {
                // cycle thru the fertilizer sources, keeping the first entry for each fertilizer ID
                foreach (FertilizerSources src in DataAccess.Data.FertilizerSourcesList)
                {
                    // This is a linear search of the result so far, so the work grows with the
                    // square of the list size. Only the first row seen for each fertilizerID is
                    // kept. For example, rows (id1, 2019), (id1, 2020) and (id2, 2020), in that
                    // order, give (id1, 2019) and (id2, 2020).
                    if (theFertSrcs.FindIndex(delegate(FertilizerSources Item)
                    {
                        return Item.fertilizerID.Equals(src.fertilizerID);
                    }
                    ) < 0) theFertSrcs.Add(src);
                }

                // Sorting happens after de-duplication, so the row chosen per ID depends on stored
                // list order, not on name order.
                theFertSrcs = theFertSrcs.OrderBy(Item => Item.fertilizerName).ToList();
            }
            catch (Exception excp)
            {
                Syslog.Log.WriteEntry(excp.Message, className + mtd, Log.Error);
            } // try catch

            return theFertSrcs;
        }

        /// <summary>
        /// Get all of the FertilizerSource entries
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="theNames"></param>
        /// <returns></returns>
        public List<FertilizerSources> getFertilizerSources(Guid farmID, out List<string> theNames) // For formulations - get all the srcs regardless of year
        {
            String mtd = "getFertilizerSources(Guid farmID, out List<string> theNames)";
            List<FertilizerSources> theFertSrcs = new List<FertilizerSources>();
            // theNames is filled in step with the result, so theNames[i] is always the name of
            // theFertSrcs[i]. Callers can rely on that pairing.
            theNames = new List<string>();
            farmID = this.getFarmID(farmID);

            try
            {
                // cycle thru the fertilizer sources by crop year, keeping the latest entry for each name
                foreach (FertilizerSources src in DataAccess.Data.FertilizerSourcesList.OrderBy(Item => Item.CropYear).ThenBy(Item => Item.fertilizerName).ToList())
                {
                    // IndexOf uses ordinal, case-sensitive string equality, so "Urea" and "urea"
                    // get separate slots here. The single-year overload below folds case.
                    int idx = theNames.IndexOf(src.fertilizerName);
                    if (idx < 0)
                    {
                        // add the name and the source
                        theNames.Add(src.fertilizerName);
                        theFertSrcs.Add(src);
                    }
                    else
                    {
                        // Replacing in place keeps the slot, so result order is the order in which
                        // each name first appeared, not the final row's year.
                        theFertSrcs[idx] = src;
                    }
                }
            }
            catch (Exception excp)
            {
                Syslog.Log.WriteEntry(excp.Message, className + mtd, Log.Error);
            } // try catch

            return theFertSrcs;
        }


        /// <summary>
        /// Like the overload above, but limited to one crop year, and names that differ only in
        /// case count as the same name.
        /// </summary>
        public List<FertilizerSources> getFertilizerSources(Guid farmID, int CropYear, out List<string> theNames) // For formulations - get the srcs of a year
        {
            String mtd = "getFertilizerSources(Guid farmID, int CropYear, out List<string> theNames)";
            List<FertilizerSources> theFertSrcs = new List<FertilizerSources>();
            theNames = new List<string>();
            farmID = this.getFarmID(farmID);

            try
            {
                // cycle thru the fertilizer sources of the year, keeping the last entry for each name
                foreach (FertilizerSources src in DataAccess.Data.FertilizerSourcesList.FindAll(y => y.CropYear.Equals(CropYear)).OrderBy(Item => Item.CropYear).ThenBy(Item => Item.fertilizerName).ToList())
                {
                    // The case-insensitive match means "UREA" and "Urea" share one slot. The row
                    // later in the sorted sequence replaces the earlier one, while theNames keeps
                    // the spelling that was added first.
                    int idx = theNames.FindIndex(f => f.Equals(src.fertilizerName, StringComparison.OrdinalIgnoreCase));
                    if (idx < 0)
                    {
                        // add the name and the source
                        theNames.Add(src.fertilizerName);
                        theFertSrcs.Add(src);
                    }
                    else
                    {
                        theFertSrcs[idx] = src;
                    }
                }
            }
            catch (Exception excp)
            {
                Syslog.Log.WriteEntry(excp.Message, className + mtd, Log.Error);
            } // try catch

            return theFertSrcs;
        }

        /// <summary>
        /// Get the fertilzer sources by year
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="nutrientID"></param>
        /// <param name="startYear"></param>
        /// <param name="endYear"></param>
        /// <returns></returns>
        public List<FertilizerSources> getFertilizerSources(Guid farmID, Guid nutrientID, int startYear, int endYear)
        {
            String mtd = "getFertilizerSources(Guid farmID, Guid nutrientID, int startYear, int endYear)";

            List<FertilizerSources> theSources = new List<FertilizerSources>();

            // Both bounds go to SnapMath.getMinMax by reference before they are used, so the
            // values compared below are the ones it leaves behind.
            SnapMath.getMinMax(ref startYear, ref endYear);

            try
            {
                farmID = getFarmID(farmID);

                // Guid.Empty acts as "any fertilizer": the range filter then applies to every
                // source. Both year bounds are inclusive, so startYear 2020 and endYear 2022 take
                // 2020, 2021 and 2022.
                if (!nutrientID.Equals(Guid.Empty))
                {
                    theSources = DataAccess.Data.FertilizerSourcesList.FindAll(delegate(FertilizerSources f)
                    {
                        return f.fertilizerID.Equals(nutrientID) && (f.CropYear >= startYear) && (f.CropYear <= endYear);
                    }).OrderBy(o => o.CropYear).ToList();
                }
                else
                {
                    theSources = DataAccess.Data.FertilizerSourcesList.FindAll(delegate(FertilizerSources f)
                    {
                        return (f.CropYear >= startYear) && (f.CropYear <= endYear);
                    }).OrderBy(o => o.CropYear).ToList();

                }

            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, className + mtd, Log.Error);
            } // try catch

            return theSources;

        }

        /// <summary>
        /// Get the source name formulations for that year not matching the source itself
        /// if your trying to find duplicates
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="sourceID"></param>
        /// <param name="cropYear"></param>
        /// <param name="nutrientName"></param>
        /// <returns></returns>
        public List<FertilizerSources> getFertilizerSourcesFormulations(Guid farmID, Guid sourceID, int cropYear, string nutrientName)
        {
            String mtd = "getFertilizerSources(Guid farmID, Guid nutrientID, int startYear, int endYear)";

            farmID = getFarmID(farmID);

            List<FertilizerSources> theSources = new List<FertilizerSources>();

            try
            {
                // Finds other rows of the same farm and year whose name starts or ends with
                // nutrientName, ignoring case. Excluding sourceID keeps the row being checked from
                // matching itself. For example, "Urea" matches "Urea 46-0-0" and "Super Urea" but
                // not "Super Urea Plus". A null fertilizerName on any row throws and is caught,
                // leaving the result empty.
                theSources = DataAccess.Data.FertilizerSourcesList.FindAll(delegate(FertilizerSources f)
                {
                    return (f.farmID.Equals(farmID) && (!f.ID.Equals(sourceID)) && f.CropYear.Equals(cropYear) &&
                         ((f.fertilizerName.StartsWith(nutrientName, StringComparison.OrdinalIgnoreCase)) ||
                        (f.fertilizerName.EndsWith(nutrientName, StringComparison.OrdinalIgnoreCase)))
                        );
                });
            }
            catch (Exception ex)
            {
                // The label logged here comes from mtd as assigned above, not from this method's
                // own name.
                Syslog.Log.WriteEntry(ex.Message, className + mtd, Log.Error);
            } // try catch

            return theSources;
        }

        #region Fertilizer Application Stuff

        public string getDefaultIncorpCode(ref FertilizerApps app)
        {
            // A code missing from the spread-method table is reset to 0 before the name check. The
            // lookup on the return line then depends on key 0 existing in that table.
            if (!Lists.Data.SpreadMethodFertilizerStr.ContainsKey(app.Incorp)) app.Incorp = 0;
            // This runs after the reset, so a source name starting with "Anhydrous" always ends
            // with code 2, whatever code it had before. That key must also exist in the table, or
            // the indexer throws. The change is written back to app.Incorp, so the caller's record
            // is altered as well as the text being returned.
            if (app.sourceName.StartsWith("Anhydrous", StringComparison.OrdinalIgnoreCase)) app.Incorp = 2;
            return Lists.Data.SpreadMethodFertilizerStr[app.Incorp];
        }

        /// <summary>
        /// Same rule as the overload above, but for callers holding only a name and a code; the
        /// adjusted code comes back through the ref parameter. A null fertilizerName throws, since
        /// there is no try block.
        /// </summary>
        public string getDefaultIncorpCode(string fertilizerName, ref int code)
        {
            if (!Lists.Data.SpreadMethodFertilizerStr.ContainsKey(code)) code = 0;
            if (fertilizerName.StartsWith("Anhydrous", StringComparison.OrdinalIgnoreCase)) code = 2;
            return Lists.Data.SpreadMethodFertilizerStr[code];
        }

        public FertilizerApps getFertilizerApp(Guid farmID, Guid ID)
        {
            farmID = getFarmID(farmID);
            // The lookup matches on ID alone; the resolved farmID plays no part in it.
            FertilizerApps theApp = DataAccess.Data.FertilizerAppsList.Find(Item => Item.ID.Equals(ID));
            if (theApp == null)
            {
                // When nothing matches, a new record with ID Guid.Empty is returned instead of
                // null. Callers tell "not found" apart by checking for Guid.Empty.
                theApp = new FertilizerApps();
                theApp.ID = Guid.Empty;
            }
            return theApp;
        }

        public int getFertilizerApps()
        {
            // -1 means no active database, which is different from 0, an active database with no
            // applications.
            int count = -1;

            if (this.isDatabaseActive())
            {
                count = DataAccess.Data.FertilizerAppsList.Count;
            }

            return count;
        }
        /// <summary>
        /// Get all of the fertilizer apps
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="fieldID"></param>
        /// <param name="firstYear"></param>
        /// <param name="lastYear"></param>
        /// <returns></returns>
        public List<FertilizerApps> getFertilizerApps(Guid farmID, Guid fieldID, int firstYear, int lastYear)
        {
            // Unlike most methods here, this one has no try block, so any exception from
            // getMinMax, getFarmID or the filter reaches the caller.
            SnapMath.getMinMax(ref firstYear, ref lastYear);
            farmID = getFarmID(farmID);
            List<FertilizerApps> theApps = DataAccess.Data.FertilizerAppsList.FindAll(delegate(FertilizerApps f)
            {
                if (f.farmID.Equals(farmID))
                {
                    // Farm, field and the inclusive year range must all match. The rows are
                    // ordered by crop year before CalcApplicationRate.
                    if (f.fieldID.Equals(fieldID) && (f.CropYear >= firstYear) && (f.CropYear <= lastYear))
                    {
                        return true;
                    }
                }
                return false;
            }
            ).OrderBy(o => o.CropYear).ToList();

            return this.CalcApplicationRate(theApps);
        }

        /// <summary>
        /// Get all of the fertilzer apps for a list of fields
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="fieldIDs"></param>
        /// <param name="firstYear"></param>
        /// <param name="lastYear"></param>
        /// <returns></returns>
        public List<FertilizerApps> getFertilizerApps(Guid farmID, List<Guid> fieldIDs, int firstYear, int lastYear)
        {
            SnapMath.getMinMax(ref firstYear, ref lastYear);
            farmID = getFarmID(farmID);
            List<FertilizerApps> theApps = DataAccess.Data.FertilizerAppsList.FindAll(delegate(FertilizerApps f)
            {
                // Only field membership and the year range are tested; there is no farm condition.
                // IndexOf searches fieldIDs once per application, and a null fieldIDs throws to
                // the caller because there is no try block.
                if (fieldIDs.IndexOf(f.fieldID) >= 0 && (f.CropYear >= firstYear) && (f.CropYear <= lastYear))
                {
                    return true;
                }
                return false;
            }
            ).OrderBy(o => o.CropYear).ToList();

            return this.CalcApplicationRate(theApps);
        }

        /// <summary>
        /// Get the fertilizer application records
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="fieldID"></param>
        /// <param name="cropYear"></param>
        /// <returns></returns>
        public List<FertilizerApps> getFertilizerApps(Guid farmID, Guid fieldID,int cropYear)
        {
            String mtd = "getFertilizerApps(farmID, fieldID,cropYear)";
            List<FertilizerApps> theApps = new List<FertilizerApps>();
            farmID = getFarmID(farmID);
            try
            {
                // The nested ifs are equivalent to farm AND field AND year. The result keeps
                // stored order and is not sorted.
                theApps = DataAccess.Data.FertilizerAppsList.FindAll(delegate(FertilizerApps Item)
                {
                    if (Item.farmID.Equals(farmID))
                    {
                        if (Item.fieldID.Equals(fieldID))
                        {
                            return Item.CropYear.Equals(cropYear);
                        }
                    }
                    return false;
                }
                );
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Syslog.Log.WriteEntry(msg, className + mtd, Log.Error);
            } // try catch

            return this.CalcApplicationRate(theApps);
        }

        /// <summary>
        /// Get the fertilizer applications by source and year
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="cropYear"></param>
        /// <param name="sourceID"></param>
        /// <param name="seasonCode"></param>
        /// <returns></returns>
        public List<FertilizerApps> getFertilizerApps(Guid farmID, int cropYear, Guid sourceID, int seasonCode)
        {
            List<FertilizerApps> theApps = new List<FertilizerApps>();

            farmID = getFarmID(farmID);
            try
            {
                // All four conditions must hold. Season is matched by its numeric SeasonCode, not
                // by the Season text.
                theApps = DataAccess.Data.FertilizerAppsList.FindAll(delegate(FertilizerApps f)
                {
                    if (f.farmID.Equals(farmID))
                    {
                        if (f.sourceID.Equals(sourceID))
                        {
                            if (f.CropYear.Equals(cropYear))
                            {
                                return f.SeasonCode.Equals(seasonCode);
                            }
                        }
                    }
                   
                    return false;
                }
                );

            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                // This entry carries no className or method label, unlike most handlers in this
                // class.
                Syslog.Log.WriteEntry(msg, Log.Error);
            } // try catch


            return this.CalcApplicationRate(theApps);
        }

        /// <summary>
        /// Get the fertilizer apps by the superior field
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="fieldID"></param>
        /// <returns></returns>
        public List<FertilizerApps> getFertilizerApps(Guid farmID, Guid fieldID)
        {
            String mtd = "getFertilizerApps(farmID, fieldID)";
            List<FertilizerApps> theApps = new List<FertilizerApps>();
            farmID = getFarmID(farmID);

            // An empty field ID returns an empty list at once, skipping both the search and
            // CalcApplicationRate.
            if (fieldID.Equals(Guid.Empty))
            {
                return theApps;
            }

            try
            {
                // Matches on field alone; farm is not part of the filter.
                theApps = DataAccess.Data.FertilizerAppsList.FindAll(delegate(FertilizerApps Item)
                {
                    return Item.fieldID.Equals(fieldID);
                }
                ).OrderBy(o => o.CropYear).ToList(); // order by year
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Syslog.Log.WriteEntry(msg, className + mtd, Log.Error);
            } // try catch

            return this.CalcApplicationRate(theApps);
        }

        /// <summary>
        /// Get the fertilizer applications for a year
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="cropYear"></param>
        /// <returns></returns>
        public List<FertilizerApps> getFertilizerApps(Guid farmID, int cropYear)
        {
            String mtd = "getFertilizerApps(farmID, CropYear)";
            List<FertilizerApps> theApps = new List<FertilizerApps>();
            try
            {
                farmID = getFarmID(farmID);

                // Filters on crop year only. getFarmID runs inside the try here, so a failure in
                // it is also logged rather than thrown.
                theApps = DataAccess.Data.FertilizerAppsList.FindAll(Item => Item.CropYear.Equals(cropYear));
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Syslog.Log.WriteEntry(msg, className + mtd, Log.Error);
            } // try catch

            return this.CalcApplicationRate(theApps);

        }


        /// <summary>
        /// Get the fertilizer apps by field, source, year and season
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="fieldID"></param>
        /// <param name="sourceID"></param>
        /// <param name="cropYear"></param>
        /// <param name="seasonCode"></param>
        /// <returns></returns>
        public List<FertilizerApps> getFertilizerApps(Guid farmID, Guid fieldID, Guid sourceID, int cropYear, int seasonCode)
        {

            List<FertilizerApps> theApps = new List<FertilizerApps>();
            farmID = getFarmID(farmID);

            try
            {
                // The most specific lookup: farm, field, source, year and numeric season code must
                // all be equal.
                theApps = DataAccess.Data.FertilizerAppsList.FindAll(f => f.farmID.Equals(farmID) && f.fieldID.Equals(fieldID) 
                    && f.sourceID.Equals(sourceID) && f.CropYear.Equals(cropYear) && f.SeasonCode.Equals(seasonCode));
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Syslog.Log.WriteEntry(msg, Log.Error);
            } // try catch


            return this.CalcApplicationRate(theApps);

        }

        /// <summary>
        /// Get the fertilizer applications rows by crop year, source
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="fieldID"></param>
        /// <param name="cropYear"></param>
        /// <param name="season"></param>
        /// <param name="sourceName"></param>
        /// <returns></returns>
        public List<FertilizerApps> getFertilizerApps(Guid farmID, Guid fieldID, int cropYear, string season, string sourceName)
        {
            String mtd = "getFertilizerApps(farmID, fieldID,cropYear)";
            List<FertilizerApps> theApps = new List<FertilizerApps>();
            farmID = getFarmID(farmID);
            try
            {
                theApps = DataAccess.Data.FertilizerAppsList.FindAll(delegate(FertilizerApps f)
                {
                    if (f.farmID.Equals(farmID))
                    {
                        if (f.fieldID.Equals(fieldID))
                        {
                            // Season and source are compared as text ignoring case, so "spring"
                            // matches "Spring". A null Season or sourceName on a row of the same
                            // farm and field throws, and the catch leaves the result empty.
                            return f.CropYear.Equals(cropYear) && f.Season.Equals(season, StringComparison.OrdinalIgnoreCase) &&
                                f.sourceName.Equals(sourceName, StringComparison.OrdinalIgnoreCase);
                        }
                    }
                    return false;
                }).OrderBy(o => o.CropYear).ThenBy(o => o.SeasonCode).ToList();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Syslog.Log.WriteEntry(msg, className + mtd, Log.Error);
            } // try catch

            return this.CalcApplicationRate(theApps);
        }

        /// <summary>
        /// Gets fertilizer applications by source ID - regardless of year
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="sourceID"></param>
        /// <returns></returns>
        public List<FertilizerApps> getFertilizerAppsBySourceID(Guid farmID, Guid sourceID)
        {
            farmID = getFarmID(farmID);
            List<FertilizerApps> theApps = new List<FertilizerApps>();

            try
            {
                // Returns every application of one source for the farm across all years, in stored
                // order.
                theApps = DataAccess.Data.FertilizerAppsList.FindAll(f => f.farmID.Equals(farmID) && f.sourceID.Equals(sourceID));
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Syslog.Log.WriteEntry(ex.Message, "DAL:getFertilizerAppsBySourceID", Log.Error);

            } // try catch

            return CalcApplicationRate(theApps);
        }

        /// <summary>
        /// Gets applications by the sourceName. when lookfor equal flag is set to false, the items 
        /// not matching the supplied name are returned.
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="sourceName"></param>
        /// <param name="isEqual"></param>
        /// <returns></returns>
        public List<FertilizerApps> getFertilizerAppsBySourceName(Guid farmID, string sourceName, bool isEqual)
        {
            farmID = getFarmID(farmID);
            List<FertilizerApps> theApps = new List<FertilizerApps>();

            try
            {
                // isEqual picks between the rows whose source name matches, ignoring case, and all
                // other rows of the farm. Together the two branches split the farm's applications
                // into two disjoint sets.
                if (isEqual)
                {
                    theApps = DataAccess.Data.FertilizerAppsList.FindAll(f => f.farmID.Equals(farmID) && f.sourceName.Equals(sourceName, StringComparison.OrdinalIgnoreCase));
                }
                else
                {
                    theApps = DataAccess.Data.FertilizerAppsList.FindAll(f => f.farmID.Equals(farmID) && !f.sourceName.Equals(sourceName, StringComparison.OrdinalIgnoreCase));
                }

            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Syslog.Log.WriteEntry(ex.Message, "DAL:getFertilizerAppsBySourceName", Log.Error);

            } // try catch

            return CalcApplicationRate(theApps);
        }




        /// <summary>
        /// Intended to ensure that the nutrient is assigned to an event
        /// prior to removing it
        /// </summary>
        /// <param name="cropYear"></param>
        /// <returns></returns>
        public List<FertilizerApps> getFertilizerAppsNotInDailyLog(int cropYear)
        {
            // ToList copies the application list before filtering, so only the copy is searched.
            // An application is kept when no NutrientDailyLogXrefList entry has a nutrientAppID
            // equal to its ID. This is a nested search, so the cost is the number of applications
            // of the year times the number of cross-reference entries. There is no try block and
            // no farm condition.
            List<FertilizerApps> theApps = DataAccess.Data.FertilizerAppsList.ToList().FindAll(Item => Item.CropYear.Equals(cropYear) && DataAccess.Data.NutrientDailyLogXrefList.Find(f => f.nutrientAppID.Equals(Item.ID)) == null);

            // Rows left unlinked still go through CalcApplicationRate, as in the other application
            // queries.
            return CalcApplicationRate(theApps);
        }

        #endregion // Fertilizer Application Stuff
    }
}
