/*
 * Holds one fertilizer application record, raises a dirty flag from every property setter, and
 * builds records from data rows through a nested mapper that the Reader hands to its base reader.
 * AddToList merges a record into the shared FertilizerAppsList in BasicDataAccess.Data: it copies
 * onto an existing entry with the same ID through CopyTo, or adds it, then deletes any extra
 * entries with that ID and saves. Equals compares every field, while GetHashCode uses only ID. The
 * mapper sets every property first and clears IsDirty last, so a freshly loaded record reads as
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

using BasicDAL.Abstract;

namespace SnapPlus.BasicDAL
{
    /// <summary>
    /// One fertilizer application on a field. A new record defaults to solid, active, covering 100
    /// percent of the field, with AcresCode -1.
    /// </summary>
    public class FertilizerApps: SnapPlusBase<FertilizerApps>
    {
        #region Constructors

        public FertilizerApps() { }

        #endregion Constructors

        #region Special Properties
        /// <summary>
        /// Starts true, so a record built with new counts as changed until something clears the
        /// flag, as Map does after loading a row.
        /// </summary>
        private bool m_isDirty = true;
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }
        #endregion Special Properties

        #region Public Properties
        /// <summary>
        /// Each new instance gets its own random ID, so two new records never share an ID unless
        /// one is assigned.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        public Guid ID
        {
            get { return m_ID; }
            set
            {
                // The Guid is round-tripped through its string form, which stores a value equal to
                // the one given. Like every setter here, it sets IsDirty even when the value is
                // unchanged.
                String s = value.ToString();
                m_ID = Guid.Parse(s);
                IsDirty = true;
            }
        }

        private Guid m_farmID;
        public Guid farmID
        {
            get { return m_farmID; }
            set
            {
                String s = value.ToString();
                m_farmID = Guid.Parse(s);
                IsDirty = true;

            }
        }

        private Guid m_fieldID;
        public Guid fieldID
        {
            get { return m_fieldID; }
            set
            {
                String s = value.ToString();
                m_fieldID = Guid.Parse(s);
                IsDirty = true;

            }
        }

        private Guid m_sourceID;
        public Guid sourceID
        {
            get { return m_sourceID; }
            set
            {
                String s = value.ToString();
                m_sourceID = Guid.Parse(s);
                IsDirty = true;

            }
        }

        private String m_sourceName = "";
        public String sourceName
        {
            get { return m_sourceName; }
            set
            {
                // Null becomes "", so sourceName and the other string properties hold "" rather
                // than null after any assignment.
                String s = value ?? "";
                m_sourceName = s;
                IsDirty = true;
            }
        }

        private int m_CropYear = 0;
        public int CropYear
        {
            get { return m_CropYear; }
            set
            {
                m_CropYear = value;
                IsDirty = true;
            }
        }

        private int m_SeasonCode = 0;
        public int SeasonCode
        {
            get { return m_SeasonCode; }
            set
            {
                m_SeasonCode = value;
                IsDirty = true;
            }
        }

        private String m_Season = "Fall";
        public String Season
        {
            get { return m_Season; }
            set
            {
                // A null Season is stored as "", not the "Fall" default. Validate turns it back
                // into "Fall".
                String s = value ?? "";
                m_Season = s;
                IsDirty = true;
            }
        }

        private int m_TimingCode = 0;
        public int TimingCode
        {
            get { return m_TimingCode; }
            set
            {
                m_TimingCode = value;
                IsDirty = true;
            }
        }

        private bool m_IsSolid = true;
        public bool IsSolid
        {
            get { return m_IsSolid; }
            set
            {
                m_IsSolid = value;
                IsDirty = true;
            }
        }

        private int m_Incorp = 0;
        public int Incorp
        {
            get { return m_Incorp; }
            set
            {
                m_Incorp = value;
                IsDirty = true;
            }
        }

        /// <summary>
        /// The mapper falls back to the same -1 when the column is missing.
        /// </summary>
        private int m_AcresCode = -1;
        public int AcresCode
        {
            get { return m_AcresCode; }
            set
            {
                m_AcresCode = value;
                IsDirty = true;
            }
        }

        private double m_Rate = 0;
        public double Rate
        {
            get { return m_Rate; }
            set
            {
                m_Rate = value;
                IsDirty = true;
            }
        }

        private String m_RateUnits = "";
        public String RateUnits
        {
            get { return m_RateUnits; }
            set
            {
                String s = value ?? "";
                m_RateUnits = s;
                IsDirty = true;
            }
        }

        private double m_TotalApplied = 0;
        public double TotalApplied
        {
            get { return m_TotalApplied; }
            set
            {
                m_TotalApplied = value;
                IsDirty = true;
            }
        }

        private double m_AppliedRate = 0;
        public double AppliedRate
        {
            get { return m_AppliedRate; }
            set
            {
                m_AppliedRate = value;
                IsDirty = true;
            }
        }

        private double m_AppliedAcres = 0;
        public double AppliedAcres
        {
            get { return m_AppliedAcres; }
            set
            {
                m_AppliedAcres = value;
                IsDirty = true;
            }
        }

        /// <summary>
        /// The value is a percentage, so 100.0 means the whole field, matching the class summary.
        /// </summary>
        private double m_PercentOfField = 100.0;
        public double PercentOfField
        {
            get { return m_PercentOfField; }
            set
            {
                m_PercentOfField = value;
                IsDirty = true;
            }
        }

        private String m_appTime = "";
        public String appTime
        {
            get { return m_appTime; }
            set
            {
                String s = value ?? "";
                m_appTime = s;
                IsDirty = true;
            }
        }

        private String m_Notes = "";
        public String Notes
        {
            get { return m_Notes; }
            set
            {
                String s = value ?? "";
                m_Notes = s;
                IsDirty = true;
            }
        }

        private bool m_IsActual = false;
        public bool IsActual
        {
            get { return m_IsActual; }
            set
            {
                m_IsActual = value;
                IsDirty = true;
            }
        }

        private bool m_IsActive = true;
        public bool IsActive
        {
            get { return m_IsActive; }
            set
            {
                m_IsActive = value;
                IsDirty = true;
            }
        }
        #endregion Public Properties

        #region Public Methods
        public void Validate()
        {
            // Assigning "" when the value is already "" still runs the setter, which marks the
            // record dirty.
            if (sourceName == null) { sourceName = ""; }
            if (sourceName.Length == 0) { sourceName = ""; }

            // "Fall" matches the field default and the mapper fallback. Null or empty Season both
            // become "Fall".
            if (Season == null) { Season = "Fall"; }
            if (Season.Length == 0) { Season = "Fall"; }

            // RateUnits and Notes get only a null check, so an empty value is left alone and does
            // not mark the record dirty.
            if (RateUnits == null) { RateUnits = ""; }

            if (appTime == null) { appTime = ""; }
            if (appTime.Length == 0) { appTime = ""; }

            if (Notes == null) { Notes = ""; }

        }
        /// <summary>
        /// Matches on ID only, so other applications stored for the same field are not matches.
        /// </summary>
        public bool AddToList(FertilizerApps obj, bool save)
        {
            //findall on original list incase it contains one of the same ID.  We can't just use .contains because the VM's will produce unique instances of the same object.

            List<FertilizerApps> objsInList = BasicDataAccess.Data.FertilizerAppsList.FindAll(f => f.ID.Equals(obj.ID));
            // FindAll returns a separate list, so adding obj to the shared list below does not
            // change objsInList or count, and the delete loop sees only the matches found at the
            // start.
            int count = objsInList.Count;
            // Stays 0 when obj is added rather than copied, so the first match survives the delete
            // loop.
            int keep = 0;

            if (count == 0)
            {
                BasicDataAccess.Data.FertilizerAppsList.Add(obj);
            }
            else
            {
                // Updates in place the entry that matches both ID and fieldID, or else the first
                // entry with the ID.
                int i = objsInList.FindIndex(f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID));
                // FindIndex gives -1 when no match shares obj's fieldID, so the first ID match is
                // used. Example: with three matches and only the second sharing fieldID, i is 1;
                // entry 1 is updated and entries 0 and 2 are deleted.
                if (i < 0) i = 0;
                // An existing entry with a Guid.Empty ID is never overwritten; obj is added
                // alongside it instead.
                if (i >= 0 && objsInList[i] != null && !objsInList[i].ID.Equals(Guid.Empty))
                {
                    FertilizerApps o = objsInList[i];
                    // Since o is not null, CopyTo writes obj's values into o and returns o itself.
                    // The updated data lives in the instance already in the list, and obj is not
                    // inserted.
                    o = obj.CopyTo(o.ID, o);  //pass in same ID. If ID doesn't match, it is possible to duplicate
                    keep = i;
                }
                else { BasicDataAccess.Data.FertilizerAppsList.Add(obj); }
            }

            // Deletes every match in objsInList but the updated one (else the first), that is, extra
            // entries that share obj's ID.
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    // Every match except the one at index keep is passed to Delete.
                    if (i != keep) BasicDataAccess.Data.Delete(objsInList[i]);
                }
                BasicDataAccess.Data.Save(typeof(FertilizerApps));
            }

            // When nothing matched, this flag alone decides whether the new entry is saved now.
            if (save == true) { BasicDataAccess.Data.Save(typeof(FertilizerApps)); }

            // True only when nothing matched by ID. Adding obj through the else branch
            // still returns false.
            return count == 0;
        }
        /// <summary>
        /// Copies all fields. A non-empty objID replaces the copied ID.
        /// </summary>
        public FertilizerApps CopyTo(Guid objID, FertilizerApps obj)
        {
            // A new instance starts with its own random ID, which the next line overwrites.
            if (obj == null) { obj = new FertilizerApps(); }
            // Copying goes through the setters, so the target ends up marked dirty.
            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.fieldID = this.fieldID;
            obj.sourceID = this.sourceID;
            obj.sourceName = this.sourceName;
            obj.CropYear = this.CropYear;
            obj.SeasonCode = this.SeasonCode;
            obj.Season = this.Season;
            obj.TimingCode = this.TimingCode;
            obj.IsSolid = this.IsSolid;
            obj.Incorp = this.Incorp;
            obj.AcresCode = this.AcresCode;
            obj.Rate = this.Rate;
            obj.RateUnits = this.RateUnits;
            obj.TotalApplied = this.TotalApplied;
            obj.AppliedRate = this.AppliedRate;
            obj.AppliedAcres = this.AppliedAcres;
            obj.PercentOfField = this.PercentOfField;
            obj.appTime = this.appTime;
            obj.Notes = this.Notes;
            obj.IsActual = this.IsActual;
            obj.IsActive = this.IsActive;

            // AddToList passes the existing entry's ID, so that entry keeps its own ID. Passing
            // Guid.Empty keeps this.ID.
            if (!objID.Equals(Guid.Empty)) { obj.ID = objID; }

            return obj;

        }
        /// <summary>
        /// The doubles are compared exactly, so values produced by different arithmetic routes can
        /// make two records unequal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            // A null value cannot be cast to any type.

            if (obj == null || GetType() != obj.GetType()) { return false; }
            // Records that are equal always share an ID, so hashing on ID alone agrees with this
            // comparison.
            return  (this.ID == ((FertilizerApps)obj).ID) &&
                    (this.farmID == ((FertilizerApps)obj).farmID) &&
                    (this.fieldID == ((FertilizerApps)obj).fieldID) &&
                    (this.sourceID == ((FertilizerApps)obj).sourceID) &&
                    (this.sourceName == ((FertilizerApps)obj).sourceName) &&
                    (this.CropYear == ((FertilizerApps)obj).CropYear) &&
                    (this.SeasonCode == ((FertilizerApps)obj).SeasonCode) &&
                    (this.Season == ((FertilizerApps)obj).Season) &&
                    (this.TimingCode == ((FertilizerApps)obj).TimingCode) &&
                    (this.IsSolid == ((FertilizerApps)obj).IsSolid) &&
                    (this.Incorp == ((FertilizerApps)obj).Incorp) &&
                    (this.AcresCode == ((FertilizerApps)obj).AcresCode) &&
                    (this.Rate == ((FertilizerApps)obj).Rate) &&
                    (this.RateUnits == ((FertilizerApps)obj).RateUnits) &&
                    (this.TotalApplied == ((FertilizerApps)obj).TotalApplied) &&
                    (this.AppliedRate == ((FertilizerApps)obj).AppliedRate) &&
                    (this.AppliedAcres == ((FertilizerApps)obj).AppliedAcres) &&
                    (this.PercentOfField == ((FertilizerApps)obj).PercentOfField) &&
                    (this.appTime == ((FertilizerApps)obj).appTime) &&
                    (this.Notes == ((FertilizerApps)obj).Notes) &&
                    (this.IsActual == ((FertilizerApps)obj).IsActual) &&
                    (this.IsActive == ((FertilizerApps)obj).IsActive);

        }
        /// <summary>
        /// ID has a public setter. Changing it after the record is placed in a hash-based
        /// collection changes its hash, so lookups there will miss the record.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        #endregion Public Methods

        #region Private Methods
        #endregion Private Methods


        /// <summary>
        /// Builds an application from one row. Missing columns fall back to the same defaults the
        /// fields start with.
        /// </summary>
        private class Mapper: MapperBase<FertilizerApps>
        {
            /// <summary>
            /// Each column read is wrapped so that a missing column, where the indexer throws,
            /// takes the default. A value that is present but fails conversion propagates out
            /// through the outer rethrow.
            /// </summary>
            protected override FertilizerApps Map(IDataRecord record)
            {
                try
                {
                    FertilizerApps newObj = new FertilizerApps();
                    string s = null;
                    Guid guid;

                    // A missing ID column yields a new random Guid instead of Guid.Empty.
                    try { s = record["ID"].ToString(); }
                    catch { guid = Guid.NewGuid(); s = guid.ToString(); }

                    // 36 is the length of a hyphenated Guid string. A shorter value, such as ""
                    // from a null cell, becomes Guid.Empty, which then parses and is stored. A
                    // value of 36 or more characters that fails TryParse leaves the random ID from
                    // the constructor.
                    if (s.Length < 36) { guid = new Guid(); s = guid.ToString(); }
                    if (Guid.TryParse(s, out guid)) { newObj.ID = guid; }

                    // Unlike ID, which gets a random value when its column is missing, the
                    // reference IDs fall back to Guid.Empty.
                    try { s = record["farmID"].ToString(); }
                    catch { guid = new Guid(); s = guid.ToString(); }

                    // When farmID cannot be parsed, the property keeps its default Guid.Empty. The
                    // same holds for fieldID and sourceID below.
                    if (s.Length < 36) { guid = new Guid(); s = guid.ToString(); }
                    if (Guid.TryParse(s, out guid)) { newObj.farmID = guid; }

                    try { s = record["fieldID"].ToString(); }
                    catch { guid = new Guid(); s = guid.ToString(); }

                    if (s.Length < 36) { guid = new Guid(); s = guid.ToString(); }
                    if (Guid.TryParse(s, out guid)) { newObj.fieldID = guid; }

                    try { s = record["sourceID"].ToString(); }
                    catch { guid = new Guid(); s = guid.ToString(); }

                    if (s.Length < 36) { guid = new Guid(); s = guid.ToString(); }
                    if (Guid.TryParse(s, out guid)) { newObj.sourceID = guid; }

                    try { s = record["sourceName"].ToString(); }
                    catch { s = ""; }
                    // A null cell gives DBNull, whose ToString is "", so sourceName loads as "".
                    newObj.sourceName = s;

                    try { s = record["CropYear"].ToString(); }
                    catch { s = "0"; }
                    // CropYear has no empty-to-"0" step, so an empty cell makes Convert.ToInt32
                    // throw. The same holds for SeasonCode and TimingCode.
                    newObj.CropYear = Convert.ToInt32(s);

                    try { s = record["SeasonCode"].ToString(); }
                    catch { s = "0"; }
                    newObj.SeasonCode = Convert.ToInt32(s);

                    try { s = record["Season"].ToString(); }
                    catch { s = "Fall"; }
                    // An empty Season cell loads as "", not "Fall", until Validate runs.
                    newObj.Season = s;

                    try { s = record["TimingCode"].ToString(); }
                    catch { s = "0"; }
                    newObj.TimingCode = Convert.ToInt32(s);

                    try { s = record["IsSolid"].ToString(); }
                    catch { s = "true"; }
                    // Convert.ToBoolean accepts "True" or "False" in any letter case. An empty
                    // cell throws here, and the same holds for IsActual and IsActive.
                    newObj.IsSolid = Convert.ToBoolean(s);

                    try { s = record["Incorp"].ToString(); }
                    catch { s = "0"; }
                    // Incorp, unlike the other integer columns, turns an empty cell into 0 before
                    // conversion.
                    if (s == "") { s = "0"; }
                    newObj.Incorp = Convert.ToInt32(s);

                    try { s = record["AcresCode"].ToString(); }
                    catch { s = "-1"; }
                    // The fallback matches the field default of -1. An empty cell still throws in
                    // Convert.ToInt32.
                    newObj.AcresCode = Convert.ToInt32(s);

                    try { s = record["Rate"].ToString(); }
                    catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    newObj.Rate = Convert.ToDouble(s);

                    try { s = record["RateUnits"].ToString(); }
                    catch { s = ""; }
                    newObj.RateUnits = s;

                    try { s = record["TotalApplied"].ToString(); }
                    catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    newObj.TotalApplied = Convert.ToDouble(s);

                    try { s = record["AppliedRate"].ToString(); }
                    catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    newObj.AppliedRate = Convert.ToDouble(s);

                    try { s = record["AppliedAcres"].ToString(); }
                    catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    newObj.AppliedAcres = Convert.ToDouble(s);

                    try { s = record["PercentOfField"].ToString(); }
                    catch { s = "100"; }
                    // A missing column gives 100, but an empty value gives 0. So a null
                    // PercentOfField cell loads as 0 percent.
                    if (s == "") { s = "0"; }
                    newObj.PercentOfField = Convert.ToDouble(s);

                    try { s = record["appTime"].ToString(); }
                    catch { s = ""; }
                    // appTime is stored exactly as read, so an empty cell gives "".
                    newObj.appTime = s;

                    try { s = record["Notes"].ToString(); }
                    catch { s = ""; }
                    newObj.Notes = s;

                    try { s = record["IsActual"].ToString(); }
                    catch { s = "false"; }
                    newObj.IsActual = Convert.ToBoolean(s);

                    try { s = record["IsActive"].ToString(); }
                    catch { s = "true"; }
                    newObj.IsActive = Convert.ToBoolean(s);

                    // Reset last, after all the setters above have marked the record dirty.
                    newObj.IsDirty = false;
                    return newObj;

                }
                catch { throw; }
            }
        }
        /// <summary>
        /// Reads FertilizerApps rows by giving the base reader this file's Mapper. The
        /// parameterless constructor leaves ConnectionString to whatever the base class provides.
        /// </summary>
        public class Reader : SnapPlusReaderBase<FertilizerApps>
        {
            protected override MapperBase<FertilizerApps> GetMapper()
            {
                // A new Mapper is created on each call, so it carries no state from one read to
                // the next.
                return new Mapper();
            }
            public Reader() { }
            public Reader(String connectionString) { this.ConnectionString = connectionString; }
        }
    }
}
