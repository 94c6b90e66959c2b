/*
 * Holds one soil test sample record (its links to other records, numeric readings, recommendation
 * values and text fields) along with a dirty flag, and moves it between database rows and a shared
 * in-memory list. Rows come in through Reader, whose nested Mapper builds each object column by
 * column, falls back when a value is missing or blank, and then clears IsDirty. Changes go out
 * through AddToList, which merges an object into BasicDataAccess.Data.SoilTestSamplesList by ID,
 * uses CopyTo to overwrite a matching entry in place, and can save the whole type. Every setter
 * except IsDirty's own sets IsDirty, so a mapped object stays clean only until its first
 * assignment.
 */
using System;
using System.Collections.Generic;
using BasicDAL.Abstract;
using System.Data;

namespace SnapPlus.BasicDAL {
	/// <summary>
	/// Identity is ID, which starts as a fresh random GUID so each new instance is distinct before
	/// any assignment; farmID, fieldID and testID start as Guid.Empty until set.
	/// </summary>
	public class SoilTestSamples: SnapPlusBase<SoilTestSamples> {
		public SoilTestSamples() { }


        // used for knowing when changes have been made so we can update the Database.
        private bool m_isDirty = true;
		/// <summary>
		/// Starts true, so a newly constructed object counts as unsaved; Mapper.Map sets it false
		/// once a row has been read in.
		/// </summary>
		public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }

        //PRIMARY KEY------
        private Guid m_ID = System.Guid.NewGuid();
		/// <summary>
		/// The value passes through its string form and Guid.Parse, which gives back the same GUID;
		/// any assignment, even of the current value, sets IsDirty.
		/// </summary>
		public Guid ID { get { return m_ID; } set {string v = value.ToString(); m_ID = Guid.Parse(v); IsDirty = true; } }
		//----------------

		//FOREIGN KEYS-----
		private Guid m_farmID = new Guid();
		public Guid farmID { get { return m_farmID; } set { string v = value.ToString(); m_farmID = Guid.Parse(v); IsDirty = true; } }
		private Guid m_fieldID = new Guid();
		public Guid fieldID { get { return m_fieldID; } set { string v = value.ToString(); m_fieldID = Guid.Parse(v); IsDirty = true; } }
		private Guid m_testID = new Guid();
		public Guid testID { get { return m_testID; } set { string v = value.ToString(); m_testID = Guid.Parse(v); IsDirty = true; } }
		//----------------

		
		
		private string m_Name = "";
		/// <summary>
		/// String setters in this class store null as "", so these properties never return null.
		/// </summary>
		public string Name { get { return m_Name; } set { string v = value ?? ""; m_Name = v; IsDirty = true; } }

		private string m_SourceData = "";
		public string SourceData { get { return m_SourceData; } set { string v = value ?? ""; m_SourceData = v; IsDirty = true; } }
        //---------------
        private double m_pH = 0;
		/// <summary>
		/// Numeric setters store the value as given, with no range check, so negatives or NaN are
		/// kept as they are.
		/// </summary>
		public double pH { get { return m_pH; } set { m_pH = value; IsDirty = true; } }
		private double m_OM = 0;
		public double OM { get { return m_OM; } set { m_OM = value; IsDirty = true; } }
		private double m_P = 0;
		public double P { get { return m_P; } set { m_P = value; IsDirty = true; } }
		private double m_K = 0;
		public double K { get { return m_K; } set { m_K = value; IsDirty = true; } }
		private double m_Ca = 0;
		public double Ca { get { return m_Ca; } set { m_Ca = value; IsDirty = true; } }
		private double m_Mg = 0;
		public double Mg { get { return m_Mg; } set { m_Mg = value; IsDirty = true; } }
		private double m_CEC = 0;
		public double CEC { get { return m_CEC; } set { m_CEC = value; IsDirty = true; } }
		private double m_B = 0;
		public double B { get { return m_B; } set { m_B = value; IsDirty = true; } }
		private double m_Mn = 0;
		public double Mn { get { return m_Mn; } set { m_Mn = value; IsDirty = true; } }
		private double m_Zn = 0;
		public double Zn { get { return m_Zn; } set { m_Zn = value; IsDirty = true; } }
		private double m_S = 0;
		public double S { get { return m_S; } set { m_S = value; IsDirty = true; } }
		private double m_Cu = 0;
		public double Cu { get { return m_Cu; } set { m_Cu = value; IsDirty = true; } }
		private double m_Fe = 0;
		public double Fe { get { return m_Fe; } set { m_Fe = value; IsDirty = true; } }
		private double m_BpH = 0;
		public double BpH { get { return m_BpH; } set { m_BpH = value; IsDirty = true; } }
		private double m_LimeRec = 0;
		public double LimeRec { get { return m_LimeRec; } set { m_LimeRec = value; IsDirty = true; } }
		private double m_pkCropDemand = 0;
		public double pkCropDemand { get { return m_pkCropDemand; } set { m_pkCropDemand = value; IsDirty = true; } }
		
