/*
 * Holds one set of model results for a field and crop year: GUID keys, a crop year, a group of
 * double-valued results, a validity flag and an update-date string, each kept in a named DejaVu
 * UndoRedo wrapper. Every property setter ignores a value equal to the stored one; otherwise it
 * stores the value, sets IsDirty and calls OnPropertyChanged. AddToList merges an instance into
 * DataAccess.Data.ModelResultsPIList: it either updates a matching stored row through CopyTo or
 * appends the new instance, then deletes the other rows found for the same ID or the same field
 * and year, and saves. The nested Mapper builds instances from IDataRecord rows, falling back per
 * column and clearing IsDirty at the end, and Reader hands that Mapper to SnapPlusReaderBase.
 * Equals compares every property, while GetHashCode uses only ID.
 */
using System;
using System.Data;
using DejaVu;
using DejaVu.Collections.Generic;
using System.Collections.Generic;
using DejaDAL.Abstract;
using System.Xml.Serialization;

namespace SnapPlus.DejaDAL
{
    public class ModelResultsPI : SnapPlusBase<ModelResultsPI>
    {
        /// <summary>
        /// Starts true, but both constructors route through _ModelResultsPI, which sets it false,
        /// so a newly built instance is clean until a setter stores a changed value.
        /// </summary>
        bool m_isDirty = true;
        /// <summary>
        /// Each instance gets its own fresh Guid as its default ID. Mapper.Map relies on this when
        /// a stored ID string is 36 or more characters but fails to parse, because obj.ID is then
        /// left at this random value.
        /// </summary>
        UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
        /// <summary>
        /// The other key GUIDs start as Guid.Empty, because new Guid() is all zeros.
        /// </summary>
        UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", new Guid());
        UndoRedo<Guid> m_fieldID = new UndoRedo<Guid>("fieldID", new Guid());
        UndoRedo<Guid> m_cropYearID = new UndoRedo<Guid>("cropYearID", new Guid());
        UndoRedo<int> m_cropYear = new UndoRedo<int>("cropYear", 0);
        /// <summary>
        /// Every double result starts at -9999. Mapper.Map writes the same number when a column is
        /// missing, but writes 0 when the column holds an empty value.
        /// </summary>
        UndoRedo<double> m_AdjSurfaceBrayP1 = new UndoRedo<double>("AdjSurfaceBrayP1", -9999);
        UndoRedo<double> m_AdjPlowBrayP1 = new UndoRedo<double>("AdjPlowBrayP1", -9999);
        UndoRedo<double> m_FallAdjSurfaceBrayP1 = new UndoRedo<double>("FallAdjSurfaceBrayP1", -9999);
        UndoRedo<double> m_BulkSoilTotalP = new UndoRedo<double>("BulkSoilTotalP", -9999);
        UndoRedo<double> m_SoilParticulate = new UndoRedo<double>("SoilParticulate", -9999);
        UndoRedo<double> m_SoilSoluble = new UndoRedo<double>("SoilSoluble", -9999);
        UndoRedo<double> m_ManureFrozen = new UndoRedo<double>("ManureFrozen", -9999);
        UndoRedo<double> m_ManureNonFrozen = new UndoRedo<double>("ManureNonFrozen", -9999);
        UndoRedo<double> m_Soluble = new UndoRedo<double>("Soluble", -9999);
        UndoRedo<double> m_Total = new UndoRedo<double>("Total", -9999);
        UndoRedo<double> m_RunoffSummer = new UndoRedo<double>("RunoffSummer", -9999);
        UndoRedo<double> m_RunoffWinter = new UndoRedo<double>("RunoffWinter", -9999);
        UndoRedo<double> m_SolubleAnnual = new UndoRedo<double>("SolubleAnnual", -9999);
        UndoRedo<double> m_SolubleSummer = new UndoRedo<double>("SolubleSummer", -9999);
        UndoRedo<double> m_SolubleWinter = new UndoRedo<double>("SolubleWinter", -9999);
        UndoRedo<double> m_SolublePCarryoverFall = new UndoRedo<double>("SolublePCarryoverFall", -9999);
        UndoRedo<double> m_SolublePCarryoverWinter = new UndoRedo<double>("SolublePCarryoverWinter", -9999);
        /// <summary>
        /// Starts true. Mapper.Map also falls back to true for a missing or empty column, so a
        /// freshly built or partly read row reads as invalid until it is set otherwise.
        /// </summary>
        UndoRedo<bool> m_InvalidModel = new UndoRedo<bool>("InvalidModel", true);
        /// <summary>
        /// Validate restores this same default string when the stored date is null or empty.
        /// </summary>
        UndoRedo<string> m_ModelUpdateDate = new UndoRedo<string>("ModelUpdateDate", "1980-01-01");

        /// <summary>
        /// Used by Mapper.Map and by CopyTo when it is given null, so those instances always have
        /// UndoVisible set to true.
        /// </summary>
        public ModelResultsPI()
        {
            _ModelResultsPI(true);
        }

        /// <summary>
        /// type becomes UndoVisible. Every setter tests that flag, and either branch stores the
        /// value the same way.
        /// </summary>
        public ModelResultsPI(bool type)
        {
            _ModelResultsPI(type);
        }

