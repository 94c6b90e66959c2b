/*
 * Holds one subsoil fertility group factor row, with text keys FactorGroup and
 * SubsoilFertilityGroup and a double Factor, and maps database records into it. A Reader supplies
 * the private Mapper, which reads each column by its property name. Missing columns and DB nulls
 * become defaults before the values go through the setters. Because every setter sets IsDirty,
 * Mapper clears it at the very end. Equality checks every value; the hash uses only ID.
 */
using BasicDAL;
using SnapPlus.Utility;
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace SnapPlus.LookupDAL {
	public class NutBal_SubsoilFertilityGroupFactors : SnapPlusBase<NutBal_SubsoilFertilityGroupFactors> {


		#region Table Columns

		private double m_Factor;

		#endregion

		#region Helper Columns

		/// <summary>
		/// Stays true for objects built in code. Mapper lowers it after filling every column.
		/// </summary>
		private bool m_isDirty = true;

		private System.Guid m_ID = System.Guid.NewGuid();
		private string m_FactorGroup = "";
		private string m_SubsoilFertilityGroup = "";

		#endregion

		#region Constructor(s)
		
		public NutBal_SubsoilFertilityGroupFactors() {
			
		}

		#endregion

		#region Public Properties

		public bool IsDirty {
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}


		/// <summary>
		/// Formatting and reparsing the Guid gives the same value back. The setter also marks the
		/// object dirty.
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
		/// A null value is kept as "", so this and SubsoilFertilityGroup never return null.
		/// </summary>
		public string FactorGroup {
			get { return m_FactorGroup; }
			set {
				string validString = value ?? "";
				m_FactorGroup = validString;
				IsDirty = true;
			}
		}


		public string SubsoilFertilityGroup {
			get { return m_SubsoilFertilityGroup; }
			set {
				string validString = value ?? "";
				m_SubsoilFertilityGroup = validString;
				IsDirty = true;
			}
		}


		public double Factor {
			get { return m_Factor; }
			set {
				m_Factor = value;
				IsDirty = true;
			}
		}


		#endregion
		
		#region Public Methods

		/// <summary>
		/// Null string properties are reset to "" through their setters, which also sets IsDirty.
		/// </summary>
		public void Validate() {
			if (FactorGroup == null) FactorGroup = "";
			if (SubsoilFertilityGroup == null) SubsoilFertilityGroup = "";
		}
		#endregion
		
		#region Overrides from Object Base

		/// <summary>
		/// Only objects of exactly this type with equal ID, both group strings and the same Factor
		/// compare equal.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj == null || GetType() != obj.GetType())
				return false;

			return this.ID == ((NutBal_SubsoilFertilityGroupFactors)obj).ID &&
				this.FactorGroup == ((NutBal_SubsoilFertilityGroupFactors)obj).FactorGroup &&
				this.SubsoilFertilityGroup == ((NutBal_SubsoilFertilityGroupFactors)obj).SubsoilFertilityGroup &&
				this.Factor == ((NutBal_SubsoilFertilityGroupFactors)obj).Factor;
		}

		/// <summary>
		/// ID alone feeds the hash, which agrees with Equals since equal objects share an ID.
		/// </summary>
		public override int GetHashCode() {
			return this.ID.GetHashCode();
		} // END - GetHashCode
		#endregion

		#region Reader/Mapper Classes

		private class Mapper : global::BasicDAL.Abstract.MapperBase<NutBal_SubsoilFertilityGroupFactors> {
			protected override NutBal_SubsoilFertilityGroupFactors Map(IDataRecord record) {
				try {
					NutBal_SubsoilFertilityGroupFactors obj = new NutBal_SubsoilFertilityGroupFactors();
					string tmpResult = null;
					System.Guid id = System.Guid.NewGuid();

					#region Table Columns

					// If the column is absent the indexer throws and a random Guid is used. A DB
					// null produces "".
					try {
						tmpResult = record[nameof(obj.ID)].ToString();
					} catch {
						tmpResult = System.Guid.NewGuid().ToString();
					}
					// Text shorter than 36 characters becomes new System.Guid() text. Unparsable
					// longer text leaves the constructor's random ID, so that row's ID changes on
					// every read.
					if (tmpResult.Length < 36) tmpResult = new System.Guid().ToString();
					if (System.Guid.TryParse(tmpResult, out id)) obj.ID = id;

					try {
						tmpResult = record[nameof(obj.FactorGroup)].ToString();
					} catch {
						tmpResult = "";
					}
					obj.FactorGroup = tmpResult;

					try {
						tmpResult = record[nameof(obj.SubsoilFertilityGroup)].ToString();
					} catch {
						tmpResult = "";
					}
					obj.SubsoilFertilityGroup = tmpResult;

					try {
						// An absent column and a DB null both end up as "0". Text such as "x"
						// throws FormatException.
						tmpResult = record[nameof(obj.Factor)].ToString();
					} catch {
						tmpResult = 0.0D.ToString();
					}
					if (tmpResult == "") tmpResult = "0";
					obj.Factor = System.Convert.ToDouble(tmpResult);

					#endregion

					#region Helper Columns

					// Must follow the assignments, because each setter set IsDirty to true.
					obj.IsDirty = false;
					#endregion

					return obj;
				} catch {
					// Passes any conversion error on, so a bad row is not mapped.
					throw;
				}
			}
		}


		/// <summary>
		/// Hands a new Mapper to the base reader. The second constructor sets the base connection
		/// string.
		/// </summary>
		public class Reader : SnapPlusReaderBase<NutBal_SubsoilFertilityGroupFactors> {
			protected override global::BasicDAL.Abstract.MapperBase<NutBal_SubsoilFertilityGroupFactors> GetMapper() {
				return new Mapper();
			}

			public Reader() {
			}

			public Reader(string connectionString) {
				base.ConnectionString = connectionString;
			}
		}

		#endregion

	} // END - class NutBal_SubsoilFertilityGroupFactors

} // END - namespace SnapPlus.LookupDAL
