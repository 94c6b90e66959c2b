/*
 * Holds one farm record and tracks edits: every property setter stores its value and sets IsDirty,
 * and each string setter turns null into an empty string. The nested Mapper builds an instance
 * from a database record column by column, using a default when a column is missing or empty, and
 * clears IsDirty only after all values are set. Reader hands that private Mapper to its base
 * reader. AddToList merges an instance into the shared BasicDataAccess.Data.mapFarmList by ID,
 * using CopyTo to overwrite the first existing entry and deleting any further entries with the
 * same ID. Equals compares every stored value except IsDirty, while GetHashCode uses ID alone.
 */
namespace SnapPlus.BasicDAL
{
    using global::BasicDAL.Abstract;
    using SnapPlus.Abstract;
    using System;
    using System.Data;

    /// <summary>
    /// A new instance starts dirty, with its own random ID, farmID at Guid.Empty, HasChanged true
    /// and IsCafo false; Mapper clears the dirty flag once a row is loaded.
    /// </summary>
    public class mapFarm : SnapPlusBase<mapFarm>
    {
        // Farm ID - base, should not need to change
        private bool m_isDirty = true;
        /// <summary>
        /// Replaced by the record's ID when Mapper can parse one; otherwise this random value
        /// stays.
        /// </summary>
        private System.Guid m_ID = System.Guid.NewGuid();
        /// <summary>
        /// Not initialized, so it reads as Guid.Empty until assigned, unlike m_ID.
        /// </summary>
        private System.Guid m_farmID;

        // SnapMap unique farm ID and SnapPlus version number at the time of
        // export.
        private string m_SnapMapFarmID = "";
        /// <summary>
        /// Both start empty rather than null, the same rule the string setters keep.
        /// </summary>
        private string m_SnapPlusVersion = "";

        // Has the farm data changed since the last data export, UI
        // configuration options, and whether the farm includes a CAFO or not.
        private bool m_HasChanged = true;
        /// <summary>
        /// Mapper falls back to these same starting values, true for HasChanged and false for
        /// IsCafo, when the columns are missing or empty.
        /// </summary>
        private bool m_IsCafo;
        /// <summary>
        /// The text fields start as empty strings, and their setters keep them non-null.
        /// </summary>
        private string m_FarmName = "";
        private string m_OwnerName = "";
        private string m_GeocodeAddr = "";

        // 2016-02-23 - Added field to store the SnapMap farm-wide feature.
        private string m_GeoFeature = "";

        // 2016-03-03 - Added fields to show user if the farm acreage has 
        // been updated since the last export to SnapMap. Keep track of active
        // acreage here - if the two are different, activate the UI flag.
        private double m_FarmActiveAcres;
        /// <summary>
        /// All three acreage values start at 0, the same value Mapper uses for a missing or empty
        /// column; no range is enforced on them.
        /// </summary>
        private double m_FarmTotalAcres;
        private double m_SnapMapActiveAcres;

        // 2016-03-04 - UI management flags for spreadable areas and farm
        // features.
        private int m_SpreadableOptions;
        /// <summary>
        /// Both option values start at 0 and are stored as plain integers; this class gives them no
        /// further meaning.
        /// </summary>
        private int m_FeaturesOptions;

        // 2017-02-18 - Farm notes field available to user.
        private string m_Notes = "";

        public mapFarm()
        {
        }
        /// <summary>
        /// The only setter that does not mark the object dirty, which is what lets Mapper clear the
        /// flag after loading.
        /// </summary>
        public bool IsDirty
        {
            get { return m_isDirty; }
            set
            {
                m_isDirty = value;
            }
        }
        public System.Guid ID
        {
            get { return this.m_ID; }
            set
            {
                // 2012-11-21 - parse & toString to be sure it's a valid Guid.
                string s = value.ToString();
                // Formatting a Guid and parsing it back always gives the same value, so the stored
                // ID equals the one passed.
                this.m_ID = System.Guid.Parse(s);
                // Like every setter here, this marks the object dirty even when the new value
                // equals the old one.
                IsDirty = true;
            }
        }
        public System.Guid farmID
        {
            get { return this.m_farmID; }
            set
            {
                // 2012-11-21 - parse & toString to be sure it's a valid Guid.
                string s = value.ToString();
                // Same string round trip as ID, so the stored value always equals the one passed.
                this.m_farmID = System.Guid.Parse(s);
                IsDirty = true;
            }
        }

