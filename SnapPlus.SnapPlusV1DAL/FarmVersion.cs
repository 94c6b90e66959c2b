/*
 * Maps database rows to FarmVersion records holding a version string, a path and a date. A Reader
 * is created with a connection string and passes each row to the private Mapper. The Mapper fills
 * the three properties and then clears IsDirty, because every property setter marks the record
 * dirty. Equality and hashing use only the three data values, so two records read from identical
 * rows compare equal whatever their dirty state.
 */
using System;
using System.Data;
using BasicDAL.Abstract;

namespace SnapPlus.SnapPlusV1DAL
{
	public class FarmVersion : SnapPlusBase<FarmVersion>
	{
		#region Class Mapper and Reader Definitions

		public class Reader : SnapPlusReaderBase<FarmVersion>
		{
			#region Constructors

			public Reader()
			{

			}

			public Reader(string connectionString)
			{
				this.ConnectionString = connectionString;
			}
			#endregion

			protected override MapperBase<FarmVersion> GetMapper()
			{
				return new Mapper();
			}
		}

		private class Mapper : MapperBase<FarmVersion>
		{
			protected override FarmVersion Map(IDataRecord record)
			{
				try
				{
					var result = new FarmVersion();
					string data;

					// A column missing from the record throws inside the indexer and is read as an
					// empty string; a database NULL also gives an empty string through ToString.
					try { data = record["theVersion"].ToString(); }
					catch { data = ""; }
					result.theVersion = data;

					try { data = record["thePath"].ToString(); }
					catch { data = ""; }
					result.thePath = data;

					try { data = record["theDate"].ToString(); }
					catch { data = new DateTime().ToString(); }
					// An empty string from a NULL reads as the default date. Convert.ToDateTime throws
					// on unparsable text, and the rethrow below passes that to the caller.
					if (data == "") data = new DateTime().ToString();
					result.theDate = Convert.ToDateTime(data);

					// Must come after the assignments above, whose setters each set IsDirty to
					// true.
					result.IsDirty = false;
					return result;
				}
				catch
				{
					throw;
				}
			}
		}
		#endregion

		#region Properties
		public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }
		/// <summary>
		/// Null is stored as an empty string, so GetHashCode can call GetHashCode on these fields
		/// without a null check.
		/// </summary>
		public string theVersion { get { return m_theVersion; } set { m_theVersion = (value == null) ? "" : value; IsDirty = true; } }
		public string thePath { get { return m_thePath; } set { m_thePath = (value == null) ? "" : value; IsDirty = true; } }
		public DateTime theDate { get { return m_theDate; } set { m_theDate = value; IsDirty = true; } }

		private DateTime m_theDate = new DateTime();
		private bool m_isDirty = true;
		private string m_theVersion = "";
		private string m_thePath = "";
		#endregion

		#region Data Validation

		// Check Data Values, Change what is needed
		public void Validate()
		{
			if (theVersion == null) theVersion = "";
			if (thePath == null) thePath = "";
		}

		#endregion

		#region Methods

		// Override Equals, check all fields
		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}

			return (
				theVersion == ((FarmVersion)obj).theVersion &&
				thePath == ((FarmVersion)obj).thePath &&
				theDate == ((FarmVersion)obj).theDate
			);
		}

		// Override Equals, need to override this also
		public override int GetHashCode()
		{
			return 0 ^ theVersion.GetHashCode() ^ thePath.GetHashCode() ^ theDate.GetHashCode();
		}
		#endregion
	}
}
