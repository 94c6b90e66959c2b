/*
 * Holds an integer Override value with free-text Notes tied to a source ID under its own ID, and
 * keeps it in the shared BasicDataAccess.Data.GDDOverrideList. Setters mark the object dirty. The
 * nested Mapper reads a record column by column with per-column fallbacks and clears the dirty
 * flag afterwards. AddToList merges by ID through CopyTo, and the nested Reader supplies the
 * Mapper to its base class.
 */
#region

using System;
using System.Data;

#endregion

namespace SnapPlus.BasicDAL
{
    public class GDDOverride : SnapPlusBase<GDDOverride>
    {
        private Guid m_sourceID;
        private int m_Override;
        private bool m_isDirty = true;
        private Guid m_ID = Guid.NewGuid();
        /// <summary>
        /// Starts empty, and the Notes setter turns null into empty, so Notes is never null.
        /// </summary>
        private string m_Notes = string.Empty;

        /// <summary>
        /// Default constructor
        /// </summary>
        public GDDOverride()
        {
        }

        /// <summary>
        ///     Indicates whether the object has been modified.
        /// </summary>
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        public Guid ID
        {
            get { return m_ID; }
            set
            {
                var s = value.ToString();
                m_ID = Guid.Parse(s);
                IsDirty = true;
            }
        }

        public Guid sourceID
        {
            get { return m_sourceID; }
            set
            {
                var s = value.ToString();
                m_sourceID = Guid.Parse(s);
                IsDirty = true;
            }
        }

        public int Override
        {
            get { return m_Override; }
            set
            {
                m_Override = value;
                IsDirty = true;
            }
        }

        public string Notes
        {
            get { return m_Notes; }
            set
            {
                var s = value ?? string.Empty;
                m_Notes = s;
                IsDirty = true;
            }
        }

        public void Validate()
        {
            if (Notes == null)
                Notes = string.Empty;
        }

        /// <summary>
        /// Returns true only when obj was appended. Otherwise the first entry with obj.ID receives
        /// obj's values but keeps its own ID, later entries with that ID are deleted, and the type
        /// is saved. Example: two entries with obj.ID leave one updated entry and return false.
        /// </summary>
        public bool AddToList(GDDOverride obj, bool save)
        {
            var objList = BasicDataAccess.Data.GDDOverrideList.FindAll(f => f.ID.Equals(obj.ID));
            var count = objList.Count;
            if (count == 0)
                BasicDataAccess.Data.GDDOverrideList.Add(obj);
            else
            {
                var item = objList[0];
                item = obj.CopyTo(item.ID, item);
            }
            if (count > 0)
            {
                // Take first item and remove dups!
                for (var i = 1; i < count; i++) BasicDataAccess.Data.Delete(objList[i]);
                BasicDataAccess.Data.Save(typeof(GDDOverride));
            }
            if (save) BasicDataAccess.Data.Save(typeof(GDDOverride));
            return count == 0;
        }

        /// <summary>
        /// Creates a new instance when obj is null. The ID copied from this object is replaced by
        /// objID unless objID is Guid.Empty, and every assignment marks the target dirty.
        /// </summary>
        public GDDOverride CopyTo(Guid objID, GDDOverride obj)
        {
            if (obj == null)
                obj = new GDDOverride();
            obj.ID = ID;
            obj.sourceID = sourceID;
            obj.Override = Override;
            obj.Notes = Notes;
            if (!objID.Equals(Guid.Empty))
                obj.ID = objID;
            return obj;
        }

        /// <summary>
        /// Notes is compared with string ==, which compares by value. GetHashCode uses ID alone,
        /// which stays consistent because equal objects share an ID.
        /// </summary>
        public override bool Equals(object obj)
        {
            if ((obj == null) || (GetType() != obj.GetType()))
                return false;
            return ID == ((GDDOverride)obj).ID && sourceID == ((GDDOverride)obj).sourceID &&
                   Override == ((GDDOverride)obj).Override && Notes == ((GDDOverride)obj).Notes;
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        #region Nested type: Mapper

        private class Mapper : global::BasicDAL.Abstract.MapperBase<GDDOverride>
        {
            /// <summary>
            /// A missing ID column yields a random Guid, while a missing sourceID yields
            /// Guid.Empty. Text shorter than 36 characters becomes Guid.Empty. An unparseable ID
            /// keeps the constructor's random value.
            /// </summary>
            protected override GDDOverride Map(IDataRecord record)
            {
                try
                {
                    var result = new GDDOverride();
                    Guid tempGuid;
                    string tempValue = null;
                    try
                    {
                        tempValue = record["ID"].ToString();
                    }
                    catch
                    {
                        tempValue = Guid.NewGuid().ToString();
                    }
                    if (tempValue.Length < 36)
                        tempValue = Guid.Empty.ToString();
                    if (Guid.TryParse(tempValue, out tempGuid))
                        result.ID = tempGuid;
                    try
                    {
                        tempValue = record["sourceID"].ToString();
                    }
                    catch
                    {
                        tempValue = Guid.Empty.ToString();
                    }
                    if (tempValue.Length < 36)
                        tempValue = Guid.Empty.ToString();
                    if (Guid.TryParse(tempValue, out tempGuid))
                        result.sourceID = tempGuid;
                    try
                    {
                        // A missing column gives "0", and so does a DBNull value, which gives "".
                        tempValue = record["Override"].ToString();
                    }
                    catch
                    {
                        tempValue = "0";
                    }
                    if (tempValue == "")
                    {
                        tempValue = "0";
                    }
                    // Example: a stored 12 reads as "12" and gives Override 12, but text such as
                    // "1.5" makes Convert.ToInt32 throw a FormatException that propagates out of
                    // Map.
                    result.Override = Convert.ToInt32(tempValue);
                    try
                    {
                        tempValue = record["Notes"].ToString();
                    }
                    catch
                    {
                        tempValue = string.Empty;
                    }
                    // A DBNull value converts to an empty string and a missing column falls back
                    // to empty, so a loaded Notes is never null.
                    result.Notes = tempValue;
                    // Cleared last because each setter above marked the new object dirty.
                    result.IsDirty = false;
                    return result;
                }
                catch
                {
                    throw;
                }
            }
        }

        #endregion

        #region Nested type: Reader

        /// <summary>
        /// The string constructor only stores the connection string on the base class; GetMapper
        /// gives the base a new Mapper.
        /// </summary>
        public class Reader : SnapPlusReaderBase<GDDOverride>
        {
            public Reader()
            {
            }

            public Reader(string connectionString)
            {
                ConnectionString = connectionString;
            }

            protected override global::BasicDAL.Abstract.MapperBase<GDDOverride> GetMapper()
            {
                return new Mapper();
            }
        }

        #endregion
    }
}
