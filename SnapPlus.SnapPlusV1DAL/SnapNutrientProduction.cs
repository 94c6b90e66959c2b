/*
 * Holds one row of client, farm, plan year, animal type, counts and collected amounts as an object
 * that tracks whether it has changed, and loads such rows from the database. Setters coerce a null
 * string to an empty one and raise IsDirty. The nested Mapper reads each column by name as text,
 * falls back to 0 or an empty string when the column is missing or null, converts the text, and
 * then resets IsDirty so a loaded row starts unchanged. Reader exposes that Mapper to
 * SnapPlusReaderBase and optionally takes a connection string.
 */
using System;
using System.Data;
using System.Data.Common;
using BasicDAL.Abstract;
 
 
namespace SnapPlus.SnapPlusV1DAL
{
    #region Layout
    public partial class SnapNutrientProduction : SnapPlusBase<SnapNutrientProduction>
    {
        #region Fields
        /// <summary>
        /// True until the Mapper finishes filling a row, so an object built with new reports
        /// unsaved changes.
        /// </summary>
        private bool m_isDirty = true;
        private string m_clientID = "";
        private string m_farmID = "";
        private int m_planYear;
        private string m_animalType = "";
        private int m_animalNumber;
        private int m_numberOfDays;
        private double m_solidCollected;
        private double m_liquidCollected;
        private double m_yearlyTons;
        private double m_yearlyGallons;
        #endregion
 
        #region Constructor(s)
        public SnapNutrientProduction()
        { }
        #endregion
 
        #region Properties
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
                // Coalescing null to "" keeps the getter, Equals and GetHashCode free of null;
                // farmID and animalType do the same.
                string temp = value ?? "";
                m_clientID = temp;
                // Set on every write, including a write of the value already held.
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
        public int planYear
        { 
            get
            {
               return m_planYear;
            }
            set
            {
                m_planYear = value;
                this.IsDirty = true;           
            }
        }
        public string animalType
        {
            get
            {
                return m_animalType;
            }
            set
            {
                string temp = value ?? "";
                m_animalType = temp;
                this.IsDirty = true;           
            }
        }
        public int animalNumber
        { 
            get
            {
               return m_animalNumber;
            }
            set
            {
                m_animalNumber = value;
                this.IsDirty = true;           
            }
        }
        public int numberOfDays
        { 
            get
            {
               return m_numberOfDays;
            }
            set
            {
                m_numberOfDays = value;
                this.IsDirty = true;           
            }
        }
        public double solidCollected
        {
            get
            {
               return m_solidCollected;
            }
            set
            {
                m_solidCollected = value;
                this.IsDirty = true;           
            }
        }
        public double liquidCollected
        {
            get
            {
               return m_liquidCollected;
            }
            set
            {
                m_liquidCollected = value;
                this.IsDirty = true;           
            }
        }
        public double yearlyTons
        {
            get
            {
               return m_yearlyTons;
            }
            set
            {
                m_yearlyTons = value;
                this.IsDirty = true;           
            }
        }
        public double yearlyGallons
        {
            get
            {
               return m_yearlyGallons;
            }
            set
            {
                m_yearlyGallons = value;
                this.IsDirty = true;           
            }
        }
        #endregion
 
