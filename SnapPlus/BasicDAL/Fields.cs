/*
 * Holds one field record for the farm data layer: its identity, farm link, names, status flags,
 * FSA and location codes, acreage, slope and soil values, and notes. Each value sits behind a
 * property whose setter marks the object dirty and turns null strings into empty ones. AddToList
 * merges an instance into the shared BasicDataAccess.Data.FieldsList by ID, using CopyTo to
 * overwrite an existing entry in place and deleting any further entries that share the ID. Equals
 * compares every property, while GetHashCode uses the ID alone. The nested Mapper turns one
 * IDataRecord into a Fields object with per-column fallbacks and clears the dirty flag last, and
 * Reader hands that Mapper to SnapPlusReaderBase.
 */
using System;
using System.Collections.Generic;
using System.Data;

using BasicDAL;
using BasicDAL.Abstract;

namespace SnapPlus.BasicDAL
{
    public class Fields : SnapPlusBase<Fields>
    {
        /// <summary>
        /// New objects start dirty. Every property setter sets this back to true, and only
        /// Mapper.Map clears it after loading a row.
        /// </summary>
        bool m_isDirty = true;
        /// <summary>
        /// Each new instance gets its own random ID, so two default-constructed objects do not
        /// start with the same ID.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        private Guid m_farmID;
        /// <summary>
        /// This default matches the value Validate restores for an empty name and the value Mapper
        /// uses when the Name column is absent.
        /// </summary>
        private string m_Name = "missing";
        private int m_DisplayIndex;
        private string m_AlphaNumericName = "";
        private string m_subFarmName = "";
        private string m_Label = "";
        private bool m_IsActive = true;
        private bool m_IsLocked;
        private bool m_IsNutBalModelReady;
        private bool m_IsPIndexModelReady;
        private bool m_IsWinterApprovedDNR;
        private bool m_IsDefaultSlope = true;
        private bool m_IsDefaultSlopeLength = true;
        private int m_ArtificalDrainage;
        private string m_FsaTract = "";
        private string m_FsaField = "";
        private string m_County = "";
        private string m_StateAbbr = "";
        /// <summary>
        /// Acres, Slope and SlopeLength start at 1, the same value Mapper uses when these columns
        /// are missing from the record.
        /// </summary>
        private double m_Acres = 1;
        private double m_Slope = 1;
        private double m_SlopeLength = 1;
        private string m_SlopeToWater = "";
        private string m_SlopeLengthToWater = "";
        private string m_SoilSymbol = "";
        private string m_SoilSeries = "";
        private string m_SoilSymbolAg = "";
        private string m_SoilSeriesAg = "";
        private string m_RestrictionFeatures = "";
        private string m_Notes = "";
        private string m_NotesRtf = "";
        private double m_DistToHomeBase;
        /// <summary>
        /// These two defaults are the same numbers Mapper falls back to when their columns are
        /// absent; an empty column value yields 0 instead.
        /// </summary>
        private double m_SlopeToWaterPercent = -999999;
        private double m_DistToWaterFeet = 999999;
        private string m_SoilHydroCode = "";

        public Fields() { }

        #region Access Methods

        /// <summary>
        /// The setter does not mark anything else dirty, so assigning false here is how a caller
        /// clears the flag.
        /// </summary>
        public bool IsDirty
        {
            get { return m_isDirty; }
            set
            {
                m_isDirty = value;
            }
        }

