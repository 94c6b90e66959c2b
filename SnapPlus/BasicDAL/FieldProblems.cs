/*
 * Holds one field-problem record in memory, tracks unsaved changes, merges records into the shared
 * FieldProblemsList and builds records from data rows. Every setter marks the object dirty. The
 * nested Mapper reads an IDataRecord into a new instance and clears the flag last, and Reader
 * supplies that Mapper through GetMapper. AddToList uses CopyTo to write an incoming record's
 * values into a stored instance with the same ID and field, deletes the other matches through
 * BasicDataAccess.Data, and saves the type. Equals compares every stored value, while GetHashCode
 * uses only ID.
 */
#region

using System;
using System.Data;

#endregion

namespace SnapPlus.BasicDAL
{
    /// <summary>
    /// A problem recorded on one field, with start and fixed years, a problem code and plain and
    /// RTF notes. Matching in AddToList is by ID, as a field can have several problems.
    /// </summary>
    public class FieldProblems : SnapPlusBase<FieldProblems>
    {
        private Guid m_farmID;
        private Guid m_fieldID;
        private Guid m_mapRestrictionID;
        private int m_StartYear;
        private int m_FixedYear;
        private int m_ProblemCode;
        /// <summary>
        /// New objects start dirty, so they count as unsaved until Mapper clears the flag after
        /// loading.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Each instance gets a fresh ID unless a setter, CopyTo or Mapper replaces it.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        private string m_Notes = string.Empty;
        private string m_NotesRtf = string.Empty;

