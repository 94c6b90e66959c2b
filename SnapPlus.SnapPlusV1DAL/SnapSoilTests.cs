/*
 * Holds one soil test row as a change-tracked object and loads such rows from a data record. Every
 * property setter stores its value, turning null strings into empty ones, and sets IsDirty, which
 * starts true for a new object. The private Mapper reads each named column of an IDataRecord as
 * text, puts in empty text, zero or the default date for missing or NULL columns, and assigns the
 * results through the setters. It then clears IsDirty so that a freshly loaded row counts as
 * unchanged. The nested Reader supplies that Mapper through GetMapper, and Equals and GetHashCode
 * cover every data property except IsDirty.
 */
using System;
using System.Data;

namespace SnapPlus.SnapPlusV1DAL
{
    #region SnapSoilTests
    public partial class SnapSoilTests : SnapPlusBase<SnapSoilTests>
    {

        #region Fields
        /// <summary>
        /// Starts true so a newly constructed record counts as changed; in this class only the
        /// Mapper sets it back to false, after it has loaded a row.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// String fields start empty rather than null, which matches what the setters store when
        /// given null, so these fields are never null.
        /// </summary>
        private string m_clientID = "";
        private string m_farmID = "";
        private string m_fieldID = "";
        private string m_testID = "";
        /// <summary>
        /// Has no initializer, so until it is set it holds DateTime's default value, the same value
        /// the Mapper stores for a missing or empty testDate column.
        /// </summary>
        private DateTime m_testDate;
        private string m_testLabID = "";
        private string m_testLabSampleID = "";
        /// <summary>
        /// Numeric fields start at 0, which is also what the Mapper stores for a missing or NULL
        /// column, so a loaded zero cannot be told apart from an absent value.
        /// </summary>
        private double m_testSampleDensity;
        private double m_testPlowDepth;
        private double m_testTargetpH;
        private double m_testLime1;
        private double m_testLime2;
        private double m_testAvepH;
        private double m_testAveOM;
        private double m_testAveP;
        private double m_testAveP_Raw;
        private double m_testAveK;
        private double m_testAveCa;
        private double m_testAveMg;
        private double m_testAveCEC;
        private double m_testAveB;
        private double m_testAveMn;
        private double m_testAveZ;
        private double m_testAveS;
        private double m_testAveCu;
        private double m_testAveFe;
        private double m_testAveBpH;
        private string m_testNotes = "";
        #endregion