        /// <summary>
        /// The setter passes the value through ToString and Guid.Parse, which yields the same Guid,
        /// and then marks the object dirty.
        /// </summary>
        public Guid ID
        {
            get { return m_ID; }
            set
            {
                string str = value.ToString();
                m_ID = Guid.Parse(str);
                IsDirty = true;
            }
        }
        public Guid farmID
        {
            get { return m_farmID; }
            set
            {
                string str = value.ToString();
                m_farmID = Guid.Parse(str);
                IsDirty = true;
            }
        }
        /// <summary>
        /// As with every string property here, assigning null stores an empty string, so the
        /// getters never return null.
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set
            {
                string str = value ?? "";
                m_Name = str;
                IsDirty = true;
            }
        }
        public int DisplayIndex
        {
            get { return m_DisplayIndex; }
            set
            {
                m_DisplayIndex = value;
                IsDirty = true;
            }
        }
        public string AlphaNumericName
        {
            get { return m_AlphaNumericName; }
            set
            {
                string str = value ?? "";
                m_AlphaNumericName = str;
                IsDirty = true;
            }
        }
        public string subFarmName
        {
            get { return m_subFarmName; }
            set
            {
                string str = value ?? "";
                m_subFarmName = str;
                IsDirty = true;
            }
        }
        public string Label
        {
            get { return m_Label; }
            set
            {
                string str = value ?? "";
                m_Label = str;
                IsDirty = true;
            }
        }
        public bool IsActive
        {
            get { return m_IsActive; }
            set
            {
                m_IsActive = value;
                IsDirty = true;
            }
        }
        public bool IsLocked
        {
            get { return m_IsLocked; }
            set
            {
                m_IsLocked = value;
                IsDirty = true;
            }
        }
        public bool IsNutBalModelReady
        {
            get { return m_IsNutBalModelReady; }
            set
            {
                m_IsNutBalModelReady = value;
                IsDirty = true;
            }
        }
        public bool IsPIndexModelReady
        {
            get { return m_IsPIndexModelReady; }
            set
            {
                m_IsPIndexModelReady = value;
                IsDirty = true;
            }
        }
        public bool IsWinterApprovedDNR
        {
            get { return m_IsWinterApprovedDNR; }
            set
            {
                m_IsWinterApprovedDNR = value;
                IsDirty = true;
            }
        }
        public bool IsDefaultSlope
        {
            get { return m_IsDefaultSlope; }
            set
            {
                m_IsDefaultSlope = value;
                IsDirty = true;
            }
        }
        public bool IsDefaultSlopeLength
        {
            get { return m_IsDefaultSlopeLength; }
            set
            {
                m_IsDefaultSlopeLength = value;
                IsDirty = true;
            }
        }
        public int ArtificalDrainage
        {
            get { return m_ArtificalDrainage; }
            set
            {
                m_ArtificalDrainage = value;
                IsDirty = true;
            }
        }
        public string FsaTract
        {
            get { return m_FsaTract; }
            set
            {
                string str = value ?? "";
                m_FsaTract = str;
                IsDirty = true;
            }
        }
        public string FsaField
        {
            get { return m_FsaField; }
            set
            {
                string str = value ?? "";
                m_FsaField = str;
                IsDirty = true;
            }
        }
        public string County
        {
            get { return m_County; }
            set
            {
                string str = value ?? "";
                m_County = str;
                IsDirty = true;
            }
        }
        public string StateAbbr
        {
            get { return m_StateAbbr; }
            set
            {
                string str = value ?? "";
                m_StateAbbr = str;
                IsDirty = true;
            }
        }
        public double Acres
        {
            get { return m_Acres; }
            set
            {
                m_Acres = value;
                IsDirty = true;
            }
        }
        public double Slope
        {
            get { return m_Slope; }
            set
            {
                m_Slope = value;
                IsDirty = true;
            }
        }
        public double SlopeLength
        {
            get { return m_SlopeLength; }
            set
            {
                m_SlopeLength = value;
                IsDirty = true;
            }
        }
        public string SlopeToWater
        {
            get { return m_SlopeToWater; }
            set
            {
                string str = value ?? "";
                m_SlopeToWater = str;
                IsDirty = true;
            }
        }
        public string SlopeLengthToWater
        {
            get { return m_SlopeLengthToWater; }
            set
            {
                string str = value ?? "";
                m_SlopeLengthToWater = str;
                IsDirty = true;
            }
        }
        public string SoilSymbol
        {
            get { return m_SoilSymbol; }
            set
            {
                string str = value ?? "";
                m_SoilSymbol = str;
                IsDirty = true;
            }
        }
        public string SoilSeries
        {
            get { return m_SoilSeries; }
            set
            {
                string str = value ?? "";
                m_SoilSeries = str;
                IsDirty = true;
            }
        }
        public string SoilSymbolAg
        {
            get { return m_SoilSymbolAg; }
            set
            {
                string str = value ?? "";
                m_SoilSymbolAg = str;
                IsDirty = true;
            }
        }
        public string SoilSeriesAg
        {
            get { return m_SoilSeriesAg; }
            set
            {
                string str = value ?? "";
                m_SoilSeriesAg = str;
                IsDirty = true;
            }
        }
        public string RestrictionFeatures
        {
            get { return m_RestrictionFeatures; }
            set
            {
                string str = value ?? "";
                m_RestrictionFeatures = str;
                IsDirty = true;
            }
        }
        public string Notes
        {
            get { return m_Notes; }
            set
            {
                string str = value ?? "";
                m_Notes = str;
                IsDirty = true;
            }
        }
        public string NotesRtf
        {
            get { return m_NotesRtf; }
            set
            {
                string str = value ?? "";
                m_NotesRtf = str;
                IsDirty = true;
            }
        }
        public double DistToHomeBase
        {
            get { return m_DistToHomeBase; }
            set
            {
                m_DistToHomeBase = value;
                IsDirty = true;
            }
        }
        public double SlopeToWaterPercent
        {
            get { return m_SlopeToWaterPercent; }
            set
            {
                m_SlopeToWaterPercent = value;
                IsDirty = true;
            }
        }
        public double DistToWaterFeet
        {
            get { return m_DistToWaterFeet; }
            set
            {
                m_DistToWaterFeet = value;
                IsDirty = true;
            }
        }
        public string SoilHydroCode
        {
            get { return m_SoilHydroCode; }
            set
            {
                string str = value ?? "";
                m_SoilHydroCode = str;
                IsDirty = true;
            }
        }
        #endregion

