/*
 * Carries one field-plan row between a database record and the program: three text fields, a year,
 * four integer practice values and ten numeric values. The nested Reader supplies its base class
 * with a private Mapper, which builds a new instance from each IDataRecord. The Mapper reads every
 * column as text, replaces a missing or empty column with zero or "", and converts the text to the
 * property's type. Every setter marks the object dirty; the Mapper clears that flag after the last
 * field is set, so rows read from the database start clean and any later change marks them again.
 * Equals and GetHashCode use every data field and ignore the dirty flag.
 */
using BasicDAL;
using BasicDAL.Abstract;
using System;
using System.Data.SQLite;

namespace SnapPlus.SnapPlusV1DAL
{
  public class SnapFieldPlans : SnapPlusBase<SnapFieldPlans>
	{
		#region constructors
		public SnapFieldPlans()
		{

		}

		#endregion constructors
		#region private members
		/// <summary>
		/// True for an object made in code; only the Mapper sets it false, and any setter makes it
		/// true again.
		/// </summary>
		private bool m_isDirty = true;
		private string m_clientID = "";
		private string m_farmID = "";
		private string m_fieldID = "";
		private int m_planYear = 0;
		/// <summary>
		/// The four practice values are plain ints, so Equals, the hash and the Mapper keep any
		/// integer, not only 0 or 1.
		/// </summary>
		private int m_fieldplanContoured = 0;
		private int m_fieldplanTerraced = 0;
		private int m_fieldplanFilterstrip = 0;
		private int m_fieldplanTiled = 0;
		private double m_fieldplanSoilT = 0.0d;
		private double m_fieldplanSCI = 0.0d;
		private double m_fieldplanSTIR = 0.0d;
		private double m_fieldplanConsSoilLoss = 0.0d;
		private double m_fieldplanSedDelAve = 0.0d;
		private double m_fieldplanSedDelClay = 0.0d;
		private double m_fieldplanSedDelSilt = 0.0d;
		private double m_fieldplanSedDelSand = 0.0d;
		private double m_fieldplanSedDelSmallAgg = 0.0d;
		private double m_fieldplanSedDelLargeAgg = 0.0d;

		#endregion private members
		#region public members
		public bool IsDirty { get => m_isDirty; set => m_isDirty = value; }

		public String clientID
		{
			get => m_clientID;
			// Null becomes "", so clientID, farmID and fieldID never hold null and GetHashCode can
			// call through them.
			set
			{
				if (value == null)
				{
					value = "";
				}
				m_clientID = value;
				IsDirty = true;
			}
		}

		public String farmID
		{
			get => m_farmID;
			set
			{
				if (value == null)
				{
					value = "";
				}
				m_farmID = value;
				IsDirty = true;
			}
		}

