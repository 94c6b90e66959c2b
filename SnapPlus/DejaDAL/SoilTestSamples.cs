/*
 * Holds one soil-test sample: Guid links to a farm, field and test, some free-text fields, and
 * numeric lab readings and recommendation values, each kept in a DejaVu.UndoRedo wrapper and read
 * and written through its Value. Every property setter writes only when the new value differs from
 * the stored one, then sets IsDirty and calls OnPropertyChanged with the property name. The nested
 * Mapper builds instances from data rows, turning absent or empty columns into defaults and
 * clearing IsDirty at the end, and Reader hands that mapper to its base reader. AddToList merges
 * an instance into DataAccess.Data.SoilTestSamplesList by ID, using CopyTo to overwrite a matched
 * entry, then deletes extra matches and saves. Equals compares every property, while GetHashCode
 * uses only ID.
 */
namespace SnapPlus.DejaDAL {
    public class SoilTestSamples : SnapPlusBase<SoilTestSamples> {
		#region Members and Properties
		/// <summary>
		/// Starts true, but every constructor path runs _SoilTestSamples, which sets it to false,
		/// so a new instance reads as unchanged until a setter stores a different value.
		/// </summary>
		private bool m_isDirty = true;
		
		/// <summary>
		/// Field initializers run before the constructor body, so each new instance already holds a
		/// fresh random ID without raising a property-change call; CopyTo and the Mapper overwrite
		/// it afterwards when they set ID.
		/// </summary>
		private DejaVu.UndoRedo<System.Guid> m_ID = new DejaVu.UndoRedo<System.Guid>("ID", System.Guid.NewGuid());
		/// <summary>
		/// The farm, field and test links start as Guid.Empty, which is also what the Mapper stores
		/// when their columns are null or too short.
		/// </summary>
		private DejaVu.UndoRedo<System.Guid> m_farmID = new DejaVu.UndoRedo<System.Guid>("farmID", new System.Guid());
		private DejaVu.UndoRedo<System.Guid> m_fieldID = new DejaVu.UndoRedo<System.Guid>("fieldID", new System.Guid());
		private DejaVu.UndoRedo<System.Guid> m_testID = new DejaVu.UndoRedo<System.Guid>("testID", new System.Guid());
		/// <summary>
		/// String values start as "" rather than null, and the string setters coalesce null to "",
		/// so these wrappers only ever receive strings through this class's setters.
		/// </summary>
		private DejaVu.UndoRedo<string> m_Name = new DejaVu.UndoRedo<string>("Name", "");
		private DejaVu.UndoRedo<string> m_SourceData = new DejaVu.UndoRedo<string>("SourceData", "");
		/// <summary>
		/// Each numeric reading and recommendation starts at 0, the same value the Mapper uses for
		/// an absent or empty column.
		/// </summary>
		private DejaVu.UndoRedo<double> m_pH = new DejaVu.UndoRedo<double>("pH", (double)0);
		private DejaVu.UndoRedo<double> m_OM = new DejaVu.UndoRedo<double>("OM", (double)0);
		private DejaVu.UndoRedo<double> m_P = new DejaVu.UndoRedo<double>("P", (double)0);
		private DejaVu.UndoRedo<double> m_K = new DejaVu.UndoRedo<double>("K", (double)0);
		private DejaVu.UndoRedo<double> m_Ca = new DejaVu.UndoRedo<double>("Ca", (double)0);
		private DejaVu.UndoRedo<double> m_Mg = new DejaVu.UndoRedo<double>("Mg", (double)0);
		private DejaVu.UndoRedo<double> m_CEC = new DejaVu.UndoRedo<double>("CEC", (double)0);
		private DejaVu.UndoRedo<double> m_B = new DejaVu.UndoRedo<double>("B", (double)0);
		private DejaVu.UndoRedo<double> m_Mn = new DejaVu.UndoRedo<double>("Mn", (double)0);
		private DejaVu.UndoRedo<double> m_Zn = new DejaVu.UndoRedo<double>("Zn", (double)0);
		private DejaVu.UndoRedo<double> m_S = new DejaVu.UndoRedo<double>("S", (double)0);
		private DejaVu.UndoRedo<double> m_Cu = new DejaVu.UndoRedo<double>("Cu", (double)0);
		private DejaVu.UndoRedo<double> m_Fe = new DejaVu.UndoRedo<double>("Fe", (double)0);
		private DejaVu.UndoRedo<double> m_BpH = new DejaVu.UndoRedo<double>("BpH", (double)0);
		private DejaVu.UndoRedo<double> m_LimeRec = new DejaVu.UndoRedo<double>("LimeRec", (double)0);
		private DejaVu.UndoRedo<double> m_pkCropDemand = new DejaVu.UndoRedo<double>("pkCropDemand", (double)0);
		private DejaVu.UndoRedo<string> m_SoilSymbol = new DejaVu.UndoRedo<string>("SoilSymbol", "");
		private DejaVu.UndoRedo<double> m_RecN = new DejaVu.UndoRedo<double>("RecN", (double)0);
		private DejaVu.UndoRedo<double> m_RecP2O5 = new DejaVu.UndoRedo<double>("RecP2O5", (double)0);
		private DejaVu.UndoRedo<double> m_RecK2O = new DejaVu.UndoRedo<double>("RecK2O", (double)0);
		private DejaVu.UndoRedo<double> m_RecCrop2N = new DejaVu.UndoRedo<double>("RecCrop2N", (double)0);
		private DejaVu.UndoRedo<double> m_RecCrop2P2O5 = new DejaVu.UndoRedo<double>("RecCrop2P2O5", (double)0);
		private DejaVu.UndoRedo<double> m_RecCrop2K2O = new DejaVu.UndoRedo<double>("RecCrop2K2O", (double)0);
		private DejaVu.UndoRedo<double> m_RecNI65 = new DejaVu.UndoRedo<double>("RecNI65", (double)0);
		private DejaVu.UndoRedo<double> m_RecNI85 = new DejaVu.UndoRedo<double>("RecNI85", (double)0);
		private DejaVu.UndoRedo<string> m_GeoFeature = new DejaVu.UndoRedo<string>("GeoFeature", "");
		private DejaVu.UndoRedo<string> m_Notes = new DejaVu.UndoRedo<string>("Notes", "");

