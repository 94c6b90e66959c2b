/*
 * Holds five lookup-table record types, each built the same way: private fields with defaults,
 * properties whose setters raise a dirty flag, a Validate pass over text fields, value equality, a
 * private Mapper that turns an IDataRecord row into an instance, and a public Reader that hands
 * that mapper to the shared reader base. Data flows from the reader base, which asks GetMapper for
 * a mapper and passes each row to Mapper.Map. Map reads every column by name, falls back to
 * defaults for missing or null columns, assigns the properties, and only then clears IsDirty. A
 * freshly loaded object therefore reads as unchanged, while objects built in code or edited
 * afterwards read as changed.
 */
using System;
using System.Data;
using System.Xml.Serialization;

using SnapPlus.Abstract;
using BasicDAL.Abstract;
using SnapPlus.Utility;

namespace SnapPlus.LookupDAL
{
	/// <summary>
	/// One crop row. A new instance starts with its own random ID, empty text, zero numbers and
	/// IsDirty true, so it counts as changed until Mapper.Map or a caller clears the flag.
	/// </summary>
	public class CropData_Crops2013 : SnapPlusBase<CropData_Crops2013>
	{
		/// <summary>
		/// Every property setter below sets this back to true. Mapper.Map sets it false once a row
		/// is fully loaded.
		/// </summary>
		private bool		m_isDirty	= true;
		/// <summary>
		/// Each instance draws its own Guid, so two objects built in code differ in ID and
		/// therefore fail Equals even when every other field matches.
		/// </summary>
		private Guid		m_ID 		= Guid.NewGuid();
		private string 		m_Name 		= "";
		private int 		m_Code 		= 0;
		private string 		m_YieldRange 		= "";
		private string 		m_ReportingMoistureContent 		= "";
		private double 		m_P2O5Removal 		= 0;
		private double 		m_K2ORemoval 		= 0;
		private int 		m_PKDemand 		= 0;
		private double 		m_TargetpHM 		= 0;
		private double 		m_TargetpHO 		= 0;

		public CropData_Crops2013()
		{
		}

		public bool IsDirty
		{
			get
			{
				return this.m_isDirty;
			}
			set
			{
				this.m_isDirty = value;
			}
		}
		public Guid ID
		{
			get
			{
				return this.m_ID;
			}
			set
			{
				// The Guid is formatted as text and parsed back, which gives the same value. The
				// assignment marks the object dirty even when the ID is unchanged.
				string temp = value.ToString();
				this.m_ID = Guid.Parse( temp);
				this.IsDirty = true;
			}
		}
		public string Name
		{
			get
			{
				return this.m_Name;
			}
			set
			{
				// A null becomes an empty string, so the getter returns non-null text for any
				// value assigned through this setter.
				var temp = value ?? "";
				this.m_Name = temp;
				this.IsDirty = true;
			}
		}
		public int Code
		{
			get
			{
				return this.m_Code;
			}
			set
			{
				// There is no range check, and the object is marked dirty even when the new value
				// equals the old one.
				this.m_Code = value;
				this.IsDirty = true;
			}
		}
		public string YieldRange
		{
			get
			{
				return this.m_YieldRange;
			}
			set
			{
				var temp = value ?? "";
				this.m_YieldRange = temp;
				this.IsDirty = true;
			}
		}
		public string ReportingMoistureContent
		{
			get
			{
				return this.m_ReportingMoistureContent;
			}
			set
			{
				var temp = value ?? "";
				this.m_ReportingMoistureContent = temp;
				this.IsDirty = true;
			}
		}
		public double P2O5Removal
		{
			get
			{
				return this.m_P2O5Removal;
			}
			set
			{
				this.m_P2O5Removal = value;
				this.IsDirty = true;
			}
		}
		public double K2ORemoval
		{
			get
			{
				return this.m_K2ORemoval;
			}
			set
			{
				this.m_K2ORemoval = value;
				this.IsDirty = true;
			}
		}
		public int PKDemand
		{
			get
			{
				return this.m_PKDemand;
			}
			set
			{
				this.m_PKDemand = value;
				this.IsDirty = true;
			}
		}
		public double TargetpHM
		{
			get
			{
				return this.m_TargetpHM;
			}
			set
			{
				this.m_TargetpHM = value;
				this.IsDirty = true;
			}
		}
		public double TargetpHO
		{
			get
			{
				return this.m_TargetpHO;
			}
			set
			{
				this.m_TargetpHO = value;
				this.IsDirty = true;
			}
		}



		/// <summary>
		/// Replaces null text properties with empty strings through their setters. A property is
		/// reassigned, and the object marked dirty, only when it was null.
		/// </summary>
		public void Validate()
		{
			if( this.Name == null)
			{
				this.Name = "";
			}
			if( this.YieldRange == null)
			{
				this.YieldRange = "";
			}
			if( this.ReportingMoistureContent == null)
			{
				this.ReportingMoistureContent = "";
			}
		}


