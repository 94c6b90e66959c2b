/*
 * Carries one row of fertilizer data between a database record and the program: three text fields,
 * a year, a solid flag and eight numeric values. The nested Reader gives its base class a private
 * Mapper. The Mapper turns each IDataRecord into a new instance: it reads every column as text,
 * uses a default when the column is missing or empty, and converts the text. Every property setter
 * marks the object dirty, and the Mapper clears that flag only after all fields are set, so a
 * freshly read row starts clean. Equals and GetHashCode cover every data field but not the dirty
 * flag.
 */
using BasicDAL;
using BasicDAL.Abstract;
using System;
using System.Data.SQLite;

namespace SnapPlus.SnapPlusV1DAL
{
  public class SnapFertilizerSources : SnapPlusBase<SnapFertilizerSources>
	{
		#region constructors
		public SnapFertilizerSources()
		{

		}

		#endregion constructors
		#region private members
		/// <summary>
		/// Starts true, so an object built in code counts as changed until the Mapper clears it
		/// after loading.
		/// </summary>
		private bool m_isDirty = true;
		private string m_ClientID = "";
		private string m_FarmID = "";
		private int m_planYear = 0;
		private string m_fertName = "";
		private bool m_fertSolid = false;
		private double m_fertLiquidDensity = 0.0d;
		private double m_fertNpct = 0.0d;
		private double m_fertP2O5pct = 0.0d;
		private double m_fertK2Opct = 0.0d;
		private double m_fertSpct = 0.0d;
		private double m_fertMgpct = 0.0d;
		private double m_fertCapct = 0.0d;
		private double m_fertCost = 0.0d;

		#endregion private members
		#region public members
		public bool IsDirty { get => m_isDirty; set => m_isDirty = value; }

		public String ClientID
		{
			get => m_ClientID;
			// A null is stored as "", so the string fields never hold null and GetHashCode can
			// call GetHashCode on them directly; FarmID and fertName do the same.
			set
			{
				if (value == null)
				{
					value = "";
				}
				m_ClientID = value;
				IsDirty = true;
			}
		}

		public String FarmID
		{
			get => m_FarmID;
			set
			{
				if (value == null)
				{
					value = "";
				}
				m_FarmID = value;
				IsDirty = true;
			}
		}

		public int planYear
		{
			get => m_planYear;
			set
			{
				m_planYear = value;
				IsDirty = true;
			}
		}

		public String fertName
		{
			get => m_fertName;
			set
			{
				if (value == null)
				{
					value = "";
				}
				m_fertName = value;
				IsDirty = true;
			}
		}

		public bool fertSolid
		{
			get => m_fertSolid;
			set
			{
				m_fertSolid = value;
				IsDirty = true;
			}
		}

		public double fertLiquidDensity
		{
			get => m_fertLiquidDensity;
			set
			{
				m_fertLiquidDensity = value;
				IsDirty = true;
			}
		}

		public double fertNpct
		{
			get => m_fertNpct;
			set
			{
				m_fertNpct = value;
				IsDirty = true;
			}
		}

		public double fertP2O5pct
		{
			get => m_fertP2O5pct;
			set
			{
				m_fertP2O5pct = value;
				IsDirty = true;
			}
		}

		public double fertK2Opct
		{
			get => m_fertK2Opct;
			set
			{
				m_fertK2Opct = value;
				IsDirty = true;
			}
		}

		public double fertSpct
		{
			get => m_fertSpct;
			set
			{
				m_fertSpct = value;
				IsDirty = true;
			}
		}

		public double fertMgpct
		{
			get => m_fertMgpct;
			set
			{
				m_fertMgpct = value;
				IsDirty = true;
			}
		}

		public double fertCapct
		{
			get => m_fertCapct;
			set
			{
				m_fertCapct = value;
				IsDirty = true;
			}
		}

		public double fertCost
		{
			get => m_fertCost;
			set
			{
				m_fertCost = value;
				IsDirty = true;
			}
		}

		#endregion public members
		#region public methods
		/// <summary>
		/// Replaces a null in any of the three text properties with "" through its setter, and that
		/// setter also marks the object dirty whenever a replacement happens.
		/// </summary>
		public void Validate()
		{

			if (this.ClientID == null)
			{
				this.ClientID = "";
			}
			if (this.FarmID == null)
			{
				this.FarmID = "";
			}
			if (this.fertName == null)
			{
				this.fertName = "";
			}


		}
		#endregion public methods

		/// <summary>
		/// Requires the exact same runtime type, so a derived-class instance never equals a base
		/// instance. Strings compare by value and doubles by ==, so two NaN values count as
		/// unequal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}
			return (this.ClientID == ((SnapFertilizerSources)obj).ClientID) &&
				(this.FarmID == ((SnapFertilizerSources)obj).FarmID) &&
				(this.planYear == ((SnapFertilizerSources)obj).planYear) &&
				(this.fertName == ((SnapFertilizerSources)obj).fertName) &&
				(this.fertSolid == ((SnapFertilizerSources)obj).fertSolid) &&
				(this.fertLiquidDensity == ((SnapFertilizerSources)obj).fertLiquidDensity) &&
				(this.fertNpct == ((SnapFertilizerSources)obj).fertNpct) &&
				(this.fertP2O5pct == ((SnapFertilizerSources)obj).fertP2O5pct) &&
				(this.fertK2Opct == ((SnapFertilizerSources)obj).fertK2Opct) &&
				(this.fertSpct == ((SnapFertilizerSources)obj).fertSpct) &&
				(this.fertMgpct == ((SnapFertilizerSources)obj).fertMgpct) &&
				(this.fertCapct == ((SnapFertilizerSources)obj).fertCapct) &&
				(this.fertCost == ((SnapFertilizerSources)obj).fertCost);
		}