		/// <summary>
		/// A parameterless construction sets UndoVisible to true; the Mapper and CopyTo (when given
		/// null) create instances this way.
		/// </summary>
		public SoilTestSamples()
			{
				this._SoilTestSamples(true);
			}
		/// <summary>
		/// Lets the caller choose the UndoVisible value; both constructors funnel into
		/// _SoilTestSamples so the initial state is set in one place.
		/// </summary>
		public SoilTestSamples(bool type)
			{
				this._SoilTestSamples(type);
			}

		/// <summary>
		/// Shared constructor body; clearing IsDirty here means a new object does not start out
		/// marked as changed.
		/// </summary>
		private void _SoilTestSamples(bool type)
			{
				this.IsDirty = false;

				this.UndoVisible = type;
			}

        /// <summary>
        /// Auto-property that is false until _SoilTestSamples assigns it from the constructor
        /// argument.
        /// </summary>
        public bool UndoVisible { get; set; }

		/// <summary>
		/// Plain flag over m_isDirty; every setter sets it to true on a real change, and only the
		/// constructor path and the Mapper set it back to false in this class.
		/// </summary>
		public bool IsDirty {
			get { return this.m_isDirty; }
			set { this.m_isDirty = value; }
		}


		/// <summary>
		/// Gets or sets the value of ID
		/// </summary>
		public System.Guid ID {
			get { return this.m_ID.Value; }
			set { 
				// The value is formatted and parsed back, which yields the same Guid, so the write
				// happens only when the new Guid differs from the stored one; assigning the
				// current ID leaves IsDirty and notifications untouched.
				if (System.Guid.Parse(value.ToString()) != this.m_ID.Value) {
					var val = value.ToString();
					var debug = string.Format("{0}.ID {1}", this.GetType().Name, val);
					// Both branches store the parsed Guid, set IsDirty and raise "ID", so whether
					// UndoVisible is set or the Guid is empty does not change what is stored.
					if (this.UndoVisible && (val != System.Guid.Empty.ToString())) {
						this.m_ID.Value = System.Guid.Parse(val);
						this.IsDirty = true;
						this.OnPropertyChanged("ID");
					} else {
						this.m_ID.Value = System.Guid.Parse(val);
						this.IsDirty = true;
						this.OnPropertyChanged("ID");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of farmID
		/// </summary>
		public System.Guid farmID {
			get { return this.m_farmID.Value; }
			set { 
				// Same pattern as ID: an unchanged farmID is ignored, and assigning Guid.Empty to
				// a non-empty farmID still stores it and raises "farmID".
				if (System.Guid.Parse(value.ToString()) != this.m_farmID.Value) {
					var val = value.ToString();
					var debug = string.Format("{0}.farmID {1}", this.GetType().Name, val);
					if (this.UndoVisible && (val != System.Guid.Empty.ToString())) {
						this.m_farmID.Value = System.Guid.Parse(val);
						this.IsDirty = true;
						this.OnPropertyChanged("farmID");
					} else {
						this.m_farmID.Value = System.Guid.Parse(val);
						this.IsDirty = true;
						this.OnPropertyChanged("farmID");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of fieldID
		/// </summary>
		public System.Guid fieldID {
			get { return this.m_fieldID.Value; }
			set { 
				if (System.Guid.Parse(value.ToString()) != this.m_fieldID.Value) {
					var val = value.ToString();
					var debug = string.Format("{0}.fieldID {1}", this.GetType().Name, val);
					if (this.UndoVisible && (val != System.Guid.Empty.ToString())) {
						this.m_fieldID.Value = System.Guid.Parse(val);
						this.IsDirty = true;
						this.OnPropertyChanged("fieldID");
					} else {
						this.m_fieldID.Value = System.Guid.Parse(val);
						this.IsDirty = true;
						this.OnPropertyChanged("fieldID");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of testID
		/// </summary>
		public System.Guid testID {
			get { return this.m_testID.Value; }
			set { 
				if (System.Guid.Parse(value.ToString()) != this.m_testID.Value) {
					var val = value.ToString();
					var debug = string.Format("{0}.testID {1}", this.GetType().Name, val);
					if (this.UndoVisible && (val != System.Guid.Empty.ToString())) {
						this.m_testID.Value = System.Guid.Parse(val);
						this.IsDirty = true;
						this.OnPropertyChanged("testID");
					} else {
						this.m_testID.Value = System.Guid.Parse(val);
						this.IsDirty = true;
						this.OnPropertyChanged("testID");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of Name
		/// </summary>
		public string Name {
			get { return this.m_Name.Value; }
			set { 
				// The comparison uses the raw value, so assigning null when the stored value is ""
				// counts as a change: val becomes "", the same "" is stored, IsDirty is set and
				// "Name" is raised even though the text is the same.
				if (value != this.m_Name.Value) {
					// Null is turned into "" before storing, so the getter hands back "" rather
					// than null after a null assignment.
					var val = (value ?? "");
					var debug = string.Format("{0}.Name {1}", this.GetType().Name, val);
					// Both branches do the same work, so UndoVisible has no effect on the result
					// of this setter.
					if (this.UndoVisible) {
						this.m_Name.Value = val;
						this.IsDirty = true;
						this.OnPropertyChanged("Name");
					} else {
						this.m_Name.Value = val;
						this.IsDirty = true;
						this.OnPropertyChanged("Name");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of SourceData
		/// </summary>
		public string SourceData {
			get { return this.m_SourceData.Value; }
			set { 
				if (value != this.m_SourceData.Value) {
					var val = (value ?? "");
					var debug = string.Format("{0}.SourceData {1}", this.GetType().Name, val);
					if (this.UndoVisible) {
						this.m_SourceData.Value = val;
						this.IsDirty = true;
						this.OnPropertyChanged("SourceData");
					} else {
						this.m_SourceData.Value = val;
						this.IsDirty = true;
						this.OnPropertyChanged("SourceData");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of pH
		/// </summary>
		public double pH {
			get { return this.m_pH.Value; }
			set { 
				// Numeric setters compare with !=, so assigning an equal double is ignored, while
				// assigning NaN always counts as a change because NaN never equals itself, setting
				// IsDirty and raising "pH" every time.
				if (value != this.m_pH.Value) {
					var debug = string.Format("{0}.pH {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_pH.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("pH");
					} else {
						this.m_pH.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("pH");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of OM
		/// </summary>
		public double OM {
			get { return this.m_OM.Value; }
			set { 
				if (value != this.m_OM.Value) {
					var debug = string.Format("{0}.OM {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_OM.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("OM");
					} else {
						this.m_OM.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("OM");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of P
		/// </summary>
		public double P {
			get { return this.m_P.Value; }
			set { 
				if (value != this.m_P.Value) {
					var debug = string.Format("{0}.P {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_P.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("P");
					} else {
						this.m_P.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("P");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of K
		/// </summary>
		public double K {
			get { return this.m_K.Value; }
			set { 
				if (value != this.m_K.Value) {
					var debug = string.Format("{0}.K {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_K.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("K");
					} else {
						this.m_K.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("K");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of Ca
		/// </summary>
		public double Ca {
			get { return this.m_Ca.Value; }
			set { 
				if (value != this.m_Ca.Value) {
					var debug = string.Format("{0}.Ca {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_Ca.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("Ca");
					} else {
						this.m_Ca.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("Ca");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of Mg
		/// </summary>
		public double Mg {
			get { return this.m_Mg.Value; }
			set { 
				if (value != this.m_Mg.Value) {
					var debug = string.Format("{0}.Mg {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_Mg.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("Mg");
					} else {
						this.m_Mg.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("Mg");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of CEC
		/// </summary>
		public double CEC {
			get { return this.m_CEC.Value; }
			set { 
				if (value != this.m_CEC.Value) {
					var debug = string.Format("{0}.CEC {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_CEC.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("CEC");
					} else {
						this.m_CEC.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("CEC");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of B
		/// </summary>
		public double B {
			get { return this.m_B.Value; }
			set { 
				if (value != this.m_B.Value) {
					var debug = string.Format("{0}.B {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_B.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("B");
					} else {
						this.m_B.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("B");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of Mn
		/// </summary>
		public double Mn {
			get { return this.m_Mn.Value; }
			set { 
				if (value != this.m_Mn.Value) {
					var debug = string.Format("{0}.Mn {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_Mn.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("Mn");
					} else {
						this.m_Mn.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("Mn");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of Zn
		/// </summary>
		public double Zn {
			get { return this.m_Zn.Value; }
			set { 
				if (value != this.m_Zn.Value) {
					var debug = string.Format("{0}.Zn {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_Zn.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("Zn");
					} else {
						this.m_Zn.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("Zn");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of S
		/// </summary>
		public double S {
			get { return this.m_S.Value; }
			set { 
				if (value != this.m_S.Value) {
					var debug = string.Format("{0}.S {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_S.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("S");
					} else {
						this.m_S.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("S");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of Cu
		/// </summary>
		public double Cu {
			get { return this.m_Cu.Value; }
			set { 
				if (value != this.m_Cu.Value) {
					var debug = string.Format("{0}.Cu {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_Cu.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("Cu");
					} else {
						this.m_Cu.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("Cu");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of Fe
		/// </summary>
		public double Fe {
			get { return this.m_Fe.Value; }
			set { 
				if (value != this.m_Fe.Value) {
					var debug = string.Format("{0}.Fe {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_Fe.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("Fe");
					} else {
						this.m_Fe.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("Fe");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of BpH
		/// </summary>
		public double BpH {
			get { return this.m_BpH.Value; }
			set { 
				if (value != this.m_BpH.Value) {
					var debug = string.Format("{0}.BpH {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_BpH.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("BpH");
					} else {
						this.m_BpH.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("BpH");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of LimeRec
		/// </summary>
		public double LimeRec {
			get { return this.m_LimeRec.Value; }
			set { 
				if (value != this.m_LimeRec.Value) {
					var debug = string.Format("{0}.LimeRec {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_LimeRec.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("LimeRec");
					} else {
						this.m_LimeRec.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("LimeRec");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of pkCropDemand
		/// </summary>
		public double pkCropDemand {
			get { return this.m_pkCropDemand.Value; }
			set { 
				if (value != this.m_pkCropDemand.Value) {
					var debug = string.Format("{0}.pkCropDemand {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_pkCropDemand.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("pkCropDemand");
					} else {
						this.m_pkCropDemand.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("pkCropDemand");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of SoilSymbol
		/// </summary>
		public string SoilSymbol {
			get { return this.m_SoilSymbol.Value; }
			set { 
				if (value != this.m_SoilSymbol.Value) {
					var val = (value ?? "");
					var debug = string.Format("{0}.SoilSymbol {1}", this.GetType().Name, val);
					if (this.UndoVisible) {
						this.m_SoilSymbol.Value = val;
						this.IsDirty = true;
						this.OnPropertyChanged("SoilSymbol");
					} else {
						this.m_SoilSymbol.Value = val;
						this.IsDirty = true;
						this.OnPropertyChanged("SoilSymbol");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of RecN
		/// </summary>
		public double RecN {
			get { return this.m_RecN.Value; }
			set { 
				if (value != this.m_RecN.Value) {
					var debug = string.Format("{0}.RecN {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_RecN.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("RecN");
					} else {
						this.m_RecN.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("RecN");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of RecP2O5
		/// </summary>
		public double RecP2O5 {
			get { return this.m_RecP2O5.Value; }
			set { 
				if (value != this.m_RecP2O5.Value) {
					var debug = string.Format("{0}.RecP2O5 {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_RecP2O5.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("RecP2O5");
					} else {
						this.m_RecP2O5.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("RecP2O5");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of RecK2O
		/// </summary>
		public double RecK2O {
			get { return this.m_RecK2O.Value; }
			set { 
				if (value != this.m_RecK2O.Value) {
					var debug = string.Format("{0}.RecK2O {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_RecK2O.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("RecK2O");
					} else {
						this.m_RecK2O.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("RecK2O");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of RecCrop2N
		/// </summary>
		public double RecCrop2N {
			get { return this.m_RecCrop2N.Value; }
			set { 
				if (value != this.m_RecCrop2N.Value) {
					var debug = string.Format("{0}.RecCrop2N {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_RecCrop2N.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("RecCrop2N");
					} else {
						this.m_RecCrop2N.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("RecCrop2N");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of RecCrop2P2O5
		/// </summary>
		public double RecCrop2P2O5 {
			get { return this.m_RecCrop2P2O5.Value; }
			set { 
				if (value != this.m_RecCrop2P2O5.Value) {
					var debug = string.Format("{0}.RecCrop2P2O5 {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_RecCrop2P2O5.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("RecCrop2P2O5");
					} else {
						this.m_RecCrop2P2O5.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("RecCrop2P2O5");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of RecCrop2K2O
		/// </summary>
		public double RecCrop2K2O {
			get { return this.m_RecCrop2K2O.Value; }
			set { 
				if (value != this.m_RecCrop2K2O.Value) {
					var debug = string.Format("{0}.RecCrop2K2O {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_RecCrop2K2O.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("RecCrop2K2O");
					} else {
						this.m_RecCrop2K2O.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("RecCrop2K2O");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of RecNI65
		/// </summary>
		public double RecNI65 {
			get { return this.m_RecNI65.Value; }
			set { 
				if (value != this.m_RecNI65.Value) {
					var debug = string.Format("{0}.RecNI65 {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_RecNI65.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("RecNI65");
					} else {
						this.m_RecNI65.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("RecNI65");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of RecNI85
		/// </summary>
		public double RecNI85 {
			get { return this.m_RecNI85.Value; }
			set { 
				if (value != this.m_RecNI85.Value) {
					var debug = string.Format("{0}.RecNI85 {1}", this.GetType().Name, value.ToString());
					if (this.UndoVisible) {
						this.m_RecNI85.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("RecNI85");
					} else {
						this.m_RecNI85.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("RecNI85");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of GeoFeature
		/// </summary>
		public string GeoFeature {
			get { return this.m_GeoFeature.Value; }
			set { 
				if (value != this.m_GeoFeature.Value) {
					var val = (value ?? "");
					var debug = string.Format("{0}.GeoFeature {1}", this.GetType().Name, val);
					if (this.UndoVisible) {
						this.m_GeoFeature.Value = val;
						this.IsDirty = true;
						this.OnPropertyChanged("GeoFeature");
					} else {
						this.m_GeoFeature.Value = val;
						this.IsDirty = true;
						this.OnPropertyChanged("GeoFeature");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of Notes
		/// </summary>
		public string Notes {
			get { return this.m_Notes.Value; }
			set { 
				if (value != this.m_Notes.Value) {
					var val = (value ?? "");
					var debug = string.Format("{0}.Notes {1}", this.GetType().Name, val);
					if (this.UndoVisible) {
						this.m_Notes.Value = val;
						this.IsDirty = true;
						this.OnPropertyChanged("Notes");
					} else {
						this.m_Notes.Value = val;
						this.IsDirty = true;
						this.OnPropertyChanged("Notes");
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Reads each of the five string properties and, when it is null or empty, assigns ""
		/// through its setter; because the setter ignores an equal value, a property already
		/// holding "" is left as is and IsDirty does not change, while a null one would be stored
		/// as "".
		/// </summary>
		public void Validate() {
			// Name is checked before its Length is read, so the Length test on the next line never
			// runs on null.
			if (this.Name == null) { this.Name = ""; }
            if (this.Name.Length == 0) { this.Name = ""; }
			if (this.SourceData == null) { this.SourceData = ""; }
            if (this.SourceData.Length == 0) { this.SourceData = ""; }
			if (this.SoilSymbol == null) { this.SoilSymbol = ""; }
            if (this.SoilSymbol.Length == 0) { this.SoilSymbol = ""; }
			if (this.GeoFeature == null) { this.GeoFeature = ""; }
            if (this.GeoFeature.Length == 0) { this.GeoFeature = ""; }
			if (this.Notes == null) { this.Notes = ""; }
            if (this.Notes.Length == 0) { this.Notes = ""; }
        }

		/// <summary>
		/// Merges obj into the shared sample list. A sample matches when it has the same ID.
		/// Returns true only when nothing matched and obj was appended as a new entry.
		/// </summary>
		public bool AddToList(SoilTestSamples obj, bool save) {
            // Example: the list holds A(ID1, F1) and B(ID2, F1), and obj is (ID1, F1). Only A
            // matches, so found is 1.
            var list = DataAccess.Data.SoilTestSamplesList.FindAll(f => (f.ID.Equals(obj.ID)));
            // found counts every entry with obj's ID, before any change to the shared list, and
            // decides both the return value and how many duplicates are deleted below.
            int found = list.Count;
            // With no entry sharing the ID, obj itself is added, so the list then holds a
            // reference to the caller's object rather than a copy.
            if (found == 0) {
                DataAccess.Data.SoilTestSamplesList.Add(obj);
            } else {
                // This search is within the found entries and also requires the same fieldID. For
                // example, if the list holds A(ID1, F1) and obj is (ID1, F2), found is 1 but
                // matchIndex is -1, so obj is appended beside A and the method still returns
                // false.
                int matchIndex = list.FindIndex(f => (f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID)));
                // A null entry or a matching entry whose ID is Guid.Empty is not updated; obj is
                // appended instead.
                if (matchIndex >= 0 && list[matchIndex] != null && !list[matchIndex].ID.Equals(System.Guid.Empty)) {
                    var rec = list[matchIndex];
                    // CopyTo writes obj's values into the matched entry through its setters,
                    // passing rec.ID so the entry's ID is kept; list holds the same objects as the
                    // shared list, so the update takes effect in place and each changed property
                    // raises its notification on that entry.
                    rec = obj.CopyTo(rec.ID, rec);
                } else {
                    // Reached when entries share obj's ID but none also shares its fieldID, or the
                    // match is null or has an empty ID.
                    DataAccess.Data.SoilTestSamplesList.Add(obj);
                }
            }
            //  Check for duplicates
            if (found > 0) {
                // Starts at 1, so the first match is kept and every later match is deleted. In the
                // example above, A is updated and B is left alone.
                for (var i = 1; i < found; i++) {
                    // Entries are removed through DataAccess.Data.Delete rather than from the
                    // local list, so list keeps its indexes while the loop runs.
                    DataAccess.Data.Delete(list[i]);
                }
                // Saves whenever any entry matched, even when save is false; when save is also
                // true, Save runs a second time below.
                DataAccess.Data.Save(typeof(SoilTestSamples), false);
            }
            // Only the new-entry path depends on this flag to be saved.
            if (save) {
                DataAccess.Data.Save(typeof(SoilTestSamples), false);
            }
            // True means obj was added because no entry had its ID; the append made by the fieldID
            // mismatch path also returns false.
            return (found == 0);
		}
		
		/// <summary>
		/// Copies every property of this object into obj and returns obj. objID chooses the ID of
		/// the result: Guid.Empty keeps this object's ID, any other value replaces it after the
		/// copy.
		/// </summary>
		public SoilTestSamples CopyTo(System.Guid objID, SoilTestSamples obj) {
            // With a null target a new instance is made, which has UndoVisible set to true and a
            // random ID that the next line overwrites.
            if (obj == null) { obj = new SoilTestSamples(); }
			// Each assignment goes through the target's setter, so only properties that really
			// differ set IsDirty and raise notifications on obj; copying onto an identical object
			// changes nothing and leaves IsDirty as it was.
			obj.ID = this.ID;
			obj.farmID = this.farmID;
			obj.fieldID = this.fieldID;
			obj.testID = this.testID;
			obj.Name = this.Name;
			obj.SourceData = this.SourceData;
			obj.pH = this.pH;
			obj.OM = this.OM;
			obj.P = this.P;
			obj.K = this.K;
			obj.Ca = this.Ca;
			obj.Mg = this.Mg;
			obj.CEC = this.CEC;
			obj.B = this.B;
			obj.Mn = this.Mn;
			obj.Zn = this.Zn;
			obj.S = this.S;
			obj.Cu = this.Cu;
			obj.Fe = this.Fe;
			obj.BpH = this.BpH;
			obj.LimeRec = this.LimeRec;
			obj.pkCropDemand = this.pkCropDemand;
			obj.SoilSymbol = this.SoilSymbol;
			obj.RecN = this.RecN;
			obj.RecP2O5 = this.RecP2O5;
			obj.RecK2O = this.RecK2O;
			obj.RecCrop2N = this.RecCrop2N;
			obj.RecCrop2P2O5 = this.RecCrop2P2O5;
			obj.RecCrop2K2O = this.RecCrop2K2O;
			obj.RecNI65 = this.RecNI65;
			obj.RecNI85 = this.RecNI85;
			obj.GeoFeature = this.GeoFeature;
			obj.Notes = this.Notes;
            // The ID is set last so it overrides the copied ID. For example, CopyTo(G, rec) leaves
            // rec.ID equal to G even though it was first set to this.ID, which raises "ID" on rec
            // twice when the IDs differ.
            if (!objID.Equals(System.Guid.Empty)) {
                obj.ID = objID;
            }
			// Returns the same reference that was passed in when obj was not null, so callers may
			// ignore the result.
			return obj;
		}
        
        /// <summary>
        /// Two samples are equal only when they are of exactly the same runtime type and all 33
        /// properties match, IDs included.
        /// </summary>
        public override bool Equals(object obj) {
			// GetType is compared exactly, so an instance of a derived class never equals a
			// SoilTestSamples even with the same values.
			if (obj == null || GetType() != obj.GetType()) {
                return (false);
            }
            // Doubles are compared with ==, so a sample holding NaN in any reading is not equal
            // even to itself; strings are compared by their characters, case included.
            return ( this.ID == ((SoilTestSamples)obj).ID ) 
					&& ( this.farmID == ((SoilTestSamples)obj).farmID ) 
					&& ( this.fieldID == ((SoilTestSamples)obj).fieldID ) 
					&& ( this.testID == ((SoilTestSamples)obj).testID ) 
					&& ( this.Name == ((SoilTestSamples)obj).Name ) 
					&& ( this.SourceData == ((SoilTestSamples)obj).SourceData ) 
					&& ( this.pH == ((SoilTestSamples)obj).pH ) 
					&& ( this.OM == ((SoilTestSamples)obj).OM ) 
					&& ( this.P == ((SoilTestSamples)obj).P ) 
					&& ( this.K == ((SoilTestSamples)obj).K ) 
					&& ( this.Ca == ((SoilTestSamples)obj).Ca ) 
					&& ( this.Mg == ((SoilTestSamples)obj).Mg ) 
					&& ( this.CEC == ((SoilTestSamples)obj).CEC ) 
					&& ( this.B == ((SoilTestSamples)obj).B ) 
					&& ( this.Mn == ((SoilTestSamples)obj).Mn ) 
					&& ( this.Zn == ((SoilTestSamples)obj).Zn ) 
					&& ( this.S == ((SoilTestSamples)obj).S ) 
					&& ( this.Cu == ((SoilTestSamples)obj).Cu ) 
					&& ( this.Fe == ((SoilTestSamples)obj).Fe ) 
					&& ( this.BpH == ((SoilTestSamples)obj).BpH ) 
					&& ( this.LimeRec == ((SoilTestSamples)obj).LimeRec ) 
					&& ( this.pkCropDemand == ((SoilTestSamples)obj).pkCropDemand ) 
					&& ( this.SoilSymbol == ((SoilTestSamples)obj).SoilSymbol ) 
					&& ( this.RecN == ((SoilTestSamples)obj).RecN ) 
					&& ( this.RecP2O5 == ((SoilTestSamples)obj).RecP2O5 ) 
					&& ( this.RecK2O == ((SoilTestSamples)obj).RecK2O ) 
					&& ( this.RecCrop2N == ((SoilTestSamples)obj).RecCrop2N ) 
					&& ( this.RecCrop2P2O5 == ((SoilTestSamples)obj).RecCrop2P2O5 ) 
					&& ( this.RecCrop2K2O == ((SoilTestSamples)obj).RecCrop2K2O ) 
					&& ( this.RecNI65 == ((SoilTestSamples)obj).RecNI65 ) 
					&& ( this.RecNI85 == ((SoilTestSamples)obj).RecNI85 ) 
					&& ( this.GeoFeature == ((SoilTestSamples)obj).GeoFeature ) 
					&& ( this.Notes == ((SoilTestSamples)obj).Notes );
        }
        
        /// <summary>
        /// Hashes only ID; equal samples always share an ID, so they get the same hash, while
        /// samples differing only in other fields collide.
        /// </summary>
        public override int GetHashCode() {
            return (this.ID.GetHashCode());
        }
		/// <summary>
		/// Turns one data row into a SoilTestSamples, reading each column by name in the same order
		/// as the properties.
		/// </summary>
		private class Mapper : global::DejaDAL.Abstract.MapperBase<SoilTestSamples> {
			/// <summary>
			/// Each column read is wrapped so that a failing read, for example of an absent column,
			/// gives a default instead of ending the row; only a numeric text that cannot be
			/// converted escapes, through the outer rethrow.
			/// </summary>
			protected override SoilTestSamples Map(System.Data.IDataRecord record) {
				try {
					// Built through the parameterless constructor, so UndoVisible is true and ID
					// already holds a random Guid before any column is read.
					SoilTestSamples obj = new SoilTestSamples();
					string text = null;
					System.Guid val;
		
					// If reading ID throws, the fallback is a fresh random Guid, unlike the farm,
					// field and test links, whose fallback is Guid.Empty.
					try { text = record["ID"].ToString(); } catch { text = System.Guid.NewGuid().ToString(); }
					// A null column gives "" through DBNull's ToString, and any text shorter than
					// 36 characters, such as a 32-digit Guid without hyphens, is replaced with
					// Guid.Empty's text, so such rows get an empty ID.
					if (text.Length < 36) { text = new System.Guid().ToString(); }
					// When text has 36 or more characters but does not parse, ID is not assigned
					// and keeps the random value from its field initializer.
					if (System.Guid.TryParse(text, out val)) { obj.ID = val; }
					// Same steps as ID, but a failing read stores Guid.Empty rather than a new
					// Guid.
					try { text = record["farmID"].ToString(); } catch { text = new System.Guid().ToString(); }
					if (text.Length < 36) { text = new System.Guid().ToString(); }
					if (System.Guid.TryParse(text, out val)) { obj.farmID = val; }
					try { text = record["fieldID"].ToString(); } catch { text = new System.Guid().ToString(); }
					if (text.Length < 36) { text = new System.Guid().ToString(); }
					if (System.Guid.TryParse(text, out val)) { obj.fieldID = val; }
					try { text = record["testID"].ToString(); } catch { text = new System.Guid().ToString(); }
					if (text.Length < 36) { text = new System.Guid().ToString(); }
					if (System.Guid.TryParse(text, out val)) { obj.testID = val; }
					// String columns are stored as read; a null column gives "" and a failing read
					// gives "", so no string property is null after mapping.
					try { text = record["Name"].ToString(); } catch { text = ""; }
					obj.Name = text;
					try { text = record["SourceData"].ToString(); } catch { text = ""; }
					obj.SourceData = text;
					// A failing read of a numeric column falls back to "0".
					try { text = record["pH"].ToString(); } catch { text = "0"; }
					// A null column reads as "", which is turned into "0" so the conversion below
					// yields 0.
					if (text == "") { text = "0"; }
					obj.pH = System.Convert.ToDouble(text);
					try { text = record["OM"].ToString(); } catch { text = "0"; }
					if (text == "") { text = "0"; }
					obj.OM = System.Convert.ToDouble(text);
					try { text = record["P"].ToString(); } catch { text = "0"; }
					if (text == "") { text = "0"; }
					obj.P = System.Convert.ToDouble(text);
					try { text = record["K"].ToString(); } catch { text = "0"; }
					if (text == "") { text = "0"; }
					obj.K = System.Convert.ToDouble(text);
					try { text = record["Ca"].ToString(); } catch { text = "0"; }
					if (text == "") { text = "0"; }
					obj.Ca = System.Convert.ToDouble(text);
					try { text = record["Mg"].ToString(); } catch { text = "0"; }
					if (text == "") { text = "0"; }
					obj.Mg = System.Convert.ToDouble(text);
					try { text = record["CEC"].ToString(); } catch { text = "0"; }
					if (text == "") { text = "0"; }
					obj.CEC = System.Convert.ToDouble(text);
					try { text = record["B"].ToString(); } catch { text = "0"; }
					if (text == "") { text = "0"; }
					obj.B = System.Convert.ToDouble(text);
					try { text = record["Mn"].ToString(); } catch { text = "0"; }
					if (text == "") { text = "0"; }
					obj.Mn = System.Convert.ToDouble(text);
					try { text = record["Zn"].ToString(); } catch { text = "0"; }
					if (text == "") { text = "0"; }
					obj.Zn = System.Convert.ToDouble(text);
					try { text = record["S"].ToString(); } catch { text = "0"; }
					if (text == "") { text = "0"; }
					obj.S = System.Convert.ToDouble(text);
					try { text = record["Cu"].ToString(); } catch { text = "0"; }
					if (text == "") { text = "0"; }
					obj.Cu = System.Convert.ToDouble(text);
					try { text = record["Fe"].ToString(); } catch { text = "0"; }
					if (text == "") { text = "0"; }
					obj.Fe = System.Convert.ToDouble(text);
					try { text = record["BpH"].ToString(); } catch { text = "0"; }
					if (text == "") { text = "0"; }
					obj.BpH = System.Convert.ToDouble(text);
					try { text = record["LimeRec"].ToString(); } catch { text = "0"; }
					if (text == "") { text = "0"; }
					obj.LimeRec = System.Convert.ToDouble(text);
					try { text = record["pkCropDemand"].ToString(); } catch { text = "0"; }
					if (text == "") { text = "0"; }
					obj.pkCropDemand = System.Convert.ToDouble(text);
					try { text = record["SoilSymbol"].ToString(); } catch { text = ""; }
					obj.SoilSymbol = text;
					try { text = record["RecN"].ToString(); } catch { text = "0"; }
					if (text == "") { text = "0"; }
					obj.RecN = System.Convert.ToDouble(text);
					try { text = record["RecP2O5"].ToString(); } catch { text = "0"; }
					if (text == "") { text = "0"; }
					obj.RecP2O5 = System.Convert.ToDouble(text);
					try { text = record["RecK2O"].ToString(); } catch { text = "0"; }
					if (text == "") { text = "0"; }
					obj.RecK2O = System.Convert.ToDouble(text);
					try { text = record["RecCrop2N"].ToString(); } catch { text = "0"; }
					if (text == "") { text = "0"; }
					obj.RecCrop2N = System.Convert.ToDouble(text);
					try { text = record["RecCrop2P2O5"].ToString(); } catch { text = "0"; }
					if (text == "") { text = "0"; }
					obj.RecCrop2P2O5 = System.Convert.ToDouble(text);
					try { text = record["RecCrop2K2O"].ToString(); } catch { text = "0"; }
					if (text == "") { text = "0"; }
					obj.RecCrop2K2O = System.Convert.ToDouble(text);
					try { text = record["RecNI65"].ToString(); } catch { text = "0"; }
					if (text == "") { text = "0"; }
					obj.RecNI65 = System.Convert.ToDouble(text);
					try { text = record["RecNI85"].ToString(); } catch { text = "0"; }
					if (text == "") { text = "0"; }
					obj.RecNI85 = System.Convert.ToDouble(text);
					try { text = record["GeoFeature"].ToString(); } catch { text = ""; }
					obj.GeoFeature = text;
					try { text = record["Notes"].ToString(); } catch { text = ""; }
					obj.Notes = text;
					// The setters called above set IsDirty whenever a column differed from the
					// default, so it is cleared here to make a freshly loaded row read as
					// unchanged.
					obj.IsDirty = false;
					return obj;
				} catch {
					// The exception is rethrown unchanged, so a bad row reaches the caller with
					// its original stack trace.
					throw;
				}
			}
			
			/// <summary>
			/// Reads the whole result set, mapping one sample per row in reader order; an empty
			/// reader yields an empty list.
			/// </summary>
			public DejaVu.Collections.Generic.UndoRedoList<SoilTestSamples> MapAll(System.Data.IDataReader reader) {
				var derivedList = new DejaVu.Collections.Generic.UndoRedoList<SoilTestSamples>();
				while (reader.Read()) {
					try {
						// The reader is passed to Map as an IDataRecord positioned on the current
						// row, so Map must finish with the row before the next Read call.
						derivedList.Add(this.Map(reader));
					} catch {
						// Any row failure ends the loop, and the rows mapped so far are discarded
						// together with the list.
						throw;
					}
				}
				return derivedList;
			}
		}
				
		/// <summary>
		/// Reader type for this table; all querying comes from SnapPlusReaderBase, and this class
		/// only supplies the mapper and the connection string.
		/// </summary>
		public class Reader : SnapPlusReaderBase<SoilTestSamples> {
			/// <summary>
			/// A new Mapper is created on every call, so mappers hold no state between reads.
			/// </summary>
			protected override global::DejaDAL.Abstract.MapperBase<SoilTestSamples> GetMapper() {
				return new SoilTestSamples.Mapper();
			}

			public Reader() : base() {}
			/// <summary>
			/// Stores the given connection string on the base reader; the parameterless constructor
			/// leaves ConnectionString to whatever the base constructor sets.
			/// </summary>
			public Reader(string connectionString) { base.ConnectionString = connectionString; }
		}
    }
}
