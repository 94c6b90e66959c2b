/*
 * Models one record with an ID, a cropName and two numbers, Mineral and Organic, loaded from an
 * IDataRecord by the private Mapper that the nested Reader supplies to its base class. Map fills
 * each field through its setter, with empty text or 0 for null or unreadable columns, then clears
 * IsDirty. Equals requires the same runtime type and equal values in all four fields, and
 * GetHashCode uses ID.
 */
using System;
using System.Data;
using System.Data.Common;
using BasicDAL.Abstract;
using System.Runtime.Caching;


namespace SnapPlus.LookupDAL
{
    public class LimeRec_Crops : SnapPlusBase<LimeRec_Crops>
    {
        /// <summary>
        /// Starts true, so only objects coming out of Map or explicitly reset count as unchanged.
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

        private string m_cropName = "";
        public string cropName
        {
          get{ return m_cropName; }
          set{ m_cropName = (value ?? ""); IsDirty = true; }
        }
 
        /// <summary>
        /// Defaults to 0.0, as does Organic, and Map assigns 0 when the column is null.
        /// </summary>
        private double m_Mineral;
        public double Mineral
        {
          get{ return m_Mineral; }
          set{ m_Mineral = value; IsDirty = true; }
        }

        private double m_Organic;
        public double Organic
        {
          get{ return m_Organic; }
          set{ m_Organic = value; IsDirty = true; }
        }

        public void Validate()
        {
            if (cropName == null) { cropName = ""; }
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
           // With == on doubles, 0.0 and -0.0 compare equal and NaN never does.
           return (  (  this.ID == (  (LimeRec_Crops)obj  ).ID  ) 
              && (  this.cropName == (  (  (LimeRec_Crops)obj  ).cropName)  ) 
              && (  this.Mineral == (  (  (LimeRec_Crops)obj  ).Mineral)  ) 
              && (  this.Organic == (  (  (LimeRec_Crops)obj  ).Organic)  ) 
           );
          }
        } // public override bool Equals(object obj)

        public override int GetHashCode()
        {
            return ID.GetHashCode();

        } 


        class Mapper : MapperBase<LimeRec_Crops>
        {
            protected override LimeRec_Crops Map(IDataRecord record)
            {
                try
                {
                 LimeRec_Crops x = new LimeRec_Crops();
                    
                 String sTemp = null;
                 
                 // A failed read uses a fresh Guid text; a null column gives empty text, which
                 // becomes Guid.Empty below.
                 try { sTemp = (record["ID"]).ToString(); } catch { sTemp = Guid.NewGuid().ToString(); }
                 if (sTemp.Length < 36) { sTemp = Guid.Empty.ToString(); }
                 // TryParse accepts the standard formats, so a braced 38-character Guid parses;
                 // otherwise ID keeps the constructor's random value.
                 if (Guid.TryParse(sTemp, out Guid idVal)) { x.ID = idVal; }
                 
 try { sTemp = (record["cropName"]).ToString(); } catch { sTemp = "" ; }
                 x.cropName = sTemp;
 
 // A failed read formats the current 0 as "0"; null becomes empty text and then "0"; so Mineral
 // ends as 0 unless the column holds a number.
 try { sTemp = (record["Mineral"]).ToString(); } catch { sTemp = x.Mineral.ToString(); }
                 if (sTemp == "") { sTemp = "0"; }
                 // Non-numeric text throws FormatException here, and the outer catch rethrows it
                 // out of Map.
                 x.Mineral = Convert.ToDouble(sTemp);
 
 try { sTemp = (record["Organic"]).ToString(); } catch { sTemp = x.Organic.ToString(); }
                 if (sTemp == "") { sTemp = "0"; }
                 x.Organic = Convert.ToDouble(sTemp);
 
 
                 // Has to follow the Organic assignment, whose setter sets IsDirty to true.
                 x.IsDirty = false; // Set back to clean once loaded
                 return x;

                } // try
                catch { throw; } // catch

            } // protected override LimeRec_Crops Map(IDataRecord record)
        } // class Mapper : MapperBase<LimeRec_Crops>


        public class Reader : SnapPlusReaderBase<LimeRec_Crops>
        {
            protected override MapperBase<LimeRec_Crops> GetMapper()
            {
                return new Mapper();
            } // protected override MapperBase<LimeRec_Crops> GetMapper()

            public Reader(){}
            public Reader(string connectionString) {
              // Sets the inherited ConnectionString property.
              ConnectionString = connectionString;
            }// public Reader(string connectionString)
        } // public class Reader : SnapPlusReaderBase<LimeRec_Crops>


    } // public class LimeRec_Crops : SnapPlusBase<LimeRec_Crops>
} // namespace SnapPlus.LookupDAL
