/*
 * Turns rows of the mapPolygonFeatures table into change-tracked model objects and merges them
 * into a shared in-memory list. The nested Reader supplies a Mapper through its GetMapper
 * override. The Mapper's Map reads each column by name, substitutes a default when a column is
 * absent, converts the text to the property type and finally clears IsDirty, so a loaded object
 * starts out unchanged. Each column value sits in an UndoRedo wrapper, and the public setters
 * ignore equal values; otherwise they store the new value, set IsDirty and call OnPropertyChanged.
 * AddToList keys objects by ID in DataAccess.Data.mapPolygonFeaturesList, updating the first match
 * through CopyTo, deleting further duplicates and saving, while Equals compares every column and
 * GetHashCode only the ID.
 */
#region Namespaces

using System;

using System.Collections.Generic;
using DejaVu;

using DejaVu.Collections.Generic;

#endregion Namespaces

namespace SnapPlus.DejaDAL
{
    /// <summary>
    /// DAL representation of the table mapPolygonFeatures.
    /// </summary>
    public class mapPolygonFeatures : SnapPlusBase<mapPolygonFeatures>
    {
        #region Support

        /// <summary>
        /// Maps a data record to an instance.
        /// </summary>
        private class Mapper : global::DejaDAL.Abstract.MapperBase<mapPolygonFeatures>
        {
            /// <summary>
            /// Map builds one model from the current record. Every column is read inside its own
            /// try block, so a column absent from the result set falls back to a default instead of
            /// failing the row; these fallbacks are the same values the field initializers use. A
            /// column that is present but holds DBNull becomes an empty string through ToString,
            /// which the string properties keep as is but the numeric and Boolean conversions
            /// handle differently, as noted for each column below.
            /// </summary>
            protected override mapPolygonFeatures Map(System.Data.IDataRecord record)
            {
                try
                {
                    // The parameterless constructor gives the model UndoVisible true and a fresh
                    // random ID, which stays in place if the ID text later fails to parse.
                    mapPolygonFeatures model = new mapPolygonFeatures();
                    string data = null;

                    // ID
                    try
                    {
                        // A missing ID column makes the indexer throw, and the catch substitutes a
                        // newly generated Guid, so each such row gets its own distinct identity.
                        data = record["ID"].ToString();
                    }
                    catch
                    {
                        data = Guid.NewGuid().ToString();
                    }

                    // A DBNull ID arrives here as an empty string and is replaced by the all-zero
                    // Guid text; a 36-character value such as a hyphenated Guid passes this check
                    // unchanged.
                    if (data.Length < 36)
                    {
                        data = Guid.Empty.ToString();
                    }

                    Guid tmpID;
                    // If parsing fails, model.ID keeps the random value from construction; the
                    // all-zero Guid does parse and is stored through the setter because it differs
                    // from that random value.
                    if (Guid.TryParse(data, out tmpID))
                    {
                        model.ID = tmpID;
                    }

                    // SnapMapFarmID
                    try
                    {
                        data = record["SnapMapFarmID"].ToString();
                    }
                    catch
                    {
                        data = "";
                    }

                    // String columns are stored as read; DBNull arrives as an empty string, and
                    // the setter would also turn a null into "".
                    model.SnapMapFarmID = data;

                    // SnapMapFeatureID
                    try
                    {
                        data = record["SnapMapFeatureID"].ToString();
                    }
                    catch
                    {
                        data = "";
                    }

                    model.SnapMapFeatureID = data;

                    // IsActive
                    try
                    {
                        data = record["IsActive"].ToString();
                    }
                    catch
                    {
                        data = "true";
                    }

                    // Convert.ToBoolean accepts "True" or "False" in any letter case, which is
                    // what a Boolean column value gives through ToString. An empty string from a
                    // DBNull value is rejected with a FormatException that leaves Map through the
                    // outer catch.
                    model.IsActive = Convert.ToBoolean(data);

                    // DrainsToNavigableWaters
                    try
                    {
                        data = record["DrainsToNavigableWaters"].ToString();
                    }
                    catch
                    {
                        data = "false";
                    }

                    // A missing column gives false here; otherwise the same conversion rules as
                    // IsActive apply.
                    model.DrainsToNavigableWaters = Convert.ToBoolean(data);

                    // HasChanged
                    try
                    {
                        data = record["HasChanged"].ToString();
                    }
                    catch
                    {
                        data = "true";
                    }

                    // A missing HasChanged column defaults to true, matching the field
                    // initializer, so such a row counts as changed.
                    model.HasChanged = Convert.ToBoolean(data);

                    // AutoBuffer
                    try
                    {
                        data = record["AutoBuffer"].ToString();
                    }
                    catch
                    {
                        data = "false";
                    }

                    model.AutoBuffer = Convert.ToBoolean(data);

                    // BufferFeet
                    try
                    {
                        data = record["BufferFeet"].ToString();
                    }
                    catch
                    {
                        data = "-1";
                    }

                    // Convert.ToInt32 parses the text with the current culture. A missing column
                    // yields -1, but a DBNull value yields an empty string, which raises a
                    // FormatException.
                    model.BufferFeet = Convert.ToInt32(data);

                    // FeatureClass
                    try
                    {
                        data = record["FeatureClass"].ToString();
                    }
                    catch
                    {
                        data = "";
                    }

                    model.FeatureClass = data;

                    // FeatureCode
                    try
                    {
                        data = record["FeatureCode"].ToString();
                    }
                    catch
                    {
                        data = "0";
                    }

                    // FeatureCode, FeatureCategory and SnapConstant follow the same integer rules
                    // as BufferFeet and default to 0 when the column is missing.
                    model.FeatureCode = Convert.ToInt32(data);

                    // FeatureType
                    try
                    {
                        data = record["FeatureType"].ToString();
                    }
                    catch
                    {
                        data = "";
                    }

                    model.FeatureType = data;

                    // FeatureCategory
                    try
                    {
                        data = record["FeatureCategory"].ToString();
                    }
                    catch
                    {
                        data = "0";
                    }

                    model.FeatureCategory = Convert.ToInt32(data);

                    // FeatureValue
                    try
                    {
                        data = record["FeatureValue"].ToString();
                    }
                    catch
                    {
                        data = "0";
                    }

                    // Unlike the integer columns, FeatureValue maps the empty string from a DBNull
                    // value to "0" before conversion, so a null in this column gives 0.0 rather
                    // than an exception.
                    if (data == "")
                    {
                        data = "0";
                    }

                    model.FeatureValue = Convert.ToDouble(data);

                    // seasonCode
                    try
                    {
                        data = record["seasonCode"].ToString();
                    }
                    catch
                    {
                        data = "1";
                    }

                    // A missing seasonCode column defaults to 1, not 0, matching the field
                    // initializer.
                    model.seasonCode = Convert.ToInt32(data);

                    // SnapConstant
                    try
                    {
                        data = record["SnapConstant"].ToString();
                    }
                    catch
                    {
                        data = "0";
                    }

                    model.SnapConstant = Convert.ToInt32(data);

                    // Name
                    try
                    {
                        data = record["Name"].ToString();
                    }
                    catch
                    {
                        data = "";
                    }

                    model.Name = data;

                    // Notes
                    try
                    {
                        data = record["Notes"].ToString();
                    }
                    catch
                    {
                        data = "";
                    }

                    model.Notes = data;

                    // GeoFeature
                    try
                    {
                        data = record["GeoFeature"].ToString();
                    }
                    catch
                    {
                        data = "";
                    }

                    // GeoFeature text is stored exactly as read, with no parsing here.
                    model.GeoFeature = data;

                    // Every setter above marked the model dirty, so the flag is cleared last to
                    // make a freshly loaded row count as unchanged; moving this line earlier would
                    // let the later assignments set it again.
                    model.IsDirty = false;
                    return model;
                }
                catch
                {
                    // The exception is rethrown with its original stack trace, so a failing column
                    // aborts the whole row rather than yielding a partial model.
                    throw;
                }
            }