		/// <summary>
		/// Compares every property, including ID but not IsDirty. Doubles are compared with ==, so
		/// a stored 0.3 does not equal a value computed as 0.1 + 0.2.
		/// </summary>
		public override bool Equals(object obj)
		{
			// If parameter is null or of another type return false.
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}

			var p = (CropData_Crops2013)obj;

			// Return true if the fields match:
			return(		(this.ID == p.ID)
						&& (this.Name == p.Name)
						&& (this.Code == p.Code)
						&& (this.YieldRange == p.YieldRange)
						&& (this.ReportingMoistureContent == p.ReportingMoistureContent)
						&& (this.P2O5Removal == p.P2O5Removal)
						&& (this.K2ORemoval == p.K2ORemoval)
						&& (this.PKDemand == p.PKDemand)
						&& (this.TargetpHM == p.TargetpHM)
						&& (this.TargetpHO == p.TargetpHO)
						);
		}

		public override int GetHashCode()
		{
			// The hash uses ID alone. Objects that Equals accepts share an ID and so share a hash,
			// while rows with one ID but different fields merely collide.
			return this.ID.GetHashCode();
		}


		/// <summary>
		/// Mapper class for CropData_Crops2013
		/// </summary>
		private class Mapper : MapperBase<CropData_Crops2013>
		{
			/// <summary>
			/// Builds one instance from the current row. A column the record lacks makes the
			/// indexer throw, and the per-field catch turns that into a default. A DBNull renders
			/// as "" and is replaced by "0" for numeric fields. Text that is not a number, for
			/// example "12.5" for Code, makes Convert throw, and that exception leaves Map through
			/// the outer catch.
			/// </summary>
			protected override CropData_Crops2013 Map(IDataRecord record)
			{
				try
				{
        CropData_Crops2013 item = new CropData_Crops2013();

					string temp = null;
					Guid guidTry;
					try
					{
						temp = record["ID"].ToString();
					}
					catch
					{
						// A missing ID column yields a fresh random Guid, so the row still gets a
						// distinct ID.
						temp = ( guidTry = Guid.NewGuid()).ToString();
					}
					// Text shorter than 36 characters, such as "" from a DBNull, is replaced by
					// the text of Guid.Empty. A null ID therefore maps to Guid.Empty rather than
					// to a random value.
					if( temp.Length < 36)
					{
						temp = ( guidTry = Guid.Empty).ToString();
					}
					// Text of 36 characters or more that does not parse leaves the item with the
					// random ID its constructor drew.
					if( Guid.TryParse( temp, out guidTry))
					{
						item.ID = guidTry;
					}
					try{ temp = record["Name"].ToString(); } catch { temp = ""; }
					item.Name = temp;
					try{ temp = record["Code"].ToString(); } catch { temp = (0).ToString(); }
					// Without this, a DBNull's "" would make Convert.ToInt32 throw.
					if( temp == "") temp = "0";
					item.Code = Convert.ToInt32(temp);
					try{ temp = record["YieldRange"].ToString(); } catch { temp = ""; }
					item.YieldRange = temp;
					try{ temp = record["ReportingMoistureContent"].ToString(); } catch { temp = ""; }
					item.ReportingMoistureContent = temp;
					try{ temp = record["P2O5Removal"].ToString(); } catch { temp = (0.0).ToString(); }
					if( temp == "") temp = "0";
					item.P2O5Removal = Convert.ToDouble(temp);
					try{ temp = record["K2ORemoval"].ToString(); } catch { temp = (0.0).ToString(); }
					if( temp == "") temp = "0";
					item.K2ORemoval = Convert.ToDouble(temp);
					try{ temp = record["PKDemand"].ToString(); } catch { temp = (0).ToString(); }
					if( temp == "") temp = "0";
					item.PKDemand = Convert.ToInt32(temp);
					try{ temp = record["TargetpHM"].ToString(); } catch { temp = (0.0).ToString(); }
					if( temp == "") temp = "0";
					item.TargetpHM = Convert.ToDouble(temp);
					try{ temp = record["TargetpHO"].ToString(); } catch { temp = (0.0).ToString(); }
					if( temp == "") temp = "0";
					item.TargetpHO = Convert.ToDouble(temp);


					// Every setter above marked the item dirty. This reset must stay after the
					// last assignment, or a freshly loaded row would read as changed.
					item.IsDirty = false;
					return item;
				}
				catch
				{
					// Rethrows the original exception with its stack trace, so a caller sees the
					// conversion or record error directly.
					throw;
				}
			}
		}
		/// <summary>
		/// Public entry point for reading crop rows. The base class does the reading and obtains
		/// the private Mapper only through GetMapper.
		/// </summary>
		public class Reader : SnapPlusReaderBase<CropData_Crops2013>
		{
			#region ReaderBaseImplemenation
			protected override MapperBase<CropData_Crops2013> GetMapper()
			{
				// Returns a new Mapper on each call. The mapper keeps no state between rows.
				return new Mapper();
			}
			#endregion ReaderBaseImplemenation

