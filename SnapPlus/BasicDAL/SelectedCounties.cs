/*
 * SelectedCounties is one data record tying a farm Guid to a state and county by FIPS codes,
 * abbreviation and county name, under its own Guid ID. The Reader's GetMapper override supplies
 * the private Mapper, which turns each IDataRecord into an object, substitutes defaults for
 * missing or blank columns, and clears IsDirty last because every setter sets it. AddToList merges
 * an object into BasicDataAccess.Data.SelectedCountiesList by ID, using CopyTo to overwrite an
 * existing match and deleting extra matches. Validate fills a blank county name with "None".
 */
using SnapPlus.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;
using BasicDAL.Abstract;

namespace SnapPlus.BasicDAL
{
    #region SelectedCounties

    public class SelectedCounties : SnapPlusBase<SelectedCounties>
    {
        #region Number 1.0.0.0

        public SelectedCounties()
        {
        }

        private class Mapper : MapperBase<SelectedCounties>
        {
            /// <summary>
            /// Reads one row field by field, each inside its own try, so a missing column yields a
            /// default rather than an exception for the whole row.
            /// </summary>
            protected override SelectedCounties Map(System.Data.IDataRecord record)
            {
                try
                {
                    SelectedCounties out_obj = new SelectedCounties();
                    string val = null;
                    Guid gid;

                    /// try to get the guid id field
                    try
                    {
                        val = record["ID"].ToString();
                    }
                    catch
                    {
                        // With no ID column, the row still gets a new distinct Guid.
                        Guid tempId = Guid.NewGuid();
                        val = tempId.ToString();
                    }
                    // A null column's DBNull gives an empty string, which is shorter than a
                    // 36-character Guid string, so the ID becomes Guid.Empty. A string of that
                    // length or longer that TryParse rejects keeps the constructor's random ID.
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
                        // Every fallback path here ends at Guid.Empty, which is also the field's
                        // default when TryParse fails.
                        gid = Guid.Empty;
                        val = gid.ToString();
                    }
                    if (val.Length < 36)
                    {
                        gid = Guid.Empty;
                        val = gid.ToString();
                    }
                    if (Guid.TryParse(val, out gid)) { out_obj.farmID = gid; }

                    /// load the field stateFIPS, with default ""
                    try
                    {
                        val = record["stateFIPS"].ToString();
                    }
                    catch
                    {
                        // A missing code column becomes an empty string, the same value a null
                        // column gives, so the two cases can't be told apart afterwards.
                        val = "";
                    }
                    out_obj.stateFIPS = val;

                    /// load the field stateAbbr, with default ""
                    try
                    {
                        val = record["stateAbbr"].ToString();
                    }
                    catch
                    {
                        val = "";
                    }
                    out_obj.stateAbbr = val;

                    /// load the field countyFIPS, with default ""
                    try
                    {
                        val = record["countyFIPS"].ToString();
                    }
                    catch
                    {
                        val = "";
                    }
                    out_obj.countyFIPS = val;

                    /// load the field countyName, with default "None"
                    try
                    {
                        val = record["countyName"].ToString();
                    }
                    catch
                    {
                        // Only countyName has a non-empty default. A null column still arrives as
                        // an empty string, which Validate replaces with "None".
                        val = "None";
                    }
                    out_obj.countyName = val;
                    // Must stay after every assignment, since each setter above set IsDirty; a row
                    // just read is then marked clean.
                    out_obj.IsDirty = false;
                    return out_obj;

                }
                catch
                {
                    // Rethrows with the original stack trace, so any failure while mapping reaches
                    // the reader's caller unchanged.
                    throw;
                }


            }

        }

        public class Reader : SnapPlusReaderBase<SelectedCounties>
        {

