/*
 * Holds one record of model result values tied to a farm, field, crop-year ID and crop year, and
 * tracks whether it has unsaved changes. Every property setter stores its value and sets IsDirty.
 * The private Mapper turns a data record into an instance. It reads each column separately, falls
 * back to a default when a column is missing or NULL, and clears IsDirty last. Reader hands that
 * Mapper to its base class together with a connection string. AddToList merges an instance into
 * the shared BasicDataAccess.Data.ModelResultsPIList: it reuses a matching entry through CopyTo,
 * deletes other matches by ID or by field and year, and saves.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Data;
using BasicDAL.Abstract;

namespace SnapPlus.BasicDAL
{
    #region ModelResults
    /// <summary>
    /// Every double starts at -9999, and the Mapper uses the same value when a column is absent. A
    /// double still at -9999 therefore matches what a missing column produces.
    /// </summary>
    public class ModelResultsPI : SnapPlusBase<ModelResultsPI>
    {
        /// <summary>
        /// Leaves every field at its initializer: a new random ID, empty GUIDs for farm, field and
        /// crop-year IDs, crop year 0, -9999 for all doubles, InvalidModel true and IsDirty true.
        /// </summary>
        public ModelResultsPI()
        {

        }
        #region Globals
        /// <summary>
        /// new System.Guid() is Guid.Empty, so farmID, fieldID and cropYearID stay empty until they
        /// are set or mapped from a row.
        /// </summary>
        private System.Guid m_farmID = new System.Guid();
        private System.Guid m_fieldID = new System.Guid();
        private System.Guid m_cropYearID = new System.Guid();
        /// <summary>
        /// new int() is 0, so an unmapped object has crop year 0 and can still match other year-0
        /// entries for the same field in AddToList.
        /// </summary>
        private int m_cropYear = new int();
        /// <summary>
        /// Starts true so a freshly built object counts as unsaved. Map is the place shown that
        /// clears it after loading a row.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Each instance gets its own random ID at construction. Map replaces it only when the
        /// row's ID text parses as a GUID.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        private double m_AdjSurfaceBrayP1 = -9999;
        private double m_AdjPlowBrayP1 = -9999;
        private double m_FallAdjSurfaceBrayP1 = -9999;
        private double m_BulkSoilTotalP = -9999;
        private double m_SoilParticulate = -9999;
        private double m_SoilSoluble = -9999;
        private double m_ManureFrozen = -9999;
        private double m_ManureNonFrozen = -9999;
        private double m_Soluble = -9999;
        private double m_Total = -9999;
        private double m_RunoffSummer = -9999;
        private double m_RunoffWinter = -9999;
        private double m_SolubleAnnual = -9999;
        private double m_SolubleSummer = -9999;
        private double m_SolubleWinter = -9999;
        private double m_SolublePCarryoverFall = -9999;
        private double m_SolublePCarryoverWinter = -9999;
        /// <summary>
        /// Starts true, which is also the value Map uses when the InvalidModel column is missing or
        /// NULL.
        /// </summary>
        private Boolean m_InvalidModel = true;
        /// <summary>
        /// Validate restores this same text when the date has been emptied.
        /// </summary>
        private string m_ModelUpdateDate = "1980-01-01";
        #endregion
        #region public Properties
        /// <summary>
        /// Every setter below sets this to true, including the ID setters. It becomes false only
        /// through an explicit assignment, as Map does at the end.
        /// </summary>
        public Boolean IsDirty
        {
            get { return m_isDirty; }
            set
            {
                m_isDirty = value;
            }
        }
        public System.Guid ID
        {
            get
            { return m_ID; }
            set
            {

                    // Formats the value as text and parses it back, so the stored Guid equals
                    // value. The object is marked dirty even when the new value equals the old
                    // one.
                    String ID = value.ToString();
                    m_ID = System.Guid.Parse(ID);
                    this.IsDirty = true;

            }
        }
        public System.Guid farmID
        {
            get { return m_farmID; }
            set
            {
                    String farmID = value.ToString();
                    m_farmID = System.Guid.Parse(farmID);
                    this.IsDirty = true;

            }
        }
        /// <summary>
        /// Together with cropYear, this forms the key AddToList uses to find entries for the same
        /// field and year under a different ID.
        /// </summary>
        public System.Guid fieldID
        {
            get { return m_fieldID; }
            set
            {

                    String fieldID = value.ToString();
                    m_fieldID = System.Guid.Parse(fieldID);
                    this.IsDirty = true;

            }
        }
        public System.Guid cropYearID
        {
            get { return m_cropYearID; }
            set
            {

                    String cropYearID = value.ToString();
                    m_cropYearID = System.Guid.Parse(cropYearID);
                    this.IsDirty = true;

            }
        }
        public int cropYear
        {
            get { return m_cropYear; }
            set
            {
                m_cropYear = value;
                this.IsDirty = true;
            }
        }
        /// <summary>
        /// This and each double property below store the value as given, with no range check, so
        /// negatives, -9999 and NaN all pass through. Each one marks the object dirty.
        /// </summary>
        public double AdjSurfaceBrayP1
        {
            get { return m_AdjSurfaceBrayP1; }
            set
            {
                m_AdjSurfaceBrayP1 = value;
                this.IsDirty = true;
            }
        }
        public double AdjPlowBrayP1
        {
            get { return m_AdjPlowBrayP1; }
            set
            {
                m_AdjPlowBrayP1 = value;
                this.IsDirty = true;
            }
        }
        public double FallAdjSurfaceBrayP1
        {
            get { return m_FallAdjSurfaceBrayP1; }
            set
            {
                m_FallAdjSurfaceBrayP1 = value;
                this.IsDirty = true;
            }
        }
        public double BulkSoilTotalP
        {
            get { return m_BulkSoilTotalP; }
            set
            {
                m_BulkSoilTotalP = value;
                this.IsDirty = true;
            }
        }
        public double SoilParticulate
        {
            get { return m_SoilParticulate; }
            set
            {
                m_SoilParticulate = value;
                this.IsDirty = true;
            }
        }
        public double SoilSoluble
        {
            get { return m_SoilSoluble; }
            set
            {
                m_SoilSoluble = value;
                this.IsDirty = true;
            }
        }
        public double ManureFrozen
        {
            get { return m_ManureFrozen; }
            set
            {
                m_ManureFrozen = value;
                this.IsDirty = true;
            }
        }
        public double ManureNonFrozen
        {
            get { return m_ManureNonFrozen; }
            set
            {
                m_ManureNonFrozen = value;
                this.IsDirty = true;
            }
        }
        public double Soluble
        {
            get { return m_Soluble; }
            set
            {
                m_Soluble = value;
                this.IsDirty = true;
            }
        }
        public double Total
        {
            get { return m_Total; }
            set
            {
                m_Total = value;
                this.IsDirty = true;
            }
        }
        public double RunoffSummer
        {
            get { return m_RunoffSummer; }
            set
            {
                m_RunoffSummer = value;
                this.IsDirty = true;
            }
        }
        public double RunoffWinter
        {
            get { return m_RunoffWinter; }
            set
            {
                m_RunoffWinter = value;
                this.IsDirty = true;
            }
        }
        public double SolubleAnnual
        {
            get { return m_SolubleAnnual; }
            set
            {
                m_SolubleAnnual = value;
                this.IsDirty = true;
            }
        }
        public double SolubleSummer
        {
            get { return m_SolubleSummer; }
            set
            {
                m_SolubleSummer = value;
                this.IsDirty = true;
            }
        }
        public double SolubleWinter
        {
            get { return m_SolubleWinter; }
            set
            {
                m_SolubleWinter = value;
                this.IsDirty = true;
            }
        }
        public double SolublePCarryoverFall
        {
            get { return m_SolublePCarryoverFall; }
            set
            {
                m_SolublePCarryoverFall = value;
                this.IsDirty = true;
            }
        }
        public double SolublePCarryoverWinter
        {
            get { return m_SolublePCarryoverWinter; }
            set
            {
                m_SolublePCarryoverWinter = value;
                this.IsDirty = true;
            }
        }
        /// <summary>
        /// Stored as given. Map produces true for a missing or NULL column, and otherwise produces
        /// whatever Convert.ToBoolean reads.
        /// </summary>
        public Boolean InvalidModel
        {
            get { return m_InvalidModel; }
            set
            {
                m_InvalidModel = value;
                this.IsDirty = true;
            }
        }
        public string ModelUpdateDate
        {
            get { return m_ModelUpdateDate; }
            set
            {
                // A null is stored as "" rather than as the default date. Validate is what turns
                // an empty date back into the default.
                if (value == null)
                {
                    value = "";
                }
                m_ModelUpdateDate = value;
                this.IsDirty = true;
            }
        }
        /// <summary>
        /// Puts back the default date when ModelUpdateDate is null or empty. Other text, including
        /// a malformed date, is left as it is.
        /// </summary>
        public void Validate()
        {
            if (this.ModelUpdateDate == null)
            {
                ModelUpdateDate = "1980-01-01";
            }
            // This is the case reached after the setter has turned a null into "", or after Map
            // has read a NULL cell.
            if (this.ModelUpdateDate.Length == 0)
            {
                ModelUpdateDate = "1980-01-01";
            }
        }
        #endregion

        /// <summary>
        /// Each column is read inside its own try. A missing column makes the indexer throw, and
        /// the catch supplies a default instead of failing the row. A NULL cell comes through
        /// DBNull.ToString() as "", and a separate check handles it afterwards.
        /// </summary>
        private class Mapper : MapperBase<ModelResultsPI>
        {
            protected override ModelResultsPI Map(IDataRecord record)
            {
                try
                {
                    // The new object already has a random ID and IsDirty true. The setter calls
                    // below keep it dirty until the final reset.
                    ModelResultsPI newObj = new ModelResultsPI();
                    string tmpStr = null;

                    Guid tmpID;
                    // process the ID, must be reasonable so we check it
                    try
                    {
                        tmpStr = record["ID"].ToString();
                    }
                    catch
                    {
                        // A missing ID column gives a fresh random GUID, so the object still gets
                        // a distinct ID.
                        tmpID = Guid.NewGuid();
                        tmpStr = tmpID.ToString();
                    }
                    // A hyphenated GUID is 36 characters long. Shorter text, including "" from a
                    // NULL cell, is replaced by the text of Guid.Empty, so a NULL ID maps to
                    // Guid.Empty.
                    if (tmpStr.Length < 36)
                    {
                        tmpID = new Guid();
                        tmpStr = tmpID.ToString();
                    }
                    // Text of 36 or more characters that still fails to parse leaves the random ID
                    // set by the constructor.
                    if (Guid.TryParse(tmpStr, out tmpID))
                    {
                        newObj.ID = tmpID;
                    }

                    // process the farmID, must be reasonable so we check it
                    try
                    {
                        tmpStr = record["farmID"].ToString();
                    }
                    catch
                    {
                        // Unlike ID, a missing farmID column falls back to Guid.Empty. A failed
                        // parse also leaves the field's empty initializer, so every fallback path
                        // ends at Guid.Empty.
                        tmpID = new Guid();
                        tmpStr = tmpID.ToString();
                    }
                    if (tmpStr.Length < 36)
                    {
                        tmpID = new Guid();
                        tmpStr = tmpID.ToString();
                    }
                    if (Guid.TryParse(tmpStr, out tmpID))
                    {
                        newObj.farmID = tmpID;
                    }

                    // process the fieldID, must be reasonable so we check it
                    try
                    {
                        tmpStr = record["fieldID"].ToString();
                    }
                    catch
                    {
                        // fieldID follows the same rules as farmID. Rows that fall back here all
                        // share Guid.Empty as their field, which affects matching in AddToList.
                        tmpID = new Guid();
                        tmpStr = tmpID.ToString();
                    }
                    if (tmpStr.Length < 36)
                    {
                        tmpID = new Guid();
                        tmpStr = tmpID.ToString();
                    }
                    if (Guid.TryParse(tmpStr, out tmpID))
                    {
                        newObj.fieldID = tmpID;
                    }

                    // process the cropYearID, must be reasonable so we check it
                    try
                    {
                        tmpStr = record["cropYearID"].ToString();
                    }
                    catch
                    {
                        tmpID = new Guid();
                        tmpStr = tmpID.ToString();
                    }
                    if (tmpStr.Length < 36)
                    {
                        tmpID = new Guid();
                        tmpStr = tmpID.ToString();
                    }
                    if (Guid.TryParse(tmpStr, out tmpID))
                    {
                        newObj.cropYearID = tmpID;
                    }

                    // process the cropYear
                    try
                    {
                        tmpStr = record["cropYear"].ToString();
                    }
                    catch
                    {
                        tmpStr = "0";
                    }
                    // An empty string from a NULL cell falls back to 0, the same as a missing
                    // column.
                    if (tmpStr == "")
                    {
                        tmpStr = "0";
                    }
                    // Convert.ToInt32 throws FormatException on text that is not an integer, such
                    // as "2020.5". The outer catch rethrows it, so the whole row fails.
                    newObj.cropYear = Convert.ToInt32(tmpStr);

                    // process the AdjSurfaceBrayP1
                    try
                    {
                        tmpStr = record["AdjSurfaceBrayP1"].ToString();
                    }
                    catch
                    {
                        // A missing column gives -9999, but a present NULL cell gives 0 through
                        // the check below. The two cases can still be told apart after mapping.
                        tmpStr = "-9999";
                    }
                    if (tmpStr == "")
                    {
                        tmpStr = "0";
                    }
                    newObj.AdjSurfaceBrayP1 = Convert.ToDouble(tmpStr);

                    // process the AdjPlowBrayP1
                    try
                    {
                        // This column and every remaining double column repeat the
                        // AdjSurfaceBrayP1 pattern: -9999 when missing, 0 when NULL, and otherwise
                        // a parsed double. A new column should copy both fallbacks.
                        tmpStr = record["AdjPlowBrayP1"].ToString();
                    }
                    catch
                    {
                        tmpStr = "-9999";
                    }
                    if (tmpStr == "")
                    {
                        tmpStr = "0";
                    }
                    newObj.AdjPlowBrayP1 = Convert.ToDouble(tmpStr);

                    // process the FallAdjSurfaceBrayP1
                    try
                    {
                        tmpStr = record["FallAdjSurfaceBrayP1"].ToString();
                    }
                    catch
                    {
                        tmpStr = "-9999";
                    }
                    if (tmpStr == "")
                    {
                        tmpStr = "0";
                    }
                    newObj.FallAdjSurfaceBrayP1 = Convert.ToDouble(tmpStr);

                    // process the BulkSoilTotalP
                    try
                    {
                        tmpStr = record["BulkSoilTotalP"].ToString();
                    }
                    catch
                    {
                        tmpStr = "-9999";
                    }
                    if (tmpStr == "")
                    {
                        tmpStr = "0";
                    }
                    newObj.BulkSoilTotalP = Convert.ToDouble(tmpStr);

                    // process the SoilParticulate
                    try
                    {
                        tmpStr = record["SoilParticulate"].ToString();
                    }
                    catch
                    {
                        tmpStr = "-9999";
                    }
                    if (tmpStr == "")
                    {
                        tmpStr = "0";
                    }
                    newObj.SoilParticulate = Convert.ToDouble(tmpStr);

                    // process the SoilSoluble
                    try
                    {
                        tmpStr = record["SoilSoluble"].ToString();
                    }
                    catch
                    {
                        tmpStr = "-9999";
                    }
                    if (tmpStr == "")
                    {
                        tmpStr = "0";
                    }
                    newObj.SoilSoluble = Convert.ToDouble(tmpStr);

                    // process the ManureFrozen
                    try
                    {
                        tmpStr = record["ManureFrozen"].ToString();
                    }
                    catch
                    {
                        tmpStr = "-9999";
                    }
                    if (tmpStr == "")
                    {
                        tmpStr = "0";
                    }
                    newObj.ManureFrozen = Convert.ToDouble(tmpStr);

                    // process the ManureNonFrozen
                    try
                    {
                        tmpStr = record["ManureNonFrozen"].ToString();
                    }
                    catch
                    {
                        tmpStr = "-9999";
                    }
                    if (tmpStr == "")
                    {
                        tmpStr = "0";
                    }
                    newObj.ManureNonFrozen = Convert.ToDouble(tmpStr);

                    // process the Soluble
                    try
                    {
                        // For example, a Soluble cell holding 3.2 maps to 3.2, a NULL cell maps to
                        // 0, and a row with no Soluble column maps to -9999.
                        tmpStr = record["Soluble"].ToString();
                    }
                    catch
                    {
                        tmpStr = "-9999";
                    }
                    if (tmpStr == "")
                    {
                        tmpStr = "0";
                    }
                    newObj.Soluble = Convert.ToDouble(tmpStr);

                    // process the Total
                    try
                    {
                        tmpStr = record["Total"].ToString();
                    }
                    catch
                    {
                        tmpStr = "-9999";
                    }
                    if (tmpStr == "")
                    {
                        tmpStr = "0";
                    }
                    newObj.Total = Convert.ToDouble(tmpStr);

                    // process the RunoffSummer
                    try
                    {
                        tmpStr = record["RunoffSummer"].ToString();
                    }
                    catch
                    {
                        tmpStr = "-9999";
                    }
                    if (tmpStr == "")
                    {
                        tmpStr = "0";
                    }
                    newObj.RunoffSummer = Convert.ToDouble(tmpStr);

                    // process the RunoffWinter
                    try
                    {
                        tmpStr = record["RunoffWinter"].ToString();
                    }
                    catch
                    {
                        tmpStr = "-9999";
                    }
                    if (tmpStr == "")
                    {
                        tmpStr = "0";
                    }
                    newObj.RunoffWinter = Convert.ToDouble(tmpStr);

                    // process the SolubleAnnual
                    try
                    {
                        tmpStr = record["SolubleAnnual"].ToString();
                    }
                    catch
                    {
                        tmpStr = "-9999";
                    }
                    if (tmpStr == "")
                    {
                        tmpStr = "0";
                    }
                    newObj.SolubleAnnual = Convert.ToDouble(tmpStr);

                    // process the SolubleSummer
                    try
                    {
                        tmpStr = record["SolubleSummer"].ToString();
                    }
                    catch
                    {
                        tmpStr = "-9999";
                    }
                    if (tmpStr == "")
                    {
                        tmpStr = "0";
                    }
                    newObj.SolubleSummer = Convert.ToDouble(tmpStr);

                    // process the SolubleWinter
                    try
                    {
                        tmpStr = record["SolubleWinter"].ToString();
                    }
                    catch
                    {
                        tmpStr = "-9999";
                    }
                    if (tmpStr == "")
                    {
                        tmpStr = "0";
                    }
                    newObj.SolubleWinter = Convert.ToDouble(tmpStr);

                    // process the SolublePCarryoverFall
                    try
                    {
                        // Like the other doubles, a missing carryover column gives -9999 and a
                        // NULL cell gives 0.
                        tmpStr = record["SolublePCarryoverFall"].ToString();
                    }
                    catch
                    {
                        tmpStr = "-9999";
                    }
                    if (tmpStr == "")
                    {
                        tmpStr = "0";
                    }
                    newObj.SolublePCarryoverFall = Convert.ToDouble(tmpStr);

                    // process the SolublePCarryoverWinter
                    try
                    {
                        tmpStr = record["SolublePCarryoverWinter"].ToString();
                    }
                    catch
                    {
                        tmpStr = "-9999";
                    }
                    if (tmpStr == "")
                    {
                        tmpStr = "0";
                    }
                    newObj.SolublePCarryoverWinter = Convert.ToDouble(tmpStr);

                    // process the InvalidModel
                    try
                    {
                        tmpStr = record["InvalidModel"].ToString();
                    }
                    catch
                    {
                        // A missing column treats the model as invalid, which matches the field
                        // default. A NULL cell arrives as "" and is treated the same way.
                        tmpStr = "true";
                    }
                    if (tmpStr == "")
                    {
                        tmpStr = "true";
                    }

                    // Convert.ToBoolean accepts "True" or "False" in any letter case, with
                    // surrounding whitespace ignored. Any other text, such as "1", throws
                    // FormatException, which the outer catch rethrows.
                    newObj.InvalidModel = Convert.ToBoolean(tmpStr);

                    // process the ModelUpdateDate
                    try
                    {
                        tmpStr = record["ModelUpdateDate"].ToString();
                    }
                    catch
                    {
                        // A missing column gives the default date. A NULL cell instead yields "",
                        // which is stored without a check here, so the object keeps an empty date
                        // until Validate runs.
                        tmpStr = "1980-01-01";
                    }

                    newObj.ModelUpdateDate = tmpStr;

                    // This must come after every property assignment, because each setter above
                    // sets IsDirty to true again.
                    newObj.IsDirty = false;
                    return newObj;
                }
                catch
                {
                    // A bare throw rethrows the original exception with its stack intact, so the
                    // caller gets no partially mapped object.
                    throw;
                }
            }
        }

        /// <summary>
        /// Binds the private Mapper to the reader base, so this reader is the way shown for callers
        /// outside the class to get rows mapped through Map.
        /// </summary>
        public class Reader : SnapPlusReaderBase<ModelResultsPI>
        {
            public Reader()
            {
            }

            /// <summary>
            /// Stores the connection string on the base reader. The parameterless constructor
            /// leaves it at whatever the base provides.
            /// </summary>
            public Reader(string connectionString)
            {
                base.ConnectionString = connectionString;
            }

            protected override MapperBase<ModelResultsPI> GetMapper()
            {
                // A new Mapper is returned on each call. The Mapper holds no state between
                // records.
                return new Mapper();
            }
        }

        /// <summary>
        /// Merges obj into the shared list. Deletes any extra entries that match by ID or by field
        /// and crop year, and saves when asked or when duplicates were handled.
        /// </summary>
        public bool AddToList(ModelResultsPI obj, bool save)
        {
            // Finds every entry that matches obj by ID or by fieldID and cropYear, so an entry with
            // a different ID but the same field and year counts as a duplicate. Entries with the
            // same ID and a different field count as well.
            List<ModelResultsPI> myList = BasicDataAccess.Data.ModelResultsPIList.FindAll(f => (f.ID.Equals(obj.ID) || (f.fieldID.Equals(obj.fieldID) && f.cropYear == obj.cropYear)));
            // For example, if the list holds X (same ID and field as obj) and Y (another ID, same
            // field and year), myList is [X, Y] and count is 2.
            int count = myList.Count;
            // Refers to a position in myList, not in the shared list, so it lines up with the loop
            // index i below. A value of -1 means no entry was reused.
            int keepIndex = -1;
            if (count == 0)
            {
                // No entry shares obj's ID or its field and year, so obj itself becomes the new
                // list entry.
                BasicDataAccess.Data.ModelResultsPIList.Add(obj);
            }
            else
            {
                // Reuses an existing entry only when both ID and fieldID match. A match on field
                // and year alone appends obj, and the old entry for that field and year is then
                // handled by the deletion loop below.
                int indexToModify = myList.FindIndex(f => (f.ID.Equals(obj.ID) && (f.fieldID.Equals(obj.fieldID))));
                // A matching entry whose ID is Guid.Empty is not reused. obj is appended instead,
                // and that entry is deleted in the loop because keepIndex stays -1.
                if ((indexToModify < 0) || myList[indexToModify] == null ||
                    (myList[indexToModify].ID.Equals(Guid.Empty)))
                {
                    BasicDataAccess.Data.ModelResultsPIList.Add(obj);
                }
                else
                {
                    ModelResultsPI tobj = myList[indexToModify];
                    keepIndex = indexToModify;
                    // Writes obj's values into the existing entry and keeps that entry's ID.
                    // Because tobj is not null, CopyTo returns the same instance, so the entry in
                    // the shared list is updated in place and obj itself is not added. In the X
                    // and Y example, keepIndex becomes 0.
                    tobj = obj.CopyTo(tobj.ID, tobj);
                }
            }

            // In the X and Y example, i = 0 is skipped because it is the reused entry, and Y at i
            // = 1 is deleted.
            if (count > 0)
            {
                // Every match is deleted except the reused entry, if one was reused.
                for (int i = 0; i < count; i++)
                {
                    // delete all the records but the reused one
                    if (i != keepIndex)
                    {
                        BasicDataAccess.Data.Delete(myList[i]);
                    }
                }
                // save to purge any deleted duplicates
                BasicDataAccess.Data.Save(typeof(ModelResultsPI));
            }

            if (save)
            {

                // When save is true and duplicates were also found, Save for this type runs a
                // second time.
                BasicDataAccess.Data.Save(typeof(ModelResultsPI));
            }

            // True only when nothing matched and obj was added as a new entry. It is false when an
            // existing entry was updated, and also when obj was appended after a field and year
            // match.
            return count == 0;
        }

        /// <summary>
        /// Copies this instance's values onto obj, creating a new instance if obj is null. The
        /// result's ID is objID unless objID is Guid.Empty, in which case it is this instance's ID.
        /// Every setter it calls marks obj dirty.
        /// </summary>
        public ModelResultsPI CopyTo(Guid objID, ModelResultsPI obj)
        {
            if (obj == null)
            {
                obj = new ModelResultsPI();
            }
            // ID is copied first so the Guid.Empty case keeps this instance's ID. A non-empty
            // objID replaces it below.
            obj.ID = ID;
            obj.farmID = farmID;
            obj.fieldID = fieldID;
            obj.cropYearID = cropYearID;
            obj.cropYear = cropYear;
            obj.AdjSurfaceBrayP1 = AdjSurfaceBrayP1;
            obj.AdjPlowBrayP1 = AdjPlowBrayP1;
            obj.FallAdjSurfaceBrayP1 = FallAdjSurfaceBrayP1;
            obj.BulkSoilTotalP = BulkSoilTotalP;
            obj.SoilParticulate = SoilParticulate;
            obj.SoilSoluble = SoilSoluble;
            obj.ManureFrozen = ManureFrozen;
            obj.ManureNonFrozen = ManureNonFrozen;
            obj.Soluble = Soluble;
            obj.Total = Total;
            obj.RunoffSummer = RunoffSummer;
            obj.RunoffWinter = RunoffWinter;
            obj.SolubleAnnual = SolubleAnnual;
            obj.SolubleSummer = SolubleSummer;
            obj.SolubleWinter = SolubleWinter;
            obj.SolublePCarryoverFall = SolublePCarryoverFall;
            obj.SolublePCarryoverWinter = SolublePCarryoverWinter;
            obj.InvalidModel = InvalidModel;
            obj.ModelUpdateDate = ModelUpdateDate;
            // For example, a.CopyTo(Guid.Empty, null) gives a new object with a's ID and values.
            // a.CopyTo(k, b) gives b a's values under ID k.
            if (!objID.Equals(System.Guid.Empty))
            {
                obj.ID = objID;
            }
            return obj;
        }
        /// <summary>
        /// Compares every stored value except IsDirty, using exact ==. The doubles must match bit
        /// for value, so NaN never equals NaN. The GetType check makes an instance of a derived
        /// type unequal to a ModelResultsPI.
        /// </summary>
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            // Return true if the fields match:
            return ((ID == ((ModelResultsPI)obj).ID)
                && (farmID == ((ModelResultsPI)obj).farmID)
                && (fieldID == ((ModelResultsPI)obj).fieldID)
                && (cropYearID == ((ModelResultsPI)obj).cropYearID)
                && (cropYear == ((ModelResultsPI)obj).cropYear)
                && (AdjSurfaceBrayP1 == ((ModelResultsPI)obj).AdjSurfaceBrayP1)
                && (AdjPlowBrayP1 == ((ModelResultsPI)obj).AdjPlowBrayP1)
                && (FallAdjSurfaceBrayP1 == ((ModelResultsPI)obj).FallAdjSurfaceBrayP1)
                && (BulkSoilTotalP == ((ModelResultsPI)obj).BulkSoilTotalP)
                && (SoilParticulate == ((ModelResultsPI)obj).SoilParticulate)
                && (SoilSoluble == ((ModelResultsPI)obj).SoilSoluble)
                && (ManureFrozen == ((ModelResultsPI)obj).ManureFrozen)
                && (ManureNonFrozen == ((ModelResultsPI)obj).ManureNonFrozen)
                && (Soluble == ((ModelResultsPI)obj).Soluble)
                && (Total == ((ModelResultsPI)obj).Total)
                && (RunoffSummer == ((ModelResultsPI)obj).RunoffSummer)
                && (RunoffWinter == ((ModelResultsPI)obj).RunoffWinter)
                && (SolubleAnnual == ((ModelResultsPI)obj).SolubleAnnual)
                && (SolubleSummer == ((ModelResultsPI)obj).SolubleSummer)
                && (SolubleWinter == ((ModelResultsPI)obj).SolubleWinter)
                && (SolublePCarryoverFall == ((ModelResultsPI)obj).SolublePCarryoverFall)
                && (SolublePCarryoverWinter == ((ModelResultsPI)obj).SolublePCarryoverWinter)
                && (InvalidModel == ((ModelResultsPI)obj).InvalidModel)
                && (ModelUpdateDate == ((ModelResultsPI)obj).ModelUpdateDate)
                );
        }

        public override int GetHashCode()
        {
            // Uses only ID. Objects that are equal share an ID, so their hashes agree, but
            // changing ID after the object is placed in a hash-based collection changes its hash.
            return ID.GetHashCode();
        }

    }
    #endregion
}
