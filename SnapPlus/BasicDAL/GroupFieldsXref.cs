using System;
using System.Collections.Generic;
using System.Data;

using SnapPlus.Utility;
using BasicDAL.Abstract;

namespace SnapPlus.BasicDAL
{
    /// <summary>
    /// Links a field to a group. Items in the list count as matching when the ID matches; a field
    /// can be linked to several groups.
    /// </summary>
    public class GroupFieldsXref : SnapPlusBase<GroupFieldsXref>
    {
        #region Private Variables
        // database columns

        private Guid m_ID = Guid.NewGuid();
        private Guid m_farmID;

        private Guid m_fieldID;
        private Guid m_groupID;


        private bool m_isDirty = true;
        #endregion
        #region Contructors
        public GroupFieldsXref()
        {
        }
        #endregion
        #region Public Properties
        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }
        public Guid ID { get { return m_ID; } set { string value1 = value.ToString(); m_ID = Guid.Parse(value1); this.IsDirty = true; } }
        public Guid farmID { get { return m_farmID; } set { string value1 = value.ToString(); m_farmID = Guid.Parse(value1); this.IsDirty = true; } }
        public Guid fieldID { get { return m_fieldID; } set { string value1 = value.ToString(); m_fieldID = Guid.Parse(value1); this.IsDirty = true; } }
        public Guid groupID { get { return m_groupID; } set { string value1 = value.ToString(); m_groupID = Guid.Parse(value1); this.IsDirty = true; } }

        #endregion
        #region Validation
        public void Validate()
        {
        }
        #endregion
        #region Data Operations
        public bool AddToList(GroupFieldsXref obj, bool save)
        {

            // now search the list - this is the list that is used in the scenario which is what we want to save
            List<GroupFieldsXref> found = BasicDataAccess.Data.GroupFieldsXrefList.FindAll(delegate (GroupFieldsXref f) { return f.ID.Equals(obj.ID); });
            int cnt = found.Count;
            int keep = 0;

            // if there were no matches then we can just add it
            if (cnt == 0) BasicDataAccess.Data.GroupFieldsXrefList.Add(obj);
            else
            {
                // there was a match, so I will copy this non-database object values into the one in the database which should have the same ID
                int pos = found.FindIndex(delegate (GroupFieldsXref f) { return (f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID)); });

                // When obj is added in this branch, found[0] is kept and the rest are deleted.
                if (pos < 0 ||found[pos] == null || found[pos].ID.Equals(Guid.Empty))
                    BasicDataAccess.Data.GroupFieldsXrefList.Add(obj);
                else
                {
                    keep = pos;
                    GroupFieldsXref t = found[pos];
                    t = obj.CopyTo(t.ID, t);
                }
            }


            // now we need to delete any duplicates
            if (cnt > 0)
            {
                // Keeps only the match whose values were just copied, or else found[0].
                for (int i = 0; i < cnt; i++)
                    if (i != keep) BasicDataAccess.Data.Delete(found[i]);

                // Saves whenever any match was found, whatever save is.
                BasicDataAccess.Data.Save(typeof(GroupFieldsXref));
            }

            if (save) BasicDataAccess.Data.Save(typeof(GroupFieldsXref));

            // Returns false whenever anything matched, even if obj itself was added.
            return (cnt == 0);
        }
        public GroupFieldsXref CopyTo(Guid objID, GroupFieldsXref obj)
        {

            if (obj == null) obj = new GroupFieldsXref();

            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.fieldID = this.fieldID;
            obj.groupID = this.groupID;

            // An empty objID keeps the copied ID; any other value overrides it.
            if (!objID.Equals(Guid.Empty)) obj.ID = objID;

            return obj;
        }
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;

            // GetHashCode uses only ID, so objects that compare equal always hash the same.
            return (this.ID == ((GroupFieldsXref)obj).ID &&
                    this.farmID == ((GroupFieldsXref)obj).farmID &&
                    this.fieldID == ((GroupFieldsXref)obj).fieldID &&
                    this.groupID == ((GroupFieldsXref)obj).groupID);
        }
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        #endregion


        #region Mapper
        private class Mapper : MapperBase<GroupFieldsXref>
        {

            protected override GroupFieldsXref Map(IDataRecord record)
            {
                try
                {
                    GroupFieldsXref obj = new GroupFieldsXref();

                    String temp;
                    Guid scenarioID;
                    Guid obj1;

                    // try to get all of the columns that have been requested.  If they weren't included in the search
                    // or if they are null in the database, then use default value

                    try { temp = record["ID"].ToString(); } catch { obj1 = Guid.NewGuid(); temp = obj1.ToString(); }                   // UniqueIdentifier
                    // Text shorter than 36 characters, such as a null column, becomes the all-zero
                    // GUID.
                    if (temp.Length < 36) { obj1 = new Guid(); temp = obj1.ToString(); }

                    if (Guid.TryParse(temp, out scenarioID)) obj.ID = scenarioID;


                    // farmID, fieldID and groupID all fall back to the all-zero GUID when missing;
                    // only ID gets a new random one.
                    try { temp = record["farmID"].ToString(); } catch { obj1 = new Guid(); temp = obj1.ToString(); }                   // UniqueIdentifier
                    if (temp.Length < 36) { obj1 = new Guid(); temp = obj1.ToString(); }

                    if (Guid.TryParse(temp, out scenarioID)) obj.farmID = scenarioID;

                    try { temp = record["fieldID"].ToString(); } catch { obj1 = new Guid(); temp = obj1.ToString(); }                   // UniqueIdentifier
                    if (temp.Length < 36) { obj1 = new Guid(); temp = obj1.ToString(); }

                    if (Guid.TryParse(temp, out scenarioID)) obj.fieldID = scenarioID;

                    try { temp = record["groupID"].ToString(); } catch { obj1 = new Guid(); temp = obj1.ToString(); }                   // UniqueIdentifier
                    if (temp.Length < 36) { obj1 = new Guid(); temp = obj1.ToString(); }

                    if (Guid.TryParse(temp, out scenarioID)) obj.groupID = scenarioID;

                    // Must come after all the setters, because each of them sets IsDirty.
                    obj.IsDirty = false;

                    return obj;
                }
                catch
                {
                    throw;
                }
            }
        }
        #endregion
        #region Reader
        public class Reader : SnapPlusReaderBase<GroupFieldsXref>
        {
            protected override MapperBase<GroupFieldsXref> GetMapper()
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
