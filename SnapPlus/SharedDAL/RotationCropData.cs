/*
 * Represents one crop entry of a rotation (year number, crop, yield goal, tillage, irrigation) as
 * a record that tracks changes and links by Guid to a farm and a rotation, and maps it from
 * database rows. Every setter except IsDirty's sets IsDirty, so new or edited objects report that
 * they have changed. The private Mapper reads each column by name with a fallback per column,
 * assigns through the setters and then clears IsDirty. Reader passes that mapper to its generic
 * reader base.
 */
using System;

namespace SnapPlus.SharedDAL
{
    #region Business Layer

    public class RotationCropData : SnapPlusBase<RotationCropData>
    {
        #region Constructor

        public RotationCropData()
        {

        }
        #endregion     

        #region Members
        /// <summary>
        /// A new instance gets a random ID. A mapped row replaces it with the stored ID, or with
        /// Guid.Empty when the value is null or short.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        private Guid m_farmID;
        private Guid m_rotationID;
        /// <summary>
        /// The rotation year is kept as a plain number here, whereas RotationApplications links to
        /// a rotation year through a Guid.
        /// </summary>
        private int m_RotYear;
        private string m_Crop = "";
        private string m_YieldGoal = "";
        private string m_Tillage = "";
        private bool m_Irrigated;

        /// <summary>
        /// Starts true so an instance that has not been saved counts as changed, until the mapper
        /// or a caller clears it.
        /// </summary>
        private bool m_isDirty = true;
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
            // Going through the string form gives back the same Guid. The record is marked dirty
            // even if the ID did not change.
            set 
            {
                string s = value.ToString(); //fix for NaN error (dirty field off in binding)
                m_ID = Guid.Parse(s);
                IsDirty = true; 
            }
        }

        public Guid farmID
        {
            get { return m_farmID; }
            set 
            {
                string s = value.ToString(); //fix for NaN error (dirty field off in binding)      
                m_farmID = Guid.Parse(s);
                IsDirty = true; 
            }
        }

        public Guid rotationID
        {
            get { return m_rotationID; }
            set 
            {
                string s = value.ToString(); //fix for NaN error (dirty field off in binding)      
                m_rotationID = Guid.Parse(s);
                IsDirty = true; 
            }
        }

        public int RotYear
        {
            get { return m_RotYear; }
            set { m_RotYear = value; IsDirty = true; }
        }

        public string Crop
        {
            get { return m_Crop; }
            set 
            {
                // A null value is stored as an empty string, as in YieldGoal and Tillage, so these
                // getters never return null.
                string s = value ?? "";
                m_Crop = s; 
                IsDirty = true; 
            } 
        }

        public string YieldGoal
        {
            get { return m_YieldGoal; }
            set 
            {
                string s = value ?? "";
                m_YieldGoal = s; 
                IsDirty = true; 
            } 
        }

        public string Tillage
        {
            get { return m_Tillage; }
            set 
            {
                string s = value ?? "";
                m_Tillage = s; 
                IsDirty = true; 
            } 
        }