        #region Instance Constructors
        /// <summary>
        /// Leaves every string empty, every number 0, the date at its default and IsDirty true.
        /// </summary>
        public SnapSoilTests()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Setting this flag changes nothing else. Every other setter sets it to true on each
        /// assignment, even when the new value equals the old one.
        /// </summary>
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }
        /// <summary>
        /// A null value is stored as an empty string, so the string properties never return null;
        /// Equals and GetHashCode rely on that when they compare and hash them.
        /// </summary>
        public string clientID
        {
            get { return m_clientID; }
            set
            {
                if (value == null) value = "";
                m_clientID = value;
                IsDirty = true;
            }
        }
        public string farmID
        {
            get { return m_farmID; }
            set
            {
                if (value == null) value = "";
                m_farmID = value;
                IsDirty = true;
            }
        }
        public string fieldID
        {
            get { return m_fieldID; }
            set
            {
                if (value == null) value = "";
                m_fieldID = value;
                IsDirty = true;
            }
        }
        public string testID
        {
            get { return m_testID; }
            set
            {
                if (value == null) value = "";
                m_testID = value;
                IsDirty = true;
            }
        }
        /// <summary>
        /// DateTime is a value type, so unlike the string setters there is no null case to handle
        /// here.
        /// </summary>
        public DateTime testDate
        {
            get { return m_testDate; }
            set
            {
                m_testDate = value;
                IsDirty = true;
            }
        }
        public string testLabID
        {
            get { return m_testLabID; }
            set
            {
                if (value == null) value = "";
                m_testLabID = value;
                IsDirty = true;
            }
        }
        public string testLabSampleID
        {
            get { return m_testLabSampleID; }
            set
            {
                if (value == null) value = "";
                m_testLabSampleID = value;
                IsDirty = true;
            }
        }
        /// <summary>
        /// The double setters store any value, including NaN, negative numbers and infinities, with
        /// no range check.
        /// </summary>
        public double testSampleDensity
        {
            get { return m_testSampleDensity; }
            set
            {
                m_testSampleDensity = value;
                IsDirty = true;
            }
        }
        public double testPlowDepth
        {
            get { return m_testPlowDepth; }
            set
            {
                m_testPlowDepth = value;
                IsDirty = true;
            }
        }
        public double testTargetpH
        {
            get { return m_testTargetpH; }
            set
            {
                m_testTargetpH = value;
                IsDirty = true;
            }
        }
        public double testLime1
        {
            get { return m_testLime1; }
            set
            {
                m_testLime1 = value;
                IsDirty = true;
            }
        }
        public double testLime2
        {
            get { return m_testLime2; }
            set
            {
                m_testLime2 = value;
                IsDirty = true;
            }
        }
        public double testAvepH
        {
            get { return m_testAvepH; }
            set
            {
                m_testAvepH = value;
                IsDirty = true;
            }
        }
        public double testAveOM
        {
            get { return m_testAveOM; }
            set
            {
                m_testAveOM = value;
                IsDirty = true;
            }
        }
        public double testAveP
        {
            get { return m_testAveP; }
            set
            {
                m_testAveP = value;
                IsDirty = true;
            }
        }
        public double testAveP_Raw
        {
            get { return m_testAveP_Raw; }
            set
            {
                m_testAveP_Raw = value;
                IsDirty = true;
            }
        }
        public double testAveK
        {
            get { return m_testAveK; }
            set
            {
                m_testAveK = value;
                IsDirty = true;
            }
        }
        public double testAveCa
        {
            get { return m_testAveCa; }
            set
            {
                m_testAveCa = value;
                IsDirty = true;
            }
        }
        public double testAveMg
        {
            get { return m_testAveMg; }
            set
            {
                m_testAveMg = value;
                IsDirty = true;
            }
        }
        public double testAveCEC
        {
            get { return m_testAveCEC; }
            set
            {
                m_testAveCEC = value;
                IsDirty = true;
            }
        }
        public double testAveB
        {
            get { return m_testAveB; }
            set
            {
                m_testAveB = value;
                IsDirty = true;
            }
        }
        public double testAveMn
        {
            get { return m_testAveMn; }
            set
            {
                m_testAveMn = value;
                IsDirty = true;
            }
        }
        public double testAveZ
        {
            get { return m_testAveZ; }
            set
            {
                m_testAveZ = value;
                IsDirty = true;
            }
        }
        public double testAveS
        {
            get { return m_testAveS; }
            set
            {
                m_testAveS = value;
                IsDirty = true;
            }
        }
        public double testAveCu
        {
            get { return m_testAveCu; }
            set
            {
                m_testAveCu = value;
                IsDirty = true;
            }
        }
        public double testAveFe
        {
            get { return m_testAveFe; }
            set
            {
                m_testAveFe = value;
                IsDirty = true;
            }
        }
        public double testAveBpH
        {
            get { return m_testAveBpH; }
            set
            {
                m_testAveBpH = value;
                IsDirty = true;
            }
        }
        public string testNotes
        {
            get { return m_testNotes; }
            set
            {
                if (value == null) value = "";
                m_testNotes = value;
                IsDirty = true;
            }
        }
        #endregion

        #region Methods
        public void Validate()
        {
            if (clientID == null) { clientID = ""; }
            if (farmID == null) { farmID = ""; }
            if (fieldID == null) { fieldID = ""; }
            if (testID == null) { testID = ""; }
            if (testLabID == null) { testLabID = ""; }
            if (testLabSampleID == null) { testLabSampleID = ""; }
            if (testNotes == null) { testNotes = ""; }
        }