        #region Class Methods


        /// <summary>
        /// Fills in defaults in place: an empty Name becomes "missing", and any string property
        /// found null becomes an empty string. Each replacement goes through a setter, so it also
        /// marks the object dirty.
        /// </summary>
        public void Validate()
        {

            if (this.Name == null) { this.Name = "missing"; }
            // The Name setter turns null into "", so this length check catches both a null and an
            // empty assignment.
            if (this.Name.Length == 0) { this.Name = "missing"; }
            if (this.AlphaNumericName == null) { this.AlphaNumericName = ""; }
            if (this.subFarmName == null) { this.subFarmName = ""; }
            if (this.Label == null) { this.Label = ""; }
            if (this.FsaTract == null) { this.FsaTract = ""; }
            if (this.FsaField == null) { this.FsaField = ""; }
            if (this.County == null) { this.County = ""; }
            if (this.StateAbbr == null) { this.StateAbbr = ""; }
            if (this.SlopeToWater == null) { this.SlopeToWater = ""; }
            if (this.SlopeLengthToWater == null) { this.SlopeLengthToWater = ""; }
            if (this.SoilSymbol == null) { this.SoilSymbol = ""; }
            if (this.SoilSeries == null) { this.SoilSeries = ""; }
            if (this.SoilSymbolAg == null) { this.SoilSymbolAg = ""; }
            if (this.SoilSeriesAg == null) { this.SoilSeriesAg = ""; }
            if (this.RestrictionFeatures == null) { this.RestrictionFeatures = ""; }
            if (this.Notes == null) { this.Notes = ""; }
            if (this.NotesRtf == null) { this.NotesRtf = ""; }
            if (this.SoilHydroCode == null) { this.SoilHydroCode = ""; }
        }

