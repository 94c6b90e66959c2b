using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using BasicDAL.Abstract;

namespace SnapPlus.SnapPlusV1DAL
{
    /// <summary>
    /// Defines the SnapFertilizerApps Class.
    /// </summary>
    public class SnapFertilizerApps : SnapPlusBase<SnapFertilizerApps>
    {
        #region "Scalar Properties' Private Fields"
        /// <summary>
        /// Private variable to hold whether the record is dirty or not.
        /// </summary>
        private bool m_isDirty = true;

        /// <summary>
        /// Private variable to hold clientID.
        /// </summary>
        private string m_clientID = "";

        /// <summary>
        /// Private variable to hold farmID.
        /// </summary>
        private string m_farmID = "";

        /// <summary>
        /// Private variable to hold fieldID.
        /// </summary>
        private string m_fieldID = "";

        /// <summary>
        /// Private variable to hold seasonYear.
        /// </summary>
        private int m_seasonYear = 0;

        /// <summary>
        /// Private variable to hold fertAppID.
        /// </summary>
        private int m_fertAppID = 0;

        /// <summary>
        /// Private variable to hold fertName.
        /// </summary>
        private string m_fertName = "";

        /// <summary>
        /// Private variable to hold fertAppDate.
        /// </summary>
        private string m_fertAppDate = "";

        /// <summary>
        /// Private variable to hold fertAppN.
        /// </summary>
        private double m_fertAppN = 0;

        /// <summary>
        /// Private variable to hold fertAppP2O5.
        /// </summary>
        private double m_fertAppP2O5 = 0;

        /// <summary>
        /// Private variable to hold fertAppK2O.
        /// </summary>
        private double m_fertAppK2O = 0;

        /// <summary>
        /// Private variable to hold fertAppIncorp.
        /// </summary>
        private int m_fertAppIncorp = 0;

        /// <summary>
        /// Private variable to hold fertAppRate.
        /// </summary>
        private double m_fertAppRate = 0;

        /// <summary>
        /// Private variable to hold fertAppRateUnits.
        /// </summary>
        private string m_fertAppRateUnits = "";

        /// <summary>
        /// Private variable to hold fertAppStarter.
        /// </summary>
        private bool m_fertAppStarter = false;

        /// <summary>
        /// Private variable to hold fertAppConfirmed.
        /// </summary>
        private bool m_fertAppConfirmed = false;

        #endregion //"Private Fields"


        #region "Constructors and destructors"

        /// <summary>
        /// Constructor for SnapFertilizerApps
        /// </summary>
        public SnapFertilizerApps()
        {
        }

        #endregion //"Constructors and destructors"


        #region "Public Properties"

        #region "Null Properties"
        #endregion //"Null Properties"

        #region "Non Null properties"
        #endregion //"Non Null properties"

        #region "Scalar properties"
        /// <summary>
        /// Public property to get or set the IsDirty. 
        /// </summary>
        public bool IsDirty { 
            get { return m_isDirty; } 
            // IsDirty is set to false only outside the property setters, as the mapper does after
            // loading.
            set { m_isDirty = value; }
        }

