/*
 * Holds one row of a lookup table keyed by a Guid, with an IsActive flag, a TargetPH value and
 * five doubles named c1 to c5. The nested Reader passes the private Mapper to its base class, and
 * the Mapper builds each entity from an IDataRecord, using false or 0 for missing or null columns.
 * Each setter marks the entity dirty, and the mapper clears IsDirty only after every field is
 * assigned. Equals compares all persisted fields, while GetHashCode uses only ID.
 */
using System;

using System.Data.SQLite;
using SnapPlus.Utility;

namespace SnapPlus.LookupDAL
{
    public class LimeRec_TargetPH : SnapPlusBase<LimeRec_TargetPH>
    {
        public LimeRec_TargetPH() { }

        #region Persistable Properties

        /// <summary>
        /// Starts true for new instances. Map resets it to false, and any later property assignment
        /// sets it back to true.
        /// </summary>
        private bool m_isDirty = true;
        public bool IsDirty
        {
            set { m_isDirty = value; }
            get { return m_isDirty; }
        }

        /// <summary>
        /// A fresh random ID is assigned on construction, and Map keeps it when the stored ID fails
        /// to parse.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        public Guid ID
        {
            // Turning the Guid into a string and parsing it back yields the same Guid. The setter
            // then marks the entity dirty.
            set
            {
                string str = value.ToString();
                m_ID = Guid.Parse(str);
                IsDirty = true;
            }
            get { return m_ID; }
        }

        private bool m_IsActive;
        public bool IsActive
        {
            set
            {
                m_IsActive = value;
                IsDirty = true;
            }
            get { return m_IsActive; }
        }

        private double m_TargetPH;
        public double TargetPH
        {
            set
            {
                m_TargetPH = value;
                IsDirty = true;
            }
            get { return m_TargetPH; }
        }

        /// <summary>
        /// c1 through c5 share one pattern: each setter marks the entity dirty, each field takes
        /// part in Equals, and each defaults to 0 in Map when its column is missing or null.
        /// </summary>
        private double m_c1;
        public double c1
        {
            set
            {
                m_c1 = value;
                IsDirty = true;
            }
            get { return m_c1; }
        }

        private double m_c2;
        public double c2
        {
            set
            {
                m_c2 = value;
                IsDirty = true;
            }
            get { return m_c2; }
        }

        private double m_c3;
        public double c3
        {
            set
            {
                m_c3 = value;
                IsDirty = true;
            }
            get { return m_c3; }
        }

        private double m_c4;
        public double c4
        {
            set
            {
                m_c4 = value;
                IsDirty = true;
            }
            get { return m_c4; }
        }

        private double m_c5;
        public double c5
        {
            set
            {
                m_c5 = value;
                IsDirty = true;
            }
            get { return m_c5; }
        }
        #endregion // Persistable Properties

        public void Validate()
        {
        }

        #region Common Methods
        /// <summary>
        /// IsDirty is left out, so a freshly loaded entity and a modified copy with identical
        /// values compare equal. Doubles are compared with ==, so a NaN field never matches, even
        /// against the same instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            return this.ID == ((LimeRec_TargetPH)obj).ID &&
                this.IsActive == ((LimeRec_TargetPH)obj).IsActive &&
                this.TargetPH == ((LimeRec_TargetPH)obj).TargetPH &&
                this.c1 == ((LimeRec_TargetPH)obj).c1 &&
                this.c2 == ((LimeRec_TargetPH)obj).c2 &&
                this.c3 == ((LimeRec_TargetPH)obj).c3 &&
                this.c4 == ((LimeRec_TargetPH)obj).c4 &&
                this.c5 == ((LimeRec_TargetPH)obj).c5;
        }

        /// <summary>
        /// Hashing only the ID stays consistent with Equals, since equal entities must have equal
        /// IDs.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        #endregion


        #region Mapper

        private class Mapper : global::BasicDAL.Abstract.MapperBase<LimeRec_TargetPH>
        {
            protected override LimeRec_TargetPH Map(System.Data.IDataRecord record)
            {
                // Every column read is wrapped separately, so one absent column does not stop the
                // rest from mapping. A conversion that fails on text that is present propagates
                // through the rethrowing outer catch.
                try
                {
                    LimeRec_TargetPH ent = new LimeRec_TargetPH();
                    string buf = null;
                    Guid parsedID;
                    // Without an ID column a random Guid is used. A DBNull gives an empty string,
                    // which is shorter than 36 characters, so the default Guid's text takes its
                    // place.
                    try { buf = record["ID"].ToString(); }
                    catch { buf = Guid.NewGuid().ToString(); }
                    if (buf.Length < 36) { buf = new Guid().ToString(); }
                    if (Guid.TryParse(buf, out parsedID)) { ent.ID = parsedID; }
                    // A missing column falls back to "False", and so does a DBNull, which reads as an
                    // empty string. Only text like "True" or "False" parses.
                    try { buf = record["IsActive"].ToString(); }
                    catch { buf = (false).ToString(); }
                    if (buf == "") { buf = (false).ToString(); }
                    // Boolean.Parse ignores case and surrounding whitespace, so "true" and " False
                    // " both work. A stored integer 1 reads as "1" and throws a FormatException,
                    // which the outer catch rethrows.
                    ent.IsActive = Convert.ToBoolean(buf);
                    try { buf = record["TargetPH"].ToString(); }
                    catch { buf = (0).ToString(); }
                    // For example, a null TargetPH reads as "", becomes "0" and is stored as 0.0.
                    // The same substitution applies to each of c1 to c5 below.
                    if (buf == "") { buf = "0"; }
                    ent.TargetPH = Convert.ToDouble(buf);
                    try { buf = record["c1"].ToString(); }
                    catch { buf = (0).ToString(); }
                    if (buf == "") { buf = "0"; }
                    ent.c1 = Convert.ToDouble(buf);
                    try { buf = record["c2"].ToString(); }
                    catch { buf = (0).ToString(); }
                    if (buf == "") { buf = "0"; }
                    ent.c2 = Convert.ToDouble(buf);
                    try { buf = record["c3"].ToString(); }
                    catch { buf = (0).ToString(); }
                    if (buf == "") { buf = "0"; }
                    ent.c3 = Convert.ToDouble(buf);
                    try { buf = record["c4"].ToString(); }
                    catch { buf = (0).ToString(); }
                    if (buf == "") { buf = "0"; }
                    ent.c4 = Convert.ToDouble(buf);
                    try { buf = record["c5"].ToString(); }
                    catch { buf = (0).ToString(); }
                    if (buf == "") { buf = "0"; }
                    ent.c5 = Convert.ToDouble(buf);
                    // Runs after all assignments, because each of those setters set IsDirty to
                    // true again.
                    ent.IsDirty = false;
                    return ent;
                }
                catch { throw; }
            }
        }
        #endregion Mapper


        #region Reader

        public class Reader : SnapPlusReaderBase<LimeRec_TargetPH>
        {
            /// <summary>
            /// The Mapper is private to the entity, so this override is how the base reader gets
            /// hold of it.
            /// </summary>
            protected override global::BasicDAL.Abstract.MapperBase<LimeRec_TargetPH> GetMapper()
            {
                return new LimeRec_TargetPH.Mapper();
            }

            public Reader() { }

            /// <summary>
            /// Sets the inherited ConnectionString. The parameterless constructor leaves it as the
            /// base class sets it.
            /// </summary>
            public Reader(string connectionString)
            {
                ConnectionString = connectionString;
            }
        }
        #endregion // Reader

    }
}
