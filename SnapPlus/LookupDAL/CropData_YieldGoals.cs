/*
 * Models one record with an ID, crop name, yield goal text, Low and High numbers, Units and an
 * integer PlantType, loaded from an IDataRecord by the private Mapper the nested Reader supplies.
 * Map reads each column by name, turning null or unreadable values into empty strings or zero,
 * converts numbers through their text form, and clears IsDirty once every field is set. Setters
 * mark the object dirty; Equals compares ID, cropName, YieldGoal, Low, High and Units, and
 * GetHashCode uses ID.
 */
using System;
using System.Data;
using System.Data.Common;
using BasicDAL.Abstract;
using System.Runtime.Caching;


namespace SnapPlus.LookupDAL
{
    public class CropData_YieldGoals : SnapPlusBase<CropData_YieldGoals>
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
          set{ m_ID = Guid.Parse(value.ToString()); IsDirty = true; }
        }

        private string m_cropName = "";
        public string cropName
        {
          get{ return m_cropName; }
          set{ m_cropName = (value ?? ""); IsDirty = true; }
        }
 
        private string m_YieldGoal = "";
        public string YieldGoal
        {
          get{ return m_YieldGoal; }
          set{ m_YieldGoal = (value ?? ""); IsDirty = true; }
        }
 
        private double m_Low;
        public double Low
        {
          get{ return m_Low; }
          set{ m_Low = value; IsDirty = true; }
        }

        private double m_High;
        public double High
        {
          get{ return m_High; }
          set{ m_High = value; IsDirty = true; }
        }

        private string m_Units = "";
        public string Units
        {
          get{ return m_Units; }
          // Null is stored as an empty string, as in cropName and YieldGoal.
          set{ m_Units = (value ?? ""); IsDirty = true; }
        }

        /// <summary>
        /// 0 for the yield goals of a first crop.
        /// </summary>
        private int m_PlantType;
        public int PlantType
        {
          get{ return m_PlantType; }
          set{ m_PlantType = value; IsDirty = true; }
        }
 
        public void Validate()
        {
            // Replaces null strings with empty ones; any replacement runs through a setter and
            // marks the object dirty.
            if (cropName == null) { cropName = ""; }
            if (YieldGoal == null) { YieldGoal = ""; }
            if (Units == null) { Units = ""; }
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
           // Doubles compare with ==, so Low or High holding NaN makes two otherwise identical
           // objects unequal, while 0.0 and -0.0 count as equal.
           return (  (  this.ID == (  (CropData_YieldGoals)obj  ).ID  ) 
              && (  this.cropName == (  (  (CropData_YieldGoals)obj  ).cropName)  ) 
              && (  this.YieldGoal == (  (  (CropData_YieldGoals)obj  ).YieldGoal)  ) 
              && (  this.Low == (  (  (CropData_YieldGoals)obj  ).Low)  ) 
              && (  this.High == (  (  (CropData_YieldGoals)obj  ).High)  ) 
              && (  this.Units == (  (  (CropData_YieldGoals)obj  ).Units)  ) 
           );
          }
        } // public override bool Equals(object obj)

        public override int GetHashCode()
        {
            return ID.GetHashCode();

        } 


        class Mapper : MapperBase<CropData_YieldGoals>
        {
            protected override CropData_YieldGoals Map(IDataRecord record)
            {
                try
                {
                 CropData_YieldGoals x = new CropData_YieldGoals();
                    
                 String sTemp = null;
                 
                 try { sTemp = (record["ID"]).ToString(); } catch { sTemp = Guid.NewGuid().ToString(); }
                 if (sTemp.Length < 36) { sTemp = Guid.Empty.ToString(); }
                 if (Guid.TryParse(sTemp, out Guid idVal)) { x.ID = idVal; }
                 
 try { sTemp = (record["cropName"]).ToString(); } catch { sTemp = "" ; }
                 x.cropName = sTemp;
 
 try { sTemp = (record["YieldGoal"]).ToString(); } catch { sTemp = "" ; }
                 x.YieldGoal = sTemp;
 
 try { sTemp = (record["Low"]).ToString(); } catch { sTemp = x.Low.ToString(); }
                 if (sTemp == "") { sTemp = "0"; }
                 // Text that is not a number throws FormatException, which propagates out of Map
                 // through the rethrow below.
                 x.Low = Convert.ToDouble(sTemp);
 
 try { sTemp = (record["High"]).ToString(); } catch { sTemp = x.High.ToString(); }
                 if (sTemp == "") { sTemp = "0"; }
                 x.High = Convert.ToDouble(sTemp);
 
 try { sTemp = (record["Units"]).ToString(); } catch { sTemp = "" ; }
                 x.Units = sTemp;

 // Unlike the double columns, a failed read gives "0" directly; "2" becomes 2, while "2.0" makes
 // Convert.ToInt32 throw FormatException.
 try { sTemp = (record["PlantType"]).ToString(); } catch { sTemp = "0"; }
                 if (sTemp == "") { sTemp = "0"; }
                 x.PlantType = Convert.ToInt32(sTemp);
 
 
                 // Every setter above set IsDirty to true, so this reset has to stay last.
                 x.IsDirty = false; // Set back to clean once loaded
                 return x;

                } // try
                catch { throw; } // catch

            } // protected override CropData_YieldGoals Map(IDataRecord record)
        } // class Mapper : MapperBase<CropData_YieldGoals>


        public class Reader : SnapPlusReaderBase<CropData_YieldGoals>
        {
            protected override MapperBase<CropData_YieldGoals> GetMapper()
            {
                // Returns a new, stateless Mapper each call.
                return new Mapper();
            } // protected override MapperBase<CropData_YieldGoals> GetMapper()

            public Reader(){}
            public Reader(string connectionString) {
              // Sets the inherited ConnectionString property; the parameterless constructor leaves
              // it as the base class sets it.
              ConnectionString = connectionString;
            }// public Reader(string connectionString)
        } // public class Reader : SnapPlusReaderBase<CropData_YieldGoals>


    } // public class CropData_YieldGoals : SnapPlusBase<CropData_YieldGoals>
} // namespace SnapPlus.LookupDAL
