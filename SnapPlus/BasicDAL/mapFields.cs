/*
 * Holds one field record keyed by farmID and fieldID, with name, labels, soil symbols, county,
 * watershed identifiers, acreage, slope and distance to water, notes and a GeoFeature string. It
 * moves these values between a database row, a live object and the shared
 * BasicDataAccess.Data.mapFieldsList. The nested Reader gives SnapPlusReaderBase the private
 * Mapper, which builds one object per IDataRecord, falls back to defaults for absent columns and
 * clears IsDirty last. AddToList keeps the shared list to one entry per ID or fieldID: it updates
 * a match in place through CopyTo, passes extra matches to Delete, then saves. Equals compares
 * every stored value, while GetHashCode uses ID alone.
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
    /// Every property setter below forces IsDirty to true, so an object reads as clean only right
    /// after Mapper builds it or a caller resets the flag.
    /// </summary>
    public class mapFields : SnapPlusBase<mapFields>
    {
        #region Fields

        // =================================================
        //  ==Primary Key=========================== nn,pk
        // =================================================
        private Guid m_farmID;

        // =================================================
        //  ==Primary Key=========================== nn,pk
        // =================================================
        private Guid m_fieldID;

        // =================================================
        //  ========================================= Other
        // =================================================
        private bool m_IsLocked;

        // =================================================
        //  ========================================= Other
        // =================================================
        private double m_Acres;

        /// <summary>
        /// Starts true so a newly constructed field counts as unsaved until Mapper or a caller
        /// clears it.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Each instance starts with its own random GUID; Mapper and CopyTo overwrite it when they
        /// have a stored or copied ID.
        /// </summary>
        private Guid m_ID = Guid.NewGuid(); //PK unique identifier for this object
        private string m_SnapMapFarmID = "";
        private string m_SnapMapFieldID = "";
        /// <summary>
        /// New fields start active; Mapper uses the same true default when the IsActive column is
        /// absent.
        /// </summary>
        private bool m_IsActive = true;
        private bool m_HasChanged = true;
        private string m_Name = "";
        private string m_SubfarmName = "";
        private string m_SoilSymbol = "";
        private string m_SoilSymbolAg = "";
        private string m_Label = "";
        private string m_LabelNameAcres = "";
        private string m_LabelCropYield = "";
        private string m_LabelCropTillage = "";
        private string m_County = "";
        private string m_Huc12ID = "";
        private string m_Huc12Name = "";
        private string m_Impaired303dWaters = "";
        private string m_OEResourceWaters = "";
        /// <summary>
        /// These numeric defaults, 50 percent and 1000 feet, match the fallbacks Mapper uses when
        /// the columns are absent, but not when a column holds NULL.
        /// </summary>
        private double m_SlopeToWaterPercent = 50.0d;
        private double m_DistToWaterFeet = 1000.0d;
        /// <summary>
        /// "Missing" here starts with a capital letter, and Validate and Mapper use the same
        /// spelling for these two fields.
        /// </summary>
        private string m_BelowFieldSlopeToWater = "Missing";
        private string m_DistanceToPerennialWater = "Missing";
        private string m_Notes = "";
        private string m_GeoFeature = "";

        #endregion Fields

        #region Constructor(s)

        public mapFields()
        {
        }

        #endregion Constructor(s)

        #region Properties

        /// <summary>
        /// This is the one setter that leaves IsDirty exactly as assigned, which is how Mapper
        /// marks a loaded object clean.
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
                // Formatting the GUID and parsing it back gives the same value, so the net effect
                // is a store plus the dirty mark.
                string strValue = value.ToString();
                m_ID = Guid.Parse(strValue);
                IsDirty = true;
            }
        }

        /// <summary>
        /// farmID and fieldID have no initializer, so an object that never had them assigned holds
        /// Guid.Empty.
        /// </summary>
        public Guid farmID
        {
            get { return m_farmID; }
            set
            {
                string strValue = value.ToString();
                m_farmID = Guid.Parse(strValue);
                IsDirty = true;
            }
        }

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
                // A null assignment is stored as an empty string, so the text getters never return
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

        public bool IsActive
        {
            get { return m_IsActive; }
            set
            {
                m_IsActive = value;
                IsDirty = true;
            }
        }

        /// <summary>
        /// A new object starts unlocked because m_IsLocked defaults to false; Mapper uses "false"
        /// when the column is absent.
        /// </summary>
        public bool IsLocked
        {
            get { return m_IsLocked; }
            set
            {
                m_IsLocked = value;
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

        public string Name
        {
            get { return m_Name; }
            set
            {
                var validValue = value ?? "";
                m_Name = validValue;
                IsDirty = true;
            }
        }

        public string SubfarmName
        {
            get { return m_SubfarmName; }
            set
            {
                var validValue = value ?? "";
                m_SubfarmName = validValue;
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

        public string SoilSymbolAg
        {
            get { return m_SoilSymbolAg; }
            set
            {
                var validValue = value ?? "";
                m_SoilSymbolAg = validValue;
                IsDirty = true;
            }
        }

        public string Label
        {
            get { return m_Label; }
            set
            {
                var validValue = value ?? "";
                m_Label = validValue;
                IsDirty = true;
            }
        }

        public string LabelNameAcres
        {
            get { return m_LabelNameAcres; }
            set
            {
                var validValue = value ?? "";
                m_LabelNameAcres = validValue;
                IsDirty = true;
            }
        }

        public string LabelCropYield
        {
            get { return m_LabelCropYield; }
            set
            {
                var validValue = value ?? "";
                m_LabelCropYield = validValue;
                IsDirty = true;
            }
        }

        public string LabelCropTillage
        {
            get { return m_LabelCropTillage; }
            set
            {
                var validValue = value ?? "";
                m_LabelCropTillage = validValue;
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

        public string Huc12ID
        {
            get { return m_Huc12ID; }
            set
            {
                var validValue = value ?? "";
                m_Huc12ID = validValue;
                IsDirty = true;
            }
        }

        public string Huc12Name
        {
            get { return m_Huc12Name; }
            set
            {
                var validValue = value ?? "";
                m_Huc12Name = validValue;
                IsDirty = true;
            }
        }

        public string Impaired303dWaters
        {
            get { return m_Impaired303dWaters; }
            set
            {
                var validValue = value ?? "";
                m_Impaired303dWaters = validValue;
                IsDirty = true;
            }
        }

        public string OEResourceWaters
        {
            get { return m_OEResourceWaters; }
            set
            {
                var validValue = value ?? "";
                m_OEResourceWaters = validValue;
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

        public string BelowFieldSlopeToWater
        {
            get { return m_BelowFieldSlopeToWater; }
            set
            {
                var validValue = value ?? "";
                m_BelowFieldSlopeToWater = validValue;
                IsDirty = true;
            }
        }

        public string DistanceToPerennialWater
        {
            get { return m_DistanceToPerennialWater; }
            set
            {
                var validValue = value ?? "";
                m_DistanceToPerennialWater = validValue;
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
        /// Fills text fields before storage: null strings become "" except BelowFieldSlopeToWater
        /// and DistanceToPerennialWater, which become "Missing". Unlike the soil record, an empty
        /// County stays empty here. Each replacement goes through a setter, so it also sets
        /// IsDirty.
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

            if (Name == null)
            {
                Name = "";
            }
            if (Name.Length == 0)
            {
                Name = "";
            }

            if (SubfarmName == null)
            {
                SubfarmName = "";
            }

            if (SoilSymbol == null)
            {
                SoilSymbol = "";
            }

            if (SoilSymbolAg == null)
            {
                SoilSymbolAg = "";
            }

            if (Label == null)
            {
                Label = "";
            }

            if (LabelNameAcres == null)
            {
                LabelNameAcres = "";
            }

            if (LabelCropYield == null)
            {
                LabelCropYield = "";
            }

            if (LabelCropTillage == null)
            {
                LabelCropTillage = "";
            }

            if (County == null)
            {
                County = "";
            }

            if (Huc12ID == null)
            {
                Huc12ID = "";
            }
            if (Huc12ID.Length == 0)
            {
                Huc12ID = "";
            }

            if (Huc12Name == null)
            {
                Huc12Name = "";
            }
            if (Huc12Name.Length == 0)
            {
                Huc12Name = "";
            }

            if (Impaired303dWaters == null)
            {
                Impaired303dWaters = "";
            }
            if (Impaired303dWaters.Length == 0)
            {
                Impaired303dWaters = "";
            }

            if (OEResourceWaters == null)
            {
                OEResourceWaters = "";
            }
            if (OEResourceWaters.Length == 0)
            {
                OEResourceWaters = "";
            }

            // Only a null value is replaced here; an empty string is kept as it is.
            if (BelowFieldSlopeToWater == null)
            {
                BelowFieldSlopeToWater = "Missing";
            }

            if (DistanceToPerennialWater == null)
            {
                DistanceToPerennialWater = "Missing";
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
        public bool AddToList(mapFields obj, bool save)
        {
            // A list entry matches when it shares either obj's ID or its fieldID, so a separate
            // record for the same field under another ID is caught as well.
            List<mapFields> objList = BasicDataAccess.Data.mapFieldsList.FindAll(f => f.ID.Equals(obj.ID) || f.fieldID.Equals(obj.fieldID));
            // cnt decides between appending and updating, and it alone sets the return value.
            int cnt = objList.Count;

            // With no match, obj itself is stored, so the list entry and the caller's object are
            // the same instance.
            if (cnt == 0) //new object
            {
                BasicDataAccess.Data.mapFieldsList.Add(obj);
            }
            else //old object
            {
                // The entry to update must match obj on both ID and fieldID; matching only one of
                // them yields -1.
                int index = objList.FindIndex(f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID));
                // When no entry matches both keys, obj is appended, and the loop below may still
                // delete others. For example, with entries A(ID1, field F) and B(ID2, field F) and
                // obj(ID3, field F), objList is [A, B]. obj is added, B is deleted and A stays.
                if (index < 0 || objList[index] == null || objList[index].ID.Equals(Guid.Empty)) // object is missing, maybe bad use of AddToList() - add it
                {
                    BasicDataAccess.Data.mapFieldsList.Add(obj);
                }
                else // overwrite the object
                {
                    // CopyTo writes obj's values into the existing list entry and keeps that
                    // entry's ID, which already equals obj.ID because the index required it.
                    var targetObj = objList[index];
                    var newObj = obj.CopyTo(targetObj.ID, targetObj);
                    // The swap changes only the local objList and puts the updated entry at
                    // position 0, which the delete loop skips. For example, with A(ID1, field F),
                    // B(ID2, field F) and obj(ID2, field F), objList [A, B] becomes [B, A]: B
                    // takes obj's values and A is deleted.
                    objList[index] = objList[0];
                    objList[0] = targetObj;
                }
            }

            // Every match after the first, in list order, is passed to Delete, and the type is
            // saved; an entry updated above was moved first. This happens whenever any match
            // existed, even when save is false.
            if (cnt > 0)
            {
                for (int i = 1; i < cnt; i++)
                {
                    BasicDataAccess.Data.Delete(objList[i]);
                }
                BasicDataAccess.Data.Save(typeof(mapFields));
            }

            if (save)
            {
                BasicDataAccess.Data.Save(typeof(mapFields));
            }

            // True only when obj was added as a new entry because no existing entry shared its ID
            // or fieldID.
            return (cnt == 0);
        }

        // ===========================================
        public mapFields CopyTo(Guid objID, mapFields obj)
        {
            // With no target a fresh object is created, so CopyTo(Guid.Empty, null) returns a full
            // clone that keeps this object's ID.
            if (obj == null)
            {
                obj = new mapFields();
            }

            // Assigning through the setters leaves the target dirty whatever its earlier state;
            // IsDirty is not itself copied.
            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.fieldID = this.fieldID;
            obj.SnapMapFarmID = this.SnapMapFarmID;
            obj.SnapMapFieldID = this.SnapMapFieldID;
            obj.IsActive = this.IsActive;
            obj.IsLocked = this.IsLocked;
            obj.HasChanged = this.HasChanged;

            obj.Name = this.Name;
            obj.SubfarmName = this.SubfarmName;
            obj.SoilSymbol = this.SoilSymbol;
            obj.SoilSymbolAg = this.SoilSymbolAg;
            obj.Label = this.Label;
            obj.LabelNameAcres = this.LabelNameAcres;
            obj.LabelCropYield = this.LabelCropYield;
            obj.LabelCropTillage = this.LabelCropTillage;
            obj.County = this.County;
            obj.Huc12ID = this.Huc12ID;
            obj.Huc12Name = this.Huc12Name;
            obj.Impaired303dWaters = this.Impaired303dWaters;
            obj.OEResourceWaters = this.OEResourceWaters;
            obj.Acres = this.Acres;
            obj.SlopeToWaterPercent = this.SlopeToWaterPercent;
            obj.DistToWaterFeet = this.DistToWaterFeet;
            obj.BelowFieldSlopeToWater = this.BelowFieldSlopeToWater;
            obj.DistanceToPerennialWater = this.DistanceToPerennialWater;
            obj.Notes = this.Notes;
            obj.GeoFeature = this.GeoFeature;

            // A non-empty objID replaces the copied ID, so the copy can live under another key
            // while farmID and fieldID stay the source's.
            if (!(objID.Equals(Guid.Empty)))
            {
                obj.ID = objID;
            }

            return (obj);
        }

        /// <summary>
        /// Equal only for the same runtime type with every stored value matching, both GUID keys
        /// and the IsActive, IsLocked and HasChanged flags included; IsDirty is not compared.
        /// Strings use ordinal == and doubles exact ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType()) return false;

            return ((this.ID == ((mapFields)obj).ID) &&
                    (this.farmID == ((mapFields)obj).farmID) &&
                    (this.fieldID == ((mapFields)obj).fieldID) &&
                    (this.SnapMapFarmID == ((mapFields)obj).SnapMapFarmID) &&
                    (this.SnapMapFieldID == ((mapFields)obj).SnapMapFieldID) &&
                    (this.IsActive == ((mapFields)obj).IsActive) &&
                    (this.IsLocked == ((mapFields)obj).IsLocked) &&
                    (this.HasChanged == ((mapFields)obj).HasChanged) &&

                    (this.Name == ((mapFields)obj).Name) &&
                    (this.SubfarmName == ((mapFields)obj).SubfarmName) &&
                    (this.SoilSymbol == ((mapFields)obj).SoilSymbol) &&
                    (this.SoilSymbolAg == ((mapFields)obj).SoilSymbolAg) &&
                    (this.Label == ((mapFields)obj).Label) &&
                    (this.LabelNameAcres == ((mapFields)obj).LabelNameAcres) &&
                    (this.LabelCropYield == ((mapFields)obj).LabelCropYield) &&
                    (this.LabelCropTillage == ((mapFields)obj).LabelCropTillage) &&
                    (this.County == ((mapFields)obj).County) &&
                    (this.Huc12ID == ((mapFields)obj).Huc12ID) &&
                    (this.Huc12Name == ((mapFields)obj).Huc12Name) &&
                    (this.Impaired303dWaters == ((mapFields)obj).Impaired303dWaters) &&
                    (this.OEResourceWaters == ((mapFields)obj).OEResourceWaters) &&
                    (this.Acres == ((mapFields)obj).Acres) &&
                    (this.SlopeToWaterPercent == ((mapFields)obj).SlopeToWaterPercent) &&
                    (this.DistToWaterFeet == ((mapFields)obj).DistToWaterFeet) &&
                    (this.BelowFieldSlopeToWater == ((mapFields)obj).BelowFieldSlopeToWater) &&
                    (this.DistanceToPerennialWater == ((mapFields)obj).DistanceToPerennialWater) &&
                    (this.Notes == ((mapFields)obj).Notes) &&
                    (this.GeoFeature == ((mapFields)obj).GeoFeature));
        }

        /// <summary>
        /// Equal objects share an ID, so hashing ID alone stays consistent with Equals even though
        /// Equals checks more values.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        #endregion Business Methods

        #region Mapper

        /// <summary>
        /// Each column is read inside its own try block, so a column missing from the record gives
        /// a default instead of stopping the whole mapping.
        /// </summary>
        private class Mapper : MapperBase<mapFields>
        {
            /// <summary>
            /// Map the record to the object
            /// </summary>
            /// <param name="record"></param>
            /// <returns></returns>
            protected override mapFields Map(IDataRecord record)
            {
                // Any exception raised by the conversions below reaches the caller unchanged.
                try
                {
                    mapFields item = new mapFields();

                    string strValue = null;
                    Guid guidValue;

                    // ==================================================================
                    //  === Primary Key / Foreign Key Fields
                    // ==================================================================
                    try
                    {
                        // A DBNull value's ToString() is an empty string, which the length check
                        // then turns into the all-zero GUID.
                        strValue = record["ID"].ToString();
                    }
                    catch
                    {
                        // An absent ID column gives the field a fresh random ID, while a short or
                        // NULL value yields Guid.Empty.
                        strValue = Guid.NewGuid().ToString();
                    }
                    // A GUID's standard hyphenated text is 36 characters long, so shorter text is
                    // replaced by the all-zero GUID's text.
                    if (strValue.Length < 36)
                    {
                        strValue = new Guid().ToString();
                    }
                    // Text of 36 or more characters that still fails to parse leaves ID at the
                    // random GUID from the field initializer.
                    if (Guid.TryParse(strValue, out guidValue))
                    {
                        item.ID = guidValue;
                    }
                    try
                    {
                        strValue = record["farmID"].ToString();
                    }
                    catch
                    {
                        // For both farmID and fieldID, an absent column, a short value and an
                        // unparsable value all end as Guid.Empty.
                        strValue = new Guid().ToString();
                    }
                    if (strValue.Length < 36)
                    {
                        strValue = new Guid().ToString();
                    }
                    if (Guid.TryParse(strValue, out guidValue))
                    {
                        item.farmID = guidValue;
                    }
                    try
                    {
                        strValue = record["fieldID"].ToString();
                    }
                    catch
                    {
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
                        strValue = record["IsActive"].ToString();
                    }
                    catch
                    {
                        strValue = "true";
                    }
                    // Convert.ToBoolean accepts "True" or "False" in any case; a NULL column's
                    // empty string throws a FormatException, and the outer catch rethrows it.
                    item.IsActive = Convert.ToBoolean(strValue);

                    try
                    {
                        strValue = record["IsLocked"].ToString();
                    }
                    catch
                    {
                        strValue = "false";
                    }
                    // An absent IsLocked column falls back to false, unlike IsActive and
                    // HasChanged, which fall back to true.
                    item.IsLocked = Convert.ToBoolean(strValue);

                    try
                    {
                        strValue = record["HasChanged"].ToString();
                    }
                    catch
                    {
                        strValue = "true";
                    }
                    item.HasChanged = Convert.ToBoolean(strValue);

                    try
                    {
                        strValue = record["Name"].ToString();
                    }
                    catch
                    {
                        strValue = "";
                    }
                    item.Name = strValue;

                    try
                    {
                        strValue = record["SubfarmName"].ToString();
                    }
                    catch
                    {
                        strValue = "";
                    }
                    item.SubfarmName = strValue;

                    try
                    {
                        strValue = record["SoilSymbol"].ToString();
                    }
                    catch
                    {
                        strValue = "";
                    }
                    item.SoilSymbol = strValue;

                    try
                    {
                        strValue = record["SoilSymbolAg"].ToString();
                    }
                    catch
                    {
                        strValue = "";
                    }
                    item.SoilSymbolAg = strValue;

                    try
                    {
                        strValue = record["Label"].ToString();
                    }
                    catch
                    {
                        strValue = "";
                    }
                    item.Label = strValue;

                    try
                    {
                        strValue = record["LabelNameAcres"].ToString();
                    }
                    catch
                    {
                        strValue = "";
                    }
                    item.LabelNameAcres = strValue;

                    try
                    {
                        strValue = record["LabelCropYield"].ToString();
                    }
                    catch
                    {
                        strValue = "";
                    }
                    item.LabelCropYield = strValue;

                    try
                    {
                        strValue = record["LabelCropTillage"].ToString();
                    }
                    catch
                    {
                        strValue = "";
                    }
                    item.LabelCropTillage = strValue;

                    try
                    {
                        strValue = record["County"].ToString();
                    }
                    catch
                    {
                        strValue = "";
                    }
                    item.County = strValue;

                    try
                    {
                        strValue = record["Huc12ID"].ToString();
                    }
                    catch
                    {
                        strValue = "";
                    }
                    item.Huc12ID = strValue;

                    try
                    {
                        strValue = record["Huc12Name"].ToString();
                    }
                    catch
                    {
                        strValue = "";
                    }
                    item.Huc12Name = strValue;

                    try
                    {
                        strValue = record["Impaired303dWaters"].ToString();
                    }
                    catch
                    {
                        strValue = "";
                    }
                    item.Impaired303dWaters = strValue;

                    try
                    {
                        strValue = record["OEResourceWaters"].ToString();
                    }
                    catch
                    {
                        strValue = "";
                    }
                    item.OEResourceWaters = strValue;

                    try
                    {
                        strValue = record["Acres"].ToString();
                    }
                    catch
                    {
                        strValue = "0";
                    }
                    if (strValue == "")
                    {
                        strValue = "0";
                    }
                    item.Acres = Convert.ToDouble(strValue);

                    try
                    {
                        strValue = record["SlopeToWaterPercent"].ToString();
                    }
                    catch
                    {
                        // An absent column gives the 50 default that the field initializer also
                        // uses.
                        strValue = "50";
                    }
                    // A NULL value gives 0 rather than 50, so a loaded field can end with a slope
                    // that no new object starts with.
                    if (strValue == "")
                    {
                        strValue = "0";
                    }
                    item.SlopeToWaterPercent = Convert.ToDouble(strValue);

                    try
                    {
                        strValue = record["DistToWaterFeet"].ToString();
                    }
                    catch
                    {
                        // An absent column gives the 1000-foot default shared with the field
                        // initializer.
                        strValue = "1000";
                    }
                    // A NULL distance becomes 0 feet, unlike the 1000 used for an absent column;
                    // for example, a stored "250" simply yields 250.
                    if (strValue == "")
                    {
                        strValue = "0";
                    }
                    item.DistToWaterFeet = Convert.ToDouble(strValue);

                    try
                    {
                        strValue = record["BelowFieldSlopeToWater"].ToString();
                    }
                    catch
                    {
                        // An absent column gives "Missing", while a NULL value passes through as
                        // an empty string.
                        strValue = "Missing";
                    }
                    item.BelowFieldSlopeToWater = strValue;

                    try
                    {
                        strValue = record["DistanceToPerennialWater"].ToString();
                    }
                    catch
                    {
                        strValue = "Missing";
                    }
                    item.DistanceToPerennialWater = strValue;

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

                    // All the setters above set the item dirty, so this reset makes a freshly
                    // loaded field read as matching its stored row.
                    item.IsDirty = false;

                    return (item);
                }
                catch
                {
                    // The rethrow keeps the original exception type and stack trace.
                    throw;
                }
            }
        }
        #endregion Mapper

        /// <summary>
        /// The base reader handles the reading, and this class contributes only the Mapper and an
        /// optional connection string.
        /// </summary>
        public class Reader : SnapPlusReaderBase<mapFields>
        {
            /// <summary>
            ///  Provide the mapper
            /// </summary>
            protected override MapperBase<mapFields> GetMapper()
            {
                // A new, stateless Mapper is returned on each call.
                return new Mapper();
            }

            #region Constructor(s)

            public Reader() : base()
            {
            }

            public Reader(string connectionString)
                : base()
            {
                // Set after the parameterless base constructor has run, so it replaces any
                // connection string chosen there.
                this.ConnectionString = connectionString;
            }

            #endregion Constructor(s)
        }
    }
}