        public string SnapMapFarmID
        {
            get { return this.m_SnapMapFarmID; }
            set
            {
                // Null becomes an empty string, so with the empty initial value this getter never
                // returns null.
                string s = value ?? "";
                this.m_SnapMapFarmID = s;
                IsDirty = true;
            }
        }
        public string SnapPlusVersion
        {
            get { return this.m_SnapPlusVersion; }
            set
            {
                string s = value ?? "";
                this.m_SnapPlusVersion = s;
                IsDirty = true;
            }
        }

        /// <summary>
        /// A plain stored flag; within this class only CopyTo and Mapper assign it.
        /// </summary>
        public bool HasChanged
        {
            get { return this.m_HasChanged; }
            set
            {
                this.m_HasChanged = value;
                IsDirty = true;
            }
        }
        public bool IsCafo
        {
            get { return this.m_IsCafo; }
            set
            {
                this.m_IsCafo = value;
                IsDirty = true;
            }
        }
        public string FarmName
        {
            get { return this.m_FarmName; }
            set
            {
                string s = value ?? "";
                this.m_FarmName = s;
                IsDirty = true;
            }
        }
        public string OwnerName
        {
            get { return this.m_OwnerName; }
            set
            {
                string s = value ?? "";
                this.m_OwnerName = s;
                IsDirty = true;
            }
        }
        public string GeocodeAddr
        {
            get { return this.m_GeocodeAddr; }
            set
            {
                string s = value ?? "";
                this.m_GeocodeAddr = s;
                IsDirty = true;
            }
        }

        public double FarmActiveAcres
        {
            get { return this.m_FarmActiveAcres; }
            set
            {
                this.m_FarmActiveAcres = value;
                IsDirty = true;
            }
        }

        public double FarmTotalAcres
        {
            get { return this.m_FarmTotalAcres; }
            set
            {
                this.m_FarmTotalAcres = value;
                IsDirty = true;
            }
        }

        public string GeoFeature
        {
            get { return this.m_GeoFeature; }
            set
            {
                string s = value ?? "";
                this.m_GeoFeature = s;
                IsDirty = true;
            }
        }
        /// <summary>
        /// This class only stores the value; no comparison with FarmActiveAcres happens here.
        /// </summary>
        public double SnapMapActiveAcres
        {
            get { return this.m_SnapMapActiveAcres; }
            set
            {
                this.m_SnapMapActiveAcres = value;
                IsDirty = true;
            }
        }
        public int SpreadableOptions
        {
            get { return this.m_SpreadableOptions; }
            set
            {
                this.m_SpreadableOptions = value;
                IsDirty = true;
            }
        }
        public int FeaturesOptions
        {
            get { return this.m_FeaturesOptions; }
            set
            {
                this.m_FeaturesOptions = value;
                IsDirty = true;
            }
        }
        public string Notes
        {
            get { return this.m_Notes; }
            set
            {
                string s = value ?? "";
                this.m_Notes = s;
                IsDirty = true;
            }
        }

        /// <summary>
        /// Normalizes the text properties to non-null strings; numeric and boolean fields are not
        /// checked. Since the fields start empty and each string setter already turns null into an
        /// empty string, a null check only fires if a field came to hold null some other way. Each
        /// branch that runs assigns through a setter and so sets IsDirty; an empty value is
        /// reassigned the same empty string, which leaves the text unchanged but marks the object
        /// dirty.
        /// </summary>
        public void Validate()
        {
            // Validate fields
            // 2011-12-10 - needed for deserialization
            if (this.SnapMapFarmID == null)
            {
                this.SnapMapFarmID = "";
            }
            if (this.SnapPlusVersion == null)
            {
                this.SnapPlusVersion = "";
            }

            // Farm Name
            if (this.FarmName == null)
            {
                this.FarmName = "";
            }
            if (this.FarmName.Length == 0)
            {
                this.FarmName = "";
            }

            // Owner Name
            if (this.OwnerName == null)
            {
                this.OwnerName = "";
            }
            if (this.OwnerName.Length == 0)
            {
                this.OwnerName = "";
            }

            // Geocode address
            if (this.GeocodeAddr == null)
            {
                this.GeocodeAddr = "";
            }
            if (this.GeocodeAddr.Length == 0)
            {
                this.GeocodeAddr = "";
            }

            if (this.GeoFeature == null)
            {
                this.GeoFeature = "";
            }
            if (this.GeoFeature.Length == 0)
            {
                this.GeoFeature = "";
            }

            if (this.Notes == null)
            {
                this.Notes = "";
            }
            if (this.Notes.Length == 0)
            {
                this.Notes = "";
            }
        }

