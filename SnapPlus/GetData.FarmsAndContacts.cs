/*
 * Serves the UI's lookups for the farm record, crop year, contacts and subfarms by reading the
 * in-memory lists held by DataAccess.Data. The first entry of FarmsList is treated as the current
 * farm. getCurrentFarmID also deletes any further farm rows and saves. Many methods pass their
 * farmID through getFarmID, which swaps in the current farm's ID and calls VerifyFarmIDs only when
 * that ID differs from the one recorded in the shared farmCheck field. When no item is found, some
 * methods return a new object whose ID is Guid.Empty and others return null, so callers must
 * handle both.
 */
using System;
using System.Collections.Generic;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using System.Linq;
using System.Runtime.Caching;

namespace SnapPlus
{
    /// <summary>
    /// Summary description for GetData, which are routines for getting data for the UI.
    /// </summary>
    public partial class GetData : AbstractSnapPlus
    {
        /// <summary>
        /// Returns true when the user records for the running version look incomplete.
        /// CurrentVersionKey is set to 256 first, so the early return for fewer than three version
        /// numbers still leaves a key in place. An inactive database returns false and leaves the
        /// key unchanged.
        /// </summary>
        public bool getVersionNeedsRepair()
        {
            if (!isDatabaseActive())
                return false;

            GetData.Data.CurrentVersionKey = 256;
            bool retVal = true;
            if (CurrentVersionNumbers.Count < 3)
                return retVal;

            int major = CurrentVersionNumbers[0];
            int minor = CurrentVersionNumbers[1];
            int patch = CurrentVersionNumbers[2];
            int key = 256;
            // Maps the major version to a power-of-two key; for example, major 22 gives 1024.
            // Majors not listed keep the default of 256.
            switch (major)
            {
                case 2: key = 2; break;
                case 14: key = 4; break;
                case 15: key = 8; break;
                case 16: key = 16; break;
                case 17: key = 32; break;
                case 18: key = 64; break;
                case 19: key = 128; break;
                case 20: key = 256; break;
                case 21: key = 512; break;
                case 22: key = 1024; break;
                case 23: key = 2048; break;
                case 24: key = 4096; break;
                case 25: key = 8192; break;
            }

            GetData.Data.CurrentVersionKey = key;
            // True when no dbUsers row has this major and minor. Each following |= makes any one
            // of the three conditions enough to report a repair.
            retVal = DataAccess.Data.dbUsersList.FindAll(f => f.Major.Equals(major) && f.Minor.Equals(minor)).Count < 1;
            List<dbUsers> versionUsersList = getUsersByKey(key);
            retVal |= versionUsersList.Count < 1;
            retVal |= needsCurrentReleaseRepair();
            return retVal;
        }

        /// <summary>
        /// InDateTime is compared with the literal as an ordinal string, so the order is only
        /// chronological if the stored text has the same year-month-day layout. The result is true
        /// when fewer than two rows fall on or after that literal.
        /// </summary>
        bool needsCurrentReleaseRepair()
        {
            return DataAccess.Data.dbUsersList.FindAll(u => string.Compare(u.InDateTime, "2021-05-15") >= 0).Count < 2;
        }

        /// <summary>
        /// Returns -1 when the farm database is inactive or reading the count throws, and 0 when it
        /// is active but holds no farms.
        /// </summary>
        public int getFarmCount()
        {
            int retValue = -1;
            if (!isFarmDatabaseActive())
                return retValue;

            try
            {
                retValue = DataAccess.Data.FarmsList.Count;
            }
            catch (Exception exc)
            {
                Logging.Syslog.Log.WriteEntry(exc.Message, "GetData::getFarmCount()", Logging.Syslog.Log.Error);
            }

            return retValue;
        }

        /// <summary>
        /// Returns -1 both when the farm database is inactive and when FindIndex finds no match, so
        /// callers cannot tell these two cases apart.
        /// </summary>
        public int IndexOfFarm(Guid ID)
        {
            if (!isFarmDatabaseActive())
                return -1;

            return DataAccess.Data.FarmsList.FindIndex(Item => Item.ID.Equals(ID));
        }

