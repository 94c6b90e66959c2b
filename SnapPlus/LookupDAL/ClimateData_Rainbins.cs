/*
 * Turns one database row into a record of rainfall-bin figures for a state: an ID, a StateFips
 * number and abbreviation, minimum, maximum and average values, and four figures for each of nine
 * stations. The nested Reader hands its base class a private Mapper. The Mapper reads every column
 * by name, replaces a missing or NULL column with a default, parses numbers with the current
 * culture, and clears IsDirty only after all columns are set. Equality compares every stored value
 * except IsDirty, while the hash uses ID alone. No property setter touches IsDirty, so editing a
 * loaded record leaves it marked clean.
 */
using System;
using System.Data;
using BasicDAL.Abstract;
using SnapPlus.Utility;

namespace SnapPlus.LookupDAL
{
    /// <summary>
    /// Lookup record holding one row of rainfall bins for a state, with a fall, spring, summer and
    /// ffPeriod figure for each of nine named stations. Rows are read through the nested Reader,
    /// and records compare by every field.
    /// </summary>
    public class ClimateData_Rainbins : SnapPlusBase<ClimateData_Rainbins>
    {
        #region PRIVATE FIELDS
        /// <summary>
        /// Starts dirty so a record built in code counts as unsaved. Only the Mapper clears it
        /// after a full load from a row.
        /// </summary>
        private bool m_isDirty = true;
/// <summary>
/// Each new record gets a fresh ID. The Mapper overwrites it only when the row's ID parses as a
/// Guid.
/// </summary>
private Guid m_ID = Guid.NewGuid();
/// <summary>
/// Stored as a plain int with no range check. The Mapper writes 0 both when the column is missing
/// and when it is NULL, so a 0 here can mean either no data or a real 0 in the row.
/// </summary>
private int m_StateFips;
/// <summary>
/// Starts as empty rather than null so Equals and callers never meet a null abbreviation.
/// </summary>
private string m_StateAbbr = "";
/// <summary>
/// The three bin figures default to 0 in a new record. The Mapper also gives 0 when a column is
/// missing or NULL, so a record built in code and one read from an all-NULL row hold the same
/// figures.
/// </summary>
private double m_minVal;
private double m_maxVal;
private double m_avgVal;
/// <summary>
/// Station figures come in groups of four per station, in the order ffPeriod, Fall, Spring, Summer,
/// with no winter figure. Nine groups give 36 fields. Add ID, StateFips, StateAbbr and the three
/// bin figures and the total is 42 values, which is exactly the number Equals compares.
/// </summary>
private double m_ffPeriodBlair;
private double m_FallBlair;
private double m_SpringBlair;
private double m_SummerBlair;
private double m_ffPeriodBurlington;
private double m_FallBurlington;
private double m_SpringBurlington;
private double m_SummerBurlington;
private double m_ffPeriodChilton;
private double m_FallChilton;
private double m_SpringChilton;
private double m_SummerChilton;
private double m_ffPeriodCrivitz;
private double m_FallCrivitz;
private double m_SpringCrivitz;
private double m_SummerCrivitz;
private double m_ffPeriodHancock;
private double m_FallHancock;
private double m_SpringHancock;
private double m_SummerHancock;
private double m_ffPeriodMadison;
private double m_FallMadison;
private double m_SpringMadison;
private double m_SummerMadison;
private double m_ffPeriodRichlandCenter;
private double m_FallRichlandCenter;
private double m_SpringRichlandCenter;
private double m_SummerRichlandCenter;
private double m_ffPeriodSpooner;
private double m_FallSpooner;
private double m_SpringSpooner;
private double m_SummerSpooner;
/// <summary>
/// Last station group. Nothing here loops over the stations, so adding one means adding four
/// fields, four properties, four Mapper reads and four Equals terms by hand.
/// </summary>
private double m_ffPeriodWillow;
private double m_FallWillow;
private double m_SpringWillow;
private double m_SummerWillow;
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Leaves every field at its initializer: a fresh random ID, IsDirty true, an empty
        /// StateAbbr, and zero for StateFips and for all 39 doubles.
        /// </summary>
        public ClimateData_Rainbins() { }
        #endregion