            /// <summary>
            /// MapAll advances the reader until Read returns false and maps each row, passing the
            /// reader itself because an IDataReader is also an IDataRecord. An empty result gives
            /// an empty list, while an exception in any row propagates and the rows mapped so far
            /// are lost with the list.
            /// </summary>
            public UndoRedoList<mapPolygonFeatures> MapAll(System.Data.IDataReader reader)
            {
                UndoRedoList<mapPolygonFeatures> results = new UndoRedoList<mapPolygonFeatures>();
                while (reader.Read())
                {
                    try
                    {
                        results.Add(this.Map(reader));
                    }
                    catch
                    {
                        throw;
                    }
                }

                return results;
            }
        }

        /// <summary>
        /// Performs queries and maps data to model.
        /// </summary>
        public class Reader : SnapPlusReaderBase<mapPolygonFeatures>
        {
            /// <summary>
            /// Each call returns a new Mapper, so no mapping instance is shared between queries.
            /// </summary>
            protected override global::DejaDAL.Abstract.MapperBase<mapPolygonFeatures> GetMapper()
            {
                return new Mapper();
            }

            public Reader() : base()
            {
            }

            /// <summary>
            /// The parameterless constructor runs first, and then ConnectionString is set, so the
            /// given string replaces whatever the base constructor left there.
            /// </summary>
            public Reader(string connectionString) : this()
            {
                this.ConnectionString = connectionString;
            }
        }

