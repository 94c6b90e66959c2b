/*
 * Rotations is one data record, with a Guid ID, a farm Guid, a name and a system flag, plus the
 * code that moves it between database rows and an in-memory list. The Reader's GetMapper override
 * supplies the private Mapper, which builds a Rotations from each IDataRecord, falls back to
 * defaults for missing or blank columns, and then clears IsDirty. Every property setter sets
 * IsDirty, so that final reset has to come after all the assignments. AddToList merges an object
 * into BasicDataAccess.Data.RotationsList by ID, using CopyTo to overwrite an existing entry.
 */
using SnapPlus.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;
using BasicDAL.Abstract;

namespace SnapPlus.BasicDAL
{
    #region Rotations

    public class Rotations : SnapPlusBase<Rotations>
    {
        #region Number 1.0.0.0

        public Rotations()
        {
        }

        private class Mapper : MapperBase<Rotations>
        {
            /// <summary>
            /// Builds one object from a row. Each column is read inside its own try, so a missing
            /// column falls back to a default instead of failing the whole row.
            /// </summary>
            protected override Rotations Map(System.Data.IDataRecord record)
            {
                try
                {
                    Rotations out_obj = new Rotations();
                    string val = null;
                    Guid gid;

                    /// try to get the guid id field
                    try
                    {
                        val = record["ID"].ToString();
                    }
                    catch
                    {
                        // A missing ID column gets a fresh Guid, so every such row still gets a
                        // distinct key.
                        Guid tempId = Guid.NewGuid();
                        val = tempId.ToString();
                    }
                    // A null column reads as an empty string through DBNull, which is shorter than
                    // the 36 characters of a hyphenated Guid, so it becomes Guid.Empty. A longer
                    // string that still fails TryParse leaves the ID that the constructor
                    // generated.
                    if (val.Length < 36)
                    {
                        gid = Guid.Empty;
                        val = gid.ToString();
                    }
                    if (Guid.TryParse(val, out gid)) { out_obj.ID = gid; }

                    /// try to get the guid farmID field
                    try
                    {
                        val = record["farmID"].ToString();
                    }
                    catch
                    {
                        // farmID ends up Guid.Empty in every failure case, including a value
                        // TryParse rejects, because the field's default is already Guid.Empty.
                        gid = Guid.Empty;
                        val = gid.ToString();
                    }
                    if (val.Length < 36)
                    {
                        gid = Guid.Empty;
                        val = gid.ToString();
                    }
                    if (Guid.TryParse(val, out gid)) { out_obj.farmID = gid; }

                    /// load the field Name, with default "missing"
                    try
                    {
                        val = record["Name"].ToString();
                    }
                    catch
                    {
                        // A missing column gives "missing", but a null column stores an empty
                        // string here; Validate is what turns that into "missing".
                        val = "missing";
                    }
                    out_obj.Name = val;

                    /// load the field IsSystem, with default "false"
                    try
                    {
                        val = record["IsSystem"].ToString();
                    }
                    catch
                    {
                        val = "false";
                    }
                    // Convert.ToBoolean only accepts "True" or "False" in any case; "" from a null
                    // column reads as false, and another value throws, which the outer catch
                    // passes on.
                    if (val == "") val = "false";
                    out_obj.IsSystem = Convert.ToBoolean(val);
                    // The setters above each set IsDirty, so this reset must come after every
                    // assignment for a freshly read row to be marked clean.
                    out_obj.IsDirty = false;
                    return out_obj;

                }
                catch
                {
                    // Rethrows with the original stack trace, so a bad IsSystem value or any other
                    // failure reaches the reader's caller unchanged.
                    throw;
                }


            }

        }

        public class Reader : SnapPlusReaderBase<Rotations>
        {

            /// <summary>
            /// Mapper is private, so this override is how the reader gets the row-to-object
            /// mapping.
            /// </summary>
            protected override MapperBase<Rotations> GetMapper()
            {
                return new Rotations.Mapper();
            }
            public Reader()
            {
            }

            public Reader(string connectionString)
            {
                ConnectionString = connectionString;
            }
        }
        #endregion

