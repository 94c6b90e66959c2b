/*
 * Holds one farm's cross-reference row linking a crop category ID to a selected crop ID under its
 * own ID, and keeps it in the shared BasicDataAccess.Data.CropCategoriesXrefList. Every property
 * setter marks the object dirty. The nested Mapper builds instances from an IDataRecord and clears
 * that flag, so freshly loaded rows read as unmodified, and the nested Reader hands that Mapper to
 * its base class. AddToList merges an incoming object into the shared list by ID, using CopyTo to
 * overwrite the first match.
 */
#region

using System;
using System.Data;

#endregion

namespace SnapPlus.BasicDAL
{
    public class CropCategoriesXref : SnapPlusBase<CropCategoriesXref>
    {
        private Guid m_farmID;
        /// <summary>
        /// Starts true, so a newly constructed object counts as modified until the Mapper clears it
        /// after a load.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Each new instance gets a fresh random ID, which the Mapper leaves in place when the ID
        /// column cannot be parsed.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        private Guid m_cropCategoryID;
        private Guid m_selectedCropID;

        /// <summary>
        /// Default constructor
        /// </summary>
        public CropCategoriesXref()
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
                // Round-tripping through the string form stores the same Guid, so the setter's
                // only effect beyond assignment is to mark the object dirty, even when the value
                // is unchanged.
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

        public Guid cropCategoryID
        {
            get { return m_cropCategoryID; }
            set
            {
                var s = value.ToString();
                m_cropCategoryID = Guid.Parse(s);
                IsDirty = true;
            }
        }

        public Guid selectedCropID
        {
            get { return m_selectedCropID; }
            set
            {
                var s = value.ToString();
                m_selectedCropID = Guid.Parse(s);
                IsDirty = true;
            }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Returns true only when no entry with obj.ID existed and obj itself was appended.
        /// Example: three list entries share obj.ID, so the first is overwritten, the other two are
        /// deleted, the type is saved, and the method returns false.
        /// </summary>
        public bool AddToList(CropCategoriesXref obj, bool save)
        {
            var objList = BasicDataAccess.Data.CropCategoriesXrefList.FindAll(f => f.ID.Equals(obj.ID));
            var count = objList.Count;
            if (count == 0)
                BasicDataAccess.Data.CropCategoriesXrefList.Add(obj);
            else
            {
                var item = objList[0];
                // The match is updated in place and keeps its own ID; obj is not inserted, so
                // later edits to obj do not reach the stored entry.
                item = obj.CopyTo(item.ID, item);
            }
            if (count > 0)
            {
                // Take first item and remove dups!
                for (var i = 1; i < count; i++) BasicDataAccess.Data.Delete(objList[i]);
                BasicDataAccess.Data.Save(typeof(CropCategoriesXref));
            }
            if (save) BasicDataAccess.Data.Save(typeof(CropCategoriesXref));
            return count == 0;
        }

        /// <summary>
        /// Creates a new instance when obj is null. Passing Guid.Empty as objID leaves the target
        /// carrying this object's ID. Because every assignment goes through a setter, the target
        /// ends up dirty.
        /// </summary>
        public CropCategoriesXref CopyTo(Guid objID, CropCategoriesXref obj)
        {
            if (obj == null)
                obj = new CropCategoriesXref();
            obj.ID = ID;
            obj.farmID = farmID;
            obj.cropCategoryID = cropCategoryID;
            obj.selectedCropID = selectedCropID;
            if (!objID.Equals(Guid.Empty))
                obj.ID = objID;
            return obj;
        }

        /// <summary>
        /// Compares all four Guids while GetHashCode uses ID alone; equal objects always share an
        /// ID, so their hash codes match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if ((obj == null) || (GetType() != obj.GetType()))
                return false;
            return ID == ((CropCategoriesXref)obj).ID && farmID == ((CropCategoriesXref)obj).farmID &&
                   cropCategoryID == ((CropCategoriesXref)obj).cropCategoryID &&
                   selectedCropID == ((CropCategoriesXref)obj).selectedCropID;
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        #region Nested type: Mapper

        private class Mapper : global::BasicDAL.Abstract.MapperBase<CropCategoriesXref>
        {
            /// <summary>
            /// An indexer that throws for a column is caught per column: a missing ID gets a new
            /// random Guid, and other missing columns get Guid.Empty. Any text shorter than 36
            /// characters, such as the empty string from DBNull, becomes Guid.Empty.
            /// </summary>
            protected override CropCategoriesXref Map(IDataRecord record)
            {
                try
                {
                    var result = new CropCategoriesXref();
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
                        tempValue = record["cropCategoryID"].ToString();
                    }
                    catch
                    {
                        tempValue = Guid.Empty.ToString();
                    }
                    if (tempValue.Length < 36)
                        tempValue = Guid.Empty.ToString();
                    if (Guid.TryParse(tempValue, out tempGuid))
                        result.cropCategoryID = tempGuid;
                    try
                    {
                        tempValue = record["selectedCropID"].ToString();
                    }
                    catch
                    {
                        tempValue = Guid.Empty.ToString();
                    }
                    if (tempValue.Length < 36)
                        tempValue = Guid.Empty.ToString();
                    if (Guid.TryParse(tempValue, out tempGuid))
                        result.selectedCropID = tempGuid;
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
        /// The string constructor only stores the connection string on the base class.
        /// </summary>
        public class Reader : SnapPlusReaderBase<CropCategoriesXref>
        {
            public Reader()
            {
            }

            public Reader(string connectionString)
            {
                ConnectionString = connectionString;
            }

            protected override global::BasicDAL.Abstract.MapperBase<CropCategoriesXref> GetMapper()
            {
                return new Mapper();
            }
        }

        #endregion
    }
}
