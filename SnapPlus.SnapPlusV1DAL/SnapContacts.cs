using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using BasicDAL.Abstract;

namespace SnapPlus.SnapPlusV1DAL
{
    /// <summary>
    /// Defines the SnapContacts Class.
    /// </summary>
    public class SnapContacts : SnapPlusBase<SnapContacts>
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
        /// Private variable to hold contactID.
        /// </summary>
        private string m_contactID = "";

        /// <summary>
        /// Private variable to hold contactTag.
        /// </summary>
        private string m_contactTag = "";

        /// <summary>
        /// Private variable to hold contactNameFirst.
        /// </summary>
        private string m_contactNameFirst = "";

        /// <summary>
        /// Private variable to hold contactNameLast.
        /// </summary>
        private string m_contactNameLast = "";

        /// <summary>
        /// Private variable to hold contactNameFull.
        /// </summary>
        private string m_contactNameFull = "";

        /// <summary>
        /// Private variable to hold contactOrgName.
        /// </summary>
        private string m_contactOrgName = "";

        /// <summary>
        /// Private variable to hold contactAddr1.
        /// </summary>
        private string m_contactAddr1 = "";

        /// <summary>
        /// Private variable to hold contactAddr2.
        /// </summary>
        private string m_contactAddr2 = "";

        /// <summary>
        /// Private variable to hold contactCity.
        /// </summary>
        private string m_contactCity = "";

        /// <summary>
        /// Private variable to hold contactState.
        /// </summary>
        private string m_contactState = "";

        /// <summary>
        /// Private variable to hold contactCountry.
        /// </summary>
        private string m_contactCountry = "";

        /// <summary>
        /// Private variable to hold contactPostalCode.
        /// </summary>
        private string m_contactPostalCode = "";

        /// <summary>
        /// Private variable to hold contactPhone1.
        /// </summary>
        private string m_contactPhone1 = "";

        /// <summary>
        /// Private variable to hold contactPhone2.
        /// </summary>
        private string m_contactPhone2 = "";

        /// <summary>
        /// Private variable to hold contactPhone3.
        /// </summary>
        private string m_contactPhone3 = "";

        /// <summary>
        /// Private variable to hold contactFax.
        /// </summary>
        private string m_contactFax = "";

        /// <summary>
        /// Private variable to hold contactEmail.
        /// </summary>
        private string m_contactEmail = "";

        /// <summary>
        /// Private variable to hold contactUrl.
        /// </summary>
        private string m_contactUrl = "";

        /// <summary>
        /// Private variable to hold contactNotes.
        /// </summary>
        private string m_contactNotes = "";

        #endregion //"Private Fields"


        #region "Constructors and destructors"

