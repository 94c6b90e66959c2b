/*
 * Represents one sub-farm record (ID, parent farm ID, name and notes), with a dirty flag that each
 * data property setter turns on. Records loaded from the database come through Reader, whose
 * Mapper builds each object field by field and clears the flag last. AddToList merges an object
 * into BasicDataAccess.Data.SubFarmNamesList by ID, using CopyTo to overwrite an existing entry
 * and deleting any further entries with the same ID.
 */
namespace SnapPlus.BasicDAL
{
    using BasicDAL;
    using System;
    using System.Collections.Generic;

    public class SubFarmNames : SnapPlusBase<SubFarmNames>
    {
        /// <summary>
        /// Starts true, so a newly constructed object counts as unsaved until Mapper clears it.
        /// </summary>
        private bool m_isDirty = true;


        // ---------------------------------------------
        private System.Guid m_ID = System.Guid.NewGuid();
        /// <summary>
        /// GUID key, doesn't really mean anything
        /// </summary>
        public System.Guid ID
        {
            // Round-trips the value through its string form; the stored Guid equals the one passed
            // in, and IsDirty is set even when the value is unchanged.
            set { String strTemp = value.ToString(); m_ID = System.Guid.Parse(strTemp); IsDirty = true; }
            get { return m_ID; }
        }

        private System.Guid m_farmID;
        /// <summary>
        /// Links to parent farm
        /// </summary>
        public System.Guid farmID
        {
            set { String strTemp = value.ToString(); m_farmID = System.Guid.Parse(strTemp); IsDirty = true; }
            get { return m_farmID; }
        }

        private String m_Name = "";
        /// <summary>
        /// Sub-farm names tied to locations, etc.
        /// </summary>
        public String Name
        {
            set { String strtemp = value == null ? "" : value; m_Name = strtemp; IsDirty = true; }
            get { return m_Name; }
        }

        private string m_Notes = "";
        /// <summary>
        /// Name and location address/Lat-Lon
        /// </summary>
        public string Notes
        {
            set
            {
                // Null becomes an empty string, so Name and Notes never store null through their
                // setters.
                string tmp = value == null ? "" : value;
                m_Notes = tmp;
                IsDirty = true;
            }
            get { return m_Notes; }
        }
        // ---------------------------------------------
        // end of property definitions
        // ---------------------------------------------


        public bool IsDirty
        {
            get
            {
                return m_isDirty;
            }
            set
            {
                m_isDirty = value;
            }
        }

        /// <summary>
        /// Place-holder for old data that might not properly be blank strings
        /// </summary>
        public void Validate()
        {
            if (Name == null) Name = "";
            if (Notes == null) Notes = "";
        }

        public bool AddToList(SubFarmNames obj, bool save)
        {

            // Matches by ID only, not by Equals, so n counts every list entry sharing obj's key.
            List<SubFarmNames> items = BasicDataAccess.Data.SubFarmNamesList.FindAll(delegate(SubFarmNames f) { return f.ID.Equals(obj.ID); });
            int n = items.Count;
            if (n == 0)
            {
                BasicDataAccess.Data.SubFarmNamesList.Add(obj);
            }
            else
            {
                SubFarmNames genObj = items[0];
                // Copies obj's fields into the first match in place while keeping that entry's ID;
                // reassigning genObj does not change the list's reference.
                genObj = obj.CopyTo(genObj.ID, genObj);
            }

            // protect against duplicates...we don't know how they happen, but this fixes them
            if (n > 0)
            {
                // Starts at 1 so the first match is kept; with n = 3, items[1] and items[2] are
                // deleted.
                for (int i = 1; i < n; i++)
                {
                    BasicDataAccess.Data.Delete(items[i]);
                }
                // Runs whenever a match was found, even when save is false; with save true, the
                // next line saves a second time.
                BasicDataAccess.Data.Save(typeof(SubFarmNames));
            }

            if (save) BasicDataAccess.Data.Save(typeof(SubFarmNames));

            // True only when obj was newly appended to the list.
            return n == 0;
        }

        public SubFarmNames CopyTo(System.Guid objID, SubFarmNames obj)
        {
            if (obj == null) obj = new SubFarmNames();
            obj.ID       = ID;
            obj.farmID   = farmID;
            obj.Name     = Name;
            obj.Notes = Notes;

            // Passing Guid.Empty keeps the copied ID, so CopyTo(Guid.Empty, null) yields a new
            // object with the source's ID.
            if (!objID.Equals(System.Guid.Empty))
            {
                obj.ID = objID;
            }

            return obj;
        }

        public override bool Equals(object obj)
        {
            // see if it's a good object...
            if ((obj == null) || (this.GetType() != obj.GetType())) return false;

            // Compares all four fields, while GetHashCode uses only ID; equal objects share an ID,
            // so their hashes agree.
            return (this.ID       == ((SubFarmNames)obj).ID 
                 && this.farmID   == ((SubFarmNames)obj).farmID 
                 && this.Name     == ((SubFarmNames)obj).Name 
                 && this.Notes == ((SubFarmNames)obj).Notes 
                );
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        private class Mapper : global::BasicDAL.Abstract.MapperBase<SubFarmNames>
        {
            protected override SubFarmNames Map(System.Data.IDataRecord record)
            {
                try
                {
                    SubFarmNames obj = new SubFarmNames();
                    String strTemp = null;
                    Guid tempID;


                    /////////
                    try { strTemp = record["ID"].ToString(); }
                    catch { strTemp = System.Guid.NewGuid().ToString(); }

                    // A value shorter than 36 characters, such as the empty text of a DBNull, is
                    // replaced by the empty Guid's text.
                    if (strTemp.Length < 36) strTemp = new Guid().ToString();

                    // If parsing fails, obj keeps the random ID its constructor generated; a
                    // missing column instead gets a fresh random ID from the catch above.
                    if (System.Guid.TryParse(strTemp, out tempID)) obj.ID = tempID;
                    /////////

                    /////////
                    try { strTemp = record["farmID"].ToString(); }
                    catch { strTemp = new Guid().ToString(); }

                    if (strTemp.Length < 36) strTemp = new Guid().ToString();

                    if (System.Guid.TryParse(strTemp, out tempID)) obj.farmID = tempID;
                    /////////

                    /////////
                    try { strTemp = record["Name"].ToString(); }
                    catch { strTemp = ""; }

                    obj.Name = strTemp;
                    /////////

                    /////////
                    try { strTemp = record["Notes"].ToString(); }
                    catch { strTemp = ""; }

                    obj.Notes = strTemp;
                    /////////

                    obj.IsDirty = false;
                    // IsDirty is cleared only after all fields are set, because each setter above
                    // turns it back on.
                    return obj;
                }
                catch
                {
                    throw;
                }
            }
        }
        public class Reader : SnapPlusReaderBase<SubFarmNames>
        {
            protected override global::BasicDAL.Abstract.MapperBase<SubFarmNames> GetMapper()
            {
                // The base reader uses this Mapper to turn each record into a SubFarmNames object.
                return new Mapper();
            }

            public Reader()
                : base()
            {

            }

            public Reader(String connectionString)
                : base()
            {
                // The connection string is assigned after the base constructor has run.
                this.ConnectionString = connectionString;
            }
        }
    }
}
