#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.Utility;

using System.Data;
using System.Data.SQLite;

#endregion

namespace SnapPlus.BasicDAL
{
    /// <summary>
    /// Concrete entity class for Table: ModelResultsR2
    /// <b>Note: This is a generated file. As such you should not modify it!</b>
    /// </summary>
    public class ModelResultsR2 : SnapPlusBase<ModelResultsR2>
    {
        #region Private Data Members

        /// <summary>
        /// New instances start dirty because their values do not yet exist in the store. The Mapper
        /// clears this flag after a load.
        /// </summary>
        private bool m_isDirty = true;
        private Guid m_ID = Guid.NewGuid();
        private Guid m_farmID;
        private Guid m_fieldID;
        private Guid m_cropYearID;
        private int m_cropYear;
        /// <summary>
        /// -9999 marks a numeric result the model has not produced. The Mapper treats an empty
        /// column as 0, not as this marker, so the two mean different things.
        /// </summary>
        private Double m_FrostFreeCN = -9999;
        private Double m_FallCN = -9999;
        private Double m_SpringCN = -9999;
        private Double m_SummerCN = -9999;
        private Double m_SoilLoss = -9999;
        private Double m_SedDeliveryTotal = -9999;
        private Double m_SedDeliveryClay = -9999;
        private Double m_SedDeliverySilt = -9999;
        private Double m_SedDeliverySand = -9999;
        private Double m_SedDeliverySmallAgg = -9999;
        private Double m_SedDeliveryLargeAgg = -9999;
        private Double m_FallSurfaceCover = -9999;
        private Double m_SpringSurfaceCover = -9999;
        private Double m_SummerSurfaceCover = -9999;
        private Double m_FallCanopyCover = -9999;
        private Double m_SpringCanopyCover = -9999;
        private Double m_SummerCanopyCover = -9999;
        private Double m_SpringSurfaceResidueCover = -9999;
        /// <summary>
        /// Results are treated as invalid until a model run or a stored record sets this flag to
        /// false.
        /// </summary>
        private Boolean m_InvalidModel = true;
        /// <summary>
        /// This fixed date is the fallback used by the constructor, by Validate and by the Mapper
        /// when the column cannot be read.
        /// </summary>
        private String m_ModelUpdateDate = "1980-01-01";
        private String m_SoilSymbol = "";

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs an instance of the <see cref="ModelResultsR2"/> class.
        /// </summary>
        public ModelResultsR2()
            : base() { }

        #endregion

        #region Public Non-Generated Methods

        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        #endregion

        #region Public Generated Methods

        #region ID (primary key)

        /// <summary>
        /// This is Generated.
        /// </summary>
        public Guid ID
        {
            get { return m_ID; }
            set {
				// The round trip through a string gives a Guid equal to the value passed in. Every
				// setter marks the record dirty, even when the value has not changed.
				string a = value.ToString();
				m_ID = Guid.Parse(a);
                IsDirty = true;
            }
        }

        #endregion

        #region farmID

        /// <summary>
        /// This is Generated.
        /// </summary>
        public Guid farmID
        {
            get { return m_farmID; }
            set {
				string a = value.ToString();
				m_farmID = Guid.Parse(a);
                IsDirty = true;
            }
        }

        #endregion

        #region fieldID

        /// <summary>
        /// This is Generated.
        /// </summary>
        public Guid fieldID
        {
            get { return m_fieldID; }
            set {
				string a = value.ToString();
				m_fieldID = Guid.Parse(a);
                IsDirty = true;
            }
        }

        #endregion

        #region cropYearID

        /// <summary>
        /// This is Generated.
        /// </summary>
        public Guid cropYearID
        {
            get { return m_cropYearID; }
            set {
				string a = value.ToString();
				m_cropYearID = Guid.Parse(a);
                IsDirty = true;
            }
        }

        #endregion

        #region cropYear

        /// <summary>
        /// This is Generated.
        /// </summary>
        public int cropYear
        {
            get { return m_cropYear; }
            set {
                m_cropYear = value;
                IsDirty = true;
            }
        }

        #endregion

        #region FrostFreeCN

        /// <summary>
        /// This is Generated.
        /// </summary>
        public Double FrostFreeCN
        {
            get { return m_FrostFreeCN; }
            set {
                m_FrostFreeCN = value;
                IsDirty = true;
            }
        }

