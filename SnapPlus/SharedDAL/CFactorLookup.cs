/*
 * Stores one C-factor row, made of six text fields and a numeric CFactor, and builds these objects
 * from data records. The private Mapper reads each column by name into the public properties, uses
 * a default when a column is absent or empty, and clears IsDirty at the end. The public Reader
 * hands that Mapper to SnapPlusReaderBase, which runs the reading. Every property setter marks the
 * object dirty, so a new or edited object reports IsDirty true until something resets it.
 */
using BasicDAL.Abstract;
using SnapPlus.Abstract;
using SnapPlus.SharedDAL;
using System;

namespace SnapPlus.SharedDAL
{
    public class CFactorLookup : SnapPlusBase<CFactorLookup>
    {
        public CFactorLookup()
            : base()
        {

        }

        /// <summary>
        /// Starts true, so a newly constructed object counts as unsaved. Only a direct IsDirty
        /// assignment clears it, as Mapper.Map does last.
        /// </summary>
        private bool m_isDirty = true;
        private Guid m_ID = System.Guid.NewGuid();
        private string m_Crops = "";
        private string m_YieldGoal = "";
        private string m_Tillage = "";
        private string m_Manure = "";
        private string m_Slurry = "";
        private string m_Bedding = "";
        /// <summary>
        /// -9999 is the value when CFactor was never set or its column is missing from the record.
        /// A null column maps to 0 in Mapper.Map instead.
        /// </summary>
        private double m_CFactor = -9999;

        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }
        /// <summary>
        /// The setter round-trips the Guid through its string form and Guid.Parse, which gives back
        /// the same value, then marks the object dirty.
        /// </summary>
        public Guid ID { get { return m_ID; } set { string op = value.ToString(); m_ID = Guid.Parse(op); IsDirty = true; } }
        public string Crops { get { return m_Crops; } set { string newValue = value == null ? "" : value; m_Crops = newValue; IsDirty = true; } }
        public string YieldGoal { get { return m_YieldGoal; } set { string newValue = value == null ? "" : value; m_YieldGoal = newValue; IsDirty = true; } }
        public string Tillage { get { return m_Tillage; } set { string newValue = value == null ? "" : value; m_Tillage = newValue; IsDirty = true; } }
        public string Manure { get { return m_Manure; } set { string newValue = value == null ? "" : value; m_Manure = newValue; IsDirty = true; } }
        public string Slurry { get { return m_Slurry; } set { string newValue = value == null ? "" : value; m_Slurry = newValue; IsDirty = true; } }
        public string Bedding { get { return m_Bedding; } set { string newValue = value == null ? "" : value; m_Bedding = newValue; IsDirty = true; } }
        public double CFactor { get { return m_CFactor; } set { m_CFactor = value; IsDirty = true; } }

        public void Validate()
        {
            if (Crops == null) Crops = "";
            if (YieldGoal == null) YieldGoal = "";
            if (Tillage == null) Tillage = "";
            if (Manure == null) Manure = "";
            if (Slurry == null) Slurry = "";
            if (Bedding == null) Bedding = "";
        }

        /// <summary>
        /// Returns true only when the runtime types match exactly and every data property matches;
        /// IsDirty is not compared. CFactor is compared with double ==, so two NaN values are
        /// unequal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return ID == ((CFactorLookup)obj).ID &&
                   Crops == ((CFactorLookup)obj).Crops &&
                   YieldGoal == ((CFactorLookup)obj).YieldGoal &&
                   Tillage == ((CFactorLookup)obj).Tillage &&
                   Manure == ((CFactorLookup)obj).Manure &&
                   Slurry == ((CFactorLookup)obj).Slurry &&
                   Bedding == ((CFactorLookup)obj).Bedding &&
                   CFactor == ((CFactorLookup)obj).CFactor;
        }

        /// <summary>
        /// Hashes ID alone, which stays consistent with Equals because equal objects must share an
        /// ID. ID should not change while the object is a key in a hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        private class Mapper : MapperBase<CFactorLookup>
        {
            protected override CFactorLookup Map(System.Data.IDataRecord record)
            {
                try
                {
                    CFactorLookup t = new CFactorLookup();
                    string val = null;
                    Guid gref;

                    // If the ID column can't be read, a fresh random Guid is used. A null column
                    // gives "", which the length check below turns into Guid.Empty.
                    try { val = record["ID"].ToString(); }
                    catch { val = System.Guid.NewGuid().ToString(); }
                    if (val.Length < 36) val = System.Guid.Empty.ToString();
                    // Text of 36 or more characters that still fails to parse leaves the ID the
                    // constructor generated.
                    if (Guid.TryParse(val, out gref))
                    {
                        t.ID = gref;
                    }

                    try { val = record["Crops"].ToString(); }
                    catch { val = ""; }
                    t.Crops = val;

                    try { val = record["YieldGoal"].ToString(); }
                    catch { val = ""; }
                    t.YieldGoal = val;

                    try { val = record["Tillage"].ToString(); }
                    catch { val = ""; }
                    t.Tillage = val;

                    try { val = record["Manure"].ToString(); }
                    catch { val = ""; }
                    t.Manure = val;

                    try { val = record["Slurry"].ToString(); }
                    catch { val = ""; }
                    t.Slurry = val;

                    try { val = record["Bedding"].ToString(); }
                    catch { val = ""; }
                    t.Bedding = val;

                    try { val = record["CFactor"].ToString(); }
                    catch { val = "-9999"; }
                    if (val == "") val = "0";
                    t.CFactor = Convert.ToDouble(val);

                    // This must come after all property assignments, since each setter set IsDirty
                    // back to true.
                    t.IsDirty = false;
                    return t;
                }
                catch
                {
                    // pass this on up the chain
                    throw;
                }
            }
        }

        /// <summary>
        /// Public entry point for reading CFactorLookup rows. GetMapper gives SnapPlusReaderBase a
        /// new private Mapper on each call.
        /// </summary>
        public class Reader : SnapPlusReaderBase<CFactorLookup>
        {
            protected override MapperBase<CFactorLookup> GetMapper()
            {
                return new Mapper();
            }

            public Reader()
            {
            }
            public Reader(string connectionString)
            {
                ConnectionString = connectionString;
            }
        }
    }
}
