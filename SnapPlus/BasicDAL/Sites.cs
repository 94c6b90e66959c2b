/*
 * Sites is a data record holding only a Guid ID and a name. The Reader's GetMapper override
 * supplies the private Mapper, which builds a Sites from each IDataRecord with fallbacks for a
 * missing or blank ID and name, then clears the IsDirty flag that the setters raised. AddToList
 * merges an object into BasicDataAccess.Data.SitesList by ID, using CopyTo for an existing match.
 */
using SnapPlus.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;
using BasicDAL.Abstract;

namespace SnapPlus.BasicDAL
{
    #region Sites

    public class Sites : SnapPlusBase<Sites>
    {
        #region Number 1.0.0.0

        public Sites()
        {
        }

        private class Mapper : MapperBase<Sites>
        {
            /// <summary>
            /// Each column gets its own try, so a missing column falls back to a default.
            /// </summary>
            protected override Sites Map(System.Data.IDataRecord record)
            {
                try
                {
                    Sites out_obj = new Sites();
                    string val = null;
                    Guid gid;

                    /// try to get the guid id field
                    try
                    {
                        val = record["ID"].ToString();
                    }
                    catch
                    {
                        // A missing ID column still yields a distinct key.
                        Guid tempId = Guid.NewGuid();
                        val = tempId.ToString();
                    }
                    // A null column gives an empty string, which is too short for a Guid, so the
                    // ID becomes Guid.Empty; a longer string that fails to parse keeps the
                    // constructor's random ID.
                    if (val.Length < 36)
                    {
                        gid = Guid.Empty;
                        val = gid.ToString();
                    }
                    if (Guid.TryParse(val, out gid)) { out_obj.ID = gid; }

                    /// load the field Name, with default "missing"
                    try
                    {
                        val = record["Name"].ToString();
                    }
                    catch
                    {
                        // A null Name column stores an empty string rather than "missing";
                        // Validate turns it into "missing".
                        val = "missing";
                    }
                    out_obj.Name = val;
                    // Must follow the setters, which each set IsDirty.
                    out_obj.IsDirty = false;
                    return out_obj;

                }
                catch
                {
                    // Rethrows with the original stack trace to the reader's caller.
                    throw;
                }


            }

        }

        public class Reader : SnapPlusReaderBase<Sites>
        {

            protected override MapperBase<Sites> GetMapper()
            {
                // Reader, being nested, can hand out the private Mapper.
                return new Sites.Mapper();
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
        private bool m_isDirty = true;  // default to true to insure an insert is attempted
        /// <summary>
        /// Each instance starts with its own random ID.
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
            set
            {
                // Every assignment marks the object dirty; the parse yields the same Guid.
                String temp = value.ToString();
                m_ID = Guid.Parse(temp);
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
                // Null becomes an empty string, so Name is never null after a set.
                string val = value ?? "";
                m_Name = val;
                IsDirty = true;
            }
        }

        #endregion

        #region Validate Method

        public void Validate()
        {
            // The length check catches both an empty name and an assigned null, since the setter
            // stores null as an empty string.
            if (Name == null) Name = "missing";
            if (Name.Length == 0) Name = "missing";
        }

        #endregion

        #region Non Standard Methods
        /// <summary>
        /// Returns true only when SitesList had no entry with obj's ID, in which case obj itself is
        /// added. Example: with two matches, the first takes obj's Name, the second goes to
        /// Data.Delete, and Save is called even when save is false.
        /// </summary>
        public bool AddToList(Sites obj, bool save)
        {
            bool isNew;
            //First look to see if the object being inserted already esists in the collection and update it.  
            List<Sites> founditems = BasicDataAccess.Data.SitesList.FindAll(delegate (Sites f) { return f.ID.Equals(obj.ID); });
            int count = founditems.Count;
            if (count == 0)
            {
                BasicDataAccess.Data.SitesList.Add(obj);
            }
            else
            {
                Sites item = founditems[0];
                // Updates the list entry in place, keeping its ID.
                item = obj.CopyTo(item.ID, item);
            }
            if (count > 0)
            {
                for (int i = 1; i < count; i++)
                {
                    BasicDataAccess.Data.Delete(founditems[i]);
                }
                BasicDataAccess.Data.Save(typeof(Sites));
            }
            if (save)
            {
                BasicDataAccess.Data.Save(typeof(Sites));
            }
            isNew = (count == 0);
            return isNew;
        }

        //This method copies the data from one object into a new object an
        //returns it.  X brand does not use two objects to model one data record.  
        //This is how we avoid that.
        public Sites CopyTo(Guid objID, Sites obj)
        {
            // A null target gets a new instance, so the method can clone.
            if (obj == null)
            {
                obj = new Sites();
            }
            obj.ID = ID;
            obj.Name = Name;

            // Guid.Empty keeps the copied ID; any other objID replaces it.
            if (objID != Guid.Empty)
            {
                obj.ID = objID;
            }
            return obj;
        }

        #endregion

        /// <summary>
        /// Compares the exact type, ID and Name; IsDirty is not part of equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            Sites o = ((Sites)obj);
            return (ID == o.ID)
                && (Name == o.Name)
                ;
        }
        /// <summary>
        /// Equal objects share an ID, so this hash agrees with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
    }
    #endregion

}