        #endregion

        #region FallCN

        /// <summary>
        /// This is Generated.
        /// </summary>
        public Double FallCN
        {
            get { return m_FallCN; }
            set {
                m_FallCN = value;
                IsDirty = true;
            }
        }

        #endregion

        #region SpringCN

        /// <summary>
        /// This is Generated.
        /// </summary>
        public Double SpringCN
        {
            get { return m_SpringCN; }
            set {
                m_SpringCN = value;
                IsDirty = true;
            }
        }

        #endregion

        #region SummerCN

        /// <summary>
        /// This is Generated.
        /// </summary>
        public Double SummerCN
        {
            get { return m_SummerCN; }
            set {
                m_SummerCN = value;
                IsDirty = true;
            }
        }

        #endregion

        #region SoilLoss

        /// <summary>
        /// This is Generated.
        /// </summary>
        public Double SoilLoss
        {
            get { return m_SoilLoss; }
            set {
                m_SoilLoss = value;
                IsDirty = true;
            }
        }

        #endregion

        #region SedDeliveryTotal

        /// <summary>
        /// This is Generated.
        /// </summary>
        public Double SedDeliveryTotal
        {
            get { return m_SedDeliveryTotal; }
            set {
                m_SedDeliveryTotal = value;
                IsDirty = true;
            }
        }

        #endregion

        #region SedDeliveryClay

        /// <summary>
        /// This is Generated.
        /// </summary>
        public Double SedDeliveryClay
        {
            get { return m_SedDeliveryClay; }
            set {
                m_SedDeliveryClay = value;
                IsDirty = true;
            }
        }

        #endregion

        #region SedDeliverySilt

        /// <summary>
        /// This is Generated.
        /// </summary>
        public Double SedDeliverySilt
        {
            get { return m_SedDeliverySilt; }
            set {
                m_SedDeliverySilt = value;
                IsDirty = true;
            }
        }

        #endregion

        #region SedDeliverySand

        /// <summary>
        /// This is Generated.
        /// </summary>
        public Double SedDeliverySand
        {
            get { return m_SedDeliverySand; }
            set {
                m_SedDeliverySand = value;
                IsDirty = true;
            }
        }

        #endregion

        #region SedDeliverySmallAgg

        /// <summary>
        /// This is Generated.
        /// </summary>
        public Double SedDeliverySmallAgg
        {
            get { return m_SedDeliverySmallAgg; }
            set {
                m_SedDeliverySmallAgg = value;
                IsDirty = true;
            }
        }

        #endregion

        #region SedDeliveryLargeAgg

        /// <summary>
        /// This is Generated.
        /// </summary>
        public Double SedDeliveryLargeAgg
        {
            get { return m_SedDeliveryLargeAgg; }
            set {
                m_SedDeliveryLargeAgg = value;
                IsDirty = true;
            }
        }

        #endregion

        #region FallSurfaceCover

        /// <summary>
        /// This is Generated.
        /// </summary>
        public Double FallSurfaceCover
        {
            get { return m_FallSurfaceCover; }
            set {
                m_FallSurfaceCover = value;
                IsDirty = true;
            }
        }

        #endregion

        #region SpringSurfaceCover

        /// <summary>
        /// This is Generated.
        /// </summary>
        public Double SpringSurfaceCover
        {
            get { return m_SpringSurfaceCover; }
            set {
                m_SpringSurfaceCover = value;
                IsDirty = true;
            }
        }

        #endregion

        #region SummerSurfaceCover

        /// <summary>
        /// This is Generated.
        /// </summary>
        public Double SummerSurfaceCover
        {
            get { return m_SummerSurfaceCover; }
            set {
                m_SummerSurfaceCover = value;
                IsDirty = true;
            }
        }

        #endregion

        #region FallCanopyCover

        /// <summary>
        /// This is Generated.
        /// </summary>
        public Double FallCanopyCover
        {
            get { return m_FallCanopyCover; }
            set {
                m_FallCanopyCover = value;
                IsDirty = true;
            }
        }

        #endregion

        #region SpringCanopyCover

