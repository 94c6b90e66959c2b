/*
 * Holds one slope segment of a field, keyed by client, farm, field and segment strings, with a
 * flag, an order number and four measurements. Instances compare by value over all ten properties.
 * A nested reader passes a private mapper to its base class. That mapper reads each column as
 * text, substitutes a default for absent or blank values, converts the text to the property's type
 * and leaves the result marked clean.
 */
using System;
using System.Data;
using BasicDAL.Abstract;

namespace SnapPlus.SnapPlusV1DAL
{
    public class SnapSlopes : SnapPlusBase<SnapSlopes>
    {

        #region Declarations ...

        /// <summary>
        /// True for any instance built in code; the mapper clears it once every property has been
        /// set.
        /// </summary>
        private bool m_isDirty = true;
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        private string m_clientID  = "";
        private string m_farmID  = "";
        private string m_fieldID  = "";
        private string m_slopeSegmentID  = "";
        private bool m_slopeInField;
        private int m_slopeSegmentOrder;
        private double m_slopeSegmentSlope;
        private double m_slopeSegmentLength;
        /// <summary>
        /// Kept with the spelling used for the property and for the column name the mapper reads,
        /// so renaming one without the others breaks mapping.
        /// </summary>
        private double m_slopeSegmentRoughnes;
        private double m_slopeSegmentDepth;
        #endregion

        public SnapSlopes() { }

        #region Properties ...

        public String clientID
        {
            get { return m_clientID; }
            // The four string properties store null as "", so GetHashCode can hash them without
            // null checks.
            set { m_clientID = value ?? "" ; IsDirty = true; }
        }
        public String farmID
        {
            get { return m_farmID; }
            set { m_farmID = value ?? "" ; IsDirty = true; }
        }
        public String fieldID
        {
            get { return m_fieldID; }
            set { m_fieldID = value ?? "" ; IsDirty = true; }
        }
        public String slopeSegmentID
        {
            get { return m_slopeSegmentID; }
            set { m_slopeSegmentID = value ?? "" ; IsDirty = true; }
        }
        public bool slopeInField
        {
            get { return m_slopeInField; }
            set { m_slopeInField = value; IsDirty = true; }
        }
        public int slopeSegmentOrder
        {
            get { return m_slopeSegmentOrder; }
            set { m_slopeSegmentOrder = value; IsDirty = true; }
        }
        public double slopeSegmentSlope
        {
            get { return m_slopeSegmentSlope; }
            set { m_slopeSegmentSlope = value; IsDirty = true; }
        }
        public double slopeSegmentLength
        {
            get { return m_slopeSegmentLength; }
            set { m_slopeSegmentLength = value; IsDirty = true; }
        }
        public double slopeSegmentRoughnes
        {
            get { return m_slopeSegmentRoughnes; }
            set { m_slopeSegmentRoughnes = value; IsDirty = true; }
        }
        public double slopeSegmentDepth
        {
            get { return m_slopeSegmentDepth; }
            set { m_slopeSegmentDepth = value; IsDirty = true; }
        }
        #endregion

        #region Validation ...

        public void Validate() {
            if (clientID == null) clientID = "";
            if (farmID == null) farmID = "";
            if (fieldID == null) fieldID = "";
            if (slopeSegmentID == null) slopeSegmentID = "";
        }
        /// <summary>
        /// Compares all ten properties, including the doubles, with ==. A NaN measurement therefore
        /// makes an object unequal even to itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            if ((obj == null) || (this.GetType() != obj.GetType()))
            {
                return false;
            }
            else
            {
                return (clientID == ((SnapSlopes)obj).clientID) && (farmID == ((SnapSlopes)obj).farmID) && (fieldID == ((SnapSlopes)obj).fieldID) && (slopeSegmentID == ((SnapSlopes)obj).slopeSegmentID) && (slopeInField == ((SnapSlopes)obj).slopeInField) && (slopeSegmentOrder == ((SnapSlopes)obj).slopeSegmentOrder) && (slopeSegmentSlope == ((SnapSlopes)obj).slopeSegmentSlope) && (slopeSegmentLength == ((SnapSlopes)obj).slopeSegmentLength) && (slopeSegmentRoughnes == ((SnapSlopes)obj).slopeSegmentRoughnes) && (slopeSegmentDepth == ((SnapSlopes)obj).slopeSegmentDepth);
            }
        }
        public override int GetHashCode()
        {
            // XORs all ten hashes. A bool hashes to 1 for true and 0 for false, and an int hashes
            // to its own value. For example, slopeSegmentOrder 3 with slopeInField true
            // contributes 3 ^ 1 = 2, so changing both at once can leave the hash unchanged.
            return 0 ^ this.clientID.GetHashCode() ^ this.farmID.GetHashCode() ^ this.fieldID.GetHashCode() ^ this.slopeSegmentID.GetHashCode() ^ this.slopeInField.GetHashCode() ^ this.slopeSegmentOrder.GetHashCode() ^ this.slopeSegmentSlope.GetHashCode() ^ this.slopeSegmentLength.GetHashCode() ^ this.slopeSegmentRoughnes.GetHashCode() ^ this.slopeSegmentDepth.GetHashCode();
        }
        #endregion

