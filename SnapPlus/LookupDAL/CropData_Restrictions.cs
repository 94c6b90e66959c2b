/*
 * Models one record with an ID, Name, Code and Notes and builds it from an IDataRecord. The nested
 * Reader gives its base class a private Mapper, whose Map reads each column by name, falls back to
 * defaults when a read throws or a column is null, and clears IsDirty as its last step. Every
 * setter marks the object dirty again. Equals compares ID and all three strings, while GetHashCode
 * uses ID alone.
 */
using System;
using System.Data;
using System.Data.Common;
using BasicDAL.Abstract;
using System.Runtime.Caching;


namespace SnapPlus.LookupDAL
{
    public class CropData_Restrictions : SnapPlusBase<CropData_Restrictions>
    {
        /// <summary>
        /// Starts true, so an object made in code counts as changed until something clears it; Map
        /// clears it after filling every field.
        /// </summary>
        private bool m_isDirty = true;
        public bool IsDirty
        {
          get { return m_isDirty; }
          set { m_isDirty = value;}
        }

        private Guid m_ID = Guid.NewGuid();
        public Guid ID
        {
          get{ return m_ID; }
          set{ m_ID = Guid.Parse(value.ToString()); IsDirty = true; }
        }

        private string m_Name = "";
        public string Name
        {
          get{ return m_Name; }
          // Null becomes an empty string, so Name never returns null; Code and Notes behave the
          // same way.
          set{ m_Name = (value ?? ""); IsDirty = true; }
        }
 
        private string m_Code = "";
        public string Code
        {
          get{ return m_Code; }
          set{ m_Code = (value ?? ""); IsDirty = true; }
        }
 
        private string m_Notes = "";
        public string Notes
        {
          get{ return m_Notes; }
          set{ m_Notes = (value ?? ""); IsDirty = true; }
        }
 
        public void Validate()
        {
            if (Name == null) { Name = ""; }
            if (Code == null) { Code = ""; }
            if (Notes == null) { Notes = ""; }
        }

        public override bool Equals(object obj)
        {
           //
           // See the full list of guidelines at
           //   http://go.microsoft.com/fwlink/?LinkID=85237
           // and also the guidance for operator== at
           //   http://go.microsoft.com/fwlink/?LinkId=85238
           //
 
          if (obj == null || GetType() != obj.GetType()) { return false; } else {
           // Reached only on an exact runtime type match, so a subclass instance never matches;
           // strings compare by ordinal value with ==.
           return (  (  this.ID == (  (CropData_Restrictions)obj  ).ID  ) 
              && (  this.Name == (  (  (CropData_Restrictions)obj  ).Name)  ) 
              && (  this.Code == (  (  (CropData_Restrictions)obj  ).Code)  ) 
              && (  this.Notes == (  (  (CropData_Restrictions)obj  ).Notes)  ) 
           );
          }
        } // public override bool Equals(object obj)

        public override int GetHashCode()
        {
            // Stays consistent with Equals, since equal objects must share an ID; any change to ID
            // changes the hash.
            return ID.GetHashCode();

        } 


        class Mapper : MapperBase<CropData_Restrictions>
        {
            protected override CropData_Restrictions Map(IDataRecord record)
            {
                try
                {
                 CropData_Restrictions x = new CropData_Restrictions();
                    
                 String sTemp = null;
                 
                 // If the read throws, a new random Guid is used; a null column gives an empty
                 // string, which the next check turns into Guid.Empty, as it does a 32-digit form
                 // without hyphens.
                 try { sTemp = (record["ID"]).ToString(); } catch { sTemp = Guid.NewGuid().ToString(); }
                 if (sTemp.Length < 36) { sTemp = Guid.Empty.ToString(); }
                 if (Guid.TryParse(sTemp, out Guid idVal)) { x.ID = idVal; }
                 
 try { sTemp = (record["Name"]).ToString(); } catch { sTemp = "" ; }
                 x.Name = sTemp;
 
 try { sTemp = (record["Code"]).ToString(); } catch { sTemp = "" ; }
                 x.Code = sTemp;
 
 try { sTemp = (record["Notes"]).ToString(); } catch { sTemp = "" ; }
                 x.Notes = sTemp;
 
 
                 // Has to come after every assignment, because each setter sets IsDirty back to
                 // true.
                 x.IsDirty = false; // Set back to clean once loaded
                 return x;

                } // try
                catch { throw; } // catch

            } // protected override CropData_Restrictions Map(IDataRecord record)
        } // class Mapper : MapperBase<CropData_Restrictions>


        public class Reader : SnapPlusReaderBase<CropData_Restrictions>
        {
            protected override MapperBase<CropData_Restrictions> GetMapper()
            {
                return new Mapper();
            } // protected override MapperBase<CropData_Restrictions> GetMapper()

            public Reader(){}
            public Reader(string connectionString) {
              ConnectionString = connectionString;
            }// public Reader(string connectionString)
        } // public class Reader : SnapPlusReaderBase<CropData_Restrictions>


    } // public class CropData_Restrictions : SnapPlusBase<CropData_Restrictions>
} // namespace SnapPlus.LookupDAL
