/*
 * Holds one storage row as seventeen typed properties, and any property assignment marks the
 * record dirty. The private Mapper builds an instance from an IDataRecord one column at a time.
 * Where a column lookup fails or the value is DBNull, it uses an empty string, 0 or false, and it
 * clears the dirty flag only after every property is filled. The public Reader overrides GetMapper
 * to supply that Mapper. Equals and GetHashCode cover all seventeen data properties but leave out
 * IsDirty.
 */
using System;
using System.Data;
using BasicDAL;
using BasicDAL.Abstract;

namespace SnapPlus.SnapPlusV1DAL
{
    public class SnapNutrientStorage : SnapPlusBase<SnapNutrientStorage>
    {
        /// <summary>
        /// Starts true, so a record built in code counts as dirty. Map sets it to false once a row
        /// has been loaded.
        /// </summary>
        private bool m_isDirty = true;

        public SnapNutrientStorage()
        {
        }


        /// <summary>
        /// Not compared in Equals and not hashed, so a loaded record and an edited one holding the
        /// same values are equal.
        /// </summary>
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        private string m_clientID = "";
        /// <summary>
        /// Assigning null stores an empty string, so the string properties never return null. Every
        /// setter marks the record dirty, even when it is given the current value, because no
        /// setter compares old and new.
        /// </summary>
        public string clientID
        {
            get { return m_clientID; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_clientID = newValue;
                IsDirty = true;
            }
        }

        private string m_farmID = "";
        public string farmID
        {
            get { return m_farmID; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_farmID = newValue;
                IsDirty = true;
            }
        }

        private int m_planYear;
        /// <summary>
        /// There is no range check, and any int is stored. The default is 0, which is also what Map
        /// stores when the planYear column is null or cannot be read.
        /// </summary>
        public int planYear
        {
            get { return m_planYear; }
            set
            {
                m_planYear = value;
                IsDirty = true;
            }
        }

        private string m_storageID = "";
        /// <summary>
        /// Follows the same null-to-empty rule as clientID. Map copies the column text as it is,
        /// with no trimming, so leading or trailing spaces stay part of the ID.
        /// </summary>
        public string storageID
        {
            get { return m_storageID; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_storageID = newValue;
                IsDirty = true;
            }
        }

        private string m_storageName = "";
        public string storageName
        {
            get { return m_storageName; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_storageName = newValue;
                IsDirty = true;
            }
        }

        private string m_storageNutrientType = "";
        public string storageNutrientType
        {
            get { return m_storageNutrientType; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_storageNutrientType = newValue;
                IsDirty = true;
            }
        }

        private bool m_storageSolid;
        /// <summary>
        /// Defaults to false, which is the same value Map uses for a null or unreadable
        /// storageSolid column.
        /// </summary>
        public bool storageSolid
        {
            get { return m_storageSolid; }
            set
            {
                m_storageSolid = value;
                IsDirty = true;
            }
        }

        private double m_storageAvailN;
        /// <summary>
        /// None of the double properties check their value, so negatives and NaN are stored as
        /// given. Each one defaults to 0.
        /// </summary>
        public double storageAvailN
        {
            get { return m_storageAvailN; }
            set
            {
                m_storageAvailN = value;
                IsDirty = true;
            }
        }

        private double m_storageAvailNIncorp;
        public double storageAvailNIncorp
        {
            get { return m_storageAvailNIncorp; }
            set
            {
                m_storageAvailNIncorp = value;
                IsDirty = true;
            }
        }

        private double m_storageAvailP;
        public double storageAvailP
        {
            get { return m_storageAvailP; }
            set
            {
                m_storageAvailP = value;
                IsDirty = true;
            }
        }

        private double m_storageAvailK;
        public double storageAvailK
        {
            get { return m_storageAvailK; }
            set
            {
                m_storageAvailK = value;
                IsDirty = true;
            }
        }

        private double m_storageS;
        public double storageS
        {
            get { return m_storageS; }
            set
            {
                m_storageS = value;
                IsDirty = true;
            }
        }

        private double m_storageDM;
        public double storageDM
        {
            get { return m_storageDM; }
            set
            {
                m_storageDM = value;
                IsDirty = true;
            }
        }

        private double m_storagePctMoisture;
        public double storagePctMoisture
        {
            get { return m_storagePctMoisture; }
            set
            {
                m_storagePctMoisture = value;
                IsDirty = true;
            }
        }

        private string m_storageAnalysisDate = "";
        /// <summary>
        /// Kept as text. Map stores the column's ToString output unparsed, so if the column holds a
        /// date, the text follows the current culture's date format.
        /// </summary>
        public string storageAnalysisDate
        {
            get { return m_storageAnalysisDate; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_storageAnalysisDate = newValue;
                IsDirty = true;
            }
        }

