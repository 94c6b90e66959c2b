/*
 * Turns one IDataRecord into a biosolid source item and lets callers compare items by value. The
 * nested Reader hands its base reader type a private Mapper through GetMapper. Map reads each
 * column by name, fills the item through its property setters, and then clears the dirty flag.
 * Every setter raises IsDirty, so the flag tracks edits made after mapping. Equals and GetHashCode
 * use the same twenty-three value fields and leave IsDirty out, so a clean item and a dirty item
 * with the same values are equal.
 */
using System;
using BasicDAL;
using BasicDAL.Abstract;
using System.Data;
using System.Data.OleDb;

namespace SnapPlus.SnapPlusV1DAL
{
	/// <summary>
	/// One biosolid source per client, farm, storage and year, with its nutrient analysis and the
	/// first, second and third year N, P2O5 and K2O credits; compared by value.
	/// </summary>
	public class SnapBioSolidSource : SnapPlusBase<SnapBioSolidSource>
	{
		#region mapper

		/// <summary>
		/// Private, so code outside this class reaches it only through Reader.GetMapper.
		/// </summary>
		private class Mapper : MapperBase<SnapBioSolidSource>
        {
			/// <summary>
			/// Each column goes through the same steps: read the value as text, replace a failed
			/// lookup or an empty value with a default, convert it, then assign it through the
			/// setter. Only the lookup and ToString are guarded, not the conversion.
			/// </summary>
			protected override SnapBioSolidSource Map(IDataRecord record)
            {
                try
                {
                    // The new item starts dirty and holds the field defaults. Every column below
                    // overwrites a default, even when the column is absent.
                    SnapBioSolidSource item = new SnapBioSolidSource();
                    // Each column's try or catch assigns this before it is read, so no text
                    // carries over from the previous column.
                    string colString = null;

                    // Column names here are matched by the record's own lookup rules; a failed
                    // lookup is treated as an absent column and takes the default.
                    try { colString = record["clientID"].ToString(); }
                    catch { colString = ""; }
                    item.clientID = colString;

                    try { colString = record["farmID"].ToString(); }
                    catch { colString = ""; }
                    item.farmID = colString;

                    try { colString = record["StorageID"].ToString(); }
                    catch { colString = ""; }
                    item.StorageID = colString;

                    // A NULL in StorageYear or SolidUnits reads as 0, as in the doubles below.
                    try { colString = record["StorageYear"].ToString(); }
                    catch { colString = "0"; }
                    if (colString == "") colString = "0";
                    // Convert.ToInt32 parses with the current culture and accepts only whole
                    // numbers. A value such as "2019" gives 2019, while "2019.5" or non-numeric
                    // text throws past the per-column guard and out of Map.
                    item.StorageYear = Convert.ToInt32(colString);

                    try { colString = record["SolidUnits"].ToString(); }
                    catch { colString = "0"; }
                    if (colString == "") colString = "0";
                    // Any fractional or non-numeric text here throws, just as it does for
                    // StorageYear.
                    item.SolidUnits = Convert.ToInt32(colString);

                    try { colString = record["Density"].ToString(); }
                    catch { colString = "0"; }
                    // DBNull becomes "" through ToString, so "" is mapped to "0" before
                    // conversion; a NULL analysis value therefore reads as 0 and cannot be told
                    // apart from a stored 0.
                    if (colString == "") colString = "0";
                    item.Density = Convert.ToDouble(colString);

                    try { colString = record["PctSolids"].ToString(); }
                    catch { colString = "0"; }
                    if (colString == "") colString = "0";
                    // For example, a stored 85.5 reads as 85.5, and a NULL becomes "", then "0",
                    // then 0.
                    item.PctSolids = Convert.ToDouble(colString);

                    try { colString = record["TKN"].ToString(); }
                    catch { colString = "0"; }
                    if (colString == "") colString = "0";
                    // TKN, NH4 and OrgN are each stored as read. Map derives none of them from the
                    // others.
                    item.TKN = Convert.ToDouble(colString);

                    try { colString = record["NH4"].ToString(); }
                    catch { colString = "0"; }
                    if (colString == "") colString = "0";
                    item.NH4 = Convert.ToDouble(colString);

                    try { colString = record["OrgN"].ToString(); }
                    catch { colString = "0"; }
                    if (colString == "") colString = "0";
                    item.OrgN = Convert.ToDouble(colString);

                    try { colString = record["TP"].ToString(); }
                    catch { colString = "0"; }
                    if (colString == "") colString = "0";
                    item.TP = Convert.ToDouble(colString);

                    try { colString = record["TRK"].ToString(); }
                    catch { colString = "0"; }
                    if (colString == "") colString = "0";
                    item.TRK = Convert.ToDouble(colString);

                    // NI is kept as text, so a NULL stays "" rather than becoming "0".
                    try { colString = record["NI"].ToString(); }
                    catch { colString = ""; }
                    item.NI = colString;

                    try { colString = record["FirstYearNSurface"].ToString(); }
                    catch { colString = "0"; }
                    if (colString == "") colString = "0";
                    // The two first-year N values come from separate columns, while the
                    // second-year and third-year N values each have a single column.
                    item.FirstYearNSurface = Convert.ToDouble(colString);

                    try { colString = record["FirstYearNIncorp"].ToString(); }
                    catch { colString = "0"; }
                    if (colString == "") colString = "0";
                    item.FirstYearNIncorp = Convert.ToDouble(colString);

                    try { colString = record["SecondYearN"].ToString(); }
                    catch { colString = "0"; }
                    if (colString == "") colString = "0";
                    item.SecondYearN = Convert.ToDouble(colString);

                    try { colString = record["ThirdYearN"].ToString(); }
                    catch { colString = "0"; }
                    if (colString == "") colString = "0";
                    // Like the analysis values, the year credits are taken straight from their
                    // columns and are not computed from the analysis.
                    item.ThirdYearN = Convert.ToDouble(colString);

                    try { colString = record["FirstYearP2O5"].ToString(); }
                    catch { colString = "0"; }
                    if (colString == "") colString = "0";
                    item.FirstYearP2O5 = Convert.ToDouble(colString);

                    try { colString = record["SecondYearP2O5"].ToString(); }
                    catch { colString = "0"; }
                    if (colString == "") colString = "0";
                    item.SecondYearP2O5 = Convert.ToDouble(colString);

                    try { colString = record["ThirdYearP2O5"].ToString(); }
                    catch { colString = "0"; }
                    if (colString == "") colString = "0";
                    item.ThirdYearP2O5 = Convert.ToDouble(colString);

                    try { colString = record["FirstYearK2O"].ToString(); }
                    catch { colString = "0"; }
                    if (colString == "") colString = "0";
                    item.FirstYearK2O = Convert.ToDouble(colString);

                    try { colString = record["SecondYearK2O"].ToString(); }
                    catch { colString = "0"; }
                    if (colString == "") colString = "0";
                    item.SecondYearK2O = Convert.ToDouble(colString);

                    try { colString = record["ThirdYearK2O"].ToString(); }
                    catch { colString = "0"; }
                    if (colString == "") colString = "0";
                    // This is the last column read. IsDirty can only be cleared after this
                    // assignment, because this setter marks the item dirty again.
                    item.ThirdYearK2O = Convert.ToDouble(colString);

                    // Cleared after all assignments because each setter marks the item dirty.
                    item.IsDirty = false;

                    // A conversion exception from any column reaches the outer catch, which
                    // rethrows it unchanged. No partly filled item is returned.
                    return item;
                }
                catch { throw; }
			}
		}

