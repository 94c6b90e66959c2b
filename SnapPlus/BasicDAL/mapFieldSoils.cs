/*
 * Holds one soil record tied to a field through fieldID, with county, soil symbol, share of the
 * field, K, T, nitrogen restriction text, notes and a GeoFeature string. It moves these values
 * between a database row, a live object and the shared BasicDataAccess.Data.mapFieldSoilsList. The
 * nested Reader hands its private Mapper to SnapPlusReaderBase, and Mapper fills one object per
 * IDataRecord, using defaults for absent columns and clearing IsDirty last. AddToList merges an
 * object into the shared list by ID: CopyTo overwrites a matching entry in place, and further
 * matches go to Delete before a save. Equals compares every stored value, while GetHashCode uses
 * ID alone.
 */
using BasicDAL.Abstract;
using System;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using SnapPlus.BasicDAL;

namespace SnapPlus.BasicDAL
{
    /// <summary>
    /// Every setter below marks the object dirty, so an object is clean only right after Mapper
    /// builds it or after a caller resets IsDirty.
    /// </summary>
    public class mapFieldSoils : SnapPlusBase<mapFieldSoils>
    {
        #region Fields

        // =================================================
        //  ==Foreign Key=============================== nn
        // =================================================
        private Guid m_fieldID;

        // =================================================
        //  ======================================== Calculate
        // =================================================
        private double m_PercentOfField;

        // =================================================
        //  ======================================== Calculate
        // =================================================
        private double m_K;

        // =================================================
        //  ======================================== Calculate
        // =================================================
        private double m_T;

        /// <summary>
        /// Starts true so a newly constructed object counts as unsaved until Mapper or a caller
        /// sets it false.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Each new instance gets a fresh random GUID; Mapper and CopyTo overwrite it when a stored
        /// or copied ID exists.
        /// </summary>
        private Guid m_ID = Guid.NewGuid(); //PK unique identifier for this object
        private string m_SnapMapFarmID = "";
        private string m_SnapMapFieldID = "";
        private bool m_HasChanged = true;
        /// <summary>
        /// The "missing" default matches what Validate and Mapper use for an empty or absent county
        /// or soil symbol.
        /// </summary>
        private string m_County = "missing";
        private string m_SoilSymbol = "missing";
        private string m_SoilGroup = "";
        private string m_YieldPotential = "";
        private string m_NRestrictions = "";
        private string m_NRestrictionCAFO = "";
        private string m_Notes = "";
        private string m_GeoFeature = "";

        #endregion Fields

        #region Constructor(s)

        public mapFieldSoils()
        {
        }

        #endregion Constructor(s)

        #region Properties

        /// <summary>
        /// This is the one setter that does not also force IsDirty to true, so it can clear the
        /// flag.
        /// </summary>
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        public Guid ID
        {
            get { return m_ID; }
            set
            {
                // Formatting the GUID and parsing it back yields the same value, so the net effect
                // is a store plus the dirty mark.
                string strValue = value.ToString();
                m_ID = Guid.Parse(strValue);
                IsDirty = true;
            }
        }

        /// <summary>
        /// An object that never had fieldID assigned holds Guid.Empty here, since m_fieldID has no
        /// initializer.
        /// </summary>
        public Guid fieldID
        {
            get { return m_fieldID; }
            set
            {
                string strValue = value.ToString();
                m_fieldID = Guid.Parse(strValue);
                IsDirty = true;
            }
        }

        public string SnapMapFarmID
        {
            get { return m_SnapMapFarmID; }
            set
            {
                // A null assignment is stored as an empty string, so this getter never returns
                // null.
                var validValue = value ?? "";
                m_SnapMapFarmID = validValue;
                IsDirty = true;
            }
        }

        public string SnapMapFieldID
        {
            get { return m_SnapMapFieldID; }
            set
            {
                var validValue = value ?? "";
                m_SnapMapFieldID = validValue;
                IsDirty = true;
            }
        }

