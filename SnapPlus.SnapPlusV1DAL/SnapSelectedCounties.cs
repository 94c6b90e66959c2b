/*
 * Holds one selected county for a client and farm, compares instances by value over their three
 * strings, and builds instances from database records. A nested reader gives its base class a
 * private mapper through GetMapper. The mapper's Map fills each property from a record and then
 * clears IsDirty. As a result, loaded objects start clean, while objects built in code or edited
 * afterwards report dirty.
 */
using System;
using System.Data;
using BasicDAL.Abstract;

namespace SnapPlus.SnapPlusV1DAL
{
    public class SnapSelectedCounties : SnapPlusBase<SnapSelectedCounties>
    {

        #region Declarations ...

        /// <summary>
        /// Starts true, so an instance created directly rather than by the mapper counts as
        /// unsaved. Every property setter sets it back to true.
        /// </summary>
        private bool m_isDirty = true;
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        private string m_clientID  = "";
        private string m_farmID  = "";
        private string m_selectedCounty  = "";
        #endregion

        public SnapSelectedCounties() { }

        #region Properties ...

        public String clientID
        {
            get { return m_clientID; }
            // A null value is stored as "", so with the "" field defaults none of the three
            // strings is ever null when Equals or GetHashCode reads it.
            set { m_clientID = value ?? "" ; IsDirty = true; }
        }
        public String farmID
        {
            get { return m_farmID; }
            set { m_farmID = value ?? "" ; IsDirty = true; }
        }
        public String selectedCounty
        {
            get { return m_selectedCounty; }
            set { m_selectedCounty = value ?? "" ; IsDirty = true; }
        }
        #endregion

        #region Validation ...

        public void Validate() {
            if (clientID == null) clientID = "";
            if (farmID == null) farmID = "";
            if (selectedCounty == null) selectedCounty = "";
        }
        public override bool Equals(object obj)
        {
            // Compares exact runtime types, so an instance of a derived type is never equal to a
            // plain SnapSelectedCounties.
            if ((obj == null) || (this.GetType() != obj.GetType()))
            {
                return false;
            }
            else
            {
                return (clientID == ((SnapSelectedCounties)obj).clientID) && (farmID == ((SnapSelectedCounties)obj).farmID) && (selectedCounty == ((SnapSelectedCounties)obj).selectedCounty);
            }
        }
        public override int GetHashCode()
        {
            // XORs the three string hashes; the leading 0 has no effect. Equal objects hash alike,
            // but two objects whose clientID and farmID values are swapped also get the same hash.
            return 0 ^ this.clientID.GetHashCode() ^ this.farmID.GetHashCode() ^ this.selectedCounty.GetHashCode();
        }
        #endregion

        private class Mapper : MapperBase<SnapSelectedCounties>
        {
            protected override SnapSelectedCounties Map(IDataRecord record)
            {
                try
                {
                    SnapSelectedCounties result = new SnapSelectedCounties();
                    string temp = null;

                    // A missing column makes the indexer throw, which is caught and read as "". A
                    // database null turns into "" through ToString.
                    try { temp = record["clientID"].ToString(); } catch { temp = ""; }
                    result.clientID = temp;

                    try { temp = record["farmID"].ToString(); } catch { temp = ""; }
                    result.farmID = temp;

                    try { temp = record["selectedCounty"].ToString(); } catch { temp = ""; }
                    result.selectedCounty = temp;

                    // Comes after the setters because each of them marks the object dirty.
                    result.IsDirty = false;
                    return result;
                }
                catch { throw; }
            }
        }
        public class Reader : SnapPlusReaderBase<SnapSelectedCounties>
        {
            protected override MapperBase<SnapSelectedCounties> GetMapper()
            {
                return new Mapper();
            }

            public Reader() : base() { }
            /// <summary>
            /// Stores the given connection string on the base reader. The parameterless constructor
            /// leaves it unset.
            /// </summary>
            public Reader(string connectionString) : base() { base.ConnectionString = connectionString; }
        }
    }
}