		public class Reader : SnapPlusReaderBase<SnapBioSolidSource>
        {
			/// <summary>
			/// A new Mapper is created on each call. It holds no state, so separate calls share
			/// nothing.
			/// </summary>
			protected override MapperBase<SnapBioSolidSource> GetMapper()
            {
				return new SnapBioSolidSource.Mapper();
			}

            /// <summary>
            /// Leaves ConnectionString as the base reader type sets it, so a caller must supply one
            /// before querying.
            /// </summary>
            public Reader() { }

            public Reader(string connectionString)
            {
                // The connection string is stored on the base reader before any query can run.
                base.ConnectionString = connectionString;
            }
		}
		
		#endregion

		/// <summary>
		/// New items start dirty; only the mapper, or a caller, marks them clean.
		/// </summary>
		private bool m_isDirty = true;
		/// <summary>
		/// Setting this does not mark anything else. Equals and GetHashCode ignore it.
		/// </summary>
		public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }

		private string m_clientID = "";
		/// <summary>
		/// A null is stored as "", so the string properties never hold null. GetHashCode relies on
		/// this when it calls GetHashCode on them.
		/// </summary>
		public string clientID { get { return m_clientID; } set { m_clientID = (value ?? ""); IsDirty = true; } }

		private string m_farmID = "";
		public string farmID { get { return m_farmID; } set { m_farmID = (value ?? ""); IsDirty = true; } }

