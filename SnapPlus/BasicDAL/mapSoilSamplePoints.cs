/*
 * Holds one soil sample point record, keyed by a Guid ID and tied to a farm and field, and loads
 * such records from database rows. The nested Reader hands the private Mapper to its base reader,
 * and Mapper turns each IDataRecord into an object whose IsDirty is cleared once every column is
 * read. Every property setter marks the object dirty, so any later edit shows in IsDirty.
 * AddToList merges an object into the shared mapSoilSamplePointsList in BasicDataAccess.Data,
 * using CopyTo to overwrite a matching entry and deleting surplus entries with the same ID.
 */
namespace SnapPlus.BasicDAL
{
    using global::BasicDAL.Abstract;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class mapSoilSamplePoints : SnapPlusBase<mapSoilSamplePoints>
    {
        private System.Guid m_farmID;
        private System.Guid m_fieldID;
        /// <summary>
        /// Starts true so a freshly built object counts as unsaved; Mapper clears it after loading
        /// a row.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// A new object gets a fresh random ID; Mapper replaces it only when the row's ID text
        /// parses.
        /// </summary>
        private System.Guid m_ID = System.Guid.NewGuid();
        private string m_SnapMapFarmID = "";
        private string m_SnapMapFieldID = "";
        private string m_SnapMapFeatureID = "";
        private string m_SnapMapUniqueID = "";
        private bool m_HasChanged = true;
        private string m_SampleName = "";
        private string m_SoilSymbol = "";
        private string m_Notes = "";
        private string m_GeoFeature = "";

        public mapSoilSamplePoints()
        {
        }

        public bool IsDirty { get => m_isDirty; set => m_isDirty = value; }
        /// <summary>
        /// The Guid setters rebuild the value from its string form, giving an equal Guid, and every
        /// setter sets IsDirty, even when the value is unchanged.
        /// </summary>
        public Guid ID { get => m_ID; set { string m = value.ToString(); m_ID = new Guid(m); IsDirty = true; } }
        public Guid farmID { get => m_farmID; set { string m = value.ToString(); m_farmID = new Guid(m); IsDirty = true; } }
        public Guid fieldID { get => m_fieldID; set { string m = value.ToString(); m_fieldID = new Guid(m); IsDirty = true; } }
        /// <summary>
        /// String setters store null as an empty string, so these properties never return null.
        /// </summary>
        public string SnapMapFarmID { get => m_SnapMapFarmID; set { string m = value ?? ""; m_SnapMapFarmID = m; IsDirty = true; } }
        public string SnapMapFieldID { get => m_SnapMapFieldID; set { string m = value ?? ""; m_SnapMapFieldID = m; IsDirty = true; } }
        public string SnapMapFeatureID { get => m_SnapMapFeatureID; set { string m = value ?? ""; m_SnapMapFeatureID = m; IsDirty = true; } }
        public string SnapMapUniqueID { get => m_SnapMapUniqueID; set { string m = value ?? ""; m_SnapMapUniqueID = m; IsDirty = true; } }
        public bool HasChanged { get => m_HasChanged; set { m_HasChanged = value; IsDirty = true; } }
        public string SampleName { get => m_SampleName; set { string m = value ?? ""; m_SampleName = m; IsDirty = true; } }
        public string SoilSymbol { get => m_SoilSymbol; set { string m = value ?? ""; m_SoilSymbol = m; IsDirty = true; } }
        public string Notes { get => m_Notes; set { string m = value ?? ""; m_Notes = m; IsDirty = true; } }
        public string GeoFeature { get => m_GeoFeature; set { string m = value ?? ""; m_GeoFeature = m; IsDirty = true; } }

        /// <summary>
        /// Assignments go through the setters, so an empty Notes or GeoFeature is assigned again
        /// here and that sets IsDirty.
        /// </summary>
        public void Validate()
        {
            if (SnapMapFarmID == null) SnapMapFarmID = "";
            if (SnapMapFieldID == null) SnapMapFieldID = "";
            if (SnapMapFeatureID == null) SnapMapFeatureID = "";
            if (SnapMapUniqueID == null) SnapMapUniqueID = "";
            if (SampleName == null) SampleName = "";
            if (SoilSymbol == null) SoilSymbol = "";
            if (Notes == null) Notes = "";
            if (Notes.Length == 0) Notes = "";
            if (GeoFeature == null) GeoFeature = "";
            if (GeoFeature.Length == 0) GeoFeature = "";
        }
        /// <summary>
        /// Returns true only when no list entry had obj's ID. Example: two entries share obj's ID
        /// and the second is in the same field; it receives obj's values and is moved to position 0
        /// of the local list, the other entry is deleted, the type is saved, and the call returns
        /// false.
        /// </summary>
        public bool AddToList(mapSoilSamplePoints obj, bool save)
        {
            // Matches on the same ID only, so the field's other sample points are not candidates.
            List<mapSoilSamplePoints> o = BasicDataAccess.Data.mapSoilSamplePointsList.FindAll(f => (f.ID == obj.ID));
            int c = o.Count;
            if (c == 0)
            {
                BasicDataAccess.Data.mapSoilSamplePointsList.Add(obj);
            }
            else
            {
                // Overwrites a candidate only when both the ID and the field match; a match on
                // ID alone still adds the new object beside it.
                int i = o.FindIndex(f => (f.ID == obj.ID && f.fieldID == obj.fieldID));
                // CopyTo is handed the entry's own ID and instance, so the entry already in the
                // list is updated in place and keeps its ID; the two assignments after it only
                // reorder the local list o. When obj.ID is Guid.Empty every match has it too, so
                // obj is appended instead.
                if (i < 0 || o[i] == null || o[i].ID == Guid.Empty) BasicDataAccess.Data.mapSoilSamplePointsList.Add(obj); else { mapSoilSamplePoints db = o[i]; db = obj.CopyTo(db.ID, db); o[i] = o[0]; o[0] = db; }
            }
            if (c > 0)
            {
                // Starts at 1, so the first candidate (an updated one was moved first) survives and
                // every later one is deleted, even when the new object was added instead of copied.
                for (int i = 1; i < c; i++) BasicDataAccess.Data.Delete(o[i]);
                // Saving here persists the deletions whether or not save was requested.
                BasicDataAccess.Data.Save(typeof(mapSoilSamplePoints));
            }
            if (save)
            {
                BasicDataAccess.Data.Save(typeof(mapSoilSamplePoints));
            }
            return (c == 0);
        }
        /// <summary>
        /// Copies every property onto obj, or onto a new instance when obj is null, and returns it;
        /// each copy goes through a setter, so the target ends up dirty. A non-empty objID then
        /// replaces the copied ID, so passing Guid.Empty gives the target this object's ID.
        /// </summary>
        public mapSoilSamplePoints CopyTo(Guid objID, mapSoilSamplePoints obj)
        {
            if (obj == null) obj = new mapSoilSamplePoints(); ;
            obj.ID = ID;
            obj.farmID = farmID;
            obj.fieldID = fieldID;
            obj.SnapMapFarmID = SnapMapFarmID;
            obj.SnapMapFieldID = SnapMapFieldID;
            obj.SnapMapFeatureID = SnapMapFeatureID;
            obj.SnapMapUniqueID = SnapMapUniqueID;
            obj.HasChanged = HasChanged;
            obj.SampleName = SampleName;
            obj.SoilSymbol = SoilSymbol;
            obj.Notes = Notes;
            obj.GeoFeature = GeoFeature;

            if (objID != Guid.Empty) obj.ID = objID;
            return obj;
        }
        /// <summary>
        /// IsDirty is left out, so a loaded object and an edited copy with the same values are
        /// equal.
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
            return (ID == ((mapSoilSamplePoints)obj).ID) && (farmID == ((mapSoilSamplePoints)obj).farmID) && (fieldID == ((mapSoilSamplePoints)obj).fieldID) && 
                (SnapMapFarmID == ((mapSoilSamplePoints)obj).SnapMapFarmID) && (SnapMapFieldID == ((mapSoilSamplePoints)obj).SnapMapFieldID) && 
                (SnapMapFeatureID == ((mapSoilSamplePoints)obj).SnapMapFeatureID) && (SnapMapUniqueID == ((mapSoilSamplePoints)obj).SnapMapUniqueID) && 
                (HasChanged == ((mapSoilSamplePoints)obj).HasChanged) && (SampleName == ((mapSoilSamplePoints)obj).SampleName) && (SoilSymbol == ((mapSoilSamplePoints)obj).SoilSymbol) && (Notes == ((mapSoilSamplePoints)obj).Notes) && (GeoFeature == ((mapSoilSamplePoints)obj).GeoFeature);
        }
        /// <summary>
        /// Hashing on ID alone stays consistent with Equals, since equal objects always share an
        /// ID.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        /// <summary>
        /// Builds one object per row; each column is read in its own try, so a failed read falls
        /// back to a default instead of ending the row.
        /// </summary>
        private class Mapper : MapperBase<mapSoilSamplePoints>
        {
            protected override mapSoilSamplePoints Map(IDataRecord record)
            {
                try
                {
                    mapSoilSamplePoints res = new mapSoilSamplePoints();
                    string s = null;
                    Guid g;

                    // ID falls back to a new random Guid when the column cannot be read, but to
                    // Guid.Empty when its text is shorter than the 36 characters of a hyphenated
                    // Guid, as a DBNull value's empty string is. Text that still fails to parse
                    // leaves the constructor's random ID in place.
                    try { s = record[@"ID"].ToString(); } catch { g = Guid.NewGuid(); s = g.ToString(); }
                    if (s.Length < 36) { g = new Guid(); s = g.ToString(); }
                    if (Guid.TryParse(s, out g)) { res.ID = g; }
                    // farmID and fieldID fall back to Guid.Empty in both cases, and an unparsable
                    // value leaves them at their default, which is also Guid.Empty.
                    try { s = record[@"farmID"].ToString(); } catch {g = new Guid(); s = g.ToString(); }
                    if (s.Length < 36) { g = new Guid(); s = g.ToString(); }
                    if (Guid.TryParse(s, out g)) { res.farmID = g; }
                    try { s = record[@"fieldID"].ToString(); } catch { g = new Guid(); s = g.ToString(); }
                    if (s.Length < 36) { g = new Guid(); s = g.ToString(); }
                    if (Guid.TryParse(s, out g)) { res.fieldID = g; }
                    try { s = record[@"SnapMapFarmID"].ToString(); } catch { s = ""; }
                    res.SnapMapFarmID = s;
                    try { s = record[@"SnapMapFieldID"].ToString(); } catch { s = ""; }
                    res.SnapMapFieldID = s;
                    try { s = record[@"SnapMapFeatureID"].ToString(); } catch { s = ""; }
                    res.SnapMapFeatureID = s;
                    try { s = record[@"SnapMapUniqueID"].ToString(); } catch { s = ""; }
                    res.SnapMapUniqueID = s;
                    // A missing HasChanged column reads as true; Convert.ToBoolean accepts only
                    // True or False text, in any case, and throws on anything else, which the
                    // outer catch rethrows.
                    try { s = record[@"HasChanged"].ToString(); } catch { s = "true"; }
                    res.HasChanged = Convert.ToBoolean(s);
                    try { s = record[@"SampleName"].ToString(); } catch { s = ""; }
                    res.SampleName = s;
                    try { s = record[@"SoilSymbol"].ToString(); } catch { s = ""; }
                    res.SoilSymbol = s;
                    try { s = record[@"Notes"].ToString(); } catch { s = ""; }
                    res.Notes = s;
                    try { s = record[@"GeoFeature"].ToString(); } catch { s = ""; }
                    res.GeoFeature = s;
                    // Cleared last because each setter above set it, so a freshly loaded object
                    // reads as unchanged.
                    res.IsDirty = false;
                    return res;
                }
                catch { throw; }
            }
        }
        public class Reader : SnapPlusReaderBase<mapSoilSamplePoints>
        {
            /// <summary>
            /// Hands the base reader this type's private Mapper for turning rows into objects.
            /// </summary>
            protected override MapperBase<mapSoilSamplePoints> GetMapper() { return new Mapper(); }
            public Reader() : base() { }
            /// <summary>
            /// The connection string is set after the base constructor runs.
            /// </summary>
            public Reader(string connectionString) : base() { ConnectionString = connectionString; }
        }
    }
}
