/*
 * Holds one preparer row as fifteen string properties, each of which turns null into an empty
 * string and marks the record dirty when set. The private Mapper copies each column's ToString
 * text, using an empty string when the lookup fails or the value is DBNull, and clears the dirty
 * flag at the end. It has no numeric or boolean columns to convert, so an unreadable column never
 * stops a row from loading. The public Reader supplies that Mapper through GetMapper. Equals and
 * GetHashCode compare all fifteen strings and ignore IsDirty.
 */
using System;
using System.Data;
using BasicDAL;
using BasicDAL.Abstract;

namespace SnapPlus.SnapPlusV1DAL
{
    public class SnapPreparers : SnapPlusBase<SnapPreparers>
    {
        /// <summary>
        /// Starts true, so a preparer built in code is dirty. Map sets it to false after filling
        /// all fifteen properties.
        /// </summary>
        private bool m_isDirty = true;

        public SnapPreparers()
        {
        }


        /// <summary>
        /// Left out of Equals and GetHashCode, so a loaded record and an edited copy with the same
        /// text compare equal.
        /// </summary>
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        private string m_preparerID = "";
        /// <summary>
        /// Kept as a string with no parsing, so a value such as "007" stays as written. Null
        /// becomes empty, and every assignment sets IsDirty.
        /// </summary>
        public string preparerID
        {
            get { return m_preparerID; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_preparerID = newValue;
                IsDirty = true;
            }
        }

        private string m_preparerName = "";
        public string preparerName
        {
            get { return m_preparerName; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_preparerName = newValue;
                IsDirty = true;
            }
        }

        private string m_preparerLicense = "";
        public string preparerLicense
        {
            get { return m_preparerLicense; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_preparerLicense = newValue;
                IsDirty = true;
            }
        }

        private string m_preparerCompanyName = "";
        public string preparerCompanyName
        {
            get { return m_preparerCompanyName; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_preparerCompanyName = newValue;
                IsDirty = true;
            }
        }

        private string m_preparerAddr1 = "";
        public string preparerAddr1
        {
            get { return m_preparerAddr1; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_preparerAddr1 = newValue;
                IsDirty = true;
            }
        }

        private string m_preparerAddr2 = "";
        /// <summary>
        /// An assigned null is stored as empty, so Equals cannot tell a field that was set to null
        /// from one set to "".
        /// </summary>
        public string preparerAddr2
        {
            get { return m_preparerAddr2; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_preparerAddr2 = newValue;
                IsDirty = true;
            }
        }

        private string m_preparerCity = "";
        public string preparerCity
        {
            get { return m_preparerCity; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_preparerCity = newValue;
                IsDirty = true;
            }
        }

        private string m_preparerState = "";
        /// <summary>
        /// Text of any length, and this class enforces no list of allowed values.
        /// </summary>
        public string preparerState
        {
            get { return m_preparerState; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_preparerState = newValue;
                IsDirty = true;
            }
        }

        private string m_preparerPostalCode = "";
        /// <summary>
        /// Text only, so values such as "12345-6789" or ones containing letters are kept as given,
        /// with no format check in this class.
        /// </summary>
        public string preparerPostalCode
        {
            get { return m_preparerPostalCode; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_preparerPostalCode = newValue;
                IsDirty = true;
            }
        }

        private string m_preparerCountry = "";
        public string preparerCountry
        {
            get { return m_preparerCountry; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_preparerCountry = newValue;
                IsDirty = true;
            }
        }

        private string m_preparerPhone1 = "";
        /// <summary>
        /// Like the other contact fields, stored as given with no format check here. An empty
        /// string is both the default and the value stored for null.
        /// </summary>
        public string preparerPhone1
        {
            get { return m_preparerPhone1; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_preparerPhone1 = newValue;
                IsDirty = true;
            }
        }

        private string m_preparerPhone2 = "";
        public string preparerPhone2
        {
            get { return m_preparerPhone2; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_preparerPhone2 = newValue;
                IsDirty = true;
            }
        }

        private string m_preparerFax = "";
        public string preparerFax
        {
            get { return m_preparerFax; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_preparerFax = newValue;
                IsDirty = true;
            }
        }

        private string m_preparerEmail = "";
        public string preparerEmail
        {
            get { return m_preparerEmail; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_preparerEmail = newValue;
                IsDirty = true;
            }
        }

        private string m_preparerURL = "";
        public string preparerURL
        {
            get { return m_preparerURL; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_preparerURL = newValue;
                IsDirty = true;
            }
        }



        /// <summary>
        /// Covers all fifteen properties, each a string. Any assignment it makes goes through a
        /// setter and so sets IsDirty.
        /// </summary>
        public void Validate()
        {
            if (preparerID == null) preparerID = "";
            if (preparerName == null) preparerName = "";
            if (preparerLicense == null) preparerLicense = "";
            if (preparerCompanyName == null) preparerCompanyName = "";
            if (preparerAddr1 == null) preparerAddr1 = "";
            if (preparerAddr2 == null) preparerAddr2 = "";
            if (preparerCity == null) preparerCity = "";
            if (preparerState == null) preparerState = "";
            if (preparerPostalCode == null) preparerPostalCode = "";
            if (preparerCountry == null) preparerCountry = "";
            if (preparerPhone1 == null) preparerPhone1 = "";
            if (preparerPhone2 == null) preparerPhone2 = "";
            if (preparerFax == null) preparerFax = "";
            if (preparerEmail == null) preparerEmail = "";
            if (preparerURL == null) preparerURL = "";
        }