		private string m_SoilSymbol = "";
		public string SoilSymbol { get { return m_SoilSymbol; } set { string v = value ?? ""; m_SoilSymbol = v; IsDirty = true; } }

		private double m_RecN = 0;
		public double RecN { get { return m_RecN; } set { m_RecN = value; IsDirty = true; } }
		private double m_RecP2O5 = 0;
		public double RecP2O5 { get { return m_RecP2O5; } set { m_RecP2O5 = value; IsDirty = true; } }
		private double m_RecK2O = 0;
		public double RecK2O { get { return m_RecK2O; } set { m_RecK2O = value; IsDirty = true; } }
		private double m_RecCrop2N = 0;
		public double RecCrop2N { get { return m_RecCrop2N; } set { m_RecCrop2N = value; IsDirty = true; } }
		private double m_RecCrop2P2O5 = 0;
		public double RecCrop2P2O5 { get { return m_RecCrop2P2O5; } set { m_RecCrop2P2O5 = value; IsDirty = true; } }
		private double m_RecCrop2K2O = 0;
		public double RecCrop2K2O { get { return m_RecCrop2K2O; } set { m_RecCrop2K2O = value; IsDirty = true; } }
		private double m_RecNI65 = 0;
		public double RecNI65 { get { return m_RecNI65; } set { m_RecNI65 = value; IsDirty = true; } }
		private double m_RecNI85 = 0;
		public double RecNI85 { get { return m_RecNI85; } set { m_RecNI85 = value; IsDirty = true; } }

		private string m_GeoFeature = "";
		public string GeoFeature { get { return m_GeoFeature; } set { string v = value ?? ""; m_GeoFeature = v; IsDirty = true; } }

		private string m_Notes = "";
		public string Notes { get { return m_Notes; } set { string v = value ?? ""; m_Notes = v; IsDirty = true; } }



        /// <summary>
        /// The string setters already turn null into "", so the null checks here never fire. The
        /// length checks assign "" to a field that is already empty, which leaves the text
        /// unchanged but still sets IsDirty.
        /// </summary>
        public void Validate()
		{
			if (Name == null) { Name = ""; }
			if (Name.Length == 0) { Name = ""; }
			if (SourceData == null) { SourceData = ""; }
			if (SourceData.Length == 0) { SourceData = ""; }
			if (SoilSymbol == null) { SoilSymbol = ""; }
			if (SoilSymbol.Length == 0) { SoilSymbol = ""; }
			if (GeoFeature == null) { GeoFeature = ""; }
			if (GeoFeature.Length == 0) { GeoFeature = ""; }
			if (Notes == null) { Notes = ""; }
			if (Notes.Length == 0) { Notes = ""; }

		}


