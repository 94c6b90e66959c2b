/*
 * Models one record holding RecUnits text, ZoneMin and ZoneMax numbers and ten numbers t1 through
 * t10, keyed by a Guid ID and loaded from an IDataRecord. The nested Reader gives its base class a
 * private Mapper whose Map reads the ID first, then RecUnits, then each double in the same
 * pattern: a failed read or null column yields 0, and any other text is parsed with the current
 * culture. IsDirty is cleared only after all fourteen fields are assigned. Equals compares every
 * field; GetHashCode uses ID alone.
 */
using System;
using System.Data;
using System.Data.Common;
using BasicDAL.Abstract;
using System.Runtime.Caching;


namespace SnapPlus.LookupDAL
{
    public class LimeRec_Config : SnapPlusBase<LimeRec_Config>
    {
        /// <summary>
        /// True for a new object; each of the fourteen setters sets it true again after Map clears
        /// it.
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
          // Formats and reparses the Guid, storing the same value, then marks the object dirty.
          set{ m_ID = Guid.Parse(value.ToString()); IsDirty = true; }
        }

        private string m_RecUnits = "";
        public string RecUnits
        {
          get{ return m_RecUnits; }
          // Null is stored as an empty string, so RecUnits never returns null.
          set{ m_RecUnits = (value ?? ""); IsDirty = true; }
        }
 
        /// <summary>
        /// Defaults to 0.0, which Map also uses for a null or unreadable ZoneMin; ZoneMax and t1 to
        /// t10 work the same way.
        /// </summary>
        private double m_ZoneMin;
        public double ZoneMin
        {
          get{ return m_ZoneMin; }
          set{ m_ZoneMin = value; IsDirty = true; }
        }

        private double m_ZoneMax;
        public double ZoneMax
        {
          get{ return m_ZoneMax; }
          set{ m_ZoneMax = value; IsDirty = true; }
        }

        private double m_t1;
        public double t1
        {
          get{ return m_t1; }
          set{ m_t1 = value; IsDirty = true; }
        }

        private double m_t2;
        public double t2
        {
          get{ return m_t2; }
          set{ m_t2 = value; IsDirty = true; }
        }

        private double m_t3;
        public double t3
        {
          get{ return m_t3; }
          set{ m_t3 = value; IsDirty = true; }
        }

        private double m_t4;
        public double t4
        {
          get{ return m_t4; }
          set{ m_t4 = value; IsDirty = true; }
        }

        private double m_t5;
        public double t5
        {
          get{ return m_t5; }
          set{ m_t5 = value; IsDirty = true; }
        }

        private double m_t6;
        public double t6
        {
          get{ return m_t6; }
          set{ m_t6 = value; IsDirty = true; }
        }

        private double m_t7;
        public double t7
        {
          get{ return m_t7; }
          set{ m_t7 = value; IsDirty = true; }
        }

        private double m_t8;
        public double t8
        {
          get{ return m_t8; }
          set{ m_t8 = value; IsDirty = true; }
        }

        private double m_t9;
        public double t9
        {
          get{ return m_t9; }
          set{ m_t9 = value; IsDirty = true; }
        }

        private double m_t10;
        public double t10
        {
          get{ return m_t10; }
          set{ m_t10 = value; IsDirty = true; }
        }

