/*
 * Models one log record of field, source, application amount, season and condition values. Each
 * value sits in a DejaVu UndoRedo wrapper behind a property whose setter acts only on a changed
 * value, then marks the entity dirty and raises OnPropertyChanged with the property name. The
 * nested Mapper builds one entity per data record, substituting defaults when a column lookup
 * throws, and the nested Reader supplies that Mapper to its base reader. AddToList merges an
 * entity into DataAccess.Data.NutrientDailyLogList by ID, overwriting a matching entry through
 * CopyTo and deleting the other matches. Validate restores null or empty strings to the field
 * defaults, Equals compares all stored values, and GetHashCode uses only ID.
 */
namespace SnapPlus.DejaDAL
{
    #region Using...
    using System;
    using System.Collections.Generic;
    using System.Data;
    
    using DejaVu;
    using DejaVu.Collections.Generic;
    
    using global::DejaDAL.Abstract;
    #endregion

    // ***********************************************************************
    // Class: NutrientDailyLog
    // ***********************************************************************
    #region NutrientDailyLog - class
    /// <summary>
    /// The NutrientDailyLog - SnapPlus DAL Entity.
    /// </summary>
    public class NutrientDailyLog: SnapPlus.DejaDAL.SnapPlusBase<NutrientDailyLog> 
    {
        #region Members / Properties

        /// <summary>
        /// Starts true, but both constructors run _NutrientDailyLog, which sets it to false, so a
        /// new instance begins clean. Every property setter that stores a changed value sets it
        /// back to true, and the Mapper clears it after loading a row.
        /// </summary>
        private bool m_isDirty = true;
				
		/// <summary>
		/// Each instance gets a fresh Guid as its ID, so entities made with the constructor differ
		/// by ID until ID is assigned; the Mapper and CopyTo replace it with a stored or copied
		/// value.
		/// </summary>
		private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
		
		/// <summary>
		/// Guid-valued references default to Guid.Empty; the Mapper falls back to the same value
		/// when a column lookup throws or its text is shorter than 36 characters.
		/// </summary>
		private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", Guid.Empty);
		
		private UndoRedo<Guid> m_fieldID = new UndoRedo<Guid>("fieldID", Guid.Empty);
		
		/// <summary>
		/// String fields start as empty strings rather than null, and the string setters turn an
		/// assigned null into an empty string.
		/// </summary>
		private UndoRedo<string> m_fieldName = new UndoRedo<string>("fieldName", "");
		
		private UndoRedo<double> m_fieldAcres = new UndoRedo<double>("fieldAcres", 0.0);
		
		private UndoRedo<Guid> m_sourceID = new UndoRedo<Guid>("sourceID", Guid.Empty);
		
		private UndoRedo<string> m_sourceName = new UndoRedo<string>("sourceName", "");
		
		private UndoRedo<string> m_sourceClass = new UndoRedo<string>("sourceClass", "");
		
		private UndoRedo<string> m_sourceType = new UndoRedo<string>("sourceType", "");
		
		private UndoRedo<Guid> m_plannedAppID = new UndoRedo<Guid>("plannedAppID", Guid.Empty);
		
		/// <summary>
		/// CropYear defaults to 0 and AcresCode to -1; the Mapper uses the same literals as
		/// fallbacks when the column lookup throws, so a missing column loads the same value a new
		/// entity has.
		/// </summary>
		private UndoRedo<int> m_CropYear = new UndoRedo<int>("CropYear", 0);
		
		private UndoRedo<int> m_AcresCode = new UndoRedo<int>("AcresCode", -1);
		
		private UndoRedo<double> m_AcresApplied = new UndoRedo<double>("AcresApplied", 0.0);
		
		/// <summary>
		/// PercentOfField starts at 100.0, the only non-zero numeric default apart from AcresCode.
		/// </summary>
		private UndoRedo<double> m_PercentOfField = new UndoRedo<double>("PercentOfField", 100.0);
		
		private UndoRedo<double> m_SpreaderVolume = new UndoRedo<double>("SpreaderVolume", 0.0);
		
		private UndoRedo<double> m_NumberOfLoads = new UndoRedo<double>("NumberOfLoads", 0.0);
		
		private UndoRedo<double> m_Rate = new UndoRedo<double>("Rate", 0.0);
		
		private UndoRedo<int> m_SeasonCode = new UndoRedo<int>("SeasonCode", 0);
		
		/// <summary>
		/// Season, AppDate, SoilConditions and Application start with non-empty literals, and
		/// Validate and the Mapper repeat the same literals, so a change to one of these defaults
		/// has to be made in all three places to stay consistent.
		/// </summary>
		private UndoRedo<string> m_Season = new UndoRedo<string>("Season", "Fall");
		
		private UndoRedo<string> m_AppDate = new UndoRedo<string>("AppDate", "1980-01-01");
		
		private UndoRedo<string> m_DriverName = new UndoRedo<string>("DriverName", "");
		
		private UndoRedo<string> m_SoilConditions = new UndoRedo<string>("SoilConditions", "saturated");
		
		private UndoRedo<int> m_ConditionsCode = new UndoRedo<int>("ConditionsCode", 0);
		
		private UndoRedo<string> m_Weather = new UndoRedo<string>("Weather", "");
		
		private UndoRedo<string> m_Application = new UndoRedo<string>("Application", "Surface");
		
		private UndoRedo<int> m_IncorpCode = new UndoRedo<int>("IncorpCode", 0);
		
		/// <summary>
		/// Nitrification defaults to false, matching the Mapper's fallback text for a failed
		/// lookup.
		/// </summary>
		private UndoRedo<bool> m_Nitrification = new UndoRedo<bool>("Nitrification", false);
		
		private UndoRedo<string> m_Notes = new UndoRedo<string>("Notes", "");
		
