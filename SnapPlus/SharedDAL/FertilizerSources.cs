/*
 * Describes one fertilizer source: a name, a solid-or-liquid flag, two further flags, a liquid
 * density, and amounts for N, P2O5, K2O, S, Mg, Ca, B, Mn and Zn. The private Mapper converts a
 * data record column by column into a new object, using a fallback for each absent or empty value,
 * and then clears IsDirty. The public Reader supplies that Mapper to SnapPlusReaderBase. Property
 * setters mark the object dirty, Equals compares every data property, and GetHashCode uses only
 * ID.
 */
using BasicDAL.Abstract;
using SnapPlus.Abstract;
using SnapPlus.SharedDAL;
using System;

namespace SnapPlus.SharedDAL
{
    public class FertilizerSources : SnapPlusBase<FertilizerSources>
    {
        public FertilizerSources()
            : base()
        {

        }

        /// <summary>
        /// True from construction, so new objects read as unsaved. Setters never clear it; only a
        /// direct assignment does, such as the one at the end of Mapper.Map.
        /// </summary>
        private bool m_isDirty = true;
        private Guid m_ID = System.Guid.NewGuid();
        private string m_Name = "";
        /// <summary>
        /// New sources default to solid with a density of 1. The Mapper uses the same values when
        /// those columns are missing.
        /// </summary>
        private bool m_IsSolid = true;
        private bool m_Nitrification;
        private bool m_SlowRelease;
        private double m_LiquidDensity = 1;
        private double m_N;
        private double m_P2O5;
        private double m_K2O;
        private double m_S;
        private double m_Mg;
        private double m_Ca;
        private double m_B;
        private double m_Mn;
        private double m_Zn;

        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }
        public Guid ID { get { return m_ID; } set { string op = value.ToString(); m_ID = Guid.Parse(op); IsDirty = true; } }
        /// <summary>
        /// A null name is stored as "", so Name never returns null after going through this setter.
        /// </summary>
        public string Name { get { return m_Name; } set { string newValue = value == null ? "" : value; m_Name = newValue; IsDirty = true; } }
        public bool IsSolid { get { return m_IsSolid; } set { m_IsSolid = value; IsDirty = true; } }
        public bool Nitrification { get { return m_Nitrification; } set { m_Nitrification = value; IsDirty = true; } }
        public bool SlowRelease { get { return m_SlowRelease; } set { m_SlowRelease = value; IsDirty = true; } }
        public double LiquidDensity { get { return m_LiquidDensity; } set { m_LiquidDensity = value; IsDirty = true; } }
        public double N { get { return m_N; } set { m_N = value; IsDirty = true; } }
        public double P2O5 { get { return m_P2O5; } set { m_P2O5 = value; IsDirty = true; } }
        public double K2O { get { return m_K2O; } set { m_K2O = value; IsDirty = true; } }
        public double S { get { return m_S; } set { m_S = value; IsDirty = true; } }
        public double Mg { get { return m_Mg; } set { m_Mg = value; IsDirty = true; } }
        public double Ca { get { return m_Ca; } set { m_Ca = value; IsDirty = true; } }
        public double B { get { return m_B; } set { m_B = value; IsDirty = true; } }
        public double Mn { get { return m_Mn; } set { m_Mn = value; IsDirty = true; } }
        public double Zn { get { return m_Zn; } set { m_Zn = value; IsDirty = true; } }

        public void Validate()
        {
            if (Name == null) Name = "";
        }