        #region Equals and GetHashCode implementation
        /// <summary>
        /// Requires the exact runtime type and an ordinal, case-sensitive match on every field. So
        /// "ABC" and "abc" in preparerCity, or a trailing space in preparerEmail, make two records
        /// unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            SnapPreparers p = ((SnapPreparers)(obj));
            if (!(preparerID == p.preparerID)) return false;
            if (!(preparerName == p.preparerName)) return false;
            if (!(preparerLicense == p.preparerLicense)) return false;
            if (!(preparerCompanyName == p.preparerCompanyName)) return false;
            if (!(preparerAddr1 == p.preparerAddr1)) return false;
            if (!(preparerAddr2 == p.preparerAddr2)) return false;
            if (!(preparerCity == p.preparerCity)) return false;
            if (!(preparerState == p.preparerState)) return false;
            if (!(preparerPostalCode == p.preparerPostalCode)) return false;
            if (!(preparerCountry == p.preparerCountry)) return false;
            if (!(preparerPhone1 == p.preparerPhone1)) return false;
            if (!(preparerPhone2 == p.preparerPhone2)) return false;
            if (!(preparerFax == p.preparerFax)) return false;
            if (!(preparerEmail == p.preparerEmail)) return false;
            if (!(preparerURL == p.preparerURL)) return false;
            return true;
        }

        /// <summary>
        /// XORs the hash of each field, so equal records hash alike. Identical text in two fields
        /// cancels out: a record with "555" in both preparerPhone1 and preparerPhone2 hashes the
        /// same as one with both empty, if all other fields match. Setting any field changes the
        /// hash, so a record used as a dictionary key must not be changed.
        /// </summary>
        public override int GetHashCode()
        {
            int result;
            result = 0;
            result = result ^ preparerID.GetHashCode();
            result = result ^ preparerName.GetHashCode();
            result = result ^ preparerLicense.GetHashCode();
            result = result ^ preparerCompanyName.GetHashCode();
            result = result ^ preparerAddr1.GetHashCode();
            result = result ^ preparerAddr2.GetHashCode();
            result = result ^ preparerCity.GetHashCode();
            result = result ^ preparerState.GetHashCode();
            result = result ^ preparerPostalCode.GetHashCode();
            result = result ^ preparerCountry.GetHashCode();
            result = result ^ preparerPhone1.GetHashCode();
            result = result ^ preparerPhone2.GetHashCode();
            result = result ^ preparerFax.GetHashCode();
            result = result ^ preparerEmail.GetHashCode();
            result = result ^ preparerURL.GetHashCode();
            return result;
        }
        #endregion

        #region Mapper
        private class Mapper : MapperBase<SnapPreparers>
        {
            /// <summary>
            /// No conversions happen here, so each column needs only the guarded lookup and
            /// ToString. Unlike the other mappers, there is no Convert call that can throw
            /// FormatException.
            /// </summary>
            protected override SnapPreparers Map(IDataRecord record)
            {
                SnapPreparers o;
                try
                {
                    // Starts with every property empty and IsDirty true.
                    o = new SnapPreparers();
                    string s;

                    // A failed lookup, such as one for a column name the record lacks, and a
                    // DBNull value both give an empty string. The fourteen columns below follow
                    // the same steps.
                    try { s = record["preparerID"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.preparerID = s;

                    try { s = record["preparerName"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.preparerName = s;

                    try { s = record["preparerLicense"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.preparerLicense = s;

                    try { s = record["preparerCompanyName"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.preparerCompanyName = s;

                    try { s = record["preparerAddr1"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.preparerAddr1 = s;

                    try { s = record["preparerAddr2"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.preparerAddr2 = s;

                    try { s = record["preparerCity"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.preparerCity = s;

                    try { s = record["preparerState"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.preparerState = s;

                    try { s = record["preparerPostalCode"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.preparerPostalCode = s;

                    try { s = record["preparerCountry"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.preparerCountry = s;

                    try { s = record["preparerPhone1"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.preparerPhone1 = s;

                    try { s = record["preparerPhone2"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.preparerPhone2 = s;

                    try { s = record["preparerFax"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.preparerFax = s;

                    try { s = record["preparerEmail"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.preparerEmail = s;

                    try { s = record["preparerURL"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.preparerURL = s;

                    // The last step, because each setter above set IsDirty to true. Without it
                    // every loaded preparer would read as modified.
                    o.IsDirty = false;
                }
                catch
                {
                    // Rethrows unchanged, keeping the original stack trace.
                    throw;
                }
                return o;
            }
        }
        #endregion

        #region Reader
        /// <summary>
        /// Public entry point for reading preparers. GetMapper is the only place the private Mapper
        /// is created.
        /// </summary>
        public class Reader : SnapPlusReaderBase<SnapPreparers>
        {
            protected override MapperBase<SnapPreparers> GetMapper()
            {
                return new Mapper();
            }

            public Reader()
                : base()
            {
            }

            public Reader(string connectionString)
                : base()
            {
                // Assigned after the parameterless base constructor has run.
                ConnectionString = connectionString;
            }
        }
        #endregion
    }
}
