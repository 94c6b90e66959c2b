/*
 * Holds one soil test interpretation row, with text keys PKDemandLevel, SubsoilGroup, Symbol and
 * Value and an integer Low and High, and maps database records into it. Reader returns the private
 * Mapper, which reads each column by property name, defaults missing or null columns, and assigns
 * through the setters before clearing IsDirty. Every setter marks the object dirty. Equals
 * compares all fields, while GetHashCode uses ID alone.
 */
using BasicDAL;
using SnapPlus.Utility;
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace SnapPlus.LookupDAL {
	public class MiscData_SoilTestInterpretation : SnapPlusBase<MiscData_SoilTestInterpretation> {


		#region Table Columns

		private int m_Low;
		private int m_High;

		#endregion

		#region Helper Columns

		/// <summary>
		/// Initially true. Mapper sets it false after all columns are in place.
		/// </summary>
		private bool m_isDirty = true;

		private System.Guid m_ID = System.Guid.NewGuid();
		private string m_PKDemandLevel = "";
		private string m_SubsoilGroup = "";
		private string m_Symbol = "";
		private string m_Value = "";

		#endregion

		#region Constructor(s)
		
		public MiscData_SoilTestInterpretation() {
			
		}

		#endregion

		#region Public Properties

		public bool IsDirty {
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}


		/// <summary>
		/// Parsing the Guid's own text returns the same Guid, so this setter never throws. It also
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
		/// Stores "" for null, so the string properties never return null.
		/// </summary>
		public string PKDemandLevel {
			get { return m_PKDemandLevel; }
			set {
				string validString = value ?? "";
				m_PKDemandLevel = validString;
				IsDirty = true;
			}
		}


		public string SubsoilGroup {
			get { return m_SubsoilGroup; }
			set {
				string validString = value ?? "";
				m_SubsoilGroup = validString;
				IsDirty = true;
			}
		}


		public string Symbol {
			get { return m_Symbol; }
			set {
				string validString = value ?? "";
				m_Symbol = validString;
				IsDirty = true;
			}
		}


		public string Value {
			get { return m_Value; }
			set {
				string validString = value ?? "";
				m_Value = validString;
				IsDirty = true;
			}
		}


		/// <summary>
		/// No check ties Low to High; the setter takes any int.
		/// </summary>
		public int Low {
			get { return m_Low; }
			set {
				m_Low = value;
				IsDirty = true;
			}
		}


		public int High {
			get { return m_High; }
			set {
				m_High = value;
				IsDirty = true;
			}
		}


		#endregion
		
		#region Public Methods

		/// <summary>
		/// Each null string property is replaced with "" through its setter, which marks the object
		/// dirty.
		/// </summary>
		public void Validate() {
			if (PKDemandLevel == null) PKDemandLevel = "";
			if (SubsoilGroup == null) SubsoilGroup = "";
			if (Symbol == null) Symbol = "";
			if (Value == null) Value = "";
		}
		#endregion
		
		#region Overrides from Object Base

		/// <summary>
		/// Exact runtime type match first, then ID and every column must be equal.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj == null || GetType() != obj.GetType())
				return false;

			return this.ID == ((MiscData_SoilTestInterpretation)obj).ID &&
				this.PKDemandLevel == ((MiscData_SoilTestInterpretation)obj).PKDemandLevel &&
				this.SubsoilGroup == ((MiscData_SoilTestInterpretation)obj).SubsoilGroup &&
				this.Symbol == ((MiscData_SoilTestInterpretation)obj).Symbol &&
				this.Value == ((MiscData_SoilTestInterpretation)obj).Value &&
				this.Low == ((MiscData_SoilTestInterpretation)obj).Low &&
				this.High == ((MiscData_SoilTestInterpretation)obj).High;
		}

		/// <summary>
		/// ID only. Equal objects share an ID, so they hash alike.
		/// </summary>
		public override int GetHashCode() {
			return this.ID.GetHashCode();
		} // END - GetHashCode
		#endregion

		#region Reader/Mapper Classes

		private class Mapper : global::BasicDAL.Abstract.MapperBase<MiscData_SoilTestInterpretation> {
			protected override MiscData_SoilTestInterpretation Map(IDataRecord record) {
				try {
					MiscData_SoilTestInterpretation obj = new MiscData_SoilTestInterpretation();
					string tmpResult = null;
					System.Guid id = System.Guid.NewGuid();

					#region Table Columns

					// A missing ID column yields a random Guid. A DB null yields "", which the
					// length check below replaces.
					try {
						tmpResult = record[nameof(obj.ID)].ToString();
					} catch {
						tmpResult = System.Guid.NewGuid().ToString();
					}
					// Under 36 characters becomes new System.Guid() text. Longer text that fails
					// TryParse leaves the constructor's random ID.
					if (tmpResult.Length < 36) tmpResult = new System.Guid().ToString();
					if (System.Guid.TryParse(tmpResult, out id)) obj.ID = id;

					try {
						tmpResult = record[nameof(obj.PKDemandLevel)].ToString();
					} catch {
						tmpResult = "";
					}
					obj.PKDemandLevel = tmpResult;

					try {
						tmpResult = record[nameof(obj.SubsoilGroup)].ToString();
					} catch {
						tmpResult = "";
					}
					obj.SubsoilGroup = tmpResult;

					try {
						tmpResult = record[nameof(obj.Symbol)].ToString();
					} catch {
						tmpResult = "";
					}
					obj.Symbol = tmpResult;

					try {
						tmpResult = record[nameof(obj.Value)].ToString();
					} catch {
						tmpResult = "";
					}
					obj.Value = tmpResult;

					try {
						// Missing gives "0", and a DB null's "" also becomes "0". Convert.ToInt32
						// accepts only whole-number text, so a stored value like "12.5" or "12.0"
						// throws FormatException.
						tmpResult = record[nameof(obj.Low)].ToString();
					} catch {
						tmpResult = 0.ToString();
					}
					if (tmpResult == "") tmpResult = "0";
					obj.Low = System.Convert.ToInt32(tmpResult);

					try {
						tmpResult = record[nameof(obj.High)].ToString();
					} catch {
						tmpResult = 0.ToString();
					}
					if (tmpResult == "") tmpResult = "0";
					obj.High = System.Convert.ToInt32(tmpResult);

					#endregion

					#region Helper Columns

					// Placed after every assignment, since each setter set IsDirty back to true.
					obj.IsDirty = false;
					#endregion

					return obj;
				} catch {
					// Rethrows any conversion error, so the row is not returned at all.
					throw;
				}
			}
		}


		/// <summary>
		/// Supplies a new Mapper to the base reader. The string constructor sets the base
		/// connection string.
		/// </summary>
		public class Reader : SnapPlusReaderBase<MiscData_SoilTestInterpretation> {
			protected override global::BasicDAL.Abstract.MapperBase<MiscData_SoilTestInterpretation> GetMapper() {
				return new Mapper();
			}

			public Reader() {
			}

			public Reader(string connectionString) {
				base.ConnectionString = connectionString;
			}
		}

		#endregion

	} // END - class MiscData_SoilTestInterpretation

} // END - namespace SnapPlus.LookupDAL
