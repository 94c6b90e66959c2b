/*
 * Holds one farm's settings, flags and note texts, keeps such records in the shared
 * BasicDataAccess.Data.FarmsList, and builds them from database rows. The string setters turn null
 * into an empty string and every setter marks the object dirty; Validate then restores placeholder
 * values for an empty Name or CreateDate. The nested Mapper reads each column with its own
 * fallback, converts numbers and flags from text, and clears IsDirty only after all fields are
 * set. AddToList merges by ID into the shared list through CopyTo, and Reader hands the Mapper to
 * its reader base.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

using BasicDAL.Abstract;

namespace SnapPlus.BasicDAL
{
    public class Farms: SnapPlusBase<Farms>
    {
        #region Constructors

        public Farms() { }

        #endregion Constructors

        #region Special Properties
        /// <summary>
        /// New instances start dirty; the Mapper resets this to false as its last step, and any
        /// later setter call sets it again.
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
        /// A fresh random ID per instance, which stays when the Mapper cannot parse the row's ID.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        public Guid ID
        {
            get { return m_ID; }
            // Round-trips the value through its string form, which yields the same Guid, and marks
            // the object dirty even when the value is unchanged.
            set
            {
                String s = value.ToString();
                m_ID = Guid.Parse(s);
                IsDirty = true;
            }
        }

        /// <summary>
        /// Starts at the same placeholder that Validate and the Mapper use for a missing name.
        /// </summary>
        private String m_Name = "missing";
        public String Name
        {
            get { return m_Name; }
            set
            {
                // A null assignment is stored as an empty string, so the getter never returns
                // null; an empty Name still needs Validate to become the placeholder.
                String s = value ?? "";
                m_Name = s;
                IsDirty = true;
            }
        }

        /// <summary>
        /// The default here matches the one Validate restores and the Mapper falls back to when the
        /// column can't be read.
        /// </summary>
        private String m_CreateDate = "1980-01-01";
        public String CreateDate
        {
            get { return m_CreateDate; }
            set
            {
                String s = value ?? "";
                m_CreateDate = s;
                IsDirty = true;
            }
        }

        /// <summary>
        /// Unlike Name and CreateDate, an empty value here is kept by Validate.
        /// </summary>
        private String m_NarrativeDate = "";
        public String NarrativeDate
        {
            get { return m_NarrativeDate; }
            set
            {
                String s = value ?? "";
                m_NarrativeDate = s;
                IsDirty = true;
            }
        }

        private String m_FsaCode = "";
        public String FsaCode
        {
            get { return m_FsaCode; }
            set
            {
                String s = value ?? "";
                m_FsaCode = s;
                IsDirty = true;
            }
        }

        /// <summary>
        /// Numeric settings default to 0 and are stored as given; no range is checked here or in
        /// the Mapper beyond what Convert.ToInt32 accepts.
        /// </summary>
        private int m_CommandLineMode = 0;
        public int CommandLineMode
        {
            get { return m_CommandLineMode; }
            set
            {
                m_CommandLineMode = value;
                IsDirty = true;
            }
        }

        private int m_ExtendedCredits = 0;
        public int ExtendedCredits
        {
            get { return m_ExtendedCredits; }
            set
            {
                m_ExtendedCredits = value;
                IsDirty = true;
            }
        }

        /// <summary>
        /// Flag fields default to false; the Mapper reads them as text through Convert.ToBoolean.
        /// </summary>
        private bool m_IsCafo = false;
        public bool IsCafo
        {
            get { return m_IsCafo; }
            set
            {
                m_IsCafo = value;
                IsDirty = true;
            }
        }

        private int m_SWQMASpreadingStrategy = 0;
        public int SWQMASpreadingStrategy
        {
            get { return m_SWQMASpreadingStrategy; }
            set
            {
                m_SWQMASpreadingStrategy = value;
                IsDirty = true;
            }
        }

        private int m_SWQMASpreadingStrategyP = 0;
        public int SWQMASpreadingStrategyP
        {
            get { return m_SWQMASpreadingStrategyP; }
            set
            {
                m_SWQMASpreadingStrategyP = value;
                IsDirty = true;
            }
        }

        private int m_SWQMASpreadingStrategyMask = 0;
        public int SWQMASpreadingStrategyMask
        {
            get { return m_SWQMASpreadingStrategyMask; }
            set
            {
                m_SWQMASpreadingStrategyMask = value;
                IsDirty = true;
            }
        }

        private int m_RateCalibrationMask = 0;
        public int RateCalibrationMask
        {
            get { return m_RateCalibrationMask; }
            set
            {
                m_RateCalibrationMask = value;
                IsDirty = true;
            }
        }

        private int m_PManagementStrategy = 0;
        public int PManagementStrategy
        {
            get { return m_PManagementStrategy; }
            set
            {
                m_PManagementStrategy = value;
                IsDirty = true;
            }
        }

        private bool m_SoilLossOnly = false;
        public bool SoilLossOnly
        {
            get { return m_SoilLossOnly; }
            set
            {
                m_SoilLossOnly = value;
                IsDirty = true;
            }
        }

        private String m_ConcFlowNotes = "";
        public String ConcFlowNotes
        {
            get { return m_ConcFlowNotes; }
            set
            {
                String s = value ?? "";
                m_ConcFlowNotes = s;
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

        private String m_ConcFlowNotesRtf = "";
        public String ConcFlowNotesRtf
        {
            get { return m_ConcFlowNotesRtf; }
            set
            {
                String s = value ?? "";
                m_ConcFlowNotesRtf = s;
                IsDirty = true;
            }
        }

        private bool m_IsSubfarm = false;
        public bool IsSubfarm
        {
            get { return m_IsSubfarm; }
            set
            {
                m_IsSubfarm = value;
                IsDirty = true;
            }
        }

        private String m_CollectionName = "";
        public String CollectionName
        {
            get { return m_CollectionName; }
            set
            {
                String s = value ?? "";
                m_CollectionName = s;
                IsDirty = true;
            }
        }

        private String m_NotesRtf = "";
        public String NotesRtf
        {
            get { return m_NotesRtf; }
            set
            {
                String s = value ?? "";
                m_NotesRtf = s;
                IsDirty = true;
            }
        }
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// Restores the placeholders for an empty Name or CreateDate; the other strings only have
        /// null replaced and may stay empty. Because the setters already store null as an empty
        /// string, an assigned null Name reaches this method as empty and is caught by the length
        /// check.
        /// </summary>
        public void Validate()
        {
            if (Name == null) { Name = "missing"; }
            if (Name.Length == 0) { Name = "missing"; }

            if (CreateDate == null) { CreateDate = "1980-01-01"; }
            if (CreateDate.Length == 0) { CreateDate = "1980-01-01"; }

            if (NarrativeDate == null) { NarrativeDate = ""; }

            if (FsaCode == null) { FsaCode = ""; }

            if (ConcFlowNotes == null) { ConcFlowNotes = ""; }

            if (Notes == null) { Notes = ""; }

            if (ConcFlowNotesRtf == null) { ConcFlowNotesRtf = ""; }

            if (CollectionName == null) { CollectionName = ""; }

            if (NotesRtf == null) { NotesRtf = ""; }

        }
        /// <summary>
        /// Upserts obj, not the instance it is called on, by ID: a new ID is added as obj itself,
        /// otherwise obj's fields are copied onto the first list entry with that ID so holders of
        /// that entry see the change, and each further entry with the same ID is deleted. Example:
        /// two matches means the first is overwritten but keeps its ID, the second goes to Delete,
        /// Save runs, and false is returned.
        /// </summary>
        public bool AddToList(Farms obj, bool save)
        {
            //findall on original list incase it contains one of the same ID.  We can't just use .contains because the VM's will produce unique instances of the same object.

            List<Farms> objsInList = BasicDataAccess.Data.FarmsList.FindAll(f => f.ID.Equals(obj.ID));
            int count = objsInList.Count;

            if (count == 0)
            {
                BasicDataAccess.Data.FarmsList.Add(obj);
            }
            else
            {
                Farms o = objsInList[0];
                o = obj.CopyTo(o.ID,o); //pass in same ID. If ID doesn't match, it is possible to duplicate
            }

            // Save runs whenever a match existed, even when save is false; a true flag then runs
            // Save once more below.
            if (count > 0)
            {
                for (int i = 1; i < count; i++)
                {
                    BasicDataAccess.Data.Delete(objsInList[i]);
                }
                BasicDataAccess.Data.Save(typeof(Farms));
            }

            if (save == true) { BasicDataAccess.Data.Save(typeof(Farms)); }

            return count == 0;
        }
        /// <summary>
        /// Copies all twenty properties onto obj, or onto a new instance when obj is null; each
        /// goes through its setter, so obj ends up dirty, and IsDirty itself is not copied.
        /// </summary>
        public Farms CopyTo(Guid objID, Farms obj)
        {
            if (obj == null) { obj = new Farms(); }

            obj.ID = this.ID;
            obj.Name = this.Name;
            obj.CreateDate = this.CreateDate;
            obj.NarrativeDate = this.NarrativeDate;
            obj.FsaCode = this.FsaCode;
            obj.CommandLineMode = this.CommandLineMode;
            obj.ExtendedCredits = this.ExtendedCredits;
            obj.IsCafo = this.IsCafo;
            obj.SWQMASpreadingStrategy = this.SWQMASpreadingStrategy;
            obj.SWQMASpreadingStrategyP = this.SWQMASpreadingStrategyP;
            obj.SWQMASpreadingStrategyMask = this.SWQMASpreadingStrategyMask;
            obj.RateCalibrationMask = this.RateCalibrationMask;
            obj.PManagementStrategy = this.PManagementStrategy;
            obj.SoilLossOnly = this.SoilLossOnly;
            obj.ConcFlowNotes = this.ConcFlowNotes;
            obj.Notes = this.Notes;
            obj.ConcFlowNotesRtf = this.ConcFlowNotesRtf;
            obj.IsSubfarm = this.IsSubfarm;
            obj.CollectionName = this.CollectionName;
            obj.NotesRtf = this.NotesRtf;

            // A non-empty objID replaces the copied ID; AddToList passes the target's own ID here
            // so the list entry keeps its key, while Guid.Empty keeps this instance's ID.
            if (!objID.Equals(Guid.Empty)) { obj.ID = objID; }

            return obj;

        }
        /// <summary>
        /// Field-by-field equality over all twenty properties; strings compare by value with ==,
        /// and IsDirty is ignored.
        /// </summary>
        public override bool Equals(Object obj)
        {
            // A null value cannot be cast to any type.

            if (obj == null || GetType() != obj.GetType()) { return false; }
            return  (this.ID == ((Farms)obj).ID) &&
                    (this.Name == ((Farms)obj).Name) &&
                    (this.CreateDate == ((Farms)obj).CreateDate) &&
                    (this.NarrativeDate == ((Farms)obj).NarrativeDate) &&
                    (this.FsaCode == ((Farms)obj).FsaCode) &&
                    (this.CommandLineMode == ((Farms)obj).CommandLineMode) &&
                    (this.ExtendedCredits == ((Farms)obj).ExtendedCredits) &&
                    (this.IsCafo == ((Farms)obj).IsCafo) &&
                    (this.SWQMASpreadingStrategy == ((Farms)obj).SWQMASpreadingStrategy) &&
                    (this.SWQMASpreadingStrategyP == ((Farms)obj).SWQMASpreadingStrategyP) &&
                    (this.SWQMASpreadingStrategyMask == ((Farms)obj).SWQMASpreadingStrategyMask) &&
                    (this.RateCalibrationMask == ((Farms)obj).RateCalibrationMask) &&
                    (this.PManagementStrategy == ((Farms)obj).PManagementStrategy) &&
                    (this.SoilLossOnly == ((Farms)obj).SoilLossOnly) &&
                    (this.ConcFlowNotes == ((Farms)obj).ConcFlowNotes) &&
                    (this.Notes == ((Farms)obj).Notes) &&
                    (this.ConcFlowNotesRtf == ((Farms)obj).ConcFlowNotesRtf) &&
                    (this.IsSubfarm == ((Farms)obj).IsSubfarm) &&
                    (this.CollectionName == ((Farms)obj).CollectionName) &&
                    (this.NotesRtf == ((Farms)obj).NotesRtf);

        }
        /// <summary>
        /// Only ID feeds the hash, consistent with Equals since equal objects have equal IDs; two
        /// objects with the same ID but different fields share a hash yet are not equal.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        #endregion Public Methods

        #region Private Methods
        #endregion Private Methods


        private class Mapper: MapperBase<Farms>
        {
            /// <summary>
            /// Builds one Farms from a row. Each column read sits in its own try, so a missing or
            /// unreadable column takes a default instead of aborting the row; exceptions from the
            /// Convert calls are not caught there and leave through the outer catch, which rethrows
            /// them.
            /// </summary>
            protected override Farms Map(IDataRecord record)
            {
                try
                {
                    Farms newObj = new Farms();
                    string s = null;
                    Guid guid;

                    try { s = record["ID"].ToString(); }
                    catch { guid = Guid.NewGuid(); s = guid.ToString(); }

                    // 36 is the length of a Guid in hyphenated string form; shorter text, such as
                    // the empty string from a null cell, becomes Guid.Empty. Long enough but
                    // unparsable text fails TryParse and leaves the random ID from the field
                    // initializer.
                    if (s.Length < 36) { guid = new Guid(); s = guid.ToString(); }
                    if (Guid.TryParse(s, out guid)) { newObj.ID = guid; }

                    // Text columns take whatever ToString gives, so a null cell yields an empty
                    // string; only an unreadable column gets the placeholder name.
                    try { s = record["Name"].ToString(); }
                    catch { s = "missing"; }
                    newObj.Name = s;

                    // An empty CreateDate from a null cell is kept here; Validate is what turns it
                    // into the default.
                    try { s = record["CreateDate"].ToString(); }
                    catch { s = "1980-01-01"; }
                    newObj.CreateDate = s;

                    try { s = record["NarrativeDate"].ToString(); }
                    catch { s = ""; }
                    newObj.NarrativeDate = s;

                    try { s = record["FsaCode"].ToString(); }
                    catch { s = ""; }
                    newObj.FsaCode = s;

                    try { s = record["CommandLineMode"].ToString(); }
                    catch { s = "0"; }
                    // The fallback covers a column that cannot be read and an empty value from a
                    // null cell alike.
                    if (s == "") { s = "0"; }
                    // Convert.ToInt32 parses the text under the current culture: "3" gives 3,
                    // while non-numeric or out-of-range text throws and fails the whole row
                    // through the outer catch.
                    newObj.CommandLineMode = Convert.ToInt32(s);

                    try { s = record["ExtendedCredits"].ToString(); }
                    catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    newObj.ExtendedCredits = Convert.ToInt32(s);

                    // Convert.ToBoolean accepts only "True" or "False" in any letter case,
                    // allowing surrounding spaces; any other text throws FormatException, which
                    // the outer catch rethrows.
                    try { s = record["IsCafo"].ToString(); }
                    catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    newObj.IsCafo = Convert.ToBoolean(s);

                    try { s = record["SWQMASpreadingStrategy"].ToString(); }
                    catch { s = "0"; }
                    // Same parse as above: "2" stores 2, and text that is not a whole number
                    // throws out of Map.
                    newObj.SWQMASpreadingStrategy = Convert.ToInt32(s);

                    try { s = record["SWQMASpreadingStrategyP"].ToString(); }
                    catch { s = "0"; }
                    newObj.SWQMASpreadingStrategyP = Convert.ToInt32(s);

                    try { s = record["SWQMASpreadingStrategyMask"].ToString(); }
                    catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    newObj.SWQMASpreadingStrategyMask = Convert.ToInt32(s);

                    try { s = record["RateCalibrationMask"].ToString(); }
                    catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    newObj.RateCalibrationMask = Convert.ToInt32(s);

                    try { s = record["PManagementStrategy"].ToString(); }
                    catch { s = "0"; }
                    if (s == "") { s = "0"; }
                    newObj.PManagementStrategy = Convert.ToInt32(s);

                    try { s = record["SoilLossOnly"].ToString(); }
                    catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    newObj.SoilLossOnly = Convert.ToBoolean(s);

                    // Note columns and their Rtf counterparts are copied as plain text with no
                    // format check.
                    try { s = record["ConcFlowNotes"].ToString(); }
                    catch { s = ""; }
                    newObj.ConcFlowNotes = s;

                    try { s = record["Notes"].ToString(); }
                    catch { s = ""; }
                    newObj.Notes = s;

                    try { s = record["ConcFlowNotesRtf"].ToString(); }
                    catch { s = ""; }
                    newObj.ConcFlowNotesRtf = s;

                    try { s = record["IsSubfarm"].ToString(); }
                    catch { s = "false"; }
                    if (s == "") { s = "false"; }
                    newObj.IsSubfarm = Convert.ToBoolean(s);

                    try { s = record["CollectionName"].ToString(); }
                    catch { s = ""; }
                    newObj.CollectionName = s;

                    try { s = record["NotesRtf"].ToString(); }
                    catch { s = ""; }
                    newObj.NotesRtf = s;

                    // Must run last: each setter call above set IsDirty to true, so clearing it
                    // earlier would be undone.
                    newObj.IsDirty = false;
                    return newObj;

                }
                catch { throw; }
            }
        }
        /// <summary>
        /// Gives the reader base a new Mapper on each GetMapper call; the string constructor only
        /// stores the connection string in ConnectionString.
        /// </summary>
        public class Reader : SnapPlusReaderBase<Farms>
        {
            protected override MapperBase<Farms> GetMapper()
            {
                return new Mapper();
            }
            public Reader() { }
            public Reader(String connectionString) { this.ConnectionString = connectionString; }
        }
    }
}
