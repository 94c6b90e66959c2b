using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using BasicDAL.Abstract;

namespace SnapPlus.SnapPlusV1DAL
{
    /// <summary>
    /// Defines the SnapFarms Class.
    /// </summary>
    public class SnapFarms : SnapPlusBase<SnapFarms>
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
        /// Private variable to hold farmName.
        /// </summary>
        private string m_farmName = "";

        /// <summary>
        /// Private variable to hold farmConsultantID.
        /// </summary>
        private string m_farmConsultantID = "";

        /// <summary>
        /// Private variable to hold farmContactID.
        /// </summary>
        private string m_farmContactID = "";

        /// <summary>
        /// Private variable to hold farmFsaID.
        /// </summary>
        private string m_farmFsaID = "";

        /// <summary>
        /// Private variable to hold farmGisID.
        /// </summary>
        private string m_farmGisID = "";

        /// <summary>
        /// Private variable to hold farmExtendedCredits.
        /// </summary>
        private int m_farmExtendedCredits = 0;

        /// <summary>
        /// Private variable to hold farmExtendedLegumeCredits.
        /// </summary>
        private bool m_farmExtendedLegumeCredits = false;

        /// <summary>
        /// Private variable to hold farmLastEdited.
        /// </summary>
        private DateTime m_farmLastEdited;

        /// <summary>
        /// Private variable to hold farmNarrativeDate.
        /// </summary>
        private DateTime m_farmNarrativeDate;

        /// <summary>
        /// Private variable to hold farmIsCafo.
        /// </summary>
        private bool m_farmIsCafo = false;

        /// <summary>
        /// Private variable to hold farmNotes.
        /// </summary>
        private string m_farmNotes = "";

        /// <summary>
        /// Private variable to hold farmConcFlowNotes.
        /// </summary>
        private string m_farmConcFlowNotes = "";

        #endregion //"Private Fields"


        #region "Constructors and destructors"

