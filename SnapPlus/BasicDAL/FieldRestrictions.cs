/*
 * Holds one set of restriction values for a farm field: text restrictions, soil symbols, integer
 * masks and yes/no flags, each with a "Cafo" variant for some of them. Every property setter marks
 * the object dirty, and the Mapper clears that mark after building an object from a database
 * record. AddToList merges an object into the shared BasicDataAccess.Data.FieldRestrictionsList,
 * using CopyTo to update an existing entry and deleting the other entries that share its ID or
 * fieldID. Equals compares every stored value, while GetHashCode uses only ID. Reader is the
 * public way to load records, because it is the only member that hands out the private Mapper.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace SnapPlus.BasicDAL
{
    /// <summary>
    /// An instance is tied to a field and a farm through fieldID and farmID. AddToList treats an
    /// entry with the same ID or the same fieldID as the same record.
    /// </summary>
    public class FieldRestrictions : SnapPlusBase<FieldRestrictions>
    {
        /// <summary>
        /// Starts true, so a newly constructed instance counts as unsaved until the Mapper sets it
        /// false.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Each new instance gets a fresh random ID, so two instances built with new never share
        /// one.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        private Guid m_farmID;
        private Guid m_fieldID;
        private string m_NRestriction = "";
        /// <summary>
        /// The default is "None", but the property setter turns a null value into "" rather than
        /// "None".
        /// </summary>
        private string m_NRestrictionSoilSymbol = "None";
        private string m_RestrictionProblems = "";
        private string m_RestrictionExplanations = "";
        /// <summary>
        /// The masks are plain ints that start at 0. CopyTo and Equals copy and compare them as
        /// whole values.
        /// </summary>
        private int m_RestrictionMask590;
        private int m_RestrictionMaskCafo;
        private int m_RestrictionMaskConduits;
        private int m_RestrictionMaskConduitsCafo;
        private int m_RestrictionMaskWinter;
        /// <summary>
        /// Starts true, which matches the "true" fallback the Mapper uses when the column can't be
        /// read.
        /// </summary>
        private bool m_RefreshSoilData = true;
        private bool m_SWQMA;
        private bool m_ConcentratedFlow;
        private bool m_FracBedrock;
        private bool m_LocalProhibition;
        private bool m_OtherConduit;
        private bool m_NonMetallicMine;
        private bool m_Sinkhole;
        private bool m_Well50;
        private bool m_Well200;
        private bool m_WinterSlope;
        private string m_CafoNRestriction = "";
        private string m_CafoNRestrictionSoilSymbol = "None";
        private bool m_CafoWSoils;
        private bool m_CafoRSoils;
        private bool m_CafoDrainsTo303dWaters;
        private bool m_CafoSWQMA;

        public bool IsDirty
        {
            // Nothing else happens when the flag changes. Every other setter sets it true even
            // when the new value equals the old one.
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }
        public Guid ID
        {
            get { return m_ID; }
            // Round-trips the Guid through its string form, so the stored value equals value. The
            // object is then marked dirty like every other setter does.
            set { this.m_ID = Guid.Parse(value.ToString()); this.IsDirty = true; }
        }
        public Guid farmID
        {
            get { return m_farmID; }
            set { this.m_farmID = Guid.Parse(value.ToString()); this.IsDirty = true; }
        }
        public Guid fieldID
        {
            get { return m_fieldID; }
            set { this.m_fieldID = Guid.Parse(value.ToString()); this.IsDirty = true; }
        }
        public string NRestriction
        {
            get { return m_NRestriction; }
            // A null value is stored as "", so the getter never returns null for a value assigned
            // through this setter.
            set { this.m_NRestriction = value == null ? "" : value; this.IsDirty = true; }
        }
        public string NRestrictionSoilSymbol
        {
            get { return m_NRestrictionSoilSymbol; }
            set { this.m_NRestrictionSoilSymbol = value == null ? "" : value; this.IsDirty = true; }
        }
        public string RestrictionProblems
        {
            get { return m_RestrictionProblems; }
            set { this.m_RestrictionProblems = value == null ? "" : value; this.IsDirty = true; }
        }
        public string RestrictionExplanations
        {
            get { return m_RestrictionExplanations; }
            set { this.m_RestrictionExplanations = value == null ? "" : value; this.IsDirty = true; }
        }
        public int RestrictionMask590
        {
            get { return m_RestrictionMask590; }
            set { this.m_RestrictionMask590 = value; this.IsDirty = true; }
        }
        public int RestrictionMaskCafo
        {
            get { return m_RestrictionMaskCafo; }
            set { this.m_RestrictionMaskCafo = value; this.IsDirty = true; }
        }
        public int RestrictionMaskConduits
        {
            get { return m_RestrictionMaskConduits; }
            set { this.m_RestrictionMaskConduits = value; this.IsDirty = true; }
        }
        public int RestrictionMaskConduitsCafo
        {
            get { return m_RestrictionMaskConduitsCafo; }
            set { this.m_RestrictionMaskConduitsCafo = value; this.IsDirty = true; }
        }
        public int RestrictionMaskWinter
        {
            get { return m_RestrictionMaskWinter; }
            set { this.m_RestrictionMaskWinter = value; this.IsDirty = true; }
        }
        public bool RefreshSoilData
        {
            get { return m_RefreshSoilData; }
            set { this.m_RefreshSoilData = value; this.IsDirty = true; }
        }
        public bool SWQMA
        {
            get { return m_SWQMA; }
            set { this.m_SWQMA = value; this.IsDirty = true; }
        }
        public bool ConcentratedFlow
        {
            get { return m_ConcentratedFlow; }
            set { this.m_ConcentratedFlow = value; this.IsDirty = true; }
        }
        public bool FracBedrock
        {
            get { return m_FracBedrock; }
            set { this.m_FracBedrock = value; this.IsDirty = true; }
        }
        public bool LocalProhibition
        {
            get { return m_LocalProhibition; }
            set { this.m_LocalProhibition = value; this.IsDirty = true; }
        }
        public bool OtherConduit
        {
            get { return m_OtherConduit; }
            set { this.m_OtherConduit = value; this.IsDirty = true; }
        }
        public bool NonMetallicMine
        {
            get { return m_NonMetallicMine; }
            set { this.m_NonMetallicMine = value; this.IsDirty = true; }
        }
        public bool Sinkhole
        {
            get { return m_Sinkhole; }
            set { this.m_Sinkhole = value; this.IsDirty = true; }
        }
        public bool Well50
        {
            get { return m_Well50; }
            set { this.m_Well50 = value; this.IsDirty = true; }
        }
        public bool Well200
        {
            get { return m_Well200; }
            set { this.m_Well200 = value; this.IsDirty = true; }
        }
        public bool WinterSlope
        {
            get { return m_WinterSlope; }
            set { this.m_WinterSlope = value; this.IsDirty = true; }
        }
        public string CafoNRestriction
        {
            get { return m_CafoNRestriction; }
            set { this.m_CafoNRestriction = value == null ? "" : value; this.IsDirty = true; }
        }
        public string CafoNRestrictionSoilSymbol
        {
            get { return m_CafoNRestrictionSoilSymbol; }
            set { this.m_CafoNRestrictionSoilSymbol = value == null ? "" : value; this.IsDirty = true; }
        }
        public bool CafoWSoils
        {
            get { return m_CafoWSoils; }
            set { this.m_CafoWSoils = value; this.IsDirty = true; }
        }
        public bool CafoRSoils
        {
            get { return m_CafoRSoils; }
            set { this.m_CafoRSoils = value; this.IsDirty = true; }
        }
        public bool CafoDrainsTo303dWaters
        {
            get { return m_CafoDrainsTo303dWaters; }
            set { this.m_CafoDrainsTo303dWaters = value; this.IsDirty = true; }
        }
        public bool CafoSWQMA
        {
            get { return m_CafoSWQMA; }
            set { this.m_CafoSWQMA = value; this.IsDirty = true; }
        }
        /// <summary>
        /// Replaces any null string property with its default: "None" for the two soil-symbol
        /// properties and "" for the rest. Each replacement goes through a setter, so it also marks
        /// the object dirty.
        /// </summary>
        public void Validate()
        {
            if (NRestriction == null) { NRestriction = ""; }
            if (NRestrictionSoilSymbol == null) { NRestrictionSoilSymbol = "None"; }
            if (RestrictionProblems == null) { RestrictionProblems = ""; }
            if (RestrictionExplanations == null) { RestrictionExplanations = ""; }
            if (CafoNRestriction == null) { CafoNRestriction = ""; }
            if (CafoNRestrictionSoilSymbol == null) { CafoNRestrictionSoilSymbol = "None"; }
        }
        /// <summary>
        /// Merges obj into the shared list. It first collects every entry that matches obj by ID or
        /// by fieldID. It then updates one of them in place or adds obj, deletes the leftover
        /// matches, and saves. The save parameter only asks for an extra save at the end.
        /// </summary>
        public bool AddToList(FieldRestrictions obj, bool save)
        {
            // find any existing objetc with the ID or FieldID
            List<FieldRestrictions> pList = BasicDataAccess.Data.FieldRestrictionsList.FindAll(delegate(FieldRestrictions f)
            {
                // Matching on either key means an entry with a different ID but the same fieldID
                // counts as a duplicate. The reverse is also true: the same ID with a different
                // fieldID counts as a duplicate.
                return f.ID.Equals(obj.ID) || f.fieldID.Equals(obj.fieldID);
            });

            // The count is taken before anything changes. It decides whether the cleanup loop runs
            // and what the method returns.
            int iCount = pList.Count;
            int iFirst = 0;
            if (iCount == 0)
            {
                // just add it
                BasicDataAccess.Data.FieldRestrictionsList.Add(obj);
            }
            else
            {
                // get the existing and update it
                int i = pList.FindIndex(delegate(FieldRestrictions f)
                {
                    // Updates in place the entry where both ID and fieldID match. A match on just
                    // one of them updates the first match instead.
                    return f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID);
                });
                if (i < 0) i = 0;

                // An entry is updated in place only if it is non-null and its ID is not
                // Guid.Empty. Otherwise obj is added and iFirst stays 0, so every earlier match is
                // deleted.
                if (i >= 0 && pList[i] != null && !pList[i].ID.Equals(Guid.Empty))
                {
                    FieldRestrictions pOld = pList[i];
                    // CopyTo is passed pOld's own ID, so the stored entry keeps its ID while
                    // taking every other value from obj. If the match was by fieldID only, obj's
                    // ID is not written into the list. The swap below reorders only pList, the new
                    // list that FindAll returned, not FieldRestrictionsList.
                    pOld = obj.CopyTo(pOld.ID, pOld);
                    // Move the updated entry to the front so the cleanup below keeps it.
                    pList[i] = pList[0];
                    pList[0] = pOld;
                    iFirst = 1;
                }
                else
                {
                    // just add it
                    BasicDataAccess.Data.FieldRestrictionsList.Add(obj);
                }
            }

            // remove any extras
            if (iCount > 0)
            {
                // Starts at 1 when the first match was updated in place, so it is kept and every
                // later match is deleted; when obj was added, every match is deleted. Example:
                // three matches and an update means pList[1] and pList[2] are deleted.
                for (int i = iFirst; i < iCount; i++)
                {
                    BasicDataAccess.Data.Delete(pList[i]);
                }
                // This save runs whenever there was at least one match, even if save is false, so
                // the deletions above are always saved.
                BasicDataAccess.Data.Save(typeof(FieldRestrictions));
            }

            if (save)
            {
                // When there were matches and save is true, Save runs a second time.
                BasicDataAccess.Data.Save(typeof(FieldRestrictions));
            }

            // True only when obj matched nothing and was added as a new entry. An update, or an
            // add in place of partial matches, returns false.
            return (iCount == 0);
        }
        /// <summary>
        /// Copies every stored value from this instance onto obj, creating a new instance when obj
        /// is null, and returns it. Each assignment goes through a setter, so the target ends up
        /// dirty. Example: CopyTo(Guid.Empty, null) gives a copy with this.ID, while CopyTo(x,
        /// target) gives target those values under ID x.
        /// </summary>
        public FieldRestrictions CopyTo(Guid objID, FieldRestrictions obj)
        {
            if (obj == null) { obj = new FieldRestrictions(); }
            obj.ID = ID;
            obj.farmID = farmID;
            obj.fieldID = fieldID;
            obj.NRestriction = NRestriction;
            obj.NRestrictionSoilSymbol = NRestrictionSoilSymbol;
            obj.RestrictionProblems = RestrictionProblems;
            obj.RestrictionExplanations = RestrictionExplanations;
            obj.RestrictionMask590 = RestrictionMask590;
            obj.RestrictionMaskCafo = RestrictionMaskCafo;
            obj.RestrictionMaskConduits = RestrictionMaskConduits;
            obj.RestrictionMaskConduitsCafo = RestrictionMaskConduitsCafo;
            obj.RestrictionMaskWinter = RestrictionMaskWinter;
            obj.RefreshSoilData = RefreshSoilData;
            obj.SWQMA = SWQMA;
            obj.ConcentratedFlow = ConcentratedFlow;
            obj.FracBedrock = FracBedrock;
            obj.LocalProhibition = LocalProhibition;
            obj.OtherConduit = OtherConduit;
            obj.NonMetallicMine = NonMetallicMine;
            obj.Sinkhole = Sinkhole;
            obj.Well50 = Well50;
            obj.Well200 = Well200;
            obj.WinterSlope = WinterSlope;
            obj.CafoNRestriction = CafoNRestriction;
            obj.CafoNRestrictionSoilSymbol = CafoNRestrictionSoilSymbol;
            obj.CafoWSoils = CafoWSoils;
            obj.CafoRSoils = CafoRSoils;
            obj.CafoDrainsTo303dWaters = CafoDrainsTo303dWaters;
            obj.CafoSWQMA = CafoSWQMA;
            // ID is first set from this instance and then replaced only when a non-empty objID is
            // given, so Guid.Empty means "keep the source ID".
            if (!objID.Equals(Guid.Empty)) { obj.ID = objID; }
            return obj;
        }
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter is not a FieldRestrictions return false.
            if (this.GetType() != obj.GetType())
            {
                // The runtime types must match exactly, so an instance of a derived type never
                // equals a FieldRestrictions, even with identical values.
                return false;
            }

            // Compares every stored value except IsDirty. The strings are compared by value with
            // ordinal ==, so "None" and "none" differ.
            return this.ID == ((FieldRestrictions)obj).ID &&
                this.farmID == ((FieldRestrictions)obj).farmID &&
                this.fieldID == ((FieldRestrictions)obj).fieldID &&
                this.NRestriction == ((FieldRestrictions)obj).NRestriction &&
                this.NRestrictionSoilSymbol == ((FieldRestrictions)obj).NRestrictionSoilSymbol &&
                this.RestrictionProblems == ((FieldRestrictions)obj).RestrictionProblems &&
                this.RestrictionExplanations == ((FieldRestrictions)obj).RestrictionExplanations &&
                this.RestrictionMask590 == ((FieldRestrictions)obj).RestrictionMask590 &&
                this.RestrictionMaskCafo == ((FieldRestrictions)obj).RestrictionMaskCafo &&
                this.RestrictionMaskConduits == ((FieldRestrictions)obj).RestrictionMaskConduits &&
                this.RestrictionMaskConduitsCafo == ((FieldRestrictions)obj).RestrictionMaskConduitsCafo &&
                this.RestrictionMaskWinter == ((FieldRestrictions)obj).RestrictionMaskWinter &&
                this.RefreshSoilData == ((FieldRestrictions)obj).RefreshSoilData &&
                this.SWQMA == ((FieldRestrictions)obj).SWQMA &&
                this.ConcentratedFlow == ((FieldRestrictions)obj).ConcentratedFlow &&
                this.FracBedrock == ((FieldRestrictions)obj).FracBedrock &&
                this.LocalProhibition == ((FieldRestrictions)obj).LocalProhibition &&
                this.OtherConduit == ((FieldRestrictions)obj).OtherConduit &&
                this.NonMetallicMine == ((FieldRestrictions)obj).NonMetallicMine &&
                this.Sinkhole == ((FieldRestrictions)obj).Sinkhole &&
                this.Well50 == ((FieldRestrictions)obj).Well50 &&
                this.Well200 == ((FieldRestrictions)obj).Well200 &&
                this.WinterSlope == ((FieldRestrictions)obj).WinterSlope &&
                this.CafoNRestriction == ((FieldRestrictions)obj).CafoNRestriction &&
                this.CafoNRestrictionSoilSymbol == ((FieldRestrictions)obj).CafoNRestrictionSoilSymbol &&
                this.CafoWSoils == ((FieldRestrictions)obj).CafoWSoils &&
                this.CafoRSoils == ((FieldRestrictions)obj).CafoRSoils &&
                this.CafoDrainsTo303dWaters == ((FieldRestrictions)obj).CafoDrainsTo303dWaters &&
                this.CafoSWQMA == ((FieldRestrictions)obj).CafoSWQMA;
        }
        public override int GetHashCode()
        {
            // Uses ID alone. Equal objects always have equal IDs, so their hash codes agree;
            // objects that differ only in other values share a hash code.
            return ID.GetHashCode();
        }

        /// <summary>
        /// Builds a FieldRestrictions from one IDataRecord. Each column is read inside its own try,
        /// so a column that can't be read falls back to a default value instead of failing the
        /// whole row.
        /// </summary>
        private class Mapper : global::BasicDAL.Abstract.MapperBase<FieldRestrictions>
        {
            protected override FieldRestrictions Map(IDataRecord record)
            {
                try
                {
                    FieldRestrictions obj = new FieldRestrictions();
                    String s = null;
                    Guid o;

                    // If the ID column can't be read, the object gets a new random ID. If the
                    // value is null, it reads as "" and becomes Guid.Empty at the length check
                    // below.
                    try { s = record["ID"].ToString(); } catch { s = Guid.NewGuid().ToString(); }
                    // Any string shorter than 36 characters is replaced with Guid.Empty. Example:
                    // a hyphenated Guid string has 36 characters and passes, while the 32-digit
                    // form without hyphens is replaced.
                    if (s.Length < 36) { s = (new Guid()).ToString(); }
                    // If TryParse fails, the property is left as constructed: a fresh random ID
                    // here, and Guid.Empty for farmID and fieldID below.
                    if (Guid.TryParse(s, out o)) { obj.ID = o; }

                    try { s = record["farmID"].ToString(); } catch { s = (new Guid()).ToString(); }
                    if (s.Length < 36) { s = (new Guid()).ToString(); }
                    if (Guid.TryParse(s, out o)) { obj.farmID = o; }

                    try { s = record["fieldID"].ToString(); } catch { s = (new Guid()).ToString(); }
                    if (s.Length < 36) { s = (new Guid()).ToString(); }
                    if (Guid.TryParse(s, out o)) { obj.fieldID = o; }

                    // The fallback only covers a column that can't be read. A null value reads as
                    // "", so a null soil symbol becomes "" rather than "None".
                    try { s = record["NRestriction"].ToString(); } catch { s = ""; }
                    obj.NRestriction = s;

                    try { s = record["NRestrictionSoilSymbol"].ToString(); } catch { s = "None"; }
                    obj.NRestrictionSoilSymbol = s;

                    try { s = record["RestrictionProblems"].ToString(); } catch { s = ""; }
                    obj.RestrictionProblems = s;

                    try { s = record["RestrictionExplanations"].ToString(); } catch { s = ""; }
                    obj.RestrictionExplanations = s;

                    // A value that is not an integer string, empty included, makes Convert.ToInt32
                    // throw. That exception leaves Map through the outer catch.
                    try { s = record["RestrictionMask590"].ToString(); } catch { s = "0"; }
                    obj.RestrictionMask590 = Convert.ToInt32(s);

                    try { s = record["RestrictionMaskCafo"].ToString(); } catch { s = "0"; }
                    obj.RestrictionMaskCafo = Convert.ToInt32(s);

                    try { s = record["RestrictionMaskConduits"].ToString(); } catch { s = "0"; }
                    obj.RestrictionMaskConduits = Convert.ToInt32(s);

                    try { s = record["RestrictionMaskConduitsCafo"].ToString(); } catch { s = "0"; }
                    obj.RestrictionMaskConduitsCafo = Convert.ToInt32(s);

                    try { s = record["RestrictionMaskWinter"].ToString(); } catch { s = "0"; }
                    obj.RestrictionMaskWinter = Convert.ToInt32(s);

                    // This is the only flag whose fallback is true. It matches the field's
                    // starting value.
                    try { s = record["RefreshSoilData"].ToString(); } catch { s = "true"; }
                    obj.RefreshSoilData = Convert.ToBoolean(s);

                    // Convert.ToBoolean accepts "True" or "False" in any letter case. Any other
                    // text, such as "1" or "", throws out of Map.
                    try { s = record["SWQMA"].ToString(); } catch { s = "false"; }
                    obj.SWQMA = Convert.ToBoolean(s);

                    try { s = record["ConcentratedFlow"].ToString(); } catch { s = "false"; }
                    obj.ConcentratedFlow = Convert.ToBoolean(s);

                    try { s = record["FracBedrock"].ToString(); } catch { s = "false"; }
                    obj.FracBedrock = Convert.ToBoolean(s);

                    try { s = record["LocalProhibition"].ToString(); } catch { s = "false"; }
                    obj.LocalProhibition = Convert.ToBoolean(s);

                    try { s = record["OtherConduit"].ToString(); } catch { s = "false"; }
                    obj.OtherConduit = Convert.ToBoolean(s);

                    try { s = record["NonMetallicMine"].ToString(); } catch { s = "false"; }
                    obj.NonMetallicMine = Convert.ToBoolean(s);

                    try { s = record["Sinkhole"].ToString(); } catch { s = "false"; }
                    obj.Sinkhole = Convert.ToBoolean(s);

                    try { s = record["Well50"].ToString(); } catch { s = "false"; }
                    obj.Well50 = Convert.ToBoolean(s);

                    try { s = record["Well200"].ToString(); } catch { s = "false"; }
                    obj.Well200 = Convert.ToBoolean(s);

                    try { s = record["WinterSlope"].ToString(); } catch { s = "false"; }
                    obj.WinterSlope = Convert.ToBoolean(s);

                    try { s = record["CafoNRestriction"].ToString(); } catch { s = ""; }
                    obj.CafoNRestriction = s;

                    try { s = record["CafoNRestrictionSoilSymbol"].ToString(); } catch { s = "None"; }
                    obj.CafoNRestrictionSoilSymbol = s;
                    
                    try { s = record["CafoWSoils"].ToString(); } catch { s = "false"; }
                    obj.CafoWSoils = Convert.ToBoolean(s);

                    try { s = record["CafoRSoils"].ToString(); } catch { s = "false"; }
                    obj.CafoRSoils = Convert.ToBoolean(s);

                    try { s = record["CafoDrainsTo303dWaters"].ToString(); } catch { s = "false"; }
                    obj.CafoDrainsTo303dWaters = Convert.ToBoolean(s);

                    try { s = record["CafoSWQMA"].ToString(); } catch { s = "false"; }
                    obj.CafoSWQMA = Convert.ToBoolean(s);

                    // The setters above marked the object dirty, so the flag is cleared to record
                    // that the object matches what was loaded.
                    obj.IsDirty = false;
                    return obj;
                }
                catch { throw; }
            }
        }

        /// <summary>
        /// Loads FieldRestrictions records through the inherited reader logic, mapping each row
        /// with a new Mapper.
        /// </summary>
        public class Reader : SnapPlusReaderBase<FieldRestrictions>
        {
            protected override global::BasicDAL.Abstract.MapperBase<FieldRestrictions> GetMapper()
            {
                return new Mapper();
            }

            public Reader() { }
            /// <summary>
            /// Stores the given connection string in the inherited ConnectionString property. The
            /// parameterless constructor leaves it unset.
            /// </summary>
            public Reader(String connectionString) { this.ConnectionString = connectionString; }
        }
    }
}
