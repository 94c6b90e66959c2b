/*
 * Holds one record of numeric results keyed by farm, field, crop-year ID and crop year, and moves
 * it between data rows, the shared in-memory list and saved storage. The nested Reader gives the
 * base reader a private Mapper, which builds an instance from an IDataRecord, fills in defaults
 * for absent or empty columns, and then clears IsDirty. Every property setter raises IsDirty, so a
 * mapped object is only clean once the Mapper finishes. AddToList merges an object into
 * BasicDataAccess.Data.ModelResultsR2PTradeList, using CopyTo to update a matching entry in place
 * and deleting the other matches. Equals compares every property, while GetHashCode uses only ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using SnapPlus.Abstract;
using BasicDAL.Abstract;
using DejaVu;
using SnapPlus.Utility;
using static SnapPlus.Logging.Syslog;

namespace SnapPlus.BasicDAL
{
    /// <summary>
    /// Each instance is one result row; two instances are equal only when all of their properties
    /// match.
    /// </summary>
    public class ModelResultsR2PTrade : SnapPlusBase<ModelResultsR2PTrade>
    {
        #region "Constructors"
        public ModelResultsR2PTrade() { }
        #endregion
        #region "Members"
        /// <summary>
        /// Starts true, so a newly constructed instance counts as unsaved; only the Mapper sets it
        /// back to false after loading from a row.
        /// </summary>
        private bool m_isDirty = true;

        /// <summary>
        /// Each new instance gets a fresh random ID; the Mapper and CopyTo overwrite it when they
        /// have a usable value.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        private Guid m_farmID;
        private Guid m_fieldID;
        private Guid m_cropYearID;
        private int m_cropYear;
        /// <summary>
        /// Every double result field starts at -9999, the same value the Mapper uses when a column
        /// cannot be read, so an instance that was never filled carries that value rather than 0.
        /// </summary>
        private double m_FrostFreeCN= -9999;
        private double m_FallCN= -9999;
        private double m_SpringCN= -9999;
        private double m_SummerCN= -9999;
        private double m_SoilLoss= -9999;
        private double m_SedDeliveryTotal= -9999;
        private double m_SedDeliveryClay= -9999;
        private double m_SedDeliverySilt= -9999;
        private double m_SedDeliverySand= -9999;
        private double m_SedDeliverySmallAgg= -9999;
        private double m_SedDeliveryLargeAgg= -9999;
        private double m_FallSurfaceCover= -9999;
        private double m_SpringSurfaceCover= -9999;
        private double m_SummerSurfaceCover= -9999;
        private double m_FallCanopyCover= -9999;
        private double m_SpringCanopyCover= -9999;
        private double m_SummerCanopyCover= -9999;
        private double m_SpringSurfaceResidueCover= -9999;
        /// <summary>
        /// A new instance starts with InvalidModel set to true, matching the Mapper's default for a
        /// missing or empty column.
        /// </summary>
        private bool m_InvalidModel= true;
        /// <summary>
        /// The date is kept as text with no parsing; this default is also restored by Validate when
        /// the text is empty.
        /// </summary>
        private string m_ModelUpdateDate= "1980-01-01";
        private string m_SoilSymbol= "";
        #endregion
        #region "DAL Properties"
        /// <summary>
        /// Plain flag with no side effects; every other setter in the class sets it to true.
        /// </summary>
        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }
        /// <summary>
        /// The setter formats the Guid to text and parses it back, so the stored value equals the
        /// one given, and the object is marked dirty.
        /// </summary>
        public Guid ID
        {
            get { return m_ID; }
            set
            {
                string tmp = value.ToString();
                m_ID = Guid.Parse(tmp);
                IsDirty = true;
            }
        }
        public Guid farmID
        {
            get { return m_farmID; }
            set
            {
                string tmp = value.ToString();
                m_farmID = Guid.Parse(tmp);
                IsDirty = true;
            }
        }
        public Guid fieldID
        {
            get { return m_fieldID; }
            set
            {
                string tmp = value.ToString();
                m_fieldID = Guid.Parse(tmp);
                IsDirty = true;
            }
        }
        public Guid cropYearID
        {
            get { return m_cropYearID; }
            set
            {
                string tmp = value.ToString();
                m_cropYearID = Guid.Parse(tmp);
                IsDirty = true;
            }
        }
        public int cropYear
        {
            get { return m_cropYear; }
            set { m_cropYear = value; IsDirty = true; }
        }
        public double FrostFreeCN
        {
            get { return m_FrostFreeCN; }
            set { m_FrostFreeCN = value; IsDirty = true; }
        }
        public double FallCN
        {
            get { return m_FallCN; }
            set { m_FallCN = value; IsDirty = true; }
        }
        public double SpringCN
        {
            get { return m_SpringCN; }
            set { m_SpringCN = value; IsDirty = true; }
        }
        public double SummerCN
        {
            get { return m_SummerCN; }
            set { m_SummerCN = value; IsDirty = true; }
        }
        public double SoilLoss
        {
            get { return m_SoilLoss; }
            set { m_SoilLoss = value; IsDirty = true; }
        }
        public double SedDeliveryTotal
        {
            get { return m_SedDeliveryTotal; }
            set { m_SedDeliveryTotal = value; IsDirty = true; }
        }
        public double SedDeliveryClay
        {
            get { return m_SedDeliveryClay; }
            set { m_SedDeliveryClay = value; IsDirty = true; }
        }
        public double SedDeliverySilt
        {
            get { return m_SedDeliverySilt; }
            set { m_SedDeliverySilt = value; IsDirty = true; }
        }
        public double SedDeliverySand
        {
            get { return m_SedDeliverySand; }
            set { m_SedDeliverySand = value; IsDirty = true; }
        }
        public double SedDeliverySmallAgg
        {
            get { return m_SedDeliverySmallAgg; }
            set { m_SedDeliverySmallAgg = value; IsDirty = true; }
        }
        public double SedDeliveryLargeAgg
        {
            get { return m_SedDeliveryLargeAgg; }
            set { m_SedDeliveryLargeAgg = value; IsDirty = true; }
        }
        public double FallSurfaceCover
        {
            get { return m_FallSurfaceCover; }
            set { m_FallSurfaceCover = value; IsDirty = true; }
        }
        public double SpringSurfaceCover
        {
            get { return m_SpringSurfaceCover; }
            set { m_SpringSurfaceCover = value; IsDirty = true; }
        }
        public double SummerSurfaceCover
        {
            get { return m_SummerSurfaceCover; }
            set { m_SummerSurfaceCover = value; IsDirty = true; }
        }
        public double FallCanopyCover
        {
            get { return m_FallCanopyCover; }
            set { m_FallCanopyCover = value; IsDirty = true; }
        }
        public double SpringCanopyCover
        {
            get { return m_SpringCanopyCover; }
            set { m_SpringCanopyCover = value; IsDirty = true; }
        }
        public double SummerCanopyCover
        {
            get { return m_SummerCanopyCover; }
            set { m_SummerCanopyCover = value; IsDirty = true; }
        }
        public double SpringSurfaceResidueCover
        {
            get { return m_SpringSurfaceResidueCover; }
            set { m_SpringSurfaceResidueCover = value; IsDirty = true; }
        }
        public bool InvalidModel
        {
            get { return m_InvalidModel; }
            set { m_InvalidModel = value; IsDirty = true; }
        }
        /// <summary>
        /// A null assignment is stored as an empty string, so the getter never returns null.
        /// </summary>
        public string ModelUpdateDate
        {
            get { return m_ModelUpdateDate; }
            set
            {
                string tmp = value;
                if (tmp == null) { tmp = ""; }
                m_ModelUpdateDate = tmp;
                IsDirty = true;
            }
        }

        public string SoilSymbol
        {
            get { return m_SoilSymbol; }
            set
            {
                string tmp = value;
                if (tmp == null) { tmp = ""; }
                m_SoilSymbol = tmp;
                IsDirty = true;
            }
        }


        #endregion

        /// <summary>
        /// Restores the default date when the stored text is empty, which can happen because the
        /// setter turns null into "" rather than the default; SoilSymbol is left as is unless null.
        /// </summary>
        public void Validate()
        {
            if (this.ModelUpdateDate == null) { this.ModelUpdateDate = "1980-01-01"; }
            if (this.ModelUpdateDate.Length == 0) { this.ModelUpdateDate = "1980-01-01"; }
            if (this.SoilSymbol == null) { this.SoilSymbol = ""; }
        }
        /// <summary>
        /// Merges obj into the shared list and keeps records for a field and year unique.
        /// </summary>
        public bool AddToList(ModelResultsR2PTrade obj, bool save)
        {
            List<ModelResultsR2PTrade> subset = new List<ModelResultsR2PTrade>();
            // Matches entries on ID or on fieldID and crop year, so every record for the same
            // field and year is collected.
            subset = BasicDataAccess.Data.ModelResultsR2PTradeList.FindAll(f => f.ID.Equals(obj.ID) || (f.fieldID.Equals(obj.fieldID) && f.cropYear == obj.cropYear));
            // The count is taken before any list changes and decides both the add-or-update branch
            // and the return value.
            int count = subset.Count;
            if (count == 0) 
            {
                BasicDataAccess.Data.ModelResultsR2PTradeList.Add(obj);
            }
            else
            {
                // Within the matches, looks for the entry that has both the same ID and the same
                // field as obj; a match on field and year alone does not count here.
                int ndx = subset.FindIndex(f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID));
                // An entry whose ID is Guid.Empty is never updated in place; obj is appended
                // instead, even when such an entry matched.
                if (ndx >= 0 && subset[ndx] != null && !subset[ndx].ID.Equals(Guid.Empty))
                {
                    ModelResultsR2PTrade tmp = subset[ndx];
                    // Passing the existing entry's own ID keeps its identity, so the object
                    // already in the list is changed in place and obj itself is not inserted.
                    tmp = obj.CopyTo(tmp.ID, tmp);
                }
                else { BasicDataAccess.Data.ModelResultsR2PTradeList.Add(obj); }

            }
            // When anything matched, each matched entry other than the one kept (the updated entry,
            // or else the first) is deleted and the type is saved. This save happens even when save
            // is false.
            if (count > 0)
            {
                // Example: the list holds A (id1, field F, 2020) and B (id2, field F, 2020), and
                // obj has id2, field F, 2020; subset is [A, B], FindIndex returns 1, B was updated
                // above, so A is deleted. When FindIndex returns -1, Math.Max turns it into 0 and
                // the first match is kept.
                int keep = Math.Max(0, subset.FindIndex(f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID)));
                for (int i = 0; i < count; i++) { if (i != keep) { BasicDataAccess.Data.Delete(subset[i]); } }
                BasicDataAccess.Data.Save(typeof(ModelResultsR2PTrade));
            }

            // With save true and at least one match, the type is saved twice: once above and once
            // here.
            if (save) { BasicDataAccess.Data.Save(typeof(ModelResultsR2PTrade)); }

            // True only when nothing matched and obj was appended as a new entry; false whenever
            // an existing entry was found.
            return count == 0;
        }
        /// <summary>
        /// Copies every property from this instance onto obj, creating a new instance when obj is
        /// null, and returns the target. The ID is copied first and then replaced by objID unless
        /// objID is Guid.Empty, so CopyTo(Guid.Empty, null) yields a new object with this
        /// instance's ID. Each assignment goes through a setter, so the target ends up dirty.
        /// </summary>
        public ModelResultsR2PTrade CopyTo(Guid objID, ModelResultsR2PTrade obj)
        {
            if (obj == null)
            { obj = new ModelResultsR2PTrade(); }

            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.fieldID = this.fieldID;
            obj.cropYearID = this.cropYearID;
            obj.cropYear = this.cropYear;
            obj.FrostFreeCN = this.FrostFreeCN;
            obj.FallCN = this.FallCN;
            obj.SpringCN = this.SpringCN;
            obj.SummerCN = this.SummerCN;
            obj.SoilLoss = this.SoilLoss;
            obj.SedDeliveryTotal = this.SedDeliveryTotal;
            obj.SedDeliveryClay = this.SedDeliveryClay;
            obj.SedDeliverySilt = this.SedDeliverySilt;
            obj.SedDeliverySand = this.SedDeliverySand;
            obj.SedDeliverySmallAgg = this.SedDeliverySmallAgg;
            obj.SedDeliveryLargeAgg = this.SedDeliveryLargeAgg;
            obj.FallSurfaceCover = this.FallSurfaceCover;
            obj.SpringSurfaceCover = this.SpringSurfaceCover;
            obj.SummerSurfaceCover = this.SummerSurfaceCover;
            obj.FallCanopyCover = this.FallCanopyCover;
            obj.SpringCanopyCover = this.SpringCanopyCover;
            obj.SummerCanopyCover = this.SummerCanopyCover;
            obj.SpringSurfaceResidueCover = this.SpringSurfaceResidueCover;
            obj.InvalidModel = this.InvalidModel;
            obj.ModelUpdateDate = this.ModelUpdateDate;
            obj.SoilSymbol = this.SoilSymbol;
            // Applied last so that a non-empty objID wins over the ID copied from this instance.
            if (!objID.Equals(Guid.Empty)) { obj.ID = objID; }
            return obj;
        }
        /// <summary>
        /// Doubles are compared with ==, so values must match exactly; strings are compared by
        /// content.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType()) { return false; }
            return ID == ((ModelResultsR2PTrade)obj).ID
                && farmID == ((ModelResultsR2PTrade)obj).farmID
                && fieldID == ((ModelResultsR2PTrade)obj).fieldID
                && cropYearID == ((ModelResultsR2PTrade)obj).cropYearID
                && cropYear == ((ModelResultsR2PTrade)obj).cropYear
                && FrostFreeCN == ((ModelResultsR2PTrade)obj).FrostFreeCN
                && FallCN == ((ModelResultsR2PTrade)obj).FallCN
                && SpringCN == ((ModelResultsR2PTrade)obj).SpringCN
                && SummerCN == ((ModelResultsR2PTrade)obj).SummerCN
                && SoilLoss == ((ModelResultsR2PTrade)obj).SoilLoss
                && SedDeliveryTotal == ((ModelResultsR2PTrade)obj).SedDeliveryTotal
                && SedDeliveryClay == ((ModelResultsR2PTrade)obj).SedDeliveryClay
                && SedDeliverySilt == ((ModelResultsR2PTrade)obj).SedDeliverySilt
                && SedDeliverySand == ((ModelResultsR2PTrade)obj).SedDeliverySand
                && SedDeliverySmallAgg == ((ModelResultsR2PTrade)obj).SedDeliverySmallAgg
                && SedDeliveryLargeAgg == ((ModelResultsR2PTrade)obj).SedDeliveryLargeAgg
                && FallSurfaceCover == ((ModelResultsR2PTrade)obj).FallSurfaceCover
                && SpringSurfaceCover == ((ModelResultsR2PTrade)obj).SpringSurfaceCover
                && SummerSurfaceCover == ((ModelResultsR2PTrade)obj).SummerSurfaceCover
                && FallCanopyCover == ((ModelResultsR2PTrade)obj).FallCanopyCover
                && SpringCanopyCover == ((ModelResultsR2PTrade)obj).SpringCanopyCover
                && SummerCanopyCover == ((ModelResultsR2PTrade)obj).SummerCanopyCover
                && SpringSurfaceResidueCover == ((ModelResultsR2PTrade)obj).SpringSurfaceResidueCover
                && InvalidModel == ((ModelResultsR2PTrade)obj).InvalidModel
                && ModelUpdateDate == ((ModelResultsR2PTrade)obj).ModelUpdateDate
                && SoilSymbol == ((ModelResultsR2PTrade)obj).SoilSymbol;
        }
        /// <summary>
        /// Uses only ID, which stays consistent with Equals because equal instances must already
        /// share an ID.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        /// <summary>
        /// Converts one IDataRecord into an instance, reading each column by name; any column that
        /// throws on read falls back to a default instead of failing the whole row.
        /// </summary>
        private class Mapper : MapperBase<ModelResultsR2PTrade>
        {
            protected override ModelResultsR2PTrade Map(IDataRecord record)
            {
                try
                {
                    ModelResultsR2PTrade obj = new ModelResultsR2PTrade();
                    string tmpValue = null;
                    // If the ID column cannot be read, a fresh random Guid is used as the text to
                    // parse.
                    try { tmpValue = record["ID"].ToString(); }
                    catch { tmpValue = Guid.NewGuid().ToString(); }
                    // A database null turns into an empty string through ToString, which is
                    // shorter than 36 characters and so becomes Guid.Empty; e.g. an ID column
                    // holding NULL yields an object whose ID is Guid.Empty.
                    if (tmpValue.Length < 36) { tmpValue = Guid.Empty.ToString(); }
                    Guid parseValue;
                    // If the text is 36 or more characters but not a valid Guid, TryParse fails
                    // and the object keeps the random ID from its field initializer.
                    if (Guid.TryParse(tmpValue, out parseValue)) { obj.ID = parseValue; }
                    // The other Guid columns follow the same rule as ID, except that an unreadable
                    // column gives Guid.Empty instead of a new Guid.
                    try { tmpValue = record["farmID"].ToString(); }
                    catch { tmpValue = Guid.Empty.ToString(); }
                    if (tmpValue.Length < 36) { tmpValue = Guid.Empty.ToString(); }
                    if (Guid.TryParse(tmpValue, out parseValue)) { obj.farmID = parseValue; }
                    try { tmpValue = record["fieldID"].ToString(); }
                    catch { tmpValue = Guid.Empty.ToString(); }
                    if (tmpValue.Length < 36) { tmpValue = Guid.Empty.ToString(); }
                    if (Guid.TryParse(tmpValue, out parseValue)) { obj.fieldID = parseValue; }
                    try { tmpValue = record["cropYearID"].ToString(); }
                    catch { tmpValue = Guid.Empty.ToString(); }
                    if (tmpValue.Length < 36) { tmpValue = Guid.Empty.ToString(); }
                    if (Guid.TryParse(tmpValue, out parseValue)) { obj.cropYearID = parseValue; }
                    // A missing or empty crop year becomes 0; non-numeric text makes
                    // Convert.ToInt32 throw, which leaves this method.
                    try { tmpValue = record["cropYear"].ToString(); }
                    catch { tmpValue = "0"; }
                    if (tmpValue == "") { tmpValue = "0"; }
                    obj.cropYear = Convert.ToInt32(tmpValue);
                    // The numeric columns treat two cases differently: an unreadable column gives
                    // -9999, while an empty value, including a database null, gives 0. For
                    // example, FrostFreeCN NULL maps to 0, but a result set without that column
                    // maps to -9999.
                    try { tmpValue = record["FrostFreeCN"].ToString(); }
                    catch { tmpValue = "-9999"; }
                    if (tmpValue == "") { tmpValue = "0"; }
                    obj.FrostFreeCN = Convert.ToDouble(tmpValue);
                    try { tmpValue = record["FallCN"].ToString(); }
                    catch { tmpValue = "-9999"; }
                    if (tmpValue == "") { tmpValue = "0"; }
                    obj.FallCN = Convert.ToDouble(tmpValue);
                    try { tmpValue = record["SpringCN"].ToString(); }
                    catch { tmpValue = "-9999"; }
                    if (tmpValue == "") { tmpValue = "0"; }
                    obj.SpringCN = Convert.ToDouble(tmpValue);
                    try { tmpValue = record["SummerCN"].ToString(); }
                    catch { tmpValue = "-9999"; }
                    if (tmpValue == "") { tmpValue = "0"; }
                    obj.SummerCN = Convert.ToDouble(tmpValue);
                    try { tmpValue = record["SoilLoss"].ToString(); }
                    catch { tmpValue = "-9999"; }
                    if (tmpValue == "") { tmpValue = "0"; }
                    obj.SoilLoss = Convert.ToDouble(tmpValue);
                    try { tmpValue = record["SedDeliveryTotal"].ToString(); }
                    catch { tmpValue = "-9999"; }
                    if (tmpValue == "") { tmpValue = "0"; }
                    obj.SedDeliveryTotal = Convert.ToDouble(tmpValue);
                    try { tmpValue = record["SedDeliveryClay"].ToString(); }
                    catch { tmpValue = "-9999"; }
                    if (tmpValue == "") { tmpValue = "0"; }
                    obj.SedDeliveryClay = Convert.ToDouble(tmpValue);
                    try { tmpValue = record["SedDeliverySilt"].ToString(); }
                    catch { tmpValue = "-9999"; }
                    if (tmpValue == "") { tmpValue = "0"; }
                    obj.SedDeliverySilt = Convert.ToDouble(tmpValue);
                    try { tmpValue = record["SedDeliverySand"].ToString(); }
                    catch { tmpValue = "-9999"; }
                    if (tmpValue == "") { tmpValue = "0"; }
                    obj.SedDeliverySand = Convert.ToDouble(tmpValue);
                    try { tmpValue = record["SedDeliverySmallAgg"].ToString(); }
                    catch { tmpValue = "-9999"; }
                    if (tmpValue == "") { tmpValue = "0"; }
                    obj.SedDeliverySmallAgg = Convert.ToDouble(tmpValue);
                    try { tmpValue = record["SedDeliveryLargeAgg"].ToString(); }
                    catch { tmpValue = "-9999"; }
                    if (tmpValue == "") { tmpValue = "0"; }
                    obj.SedDeliveryLargeAgg = Convert.ToDouble(tmpValue);
                    try { tmpValue = record["FallSurfaceCover"].ToString(); }
                    catch { tmpValue = "-9999"; }
                    if (tmpValue == "") { tmpValue = "0"; }
                    obj.FallSurfaceCover = Convert.ToDouble(tmpValue);
                    try { tmpValue = record["SpringSurfaceCover"].ToString(); }
                    catch { tmpValue = "-9999"; }
                    if (tmpValue == "") { tmpValue = "0"; }
                    obj.SpringSurfaceCover = Convert.ToDouble(tmpValue);
                    try { tmpValue = record["SummerSurfaceCover"].ToString(); }
                    catch { tmpValue = "-9999"; }
                    if (tmpValue == "") { tmpValue = "0"; }
                    obj.SummerSurfaceCover = Convert.ToDouble(tmpValue);
                    try { tmpValue = record["FallCanopyCover"].ToString(); }
                    catch { tmpValue = "-9999"; }
                    if (tmpValue == "") { tmpValue = "0"; }
                    obj.FallCanopyCover = Convert.ToDouble(tmpValue);
                    try { tmpValue = record["SpringCanopyCover"].ToString(); }
                    catch { tmpValue = "-9999"; }
                    if (tmpValue == "") { tmpValue = "0"; }
                    obj.SpringCanopyCover = Convert.ToDouble(tmpValue);
                    try { tmpValue = record["SummerCanopyCover"].ToString(); }
                    catch { tmpValue = "-9999"; }
                    if (tmpValue == "") { tmpValue = "0"; }
                    obj.SummerCanopyCover = Convert.ToDouble(tmpValue);
                    try { tmpValue = record["SpringSurfaceResidueCover"].ToString(); }
                    catch { tmpValue = "-9999"; }
                    if (tmpValue == "") { tmpValue = "0"; }
                    obj.SpringSurfaceResidueCover = Convert.ToDouble(tmpValue);
                    // Convert.ToBoolean accepts only the texts true and false in any letter case;
                    // missing or empty values default to true, and other text throws.
                    try { tmpValue = record["InvalidModel"].ToString(); }
                    catch { tmpValue = "true"; }
                    if (tmpValue == "") { tmpValue = "true"; }
                    obj.InvalidModel = Convert.ToBoolean(tmpValue);
                    // An empty date is stored as is here; only Validate replaces it with the
                    // default.
                    try { tmpValue = record["ModelUpdateDate"].ToString(); }
                    catch { tmpValue = "1980-01-01"; }
                    obj.ModelUpdateDate = tmpValue;
                    try { tmpValue = record["SoilSymbol"].ToString(); }
                    catch { tmpValue = ""; }
                    obj.SoilSymbol = tmpValue;

                    // Cleared last because each setter call above marked the object dirty; a
                    // freshly loaded row must look unchanged.
                    obj.IsDirty = false;
                    return obj;
                }
                catch { throw; }


            }
        }
        /// <summary>
        /// Public reader for this type; it supplies the private Mapper to its base through
        /// GetMapper.
        /// </summary>
        public class Reader : SnapPlusReaderBase<ModelResultsR2PTrade>
        {
            protected override MapperBase<ModelResultsR2PTrade> GetMapper()
            {
                return new Mapper();
            }
            public Reader() { }
            /// <summary>
            /// Sets the base's ConnectionString; the parameterless constructor leaves it as the
            /// base sets it.
            /// </summary>
            public Reader(string connectionString) { this.ConnectionString = connectionString; }
        }
    }
}