        /// <summary>
        /// Constructor for SnapFarms
        /// </summary>
        public SnapFarms()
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
            // Only the mapper and callers set IsDirty directly. The setters below always set it to
            // true and never to false.
            set { m_isDirty = value; }
        }

        /// <summary>
        /// Public property to get or set the clientID. 
        /// </summary>
        public string clientID
        { 
            get { return m_clientID; } 
            // String setters store an empty string for null. Value-type setters below store the
            // value as given and also mark the record dirty.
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
        /// Public property to get or set the farmName. 
        /// </summary>
        public string farmName
        { 
            get { return m_farmName; } 
            set { m_farmName = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the farmConsultantID. 
        /// </summary>
        public string farmConsultantID
        { 
            get { return m_farmConsultantID; } 
            set { m_farmConsultantID = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the farmContactID. 
        /// </summary>
        public string farmContactID
        { 
            get { return m_farmContactID; } 
            set { m_farmContactID = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the farmFsaID. 
        /// </summary>
        public string farmFsaID
        { 
            get { return m_farmFsaID; } 
            set { m_farmFsaID = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the farmGisID. 
        /// </summary>
        public string farmGisID
        { 
            get { return m_farmGisID; } 
            set { m_farmGisID = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the farmExtendedCredits. 
        /// </summary>
        public int farmExtendedCredits
        { 
            get { return m_farmExtendedCredits; } 
            // Any int is accepted as given. No range is enforced here.
            set { m_farmExtendedCredits = value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the farmExtendedLegumeCredits. 
        /// </summary>
        public bool farmExtendedLegumeCredits
        { 
            get { return m_farmExtendedLegumeCredits; } 
            set { m_farmExtendedLegumeCredits = value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the farmLastEdited. 
        /// </summary>
        public DateTime farmLastEdited
        { 
            get { return m_farmLastEdited; } 
            // Both dates default to DateTime.MinValue when the record is built with the
            // constructor.
            set { m_farmLastEdited = value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the farmNarrativeDate. 
        /// </summary>
        public DateTime farmNarrativeDate
        { 
            get { return m_farmNarrativeDate; } 
            set { m_farmNarrativeDate = value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the farmIsCafo. 
        /// </summary>
        public bool farmIsCafo
        { 
            get { return m_farmIsCafo; } 
            set { m_farmIsCafo = value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the farmNotes. 
        /// </summary>
        public string farmNotes
        { 
            get { return m_farmNotes; } 
            set { m_farmNotes = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the farmConcFlowNotes. 
        /// </summary>
        public string farmConcFlowNotes
        { 
            get { return m_farmConcFlowNotes; } 
            set { m_farmConcFlowNotes = value == null ? "" : value; IsDirty = true; }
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
            // Only the string fields are checked here. The int, bool and DateTime fields cannot be
            // null.
            if(clientID == null) { clientID = ""; }
            if(farmID == null) { farmID = ""; }
            if(farmName == null) { farmName = ""; }
            if(farmConsultantID == null) { farmConsultantID = ""; }
            if(farmContactID == null) { farmContactID = ""; }
            if(farmFsaID == null) { farmFsaID = ""; }
            if(farmGisID == null) { farmGisID = ""; }
            if(farmNotes == null) { farmNotes = ""; }
            if(farmConcFlowNotes == null) { farmConcFlowNotes = ""; }

        }
        #endregion //"Validator Methods"

        #region "Comparison Methods"
        /// <summary>
        /// Determines if one SnapFarms is equal to SnapFarms.
        /// </summary>
        /// <param name="obj">object to check.</param>
        /// <returns>A bool.</returns>
        public override bool Equals(object obj)
        {
            // Only the exact runtime type can be equal. Derived types compare as unequal.
            if (obj == null || GetType() != obj.GetType()) { return false; }
            // DateTime equality compares ticks only and ignores Kind, so a local time and a UTC
            // time with the same ticks count as equal.
            return 
                clientID == ((SnapFarms)obj).clientID &&
                farmID == ((SnapFarms)obj).farmID &&
                farmName == ((SnapFarms)obj).farmName &&
                farmConsultantID == ((SnapFarms)obj).farmConsultantID &&
                farmContactID == ((SnapFarms)obj).farmContactID &&
                farmFsaID == ((SnapFarms)obj).farmFsaID &&
                farmGisID == ((SnapFarms)obj).farmGisID &&
                farmExtendedCredits == ((SnapFarms)obj).farmExtendedCredits &&
                farmExtendedLegumeCredits == ((SnapFarms)obj).farmExtendedLegumeCredits &&
                farmLastEdited == ((SnapFarms)obj).farmLastEdited &&
                farmNarrativeDate == ((SnapFarms)obj).farmNarrativeDate &&
                farmIsCafo == ((SnapFarms)obj).farmIsCafo &&
                farmNotes == ((SnapFarms)obj).farmNotes &&
                farmConcFlowNotes == ((SnapFarms)obj).farmConcFlowNotes;
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash is built from the same fields Equals uses, combined with XOR. Because bool
            // hashes are 1 or 0, two true flags cancel each other's contribution.
            return 0 ^ 
                clientID.GetHashCode() ^ 
                farmID.GetHashCode() ^ 
                farmName.GetHashCode() ^ 
                farmConsultantID.GetHashCode() ^ 
                farmContactID.GetHashCode() ^ 
                farmFsaID.GetHashCode() ^ 
                farmGisID.GetHashCode() ^ 
                farmExtendedCredits.GetHashCode() ^ 
                farmExtendedLegumeCredits.GetHashCode() ^ 
                farmLastEdited.GetHashCode() ^ 
                farmNarrativeDate.GetHashCode() ^ 
                farmIsCafo.GetHashCode() ^ 
                farmNotes.GetHashCode() ^ 
                farmConcFlowNotes.GetHashCode();
        }

        #endregion //"Comparer Methods"


        #region "Mapper"

        /// <summary>
        /// Private class of a factory to Map  SnapFarms records.
        /// </summary>
        private class Mapper : MapperBase<SnapFarms>
        {
          /// <summary>
          /// Maps the specified record to a SnapFarms record.
          /// </summary>
          /// <param name="record">The record to be mapped.</param>
          /// <returns>SnapFarms record.</returns>
          protected override SnapFarms Map(IDataRecord record)
          {
              // Conversion failures below are not inside the per-column guards, so they come out
              // of this rethrow to the caller.
              try
              {
                  SnapFarms newSnapFarms = new SnapFarms();

  
                    //Map the SnapFarms record
                     String temp = null;

                     // A missing column gives an empty string, and a NULL does the same through
                     // DBNull.ToString.
                     try { temp = record["clientID"].ToString(); } catch { temp = ""; }
                     newSnapFarms.clientID = temp;

                     try { temp = record["farmID"].ToString(); } catch { temp = ""; }
                     newSnapFarms.farmID = temp;

                     try { temp = record["farmName"].ToString(); } catch { temp = ""; }
                     newSnapFarms.farmName = temp;

                     try { temp = record["farmConsultantID"].ToString(); } catch { temp = ""; }
                     newSnapFarms.farmConsultantID = temp;

                     try { temp = record["farmContactID"].ToString(); } catch { temp = ""; }
                     newSnapFarms.farmContactID = temp;

                     try { temp = record["farmFsaID"].ToString(); } catch { temp = ""; }
                     newSnapFarms.farmFsaID = temp;

                     try { temp = record["farmGisID"].ToString(); } catch { temp = ""; }
                     newSnapFarms.farmGisID = temp;

                     // A missing column falls back to "0". A NULL in the column gives an empty
                     // string, which is turned into "0" below.
                     try { temp = record["farmExtendedCredits"].ToString(); } catch { temp = 0.ToString(); }
                     // Convert.ToInt32 parses with the current culture and accepts only whole
                     // numbers. For example, "3" gives 3, while "3.0" throws.
                     if (temp == "") { temp = "0"; }
                     newSnapFarms.farmExtendedCredits = Convert.ToInt32(temp);

                     // The fallback is "False", the text that Convert.ToBoolean reads back as
                     // false.
                     try { temp = record["farmExtendedLegumeCredits"].ToString(); } catch { temp = false.ToString(); }
                     // Convert.ToBoolean accepts only "True" or "False", ignoring case and
                     // surrounding spaces. An empty string from a NULL reads as false; text such
                     // as "1" throws a FormatException.
                     if (temp == "") { temp = false.ToString(); }
                     newSnapFarms.farmExtendedLegumeCredits = Convert.ToBoolean(temp);

                     // The fallback is DateTime.MinValue formatted with the current culture, so
                     // the parse below reads it back as MinValue.
                     try { temp = record["farmLastEdited"].ToString(); } catch { temp = new DateTime().ToString(); }
                     // Convert.ToDateTime parses with the current culture, so the stored text must
                     // match the culture's date format. An empty string from a NULL reads as the
                     // default date, as a missing column does.
                     if (temp == "") { temp = new DateTime().ToString(); }
                     newSnapFarms.farmLastEdited = Convert.ToDateTime(temp);

                     try { temp = record["farmNarrativeDate"].ToString(); } catch { temp = new DateTime().ToString(); }
                     if (temp == "") { temp = new DateTime().ToString(); }
                     newSnapFarms.farmNarrativeDate = Convert.ToDateTime(temp);

                     // The same rules apply as for farmExtendedLegumeCredits: only "True",
                     // "False" or NULL converts.
                     try { temp = record["farmIsCafo"].ToString(); } catch { temp = false.ToString(); }
                     if (temp == "") { temp = false.ToString(); }
                     newSnapFarms.farmIsCafo = Convert.ToBoolean(temp);

                     try { temp = record["farmNotes"].ToString(); } catch { temp = ""; }
                     newSnapFarms.farmNotes = temp;

                     try { temp = record["farmConcFlowNotes"].ToString(); } catch { temp = ""; }
                     newSnapFarms.farmConcFlowNotes = temp;


                  // The flag is cleared last because every setter above marked the record dirty.
                  newSnapFarms.IsDirty = false;
                  return newSnapFarms;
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
        /// Defines the SnapFarms Reader Class.
        /// </summary>
        public class Reader : SnapPlusReaderBase<SnapFarms>
        {
            /// <summary>
            /// Gets the mapper.
            /// </summary>
            protected override MapperBase<SnapFarms> GetMapper() { 
                // A fresh stateless mapper is returned on each call.
                return new SnapFarms.Mapper(); 
            }
            public Reader() {}
            /// <summary>
            /// The connection string is passed to the base reader before any query runs.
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
