/*
 * Holds one manure analysis record: farm and source identifiers, crop year, flags, lab and sample
 * details, and numeric values such as DM, TotalN, P2O5 and K2O. Each value sits in a DejaVu
 * UndoRedo holder behind a setter that ignores unchanged values, sets IsDirty and raises
 * OnPropertyChanged. The nested Reader hands rows to Mapper, which fills a new object column by
 * column, uses defaults for missing or empty columns, and then clears IsDirty. AddToList merges an
 * object into DataAccess.Data.ManureAnalysisList by ID through CopyTo, deleting duplicates and
 * saving. Validate fills empty dates, and Equals compares every stored value while GetHashCode
 * uses only ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DejaVu;
using DejaVu.Collections.Generic;
using DejaDAL.Abstract;
using Dapper;

namespace SnapPlus.DejaDAL
{
    /// <summary>
    /// Every public value setter follows one pattern: compare with the stored value, write through
    /// the holder's Value, set IsDirty to true and call OnPropertyChanged with the property's name.
    /// A change made by CopyTo, Mapper or Validate is therefore flagged and announced exactly like
    /// one made directly by a caller.
    /// </summary>
    public class ManureAnalysis : SnapPlusBase<ManureAnalysis>
    {

       #region Fields
        /// <summary>
        /// Starts true, but both constructors run _ManureAnalysis, which sets it to false, so a new
        /// object begins clean; within this class only the value setters set it back to true.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Each new object receives a fresh Guid as its ID; Mapper and CopyTo overwrite it when
        /// they supply one, and AddToList matches list entries by this value.
        /// </summary>
        private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
        /// <summary>
        /// Guid.Empty until set; Mapper also ends up with Guid.Empty when the farmID column is
        /// missing, null or shorter than a Guid string.
        /// </summary>
        private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", Guid.Empty);
        /// <summary>
        /// Defaults to Guid.Empty, the same value Mapper produces when the sourceID column is
        /// missing or too short to parse.
        /// </summary>
        private UndoRedo<Guid> m_sourceID = new UndoRedo<Guid>("sourceID", Guid.Empty);
        /// <summary>
        /// Text values start as the empty string, and the setters turn null into the empty string,
        /// so a getter never starts out returning null.
        /// </summary>
        private UndoRedo<string> m_sourceName = new UndoRedo<string>("sourceName","");
        /// <summary>
        /// CropYear, SeasonCode and CollectionMethod default to 0, the same "0" Mapper substitutes
        /// for a missing or empty column.
        /// </summary>
        private UndoRedo<int> m_CropYear = new UndoRedo<int>("CropYear",0);
        /// <summary>
        /// IsActive and IsSolid default to true and IsAverage to false; Mapper falls back to the
        /// same text defaults when a column is missing.
        /// </summary>
        private UndoRedo<bool> m_IsActive = new UndoRedo<bool>("IsActive",true);
        private UndoRedo<bool> m_IsSolid = new UndoRedo<bool>("IsSolid",true);
        private UndoRedo<bool> m_IsAverage = new UndoRedo<bool>("IsAverage", false);
        private UndoRedo<string> m_AnalysisLab = new UndoRedo<string>("AnalysisLab","");
        private UndoRedo<string> m_AnalysisNumber = new UndoRedo<string>("AnalysisNumber","");
        /// <summary>
        /// Both dates are kept as text defaulting to "1980-01-01"; Validate writes the same text
        /// back when a date is empty, and Mapper uses it for a missing column.
        /// </summary>
        private UndoRedo<string> m_AnalysisDate = new UndoRedo<string>("AnalysisDate","1980-01-01");
        private UndoRedo<string> m_SampleDate = new UndoRedo<string>("SampleDate","1980-01-01");
        private UndoRedo<string> m_SampleNumber = new UndoRedo<string>("SampleNumber","");
        private UndoRedo<int> m_SeasonCode = new UndoRedo<int>("SeasonCode",0);
        /// <summary>
        /// Every numeric analysis value is a double defaulting to 0, the value Mapper uses for a
        /// missing or empty column.
        /// </summary>
        private UndoRedo<double> m_DM = new UndoRedo<double>("DM",0);
        private UndoRedo<double> m_TotalN = new UndoRedo<double>("TotalN",0);
        private UndoRedo<double> m_NH4 = new UndoRedo<double>("NH4",0);
        private UndoRedo<double> m_N = new UndoRedo<double>("N",0);
        private UndoRedo<double> m_NIncorp = new UndoRedo<double>("NIncorp",0);
        private UndoRedo<double> m_NInject = new UndoRedo<double>("NInject",0);
        private UndoRedo<double> m_P2O5 = new UndoRedo<double>("P2O5",0);
        private UndoRedo<double> m_K2O = new UndoRedo<double>("K2O",0);
        private UndoRedo<double> m_S = new UndoRedo<double>("S",0);
        /// <summary>
        /// CollectorName, SOP and Notes default to the empty string, as the other text values do.
        /// </summary>
        private UndoRedo<string> m_CollectorName = new UndoRedo<string>("CollectorName","");
        private UndoRedo<int> m_CollectionMethod = new UndoRedo<int>("CollectionMethod",0);
        private UndoRedo<string> m_SOP = new UndoRedo<string>("SOP","");
        private UndoRedo<string> m_Notes = new UndoRedo<string>("Notes","");
        #endregion

        #region Construction
        /// <summary>
        /// Parameterless construction turns UndoVisible on; Mapper and CopyTo (when given a null
        /// target) both create objects through this constructor.
        /// </summary>
        public ManureAnalysis()
        {
            _ManureAnalysis(true);
        }

        /// <summary>
        /// Lets the caller choose UndoVisible; in either case IsDirty ends up false.
        /// </summary>
        public ManureAnalysis(bool type)
        {
            _ManureAnalysis(type);
        }

        /// <summary>
        /// Shared body of both constructors; it runs after all field initializers, so setting
        /// IsDirty to false here overrides the m_isDirty initializer of true.
        /// </summary>
        private void _ManureAnalysis(bool type)
        {
            IsDirty = false;
            UndoVisible = type;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Set from the constructor argument, true for the parameterless constructor; every value
        /// setter tests it when storing a change.
        /// </summary>
        public bool UndoVisible { get; set; }

        /// <summary>
        /// Backed by m_isDirty; true after any setter stores a changed value, false after
        /// construction and after Mapper finishes a row.
        /// </summary>
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        /// <summary>
        /// The incoming Guid goes through ToString and Guid.Parse before it is stored, which yields
        /// the same Guid value.
        /// </summary>
        public Guid ID
        {
            get { return m_ID.Value; }
            set
            {
                // Assigning the value already held does nothing: IsDirty is left alone and no
                // change notification is raised. Every setter in this class begins with this same
                // test.
                if (value != m_ID.Value)
                {
                    string value2 = value.ToString();
                    string logMsg = (GetType().Name + ".ID " + value2);
                    if (UndoVisible && value2 != Guid.Empty.ToString())
                    {
                        m_ID.Value = Guid.Parse(value2);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                    else
                    {
                        m_ID.Value = Guid.Parse(value2);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as ID: an unchanged Guid is ignored, and any other Guid, Guid.Empty
        /// included, is stored, marks the object dirty and raises the "farmID" notification.
        /// </summary>
        public Guid farmID
        {
            get { return m_farmID.Value; }
            set
            {
                if (value != m_farmID.Value)
                {
                    string value2 = value.ToString();
                    string logMsg = (GetType().Name + ".farmID " + value2);
                    if (UndoVisible && value2 != Guid.Empty.ToString())
                    {
                        m_farmID.Value = Guid.Parse(value2);
                        IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                    else
                    {
                        m_farmID.Value = Guid.Parse(value2);
                        IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as farmID; assigning Guid.Empty over a non-empty sourceID stores it and
        /// still marks the object dirty.
        /// </summary>
        public Guid sourceID
        {
            get { return m_sourceID.Value; }
            set
            {
                if (value != m_sourceID.Value)
                {
                    string value2 = value.ToString();
                    string logMsg = (GetType().Name + ".sourceID " + value2);
                    if (UndoVisible && value2 != Guid.Empty.ToString())
                    {
                        m_sourceID.Value = Guid.Parse(value2);
                        IsDirty = true;
                        OnPropertyChanged("sourceID");
                    }
                    else
                    {
                        m_sourceID.Value = Guid.Parse(value2);
                        IsDirty = true;
                        OnPropertyChanged("sourceID");
                    }
                }
            }
        }

        /// <summary>
        /// A null value counts as different from the stored text and is stored as the empty string,
        /// so assigning null while sourceName is already empty still sets IsDirty and raises the
        /// notification.
        /// </summary>
        public string sourceName
        {
            get { return m_sourceName.Value; }
            set
            {
                if (value != m_sourceName.Value)
                {
                    string value2 = value ?? "" ;
                    string logMsg = (GetType().Name + ".sourceName " + value2);
                    if (UndoVisible)
                    {
                        m_sourceName.Value = value2;
                        IsDirty = true;
                        OnPropertyChanged("sourceName");
                    }
                    else
                    {
                        m_sourceName.Value = value2;
                        IsDirty = true;
                        OnPropertyChanged("sourceName");
                    }
                }
            }
        }

        /// <summary>
        /// Any int is accepted with no range check, so Mapper's 0 for a missing column passes
        /// straight through.
        /// </summary>
        public int CropYear
        {
            get { return m_CropYear.Value; }
            set
            {
                if (value != m_CropYear.Value)
                {
                    string logMsg = (GetType().Name + ".CropYear " + value.ToString());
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
        /// Like every bool property here, this notifies only when the flag actually flips.
        /// </summary>
        public bool IsActive
        {
            get { return m_IsActive.Value; }
            set
            {
                if (value != m_IsActive.Value)
                {
                    string logMsg = (GetType().Name + ".IsActive " + value.ToString());
                    if (UndoVisible)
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

        /// <summary>
        /// Same pattern as IsActive; a newly constructed object reports true here.
        /// </summary>
        public bool IsSolid
        {
            get { return m_IsSolid.Value; }
            set
            {
                if (value != m_IsSolid.Value)
                {
                    string logMsg = (GetType().Name + ".IsSolid " + value.ToString());
                    if (UndoVisible)
                    {
                        m_IsSolid.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IsSolid");
                    }
                    else
                    {
                        m_IsSolid.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IsSolid");
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as IsActive; a newly constructed object reports false here.
        /// </summary>
        public bool IsAverage
        {
            get { return m_IsAverage.Value; }
            set
            {
                if (value != m_IsAverage.Value)
                {
                    string logMsg = (GetType().Name + ".IsAverage " + value.ToString());
                    if (UndoVisible)
                    {
                        m_IsAverage.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IsAverage");
                    }
                    else
                    {
                        m_IsAverage.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IsAverage");
                    }
                }
            }
        }

        /// <summary>
        /// Null is stored as the empty string, as in every text setter, so the stored text is never
        /// null after an assignment.
        /// </summary>
        public string AnalysisLab
        {
            get { return m_AnalysisLab.Value; }
            set
            {
                if (value != m_AnalysisLab.Value)
                {
                    string value2 = value ?? "" ;
                    string logMsg = (GetType().Name + ".AnalysisLab " + value2);
                    if (UndoVisible)
                    {
                        m_AnalysisLab.Value = value2;
                        IsDirty = true;
                        OnPropertyChanged("AnalysisLab");
                    }
                    else
                    {
                        m_AnalysisLab.Value = value2;
                        IsDirty = true;
                        OnPropertyChanged("AnalysisLab");
                    }
                }
            }
        }

        /// <summary>
        /// Stored as free text; no format is enforced.
        /// </summary>
        public string AnalysisNumber
        {
            get { return m_AnalysisNumber.Value; }
            set
            {
                if (value != m_AnalysisNumber.Value)
                {
                    string value2 = value ?? "" ;
                    string logMsg = (GetType().Name + ".AnalysisNumber " + value2);
                    if (UndoVisible)
                    {
                        m_AnalysisNumber.Value = value2;
                        IsDirty = true;
                        OnPropertyChanged("AnalysisNumber");
                    }
                    else
                    {
                        m_AnalysisNumber.Value = value2;
                        IsDirty = true;
                        OnPropertyChanged("AnalysisNumber");
                    }
                }
            }
        }

        /// <summary>
        /// Kept as a string, so no date parsing or checking happens here; an empty string is
        /// accepted and only Validate replaces it with "1980-01-01".
        /// </summary>
        public string AnalysisDate
        {
            get { return m_AnalysisDate.Value; }
            set
            {
                if (value != m_AnalysisDate.Value)
                {
                    string value2 = value ?? "" ;
                    string logMsg = (GetType().Name + ".AnalysisDate " + value2);
                    if (UndoVisible)
                    {
                        m_AnalysisDate.Value = value2;
                        IsDirty = true;
                        OnPropertyChanged("AnalysisDate");
                    }
                    else
                    {
                        m_AnalysisDate.Value = value2;
                        IsDirty = true;
                        OnPropertyChanged("AnalysisDate");
                    }
                }
            }
        }

        /// <summary>
        /// Same as AnalysisDate: text is accepted as given, and Validate restores "1980-01-01" for
        /// an empty value.
        /// </summary>
        public string SampleDate
        {
            get { return m_SampleDate.Value; }
            set
            {
                if (value != m_SampleDate.Value)
                {
                    string value2 = value ?? "" ;
                    string logMsg = (GetType().Name + ".SampleDate " + value2);
                    if (UndoVisible)
                    {
                        m_SampleDate.Value = value2;
                        IsDirty = true;
                        OnPropertyChanged("SampleDate");
                    }
                    else
                    {
                        m_SampleDate.Value = value2;
                        IsDirty = true;
                        OnPropertyChanged("SampleDate");
                    }
                }
            }
        }

        /// <summary>
        /// Free text; null is stored as the empty string.
        /// </summary>
        public string SampleNumber
        {
            get { return m_SampleNumber.Value; }
            set
            {
                if (value != m_SampleNumber.Value)
                {
                    string value2 = value ?? "" ;
                    string logMsg = (GetType().Name + ".SampleNumber " + value2);
                    if (UndoVisible)
                    {
                        m_SampleNumber.Value = value2;
                        IsDirty = true;
                        OnPropertyChanged("SampleNumber");
                    }
                    else
                    {
                        m_SampleNumber.Value = value2;
                        IsDirty = true;
                        OnPropertyChanged("SampleNumber");
                    }
                }
            }
        }

        /// <summary>
        /// An integer code with no range check; Mapper supplies 0 when the column is missing or
        /// empty.
        /// </summary>
        public int SeasonCode
        {
            get { return m_SeasonCode.Value; }
            set
            {
                if (value != m_SeasonCode.Value)
                {
                    string logMsg = (GetType().Name + ".SeasonCode " + value.ToString());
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
        /// Doubles are compared with !=, so a change is detected only for a different value.
        /// Assigning NaN always counts as a change, because NaN never equals itself.
        /// </summary>
        public double DM
        {
            get { return m_DM.Value; }
            set
            {
                if (value != m_DM.Value)
                {
                    string logMsg = (GetType().Name + ".DM " + value.ToString());
                    if (UndoVisible)
                    {
                        m_DM.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("DM");
                    }
                    else
                    {
                        m_DM.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("DM");
                    }
                }
            }
        }

        /// <summary>
        /// Same double pattern as DM; Equals later compares this value exactly, with no tolerance.
        /// </summary>
        public double TotalN
        {
            get { return m_TotalN.Value; }
            set
            {
                if (value != m_TotalN.Value)
                {
                    string logMsg = (GetType().Name + ".TotalN " + value.ToString());
                    if (UndoVisible)
                    {
                        m_TotalN.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("TotalN");
                    }
                    else
                    {
                        m_TotalN.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("TotalN");
                    }
                }
            }
        }

        /// <summary>
        /// NH4, N, NIncorp, NInject, P2O5, K2O and S all follow the DM pattern: an exactly equal
        /// value is ignored, and anything else is stored, dirties the object and raises a
        /// notification named after the property.
        /// </summary>
        public double NH4
        {
            get { return m_NH4.Value; }
            set
            {
                if (value != m_NH4.Value)
                {
                    string logMsg = (GetType().Name + ".NH4 " + value.ToString());
                    if (UndoVisible)
                    {
                        m_NH4.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("NH4");
                    }
                    else
                    {
                        m_NH4.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("NH4");
                    }
                }
            }
        }

        public double N
        {
            get { return m_N.Value; }
            set
            {
                if (value != m_N.Value)
                {
                    string logMsg = (GetType().Name + ".N " + value.ToString());
                    if (UndoVisible)
                    {
                        m_N.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("N");
                    }
                    else
                    {
                        m_N.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("N");
                    }
                }
            }
        }

        public double NIncorp
        {
            get { return m_NIncorp.Value; }
            set
            {
                if (value != m_NIncorp.Value)
                {
                    string logMsg = (GetType().Name + ".NIncorp " + value.ToString());
                    if (UndoVisible)
                    {
                        m_NIncorp.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("NIncorp");
                    }
                    else
                    {
                        m_NIncorp.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("NIncorp");
                    }
                }
            }
        }

        public double NInject
        {
            get { return m_NInject.Value; }
            set
            {
                if (value != m_NInject.Value)
                {
                    string logMsg = (GetType().Name + ".NInject " + value.ToString());
                    if (UndoVisible)
                    {
                        m_NInject.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("NInject");
                    }
                    else
                    {
                        m_NInject.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("NInject");
                    }
                }
            }
        }

        public double P2O5
        {
            get { return m_P2O5.Value; }
            set
            {
                if (value != m_P2O5.Value)
                {
                    string logMsg = (GetType().Name + ".P2O5 " + value.ToString());
                    if (UndoVisible)
                    {
                        m_P2O5.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("P2O5");
                    }
                    else
                    {
                        m_P2O5.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("P2O5");
                    }
                }
            }
        }

        public double K2O
        {
            get { return m_K2O.Value; }
            set
            {
                if (value != m_K2O.Value)
                {
                    string logMsg = (GetType().Name + ".K2O " + value.ToString());
                    if (UndoVisible)
                    {
                        m_K2O.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("K2O");
                    }
                    else
                    {
                        m_K2O.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("K2O");
                    }
                }
            }
        }

        public double S
        {
            get { return m_S.Value; }
            set
            {
                if (value != m_S.Value)
                {
                    string logMsg = (GetType().Name + ".S " + value.ToString());
                    if (UndoVisible)
                    {
                        m_S.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("S");
                    }
                    else
                    {
                        m_S.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("S");
                    }
                }
            }
        }

        /// <summary>
        /// Null becomes the empty string, as in the other text setters.
        /// </summary>
        public string CollectorName
        {
            get { return m_CollectorName.Value; }
            set
            {
                if (value != m_CollectorName.Value)
                {
                    string value2 = value ?? "" ;
                    string logMsg = (GetType().Name + ".CollectorName " + value2);
                    if (UndoVisible)
                    {
                        m_CollectorName.Value = value2;
                        IsDirty = true;
                        OnPropertyChanged("CollectorName");
                    }
                    else
                    {
                        m_CollectorName.Value = value2;
                        IsDirty = true;
                        OnPropertyChanged("CollectorName");
                    }
                }
            }
        }

        /// <summary>
        /// Integer code with no range check; Mapper turns an empty column into 0.
        /// </summary>
        public int CollectionMethod
        {
            get { return m_CollectionMethod.Value; }
            set
            {
                if (value != m_CollectionMethod.Value)
                {
                    string logMsg = (GetType().Name + ".CollectionMethod " + value.ToString());
                    if (UndoVisible)
                    {
                        m_CollectionMethod.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CollectionMethod");
                    }
                    else
                    {
                        m_CollectionMethod.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CollectionMethod");
                    }
                }
            }
        }

        /// <summary>
        /// Free text with null stored as the empty string; Validate checks it only for null.
        /// </summary>
        public string SOP
        {
            get { return m_SOP.Value; }
            set
            {
                if (value != m_SOP.Value)
                {
                    string value2 = value ?? "" ;
                    string logMsg = (GetType().Name + ".SOP " + value2);
                    if (UndoVisible)
                    {
                        m_SOP.Value = value2;
                        IsDirty = true;
                        OnPropertyChanged("SOP");
                    }
                    else
                    {
                        m_SOP.Value = value2;
                        IsDirty = true;
                        OnPropertyChanged("SOP");
                    }
                }
            }
        }

        /// <summary>
        /// Free text; like SOP, Validate checks Notes only for null and leaves an empty value as it
        /// is.
        /// </summary>
        public string Notes
        {
            get { return m_Notes.Value; }
            set
            {
                if (value != m_Notes.Value)
                {
                    string value2 = value ?? "" ;
                    string logMsg = (GetType().Name + ".Notes " + value2);
                    if (UndoVisible)
                    {
                        m_Notes.Value = value2;
                        IsDirty = true;
                        OnPropertyChanged("Notes");
                    }
                    else
                    {
                        m_Notes.Value = value2;
                        IsDirty = true;
                        OnPropertyChanged("Notes");
                    }
                }
            }
        }
		
        #endregion
        
       #region Validation
        /// <summary>
        /// Re-assigns defaults through the setters: a null or empty AnalysisDate or SampleDate
        /// becomes "1980-01-01", and a null text value becomes the empty string. Because the
        /// setters ignore equal values, writing "" over "" changes nothing. Only a real replacement
        /// sets IsDirty and raises a notification.
        /// </summary>
        public void Validate()
        {
            // Each null test comes before the matching Length test, so the Length check cannot
            // throw on a null value.
            if (sourceName == null)
            {
                sourceName = "" ;
            }
            if (sourceName.Length == 0)
            {
                sourceName = "" ;
            }
            if (AnalysisLab == null)
            {
                AnalysisLab = "" ;
            }
            if (AnalysisLab.Length == 0)
            {
                AnalysisLab = "" ;
            }
            if (AnalysisNumber == null)
            {
                AnalysisNumber = "" ;
            }
            if (AnalysisNumber.Length == 0)
            {
                AnalysisNumber = "" ;
            }
            if (AnalysisDate == null)
            {
                AnalysisDate = "1980-01-01" ;
            }
            // Example: Mapper loads a row whose AnalysisDate column is null, so the value is "";
            // here the setter sees "1980-01-01" as different, stores it, sets IsDirty and raises
            // "AnalysisDate".
            if (AnalysisDate.Length == 0)
            {
                AnalysisDate = "1980-01-01" ;
            }
            if (SampleDate == null)
            {
                SampleDate = "1980-01-01" ;
            }
            if (SampleDate.Length == 0)
            {
                SampleDate = "1980-01-01" ;
            }
            if (SampleNumber == null)
            {
                SampleNumber = "" ;
            }
            if (SampleNumber.Length == 0)
            {
                SampleNumber = "" ;
            }
            if (CollectorName == null)
            {
                CollectorName = "" ;
            }
            if (CollectorName.Length == 0)
            {
                CollectorName = "" ;
            }
            // SOP and Notes are checked only for null; an empty value is left as it is.
            if (SOP == null)
            {
                SOP = "" ;
            }
            if (Notes == null)
            {
                Notes = "" ;
            }
        }
        #endregion

        /// <summary>
        /// Merges obj into DataAccess.Data.ManureAnalysisList by ID. It returns true when obj was
        /// appended and false when an existing entry was updated. Only obj and the shared list are
        /// used; the instance the method is called on plays no part. When save is true,
        /// DataAccess.Data.Save is called for the ManureAnalysis type afterwards.
        /// </summary>
        public bool AddToList(ManureAnalysis obj, bool save)
        {
            //--Get a list of all manure analysis records whose ID equals the given object's ID
            List<ManureAnalysis> cp = DataAccess.Data.ManureAnalysisList.FindAll(delegate(ManureAnalysis f) { return f.ID.Equals(obj.ID); });
            // count drives every later branch: 0 means append obj itself, 1 means update that
            // entry in place, and more means update the first entry and delete the rest.
            int count = cp.Count;
            if (count == 0)    //-- No matching record in list.
            {
                //--Add new object to list
                DataAccess.Data.ManureAnalysisList.Add(obj);
            }
            else    //-- One or more matching records in list.
            {
                //--Copy values from given object to the first matching record
                ManureAnalysis d = cp[0];
                // Passing d's own ID keeps the entry's ID, which already equals obj.ID since that
                // is how it matched. CopyTo writes into d itself, so the entry already in the list
                // is what changes, not obj.
                d = obj.CopyTo(d.ID, d);
            }
            //--Remove all remaining matching records from list
            if (count > 0)
            {
                // Starts at 1 so cp[0], the updated entry, survives; with three matches, cp[1] and
                // cp[2] are passed to DataAccess.Data.Delete and false is returned.
                for (int i = 1; i < count; i++)
                {
                    DataAccess.Data.Delete(cp[i]);
                }
                // Runs for every count above zero, including a single match where nothing was
                // deleted.
                DataAccess.Data.Save(typeof(ManureAnalysis), false);
            }

            // Requested by the caller; when a match existed, it runs in addition to the save
            // above.
            if (save)
            {
                DataAccess.Data.Save(typeof(ManureAnalysis), false);
            }

            return (count == 0);   //-- True = record added, False = existing record updated

        }

        #region Copy
        /// <summary>
        /// Copies every stored value of this object onto obj, creating a new ManureAnalysis when
        /// obj is null, and returns the target. Values pass through the target's setters, so each
        /// one that differs sets IsDirty on the target and raises its notification, while equal
        /// values leave it untouched. UndoVisible and IsDirty are not copied.
        /// </summary>
        public ManureAnalysis CopyTo(Guid objID, ManureAnalysis obj)
        {
            if (obj == null)
            {
                obj = new ManureAnalysis();
            }

            // The copy starts with this object's ID; a non-empty objID replaces it at the end, so
            // a target can keep its own ID while taking every other value.
            obj.ID = ID;
            obj.farmID = farmID;
            obj.sourceID = sourceID;
            obj.sourceName = sourceName;
            obj.CropYear = CropYear;
            obj.IsActive = IsActive;
            obj.IsSolid = IsSolid;
            obj.IsAverage = IsAverage;
            obj.AnalysisLab = AnalysisLab;
            obj.AnalysisNumber = AnalysisNumber;
            obj.AnalysisDate = AnalysisDate;
            obj.SampleDate = SampleDate;
            obj.SampleNumber = SampleNumber;
            obj.SeasonCode = SeasonCode;
            obj.DM = DM;
            obj.TotalN = TotalN;
            obj.NH4 = NH4;
            obj.N = N;
            obj.NIncorp = NIncorp;
            obj.NInject = NInject;
            obj.P2O5 = P2O5;
            obj.K2O = K2O;
            obj.S = S;
            obj.CollectorName = CollectorName;
            obj.CollectionMethod = CollectionMethod;
            obj.SOP = SOP;
            obj.Notes = Notes;

            // Guid.Empty means keep the copied ID. Example: a.CopyTo(Guid.Empty, null) yields a
            // new object with a's ID, while a.CopyTo(b.ID, b) first sets b's ID to a's, then back
            // to b's own, and keeps a's other values.
            if (!objID.Equals(System.Guid.Empty))
            {
                obj.ID = objID;
            }

            return obj;
        }
        #endregion

        #region Equals
        /// <summary>
        /// Two objects are equal only when they have the same runtime type and all 27 stored values
        /// match. Strings compare by content and doubles exactly, with no tolerance. UndoVisible
        /// and IsDirty are not compared, so a clean object and a dirty one holding the same values
        /// are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // If parameter is null or of another type return false.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            // Return true if the fields match:
            return (((this.ID == ((ManureAnalysis)obj).ID)
                 && (this.farmID == ((ManureAnalysis)obj).farmID)
                 && (this.sourceID == ((ManureAnalysis)obj).sourceID)
                 && (this.sourceName == ((ManureAnalysis)obj).sourceName)
                 && (this.CropYear == ((ManureAnalysis)obj).CropYear)
                 && (this.IsActive == ((ManureAnalysis)obj).IsActive)
                 && (this.IsSolid == ((ManureAnalysis)obj).IsSolid)
                 && (this.IsAverage == ((ManureAnalysis)obj).IsAverage)
                 && (this.AnalysisLab == ((ManureAnalysis)obj).AnalysisLab)
                 && (this.AnalysisNumber == ((ManureAnalysis)obj).AnalysisNumber)
                 && (this.AnalysisDate == ((ManureAnalysis)obj).AnalysisDate)
                 && (this.SampleDate == ((ManureAnalysis)obj).SampleDate)
                 && (this.SampleNumber == ((ManureAnalysis)obj).SampleNumber)
                 && (this.SeasonCode == ((ManureAnalysis)obj).SeasonCode)
                 && (this.DM == ((ManureAnalysis)obj).DM)
                 && (this.TotalN == ((ManureAnalysis)obj).TotalN)
                 && (this.NH4 == ((ManureAnalysis)obj).NH4)
                 && (this.N == ((ManureAnalysis)obj).N)
                 && (this.NIncorp == ((ManureAnalysis)obj).NIncorp)
                 && (this.NInject == ((ManureAnalysis)obj).NInject)
                 && (this.P2O5 == ((ManureAnalysis)obj).P2O5)
                 && (this.K2O == ((ManureAnalysis)obj).K2O)
                 && (this.S == ((ManureAnalysis)obj).S)
                 && (this.CollectorName == ((ManureAnalysis)obj).CollectorName)
                 && (this.CollectionMethod == ((ManureAnalysis)obj).CollectionMethod)
                 && (this.SOP == ((ManureAnalysis)obj).SOP)
                 && (this.Notes == ((ManureAnalysis)obj).Notes)));
        }
        #endregion

        #region GetHashCode
        /// <summary>
        /// Hashes only ID, which agrees with Equals because equal objects must share an ID; objects
        /// with the same ID but different values share a hash and are told apart by Equals. ID has
        /// a public setter, so changing it changes the hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        #endregion


        #region Mapper
        /// <summary>
        /// Turns data records into ManureAnalysis objects for Reader; each column is read by name
        /// inside its own try, so a missing column falls back to a default instead of failing the
        /// row.
        /// </summary>
        class Mapper : MapperBase<ManureAnalysis>
        {
            protected override ManureAnalysis Map(IDataRecord record)
            {
                try
                {
                    Guid uid;
                    string field;
                    ManureAnalysis obj = new ManureAnalysis();
                    field = null;
                    try
                    {
                        // Asking an IDataRecord for a column name it lacks throws, which the catch
                        // below turns into a fresh Guid; a null column gives DBNull, whose
                        // ToString is the empty string.
                        field = record["ID"].ToString();
                    }
                    catch
                    {
                        field = Guid.NewGuid().ToString();
                    }
                    // A Guid written in the usual hyphenated form is 36 characters, so anything
                    // shorter is replaced by the text of Guid.Empty. Example: a null ID column
                    // yields "", which becomes Guid.Empty's text, parses, and leaves the object
                    // with ID Guid.Empty.
                    if (field.Length < 36)
                    {
                        field = Guid.Empty.ToString();
                    }
                    // If text of 36 or more characters still fails to parse, the assignment is
                    // skipped and obj keeps the fresh Guid from its constructor.
                    if (Guid.TryParse(field, out uid))
                    {
                        obj.ID = uid;
                    }
                    try
                    {
                        field = record["farmID"].ToString();
                    }
                    catch
                    {
                        field = Guid.Empty.ToString();
                    }
                    if (field.Length < 36)
                    {
                        field = Guid.Empty.ToString();
                    }
                    // Same length check and parse as ID, except that a missing farmID column falls
                    // back to Guid.Empty rather than a new Guid; a failed parse leaves the default
                    // Guid.Empty.
                    if (Guid.TryParse(field, out uid))
                    {
                        obj.farmID = uid;
                    }
                    // sourceID is read exactly like farmID, with Guid.Empty as the fallback.
                    try
                    {
                        field = record["sourceID"].ToString();
                    }
                    catch
                    {
                        field = Guid.Empty.ToString();
                    }
                    if (field.Length < 36)
                    {
                        field = Guid.Empty.ToString();
                    }
                    if (Guid.TryParse(field, out uid))
                    {
                        obj.sourceID = uid;
                    }
                    try
                    {
                        field = record["sourceName"].ToString();
                    }
                    catch
                    {
                        field = "";
                    }
                    // Text columns are stored as their ToString result; both a null column and a
                    // missing column become the empty string.
                    obj.sourceName = field;
                    try
                    {
                        field = record["CropYear"].ToString();
                    }
                    catch
                    {
                        field = "0";
                    }
                    // An empty string from a null column becomes "0"; any other non-numeric text
                    // makes Convert.ToInt32 throw and ends the load.
                    obj.CropYear = Convert.ToInt32(field == "" ? "0" : field);
                    try
                    {
                        field = record["IsActive"].ToString();
                    }
                    catch
                    {
                        field = "true";
                    }
                    // Convert.ToBoolean accepts only "True" or "False" in any letter case, with
                    // surrounding whitespace allowed. A column holding a .NET bool prints that way
                    // and parses back. A null column gives the empty string, which throws, as does
                    // numeric text such as "1".
                    obj.IsActive = Convert.ToBoolean(field);
                    try
                    {
                        field = record["IsSolid"].ToString();
                    }
                    catch
                    {
                        field = "true";
                    }
                    obj.IsSolid = Convert.ToBoolean(field);
                    try
                    {
                        field = record["IsAverage"].ToString();
                    }
                    catch
                    {
                        field = "false";
                    }
                    obj.IsAverage = Convert.ToBoolean(field);
                    try
                    {
                        field = record["AnalysisLab"].ToString();
                    }
                    catch
                    {
                        field = "";
                    }
                    obj.AnalysisLab = field;
                    try
                    {
                        field = record["AnalysisNumber"].ToString();
                    }
                    catch
                    {
                        field = "";
                    }
                    obj.AnalysisNumber = field;
                    try
                    {
                        field = record["AnalysisDate"].ToString();
                    }
                    catch
                    {
                        field = "1980-01-01";
                    }
                    // A missing date column yields "1980-01-01", but a null one yields the empty
                    // string, which stays empty until Validate runs.
                    obj.AnalysisDate = field;
                    try
                    {
                        field = record["SampleDate"].ToString();
                    }
                    catch
                    {
                        field = "1980-01-01";
                    }
                    obj.SampleDate = field;
                    try
                    {
                        field = record["SampleNumber"].ToString();
                    }
                    catch
                    {
                        field = "";
                    }
                    obj.SampleNumber = field;
                    try
                    {
                        field = record["SeasonCode"].ToString();
                    }
                    catch
                    {
                        field = "0";
                    }
                    obj.SeasonCode = Convert.ToInt32(field == "" ? "0" : field);
                    try
                    {
                        field = record["DM"].ToString();
                    }
                    catch
                    {
                        field = "0";
                    }
                    if (field == "")
                    {
                        field = "0";
                    }
                    obj.DM = Convert.ToDouble(field);
                    try
                    {
                        field = record["TotalN"].ToString();
                    }
                    catch
                    {
                        field = "0";
                    }
                    if (field == "")
                    {
                        field = "0";
                    }
                    obj.TotalN = Convert.ToDouble(field);
                    try
                    {
                        field = record["NH4"].ToString();
                    }
                    catch
                    {
                        field = "0";
                    }
                    if (field == "")
                    {
                        field = "0";
                    }
                    obj.NH4 = Convert.ToDouble(field);
                    try
                    {
                        field = record["N"].ToString();
                    }
                    catch
                    {
                        field = "0";
                    }
                    if (field == "")
                    {
                        field = "0";
                    }
                    obj.N = Convert.ToDouble(field);
                    try
                    {
                        field = record["NIncorp"].ToString();
                    }
                    catch
                    {
                        field = "0";
                    }
                    if (field == "")
                    {
                        field = "0";
                    }
                    obj.NIncorp = Convert.ToDouble(field);
                    try
                    {
                        field = record["NInject"].ToString();
                    }
                    catch
                    {
                        field = "0";
                    }
                    if (field == "")
                    {
                        field = "0";
                    }
                    obj.NInject = Convert.ToDouble(field);
                    try
                    {
                        field = record["P2O5"].ToString();
                    }
                    catch
                    {
                        field = "0";
                    }
                    if (field == "")
                    {
                        field = "0";
                    }
                    obj.P2O5 = Convert.ToDouble(field);
                    try
                    {
                        field = record["K2O"].ToString();
                    }
                    catch
                    {
                        field = "0";
                    }
                    if (field == "")
                    {
                        field = "0";
                    }
                    obj.K2O = Convert.ToDouble(field);
                    try
                    {
                        field = record["S"].ToString();
                    }
                    catch
                    {
                        field = "0";
                    }
                    if (field == "")
                    {
                        field = "0";
                    }
                    // S is the last double; every double column goes through the same steps as DM.
                    obj.S = Convert.ToDouble(field);
                    try
                    {
                        field = record["CollectorName"].ToString();
                    }
                    catch
                    {
                        field = "";
                    }
                    obj.CollectorName = field;
                    try
                    {
                        field = record["CollectionMethod"].ToString();
                    }
                    catch
                    {
                        field = "0";
                    }
                    // Same empty-to-"0" conversion as CropYear and SeasonCode.
                    obj.CollectionMethod = Convert.ToInt32(field == "" ? "0" : field);
                    try
                    {
                        field = record["SOP"].ToString();
                    }
                    catch
                    {
                        field = "";
                    }
                    obj.SOP = field;
                    try
                    {
                        field = record["Notes"].ToString();
                    }
                    catch
                    {
                        field = "";
                    }
                    obj.Notes = field;
                    // Every setter call above set IsDirty to true, so it is reset here to mark a
                    // freshly loaded object as unchanged.
                    obj.IsDirty = false;
                    return obj;
                }catch{throw;}
            }
            /// <summary>
            /// Advances the reader row by row and maps each row into an UndoRedoList. An empty
            /// result set gives an empty list. The first row that fails to map throws out of the
            /// loop, and the rows already read are discarded with the list.
            /// </summary>
            public UndoRedoList<ManureAnalysis> MapAll(IDataReader reader)
            {
                UndoRedoList<ManureAnalysis> ret = new UndoRedoList<ManureAnalysis>();
                while (reader.Read())
                {
                    // The reader itself is passed to Map because an IDataReader is also the
                    // IDataRecord for its current row.
                    try{ret.Add(Map(reader));}catch{throw;}
                }
                return ret;
            }

        }
        #endregion

        #region Reader
        /// <summary>
        /// Connects this record's Mapper to SnapPlusReaderBase through GetMapper.
        /// </summary>
        public class Reader : SnapPlusReaderBase<ManureAnalysis>
        {
            /// <summary>
            /// Returns a new Mapper on every call.
            /// </summary>
            protected override MapperBase<ManureAnalysis> GetMapper()
            {
                return new Mapper();
            }
            public Reader()
                : base()
            { }
            /// <summary>
            /// The given connection string is assigned to ConnectionString once the base
            /// constructor has finished.
            /// </summary>
            public Reader(string connectionString)
                : base()
            {
                this.ConnectionString = connectionString;
            }
        }
        #endregion
    }
}
