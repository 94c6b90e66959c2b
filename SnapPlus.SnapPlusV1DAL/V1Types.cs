using System;
using System.Collections.Generic;

namespace SnapPlus.SnapPlusV1DAL
{
    /// <summary>
    /// Holds the record types of a version-1 farm file, one entry per table; V1DataAccess.Refresh
    /// loads them in this order, so adding a record type means adding it here as well.
    /// </summary>
    public static class Data
    {
        public static List<Type> Types = new List<Type>()
        {
            typeof(FarmVersion),
            typeof(SnapClients),
            typeof(SnapFarms),
            typeof(SnapFields),
            typeof(SnapRotations),
            typeof(SnapRotationApps),
            typeof(SnapRotationData),
            typeof(SnapAnimalUnits),
            typeof(SnapBioSolidSource),
            typeof(SnapContacts),
            typeof(SnapFertilizerSources),
            typeof(SnapFertilizerApps),
            typeof(SnapFieldPlans),
            typeof(SnapGrazingData),
            typeof(SnapLimeApps),
            typeof(SnapManureCollected),
            typeof(SnapNutrientStorage),
            typeof(SnapNutrientApps),
            typeof(SnapNutrientProduction),
            typeof(SnapNutrientValue),
            typeof(SnapPlans),
            typeof(SnapPreparers),
            typeof(SnapSeasons),
            typeof(SnapSelectedCounties),
            typeof(SnapSelectedCrops),
            typeof(SnapSlopes),
            typeof(SnapSoilTests),
            typeof(SnapSoilSamples),
        };
    }
}
