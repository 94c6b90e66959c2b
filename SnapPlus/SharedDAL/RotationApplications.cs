/*
 * Represents one application entry in a crop rotation (source, season, spread method, rate,
 * timing, notes) as a record that tracks changes and links by Guid to a farm, rotation, rotation
 * year and source, and loads it from database rows. Every property setter except IsDirty's sets
 * IsDirty, so a new or edited instance reports that it has changed. The private Mapper reads each
 * column by name, falls back to a default when a column is absent or null, assigns through the
 * setters and clears IsDirty as its last step. Reader passes that mapper to its generic reader
 * base through GetMapper.
 */
using System;

namespace SnapPlus.SharedDAL
{
    #region Business Layer

    public class RotationApplications : SnapPlusBase<RotationApplications>
    {
        #region Constructor

        public RotationApplications()
        {

        }
        #endregion     

        #region Members
        /// <summary>
        /// Each new instance starts with a fresh random ID. Mapping a row replaces it with the
        /// stored ID, or with Guid.Empty when the stored value is null or shorter than a Guid
        /// string.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        private Guid m_farmID;
        private Guid m_rotationID;
        private Guid m_rotYearID;
        private Guid m_sourceID;
        private string m_sourceName = "";
        private string m_SourceClass = "";
        /// <summary>
        /// Season starts as "Fall", and Validate puts that value back whenever Season has been set
        /// to null or an empty string.
        /// </summary>
        private string m_Season = "Fall";
        /// <summary>
        /// Nothing in this class keeps SeasonCode and the Season text in step; each is set, mapped
        /// and compared on its own.
        /// </summary>
        private int m_SeasonCode;        
        private int m_SpreadMethod;
        private double m_Rate;
        private string m_appTime = "";
        private string m_Notes = "";

        /// <summary>
        /// Starts true so a newly built record counts as unsaved. Only an explicit assignment to
        /// IsDirty, such as the one at the end of the mapper, sets it back to false.
        /// </summary>
        private bool m_isDirty = true;
        #endregion

        #region Properties

        /// <summary>
        /// Unlike every other setter, this one marks nothing else; it is the only way to clear the
        /// flag.
        /// </summary>
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        public Guid ID
        {
            get { return m_ID; }
            // The value is turned into its string form and parsed back, which gives the same Guid.
            // The setter marks the record dirty even when the new value equals the old one.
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

        public Guid rotYearID
        {
            get { return m_rotYearID; }
            set 
            {
                string s = value.ToString(); //fix for NaN error (dirty field off in binding)      
                m_rotYearID = Guid.Parse(s);
                IsDirty = true; 
            }
        }

        public Guid sourceID
        {
            get { return m_sourceID; }
            set 
            {
                string s = value.ToString(); //fix for NaN error (dirty field off in binding)      
                m_sourceID = Guid.Parse(s);
                IsDirty = true; 
            }
        }

        public string sourceName
        {
            get { return m_sourceName; }
            set 
            {
                // A null value is stored as an empty string, so the getter never returns null.
                // SourceClass, Season, appTime and Notes do the same; Season also becomes empty
                // here, not "Fall".
                string s = value ?? "";
                m_sourceName = s; 
                IsDirty = true; 
            } 
        }

        public string SourceClass
        {
            get { return m_SourceClass; }
            set 
            {
                string s = value ?? "";
                m_SourceClass = s; 
                IsDirty = true; 
            } 
        }

        public int SeasonCode
        {
            get { return m_SeasonCode; }
            set { m_SeasonCode = value; IsDirty = true; }
        }

        public string Season
        {
            get { return m_Season; }
            set 
            {
                string s = value ?? "";
                m_Season = s; 
                IsDirty = true; 
            } 
        }

        public int SpreadMethod
        {
            get { return m_SpreadMethod; }
            set { m_SpreadMethod = value; IsDirty = true; }
        }

        public double Rate
        {
            get { return m_Rate; }
            set { m_Rate = value; IsDirty = true; }
        }

        public string appTime
        {
            get { return m_appTime; }
            set 
            {
                string s = value ?? "";
                m_appTime = s; 
                IsDirty = true; 
            } 
        }

        public string Notes
        {
            get { return m_Notes; }
            set 
            {
                string s = value ?? "";
                m_Notes = s; 
                IsDirty = true; 
            } 
        }

        #endregion

        #region Methods

        /// <summary>
        /// Normalizes the text fields, with Season falling back to "Fall" when empty. Any branch
        /// that assigns, including one for an empty Season, appTime or Notes, goes through a setter
        /// and so sets IsDirty to true on a record that was clean.
        /// </summary>
        public void Validate()
        {
            if (sourceName == null) { sourceName = ""; }

            if (SourceClass == null) { SourceClass = ""; }

            if (Season == null) { Season = "Fall"; }
            if (Season.Length == 0) { Season = "Fall"; }

            if (appTime == null) { appTime = ""; }
            if (appTime.Length == 0) { appTime = ""; }

            if (Notes == null) { Notes = ""; }
            if (Notes.Length == 0) { Notes = ""; }
        }

        /// <summary>
        /// Requires the exact same runtime type, so a subclass instance never compares equal, and
        /// equal values for all thirteen stored properties. IsDirty is not compared, strings
        /// compare ordinally and case-sensitively, and a NaN Rate never equals anything.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;

            //Compare properties
            return (this.ID == ((RotationApplications)obj).ID 
                && this.farmID == ((RotationApplications)obj).farmID
                && this.rotationID == ((RotationApplications)obj).rotationID
                && this.rotYearID == ((RotationApplications)obj).rotYearID
                && this.sourceID == ((RotationApplications)obj).sourceID
                && this.sourceName == ((RotationApplications)obj).sourceName
                && this.SourceClass == ((RotationApplications)obj).SourceClass
                && this.SeasonCode == ((RotationApplications)obj).SeasonCode
                && this.Season == ((RotationApplications)obj).Season
                && this.SpreadMethod == ((RotationApplications)obj).SpreadMethod
                && this.Rate == ((RotationApplications)obj).Rate
                && this.appTime == ((RotationApplications)obj).appTime
                && this.Notes == ((RotationApplications)obj).Notes);
        }

