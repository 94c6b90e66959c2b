/*
 * Holds a rotation's RotationID and RotationName and builds instances from data records through
 * the nested Reader. The Reader supplies a new Mapper, which copies both columns, turns a missing
 * or null column into an empty string and then clears IsDirty. Setters store null as an empty
 * string and mark the object dirty, while equality and hashing use only the two strings.
 */
using System.Data;
using BasicDAL.Abstract;


namespace SnapPlus.SnapPlusV1DAL
{
	/// <summary>
	/// SnapRotations
	/// </summary>
	public class SnapRotations : SnapPlusBase<SnapRotations>
	{
		#region Private Fields
		/// <summary>
		/// Starts true, so a new object counts as unsaved until Map, or a caller, clears it.
		/// </summary>
		private bool m_isDirty = true;
		private string m_RotationID = "";
		private string m_RotationName = "";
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
		public string RotationName {
			get {
				return this.m_RotationName;
			}
			set {
				if (value == null) {
					value = "";
				}
				this.m_RotationName = value;
				this.IsDirty = true;
			}
		}
		#endregion
		#region Constructor(s)
		public SnapRotations() {
		}
		#endregion
		#region Validation
		/// <summary>
		/// Each replaced value goes through a setter and so also marks the object dirty.
		/// </summary>
		public void Validate() {
			if (this.RotationID == null) {
				this.RotationID = "";
			}
			if (this.RotationName == null) {
				this.RotationName = "";
			}
		}
		#endregion
		#region Equality
		/// <summary>
		/// Needs the exact same runtime type and equal content in both strings; IsDirty is ignored.
		/// </summary>
		public override bool Equals(object obj) {
			if ((obj == null) || (this.GetType() != obj.GetType())) {
				return false;
			}
			return ((this.RotationID == ((SnapRotations)(obj)).RotationID) && (this.RotationName == ((SnapRotations)(obj)).RotationName));
		}

		/// <summary>
		/// If the ID and name are the same text, the two hashes cancel to 0.
		/// </summary>
		public override int GetHashCode() {
			return (0 ^ this.RotationID.GetHashCode() ^ this.RotationName.GetHashCode());
		}
		#endregion

		#region Mapper
		private class Mapper : global::BasicDAL.Abstract.MapperBase<SnapRotations>	{
			
			/// <summary>
			/// A DBNull value becomes an empty string through ToString, the same result as a
			/// missing column.
			/// </summary>
			protected override SnapRotations Map(IDataRecord record)	{
				try {
					SnapRotations _aSnapRotations = new SnapRotations();
					string strValue = null;

					try { strValue = record["RotationID"].ToString(); } catch { strValue = ""; }
					_aSnapRotations.RotationID = strValue;

					try { strValue = record["RotationName"].ToString(); } catch { strValue = ""; }
					_aSnapRotations.RotationName = strValue;

					// Runs after both setters, since each one marked the object dirty.
					_aSnapRotations.IsDirty = false;

					return _aSnapRotations;
				} catch {throw;}
			}
		}
		#endregion
		#region Reader
		public class Reader : SnapPlusReaderBase<SnapRotations>	{
			/// <summary>
			/// Gives the base reader a new Mapper, the only place in this file where one is
			/// created.
			/// </summary>
			protected override MapperBase<SnapRotations> GetMapper()	{ return new SnapRotations.Mapper(); }
			public Reader() {}
			public Reader(string connectionString) { this.ConnectionString = connectionString;}
		}
		#endregion
	}
}
