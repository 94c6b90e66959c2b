/*
 * Holds one grazing herd row for a crop year, with its animal units and daily production, and
 * moves it between database records and the in-memory list shared through BasicDataAccess.Data.
 * The nested Reader hands its private Mapper to the reader base class, which turns each
 * IDataRecord into an instance with defaults for missing or blank columns. AddToList merges an
 * instance into GrazingHerdsList by ID: CopyTo writes the values into the first match, further
 * matches are deleted, and the type is saved. Every property setter marks the instance dirty, so
 * code that fills an instance and wants it counted clean has to reset IsDirty last, as Map does.
 */
using System;
using System.Collections.Generic;
using System.Data;

using SnapPlus.Utility;
using BasicDAL.Abstract;

namespace SnapPlus.BasicDAL
{
    public class GrazingHerds : SnapPlusBase<GrazingHerds>
    {
        #region Private Variables
        // database columns

        private Guid m_ID = Guid.NewGuid();
        private Guid m_farmID;

        private int m_CropYear;
        private string m_HerdName = "";
        private string m_AnimalGroup = "";
        private double m_TotalAnimalUnits;
        private double m_TotalDailyProduction;

        /// <summary>
        /// Starts true so a newly built herd counts as unsaved; Map sets it false after loading.
        /// </summary>
        private bool m_isDirty = true;
        #endregion
        #region Contructors
        public GrazingHerds()
        {
        }
        #endregion
        #region Public Properties
        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }
        /// <summary>
        /// The value is round-tripped through its string form, so the stored Guid equals the one
        /// passed in; every setter below also sets IsDirty.
        /// </summary>
        public Guid ID { get { return m_ID; } set { string value1 = value.ToString(); m_ID = Guid.Parse(value1); this.IsDirty = true; } }
        public Guid farmID { get { return m_farmID; } set { string value1 = value.ToString(); m_farmID = Guid.Parse(value1); this.IsDirty = true; } }
        public int CropYear { get { return m_CropYear; } set { this.m_CropYear = value; this.IsDirty = true; } }
        /// <summary>
        /// A null name is stored as an empty string, so HerdName never returns null after
        /// assignment.
        /// </summary>
        public string HerdName { get { return m_HerdName; } set { String value1 = value ?? ""; m_HerdName = value1; this.IsDirty = true; } }
        public string AnimalGroup { get { return m_AnimalGroup; } set { String value1 = value ?? ""; m_AnimalGroup = value1; this.IsDirty = true; } }
        public double TotalAnimalUnits { get { return m_TotalAnimalUnits; } set { this.m_TotalAnimalUnits = value; this.IsDirty = true; } }
        public double TotalDailyProduction { get { return m_TotalDailyProduction; } set { this.m_TotalDailyProduction = value; this.IsDirty = true; } }

        #endregion
        #region Validation
        /// <summary>
        /// If either text property is null it is replaced with an empty string, and that assignment
        /// also marks the herd dirty.
        /// </summary>
        public void Validate()
        {
            if (HerdName == null) HerdName = "";
            if (AnimalGroup == null) AnimalGroup = "";
        }
        #endregion
        #region Data Operations
        /// <summary>
        /// Returns true only when no listed herd had obj's ID and obj was appended. Example: three
        /// listed herds share obj's ID; obj's values go into the first, the other two are deleted,
        /// the type is saved, and false is returned.
        /// </summary>
        public bool AddToList(GrazingHerds obj, bool save)
        {

            // now search the list - this is the list that is used in the scenario which is what we want to save
            List<GrazingHerds> found = BasicDataAccess.Data.GrazingHerdsList.FindAll(delegate (GrazingHerds f) { return f.ID.Equals(obj.ID); });
            int cnt = found.Count;

            // if there were no matches then we can just add it
            if (cnt == 0) BasicDataAccess.Data.GrazingHerdsList.Add(obj);
            else
            {
                // there was a match, so I will copy this non-database object values into the one in the database which should have the same ID
                GrazingHerds t = found[0];
                // CopyTo writes into the listed instance itself and keeps its ID, so the list
                // entry is updated in place rather than replaced.
                t = obj.CopyTo(t.ID, t);
            }

            // now we need to delete any duplicates
            if (cnt > 0)
            {
                // Starts at 1 because found[0] is the entry that just took obj's values.
                for (int i = 1; i < cnt; i++)
                    BasicDataAccess.Data.Delete(found[i]);

                BasicDataAccess.Data.Save(typeof(GrazingHerds));
            }

            // When nothing matched this is the only save, so adding a new herd with save false
            // leaves it unsaved.
            if (save) BasicDataAccess.Data.Save(typeof(GrazingHerds));

            return (cnt == 0);
        }
        /// <summary>
        /// Copies every column from this herd into obj, creating a new herd when obj is null; a
        /// non-empty objID then replaces the copied ID, while Guid.Empty keeps this herd's ID.
        /// </summary>
        public GrazingHerds CopyTo(Guid objID, GrazingHerds obj)
        {

            if (obj == null) obj = new GrazingHerds();

            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.CropYear = this.CropYear;
            obj.HerdName = this.HerdName;
            obj.AnimalGroup = this.AnimalGroup;
            obj.TotalAnimalUnits = this.TotalAnimalUnits;
            obj.TotalDailyProduction = this.TotalDailyProduction;

            if (!objID.Equals(Guid.Empty)) obj.ID = objID;

            return obj;
        }
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;