        /// <summary>
        /// Merges obj into the shared mapFarmList by ID and returns true only when obj was appended
        /// as a new entry. It works only on its argument, not on the instance it is called on. When
        /// matches exist, the first keeps its own object and receives obj's values through CopyTo,
        /// further matches are deleted, and the table is saved right away whatever save says, so a
        /// call with save set and a match saves twice.
        /// </summary>
        public bool AddToList(mapFarm obj, bool save)
        {
            // 2011-10-04 - added to avoid stuff being added to the list twice.
            System.Collections.Generic.List<mapFarm> tList =
                BasicDataAccess.Data.mapFarmList.FindAll(delegate (mapFarm f)
                { return f.ID.Equals(obj.ID); });
            // c counts every list entry sharing obj's ID, including obj itself if it is already in
            // the list.
            int c = tList.Count;
            if (c == 0)
            {
                BasicDataAccess.Data.mapFarmList.Add(obj);
            }
            else
            {
                // The first match found by FindAll, in list order, is the one kept.
                mapFarm tFarm = tList[0];
                // Passing the entry's own ID keeps that ID, and because CopyTo writes into the
                // object it is given, the existing list entry is updated in place.
                tFarm = obj.CopyTo(tFarm.ID, tFarm);
            }

            // 2011-10-04 - added this to delete extra objects left in there
            // by accident. Shouldn't really be needed but keeps the table clean.
            if (c > 0)
            {
                // Example: three matches give c = 3; entry 0 was just updated, and entries 1 and 2
                // go to Delete before the save.
                for (int n = 1; n < c; n++)
                {
                    BasicDataAccess.Data.Delete(tList[n]);
                }
                BasicDataAccess.Data.Save(typeof(mapFarm));
            }

            if (save)
            {
                BasicDataAccess.Data.Save(typeof(mapFarm));
            }

            // return boolean value whether added or not
            return (c == 0);
        }

        /// <summary>
        /// Copies every stored value except IsDirty onto obj, creating a new instance when obj is
        /// null, and returns that object. The ID is copied first and then replaced by objID unless
        /// objID is Guid.Empty, so CopyTo(Guid.Empty, null) yields a full copy with the same ID,
        /// while CopyTo(target.ID, target) overwrites target but keeps its ID. Each assignment goes
        /// through a setter, so the returned object always ends up dirty.
        /// </summary>
        public mapFarm CopyTo(System.Guid objID, mapFarm obj)
        {
            // 2012-04-23 - from form control file. Need a separate object to 
            // carry changes over before committing them.
            if (obj == null)
            {
                obj = new mapFarm();
            }

            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.SnapMapFarmID = this.SnapMapFarmID;
            obj.SnapPlusVersion = this.SnapPlusVersion;
            obj.HasChanged = this.HasChanged;
            obj.IsCafo = this.IsCafo;
            obj.FarmName = this.FarmName;
            obj.OwnerName = this.OwnerName;
            obj.GeocodeAddr = this.GeocodeAddr;
            obj.FarmActiveAcres = this.FarmActiveAcres;
            obj.FarmTotalAcres = this.FarmTotalAcres;
            obj.GeoFeature = this.GeoFeature;
            obj.SnapMapActiveAcres = this.SnapMapActiveAcres;
            obj.SpreadableOptions = this.SpreadableOptions;
            obj.FeaturesOptions = this.FeaturesOptions;
            obj.Notes = this.Notes;

            // 2011-12-02 - moved here from copy function for standardization.
            if (!objID.Equals(System.Guid.Empty))
            {
                obj.ID = objID;
            }

            return obj;
        }

