/*
 * Holds one manure nutrient reference row in memory and builds such rows from database records.
 * The nested Reader gives SnapPlusReaderBase a Mapper. Mapper's Map method reads every column of
 * an IDataRecord by name and converts it through its text form. It substitutes a default when a
 * column is missing or NULL. Every property setter sets IsDirty, so Map clears the flag only after
 * its last assignment: a freshly loaded row is clean, while a row built in code starts and stays
 * dirty. Equals compares every property except IsDirty, and GetHashCode uses ID alone.
 */
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Data.SQLite;
using BasicDAL.Abstract;
using BasicDAL;
using SnapPlus.Abstract;
using DejaDAL;
using Dapper;

namespace SnapPlus.LookupDAL
{
    /// <summary>
    /// One reference row of manure nutrient data. Each nutrient, N, P2O5, K2O and S, has a total
    /// plus three Frac/Avail pairs for incorporated and three for unincorporated application. Every
    /// setter marks the row dirty so that unsaved edits can be detected.
    /// </summary>
    public class MiscData_ManureNutrient : SnapPlusBase<MiscData_ManureNutrient>
    {
        /// <summary>
        /// Field initializers run before this empty body. A new row therefore starts with a fresh
        /// random ID, IsDirty set to true, empty text fields, IsSolid false and every number at
        /// 0.0. A row built by hand and then filled through its properties stays dirty the whole
        /// time.
        /// </summary>
        public MiscData_ManureNutrient() { }

