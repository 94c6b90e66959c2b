/*
 * Keeps one shared instance that holds the current farm's group list, the selected group, and that
 * group's field cross-references and fields. Init and RefreshGroups reload the groups from the
 * database, put an in-memory "Show all fields." entry at index 0, rebuild MyGroupNames and select
 * a group. SetCurrentGroup looks a group up by name and loads its links and fields. Every reload
 * goes through GetDefaultName, which also deletes any stored group under the default ID and saves.
 * Init must run before RefreshGroups, because only Init creates MyGroupNames and RefreshGroups
 * clears it.
 */
using System;
using System.Collections.Generic;

using SnapPlus;
using static SnapPlus.GetData;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;

using static SnapPlus.Logging.Syslog;


namespace SnapPlusV2.Tabs
{
    internal class GroupsTab
    {
        private const string exceptionHeader = "GroupsTab exception: ";
        private const string className = "GroupsTab: ";

        public Boolean Active { get; set; }
        private Boolean Initialized { get; set; }
        public string LastError { get; set; }
        public GroupNames MyCollection { get; set; }
        public List<GroupNames> MyCollections { get; set; }
        public List<GroupFieldsXref> MyCollectionGroupFields { get; set; }
        public List<Fields> MyCollectionFields { get; set; }
        public List<String> MyGroupNames { get; set; }
        public List<String> Selected { get; set; }
        public List<String> Unselected { get; set; }

        /////////////////////// Singleton /////////////////////////////
        private static readonly GroupsTab instance = new GroupsTab();
        /// <summary>
        /// The constructor only allocates empty lists and a placeholder selection with an empty ID.
        /// The group list stays empty until Init runs.
        /// </summary>
        private GroupsTab()
        {
            MyCollection = new GroupNames();
            MyCollections = new List<GroupNames>();
            MyCollectionGroupFields = new List<GroupFieldsXref>();
            MyCollectionFields = new List<Fields>();
            Selected = new List<string>();
            Unselected = new List<string>();

            MyCollection.ID = Guid.Empty;
            MyCollection.farmID = SnapPlus.GetData.Data.getCurrentFarmID();
            MyCollection.Name = "Show all fields.";
            LastError = "";
            Initialized = false;
        }
        public static GroupsTab Data
        {
            get { return instance; }
        }

        /////////////////////// Singleton /////////////////////////////

        public bool Init()
        {
            Initialized = true; //we do this here in case the init just fails.

            // The database is queried only when it is active and a farm is chosen. Otherwise the
            // list is emptied so that it holds just the default entry.
            Guid farmID = SnapPlus.GetData.Data.getCurrentFarmID();
            MyCollection = GetDefaultName();
            if (SnapPlus.GetData.Data.isDatabaseActive()
                && !farmID.Equals(Guid.Empty)
                )
                MyCollections = SnapPlus.GetData.Data.getGroupNames(farmID);
            else
                MyCollections.Clear();

            // Index 0 of MyCollections, and therefore of MyGroupNames, is always the default entry
            // after this step.
            MyCollections.Insert(0, MyCollection);

            MyGroupNames = new List<string>();
            foreach (GroupNames gr in MyCollections)
                MyGroupNames.Add(gr.Name);

            Selected.Clear();
            Unselected.Clear();
            // Init returns whatever RefreshGroups returns, so it gives false when no farm is
            // active, even though Initialized is already set.
            return RefreshGroups();
        }

        public Boolean GroupNameIsActive()
        {
            // This is true as soon as the default entry has been inserted, so after Init it stays
            // true even when the farm has no stored groups.
            return MyCollections.Count > 0;
        }