        /// <summary>
        /// Hashes on ID alone, which agrees with Equals because equal records always have equal
        /// IDs. Changing ID changes the hash of an object already held in a hashed collection.
        /// </summary>
        public override int GetHashCode() { return ID.GetHashCode(); }

        #endregion

        /// <summary>
        /// Builds one record per data row. Each column read sits in its own try block because the
        /// IDataRecord indexer throws when the named column is not in the result set. A database
        /// null reads as an empty string through DBNull.ToString.
        /// </summary>
        private class Mapper : global::BasicDAL.Abstract.MapperBase<RotationApplications>
        {
            protected override RotationApplications Map(System.Data.IDataRecord record)
            {
                try
                {
                    RotationApplications item = new RotationApplications();
                    string t; //hold the value as a string and parse to guids

                    Guid newGuid;

                    // A missing ID column yields a new random Guid, while a null ID cell yields
                    // Guid.Empty through the length check below.
                    try { t = record["ID"].ToString(); }
                    catch
                    {
                        //can't just set the guid to default for an empty string
                        //set the string version to the default and parse it!!
                        Guid g = Guid.NewGuid();
                        t = g.ToString();
                    }
                    // The standard hyphenated Guid text is 36 characters, so shorter text, such as
                    // the empty string from a null cell, becomes Guid.Empty. Longer or malformed
                    // text fails TryParse and leaves the property at its current value.
                    if (t.Length < 36) { Guid g = Guid.Empty; t = g.ToString(); }
                    if (Guid.TryParse(t, out newGuid)) item.ID = newGuid;

                    // The farm, rotation, rotation-year and source Guids default to Guid.Empty
                    // both when the column is missing and when the cell is null.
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

                    try { t = record["rotYearID"].ToString(); }
                    catch
                    {
                        Guid g = Guid.Empty;
                        t = g.ToString();
                    }
                    if (t.Length < 36) { Guid g = Guid.Empty; t = g.ToString(); }
                    if (Guid.TryParse(t, out newGuid)) item.rotYearID = newGuid;

                    try { t = record["sourceID"].ToString(); }
                    catch
                    {
                        Guid g = Guid.Empty;
                        t = g.ToString();
                    }
                    if (t.Length < 36) { Guid g = Guid.Empty; t = g.ToString(); }
                    if (Guid.TryParse(t, out newGuid)) item.sourceID = newGuid;

                    // For the text columns, a missing column and a null cell both give an empty
                    // string.
                    try { t = record["sourceName"].ToString(); }
                    catch { t = ""; }
                    item.sourceName = t;

                    try { t = record["SourceClass"].ToString(); }
                    catch { t = ""; }
                    item.SourceClass = t;

                    try { t = record["SeasonCode"].ToString(); }
                    catch { t = 0.ToString(); }
                    // Convert.ToInt32 throws on empty text, so a null cell is turned into "0"
                    // first; a missing column already gave "0".
                    if (t == "") { t = 0.ToString(); }
                    // A non-numeric value here makes Convert.ToInt32 throw, and the
                    // whole row fails to map.
                    item.SeasonCode = Convert.ToInt32(t);
                    
                    // A missing Season column gives "Fall", but a null cell gives an empty string,
                    // which stays empty until Validate runs.
                    try { t = record["Season"].ToString(); }
                    catch { t = "Fall"; }
                    item.Season = t;                

                    try { t = record["SpreadMethod"].ToString(); }
                    catch { t = 0.ToString(); }
                    if (t == "") { t = 0.ToString(); }
                    item.SpreadMethod = Convert.ToInt32(t);

                    try { t = record["Rate"].ToString(); }
                    catch { t = 0.0.ToString(); }
                    if (t == "") { t = 0.0.ToString(); }
                    item.Rate = Convert.ToDouble(t);
                    
                    try { t = record["appTime"].ToString(); }
                    catch { t = ""; }
                    item.appTime = t;

                    try { t = record["Notes"].ToString(); }
                    catch { t = ""; }
                    item.Notes = t;

                    // This must come after all assignments, because every setter above sets
                    // IsDirty to true. A record fresh from the database therefore reports no
                    // changes.
                    item.IsDirty = false;


                    return item;
                }
                catch { throw; }
            }

        }

        #region Data Access Layer

        /// <summary>
        /// Provides methods to load a sequence of RotationApplications objects from the database connection.
        /// </summary>
        public class Reader : SnapPlusReaderBase<RotationApplications>
        {
            /// <summary>
            /// Returns a new Mapper on each call, which gives the base reader access to the private
            /// row-mapping logic.
            /// </summary>
            protected override global::BasicDAL.Abstract.MapperBase<RotationApplications> GetMapper()
            {
                return new RotationApplications.Mapper();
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
                // leaves it at the base type's default.
                ConnectionString = connectionString;
            }
        }
        #endregion
    }
    #endregion

}