        /// <summary>
        /// Constructor for SnapContacts
        /// </summary>
        public SnapContacts()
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
            // IsDirty starts true, so a record built with the constructor counts as unsaved until
            // something clears the flag. Setting IsDirty itself never changes any other field.
            get { return m_isDirty; } 
            set { m_isDirty = value; }
        }

        /// <summary>
        /// Public property to get or set the clientID. 
        /// </summary>
        public string clientID
        { 
            get { return m_clientID; } 
            // Every setter turns null into an empty string, so reading a string property never
            // returns null. Every setter also marks the record dirty, even when the new value
            // equals the old one.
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
        /// Public property to get or set the contactID. 
        /// </summary>
        public string contactID
        { 
            get { return m_contactID; } 
            set { m_contactID = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the contactTag. 
        /// </summary>
        public string contactTag
        { 
            get { return m_contactTag; } 
            set { m_contactTag = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the contactNameFirst. 
        /// </summary>
        public string contactNameFirst
        { 
            get { return m_contactNameFirst; } 
            set { m_contactNameFirst = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the contactNameLast. 
        /// </summary>
        public string contactNameLast
        { 
            get { return m_contactNameLast; } 
            set { m_contactNameLast = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the contactNameFull. 
        /// </summary>
        public string contactNameFull
        { 
            get { return m_contactNameFull; } 
            set { m_contactNameFull = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the contactOrgName. 
        /// </summary>
        public string contactOrgName
        { 
            get { return m_contactOrgName; } 
            set { m_contactOrgName = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the contactAddr1. 
        /// </summary>
        public string contactAddr1
        { 
            get { return m_contactAddr1; } 
            set { m_contactAddr1 = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the contactAddr2. 
        /// </summary>
        public string contactAddr2
        { 
            get { return m_contactAddr2; } 
            set { m_contactAddr2 = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the contactCity. 
        /// </summary>
        public string contactCity
        { 
            get { return m_contactCity; } 
            set { m_contactCity = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the contactState. 
        /// </summary>
        public string contactState
        { 
            get { return m_contactState; } 
            set { m_contactState = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the contactCountry. 
        /// </summary>
        public string contactCountry
        { 
            get { return m_contactCountry; } 
            set { m_contactCountry = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the contactPostalCode. 
        /// </summary>
        public string contactPostalCode
        { 
            get { return m_contactPostalCode; } 
            set { m_contactPostalCode = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the contactPhone1. 
        /// </summary>
        public string contactPhone1
        { 
            get { return m_contactPhone1; } 
            set { m_contactPhone1 = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the contactPhone2. 
        /// </summary>
        public string contactPhone2
        { 
            get { return m_contactPhone2; } 
            set { m_contactPhone2 = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the contactPhone3. 
        /// </summary>
        public string contactPhone3
        { 
            get { return m_contactPhone3; } 
            set { m_contactPhone3 = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the contactFax. 
        /// </summary>
        public string contactFax
        { 
            get { return m_contactFax; } 
            set { m_contactFax = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the contactEmail. 
        /// </summary>
        public string contactEmail
        { 
            get { return m_contactEmail; } 
            set { m_contactEmail = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the contactUrl. 
        /// </summary>
        public string contactUrl
        { 
            get { return m_contactUrl; } 
            set { m_contactUrl = value == null ? "" : value; IsDirty = true; }
        }

        /// <summary>
        /// Public property to get or set the contactNotes. 
        /// </summary>
        public string contactNotes
        { 
            get { return m_contactNotes; } 
            set { m_contactNotes = value == null ? "" : value; IsDirty = true; }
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
            // Each check assigns only when the property reads null. An assignment goes through the
            // setter, so any change made here also marks the record dirty.
            if(clientID == null) { clientID = ""; }
            if(farmID == null) { farmID = ""; }
            if(contactID == null) { contactID = ""; }
            if(contactTag == null) { contactTag = ""; }
            if(contactNameFirst == null) { contactNameFirst = ""; }
            if(contactNameLast == null) { contactNameLast = ""; }
            if(contactNameFull == null) { contactNameFull = ""; }
            if(contactOrgName == null) { contactOrgName = ""; }
            if(contactAddr1 == null) { contactAddr1 = ""; }
            if(contactAddr2 == null) { contactAddr2 = ""; }
            if(contactCity == null) { contactCity = ""; }
            if(contactState == null) { contactState = ""; }
            if(contactCountry == null) { contactCountry = ""; }
            if(contactPostalCode == null) { contactPostalCode = ""; }
            if(contactPhone1 == null) { contactPhone1 = ""; }
            if(contactPhone2 == null) { contactPhone2 = ""; }
            if(contactPhone3 == null) { contactPhone3 = ""; }
            if(contactFax == null) { contactFax = ""; }
            if(contactEmail == null) { contactEmail = ""; }
            if(contactUrl == null) { contactUrl = ""; }
            if(contactNotes == null) { contactNotes = ""; }

        }
        #endregion //"Validator Methods"

        #region "Comparison Methods"
        /// <summary>
        /// Determines if one SnapContacts is equal to SnapContacts.
        /// </summary>
        /// <param name="obj">object to check.</param>
        /// <returns>A bool.</returns>
        public override bool Equals(object obj)
        {
            // Equality needs the exact same runtime type. A subclass instance never equals a
            // SnapContacts, even with identical fields, which keeps Equals symmetric.
            if (obj == null || GetType() != obj.GetType()) { return false; }
            // All twenty-one text fields are compared with ordinal, case-sensitive string
            // equality. IsDirty takes no part, so an edited record and a freshly loaded one with
            // the same values are equal.
            return 
                clientID == ((SnapContacts)obj).clientID &&
                farmID == ((SnapContacts)obj).farmID &&
                contactID == ((SnapContacts)obj).contactID &&
                contactTag == ((SnapContacts)obj).contactTag &&
                contactNameFirst == ((SnapContacts)obj).contactNameFirst &&
                contactNameLast == ((SnapContacts)obj).contactNameLast &&
                contactNameFull == ((SnapContacts)obj).contactNameFull &&
                contactOrgName == ((SnapContacts)obj).contactOrgName &&
                contactAddr1 == ((SnapContacts)obj).contactAddr1 &&
                contactAddr2 == ((SnapContacts)obj).contactAddr2 &&
                contactCity == ((SnapContacts)obj).contactCity &&
                contactState == ((SnapContacts)obj).contactState &&
                contactCountry == ((SnapContacts)obj).contactCountry &&
                contactPostalCode == ((SnapContacts)obj).contactPostalCode &&
                contactPhone1 == ((SnapContacts)obj).contactPhone1 &&
                contactPhone2 == ((SnapContacts)obj).contactPhone2 &&
                contactPhone3 == ((SnapContacts)obj).contactPhone3 &&
                contactFax == ((SnapContacts)obj).contactFax &&
                contactEmail == ((SnapContacts)obj).contactEmail &&
                contactUrl == ((SnapContacts)obj).contactUrl &&
                contactNotes == ((SnapContacts)obj).contactNotes;
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash XORs the same fields that Equals compares, so equal records always give
            // equal hashes. With XOR, two fields that hold the same text cancel out: if
            // contactPhone1 and contactPhone2 are both "555", neither affects the result. The hash
            // changes whenever a field is set, so a record must not be edited while it sits in a
            // hashed collection.
            return 0 ^ 
                clientID.GetHashCode() ^ 
                farmID.GetHashCode() ^ 
                contactID.GetHashCode() ^ 
                contactTag.GetHashCode() ^ 
                contactNameFirst.GetHashCode() ^ 
                contactNameLast.GetHashCode() ^ 
                contactNameFull.GetHashCode() ^ 
                contactOrgName.GetHashCode() ^ 
                contactAddr1.GetHashCode() ^ 
                contactAddr2.GetHashCode() ^ 
                contactCity.GetHashCode() ^ 
                contactState.GetHashCode() ^ 
                contactCountry.GetHashCode() ^ 
                contactPostalCode.GetHashCode() ^ 
                contactPhone1.GetHashCode() ^ 
                contactPhone2.GetHashCode() ^ 
                contactPhone3.GetHashCode() ^ 
                contactFax.GetHashCode() ^ 
                contactEmail.GetHashCode() ^ 
                contactUrl.GetHashCode() ^ 
                contactNotes.GetHashCode();
        }

        #endregion //"Comparer Methods"


        #region "Mapper"

        /// <summary>
        /// Private class of a factory to Map  SnapContacts records.
        /// </summary>
        private class Mapper : MapperBase<SnapContacts>
        {
          /// <summary>
          /// Maps the specified record to a SnapContacts record.
          /// </summary>
          /// <param name="record">The record to be mapped.</param>
          /// <returns>SnapContacts record.</returns>
          protected override SnapContacts Map(IDataRecord record)
          {
              // A failure outside the per-column guards below, such as the constructor, reaches
              // the caller unchanged through the rethrow.
              try
              {
                  // The new record starts dirty. Each assignment below marks it dirty again, so
                  // the flag is cleared only after the last column.
                  SnapContacts newSnapContacts = new SnapContacts();

  
                    //Map the SnapContacts record
                     String temp = null;

                     // Each column is read in its own try block. A column missing from the result
                     // set throws, and only that field falls back to an empty string while the
                     // rest still map. A database NULL comes back as DBNull, whose ToString gives
                     // an empty string, so NULL and missing look the same here.
                     try { temp = record["clientID"].ToString(); } catch { temp = ""; }
                     newSnapContacts.clientID = temp;

                     // The same guard pattern repeats for every column, so column order in the
                     // query does not matter. Only the names must match.
                     try { temp = record["farmID"].ToString(); } catch { temp = ""; }
                     newSnapContacts.farmID = temp;

                     try { temp = record["contactID"].ToString(); } catch { temp = ""; }
                     newSnapContacts.contactID = temp;

                     try { temp = record["contactTag"].ToString(); } catch { temp = ""; }
                     newSnapContacts.contactTag = temp;

                     try { temp = record["contactNameFirst"].ToString(); } catch { temp = ""; }
                     newSnapContacts.contactNameFirst = temp;

                     try { temp = record["contactNameLast"].ToString(); } catch { temp = ""; }
                     newSnapContacts.contactNameLast = temp;

                     try { temp = record["contactNameFull"].ToString(); } catch { temp = ""; }
                     newSnapContacts.contactNameFull = temp;

                     try { temp = record["contactOrgName"].ToString(); } catch { temp = ""; }
                     newSnapContacts.contactOrgName = temp;

                     try { temp = record["contactAddr1"].ToString(); } catch { temp = ""; }
                     newSnapContacts.contactAddr1 = temp;

                     try { temp = record["contactAddr2"].ToString(); } catch { temp = ""; }
                     newSnapContacts.contactAddr2 = temp;

                     try { temp = record["contactCity"].ToString(); } catch { temp = ""; }
                     newSnapContacts.contactCity = temp;

                     try { temp = record["contactState"].ToString(); } catch { temp = ""; }
                     newSnapContacts.contactState = temp;

                     try { temp = record["contactCountry"].ToString(); } catch { temp = ""; }
                     newSnapContacts.contactCountry = temp;

                     try { temp = record["contactPostalCode"].ToString(); } catch { temp = ""; }
                     newSnapContacts.contactPostalCode = temp;

                     try { temp = record["contactPhone1"].ToString(); } catch { temp = ""; }
                     newSnapContacts.contactPhone1 = temp;

                     try { temp = record["contactPhone2"].ToString(); } catch { temp = ""; }
                     newSnapContacts.contactPhone2 = temp;

                     try { temp = record["contactPhone3"].ToString(); } catch { temp = ""; }
                     newSnapContacts.contactPhone3 = temp;

                     try { temp = record["contactFax"].ToString(); } catch { temp = ""; }
                     newSnapContacts.contactFax = temp;

                     try { temp = record["contactEmail"].ToString(); } catch { temp = ""; }
                     newSnapContacts.contactEmail = temp;

                     try { temp = record["contactUrl"].ToString(); } catch { temp = ""; }
                     newSnapContacts.contactUrl = temp;

                     try { temp = record["contactNotes"].ToString(); } catch { temp = ""; }
                     newSnapContacts.contactNotes = temp;


                  // This must come after every assignment, because each setter above sets IsDirty
                  // back to true. A record straight from the database therefore reads as
                  // unchanged.
                  newSnapContacts.IsDirty = false;
                  return newSnapContacts;
              }
              catch
              {
                  // The plain throw keeps the original stack trace for the caller.
                  throw;
              }
          }
        }
        #endregion //"Mapper"

        #region "Reader"

        /// <summary>
        /// Defines the SnapContacts Reader Class.
        /// </summary>
        public class Reader : SnapPlusReaderBase<SnapContacts>
        {
            /// <summary>
            /// Gets the mapper.
            /// </summary>
            protected override MapperBase<SnapContacts> GetMapper() { 
                // A new Mapper is returned on every call. Mapper keeps no state, so sharing one
                // would behave the same.
                return new SnapContacts.Mapper(); 
            }
            /// <summary>
            /// With no connection string given, the connection comes from whatever the base reader
            /// uses by default.
            /// </summary>
            public Reader() {}
            /// <summary>
            /// This stores the string in the base reader's ConnectionString before any query runs.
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
