/*
 * Converts older lime application records into LimeApps rows. Alongside them it builds a list of
 * distinct lime names and a list of lime sources, one per name and crop year. Names and sources
 * are created the first time they are seen and reused after that. Each kept application is linked
 * to its source by taking the source's ID and name. Season text is mapped to a season code, and
 * the total is scaled to a 65 NI basis.
 */
using SnapPlus;
using SnapPlus.BasicDAL;
using SnapPlus.SnapPlusV1DAL;
using System;
using System.Collections.Generic;

namespace FF2TOSQLite.XRef
{
    class xref_LimeApps
    {
        public xref_LimeApps()
        {
        }
        ~xref_LimeApps()
        {
            GC.SuppressFinalize(this);
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Exact, case-sensitive name match that returns -1 when none matches. The lookups inside
        /// GetInsertObjList ignore case instead.
        /// </summary>
        public int getIndexOfLimeName(List<LimeNames> objList, String name)
        {
            return objList.FindIndex(Source => Source.Name.Equals(name));
        }
        /// <summary>
        /// Returns the index of the first source with exactly this name and crop year, or -1. The
        /// loop stops at the first hit.
        /// </summary>
        public int getIndexOfLimeSource(List<LimeSources> objList, String name, int cropYear)
        {
            int theIDX = -1;
            for (int i = 0; i < objList.Count; i++)
            {
                LimeSources thisSource = objList[i];
                if (thisSource.limeName.Equals(name))
                {
                    if (thisSource.CropYear.Equals(cropYear))
                    {
                        theIDX = i;
                        break;
                    }
                }
            }
            return theIDX;
        }

        public bool GetInsertObjList(List<SnapLimeApps> dbObjList, out List<LimeApps> dbObjs, out List<LimeSources> dbObjsSources, out List<LimeNames> dbObjsNames)
        {
            String zeroGUID = new Guid().ToString();
            dbObjs = new List<LimeApps>();
            dbObjsSources = new List<LimeSources>();
            dbObjsNames = new List<LimeNames>();
            foreach (SnapLimeApps v1 in dbObjList)
            {
                // Besides the default-Guid checks, a record needs a non-empty lime name and a
                // positive season year to be kept.
                if ((!v1.clientID.Equals(zeroGUID)) && (!v1.farmID.Equals(zeroGUID)) && (!v1.fieldID.Equals(zeroGUID)) && (!v1.limeAppID.Equals(zeroGUID)) && (!v1.limeAppName.Equals("")) && v1.seasonYear > 0)
                {
                    LimeApps dbObj = new LimeApps();
                    dbObj.ID = new Guid(v1.limeAppID);
                    dbObj.farmID = new Guid(v1.farmID);
                    dbObj.fieldID = new Guid(v1.fieldID);
                    // The sourceID and sourceName set here are replaced after the source lookup
                    // below.
                    dbObj.sourceID = new Guid();
                    dbObj.sourceName = v1.limeAppName;
                    dbObj.CropYear = v1.seasonYear;
                    dbObj.NI = v1.limeAppNI;
                    dbObj.Rate = v1.limeAppRate;
                    dbObj.Season = v1.limeAppSeason;
                    // Scales the rate to a 65 NI basis: a rate of 2 at NI 80 gives 2 × 80 / 65 ≈
                    // 2.46.
                    dbObj.TotalAt65NI = dbObj.Rate * (dbObj.NI / 65.0);
                    dbObj.PercentOfField = 100;
                    // Season text is matched ignoring case. Anything other than the four season
                    // names is stored as spring, with its text rewritten to "Spring".
                    String lwr = dbObj.Season.ToLower();
                    if (lwr.Equals("fall"))
                    {
                        dbObj.SeasonCode = SnapPlus.Utility.Const.FALL;
                    }
                    else if (lwr.Equals("winter"))
                    {
                        dbObj.SeasonCode = SnapPlus.Utility.Const.WINTER;
                    }
                    else if (lwr.Equals("spring"))
                    {
                        dbObj.SeasonCode = SnapPlus.Utility.Const.SPRING;
                    }
                    else if (lwr.Equals("summer"))
                    {
                        dbObj.SeasonCode = SnapPlus.Utility.Const.SUMMER;
                    }
                    else
                    {
                        dbObj.SeasonCode = SnapPlus.Utility.Const.SPRING;
                        dbObj.Season = "Spring";
                    }

                    // Names are matched ignoring case, so "Ag Lime" and "ag lime" share one entry,
                    // spelled as first seen.
                    int theNameIndex = dbObjsNames.FindIndex(Item => Item.Name.Equals(v1.limeAppName, StringComparison.OrdinalIgnoreCase));
                    if (theNameIndex < 0)
                    {
                        LimeNames newName = new LimeNames();
                        newName.farmID = dbObj.farmID;
                        newName.Name = dbObj.sourceName;
                        dbObjsNames.Add(newName);
                        theNameIndex = dbObjsNames.Count - 1;
                    }
                    // One source per name and crop year, with its NI taken from the first
                    // application seen for that pair. Later applications with a different NI still
                    // link to it.
                    int theSourceIndex = dbObjsSources.FindIndex(Item => Item.limeName.Equals(v1.limeAppName, StringComparison.OrdinalIgnoreCase) && Item.CropYear.Equals(v1.seasonYear));
                    // theNameIndex is never negative here, because a missing name was just added.
                    if ((theSourceIndex < 0) && (theNameIndex >= 0))
                    {
                        LimeSources newSource = new LimeSources();
                        newSource.farmID = dbObj.farmID;
                        // limeID takes whatever ID the LimeNames object carries; none is assigned
                        // in this method.
                        newSource.limeID = dbObjsNames[theNameIndex].ID;
                        newSource.limeName = dbObjsNames[theNameIndex].Name;
                        newSource.IsActive = true;
                        newSource.CropYear = dbObj.CropYear;
                        newSource.NI = dbObj.NI;
                        dbObjsSources.Add(newSource);
                        theSourceIndex = dbObjsSources.Count - 1;
                    }
                    // Links the application to the shared source; its sourceName becomes the
                    // source's spelling of the name.
                    dbObj.sourceID = dbObjsSources[theSourceIndex].ID;
                    dbObj.sourceName = dbObjsSources[theSourceIndex].limeName;
                    

                    dbObjs.Add(dbObj);
                }
            }
            return true;
        }
    }
}
