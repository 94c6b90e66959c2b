/*
 * Holds one grazing-animal entry tied to a farm and a herd by Guid, with an animal type, a head
 * count, and daily and total production values; every setter marks the object dirty, and null
 * strings become empty. AddToList merges an instance into the shared
 * BasicDataAccess.Data.GrazingAnimalsList by ID, copying values into the first existing entry
 * through CopyTo and deleting any further entries with that ID. Equals compares all properties,
 * and GetHashCode uses the ID. The nested Mapper reads one data record with per-column fallbacks
 * and clears the dirty flag last, and Reader supplies that Mapper to SnapPlusReaderBase.
 */
using System;
using System.Collections.Generic;
using System.Data;

using BasicDAL;
using BasicDAL.Abstract;

namespace SnapPlus.BasicDAL
{
    public class GrazingAnimals : SnapPlusBase<GrazingAnimals>
    {
        /// <summary>
        /// Starts true and is set true again by every setter. Mapper.Map clears it once a row has
        /// been loaded.
        /// </summary>
        bool m_isDirty = true;
        private Guid m_ID = Guid.NewGuid();
        private Guid m_farmID;
        private Guid m_herdID;
        private string m_AnimalType = "";
        private int m_NumberOfAnimals;
        private double m_DailyProduction;
        private double m_TotalProduction;

        public GrazingAnimals(){}

        #region Access Methods

        public bool IsDirty
        {
            get { return m_isDirty; }
            set
            {
                m_isDirty = value;
            }
        }

        public Guid ID
        {
            get { return m_ID; }
            set
            {
                string str = value.ToString();
                m_ID = Guid.Parse(str);
                IsDirty = true;
            }
        }
        public Guid farmID
        {
            get { return m_farmID; }
            set
            {
                string str = value.ToString();
                m_farmID = Guid.Parse(str);
                IsDirty = true;
            }
        }
        /// <summary>
        /// Like ID and farmID, the setter round-trips the value through its string form, which
        /// yields the same Guid.
        /// </summary>
        public Guid herdID
        {
            get { return m_herdID; }
            set
            {
                string str = value.ToString();
                m_herdID = Guid.Parse(str);
                IsDirty = true;
            }
        }
        public string AnimalType
        {
            get { return m_AnimalType; }
            set
            {
                string str = value ?? "";
                m_AnimalType = str;
                IsDirty = true;
            }
        }
        public int NumberOfAnimals
        {
            get { return m_NumberOfAnimals; }
            set
            {
                m_NumberOfAnimals = value;
                IsDirty = true;
            }
        }
        public double DailyProduction
        {
            get { return m_DailyProduction; }
            set
            {
                m_DailyProduction = value;
                IsDirty = true;
            }
        }
        public double TotalProduction
        {
            get { return m_TotalProduction; }
            set
            {
                m_TotalProduction = value;
                IsDirty = true;
            }
        }
        #endregion

        #region Class Methods


        /// <summary>
        /// Only AnimalType is checked, and its setter already turns null into an empty string.
        /// </summary>
        public void Validate()
        {
            if (this.AnimalType == null) { this.AnimalType = ""; }
        }

        /// <summary>
        /// Returns true when obj was appended to GrazingAnimalsList, and false when its values were
        /// copied into the first existing entry with the same ID. Example: with two matches, entry
        /// 0 takes obj's values, entry 1 is deleted, and the type is saved, with another save
        /// following if save is true.
        /// </summary>
        public bool AddToList(GrazingAnimals obj, bool save)
        {
            List<GrazingAnimals> objList = BasicDataAccess.Data.GrazingAnimalsList.FindAll(
                delegate(GrazingAnimals f)
                {
                    return f.ID.Equals(obj.ID);
                }
            );

            // Count is fixed before the list changes, and it decides both the branch and the
            // return value.
            int Count = objList.Count;
            if (Count == 0)
            {
                //no object with this ID, add it
                BasicDataAccess.Data.GrazingAnimalsList.Add(obj);
            }
            else
            {
                //get existing object
                GrazingAnimals fObj = objList[0];
                //clone values from the new one into the existing one
                fObj = obj.CopyTo(fObj.ID, fObj);
            }

            if (Count > 0)
            {
                //remove all but the first item for this ID
                for (int i = 1; i < Count; i++)
                {
                    // Deletes by index into the snapshot, so removing items does not shift the
                    // loop.
                    BasicDataAccess.Data.Delete(objList[i]);
                }
                BasicDataAccess.Data.Save(typeof(GrazingAnimals));
            }

            if (save)
            {
                BasicDataAccess.Data.Save(typeof(GrazingAnimals));
            }

            if (Count == 0) { return true; } //added to list
            else { return false; } //replaced with one in list
        }

