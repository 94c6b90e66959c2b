/*
 * Holds one stratification factor row, keyed by Subsoil and TillageCode with a double sFactor, and
 * builds it from database records. Reader hands the private Mapper to its base class, and
 * Mapper.Map reads each column by property name with defaults for missing or null values, then
 * clears IsDirty. Setters mark the object dirty, and Equals compares all four values while hashing
 * uses ID.
 */
using BasicDAL;
using SnapPlus.Utility;
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace SnapPlus.LookupDAL {
	public class NutBal_StratFactor : SnapPlusBase<NutBal_StratFactor> {


		#region Table Columns

		private double m_sFactor;

		#endregion

		#region Helper Columns

		/// <summary>
		/// True until Mapper clears it after the last assignment.
		/// </summary>
		private bool m_isDirty = true;

		private System.Guid m_ID = System.Guid.NewGuid();
		private string m_Subsoil = "";
		private string m_TillageCode = "";

		#endregion

		#region Constructor(s)
		
		public NutBal_StratFactor() {
			
		}

		#endregion

		#region Public Properties

		public bool IsDirty {
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}


		/// <summary>
		/// The string round-trip returns the same Guid. The object is then marked dirty.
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
		/// Null is stored as "" here and in TillageCode.
		/// </summary>
		public string Subsoil {
			get { return m_Subsoil; }
			set {
				string validString = value ?? "";
				m_Subsoil = validString;
				IsDirty = true;
			}
		}


		public string TillageCode {
			get { return m_TillageCode; }
			set {
				string validString = value ?? "";
				m_TillageCode = validString;
				IsDirty = true;
			}
		}


		public double sFactor {
			get { return m_sFactor; }
			set {
				m_sFactor = value;
				IsDirty = true;
			}
		}


		#endregion
		
		#region Public Methods

		/// <summary>
		/// Resets null strings to "" through the setters, which marks the object dirty.
		/// </summary>
		public void Validate() {
			if (Subsoil == null) Subsoil = "";
			if (TillageCode == null) TillageCode = "";
		}
		#endregion
		
		#region Overrides from Object Base

		/// <summary>
		/// Same exact runtime type, then ID, both strings and sFactor must match. sFactor is
		/// compared with ==.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj == null || GetType() != obj.GetType())
				return false;

			return this.ID == ((NutBal_StratFactor)obj).ID &&
				this.Subsoil == ((NutBal_StratFactor)obj).Subsoil &&
				this.TillageCode == ((NutBal_StratFactor)obj).TillageCode &&
				this.sFactor == ((NutBal_StratFactor)obj).sFactor;
		}

		/// <summary>
		/// Built from ID alone, so equal objects always hash alike.
		/// </summary>
		public override int GetHashCode() {
			return this.ID.GetHashCode();
		} // END - GetHashCode
		#endregion

		#region Reader/Mapper Classes

		private class Mapper : global::BasicDAL.Abstract.MapperBase<NutBal_StratFactor> {
			protected override NutBal_StratFactor Map(IDataRecord record) {
				try {
					NutBal_StratFactor obj = new NutBal_StratFactor();
					string tmpResult = null;
					System.Guid id = System.Guid.NewGuid();

					#region Table Columns

					// A missing column gives a random Guid. A DB null gives "", which is caught by
					// the length check.
					try {
						tmpResult = record[nameof(obj.ID)].ToString();
					} catch {
						tmpResult = System.Guid.NewGuid().ToString();
					}
					// Under 36 characters becomes new System.Guid() text. An unparsable longer
					// string keeps the constructor's random ID.
					if (tmpResult.Length < 36) tmpResult = new System.Guid().ToString();
					if (System.Guid.TryParse(tmpResult, out id)) obj.ID = id;

					try {
						tmpResult = record[nameof(obj.Subsoil)].ToString();
					} catch {
						tmpResult = "";
					}
					obj.Subsoil = tmpResult;

					try {
						tmpResult = record[nameof(obj.TillageCode)].ToString();
					} catch {
						tmpResult = "";
					}
					obj.TillageCode = tmpResult;

					try {
						tmpResult = record[nameof(obj.sFactor)].ToString();
					} catch {
						tmpResult = 0.0D.ToString();
					}
					if (tmpResult == "") tmpResult = "0";
					obj.sFactor = System.Convert.ToDouble(tmpResult);

					#endregion

					#region Helper Columns

					// Last on purpose, since each setter above set IsDirty to true.
					obj.IsDirty = false;
					#endregion

					return obj;
				} catch {
					// A conversion failure propagates and no object is returned.
					throw;
				}
			}
		}


		/// <summary>
		/// Gives the base reader a new Mapper. The second constructor stores a connection string.
		/// </summary>
		public class Reader : SnapPlusReaderBase<NutBal_StratFactor> {
			protected override global::BasicDAL.Abstract.MapperBase<NutBal_StratFactor> GetMapper() {
				return new Mapper();
			}

			public Reader() {
			}

			public Reader(string connectionString) {
				base.ConnectionString = connectionString;
			}
		}

		#endregion

	} // END - class NutBal_StratFactor

} // END - namespace SnapPlus.LookupDAL