            /// <summary>
            /// The private Mapper is reachable here because Reader is nested in the same class.
            /// </summary>
            protected override MapperBase<SelectedCounties> GetMapper()
            {
                return new SelectedCounties.Mapper();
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
        private bool m_isDirty = true;  // default to true to insure an insert is attempted
        /// <summary>
        /// Each new instance starts with its own random ID, which the mapper overwrites only with a
        /// parseable Guid from the row.
        /// </summary>
        private Guid m_ID = System.Guid.NewGuid();
        private string m_stateFIPS = "";
        private string m_stateAbbr = "";
        private string m_countyFIPS = "";
        /// <summary>
        /// Matches the mapper's fallback and Validate's replacement, so new, unread and validated
        /// objects all carry "None" here.
        /// </summary>
        private string m_countyName = "None";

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
                // Every assignment sets IsDirty, even when the value is unchanged. Round-tripping
                // through the string yields the same Guid.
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

        public string stateFIPS
        {
            get
            {
                return m_stateFIPS;
            }
            set
            {
                // Null becomes an empty string, so these string properties never return null once
                // set.
                string val = value ?? "";
                m_stateFIPS = val;
                IsDirty = true;
            }
        }

        public string stateAbbr
        {
            get
            {
                return m_stateAbbr;
            }
            set
            {
                string val = value ?? "";
                m_stateAbbr = val;
                IsDirty = true;
            }
        }

        public string countyFIPS
        {
            get
            {
                return m_countyFIPS;
            }
            set
            {
                string val = value ?? "";
                m_countyFIPS = val;
                IsDirty = true;
            }
        }

        public string countyName
        {
            get
            {
                return m_countyName;
            }
            set
            {
                string val = value ?? "";
                m_countyName = val;
                IsDirty = true;
            }
        }

        #endregion

        #region Validate Method

        /// <summary>
        /// Only countyName gets a non-empty replacement; blank code fields stay empty. Because the
        /// setters turn null into an empty string, the length check on countyName is what catches a
        /// null that was assigned.
        /// </summary>
        public void Validate()
        {
            if (stateFIPS == null) stateFIPS = "";
            if (stateAbbr == null) stateAbbr = "";
            if (countyFIPS == null) countyFIPS = "";
            if (countyName == null) countyName = "None";
            if (countyName.Length == 0) countyName = "None";
        }

        #endregion

        #region Non Standard Methods
        /// <summary>
        /// Adds obj to SelectedCountiesList if no entry has its ID, or else updates the first
        /// match, and returns true only in the first case. Example: with two matches, the first is
        /// overwritten with obj's fields and the second is passed to Data.Delete.
        /// </summary>
        public bool AddToList(SelectedCounties obj, bool save)
        {
            bool isNew;
            //First look to see if the object being inserted already esists in the collection and update it.  
            List<SelectedCounties> founditems = BasicDataAccess.Data.SelectedCountiesList.FindAll(delegate (SelectedCounties f) { return f.ID.Equals(obj.ID); });
            int count = founditems.Count;
            if (count == 0)
            {
                // The list holds obj itself, not a copy.
                BasicDataAccess.Data.SelectedCountiesList.Add(obj);
            }
            else
            {
                SelectedCounties item = founditems[0];
                // CopyTo updates item in place; passing item.ID keeps the entry's ID.
                item = obj.CopyTo(item.ID, item);
            }
            if (count > 0)
            {
                for (int i = 1; i < count; i++)
                {
                    BasicDataAccess.Data.Delete(founditems[i]);
                }
                // Save is called whenever a match existed, even when save is false; with save
                // true, a second Save follows below.
                BasicDataAccess.Data.Save(typeof(SelectedCounties));
            }
            if (save)
            {
                BasicDataAccess.Data.Save(typeof(SelectedCounties));
            }
            isNew = (count == 0);
            return isNew;
        }

        //This method copies the data from one object into a new object an
        //returns it.  X brand does not use two objects to model one data record.  
        //This is how we avoid that.
        public SelectedCounties CopyTo(Guid objID, SelectedCounties obj)
        {
            // A null target becomes a new instance, so the method also works as a clone.
            if (obj == null)
            {
                obj = new SelectedCounties();
            }
            obj.ID = ID;
            obj.farmID = farmID;
            obj.stateFIPS = stateFIPS;
            obj.stateAbbr = stateAbbr;
            obj.countyFIPS = countyFIPS;
            obj.countyName = countyName;

            // Guid.Empty means keep this object's ID; any other value replaces it. The setters
            // mark the target dirty in both cases.
            if (objID != Guid.Empty)
            {
                obj.ID = objID;
            }
            return obj;
        }

        #endregion

        /// <summary>
        /// Compares the exact runtime type and all six data fields; IsDirty does not affect
        /// equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            SelectedCounties o = ((SelectedCounties)obj);
            return (ID == o.ID)
                && (farmID == o.farmID)
                && (stateFIPS == o.stateFIPS)
                && (stateAbbr == o.stateAbbr)
                && (countyFIPS == o.countyFIPS)
                && (countyName == o.countyName)
                ;
        }
        /// <summary>
        /// Equal objects always share an ID, so hashing only the ID agrees with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
    }
    #endregion

}
