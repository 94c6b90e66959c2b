/*
 * Holds one field's spreadable acreage for a crop year and season code, merges records into the
 * shared BasicDataAccess.Data.FieldSpreadableAcresList, and maps database rows into records.
 * AddToList finds matching entries in that list, then either updates one in place through CopyTo
 * or appends the new record, deletes the other matches and saves. The nested Reader hands its base
 * the private Mapper, which builds each record from an IDataRecord and clears IsDirty last because
 * every property setter marks the record dirty. Equals compares every value, while GetHashCode
 * uses only ID.
 */
#region

using System;
using System.Data;

#endregion

namespace SnapPlus.BasicDAL
{
    /// <summary>
    /// Spreadable acreage for a field, by crop year and season code, with a lock flag. Matching in
    /// AddToList is by ID or by field, crop year and season code.
    /// </summary>
    public class FieldSpreadableAcres : SnapPlusBase<FieldSpreadableAcres>
    {
        /// <summary>
        /// farmID is carried through CopyTo and Equals but plays no part in AddToList matching.
        /// </summary>
        private Guid m_farmID;
        private Guid m_fieldID;
        private bool m_IsLocked;
        private int m_cropYear;
        private int m_SeasonCode;
        private double m_Acres;
        /// <summary>
        /// Starts true so a record built in code counts as unsaved until the mapper or a caller
        /// clears it.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Each new record gets its own random ID; the mapper and CopyTo overwrite it when an ID is
        /// known.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();

