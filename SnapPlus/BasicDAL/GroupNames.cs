/*
 * Holds one named group for a farm, with its criteria and notes, and moves it between database
 * records and the GroupNamesList kept by BasicDataAccess.Data. The nested Reader gives the reader
 * base class a private Mapper that builds an instance from each IDataRecord, filling defaults for
 * absent columns and clearing IsDirty at the end. AddToList merges an instance into the list by ID
 * through CopyTo, deletes further matches and saves. Name starts as "missing", and Validate
 * restores that placeholder whenever the name is null or empty.
 */
using System;
using System.Collections.Generic;
using System.Data;

using SnapPlus.Utility;
using BasicDAL.Abstract;

namespace SnapPlus.BasicDAL
{
    public class GroupNames : SnapPlusBase<GroupNames>
    {
        #region Private Variables
        // database columns

        private Guid m_ID = Guid.NewGuid();
        private Guid m_farmID;

        /// <summary>
        /// The placeholder a group gets when no name is supplied; the Name setter turns null into
        /// an empty string, not into this value.
        /// </summary>
        private string m_Name = "missing";
        private string m_Criteria = "";
        private string m_Notes = "";

        private bool m_isDirty = true;
        #endregion
        #region Contructors
        public GroupNames()
        {
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Every other setter sets this to true; Map resets it to false after loading.
        /// </summary>
        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }
        public Guid ID { get { return m_ID; } set { string value1 = value.ToString(); m_ID = Guid.Parse(value1); this.IsDirty = true; } }
        public Guid farmID { get { return m_farmID; } set { string value1 = value.ToString(); m_farmID = Guid.Parse(value1); this.IsDirty = true; } }
        public string Name { get { return m_Name; } set { String value1 = value ?? ""; m_Name = value1; this.IsDirty = true; } }
        public string Criteria { get { return m_Criteria; } set { String value1 = value ?? ""; m_Criteria = value1; this.IsDirty = true; } }
        public string Notes { get { return m_Notes; } set { String value1 = value ?? ""; m_Notes = value1; this.IsDirty = true; } }

        #endregion
        #region Validation
        /// <summary>
        /// Example: a record whose Name column was null maps to an empty name, and Validate then
        /// changes it to "missing", which also marks the group dirty.
        /// </summary>
        public void Validate()
        {
            if (Name == null) Name = "missing";
            if (Name.Length == 0) Name = "missing";

            if (Criteria == null) Criteria = "";
            if (Notes == null) Notes = "";
        }
        #endregion
        #region Data Operations
        /// <summary>
        /// Returns true only when no listed group had obj's ID. With two matches, obj's values go
        /// into found[0], found[1] is deleted and the type is saved before false is returned.
        /// </summary>
        public bool AddToList(GroupNames obj, bool save)
        {

            // now search the list - this is the list that is used in the scenario which is what we want to save
            List<GroupNames> found = BasicDataAccess.Data.GroupNamesList.FindAll(delegate (GroupNames f) { return f.ID.Equals(obj.ID); });
            int cnt = found.Count;

            // if there were no matches then we can just add it
            if (cnt == 0) BasicDataAccess.Data.GroupNamesList.Add(obj);
            else
            {
                // there was a match, so I will copy this non-database object values into the one in the database which should have the same ID
                GroupNames t = found[0];
                // CopyTo fills the listed instance in place and keeps its ID.
                t = obj.CopyTo(t.ID, t);
            }

            // now we need to delete any duplicates
            if (cnt > 0)
            {
                for (int i = 1; i < cnt; i++)
                    BasicDataAccess.Data.Delete(found[i]);

                BasicDataAccess.Data.Save(typeof(GroupNames));
            }

            // When no match existed this is the only save, so a new group added with save false is
            // left unsaved.
            if (save) BasicDataAccess.Data.Save(typeof(GroupNames));

            return (cnt == 0);
        }
        /// <summary>
        /// A Guid.Empty objID leaves the ID copied from this group; a null obj makes a new group.
        /// </summary>
        public GroupNames CopyTo(Guid objID, GroupNames obj)
        {

            if (obj == null) obj = new GroupNames();

            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.Name = this.Name;
            obj.Criteria = this.Criteria;
            obj.Notes = this.Notes;

            if (!objID.Equals(Guid.Empty)) obj.ID = objID;

            return obj;
        }
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;

            return (this.ID == ((GroupNames)obj).ID &&
                    this.farmID == ((GroupNames)obj).farmID &&
                    this.Name == ((GroupNames)obj).Name &&
                    this.Criteria == ((GroupNames)obj).Criteria &&
                    this.Notes == ((GroupNames)obj).Notes);
        }
        /// <summary>
        /// Hashes on ID only, which agrees with Equals because equal groups share an ID.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        #endregion

        #region Mapper
        private class Mapper : MapperBase<GroupNames>
        {

            protected override GroupNames Map(IDataRecord record)
            {
                try
                {
                    GroupNames obj = new GroupNames();

                    String temp;
                    Guid scenarioID;
                    Guid obj1;

                    // try to get all of the columns that have been requested.  If they weren't included in the search
                    // or if they are null in the database, then use default value

                    try { temp = record["ID"].ToString(); } catch { obj1 = Guid.NewGuid(); temp = obj1.ToString(); }                   // UniqueIdentifier
                    // Strings under 36 characters, as from a null ID, become Guid.Empty; only a
                    // missing ID column gets a new Guid.
                    if (temp.Length < 36) { obj1 = new Guid(); temp = obj1.ToString(); }

                    if (Guid.TryParse(temp, out scenarioID)) obj.ID = scenarioID;


                    try { temp = record["farmID"].ToString(); } catch { obj1 = new Guid(); temp = obj1.ToString(); }                   // UniqueIdentifier
                    if (temp.Length < 36) { obj1 = new Guid(); temp = obj1.ToString(); }

                    if (Guid.TryParse(temp, out scenarioID)) obj.farmID = scenarioID;

                    // A missing Name column gives "missing", but a null one gives an empty string,
                    // left for Validate to replace.
                    try { temp = record["Name"].ToString(); } catch { temp = "missing"; }
                    obj.Name = temp;
                    try { temp = record["Criteria"].ToString(); } catch { temp = ""; }
                    obj.Criteria = temp;
                    try { temp = record["Notes"].ToString(); } catch { temp = ""; }
                    obj.Notes = temp;

                    // Reset after the assignments above, each of which marked the group dirty.
                    obj.IsDirty = false;

                    return obj;
                }
                catch
                {
                    // Rethrows any failure unchanged to the caller.
                    throw;
                }
            }
        }
        #endregion
        #region Reader
        /// <summary>
        /// Hands this type's Mapper to the shared reader base so its queries yield GroupNames
        /// instances.
        /// </summary>
        public class Reader : SnapPlusReaderBase<GroupNames>
        {
            protected override MapperBase<GroupNames> GetMapper()
            {
                return new Mapper();
            }

            public Reader()
            {
            }

            public Reader(string connectionString)
            {
                this.ConnectionString = connectionString;
            }
        }
        #endregion
    }
}
