/*
 * Builds RotationApps rows by joining each source application record to three prepared inputs. The
 * Rotations list supplies the farm ID and validates the rotation. The TRotationDataXref list
 * produced with the RotationData rows supplies the rotation-year ID. The fertilizer or manure name
 * lists supply the source ID and canonical name. Those inputs must be built first, so rotations
 * and rotation data are converted before applications. Free-text seasons are also turned into a
 * numeric season code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.BasicDAL;
using Source = SnapPlus.SnapPlusV1DAL.SnapRotationApps;

namespace FF2TOSQLite.XRef
{
    class xref_RotationApps
    {
        public xref_RotationApps()
        {
        }

        // destructor
        ~xref_RotationApps()
        {
            GC.SuppressFinalize(this);
        }

        // Dispose implementation
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Case-insensitive match on fertilizerName, returning -1 when absent.
        /// </summary>
        public int getIndexOfName(List<FertilizerSources> dbObjsNames, string name)
        {
            return dbObjsNames.FindIndex(Source => Source.fertilizerName.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Same lookup over nutrient (manure) sources, matching nutrientName case-insensitively.
        /// </summary>
        public int getIndexOfName(List<NutrientSources> dbObjsNames, string name)
        {
            return dbObjsNames.FindIndex(Source => Source.nutrientName.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        // convert source list to insert objects
        public bool GetInsertObjList(List<Source> dbObjList, List<Rotations> sourceNames, List<TRotationDataXref> rotDataXref, List<FertilizerSources> fertNames, List<NutrientSources> manureNames, out List<RotationApps> dbObjs)
        {
            string ignoreID = new Guid().ToString();
            dbObjs = new List<RotationApps>();

            xref_Rotations tRotationXref = new xref_Rotations();

            {
                foreach (var v1 in dbObjList)
                {
                    if (!v1.RotationID.Equals(ignoreID))
                    {
                        RotationApps dbObj = new RotationApps();
                        dbObj.rotationID = new Guid(v1.RotationID);
                        // Only rotations already present in the converted Rotations list get
                        // application rows; others are dropped without notice.
                        int indexOfRotation = sourceNames.FindIndex(Item => Item.ID.Equals(dbObj.rotationID));
                        if (indexOfRotation >= 0)
                        {
                            // When no name matches, nameID stays the default Guid and theType
                            // keeps the raw RotAppType. For example, an unlisted fertilizer "XYZ"
                            // is stored with a default source ID and the name "XYZ".
                            Guid nameID = new Guid();
                            string theType = v1.RotAppType;

                            // Contains is case-sensitive, so a class spelled with lower-case
                            // "fert" falls to the other branch. Every class without "Fert", not
                            // only manure, is looked up among nutrient sources.
                            if (v1.RotAppClass.Contains("Fert"))
                            {
                                int indexOfType = getIndexOfName(fertNames, v1.RotAppType);
                                if (indexOfType >= 0)
                                {
                                    theType = fertNames[indexOfType].fertilizerName;
                                    nameID = fertNames[indexOfType].ID;
                                }
                            }
                            else
                            {
                                int indexOfType = getIndexOfName(manureNames, v1.RotAppType);
                                if (indexOfType >= 0)
                                {
                                    theType = manureNames[indexOfType].nutrientName;
                                    nameID = manureNames[indexOfType].ID;
                                }
                            }

                            dbObj.farmID = sourceNames[indexOfRotation].farmID;
                            dbObj.rotationID = (sourceNames[indexOfRotation].ID);

                            // Scans the whole xref list with no early exit, so if several entries
                            // share this rotation and year the last one wins. With no match,
                            // rotYearID stays the default Guid.
                            var rotYearID = new Guid();
                            foreach (var v2 in rotDataXref)
                            {
                                if (dbObj.rotationID.Equals(v2.v2RotationID))
                                {
                                    if (v2.RotYear.Equals(v1.RotYear))
                                    {
                                        rotYearID = v2.v2RotYearID;
                                    }
                                }
                            }
                            dbObj.rotYearID = rotYearID;

                            dbObj.sourceID = nameID;
                            dbObj.sourceName = theType;

                            dbObj.SourceClass = v1.RotAppClass;
                            dbObj.Rate = v1.RotAppRate;
                            dbObj.SpreadMethod = v1.RotAppSpreadMethod;
                            dbObj.Season = v1.RotAppSeason;

                            // A null Season throws NullReferenceException here. Matching is exact
                            // on the lower-cased text, so "Spring" maps to spring but " spring"
                            // with a leading space does not.
                            string lower = dbObj.Season.ToLower();
                            if (lower.Equals("fall"))
                            {
                                dbObj.SeasonCode = (int)SnapPlus.Utility.Constants.Season.fall;
                            }
                            else if (lower.Equals("winter"))
                            {
                                dbObj.SeasonCode = (int)SnapPlus.Utility.Constants.Season.winter;
                            }
                            else if (lower.Equals("spring"))
                            {
                                dbObj.SeasonCode = (int)SnapPlus.Utility.Constants.Season.spring;
                            }
                            else if (lower.Equals("summer"))
                            {
                                dbObj.SeasonCode = (int)SnapPlus.Utility.Constants.Season.summer;
                            }
                            else
                            {
                                // Any other text, such as "Autumn", falls back to the fall code.
                                dbObj.SeasonCode = (int)SnapPlus.Utility.Constants.Season.fall;
                            }

                            dbObjs.Add(dbObj);
                        }
                    }
                }
            }
            tRotationXref.Dispose();
            return (true);
        }

    }
}
