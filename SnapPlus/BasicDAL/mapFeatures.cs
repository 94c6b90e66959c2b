/*
 * Holds one feature record carrying SnapMapFarmID and SnapMapPointID strings, buffer settings,
 * class, type and category codes, a name, notes and a GeoFeature string, and tracks edits through
 * IsDirty, which each property setter sets. String setters replace null with an empty string. The
 * nested Mapper fills an instance from a database record with a default for each missing column
 * and clears IsDirty at the end, and Reader gives that Mapper to its base reader. AddToList merges
 * an instance into BasicDataAccess.Data.mapFeaturesList by ID through CopyTo, while Equals
 * compares every stored value except IsDirty and GetHashCode uses only ID.
 */
namespace SnapPlus.BasicDAL
{
    using global::BasicDAL.Abstract;
    using SnapPlus.Abstract;
    using System;
    using System.Data;

    /// <summary>
    /// A new instance starts dirty, active and marked as changed, with a random ID, AutoBuffer off
    /// and BufferFeet at -1.
    /// </summary>
    public class mapFeatures : SnapPlusBase<mapFeatures>
    {
        // ID and isDirty behave normally
        private System.Guid m_ID = System.Guid.NewGuid();
        private bool m_isDirty = true;

        // Encoded SnapMap farm ID.
        private string m_SnapMapFarmID = "";
        /// <summary>
        /// Both SnapMap IDs are free text; unlike the Guid ID, nothing here checks their format.
        /// </summary>
        private string m_SnapMapPointID = "";

        // 2016-02-17 - AutoBuffer fields. Which features get auto buffered
        // and how.
        private bool m_AutoBuffer;
        /// <summary>
        /// -1 is also what Mapper uses when the BufferFeet column is missing or empty.
        /// </summary>
        private int m_BufferFeet = -1;

        // Residual fields: is the feature valid (may have been deleted) and
        // when was feature last changed?
        private bool m_IsActive = true;
        private bool m_HasChanged = true;
        /// <summary>
        /// Strings start empty and the two integer codes start at 0, matching Mapper's fallbacks
        /// for missing columns.
        /// </summary>
        private string m_FeatureClass = "";
        private int m_FeatureCode;
        private string m_FeatureType = "";
        private int m_FeatureCategory;
        private string m_Name = "";

        // 2016-03-17 - Added to make farm features meaningful.
        private string m_Notes = "";

        // 2016-03-17 - Added to make feature buffering more transparent,
        // hopefully speeding export and time for operator.
        private string m_GeoFeature = "";

        /// <summary>
        /// Basic ctor
        /// </summary>
        public mapFeatures()
        {
        }

        public bool IsDirty
        {
            // Setting IsDirty does not mark anything else, so Mapper can clear it after all other
            // setters have run.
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
                // The Guid round trip through its text form gives back the same value; the object
                // is marked dirty even if the ID did not change.
                this.m_ID = System.Guid.Parse(s);
                IsDirty = true;
            }
        }
        public string SnapMapFarmID
        {
            get { return this.m_SnapMapFarmID; }
            set
            {
                // Null becomes an empty string, so together with the empty initial value the
                // getter never returns null.
                string s = value ?? "";
                this.m_SnapMapFarmID = s;
                IsDirty = true;
            }
        }
        public string SnapMapPointID
        {
            get { return this.m_SnapMapPointID; }
            set
            {
                string s = value ?? "";
                this.m_SnapMapPointID = s;
                IsDirty = true;
            }
        }

        public bool IsActive
        {
            get { return this.m_IsActive; }
            set
            {
                this.m_IsActive = value;
                IsDirty = true;
            }
        }
        public bool HasChanged
        {
            get { return this.m_HasChanged; }
            set
            {
                this.m_HasChanged = value;
                IsDirty = true;
            }
        }

        public bool AutoBuffer
        {
            get { return this.m_AutoBuffer; }
            set
            {
                this.m_AutoBuffer = value;
                IsDirty = true;
            }
        }
        /// <summary>
        /// Any int is accepted, including negative values other than -1.
        /// </summary>
        public int BufferFeet
        {
            get { return this.m_BufferFeet; }
            set
            {
                this.m_BufferFeet = value;
                IsDirty = true;
            }
        }