        #region PUBLIC PROPERTIES
        /// <summary>
        /// A plain flag with no logic. No other setter in this class writes it, so it changes only
        /// through the constructor default, the Mapper's final step, or a caller assigning it
        /// directly.
        /// </summary>
        public bool IsDirty
        {
            get { return this.m_isDirty; }
            set { this.m_isDirty = value; }
        }

        /// <summary>
        /// Assigning ID leaves IsDirty as it was, so a clean record given a new ID still reports
        /// itself clean.
        /// </summary>
        public Guid ID
        {
            get { return this.m_ID; }
            // The setter round-trips the value through its string form, so the stored ID always
            // equals the value assigned.
            set
            {
                string guid = value.ToString();
                this.m_ID = Guid.Parse(guid);
            }
        }

        /// <summary>
        /// Accepts any int, negative values included, and does not mark the record dirty.
        /// </summary>
        public int StateFips
        {
            get { return this.m_StateFips; }
            set { this.m_StateFips = value; }
        }

        /// <summary>
        /// The value is stored as given, with no trimming or case change. Equals compares it with
        /// string ==, which is ordinal, so "ab" and "AB" make two records unequal.
        /// </summary>
        public string StateAbbr
        {
            get { return this.m_StateAbbr; }
            // A null assigned here is stored as empty, which keeps the field non-null at all
            // times.
            set
            {
                // Null and "" both store "", so after assignment nothing shows which of the two
                // the caller passed.
                string strStateAbbr = value == null ? "" : value;
                this.m_StateAbbr = strStateAbbr;
            }
        }

        /// <summary>
        /// minVal, maxVal and avgVal are stored exactly as read. Nothing here checks that minVal
        /// &lt;= avgVal &lt;= maxVal.
        /// </summary>
        public double minVal
        {
            get { return this.m_minVal; }
            set { this.m_minVal = value; }
        }

        public double maxVal
        {
            get { return this.m_maxVal; }
            set { this.m_maxVal = value; }
        }

        public double avgVal
        {
            get { return this.m_avgVal; }
            set { this.m_avgVal = value; }
        }

        /// <summary>
        /// Each station property is plain storage, filled from the row column with exactly the same
        /// name. The Mapper's column strings and these property names must be renamed together.
        /// </summary>
        public double ffPeriodBlair
        {
            get { return this.m_ffPeriodBlair; }
            set { this.m_ffPeriodBlair = value; }
        }

        public double FallBlair
        {
            get { return this.m_FallBlair; }
            set { this.m_FallBlair = value; }
        }

        public double SpringBlair
        {
            get { return this.m_SpringBlair; }
            set { this.m_SpringBlair = value; }
        }

        public double SummerBlair
        {
            get { return this.m_SummerBlair; }
            set { this.m_SummerBlair = value; }
        }

        public double ffPeriodBurlington
        {
            get { return this.m_ffPeriodBurlington; }
            set { this.m_ffPeriodBurlington = value; }
        }

        public double FallBurlington
        {
            get { return this.m_FallBurlington; }
            set { this.m_FallBurlington = value; }
        }

        public double SpringBurlington
        {
            get { return this.m_SpringBurlington; }
            set { this.m_SpringBurlington = value; }
        }

        public double SummerBurlington
        {
            get { return this.m_SummerBurlington; }
            set { this.m_SummerBurlington = value; }
        }

        public double ffPeriodChilton
        {
            get { return this.m_ffPeriodChilton; }
            set { this.m_ffPeriodChilton = value; }
        }

        public double FallChilton
        {
            get { return this.m_FallChilton; }
            set { this.m_FallChilton = value; }
        }

        public double SpringChilton
        {
            get { return this.m_SpringChilton; }
            set { this.m_SpringChilton = value; }
        }

        public double SummerChilton
        {
            get { return this.m_SummerChilton; }
            set { this.m_SummerChilton = value; }
        }

