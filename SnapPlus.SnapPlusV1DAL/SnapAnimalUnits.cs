/*
 * Holds one row of animal counts and animal units for a client, farm, plan year and animal type,
 * and builds such rows from data records. Reader passes the private Mapper to SnapPlusReaderBase
 * through GetMapper, and Mapper turns each IDataRecord into an instance by reading every column by
 * name, with a fallback default for each. Every property setter marks the object dirty, so Mapper
 * clears the flag as its last step. Equals and GetHashCode use the same eight fields, so equal
 * rows hash alike.
 */
using System;
using BasicDAL;
using BasicDAL.Abstract;
using System.Data;
using System.Data.OleDb;

namespace SnapPlus.SnapPlusV1DAL
{
	public class SnapAnimalUnits : SnapPlusBase<SnapAnimalUnits>
	{
		#region mapper

		private class Mapper : MapperBase<SnapAnimalUnits>
        {
			/// <summary>
			/// Each column is read in its own try, so an absent column does not stop the rest. Text
			/// such as "2.5" or "abc" in an integer column still makes Convert.ToInt32 throw
			/// FormatException, which the outer catch passes on to the caller.
			/// </summary>
			protected override SnapAnimalUnits Map(IDataRecord record)
            {
                try
                {
                    SnapAnimalUnits item = new SnapAnimalUnits();
                    string colString = null;

                    // A missing column falls back to a default, and a present DBNull gives "" from
                    // ToString, which is read as "0" before the Convert.ToInt32 calls below.
                    try { colString = record["clientId"].ToString(); }
                    catch { colString = ""; }
                    item.clientId = colString;

                    try { colString = record["farmId"].ToString(); }
                    catch { colString = ""; }
                    item.farmId = colString;

                    try { colString = record["planYear"].ToString(); }
                    catch { colString = "0"; }
                    if (colString == "") colString = "0";
                    item.planYear = Convert.ToInt32(colString);

                    try { colString = record["animalType"].ToString(); }
                    catch { colString = ""; }
                    item.animalType = colString;

                    try { colString = record["animalNumber"].ToString(); }
                    catch { colString = "0"; }
                    if (colString == "") colString = "0";
                    item.animalNumber = Convert.ToInt32(colString);

                    try { colString = record["animalUnits"].ToString(); }
                    catch { colString = "0"; }
                    if (colString == "") colString = "0";
                    item.animalUnits = Convert.ToInt32(colString);

                    try { colString = record["animalNumberFed"].ToString(); }
                    catch { colString = "0"; }
                    if (colString == "") colString = "0";
                    item.animalNumberFed = Convert.ToInt32(colString);

                    try { colString = record["animalUnitsFed"].ToString(); }
                    catch { colString = "0"; }
                    if (colString == "") colString = "0";
                    item.animalUnitsFed = Convert.ToInt32(colString);

                    // Each setter above sets IsDirty to true, so this reset must come after the
                    // last assignment or every loaded row would look modified.
                    item.IsDirty = false;

                    return item;
                }
                catch { throw; }
			}
		}

		public class Reader : SnapPlusReaderBase<SnapAnimalUnits>
        {
			/// <summary>
			/// Returns a new Mapper on each call; this is the reader's only route to the private
			/// mapping code.
			/// </summary>
			protected override MapperBase<SnapAnimalUnits> GetMapper()
            {
				return new SnapAnimalUnits.Mapper();
			}

            public Reader() { }

            /// <summary>
            /// Stores the connection string on the base reader; the parameterless constructor
            /// leaves it unset here.
            /// </summary>
            public Reader(string connectionString)
            {
                base.ConnectionString = connectionString;
            }
		}
		
		#endregion

		/// <summary>
		/// Starts true, so a newly constructed row counts as unsaved until Mapper or a caller
		/// clears it.
		/// </summary>
		private bool m_isDirty = true;
		public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }

		private string m_clientId = "";
		/// <summary>
		/// Null is stored as "", so clientId, farmId and animalType are never null, which lets
		/// GetHashCode call GetHashCode on them without a null check.
		/// </summary>
		public string clientId { get { return m_clientId; } set { m_clientId = (value ?? ""); IsDirty = true; } }

		private string m_farmId = "";
		public string farmId { get { return m_farmId; } set { m_farmId = (value ?? ""); IsDirty = true; } }

		private int m_planYear = 0;
		public int planYear { get { return m_planYear; } set { m_planYear = value; IsDirty = true; } }

		private string m_animalType = "";
		public string animalType { get { return m_animalType; } set { m_animalType = (value ?? ""); IsDirty = true; } }

		private int m_animalNumber = 0;
		public int animalNumber { get { return m_animalNumber; } set { m_animalNumber = value; IsDirty = true; } }

		private int m_animalUnits = 0;
		public int animalUnits { get { return m_animalUnits; } set { m_animalUnits = value; IsDirty = true; } }

		private int m_animalNumberFed = 0;
		public int animalNumberFed { get { return m_animalNumberFed; } set { m_animalNumberFed = value; IsDirty = true; } }

		private int m_animalUnitsFed = 0;
		public int animalUnitsFed { get { return m_animalUnitsFed; } set { m_animalUnitsFed = value; IsDirty = true; } }

		public void Validate()
		{
			if (clientId == null) clientId = "";
            if (farmId == null) farmId = "";
            if (animalType == null) animalType = "";

        }

        public override bool Equals(object obj)
        {
            // The exact-type check means an instance of a derived type never equals a
            // SnapAnimalUnits, even with the same field values; the string fields compare
            // ordinally with ==.
            if (obj == null || this.GetType() != obj.GetType()) return false;

            return (
                    this.clientId == ((SnapAnimalUnits)obj).clientId
                    && this.farmId == ((SnapAnimalUnits)obj).farmId
                    && this.planYear == ((SnapAnimalUnits)obj).planYear
                    && this.animalType == ((SnapAnimalUnits)obj).animalType
                    && this.animalNumber == ((SnapAnimalUnits)obj).animalNumber
                    && this.animalUnits == ((SnapAnimalUnits)obj).animalUnits
                    && this.animalNumberFed == ((SnapAnimalUnits)obj).animalNumberFed
                    && this.animalUnitsFed == ((SnapAnimalUnits)obj).animalUnitsFed
            );
        }
        public override int GetHashCode()
        {
            // XOR of the eight field hashes; the leading 0 does not change the result. XOR ignores
            // which field a value came from, so animalNumber 10 with animalUnits 4 hashes the same
            // as 4 with 10, while Equals still tells them apart.
            return
                0
                ^ clientId.GetHashCode()
                ^ farmId.GetHashCode()
                ^ planYear.GetHashCode()
                ^ animalType.GetHashCode()
                ^ animalNumber.GetHashCode()
                ^ animalUnits.GetHashCode()
                ^ animalNumberFed.GetHashCode()
                ^ animalUnitsFed.GetHashCode()
            ;
        }
	}
}
