/*
 * Converts V1 biosolid source rows into BiosolidSources insert objects, one for each row that
 * passes the ID and year filter. The analysis values and the first-, second- and third-year
 * nutrient credits are copied field for field. The caller gets the list through the out parameter,
 * and the method writes nothing itself.
 */
using System;
using System.Collections.Generic;
using SnapPlus.BasicDAL;
using Source = SnapPlus.SnapPlusV1DAL.SnapBioSolidSource;

namespace FF2TOSQLite.XRef
{
    class xref_BiosolidSources
    {
        public xref_BiosolidSources()
        {
        }

        // destructor
        ~xref_BiosolidSources()
        {
            GC.SuppressFinalize(this);
        }

        // Dispose implementation
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        // convert source list to insert objects; the V1 storage ID is the nutrient source the
        // biosolid analysis belongs to, and rows with an empty ID or a bad year are left out
        public bool GetInsertObjList(List<Source> dbObjList, out List<BiosolidSources> dbObjs)
        {
            // IDs are compared as text against the Guid.Empty string, so an ID is treated as empty
            // only when it is written exactly that way.
            string ignoreID = new Guid().ToString();
            dbObjs = new List<BiosolidSources>();

            foreach (var v1 in dbObjList)
            {
                // The client ID is only checked, not copied. A StorageYear below 0 drops the row,
                // while 0 and every positive year pass.
                if (!v1.clientID.Equals(ignoreID) && !v1.farmID.Equals(ignoreID) && !v1.StorageID.Equals(ignoreID) && v1.StorageYear >= 0)
                {
                    BiosolidSources dbObj = new BiosolidSources();

                    // new Guid throws a FormatException on text that is not a GUID, so a single
                    // such farm or storage ID ends the whole conversion with that exception.
                    dbObj.farmID = new Guid(v1.farmID);
                    dbObj.sourceID = new Guid(v1.StorageID);
                    dbObj.CropYear = v1.StorageYear;
                    dbObj.SolidUnits = v1.SolidUnits;
                    dbObj.Density = v1.Density;
                    dbObj.PctSolids = v1.PctSolids;
                    dbObj.TKN = v1.TKN;
                    dbObj.NH4 = v1.NH4;
                    dbObj.OrgN = v1.OrgN;
                    dbObj.TP = v1.TP;
                    dbObj.TRK = v1.TRK;
                    dbObj.NI = v1.NI;
                    dbObj.FirstYearNSurface = v1.FirstYearNSurface;
                    dbObj.FirstYearNIncorp = v1.FirstYearNIncorp;
                    dbObj.SecondYearN = v1.SecondYearN;
                    dbObj.ThirdYearN = v1.ThirdYearN;
                    dbObj.FirstYearP2O5 = v1.FirstYearP2O5;
                    dbObj.SecondYearP2O5 = v1.SecondYearP2O5;
                    dbObj.ThirdYearP2O5 = v1.ThirdYearP2O5;
                    dbObj.FirstYearK2O = v1.FirstYearK2O;
                    dbObj.SecondYearK2O = v1.SecondYearK2O;
                    dbObj.ThirdYearK2O = v1.ThirdYearK2O;

                    dbObjs.Add(dbObj);
                }
            }

            return (true);
        }

    }
}
