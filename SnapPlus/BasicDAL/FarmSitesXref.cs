/*
 * Holds one record that links a site ID to a farm ID under its own ID, keeps such records in the
 * shared BasicDataAccess.Data.FarmSitesXrefList, and builds them from database rows. Every
 * property setter raises IsDirty. The nested Mapper turns an IDataRecord into an instance and
 * clears IsDirty only after all fields are set, so a freshly read row starts clean. AddToList
 * merges by ID into the shared list through CopyTo instead of replacing the existing instance, and
 * Reader hands the Mapper to its reader base.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

using BasicDAL.Abstract;

namespace SnapPlus.BasicDAL
{
    public class FarmSitesXref: SnapPlusBase<FarmSitesXref>
    {
        #region Constructors

        public FarmSitesXref() { }

        #endregion Constructors

        #region Special Properties
        /// <summary>
        /// Starts true so a new, unsaved instance counts as changed; every setter sets it again and
        /// the Mapper clears it as its last step.
        /// </summary>
        private bool m_isDirty = true;
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }
        #endregion Special Properties

        #region Public Properties
        /// <summary>
        /// Each new instance gets a fresh random ID unless a setter or the Mapper replaces it.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        public Guid ID
        {
            get { return m_ID; }
            // The value round-trips through its string form and comes back as the same Guid; any
            // assignment, even of the same value, marks the object dirty.
            set
            {
                String s = value.ToString();
                m_ID = Guid.Parse(s);
                IsDirty = true;
            }
        }

        private Guid m_siteID;
        public Guid siteID
        {
            get { return m_siteID; }
            set
            {
                String s = value.ToString();
                m_siteID = Guid.Parse(s);
                IsDirty = true;

            }
        }

        private Guid m_farmID;
        public Guid farmID
        {
            get { return m_farmID; }
            set
            {
                String s = value.ToString();
                m_farmID = Guid.Parse(s);
                IsDirty = true;

            }
        }
        #endregion Public Properties

        #region Public Methods
        public void Validate()
        {
        }
        /// <summary>
        /// Upserts obj, not the instance it is called on, by ID. With no match, obj itself is
        /// added; otherwise its fields are copied onto the first match, which keeps its own ID, and
        /// each later match is deleted. Example: three matches means the first is updated, the
        /// other two go to Delete, Save runs, and false is returned; true means obj was newly
        /// added.
        /// </summary>
        public bool AddToList(FarmSitesXref obj, bool save)
        {
            //findall on original list incase it contains one of the same ID.  We can't just use .contains because the VM's will produce unique instances of the same object.

            List<FarmSitesXref> objsInList = BasicDataAccess.Data.FarmSitesXrefList.FindAll(f => f.ID.Equals(obj.ID));
            int count = objsInList.Count;

            if (count == 0)
            {
                BasicDataAccess.Data.FarmSitesXrefList.Add(obj);
            }
            else
            {
                FarmSitesXref o = objsInList[0];
                o = obj.CopyTo(o.ID,o); //pass in same ID. If ID doesn't match, it is possible to duplicate
            }

            // A save follows any match whatever the save flag says; with save also true, Save runs
            // once more below.
            if (count > 0)
            {
                for (int i = 1; i < count; i++)
                {
                    BasicDataAccess.Data.Delete(objsInList[i]);
                }
                BasicDataAccess.Data.Save(typeof(FarmSitesXref));
            }

            if (save == true) { BasicDataAccess.Data.Save(typeof(FarmSitesXref)); }

            return count == 0;
        }
        /// <summary>
        /// Copies every field onto obj, creating one if obj is null; a non-empty objID then
        /// overrides the copied ID, while Guid.Empty leaves obj with this instance's ID.
        /// </summary>
        public FarmSitesXref CopyTo(Guid objID, FarmSitesXref obj)
        {
            if (obj == null) { obj = new FarmSitesXref(); }

            obj.ID = this.ID;
            obj.siteID = this.siteID;
            obj.farmID = this.farmID;

            if (!objID.Equals(Guid.Empty)) { obj.ID = objID; }

            return obj;

        }
        public override bool Equals(Object obj)
        {
            // A null value cannot be cast to any type.

            if (obj == null || GetType() != obj.GetType()) { return false; }
            return  (this.ID == ((FarmSitesXref)obj).ID) &&
                    (this.siteID == ((FarmSitesXref)obj).siteID) &&
                    (this.farmID == ((FarmSitesXref)obj).farmID);

        }
        /// <summary>
        /// Hashes on ID alone, which agrees with Equals because objects it calls equal share their
        /// ID.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        #endregion Public Methods

        #region Private Methods
        #endregion Private Methods


        private class Mapper: MapperBase<FarmSitesXref>
        {
            /// <summary>
            /// Reads the ID, siteID and farmID columns in turn, each falling back instead of
            /// failing when the column can't be read or its text is too short.
            /// </summary>
            protected override FarmSitesXref Map(IDataRecord record)
            {
                try
                {
                    FarmSitesXref newObj = new FarmSitesXref();
                    string s = null;
                    Guid guid;

                    try { s = record["ID"].ToString(); }
                    catch { guid = Guid.NewGuid(); s = guid.ToString(); }

                    // Text shorter than a 36-character Guid string becomes Guid.Empty; longer text
                    // that still fails TryParse leaves the random ID from the field initializer.
                    if (s.Length < 36) { guid = new Guid(); s = guid.ToString(); }
                    if (Guid.TryParse(s, out guid)) { newObj.ID = guid; }

                    // For siteID and farmID every fallback is Guid.Empty, which is also the field
                    // default, so a bad value leaves the field at Guid.Empty.
                    try { s = record["siteID"].ToString(); }
                    catch { guid = new Guid(); s = guid.ToString(); }

                    if (s.Length < 36) { guid = new Guid(); s = guid.ToString(); }
                    if (Guid.TryParse(s, out guid)) { newObj.siteID = guid; }

                    try { s = record["farmID"].ToString(); }
                    catch { guid = new Guid(); s = guid.ToString(); }

                    if (s.Length < 36) { guid = new Guid(); s = guid.ToString(); }
                    if (Guid.TryParse(s, out guid)) { newObj.farmID = guid; }

                    // Must come last: each setter above set IsDirty back to true.
                    newObj.IsDirty = false;
                    return newObj;

                }
                catch { throw; }
            }
        }
        /// <summary>
        /// Supplies a new Mapper to the reader base on each GetMapper call; the string constructor
        /// only stores the connection string in ConnectionString.
        /// </summary>
        public class Reader : SnapPlusReaderBase<FarmSitesXref>
        {
            protected override MapperBase<FarmSitesXref> GetMapper()
            {
                return new Mapper();
            }
            public Reader() { }
            public Reader(String connectionString) { this.ConnectionString = connectionString; }
        }
    }
}
