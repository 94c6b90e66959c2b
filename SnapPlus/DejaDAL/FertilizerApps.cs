/*
 * Holds one fertilizer application record as a set of undoable property values, and moves such
 * records between data readers and the in-memory list DataAccess.Data.FertilizerAppsList. Each of
 * the 22 properties keeps its value in a named DejaVu.UndoRedo field. Its setter writes only when
 * the new value differs, then sets IsDirty and calls OnPropertyChanged with the property's name.
 * The nested Mapper builds an instance from one IDataRecord column by column, falls back to
 * defaults for missing or null columns and clears IsDirty last; MapAll repeats this for each
 * reader row, and Reader hands a Mapper to its base class. AddToList merges an instance into the
 * list by ID and fieldID, using CopyTo to overwrite a matching entry in place and deleting other
 * entries with the same ID before saving, while Equals compares all 22 properties and GetHashCode
 * uses ID alone.
 */
namespace SnapPlus.DejaDAL
{
    using System;

    /// <summary>
    /// OnPropertyChanged, which every property setter calls, is not declared in this class and is
    /// inherited through SnapPlusBase&lt;FertilizerApps&gt;.
    /// </summary>
    public class FertilizerApps : SnapPlusBase<FertilizerApps>
    {
        #region init---
        /// <summary>
        /// A plain bool rather than an UndoRedo field; property setters set it to true, and Map
        /// sets it back to false once a record has been read.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Each field wraps its value in a DejaVu.UndoRedo whose name string matches the property
        /// name its setter passes to OnPropertyChanged. A new instance gets a random ID here, which
        /// Map and CopyTo then overwrite through the ID setter.
        /// </summary>
        private DejaVu.UndoRedo<System.Guid> m_ID = new DejaVu.UndoRedo<System.Guid>("ID", System.Guid.NewGuid());
        /// <summary>
        /// new System.Guid() equals Guid.Empty, so farmID, fieldID and sourceID start empty; Map
        /// also uses Guid.Empty when these columns are missing or their text is too short to be a
        /// Guid.
        /// </summary>
        private DejaVu.UndoRedo<System.Guid> m_farmID = new DejaVu.UndoRedo<System.Guid>("farmID", new System.Guid());
        private DejaVu.UndoRedo<System.Guid> m_fieldID = new DejaVu.UndoRedo<System.Guid>("fieldID", new System.Guid());
        private DejaVu.UndoRedo<System.Guid> m_sourceID = new DejaVu.UndoRedo<System.Guid>("sourceID", new System.Guid());
        private DejaVu.UndoRedo<string> m_sourceName = new DejaVu.UndoRedo<string>("sourceName", "");
        private DejaVu.UndoRedo<int> m_CropYear = new DejaVu.UndoRedo<int>("CropYear", 0);
        private DejaVu.UndoRedo<int> m_SeasonCode = new DejaVu.UndoRedo<int>("SeasonCode", 0);
        /// <summary>
        /// Season starts as "Fall", the same value Validate restores for a null or empty Season and
        /// Map uses when the Season column is missing.
        /// </summary>
        private DejaVu.UndoRedo<string> m_Season = new DejaVu.UndoRedo<string>("Season", "Fall");
        private DejaVu.UndoRedo<int> m_TimingCode = new DejaVu.UndoRedo<int>("TimingCode", 0);
        private DejaVu.UndoRedo<bool> m_IsSolid = new DejaVu.UndoRedo<bool>("IsSolid", true);
        private DejaVu.UndoRedo<int> m_Incorp = new DejaVu.UndoRedo<int>("Incorp", 0);
        /// <summary>
        /// AcresCode starts at -1, not 0, and Map gives -1 both for a missing column and for a null
        /// value.
        /// </summary>
        private DejaVu.UndoRedo<int> m_AcresCode = new DejaVu.UndoRedo<int>("AcresCode", -1);
        private DejaVu.UndoRedo<double> m_Rate = new DejaVu.UndoRedo<double>("Rate", 0);
        private DejaVu.UndoRedo<string> m_RateUnits = new DejaVu.UndoRedo<string>("RateUnits", "");
        private DejaVu.UndoRedo<double> m_TotalApplied = new DejaVu.UndoRedo<double>("TotalApplied", 0);
        private DejaVu.UndoRedo<double> m_AppliedRate = new DejaVu.UndoRedo<double>("AppliedRate", 0);
        private DejaVu.UndoRedo<double> m_AppliedAcres = new DejaVu.UndoRedo<double>("AppliedAcres", 0);
        /// <summary>
        /// PercentOfField starts at 100; Map matches that only when the column is missing and
        /// stores 0 for a null value.
        /// </summary>
        private DejaVu.UndoRedo<double> m_PercentOfField = new DejaVu.UndoRedo<double>("PercentOfField", 100);
        private DejaVu.UndoRedo<string> m_appTime = new DejaVu.UndoRedo<string>("appTime", "");
        private DejaVu.UndoRedo<string> m_Notes = new DejaVu.UndoRedo<string>("Notes", "");
        /// <summary>
        /// IsActual starts false and IsActive true; Map uses the same values when those columns are
        /// missing.
        /// </summary>
        private DejaVu.UndoRedo<bool> m_IsActual = new DejaVu.UndoRedo<bool>("IsActual", false);
        private DejaVu.UndoRedo<bool> m_IsActive = new DejaVu.UndoRedo<bool>("IsActive", true);
        #endregion
        #region defaults---
        /// <summary>
        /// Class default constructor.
        /// </summary>
        public FertilizerApps() { _FertilizerApps(true); }
        /// <summary>
        /// Alternate constructor.
        /// </summary>
        /// <param name="type">Const type.</param>
        public FertilizerApps(bool type) { _FertilizerApps(type); }