      public Reader()
      {
      }
      public Reader( string connectionString)
      {
        // Stores the connection in the base's ConnectionString. The parameterless constructor
        // leaves that property as the base class has it.
        this.ConnectionString = connectionString;
      }
		}
	}
	/// <summary>
	/// One row of the K2O recommendation table. It is keyed by text and double fields and carries
	/// an integer Value, with the same dirty-flag, equality and loading rules as
	/// CropData_Crops2013.
	/// </summary>
	public class CropData_K2ORec2013 : SnapPlusBase<CropData_K2ORec2013>
	{
		private bool		m_isDirty	= true;
		/// <summary>
		/// A random ID per instance, as in the other record types, so records built in code compare
		/// unequal by default.
		/// </summary>
		private Guid		m_ID 		= Guid.NewGuid();
		private string 		m_cropName 		= "";
		private string 		m_YieldGoal 		= "";
		private double 		m_Low 		= 0;
		private double 		m_High 		= 0;
		private string 		m_Units 		= "";
		private string 		m_SoilTestLevel 		= "";
		private int 		m_Value 		= 0;

		public CropData_K2ORec2013()
		{
		}

		public bool IsDirty
		{
			get
			{
				return this.m_isDirty;
			}
			set
			{
				this.m_isDirty = value;
			}
		}
		public Guid ID
		{
			get
			{
				return this.m_ID;
			}
			set
			{
				string temp = value.ToString();
				// Text round-trip of the Guid; the stored value equals the one given, and the
				// object is marked dirty.
				this.m_ID = Guid.Parse( temp);
				this.IsDirty = true;
			}
		}
		public string cropName
		{
			get
			{
				return this.m_cropName;
			}
			set
			{
				// Null is stored as an empty string, so cropName is never null after assignment
				// through this setter.
				var temp = value ?? "";
				this.m_cropName = temp;
				this.IsDirty = true;
			}
		}
		public string YieldGoal
		{
			get
			{
				return this.m_YieldGoal;
			}
			set
			{
				var temp = value ?? "";
				this.m_YieldGoal = temp;
				this.IsDirty = true;
			}
		}
		public double Low
		{
			get
			{
				return this.m_Low;
			}
			set
			{
				this.m_Low = value;
				this.IsDirty = true;
			}
		}
		public double High
		{
			get
			{
				return this.m_High;
			}
			set
			{
				this.m_High = value;
				this.IsDirty = true;
			}
		}
		public string Units
		{
			get
			{
				return this.m_Units;
			}
			set
			{
				var temp = value ?? "";
				this.m_Units = temp;
				this.IsDirty = true;
			}
		}
		public string SoilTestLevel
		{
			get
			{
				return this.m_SoilTestLevel;
			}
			set
			{
				var temp = value ?? "";
				this.m_SoilTestLevel = temp;
				this.IsDirty = true;
			}
		}
		public int Value
		{
			get
			{
				return this.m_Value;
			}
			set
			{
				this.m_Value = value;
				this.IsDirty = true;
			}
		}



		/// <summary>
		/// Null-guards all four text properties. Numeric fields are value types and need no guard.
		/// </summary>
		public void Validate()
		{
			if( this.cropName == null)
			{
				this.cropName = "";
			}
			if( this.YieldGoal == null)
			{
				this.YieldGoal = "";
			}
			if( this.Units == null)
			{
				this.Units = "";
			}
			if( this.SoilTestLevel == null)
			{
				this.SoilTestLevel = "";
			}
		}


		/// <summary>
		/// Low and High are compared exactly, so bounds read from two rows must match bit for bit
		/// to be equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			// If parameter is null or of another type return false.
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}

			var p = (CropData_K2ORec2013)obj;

			// Return true if the fields match:
			return(		(this.ID == p.ID)
						&& (this.cropName == p.cropName)
						&& (this.YieldGoal == p.YieldGoal)
						&& (this.Low == p.Low)
						&& (this.High == p.High)
						&& (this.Units == p.Units)
						&& (this.SoilTestLevel == p.SoilTestLevel)
						&& (this.Value == p.Value)
						);
		}

		public override int GetHashCode()
		{
			// The hash uses ID only, consistent with Equals, because equal records share an ID.
			return this.ID.GetHashCode();
		}


		/// <summary>
		/// Mapper class for CropData_K2ORec2013
		/// </summary>
		private class Mapper : MapperBase<CropData_K2ORec2013>
		{
			/// <summary>
			/// Same loading scheme as the crop mapper: per-column fallbacks, "" turned into "0" for
			/// numbers, and the dirty flag cleared at the end.
			/// </summary>
			protected override CropData_K2ORec2013 Map(IDataRecord record)
			{
				try
				{
        CropData_K2ORec2013 item = new CropData_K2ORec2013();

					string temp = null;
					Guid guidTry;
					try
					{
						temp = record["ID"].ToString();
					}
					catch
					{
						temp = ( guidTry = Guid.NewGuid()).ToString();
					}
					// An ID shorter than a formatted Guid becomes Guid.Empty, so a DBNull ID does
					// not keep the constructor's random value.
					if( temp.Length < 36)
					{
						temp = ( guidTry = Guid.Empty).ToString();
					}
					if( Guid.TryParse( temp, out guidTry))
					{
						item.ID = guidTry;
					}
					try{ temp = record["cropName"].ToString(); } catch { temp = ""; }
					item.cropName = temp;
					try{ temp = record["YieldGoal"].ToString(); } catch { temp = ""; }
					item.YieldGoal = temp;
					try{ temp = record["Low"].ToString(); } catch { temp = (0.0).ToString(); }
					if( temp == "") temp = "0";
					// Low and High are parsed separately. Nothing checks that Low is at most High.
					item.Low = Convert.ToDouble(temp);
					try{ temp = record["High"].ToString(); } catch { temp = (0.0).ToString(); }
					if( temp == "") temp = "0";
					item.High = Convert.ToDouble(temp);
					try{ temp = record["Units"].ToString(); } catch { temp = ""; }
					item.Units = temp;
					try{ temp = record["SoilTestLevel"].ToString(); } catch { temp = ""; }
					item.SoilTestLevel = temp;
					// Value is read as an integer, so a stored "12.0" makes Convert.ToInt32 throw
					// and Map fail.
					try{ temp = record["Value"].ToString(); } catch { temp = (0).ToString(); }
					if( temp == "") temp = "0";
					item.Value = Convert.ToInt32(temp);


					// Must stay last; each assignment above set IsDirty back to true.
					item.IsDirty = false;
					return item;
				}
				catch
				{
					throw;
				}
			}
		}
		public class Reader : SnapPlusReaderBase<CropData_K2ORec2013>
		{
			#region ReaderBaseImplemenation
			protected override MapperBase<CropData_K2ORec2013> GetMapper()
			{
				// A fresh stateless mapper for each request from the reader base.
				return new Mapper();
			}
			#endregion ReaderBaseImplemenation

      public Reader()
      {
      }
      public Reader( string connectionString)
      {
        // Passes the connection string to the base before any read.
        this.ConnectionString = connectionString;
      }
		}
	}
	/// <summary>
	/// One row of the legume table. It mixes text, three boolean flags and three integers, and
	/// follows the same dirty-flag and loading pattern as the other records.
	/// </summary>
	public class CropData_Legumes2013 : SnapPlusBase<CropData_Legumes2013>
	{
		private bool		m_isDirty	= true;
		private Guid		m_ID 		= Guid.NewGuid();
		private string 		m_Legume 		= "";
		/// <summary>
		/// Boolean flags start false, which is also what Map uses when a flag column is missing or
		/// null.
		/// </summary>
		private bool 		m_IsHay 		= false;
		private bool 		m_IsSeeding 		= false;
		private string 		m_Density 		= "";
		private bool 		m_IsSandy 		= false;
		private int 		m_OverMin 		= 0;
		private int 		m_NotOverMin 		= 0;
		private int 		m_SecondYear 		= 0;

		public CropData_Legumes2013()
		{
		}

		public bool IsDirty
		{
			get
			{
				return this.m_isDirty;
			}
			set
			{
				this.m_isDirty = value;
			}
		}
		public Guid ID
		{
			get
			{
				return this.m_ID;
			}
			set
			{
				string temp = value.ToString();
				// Parses the Guid's own text back, so the stored value equals the given one. The
				// object is marked dirty.
				this.m_ID = Guid.Parse( temp);
				this.IsDirty = true;
			}
		}
		public string Legume
		{
			get
			{
				return this.m_Legume;
			}
			set
			{
				// A null legume name is stored as an empty string.
				var temp = value ?? "";
				this.m_Legume = temp;
				this.IsDirty = true;
			}
		}
		public bool IsHay
		{
			get
			{
				return this.m_IsHay;
			}
			set
			{
				this.m_IsHay = value;
				this.IsDirty = true;
			}
		}
		public bool IsSeeding
		{
			get
			{
				return this.m_IsSeeding;
			}
			set
			{
				this.m_IsSeeding = value;
				this.IsDirty = true;
			}
		}
		public string Density
		{
			get
			{
				return this.m_Density;
			}
			set
			{
				var temp = value ?? "";
				this.m_Density = temp;
				this.IsDirty = true;
			}
		}
		public bool IsSandy
		{
			get
			{
				return this.m_IsSandy;
			}
			set
			{
				this.m_IsSandy = value;
				this.IsDirty = true;
			}
		}
		public int OverMin
		{
			get
			{
				return this.m_OverMin;
			}
			set
			{
				this.m_OverMin = value;
				this.IsDirty = true;
			}
		}
		public int NotOverMin
		{
			get
			{
				return this.m_NotOverMin;
			}
			set
			{
				this.m_NotOverMin = value;
				this.IsDirty = true;
			}
		}
		public int SecondYear
		{
			get
			{
				return this.m_SecondYear;
			}
			set
			{
				this.m_SecondYear = value;
				this.IsDirty = true;
			}
		}



		/// <summary>
		/// Only Legume and Density are text, so only they are null-guarded.
		/// </summary>
		public void Validate()
		{
			if( this.Legume == null)
			{
				this.Legume = "";
			}
			if( this.Density == null)
			{
				this.Density = "";
			}
		}


		/// <summary>
		/// Compares all nine properties, booleans included. IsDirty is left out, so a loaded copy
		/// and an edited copy with the same values are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			// If parameter is null or of another type return false.
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}

			var p = (CropData_Legumes2013)obj;

			// Return true if the fields match:
			return(		(this.ID == p.ID)
						&& (this.Legume == p.Legume)
						&& (this.IsHay == p.IsHay)
						&& (this.IsSeeding == p.IsSeeding)
						&& (this.Density == p.Density)
						&& (this.IsSandy == p.IsSandy)
						&& (this.OverMin == p.OverMin)
						&& (this.NotOverMin == p.NotOverMin)
						&& (this.SecondYear == p.SecondYear)
						);
		}

		public override int GetHashCode()
		{
			// Hashing by ID keeps equal records in the same bucket of a hash set or dictionary.
			return this.ID.GetHashCode();
		}


		/// <summary>
		/// Mapper class for CropData_Legumes2013
		/// </summary>
		private class Mapper : MapperBase<CropData_Legumes2013>
		{
			/// <summary>
			/// Loads booleans and integers from their text form. An unreadable flag or integer
			/// makes the whole row fail rather than defaulting.
			/// </summary>
			protected override CropData_Legumes2013 Map(IDataRecord record)
			{
				try
				{
        CropData_Legumes2013 item = new CropData_Legumes2013();

					string temp = null;
					Guid guidTry;
					try
					{
						temp = record["ID"].ToString();
					}
					catch
					{
						temp = ( guidTry = Guid.NewGuid()).ToString();
					}
					if( temp.Length < 36)
					{
						temp = ( guidTry = Guid.Empty).ToString();
					}
					if( Guid.TryParse( temp, out guidTry))
					{
						item.ID = guidTry;
					}
					try{ temp = record["Legume"].ToString(); } catch { temp = ""; }
					item.Legume = temp;
					// (false).ToString() produces "False", which Convert.ToBoolean reads back as
					// false.
					try{ temp = record["IsHay"].ToString(); } catch { temp = (false).ToString(); }
					// Convert.ToBoolean accepts only "True" or "False" text here; an empty string
					// from a DBNull reads as false, and a numeric flag rendered as "1" or "0" throws.
					if( temp == "") temp = (false).ToString();
					item.IsHay = Convert.ToBoolean(temp);
					try{ temp = record["IsSeeding"].ToString(); } catch { temp = (false).ToString(); }
					if( temp == "") temp = (false).ToString();
					// IsSeeding follows the same text-to-boolean path as IsHay.
					item.IsSeeding = Convert.ToBoolean(temp);
					try{ temp = record["Density"].ToString(); } catch { temp = ""; }
					item.Density = temp;
					try{ temp = record["IsSandy"].ToString(); } catch { temp = (false).ToString(); }
					if( temp == "") temp = (false).ToString();
					item.IsSandy = Convert.ToBoolean(temp);
					try{ temp = record["OverMin"].ToString(); } catch { temp = (0).ToString(); }
					if( temp == "") temp = "0";
					// An empty OverMin from a DBNull becomes 0 instead of throwing.
					item.OverMin = Convert.ToInt32(temp);
					try{ temp = record["NotOverMin"].ToString(); } catch { temp = (0).ToString(); }
					if( temp == "") temp = "0";
					item.NotOverMin = Convert.ToInt32(temp);
					try{ temp = record["SecondYear"].ToString(); } catch { temp = (0).ToString(); }
					if( temp == "") temp = "0";
					item.SecondYear = Convert.ToInt32(temp);


					// Cleared after the last assignment, since every setter above marked the item
					// dirty.
					item.IsDirty = false;
					return item;
				}
				catch
				{
					throw;
				}
			}
		}
		public class Reader : SnapPlusReaderBase<CropData_Legumes2013>
		{
			#region ReaderBaseImplemenation
			protected override MapperBase<CropData_Legumes2013> GetMapper()
			{
				// A stateless mapper per call from the reader base.
				return new Mapper();
			}
			#endregion ReaderBaseImplemenation

      public Reader()
      {
      }
      public Reader( string connectionString)
      {
        // Stores the connection for the base class's reads.
        this.ConnectionString = connectionString;
      }
		}
	}
	/// <summary>
	/// One row of the MRTN table. It holds a Year, a name, a double price ratio, three text keys
	/// and four integers, loaded and compared like the other records.
	/// </summary>
	public class CropData_MRTN2013 : SnapPlusBase<CropData_MRTN2013>
	{
		private bool		m_isDirty	= true;
		private Guid		m_ID 		= Guid.NewGuid();
		private int 		m_Year 		= 0;
		private string 		m_Name 		= "";
		private double 		m_PriceRatio 		= 0;
		private string 		m_SubsoilGroup 		= "";
		private string 		m_PrevCrop 		= "";
		private string 		m_YieldPotential 		= "";
		private int 		m_Min 		= 0;
		/// <summary>
		/// Mrtn sits between Min and Max only by name. Nothing here enforces Min &lt;= Mrtn &lt;=
		/// Max.
		/// </summary>
		private int 		m_Mrtn 		= 0;
		private int 		m_Max 		= 0;
		private int 		m_PPNT 		= 0;

		public CropData_MRTN2013()
		{
		}

		public bool IsDirty
		{
			get
			{
				return this.m_isDirty;
			}
			set
			{
				this.m_isDirty = value;
			}
		}
		public Guid ID
		{
			get
			{
				return this.m_ID;
			}
			set
			{
				string temp = value.ToString();
				// Round-trips the Guid through text to the same value and marks the object dirty.
				this.m_ID = Guid.Parse( temp);
				this.IsDirty = true;
			}
		}
		public int Year
		{
			get
			{
				return this.m_Year;
			}
			set
			{
				// Any integer is accepted, including 0, which is also what Map stores when the
				// column is missing or null.
				this.m_Year = value;
				this.IsDirty = true;
			}
		}
		public string Name
		{
			get
			{
				return this.m_Name;
			}
			set
			{
				var temp = value ?? "";
				this.m_Name = temp;
				this.IsDirty = true;
			}
		}
		public double PriceRatio
		{
			get
			{
				return this.m_PriceRatio;
			}
			set
			{
				this.m_PriceRatio = value;
				this.IsDirty = true;
			}
		}
		public string SubsoilGroup
		{
			get
			{
				return this.m_SubsoilGroup;
			}
			set
			{
				var temp = value ?? "";
				this.m_SubsoilGroup = temp;
				this.IsDirty = true;
			}
		}
		public string PrevCrop
		{
			get
			{
				return this.m_PrevCrop;
			}
			set
			{
				var temp = value ?? "";
				this.m_PrevCrop = temp;
				this.IsDirty = true;
			}
		}
		public string YieldPotential
		{
			get
			{
				return this.m_YieldPotential;
			}
			set
			{
				var temp = value ?? "";
				this.m_YieldPotential = temp;
				this.IsDirty = true;
			}
		}
		public int Min
		{
			get
			{
				return this.m_Min;
			}
			set
			{
				this.m_Min = value;
				this.IsDirty = true;
			}
		}
		public int Mrtn
		{
			get
			{
				return this.m_Mrtn;
			}
			set
			{
				this.m_Mrtn = value;
				this.IsDirty = true;
			}
		}
		public int Max
		{
			get
			{
				return this.m_Max;
			}
			set
			{
				this.m_Max = value;
				this.IsDirty = true;
			}
		}
		public int PPNT
		{
			get
			{
				return this.m_PPNT;
			}
			set
			{
				this.m_PPNT = value;
				this.IsDirty = true;
			}
		}



		/// <summary>
		/// Guards the four text properties. Year, PriceRatio and the integer fields need no null
		/// check.
		/// </summary>
		public void Validate()
		{
			if( this.Name == null)
			{
				this.Name = "";
			}
			if( this.SubsoilGroup == null)
			{
				this.SubsoilGroup = "";
			}
			if( this.PrevCrop == null)
			{
				this.PrevCrop = "";
			}
			if( this.YieldPotential == null)
			{
				this.YieldPotential = "";
			}
		}


		/// <summary>
		/// Checks all eleven properties. PriceRatio is a double compared exactly, so two ratios
		/// that differ only by rounding are unequal.
		/// </summary>
		public override bool Equals(object obj)
		{
			// If parameter is null or of another type return false.
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}

			var p = (CropData_MRTN2013)obj;

			// Return true if the fields match:
			return(		(this.ID == p.ID)
						&& (this.Year == p.Year)
						&& (this.Name == p.Name)
						&& (this.PriceRatio == p.PriceRatio)
						&& (this.SubsoilGroup == p.SubsoilGroup)
						&& (this.PrevCrop == p.PrevCrop)
						&& (this.YieldPotential == p.YieldPotential)
						&& (this.Min == p.Min)
						&& (this.Mrtn == p.Mrtn)
						&& (this.Max == p.Max)
						&& (this.PPNT == p.PPNT)
						);
		}

		public override int GetHashCode()
		{
			// Uses only ID, matching the rule that equal records share an ID.
			return this.ID.GetHashCode();
		}


		/// <summary>
		/// Mapper class for CropData_MRTN2013
		/// </summary>
		private class Mapper : MapperBase<CropData_MRTN2013>
		{
			/// <summary>
			/// Fills the MRTN record column by column with the same fallbacks as the other mappers.
			/// Any failed conversion propagates out of Map.
			/// </summary>
			protected override CropData_MRTN2013 Map(IDataRecord record)
			{
				try
				{
        CropData_MRTN2013 item = new CropData_MRTN2013();

					string temp = null;
					Guid guidTry;
					try
					{
						temp = record["ID"].ToString();
					}
					catch
					{
						temp = ( guidTry = Guid.NewGuid()).ToString();
					}
					// An ID shorter than 36 characters, such as "" from a DBNull, becomes
					// Guid.Empty.
					if( temp.Length < 36)
					{
						temp = ( guidTry = Guid.Empty).ToString();
					}
					if( Guid.TryParse( temp, out guidTry))
					{
						item.ID = guidTry;
					}
					try{ temp = record["Year"].ToString(); } catch { temp = (0).ToString(); }
					if( temp == "") temp = "0";
					// Year goes through Convert.ToInt32, so text like "2013.0" throws instead of
					// truncating.
					item.Year = Convert.ToInt32(temp);
					try{ temp = record["Name"].ToString(); } catch { temp = ""; }
					item.Name = temp;
					try{ temp = record["PriceRatio"].ToString(); } catch { temp = (0.0).ToString(); }
					if( temp == "") temp = "0";
					// Culture-dependent parse of the price ratio. An empty value reads as 0.
					item.PriceRatio = Convert.ToDouble(temp);
					try{ temp = record["SubsoilGroup"].ToString(); } catch { temp = ""; }
					item.SubsoilGroup = temp;
					try{ temp = record["PrevCrop"].ToString(); } catch { temp = ""; }
					item.PrevCrop = temp;
					try{ temp = record["YieldPotential"].ToString(); } catch { temp = ""; }
					item.YieldPotential = temp;
					try{ temp = record["Min"].ToString(); } catch { temp = (0).ToString(); }
					if( temp == "") temp = "0";
					item.Min = Convert.ToInt32(temp);
					try{ temp = record["Mrtn"].ToString(); } catch { temp = (0).ToString(); }
					if( temp == "") temp = "0";
					item.Mrtn = Convert.ToInt32(temp);
					try{ temp = record["Max"].ToString(); } catch { temp = (0).ToString(); }
					if( temp == "") temp = "0";
					item.Max = Convert.ToInt32(temp);
					try{ temp = record["PPNT"].ToString(); } catch { temp = (0).ToString(); }
					if( temp == "") temp = "0";
					// PPNT is the last field loaded; the dirty reset below must come after it.
					item.PPNT = Convert.ToInt32(temp);


					// Marks the freshly loaded record as unchanged.
					item.IsDirty = false;
					return item;
				}
				catch
				{
					throw;
				}
			}
		}
		public class Reader : SnapPlusReaderBase<CropData_MRTN2013>
		{
			#region ReaderBaseImplemenation
			protected override MapperBase<CropData_MRTN2013> GetMapper()
			{
				// A fresh, stateless mapper each call.
				return new Mapper();
			}
			#endregion ReaderBaseImplemenation

      public Reader()
      {
      }
      public Reader( string connectionString)
      {
        // Hands the connection string to the base class.
        this.ConnectionString = connectionString;
      }
		}
	}
	/// <summary>
	/// One row of the N recommendation table. It matches the K2O record's shape except that a soil
	/// organic-matter range of two doubles replaces the soil test level text.
	/// </summary>
	public class CropData_NRec2013 : SnapPlusBase<CropData_NRec2013>
	{
		private bool		m_isDirty	= true;
		private Guid		m_ID 		= Guid.NewGuid();
		private string 		m_cropName 		= "";
		private string 		m_YieldGoal 		= "";
		private double 		m_Low 		= 0;
		private double 		m_High 		= 0;
		private string 		m_Units 		= "";
		/// <summary>
		/// SoilOMLow and SoilOMHigh default to 0, the same value Map uses for a missing or null
		/// column.
		/// </summary>
		private double 		m_SoilOMLow 		= 0;
		private double 		m_SoilOMHigh 		= 0;
		private int 		m_Value 		= 0;

		public CropData_NRec2013()
		{
		}

		public bool IsDirty
		{
			get
			{
				return this.m_isDirty;
			}
			set
			{
				this.m_isDirty = value;
			}
		}
		public Guid ID
		{
			get
			{
				return this.m_ID;
			}
			set
			{
				string temp = value.ToString();
				// Text round-trip of the Guid to the same value, marking the object dirty.
				this.m_ID = Guid.Parse( temp);
				this.IsDirty = true;
			}
		}
		public string cropName
		{
			get
			{
				return this.m_cropName;
			}
			set
			{
				var temp = value ?? "";
				this.m_cropName = temp;
				this.IsDirty = true;
			}
		}
		public string YieldGoal
		{
			get
			{
				return this.m_YieldGoal;
			}
			set
			{
				var temp = value ?? "";
				this.m_YieldGoal = temp;
				this.IsDirty = true;
			}
		}
		public double Low
		{
			get
			{
				return this.m_Low;
			}
			set
			{
				this.m_Low = value;
				this.IsDirty = true;
			}
		}
		public double High
		{
			get
			{
				return this.m_High;
			}
			set
			{
				this.m_High = value;
				this.IsDirty = true;
			}
		}
		public string Units
		{
			get
			{
				return this.m_Units;
			}
			set
			{
				// A null Units value is stored as an empty string.
				var temp = value ?? "";
				this.m_Units = temp;
				this.IsDirty = true;
			}
		}
		public double SoilOMLow
		{
			get
			{
				return this.m_SoilOMLow;
			}
			set
			{
				this.m_SoilOMLow = value;
				this.IsDirty = true;
			}
		}
		public double SoilOMHigh
		{
			get
			{
				return this.m_SoilOMHigh;
			}
			set
			{
				this.m_SoilOMHigh = value;
				this.IsDirty = true;
			}
		}
		public int Value
		{
			get
			{
				return this.m_Value;
			}
			set
			{
				this.m_Value = value;
				this.IsDirty = true;
			}
		}



		/// <summary>
		/// Guards the three text properties. The doubles and Value need no check.
		/// </summary>
		public void Validate()
		{
			if( this.cropName == null)
			{
				this.cropName = "";
			}
			if( this.YieldGoal == null)
			{
				this.YieldGoal = "";
			}
			if( this.Units == null)
			{
				this.Units = "";
			}
		}


		/// <summary>
		/// Compares both yield bounds and both organic-matter bounds exactly as doubles, along with
		/// the text keys and Value.
		/// </summary>
		public override bool Equals(object obj)
		{
			// If parameter is null or of another type return false.
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}

			var p = (CropData_NRec2013)obj;

			// Return true if the fields match:
			return(		(this.ID == p.ID)
						&& (this.cropName == p.cropName)
						&& (this.YieldGoal == p.YieldGoal)
						&& (this.Low == p.Low)
						&& (this.High == p.High)
						&& (this.Units == p.Units)
						&& (this.SoilOMLow == p.SoilOMLow)
						&& (this.SoilOMHigh == p.SoilOMHigh)
						&& (this.Value == p.Value)
						);
		}

		public override int GetHashCode()
		{
			// Hash by ID only, in line with Equals.
			return this.ID.GetHashCode();
		}


		/// <summary>
		/// Mapper class for CropData_NRec2013
		/// </summary>
		private class Mapper : MapperBase<CropData_NRec2013>
		{
			/// <summary>
			/// Loads the N recommendation row with per-column fallbacks. Unparseable numbers raise
			/// an exception through the outer rethrow.
			/// </summary>
			protected override CropData_NRec2013 Map(IDataRecord record)
			{
				try
				{
        CropData_NRec2013 item = new CropData_NRec2013();

					string temp = null;
					Guid guidTry;
					try
					{
						temp = record["ID"].ToString();
					}
					catch
					{
						temp = ( guidTry = Guid.NewGuid()).ToString();
					}
					if( temp.Length < 36)
					{
						temp = ( guidTry = Guid.Empty).ToString();
					}
					if( Guid.TryParse( temp, out guidTry))
					{
						item.ID = guidTry;
					}
					try{ temp = record["cropName"].ToString(); } catch { temp = ""; }
					item.cropName = temp;
					try{ temp = record["YieldGoal"].ToString(); } catch { temp = ""; }
					item.YieldGoal = temp;
					try{ temp = record["Low"].ToString(); } catch { temp = (0.0).ToString(); }
					if( temp == "") temp = "0";
					item.Low = Convert.ToDouble(temp);
					try{ temp = record["High"].ToString(); } catch { temp = (0.0).ToString(); }
					if( temp == "") temp = "0";
					item.High = Convert.ToDouble(temp);
					try{ temp = record["Units"].ToString(); } catch { temp = ""; }
					item.Units = temp;
					try{ temp = record["SoilOMLow"].ToString(); } catch { temp = (0.0).ToString(); }
					if( temp == "") temp = "0";
					// Parsed in the current culture, the same culture the record used to produce
					// the text.
					item.SoilOMLow = Convert.ToDouble(temp);
					try{ temp = record["SoilOMHigh"].ToString(); } catch { temp = (0.0).ToString(); }
					if( temp == "") temp = "0";
					item.SoilOMHigh = Convert.ToDouble(temp);
					try{ temp = record["Value"].ToString(); } catch { temp = (0).ToString(); }
					if( temp == "") temp = "0";
					// Value is an integer, so a stored fractional value makes Convert.ToInt32
					// throw.
					item.Value = Convert.ToInt32(temp);


					// Must follow every assignment, since each setter above set IsDirty to true.
					item.IsDirty = false;
					return item;
				}
				catch
				{
					throw;
				}
			}
		}
		public class Reader : SnapPlusReaderBase<CropData_NRec2013>
		{
			#region ReaderBaseImplemenation
			protected override MapperBase<CropData_NRec2013> GetMapper()
			{
				// The reader base obtains the private mapper only through this override.
				return new Mapper();
			}
			#endregion ReaderBaseImplemenation

      public Reader()
      {
      }
      public Reader( string connectionString)
      {
        // Stores the connection used by the base class's reads.
        this.ConnectionString = connectionString;
      }
		}
	}
}
