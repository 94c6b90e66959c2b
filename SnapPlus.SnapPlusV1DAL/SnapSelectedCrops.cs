/*
 * Holds one selected crop for a client and farm, with equality and hashing over its three strings,
 * and loads instances from data records. The nested reader supplies a private mapper to its base
 * class. For each record, the mapper copies the clientID, farmID and selectedCrop columns into a
 * new object and then marks it clean.
 */
using System;
using System.Data;
using BasicDAL.Abstract;

namespace SnapPlus.SnapPlusV1DAL
{
    public class SnapSelectedCrops : SnapPlusBase<SnapSelectedCrops>
    {

        #region Declarations ...

        /// <summary>
        /// Defaults to true for objects made outside the mapper. Each setter sets it again, so any
        /// edit after loading shows up here.
        /// </summary>
        private bool m_isDirty = true;
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        private string m_clientID  = "";
        private string m_farmID  = "";
        private string m_selectedCrop  = "";
        #endregion

        public SnapSelectedCrops() { }

        #region Properties ...

        public String clientID
        {
            get { return m_clientID; }
            // The null-to-"" swap keeps every string field non-null, matching the "" initial
            // values.
            set { m_clientID = value ?? "" ; IsDirty = true; }
        }
        public String farmID
        {
            get { return m_farmID; }
            set { m_farmID = value ?? "" ; IsDirty = true; }
        }
        public String selectedCrop
        {
            get { return m_selectedCrop; }
            set { m_selectedCrop = value ?? "" ; IsDirty = true; }
        }
        #endregion

        #region Validation ...

        public void Validate() {
            if (clientID == null) clientID = "";
            if (farmID == null) farmID = "";
            if (selectedCrop == null) selectedCrop = "";
        }
        public override bool Equals(object obj)
        {
            // Null or any other runtime type, including a subclass, yields false before the casts
            // below run.
            if ((obj == null) || (this.GetType() != obj.GetType()))
            {
                return false;
            }
            else
            {
                return (clientID == ((SnapSelectedCrops)obj).clientID) && (farmID == ((SnapSelectedCrops)obj).farmID) && (selectedCrop == ((SnapSelectedCrops)obj).selectedCrop);
            }
        }
        public override int GetHashCode()
        {
            // Combines the three string hashes by XOR. Objects that are equal under Equals
            // therefore always share a hash.
            return 0 ^ this.clientID.GetHashCode() ^ this.farmID.GetHashCode() ^ this.selectedCrop.GetHashCode();
        }
        #endregion

        private class Mapper : MapperBase<SnapSelectedCrops>
        {
            protected override SnapSelectedCrops Map(IDataRecord record)
            {
                try
                {
                    SnapSelectedCrops result = new SnapSelectedCrops();
                    string temp = null;

                    // Each column sits in its own try, so an absent column gives "" for that
                    // property alone and the remaining columns are still read.
                    try { temp = record["clientID"].ToString(); } catch { temp = ""; }
                    result.clientID = temp;

                    try { temp = record["farmID"].ToString(); } catch { temp = ""; }
                    result.farmID = temp;

                    try { temp = record["selectedCrop"].ToString(); } catch { temp = ""; }
                    result.selectedCrop = temp;

                    // Must run last: the three setters above have just set the flag to true.
                    result.IsDirty = false;
                    return result;
                }
                catch { throw; }
            }
        }
        public class Reader : SnapPlusReaderBase<SnapSelectedCrops>
        {
            protected override MapperBase<SnapSelectedCrops> GetMapper()
            {
                return new Mapper();
            }

            public Reader() : base() { }
            public Reader(string connectionString) : base() { base.ConnectionString = connectionString; }
        }
    }
}
