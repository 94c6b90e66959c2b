/*
 * Converts old-format selected-crop records into SelectedCrops rows. Each crop name is normalized,
 * and only names found exactly in the supplied crop-name list are kept. Normalization runs in a
 * fixed order: idle-land capitalization, trimming, pasture-name mapping, then the winter-wheat
 * rename.
 */
using System;
using System.Collections.Generic;
using SnapPlus.BasicDAL;
using Source = SnapPlus.SnapPlusV1DAL.SnapSelectedCrops;

namespace FF2TOSQLite.XRef
{
    class xref_SelectedCrops
    {
        public xref_SelectedCrops()
        {
        }

        // destructor
        ~xref_SelectedCrops()
        {
            GC.SuppressFinalize(this);
        }

        // Dispose implementation
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        // convert source list to insert objects
        public bool GetInsertObjList(List<Source> dbObjList, List<string> nameList, out List<SelectedCrops> dbObjs)
        {
            string ignoreID = new Guid().ToString();
            dbObjs = new List<SelectedCrops>();

            {
                foreach (var v1 in dbObjList)
                {
                    if (!v1.clientID.Equals(ignoreID) && !v1.farmID.Equals(ignoreID))
                    {
                        // The check runs before trimming, so " Idle land " with spaces is not
                        // recased. The assignment also changes the record in the caller's source
                        // list.
                        if (v1.selectedCrop.Equals("Idle land",StringComparison.OrdinalIgnoreCase))
                        {
                            v1.selectedCrop = "Idle Land";
                        }
                        
                        string cropName = v1.selectedCrop.Trim();

                        // Applied after trimming so the mapping sees the bare name.
                        cropName = SnapPlus.Utility.Lists.Data.Get2013PastureName(cropName);

                        cropName = cropName.Replace("Wheat winter", "Winter wheat");

                        // IndexOf uses exact, case-sensitive equality, unlike the county lookup,
                        // so names must already match the list's casing after normalization.
                        int indexOfName = nameList.IndexOf(cropName);

                        if (indexOfName >= 0)
                        {
                            SelectedCrops dbObj = new SelectedCrops();
                            dbObj.farmID = new Guid(v1.farmID);
                            dbObj.cropName = nameList[indexOfName];
                            dbObjs.Add(dbObj);
                        }
                    }
                }
            }

            return (true);
        }

    }
}
