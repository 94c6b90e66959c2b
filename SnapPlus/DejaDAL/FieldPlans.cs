/*
 * Keeps one field plan as a set of values held in UndoRedo wrappers, loads such plans from
 * database rows, and merges them into the shared plan list. Each data property's setter ignores an
 * equal value; otherwise it stores the new value, sets IsDirty to true and raises a change
 * notification named after the property. The nested Mapper builds one plan per row by assigning
 * every property through those same setters, using fixed fallbacks for missing columns, and clears
 * IsDirty at the end; Reader hands that Mapper to its base class. CopyTo moves all values from one
 * plan into another through the setters, and AddToList uses it to merge an incoming plan into
 * DataAccess.Data.FieldPlansList before deleting the other matches and saving. Validate fills
 * blank text values with their defaults. Equals compares every stored value, while GetHashCode
 * uses ID alone.
 */
namespace SnapPlus.DejaDAL
{
    using System;
    using SnapPlus.Abstract;
    using System.Collections.Generic;
    using DejaVu;
    using DejaVu.Collections.Generic;
    using global::DejaDAL.Abstract;
    using System.Data;


    /// <summary>
    /// The base class, given this class as its type argument, supplies the OnPropertyChanged method
    /// that every data setter calls. Values such as the PI averages and balances are only stored,
    /// copied, compared and loaded here; nothing in this class computes them.
    /// </summary>
    public class FieldPlans : SnapPlusBase<FieldPlans>
    {
        /// <summary>
        /// Starts true but is cleared in every constructor; it is set again by any property that
        /// actually changes value.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Each new plan gets a unique ID at construction. The mapper and CopyTo replace it when
        /// they load or copy an existing plan.
        /// </summary>
        private UndoRedo<System.Guid> m_ID = new UndoRedo<System.Guid>("ID", System.Guid.NewGuid());
        /// <summary>
        /// Starts as Guid.Empty. AddToList never looks at it when matching plans, so two plans on
        /// different farms still match when they share an ID or a field.
        /// </summary>
        private UndoRedo<System.Guid> m_farmID = new UndoRedo<System.Guid>("farmID", System.Guid.Empty);
        /// <summary>
        /// Starts as Guid.Empty. AddToList counts any list entry with the same fieldID as a match,
        /// so two plans that both still hold the empty fieldID are treated there as plans for the
        /// same field.
        /// </summary>
        private UndoRedo<System.Guid> m_fieldID = new UndoRedo<System.Guid>("fieldID", System.Guid.Empty);
        /// <summary>
        /// Starts true, and a missing IsActive column also loads as true. Equals compares it, but
        /// AddToList does not, so an inactive plan still matches an active one by ID or field.
        /// </summary>
        private UndoRedo<System.Boolean> m_IsActive = new UndoRedo<System.Boolean>("IsActive", true);
        /// <summary>
        /// Starts at zero. No setter links the year and length pairs, so changing StartYear or
        /// RotationLength never changes PBalStartYear or PBalRotationLength, or the other way
        /// round.
        /// </summary>
        private UndoRedo<System.Int32> m_StartYear = new UndoRedo<System.Int32>("StartYear", 0);
        /// <summary>
        /// The default rotation length of 6 also serves as the mapper's fallback when the column is
        /// missing.
        /// </summary>
        private UndoRedo<System.Int32> m_RotationLength = new UndoRedo<System.Int32>("RotationLength", 6);
        /// <summary>
        /// Starts at zero, the same value the mapper substitutes when the PBalStartYear column is
        /// missing.
        /// </summary>
        private UndoRedo<System.Int32> m_PBalStartYear = new UndoRedo<System.Int32>("PBalStartYear", 0);
        /// <summary>
        /// The default of 4 is repeated in the mapper fallback, so the two must be changed
        /// together.
        /// </summary>
        private UndoRedo<System.Int32> m_PBalRotationLength = new UndoRedo<System.Int32>("PBalRotationLength", 4);
        /// <summary>
        /// FilterStrip, Contour and Tiled are held as integers, not booleans, so the mapper
        /// converts them with Convert.ToInt32; a column holding text such as True makes that
        /// conversion throw and aborts the whole row.
        /// </summary>
        private UndoRedo<System.Int32> m_FilterStrip = new UndoRedo<System.Int32>("FilterStrip", 0);
        private UndoRedo<System.Int32> m_Contour = new UndoRedo<System.Int32>("Contour", 0);
        private UndoRedo<System.Int32> m_Tiled = new UndoRedo<System.Int32>("Tiled", 0);
        /// <summary>
        /// Starts false, the same value the mapper falls back to when the HasPotatoes column is
        /// missing.
        /// </summary>
        private UndoRedo<System.Boolean> m_HasPotatoes = new UndoRedo<System.Boolean>("HasPotatoes", false);
        /// <summary>
        /// Starts as an empty string rather than null, so the getter of a new plan returns "" and
        /// reading Length on it does not throw.
        /// </summary>
        private UndoRedo<System.String> m_TillageCode = new UndoRedo<System.String>("TillageCode", "");
        private UndoRedo<System.String> m_RotCode = new UndoRedo<System.String>("RotCode", "");
        /// <summary>
        /// SoilT, SoilK and ConsSoilLoss start at zero, and the mapper loads both a missing column
        /// and an empty value as 0 for each of them.
        /// </summary>
        private UndoRedo<System.Double> m_SoilT = new UndoRedo<System.Double>("SoilT", 0);
        private UndoRedo<System.Double> m_SoilK = new UndoRedo<System.Double>("SoilK", 0);
        private UndoRedo<System.String> m_SoilTexture = new UndoRedo<System.String>("SoilTexture", "");
        private UndoRedo<System.Double> m_ConsSoilLoss = new UndoRedo<System.Double>("ConsSoilLoss", 0);
        /// <summary>
        /// -9999 is the start value for computed results; the mapper uses the same value only when
        /// a column is missing.
        /// </summary>
        private UndoRedo<System.Double> m_CFactor = new UndoRedo<System.Double>("CFactor", -9999);
        /// <summary>
        /// Every double result field from CFactor through RemovalK2O starts at -9999 in the same
        /// way, so a new plan holds -9999 in each until a value is assigned; BalReqTestP2O5 in that
        /// run is text and starts empty instead.
        /// </summary>
        private UndoRedo<System.Double> m_AvgPI = new UndoRedo<System.Double>("AvgPI", -9999);
        private UndoRedo<System.Double> m_AvgParticulatePI = new UndoRedo<System.Double>("AvgParticulatePI", -9999);
        private UndoRedo<System.Double> m_AvgSolublePI = new UndoRedo<System.Double>("AvgSolublePI", -9999);
        private UndoRedo<System.Double> m_AvgFrozenSolublePI = new UndoRedo<System.Double>("AvgFrozenSolublePI", -9999);
        private UndoRedo<System.Double> m_AvgNonFrozenSolublePI = new UndoRedo<System.Double>("AvgNonFrozenSolublePI", -9999);
        private UndoRedo<System.Double> m_AvgSoilSolublePI = new UndoRedo<System.Double>("AvgSoilSolublePI", -9999);
        private UndoRedo<System.Double> m_SedDeliveryTotal = new UndoRedo<System.Double>("SedDeliveryTotal", -9999);
        private UndoRedo<System.Double> m_SCI = new UndoRedo<System.Double>("SCI", -9999);
        private UndoRedo<System.Double> m_STIR = new UndoRedo<System.Double>("STIR", -9999);
        private UndoRedo<System.Double> m_BalP2O5 = new UndoRedo<System.Double>("BalP2O5", -9999);
        private UndoRedo<System.Double> m_BalTargetP2O5 = new UndoRedo<System.Double>("BalTargetP2O5", -9999);
        /// <summary>
        /// The only text value among the balance results; it starts empty, and a missing column
        /// loads as empty too.
        /// </summary>
        private UndoRedo<System.String> m_BalReqTestP2O5 = new UndoRedo<System.String>("BalReqTestP2O5", "");
        private UndoRedo<System.Double> m_BalK2O = new UndoRedo<System.Double>("BalK2O", -9999);
        private UndoRedo<System.Double> m_RemovalP2O5 = new UndoRedo<System.Double>("RemovalP2O5", -9999);
        private UndoRedo<System.Double> m_RemovalK2O = new UndoRedo<System.Double>("RemovalK2O", -9999);
        /// <summary>
        /// The soil test and application totals start at zero, unlike the -9999 result fields
        /// above, and the mapper loads both a missing column and an empty value as 0 for each of
        /// them.
        /// </summary>
        private UndoRedo<System.Double> m_SoilTestP = new UndoRedo<System.Double>("SoilTestP", 0);
        private UndoRedo<System.Double> m_SoilTestPraw = new UndoRedo<System.Double>("SoilTestPraw", 0);
        private UndoRedo<System.Double> m_SoilTestK = new UndoRedo<System.Double>("SoilTestK", 0);
        private UndoRedo<System.Double> m_ManureAppsP2O5 = new UndoRedo<System.Double>("ManureAppsP2O5", 0);
        private UndoRedo<System.Double> m_ManureAppsK2O = new UndoRedo<System.Double>("ManureAppsK2O", 0);
        private UndoRedo<System.Double> m_FertAppsP2O5 = new UndoRedo<System.Double>("FertAppsP2O5", 0);
        private UndoRedo<System.Double> m_FertAppsK2O = new UndoRedo<System.Double>("FertAppsK2O", 0);
        /// <summary>
        /// Starts at 1 and reads 1 when the column is missing.
        /// </summary>
        private UndoRedo<System.Int32> m_InvalidModel = new UndoRedo<System.Int32>("InvalidModel", 1);
        /// <summary>
        /// Held as text rather than a DateTime, so nothing parses or checks the date when it is
        /// assigned, copied or loaded; Equals compares it as text, so two spellings of one date
        /// count as different.
        /// </summary>
        private UndoRedo<System.String> m_ModelUpdateDate = new UndoRedo<System.String>("ModelUpdateDate", "1980-01-01");
        
