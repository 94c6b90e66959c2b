using System;
using System.Data;
using System.Data.Common;
using BasicDAL.Abstract;
using System.Runtime.Caching;


namespace SnapPlus.LookupDAL
{
    /// <summary>
    /// Version information for the database: a VersionID text value and a VersionDate.
    /// </summary>
    public class DBConfig : SnapPlusBase<DBConfig>
    {
        /// <summary>
        /// Starts dirty; the Mapper clears the flag after loading.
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

        private string m_VersionID = "";
        public string VersionID
        {
          get{ return m_VersionID; }
          set{ m_VersionID = (value ?? ""); IsDirty = true; }
        }
 
        /// <summary>
        /// Defaults to DateTime.MinValue until it is set.
        /// </summary>
        private DateTime m_VersionDate;
        public DateTime VersionDate
        {
          get{ return m_VersionDate; }
          set{ m_VersionDate = value; IsDirty = true; }
        }
 
        public void Validate()
        {
            if (VersionID == null) { VersionID = ""; }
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
           // VersionDate is compared through DateTime equality, which looks only at ticks and
           // ignores Kind.
           return (  (  this.ID == (  (DBConfig)obj  ).ID  ) 
              && (  this.VersionID == (  (  (DBConfig)obj  ).VersionID)  ) 
              && (  this.VersionDate == (  (  (DBConfig)obj  ).VersionDate)  ) 
           );
          }
        } // public override bool Equals(object obj)

        /// <summary>
        /// Hashes on ID only, which stays consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();

        } 


        class Mapper : MapperBase<DBConfig>
        {
            protected override DBConfig Map(IDataRecord record)
            {
                try
                {
                 DBConfig x = new DBConfig();
                    
                 String sTemp = null;
                 
                 // A missing ID column yields a random GUID; a value under 36 characters becomes
                 // Guid.Empty.
                 try { sTemp = (record["ID"]).ToString(); } catch { sTemp = Guid.NewGuid().ToString(); }
                 if (sTemp.Length < 36) { sTemp = Guid.Empty.ToString(); }
                 if (Guid.TryParse(sTemp, out Guid idVal)) { x.ID = idVal; }
                 
 try { sTemp = (record["VersionID"]).ToString(); } catch { sTemp = "" ; }
                 x.VersionID = sTemp;
 
 // A missing column falls back to the text form of DateTime.MinValue, which round-trips under the
 // same culture.
 try { sTemp = (record["VersionDate"]).ToString(); } catch { sTemp = x.VersionDate.ToString(); }
                 // A null column gives an empty string, which leaves the default value;
                 // parsing depends on the current culture.
                 if (!string.IsNullOrEmpty(sTemp)) { x.VersionDate = Convert.ToDateTime(sTemp); }
 
 
                 // Clears the dirty flag only after both fields are set.
                 x.IsDirty = false; // Set back to clean once loaded
                 return x;

                } // try
                catch { throw; } // catch

            } // protected override DBConfig Map(IDataRecord record)
        } // class Mapper : MapperBase<DBConfig>


        public class Reader : SnapPlusReaderBase<DBConfig>
        {
            protected override MapperBase<DBConfig> GetMapper()
            {
                return new Mapper();
            } // protected override MapperBase<DBConfig> GetMapper()

            public Reader(){}
            public Reader(string connectionString) {
              ConnectionString = connectionString;
            }// public Reader(string connectionString)
        } // public class Reader : SnapPlusReaderBase<DBConfig>


    } // public class DBConfig : SnapPlusBase<DBConfig>
} // namespace SnapPlus.LookupDAL