		/// <summary>
		/// Merges obj into the shared list and returns true only when nothing with its ID was there
		/// before. A match is by ID only, so the field's other samples are kept.
		/// </summary>
		public bool AddToList(SoilTestSamples obj, bool save)
		{
			// FindAll returns a new list of references, so reordering tempList below changes only
			// which entries the dedupe loop deletes, not the order of the shared list.
			List<SoilTestSamples> tempList = BasicDataAccess.Data.SoilTestSamplesList.FindAll(f=> f.ID.Equals(obj.ID));
			int tempCount = tempList.Count;
			if (tempCount == 0)
			{
				BasicDataAccess.Data.SoilTestSamplesList.Add(obj);
			}
			else
			{
				// Among the ID matches, the one with the same fieldID is updated. Example: the
				// list holds A (ID x, field f1) and B (ID x, field f2), and obj has ID x, field
				// f2. tempWhere is 1, B takes obj's values, the swap makes tempList [B, A], A is
				// deleted, the type is saved, and the method returns false.
				int tempWhere = tempList.FindIndex(f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID));
				// When no match shares obj's fieldID, obj is appended even though entries with its
				// ID are already in the list.
				if (tempWhere < 0 || tempList[tempWhere] == null || tempList[tempWhere].ID.Equals(Guid.Empty))  // somehow we found one that matched but the object to change is Empty!  So I need to add it because we dont have the right one to change.
				{
					BasicDataAccess.Data.SoilTestSamplesList.Add(obj);
				}
                else
                {
                    SoilTestSamples temp = tempList[tempWhere];
                    // CopyTo writes into the existing object, so the reference held by the shared
                    // list now carries obj's values; passing temp.ID keeps that entry's ID, which
                    // equals obj.ID here anyway.
                    temp = obj.CopyTo(temp.ID, temp);
                    // Putting the updated entry at index 0 keeps it out of the loop below, which
                    // only visits indices 1 and up.
                    tempList[tempWhere] = tempList[0];
                    tempList[0] = temp;
                }
			}
			// Any match beyond the first is deleted and saved at once, whatever the save argument
			// is; an entry updated above was moved first. When obj was appended beside them, the
			// first match stays alongside it.
			if (tempCount > 0) // dedupe (shouldn't ever happen)
			{
				for (int i = 1; i < tempCount; i++)
				{
					// Each extra match object is passed to Delete; with a tempCount of 3, indices
					// 1 and 2 go.
					BasicDataAccess.Data.Delete(tempList[i]);
				}
				BasicDataAccess.Data.Save(typeof(SoilTestSamples));
			}
			// If matches were found, Save already ran above, so with save true the type is saved
			// twice.
			if (save) { BasicDataAccess.Data.Save(typeof(SoilTestSamples));	}
			// True means obj was added because no ID matched. An obj appended in the else branch
			// still gives false.
			return tempCount == 0;
		}


		/// <summary>
		/// Copies every field of this object onto obj, creating a new one when obj is null, and
		/// returns it. Each assignment goes through a setter, so the target ends up dirty. objID
		/// replaces the copied ID unless it is Guid.Empty, in which case the source's ID stays; for
		/// example, CopyTo(Guid.Empty, null) gives a dirty duplicate with the same ID.
		/// </summary>
		public SoilTestSamples CopyTo(Guid objID, SoilTestSamples obj)
		{
			if (obj == null) { obj = new SoilTestSamples(); }
			obj.ID = this.ID;
			obj.farmID = this.farmID;
			obj.fieldID = this.fieldID;
			obj.testID = this.testID;
			obj.Name = this.Name;
			obj.SourceData = this.SourceData;
			obj.pH = this.pH;
			obj.OM = this.OM;
			obj.P = this.P;
			obj.K = this.K;
			obj.Ca = this.Ca;
			obj.Mg = this.Mg;
			obj.CEC = this.CEC;
			obj.B = this.B;
			obj.Mn = this.Mn;
			obj.Zn = this.Zn;
			obj.S = this.S;
			obj.Cu = this.Cu;
			obj.Fe = this.Fe;
			obj.BpH = this.BpH;
			obj.LimeRec = this.LimeRec;
			obj.pkCropDemand = this.pkCropDemand;
			obj.SoilSymbol = this.SoilSymbol;
			obj.RecN = this.RecN;
			obj.RecP2O5 = this.RecP2O5;
			obj.RecK2O = this.RecK2O;
			obj.RecCrop2N = this.RecCrop2N;
			obj.RecCrop2P2O5 = this.RecCrop2P2O5;
			obj.RecCrop2K2O = this.RecCrop2K2O;
			obj.RecNI65 = this.RecNI65;
			obj.RecNI85 = this.RecNI85;
			obj.GeoFeature = this.GeoFeature;
			obj.Notes = this.Notes;
			if (!objID.Equals(Guid.Empty)) { obj.ID = objID; }
			return obj;
		}

		/// <summary>
		/// Requires the exact same runtime type and equal values in all fields. Doubles compare
		/// with ==, so an object whose field holds NaN is not equal even to itself.
		/// </summary>
		override public bool Equals(Object obj)
		{
			if (obj == null || GetType() != obj.GetType())
				return false;
			return (this.ID == ((SoilTestSamples)obj).ID)
			&&(this.farmID == ((SoilTestSamples)obj).farmID)
			&&(this.fieldID == ((SoilTestSamples)obj).fieldID)
			&&(this.testID == ((SoilTestSamples)obj).testID)
			&&(this.Name == ((SoilTestSamples)obj).Name)
			&&(this.SourceData == ((SoilTestSamples)obj).SourceData)
			&&(this.pH == ((SoilTestSamples)obj).pH)
			&&(this.OM == ((SoilTestSamples)obj).OM)
			&&(this.P == ((SoilTestSamples)obj).P)
			&&(this.K == ((SoilTestSamples)obj).K)
			&&(this.Ca == ((SoilTestSamples)obj).Ca)
			&&(this.Mg == ((SoilTestSamples)obj).Mg)
			&&(this.CEC == ((SoilTestSamples)obj).CEC)
			&&(this.B == ((SoilTestSamples)obj).B)
			&&(this.Mn == ((SoilTestSamples)obj).Mn)
			&&(this.Zn == ((SoilTestSamples)obj).Zn)
			&&(this.S == ((SoilTestSamples)obj).S)
			&&(this.Cu == ((SoilTestSamples)obj).Cu)
			&&(this.Fe == ((SoilTestSamples)obj).Fe)
			&&(this.BpH == ((SoilTestSamples)obj).BpH)
			&&(this.LimeRec == ((SoilTestSamples)obj).LimeRec)
			&&(this.pkCropDemand == ((SoilTestSamples)obj).pkCropDemand)
			&&(this.SoilSymbol == ((SoilTestSamples)obj).SoilSymbol)
			&&(this.RecN == ((SoilTestSamples)obj).RecN)
			&&(this.RecP2O5 == ((SoilTestSamples)obj).RecP2O5)
			&&(this.RecK2O == ((SoilTestSamples)obj).RecK2O)
			&&(this.RecCrop2N == ((SoilTestSamples)obj).RecCrop2N)
			&&(this.RecCrop2P2O5 == ((SoilTestSamples)obj).RecCrop2P2O5)
			&&(this.RecCrop2K2O == ((SoilTestSamples)obj).RecCrop2K2O)
			&&(this.RecNI65 == ((SoilTestSamples)obj).RecNI65)
			&&(this.RecNI85 == ((SoilTestSamples)obj).RecNI85)
			&&(this.GeoFeature == ((SoilTestSamples)obj).GeoFeature)
			&&(this.Notes == ((SoilTestSamples)obj).Notes);
		} // Equals


		/// <summary>
		/// Hashes on ID alone, which agrees with Equals because equal objects share an ID. Changing
		/// ID while the object sits in a hash-based collection leaves it under the old hash there.
		/// </summary>
		public override int GetHashCode()
		{
		   return this.ID.GetHashCode();
		} // GetHashCode

		/// <summary>
		/// Turns one IDataRecord into a SoilTestSamples, putting defaults in place of absent
		/// columns and blank values instead of failing.
		/// </summary>
		private class Mapper: MapperBase<SoilTestSamples>
		{
			protected override SoilTestSamples Map(IDataRecord record)
			{
				try
				{
					SoilTestSamples temp = new SoilTestSamples();
					string sTemp = null;
					Guid gTemp;
					// A missing ID column gives a new random GUID. Text shorter than 36
					// characters, such as a database null whose ToString is "", falls back to
					// Guid.Empty.
					try { sTemp = record["ID"].ToString(); } catch { gTemp = Guid.NewGuid(); sTemp = gTemp.ToString(); }
					if (sTemp.Length < 36) { gTemp = new Guid(); sTemp = gTemp.ToString(); }
					// Text of 36 or more characters that does not parse leaves the property alone,
					// so ID keeps the random GUID made by the constructor.
					if(Guid.TryParse(sTemp, out gTemp)) { temp.ID = gTemp; }
					// Foreign keys fall back to Guid.Empty both when the column is missing and
					// when its text is short.
					try { sTemp = record["farmID"].ToString(); } catch { gTemp = new Guid(); sTemp = gTemp.ToString(); }
					if (sTemp.Length < 36) { gTemp = new Guid(); sTemp = gTemp.ToString(); }
					if(Guid.TryParse(sTemp, out gTemp)) { temp.farmID = gTemp; }
					try { sTemp = record["fieldID"].ToString(); } catch { gTemp = new Guid(); sTemp = gTemp.ToString(); }
					if (sTemp.Length < 36) { gTemp = new Guid(); sTemp = gTemp.ToString(); }
					if(Guid.TryParse(sTemp, out gTemp)) { temp.fieldID = gTemp; }
					try { sTemp = record["testID"].ToString(); } catch { gTemp = new Guid(); sTemp = gTemp.ToString(); }
					if (sTemp.Length < 36) { gTemp = new Guid(); sTemp = gTemp.ToString(); }
					if(Guid.TryParse(sTemp, out gTemp)) { temp.testID = gTemp; }
					
					
					// A missing text column gives ""; a database null also reads as "".
					try { sTemp = record["Name"].ToString();  } catch { sTemp = ""; }
					temp.Name = sTemp;
					try { sTemp = record["SourceData"].ToString();  } catch { sTemp = ""; }
					temp.SourceData = sTemp;
					
					
					try { sTemp = record["pH"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.pH = Convert.ToDouble(sTemp);
					try { sTemp = record["OM"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.OM = Convert.ToDouble(sTemp);
					try { sTemp = record["P"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.P = Convert.ToDouble(sTemp);
					try { sTemp = record["K"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.K = Convert.ToDouble(sTemp);
					try { sTemp = record["Ca"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.Ca = Convert.ToDouble(sTemp);
					try { sTemp = record["Mg"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.Mg = Convert.ToDouble(sTemp);
					try { sTemp = record["CEC"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.CEC = Convert.ToDouble(sTemp);
					try { sTemp = record["B"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.B = Convert.ToDouble(sTemp);
					try { sTemp = record["Mn"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.Mn = Convert.ToDouble(sTemp);
					try { sTemp = record["Zn"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.Zn = Convert.ToDouble(sTemp);
					try { sTemp = record["S"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.S = Convert.ToDouble(sTemp);
					try { sTemp = record["Cu"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.Cu = Convert.ToDouble(sTemp);
					try { sTemp = record["Fe"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.Fe = Convert.ToDouble(sTemp);
					try { sTemp = record["BpH"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.BpH = Convert.ToDouble(sTemp);
					try { sTemp = record["LimeRec"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.LimeRec = Convert.ToDouble(sTemp);
					try { sTemp = record["pkCropDemand"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.pkCropDemand = Convert.ToDouble(sTemp);
					
					try { sTemp = record["SoilSymbol"].ToString();  } catch { sTemp = ""; }
					temp.SoilSymbol = sTemp;
					
					try { sTemp = record["RecN"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.RecN = Convert.ToDouble(sTemp);
					try { sTemp = record["RecP2O5"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.RecP2O5 = Convert.ToDouble(sTemp);
					try { sTemp = record["RecK2O"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.RecK2O = Convert.ToDouble(sTemp);
					try { sTemp = record["RecCrop2N"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.RecCrop2N = Convert.ToDouble(sTemp);
					try { sTemp = record["RecCrop2P2O5"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.RecCrop2P2O5 = Convert.ToDouble(sTemp);
					try { sTemp = record["RecCrop2K2O"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.RecCrop2K2O = Convert.ToDouble(sTemp);
					try { sTemp = record["RecNI65"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.RecNI65 = Convert.ToDouble(sTemp);
					try { sTemp = record["RecNI85"].ToString(); } catch { sTemp = "0"; } if (sTemp == "") { sTemp = "0"; } temp.RecNI85 = Convert.ToDouble(sTemp);
					
					try { sTemp = record["GeoFeature"].ToString();  } catch { sTemp = ""; }
					temp.GeoFeature = sTemp;
					try { sTemp = record["Notes"].ToString();  } catch { sTemp = ""; }
					temp.Notes = sTemp;
					// Cleared last because every setter above has set IsDirty to true.
					temp.IsDirty = false;
					return temp;
				}
				catch { throw; }
			} // Map
		} // Mapper

		/// <summary>
		/// Hands Mapper to the reader base. The second constructor sets ConnectionString only after
		/// the base constructor has run.
		/// </summary>
		public class Reader: SnapPlusReaderBase<SoilTestSamples>
		{
			protected override MapperBase<SoilTestSamples> GetMapper()
			{
				return new Mapper();
			}
			public Reader() : base() { }
			public Reader(string connectionString) : base() { base.ConnectionString = connectionString; }
		} // Reader

	} // SoilTestSamples
} //   namespace::SnapPlus.BasicDAL
