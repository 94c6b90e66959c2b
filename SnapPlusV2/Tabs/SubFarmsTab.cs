/*
 * Keeps the sub-farm list and the current sub-farm selection for the active farm in one shared
 * instance, reached through Data. Init, RefreshSubFarms and SetCurrentSubFarm reload the list from
 * the data layer when the database is active and a farm is set. Otherwise they cut the list down
 * to one default record. Each then calls AddShowAll, which inserts the "Show all fields." and
 * "..." entries if they are missing. GetDefaultName finds or creates the stored default record and
 * removes duplicates of it. The add, delete and field-assignment methods change stored data, save
 * it, and then reload the list.
 */
using System;
using System.Collections.Generic;

namespace SnapPlusV2.Tabs
{
    public class SubFarmsTab
    {
        private const string className = "UserControlFarm ";
        private const string exceptionHeader = "SubFarmsTab exception: ";
        /// <summary>
        /// Set only by Init; until Init runs, SubFarmIsActive reports false even when the list has
        /// entries.
        /// </summary>
        private bool Initialized;
        /// <summary>
        /// The current selection; the methods below find it in MyCollections by its Name, not its
        /// ID.
        /// </summary>
        private SnapPlus.DejaDAL.SubFarmNames m_MyCollection = new SnapPlus.DejaDAL.SubFarmNames();
        public SnapPlus.DejaDAL.SubFarmNames MyCollection
        {
            get {return m_MyCollection;}
            set {m_MyCollection = value ;}
        }

        /// <summary>
        /// Sub-farms offered for selection, including the entries AddShowAll inserts. The whole
        /// list is replaced on each database reload, so a reference held from an earlier read no
        /// longer tracks it.
        /// </summary>
        private List<SnapPlus.DejaDAL.SubFarmNames> m_MyCollections = new List<SnapPlus.DejaDAL.SubFarmNames>();
        public List<SnapPlus.DejaDAL.SubFarmNames>MyCollections 
        {
            get { return m_MyCollections; }
            set {m_MyCollections = value; }
        }
        private List<SnapPlus.DejaDAL.Fields> m_MyCollectionFields  = new List<SnapPlus.DejaDAL.Fields>();
        public List<SnapPlus.DejaDAL.Fields> MyCollectionFields
        {
            get{ return m_MyCollectionFields;}
            set { m_MyCollectionFields = value; }
        }

        /// <summary>
        /// Names of MyCollections in the same order; only Init and RefreshSubFarms rebuild it, not
        /// SetCurrentSubFarm.
        /// </summary>
        private List<string> m_MySubfarmNames = new List<string>();
        public List<string> MySubFarmNames
        {
            get{ return m_MySubfarmNames;}
            set { m_MySubfarmNames = value; }
        }
        private string m_DefaultSubfarmName = "Show all fields.";
        public string DefaultSubfarmName
        {
            get { return m_DefaultSubfarmName; }
            set { m_DefaultSubfarmName = value; }
        }

        /// <summary>
        /// Only SetCurrentSubFarm writes this, when loading a sub-farm's fields throws.
        /// </summary>
        String m_LastError = "";
        public String LastError
        {
            get { return m_LastError; }
            set { m_LastError = value; }
        }