        /// <summary>
        /// This is Generated.
        /// </summary>
        public Double SpringCanopyCover
        {
            get { return m_SpringCanopyCover; }
            set {
                m_SpringCanopyCover = value;
                IsDirty = true;
            }
        }

        #endregion

        #region SummerCanopyCover

        /// <summary>
        /// This is Generated.
        /// </summary>
        public Double SummerCanopyCover
        {
            get { return m_SummerCanopyCover; }
            set {
                m_SummerCanopyCover = value;
                IsDirty = true;
            }
        }

        #endregion

        #region SpringSurfaceResidueCover

        /// <summary>
        /// This is Generated.
        /// </summary>
        public Double SpringSurfaceResidueCover
        {
            get { return m_SpringSurfaceResidueCover; }
            set {
                m_SpringSurfaceResidueCover = value;
                IsDirty = true;
            }
        }

        #endregion

        #region InvalidModel

        /// <summary>
        /// This is Generated.
        /// </summary>
        public Boolean InvalidModel
        {
            get { return m_InvalidModel; }
            set {
                m_InvalidModel = value;
                IsDirty = true;
            }
        }

        #endregion

        #region ModelUpdateDate

        /// <summary>
        /// This is Generated.
        /// </summary>
        public String ModelUpdateDate
        {
            get { return m_ModelUpdateDate; }
            set {
				// Null is stored as an empty string, so this getter never returns null.
				string a = value ?? "";				
				m_ModelUpdateDate = a;
                IsDirty = true;
            }
        }

        #endregion

        #region SoilSymbol

        /// <summary>
        /// This is Generated.
        /// </summary>
        public String SoilSymbol
        {
            get { return m_SoilSymbol; }
            set {
				string a = value ?? "";				
				m_SoilSymbol = a;
                IsDirty = true;
            }
        }

        #endregion

        public void Validate()
        {
            // This null check cannot succeed because the setter already turns null into an empty
            // string. The empty-length check that follows is the one that restores the default
            // date.
            if (ModelUpdateDate == null) ModelUpdateDate = "1980-01-01";
            if (ModelUpdateDate.Length == 0) ModelUpdateDate = "1980-01-01";
            // As with ModelUpdateDate, the setter already blocks null, so this line has no effect.
            if (SoilSymbol == null) SoilSymbol = "";
        }

        public bool AddToList(ModelResultsR2 obj, bool save)
        {
            // Matches any entry that shares this ID or this fieldID and cropYear, so the list can
            // hold at most one result per field and crop year. Records that match on either key
            // are gathered together here and then folded down to one.
            List<ModelResultsR2> objList = BasicDataAccess.Data.ModelResultsR2List.FindAll(x => x.ID.Equals(obj.ID) || (x.fieldID.Equals(obj.fieldID) && x.cropYear == obj.cropYear));
            int objListLength = objList.Count;
            int keepIndex = -1;
            if (objListLength == 0)
                BasicDataAccess.Data.ModelResultsR2List.Add(obj);
            else
            {
                // Only an entry that matches on both ID and fieldID is updated in place. If no
                // such entry exists, obj is added, and the entries that match on one key alone are
                // treated as extras.
                int objIndex = objList.FindIndex(x => x.ID.Equals(obj.ID) && x.fieldID.Equals(obj.fieldID));
                // An entry whose ID is Guid.Empty counts as no match, so obj is appended instead
                // of being copied over that entry.
                if (objIndex < 0 || objList[objIndex] == null || objList[objIndex].ID.Equals(Guid.Empty))
                    BasicDataAccess.Data.ModelResultsR2List.Add(obj);
                else
                {
                    ModelResultsR2 holdobj = objList[objIndex];
                    keepIndex = objIndex;
                    // Passing holdobj.ID keeps the ID of the existing entry. CopyTo puts the
                    // source ID in first and then overwrites it with this argument. Copying over
                    // holdobj keeps the existing reference in the list current for any holders of
                    // it.
                    _ = obj.CopyTo(holdobj.ID, holdobj);
                }
            }

            // The cleanup uses the count taken before the add, so a newly appended obj is never
            // deleted here.
            if (objListLength > 0)
            {
                // Every match is deleted except the entry that obj was just copied into. When obj
                // was appended instead, all of the earlier matches are deleted, so one result per
                // field and crop year remains.
                for (int i = 0; i < objListLength; i++)
                {
                    if (i != keepIndex)
                        BasicDataAccess.Data.Delete(objList[i]);
                }
                // Whenever there were matches, the save here happens even if save is false.
                BasicDataAccess.Data.Save(typeof(ModelResultsR2));
            }

            // When there were matches and save is true, the type is saved twice in a row.
            if (save)
                BasicDataAccess.Data.Save(typeof(ModelResultsR2));

            // Returns true only when no entry shared the ID or the fieldID and cropYear, that is,
            // when a brand-new entry was added. An update, or an add caused by an imperfect match,
            // returns false.
            return objListLength == 0;
        }

