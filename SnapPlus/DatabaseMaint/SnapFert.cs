/*
 * Fills the shared fertilizer source list from three inputs in turn: the built-in standard
 * fertilizer strings, a fertilizer XML file that XMLReader.SnapFertilizerLookup flattens into
 * tab-separated lines, and the lookup table's fertilizer records. Each candidate must have a
 * non-blank name that is neither "Ammonium thiosulfate (AMS)" nor in the obsolete list. A copy is
 * then taken from getFertilizerSourceCopy, and it is added only if its ID is Guid.Empty. The
 * shared data is saved once, after all three passes. One instance, reached through Data, also
 * hands out copies of the list and its names.
 */
using System;
using System.Collections.Generic;
using SnapPlus.Abstract;
using SnapPlus.SharedDAL;
using Syslog = SnapPlus.Logging.Syslog;

namespace DatabaseMaint {
    public class SnapFert : AbstractSnapPlus {
        private const string exceptionHeader = "SnapFert exception: ";
        private const string className = "SnapFert: ";

        /// <summary>
        /// Built when the type is first used; with the private constructor below, this keeps every
        /// caller working through the one object returned by Data.
        /// </summary>
        private static readonly SnapFert instance = new SnapFert();

        private SnapFert() {
        }

        public static SnapFert Data {
            get {
                return instance;
            }
        }


        /// <summary>
        /// Returns an empty list when Init fails to open or parse the file, and likewise when no
        /// Fertilizer nodes exist. Otherwise its first two lines are headers (field names, then
        /// field types), followed by one line per fertilizer.
        /// </summary>
        private List<string> getCSVDataFromXML(string theFile) {
            List<string> retVal = new List<string>();
            if (XMLReader.SnapFertilizerLookup.Init(theFile)) {
                retVal = XMLReader.SnapFertilizerLookup.convertToCsv();
            }

            return retVal;
        }


