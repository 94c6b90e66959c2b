/*
 * Holds one lime source for a farm and crop year: a link to a lime entry by limeID, a copy of its
 * name, an active flag and the NI value. Every setter marks the object dirty, and the nested
 * Mapper fills an object from a data record and then clears that flag. The public Reader supplies
 * that Mapper to its base reader. AddToList keeps one stored instance per ID in
 * BasicDataAccess.Data.LimeSourcesList, copying new values onto it through CopyTo.
 */
using System;
using System.Collections.Generic;
using static SnapPlus.Logging.Syslog;

namespace SnapPlus.BasicDAL
{
    public class LimeSources : SnapPlusBase<LimeSources>
    {
        private bool m_isDirty = true;

        /// <summary>
        /// A fresh random ID for each new object; the mapper keeps it when the record's ID column
        /// can't be read.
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
            // Round-trips the value through its string form, which yields the same Guid, then
            // marks the object dirty.
            set
            {
                string str = value.ToString();
                this.m_ID = Guid.Parse(str);
                this.IsDirty = true;
            }
        }



            private Guid m_farmID = new Guid();
            private Guid m_limeID = new Guid();
            private string m_limeName = "";
            private int m_CropYear = 0;

            private bool m_IsActive = true;
            /// <summary>
            /// New objects start with an NI of 65, the same value the mapper uses when the NI
            /// column can't be read.
            /// </summary>
            private double m_NI = 65;

        public LimeSources() : base()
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
            public Guid limeID
            {
                get { return this.m_limeID; }
                set
                {
                    string str = value.ToString();
                    this.m_limeID = Guid.Parse(str);
                    this.IsDirty = true;
                }
            }
            public string limeName
            {
                get { return this.m_limeName; }
                set
                {
                    // Null is stored as an empty string, so limeName never returns null.
                    string str = value ?? "";
                    this.m_limeName = str;
                    IsDirty = true;
                }
            }

            public bool IsActive
            {
                get { return this.m_IsActive; }
                set
                {
                    this.m_IsActive = value;
                    this.IsDirty = true;
                }
            }
            public int CropYear
            {
                get { return this.m_CropYear; }
                set
                {
                    this.m_CropYear = value;
                    this.IsDirty = true;
                }
            }
            public double NI
            {
                get { return this.m_NI; }
                set
                {
                    this.m_NI = value;
                    this.IsDirty = true;
                }
            }

            /// <summary>
            /// An empty limeName is left as it is; only null is replaced.
            /// </summary>
            public void Validate()
            {
                if (this.limeName == null) { this.limeName = ""; }
            }

            /// <summary>
            /// Returns true only when no stored entry had obj's ID, in which case obj itself is
            /// appended. Otherwise obj's values are copied onto the first match, which keeps its
            /// stored ID, and every later match is deleted. For example, two stored entries with
            /// obj's ID leave the first updated and the second deleted. A save follows whenever
            /// matches existed, and again when save is true.
            /// </summary>
            public bool AddToList(LimeSources obj, bool save)
            {
                List<LimeSources> list = BasicDataAccess.Data.LimeSourcesList.FindAll(f =>
                    f.ID.Equals(obj.ID));
                int listcount = list.Count;

                if (listcount == 0)
                {
                    BasicDataAccess.Data.LimeSourcesList.Add(obj);
                }
                else
                {
                    LimeSources objsource = list[0];
                    objsource = obj.CopyTo(objsource.ID, objsource);
                }

                if (listcount > 0)
                {
                    for (int x = 1; x < listcount; x++)
                    {
                        BasicDataAccess.Data.Delete(list[x]);
                    }
                    BasicDataAccess.Data.Save(typeof(LimeSources));
                }

                if (save)
                {
                    BasicDataAccess.Data.Save(typeof(LimeSources));
                }

                return listcount == 0;
            }

            /// <summary>
            /// Copies all seven fields onto obj, creating a new object when obj is null. The ID
            /// taken from this object is then overwritten by objID unless objID is Guid.Empty.
            /// </summary>
            public LimeSources CopyTo(Guid objID, LimeSources obj)
            {
                if (obj == null) { obj = new LimeSources(); }
                obj.ID = ID;
                obj.farmID = this.farmID;
                obj.limeID = this.limeID;
                obj.limeName = this.limeName;
                obj.IsActive = this.IsActive;
                obj.CropYear = this.CropYear;
                obj.NI = this.NI;

                if (!objID.Equals(Guid.Empty)) { obj.ID = objID; }
                return obj;
            }
        #region Compare Overrides
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if (obj == null) { return false; }
            if (GetType() != obj.GetType()) { return false; }

