/*
 * Models one record with an ID, an integer Code and a TillageSeasons string, built from an
 * IDataRecord by a private Mapper that the nested Reader hands to its base class. Map assigns each
 * column through the public setters, with defaults for unreadable or null values, then clears the
 * dirty flag those setters raised. Equals compares all three fields under an exact type match;
 * GetHashCode uses ID only.
 */
using System;
using System.Data;
using System.Data.Common;
using BasicDAL.Abstract;
using System.Runtime.Caching;


namespace SnapPlus.LookupDAL
{
    public class CropData_TillageSeasons : SnapPlusBase<CropData_TillageSeasons>
    {
        /// <summary>
        /// Set true by every property setter, and false only at the end of Map or by a caller.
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
          // Marks the object dirty even when the new ID equals the old one.
          set{ m_ID = Guid.Parse(value.ToString()); IsDirty = true; }
        }

        private int m_Code;
        public int Code
        {
          get{ return m_Code; }
          set{ m_Code = value; IsDirty = true; }
        }
 
        private string m_TillageSeasons = "";
        public string TillageSeasons
        {
          get{ return m_TillageSeasons; }
          // A null assignment is stored as an empty string, so TillageSeasons never returns null.
          set{ m_TillageSeasons = (value ?? ""); IsDirty = true; }
        }
 
        public void Validate()
        {
            if (TillageSeasons == null) { TillageSeasons = ""; }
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
           return (  (  this.ID == (  (CropData_TillageSeasons)obj  ).ID  ) 
              && (  this.Code == (  (  (CropData_TillageSeasons)obj  ).Code)  ) 
              && (  this.TillageSeasons == (  (  (CropData_TillageSeasons)obj  ).TillageSeasons)  ) 
           );
          }
        } // public override bool Equals(object obj)

        public override int GetHashCode()
        {
            // Objects that are Equal always share an ID and so the same hash; two records
            // differing only in Code or TillageSeasons also share it.
            return ID.GetHashCode();

        } 


        class Mapper : MapperBase<CropData_TillageSeasons>
        {
            protected override CropData_TillageSeasons Map(IDataRecord record)
            {
                try
                {
                 CropData_TillageSeasons x = new CropData_TillageSeasons();
                    
                 String sTemp = null;
                 
                 // If the read throws, a new random Guid text is used and passes both checks
                 // below, so ID gets a fresh value.
                 try { sTemp = (record["ID"]).ToString(); } catch { sTemp = Guid.NewGuid().ToString(); }
                 if (sTemp.Length < 36) { sTemp = Guid.Empty.ToString(); }
                 // A 38-character braced Guid passes the length check and parses; if TryParse
                 // fails, ID keeps the Guid made by the constructor.
                 if (Guid.TryParse(sTemp, out Guid idVal)) { x.ID = idVal; }
                 
 try { sTemp = (record["Code"]).ToString(); } catch { sTemp = x.Code.ToString(); }
                 // A null Code reads as an empty string, which keeps the default of 0.
                 if (!string.IsNullOrEmpty(sTemp)) { x.Code = Convert.ToInt32(sTemp); }
 
 try { sTemp = (record["TillageSeasons"]).ToString(); } catch { sTemp = "" ; }
                 x.TillageSeasons = sTemp;
 
 
                 x.IsDirty = false; // Set back to clean once loaded
                 return x;

                } // try
                catch { throw; } // catch

            } // protected override CropData_TillageSeasons Map(IDataRecord record)
        } // class Mapper : MapperBase<CropData_TillageSeasons>


        public class Reader : SnapPlusReaderBase<CropData_TillageSeasons>
        {
            protected override MapperBase<CropData_TillageSeasons> GetMapper()
            {
                // Builds a new Mapper for each call; it holds no state of its own.
                return new Mapper();
            } // protected override MapperBase<CropData_TillageSeasons> GetMapper()

            public Reader(){}
            public Reader(string connectionString) {
              // Sets the inherited ConnectionString property.
              ConnectionString = connectionString;
            }// public Reader(string connectionString)
        } // public class Reader : SnapPlusReaderBase<CropData_TillageSeasons>


    } // public class CropData_TillageSeasons : SnapPlusBase<CropData_TillageSeasons>
} // namespace SnapPlus.LookupDAL
