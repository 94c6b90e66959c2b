/*
 * Holds one biosolid-source record in memory as a set of Guid, integer, double and string values,
 * each kept in an UndoRedo holder and exposed through a property whose setter marks the object
 * dirty and raises a change only when the value really changes. The nested Mapper turns each row
 * of an IDataReader into an instance, putting defaults in place of missing, NULL or short values
 * and clearing IsDirty at the end, and Reader hands that Mapper to its reader base. AddToList
 * merges an instance into DataAccess.Data.BiosolidSourcesList by ID through CopyTo and deletes
 * extra matches, while Equals compares every stored value and GetHashCode uses only ID.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DejaVu;
using DejaVu.Collections.Generic;
using DejaDAL;
using DejaDAL.Abstract;


namespace SnapPlus.DejaDAL
{
    /// <summary>
    /// Apart from IsDirty and UndoVisible, which are plain flags, every value lives in an
    /// UndoRedo&lt;T&gt; field read and written through its Value. Equals, CopyTo and the Mapper
    /// each walk the same set of properties in the same order, so a new column has to be added to
    /// each of them as well as to the field list, or it will not be copied, compared or loaded.
    /// </summary>
    public class BiosolidSources : SnapPlusBase<BiosolidSources>
    {
        #region Private member variables

        /// <summary>
        /// Starts true, but every constructor runs _BiosolidSources after the field initialisers
        /// have run, and that sets it back to false, so a newly built object reports clean.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Each new instance receives a fresh Guid as its ID, which the Mapper and CopyTo overwrite
        /// when they supply one. The name string given to each UndoRedo holder matches its property
        /// name.
        /// </summary>
        private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
        /// <summary>
        /// The two reference keys start as Guid.Empty, the same value the Mapper uses when a stored
        /// key is NULL, cannot be read or is shorter than 36 characters.
        /// </summary>
        private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", Guid.Empty);
        private UndoRedo<Guid> m_sourceID = new UndoRedo<Guid>("sourceID", Guid.Empty);
        /// <summary>
        /// Numeric values start at 0, the same value the Mapper falls back to for NULL or
        /// unreadable columns, so a loaded row with no data in these columns matches a new object
        /// in them.
        /// </summary>
        private UndoRedo<int> m_CropYear = new UndoRedo<int>("CropYear", default(int));
        private UndoRedo<int> m_SolidUnits = new UndoRedo<int>("SolidUnits", default(int));
        private UndoRedo<double> m_Density = new UndoRedo<double>("Density", default(double));
        private UndoRedo<double> m_PctSolids = new UndoRedo<double>("PctSolids", default(double));
        private UndoRedo<double> m_TKN = new UndoRedo<double>("TKN", default(double));
        private UndoRedo<double> m_NH4 = new UndoRedo<double>("NH4", default(double));
        private UndoRedo<double> m_OrgN = new UndoRedo<double>("OrgN", default(double));
        private UndoRedo<double> m_TP = new UndoRedo<double>("TP", default(double));
        private UndoRedo<double> m_TRK = new UndoRedo<double>("TRK", default(double));
        /// <summary>
        /// NI is the only text value and defaults to "NA"; Validate restores that default when the
        /// value has become empty.
        /// </summary>
        private UndoRedo<string> m_NI = new UndoRedo<string>("NI", "NA");
        private UndoRedo<double> m_FirstYearNSurface = new UndoRedo<double>("FirstYearNSurface", default(double));
        private UndoRedo<double> m_FirstYearNIncorp = new UndoRedo<double>("FirstYearNIncorp", default(double));
        private UndoRedo<double> m_FirstYearNInject = new UndoRedo<double>("FirstYearNInject", default(double));
        private UndoRedo<double> m_SecondYearN = new UndoRedo<double>("SecondYearN", default(double));
        private UndoRedo<double> m_ThirdYearN = new UndoRedo<double>("ThirdYearN", default(double));
        private UndoRedo<double> m_FirstYearP2O5 = new UndoRedo<double>("FirstYearP2O5", default(double));
        private UndoRedo<double> m_SecondYearP2O5 = new UndoRedo<double>("SecondYearP2O5", default(double));
        private UndoRedo<double> m_ThirdYearP2O5 = new UndoRedo<double>("ThirdYearP2O5", default(double));
        private UndoRedo<double> m_FirstYearK2O = new UndoRedo<double>("FirstYearK2O", default(double));
        private UndoRedo<double> m_SecondYearK2O = new UndoRedo<double>("SecondYearK2O", default(double));
        private UndoRedo<double> m_ThirdYearK2O = new UndoRedo<double>("ThirdYearK2O", default(double));

        #endregion 

        #region Constructors

        /// <summary>
        /// Builds an object with UndoVisible set to true; the Mapper and CopyTo both use this form
        /// when they need a new instance.
        /// </summary>
        public BiosolidSources()
        {
            _BiosolidSources(true);
        }

        /// <summary>
        /// Lets the caller choose UndoVisible instead of the default true.
        /// </summary>
        public BiosolidSources(bool type)
        {
            _BiosolidSources(type);
        }

        /// <summary>
        /// Shared by both constructors: clears IsDirty, undoing the true from the field
        /// initialiser, and records the UndoVisible choice.
        /// </summary>
        private void _BiosolidSources(bool type)
        {
            this.IsDirty = false;
            this.UndoVisible = type;
        }
        #endregion 

        #region Public properties
        /// <summary>
        /// Read by every setter to choose its branch. CopyTo does not copy it, Equals does not
        /// compare it and the Mapper does not touch it, so a copy or a loaded object has whatever
        /// its own constructor set.
        /// </summary>
        public bool UndoVisible { get; set; }

        /// <summary>
        /// Purpose:		indicates if data in the biosolidSources object has changed.
        /// Enhancements:	n/a
        /// </summary>
        public bool IsDirty
        {
            // A plain flag: setters raise it, and the constructors and Mapper.Map lower it.
            // Nothing in this class lowers it after an edit has been made.
            get { return this.m_isDirty; }
            set { this.m_isDirty = value; }
        }

        /// <summary>
        /// Purpose:		To uniquely identify value for column in this table
        /// Enhancements:	n/a
        /// </summary>
        public Guid ID
        {
            get { return this.m_ID.Value; }
            set
            {
                // An equal value returns at once, so re-assigning the current ID neither sets
                // IsDirty nor raises a change; CopyTo onto an object that already holds the same
                // ID therefore leaves that object clean as far as ID goes. When the value differs,
                // it is stored, IsDirty goes true and OnPropertyChanged("ID") fires, in that
                // order.
                if (!value.Equals(this.m_ID.Value))
                {
                    string sv = value.ToString(), msg = this.GetType().Name + ".ID " + sv;
                    if (this.UndoVisible && sv != Guid.Empty.ToString())
                    {
                        this.m_ID.Value = Guid.Parse(sv);
                        this.IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                    else
                    {
                        this.m_ID.Value = Guid.Parse(sv);
                        this.IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                }
            }
        }

        /// <summary>
        /// Purpose:		To uniquely identify value for column in this table
        /// Enhancements:	n/a
        /// </summary>
        public Guid farmID
        {
            get { return this.m_farmID.Value; }
            set
            {
                // Same rule as ID: assigning Guid.Empty to a farmID that is already empty is no
                // change, while moving from any key to Guid.Empty is a change and marks the object
                // dirty.
                if (!value.Equals(this.m_farmID.Value))
                {
                    string sv = value.ToString(), msg = this.GetType().Name + ".farmID " + sv;
                    if (this.UndoVisible && sv != Guid.Empty.ToString())
                    {
                        this.m_farmID.Value = Guid.Parse(sv);
                        this.IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                    else
                    {
                        this.m_farmID.Value = Guid.Parse(sv);
                        this.IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                }
            }
        }

        /// <summary>
        /// Purpose:		To uniquely identify value for column in this table
        /// Enhancements:	n/a
        /// </summary>
        public Guid sourceID
        {
            get { return this.m_sourceID.Value; }
            set
            {
                // sourceID follows the same compare, store, mark dirty and notify sequence. The
                // Mapper assigns it only when the column text parses as a Guid, and otherwise it
                // stays Guid.Empty.
                if (!value.Equals(this.m_sourceID.Value))
                {
                    string sv = value.ToString(), msg = this.GetType().Name + ".sourceID " + sv;
                    if (this.UndoVisible && sv != Guid.Empty.ToString())
                    {
                        this.m_sourceID.Value = Guid.Parse(sv);
                        this.IsDirty = true;
                        OnPropertyChanged("sourceID");
                    }
                    else
                    {
                        this.m_sourceID.Value = Guid.Parse(sv);
                        this.IsDirty = true;
                        OnPropertyChanged("sourceID");
                    }
                }
            }
        }

        /// <summary>
        /// Purpose:		To store data from this column in the database
        /// Enhancements:	n/a
        /// </summary>
        public int CropYear
        {
            get { return this.m_CropYear.Value; }
            set
            {
                // Integer comparison is exact, so assigning 3 when 3 is stored is skipped, and
                // only a different value marks the object dirty.
                if (value != this.m_CropYear.Value)
                {
                    string msg = this.GetType().Name + ".CropYear " + value.ToString();
                    if (this.UndoVisible)
                    {
                        this.m_CropYear.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("CropYear");
                    }
                    else
                    {
                        this.m_CropYear.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("CropYear");
                    }
                }
            }
        }

        /// <summary>
        /// Purpose:		To store data from this column in the database
        /// Enhancements:	n/a
        /// </summary>
        public int SolidUnits
        {
            get { return this.m_SolidUnits.Value; }
            set
            {
                // Like CropYear, SolidUnits is a plain int with no range check here: any value,
                // negatives included, is stored and marks the object dirty if it differs.
                if (value != this.m_SolidUnits.Value)
                {
                    string msg = this.GetType().Name + ".SolidUnits " + value.ToString();
                    if (this.UndoVisible)
                    {
                        this.m_SolidUnits.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SolidUnits");
                    }
                    else
                    {
                        this.m_SolidUnits.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SolidUnits");
                    }
                }
            }
        }

        /// <summary>
        /// Purpose:		To store data from this column in the database
        /// Enhancements:	n/a
        /// </summary>
        public double Density
        {
            get { return this.m_Density.Value; }
            set
            {
                // Doubles are compared with !=, so 1.0 over 1.0 is skipped but any small
                // difference, such as 1.0 over 1.0000001, counts as a change. NaN never equals
                // itself, so assigning NaN always stores, marks dirty and notifies.
                if (value != this.m_Density.Value)
                {
                    string msg = this.GetType().Name + ".Density " + value.ToString();
                    if (this.UndoVisible)
                    {
                        this.m_Density.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("Density");
                    }
                    else
                    {
                        this.m_Density.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("Density");
                    }
                }
            }
        }

        /// <summary>
        /// Purpose:		To store data from this column in the database
        /// Enhancements:	n/a
        /// </summary>
        public double PctSolids
        {
            get { return this.m_PctSolids.Value; }
            set
            {
                // No clamping happens here: a value such as 150 or -5 is stored as given, and the
                // Mapper likewise stores whatever number the column holds.
                if (value != this.m_PctSolids.Value)
                {
                    string msg = this.GetType().Name + ".PctSolids " + value.ToString();
                    if (this.UndoVisible)
                    {
                        this.m_PctSolids.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("PctSolids");
                    }
                    else
                    {
                        this.m_PctSolids.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("PctSolids");
                    }
                }
            }
        }

        /// <summary>
        /// Purpose:		To store data from this column in the database
        /// Enhancements:	n/a
        /// </summary>
        public double TKN
        {
            get { return this.m_TKN.Value; }
            set
            {
                // TKN, NH4 and OrgN are stored independently; no setter here derives one from the
                // others or checks that they agree.
                if (value != this.m_TKN.Value)
                {
                    string msg = this.GetType().Name + ".TKN " + value.ToString();
                    if (this.UndoVisible)
                    {
                        this.m_TKN.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("TKN");
                    }
                    else
                    {
                        this.m_TKN.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("TKN");
                    }
                }
            }
        }

        /// <summary>
        /// Purpose:		To store data from this column in the database
        /// Enhancements:	n/a
        /// </summary>
        public double NH4
        {
            get { return this.m_NH4.Value; }
            set
            {
                if (value != this.m_NH4.Value)
                {
                    string msg = this.GetType().Name + ".NH4 " + value.ToString();
                    if (this.UndoVisible)
                    {
                        this.m_NH4.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("NH4");
                    }
                    else
                    {
                        this.m_NH4.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("NH4");
                    }
                }
            }
        }

        /// <summary>
        /// Purpose:		To store data from this column in the database
        /// Enhancements:	n/a
        /// </summary>
        public double OrgN
        {
            get { return this.m_OrgN.Value; }
            set
            {
                if (value != this.m_OrgN.Value)
                {
                    string msg = this.GetType().Name + ".OrgN " + value.ToString();
                    if (this.UndoVisible)
                    {
                        this.m_OrgN.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("OrgN");
                    }
                    else
                    {
                        this.m_OrgN.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("OrgN");
                    }
                }
            }
        }

        /// <summary>
        /// Purpose:		To store data from this column in the database
        /// Enhancements:	n/a
        /// </summary>
        public double TP
        {
            get { return this.m_TP.Value; }
            set
            {
                if (value != this.m_TP.Value)
                {
                    string msg = this.GetType().Name + ".TP " + value.ToString();
                    if (this.UndoVisible)
                    {
                        this.m_TP.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("TP");
                    }
                    else
                    {
                        this.m_TP.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("TP");
                    }
                }
            }
        }

        /// <summary>
        /// Purpose:		To store data from this column in the database
        /// Enhancements:	n/a
        /// </summary>
        public double TRK
        {
            get { return this.m_TRK.Value; }
            set
            {
                if (value != this.m_TRK.Value)
                {
                    string msg = this.GetType().Name + ".TRK " + value.ToString();
                    if (this.UndoVisible)
                    {
                        this.m_TRK.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("TRK");
                    }
                    else
                    {
                        this.m_TRK.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("TRK");
                    }
                }
            }
        }

        /// <summary>
        /// Purpose:		To store data from this column in the database
        /// Enhancements:	n/a
        /// </summary>
        public string NI
        {
            get { return this.m_NI.Value; }
            set
            {
                // Strings compare by value here. A null value never equals a stored string, so
                // assigning null to an NI that holds "" still stores "", sets IsDirty and raises
                // the change.
                if (value != this.m_NI.Value)
                {
                    // Null is turned into "", so NI never holds null after a set; Validate then
                    // turns "" into "NA".
                    string sValue = (value == null) ? "" : value, msg = this.GetType().Name + ".NI " + sValue;
                    if (this.UndoVisible)
                    {
                        this.m_NI.Value = sValue;
                        this.IsDirty = true;
                        OnPropertyChanged("NI");
                    }
                    else
                    {
                        this.m_NI.Value = sValue;
                        this.IsDirty = true;
                        OnPropertyChanged("NI");
                    }
                }
            }
        }

        /// <summary>
        /// Purpose:		To store data from this column in the database
        /// Enhancements:	n/a
        /// </summary>
        public double FirstYearNSurface
        {
            get { return this.m_FirstYearNSurface.Value; }
            set
            {
                // The first year has three separate N values (Surface, Incorp, Inject), while the
                // later years have one N value each; nothing in this class chooses among them.
                if (value != this.m_FirstYearNSurface.Value)
                {
                    string msg = this.GetType().Name + ".FirstYearNSurface " + value.ToString();
                    if (this.UndoVisible)
                    {
                        // The store and IsDirty both happen before OnPropertyChanged, so a
                        // listener that reads this property or IsDirty during the notification
                        // sees the new value and a dirty object.
                        this.m_FirstYearNSurface.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("FirstYearNSurface");
                    }
                    else
                    {
                        this.m_FirstYearNSurface.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("FirstYearNSurface");
                    }
                }
            }
        }

        /// <summary>
        /// Purpose:		To store data from this column in the database
        /// Enhancements:	n/a
        /// </summary>
        public double FirstYearNIncorp
        {
            get { return this.m_FirstYearNIncorp.Value; }
            set
            {
                if (value != this.m_FirstYearNIncorp.Value)
                {
                    string msg = this.GetType().Name + ".FirstYearNIncorp " + value.ToString();
                    if (this.UndoVisible)
                    {
                        this.m_FirstYearNIncorp.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("FirstYearNIncorp");
                    }
                    else
                    {
                        this.m_FirstYearNIncorp.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("FirstYearNIncorp");
                    }
                }
            }
        }

        /// <summary>
        /// Purpose:		To store data from this column in the database
        /// Enhancements:	n/a
        /// </summary>
        public double FirstYearNInject
        {
            get { return this.m_FirstYearNInject.Value; }
            set
            {
                if (value != this.m_FirstYearNInject.Value)
                {
                    string msg = this.GetType().Name + ".FirstYearNInject " + value.ToString();
                    if (this.UndoVisible)
                    {
                        this.m_FirstYearNInject.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("FirstYearNInject");
                    }
                    else
                    {
                        this.m_FirstYearNInject.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("FirstYearNInject");
                    }
                }
            }
        }

        /// <summary>
        /// Purpose:		To store data from this column in the database
        /// Enhancements:	n/a
        /// </summary>
        public double SecondYearN
        {
            get { return this.m_SecondYearN.Value; }
            set
            {
                if (value != this.m_SecondYearN.Value)
                {
                    string msg = this.GetType().Name + ".SecondYearN " + value.ToString();
                    if (this.UndoVisible)
                    {
                        this.m_SecondYearN.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SecondYearN");
                    }
                    else
                    {
                        this.m_SecondYearN.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SecondYearN");
                    }
                }
            }
        }

        /// <summary>
        /// Purpose:		To store data from this column in the database
        /// Enhancements:	n/a
        /// </summary>
        public double ThirdYearN
        {
            get { return this.m_ThirdYearN.Value; }
            set
            {
                if (value != this.m_ThirdYearN.Value)
                {
                    string msg = this.GetType().Name + ".ThirdYearN " + value.ToString();
                    if (this.UndoVisible)
                    {
                        this.m_ThirdYearN.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("ThirdYearN");
                    }
                    else
                    {
                        this.m_ThirdYearN.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("ThirdYearN");
                    }
                }
            }
        }

        /// <summary>
        /// Purpose:		To store data from this column in the database
        /// Enhancements:	n/a
        /// </summary>
        public double FirstYearP2O5
        {
            get { return this.m_FirstYearP2O5.Value; }
            set
            {
                // The P2O5 and K2O values follow the same first, second and third year layout as
                // N. Each is an independent double with the same compare and notify rule.
                if (value != this.m_FirstYearP2O5.Value)
                {
                    string msg = this.GetType().Name + ".FirstYearP2O5 " + value.ToString();
                    if (this.UndoVisible)
                    {
                        this.m_FirstYearP2O5.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("FirstYearP2O5");
                    }
                    else
                    {
                        this.m_FirstYearP2O5.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("FirstYearP2O5");
                    }
                }
            }
        }

        /// <summary>
        /// Purpose:		To store data from this column in the database
        /// Enhancements:	n/a
        /// </summary>
        public double SecondYearP2O5
        {
            get { return this.m_SecondYearP2O5.Value; }
            set
            {
                if (value != this.m_SecondYearP2O5.Value)
                {
                    string msg = this.GetType().Name + ".SecondYearP2O5 " + value.ToString();
                    if (this.UndoVisible)
                    {
                        this.m_SecondYearP2O5.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SecondYearP2O5");
                    }
                    else
                    {
                        this.m_SecondYearP2O5.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SecondYearP2O5");
                    }
                }
            }
        }

        /// <summary>
        /// Purpose:		To store data from this column in the database
        /// Enhancements:	n/a
        /// </summary>
        public double ThirdYearP2O5
        {
            get { return this.m_ThirdYearP2O5.Value; }
            set
            {
                if (value != this.m_ThirdYearP2O5.Value)
                {
                    string msg = this.GetType().Name + ".ThirdYearP2O5 " + value.ToString();
                    if (this.UndoVisible)
                    {
                        this.m_ThirdYearP2O5.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("ThirdYearP2O5");
                    }
                    else
                    {
                        this.m_ThirdYearP2O5.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("ThirdYearP2O5");
                    }
                }
            }
        }

        /// <summary>
        /// Purpose:		To store data from this column in the database
        /// Enhancements:	n/a
        /// </summary>
        public double FirstYearK2O
        {
            get { return this.m_FirstYearK2O.Value; }
            set
            {
                if (value != this.m_FirstYearK2O.Value)
                {
                    string msg = this.GetType().Name + ".FirstYearK2O " + value.ToString();
                    if (this.UndoVisible)
                    {
                        this.m_FirstYearK2O.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("FirstYearK2O");
                    }
                    else
                    {
                        this.m_FirstYearK2O.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("FirstYearK2O");
                    }
                }
            }
        }

        /// <summary>
        /// Purpose:		To store data from this column in the database
        /// Enhancements:	n/a
        /// </summary>
        public double SecondYearK2O
        {
            get { return this.m_SecondYearK2O.Value; }
            set
            {
                if (value != this.m_SecondYearK2O.Value)
                {
                    string msg = this.GetType().Name + ".SecondYearK2O " + value.ToString();
                    if (this.UndoVisible)
                    {
                        this.m_SecondYearK2O.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SecondYearK2O");
                    }
                    else
                    {
                        this.m_SecondYearK2O.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SecondYearK2O");
                    }
                }
            }
        }

        /// <summary>
        /// Purpose:		To store data from this column in the database
        /// Enhancements:	n/a
        /// </summary>
        public double ThirdYearK2O
        {
            get { return this.m_ThirdYearK2O.Value; }
            set
            {
                if (value != this.m_ThirdYearK2O.Value)
                {
                    string msg = this.GetType().Name + ".ThirdYearK2O " + value.ToString();
                    if (this.UndoVisible)
                    {
                        this.m_ThirdYearK2O.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("ThirdYearK2O");
                    }
                    else
                    {
                        this.m_ThirdYearK2O.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("ThirdYearK2O");
                    }
                }
            }
        }

        #endregion 

        #region Public member methods

        /// <summary>
        /// Purpose:		To set invalid values to valid defaults.
        /// Enhancements:	n/a.
        /// </summary>
        public void Validate()
        {
            // Only NI gets a default restored: null or "" becomes "NA" through the setter, so a
            // repaired object ends up dirty and raises a change for NI. A value made only of
            // spaces is left as it is, and numeric and Guid values are not checked.
            if (this.NI == null) { this.NI = "NA"; }
            // Runs after the null test, so by this point NI is never null and reading Length is
            // reached only with a string.
            if (this.NI.Length == 0) { this.NI = "NA"; }
        }

        /// <summary>
        /// Merges obj, not this instance, into DataAccess.Data.BiosolidSourcesList by ID. It
        /// returns true when obj was appended and false when an existing entry was updated. When
        /// matches existed, the first one receives obj's values through CopyTo, extra matches are
        /// deleted and the type is saved even if save is false; save set to true adds one more Save
        /// call.
        /// </summary>
        public bool AddToList(BiosolidSources obj, bool save)
        {
            // Collects every entry whose ID equals obj.ID; more than one match means duplicates,
            // which the steps below reduce to the first.
            List<BiosolidSources> list = DataAccess.Data.BiosolidSourcesList.FindAll(delegate(BiosolidSources f) { return f.ID.Equals(obj.ID); });
            int ctr = list.Count;
            // With no match, obj is passed to the list's Add as it is.
            if (ctr == 0) { DataAccess.Data.BiosolidSourcesList.Add(obj); }
            else { BiosolidSources f = list[0]; f = obj.CopyTo(f.ID, f); }
            if (ctr > 0)
            {
                // Starts at 1 so only the extra matches go to DataAccess.Data.Delete. For example,
                // with three matches, list[1] and list[2] are deleted and list[0] keeps the merged
                // values.
                for (int i = 1; i < ctr; i++) { DataAccess.Data.Delete(list[i]); }
                // Runs whenever a match existed, whatever the save flag, so every update path ends
                // with a Save of the BiosolidSources type.
                DataAccess.Data.Save(typeof(BiosolidSources), false);
            }
            // For an update with save true, Save is called a second time; for a new entry with
            // save false, nothing is saved here.
            if (save) { DataAccess.Data.Save(typeof(BiosolidSources), false); }
            // ctr is the number of matches counted before the merge, so the result tells whether
            // obj was new.
            return (ctr == 0) ? true : false;
        }

        /// <summary>
        /// Copies every stored value from this object onto obj and returns obj, creating a new
        /// object with UndoVisible true when obj is null. Each assignment goes through a setter, so
        /// obj becomes dirty and raises changes only for values that differ; copying onto an
        /// identical object leaves its IsDirty untouched.
        /// </summary>
        public BiosolidSources CopyTo(Guid objID, BiosolidSources obj)
        {
            // A new target starts with its own fresh Guid, which the next step replaces with this
            // object's ID.
            if (obj == null) { obj = new BiosolidSources(); }
            // ID is copied first and may be replaced at the end. With a non-empty objID that
            // differs from this.ID, the target's ID therefore changes twice and two ID changes are
            // raised.
            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.sourceID = this.sourceID;
            obj.CropYear = this.CropYear;
            obj.SolidUnits = this.SolidUnits;
            obj.Density = this.Density;
            obj.PctSolids = this.PctSolids;
            obj.TKN = this.TKN;
            obj.NH4 = this.NH4;
            obj.OrgN = this.OrgN;
            obj.TP = this.TP;
            obj.TRK = this.TRK;
            obj.NI = this.NI;
            obj.FirstYearNSurface = this.FirstYearNSurface;
            obj.FirstYearNIncorp = this.FirstYearNIncorp;
            obj.FirstYearNInject = this.FirstYearNInject;
            obj.SecondYearN = this.SecondYearN;
            obj.ThirdYearN = this.ThirdYearN;
            obj.FirstYearP2O5 = this.FirstYearP2O5;
            obj.SecondYearP2O5 = this.SecondYearP2O5;
            obj.ThirdYearP2O5 = this.ThirdYearP2O5;
            obj.FirstYearK2O = this.FirstYearK2O;
            obj.SecondYearK2O = this.SecondYearK2O;
            obj.ThirdYearK2O = this.ThirdYearK2O;

            // Guid.Empty means keep this.ID; any other objID becomes the target's ID. For example,
            // CopyTo(Guid.Empty, null) gives a copy sharing this object's ID, which Equals treats
            // as equal, while CopyTo(newId, null) gives the same values under newId, which Equals
            // treats as different.
            if (objID != Guid.Empty) { obj.ID = objID; }
            return obj;
        }

        /// <summary>
        /// Two objects are equal only when they have exactly the same runtime type and every stored
        /// value matches. IsDirty and UndoVisible are ignored, so a clean object and a dirty object
        /// holding identical values compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Comparing GetType results rather than using an is check means an instance of a
            // derived type never equals a BiosolidSources, and it guarantees the casts below
            // succeed.
            if (obj == null || this.GetType() != obj.GetType()) { return false; }
            if (this.ID != ((BiosolidSources)obj).ID) { return false; }
            if (this.farmID != ((BiosolidSources)obj).farmID) { return false; }
            if (this.sourceID != ((BiosolidSources)obj).sourceID) { return false; }
            if (this.CropYear != ((BiosolidSources)obj).CropYear) { return false; }
            if (this.SolidUnits != ((BiosolidSources)obj).SolidUnits) { return false; }
            // Double fields use ==, so a field holding NaN on both sides makes the objects
            // unequal, and values that differ only through rounding are unequal too.
            if (this.Density != ((BiosolidSources)obj).Density) { return false; }
            if (this.PctSolids != ((BiosolidSources)obj).PctSolids) { return false; }
            if (this.TKN != ((BiosolidSources)obj).TKN) { return false; }
            if (this.NH4 != ((BiosolidSources)obj).NH4) { return false; }
            if (this.OrgN != ((BiosolidSources)obj).OrgN) { return false; }
            if (this.TP != ((BiosolidSources)obj).TP) { return false; }
            if (this.TRK != ((BiosolidSources)obj).TRK) { return false; }
            // String != compares text ordinally and with case, so "na" and "NA" differ.
            if (this.NI != ((BiosolidSources)obj).NI) { return false; }
            if (this.FirstYearNSurface != ((BiosolidSources)obj).FirstYearNSurface) { return false; }
            if (this.FirstYearNIncorp != ((BiosolidSources)obj).FirstYearNIncorp) { return false; }
            if (this.FirstYearNInject != ((BiosolidSources)obj).FirstYearNInject) { return false; }
            if (this.SecondYearN != ((BiosolidSources)obj).SecondYearN) { return false; }
            if (this.ThirdYearN != ((BiosolidSources)obj).ThirdYearN) { return false; }
            if (this.FirstYearP2O5 != ((BiosolidSources)obj).FirstYearP2O5) { return false; }
            if (this.SecondYearP2O5 != ((BiosolidSources)obj).SecondYearP2O5) { return false; }
            if (this.ThirdYearP2O5 != ((BiosolidSources)obj).ThirdYearP2O5) { return false; }
            if (this.FirstYearK2O != ((BiosolidSources)obj).FirstYearK2O) { return false; }
            if (this.SecondYearK2O != ((BiosolidSources)obj).SecondYearK2O) { return false; }
            if (this.ThirdYearK2O != ((BiosolidSources)obj).ThirdYearK2O) { return false; }
            return true;
        }

        /// <summary>
        /// Uses only ID, which stays consistent with Equals because equal objects always share an
        /// ID; objects with the same ID but different values share a hash code and are told apart
        /// by Equals. ID has a setter, so it must not change while the object is a key in a
        /// hash-based collection, since its hash changes with it.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        #endregion 

        #region private class Mapper
        /// <summary>
        /// Turns data rows into BiosolidSources objects for the Reader below. Every column is
        /// looked up by name through the record's string indexer, so column order in the query does
        /// not matter.
        /// </summary>
        private class Mapper : MapperBase<BiosolidSources>
        {
            /// <summary>
            /// Builds one object from the current row. Each column goes through read, fall back,
            /// convert: when reading the column throws, for example because it is absent, a default
            /// takes its place. Conversion errors are not caught there and leave Map through the
            /// rethrow at the end, so one bad value aborts the whole row.
            /// </summary>
            protected override BiosolidSources Map(IDataRecord record)
            {
                try
                {
                    // Created with the parameterless constructor, so the loaded object has
                    // UndoVisible true and a fresh ID until the ID column replaces it; the setters
                    // below raise IsDirty, which is reset at the end.
                    BiosolidSources results = new BiosolidSources();
                    String s = null;
                    Guid g;

                    // Only the ID column falls back to a fresh Guid when it cannot be read, so a
                    // row read without an ID column still gets a distinct ID; the other key
                    // columns fall back to Guid.Empty.
                    try { s = record["ID"].ToString(); } catch { s = Guid.NewGuid().ToString(); }
                    // Text shorter than 36 characters, the length of the hyphenated Guid text
                    // form, counts as no value. A NULL column gives "" and so loads as Guid.Empty
                    // rather than a fresh Guid, and a 32-digit form without hyphens is treated the
                    // same way.
                    if (s.Length < 36) { s = Guid.Empty.ToString(); }
                    // When text of 36 or more characters still fails TryParse, ID is not assigned
                    // and keeps the fresh Guid from the constructor; for farmID and sourceID the
                    // same case leaves Guid.Empty.
                    if (Guid.TryParse(s, out g)) { results.ID = g; }

                    try { s = record["farmID"].ToString(); } catch { s = Guid.Empty.ToString(); }
                    if (s.Length < 36) { s = Guid.Empty.ToString(); }
                    if (Guid.TryParse(s, out g)) { results.farmID = g; }

                    try { s = record["sourceID"].ToString(); } catch { s = Guid.Empty.ToString(); }
                    if (s.Length < 36) { s = Guid.Empty.ToString(); }
                    if (Guid.TryParse(s, out g)) { results.sourceID = g; }

                    // As with the double columns, a NULL integer column arrives as "" and is
                    // read as 0.
                    try { s = record["CropYear"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    // Convert.ToInt32 parses with the current culture and throws on text such as
                    // "2.5" or on a number outside the int range; that exception leaves Map.
                    results.CropYear = Convert.ToInt32(s);

                    try { s = record["SolidUnits"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    results.SolidUnits = Convert.ToInt32(s);

                    try { s = record["Density"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    results.Density = Convert.ToDouble(s);

                    try { s = record["PctSolids"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    results.PctSolids = Convert.ToDouble(s);

                    try { s = record["TKN"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    results.TKN = Convert.ToDouble(s);

                    try { s = record["NH4"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    results.NH4 = Convert.ToDouble(s);

                    try { s = record["OrgN"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    results.OrgN = Convert.ToDouble(s);

                    try { s = record["TP"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    results.TP = Convert.ToDouble(s);

                    try { s = record["TRK"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    results.TRK = Convert.ToDouble(s);

                    // NI has no empty-string check: a NULL column gives "" and is stored as "",
                    // and "NA" is used only when reading the column throws. Validate can turn that
                    // "" into "NA" afterwards.
                    try { s = record["NI"].ToString(); } catch { s = "NA"; }
                    results.NI = s;

                    try { s = record["FirstYearNSurface"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    results.FirstYearNSurface = Convert.ToDouble(s);

                    try { s = record["FirstYearNIncorp"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    results.FirstYearNIncorp = Convert.ToDouble(s);

                    try { s = record["FirstYearNInject"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    results.FirstYearNInject = Convert.ToDouble(s);

                    try { s = record["SecondYearN"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    results.SecondYearN = Convert.ToDouble(s);

                    try { s = record["ThirdYearN"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    results.ThirdYearN = Convert.ToDouble(s);

                    try { s = record["FirstYearP2O5"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    results.FirstYearP2O5 = Convert.ToDouble(s);

                    try { s = record["SecondYearP2O5"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    results.SecondYearP2O5 = Convert.ToDouble(s);

                    try { s = record["ThirdYearP2O5"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    results.ThirdYearP2O5 = Convert.ToDouble(s);

                    try { s = record["FirstYearK2O"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    results.FirstYearK2O = Convert.ToDouble(s);

                    try { s = record["SecondYearK2O"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    results.SecondYearK2O = Convert.ToDouble(s);

                    try { s = record["ThirdYearK2O"].ToString(); } catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    results.ThirdYearK2O = Convert.ToDouble(s);

                    // Clears the dirty flag that the setters above raised, so a freshly loaded row
                    // reports no unsaved changes.
                    results.IsDirty = false;
                    return results;
                }
                catch { throw; }
            }
            /// <summary>
            /// Reads rows until the reader is exhausted, mapping each current row through Map, with
            /// the reader itself serving as the record, and returns them in reader order. An empty
            /// result set gives an empty list. A row that fails to map stops the loop and passes
            /// the exception on, and the rows already mapped are not returned.
            /// </summary>
            public UndoRedoList<BiosolidSources> MapAll(IDataReader reader)
            {
                UndoRedoList<BiosolidSources> results = new UndoRedoList<BiosolidSources>();
                // Read moves to the next row before Map runs, so Map always sees a current row and
                // the loop ends when Read returns false.
                while (reader.Read()) { try { results.Add(this.Map(reader)); } catch { throw; } }
                return results;
            }
        }
        #endregion
        #region public class Reader
        /// <summary>
        /// Links the BiosolidSources Mapper to SnapPlusReaderBase; GetMapper supplies the Mapper
        /// that turns each row into an object.
        /// </summary>
        public class Reader : SnapPlusReaderBase<BiosolidSources>
        {
            /// <summary>
            /// Returns a new Mapper on each call; Mapper declares no fields, so every instance
            /// behaves the same.
            /// </summary>
            protected override MapperBase<BiosolidSources> GetMapper()
            {
                return new BiosolidSources.Mapper();
            }
            public Reader() : base() { }
            /// <summary>
            /// Calls the base constructor first and only then sets ConnectionString, so the given
            /// string replaces whatever the base constructor set; the parameterless form keeps the
            /// base's own setting.
            /// </summary>
            public Reader(string connectionString) : base() { base.ConnectionString = connectionString; }
        }
        #endregion
    }
}