        #region Variables
        private Guid m_farmID;        
        private bool m_IsSystem;
        private bool m_isDirty = true;  // default to true to insure an insert is attempted
        /// <summary>
        /// Each new instance gets its own random ID. The mapper replaces it only when the row holds
        /// a parseable Guid.
        /// </summary>
        private Guid m_ID = System.Guid.NewGuid();
        private string m_Name = "missing";

        #endregion

        #region Properties


        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        public Guid ID
        {
            get { return m_ID; }
            // Any assignment marks the object dirty, even one that stores the same Guid. Parsing
            // the Guid's own string gives back the same value.
            set
            {
                String temp = value.ToString();
                m_ID = Guid.Parse(temp);
                IsDirty = true;
            }
        }


        public Guid farmID
        {
            get { return m_farmID; }
            set
            {
                String temp = value.ToString();
                m_farmID = Guid.Parse(temp);
                IsDirty = true;
            }
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                // Null is stored as an empty string, so Name is never null after a set.
                string val = value ?? "";
                m_Name = val;
                IsDirty = true;
            }
        }

        public bool IsSystem
        {
            get
            {
                return m_IsSystem;
            }
            set
            {
                m_IsSystem = value;
                IsDirty = true;
            }
        }

        #endregion

        #region Validate Method

        /// <summary>
        /// Turns an empty name into "missing". Because the setter maps null to an empty string,
        /// this length check is what catches a null that was assigned. The assignment goes through
        /// the property and so marks the object dirty.
        /// </summary>
        public void Validate()
        {
            if (Name == null) Name = "missing";
            if (Name.Length == 0) Name = "missing";
        }

        #endregion

        #region Non Standard Methods
        /// <summary>
        /// Merges obj into the shared RotationsList by ID and returns true only when no entry had
        /// that ID. Example: with three entries sharing obj's ID, obj's fields are copied into the
        /// first one, the other two go to Data.Delete, and Save runs once; if save is true it runs
        /// a second time.
        /// </summary>
        public bool AddToList(Rotations obj, bool save)
        {
            bool isNew;
            //First look to see if the object being inserted already esists in the collection and update it.  
            List<Rotations> founditems = BasicDataAccess.Data.RotationsList.FindAll(delegate (Rotations f) { return f.ID.Equals(obj.ID); });
            int count = founditems.Count;
            if (count == 0)
            {
                // The caller's own instance goes into the list, not a copy.
                BasicDataAccess.Data.RotationsList.Add(obj);
            }
            else
            {
                Rotations item = founditems[0];
                // CopyTo writes into item in place and returns it, so the list entry itself is
                // updated; passing item.ID keeps its ID.
                item = obj.CopyTo(item.ID, item);
            }
            if (count > 0)
            {
                for (int i = 1; i < count; i++)
                {
                    BasicDataAccess.Data.Delete(founditems[i]);
                }
                BasicDataAccess.Data.Save(typeof(Rotations));
            }
            if (save)
            {
                BasicDataAccess.Data.Save(typeof(Rotations));
            }
            isNew = (count == 0);
            return isNew;
        }

        //This method copies the data from one object into a new object an
        //returns it.  X brand does not use two objects to model one data record.  
        //This is how we avoid that.
        public Rotations CopyTo(Guid objID, Rotations obj)
        {
            // A null target gets a new instance, so CopyTo(Guid.Empty, null) returns a clone with
            // this object's ID.
            if (obj == null)
            {
                obj = new Rotations();
            }
            obj.ID = ID;
            obj.farmID = farmID;
            obj.Name = Name;
            obj.IsSystem = IsSystem;

            // A non-empty objID overrides the copied ID, while Guid.Empty keeps the source's ID.
            // The setters mark the target dirty either way.
            if (objID != Guid.Empty)
            {
                obj.ID = objID;
            }
            return obj;
        }

        #endregion

        /// <summary>
        /// Objects are equal only if they have the exact same runtime type and matching ID, farmID,
        /// Name and IsSystem; IsDirty is not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            Rotations o = ((Rotations)obj);
            return (ID == o.ID)
                && (farmID == o.farmID)
                && (Name == o.Name)
                && (IsSystem == o.IsSystem)
                ;
        }
        /// <summary>
        /// Hashing only the ID stays consistent with Equals, because equal objects always share an
        /// ID.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
    }
    #endregion

}