        /// <summary>
        /// Turns one data row into a SnapSoilTests. In this file the nested Reader is the only code
        /// that creates it, which is possible because both are nested in the same class.
        /// </summary>
        private class Mapper : global::BasicDAL.Abstract.MapperBase<SnapSoilTests>
        {
            #region Map Methods
            /// <summary>
            /// Each column goes through the same steps. The column is read by name and its text
            /// taken. A default is used when the read throws. For non-string columns, empty text is
            /// replaced with a default that parses. The result is then assigned through the
            /// property setter.
            /// </summary>
            protected override SnapSoilTests Map(IDataRecord record)
            {
                try
                {
                    SnapSoilTests item = new SnapSoilTests();
                    // Reused for every column. Each block overwrites it before reading it, so no
                    // text carries over from one column to the next.
                    string value = null;
                    #region Map Method
                    // Reading a column the record does not have throws, and the catch turns that
                    // into an empty string. A NULL column yields DBNull, whose text is already
                    // empty, so both cases give clientID "".
                    try { value = record["clientID"].ToString(); }
                    catch { value = ""; }
                    item.clientID = value;

                    try { value = record["farmID"].ToString(); }
                    catch { value = ""; }
                    item.farmID = value;

                    try { value = record["fieldID"].ToString(); }
                    catch { value = ""; }
                    item.fieldID = value;

                    try { value = record["testID"].ToString(); }
                    catch { value = ""; }
                    item.testID = value;

                    // A missing column falls back to the text of DateTime's default value and is
                    // parsed back, so the field gets that default. A NULL testDate column gives an
                    // empty string, which is replaced by the same default text, as the numeric
                    // columns do with "0".
                    try { value = record["testDate"].ToString(); }
                    catch { value = new DateTime().ToString(); }
                    if (value == "") value = new DateTime().ToString();
                    // Convert.ToDateTime parses with the current culture, so the default-date text
                    // made by DateTime.ToString on the same thread parses back. Non-empty text
                    // that is not a date throws and leaves the method.
                    item.testDate = Convert.ToDateTime(value);

                    try { value = record["testLabID"].ToString(); }
                    catch { value = ""; }
                    item.testLabID = value;

                    try { value = record["testLabSampleID"].ToString(); }
                    catch { value = ""; }
                    item.testLabSampleID = value;

                    try { value = record["testSampleDensity"].ToString(); }
                    catch { value = (0.0).ToString(); }
                    if (value == "") value = "0";
                    item.testSampleDensity = Convert.ToDouble(value);

                    try { value = record["testPlowDepth"].ToString(); }
                    catch { value = (0.0).ToString(); }
                    if (value == "") value = "0";
                    item.testPlowDepth = Convert.ToDouble(value);

                    try { value = record["testTargetpH"].ToString(); }
                    catch { value = (0.0).ToString(); }
                    if (value == "") value = "0";
                    item.testTargetpH = Convert.ToDouble(value);

                    try { value = record["testLime1"].ToString(); }
                    catch { value = (0.0).ToString(); }
                    if (value == "") value = "0";
                    item.testLime1 = Convert.ToDouble(value);

                    try { value = record["testLime2"].ToString(); }
                    catch { value = (0.0).ToString(); }
                    if (value == "") value = "0";
                    item.testLime2 = Convert.ToDouble(value);

                    try { value = record["testAvepH"].ToString(); }
                    catch { value = (0.0).ToString(); }
                    if (value == "") value = "0";
                    item.testAvepH = Convert.ToDouble(value);

                    try { value = record["testAveOM"].ToString(); }
                    catch { value = (0.0).ToString(); }
                    if (value == "") value = "0";
                    item.testAveOM = Convert.ToDouble(value);

                    try { value = record["testAveP"].ToString(); }
                    catch { value = (0.0).ToString(); }
                    if (value == "") value = "0";
                    item.testAveP = Convert.ToDouble(value);

                    try { value = record["testAveP_Raw"].ToString(); }
                    catch { value = (0.0).ToString(); }
                    if (value == "") value = "0";
                    item.testAveP_Raw = Convert.ToDouble(value);

                    try { value = record["testAveK"].ToString(); }
                    catch { value = (0.0).ToString(); }
                    if (value == "") value = "0";
                    item.testAveK = Convert.ToDouble(value);

                    try { value = record["testAveCa"].ToString(); }
                    catch { value = (0.0).ToString(); }
                    if (value == "") value = "0";
                    item.testAveCa = Convert.ToDouble(value);

                    try { value = record["testAveMg"].ToString(); }
                    catch { value = (0.0).ToString(); }
                    if (value == "") value = "0";
                    item.testAveMg = Convert.ToDouble(value);

                    try { value = record["testAveCEC"].ToString(); }
                    catch { value = (0.0).ToString(); }
                    if (value == "") value = "0";
                    item.testAveCEC = Convert.ToDouble(value);

                    try { value = record["testAveB"].ToString(); }
                    catch { value = (0.0).ToString(); }
                    if (value == "") value = "0";
                    item.testAveB = Convert.ToDouble(value);

                    try { value = record["testAveMn"].ToString(); }
                    catch { value = (0.0).ToString(); }
                    if (value == "") value = "0";
                    item.testAveMn = Convert.ToDouble(value);

                    try { value = record["testAveZ"].ToString(); }
                    catch { value = (0.0).ToString(); }
                    if (value == "") value = "0";
                    item.testAveZ = Convert.ToDouble(value);

                    try { value = record["testAveS"].ToString(); }
                    catch { value = (0.0).ToString(); }
                    if (value == "") value = "0";
                    item.testAveS = Convert.ToDouble(value);

                    try { value = record["testAveCu"].ToString(); }
                    catch { value = (0.0).ToString(); }
                    if (value == "") value = "0";
                    item.testAveCu = Convert.ToDouble(value);

                    try { value = record["testAveFe"].ToString(); }
                    catch { value = (0.0).ToString(); }
                    if (value == "") value = "0";
                    item.testAveFe = Convert.ToDouble(value);

                    try { value = record["testAveBpH"].ToString(); }
                    catch { value = (0.0).ToString(); }
                    if (value == "") value = "0";
                    item.testAveBpH = Convert.ToDouble(value);

                    // Notes follow the same rule as the other text columns: missing and NULL both
                    // give "".
                    try { value = record["testNotes"].ToString(); }
                    catch { value = ""; }
                    item.testNotes = value;

                    #endregion
                    // Every setter above set IsDirty, so it is cleared last. Moving this line
                    // earlier would leave freshly loaded records marked as changed.
                    item.IsDirty = false;
                    return item;
                }
                catch
                {
                    // Rethrows the same exception with its stack trace intact, so a failed date or
                    // number conversion reaches whoever called Map.
                    throw;
                }
            }
            #endregion
        }
        #endregion