        /// <summary>
        /// Common constructor.
        /// </summary>
        /// <param name="type">Const type.</param>
        private void _FertilizerApps(bool type)
        {
            // Runs after the field initializers, so the instance starts clean even though
            // m_isDirty is declared true.
            this.IsDirty = false;
            // The parameterless constructor passes true. Every property setter switches on
            // UndoVisible, but both of its cases store the value, set IsDirty and call
            // OnPropertyChanged, so the flag does not change what gets stored.
            this.UndoVisible = type;
        }
        #endregion
        #region behave---
        /// <summary>
        /// UndoVisible 
        ///   Used for storing Undo commands
        /// </summary>
        public bool UndoVisible { set; get; }
        /// <summary>
        /// Marks an object as dirty
        /// </summary>
        public bool IsDirty
        {
            // Plain assignment with no change check and no OnPropertyChanged call, so Map and the
            // constructors can clear the flag without raising events.
            set { m_isDirty = value; }
            get { return m_isDirty; }
        }
        #endregion
        #region attributes---
        /// <summary>
        /// ID Attribute.
        /// </summary>
        public System.Guid ID
        {
            set 
            {
                // A Guid equal to the current ID stops here, so reassigning the same ID neither
                // marks the object dirty nor raises a change event.
                if (value != m_ID.Value)
                {
                    // The Guid goes through its string form and back; Guid.ToString() gives the
                    // 36-character hyphenated form, which Guid.Parse turns back into the same
                    // value.
                    string new_value = value.ToString();
                    string log_msg = this.GetType().Name + ".ID " + new_value.ToString();
                    string g = new_value;
                    // flag is true only for Guid.Empty and decides which switch case matches;
                    // since both cases assign, an empty ID is stored just like any other.
                    bool flag = g == System.Guid.Empty.ToString();
                    switch (UndoVisible)
                    {
                        // Matches only when UndoVisible is true and the new ID is not empty; every
                        // other combination falls through to default.
                        case true when flag == false :
                            m_ID.Value = System.Guid.Parse(new_value);
                            IsDirty = true; 
                            OnPropertyChanged("ID");
                            break;
                        default:
                            m_ID.Value = System.Guid.Parse(new_value);
                            IsDirty = true; 
                            OnPropertyChanged("ID");
                            break;
                    }
                }
            }
            get { return m_ID.Value; }
        }
        /// <summary>
        /// farmID Attribute.
        /// </summary>
        public System.Guid farmID
        {
            set 
            {
                // Same path as ID: an unchanged Guid stops here, and any different Guid,
                // Guid.Empty included, is stored, marked dirty and reported as "farmID".
                if (value != m_farmID.Value)
                {
                    string new_value = value.ToString();
                    string log_msg = this.GetType().Name + ".farmID " + new_value.ToString();
                    string g = new_value;
                    bool flag = g == System.Guid.Empty.ToString();
                    switch (UndoVisible)
                    {
                        case true when flag == false :
                            m_farmID.Value = System.Guid.Parse(new_value);
                            IsDirty = true; 
                            OnPropertyChanged("farmID");
                            break;
                        default:
                            m_farmID.Value = System.Guid.Parse(new_value);
                            IsDirty = true; 
                            OnPropertyChanged("farmID");
                            break;
                    }
                }
            }
            get { return m_farmID.Value; }
        }
        /// <summary>
        /// fieldID Attribute.
        /// </summary>
        public System.Guid fieldID
        {
            set 
            {
                // fieldID is one of the two keys AddToList uses to pick which listed record with
                // the same ID gets updated, so changing it before AddToList changes which entry is
                // kept.
                if (value != m_fieldID.Value)
                {
                    string new_value = value.ToString();
                    string log_msg = this.GetType().Name + ".fieldID " + new_value.ToString();
                    string g = new_value;
                    bool flag = g == System.Guid.Empty.ToString();
                    switch (UndoVisible)
                    {
                        case true when flag == false :
                            m_fieldID.Value = System.Guid.Parse(new_value);
                            IsDirty = true; 
                            OnPropertyChanged("fieldID");
                            break;
                        default:
                            m_fieldID.Value = System.Guid.Parse(new_value);
                            IsDirty = true; 
                            OnPropertyChanged("fieldID");
                            break;
                    }
                }
            }
            get { return m_fieldID.Value; }
        }
        /// <summary>
        /// sourceID Attribute.
        /// </summary>
        public System.Guid sourceID
        {
            set 
            {
                // As with the other Guid properties, the string round trip and the flag leave the
                // stored sourceID equal to the assigned value.
                if (value != m_sourceID.Value)
                {
                    string new_value = value.ToString();
                    string log_msg = this.GetType().Name + ".sourceID " + new_value.ToString();
                    string g = new_value;
                    bool flag = g == System.Guid.Empty.ToString();
                    switch (UndoVisible)
                    {
                        case true when flag == false :
                            m_sourceID.Value = System.Guid.Parse(new_value);
                            IsDirty = true; 
                            OnPropertyChanged("sourceID");
                            break;
                        default:
                            m_sourceID.Value = System.Guid.Parse(new_value);
                            IsDirty = true; 
                            OnPropertyChanged("sourceID");
                            break;
                    }
                }
            }
            get { return m_sourceID.Value; }
        }
        /// <summary>
        /// sourceName Attribute.
        /// </summary>
        public string sourceName
        {
            set 
            {
                // The comparison sees the raw value before null is replaced: null differs from a
                // stored "", so assigning null to an empty sourceName still sets IsDirty and
                // raises the event, though the stored text stays "".
                if (value != m_sourceName.Value)
                {
                    // Null is stored as "", so a value written through this setter is never null.
                    string new_value = value ?? "";
                    string log_msg = this.GetType().Name + ".sourceName " + new_value.ToString();
                    switch (UndoVisible)
                    {
                        // case true and default run the same three steps, so UndoVisible has no
                        // effect on what is stored.
                        case true :
                            m_sourceName.Value = new_value;
                            IsDirty = true; 
                            OnPropertyChanged("sourceName");
                            break;
                        default:
                            m_sourceName.Value = new_value;
                            IsDirty = true; 
                            OnPropertyChanged("sourceName");
                            break;
                    }
                }
            }
            get { return m_sourceName.Value; }
        }
        /// <summary>
        /// CropYear Attribute.
        /// </summary>
        public int CropYear
        {
            set 
            {
                // Integer properties compare by value and take any int without a range check; Map
                // fills CropYear from its column, with 0 for a missing or null value.
                if (value != m_CropYear.Value)
                {
                    string log_msg = this.GetType().Name + ".CropYear " + value.ToString();
                    switch (UndoVisible)
                    {
                        case true :
                            m_CropYear.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("CropYear");
                            break;
                        default:
                            m_CropYear.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("CropYear");
                            break;
                    }
                }
            }
            get { return m_CropYear.Value; }
        }
        /// <summary>
        /// SeasonCode Attribute.
        /// </summary>
        public int SeasonCode
        {
            set 
            {
                // SeasonCode is stored independently of Season; neither setter updates the other.
                if (value != m_SeasonCode.Value)
                {
                    string log_msg = this.GetType().Name + ".SeasonCode " + value.ToString();
                    switch (UndoVisible)
                    {
                        case true :
                            m_SeasonCode.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("SeasonCode");
                            break;
                        default:
                            m_SeasonCode.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("SeasonCode");
                            break;
                    }
                }
            }
            get { return m_SeasonCode.Value; }
        }
        /// <summary>
        /// Season Attribute.
        /// </summary>
        public string Season
        {
            set 
            {
                // As with sourceName, null is compared before it is replaced, so assigning null to
                // an empty Season marks the object dirty without changing the stored text.
                if (value != m_Season.Value)
                {
                    // A null Season becomes "", not "Fall"; only Validate and the field
                    // initializer supply "Fall".
                    string new_value = value ?? "";
                    string log_msg = this.GetType().Name + ".Season " + new_value.ToString();
                    switch (UndoVisible)
                    {
                        case true :
                            m_Season.Value = new_value;
                            IsDirty = true; 
                            OnPropertyChanged("Season");
                            break;
                        default:
                            m_Season.Value = new_value;
                            IsDirty = true; 
                            OnPropertyChanged("Season");
                            break;
                    }
                }
            }
            get { return m_Season.Value; }
        }
        /// <summary>
        /// TimingCode Attribute.
        /// </summary>
        public int TimingCode
        {
            set 
            {
                // TimingCode takes any int; Map stores 0 when the column is missing or null.
                if (value != m_TimingCode.Value)
                {
                    string log_msg = this.GetType().Name + ".TimingCode " + value.ToString();
                    switch (UndoVisible)
                    {
                        case true :
                            m_TimingCode.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("TimingCode");
                            break;
                        default:
                            m_TimingCode.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("TimingCode");
                            break;
                    }
                }
            }
            get { return m_TimingCode.Value; }
        }
        /// <summary>
        /// IsSolid Attribute.
        /// </summary>
        public bool IsSolid
        {
            set 
            {
                // A bool can only differ by flipping, so each accepted assignment toggles the
                // stored value.
                if (value != m_IsSolid.Value)
                {
                    string log_msg = this.GetType().Name + ".IsSolid " + value.ToString();
                    switch (UndoVisible)
                    {
                        case true :
                            m_IsSolid.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("IsSolid");
                            break;
                        default:
                            m_IsSolid.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("IsSolid");
                            break;
                    }
                }
            }
            get { return m_IsSolid.Value; }
        }
        /// <summary>
        /// Incorp Attribute.
        /// </summary>
        public int Incorp
        {
            set 
            {
                // Incorp takes any int; Map stores 0 when the column is missing or null.
                if (value != m_Incorp.Value)
                {
                    string log_msg = this.GetType().Name + ".Incorp " + value.ToString();
                    switch (UndoVisible)
                    {
                        case true :
                            m_Incorp.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("Incorp");
                            break;
                        default:
                            m_Incorp.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("Incorp");
                            break;
                    }
                }
            }
            get { return m_Incorp.Value; }
        }
        /// <summary>
        /// AcresCode Attribute.
        /// </summary>
        public int AcresCode
        {
            set 
            {
                // -1 is both the field default and Map's value for a missing or null column, so
                // setting -1 on a fresh instance changes nothing.
                if (value != m_AcresCode.Value)
                {
                    string log_msg = this.GetType().Name + ".AcresCode " + value.ToString();
                    switch (UndoVisible)
                    {
                        case true :
                            m_AcresCode.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("AcresCode");
                            break;
                        default:
                            m_AcresCode.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("AcresCode");
                            break;
                    }
                }
            }
            get { return m_AcresCode.Value; }
        }
        /// <summary>
        /// Rate Attribute.
        /// </summary>
        public double Rate
        {
            set 
            {
                // Doubles are compared with !=, so assigning NaN always counts as a change,
                // because NaN never equals itself, while -0.0 equals a stored 0.0 and is not
                // stored.
                if (value != m_Rate.Value)
                {
                    string log_msg = this.GetType().Name + ".Rate " + value.ToString();
                    switch (UndoVisible)
                    {
                        case true :
                            m_Rate.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("Rate");
                            break;
                        default:
                            m_Rate.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("Rate");
                            break;
                    }
                }
            }
            get { return m_Rate.Value; }
        }
        /// <summary>
        /// RateUnits Attribute.
        /// </summary>
        public string RateUnits
        {
            set 
            {
                // RateUnits follows the same null rule as sourceName; Validate only replaces null
                // here, so an empty RateUnits stays empty.
                if (value != m_RateUnits.Value)
                {
                    string new_value = value ?? "";
                    string log_msg = this.GetType().Name + ".RateUnits " + new_value.ToString();
                    switch (UndoVisible)
                    {
                        case true :
                            m_RateUnits.Value = new_value;
                            IsDirty = true; 
                            OnPropertyChanged("RateUnits");
                            break;
                        default:
                            m_RateUnits.Value = new_value;
                            IsDirty = true; 
                            OnPropertyChanged("RateUnits");
                            break;
                    }
                }
            }
            get { return m_RateUnits.Value; }
        }
        /// <summary>
        /// TotalApplied Attribute.
        /// </summary>
        public double TotalApplied
        {
            set 
            {
                // TotalApplied is stored as given; nothing in this class derives it from Rate or
                // AppliedAcres or checks it against them.
                if (value != m_TotalApplied.Value)
                {
                    string log_msg = this.GetType().Name + ".TotalApplied " + value.ToString();
                    switch (UndoVisible)
                    {
                        case true :
                            m_TotalApplied.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("TotalApplied");
                            break;
                        default:
                            m_TotalApplied.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("TotalApplied");
                            break;
                    }
                }
            }
            get { return m_TotalApplied.Value; }
        }
        /// <summary>
        /// AppliedRate Attribute.
        /// </summary>
        public double AppliedRate
        {
            set 
            {
                // Same double comparison as Rate: NaN always passes the check, and a stored value
                // of 0.0 rejects -0.0.
                if (value != m_AppliedRate.Value)
                {
                    string log_msg = this.GetType().Name + ".AppliedRate " + value.ToString();
                    switch (UndoVisible)
                    {
                        case true :
                            m_AppliedRate.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("AppliedRate");
                            break;
                        default:
                            m_AppliedRate.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("AppliedRate");
                            break;
                    }
                }
            }
            get { return m_AppliedRate.Value; }
        }
        /// <summary>
        /// AppliedAcres Attribute.
        /// </summary>
        public double AppliedAcres
        {
            set 
            {
                // AppliedAcres is stored as given, negative values included; there is no range
                // check.
                if (value != m_AppliedAcres.Value)
                {
                    string log_msg = this.GetType().Name + ".AppliedAcres " + value.ToString();
                    switch (UndoVisible)
                    {
                        case true :
                            m_AppliedAcres.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("AppliedAcres");
                            break;
                        default:
                            m_AppliedAcres.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("AppliedAcres");
                            break;
                    }
                }
            }
            get { return m_AppliedAcres.Value; }
        }
        /// <summary>
        /// PercentOfField Attribute.
        /// </summary>
        public double PercentOfField
        {
            set 
            {
                // No range check: values below 0 or above 100 are stored as given.
                if (value != m_PercentOfField.Value)
                {
                    string log_msg = this.GetType().Name + ".PercentOfField " + value.ToString();
                    switch (UndoVisible)
                    {
                        case true :
                            m_PercentOfField.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("PercentOfField");
                            break;
                        default:
                            m_PercentOfField.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("PercentOfField");
                            break;
                    }
                }
            }
            get { return m_PercentOfField.Value; }
        }
        /// <summary>
        /// appTime Attribute.
        /// </summary>
        public string appTime
        {
            set 
            {
                // Null is compared before being replaced with "", so assigning null when appTime
                // is empty still marks the object dirty and raises the event.
                if (value != m_appTime.Value)
                {
                    string new_value = value ?? "";
                    string log_msg = this.GetType().Name + ".appTime " + new_value.ToString();
                    switch (UndoVisible)
                    {
                        case true :
                            m_appTime.Value = new_value;
                            IsDirty = true; 
                            OnPropertyChanged("appTime");
                            break;
                        default:
                            m_appTime.Value = new_value;
                            IsDirty = true; 
                            OnPropertyChanged("appTime");
                            break;
                    }
                }
            }
            get { return m_appTime.Value; }
        }
        /// <summary>
        /// Notes Attribute.
        /// </summary>
        public string Notes
        {
            set 
            {
                // Notes keeps empty text as it is; both this setter and Validate turn only null
                // into "".
                if (value != m_Notes.Value)
                {
                    string new_value = value ?? "";
                    string log_msg = this.GetType().Name + ".Notes " + new_value.ToString();
                    switch (UndoVisible)
                    {
                        case true :
                            m_Notes.Value = new_value;
                            IsDirty = true; 
                            OnPropertyChanged("Notes");
                            break;
                        default:
                            m_Notes.Value = new_value;
                            IsDirty = true; 
                            OnPropertyChanged("Notes");
                            break;
                    }
                }
            }
            get { return m_Notes.Value; }
        }
        /// <summary>
        /// IsActual Attribute.
        /// </summary>
        public bool IsActual
        {
            set 
            {
                // IsActual starts false, and each accepted assignment flips it.
                if (value != m_IsActual.Value)
                {
                    string log_msg = this.GetType().Name + ".IsActual " + value.ToString();
                    switch (UndoVisible)
                    {
                        case true :
                            m_IsActual.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("IsActual");
                            break;
                        default:
                            m_IsActual.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("IsActual");
                            break;
                    }
                }
            }
            get { return m_IsActual.Value; }
        }
        /// <summary>
        /// IsActive Attribute.
        /// </summary>
        public bool IsActive
        {
            set 
            {
                // IsActive starts true; Map reads it from the IsActive column and uses true when
                // that column is missing.
                if (value != m_IsActive.Value)
                {
                    string log_msg = this.GetType().Name + ".IsActive " + value.ToString();
                    switch (UndoVisible)
                    {
                        case true :
                            m_IsActive.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("IsActive");
                            break;
                        default:
                            m_IsActive.Value = value;
                            IsDirty = true; 
                            OnPropertyChanged("IsActive");
                            break;
                    }
                }
            }
            get { return m_IsActive.Value; }
        }
        #endregion
        #region operations---

