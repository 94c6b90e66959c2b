using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.BasicDAL;
using Source = SnapPlus.SnapPlusV1DAL.SnapAnimalUnits;

namespace FF2TOSQLite.XRef
{
    class xref_AnimalUnits
    {
        public xref_AnimalUnits()
        {
        }

        // destructor
        ~xref_AnimalUnits()
        {
            GC.SuppressFinalize(this);
        }

        // Dispose implementation
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        // convert source list to insert objects; the state counts come from the V1 number and
        // units, the federal ones from the fed columns, and the animal code is the type's key in
        // the animal unit list (-1 when the type is not in it)
        public bool GetInsertObjList(List<Source> dbObjList, out List<AnimalUnits> dbObjs)
        {
            string ignoreID = new Guid().ToString();
            dbObjs = new List<AnimalUnits>();

            foreach (var v1 in dbObjList)
            {
                if (!v1.clientId.Equals(ignoreID) && !v1.farmId.Equals(ignoreID) && v1.planYear >= 0)
                {
                    AnimalUnits dbObj = new AnimalUnits();

                    dbObj.farmID = new Guid(v1.farmId);
                    dbObj.CropYear = v1.planYear;
                    dbObj.AnimalType = v1.animalType;
                    dbObj.AnimalCode = SnapPlus.Utility.Lists.Data.AnimalUnitsStr.Where(f => f.Value.Equals(v1.animalType)).Select(f => f.Key).DefaultIfEmpty(-1).First();
                    dbObj.StateNumber = v1.animalNumber;
                    dbObj.StateUnits = v1.animalUnits;
                    dbObj.FederalNumber = v1.animalNumberFed;
                    dbObj.FederalUnits = v1.animalUnitsFed;

                    dbObjs.Add(dbObj);
                }
            }

            return (true);
        }

    }
}
