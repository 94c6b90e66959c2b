/*
 * Holds one year of a rotation, with RotCrop, RotYieldGoal, RotTillage and RotIrrigated, and
 * builds instances from data records. The nested Reader gives the base reader a new Mapper. Map
 * reads each column by name, uses an empty string, zero or false for a missing or null column,
 * converts the text to the field's type and then clears IsDirty. Setters store null as an empty
 * string and mark the object dirty, so a mapped object is clean until its next assignment.
 * Equality and hashing use the six data fields and ignore IsDirty.
 */
using System;
using System.Data;
using BasicDAL.Abstract;


namespace SnapPlus.SnapPlusV1DAL
{
	/// <summary>
	/// SnapRotationData
	/// </summary>
	public class SnapRotationData : SnapPlusBase<SnapRotationData>
	{
		#region Private Fields
		/// <summary>
		/// True from construction, so only objects that came out of Map, or whose flag a caller
		/// resets, count as unchanged.
		/// </summary>
		private bool m_isDirty = true;
		private string m_RotationID = "";
		private int m_RotYear;
		private string m_RotCrop = "";
		private string m_RotYieldGoal = "";
		private string m_RotTillage = "";
		private bool m_RotIrrigated;
		#endregion
		#region Public Properties
		public bool IsDirty {
			get {
				return this.m_isDirty;
			}
			set {
				this.m_isDirty = value;
			}
		}
		/// <summary>
		/// Null becomes an empty string here, so GetHashCode can call GetHashCode on every string
		/// field without a null check.
		/// </summary>
		public string RotationID {
			get {
				return this.m_RotationID;
			}
			set {
				if (value == null) {
					value = "";
				}
				this.m_RotationID = value;
				this.IsDirty = true;
			}
		}
		public int RotYear {
			get {
				return this.m_RotYear;
			}
			set {
				this.m_RotYear = value;
				this.IsDirty = true;
			}
		}
		public string RotCrop {
			get {
				return this.m_RotCrop;
			}
			set {
				if (value == null) {
					value = "";
				}
				this.m_RotCrop = value;
				this.IsDirty = true;
			}
		}
		/// <summary>
		/// Kept as text, so Map copies the column value as it is and no numeric conversion of it
		/// can fail.
		/// </summary>
		public string RotYieldGoal {
			get {
				return this.m_RotYieldGoal;
			}
			set {
				if (value == null) {
					value = "";
				}
				this.m_RotYieldGoal = value;
				this.IsDirty = true;
			}
		}
		public string RotTillage {
			get {
				return this.m_RotTillage;
			}
			set {
				if (value == null) {
					value = "";
				}
				this.m_RotTillage = value;
				this.IsDirty = true;
			}
		}
		public bool RotIrrigated {
			get {
				return this.m_RotIrrigated;
			}
			set {
				this.m_RotIrrigated = value;
				this.IsDirty = true;
			}
		}
		#endregion
		#region Constructor(s)
		public SnapRotationData() {
		}
		#endregion
		#region Validation
		/// <summary>
		/// Only the four string properties are checked; RotYear and RotIrrigated cannot be null.
		/// Any replacement also marks the object dirty.
		/// </summary>
		public void Validate() {
			if (this.RotationID == null) {
				this.RotationID = "";
			}
			if (this.RotCrop == null) {
				this.RotCrop = "";
			}
			if (this.RotYieldGoal == null) {
				this.RotYieldGoal = "";
			}
			if (this.RotTillage == null) {
				this.RotTillage = "";
			}
		}
		#endregion
		#region Equality
		/// <summary>
		/// Requires the exact runtime type; strings compare by content, and the year and irrigation
		/// flag compare by value.
		/// </summary>
		public override bool Equals(object obj) {
			if ((obj == null) || (this.GetType() != obj.GetType())) {
				return false;
			}
			return ((this.RotationID == ((SnapRotationData)(obj)).RotationID) && ((this.RotYear == ((SnapRotationData)(obj)).RotYear) && ((this.RotCrop == ((SnapRotationData)(obj)).RotCrop) && ((this.RotYieldGoal == ((SnapRotationData)(obj)).RotYieldGoal) && ((this.RotTillage == ((SnapRotationData)(obj)).RotTillage) && (this.RotIrrigated == ((SnapRotationData)(obj)).RotIrrigated))))));
		}

		/// <summary>
		/// XOR of the field hashes, so equal objects hash alike, but equal values cancel: RotCrop
		/// and RotTillage both "X" hash the same as both empty. Changing any property changes the
		/// hash.
		/// </summary>
		public override int GetHashCode() {
			return (0 ^ this.RotationID.GetHashCode() ^ this.RotYear.GetHashCode() ^ this.RotCrop.GetHashCode() ^ this.RotYieldGoal.GetHashCode() ^ this.RotTillage.GetHashCode() ^ this.RotIrrigated.GetHashCode());
		}
		#endregion

		#region Mapper
		private class Mapper : global::BasicDAL.Abstract.MapperBase<SnapRotationData>	{
			
			/// <summary>
			/// A missing column gets a default in its own try block; a value that will not convert,
			/// such as "abc" for RotYear, throws and is rethrown unchanged by the outer catch.
			/// </summary>
			protected override SnapRotationData Map(IDataRecord record)	{
				try {
					SnapRotationData _aSnapRotationData = new SnapRotationData();
					string strValue = null;

					try { strValue = record["RotationID"].ToString(); } catch { strValue = ""; }
					_aSnapRotationData.RotationID = strValue;

					// Falls back to year zero when the column is missing or holds DBNull.
					try { strValue = record["RotYear"].ToString(); } catch { strValue = ((Int32)(0)).ToString(); }
					if (strValue == "") {
						strValue = "0";
					}
					_aSnapRotationData.RotYear = Convert.ToInt32(strValue);

					// Missing or null crop values become empty strings, the same as RotationID.
					try { strValue = record["RotCrop"].ToString(); } catch { strValue = ""; }
					_aSnapRotationData.RotCrop = strValue;

					try { strValue = record["RotYieldGoal"].ToString(); } catch { strValue = ""; }
					_aSnapRotationData.RotYieldGoal = strValue;

					try { strValue = record["RotTillage"].ToString(); } catch { strValue = ""; }
					_aSnapRotationData.RotTillage = strValue;

					// A DBNull value gives an empty string, which reads as false; a numeric text
					// such as "1" is rejected by Convert.ToBoolean, since only "True" or "False" parse.
					try { strValue = record["RotIrrigated"].ToString(); } catch { strValue = ((Boolean)(false)).ToString(); }
					if (strValue == "") {
						strValue = false.ToString();
					}
					_aSnapRotationData.RotIrrigated = Convert.ToBoolean(strValue);

					// Has to run last, since every setter call above set the flag to true.
					_aSnapRotationData.IsDirty = false;

					return _aSnapRotationData;
				} catch {throw;}
			}
		}
		#endregion
		#region Reader
		public class Reader : SnapPlusReaderBase<SnapRotationData>	{
			/// <summary>
			/// Creates the private Mapper for the base reader; nothing else in this file creates
			/// one.
			/// </summary>
			protected override MapperBase<SnapRotationData> GetMapper()	{ return new SnapRotationData.Mapper(); }
			public Reader() {}
			/// <summary>
			/// Stores the connection string in the base ConnectionString; the parameterless
			/// constructor leaves it to the base class.
			/// </summary>
			public Reader(string connectionString) { this.ConnectionString = connectionString;}
		}
		#endregion
	}
}
