/*
 * Holds one manure production lookup row (an ID, animal text fields, weight, rates and factor
 * values) and builds it from database records. A caller creates a Reader, whose GetMapper returns
 * the private Mapper. Mapper.Map reads each column by the matching property name and substitutes a
 * default when the column is missing or null. It assigns every value through the public setters
 * and clears IsDirty at the end. Because every setter marks the object dirty, a freshly mapped row
 * starts clean and any later change flips it back. Equals compares every value, while GetHashCode
 * uses only ID.
 */
using BasicDAL;
using SnapPlus.Utility;
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace SnapPlus.LookupDAL {
	public class MiscData_ManureProduction : SnapPlusBase<MiscData_ManureProduction> {


		#region Table Columns

		private double m_DilutionFactor;
		private double m_Weight;
		private double m_EqFactor;
		private double m_EqFactorFederal;
		private bool m_IsSolid;
		private double m_Rate;
		private double m_MWPSRate;

		#endregion

		#region Helper Columns

		/// <summary>
		/// Starts true, so an object built in code counts as changed until something clears it.
		/// Mapper clears it only after the last column has been assigned.
		/// </summary>
		private bool m_isDirty = true;

		/// <summary>
		/// Each new object gets a random ID. Mapper leaves this ID in place when the record's ID
		/// text does not parse.
		/// </summary>
		private System.Guid m_ID = System.Guid.NewGuid();
		private string m_AnimalGroup = "";
		private string m_AnimalName = "";
		private string m_AnimalLabel = "";
		private string m_WeightUnits = "";
		private string m_RateUnits = "";

		#endregion

		#region Constructor(s)
		
		public MiscData_ManureProduction() {
			
		}

		#endregion

		#region Public Properties

		public bool IsDirty {
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}


		/// <summary>
		/// Formats the Guid and parses the text back, which yields the same value. It then marks
		/// the object dirty like every other setter.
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
		/// Like each string setter here, stores an empty string in place of null, so these
		/// properties never return null.
		/// </summary>
		public string AnimalGroup {
			get { return m_AnimalGroup; }
			set {
				string validString = value ?? "";
				m_AnimalGroup = validString;
				IsDirty = true;
			}
		}


		/// <summary>
		/// Numeric setters store the value as given, with no range check, and mark the object
		/// dirty.
		/// </summary>
		public double DilutionFactor {
			get { return m_DilutionFactor; }
			set {
				m_DilutionFactor = value;
				IsDirty = true;
			}
		}


		public string AnimalName {
			get { return m_AnimalName; }
			set {
				string validString = value ?? "";
				m_AnimalName = validString;
				IsDirty = true;
			}
		}


		public string AnimalLabel {
			get { return m_AnimalLabel; }
			set {
				string validString = value ?? "";
				m_AnimalLabel = validString;
				IsDirty = true;
			}
		}


		public double Weight {
			get { return m_Weight; }
			set {
				m_Weight = value;
				IsDirty = true;
			}
		}


		public string WeightUnits {
			get { return m_WeightUnits; }
			set {
				string validString = value ?? "";
				m_WeightUnits = validString;
				IsDirty = true;
			}
		}


		public double EqFactor {
			get { return m_EqFactor; }
			set {
				m_EqFactor = value;
				IsDirty = true;
			}
		}


		public double EqFactorFederal {
			get { return m_EqFactorFederal; }
			set {
				m_EqFactorFederal = value;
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


		public string RateUnits {
			get { return m_RateUnits; }
			set {
				string validString = value ?? "";
				m_RateUnits = validString;
				IsDirty = true;
			}
		}


		public double Rate {
			get { return m_Rate; }
			set {
				m_Rate = value;
				IsDirty = true;
			}
		}


		public double MWPSRate {
			get { return m_MWPSRate; }
			set {
				m_MWPSRate = value;
				IsDirty = true;
			}
		}


		#endregion
		
		#region Public Methods

		/// <summary>
		/// Replaces any null string property with an empty one. Each replacement goes through a
		/// setter and so marks the object dirty.
		/// </summary>
		public void Validate() {
			if (AnimalGroup == null) AnimalGroup = "";
			if (AnimalName == null) AnimalName = "";
			if (AnimalLabel == null) AnimalLabel = "";
			if (WeightUnits == null) WeightUnits = "";
			if (RateUnits == null) RateUnits = "";
		}
		#endregion
		
		#region Overrides from Object Base

		/// <summary>
		/// Requires the exact same runtime type, so a derived instance never equals a base one. It
		/// then compares ID and every column. Doubles are compared with ==, so a NaN in any numeric
		/// column makes an object unequal even to itself.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj == null || GetType() != obj.GetType())
				return false;

			return this.ID == ((MiscData_ManureProduction)obj).ID &&
				this.AnimalGroup == ((MiscData_ManureProduction)obj).AnimalGroup &&
				this.DilutionFactor == ((MiscData_ManureProduction)obj).DilutionFactor &&
				this.AnimalName == ((MiscData_ManureProduction)obj).AnimalName &&
				this.AnimalLabel == ((MiscData_ManureProduction)obj).AnimalLabel &&
				this.Weight == ((MiscData_ManureProduction)obj).Weight &&
				this.WeightUnits == ((MiscData_ManureProduction)obj).WeightUnits &&
				this.EqFactor == ((MiscData_ManureProduction)obj).EqFactor &&
				this.EqFactorFederal == ((MiscData_ManureProduction)obj).EqFactorFederal &&
				this.IsSolid == ((MiscData_ManureProduction)obj).IsSolid &&
				this.RateUnits == ((MiscData_ManureProduction)obj).RateUnits &&
				this.Rate == ((MiscData_ManureProduction)obj).Rate &&
				this.MWPSRate == ((MiscData_ManureProduction)obj).MWPSRate;
		}

		/// <summary>
		/// Uses ID alone. Objects that are Equal share an ID and so share a hash code; objects with
		/// the same ID but different columns simply collide.
		/// </summary>
		public override int GetHashCode() {
			return this.ID.GetHashCode();
		} // END - GetHashCode
		#endregion

		#region Reader/Mapper Classes

		/// <summary>
		/// Turns one IDataRecord into an object. When the record lacks a column, the indexer
		/// throws, and each small try turns that into a default value.
		/// </summary>
		private class Mapper : global::BasicDAL.Abstract.MapperBase<MiscData_ManureProduction> {
			protected override MiscData_ManureProduction Map(IDataRecord record) {
				try {
					MiscData_ManureProduction obj = new MiscData_ManureProduction();
					string tmpResult = null;
					System.Guid id = System.Guid.NewGuid();

					#region Table Columns

					try {
						// A missing column falls back to a fresh random Guid. A DB null comes
						// through as empty text via DBNull's ToString.
						tmpResult = record[nameof(obj.ID)].ToString();
					} catch {
						tmpResult = System.Guid.NewGuid().ToString();
					}
					// Text under 36 characters, such as a DB null's empty text, is replaced with
					// the text of new System.Guid(). Text that is long enough but still fails
					// TryParse keeps the constructor's random ID. In that case, or when the column
					// is missing, the same row read twice gives two objects that are not Equal.
					if (tmpResult.Length < 36) tmpResult = new System.Guid().ToString();
					if (System.Guid.TryParse(tmpResult, out id)) obj.ID = id;

					try {
						tmpResult = record[nameof(obj.AnimalGroup)].ToString();
					} catch {
						tmpResult = "";
					}
					obj.AnimalGroup = tmpResult;

					try {
						tmpResult = record[nameof(obj.DilutionFactor)].ToString();
					} catch {
						tmpResult = 0.0D.ToString();
					}
					if (tmpResult == "") tmpResult = "0";
					obj.DilutionFactor = System.Convert.ToDouble(tmpResult);

					try {
						tmpResult = record[nameof(obj.AnimalName)].ToString();
					} catch {
						tmpResult = "";
					}
					obj.AnimalName = tmpResult;

					try {
						tmpResult = record[nameof(obj.AnimalLabel)].ToString();
					} catch {
						tmpResult = "";
					}
					obj.AnimalLabel = tmpResult;

					try {
						tmpResult = record[nameof(obj.Weight)].ToString();
					} catch {
						tmpResult = 0.0D.ToString();
					}
					if (tmpResult == "") tmpResult = "0";
					obj.Weight = System.Convert.ToDouble(tmpResult);

					try {
						tmpResult = record[nameof(obj.WeightUnits)].ToString();
					} catch {
						tmpResult = "";
					}
					obj.WeightUnits = tmpResult;

					try {
						tmpResult = record[nameof(obj.EqFactor)].ToString();
					} catch {
						tmpResult = 0.0D.ToString();
					}
					if (tmpResult == "") tmpResult = "0";
					// Same numeric pattern as DilutionFactor. Text that is not a number, such as
					// "abc", throws FormatException, which the outer catch passes on.
					obj.EqFactor = System.Convert.ToDouble(tmpResult);

					try {
						tmpResult = record[nameof(obj.EqFactorFederal)].ToString();
					} catch {
						tmpResult = 0.0D.ToString();
					}
					if (tmpResult == "") tmpResult = "0";
					obj.EqFactorFederal = System.Convert.ToDouble(tmpResult);

					try {
						tmpResult = record[nameof(obj.IsSolid)].ToString();
					} catch {
						tmpResult = false.ToString();
					}
					// Convert.ToBoolean accepts only "True"/"False" (any case). A numeric column
					// value such as "1" throws. An empty string from a DB null is read as false,
					// like the empty check used on the numeric columns.
					if (tmpResult == "") tmpResult = false.ToString();
					obj.IsSolid = System.Convert.ToBoolean(tmpResult);

					try {
						tmpResult = record[nameof(obj.RateUnits)].ToString();
					} catch {
						tmpResult = "";
					}
					obj.RateUnits = tmpResult;

					try {
						tmpResult = record[nameof(obj.Rate)].ToString();
					} catch {
						tmpResult = 0.0D.ToString();
					}
					if (tmpResult == "") tmpResult = "0";
					obj.Rate = System.Convert.ToDouble(tmpResult);

					try {
						tmpResult = record[nameof(obj.MWPSRate)].ToString();
					} catch {
						tmpResult = 0.0D.ToString();
					}
					if (tmpResult == "") tmpResult = "0";
					obj.MWPSRate = System.Convert.ToDouble(tmpResult);

					#endregion

					#region Helper Columns

					// Must come last: every setter above set IsDirty to true, so clearing it any
					// earlier would be undone.
					obj.IsDirty = false;
					#endregion

					return obj;
				} catch {
					throw;
				}
			}
		}


		/// <summary>
		/// Public way to read these rows. It hands the base reader a new Mapper through GetMapper
		/// to turn records into objects.
		/// </summary>
		public class Reader : SnapPlusReaderBase<MiscData_ManureProduction> {
			protected override global::BasicDAL.Abstract.MapperBase<MiscData_ManureProduction> GetMapper() {
				return new Mapper();
			}

			public Reader() {
			}

			/// <summary>
			/// Stores the given connection string on the base reader. The parameterless constructor
			/// does not set it.
			/// </summary>
			public Reader(string connectionString) {
				base.ConnectionString = connectionString;
			}
		}

		#endregion

	} // END - class MiscData_ManureProduction

} // END - namespace SnapPlus.LookupDAL
