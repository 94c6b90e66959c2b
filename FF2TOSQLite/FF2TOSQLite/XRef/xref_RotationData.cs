/*
 * Converts old-format rotation-year records into RotationData rows. For each row kept, it also
 * adds a TRotationDataXref entry linking the source rotation ID and year to the new row's rotation
 * ID and ID. The rotation-applications conversion reads this xref list to find year IDs, so this
 * conversion must run after Rotations are built and before applications.
 */
using System;
using System.Collections.Generic;
using SnapPlus.BasicDAL;
using Source = SnapPlus.SnapPlusV1DAL.SnapRotationData;

namespace FF2TOSQLite.XRef
{
    /// <summary>
    /// One entry per kept rotation-year row. Applications match on v2RotationID and RotYear to
    /// obtain v2RotYearID.
    /// </summary>
    public class TRotationDataXref
    {
        public string v1RotationID { get; set; }
        public Guid v2RotationID { get; set; }
        public Guid v2RotYearID { get; set; }
        public int RotYear { get; set; }
    }


    class xref_RotationData
    {
        public xref_RotationData()
        {
        }

        // destructor
        ~xref_RotationData()
        {
            GC.SuppressFinalize(this);
        }

        // Dispose implementation
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        private int getIndexOfID(List<Rotations> dbObjsNames, Guid theId)
        {
            return dbObjsNames.FindIndex(Source => Source.ID.Equals(theId));
        }

        // convert source list to insert objects
        public bool GetInsertObjList(List<Source> dbObjList, List<Rotations> sourceNames, out List<RotationData> dbObjs,out List<TRotationDataXref> v1Xref)
        {
            string ignoreID = new Guid().ToString();
            dbObjs = new List<RotationData>();
            v1Xref = new List<TRotationDataXref>();

            {
                foreach (var v1 in dbObjList)
                {
                    if (!v1.RotationID.Equals(ignoreID))
                    {
                        RotationData dbObj = new RotationData();
                        // Throws FormatException on a malformed rotation ID string.
                        dbObj.rotationID = new Guid(v1.RotationID);
                        // Rows whose rotation is not in the converted Rotations list are dropped,
                        // and so is their xref entry.
                        int indexOfRotation = sourceNames.FindIndex(Item => Item.ID.Equals(dbObj.rotationID));
                        if (indexOfRotation >= 0)
                        {
                            dbObj.rotationID = sourceNames[indexOfRotation].ID; ;
                            dbObj.farmID = sourceNames[indexOfRotation].farmID;

                            dbObj.Crop = v1.RotCrop;
                            // Renames "Wheat winter" to "Winter wheat" in the crop text, the same
                            // rename applied to selected crops.
                            dbObj.Crop = dbObj.Crop.Replace("Wheat winter", "Winter wheat");
                                     
                            dbObj.Irrigated = v1.RotIrrigated;
                            dbObj.RotYear = v1.RotYear;
                            dbObj.Tillage = v1.RotTillage;
                            dbObj.YieldGoal = v1.RotYieldGoal;

                            dbObjs.Add(dbObj);

                            TRotationDataXref xref = new TRotationDataXref();
                            xref.v1RotationID = v1.RotationID;
                            xref.v2RotationID = dbObj.rotationID;
                            // Captures the new row's ID as it stands after construction, so
                            // rotation applications reference this exact row.
                            xref.v2RotYearID = dbObj.ID;
                            xref.RotYear = dbObj.RotYear;
                            v1Xref.Add(xref);
                        }
                    }
                }
            }

            return (true);
        }

    }
}
