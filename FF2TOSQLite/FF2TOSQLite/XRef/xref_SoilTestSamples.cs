/*
 * Maps V1 soil sample rows onto SoilTestSamples insert objects, keeping a row only when all five
 * of its IDs differ from the Guid.Empty text. Each kept sample keeps its V1 sample ID and is tied
 * to its farm, field and soil test by the parsed GUIDs. The measured values are copied one to one.
 */
using System;
using System.Collections.Generic;
using SnapPlus.BasicDAL;
using Source = SnapPlus.SnapPlusV1DAL.SnapSoilSamples;

namespace FF2TOSQLite.XRef
{
    class xref_SoilTestSamples
    {
        public xref_SoilTestSamples()
        {
        }

        // destructor
        ~xref_SoilTestSamples()
        {
            GC.SuppressFinalize(this);
        }

        // Dispose implementation
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        // convert source list to insert objects; samples with an empty client, farm, field, test
        // or sample ID are left out
        public bool GetInsertObjList(List<Source> dbObjList, out List<SoilTestSamples> dbObjs)
        {
            string ignoreID = new Guid().ToString();
            dbObjs = new List<SoilTestSamples>();

            foreach (var v1 in dbObjList)
            {
                // Unlike the biosolid converter, there is no year check here, and the client ID is
                // tested but not stored.
                if (!v1.clientID.Equals(ignoreID) && !v1.farmID.Equals(ignoreID) && !v1.fieldID.Equals(ignoreID) && !v1.testID.Equals(ignoreID) && !v1.sampleID.Equals(ignoreID))
                {
                    SoilTestSamples dbObj = new SoilTestSamples();

                    // A sample ID that is not GUID text makes new Guid throw, which stops the
                    // whole conversion.
                    dbObj.ID = new Guid(v1.sampleID);
                    dbObj.farmID = new Guid(v1.farmID);
                    dbObj.fieldID = new Guid(v1.fieldID);
                    dbObj.testID = new Guid(v1.testID);
                    // The V1 sample number becomes the sample's name.
                    dbObj.Name = v1.sampleNumber;
                    dbObj.pH = v1.samplepH;
                    dbObj.OM = v1.sampleOM;
                    dbObj.P = v1.sampleP;
                    dbObj.K = v1.sampleK;
                    dbObj.Ca = v1.sampleCa;
                    dbObj.Mg = v1.sampleMg;
                    dbObj.CEC = v1.sampleCEC;
                    dbObj.B = v1.sampleB;
                    dbObj.Mn = v1.sampleMn;
                    dbObj.Zn = v1.sampleZ;
                    dbObj.S = v1.sampleS;
                    dbObj.Cu = v1.sampleCu;
                    dbObj.Fe = v1.sampleFe;
                    dbObj.BpH = v1.sampleBph;
                    dbObj.Notes = v1.sampleNotes;

                    dbObjs.Add(dbObj);
                }
            }

            return (true);
        }

    }
}
