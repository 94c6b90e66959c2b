/*
 * Holds one soil-test sample as a mutable record and builds it from a data row. The nested Reader
 * hands out the private Mapper. Its Map reads each column by name, replaces missing or blank
 * values with empty text or zero, and assigns the results through the property setters before
 * clearing the dirty flag. Every setter sets IsDirty, so a freshly mapped record reads as clean
 * only because that flag is reset after the last assignment. Equals and GetHashCode cover every
 * stored value, so records holding identical values compare equal and any edit can change both
 * results.
 */
using System;
using System.Data;
using BasicDAL.Abstract;

namespace SnapPlus.SnapPlusV1DAL
{
    /// <summary>
    /// One soil-test sample of a field. Equality and hashing cover all 23 fields, with exact
    /// comparison of the doubles.
    /// </summary>
    public class SnapSoilSamples : SnapPlusBase<SnapSoilSamples>
    {

        #region Declarations ...

        /// <summary>
        /// Starts true so a record built in code counts as unsaved until the Mapper loads it.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// The setter is plain and unchecked, so any caller can set or clear the flag directly, and
        /// doing so touches no other field.
        /// </summary>
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        /// <summary>
        /// The six identifier strings start empty and the setters keep them non-null. Equals
        /// compares them with ordinal equality, so "A1" and "a1" count as different test IDs.
        /// </summary>
        private string m_clientID  = "";
        private string m_farmID  = "";
        private string m_fieldID  = "";
        private string m_testID  = "";
        private string m_sampleID  = "";
        private string m_sampleNumber  = "";
        /// <summary>
        /// The numeric fields default to 0, the same value the Mapper gives a missing or blank
        /// column, so a zero reading cannot be told apart from an absent one.
        /// </summary>
        private double m_sampleLatitude;
        /// <summary>
        /// A row without coordinates therefore loads as latitude 0, longitude 0 rather than as an
        /// unknown position.
        /// </summary>
        private double m_sampleLongitude;
        private double m_samplepH;
        private double m_sampleOM;
        private double m_sampleP;
        private double m_sampleK;
        private double m_sampleCa;
        private double m_sampleMg;
        private double m_sampleCEC;
        private double m_sampleB;
        private double m_sampleMn;
        private double m_sampleZ;
        private double m_sampleS;
        private double m_sampleCu;
        private double m_sampleFe;
        private double m_sampleBph;
        /// <summary>
        /// This is the only free-text field, and it still takes part in Equals and GetHashCode, so
        /// two samples that differ only in their note text are unequal.
        /// </summary>
        private string m_sampleNotes  = "";
        #endregion

        /// <summary>
        /// The constructor adds nothing to the field initialisers, so a new record has empty
        /// strings, zero readings and IsDirty true.
        /// </summary>
        public SnapSoilSamples() { }

        #region Properties ...

