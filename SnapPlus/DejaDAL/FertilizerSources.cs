/*
 * Holds one fertilizer source entry for a farm: a fertilizerID and fertilizerName, a CropYear,
 * active, solid and two further flags, a liquid density, nine values named after elements and
 * oxides, and cost and selection values, each kept in an UndoRedo<T> wrapper. A setter does
 * something only when the new value differs from the stored one: it logs through the base class,
 * stores the value, sets IsDirty and raises a property-change notification. AddToList merges an
 * entity into DataAccess.Data.FertilizerSourcesList by ID and then saves. CopyTo and Equals cover
 * all twenty-two fields. The nested Mapper builds one entity per data row, using defaults for
 * unreadable or empty columns and clearing IsDirty at the end, and Reader supplies that Mapper to
 * its base.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Data;

using DejaVu;
using DejaVu.Collections.Generic;

using DejaDAL.Abstract;

namespace SnapPlus.DejaDAL
{
    #region C# Source

    /// <summary>
    /// Class that represents the FertilizerSources data entity.
    /// </summary>
    public class FertilizerSources: SnapPlusBase<FertilizerSources>
    {   
        #region Attributes



        /// <summary>
        /// Set to true here, but the constructors clear it, so only a later real change makes the
        /// entity dirty. It is a plain bool, not an UndoRedo wrapper.
        /// </summary>
        bool m_isDirty = true;
        /// <summary>
        /// A new entity gets a random ID. farmID and fertilizerID start as Guid.Empty until they
        /// are assigned or loaded by the Mapper.
        /// </summary>
        private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", System.Guid.NewGuid());
        private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", System.Guid.Empty);
        private UndoRedo<Guid> m_fertilizerID = new UndoRedo<Guid>("fertilizerID", System.Guid.Empty);
        /// <summary>
        /// Starts as an empty string. Validate and the Mapper fall back to "" as well, whereas
        /// FertilizerNames uses "missing".
        /// </summary>
        private UndoRedo<String> m_fertilizerName = new UndoRedo<String>("fertilizerName", "");
        /// <summary>
        /// 0 is both the starting value and the Mapper's fallback when the CropYear column cannot
        /// be read.
        /// </summary>
        private UndoRedo<int> m_CropYear = new UndoRedo<int>("CropYear", 0);
        /// <summary>
        /// IsActive and IsSolid start as true. The Mapper also uses true when either column cannot
        /// be read.
        /// </summary>
        private UndoRedo<bool> m_IsActive = new UndoRedo<bool>("IsActive", true);
        private UndoRedo<bool> m_IsSolid = new UndoRedo<bool>("IsSolid", true);
        private UndoRedo<bool> m_Nitrification = new UndoRedo<bool>("Nitrification", false);
        private UndoRedo<bool> m_SlowRelease = new UndoRedo<bool>("SlowRelease", false);
        /// <summary>
        /// Starts at 1.0. The Mapper uses 1 when the column cannot be read but 0 when the value is
        /// empty.
        /// </summary>
        private UndoRedo<double> m_LiquidDensity = new UndoRedo<double>("LiquidDensity", 1.0);
        /// <summary>
        /// These nine values, Cost and SelectedCost all start at 0.0. The Mapper turns both
        /// unreadable and empty columns into 0 for them.
        /// </summary>
        private UndoRedo<double> m_N = new UndoRedo<double>("N", 0.0);
        private UndoRedo<double> m_P2O5 = new UndoRedo<double>("P2O5", 0.0);
        private UndoRedo<double> m_K2O = new UndoRedo<double>("K2O", 0.0);
        private UndoRedo<double> m_S = new UndoRedo<double>("S", 0.0);
        private UndoRedo<double> m_Mg = new UndoRedo<double>("Mg", 0.0);
        private UndoRedo<double> m_Ca = new UndoRedo<double>("Ca", 0.0);
        private UndoRedo<double> m_B = new UndoRedo<double>("B", 0.0);
        private UndoRedo<double> m_Mn = new UndoRedo<double>("Mn", 0.0);
        private UndoRedo<double> m_Zn = new UndoRedo<double>("Zn", 0.0);
        private UndoRedo<double> m_Cost = new UndoRedo<double>("Cost", 0.0);
        /// <summary>
        /// An int, unlike the double fields around it, so the Mapper reads it with Convert.ToInt32.
        /// </summary>
        private UndoRedo<int> m_SelectedUnits = new UndoRedo<int>("SelectedUnits", 0);
        private UndoRedo<double> m_SelectedCost = new UndoRedo<double>("SelectedCost", 0.0);
        #endregion

		
		#region Constructors

        /// <summary>
        /// Constructor, undoable on/off
        /// </summary>
        public FertilizerSources():this(true)
        {
		}
        /// <summary>
        /// Constructor, undoable on/off
        /// </summary>
        /// <param name="type">undoable on/off</param>
		public FertilizerSources(bool type)
  		{
			_FertilizerSources(type);
		}
        /// <summary>
        /// Runs after the field initializers and clears the true that m_isDirty was given, so a
        /// fresh entity starts unchanged. It also stores the undo flag passed in; the parameterless
        /// constructor passes true.
        /// </summary>
        private void _FertilizerSources(bool type)
        {
            this.IsDirty = false;
            this.UndoVisible = type;
        }
		#endregion	

        #region Interface

        public Boolean UndoVisible { get; set; }

        /// <summary>
        /// Each setter below sets this to true on a real change. The constructors and Mapper.Map
        /// reset it to false.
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

        public Guid ID
        {
            get
            {
                return m_ID.Value;
            }
            set
            {
                // An unchanged Guid returns at once, without a log entry, dirty flag or
                // notification.
                if (value != m_ID.Value)
                {
                    // The Guid is turned into text for logChange and parsed back for storage, so
                    // the stored value equals the value passed in.
                    String newID = value.ToString();
                    logChange(this.GetType().Name + ".ID " + newID);
                    if (this.UndoVisible && newID != Guid.Empty.ToString())
                    {
                        m_ID.Value = Guid.Parse(newID);
                        this.IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                    else
                    {
                        m_ID.Value = Guid.Parse(newID);
                        this.IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                }
            }
        }
        public Guid farmID
        {
            get
            {
                return m_farmID.Value;
            }
            set
            {
                // farmID accepts Guid.Empty. Only assigning the value already held is ignored.
                if (value != m_farmID.Value)
                {
                    String newID = value.ToString();
                    logChange(this.GetType().Name + ".farmID " + newID);
                    if (this.UndoVisible && newID != Guid.Empty.ToString())
                    {
                        m_farmID.Value = Guid.Parse(newID);
                        this.IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                    else
                    {
                        m_farmID.Value = Guid.Parse(newID);
                        this.IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                }
            }
        }
        public Guid fertilizerID
        {
            get
            {
                return m_fertilizerID.Value;
            }
            set
            {
                // fertilizerID follows the same rules as farmID. Any Guid, including Guid.Empty,
                // is stored when it differs from the current one.
                if (value != m_fertilizerID.Value)
                {
                    String newID = value.ToString();
                    logChange(this.GetType().Name + ".fertilizerID " + newID);
                    if (this.UndoVisible && newID != Guid.Empty.ToString())
                    {
                        m_fertilizerID.Value = Guid.Parse(newID);
                        this.IsDirty = true;
                        OnPropertyChanged("fertilizerID");
                    }
                    else
                    {
                        m_fertilizerID.Value = Guid.Parse(newID);
                        this.IsDirty = true;
                        OnPropertyChanged("fertilizerID");
                    }
                }
            }
        }
        public String fertilizerName
        {
            get
            {
                return m_fertilizerName.Value;
            }
            set
            {
                if (value != m_fertilizerName.Value)
                {
                    // A null name is stored as "". Because the comparison uses the raw value,
                    // setting null while the name is already "" still logs and marks the entity
                    // dirty.
                    String newfertilizerName = value ?? ""; 
                    logChange(this.GetType().Name + ".fertilizerName " + newfertilizerName);
                    if (this.UndoVisible)
                    {
                        m_fertilizerName.Value = newfertilizerName;
                        this.IsDirty = true;
                        OnPropertyChanged("fertilizerName");
                    }
                    else
                    {
                        m_fertilizerName.Value = newfertilizerName;
                        this.IsDirty = true;
                        OnPropertyChanged("fertilizerName");
                    }
                }
            }
        }
        public int CropYear
        {
            get
            {
                return m_CropYear.Value;
            }
            set
            {
                // There is no range check, so 0, negative numbers or any other int are stored as
                // given.
                if (value != m_CropYear.Value)
                {
                    logChange(this.GetType().Name + ".CropYear " + value.ToString());
                    if (this.UndoVisible)
                    {
                        m_CropYear.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("CropYear");
                    }
                    else
                    {
                        m_CropYear.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("CropYear");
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
                // Only a flip of the flag is recorded. The log text ends in "True" or "False" from
                // bool.ToString.
                if (value != m_IsActive.Value)
                {
                    logChange(this.GetType().Name + ".IsActive " + value.ToString());
                    if (this.UndoVisible)
                    {
                        m_IsActive.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("IsActive");
                    }
                    else
                    {
                        m_IsActive.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("IsActive");
                    }
                }
            }
        }
        public bool IsSolid
        {
            get
            {
                return m_IsSolid.Value;
            }
            set
            {
                // Same rule as IsActive. The flag defaults to true both in the field and in the
                // Mapper.
                if (value != m_IsSolid.Value)
                {
                    logChange(this.GetType().Name + ".IsSolid " + value.ToString());
                    if (this.UndoVisible)
                    {
                        m_IsSolid.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("IsSolid");
                    }
                    else
                    {
                        m_IsSolid.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("IsSolid");
                    }
                }
            }
        }
        public bool Nitrification
        {
            get
            {
                return m_Nitrification.Value;
            }
            set
            {
                // Nitrification and SlowRelease here mirror the flags of the same names on
                // FertilizerNames. CopyTo and Equals treat them like the other fields.
                if (value != m_Nitrification.Value)
                {
                    logChange(this.GetType().Name + ".Nitrification " + value.ToString());
                    if (this.UndoVisible)
                    {
                        m_Nitrification.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("Nitrification");
                    }
                    else
                    {
                        m_Nitrification.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("Nitrification");
                    }
                }
            }
        }
        public bool SlowRelease
        {
            get
            {
                return m_SlowRelease.Value;
            }
            set
            {
                if (value != m_SlowRelease.Value)
                {
                    logChange(this.GetType().Name + ".SlowRelease " + value.ToString());
                    if (this.UndoVisible)
                    {
                        m_SlowRelease.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SlowRelease");
                    }
                    else
                    {
                        m_SlowRelease.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SlowRelease");
                    }
                }
            }
        }
        public double LiquidDensity
        {
            get
            {
                return m_LiquidDensity.Value;
            }
            set
            {
                // The double comparison is exact, so any bit-level difference counts as a change.
                // NaN never equals itself, so assigning NaN logs and marks the entity dirty every
                // time.
                if (value != m_LiquidDensity.Value)
                {
                    // double.ToString uses the current culture. For example, 1.5 is logged as
                    // "1,5" where the comma is the decimal separator.
                    logChange(this.GetType().Name + ".LiquidDensity " + value.ToString());
                    if (this.UndoVisible)
                    {
                        m_LiquidDensity.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("LiquidDensity");
                    }
                    else
                    {
                        m_LiquidDensity.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("LiquidDensity");
                    }
                }
            }
        }
        public double N
        {
            get
            {
                return m_N.Value;
            }
            set
            {
                // There is no range check on N or the other element and oxide values, so negative
                // numbers are stored as given.
                if (value != m_N.Value)
                {
                    logChange(this.GetType().Name + ".N " + value.ToString());
                    if (this.UndoVisible)
                    {
                        m_N.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("N");
                    }
                    else
                    {
                        m_N.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("N");
                    }
                }
            }
        }
        public double P2O5
        {
            get
            {
                return m_P2O5.Value;
            }
            set
            {
                if (value != m_P2O5.Value)
                {
                    logChange(this.GetType().Name + ".P2O5 " + value.ToString());
                    if (this.UndoVisible)
                    {
                        m_P2O5.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("P2O5");
                    }
                    else
                    {
                        m_P2O5.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("P2O5");
                    }
                }
            }
        }
        public double K2O
        {
            get
            {
                return m_K2O.Value;
            }
            set
            {
                if (value != m_K2O.Value)
                {
                    logChange(this.GetType().Name + ".K2O " + value.ToString());
                    if (this.UndoVisible)
                    {
                        m_K2O.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("K2O");
                    }
                    else
                    {
                        m_K2O.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("K2O");
                    }
                }
            }
        }
        public double S
        {
            get
            {
                return m_S.Value;
            }
            set
            {
                if (value != m_S.Value)
                {
                    logChange(this.GetType().Name + ".S " + value.ToString());
                    if (this.UndoVisible)
                    {
                        m_S.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("S");
                    }
                    else
                    {
                        m_S.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("S");
                    }
                }
            }
        }
        public double Mg
        {
            get
            {
                return m_Mg.Value;
            }
            set
            {
                if (value != m_Mg.Value)
                {
                    logChange(this.GetType().Name + ".Mg " + value.ToString());
                    if (this.UndoVisible)
                    {
                        m_Mg.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("Mg");
                    }
                    else
                    {
                        m_Mg.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("Mg");
                    }
                }
            }
        }
        public double Ca
        {
            get
            {
                return m_Ca.Value;
            }
            set
            {
                if (value != m_Ca.Value)
                {
                    logChange(this.GetType().Name + ".Ca " + value.ToString());
                    if (this.UndoVisible)
                    {
                        m_Ca.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("Ca");
                    }
                    else
                    {
                        m_Ca.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("Ca");
                    }
                }
            }
        }
        public double B
        {
            get
            {
                return m_B.Value;
            }
            set
            {
                if (value != m_B.Value)
                {
                    logChange(this.GetType().Name + ".B " + value.ToString());
                    if (this.UndoVisible)
                    {
                        m_B.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("B");
                    }
                    else
                    {
                        m_B.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("B");
                    }
                }
            }
        }
        public double Mn
        {
            get
            {
                return m_Mn.Value;
            }
            set
            {
                if (value != m_Mn.Value)
                {
                    logChange(this.GetType().Name + ".Mn " + value.ToString());
                    if (this.UndoVisible)
                    {
                        m_Mn.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("Mn");
                    }
                    else
                    {
                        m_Mn.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("Mn");
                    }
                }
            }
        }
        public double Zn
        {
            get
            {
                return m_Zn.Value;
            }
            set
            {
                if (value != m_Zn.Value)
                {
                    logChange(this.GetType().Name + ".Zn " + value.ToString());
                    if (this.UndoVisible)
                    {
                        m_Zn.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("Zn");
                    }
                    else
                    {
                        m_Zn.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("Zn");
                    }
                }
            }
        }
        public double Cost
        {
            get
            {
                return m_Cost.Value;
            }
            set
            {
                // Cost follows the same exact double comparison. A value that differs only by
                // rounding error still logs and marks the entity dirty.
                if (value != m_Cost.Value)
                {
                    logChange(this.GetType().Name + ".Cost " + value.ToString());
                    if (this.UndoVisible)
                    {
                        m_Cost.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("Cost");
                    }
                    else
                    {
                        m_Cost.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("Cost");
                    }
                }
            }
        }
        public int SelectedUnits
        {
            get
            {
                return m_SelectedUnits.Value;
            }
            set
            {
                // The int comparison decides whether the value changes. The log text is the
                // decimal form of the number.
                if (value != m_SelectedUnits.Value)
                {
                    logChange(this.GetType().Name + ".SelectedUnits " + value.ToString());
                    if (this.UndoVisible)
                    {
                        m_SelectedUnits.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SelectedUnits");
                    }
                    else
                    {
                        m_SelectedUnits.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SelectedUnits");
                    }
                }
            }
        }
        public double SelectedCost
        {
            get
            {
                return m_SelectedCost.Value;
            }
            set
            {
                // Stored independently of Cost and SelectedUnits. Nothing in this class computes
                // one from the others.
                if (value != m_SelectedCost.Value)
                {
                    logChange(this.GetType().Name + ".SelectedCost " + value.ToString());
                    if (this.UndoVisible)
                    {
                        m_SelectedCost.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SelectedCost");
                    }
                    else
                    {
                        m_SelectedCost.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SelectedCost");
                    }
                }
            }
        }
		
		#endregion
        public void Validate()
        {   
			// Replaces only a null name. An empty name stays "". The assignment goes through the
			// setter, so it logs and marks the entity dirty.
			if (fertilizerName == null) fertilizerName = "";
        }
        /// <summary>
        /// Inserts obj into the shared list when no entry has its ID, otherwise merges obj into the
        /// first such entry. Returns true only in the insert case.
        /// </summary>
        public bool AddToList(FertilizerSources obj, bool save)
        {
            // Gathers all entries with the same ID, so any duplicates are handled in one pass.
            var v1 = DataAccess.Data.FertilizerSourcesList.FindAll(delegate(FertilizerSources f) { return f.ID.Equals(obj.ID) ; });
            int n = v1.Count;
            if (n == 0)
                DataAccess.Data.FertilizerSourcesList.Add(obj);
            else
            {
                // CopyTo overwrites the existing entry's fields with obj's values and then
                // restores its own ID, so the object already in the list is updated in place and
                // keeps its identity. Assigning to v0 only rebinds the local variable.
                FertilizerSources v0 = v1[0];
                v0 = obj.CopyTo(v0.ID, v0);
            }
            // Example: n = 2 means the first match receives obj's values, the second is deleted,
            // and the type is saved even when save is false.
            if (n > 0)
            {
                for (int i = 1; i < n; i++)
                    DataAccess.Data.Delete(v1[i]);
                DataAccess.Data.Save(typeof(FertilizerSources), false);
            }
            // With save true and a match present, the type is saved twice.
            if (save)
                DataAccess.Data.Save(typeof(FertilizerSources), false);
            return n == 0;
        }
        /// <summary>
        /// Copies all twenty-two fields through the public setters, so each field that differs is
        /// logged, marks the target dirty and raises its notification. A null target is replaced by
        /// a new undoable entity.
        /// </summary>
        public FertilizerSources CopyTo(Guid objID, FertilizerSources obj)
        {
            if (obj == null) obj = new FertilizerSources();
            // ID is copied first. A non-empty objID then replaces it, while Guid.Empty keeps the
            // copied ID.
            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.fertilizerID = this.fertilizerID;
            obj.fertilizerName = this.fertilizerName;
            obj.CropYear = this.CropYear;
            obj.IsActive = this.IsActive;
            obj.IsSolid = this.IsSolid;
            obj.Nitrification = this.Nitrification;
            obj.SlowRelease = this.SlowRelease;
            obj.LiquidDensity = this.LiquidDensity;
            obj.N = this.N;
            obj.P2O5 = this.P2O5;
            obj.K2O = this.K2O;
            obj.S = this.S;
            obj.Mg = this.Mg;
            obj.Ca = this.Ca;
            obj.B = this.B;
            obj.Mn = this.Mn;
            obj.Zn = this.Zn;
            obj.Cost = this.Cost;
            obj.SelectedUnits = this.SelectedUnits;
            obj.SelectedCost = this.SelectedCost;
            if (!objID.Equals(Guid.Empty)) obj.ID = objID; // used to change the ID for child objects
            return obj;
        }
        public override bool Equals(object obj)
        {
            // The runtime types must match exactly. Doubles are compared with ==, so a NaN in any
            // double field makes two otherwise identical entities unequal.
            if (obj == null || GetType() != obj.GetType()) return false;
            return
                 this.ID == ((FertilizerSources)obj).ID &&
                this.farmID == ((FertilizerSources)obj).farmID &&
                this.fertilizerID == ((FertilizerSources)obj).fertilizerID &&
                this.fertilizerName == ((FertilizerSources)obj).fertilizerName &&
                this.CropYear == ((FertilizerSources)obj).CropYear &&
                this.IsActive == ((FertilizerSources)obj).IsActive &&
                this.IsSolid == ((FertilizerSources)obj).IsSolid &&
                this.Nitrification == ((FertilizerSources)obj).Nitrification &&
                this.SlowRelease == ((FertilizerSources)obj).SlowRelease &&
                this.LiquidDensity == ((FertilizerSources)obj).LiquidDensity &&
                this.N == ((FertilizerSources)obj).N &&
                this.P2O5 == ((FertilizerSources)obj).P2O5 &&
                this.K2O == ((FertilizerSources)obj).K2O &&
                this.S == ((FertilizerSources)obj).S &&
                this.Mg == ((FertilizerSources)obj).Mg &&
                this.Ca == ((FertilizerSources)obj).Ca &&
                this.B == ((FertilizerSources)obj).B &&
                this.Mn == ((FertilizerSources)obj).Mn &&
                this.Zn == ((FertilizerSources)obj).Zn &&
                this.Cost == ((FertilizerSources)obj).Cost &&
                this.SelectedUnits == ((FertilizerSources)obj).SelectedUnits &&
                this.SelectedCost == ((FertilizerSources)obj).SelectedCost;
        }
        public override int GetHashCode()
        {
            // Hashes only ID, which agrees with Equals because equal entities share an ID.
            // Changing ID changes the hash, so an entity should not get a new ID while it is held
            // in a hash-based collection.
            return ID.GetHashCode();
        }

        
		#region Mapper

        /// <summary>
        /// Every column read is guarded so that a column that cannot be read gets a default. Text
        /// that cannot be converted throws FormatException out of Map.
        /// </summary>
        class Mapper : MapperBase<FertilizerSources>
        {
            protected override FertilizerSources Map(IDataRecord record)
            {
                try
                {
			        // Built with the undoable constructor, so each assignment below goes through
			        // the logging setters.
			        FertilizerSources FertilizerSources = new FertilizerSources();
			        string sField = null;
                    Guid gField = new Guid();
		        
                    #region FertilizerSources

                    // A column that cannot be read gets a random ID. A null value prints as "", is
                    // shorter than 36 characters and becomes Guid.Empty. A 32-digit Guid without
                    // hyphens is also replaced by Guid.Empty.
                    try { sField = record["ID"].ToString(); }
                    catch { sField = System.Guid.NewGuid().ToString(); }
                    if (sField.Length < 36) sField = Guid.Empty.ToString();
                    // If TryParse fails, the random ID from the constructor stays.
                    if (Guid.TryParse(sField, out gField)) FertilizerSources.ID = gField;
                    
                    try { sField = record["farmID"].ToString(); }
                    catch { sField = Guid.Empty.ToString(); }
                    if (sField.Length < 36) sField = Guid.Empty.ToString();
                    if (Guid.TryParse(sField, out gField)) FertilizerSources.farmID = gField;
                     
                    // An unreadable, null or short fertilizerID all end up as Guid.Empty.
                    try { sField = record["fertilizerID"].ToString(); }
                    catch { sField = Guid.Empty.ToString(); }
                    if (sField.Length < 36) sField = Guid.Empty.ToString();
                    if (Guid.TryParse(sField, out gField)) FertilizerSources.fertilizerID = gField;
                     
				    try { sField = record["fertilizerName"].ToString(); }
                    catch { sField = ""; }
                    // Both an unreadable column and a null value give "". Formatting with "{0}"
                    // returns the text unchanged.
                    FertilizerSources.fertilizerName = String.Format("{0}", sField);
					
				    try { sField = record["CropYear"].ToString(); }
                    catch { sField = "0"; }
                    // Unlike the double fields, there is no empty-text guard here, so a null
                    // CropYear read as "" throws FormatException. Only a column that cannot be
                    // read falls back to 0.
                    FertilizerSources.CropYear = Convert.ToInt32(sField);
					
				    try { sField = record["IsActive"].ToString(); }
                    catch { sField = "true"; }
                    // Convert.ToBoolean accepts only "True" or "False" in any case. Text such as
                    // "1", or a null read as "", throws.
                    FertilizerSources.IsActive = Convert.ToBoolean(sField);
					
				    try { sField = record["IsSolid"].ToString(); }
                    catch { sField = "true"; }
                    FertilizerSources.IsSolid = Convert.ToBoolean(sField);
					
				    try { sField = record["Nitrification"].ToString(); }
                    catch { sField = "false"; }
                    FertilizerSources.Nitrification = Convert.ToBoolean(sField);
					
				    try { sField = record["SlowRelease"].ToString(); }
                    catch { sField = "false"; }
                    FertilizerSources.SlowRelease = Convert.ToBoolean(sField);
					
				    try { sField = record["LiquidDensity"].ToString(); }
                    catch { sField = "1"; }
                    // Example: a LiquidDensity column that cannot be read gives "1", then 1.0, but
                    // a null value gives "", then "0", then 0.0.
                    if (sField == "") sField = "0";
                    FertilizerSources.LiquidDensity = Convert.ToDouble(sField);
					
				    try { sField = record["N"].ToString(); }
                    catch { sField = "0"; }
                    if (sField == "") sField = "0";
                    FertilizerSources.N = Convert.ToDouble(sField);
					
				    try { sField = record["P2O5"].ToString(); }
                    catch { sField = "0"; }
                    if (sField == "") sField = "0";
                    FertilizerSources.P2O5 = Convert.ToDouble(sField);
					
				    try { sField = record["K2O"].ToString(); }
                    catch { sField = "0"; }
                    if (sField == "") sField = "0";
                    FertilizerSources.K2O = Convert.ToDouble(sField);
					
				    try { sField = record["S"].ToString(); }
                    catch { sField = "0"; }
                    if (sField == "") sField = "0";
                    FertilizerSources.S = Convert.ToDouble(sField);
					
				    try { sField = record["Mg"].ToString(); }
                    catch { sField = "0"; }
                    if (sField == "") sField = "0";
                    FertilizerSources.Mg = Convert.ToDouble(sField);
					
				    try { sField = record["Ca"].ToString(); }
                    catch { sField = "0"; }
                    if (sField == "") sField = "0";
                    FertilizerSources.Ca = Convert.ToDouble(sField);
					
				    try { sField = record["B"].ToString(); }
                    catch { sField = "0"; }
                    if (sField == "") sField = "0";
                    FertilizerSources.B = Convert.ToDouble(sField);
					
				    try { sField = record["Mn"].ToString(); }
                    catch { sField = "0"; }
                    if (sField == "") sField = "0";
                    FertilizerSources.Mn = Convert.ToDouble(sField);
					
				    try { sField = record["Zn"].ToString(); }
                    catch { sField = "0"; }
                    if (sField == "") sField = "0";
                    FertilizerSources.Zn = Convert.ToDouble(sField);
					
				    try { sField = record["Cost"].ToString(); }
                    catch { sField = "0"; }
                    if (sField == "") sField = "0";
                    FertilizerSources.Cost = Convert.ToDouble(sField);
					
				    try { sField = record["SelectedUnits"].ToString(); }
                    catch { sField = "0"; }
                    // There is no empty-text guard, so a null SelectedUnits throws. Text with a
                    // fraction such as "2.5" also throws, because Convert.ToInt32 does not round
                    // strings.
                    FertilizerSources.SelectedUnits = Convert.ToInt32(sField);
					
				    try { sField = record["SelectedCost"].ToString(); }
                    catch { sField = "0"; }
                    // An empty SelectedCost becomes 0 like the other double columns.
                    if (sField == "") sField = "0";
                    FertilizerSources.SelectedCost = Convert.ToDouble(sField);
					#endregion

				    // Resets the dirty flag that every setter above raised, so a freshly loaded
				    // row counts as unchanged.
				    FertilizerSources.IsDirty = false;
				    
                    return FertilizerSources;
                }
                catch
                {
                    // A bare throw rethrows the exception with its original stack trace.
                    throw;
                }
            }
            /// <summary>
            /// Makes one entity per row until Read returns false. An exception from any row ends
            /// the loop and discards the list built so far.
            /// </summary>
            public UndoRedoList<FertilizerSources> MapAll(IDataReader reader)
            {
		        UndoRedoList<FertilizerSources> FertilizerSourcesList = new UndoRedoList<FertilizerSources>();
                while (reader.Read())
                {
                    try
                    {
                        FertilizerSourcesList.Add(Map(reader));
                    }
                    catch
                    {
                        throw;
                    }
                }
                return FertilizerSourcesList;
            }
        }
		#endregion
		#region Reader

        /// <summary>
        /// Supplies this type's Mapper to SnapPlusReaderBase. The string constructor stores the
        /// connection string in ConnectionString.
        /// </summary>
        public class Reader : SnapPlusReaderBase<FertilizerSources>
        {   
            protected override MapperBase<FertilizerSources> GetMapper()
            {
                // Returns a new Mapper on each call.
                return new FertilizerSources.Mapper();
            }
            public Reader(): base() { }
            public Reader(string connectionString) : base() { this.ConnectionString = connectionString; }
        }
		
		#endregion
    }
    #endregion
}
