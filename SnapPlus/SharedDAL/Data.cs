/*
 * Holds a public, mutable static list of seven entity types for this data layer, including the
 * three rotation record classes defined alongside it; any caller can read or change it.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime;
using System.Runtime.CompilerServices;
using SnapPlus.Abstract;


namespace SnapPlus.SharedDAL
{
    public static class Data
    {
        public static List<Type> Types = new List<Type>() 
        { 
            typeof(mapFarmXRef),
            typeof(MyContacts),
            typeof(FertilizerSources),
            typeof(CFactorLookup),
            typeof(RotationNames),
            typeof(RotationApplications),
            typeof(RotationCropData)
        };
    }

}