        /// <summary>
        /// Results are cached under "getFarmByID" plus the lowercase GUID for two minutes of
        /// absolute time, so changes made to FarmsList in that window are not seen. The cache is
        /// checked before the database-active guard. An empty or unknown ID falls back to
        /// getCurrentFarm, and that fallback is cached under the requested ID.
        /// </summary>
        public Farms getFarmByID(Guid farmID)
        {
            MemoryCache cache = MemoryCache.Default;
            if (cache.Contains("getFarmByID" + farmID.ToString().ToLower()))
                return (Farms)cache.Get("getFarmByID" + farmID.ToString().ToLower());
           
            Farms retValue = new Farms();
            retValue.ID = Guid.Empty;
            if (!isFarmDatabaseActive())
                return retValue;

            // -9 marks in the log message that the index search never ran, as happens for an empty
            // farmID.
            int index = -9;
            try
            {
                if (farmID.Equals(Guid.Empty))
                {
                    if (DataAccess.Data.FarmsList.Count > 0)
                        retValue = getCurrentFarm();
                }
                else
                {
                    index = DataAccess.Data.FarmsList.FindIndex(Item => Item.ID.Equals(farmID));
                    if (index >= 0 && index < DataAccess.Data.FarmsList.Count)
                        retValue = DataAccess.Data.FarmsList[index];
                    else retValue = getCurrentFarm();
                }
            }
            catch (Exception exc)
            {
                Logging.Syslog.Log.WriteEntry(exc.Message, "GetData:: getFarmByID) " + index.ToString(), Logging.Syslog.Log.Error);
            }
            var cacheItemPolicy = new CacheItemPolicy
            {
                AbsoluteExpiration = DateTimeOffset.UtcNow.AddMinutes(2.0)
            };
            // getCurrentFarm can return null, and MemoryCache rejects null values, so only
            // non-null results are cached. Add leaves any existing entry for the key in place.
            if (retValue != null)
                cache.Add("getFarmByID" + farmID.ToString().ToLower(), retValue, cacheItemPolicy);

            return retValue;

        }

        /// <summary>
        /// The case-insensitive lookup runs only when TrimIt returns false, and it uses the name as
        /// TrimIt left it. Otherwise a placeholder whose ID is Guid.Empty is returned.
        /// </summary>
        public Farms getFarmByName(string theName)
        {
            Farms retValue = new Farms();
            retValue.ID = Guid.Empty;
            if (!isFarmDatabaseActive())
                return retValue;

            if (!Utility.Parsers.Data.TrimIt(ref theName))
            {
                Farms theFarm = DataAccess.Data.FarmsList.Find(Item => Item.Name.Equals(theName, StringComparison.OrdinalIgnoreCase));
                if (theFarm != null)
                    retValue = theFarm;
            }

            return retValue;
        }

        /// <summary>
        /// Returns null when the database is inactive, when FarmsList is null or empty, or when the
        /// first farm's ID is Guid.Empty. This guard checks isDatabaseActive, not
        /// isFarmDatabaseActive.
        /// </summary>
        public Farms getCurrentFarm()
        {
            Farms retValue = null;

            if (isDatabaseActive() && DataAccess.Data.FarmsList != null && DataAccess.Data.FarmsList.Count > 0)
            {
                if (!DataAccess.Data.FarmsList[0].ID.Equals(Guid.Empty))
                    retValue = DataAccess.Data.FarmsList[0];
            }

            return retValue;
        }

        /// <summary>
        /// Returns an empty string when there is no current farm, whereas getFarmName returns
        /// "&lt;na&gt;" in that case.
        /// </summary>
        public string getCurrentFarmName()
        {
            Farms theFarm = getCurrentFarm();
            if (theFarm == null)
                return "";

            return theFarm.Name;
        }