        private class Mapper : MapperBase<SnapSlopes>
        {
            protected override SnapSlopes Map(IDataRecord record)
            {
                try
                {
                    SnapSlopes result = new SnapSlopes();
                    string temp = null;

                    // A missing column throws inside the indexer and becomes "". A database null
                    // also becomes "" through ToString.
                    try { temp = record["clientID"].ToString(); } catch { temp = ""; }
                    result.clientID = temp;

                    try { temp = record["farmID"].ToString(); } catch { temp = ""; }
                    result.farmID = temp;

                    try { temp = record["fieldID"].ToString(); } catch { temp = ""; }
                    result.fieldID = temp;

                    try { temp = record["slopeSegmentID"].ToString(); } catch { temp = ""; }
                    result.slopeSegmentID = temp;

                    // A missing column becomes "False". A null column gives "", which the next
                    // line also turns into "False".
                    try { temp = record["slopeInField"].ToString(); } catch { temp = false.ToString(); }
                    if (temp == "") { temp = false.ToString(); }
                    // Convert.ToBoolean accepts only "True" or "False", ignoring case and
                    // surrounding spaces. A bool column's ToString yields one of these, but text
                    // such as "1" throws FormatException, which leaves Map through the outer
                    // catch.
                    result.slopeInField = Convert.ToBoolean(temp);

                    // A null order gives "", which the next line changes to "0" so a blank reads
                    // as zero.
                    try { temp = record["slopeSegmentOrder"].ToString(); } catch { temp = 0.ToString(); }
                    if (temp == "") { temp = "0"; }
                    // Parses whole numbers such as "3" into 3. Text with a decimal part, such as
                    // "3.0", throws FormatException instead of being truncated.
                    result.slopeSegmentOrder = Convert.ToInt32(temp);

                    // As with the order, a missing column falls back to 0.ToString() and a blank
                    // value is replaced by "0" on the next line, giving 0.0.
                    try { temp = record["slopeSegmentSlope"].ToString(); } catch { temp = 0.ToString(); }
                    if (temp == "") { temp = "0"; }
                    result.slopeSegmentSlope = Convert.ToDouble(temp);

                    try { temp = record["slopeSegmentLength"].ToString(); } catch { temp = 0.ToString(); }
                    if (temp == "") { temp = "0"; }
                    result.slopeSegmentLength = Convert.ToDouble(temp);

                    try { temp = record["slopeSegmentRoughnes"].ToString(); } catch { temp = 0.ToString(); }
                    if (temp == "") { temp = "0"; }
                    result.slopeSegmentRoughnes = Convert.ToDouble(temp);

                    try { temp = record["slopeSegmentDepth"].ToString(); } catch { temp = 0.ToString(); }
                    if (temp == "") { temp = "0"; }
                    result.slopeSegmentDepth = Convert.ToDouble(temp);

                    // Set after all ten setters, since each one marks the object dirty.
                    result.IsDirty = false;
                    return result;
                }
                catch { throw; }
            }
        }
        public class Reader : SnapPlusReaderBase<SnapSlopes>
        {
            protected override MapperBase<SnapSlopes> GetMapper()
            {
                return new Mapper();
            }

            public Reader() : base() { }
            /// <summary>
            /// Assigns the connection string to the base reader after the base constructor has run.
            /// </summary>
            public Reader(string connectionString) : base() { base.ConnectionString = connectionString; }
        }
    }
}