        /// <summary>
        /// Default constructor
        /// </summary>
        public FieldProblems()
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
                // The value is rebuilt from its text form, and the object is marked dirty even
                // when the value is unchanged.
                var s = value.ToString();
                m_ID = Guid.Parse(s);
                IsDirty = true;
            }
        }

        public Guid farmID
        {
            get { return m_farmID; }
            set
            {
                var s = value.ToString();
                m_farmID = Guid.Parse(s);
                IsDirty = true;
            }
        }

        public Guid fieldID
        {
            get { return m_fieldID; }
            set
            {
                var s = value.ToString();
                m_fieldID = Guid.Parse(s);
                IsDirty = true;
            }
        }

        public Guid mapRestrictionID
        {
            get { return m_mapRestrictionID; }
            set
            {
                var s = value.ToString();
                m_mapRestrictionID = Guid.Parse(s);
                IsDirty = true;
            }
        }

        public int StartYear
        {
            get { return m_StartYear; }
            set
            {
                m_StartYear = value;
                IsDirty = true;
            }
        }

        public int FixedYear
        {
            get { return m_FixedYear; }
            set
            {
                m_FixedYear = value;
                IsDirty = true;
            }
        }

        public int ProblemCode
        {
            get { return m_ProblemCode; }
            set
            {
                m_ProblemCode = value;
                IsDirty = true;
            }
        }

        public string Notes
        {
            get { return m_Notes; }
            set
            {
                // A null is stored as the empty string, so Notes never holds null after
                // assignment.
                var s = value ?? string.Empty;
                m_Notes = s;
                IsDirty = true;
            }
        }

        public string NotesRtf
        {
            get { return m_NotesRtf; }
            set
            {
                var s = value ?? string.Empty;
                m_NotesRtf = s;
                IsDirty = true;
            }
        }

        public void Validate()
        {
            if (Notes == null)
                Notes = string.Empty;
            if (NotesRtf == null)
                NotesRtf = string.Empty;
        }

        /// <summary>
        /// Finds entries that share obj's ID; other problems of the same field are not matches. Only
        /// an entry matching both ID and fieldID is updated in place. If none matches both, obj is
        /// appended as a new entry even though other entries matched, and false is still returned.
        /// Afterwards, matches 1 through count-1 are deleted and the type is saved.
        /// </summary>
        public bool AddToList(FieldProblems obj, bool save)
        {
            // FindAll returns a new list holding references to the stored entries, so reordering
            // objList later does not reorder the shared list.
            var objList = BasicDataAccess.Data.FieldProblemsList.FindAll(f =>
                f.ID.Equals(obj.ID));
            var count = objList.Count;
            if (count == 0)
                BasicDataAccess.Data.FieldProblemsList.Add(obj);
            else
            {
                // A match on ID alone with a different fieldID gives index -1, so obj is appended
                // rather than updated.
                var index = objList.FindIndex(f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID));
                // An entry with an empty ID is never updated; obj is added alongside it instead.
                if (index < 0 || objList[index] == null || objList[index].ID.Equals(Guid.Empty))
                    BasicDataAccess.Data.FieldProblemsList.Add(obj);
                else
                {
                    var item = objList[index];
                    // Passing item.ID keeps the stored entry's identity. The values are written
                    // into the existing instance, so the shared list and any other holder of that
                    // reference see the change.
                    item = obj.CopyTo(item.ID, item);
                    // Swaps the updated entry to the front of the match list. Example: with three
                    // matches and index 2, objList becomes [item, m1, m0], and the loop below
                    // deletes m1 and m0.
                    objList[index] = objList[0];
                    objList[0] = item;
                }
            }
            // Deletion is by position in the match list. The updated entry is moved to index 0
            // beforehand, so it is kept.
            if (count > 0)
            {
                // Take first item and remove dups!
                for (var i = 1; i < count; i++) BasicDataAccess.Data.Delete(objList[i]);
                // Runs whenever any match existed, even when save is false, so the deletions are
                // written out at once.
                BasicDataAccess.Data.Save(typeof(FieldProblems));
            }
            if (save) BasicDataAccess.Data.Save(typeof(FieldProblems));
            // True only when no stored entry shared obj's ID. Both an update and an append after
            // partial matches return false.
            return count == 0;
        }

        /// <summary>
        /// A null target gets a fresh instance, so callers can use the return value as a clone.
        /// </summary>
        public FieldProblems CopyTo(Guid objID, FieldProblems obj)
        {
            if (obj == null)
                obj = new FieldProblems();
            // The setters are used, so the target ends up dirty.
            obj.ID = ID;
            obj.farmID = farmID;
            obj.fieldID = fieldID;
            obj.mapRestrictionID = mapRestrictionID;
            obj.StartYear = StartYear;
            obj.FixedYear = FixedYear;
            obj.ProblemCode = ProblemCode;
            obj.Notes = Notes;
            obj.NotesRtf = NotesRtf;
            // A non-empty objID replaces the ID copied from this object. Passing Guid.Empty keeps
            // this object's own ID.
            if (!objID.Equals(Guid.Empty))
                obj.ID = objID;
            return obj;
        }

        public override bool Equals(object obj)
        {
            if ((obj == null) || (GetType() != obj.GetType()))
                return false;
            // Compares every stored value, and string == is ordinal. IsDirty is not part of
            // equality.
            return ID == ((FieldProblems)obj).ID && farmID == ((FieldProblems)obj).farmID &&
                   fieldID == ((FieldProblems)obj).fieldID && mapRestrictionID == ((FieldProblems)obj).mapRestrictionID &&
                   StartYear == ((FieldProblems)obj).StartYear && FixedYear == ((FieldProblems)obj).FixedYear &&
                   ProblemCode == ((FieldProblems)obj).ProblemCode && Notes == ((FieldProblems)obj).Notes &&
                   NotesRtf == ((FieldProblems)obj).NotesRtf;
        }

        /// <summary>
        /// Hashes on ID only. Equal objects always share an ID, so this agrees with Equals, but
        /// changing ID changes the hash while the object sits in a hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        #region Nested type: Mapper

        /// <summary>
        /// Builds one FieldProblems from a data row. A missing column falls back to a default
        /// instead of failing, but a non-numeric year or code throws.
        /// </summary>
        private class Mapper : global::BasicDAL.Abstract.MapperBase<FieldProblems>
        {
            protected override FieldProblems Map(IDataRecord record)
            {
                try
                {
                    var result = new FieldProblems();
                    Guid tempGuid;
                    string tempValue = null;
                    try
                    {
                        // A missing column gives a fresh ID. A column that is present but null
                        // gives "", which the length check below turns into Guid.Empty.
                        tempValue = record["ID"].ToString();
                    }
                    catch
                    {
                        tempValue = Guid.NewGuid().ToString();
                    }
                    // Anything shorter than 36 characters is treated as empty. For example, the
                    // 32-digit form with no hyphens becomes Guid.Empty, not its parsed value.
                    if (tempValue.Length < 36)
                        tempValue = Guid.Empty.ToString();
                    // If parsing fails, ID keeps the value the constructor gave it.
                    if (Guid.TryParse(tempValue, out tempGuid))
                        result.ID = tempGuid;
                    try
                    {
                        // A missing, null or short farm, field or restriction link gives
                        // Guid.Empty.
                        tempValue = record["farmID"].ToString();
                    }
                    catch
                    {
                        tempValue = Guid.Empty.ToString();
                    }
                    if (tempValue.Length < 36)
                        tempValue = Guid.Empty.ToString();
                    if (Guid.TryParse(tempValue, out tempGuid))
                        result.farmID = tempGuid;
                    try
                    {
                        tempValue = record["fieldID"].ToString();
                    }
                    catch
                    {
                        tempValue = Guid.Empty.ToString();
                    }
                    if (tempValue.Length < 36)
                        tempValue = Guid.Empty.ToString();
                    if (Guid.TryParse(tempValue, out tempGuid))
                        result.fieldID = tempGuid;
                    try
                    {
                        tempValue = record["mapRestrictionID"].ToString();
                    }
                    catch
                    {
                        tempValue = Guid.Empty.ToString();
                    }
                    if (tempValue.Length < 36)
                        tempValue = Guid.Empty.ToString();
                    if (Guid.TryParse(tempValue, out tempGuid))
                        result.mapRestrictionID = tempGuid;
                    try
                    {
                        // A missing column gives "0". A DBNull value gives "", which is read
                        // as 0.
                        tempValue = record["StartYear"].ToString();
                    }
                    catch
                    {
                        tempValue = "0";
                    }
                    if (tempValue.Length == 0)
                        tempValue = "0";
                    // Convert.ToInt32 throws a FormatException on non-numeric text such as
                    // "1999.5". The exception is not caught here, so the whole record fails to
                    // map.
                    result.StartYear = Convert.ToInt32(tempValue);
                    try
                    {
                        tempValue = record["FixedYear"].ToString();
                    }
                    catch
                    {
                        tempValue = "0";
                    }
                    if (tempValue.Length == 0)
                        tempValue = "0";
                    result.FixedYear = Convert.ToInt32(tempValue);
                    try
                    {
                        tempValue = record["ProblemCode"].ToString();
                    }
                    catch
                    {
                        tempValue = "0";
                    }
                    if (tempValue.Length == 0)
                        tempValue = "0";
                    result.ProblemCode = Convert.ToInt32(tempValue);
                    try
                    {
                        // DBNull converts to the empty string here, so Notes is never null after
                        // mapping.
                        tempValue = record["Notes"].ToString();
                    }
                    catch
                    {
                        tempValue = string.Empty;
                    }
                    // Passes through the Notes setter, which also maps null to the empty string.
                    result.Notes = tempValue;
                    try
                    {
                        tempValue = record["NotesRtf"].ToString();
                    }
                    catch
                    {
                        tempValue = string.Empty;
                    }
                    result.NotesRtf = tempValue;
                    // This is cleared last because every setter above marked the object dirty.
                    result.IsDirty = false;
                    return result;
                }
                catch
                {
                    // Rethrows with the original stack, so a failure on one column ends mapping of
                    // the whole record.
                    throw;
                }
            }
        }

        #endregion

        #region Nested type: Reader

        /// <summary>
        /// Reads FieldProblems records, with each row turned into an object by the Mapper above.
        /// </summary>
        public class Reader : SnapPlusReaderBase<FieldProblems>
        {
            public Reader()
            {
            }

            /// <summary>
            /// Uses the given connection string. The parameterless form leaves ConnectionString as
            /// the base class sets it.
            /// </summary>
            public Reader(string connectionString)
            {
                ConnectionString = connectionString;
            }

            /// <summary>
            /// Returns a new Mapper on each call, so mappers share no state.
            /// </summary>
            protected override global::BasicDAL.Abstract.MapperBase<FieldProblems> GetMapper()
            {
                return new Mapper();
            }
        }

        #endregion
    }
}