        private double m_storageVolume;
        public double storageVolume
        {
            get { return m_storageVolume; }
            set
            {
                m_storageVolume = value;
                IsDirty = true;
            }
        }

        private string m_storageUnits = "";
        public string storageUnits
        {
            get { return m_storageUnits; }
            set
            {
                String newValue = value;
                if (newValue == null) newValue = "";
                m_storageUnits = newValue;
                IsDirty = true;
            }
        }



        /// <summary>
        /// Looks only at the string properties and leaves numbers and booleans as they are. Any
        /// assignment it makes goes through a setter and so sets IsDirty.
        /// </summary>
        public void Validate()
        {
            if (clientID == null) clientID = "";
            if (farmID == null) farmID = "";
            if (storageID == null) storageID = "";
            if (storageName == null) storageName = "";
            if (storageNutrientType == null) storageNutrientType = "";
            if (storageAnalysisDate == null) storageAnalysisDate = "";
            if (storageUnits == null) storageUnits = "";
        }

        #region Equals and GetHashCode implementation
        /// <summary>
        /// Requires the exact runtime type, so a derived-type instance never equals this one.
        /// Strings compare ordinally and case-sensitively, so "Bin" and "bin" differ. Doubles
        /// compare exactly, so a value computed as 0.1 + 0.2 does not equal 0.3, and a record
        /// holding NaN in any double is not equal even to itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            SnapNutrientStorage p = ((SnapNutrientStorage)(obj));
            if (!(clientID == p.clientID)) return false;
            if (!(farmID == p.farmID)) return false;
            if (!(planYear == p.planYear)) return false;
            if (!(storageID == p.storageID)) return false;
            if (!(storageName == p.storageName)) return false;
            if (!(storageNutrientType == p.storageNutrientType)) return false;
            if (!(storageSolid == p.storageSolid)) return false;
            if (!(storageAvailN == p.storageAvailN)) return false;
            if (!(storageAvailNIncorp == p.storageAvailNIncorp)) return false;
            if (!(storageAvailP == p.storageAvailP)) return false;
            if (!(storageAvailK == p.storageAvailK)) return false;
            if (!(storageS == p.storageS)) return false;
            if (!(storageDM == p.storageDM)) return false;
            if (!(storagePctMoisture == p.storagePctMoisture)) return false;
            if (!(storageAnalysisDate == p.storageAnalysisDate)) return false;
            if (!(storageVolume == p.storageVolume)) return false;
            if (!(storageUnits == p.storageUnits)) return false;
            return true;
        }

        /// <summary>
        /// XORs the hash of each property that Equals compares, so equal records give equal hashes.
        /// Identical text in two string properties cancels out: clientID and farmID both "A"
        /// together contribute 0. Every property is settable, so changing one after the record has
        /// gone into a hash-based set or dictionary key changes its hash.
        /// </summary>
        public override int GetHashCode()
        {
            int result;
            result = 0;
            result = result ^ clientID.GetHashCode();
            result = result ^ farmID.GetHashCode();
            result = result ^ planYear.GetHashCode();
            result = result ^ storageID.GetHashCode();
            result = result ^ storageName.GetHashCode();
            result = result ^ storageNutrientType.GetHashCode();
            result = result ^ storageSolid.GetHashCode();
            result = result ^ storageAvailN.GetHashCode();
            result = result ^ storageAvailNIncorp.GetHashCode();
            result = result ^ storageAvailP.GetHashCode();
            result = result ^ storageAvailK.GetHashCode();
            result = result ^ storageS.GetHashCode();
            result = result ^ storageDM.GetHashCode();
            result = result ^ storagePctMoisture.GetHashCode();
            result = result ^ storageAnalysisDate.GetHashCode();
            result = result ^ storageVolume.GetHashCode();
            result = result ^ storageUnits.GetHashCode();
            return result;
        }
        #endregion