        /// <summary>
        /// This method copies the current instance data over into the obj instance.
        /// </summary>
        /// <param name="objID">The record to retrieve for copying over the data.<remarks>Note: you could have passed in obj.ID to perform the copy however this pattern was used to make it easier with code generation. It provides more flexibility. Perhaps you don't want to perform the copy overtop the ID record in the obj? You want to perform the copy over another ID?</remarks></param>
        /// <param name="obj">The object to place the newly copied values from the current instance.</param>
        /// <returns>The reconstituted instance.</returns>
        /// <remarks>
        /// The object you pass in will have its data overwritten with the copied data. Furthermore no save was performed through this method so you are still required to save the returned instance if you wish to only manipulate the returned instance or the passed in obj.
        /// </remarks>
        public ModelResultsR2 CopyTo(Guid objID, ModelResultsR2 obj)
        {
            // With a null target, a fresh instance is created and returned, so callers must use
            // the return value.
            if (obj == null) obj = new ModelResultsR2();
            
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
            // Guid.Empty means "keep the source ID". Any other value replaces the ID that was just
            // copied in.
            if (!objID.Equals(Guid.Empty)) obj.ID = objID;
            return obj;
        }

        #endregion Public Generated Methods

        /// <summary>
        /// This is Generated.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Types must match exactly, so an instance of a subclass never equals an instance of
            // this base type.
            if (obj == null || this.GetType() != obj.GetType())
                return false;
            // Doubles are compared with ==, so a NaN in any field makes a record unequal to
            // itself.
            return this.ID == ((ModelResultsR2)obj).ID
				&& this.farmID == ((ModelResultsR2)obj).farmID
				&& this.fieldID == ((ModelResultsR2)obj).fieldID
				&& this.cropYearID == ((ModelResultsR2)obj).cropYearID
				&& this.cropYear == ((ModelResultsR2)obj).cropYear
				&& this.FrostFreeCN == ((ModelResultsR2)obj).FrostFreeCN
				&& this.FallCN == ((ModelResultsR2)obj).FallCN
				&& this.SpringCN == ((ModelResultsR2)obj).SpringCN
				&& this.SummerCN == ((ModelResultsR2)obj).SummerCN
				&& this.SoilLoss == ((ModelResultsR2)obj).SoilLoss
				&& this.SedDeliveryTotal == ((ModelResultsR2)obj).SedDeliveryTotal
				&& this.SedDeliveryClay == ((ModelResultsR2)obj).SedDeliveryClay
				&& this.SedDeliverySilt == ((ModelResultsR2)obj).SedDeliverySilt
				&& this.SedDeliverySand == ((ModelResultsR2)obj).SedDeliverySand
				&& this.SedDeliverySmallAgg == ((ModelResultsR2)obj).SedDeliverySmallAgg
				&& this.SedDeliveryLargeAgg == ((ModelResultsR2)obj).SedDeliveryLargeAgg
				&& this.FallSurfaceCover == ((ModelResultsR2)obj).FallSurfaceCover
				&& this.SpringSurfaceCover == ((ModelResultsR2)obj).SpringSurfaceCover
				&& this.SummerSurfaceCover == ((ModelResultsR2)obj).SummerSurfaceCover
				&& this.FallCanopyCover == ((ModelResultsR2)obj).FallCanopyCover
				&& this.SpringCanopyCover == ((ModelResultsR2)obj).SpringCanopyCover
				&& this.SummerCanopyCover == ((ModelResultsR2)obj).SummerCanopyCover
				&& this.SpringSurfaceResidueCover == ((ModelResultsR2)obj).SpringSurfaceResidueCover
				&& this.InvalidModel == ((ModelResultsR2)obj).InvalidModel
				&& this.ModelUpdateDate == ((ModelResultsR2)obj).ModelUpdateDate
				&& this.SoilSymbol == ((ModelResultsR2)obj).SoilSymbol
				;
        }

