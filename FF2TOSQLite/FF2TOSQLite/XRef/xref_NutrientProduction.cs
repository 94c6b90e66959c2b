/*
 * Converts old-format nutrient production records into NutrientProduction rows for insertion. Only
 * records with usable client and farm IDs, a positive plan year and an animal type found in the
 * supplied animal-units lookup are kept. The lookup list supplies each row's animal group, so it
 * must be loaded before this call.
 */
using System;
using System.Collections.Generic;
using SnapPlus.BasicDAL;
using Source = SnapPlus.SnapPlusV1DAL.SnapNutrientProduction;

namespace FF2TOSQLite.XRef
{
    class xref_NutrientProduction
    {
        public xref_NutrientProduction()
        {
        }

        // destructor
        ~xref_NutrientProduction()
        {
            GC.SuppressFinalize(this);
        }

        // Dispose implementation
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        // convert source list to insert objects
        public bool GetInsertObjList(List<Source> dbObjList, List<SnapPlus.LookupDAL.MiscData_AnimalUnits> dbAnimals, out List<NutrientProduction> dbObjs)
        {
            // A record whose clientID or farmID equals this default-Guid string is skipped.
            string ignoreID = new Guid().ToString();
            dbObjs = new List<NutrientProduction>();

            {
                foreach (var v1 in dbObjList)
                {
                    if (!v1.clientID.Equals(ignoreID) && !v1.farmID.Equals(ignoreID) && v1.planYear > 0)
                    {
                        // A negative index means the animal type is not in the lookup, and the
                        // record is dropped without producing a row.
                        int indexOfAnimal = SnapPlus.GetLookup.Data.getIndexOfAnimalUnitsType(dbAnimals, v1.animalType);
                        if (indexOfAnimal >= 0)
                        {
                            NutrientProduction dbObj = new NutrientProduction();
                            // Throws FormatException if farmID is not a valid Guid string, which
                            // stops the whole conversion.
                            dbObj.farmID = new Guid(v1.farmID);
                            dbObj.CropYear = v1.planYear;
                            dbObj.animalGroup = dbAnimals[indexOfAnimal].AnimalGroup;
                            dbObj.animalType = v1.animalType;
                            dbObj.AnimalNumber = v1.animalNumber;
                            dbObj.PctCollectedAsLiquid = v1.liquidCollected;
                            dbObj.NumberOfDays = v1.numberOfDays;
                            dbObj.PctCollectedAsSolid = v1.solidCollected;
                            dbObj.AnnualGallons = v1.yearlyGallons;
                            dbObj.AnnualTons = v1.yearlyTons;

                            dbObjs.Add(dbObj);
                        }
                    }
                }
            }

            // Returns true in every path; problems surface only as exceptions.
            return (true);
        }
    }
}
