/*
 * Holds one fertilizer lookup row (an ID, a Name, a solid flag, a density and eleven nutrient
 * amounts) and builds it from database records. Reader supplies the private Mapper through
 * GetMapper. Mapper.Map pulls each column by property name, defaults missing or null columns to
 * false, zero or empty text, and assigns through the setters. It clears IsDirty only after the
 * last assignment. Every setter marks the object dirty, so only a freshly mapped row starts clean.
 * Equality covers all values; hashing covers ID only.
 */
using BasicDAL;
using SnapPlus.Utility;
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace SnapPlus.LookupDAL {
	public class MiscData_SnapFertilizer : SnapPlusBase<MiscData_SnapFertilizer> {


		#region Table Columns

		private bool m_IsSolid;
		private double m_Density;
		private double m_N;
		private double m_P2O5;
		private double m_K2O;
		private double m_S;
		private double m_Mg;
		private double m_Ca;
		private double m_B;
		private double m_Mn;
		private double m_Zn;

		#endregion

		#region Helper Columns

		/// <summary>
		/// True for objects created in code. Mapper resets it to false once every column has been
		/// assigned.
		/// </summary>
		private bool m_isDirty = true;

		/// <summary>
		/// Random per instance. It survives mapping when the record's ID text cannot be parsed.
		/// </summary>
		private System.Guid m_ID = System.Guid.NewGuid();
		private string m_Name = "";

		#endregion

		#region Constructor(s)
		
		public MiscData_SnapFertilizer() {
			
		}

		#endregion

		#region Public Properties

		public bool IsDirty {
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}


		/// <summary>
		/// Round-trips the Guid through its string form, which gives back the same value, then
		/// marks the object dirty.
		/// </summary>
		public System.Guid ID {
			get { return m_ID; }
			set {
				string validString = value.ToString();
				m_ID = System.Guid.Parse(validString);
				IsDirty = true;
			}
		}


		/// <summary>
		/// Null becomes an empty string, so Name never returns null.
		/// </summary>
		public string Name {
			get { return m_Name; }
			set {
				string validString = value ?? "";
				m_Name = validString;
				IsDirty = true;
			}
		}


		public bool IsSolid {
			get { return m_IsSolid; }
			set {
				m_IsSolid = value;
				IsDirty = true;
			}
		}


		public double Density {
			get { return m_Density; }
			set {
				m_Density = value;
				IsDirty = true;
			}
		}


		/// <summary>
		/// The nutrient setters keep any double, including negatives, and mark the object dirty.
		/// </summary>
		public double N {
			get { return m_N; }
			set {
				m_N = value;
				IsDirty = true;
			}
		}


		public double P2O5 {
			get { return m_P2O5; }
			set {
				m_P2O5 = value;
				IsDirty = true;
			}
		}


		public double K2O {
			get { return m_K2O; }
			set {
				m_K2O = value;
				IsDirty = true;
			}
		}


		public double S {
			get { return m_S; }
			set {
				m_S = value;
				IsDirty = true;
			}
		}


		public double Mg {
			get { return m_Mg; }
			set {
				m_Mg = value;
				IsDirty = true;
			}
		}


		public double Ca {
			get { return m_Ca; }
			set {
				m_Ca = value;
				IsDirty = true;
			}
		}


		public double B {
			get { return m_B; }
			set {
				m_B = value;
				IsDirty = true;
			}
		}


		public double Mn {
			get { return m_Mn; }
			set {
				m_Mn = value;
				IsDirty = true;
			}
		}


		public double Zn {
			get { return m_Zn; }
			set {
				m_Zn = value;
				IsDirty = true;
			}
		}


		#endregion
		
		#region Public Methods

		/// <summary>
		/// Swaps a null Name for an empty one through the setter, which also sets IsDirty.
		/// </summary>
		public void Validate() {
			if (Name == null) Name = "";
		}
		#endregion
		
		#region Overrides from Object Base

		/// <summary>
		/// Only an object of exactly this runtime type can match. ID, Name and all eleven numeric
		/// and flag values must then be equal. A NaN in any double never equals itself under ==.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj == null || GetType() != obj.GetType())
				return false;

			return this.ID == ((MiscData_SnapFertilizer)obj).ID &&
				this.Name == ((MiscData_SnapFertilizer)obj).Name &&
				this.IsSolid == ((MiscData_SnapFertilizer)obj).IsSolid &&
				this.Density == ((MiscData_SnapFertilizer)obj).Density &&
				this.N == ((MiscData_SnapFertilizer)obj).N &&
				this.P2O5 == ((MiscData_SnapFertilizer)obj).P2O5 &&
				this.K2O == ((MiscData_SnapFertilizer)obj).K2O &&
				this.S == ((MiscData_SnapFertilizer)obj).S &&
				this.Mg == ((MiscData_SnapFertilizer)obj).Mg &&
				this.Ca == ((MiscData_SnapFertilizer)obj).Ca &&
				this.B == ((MiscData_SnapFertilizer)obj).B &&
				this.Mn == ((MiscData_SnapFertilizer)obj).Mn &&
				this.Zn == ((MiscData_SnapFertilizer)obj).Zn;
		}

		/// <summary>
		/// Hashes ID only, which stays consistent with Equals because equal objects always share an
		/// ID.
		/// </summary>
		public override int GetHashCode() {
			return this.ID.GetHashCode();
		} // END - GetHashCode
		#endregion

		#region Reader/Mapper Classes

		/// <summary>
		/// Builds one object per IDataRecord. A column the record lacks throws in the indexer and
		/// is caught so that a default is used instead.
		/// </summary>
		private class Mapper : global::BasicDAL.Abstract.MapperBase<MiscData_SnapFertilizer> {
			protected override MiscData_SnapFertilizer Map(IDataRecord record) {
				try {
					MiscData_SnapFertilizer obj = new MiscData_SnapFertilizer();
					string tmpResult = null;
					System.Guid id = System.Guid.NewGuid();

					#region Table Columns

					try {
						// A missing ID column gives a new random Guid, so that row gets a
						// different ID on each read.
						tmpResult = record[nameof(obj.ID)].ToString();
					} catch {
						tmpResult = System.Guid.NewGuid().ToString();
					}
					// Short text, such as the empty text a DB null produces, is swapped for new
					// System.Guid() text. Unparsable text of 36 or more characters keeps the
					// constructor's random ID.
					if (tmpResult.Length < 36) tmpResult = new System.Guid().ToString();
					if (System.Guid.TryParse(tmpResult, out id)) obj.ID = id;

					try {
						tmpResult = record[nameof(obj.Name)].ToString();
					} catch {
						tmpResult = "";
					}
					obj.Name = tmpResult;

					try {
						tmpResult = record[nameof(obj.IsSolid)].ToString();
					} catch {
						tmpResult = false.ToString();
					}
					// Only "True"/"False" text converts; "1" throws here. An empty DB null reads as false.
					if (tmpResult == "") tmpResult = false.ToString();
					obj.IsSolid = System.Convert.ToBoolean(tmpResult);

					try {
						// The catch gives "0" for a missing column and the next line gives "0" for
						// a DB null. Both then parse to 0 under the current culture.
						tmpResult = record[nameof(obj.Density)].ToString();
					} catch {
						tmpResult = 0.0D.ToString();
					}
					if (tmpResult == "") tmpResult = "0";
					obj.Density = System.Convert.ToDouble(tmpResult);

					try {
						tmpResult = record[nameof(obj.N)].ToString();
					} catch {
						tmpResult = 0.0D.ToString();
					}
					if (tmpResult == "") tmpResult = "0";
					obj.N = System.Convert.ToDouble(tmpResult);

					try {
						tmpResult = record[nameof(obj.P2O5)].ToString();
					} catch {
						tmpResult = 0.0D.ToString();
					}
					if (tmpResult == "") tmpResult = "0";
					obj.P2O5 = System.Convert.ToDouble(tmpResult);

					try {
						tmpResult = record[nameof(obj.K2O)].ToString();
					} catch {
						tmpResult = 0.0D.ToString();
					}
					if (tmpResult == "") tmpResult = "0";
					obj.K2O = System.Convert.ToDouble(tmpResult);

					try {
						tmpResult = record[nameof(obj.S)].ToString();
					} catch {
						tmpResult = 0.0D.ToString();
					}
					if (tmpResult == "") tmpResult = "0";
					obj.S = System.Convert.ToDouble(tmpResult);

					try {
						tmpResult = record[nameof(obj.Mg)].ToString();
					} catch {
						tmpResult = 0.0D.ToString();
					}
					if (tmpResult == "") tmpResult = "0";
					obj.Mg = System.Convert.ToDouble(tmpResult);

					try {
						tmpResult = record[nameof(obj.Ca)].ToString();
					} catch {
						tmpResult = 0.0D.ToString();
					}
					if (tmpResult == "") tmpResult = "0";
					obj.Ca = System.Convert.ToDouble(tmpResult);

					try {
						tmpResult = record[nameof(obj.B)].ToString();
					} catch {
						tmpResult = 0.0D.ToString();
					}
					if (tmpResult == "") tmpResult = "0";
					obj.B = System.Convert.ToDouble(tmpResult);

					try {
						tmpResult = record[nameof(obj.Mn)].ToString();
					} catch {
						tmpResult = 0.0D.ToString();
					}
					if (tmpResult == "") tmpResult = "0";
					obj.Mn = System.Convert.ToDouble(tmpResult);

					try {
						tmpResult = record[nameof(obj.Zn)].ToString();
					} catch {
						tmpResult = 0.0D.ToString();
					}
					if (tmpResult == "") tmpResult = "0";
					obj.Zn = System.Convert.ToDouble(tmpResult);

					#endregion

					#region Helper Columns

					// Has to follow every assignment above, because each setter turned IsDirty
					// back on.
					obj.IsDirty = false;
					#endregion

					return obj;
				} catch {
					// Any conversion failure escapes unchanged, so a bad column fails the whole
					// row.
					throw;
				}
			}
		}


		/// <summary>
		/// Gives the base reader a new Mapper for each GetMapper call. The second constructor
		/// stores a connection string on the base class.
		/// </summary>
		public class Reader : SnapPlusReaderBase<MiscData_SnapFertilizer> {
			protected override global::BasicDAL.Abstract.MapperBase<MiscData_SnapFertilizer> GetMapper() {
				return new Mapper();
			}

			public Reader() {
			}

			public Reader(string connectionString) {
				base.ConnectionString = connectionString;
			}
		}

		#endregion

	} // END - class MiscData_SnapFertilizer

} // END - namespace SnapPlus.LookupDAL