        #region Methods
        /// <summary>
        /// Resets clientID, farmID or animalType to an empty string if any is null. Each reset goes
        /// through its setter and so also marks the row dirty.
        /// </summary>
        public void Validate()
        {
            if (clientID == null)
                clientID = "";
            if (farmID == null)
                farmID = "";
            if (animalType == null)
                animalType = "";
        }
        /// <summary>
        /// Requires the exact same runtime type and equal values in all ten data properties.
        /// Because IsDirty is left out, a loaded row equals an edited copy whose values were set
        /// back to the originals.
        /// </summary>
        public override bool Equals(Object obj)
        {
            // Checking the type first makes the casts below safe to perform and rejects instances
            // of derived types.
            if (obj == null || this.GetType() != obj.GetType()) return false;
            return (this.clientID == ((SnapNutrientProduction)obj).clientID &&
                    this.farmID == ((SnapNutrientProduction)obj).farmID &&
                    this.planYear == ((SnapNutrientProduction)obj).planYear &&
                    this.animalType == ((SnapNutrientProduction)obj).animalType &&
                    this.animalNumber == ((SnapNutrientProduction)obj).animalNumber &&
                    this.numberOfDays == ((SnapNutrientProduction)obj).numberOfDays &&
                    this.solidCollected == ((SnapNutrientProduction)obj).solidCollected &&
                    this.liquidCollected == ((SnapNutrientProduction)obj).liquidCollected &&
                    this.yearlyTons == ((SnapNutrientProduction)obj).yearlyTons &&
                    this.yearlyGallons == ((SnapNutrientProduction)obj).yearlyGallons);
        }
        public override int GetHashCode()
        {
            // Combines the hashes of the ten properties that Equals uses, so objects that are
            // equal share a hash. A hash taken before a property changes no longer matches the one
            // taken after it.
            return 0 ^ clientID.GetHashCode() ^ farmID.GetHashCode() ^ planYear.GetHashCode() ^ animalType.GetHashCode() ^ animalNumber.GetHashCode() ^ numberOfDays.GetHashCode() ^ solidCollected.GetHashCode() ^ liquidCollected.GetHashCode() ^ yearlyTons.GetHashCode() ^ yearlyGallons.GetHashCode();
        }
        #endregion
    }
    #endregion
 
    #region Mapper
    partial class SnapNutrientProduction
    {
        private class Mapper : MapperBase<SnapNutrientProduction>
        {
            protected override SnapNutrientProduction Map(IDataRecord record)
            {
                // Any exception from the conversions below is rethrown as it is, without being
                // wrapped.
                try
                {
                    SnapNutrientProduction item = new SnapNutrientProduction();
                    String val;
                    // A missing column or a failed read falls back to an empty string instead of
                    // aborting the row.
                    try { val = record["clientID"].ToString(); }
                    catch { val = ""; }
                    item.clientID = val;
                    try { val = record["farmID"].ToString(); }
                    catch { val = ""; }
                    item.farmID = val;
                    try { val = record["planYear"].ToString(); }
                    catch { val = 0.ToString(); }
                    // An empty value, as from a database null, is changed to "0" before parsing; a
                    // null planYear therefore loads as 0.
                    if (val == "") val = "0";
                   item.planYear = Convert.ToInt32(val);
                    try { val = record["animalType"].ToString(); }
                    catch { val = ""; }
                    item.animalType = val;
                    try { val = record["animalNumber"].ToString(); }
                    catch { val = 0.ToString(); }
                    if (val == "") val = "0";
                   // Convert.ToInt32 rejects text with a decimal part, so "12.0" in this column
                   // throws a FormatException.
                   item.animalNumber = Convert.ToInt32(val);
                    try { val = record["numberOfDays"].ToString(); }
                    catch { val = 0.ToString(); }
                    if (val == "") val = "0";
                   item.numberOfDays = Convert.ToInt32(val);
                    try { val = record["solidCollected"].ToString(); }
                    catch { val = 0.0.ToString(); }
                    if (val == "") val = "0";
                    // Double columns use the same culture-based text conversion in both
                    // directions, and a null or missing value becomes 0.0.
                    item.solidCollected = Convert.ToDouble(val);
                    try { val = record["liquidCollected"].ToString(); }
                    catch { val = 0.0.ToString(); }
                    if (val == "") val = "0";
                    item.liquidCollected = Convert.ToDouble(val);
                    try { val = record["yearlyTons"].ToString(); }
                    catch { val = 0.0.ToString(); }
                    if (val == "") val = "0";
                    item.yearlyTons = Convert.ToDouble(val);
                    try { val = record["yearlyGallons"].ToString(); }
                    catch { val = 0.0.ToString(); }
                    if (val == "") val = "0";
                    item.yearlyGallons = Convert.ToDouble(val);
                     // Runs after all the setters, which each set IsDirty to true, so the returned
                     // row reads as unchanged.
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
        /// Supplies the private Mapper to the reader base so that records are returned as
        /// SnapNutrientProduction objects.
        /// </summary>
        public class Reader : SnapPlusReaderBase<SnapNutrientProduction>
        {
            protected override MapperBase<SnapNutrientProduction> GetMapper()
            {
                return new SnapNutrientProduction.Mapper();
            }
            public Reader()
            { }
            public Reader(string connectionString)
            {
                // Copies the caller's connection string into the inherited ConnectionString
                // property.
                this.ConnectionString = connectionString;
            }
        }
    }
    #endregion
}