        public void Validate()
        {
            // Replaces a null RecUnits with an empty string through the setter, which marks the
            // object dirty; the double fields cannot be null and need no such step.
            if (RecUnits == null) { RecUnits = ""; }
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
           // Runs only for an exact type match; all fourteen values must be equal, and with == on
           // doubles a NaN in any of them makes the objects unequal.
           return (  (  this.ID == (  (LimeRec_Config)obj  ).ID  ) 
              && (  this.RecUnits == (  (  (LimeRec_Config)obj  ).RecUnits)  ) 
              && (  this.ZoneMin == (  (  (LimeRec_Config)obj  ).ZoneMin)  ) 
              && (  this.ZoneMax == (  (  (LimeRec_Config)obj  ).ZoneMax)  ) 
              && (  this.t1 == (  (  (LimeRec_Config)obj  ).t1)  ) 
              && (  this.t2 == (  (  (LimeRec_Config)obj  ).t2)  ) 
              && (  this.t3 == (  (  (LimeRec_Config)obj  ).t3)  ) 
              && (  this.t4 == (  (  (LimeRec_Config)obj  ).t4)  ) 
              && (  this.t5 == (  (  (LimeRec_Config)obj  ).t5)  ) 
              && (  this.t6 == (  (  (LimeRec_Config)obj  ).t6)  ) 
              && (  this.t7 == (  (  (LimeRec_Config)obj  ).t7)  ) 
              && (  this.t8 == (  (  (LimeRec_Config)obj  ).t8)  ) 
              && (  this.t9 == (  (  (LimeRec_Config)obj  ).t9)  ) 
              && (  this.t10 == (  (  (LimeRec_Config)obj  ).t10)  ) 
           );
          }
        } // public override bool Equals(object obj)

        public override int GetHashCode()
        {
            // Uses ID alone, so records with the same ID but different numbers share a hash yet
            // are not Equal.
            return ID.GetHashCode();

        } 


        class Mapper : MapperBase<LimeRec_Config>
        {
            protected override LimeRec_Config Map(IDataRecord record)
            {
                try
                {
                 LimeRec_Config x = new LimeRec_Config();
                    
                 String sTemp = null;
                 
                 // If the read throws, a random Guid text is used; a null column's empty text
                 // fails the length check below and becomes Guid.Empty.
                 try { sTemp = (record["ID"]).ToString(); } catch { sTemp = Guid.NewGuid().ToString(); }
                 if (sTemp.Length < 36) { sTemp = Guid.Empty.ToString(); }
                 // When parsing fails, ID keeps the random Guid created with the object rather
                 // than Guid.Empty.
                 if (Guid.TryParse(sTemp, out Guid idVal)) { x.ID = idVal; }
                 
 try { sTemp = (record["RecUnits"]).ToString(); } catch { sTemp = "" ; }
                 x.RecUnits = sTemp;
 
 // A numeric value is turned into current-culture text and parsed back under that same culture, so
 // 6.5 yields 6.5; a text column is parsed as written, also under the current culture.
 try { sTemp = (record["ZoneMin"]).ToString(); } catch { sTemp = x.ZoneMin.ToString(); }
                 if (sTemp == "") { sTemp = "0"; }
                 // Non-numeric text throws FormatException, which the outer catch rethrows, so one
                 // bad column fails the whole record.
                 x.ZoneMin = Convert.ToDouble(sTemp);
 
 try { sTemp = (record["ZoneMax"]).ToString(); } catch { sTemp = x.ZoneMax.ToString(); }
                 if (sTemp == "") { sTemp = "0"; }
                 x.ZoneMax = Convert.ToDouble(sTemp);
 
 // t1 through t10 repeat the ZoneMin pattern exactly, each with its own column name.
 try { sTemp = (record["t1"]).ToString(); } catch { sTemp = x.t1.ToString(); }
                 if (sTemp == "") { sTemp = "0"; }
                 x.t1 = Convert.ToDouble(sTemp);
 
 try { sTemp = (record["t2"]).ToString(); } catch { sTemp = x.t2.ToString(); }
                 if (sTemp == "") { sTemp = "0"; }
                 x.t2 = Convert.ToDouble(sTemp);
 
 try { sTemp = (record["t3"]).ToString(); } catch { sTemp = x.t3.ToString(); }
                 if (sTemp == "") { sTemp = "0"; }
                 x.t3 = Convert.ToDouble(sTemp);
 
 try { sTemp = (record["t4"]).ToString(); } catch { sTemp = x.t4.ToString(); }
                 if (sTemp == "") { sTemp = "0"; }
                 x.t4 = Convert.ToDouble(sTemp);
 
 try { sTemp = (record["t5"]).ToString(); } catch { sTemp = x.t5.ToString(); }
                 if (sTemp == "") { sTemp = "0"; }
                 x.t5 = Convert.ToDouble(sTemp);
 
 try { sTemp = (record["t6"]).ToString(); } catch { sTemp = x.t6.ToString(); }
                 if (sTemp == "") { sTemp = "0"; }
                 x.t6 = Convert.ToDouble(sTemp);
 
 try { sTemp = (record["t7"]).ToString(); } catch { sTemp = x.t7.ToString(); }
                 if (sTemp == "") { sTemp = "0"; }
                 x.t7 = Convert.ToDouble(sTemp);
 
 try { sTemp = (record["t8"]).ToString(); } catch { sTemp = x.t8.ToString(); }
                 if (sTemp == "") { sTemp = "0"; }
                 x.t8 = Convert.ToDouble(sTemp);
 
 try { sTemp = (record["t9"]).ToString(); } catch { sTemp = x.t9.ToString(); }
                 if (sTemp == "") { sTemp = "0"; }
                 x.t9 = Convert.ToDouble(sTemp);
 
 try { sTemp = (record["t10"]).ToString(); } catch { sTemp = x.t10.ToString(); }
                 if (sTemp == "") { sTemp = "0"; }
                 x.t10 = Convert.ToDouble(sTemp);
 
 
                 // Must follow the last assignment, t10, or that setter would leave the object
                 // dirty.
                 x.IsDirty = false; // Set back to clean once loaded
                 return x;

                } // try
                catch { throw; } // catch

            } // protected override LimeRec_Config Map(IDataRecord record)
        } // class Mapper : MapperBase<LimeRec_Config>


        public class Reader : SnapPlusReaderBase<LimeRec_Config>
        {
            protected override MapperBase<LimeRec_Config> GetMapper()
            {
                // Returns a new Mapper; the class is private, so the base reader reaches it only
                // through this override.
                return new Mapper();
            } // protected override MapperBase<LimeRec_Config> GetMapper()

            public Reader(){}
            public Reader(string connectionString) {
              // Sets the inherited ConnectionString property.
              ConnectionString = connectionString;
            }// public Reader(string connectionString)
        } // public class Reader : SnapPlusReaderBase<LimeRec_Config>


    } // public class LimeRec_Config : SnapPlusBase<LimeRec_Config>
} // namespace SnapPlus.LookupDAL