        /// <summary>
        /// Map is the only place that builds a row from the database and then clears IsDirty.
        /// </summary>
        private class Mapper : MapperBase<MiscData_ManureNutrient>
        {
            /// <summary>
            /// Builds one row from a data record. Every column is read on its own and falls back to
            /// a default if the read throws, so a query that leaves out columns still maps. Text
            /// columns default to "", IsSolid defaults to false, and numeric columns default to 0.
            /// </summary>
            protected override MiscData_ManureNutrient Map(IDataRecord record)
            {
                // The outer catch only rethrows the same exception. A FormatException from any
                // Convert call below therefore leaves Map and no row is returned. The per-column
                // catches guard only the indexer and ToString, not the conversions that follow
                // them.
                try
                {
                    // The instance comes from the public constructor, so every field already holds
                    // its initializer value before any column is read. A field whose assignment
                    // never runs, as with ID when parsing fails, keeps that value.
                    var instance = new MiscData_ManureNutrient();

                    // The same str variable is reused for every column. Each column's try block
                    // overwrites it before it is read, so a value can never carry over from the
                    // previous column.
                    string str = null;
                    // guid serves only as scratch space and as the out target of TryParse. Its
                    // content before TryParse does not matter, because TryParse always writes it.
                    Guid guid;

                    // If reading the ID column throws, for example because the column is missing
                    // from the result set, the row gets a brand-new random ID instead of failing
                    // the whole load.
                    try
                    { str = record["ID"].ToString(); }
                    catch { guid = Guid.NewGuid(); str = guid.ToString(); }
                    // Any ID text shorter than 36 characters becomes Guid.Empty. That covers a
                    // database NULL, which comes back as DBNull and turns into "" through
                    // ToString(). It also covers the compact 32-digit form, which would otherwise
                    // parse. So every such row ends up sharing the all-zero ID.
                    if (str.Length < 36)
                    {
                        // The replacement text is the standard 36-character hyphenated form that
                        // Guid.ToString() produces, so the TryParse below is certain to succeed on
                        // it.
                        guid = Guid.Empty;
                        str = guid.ToString();
                    }
                    
                    // When TryParse fails, ID is not assigned, and the instance keeps the random
                    // Guid from its field initializer. Such a row therefore gets a different ID
                    // every time it is loaded.
                    if (Guid.TryParse(str, out guid))
                        instance.ID = guid;

                    // Text columns follow one pattern. A missing column ends up as "", and so does
                    // an indexer that returns null, because the ToString call then throws. A
                    // database NULL also gives "" through DBNull.ToString(). After mapping, an
                    // absent column and a NULL value cannot be told apart.
                    try
                    { str = record["ManureGroup"].ToString(); }
                    catch { str = ""; }
                    // This assignment, like each one below, goes through the public setter and
                    // sets IsDirty to true. The flag is cleared once at the end rather than after
                    // each column.
                    instance.ManureGroup = str;

                    // ManureType is read exactly like ManureGroup. The text is stored as it comes,
                    // with no trimming or case change, so Equals later sees surrounding spaces and
                    // letter case.
                    try
                    { str = record["ManureType"].ToString(); }
                    catch { str = ""; }
                    instance.ManureType = str;

                    // Form is free text as well. Map does not check it against IsSolid or against
                    // any list of allowed values.
                    try
                    { str = record["Form"].ToString(); }
                    catch { str = ""; }
                    instance.Form = str;

                    // Convert.ToBoolean on a string accepts only the text "True" or "False",
                    // ignoring case and surrounding white space. Any other text throws, and that
                    // exception leaves Map.
                    try
                    { str = record["IsSolid"].ToString(); }
                    catch { str = Convert.ToString(false); }
                    // A NULL IsSolid comes through as "", which would make Convert.ToBoolean
                    // throw, so it is swapped for the text of false first. A missing column takes
                    // the catch path to the same text.
                    if (str.Equals("")) str = Convert.ToString(false);
                    // Example: the stored text "true" converts to true and "False" converts to
                    // false. The empty case never reaches this line because of the check above.
                    instance.IsSolid = Convert.ToBoolean(str);

                    // Units is kept as text. No numeric value below is scaled or converted
                    // according to it.
                    try
                    { str = record["Units"].ToString(); }
                    catch { str = ""; }
                    instance.Units = str;

                    try
                    { str = record["pctDryMatter"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    // DBNull.ToString() returns an empty string, so this line is what turns a NULL
                    // dry-matter value into 0.0.
                    if (str.Equals("")) str = "0";
                    instance.pctDryMatter = Convert.ToDouble(str);

                    try
                    { str = record["r2DryMatterCorrection"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    // r2DryMatterCorrection is copied as it is. Map does not apply it to
                    // pctDryMatter or to any nutrient value.
                    instance.r2DryMatterCorrection = Convert.ToDouble(str);

                    try
                    { str = record["N_Total"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    // N_Total is read like the other numbers. Nothing here checks it against the
                    // Frac and Avail values that follow, so a total of 0 with nonzero pair values
                    // maps without complaint.
                    instance.N_Total = Convert.ToDouble(str);

                    // The Frac and Avail pairs are numbered 1 to 3, and each pair is read on its
                    // own. A missing column zeroes only that one value, not the whole set for the
                    // nutrient.
                    try
                    { str = record["N_IncorpFrac1"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    // The Frac column of a pair is assigned before its Avail column. The order
                    // does not matter, because each read is independent and no value is derived
                    // from another.
                    instance.N_IncorpFrac1 = Convert.ToDouble(str);

                    try
                    { str = record["N_IncorpAvail1"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.N_IncorpAvail1 = Convert.ToDouble(str);

                    try
                    { str = record["N_IncorpFrac2"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.N_IncorpFrac2 = Convert.ToDouble(str);

                    try
                    { str = record["N_IncorpAvail2"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.N_IncorpAvail2 = Convert.ToDouble(str);

                    try
                    { str = record["N_IncorpFrac3"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.N_IncorpFrac3 = Convert.ToDouble(str);

                    try
                    { str = record["N_IncorpAvail3"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.N_IncorpAvail3 = Convert.ToDouble(str);

                    // The unincorporated set repeats the three incorporated pairs with its own
                    // columns. A row may carry values in one set and zeros in the other.
                    try
                    { str = record["N_UnincorpFrac1"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.N_UnincorpFrac1 = Convert.ToDouble(str);

                    try
                    { str = record["N_UnincorpAvail1"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.N_UnincorpAvail1 = Convert.ToDouble(str);

                    try
                    { str = record["N_UnincorpFrac2"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.N_UnincorpFrac2 = Convert.ToDouble(str);

                    try
                    { str = record["N_UnincorpAvail2"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.N_UnincorpAvail2 = Convert.ToDouble(str);

                    try
                    { str = record["N_UnincorpFrac3"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.N_UnincorpFrac3 = Convert.ToDouble(str);

                    try
                    { str = record["N_UnincorpAvail3"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.N_UnincorpAvail3 = Convert.ToDouble(str);

                    // The P2O5 block mirrors the N block, except that P2O5_PctSoluble is read
                    // between the total and the first pair.
                    try
                    { str = record["P2O5_Total"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.P2O5_Total = Convert.ToDouble(str);

                    // P2O5_PctSoluble has no counterpart under N, K2O or S. It is mapped like the
                    // other numeric columns and defaults to 0 when absent or NULL.
                    try
                    { str = record["P2O5_PctSoluble"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.P2O5_PctSoluble = Convert.ToDouble(str);

                    try
                    { str = record["P2O5_IncorpFrac1"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    // P2O5 pairs are read in the same Frac-then-Avail order as N. A missing P2O5
                    // column does not affect the N values already assigned.
                    instance.P2O5_IncorpFrac1 = Convert.ToDouble(str);

                    try
                    { str = record["P2O5_IncorpAvail1"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.P2O5_IncorpAvail1 = Convert.ToDouble(str);

                    try
                    { str = record["P2O5_IncorpFrac2"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.P2O5_IncorpFrac2 = Convert.ToDouble(str);

                    try
                    { str = record["P2O5_IncorpAvail2"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.P2O5_IncorpAvail2 = Convert.ToDouble(str);

                    try
                    { str = record["P2O5_IncorpFrac3"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.P2O5_IncorpFrac3 = Convert.ToDouble(str);

                    try
                    { str = record["P2O5_IncorpAvail3"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.P2O5_IncorpAvail3 = Convert.ToDouble(str);

                    try
                    { str = record["P2O5_UnincorpFrac1"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.P2O5_UnincorpFrac1 = Convert.ToDouble(str);

                    try
                    { str = record["P2O5_UnincorpAvail1"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.P2O5_UnincorpAvail1 = Convert.ToDouble(str);

                    try
                    { str = record["P2O5_UnincorpFrac2"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.P2O5_UnincorpFrac2 = Convert.ToDouble(str);

                    try
                    { str = record["P2O5_UnincorpAvail2"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.P2O5_UnincorpAvail2 = Convert.ToDouble(str);

                    try
                    { str = record["P2O5_UnincorpFrac3"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.P2O5_UnincorpFrac3 = Convert.ToDouble(str);

                    try
                    { str = record["P2O5_UnincorpAvail3"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.P2O5_UnincorpAvail3 = Convert.ToDouble(str);

                    // K2O follows the same layout as N: a total, then three incorporated pairs,
                    // then three unincorporated pairs.
                    try
                    { str = record["K2O_Total"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.K2O_Total = Convert.ToDouble(str);

                    try
                    { str = record["K2O_IncorpFrac1"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    // Example: a record where K2O_IncorpFrac1 holds the text "0.75" and
                    // K2O_IncorpAvail1 is NULL maps to 0.75 and 0.0, under a culture that uses a
                    // dot as the decimal separator.
                    instance.K2O_IncorpFrac1 = Convert.ToDouble(str);

                    try
                    { str = record["K2O_IncorpAvail1"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.K2O_IncorpAvail1 = Convert.ToDouble(str);

                    try
                    { str = record["K2O_IncorpFrac2"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.K2O_IncorpFrac2 = Convert.ToDouble(str);

                    try
                    { str = record["K2O_IncorpAvail2"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.K2O_IncorpAvail2 = Convert.ToDouble(str);

                    try
                    { str = record["K2O_IncorpFrac3"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.K2O_IncorpFrac3 = Convert.ToDouble(str);

                    try
                    { str = record["K2O_IncorpAvail3"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.K2O_IncorpAvail3 = Convert.ToDouble(str);

                    try
                    { str = record["K2O_UnincorpFrac1"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.K2O_UnincorpFrac1 = Convert.ToDouble(str);

                    try
                    { str = record["K2O_UnincorpAvail1"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.K2O_UnincorpAvail1 = Convert.ToDouble(str);

                    try
                    { str = record["K2O_UnincorpFrac2"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.K2O_UnincorpFrac2 = Convert.ToDouble(str);

                    try
                    { str = record["K2O_UnincorpAvail2"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.K2O_UnincorpAvail2 = Convert.ToDouble(str);

                    try
                    { str = record["K2O_UnincorpFrac3"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.K2O_UnincorpFrac3 = Convert.ToDouble(str);

                    try
                    { str = record["K2O_UnincorpAvail3"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.K2O_UnincorpAvail3 = Convert.ToDouble(str);

                    // S is the last nutrient read, in the same layout as N and K2O. After it,
                    // every text, flag and numeric property of the row has been assigned exactly
                    // once.
                    try
                    { str = record["S_Total"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.S_Total = Convert.ToDouble(str);

                    try
                    { str = record["S_IncorpFrac1"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    // Example: a record with S_Total 4 and no S pair columns maps to S_Total 4.0
                    // and twelve zeros for the S pairs, since each missing column takes its own
                    // catch path.
                    instance.S_IncorpFrac1 = Convert.ToDouble(str);

                    try
                    { str = record["S_IncorpAvail1"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.S_IncorpAvail1 = Convert.ToDouble(str);

                    try
                    { str = record["S_IncorpFrac2"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.S_IncorpFrac2 = Convert.ToDouble(str);

                    try
                    { str = record["S_IncorpAvail2"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.S_IncorpAvail2 = Convert.ToDouble(str);

                    try
                    { str = record["S_IncorpFrac3"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.S_IncorpFrac3 = Convert.ToDouble(str);

                    try
                    { str = record["S_IncorpAvail3"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.S_IncorpAvail3 = Convert.ToDouble(str);

                    try
                    { str = record["S_UnincorpFrac1"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.S_UnincorpFrac1 = Convert.ToDouble(str);

                    try
                    { str = record["S_UnincorpAvail1"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.S_UnincorpAvail1 = Convert.ToDouble(str);

                    try
                    { str = record["S_UnincorpFrac2"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.S_UnincorpFrac2 = Convert.ToDouble(str);

                    try
                    { str = record["S_UnincorpAvail2"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.S_UnincorpAvail2 = Convert.ToDouble(str);

                    try
                    { str = record["S_UnincorpFrac3"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.S_UnincorpFrac3 = Convert.ToDouble(str);

                    try
                    { str = record["S_UnincorpAvail3"].ToString(); }
                    catch { str = Convert.ToString(0.0); }
                    if (str.Equals("")) str = "0";
                    instance.S_UnincorpAvail3 = Convert.ToDouble(str);

                    // This must stay after every property assignment above. Each setter sets
                    // IsDirty to true, so clearing it any earlier would leave a freshly loaded row
                    // marked as changed.
                    instance.IsDirty = false;

                    // The row is returned clean. A caller that assigns any property afterwards,
                    // even to the same value, turns IsDirty back on.
                    return instance;
                }
                catch { throw; }
            }
        }

        /// <summary>
        /// Reader supplies the row mapper to the shared reader base class. When no connection
        /// string is passed, the base class decides which connection is used.
        /// </summary>
        public class Reader : SnapPlusReaderBase<MiscData_ManureNutrient>
        {
            /// <summary>
            /// The base reader calls this to get the row mapper. Mapper has no fields of its own,
            /// so creating a new one on each call shares no state between loads.
            /// </summary>
            protected override MapperBase<MiscData_ManureNutrient> GetMapper()
            {
                return (new Mapper());
            }

            /// <summary>
            /// The parameterless constructor sets nothing itself. ConnectionString is left as the
            /// base class leaves it.
            /// </summary>
            public Reader() : base() { }
            /// <summary>
            /// Sets ConnectionString after the base constructor has run, so this value replaces
            /// anything the base class set.
            /// </summary>
            public Reader(string connectionString) : base() { ConnectionString = connectionString; }
        }


        /// <summary>
        /// A new instance starts dirty because it has not been saved yet. Only the mapper clears
        /// the flag, after it has filled a row from the database.
        /// </summary>
        private bool m_isDirty = true;

        /// <summary>
        /// Each new object gets its own fresh ID. The mapper keeps this value when the stored ID
        /// text cannot be parsed as a Guid.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        /// <summary>
        /// The text fields start as "", which matches what the setters store for null and what Map
        /// assigns for a missing or NULL column. A new row and a row loaded with empty columns
        /// therefore hold the same text values.
        /// </summary>
        private string m_ManureGroup = "";
        private string m_ManureType = "";
        private string m_Form = "";
        /// <summary>
        /// default(bool) is false, the same value Map uses for a missing or NULL IsSolid column.
        /// </summary>
        private bool m_IsSolid = default(bool);
        private string m_Units = "";
        /// <summary>
        /// All numeric fields start at 0.0, the same default Map uses for a missing or NULL column,
        /// so a blank loaded row and a new row agree on every number.
        /// </summary>
        private double m_pctDryMatter = 0.0;
        private double m_r2DryMatterCorrection = 0.0;
        /// <summary>
        /// Each nutrient has thirteen backing fields: one total and twelve pair values. P2O5 has a
        /// fourteenth, m_P2O5_PctSoluble.
        /// </summary>
        private double m_N_Total = 0.0;
        private double m_N_IncorpFrac1 = 0.0;
        private double m_N_IncorpAvail1 = 0.0;
        private double m_N_IncorpFrac2 = 0.0;
        private double m_N_IncorpAvail2 = 0.0;
        private double m_N_IncorpFrac3 = 0.0;
        private double m_N_IncorpAvail3 = 0.0;
        private double m_N_UnincorpFrac1 = 0.0;
        private double m_N_UnincorpAvail1 = 0.0;
        private double m_N_UnincorpFrac2 = 0.0;
        private double m_N_UnincorpAvail2 = 0.0;
        private double m_N_UnincorpFrac3 = 0.0;
        private double m_N_UnincorpAvail3 = 0.0;
        /// <summary>
        /// Inside this class these fields are read and written only through their properties,
        /// including in Map and Equals, so each write passes through a setter that sets IsDirty.
        /// </summary>
        private double m_P2O5_Total = 0.0;
        private double m_P2O5_PctSoluble = 0.0;
        private double m_P2O5_IncorpFrac1 = 0.0;
        private double m_P2O5_IncorpAvail1 = 0.0;
        private double m_P2O5_IncorpFrac2 = 0.0;
        private double m_P2O5_IncorpAvail2 = 0.0;
        private double m_P2O5_IncorpFrac3 = 0.0;
        private double m_P2O5_IncorpAvail3 = 0.0;
        private double m_P2O5_UnincorpFrac1 = 0.0;
        private double m_P2O5_UnincorpAvail1 = 0.0;
        private double m_P2O5_UnincorpFrac2 = 0.0;
        private double m_P2O5_UnincorpAvail2 = 0.0;
        private double m_P2O5_UnincorpFrac3 = 0.0;
        private double m_P2O5_UnincorpAvail3 = 0.0;
        private double m_K2O_Total = 0.0;
        private double m_K2O_IncorpFrac1 = 0.0;
        private double m_K2O_IncorpAvail1 = 0.0;
        private double m_K2O_IncorpFrac2 = 0.0;
        private double m_K2O_IncorpAvail2 = 0.0;
        private double m_K2O_IncorpFrac3 = 0.0;
        private double m_K2O_IncorpAvail3 = 0.0;
        private double m_K2O_UnincorpFrac1 = 0.0;
        private double m_K2O_UnincorpAvail1 = 0.0;
        private double m_K2O_UnincorpFrac2 = 0.0;
        private double m_K2O_UnincorpAvail2 = 0.0;
        private double m_K2O_UnincorpFrac3 = 0.0;
        private double m_K2O_UnincorpAvail3 = 0.0;
        private double m_S_Total = 0.0;
        private double m_S_IncorpFrac1 = 0.0;
        private double m_S_IncorpAvail1 = 0.0;
        private double m_S_IncorpFrac2 = 0.0;
        private double m_S_IncorpAvail2 = 0.0;
        private double m_S_IncorpFrac3 = 0.0;
        private double m_S_IncorpAvail3 = 0.0;
        private double m_S_UnincorpFrac1 = 0.0;
        private double m_S_UnincorpAvail1 = 0.0;
        private double m_S_UnincorpFrac2 = 0.0;
        private double m_S_UnincorpAvail2 = 0.0;
        private double m_S_UnincorpFrac3 = 0.0;
        private double m_S_UnincorpAvail3 = 0.0;

        /// <summary>
        /// IsDirty is a plain flag with no side effects. Equals does not compare it, so a dirty
        /// copy and a clean loaded row with the same values are equal.
        /// </summary>
        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }

        /// <summary>
        /// Assigning ID marks the row dirty even when the new value equals the old one.
        /// </summary>
        public Guid ID {
            // ID has no null case, because Guid is a value type. The getter simply returns the
            // stored value, and only the setter touches IsDirty.
            get { return m_ID; }
            // Round-tripping the value through its string form gives back the same Guid. Changing
            // ID on an object already placed in a hashed collection changes its hash code, so the
            // object can no longer be found there.
            set { string str = value.ToString(); m_ID = Guid.Parse(str); IsDirty = true; }
        }
        /// <summary>
        /// ManureGroup, ManureType, Form and Units share the same setter pattern. A caller may pass
        /// null but will always read back a non-null string.
        /// </summary>
        public string ManureGroup {
            // The getter never returns null, because the field starts as "" and the setter
            // replaces null with "".
            get { return m_ManureGroup; }
            // The string setters store null as "". This keeps the getters non-null, and it lets
            // Equals compare the text fields without null checks.
            set { string val = (value == null) ? "" : value; m_ManureGroup = val; IsDirty = true; }
        }
        public string ManureType {
            get { return m_ManureType; }
            set { string val = (value == null) ? "" : value; m_ManureType = val; IsDirty = true; }
        }
        /// <summary>
        /// Form is independent of IsSolid here. Setting one never changes the other.
        /// </summary>
        public string Form {
            get { return m_Form; }
            set { string val = (value == null) ? "" : value; m_Form = val; IsDirty = true; }
        }
        /// <summary>
        /// Like every setter in this class, this one marks the row dirty without checking whether
        /// the value actually changed.
        /// </summary>
        public bool IsSolid {
            get { return m_IsSolid; }
            set { m_IsSolid = value; IsDirty = true; }
        }
        /// <summary>
        /// Units is stored as given, and none of the numeric setters look at it. Changing Units
        /// leaves every stored number as it was.
        /// </summary>
        public string Units {
            get { return m_Units; }
            set { string val = (value == null) ? "" : value; m_Units = val; IsDirty = true; }
        }
        /// <summary>
        /// The numeric setters accept any double, including negative values, NaN and infinity. No
        /// range is enforced here.
        /// </summary>
        public double pctDryMatter {
            // No conversion happens on read: the value is exactly what the setter or Map stored,
            // so a column holding 35 reads back as 35.
            get { return m_pctDryMatter; }
            set { m_pctDryMatter = value; IsDirty = true; }
        }
        /// <summary>
        /// r2DryMatterCorrection is stored on its own. Setting it leaves pctDryMatter and every
        /// nutrient value as they were.
        /// </summary>
        public double r2DryMatterCorrection {
            get { return m_r2DryMatterCorrection; }
            set { m_r2DryMatterCorrection = value; IsDirty = true; }
        }
        /// <summary>
        /// N_Total and its twelve pair values are separate properties. Setting the total does not
        /// rescale or check the pairs.
        /// </summary>
        public double N_Total {
            get { return m_N_Total; }
            set { m_N_Total = value; IsDirty = true; }
        }
        /// <summary>
        /// Each Frac property has a matching Avail property with the same number and application
        /// type. This class neither links them in code nor checks that the three Frac values of a
        /// set add up to anything.
        /// </summary>
        public double N_IncorpFrac1 {
            get { return m_N_IncorpFrac1; }
            set { m_N_IncorpFrac1 = value; IsDirty = true; }
        }
        public double N_IncorpAvail1 {
            get { return m_N_IncorpAvail1; }
            set { m_N_IncorpAvail1 = value; IsDirty = true; }
        }
        public double N_IncorpFrac2 {
            get { return m_N_IncorpFrac2; }
            set { m_N_IncorpFrac2 = value; IsDirty = true; }
        }
        public double N_IncorpAvail2 {
            get { return m_N_IncorpAvail2; }
            set { m_N_IncorpAvail2 = value; IsDirty = true; }
        }
        public double N_IncorpFrac3 {
            get { return m_N_IncorpFrac3; }
            set { m_N_IncorpFrac3 = value; IsDirty = true; }
        }
        public double N_IncorpAvail3 {
            get { return m_N_IncorpAvail3; }
            set { m_N_IncorpAvail3 = value; IsDirty = true; }
        }
        public double N_UnincorpFrac1 {
            get { return m_N_UnincorpFrac1; }
            set { m_N_UnincorpFrac1 = value; IsDirty = true; }
        }
        public double N_UnincorpAvail1 {
            get { return m_N_UnincorpAvail1; }
            set { m_N_UnincorpAvail1 = value; IsDirty = true; }
        }
        public double N_UnincorpFrac2 {
            get { return m_N_UnincorpFrac2; }
            set { m_N_UnincorpFrac2 = value; IsDirty = true; }
        }
        public double N_UnincorpAvail2 {
            get { return m_N_UnincorpAvail2; }
            set { m_N_UnincorpAvail2 = value; IsDirty = true; }
        }
        public double N_UnincorpFrac3 {
            get { return m_N_UnincorpFrac3; }
            set { m_N_UnincorpFrac3 = value; IsDirty = true; }
        }
        public double N_UnincorpAvail3 {
            get { return m_N_UnincorpAvail3; }
            set { m_N_UnincorpAvail3 = value; IsDirty = true; }
        }
        /// <summary>
        /// P2O5_Total is independent of P2O5_PctSoluble. Neither setter adjusts the other.
        /// </summary>
        public double P2O5_Total {
            get { return m_P2O5_Total; }
            set { m_P2O5_Total = value; IsDirty = true; }
        }
        /// <summary>
        /// P2O5_PctSoluble is only stored and compared. No code in this class uses it to compute
        /// another value.
        /// </summary>
        public double P2O5_PctSoluble {
            get { return m_P2O5_PctSoluble; }
            set { m_P2O5_PctSoluble = value; IsDirty = true; }
        }
        public double P2O5_IncorpFrac1 {
            get { return m_P2O5_IncorpFrac1; }
            set { m_P2O5_IncorpFrac1 = value; IsDirty = true; }
        }
        public double P2O5_IncorpAvail1 {
            get { return m_P2O5_IncorpAvail1; }
            set { m_P2O5_IncorpAvail1 = value; IsDirty = true; }
        }
        public double P2O5_IncorpFrac2 {
            get { return m_P2O5_IncorpFrac2; }
            set { m_P2O5_IncorpFrac2 = value; IsDirty = true; }
        }
        public double P2O5_IncorpAvail2 {
            get { return m_P2O5_IncorpAvail2; }
            set { m_P2O5_IncorpAvail2 = value; IsDirty = true; }
        }
        public double P2O5_IncorpFrac3 {
            get { return m_P2O5_IncorpFrac3; }
            set { m_P2O5_IncorpFrac3 = value; IsDirty = true; }
        }
        public double P2O5_IncorpAvail3 {
            get { return m_P2O5_IncorpAvail3; }
            set { m_P2O5_IncorpAvail3 = value; IsDirty = true; }
        }
        public double P2O5_UnincorpFrac1 {
            get { return m_P2O5_UnincorpFrac1; }
            set { m_P2O5_UnincorpFrac1 = value; IsDirty = true; }
        }
        public double P2O5_UnincorpAvail1 {
            get { return m_P2O5_UnincorpAvail1; }
            set { m_P2O5_UnincorpAvail1 = value; IsDirty = true; }
        }
        public double P2O5_UnincorpFrac2 {
            get { return m_P2O5_UnincorpFrac2; }
            set { m_P2O5_UnincorpFrac2 = value; IsDirty = true; }
        }
        public double P2O5_UnincorpAvail2 {
            get { return m_P2O5_UnincorpAvail2; }
            set { m_P2O5_UnincorpAvail2 = value; IsDirty = true; }
        }
        public double P2O5_UnincorpFrac3 {
            get { return m_P2O5_UnincorpFrac3; }
            set { m_P2O5_UnincorpFrac3 = value; IsDirty = true; }
        }
        public double P2O5_UnincorpAvail3 {
            get { return m_P2O5_UnincorpAvail3; }
            set { m_P2O5_UnincorpAvail3 = value; IsDirty = true; }
        }
        /// <summary>
        /// The K2O properties behave like the N ones: plain storage, with the dirty flag set on
        /// every assignment.
        /// </summary>
        public double K2O_Total {
            get { return m_K2O_Total; }
            set { m_K2O_Total = value; IsDirty = true; }
        }
        public double K2O_IncorpFrac1 {
            get { return m_K2O_IncorpFrac1; }
            set { m_K2O_IncorpFrac1 = value; IsDirty = true; }
        }
        public double K2O_IncorpAvail1 {
            get { return m_K2O_IncorpAvail1; }
            set { m_K2O_IncorpAvail1 = value; IsDirty = true; }
        }
        public double K2O_IncorpFrac2 {
            get { return m_K2O_IncorpFrac2; }
            set { m_K2O_IncorpFrac2 = value; IsDirty = true; }
        }
        public double K2O_IncorpAvail2 {
            get { return m_K2O_IncorpAvail2; }
            set { m_K2O_IncorpAvail2 = value; IsDirty = true; }
        }
        public double K2O_IncorpFrac3 {
            get { return m_K2O_IncorpFrac3; }
            set { m_K2O_IncorpFrac3 = value; IsDirty = true; }
        }
        public double K2O_IncorpAvail3 {
            get { return m_K2O_IncorpAvail3; }
            set { m_K2O_IncorpAvail3 = value; IsDirty = true; }
        }
        public double K2O_UnincorpFrac1 {
            get { return m_K2O_UnincorpFrac1; }
            set { m_K2O_UnincorpFrac1 = value; IsDirty = true; }
        }
        public double K2O_UnincorpAvail1 {
            get { return m_K2O_UnincorpAvail1; }
            set { m_K2O_UnincorpAvail1 = value; IsDirty = true; }
        }
        public double K2O_UnincorpFrac2 {
            get { return m_K2O_UnincorpFrac2; }
            set { m_K2O_UnincorpFrac2 = value; IsDirty = true; }
        }
        public double K2O_UnincorpAvail2 {
            get { return m_K2O_UnincorpAvail2; }
            set { m_K2O_UnincorpAvail2 = value; IsDirty = true; }
        }
        public double K2O_UnincorpFrac3 {
            get { return m_K2O_UnincorpFrac3; }
            set { m_K2O_UnincorpFrac3 = value; IsDirty = true; }
        }
        public double K2O_UnincorpAvail3 {
            get { return m_K2O_UnincorpAvail3; }
            set { m_K2O_UnincorpAvail3 = value; IsDirty = true; }
        }
        /// <summary>
        /// The S properties end the list, and Equals compares them last. Two rows that differ only
        /// in S_UnincorpAvail3 are therefore found unequal only after every other comparison has
        /// passed.
        /// </summary>
        public double S_Total {
            get { return m_S_Total; }
            set { m_S_Total = value; IsDirty = true; }
        }
        public double S_IncorpFrac1 {
            get { return m_S_IncorpFrac1; }
            set { m_S_IncorpFrac1 = value; IsDirty = true; }
        }
        public double S_IncorpAvail1 {
            get { return m_S_IncorpAvail1; }
            set { m_S_IncorpAvail1 = value; IsDirty = true; }
        }
        public double S_IncorpFrac2 {
            get { return m_S_IncorpFrac2; }
            set { m_S_IncorpFrac2 = value; IsDirty = true; }
        }
        public double S_IncorpAvail2 {
            get { return m_S_IncorpAvail2; }
            set { m_S_IncorpAvail2 = value; IsDirty = true; }
        }
        public double S_IncorpFrac3 {
            get { return m_S_IncorpFrac3; }
            set { m_S_IncorpFrac3 = value; IsDirty = true; }
        }
        public double S_IncorpAvail3 {
            get { return m_S_IncorpAvail3; }
            set { m_S_IncorpAvail3 = value; IsDirty = true; }
        }
        public double S_UnincorpFrac1 {
            get { return m_S_UnincorpFrac1; }
            set { m_S_UnincorpFrac1 = value; IsDirty = true; }
        }
        public double S_UnincorpAvail1 {
            get { return m_S_UnincorpAvail1; }
            set { m_S_UnincorpAvail1 = value; IsDirty = true; }
        }
        public double S_UnincorpFrac2 {
            get { return m_S_UnincorpFrac2; }
            set { m_S_UnincorpFrac2 = value; IsDirty = true; }
        }
        public double S_UnincorpAvail2 {
            get { return m_S_UnincorpAvail2; }
            set { m_S_UnincorpAvail2 = value; IsDirty = true; }
        }
        public double S_UnincorpFrac3 {
            get { return m_S_UnincorpFrac3; }
            set { m_S_UnincorpFrac3 = value; IsDirty = true; }
        }
        public double S_UnincorpAvail3 {
            get { return m_S_UnincorpAvail3; }
            set { m_S_UnincorpAvail3 = value; IsDirty = true; }
        }

        /// <summary>
        /// Replaces any null text field with "". Assigning through the setters also sets IsDirty to
        /// true whenever a replacement is made.
        /// </summary>
        public void Validate()
        {
            // Validate leaves the numeric fields, IsSolid and ID untouched and checks no ranges. A
            // negative or NaN number passes through it unchanged.
            if (ManureGroup == null) ManureGroup = "";
            if (ManureType == null) ManureType = "";
            if (Form == null) Form = "";
            if (Units == null) Units = "";
        }


        /// <summary>
        /// Two rows are equal only if they are the same runtime type and every field matches,
        /// including ID. The doubles are compared with ==, so values that differ by a rounding step
        /// are not equal. A NaN in any field also makes a row unequal even to itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The exact type check means an instance of a derived type is never equal to a base
            // instance, even when all the fields match.
            if (obj == null || this.GetType() != obj.GetType()) return false;
            // Strings are compared with ==, which is ordinal and case-sensitive, so "Solid" and
            // "solid" make rows unequal. Evaluation stops at the first mismatch, starting with ID,
            // so rows with different IDs fail after one test. Example for the doubles: 0.1 + 0.2
            // gives 0.30000000000000004, which is not == 0.3, so a row holding that sum and a row
            // holding 0.3 are unequal.
            return ID == ((MiscData_ManureNutrient)obj).ID && ManureGroup == ((MiscData_ManureNutrient)obj).ManureGroup && ManureType == ((MiscData_ManureNutrient)obj).ManureType && Form == ((MiscData_ManureNutrient)obj).Form && IsSolid == ((MiscData_ManureNutrient)obj).IsSolid && Units == ((MiscData_ManureNutrient)obj).Units && pctDryMatter == ((MiscData_ManureNutrient)obj).pctDryMatter && r2DryMatterCorrection == ((MiscData_ManureNutrient)obj).r2DryMatterCorrection && N_Total == ((MiscData_ManureNutrient)obj).N_Total && N_IncorpFrac1 == ((MiscData_ManureNutrient)obj).N_IncorpFrac1 && N_IncorpAvail1 == ((MiscData_ManureNutrient)obj).N_IncorpAvail1 && N_IncorpFrac2 == ((MiscData_ManureNutrient)obj).N_IncorpFrac2 && N_IncorpAvail2 == ((MiscData_ManureNutrient)obj).N_IncorpAvail2 && N_IncorpFrac3 == ((MiscData_ManureNutrient)obj).N_IncorpFrac3 && N_IncorpAvail3 == ((MiscData_ManureNutrient)obj).N_IncorpAvail3 && N_UnincorpFrac1 == ((MiscData_ManureNutrient)obj).N_UnincorpFrac1 && N_UnincorpAvail1 == ((MiscData_ManureNutrient)obj).N_UnincorpAvail1 && N_UnincorpFrac2 == ((MiscData_ManureNutrient)obj).N_UnincorpFrac2 && N_UnincorpAvail2 == ((MiscData_ManureNutrient)obj).N_UnincorpAvail2 && N_UnincorpFrac3 == ((MiscData_ManureNutrient)obj).N_UnincorpFrac3 && N_UnincorpAvail3 == ((MiscData_ManureNutrient)obj).N_UnincorpAvail3 && P2O5_Total == ((MiscData_ManureNutrient)obj).P2O5_Total && P2O5_PctSoluble == ((MiscData_ManureNutrient)obj).P2O5_PctSoluble && P2O5_IncorpFrac1 == ((MiscData_ManureNutrient)obj).P2O5_IncorpFrac1 && P2O5_IncorpAvail1 == ((MiscData_ManureNutrient)obj).P2O5_IncorpAvail1 && P2O5_IncorpFrac2 == ((MiscData_ManureNutrient)obj).P2O5_IncorpFrac2 && P2O5_IncorpAvail2 == ((MiscData_ManureNutrient)obj).P2O5_IncorpAvail2 && P2O5_IncorpFrac3 == ((MiscData_ManureNutrient)obj).P2O5_IncorpFrac3 && P2O5_IncorpAvail3 == ((MiscData_ManureNutrient)obj).P2O5_IncorpAvail3 && P2O5_UnincorpFrac1 == ((MiscData_ManureNutrient)obj).P2O5_UnincorpFrac1 && P2O5_UnincorpAvail1 == ((MiscData_ManureNutrient)obj).P2O5_UnincorpAvail1 && P2O5_UnincorpFrac2 == ((MiscData_ManureNutrient)obj).P2O5_UnincorpFrac2 && P2O5_UnincorpAvail2 == ((MiscData_ManureNutrient)obj).P2O5_UnincorpAvail2 && P2O5_UnincorpFrac3 == ((MiscData_ManureNutrient)obj).P2O5_UnincorpFrac3 && P2O5_UnincorpAvail3 == ((MiscData_ManureNutrient)obj).P2O5_UnincorpAvail3 && K2O_Total == ((MiscData_ManureNutrient)obj).K2O_Total && K2O_IncorpFrac1 == ((MiscData_ManureNutrient)obj).K2O_IncorpFrac1 && K2O_IncorpAvail1 == ((MiscData_ManureNutrient)obj).K2O_IncorpAvail1 && K2O_IncorpFrac2 == ((MiscData_ManureNutrient)obj).K2O_IncorpFrac2 && K2O_IncorpAvail2 == ((MiscData_ManureNutrient)obj).K2O_IncorpAvail2 && K2O_IncorpFrac3 == ((MiscData_ManureNutrient)obj).K2O_IncorpFrac3 && K2O_IncorpAvail3 == ((MiscData_ManureNutrient)obj).K2O_IncorpAvail3 && K2O_UnincorpFrac1 == ((MiscData_ManureNutrient)obj).K2O_UnincorpFrac1 && K2O_UnincorpAvail1 == ((MiscData_ManureNutrient)obj).K2O_UnincorpAvail1 && K2O_UnincorpFrac2 == ((MiscData_ManureNutrient)obj).K2O_UnincorpFrac2 && K2O_UnincorpAvail2 == ((MiscData_ManureNutrient)obj).K2O_UnincorpAvail2 && K2O_UnincorpFrac3 == ((MiscData_ManureNutrient)obj).K2O_UnincorpFrac3 && K2O_UnincorpAvail3 == ((MiscData_ManureNutrient)obj).K2O_UnincorpAvail3 && S_Total == ((MiscData_ManureNutrient)obj).S_Total && S_IncorpFrac1 == ((MiscData_ManureNutrient)obj).S_IncorpFrac1 && S_IncorpAvail1 == ((MiscData_ManureNutrient)obj).S_IncorpAvail1 && S_IncorpFrac2 == ((MiscData_ManureNutrient)obj).S_IncorpFrac2 && S_IncorpAvail2 == ((MiscData_ManureNutrient)obj).S_IncorpAvail2 && S_IncorpFrac3 == ((MiscData_ManureNutrient)obj).S_IncorpFrac3 && S_IncorpAvail3 == ((MiscData_ManureNutrient)obj).S_IncorpAvail3 && S_UnincorpFrac1 == ((MiscData_ManureNutrient)obj).S_UnincorpFrac1 && S_UnincorpAvail1 == ((MiscData_ManureNutrient)obj).S_UnincorpAvail1 && S_UnincorpFrac2 == ((MiscData_ManureNutrient)obj).S_UnincorpFrac2 && S_UnincorpAvail2 == ((MiscData_ManureNutrient)obj).S_UnincorpAvail2 && S_UnincorpFrac3 == ((MiscData_ManureNutrient)obj).S_UnincorpFrac3 && S_UnincorpAvail3 == ((MiscData_ManureNutrient)obj).S_UnincorpAvail3;
        }

        /// <summary>
        /// The hash uses only ID. This is consistent with Equals, because rows that are equal
        /// always share the same ID. Rows that share an ID but differ in other fields simply
        /// collide in the hash.
        /// </summary>
        public override int GetHashCode() { return ID.GetHashCode(); }
    }
}