		private string m_StorageID = "";
		public string StorageID { get { return m_StorageID; } set { m_StorageID = (value ?? ""); IsDirty = true; } }

		private int m_StorageYear = 0;
		/// <summary>
		/// Any int is accepted. No range check is made here or in Validate.
		/// </summary>
		public int StorageYear { get { return m_StorageYear; } set { m_StorageYear = value; IsDirty = true; } }

		private int m_SolidUnits = 0;
		/// <summary>
		/// Read as a whole number by the mapper, so its column must hold integer values.
		/// </summary>
		public int SolidUnits { get { return m_SolidUnits; } set { m_SolidUnits = value; IsDirty = true; } }

		private double m_Density = 0;
		public double Density { get { return m_Density; } set { m_Density = value; IsDirty = true; } }

		private double m_PctSolids = 0;
		public double PctSolids { get { return m_PctSolids; } set { m_PctSolids = value; IsDirty = true; } }

		private double m_TKN = 0;
		public double TKN { get { return m_TKN; } set { m_TKN = value; IsDirty = true; } }

		private double m_NH4 = 0;
		public double NH4 { get { return m_NH4; } set { m_NH4 = value; IsDirty = true; } }

		private double m_OrgN = 0;
		public double OrgN { get { return m_OrgN; } set { m_OrgN = value; IsDirty = true; } }

		private double m_TP = 0;
		public double TP { get { return m_TP; } set { m_TP = value; IsDirty = true; } }

		private double m_TRK = 0;
		public double TRK { get { return m_TRK; } set { m_TRK = value; IsDirty = true; } }

		private string m_NI = "";
		/// <summary>
		/// Unlike the numeric fields, an absent or NULL NI stays "".
		/// </summary>
		public string NI { get { return m_NI; } set { m_NI = (value ?? ""); IsDirty = true; } }

		private double m_FirstYearNSurface = 0;
		/// <summary>
		/// Each credit setter stores the value as given, with no range or sign check.
		/// </summary>
		public double FirstYearNSurface { get { return m_FirstYearNSurface; } set { m_FirstYearNSurface = value; IsDirty = true; } }

		private double m_FirstYearNIncorp = 0;
		public double FirstYearNIncorp { get { return m_FirstYearNIncorp; } set { m_FirstYearNIncorp = value; IsDirty = true; } }

		private double m_SecondYearN = 0;
		public double SecondYearN { get { return m_SecondYearN; } set { m_SecondYearN = value; IsDirty = true; } }

		private double m_ThirdYearN = 0;
		public double ThirdYearN { get { return m_ThirdYearN; } set { m_ThirdYearN = value; IsDirty = true; } }

		private double m_FirstYearP2O5 = 0;
		public double FirstYearP2O5 { get { return m_FirstYearP2O5; } set { m_FirstYearP2O5 = value; IsDirty = true; } }

		private double m_SecondYearP2O5 = 0;
		public double SecondYearP2O5 { get { return m_SecondYearP2O5; } set { m_SecondYearP2O5 = value; IsDirty = true; } }

		private double m_ThirdYearP2O5 = 0;
		public double ThirdYearP2O5 { get { return m_ThirdYearP2O5; } set { m_ThirdYearP2O5 = value; IsDirty = true; } }

		private double m_FirstYearK2O = 0;
		public double FirstYearK2O { get { return m_FirstYearK2O; } set { m_FirstYearK2O = value; IsDirty = true; } }

		private double m_SecondYearK2O = 0;
		public double SecondYearK2O { get { return m_SecondYearK2O; } set { m_SecondYearK2O = value; IsDirty = true; } }

		private double m_ThirdYearK2O = 0;
		/// <summary>
		/// Last of the credit fields. Equals and GetHashCode also end with it.
		/// </summary>
		public double ThirdYearK2O { get { return m_ThirdYearK2O; } set { m_ThirdYearK2O = value; IsDirty = true; } }

