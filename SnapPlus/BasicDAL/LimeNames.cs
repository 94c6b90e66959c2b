/*
 * Holds one named lime entry tied to a farm, with change tracking, merging into a shared list, and
 * mapping from database records. Every property setter marks the object dirty, and the nested
 * Mapper clears that flag only after filling an object from a record. The public Reader gives that
 * Mapper to its base reader. AddToList merges an object into BasicDataAccess.Data.LimeNamesList by
 * ID, using CopyTo to write values onto the stored instance.
 */
using System;
using System.Collections.Generic;
using static SnapPlus.Logging.Syslog;

namespace SnapPlus.BasicDAL
{
    public class LimeNames : SnapPlusBase<LimeNames>
    {
        private bool m_isDirty = true;

        /// <summary>
        /// Each new object starts with a fresh random ID, which the mapper replaces when the record
        /// holds a parseable one.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }
        public Guid ID
        {
            get { return this.m_ID; }
            // Round-trips the value through its string form, which gives back the same Guid, then
            // marks the object dirty.
            set
            {
                string str = value.ToString();
                this.m_ID = Guid.Parse(str);
                this.IsDirty = true;
            }
        }



            private Guid m_farmID = new Guid();
            private string m_Name = "missing";

        public LimeNames() : base()
        {
        }



            public Guid farmID
            {
                get { return this.m_farmID; }
                set
                {
                    string str = value.ToString();
                    this.m_farmID = Guid.Parse(str);
                    this.IsDirty = true;
                }
            }
            public string Name
            {
                get { return this.m_Name; }
                set
                {
                    // A null name is stored as an empty string, so Name never returns null.
                    string str = value ?? "";
                    this.m_Name = str;
                    IsDirty = true;
                }
            }

            /// <summary>
            /// Replaces an empty name with "missing", the same placeholder the field starts with
            /// and the mapper uses when the column can't be read.
            /// </summary>
            public void Validate()
            {
                if (this.Name == null) { this.Name = "missing"; }
                if (this.Name.Length == 0) { this.Name = "missing"; }
            }

            /// <summary>
            /// Returns true only when no stored entry had obj's ID and obj was appended. Otherwise
            /// obj's values go onto the first match, which keeps its own ID, and later matches are
            /// deleted. For example, with three entries sharing one ID, the first is updated and
            /// two are removed.
            /// </summary>
            public bool AddToList(LimeNames obj, bool save)
            {
                List<LimeNames> list = BasicDataAccess.Data.LimeNamesList.FindAll(f =>
                    f.ID.Equals(obj.ID));
                int listcount = list.Count;

                if (listcount == 0)
                {
                    BasicDataAccess.Data.LimeNamesList.Add(obj);
                }
                else
                {
                    LimeNames objsource = list[0];
                    objsource = obj.CopyTo(objsource.ID, objsource);
                }

                if (listcount > 0)
                {
                    for (int x = 1; x < listcount; x++)
                    {
                        BasicDataAccess.Data.Delete(list[x]);
                    }
                    BasicDataAccess.Data.Save(typeof(LimeNames));
                }

                if (save)
                {
                    BasicDataAccess.Data.Save(typeof(LimeNames));
                }

                return listcount == 0;
            }

            /// <summary>
            /// Copies every field onto obj, or onto a new object when obj is null. The ID is copied
            /// from this object and then replaced by objID unless objID is Guid.Empty, so
            /// CopyTo(Guid.Empty, null) gives a copy with the same ID.
            /// </summary>
            public LimeNames CopyTo(Guid objID, LimeNames obj)
            {
                if (obj == null) { obj = new LimeNames(); }
                obj.ID = ID;
                obj.farmID = this.farmID;
                obj.Name = this.Name;

                if (!objID.Equals(Guid.Empty)) { obj.ID = objID; }
                return obj;
            }
        #region Compare Overrides
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if (obj == null) { return false; }
            if (GetType() != obj.GetType()) { return false; }

            if (ID != ((LimeNames)obj).ID) { return false; }
            if (farmID != ((LimeNames)obj).farmID) { return false; }
            if (Name != ((LimeNames)obj).Name) { return false; }

            return true;
        }

        /// <summary>
        /// Hashes on ID alone; objects that Equals accepts have equal IDs, so they share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        #endregion

        #region Mapper Class
        private class Mapper : global::BasicDAL.Abstract.MapperBase<LimeNames>
            {
            protected override LimeNames Map(System.Data.IDataRecord record)
            {
                try
                {
                    LimeNames obj = new LimeNames();

                    string val = null;
                    Guid id;

                    try { val = record["ID"].ToString(); }
                    catch { id = Guid.NewGuid(); val = id.ToString(); }
                    // Text under 36 characters, such as the empty text of a null column, becomes
                    // Guid.Empty. Longer text that TryParse rejects leaves the random ID from the
                    // constructor.
                    if (val.Length < 36) { id = Guid.Empty; val = id.ToString(); }
                    if (Guid.TryParse(val, out id)) { obj.ID = id; }

                    try { val = record["farmID"].ToString(); }
                    catch { id = Guid.Empty; val = id.ToString(); }
                    if (val.Length < 36) { id = Guid.Empty; val = id.ToString(); }
                    if (Guid.TryParse(val, out id)) { obj.farmID = id; }

                    try { val = record["Name"].ToString(); }
                    catch { val = "missing"; }
                    obj.Name = val;

                    // Cleared last, because each setter above marked the object dirty.
                    obj.IsDirty = false;

                    return obj;
                }
                catch { throw; }
            }


        }
        #endregion

        #region Custom Reader
        public class Reader : SnapPlusReaderBase<LimeNames>
        {
                protected override global::BasicDAL.Abstract.MapperBase<LimeNames> GetMapper()
                {
                    return new LimeNames.Mapper();
                }

            public Reader() : base()
            { }

            public Reader(string connectionString) : base()
            {
                this.ConnectionString = connectionString;
            }
        }
        #endregion

    }
}
