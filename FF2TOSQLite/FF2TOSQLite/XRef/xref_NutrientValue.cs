/*
 * Maps old-format nutrient value records one to one onto NutrientCosts rows per farm and crop
 * year. Records whose client or farm ID equals the default-Guid string, or whose plan year is zero
 * or less, are dropped.
 */
using System;
using System.Collections.Generic;
using SnapPlus.BasicDAL;
using Source = SnapPlus.SnapPlusV1DAL.SnapNutrientValue;

namespace FF2TOSQLite.XRef
{
    class xref_NutrientValue
    {
        public xref_NutrientValue()
        {
        }

        // destructor
        ~xref_NutrientValue()
        {
            GC.SuppressFinalize(this);
        }

        // Dispose implementation
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        // convert source list to insert objects
        public bool GetInsertObjList(List<Source> dbObjList, out List<NutrientCosts> dbObjs)
        {
            // Compared as text with clientID and farmID, so the source IDs must use the same Guid
            // string format to be recognized.
            string ignoreID = new Guid().ToString();
            dbObjs = new List<NutrientCosts>();

            {
                foreach (var v1 in dbObjList)
                {
                    if (!v1.clientID.Equals(ignoreID) && !v1.farmID.Equals(ignoreID) && v1.planYear > 0)
                    {
                        NutrientCosts dbObj = new NutrientCosts();
                        // Throws FormatException on a malformed farm ID, ending the conversion.
                        dbObj.farmID = new Guid(v1.farmID);
                        dbObj.CropYear = v1.planYear;
                        dbObj.CornGrain = v1.valueCornGrain;
                        dbObj.K2O = v1.valueK2O;
                        dbObj.N = v1.valueN;
                        dbObj.P2O5 = v1.valueP2O5;
                        // The source's sulphur value is stored in the S column.
                        dbObj.S = v1.valueSulphur;
                        dbObjs.Add(dbObj);
                    }
                }
            }

            return (true);
        }
    }
}
