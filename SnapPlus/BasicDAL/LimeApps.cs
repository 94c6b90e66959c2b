/*
 * Holds one lime application on a field for a crop year, with its source, season, rate and applied
 * totals, and moves it between database records and LimeAppsList in BasicDataAccess.Data. The
 * nested Reader passes a private Mapper to the reader base class; Map fills each column from an
 * IDataRecord, using separate defaults for a missing column and a blank value, and clears IsDirty
 * last. AddToList merges an instance by ID, preferring the match on the same field, deletes every
 * other match and saves. CopyTo carries every column, and Equals compares the same columns.
 */
using System;
using System.Collections.Generic;
using System.Data;

using SnapPlus.Utility;
using BasicDAL.Abstract;

namespace SnapPlus.BasicDAL
{
    public class LimeApps : SnapPlusBase<LimeApps>
    {
        #region Private Variables
        // database columns

        private Guid m_ID = Guid.NewGuid();
        private Guid m_farmID;
        private Guid m_fieldID;
        private Guid m_sourceID;
        private string m_sourceName = "";

        private int m_CropYear;
        private int m_SeasonCode;
        /// <summary>
        /// Default season for a new application and for a missing Season column; the Season setter
        /// itself turns null into an empty string.
        /// </summary>
        private string m_Season = "Fall";
        /// <summary>
        /// -1 is the default both here and when the AcresCode column is missing.
        /// </summary>
        private int m_AcresCode = -1;
        /// <summary>
        /// Defaults to 65, but Map sets it to 0 when the NI column is present and blank.
        /// </summary>
        private double m_NI = 65.0;
        private double m_Rate;
        private double m_TotalAt65NI;
        private double m_TotalApplied;
        private double m_AppliedRate;
        private double m_AppliedAcres;
        /// <summary>
        /// Defaults to 100 for a new application or a missing column; a blank column value maps to
        /// 0.
        /// </summary>
        private double m_PercentOfField = 100.0;
        private string m_Notes = "";
        private bool m_IsActual;
        /// <summary>
        /// New applications start active; a missing IsActive column also maps to true.
        /// </summary>
        private bool m_IsActive = true;

        /// <summary>
        /// Starts true so a new application counts as unsaved; every setter sets it again and Map
        /// clears it after loading.
        /// </summary>
        private bool m_isDirty = true;
        #endregion
        #region Contructors
        public LimeApps()
        {
        }
        #endregion
        #region Public Properties
        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }
        /// <summary>
        /// The value is round-tripped through its string form, so the stored Guid equals the one
        /// passed in.
        /// </summary>
        public Guid ID { get { return m_ID; } set { string value1 = value.ToString(); m_ID = Guid.Parse(value1); this.IsDirty = true; } }
        public Guid farmID { get { return m_farmID; } set { string value1 = value.ToString(); m_farmID = Guid.Parse(value1); this.IsDirty = true; } }
        public Guid fieldID { get { return m_fieldID; } set { string value1 = value.ToString(); m_fieldID = Guid.Parse(value1); this.IsDirty = true; } }
        public Guid sourceID { get { return m_sourceID; } set { string value1 = value.ToString(); m_sourceID = Guid.Parse(value1); this.IsDirty = true; } }
        public string sourceName { get { return m_sourceName; } set { String value1 = value ?? ""; m_sourceName = value1; this.IsDirty = true; } }
        public int CropYear { get { return m_CropYear; } set { this.m_CropYear = value; this.IsDirty = true; } }
        public int SeasonCode { get { return m_SeasonCode; } set { this.m_SeasonCode = value; this.IsDirty = true; } }
        public string Season { get { return m_Season; } set { String value1 = value ?? ""; m_Season = value1; this.IsDirty = true; } }
        public int AcresCode { get { return m_AcresCode; } set { this.m_AcresCode = value; this.IsDirty = true; } }
        public double NI { get { return m_NI; } set { this.m_NI = value; this.IsDirty = true; } }
        public double Rate { get { return m_Rate; } set { this.m_Rate = value; this.IsDirty = true; } }
        public double TotalAt65NI { get { return m_TotalAt65NI; } set { this.m_TotalAt65NI = value; this.IsDirty = true; } }
        public double TotalApplied { get { return m_TotalApplied; } set { this.m_TotalApplied = value; this.IsDirty = true; } }
        public double AppliedRate { get { return m_AppliedRate; } set { this.m_AppliedRate = value; this.IsDirty = true; } }
        public double AppliedAcres { get { return m_AppliedAcres; } set { this.m_AppliedAcres = value; this.IsDirty = true; } }
        public double PercentOfField { get { return m_PercentOfField; } set { this.m_PercentOfField = value; this.IsDirty = true; } }
        public string Notes { get { return m_Notes; } set { String value1 = value ?? ""; m_Notes = value1; this.IsDirty = true; } }
        public bool IsActual { get { return m_IsActual; } set { this.m_IsActual = value; this.IsDirty = true; } }
        public bool IsActive { get { return m_IsActive; } set { this.m_IsActive = value; this.IsDirty = true; } }

