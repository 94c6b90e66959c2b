/*
 * Holds one spreadable-acres record, an acreage for a farm, map, crop year and season code with a
 * lock flag, and loads such records from database rows. The nested Reader gives its base reader
 * the private Mapper, which converts each IDataRecord and clears IsDirty at the end. Every setter
 * marks the object dirty. AddToList merges an object into the shared mapSpreadableAcresList by ID,
 * using CopyTo to overwrite the first match in place and deleting any further matches.
 */
using BasicDAL.Abstract;
using System;
using System.Collections.Generic;
using System.Data;

namespace SnapPlus.BasicDAL
{
    public class mapSpreadableAcres : SnapPlusBase<mapSpreadableAcres>
    {
        private System.Guid m_farmID;
        private System.Guid m_mapID;
        private bool m_IsLocked;
        private int m_cropYear;
        private int m_SeasonCode;
        private double m_Acres;
        /// <summary>
        /// True for new objects; only Mapper clears it, after loading a row.
        /// </summary>
        private bool m_isDirty = true;
        private System.Guid m_ID = System.Guid.NewGuid();

        public mapSpreadableAcres()
        {
        }

        public bool IsDirty { get => m_isDirty; set => m_isDirty = value; }
        /// <summary>
        /// Guid setters rebuild an equal Guid from its string form; all setters set IsDirty, even
        /// for an unchanged value.
        /// </summary>
        public Guid ID { get => m_ID; set { string m = value.ToString(); m_ID = new Guid(m); IsDirty = true; } }
        public Guid farmID { get => m_farmID; set { string m = value.ToString(); m_farmID = new Guid(m); IsDirty = true; } }
        public Guid mapID { get => m_mapID; set { string m = value.ToString(); m_mapID = new Guid(m); IsDirty = true; } }
        public bool IsLocked { get => m_IsLocked; set { m_IsLocked = value; IsDirty = true; } }
        public int cropYear { get => m_cropYear; set { m_cropYear = value; IsDirty = true; } }
        public int SeasonCode { get => m_SeasonCode; set { m_SeasonCode = value; IsDirty = true; } }
        public double Acres { get => m_Acres; set { m_Acres = value; IsDirty = true; } }
        public void Validate()
        {

        }
        /// <summary>
        /// Matches on ID alone. Example: three entries share obj's ID; the first takes obj's values
        /// and keeps its own ID, the other two are deleted, the type is saved, and false is
        /// returned. True is returned only when obj was appended.
        /// </summary>
        public bool AddToList(mapSpreadableAcres obj, bool save)
        {
            List<mapSpreadableAcres> o = BasicDataAccess.Data.mapSpreadableAcresList.FindAll(f => (f.ID == obj.ID));
            int c = o.Count;
            if (c == 0) BasicDataAccess.Data.mapSpreadableAcresList.Add(obj);
            else { mapSpreadableAcres db = o[0]; db = obj.CopyTo(db.ID, db); }
            if (c > 0)
            {
                for (int i = 1; i < c; i++) BasicDataAccess.Data.Delete(o[i]);
                // Persists the update and deletions even when save is false.
                BasicDataAccess.Data.Save(typeof(mapSpreadableAcres));
            }
            if (save)
            {
                BasicDataAccess.Data.Save(typeof(mapSpreadableAcres));
            }
            return (c == 0);
        }
        /// <summary>
        /// Copies every property onto obj, creating one if obj is null; a non-empty objID then
        /// overrides the copied ID. The target is left dirty because each copy goes through a
        /// setter.
        /// </summary>
        public mapSpreadableAcres CopyTo(Guid objID, mapSpreadableAcres obj)
        {
            if (obj == null) obj = new mapSpreadableAcres(); ;
            obj.ID = ID;
            obj.farmID = farmID;
            obj.mapID = mapID;
            obj.IsLocked = IsLocked;
            obj.cropYear = cropYear;
            obj.SeasonCode = SeasonCode;
            obj.Acres = Acres;
            if (objID != Guid.Empty) obj.ID = objID;
            return obj;
        }
        /// <summary>
        /// IsDirty is not compared, and Acres must match exactly as a double.
        /// </summary>
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }
            // If parameter is not of the same type return false.
            if (GetType() != obj.GetType())
            {
                return false;
            }
            // Return true if the fields match:
            return (ID == ((mapSpreadableAcres)obj).ID) && (farmID == ((mapSpreadableAcres)obj).farmID) && (mapID == ((mapSpreadableAcres)obj).mapID) && (IsLocked == ((mapSpreadableAcres)obj).IsLocked) && (cropYear == ((mapSpreadableAcres)obj).cropYear) && (SeasonCode == ((mapSpreadableAcres)obj).SeasonCode) && (Acres == ((mapSpreadableAcres)obj).Acres);
        }
        /// <summary>
        /// Consistent with Equals, since equal objects always share an ID.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        private class Mapper : MapperBase<mapSpreadableAcres>
        {
            protected override mapSpreadableAcres Map(IDataRecord record)
            {
                try
                {
                    mapSpreadableAcres res = new mapSpreadableAcres();
                    string s = null;
                    Guid g;

                    // An unreadable ID becomes a random Guid, text under 36 characters (such as a
                    // DBNull value's empty string) becomes Guid.Empty, and unparsable text keeps
                    // the constructor's random ID; farmID and mapID fall back to Guid.Empty.
                    try { s = record[@"ID"].ToString(); } catch { g = Guid.NewGuid(); s = g.ToString(); }
                    if (s.Length < 36) { g = new Guid(); s = g.ToString(); }
                    if (Guid.TryParse(s, out g)) { res.ID = g; }
                    try { s = record[@"farmID"].ToString(); } catch { g = new Guid(); s = g.ToString(); }
                    if (s.Length < 36) { g = new Guid(); s = g.ToString(); }
                    if (Guid.TryParse(s, out g)) { res.farmID = g; }
                    try { s = record[@"mapID"].ToString(); } catch { g = new Guid(); s = g.ToString(); }
                    if (s.Length < 36) { g = new Guid(); s = g.ToString(); }
                    if (Guid.TryParse(s, out g)) { res.mapID = g; }
                    // Unreadable columns default to false or 0; text that Convert cannot parse
                    // throws FormatException, which the outer catch rethrows.
                    try { s = record[@"IsLocked"].ToString(); } catch { s = "false"; }
                    res.IsLocked = Convert.ToBoolean(s);
                    try { s = record[@"cropYear"].ToString(); } catch { s = "0"; }
                    res.cropYear = Convert.ToInt32(s);
                    try { s = record[@"SeasonCode"].ToString(); } catch { s = "0"; }
                    res.SeasonCode = Convert.ToInt32(s);
                    try { s = record[@"Acres"].ToString(); } catch { s = "0"; }
                    if (s == "") s = "0";
                    res.Acres = Convert.ToDouble(s);
                    // Cleared last, after the setters above have set it.
                    res.IsDirty = false;
                    return res;
                }
                catch { throw; }
            }
        }
        public class Reader : SnapPlusReaderBase<mapSpreadableAcres>
        {
            protected override MapperBase<mapSpreadableAcres> GetMapper() { return new Mapper(); }
            public Reader() : base() { }
            /// <summary>
            /// Stores the connection string after the base constructor runs.
            /// </summary>
            public Reader(string connectionString) : base() { ConnectionString = connectionString; }
        }
    }
}
