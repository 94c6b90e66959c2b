/*
 * Holds one nutrient application record for a field and converts it to and from data rows. Every
 * property setter stores its value and sets IsDirty. The nested Mapper builds an instance from an
 * IDataRecord, substitutes defaults for absent or empty columns, and clears IsDirty last.
 * AddToList merges an instance into BasicDataAccess.Data.NutrientAppsList through CopyTo, removes
 * surplus records that share the same ID, and saves the list. Equals compares every property,
 * while GetHashCode uses only ID.
 */
using System;
using Abstract = BasicDAL.Abstract;

namespace SnapPlus.BasicDAL
{
    /// <summary>
    /// No constructor is declared, so a new instance takes all its starting values from the field
    /// initializers below.
    /// </summary>
    public class NutrientApps : SnapPlusBase<NutrientApps>
    {
        #region Fields
        /// <summary>
        /// Each new instance gets a fresh random ID, which CopyTo or the Mapper overwrites when
        /// another ID is supplied.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        private Guid m_farmID;
        private Guid m_fieldID;
        private Guid m_sourceID;
        private string m_sourceName = "";
        private int m_CropYear;
        private int m_SeasonCode;
        private string m_Season = "";
        /// <summary>
        /// Starts at -1, which is also the fallback the Mapper uses when the AcresCode column is
        /// absent.
        /// </summary>
        private int m_AcresCode = -1;
        private int m_TimingCode;
        /// <summary>
        /// IsSolid and IsActive both start true, and the Mapper uses "true" as their fallback as
        /// well.
        /// </summary>
        private bool m_IsSolid = true;
        private bool m_IsFrozenGround;
        private bool m_Nitrification;
        private int m_Incorp;
        private double m_Rate;
        private string m_RateUnits = "";
        private double m_TotalApplied;
        private double m_AppliedRate;
        private double m_AppliedAcres;
        /// <summary>
        /// Starts at 100. The mapper keeps this default when the column is absent or its value is
        /// empty.
        /// </summary>
        private double m_PercentOfField = 100;
        private string m_appTime = "";
        private string m_Notes = "";
        private bool m_IsActual;
        private bool m_IsActive = true;
        /// <summary>
        /// Starts true, so a record built in code counts as changed before any property is set.
        /// </summary>
        private bool m_isDirty = true;
        #endregion Fields

        #region Constructor
        #endregion Constructor