        public double ffPeriodCrivitz
        {
            get { return this.m_ffPeriodCrivitz; }
            set { this.m_ffPeriodCrivitz = value; }
        }

        public double FallCrivitz
        {
            get { return this.m_FallCrivitz; }
            set { this.m_FallCrivitz = value; }
        }

        public double SpringCrivitz
        {
            get { return this.m_SpringCrivitz; }
            set { this.m_SpringCrivitz = value; }
        }

        public double SummerCrivitz
        {
            get { return this.m_SummerCrivitz; }
            set { this.m_SummerCrivitz = value; }
        }

        public double ffPeriodHancock
        {
            get { return this.m_ffPeriodHancock; }
            set { this.m_ffPeriodHancock = value; }
        }

        public double FallHancock
        {
            get { return this.m_FallHancock; }
            set { this.m_FallHancock = value; }
        }

        public double SpringHancock
        {
            get { return this.m_SpringHancock; }
            set { this.m_SpringHancock = value; }
        }

        public double SummerHancock
        {
            get { return this.m_SummerHancock; }
            set { this.m_SummerHancock = value; }
        }

        public double ffPeriodMadison
        {
            get { return this.m_ffPeriodMadison; }
            set { this.m_ffPeriodMadison = value; }
        }

        public double FallMadison
        {
            get { return this.m_FallMadison; }
            set { this.m_FallMadison = value; }
        }

        public double SpringMadison
        {
            get { return this.m_SpringMadison; }
            set { this.m_SpringMadison = value; }
        }

        public double SummerMadison
        {
            get { return this.m_SummerMadison; }
            set { this.m_SummerMadison = value; }
        }

        public double ffPeriodRichlandCenter
        {
            get { return this.m_ffPeriodRichlandCenter; }
            set { this.m_ffPeriodRichlandCenter = value; }
        }

        public double FallRichlandCenter
        {
            get { return this.m_FallRichlandCenter; }
            set { this.m_FallRichlandCenter = value; }
        }

        public double SpringRichlandCenter
        {
            get { return this.m_SpringRichlandCenter; }
            set { this.m_SpringRichlandCenter = value; }
        }

        public double SummerRichlandCenter
        {
            get { return this.m_SummerRichlandCenter; }
            set { this.m_SummerRichlandCenter = value; }
        }

        public double ffPeriodSpooner
        {
            get { return this.m_ffPeriodSpooner; }
            set { this.m_ffPeriodSpooner = value; }
        }

        public double FallSpooner
        {
            get { return this.m_FallSpooner; }
            set { this.m_FallSpooner = value; }
        }

        public double SpringSpooner
        {
            get { return this.m_SpringSpooner; }
            set { this.m_SpringSpooner = value; }
        }

        public double SummerSpooner
        {
            get { return this.m_SummerSpooner; }
            set { this.m_SummerSpooner = value; }
        }

        public double ffPeriodWillow
        {
            get { return this.m_ffPeriodWillow; }
            set { this.m_ffPeriodWillow = value; }
        }

        public double FallWillow
        {
            get { return this.m_FallWillow; }
            set { this.m_FallWillow = value; }
        }

        public double SpringWillow
        {
            get { return this.m_SpringWillow; }
            set { this.m_SpringWillow = value; }
        }

        public double SummerWillow
        {
            get { return this.m_SummerWillow; }
            set { this.m_SummerWillow = value; }
        }
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Since the StateAbbr setter already turns null into empty, this check can only matter if
        /// the setter changes.
        /// </summary>
        public void Validate()
        {
            // Nothing else is checked and the setter it calls cannot throw, so Validate never
            // rejects a record.
            if (StateAbbr == null) StateAbbr = "";
        }