		public String fieldID
		{
			get => m_fieldID;
			set
			{
				if (value == null)
				{
					value = "";
				}
				m_fieldID = value;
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

		public int fieldplanContoured
		{
			get => m_fieldplanContoured;
			set
			{
				m_fieldplanContoured = value;
				IsDirty = true;
			}
		}

		public int fieldplanTerraced
		{
			get => m_fieldplanTerraced;
			set
			{
				m_fieldplanTerraced = value;
				IsDirty = true;
			}
		}

		public int fieldplanFilterstrip
		{
			get => m_fieldplanFilterstrip;
			set
			{
				m_fieldplanFilterstrip = value;
				IsDirty = true;
			}
		}

		public int fieldplanTiled
		{
			get => m_fieldplanTiled;
			set
			{
				m_fieldplanTiled = value;
				IsDirty = true;
			}
		}

		public double fieldplanSoilT
		{
			get => m_fieldplanSoilT;
			set
			{
				m_fieldplanSoilT = value;
				IsDirty = true;
			}
		}

		public double fieldplanSCI
		{
			get => m_fieldplanSCI;
			set
			{
				m_fieldplanSCI = value;
				IsDirty = true;
			}
		}

		public double fieldplanSTIR
		{
			get => m_fieldplanSTIR;
			set
			{
				m_fieldplanSTIR = value;
				IsDirty = true;
			}
		}

		public double fieldplanConsSoilLoss
		{
			get => m_fieldplanConsSoilLoss;
			set
			{
				m_fieldplanConsSoilLoss = value;
				IsDirty = true;
			}
		}

		public double fieldplanSedDelAve
		{
			get => m_fieldplanSedDelAve;
			set
			{
				m_fieldplanSedDelAve = value;
				IsDirty = true;
			}
		}

		public double fieldplanSedDelClay
		{
			get => m_fieldplanSedDelClay;
			set
			{
				m_fieldplanSedDelClay = value;
				IsDirty = true;
			}
		}

		public double fieldplanSedDelSilt
		{
			get => m_fieldplanSedDelSilt;
			set
			{
				m_fieldplanSedDelSilt = value;
				IsDirty = true;
			}
		}

		public double fieldplanSedDelSand
		{
			get => m_fieldplanSedDelSand;
			set
			{
				m_fieldplanSedDelSand = value;
				IsDirty = true;
			}
		}

		public double fieldplanSedDelSmallAgg
		{
			get => m_fieldplanSedDelSmallAgg;
			set
			{
				m_fieldplanSedDelSmallAgg = value;
				IsDirty = true;
			}
		}

		public double fieldplanSedDelLargeAgg
		{
			get => m_fieldplanSedDelLargeAgg;
			set
			{
				m_fieldplanSedDelLargeAgg = value;
				IsDirty = true;
			}
		}

		#endregion public members
		#region public methods
		/// <summary>
		/// Puts "" in place of a null in any of the three text properties, going through the
		/// setters, so a replacement also sets IsDirty.
		/// </summary>
		public void Validate()
		{

			if (this.clientID == null)
			{
				this.clientID = "";
			}
			if (this.farmID == null)
			{
				this.farmID = "";
			}
			if (this.fieldID == null)
			{
				this.fieldID = "";
			}


		}
		#endregion public methods

		/// <summary>
		/// Needs the exact runtime type, and doubles compare with ==, so a value computed as 0.1 +
		/// 0.2 does not equal one read as 0.3, and NaN never equals NaN.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}
			return (this.clientID == ((SnapFieldPlans)obj).clientID) &&
				(this.farmID == ((SnapFieldPlans)obj).farmID) &&
				(this.fieldID == ((SnapFieldPlans)obj).fieldID) &&
				(this.planYear == ((SnapFieldPlans)obj).planYear) &&
				(this.fieldplanContoured == ((SnapFieldPlans)obj).fieldplanContoured) &&
				(this.fieldplanTerraced == ((SnapFieldPlans)obj).fieldplanTerraced) &&
				(this.fieldplanFilterstrip == ((SnapFieldPlans)obj).fieldplanFilterstrip) &&
				(this.fieldplanTiled == ((SnapFieldPlans)obj).fieldplanTiled) &&
				(this.fieldplanSoilT == ((SnapFieldPlans)obj).fieldplanSoilT) &&
				(this.fieldplanSCI == ((SnapFieldPlans)obj).fieldplanSCI) &&
				(this.fieldplanSTIR == ((SnapFieldPlans)obj).fieldplanSTIR) &&
				(this.fieldplanConsSoilLoss == ((SnapFieldPlans)obj).fieldplanConsSoilLoss) &&
				(this.fieldplanSedDelAve == ((SnapFieldPlans)obj).fieldplanSedDelAve) &&
				(this.fieldplanSedDelClay == ((SnapFieldPlans)obj).fieldplanSedDelClay) &&
				(this.fieldplanSedDelSilt == ((SnapFieldPlans)obj).fieldplanSedDelSilt) &&
				(this.fieldplanSedDelSand == ((SnapFieldPlans)obj).fieldplanSedDelSand) &&
				(this.fieldplanSedDelSmallAgg == ((SnapFieldPlans)obj).fieldplanSedDelSmallAgg) &&
				(this.fieldplanSedDelLargeAgg == ((SnapFieldPlans)obj).fieldplanSedDelLargeAgg);
		}

		/// <summary>
		/// XOR ignores order, so clientID "A" with farmID "B" hashes the same as "B" with "A",
		/// while Equals still tells them apart. Equal objects always give equal hashes because the
		/// same eighteen fields are used.
		/// </summary>
		public override int GetHashCode()
		{
			return 0 ^
				this.clientID.GetHashCode() ^
				this.farmID.GetHashCode() ^
				this.fieldID.GetHashCode() ^
				this.planYear.GetHashCode() ^
				this.fieldplanContoured.GetHashCode() ^
				this.fieldplanTerraced.GetHashCode() ^
				this.fieldplanFilterstrip.GetHashCode() ^
				this.fieldplanTiled.GetHashCode() ^
				this.fieldplanSoilT.GetHashCode() ^
				this.fieldplanSCI.GetHashCode() ^
				this.fieldplanSTIR.GetHashCode() ^
				this.fieldplanConsSoilLoss.GetHashCode() ^
				this.fieldplanSedDelAve.GetHashCode() ^
				this.fieldplanSedDelClay.GetHashCode() ^
				this.fieldplanSedDelSilt.GetHashCode() ^
				this.fieldplanSedDelSand.GetHashCode() ^
				this.fieldplanSedDelSmallAgg.GetHashCode() ^
				this.fieldplanSedDelLargeAgg.GetHashCode(); ;
		}

		private class Mapper : global::BasicDAL.Abstract.MapperBase<SnapFieldPlans>
		{
			/// <summary>
			/// For a row whose fieldplanSCI is NULL, the record returns DBNull, whose ToString is
			/// "". That becomes "0" and then 0.0. A column absent from the record takes the catch
			/// branch and gets the same zero.
			/// </summary>
			protected override SnapFieldPlans Map(System.Data.IDataRecord record)
			{
				try
				{
					SnapFieldPlans rtn = new SnapFieldPlans();
					string value = null;
					// Text columns keep whatever ToString yields, so a NULL becomes "" and a
					// number stored in the column arrives as its text.
					try { value = record["clientID"].ToString(); } catch { value = ""; }
					rtn.clientID = value;
					try { value = record["farmID"].ToString(); } catch { value = ""; }
					rtn.farmID = value;
					try { value = record["fieldID"].ToString(); } catch { value = ""; }
					rtn.fieldID = value;
					// A missing column falls back to 0. A value past 2147483647 makes
					// Convert.ToInt32 throw an OverflowException, which leaves the method through
					// the outer rethrow.
					try { value = record["planYear"].ToString(); } catch { value = 0.ToString(); }
					if (value == "") { value = "0"; }
					rtn.planYear = Convert.ToInt32(value);
					// The practice columns are parsed with Convert.ToInt32, and a NULL reads as 0.
					// A value such as "1.0" throws.
					try { value = record["fieldplanContoured"].ToString(); } catch { value = 0.ToString(); }
					if (value == "") { value = "0"; }
					rtn.fieldplanContoured = Convert.ToInt32(value);
					try { value = record["fieldplanTerraced"].ToString(); } catch { value = 0.ToString(); }
					if (value == "") { value = "0"; }
					rtn.fieldplanTerraced = Convert.ToInt32(value);
					try { value = record["fieldplanFilterstrip"].ToString(); } catch { value = 0.ToString(); }
					if (value == "") { value = "0"; }
					rtn.fieldplanFilterstrip = Convert.ToInt32(value);
					try { value = record["fieldplanTiled"].ToString(); } catch { value = 0.ToString(); }
					if (value == "") { value = "0"; }
					rtn.fieldplanTiled = Convert.ToInt32(value);
					try { value = record["fieldplanSoilT"].ToString(); } catch { value = 0.0d.ToString(); }
					if (value == "") { value = "0"; }
					rtn.fieldplanSoilT = Convert.ToDouble(value);
					try { value = record["fieldplanSCI"].ToString(); } catch { value = 0.0d.ToString(); }
					if (value == "") { value = "0"; }
					rtn.fieldplanSCI = Convert.ToDouble(value);
					try { value = record["fieldplanSTIR"].ToString(); } catch { value = 0.0d.ToString(); }
					if (value == "") { value = "0"; }
					rtn.fieldplanSTIR = Convert.ToDouble(value);
					try { value = record["fieldplanConsSoilLoss"].ToString(); } catch { value = 0.0d.ToString(); }
					if (value == "") { value = "0"; }
					rtn.fieldplanConsSoilLoss = Convert.ToDouble(value);
					try { value = record["fieldplanSedDelAve"].ToString(); } catch { value = 0.0d.ToString(); }
					if (value == "") { value = "0"; }
					rtn.fieldplanSedDelAve = Convert.ToDouble(value);
					try { value = record["fieldplanSedDelClay"].ToString(); } catch { value = 0.0d.ToString(); }
					if (value == "") { value = "0"; }
					rtn.fieldplanSedDelClay = Convert.ToDouble(value);
					try { value = record["fieldplanSedDelSilt"].ToString(); } catch { value = 0.0d.ToString(); }
					if (value == "") { value = "0"; }
					rtn.fieldplanSedDelSilt = Convert.ToDouble(value);
					try { value = record["fieldplanSedDelSand"].ToString(); } catch { value = 0.0d.ToString(); }
					if (value == "") { value = "0"; }
					rtn.fieldplanSedDelSand = Convert.ToDouble(value);
					try { value = record["fieldplanSedDelSmallAgg"].ToString(); } catch { value = 0.0d.ToString(); }
					if (value == "") { value = "0"; }
					rtn.fieldplanSedDelSmallAgg = Convert.ToDouble(value);
					try { value = record["fieldplanSedDelLargeAgg"].ToString(); } catch { value = 0.0d.ToString(); }
					if (value == "") { value = "0"; }
					rtn.fieldplanSedDelLargeAgg = Convert.ToDouble(value);
					// Must stay after all the assignments, since each setter above marks the
					// object dirty.
					rtn.IsDirty = false;
					return rtn;
				}
				catch
				{
					// A bare throw keeps the original exception and stack trace, so a failed
					// conversion reaches the reader's caller unchanged.
					throw;
				}
			}
		}

		public class Reader : SnapPlusReaderBase<SnapFieldPlans>
		{
			/// <summary>
			/// Returns a fresh Mapper each time; the Mapper is private, so the Reader is the way
			/// records become SnapFieldPlans objects.
			/// </summary>
			protected override global::BasicDAL.Abstract.MapperBase<SnapFieldPlans> GetMapper()
			{
				return new SnapFieldPlans.Mapper();
			}
			#region Constructors
			public Reader() : base()
			{
			}

			/// <summary>
			/// The parameterless base constructor runs first, then the given connection string is
			/// stored on the base.
			/// </summary>
			public Reader(string connectionString) : base()
			{
				base.ConnectionString = connectionString;
			}
		}

		#endregion Constructors
	}
}
