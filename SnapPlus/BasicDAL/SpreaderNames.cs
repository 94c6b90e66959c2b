/*
 * Holds a named record tied to a farm, with a dirty flag, and moves it between database rows and
 * BasicDataAccess.Data.SpreaderNamesList. Reader hands rows to Mapper, which fills ID, farmID and
 * Name with fallbacks and then clears IsDirty. AddToList merges by ID through CopyTo and saves the
 * type. Name starts as "missing", and Validate puts that placeholder back when Name is empty.
 */
using System;
using System.Collections.Generic;
using BasicDAL.Abstract;
using System.Data;

namespace SnapPlus.BasicDAL {
	public class SpreaderNames: SnapPlusBase<SpreaderNames> {
		public SpreaderNames() { }


        // used for knowing when changes have been made so we can update the Database.
        private bool m_isDirty = true;
		public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }

        //PRIMARY KEY------
        private Guid m_ID = System.Guid.NewGuid();
		public Guid ID { get { return m_ID; } set {string v = value.ToString(); m_ID = Guid.Parse(v); IsDirty = true; } }
		//----------------

		//FOREIGN KEYS-----
		private Guid m_farmID = new Guid();
		public Guid farmID { get { return m_farmID; } set { string v = value.ToString(); m_farmID = Guid.Parse(v); IsDirty = true; } }
		//----------------
		
		
		private string m_Name = "missing";
		/// <summary>
		/// Null becomes "" here, not "missing"; only Validate and a missing column in Mapper give
		/// the placeholder.
		/// </summary>
		public string Name { get { return m_Name; } set { string v = value ?? ""; m_Name = v; IsDirty = true; } }


        public void Validate()
		{
			if (Name == null) { Name = "missing"; }
			if (Name.Length == 0) { Name = "missing"; }

		}


		public bool AddToList(SpreaderNames obj, bool save)
		{
			List<SpreaderNames> tempList = BasicDataAccess.Data.SpreaderNamesList.FindAll(f=> f.ID.Equals(obj.ID));
			int tempCount = tempList.Count;
			if (tempCount == 0)
			{
				BasicDataAccess.Data.SpreaderNamesList.Add(obj);
			}
			else
			{
				// Unlike SoilTestSamples.AddToList, this matches by ID only, so obj's values
				// always go into the first entry found, and every other match is passed to Delete
				// below.
				SpreaderNames temp = tempList[0];
				temp = obj.CopyTo(temp.ID, temp);
			}
			if (tempCount > 0) // dedupe (shouldn't ever happen)
			{
				for (int i = 1; i < tempCount; i++)
				{
					BasicDataAccess.Data.Delete(tempList[i]);
				}
				BasicDataAccess.Data.Save(typeof(SpreaderNames));
			}
			// If matches were found, Save already ran above, so with save true it runs twice.
			if (save) { BasicDataAccess.Data.Save(typeof(SpreaderNames));	}
			return tempCount == 0;
		}


		public SpreaderNames CopyTo(Guid objID, SpreaderNames obj)
		{
			if (obj == null) { obj = new SpreaderNames(); }
			obj.ID = this.ID;
			obj.farmID = this.farmID;
			obj.Name = this.Name;
			if (!objID.Equals(Guid.Empty)) { obj.ID = objID; }
			return obj;
		}

		override public bool Equals(Object obj)
		{
			if (obj == null || GetType() != obj.GetType())
				return false;
			// Needs the same ID, farmID and Name; GetHashCode uses ID alone, which agrees with
			// this.
			return (this.ID == ((SpreaderNames)obj).ID)
			&&(this.farmID == ((SpreaderNames)obj).farmID)
			&&(this.Name == ((SpreaderNames)obj).Name);
		} // Equals


		public override int GetHashCode()
		{
		   return this.ID.GetHashCode();
		} // GetHashCode

		private class Mapper: MapperBase<SpreaderNames>
		{
			protected override SpreaderNames Map(IDataRecord record)
			{
				try
				{
					SpreaderNames temp = new SpreaderNames();
					string sTemp = null;
					Guid gTemp;
					try { sTemp = record["ID"].ToString(); } catch { gTemp = Guid.NewGuid(); sTemp = gTemp.ToString(); }
					if (sTemp.Length < 36) { gTemp = new Guid(); sTemp = gTemp.ToString(); }
					if(Guid.TryParse(sTemp, out gTemp)) { temp.ID = gTemp; }
					try { sTemp = record["farmID"].ToString(); } catch { gTemp = new Guid(); sTemp = gTemp.ToString(); }
					if (sTemp.Length < 36) { gTemp = new Guid(); sTemp = gTemp.ToString(); }
					if(Guid.TryParse(sTemp, out gTemp)) { temp.farmID = gTemp; }
					
					// A missing column gives "missing", but a database null reads as "" and stays
					// empty until Validate runs.
					try { sTemp = record["Name"].ToString();  } catch { sTemp = "missing"; }
					temp.Name = sTemp;
					temp.IsDirty = false;
					return temp;
				}
				catch { throw; }
			} // Map
		} // Mapper

		public class Reader: SnapPlusReaderBase<SpreaderNames>
		{
			protected override MapperBase<SpreaderNames> GetMapper()
			{
				return new Mapper();
			}
			public Reader() : base() { }
			public Reader(string connectionString) : base() { base.ConnectionString = connectionString; }
		} // Reader

	} // SpreaderNames
} //   namespace::SnapPlus.BasicDAL
