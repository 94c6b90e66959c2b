/*
 * Converts older field records into three new lists. Each record with non-default client, farm and
 * field IDs gives one Fields row and one FieldRestrictions row, and sub-farm name entries are
 * collected alongside. Field names are trimmed and repeats are marked, sub-farm names are
 * capitalised and listed once, county text loses its state prefix, and slope and soil values are
 * copied across. A restriction row's SWQMA flag can be derived from the slope length to water. Its
 * flags then decide whether the field is marked as having restriction features.
 */
using SnapPlus;
using SnapPlus.BasicDAL;
using SnapPlus.SnapPlusV1DAL;
using System;
using System.Collections.Generic;

namespace FF2TOSQLite.XRef
{
    class xref_Fields
    {
        public xref_Fields()
        {
        }
        ~xref_Fields()
        {
            GC.SuppressFinalize(this);
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// isCafo decides whether the CAFO SWQMA flag copies the SWQMA value or stays false. All
        /// three out lists are built fresh on each call, and the caller's records are changed in
        /// place (field name and county).
        /// </summary>
        public bool GetInsertObjList(bool isCafo, List<SnapFields> dbObjList, out List<Fields> dbObjs, out List<FieldRestrictions> dbObjsRest, out List<SubFarmNames> dbObjsSubFarmNames)
        {
            String zeroGUID = new Guid().ToString();
            dbObjs = new List<Fields>();
            dbObjsRest = new List<FieldRestrictions>();
            dbObjsSubFarmNames = new List<SubFarmNames>();
            List<String> subFarmNames = new List<String>();
            List<String> fieldNames = new List<String>();
            // Set once per call, so only one blank sub-farm entry is produced. It carries the farm
            // ID of the first kept record, even when the input spans several farms.
            bool isDefaultPreset = false;
            foreach (SnapFields v1 in dbObjList)
            {
                if (!v1.clientID.Equals(zeroGUID) && !v1.farmID.Equals(zeroGUID) && !v1.fieldID.Equals(zeroGUID))
                {
                    String tempName = v1.fieldName.Trim();
                    // Duplicates are found by comparing trimmed names across the whole input,
                    // regardless of farm. The list stores the unmarked name, so three fields named
                    // "North" become "North", "North (dup)" and "North (dup)".
                    if (fieldNames.IndexOf(tempName) >= 0)
                    {
                        v1.fieldName = v1.fieldName + " (dup)";
                    }
                    fieldNames.Add(tempName);

                    Fields dbObj = new Fields();
                    dbObj.ID = new Guid(v1.fieldID);
                    dbObj.farmID = new Guid(v1.farmID);
                    dbObj.Name = v1.fieldName.Trim();
                    if (!isDefaultPreset)
                    {
                        SubFarmNames dbObjSubFarmName = new SubFarmNames();
                        // The blank entry takes the default Guid as its ID; the named entries
                        // created below set no ID here.
                        dbObjSubFarmName.ID = new Guid();
                        dbObjSubFarmName.farmID = dbObj.farmID;
                        dbObjSubFarmName.Name = "";
                        dbObjsSubFarmNames.Add(dbObjSubFarmName);
                        isDefaultPreset = true;
                    }
                    String trimmedName = v1.fieldSubfarmName.Trim();
                    String subFarmName = "";
                    if (trimmedName.Length > 0)
                    {
                        // Only the first character is upper-cased, so " east barn " becomes "East
                        // barn". The list check below is case-sensitive, so "East Barn" and "East
                        // barn" stay separate. The list is shared by all farms, so a name already
                        // listed for one farm gets no new entry for another.
                        subFarmName = char.ToUpper(trimmedName[0]) + trimmedName.Substring(1);
                    }
                    if (subFarmName.Length > 0)
                    {
                        int thePresetIDX = subFarmNames.IndexOf(subFarmName);
                        if (thePresetIDX<0)
                        {
                            SubFarmNames dbObjSubFarmName = new SubFarmNames();
                            dbObjSubFarmName.farmID = dbObj.farmID;
                            dbObjSubFarmName.Name = subFarmName;
                            dbObjsSubFarmNames.Add(dbObjSubFarmName);
                            subFarmNames.Add(subFarmName);
                            thePresetIDX = subFarmNames.Count - 1;
                        }
                        dbObj.subFarmName = subFarmNames[thePresetIDX];
                    }
                    else
                    {
                        dbObj.subFarmName = "";
                    }
                    dbObj.FsaTract = v1.fieldFsaTract;
                    dbObj.FsaField = v1.fieldFsaField;
                    // Strips the state prefix from the caller's record as well; the state
                    // abbreviation is then fixed.
                    if (v1.fieldCounty.Contains("WI-"))
                    {
                        v1.fieldCounty = v1.fieldCounty.Replace("WI-", "");
                    }
                    dbObj.County = v1.fieldCounty;
                    dbObj.StateAbbr = "WI";
                    dbObj.Acres = v1.fieldSize;
                    // Only the first slope and its length are carried over. The Ag soil fields
                    // repeat the same symbol and name.
                    dbObj.Slope = v1.fieldSlope1;
                    dbObj.SlopeLength = v1.fieldSlope1Length;
                    dbObj.SlopeToWater = v1.fieldSlopeToWater;
                    dbObj.SlopeLengthToWater = v1.fieldSlopeLengthToWater;
                    dbObj.SoilSymbol = v1.fieldSoilSymbol;
                    dbObj.SoilSeries = v1.fieldSoilName;
                    dbObj.SoilSymbolAg = v1.fieldSoilSymbol;
                    dbObj.SoilSeriesAg = v1.fieldSoilName;
                    dbObj.Notes = v1.fieldNotes;
                    dbObj.DistToHomeBase = v1.fieldDistToHomeBase;
                    dbObj.SoilHydroCode = v1.fieldSoilHydroCode;
                    // These two values are not taken from the source record; both are set to -1.
                    dbObj.DistToWaterFeet = -1;
                    dbObj.SlopeToWaterPercent = -1;
                    dbObjs.Add(dbObj);

                    FieldRestrictions dbObjRest = new FieldRestrictions();
                    dbObjRest.ID = Guid.NewGuid();
                    dbObjRest.farmID = dbObj.farmID;
                    dbObjRest.fieldID = dbObj.ID;
                    dbObjRest.FracBedrock = v1.fieldFracBedrock;
                    dbObjRest.LocalProhibition = v1.fieldLocalProhibition;
                    dbObjRest.NRestriction = v1.fieldNRestriction;
                    dbObjRest.NRestrictionSoilSymbol = v1.fieldNRestrictionSoilSymbol;
                    dbObjRest.OtherConduit = v1.fieldOtherConduit;
                    dbObjRest.RestrictionExplanations = v1.fieldRestrictionExplanations;
                    dbObjRest.RestrictionProblems= v1.fieldRestrictionProblems;
                    dbObjRest.Sinkhole = v1.fieldSinkhole;
                    dbObjRest.SWQMA = v1.fieldSWQMA;
                    dbObjRest.Well200 = v1.fieldWell200;
                    dbObjRest.Well50 = v1.fieldWell50;
                    dbObjRest.WinterSlope = v1.fieldWinterSlope;
                    // An unset SWQMA flag becomes true only when the slope length to water passes
                    // isInSWQMA and fails notInSWQMA. A flag that is already set is kept.
                    if (!dbObjRest.SWQMA)
                    {
                        bool is2 = SnapPlus.Utility.Lists.Data.isInSWQMA(dbObj.SlopeLengthToWater);
                        bool isnt = SnapPlus.Utility.Lists.Data.notInSWQMA(dbObj.SlopeLengthToWater);
                        if (is2 && !isnt)
                        {
                            dbObjRest.SWQMA = true;
                        }
                    }
                    // Uses the SWQMA value after the derivation above, so a derived true also sets
                    // the CAFO flag when isCafo is true.
                    if (isCafo)
                    {
                        dbObjRest.CafoSWQMA = dbObjRest.SWQMA;
                    }
                    else
                    {
                        dbObjRest.CafoSWQMA = false;
                    }
                    dbObjsRest.Add(dbObjRest);
                    // Gives "yes" when the N restriction text is non-empty or any of the eight
                    // flags is set, and an empty string otherwise. The explanation and problem
                    // texts and the CAFO flag play no part.
                    dbObj.RestrictionFeatures = ((dbObjRest.NRestriction.Length > 0) || (dbObjRest.FracBedrock) || (dbObjRest.LocalProhibition) || (dbObjRest.OtherConduit) || (dbObjRest.Sinkhole) || (dbObjRest.SWQMA) || (dbObjRest.Well200) || (dbObjRest.Well50) || (dbObjRest.WinterSlope)) ? "yes" : "";
                }
            }
            return true;
        }
    }
}