        #endregion Support

        #region Variables

        // For updates
        // Flagged as true to ensure signal for new record
        private bool m_isDirty = true;

        /// <summary>
        /// Each column value lives in an UndoRedo wrapper labelled with its column name. These
        /// defaults are the same as the fallbacks Map uses for missing columns, and the ID default
        /// is a new random Guid for every instance.
        /// </summary>
        private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
        private UndoRedo<string> m_SnapMapFarmID = new UndoRedo<string>("SnapMapFarmID", "");
        private UndoRedo<string> m_SnapMapFeatureID = new UndoRedo<string>("SnapMapFeatureID", "");
        private UndoRedo<bool> m_IsActive = new UndoRedo<bool>("IsActive", true);
        private UndoRedo<bool> m_DrainsToNavigableWaters = new UndoRedo<bool>("DrainsToNavigableWaters", false);
        private UndoRedo<bool> m_HasChanged = new UndoRedo<bool>("HasChanged", true);
        private UndoRedo<bool> m_AutoBuffer = new UndoRedo<bool>("AutoBuffer", false);
        private UndoRedo<int> m_BufferFeet = new UndoRedo<int>("BufferFeet", -1);
        private UndoRedo<string> m_FeatureClass = new UndoRedo<string>("FeatureClass", "");
        private UndoRedo<int> m_FeatureCode = new UndoRedo<int>("FeatureCode", 0);
        private UndoRedo<string> m_FeatureType = new UndoRedo<string>("FeatureType", "");
        private UndoRedo<int> m_FeatureCategory = new UndoRedo<int>("FeatureCategory", 0);
        private UndoRedo<double> m_FeatureValue = new UndoRedo<double>("FeatureValue", 0);
        private UndoRedo<int> m_seasonCode = new UndoRedo<int>("seasonCode", 1);
        private UndoRedo<int> m_SnapConstant = new UndoRedo<int>("SnapConstant", 0);
        private UndoRedo<string> m_Name = new UndoRedo<string>("Name", "");
        private UndoRedo<string> m_Notes = new UndoRedo<string>("Notes", "");
        private UndoRedo<string> m_GeoFeature = new UndoRedo<string>("GeoFeature", "");

        #endregion Variables

        #region Constructors

        /// <summary>
        /// Objects built this way have UndoVisible set to true.
        /// </summary>
        public mapPolygonFeatures()
        {
            _mapPolygonFeatures(true);
        }

        /// <summary>
        /// The flag only sets UndoVisible; the setters store values, mark the object dirty and
        /// notify the same way whichever value it holds.
        /// </summary>
        public mapPolygonFeatures(bool type)
        {
            _mapPolygonFeatures(type);
        }

        private void _mapPolygonFeatures(bool type)
        {
            // This overrides the true initial value of m_isDirty, so every new instance, whichever
            // constructor made it, starts clean and becomes dirty on the first setter call that
            // changes a value.
            this.IsDirty = false;
            this.UndoVisible = type;
        }

        #endregion Constructors

