/*
 * Holds one nutrient application row as an object that tracks whether it has changed, and builds
 * such objects from data records. Each property setter stores its value, turns a null string into
 * an empty one, and raises IsDirty. The private Mapper reads every named column as text and
 * substitutes a default when the column is missing or null. It then converts the text to the
 * property's type and clears IsDirty last. Reader passes that Mapper to its reader base class,
 * which is how code outside this class reaches it.
 */
using System;
using System.Data;
using System.Data.Common;
using BasicDAL.Abstract;
 
 
namespace SnapPlus.SnapPlusV1DAL
{
    #region Layout
    public partial class SnapNutrientApps : SnapPlusBase<SnapNutrientApps>
    {
        #region Fields
        /// <summary>
        /// Starts true, so a newly constructed item reports unsaved changes until the Mapper clears
        /// it after filling the item from a record.
        /// </summary>
        private bool m_isDirty = true;
        private string m_clientID = "";
        private string m_farmID = "";
        private string m_fieldID = "";
        private int m_seasonYear;
        private int m_nutrientAppID;
        private string m_nutrientAppSource = "";
        /// <summary>
        /// Kept as text: the Mapper copies the column's ToString output without parsing it, so its
        /// format is whatever the data provider and current culture produce.
        /// </summary>
        private string m_nutrientAppDate = "";
        private double m_nutrientAppAvailableP;
        private double m_nutrientAppAvailableN;
        private double m_nutrientAppAvailableK;
        private bool m_nutrientAppSolid;
        private bool m_nutrientAppFrozenGround;
        private int m_nutrientAppIncorp;
        private double m_nutrientAppRate;
        private string m_nutrientAppRateUnits = "";
        private int m_nutrientAppTotalAmount;
        private bool m_nutrientAppConfirmed;
        #endregion
 
        #region Constructor(s)
        public SnapNutrientApps()
        { }
        #endregion
 
