/*
 * Query helpers over the in-memory lists held by DataAccess.Data: map fields, field soils,
 * restrictions, spreadable acres, map differences, map features, annotations, soil sample points,
 * animal units, and grazing herds, animals and rates. Most methods filter one list with FindAll or
 * Find and return the matches without touching the stored list. Find-based methods return the
 * default value when nothing matches, while several herd and animal getters return a placeholder
 * whose ID is Guid.Empty instead. Many methods first pass farmID through getFarmID, but only some
 * of them use that value in their filter. getAnimalUnits combines stored head counts with lookup
 * factors from GetLookup.Data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.DejaDAL;
using SnapPlus.Abstract;
using SnapPlus.LookupDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using static SnapPlus.Utility.Parsers;
using System.ComponentModel;

namespace SnapPlus
{
    public partial class GetData : AbstractSnapPlus
    {
        /// <summary>
        /// SubfarmName is compared to collectionName ignoring case, so "North" and "NORTH" select
        /// the same fields.
        /// </summary>
        public List<mapFields> getMapFieldsInCollection(string collectionName)
        {
            return DataAccess.Data.mapFieldsList.FindAll(delegate (mapFields m)
            {
                return m.SubfarmName.Equals(collectionName, StringComparison.OrdinalIgnoreCase);
            });
        }

        /// <summary>
        /// Keeps fields that have a real fieldID but no geometry, meaning GeoFeature is null, empty
        /// or whitespace. FindAll builds a new List, so adding or removing entries in the result
        /// does not change DataAccess.Data.mapFieldsList.
        /// </summary>
        public List<mapFields> getMapFieldsEmpty()
        {
            return DataAccess.Data.mapFieldsList.FindAll(delegate (mapFields f)
            {
                return (!f.fieldID.Equals(Guid.Empty) && String.IsNullOrWhiteSpace(f.GeoFeature));
            });
        }

        /// <summary>
        /// The complement of the parameterless getMapFieldsEmpty among fields with a real fieldID:
        /// these already have a GeoFeature.
        /// </summary>
        public List<mapFields> getMapFieldsNonEmpty()
        {
            return DataAccess.Data.mapFieldsList.FindAll(delegate (mapFields f)
            {
                return (!f.fieldID.Equals(Guid.Empty) && !String.IsNullOrWhiteSpace(f.GeoFeature));
            });
        }

        /// <summary>
        /// This overload keeps entries whose GeoFeature is not blank and whose farmID, after
        /// getFarmID, and fieldID both match.
        /// </summary>
        public List<mapFields> getMapFieldsEmpty(Guid farmID, Guid fieldID)
        {
            farmID = getFarmID(farmID);
            return DataAccess.Data.mapFieldsList.FindAll(delegate (mapFields f)
            {
                return (f.farmID.Equals(farmID) && f.fieldID.Equals(fieldID) && !String.IsNullOrWhiteSpace(f.GeoFeature));
            });
        }

        /// <summary>
        /// Both conditions must hold: the farm must match exactly, and the subfarm name is compared
        /// ignoring case.
        /// </summary>
        public List<mapFields> getMapFieldsInSubfarm(Guid farmID, string subfarm)
        {
            farmID = getFarmID(farmID);
            return DataAccess.Data.mapFieldsList.FindAll(delegate (mapFields f)
            {
                return (f.farmID.Equals(farmID) && f.SubfarmName.Equals(subfarm, StringComparison.OrdinalIgnoreCase));
            });
        }

        /// <summary>
        /// Names are collected in stored list order and duplicates are kept; fields with a blank
        /// Name are skipped.
        /// </summary>
        public List<string> getMapFieldNameList()
        {
            List<string> theList = new List<string>();
            DataAccess.Data.mapFieldsList.FindAll(delegate (mapFields f)
            {
                return !String.IsNullOrWhiteSpace(f.Name);
            }).ForEach(delegate (mapFields n)
            {
                theList.Add(n.Name);
            });
            return theList;
        }

        public List<mapFieldSoils> getMapFieldSoilsList()
        {
            // ToList copies the stored list, so the caller can reorder or trim the result freely.
            return DataAccess.Data.mapFieldSoilsList.ToList();
        }

        public List<mapFieldSoils> getMapFieldSoilsList(string snapMapFieldID)
        {
            // A blank snapMapFieldID makes the predicate false for every entry, so the result is
            // empty rather than a match on entries with blank IDs.
            return DataAccess.Data.mapFieldSoilsList.FindAll(delegate (mapFieldSoils f)
            {
                return (!String.IsNullOrWhiteSpace(snapMapFieldID) && f.SnapMapFieldID.Equals(snapMapFieldID));
            }).ToList();
        }

        public List<mapFieldSoils> getMapFieldSoilsList(Guid fieldID, string snapMapFieldID)
        {
            // An entry is kept when its fieldID matches, or when a non-blank snapMapFieldID
            // matches its SnapMapFieldID. Passing "" for snapMapFieldID limits the result to the
            // fieldID match.
            return DataAccess.Data.mapFieldSoilsList.FindAll(delegate (mapFieldSoils f)
            {
                return (f.fieldID.Equals(fieldID) || (!String.IsNullOrWhiteSpace(snapMapFieldID) && f.SnapMapFieldID.Equals(snapMapFieldID)));
            }).ToList();
        }

        /// <summary>
        /// Keeps soils of the map field that lie in the given county (ordinal, case-sensitive
        /// comparison), cover at least percent of the field and have positive K and T. Results are
        /// ordered by T descending, then PercentOfField descending: entries T 5 at 40%, T 5 at 60%
        /// and T 3 at 90% come out as 60%, 40%, 90%.
        /// </summary>
        public List<mapFieldSoils> getMapFieldSoilsToProcess(string snapMapFieldID, string county, double percent)
        {
            return DataAccess.Data.mapFieldSoilsList.FindAll(delegate (mapFieldSoils f)
            {
                return (!String.IsNullOrWhiteSpace(snapMapFieldID) && f.SnapMapFieldID.Equals(snapMapFieldID) && f.County.Equals(county) && f.PercentOfField >= percent && f.K > 0 && f.T > 0);
            }).OrderByDescending(f => f.T).ThenByDescending(fi => fi.PercentOfField).ToList();
        }

        /// <summary>
        /// Same filter and ordering as getMapFieldSoilsToProcess, except the soil's County must
        /// differ from county.
        /// </summary>
        public List<mapFieldSoils> getMapFieldSoilsNotInCounty(string snapMapFieldID, string county, double percent)
        {
            return DataAccess.Data.mapFieldSoilsList.FindAll(delegate (mapFieldSoils f)
            {
                return (!String.IsNullOrWhiteSpace(snapMapFieldID) && f.SnapMapFieldID.Equals(snapMapFieldID) && !f.County.Equals(county) && f.PercentOfField >= percent && f.K > 0 && f.T > 0);
            }).OrderByDescending(f => f.T).ThenByDescending(fi => fi.PercentOfField).ToList();
        }

        /// <summary>
        /// Matches on fieldID alone; SnapMapFieldID is not consulted.
        /// </summary>
        public List<mapFieldSoils> getMapFieldSoilsList(Guid fieldID)
        {
            return DataAccess.Data.mapFieldSoilsList.FindAll(delegate (mapFieldSoils f)
            {
                return (f.fieldID.Equals(fieldID));
            });
        }

        /// <summary>
        /// Returns the first entry with that ID in list order, or the default value when none
        /// matches.
        /// </summary>
        public mapFieldSoils getMapFieldSoilsByID(Guid theID)
        {
            return DataAccess.Data.mapFieldSoilsList.Find(delegate (mapFieldSoils f)
            {
                return f.ID.Equals(theID);
            });
        }

        public List<mapRestrictions> getMapRestrictionsList()
        {
            return DataAccess.Data.mapRestrictionsList.ToList();
        }

        public List<mapRestrictions> getMapRestrictions(string snapMapFieldID)
        {
            // As with field soils, a blank snapMapFieldID yields an empty list.
            return DataAccess.Data.mapRestrictionsList.FindAll(delegate (mapRestrictions r)
            {
                return (!String.IsNullOrWhiteSpace(snapMapFieldID) && r.SnapMapFieldID.Equals(snapMapFieldID));
            });
        }

        public List<mapRestrictions> getMapRestrictions(Guid fieldID, string snapMapFieldID)
        {
            // Same either-or rule as the two-argument getMapFieldSoilsList: a fieldID match or a
            // non-blank SnapMapFieldID match.
            return DataAccess.Data.mapRestrictionsList.FindAll(delegate (mapRestrictions r)
            {
                return (r.fieldID.Equals(fieldID) || (!String.IsNullOrWhiteSpace(snapMapFieldID) && r.SnapMapFieldID.Equals(snapMapFieldID)));
            });
        }

        public mapRestrictions getMapRestrictionsByID(Guid theID)
        {
            return DataAccess.Data.mapRestrictionsList.Find(delegate (mapRestrictions r)
            {
                return r.ID.Equals(theID);
            });
        }

        /// <summary>
        /// Filters spreadable-acre rows by their mapID.
        /// </summary>
        public List<mapSpreadableAcres> getMapSpreadableAcresList(Guid mapID)
        {
            return DataAccess.Data.mapSpreadableAcresList.FindAll(delegate (mapSpreadableAcres r)
            {
                return r.mapID.Equals(mapID);
            });
        }

        public List<mapSpreadableAcres> getMapSpreadableAcresList()
        {
            return DataAccess.Data.mapSpreadableAcresList.ToList();
        }

        public List<mapDifferences> getMapDifferences(Guid parentID)
        {
            // Returns every difference row recorded under parentID.
            return DataAccess.Data.mapDifferencesList.FindAll(delegate (mapDifferences f)
            {
                return f.parentID.Equals(parentID);
            });
        }

        public mapDifferences getMapDifference(Guid parentID, int column, string name)
        {
            // parentID must match, and then either the column index or the column name. The first
            // such row in list order wins, so a row matching only by name can be returned ahead of
            // a later row matching by index.
            return DataAccess.Data.mapDifferencesList.Find(delegate (mapDifferences f)
            {
                return (f.parentID.Equals(parentID) && (f.columnIndex.Equals(column) || f.columnName.Equals(name)));
            });
        }

        /// <summary>
        /// Returns true when no unlocked restriction with code rCode exists for the field, when
        /// that restriction has no difference row for the column, or when the row is neither
        /// Dismissed nor Locked. Example: restriction found and its difference row has Dismissed
        /// set, so the result is false.
        /// </summary>
        public bool EnableClearRestriction(Guid fieldID, int colIndex, string colName, int rCode)
        {
            // Passing "" as snapMapFieldID means only restrictions whose fieldID matches are
            // considered.
            mapRestrictions restriction = getMapRestrictions(fieldID, "")
                .Find(delegate (mapRestrictions f)
                {
                    return (!f.IsLocked && f.RestrictionCode.Equals(rCode));
                });
            mapDifferences difference = null;
            if (restriction != null)
            {
                difference = Data.getMapDifference(restriction.ID, colIndex, colName);
            }
            return (restriction == null || difference == null || (!difference.Dismissed && !difference.Locked));
        }

        /// <summary>
        /// Counts rows across all parents whose columnName is in names and whose Different flag is
        /// set. Example: names {"A","B"} with rows A (different), B (not different), C (different)
        /// gives 1.
        /// </summary>
        public int getMapDifference(List<string> names)
        {
            int count = 0;
            foreach (mapDifferences item in DataAccess.Data.mapDifferencesList)
            {
                if (names.IndexOf(item.columnName) >= 0)
                {
                    if (item.Different) count++;
                }
            }
            return count;
        }

        public List<mapDifferences> getMapDifference(string name, int cc)
        {
            // Unlike getMapDifference with a parent, both the name and the index must match here.
            return DataAccess.Data.mapDifferencesList.FindAll(delegate (mapDifferences f)
            {
                return (f.columnName.Equals(name) && f.columnIndex.Equals(cc));
            });
        }

        public List<mapFeatures> getMapFeaturesList()
        {
            return DataAccess.Data.mapFeaturesList.ToList();
        }

        /// <summary>
        /// Wraps each soil sample point as a mapFeatures with fixed values: type "Soil Test
        /// Sample", class "POINT", code 101 and IsActive true. Name and BufferFeet are left unset.
        /// </summary>
        public List<mapFeatures> getAllSoilSampleList()
        {
            List<mapFeatures> theList = new List<mapFeatures>();
            foreach (mapSoilSamplePoints item in getMapSoilSamplePointsList())
            {
                mapFeatures feature = new mapFeatures();
                feature.GeoFeature = item.GeoFeature;
                feature.FeatureType = "Soil Test Sample";
                feature.FeatureClass = "POINT";
                feature.ID = item.ID;
                feature.IsActive = true;
                feature.Notes = item.Notes;
                feature.FeatureCode = 101;
                feature.SnapMapFarmID = item.SnapMapFarmID;
                // The point's SnapMapFeatureID is stored in SnapMapPointID, the same mapping used
                // for polygon features below.
                feature.SnapMapPointID = item.SnapMapFeatureID;
                theList.Add(feature);
            }
            return theList;
        }

        public List<mapFeatures> getAllMapPolygonFeaturesList()
        {
            List<mapFeatures> theList = new List<mapFeatures>();
            // Each polygon feature is copied field by field into a new mapFeatures object, so both
            // kinds of feature can be handled in one list type.
            foreach (mapPolygonFeatures item in DataAccess.Data.mapPolygonFeaturesList.ToList())
            {
                mapFeatures feature = new mapFeatures();
                feature.BufferFeet = item.BufferFeet;
                feature.FeatureClass = item.FeatureClass;
                feature.FeatureCode = item.FeatureCode;
                feature.FeatureType = item.FeatureType;
                feature.GeoFeature = item.GeoFeature;
                feature.ID = item.ID;
                feature.IsActive = item.IsActive;
                feature.Name = item.Name;
                feature.Notes = item.Notes;
                feature.SnapMapFarmID = item.SnapMapFarmID;
                feature.SnapMapPointID = item.SnapMapFeatureID;
                theList.Add(feature);
            }
            return theList;
        }

        public List<mapPolygonFeatures> getMapPolygonFeaturesList()
        {
            return DataAccess.Data.mapPolygonFeaturesList.ToList();
        }

        public List<mapAnnotations> getMapAnnotationsList()
        {
            return DataAccess.Data.mapAnnotationsList.ToList();
        }

        public List<mapSoilSamplePoints> getMapSoilSamplePointsList()
        {
            return DataAccess.Data.mapSoilSamplePointsList.ToList();
        }

        public int IndexOfAnimalUnit(Guid farmID, int animalCode)
        {
            farmID = getFarmID(farmID);
            // Compares each entry's ID, not a farm field, with the value from getFarmID. FindIndex
            // returns -1 when no entry has that ID and animal code.
            return DataAccess.Data.AnimalUnitsList.FindIndex(f => f.ID.Equals(farmID) && f.AnimalCode.Equals(animalCode));
        }

        public List<AnimalUnits> getAnimalUnitsByYear(Guid farmID, int cropYear)
        {
            farmID = getFarmID(farmID);
            // Only CropYear is tested, so every entry of that year is returned whatever its farm.
            return DataAccess.Data.AnimalUnitsList.FindAll(
                delegate (AnimalUnits Item) { return Item.CropYear.Equals(cropYear); });

        }

        /// <summary>
        /// Returns the federal animal-unit total and puts the NR243 total in stateAU. Both are 0
        /// when the database is not active. Each entry's StateNumber is multiplied by the two
        /// factors of the lookup row found by its AnimalType label. Example: 100 head with factors
        /// 1.4 and 1.0 gives 140 returned and stateAU 100.
        /// </summary>
        public int getAnimalUnits(Guid farmID, int cropYear, out int stateAU)
        {
            stateAU = 0;
            if (!Data.isDatabaseActive()) return stateAU;
            List<AnimalUnits> units = getAnimalUnitsByYear(farmID, cropYear);
            double federalAU = 0; double stateNr243 = 0;
            foreach (AnimalUnits item in units)
            {
                string animalType = item.AnimalType;
                MiscData_AnimalUnits theLU = GetLookup.Data.getAnimalUnitsByLabel(animalType);
                federalAU += (item.StateNumber * theLU.EqFactorFederal);
                stateNr243 += (item.StateNumber * theLU.EqFactorNR243);
            }
            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even number
            // (2.5 becomes 2), and throws OverflowException beyond the int range.
            stateAU = Convert.ToInt32(stateNr243);
            return Convert.ToInt32(federalAU);
        }

        public GrazingHerds getGrazingHerd(Guid farmID, int cropYear, string herdName)
        {
            // When no herd matches, the caller gets this placeholder, which has ID Guid.Empty and
            // no farmID set.
            GrazingHerds theHerd = new GrazingHerds();
            theHerd.ID = Guid.Empty;
            farmID = getFarmID(farmID);
            GrazingHerds thisHerd = DataAccess.Data.GrazingHerdsList.Find(delegate (GrazingHerds Item)
            {
                // HerdName is compared case-sensitively, and farmID plays no part in the match.
                return Item.HerdName.Equals(herdName) && Item.CropYear.Equals(cropYear);
            });
            if (thisHerd != null) theHerd = thisHerd;
            return theHerd;
        }

        public GrazingHerds getGrazingHerd(Guid farmID, Guid herdID)
        {
            farmID = getFarmID(farmID);
            // This placeholder carries the value from getFarmID, so callers can tell which farm a
            // new herd belongs to.
            GrazingHerds theHerd = new GrazingHerds();
            theHerd.ID = Guid.Empty;
            theHerd.farmID = farmID;
            GrazingHerds thisHerd = DataAccess.Data.GrazingHerdsList.Find(delegate (GrazingHerds Item)
            {
                return Item.ID.Equals(herdID);
            });
            if (thisHerd != null) theHerd = thisHerd;
            return theHerd;
        }

        public GrazingHerds getGrazingHerdByNameAndYear(Guid farmID, string theName, int theYear)
        {
            GrazingHerds theHerd = new GrazingHerds();
            theHerd.ID = Guid.Empty;
            farmID = getFarmID(farmID);
            theHerd.farmID = farmID;
            // The search runs only when TrimIt returns false. theName is passed by ref, so the
            // name compared below is the value as TrimIt leaves it.
            if (!SnapPlus.Utility.Parsers.Data.TrimIt(ref theName))
            {
                foreach (GrazingHerds item in DataAccess.Data.GrazingHerdsList.FindAll(delegate (GrazingHerds Item) { return Item.CropYear.Equals(theYear); }))
                {
                    // The first herd of that year whose name matches ignoring case is used.
                    if (item.HerdName.Equals(theName, StringComparison.OrdinalIgnoreCase))
                    {
                        theHerd = item;
                        break;
                    }
                }
            }
            return theHerd;
        }

        public List<GrazingHerds> getGrazingHerds(Guid farmID, int cropYear)
        {
            farmID = getFarmID(farmID);
            // Herds must match both farm and year. They are sorted by HerdName with the default
            // string comparer.
            return DataAccess.Data.GrazingHerdsList.FindAll(
                delegate (GrazingHerds f) { return (f.farmID.Equals(farmID) && f.CropYear.Equals(cropYear)); })
                .OrderBy(Item => Item.HerdName).ToList();

        }

        public BindingList<GrazingHerds> getGrazingHerdsByYear(Guid farmID, int cropYear)
        {
            BindingList<GrazingHerds> theList = new BindingList<GrazingHerds>();
            farmID = getFarmID(farmID);
            // Only CropYear is tested. A BindingList is returned so the result can be bound to UI
            // controls.
            foreach (GrazingHerds item in (DataAccess.Data.GrazingHerdsList.FindAll(
                delegate (GrazingHerds f) { return f.CropYear.Equals(cropYear); })).ToList())
            {
                theList.Add(item);
            }
            return theList;
        }

        public BindingList<string> fillGrazingHerdNamesListByYear(Guid farmID, int theYear)
        {
            string functionName = "fillGrazingHerdNamesList";
            BindingList<string> theList = new BindingList<string>();
            farmID = getFarmID(farmID);
            // If an exception is raised, it is logged and the names collected so far are still
            // returned.
            try
            {
                foreach (GrazingHerds Item in DataAccess.Data.GrazingHerdsList)
                {
                    if (Item.CropYear == theYear)
                        theList.Add(Item.HerdName);
                }
            }
            catch (Exception e)
            {
                string str = e.Message;
                Logging.Syslog.Log.WriteEntry(str, className + functionName, Logging.Syslog.Log.Error);
            }
            return theList;
        }

        public List<GrazingAnimals> getGrazingAnimals(Guid farmID)
        {
            farmID = getFarmID(farmID);
            // Animals of the farm, sorted by AnimalType.
            return DataAccess.Data.GrazingAnimalsList.FindAll(
                delegate (GrazingAnimals Item)
                {
                    return Item.farmID.Equals(farmID);
                }).OrderBy(o => o.AnimalType).ToList();
        }

        public BindingList<GrazingAnimals> getGrazingAnimals(Guid farmID, Guid herdID)
        {
            BindingList<GrazingAnimals> theList = new BindingList<GrazingAnimals>();
            farmID = getFarmID(farmID);
            // Matches on herdID only and wraps the matches in a BindingList. getGrazingAnimalsList
            // returns the same matches as a plain List.
            foreach (GrazingAnimals item in DataAccess.Data.GrazingAnimalsList.FindAll(
                delegate (GrazingAnimals Item)
                {
                    return Item.herdID.Equals(herdID);
                }))
            {
                theList.Add(item);
            }
            return theList;
        }

        public List<GrazingAnimals> getGrazingAnimalsList(Guid farmID, Guid herdID)
        {
            farmID = getFarmID(farmID);
            return DataAccess.Data.GrazingAnimalsList.FindAll(
                delegate (GrazingAnimals Item)
                {
                    return Item.herdID.Equals(herdID);
                });
        }

        public GrazingAnimals getGrazingAnimal(Guid farmID, Guid herdID, Guid animalID)
        {
            farmID = getFarmID(farmID);
            // A placeholder with ID Guid.Empty and the farm's ID is returned when no animal has
            // animalID.
            GrazingAnimals theAnimal = new GrazingAnimals();
            theAnimal.ID = Guid.Empty;
            theAnimal.farmID = farmID;
            GrazingAnimals thisAnimal = DataAccess.Data.GrazingAnimalsList.Find(delegate (GrazingAnimals Item)
            {
                return Item.ID.Equals(animalID);
            });
            if (thisAnimal != null) theAnimal = thisAnimal;
            return theAnimal;
        }

        public List<GrazingRates> getGrazingRateDataList(Guid farmID, Guid herdID)
        {
            farmID = getFarmID(farmID);
            // Matches on HerdID alone.
            return DataAccess.Data.GrazingRatesList.FindAll(
                delegate (GrazingRates Item) { return Item.HerdID.Equals(herdID); });
        }

        public List<GrazingRates> getGrazingRates(Guid farmID, int cropYear)
        {
            farmID = getFarmID(farmID);
            // Matches on CropYear alone.
            return DataAccess.Data.GrazingRatesList.FindAll(
                delegate (GrazingRates Item) { return Item.CropYear.Equals(cropYear); });
        }

        public List<GrazingRates> getGrazingRates(Guid farmID, Guid herdID)
        {
            farmID = getFarmID(farmID);
            return DataAccess.Data.GrazingRatesList.FindAll(
                delegate (GrazingRates f) { return (f.farmID.Equals(farmID) && f.HerdID.Equals(herdID)); });
        }

        public GrazingRates getGrazingRate(Guid farmID, Guid herdID, int cropYear)
        {
            farmID = getFarmID(farmID);
            // All three keys must match. The default value is returned when none does.
            return DataAccess.Data.GrazingRatesList.Find(
                delegate (GrazingRates f) { return (f.farmID.Equals(farmID) && f.HerdID.Equals(herdID) && f.CropYear.Equals(cropYear)); });
        }

        public GrazingRates getGrazingRateData(Guid farmID, string herdName)
        {
            farmID = getFarmID(farmID);
            // The herd name is compared ignoring case, and farmID is not part of the match.
            GrazingRates theData = DataAccess.Data.GrazingRatesList.Find(delegate (GrazingRates f)
            {
                return (f.HerdName.Equals(herdName, StringComparison.OrdinalIgnoreCase));
            });
            if (theData != null) return theData;
            // The placeholder built here is replaced in both branches below, so callers never
            // receive it.
            theData = new GrazingRates();
            theData.ID = Guid.Empty;
            theData.farmID = farmID;
            // With no name match, the first rate row in the list is returned whatever its herd, or
            // null when the list is empty.
            if (DataAccess.Data.GrazingRatesList.Count > 0)
            {
                theData = DataAccess.Data.GrazingRatesList[0];
            }
            else
                theData = null;
            return theData;
        }

    }
}
