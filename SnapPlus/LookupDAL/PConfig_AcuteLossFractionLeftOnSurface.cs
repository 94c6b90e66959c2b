/*
 * Holds one row of fractions left on the surface, keyed by Season, Source and Method with a double
 * Fraction, and builds it from database records. Reader gives the base reader the private Mapper.
 * Mapper.Map reads each column by the property name, defaults absent or null columns to "" or
 * zero, assigns through the setters and clears IsDirty last. No setter restricts Fraction to any
 * range. Equals compares ID and all four columns, and GetHashCode uses ID only.
 */
using BasicDAL;
using SnapPlus.Utility;
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace SnapPlus.LookupDAL {
	public class PConfig_AcuteLossFractionLeftOnSurface : SnapPlusBase<PConfig_AcuteLossFractionLeftOnSurface> {


		#region Table Columns

		private double m_Fraction;

		#endregion

		#region Helper Columns

		/// <summary>
		/// True for new objects. Mapper sets it false once the row is fully loaded.
		/// </summary>
		private bool m_isDirty = true;

		/// <summary>
		/// Random per instance. It is replaced only when the record's ID text parses.
		/// </summary>
		private System.Guid m_ID = System.Guid.NewGuid();
		private string m_Season = "";
		private string m_Source = "";
		private string m_Method = "";

		#endregion

		#region Constructor(s)
		
		public PConfig_AcuteLossFractionLeftOnSurface() {
			
		}

		#endregion

		#region Public Properties

		public bool IsDirty {
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}


		/// <summary>
		/// The Guid's own text parses back to the same Guid. The object is then marked dirty.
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
		/// Null becomes "", as in Source and Method, so none of these ever returns null.
		/// </summary>
		public string Season {
			get { return m_Season; }
			set {
				string validString = value ?? "";
				m_Season = validString;
				IsDirty = true;
			}
		}


		public string Source {
			get { return m_Source; }
			set {
				string validString = value ?? "";
				m_Source = validString;
				IsDirty = true;
			}
		}


		public string Method {
			get { return m_Method; }
			set {
				string validString = value ?? "";
				m_Method = validString;
				IsDirty = true;
			}
		}


		/// <summary>
		/// Any double is stored, including values outside 0 to 1 or NaN.
		/// </summary>
		public double Fraction {
			get { return m_Fraction; }
			set {
				m_Fraction = value;
				IsDirty = true;
			}
		}


		#endregion
		
		#region Public Methods

		/// <summary>
		/// Nulls in Season, Source or Method are replaced with "" through the setters, which sets
		/// IsDirty.
		/// </summary>
		public void Validate() {
			if (Season == null) Season = "";
			if (Source == null) Source = "";
			if (Method == null) Method = "";
		}
		#endregion
		
		#region Overrides from Object Base

		/// <summary>
		/// The type must match exactly. ID, Season, Source, Method and Fraction must all be equal,
		/// with Fraction compared by ==.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj == null || GetType() != obj.GetType())
				return false;

			return this.ID == ((PConfig_AcuteLossFractionLeftOnSurface)obj).ID &&
				this.Season == ((PConfig_AcuteLossFractionLeftOnSurface)obj).Season &&
				this.Source == ((PConfig_AcuteLossFractionLeftOnSurface)obj).Source &&
				this.Method == ((PConfig_AcuteLossFractionLeftOnSurface)obj).Method &&
				this.Fraction == ((PConfig_AcuteLossFractionLeftOnSurface)obj).Fraction;
		}

		/// <summary>
		/// Hashes ID only, so two equal objects always produce the same hash code.
		/// </summary>
		public override int GetHashCode() {
			return this.ID.GetHashCode();
		} // END - GetHashCode
		#endregion

		#region Reader/Mapper Classes

		private class Mapper : global::BasicDAL.Abstract.MapperBase<PConfig_AcuteLossFractionLeftOnSurface> {
			protected override PConfig_AcuteLossFractionLeftOnSurface Map(IDataRecord record) {
				try {
					PConfig_AcuteLossFractionLeftOnSurface obj = new PConfig_AcuteLossFractionLeftOnSurface();
					string tmpResult = null;
					System.Guid id = System.Guid.NewGuid();

					#region Table Columns

					// A missing ID column produces a random Guid, and a DB null produces "".
					try {
						tmpResult = record[nameof(obj.ID)].ToString();
					} catch {
						tmpResult = System.Guid.NewGuid().ToString();
					}
					// Short text becomes new System.Guid() text. Longer text that will not parse
					// keeps the constructor's random ID.
					if (tmpResult.Length < 36) tmpResult = new System.Guid().ToString();
					if (System.Guid.TryParse(tmpResult, out id)) obj.ID = id;

					try {
						tmpResult = record[nameof(obj.Season)].ToString();
					} catch {
						tmpResult = "";
					}
					obj.Season = tmpResult;

					try {
						tmpResult = record[nameof(obj.Source)].ToString();
					} catch {
						tmpResult = "";
					}
					obj.Source = tmpResult;

					try {
						tmpResult = record[nameof(obj.Method)].ToString();
					} catch {
						tmpResult = "";
					}
					obj.Method = tmpResult;

					try {
						tmpResult = record[nameof(obj.Fraction)].ToString();
					} catch {
						tmpResult = 0.0D.ToString();
					}
					if (tmpResult == "") tmpResult = "0";
					obj.Fraction = System.Convert.ToDouble(tmpResult);

					#endregion

					#region Helper Columns

					// Comes after every assignment, because each setter set IsDirty to true.
					obj.IsDirty = false;
					#endregion

					return obj;
				} catch {
					// Rethrows as is, so one failed conversion means no object for that record.
					throw;
				}
			}
		}


		/// <summary>
		/// Returns a new Mapper to the base reader. The string constructor stores the connection
		/// string on the base class.
		/// </summary>
		public class Reader : SnapPlusReaderBase<PConfig_AcuteLossFractionLeftOnSurface> {
			protected override global::BasicDAL.Abstract.MapperBase<PConfig_AcuteLossFractionLeftOnSurface> GetMapper() {
				return new Mapper();
			}

			public Reader() {
			}

			public Reader(string connectionString) {
				base.ConnectionString = connectionString;
			}
		}

		#endregion

	} // END - class PConfig_AcuteLossFractionLeftOnSurface

} // END - namespace SnapPlus.LookupDAL