        #region Mapper
        /// <summary>
        /// Each column is read through the name indexer inside its own try. A lookup that throws,
        /// such as one for a column name the record lacks, yields that field's default instead of
        /// failing the row.
        /// </summary>
        private class Mapper : MapperBase<SnapNutrientStorage>
        {
            protected override SnapNutrientStorage Map(IDataRecord record)
            {
                SnapNutrientStorage o;
                try
                {
                    // The parameterless constructor leaves IsDirty true and every property at its
                    // default before any column is read.
                    o = new SnapNutrientStorage();
                    string s;
                    double dbl;
                    int ival;

                    // DBNull.ToString() returns an empty string, so a null clientID arrives as "",
                    // the same as an unreadable column.
                    try { s = record["clientID"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.clientID = s;

                    try { s = record["farmID"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.farmID = s;

                    // As with the doubles, a DBNull planYear gives "", which is read as "0".
                    try { s = record["planYear"].ToString(); }
                    catch { s = (0).ToString(); }
                    if (s == "") s = "0";
                    // Convert.ToInt32 runs outside the inner try and parses in the current
                    // culture. "2024" gives 2024, while "2024.0" throws FormatException and
                    // "3000000000" throws OverflowException, and either exception fails the whole
                    // row.
                    ival = Convert.ToInt32(s);
                    o.planYear = ival;

                    try { s = record["storageID"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.storageID = s;

                    try { s = record["storageName"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.storageName = s;

                    try { s = record["storageNutrientType"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.storageNutrientType = s;

                    // Convert.ToBoolean accepts only "True" or "False" in any case; a DBNull reads
                    // as false. A stored 0 or 1 reads back as "0" or "1" and throws FormatException.
                    try { s = record["storageSolid"].ToString(); }
                    catch { s = (false).ToString(); }
                    if (s == "") s = (false).ToString();
                    bool bval = Convert.ToBoolean(s) == true;
                    o.storageSolid = bval;

                    // (0.0).ToString() is "0" in every culture, the same value used for an empty
                    // string. The other double columns below follow these same steps.
                    try { s = record["storageAvailN"].ToString(); }
                    catch { s = (0.0).ToString(); }
                    if (s == "") s = "0";
                    // Parses in the current culture, the same culture ToString used on a numeric
                    // column, so a stored 12.5 reads back as 12.5. Text that is not a number
                    // throws FormatException out of Map.
                    dbl = Convert.ToDouble(s);
                    o.storageAvailN = dbl;

                    try { s = record["storageAvailNIncorp"].ToString(); }
                    catch { s = (0.0).ToString(); }
                    if (s == "") s = "0";
                    dbl = Convert.ToDouble(s);
                    o.storageAvailNIncorp = dbl;

                    try { s = record["storageAvailP"].ToString(); }
                    catch { s = (0.0).ToString(); }
                    if (s == "") s = "0";
                    dbl = Convert.ToDouble(s);
                    o.storageAvailP = dbl;

                    try { s = record["storageAvailK"].ToString(); }
                    catch { s = (0.0).ToString(); }
                    if (s == "") s = "0";
                    dbl = Convert.ToDouble(s);
                    o.storageAvailK = dbl;

                    try { s = record["storageS"].ToString(); }
                    catch { s = (0.0).ToString(); }
                    if (s == "") s = "0";
                    dbl = Convert.ToDouble(s);
                    o.storageS = dbl;

                    try { s = record["storageDM"].ToString(); }
                    catch { s = (0.0).ToString(); }
                    if (s == "") s = "0";
                    dbl = Convert.ToDouble(s);
                    o.storageDM = dbl;

                    try { s = record["storagePctMoisture"].ToString(); }
                    catch { s = (0.0).ToString(); }
                    if (s == "") s = "0";
                    dbl = Convert.ToDouble(s);
                    o.storagePctMoisture = dbl;

                    try { s = record["storageAnalysisDate"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.storageAnalysisDate = s;

                    try { s = record["storageVolume"].ToString(); }
                    catch { s = (0.0).ToString(); }
                    if (s == "") s = "0";
                    dbl = Convert.ToDouble(s);
                    o.storageVolume = dbl;

                    try { s = record["storageUnits"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.storageUnits = s;

                    // Must run last. Each setter above set IsDirty to true, so without this step a
                    // freshly loaded record would look modified.
                    o.IsDirty = false;
                }
                catch
                {
                    // Any exception from a conversion reaches the caller with its original stack
                    // trace, and no partly filled record is returned.
                    throw;
                }
                return o;
            }
        }
        #endregion

        #region Reader
        /// <summary>
        /// Exposes the private Mapper through GetMapper. All other reading behaviour comes from
        /// SnapPlusReaderBase.
        /// </summary>
        public class Reader : SnapPlusReaderBase<SnapNutrientStorage>
        {
            protected override MapperBase<SnapNutrientStorage> GetMapper()
            {
                // Creates a new Mapper on each call. Mapper declares no fields of its own, so one
                // instance is as good as another.
                return new Mapper();
            }

            public Reader()
                : base()
            {
            }

            public Reader(string connectionString)
                : base()
            {
                // Assigned after the parameterless base constructor has finished.
                ConnectionString = connectionString;
            }
        }
        #endregion
    }
}