        /// <summary>
        /// Returns how many fertilizers were added across all three passes. Each addition goes into
        /// the shared list straight away, but nothing is persisted until the Save call at the end.
        /// An exception from Save is logged and the count is still returned.
        /// </summary>
        public int getFertDataFromXML() {
            int itemsAdded = 0;

            bool theResult = false;
            string theFolder = SnapPlus.Utility.Paths.SnapPlusV1FertsDir;
            string theFile = "SnapPlusFerts.xml";
            string[] items;
            double dVal = double.MinValue;

            // Each standard entry is a comma-separated row read by position: name, solid flag,
            // density, then N, P2O5, K2O, S, Mg, Ca, B, Mn and Zn.
            foreach (string standardFert in SnapPlus.GetShared.Data.standardFertilizers) {
                items = standardFert.Split(',');

                // Rows with fewer than 12 fields are skipped. Fields past index 11 are still
                // trimmed and parsed, but the switch ignores them.
                if (items.Length >= 12) {
                    string fertName = items[0].Trim();

                    if (!fertName.Equals("Ammonium thiosulfate (AMS)", StringComparison.OrdinalIgnoreCase) &&
                        !string.IsNullOrWhiteSpace(fertName) &&
                        SnapPlus.GetShared.Data.obsoleteFertilizers.FindIndex(Item => Item.Equals(fertName, StringComparison.OrdinalIgnoreCase)) < 0) {
                        FertilizerSources frt = SnapPlus.GetShared.Data.getFertilizerSourceCopy(fertName);
                        if (frt != null) {
                            // A copy that already carries a non-empty ID is skipped, so only
                            // Guid.Empty records get a fresh ID and are added.
                            if (frt.ID.Equals(Guid.Empty)) {
                                frt.ID = Guid.NewGuid();

                                for (int i = 0; i < items.Length; i++) {
                                    items[i] = items[i].Trim();
                                    dVal = double.MinValue;
                                    // When parsing fails, TryParse sets dVal to 0, so a
                                    // non-numeric field writes 0 to its property. Only a parsed
                                    // negative leaves the copy's value unchanged, for example
                                    // "abc" gives 0 while "-1" is skipped.
                                    double.TryParse(items[i], out dVal);

                                    // This runs on every pass of the loop, including i = 0, so the
                                    // solid field is already trimmed and lowercased before case 1
                                    // reads it. "True" becomes "true".
                                    items[1] = items[1].Trim().ToLower();


                                    switch (i) {
                                        case 0:
                                            frt.Name = items[i];
                                            break;
                                        case 1:
                                            // The test is substring-based: "false" gives false,
                                            // while "1" and "10" both give true.
                                            frt.IsSolid = items[i].Contains("true") || items[i].Contains("1");
                                            break;
                                        case 2:
                                            if (dVal >= 0) {
                                                frt.LiquidDensity = dVal;
                                            }
                                            break;
                                        case 3:
                                            if (dVal >= 0) {
                                                frt.N = dVal;
                                            }
                                            break;
                                        case 4:
                                            if (dVal >= 0) {
                                                frt.P2O5 = dVal;
                                            }
                                            break;
                                        case 5:
                                            if (dVal >= 0) {
                                                frt.K2O = dVal;
                                            }
                                            break;
                                        case 6:
                                            if (dVal >= 0) {
                                                frt.S = dVal;
                                            }
                                            break;
                                        case 7:
                                            if (dVal >= 0) {
                                                frt.Mg = dVal;
                                            }
                                            break;
                                        case 8:
                                            if (dVal >= 0) {
                                                frt.Ca = dVal;
                                            }
                                            break;
                                        case 9:
                                            if (dVal >= 0) {
                                                frt.B = dVal;
                                            }
                                            break;
                                        case 10:
                                            if (dVal >= 0) {
                                                frt.Mn = dVal;
                                            }
                                            break;
                                        case 11:
                                            if (dVal >= 0) {
                                                frt.Zn = dVal;
                                            }
                                            break;
                                    }
                                }
                                // The source is only added to the in-memory shared list here; it
                                // is written out by the single Save at the end of the method.
                                SnapPlus.SharedDataAccess.Data.FertilizerSourcesList.Add(frt);
                                Syslog.Log.WriteEntry("Add standard fertilizer: " + frt.Name, Syslog.Log.Info);
                                itemsAdded++;
                            }
                        }
                    }
                }
            }


            // The folder and file name are joined with no separator, so SnapPlusV1FertsDir must
            // already end in one for the path to resolve.
            List<string> csvList = getCSVDataFromXML(theFolder + theFile);
            // convertToCsv joins fields with tabs rather than commas, so lines from the XML are
            // split on tab.
            char[] tab = "\t".ToCharArray();
            int j = -1;

            //skip the header stuff first 2 lines..
            foreach (string csvVal in csvList) {
                j++;
                // The first two lines are the field-name and field-type headers that convertToCsv
                // inserts, so they are skipped and the Split results are discarded.
                if (j == 0) {
                    csvVal.Split(tab);
                    continue;
                } else if (j == 1) {
                    csvVal.Split(tab);
                    continue;
                }
                items = csvVal.Split(tab);

                // An XML line holds name, solid and density, then one percent per
                // Formulation/Component in document order. Reaching 12 fields therefore needs at
                // least nine components, and they map by position, so their order must match N,
                // P2O5, K2O, S, Mg, Ca, B, Mn and Zn.
                if (items.Length >= 12) {
                    string fertName = items[0].Trim();

                    if (!string.IsNullOrWhiteSpace(fertName) &&
                        SnapPlus.GetShared.Data.obsoleteFertilizers.FindIndex(Item => Item.Equals(fertName, StringComparison.OrdinalIgnoreCase)) < 0 &&
                        !fertName.Trim().Equals("Ammonium thiosulfate (AMS)", StringComparison.OrdinalIgnoreCase)) {

                        FertilizerSources srcTemp = SnapPlus.GetShared.Data.getFertilizerSourceCopy(fertName);
                        if (srcTemp != null) {
                            if (srcTemp.ID.Equals(Guid.Empty)) {
                                srcTemp.ID = Guid.NewGuid();

                                for (int i = 0; i < items.Length; i++) {
                                    // Unlike the standard pass, every field is lowercased here, so
                                    // case 0 stores the name in lower case.
                                    items[i] = items[i].Trim().ToLower();
                                    dVal = double.MinValue;
                                    double.TryParse(items[i], out dVal);

                                    items[1] = items[1].ToLower();

                                    switch (i) {
                                        case 0:
                                            srcTemp.Name = items[i];
                                            break;
                                        case 1:
                                            srcTemp.IsSolid = items[i].Contains("true") || items[i].Contains("1");
                                            break;
                                        case 2:
                                            if (dVal >= 0) {
                                                srcTemp.LiquidDensity = dVal;
                                            }
                                            break;
                                        case 3:
                                            if (dVal >= 0) {
                                                srcTemp.N = dVal;
                                            }
                                            break;
                                        case 4:
                                            if (dVal >= 0) {
                                                srcTemp.P2O5 = dVal;
                                            }
                                            break;
                                        case 5:
                                            if (dVal >= 0) {
                                                srcTemp.K2O = dVal;
                                            }
                                            break;
                                        case 6:
                                            if (dVal >= 0) {
                                                srcTemp.S = dVal;
                                            }
                                            break;
                                        case 7:
                                            if (dVal >= 0) {
                                                srcTemp.Mg = dVal;
                                            }
                                            break;
                                        case 8:
                                            if (dVal >= 0) {
                                                srcTemp.Ca = dVal;
                                            }
                                            break;
                                        case 9:
                                            if (dVal >= 0) {
                                                srcTemp.B = dVal;
                                            }
                                            break;
                                        case 10:
                                            if (dVal >= 0) {
                                                srcTemp.Mn = dVal;
                                            }
                                            break;
                                        case 11:
                                            if (dVal >= 0) {
                                                srcTemp.Zn = dVal;
                                            }
                                            break;
                                    }
                                }
                                // The solid flag from the file is overridden. A name containing
                                // "liquid" or a density above 2.0 marks the source as liquid, and
                                // any density below 8.0 is then replaced with 11.0. For example,
                                // density 5 gives liquid at 11.0, "Liquid X" with density 1.3
                                // gives 11.0, and density 9.5 is kept. Every other source is
                                // forced to solid.
                                if (fertName.ToLower().Contains("liquid") || srcTemp.LiquidDensity > 2.0) {
                                    srcTemp.IsSolid = false;
                                    if (srcTemp.LiquidDensity < 8.0) {
                                        srcTemp.LiquidDensity = 1.1 * 10.0;
                                    }
                                } else if (!srcTemp.IsSolid) {
                                    //doesn't look like others were consistent so set solid
                                    srcTemp.IsSolid = true;
                                }

                                SnapPlus.SharedDataAccess.Data.FertilizerSourcesList.Add(srcTemp);
                                Syslog.Log.WriteEntry("Add XML fertilizer: " + srcTemp.Name, Syslog.Log.Info);
                                itemsAdded++;
                            }
                        }
                    }
                }
            }


            //add fertilizers found in the look ups as well
            foreach (SnapPlus.LookupDAL.MiscData_SnapFertilizer misc in SnapPlus.LookupDataAccess.Data.MiscData_SnapFertilizerList) {
                // Lookup records are copied field by field with no parsing and no >= 0 check, and
                // unlike the first two passes no new ID is set before adding.
                if (!misc.Name.Trim().Equals("Ammonium thiosulfate (AMS)", StringComparison.OrdinalIgnoreCase) &&
                    !string.IsNullOrWhiteSpace(misc.Name) &&
                    SnapPlus.GetShared.Data.obsoleteFertilizers.FindIndex(Item => Item.Equals(misc.Name, StringComparison.OrdinalIgnoreCase)) < 0) {
                    FertilizerSources frt = SnapPlus.GetShared.Data.getFertilizerSourceCopy(misc.Name);
                    if (frt != null) {
                        if (frt.ID.Equals(Guid.Empty)) {
                            frt.Name = misc.Name;
                            frt.IsSolid = misc.IsSolid;
                            frt.LiquidDensity = misc.Density;
                            frt.N = misc.N;
                            frt.P2O5 = misc.P2O5;
                            frt.K2O = misc.K2O;
                            frt.S = misc.S;
                            frt.Mg = misc.Mg;
                            frt.Ca = misc.Ca;
                            frt.B = misc.B;
                            frt.Mn = misc.Mn;
                            frt.Zn = misc.Zn;
                            SnapPlus.SharedDataAccess.Data.FertilizerSourcesList.Add(frt);
                            Syslog.Log.WriteEntry("Add lookup fertilizer: " + frt.Name, Syslog.Log.Info);
                            itemsAdded++;
                        }
                    }
                }
            }

            // theResult is set before Save runs, so the -1 branch below is not taken by the code
            // as it stands, and the count of added items is returned.
            theResult = true;
            try {
                // Saving happens once, after all three passes. If it throws, the sources added
                // above remain in the in-memory list.
                SnapPlus.SharedDataAccess.Data.Save();
            } catch (Exception e) {
                Syslog.Log.WriteEntry(e.Message, "SnapFert::getFertDataFromXML", Syslog.Log.Error);
            }

            if (!theResult) {
                itemsAdded = -1;
            }
            return itemsAdded;
        }


        /// <summary>
        /// The returned list is new, but it holds the same FertilizerSources objects as the shared
        /// list. Adding to or removing from it leaves the shared list alone, while changing an
        /// item's fields changes the shared item.
        /// </summary>
        public List<FertilizerSources> getFertilizerSources() {
            List<FertilizerSources> retVal = new List<FertilizerSources>();
            foreach (FertilizerSources fert in SnapPlus.SharedDataAccess.Data.FertilizerSourcesList) {
                retVal.Add(fert);
            }
            return retVal;
        }

        /// <summary>
        /// Names come out in the shared list's order, and duplicates are kept.
        /// </summary>
        public List<string> fillFertilizerNamesList() {
            List<string> retVal = new List<string>();
            foreach (FertilizerSources fert in SnapPlus.SharedDataAccess.Data.FertilizerSourcesList) {
                retVal.Add(fert.Name);
            }
            return retVal;
        }
    }
}
