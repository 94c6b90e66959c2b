/*
 * Converts legacy nutrient-storage records into three insert lists: one nutrient source row per
 * kept record, one shared name entry per distinct storage name, and one manure analysis row per
 * source. Each kept record is matched by trimmed, case-insensitive name to a name entry, so the
 * same storage across several plan years shares one name ID. Nutrient values come from the record
 * unless they equal the pre-2013 lookup defaults, in which case the 2013 defaults can replace
 * them. Problems go to Syslog, and some also set HasProblem and are appended to Log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.BasicDAL;
using Source = SnapPlus.SnapPlusV1DAL.SnapNutrientStorage;

namespace FF2TOSQLite.XRef
{
    /// <summary>
    /// HasProblem and Log, written throughout the conversion, are not declared here and come from
    /// abstract_xRef.
    /// </summary>
    class xref_NutrientSources : abstract_xRef
    {
        public xref_NutrientSources()
        {
        }

        // destructor
        ~xref_NutrientSources()
        {
            GC.SuppressFinalize(this);
        }

        // Dispose implementation
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns the index of the first name entry whose Name equals name exactly
        /// (case-sensitive), or -1 when none does; the loop below uses its own case-insensitive
        /// search.
        /// </summary>
        private int getIndexOfSource(List<NutrientNames> dbObjsNames, string name)
        {
            return dbObjsNames.FindIndex(Source => Source.Name.Equals(name));
        }

        // convert source list to insert objects
        public bool GetInsertObjList(List<Source> dbObjList, out List<NutrientSources> dbObjs, out List<NutrientNames> dbObjsNames, out List<ManureAnalysis> dbObjsAnalysis)
        {
            // String form of a default-constructed Guid, compared against the record's client,
            // farm and storage IDs to spot records without a real ID.
            string ignoreID = new Guid().ToString();
            dbObjs = new List<NutrientSources>();
            dbObjsAnalysis = new List<ManureAnalysis>();

            // Splits analysis dates written as month/day/year.
            char[] splitter = { '/' };
            List<string> analysisValues = new List<string>();

            // Source IDs already emitted, used to catch a repeated source ID across records.
            List<Guid> dbObjIDs = new List<Guid>();
            // Name IDs already emitted, used to catch a repeated ID among newly created name
            // entries.
            List<Guid> dbObjIDs2 = new List<Guid>();

            // Set on the first nutrient-type conflict so the explanatory header line is written to
            // Log only once.
            bool hasErrors = false;

            // get all names
            dbObjsNames = new List<NutrientNames>();

            // find use year
            int plusVersionYear = SnapPlus.GetLookup.Data.A2809_VersionYear;

            {
                foreach (Source v1 in dbObjList)
                {
                    // Records with a default client or farm ID, an empty storage name or a plan
                    // year of zero or less are skipped without any log entry.
                    if (!v1.clientID.Equals(ignoreID) && !v1.farmID.Equals(ignoreID) && !v1.storageName.Equals("") && (v1.planYear > 0))
                    {
                        // The Guid string constructor throws on a null or malformed storageID,
                        // which would abort the whole conversion.
                        Guid xgid = new Guid(v1.storageID);
                        if (v1.storageID.Equals(ignoreID))
                        {
                            xgid = Guid.Empty;
                        }
                        // A record whose storage ID is the default Guid is logged and flagged but
                        // produces no source, name or analysis row.
                        if (xgid.Equals(Guid.Empty))
                        {
                            string txt = "Empty Nutrient Source ID: " + v1.storageName + "  Group=" + v1.storageNutrientType + "  Year=" + v1.planYear.ToString();
                            SnapPlus.Logging.Syslog.Log.WriteEntry(txt, SnapPlus.Logging.Syslog.Log.Warning);
                            HasProblem = true;
                            Log += "\t" + txt + System.Environment.NewLine;
                        }
                        else
                        {
                            // Trimming before the search makes "Pit A " and "pit a" resolve to the
                            // same name entry.
                            v1.storageName = v1.storageName.Trim();
                            int indexOfSource = dbObjsNames.FindIndex(Item => Item.Name.Equals(v1.storageName, StringComparison.OrdinalIgnoreCase));
                            NutrientSources dbObj = new NutrientSources();

                            dbObj.ID = xgid;
                            dbObj.farmID = new Guid(v1.farmID);
                            dbObj.CropYear = v1.planYear;
                            dbObj.nutrientName = v1.storageName.Trim();

                            dbObj.nutrientType = v1.storageNutrientType.Trim();

                            // Biosolids are recognised only by this exact prefix at the start of
                            // the type and are later exempt from the manure default lookups.
                            bool isBiosolids = (dbObj.nutrientType.IndexOf("Biosolid, ") == 0);

                            // "Dairy, liquid" always becomes "Dairy, slurry"; "Other, liquid" does
                            // so only when the name contains "Slurry" in any case, e.g. "East
                            // slurry pit".
                            if (dbObj.nutrientType.Equals("Dairy, liquid"))
                            {
                                dbObj.nutrientType = "Dairy, slurry";
                            }
                            else if (dbObj.nutrientType.Equals("Other, liquid"))
                            {
                                if (dbObj.nutrientName.IndexOf("Slurry", StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    dbObj.nutrientType = "Dairy, slurry";
                                }
                            }

                            // A repeated source ID is logged and replaced with a new GUID without
                            // setting HasProblem; the analysis row below picks up the replacement
                            // ID.
                            if (dbObjIDs.IndexOf(dbObj.ID) >= 0)
                            {
                                string txt = "Duplicate Nutrient Source ID: " + dbObj.nutrientName + "  Group=" + dbObj.nutrientType + "  Year=" + dbObj.CropYear.ToString();
                                SnapPlus.Logging.Syslog.Log.WriteEntry(txt + "  " + dbObj.ID.ToString(), SnapPlus.Logging.Syslog.Log.Warning);
                                dbObj.ID = System.Guid.NewGuid();
                            }

                            // tN2 (incorporated) and tN3 (injected) both start from the record's
                            // incorporated value until the 2013 lookup or the grazing rule
                            // overrides them.
                            double tDM = v1.storageDM;
                            double tN1 = v1.storageAvailN;
                            double tN2 = v1.storageAvailNIncorp;
                            double tN3 = v1.storageAvailNIncorp;
                            double tP = v1.storageAvailP;
                            double tK = v1.storageAvailK;
                            double tS = v1.storageS;

                            // My logic is to check the old Lookup (:.SGNutrientValuesLookupStatic or ManureNutrientList) first, and live with the results.

                            SnapPlus.LookupDAL.MiscData_ManureNutrient tList_04 = SnapPlus.LookupDataAccess.Data.MiscData_ManureNutrientList.Find(Item => Item.ManureGroup.Equals(v1.storageNutrientType, StringComparison.OrdinalIgnoreCase));
                            // The ", graz" marker must appear after the first character, so a type
                            // starting with it would not count as grazing.
                            bool isGrazeGroup = (dbObj.nutrientType.IndexOf(", graz") > 0);
                            bool isOld = true;

                            if (!isGrazeGroup)
                            {
                                // isOld is true only when the record's values exactly equal the
                                // pre-2013 defaults for its original, unmapped type; any edited
                                // value keeps the record's own numbers.
                                isOld = (tList_04 != null && v1.storageAvailN.Equals(tList_04.N_UnincorpAvail1) && v1.storageAvailNIncorp.Equals(tList_04.N_IncorpAvail1) && v1.storageAvailP.Equals(tList_04.P2O5_UnincorpAvail1) && v1.storageAvailK.Equals(tList_04.K2O_UnincorpAvail1) && v1.storageDM.Equals(tList_04.pctDryMatter));
                            }
                            else
                            {
                                // Grazing groups leave incorporated N out of the comparison and
                                // zero it on the input record; tN2 and tN3 already hold their
                                // copies.
                                isOld = (tList_04 != null && v1.storageAvailN.Equals(tList_04.N_UnincorpAvail1) && v1.storageAvailP.Equals(tList_04.P2O5_UnincorpAvail1) && v1.storageAvailK.Equals(tList_04.K2O_UnincorpAvail1) && v1.storageDM.Equals(tList_04.pctDryMatter));
                                v1.storageAvailNIncorp = 0;
                            }

                            // A later year of an existing name with a different type is logged,
                            // and its type is forced to the first year's type so both rows share
                            // one name entry.
                            if (indexOfSource >= 0)
                            {
                                NutrientNames dbo = dbObjsNames[indexOfSource];
                                if (!dbObj.nutrientType.Equals(dbo.NutrientType, StringComparison.OrdinalIgnoreCase))
                                {
                                    if (!hasErrors)
                                    {
                                        Log += System.Environment.NewLine + "A nutrient source must have the same nutrient type each year." + System.Environment.NewLine;
                                    }
                                    hasErrors = true;
                                    string txt = "'" + dbo.Name + " - " + dbo.NutrientType + "' was defined as '" + dbObj.nutrientType + "' in " + v1.planYear.ToString();
                                    SnapPlus.Logging.Syslog.Log.WriteEntry(txt, SnapPlus.Logging.Syslog.Log.Warning);
                                    HasProblem = true;
                                    Log += "\t" + txt + System.Environment.NewLine;

                                    // force this one to be OK, so a nutrient source that has two different annual types isn't duplicated
                                    dbObj.nutrientType = dbo.NutrientType;
                                }
                            }

                            // A first sighting of a name creates its entry; if that entry's ID is
                            // already in use, it is logged as an error and given a fresh GUID.
                            if (indexOfSource < 0)
                            {
                                NutrientNames name = new NutrientNames();
                                name.farmID = dbObj.farmID;
                                name.Name = dbObj.nutrientName;
                                name.NutrientType = dbObj.nutrientType;

                                dbObjsNames.Add(name);

                                if (dbObjIDs2.IndexOf(name.ID) >= 0)
                                {
                                    SnapPlus.Logging.Syslog.Log.WriteEntry(name.Name + "  " + name.ID.ToString(), "Duplicate Nutrient Name ID", SnapPlus.Logging.Syslog.Log.Error);
                                    name.ID = System.Guid.NewGuid();
                                }

                                // Points at the entry just appended so the nutrientID assignment
                                // below works for both new and existing names.
                                indexOfSource = dbObjsNames.Count - 1;
                                dbObjIDs2.Add(name.ID);
                            }

                            dbObj.nutrientID = dbObjsNames[indexOfSource].ID;

                            // the dates are defined differently between modules and seem to need this correction
                            v1.storageAnalysisDate = v1.storageAnalysisDate.Trim();
                            // Example: "3/7/14" becomes "2014-03-07", "3/7/5" becomes
                            // "2005-03-07", and a four-digit year is kept. Any string without
                            // exactly two slashes yields an empty date.
                            analysisValues = v1.storageAnalysisDate.Split(splitter).ToList();
                            if (analysisValues.Count == 3)
                            {
                                if (analysisValues[0].Length == 1)
                                {
                                    analysisValues[0] = "0" + analysisValues[0];
                                }
                                if (analysisValues[1].Length == 1)
                                {
                                    analysisValues[1] = "0" + analysisValues[1];
                                }
                                if (analysisValues[2].Length == 1)
                                {
                                    analysisValues[2] = "200" + analysisValues[2];
                                }
                                if (analysisValues[2].Length == 2)
                                {
                                    analysisValues[2] = "20" + analysisValues[2];
                                }
                                dbObj.AnalysisDate = analysisValues[2] + "-" + analysisValues[0] + "-" + analysisValues[1];
                            }
                            else
                            {
                                dbObj.AnalysisDate = "";
                            }

                            // Example: with plusVersionYear 2012, planYear 2013 and isOld true,
                            // the 2013 defaults replace all seven values. The 2013 lookup uses the
                            // mapped type, so a "Dairy, liquid" record is looked up as "Dairy,
                            // slurry".
                            if (!isBiosolids && tList_04 != null)
                            {
                                // This module has changed ManureNutrient.ini file (Collection in ManureNutrient.cs) containing analysis default values.
                                // If the year is before 2013, the old 'versionYear' may be 2013 which will give us an error, so check both.
                                if ((plusVersionYear >= 2013 || v1.planYear >= 2013) && isOld)
                                {
                                    SnapPlus.LookupDAL.MiscData_ManureNutrient2013 tList = SnapPlus.LookupDataAccess.Data.MiscData_ManureNutrient2013List.Find(Item => Item.ManureGroup.Equals(dbObj.nutrientType, StringComparison.OrdinalIgnoreCase));
                                    if (tList != null)
                                    {
                                        tDM = tList.pctDryMatter;
                                        tN2 = tList.N_IncorpAvailLT72;
                                        tN3 = tList.N_IncorpAvailInject;
                                        tN1 = tList.N_UnincorpAvail1;
                                        tP = tList.P2O5_UnincorpAvail1;
                                        tK = tList.K2O_UnincorpAvail1;
                                        tS = tList.S_UnincorpAvail1;
                                    }
                                    else
                                    {
                                        // When no 2013 entry exists, the record's own values are
                                        // kept and the miss is reported.
                                        string txt = "ManureNutrient 2013 not found: " + v1.storageNutrientType;
                                        SnapPlus.Logging.Syslog.Log.WriteEntry(txt, SnapPlus.Logging.Syslog.Log.Warning);
                                        HasProblem = true;
                                        Log += "\t" + txt + System.Environment.NewLine;
                                    }
                                }
                            }
                            else if (!isBiosolids && tList_04 == null)
                            {
                                // Non-biosolid types missing from the pre-2013 lookup keep their
                                // own values and are reported, so isOld is false for them.
                                string txt = "ManureNutrient pre-2013 not found: " + v1.storageNutrientType;
                                SnapPlus.Logging.Syslog.Log.WriteEntry(txt, SnapPlus.Logging.Syslog.Log.Warning);
                                HasProblem = true;
                                Log += "\t" + txt + System.Environment.NewLine;
                            }


                            // Grazing sources never get incorporated or injected N, even if the
                            // 2013 lookup supplied values.
                            if (dbObj.nutrientType.IndexOf(", graz") > 0)
                            {
                                tN2 = 0;
                                tN3 = 0;
                            }

                            {
                                dbObj.DM = tDM;
                                dbObj.K2O = tK;
                                dbObj.N = tN1;
                                dbObj.NIncorp = tN2;
                                dbObj.NInject = tN3;
                                dbObj.P2O5 = tP;
                                dbObj.S = tS;
                            }

                            // CropYear is set again from planYear; the value is unchanged from the
                            // earlier assignment.
                            dbObj.CropYear = v1.planYear;
                            dbObj.IsSolid = v1.storageSolid;
                            dbObj.Units = v1.storageUnits;
                            dbObj.TotalAmount = v1.storageVolume;

                            // The ID is recorded only after any duplicate replacement, so later
                            // records are checked against the IDs actually emitted.
                            dbObjs.Add(dbObj);
                            dbObjIDs.Add(dbObj.ID);

                            // One analysis row per source copies the final nutrient values and
                            // date, links to the source through sourceID, and leaves the lab
                            // blank.
                            ManureAnalysis analysis = new ManureAnalysis();
                            analysis.DM = dbObj.DM;
                            analysis.K2O = dbObj.K2O;
                            analysis.N = dbObj.N;
                            analysis.NIncorp = dbObj.NIncorp;
                            analysis.NInject = dbObj.NInject;
                            analysis.P2O5 = dbObj.P2O5;
                            analysis.S = dbObj.S;
                            analysis.farmID = dbObj.farmID;
                            analysis.sourceID = dbObj.ID;
                            analysis.AnalysisDate = dbObj.AnalysisDate;
                            analysis.AnalysisLab = "";
                            analysis.CropYear = dbObj.CropYear;
                            analysis.IsSolid = v1.storageSolid;
                            dbObjsAnalysis.Add(analysis);

                        }
                    }
                }
            }

            // Always returns true; skipped records, conflicts and lookup misses are reported only
            // through Syslog, Log and HasProblem.
            return (true);
        }

    }
}