        public bool HasChanged
        {
            get { return m_HasChanged; }
            set
            {
                m_HasChanged = value;
                IsDirty = true;
            }
        }

        public string County
        {
            get { return m_County; }
            set
            {
                var validValue = value ?? "";
                m_County = validValue;
                IsDirty = true;
            }
        }

        public string SoilSymbol
        {
            get { return m_SoilSymbol; }
            set
            {
                var validValue = value ?? "";
                m_SoilSymbol = validValue;
                IsDirty = true;
            }
        }

        public double PercentOfField
        {
            get { return m_PercentOfField; }
            set
            {
                m_PercentOfField = value;
                IsDirty = true;
            }
        }

        public string SoilGroup
        {
            get { return m_SoilGroup; }
            set
            {
                var validValue = value ?? "";
                m_SoilGroup = validValue;
                IsDirty = true;
            }
        }

        public string YieldPotential
        {
            get { return m_YieldPotential; }
            set
            {
                var validValue = value ?? "";
                m_YieldPotential = validValue;
                IsDirty = true;
            }
        }

        public double K
        {
            get { return m_K; }
            set
            {
                m_K = value;
                IsDirty = true;
            }
        }

        public double T
        {
            get { return m_T; }
            set
            {
                m_T = value;
                IsDirty = true;
            }
        }

        public string NRestrictions
        {
            get { return m_NRestrictions; }
            set
            {
                var validValue = value ?? "";
                m_NRestrictions = validValue;
                IsDirty = true;
            }
        }

        public string NRestrictionCAFO
        {
            get { return m_NRestrictionCAFO; }
            set
            {
                var validValue = value ?? "";
                m_NRestrictionCAFO = validValue;
                IsDirty = true;
            }
        }

        public string Notes
        {
            get { return m_Notes; }
            set
            {
                var validValue = value ?? "";
                m_Notes = validValue;
                IsDirty = true;
            }
        }

        public string GeoFeature
        {
            get { return m_GeoFeature; }
            set
            {
                var validValue = value ?? "";
                m_GeoFeature = validValue;
                IsDirty = true;
            }
        }

        #endregion Properties

        #region Business Methods

        /// <summary>
        /// Fills blank text fields with defaults before the object is stored: an empty or null
        /// County or SoilSymbol becomes "missing", and the other strings become "" when null. Each
        /// assignment goes through a setter, so any replaced value also sets IsDirty.
        /// </summary>
        public void Validate()
        {
            if (SnapMapFarmID == null)
            {
                SnapMapFarmID = "";
            }
            if (SnapMapFieldID == null)
            {
                SnapMapFieldID = "";
            }

            if (County == null)
            {
                County = "missing";
            }
            if (County.Length == 0)
            {
                County = "missing";
            }

            if (SoilSymbol == null)
            {
                SoilSymbol = "missing";
            }
            if (SoilSymbol.Length == 0)
            {
                SoilSymbol = "missing";
            }

            if (SoilGroup == null)
            {
                SoilGroup = "";
            }
            if (SoilGroup.Length == 0)
            {
                SoilGroup = "";
            }

            if (YieldPotential == null)
            {
                YieldPotential = "";
            }
            if (YieldPotential.Length == 0)
            {
                YieldPotential = "";
            }

            if (NRestrictions == null)
            {
                NRestrictions = "";
            }

            if (NRestrictionCAFO == null)
            {
                NRestrictionCAFO = "";
            }

            if (Notes == null)
            {
                Notes = "";
            }
            if (Notes.Length == 0)
            {
                Notes = "";
            }

            if (GeoFeature == null)
            {
                GeoFeature = "";
            }
            if (GeoFeature.Length == 0)
            {
                GeoFeature = "";
            }
        }