        /// <summary>
        /// Default constructor
        /// </summary>
        public FieldSpreadableAcres()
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
            // The value is round-tripped through its string form, so the stored Guid equals the
            // one passed in; like every setter here it marks the record dirty.
            set
            {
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

        public bool IsLocked
        {
            get { return m_IsLocked; }
            set
            {
                m_IsLocked = value;
                IsDirty = true;
            }
        }

        public int cropYear
        {
            get { return m_cropYear; }
            set
            {
                m_cropYear = value;
                IsDirty = true;
            }
        }

        public int SeasonCode
        {
            get { return m_SeasonCode; }
            set
            {
                m_SeasonCode = value;
                IsDirty = true;
            }
        }

        public double Acres
        {
            get { return m_Acres; }
            set
            {
                m_Acres = value;
                IsDirty = true;
            }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// An entry is updated only when both its ID and its fieldID match obj; otherwise obj is
        /// appended. Every match other than the entry updated in place is then deleted, so one entry
        /// per field, crop year and season remains.
        /// </summary>
        public bool AddToList(FieldSpreadableAcres obj, bool save)
        {
            // The match is an OR: an entry qualifies by sharing obj's ID alone, or by sharing
            // field, crop year and season code whatever its ID.
            var objList = BasicDataAccess.Data.FieldSpreadableAcresList.FindAll(f =>
                f.ID.Equals(obj.ID) || (f.fieldID.Equals(obj.fieldID) && f.cropYear == obj.cropYear &&
                                        f.SeasonCode == obj.SeasonCode));
            var count = objList.Count;
            var index = -1;
            if (count == 0)
                BasicDataAccess.Data.FieldSpreadableAcresList.Add(obj);
            else
            {
                // Entries for the same field, year and season also count as matches.
                // Only one with the same ID is updated.
                index = objList.FindIndex(f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID));
                // Example: the list holds A (ID 1) and B (ID 2), both for field F, 2020, season 1.
                // An obj with ID 1 for F, 2020, 1 finds [A, B] with index 0, so A is updated and B
                // deleted. An obj with ID 3 finds the same two with index -1, so obj is appended
                // and both A and B are deleted.
                if (index < 0 || objList[index] == null || objList[index].ID.Equals(Guid.Empty))
                    BasicDataAccess.Data.FieldSpreadableAcresList.Add(obj);
                else
                {
                    var item = objList[index];
                    // CopyTo is passed item's own ID, so item keeps its ID while taking every
                    // other value from obj and ends up dirty; the list entry changes in place
                    // because item is the same reference.
                    item = obj.CopyTo(item.ID, item);
                }
            }
            // When index is -1 the loop deletes every match, including an entry that shares obj's
            // ID but has a different field.
            if (count > 0)
            {
                // Keep the updated item and remove dups!
                for (var i = 0; i < count; i++)
                    if (i != index) BasicDataAccess.Data.Delete(objList[i]);
                // Saves whenever any match existed, even with save false, so the save flag can
                // then cause a second Save for the same type.
                BasicDataAccess.Data.Save(typeof(FieldSpreadableAcres));
            }
            if (save) BasicDataAccess.Data.Save(typeof(FieldSpreadableAcres));
            // True only when no entry matched; an append after matches, as with ID 3 above, still
            // returns false.
            return count == 0;
        }

        /// <summary>
        /// Copies every property onto obj, or onto a new record when obj is null, and returns the
        /// target, which ends up dirty. A non-empty objID replaces the copied ID; Guid.Empty keeps
        /// this record's ID.
        /// </summary>
        public FieldSpreadableAcres CopyTo(Guid objID, FieldSpreadableAcres obj)
        {
            if (obj == null)
                obj = new FieldSpreadableAcres();
            obj.ID = ID;
            obj.farmID = farmID;
            obj.fieldID = fieldID;
            obj.IsLocked = IsLocked;
            obj.cropYear = cropYear;
            obj.SeasonCode = SeasonCode;
            obj.Acres = Acres;
            if (!objID.Equals(Guid.Empty))
                obj.ID = objID;
            return obj;
        }

        public override bool Equals(object obj)
        {
            if ((obj == null) || (GetType() != obj.GetType()))
                return false;
            // Acres is compared with exact double equality, so values differing only by rounding
            // are not equal.
            return ID == ((FieldSpreadableAcres)obj).ID && farmID == ((FieldSpreadableAcres)obj).farmID &&
                   fieldID == ((FieldSpreadableAcres)obj).fieldID && IsLocked == ((FieldSpreadableAcres)obj).IsLocked &&
                   cropYear == ((FieldSpreadableAcres)obj).cropYear &&
                   SeasonCode == ((FieldSpreadableAcres)obj).SeasonCode && Acres == ((FieldSpreadableAcres)obj).Acres;
        }

        /// <summary>
        /// Uses only ID, which every Equals match shares, so equal records hash alike; changing ID
        /// while the record sits in a hashed collection loses it.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        #region Nested type: Mapper

        /// <summary>
        /// Map reads each column inside its own try: a column whose read throws, such as an absent
        /// one, falls back to a default, but a present value that will not convert still throws out
        /// of Map.
        /// </summary>
        private class Mapper : global::BasicDAL.Abstract.MapperBase<FieldSpreadableAcres>
        {
            protected override FieldSpreadableAcres Map(IDataRecord record)
            {
                try
                {
                    var result = new FieldSpreadableAcres();
                    Guid tempGuid;
                    string tempValue = null;
                    try
                    {
                        tempValue = record["ID"].ToString();
                    }
                    catch
                    {
                        // A missing ID column gets a fresh random ID, unlike farmID and fieldID,
                        // which fall back to Guid.Empty.
                        tempValue = Guid.NewGuid().ToString();
                    }
                    // A canonical Guid string is 36 characters, so an empty DBNull value or short
                    // text becomes Guid.Empty; a longer string that fails TryParse leaves the
                    // constructor's random ID in place.
                    if (tempValue.Length < 36)
                        tempValue = Guid.Empty.ToString();
                    if (Guid.TryParse(tempValue, out tempGuid))
                        result.ID = tempGuid;
                    try
                    {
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
                        // Convert.ToBoolean accepts only "True" or "False" in any case. Text such
                        // as "1" throws a FormatException; "" from DBNull is read as false.
                        tempValue = record["IsLocked"].ToString();
                    }
                    catch
                    {
                        tempValue = "false";
                    }
                    if (tempValue == "")
                        tempValue = "false";
                    result.IsLocked = Convert.ToBoolean(tempValue);
                    try
                    {
                        tempValue = record["cropYear"].ToString();
                    }
                    catch
                    {
                        tempValue = "0";
                    }
                    if (tempValue == "")
                        tempValue = "0";
                    // Convert.ToInt32 throws on text such as "2020.5" or on a number outside the
                    // int range, and the outer catch rethrows it.
                    result.cropYear = Convert.ToInt32(tempValue);
                    try
                    {
                        tempValue = record["SeasonCode"].ToString();
                    }
                    catch
                    {
                        tempValue = "0";
                    }
                    if (tempValue == "")
                        tempValue = "0";
                    result.SeasonCode = Convert.ToInt32(tempValue);
                    try
                    {
                        tempValue = record["Acres"].ToString();
                    }
                    catch
                    {
                        tempValue = "0";
                    }
                    // An empty Acres value maps to 0 instead of throwing, as in the integer
                    // columns above.
                    if (tempValue == "")
                        tempValue = "0";
                    result.Acres = Convert.ToDouble(tempValue);
                    // Set last because every setter above marks the record dirty; a freshly read
                    // row starts clean.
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

        public class Reader : SnapPlusReaderBase<FieldSpreadableAcres>
        {
            public Reader()
            {
            }

            public Reader(string connectionString)
            {
                ConnectionString = connectionString;
            }

            /// <summary>
            /// Returns the private Mapper, which is reachable only from inside
            /// FieldSpreadableAcres, so this override is how the reader base gets row mapping.
            /// </summary>
            protected override global::BasicDAL.Abstract.MapperBase<FieldSpreadableAcres> GetMapper()
            {
                return new Mapper();
            }
        }

        #endregion
    }
}