		/// <summary>
		/// Combines exactly the fields Equals compares, so equal objects yield equal hashes; the
		/// result changes whenever a setter changes a field.
		/// </summary>
		public override int GetHashCode()
		{
			return 0 ^
				this.ClientID.GetHashCode() ^
				this.FarmID.GetHashCode() ^
				this.planYear.GetHashCode() ^
				this.fertName.GetHashCode() ^
				this.fertSolid.GetHashCode() ^
				this.fertLiquidDensity.GetHashCode() ^
				this.fertNpct.GetHashCode() ^
				this.fertP2O5pct.GetHashCode() ^
				this.fertK2Opct.GetHashCode() ^
				this.fertSpct.GetHashCode() ^
				this.fertMgpct.GetHashCode() ^
				this.fertCapct.GetHashCode() ^
				this.fertCost.GetHashCode(); ;
		}

		private class Mapper : global::BasicDAL.Abstract.MapperBase<SnapFertilizerSources>
		{
			/// <summary>
			/// Each column read has its own try, so a column the record lacks yields the default
			/// instead of failing. Conversion errors are not caught locally and reach the caller
			/// through the outer rethrow.
			/// </summary>
			protected override SnapFertilizerSources Map(System.Data.IDataRecord record)
			{
				try
				{
					SnapFertilizerSources rtn = new SnapFertilizerSources();
					string value = null;
					try { value = record["ClientID"].ToString(); } catch { value = ""; }
					rtn.ClientID = value;
					try { value = record["FarmID"].ToString(); } catch { value = ""; }
					rtn.FarmID = value;
					// A NULL integer or flag column reaches here as "", which reads as 0 or false.
					try { value = record["planYear"].ToString(); } catch { value = 0.ToString(); }
					if (value == "") { value = "0"; }
					rtn.planYear = Convert.ToInt32(value);
					try { value = record["fertName"].ToString(); } catch { value = ""; }
					rtn.fertName = value;
					try { value = record["fertSolid"].ToString(); } catch { value = false.ToString(); }
					// Convert.ToBoolean accepts only text such as "True" or "False", so "" is
					// swapped for the text of false; any other text, such as "1", throws.
					if (value == "") { value = false.ToString(); }
					rtn.fertSolid = Convert.ToBoolean(value);
					try { value = record["fertLiquidDensity"].ToString(); } catch { value = 0.0d.ToString(); }
					if (value == "") { value = "0"; }
					rtn.fertLiquidDensity = Convert.ToDouble(value);
					try { value = record["fertNpct"].ToString(); } catch { value = 0.0d.ToString(); }
					if (value == "") { value = "0"; }
					rtn.fertNpct = Convert.ToDouble(value);
					try { value = record["fertP2O5pct"].ToString(); } catch { value = 0.0d.ToString(); }
					if (value == "") { value = "0"; }
					rtn.fertP2O5pct = Convert.ToDouble(value);
					try { value = record["fertK2Opct"].ToString(); } catch { value = 0.0d.ToString(); }
					if (value == "") { value = "0"; }
					rtn.fertK2Opct = Convert.ToDouble(value);
					try { value = record["fertSpct"].ToString(); } catch { value = 0.0d.ToString(); }
					if (value == "") { value = "0"; }
					rtn.fertSpct = Convert.ToDouble(value);
					try { value = record["fertMgpct"].ToString(); } catch { value = 0.0d.ToString(); }
					if (value == "") { value = "0"; }
					rtn.fertMgpct = Convert.ToDouble(value);
					try { value = record["fertCapct"].ToString(); } catch { value = 0.0d.ToString(); }
					if (value == "") { value = "0"; }
					rtn.fertCapct = Convert.ToDouble(value);
					try { value = record["fertCost"].ToString(); } catch { value = 0.0d.ToString(); }
					if (value == "") { value = "0"; }
					rtn.fertCost = Convert.ToDouble(value);
					// Cleared last, because every setter above has just set the flag to true.
					rtn.IsDirty = false;
					return rtn;
				}
				catch
				{
					throw;
				}
			}
		}

		public class Reader : SnapPlusReaderBase<SnapFertilizerSources>
		{
			/// <summary>
			/// Hands the base reader a new Mapper on each call; Mapper is private to this class, so
			/// this is how records become SnapFertilizerSources objects.
			/// </summary>
			protected override global::BasicDAL.Abstract.MapperBase<SnapFertilizerSources> GetMapper()
			{
				return new SnapFertilizerSources.Mapper();
			}
			#region Constructors
			public Reader() : base()
			{
			}

			/// <summary>
			/// Sets the connection string on the base after the parameterless base constructor has
			/// run.
			/// </summary>
			public Reader(string connectionString) : base()
			{
				base.ConnectionString = connectionString;
			}
		}

		#endregion Constructors
	}
}