        // ===========================================
        public bool AddToList(mapFieldSoils obj, bool save)
        {
            // Matching is by ID only, so a field's other soils do not fall into objList.
            List<mapFieldSoils> objList = BasicDataAccess.Data.mapFieldSoilsList.FindAll(f => f.ID.Equals(obj.ID));
            // cnt is the number of entries already in the shared list that carry obj's ID; it
            // decides between add and update and also sets the return value.
            int cnt = objList.Count;

            // With no match, obj itself, not a copy, becomes the list entry, so later changes the
            // caller makes to obj show up in the list.
            if (cnt == 0) //new object
            {
                BasicDataAccess.Data.mapFieldSoilsList.Add(obj);
            }
            else //old object
            {
                // Inside objList every entry already has obj's ID, so this index also requires a
                // matching fieldID; an entry with the same ID but another fieldID yields -1.
                int index = objList.FindIndex(f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID));
                // When no entry matches on both keys, obj is appended alongside the entries that
                // share its ID. For example, one entry with obj's ID but a different fieldID gives
                // cnt 1 and index -1, so obj is added and nothing is deleted.
                if (index < 0 || objList[index] == null || objList[index].ID.Equals(Guid.Empty)) // object is missing, maybe bad use of AddToList() - add it
                {
                    BasicDataAccess.Data.mapFieldSoilsList.Add(obj);
                }
                else // overwrite the object
                {
                    // CopyTo writes obj's values into the list entry itself, keeping that entry's
                    // ID, so references other code holds to it see the update.
                    var targetObj = objList[index];
                    var newObj = obj.CopyTo(targetObj.ID, targetObj);
                    // The swap moves the updated entry to position 0 of the local objList, which
                    // the delete loop below skips. For example, with three matches and the update
                    // at index 2, the entries at 1 and the old first entry, now at 2, are deleted.
                    objList[index] = objList[0];
                    objList[0] = targetObj;
                }
            }

            // Every match after the first, in list order, is passed to Delete; an entry updated
            // above was moved first. A save follows even when save is false.
            if (cnt > 0)
            {
                for (int i = 1; i < cnt; i++)
                {
                    BasicDataAccess.Data.Delete(objList[i]);
                }
                BasicDataAccess.Data.Save(typeof(mapFieldSoils));
            }

            if (save)
            {
                BasicDataAccess.Data.Save(typeof(mapFieldSoils));
            }

            // True only when obj was added as a new entry because nothing in the list had its ID.
            return (cnt == 0);
        }

        // ===========================================
        public mapFieldSoils CopyTo(Guid objID, mapFieldSoils obj)
        {
            // With no target a new object is created, so CopyTo(Guid.Empty, null) returns a full
            // clone carrying this object's ID.
            if (obj == null)
            {
                obj = new mapFieldSoils();
            }

            // Every value goes through its setter, so the target ends up dirty whatever its
            // previous IsDirty state; IsDirty itself is not copied.
            obj.ID = this.ID;
            obj.fieldID = this.fieldID;
            obj.SnapMapFarmID = this.SnapMapFarmID;
            obj.SnapMapFieldID = this.SnapMapFieldID;
            obj.HasChanged = this.HasChanged;

            obj.County = this.County;
            obj.SoilSymbol = this.SoilSymbol;
            obj.PercentOfField = this.PercentOfField;
            obj.SoilGroup = this.SoilGroup;
            obj.YieldPotential = this.YieldPotential;
            obj.K = this.K;
            obj.T = this.T;
            obj.NRestrictions = this.NRestrictions;
            obj.NRestrictionCAFO = this.NRestrictionCAFO;
            obj.Notes = this.Notes;
            obj.GeoFeature = this.GeoFeature;

            // A non-empty objID overrides the copied ID, which lets a caller clone the values
            // under a different key.
            if (!(objID.Equals(Guid.Empty)))
            {
                obj.ID = objID;
            }

            return (obj);
        }

