/*
 * Converts old-format soil test records into SoilTests rows, one per test. The source test, farm
 * and field IDs are kept as Guids, and lab details, lime values and nutrient averages are copied
 * field by field. A record is skipped when any of its four IDs equals the default-Guid string or
 * its test year is not after 1970. The date is stored as text.
 */
using System;
using System.Collections.Generic;
using SnapPlus.BasicDAL;
using Source = SnapPlus.SnapPlusV1DAL.SnapSoilTests;

namespace FF2TOSQLite.XRef
{
    class xref_SoilTests
    {
        public xref_SoilTests()
        {
        }

        // destructor
        ~xref_SoilTests()
        {
            GC.SuppressFinalize(this);
        }

        // Dispose implementation
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        // convert source list to insert objects
        public bool GetInsertObjList(List<Source> dbObjList, out List<SoilTests> dbObjs)
        {
            string ignoreID = new Guid().ToString();
            dbObjs = new List<SoilTests>();

            {
                foreach (var v1 in dbObjList)
                {
                    // All four IDs must differ from the default-Guid string. Three of them are
                    // parsed to Guids below, and a malformed one throws FormatException.
                    if (!v1.clientID.Equals(ignoreID) && !v1.farmID.Equals(ignoreID) && !v1.fieldID.Equals(ignoreID) && !v1.testID.Equals(ignoreID))
                    {
                        // The check uses only the year, so a test from any day in 1970 is dropped
                        // along with the placeholder, while one from 1971 is kept.
                        if (v1.testDate.Year > 1970) // test date is defined as 01/01/1970 as part of old version handling of nullable datetimes
                        {
                            SoilTests dbObj = new SoilTests();

                            // The source test ID becomes the row ID, so the same test converted
                            // twice yields duplicate IDs.
                            dbObj.ID = new Guid(v1.testID);
                            dbObj.farmID = new Guid(v1.farmID);
                            dbObj.fieldID = new Guid(v1.fieldID);
                            dbObj.LabName = v1.testLabID;
                            dbObj.LabNumber = v1.testLabSampleID;
                            dbObj.SampleDensity = v1.testSampleDensity;
                            dbObj.PlowDepth = v1.testPlowDepth;
                            dbObj.AdjLimeRec = v1.testLime1;
                            dbObj.MinApp = v1.testLime2;
                            dbObj.TargetpH = v1.testTargetpH;
                            // Stored as a four-digit year, two-digit month and two-digit day
                            // joined by hyphens; the time of day is dropped.
                            dbObj.TestDate = v1.testDate.ToString("yyyy-MM-dd");
                            dbObj.AvgB = v1.testAveB;
                            dbObj.AvgBpH = v1.testAveBpH;
                            dbObj.AvgCa = v1.testAveCa;
                            dbObj.AvgCEC = v1.testAveCEC;
                            dbObj.AvgCu = v1.testAveCu;
                            dbObj.AvgFe = v1.testAveFe;
                            dbObj.AvgK = v1.testAveK;
                            dbObj.AvgMg = v1.testAveMg;
                            dbObj.AvgMn = v1.testAveMn;
                            dbObj.AvgOM = v1.testAveOM;
                            dbObj.AvgP = v1.testAveP;
                            dbObj.AvgP_Raw = v1.testAveP_Raw;
                            dbObj.AvgpH = v1.testAvepH;
                            dbObj.AvgS = v1.testAveS;
                            dbObj.AvgZn = v1.testAveZ;
                            dbObj.Notes = v1.testNotes;

                            dbObjs.Add(dbObj);
                        }
                    }
                }
            }

            return (true);
        }

    }
}