            // Doubles are compared exactly with ==, so values that differ only by rounding make
            // two herds unequal.
            return (this.ID == ((GrazingHerds)obj).ID &&
                    this.farmID == ((GrazingHerds)obj).farmID &&
                    this.CropYear == ((GrazingHerds)obj).CropYear &&
                    this.HerdName == ((GrazingHerds)obj).HerdName &&
                    this.AnimalGroup == ((GrazingHerds)obj).AnimalGroup &&
                    this.TotalAnimalUnits == ((GrazingHerds)obj).TotalAnimalUnits &&
                    this.TotalDailyProduction == ((GrazingHerds)obj).TotalDailyProduction);
        }
        /// <summary>
        /// Hashes on ID alone; herds equal under Equals share an ID, so they hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        #endregion

        #region Mapper
        private class Mapper : MapperBase<GrazingHerds>
        {

            /// <summary>
            /// A column absent from the record makes its indexer throw, which the per-column catch
            /// turns into a default; a present but null column arrives as an empty string and is
            /// handled after each read.
            /// </summary>
            protected override GrazingHerds Map(IDataRecord record)
            {
                try
                {
                    GrazingHerds obj = new GrazingHerds();

                    String temp;
                    Guid scenarioID;
                    Guid obj1;

                    // try to get all of the columns that have been requested.  If they weren't included in the search
                    // or if they are null in the database, then use default value

                    try { temp = record["ID"].ToString(); } catch { obj1 = Guid.NewGuid(); temp = obj1.ToString(); }                   // UniqueIdentifier
                    // A value shorter than 36 characters, such as the empty string from a null
                    // column, becomes Guid.Empty; a missing ID column instead yields a freshly
                    // generated Guid.
                    if (temp.Length < 36) { obj1 = new Guid(); temp = obj1.ToString(); }

                    if (Guid.TryParse(temp, out scenarioID)) obj.ID = scenarioID;


                    try { temp = record["farmID"].ToString(); } catch { obj1 = new Guid(); temp = obj1.ToString(); }                   // UniqueIdentifier
                    if (temp.Length < 36) { obj1 = new Guid(); temp = obj1.ToString(); }

                    // A missing or null farmID both end up as Guid.Empty.
                    if (Guid.TryParse(temp, out scenarioID)) obj.farmID = scenarioID;

                    // A missing CropYear column reads as 0.
                    try { temp = record["CropYear"].ToString(); } catch { temp = "0"; }                   // Integer
                    obj.CropYear = Convert.ToInt32(temp);
                    try { temp = record["HerdName"].ToString(); } catch { temp = ""; }
                    obj.HerdName = temp;
                    try { temp = record["AnimalGroup"].ToString(); } catch { temp = ""; }
                    obj.AnimalGroup = temp;

                    // Missing and blank production values both become 0.
                    try { temp = record["TotalAnimalUnits"].ToString(); } catch { temp = (0.0D).ToString(); }                   // Double
                    if (temp == "") temp = "0";     // the database sometimes corrupts this into nothing
                    obj.TotalAnimalUnits = Convert.ToDouble(temp);
                    try { temp = record["TotalDailyProduction"].ToString(); } catch { temp = (0.0D).ToString(); }                   // Double
                    if (temp == "") temp = "0";     // the database sometimes corrupts this into nothing
                    obj.TotalDailyProduction = Convert.ToDouble(temp);

                    // Cleared last because each property assignment above set IsDirty to true.
                    obj.IsDirty = false;

                    return obj;
                }
                catch
                {
                    // Rethrows any conversion failure unchanged to the caller.
                    throw;
                }
            }
        }
        #endregion
        #region Reader
        /// <summary>
        /// Supplies this type's Mapper to the shared reader base so its queries produce
        /// GrazingHerds instances.
        /// </summary>
        public class Reader : SnapPlusReaderBase<GrazingHerds>
        {
            protected override MapperBase<GrazingHerds> GetMapper()
            {
                return new Mapper();
            }

            public Reader()
            {
            }

            public Reader(string connectionString)
            {
                this.ConnectionString = connectionString;
            }
        }
        #endregion
    }
}
