/*
 * Models one record with an ID, an integer Season, an Abbr and a Name, and maps it from an
 * IDataRecord through the private Mapper returned by the nested Reader. Map fills ID first, then
 * each remaining column, using defaults when a read throws or a column is null, and sets IsDirty
 * to false last so the loaded object starts clean. Any later setter call marks it dirty; equality
 * compares all four fields, hashing only ID.
 */
using System;
using System.Data;
using System.Data.Common;
using BasicDAL.Abstract;
using System.Runtime.Caching;


namespace SnapPlus.LookupDAL
{
    public class CropData_Tillage : SnapPlusBase<CropData_Tillage>
    {
        /// <summary>
        /// True for new objects; only code that assigns it, such as Map, makes an object clean.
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

        private int m_Season;
        public int Season
        {
          get{ return m_Season; }
          set{ m_Season = value; IsDirty = true; }
        }
 
        private string m_Abbr = "";
        public string Abbr
        {
          get{ return m_Abbr; }
          // Null is stored as an empty string, so Abbr and Name never return null.
          set{ m_Abbr = (value ?? ""); IsDirty = true; }
        }
 
        private string m_Name = "";
        public string Name
        {
          get{ return m_Name; }
          set{ m_Name = (value ?? ""); IsDirty = true; }
        }
 
        /// <summary>
        /// Replaces a null Abbr or Name with an empty string; the assignment goes through the
        /// setters and so marks the object dirty.
        /// </summary>
        public void Validate()
        {
            if (Abbr == null) { Abbr = ""; }
            if (Name == null) { Name = ""; }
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
           // Reached only when obj has exactly this runtime type, so each cast succeeds; strings
           // compare by ordinal value.
           return (  (  this.ID == (  (CropData_Tillage)obj  ).ID  ) 
              && (  this.Season == (  (  (CropData_Tillage)obj  ).Season)  ) 
              && (  this.Abbr == (  (  (CropData_Tillage)obj  ).Abbr)  ) 
              && (  this.Name == (  (  (CropData_Tillage)obj  ).Name)  ) 
           );
          }
        } // public override bool Equals(object obj)

        public override int GetHashCode()
        {
            return ID.GetHashCode();

        } 


        class Mapper : MapperBase<CropData_Tillage>
        {
            protected override CropData_Tillage Map(IDataRecord record)
            {
                try
                {
                 CropData_Tillage x = new CropData_Tillage();
                    
                 String sTemp = null;
                 
                 try { sTemp = (record["ID"]).ToString(); } catch { sTemp = Guid.NewGuid().ToString(); }
                 // Guid.Empty.ToString() is 36 characters, so anything shorter, including the
                 // empty text of a null column, is replaced before TryParse.
                 if (sTemp.Length < 36) { sTemp = Guid.Empty.ToString(); }
                 if (Guid.TryParse(sTemp, out Guid idVal)) { x.ID = idVal; }
                 
 try { sTemp = (record["Season"]).ToString(); } catch { sTemp = x.Season.ToString(); }
                 // An empty Season from a null column keeps the default. Non-numeric text throws
                 // FormatException, which is rethrown and fails the row.
                 if (!string.IsNullOrEmpty(sTemp)) { x.Season = Convert.ToInt32(sTemp); }
 
 try { sTemp = (record["Abbr"]).ToString(); } catch { sTemp = "" ; }
                 x.Abbr = sTemp;
 
 try { sTemp = (record["Name"]).ToString(); } catch { sTemp = "" ; }
                 x.Name = sTemp;
 
 
                 // Clearing IsDirty before any setter above would be undone, because every setter
                 // sets it to true.
                 x.IsDirty = false; // Set back to clean once loaded
                 return x;

                } // try
                catch { throw; } // catch

            } // protected override CropData_Tillage Map(IDataRecord record)
        } // class Mapper : MapperBase<CropData_Tillage>


        public class Reader : SnapPlusReaderBase<CropData_Tillage>
        {
            protected override MapperBase<CropData_Tillage> GetMapper()
            {
                return new Mapper();
            } // protected override MapperBase<CropData_Tillage> GetMapper()

            public Reader(){}
            public Reader(string connectionString) {
              // Sets the inherited ConnectionString property.
              ConnectionString = connectionString;
            }// public Reader(string connectionString)
        } // public class Reader : SnapPlusReaderBase<CropData_Tillage>


    } // public class CropData_Tillage : SnapPlusBase<CropData_Tillage>
} // namespace SnapPlus.LookupDAL
