/*
 * Holds one county's four seasonal double values along with a record ID, and tracks whether the
 * object has changed since it was loaded. Every property setter marks the object dirty. The nested
 * Mapper builds an instance from a data record, substitutes defaults for missing or blank columns,
 * and clears the dirty flag as its last step. Reader plugs that Mapper into its reader base
 * through GetMapper and can be given a connection string.
 */
using System;
using System.Data;

using BasicDAL.Abstract;
using DejaDAL;
using DejaVu.Collections.Generic;

namespace SnapPlus.LookupDAL
{
    public class ClimateData_ByCounty_AveRainfall : SnapPlusBase<ClimateData_ByCounty_AveRainfall> 
    {
        private Guid m_CountyID;
        private double m_Fall;
        private double m_Winter;
        private double m_Spring;
        private double m_Summer;
        /// <summary>
        /// Starts true, so a newly constructed object counts as changed until the Mapper or a
        /// caller sets it false.
        /// </summary>
        private Boolean m_isDirty = true;
        /// <summary>
        /// Each instance gets a fresh random Guid unless the Mapper or a caller assigns one.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
       
        #region Constructors

        public ClimateData_ByCounty_AveRainfall()
        {

        }
        #endregion Constructors  
            
        #region Public_Properties 

        public Boolean IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        public Guid ID
        {
            get { return m_ID; }
            set
            {
                // Converting to a string and parsing it back yields the same Guid. The setter
                // marks the object dirty even when the value is unchanged.
                string guidStr = value.ToString();
                m_ID = Guid.Parse(guidStr);
                IsDirty = true;
            }
        }

        public Guid CountyID
        {
            get { return m_CountyID; }
            set
            {
                string guidStr = value.ToString();
                m_CountyID = Guid.Parse(guidStr);
                IsDirty = true;
            }
        }

        public double Fall
        {
            get { return m_Fall; }
            set
            {
                m_Fall = value;
                IsDirty = true;
            }
        }

        public double Winter
        {
            get { return m_Winter; }
            set
            {
                m_Winter = value;
                IsDirty = true;
            }
        }

        public double Spring
        {
            get { return m_Spring; }
            set
            {
                m_Spring = value;
                IsDirty = true;
            }
        }

        public double Summer
        {
            get { return m_Summer; }
            set
            {
                m_Summer = value;
                IsDirty = true;
            }
        }
        #endregion Public_Properties

        #region Public_Methods
        #endregion Public_Methods

        #region Validate
        public void Validate()
        {
        }
        #endregion Validate

        #region Equals/HashCode
        /// <summary>
        /// Compares ID, CountyID and all four seasonal values but not IsDirty, so a loaded copy and
        /// an edited copy holding the same data are equal. Doubles are compared with ==, so a NaN
        /// value makes two otherwise identical objects unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (GetType() != obj.GetType()) return false;
            return (ID == ((ClimateData_ByCounty_AveRainfall)obj).ID &&
                CountyID == ((ClimateData_ByCounty_AveRainfall)obj).CountyID &&
                Fall == ((ClimateData_ByCounty_AveRainfall)obj).Fall &&
                Winter == ((ClimateData_ByCounty_AveRainfall)obj).Winter &&
                Spring == ((ClimateData_ByCounty_AveRainfall)obj).Spring &&
                Summer == ((ClimateData_ByCounty_AveRainfall)obj).Summer);
        }

        /// <summary>
        /// Hashes the ID only, which stays consistent with Equals because objects that compare
        /// equal always share an ID.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        #endregion Equals/HashCode

        private class Mapper : MapperBase<ClimateData_ByCounty_AveRainfall>
        {
            protected override ClimateData_ByCounty_AveRainfall Map(IDataRecord record)
            {
                try
                {
                    ClimateData_ByCounty_AveRainfall myOBJ = new ClimateData_ByCounty_AveRainfall();
                    string stringvalue = null;
                    Guid outGUID;
                    try
                    {
                        // Reading a column the record lacks throws, and the catch substitutes a
                        // new random ID. A database null becomes an empty string through
                        // DBNull.ToString.
                        stringvalue = record["ID"].ToString();
                    }
                    catch
                    {
                        Guid tempID = Guid.NewGuid();
                        stringvalue = tempID.ToString();
                    }

                    // Any text shorter than 36 characters, including that empty string, becomes
                    // Guid.Empty. For example, a null ID column yields ID = Guid.Empty rather than
                    // a random one.
                    if (stringvalue.Length < 36)
                    {
                        outGUID = Guid.Empty;
                        stringvalue = outGUID.ToString();
                    }
                    // If text of 36 or more characters does not parse, ID keeps the random Guid
                    // assigned at construction.
                    if (Guid.TryParse(stringvalue, out outGUID))
                    {
                        myOBJ.ID = outGUID;
                    }
                    try
                    {
                        stringvalue = record["CountyID"].ToString();
                    }
                    catch
                    {
                        // A missing CountyID column falls back to Guid.Empty, unlike ID, which
                        // falls back to a new Guid.
                        outGUID = Guid.Empty;
                        stringvalue = outGUID.ToString();
                    }
                    if (stringvalue.Length < 36)
                    {
                        outGUID = Guid.Empty;
                        stringvalue = outGUID.ToString();
                    }
                    if (Guid.TryParse(stringvalue, out outGUID))
                    {
                        myOBJ.CountyID = outGUID;
                    }
                    try
                    {
                        stringvalue = record["Fall"].ToString();
                    }
                    catch
                    {
                        stringvalue = (0.0).ToString();
                    }
                    if (stringvalue == "")
                    {
                        stringvalue = "0";
                    }
                    myOBJ.Fall = Convert.ToDouble(stringvalue);
                    try
                    {
                        stringvalue = record["Winter"].ToString();
                    }
                    catch
                    {
                        stringvalue = (0.0).ToString();
                    }
                    if (stringvalue == "")
                    {
                        stringvalue = "0";
                    }
                    myOBJ.Winter = Convert.ToDouble(stringvalue);
                    try
                    {
                        stringvalue = record["Spring"].ToString();
                    }
                    catch
                    {
                        stringvalue = (0.0).ToString();
                    }
                    if (stringvalue == "")
                    {
                        stringvalue = "0";
                    }
                    myOBJ.Spring = Convert.ToDouble(stringvalue);
                    try
                    {
                        stringvalue = record["Summer"].ToString();
                    }
                    catch
                    {
                        stringvalue = (0.0).ToString();
                    }
                    if (stringvalue == "")
                    {
                        stringvalue = "0";
                    }
                    myOBJ.Summer = Convert.ToDouble(stringvalue);
                    // Must stay after every assignment: each setter above set IsDirty to true, so
                    // clearing it last leaves a freshly loaded object marked unchanged.
                    myOBJ.IsDirty = false;
                    return myOBJ;
                }
                catch
                {
                    throw;
                }
            }
        }
        public class Reader : SnapPlusReaderBase<ClimateData_ByCounty_AveRainfall>
        {
            /// <summary>
            /// Returns a new Mapper on each call.
            /// </summary>
            protected override MapperBase<ClimateData_ByCounty_AveRainfall> GetMapper()
            {
                return new ClimateData_ByCounty_AveRainfall.Mapper();
            }

            public Reader() 
            { 
            
            }
            /// <summary>
            /// Stores the given string on the reader base. The parameterless constructor leaves
            /// ConnectionString as the base initializes it.
            /// </summary>
            public Reader(string connectionString)
            {
                base.ConnectionString = connectionString;
            }
        }        
    }
}