        public string getFarmName()
        {
            string retValue = "<na>";
            Farms atWork = getCurrentFarm();
            if (atWork != null)
            {
                if (!atWork.ID.Equals(Guid.Empty))
                    retValue = atWork.Name;
            }
            return retValue;
        }

        /// <summary>
        /// Returns the first farm plan whose CropYear matches, or null when there is none or when
        /// either database guard fails.
        /// </summary>
        public FarmPlans getFarmPlan(int cropYear)
        {
            FarmPlans retValue = null;
            if (isDatabaseActive() && isFarmDatabaseActive())
                retValue = DataAccess.Data.FarmPlansList.Find(f => f.CropYear.Equals(cropYear));

            return retValue;
        }

        /// <summary>
        /// The incoming farmID is ignored and replaced with the current farm's ID. Because
        /// farmCheck remembers the last verified ID, repeated calls for the same farm skip
        /// VerifyFarmIDs. getCurrentFarmID can delete extra farm rows along the way.
        /// </summary>
        public Guid getFarmID(Guid farmID)
        {
            farmID = getCurrentFarmID();
            if (!farmID.Equals(Guid.Empty) && !farmID.ToString().Equals(farmCheck))
            {
                UpdateData.Data.VerifyFarmIDs(farmID, "GetData: getFarmID()");
                farmCheck = farmID.ToString();
            }

            return farmID;
        }

        public Guid getFarmID()
        {
            return getCurrentFarmID();
        }

        /// <summary>
        /// A stored CurrentCropYear is used only when it lies strictly between 1980 and 2100.
        /// Otherwise, for example when it is 0, the year comes from getCropYear and is stored. 2020
        /// is returned only if that path throws.
        /// </summary>
        public int getCurrentCropYear()
        {
            int retValue = 2020;
            try
            {
                if (CurrentCropYear > 1980 && CurrentCropYear < 2100)
                    retValue = CurrentCropYear;
                else
                {
                    retValue = Utility.Parsers.Data.getCropYear();
                    CurrentCropYear = retValue;
                }
            }
            catch (Exception exc)
            {
                Logging.Syslog.Log.WriteEntry(exc.Message + exc.StackTrace, className + "getCurrentCropYear()", Logging.Syslog.Log.Error);
            }

            return retValue;
        }

        /// <summary>
        /// Uses the same exclusive range as getCurrentCropYear. An out-of-range year is replaced,
        /// and the value actually stored is returned.
        /// </summary>
        public int setCurrentCropYear(int cropYear)
        {
            if (cropYear <= 1980 || cropYear >= 2100)
                cropYear = Utility.Parsers.Data.getCropYear();

            CurrentCropYear = cropYear;
            return cropYear;
        }

