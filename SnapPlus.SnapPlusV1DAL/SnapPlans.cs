/*
 * Holds one plan row for a clientID, farmID and planYear, with a boolean planExtendedCredits and
 * two text fields, and any property assignment marks the record dirty. The private Mapper fills an
 * instance from an IDataRecord, using an empty string, 0 or false where a column lookup fails or
 * holds DBNull. It then clears the dirty flag. The public Reader supplies that Mapper through
 * GetMapper. Equals and GetHashCode compare all six data properties and ignore IsDirty.
 */
using System;
using System.Data;
using BasicDAL;
using BasicDAL.Abstract;

namespace SnapPlus.SnapPlusV1DAL
{
    public class SnapPlans : SnapPlusBase<SnapPlans>
    {
        /// <summary>
        /// Starts true for records built in code. Map resets it to false once a row has been
        /// loaded.
        /// </summary>
        private bool m_isDirty = true;

        public SnapPlans()
        {
        }


        /// <summary>
        /// Not part of Equals or GetHashCode, so an edited plan can equal an unedited one with the
        /// same values.
        /// </summary>
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        private string m_clientID = "";
        /// <summary>
        /// Null becomes an empty string. Any assignment, even of the same value, sets IsDirty.
        /// </summary>
        public string clientID
        {
            get { return m_clientID; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_clientID = newValue;
                IsDirty = true;
            }
        }

        private string m_farmID = "";
        public string farmID
        {
            get { return m_farmID; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_farmID = newValue;
                IsDirty = true;
            }
        }

        private int m_planYear;
        public int planYear
        {
            get { return m_planYear; }
            set
            {
                m_planYear = value;
                IsDirty = true;
            }
        }

        private bool m_planExtendedCredits;
        public bool planExtendedCredits
        {
            get { return m_planExtendedCredits; }
            set
            {
                m_planExtendedCredits = value;
                IsDirty = true;
            }
        }

        private string m_planPreparer = "";
        public string planPreparer
        {
            get { return m_planPreparer; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_planPreparer = newValue;
                IsDirty = true;
            }
        }

        private string m_planNotes = "";
        /// <summary>
        /// Map copies the planNotes text unchanged, and this class applies no trimming or length
        /// limit.
        /// </summary>
        public string planNotes
        {
            get { return m_planNotes; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_planNotes = newValue;
                IsDirty = true;
            }
        }



        /// <summary>
        /// Checks only the four strings, since planYear and planExtendedCredits cannot be null.
        /// </summary>
        public void Validate()
        {
            if (clientID == null) clientID = "";
            if (farmID == null) farmID = "";
            if (planPreparer == null) planPreparer = "";
            if (planNotes == null) planNotes = "";
        }

        #region Equals and GetHashCode implementation
        /// <summary>
        /// The runtime types must match exactly. Strings compare ordinally, so "Notes" and "notes"
        /// make two plans unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            SnapPlans p = ((SnapPlans)(obj));
            if (!(clientID == p.clientID)) return false;
            if (!(farmID == p.farmID)) return false;
            if (!(planYear == p.planYear)) return false;
            if (!(planExtendedCredits == p.planExtendedCredits)) return false;
            if (!(planPreparer == p.planPreparer)) return false;
            if (!(planNotes == p.planNotes)) return false;
            return true;
        }

        /// <summary>
        /// XORs the same six property hashes that Equals uses, so equal plans hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            int result;
            result = 0;
            result = result ^ clientID.GetHashCode();
            result = result ^ farmID.GetHashCode();
            result = result ^ planYear.GetHashCode();
            result = result ^ planExtendedCredits.GetHashCode();
            result = result ^ planPreparer.GetHashCode();
            result = result ^ planNotes.GetHashCode();
            return result;
        }
        #endregion

        #region Mapper
        private class Mapper : MapperBase<SnapPlans>
        {
            protected override SnapPlans Map(IDataRecord record)
            {
                SnapPlans o;
                try
                {
                    o = new SnapPlans();
                    string s;
                    int ival;

                    try { s = record["clientID"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.clientID = s;

                    try { s = record["farmID"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.farmID = s;

                    // DBNull gives "", which is read as "0", as an absent column is.
                    try { s = record["planYear"].ToString(); }
                    catch { s = (0).ToString(); }
                    if (s == "") s = "0";
                    // A non-integer such as "2021.0" throws FormatException here, outside the
                    // inner try, so the whole row fails.
                    ival = Convert.ToInt32(s);
                    o.planYear = ival;

                    // Only "True" or "False" in any case parse, and DBNull reads as false. A stored 0
                    // or 1 throws FormatException.
                    try { s = record["planExtendedCredits"].ToString(); }
                    catch { s = (false).ToString(); }
                    if (s == "") s = (false).ToString();
                    bool bval = Convert.ToBoolean(s) == true;
                    o.planExtendedCredits = bval;

                    try { s = record["planPreparer"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.planPreparer = s;

                    try { s = record["planNotes"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.planNotes = s;

                    // Placed last because each setter above set IsDirty to true.
                    o.IsDirty = false;
                }
                catch
                {
                    throw;
                }
                return o;
            }
        }
        #endregion

        #region Reader
        public class Reader : SnapPlusReaderBase<SnapPlans>
        {
            protected override MapperBase<SnapPlans> GetMapper()
            {
                // Gives the base reader the private Mapper. A new Mapper is created on each call.
                return new Mapper();
            }

            public Reader()
                : base()
            {
            }

            public Reader(string connectionString)
                : base()
            {
                // Assigned only after the parameterless base constructor has run.
                ConnectionString = connectionString;
            }
        }
        #endregion
    }
}