        /// <summary>
        /// Copies all seven properties into obj, creating one when obj is null, then replaces the
        /// ID with objID unless objID is Guid.Empty. The target ends up dirty because each copy
        /// goes through a setter.
        /// </summary>
        public GrazingAnimals CopyTo(Guid objID, GrazingAnimals obj)
        {
            if (obj == null) { obj = new GrazingAnimals(); }

            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.herdID = this.herdID;
            obj.AnimalType = this.AnimalType;
            obj.NumberOfAnimals = this.NumberOfAnimals;
            obj.DailyProduction = this.DailyProduction;
            obj.TotalProduction = this.TotalProduction;

            if (!objID.Equals(Guid.Empty))
            {
                obj.ID = objID;
            }

            return obj;
        }
        /// <summary>
        /// Requires the same runtime type and matching values for every property, with doubles
        /// compared by exact ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
                return false;

            return ((this.ID == ((GrazingAnimals)obj).ID)
                && (this.farmID == ((GrazingAnimals)obj).farmID)
                && (this.herdID == ((GrazingAnimals)obj).herdID)
                && (this.AnimalType == ((GrazingAnimals)obj).AnimalType)
                && (this.NumberOfAnimals == ((GrazingAnimals)obj).NumberOfAnimals)
                && (this.DailyProduction == ((GrazingAnimals)obj).DailyProduction)
                && (this.TotalProduction == ((GrazingAnimals)obj).TotalProduction)
               );
        }

        /// <summary>
        /// ID-only hashing keeps equal objects on equal hashes, since Equals also compares ID.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        #endregion

        #region Reader

        class Mapper : MapperBase<GrazingAnimals>
        {
            protected override GrazingAnimals Map(IDataRecord record)
            {
                try
                {
                    GrazingAnimals obj = new GrazingAnimals();
                    string strOut = null;
                    Guid temp;

                    // A missing ID column gives a new random ID, and a null or
                    // shorter-than-36-character value becomes Guid.Empty. Longer text that fails
                    // to parse leaves the constructor's random ID.
                    try { strOut = record["ID"].ToString(); }
                    catch { strOut = Guid.NewGuid().ToString(); }
                    if (strOut.Length < 36) { strOut = Guid.Empty.ToString(); }
                    if (Guid.TryParse(strOut, out temp)) { obj.ID = temp; }

                    try { strOut = record["farmID"].ToString(); }
                    catch { strOut = Guid.Empty.ToString(); }
                    if (strOut.Length < 36) { strOut = Guid.Empty.ToString(); }
                    if (Guid.TryParse(strOut, out temp)) { obj.farmID = temp; }

                    // herdID starts as Guid.Empty, so a missing, null, short or unparseable value
                    // all leave it empty, as with farmID.
                    try { strOut = record["herdID"].ToString(); }
                    catch { strOut = Guid.Empty.ToString(); }
                    if (strOut.Length < 36) { strOut = Guid.Empty.ToString(); }
                    if (Guid.TryParse(strOut, out temp)) { obj.herdID = temp; }

                    try { strOut = record["AnimalType"].ToString(); }
                    catch { strOut = ""; }
                    obj.AnimalType = strOut;

                    try { strOut = record["NumberOfAnimals"].ToString(); }
                    catch { strOut = (0).ToString(); }
                    // A null NumberOfAnimals gives an empty string, read as 0 like the double
                    // columns.
                    if (strOut == "") { strOut = "0"; }
                    obj.NumberOfAnimals = Convert.ToInt32(strOut);

                    // For both production columns, a missing column and a null value each give 0.
                    // The text is parsed with the current culture.
                    try { strOut = record["DailyProduction"].ToString(); }
                    catch { strOut = (0.0).ToString(); }
                    if (strOut == "") { strOut = "0"; }
                    obj.DailyProduction = Convert.ToDouble(strOut);

                    try { strOut = record["TotalProduction"].ToString(); }
                    catch { strOut = (0.0).ToString(); }
                    if (strOut == "") { strOut = "0"; }
                    obj.TotalProduction = Convert.ToDouble(strOut);

                    // This has to run after the assignments above, each of which set the flag to
                    // true.
                    obj.IsDirty = false;
                    return obj;

                }
                catch { throw; }

            }
        }

        /// <summary>
        /// Public reader type that pairs the private Mapper with SnapPlusReaderBase, optionally
        /// with a connection string set on the base class.
        /// </summary>
        public class Reader : SnapPlusReaderBase<GrazingAnimals>
        {
            protected override MapperBase<GrazingAnimals> GetMapper()
            {
                return new Mapper();
            }
            public Reader() { }
            public Reader(string connectionString) { base.ConnectionString = connectionString; }
            
        }



        #endregion
    }
}
