/*
 * Holds one crop category record (ID, farm ID, name, notes) with a dirty flag that every setter
 * raises. It also merges records into the shared master list held by BasicDataAccess.Data.
 * AddToList matches records by ID. It either appends the record or copies it into the first match,
 * deletes any later matches, then saves. The nested Mapper builds an instance from a data record,
 * defaulting unreadable columns, and Reader plugs that Mapper into its reader base.
 */
using System;
using System.Collections.Generic;
using System.Data;       // mapper

namespace SnapPlus.BasicDAL
{
    //-------------------------------------------------------- CROP CATEGORIES ------------------------------------------
    public class CropCategories : SnapPlusBase<CropCategories>
    {
        private System.Guid m_ID = System.Guid.NewGuid();
        private System.Guid m_farmID;
        private string m_Name = "missing";
        private string m_Notes = "";

        /// <summary>
        /// Starts true so a newly built record counts as unsaved; Mapper clears it for loaded rows.
        /// </summary>
        private bool m_isDirty = true;

        public CropCategories()
        {
        }

        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        public System.Guid ID
        {
			get { return m_ID; }
			// Every setter marks the record dirty, even when the assigned value is unchanged.
			set { String newValue = value.ToString(); this.m_ID = System.Guid.Parse(newValue); IsDirty = true; }
        }
        public System.Guid farmID
        {
            get { return m_farmID; }
            set { String newValue = value.ToString(); this.m_farmID = System.Guid.Parse(newValue); IsDirty = true; }
        }
        public string Name
        {
            get { return m_Name; }
            // Null is stored as an empty string, so Name and Notes hold no null after assignment.
            set { String newValue = value != null ? value : ""; this.m_Name = newValue; IsDirty = true; }
        }
        public string Notes
        {
            get { return m_Notes; }
            set { String newValue = value != null ? value : ""; this.m_Notes = newValue; IsDirty = true; }
        }

        /// <summary>
        /// Verifies that the record is valid.
        /// </summary>
        public void Validate()
        {
            // An empty name becomes "missing", the same default the field starts with and Mapper
            // uses for an unreadable column.
            if (this.Name == null) this.Name = "missing";
			if (this.Name.Length == 0) this.Name = "missing";
            if (this.Notes == null) this.Notes = "";
			if (this.Notes.Length == 0) this.Notes = "";
        }
        //---------------------------------------------- CUSTOM FUNCTIONS -------------------------
        public Boolean AddToList(CropCategories obj, Boolean save)
        {
            
            // Holds every master-list entry sharing obj's ID, in list order, so dups[0] is the
            // earliest.
            List<CropCategories> dups = BasicDataAccess.Data.CropCategoriesList.FindAll(delegate(CropCategories f) { return f.ID.Equals(obj.ID); });
            
            int dupCount = dups.Count;
            if (dupCount == 0)
            {
                BasicDataAccess.Data.CropCategoriesList.Add(obj);  //add to master list
            }
            else
            {
                CropCategories cc = dups[0];
                // Passing cc.ID keeps the existing entry's ID while its farm, name and notes are
                // overwritten with obj's values.
                cc = obj.CopyTo(cc.ID, cc);
            }

            //delete any dups
            if (dupCount > 0)
            {
                // Starting at 1 keeps the first match updated above and deletes the rest; with
                // three matches, dups[1] and dups[2] are deleted.
                for (int t = 1; t < dupCount; t++)
                {
                    BasicDataAccess.Data.Delete(dups[t]);   //remove dups
                }
                BasicDataAccess.Data.Save(typeof(CropCategories));
            }

            if (save)
                BasicDataAccess.Data.Save(typeof(CropCategories));

            // True only when obj was appended as new; false when it was merged into an existing
            // entry.
            return dupCount.Equals(0);
        }

        public CropCategories CopyTo(System.Guid objID, CropCategories obj)
        {
            if (obj == null) obj = new CropCategories();
            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.Name = this.Name;
            obj.Notes = this.Notes;
            
            
            // An empty objID leaves the copied ID as this.ID; any other value replaces it.
            if (!objID.Equals(System.Guid.Empty)) obj.ID = objID;
            return obj;
        }
        public override bool Equals(object obj)
        {
            // Check for null values and compare run-time types.
            if (obj == null || GetType() != obj.GetType())
                return false;
            return
            this.ID == ((CropCategories)obj).ID &&
            this.farmID == ((CropCategories)obj).farmID &&
            this.Name == ((CropCategories)obj).Name &&
            this.Notes == ((CropCategories)obj).Notes;
        }
        public override int GetHashCode()
        {
            // Hashing on ID alone stays consistent with Equals, since records equal in all four
            // fields share an ID.
            return ID.GetHashCode();
        }
        //-------------------------------- MAPPING--------------
        private class Mapper : global::BasicDAL.Abstract.MapperBase<CropCategories>
        {
            protected override CropCategories Map(IDataRecord record)
            {
                try
                {
                    CropCategories obj = new CropCategories();
                    String tempStr;
                    Guid tempGuid;
                    // A missing ID column yields a fresh Guid, while a value under 36 characters
                    // (DBNull prints as empty) yields Guid.Empty.
                    try { tempStr = record["ID"].ToString(); } catch { tempGuid = Guid.NewGuid(); tempStr = tempGuid.ToString(); }
					if (tempStr.Length < 36) { tempGuid = Guid.Empty; tempStr = tempGuid.ToString(); }
					if (Guid.TryParse(tempStr, out tempGuid)) obj.ID = tempGuid;
					try { tempStr = record["farmID"].ToString(); } catch { tempGuid = Guid.Empty; tempStr = tempGuid.ToString(); }
					if (tempStr.Length < 36) { tempGuid = Guid.Empty; tempStr = tempGuid.ToString(); }
					if (Guid.TryParse(tempStr, out tempGuid)) obj.farmID = tempGuid;
					// A missing Name column falls back to "missing", a missing Notes column to an
					// empty string.
					try { tempStr = record["Name"].ToString(); } catch { tempStr = "missing"; }
					obj.Name = tempStr;
					try { tempStr = record["Notes"].ToString(); } catch { tempStr = ""; }
					obj.Notes = tempStr;

                    // Cleared last because each setter called above sets IsDirty to true.
                    obj.IsDirty = false;
                    return obj;
                }
                catch { throw; }
            }
        }
        public class Reader : SnapPlusReaderBase<CropCategories>
        {
            protected override global::BasicDAL.Abstract.MapperBase<CropCategories> GetMapper()
            {
                return new Mapper();
            }
            public Reader() : base() { }
            public Reader(string connectionString) : base() { this.ConnectionString = connectionString; }
        }
    }

}
