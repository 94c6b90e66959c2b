/*
 * Holds one county's seven double values (a minimum, maximum and average plus four seasonal
 * figures) along with a record ID, and tracks whether the object has changed since loading. Each
 * setter marks the object dirty. The private Mapper converts a data record into an instance column
 * by column, falls back to defaults for missing or blank columns, and clears the dirty flag at the
 * end. Reader supplies that Mapper to its reader base through GetMapper and can take a connection
 * string.
 */
using System;
using System.Data;

using BasicDAL.Abstract;
using DejaDAL;
using DejaVu.Collections.Generic;

namespace SnapPlus.LookupDAL
{
    /// <summary>
    /// Inherits a public List&lt;ClimateData_ByCounty_Rainbins&gt; field from SnapPlusBase, which
    /// starts null.
    /// </summary>
    public class ClimateData_ByCounty_Rainbins : SnapPlusBase<ClimateData_ByCounty_Rainbins> 
    {
        private Guid m_CountyID;
        private double m_MinValue;
        private double m_MaxValue;
        private double m_AvgValue;
        private double m_Fall;
        private double m_Spring;
        private double m_Summer;
        private double m_Winter;
        /// <summary>
        /// True by default, so a constructed object counts as changed until the Mapper or a caller
        /// clears it.
        /// </summary>
        private Boolean m_isDirty = true;
        /// <summary>
        /// Each new instance gets a random Guid, which the Mapper overwrites when the record
        /// supplies a parseable ID.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
       
        #region Constructors

        public ClimateData_ByCounty_Rainbins()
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
                // Round-tripping through a string leaves the value as given, and the assignment
                // always marks the object dirty.
                string guidStr = value.ToString();
                m_CountyID = Guid.Parse(guidStr);
                IsDirty = true;
            }
        }

        /// <summary>
        /// MinValue, MaxValue and AvgValue are stored exactly as given, with no ordering between
        /// them enforced here.
        /// </summary>
        public double MinValue
        {
            get { return m_MinValue; }
            set
            {
                m_MinValue = value;
                IsDirty = true;
            }
        }

        public double MaxValue
        {
            get { return m_MaxValue; }
            set
            {
                m_MaxValue = value;
                IsDirty = true;
            }
        }

        public double AvgValue
        {
            get { return m_AvgValue; }
            set
            {
                m_AvgValue = value;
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

        public double Winter
        {
            get { return m_Winter; }
            set
            {
                m_Winter = value;
                IsDirty = true;
            }
        }
        #endregion Public_Properties

        #region Public_Methods
        #endregion Public_Methods

        #region Validate
        /// <summary>
        /// Performs no checks and never throws.
        /// </summary>
        public void Validate()
        {
        }
        #endregion Validate

        #region Equals/HashCode
        /// <summary>
        /// Compares ID, CountyID and all seven double values, ignoring IsDirty. Doubles are
        /// compared with ==, so 0.1 + 0.2 stored in one copy and 0.3 in another compare unequal,
        /// and NaN never equals itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (GetType() != obj.GetType()) return false;
            return (ID == ((ClimateData_ByCounty_Rainbins)obj).ID &&
                CountyID == ((ClimateData_ByCounty_Rainbins)obj).CountyID &&
                MinValue == ((ClimateData_ByCounty_Rainbins)obj).MinValue &&
                MaxValue == ((ClimateData_ByCounty_Rainbins)obj).MaxValue &&
                AvgValue == ((ClimateData_ByCounty_Rainbins)obj).AvgValue &&
                Fall == ((ClimateData_ByCounty_Rainbins)obj).Fall &&
                Spring == ((ClimateData_ByCounty_Rainbins)obj).Spring &&
                Summer == ((ClimateData_ByCounty_Rainbins)obj).Summer &&
                Winter == ((ClimateData_ByCounty_Rainbins)obj).Winter);
        }

        /// <summary>
        /// Uses only ID, which is consistent with Equals because objects that compare equal always
        /// share an ID. Objects with the same ID but different values hash alike yet compare
        /// unequal.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        #endregion Equals/HashCode

        private class Mapper : MapperBase<ClimateData_ByCounty_Rainbins>
        {
            protected override ClimateData_ByCounty_Rainbins Map(IDataRecord record)
            {
                try
                {
                    ClimateData_ByCounty_Rainbins myOBJ = new ClimateData_ByCounty_Rainbins();
                    string stringvalue = null;
                    Guid outGUID;
                    try
                    {
                        // Indexing a column name the record lacks throws, and the catch supplies a
                        // new random ID string. A database null yields an empty string through
                        // DBNull.ToString.
                        stringvalue = record["ID"].ToString();
                    }
                    catch
                    {
                        Guid tempID = Guid.NewGuid();
                        stringvalue = tempID.ToString();
                    }

                    // Strings under 36 characters become the empty Guid's text. As a result, a
                    // null ID column ends as Guid.Empty, while a missing ID column ends as a fresh
                    // Guid.
                    if (stringvalue.Length < 36)
                    {
                        outGUID = Guid.Empty;
                        stringvalue = outGUID.ToString();
                    }
                    // When the text fails to parse, ID keeps its constructor value.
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
                        // For CountyID, both a missing column and a null value end as Guid.Empty.
                        outGUID = Guid.Empty;
                        stringvalue = outGUID.ToString();
                    }
                    if (stringvalue.Length < 36)
                    {
                        outGUID = Guid.Empty;
                        stringvalue = outGUID.ToString();
                    }
                    // A parse failure leaves CountyID at its default, Guid.Empty.
                    if (Guid.TryParse(stringvalue, out outGUID))
                    {
                        myOBJ.CountyID = outGUID;
                    }
                    try
                    {
                        stringvalue = record["MinValue"].ToString();
                    }
                    catch
                    {
                        stringvalue = (0.0).ToString();
                    }
                    if (stringvalue == "")
                    {
                        stringvalue = "0";
                    }
                    myOBJ.MinValue = Convert.ToDouble(stringvalue);
                    try
                    {
                        stringvalue = record["MaxValue"].ToString();
                    }
                    catch
                    {
                        stringvalue = (0.0).ToString();
                    }
                    if (stringvalue == "")
                    {
                        stringvalue = "0";
                    }
                    myOBJ.MaxValue = Convert.ToDouble(stringvalue);
                    try
                    {
                        stringvalue = record["AvgValue"].ToString();
                    }
                    catch
                    {
                        stringvalue = (0.0).ToString();
                    }
                    if (stringvalue == "")
                    {
                        stringvalue = "0";
                    }
                    myOBJ.AvgValue = Convert.ToDouble(stringvalue);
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
                    // Clears the flag only after all nine setters have run, since each of them set
                    // it true.
                    myOBJ.IsDirty = false;
                    return myOBJ;
                }
                catch
                {
                    throw;
                }
            }
        }
        public class Reader : SnapPlusReaderBase<ClimateData_ByCounty_Rainbins>
        {
            /// <summary>
            /// Returns a new Mapper on each call.
            /// </summary>
            protected override MapperBase<ClimateData_ByCounty_Rainbins> GetMapper()
            {
                return new ClimateData_ByCounty_Rainbins.Mapper();
            }

            public Reader() 
            { 
            
            }
            /// <summary>
            /// Sets the connection string on the reader base. The parameterless constructor leaves
            /// it as the base initializes it.
            /// </summary>
            public Reader(string connectionString)
            {
                base.ConnectionString = connectionString;
            }
        }        
    }
}