        public String clientID
        {
            get { return m_clientID; }
            // Null is stored as empty, so GetHashCode never meets a null string.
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
        public String testID
        {
            get { return m_testID; }
            set { m_testID = value ?? "" ; IsDirty = true; }
        }
        public String sampleID
        {
            get { return m_sampleID; }
            set { m_sampleID = value ?? "" ; IsDirty = true; }
        }
        public String sampleNumber
        {
            get { return m_sampleNumber; }
            set { m_sampleNumber = value ?? "" ; IsDirty = true; }
        }
        /// <summary>
        /// No setter checks its range, so a latitude of 200 or a negative pH is stored as given and
        /// only marks the record dirty.
        /// </summary>
        public double sampleLatitude
        {
            get { return m_sampleLatitude; }
            set { m_sampleLatitude = value; IsDirty = true; }
        }
        public double sampleLongitude
        {
            get { return m_sampleLongitude; }
            set { m_sampleLongitude = value; IsDirty = true; }
        }
        public double samplepH
        {
            get { return m_samplepH; }
            // Every setter marks the record dirty, even when the value does not change.
            set { m_samplepH = value; IsDirty = true; }
        }
        public double sampleOM
        {
            get { return m_sampleOM; }
            set { m_sampleOM = value; IsDirty = true; }
        }
        public double sampleP
        {
            get { return m_sampleP; }
            set { m_sampleP = value; IsDirty = true; }
        }
        public double sampleK
        {
            get { return m_sampleK; }
            set { m_sampleK = value; IsDirty = true; }
        }
        public double sampleCa
        {
            get { return m_sampleCa; }
            set { m_sampleCa = value; IsDirty = true; }
        }
        public double sampleMg
        {
            get { return m_sampleMg; }
            set { m_sampleMg = value; IsDirty = true; }
        }
        public double sampleCEC
        {
            get { return m_sampleCEC; }
            set { m_sampleCEC = value; IsDirty = true; }
        }
        public double sampleB
        {
            get { return m_sampleB; }
            set { m_sampleB = value; IsDirty = true; }
        }
        public double sampleMn
        {
            get { return m_sampleMn; }
            set { m_sampleMn = value; IsDirty = true; }
        }
        public double sampleZ
        {
            get { return m_sampleZ; }
            set { m_sampleZ = value; IsDirty = true; }
        }
        public double sampleS
        {
            get { return m_sampleS; }
            set { m_sampleS = value; IsDirty = true; }
        }
        public double sampleCu
        {
            get { return m_sampleCu; }
            set { m_sampleCu = value; IsDirty = true; }
        }
        public double sampleFe
        {
            get { return m_sampleFe; }
            set { m_sampleFe = value; IsDirty = true; }
        }
        public double sampleBph
        {
            get { return m_sampleBph; }
            set { m_sampleBph = value; IsDirty = true; }
        }
        public String sampleNotes
        {
            get { return m_sampleNotes; }
            set { m_sampleNotes = value ?? "" ; IsDirty = true; }
        }
        #endregion

        #region Validation ...

        /// <summary>
        /// Validate looks only at the string fields and never at the numeric readings. Because no
        /// setter runs when nothing is null, calling it on a freshly loaded record leaves IsDirty
        /// false.
        /// </summary>
        public void Validate() {
            // The setters already replace null, so these checks never fire.
            if (clientID == null) clientID = "";
            if (farmID == null) farmID = "";
            if (fieldID == null) fieldID = "";
            if (testID == null) testID = "";
            if (sampleID == null) sampleID = "";
            if (sampleNumber == null) sampleNumber = "";
            if (sampleNotes == null) sampleNotes = "";
        }
        public override bool Equals(object obj)
        {
            // The exact type test means an instance of a type derived from SnapSoilSamples never
            // equals a plain SnapSoilSamples, even with identical values. A null argument returns
            // false before any cast is tried.
            if ((obj == null) || (this.GetType() != obj.GetType()))
            {
                return false;
            }
            else
            {
                // Doubles are compared with ==, so a tiny difference in a coordinate or a lab
                // value makes the samples unequal, and NaN never equals anything.
                return (clientID == ((SnapSoilSamples)obj).clientID) && (farmID == ((SnapSoilSamples)obj).farmID) && (fieldID == ((SnapSoilSamples)obj).fieldID) && (testID == ((SnapSoilSamples)obj).testID) && (sampleID == ((SnapSoilSamples)obj).sampleID) && (sampleNumber == ((SnapSoilSamples)obj).sampleNumber) && (sampleLatitude == ((SnapSoilSamples)obj).sampleLatitude) && (sampleLongitude == ((SnapSoilSamples)obj).sampleLongitude) && (samplepH == ((SnapSoilSamples)obj).samplepH) && (sampleOM == ((SnapSoilSamples)obj).sampleOM) && (sampleP == ((SnapSoilSamples)obj).sampleP) && (sampleK == ((SnapSoilSamples)obj).sampleK) && (sampleCa == ((SnapSoilSamples)obj).sampleCa) && (sampleMg == ((SnapSoilSamples)obj).sampleMg) && (sampleCEC == ((SnapSoilSamples)obj).sampleCEC) && (sampleB == ((SnapSoilSamples)obj).sampleB) && (sampleMn == ((SnapSoilSamples)obj).sampleMn) && (sampleZ == ((SnapSoilSamples)obj).sampleZ) && (sampleS == ((SnapSoilSamples)obj).sampleS) && (sampleCu == ((SnapSoilSamples)obj).sampleCu) && (sampleFe == ((SnapSoilSamples)obj).sampleFe) && (sampleBph == ((SnapSoilSamples)obj).sampleBph) && (sampleNotes == ((SnapSoilSamples)obj).sampleNotes);
            }
        }
        /// <summary>
        /// The hash is built from mutable properties, so changing any field of a record held in a
        /// HashSet or used as a Dictionary key changes its hash. Lookups for it then fail until it
        /// is removed and added again.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR of 23 hashes; equal doubles in two fields cancel out, for example P and K both 0
            // or both 120, so collisions are common.
            return 0 ^ this.clientID.GetHashCode() ^ this.farmID.GetHashCode() ^ this.fieldID.GetHashCode() ^ this.testID.GetHashCode() ^ this.sampleID.GetHashCode() ^ this.sampleNumber.GetHashCode() ^ this.sampleLatitude.GetHashCode() ^ this.sampleLongitude.GetHashCode() ^ this.samplepH.GetHashCode() ^ this.sampleOM.GetHashCode() ^ this.sampleP.GetHashCode() ^ this.sampleK.GetHashCode() ^ this.sampleCa.GetHashCode() ^ this.sampleMg.GetHashCode() ^ this.sampleCEC.GetHashCode() ^ this.sampleB.GetHashCode() ^ this.sampleMn.GetHashCode() ^ this.sampleZ.GetHashCode() ^ this.sampleS.GetHashCode() ^ this.sampleCu.GetHashCode() ^ this.sampleFe.GetHashCode() ^ this.sampleBph.GetHashCode() ^ this.sampleNotes.GetHashCode();
        }
        #endregion