        /// <summary>
        /// Builds the default entry under Const.SUBFARMID_ALL_FIELDS for the current farm. When the
        /// database is available, it first removes every stored group with that ID and saves, so
        /// the default exists only in memory.
        /// </summary>
        private GroupNames GetDefaultName()
        {
            //this removes anything saved under this id
            Guid farmID = SnapPlus.GetData.Data.getCurrentFarmID();
            GroupNames dg = new GroupNames();
            dg.ID = Const.SUBFARMID_ALL_FIELDS;
            dg.farmID = farmID;
            dg.Name = "Show all fields.";
            dg.Notes = "";
            if (SnapPlus.GetData.Data.isDatabaseActive()
                && !farmID.Equals(Guid.Empty)
                )
            {
                List<GroupNames> gns = SnapPlus.GetData.Data.getGroupNames(farmID);
                gns = gns.FindAll(delegate (GroupNames f) { return f.ID.Equals(Const.SUBFARMID_ALL_FIELDS); });
                RemoveData.Data.DeleteFromList(gns);
                DataAccess.Data.Save(false);
            }
            return dg;
        }

        ///<summary>
        ///Refreshes the groups.
        ///</summary>
        ///<returns>Boolean True or False for success or failure;</returns>
        public Boolean RefreshGroups()
        {
            Boolean returnValue = false;
            // Returns false without touching any state when no farm is active.
            if (!FarmsTab.Data.farmIsActive())
                return returnValue;

            try
            {
                Guid farmID = SnapPlus.GetData.Data.getCurrentFarmID();
                MyCollection = GetDefaultName();
                if (SnapPlus.GetData.Data.isDatabaseActive()
                    && !farmID.Equals(Guid.Empty)
                    )
                {
                    MyCollections = SnapPlus.GetData.Data.getGroupNames(farmID);
                    // The fields tab is refreshed only when groups were actually read from the
                    // database.
                    FieldsTab.Data.RefreshGroups();
                }
                else
                    MyCollections.Clear();

                MyCollections.Insert(0, MyCollection);

                MyGroupNames.Clear();

                foreach (GroupNames gr in MyCollections)
                    MyGroupNames.Add(gr.Name);

                // MyCollection was just reset to the default, so this search matches the entry
                // inserted at index 0. The selection therefore returns to "Show all fields." on
                // every refresh.
                GroupNames cf = MyCollections.Find(delegate (GroupNames f) { return f.Name.Equals(MyCollection.Name); });
                if (cf != null)
                    SetCurrentGroup(cf.Name);
                returnValue = true;
            }
            catch (Exception d)
            {
                // Any failure is logged and makes the method return false. Lists already replaced
                // before the failure keep their new contents.
                Log.WriteEntry(d.Message, "RefreshGroups()", Log.Error);
            }
            return returnValue;
        }

        /// <summary>
        /// Selects the stored group named theName for the current farm, falling back to the default
        /// when none is found. It reloads MyCollections with a fresh default at index 0 but does
        /// not rebuild MyGroupNames. When the database is inactive, MyCollection keeps its previous
        /// value.
        /// </summary>
        public Boolean SetCurrentGroup(string theName)
        {
            string currentFunction = className + "SetCurrentGroup ";
            Boolean returnValue = false;
            Guid cf = MyCollection.ID;
            Guid farmID = SnapPlus.GetData.Data.getCurrentFarmID();
            GroupNames defaultGroupName = GetDefaultName();
            if (SnapPlus.GetData.Data.isDatabaseActive()
                && !farmID.Equals(Guid.Empty)
                )
            {
                GroupNames dg = SnapPlus.GetData.Data.getGroupName(farmID, theName);
                if (dg != null)
                {
                    dg.farmID = farmID;
                    MyCollection = dg;
                }
                else
                {
                    MyCollection = defaultGroupName;
                }
                MyCollections = SnapPlus.GetData.Data.getGroupNames(farmID);
            }
            else
            {
                MyCollections.Clear();
            }
            MyCollections.Insert(0, defaultGroupName);
            try
            {
                MyCollectionGroupFields.Clear();
                // The links and fields are fetched for whichever group MyCollection now holds,
                // using that group's own farmID and ID.
                MyCollectionGroupFields = SnapPlus.GetData.Data.getGroupFieldsXrefsByID(MyCollection.farmID, MyCollection.ID);
                MyCollectionFields.Clear();
                MyCollectionFields = SnapPlus.GetData.Data.getFieldsInGroup(MyCollection.farmID, MyCollection.ID);
            }
            catch (Exception x)
            {
                // A load failure is recorded in LastError and logged, but the method still reports
                // success below.
                LastError = "Can't load group fields for " + MyCollection.Name + ".  " + x.Message;
                Log.WriteEntry(LastError, className + currentFunction, Log.Error);
            }
            returnValue = true;
            return returnValue;
        }