        /// <summary>
        /// Compares all stored values except IsDirty, so a freshly loaded object and a dirty copy
        /// of it compare equal. The exact type check means an instance of a subclass never equals a
        /// plain mapFarm. Acreage values are compared with ==, so they must match exactly.
        /// </summary>
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            return this.ID == ((mapFarm)obj).ID &&
                this.farmID == ((mapFarm)obj).farmID &&
                this.SnapMapFarmID == ((mapFarm)obj).SnapMapFarmID &&
                this.SnapPlusVersion == ((mapFarm)obj).SnapPlusVersion &&
                this.HasChanged == ((mapFarm)obj).HasChanged &&
                this.IsCafo == ((mapFarm)obj).IsCafo &&
                this.FarmName == ((mapFarm)obj).FarmName &&
                this.OwnerName == ((mapFarm)obj).OwnerName &&
                this.GeocodeAddr == ((mapFarm)obj).GeocodeAddr &&
                this.FarmActiveAcres == ((mapFarm)obj).FarmActiveAcres &&
                this.FarmTotalAcres == ((mapFarm)obj).FarmTotalAcres &&
                this.GeoFeature == ((mapFarm)obj).GeoFeature &&
                this.SnapMapActiveAcres == ((mapFarm)obj).SnapMapActiveAcres &&
                this.SpreadableOptions == ((mapFarm)obj).SpreadableOptions &&
                this.FeaturesOptions == ((mapFarm)obj).FeaturesOptions &&
                this.Notes == ((mapFarm)obj).Notes;
        }

        public override int GetHashCode()
        {
            // Consistent with Equals, since objects that compare equal share an ID; changing ID
            // while the object sits in a hashed collection would leave it under its old hash.
            return this.ID.GetHashCode();
        }