        private class Mapper : MapperBase<SnapSoilSamples>
        {
            /// <summary>
            /// Each call builds a new record from the values the given record exposes. Map itself
            /// never moves to another row.
            /// </summary>
            protected override SnapSoilSamples Map(IDataRecord record)
            {
                // The outer catch only rethrows. An exception from a Convert call, such as a
                // FormatException for text like "n/a" in a numeric column, therefore leaves Map
                // with its original stack trace and no record is returned.
                try
                {
                    SnapSoilSamples result = new SnapSoilSamples();
                    // temp is reused for every column, but each column assigns it in both its try
                    // and its catch, so no value from an earlier column can carry into a later
                    // one.
                    string temp = null;

                    // A missing column or failed read becomes empty, and a database null becomes
                    // empty through ToString.
                    try { temp = record["clientID"].ToString(); } catch { temp = ""; }
                    // Each column has its own try, so a missing clientID column does not stop
                    // farmID and the remaining columns from loading.
                    result.clientID = temp;

                    try { temp = record["farmID"].ToString(); } catch { temp = ""; }
                    result.farmID = temp;

                    try { temp = record["fieldID"].ToString(); } catch { temp = ""; }
                    result.fieldID = temp;

                    try { temp = record["testID"].ToString(); } catch { temp = ""; }
                    result.testID = temp;

                    try { temp = record["sampleID"].ToString(); } catch { temp = ""; }
                    result.sampleID = temp;

                    try { temp = record["sampleNumber"].ToString(); } catch { temp = ""; }
                    // sampleNumber is read as text, so a numeric column holding 7 arrives as "7",
                    // with no conversion and no zero default.
                    result.sampleNumber = temp;

                    // A missing column gives "0", and a blank or null column gives "", which the
                    // next line turns into "0"; for example, an empty pH is read as 0.
                    try { temp = record["sampleLatitude"].ToString(); } catch { temp = 0.ToString(); }
                    if (temp == "") { temp = "0"; }
                    result.sampleLatitude = Convert.ToDouble(temp);

                    try { temp = record["sampleLongitude"].ToString(); } catch { temp = 0.ToString(); }
                    if (temp == "") { temp = "0"; }
                    result.sampleLongitude = Convert.ToDouble(temp);

                    try { temp = record["samplepH"].ToString(); } catch { temp = 0.ToString(); }
                    if (temp == "") { temp = "0"; }
                    result.samplepH = Convert.ToDouble(temp);

                    try { temp = record["sampleOM"].ToString(); } catch { temp = 0.ToString(); }
                    if (temp == "") { temp = "0"; }
                    result.sampleOM = Convert.ToDouble(temp);

                    try { temp = record["sampleP"].ToString(); } catch { temp = 0.ToString(); }
                    if (temp == "") { temp = "0"; }
                    result.sampleP = Convert.ToDouble(temp);

                    try { temp = record["sampleK"].ToString(); } catch { temp = 0.ToString(); }
                    if (temp == "") { temp = "0"; }
                    result.sampleK = Convert.ToDouble(temp);

                    try { temp = record["sampleCa"].ToString(); } catch { temp = 0.ToString(); }
                    if (temp == "") { temp = "0"; }
                    result.sampleCa = Convert.ToDouble(temp);

                    try { temp = record["sampleMg"].ToString(); } catch { temp = 0.ToString(); }
                    if (temp == "") { temp = "0"; }
                    result.sampleMg = Convert.ToDouble(temp);

                    try { temp = record["sampleCEC"].ToString(); } catch { temp = 0.ToString(); }
                    if (temp == "") { temp = "0"; }
                    result.sampleCEC = Convert.ToDouble(temp);

                    try { temp = record["sampleB"].ToString(); } catch { temp = 0.ToString(); }
                    if (temp == "") { temp = "0"; }
                    result.sampleB = Convert.ToDouble(temp);

                    try { temp = record["sampleMn"].ToString(); } catch { temp = 0.ToString(); }
                    if (temp == "") { temp = "0"; }
                    result.sampleMn = Convert.ToDouble(temp);

                    try { temp = record["sampleZ"].ToString(); } catch { temp = 0.ToString(); }
                    if (temp == "") { temp = "0"; }
                    result.sampleZ = Convert.ToDouble(temp);

                    try { temp = record["sampleS"].ToString(); } catch { temp = 0.ToString(); }
                    if (temp == "") { temp = "0"; }
                    result.sampleS = Convert.ToDouble(temp);

                    try { temp = record["sampleCu"].ToString(); } catch { temp = 0.ToString(); }
                    if (temp == "") { temp = "0"; }
                    result.sampleCu = Convert.ToDouble(temp);

                    try { temp = record["sampleFe"].ToString(); } catch { temp = 0.ToString(); }
                    if (temp == "") { temp = "0"; }
                    result.sampleFe = Convert.ToDouble(temp);

                    try { temp = record["sampleBph"].ToString(); } catch { temp = 0.ToString(); }
                    if (temp == "") { temp = "0"; }
                    result.sampleBph = Convert.ToDouble(temp);

                    // The notes keep whatever text is stored, and a null or missing column becomes
                    // empty.
                    try { temp = record["sampleNotes"].ToString(); } catch { temp = ""; }
                    result.sampleNotes = temp;

                    // Must stay after all the assignments, because each one sets the record dirty
                    // again.
                    result.IsDirty = false;
                    // Every call returns a separate instance, so records mapped from different
                    // rows never share state.
                    return result;
                }
                catch { throw; }
            }
        }
        /// <summary>
        /// Reader that maps each row with the Mapper above.
        /// </summary>
        public class Reader : SnapPlusReaderBase<SnapSoilSamples>
        {
            /// <summary>
            /// A fresh Mapper is created on each call. The Mapper holds no fields, so separate
            /// instances behave identically.
            /// </summary>
            protected override MapperBase<SnapSoilSamples> GetMapper()
            {
                return new Mapper();
            }

            /// <summary>
            /// This constructor leaves ConnectionString at whatever the base constructor sets.
            /// </summary>
            public Reader() : base() { }
            /// <summary>
            /// The connection string is assigned only after base() has run, so it replaces any
            /// value the base constructor set.
            /// </summary>
            public Reader(string connectionString) : base() { base.ConnectionString = connectionString; }
        }
    }
}
