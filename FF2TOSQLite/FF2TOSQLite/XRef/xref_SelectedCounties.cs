/*
 * Converts old-format selected-county records into SelectedCounties rows. Each trimmed county name
 * is matched case-insensitively against a county-name list, and the FIPS code at the same index is
 * taken from a parallel list. Counties not found in the name list are dropped.
 */
using System;
using System.Collections.Generic;
using SnapPlus.BasicDAL;
using Source = SnapPlus.SnapPlusV1DAL.SnapSelectedCounties;

namespace FF2TOSQLite.XRef
{
    class xref_SelectedCounties
    {
        public xref_SelectedCounties()
        {
        }

        // destructor
        ~xref_SelectedCounties()
        {
            GC.SuppressFinalize(this);
        }

        // Dispose implementation
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        // convert source list to insert objects
        public bool GetInsertObjList(List<Source> dbObjList, List<string> nameList, List<string> fipsList, out List<SelectedCounties> dbObjs)
        {
            string ignoreID = new Guid().ToString();

            dbObjs = new List<SelectedCounties>();

            {
                foreach (var v1 in dbObjList)
                {
                    if (!v1.clientID.Equals(ignoreID) && !v1.farmID.Equals(ignoreID))
                    {
                        string countyName = v1.selectedCounty.Trim();
                        int indexOfName = nameList.FindIndex(Item => Item.Equals(countyName, StringComparison.OrdinalIgnoreCase));

                        if (indexOfName >= 0)
                        {
                            SelectedCounties dbObj = new SelectedCounties();
                            dbObj.farmID = new Guid(v1.farmID);
                            dbObj.countyFIPS = fipsList[indexOfName];
                            // The stored name comes from nameList, so a padded, lower-case source
                            // entry is saved with the list's spelling.
                            dbObj.countyName = nameList[indexOfName];
                            // Every row gets the same fixed state abbreviation and state FIPS
                            // code, whatever the source holds.
                            dbObj.stateAbbr = "WI";
                            dbObj.stateFIPS = "55";
                            dbObjs.Add(dbObj);
                        }
                    }
                }
            }

            return (true);
        }

    }
}
