/*
 * Holds one row of the ModelResultsNM table: a Guid ID, links to a farm, field and crop year,
 * nutrient figures, soil interpretation codes, a validity flag and an update date kept as text.
 * Each value sits in an UndoRedo wrapper. Each data property's setter ignores a value equal to the
 * current one; otherwise it stores the value, sets IsDirty and raises OnPropertyChanged. AddToList
 * merges an instance into DataAccess.Data.ModelResultsNMList, using CopyTo to overwrite a matching
 * row in place and deleting other rows for the same field and crop year. The nested Mapper builds
 * instances from data records, using defaults for unreadable or empty columns and clearing IsDirty
 * last. Reader supplies that Mapper to its base class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using DejaVu;
using DejaVu.Collections.Generic;
using DejaDAL.Abstract;

/// <summary>
/// Represents a row in the ModelResultsNM database table.
/// </summary>

namespace SnapPlus.DejaDAL {
	/// <summary>
	/// OnPropertyChanged, which every data setter calls, is inherited from SnapPlusBase rather than
	/// declared here. Equality compares every data property, while the hash code uses only ID.
	/// </summary>
	public class ModelResultsNM : SnapPlusBase<ModelResultsNM>  {

		#region Class Member Declarations

		/// <summary>
		/// Starts true, but both constructors run _ModelResultsNM, which sets it false. A newly
		/// built instance therefore reports clean until a setter changes a value.
		/// </summary>
		bool m_isDirty = true;

		/// <summary>
		/// Each instance gets a fresh random ID when it is constructed. Mapper.Map replaces it when
		/// the ID column parses, and CopyTo replaces it on its target.
		/// </summary>
		UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID",Guid.NewGuid());
		/// <summary>
		/// The farm, field and crop-year keys start as Guid.Empty. Mapper.Map also stores
		/// Guid.Empty when a key column is too short or cannot be read.
		/// </summary>
		UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", default(Guid));
		UndoRedo<Guid> m_fieldID = new UndoRedo<Guid>("fieldID", default(Guid));
		UndoRedo<Guid> m_cropYearID = new UndoRedo<Guid>("cropYearID", default(Guid));
		/// <summary>
		/// Together with fieldID, this is the second match key AddToList uses to find rows that
		/// describe the same field and year.
		/// </summary>
		UndoRedo<int> m_cropYear = new UndoRedo<int>("cropYear", 0);
		/// <summary>
		/// All double figures start at 0, the same value Mapper.Map uses when a column cannot be
		/// read or is empty.
		/// </summary>
		UndoRedo<double> m_RecN = new UndoRedo<double>("RecN", 0d);
		UndoRedo<double> m_RecP2O5 = new UndoRedo<double>("RecP2O5", 0d);
		UndoRedo<double> m_RecK2O = new UndoRedo<double>("RecK2O", 0d);
		UndoRedo<double> m_RecCrop2N = new UndoRedo<double>("RecCrop2N", 0d);
		UndoRedo<double> m_RecCrop2P2O5 = new UndoRedo<double>("RecCrop2P2O5", 0d);
		UndoRedo<double> m_RecCrop2K2O = new UndoRedo<double>("RecCrop2K2O", 0d);
		UndoRedo<double> m_CarryoverP2O5 = new UndoRedo<double>("CarryoverP2O5", 0d);
		UndoRedo<double> m_CarryoverK2O = new UndoRedo<double>("CarryoverK2O", 0d);
		UndoRedo<double> m_PriorCarryoverP2O5 = new UndoRedo<double>("PriorCarryoverP2O5", 0d);
		UndoRedo<double> m_PriorCarryoverK2O = new UndoRedo<double>("PriorCarryoverK2O", 0d);
		UndoRedo<double> m_CropRemovalP2O5 = new UndoRedo<double>("CropRemovalP2O5", 0d);
		UndoRedo<double> m_CropRemovalK2O = new UndoRedo<double>("CropRemovalK2O", 0d);
		UndoRedo<double> m_BalP2O5 = new UndoRedo<double>("BalP2O5", 0d);
		UndoRedo<double> m_BalK2O = new UndoRedo<double>("BalK2O", 0d);
		UndoRedo<double> m_Prior1LegumeCreditN = new UndoRedo<double>("Prior1LegumeCreditN", 0d);
		UndoRedo<double> m_Prior2ManureCreditN = new UndoRedo<double>("Prior2ManureCreditN", 0d);
		UndoRedo<double> m_Prior2ManureCreditP2O5 = new UndoRedo<double>("Prior2ManureCreditP2O5", 0d);
		UndoRedo<double> m_Prior2ManureCreditK2O = new UndoRedo<double>("Prior2ManureCreditK2O", 0d);
		UndoRedo<double> m_Prior1ManureCreditN = new UndoRedo<double>("Prior1ManureCreditN", 0d);
		UndoRedo<double> m_Prior1ManureCreditP2O5 = new UndoRedo<double>("Prior1ManureCreditP2O5", 0d);
		UndoRedo<double> m_Prior1ManureCreditK2O = new UndoRedo<double>("Prior1ManureCreditK2O", 0d);
		UndoRedo<double> m_PlanManureCreditN = new UndoRedo<double>("PlanManureCreditN", 0d);
		UndoRedo<double> m_PlanManureCreditP2O5 = new UndoRedo<double>("PlanManureCreditP2O5", 0d);
		UndoRedo<double> m_PlanManureCreditK2O = new UndoRedo<double>("PlanManureCreditK2O", 0d);
		UndoRedo<double> m_PlanFertCreditN = new UndoRedo<double>("PlanFertCreditN", 0d);
		UndoRedo<double> m_PlanFertCreditP2O5 = new UndoRedo<double>("PlanFertCreditP2O5", 0d);
		UndoRedo<double> m_PlanFertCreditK2O = new UndoRedo<double>("PlanFertCreditK2O", 0d);
		UndoRedo<double> m_TotalCreditsN = new UndoRedo<double>("TotalCreditsN", 0d);
		UndoRedo<double> m_TotalCreditsP2O5 = new UndoRedo<double>("TotalCreditsP2O5", 0d);
		UndoRedo<double> m_TotalCreditsK2O = new UndoRedo<double>("TotalCreditsK2O", 0d);
		UndoRedo<double> m_TotalNeedsN = new UndoRedo<double>("TotalNeedsN", 0d);
		UndoRedo<double> m_TotalNeedsP2O5 = new UndoRedo<double>("TotalNeedsP2O5", 0d);
		UndoRedo<double> m_TotalNeedsK2O = new UndoRedo<double>("TotalNeedsK2O", 0d);
		UndoRedo<double> m_NetRecN = new UndoRedo<double>("NetRecN", 0d);
		UndoRedo<double> m_NetRecP2O5 = new UndoRedo<double>("NetRecP2O5", 0d);
		UndoRedo<double> m_NetRecK2O = new UndoRedo<double>("NetRecK2O", 0d);
		/// <summary>
		/// The three integer codes start at 0. Mapper.Map parses them with Convert.ToInt32, so the
		/// stored text must be a whole number.
		/// </summary>
		UndoRedo<int> m_CropDemandPK = new UndoRedo<int>("CropDemandPK", 0);
		UndoRedo<int> m_SoilInterpP = new UndoRedo<int>("SoilInterpP", 0);
		UndoRedo<int> m_SoilInterpK = new UndoRedo<int>("SoilInterpK", 0);
		/// <summary>
		/// A new instance counts as an invalid model until InvalidModel is set false. Mapper.Map
		/// also falls back to true when the column cannot be read or is empty.
		/// </summary>
		UndoRedo<bool> m_InvalidModel = new UndoRedo<bool>("InvalidModel",true);
		/// <summary>
		/// The update date is kept as text, not as a DateTime. This default is the same string that
		/// Validate writes and that Mapper.Map uses when the column cannot be read.
		/// </summary>
		UndoRedo<string> m_ModelUpdateDate = new UndoRedo<string>("ModelUpdateDate","1980-01-01");
		#endregion

		#region Constructors & Destructors
		/// <summary>
		/// Turns UndoVisible on. Mapper.Map uses this constructor, and so does CopyTo when it has
		/// no target.
		/// </summary>
		public ModelResultsNM()
			: base() {
			_ModelResultsNM( true );
		}

		/// <summary>
		/// The flag goes straight into UndoVisible.
		/// </summary>
		public ModelResultsNM(bool type )
			: base() {
			_ModelResultsNM( type );
		}

		#region Helpers

		/// <summary>
		/// Shared constructor body. Clearing IsDirty here overrides the true initial value of
		/// m_isDirty, so construction alone never marks a row dirty.
		/// </summary>
		private void _ModelResultsNM(bool type ) {
IsDirty = false;
UndoVisible = type;
		}
		#endregion

		#endregion
		#region Public Properties

        /// <summary>
        /// Every data setter branches on this flag, but both branches run the same statements, so
        /// its value does not change what a setter stores, flags or raises.
        /// </summary>
        public bool UndoVisible { get; set; }

		/// <summary>
		/// Plain flag with no change check and no notification. Each data setter sets it true on a
		/// real change; the constructors and the end of Mapper.Map clear it.
		/// </summary>
		public bool IsDirty {
			get { return this.m_isDirty; }
			set { this.m_isDirty = value; }
		}

		/// <summary>
		/// Assigning the current ID again returns at once, so it raises no event and leaves IsDirty
		/// alone. Guid.Empty is stored like any other new value.
		/// </summary>
		public Guid ID {
			get { return this.m_ID.Value; }
			set {
				// The value is turned into text and parsed back, which yields the same Guid, so
				// the stored ID equals the assigned one.
				if (value != m_ID.Value) {
					string val = value.ToString();
					string debug = GetType().Name + ".ID " + val;
					if (this.UndoVisible && val != Guid.Empty.ToString()) {
						this.m_ID.Value = Guid.Parse(val);
						this.IsDirty = true;
						OnPropertyChanged("ID");
					} else {
						this.m_ID.Value = Guid.Parse(val);
						this.IsDirty = true;
						OnPropertyChanged("ID");
					} 
				} 
			}
		}

		/// <summary>
		/// Same pattern as ID: a new Guid, including Guid.Empty, is stored, marks the row dirty and
		/// raises a change for "farmID".
		/// </summary>
		public Guid farmID {
			get { return this.m_farmID.Value; }
			set {
				if (value != m_farmID.Value) {
					string val = value.ToString();
					string debug = GetType().Name + ".farmID " + val;
					if (this.UndoVisible && val != Guid.Empty.ToString()) {
						this.m_farmID.Value = Guid.Parse(val);
						this.IsDirty = true;
						OnPropertyChanged("farmID");
					} else {
						this.m_farmID.Value = Guid.Parse(val);
						this.IsDirty = true;
						OnPropertyChanged("farmID");
					} 
				} 
			}
		}

		/// <summary>
		/// fieldID is one of the keys AddToList matches on, so changing it on a listed row changes
		/// which rows later merges treat as the same field.
		/// </summary>
		public Guid fieldID {
			get { return this.m_fieldID.Value; }
			set {
				if (value != m_fieldID.Value) {
					string val = value.ToString();
					string debug = GetType().Name + ".fieldID " + val;
					if (this.UndoVisible && val != Guid.Empty.ToString()) {
						this.m_fieldID.Value = Guid.Parse(val);
						this.IsDirty = true;
						OnPropertyChanged("fieldID");
					} else {
						this.m_fieldID.Value = Guid.Parse(val);
						this.IsDirty = true;
						OnPropertyChanged("fieldID");
					} 
				} 
			}
		}

		/// <summary>
		/// Same Guid pattern as farmID, with "cropYearID" as the notified name.
		/// </summary>
		public Guid cropYearID {
			get { return this.m_cropYearID.Value; }
			set {
				if (value != m_cropYearID.Value) {
					string val = value.ToString();
					string debug = GetType().Name + ".cropYearID " + val;
					if (this.UndoVisible && val != Guid.Empty.ToString()) {
						this.m_cropYearID.Value = Guid.Parse(val);
						this.IsDirty = true;
						OnPropertyChanged("cropYearID");
					} else {
						this.m_cropYearID.Value = Guid.Parse(val);
						this.IsDirty = true;
						OnPropertyChanged("cropYearID");
					} 
				} 
			}
		}

		/// <summary>
		/// Integer and double setters skip the text round trip the Guid properties use. A changed
		/// value is stored directly, marks the row dirty and raises its own property name.
		/// </summary>
		public int cropYear {
			get { return this.m_cropYear.Value; }
			set {
				if (value != m_cropYear.Value) {
					if (this.UndoVisible) {
						this.m_cropYear.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("cropYear");
					} else {
						this.m_cropYear.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("cropYear");
					} 
				} 
			}
		}

		/// <summary>
		/// Doubles are compared with !=, so an exactly equal value is ignored. NaN never equals
		/// itself, so assigning NaN marks the row dirty and raises a change every time. The double
		/// properties below follow this same pattern.
		/// </summary>
		public double RecN {
			get { return this.m_RecN.Value; }
			set {
				if (value != m_RecN.Value) {
					if (this.UndoVisible) {
						this.m_RecN.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("RecN");
					} else {
						this.m_RecN.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("RecN");
					} 
				} 
			}
		}

		public double RecP2O5 {
			get { return this.m_RecP2O5.Value; }
			set {
				if (value != m_RecP2O5.Value) {
					if (this.UndoVisible) {
						this.m_RecP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("RecP2O5");
					} else {
						this.m_RecP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("RecP2O5");
					} 
				} 
			}
		}

		public double RecK2O {
			get { return this.m_RecK2O.Value; }
			set {
				if (value != m_RecK2O.Value) {
					if (this.UndoVisible) {
						this.m_RecK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("RecK2O");
					} else {
						this.m_RecK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("RecK2O");
					} 
				} 
			}
		}

		public double RecCrop2N {
			get { return this.m_RecCrop2N.Value; }
			set {
				if (value != m_RecCrop2N.Value) {
					if (this.UndoVisible) {
						this.m_RecCrop2N.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("RecCrop2N");
					} else {
						this.m_RecCrop2N.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("RecCrop2N");
					} 
				} 
			}
		}

		public double RecCrop2P2O5 {
			get { return this.m_RecCrop2P2O5.Value; }
			set {
				if (value != m_RecCrop2P2O5.Value) {
					if (this.UndoVisible) {
						this.m_RecCrop2P2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("RecCrop2P2O5");
					} else {
						this.m_RecCrop2P2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("RecCrop2P2O5");
					} 
				} 
			}
		}

		public double RecCrop2K2O {
			get { return this.m_RecCrop2K2O.Value; }
			set {
				if (value != m_RecCrop2K2O.Value) {
					if (this.UndoVisible) {
						this.m_RecCrop2K2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("RecCrop2K2O");
					} else {
						this.m_RecCrop2K2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("RecCrop2K2O");
					} 
				} 
			}
		}

		public double CarryoverP2O5 {
			get { return this.m_CarryoverP2O5.Value; }
			set {
				if (value != m_CarryoverP2O5.Value) {
					if (this.UndoVisible) {
						this.m_CarryoverP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("CarryoverP2O5");
					} else {
						this.m_CarryoverP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("CarryoverP2O5");
					} 
				} 
			}
		}

		public double CarryoverK2O {
			get { return this.m_CarryoverK2O.Value; }
			set {
				if (value != m_CarryoverK2O.Value) {
					if (this.UndoVisible) {
						this.m_CarryoverK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("CarryoverK2O");
					} else {
						this.m_CarryoverK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("CarryoverK2O");
					} 
				} 
			}
		}

		public double PriorCarryoverP2O5 {
			get { return this.m_PriorCarryoverP2O5.Value; }
			set {
				if (value != m_PriorCarryoverP2O5.Value) {
					if (this.UndoVisible) {
						this.m_PriorCarryoverP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("PriorCarryoverP2O5");
					} else {
						this.m_PriorCarryoverP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("PriorCarryoverP2O5");
					} 
				} 
			}
		}

		public double PriorCarryoverK2O {
			get { return this.m_PriorCarryoverK2O.Value; }
			set {
				if (value != m_PriorCarryoverK2O.Value) {
					if (this.UndoVisible) {
						this.m_PriorCarryoverK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("PriorCarryoverK2O");
					} else {
						this.m_PriorCarryoverK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("PriorCarryoverK2O");
					} 
				} 
			}
		}

		public double CropRemovalP2O5 {
			get { return this.m_CropRemovalP2O5.Value; }
			set {
				if (value != m_CropRemovalP2O5.Value) {
					if (this.UndoVisible) {
						this.m_CropRemovalP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("CropRemovalP2O5");
					} else {
						this.m_CropRemovalP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("CropRemovalP2O5");
					} 
				} 
			}
		}

		public double CropRemovalK2O {
			get { return this.m_CropRemovalK2O.Value; }
			set {
				if (value != m_CropRemovalK2O.Value) {
					if (this.UndoVisible) {
						this.m_CropRemovalK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("CropRemovalK2O");
					} else {
						this.m_CropRemovalK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("CropRemovalK2O");
					} 
				} 
			}
		}

		public double BalP2O5 {
			get { return this.m_BalP2O5.Value; }
			set {
				if (value != m_BalP2O5.Value) {
					if (this.UndoVisible) {
						this.m_BalP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("BalP2O5");
					} else {
						this.m_BalP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("BalP2O5");
					} 
				} 
			}
		}

		public double BalK2O {
			get { return this.m_BalK2O.Value; }
			set {
				if (value != m_BalK2O.Value) {
					if (this.UndoVisible) {
						this.m_BalK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("BalK2O");
					} else {
						this.m_BalK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("BalK2O");
					} 
				} 
			}
		}

		public double Prior1LegumeCreditN {
			get { return this.m_Prior1LegumeCreditN.Value; }
			set {
				if (value != m_Prior1LegumeCreditN.Value) {
					if (this.UndoVisible) {
						this.m_Prior1LegumeCreditN.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("Prior1LegumeCreditN");
					} else {
						this.m_Prior1LegumeCreditN.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("Prior1LegumeCreditN");
					} 
				} 
			}
		}

		public double Prior2ManureCreditN {
			get { return this.m_Prior2ManureCreditN.Value; }
			set {
				if (value != m_Prior2ManureCreditN.Value) {
					if (this.UndoVisible) {
						this.m_Prior2ManureCreditN.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("Prior2ManureCreditN");
					} else {
						this.m_Prior2ManureCreditN.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("Prior2ManureCreditN");
					} 
				} 
			}
		}

		public double Prior2ManureCreditP2O5 {
			get { return this.m_Prior2ManureCreditP2O5.Value; }
			set {
				if (value != m_Prior2ManureCreditP2O5.Value) {
					if (this.UndoVisible) {
						this.m_Prior2ManureCreditP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("Prior2ManureCreditP2O5");
					} else {
						this.m_Prior2ManureCreditP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("Prior2ManureCreditP2O5");
					} 
				} 
			}
		}

		public double Prior2ManureCreditK2O {
			get { return this.m_Prior2ManureCreditK2O.Value; }
			set {
				if (value != m_Prior2ManureCreditK2O.Value) {
					if (this.UndoVisible) {
						this.m_Prior2ManureCreditK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("Prior2ManureCreditK2O");
					} else {
						this.m_Prior2ManureCreditK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("Prior2ManureCreditK2O");
					} 
				} 
			}
		}

		public double Prior1ManureCreditN {
			get { return this.m_Prior1ManureCreditN.Value; }
			set {
				if (value != m_Prior1ManureCreditN.Value) {
					if (this.UndoVisible) {
						this.m_Prior1ManureCreditN.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("Prior1ManureCreditN");
					} else {
						this.m_Prior1ManureCreditN.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("Prior1ManureCreditN");
					} 
				} 
			}
		}

		public double Prior1ManureCreditP2O5 {
			get { return this.m_Prior1ManureCreditP2O5.Value; }
			set {
				if (value != m_Prior1ManureCreditP2O5.Value) {
					if (this.UndoVisible) {
						this.m_Prior1ManureCreditP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("Prior1ManureCreditP2O5");
					} else {
						this.m_Prior1ManureCreditP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("Prior1ManureCreditP2O5");
					} 
				} 
			}
		}

		public double Prior1ManureCreditK2O {
			get { return this.m_Prior1ManureCreditK2O.Value; }
			set {
				if (value != m_Prior1ManureCreditK2O.Value) {
					if (this.UndoVisible) {
						this.m_Prior1ManureCreditK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("Prior1ManureCreditK2O");
					} else {
						this.m_Prior1ManureCreditK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("Prior1ManureCreditK2O");
					} 
				} 
			}
		}

		public double PlanManureCreditN {
			get { return this.m_PlanManureCreditN.Value; }
			set {
				if (value != m_PlanManureCreditN.Value) {
					if (this.UndoVisible) {
						this.m_PlanManureCreditN.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("PlanManureCreditN");
					} else {
						this.m_PlanManureCreditN.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("PlanManureCreditN");
					} 
				} 
			}
		}

		public double PlanManureCreditP2O5 {
			get { return this.m_PlanManureCreditP2O5.Value; }
			set {
				if (value != m_PlanManureCreditP2O5.Value) {
					if (this.UndoVisible) {
						this.m_PlanManureCreditP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("PlanManureCreditP2O5");
					} else {
						this.m_PlanManureCreditP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("PlanManureCreditP2O5");
					} 
				} 
			}
		}

		public double PlanManureCreditK2O {
			get { return this.m_PlanManureCreditK2O.Value; }
			set {
				if (value != m_PlanManureCreditK2O.Value) {
					if (this.UndoVisible) {
						this.m_PlanManureCreditK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("PlanManureCreditK2O");
					} else {
						this.m_PlanManureCreditK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("PlanManureCreditK2O");
					} 
				} 
			}
		}

		public double PlanFertCreditN {
			get { return this.m_PlanFertCreditN.Value; }
			set {
				if (value != m_PlanFertCreditN.Value) {
					if (this.UndoVisible) {
						this.m_PlanFertCreditN.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("PlanFertCreditN");
					} else {
						this.m_PlanFertCreditN.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("PlanFertCreditN");
					} 
				} 
			}
		}

		public double PlanFertCreditP2O5 {
			get { return this.m_PlanFertCreditP2O5.Value; }
			set {
				if (value != m_PlanFertCreditP2O5.Value) {
					if (this.UndoVisible) {
						this.m_PlanFertCreditP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("PlanFertCreditP2O5");
					} else {
						this.m_PlanFertCreditP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("PlanFertCreditP2O5");
					} 
				} 
			}
		}

		public double PlanFertCreditK2O {
			get { return this.m_PlanFertCreditK2O.Value; }
			set {
				if (value != m_PlanFertCreditK2O.Value) {
					if (this.UndoVisible) {
						this.m_PlanFertCreditK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("PlanFertCreditK2O");
					} else {
						this.m_PlanFertCreditK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("PlanFertCreditK2O");
					} 
				} 
			}
		}

		public double TotalCreditsN {
			get { return this.m_TotalCreditsN.Value; }
			set {
				if (value != m_TotalCreditsN.Value) {
					if (this.UndoVisible) {
						this.m_TotalCreditsN.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("TotalCreditsN");
					} else {
						this.m_TotalCreditsN.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("TotalCreditsN");
					} 
				} 
			}
		}

		public double TotalCreditsP2O5 {
			get { return this.m_TotalCreditsP2O5.Value; }
			set {
				if (value != m_TotalCreditsP2O5.Value) {
					if (this.UndoVisible) {
						this.m_TotalCreditsP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("TotalCreditsP2O5");
					} else {
						this.m_TotalCreditsP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("TotalCreditsP2O5");
					} 
				} 
			}
		}

		public double TotalCreditsK2O {
			get { return this.m_TotalCreditsK2O.Value; }
			set {
				if (value != m_TotalCreditsK2O.Value) {
					if (this.UndoVisible) {
						this.m_TotalCreditsK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("TotalCreditsK2O");
					} else {
						this.m_TotalCreditsK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("TotalCreditsK2O");
					} 
				} 
			}
		}

		public double TotalNeedsN {
			get { return this.m_TotalNeedsN.Value; }
			set {
				if (value != m_TotalNeedsN.Value) {
					if (this.UndoVisible) {
						this.m_TotalNeedsN.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("TotalNeedsN");
					} else {
						this.m_TotalNeedsN.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("TotalNeedsN");
					} 
				} 
			}
		}

		public double TotalNeedsP2O5 {
			get { return this.m_TotalNeedsP2O5.Value; }
			set {
				if (value != m_TotalNeedsP2O5.Value) {
					if (this.UndoVisible) {
						this.m_TotalNeedsP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("TotalNeedsP2O5");
					} else {
						this.m_TotalNeedsP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("TotalNeedsP2O5");
					} 
				} 
			}
		}

		public double TotalNeedsK2O {
			get { return this.m_TotalNeedsK2O.Value; }
			set {
				if (value != m_TotalNeedsK2O.Value) {
					if (this.UndoVisible) {
						this.m_TotalNeedsK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("TotalNeedsK2O");
					} else {
						this.m_TotalNeedsK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("TotalNeedsK2O");
					} 
				} 
			}
		}

		public double NetRecN {
			get { return this.m_NetRecN.Value; }
			set {
				if (value != m_NetRecN.Value) {
					if (this.UndoVisible) {
						this.m_NetRecN.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("NetRecN");
					} else {
						this.m_NetRecN.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("NetRecN");
					} 
				} 
			}
		}

		public double NetRecP2O5 {
			get { return this.m_NetRecP2O5.Value; }
			set {
				if (value != m_NetRecP2O5.Value) {
					if (this.UndoVisible) {
						this.m_NetRecP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("NetRecP2O5");
					} else {
						this.m_NetRecP2O5.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("NetRecP2O5");
					} 
				} 
			}
		}

		public double NetRecK2O {
			get { return this.m_NetRecK2O.Value; }
			set {
				if (value != m_NetRecK2O.Value) {
					if (this.UndoVisible) {
						this.m_NetRecK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("NetRecK2O");
					} else {
						this.m_NetRecK2O.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("NetRecK2O");
					} 
				} 
			}
		}

		/// <summary>
		/// Mapper.Map reads this with Convert.ToInt32, so stored text with a fractional part, such
		/// as "2.5", makes mapping throw.
		/// </summary>
		public int CropDemandPK {
			get { return this.m_CropDemandPK.Value; }
			set {
				if (value != m_CropDemandPK.Value) {
					if (this.UndoVisible) {
						this.m_CropDemandPK.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("CropDemandPK");
					} else {
						this.m_CropDemandPK.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("CropDemandPK");
					} 
				} 
			}
		}

		public int SoilInterpP {
			get { return this.m_SoilInterpP.Value; }
			set {
				if (value != m_SoilInterpP.Value) {
					if (this.UndoVisible) {
						this.m_SoilInterpP.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("SoilInterpP");
					} else {
						this.m_SoilInterpP.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("SoilInterpP");
					} 
				} 
			}
		}

		public int SoilInterpK {
			get { return this.m_SoilInterpK.Value; }
			set {
				if (value != m_SoilInterpK.Value) {
					if (this.UndoVisible) {
						this.m_SoilInterpK.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("SoilInterpK");
					} else {
						this.m_SoilInterpK.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("SoilInterpK");
					} 
				} 
			}
		}

		/// <summary>
		/// Moving from the true default to false is a change like any other and marks the row
		/// dirty.
		/// </summary>
		public bool InvalidModel {
			get { return this.m_InvalidModel.Value; }
			set {
				if (value != m_InvalidModel.Value) {
					if (this.UndoVisible) {
						this.m_InvalidModel.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("InvalidModel");
					} else {
						this.m_InvalidModel.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("InvalidModel");
					} 
				} 
			}
		}

		/// <summary>
		/// The comparison uses the raw value, before null is turned into empty text. Assigning null
		/// when the value is already empty still counts as a change: it stores empty text again,
		/// sets IsDirty and raises the event.
		/// </summary>
		public string ModelUpdateDate {
			get { return this.m_ModelUpdateDate.Value; }
			set {
				if (value != m_ModelUpdateDate.Value) {
					// Null is stored as empty text, so after such an assignment the getter returns
					// an empty string, not null.
					string val = value ?? "";
					string debug = GetType().Name + ".ModelUpdateDate " + val;
					if (this.UndoVisible) {
						this.m_ModelUpdateDate.Value = val;
						this.IsDirty = true;
						OnPropertyChanged("ModelUpdateDate");
					} else {
						this.m_ModelUpdateDate.Value = val;
						this.IsDirty = true;
						OnPropertyChanged("ModelUpdateDate");
					} 
				} 
			}
		}

        /// <summary>
        /// Replaces a missing update date with the field's default text; no other property is
        /// checked. Either replacement goes through the setter, so it marks the row dirty and
        /// raises a change.
        /// </summary>
        public void Validate() {
			if (ModelUpdateDate == null) {
				ModelUpdateDate = "1980-01-01";
			}
			// The second test also covers the empty text the setter stores in place of null. It
			// runs after the null test, so it reads Length only on a non-null value.
			if (ModelUpdateDate.Length == 0) {
				ModelUpdateDate = "1980-01-01";
			}
        }
        
        #endregion
        
        #region Public Remote Connector Methods

		/// <summary>
		/// Merges obj into the shared ModelResultsNMList and reports whether it arrived as a new
		/// row. A stored row with both obj's ID and fieldID is overwritten in place; otherwise obj
		/// itself is appended. When any candidates existed, all but one are then deleted and the
		/// type is saved.
		/// </summary>
		public bool AddToList(ModelResultsNM obj, Boolean save)
		{
			List<ModelResultsNM> data;

			// The OR condition gathers every candidate for the field and crop year. For example, two
			// stored rows for field F in one year with IDs A and B, plus an incoming obj with ID A
			// and field F in that year, give count = 2; the field's other years are no candidates.
			data = DataAccess.Data.ModelResultsNMList.FindAll(f => (f.ID.Equals(obj.ID) || (f.fieldID.Equals(obj.fieldID) && f.cropYear == obj.cropYear)));

			// count is taken before anything is added. The deletion loop and the return value
			// therefore refer to the candidates found on entry, not to obj once it has been
			// appended.
			Int32 count = data.Count;

			// With no candidate, obj itself goes into the list rather than a copy, so later edits
			// to obj change the listed row.
			if (count == 0)
			{
				DataAccess.Data.ModelResultsNMList.Add(obj);
			}
			else
			{
				// Only a row matching both ID and fieldID qualifies. A row with obj's ID under
				// another field, or obj's field and year under another ID, does not.
				Int32 index = data.FindIndex(f => (f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID)));
				// With no exact match, a null entry, or a matched entry whose ID is Guid.Empty,
				// obj is appended as a new row instead of being copied in.
				if (index < 0 || data[index] == null || data[index].ID.Equals(Guid.Empty))
				{
					DataAccess.Data.ModelResultsNMList.Add(obj);
				}
				else
				{
					// The listed row object keeps its identity; only its values change.
					ModelResultsNM temp = data[index];
					// Passing temp.ID as objID makes CopyTo restore the row's own ID after
					// copying. Because the match required equal IDs, the ID ends up as it was.
					// CopyTo returns the instance it was given, so temp still refers to the same
					// listed row.
					temp = obj.CopyTo(temp.ID, temp);
				}
            }
            //remove dups
            if (count > 0)
            {
                // Only the candidate matching both ID and fieldID survives, or the first one when
                // none does. The others are deleted, then the type is saved once.
                Int32 keep = Math.Max(0, data.FindIndex(f => (f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID))));
                // Trace: candidates [A in field F, B in field F] for one year and an obj with ID A
                // in F give keep = 0, so B is deleted and the updated A remains. With no exact
                // match, keep is 0 and the first candidate stays beside the newly appended obj.
                for (Int32 i = 0; i < count; i++)
                {
                    if (i != keep) DataAccess.Data.Delete(data[i]);
                }
                // This save happens whenever candidates were found, even when the caller passed
                // save as false.
                DataAccess.Data.Save(typeof(ModelResultsNM), false);
            }
			// With candidates present and save true, the type is saved a second time here. With no
			// candidates, this is the only save.
			if (save)
			{
				DataAccess.Data.Save(typeof(ModelResultsNM), false);
			}
			// True means obj was appended with no earlier row sharing its ID, or its field and
			// year. False means candidates existed, even if obj was still appended because none
			// matched exactly.
			return (count == 0);
		}

		/// <summary>
		/// Copies every data property of this instance onto obj through the public setters and
		/// returns obj. A null obj is replaced by a new instance. Each setter checks for a change,
		/// so only values that differ mark obj dirty and raise events on it. UndoVisible and
		/// IsDirty are not copied.
		/// </summary>
		public ModelResultsNM CopyTo(Guid objID, ModelResultsNM obj)
		{
			if (obj == null)
			{
				// A new target starts with UndoVisible on and its own random ID, which the ID copy
				// below replaces.
				obj = new ModelResultsNM();
			}
			// ID is copied first and may be replaced at the end. With objID empty, the result
			// carries this instance's ID.
			obj.ID = this.ID;
			obj.farmID = this.farmID;
			obj.fieldID = this.fieldID;
			obj.cropYearID = this.cropYearID;
			obj.cropYear = this.cropYear;
			obj.RecN = this.RecN;
			obj.RecP2O5 = this.RecP2O5;
			obj.RecK2O = this.RecK2O;
			obj.RecCrop2N = this.RecCrop2N;
			obj.RecCrop2P2O5 = this.RecCrop2P2O5;
			obj.RecCrop2K2O = this.RecCrop2K2O;
			obj.CarryoverP2O5 = this.CarryoverP2O5;
			obj.CarryoverK2O = this.CarryoverK2O;
			obj.PriorCarryoverP2O5 = this.PriorCarryoverP2O5;
			obj.PriorCarryoverK2O = this.PriorCarryoverK2O;
			obj.CropRemovalP2O5 = this.CropRemovalP2O5;
			obj.CropRemovalK2O = this.CropRemovalK2O;
			obj.BalP2O5 = this.BalP2O5;
			obj.BalK2O = this.BalK2O;
			obj.Prior1LegumeCreditN = this.Prior1LegumeCreditN;
			obj.Prior2ManureCreditN = this.Prior2ManureCreditN;
			obj.Prior2ManureCreditP2O5 = this.Prior2ManureCreditP2O5;
			obj.Prior2ManureCreditK2O = this.Prior2ManureCreditK2O;
			obj.Prior1ManureCreditN = this.Prior1ManureCreditN;
			obj.Prior1ManureCreditP2O5 = this.Prior1ManureCreditP2O5;
			obj.Prior1ManureCreditK2O = this.Prior1ManureCreditK2O;
			obj.PlanManureCreditN = this.PlanManureCreditN;
			obj.PlanManureCreditP2O5 = this.PlanManureCreditP2O5;
			obj.PlanManureCreditK2O = this.PlanManureCreditK2O;
			obj.PlanFertCreditN = this.PlanFertCreditN;
			obj.PlanFertCreditP2O5 = this.PlanFertCreditP2O5;
			obj.PlanFertCreditK2O = this.PlanFertCreditK2O;
			obj.TotalCreditsN = this.TotalCreditsN;
			obj.TotalCreditsP2O5 = this.TotalCreditsP2O5;
			obj.TotalCreditsK2O = this.TotalCreditsK2O;
			obj.TotalNeedsN = this.TotalNeedsN;
			obj.TotalNeedsP2O5 = this.TotalNeedsP2O5;
			obj.TotalNeedsK2O = this.TotalNeedsK2O;
			obj.NetRecN = this.NetRecN;
			obj.NetRecP2O5 = this.NetRecP2O5;
			obj.NetRecK2O = this.NetRecK2O;
			obj.CropDemandPK = this.CropDemandPK;
			obj.SoilInterpP = this.SoilInterpP;
			obj.SoilInterpK = this.SoilInterpK;
			obj.InvalidModel = this.InvalidModel;
			obj.ModelUpdateDate = this.ModelUpdateDate;
			// Example: copying a row with ID X onto a target whose ID is Y, with objID Y, leaves
			// the ID as Y. On the way the ID changes to X and back, which raises two ID change
			// events and leaves the target dirty.
			if (!objID.Equals(Guid.Empty)) {
				obj.ID = objID;
			}

			return obj;
		}

		/// <summary>
		/// Value equality over every data property; UndoVisible and IsDirty are ignored. obj must
		/// have exactly this runtime type, so an instance of a derived type never equals one of
		/// this type. Doubles compare with ==, so two rows that both hold NaN in the same property
		/// are unequal.
		/// </summary>
		public override bool Equals(object obj) {
			// Null and any other runtime type are rejected before the casts below, so those casts
			// cannot throw.
			if (obj == null || GetType() != obj.GetType())
				return false; 

			return ( ID == ((ModelResultsNM)obj).ID
				&& farmID == ((ModelResultsNM)obj).farmID
				&& fieldID == ((ModelResultsNM)obj).fieldID
				&& cropYearID == ((ModelResultsNM)obj).cropYearID
				&& cropYear == ((ModelResultsNM)obj).cropYear
				&& RecN == ((ModelResultsNM)obj).RecN
				&& RecP2O5 == ((ModelResultsNM)obj).RecP2O5
				&& RecK2O == ((ModelResultsNM)obj).RecK2O
				&& RecCrop2N == ((ModelResultsNM)obj).RecCrop2N
				&& RecCrop2P2O5 == ((ModelResultsNM)obj).RecCrop2P2O5
				&& RecCrop2K2O == ((ModelResultsNM)obj).RecCrop2K2O
				&& CarryoverP2O5 == ((ModelResultsNM)obj).CarryoverP2O5
				&& CarryoverK2O == ((ModelResultsNM)obj).CarryoverK2O
				&& PriorCarryoverP2O5 == ((ModelResultsNM)obj).PriorCarryoverP2O5
				&& PriorCarryoverK2O == ((ModelResultsNM)obj).PriorCarryoverK2O
				&& CropRemovalP2O5 == ((ModelResultsNM)obj).CropRemovalP2O5
				&& CropRemovalK2O == ((ModelResultsNM)obj).CropRemovalK2O
				&& BalP2O5 == ((ModelResultsNM)obj).BalP2O5
				&& BalK2O == ((ModelResultsNM)obj).BalK2O
				&& Prior1LegumeCreditN == ((ModelResultsNM)obj).Prior1LegumeCreditN
				&& Prior2ManureCreditN == ((ModelResultsNM)obj).Prior2ManureCreditN
				&& Prior2ManureCreditP2O5 == ((ModelResultsNM)obj).Prior2ManureCreditP2O5
				&& Prior2ManureCreditK2O == ((ModelResultsNM)obj).Prior2ManureCreditK2O
				&& Prior1ManureCreditN == ((ModelResultsNM)obj).Prior1ManureCreditN
				&& Prior1ManureCreditP2O5 == ((ModelResultsNM)obj).Prior1ManureCreditP2O5
				&& Prior1ManureCreditK2O == ((ModelResultsNM)obj).Prior1ManureCreditK2O
				&& PlanManureCreditN == ((ModelResultsNM)obj).PlanManureCreditN
				&& PlanManureCreditP2O5 == ((ModelResultsNM)obj).PlanManureCreditP2O5
				&& PlanManureCreditK2O == ((ModelResultsNM)obj).PlanManureCreditK2O
				&& PlanFertCreditN == ((ModelResultsNM)obj).PlanFertCreditN
				&& PlanFertCreditP2O5 == ((ModelResultsNM)obj).PlanFertCreditP2O5
				&& PlanFertCreditK2O == ((ModelResultsNM)obj).PlanFertCreditK2O
				&& TotalCreditsN == ((ModelResultsNM)obj).TotalCreditsN
				&& TotalCreditsP2O5 == ((ModelResultsNM)obj).TotalCreditsP2O5
				&& TotalCreditsK2O == ((ModelResultsNM)obj).TotalCreditsK2O
				&& TotalNeedsN == ((ModelResultsNM)obj).TotalNeedsN
				&& TotalNeedsP2O5 == ((ModelResultsNM)obj).TotalNeedsP2O5
				&& TotalNeedsK2O == ((ModelResultsNM)obj).TotalNeedsK2O
				&& NetRecN == ((ModelResultsNM)obj).NetRecN
				&& NetRecP2O5 == ((ModelResultsNM)obj).NetRecP2O5
				&& NetRecK2O == ((ModelResultsNM)obj).NetRecK2O
				&& CropDemandPK == ((ModelResultsNM)obj).CropDemandPK
				&& SoilInterpP == ((ModelResultsNM)obj).SoilInterpP
				&& SoilInterpK == ((ModelResultsNM)obj).SoilInterpK
				&& InvalidModel == ((ModelResultsNM)obj).InvalidModel
				&& ModelUpdateDate == ((ModelResultsNM)obj).ModelUpdateDate
			);
		}
		/// <summary>
		/// Hashes only the ID. Equals also requires matching IDs, so rows that are equal always
		/// share a hash code.
		/// </summary>
		public override int GetHashCode() {
			return this.ID.GetHashCode();
		}
		#endregion

		#region Nested Classes (Mapper & Reader)

		/// <summary>
		/// Turns data records into ModelResultsNM instances for Reader. Each column is read by
		/// name, converted through its string form, and replaced by a default when it cannot be
		/// read or is empty. Mapper keeps no fields, so any instance behaves the same.
		/// </summary>
		class Mapper : MapperBase<ModelResultsNM> {

			/// <summary>
			/// Every assignment below goes through a setter and marks the instance dirty, which is
			/// why IsDirty is cleared only at the very end. A column whose read throws gets a
			/// default value. Text that cannot be converted makes a Convert call throw, and that
			/// exception leaves Map unchanged.
			/// </summary>
			protected override ModelResultsNM Map(IDataRecord record) {
 
				try {
					// Built with UndoVisible on and a random ID. The ID column normally replaces
					// that ID.
					ModelResultsNM result = new ModelResultsNM();

					string fieldValue = null;
					Guid newGuid;
					try {
						fieldValue = record["ID"].ToString();
					} catch {
						// Only the ID column gets a fresh random Guid when it cannot be read. The
						// three key columns below fall back to Guid.Empty instead.
						newGuid = Guid.NewGuid();
						fieldValue = newGuid.ToString();
					}
					// Text shorter than 36 characters becomes Guid.Empty; this includes the empty
					// string a null column gives. Because 36 is the hyphenated length, a
					// 32-character form without hyphens is also treated as empty, while a
					// 38-character braced form goes on to TryParse.
					if (fieldValue.Length < 36)
					{
						 newGuid = Guid.Empty;
						 fieldValue = newGuid.ToString();
					}
					// When text of 36 or more characters does not parse, nothing is assigned and
					// ID keeps the random value it got at construction.
					if (Guid.TryParse(fieldValue, out newGuid)) {
						result.ID = newGuid;
					}

                    try {
						fieldValue = record["farmID"].ToString();
					} catch {
						// farmID already holds Guid.Empty, so this fallback reaches the setter as
						// no change and raises nothing.
						newGuid = Guid.Empty;
						fieldValue = newGuid.ToString();
					}
					if (fieldValue.Length < 36)
					{
						 newGuid = Guid.Empty;
						 fieldValue = newGuid.ToString();
					}
					// A string of 36 or more characters that fails to parse leaves farmID at its
					// Guid.Empty default.
					if (Guid.TryParse(fieldValue, out newGuid)) {
						result.farmID = newGuid;
					}

                    // fieldID is read the same way. Rows read with an empty fieldID and the same
                    // crop year become candidates for each other in AddToList.
                    try {
						fieldValue = record["fieldID"].ToString();
					} catch {
						newGuid = Guid.Empty;
						fieldValue = newGuid.ToString();
					}
					if (fieldValue.Length < 36)
					{
						 newGuid = Guid.Empty;
						 fieldValue = newGuid.ToString();
					}
					if (Guid.TryParse(fieldValue, out newGuid)) {
						result.fieldID = newGuid;
					}

                    // cropYearID follows the same fallbacks, ending as Guid.Empty when the column
                    // is unreadable, short or unparseable.
                    try {
						fieldValue = record["cropYearID"].ToString();
					} catch {
						newGuid = Guid.Empty;
						fieldValue = newGuid.ToString();
					}
					if (fieldValue.Length < 36)
					{
						 newGuid = Guid.Empty;
						 fieldValue = newGuid.ToString();
					}
					if (Guid.TryParse(fieldValue, out newGuid)) {
						result.cropYearID = newGuid;
					}

                    // Empty text, as from a DBNull, becomes 0. Convert.ToInt32 throws a
                    // FormatException on other non-numeric text, and the exception propagates
                    // out of Map.
                    try {
						fieldValue = record["cropYear"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					// Convert.ToInt32 rejects text with a fractional part, so a stored value such
					// as "12.5" throws here.
					result.cropYear = Convert.ToInt32(fieldValue);

                    try {
						fieldValue = record["RecN"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.RecN = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["RecP2O5"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.RecP2O5 = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["RecK2O"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.RecK2O = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["RecCrop2N"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.RecCrop2N = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["RecCrop2P2O5"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.RecCrop2P2O5 = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["RecCrop2K2O"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.RecCrop2K2O = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["CarryoverP2O5"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.CarryoverP2O5 = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["CarryoverK2O"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.CarryoverK2O = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["PriorCarryoverP2O5"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.PriorCarryoverP2O5 = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["PriorCarryoverK2O"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.PriorCarryoverK2O = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["CropRemovalP2O5"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.CropRemovalP2O5 = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["CropRemovalK2O"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.CropRemovalK2O = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["BalP2O5"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.BalP2O5 = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["BalK2O"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.BalK2O = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["Prior1LegumeCreditN"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.Prior1LegumeCreditN = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["Prior2ManureCreditN"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.Prior2ManureCreditN = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["Prior2ManureCreditP2O5"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.Prior2ManureCreditP2O5 = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["Prior2ManureCreditK2O"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.Prior2ManureCreditK2O = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["Prior1ManureCreditN"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.Prior1ManureCreditN = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["Prior1ManureCreditP2O5"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.Prior1ManureCreditP2O5 = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["Prior1ManureCreditK2O"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.Prior1ManureCreditK2O = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["PlanManureCreditN"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.PlanManureCreditN = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["PlanManureCreditP2O5"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.PlanManureCreditP2O5 = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["PlanManureCreditK2O"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.PlanManureCreditK2O = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["PlanFertCreditN"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.PlanFertCreditN = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["PlanFertCreditP2O5"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.PlanFertCreditP2O5 = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["PlanFertCreditK2O"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.PlanFertCreditK2O = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["TotalCreditsN"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.TotalCreditsN = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["TotalCreditsP2O5"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.TotalCreditsP2O5 = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["TotalCreditsK2O"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.TotalCreditsK2O = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["TotalNeedsN"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.TotalNeedsN = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["TotalNeedsP2O5"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.TotalNeedsP2O5 = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["TotalNeedsK2O"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.TotalNeedsK2O = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["NetRecN"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.NetRecN = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["NetRecP2O5"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.NetRecP2O5 = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["NetRecK2O"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.NetRecK2O = Convert.ToDouble(fieldValue);

                    try {
						fieldValue = record["CropDemandPK"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					// The three integer codes get the same fallbacks as the doubles but go through
					// Convert.ToInt32, so text with a fractional part throws.
					result.CropDemandPK = Convert.ToInt32(fieldValue);

                    try {
						fieldValue = record["SoilInterpP"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.SoilInterpP = Convert.ToInt32(fieldValue);

                    try {
						fieldValue = record["SoilInterpK"].ToString();
					} catch {
						fieldValue = "0";
					}
					if (fieldValue == "") 
					{
						fieldValue = "0";
					}
					result.SoilInterpK = Convert.ToInt32(fieldValue);

                    // An unreadable or null column counts as invalid, matching the field default.
                    // Convert.ToBoolean accepts only "True" or "False" in any case, so any other
                    // text throws.
                    try {
						fieldValue = record["InvalidModel"].ToString();
					} catch {
						fieldValue = "true";
					}
					if (fieldValue == "")
					{
						fieldValue = "true";
					}
					result.InvalidModel = Convert.ToBoolean(fieldValue);

                    try {
						fieldValue = record["ModelUpdateDate"].ToString();
					} catch {
						fieldValue = "1980-01-01";
					}
					// Empty text gets no fallback here. A null column is stored as empty text, and
					// the default returns only if Validate is called later.
					result.ModelUpdateDate = fieldValue;

					// Clears the dirty flag the setters above just set, so a freshly read row
					// counts as unchanged.
					result.IsDirty = false;
					return result;
				} catch {
					// A bare throw rethrows the original exception with its stack trace intact.
					throw;
				}
			}

			/// <summary>
			/// Reads rows until the reader is exhausted and returns them in reader order as an
			/// UndoRedoList. The first row that fails to map ends the loop with its exception, and
			/// the rows mapped before it are not returned.
			/// </summary>
			public UndoRedoList<ModelResultsNM> MapAll(IDataReader reader) {
				var result = new UndoRedoList<ModelResultsNM>();
				while (reader.Read()) {
                    try {
						// The reader is passed as the record, so Map reads whichever row Read has
						// just moved to.
						result.Add(this.Map(reader));
					} catch {
						throw;
					}
				}
				return result;
			}

		}

		/// <summary>
		/// Public reading class for this type. Its GetMapper override gives SnapPlusReaderBase this
		/// type's Mapper, the only way code outside can reach the nested Mapper.
		/// </summary>
		public class Reader : SnapPlusReaderBase<ModelResultsNM> {

			/// <summary>
			/// Returns a new Mapper on each call. Mapper holds no state, so this costs only an
			/// allocation.
			/// </summary>
			protected override MapperBase<ModelResultsNM> GetMapper() {
				return new Mapper();
			}

			#region Constructors

			/// <summary>
			/// Assigns no connection string and leaves ConnectionString as the base class leaves
			/// it.
			/// </summary>
			public Reader() {
			}

			/// <summary>
			/// Assigns the given string to the base class's ConnectionString property.
			/// </summary>
			public Reader( string connectionString ) {
				base.ConnectionString = connectionString;
			}
			#endregion

		}

		#endregion Nested Classes (Mapper & Reader)

	}

}