        /// <summary>
        /// Value equality covers ID and every field, so two rows with identical figures but
        /// different IDs are unequal. Doubles compare with ==, so NaN in any field makes a record
        /// unequal even to itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The exact GetType comparison means an instance of a derived type never equals a
            // ClimateData_Rainbins, even when every value matches. Null returns false before any
            // cast runs.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            // IsDirty takes no part, so a clean record loaded from a row equals a dirty copy that
            // holds the same values. Two records mapped from the same row whose ID parses share
            // that ID and compare equal. Two made with the constructor get different random IDs
            // and compare unequal, even when every figure is 0.
            return this.ID == ((ClimateData_Rainbins)obj).ID && 
                   this.StateFips == ((ClimateData_Rainbins)obj).StateFips && 
                   this.StateAbbr == ((ClimateData_Rainbins)obj).StateAbbr && 
                   this.minVal == ((ClimateData_Rainbins)obj).minVal && 
                   this.maxVal == ((ClimateData_Rainbins)obj).maxVal && 
                   this.avgVal == ((ClimateData_Rainbins)obj).avgVal && 
                   this.ffPeriodBlair == ((ClimateData_Rainbins)obj).ffPeriodBlair && 
                   this.FallBlair == ((ClimateData_Rainbins)obj).FallBlair && 
                   this.SpringBlair == ((ClimateData_Rainbins)obj).SpringBlair && 
                   this.SummerBlair == ((ClimateData_Rainbins)obj).SummerBlair && 
                   this.ffPeriodBurlington == ((ClimateData_Rainbins)obj).ffPeriodBurlington && 
                   this.FallBurlington == ((ClimateData_Rainbins)obj).FallBurlington && 
                   this.SpringBurlington == ((ClimateData_Rainbins)obj).SpringBurlington && 
                   this.SummerBurlington == ((ClimateData_Rainbins)obj).SummerBurlington && 
                   this.ffPeriodChilton == ((ClimateData_Rainbins)obj).ffPeriodChilton && 
                   this.FallChilton == ((ClimateData_Rainbins)obj).FallChilton && 
                   this.SpringChilton == ((ClimateData_Rainbins)obj).SpringChilton && 
                   this.SummerChilton == ((ClimateData_Rainbins)obj).SummerChilton && 
                   this.ffPeriodCrivitz == ((ClimateData_Rainbins)obj).ffPeriodCrivitz && 
                   this.FallCrivitz == ((ClimateData_Rainbins)obj).FallCrivitz && 
                   this.SpringCrivitz == ((ClimateData_Rainbins)obj).SpringCrivitz && 
                   this.SummerCrivitz == ((ClimateData_Rainbins)obj).SummerCrivitz && 
                   this.ffPeriodHancock == ((ClimateData_Rainbins)obj).ffPeriodHancock && 
                   this.FallHancock == ((ClimateData_Rainbins)obj).FallHancock && 
                   this.SpringHancock == ((ClimateData_Rainbins)obj).SpringHancock && 
                   this.SummerHancock == ((ClimateData_Rainbins)obj).SummerHancock && 
                   this.ffPeriodMadison == ((ClimateData_Rainbins)obj).ffPeriodMadison && 
                   this.FallMadison == ((ClimateData_Rainbins)obj).FallMadison && 
                   this.SpringMadison == ((ClimateData_Rainbins)obj).SpringMadison && 
                   this.SummerMadison == ((ClimateData_Rainbins)obj).SummerMadison && 
                   this.ffPeriodRichlandCenter == ((ClimateData_Rainbins)obj).ffPeriodRichlandCenter && 
                   this.FallRichlandCenter == ((ClimateData_Rainbins)obj).FallRichlandCenter && 
                   this.SpringRichlandCenter == ((ClimateData_Rainbins)obj).SpringRichlandCenter && 
                   this.SummerRichlandCenter == ((ClimateData_Rainbins)obj).SummerRichlandCenter && 
                   this.ffPeriodSpooner == ((ClimateData_Rainbins)obj).ffPeriodSpooner && 
                   this.FallSpooner == ((ClimateData_Rainbins)obj).FallSpooner && 
                   this.SpringSpooner == ((ClimateData_Rainbins)obj).SpringSpooner && 
                   this.SummerSpooner == ((ClimateData_Rainbins)obj).SummerSpooner && 
                   this.ffPeriodWillow == ((ClimateData_Rainbins)obj).ffPeriodWillow && 
                   this.FallWillow == ((ClimateData_Rainbins)obj).FallWillow && 
                   this.SpringWillow == ((ClimateData_Rainbins)obj).SpringWillow && 
                   this.SummerWillow == ((ClimateData_Rainbins)obj).SummerWillow;
        }

