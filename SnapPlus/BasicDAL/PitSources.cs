/*
 * Holds one pit source record and moves it between database rows, the shared PitSourcesList and
 * other instances. The record carries nutrient values, storage settings and liquid-volume figures,
 * keyed by ID, farm and pit. Every property setter except IsDirty marks the record dirty, and the
 * string setters store "" in place of null. The nested Reader hands the private Mapper to its
 * base; the Mapper reads each column by name with a fallback default and clears the dirty flag
 * last. AddToList merges a record into the list by ID, using CopyTo to overwrite the first match
 * and deleting any other matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BasicDAL;
using BasicDAL.Abstract;
using SnapPlus.Abstract;

namespace SnapPlus.BasicDAL
{
    public class PitSources : SnapPlusBase<PitSources>
    {
        #region Fields

        /// <summary>
        /// Map keeps this random value when a row's ID text has 36 or more characters but does not
        /// parse.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        private Guid m_farmID;
        private Guid m_pitID;
        private string m_pitName = "";
        private bool m_IsActive = true;
        private int m_CropYear;
        private double m_N;
        private double m_NIncorp;
        private double m_NInject;
        private double m_P205;
        private double m_K2O;
        private double m_S;
        private double m_DM;
        private bool m_IsSolid;
        private Guid m_SourceID;
        /// <summary>
        /// Validate restores this default when the value is empty, and Map uses it when the column
        /// is missing.
        /// </summary>
        private string m_StorageType = "<none>";
        /// <summary>
        /// Validate restores this default when the value is empty, and Map uses it when the column
        /// is missing.
        /// </summary>
        private string m_StorageUnits = "Gallons";
        private double m_StorageSize;
        private double m_LoadsPerYear;
        private double m_TotalPerYear;
        private string m_Notes = "";
        private int m_LiqTotalVol;
        private int m_LiqSolidsStorage;
        private int m_LiqPrecip;
        private int m_LiqRunoff;
        private int m_LiqFreeboard;
        private int m_LiqMOL;
        /// <summary>
        /// Starts true, so a newly constructed record counts as unsaved; within this class only Map
        /// sets it back to false.
        /// </summary>
        private bool m_isDirty = true;

        #endregion

        #region CTORs

        public PitSources()
        {
        }

        #endregion
        #region Properties

        public bool IsDirty
        {
            get { return m_isDirty; }
            // Unlike the other setters, this one stores exactly the given value, which lets code
            // clear the flag directly, as Map does.
            set { m_isDirty = value; }
        }
        public Guid ID
        {
            get { return m_ID; }
            // Each Guid setter rebuilds the value from its string form, which gives an equal Guid,
            // and then marks the record dirty.
            set { m_ID = new Guid(value.ToString()); this.IsDirty = true; }
        }
        public Guid farmID
        {
            get { return m_farmID; }
            set { m_farmID = new Guid(value.ToString()); this.IsDirty = true; }
        }
        public Guid pitID
        {
            get { return m_pitID; }
            set { m_pitID = new Guid(value.ToString()); this.IsDirty = true; }
        }
        public string pitName
        {
            get { return m_pitName; }
            // Because every string setter maps null to "", the string properties return "" rather
            // than null.
            set { m_pitName = (value == null ? "" : value); this.IsDirty = true; }
        }
        public bool IsActive
        {
            get { return m_IsActive; }
            set { m_IsActive = value; this.IsDirty = true; }
        }
        public int CropYear
        {
            get { return m_CropYear; }
            set { m_CropYear = value; this.IsDirty = true; }
        }
        public double N
        {
            get { return m_N; }
            set { m_N = value; this.IsDirty = true; }
        }
        public double NIncorp
        {
            get { return m_NIncorp; }
            set { m_NIncorp = value; this.IsDirty = true; }
        }
        public double NInject
        {
            get { return m_NInject; }
            set { m_NInject = value; this.IsDirty = true; }
        }
        public double P205
        {
            get { return m_P205; }
            set { m_P205 = value; this.IsDirty = true; }
        }
        public double K2O
        {
            get { return m_K2O; }
            set { m_K2O = value; this.IsDirty = true; }
        }
        public double S
        {
            get { return m_S; }
            set { m_S = value; this.IsDirty = true; }
        }
        public double DM
        {
            get { return m_DM; }
            set { m_DM = value; this.IsDirty = true; }
        }
        public bool IsSolid
        {
            get { return m_IsSolid; }
            set { m_IsSolid = value; this.IsDirty = true; }
        }
        public Guid SourceID
        {
            get { return m_SourceID; }
            set { m_SourceID = new Guid(value.ToString()); this.IsDirty = true; }
        }
        public string StorageType
        {
            get { return m_StorageType; }
            set { m_StorageType = (value == null ? "" : value); this.IsDirty = true; }
        }
        public string StorageUnits
        {
            get { return m_StorageUnits; }
            set { m_StorageUnits = (value == null ? "" : value); this.IsDirty = true; }
        }
        public double StorageSize
        {
            get { return m_StorageSize; }
            set { m_StorageSize = value; this.IsDirty = true; }
        }
        public double LoadsPerYear
        {
            get { return m_LoadsPerYear; }
            set { m_LoadsPerYear = value; this.IsDirty = true; }
        }
        public double TotalPerYear
        {
            get { return m_TotalPerYear; }
            set { m_TotalPerYear = value; this.IsDirty = true; }
        }
        public string Notes
        {
            get { return m_Notes; }
            set { m_Notes = (value == null ? "" : value); this.IsDirty = true; }
        }
        public int LiqTotalVol
        {
            get { return m_LiqTotalVol; }
            // The six Liq values are ints, and Map parses them with Convert.ToInt32, so their
            // columns must hold whole-number text.
            set { m_LiqTotalVol = value; this.IsDirty = true; }
        }
        public int LiqSolidsStorage
        {
            get { return m_LiqSolidsStorage; }
            set { m_LiqSolidsStorage = value; this.IsDirty = true; }
        }
        public int LiqPrecip
        {
            get { return m_LiqPrecip; }
            set { m_LiqPrecip = value; this.IsDirty = true; }
        }
        public int LiqRunoff
        {
            get { return m_LiqRunoff; }
            set { m_LiqRunoff = value; this.IsDirty = true; }
        }
        public int LiqFreeboard
        {
            get { return m_LiqFreeboard; }
            set { m_LiqFreeboard = value; this.IsDirty = true; }
        }
        public int LiqMOL
        {
            get { return m_LiqMOL; }
            set { m_LiqMOL = value; this.IsDirty = true; }
        }

        #endregion
        #region Methods

        public void Validate()
        {
            if (this.pitName == null) { this.pitName = ""; }
            if (this.StorageType == null) { this.StorageType = "<none>"; }
            if (this.StorageType.Length == 0) { this.StorageType = "<none>"; }
            if (this.StorageUnits == null) { this.StorageUnits = "Gallons"; }
            if (this.StorageUnits.Length == 0) { this.StorageUnits = "Gallons"; }
            if (this.Notes == null) { this.Notes = ""; }
        }
        /// <summary>
        /// Merges obj, not this instance, into the shared PitSourcesList by ID and returns true
        /// only when obj was newly appended. With no match, obj itself is added, so later changes
        /// to obj show in the list. With matches, obj's values are copied onto the first match and
        /// every further match is deleted. For example, three matches give one update, two deletes
        /// and a false result.
        /// </summary>
        public bool AddToList(PitSources obj, bool save)
        {
            // FindAll walks the whole list, so it gathers every entry with this ID, not just the
            // first.
            List<PitSources> foundObjs = BasicDataAccess.Data.PitSourcesList.FindAll(delegate(PitSources f) { return f.ID.Equals(obj.ID); });
            int ucount = foundObjs.Count;
            if (ucount == 0)
            {
                BasicDataAccess.Data.PitSourcesList.Add(obj);
            }
            else
            {
                PitSources tObj = foundObjs[0];
                // Passing the match's own ID keeps the entry's ID, which equals obj.ID here. Every
                // other field comes from obj. The list entry is updated in place; reassigning tObj
                // does not replace it.
                tObj = obj.CopyTo(tObj.ID, tObj);
            }

            //if we found multiple - clean them up
            if (ucount > 0)
            {
                // Index 0 is the entry just updated, so deletion starts at 1.
                for (int i = 1; i < ucount; i++)
                {
                    BasicDataAccess.Data.Delete(foundObjs[i]);
                }

                // Any match triggers a Save for the type whatever save is. With save true, a
                // matched record is therefore saved twice, once here and once below.
                BasicDataAccess.Data.Save(typeof(PitSources));
            }

            // When obj was newly appended, this is the only Save, so passing save as false leaves
            // the addition unsaved.
            if (save) { BasicDataAccess.Data.Save(typeof(PitSources)); }

            return (ucount == 0);
        }
        /// <summary>
        /// Copies every property except IsDirty from this record onto obj, creating a new
        /// PitSources when obj is null, and returns the target. Each copy goes through a setter, so
        /// the target ends up dirty. For example, CopyTo(Guid.Empty, null) returns a duplicate with
        /// the same ID, which Equals treats as equal to the source.
        /// </summary>
        public PitSources CopyTo(Guid objID, PitSources obj)
        {
            if (obj == null) { obj = new PitSources(); }
            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.pitID = this.pitID;
            obj.pitName = this.pitName;
            obj.IsActive = this.IsActive;
            obj.CropYear = this.CropYear;
            obj.N = this.N;
            obj.NIncorp = this.NIncorp;
            obj.NInject = this.NInject;
            obj.P205 = this.P205;
            obj.K2O = this.K2O;
            obj.S = this.S;
            obj.DM = this.DM;
            obj.IsSolid = this.IsSolid;
            obj.SourceID = this.SourceID;
            obj.StorageType = this.StorageType;
            obj.StorageUnits = this.StorageUnits;
            obj.StorageSize = this.StorageSize;
            obj.LoadsPerYear = this.LoadsPerYear;
            obj.TotalPerYear = this.TotalPerYear;
            obj.Notes = this.Notes;
            obj.LiqTotalVol = this.LiqTotalVol;
            obj.LiqSolidsStorage = this.LiqSolidsStorage;
            obj.LiqPrecip = this.LiqPrecip;
            obj.LiqRunoff = this.LiqRunoff;
            obj.LiqFreeboard = this.LiqFreeboard;
            obj.LiqMOL = this.LiqMOL;

            // Runs after the field copy, so a non-empty objID replaces the copied this.ID.
            if (!objID.Equals(Guid.Empty)) { obj.ID = objID; }
            return obj;
        }

        /// <summary>
        /// Compares every property except IsDirty, so a freshly loaded record equals its dirty
        /// copy. Strings compare by ordinal value and doubles by ==, so two records whose N is NaN
        /// are not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Because of the exact-type check, an instance of a derived type never equals a
            // PitSources, even when every field matches.
            if (obj == null || this.GetType() != obj.GetType()) { return false; }
            return (
                this.ID == ((PitSources)obj).ID &&
                this.farmID == ((PitSources)obj).farmID &&
                this.pitID == ((PitSources)obj).pitID &&
                this.pitName == ((PitSources)obj).pitName &&
                this.IsActive == ((PitSources)obj).IsActive &&
                this.CropYear == ((PitSources)obj).CropYear &&
                this.N == ((PitSources)obj).N &&
                this.NIncorp == ((PitSources)obj).NIncorp &&
                this.NInject == ((PitSources)obj).NInject &&
                this.P205 == ((PitSources)obj).P205 &&
                this.K2O == ((PitSources)obj).K2O &&
                this.S == ((PitSources)obj).S &&
                this.DM == ((PitSources)obj).DM &&
                this.IsSolid == ((PitSources)obj).IsSolid &&
                this.SourceID == ((PitSources)obj).SourceID &&
                this.StorageType == ((PitSources)obj).StorageType &&
                this.StorageUnits == ((PitSources)obj).StorageUnits &&
                this.StorageSize == ((PitSources)obj).StorageSize &&
                this.LoadsPerYear == ((PitSources)obj).LoadsPerYear &&
                this.TotalPerYear == ((PitSources)obj).TotalPerYear &&
                this.Notes == ((PitSources)obj).Notes &&
                this.LiqTotalVol == ((PitSources)obj).LiqTotalVol &&
                this.LiqSolidsStorage == ((PitSources)obj).LiqSolidsStorage &&
                this.LiqPrecip == ((PitSources)obj).LiqPrecip &&
                this.LiqRunoff == ((PitSources)obj).LiqRunoff &&
                this.LiqFreeboard == ((PitSources)obj).LiqFreeboard &&
                this.LiqMOL == ((PitSources)obj).LiqMOL
                );
        }

        public override int GetHashCode()
        {
            // Only ID feeds the hash. This stays consistent with Equals because equal records
            // share an ID, but assigning a new ID changes the hash.
            return this.ID.GetHashCode();
        }

        #endregion
        #region Mapper and Reader

        /// <summary>
        /// The class is private, so rows are mapped into PitSources through Reader.GetMapper.
        /// </summary>
        private class Mapper : MapperBase<PitSources>
        {
            /// <summary>
            /// Builds a record from one row. A missing column falls back to the default in its
            /// catch. Blank numeric text becomes "0" for every numeric field except CropYear.
            /// </summary>
            protected override PitSources Map(IDataRecord record)
            {
                // The outer catch only rethrows, so a failed conversion in any field ends Map and
                // reaches the caller unchanged.
                try
                {
                    PitSources res = new PitSources();

                    //setup all class members
                    string val = null;
                    // A missing ID column gives the row a fresh random ID, whereas the other Guid
                    // columns fall back to Guid.Empty.
                    try { val = record["ID"].ToString(); }
                    catch { Guid n = Guid.NewGuid(); val = n.ToString(); }
                    // A null cell gives "" and the 32-character N format is also too short, so
                    // both become Guid.Empty; the standard hyphenated form has 36 characters.
                    if (val.Length < 36) { val = Guid.Empty.ToString(); }
                    Guid g;
                    // If text of 36 or more characters fails to parse, the property keeps its
                    // constructor value, here the random ID.
                    if (Guid.TryParse(val, out g))
                    { res.ID = g; }

                    // farmID follows the same rule, and a failed parse leaves the default
                    // Guid.Empty.
                    try { val = record["farmID"].ToString(); }
                    catch { val = Guid.Empty.ToString(); }
                    if (val.Length < 36) { val = Guid.Empty.ToString(); }
                    if (Guid.TryParse(val, out g))
                    { res.farmID = g; }

                    // pitID follows the same rule as farmID.
                    try { val = record["pitID"].ToString(); }
                    catch { val = Guid.Empty.ToString(); }
                    if (val.Length < 36) { val = Guid.Empty.ToString(); }
                    if (Guid.TryParse(val, out g))
                    { res.pitID = g; }

                    try { val = record["pitName"].ToString(); }
                    catch { val = ""; }
                    // A null cell's text "" is stored as it is.
                    res.pitName = val;

                    try { val = record["IsActive"].ToString(); }
                    catch { val = "true"; }
                    // IsActive has no empty-string guard, so a null cell gives "",
                    // Convert.ToBoolean throws, and Map fails. A missing column gives true
                    // instead.
                    res.IsActive = Convert.ToBoolean(val);

                    try { val = record["CropYear"].ToString(); }
                    catch { val = "0"; }
                    // The CropYear column gets no empty-string guard, so a null cell gives "" and
                    // Convert.ToInt32 throws.
                    res.CropYear = Convert.ToInt32(val);

                    try { val = record["N"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") { val = "0"; }
                    res.N = Convert.ToDouble(val);

                    try { val = record["NIncorp"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") { val = "0"; }
                    res.NIncorp = Convert.ToDouble(val);

                    try { val = record["NInject"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") { val = "0"; }
                    res.NInject = Convert.ToDouble(val);

                    try { val = record["P205"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") { val = "0"; }
                    res.P205 = Convert.ToDouble(val);

                    try { val = record["K2O"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") { val = "0"; }
                    res.K2O = Convert.ToDouble(val);

                    try { val = record["S"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") { val = "0"; }
                    res.S = Convert.ToDouble(val);

                    try { val = record["DM"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") { val = "0"; }
                    res.DM = Convert.ToDouble(val);

                    // Unlike IsActive, IsSolid maps both a missing column and a blank cell to
                    // false.
                    try { val = record["IsSolid"].ToString(); }
                    catch { val = "false"; }
                    if (val == "") { val = "false"; }
                    res.IsSolid = Convert.ToBoolean(val);

                    // SourceID gives Guid.Empty when the column is missing, the text is too short,
                    // or it fails to parse.
                    try { val = record["SourceID"].ToString(); }
                    catch { val = Guid.Empty.ToString(); }
                    if (val.Length < 36) { val = Guid.Empty.ToString(); }
                    if (Guid.TryParse(val, out g))
                    { res.SourceID = g; }

                    try { val = record["StorageType"].ToString(); }
                    catch { val = "<none>"; }
                    res.StorageType = val;

                    try { val = record["StorageUnits"].ToString(); }
                    catch { val = "Gallons"; }
                    // As with StorageType, a blank cell stays "" and only a missing column becomes
                    // "Gallons".
                    res.StorageUnits = val;

                    try { val = record["StorageSize"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") { val = "0"; }
                    res.StorageSize = Convert.ToDouble(val);

                    try { val = record["LoadsPerYear"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") { val = "0"; }
                    res.LoadsPerYear = Convert.ToDouble(val);

                    try { val = record["TotalPerYear"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") { val = "0"; }
                    res.TotalPerYear = Convert.ToDouble(val);

                    try { val = record["Notes"].ToString(); }
                    catch { val = ""; }
                    res.Notes = val;
                    
                    // The Liq columns are parsed by Convert.ToInt32, so text such as "12.5" throws
                    // and fails the whole row, while blank text becomes 0.
                    try { val = record["LiqTotalVol"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") { val = "0"; }
                    res.LiqTotalVol = Convert.ToInt32(val);

                    try { val = record["LiqSolidsStorage"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") { val = "0"; }
                    res.LiqSolidsStorage = Convert.ToInt32(val);

                    try { val = record["LiqPrecip"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") { val = "0"; }
                    res.LiqPrecip = Convert.ToInt32(val);

                    try { val = record["LiqRunoff"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") { val = "0"; }
                    res.LiqRunoff = Convert.ToInt32(val);

                    try { val = record["LiqFreeboard"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") { val = "0"; }
                    res.LiqFreeboard = Convert.ToInt32(val);

                    try { val = record["LiqMOL"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") { val = "0"; }
                    res.LiqMOL = Convert.ToInt32(val);

                    // Every setter above marked the record dirty, so the flag is cleared last to
                    // show that the record matches its row.
                    res.IsDirty = false;
                    return res;
                }
                catch { throw; }
            }
        }

        /// <summary>
        /// Ties this type's Mapper to the reader base. The second constructor stores the given
        /// string in the base's ConnectionString.
        /// </summary>
        public class Reader : SnapPlusReaderBase<PitSources>
        {
            protected override MapperBase<PitSources> GetMapper()
            {
                // A new Mapper is made on each call; it holds no fields.
                return new PitSources.Mapper();
            }

            public Reader() { }
            public Reader(string connectionString) { this.ConnectionString = connectionString; }
        }

        #endregion
    }
}