        #region Fields

        /// <summary>
        /// Every setter reads this flag before storing a value.
        /// </summary>
        public bool UndoVisible { get; set; }

        /// <summary>
        /// Used internally to determine if the source data has changed
        /// </summary>
        public bool IsDirty
        {
            // A plain flag: setting it raises no OnPropertyChanged notification.
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        public Guid ID
        {
            get { return m_ID.Value; }
            set
            {
                // Assigning the current value is a no-op, with no dirty flag and no notification.
                // A differing value is turned into text and parsed back, then stored, marked dirty
                // and reported through OnPropertyChanged under the property name; these steps are
                // the same whatever UndoVisible holds.
                if (value != m_ID.Value)
                {
                    string val = value.ToString();
                    string cur = val;
                    string change = this.GetType().Name + ".ID " + val;
                    if (this.UndoVisible && cur != Guid.Empty.ToString())
                    {
                        m_ID.Value = Guid.Parse(val);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                    else
                    {
                        m_ID.Value = Guid.Parse(val);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                }
            }
        }

        public string SnapMapFarmID
        {
            get { return m_SnapMapFarmID.Value; }
            set
            {
                // The comparison runs before null is coalesced, so assigning null to a property
                // that holds "" passes the check, stores "" again, and still marks the object
                // dirty and raises a notification.
                if (value != m_SnapMapFarmID.Value)
                {
                    // After any assignment this property holds a non-null string; Name, Notes,
                    // FeatureClass, FeatureType, SnapMapFeatureID and GeoFeature follow the same
                    // rule.
                    string val = value ?? "";
                    string change = this.GetType().Name + ".SnapMapFarmID " + val;
                    if (this.UndoVisible)
                    {
                        m_SnapMapFarmID.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("SnapMapFarmID");
                    }
                    else
                    {
                        m_SnapMapFarmID.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("SnapMapFarmID");
                    }
                }
            }
        }

        public string SnapMapFeatureID
        {
            get { return m_SnapMapFeatureID.Value; }
            set
            {
                if (value != m_SnapMapFeatureID.Value)
                {
                    string val = value ?? "";
                    string change = this.GetType().Name + ".SnapMapFeatureID " + val;
                    if (this.UndoVisible)
                    {
                        m_SnapMapFeatureID.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("SnapMapFeatureID");
                    }
                    else
                    {
                        m_SnapMapFeatureID.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("SnapMapFeatureID");
                    }
                }
            }
        }

        public bool IsActive
        {
            get { return m_IsActive.Value; }
            set
            {
                // Boolean and numeric setters store the incoming value directly; only a real
                // change sets IsDirty.
                if (value != m_IsActive.Value)
                {
                    string val = value.ToString();
                    string change = this.GetType().Name + ".IsActive " + val;
                    if (this.UndoVisible)
                    {
                        m_IsActive.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IsActive");
                    }
                    else
                    {
                        m_IsActive.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IsActive");
                    }
                }
            }
        }

        public bool DrainsToNavigableWaters
        {
            get { return m_DrainsToNavigableWaters.Value; }
            set
            {
                if (value != m_DrainsToNavigableWaters.Value)
                {
                    string val = value.ToString();
                    string change = this.GetType().Name + ".DrainsToNavigableWaters " + val;
                    if (this.UndoVisible)
                    {
                        m_DrainsToNavigableWaters.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("DrainsToNavigableWaters");
                    }
                    else
                    {
                        m_DrainsToNavigableWaters.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("DrainsToNavigableWaters");
                    }
                }
            }
        }

        public bool HasChanged
        {
            get { return m_HasChanged.Value; }
            set
            {
                if (value != m_HasChanged.Value)
                {
                    string val = value.ToString();
                    string change = this.GetType().Name + ".HasChanged " + val;
                    if (this.UndoVisible)
                    {
                        m_HasChanged.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("HasChanged");
                    }
                    else
                    {
                        m_HasChanged.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("HasChanged");
                    }
                }
            }
        }

        public bool AutoBuffer
        {
            get { return m_AutoBuffer.Value; }
            set
            {
                if (value != m_AutoBuffer.Value)
                {
                    string val = value.ToString();
                    string change = this.GetType().Name + ".AutoBuffer " + val;
                    if (this.UndoVisible)
                    {
                        m_AutoBuffer.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AutoBuffer");
                    }
                    else
                    {
                        m_AutoBuffer.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AutoBuffer");
                    }
                }
            }
        }

        public int BufferFeet
        {
            get { return m_BufferFeet.Value; }
            set
            {
                // Any int is accepted, including negatives such as the -1 default; this setter
                // enforces no range.
                if (value != m_BufferFeet.Value)
                {
                    string val = value.ToString();
                    string change = this.GetType().Name + ".BufferFeet " + val;
                    if (this.UndoVisible)
                    {
                        m_BufferFeet.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("BufferFeet");
                    }
                    else
                    {
                        m_BufferFeet.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("BufferFeet");
                    }
                }
            }
        }

        public string FeatureClass
        {
            get { return m_FeatureClass.Value; }
            set
            {
                if (value != m_FeatureClass.Value)
                {
                    string val = value ?? "";
                    string change = this.GetType().Name + ".FeatureClass " + val;
                    if (this.UndoVisible)
                    {
                        m_FeatureClass.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("FeatureClass");
                    }
                    else
                    {
                        m_FeatureClass.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("FeatureClass");
                    }
                }
            }
        }

        public int FeatureCode
        {
            get { return m_FeatureCode.Value; }
            set
            {
                if (value != m_FeatureCode.Value)
                {
                    string val = value.ToString();
                    string change = this.GetType().Name + ".FeatureCode " + val;
                    if (this.UndoVisible)
                    {
                        m_FeatureCode.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("FeatureCode");
                    }
                    else
                    {
                        m_FeatureCode.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("FeatureCode");
                    }
                }
            }
        }

        public string FeatureType
        {
            get { return m_FeatureType.Value; }
            set
            {
                if (value != m_FeatureType.Value)
                {
                    string val = value ?? "";
                    string change = this.GetType().Name + ".FeatureType " + val;
                    if (this.UndoVisible)
                    {
                        m_FeatureType.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("FeatureType");
                    }
                    else
                    {
                        m_FeatureType.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("FeatureType");
                    }
                }
            }
        }

        public int FeatureCategory
        {
            get { return m_FeatureCategory.Value; }
            set
            {
                if (value != m_FeatureCategory.Value)
                {
                    string val = value.ToString();
                    string change = this.GetType().Name + ".FeatureCategory " + val;
                    if (this.UndoVisible)
                    {
                        m_FeatureCategory.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("FeatureCategory");
                    }
                    else
                    {
                        m_FeatureCategory.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("FeatureCategory");
                    }
                }
            }
        }

        public double FeatureValue
        {
            get { return m_FeatureValue.Value; }
            set
            {
                // Because NaN never equals itself, assigning double.NaN when the value is already
                // NaN still passes this check and marks the object dirty each time.
                if (value != m_FeatureValue.Value)
                {
                    string val = value.ToString();
                    string change = this.GetType().Name + ".FeatureValue " + val;
                    if (this.UndoVisible)
                    {
                        m_FeatureValue.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("FeatureValue");
                    }
                    else
                    {
                        m_FeatureValue.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("FeatureValue");
                    }
                }
            }
        }

        public int seasonCode
        {
            get { return m_seasonCode.Value; }
            set
            {
                if (value != m_seasonCode.Value)
                {
                    string val = value.ToString();
                    string change = this.GetType().Name + ".seasonCode " + val;
                    if (this.UndoVisible)
                    {
                        m_seasonCode.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("seasonCode");
                    }
                    else
                    {
                        m_seasonCode.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("seasonCode");
                    }
                }
            }
        }

        public int SnapConstant
        {
            get { return m_SnapConstant.Value; }
            set
            {
                if (value != m_SnapConstant.Value)
                {
                    string val = value.ToString();
                    string change = this.GetType().Name + ".SnapConstant " + val;
                    if (this.UndoVisible)
                    {
                        m_SnapConstant.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SnapConstant");
                    }
                    else
                    {
                        m_SnapConstant.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SnapConstant");
                    }
                }
            }
        }

        public string Name
        {
            get { return m_Name.Value; }
            set
            {
                if (value != m_Name.Value)
                {
                    string val = value ?? "";
                    string change = this.GetType().Name + ".Name " + val;
                    if (this.UndoVisible)
                    {
                        m_Name.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("Name");
                    }
                    else
                    {
                        m_Name.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("Name");
                    }
                }
            }
        }

        public string Notes
        {
            get { return m_Notes.Value; }
            set
            {
                if (value != m_Notes.Value)
                {
                    string val = value ?? "";
                    string change = this.GetType().Name + ".Notes " + val;
                    if (this.UndoVisible)
                    {
                        m_Notes.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("Notes");
                    }
                    else
                    {
                        m_Notes.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("Notes");
                    }
                }
            }
        }

        public string GeoFeature
        {
            get { return m_GeoFeature.Value; }
            set
            {
                if (value != m_GeoFeature.Value)
                {
                    string val = value ?? "";
                    string change = this.GetType().Name + ".GeoFeature " + val;
                    if (this.UndoVisible)
                    {
                        m_GeoFeature.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("GeoFeature");
                    }
                    else
                    {
                        m_GeoFeature.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("GeoFeature");
                    }
                }
            }
        }

        #endregion Fields

        #region Methods

        /// <summary>
        /// USe for setting default values.
        /// </summary>
        public void Validate()
        {
            // SnapMapFarmID
            if (this.SnapMapFarmID == null)
            {
                // Validate only touches the string properties. A null getter result is replaced
                // with "" through the setter, which marks the object dirty because "" differs from
                // null.
                this.SnapMapFarmID = "";
            }

            // SnapMapFeatureID
            if (this.SnapMapFeatureID == null)
            {
                this.SnapMapFeatureID = "";
            }

            // FeatureClass
            if (this.FeatureClass == null)
            {
                this.FeatureClass = "";
            }

            // Assigning "" to an already empty string is stopped by the setter's equality check,
            // so this step changes neither the value nor IsDirty.
            if (this.FeatureClass.Length == 0)
            {
                this.FeatureClass = "";
            }

            // FeatureType
            if (this.FeatureType == null)
            {
                this.FeatureType = "";
            }

            if (this.FeatureType.Length == 0)
            {
                this.FeatureType = "";
            }

            // Name
            if (this.Name == null)
            {
                this.Name = "";
            }

            if (this.Name.Length == 0)
            {
                this.Name = "";
            }

            // Notes
            if (this.Notes == null)
            {
                this.Notes = "";
            }

            if (this.Notes.Length == 0)
            {
                this.Notes = "";
            }

            // GeoFeature
            if (this.GeoFeature == null)
            {
                this.GeoFeature = "";
            }

            if (this.GeoFeature.Length == 0)
            {
                this.GeoFeature = "";
            }
        }

        public bool AddToList(mapPolygonFeatures obj, bool save)
        {
            // Collects every entry in the shared DataAccess.Data.mapPolygonFeaturesList whose ID
            // equals obj.ID, so that duplicates can be collapsed into one.
            List<mapPolygonFeatures> found = DataAccess.Data.mapPolygonFeaturesList.FindAll(f => f.ID.Equals(obj.ID));
            int count = found.Count;
            if (count == 0)
            {
                // With no match, obj itself is added, so later changes to obj show up in the list.
                DataAccess.Data.mapPolygonFeaturesList.Add(obj);
            }
            else
            {
                mapPolygonFeatures match = found[0];
                // Copies obj's values through the setters into the first match while keeping the
                // match's ID. CopyTo returns the instance it was given, so the list entry is
                // updated in place, and only values that differ mark it dirty.
                match = obj.CopyTo(match.ID, match);
            }

            if (count > 0)
            {
                // The loop starts at 1 so the first match, just updated, is kept and only further
                // duplicates go to DataAccess.Data.Delete; for example, three matches keep
                // found[0] and delete found[1] and found[2].
                for (int i = 1; i < count; i++)
                {
                    DataAccess.Data.Delete(found[i]);
                }

                // Whenever an existing entry was updated, the type is saved right away, whatever
                // the save argument says.
                DataAccess.Data.Save(typeof(mapPolygonFeatures), false);
            }

            if (save)
            {
                // When count is above zero and save is true, Save runs a second time here.
                DataAccess.Data.Save(typeof(mapPolygonFeatures), false);
            }

            // Returns true only if obj was newly added; false means an existing entry took over
            // its values.
            return count == 0;
        }

        /// <summary>
        /// Copies all column values from this instance onto obj through its setters, creating a new
        /// instance when obj is null, and returns the target. Because the setters compare first,
        /// the target becomes dirty and raises notifications only for values that differ;
        /// UndoVisible and IsDirty are not copied.
        /// </summary>
        public mapPolygonFeatures CopyTo(Guid objID, mapPolygonFeatures obj)
        {
            if (obj == null)
            {
                obj = new mapPolygonFeatures();
            }

            // ID is copied first and then replaced by objID when that is not empty. For example,
            // CopyTo(Guid.Empty, null) gives a new object with this instance's ID, while passing
            // the target's own ID keeps its identity.
            obj.ID = this.ID;
            obj.SnapMapFarmID = this.SnapMapFarmID;
            obj.SnapMapFeatureID = this.SnapMapFeatureID;
            obj.IsActive = this.IsActive;
            obj.DrainsToNavigableWaters = this.DrainsToNavigableWaters;
            obj.HasChanged = this.HasChanged;
            obj.AutoBuffer = this.AutoBuffer;
            obj.BufferFeet = this.BufferFeet;
            obj.FeatureClass = this.FeatureClass;
            obj.FeatureCode = this.FeatureCode;
            obj.FeatureType = this.FeatureType;
            obj.FeatureCategory = this.FeatureCategory;
            obj.FeatureValue = this.FeatureValue;
            obj.seasonCode = this.seasonCode;
            obj.SnapConstant = this.SnapConstant;
            obj.Name = this.Name;
            obj.Notes = this.Notes;
            obj.GeoFeature = this.GeoFeature;

            // If this.ID and a non-empty objID differ, the target's ID changes twice and raises
            // two ID notifications.
            if (objID != Guid.Empty)
            {
                obj.ID = objID;
            }

            return obj;
        }

        /// <summary>
        /// Equality requires the exact same runtime type, so an instance of a derived class never
        /// equals a base instance, even with equal values.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            // Compares all eighteen column values and ignores IsDirty and UndoVisible. Strings
            // compare by value with ==, and FeatureValue uses double ==, so two objects holding
            // NaN there are unequal.
            return this.ID == (obj as mapPolygonFeatures).ID && this.SnapMapFarmID == (obj as mapPolygonFeatures).SnapMapFarmID && this.SnapMapFeatureID == (obj as mapPolygonFeatures).SnapMapFeatureID && this.IsActive == (obj as mapPolygonFeatures).IsActive && this.DrainsToNavigableWaters == (obj as mapPolygonFeatures).DrainsToNavigableWaters && this.HasChanged == (obj as mapPolygonFeatures).HasChanged && this.AutoBuffer == (obj as mapPolygonFeatures).AutoBuffer && this.BufferFeet == (obj as mapPolygonFeatures).BufferFeet && this.FeatureClass == (obj as mapPolygonFeatures).FeatureClass && this.FeatureCode == (obj as mapPolygonFeatures).FeatureCode && this.FeatureType == (obj as mapPolygonFeatures).FeatureType && this.FeatureCategory == (obj as mapPolygonFeatures).FeatureCategory && this.FeatureValue == (obj as mapPolygonFeatures).FeatureValue && this.seasonCode == (obj as mapPolygonFeatures).seasonCode && this.SnapConstant == (obj as mapPolygonFeatures).SnapConstant && this.Name == (obj as mapPolygonFeatures).Name && this.Notes == (obj as mapPolygonFeatures).Notes && this.GeoFeature == (obj as mapPolygonFeatures).GeoFeature;
        }

        public override int GetHashCode()
        {
            // Only ID feeds the hash, which agrees with Equals because equal objects share an ID.
            // ID has a public setter, so reassigning it changes the hash code of an object already
            // stored in a hashed collection.
            return this.ID.GetHashCode();
        }

        #endregion Methods
    }
}
