/*
 * SelectedCrops is one data record linking a farm Guid to a crop name under its own Guid ID. The
 * Reader's GetMapper override supplies the private Mapper, which builds an object from each
 * IDataRecord, uses defaults for missing or blank columns, and resets IsDirty after the setters
 * have set it. AddToList merges an object into BasicDataAccess.Data.SelectedCropsList by ID
 * through CopyTo, and Validate replaces a blank crop name with "None".
 */
using SnapPlus.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;
using BasicDAL.Abstract;

namespace SnapPlus.BasicDAL
{
    #region SelectedCrops

    public class SelectedCrops : SnapPlusBase<SelectedCrops>
    {
        #region Number 1.0.0.0

        public SelectedCrops()
        {
        }

        private class Mapper : MapperBase<SelectedCrops>
        {
            /// <summary>
            /// Each column is read in its own try, so a missing column gives a default instead of
            /// failing the row.
            /// </summary>
            protected override SelectedCrops Map(System.Data.IDataRecord record)
            {
                try
                {
                    SelectedCrops out_obj = new SelectedCrops();
                    string val = null;
                    Guid gid;

                    /// try to get the guid id field
                    try
                    {
                        val = record["ID"].ToString();
                    }
                    catch
                    {
                        // A row without an ID column still gets a new distinct key.
                        Guid tempId = Guid.NewGuid();
                        val = tempId.ToString();
                    }
                    // A null column gives an empty string through DBNull, which is too short for a
                    // Guid, so the ID becomes Guid.Empty; an unparseable longer string keeps the
                    // constructor's ID.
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
                        // farmID is Guid.Empty whenever the column is missing, null or
                        // unparseable.
                        gid = Guid.Empty;
                        val = gid.ToString();
                    }
                    if (val.Length < 36)
                    {
                        gid = Guid.Empty;
                        val = gid.ToString();
                    }
                    if (Guid.TryParse(val, out gid)) { out_obj.farmID = gid; }

                    /// load the field cropName, with default "None"
                    try
                    {
                        val = record["cropName"].ToString();
                    }
                    catch
                    {
                        // A null cropName column arrives as an empty string, not "None"; Validate
                        // handles that case.
                        val = "None";
                    }
                    out_obj.cropName = val;
                    // Has to be last, since the assignments above each set IsDirty.
                    out_obj.IsDirty = false;
                    return out_obj;

                }
                catch
                {
                    // Rethrows with the original stack trace, so the reader's caller sees the
                    // mapping failure.
                    throw;
                }


            }

        }

        public class Reader : SnapPlusReaderBase<SelectedCrops>
        {

            protected override MapperBase<SelectedCrops> GetMapper()
            {
                // Nested access lets the reader use the private Mapper.
                return new SelectedCrops.Mapper();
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
        /// A random ID per instance, kept unless the mapper reads a parseable Guid.
        /// </summary>
        private Guid m_ID = System.Guid.NewGuid();
        private string m_cropName = "None";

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
                // Marks the object dirty on every assignment; the parse returns the same Guid.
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

        public string cropName
        {
            get
            {
                return m_cropName;
            }
            set
            {
                // Null is stored as an empty string, so cropName is never null after a set.
                string val = value ?? "";
                m_cropName = val;
                IsDirty = true;
            }
        }

        #endregion

        #region Validate Method

        public void Validate()
        {
            // Because the setter maps null to an empty string, the length check is what replaces a
            // blank or assigned-null name with "None".
            if (cropName == null) cropName = "None";
            if (cropName.Length == 0) cropName = "None";
        }

        #endregion

        #region Non Standard Methods
        /// <summary>
        /// Returns true only when no entry in SelectedCropsList had obj's ID, in which case obj
        /// itself is added. Otherwise obj's fields go into the first match, the rest are passed to
        /// Data.Delete, and Save is called even if save is false.
        /// </summary>
        public bool AddToList(SelectedCrops obj, bool save)
        {
            bool isNew;
            //First look to see if the object being inserted already esists in the collection and update it.  
            List<SelectedCrops> founditems = BasicDataAccess.Data.SelectedCropsList.FindAll(delegate (SelectedCrops f) { return f.ID.Equals(obj.ID); });
            int count = founditems.Count;
            if (count == 0)
            {
                BasicDataAccess.Data.SelectedCropsList.Add(obj);
            }
            else
            {
                SelectedCrops item = founditems[0];
                // Updates the list entry in place, keeping its ID.
                item = obj.CopyTo(item.ID, item);
            }
            if (count > 0)
            {
                for (int i = 1; i < count; i++)
                {
                    BasicDataAccess.Data.Delete(founditems[i]);
                }
                BasicDataAccess.Data.Save(typeof(SelectedCrops));
            }
            if (save)
            {
                BasicDataAccess.Data.Save(typeof(SelectedCrops));
            }
            isNew = (count == 0);
            return isNew;
        }

        //This method copies the data from one object into a new object an
        //returns it.  X brand does not use two objects to model one data record.  
        //This is how we avoid that.
        public SelectedCrops CopyTo(Guid objID, SelectedCrops obj)
        {
            // A null target yields a new instance, so CopyTo(Guid.Empty, null) clones this object.
            if (obj == null)
            {
                obj = new SelectedCrops();
            }
            obj.ID = ID;
            obj.farmID = farmID;
            obj.cropName = cropName;

            // A non-empty objID replaces the copied ID; Guid.Empty keeps it.
            if (objID != Guid.Empty)
            {
                obj.ID = objID;
            }
            return obj;
        }

        #endregion

        /// <summary>
        /// Objects are equal when they have the exact type and the same ID, farmID and cropName;
        /// IsDirty is ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            SelectedCrops o = ((SelectedCrops)obj);
            return (ID == o.ID)
                && (farmID == o.farmID)
                && (cropName == o.cropName)
                ;
        }
        /// <summary>
        /// Consistent with Equals, because equal objects share an ID.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
    }
    #endregion

}