        /// <summary>
        /// Public property to get or set the clientID. 
        /// </summary>
        public string clientID
        { 
            get { return m_clientID; } 
            set { m_clientID = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the farmID. 
        /// </summary>
        public string farmID
        { 
            get { return m_farmID; } 
            set { m_farmID = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the fieldID. 
        /// </summary>
        public string fieldID
        { 
            get { return m_fieldID; } 
            set { m_fieldID = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the seasonYear. 
        /// </summary>
        public int seasonYear
        { 
            get { return m_seasonYear; } 
            // seasonYear and fertAppID accept any int. Zero is also the value the mapper uses for
            // a missing column.
            set { m_seasonYear = value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the fertAppID. 
        /// </summary>
        public int fertAppID
        { 
            get { return m_fertAppID; } 
            set { m_fertAppID = value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the fertName. 
        /// </summary>
        public string fertName
        { 
            get { return m_fertName; } 
            set { m_fertName = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the fertAppDate. 
        /// </summary>
        public string fertAppDate
        { 
            get { return m_fertAppDate; } 
            // fertAppDate is kept as text and is never parsed. Its format is whatever the column
            // holds.
            set { m_fertAppDate = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the fertAppN. 
        /// </summary>
        public double fertAppN
        { 
            get { return m_fertAppN; } 
            // The nutrient amounts and rate are stored as given, with no range check, so negative
            // values are kept.
            set { m_fertAppN = value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the fertAppP2O5. 
        /// </summary>
        public double fertAppP2O5
        { 
            get { return m_fertAppP2O5; } 
            set { m_fertAppP2O5 = value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the fertAppK2O. 
        /// </summary>
        public double fertAppK2O
        { 
            get { return m_fertAppK2O; } 
            set { m_fertAppK2O = value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the fertAppIncorp. 
        /// </summary>
        public int fertAppIncorp
        { 
            get { return m_fertAppIncorp; } 
            set { m_fertAppIncorp = value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the fertAppRate. 
        /// </summary>
        public double fertAppRate
        { 
            get { return m_fertAppRate; } 
            set { m_fertAppRate = value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the fertAppRateUnits. 
        /// </summary>
        public string fertAppRateUnits
        { 
            get { return m_fertAppRateUnits; } 
            set { m_fertAppRateUnits = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the fertAppStarter. 
        /// </summary>
        public bool fertAppStarter
        { 
            get { return m_fertAppStarter; } 
            set { m_fertAppStarter = value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the fertAppConfirmed. 
        /// </summary>
        public bool fertAppConfirmed
        { 
            get { return m_fertAppConfirmed; } 
            set { m_fertAppConfirmed = value; IsDirty = true; }
        }
        #endregion //"Scalar Properties"

        #region "Structures"
        #endregion //"Structures"

        #region "Lists"
        #endregion //"Lists"
        #endregion //"Public Properties"


        #region "Validator Methods"
        /// <summary>
        /// Validates the record.
        /// </summary>
        public void Validate()
        {
            if(clientID == null) { clientID = ""; }
            if(farmID == null) { farmID = ""; }
            if(fieldID == null) { fieldID = ""; }
            if(fertName == null) { fertName = ""; }
            if(fertAppDate == null) { fertAppDate = ""; }
            if(fertAppRateUnits == null) { fertAppRateUnits = ""; }

        }
        #endregion //"Validator Methods"

        #region "Comparison Methods"
        /// <summary>
        /// Determines if one SnapFertilizerApps is equal to SnapFertilizerApps.
        /// </summary>
        /// <param name="obj">object to check.</param>
        /// <returns>A bool.</returns>
        public override bool Equals(object obj)
        {
            // Only the exact same runtime type compares as equal.
            if (obj == null || GetType() != obj.GetType()) { return false; }
            // The double fields are compared exactly with ==. For example, 0.1 + 0.2 is not equal
            // to 0.3, and a NaN is never equal even to itself, so such a record never equals its
            // own copy.
            return 
                clientID == ((SnapFertilizerApps)obj).clientID &&
                farmID == ((SnapFertilizerApps)obj).farmID &&
                fieldID == ((SnapFertilizerApps)obj).fieldID &&
                seasonYear == ((SnapFertilizerApps)obj).seasonYear &&
                fertAppID == ((SnapFertilizerApps)obj).fertAppID &&
                fertName == ((SnapFertilizerApps)obj).fertName &&
                fertAppDate == ((SnapFertilizerApps)obj).fertAppDate &&
                fertAppN == ((SnapFertilizerApps)obj).fertAppN &&
                fertAppP2O5 == ((SnapFertilizerApps)obj).fertAppP2O5 &&
                fertAppK2O == ((SnapFertilizerApps)obj).fertAppK2O &&
                fertAppIncorp == ((SnapFertilizerApps)obj).fertAppIncorp &&
                fertAppRate == ((SnapFertilizerApps)obj).fertAppRate &&
                fertAppRateUnits == ((SnapFertilizerApps)obj).fertAppRateUnits &&
                fertAppStarter == ((SnapFertilizerApps)obj).fertAppStarter &&
                fertAppConfirmed == ((SnapFertilizerApps)obj).fertAppConfirmed;
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // The fields are combined with XOR, as in Equals. For doubles, 0.0 and -0.0 compare
            // equal under ==, but they can give different hash codes.
            return 0 ^ 
                clientID.GetHashCode() ^ 
                farmID.GetHashCode() ^ 
                fieldID.GetHashCode() ^ 
                seasonYear.GetHashCode() ^ 
                fertAppID.GetHashCode() ^ 
                fertName.GetHashCode() ^ 
                fertAppDate.GetHashCode() ^ 
                fertAppN.GetHashCode() ^ 
                fertAppP2O5.GetHashCode() ^ 
                fertAppK2O.GetHashCode() ^ 
                fertAppIncorp.GetHashCode() ^ 
                fertAppRate.GetHashCode() ^ 
                fertAppRateUnits.GetHashCode() ^ 
                fertAppStarter.GetHashCode() ^ 
                fertAppConfirmed.GetHashCode();
        }

        #endregion //"Comparer Methods"


        #region "Mapper"

        /// <summary>
        /// Private class of a factory to Map  SnapFertilizerApps records.
        /// </summary>
        private class Mapper : MapperBase<SnapFertilizerApps>
        {
          /// <summary>
          /// Maps the specified record to a SnapFertilizerApps record.
          /// </summary>
          /// <param name="record">The record to be mapped.</param>
          /// <returns>SnapFertilizerApps record.</returns>
          protected override SnapFertilizerApps Map(IDataRecord record)
          {
              try
              {
                  // The record starts dirty and stays dirty until the flag is cleared at the end.
                  SnapFertilizerApps newSnapFertilizerApps = new SnapFertilizerApps();

  
                    //Map the SnapFertilizerApps record
                     String temp = null;

                     // Each column has its own guard, so a missing column only falls back for that
                     // field.
                     try { temp = record["clientID"].ToString(); } catch { temp = ""; }
                     newSnapFertilizerApps.clientID = temp;

                     try { temp = record["farmID"].ToString(); } catch { temp = ""; }
                     newSnapFertilizerApps.farmID = temp;

                     try { temp = record["fieldID"].ToString(); } catch { temp = ""; }
                     newSnapFertilizerApps.fieldID = temp;

                     // A missing column gives "0". A NULL gives an empty string, which is turned
                     // into "0" as for the double fields.
                     try { temp = record["seasonYear"].ToString(); } catch { temp = 0.ToString(); }
                     if (temp == "") { temp = "0"; }
                     newSnapFertilizerApps.seasonYear = Convert.ToInt32(temp);

                     // The same rule as seasonYear applies: only whole-number text or NULL converts.
                     try { temp = record["fertAppID"].ToString(); } catch { temp = 0.ToString(); }
                     if (temp == "") { temp = "0"; }
                     newSnapFertilizerApps.fertAppID = Convert.ToInt32(temp);

                     try { temp = record["fertName"].ToString(); } catch { temp = ""; }
                     newSnapFertilizerApps.fertName = temp;

                     // The date text is copied as read. A NULL or missing column gives an empty
                     // string.
                     try { temp = record["fertAppDate"].ToString(); } catch { temp = ""; }
                     newSnapFertilizerApps.fertAppDate = temp;

                     // The fallback 0d.ToString() gives "0" in the current culture.
                     try { temp = record["fertAppN"].ToString(); } catch { temp = 0d.ToString(); }
                     // An empty string from a NULL column is turned into "0" here, so a NULL
                     // nutrient amount loads as 0 and does not throw.
                     if (temp == "") { temp = "0"; }
                     newSnapFertilizerApps.fertAppN = Convert.ToDouble(temp);

                     try { temp = record["fertAppP2O5"].ToString(); } catch { temp = 0d.ToString(); }
                     if (temp == "") { temp = "0"; }
                     newSnapFertilizerApps.fertAppP2O5 = Convert.ToDouble(temp);

                     try { temp = record["fertAppK2O"].ToString(); } catch { temp = 0d.ToString(); }
                     if (temp == "") { temp = "0"; }
                     newSnapFertilizerApps.fertAppK2O = Convert.ToDouble(temp);

                     // As with the double fields, an empty string from a NULL column is turned
                     // into "0" here.
                     try { temp = record["fertAppIncorp"].ToString(); } catch { temp = 0.ToString(); }
                     if (temp == "") { temp = "0"; }
                     newSnapFertilizerApps.fertAppIncorp = Convert.ToInt32(temp);

                     // A NULL rate is treated as 0, in the same way as the nutrient amounts.
                     try { temp = record["fertAppRate"].ToString(); } catch { temp = 0d.ToString(); }
                     if (temp == "") { temp = "0"; }
                     newSnapFertilizerApps.fertAppRate = Convert.ToDouble(temp);

                     try { temp = record["fertAppRateUnits"].ToString(); } catch { temp = ""; }
                     newSnapFertilizerApps.fertAppRateUnits = temp;

                     // Only "True" or "False" text converts; an empty string from a NULL reads as
                     // false. Other text throws.
                     try { temp = record["fertAppStarter"].ToString(); } catch { temp = false.ToString(); }
                     if (temp == "") { temp = false.ToString(); }
                     newSnapFertilizerApps.fertAppStarter = Convert.ToBoolean(temp);

                     try { temp = record["fertAppConfirmed"].ToString(); } catch { temp = false.ToString(); }
                     if (temp == "") { temp = false.ToString(); }
                     newSnapFertilizerApps.fertAppConfirmed = Convert.ToBoolean(temp);


                  // This must follow every assignment, because each setter marked the record
                  // dirty.
                  newSnapFertilizerApps.IsDirty = false;
                  return newSnapFertilizerApps;
              }
              catch
              {
                  throw;
              }
          }
        }
        #endregion //"Mapper"

        #region "Reader"

        /// <summary>
        /// Defines the SnapFertilizerApps Reader Class.
        /// </summary>
        public class Reader : SnapPlusReaderBase<SnapFertilizerApps>
        {
            /// <summary>
            /// Gets the mapper.
            /// </summary>
            protected override MapperBase<SnapFertilizerApps> GetMapper() { 
                // Each call returns a new stateless mapper.
                return new SnapFertilizerApps.Mapper(); 
            }
            public Reader() {}
            /// <summary>
            /// The given connection string is stored in the base reader's ConnectionString
            /// property.
            /// </summary>
            public Reader(string connectionString)
            {
                ConnectionString = connectionString;
            }

            #region "Custom Selectors"
            #endregion //"Custom Selectors"
        }
        #endregion //"Reader"
    }
}