        #region Properties
        /// <summary>
        /// A plain flag with no side effect of its own. Every other setter here sets it to true,
        /// and Equals and GetHashCode ignore it.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return m_isDirty;
            }
            set
            {
                m_isDirty = value;
            }
        }
        public string clientID
        {
            get
            {
                return m_clientID;
            }
            set
            {
                // A null is stored as an empty string, so this getter never returns null; every
                // string property in this class follows the same rule.
                string temp = value ?? "";
                m_clientID = temp;
                // Marks the item dirty on every assignment, even when the new value equals the old
                // one.
                this.IsDirty = true;           
            }
        }
        public string farmID
        {
            get
            {
                return m_farmID;
            }
            set
            {
                string temp = value ?? "";
                m_farmID = temp;
                this.IsDirty = true;           
            }
        }
        public string fieldID
        {
            get
            {
                return m_fieldID;
            }
            set
            {
                string temp = value ?? "";               
                m_fieldID = temp;
                this.IsDirty = true;           
            }
        }
        public int seasonYear
        { 
            get
            {
               return m_seasonYear;
            }
            set
            {
                m_seasonYear = value;
                this.IsDirty = true;           
            }
        }
        public int nutrientAppID
        { 
            get
            {
               return m_nutrientAppID;
            }
            set
            {
                m_nutrientAppID = value;
                this.IsDirty = true;           
            }
        }
        public string nutrientAppSource
        {
            get
            {
                return m_nutrientAppSource;
            }
            set
            {
                string temp = value ?? "";
                m_nutrientAppSource = temp;
                this.IsDirty = true;           
            }
        }
        public string nutrientAppDate
        {
            get
            {
                return m_nutrientAppDate;
            }
            set
            {
                string temp = value ?? "";              
                m_nutrientAppDate = temp;
                this.IsDirty = true;           
            }
        }
        public double nutrientAppAvailableP
        {
            get
            {
               return m_nutrientAppAvailableP;
            }
            set
            {
                m_nutrientAppAvailableP = value;
                this.IsDirty = true;           
            }
        }
        public double nutrientAppAvailableN
        {
            get
            {
               return m_nutrientAppAvailableN;
            }
            set
            {
                m_nutrientAppAvailableN = value;
                this.IsDirty = true;           
            }
        }
        public double nutrientAppAvailableK
        {
            get
            {
               return m_nutrientAppAvailableK;
            }
            set
            {
                m_nutrientAppAvailableK = value;
                this.IsDirty = true;           
            }
        }
        public bool nutrientAppSolid
        { 
            get
            {
               return m_nutrientAppSolid;
            }
            set
            {
                m_nutrientAppSolid = value;
                this.IsDirty = true;           
            }
        }
        public bool nutrientAppFrozenGround
        { 
            get
            {
               return m_nutrientAppFrozenGround;
            }
            set
            {
                m_nutrientAppFrozenGround = value;
                this.IsDirty = true;           
            }
        }
        public int nutrientAppIncorp
        { 
            get
            {
               return m_nutrientAppIncorp;
            }
            set
            {
                m_nutrientAppIncorp = value;
                this.IsDirty = true;           
            }
        }
        public double nutrientAppRate
        {
            get
            {
               return m_nutrientAppRate;
            }
            set
            {
                m_nutrientAppRate = value;
                this.IsDirty = true;           
            }
        }
        public string nutrientAppRateUnits
        {
            get
            {
                return m_nutrientAppRateUnits;
            }
            set
            {
                string temp = value ?? "";
                m_nutrientAppRateUnits = temp;
                this.IsDirty = true;           
            }
        }
        public int nutrientAppTotalAmount
        { 
            get
            {
               return m_nutrientAppTotalAmount;
            }
            set
            {
                m_nutrientAppTotalAmount = value;
                this.IsDirty = true;           
            }
        }
        public bool nutrientAppConfirmed
        { 
            get
            {
               return m_nutrientAppConfirmed;
            }
            set
            {
                m_nutrientAppConfirmed = value;
                this.IsDirty = true;           
            }
        }
        #endregion
 
        #region Methods
        /// <summary>
        /// Replaces a null in any of the six string properties with an empty string. It does this
        /// through the setters, so each replacement also sets IsDirty.
        /// </summary>
        public void Validate()
        {
            if (clientID == null)
                clientID = "";
            if (farmID == null)
                farmID = "";
            if (fieldID == null)
                fieldID = "";
            if (nutrientAppSource == null)
                nutrientAppSource = "";
            if (nutrientAppDate == null)
                nutrientAppDate = "";
            if (nutrientAppRateUnits == null)
                nutrientAppRateUnits = "";
        }
        /// <summary>
        /// Two items are equal when their runtime types match exactly and all seventeen data
        /// properties match. Strings are compared by value and doubles with ==; IsDirty plays no
        /// part.
        /// </summary>
        public override bool Equals(Object obj)
        {
            // The type check runs before the casts below, so those casts cannot fail; an instance
            // of a derived type never equals one of this type.
            if (obj == null || this.GetType() != obj.GetType()) return false;
            return (this.clientID == ((SnapNutrientApps)obj).clientID &&
                    this.farmID == ((SnapNutrientApps)obj).farmID &&
                    this.fieldID == ((SnapNutrientApps)obj).fieldID &&
                    this.seasonYear == ((SnapNutrientApps)obj).seasonYear &&
                    this.nutrientAppID == ((SnapNutrientApps)obj).nutrientAppID &&
                    this.nutrientAppSource == ((SnapNutrientApps)obj).nutrientAppSource &&
                    this.nutrientAppDate == ((SnapNutrientApps)obj).nutrientAppDate &&
                    this.nutrientAppAvailableP == ((SnapNutrientApps)obj).nutrientAppAvailableP &&
                    this.nutrientAppAvailableN == ((SnapNutrientApps)obj).nutrientAppAvailableN &&
                    this.nutrientAppAvailableK == ((SnapNutrientApps)obj).nutrientAppAvailableK &&
                    this.nutrientAppSolid == ((SnapNutrientApps)obj).nutrientAppSolid &&
                    this.nutrientAppFrozenGround == ((SnapNutrientApps)obj).nutrientAppFrozenGround &&
                    this.nutrientAppIncorp == ((SnapNutrientApps)obj).nutrientAppIncorp &&
                    this.nutrientAppRate == ((SnapNutrientApps)obj).nutrientAppRate &&
                    this.nutrientAppRateUnits == ((SnapNutrientApps)obj).nutrientAppRateUnits &&
                    this.nutrientAppTotalAmount == ((SnapNutrientApps)obj).nutrientAppTotalAmount &&
                    this.nutrientAppConfirmed == ((SnapNutrientApps)obj).nutrientAppConfirmed);
        }
        /// <summary>
        /// XORs the hashes of the same seventeen properties that Equals compares, so equal items
        /// always get equal hashes; the leading 0 leaves the result unchanged. The string
        /// properties are never null, so these calls do not throw. Every input is mutable, so
        /// changing one after the item is placed in a hashed collection changes its hash.
        /// </summary>
        public override int GetHashCode()
        {
            return 0 ^ clientID.GetHashCode() ^ farmID.GetHashCode() ^ fieldID.GetHashCode() ^ seasonYear.GetHashCode() ^ nutrientAppID.GetHashCode() ^ nutrientAppSource.GetHashCode() ^ nutrientAppDate.GetHashCode() ^ nutrientAppAvailableP.GetHashCode() ^ nutrientAppAvailableN.GetHashCode() ^ nutrientAppAvailableK.GetHashCode() ^ nutrientAppSolid.GetHashCode() ^ nutrientAppFrozenGround.GetHashCode() ^ nutrientAppIncorp.GetHashCode() ^ nutrientAppRate.GetHashCode() ^ nutrientAppRateUnits.GetHashCode() ^ nutrientAppTotalAmount.GetHashCode() ^ nutrientAppConfirmed.GetHashCode();
        }
        #endregion
    }
    #endregion
 
    #region Mapper
    partial class SnapNutrientApps
    {
        /// <summary>
        /// Turns one IDataRecord into a SnapNutrientApps; Reader.GetMapper hands an instance of it
        /// to the reader base.
        /// </summary>
        private class Mapper : MapperBase<SnapNutrientApps>
        {
            protected override SnapNutrientApps Map(IDataRecord record)
            {
                // The outer catch rethrows with a bare throw, so a conversion failure below, such
                // as a FormatException, reaches the caller with its original stack trace.
                try
                {
                    SnapNutrientApps item = new SnapNutrientApps();
                    String val;
                    // Each column is read by name. If the lookup or ToString throws, for example
                    // because the column is absent, the catch supplies a default instead of
                    // failing. A database null arrives as DBNull, whose ToString is an empty
                    // string.
                    try { val = record["clientID"].ToString(); }
                    catch { val = ""; }
                    item.clientID = val;
                    try { val = record["farmID"].ToString(); }
                    catch { val = ""; }
                    item.farmID = val;
                    try { val = record["fieldID"].ToString(); }
                    catch { val = ""; }
                    item.fieldID = val;
                    try { val = record["seasonYear"].ToString(); }
                    catch { val = 0.ToString(); }
                    // Convert.ToInt32 cannot parse an empty string, so a null seasonYear becomes
                    // "0" and then 0. Non-integer text such as "12.5" still throws.
                    if (val == "") val = "0";
                   item.seasonYear = Convert.ToInt32(val);
                    try { val = record["nutrientAppID"].ToString(); }
                    catch { val = 0.ToString(); }
                    if (val == "") val = "0";
                   item.nutrientAppID = Convert.ToInt32(val);
                    try { val = record["nutrientAppSource"].ToString(); }
                    catch { val = ""; }
                    item.nutrientAppSource = val;
                    try { val = record["nutrientAppDate"].ToString(); }
                    catch { val = ""; }
                    item.nutrientAppDate = val;
                    try { val = record["nutrientAppAvailableP"].ToString(); }
                    catch { val = 0.0.ToString(); }
                    if (val == "") val = "0";
                    item.nutrientAppAvailableP = Convert.ToDouble(val);
                    try { val = record["nutrientAppAvailableN"].ToString(); }
                    catch { val = 0.0.ToString(); }
                    if (val == "") val = "0";
                    item.nutrientAppAvailableN = Convert.ToDouble(val);
                    try { val = record["nutrientAppAvailableK"].ToString(); }
                    catch { val = 0.0.ToString(); }
                    if (val == "") val = "0";
                    item.nutrientAppAvailableK = Convert.ToDouble(val);
                    try { val = record["nutrientAppSolid"].ToString(); }
                    catch { val = false.ToString(); }
                    if (val == "") val = false.ToString();
                   // Convert.ToBoolean accepts "True" or "False" in any case, which is what a
                   // boolean column's ToString yields. A column that comes back as a number, such
                   // as "1", throws a FormatException.
                   item.nutrientAppSolid = Convert.ToBoolean(val);
                    try { val = record["nutrientAppFrozenGround"].ToString(); }
                    catch { val = false.ToString(); }
                    if (val == "") val = false.ToString();
                   item.nutrientAppFrozenGround = Convert.ToBoolean(val);
                    try { val = record["nutrientAppIncorp"].ToString(); }
                    catch { val = 0.ToString(); }
                    if (val == "") val = "0";
                   // Integer parse: a null or missing column gives 0, while text such as "2.0"
                   // throws.
                   item.nutrientAppIncorp = Convert.ToInt32(val);
                    try { val = record["nutrientAppRate"].ToString(); }
                    catch { val = 0.0.ToString(); }
                    if (val == "") val = "0";
                    item.nutrientAppRate = Convert.ToDouble(val);
                    try { val = record["nutrientAppRateUnits"].ToString(); }
                    catch { val = ""; }
                    item.nutrientAppRateUnits = val;
                    try { val = record["nutrientAppTotalAmount"].ToString(); }
                    catch { val = 0.ToString(); }
                    if (val == "") val = "0";
                   // The total is stored as an int, so a fractional value such as "12.5" in this
                   // column throws here rather than being rounded.
                   item.nutrientAppTotalAmount = Convert.ToInt32(val);
                    try { val = record["nutrientAppConfirmed"].ToString(); }
                    catch { val = false.ToString(); }
                    if (val == "") val = false.ToString();
                   item.nutrientAppConfirmed = Convert.ToBoolean(val);
                     // Must come last, because every setter above set IsDirty to true; a freshly
                     // loaded item therefore reads as unchanged.
                     item.IsDirty = false;
                    return item;               
                }
                catch
                {
                  throw;
                }
            }
        }
        /// <summary>
        /// Gives SnapPlusReaderBase the private Mapper, so rows it reads come back as
        /// SnapNutrientApps objects.
        /// </summary>
        public class Reader : SnapPlusReaderBase<SnapNutrientApps>
        {
            protected override MapperBase<SnapNutrientApps> GetMapper()
            {
                // Creates a new Mapper on every call; the Mapper keeps no state between records.
                return new SnapNutrientApps.Mapper();
            }
            public Reader()
            { }
            public Reader(string connectionString)
            {
                // Stores the given string in the inherited ConnectionString property; the
                // parameterless constructor leaves that property alone.
                this.ConnectionString = connectionString;
            }
        }
    }
    #endregion
}