        /// <summary>
        /// Merges obj into the shared FieldsList by ID and returns true only when obj was appended.
        /// When entries with that ID already exist, obj's values are copied into the first one, so
        /// holders of that instance see the change, and obj itself is not stored. Example: with
        /// three entries sharing the ID, the values go into entry 0, entries 1 and 2 are passed to
        /// Delete, the type is saved, and false is returned.
        /// </summary>
        public bool AddToList(Fields obj, bool save)
        {
            // Collects every matching entry, not just the first, so that duplicates beyond the
            // first can be removed below.
            List<Fields> objList = BasicDataAccess.Data.FieldsList.FindAll(
                delegate(Fields f)
                {
                    return f.ID.Equals(obj.ID);
                }
            );

            // Count is taken before any add or delete. It therefore reflects the list as it was on
            // entry, and it drives both the branch choice and the return value.
            int Count = objList.Count;
            if (Count == 0)
            {
                //no object with this ID, add it
                BasicDataAccess.Data.FieldsList.Add(obj);
            }
            else
            {
                //get existing object
                Fields fObj = objList[0];
                //clone values from the new one into the existing one
                fObj = obj.CopyTo(fObj.ID, fObj);
            }

            // With exactly one match the loop runs zero times, but Save is still called for the
            // type.
            if (Count > 0)
            {
                //remove all but the first item for this ID
                for (int i = 1; i < Count; i++)
                {
                    // Deleting by index from the snapshot objList, not from FieldsList, keeps the
                    // indices stable while entries are removed.
                    BasicDataAccess.Data.Delete(objList[i]);
                }
                BasicDataAccess.Data.Save(typeof(Fields));
            }

            // This save is independent of the one above, so a merge with save set to true calls
            // Save twice.
            if (save)
            {
                BasicDataAccess.Data.Save(typeof(Fields));
            }

            if (Count == 0) { return true; } //added to list
            else { return false; } //replaced with one in list
        }

        /// <summary>
        /// Copies every property from this object into obj and returns obj; a new Fields is created
        /// when obj is null. The ID is copied too, then replaced by objID unless objID is
        /// Guid.Empty, so CopyTo(Guid.Empty, null) makes a full clone with the same ID. Because
        /// each assignment goes through a setter, the target ends up dirty.
        /// </summary>
        public Fields CopyTo(Guid objID, Fields obj)
        {
            if (obj == null) { obj = new Fields(); }

            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.Name = this.Name;
            obj.DisplayIndex = this.DisplayIndex;
            obj.AlphaNumericName = this.AlphaNumericName;
            obj.subFarmName = this.subFarmName;
            obj.Label = this.Label;
            obj.IsActive = this.IsActive;
            obj.IsLocked = this.IsLocked;
            obj.IsNutBalModelReady = this.IsNutBalModelReady;
            obj.IsPIndexModelReady = this.IsPIndexModelReady;
            obj.IsWinterApprovedDNR = this.IsWinterApprovedDNR;
            obj.IsDefaultSlope = this.IsDefaultSlope;
            obj.IsDefaultSlopeLength = this.IsDefaultSlopeLength;
            obj.ArtificalDrainage = this.ArtificalDrainage;
            obj.FsaTract = this.FsaTract;
            obj.FsaField = this.FsaField;
            obj.County = this.County;
            obj.StateAbbr = this.StateAbbr;
            obj.Acres = this.Acres;
            obj.Slope = this.Slope;
            obj.SlopeLength = this.SlopeLength;
            obj.SlopeToWater = this.SlopeToWater;
            obj.SlopeLengthToWater = this.SlopeLengthToWater;
            obj.SoilSymbol = this.SoilSymbol;
            obj.SoilSeries = this.SoilSeries;
            obj.SoilSymbolAg = this.SoilSymbolAg;
            obj.SoilSeriesAg = this.SoilSeriesAg;
            obj.RestrictionFeatures = this.RestrictionFeatures;
            obj.Notes = this.Notes;
            obj.NotesRtf = this.NotesRtf;
            obj.DistToHomeBase = this.DistToHomeBase;
            obj.SlopeToWaterPercent = this.SlopeToWaterPercent;
            obj.DistToWaterFeet = this.DistToWaterFeet;
            obj.SoilHydroCode = this.SoilHydroCode;

            // objID replaces the copied ID only when it is non-empty. AddToList passes the
            // target's own ID, so the target keeps its identity.
            if (!objID.Equals(Guid.Empty))
            {
                obj.ID = objID;
            }

            return obj;
        }
        /// <summary>
        /// Two objects are equal only when they have the exact same runtime type and every property
        /// matches. Strings compare by value and doubles by exact ==, so 1.0 and 0.9999999 differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
                return false;