        #endregion
        #region Validation
        /// <summary>
        /// A null or empty Season becomes "Fall", and a null or empty sourceName is set to an empty
        /// string, which still marks the application dirty.
        /// </summary>
        public void Validate()
        {
            if (sourceName == null) sourceName = "";
            if (sourceName.Length == 0) sourceName = "";
            if (Season == null) Season = "Fall";
            if (Season.Length == 0) Season = "Fall";
            if (Notes == null) Notes = "";
        }
        #endregion
        #region Data Operations
        /// <summary>
        /// Items in the list match by ID, so other applications on the same field are not matches.
        /// The item matching both ID and fieldID, or else the first match, takes obj's values.
        /// Returns true only when nothing matched.
        /// </summary>
        public bool AddToList(LimeApps obj, bool save)
        {

            // now search the list - this is the list that is used in the scenario which is what we want to save
            List<LimeApps> found = BasicDataAccess.Data.LimeAppsList.FindAll(delegate (LimeApps f) { return f.ID.Equals(obj.ID); });
            int cnt = found.Count;
            // Index in found of the entry that survives the duplicate deletion; stays 0 unless
            // values are copied into another match.
            int keep = 0;

            // if there were no matches then we can just add it
            if (cnt == 0) BasicDataAccess.Data.LimeAppsList.Add(obj);
            else
            {
                // there was a match, so I will copy this non-database object values into the one in the database which should have the same ID
                int pos = found.FindIndex(delegate (LimeApps f) { return (f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID)); });
                // Every entry in found already shares obj's ID, so the Guid.Empty test below is
                // true only when obj.ID itself is Guid.Empty, and in that case obj is appended
                // alongside the kept match.
                if (pos < 0) pos = 0;

                // When obj is added here, found[0] is kept and the rest are deleted.
                if (pos < 0 ||found[pos] == null || found[pos].ID.Equals(Guid.Empty))
                    BasicDataAccess.Data.LimeAppsList.Add(obj);
                else
                {
                    LimeApps t = found[pos];
                    // CopyTo writes obj's values into the listed instance and keeps its ID, so the
                    // entry is updated in place.
                    t = obj.CopyTo(t.ID, t);
                    keep = pos;
                }
            }


            // now we need to delete any duplicates
            if (cnt > 0)
            {
                // Example: found holds three entries and found[2] has obj's fieldID; keep is 2, so
                // found[0] and found[1] are deleted and found[2] remains.
                for (int i = 0; i < cnt; i++)
                    if (i != keep) BasicDataAccess.Data.Delete(found[i]);

                // Saves after the deletions whenever any match existed, regardless of the save
                // argument.
                BasicDataAccess.Data.Save(typeof(LimeApps));
            }

            // A brand new entry is saved only here, so save false leaves it unsaved.
            if (save) BasicDataAccess.Data.Save(typeof(LimeApps));