        /// <summary>
        /// Gets or sets a value indicating whether [undo redo].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [undo redo]; otherwise, <c>false</c>.
        /// </value>
        public bool UndoVisible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is dirty.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is dirty; otherwise, <c>false</c>.
        /// </value>
        public bool IsDirty
        {
            // A plain flag: reading or setting it raises no change notification.
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>
        /// The ID.
        /// </value>
        public Guid ID
        {
            // The getter returns whatever the UndoRedo wrapper currently holds.
            get { return m_ID.Value; }
            set
            {
                // Assigning the value already held does nothing: IsDirty is left alone and no
                // notification is raised. For example, setting ID to its current Guid leaves a
                // clean entity clean.
                if (value != m_ID.Value)
                {
                    // The Guid is turned into its string form and parsed back below, which gives
                    // the same Guid value that was passed in.
                    string strVal = value.ToString();
                    string prop = GetType().Name + ".ID " + strVal;

                    // Whichever branch runs, the wrapper gets the new value, IsDirty becomes true
                    // and OnPropertyChanged receives the property name, in that order, so
                    // listeners already see the new value and the dirty flag when they are
                    // notified.
                    if (UndoVisible && strVal != Guid.Empty.ToString())
                    {
                        m_ID.Value = Guid.Parse(strVal);
                        IsDirty = true;
                        // This literal is the only thing that names the changed property to
                        // listeners, so it has to match the property name; renaming the property
                        // means changing this string too.
                        OnPropertyChanged("ID");
                    }
                    else
                    {
                        m_ID.Value = Guid.Parse(strVal);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the farmID.
        /// </summary>
        /// <value>
        /// The farmID.
        /// </value>
        public Guid farmID
        {
            get { return m_farmID.Value; }
            set
            {
                if (value != m_farmID.Value)
                {
                    string strVal = value.ToString();
                    string prop = GetType().Name + ".farmID " + strVal;

                    if (UndoVisible && strVal != Guid.Empty.ToString())
                    {
                        m_farmID.Value = Guid.Parse(strVal);
                        IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                    else
                    {
                        m_farmID.Value = Guid.Parse(strVal);
                        IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the fieldID.
        /// </summary>
        /// <value>
        /// The fieldID.
        /// </value>
        public Guid fieldID
        {
            get { return m_fieldID.Value; }
            set
            {
                if (value != m_fieldID.Value)
                {
                    string strVal = value.ToString();
                    string prop = GetType().Name + ".fieldID " + strVal;

                    if (UndoVisible && strVal != Guid.Empty.ToString())
                    {
                        m_fieldID.Value = Guid.Parse(strVal);
                        IsDirty = true;
                        OnPropertyChanged("fieldID");
                    }
                    else
                    {
                        m_fieldID.Value = Guid.Parse(strVal);
                        IsDirty = true;
                        OnPropertyChanged("fieldID");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the fieldName.
        /// </summary>
        /// <value>
        /// The fieldName.
        /// </value>
        public string fieldName
        {
            get { return m_fieldName.Value; }
            set
            {
                // The comparison runs before null is replaced, so assigning null while the field
                // holds text counts as a change and stores an empty string; the getter then
                // returns an empty string rather than null.
                if (value != m_fieldName.Value)
                {
                    string strVal = value ?? ""; 
                    string prop = GetType().Name + ".fieldName " + strVal;

                    if (UndoVisible)
                    {
                        m_fieldName.Value = strVal;
                        IsDirty = true;
                        OnPropertyChanged("fieldName");
                    }
                    else
                    {
                        m_fieldName.Value = strVal;
                        IsDirty = true;
                        OnPropertyChanged("fieldName");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the fieldAcres.
        /// </summary>
        /// <value>
        /// The fieldAcres.
        /// </value>
        public double fieldAcres
        {
            get { return m_fieldAcres.Value; }
            set
            {
                // Doubles are compared exactly, so a value differing only in its last bit still
                // counts as a change; NaN never equals itself, so assigning NaN again is treated
                // as a change each time.
                if (value != m_fieldAcres.Value)
                {
                    string prop = GetType().Name + ".fieldAcres " + value.ToString();

                    if (UndoVisible)
                    {
                        m_fieldAcres.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("fieldAcres");
                    }
                    else
                    {
                        m_fieldAcres.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("fieldAcres");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the sourceID.
        /// </summary>
        /// <value>
        /// The sourceID.
        /// </value>
        public Guid sourceID
        {
            get { return m_sourceID.Value; }
            set
            {
                if (value != m_sourceID.Value)
                {
                    string strVal = value.ToString();
                    string prop = GetType().Name + ".sourceID " + strVal;

                    if (UndoVisible && strVal != Guid.Empty.ToString())
                    {
                        m_sourceID.Value = Guid.Parse(strVal);
                        IsDirty = true;
                        OnPropertyChanged("sourceID");
                    }
                    else
                    {
                        m_sourceID.Value = Guid.Parse(strVal);
                        IsDirty = true;
                        OnPropertyChanged("sourceID");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the sourceName.
        /// </summary>
        /// <value>
        /// The sourceName.
        /// </value>
        public string sourceName
        {
            get { return m_sourceName.Value; }
            set
            {
                if (value != m_sourceName.Value)
                {
                    string strVal = value ?? ""; 
                    string prop = GetType().Name + ".sourceName " + strVal;

                    if (UndoVisible)
                    {
                        m_sourceName.Value = strVal;
                        IsDirty = true;
                        OnPropertyChanged("sourceName");
                    }
                    else
                    {
                        m_sourceName.Value = strVal;
                        IsDirty = true;
                        OnPropertyChanged("sourceName");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the sourceClass.
        /// </summary>
        /// <value>
        /// The sourceClass.
        /// </value>
        public string sourceClass
        {
            get { return m_sourceClass.Value; }
            set
            {
                if (value != m_sourceClass.Value)
                {
                    string strVal = value ?? ""; 
                    string prop = GetType().Name + ".sourceClass " + strVal;

                    if (UndoVisible)
                    {
                        m_sourceClass.Value = strVal;
                        IsDirty = true;
                        OnPropertyChanged("sourceClass");
                    }
                    else
                    {
                        m_sourceClass.Value = strVal;
                        IsDirty = true;
                        OnPropertyChanged("sourceClass");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the sourceType.
        /// </summary>
        /// <value>
        /// The sourceType.
        /// </value>
        public string sourceType
        {
            get { return m_sourceType.Value; }
            set
            {
                if (value != m_sourceType.Value)
                {
                    string strVal = value ?? ""; 
                    string prop = GetType().Name + ".sourceType " + strVal;

                    if (UndoVisible)
                    {
                        m_sourceType.Value = strVal;
                        IsDirty = true;
                        OnPropertyChanged("sourceType");
                    }
                    else
                    {
                        m_sourceType.Value = strVal;
                        IsDirty = true;
                        OnPropertyChanged("sourceType");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the plannedAppID.
        /// </summary>
        /// <value>
        /// The plannedAppID.
        /// </value>
        public Guid plannedAppID
        {
            get { return m_plannedAppID.Value; }
            set
            {
                if (value != m_plannedAppID.Value)
                {
                    string strVal = value.ToString();
                    string prop = GetType().Name + ".plannedAppID " + strVal;

                    if (UndoVisible && strVal != Guid.Empty.ToString())
                    {
                        m_plannedAppID.Value = Guid.Parse(strVal);
                        IsDirty = true;
                        OnPropertyChanged("plannedAppID");
                    }
                    else
                    {
                        m_plannedAppID.Value = Guid.Parse(strVal);
                        IsDirty = true;
                        OnPropertyChanged("plannedAppID");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the CropYear.
        /// </summary>
        /// <value>
        /// The CropYear.
        /// </value>
        public int CropYear
        {
            get { return m_CropYear.Value; }
            set
            {
                // Integer values are stored as given with no range check, so any int, negative
                // ones included, is accepted.
                if (value != m_CropYear.Value)
                {
                    string prop = GetType().Name + ".CropYear " + value.ToString();

                    if (UndoVisible)
                    {
                        m_CropYear.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CropYear");
                    }
                    else
                    {
                        m_CropYear.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CropYear");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the AcresCode.
        /// </summary>
        /// <value>
        /// The AcresCode.
        /// </value>
        public int AcresCode
        {
            get { return m_AcresCode.Value; }
            set
            {
                if (value != m_AcresCode.Value)
                {
                    string prop = GetType().Name + ".AcresCode " + value.ToString();

                    if (UndoVisible)
                    {
                        m_AcresCode.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AcresCode");
                    }
                    else
                    {
                        m_AcresCode.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AcresCode");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the AcresApplied.
        /// </summary>
        /// <value>
        /// The AcresApplied.
        /// </value>
        public double AcresApplied
        {
            get { return m_AcresApplied.Value; }
            set
            {
                if (value != m_AcresApplied.Value)
                {
                    string prop = GetType().Name + ".AcresApplied " + value.ToString();

                    if (UndoVisible)
                    {
                        m_AcresApplied.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AcresApplied");
                    }
                    else
                    {
                        m_AcresApplied.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AcresApplied");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the PercentOfField.
        /// </summary>
        /// <value>
        /// The PercentOfField.
        /// </value>
        public double PercentOfField
        {
            get { return m_PercentOfField.Value; }
            set
            {
                // PercentOfField is stored as given; nothing in this setter keeps it within 0 to
                // 100.
                if (value != m_PercentOfField.Value)
                {
                    string prop = GetType().Name + ".PercentOfField " + value.ToString();

                    if (UndoVisible)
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
		/// <summary>
        /// Gets or sets the SpreaderVolume.
        /// </summary>
        /// <value>
        /// The SpreaderVolume.
        /// </value>
        public double SpreaderVolume
        {
            get { return m_SpreaderVolume.Value; }
            set
            {
                if (value != m_SpreaderVolume.Value)
                {
                    string prop = GetType().Name + ".SpreaderVolume " + value.ToString();

                    if (UndoVisible)
                    {
                        m_SpreaderVolume.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SpreaderVolume");
                    }
                    else
                    {
                        m_SpreaderVolume.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SpreaderVolume");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the NumberOfLoads.
        /// </summary>
        /// <value>
        /// The NumberOfLoads.
        /// </value>
        public double NumberOfLoads
        {
            get { return m_NumberOfLoads.Value; }
            set
            {
                if (value != m_NumberOfLoads.Value)
                {
                    string prop = GetType().Name + ".NumberOfLoads " + value.ToString();

                    if (UndoVisible)
                    {
                        m_NumberOfLoads.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("NumberOfLoads");
                    }
                    else
                    {
                        m_NumberOfLoads.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("NumberOfLoads");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the Rate.
        /// </summary>
        /// <value>
        /// The Rate.
        /// </value>
        public double Rate
        {
            get { return m_Rate.Value; }
            set
            {
                if (value != m_Rate.Value)
                {
                    string prop = GetType().Name + ".Rate " + value.ToString();

                    if (UndoVisible)
                    {
                        m_Rate.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Rate");
                    }
                    else
                    {
                        m_Rate.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Rate");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the SeasonCode.
        /// </summary>
        /// <value>
        /// The SeasonCode.
        /// </value>
        public int SeasonCode
        {
            get { return m_SeasonCode.Value; }
            set
            {
                if (value != m_SeasonCode.Value)
                {
                    string prop = GetType().Name + ".SeasonCode " + value.ToString();

                    if (UndoVisible)
                    {
                        m_SeasonCode.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SeasonCode");
                    }
                    else
                    {
                        m_SeasonCode.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SeasonCode");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the Season.
        /// </summary>
        /// <value>
        /// The Season.
        /// </value>
        public string Season
        {
            get { return m_Season.Value; }
            set
            {
                if (value != m_Season.Value)
                {
                    string strVal = value ?? ""; 
                    string prop = GetType().Name + ".Season " + strVal;

                    if (UndoVisible)
                    {
                        m_Season.Value = strVal;
                        IsDirty = true;
                        OnPropertyChanged("Season");
                    }
                    else
                    {
                        m_Season.Value = strVal;
                        IsDirty = true;
                        OnPropertyChanged("Season");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the AppDate.
        /// </summary>
        /// <value>
        /// The AppDate.
        /// </value>
        public string AppDate
        {
            get { return m_AppDate.Value; }
            set
            {
                if (value != m_AppDate.Value)
                {
                    string strVal = value ?? ""; 
                    string prop = GetType().Name + ".AppDate " + strVal;

                    if (UndoVisible)
                    {
                        m_AppDate.Value = strVal;
                        IsDirty = true;
                        OnPropertyChanged("AppDate");
                    }
                    else
                    {
                        m_AppDate.Value = strVal;
                        IsDirty = true;
                        OnPropertyChanged("AppDate");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the DriverName.
        /// </summary>
        /// <value>
        /// The DriverName.
        /// </value>
        public string DriverName
        {
            get { return m_DriverName.Value; }
            set
            {
                if (value != m_DriverName.Value)
                {
                    string strVal = value ?? ""; 
                    string prop = GetType().Name + ".DriverName " + strVal;

                    if (UndoVisible)
                    {
                        m_DriverName.Value = strVal;
                        IsDirty = true;
                        OnPropertyChanged("DriverName");
                    }
                    else
                    {
                        m_DriverName.Value = strVal;
                        IsDirty = true;
                        OnPropertyChanged("DriverName");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the SoilConditions.
        /// </summary>
        /// <value>
        /// The SoilConditions.
        /// </value>
        public string SoilConditions
        {
            get { return m_SoilConditions.Value; }
            set
            {
                if (value != m_SoilConditions.Value)
                {
                    string strVal = value ?? ""; 
                    string prop = GetType().Name + ".SoilConditions " + strVal;

                    if (UndoVisible)
                    {
                        m_SoilConditions.Value = strVal;
                        IsDirty = true;
                        OnPropertyChanged("SoilConditions");
                    }
                    else
                    {
                        m_SoilConditions.Value = strVal;
                        IsDirty = true;
                        OnPropertyChanged("SoilConditions");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the ConditionsCode.
        /// </summary>
        /// <value>
        /// The ConditionsCode.
        /// </value>
        public int ConditionsCode
        {
            get { return m_ConditionsCode.Value; }
            set
            {
                if (value != m_ConditionsCode.Value)
                {
                    string prop = GetType().Name + ".ConditionsCode " + value.ToString();

                    if (UndoVisible)
                    {
                        m_ConditionsCode.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("ConditionsCode");
                    }
                    else
                    {
                        m_ConditionsCode.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("ConditionsCode");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the Weather.
        /// </summary>
        /// <value>
        /// The Weather.
        /// </value>
        public string Weather
        {
            get { return m_Weather.Value; }
            set
            {
                if (value != m_Weather.Value)
                {
                    string strVal = value ?? ""; 
                    string prop = GetType().Name + ".Weather " + strVal;

                    if (UndoVisible)
                    {
                        m_Weather.Value = strVal;
                        IsDirty = true;
                        OnPropertyChanged("Weather");
                    }
                    else
                    {
                        m_Weather.Value = strVal;
                        IsDirty = true;
                        OnPropertyChanged("Weather");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the Application.
        /// </summary>
        /// <value>
        /// The Application.
        /// </value>
        public string Application
        {
            get { return m_Application.Value; }
            set
            {
                if (value != m_Application.Value)
                {
                    string strVal = value ?? ""; 
                    string prop = GetType().Name + ".Application " + strVal;

                    if (UndoVisible)
                    {
                        m_Application.Value = strVal;
                        IsDirty = true;
                        OnPropertyChanged("Application");
                    }
                    else
                    {
                        m_Application.Value = strVal;
                        IsDirty = true;
                        OnPropertyChanged("Application");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the IncorpCode.
        /// </summary>
        /// <value>
        /// The IncorpCode.
        /// </value>
        public int IncorpCode
        {
            get { return m_IncorpCode.Value; }
            set
            {
                if (value != m_IncorpCode.Value)
                {
                    string prop = GetType().Name + ".IncorpCode " + value.ToString();

                    if (UndoVisible)
                    {
                        m_IncorpCode.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IncorpCode");
                    }
                    else
                    {
                        m_IncorpCode.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IncorpCode");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the Nitrification.
        /// </summary>
        /// <value>
        /// The Nitrification.
        /// </value>
        public bool Nitrification
        {
            get { return m_Nitrification.Value; }
            set
            {
                // Only a flip between true and false passes this check; the change then marks the
                // entity dirty like any other property.
                if (value != m_Nitrification.Value)
                {
                    string prop = GetType().Name + ".Nitrification " + value.ToString();

                    if (UndoVisible)
                    {
                        m_Nitrification.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Nitrification");
                    }
                    else
                    {
                        m_Nitrification.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Nitrification");
                    }
                }
            }
        }
		/// <summary>
        /// Gets or sets the Notes.
        /// </summary>
        /// <value>
        /// The Notes.
        /// </value>
        public string Notes
        {
            get { return m_Notes.Value; }
            set
            {
                if (value != m_Notes.Value)
                {
                    string strVal = value ?? ""; 
                    string prop = GetType().Name + ".Notes " + strVal;

                    if (UndoVisible)
                    {
                        m_Notes.Value = strVal;
                        IsDirty = true;
                        OnPropertyChanged("Notes");
                    }
                    else
                    {
                        m_Notes.Value = strVal;
                        IsDirty = true;
                        OnPropertyChanged("Notes");
                    }
                }
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="NutrientDailyLog"/> class.
        /// </summary>
        public NutrientDailyLog()
        {
            // The parameterless constructor turns UndoVisible on; the Mapper and CopyTo create
            // their new entities through it.
            _NutrientDailyLog(true);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NutrientDailyLog"/> class.
        /// </summary>
        /// <param name="type">if set to <c>true</c> use undo buffer.</param>
        public NutrientDailyLog(bool type)
        {
            // The flag is only stored in UndoVisible; the setters store the value, mark dirty and
            // notify whichever way it is set.
            _NutrientDailyLog(type);
        }

        /// <summary>
        /// Initializes the specified type.
        /// </summary>
        /// <param name="type">if set to <c>true</c> [type].</param>
        private void _NutrientDailyLog(bool type)
        {
            // Clearing IsDirty here overrides the field's initial true, so the values set by the
            // field initializers do not count as changes.
            IsDirty = false;
            UndoVisible = type;
        }

        #endregion

        #region Methods

        #region Validate
        /// <summary>
        /// Validates this instance.
        /// </summary>
        public void Validate()
        {
            // Validate puts null or empty text back to its default through the setters, so any
            // value it actually changes marks the entity dirty and raises a notification. Fields
            // whose default is empty only need the null checks; the empty checks on fieldName and
            // sourceName assign the same empty string, which the setter treats as no change.
            if (fieldName == null)
            {
                fieldName = "";
            }
            // The length check relies on the null check just above having replaced null; without
            // it a null value would throw here.
            if (fieldName.Length == 0)
            {
                fieldName = "";
            }
            if (sourceName == null)
            {
                sourceName = "";
            }
            if (sourceName.Length == 0)
            {
                sourceName = "";
            }
            if (sourceClass == null)
            {
                sourceClass = "";
            }
            if (sourceType == null)
            {
                sourceType = "";
            }
            // Season, AppDate, SoilConditions and Application also treat an empty string as
            // missing. For example, Season holding an empty string passes the null check, fails
            // the length check and is set back to its default, which differs from the empty string
            // and so marks the entity dirty.
            if (Season == null)
            {
                Season = "Fall";
            }
            if (Season.Length == 0)
            {
                Season = "Fall";
            }
            if (AppDate == null)
            {
                // Only missing text is replaced; a non-empty AppDate is kept as it is, with no
                // check that it is a valid date.
                AppDate = "1980-01-01";
            }
            if (AppDate.Length == 0)
            {
                AppDate = "1980-01-01";
            }
            if (DriverName == null)
            {
                DriverName = "";
            }
            if (SoilConditions == null)
            {
                SoilConditions = "saturated";
            }
            if (SoilConditions.Length == 0)
            {
                SoilConditions = "saturated";
            }
            if (Weather == null)
            {
                Weather = "";
            }
            if (Application == null)
            {
                Application = "Surface";
            }
            if (Application.Length == 0)
            {
                Application = "Surface";
            }
            if (Notes == null)
            {
                // After Validate returns, every string property is non-null, and Season, AppDate,
                // SoilConditions and Application are also non-empty.
                Notes = "";
            }
       }
        #endregion

        #region AddToList
        /// <summary>
        /// Adds to list.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <param name="save">if set to <c>true</c> [save].</param>
        /// <returns></returns>
        public bool AddToList(NutrientDailyLog obj, bool save)
        {
            // An entry matches when it shares the ID. Everything matched is merged or deleted
            // below.
            List<NutrientDailyLog> list = DataAccess.Data.NutrientDailyLogList.FindAll(f => f.ID.Equals(obj.ID) );
            // cnt is the number of entries already holding obj's ID; it decides both the return
            // value and whether the duplicate cleanup below runs.
            int cnt = list.Count;
            // keep starts at 0, so when no entry is updated in place the first match is the one
            // spared from deletion.
            int keep = 0;
            if (cnt == 0)
            {
                // obj itself is appended, not a copy, so later changes made through obj show up in
                // this list entry.
                DataAccess.Data.NutrientDailyLogList.Add(obj);
            }
            else
            {
                // Among the ID matches, only one that also has obj's fieldID is updated in place.
                // For example, with two matches whose fieldIDs are A and B and obj carrying B, idx
                // is 1: the second match is updated and the first is deleted.
                var idx = list.FindIndex(f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID) );
                // Otherwise obj is appended even though entries with its ID exist. With obj
                // carrying fieldID C in the example above, idx is -1, obj is added, keep stays 0,
                // the first match survives and the second is deleted, leaving two entries with the
                // same ID. A match whose ID is Guid.Empty, which happens when obj's ID is
                // Guid.Empty, is not merged either.
                if (idx < 0 || list[idx] == null || list[idx].ID.Equals(Guid.Empty) )
                {
                    DataAccess.Data.NutrientDailyLogList.Add(obj);
                }
                else
                {
                    var existObj = list[idx];
                    // CopyTo writes all of obj's values onto the existing entry and passes that
                    // entry's own ID, so the list keeps the same instance and ID while every other
                    // property takes obj's value; obj itself is not added.
                    existObj = obj.CopyTo(existObj.ID, existObj);
                    // Recording idx makes the cleanup loop skip the updated entry instead of the
                    // first match.
                    keep = idx;
                }
            }
            
            // Every match except one is deleted and the deletions are saved at once. Only the
            // entry updated in place, or else the first match, survives this step. When cnt > 0
            // this save runs whatever the value of save is.
            if (cnt > 0)
            {
                // The entry updated above is skipped wherever it sits in the match list.
                for (int i = 0; i < cnt; i++)
                {
                    if (i == keep)
                    {
                        continue;
                    }
                    // Deletion is handed to DataAccess.Data.Delete; the local list from FindAll is
                    // a separate List, so deleting does not shift the indexes this loop walks.
                    DataAccess.Data.Delete(list[i]);
                }
                DataAccess.Data.Save(typeof(NutrientDailyLog), false );
            }

            // When matches existed and save is true, Save runs a second time for the same type
            // right after the cleanup save.
            if (save)
            {
                DataAccess.Data.Save(typeof(NutrientDailyLog), false );
            }
            
            // true means nothing with obj's ID existed and obj was appended; false covers both the
            // in-place update and the case where obj was appended beside existing matches, so the
            // result alone does not tell whether obj is now in the list.
            return cnt == 0;
        }
        #endregion
        
        #region CopyTo
        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="objID">The obj ID.</param>
        /// <param name="obj">The obj.</param>
        public NutrientDailyLog CopyTo(Guid objID, NutrientDailyLog obj)
        {
            // With no target, a new entity is built through the parameterless constructor, so it
            // starts clean with UndoVisible on before the values are copied in.
            if (obj == null)
            {
                obj = new NutrientDailyLog();
            }
            
            // Values go through the target's setters, so only fields that differ change, and each
            // of those marks the target dirty and raises its own notification; IsDirty is never
            // cleared here, so a target that was already dirty stays dirty. This copied ID is
            // replaced below when objID is not Guid.Empty.
            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.fieldID = this.fieldID;
            // Strings are assigned by reference, which is enough because strings are immutable and
            // a later change to this instance replaces its value rather than altering the shared
            // text.
            obj.fieldName = this.fieldName;
            obj.fieldAcres = this.fieldAcres;
            obj.sourceID = this.sourceID;
            obj.sourceName = this.sourceName;
            obj.sourceClass = this.sourceClass;
            obj.sourceType = this.sourceType;
            obj.plannedAppID = this.plannedAppID;
            obj.CropYear = this.CropYear;
            obj.AcresCode = this.AcresCode;
            obj.AcresApplied = this.AcresApplied;
            obj.PercentOfField = this.PercentOfField;
            obj.SpreaderVolume = this.SpreaderVolume;
            obj.NumberOfLoads = this.NumberOfLoads;
            obj.Rate = this.Rate;
            obj.SeasonCode = this.SeasonCode;
            obj.Season = this.Season;
            obj.AppDate = this.AppDate;
            obj.DriverName = this.DriverName;
            obj.SoilConditions = this.SoilConditions;
            obj.ConditionsCode = this.ConditionsCode;
            obj.Weather = this.Weather;
            obj.Application = this.Application;
            obj.IncorpCode = this.IncorpCode;
            obj.Nitrification = this.Nitrification;
            obj.Notes = this.Notes;
            // A non-empty objID overrides the copied ID. For example, CopyTo(Guid.Empty, null)
            // returns a clone with this entity's ID, while CopyTo(existing.ID, existing)
            // overwrites existing yet keeps its ID, which is how AddToList uses it.
            if (!objID.Equals(Guid.Empty))
            {
                obj.ID = objID;
            }
            // The returned reference is the target that was passed in, or the new instance when
            // obj was null.
            return obj;
        }
        #endregion
        
 		#region Equals
        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // The exact runtime types must match, so an instance of a derived type never equals a
            // plain NutrientDailyLog even when all values match.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            // All 28 stored properties must match; IsDirty and UndoVisible are not compared, so a
            // dirty and a clean entity with the same values are equal. Strings use value equality
            // and doubles use ==, so a NaN in any double field makes the entity unequal even to
            // itself.
            return (( //NutrientDailyLog
                 ID == ((NutrientDailyLog) obj).ID)
			&& (farmID == ((NutrientDailyLog) obj).farmID)
			&& (fieldID == ((NutrientDailyLog) obj).fieldID)
			&& (fieldName == ((NutrientDailyLog) obj).fieldName)
			&& (fieldAcres == ((NutrientDailyLog) obj).fieldAcres)
			&& (sourceID == ((NutrientDailyLog) obj).sourceID)
			&& (sourceName == ((NutrientDailyLog) obj).sourceName)
			&& (sourceClass == ((NutrientDailyLog) obj).sourceClass)
			&& (sourceType == ((NutrientDailyLog) obj).sourceType)
			&& (plannedAppID == ((NutrientDailyLog) obj).plannedAppID)
			&& (CropYear == ((NutrientDailyLog) obj).CropYear)
			&& (AcresCode == ((NutrientDailyLog) obj).AcresCode)
			&& (AcresApplied == ((NutrientDailyLog) obj).AcresApplied)
			&& (PercentOfField == ((NutrientDailyLog) obj).PercentOfField)
			&& (SpreaderVolume == ((NutrientDailyLog) obj).SpreaderVolume)
			&& (NumberOfLoads == ((NutrientDailyLog) obj).NumberOfLoads)
			&& (Rate == ((NutrientDailyLog) obj).Rate)
			&& (SeasonCode == ((NutrientDailyLog) obj).SeasonCode)
			&& (Season == ((NutrientDailyLog) obj).Season)
			&& (AppDate == ((NutrientDailyLog) obj).AppDate)
			&& (DriverName == ((NutrientDailyLog) obj).DriverName)
			&& (SoilConditions == ((NutrientDailyLog) obj).SoilConditions)
			&& (ConditionsCode == ((NutrientDailyLog) obj).ConditionsCode)
			&& (Weather == ((NutrientDailyLog) obj).Weather)
			&& (Application == ((NutrientDailyLog) obj).Application)
			&& (IncorpCode == ((NutrientDailyLog) obj).IncorpCode)
			&& (Nitrification == ((NutrientDailyLog) obj).Nitrification)
			&& (Notes == ((NutrientDailyLog) obj).Notes)
			);
        }
        #endregion

		#region GetHashCode
        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // The hash uses ID alone, which stays consistent with Equals because equal entities
            // must share an ID. Changing ID on an entity held in a hash-based collection changes
            // its hash, so the collection would no longer find it.
            return ID.GetHashCode();
        }
		#endregion

        #region Mappers
        /// <summary>
        /// The Mapper - for NutrientDailyLog
        /// </summary>
        class Mapper : MapperBase<NutrientDailyLog> 
        {
            /// <summary>
            /// Maps the specified record.
            /// </summary>
            /// <param name="record">The record.</param>
            /// <returns>NutrientDailyLog.</returns>
            protected override NutrientDailyLog Map(System.Data.IDataRecord record) 
            {
                // Any exception from the lookups or conversions below that is not caught locally
                // is rethrown unchanged, so one bad row stops the mapping of that record.
                try
				{
                    // The entity starts with a fresh Guid ID and the field defaults; each
                    // assignment below goes through the setters and marks it dirty, which is
                    // cleared at the end.
                    NutrientDailyLog obj = new NutrientDailyLog();
                    // strVal and objID are reused for every column; each TryParse overwrites objID
                    // before it is assigned to a property.
                    string strVal = null;
                    Guid objID = new Guid();

                    try
                    {
                        // A database null reads as DBNull, whose ToString gives an empty string,
                        // so null columns reach the checks below as empty text.
                        strVal = record["ID"].ToString();
                    }
                    catch
                    {
                        // When the ID lookup throws, the entity gets a new Guid instead of failing
                        // the row.
                        objID = Guid.NewGuid();
						strVal = objID.ToString();
                    }
                    // A Guid in its standard hyphenated form has 36 characters, so anything
                    // shorter, including the empty text of a null column, is replaced with
                    // Guid.Empty's text. For example, empty text becomes Guid.Empty and overwrites
                    // the fresh ID from the constructor.
                    if (strVal.Length < 36)
                    {
                        strVal = Guid.Empty.ToString();
                    }
                    // Text of 36 or more characters that does not parse leaves the property
                    // untouched, so ID keeps the Guid from the constructor and the other Guid
                    // properties keep their defaults.
                    if (Guid.TryParse(strVal, out objID))
                    {
                        obj.ID = objID;
                    }
                    try
                    {
                        // The remaining Guid columns repeat the same steps, falling back to
                        // Guid.Empty both when the lookup throws and when the text is too short.
                        strVal = record["farmID"].ToString();
                    }
                    catch
                    {
                        strVal = Guid.Empty.ToString();
                    }
                    if (strVal.Length < 36)
                    {
                        strVal = Guid.Empty.ToString();
                    }
                    if (Guid.TryParse(strVal, out objID))
                    {
                        obj.farmID = objID;
                    }
                    try
                    {
                        strVal = record["fieldID"].ToString();
                    }
                    catch
                    {
                        strVal = Guid.Empty.ToString();
                    }
                    if (strVal.Length < 36)
                    {
                        strVal = Guid.Empty.ToString();
                    }
                    if (Guid.TryParse(strVal, out objID))
                    {
                        obj.fieldID = objID;
                    }
                    try
                    {
                        strVal = record["fieldName"].ToString();
                    }
                    catch
                    {
                        strVal = "";
                    }
                    // String columns are stored as read: a null column gives an empty string, and
                    // only a failed lookup gives the field's default.
                    obj.fieldName = strVal;
                    try
                    {
                        strVal = record["fieldAcres"].ToString();
                    }
                    catch
                    {
                        strVal = "0";
                    }
                    // Empty text from a null column is turned into 0 so the conversion below does
                    // not throw on it.
                    if (strVal == "")
                    {
                        strVal = "0";
                    }
                    obj.fieldAcres = Convert.ToDouble(strVal);
                    try
                    {
                        strVal = record["sourceID"].ToString();
                    }
                    catch
                    {
                        strVal = Guid.Empty.ToString();
                    }
                    if (strVal.Length < 36)
                    {
                        strVal = Guid.Empty.ToString();
                    }
                    if (Guid.TryParse(strVal, out objID))
                    {
                        obj.sourceID = objID;
                    }
                    try
                    {
                        strVal = record["sourceName"].ToString();
                    }
                    catch
                    {
                        strVal = "";
                    }
                    obj.sourceName = strVal;
                    try
                    {
                        strVal = record["sourceClass"].ToString();
                    }
                    catch
                    {
                        strVal = "";
                    }
                    obj.sourceClass = strVal;
                    try
                    {
                        strVal = record["sourceType"].ToString();
                    }
                    catch
                    {
                        strVal = "";
                    }
                    obj.sourceType = strVal;
                    try
                    {
                        strVal = record["plannedAppID"].ToString();
                    }
                    catch
                    {
                        strVal = Guid.Empty.ToString();
                    }
                    if (strVal.Length < 36)
                    {
                        strVal = Guid.Empty.ToString();
                    }
                    if (Guid.TryParse(strVal, out objID))
                    {
                        obj.plannedAppID = objID;
                    }
                    try
                    {
                        strVal = record["CropYear"].ToString();
                    }
                    catch
                    {
                        strVal = "0";
                    }
                    // Unlike the double columns, there is no empty-text check here: a null
                    // CropYear column gives empty text, which Convert.ToInt32 rejects with a
                    // FormatException that leaves Map. The other integer columns behave the same
                    // way.
                    obj.CropYear = Convert.ToInt32(strVal);
                    try
                    {
                        strVal = record["AcresCode"].ToString();
                    }
                    catch
                    {
                        // The fallback of -1 matches AcresCode's field default.
                        strVal = "-1";
                    }
                    obj.AcresCode = Convert.ToInt32(strVal);
                    try
                    {
                        strVal = record["AcresApplied"].ToString();
                    }
                    catch
                    {
                        strVal = "0";
                    }
                    if (strVal == "")
                    {
                        strVal = "0";
                    }
                    obj.AcresApplied = Convert.ToDouble(strVal);
                    try
                    {
                        strVal = record["PercentOfField"].ToString();
                    }
                    catch
                    {
                        // A failed lookup gives 100, matching the field default, but the
                        // empty-text check below gives 0, so a null PercentOfField column loads as
                        // 0.
                        strVal = "100";
                    }
                    if (strVal == "")
                    {
                        strVal = "0";
                    }
                    obj.PercentOfField = Convert.ToDouble(strVal);
                    try
                    {
                        strVal = record["SpreaderVolume"].ToString();
                    }
                    catch
                    {
                        strVal = "0";
                    }
                    if (strVal == "")
                    {
                        strVal = "0";
                    }
                    obj.SpreaderVolume = Convert.ToDouble(strVal);
                    try
                    {
                        strVal = record["NumberOfLoads"].ToString();
                    }
                    catch
                    {
                        strVal = "0";
                    }
                    if (strVal == "")
                    {
                        strVal = "0";
                    }
                    obj.NumberOfLoads = Convert.ToDouble(strVal);
                    try
                    {
                        strVal = record["Rate"].ToString();
                    }
                    catch
                    {
                        strVal = "0";
                    }
                    if (strVal == "")
                    {
                        strVal = "0";
                    }
                    obj.Rate = Convert.ToDouble(strVal);
                    try
                    {
                        strVal = record["SeasonCode"].ToString();
                    }
                    catch
                    {
                        strVal = "0";
                    }
                    obj.SeasonCode = Convert.ToInt32(strVal);
                    try
                    {
                        strVal = record["Season"].ToString();
                    }
                    catch
                    {
                        strVal = "Fall";
                    }
                    // Season, AppDate, SoilConditions and Application get their defaults only when
                    // the lookup throws; a null column stores an empty string, which Validate
                    // would later reset to the default.
                    obj.Season = strVal;
                    try
                    {
                        strVal = record["AppDate"].ToString();
                    }
                    catch
                    {
                        strVal = "1980-01-01";
                    }
                    // AppDate is kept as the column's text with no parsing or format check, so a
                    // date-typed column arrives in whatever form its ToString gives under the
                    // current culture.
                    obj.AppDate = strVal;
                    try
                    {
                        strVal = record["DriverName"].ToString();
                    }
                    catch
                    {
                        strVal = "";
                    }
                    obj.DriverName = strVal;
                    try
                    {
                        strVal = record["SoilConditions"].ToString();
                    }
                    catch
                    {
                        strVal = "saturated";
                    }
                    obj.SoilConditions = strVal;
                    try
                    {
                        strVal = record["ConditionsCode"].ToString();
                    }
                    catch
                    {
                        strVal = "0";
                    }
                    obj.ConditionsCode = Convert.ToInt32(strVal);
                    try
                    {
                        strVal = record["Weather"].ToString();
                    }
                    catch
                    {
                        strVal = "";
                    }
                    obj.Weather = strVal;
                    try
                    {
                        strVal = record["Application"].ToString();
                    }
                    catch
                    {
                        strVal = "Surface";
                    }
                    obj.Application = strVal;
                    try
                    {
                        strVal = record["IncorpCode"].ToString();
                    }
                    catch
                    {
                        strVal = "0";
                    }
                    obj.IncorpCode = Convert.ToInt32(strVal);
                    try
                    {
                        strVal = record["Nitrification"].ToString();
                    }
                    catch
                    {
                        strVal = "false";
                    }
                    // Convert.ToBoolean accepts only the words true and false, in any letter case
                    // and with surrounding whitespace; a null column's empty text or a numeric 1
                    // or 0 throws a FormatException.
                    obj.Nitrification = Convert.ToBoolean(strVal);
                    try
                    {
                        strVal = record["Notes"].ToString();
                    }
                    catch
                    {
                        strVal = "";
                    }
                    obj.Notes = strVal;

                    // Clearing IsDirty after all the setter calls keeps a freshly loaded entity
                    // from reporting changes it only got from loading.
                    obj.IsDirty = false;
                    return obj;
                }
                catch
				{
                    // A bare throw rethrows the caught exception with its original stack trace.
                    throw;
                }
			}
			
            /// <summary>
            /// Maps all.
            /// </summary>
            /// <param name="reader">The reader.</param>
            /// <returns>UndoRedoList&lt;NutrientDailyLog&gt;.</returns>
            public UndoRedoList<NutrientDailyLog> MapAll(IDataReader reader) 
            {
                // Rows are collected into an UndoRedoList in the order the reader returns them.
                UndoRedoList<NutrientDailyLog> list = new UndoRedoList<NutrientDailyLog>();
                // Each Read advances to the next row; with no rows the loop body never runs and an
                // empty list is returned.
                while (reader.Read()) 
                {
                    try
                    {
                        // The reader itself is passed as the IDataRecord, so Map reads its current
                        // row; an exception from any row leaves MapAll and the rows mapped so far
                        // are not returned.
                        list.Add(Map(reader));
                    }
                    catch { throw; }
                }
                return list;
            }
        }
        #endregion
        #endregion
		
        #region Readers
        /// <summary>
        /// The Reader
        /// </summary>
        public class Reader : SnapPlusReaderBase<NutrientDailyLog> 
        {
			#region Public Override Methods	
            /// <summary>
            /// Gets the mapper.
            /// </summary>
            /// <returns>MapperBase&lt;NutrientDailyLog&gt;.</returns>
            protected override MapperBase<NutrientDailyLog> GetMapper() 
            {
                // This override is how the base reader gets this file's Mapper; each call creates
                // a new one.
                return new Mapper();
            }

			#endregion
			
			#region Constructors
			/// <summary>
            /// Initializes a new instance of the <see cref="Reader"/> class.
            /// </summary>
            public Reader() : base()
            {
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="Reader"/> class.
            /// </summary>
            /// <param name="connectionString">The connection string.</param>
            public Reader(string connectionString)
            {
                // The connection string is stored on the base reader after the base's
                // parameterless constructor has run implicitly.
                base.ConnectionString = connectionString;
            }
			#endregion
        }

        #endregion
    }
    #endregion
}
