/*
 * Holds one record linking a source, season, acres code, spread method and rate to a rotation
 * year. It moves that record between database rows, the shared RotationAppsList and other
 * instances. Setters mark the record dirty and store "" in place of null strings, and a new record
 * starts dirty with Season "Fall" and AcresCode -1. The nested Reader supplies the private Mapper,
 * which reads each column by name with fallbacks and clears the dirty flag last. AddToList merges
 * by ID through CopyTo and deletes extra matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BasicDAL;
using BasicDAL.Abstract;
using SnapPlus.Abstract;

namespace SnapPlus.BasicDAL
{
    public class RotationApps : SnapPlusBase<RotationApps>
    {
        #region Fields

        private Guid m_ID = Guid.NewGuid();
        private Guid m_farmID;
        private Guid m_rotationID;
        private Guid m_rotYearID;
        private Guid m_sourceID;
        private string m_sourceName = "";
        private string m_SourceClass = "";
        private int m_SeasonCode;
        /// <summary>
        /// Both Validate, for an empty value, and Map, for a missing column, fall back to "Fall".
        /// </summary>
        private string m_Season = "Fall";
        /// <summary>
        /// Map uses the same -1 when the AcresCode column is missing or blank.
        /// </summary>
        private int m_AcresCode = -1;
        private string m_appTime = "";
        private int m_SpreadMethod;
        private double m_Rate;
        private string m_Notes = "";
        /// <summary>
        /// Starts true, so a new record counts as unsaved until Map clears the flag.
        /// </summary>
        private bool m_isDirty = true;

        #endregion

        #region CTORs

        public RotationApps()
        {
        }

        #endregion
        #region Properties

        public bool IsDirty
        {
            get { return m_isDirty; }
            // Stores exactly the given value and does not go through the dirty marking the other
            // setters apply.
            set { m_isDirty = value; }
        }
        public Guid ID
        {
            get { return m_ID; }
            // Each Guid setter rebuilds an equal Guid from its string and marks the record dirty.
            set { m_ID = new Guid(value.ToString()); this.IsDirty = true; }
        }
        public Guid farmID
        {
            get { return m_farmID; }
            set { m_farmID = new Guid(value.ToString()); this.IsDirty = true; }
        }
        public Guid rotationID
        {
            get { return m_rotationID; }
            set { m_rotationID = new Guid(value.ToString()); this.IsDirty = true; }
        }
        public Guid rotYearID
        {
            get { return m_rotYearID; }
            set { m_rotYearID = new Guid(value.ToString()); this.IsDirty = true; }
        }
        public Guid sourceID
        {
            get { return m_sourceID; }
            set { m_sourceID = new Guid(value.ToString()); this.IsDirty = true; }
        }
        public string sourceName
        {
            get { return m_sourceName; }
            // Storing "" for null keeps every string property non-null.
            set { m_sourceName = (value == null ? "" : value); this.IsDirty = true; }
        }
        public string SourceClass
        {
            get { return m_SourceClass; }
            set { m_SourceClass = (value == null ? "" : value); this.IsDirty = true; }
        }
        public int SeasonCode
        {
            get { return m_SeasonCode; }
            set { m_SeasonCode = value; this.IsDirty = true; }
        }
        public string Season
        {
            get { return m_Season; }
            set { m_Season = (value == null ? "" : value); this.IsDirty = true; }
        }
        public int AcresCode
        {
            get { return m_AcresCode; }
            set { m_AcresCode = value; this.IsDirty = true; }
        }
        public string appTime
        {
            get { return m_appTime; }
            set { m_appTime = (value == null ? "" : value); this.IsDirty = true; }
        }
        public int SpreadMethod
        {
            get { return m_SpreadMethod; }
            set { m_SpreadMethod = value; this.IsDirty = true; }
        }
        public double Rate
        {
            get { return m_Rate; }
            set { m_Rate = value; this.IsDirty = true; }
        }
        public string Notes
        {
            get { return m_Notes; }
            set { m_Notes = (value == null ? "" : value); this.IsDirty = true; }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Only Season gets a non-empty default: "" becomes "Fall". The appTime and Notes checks
        /// assign "" to a value that is already empty, which still goes through the setter and
        /// marks the record dirty. For example, a clean record with empty Notes is dirty after
        /// Validate.
        /// </summary>
        public void Validate()
        {
            if (this.sourceName == null) { this.sourceName = ""; }
            if (this.SourceClass == null) { this.SourceClass = ""; }
            if (this.Season == null) { this.Season = "Fall"; }
            if (this.Season.Length == 0) { this.Season = "Fall"; }
            if (this.appTime == null) { this.appTime = ""; }
            if (this.appTime.Length == 0) { this.appTime = ""; }
            if (this.Notes == null) { this.Notes = ""; }
            if (this.Notes.Length == 0) { this.Notes = ""; }
        }
        /// <summary>
        /// Merges obj into RotationAppsList by ID and returns true only when obj was appended. On a
        /// match, obj's values are copied onto the first entry, the other matches are deleted and
        /// the type is saved. With save true, the type is saved a second time.
        /// </summary>
        public bool AddToList(RotationApps obj, bool save)
        {
            // FindAll gathers every entry sharing obj.ID.
            List<RotationApps> foundObjs = BasicDataAccess.Data.RotationAppsList.FindAll(delegate(RotationApps f) { return f.ID.Equals(obj.ID); });
            int ucount = foundObjs.Count;
            if (ucount == 0)
            {
                BasicDataAccess.Data.RotationAppsList.Add(obj);
            }
            else
            {
                RotationApps tObj = foundObjs[0];
                // Passing the match's ID keeps that entry's ID while it is updated in place.
                tObj = obj.CopyTo(tObj.ID, tObj);
            }

            //if we found multiple - clean them up
            if (ucount > 0)
            {
                // Starts at 1 because index 0 is the entry that was just updated.
                for (int i = 1; i < ucount; i++)
                {
                    BasicDataAccess.Data.Delete(foundObjs[i]);
                }

                BasicDataAccess.Data.Save(typeof(RotationApps));
            }

            // For a newly appended obj this is the only Save.
            if (save) { BasicDataAccess.Data.Save(typeof(RotationApps)); }

            return (ucount == 0);
        }
        /// <summary>
        /// Copies every property except IsDirty onto obj, or onto a new RotationApps when obj is
        /// null, and leaves the target dirty. A non-empty objID then replaces the copied ID;
        /// Guid.Empty keeps this.ID.
        /// </summary>
        public RotationApps CopyTo(Guid objID, RotationApps obj)
        {
            if (obj == null) { obj = new RotationApps(); }
            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.rotationID = this.rotationID;
            obj.rotYearID = this.rotYearID;
            obj.sourceID = this.sourceID;
            obj.sourceName = this.sourceName;
            obj.SourceClass = this.SourceClass;
            obj.SeasonCode = this.SeasonCode;
            obj.Season = this.Season;
            obj.AcresCode = this.AcresCode;
            obj.appTime = this.appTime;
            obj.SpreadMethod = this.SpreadMethod;
            obj.Rate = this.Rate;
            obj.Notes = this.Notes;

            if (!objID.Equals(Guid.Empty)) { obj.ID = objID; }
            return obj;
        }

        /// <summary>
        /// Compares every property except IsDirty, with ordinal strings and double == for Rate, so
        /// a NaN Rate never matches.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType()) { return false; }
            return (
                this.ID == ((RotationApps)obj).ID &&
                this.farmID == ((RotationApps)obj).farmID &&
                this.rotationID == ((RotationApps)obj).rotationID &&
                this.rotYearID == ((RotationApps)obj).rotYearID &&
                this.sourceID == ((RotationApps)obj).sourceID &&
                this.sourceName == ((RotationApps)obj).sourceName &&
                this.SourceClass == ((RotationApps)obj).SourceClass &&
                this.SeasonCode == ((RotationApps)obj).SeasonCode &&
                this.Season == ((RotationApps)obj).Season &&
                this.AcresCode == ((RotationApps)obj).AcresCode &&
                this.appTime == ((RotationApps)obj).appTime &&
                this.SpreadMethod == ((RotationApps)obj).SpreadMethod &&
                this.Rate == ((RotationApps)obj).Rate &&
                this.Notes == ((RotationApps)obj).Notes
                );
        }

        public override int GetHashCode()
        {
            // Equal records share an ID, so hashing ID alone agrees with Equals.
            return this.ID.GetHashCode();
        }

        #endregion
        #region Mapper and Reader

        /// <summary>
        /// The class is private, so rows are mapped through Reader.GetMapper.
        /// </summary>
        private class Mapper : MapperBase<RotationApps>
        {
            protected override RotationApps Map(IDataRecord record)
            {
                // A failed conversion ends Map and is rethrown to the caller.
                try
                {
                    RotationApps res = new RotationApps();

                    //setup all class members
                    string val = null;
                    // A missing ID column gives a fresh random ID, while the other Guid columns
                    // fall back to Guid.Empty.
                    try { val = record["ID"].ToString(); }
                    catch { Guid n = Guid.NewGuid(); val = n.ToString(); }
                    // Text shorter than the 36-character hyphenated form, including a null cell's
                    // "", becomes Guid.Empty.
                    if (val.Length < 36) { val = Guid.Empty.ToString(); }
                    Guid g;
                    // If the text fails to parse, the property keeps its constructor value.
                    if (Guid.TryParse(val, out g))
                    { res.ID = g; }

                    // farmID, rotationID, rotYearID and sourceID each become Guid.Empty when
                    // missing, short or unparsable.
                    try { val = record["farmID"].ToString(); }
                    catch { val = Guid.Empty.ToString(); }
                    if (val.Length < 36) { val = Guid.Empty.ToString(); }
                    if (Guid.TryParse(val, out g))
                    { res.farmID = g; }

                    try { val = record["rotationID"].ToString(); }
                    catch { val = Guid.Empty.ToString(); }
                    if (val.Length < 36) { val = Guid.Empty.ToString(); }
                    if (Guid.TryParse(val, out g))
                    { res.rotationID = g; }

                    try { val = record["rotYearID"].ToString(); }
                    catch { val = Guid.Empty.ToString(); }
                    if (val.Length < 36) { val = Guid.Empty.ToString(); }
                    if (Guid.TryParse(val, out g))
                    { res.rotYearID = g; }

                    try { val = record["sourceID"].ToString(); }
                    catch { val = Guid.Empty.ToString(); }
                    if (val.Length < 36) { val = Guid.Empty.ToString(); }
                    if (Guid.TryParse(val, out g))
                    { res.sourceID = g; }

                    // A null cell stores "" as it is.
                    try { val = record["sourceName"].ToString(); }
                    catch { val = ""; }
                    res.sourceName = val;

                    try { val = record["SourceClass"].ToString(); }
                    catch { val = ""; }
                    res.SourceClass = val;

                    try { val = record["SeasonCode"].ToString(); }
                    catch { val = "0"; }
                    // A null cell gives "", which falls back to 0.
                    if (val == "") { val = "0"; }
                    res.SeasonCode = Convert.ToInt32(val);

                    // Season has no blank guard: a null cell stores "", and only Validate later
                    // turns that into "Fall".
                    try { val = record["Season"].ToString(); }
                    catch { val = "Fall"; }
                    res.Season = val;

                    try { val = record["AcresCode"].ToString(); }
                    catch { val = "-1"; }
                    // A null cell gives "", which becomes "-1", so AcresCode matches the field
                    // default.
                    if (val == "") { val = "-1"; }
                    res.AcresCode = Convert.ToInt32(val);

                    try { val = record["appTime"].ToString(); }
                    catch { val = ""; }
                    res.appTime = val;

                    try { val = record["SpreadMethod"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") { val = "0"; }
                    // SpreadMethod is parsed as an int, so non-integer text throws.
                    res.SpreadMethod = Convert.ToInt32(val);

                    try { val = record["Rate"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") { val = "0"; }
                    res.Rate = Convert.ToDouble(val);

                    try { val = record["Notes"].ToString(); }
                    catch { val = ""; }
                    res.Notes = val;

                    // The setters above marked the record dirty, so the flag is cleared last to
                    // show it matches its row.
                    res.IsDirty = false;
                    return res;
                }
                catch { throw; }
            }
        }

        /// <summary>
        /// Ties this type's Mapper to the reader base. The second constructor sets the base's
        /// ConnectionString.
        /// </summary>
        public class Reader : SnapPlusReaderBase<RotationApps>
        {
            protected override MapperBase<RotationApps> GetMapper()
            {
                // A new Mapper is made on each call; it holds no fields.
                return new RotationApps.Mapper();
            }

            public Reader() { }
            public Reader(string connectionString) { this.ConnectionString = connectionString; }
        }

        #endregion
    }
}