            if (ID != ((LimeSources)obj).ID) { return false; }
            if (farmID != ((LimeSources)obj).farmID) { return false; }
            if (limeID != ((LimeSources)obj).limeID) { return false; }
            if (limeName != ((LimeSources)obj).limeName) { return false; }
            if (IsActive != ((LimeSources)obj).IsActive) { return false; }
            if (CropYear != ((LimeSources)obj).CropYear) { return false; }
            // NI is compared as an exact double, so values differing only in the last bits count
            // as different.
            if (NI != ((LimeSources)obj).NI) { return false; }

            return true;
        }

        /// <summary>
        /// Hashes only on ID, which Equals also compares, so equal objects share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        #endregion

        #region Mapper Class
        /// <summary>
        /// Builds a LimeSources from one data record, giving each column a fallback when it can't
        /// be read.
        /// </summary>
        private class Mapper : global::BasicDAL.Abstract.MapperBase<LimeSources>
            {
            protected override LimeSources Map(System.Data.IDataRecord record)
            {
                try
                {
                    LimeSources obj = new LimeSources();

                    string val = null;
                    Guid id;

                    try { val = record["ID"].ToString(); }
                    catch { id = Guid.NewGuid(); val = id.ToString(); }
                    // Text under 36 characters, such as an empty null column, becomes Guid.Empty;
                    // the same three steps repeat for farmID and limeID below.
                    if (val.Length < 36) { id = Guid.Empty; val = id.ToString(); }
                    if (Guid.TryParse(val, out id)) { obj.ID = id; }

                    try { val = record["farmID"].ToString(); }
                    catch { id = Guid.Empty; val = id.ToString(); }
                    if (val.Length < 36) { id = Guid.Empty; val = id.ToString(); }
                    if (Guid.TryParse(val, out id)) { obj.farmID = id; }

                    try { val = record["limeID"].ToString(); }
                    catch { id = Guid.Empty; val = id.ToString(); }
                    if (val.Length < 36) { id = Guid.Empty; val = id.ToString(); }
                    if (Guid.TryParse(val, out id)) { obj.limeID = id; }

                    try { val = record["limeName"].ToString(); }
                    catch { val = ""; }
                    obj.limeName = val;

                    try { val = record["IsActive"].ToString(); }
                    catch { val = "true"; }
                    // Convert.ToBoolean accepts only "true" or "false" in any letter case and
                    // throws on other text; the outer catch then rethrows, so the whole read
                    // fails.
                    obj.IsActive = Convert.ToBoolean(val);

                    try { val = record["CropYear"].ToString(); }
                    catch { val = "0"; }
                    // An empty string, for example from a DBNull CropYear, is read as 0, as
                    // NI below is guarded against empty.
                    if (val == "") { val = "0"; }
                    obj.CropYear = Convert.ToInt32(val);

                    try { val = record["NI"].ToString(); }
                    catch { val = "65"; }
                    // An unreadable NI column falls back to 65, but an empty one becomes 0. For
                    // example, a null NI value reads as 0, not 65.
                    if (val == "") { val = "0"; }
                    obj.NI = Convert.ToDouble(val);

                    // Cleared last, since each setter above set it to true.
                    obj.IsDirty = false;

                    return obj;
                }
                catch { throw; }
            }


        }
        #endregion

        #region Custom Reader
        /// <summary>
        /// Reads LimeSources rows through the base reader, which takes its mapper from GetMapper.
        /// </summary>
        public class Reader : SnapPlusReaderBase<LimeSources>
        {
                protected override global::BasicDAL.Abstract.MapperBase<LimeSources> GetMapper()
                {
                    return new LimeSources.Mapper();
                }

            public Reader() : base()
            { }

            public Reader(string connectionString) : base()
            {
                // The connection string is set after the base constructor has run.
                this.ConnectionString = connectionString;
            }
        }
        #endregion

    }
}