		/// <summary>
		/// Only the four string properties are checked, because the int and double fields cannot be
		/// null. Any reassignment goes through the setter and marks the item dirty.
		/// </summary>
		public void Validate()
		{
			if (clientID == null) clientID = "";
            if (farmID == null) farmID = "";
            if (StorageID == null) StorageID = "";
            if (NI == null) NI = "";

        }

        /// <summary>
        /// Doubles compare with ==, so NaN never equals itself and an item holding NaN is not equal
        /// to its own copy.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Only the exact runtime type matches, so a derived type compares as unequal even when
            // every field matches.
            if (obj == null || this.GetType() != obj.GetType()) return false;

            // String == is ordinal and case-sensitive, so "A1" and "a1" differ. A difference in
            // any single field makes the items unequal.
            return (
                    this.clientID == ((SnapBioSolidSource)obj).clientID
                    && this.farmID == ((SnapBioSolidSource)obj).farmID
                    && this.StorageID == ((SnapBioSolidSource)obj).StorageID
                    && this.StorageYear == ((SnapBioSolidSource)obj).StorageYear
                    && this.SolidUnits == ((SnapBioSolidSource)obj).SolidUnits
                    && this.Density == ((SnapBioSolidSource)obj).Density
                    && this.PctSolids == ((SnapBioSolidSource)obj).PctSolids
                    && this.TKN == ((SnapBioSolidSource)obj).TKN
                    && this.NH4 == ((SnapBioSolidSource)obj).NH4
                    && this.OrgN == ((SnapBioSolidSource)obj).OrgN
                    && this.TP == ((SnapBioSolidSource)obj).TP
                    && this.TRK == ((SnapBioSolidSource)obj).TRK
                    && this.NI == ((SnapBioSolidSource)obj).NI
                    && this.FirstYearNSurface == ((SnapBioSolidSource)obj).FirstYearNSurface
                    && this.FirstYearNIncorp == ((SnapBioSolidSource)obj).FirstYearNIncorp
                    && this.SecondYearN == ((SnapBioSolidSource)obj).SecondYearN
                    && this.ThirdYearN == ((SnapBioSolidSource)obj).ThirdYearN
                    && this.FirstYearP2O5 == ((SnapBioSolidSource)obj).FirstYearP2O5
                    && this.SecondYearP2O5 == ((SnapBioSolidSource)obj).SecondYearP2O5
                    && this.ThirdYearP2O5 == ((SnapBioSolidSource)obj).ThirdYearP2O5
                    && this.FirstYearK2O == ((SnapBioSolidSource)obj).FirstYearK2O
                    && this.SecondYearK2O == ((SnapBioSolidSource)obj).SecondYearK2O
                    && this.ThirdYearK2O == ((SnapBioSolidSource)obj).ThirdYearK2O
            );
        }
        /// <summary>
        /// XOR of the field hashes is consistent with Equals; fields with equal values cancel each
        /// other out of the result.
        /// </summary>
        public override int GetHashCode()
        {
            // The same fields Equals compares are used here, so equal items always give equal
            // hashes. Unequal items can still collide.
            return
                0
                ^ clientID.GetHashCode()
                ^ farmID.GetHashCode()
                ^ StorageID.GetHashCode()
                ^ StorageYear.GetHashCode()
                ^ SolidUnits.GetHashCode()
                ^ Density.GetHashCode()
                ^ PctSolids.GetHashCode()
                ^ TKN.GetHashCode()
                ^ NH4.GetHashCode()
                ^ OrgN.GetHashCode()
                ^ TP.GetHashCode()
                ^ TRK.GetHashCode()
                ^ NI.GetHashCode()
                ^ FirstYearNSurface.GetHashCode()
                ^ FirstYearNIncorp.GetHashCode()
                ^ SecondYearN.GetHashCode()
                ^ ThirdYearN.GetHashCode()
                ^ FirstYearP2O5.GetHashCode()
                ^ SecondYearP2O5.GetHashCode()
                ^ ThirdYearP2O5.GetHashCode()
                ^ FirstYearK2O.GetHashCode()
                ^ SecondYearK2O.GetHashCode()
                ^ ThirdYearK2O.GetHashCode()
            ;
        }
	}
}