        /// <summary>
        /// Returns the first farm's ID. When there is more than one farm, every other row is
        /// deleted and saved. VerifyFarmIDs then receives the ID of the second row, one of the
        /// deleted ones. For example, with farms A, B and C this returns A, deletes B and C, and
        /// verifies with B.
        /// </summary>
        public Guid getCurrentFarmID()
        {
            Guid retValue = Guid.Empty;

            if (isDatabaseActive() && DataAccess.Data.FarmsList != null && DataAccess.Data.FarmsList.Count > 0)
            {
                retValue = DataAccess.Data.FarmsList[0].ID;
                if (DataAccess.Data.FarmsList.Count > 1)
                {
                    List<Farms> dupsList = new List<Farms>();
                    for (int f = 1; f < DataAccess.Data.FarmsList.Count; f++)
                        dupsList.Add(DataAccess.Data.FarmsList[f]);

                    Guid dumpID = dupsList[0].ID;
                    DataAccess.Data.Delete(dupsList);
                    DataAccess.Data.Save(false);

                    if (!dumpID.Equals(Guid.Empty) && !dumpID.ToString().Equals(farmCheck))
                    {
                        UpdateData.Data.VerifyFarmIDs(dumpID, "GetData: getCurrentFarmID()");
                        farmCheck = dumpID.ToString();
                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// Returns false when there is no current farm.
        /// </summary>
        public bool isFarmCAFO()
        {
            Farms theFarm = getCurrentFarm();
            if (theFarm == null)
                return false;

            return theFarm.IsCafo;
        }

        /// <summary>
        /// Works out acre-weighted averages of soil loss and P Index over active fields and returns
        /// a display string. An active field is skipped and counted in msgCount when its SCI equals
        /// -9999.0 or its AvgPI or ConsSoilLoss is negative. Both averages are rounded to one
        /// decimal.
        /// </summary>
        public string getFarmPIandSoilTSummary(int cropYear, out double avgSoilLoss, out double avgPIndex, out double totalFields, out double totalAcres)
        {
            string retValue = "Farm averages: ";

            List<Fields> fieldsList = GetData.Data.getFields(Guid.Empty, true);
            avgSoilLoss = 0.0;
            avgPIndex = 0.0;
            // This count includes inactive fields, so "of N fields" compares usable fields against
            // every field returned.
            totalFields = fieldsList.Count;
            totalAcres = 0.0;
            string format = "N1";

            double totSoilLoss = 0.0;
            double totPInd = 0.0;
            int fieldCount = 0;
            int msgCount = 0;
            foreach (Fields aField in fieldsList)
            {
                if (aField.IsActive)
                {
                    FieldPlans fieldPlan = GetData.Data.getFieldPlans(aField.farmID, aField.ID);
                    if (fieldPlan.SCI.Equals(-9999.0) || fieldPlan.AvgPI < 0.0 || fieldPlan.ConsSoilLoss < 0.0)
                    {
                        msgCount++;
                        continue;
                    }
                    fieldCount++;

                    // The divisor and the weights both use farmed acres. For example, 10 acres at
                    // 3 t/ac plus 30 acres at 1 t/ac gives 60/40 = 1.5.
                    double cropAcres = GetData.Data.getFarmedAcres(aField);
                    totalAcres += cropAcres;
                    totSoilLoss += fieldPlan.ConsSoilLoss * cropAcres;
                    totPInd += fieldPlan.AvgPI * cropAcres;
                }
            }

            // Zero acres means no field contributed, either because every active field was skipped
            // or because those used have no farmed acres.
            double denominator = totalAcres;
            if (denominator > 0.0)
            {
                avgSoilLoss = Math.Round(totSoilLoss / denominator, 1);
                avgPIndex = Math.Round(totPInd / denominator, 1);
                // For example, 40 acres over 2 usable fields out of 3 gives "Farm average for 40.0
                // acres", a line break, then "in 2 of 3 fields.". The "of" part appears only when
                // some field was skipped.
                retValue = "Farm average for " + totalAcres.ToString(format) + " acres \r\nin " + fieldCount.ToString();
                if (msgCount.Equals(0))
                    retValue += " fields.\r\n";
                else retValue += " of " + totalFields.ToString() + " fields.\r\n";

                retValue += "    Soil loss (tons/acre): " + avgSoilLoss.ToString(format) + "\r\n    P Index: " + avgPIndex.ToString(format);
                return retValue;
            }

            // When msgCount is zero the message says there are no active fields, even if active
            // fields exist with zero farmed acres.
            if (msgCount.Equals(0))
                retValue += "No active fields.";
            else retValue += msgCount.ToString() + " of " + totalFields.ToString()
                    + " fields\r\n    need model updates.";

            return retValue;
        }

        /// <summary>
        /// Lists the documentation names for keys 1, 2 and 4 of RateCalibrationMask, each followed
        /// by the delimiter and a space. The final Trim drops the trailing space and TrimEnd drops
        /// the last delimiter, so with ',' two names become "A, C". If the mask is nonzero but
        /// isMaskKeySet reports none of these keys, the result is an empty string.
        /// </summary>
        public string getCalibrationMessage(char theDelimiter)
        {
            string retValue = "";
            string delimiter = Convert.ToString(theDelimiter) + " ";

            Farms atWork = GetData.Data.getCurrentFarm();
            // getCurrentFarm can return null, which is treated as no documentation selected.
            int rateCalMask = atWork == null ? 0 : atWork.RateCalibrationMask;
            if (rateCalMask.Equals(0))
            {
                retValue = "No spreader calibration rate documentation has been selected.";
                return retValue;
            }

            int key = 1;
            // NutrientApplicationRateDocumentationStr is indexed by the key value itself, so it
            // must have an entry at index 4.
            if (Utility.SnapMath.isMaskKeySet(atWork.RateCalibrationMask, key))
                retValue += Utility.Lists.Data.NutrientApplicationRateDocumentationStr[key] + delimiter;
            key = 2;
            if (Utility.SnapMath.isMaskKeySet(atWork.RateCalibrationMask, key))
                retValue += Utility.Lists.Data.NutrientApplicationRateDocumentationStr[key] + delimiter;
            key = 4;
            if (Utility.SnapMath.isMaskKeySet(atWork.RateCalibrationMask, key))
                retValue += Utility.Lists.Data.NutrientApplicationRateDocumentationStr[key] + delimiter;
            retValue = retValue.Trim().TrimEnd(theDelimiter);

            return retValue;
        }

        /// <summary>
        /// getFarmID runs for its side effects only. The search covers every contact name by ID,
        /// without regard to farm.
        /// </summary>
        public int IndexOfContactName(Guid farmID, Guid ID)
        {
            farmID = getFarmID(farmID);
            return DataAccess.Data.ContactNamesList.FindIndex(Item => Item.ID.Equals(ID));
        }

        /// <summary>
        /// True when a cross-reference links this contact to the current farm.
        /// </summary>
        public bool isFarmContactold(Guid farmID, Guid ID)
        {
            farmID = getFarmID(farmID); 
            ContactsXref theXref = DataAccess.Data.ContactsXrefList.Find(Item => Item.contactID.Equals(ID) && Item.parentID.Equals(farmID));
            return (theXref != null);
        }

        /// <summary>
        /// True only when the contact is the first one, in list order, among the farm's contacts
        /// that have key 1 set in TypeMask. Any later contact with that key returns false.
        /// </summary>
        public bool isFarmContact(Guid farmID, Guid ID)
        {
            List<ContactNames> theList = GetData.Data.getContactNames(farmID);
            if (theList.Count == 0)
                return false;

            List<ContactNames> preparersList = theList.FindAll(Item => Utility.SnapMath.isMaskKeySet(Item.TypeMask, 1));
            if (preparersList.Count == 0)
                return false;

            if (preparersList[0].ID == ID) return true;
            return false;
        }

        /// <summary>
        /// Looks up the contact through the first cross-reference for parentID. If that yields
        /// Guid.Empty, orphan references whose contactID matches no contact name are deleted and
        /// saved, even when there are none. The lookup then runs once more, so a parent whose first
        /// reference was an orphan can reach its next one.
        /// </summary>
        public ContactNames getContact(Guid parentID)
        {
            ContactNames retValue = new ContactNames();
            retValue.ID = Guid.Empty;

            ContactsXref theXref = DataAccess.Data.ContactsXrefList.Find(Item => Item.parentID.Equals(parentID));
            if (theXref != null)
            {
                ContactNames theContactName = GetData.Data.getContactName(theXref.contactID);
                retValue = theContactName;
            }

            if (retValue.ID == Guid.Empty)
            {
                // For each reference this scans ContactNamesList, so the work grows with the
                // product of the two list sizes.
                var qry = from p in DataAccess.Data.ContactsXrefList where !DataAccess.Data.ContactNamesList.Any(p2 => p2.ID == p.contactID) select p;
                List<ContactsXref> xrefs = qry.ToList();
                DataAccess.Data.Delete(xrefs);
                DataAccess.Data.Save(typeof(ContactsXref), false);

                theXref = DataAccess.Data.ContactsXrefList.Find(Item => Item.parentID.Equals(parentID));
                if (theXref != null)
                {
                    ContactNames theContactName = GetData.Data.getContactName(theXref.contactID);
                    retValue = theContactName;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Returns null when the index is out of range.
        /// </summary>
        public ContactNames getContact(int index)
        {
            ContactNames retValue = null;
            if (index >= 0 && index < DataAccess.Data.ContactNamesList.Count)
                retValue = DataAccess.Data.ContactNamesList[index];

            return retValue;
        }

        /// <summary>
        /// Matches FullName case-insensitively and returns the first match, or null when there is
        /// none.
        /// </summary>
        public ContactNames getContact(string name)
        {
            ContactNames retValue = null;
            retValue = DataAccess.Data.ContactNamesList.Find(f => f.FullName.Equals(name, StringComparison.OrdinalIgnoreCase));
            return retValue;
        }

        /// <summary>
        /// Returns a placeholder whose ID is Guid.Empty when no contact has this ID.
        /// </summary>
        public ContactNames getContactName(Guid contactID)
        {
            ContactNames retValue = new ContactNames();
            retValue.ID = Guid.Empty;

            ContactNames theName = DataAccess.Data.ContactNamesList.Find(Item => Item.ID.Equals(contactID));
            if (theName != null)
                retValue = theName;

            return retValue;
        }

        /// <summary>
        /// Returns the current farm's contacts plus those whose farmID is Guid.Empty, which are
        /// shared by every farm.
        /// </summary>
        public List<ContactNames> getContactNames(Guid farmID)
        {
            farmID = getFarmID(farmID); 
            return DataAccess.Data.ContactNamesList.FindAll(Item => Item.farmID.Equals(farmID) || Item.farmID.Equals(Guid.Empty));
        }

        /// <summary>
        /// Sorted by last name descending, then by full name ascending.
        /// </summary>
        public List<ContactNames> getContactLastNames()
        {
            return DataAccess.Data.ContactNamesList.OrderByDescending(Item => Item.LastName).ThenBy(Item => Item.FullName).ToList();
        }

        /// <summary>
        /// Matches on contactID only, so references under any parent are returned.
        /// </summary>
        public List<ContactsXref> getContactXrefs(Guid farmID, Guid ID)
        {
            farmID = getFarmID(farmID);
            return DataAccess.Data.ContactsXrefList.FindAll(Item => Item.contactID.Equals(ID));
        }

        /// <summary>
        /// Returns the first contact whose TypeMask has the bit with value 2 set, or null when
        /// there is none.
        /// </summary>
        public ContactNames getPreparerInfo()
        {
            return DataAccess.Data.ContactNamesList.Find(f => (f.TypeMask & 2) != 0);
        }

        /// <summary>
        /// Without a match, returns an unsaved placeholder named "Show all fields." with ID
        /// Guid.Empty, IsDirty true and the current farm ID. A match is the stored object itself,
        /// so setting IsDirty to false changes the list entry.
        /// </summary>
        public SubFarmNames getSubFarmName(Guid farmID, Guid subfarmID)
        {
            farmID = getFarmID(farmID); 
            SubFarmNames retValue = new SubFarmNames();
            retValue.ID = Guid.Empty;
            retValue.farmID = farmID;
            retValue.Name = "Show all fields.";
            retValue.IsDirty = true;

            SubFarmNames sfn = DataAccess.Data.SubFarmNamesList.Find(Item => Item.ID.Equals(subfarmID));
            if (sfn != null)
            {
                retValue = sfn;
                retValue.IsDirty = false;
            }

            return retValue;
        }

        /// <summary>
        /// The name must match exactly, including case. A null name is treated as "Show all
        /// fields.", which can match a stored row with that name. A found row has IsDirty cleared
        /// on the stored object.
        /// </summary>
        public SubFarmNames getSubFarmName(Guid farmID, string subfarmName)
        {
            farmID = getFarmID(farmID); 
            SubFarmNames retValue = new SubFarmNames();
            retValue.ID = Guid.Empty;
            retValue.farmID = farmID;
            retValue.Name = "Show all fields.";
            retValue.IsDirty = true;

            if (subfarmName == null)
                subfarmName = "Show all fields.";

            SubFarmNames sfn = DataAccess.Data.SubFarmNamesList.Find(Item => Item.Name.Equals(subfarmName));
            if (sfn != null)
            {
                retValue = sfn;
                retValue.IsDirty = false;
            }

            return retValue;
        }

        /// <summary>
        /// Drops the "..." and "Show all fields." placeholders (case-insensitive) and blank names,
        /// then sorts by name. Rows are not filtered by farm. A null Name throws inside the lambda;
        /// the exception is logged and an empty list is returned.
        /// </summary>
        public List<SubFarmNames> getSubFarmNames(Guid farmID)
        {
            string funcName = "getSubFarmNames";

            List<SubFarmNames> retValue = new List<SubFarmNames>();

            if (isDatabaseActive())
            {
                farmID = getFarmID(farmID); 
                try
                {
                    retValue = DataAccess.Data.SubFarmNamesList.FindAll(f => 
                            !f.Name.Equals("...") && !f.Name.Equals("Show all fields.", StringComparison.OrdinalIgnoreCase) 
                                && !f.Name.Equals("...", StringComparison.OrdinalIgnoreCase) && !string.IsNullOrWhiteSpace(f.Name)).OrderBy(Item => Item.Name).ToList();
                }
                catch (Exception exc)
                {
                    string msg = exc.Message;
                    Logging.Syslog.Log.WriteEntry(msg, className + funcName, Logging.Syslog.Log.Error);
                }
            }
            else Logging.Syslog.Log.WriteEntry("Database not active", className + funcName, Logging.Syslog.Log.Warning);

            return retValue;
        }

        /// <summary>
        /// The placeholder names and blank names return an empty list. Other names match
        /// subFarmName case-insensitively across all nutrient production rows.
        /// </summary>
        public List<NutrientProduction> getNutrientProductionInSubFarm(Guid farmID, string subfarmName)
        {
            farmID = getFarmID(farmID);
            string funcName = "getNutrientProductionInSubFarm";
            List<NutrientProduction> retValue = new List<NutrientProduction>();

            if (subfarmName.Equals("...") || subfarmName.Equals("Show all fields.") || string.IsNullOrWhiteSpace(subfarmName))
                return retValue;

            try
            {
                retValue = DataAccess.Data.NutrientProductionList.FindAll(f => f.subFarmName.Equals(subfarmName, StringComparison.OrdinalIgnoreCase));
            }
            catch (Exception exc)
            {
                string msg = exc.Message;
                Logging.Syslog.Log.WriteEntry(msg, className + funcName, Logging.Syslog.Log.Error);
            }

            return retValue;
         }

        /// <summary>
        /// A blank name becomes "Show all fields.", which returns all active fields from getFields.
        /// "..." returns active fields with no subfarm or a "..." subfarm. Any other name matches
        /// subFarmName case-insensitively. The result is ordered by AlphaNumericName, and is empty
        /// if the lookup throws.
        /// </summary>
        public List<Fields> getFieldsInSubFarm(Guid farmID, string subfarmName)
        {
            farmID = getFarmID(farmID); 
            string funcName = "getFieldsInSubFarm";
            List<Fields> retValue = new List<Fields>();

            if (string.IsNullOrWhiteSpace(subfarmName))
                subfarmName = "Show all fields.";

            try
            {
                if (subfarmName.Equals("Show all fields."))
                    retValue = getFields(farmID, true);
                else if (subfarmName.Equals("...") || string.IsNullOrWhiteSpace(subfarmName))
                    retValue = DataAccess.Data.FieldsList.FindAll(f => f.IsActive && (string.IsNullOrWhiteSpace(f.subFarmName) || f.subFarmName.Equals("...")));
                else retValue = DataAccess.Data.FieldsList.FindAll(f => f.IsActive && string.Equals(f.subFarmName, subfarmName, StringComparison.OrdinalIgnoreCase));
            }
            catch (Exception exc)
            {
                string msg = exc.Message;
                Logging.Syslog.Log.WriteEntry(msg, className + funcName, Logging.Syslog.Log.Error);
            }

            return retValue.OrderBy(o => o.AlphaNumericName).ToList();
        }

        /// <summary>
        /// Resolves the ID through getSubFarmName. An unknown ID returns the placeholder with
        /// Guid.Empty, which gives an empty list here rather than every field.
        /// </summary>
        public List<Fields> getFieldsInSubFarm(Guid farmID, Guid subfarmID)
        {
            List<Fields> retValue = new List<Fields>();
            if (!isDatabaseActive())
                return retValue;

            SubFarmNames atWork = getSubFarmName(farmID, subfarmID);
            if (atWork == null || atWork.ID.Equals(Guid.Empty) || string.IsNullOrWhiteSpace(atWork.Name))
                return retValue;

            retValue = getFieldsInSubFarm(atWork.farmID, atWork.Name);
            return retValue;
        }

        /// <summary>
        /// Collects the subfarm or group names that have at least one active field, skipping the
        /// placeholder names and duplicates, and returns them sorted. Subfarms are looked up by
        /// name across all farms, while groups use each group's own farmID and ID.
        /// </summary>
        public List<string> fillSubfarmOrGroupNamesList(bool getSubfarmNames)
        {
            List<string> retValue = new List<string>();
            if (!isDatabaseActive())
                return retValue;

            if (getSubfarmNames)
            {
                foreach (SubFarmNames sfn in DataAccess.Data.SubFarmNamesList)
                {
                    string theName = sfn.Name;
                    if (theName.Equals("...") || theName.Equals("Show all fields."))
                        continue;

                    List<Fields> theFieldsList = getFieldsInSubFarm(Guid.Empty, theName);

                    if (theFieldsList.FindAll(f => f.IsActive).Count > 0)
                    {
                        if (retValue.IndexOf(theName) < 0)
                            retValue.Add(theName);
                    }
                }
            }
            else
            {
                foreach (GroupNames gn in DataAccess.Data.GroupNamesList)
                {
                    string theName = gn.Name;
                    if (theName.Equals("...") || theName.Equals("Show all fields."))
                        continue;

                    List<Fields> theFieldsList = getFieldsInGroup(gn.farmID, gn.ID);
                    if (theFieldsList.FindAll(f => f.IsActive).Count > 0)
                    {
                        if (retValue.IndexOf(theName) < 0)
                            retValue.Add(theName);
                    }
                }
            }

            retValue.Sort();
            return retValue;
        }

        /// <summary>
        /// Includes a field when its subFarmName is in names, compared with ArrayList.IndexOf and
        /// so case-sensitive for strings, and it has a non-empty ID and a non-blank name. Active
        /// status is not checked. The result is ordered by AlphaNumericName.
        /// </summary>
        public List<Fields> getFieldsInSubFarm(Guid farmID, System.Collections.ArrayList names)
        {
            List<Fields> retValue = new List<Fields>();

            if (!isDatabaseActive())
                return retValue;

            farmID = getFarmID(farmID);
            retValue = DataAccess.Data.FieldsList.FindAll(f => !f.ID.Equals(Guid.Empty) && !string.IsNullOrWhiteSpace(f.Name) && !(names.IndexOf(f.subFarmName) < 0)).ToList().OrderBy(o => o.AlphaNumericName).ToList();

            return retValue;
        }
    }
}