            return ((this.ID == ((Fields)obj).ID)
                && (this.farmID == ((Fields)obj).farmID)
                && (this.Name == ((Fields)obj).Name)
                && (this.DisplayIndex == ((Fields)obj).DisplayIndex)
                && (this.AlphaNumericName == ((Fields)obj).AlphaNumericName)
                && (this.subFarmName == ((Fields)obj).subFarmName)
                && (this.Label == ((Fields)obj).Label)
                && (this.IsActive == ((Fields)obj).IsActive)
                && (this.IsLocked == ((Fields)obj).IsLocked)
                && (this.IsNutBalModelReady == ((Fields)obj).IsNutBalModelReady)
                && (this.IsPIndexModelReady == ((Fields)obj).IsPIndexModelReady)
                && (this.IsWinterApprovedDNR == ((Fields)obj).IsWinterApprovedDNR)
                && (this.IsDefaultSlope == ((Fields)obj).IsDefaultSlope)
                && (this.IsDefaultSlopeLength == ((Fields)obj).IsDefaultSlopeLength)
                && (this.ArtificalDrainage == ((Fields)obj).ArtificalDrainage)
                && (this.FsaTract == ((Fields)obj).FsaTract)
                && (this.FsaField == ((Fields)obj).FsaField)
                && (this.County == ((Fields)obj).County)
                && (this.StateAbbr == ((Fields)obj).StateAbbr)
                && (this.Acres == ((Fields)obj).Acres)
                && (this.Slope == ((Fields)obj).Slope)
                && (this.SlopeLength == ((Fields)obj).SlopeLength)
                && (this.SlopeToWater == ((Fields)obj).SlopeToWater)
                && (this.SlopeLengthToWater == ((Fields)obj).SlopeLengthToWater)
                && (this.SoilSymbol == ((Fields)obj).SoilSymbol)
                && (this.SoilSeries == ((Fields)obj).SoilSeries)
                && (this.SoilSymbolAg == ((Fields)obj).SoilSymbolAg)
                && (this.SoilSeriesAg == ((Fields)obj).SoilSeriesAg)
                && (this.RestrictionFeatures == ((Fields)obj).RestrictionFeatures)
                && (this.Notes == ((Fields)obj).Notes)
                && (this.NotesRtf == ((Fields)obj).NotesRtf)
                && (this.DistToHomeBase == ((Fields)obj).DistToHomeBase)
                && (this.SlopeToWaterPercent == ((Fields)obj).SlopeToWaterPercent)
                && (this.DistToWaterFeet == ((Fields)obj).DistToWaterFeet)
                && (this.SoilHydroCode == ((Fields)obj).SoilHydroCode)
               );
        }

        /// <summary>
        /// Hashing on ID alone stays consistent with Equals, because equal objects always have
        /// equal IDs. Objects that differ only in other properties share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        #endregion

        #region Reader

        /// <summary>
        /// Builds one Fields from a data record. Each column is read by name inside its own try, so
        /// a missing column falls back to a default instead of failing the whole row. A column that
        /// is present but null reads as an empty string, which may get a different default than a
        /// missing column.
        /// </summary>
        class Mapper : MapperBase<Fields>
        {
            protected override Fields Map(IDataRecord record)
            {
                try
                {
                    Fields obj = new Fields();
                    string strOut = null;
                    Guid temp;

                    // A missing ID column yields a fresh random ID, while a null or short value
                    // becomes Guid.Empty.
                    try { strOut = record["ID"].ToString(); }
                    catch { strOut = Guid.NewGuid().ToString(); }
                    // Any text shorter than the 36 characters of a hyphenated Guid, including the
                    // empty string from a null, is read as Guid.Empty.
                    if (strOut.Length < 36) { strOut = Guid.Empty.ToString(); }
                    // If a value long enough to pass the check still fails to parse, ID is left at
                    // the random Guid the constructor assigned.
                    if (Guid.TryParse(strOut, out temp)) { obj.ID = temp; }

                    // farmID's default is already Guid.Empty, so a missing, null, short or
                    // unparseable value all leave it empty.
                    try { strOut = record["farmID"].ToString(); }
                    catch { strOut = Guid.Empty.ToString(); }
                    if (strOut.Length < 36) { strOut = Guid.Empty.ToString(); }
                    if (Guid.TryParse(strOut, out temp)) { obj.farmID = temp; }

                    // A null Name reads as an empty string and is stored as such; only a missing
                    // column produces "missing".
                    try { strOut = record["Name"].ToString(); }
                    catch { strOut = "missing"; }
                    obj.Name = strOut;

                    try { strOut = record["DisplayIndex"].ToString(); }
                    catch { strOut = "0"; }
                    // An empty value (a DBNull) in DisplayIndex or ArtificalDrainage maps to 0.
                    if (strOut == "") { strOut = "0"; }
                    obj.DisplayIndex = Convert.ToInt32(strOut);

                    try { strOut = record["AlphaNumericName"].ToString(); }
                    catch { strOut = ""; }
                    obj.AlphaNumericName = strOut;

                    try { strOut = record["subFarmName"].ToString(); }
                    catch { strOut = ""; }
                    obj.subFarmName = strOut;

                    try { strOut = record["Label"].ToString(); }
                    catch { strOut = ""; }
                    obj.Label = strOut;

                    // Booleans get no empty-string default, so the column text has to be a form
                    // Convert.ToBoolean accepts, such as True or False in any case. Anything else
                    // throws, and the whole row fails.
                    try { strOut = record["IsActive"].ToString(); }
                    catch { strOut = "true"; }
                    obj.IsActive = Convert.ToBoolean(strOut);

                    try { strOut = record["IsLocked"].ToString(); }
                    catch { strOut = "false"; }
                    obj.IsLocked = Convert.ToBoolean(strOut);

                    try { strOut = record["IsNutBalModelReady"].ToString(); }
                    catch { strOut = "false"; }
                    obj.IsNutBalModelReady = Convert.ToBoolean(strOut);

                    try { strOut = record["IsPIndexModelReady"].ToString(); }
                    catch { strOut = "false"; }
                    obj.IsPIndexModelReady = Convert.ToBoolean(strOut);

                    try { strOut = record["IsWinterApprovedDNR"].ToString(); }
                    catch { strOut = "false"; }
                    obj.IsWinterApprovedDNR = Convert.ToBoolean(strOut);

                    try { strOut = record["IsDefaultSlope"].ToString(); }
                    catch { strOut = "true"; }
                    // IsActive, IsDefaultSlope and IsDefaultSlopeLength fall back to true when
                    // their column is missing, matching the field initializers; the other flags
                    // fall back to false.
                    obj.IsDefaultSlope = Convert.ToBoolean(strOut);

                    try { strOut = record["IsDefaultSlopeLength"].ToString(); }
                    catch { strOut = "true"; }
                    obj.IsDefaultSlopeLength = Convert.ToBoolean(strOut);

                    try { strOut = record["ArtificalDrainage"].ToString(); }
                    catch { strOut = "0"; }
                    if (strOut == "") { strOut = "0"; }
                    obj.ArtificalDrainage = Convert.ToInt32(strOut);

                    try { strOut = record["FsaTract"].ToString(); }
                    catch { strOut = ""; }
                    obj.FsaTract = strOut;

                    try { strOut = record["FsaField"].ToString(); }
                    catch { strOut = ""; }
                    obj.FsaField = strOut;

                    try { strOut = record["County"].ToString(); }
                    catch { strOut = ""; }
                    obj.County = strOut;

                    try { strOut = record["StateAbbr"].ToString(); }
                    catch { strOut = ""; }
                    obj.StateAbbr = strOut;

                    try { strOut = record["Acres"].ToString(); }
                    catch { strOut = "1"; }
                    if (strOut == "") { strOut = "0"; }
                    obj.Acres = Convert.ToDouble(strOut);

                    try { strOut = record["Slope"].ToString(); }
                    catch { strOut = "1"; }
                    if (strOut == "") { strOut = "0"; }
                    obj.Slope = Convert.ToDouble(strOut);

                    try { strOut = record["SlopeLength"].ToString(); }
                    catch { strOut = "1"; }
                    if (strOut == "") { strOut = "0"; }
                    obj.SlopeLength = Convert.ToDouble(strOut);

                    try { strOut = record["SlopeToWater"].ToString(); }
                    catch { strOut = ""; }
                    obj.SlopeToWater = strOut;

                    try { strOut = record["SlopeLengthToWater"].ToString(); }
                    catch { strOut = ""; }
                    obj.SlopeLengthToWater = strOut;

                    try { strOut = record["SoilSymbol"].ToString(); }
                    catch { strOut = ""; }
                    obj.SoilSymbol = strOut;

                    try { strOut = record["SoilSeries"].ToString(); }
                    catch { strOut = ""; }
                    obj.SoilSeries = strOut;

                    try { strOut = record["SoilSymbolAg"].ToString(); }
                    catch { strOut = ""; }
                    obj.SoilSymbolAg = strOut;

                    try { strOut = record["SoilSeriesAg"].ToString(); }
                    catch { strOut = ""; }
                    obj.SoilSeriesAg = strOut;

                    try { strOut = record["RestrictionFeatures"].ToString(); }
                    catch { strOut = ""; }
                    obj.RestrictionFeatures = strOut;

                    try { strOut = record["Notes"].ToString(); }
                    catch { strOut = ""; }
                    obj.Notes = strOut;

                    try { strOut = record["NotesRtf"].ToString(); }
                    catch { strOut = ""; }
                    obj.NotesRtf = strOut;

                    try { strOut = record["DistToHomeBase"].ToString(); }
                    catch { strOut = "0"; }
                    if (strOut == "") { strOut = "0"; }
                    obj.DistToHomeBase = Convert.ToDouble(strOut);

                    // Example: a missing column gives -999999, while a null value gives the empty
                    // string and therefore 0.
                    try { strOut = record["SlopeToWaterPercent"].ToString(); }
                    catch { strOut = "-999999"; }
                    if (strOut == "") { strOut = "0"; }
                    obj.SlopeToWaterPercent = Convert.ToDouble(strOut);

                    // Same split as above: 999999 for a missing column, 0 for a null value.
                    try { strOut = record["DistToWaterFeet"].ToString(); }
                    catch { strOut = "999999"; }
                    if (strOut == "") { strOut = "0"; }
                    obj.DistToWaterFeet = Convert.ToDouble(strOut);

                    try { strOut = record["SoilHydroCode"].ToString(); }
                    catch { strOut = ""; }
                    obj.SoilHydroCode = strOut;

                    // This must come after all the assignments, because every setter above set the
                    // flag back to true.
                    obj.IsDirty = false;
                    return obj;

                }
                catch { throw; }

            }
        }

        /// <summary>
        /// Public entry point for reading Fields rows. It supplies the private Mapper and an
        /// optional connection string; the rest is inherited from SnapPlusReaderBase.
        /// </summary>
        public class Reader : SnapPlusReaderBase<Fields>
        {
            /// <summary>
            /// A new Mapper is returned on each call. Mapper has no fields, so it carries no state
            /// between rows.
            /// </summary>
            protected override MapperBase<Fields> GetMapper()
            {
                return new Mapper();
            }
            public Reader() { }
            /// <summary>
            /// The connection string is stored on the base class as given.
            /// </summary>
            public Reader(string connectionString) { base.ConnectionString = connectionString; }
        }



        #endregion
    }
}
