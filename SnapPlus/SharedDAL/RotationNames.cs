/*
 * Represents a named rotation belonging to a farm, with a flag for entries defined by the system,
 * as a record that tracks changes and is loaded from database rows. Setters mark the record dirty.
 * The private Mapper fills a new instance column by column with fallbacks and clears the flag
 * last, and Reader passes that mapper to its generic reader base. The text "missing" is the
 * default name for new records and absent columns, and for empty names once Validate has run.
 */
using System;
using System.Linq;
using SnapPlus.Abstract;

namespace SnapPlus.SharedDAL
{
    #region Business Layer

    public class RotationNames : SnapPlusBase<RotationNames>
    {
        #region Constructor

        public RotationNames()
        {

        }
        #endregion     

        #region Members
        private Guid m_ID = Guid.NewGuid();
        private Guid m_farmID;
        /// <summary>
        /// New records start with the name "missing", and Validate puts it back when Name is empty.
        /// </summary>
        private string m_Name = "missing";
        private bool m_IsSystem;

        /// <summary>
        /// Starts true so a new record counts as unsaved until the mapper or a caller clears it.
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

        public string Name
        {
            get { return m_Name; }
            set 
            {
                // A null value becomes an empty string, not "missing"; only Validate turns an
                // empty name into "missing".
                string s = value ?? "";
                m_Name = s; 
                IsDirty = true; 
            } 
        }

        public bool IsSystem
        {
            get { return m_IsSystem; }
            set { m_IsSystem = value; IsDirty = true; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// An empty name is replaced through the setter, so fixing it also marks a clean record
        /// dirty.
        /// </summary>
        public void Validate()
        {
            if (Name == null) { Name = "missing"; }
            if (Name.Length == 0) { Name = "missing"; }
        }

        /// <summary>
        /// Requires the exact runtime type plus equal ID, farmID, Name and IsSystem. Name compares
        /// ordinally and case-sensitively, and IsDirty is ignored.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;

            //Compare properties
            return (this.ID == ((RotationNames)obj).ID 
                && this.farmID == ((RotationNames)obj).farmID
                && this.Name == ((RotationNames)obj).Name
                && this.IsSystem == ((RotationNames)obj).IsSystem);
        }

        /// <summary>
        /// Hashes on ID only, which agrees with Equals since equal records share an ID.
        /// </summary>
        public override int GetHashCode() { return ID.GetHashCode(); }
        #endregion

        private class Mapper : global::BasicDAL.Abstract.MapperBase<RotationNames>
        {
            protected override RotationNames Map(System.Data.IDataRecord record)
            {
                try
                {
                    RotationNames item = new RotationNames();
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
                    // Text shorter than the 36-character Guid form, such as the empty string from
                    // a null cell, maps to Guid.Empty. Malformed text of full length fails
                    // TryParse and keeps the current value.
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

                    // A missing Name column gives "missing", but a null cell gives an empty
                    // string, which stays empty until Validate runs.
                    try { t = record["Name"].ToString(); }
                    catch { t = "missing"; }
                    item.Name = t;

                    try { t = record["IsSystem"].ToString(); }
                    catch { t = "false"; }
                    // Convert.ToBoolean accepts only "True" or "False" text, in any case, and
                    // throws on empty text. A null cell is therefore turned into "false" first,
                    // while text such as "1" still throws and fails the row.
                    if (t == "") { t = "false"; }
                    item.IsSystem = Convert.ToBoolean(t);

                    // This must follow every assignment above, since each setter sets IsDirty to
                    // true.
                    item.IsDirty = false;


                    return item;
                }
                catch { throw; }
            }

        }

        #region Data Access Layer

        /// <summary>
        /// Provides methods to load a sequence of RotationNames objects from the database connection.
        /// </summary>
        public class Reader : SnapPlusReaderBase<RotationNames>
        {
            protected override global::BasicDAL.Abstract.MapperBase<RotationNames> GetMapper()
            {
                // Returns a new Mapper on each call so the base reader can use the private mapping
                // logic.
                return new RotationNames.Mapper();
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
