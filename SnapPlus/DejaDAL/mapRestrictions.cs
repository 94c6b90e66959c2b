/*
 * Holds one map restriction row for a field: IDs, flags, a restriction code, area and distance
 * figures, conduit details, notes and a geo feature. Each value sits in a DejaVu.UndoRedo wrapper
 * behind a property whose setter acts only on a differing value, marking the object dirty and
 * raising a property-changed notice. The nested Mapper builds instances from database rows,
 * filling defaults for absent columns and clearing IsDirty at the end, and Reader hands that
 * mapper to the shared reader base. AddToList merges an instance into
 * DataAccess.Data.mapRestrictionsList by ID, copying onto an existing entry through CopyTo,
 * deleting surplus same-ID entries and saving. Equality compares every stored property, while the
 * hash code uses the ID alone.
 */
using DejaVu.Collections.Generic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace SnapPlus.DejaDAL
{
    /// <summary>
    /// OnPropertyChanged, called by every setter, is not declared here and so is inherited through
    /// the generic base, which is parameterised by this class itself.
    /// </summary>
    public class mapRestrictions : SnapPlusBase<mapRestrictions>
    {
        /// <summary>
        /// Starts true, but both constructors reset it to false, so a new instance reports clean
        /// until a setter stores a differing value.
        /// </summary>
        private bool    m_isDirty = true;

        /// <summary>
        /// Each new instance gets a fresh random Guid as its ID; Mapper, CopyTo and callers may
        /// overwrite it. The first constructor argument of every wrapper is the value's name.
        /// </summary>
        private DejaVu.UndoRedo<System.Guid> m_ID = new DejaVu.UndoRedo<System.Guid>("ID",System.Guid.NewGuid());
        /// <summary>
        /// fieldID starts as an empty Guid until assigned; AddToList pairs it with ID to choose
        /// which entry to update.
        /// </summary>
        private DejaVu.UndoRedo<System.Guid> m_fieldID = new DejaVu.UndoRedo<System.Guid>("fieldID",new System.Guid());
        /// <summary>
        /// String values start as empty text, and their setters store null as empty text.
        /// </summary>
        private DejaVu.UndoRedo<string> m_SnapMapFarmID = new DejaVu.UndoRedo<string>("SnapMapFarmID","");
        private DejaVu.UndoRedo<string> m_SnapMapFieldID = new DejaVu.UndoRedo<string>("SnapMapFieldID","");
        /// <summary>
        /// IsActive and HasChanged default to true and IsLocked to false; Mapper falls back to the
        /// same values when a column cannot be read.
        /// </summary>
        private DejaVu.UndoRedo<bool> m_IsActive = new DejaVu.UndoRedo<bool>("IsActive",true);
        private DejaVu.UndoRedo<bool> m_IsLocked = new DejaVu.UndoRedo<bool>("IsLocked",false);
        private DejaVu.UndoRedo<bool> m_HasChanged = new DejaVu.UndoRedo<bool>("HasChanged",true);
        /// <summary>
        /// Numeric values default to zero, matching the fallback text Mapper uses for unreadable
        /// columns.
        /// </summary>
        private DejaVu.UndoRedo<int> m_RestrictionCode = new DejaVu.UndoRedo<int>("RestrictionCode",0);
        private DejaVu.UndoRedo<bool> m_DrainsToNavWater = new DejaVu.UndoRedo<bool>("DrainsToNavWater",false);
        private DejaVu.UndoRedo<double> m_PercentOfField = new DejaVu.UndoRedo<double>("PercentOfField",0.00);
        private DejaVu.UndoRedo<double> m_Acres = new DejaVu.UndoRedo<double>("Acres",0.00);
        private DejaVu.UndoRedo<double> m_DistanceToField = new DejaVu.UndoRedo<double>("DistanceToField",0.00);
        private DejaVu.UndoRedo<int> m_ConduitMask = new DejaVu.UndoRedo<int>("ConduitMask",0);
        private DejaVu.UndoRedo<string> m_ConduitName = new DejaVu.UndoRedo<string>("ConduitName","");
        private DejaVu.UndoRedo<string> m_Notes = new DejaVu.UndoRedo<string>("Notes","");
        private DejaVu.UndoRedo<string> m_GeoFeature = new DejaVu.UndoRedo<string>("GeoFeature","");

        /// <summary>
        /// Parameterless constructor, used by Mapper and by CopyTo when given null; it turns
        /// UndoVisible on.
        /// </summary>
        public mapRestrictions()
        {

            _mapRestrictions(true);
        }
        /// <summary>
        /// Lets the caller choose UndoVisible; both constructors share the initialiser below.
        /// </summary>
        public mapRestrictions(bool type)
        {

            _mapRestrictions(type);
        }


        /// <summary>
        /// Runs after the field initialisers, so the wrapped values already hold their defaults; it
        /// clears the dirty flag those initialisers left set and records type in UndoVisible.
        /// </summary>
        private void _mapRestrictions(bool type)
        {
           
            IsDirty      = false;
            UndoVisible = type;
        }
        /// <summary>
        /// Set by the constructors or by outside callers; every setter reads it before storing.
        /// </summary>
        public bool UndoVisible { get; set; }

        /// <summary>
        /// Any property setter that stores a differing value sets this true, and Mapper clears it
        /// after loading a row, so it tells whether values changed since load or construction.
        /// </summary>
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        public System.Guid ID
        {
            get
            {
                return m_ID.Value;
            }
            set
            {
                
                
                // Acts only when the Guid differs, so assigning the current ID neither marks the
                // object dirty nor raises a notice. The new value is stored by formatting it and
                // parsing it back, which yields the same Guid.
                if (value != m_ID.Value)
                {
                    string v_string = value.ToString();
                   
                    string log = this.GetType().Name + ".ID " + v_string;
                    
                    if ((UndoVisible  == true) && ( v_string != System.Guid.Empty.ToString() ) )
                    {
                        m_ID.Value = System.Guid.Parse(v_string);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                    else
                    {
                        m_ID.Value = System.Guid.Parse(v_string);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                }
            }
        }

        public System.Guid fieldID
        {
            get
            {
                return m_fieldID.Value;
            }
            set
            {
                
                
                // Same pattern as ID: an unchanged value is ignored, and a changed one is stored,
                // flags the object dirty and raises "fieldID".
                if (value != m_fieldID.Value)
                {
                    string v_string = value.ToString();
                   
                    string log = this.GetType().Name + ".fieldID " + v_string;
                    
                    if ((UndoVisible  == true) && ( v_string != System.Guid.Empty.ToString() ) )
                    {
                        m_fieldID.Value = System.Guid.Parse(v_string);
                        IsDirty = true;
                        OnPropertyChanged("fieldID");
                    }
                    else
                    {
                        m_fieldID.Value = System.Guid.Parse(v_string);
                        IsDirty = true;
                        OnPropertyChanged("fieldID");
                    }
                }
            }
        }

        public string SnapMapFarmID
        {
            get
            {
                return m_SnapMapFarmID.Value;
            }
            set
            {
                
                // Comparison is by string value and happens before null is coalesced. Assigning
                // null while the stored text is empty therefore still marks the object dirty and
                // raises a notice, even though empty text is stored again.
                if (value != m_SnapMapFarmID.Value)
                {
                    string v_string = (value ?? "").ToString();
                   
                    string log = this.GetType().Name + ".SnapMapFarmID " + v_string;
                    
                    if (UndoVisible  == true)
                    {
                        m_SnapMapFarmID.Value = v_string;
                        IsDirty = true;
                        OnPropertyChanged("SnapMapFarmID");
                    }
                    else
                    {
                        m_SnapMapFarmID.Value = v_string;
                        IsDirty = true;
                        OnPropertyChanged("SnapMapFarmID");
                    }
                }
            }
        }

        public string SnapMapFieldID
        {
            get
            {
                return m_SnapMapFieldID.Value;
            }
            set
            {
                
                // Same null-to-empty handling as SnapMapFarmID.
                if (value != m_SnapMapFieldID.Value)
                {
                    string v_string = (value ?? "").ToString();
                   
                    string log = this.GetType().Name + ".SnapMapFieldID " + v_string;
                    
                    if (UndoVisible  == true)
                    {
                        m_SnapMapFieldID.Value = v_string;
                        IsDirty = true;
                        OnPropertyChanged("SnapMapFieldID");
                    }
                    else
                    {
                        m_SnapMapFieldID.Value = v_string;
                        IsDirty = true;
                        OnPropertyChanged("SnapMapFieldID");
                    }
                }
            }
        }

        public bool IsActive
        {
            get
            {
                return m_IsActive.Value;
            }
            set
            {
                
                
                // Booleans are stored directly, without the text round trip the Guid setters use.
                if (value != m_IsActive.Value)
                {
                    string v_string = value.ToString();
                   
                    string log = this.GetType().Name + ".IsActive " + v_string;
                    
                    if (UndoVisible  == true)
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

        public bool IsLocked
        {
            get
            {
                return m_IsLocked.Value;
            }
            set
            {
                
                
                // Changing the lock flag counts as a change like any other and sets IsDirty.
                if (value != m_IsLocked.Value)
                {
                    string v_string = value.ToString();
                   
                    string log = this.GetType().Name + ".IsLocked " + v_string;
                    
                    if (UndoVisible  == true)
                    {
                        m_IsLocked.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IsLocked");
                    }
                    else
                    {
                        m_IsLocked.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IsLocked");
                    }
                }
            }
        }

        public bool HasChanged
        {
            get
            {
                return m_HasChanged.Value;
            }
            set
            {
                
                
                // HasChanged is a stored value separate from IsDirty; setting it also sets
                // IsDirty, and Mapper's final reset clears IsDirty but keeps HasChanged as loaded.
                if (value != m_HasChanged.Value)
                {
                    string v_string = value.ToString();
                   
                    string log = this.GetType().Name + ".HasChanged " + v_string;
                    
                    if (UndoVisible  == true)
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

        public int RestrictionCode
        {
            get
            {
                return m_RestrictionCode.Value;
            }
            set
            {
                
                
                // Any int is accepted; no range check is made here.
                if (value != m_RestrictionCode.Value)
                {
                    string v_string = value.ToString();
                   
                    string log = this.GetType().Name + ".RestrictionCode " + v_string;
                    
                    if (UndoVisible  == true)
                    {
                        m_RestrictionCode.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("RestrictionCode");
                    }
                    else
                    {
                        m_RestrictionCode.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("RestrictionCode");
                    }
                }
            }
        }

        public bool DrainsToNavWater
        {
            get
            {
                return m_DrainsToNavWater.Value;
            }
            set
            {
                
                
                // Same pattern as the other boolean properties.
                if (value != m_DrainsToNavWater.Value)
                {
                    string v_string = value.ToString();
                   
                    string log = this.GetType().Name + ".DrainsToNavWater " + v_string;
                    
                    if (UndoVisible  == true)
                    {
                        m_DrainsToNavWater.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("DrainsToNavWater");
                    }
                    else
                    {
                        m_DrainsToNavWater.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("DrainsToNavWater");
                    }
                }
            }
        }

        public double PercentOfField
        {
            get
            {
                return m_PercentOfField.Value;
            }
            set
            {
                
                
                // Doubles are compared exactly, so 0.1 + 0.2 counts as a change from 0.3. NaN
                // never equals the stored value, so assigning NaN marks the object dirty every
                // time. No range is enforced, so values above 100 are stored too.
                if (value != m_PercentOfField.Value)
                {
                    string v_string = value.ToString();
                   
                    string log = this.GetType().Name + ".PercentOfField " + v_string;
                    
                    if (UndoVisible  == true)
                    {
                        m_PercentOfField.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("PercentOfField");
                    }
                    else
                    {
                        m_PercentOfField.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("PercentOfField");
                    }
                }
            }
        }

        public double Acres
        {
            get
            {
                return m_Acres.Value;
            }
            set
            {
                
                
                // Stored as given; negative values are not rejected.
                if (value != m_Acres.Value)
                {
                    string v_string = value.ToString();
                   
                    string log = this.GetType().Name + ".Acres " + v_string;
                    
                    if (UndoVisible  == true)
                    {
                        m_Acres.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Acres");
                    }
                    else
                    {
                        m_Acres.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Acres");
                    }
                }
            }
        }

        public double DistanceToField
        {
            get
            {
                return m_DistanceToField.Value;
            }
            set
            {
                
                
                // Same exact double comparison as PercentOfField.
                if (value != m_DistanceToField.Value)
                {
                    string v_string = value.ToString();
                   
                    string log = this.GetType().Name + ".DistanceToField " + v_string;
                    
                    if (UndoVisible  == true)
                    {
                        m_DistanceToField.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("DistanceToField");
                    }
                    else
                    {
                        m_DistanceToField.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("DistanceToField");
                    }
                }
            }
        }

        public int ConduitMask
        {
            get
            {
                return m_ConduitMask.Value;
            }
            set
            {
                
                
                // The whole int is compared and stored at once; no bits are checked or merged
                // here.
                if (value != m_ConduitMask.Value)
                {
                    string v_string = value.ToString();
                   
                    string log = this.GetType().Name + ".ConduitMask " + v_string;
                    
                    if (UndoVisible  == true)
                    {
                        m_ConduitMask.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("ConduitMask");
                    }
                    else
                    {
                        m_ConduitMask.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("ConduitMask");
                    }
                }
            }
        }

        public string ConduitName
        {
            get
            {
                return m_ConduitName.Value;
            }
            set
            {
                
                // Null is stored as empty text, as for the other string properties.
                if (value != m_ConduitName.Value)
                {
                    string v_string = (value ?? "").ToString();
                   
                    string log = this.GetType().Name + ".ConduitName " + v_string;
                    
                    if (UndoVisible  == true)
                    {
                        m_ConduitName.Value = v_string;
                        IsDirty = true;
                        OnPropertyChanged("ConduitName");
                    }
                    else
                    {
                        m_ConduitName.Value = v_string;
                        IsDirty = true;
                        OnPropertyChanged("ConduitName");
                    }
                }
            }
        }

        public string Notes
        {
            get
            {
                return m_Notes.Value;
            }
            set
            {
                
                // Same null-to-empty handling as the other string properties.
                if (value != m_Notes.Value)
                {
                    string v_string = (value ?? "").ToString();
                   
                    string log = this.GetType().Name + ".Notes " + v_string;
                    
                    if (UndoVisible  == true)
                    {
                        m_Notes.Value = v_string;
                        IsDirty = true;
                        OnPropertyChanged("Notes");
                    }
                    else
                    {
                        m_Notes.Value = v_string;
                        IsDirty = true;
                        OnPropertyChanged("Notes");
                    }
                }
            }
        }

        public string GeoFeature
        {
            get
            {
                return m_GeoFeature.Value;
            }
            set
            {
                
                // Kept as plain text; nothing here parses or checks its contents.
                if (value != m_GeoFeature.Value)
                {
                    string v_string = (value ?? "").ToString();
                   
                    string log = this.GetType().Name + ".GeoFeature " + v_string;
                    
                    if (UndoVisible  == true)
                    {
                        m_GeoFeature.Value = v_string;
                        IsDirty = true;
                        OnPropertyChanged("GeoFeature");
                    }
                    else
                    {
                        m_GeoFeature.Value = v_string;
                        IsDirty = true;
                        OnPropertyChanged("GeoFeature");
                    }
                }
            }
        }

        #region methods

        /// <summary>
        /// Replaces any null string property with empty text through the setters, so each
        /// replacement marks the object dirty and raises a notice. Non-null values, empty text
        /// included, stay as they are because the setters ignore unchanged values.
        /// </summary>
        public void Validate()
        {
        	if (SnapMapFarmID == null) { SnapMapFarmID = ""; }
			if (SnapMapFieldID == null) { SnapMapFieldID = ""; }
			if (ConduitName == null) { ConduitName = ""; }
			if (Notes == null) { Notes = ""; }
			if (Notes.Length == 0) { Notes = ""; }
			if (GeoFeature == null) { GeoFeature = ""; }
			if (GeoFeature.Length == 0) { GeoFeature = ""; }
        }

        /// <summary>
        /// Builds instances from data rows. Being private, it is reached from outside only through
        /// Reader.GetMapper.
        /// </summary>
        private class Mapper : global::DejaDAL.Abstract.MapperBase<mapRestrictions>
        {
            protected override mapRestrictions Map(IDataRecord record)
            {
                try
                {
                    // The parameterless constructor turns UndoVisible on and gives ID a random
                    // Guid before any column is read.
                    mapRestrictions _mapRestrictions= new mapRestrictions();
                    string v_string = null;
                    System.Guid v_guid;


                    try
                    {
                        // If reading the column throws, for instance because the row has no such
                        // column, the catch gives the row a fresh random ID instead.
                        v_string = record["ID"].ToString();
                    }
                    catch
                    {
                        v_guid = System.Guid.NewGuid();
                        v_string = v_guid.ToString();
                    }
                    // Text shorter than the 36 characters of a hyphenated Guid becomes Guid.Empty.
                    // This covers a database null, and also a 32-digit Guid written without
                    // hyphens, which therefore loads as empty.
                    if (v_string.Length < 36)
                    {
                        v_guid = System.Guid.Empty;
                        v_string = v_guid.ToString();
                    }
                    // Text that is long enough but fails to parse leaves ID at the constructor's
                    // random value. Short text, by contrast, overwrites it with Guid.Empty.
                    if (System.Guid.TryParse(v_string, out v_guid)){ _mapRestrictions.ID = v_guid; }

                    try
                    {
                        v_string = record["fieldID"].ToString();
                    }
                    catch
                    {
                        // Unlike ID, an unreadable fieldID column yields Guid.Empty rather than a
                        // new Guid.
                        v_guid = System.Guid.Empty;
                        v_string = v_guid.ToString();
                    }
                    if (v_string.Length < 36)
                    {
                        v_guid = System.Guid.Empty;
                        v_string = v_guid.ToString();
                    }
                    if (System.Guid.TryParse(v_string, out v_guid)){ _mapRestrictions.fieldID = v_guid; }

                    try
                    {
                        v_string = record["SnapMapFarmID"].ToString();
                    }
                    catch
                    {
                        // An unreadable column gives empty text. Values go through the setters,
                        // which also store null as empty text.
                        v_string = "";
                    }
                    _mapRestrictions.SnapMapFarmID = v_string;

                    try
                    {
                        v_string = record["SnapMapFieldID"].ToString();
                    }
                    catch
                    {
                        v_string = "";
                    }
                    _mapRestrictions.SnapMapFieldID = v_string;

                    try
                    {
                        v_string = record["IsActive"].ToString();
                    }
                    catch
                    {
                        // An unreadable column defaults to true, matching the field's initial
                        // value.
                        v_string = "true";
                    }
                    // Convert.ToBoolean accepts only "True" or "False" text, ignoring case and
                    // surrounding whitespace. Any other text throws FormatException, which the
                    // outer catch rethrows, so the whole row fails.
                    _mapRestrictions.IsActive = Convert.ToBoolean(v_string);

                    try
                    {
                        v_string = record["IsLocked"].ToString();
                    }
                    catch
                    {
                        // Defaults to false, the same as the field initialiser.
                        v_string = "false";
                    }
                    _mapRestrictions.IsLocked = Convert.ToBoolean(v_string);

                    try
                    {
                        v_string = record["HasChanged"].ToString();
                    }
                    catch
                    {
                        v_string = "true";
                    }
                    // An unreadable column defaults to true, as the field does.
                    _mapRestrictions.HasChanged = Convert.ToBoolean(v_string);

                    try
                    {
                        v_string = record["RestrictionCode"].ToString();
                    }
                    catch
                    {
                        v_string = "0";
                    }
                    // Convert.ToInt32 parses with the current culture. There is no empty-text
                    // substitution here as for the double columns, so any text that is not an
                    // integer throws and fails the row.
                    _mapRestrictions.RestrictionCode = Convert.ToInt32(v_string);

                    try
                    {
                        v_string = record["DrainsToNavWater"].ToString();
                    }
                    catch
                    {
                        v_string = "false";
                    }
                    _mapRestrictions.DrainsToNavWater = Convert.ToBoolean(v_string);

                    try
                    {
                        v_string = record["PercentOfField"].ToString();
                    }
                    catch
                    {
                        v_string = "0";
                    }
                    if (v_string == "") { v_string = "0"; }
                    // The value is turned into text and back with the current culture on both
                    // sides, so the decimal separator matches on the way in and out.
                    _mapRestrictions.PercentOfField = Convert.ToDouble(v_string);

                    try
                    {
                        v_string = record["Acres"].ToString();
                    }
                    catch
                    {
                        v_string = "0";
                    }
                    // Same empty-text fallback as PercentOfField.
                    if (v_string == "") { v_string = "0"; }
                    _mapRestrictions.Acres = Convert.ToDouble(v_string);

                    try
                    {
                        v_string = record["DistanceToField"].ToString();
                    }
                    catch
                    {
                        v_string = "0";
                    }
                    if (v_string == "") { v_string = "0"; }
                    // Same conversion path as the other double columns.
                    _mapRestrictions.DistanceToField = Convert.ToDouble(v_string);

                    try
                    {
                        v_string = record["ConduitMask"].ToString();
                    }
                    catch
                    {
                        v_string = "0";
                    }
                    // Same conversion rules as RestrictionCode: no empty-text fallback, and
                    // non-integer text throws.
                    _mapRestrictions.ConduitMask = Convert.ToInt32(v_string);

                    try
                    {
                        v_string = record["ConduitName"].ToString();
                    }
                    catch
                    {
                        v_string = "";
                    }
                    // An unreadable column leaves ConduitName as empty text.
                    _mapRestrictions.ConduitName = v_string;

                    try
                    {
                        v_string = record["Notes"].ToString();
                    }
                    catch
                    {
                        v_string = "";
                    }
                    // An unreadable Notes column gives empty text.
                    _mapRestrictions.Notes = v_string;

                    try
                    {
                        v_string = record["GeoFeature"].ToString();
                    }
                    catch
                    {
                        v_string = "";
                    }
                    // GeoFeature text is copied as read, with no parsing.
                    _mapRestrictions.GeoFeature = v_string;

                    // Every setter above set IsDirty, so it is cleared last to make a freshly
                    // loaded row count as unchanged; HasChanged keeps the value read from the row.
                    _mapRestrictions.IsDirty = false;

                    return _mapRestrictions;
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Reads every remaining row into a new list. Map receives the reader itself because an
            /// IDataReader exposes its current row as an IDataRecord. A row that throws ends the
            /// loop and the exception propagates, so rows mapped before it are not returned.
            /// </summary>
            public UndoRedoList<mapRestrictions> MapAll(IDataReader reader)
            {
                UndoRedoList<mapRestrictions> objs = new UndoRedoList<mapRestrictions>();
                while (reader.Read())
                {
                    try
                    {
                        objs.Add(Map(reader));
                    }
                    catch
                    {
                        throw;
                    }

                }
                return objs;
            }
        }
        
        public class Reader : SnapPlusReaderBase<mapRestrictions>
         {
             /// <summary>
             /// Supplies a new private Mapper on every call; this is how the reader base gets rows
             /// mapped to this type.
             /// </summary>
             protected override global::DejaDAL.Abstract.MapperBase<mapRestrictions> GetMapper()
             {
                 return new mapRestrictions.Mapper();
             }
             
             public Reader()
             {
                
             }
             /// <summary>
             /// After the base constructor runs, stores the given connection string in the
             /// inherited ConnectionString property.
             /// </summary>
             public Reader(string connectionString)
                 : base()
             {
                 this.ConnectionString = connectionString;
             }

         }
        
        /// <summary>
        /// Merges obj into the shared list. Returns true only when no entry shared its ID, so obj
        /// was appended as new; false when it matched at least one existing entry,
        /// whether it was then appended, copied in or used to trigger deletes.
        /// </summary>
        public bool AddToList(mapRestrictions obj, bool save)
        {
            // An entry matches when the ID agrees, so other restrictions of the same field are
            // not matches.
            List<mapRestrictions> lstObjs = DataAccess.Data.mapRestrictionsList.FindAll(f => f.ID.Equals(obj.ID));
            // count selects the branches below and the return value. It is taken before anything
            // is added, so appending obj does not change it.
            int count = lstObjs.Count;
            if (count == 0)
            {
                DataAccess.Data.mapRestrictionsList.Add(obj);
            }
            else
            {
                // Among the same-ID entries, this looks for one that also has obj's fieldID; that
                // entry is the one updated in place.
                int lstObjInd = lstObjs.FindIndex(f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID));
                // obj is appended as an extra entry with the same ID when no match has its
                // fieldID, when that entry is null, or when its ID is Guid.Empty. Since every
                // match shares obj's ID, an empty obj.ID always takes this branch.
                if ((lstObjInd < 0) || (lstObjs[lstObjInd] == null) || (lstObjs[lstObjInd].ID.Equals(Guid.Empty)))
                {
                    DataAccess.Data.mapRestrictionsList.Add(obj);
                }
                else
                {
                    mapRestrictions lstObj = lstObjs[lstObjInd];
                    // CopyTo is given the entry's own ID, so all of obj's values are copied across
                    // while the entry keeps its ID. The assignment only rebinds the local
                    // variable, because the list already holds the updated object.
                    lstObj = obj.CopyTo(lstObj.ID, lstObj);
                }
            }
            if (count > 0)
            {
                // Every match after the first in list order is passed to Delete, whichever one
                // took the copy; an appended obj is not among them. Example: entries A and B share
                // obj's ID and A has obj's fieldID. A is updated, B is deleted, the type is saved
                // and false is returned.
                for (var i = 1; i < count; ++i)
                {
                    DataAccess.Data.Delete(lstObjs[i]);
                }
                // This save follows the deletes whenever matches existed, whatever save says, so
                // with save true the type is saved twice.
                DataAccess.Data.Save(typeof(mapRestrictions), false);
            }
            if (save)
            {
                // Only in the new-ID case does this flag alone decide whether a save happens.
                DataAccess.Data.Save(typeof(mapRestrictions), false);
            }
            
            if (count == 0) { return true; }
            else { return false; }
        }

        /// <summary>
        /// Copies every property of this instance onto obj and returns obj, creating a new instance
        /// when obj is null. Each assignment goes through a setter, so obj is marked dirty and
        /// notified only for values that differ.
        /// </summary>
        public mapRestrictions CopyTo(Guid objID, mapRestrictions obj)
        {
            #region code
            if (obj == null)
            {
                obj = new mapRestrictions();
            }
            obj.ID = this.ID;
            obj.fieldID = this.fieldID;
            obj.SnapMapFarmID = this.SnapMapFarmID;
            obj.SnapMapFieldID = this.SnapMapFieldID;
            obj.IsActive = this.IsActive;
            obj.IsLocked = this.IsLocked;
            obj.HasChanged = this.HasChanged;
            obj.RestrictionCode = this.RestrictionCode;
            obj.DrainsToNavWater = this.DrainsToNavWater;
            obj.PercentOfField = this.PercentOfField;
            obj.Acres = this.Acres;
            obj.DistanceToField = this.DistanceToField;
            obj.ConduitMask = this.ConduitMask;
            obj.ConduitName = this.ConduitName;
            obj.Notes = this.Notes;
            obj.GeoFeature = this.GeoFeature;
            // ID is first copied from this instance and then replaced by objID unless objID is
            // Guid.Empty. For example, CopyTo(Guid.Empty, null) gives a new object with this
            // instance's ID and values, so it Equals this one.
            if (objID != Guid.Empty) { obj.ID = objID; }
            return obj;
            #endregion
        }

        #endregion

        #region equality
        
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter cannot be cast to mapRestrictions return false.
            if (GetType() != obj.GetType()) { return false; }
            // Compares all sixteen stored properties; IsDirty and UndoVisible are ignored, so a
            // loaded object and an edited copy with the same values compare equal. The exact type
            // check above makes an instance of a derived type unequal even with matching values.
            // Doubles are compared exactly, so a NaN value makes an object unequal even to itself.
            return 
            	 ID == ((mapRestrictions)obj).ID && 
            	 fieldID == ((mapRestrictions)obj).fieldID && 
            	 SnapMapFarmID == ((mapRestrictions)obj).SnapMapFarmID && 
            	 SnapMapFieldID == ((mapRestrictions)obj).SnapMapFieldID && 
            	 IsActive == ((mapRestrictions)obj).IsActive && 
            	 IsLocked == ((mapRestrictions)obj).IsLocked && 
            	 HasChanged == ((mapRestrictions)obj).HasChanged && 
            	 RestrictionCode == ((mapRestrictions)obj).RestrictionCode && 
            	 DrainsToNavWater == ((mapRestrictions)obj).DrainsToNavWater && 
            	 PercentOfField == ((mapRestrictions)obj).PercentOfField && 
            	 Acres == ((mapRestrictions)obj).Acres && 
            	 DistanceToField == ((mapRestrictions)obj).DistanceToField && 
            	 ConduitMask == ((mapRestrictions)obj).ConduitMask && 
            	 ConduitName == ((mapRestrictions)obj).ConduitName && 
            	 Notes == ((mapRestrictions)obj).Notes && 
            	 GeoFeature == ((mapRestrictions)obj).GeoFeature;
        }
        public override int GetHashCode()
        {
            // Equals also requires equal IDs, so equal objects always share a hash code. Changing
            // ID while the object is held in a hash-based collection changes its hash, so it may
            // no longer be found there.
            return ID.GetHashCode();
        }
        #endregion

    }

}