        #region Database mgt
        /// <summary>
        /// Builds a mapFarm from one database row. Each column is read by name inside its own try
        /// block, and if that read throws, for example for a column the record lacks, a default is
        /// used instead; a database null reads as an empty string through ToString. A value that
        /// cannot be converted throws, and the outer catch rethrows it, so one bad value fails the
        /// whole row.
        /// </summary>
        private class Mapper : MapperBase<mapFarm>
        {
            protected override mapFarm Map(global::System.Data.IDataRecord record)
            {
                try
                {
                    mapFarm obj = new mapFarm();

                    string sValue = null;
                    try
                    {
                        sValue = record["ID"].ToString();
                    }
                    catch
                    {
                        // A missing ID column gives the object a new random ID.
                        sValue = System.Guid.NewGuid().ToString();
                    }
                    // 2016-03-09 - guard against old style DB bug
                    if (sValue.Length < 36)
                    {
                        // The standard Guid text form is 36 characters, so any shorter value,
                        // including an empty one from a database null, becomes the Guid.Empty text
                        // and the ID ends up as Guid.Empty.
                        sValue = System.Guid.Empty.ToString();
                    }

                    System.Guid tGuid;
                    // If a value of 36 or more characters still fails to parse, the ID stays the
                    // random one set when the object was created.
                    if (System.Guid.TryParse(sValue, out tGuid))
                    {
                        obj.ID = tGuid;
                    }

                    try
                    {
                        sValue = record["farmID"].ToString();
                    }
                    catch
                    {
                        sValue = System.Guid.Empty.ToString();
                    }
                    // 2016-03-09 - guard against old style DB bug
                    if (sValue.Length < 36)
                    {
                        sValue = System.Guid.Empty.ToString();
                    }

                    // Same checks as for ID, but a failed parse leaves farmID at its Guid.Empty
                    // default.
                    if (System.Guid.TryParse(sValue, out tGuid))
                    {
                        obj.farmID = tGuid;
                    }

                    try
                    {
                        sValue = record["SnapMapFarmID"].ToString();
                    }
                    catch
                    {
                        sValue = "";
                    }
                    // A database null arrives here as an empty string, which the setter keeps.
                    obj.SnapMapFarmID = sValue;

                    try
                    {
                        sValue = record["SnapPlusVersion"].ToString();
                    }
                    catch
                    {
                        sValue = "";
                    }
                    obj.SnapPlusVersion = sValue;

                    try
                    {
                        sValue = record["HasChanged"].ToString();
                        // An empty value, such as a database null, counts as changed, matching the
                        // field's starting value.
                        if (sValue == "")
                        {
                            sValue = "true";
                        }
                    }
                    catch
                    {
                        sValue = "true";
                    }
                    // Convert.ToBoolean accepts only true or false text, in any letter case;
                    // anything else throws and fails the row.
                    obj.HasChanged = (System.Convert.ToBoolean(sValue));

                    try
                    {
                        sValue = record["IsCafo"].ToString();
                        if (sValue == "")
                        {
                            // IsCafo falls back to false in both the empty and the missing case.
                            sValue = "false";
                        }
                    }
                    catch
                    {
                        sValue = "false";
                    }
                    obj.IsCafo = (System.Convert.ToBoolean(sValue));

                    try
                    {
                        sValue = record["FarmName"].ToString();
                    }
                    catch
                    {
                        sValue = "";
                    }
                    obj.FarmName = (sValue);

                    try
                    {
                        sValue = record["OwnerName"].ToString();
                    }
                    catch
                    {
                        sValue = "";
                    }
                    obj.OwnerName = (sValue);

                    try
                    {
                        sValue = record["GeocodeAddr"].ToString();
                    }
                    catch
                    {
                        sValue = "";
                    }
                    obj.GeocodeAddr = (sValue);

                    try
                    {
                        sValue = record["FarmActiveAcres"].ToString();
                        // To handle cases where Convert.ToDouble encounters null
                        // string and crashes.
                        if (sValue == "")
                        {
                            sValue = "0";
                        }
                    }
                    catch
                    {
                        sValue = "0";
                    }
                    obj.FarmActiveAcres = (System.Convert.ToDouble(sValue));

                    try
                    {
                        sValue = record["FarmTotalAcres"].ToString();
                        // To handle cases where Convert.ToDouble encounters null
                        // string and crashes.
                        if (sValue == "")
                        {
                            sValue = "0";
                        }
                    }
                    catch
                    {
                        sValue = "0";
                    }
                    obj.FarmTotalAcres = (System.Convert.ToDouble(sValue));

                    try
                    {
                        sValue = record["GeoFeature"].ToString();
                    }
                    catch
                    {
                        sValue = "";
                    }
                    obj.GeoFeature = (sValue);

                    try
                    {
                        sValue = record["SnapMapActiveAcres"].ToString();
                        // To handle cases where Convert.ToDouble encounters null
                        // string and crashes.
                        if (sValue == "")
                        {
                            sValue = "0";
                        }
                    }
                    catch
                    {
                        sValue = "0";
                    }
                    obj.SnapMapActiveAcres = (System.Convert.ToDouble(sValue));

                    try
                    {
                        sValue = record["SpreadableOptions"].ToString();
                        if (sValue == "")
                        {
                            sValue = "0";
                        }
                    }
                    catch
                    {
                        sValue = "0";
                    }
                    // Only whole-number text converts; a value such as 2.5 makes Convert.ToInt32
                    // throw.
                    obj.SpreadableOptions = (System.Convert.ToInt32(sValue));

                    try
                    {
                        sValue = record["FeaturesOptions"].ToString();
                        if (sValue == "")
                        {
                            sValue = "0";
                        }
                    }
                    catch
                    {
                        sValue = "0";
                    }
                    obj.FeaturesOptions = (System.Convert.ToInt32(sValue));

                    try
                    {
                        sValue = record["Notes"].ToString();
                    }
                    catch
                    {
                        sValue = "";
                    }
                    obj.Notes = (sValue);

                    // Cleared last because every setter above marked the object dirty; moving this
                    // earlier would leave a freshly loaded row dirty.
                    obj.IsDirty = false;

                    return obj;
                }
                catch
                {
                    throw;
                }
            }
        }

        public class Reader : SnapPlusReaderBase<mapFarm>
        {
            /// <summary>
            /// Hands the base reader a fresh Mapper for building mapFarm objects from records;
            /// Mapper is private, so this is how code outside mapFarm reaches it.
            /// </summary>
            protected override MapperBase<mapFarm> GetMapper()
            {
                return new mapFarm.Mapper();
            }

            /// <summary>
            /// Default constructor. This uses the default connection string in
            /// the bougwidget.xml app settings file.
            /// </summary>
            public Reader()
                : base()
            {
            }

            /// <summary>
            /// Constructor specifying the connection string.
            /// </summary>
            public Reader(string connectionString)
            {
                // The base constructor called here is the parameterless one, and only the
                // connection string is changed afterwards.
                ConnectionString = connectionString;
            }
        }
        #endregion
    }
}