        /// <summary>
        /// Matches names case-insensitively. The last match in MyCollections wins, and the default
        /// is returned when nothing matches.
        /// </summary>
        private GroupNames getCurrentGroup(string theName)
        {
            GroupNames returnValue = GetDefaultName();

            foreach (GroupNames gr in MyCollections)
            {
                if (theName.Equals(gr.Name, StringComparison.OrdinalIgnoreCase))
                    returnValue = gr;
            }
            // An entry with an empty ID gets the default name and the current farm ID written onto
            // it.
            if (returnValue.ID.Equals(Guid.Empty))
            {
                returnValue.Name = "Show all fields.";
                returnValue.farmID = SnapPlus.GetData.Data.getCurrentFarmID();
            }
            return returnValue;
        }

        /// <summary>
        /// Uses an exact, case-sensitive match where the last match wins. Returns Guid.Empty when
        /// no name matches.
        /// </summary>
        public Guid GetGroupID(string theName)
        {
            Guid gid = Guid.Empty;
            foreach (GroupNames gn in MyCollections) if (gn.Name.Equals(theName)) gid = gn.ID;
            return gid;
        }

        public Guid GetCurrentID()
        {
            Guid currentGroupID = Guid.Empty;
            if (GroupNameIsActive())
            {
                currentGroupID = MyCollection.ID;
            }
            return currentGroupID;
        }

        /// <summary>
        /// indx is the position of the current name in MyGroupNames, or -1 when it is absent or no
        /// groups are loaded. For example, right after Init the default is selected and indx is 0.
        /// </summary>
        public string GetCurrentName(out int indx)
        {
            string currentGroupName = "Show all fields.";

            if (GroupNameIsActive())
            {
                currentGroupName = MyCollection.Name;
                indx = MyGroupNames.FindIndex(delegate (string f) { return f.Equals(currentGroupName); });
            }
            else
                indx = -1;
            return currentGroupName;
        }

        public List<string> GetGroupNames()
        {
            List<string> tl = new List<string>();
            foreach (GroupNames gr in MyCollections)
            {
                // All cross-references are fetched again for each group. A group is listed only
                // when at least one cross-reference carries its ID.
                List<GroupFieldsXref> gfl = SnapPlus.GetData.Data.getGroupFieldsXrefs().FindAll(delegate (GroupFieldsXref f) { return f.groupID.Equals(gr.ID); });
                if (gfl.Count > 0) tl.Add(gr.Name);
            }
            return tl;
        }

        /// <summary>
        /// Acts only when the given group has the same name as the current selection. In that case
        /// it refreshes the groups and returns 1; otherwise it returns -1.
        /// </summary>
        public int DeleteGroup(GroupNames group)
        {
            int returnValue = -1;
            if (group.Name.Equals(MyCollection.Name))
            {
                RefreshGroups();
                returnValue = 1;
            }
            return returnValue;
        }

        public int UpdateGroup(GroupNames group)
        {
            int returnValue = -1;

            // A group with an empty farm ID or an empty ID gives -1 at once. Otherwise the result
            // is 1 only if a stored group with that farm and ID exists.
            if (group.farmID.Equals(Guid.Empty))
                return returnValue;
            if (group.ID.Equals(Guid.Empty))
                return returnValue;
            GroupNames dg = SnapPlus.GetData.Data.getGroupName(group.farmID,group.ID);
            if (dg != null)
            {
                returnValue = 1;
            }

            return returnValue;
        }

        /// <summary>
        /// Reselects by name, returning 1 only when the name matches the current selection and
        /// SetCurrentGroup succeeds.
        /// </summary>
        public int UpdateGroupSelected(GroupNames group)
        {
            int returnValue = -1;
            if (group.Name.Equals(MyCollection.Name))
            {
                if (SetCurrentGroup(group.Name))
                    returnValue = 1;
            }
            return returnValue;
        }
    } //end class
}