        #region Object Overrides

        /// <summary>
        /// Two records are equal only when their runtime types match exactly and every data
        /// property matches. IsDirty is not compared, so a freshly loaded row and a modified copy
        /// holding the same values are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            // Strings compare by content and doubles by ==, so a NaN in any numeric property makes
            // a record unequal even to itself, while 0.0 and -0.0 count as equal.
            return
                this.clientID == ((SnapSoilTests)obj).clientID &&
                this.farmID == ((SnapSoilTests)obj).farmID &&
                this.fieldID == ((SnapSoilTests)obj).fieldID &&
                this.testID == ((SnapSoilTests)obj).testID &&
                this.testDate == ((SnapSoilTests)obj).testDate &&
                this.testLabID == ((SnapSoilTests)obj).testLabID &&
                this.testLabSampleID == ((SnapSoilTests)obj).testLabSampleID &&
                this.testSampleDensity == ((SnapSoilTests)obj).testSampleDensity &&
                this.testPlowDepth == ((SnapSoilTests)obj).testPlowDepth &&
                this.testTargetpH == ((SnapSoilTests)obj).testTargetpH &&
                this.testLime1 == ((SnapSoilTests)obj).testLime1 &&
                this.testLime2 == ((SnapSoilTests)obj).testLime2 &&
                this.testAvepH == ((SnapSoilTests)obj).testAvepH &&
                this.testAveOM == ((SnapSoilTests)obj).testAveOM &&
                this.testAveP == ((SnapSoilTests)obj).testAveP &&
                this.testAveP_Raw == ((SnapSoilTests)obj).testAveP_Raw &&
                this.testAveK == ((SnapSoilTests)obj).testAveK &&
                this.testAveCa == ((SnapSoilTests)obj).testAveCa &&
                this.testAveMg == ((SnapSoilTests)obj).testAveMg &&
                this.testAveCEC == ((SnapSoilTests)obj).testAveCEC &&
                this.testAveB == ((SnapSoilTests)obj).testAveB &&
                this.testAveMn == ((SnapSoilTests)obj).testAveMn &&
                this.testAveZ == ((SnapSoilTests)obj).testAveZ &&
                this.testAveS == ((SnapSoilTests)obj).testAveS &&
                this.testAveCu == ((SnapSoilTests)obj).testAveCu &&
                this.testAveFe == ((SnapSoilTests)obj).testAveFe &&
                this.testAveBpH == ((SnapSoilTests)obj).testAveBpH &&
                this.testNotes == ((SnapSoilTests)obj).testNotes;
        }
        /// <summary>
        /// Combines the hash of every data property with XOR, starting from 0, which leaves the
        /// first hash unchanged. Records that are equal under Equals give equal hashes. Because the
        /// hash follows mutable properties, a record must not be changed while it is a key in a
        /// hash-based collection.
        /// </summary>
        public override int GetHashCode()
        {
            // With XOR, equal hashes cancel. If farmID and fieldID hold the same text, their two
            // hashes XOR to 0 and drop out of the result. The string properties are never null, so
            // none of these calls meets a null reference.
            return 0 ^
                this.clientID.GetHashCode() ^
                this.farmID.GetHashCode() ^
                this.fieldID.GetHashCode() ^
                this.testID.GetHashCode() ^
                this.testDate.GetHashCode() ^
                this.testLabID.GetHashCode() ^
                this.testLabSampleID.GetHashCode() ^
                this.testSampleDensity.GetHashCode() ^
                this.testPlowDepth.GetHashCode() ^
                this.testTargetpH.GetHashCode() ^
                this.testLime1.GetHashCode() ^
                this.testLime2.GetHashCode() ^
                this.testAvepH.GetHashCode() ^
                this.testAveOM.GetHashCode() ^
                this.testAveP.GetHashCode() ^
                this.testAveP_Raw.GetHashCode() ^
                this.testAveK.GetHashCode() ^
                this.testAveCa.GetHashCode() ^
                this.testAveMg.GetHashCode() ^
                this.testAveCEC.GetHashCode() ^
                this.testAveB.GetHashCode() ^
                this.testAveMn.GetHashCode() ^
                this.testAveZ.GetHashCode() ^
                this.testAveS.GetHashCode() ^
                this.testAveCu.GetHashCode() ^
                this.testAveFe.GetHashCode() ^
                this.testAveBpH.GetHashCode() ^
                this.testNotes.GetHashCode();
        }
        #endregion
    }
    #endregion


    #region Reader

    public partial class SnapSoilTests
    {
        /// <summary>
        /// Pairs the base reader with this class's row mapping. Because it is nested in
        /// SnapSoilTests, it can create the private Mapper that the base class obtains through
        /// GetMapper.
        /// </summary>
        public class Reader : SnapPlusReaderBase<SnapSoilTests>
        {
            protected override global::BasicDAL.Abstract.MapperBase<SnapSoilTests> GetMapper()
            {
                // Creates a new Mapper on each call rather than keeping one instance.
                return new SnapSoilTests.Mapper();
            }
            public Reader() { }
            /// <summary>
            /// Stores the given text in the inherited ConnectionString property. The parameterless
            /// constructor leaves that property as the base class sets it.
            /// </summary>
            public Reader(string connectionString)
            {
                ConnectionString = connectionString;
            }
        }
    }
    #endregion

}