        /// <summary>
        /// Runs once, when the static instance is created, so the farm ID captured here is whatever
        /// farm is current then; Init and the refresh methods replace this entry later.
        /// </summary>
        private SubFarmsTab()
        {
            Initialized = false;
            MyCollection.farmID = SnapPlus.GetData.Data.getCurrentFarmID();
            MyCollection.ID = SnapPlus.Utility.Const.SUBFARMID_ALL_FIELDS;
            MyCollection.Name = "Show all fields.";
        }
        private static readonly SubFarmsTab instance = new SubFarmsTab();
        public static SubFarmsTab Data
        {
            get
            {
                return instance;
            }
        }
        /// <summary>
        /// Loads the list, adds the synthetic entries and fills MySubFarmNames, then returns
        /// RefreshSubFarms, which repeats the load and also restores the selection. The result is
        /// false if FarmsTab has no active farm or the refresh throws.
        /// </summary>
        public bool Init()
        {
            Initialized = true;
            Guid farmID = SnapPlus.GetData.Data.getCurrentFarmID();
            MyCollection = GetDefaultName();
            if ((SnapPlus.GetData.Data.isDatabaseActive()) && (!farmID.Equals(Guid.Empty)))
                MyCollections = SnapPlus.GetData.Data.getSubFarmNames(farmID);
            else
            {
                // With no usable database the list holds only GetDefaultName's unsaved "..."
                // record. AddShowAll then adds just "Show all fields." at index 0, giving ["Show
                // all fields.", "..."].
                MyCollections.Clear();
                MyCollections.Insert(0, MyCollection);
            }

            AddShowAll();
  
            MySubFarmNames = new List<string>();
            foreach (SnapPlus.DejaDAL.SubFarmNames s in MyCollections)
                MySubFarmNames.Add(s.Name);
            return RefreshSubFarms();
        }
        public bool SubFarmIsActive()
        {
           
            // True only when Init has run and the list has at least one entry; a null list gives
            // false.
            if (MyCollections == null)
                return false;
            return ((MyCollections.Count > 0) && (Initialized == true));
        }
        /// <summary>
        /// Returns the stored record whose ID is SUBFARMID_ALL_FIELDS, creating it when none is
        /// stored. It falls back to an unsaved "..." record when the database is inactive or no
        /// farm is set. If adding the new record throws, the error is logged and that placeholder
        /// is returned.
        /// </summary>
        private SnapPlus.DejaDAL.SubFarmNames GetDefaultName()
        {
            Guid farmID = SnapPlus.GetData.Data.getCurrentFarmID();
            SnapPlus.DejaDAL.SubFarmNames subfarm = new SnapPlus.DejaDAL.SubFarmNames();
            subfarm.ID = SnapPlus.Utility.Const.SUBFARMID_ALL_FIELDS;
            subfarm.farmID = farmID;
            subfarm.Name = "...";
            subfarm.Notes = "";
            if ((SnapPlus.GetData.Data.isDatabaseActive())  && (!farmID.Equals(Guid.Empty)))
            {
                List<SnapPlus.DejaDAL.SubFarmNames> subfarms;
                subfarms = SnapPlus.GetData.Data.getSubFarmNames(farmID);

                subfarms = subfarms.FindAll(delegate (SnapPlus.DejaDAL.SubFarmNames f) {
                    return (f.ID.Equals(SnapPlus.Utility.Const.SUBFARMID_ALL_FIELDS));
                });
                //delete any extra errant default subfarms.  Should not happen, but it does.
                for (int i = subfarms.Count - 1; i > 0; i--)
                {
                    // Walks backwards down to index 1, so RemoveAt never shifts an unvisited item
                    // and the first match survives. With three matches, indexes 2 and 1 are
                    // deleted and index 0 is kept.
                    SnapPlus.UpdateData.Data.DeleteFromDatabase(subfarms[i] ,false) ;
                    subfarms.RemoveAt(i);
                }
                // Runs even when nothing was deleted.
                SnapPlus.UpdateData.Data.SaveToDatabase(typeof(SnapPlus.DejaDAL.SubFarmNames));

                try
                {

                    if (subfarms.Count == 0)
                    {
                        // The placeholder is handed to AddToList; this method does not save it
                        // afterwards.
                        SnapPlus.UpdateData.Data.AddToList(subfarm, true);
                    }
                    else
                        subfarm = subfarms[0];

                }
                catch (Exception ex)
                {
                    SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "GetDefaultName(subfarm)", SnapPlus.Logging.Syslog.Log.Error);
                }

            }  
            return subfarm;
        }
        /// <summary>
        /// Checks for the two synthetic entries by name and inserts any that are missing: "Show all
        /// fields." at index 0 and "..." at index 1. Insert(1) cannot go out of range: if the first
        /// block was skipped, the list already holds a "Show all fields." entry. An empty list
        /// becomes ["Show all fields.", "..."].
        /// </summary>
        private void AddShowAll()
        {
            Guid farmID = SnapPlus.GetData.Data.getCurrentFarmID();
            SnapPlus.DejaDAL.SubFarmNames subfarm;
            if (MyCollections.Find(delegate(SnapPlus.DejaDAL.SubFarmNames f) { return f.Name.Equals("Show all fields.");}) == null)
            {
                subfarm = new SnapPlus.DejaDAL.SubFarmNames();
                subfarm.farmID = farmID;
                subfarm.ID = new Guid("ffffffff-ffff-ffff-ffff-ffffffffffff");
                subfarm.Name = "Show all fields.";
                subfarm.Notes = "";
                MyCollections.Insert(0, subfarm);
                MyCollection = MyCollections[0];

            }
            if (MyCollections.Find(delegate(SnapPlus.DejaDAL.SubFarmNames f) { return f.Name.Equals("...");}) == null)
            {
                subfarm = new SnapPlus.DejaDAL.SubFarmNames();
                subfarm.farmID = farmID;
                subfarm.Name = "...";
                subfarm.Notes = "";
                MyCollections.Insert(1, subfarm);
                MyCollection = MyCollections[0];
            }

            // With a live database the selection is reset to the first entry, whatever its name.
            if ((SnapPlus.GetData.Data.isDatabaseActive()) && (!farmID.Equals(Guid.Empty)))
                MyCollection = MyCollections[0];
        }
        /// <summary>
        /// Does nothing and returns false unless FarmsTab reports an active farm. Otherwise it
        /// reloads the list, asks FieldsTab to refresh, rebuilds MySubFarmNames and reselects the
        /// current entry by name. Exceptions are logged and give false.
        /// </summary>
        public bool RefreshSubFarms()
        {
            bool retVal = false;
            if (FarmsTab.Data.farmIsActive())
            {
                try
                {
                    Guid farmID = SnapPlus.GetData.Data.getCurrentFarmID();
                    MyCollection = GetDefaultName();
                    if ((SnapPlus.GetData.Data.isDatabaseActive()) && (!farmID.Equals(Guid.Empty))) {
                     
                        MyCollections = SnapPlus.GetData.Data.getSubFarmNames(farmID);
                        FieldsTab.Data.RefreshSubfarms();
                    }
                    else
                    {
                        MyCollections.Clear();
                        MyCollections.Insert(0, MyCollection);
                    }

                    AddShowAll();
                    
                    MySubFarmNames = new List<string>();
                    foreach (SnapPlus.DejaDAL.SubFarmNames s in MyCollections)
                        MySubFarmNames.Add(s.Name);

                    // At this point MyCollection is MyCollections[0] in both branches: AddShowAll
                    // either inserted "Show all fields." there or reset the selection to index 0.
                    // So this always reselects the first entry.
                    SnapPlus.DejaDAL.SubFarmNames current = MyCollections.Find(delegate(SnapPlus.DejaDAL.SubFarmNames f) { return f.Name.Equals(MyCollection.Name); });
                    if (current != null)
                        SetCurrentSubFarm(current.Name);
                    retVal = true;
                }
                catch (Exception ex)
                {
                    SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "RefreshSubFarms()", SnapPlus.Logging.Syslog.Log.Error);
                }
            }
            return retVal;
        }
        /// <summary>
        /// Reloads the list and picks the current entry, then loads the fields for theName. Always
        /// returns true, even when the field load failed.
        /// </summary>
        public bool SetCurrentSubFarm (string theName)
        {
            string functionName = className + "SetCurrentSubFarm";
            bool retVal = false;

            //find the whole subfarm object with main property of "name"
            Guid ID = MyCollection.ID;  //may need to retain ID post load.
            Guid farmID = SnapPlus.GetData.Data.getCurrentFarmID();
            SnapPlus.DejaDAL.SubFarmNames defaultSubFarm = GetDefaultName();
            if ((SnapPlus.GetData.Data.isDatabaseActive()) && (!farmID.Equals(Guid.Empty)))
            {
                MyCollections = SnapPlus.GetData.Data.getSubFarmNames(farmID);
            }
            else
            {
                MyCollections.Clear();
                MyCollections.Insert(0, defaultSubFarm);
            }

            AddShowAll();
            if ((SnapPlus.GetData.Data.isDatabaseActive()) && (!farmID.Equals(Guid.Empty)))
            {
                var x = MyCollections.Find(delegate(SnapPlus.DejaDAL.SubFarmNames f){ return f.Name.Equals(theName); });
                // With a live database, a missing match or one with an empty ID falls back to the
                // first entry. Without a database, the selection AddShowAll made is kept.
                if ((x != null) && !x.ID.Equals(Guid.Empty))
                {
                    x.farmID = farmID;
                    MyCollection = x;
                }
                else
                {
                    MyCollection = MyCollections[0];
                }
            }
            try
            {
                MyCollectionFields.Clear();
                // Fields are fetched by theName, not by MyCollection.Name, so after a fallback
                // they may not belong to the selected entry. If the call throws, the list stays
                // empty because it was cleared first.
                MyCollectionFields = SnapPlus.GetData.Data.getFieldsInSubFarm(MyCollection.farmID, theName);
            }
            catch (Exception ex)
            {
                LastError = "Can't load subfarm fields for " + MyCollection.Name + ".  " + ex.Message;
                SnapPlus.Logging.Syslog.Log.WriteEntry(LastError, className + functionName, SnapPlus.Logging.Syslog.Log.Error);
            }
            retVal = true;
            return retVal;
        }
        /// <summary>
        /// Returns 1 and reselects obj when its name matches the current sub-farm, otherwise -1.
        /// FieldsTab is refreshed in both cases.
        /// </summary>
        public int UpdateSubFarm(SnapPlus.DejaDAL.SubFarmNames obj)
        {
            int retVal = -1;
            //update the display based on the new current subfarm name passed in through the parameter object.
            if (obj.Name.Equals(MyCollection.Name))
            {
                SetCurrentSubFarm(obj.Name);

                retVal = 1;
            }

            //Update the subfarm in the main collected fields.
            FieldsTab.Data.RefreshSubfarms();
            return retVal;
        }
        /// <summary>
        /// Keeps only sub-farms that have at least one field, running one field query per entry.
        /// </summary>
        public List<string> GetSubFarmNames()
        {
            List<string> retVal = new List<string>();
            foreach(SnapPlus.DejaDAL.SubFarmNames s in MyCollections)
            {
                List<SnapPlus.DejaDAL.Fields> fios = SnapPlus.GetData.Data.getFieldsInSubFarm(s.farmID, s.Name);
                if (fios.Count > 0)
                    retVal.Add(s.Name);
            }
            return retVal;

        }
        /// <summary>
        /// The loop does not stop at the first match, so with duplicate names the last entry's ID
        /// wins. An unknown name yields SUBFARMID_ALL_FIELDS.
        /// </summary>
        public Guid GetSubFarmID(string theName)
        {
            Guid retVal = SnapPlus.Utility.Const.SUBFARMID_ALL_FIELDS;
            foreach (SnapPlus.DejaDAL.SubFarmNames s in MyCollections)
            {
                if (s.Name.Equals(theName))
                    retVal = s.ID;
            }
            return retVal;
        }
        /// <summary>
        /// Before Init, or with an empty list, returns "Show all fields." and indx -1. Otherwise
        /// returns the current name and its index, which is -1 if that name is no longer listed.
        /// </summary>
        public string GetCurrentName(out int indx)
        {
            String retVal = "Show all fields.";
            if (SubFarmIsActive())
            {
                retVal = MyCollection.Name;
                indx = MyCollections.FindIndex(f => f.Name.Equals(retVal));
            }
            else
                indx = -1;
            return retVal;
            
        }
        /// <summary>
        /// Index of the first entry with that name, or -1.
        /// </summary>
        private int getSubfarmIndex(string subfarmName)
        {
            return MyCollections.FindIndex(Item => Item.Name.Equals(subfarmName));
        }

        /// <summary>
        /// The FarmID argument is overwritten by getFarmID before use. After adding and saving, the
        /// list is reloaded and the new name is selected. On any exception the returned object's ID
        /// is set to Guid.Empty, which callers can test for failure.
        /// </summary>
        public SnapPlus.DejaDAL.SubFarmNames AddSubFarm(Guid FarmID, string theName)
        {
            SnapPlus.DejaDAL.SubFarmNames obj = new SnapPlus.DejaDAL.SubFarmNames();
            FarmID = SnapPlus.GetData.Data.getFarmID();
            try
            {

                obj.ID = SnapPlus.Utility.Validity.getValidGuid(obj.ID);
                obj.farmID = FarmID;
                obj.Name = theName;

                SnapPlus.UpdateData.Data.AddToList(obj, true);
                SnapPlus.DataAccess.Data.Save(typeof(SnapPlus.DejaDAL.SubFarmNames), false);

                RefreshSubFarms();
                SetCurrentSubFarm(theName);

            }
            catch (Exception ex)
            {
                obj.ID = Guid.Empty;
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "UserControlFarm AddSubFarm", SnapPlus.Logging.Syslog.Log.Error);
            }
            return obj;
        }
        public int DeleteSubFarm(SnapPlus.DejaDAL.SubFarmNames obj)
        {
            // Removes the record and saves before reloading, so the deleted entry is gone from
            // MyCollections. Returns DeleteFromList's result.
            int retVal = SnapPlus.RemoveData.Data.DeleteFromList(obj);
            SnapPlus.DataAccess.Data.Save(false);
            RefreshSubFarms();
            return retVal;
        }
        /// <summary>
        /// Returns -1 without changes if obj has no farm or is the all-fields sub-farm. It also
        /// returns -1 if obj is not the current sub-farm, because UpdateSubFarm reports -1 then.
        /// UpdateSubFarm has already reselected and refreshed FieldsTab before the field assignment
        /// is written.
        /// </summary>
        public int UpdateSubFarmSelected(SnapPlus.DejaDAL.SubFarmNames obj, List<string> selected)
        {
            int retVal = -1;
            if (obj.farmID.Equals(Guid.Empty))
                return retVal;
            if (obj.ID.Equals(SnapPlus.Utility.Const.SUBFARMID_ALL_FIELDS))
                return retVal;
            if (UpdateSubFarm(obj) < 0)
                return retVal;
            string origName = obj.Name;

            retVal = SnapPlus.UpdateData.Data.AddSubFarmFields(obj, selected);

            //update the current application dataset.
            foreach (SnapPlus.DejaDAL.Fields field in FieldsTab.Data.GridDataSource)
            {
                // Copies the new assignment by field name onto the grid rows and, where one
                // exists, their map-field record, in memory before the save.
                if (selected.IndexOf(field.Name) >= 0)
                {
                    field.subFarmName = obj.Name;
                    SnapPlus.DejaDAL.mapFields localField = SnapPlus.GetData.Data.getMapField(field.ID);
                    if (localField != null)
                         localField.SubfarmName = field.subFarmName;
                }
            }
            //Update the commit the current subfarm selection and save the entire app dataset containing the changes.

            if (obj.Name.Equals(MyCollection.Name))
                SetCurrentSubFarm(obj.Name);
            int subfarmindex = -1;
            for (int x = 0; x < MyCollections.Count; x++)
            {
                SnapPlus.DejaDAL.SubFarmNames field = MyCollections[x];
                if (field.Equals(obj.Name))
                    subfarmindex = x;
            }
            SnapPlus.DataAccess.Data.Save(false);
            return retVal;
        }
    }
}