        public bool Irrigated
        {
            get { return m_Irrigated; }
            set { m_Irrigated = value; IsDirty = true; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only guards the three strings against null. Unlike the other rotation records there is
        /// no non-empty default, so an empty crop name stays empty.
        /// </summary>
        public void Validate()
        {
            if (Crop == null) { Crop = ""; }

            if (YieldGoal == null) { YieldGoal = ""; }

            if (Tillage == null) { Tillage = ""; }
        }

        /// <summary>
        /// Requires the exact runtime type and equal values for all eight stored properties.
        /// IsDirty is ignored, and strings compare ordinally and case-sensitively.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;

            //Compare properties
            return (this.ID == ((RotationCropData)obj).ID 
                && this.farmID == ((RotationCropData)obj).farmID
                && this.rotationID == ((RotationCropData)obj).rotationID
                && this.RotYear == ((RotationCropData)obj).RotYear
                && this.Crop == ((RotationCropData)obj).Crop
                && this.YieldGoal == ((RotationCropData)obj).YieldGoal
                && this.Tillage == ((RotationCropData)obj).Tillage
                && this.Irrigated == ((RotationCropData)obj).Irrigated);
        }

        /// <summary>
        /// Hashes on ID only, which agrees with Equals since equal records share an ID. Changing ID
        /// moves the object's hash.
        /// </summary>
        public override int GetHashCode() { return ID.GetHashCode(); }
        #endregion

        /// <summary>
        /// Each column is read in its own try block because the IDataRecord indexer throws for a
        /// column that is not in the result set. A database null reads as an empty string.
        /// </summary>
        private class Mapper : global::BasicDAL.Abstract.MapperBase<RotationCropData>
        {
            protected override RotationCropData Map(System.Data.IDataRecord record)
            {
                try
                {
                    RotationCropData item = new RotationCropData();
                    string t; //hold the value as a string and parse to guids

                    Guid newGuid;

                    // A missing ID column gives a new random Guid; a null ID cell gives Guid.Empty
                    // through the length check below.
                    try { t = record["ID"].ToString(); }
                    catch
                    {
                        //can't just set the guid to default for an empty string
                        //set the string version to the default and parse it!!
                        Guid g = Guid.NewGuid();
                        t = g.ToString();
                    }
                    // Standard Guid text is 36 characters, so shorter text, such as the empty
                    // string from a null cell, maps to Guid.Empty. Malformed text of full length
                    // fails TryParse and leaves the property unchanged.
                    if (t.Length < 36) { Guid g = Guid.Empty; t = g.ToString(); }
                    if (Guid.TryParse(t, out newGuid)) item.ID = newGuid;

                    try { t = record["farmID"].ToString(); }
                    catch
                    {
                        Guid g = Guid.Empty;
                        t = g.ToString();
                    }
                    if (t.Length < 36) { Guid g = Guid.Empty; t = g.ToString(); }
                    if (Guid.TryParse(t, out newGuid)) item.farmID = newGuid;

                    try { t = record["rotationID"].ToString(); }
                    catch
                    {
                        Guid g = Guid.Empty;
                        t = g.ToString();
                    }
                    if (t.Length < 36) { Guid g = Guid.Empty; t = g.ToString(); }
                    if (Guid.TryParse(t, out newGuid)) item.rotationID = newGuid;

                    // A missing RotYear column reads as "0". Non-numeric text makes
                    // Convert.ToInt32 throw, and the row fails to map.
                    try { t = record["RotYear"].ToString(); }
                    catch { t = 0.ToString(); }
                    // An empty RotYear defaults to zero.
                    item.RotYear = t.Length == 0 ? 0 : Convert.ToInt32(t);

                    try { t = record["Crop"].ToString(); }
                    catch { t = ""; }
                    item.Crop = t;

                    try { t = record["YieldGoal"].ToString(); }
                    catch { t = ""; }
                    item.YieldGoal = t;

                    try { t = record["Tillage"].ToString(); }
                    catch { t = ""; }
                    item.Tillage = t;

                    // A missing Irrigated column counts as not irrigated.
                    try { t = record["Irrigated"].ToString(); }
                    catch { t = "false"; }
                    // Convert.ToBoolean accepts only "True" or "False" in any case; text such as
                    // "1" or "0" throws, and an empty string from a null cell reads as false.
                    if (t == "") { t = "false"; }
                    item.Irrigated = Convert.ToBoolean(t);



                    // This must come last, because every setter above marked the record dirty;
                    // mapped records start clean.
                    item.IsDirty = false;


                    return item;
                }
                catch { throw; }
            }

        }

        #region Data Access Layer

        /// <summary>
        /// Provides methods to load a sequence of RotationCropData objects from the database connection.
        /// </summary>
        public class Reader : SnapPlusReaderBase<RotationCropData>
        {
            protected override global::BasicDAL.Abstract.MapperBase<RotationCropData> GetMapper()
            {
                // Returns a fresh Mapper each time so the base reader can use the private mapping
                // logic.
                return new RotationCropData.Mapper();
            }

            public Reader()
            {
            }

            /// <summary>
            /// Initializes a new instance of the Reader class using the given connection string.
            /// </summary>
            /// <param name="connectionString"> A database connection string. </param>
            public Reader(string connectionString)
            {
                // ConnectionString belongs to the reader base; the parameterless constructor
                // leaves it at the base default.
                ConnectionString = connectionString;
            }
        }
        #endregion
    }


    #endregion

}