        /// <summary>
        /// IsDirty is left out of the comparison, so a freshly read object equals an edited copy
        /// with the same values even though one is dirty. Double fields use ==, so NaN never
        /// matches.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return ID == ((FertilizerSources)obj).ID &&
                   Name == ((FertilizerSources)obj).Name &&
                   IsSolid == ((FertilizerSources)obj).IsSolid &&
                   Nitrification == ((FertilizerSources)obj).Nitrification &&
                   SlowRelease == ((FertilizerSources)obj).SlowRelease &&
                   LiquidDensity == ((FertilizerSources)obj).LiquidDensity &&
                   N == ((FertilizerSources)obj).N &&
                   P2O5 == ((FertilizerSources)obj).P2O5 &&
                   K2O == ((FertilizerSources)obj).K2O &&
                   S == ((FertilizerSources)obj).S &&
                   Mg == ((FertilizerSources)obj).Mg &&
                   Ca == ((FertilizerSources)obj).Ca &&
                   B == ((FertilizerSources)obj).B &&
                   Mn == ((FertilizerSources)obj).Mn &&
                   Zn == ((FertilizerSources)obj).Zn;
        }

        /// <summary>
        /// Only ID feeds the hash, so objects that Equals treats as equal always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        private class Mapper : MapperBase<FertilizerSources>
        {
            protected override FertilizerSources Map(System.Data.IDataRecord record)
            {
                try
                {
                    FertilizerSources t = new FertilizerSources();
                    string val = null;
                    Guid gref;

                    // If the ID column is absent, a new random Guid is used. A value shorter than
                    // 36 characters, including a null column's "" or a 32-digit Guid without
                    // dashes, becomes Guid.Empty. Longer text that won't parse keeps the
                    // constructor's Guid.
                    try { val = record["ID"].ToString(); }
                    catch { val = System.Guid.NewGuid().ToString(); }
                    if (val.Length < 36) val = System.Guid.Empty.ToString();
                    if (Guid.TryParse(val, out gref))
                    {
                        t.ID = gref;
                    }

                    try { val = record["Name"].ToString(); }
                    catch { val = ""; }
                    t.Name = val;

                    // A missing column falls back to true. Otherwise the text must be Boolean text
                    // such as "True" or "false", with case ignored. A null column's "" makes
                    // Convert.ToBoolean throw FormatException, which the outer catch rethrows.
                    try { val = record["IsSolid"].ToString(); }
                    catch { val = "true"; }
                    t.IsSolid = Convert.ToBoolean(val);

                    try { val = record["Nitrification"].ToString(); }
                    catch { val = "false"; }
                    t.Nitrification = Convert.ToBoolean(val);

                    try { val = record["SlowRelease"].ToString(); }
                    catch { val = "false"; }
                    t.SlowRelease = Convert.ToBoolean(val);

                    // There are two different fallbacks here. An absent column gives 1, and a null
                    // column gives 0, because DBNull.ToString() is "" and the next line maps "" to
                    // "0".
                    try { val = record["LiquidDensity"].ToString(); }
                    catch { val = "1"; }
                    if (val == "") val = "0";
                    t.LiquidDensity = Convert.ToDouble(val);

                    try { val = record["N"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    t.N = Convert.ToDouble(val);

                    try { val = record["P2O5"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    t.P2O5 = Convert.ToDouble(val);

                    try { val = record["K2O"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    t.K2O = Convert.ToDouble(val);

                    try { val = record["S"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    t.S = Convert.ToDouble(val);

                    try { val = record["Mg"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    t.Mg = Convert.ToDouble(val);

                    try { val = record["Ca"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    t.Ca = Convert.ToDouble(val);

                    try { val = record["B"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    t.B = Convert.ToDouble(val);

                    try { val = record["Mn"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    t.Mn = Convert.ToDouble(val);

                    try { val = record["Zn"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    t.Zn = Convert.ToDouble(val);

                    // This comes last because every setter above marked the object dirty, so a
                    // mapped object starts clean.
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
        /// Callers construct this to read FertilizerSources rows. The string overload stores the
        /// connection string in the inherited ConnectionString before any read.
        /// </summary>
        public class Reader : SnapPlusReaderBase<FertilizerSources>
        {
            protected override MapperBase<FertilizerSources> GetMapper()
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