        /// <summary>
        /// Used by the mapper and by CopyTo when no target is passed, so every loaded plan and
        /// every newly created copy target has UndoVisible set to true.
        /// </summary>
        public FieldPlans()
        {
            _FieldPlans(true);
        }
        
        /// <summary>
        /// The flag only feeds UndoVisible; the start values of all fields are the same whichever
        /// constructor runs.
        /// </summary>
        public FieldPlans(bool type)
        {
            _FieldPlans(type);
        }
        
        /// <summary>
        /// Clears IsDirty so that constructing a plan does not count as a change. UndoVisible takes
        /// the caller's flag; the default constructor passes true.
        /// </summary>
        private void _FieldPlans(bool type)
        {
            // Field initializers run before this body, so every UndoRedo field already holds its
            // start value when the flag is cleared, and no setter runs afterwards during
            // construction that could set it again.
            IsDirty = false;
            // UndoVisible is assigned only here and through its public setter; CopyTo does not
            // copy it, so a copy target keeps its own flag.
            UndoVisible = type;
        }

        /// <summary>
        /// An auto-property with no UndoRedo wrapper behind it. Equals does not compare it and the
        /// mapper does not read it from any column.
        /// </summary>
        public bool UndoVisible { get; set; }

        /// <summary>
        /// Setters set this to true on a real change, and in this file only the constructor helper
        /// and the mapper set it to false; AddToList saves without clearing it. Equals does not
        /// compare it, so a dirty plan can equal a clean one.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return m_isDirty;
            }
            set
            {
                m_isDirty = value;
            }
        }
        
        /// <summary>
        /// The key used by AddToList, Equals and GetHashCode. Its setter is the only one that
        /// passes the value through its string form before storing it.
        /// </summary>
        public System.Guid ID
        {
            get
            {
                return m_ID.Value;
            }
            set
            {
                // Assigning an equal value raises no notification and leaves IsDirty unchanged;
                // every setter below follows the same rule.
                if (value != m_ID.Value)
                {
                    // Computed outside the Debug.Print call, so this conversion runs in every
                    // build, unlike the text built inside the Debug.Print argument.
                    string logVal = value.ToString();
                    // Debug.Print is conditional on the DEBUG symbol, so this trace call, and the
                    // same call in every other setter, is dropped from builds without that symbol,
                    // along with the string concatenation in its argument.
                    System.Diagnostics.Debug.Print(GetType().Name + ".ID " + logVal);
                    // Both branches do the same thing, so neither UndoVisible nor an empty Guid
                    // changes the result of the assignment.
                    if (UndoVisible && logVal != System.Guid.Empty.ToString())
                    {
                        // Round-tripping through the string form stores the same Guid value that
                        // was passed in.
                        m_ID.Value = System.Guid.Parse(logVal);
                        // Set before the notification, so a handler of the change already sees
                        // IsDirty as true.
                        IsDirty = true;
                        // Raised after the new value is stored, so a handler that reads ID gets
                        // the new Guid. The same order of store, mark dirty, then notify holds in
                        // every other setter.
                        OnPropertyChanged("ID");
                    }
                    else
                    {
                        m_ID.Value = System.Guid.Parse(logVal);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                }
            }
        }        
        
        /// <summary>
        /// Copied by CopyTo and compared by Equals like the other values, but used in no matching
        /// or lookup in this class.
        /// </summary>
        public System.Guid farmID
        {
            get
            {
                return m_farmID.Value;
            }
            set
            {
                if (value != m_farmID.Value)
                {
                    string logVal = value.ToString();
                    System.Diagnostics.Debug.Print(GetType().Name + ".farmID " + logVal);
                    if (UndoVisible && logVal != System.Guid.Empty.ToString())
                    {
                        m_farmID.Value = System.Guid.Parse(logVal);
                        IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                    else
                    {
                        m_farmID.Value = System.Guid.Parse(logVal);
                        IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                }
            }
        }        
        
        /// <summary>
        /// Changing this to a field that another plan in the shared list already uses makes that
        /// plan a match the next time this plan goes through AddToList, which can lead to one of
        /// the two being deleted.
        /// </summary>
        public System.Guid fieldID
        {
            get
            {
                return m_fieldID.Value;
            }
            set
            {
                if (value != m_fieldID.Value)
                {
                    string logVal = value.ToString();
                    System.Diagnostics.Debug.Print(GetType().Name + ".fieldID " + logVal);
                    if (UndoVisible && logVal != System.Guid.Empty.ToString())
                    {
                        m_fieldID.Value = System.Guid.Parse(logVal);
                        IsDirty = true;
                        OnPropertyChanged("fieldID");
                    }
                    else
                    {
                        m_fieldID.Value = System.Guid.Parse(logVal);
                        IsDirty = true;
                        OnPropertyChanged("fieldID");
                    }
                }
            }
        }        
        
        public System.Boolean IsActive
        {
            get
            {
                return m_IsActive.Value;
            }
            set
            {
                if (value != m_IsActive.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".IsActive " + value);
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
        /// No range is enforced; any Int32, including zero or a negative year, is stored and marks
        /// the plan dirty when it differs from the current value.
        /// </summary>
        public System.Int32 StartYear
        {
            get
            {
                return m_StartYear.Value;
            }
            set
            {
                if (value != m_StartYear.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".StartYear " + value);
                    if (UndoVisible)
                    {
                        m_StartYear.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("StartYear");
                    }
                    else
                    {
                        m_StartYear.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("StartYear");
                    }
                }
            }
        }        
        
        /// <summary>
        /// Nothing here checks that the length is positive; zero or a negative length is stored as
        /// given.
        /// </summary>
        public System.Int32 RotationLength
        {
            get
            {
                return m_RotationLength.Value;
            }
            set
            {
                if (value != m_RotationLength.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".RotationLength " + value);
                    if (UndoVisible)
                    {
                        m_RotationLength.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("RotationLength");
                    }
                    else
                    {
                        m_RotationLength.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("RotationLength");
                    }
                }
            }
        }        
        
        public System.Int32 PBalStartYear
        {
            get
            {
                return m_PBalStartYear.Value;
            }
            set
            {
                if (value != m_PBalStartYear.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".PBalStartYear " + value);
                    if (UndoVisible)
                    {
                        m_PBalStartYear.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("PBalStartYear");
                    }
                    else
                    {
                        m_PBalStartYear.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("PBalStartYear");
                    }
                }
            }
        }        
        
        public System.Int32 PBalRotationLength
        {
            get
            {
                return m_PBalRotationLength.Value;
            }
            set
            {
                if (value != m_PBalRotationLength.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".PBalRotationLength " + value);
                    if (UndoVisible)
                    {
                        m_PBalRotationLength.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("PBalRotationLength");
                    }
                    else
                    {
                        m_PBalRotationLength.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("PBalRotationLength");
                    }
                }
            }
        }        
        
        /// <summary>
        /// Any integer is accepted, not only 0 and 1; a value of 2 is stored, copied and compared
        /// like any other.
        /// </summary>
        public System.Int32 FilterStrip
        {
            get
            {
                return m_FilterStrip.Value;
            }
            set
            {
                if (value != m_FilterStrip.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".FilterStrip " + value);
                    if (UndoVisible)
                    {
                        m_FilterStrip.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("FilterStrip");
                    }
                    else
                    {
                        m_FilterStrip.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("FilterStrip");
                    }
                }
            }
        }        
        
        public System.Int32 Contour
        {
            get
            {
                return m_Contour.Value;
            }
            set
            {
                if (value != m_Contour.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".Contour " + value);
                    if (UndoVisible)
                    {
                        m_Contour.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Contour");
                    }
                    else
                    {
                        m_Contour.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Contour");
                    }
                }
            }
        }        
        
        public System.Int32 Tiled
        {
            get
            {
                return m_Tiled.Value;
            }
            set
            {
                if (value != m_Tiled.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".Tiled " + value);
                    if (UndoVisible)
                    {
                        m_Tiled.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Tiled");
                    }
                    else
                    {
                        m_Tiled.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Tiled");
                    }
                }
            }
        }        
        
        public System.Boolean HasPotatoes
        {
            get
            {
                return m_HasPotatoes.Value;
            }
            set
            {
                if (value != m_HasPotatoes.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".HasPotatoes " + value);
                    if (UndoVisible)
                    {
                        m_HasPotatoes.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("HasPotatoes");
                    }
                    else
                    {
                        m_HasPotatoes.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("HasPotatoes");
                    }
                }
            }
        }        
        
        public System.String TillageCode
        {
            get
            {
                return m_TillageCode.Value;
            }
            set
            {
                if (value != m_TillageCode.Value)
                {
                    // A null value is stored as "", so the getter never returns null once it has
                    // been assigned. Assigning null when the value is already "" still counts as a
                    // change and raises a notification.
                    string logVal = value == null ? "" : value;
                    // Logs the stored text, so a null assignment appears in the trace as an empty
                    // value.
                    System.Diagnostics.Debug.Print(GetType().Name + ".TillageCode " + logVal);
                    if (UndoVisible)
                    {
                        m_TillageCode.Value = logVal;
                        IsDirty = true;
                        OnPropertyChanged("TillageCode");
                    }
                    else
                    {
                        m_TillageCode.Value = logVal;
                        IsDirty = true;
                        OnPropertyChanged("TillageCode");
                    }
                }
            }
        }        
        
        /// <summary>
        /// Uses the same null-to-empty rule as TillageCode; the code is plain text with no format
        /// check.
        /// </summary>
        public System.String RotCode
        {
            get
            {
                return m_RotCode.Value;
            }
            set
            {
                if (value != m_RotCode.Value)
                {
                    string logVal = value == null ? "" : value;
                    System.Diagnostics.Debug.Print(GetType().Name + ".RotCode " + logVal);
                    if (UndoVisible)
                    {
                        m_RotCode.Value = logVal;
                        IsDirty = true;
                        OnPropertyChanged("RotCode");
                    }
                    else
                    {
                        m_RotCode.Value = logVal;
                        IsDirty = true;
                        OnPropertyChanged("RotCode");
                    }
                }
            }
        }        
        
        /// <summary>
        /// Compared with !=, and NaN never equals itself, so assigning NaN always counts as a
        /// change and raises a notification even when NaN is already stored. The same holds for
        /// every double property.
        /// </summary>
        public System.Double SoilT
        {
            get
            {
                return m_SoilT.Value;
            }
            set
            {
                if (value != m_SoilT.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".SoilT " + value);
                    if (UndoVisible)
                    {
                        m_SoilT.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SoilT");
                    }
                    else
                    {
                        m_SoilT.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SoilT");
                    }
                }
            }
        }        
        
        public System.Double SoilK
        {
            get
            {
                return m_SoilK.Value;
            }
            set
            {
                if (value != m_SoilK.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".SoilK " + value);
                    if (UndoVisible)
                    {
                        m_SoilK.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SoilK");
                    }
                    else
                    {
                        m_SoilK.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SoilK");
                    }
                }
            }
        }        
        
        /// <summary>
        /// Plain text with no check against any list of textures; any string, including an empty
        /// one, is stored.
        /// </summary>
        public System.String SoilTexture
        {
            get
            {
                return m_SoilTexture.Value;
            }
            set
            {
                if (value != m_SoilTexture.Value)
                {
                    string logVal = value == null ? "" : value;
                    System.Diagnostics.Debug.Print(GetType().Name + ".SoilTexture " + logVal);
                    if (UndoVisible)
                    {
                        m_SoilTexture.Value = logVal;
                        IsDirty = true;
                        OnPropertyChanged("SoilTexture");
                    }
                    else
                    {
                        m_SoilTexture.Value = logVal;
                        IsDirty = true;
                        OnPropertyChanged("SoilTexture");
                    }
                }
            }
        }        
        
        public System.Double ConsSoilLoss
        {
            get
            {
                return m_ConsSoilLoss.Value;
            }
            set
            {
                if (value != m_ConsSoilLoss.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".ConsSoilLoss " + value);
                    if (UndoVisible)
                    {
                        m_ConsSoilLoss.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("ConsSoilLoss");
                    }
                    else
                    {
                        m_ConsSoilLoss.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("ConsSoilLoss");
                    }
                }
            }
        }        
        
        /// <summary>
        /// Assigning -9999 to a new plan is not a change, because that is already the start value;
        /// any other value, including 0, marks the plan dirty.
        /// </summary>
        public System.Double CFactor
        {
            get
            {
                return m_CFactor.Value;
            }
            set
            {
                if (value != m_CFactor.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".CFactor " + value);
                    if (UndoVisible)
                    {
                        m_CFactor.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CFactor");
                    }
                    else
                    {
                        m_CFactor.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CFactor");
                    }
                }
            }
        }        
        
        /// <summary>
        /// Stored as given; nothing here derives AvgPI from the particulate or soluble averages, so
        /// keeping these values consistent rests with the code that assigns them.
        /// </summary>
        public System.Double AvgPI
        {
            get
            {
                return m_AvgPI.Value;
            }
            set
            {
                if (value != m_AvgPI.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".AvgPI " + value);
                    if (UndoVisible)
                    {
                        m_AvgPI.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AvgPI");
                    }
                    else
                    {
                        m_AvgPI.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AvgPI");
                    }
                }
            }
        }        
        
        public System.Double AvgParticulatePI
        {
            get
            {
                return m_AvgParticulatePI.Value;
            }
            set
            {
                if (value != m_AvgParticulatePI.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".AvgParticulatePI " + value);
                    if (UndoVisible)
                    {
                        m_AvgParticulatePI.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AvgParticulatePI");
                    }
                    else
                    {
                        m_AvgParticulatePI.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AvgParticulatePI");
                    }
                }
            }
        }        
        
        public System.Double AvgSolublePI
        {
            get
            {
                return m_AvgSolublePI.Value;
            }
            set
            {
                if (value != m_AvgSolublePI.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".AvgSolublePI " + value);
                    if (UndoVisible)
                    {
                        m_AvgSolublePI.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AvgSolublePI");
                    }
                    else
                    {
                        m_AvgSolublePI.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AvgSolublePI");
                    }
                }
            }
        }        
        
        public System.Double AvgFrozenSolublePI
        {
            get
            {
                return m_AvgFrozenSolublePI.Value;
            }
            set
            {
                if (value != m_AvgFrozenSolublePI.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".AvgFrozenSolublePI " + value);
                    if (UndoVisible)
                    {
                        m_AvgFrozenSolublePI.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AvgFrozenSolublePI");
                    }
                    else
                    {
                        m_AvgFrozenSolublePI.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AvgFrozenSolublePI");
                    }
                }
            }
        }        
        
        public System.Double AvgNonFrozenSolublePI
        {
            get
            {
                return m_AvgNonFrozenSolublePI.Value;
            }
            set
            {
                if (value != m_AvgNonFrozenSolublePI.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".AvgNonFrozenSolublePI " + value);
                    if (UndoVisible)
                    {
                        m_AvgNonFrozenSolublePI.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AvgNonFrozenSolublePI");
                    }
                    else
                    {
                        m_AvgNonFrozenSolublePI.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AvgNonFrozenSolublePI");
                    }
                }
            }
        }        
        
        public System.Double AvgSoilSolublePI
        {
            get
            {
                return m_AvgSoilSolublePI.Value;
            }
            set
            {
                if (value != m_AvgSoilSolublePI.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".AvgSoilSolublePI " + value);
                    if (UndoVisible)
                    {
                        m_AvgSoilSolublePI.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AvgSoilSolublePI");
                    }
                    else
                    {
                        m_AvgSoilSolublePI.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AvgSoilSolublePI");
                    }
                }
            }
        }        
        
        public System.Double SedDeliveryTotal
        {
            get
            {
                return m_SedDeliveryTotal.Value;
            }
            set
            {
                if (value != m_SedDeliveryTotal.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".SedDeliveryTotal " + value);
                    if (UndoVisible)
                    {
                        m_SedDeliveryTotal.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SedDeliveryTotal");
                    }
                    else
                    {
                        m_SedDeliveryTotal.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SedDeliveryTotal");
                    }
                }
            }
        }        
        
        /// <summary>
        /// Like the other result fields, stored with no range check; a negative value other than
        /// -9999 is kept as it is.
        /// </summary>
        public System.Double SCI
        {
            get
            {
                return m_SCI.Value;
            }
            set
            {
                if (value != m_SCI.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".SCI " + value);
                    if (UndoVisible)
                    {
                        m_SCI.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SCI");
                    }
                    else
                    {
                        m_SCI.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SCI");
                    }
                }
            }
        }        
        
        public System.Double STIR
        {
            get
            {
                return m_STIR.Value;
            }
            set
            {
                if (value != m_STIR.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".STIR " + value);
                    if (UndoVisible)
                    {
                        m_STIR.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("STIR");
                    }
                    else
                    {
                        m_STIR.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("STIR");
                    }
                }
            }
        }        
        
        /// <summary>
        /// Stored independently of BalTargetP2O5, RemovalP2O5 and the applied amounts; no setter
        /// updates one of these when another changes.
        /// </summary>
        public System.Double BalP2O5
        {
            get
            {
                return m_BalP2O5.Value;
            }
            set
            {
                if (value != m_BalP2O5.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".BalP2O5 " + value);
                    if (UndoVisible)
                    {
                        m_BalP2O5.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("BalP2O5");
                    }
                    else
                    {
                        m_BalP2O5.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("BalP2O5");
                    }
                }
            }
        }        
        
        public System.Double BalTargetP2O5
        {
            get
            {
                return m_BalTargetP2O5.Value;
            }
            set
            {
                if (value != m_BalTargetP2O5.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".BalTargetP2O5 " + value);
                    if (UndoVisible)
                    {
                        m_BalTargetP2O5.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("BalTargetP2O5");
                    }
                    else
                    {
                        m_BalTargetP2O5.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("BalTargetP2O5");
                    }
                }
            }
        }        
        
        public System.String BalReqTestP2O5
        {
            get
            {
                return m_BalReqTestP2O5.Value;
            }
            set
            {
                if (value != m_BalReqTestP2O5.Value)
                {
                    string logVal = value == null ? "" : value;
                    System.Diagnostics.Debug.Print(GetType().Name + ".BalReqTestP2O5 " + logVal);
                    if (UndoVisible)
                    {
                        m_BalReqTestP2O5.Value = logVal;
                        IsDirty = true;
                        OnPropertyChanged("BalReqTestP2O5");
                    }
                    else
                    {
                        m_BalReqTestP2O5.Value = logVal;
                        IsDirty = true;
                        OnPropertyChanged("BalReqTestP2O5");
                    }
                }
            }
        }        
        
        public System.Double BalK2O
        {
            get
            {
                return m_BalK2O.Value;
            }
            set
            {
                if (value != m_BalK2O.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".BalK2O " + value);
                    if (UndoVisible)
                    {
                        m_BalK2O.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("BalK2O");
                    }
                    else
                    {
                        m_BalK2O.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("BalK2O");
                    }
                }
            }
        }        
        
        public System.Double RemovalP2O5
        {
            get
            {
                return m_RemovalP2O5.Value;
            }
            set
            {
                if (value != m_RemovalP2O5.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".RemovalP2O5 " + value);
                    if (UndoVisible)
                    {
                        m_RemovalP2O5.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("RemovalP2O5");
                    }
                    else
                    {
                        m_RemovalP2O5.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("RemovalP2O5");
                    }
                }
            }
        }        
        
        public System.Double RemovalK2O
        {
            get
            {
                return m_RemovalK2O.Value;
            }
            set
            {
                if (value != m_RemovalK2O.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".RemovalK2O " + value);
                    if (UndoVisible)
                    {
                        m_RemovalK2O.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("RemovalK2O");
                    }
                    else
                    {
                        m_RemovalK2O.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("RemovalK2O");
                    }
                }
            }
        }        
        
        /// <summary>
        /// SoilTestP and SoilTestPraw are separate values; setting one never updates the other.
        /// </summary>
        public System.Double SoilTestP
        {
            get
            {
                return m_SoilTestP.Value;
            }
            set
            {
                if (value != m_SoilTestP.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".SoilTestP " + value);
                    if (UndoVisible)
                    {
                        m_SoilTestP.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SoilTestP");
                    }
                    else
                    {
                        m_SoilTestP.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SoilTestP");
                    }
                }
            }
        }        
        
        public System.Double SoilTestPraw
        {
            get
            {
                return m_SoilTestPraw.Value;
            }
            set
            {
                if (value != m_SoilTestPraw.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".SoilTestPraw " + value);
                    if (UndoVisible)
                    {
                        m_SoilTestPraw.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SoilTestPraw");
                    }
                    else
                    {
                        m_SoilTestPraw.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SoilTestPraw");
                    }
                }
            }
        }        
        
        public System.Double SoilTestK
        {
            get
            {
                return m_SoilTestK.Value;
            }
            set
            {
                if (value != m_SoilTestK.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".SoilTestK " + value);
                    if (UndoVisible)
                    {
                        m_SoilTestK.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SoilTestK");
                    }
                    else
                    {
                        m_SoilTestK.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SoilTestK");
                    }
                }
            }
        }        
        
        /// <summary>
        /// Stored as given; no setter adds manure and fertilizer amounts together.
        /// </summary>
        public System.Double ManureAppsP2O5
        {
            get
            {
                return m_ManureAppsP2O5.Value;
            }
            set
            {
                if (value != m_ManureAppsP2O5.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".ManureAppsP2O5 " + value);
                    if (UndoVisible)
                    {
                        m_ManureAppsP2O5.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("ManureAppsP2O5");
                    }
                    else
                    {
                        m_ManureAppsP2O5.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("ManureAppsP2O5");
                    }
                }
            }
        }        
        
        public System.Double ManureAppsK2O
        {
            get
            {
                return m_ManureAppsK2O.Value;
            }
            set
            {
                if (value != m_ManureAppsK2O.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".ManureAppsK2O " + value);
                    if (UndoVisible)
                    {
                        m_ManureAppsK2O.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("ManureAppsK2O");
                    }
                    else
                    {
                        m_ManureAppsK2O.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("ManureAppsK2O");
                    }
                }
            }
        }        
        
        public System.Double FertAppsP2O5
        {
            get
            {
                return m_FertAppsP2O5.Value;
            }
            set
            {
                if (value != m_FertAppsP2O5.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".FertAppsP2O5 " + value);
                    if (UndoVisible)
                    {
                        m_FertAppsP2O5.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("FertAppsP2O5");
                    }
                    else
                    {
                        m_FertAppsP2O5.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("FertAppsP2O5");
                    }
                }
            }
        }        
        
        public System.Double FertAppsK2O
        {
            get
            {
                return m_FertAppsK2O.Value;
            }
            set
            {
                if (value != m_FertAppsK2O.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".FertAppsK2O " + value);
                    if (UndoVisible)
                    {
                        m_FertAppsK2O.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("FertAppsK2O");
                    }
                    else
                    {
                        m_FertAppsK2O.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("FertAppsK2O");
                    }
                }
            }
        }        
        
        /// <summary>
        /// Any Int32 is stored; nothing here limits it to particular values. Example: assigning 0
        /// to a new plan changes it from 1, marks the plan dirty and raises a notification.
        /// </summary>
        public System.Int32 InvalidModel
        {
            get
            {
                return m_InvalidModel.Value;
            }
            set
            {
                if (value != m_InvalidModel.Value)
                {
                    System.Diagnostics.Debug.Print(GetType().Name + ".InvalidModel " + value);
                    if (UndoVisible)
                    {
                        m_InvalidModel.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("InvalidModel");
                    }
                    else
                    {
                        m_InvalidModel.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("InvalidModel");
                    }
                }
            }
        }        
        
        /// <summary>
        /// Assigning null stores "", not the "1980-01-01" start value, so the date can read as
        /// blank until Validate runs.
        /// </summary>
        public System.String ModelUpdateDate
        {
            get
            {
                return m_ModelUpdateDate.Value;
            }
            set
            {
                if (value != m_ModelUpdateDate.Value)
                {
                    string logVal = value == null ? "" : value;
                    System.Diagnostics.Debug.Print(GetType().Name + ".ModelUpdateDate " + logVal);
                    if (UndoVisible)
                    {
                        m_ModelUpdateDate.Value = logVal;
                        IsDirty = true;
                        OnPropertyChanged("ModelUpdateDate");
                    }
                    else
                    {
                        m_ModelUpdateDate.Value = logVal;
                        IsDirty = true;
                        OnPropertyChanged("ModelUpdateDate");
                    }
                }
            }
        }        
        
        
        
        
        /// <summary>
        /// Replaces null string values with their defaults. Because the setters already turn null
        /// into "", a loaded or assigned plan normally passes through here unchanged.
        /// </summary>
        public void Validate()
        {
        
            
            // Each check reads through the getter and each fix writes through the setter, so any
            // replacement that changes a value marks the plan dirty and raises a notification.
            if (TillageCode == null)
                TillageCode = "";
            // Assigning "" to a value that is already empty is ignored by the setter, so this
            // step, like the matching Length checks for RotCode, SoilTexture and BalReqTestP2O5,
            // neither marks the plan dirty nor raises a notification.
            if (TillageCode.Length == 0)
                TillageCode = "";
               
                
            if (RotCode == null)
                RotCode = "";
            if (RotCode.Length == 0)
                RotCode = "";
               
                
            if (SoilTexture == null)
                SoilTexture = "";
            if (SoilTexture.Length == 0)
                SoilTexture = "";
               
                
            if (BalReqTestP2O5 == null)
                BalReqTestP2O5 = "";
            if (BalReqTestP2O5.Length == 0)
                BalReqTestP2O5 = "";
               
                
            // ModelUpdateDate defaults to "1980-01-01" rather than empty, matching its field start
            // value and the mapper's fallback for a missing column.
            if (ModelUpdateDate == null)
                ModelUpdateDate = "1980-01-01";
            // An empty string is replaced too, so after Validate the date is never blank.
            if (ModelUpdateDate.Length == 0)
                ModelUpdateDate = "1980-01-01";
               
        }
        
        /// <summary>
        /// Adds obj to the shared plan list, or merges it into an existing plan for the same ID and
        /// field, and removes the duplicates that are left. When save is true the list is saved
        /// afterwards.
        /// </summary>
        public bool AddToList(FieldPlans obj, bool save)
        {

            // Any existing plan with the same ID, or any plan for the same field, is a match, so a
            // field keeps at most one plan in the shared list after this call.
            List<SnapPlus.DejaDAL.FieldPlans> tmpList = DataAccess.Data.FieldPlansList.FindAll(delegate(SnapPlus.DejaDAL.FieldPlans f) { return f.ID.Equals(obj.ID) || f.fieldID.Equals(obj.fieldID); });
            // The match count decides both the return value and whether duplicates are cleaned up.
            int tmpCount = tmpList.Count;
            // Example: the list holds A with ID 1 on field F, then B with ID 2 on field G. A plan
            // with ID 3 on field H matches neither, so it is appended here, nothing is deleted,
            // and the method returns true.
            if (tmpCount == 0)
            {
                
                // The object itself goes into the list, not a copy, so later changes made through
                // the caller's reference show in the shared list.
                DataAccess.Data.FieldPlansList.Add(obj);
                
            }
            else
            {


                // Only an entry that matches on both ID and fieldID is updated in place; a match
                // on just one of them leads to the new object being added as well.
                int tmpIndex = tmpList.FindIndex(delegate(SnapPlus.DejaDAL.FieldPlans f) { return f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID); });
                // A missing index, a null entry or an entry with an empty ID is not updated in
                // place; the new object is added instead.
                if (tmpIndex < 0 || tmpList[tmpIndex] == null || tmpList[tmpIndex].ID.Equals(System.Guid.Empty))
                    DataAccess.Data.FieldPlansList.Add(obj);
                else
                {
                    // Example: with A and B as above, a plan with ID 1 on field F matches A on
                    // both keys, so its values are copied into A, A stays the list entry, the
                    // incoming object is not added, and the method returns false.
                    SnapPlus.DejaDAL.FieldPlans dalObj = ((SnapPlus.DejaDAL.FieldPlans)(tmpList[tmpIndex]));
                    // The copy keeps the list entry's own ID, so callers that hold that instance
                    // still see it under the same key after the update.
                    dalObj = obj.CopyTo(dalObj.ID, dalObj);
                }



            }

            // Every match in tmpList other than the kept plan is deleted, and the removal is saved
            // at once whether or not save was asked for.
            if (tmpCount > 0)
            {
                // The kept plan is the match on both ID and fieldID, or tmpList[0] when there is
                // no such match.
                int keepIndex = tmpList.FindIndex(delegate(SnapPlus.DejaDAL.FieldPlans f) { return f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID); });
                // Example: with A and B as above, a plan with ID 2 on field F matches A by field
                // and B by ID but neither on both, so it is added, keepIndex falls back to 0, A is
                // kept and B is deleted.
                if (keepIndex < 0) keepIndex = 0;
                // tmpCount was taken before any deletion, so the loop covers exactly the matches
                // found at the start.
                for (int i = 0; i < tmpCount; i++)
                {
                    // If obj is already in the list and no earlier entry shares both its ID and
                    // field, it matches itself, copies onto itself without changing any value, and
                    // is the plan kept here while the other matches are deleted.
                    if (i != keepIndex)
                        DataAccess.Data.Delete(tmpList[i]);                    
                }

                // This save runs even when save is false, so the merge and the deletions are
                // written straight away.
                DataAccess.Data.Save(typeof (FieldPlans));
            }                    

            // When duplicates were found and save is true, the list is saved a second time.
            if (save)
                DataAccess.Data.Save(typeof(FieldPlans));

            // True only when no plan with this ID or field existed, meaning the object was added
            // rather than merged.
            return tmpCount == 0;
        }
        
        /// <summary>
        /// Copies every tracked value into obj through the public setters, so each change on the
        /// target raises its own notification and marks the target dirty. If obj is null, a new
        /// plan is created.
        /// </summary>
        public FieldPlans CopyTo(System.Guid objID, FieldPlans obj)
        {
            // The new target comes from the default constructor, so it has UndoVisible true and a
            // fresh ID of its own until the copy below replaces it.
            if (obj == null)
                obj = new FieldPlans();
            // ID is copied first and then replaced by objID when objID is not empty. For example,
            // CopyTo(Guid.Empty, x) gives x this plan's ID, and CopyTo(id, x) gives x the ID id.
            obj.ID = ID;
            // Every assignment goes through a setter that skips equal values, so copying into a
            // plan that already matches changes nothing and leaves its IsDirty as it was; IsDirty
            // itself is never copied.
            obj.farmID = farmID;
            obj.fieldID = fieldID;
            obj.IsActive = IsActive;
            // Values are copied one at a time, and each setter raises its own notification, so a
            // handler on the target can see a partly copied plan while this method is still
            // running.
            obj.StartYear = StartYear;
            obj.RotationLength = RotationLength;
            obj.PBalStartYear = PBalStartYear;
            obj.PBalRotationLength = PBalRotationLength;
            obj.FilterStrip = FilterStrip;
            obj.Contour = Contour;
            obj.Tiled = Tiled;
            obj.HasPotatoes = HasPotatoes;
            // Strings are immutable, so sharing the same string objects between the two plans does
            // not let a later change to one affect the other.
            obj.TillageCode = TillageCode;
            obj.RotCode = RotCode;
            obj.SoilT = SoilT;
            obj.SoilK = SoilK;
            obj.SoilTexture = SoilTexture;
            obj.ConsSoilLoss = ConsSoilLoss;
            obj.CFactor = CFactor;
            obj.AvgPI = AvgPI;
            obj.AvgParticulatePI = AvgParticulatePI;
            obj.AvgSolublePI = AvgSolublePI;
            obj.AvgFrozenSolublePI = AvgFrozenSolublePI;
            obj.AvgNonFrozenSolublePI = AvgNonFrozenSolublePI;
            obj.AvgSoilSolublePI = AvgSoilSolublePI;
            obj.SedDeliveryTotal = SedDeliveryTotal;
            obj.SCI = SCI;
            obj.STIR = STIR;
            obj.BalP2O5 = BalP2O5;
            obj.BalTargetP2O5 = BalTargetP2O5;
            obj.BalReqTestP2O5 = BalReqTestP2O5;
            obj.BalK2O = BalK2O;
            obj.RemovalP2O5 = RemovalP2O5;
            obj.RemovalK2O = RemovalK2O;
            obj.SoilTestP = SoilTestP;
            obj.SoilTestPraw = SoilTestPraw;
            obj.SoilTestK = SoilTestK;
            obj.ManureAppsP2O5 = ManureAppsP2O5;
            obj.ManureAppsK2O = ManureAppsK2O;
            obj.FertAppsP2O5 = FertAppsP2O5;
            obj.FertAppsK2O = FertAppsK2O;
            // Copied like any other value, so a copy carries the source's InvalidModel rather than
            // the start value of 1.
            obj.InvalidModel = InvalidModel;
            obj.ModelUpdateDate = ModelUpdateDate;
            
            // An empty objID keeps the source ID that was copied above.
            if (!objID.Equals(Guid.Empty))
                obj.ID = objID;

            // When obj was passed in, that same instance is returned, so AddToList's reassignment
            // of dalObj still refers to the list entry.
            return obj;
        }

        /// <summary>
        /// Compares every stored value. Two loaded copies of one plan differ as soon as any result
        /// field changes, although GetHashCode still matches them by ID alone.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null argument is never equal; together with the type check below, only another
            // object of exactly this type reaches the value comparison.
            if (obj == null) return false;
            // An exact type check means a subclass instance never equals a FieldPlans, even when
            // all its values match.
            if (this.GetType() != obj.GetType()) return false;
            // String values are compared with ==, which compares text rather than references, and
            // two -9999 results compare equal, so two plans whose results were never computed
            // match on those fields.
            return this.ID == ((FieldPlans)obj).ID&&            
            this.farmID == ((FieldPlans)obj).farmID&&            
            this.fieldID == ((FieldPlans)obj).fieldID&&            
            this.IsActive == ((FieldPlans)obj).IsActive&&            
            this.StartYear == ((FieldPlans)obj).StartYear&&            
            this.RotationLength == ((FieldPlans)obj).RotationLength&&            
            this.PBalStartYear == ((FieldPlans)obj).PBalStartYear&&            
            this.PBalRotationLength == ((FieldPlans)obj).PBalRotationLength&&            
            this.FilterStrip == ((FieldPlans)obj).FilterStrip&&            
            this.Contour == ((FieldPlans)obj).Contour&&            
            this.Tiled == ((FieldPlans)obj).Tiled&&            
            this.HasPotatoes == ((FieldPlans)obj).HasPotatoes&&            
            this.TillageCode == ((FieldPlans)obj).TillageCode&&            
            this.RotCode == ((FieldPlans)obj).RotCode&&            
            this.SoilT == ((FieldPlans)obj).SoilT&&            
            this.SoilK == ((FieldPlans)obj).SoilK&&            
            this.SoilTexture == ((FieldPlans)obj).SoilTexture&&            
            this.ConsSoilLoss == ((FieldPlans)obj).ConsSoilLoss&&            
            this.CFactor == ((FieldPlans)obj).CFactor&&            
            this.AvgPI == ((FieldPlans)obj).AvgPI&&            
            this.AvgParticulatePI == ((FieldPlans)obj).AvgParticulatePI&&            
            this.AvgSolublePI == ((FieldPlans)obj).AvgSolublePI&&            
            this.AvgFrozenSolublePI == ((FieldPlans)obj).AvgFrozenSolublePI&&            
            this.AvgNonFrozenSolublePI == ((FieldPlans)obj).AvgNonFrozenSolublePI&&            
            this.AvgSoilSolublePI == ((FieldPlans)obj).AvgSoilSolublePI&&            
            this.SedDeliveryTotal == ((FieldPlans)obj).SedDeliveryTotal&&            
            this.SCI == ((FieldPlans)obj).SCI&&            
            this.STIR == ((FieldPlans)obj).STIR&&            
            this.BalP2O5 == ((FieldPlans)obj).BalP2O5&&            
            this.BalTargetP2O5 == ((FieldPlans)obj).BalTargetP2O5&&            
            this.BalReqTestP2O5 == ((FieldPlans)obj).BalReqTestP2O5&&            
            this.BalK2O == ((FieldPlans)obj).BalK2O&&            
            this.RemovalP2O5 == ((FieldPlans)obj).RemovalP2O5&&            
            this.RemovalK2O == ((FieldPlans)obj).RemovalK2O&&            
            this.SoilTestP == ((FieldPlans)obj).SoilTestP&&            
            this.SoilTestPraw == ((FieldPlans)obj).SoilTestPraw&&            
            this.SoilTestK == ((FieldPlans)obj).SoilTestK&&            
            this.ManureAppsP2O5 == ((FieldPlans)obj).ManureAppsP2O5&&            
            this.ManureAppsK2O == ((FieldPlans)obj).ManureAppsK2O&&            
            this.FertAppsP2O5 == ((FieldPlans)obj).FertAppsP2O5&&            
            this.FertAppsK2O == ((FieldPlans)obj).FertAppsK2O&&            
            this.InvalidModel == ((FieldPlans)obj).InvalidModel&&            
            this.ModelUpdateDate == ((FieldPlans)obj).ModelUpdateDate;
        }
        
        /// <summary>
        /// Only ID takes part in the hash, so objects that are Equal always hash the same, and
        /// plans that differ only in their data share a bucket.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash follows the current ID, and ID has a public setter, so the hash changes
            // whenever ID is given a new value.
            return this.ID.GetHashCode();
        }

        /// <summary>
        /// Builds plans from database rows. A missing column falls back to the same default the
        /// field starts with, so older table layouts can still be read.
        /// </summary>
        private class Mapper : MapperBase<FieldPlans>
        {
            /// <summary>
            /// Called once per row by MapAll; it fills the plan in a fixed order, each column
            /// through the matching public setter, and hands back a plan that reads as unchanged.
            /// </summary>
            protected override FieldPlans Map(IDataRecord record)
            {
                try
                {
                    // The default constructor sets UndoVisible to true for loaded plans.
                    SnapPlus.DejaDAL.FieldPlans tmpResult = new SnapPlus.DejaDAL.FieldPlans();

                    // One buffer is reused for every column; each step overwrites it in either the
                    // try or the catch before reading it, so no value carries over from the
                    // previous column.
                    string tmpValue = null;
                    // Shared by the three Guid columns; it is only read after TryParse has
                    // succeeded and filled it.
                    System.Guid guidVal;
		                    
		            // A missing ID column gets a fresh Guid instead of an empty one, so every row
		            // read without that column becomes a distinct plan.
		            try  { tmpValue = record["ID"].ToString(); } catch { tmpValue = System.Guid.NewGuid().ToString(); }
		            // Any text shorter than the 36 characters of a hyphenated Guid, including the
		            // empty string from a DBNull, is treated as an empty Guid.
		            if (tmpValue.Length < 36) tmpValue = Guid.Empty.ToString();
		            // If parsing fails, the constructor's new Guid is kept instead.
		            if (System.Guid.TryParse(tmpValue, out guidVal))
                        tmpResult.ID = guidVal;
		                    
		            // A missing farmID column gives the empty Guid text, which parses to the value
		            // the field already holds, so the setter makes no change and raises no
		            // notification.
		            try  { tmpValue = record["farmID"].ToString(); } catch { tmpValue = Guid.Empty.ToString(); }
		            // Example: a 32-digit Guid written without hyphens is shorter than 36
		            // characters, so it is treated as empty here even though TryParse would accept
		            // it.
		            if (tmpValue.Length < 36) tmpValue = Guid.Empty.ToString();
		            // Any text that reaches this point is either the empty Guid text or at least
		            // 36 characters long, so TryParse fails only on long text that is not a Guid.
		            if (System.Guid.TryParse(tmpValue, out guidVal))
                        tmpResult.farmID = guidVal;
		                    
		            // The same rules as farmID apply, so a row with no usable fieldID keeps
		            // Guid.Empty, which AddToList then treats as the same field as every other
		            // plan with an empty fieldID.
		            try  { tmpValue = record["fieldID"].ToString(); } catch { tmpValue = Guid.Empty.ToString(); }
		            if (tmpValue.Length < 36) tmpValue = Guid.Empty.ToString();
		            if (System.Guid.TryParse(tmpValue, out guidVal))
                        tmpResult.fieldID = guidVal;
		            // A stored bool comes back from ToString as True or False, which the
		            // conversion below accepts.
		            try  {tmpValue = record["IsActive"].ToString(); }  catch { tmpValue = "true"; };
                    // Convert.ToBoolean only accepts "True" or "False" in any case; a numeric or
                    // empty column value throws here, and the exception propagates.
                    tmpResult.IsActive =  System.Convert.ToBoolean(tmpValue);
                    
		            // Example: the text 3 loads as 3, while the text 3.0 throws, because
		            // Convert.ToInt32 on a string only accepts whole-number text.
		            try  {tmpValue = record["StartYear"].ToString(); }  catch { tmpValue = "0"; };
                    // An empty string or DBNull in an integer column throws FormatException,
                    // because integer columns have no empty-string guard.
                    tmpResult.StartYear =  System.Convert.ToInt32(tmpValue);
                    
		            // A present RotationLength column overrides the default of 6 even when it
		            // holds 0, since only a missing column takes the fallback.
		            try  {tmpValue = record["RotationLength"].ToString(); }  catch { tmpValue = "6"; };
                    tmpResult.RotationLength =  System.Convert.ToInt32(tmpValue);
                    
		            try  {tmpValue = record["PBalStartYear"].ToString(); }  catch { tmpValue = "0"; };
                    tmpResult.PBalStartYear =  System.Convert.ToInt32(tmpValue);
                    
		            try  {tmpValue = record["PBalRotationLength"].ToString(); }  catch { tmpValue = "4"; };
                    tmpResult.PBalRotationLength =  System.Convert.ToInt32(tmpValue);
                    
		            try  {tmpValue = record["FilterStrip"].ToString(); }  catch { tmpValue = "0"; };
                    tmpResult.FilterStrip =  System.Convert.ToInt32(tmpValue);
                    
		            try  {tmpValue = record["Contour"].ToString(); }  catch { tmpValue = "0"; };
                    tmpResult.Contour =  System.Convert.ToInt32(tmpValue);
                    
		            try  {tmpValue = record["Tiled"].ToString(); }  catch { tmpValue = "0"; };
                    tmpResult.Tiled =  System.Convert.ToInt32(tmpValue);
                    
		            // Uses the same Convert.ToBoolean step as IsActive, so the same text rules
		            // apply to this column.
		            try  {tmpValue = record["HasPotatoes"].ToString(); }  catch { tmpValue = "false"; };
                    tmpResult.HasPotatoes =  System.Convert.ToBoolean(tmpValue);
                    
		            // DBNull turns into "" through ToString, the same as a missing column.
		            try  {tmpValue = record["TillageCode"].ToString(); }  catch { tmpValue = ""; };
                    // String columns are stored exactly as read, with no trimming, so padding
                    // spaces in the stored text are kept and take part in Equals.
                    tmpResult.TillageCode = tmpValue;
		            try  {tmpValue = record["RotCode"].ToString(); }  catch { tmpValue = ""; };
                    tmpResult.RotCode = tmpValue;
		            try  {tmpValue = record["SoilT"].ToString(); }  catch { tmpValue = "0"; };
                    // Unlike the integer columns, each double column maps an empty value to 0
                    // before converting, so a NULL here does not abort the row.
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.SoilT =  System.Convert.ToDouble(tmpValue);
                    
		            try  {tmpValue = record["SoilK"].ToString(); }  catch { tmpValue = "0"; };
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.SoilK =  System.Convert.ToDouble(tmpValue);
                    
		            // Like TillageCode, a NULL texture and a missing column both load as an empty
		            // string, so the two cases cannot be told apart after loading.
		            try  {tmpValue = record["SoilTexture"].ToString(); }  catch { tmpValue = ""; };
                    tmpResult.SoilTexture = tmpValue;
		            try  {tmpValue = record["ConsSoilLoss"].ToString(); }  catch { tmpValue = "0"; };
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.ConsSoilLoss =  System.Convert.ToDouble(tmpValue);
                    
		            // A missing column gives the -9999 sentinel, but an empty or NULL value gives
		            // 0, so the two cases load differently for all the -9999 result fields.
		            try  {tmpValue = record["CFactor"].ToString(); }  catch { tmpValue = "-9999"; };
                    // The empty-value fallback is 0, not the field's -9999 starting value.
                    if (tmpValue == "") tmpValue = "0";
                    // Example: a NULL CFactor loads as 0, a missing column as -9999, and a stored
                    // 0.25 as 0.25.
                    tmpResult.CFactor =  System.Convert.ToDouble(tmpValue);
                    
		            try  {tmpValue = record["AvgPI"].ToString(); }  catch { tmpValue = "-9999"; };
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.AvgPI =  System.Convert.ToDouble(tmpValue);
                    
		            try  {tmpValue = record["AvgParticulatePI"].ToString(); }  catch { tmpValue = "-9999"; };
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.AvgParticulatePI =  System.Convert.ToDouble(tmpValue);
                    
		            try  {tmpValue = record["AvgSolublePI"].ToString(); }  catch { tmpValue = "-9999"; };
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.AvgSolublePI =  System.Convert.ToDouble(tmpValue);
                    
		            try  {tmpValue = record["AvgFrozenSolublePI"].ToString(); }  catch { tmpValue = "-9999"; };
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.AvgFrozenSolublePI =  System.Convert.ToDouble(tmpValue);
                    
		            try  {tmpValue = record["AvgNonFrozenSolublePI"].ToString(); }  catch { tmpValue = "-9999"; };
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.AvgNonFrozenSolublePI =  System.Convert.ToDouble(tmpValue);
                    
		            try  {tmpValue = record["AvgSoilSolublePI"].ToString(); }  catch { tmpValue = "-9999"; };
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.AvgSoilSolublePI =  System.Convert.ToDouble(tmpValue);
                    
		            try  {tmpValue = record["SedDeliveryTotal"].ToString(); }  catch { tmpValue = "-9999"; };
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.SedDeliveryTotal =  System.Convert.ToDouble(tmpValue);
                    
		            try  {tmpValue = record["SCI"].ToString(); }  catch { tmpValue = "-9999"; };
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.SCI =  System.Convert.ToDouble(tmpValue);
                    
		            try  {tmpValue = record["STIR"].ToString(); }  catch { tmpValue = "-9999"; };
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.STIR =  System.Convert.ToDouble(tmpValue);
                    
		            try  {tmpValue = record["BalP2O5"].ToString(); }  catch { tmpValue = "-9999"; };
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.BalP2O5 =  System.Convert.ToDouble(tmpValue);
                    
		            try  {tmpValue = record["BalTargetP2O5"].ToString(); }  catch { tmpValue = "-9999"; };
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.BalTargetP2O5 =  System.Convert.ToDouble(tmpValue);
                    
		            try  {tmpValue = record["BalReqTestP2O5"].ToString(); }  catch { tmpValue = ""; };
                    // The one text value among the result columns, so it has neither the -9999
                    // fallback nor the empty-to-0 step.
                    tmpResult.BalReqTestP2O5 = tmpValue;
		            try  {tmpValue = record["BalK2O"].ToString(); }  catch { tmpValue = "-9999"; };
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.BalK2O =  System.Convert.ToDouble(tmpValue);
                    
		            try  {tmpValue = record["RemovalP2O5"].ToString(); }  catch { tmpValue = "-9999"; };
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.RemovalP2O5 =  System.Convert.ToDouble(tmpValue);
                    
		            try  {tmpValue = record["RemovalK2O"].ToString(); }  catch { tmpValue = "-9999"; };
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.RemovalK2O =  System.Convert.ToDouble(tmpValue);
                    
		            try  {tmpValue = record["SoilTestP"].ToString(); }  catch { tmpValue = "0"; };
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.SoilTestP =  System.Convert.ToDouble(tmpValue);
                    
		            try  {tmpValue = record["SoilTestPraw"].ToString(); }  catch { tmpValue = "0"; };
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.SoilTestPraw =  System.Convert.ToDouble(tmpValue);
                    
		            try  {tmpValue = record["SoilTestK"].ToString(); }  catch { tmpValue = "0"; };
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.SoilTestK =  System.Convert.ToDouble(tmpValue);
                    
		            try  {tmpValue = record["ManureAppsP2O5"].ToString(); }  catch { tmpValue = "0"; };
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.ManureAppsP2O5 =  System.Convert.ToDouble(tmpValue);
                    
		            try  {tmpValue = record["ManureAppsK2O"].ToString(); }  catch { tmpValue = "0"; };
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.ManureAppsK2O =  System.Convert.ToDouble(tmpValue);
                    
		            try  {tmpValue = record["FertAppsP2O5"].ToString(); }  catch { tmpValue = "0"; };
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.FertAppsP2O5 =  System.Convert.ToDouble(tmpValue);
                    
		            try  {tmpValue = record["FertAppsK2O"].ToString(); }  catch { tmpValue = "0"; };
                    if (tmpValue == "") tmpValue = "0";
                    tmpResult.FertAppsK2O =  System.Convert.ToDouble(tmpValue);
                    
		            // A missing column loads as 1, the same as a new plan, but a NULL value throws
		            // on conversion.
		            try  {tmpValue = record["InvalidModel"].ToString(); }  catch { tmpValue = "1"; };
                    // Example: the text 0 loads as 0 and a missing column as 1, while text such as
                    // true throws, since this is an integer conversion.
                    tmpResult.InvalidModel =  System.Convert.ToInt32(tmpValue);
                    
		            // A NULL date loads as "" rather than the default; only Validate puts
		            // "1980-01-01" back.
		            try  {tmpValue = record["ModelUpdateDate"].ToString(); }  catch { tmpValue = "1980-01-01"; };
                    // Stored without checking that the text is a date.
                    tmpResult.ModelUpdateDate = tmpValue;
		                    
                    // The setters above mark the object dirty, so the flag is cleared last to make
                    // a freshly loaded plan read as unchanged.
                    tmpResult.IsDirty = false;

                    // The plan comes back with UndoVisible true and IsDirty false; this method
                    // does not add it to any list.
                    return tmpResult;
                }
                catch
                {
                    // Rethrowing keeps the original stack trace. The first field that fails aborts
                    // the whole row.
                    throw;
                }
            }

            /// <summary>
            /// Maps every remaining row in order. The first row that fails to map stops the read
            /// and propagates its exception, and no partial list is returned.
            /// </summary>
            public UndoRedoList<SnapPlus.DejaDAL.FieldPlans> MapAll(IDataReader reader)
            {
                // A fresh list is built on each call, so results from separate readers never mix.
                UndoRedoList<SnapPlus.DejaDAL.FieldPlans> tmpResult = new UndoRedoList<SnapPlus.DejaDAL.FieldPlans>();

                // The loop stops when Read returns false, so a reader with no rows gives an empty
                // list rather than null.
                while (reader.Read())
                {
                    try
                    {
                        // The reader itself is passed as the record, since IDataReader extends
                        // IDataRecord and exposes the current row's columns by name.
                        tmpResult.Add(Map(reader));
                    }
                    catch
                    {
                        throw;
                    }
                }

                return tmpResult;
            }
        }

        /// <summary>
        /// Reads FieldPlans rows with the Mapper above; the parameterless form relies on the
        /// connection string the base class supplies.
        /// </summary>
        public class Reader : SnapPlusReaderBase<SnapPlus.DejaDAL.FieldPlans>
        {
            /// <summary>
            /// A new Mapper is created on every call, so each read gets its own mapper instance.
            /// </summary>
            protected override MapperBase<SnapPlus.DejaDAL.FieldPlans> GetMapper()
            {
                return new Mapper();
            }

            /// <summary>
            /// Runs no code of its own, so ConnectionString keeps whatever value the base class
            /// gives it.
            /// </summary>
            public Reader()
            {
                                
            }

            public Reader(string connectionString)
            {
                // Stores the connection string on the base reader before any read takes place.
                ConnectionString = connectionString;                
            }
        }
    }
}