        public string FeatureClass
        {
            get { return this.m_FeatureClass; }
            set
            {
                string s = value ?? "";
                this.m_FeatureClass = s;
                IsDirty = true;
            }
        }
        public int FeatureCode
        {
            get { return this.m_FeatureCode; }
            set
            {
                this.m_FeatureCode = value;
                IsDirty = true;
            }
        }
        public string FeatureType
        {
            get { return this.m_FeatureType; }
            set
            {
                string s = value ?? "";
                this.m_FeatureType = s;
                IsDirty = true;
            }
        }
        public int FeatureCategory
        {
            get { return this.m_FeatureCategory; }
            set
            {
                this.m_FeatureCategory = value;
                IsDirty = true;
            }
        }
        public string Name
        {
            get { return this.m_Name; }
            set
            {
                string s = value ?? "";
                this.m_Name = s;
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
        /// Normalizes the text properties to non-null strings and leaves the numeric and boolean
        /// fields alone. Because the fields start empty and the setters already replace null, a
        /// null check only fires when a field came to hold null some other way. Every branch that
        /// runs assigns through a setter and sets IsDirty, including the empty-length branches,
        /// which reassign the same empty string.
        /// </summary>
        public void Validate()
        {
            // Validate fields
            if (this.SnapMapFarmID == null)
            {
                this.SnapMapFarmID = "";
            }
            if (this.SnapMapPointID == null)
            {
                this.SnapMapPointID = "";
            }

            if (this.FeatureClass == null)
            {
                this.FeatureClass = "";
            }
            if (this.FeatureClass.Length == 0)
            {
                this.FeatureClass = "";
            }
            if (this.FeatureType == null)
            {
                this.FeatureType = "";
            }
            if (this.FeatureType.Length == 0)
            {
                this.FeatureType = "";
            }
            if (this.Name == null)
            {
                this.Name = "";
            }
            if (this.Name.Length == 0)
            {
                this.Name = "";
            }

            if (this.Notes == null)
            {
                this.Notes = "";
            }
            if (this.Notes.Length == 0)
            {
                this.Notes = "";
            }

            if (this.GeoFeature == null)
            {
                this.GeoFeature = "";
            }
            if (this.GeoFeature.Length == 0)
            {
                this.GeoFeature = "";
            }
        }

        /// <summary>
        /// Merges obj into the shared mapFeaturesList by ID and returns true only if obj was
        /// appended as new; the instance it is called on plays no part. With matches present, the
        /// first is updated in place through CopyTo and keeps its ID, later matches are deleted,
        /// and the table is saved immediately regardless of save, so save set together with a match
        /// saves twice.
        /// </summary>
        public bool AddToList(mapFeatures obj, bool save)
        {
            // 2011-10-04 - added to avoid stuff being added to the list twice.
            System.Collections.Generic.List<mapFeatures> tList =
                BasicDataAccess.Data.mapFeaturesList.FindAll(delegate (mapFeatures f)
                    { return f.ID.Equals(obj.ID); });
            // The count includes obj itself when obj is already in the list, in which case CopyTo
            // copies it onto itself.
            int c = tList.Count;
            if (c == 0)
            {
                BasicDataAccess.Data.mapFeaturesList.Add(obj);
            }
            else
            {
                mapFeatures tFeatures = tList[0];
                // Because the existing entry is passed as the target, CopyTo changes that list
                // entry directly rather than making a new object.
                tFeatures = obj.CopyTo(tFeatures.ID, tFeatures);
            }

            // 2011-10-04 - added this to delete extra objects left in there
            // by accident. Shouldn't really be needed but keeps the table clean.
            if (c > 0)
            {
                // Example: two matches give c = 2; only tList[1] is deleted, then the save runs.
                for (int n = 1; n < c; n++)
                {
                    BasicDataAccess.Data.Delete(tList[n]);
                }
                BasicDataAccess.Data.Save(typeof(mapFeatures));
            }

            if (save)
            {
                BasicDataAccess.Data.Save(typeof(mapFeatures));
            }

            // return boolean value whether added or not
            return (c == 0);
        }

        /// <summary>
        /// Copies every stored value except IsDirty onto obj, or onto a new instance when obj is
        /// null, and returns that target. ID is copied from this object and then overridden by
        /// objID unless objID is Guid.Empty; so CopyTo(Guid.Empty, null) clones with the same ID,
        /// and CopyTo(target.ID, target) refreshes target while keeping its ID. Since every
        /// assignment uses a setter, the result is always dirty.
        /// </summary>
        public mapFeatures CopyTo(System.Guid objID, mapFeatures obj)
        {
            // 2012-04-23 - from form control file. Need a separate object to 
            // carry changes over before committing them.
            if (obj == null)
            {
                obj = new mapFeatures();
            }

            obj.ID = this.ID;
            obj.SnapMapFarmID = this.SnapMapFarmID;
            obj.SnapMapPointID = this.SnapMapPointID;
            obj.IsActive = this.IsActive;
            obj.HasChanged = this.HasChanged;
            obj.AutoBuffer = this.AutoBuffer;
            obj.BufferFeet = this.BufferFeet;
            obj.FeatureClass = this.FeatureClass;
            obj.FeatureCode = this.FeatureCode;
            obj.FeatureType = this.FeatureType;
            obj.FeatureCategory = this.FeatureCategory;
            obj.Name = this.Name;
            obj.Notes = this.Notes;
            obj.GeoFeature = this.GeoFeature;

            // 2011-12-02 - moved here from copy function for standardization.
            if (!objID.Equals(System.Guid.Empty))
            {
                obj.ID = objID;
            }

            return obj;
        }

        /// <summary>
        /// Every stored value except IsDirty must match, so a loaded object still equals a dirty
        /// copy of it; the exact type check makes subclass instances unequal to a plain
        /// mapFeatures.
        /// </summary>
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            return this.ID == ((mapFeatures)obj).ID &&
                this.SnapMapFarmID == ((mapFeatures)obj).SnapMapFarmID &&
                this.SnapMapPointID == ((mapFeatures)obj).SnapMapPointID &&
                this.IsActive == ((mapFeatures)obj).IsActive &&
                this.HasChanged == ((mapFeatures)obj).HasChanged &&
                this.AutoBuffer == ((mapFeatures)obj).AutoBuffer &&
                this.BufferFeet == ((mapFeatures)obj).BufferFeet &&
                this.FeatureClass == ((mapFeatures)obj).FeatureClass &&
                this.FeatureCode == ((mapFeatures)obj).FeatureCode &&
                this.FeatureType == ((mapFeatures)obj).FeatureType &&
                this.FeatureCategory == ((mapFeatures)obj).FeatureCategory &&
                this.Name == ((mapFeatures)obj).Name &&
                this.Notes == ((mapFeatures)obj).Notes &&
                this.GeoFeature == ((mapFeatures)obj).GeoFeature;
        }

        public override int GetHashCode()
        {
            // Equal objects always share an ID, so hashing ID alone agrees with Equals; changing
            // ID while the object is in a hashed collection would leave it under its old hash.
            return this.ID.GetHashCode();
        }

        /// <summary>
        /// Builds a mapFeatures from one database row. Each column read sits in its own try block
        /// so that a failing read, for example of a column the record lacks, falls back to a
        /// default, while a database null reads as an empty string through ToString. Conversion
        /// errors are not caught per column and are rethrown by the outer catch, so the row fails
        /// as a whole.
        /// </summary>
        private class Mapper : MapperBase<mapFeatures>
        {
            protected override mapFeatures Map(global::System.Data.IDataRecord record)
            {
                try
                {
                    mapFeatures obj = new mapFeatures();

                    string sValue = null;
                    try
                    {
                        sValue = record["ID"].ToString();
                    }
                    catch
                    {
                        // A missing ID column yields a new random ID.
                        sValue = System.Guid.NewGuid().ToString();
                    }
                    // 2016-03-09 - guard against old style DB bug
                    if (sValue.Length < 36)
                    {
                        // A valid Guid text is 36 characters, so anything shorter, including an
                        // empty value, becomes the Guid.Empty text.
                        sValue = System.Guid.Empty.ToString();
                    }

                    System.Guid tGuid;
                    // A long value that still fails to parse leaves the random ID set when the
                    // object was created.
                    if (System.Guid.TryParse(sValue, out tGuid))
                    {
                        obj.ID = tGuid;
                    }

                    try
                    {
                        sValue = record["SnapMapFarmID"].ToString();
                    }
                    catch
                    {
                        sValue = "";
                    }
                    // An empty value from a database null is kept as an empty string.
                    obj.SnapMapFarmID = sValue;

                    try
                    {
                        sValue = record["SnapMapPointID"].ToString();
                    }
                    catch
                    {
                        sValue = "";
                    }
                    obj.SnapMapPointID = sValue;

                    try
                    {
                        sValue = record["IsActive"].ToString();
                    }
                    catch
                    {
                        sValue = "true";
                    }
                    // Convert.ToBoolean accepts true or false text in any letter case; other text
                    // throws and the outer catch passes it on.
                    obj.IsActive = (System.Convert.ToBoolean(sValue));

                    try
                    {
                        sValue = record["HasChanged"].ToString();
                    }
                    catch
                    {
                        sValue = "true";
                    }
                    obj.HasChanged = (System.Convert.ToBoolean(sValue));

                    try
                    {
                        sValue = record["AutoBuffer"].ToString();
                    }
                    catch
                    {
                        sValue = "false";
                    }
                    // The length check short-circuits, so an empty value, such as a database null,
                    // gives false without calling Convert.ToBoolean.
                    obj.AutoBuffer = (sValue.Length > 0 && System.Convert.ToBoolean(sValue));

                    try
                    {
                        sValue = record["BufferFeet"].ToString();
                    }
                    catch
                    {
                        sValue = "-1";
                    }
                    // A non-numeric stored value throws and is rethrown, so the row fails to load.
                    // An empty value falls back to -1, the same as a missing column.
                    obj.BufferFeet = (sValue.Length == 0 ? -1 : System.Convert.ToInt32(sValue));

                    try
                    {
                        sValue = record["FeatureClass"].ToString();
                    }
                    catch
                    {
                        sValue = "";
                    }
                    obj.FeatureClass = (sValue);

                    try
                    {
                        sValue = record["FeatureCode"].ToString();
                    }
                    catch
                    {
                        sValue = "0";
                    }
                    // Convert.ToInt32 takes whole-number text only; a value such as 2.5 throws and
                    // fails the row.
                    obj.FeatureCode = (System.Convert.ToInt32(sValue));

                    try
                    {
                        sValue = record["FeatureType"].ToString();
                    }
                    catch
                    {
                        sValue = "";
                    }
                    obj.FeatureType = (sValue);

                    try
                    {
                        sValue = record["FeatureCategory"].ToString();
                    }
                    catch
                    {
                        sValue = "0";
                    }
                    obj.FeatureCategory = (System.Convert.ToInt32(sValue));

                    try
                    {
                        sValue = record["Name"].ToString();
                    }
                    catch
                    {
                        sValue = "";
                    }
                    obj.Name = (sValue);

                    try
                    {
                        sValue = record["Notes"].ToString();
                    }
                    catch
                    {
                        sValue = "";
                    }
                    obj.Notes = (sValue);

                    try
                    {
                        sValue = record["GeoFeature"].ToString();
                    }
                    catch
                    {
                        sValue = "";
                    }
                    obj.GeoFeature = (sValue);

                    // Must stay after all the setters, each of which marked the object dirty; a
                    // freshly loaded row is then clean.
                    obj.IsDirty = false;

                    return obj;
                }
                catch
                {
                    throw;
                }
            }
        }

        public class Reader : SnapPlusReaderBase<mapFeatures>
        {
            protected override MapperBase<mapFeatures> GetMapper()
            {
                // Gives the base reader a fresh Mapper; Mapper is private, so this is how code
                // outside mapFeatures gets rows turned into objects.
                return new mapFeatures.Mapper();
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
                // The parameterless base constructor still runs first; only the connection string
                // is replaced.
                ConnectionString = connectionString;
            }
        }
    }
}
