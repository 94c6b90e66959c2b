/*
 * Holds one row of per-year application settings for a rotation and builds instances from data
 * records. The nested Reader gives the base reader a new Mapper. Map reads each column by name,
 * uses an empty string or zero when a column is missing or null, converts the text to the field's
 * type and then clears IsDirty. Every setter stores null as an empty string and marks the object
 * dirty, so a freshly mapped object stays clean until its next assignment, even one that repeats
 * the same value. Equality and hashing use all nine data fields but ignore IsDirty.
 */
using System;
using System.Data;
using BasicDAL.Abstract;


namespace SnapPlus.SnapPlusV1DAL
{
	/// <summary>
	/// SnapRotationApps
	/// </summary>
	public class SnapRotationApps : SnapPlusBase<SnapRotationApps>
	{
		#region Private Fields
		/// <summary>
		/// Starts true so a newly constructed object counts as unsaved; within this file only Map
		/// sets it back to false.
		/// </summary>
		private bool m_isDirty = true;
		private string m_RotationID = "";
		private int m_RotYear;
		private string m_RotAppID = "";
		private string m_RotAppClass = "";
		private string m_RotAppType = "";
		private string m_RotAppHint = "";
		private string m_RotAppSeason = "";
		private int m_RotAppSpreadMethod;
		private double m_RotAppRate;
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
		/// Null is stored as an empty string, so the string getters never return null, which
		/// GetHashCode needs because it calls GetHashCode on each string.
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
		public string RotAppID {
			get {
				return this.m_RotAppID;
			}
			set {
				if (value == null) {
					value = "";
				}
				this.m_RotAppID = value;
				this.IsDirty = true;
			}
		}
		public string RotAppClass {
			get {
				return this.m_RotAppClass;
			}
			set {
				if (value == null) {
					value = "";
				}
				this.m_RotAppClass = value;
				this.IsDirty = true;
			}
		}
		public string RotAppType {
			get {
				return this.m_RotAppType;
			}
			set {
				if (value == null) {
					value = "";
				}
				this.m_RotAppType = value;
				this.IsDirty = true;
			}
		}
		public string RotAppHint {
			get {
				return this.m_RotAppHint;
			}
			set {
				if (value == null) {
					value = "";
				}
				this.m_RotAppHint = value;
				this.IsDirty = true;
			}
		}
		public string RotAppSeason {
			get {
				return this.m_RotAppSeason;
			}
			set {
				if (value == null) {
					value = "";
				}
				this.m_RotAppSeason = value;
				this.IsDirty = true;
			}
		}
		public int RotAppSpreadMethod {
			get {
				return this.m_RotAppSpreadMethod;
			}
			set {
				this.m_RotAppSpreadMethod = value;
				this.IsDirty = true;
			}
		}
		public double RotAppRate {
			get {
				return this.m_RotAppRate;
			}
			set {
				this.m_RotAppRate = value;
				this.IsDirty = true;
			}
		}
		#endregion
		#region Constructor(s)
		public SnapRotationApps() {
		}
		#endregion
		#region Validation
		/// <summary>
		/// Replaces any null string property with an empty string and leaves the numeric fields as
		/// they are; each replacement goes through a setter and so also marks the object dirty.
		/// </summary>
		public void Validate() {
			if (this.RotationID == null) {
				this.RotationID = "";
			}
			if (this.RotAppID == null) {
				this.RotAppID = "";
			}
			if (this.RotAppClass == null) {
				this.RotAppClass = "";
			}
			if (this.RotAppType == null) {
				this.RotAppType = "";
			}
			if (this.RotAppHint == null) {
				this.RotAppHint = "";
			}
			if (this.RotAppSeason == null) {
				this.RotAppSeason = "";
			}
		}
		#endregion
		#region Equality
		/// <summary>
		/// The runtime types must match exactly, so a subclass instance never equals a base
		/// instance. Strings compare by content and the rate by exact double equality, so a stored
		/// 0.1 + 0.2 would not match 0.3.
		/// </summary>
		public override bool Equals(object obj) {
			if ((obj == null) || (this.GetType() != obj.GetType())) {
				return false;
			}
			return ((this.RotationID == ((SnapRotationApps)(obj)).RotationID) && ((this.RotYear == ((SnapRotationApps)(obj)).RotYear) && ((this.RotAppID == ((SnapRotationApps)(obj)).RotAppID) && ((this.RotAppClass == ((SnapRotationApps)(obj)).RotAppClass) && ((this.RotAppType == ((SnapRotationApps)(obj)).RotAppType) && ((this.RotAppHint == ((SnapRotationApps)(obj)).RotAppHint) && ((this.RotAppSeason == ((SnapRotationApps)(obj)).RotAppSeason) && ((this.RotAppSpreadMethod == ((SnapRotationApps)(obj)).RotAppSpreadMethod) && (this.RotAppRate == ((SnapRotationApps)(obj)).RotAppRate)))))))));
		}