        /// <summary>
        /// Runs after the field initializers. This is what turns m_isDirty from its initial true to
        /// false, so constructors must keep calling it.
        /// </summary>
        void _ModelResultsPI(bool type)
        {
            IsDirty = false;
            this.UndoVisible = type;
        }

        /// <summary>
        /// Each setter reads this flag. The ID-type setters also test it against Guid.Empty, yet
        /// both branches store the value, set IsDirty and raise the event.
        /// </summary>
        public bool UndoVisible { get; set; }

        /// <summary>
        /// Set to true by any setter that changes its value, including the setter calls made inside
        /// CopyTo and Mapper.Map. It is cleared by the constructors and at the end of Mapper.Map.
        /// </summary>
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        #region Properties

        /// <summary>
        /// Assigning the current ID does nothing and raises no event. A different value is turned
        /// into a string and parsed back, which gives the same Guid, so Guid.Empty is stored like
        /// any other value (through the else branch).
        /// </summary>
        public Guid ID
        {
            get { return this.m_ID.Value; }
            set
            {
                if (value != m_ID.Value)
                {
                    string setvalue = value.ToString();
                    string debug = GetType().Name + ".ID " + setvalue;
                    if (this.UndoVisible && (setvalue != Guid.Empty.ToString()))
                    {
                        this.m_ID.Value = Guid.Parse(setvalue);
                        this.IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                    else
                    {
                        this.m_ID.Value = Guid.Parse(setvalue);
                        this.IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as ID: only a changed value is stored, and that marks the object dirty and
        /// raises "farmID".
        /// </summary>
        public Guid farmID
        {
            get { return this.m_farmID.Value; }
            set
            {
                if (value != m_farmID.Value)
                {
                    string setvalue = value.ToString();
                    string debug = GetType().Name + ".farmID " + setvalue;
                    if (this.UndoVisible && (setvalue != Guid.Empty.ToString()))
                    {
                        this.m_farmID.Value = Guid.Parse(setvalue);
                        this.IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                    else
                    {
                        this.m_farmID.Value = Guid.Parse(setvalue);
                        this.IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                }
            }
        }

        /// <summary>
        /// fieldID is half of the field-and-year key that AddToList matches on, and it must also
        /// equal obj.fieldID for a row to be updated in place.
        /// </summary>
        public Guid fieldID
        {
            get { return this.m_fieldID.Value; }
            set
            {
                if (value != m_fieldID.Value)
                {
                    string setvalue = value.ToString();
                    string debug = GetType().Name + ".fieldID " + setvalue;
                    if (this.UndoVisible && (setvalue != Guid.Empty.ToString()))
                    {
                        this.m_fieldID.Value = Guid.Parse(setvalue);
                        this.IsDirty = true;
                        OnPropertyChanged("fieldID");
                    }
                    else
                    {
                        this.m_fieldID.Value = Guid.Parse(setvalue);
                        this.IsDirty = true;
                        OnPropertyChanged("fieldID");
                    }
                }
            }
        }

        /// <summary>
        /// Same store, dirty and notify pattern as the other GUID keys; AddToList does not use it
        /// for matching.
        /// </summary>
        public Guid cropYearID
        {
            get { return this.m_cropYearID.Value; }
            set
            {
                if (value != m_cropYearID.Value)
                {
                    string setvalue = value.ToString();
                    string debug = GetType().Name + ".cropYearID " + setvalue;
                    if (this.UndoVisible && (setvalue != Guid.Empty.ToString()))
                    {
                        this.m_cropYearID.Value = Guid.Parse(setvalue);
                        this.IsDirty = true;
                        OnPropertyChanged("cropYearID");
                    }
                    else
                    {
                        this.m_cropYearID.Value = Guid.Parse(setvalue);
                        this.IsDirty = true;
                        OnPropertyChanged("cropYearID");
                    }
                }
            }
        }

        /// <summary>
        /// cropYear together with fieldID forms the second match rule in AddToList. With no
        /// Guid.Empty test here, a change to 0 is stored like any other value.
        /// </summary>
        public int cropYear
        {
            get { return this.m_cropYear.Value; }
            set
            {
                if (value != m_cropYear.Value)
                {
                    string setvalue = value.ToString();
                    string debug = GetType().Name + ".cropYear " + setvalue;
                    if (this.UndoVisible)
                    {
                        this.m_cropYear.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("cropYear");
                    }
                    else
                    {
                        this.m_cropYear.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("cropYear");
                    }
                }
            }
        }

        /// <summary>
        /// The double setters compare with !=. NaN never equals itself, so assigning NaN when NaN
        /// is already stored still counts as a change: it sets IsDirty and raises the event again.
        /// </summary>
        public double AdjSurfaceBrayP1
        {
            get { return this.m_AdjSurfaceBrayP1.Value; }
            set
            {
                if (value != m_AdjSurfaceBrayP1.Value)
                {
                    string setvalue = value.ToString();
                    string debug = GetType().Name + ".AdjSurfaceBrayP1 " + setvalue;
                    if (this.UndoVisible)
                    {
                        this.m_AdjSurfaceBrayP1.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("AdjSurfaceBrayP1");
                    }
                    else
                    {
                        this.m_AdjSurfaceBrayP1.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("AdjSurfaceBrayP1");
                    }
                }
            }
        }

        /// <summary>
        /// Same guarded store, dirty and notify pattern as AdjSurfaceBrayP1.
        /// </summary>
        public double AdjPlowBrayP1
        {
            get { return this.m_AdjPlowBrayP1.Value; }
            set
            {
                if (value != m_AdjPlowBrayP1.Value)
                {
                    string setvalue = value.ToString();
                    string debug = GetType().Name + ".AdjPlowBrayP1 " + setvalue;
                    if (this.UndoVisible)
                    {
                        this.m_AdjPlowBrayP1.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("AdjPlowBrayP1");
                    }
                    else
                    {
                        this.m_AdjPlowBrayP1.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("AdjPlowBrayP1");
                    }
                }
            }
        }

        /// <summary>
        /// Same guarded store, dirty and notify pattern as AdjSurfaceBrayP1.
        /// </summary>
        public double FallAdjSurfaceBrayP1
        {
            get { return this.m_FallAdjSurfaceBrayP1.Value; }
            set
            {
                if (value != m_FallAdjSurfaceBrayP1.Value)
                {
                    string setvalue = value.ToString();
                    string debug = GetType().Name + ".FallAdjSurfaceBrayP1 " + setvalue;
                    if (this.UndoVisible)
                    {
                        this.m_FallAdjSurfaceBrayP1.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("FallAdjSurfaceBrayP1");
                    }
                    else
                    {
                        this.m_FallAdjSurfaceBrayP1.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("FallAdjSurfaceBrayP1");
                    }
                }
            }
        }

        /// <summary>
        /// Same guarded store, dirty and notify pattern as AdjSurfaceBrayP1.
        /// </summary>
        public double BulkSoilTotalP
        {
            get { return this.m_BulkSoilTotalP.Value; }
            set
            {
                if (value != m_BulkSoilTotalP.Value)
                {
                    string setvalue = value.ToString();
                    string debug = GetType().Name + ".BulkSoilTotalP " + setvalue;
                    if (this.UndoVisible)
                    {
                        this.m_BulkSoilTotalP.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("BulkSoilTotalP");
                    }
                    else
                    {
                        this.m_BulkSoilTotalP.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("BulkSoilTotalP");
                    }
                }
            }
        }

        /// <summary>
        /// Same guarded store, dirty and notify pattern as AdjSurfaceBrayP1.
        /// </summary>
        public double SoilParticulate
        {
            get { return this.m_SoilParticulate.Value; }
            set
            {
                if (value != m_SoilParticulate.Value)
                {
                    string setvalue = value.ToString();
                    string debug = GetType().Name + ".SoilParticulate " + setvalue;
                    if (this.UndoVisible)
                    {
                        this.m_SoilParticulate.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SoilParticulate");
                    }
                    else
                    {
                        this.m_SoilParticulate.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SoilParticulate");
                    }
                }
            }
        }

        /// <summary>
        /// Same guarded store, dirty and notify pattern as AdjSurfaceBrayP1.
        /// </summary>
        public double SoilSoluble
        {
            get { return this.m_SoilSoluble.Value; }
            set
            {
                if (value != m_SoilSoluble.Value)
                {
                    string setvalue = value.ToString();
                    string debug = GetType().Name + ".SoilSoluble " + setvalue;
                    if (this.UndoVisible)
                    {
                        this.m_SoilSoluble.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SoilSoluble");
                    }
                    else
                    {
                        this.m_SoilSoluble.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SoilSoluble");
                    }
                }
            }
        }

        /// <summary>
        /// Same guarded store, dirty and notify pattern as AdjSurfaceBrayP1.
        /// </summary>
        public double ManureFrozen
        {
            get { return this.m_ManureFrozen.Value; }
            set
            {
                if (value != m_ManureFrozen.Value)
                {
                    string setvalue = value.ToString();
                    string debug = GetType().Name + ".ManureFrozen " + setvalue;
                    if (this.UndoVisible)
                    {
                        this.m_ManureFrozen.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("ManureFrozen");
                    }
                    else
                    {
                        this.m_ManureFrozen.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("ManureFrozen");
                    }
                }
            }
        }

        /// <summary>
        /// Same guarded store, dirty and notify pattern as AdjSurfaceBrayP1.
        /// </summary>
        public double ManureNonFrozen
        {
            get { return this.m_ManureNonFrozen.Value; }
            set
            {
                if (value != m_ManureNonFrozen.Value)
                {
                    string setvalue = value.ToString();
                    string debug = GetType().Name + ".ManureNonFrozen " + setvalue;
                    if (this.UndoVisible)
                    {
                        this.m_ManureNonFrozen.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("ManureNonFrozen");
                    }
                    else
                    {
                        this.m_ManureNonFrozen.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("ManureNonFrozen");
                    }
                }
            }
        }

        /// <summary>
        /// Same guarded store, dirty and notify pattern as AdjSurfaceBrayP1.
        /// </summary>
        public double Soluble
        {
            get { return this.m_Soluble.Value; }
            set
            {
                if (value != m_Soluble.Value)
                {
                    string setvalue = value.ToString();
                    string debug = GetType().Name + ".Soluble " + setvalue;
                    if (this.UndoVisible)
                    {
                        this.m_Soluble.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("Soluble");
                    }
                    else
                    {
                        this.m_Soluble.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("Soluble");
                    }
                }
            }
        }

        /// <summary>
        /// Same guarded store, dirty and notify pattern as AdjSurfaceBrayP1.
        /// </summary>
        public double Total
        {
            get { return this.m_Total.Value; }
            set
            {
                if (value != m_Total.Value)
                {
                    string setvalue = value.ToString();
                    string debug = GetType().Name + ".Total " + setvalue;
                    if (this.UndoVisible)
                    {
                        this.m_Total.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("Total");
                    }
                    else
                    {
                        this.m_Total.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("Total");
                    }
                }
            }
        }

        /// <summary>
        /// Same guarded store, dirty and notify pattern as AdjSurfaceBrayP1.
        /// </summary>
        public double RunoffSummer
        {
            get { return this.m_RunoffSummer.Value; }
            set
            {
                if (value != m_RunoffSummer.Value)
                {
                    string setvalue = value.ToString();
                    string debug = GetType().Name + ".RunoffSummer " + setvalue;
                    if (this.UndoVisible)
                    {
                        this.m_RunoffSummer.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("RunoffSummer");
                    }
                    else
                    {
                        this.m_RunoffSummer.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("RunoffSummer");
                    }
                }
            }
        }

        /// <summary>
        /// Same guarded store, dirty and notify pattern as AdjSurfaceBrayP1.
        /// </summary>
        public double RunoffWinter
        {
            get { return this.m_RunoffWinter.Value; }
            set
            {
                if (value != m_RunoffWinter.Value)
                {
                    string setvalue = value.ToString();
                    string debug = GetType().Name + ".RunoffWinter " + setvalue;
                    if (this.UndoVisible)
                    {
                        this.m_RunoffWinter.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("RunoffWinter");
                    }
                    else
                    {
                        this.m_RunoffWinter.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("RunoffWinter");
                    }
                }
            }
        }

        /// <summary>
        /// Same guarded store, dirty and notify pattern as AdjSurfaceBrayP1.
        /// </summary>
        public double SolubleAnnual
        {
            get { return this.m_SolubleAnnual.Value; }
            set
            {
                if (value != m_SolubleAnnual.Value)
                {
                    string setvalue = value.ToString();
                    string debug = GetType().Name + ".SolubleAnnual " + setvalue;
                    if (this.UndoVisible)
                    {
                        this.m_SolubleAnnual.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SolubleAnnual");
                    }
                    else
                    {
                        this.m_SolubleAnnual.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SolubleAnnual");
                    }
                }
            }
        }

        /// <summary>
        /// Same guarded store, dirty and notify pattern as AdjSurfaceBrayP1.
        /// </summary>
        public double SolubleSummer
        {
            get { return this.m_SolubleSummer.Value; }
            set
            {
                if (value != m_SolubleSummer.Value)
                {
                    string setvalue = value.ToString();
                    string debug = GetType().Name + ".SolubleSummer " + setvalue;
                    if (this.UndoVisible)
                    {
                        this.m_SolubleSummer.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SolubleSummer");
                    }
                    else
                    {
                        this.m_SolubleSummer.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SolubleSummer");
                    }
                }
            }
        }

        /// <summary>
        /// Same guarded store, dirty and notify pattern as AdjSurfaceBrayP1.
        /// </summary>
        public double SolubleWinter
        {
            get { return this.m_SolubleWinter.Value; }
            set
            {
                if (value != m_SolubleWinter.Value)
                {
                    string setvalue = value.ToString();
                    string debug = GetType().Name + ".SolubleWinter " + setvalue;
                    if (this.UndoVisible)
                    {
                        this.m_SolubleWinter.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SolubleWinter");
                    }
                    else
                    {
                        this.m_SolubleWinter.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SolubleWinter");
                    }
                }
            }
        }

        /// <summary>
        /// Same guarded store, dirty and notify pattern as AdjSurfaceBrayP1.
        /// </summary>
        public double SolublePCarryoverFall
        {
            get { return this.m_SolublePCarryoverFall.Value; }
            set
            {
                if (value != m_SolublePCarryoverFall.Value)
                {
                    string setvalue = value.ToString();
                    string debug = GetType().Name + ".SolublePCarryoverFall " + setvalue;
                    if (this.UndoVisible)
                    {
                        this.m_SolublePCarryoverFall.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SolublePCarryoverFall");
                    }
                    else
                    {
                        this.m_SolublePCarryoverFall.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SolublePCarryoverFall");
                    }
                }
            }
        }

        /// <summary>
        /// Same guarded store, dirty and notify pattern as AdjSurfaceBrayP1.
        /// </summary>
        public double SolublePCarryoverWinter
        {
            get { return this.m_SolublePCarryoverWinter.Value; }
            set
            {
                if (value != m_SolublePCarryoverWinter.Value)
                {
                    string setvalue = value.ToString();
                    string debug = GetType().Name + ".SolublePCarryoverWinter " + setvalue;
                    if (this.UndoVisible)
                    {
                        this.m_SolublePCarryoverWinter.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SolublePCarryoverWinter");
                    }
                    else
                    {
                        this.m_SolublePCarryoverWinter.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SolublePCarryoverWinter");
                    }
                }
            }
        }

        /// <summary>
        /// Copied by CopyTo and read by Mapper.Map like the results, with the same store, dirty and
        /// notify steps on change.
        /// </summary>
        public bool InvalidModel
        {
            get { return this.m_InvalidModel.Value; }
            set
            {
                if (value != m_InvalidModel.Value)
                {
                    string setvalue = value.ToString();
                    string debug = GetType().Name + ".InvalidModel " + setvalue;
                    if (this.UndoVisible)
                    {
                        this.m_InvalidModel.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("InvalidModel");
                    }
                    else
                    {
                        this.m_InvalidModel.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("InvalidModel");
                    }
                }
            }
        }

        /// <summary>
        /// The equality test uses the incoming value but the stored value is setvalue, so null is
        /// stored as "". Example: with "" already stored, assigning null passes the test (null !=
        /// ""), stores "" again, sets IsDirty and raises the event.
        /// </summary>
        public string ModelUpdateDate
        {
            get { return this.m_ModelUpdateDate.Value; }
            set
            {
                if (value != m_ModelUpdateDate.Value)
                {
                    // Mapping null to "" keeps the later string concatenation and the stored value
                    // non-null.
                    string setvalue = value ?? "";
                    string debug = GetType().Name + ".ModelUpdateDate " + setvalue;
                    if (this.UndoVisible)
                    {
                        this.m_ModelUpdateDate.Value = setvalue;
                        this.IsDirty = true;
                        OnPropertyChanged("ModelUpdateDate");
                    }
                    else
                    {
                        this.m_ModelUpdateDate.Value = setvalue;
                        this.IsDirty = true;
                        OnPropertyChanged("ModelUpdateDate");
                    }
                }
            }
        }

        #endregion

        #region Logic
        /// <summary>
        /// Whether the date is null or empty, it ends as the default string. The assignment goes
        /// through the setter, so a replacement sets IsDirty and raises "ModelUpdateDate".
        /// </summary>
        public void Validate()
        {
            if (ModelUpdateDate == null)
                ModelUpdateDate = "1980-01-01";
            if (ModelUpdateDate.Length == 0)
                ModelUpdateDate = "1980-01-01";
        }

        /// <summary>
        /// Merges obj into the shared ModelResultsPIList. Example: the list holds A (ID x, field f,
        /// year Y) and B (ID z, field f, year Y), and obj has ID x, field f, year Y. Then rs is [A,
        /// B] and i is 2. FindIndex finds A at 0, so A receives obj's values in place and keeps ID
        /// x. B is deleted, Save runs, and the method returns false.
        /// </summary>
        public bool AddToList(ModelResultsPI obj, bool save)
        {
            // Matches on ID or on fieldID and cropYear, so rs holds every stored result for this
            // field and year plus any row sharing this ID. Every match except the row updated in
            // place is deleted further down.
            var rs = DataAccess.Data.ModelResultsPIList.FindAll(match: (ModelResultsPI f) => { return f.ID.Equals(obj.ID) || (f.fieldID.Equals(obj.fieldID) && f.cropYear == obj.cropYear); });
            // The number of matches is taken before any add or delete. It decides later whether
            // duplicates are removed and what value is returned.
            var i = rs.Count;
            // Kept at -1 when no stored row is updated, so the delete loop below removes every
            // match.
            var t = -1;
            if (i == 0)
            {
                //Source table does not have any rows for the required model, so add one.
                DataAccess.Data.ModelResultsPIList.Add(obj);
            }
            else
            {
                //Source table DOES have one row (there should only be one row) for the required model, so update the row.
                t = rs.FindIndex(match: (ModelResultsPI f) => { return f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID); });
                // Falls back to appending obj when no match shares both ID and fieldID (for
                // example, a row matched only by field and year, or by ID with another field), or
                // when the matched row is null or has an empty ID.
                if (t < 0 || rs[t] == null || rs[t].ID.Equals(Guid.Empty))
                {
                    // obj itself, not a copy, goes into the list. Resetting t marks every row in
                    // rs, including one found by FindIndex, for deletion.
                    DataAccess.Data.ModelResultsPIList.Add(obj);
                    t = -1;
                }
                else
                {
                    // Here r.ID already equals obj.ID because FindIndex required it, so passing
                    // r.ID keeps the stored ID. CopyTo writes obj's values onto the same instance
                    // the list holds, and each changed property marks r dirty.
                    ModelResultsPI r = rs[t];
                    r = obj.CopyTo(r.ID, r);
                }
            }
            // Any match at all triggers a save, even when save is false, so duplicate deletions
            // and in-place updates are always persisted. The updated row rs[t] is kept and every
            // other match is deleted.
            if (i > 0)
            {
                // When obj was added as a new row, t is -1 and all earlier matches are deleted.
                for (int ii = 0; ii < i; ii++)
                {
                    // Skips only the row updated in place; with t at -1 no index is skipped.
                    if (ii != t)
                        DataAccess.Data.Delete(rs[ii]);
                }
                // Persists the deletions and in-place update with the second argument false. When
                // save is also true, the save below runs a second time.
                DataAccess.Data.Save(typeof(ModelResultsPI), false);
            }
            if (save)
            {
                // When no match existed, this is the only save for the appended row. Without save
                // set, the added row stays unsaved here.
                DataAccess.Data.Save(typeof(ModelResultsPI), false);
            }
            // Returns true only when no row for this ID or field and year existed and obj was
            // appended. An add made through the fallback branch above still returns false.
            return i == 0;
        }

        /// <summary>
        /// Writes every property of this onto obj through the public setters, so each changed value
        /// sets obj's IsDirty and raises its event. A null obj is replaced by a new instance with
        /// UndoVisible true. Returns obj so callers can keep the new instance.
        /// </summary>
        public ModelResultsPI CopyTo(Guid objID, ModelResultsPI obj)
        {
            if (obj == null)
                obj = new ModelResultsPI();
            // ID is copied first, so the result carries this ID unless objID below replaces it.
            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.fieldID = this.fieldID;
            obj.cropYearID = this.cropYearID;
            obj.cropYear = this.cropYear;
            obj.AdjSurfaceBrayP1 = this.AdjSurfaceBrayP1;
            obj.AdjPlowBrayP1 = this.AdjPlowBrayP1;
            obj.FallAdjSurfaceBrayP1 = this.FallAdjSurfaceBrayP1;
            obj.BulkSoilTotalP = this.BulkSoilTotalP;
            obj.SoilParticulate = this.SoilParticulate;
            obj.SoilSoluble = this.SoilSoluble;
            obj.ManureFrozen = this.ManureFrozen;
            obj.ManureNonFrozen = this.ManureNonFrozen;
            obj.Soluble = this.Soluble;
            obj.Total = this.Total;
            obj.RunoffSummer = this.RunoffSummer;
            obj.RunoffWinter = this.RunoffWinter;
            obj.SolubleAnnual = this.SolubleAnnual;
            obj.SolubleSummer = this.SolubleSummer;
            obj.SolubleWinter = this.SolubleWinter;
            obj.SolublePCarryoverFall = this.SolublePCarryoverFall;
            obj.SolublePCarryoverWinter = this.SolublePCarryoverWinter;
            obj.InvalidModel = this.InvalidModel;
            obj.ModelUpdateDate = this.ModelUpdateDate;

            // A non-empty objID wins over the copied ID. With Guid.Empty, the copy keeps this.ID;
            // for example, CopyTo(Guid.Empty, null) yields a duplicate with the same ID that
            // Equals reports as equal.
            if (!objID.Equals(Guid.Empty))
                obj.ID = objID;//just in case client is to keep a different ObjID than  

            return obj;
        }


        #endregion

        #region Comparer
        /// <summary>
        /// Value equality over every property. The GetType test means an instance of a derived type
        /// never equals a ModelResultsPI, even with identical values.
        /// </summary>
        public override bool Equals(Object obj)
        {
            // Check for null values and compare run-time types.
            if (obj == null || GetType() != obj.GetType())
                return false;

            // Doubles use ==, so two instances both holding NaN in the same field compare unequal,
            // while equal -9999 defaults compare equal. Strings compare by content.
            return (this.ID == ((ModelResultsPI)obj).ID &&
                    this.farmID == ((ModelResultsPI)obj).farmID &&
                    this.fieldID == ((ModelResultsPI)obj).fieldID &&
                    this.cropYearID == ((ModelResultsPI)obj).cropYearID &&
                    this.cropYear == ((ModelResultsPI)obj).cropYear &&
                    this.AdjSurfaceBrayP1 == ((ModelResultsPI)obj).AdjSurfaceBrayP1 &&
                    this.AdjPlowBrayP1 == ((ModelResultsPI)obj).AdjPlowBrayP1 &&
                    this.FallAdjSurfaceBrayP1 == ((ModelResultsPI)obj).FallAdjSurfaceBrayP1 &&
                    this.BulkSoilTotalP == ((ModelResultsPI)obj).BulkSoilTotalP &&
                    this.SoilParticulate == ((ModelResultsPI)obj).SoilParticulate &&
                    this.SoilSoluble == ((ModelResultsPI)obj).SoilSoluble &&
                    this.ManureFrozen == ((ModelResultsPI)obj).ManureFrozen &&
                    this.ManureNonFrozen == ((ModelResultsPI)obj).ManureNonFrozen &&
                    this.Soluble == ((ModelResultsPI)obj).Soluble &&
                    this.Total == ((ModelResultsPI)obj).Total &&
                    this.RunoffSummer == ((ModelResultsPI)obj).RunoffSummer &&
                    this.RunoffWinter == ((ModelResultsPI)obj).RunoffWinter &&
                    this.SolubleAnnual == ((ModelResultsPI)obj).SolubleAnnual &&
                    this.SolubleSummer == ((ModelResultsPI)obj).SolubleSummer &&
                    this.SolubleWinter == ((ModelResultsPI)obj).SolubleWinter &&
                    this.SolublePCarryoverFall == ((ModelResultsPI)obj).SolublePCarryoverFall &&
                    this.SolublePCarryoverWinter == ((ModelResultsPI)obj).SolublePCarryoverWinter &&
                    this.InvalidModel == ((ModelResultsPI)obj).InvalidModel &&
                    this.ModelUpdateDate == ((ModelResultsPI)obj).ModelUpdateDate);
        }

        /// <summary>
        /// Only ID feeds the hash, which keeps it consistent with Equals because equal instances
        /// share an ID. The hash changes whenever ID is set.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.ID.GetHashCode());
        }
        #endregion        

        #region CustomDataReader

        /// <summary>
        /// Builds one ModelResultsPI per data row. Each column read sits in its own try, so a
        /// missing column (the indexer throws) gets a fallback value. A value that then fails to
        /// convert throws out of Map.
        /// </summary>
        class Mapper : MapperBase<ModelResultsPI>
        {
            protected override ModelResultsPI Map(IDataRecord record)
            {
                try
                {
                    // Created through the parameterless constructor, so UndoVisible is true. Each
                    // setter call below marks it dirty until the reset at the end.
                    ModelResultsPI obj = new ModelResultsPI();
                    // One string buffer is reused for every column; each block overwrites it
                    // before use.
                    string value = null;
                    Guid gid;

                    //ID
                    try { value = record["ID"].ToString(); }
                    catch { value = Guid.NewGuid().ToString(); }
                    // DBNull turns into "" and becomes Guid.Empty. A missing ID column gives a
                    // fresh Guid, so such rows get unique IDs while null IDs all collapse to
                    // Guid.Empty.
                    if (value.Length < 36) value = new Guid().ToString();
                    if (Guid.TryParse(value, out gid)) { obj.ID = gid; }

                    //farmID
                    try { value = record["farmID"].ToString(); }
                    catch { value = new Guid().ToString(); }
                    // A missing, null or shorter-than-36-character farmID becomes Guid.Empty. A
                    // longer string that fails TryParse leaves the default, which is also
                    // Guid.Empty.
                    if (value.Length < 36) value = new Guid().ToString();
                    if (Guid.TryParse(value, out gid)) { obj.farmID = gid; }

                    //fieldID
                    try { value = record["fieldID"].ToString(); }
                    catch { value = new Guid().ToString(); }
                    // Same fallback as farmID. Rows read this way all share Guid.Empty as fieldID,
                    // which affects AddToList's field-and-year matching.
                    if (value.Length < 36) value = new Guid().ToString();
                    if (Guid.TryParse(value, out gid)) { obj.fieldID = gid; }

                    //cropYearID
                    try { value = record["cropYearID"].ToString(); }
                    catch { value = new Guid().ToString(); }
                    // Same fallback to Guid.Empty as the other non-ID keys.
                    if (value.Length < 36) value = new Guid().ToString();
                    if (Guid.TryParse(value, out gid)) { obj.cropYearID = gid; }

                    //cropYear
                    try { value = record["cropYear"].ToString(); }
                    catch { value="0"; }
                    // A DBNull column gives "", which is read as 0.
                    if (value == "") value = "0";
                    // A missing column gives "0" and a null one "" then "0". Any other non-integer
                    // text makes Convert.ToInt32 throw FormatException, which escapes Map and
                    // stops MapAll.
                    obj.cropYear = Convert.ToInt32(value);

                    //AdjSurfaceBrayP1
                    try { value = record["AdjSurfaceBrayP1"].ToString(); }
                    catch { value = "-9999"; }
                    if (value == "") value = "0";
                    obj.AdjSurfaceBrayP1 = Convert.ToDouble(value);

                    //AdjPlowBrayP1
                    try { value = record["AdjPlowBrayP1"].ToString(); }
                    catch { value = "-9999"; }
                    // Same missing-versus-null fallback as AdjSurfaceBrayP1.
                    if (value=="") value = "0";
                    obj.AdjPlowBrayP1 = Convert.ToDouble(value);

                    //FallAdjSurfaceBrayP1
                    try { value = record["FallAdjSurfaceBrayP1"].ToString(); }
                    catch { value = "-9999"; }
                    // Same missing-versus-null fallback as AdjSurfaceBrayP1.
                    if (value=="") value = "0";
                    obj.FallAdjSurfaceBrayP1 = Convert.ToDouble(value);

                    //BulkSoilTotalP
                    try { value = record["BulkSoilTotalP"].ToString(); }
                    catch { value = "-9999"; }
                    // Same missing-versus-null fallback as AdjSurfaceBrayP1.
                    if (value == "") value = "0";
                    obj.BulkSoilTotalP = Convert.ToDouble(value);

                    //SoilParticulate
                    try { value = record["SoilParticulate"].ToString(); }
                    catch { value = "-9999"; }
                    // Same missing-versus-null fallback as AdjSurfaceBrayP1.
                    if (value == "") value = "0";
                    obj.SoilParticulate = Convert.ToDouble(value);

                    //SoilSoluble
                    try { value = record["SoilSoluble"].ToString(); }
                    catch { value = "-9999"; }
                    // Same missing-versus-null fallback as AdjSurfaceBrayP1.
                    if (value == "") value = "0";
                    obj.SoilSoluble = Convert.ToDouble(value);

                    //ManureFrozen
                    try { value = record["ManureFrozen"].ToString(); }
                    catch { value = "-9999"; }
                    // Same missing-versus-null fallback as AdjSurfaceBrayP1.
                    if (value == "") value = "0";
                    obj.ManureFrozen = Convert.ToDouble(value);

                    //ManureNonFrozen
                    try { value = record["ManureNonFrozen"].ToString(); }
                    catch { value = "-9999"; }
                    // Same missing-versus-null fallback as AdjSurfaceBrayP1.
                    if (value == "") value = "0";
                    obj.ManureNonFrozen = Convert.ToDouble(value);

                    //Soluble
                    try { value = record["Soluble"].ToString(); }
                    catch { value = "-9999"; }
                    // Same missing-versus-null fallback as AdjSurfaceBrayP1.
                    if (value == "") value = "0";
                    obj.Soluble = Convert.ToDouble(value);

                    //Total
                    try { value = record["Total"].ToString(); }
                    catch { value = "-9999"; }
                    // Same missing-versus-null fallback as AdjSurfaceBrayP1.
                    if (value == "") value = "0";
                    obj.Total = Convert.ToDouble(value);

                    //RunoffSummer
                    try { value = record["RunoffSummer"].ToString(); }
                    catch { value = "-9999"; }
                    // Same missing-versus-null fallback as AdjSurfaceBrayP1.
                    if (value == "") value = "0";
                    obj.RunoffSummer = Convert.ToDouble(value);

                    //RunoffWinter
                    try { value = record["RunoffWinter"].ToString(); }
                    catch { value = "-9999"; }
                    // Same missing-versus-null fallback as AdjSurfaceBrayP1.
                    if (value == "") value = "0";
                    obj.RunoffWinter = Convert.ToDouble(value);

                    //SolubleAnnual
                    try { value = record["SolubleAnnual"].ToString(); }
                    catch { value = "-9999"; }
                    // Same missing-versus-null fallback as AdjSurfaceBrayP1.
                    if (value == "") value = "0";
                    obj.SolubleAnnual = Convert.ToDouble(value);

                    //SolubleSummer
                    try { value = record["SolubleSummer"].ToString(); }
                    catch { value = "-9999"; }
                    // Same missing-versus-null fallback as AdjSurfaceBrayP1.
                    if (value == "") value = "0";
                    obj.SolubleSummer = Convert.ToDouble(value);

                    //SolubleWinter
                    try { value = record["SolubleWinter"].ToString(); }
                    catch { value = "-9999"; }
                    // Same missing-versus-null fallback as AdjSurfaceBrayP1.
                    if (value == "") value = "0";
                    obj.SolubleWinter = Convert.ToDouble(value);

                    //SolublePCarryoverFall
                    try { value = record["SolublePCarryoverFall"].ToString(); }
                    catch { value = "-9999"; }
                    // Same missing-versus-null fallback as AdjSurfaceBrayP1.
                    if (value == "") value = "0";
                    obj.SolublePCarryoverFall = Convert.ToDouble(value);

                    //SolublePCarryoverWinter
                    try { value = record["SolublePCarryoverWinter"].ToString(); }
                    catch { value = "-9999"; }
                    // Same missing-versus-null fallback as AdjSurfaceBrayP1.
                    if (value == "") value = "0";
                    obj.SolublePCarryoverWinter = Convert.ToDouble(value);

                    //InvalidModel
                    try { value = record["InvalidModel"].ToString(); }
                    catch { value = "true"; }
                    // A present but null column gives "", which is read as true. A missing column
                    // also falls back to true, matching the field default.
                    if (value == "") value = "true";
                    // Convert.ToBoolean accepts "True" or "False" in any letter case. Text such as
                    // "1" throws FormatException, which propagates out of Map.
                    obj.InvalidModel = Convert.ToBoolean(value);

                    //ModelUpdateDate
                    try { value = record["ModelUpdateDate"].ToString(); }
                    catch { value = "1980-01-01"; }
                    // Unlike the other columns, there is no empty check, so a null date is stored
                    // as "". Validate can later restore the default.
                    obj.ModelUpdateDate = value;

                    // Clears the dirty flag left by the setter calls above, so a freshly read row
                    // starts clean.
                    obj.IsDirty = false;
                    return obj;
                }
                catch { throw; }
            }

            /// <summary>
            /// Declared with new, so it hides the base MapAll; only calls made through a
            /// Mapper-typed reference reach this version. It maps rows until Read returns false,
            /// and a row that throws aborts the whole read.
            /// </summary>
            public new UndoRedoList<ModelResultsPI> MapAll(IDataReader reader)
            {
                UndoRedoList<ModelResultsPI> objs = new UndoRedoList<ModelResultsPI>();
                while (reader.Read())
                {
                    try { objs.Add(Map((IDataRecord)reader)); }
                    catch { throw; }
                }
                return objs;
            }
        }


        /// <summary>
        /// Supplies this file's Mapper to SnapPlusReaderBase, so the base reader's row mapping uses
        /// the fallbacks above.
        /// </summary>
        public class Reader : SnapPlusReaderBase<ModelResultsPI>
        {
            protected override MapperBase<ModelResultsPI> GetMapper()
            {
                // Returns a new Mapper on each call; the Mapper keeps no state between calls.
                return new Mapper();
            }
        #region Constructors

            public Reader()
            {
            }

            /// <summary>
            /// Stores the connection string in the base class property; the parameterless
            /// constructor leaves it unset.
            /// </summary>
            public Reader(string connectionString)
            {
                this.ConnectionString = connectionString;
            }
        #endregion

        }
        #endregion

    }
}