            // True only when obj was appended because no entry had its ID; an append in the
            // Guid.Empty case still returns false.
            return (cnt == 0);
        }
        /// <summary>
        /// Copies every column into obj, creating one when obj is null, then replaces the ID with
        /// objID unless objID is Guid.Empty.
        /// </summary>
        public LimeApps CopyTo(Guid objID, LimeApps obj)
        {

            if (obj == null) obj = new LimeApps();

            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.fieldID = this.fieldID;
            obj.sourceID = this.sourceID;
            obj.sourceName = this.sourceName;
            obj.CropYear = this.CropYear;
            obj.SeasonCode = this.SeasonCode;
            obj.Season = this.Season;
            obj.AcresCode = this.AcresCode;
            obj.NI = this.NI;
            obj.Rate = this.Rate;
            obj.TotalAt65NI = this.TotalAt65NI;
            obj.TotalApplied = this.TotalApplied;
            obj.AppliedRate = this.AppliedRate;
            obj.AppliedAcres = this.AppliedAcres;
            obj.PercentOfField = this.PercentOfField;
            obj.Notes = this.Notes;
            obj.IsActual = this.IsActual;
            obj.IsActive = this.IsActive;

            if (!objID.Equals(Guid.Empty)) obj.ID = objID;

            return obj;
        }
        /// <summary>
        /// Compares every column, with doubles such as NI and Rate checked by exact equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;

            return (this.ID == ((LimeApps)obj).ID &&
                    this.farmID == ((LimeApps)obj).farmID &&
                    this.fieldID == ((LimeApps)obj).fieldID &&
                    this.sourceID == ((LimeApps)obj).sourceID &&
                    this.sourceName == ((LimeApps)obj).sourceName &&
                    this.CropYear == ((LimeApps)obj).CropYear &&
                    this.SeasonCode == ((LimeApps)obj).SeasonCode &&
                    this.Season == ((LimeApps)obj).Season &&
                    this.AcresCode == ((LimeApps)obj).AcresCode &&
                    this.NI == ((LimeApps)obj).NI &&
                    this.Rate == ((LimeApps)obj).Rate &&
                    this.TotalAt65NI == ((LimeApps)obj).TotalAt65NI &&
                    this.TotalApplied == ((LimeApps)obj).TotalApplied &&
                    this.AppliedRate == ((LimeApps)obj).AppliedRate &&
                    this.AppliedAcres == ((LimeApps)obj).AppliedAcres &&
                    this.PercentOfField == ((LimeApps)obj).PercentOfField &&
                    this.Notes == ((LimeApps)obj).Notes &&
                    this.IsActual == ((LimeApps)obj).IsActual &&
                    this.IsActive == ((LimeApps)obj).IsActive);
        }
        /// <summary>
        /// Only ID feeds the hash, which stays consistent with Equals because equal applications
        /// share an ID.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        #endregion

        #region Mapper
        private class Mapper : MapperBase<LimeApps>
        {

            /// <summary>
            /// Each column is read inside its own try, so a column absent from the query falls back
            /// to a default while present values are converted; a conversion that fails propagates
            /// out of Map.
            /// </summary>
            protected override LimeApps Map(IDataRecord record)
            {
                try
                {
                    LimeApps obj = new LimeApps();

                    String temp;
                    Guid scenarioID;
                    Guid obj1;

                    // try to get all of the columns that have been requested.  If they weren't included in the search
                    // or if they are null in the database, then use default value

                    try { temp = record["ID"].ToString(); } catch { obj1 = Guid.NewGuid(); temp = obj1.ToString(); }                   // UniqueIdentifier
                    // An ID shorter than 36 characters, such as the empty text of a null column,
                    // becomes Guid.Empty, while an absent ID column gets a new Guid.
                    if (temp.Length < 36) { obj1 = new Guid(); temp = obj1.ToString(); }

                    if (Guid.TryParse(temp, out scenarioID)) obj.ID = scenarioID;


                    try { temp = record["farmID"].ToString(); } catch { obj1 = new Guid(); temp = obj1.ToString(); }                   // UniqueIdentifier
                    if (temp.Length < 36) { obj1 = new Guid(); temp = obj1.ToString(); }

                    // farmID, fieldID and sourceID likewise become Guid.Empty when absent or null.
                    if (Guid.TryParse(temp, out scenarioID)) obj.farmID = scenarioID;

                    try { temp = record["fieldID"].ToString(); } catch { obj1 = new Guid(); temp = obj1.ToString(); }                   // UniqueIdentifier
                    if (temp.Length < 36) { obj1 = new Guid(); temp = obj1.ToString(); }

                    if (Guid.TryParse(temp, out scenarioID)) obj.fieldID = scenarioID;

                    try { temp = record["sourceID"].ToString(); } catch { obj1 = new Guid(); temp = obj1.ToString(); }                   // UniqueIdentifier
                    if (temp.Length < 36) { obj1 = new Guid(); temp = obj1.ToString(); }

                    if (Guid.TryParse(temp, out scenarioID)) obj.sourceID = scenarioID;

                    try { temp = record["sourceName"].ToString(); } catch { temp = ""; }
                    obj.sourceName = temp;

                    try { temp = record["CropYear"].ToString(); } catch { temp = "0"; }                   // Integer
                    obj.CropYear = Convert.ToInt32(temp);

                    try { temp = record["SeasonCode"].ToString(); } catch { temp = "0"; }                   // Integer
                    obj.SeasonCode = Convert.ToInt32(temp);

                    // A missing Season gives "Fall"; a null one gives an empty string that
                    // Validate later turns into "Fall".
                    try { temp = record["Season"].ToString(); } catch { temp = "Fall"; }
                    obj.Season = temp;

                    // A missing AcresCode reads as -1, matching the field default.
                    try { temp = record["AcresCode"].ToString(); } catch { temp = "-1"; }                   // Integer
                    obj.AcresCode = Convert.ToInt32(temp);

                    // A missing NI column gives 65, but a blank value gives 0 through the check
                    // below.
                    try { temp = record["NI"].ToString(); } catch { temp = "65"; }                   // Double
                    if (temp == "") temp = "0";     // the database sometimes corrupts this into nothing
                    obj.NI = Convert.ToDouble(temp);

                    try { temp = record["Rate"].ToString(); } catch { temp = "0"; }                   // Double
                    if (temp == "") temp = "0";     // the database sometimes corrupts this into nothing
                    obj.Rate = Convert.ToDouble(temp);
                    try { temp = record["TotalAt65NI"].ToString(); } catch { temp = "0"; }                   // Double
                    if (temp == "") temp = "0";     // the database sometimes corrupts this into nothing
                    obj.TotalAt65NI = Convert.ToDouble(temp);
                    try { temp = record["TotalApplied"].ToString(); } catch { temp = "0"; }                   // Double
                    if (temp == "") temp = "0";     // the database sometimes corrupts this into nothing
                    obj.TotalApplied = Convert.ToDouble(temp);
                    try { temp = record["AppliedRate"].ToString(); } catch { temp = "0"; }                   // Double
                    if (temp == "") temp = "0";     // the database sometimes corrupts this into nothing
                    obj.AppliedRate = Convert.ToDouble(temp);
                    try { temp = record["AppliedAcres"].ToString(); } catch { temp = "0"; }                   // Double
                    if (temp == "") temp = "0";     // the database sometimes corrupts this into nothing
                    obj.AppliedAcres = Convert.ToDouble(temp);
                    // Likewise a missing PercentOfField gives 100 and a blank one gives 0.
                    try { temp = record["PercentOfField"].ToString(); } catch { temp = "100"; }                   // Double
                    if (temp == "") temp = "0";     // the database sometimes corrupts this into nothing
                    obj.PercentOfField = Convert.ToDouble(temp);

                    try { temp = record["Notes"].ToString(); } catch { temp = ""; }
                    obj.Notes = temp;
                    // Convert.ToBoolean accepts "True" and "False" in any letter case, the forms a
                    // boolean column's ToString produces.
                    try { temp = record["IsActual"].ToString(); } catch { temp = "false"; }                   // Boolean
                    obj.IsActual = Convert.ToBoolean(temp);
                    // A missing IsActive column maps to true, matching the field default.
                    try { temp = record["IsActive"].ToString(); } catch { temp = "true"; }                   // Boolean
                    obj.IsActive = Convert.ToBoolean(temp);

                    // Cleared last because every property assignment above set IsDirty.
                    obj.IsDirty = false;

                    return obj;
                }
                catch
                {
                    // Rethrows any conversion failure unchanged to the caller.
                    throw;
                }
            }
        }
        #endregion
        #region Reader
        /// <summary>
        /// Gives the shared reader base this type's Mapper, so queries through it yield LimeApps
        /// instances.
        /// </summary>
        public class Reader : SnapPlusReaderBase<LimeApps>
        {
            protected override MapperBase<LimeApps> GetMapper()
            {
                return new Mapper();
            }

            public Reader()
            {
            }

            public Reader(string connectionString)
            {
                this.ConnectionString = connectionString;
            }
        }
        #endregion
    }
}
