/*
 * Holds a fertilizer source record: IDs tying it to a farm and a fertilizer, a name, a crop year,
 * four flags, a liquid density, element values (N, P2O5, K2O, S, Mg, Ca, B, Mn, Zn), a cost and
 * the selected units and cost. Every setter except IsDirty's own sets IsDirty to true. The private
 * Mapper fills a new instance from a data record with a default for each column and then clears
 * IsDirty, and Reader hands that mapper to its reader base. AddToList merges an instance into
 * BasicDataAccess.Data.FertilizerSourcesList by ID and updates the first match through CopyTo.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace SnapPlus.BasicDAL
{	
	public class FertilizerSources : SnapPlusBase<FertilizerSources>
	{
		/// <summary>
		/// New objects start dirty; Mapper clears this flag after loading, and any property
		/// assignment sets it again.
		/// </summary>
		private bool m_isDirty = true;
		
		public bool IsDirty
		{
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}


		/// <summary>
		/// A random ID per new instance; Mapper overwrites it only when the record's ID text
		/// parses.
		/// </summary>
		private Guid m_ID = Guid.NewGuid();
		public Guid ID
		{
			get { return m_ID; }
			// Re-parsing gives back an equal Guid, so the assignment's visible effect is setting
			// IsDirty; the two Guid setters below work the same way.
			set { Guid newV = Guid.Parse(value.ToString()); m_ID = newV; IsDirty = true; }
		}

		private Guid m_farmID;
		public Guid farmID
		{
			get { return m_farmID; }
			set { Guid newV = Guid.Parse(value.ToString()); m_farmID = newV; IsDirty = true; }
		}

		/// <summary>
		/// Defaults to Guid.Empty, which is also what Mapper stores when this column cannot be read
		/// or is shorter than a Guid string.
		/// </summary>
		private Guid m_fertilizerID;
		public Guid fertilizerID
		{
			get { return m_fertilizerID; }
			set { Guid newV = Guid.Parse(value.ToString()); m_fertilizerID = newV; IsDirty = true; }
		}

		/// <summary>
		/// The name defaults to an empty string rather than a placeholder, and the setter stores
		/// null as "".
		/// </summary>
		private string m_fertilizerName = "";
		public string fertilizerName
		{
			get { return m_fertilizerName; }
			set { String temp = value  ??  ""; m_fertilizerName = temp; IsDirty = true; }
		}

		private int m_CropYear;
		public int CropYear
		{
			get { return m_CropYear; }
			set { m_CropYear = value; IsDirty = true; }
		}

		/// <summary>
		/// IsActive and IsSolid start true, matching the values Mapper uses when those columns
		/// cannot be read.
		/// </summary>
		private bool m_IsActive = true;
		public bool IsActive
		{
			get { return m_IsActive; }
			set { m_IsActive = value; IsDirty = true; }
		}

		private bool m_IsSolid = true;
		public bool IsSolid
		{
			get { return m_IsSolid; }
			set { m_IsSolid = value; IsDirty = true; }
		}

		private bool m_Nitrification;
		public bool Nitrification
		{
			get { return m_Nitrification; }
			set { m_Nitrification = value; IsDirty = true; }
		}

		private bool m_SlowRelease;
		public bool SlowRelease
		{
			get { return m_SlowRelease; }
			set { m_SlowRelease = value; IsDirty = true; }
		}

		/// <summary>
		/// Starts at 1, the value Mapper also uses when the column cannot be read.
		/// </summary>
		private double m_LiquidDensity = 1;
		public double LiquidDensity
		{
			get { return m_LiquidDensity; }
			set { m_LiquidDensity = value; IsDirty = true; }
		}

		private double m_N;
		public double N
		{
			get { return m_N; }
			set { m_N = value; IsDirty = true; }
		}

		private double m_P2O5;
		public double P2O5
		{
			get { return m_P2O5; }
			set { m_P2O5 = value; IsDirty = true; }
		}

		private double m_K2O;
		public double K2O
		{
			get { return m_K2O; }
			set { m_K2O = value; IsDirty = true; }
		}

		private double m_S;
		public double S
		{
			get { return m_S; }
			set { m_S = value; IsDirty = true; }
		}

		private double m_Mg;
		public double Mg
		{
			get { return m_Mg; }
			set { m_Mg = value; IsDirty = true; }
		}

		private double m_Ca;
		public double Ca
		{
			get { return m_Ca; }
			set { m_Ca = value; IsDirty = true; }
		}

		private double m_B;
		public double B
		{
			get { return m_B; }
			set { m_B = value; IsDirty = true; }
		}

		private double m_Mn;
		public double Mn
		{
			get { return m_Mn; }
			set { m_Mn = value; IsDirty = true; }
		}

		private double m_Zn;
		public double Zn
		{
			get { return m_Zn; }
			set { m_Zn = value; IsDirty = true; }
		}

		private double m_Cost;
		public double Cost
		{
			get { return m_Cost; }
			set { m_Cost = value; IsDirty = true; }
		}

		/// <summary>
		/// Stored as an integer and parsed with Convert.ToInt32, unlike the double-valued fields
		/// around it.
		/// </summary>
		private int m_SelectedUnits;
		public int SelectedUnits
		{
			get { return m_SelectedUnits; }
			set { m_SelectedUnits = value; IsDirty = true; }
		}

		private double m_SelectedCost;
		public double SelectedCost
		{
			get { return m_SelectedCost; }
			set { m_SelectedCost = value; IsDirty = true; }
		}

		/// <summary>
		/// Assigns through the setter only when the name is null, so IsDirty changes only in that
		/// case.
		/// </summary>
		public void Validate()
		{
			if (this.fertilizerName == null) this.fertilizerName = "";
		}

        /// <summary>
        /// Returns true only when no entry had obj's ID and obj itself was added. Otherwise obj's
        /// values go into the first match, which keeps its ID, each later match is passed to
        /// Delete, and Save is called for the type; for example, two matches give one update and
        /// one deletion.
        /// </summary>
        public bool AddToList(FertilizerSources obj, bool save)
        {
            // FindAll builds a separate list, so the deletions below do not change the indexes
            // being looped over.
            List<FertilizerSources> list = BasicDataAccess.Data.FertilizerSourcesList.FindAll(delegate(FertilizerSources f)
            {
                return f.ID.Equals(obj.ID);
            });

            int listCount = list.Count;
            if (listCount == 0)
            {
                BasicDataAccess.Data.FertilizerSourcesList.Add(obj);
            }
            else
            {
                FertilizerSources data = list[0];
                // Every field assignment inside CopyTo marks the existing entry dirty.
                obj.CopyTo(data.ID, data);
            }

            if (listCount > 0)
            {
                // Index 0 is the entry just updated, so only the later duplicates are deleted.
                for (int i = 1; i < listCount; i++)
                {
                    BasicDataAccess.Data.Delete(list[i]);
                }

                BasicDataAccess.Data.Save(typeof(FertilizerSources));
            }

            if (save)
            {
                BasicDataAccess.Data.Save(typeof(FertilizerSources));
            }
            return (listCount == 0);
        }

		//--------------------------------------------------------------------
		public FertilizerSources CopyTo(Guid objID, FertilizerSources obj)
		{
			// A null target yields a new object, so callers must keep the return value.
			if (obj == null) obj = new FertilizerSources();

			obj.ID = this.ID;
			obj.farmID = this.farmID;
			obj.fertilizerID = this.fertilizerID;
			obj.fertilizerName = this.fertilizerName;
			obj.CropYear = this.CropYear;
			obj.IsActive = this.IsActive;
			obj.IsSolid = this.IsSolid;
			obj.Nitrification = this.Nitrification;
			obj.SlowRelease = this.SlowRelease;
			obj.LiquidDensity = this.LiquidDensity;
			obj.N = this.N;
			obj.P2O5 = this.P2O5;
			obj.K2O = this.K2O;
			obj.S = this.S;
			obj.Mg = this.Mg;
			obj.Ca = this.Ca;
			obj.B = this.B;
			obj.Mn = this.Mn;
			obj.Zn = this.Zn;
			obj.Cost = this.Cost;
			obj.SelectedUnits = this.SelectedUnits;
			obj.SelectedCost = this.SelectedCost;
			// Applied after the copy so that a non-empty objID wins; passing Guid.Empty keeps the
			// source's ID.
			if (!objID.Equals(Guid.Empty)) obj.ID = objID;
		
			return obj;
		}
		
		//--------------------------------------------------------------------
		public override bool Equals(Object obj) 
		{
			 	//Check for null and compare run-time types.
				if (obj == null || GetType() != obj.GetType()) return false;

            // All 22 fields must match, with doubles compared exactly, so values like 0.1 + 0.2
            // and 0.3 count as different.
            return ((
				 this.ID ==	((FertilizerSources) obj).ID &&
				 this.farmID ==	((FertilizerSources) obj).farmID &&
				 this.fertilizerID ==	((FertilizerSources) obj).fertilizerID &&
				 this.fertilizerName ==	((FertilizerSources) obj).fertilizerName &&
				 this.CropYear ==	((FertilizerSources) obj).CropYear &&
				 this.IsActive ==	((FertilizerSources) obj).IsActive &&
				 this.IsSolid ==	((FertilizerSources) obj).IsSolid &&
				 this.Nitrification ==	((FertilizerSources) obj).Nitrification &&
				 this.SlowRelease ==	((FertilizerSources) obj).SlowRelease &&
				 this.LiquidDensity ==	((FertilizerSources) obj).LiquidDensity &&
				 this.N ==	((FertilizerSources) obj).N &&
				 this.P2O5 ==	((FertilizerSources) obj).P2O5 &&
				 this.K2O ==	((FertilizerSources) obj).K2O &&
				 this.S ==	((FertilizerSources) obj).S &&
				 this.Mg ==	((FertilizerSources) obj).Mg &&
				 this.Ca ==	((FertilizerSources) obj).Ca &&
				 this.B ==	((FertilizerSources) obj).B &&
				 this.Mn ==	((FertilizerSources) obj).Mn &&
				 this.Zn ==	((FertilizerSources) obj).Zn &&
				 this.Cost ==	((FertilizerSources) obj).Cost &&
				 this.SelectedUnits ==	((FertilizerSources) obj).SelectedUnits &&
				 this.SelectedCost ==	((FertilizerSources) obj).SelectedCost 
			));
		}
		
		/// <summary>
		/// Uses only ID, which equal objects always share, so hashing stays consistent with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return this.ID.GetHashCode();
		}

		private class Mapper : global::BasicDAL.Abstract.MapperBase<FertilizerSources>
		{
			protected override FertilizerSources Map(IDataRecord record)
            {
				try
				{
					FertilizerSources obj = new FertilizerSources();

					String ss = null;
					Guid tGuid;

					// A read failure gives a fresh Guid; a DBNull value reads as "", which the
					// length check turns into Guid.Empty before TryParse.
					try { ss = record["ID"].ToString(); }
					catch { tGuid = Guid.NewGuid(); ss = tGuid.ToString(); }
					if (ss.Length < 36) { tGuid = Guid.Empty; ss = tGuid.ToString(); }
					if (Guid.TryParse(ss, out tGuid)) obj.ID = tGuid;
					// farmID and fertilizerID below fall back to Guid.Empty on a read failure, and
					// a failed TryParse leaves the field's default Guid.Empty.
					try { ss = record["farmID"].ToString(); }
					catch { tGuid = Guid.Empty; ss = tGuid.ToString(); }
					if (ss.Length < 36) { tGuid = Guid.Empty; ss = tGuid.ToString(); }
					if (Guid.TryParse(ss, out tGuid)) obj.farmID = tGuid;
					try { ss = record["fertilizerID"].ToString(); }
					catch { tGuid = Guid.Empty; ss = tGuid.ToString(); }
					if (ss.Length < 36) { tGuid = Guid.Empty; ss = tGuid.ToString(); }
					if (Guid.TryParse(ss, out tGuid)) obj.fertilizerID = tGuid;
					// A read failure and a DBNull both give an empty name.
					try { ss = record["fertilizerName"].ToString(); }
					catch { ss = ""; }
					obj.fertilizerName = ss;
					// A read failure or an empty value gives 0; any text that is not an integer
					// makes Convert.ToInt32 throw.
					try { ss = record["CropYear"].ToString(); }
					catch { ss = "0"; }
					if (ss == "") ss = "0";
					// The boolean columns have no empty-string check, so a DBNull there makes
					// Convert.ToBoolean throw.
					obj.CropYear = Convert.ToInt32(ss);
					// Each flag's read-failure default matches the field's initial value: true for
					// IsActive and IsSolid, false for Nitrification and SlowRelease.
					try { ss = record["IsActive"].ToString(); }
					catch { ss = "true"; }
					obj.IsActive = Convert.ToBoolean(ss);
					try { ss = record["IsSolid"].ToString(); }
					catch { ss = "true"; }
					obj.IsSolid = Convert.ToBoolean(ss);
					try { ss = record["Nitrification"].ToString(); }
					catch { ss = "false"; }
					obj.Nitrification = Convert.ToBoolean(ss);
					try { ss = record["SlowRelease"].ToString(); }
					catch { ss = "false"; }
					obj.SlowRelease = Convert.ToBoolean(ss);
					// A record without this column maps to 1, while a DBNull value reads as "" and
					// maps to 0.
					try { ss = record["LiquidDensity"].ToString(); }
					catch { ss = "1"; }
					if (ss == "") ss = "0";
					obj.LiquidDensity = Convert.ToDouble(ss);
					try { ss = record["N"].ToString(); }
					catch { ss = "0"; }
					if (ss == "") ss = "0";
					obj.N = Convert.ToDouble(ss);
					try { ss = record["P2O5"].ToString(); }
					catch { ss = "0"; }
					if (ss == "") ss = "0";
					obj.P2O5 = Convert.ToDouble(ss);
					try { ss = record["K2O"].ToString(); }
					catch { ss = "0"; }
					if (ss == "") ss = "0";
					obj.K2O = Convert.ToDouble(ss);
					try { ss = record["S"].ToString(); }
					catch { ss = "0"; }
					if (ss == "") ss = "0";
					obj.S = Convert.ToDouble(ss);
					try { ss = record["Mg"].ToString(); }
					catch { ss = "0"; }
					if (ss == "") ss = "0";
					obj.Mg = Convert.ToDouble(ss);
					try { ss = record["Ca"].ToString(); }
					catch { ss = "0"; }
					if (ss == "") ss = "0";
					obj.Ca = Convert.ToDouble(ss);
					try { ss = record["B"].ToString(); }
					catch { ss = "0"; }
					if (ss == "") ss = "0";
					obj.B = Convert.ToDouble(ss);
					try { ss = record["Mn"].ToString(); }
					catch { ss = "0"; }
					if (ss == "") ss = "0";
					obj.Mn = Convert.ToDouble(ss);
					try { ss = record["Zn"].ToString(); }
					catch { ss = "0"; }
					if (ss == "") ss = "0";
					obj.Zn = Convert.ToDouble(ss);
					// Cost and SelectedCost use the same zero defaults as the element values.
					try { ss = record["Cost"].ToString(); }
					catch { ss = "0"; }
					if (ss == "") ss = "0";
					obj.Cost = Convert.ToDouble(ss);
					// Text such as "2.5" makes Convert.ToInt32 throw rather than round.
					try { ss = record["SelectedUnits"].ToString(); }
					catch { ss = "0"; }
					if (ss == "") ss = "0";
					obj.SelectedUnits = Convert.ToInt32(ss);
					try { ss = record["SelectedCost"].ToString(); }
					catch { ss = "0"; }
					if (ss == "") ss = "0";
					obj.SelectedCost = Convert.ToDouble(ss);

					// Cleared last because every setter call above marked the object dirty.
					obj.IsDirty = false;

					return (obj);
				}
				catch
				{
					// Any conversion error propagates to the caller of Map with its original
					// stack.
					throw;
				}
			}
		}

		/// <summary>
		/// GetMapper gives SnapPlusReaderBase the private Mapper, so outside code maps records only
		/// through Reader; the second constructor stores the connection string on the base.
		/// </summary>
		public class Reader : SnapPlusReaderBase<FertilizerSources>
		{
			protected override global::BasicDAL.Abstract.MapperBase<FertilizerSources> GetMapper()
			{
				 return new Mapper();
			}

			public Reader()
			{
			}

			public Reader(string connectionString)
			{
				base.ConnectionString = connectionString;
			}
		}
	}
}
