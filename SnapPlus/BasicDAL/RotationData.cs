/*
 * Holds the crop, yield goal, tillage and irrigation values for one RotYear of a rotation, keyed
 * by ID, farm and rotation. It moves that record between database rows, the shared
 * RotationDataList and other instances. Setters mark the record dirty and store "" in place of
 * null strings. The nested Reader supplies the private Mapper, which reads each column by name
 * with fallbacks and clears the dirty flag last. AddToList merges by ID through CopyTo and deletes
 * extra matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BasicDAL;
using BasicDAL.Abstract;
using SnapPlus.Abstract;

namespace SnapPlus.BasicDAL
{
    public class RotationData : SnapPlusBase<RotationData>
    {
        #region Fields

        /// <summary>
        /// Map keeps this random ID when a row's ID text is long enough but does not parse.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        private Guid m_farmID;
        private Guid m_rotationID;
        private int m_RotYear;
        private string m_Crop = "";
        private string m_YieldGoal = "";
        private string m_Tillage = "";
        private bool m_Irrigated;
        /// <summary>
        /// Starts true, so a new record counts as unsaved until Map clears the flag.
        /// </summary>
        private bool m_isDirty = true;

        #endregion

        #region CTORs

        public RotationData()
        {
        }

        #endregion
        #region Properties

        public bool IsDirty
        {
            get { return m_isDirty; }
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
        public int RotYear
        {
            get { return m_RotYear; }
            set { m_RotYear = value; this.IsDirty = true; }
        }
        public string Crop
        {
            get { return m_Crop; }
            // Storing "" for null keeps the string properties non-null.
            set { m_Crop = (value == null ? "" : value); this.IsDirty = true; }
        }
        public string YieldGoal
        {
            get { return m_YieldGoal; }
            set { m_YieldGoal = (value == null ? "" : value); this.IsDirty = true; }
        }
        public string Tillage
        {
            get { return m_Tillage; }
            set { m_Tillage = (value == null ? "" : value); this.IsDirty = true; }
        }
        public bool Irrigated
        {
            get { return m_Irrigated; }
            set { m_Irrigated = value; this.IsDirty = true; }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Because the string setters already map null to "", these checks leave Crop, YieldGoal
        /// and Tillage as they are; no field gets a non-empty default.
        /// </summary>
        public void Validate()
        {
            if (this.Crop == null) { this.Crop = ""; }
            if (this.YieldGoal == null) { this.YieldGoal = ""; }
            if (this.Tillage == null) { this.Tillage = ""; }
        }
        /// <summary>
        /// Merges obj into RotationDataList by ID and returns true only when obj was appended. On a
        /// match, obj's values go onto the first entry, the other matches are deleted and the type
        /// is saved; save true adds a second Save.
        /// </summary>
        public bool AddToList(RotationData obj, bool save)
        {
            List<RotationData> foundObjs = BasicDataAccess.Data.RotationDataList.FindAll(delegate(RotationData f) { return f.ID.Equals(obj.ID); });
            int ucount = foundObjs.Count;
            if (ucount == 0)
            {
                BasicDataAccess.Data.RotationDataList.Add(obj);
            }
            else
            {
                RotationData tObj = foundObjs[0];
                // Passing the match's ID keeps the entry's ID while it is updated in place.
                tObj = obj.CopyTo(tObj.ID, tObj);
            }

            //if we found multiple - clean them up
            if (ucount > 0)
            {
                // Starts at 1 because index 0 was just updated.
                for (int i = 1; i < ucount; i++)
                {
                    BasicDataAccess.Data.Delete(foundObjs[i]);
                }

                BasicDataAccess.Data.Save(typeof(RotationData));
            }

            if (save) { BasicDataAccess.Data.Save(typeof(RotationData)); }

            return (ucount == 0);
        }
        /// <summary>
        /// Copies every property except IsDirty onto obj, or onto a new RotationData when obj is
        /// null, and leaves the target dirty. A non-empty objID replaces the copied ID.
        /// </summary>
        public RotationData CopyTo(Guid objID, RotationData obj)
        {
            if (obj == null) { obj = new RotationData(); }
            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.rotationID = this.rotationID;
            obj.RotYear = this.RotYear;
            obj.Crop = this.Crop;
            obj.YieldGoal = this.YieldGoal;
            obj.Tillage = this.Tillage;
            obj.Irrigated = this.Irrigated;

            if (!objID.Equals(Guid.Empty)) { obj.ID = objID; }
            return obj;
        }

        /// <summary>
        /// Compares every property except IsDirty; strings compare by ordinal value.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType()) { return false; }
            return (
                this.ID == ((RotationData)obj).ID &&
                this.farmID == ((RotationData)obj).farmID &&
                this.rotationID == ((RotationData)obj).rotationID &&
                this.RotYear == ((RotationData)obj).RotYear &&
                this.Crop == ((RotationData)obj).Crop &&
                this.YieldGoal == ((RotationData)obj).YieldGoal &&
                this.Tillage == ((RotationData)obj).Tillage &&
                this.Irrigated == ((RotationData)obj).Irrigated
                );
        }

        public override int GetHashCode()
        {
            // Equal records share an ID, so hashing ID alone agrees with Equals.
            return this.ID.GetHashCode();
        }

        #endregion
        #region Mapper and Reader

        private class Mapper : MapperBase<RotationData>
        {
            protected override RotationData Map(IDataRecord record)
            {
                // A failed conversion ends Map and is rethrown to the caller.
                try
                {
                    RotationData res = new RotationData();

                    //setup all class members
                    string val = null;
                    // A missing ID column gives a fresh random ID. Text shorter than 36
                    // characters, such as a null cell's "", becomes Guid.Empty.
                    try { val = record["ID"].ToString(); }
                    catch { Guid n = Guid.NewGuid(); val = n.ToString(); }
                    if (val.Length < 36) { val = Guid.Empty.ToString(); }
                    Guid g;
                    if (Guid.TryParse(val, out g))
                    { res.ID = g; }

                    // farmID and rotationID become Guid.Empty when missing, short or unparsable.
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

                    // A missing column gives "0". RotYear has no blank guard, though, so a null
                    // cell's "" makes Convert.ToInt32 throw and fails the row.
                    try { val = record["RotYear"].ToString(); }
                    catch { val = 0.ToString(); }
                    res.RotYear = Convert.ToInt32(val);

                    // Crop, YieldGoal and Tillage store the cell text as it is, "" for a null
                    // cell, and "" for a missing column.
                    try { val = record["Crop"].ToString(); }
                    catch { val = ""; }
                    res.Crop = val;

                    try { val = record["YieldGoal"].ToString(); }
                    catch { val = ""; }
                    res.YieldGoal = val;

                    try { val = record["Tillage"].ToString(); }
                    catch { val = ""; }
                    res.Tillage = val;

                    try { val = record["Irrigated"].ToString(); }
                    catch { val = "false"; }
                    // Only "True" or "False" in any case converts; a null cell's "" reads as false.
                    if (val == "") { val = "false"; }
                    res.Irrigated = Convert.ToBoolean(val);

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
        public class Reader : SnapPlusReaderBase<RotationData>
        {
            protected override MapperBase<RotationData> GetMapper()
            {
                return new RotationData.Mapper();
            }

            public Reader() { }
            public Reader(string connectionString) { this.ConnectionString = connectionString; }
        }

        #endregion
    }
}
