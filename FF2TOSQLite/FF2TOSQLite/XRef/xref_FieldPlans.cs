/*
 * Converts older field-plan records into new FieldPlans rows. A record is kept only when its
 * client, farm and field IDs differ from the default Guid string and its plan year is positive.
 * For each kept record, the start year comes from the matching field record, and that year is then
 * used to find the rotation length among the season records. Erosion and practice values are
 * copied across. When a field record with the same field ID exists, the soil values are replaced
 * by lookups on state, county, soil symbol and soil name.
 */
using SnapPlus.Abstract;
using SnapPlus.BasicDAL;
using SnapPlus.SnapPlusV1DAL;
using System;
using System.Collections.Generic;

namespace FF2TOSQLite.XRef
{
    class xref_FieldPlans : AbstractSnapPlus
    {
        public xref_FieldPlans()
        {
        }
        ~xref_FieldPlans()
        {
            GC.SuppressFinalize(this);
        }

        public new void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Narrows the season list one key at a time: farm ID, then field ID, then the plan year.
        /// It returns the planRotationLength of the first record left, or 0 when none matches. All
        /// comparisons are exact equality.
        /// </summary>
        int getRotationLength(List<SnapSeasons> seasonObjList, SnapFieldPlans dbObj)
        {
            List<SnapSeasons> tempObjList;

            tempObjList = seasonObjList.FindAll(Source => Source.farmID.Equals(dbObj.farmID));
            tempObjList = tempObjList.FindAll(Source => Source.fieldID.Equals(dbObj.fieldID));
            tempObjList = tempObjList.FindAll(Source => Source.seasonYear.Equals(dbObj.planYear));
            if (tempObjList.Count>0)
            {
                return tempObjList[0].planRotationLength;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Returns the fieldPlanYear of the first field record with the plan's farm ID and field
        /// ID, or 0 when there is none.
        /// </summary>
        int getRotationStart(List<SnapFields> fieldsObjList, SnapFieldPlans dbObj)
        {
            List<SnapFields> tempObjList;

            tempObjList = fieldsObjList.FindAll(Source => Source.farmID.Equals(dbObj.farmID));
            tempObjList = tempObjList.FindAll(Source => Source.fieldID.Equals(dbObj.fieldID));
            if (tempObjList.Count > 0)
            {
                return tempObjList[0].fieldPlanYear;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Returns the index of the first field record whose fieldID exactly equals theID, or -1
        /// when none matches; the farm ID is not compared.
        /// </summary>
        int IndexOfSnapFields(String theID, List<SnapFields> theSnapFieldsList)
        {
            return theSnapFieldsList.FindIndex(Source => Source.fieldID.Equals(theID));
        }

        public bool GetInsertObjList(List<SnapFieldPlans> dbObjList, List<SnapFields> fieldObjList, List<SnapSeasons> seasonObjList, List<String> V2FieldIDs, out List<FieldPlans> dbObjs)
        {
            String zeroGUID = new Guid().ToString();
            dbObjs = new List<FieldPlans>();
            foreach (SnapFieldPlans v1 in dbObjList)
            {
                // Records failing any of these checks are skipped without notice. A kept ID that
                // is not valid GUID text makes the Guid constructor below throw FormatException,
                // which ends the whole conversion.
                if ((!v1.clientID.Equals(zeroGUID)) && (!v1.farmID.Equals(zeroGUID)) && (!v1.fieldID.Equals(zeroGUID)) && v1.planYear > 0)
                {
                    FieldPlans dbObj = new FieldPlans();
                    dbObj.fieldID = new Guid(v1.fieldID);
                    dbObj.farmID = new Guid(v1.farmID);
                    dbObj.IsActive = true;
                    dbObj.StartYear = getRotationStart(fieldObjList, v1);
                    dbObj.PBalStartYear = dbObj.StartYear;
                    // Overwrites the caller's planYear with the field's start year before the
                    // rotation lookup. The length therefore comes from the season record of the
                    // start year, not the original plan year: a plan on a field whose
                    // fieldPlanYear is two years earlier reads that earlier season's length. A
                    // field with no record gives 0 for both values.
                    v1.planYear = dbObj.StartYear;
                    dbObj.RotationLength = getRotationLength(seasonObjList, v1);

                    dbObj.ConsSoilLoss = v1.fieldplanConsSoilLoss;
                    dbObj.SoilT = v1.fieldplanSoilT;
                    dbObj.SedDeliveryTotal = v1.fieldplanSedDelAve;
                    dbObj.STIR = v1.fieldplanSTIR;
                    dbObj.SCI = v1.fieldplanSCI;
                    dbObj.Contour = v1.fieldplanContoured;
                    dbObj.FilterStrip = v1.fieldplanFilterstrip;
                    dbObj.Tiled = v1.fieldplanTiled;

                    //Balances calced in V2
                    dbObj.CFactor = -9999;
                    dbObj.AvgPI = -9999;
                    dbObj.AvgParticulatePI = -9999;
                    dbObj.AvgSolublePI = -9999;
                    dbObj.AvgFrozenSolublePI = -9999;
                    dbObj.AvgNonFrozenSolublePI = -9999;
                    dbObj.AvgSoilSolublePI = -9999;
                    dbObj.BalK2O = -9999;
                    dbObj.BalP2O5 = -9999;
                    dbObj.BalReqTestP2O5 = "";
                    dbObj.BalTargetP2O5 = -9999;
                    dbObj.FertAppsK2O = -9999;
                    dbObj.FertAppsP2O5 = -9999;
                    dbObj.ManureAppsK2O = -9999;
                    dbObj.ManureAppsP2O5 = -9999;
                    dbObj.RemovalK2O = -9999;
                    dbObj.RemovalP2O5 = -9999;
                    // Matches on field ID alone. When no field record is found, SoilT keeps the
                    // value copied from the plan, and SoilK and SoilTexture are left unset.
                    SnapFields sf = fieldObjList.Find(Item => Item.fieldID.Equals(v1.fieldID));
                    if (!(sf==null))
                    {
                        String theState = "WI";
                        // The state is fixed, and the county text drops its state prefix, so a
                        // county stored as "WI-Adams" is looked up as "Adams".
                        String theCounty = sf.fieldCounty.Replace("WI-", "");
                        String theSymbol = sf.fieldSoilSymbol;
                        String theSeries = sf.fieldSoilName;
                        // Replaces the SoilT copied from the plan record above.
                        dbObj.SoilT = SnapPlus.GetLookup.Data.getR2SoilT(theState, theCounty, theSymbol, theSeries);
                        dbObj.SoilK = SnapPlus.GetLookup.Data.getR2SoilK(theState, theCounty, theSymbol, theSeries);
                        dbObj.SoilTexture = SnapPlus.GetLookup.Data.getR2SoilTexture(theState, theCounty, theSymbol, theSeries);
                    }
                    dbObjs.Add(dbObj);
                }
            }
            // The only return value is true; any failure surfaces as an exception instead.
            return true;
        }
    }
}
