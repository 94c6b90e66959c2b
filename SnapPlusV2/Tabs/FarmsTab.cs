/*
 * Holds the farm tab's state as one shared instance: the current farm and contact records and the
 * county, crop and contact name lists used for selection. RefreshFarms reloads that state from the
 * active database and clears it when no database is active. Init resets the IDs and initializes
 * the other tab singletons. The update methods replace stored county or crop selections,
 * MissingData checks the state for required values, and SaveFarmTab writes the farm and contact
 * back. farmIsActive, and so most of RefreshFarms, depends on Init having succeeded first.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using SnapPlus;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using SnapPlus.Abstract;
using Syslog = SnapPlus.Logging.Syslog;
using SharedDAL = SnapPlus.SharedDAL;

namespace SnapPlusV2.Tabs
{
    public class FarmsTab : AbstractSnapPlus
    {
        const string exceptionHeader = "FarmsTab exception: ";
        const string className = "FarmsTab: ";

        int MyDebugLevel { get; set; }

        /// <summary>
        /// Built once when the type is initialized; the constructor is private, so Data returns
        /// this same instance to every caller.
        /// </summary>
        static readonly FarmsTab instance = new FarmsTab();

        public bool BindingFarms { get; set; }

        public Farms CurrentFarm { get; set; }
        public ContactNames CurrentContact { get; set; }
        public List<string> CountyNames { get; set; }
		public List<string> CountyFips { get; set; }
        public List<string> CropNames { get; set; }
        public List<string> SelectedCountyNames { get; set; }
        public List<string> SelectedCropNames { get; set; }
        public List<string> ContactNames { get; set; }

        // protect the constructor
        FarmsTab()
        {
            // All lists start empty rather than null, so Count and foreach in MissingData and
            // getGDDCounties work before any refresh.
            MyDebugLevel = 1;
            BindingFarms = false;
            CurrentFarm = new Farms();
            CurrentContact = new ContactNames();
            CountyNames = new List<string>();
            CountyFips = new List<string>();
            CropNames = new List<string>();
            SelectedCountyNames = new List<string>();
            SelectedCropNames = new List<string>();
            ContactNames = new List<string>();
        }

        public static FarmsTab Data
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Set only by Init. It stays false until Init completes, and it drops back to false if any
        /// tab's Init throws.
        /// </summary>
        private bool Initialized = false;
        public bool Init()
        {
            string strMethodNameLabel = className + "Init() ";
            try
            {
                // Empty IDs make farmIsActive and contactIsActive report false until RefreshFarms
                // loads a farm. If one tab's Init throws, the tabs after it are skipped and
                // Initialized stays false.
                CurrentFarm.ID = Guid.Empty;
                CurrentContact.ID = Guid.Empty;
                GroupsTab.Data.Init();
                SubFarmsTab.Data.Init();
                FieldsTab.Data.Init();
                SoilTestsTab.Data.Init();
                NutrientSourcesTab.Data.Init();
                CropsTab.Data.Init();
                Initialized = true;
            }
            catch (Exception ex)
            {
                string strMsg = "Failed to other initialize tabs.  " + ex.Message;
                Syslog.Log.WriteEntry(strMsg, strMethodNameLabel, MyDebugLevel, Syslog.Log.Error);
                Initialized = false;
            }

            return Initialized;
        }

        public bool farmIsActive()
        {
            // && binds tighter than ?:, so the whole condition is tested. The result is true only
            // when Init succeeded and a farm ID is loaded.
            return Initialized && !CurrentFarm.ID.Equals(Guid.Empty) ? true : false;
        }
        public bool contactIsActive()
        {
            // Unlike farmIsActive, this does not require Init to have run.
            return !CurrentContact.ID.Equals(Guid.Empty) ? true : false;
        }

        public void SetWPDES(bool state)
        {
            // The in-memory flag always changes. The database farm record is updated and saved
            // only when data access is active.
            CurrentFarm.IsCafo = state;
            if (DataAccess.Data.IsActive)
            {
                Farms farm = GetData.Data.getCurrentFarm();
                farm.IsCafo = state;
                UpdateData.Data.SaveToDatabase(typeof(Farms));
            }
        }

        /// <summary>
        /// Builds a message for each missing item, each followed by a blank line. It returns an
        /// empty string when nothing is missing, or when the user chooses OK in the prompt.
        /// </summary>
        public string MissingData(bool showMessage)
        {
            string data = "";
            if (string.IsNullOrWhiteSpace(CurrentFarm.Name) || CurrentFarm.Name.Equals("missing", StringComparison.OrdinalIgnoreCase))
                data = "No FARM NAME has been supplied.\r\n\r\n";

            // The three branches give one combined message when both lists are empty, or a message
            // for whichever single list is empty.
            if (SelectedCountyNames.Count <= 0 && SelectedCropNames.Count <= 0)
                data += "No COUNTIES or CROPS have been selected.\r\n\r\n";
            else if (SelectedCountyNames.Count <= 0 && SelectedCropNames.Count > 0)
                data += "No COUNTIES have been selected.\r\n\r\n";
            else if (SelectedCropNames.Count <= 0)
                data += "No CROPS have been selected.\r\n\r\n";

            // A zero calibration mask adds the text from getCalibrationMessage.
            if (CurrentFarm.RateCalibrationMask.Equals(0))
                data += GetData.Data.getCalibrationMessage(',') + "\r\n\r\n";

            // A CAFO farm with no strategy shows an OK-only box and returns the text at once, so
            // the caller never gets the Continue prompt and the check cannot be bypassed.
            if (CurrentFarm.IsCafo && CurrentFarm.SWQMASpreadingStrategyMask == 0)
            {
                data += "No SWQMA Spreading Strategy has been selected.\r\n\r\n";
                if (showMessage)
                {
                    MessageBox.Show(data, "Missing data on Farms Tab");
                    return data;
                }
            }

            if (showMessage && data.Length > 0)
            {
                data += "Continue?\r\n\r\n";
                // OK clears data, so the caller sees an empty string and proceeds. Cancel leaves
                // the messages in place.
                if (MessageBox.Show(data, "Missing data on Farms Tab", MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Exclamation) == DialogResult.OK)
                    data = "";
            }

            return data;
        }

        /// <summary>
        /// Normalizes a date string to yyyy-MM-dd. For example, "3/5/2015 10:00 AM" becomes
        /// "2015-03-05". Unparseable input, or a year of 2001 or earlier, falls back to the
        /// database creation date.
        /// </summary>
        public string GetValidDate(string theDate)
        {
            DateTime date;
            string defaultDate = GetData.Data.getDatabaseCreated();
            if (DateTime.TryParse(theDate, out date))
            {
                if (date.Year <= 2001)
                    theDate = defaultDate;
                else
                    theDate = date.ToString("yyyy-MM-dd");
            }
            else
                theDate = defaultDate;

            // Only the text before the first space is kept, so a fallback date that carries a time
            // loses the time part.
            string[] parts = theDate.Split(new char[] { ' ' });
            if (parts.Length > 1)
                theDate = parts[0];

            return theDate;
        }

        /// <summary>
        /// Returns true only when exactly one farm exists, Init succeeded, and all lists filled. In
        /// every other path the result is false.
        /// </summary>
        public bool RefreshFarms()
        {
            string strMethodNameLabel = className + "RefreshFarms ";
            bool changed = false;
            // With no active database, all state is reset to empty objects and lists.
            if (!GetData.Data.isDatabaseActive())
            {
                CurrentFarm = new Farms();
                CurrentFarm.ID = Guid.Empty;
                CurrentContact = new ContactNames();
                CountyNames = new List<string>();
				CountyFips = new List<string>();
                CropNames = new List<string>();
                SelectedCountyNames = new List<string>();
                SelectedCropNames = new List<string>();
                ContactNames = new List<string>();
                return changed;
            }

            // With no farms, a blank farm with an empty ID is set. The contact is looked up with
            // Guid.Empty.
            int farmCount = GetData.Data.getFarmCount();
            if (farmCount <= 0)
            {
                string strMsg = "No farms found.";
                Syslog.Log.WriteEntry(strMsg, strMethodNameLabel, MyDebugLevel, Syslog.Log.Error);
                CurrentFarm = new Farms();
                CurrentFarm.Name = "";
                CurrentFarm.ID = Guid.Empty;
                CurrentFarm.NarrativeDate = GetValidDate("");
                CurrentContact = GetData.Data.getContact(CurrentFarm.ID);
                return changed;
            }

            // With several farms, the current farm and contact are loaded, but the lists and
            // CreateDate are not refreshed.
            if (farmCount > 1)
            {
                string strMsg = "There are " + farmCount.ToString() + " farms in this database.";
                Syslog.Log.WriteEntry(strMsg, strMethodNameLabel, MyDebugLevel, Syslog.Log.Error);
                CurrentFarm = GetData.Data.getCurrentFarm();
                CurrentFarm.NarrativeDate =  GetValidDate(CurrentFarm.NarrativeDate);
                CurrentContact = GetData.Data.getContact(CurrentFarm.ID);
                return changed;
            }

            CurrentFarm = GetData.Data.getCurrentFarm();
            CurrentFarm.NarrativeDate = GetValidDate(CurrentFarm.NarrativeDate);
            CurrentContact = GetData.Data.getContact(CurrentFarm.ID);

            CurrentFarm.CreateDate = GetValidDate(CurrentFarm.CreateDate);

            if (farmIsActive())
            {
                // Each step trims this string to the lists not yet filled, so the catch message
                // names the list that failed and those after it.
                string listNames = "CountyNames,CountyFips,SelectedCountyNames,CropNames,SelectedCropNames,ContactNames";
                try
                {
                    CountyNames = GetLookup.Data.fillCountyNamesList();
                    listNames = "CountyFips,SelectedCountyNames,CropNames,SelectedCropNames,ContactNames";
					CountyFips = GetLookup.Data.fillCountyFipsList();
                    listNames = "SelectedCountyNames,CropNames,SelectedCropNames,ContactNames";
                    SelectedCountyNames = GetData.Data.GetSelectedCountyNamesList();
                    // An empty stored selection, or one of exactly 72 names, is replaced by
                    // getDistinctCounties before sorting.
                    if (SelectedCountyNames.Count == 0 || SelectedCountyNames.Count == 72)
                        SelectedCountyNames = GetData.Data.getDistinctCounties();
                    SelectedCountyNames.Sort();
                    listNames = "CropNames,SelectedCropNames,ContactNames";
                    CropNames = GetLookup.Data.fillR2CropList();
                    listNames = "SelectedCropNames,ContactNames";
                    SelectedCropNames = GetData.Data.GetSelectedCropNamesList();
                    // Likewise, an empty crop selection or one of 276 or more names is replaced by
                    // getDistinctCrops.
                    if(SelectedCropNames.Count == 0 || SelectedCropNames.Count >= 276)
                        SelectedCropNames = GetData.Data.getDistinctCrops();
                    SelectedCropNames.Sort();
                    // fill from snapplus active database
                    listNames = "ContactNames";
                    ContactNames = GetData.Data.fillContactNamesList(CurrentFarm.ID);
                    ContactNames.Sort();
                }
                catch(Exception ex)
                {
                    string strMsg = exceptionHeader + "Failed to fill lists: " + listNames + "  " + ex.Message;
                    Syslog.Log.WriteEntry(strMsg, strMethodNameLabel, MyDebugLevel, Syslog.Log.Error);
                    return changed;
                }

                // With no contact for the farm, a default contact is built from the farm name with
                // TypeMask 1 and state "WI". A cross-reference row links its ID to the farm, and
                // both are saved at once.
                if (CurrentContact.ID.Equals(Guid.Empty))
                {
                    ContactNames cn = new ContactNames();
                    cn.farmID = CurrentFarm.ID;
                    cn.FullName = CurrentFarm.Name;
                    cn.TypeMask = 1;
                    cn.StateAbbr = "WI";
                    cn.IsDirty = false;
                    ContactsXref cx = new ContactsXref();
                    cx.contactID = cn.ID;
                    cx.parentID = cn.farmID;
                    cx.IsDirty = false;
                    UpdateData.Data.AddToList(cn, true);
                    UpdateData.Data.AddToList(cx, true);
                    DataAccess.Data.Save(false);
                    changed= true;
                }
                else
                    changed =  true;
            }

            // Reloaded so a contact created just above becomes CurrentContact.
            CurrentContact = GetData.Data.getContact(CurrentFarm.ID);
            return changed;
        }

        /// <summary>
        /// Returns an empty list unless the farm appears in more than one shared cross-reference.
        /// Otherwise it returns three lines per entry: path and file, farm and update info, and a
        /// blank line.
        /// </summary>
        public List<string> RefreshSharedFarms()
        {
            List<string> info = new List<string>();
            if (CurrentFarm == null)
                return info;
            Guid farmID = CurrentFarm.ID;
            if (farmID.Equals(Guid.Empty))
                return info;

            string fileName = GetData.Data.getDatabaseFileName();
            string mapFarmID = GetData.Data.GetMapFarmID();
            // Registers this farm, file and map ID in the shared store when no cross-reference
            // exists yet, so the lookup below finds at least this entry.
            if (GetShared.Data.getFarmXRef(farmID, fileName, mapFarmID) == null)
            {
                GetShared.Data.AddFarmXRef(farmID, fileName, CurrentFarm.Name, CurrentContact.FullName, mapFarmID);
                GetShared.Data.SaveToDatabase();
            }

            List<SharedDAL.mapFarmXRef> farmXRefList = GetShared.Data.getFarmXRefs(farmID, fileName, CurrentFarm.Name);
            if (farmXRefList.Count > 1)
            {
                foreach (SharedDAL.mapFarmXRef farmXRef in farmXRefList)
                {
                    string msg = "Path: " + farmXRef.FilePath + "\tFile: " + farmXRef.FileName;
                    info.Add(msg);
                    msg = "Farm: " + farmXRef.FarmName + "\tUpdated: " + farmXRef.UpdateDate + "\tby: " + farmXRef.UpdateBy;
                    info.Add(msg);
                    info.Add("");
                }
            }
            return info;
        }

        /// <summary>
        /// Returns Guid.Empty when CurrentFarm is null instead of throwing.
        /// </summary>
        public Guid GetCurrentID()
        {
            Guid currentFarmID;
            if (CurrentFarm != null)
            {
                currentFarmID = CurrentFarm.ID;
            }
            else
            {
                currentFarmID = Guid.Empty;
            }
            return currentFarmID;
        }

        /// <summary>
        /// Replaces the stored county selection: existing rows are deleted and saved first, then
        /// one row is added per selected item. It returns how many AddToList calls returned true,
        /// or 0 when no database is active.
        /// </summary>
        public int UpdateSelectedCounties(ArrayList selectedList)
        {
            int saveLevel = 0;
            if (!GetData.Data.isDatabaseActive())
                return saveLevel;

            List<SelectedCounties> myList = GetData.Data.getSelectedCountiesList();
            DataAccess.Data.Delete(myList);
            DataAccess.Data.Save(false);
            SelectedCountyNames.Clear();
            // Items come from an ArrayList and are converted with ToString. Duplicates in the
            // input are copied as they are.
            for (int i = 0; i < selectedList.Count; ++i)
            {
                string item = selectedList[i].ToString();
                SelectedCountyNames.Add(item);
            }
            // Sorting before adding rows makes rows be added in name order and keeps
            // SelectedCountyNames sorted, as RefreshFarms leaves it.
            SelectedCountyNames.Sort();
            foreach (string item in SelectedCountyNames)
            {
                SelectedCounties sc = new SelectedCounties();
                sc.farmID = CurrentFarm.ID;
                sc.countyName = item;
                sc.IsDirty = true;
                if (UpdateData.Data.AddToList(sc, true))
                    ++saveLevel;
            }
            UpdateData.Data.SaveToDatabase(typeof(SelectedCounties));
            return saveLevel;
        }

        /// <summary>
        /// Same replace-all steps as UpdateSelectedCounties, but without the active-database check
        /// before deleting.
        /// </summary>
        public int UpdateSelectedCrops(ArrayList selectedList)
        {
            int saveLevel = 0;

            List<SelectedCrops> myList = GetData.Data.getSelectedCropsList();
            DataAccess.Data.Delete(myList);
            DataAccess.Data.Save(false);
            SelectedCropNames.Clear();
            for (int i = 0; i < selectedList.Count; ++i)
            {
                string item = selectedList[i].ToString();
                SelectedCropNames.Add(item);
            }
            SelectedCropNames.Sort();
            foreach (string item in SelectedCropNames)
            {
                SelectedCrops sc = new SelectedCrops();
                sc.farmID = CurrentFarm.ID;
                sc.cropName = item;
                sc.IsDirty = true;
                if (UpdateData.Data.AddToList(sc, true))
                    ++saveLevel;
            }
            UpdateData.Data.SaveToDatabase(typeof(SelectedCrops));
            return saveLevel;
        }

        /// <summary>
        /// Adds the current farm to FarmsList when no entry has its ID, and the contact when
        /// IndexOfContactName finds none, then saves each type. It always returns true.
        /// </summary>
        public bool SaveFarmTab()
        {
            bool ok = true;

            if (farmIsActive())
            {
                if (DataAccess.Data.FarmsList.Find(farm => (farm.ID.Equals(CurrentFarm.ID))) == null)
                    UpdateData.Data.AddToList(CurrentFarm, true);

                UpdateData.Data.SaveToDatabase(typeof(Farms));
            }
            if (contactIsActive())
            {
                if (GetData.Data.IndexOfContactName(CurrentContact.farmID, CurrentContact.ID) < 0)
                    UpdateData.Data.AddToList(CurrentContact, true);

                UpdateData.Data.SaveToDatabase(typeof(ContactNames));
            }
            return ok;
        }

        /// <summary>
        /// Changes only the in-memory flag. SetWPDES also saves it to the database.
        /// </summary>
        public void SetCafoStatus(bool status)
        {
            CurrentFarm.IsCafo = status;
        }

        /// <summary>
        /// Counts selected counties found in AllTransitionCountyNames. For example, if two of five
        /// selected names are in that list, it returns 2. A name repeated in the selection is
        /// counted each time.
        /// </summary>
        public int getGDDCounties()
        {
            int gddCountyCount = 0;

            foreach (string name in SelectedCountyNames)
            {
                if (Lists.Data.AllTransitionCountyNames.Contains(name))
                    ++gddCountyCount;
            }
            return gddCountyCount;
        }
    }
}
