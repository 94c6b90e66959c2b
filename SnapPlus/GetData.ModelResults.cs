/*
 * Query helpers over the in-memory model result lists held by DataAccess.Data. Each helper filters
 * one list by farm, field, crop year, year range or nutrient value, and most sort by crop year.
 * The year-range queries and the field-list query catch any exception, log its message through
 * Syslog and return an empty list; the other queries let exceptions propagate. The single-record
 * getters for PI, LR and NM results first delete and save matching records whose cropYearID has no
 * entry in CropYearsList. They then return the first remaining record, or a fresh object whose ID
 * is Guid.Empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Logging;

namespace SnapPlus
{
    /// <summary>
    /// A singleton for accessing the data from everywhere
    /// without needing to store a copy and pass it around.
    /// It also provides access to frequently used requests.
    /// </summary>
    public partial class GetData : Abstract.AbstractSnapPlus
    {
        /// <summary>
        /// Returns the NM results of one field whose cropYear lies inside the inclusive range
        /// firstYear to lastYear, sorted ascending by cropYear, so a range of 3 to 5 keeps records
        /// with cropYear 3, 4 and 5.
        /// </summary>
        public List<ModelResultsNM> getModelResultsNM(Guid farmID, Guid fieldID, int firstYear, int lastYear)
        {
            string methodName = "getModelResultsNM(firstYear to lastYear)";
            List<ModelResultsNM> modelResults = new List<ModelResultsNM>();
            // getMinMax takes both bounds by reference, so the filter below compares against
            // whatever values it leaves in firstYear and lastYear.
            SnapMath.getMinMax(ref firstYear, ref lastYear);
            farmID = getFarmID(farmID);

            try
            {
                // A record is kept when its fieldID matches and firstYear <= cropYear <= lastYear;
                // both ends are inclusive.
                modelResults = (from o in DataAccess.Data.ModelResultsNMList.FindAll(Item =>
                                        Item.fieldID.Equals(fieldID) &&
                                        Item.cropYear >= firstYear && Item.cropYear <= lastYear)
                                orderby o.cropYear
                                select o).ToList();

            }
            catch (Exception ex)
            {
                // If the query throws, the assignment above never completes, so modelResults is
                // still the empty list created at the start and that is what the caller receives.
                string errMess = ex.Message;
                Syslog.Log.WriteEntry(errMess, className + methodName, Syslog.Log.Error);
            }
            return modelResults;
        }

        /// <summary>
        /// Collects NM results for one crop year across a set of fields. A record qualifies when
        /// its farmID equals the farm returned by getFarmID and its fieldID matches the ID of some
        /// entry in theFields. The output is grouped by fieldID, then by cropYear.
        /// </summary>
        public List<ModelResultsNM> getModelResultsNM(Guid farmID, int cropYear, List<Fields> theFields)
        {
            farmID = getFarmID(farmID);
            string methodName = "getModelResultsNM(fields list)";
            List<ModelResultsNM> modelResults = new List<ModelResultsNM>();
            try
            {
                // The delegate checks farm first, then year, and only then scans theFields
                // linearly, so the field lookup runs only for records that already match farm and
                // year; any exception in it is caught below and logged, and an empty list is
                // returned.
                modelResults = (from o in DataAccess.Data.ModelResultsNMList.FindAll(delegate (ModelResultsNM f)
                {
                    if (f.farmID.Equals(farmID))
                    {
                        if (f.cropYear.Equals(cropYear))
                        {
                            return theFields.Find(ff => ff.ID.Equals(f.fieldID)) != null;
                        }
                    }
                    return false;
                })
                                orderby o.fieldID, o.cropYear
                                select o).ToList();

            }
            catch (Exception ex)
            {
                string errMess = ex.Message;
                Syslog.Log.WriteEntry(errMess, className + methodName, Syslog.Log.Error);
            }
            return modelResults;
        }

        /// <summary>
        /// Same inclusive year-range query as the first NM overload, run over
        /// ModelResultsComplianceList; the == comparison on fieldID gives the same result as Equals
        /// for Guid values.
        /// </summary>
        public List<ModelResultsCompliance> getModelResultsCompliance(Guid farmID, Guid fieldID, int firstYear, int lastYear)
        {
            List<ModelResultsCompliance> modelResults = new List<ModelResultsCompliance>();
            SnapMath.getMinMax(ref firstYear, ref lastYear);
            farmID = getFarmID(farmID);

            try
            {
                modelResults = (
                    from o in DataAccess.Data.ModelResultsComplianceList.FindAll(item =>
                      item.fieldID == fieldID &&
                      item.cropYear >= firstYear && item.cropYear <= lastYear)
                    orderby o.cropYear
                    select o).ToList();
            }
            catch (Exception ex)
            {
                // On failure only the exception message is logged, and the empty list created at
                // the start is returned.
                string errMess = ex.Message;
                Syslog.Log.WriteEntry(errMess, Syslog.Log.Error);
            }
            return modelResults;
        }

        /// <summary>
        /// Inclusive year-range query over ModelResultsPIList for one field, sorted by cropYear;
        /// errors are logged under className plus methodName and yield an empty list.
        /// </summary>
        public List<ModelResultsPI> getModelResultsPI(Guid farmID, Guid fieldID, int firstYear, int lastYear)
        {
            string methodName = "getModelResultsPI(firstYear to lastYear)";
            List<ModelResultsPI> modelResults = new List<ModelResultsPI>();
            SnapMath.getMinMax(ref firstYear, ref lastYear);
            farmID = getFarmID(farmID);

            try
            {
                modelResults = (from o in DataAccess.Data.ModelResultsPIList.FindAll(Item =>
                                        Item.fieldID.Equals(fieldID) &&
                                        Item.cropYear >= firstYear && Item.cropYear <= lastYear)
                                orderby o.cropYear
                                select o).ToList();

            }
            catch (Exception ex)
            {
                string errMess = ex.Message;
                Syslog.Log.WriteEntry(errMess, className + methodName, Syslog.Log.Error);
            }
            return modelResults;
        }
        /// <summary>
        /// Inclusive year-range query over ModelResultsR2List for one field, sorted by cropYear,
        /// with the same logging and empty-list fallback on error.
        /// </summary>
        public List<ModelResultsR2> getModelResultsR2(Guid farmID, Guid fieldID, int firstYear, int lastYear)
        {
            string methodName = "getModelResultsR2(firstYear to lastYear)";
            List<ModelResultsR2> modelResults = new List<ModelResultsR2>();
            SnapMath.getMinMax(ref firstYear, ref lastYear);
            farmID = getFarmID(farmID);

            try
            {
                modelResults = (from o in DataAccess.Data.ModelResultsR2List.FindAll(Item =>
                                        Item.fieldID.Equals(fieldID) &&
                                        Item.cropYear >= firstYear && Item.cropYear <= lastYear)
                                orderby o.cropYear
                                select o).ToList();

            }
            catch (Exception ex)
            {
                string errMess = ex.Message;
                Syslog.Log.WriteEntry(errMess, className + methodName, Syslog.Log.Error);
            }
            return modelResults;
        }
        /// <summary>
        /// Inclusive year-range query over ModelResultsR2PTradeList for one field, sorted by
        /// cropYear, with the same logging and empty-list fallback on error.
        /// </summary>
        public List<ModelResultsR2PTrade> getModelResultsR2PTrade(Guid farmID, Guid fieldID, int firstYear, int lastYear)
        {
            string methodName = "getModelResultsR2PTrade(firstYear to lastYear)";
            List<ModelResultsR2PTrade> modelResults = new List<ModelResultsR2PTrade>();
            SnapMath.getMinMax(ref firstYear, ref lastYear);
            farmID = getFarmID(farmID);

            try
            {
                modelResults = (from o in DataAccess.Data.ModelResultsR2PTradeList.FindAll(Item =>
                        Item.fieldID.Equals(fieldID) &&
                        Item.cropYear >= firstYear && Item.cropYear <= lastYear)
                                orderby o.cropYear
                                select o).ToList();

            }
            catch (Exception ex)
            {
                string errMess = ex.Message;
                Syslog.Log.WriteEntry(errMess, className + methodName, Syslog.Log.Error);
            }
            return modelResults;
        }
        /// <summary>
        /// Filters NM results for one crop year and a set of fields against inclusive min/max bands
        /// for N, P2O5 and K2O. getNetRecs chooses between the NetRec values and the TotalNeeds
        /// values, and all six bounds must hold. Each stored value is negated before comparison. A
        /// NetRecN of -40 becomes 40 and passes a band of minN 0 to maxN 100, while a NetRecN of 40
        /// becomes -40 and fails it. The result keeps list order and is not sorted.
        /// </summary>
        public List<ModelResultsNM> getModelResultsNM(bool getNetRecs, List<Fields> theFields, int CropYear,
                                                        double minN, double maxN, double minP2O5, double maxP2O5,
                                                        double minK2O, double maxK2O)
        {
            List<ModelResultsNM> modelResults = new List<ModelResultsNM>();
            // When isDatabaseActive returns false, the method returns the empty list without
            // reading ModelResultsNMList.
            if (!isDatabaseActive())
                return modelResults;

            if (getNetRecs)
                modelResults = DataAccess.Data.ModelResultsNMList.FindAll(Item =>
                                        Item.cropYear.Equals(CropYear) &&
                                        theFields.Find(ff => ff.ID.Equals(Item.fieldID)) != null &&
                                        (-Item.NetRecN) >= minN && (-Item.NetRecN) <= maxN &&
                                        (-Item.NetRecP2O5) >= minP2O5 && (-Item.NetRecP2O5) <= maxP2O5 &&
                                        (-Item.NetRecK2O) >= minK2O && (-Item.NetRecK2O) <= maxK2O);
            else
                modelResults = DataAccess.Data.ModelResultsNMList.FindAll(Item =>
                                        Item.cropYear.Equals(CropYear) &&
                                        theFields.Find(ff => ff.ID.Equals(Item.fieldID)) != null &&
                                        (-Item.TotalNeedsN) >= minN && (-Item.TotalNeedsN) <= maxN &&
                                        (-Item.TotalNeedsP2O5) >= minP2O5 && (-Item.TotalNeedsP2O5) <= maxP2O5 &&
                                        (-Item.TotalNeedsK2O) >= minK2O && (-Item.TotalNeedsK2O) <= maxK2O);

            return modelResults;
        }

        /// <summary>
        /// Returns every LR result of the resolved farm whose Status equals the given string
        /// exactly (case-sensitive), sorted by cropYear.
        /// </summary>
        public List<ModelResultsLR> getAllModelResultsLR(Guid farmID, string status)
        {
            farmID = getFarmID(farmID);
            return (from o in DataAccess.Data.ModelResultsLRList.FindAll(f => f.farmID.Equals(farmID) && f.Status.Equals(status))
                    orderby o.cropYear
                    select o).ToList();
        }

        /// <summary>
        /// All PI results for the resolved farm across every field and year, sorted by cropYear.
        /// </summary>
        public List<ModelResultsPI> getAllModelResultsPI(Guid farmID)
        {
            farmID = getFarmID(farmID);
            return (from o in DataAccess.Data.ModelResultsPIList.FindAll(f => f.farmID.Equals(farmID))
                    orderby o.cropYear
                    select o).ToList();
        }

        /// <summary>
        /// All R2 results for the resolved farm across every field and year, sorted by cropYear.
        /// </summary>
        public List<ModelResultsR2> getAllModelResultsR2(Guid farmID)
        {
            farmID = getFarmID(farmID);
            return (from o in DataAccess.Data.ModelResultsR2List.FindAll(f => f.farmID.Equals(farmID))
                    orderby o.cropYear
                    select o).ToList();
        }

        /// <summary>
        /// Selects NM results of one crop year by comparing a single net recommendation with val.
        /// NPK 34 uses NetRecN, 35 uses NetRecP2O5 and 36 uses NetRecK2O. oper picks the
        /// comparison: 3 is ==, 0 is !=, 2 is &lt;=, 4 is &gt;=, 1 is &lt; and 5 is &gt;. Any other
        /// NPK or oper leaves the empty list, and the result is unsorted.
        /// </summary>
        public List<ModelResultsNM> getModelResultsNM(int cropYear, int oper, int NPK, double val)
        {
            List<ModelResultsNM> modelResults = new List<ModelResultsNM>();
            if (NPK.Equals(34))
            {
                // The oper checks are separate ifs rather than else-ifs, but each tests a
                // different value, so at most one assignment runs. The == and != forms compare
                // doubles exactly, so a stored 12.000001 does not equal a val of 12.
                if (oper.Equals(3))
                    modelResults = DataAccess.Data.ModelResultsNMList.FindAll(Item =>
                        Item.cropYear.Equals(cropYear) && Item.NetRecN == val);
                if (oper.Equals(0))
                    modelResults = DataAccess.Data.ModelResultsNMList.FindAll(Item =>
                        Item.cropYear.Equals(cropYear) && Item.NetRecN != val);
                // Only the two less-than forms (oper 2 and 1) also require the value to be above
                // -9999. With val 0, a NetRecN of -9999 or lower is left out even though it is
                // below 0, while >=, >, == and != apply no such floor.
                if (oper.Equals(2))
                    modelResults = DataAccess.Data.ModelResultsNMList.FindAll(Item =>
                        Item.cropYear.Equals(cropYear) && Item.NetRecN <= val && Item.NetRecN > -9999d);
                if (oper.Equals(4))
                    modelResults = DataAccess.Data.ModelResultsNMList.FindAll(Item =>
                        Item.cropYear.Equals(cropYear) && Item.NetRecN >= val);
                if (oper.Equals(1))
                    modelResults = DataAccess.Data.ModelResultsNMList.FindAll(Item =>
                        Item.cropYear.Equals(cropYear) && Item.NetRecN < val && Item.NetRecN > -9999d);
                if (oper.Equals(5))
                    modelResults = DataAccess.Data.ModelResultsNMList.FindAll(Item =>
                        Item.cropYear.Equals(cropYear) && Item.NetRecN > val);
            }
            else if (NPK.Equals(35))
            {
                // Same operator mapping and -9999 floor as the NetRecN branch, applied to
                // NetRecP2O5.
                if (oper.Equals(3))
                    modelResults = DataAccess.Data.ModelResultsNMList.FindAll(Item =>
                        Item.cropYear.Equals(cropYear) && Item.NetRecP2O5 == val);
                if (oper.Equals(0))
                    modelResults = DataAccess.Data.ModelResultsNMList.FindAll(Item =>
                        Item.cropYear.Equals(cropYear) && Item.NetRecP2O5 != val);
                if (oper.Equals(2))
                    modelResults = DataAccess.Data.ModelResultsNMList.FindAll(Item =>
                        Item.cropYear.Equals(cropYear) && Item.NetRecP2O5 <= val && Item.NetRecP2O5 > -9999d);
                if (oper.Equals(4))
                    modelResults = DataAccess.Data.ModelResultsNMList.FindAll(Item =>
                        Item.cropYear.Equals(cropYear) && Item.NetRecP2O5 >= val);
                if (oper.Equals(1))
                    modelResults = DataAccess.Data.ModelResultsNMList.FindAll(Item =>
                        Item.cropYear.Equals(cropYear) && Item.NetRecP2O5 < val && Item.NetRecP2O5 > -9999d);
                if (oper.Equals(5))
                    modelResults = DataAccess.Data.ModelResultsNMList.FindAll(Item =>
                        Item.cropYear.Equals(cropYear) && Item.NetRecP2O5 > val);
            }
            else if (NPK.Equals(36))
            {
                // Same operator mapping and -9999 floor as the NetRecN branch, applied to
                // NetRecK2O.
                if (oper.Equals(3))
                    modelResults = DataAccess.Data.ModelResultsNMList.FindAll(Item =>
                            Item.cropYear.Equals(cropYear) && Item.NetRecK2O == val);
                if (oper.Equals(0))
                    modelResults = DataAccess.Data.ModelResultsNMList.FindAll(Item =>
                            Item.cropYear.Equals(cropYear) && Item.NetRecK2O != val);
                if (oper.Equals(2))
                    modelResults = DataAccess.Data.ModelResultsNMList.FindAll(Item =>
                            Item.cropYear.Equals(cropYear) && Item.NetRecK2O <= val && Item.NetRecK2O > -9999d);
                if (oper.Equals(4))
                    modelResults = DataAccess.Data.ModelResultsNMList.FindAll(Item =>
                            Item.cropYear.Equals(cropYear) && Item.NetRecK2O >= val);
                if (oper.Equals(1))
                    modelResults = DataAccess.Data.ModelResultsNMList.FindAll(Item =>
                            Item.cropYear.Equals(cropYear) && Item.NetRecK2O < val && Item.NetRecK2O > -9999d);
                if (oper.Equals(5))
                    modelResults = DataAccess.Data.ModelResultsNMList.FindAll(Item =>
                            Item.cropYear.Equals(cropYear) && Item.NetRecK2O > val);
            }
            return modelResults;
        }
        /// <summary>
        /// Returns the single PI result for one farm, field and crop year. Matching records whose
        /// cropYearID has no entry in CropYearsList are deleted and saved before the result is
        /// chosen, so calling this getter can change stored data. With three matches of which one
        /// is orphaned, that one is deleted and the first of the other two is returned. If none
        /// remain, callers get a new object whose ID is Guid.Empty rather than null.
        /// </summary>
        public ModelResultsPI getModelResultsPI(Guid farmID, Guid fieldID, int cropYear)
        {
            farmID = getFarmID(farmID);
            ModelResultsPI ModelResult = new ModelResultsPI();
            ModelResult.ID = Guid.Empty;
            List<ModelResultsPI> modelResults = DataAccess.Data.ModelResultsPIList.FindAll(item =>
                                                    item.farmID.Equals(farmID) &&
                                                    item.fieldID.Equals(fieldID) &&
                                                    item.cropYear.Equals(cropYear));

            //find records where deleted CropYear
            List<ModelResultsPI> records2Del = new List<ModelResultsPI>();
            // Walking from the end lets RemoveAt(ii) drop an entry without shifting the indices
            // still to be visited; moving forward would skip the element that follows each
            // removal.
            for (int ii = modelResults.Count - 1; ii >= 0; ii--) // go backwards to make it easier to remove
            {
                ModelResultsPI mr = modelResults[ii];
                if  (DataAccess.Data.CropYearsList.Find(f => f.ID.Equals(mr.cropYearID)) == null)
                {   // match not found
                    modelResults.RemoveAt(ii); 
                    records2Del.Add(mr);
                }
            }
            // Delete and Save(false) run only when at least one orphan was found, so an ordinary
            // lookup writes nothing.
            if (records2Del.Count > 0)
            {
                DataAccess.Data.Delete(records2Del);
                DataAccess.Data.Save(false);
            }

            // When several valid records match, the first in list order is returned, since no
            // sorting is applied.
            if (modelResults.Count > 0)
                ModelResult = modelResults[0];
            return ModelResult;
        }

        /// <summary>
        /// Returns all PI results for one field across every year, unsorted and without the orphan
        /// cleanup; an empty fieldID returns an empty list before any query.
        /// </summary>
        public List<ModelResultsPI> getModelResultsPI(Guid farmID, Guid fieldID)
        {
            farmID = getFarmID(farmID);
            List<ModelResultsPI> modelResults = new List<ModelResultsPI>();
            if (fieldID.Equals(Guid.Empty))
                return modelResults;
            modelResults = DataAccess.Data.ModelResultsPIList.FindAll(Item =>
                                        Item.fieldID.Equals(fieldID));
            return modelResults;
        }

        /// <summary>
        /// LR counterpart of the single-record PI getter, with the same farm, field and year
        /// filter, the same deletion of records whose cropYearID is absent from CropYearsList, and
        /// the same Guid.Empty fallback when none remain.
        /// </summary>
        public ModelResultsLR getModelResultsLR(Guid farmID, Guid fieldID, int cropYear)
        {
            farmID = getFarmID(farmID);
            ModelResultsLR ModelResult = new ModelResultsLR();
            ModelResult.ID = Guid.Empty;
            List<ModelResultsLR> modelResults = DataAccess.Data.ModelResultsLRList.FindAll(item =>
                                                    item.farmID.Equals(farmID) &&
                                                    item.fieldID.Equals(fieldID) &&
                                                    item.cropYear.Equals(cropYear));

            //find records where deleted CropYear
            List<ModelResultsLR> records2Del = new List<ModelResultsLR>();
            // Reverse traversal keeps the unvisited indices stable while entries are removed.
            for (int ii = modelResults.Count - 1; ii >= 0; ii--) // go backwards to make it easier to remove
            {
                ModelResultsLR mr = modelResults[ii];
                if (DataAccess.Data.CropYearsList.Find(f => f.ID.Equals(mr.cropYearID)) == null)
                {   // match not found
                    modelResults.RemoveAt(ii);
                    records2Del.Add(mr);
                }
            }
            // Only a non-empty purge triggers Delete and Save(false).
            if (records2Del.Count > 0)
            {
                DataAccess.Data.Delete(records2Del);
                DataAccess.Data.Save(false);
            }

            // The first remaining match in list order wins; otherwise the Guid.Empty placeholder
            // created above is returned.
            if (modelResults.Count > 0)
                ModelResult = modelResults[0];
            return ModelResult;
        }

        /// <summary>
        /// All LR results for one field, unsorted; an empty fieldID returns an empty list before
        /// getFarmID is called.
        /// </summary>
        public List<ModelResultsLR> getModelResultsLR(Guid farmID, Guid fieldID)
        {
            List<ModelResultsLR> modelResults = new List<ModelResultsLR>();
            if (fieldID.Equals(Guid.Empty))
                return modelResults;
            farmID = getFarmID(farmID);
            modelResults = DataAccess.Data.ModelResultsLRList.FindAll(Item =>
                                        Item.fieldID.Equals(fieldID));
            return modelResults;
        }

        /// <summary>
        /// Returns every LR record matching farm, field and crop year, without the orphan deletion
        /// done by getModelResultsLR. All returned records share one cropYear and LINQ ordering is
        /// stable, so the orderby keeps them in list order.
        /// </summary>
        public List<ModelResultsLR> getModelResultsLRList(Guid farmID, Guid fieldID, int cropYear)
        {
            farmID = getFarmID(farmID);
            return (from o in DataAccess.Data.ModelResultsLRList.FindAll(f =>
                   f.farmID.Equals(farmID) &&
                   f.fieldID.Equals(fieldID) &&
                   f.cropYear.Equals(cropYear))
                    orderby o.cropYear
                    select o).ToList();
        }

        /// <summary>
        /// NM counterpart of the single-record getters, with the same orphan deletion, Save(false)
        /// and Guid.Empty fallback.
        /// </summary>
        public ModelResultsNM getModelResultsNM(Guid farmID, Guid fieldID, int cropYear)
        {
            farmID = getFarmID(farmID);
            ModelResultsNM ModelResult = new ModelResultsNM();
            ModelResult.ID = Guid.Empty;
            List<ModelResultsNM> modelResults = DataAccess.Data.ModelResultsNMList.FindAll(item =>
                                                    item.farmID.Equals(farmID) &&
                                                    item.fieldID.Equals(fieldID) &&
                                                    item.cropYear.Equals(cropYear));

            //find records where deleted CropYear
            List<ModelResultsNM> records2Del = new List<ModelResultsNM>();
            // Reverse traversal keeps the unvisited indices stable while orphaned entries are
            // removed.
            for (int ii = modelResults.Count - 1; ii >= 0; ii--) // go backwards to make it easier to remove
            {
                ModelResultsNM mr = modelResults[ii];
                if (DataAccess.Data.CropYearsList.Find(f => f.ID.Equals(mr.cropYearID)) == null)
                {   // match not found
                    modelResults.RemoveAt(ii);
                    records2Del.Add(mr);
                }
            }
            // Deletion and saving happen only when some matched record's cropYearID was not found
            // in CropYearsList.
            if (records2Del.Count > 0)
            {
                DataAccess.Data.Delete(records2Del);
                DataAccess.Data.Save(false);
            }

            // The first surviving record in list order is returned when several match.
            if (modelResults.Count > 0)
                ModelResult = modelResults[0];
            return ModelResult;
        }

        /// <summary>
        /// All NM results for one field across every year, unsorted; an empty fieldID skips the
        /// query and yields an empty list.
        /// </summary>
        public List<ModelResultsNM> getModelResultsNM(Guid farmID, Guid fieldID)
        {
            List<ModelResultsNM> modelResults = new List<ModelResultsNM>();
            farmID = getFarmID(farmID);
            if (!fieldID.Equals(Guid.Empty))
                modelResults = DataAccess.Data.ModelResultsNMList.FindAll(Item =>
                                                    Item.fieldID.Equals(fieldID));
            return modelResults;
        }
    }
}