        /// <summary>
        /// Hashes on ID alone, which is consistent with Equals because equal records share an ID.
        /// Changing ID while the record sits in a hashed collection strands it there.
        /// </summary>
        public override int GetHashCode()
        {
            // Returns the Guid's own value hash. Records that compare equal always produce the
            // same number, while records with equal figures but different IDs usually do not.
            return this.ID.GetHashCode();
        }
        #endregion

        #region MAPPER
        /// <summary>
        /// Builds one record from a data row. Each column is read inside its own try, so a missing
        /// column falls back to a default instead of failing the whole row.
        /// </summary>
        private class Mapper : MapperBase<ClimateData_Rainbins>
        {
            /// <summary>
            /// Reads columns by name rather than position, so the column order in the query does
            /// not matter and extra columns are ignored. Each column goes through the same steps:
            /// read it as text, fall back to a default if the read fails, then convert.
            /// </summary>
            protected override ClimateData_Rainbins Map(IDataRecord record)
            {
                try
                {
                    // The item starts with a random ID and IsDirty true. The Mapper only
                    // overwrites fields, so any field it skips keeps its constructor default; ID
                    // is the only one that can be skipped, when its text fails to parse.
                    ClimateData_Rainbins item = new ClimateData_Rainbins();
                    // One buffer is reused for every column. Each try or its catch assigns it
                    // before it is used, so text from an earlier column never carries into a later
                    // one.
                    string strVal = null;

                    #region SET PROPERTIES
                    // The indexer throws for a column the row doesn't have. A DBNull value reads
                    // as an empty string here rather than throwing.
                    try { strVal = record["ID"].ToString(); }
                    catch
                    {
                        // Guid generation should never be needed, but it's there just in case.
                        strVal = Guid.NewGuid().ToString();
                    }
                    // Any ID text shorter than the 36-character hyphenated Guid form, including
                    // the empty text of a DBNull, becomes Guid.Empty. Guid.TryParse then succeeds,
                    // so such rows all share the ID Guid.Empty and hash alike.
                    if (strVal.Length < 36)
                    {
                        Guid temp = new Guid();
                        strVal = temp.ToString();
                    }
                    // gval is read only when TryParse returns true, so its value after a failed
                    // parse never reaches the record.
                    Guid gval;
                    // Text of 36 characters or more that still fails to parse leaves the random ID
                    // from the constructor in place.
                    if (Guid.TryParse(strVal, out gval)) { item.ID = gval; }

                    // A missing column and a column holding DBNull, which gives an empty string,
                    // both read as 0.
                    try { strVal = record["StateFips"].ToString(); }
                    catch
                    {
                        // The fallback text "0" contains no separators, so it converts back to 0
                        // whatever the current culture.
                        strVal = (0).ToString();
                    }
                    // Text like "12.5" also throws here, because Convert.ToInt32(string) accepts
                    // integers only.
                    item.StateFips = string.IsNullOrEmpty(strVal) ? 0 : Convert.ToInt32(strVal);

                    // No conversion follows this read, so this column can never make the row fail.
                    // Any text of any length is kept.
                    try { strVal = record["StateAbbr"].ToString(); }
                    catch
                    {
                        // Empty text matches the field's initial value, so a missing column leaves
                        // StateAbbr exactly as the constructor set it.
                        strVal = "";
                    }
                    // A DBNull abbreviation arrives as an empty string, the same as a missing
                    // column.
                    item.StateAbbr = strVal;

                    // The default is formatted and then parsed back with the current culture, so
                    // the round trip gives 0. A stored value is parsed the same way, so its text
                    // must match the current culture's decimal separator. DBNull reads as 0, as
                    // it does for StateFips.
                    try { strVal = record["minVal"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.minVal = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    // Example: under a culture that uses a comma as the decimal separator, a
                    // stored 2.5 that the provider returns as a double becomes "2,5" through
                    // ToString. It then parses back to 2.5, because both steps use the same
                    // culture. Text held as "2.5" in a string column would not come back the same
                    // way under that culture.
                    try { strVal = record["maxVal"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.maxVal = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["avgVal"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.avgVal = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    // The station columns start here, and the same three steps repeat 36 times. A
                    // column name that differs from the row's raises no error: the indexer throws,
                    // the catch supplies the zero text, and the field becomes 0.
                    try { strVal = record["ffPeriodBlair"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.ffPeriodBlair = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["FallBlair"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.FallBlair = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["SpringBlair"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.SpringBlair = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["SummerBlair"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.SummerBlair = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["ffPeriodBurlington"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.ffPeriodBurlington = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["FallBurlington"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.FallBurlington = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["SpringBurlington"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.SpringBurlington = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["SummerBurlington"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.SummerBurlington = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["ffPeriodChilton"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    // If any conversion throws here or later, the fields already set stay on a
                    // local item that is never returned, so the caller gets no partial record.
                    item.ffPeriodChilton = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["FallChilton"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.FallChilton = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["SpringChilton"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.SpringChilton = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["SummerChilton"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.SummerChilton = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["ffPeriodCrivitz"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.ffPeriodCrivitz = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["FallCrivitz"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.FallCrivitz = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["SpringCrivitz"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.SpringCrivitz = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["SummerCrivitz"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.SummerCrivitz = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["ffPeriodHancock"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.ffPeriodHancock = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["FallHancock"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.FallHancock = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["SpringHancock"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.SpringHancock = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["SummerHancock"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.SummerHancock = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["ffPeriodMadison"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.ffPeriodMadison = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["FallMadison"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.FallMadison = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["SpringMadison"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.SpringMadison = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["SummerMadison"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.SummerMadison = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["ffPeriodRichlandCenter"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.ffPeriodRichlandCenter = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["FallRichlandCenter"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.FallRichlandCenter = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["SpringRichlandCenter"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.SpringRichlandCenter = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["SummerRichlandCenter"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.SummerRichlandCenter = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["ffPeriodSpooner"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.ffPeriodSpooner = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["FallSpooner"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.FallSpooner = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["SpringSpooner"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.SpringSpooner = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["SummerSpooner"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.SummerSpooner = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    // Final station group. After SummerWillow, every value field has been assigned
                    // except possibly ID, which keeps the constructor's random value when its text
                    // did not parse.
                    try { strVal = record["ffPeriodWillow"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.ffPeriodWillow = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["FallWillow"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.FallWillow = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["SpringWillow"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.SpringWillow = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["SummerWillow"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.SummerWillow = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    #endregion

                    // Cleared last, so a row that threw partway never yields a record marked
                    // clean.
                    item.IsDirty = false;

                    // Each call returns a new instance, and no record is reused between rows, so a
                    // caller can change one record without affecting another.
                    return item;
                }
                catch { throw; }
            }
        }
        #endregion

        #region READER
        /// <summary>
        /// Reader for these rows. It supplies the private Mapper, so rows are mapped only through
        /// the rules above.
        /// </summary>
        public class Reader : SnapPlusReaderBase<ClimateData_Rainbins>
        {
            /// <summary>
            /// Builds a new Mapper on every call. The Mapper declares no fields, so a fresh
            /// instance maps a row just as a reused one would.
            /// </summary>
            protected override MapperBase<ClimateData_Rainbins> GetMapper()
            {
                // Typed as MapperBase, so callers of GetMapper work only through the base
                // contract. The private Mapper type cannot be named outside ClimateData_Rainbins.
                MapperBase<ClimateData_Rainbins> mapper = new Mapper();
                return mapper;
            }
            /// <summary>
            /// Sets nothing itself, so the connection is whatever SnapPlusReaderBase sets up on its
            /// own.
            /// </summary>
            public Reader() { }
            /// <summary>
            /// Lets a caller point this reader at a specific database instead of the default
            /// connection.
            /// </summary>
            public Reader(string connectionString) { ConnectionString = connectionString; }
        }
        #endregion

    }
}