		/// <summary>
		/// XOR of the field hashes, so equal objects hash alike, but equal values in two string
		/// fields cancel: RotAppClass and RotAppType both "A" give the same hash as both empty. The
		/// hash changes whenever a property changes.
		/// </summary>
		public override int GetHashCode() {
			return (0 ^ this.RotationID.GetHashCode() ^ this.RotYear.GetHashCode() ^ this.RotAppID.GetHashCode() ^ this.RotAppClass.GetHashCode() ^ this.RotAppType.GetHashCode() ^ this.RotAppHint.GetHashCode() ^ this.RotAppSeason.GetHashCode() ^ this.RotAppSpreadMethod.GetHashCode() ^ this.RotAppRate.GetHashCode());
		}
		#endregion

		#region Mapper
		private class Mapper : global::BasicDAL.Abstract.MapperBase<SnapRotationApps>	{
			
			/// <summary>
			/// Each column is read in its own try block, so a missing column yields a default
			/// instead of failing the row. Only text that will not convert, such as "abc" for
			/// RotYear, throws, and the outer catch rethrows it unchanged to the caller.
			/// </summary>
			protected override SnapRotationApps Map(IDataRecord record)	{
				try {
					SnapRotationApps _aSnapRotationApps = new SnapRotationApps();
					string strValue = null;

					// A DBNull value turns into an empty string through ToString, the same result
					// as a missing column.
					try { strValue = record["RotationID"].ToString(); } catch { strValue = ""; }
					_aSnapRotationApps.RotationID = strValue;

					// A missing column falls back to zero, and a DBNull value yields an empty
					// string, which is read as zero too.
					try { strValue = record["RotYear"].ToString(); } catch { strValue = ((Int32)(0)).ToString(); }
					if (strValue == "") {
						strValue = "0";
					}
					_aSnapRotationApps.RotYear = Convert.ToInt32(strValue);

					try { strValue = record["RotAppID"].ToString(); } catch { strValue = ""; }
					_aSnapRotationApps.RotAppID = strValue;

					try { strValue = record["RotAppClass"].ToString(); } catch { strValue = ""; }
					_aSnapRotationApps.RotAppClass = strValue;

					try { strValue = record["RotAppType"].ToString(); } catch { strValue = ""; }
					_aSnapRotationApps.RotAppType = strValue;

					try { strValue = record["RotAppHint"].ToString(); } catch { strValue = ""; }
					_aSnapRotationApps.RotAppHint = strValue;

					try { strValue = record["RotAppSeason"].ToString(); } catch { strValue = ""; }
					_aSnapRotationApps.RotAppSeason = strValue;

					// Same fallback as RotYear, but a fractional value such as 1.5 reaches
					// Convert.ToInt32 as the text "1.5" and throws a FormatException.
					try { strValue = record["RotAppSpreadMethod"].ToString(); } catch { strValue = ((Int32)(0)).ToString(); }
					if (strValue == "") {
						strValue = "0";
					}
					_aSnapRotationApps.RotAppSpreadMethod = Convert.ToInt32(strValue);

					// The value is written to text and parsed back under the current culture, so
					// 2.5 may pass through as "2,5" and still read back as 2.5; a missing or null
					// rate becomes 0.
					try { strValue = record["RotAppRate"].ToString(); } catch { strValue = ((Double)(0)).ToString(); }
					if (strValue == "") {
						strValue = "0";
					}
					_aSnapRotationApps.RotAppRate = Convert.ToDouble(strValue);

					// Must come after every assignment above, because each setter set the flag
					// back to true.
					_aSnapRotationApps.IsDirty = false;

					return _aSnapRotationApps;
				} catch {throw;}
			}
		}
		#endregion
		#region Reader
		public class Reader : SnapPlusReaderBase<SnapRotationApps>	{
			/// <summary>
			/// The only place in this file that creates the private Mapper, which is how the base
			/// reader gets rows turned into objects.
			/// </summary>
			protected override MapperBase<SnapRotationApps> GetMapper()	{ return new SnapRotationApps.Mapper(); }
			public Reader() {}
			/// <summary>
			/// Puts the connection string on the base ConnectionString property; the parameterless
			/// constructor leaves it to the base class.
			/// </summary>
			public Reader(string connectionString) { this.ConnectionString = connectionString;}
		}
		#endregion
	}
}
