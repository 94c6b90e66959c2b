/*
 * Models one record pairing an ID with an integer CropCode and a Name, loaded from an IDataRecord
 * by the private Mapper that the nested Reader supplies to its base class. Map reads the columns
 * in order, keeps defaults for null or unreadable values, and marks the result clean only after
 * all assignments. Setters mark it dirty again; equality covers all three fields and hashing
 * covers ID only.
 */
using System;
using System.Data;
using System.Data.Common;
using BasicDAL.Abstract;
using System.Runtime.Caching;


namespace SnapPlus.LookupDAL
{
    public class CropData_SmallGrainList : SnapPlusBase<CropData_SmallGrainList>
    {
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
          // Formats the Guid and parses it back, which gives the same value, and then marks the
          // object dirty.
          set{ m_ID = Guid.Parse(value.ToString()); IsDirty = true; }
        }

        /// <summary>
        /// Defaults to 0, which Map keeps when the CropCode column is null or unreadable.
        /// </summary>
        private int m_CropCode;
        public int CropCode
        {
          get{ return m_CropCode; }
          set{ m_CropCode = value; IsDirty = true; }
        }
 
        private string m_Name = "";
        public string Name
        {
          get{ return m_Name; }
          set{ m_Name = (value ?? ""); IsDirty = true; }
        }
 
        public void Validate()
        {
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
           return (  (  this.ID == (  (CropData_SmallGrainList)obj  ).ID  ) 
              && (  this.CropCode == (  (  (CropData_SmallGrainList)obj  ).CropCode)  ) 
              && (  this.Name == (  (  (CropData_SmallGrainList)obj  ).Name)  ) 
           );
          }
        } // public override bool Equals(object obj)

        public override int GetHashCode()
        {
            return ID.GetHashCode();

        } 


        class Mapper : MapperBase<CropData_SmallGrainList>
        {
            protected override CropData_SmallGrainList Map(IDataRecord record)
            {
                try
                {
                 CropData_SmallGrainList x = new CropData_SmallGrainList();
                    
                 String sTemp = null;
                 
                 try { sTemp = (record["ID"]).ToString(); } catch { sTemp = Guid.NewGuid().ToString(); }
                 if (sTemp.Length < 36) { sTemp = Guid.Empty.ToString(); }
                 // When TryParse fails, for example on 36 characters that are not hex digits and
                 // hyphens, ID keeps the random Guid the constructor created.
                 if (Guid.TryParse(sTemp, out Guid idVal)) { x.ID = idVal; }
                 
 // If reading throws, the current value 0 is formatted back to "0"; text such as "7" becomes 7,
 // while "7.5" makes Convert.ToInt32 throw FormatException, which the outer catch rethrows.
 try { sTemp = (record["CropCode"]).ToString(); } catch { sTemp = x.CropCode.ToString(); }
                 // A null column gives an empty string, which leaves the default value.
                 if (!string.IsNullOrEmpty(sTemp)) { x.CropCode = Convert.ToInt32(sTemp); }
 
 try { sTemp = (record["Name"]).ToString(); } catch { sTemp = "" ; }
                 x.Name = sTemp;
 
 
                 x.IsDirty = false; // Set back to clean once loaded
                 return x;

                } // try
                catch { throw; } // catch

            } // protected override CropData_SmallGrainList Map(IDataRecord record)
        } // class Mapper : MapperBase<CropData_SmallGrainList>


        public class Reader : SnapPlusReaderBase<CropData_SmallGrainList>
        {
            protected override MapperBase<CropData_SmallGrainList> GetMapper()
            {
                // Returns a new Mapper on each call; Mapper is private, so this override is how
                // the base reader reaches it.
                return new Mapper();
            } // protected override MapperBase<CropData_SmallGrainList> GetMapper()

            public Reader(){}
            public Reader(string connectionString) {
              // Sets the inherited ConnectionString property; the parameterless constructor leaves
              // it at whatever the base class sets.
              ConnectionString = connectionString;
            }// public Reader(string connectionString)
        } // public class Reader : SnapPlusReaderBase<CropData_SmallGrainList>


    } // public class CropData_SmallGrainList : SnapPlusBase<CropData_SmallGrainList>
} // namespace SnapPlus.LookupDAL