        /// <summary>
        /// Validate data for creation.
        /// </summary>
        public void Validate()
        {
            // Each null check comes before the Length check on the same property, so Length is
            // only read on a non-null string. Assigning "" to an already empty string is stopped
            // by the setter's equality check and changes nothing.
            if (sourceName == null) { this.sourceName = ""; }
            if (sourceName.Length == 0) { this.sourceName = ""; }
            // A null or empty Season becomes "Fall"; an existing non-empty Season keeps its text.
            if (Season == null) { this.Season = "Fall"; }
            if (Season.Length == 0) { this.Season = "Fall"; }
            // RateUnits and Notes get only a null check, so an empty value stays empty.
            if (RateUnits == null) { this.RateUnits = ""; }
            // appTime gets both checks, but each one assigns "", so an empty appTime stays empty.
            if (appTime == null) { this.appTime = ""; }
            if (appTime.Length == 0) { this.appTime = ""; }
            if (Notes == null) { this.Notes = ""; }
        }
        /// <summary>
        /// Adds a FertilizerApps to a static collection, and calls Save if requested.
        /// Employs a guard clause to prevent accidental duplication.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="save">true to Save</param>
        /// <returns>true if added, false if an added object was updated.</returns>
        public bool AddToList(FertilizerApps obj, bool save)
        {
            // Find all objects matching obj that already existed in the file.
            var objList = DataAccess.Data.FertilizerAppsList
                .FindAll(new Predicate<FertilizerApps>(
                    f => f.ID.Equals(obj.ID)));

            // n counts every listed record that shares the ID with obj.
            int n = objList.Count;
            // n == 0 means no listed record has obj's ID, so obj is added; this is the only path
            // that returns true. Otherwise obj is matched on both ID and fieldID. With no such
            // match, or a match whose ID is Guid.Empty, obj is still appended, the method still
            // returns false, and the deletion step below still runs.
            if (n == 0)
            {
                // If not, then add it as new.
                DataAccess.Data.FertilizerAppsList.Add(obj);
            }
            else
            {
                // This object exists in the file.  Find the object in the file.
                int i = objList.FindIndex(new Predicate<FertilizerApps>(
                    f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID)));
                // Check that a matching object was found.
                if (i <= -1 || objList[i] == null || objList[i].ID.Equals(System.Guid.Empty))
                {
                    // This object is new, or it is unstable and will be rejected.  Just add it.
                    DataAccess.Data.FertilizerAppsList.Add(obj);
                }
                else
                {
                    // Copy the input object to the matching object in the file.
                    FertilizerApps FertilizerApps_i = objList[i];
                    // With a non-null target, CopyTo writes into that same instance and returns
                    // it, so the listed record is updated in place. Passing its own ID keeps its
                    // ID, and only properties whose values differ mark it dirty and raise events.
                    FertilizerApps_i = obj.CopyTo(FertilizerApps_i.ID, FertilizerApps_i);
                }
            }
            // remove any additional objects of the same ID from the list.
            if (n > 0)
            {
                // The object that was updated is kept, or the first object when none matched, and
                // will be represented in the FertilizerAppsList.
                int k = Math.Max(0, objList.FindIndex(new Predicate<FertilizerApps>(
                    f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID))));
                // k is the index of the record that was updated, or 0 when no record matched obj's
                // fieldID. Example: three listed records share obj's ID and the second also
                // matches its fieldID, so k = 1, records 0 and 2 are passed to
                // DataAccess.Data.Delete, and then Save runs.
                for (int i = 0; i < n; i++) { if (i != k) { DataAccess.Data.Delete(objList[i]); } }
                // Save, No USL.
                DataAccess.Data.Save(typeof(FertilizerApps), false);
            }
            // When the ID was already listed, Save has already run just above, so with save set to
            // true it runs a second time; with n == 0 and save false, nothing is saved.
            if (save)
            {
                // Save, No USL.
                DataAccess.Data.Save(typeof(FertilizerApps), false);
            }
            // return true if obj does not already exist, and false if it does.
            return n == 0;
        }
        /// <summary>
        /// Copies this instance of FertilizerApps to a new instance, replacing creation GUIDs with the given GUID.
        /// </summary>
        /// <param name="objID"></param>
        /// <returns>A reference to the created FertilizerApps instance.  The creation GUIDs match objID.</returns>
        public FertilizerApps CopyTo(System.Guid objID, FertilizerApps obj)
        {
            // A null target is replaced by a new instance from the parameterless constructor, with
            // UndoVisible true, IsDirty false and a random ID that the next line overwrites.
            if (obj == null) { obj = new FertilizerApps(); }

            // Each copy goes through the target's setters, so only values that differ mark the
            // target dirty and raise OnPropertyChanged; copying onto an equal object leaves its
            // IsDirty as it was.
            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.fieldID = this.fieldID;
            obj.sourceID = this.sourceID;
            obj.sourceName = this.sourceName;
            obj.CropYear = this.CropYear;
            obj.SeasonCode = this.SeasonCode;
            obj.Season = this.Season;
            obj.TimingCode = this.TimingCode;
            obj.IsSolid = this.IsSolid;
            obj.Incorp = this.Incorp;
            obj.AcresCode = this.AcresCode;
            obj.Rate = this.Rate;
            obj.RateUnits = this.RateUnits;
            obj.TotalApplied = this.TotalApplied;
            obj.AppliedRate = this.AppliedRate;
            obj.AppliedAcres = this.AppliedAcres;
            obj.PercentOfField = this.PercentOfField;
            obj.appTime = this.appTime;
            obj.Notes = this.Notes;
            obj.IsActual = this.IsActual;
            obj.IsActive = this.IsActive;
            
            // select from GUID parameter
            if (!objID.Equals(System.Guid.Empty)) { obj.ID = objID; }
            
            // Returns the target, which is the same reference passed in when it was non-null.
            // Example: CopyTo(Guid.Empty, null) gives a new object carrying this.ID, while
            // CopyTo(g, x) with a non-empty g leaves x with ID g and every other property taken
            // from this.
            return obj;
        }
        /// <summary>
        /// compares all fields/properties with the type supplied, if any field or property
        /// comparison of the two objects fails false is returned, else returns true if all succeed.
        /// </summary>
        /// <param name="obj">Item of type to compare to</param>
        /// <returns></returns>
        public override bool Equals(Object obj)
        {
            // Check for null values and compare run-time types.
            if (obj == null || GetType() != obj.GetType()) { return false; }
            // return true or false based on member comparisons.
            return this.ID == ((FertilizerApps)obj).ID &&
                this.farmID == ((FertilizerApps)obj).farmID &&
                this.fieldID == ((FertilizerApps)obj).fieldID &&
                this.sourceID == ((FertilizerApps)obj).sourceID &&
                this.sourceName == ((FertilizerApps)obj).sourceName &&
                this.CropYear == ((FertilizerApps)obj).CropYear &&
                this.SeasonCode == ((FertilizerApps)obj).SeasonCode &&
                this.Season == ((FertilizerApps)obj).Season &&
                this.TimingCode == ((FertilizerApps)obj).TimingCode &&
                this.IsSolid == ((FertilizerApps)obj).IsSolid &&
                this.Incorp == ((FertilizerApps)obj).Incorp &&
                this.AcresCode == ((FertilizerApps)obj).AcresCode &&
                this.Rate == ((FertilizerApps)obj).Rate &&
                this.RateUnits == ((FertilizerApps)obj).RateUnits &&
                this.TotalApplied == ((FertilizerApps)obj).TotalApplied &&
                this.AppliedRate == ((FertilizerApps)obj).AppliedRate &&
                this.AppliedAcres == ((FertilizerApps)obj).AppliedAcres &&
                this.PercentOfField == ((FertilizerApps)obj).PercentOfField &&
                this.appTime == ((FertilizerApps)obj).appTime &&
                this.Notes == ((FertilizerApps)obj).Notes &&
                this.IsActual == ((FertilizerApps)obj).IsActual &&
                this.IsActive == ((FertilizerApps)obj).IsActive;
        }
        /// <summary>
        /// Overrides Object.GetHashCode().
        /// </summary>
        public override int GetHashCode()
        {
            // Equals requires the exact runtime type and compares all 22 properties with ==, so a
            // NaN in any double property makes an instance unequal even to itself. Hashing ID
            // alone keeps equal objects on equal hash codes; since ID has a public setter,
            // changing it while the instance sits in a hash-based collection changes its hash.
            return this.ID.GetHashCode();
        }
        #endregion
        #region DataReader
        /// <summary>
        /// Mapper Class.
        /// </summary>
        /// <description>
        /// This mapper class supplies the Map and MapAll functions used by the reader
        /// to build FertilizerApps objects from data records.
        /// </description>
        class Mapper : global::DejaDAL.Abstract.MapperBase<FertilizerApps>
        {
            /// <summary>
            /// Maps a single object from the current record of record.
            /// </summary>
            ///<param name="record">An IDataRecord object.</param>
            protected override FertilizerApps Map(System.Data.IDataRecord record)
            {
                // Each column is read inside its own try, so an exception from the record's
                // indexer, such as for a column the record lacks, falls back to a default.
                // Exceptions from the conversions are not caught per column; they leave Map
                // through the outer catch, which rethrows them.
                try
                {
                    // Create an instance of FertilizerApps
                    FertilizerApps FertilizerApps_out = new FertilizerApps();
                    //primary key is a Guid attribute 
                    System.Guid tmp;
                    string tmpstr = null;
                    // A missing ID column gets a fresh random Guid string, while a database null,
                    // read as "", is shorter than 36 characters and becomes Guid.Empty.
                    try { tmpstr = record["ID"].ToString(); } catch { tmpstr = System.Guid.NewGuid().ToString(); }
                    if (tmpstr.Length < 36) { tmpstr = System.Guid.Empty.ToString(); }
                    // Text of 36 or more characters that fails TryParse leaves ID at the random
                    // value from the field initializer.
                    if (System.Guid.TryParse(tmpstr, out tmp)) { FertilizerApps_out.ID = tmp; }
                    //foreign key is a Guid property 
                    try { tmpstr = record["farmID"].ToString(); } catch { tmpstr = System.Guid.Empty.ToString(); }
                    if (tmpstr.Length < 36) { tmpstr = System.Guid.Empty.ToString(); }
                    // For foreign keys, a missing column and short text both give Guid.Empty;
                    // unparsable longer text leaves the value at its initial Guid.Empty.
                    if (System.Guid.TryParse(tmpstr, out tmp)) { FertilizerApps_out.farmID = tmp; }
                    //foreign key is a Guid attribute 
                    try { tmpstr = record["fieldID"].ToString(); } catch { tmpstr = System.Guid.Empty.ToString(); }
                    if (tmpstr.Length < 36) { tmpstr = System.Guid.Empty.ToString(); }
                    if (System.Guid.TryParse(tmpstr, out tmp)) { FertilizerApps_out.fieldID = tmp; }
                    // sourceID uses the same fallbacks as farmID and fieldID.
                    try { tmpstr = record["sourceID"].ToString(); } catch { tmpstr = System.Guid.Empty.ToString(); }
                    if (tmpstr.Length < 36) { tmpstr = System.Guid.Empty.ToString(); }
                    if (System.Guid.TryParse(tmpstr, out tmp)) { FertilizerApps_out.sourceID = tmp; }
                    //description is a string attribute
                    try { tmpstr = record["sourceName"].ToString(); } catch { tmpstr = ""; }
                    // String columns are stored as read, with a null value stored as ""; Map
                    // applies none of Validate's replacements.
                    FertilizerApps_out.sourceName = tmpstr;
                    //element is an int attribute
                    try { tmpstr = record["CropYear"].ToString(); } catch { tmpstr = "0"; }
                    // A database null reads as "", which is read as 0.
                    if (tmpstr == "") { tmpstr = "0"; }
                    // Convert.ToInt32 throws on text that is not an integer or is out of range,
                    // and that exception ends Map.
                    FertilizerApps_out.CropYear = Convert.ToInt32(tmpstr);
                    // SeasonCode follows the CropYear pattern: 0 for a missing or a null value.
                    try { tmpstr = record["SeasonCode"].ToString(); } catch { tmpstr = "0"; }
                    if (tmpstr == "") { tmpstr = "0"; }
                    FertilizerApps_out.SeasonCode = Convert.ToInt32(tmpstr);
                    //description is a string attribute
                    try { tmpstr = record["Season"].ToString(); } catch { tmpstr = "Fall"; }
                    // "Fall" is used only for a missing column; a null value stores an empty
                    // Season.
                    FertilizerApps_out.Season = tmpstr;
                    //element is an int attribute
                    try { tmpstr = record["TimingCode"].ToString(); } catch { tmpstr = "0"; }
                    if (tmpstr == "") { tmpstr = "0"; }
                    FertilizerApps_out.TimingCode = Convert.ToInt32(tmpstr);
                    //element is a bool attribute
                    try { tmpstr = record["IsSolid"].ToString(); } catch { tmpstr = "true"; }
                    // Booleans get no substitute for empty text. Convert.ToBoolean accepts only
                    // "True" or "False" in any case, so a null value, read as "", throws and ends
                    // Map.
                    FertilizerApps_out.IsSolid = Convert.ToBoolean(tmpstr);
                    //element is an int attribute
                    try { tmpstr = record["Incorp"].ToString(); } catch { tmpstr = "0"; }
                    if (tmpstr == "") { tmpstr = "0"; }
                    FertilizerApps_out.Incorp = Convert.ToInt32(tmpstr);
                    //element is an int attribute
                    try { tmpstr = record["AcresCode"].ToString(); } catch { tmpstr = "-1"; }
                    if (tmpstr == "") { tmpstr = "-1"; }
                    // AcresCode gets -1 for both a missing and a null value, matching its field
                    // default.
                    FertilizerApps_out.AcresCode = Convert.ToInt32(tmpstr);
                    //element is a double attribute
                    try { tmpstr = record["Rate"].ToString(); } catch { tmpstr = "0"; }
                    if (tmpstr == "") { tmpstr = "0"; }
                    FertilizerApps_out.Rate = Convert.ToDouble(tmpstr);
                    //description is a string attribute
                    try { tmpstr = record["RateUnits"].ToString(); } catch { tmpstr = ""; }
                    FertilizerApps_out.RateUnits = tmpstr;
                    //element is a double attribute
                    try { tmpstr = record["TotalApplied"].ToString(); } catch { tmpstr = "0"; }
                    // TotalApplied, AppliedRate and AppliedAcres each use 0 for both a missing and
                    // a null value.
                    if (tmpstr == "") { tmpstr = "0"; }
                    FertilizerApps_out.TotalApplied = Convert.ToDouble(tmpstr);
                    //element is a double attribute
                    try { tmpstr = record["AppliedRate"].ToString(); } catch { tmpstr = "0"; }
                    if (tmpstr == "") { tmpstr = "0"; }
                    FertilizerApps_out.AppliedRate = Convert.ToDouble(tmpstr);
                    //element is a double attribute
                    try { tmpstr = record["AppliedAcres"].ToString(); } catch { tmpstr = "0"; }
                    if (tmpstr == "") { tmpstr = "0"; }
                    FertilizerApps_out.AppliedAcres = Convert.ToDouble(tmpstr);
                    //element is a double attribute
                    try { tmpstr = record["PercentOfField"].ToString(); } catch { tmpstr = "100"; }
                    // A missing column gives 100, matching the field default, but a null value
                    // gives 0.
                    if (tmpstr == "") { tmpstr = "0"; }
                    FertilizerApps_out.PercentOfField = Convert.ToDouble(tmpstr);
                    //description is a string attribute
                    try { tmpstr = record["appTime"].ToString(); } catch { tmpstr = ""; }
                    // appTime and Notes fall back to "" whether the column is missing or null, so
                    // both cases end the same.
                    FertilizerApps_out.appTime = tmpstr;
                    //description is a string attribute
                    try { tmpstr = record["Notes"].ToString(); } catch { tmpstr = ""; }
                    FertilizerApps_out.Notes = tmpstr;
                    //element is a bool attribute
                    try { tmpstr = record["IsActual"].ToString(); } catch { tmpstr = "false"; }
                    // IsActual uses "false" when missing; as with the other bool columns, a null
                    // value throws.
                    FertilizerApps_out.IsActual = Convert.ToBoolean(tmpstr);
                    //element is a bool attribute
                    try { tmpstr = record["IsActive"].ToString(); } catch { tmpstr = "true"; }
                    // Every setter above marked the new instance dirty, so IsDirty is cleared
                    // right after this last one and a freshly read record counts as unchanged.
                    FertilizerApps_out.IsActive = Convert.ToBoolean(tmpstr);
                    // must reset the IsDirty flag
                    FertilizerApps_out.IsDirty = false;
                    // return the new object
                    return FertilizerApps_out;
                }
                catch
                {
                    // if anything fails
                    throw;
                }
            }
            /// <summary>
            /// Maps all FertilizerApps to a generic list.
            /// </summary>
            ///<param name="reader">An IDataReader.</param>
            public DejaVu.Collections.Generic.UndoRedoList<FertilizerApps> MapAll(System.Data.IDataReader reader)
            {
                // Create an instance of a generic list.
                DejaVu.Collections.Generic.UndoRedoList<FertilizerApps> objList =
                    new DejaVu.Collections.Generic.UndoRedoList<FertilizerApps>();
                // for each record
                while (reader.Read())
                {
                    // A failing record stops the loop; the exception leaves MapAll, and the
                    // records mapped so far are not returned. The cast always holds because
                    // IDataReader extends IDataRecord.
                    try
                    {
                        // map, and copy the item to the output list
                        objList.Add(Map((System.Data.IDataRecord)reader));
                    }
                    catch
                    {
                        // if anything fails
                        throw;
                    }
                }
                // return the new objects
                return objList;
            }
        }
        /// <summary>
        /// Reader Class.
        /// </summary>
        /// <description>
        /// This class accesses data and loads it into an instance, a collection, or a pointer.
        /// </description> 
        public class Reader : SnapPlusReaderBase<FertilizerApps>
        {
            #region construct
            /// <summary>
            /// Gets a mapper to return to the base class
            /// </summary>
            protected override global::DejaDAL.Abstract.MapperBase<FertilizerApps> GetMapper()
            {
                // Returns a new Mapper on each call; Mapper is private to FertilizerApps, so code
                // outside this class reaches it only through this override.
                return new Mapper();
            }
			/// <summary>
			/// The parameterless form leaves ConnectionString unset here.
			/// </summary>
			public Reader() { }
			/// <summary>
			/// Stores the given connection string in the inherited ConnectionString property.
			/// </summary>
			public Reader(string connectionString) { ConnectionString = connectionString; }
            #endregion
        }
        #endregion
    }
}