        /// <summary>
        /// This is Generated.
        /// </summary>
        public override int GetHashCode()
        {
            // Only ID goes into the hash, which keeps it consistent with Equals because equal
            // records always share an ID. Records with the same ID but different data share a hash
            // bucket.
            return this.ID.GetHashCode();
        }

        /// <summary>
        /// This is Generated. Provides a specific IDataRecord mapper for the ModelResultsR2 class.
        /// </summary>
        private class Mapper : global::BasicDAL.Abstract.MapperBase<ModelResultsR2>
        {
            /// <summary>
            /// This is Generated.
            /// </summary>
            protected override ModelResultsR2 Map(IDataRecord record)
            {
                try
                {
                    ModelResultsR2 retval = new ModelResultsR2();
                    String _;
                    Guid _g;
                    // A column that is missing or unreadable gets a fresh random ID, while a short
                    // or empty value falls back to Guid.Empty. Reading the same bad row twice
                    // therefore gives different IDs.
                    try { _ = record["ID"].ToString(); } catch { _ = Guid.NewGuid().ToString(); }
                    // Any string shorter than the 36-character hyphenated form, including the text
                    // of a DBNull, is replaced with Guid.Empty before it is parsed.
                    if (_.Length < Guid.Empty.ToString().Length) _ = Guid.Empty.ToString();
                    // If parsing fails, the constructor's random ID stays in place.
                    if (Guid.TryParse(_, out _g)) retval.ID = _g;
                    try { _ = record["farmID"].ToString(); } catch { _ = Guid.Empty.ToString(); }
                    if (_.Length < Guid.Empty.ToString().Length) _ = Guid.Empty.ToString();
                    if (Guid.TryParse(_, out _g)) retval.farmID = _g;
                    try { _ = record["fieldID"].ToString(); } catch { _ = Guid.Empty.ToString(); }
                    if (_.Length < Guid.Empty.ToString().Length) _ = Guid.Empty.ToString();
                    if (Guid.TryParse(_, out _g)) retval.fieldID = _g;
                    try { _ = record["cropYearID"].ToString(); } catch { _ = Guid.Empty.ToString(); }
                    if (_.Length < Guid.Empty.ToString().Length) _ = Guid.Empty.ToString();
                    if (Guid.TryParse(_, out _g)) retval.cropYearID = _g;
                    // When the column exists but is empty, Convert.ToInt32 throws, and the whole
                    // Map call fails.
                    try { _ = record["cropYear"].ToString(); } catch { _ = "0"; }
                    retval.cropYear = Convert.ToInt32(_);
                    // A missing column gives -9999, the "not computed" marker. An empty value,
                    // such as a DBNull, is read as 0 instead.
                    try { _ = record["FrostFreeCN"].ToString(); } catch { _ = "-9999"; }
                    if (_ == "") _ = "0";
                    retval.FrostFreeCN = Convert.ToDouble(_);
                    try { _ = record["FallCN"].ToString(); } catch { _ = "-9999"; }
                    if (_ == "") _ = "0";
                    retval.FallCN = Convert.ToDouble(_);
                    try { _ = record["SpringCN"].ToString(); } catch { _ = "-9999"; }
                    if (_ == "") _ = "0";
                    retval.SpringCN = Convert.ToDouble(_);
                    try { _ = record["SummerCN"].ToString(); } catch { _ = "-9999"; }
                    if (_ == "") _ = "0";
                    retval.SummerCN = Convert.ToDouble(_);
                    try { _ = record["SoilLoss"].ToString(); } catch { _ = "-9999"; }
                    if (_ == "") _ = "0";
                    retval.SoilLoss = Convert.ToDouble(_);
                    try { _ = record["SedDeliveryTotal"].ToString(); } catch { _ = "-9999"; }
                    if (_ == "") _ = "0";
                    retval.SedDeliveryTotal = Convert.ToDouble(_);
                    try { _ = record["SedDeliveryClay"].ToString(); } catch { _ = "-9999"; }
                    if (_ == "") _ = "0";
                    retval.SedDeliveryClay = Convert.ToDouble(_);
                    try { _ = record["SedDeliverySilt"].ToString(); } catch { _ = "-9999"; }
                    if (_ == "") _ = "0";
                    retval.SedDeliverySilt = Convert.ToDouble(_);
                    try { _ = record["SedDeliverySand"].ToString(); } catch { _ = "-9999"; }
                    if (_ == "") _ = "0";
                    retval.SedDeliverySand = Convert.ToDouble(_);
                    try { _ = record["SedDeliverySmallAgg"].ToString(); } catch { _ = "-9999"; }
                    if (_ == "") _ = "0";
                    retval.SedDeliverySmallAgg = Convert.ToDouble(_);
                    try { _ = record["SedDeliveryLargeAgg"].ToString(); } catch { _ = "-9999"; }
                    if (_ == "") _ = "0";
                    retval.SedDeliveryLargeAgg = Convert.ToDouble(_);
                    try { _ = record["FallSurfaceCover"].ToString(); } catch { _ = "-9999"; }
                    if (_ == "") _ = "0";
                    retval.FallSurfaceCover = Convert.ToDouble(_);
                    try { _ = record["SpringSurfaceCover"].ToString(); } catch { _ = "-9999"; }
                    if (_ == "") _ = "0";
                    retval.SpringSurfaceCover = Convert.ToDouble(_);
                    try { _ = record["SummerSurfaceCover"].ToString(); } catch { _ = "-9999"; }
                    if (_ == "") _ = "0";
                    retval.SummerSurfaceCover = Convert.ToDouble(_);
                    try { _ = record["FallCanopyCover"].ToString(); } catch { _ = "-9999"; }
                    if (_ == "") _ = "0";
                    retval.FallCanopyCover = Convert.ToDouble(_);
                    try { _ = record["SpringCanopyCover"].ToString(); } catch { _ = "-9999"; }
                    if (_ == "") _ = "0";
                    retval.SpringCanopyCover = Convert.ToDouble(_);
                    try { _ = record["SummerCanopyCover"].ToString(); } catch { _ = "-9999"; }
                    if (_ == "") _ = "0";
                    retval.SummerCanopyCover = Convert.ToDouble(_);
                    try { _ = record["SpringSurfaceResidueCover"].ToString(); } catch { _ = "-9999"; }
                    if (_ == "") _ = "0";
                    retval.SpringSurfaceResidueCover = Convert.ToDouble(_);
                    // A missing column, or an empty value from NULL, defaults to invalid.
                    try { _ = record["InvalidModel"].ToString(); } catch { _ = "true"; }
                    if (_ == "") _ = "true";
                    retval.InvalidModel = Convert.ToBoolean(_);
                    try { _ = record["ModelUpdateDate"].ToString(); } catch { _ = "1980-01-01"; }
                    retval.ModelUpdateDate = _;
                    try { _ = record["SoilSymbol"].ToString(); } catch { _ = ""; }
                    retval.SoilSymbol = _;
                    // This must come last, because every setter above marks the record dirty, and
                    // a freshly loaded record should match the store.
                    retval.IsDirty = false;
                    return retval;
                }
                catch
                {
                    // The catch rethrows without change, so any failure while converting a field
                    // reaches the reader.
                    throw;
                }
            }
        }

        /// <summary>
        /// This is Generated. Provides a basic Ado.Net reader for the ModelResultsR2 class.
        /// </summary>
        public class Reader : SnapPlusReaderBase<ModelResultsR2>
        {
            /// <summary>
            /// Each reader gets its own Mapper instance, so this reader fills ModelResultsR2
            /// objects through the field rules above.
            /// </summary>
            protected override global::BasicDAL.Abstract.MapperBase<ModelResultsR2> GetMapper() { return new ModelResultsR2.Mapper(); }
            /// <summary>
            /// Initializes a new instance of the <see cref="Reader"/> class.
            /// </summary>
            public Reader() : base() { }
            /// <summary>
            /// Initializes a new instance of the <see cref="Reader"/> class.
            /// </summary>
            /// <param name="connectionString">The connection string for the underlying database.</param>
            public Reader(string connectionString) : base() { ConnectionString = connectionString; }
        }
    }
}