        #region Properties
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }
        public Guid ID
        {
            get { return m_ID; }
            // The value goes through its string form and back via Guid.Parse, so the stored Guid
            // equals value. The farmID, fieldID and sourceID setters work the same way.
            set
            {
                string tmpStr = value.ToString();
                m_ID = Guid.Parse(tmpStr);
                IsDirty = true;
            }
        }
        public Guid farmID
        {
            get { return m_farmID; }
            set
            {
                string tmpStr = value.ToString();
                m_farmID = Guid.Parse(tmpStr);
                IsDirty = true;
            }
        }
        public Guid fieldID
        {
            get { return m_fieldID; }
            set
            {
                string tmpStr = value.ToString();
                m_fieldID = Guid.Parse(tmpStr);
                IsDirty = true;
            }
        }
        public Guid sourceID
        {
            get { return m_sourceID; }
            set
            {
                string tmpStr = value.ToString();
                m_sourceID = Guid.Parse(tmpStr);
                IsDirty = true;
            }
        }
        public string sourceName
        {
            get { return m_sourceName; }
            set
            {
                // A null assignment is stored as an empty string, as in Season, RateUnits, appTime
                // and Notes. Because the fields also start as empty strings, these getters return
                // empty strings rather than null.
                string tmpStr = value ?? "";
                m_sourceName = tmpStr;
                IsDirty = true;
            }
        }
        public int CropYear
        {
            get { return m_CropYear; }
            set
            {
                m_CropYear = value;
                IsDirty = true;
            }
        }
        public int SeasonCode
        {
            get { return m_SeasonCode; }
            set
            {
                m_SeasonCode = value;
                IsDirty = true;
            }
        }
        public string Season
        {
            get { return m_Season; }
            set
            {
                string tmpStr = value ?? "";
                m_Season = tmpStr;
                IsDirty = true;
            }
        }
        public int AcresCode
        {
            get { return m_AcresCode; }
            set
            {
                m_AcresCode = value;
                IsDirty = true;
            }
        }
        public int TimingCode
        {
            get { return m_TimingCode; }
            set
            {
                m_TimingCode = value;
                IsDirty = true;
            }
        }
        public bool IsSolid
        {
            get { return m_IsSolid; }
            set
            {
                m_IsSolid = value;
                IsDirty = true;
            }
        }
        public bool IsFrozenGround
        {
            get { return m_IsFrozenGround; }
            set
            {
                m_IsFrozenGround = value;
                IsDirty = true;
            }
        }
        public bool Nitrification
        {
            get { return m_Nitrification; }
            set
            {
                m_Nitrification = value;
                IsDirty = true;
            }
        }
        public int Incorp
        {
            get { return m_Incorp; }
            set
            {
                m_Incorp = value;
                IsDirty = true;
            }
        }
        public double Rate
        {
            get { return m_Rate; }
            set
            {
                m_Rate = value;
                IsDirty = true;
            }
        }
        public string RateUnits
        {
            get { return m_RateUnits; }
            set
            {
                string tmpStr = value ?? "";
                m_RateUnits = tmpStr;
                IsDirty = true;
            }
        }
        public double TotalApplied
        {
            get { return m_TotalApplied; }
            set
            {
                m_TotalApplied = value;
                IsDirty = true;
            }
        }
        public double AppliedRate
        {
            get { return m_AppliedRate; }
            set
            {
                m_AppliedRate = value;
                IsDirty = true;
            }
        }
        public double AppliedAcres
        {
            get { return m_AppliedAcres; }
            set
            {
                m_AppliedAcres = value;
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
        public string appTime
        {
            get { return m_appTime; }
            set
            {
                string tmpStr = value ?? "";
                m_appTime = tmpStr;
                IsDirty = true;
            }
        }
        public string Notes
        {
            get { return m_Notes; }
            set
            {
                string tmpStr = value ?? "";
                m_Notes = tmpStr;
                IsDirty = true;
            }
        }
        public bool IsActual
        {
            get { return m_IsActual; }
            set
            {
                m_IsActual = value;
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
        #endregion Properties

        #region Methods     
        /// <summary>
        /// Reassigns each string property to an empty string when it is null, and sourceName and
        /// appTime also when they are already empty. Every reassignment goes through a setter, so
        /// it marks the record dirty even when the value stays the same.
        /// </summary>
        public void Validate()
        {
            if (sourceName == null)
            {
                sourceName = "";
            }
            if (sourceName.Length == 0)
            {
                sourceName = "";
            }
            if (Season == null)
            {
                Season = "";
            }
            if (RateUnits == null)
            {
                RateUnits = "";
            }
            if (appTime == null)
            {
                appTime = "";
            }
            if (appTime.Length == 0)
            {
                appTime = "";
            }
            if (Notes == null)
            {
                Notes = "";
            }
        }
        /// <summary>
        /// A record counts as a match when it shares this ID, so different applications on the
        /// same field are not matched together. Returns true only when nothing matched and obj was
        /// appended.
        /// </summary>
        public bool AddToList(NutrientApps obj, bool save)
        {
            // Gathers every list record with obj's ID, whatever its field. The count cnt decides
            // both the cleanup below and the return value.
            var objList = BasicDataAccess.Data.NutrientAppsList
                .FindAll(f => f.ID.Equals(obj.ID));
            int cnt = objList.Count;

            if (cnt == 0)
            {
                BasicDataAccess.Data.NutrientAppsList.Add(obj);
            }
            else
            {
                // Among those records, finds the first one that also has obj's fieldID. A miss, a
                // null entry or an empty ID sends obj into the list as a new record instead of a
                // merge.
                int index = objList.FindIndex(f => (f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID)));
                if (index < 0 || objList[index] == null || objList[index].ID.Equals(Guid.Empty))
                {
                    BasicDataAccess.Data.NutrientAppsList.Add(obj);
                }
                else
                {
                    // CopyTo fills the matched record in place and returns that same object,
                    // keeping the record's own ID. The list entry is therefore updated without
                    // being replaced.
                    var curObj = objList[index];
                    curObj = obj.CopyTo(curObj.ID, curObj);
                }
            }
            // Each matched record other than the kept one is deleted, even when obj was appended
            // rather than merged. Only records sharing this ID are matched, so other applications
            // on the field stay.
            if (cnt > 0)
            {
                //delete other duplicate records while keeping the updated one, else the 1st one
                int keep = Math.Max(0, objList.FindIndex(f => (f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID))));
                // keep is the index of the record whose fieldID matches, or 0 when none does. For
                // example, with three ID matches where only the second has obj's fieldID, keep is
                // 1 and the first and third records are deleted.
                for (int i = 0; i < cnt; i++) { if (i != keep) { BasicDataAccess.Data.Delete(objList[i]); } }
                // Deletions are saved at once whenever any match existed, so with save true the
                // list is saved a second time below.
                BasicDataAccess.Data.Save(typeof(NutrientApps));
            }
            // On the path where nothing matched (cnt 0), nothing is written unless save is true.
            if (save) { BasicDataAccess.Data.Save(typeof(NutrientApps)); }
            return (cnt == 0);
        }
        /// <summary>
        /// Copies every property except IsDirty from this instance onto obj, creating a new
        /// instance when obj is null, and returns it. ID is first copied from this instance and
        /// then replaced by objID unless objID is Guid.Empty. For example, CopyTo(Guid.Empty, null)
        /// yields a clone with the same ID. Because every value passes through a setter, the result
        /// always ends up dirty.
        /// </summary>
        public NutrientApps CopyTo(Guid objID, NutrientApps obj)
        {
            if (obj == null) { obj = new NutrientApps(); }
            obj.ID = ID;
            obj.farmID = farmID;
            obj.fieldID = fieldID;
            obj.sourceID = sourceID;
            obj.sourceName = sourceName;
            obj.CropYear = CropYear;
            obj.SeasonCode = SeasonCode;
            obj.Season = Season;
            obj.AcresCode = AcresCode;
            obj.TimingCode = TimingCode;
            obj.IsSolid = IsSolid;
            obj.IsFrozenGround = IsFrozenGround;
            obj.Nitrification = Nitrification;
            obj.Incorp = Incorp;
            obj.Rate = Rate;
            obj.RateUnits = RateUnits;
            obj.TotalApplied = TotalApplied;
            obj.AppliedRate = AppliedRate;
            obj.AppliedAcres = AppliedAcres;
            obj.PercentOfField = PercentOfField;
            obj.appTime = appTime;
            obj.Notes = Notes;
            obj.IsActual = IsActual;
            obj.IsActive = IsActive;

            if (!objID.Equals(Guid.Empty)) { obj.ID = objID; }
            return obj;
        }
        /// <summary>
        /// Returns true only when obj has exactly this runtime type and all 24 properties match.
        /// Strings compare by value and doubles with ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return this.ID == ((NutrientApps)obj).ID &&
                this.farmID == ((NutrientApps)obj).farmID &&
                this.fieldID == ((NutrientApps)obj).fieldID &&
                this.sourceID == ((NutrientApps)obj).sourceID &&
                this.sourceName == ((NutrientApps)obj).sourceName &&
                this.CropYear == ((NutrientApps)obj).CropYear &&
                this.SeasonCode == ((NutrientApps)obj).SeasonCode &&
                this.Season == ((NutrientApps)obj).Season &&
                this.AcresCode == ((NutrientApps)obj).AcresCode &&
                this.TimingCode == ((NutrientApps)obj).TimingCode &&
                this.IsSolid == ((NutrientApps)obj).IsSolid &&
                this.IsFrozenGround == ((NutrientApps)obj).IsFrozenGround &&
                this.Nitrification == ((NutrientApps)obj).Nitrification &&
                this.Incorp == ((NutrientApps)obj).Incorp &&
                this.Rate == ((NutrientApps)obj).Rate &&
                this.RateUnits == ((NutrientApps)obj).RateUnits &&
                this.TotalApplied == ((NutrientApps)obj).TotalApplied &&
                this.AppliedRate == ((NutrientApps)obj).AppliedRate &&
                this.AppliedAcres == ((NutrientApps)obj).AppliedAcres &&
                this.PercentOfField == ((NutrientApps)obj).PercentOfField &&
                this.appTime == ((NutrientApps)obj).appTime &&
                this.Notes == ((NutrientApps)obj).Notes &&
                this.IsActual == ((NutrientApps)obj).IsActual &&
                this.IsActive == ((NutrientApps)obj).IsActive;
        }
        /// <summary>
        /// Uses ID alone. Any two instances that Equals accepts share an ID, so they also share a
        /// hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        #endregion Methods

        #region Mapper
        /// <summary>
        /// Reads each column by name inside its own try. When reading a column throws, the catch
        /// supplies a default, while a DBNull value becomes an empty string through ToString.
        /// </summary>
        class Mapper : global::BasicDAL.Abstract.MapperBase<NutrientApps>
        {
            protected override NutrientApps Map(System.Data.IDataRecord record)
            {
                try
                {
                    NutrientApps obj = new NutrientApps();

                    string tmpStr = null;
                    Guid tmpGuid;
                    // An absent ID column gets a freshly generated ID. A value shorter than 36
                    // characters, such as the empty string from a null, becomes Guid.Empty. A
                    // longer value that TryParse rejects leaves the random ID assigned at
                    // construction.
                    try { tmpStr = record["ID"].ToString(); } catch { tmpGuid = Guid.NewGuid(); tmpStr = tmpGuid.ToString(); }
                    if (tmpStr.Length < 36) { tmpGuid = Guid.Empty; tmpStr = tmpGuid.ToString(); }
                    if (Guid.TryParse(tmpStr, out tmpGuid)) { obj.ID = tmpGuid; }

                    // For farmID, fieldID and sourceID, an absent, null or short value yields
                    // Guid.Empty. An unparsable long value leaves the field at its default, which
                    // is also Guid.Empty.
                    try { tmpStr = record["farmID"].ToString(); } catch { tmpGuid = Guid.Empty; tmpStr = tmpGuid.ToString(); }
                    if (tmpStr.Length < 36) { tmpGuid = Guid.Empty; tmpStr = tmpGuid.ToString(); }
                    if (Guid.TryParse(tmpStr, out tmpGuid)) { obj.farmID = tmpGuid; }

                    try { tmpStr = record["fieldID"].ToString(); } catch { tmpGuid = Guid.Empty; tmpStr = tmpGuid.ToString(); }
                    if (tmpStr.Length < 36) { tmpGuid = Guid.Empty; tmpStr = tmpGuid.ToString(); }
                    if (Guid.TryParse(tmpStr, out tmpGuid)) { obj.fieldID = tmpGuid; }

                    try { tmpStr = record["sourceID"].ToString(); } catch { tmpGuid = Guid.Empty; tmpStr = tmpGuid.ToString(); }
                    if (tmpStr.Length < 36) { tmpGuid = Guid.Empty; tmpStr = tmpGuid.ToString(); }
                    if (Guid.TryParse(tmpStr, out tmpGuid)) { obj.sourceID = tmpGuid; }

                    try { tmpStr = record["sourceName"].ToString(); } catch { tmpStr = ""; }
                    obj.sourceName = tmpStr;

                    // No empty-string check precedes this conversion, unlike Incorp and the double
                    // columns. An empty CropYear value therefore makes Convert.ToInt32 throw, and
                    // the exception leaves Map. The same holds for SeasonCode, AcresCode and
                    // TimingCode.
                    try { tmpStr = record["CropYear"].ToString(); } catch { tmpStr = "0"; }
                    obj.CropYear = Convert.ToInt32(tmpStr);

                    try { tmpStr = record["SeasonCode"].ToString(); } catch { tmpStr = "0"; }
                    obj.SeasonCode = Convert.ToInt32(tmpStr);

                    try { tmpStr = record["Season"].ToString(); } catch { tmpStr = ""; }
                    obj.Season = tmpStr;

                    try { tmpStr = record["AcresCode"].ToString(); } catch { tmpStr = "-1"; }
                    obj.AcresCode = Convert.ToInt32(tmpStr);

                    try { tmpStr = record["TimingCode"].ToString(); } catch { tmpStr = "0"; }
                    obj.TimingCode = Convert.ToInt32(tmpStr);

                    // Convert.ToBoolean accepts only "True" or "False" in any letter case. An
                    // empty or other value throws and ends the whole Map call, as with each
                    // boolean column here.
                    try { tmpStr = record["IsSolid"].ToString(); } catch { tmpStr = "true"; }
                    obj.IsSolid = Convert.ToBoolean(tmpStr);

                    try { tmpStr = record["IsFrozenGround"].ToString(); } catch { tmpStr = "false"; }
                    obj.IsFrozenGround = Convert.ToBoolean(tmpStr);
                    
                    try { tmpStr = record["Nitrification"].ToString(); } catch { tmpStr = "false"; }
                    obj.Nitrification = Convert.ToBoolean(tmpStr);

                    try { tmpStr = record["Incorp"].ToString(); } catch { tmpStr = "0"; }
                    if (tmpStr == "") { tmpStr = "0"; }
                    obj.Incorp = Convert.ToInt32(tmpStr);

                    try { tmpStr = record["Rate"].ToString(); } catch { tmpStr = "0"; }
                    if (tmpStr == "") { tmpStr = "0"; }
                    obj.Rate = Convert.ToDouble(tmpStr);

                    try { tmpStr = record["RateUnits"].ToString(); } catch { tmpStr = ""; }
                    obj.RateUnits = tmpStr;

                    try { tmpStr = record["TotalApplied"].ToString(); } catch { tmpStr = "0"; }
                    if (tmpStr == "") { tmpStr = "0"; }
                    obj.TotalApplied = Convert.ToDouble(tmpStr);

                    try { tmpStr = record["AppliedRate"].ToString(); } catch { tmpStr = "0"; }
                    if (tmpStr == "") { tmpStr = "0"; }
                    obj.AppliedRate = Convert.ToDouble(tmpStr);

                    try { tmpStr = record["AppliedAcres"].ToString(); } catch { tmpStr = "0"; }
                    if (tmpStr == "") { tmpStr = "0"; }
                    obj.AppliedAcres = Convert.ToDouble(tmpStr);

                    try { tmpStr = record["PercentOfField"].ToString(); } catch { tmpStr = "100"; }
                    if (tmpStr == "") { tmpStr = "100"; }
                    obj.PercentOfField = Convert.ToDouble(tmpStr);

                    try { tmpStr = record["appTime"].ToString(); } catch { tmpStr = ""; }
                    obj.appTime = tmpStr;

                    try { tmpStr = record["Notes"].ToString(); } catch { tmpStr = ""; }
                    obj.Notes = tmpStr;

                    try { tmpStr = record["IsActual"].ToString(); } catch { tmpStr = "false"; }
                    obj.IsActual = Convert.ToBoolean(tmpStr);

                    try { tmpStr = record["IsActive"].ToString(); } catch { tmpStr = "true"; }
                    obj.IsActive = Convert.ToBoolean(tmpStr);

                    // Cleared last because every setter call above set it, so a freshly mapped
                    // record reads as unchanged.
                    obj.IsDirty = false;
                    return obj;
                }
                catch { throw; }
            }
        }
        /// <summary>
        /// Supplies the Mapper to SnapPlusReaderBase. The second constructor also runs the base
        /// parameterless constructor before it stores the connection string.
        /// </summary>
        public class Reader : SnapPlusReaderBase<NutrientApps>
        {
            protected override global::BasicDAL.Abstract.MapperBase<NutrientApps> GetMapper() { return new Mapper(); }

            public Reader() : base() { }
            public Reader(string connectionString) { ConnectionString = connectionString; }
        }
        #endregion Mapper
    }
}
