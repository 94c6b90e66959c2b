/*
 * Holds one row of a lookup table that pairs a depth range (MinDepth to MaxDepth, in DepthUnits)
 * with a Factor in FactorUnits, keyed by a Guid. The nested Reader gives its base class the
 * private Mapper, which turns each IDataRecord into an entity and puts defaults in place of
 * missing or null columns. Every property setter marks the entity dirty, so Map clears IsDirty
 * only after assigning all fields. Equality compares every persisted field, while the hash uses
 * only ID.
 */
using System;

using System.Data.SQLite;
using SnapPlus.Utility;

namespace SnapPlus.LookupDAL
{
    public class LimeRec_PlowDepth : SnapPlusBase<LimeRec_PlowDepth>
    {
        public LimeRec_PlowDepth() { }

        #region Persistable Properties

        /// <summary>
        /// New instances start dirty. Only Mapper.Map sets this to false, and any later property
        /// assignment sets it back to true.
        /// </summary>
        private bool m_isDirty = true;
        public bool IsDirty
        {
            set { m_isDirty = value; }
            get { return m_isDirty; }
        }

        /// <summary>
        /// Each new instance gets a random ID, and Map keeps that ID when the stored one cannot be
        /// parsed.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        public Guid ID
        {
            set
            {
                string str = value.ToString();
                m_ID = Guid.Parse(str);
                IsDirty = true;
            }
            get { return m_ID; }
        }

        private string m_DepthUnits = "";
        public string DepthUnits
        {
            set
            {
                // Null is stored as an empty string, so the getter never returns null.
                string str = value ?? ""; m_DepthUnits = str;
                IsDirty = true;
            }
            get { return m_DepthUnits; }
        }

        private double m_MinDepth;
        public double MinDepth
        {
            set
            {
                m_MinDepth = value;
                IsDirty = true;
            }
            get { return m_MinDepth; }
        }

        private double m_MaxDepth;
        public double MaxDepth
        {
            set
            {
                m_MaxDepth = value;
                IsDirty = true;
            }
            get { return m_MaxDepth; }
        }

        private string m_FactorUnits = "";
        public string FactorUnits
        {
            set
            {
                string str = value ?? ""; m_FactorUnits = str;
                IsDirty = true;
            }
            get { return m_FactorUnits; }
        }

        private double m_Factor;
        public double Factor
        {
            set
            {
                m_Factor = value;
                IsDirty = true;
            }
            get { return m_Factor; }
        }
        #endregion // Persistable Properties

        public void Validate()
        {
            if (DepthUnits == null) { DepthUnits = ""; }
            if (FactorUnits == null) { FactorUnits = ""; }
        }

        #region Common Methods
        /// <summary>
        /// Strings are compared ordinally and doubles with ==, and IsDirty is ignored, so a loaded
        /// row and an edited copy holding the same values are equal. A NaN in any double field
        /// makes an entity unequal even to itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            return this.ID == ((LimeRec_PlowDepth)obj).ID &&
                this.DepthUnits == ((LimeRec_PlowDepth)obj).DepthUnits &&
                this.MinDepth == ((LimeRec_PlowDepth)obj).MinDepth &&
                this.MaxDepth == ((LimeRec_PlowDepth)obj).MaxDepth &&
                this.FactorUnits == ((LimeRec_PlowDepth)obj).FactorUnits &&
                this.Factor == ((LimeRec_PlowDepth)obj).Factor;
        }

        /// <summary>
        /// Equals also requires the IDs to match, so equal entities always share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        #endregion


        #region Mapper

        private class Mapper : global::BasicDAL.Abstract.MapperBase<LimeRec_PlowDepth>
        {
            protected override LimeRec_PlowDepth Map(System.Data.IDataRecord record)
            {
                try
                {
                    LimeRec_PlowDepth ent = new LimeRec_PlowDepth();
                    string buf = null;
                    Guid parsedID;
                    // A missing ID column yields a random ID. A DBNull reads as an empty string,
                    // which fails the length check and is replaced by the default Guid's text.
                    try { buf = record["ID"].ToString(); }
                    catch { buf = Guid.NewGuid().ToString(); }
                    if (buf.Length < 36) { buf = new Guid().ToString(); }
                    if (Guid.TryParse(buf, out parsedID)) { ent.ID = parsedID; }
                    try { buf = record["DepthUnits"].ToString(); }
                    catch { buf = ""; }
                    ent.DepthUnits = buf;
                    try { buf = record["MinDepth"].ToString(); }
                    catch { buf = (0).ToString(); }
                    // For example, a DBNull MinDepth gives "" here, then "0", then 0.0. A stored
                    // 2.5 becomes current-culture text and parses back under that same culture.
                    if (buf == "") { buf = "0"; }
                    ent.MinDepth = Convert.ToDouble(buf);
                    try { buf = record["MaxDepth"].ToString(); }
                    catch { buf = (0).ToString(); }
                    if (buf == "") { buf = "0"; }
                    ent.MaxDepth = Convert.ToDouble(buf);
                    try { buf = record["FactorUnits"].ToString(); }
                    catch { buf = ""; }
                    ent.FactorUnits = buf;
                    try { buf = record["Factor"].ToString(); }
                    catch { buf = (0).ToString(); }
                    if (buf == "") { buf = "0"; }
                    ent.Factor = Convert.ToDouble(buf);
                    // Clearing the flag must come last, because every setter above set it to true.
                    ent.IsDirty = false;
                    return ent;
                }
                catch { throw; }
            }
        }
        #endregion Mapper


        #region Reader

        public class Reader : SnapPlusReaderBase<LimeRec_PlowDepth>
        {
            /// <summary>
            /// Lets the base reader map rows with the private Mapper, which the base class has no
            /// access to.
            /// </summary>
            protected override global::BasicDAL.Abstract.MapperBase<LimeRec_PlowDepth> GetMapper()
            {
                return new LimeRec_PlowDepth.Mapper();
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
