/*
 * Converts old-format rotation records into Rotations rows. Every row is stamped with the caller's
 * farm ID and reuses the source rotation ID as its own ID. The resulting list is what rotation
 * data and rotation applications use to validate rotation IDs and obtain the farm ID.
 */
using System;
using System.Collections.Generic;
using SnapPlus.BasicDAL;
using Source = SnapPlus.SnapPlusV1DAL.SnapRotations;

namespace FF2TOSQLite.XRef
{
    class xref_Rotations
    {
        public xref_Rotations()
        {
        }

        // destructor
        ~xref_Rotations()
        {
            GC.SuppressFinalize(this);
        }

        // Dispose implementation
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Exact, case-sensitive name match; returns -1 when no rotation has that name.
        /// </summary>
        public int getIndexOfName(List<Rotations> dbObjsNames, string name)
        {
            return dbObjsNames.FindIndex(Source => Source.Name.Equals(name));
        }

        public int getIndexOfID(List<Rotations> dbObjsNames, Guid theID)
        {
            return dbObjsNames.FindIndex(Source => Source.ID.Equals(theID));
        }

        // convert source list to insert objects
        public bool GetInsertObjList(List<Source> dbObjList, Guid farmID, out List<Rotations> dbObjs)
        {
            string ignoreID = new Guid().ToString();
            dbObjs = new List<Rotations>();

            {
                foreach (var v1 in dbObjList)
                {
                    if (!v1.RotationID.Equals(ignoreID))
                    {
                        Rotations dbObj = new Rotations();

                        dbObj.farmID = farmID;
                        // Keeping the source ID lets later conversions match source rotation IDs
                        // against this list by Guid equality; a malformed ID throws
                        // FormatException.
                        dbObj.ID = new Guid(v1.RotationID);
                        dbObj.Name = v1.RotationName;

                        dbObjs.Add(dbObj);
                    }
                }
            }

            return (true);
        }

    }
}