        /// <summary>
        /// Two objects are equal only when they have the same runtime type and every stored value
        /// matches, including ID and HasChanged; IsDirty is not compared. Strings use ordinal ==
        /// and doubles use exact ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType()) return false;

            return ((this.ID == ((mapFieldSoils)obj).ID) &&
                    (this.fieldID == ((mapFieldSoils)obj).fieldID) &&
                    (this.SnapMapFarmID == ((mapFieldSoils)obj).SnapMapFarmID) &&
                    (this.SnapMapFieldID == ((mapFieldSoils)obj).SnapMapFieldID) &&
                    (this.HasChanged == ((mapFieldSoils)obj).HasChanged) &&

                    (this.County == ((mapFieldSoils)obj).County) &&
                    (this.SoilSymbol == ((mapFieldSoils)obj).SoilSymbol) &&
                    (this.PercentOfField == ((mapFieldSoils)obj).PercentOfField) &&
                    (this.SoilGroup == ((mapFieldSoils)obj).SoilGroup) &&
                    (this.YieldPotential == ((mapFieldSoils)obj).YieldPotential) &&
                    (this.K == ((mapFieldSoils)obj).K) &&
                    (this.T == ((mapFieldSoils)obj).T) &&
                    (this.NRestrictions == ((mapFieldSoils)obj).NRestrictions) &&
                    (this.NRestrictionCAFO == ((mapFieldSoils)obj).NRestrictionCAFO) &&
                    (this.Notes == ((mapFieldSoils)obj).Notes) &&
                    (this.GeoFeature == ((mapFieldSoils)obj).GeoFeature));
        }

        /// <summary>
        /// Equal objects always share an ID, so hashing on ID alone stays consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        #endregion Business Methods

        #region Mapper

        /// <summary>
        /// Each column is read in its own try block, so a column absent from the record falls back
        /// to a default instead of stopping the mapping of the rest.
        /// </summary>
        private class Mapper : MapperBase<mapFieldSoils>
        {
            /// <summary>
            /// Map the record to the object
            /// </summary>
            /// <param name="record"></param>
            /// <returns></returns>
            protected override mapFieldSoils Map(IDataRecord record)
            {
                try
                {
                    mapFieldSoils item = new mapFieldSoils();

                    string strValue = null;
                    Guid guidValue;

                    // ==================================================================
                    //  === Primary Key / Foreign Key Fields
                    // ==================================================================
                    try
                    {
                        // A DBNull column's ToString() is an empty string, which the length check
                        // below treats like a short ID.
                        strValue = record["ID"].ToString();
                    }
                    catch
                    {
                        // A missing ID column gives the item a new random ID, while a present but
                        // short value gives Guid.Empty.
                        strValue = Guid.NewGuid().ToString();
                    }
                    // A GUID in its standard hyphenated text form is 36 characters, so shorter
                    // text is replaced by the all-zero GUID's text, which parses to Guid.Empty.
                    if (strValue.Length < 36)
                    {
                        strValue = new Guid().ToString();
                    }
                    // If the text cannot be parsed, ID keeps the random GUID from the field
                    // initializer.
                    if (Guid.TryParse(strValue, out guidValue))
                    {
                        item.ID = guidValue;
                    }
                    try
                    {
                        strValue = record["fieldID"].ToString();
                    }
                    catch
                    {
                        // A missing fieldID column, a short value and an unparsable value all
                        // leave fieldID as Guid.Empty.
                        strValue = new Guid().ToString();
                    }
                    if (strValue.Length < 36)
                    {
                        strValue = new Guid().ToString();
                    }
                    if (Guid.TryParse(strValue, out guidValue))
                    {
                        item.fieldID = guidValue;
                    }

                    try
                    {
                        strValue = record["SnapMapFarmID"].ToString();
                    }
                    catch
                    {
                        strValue = "";
                    }
                    item.SnapMapFarmID = strValue;

                    try
                    {
                        strValue = record["SnapMapFieldID"].ToString();
                    }
                    catch
                    {
                        strValue = "";
                    }
                    item.SnapMapFieldID = strValue;

                    try
                    {
                        strValue = record["HasChanged"].ToString();
                    }
                    catch
                    {
                        strValue = "true";
                    }
                    // A NULL HasChanged becomes an empty string, which Convert.ToBoolean rejects
                    // with a FormatException; "True", "true" and "False" are accepted.
                    item.HasChanged = Convert.ToBoolean(strValue);

                    try
                    {
                        strValue = record["County"].ToString();
                    }
                    catch
                    {
                        strValue = "missing";
                    }
                    item.County = strValue;

                    try
                    {
                        strValue = record["SoilSymbol"].ToString();
                    }
                    catch
                    {
                        strValue = "missing";
                    }
                    item.SoilSymbol = strValue;

                    try
                    {
                        strValue = record["PercentOfField"].ToString();
                    }
                    catch
                    {
                        strValue = "0";
                    }
                    if (strValue == "")
                    {
                        strValue = "0";
                    }
                    // For example, a stored "37.5" yields 37.5, and a NULL yields 0.
                    item.PercentOfField = Convert.ToDouble(strValue);

                    try
                    {
                        strValue = record["SoilGroup"].ToString();
                    }
                    catch
                    {
                        strValue = "";
                    }
                    item.SoilGroup = strValue;

                    try
                    {
                        strValue = record["YieldPotential"].ToString();
                    }
                    catch
                    {
                        strValue = "";
                    }
                    item.YieldPotential = strValue;

                    try
                    {
                        strValue = record["K"].ToString();
                    }
                    catch
                    {
                        strValue = "0";
                    }
                    if (strValue == "")
                    {
                        strValue = "0";
                    }
                    item.K = Convert.ToDouble(strValue);

                    try
                    {
                        strValue = record["T"].ToString();
                    }
                    catch
                    {
                        strValue = "0";
                    }
                    if (strValue == "")
                    {
                        strValue = "0";
                    }
                    item.T = Convert.ToDouble(strValue);

                    try
                    {
                        strValue = record["NRestrictions"].ToString();
                    }
                    catch
                    {
                        strValue = "";
                    }
                    item.NRestrictions = strValue;

                    try
                    {
                        strValue = record["NRestrictionCAFO"].ToString();
                    }
                    catch
                    {
                        strValue = "";
                    }
                    item.NRestrictionCAFO = strValue;

                    try
                    {
                        strValue = record["Notes"].ToString();
                    }
                    catch
                    {
                        strValue = "";
                    }
                    item.Notes = strValue;

                    try
                    {
                        strValue = record["GeoFeature"].ToString();
                    }
                    catch
                    {
                        strValue = "";
                    }
                    item.GeoFeature = strValue;

                    // The setters above each marked the item dirty, so this final reset makes a
                    // freshly loaded object count as matching the database.
                    item.IsDirty = false;

                    return (item);
                }
                catch
                {
                    // Rethrowing keeps the original exception and stack trace for the caller.
                    throw;
                }
            }
        }
        #endregion Mapper

        /// <summary>
        /// SnapPlusReaderBase does the reading, and this class supplies only the Mapper and an
        /// optional connection string.
        /// </summary>
        public class Reader : SnapPlusReaderBase<mapFieldSoils>
        {
            /// <summary>
            ///  Provide the mapper
            /// </summary>
            protected override MapperBase<mapFieldSoils> GetMapper()
            {
                // A new Mapper is returned on each call; it holds no state between records.
                return new Mapper();
            }

            #region Constructor(s)

            public Reader() : base()
            {
            }

            public Reader(string connectionString)
                : base()
            {
                // The parameterless base constructor runs first, so this assignment replaces
                // whatever ConnectionString it set.
                this.ConnectionString = connectionString;
            }

            #endregion Constructor(s)
        }
    }
}
