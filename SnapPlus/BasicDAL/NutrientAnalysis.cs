/*
 * Holds one nutrient analysis row in memory and turns database records into such objects. The
 * entity keeps farm and source keys, crop year, two flags, lab and date text, nutrient amounts and
 * notes, and its initial values match the column defaults in the table built by the SQL class of
 * the same name. The nested Reader hands the private Mapper to its base reader. The Mapper builds
 * each object column by column, falls back to a default where a column cannot be read, and clears
 * IsDirty last. Validate replaces empty text with placeholders, and the SQL insert and update
 * builders call it before writing their statements.
 */
using System;
using System.Data;

using BasicDAL.Abstract;
using SnapPlus.BasicDAL.SQL;
using SnapPlus.SQL;
using static SnapPlus.Logging.Syslog;

namespace SnapPlus.BasicDAL
{
    /// <summary>
    /// Equals compares the stored fields while GetHashCode uses ID alone, so two objects that
    /// compare equal always share a hash code.
    /// </summary>
    public class NutrientAnalysis : SnapPlusBase<NutrientAnalysis>
    {
        #region Members

        /// <summary>
        /// Starts true so a newly constructed object counts as unsaved; Map sets it to false once
        /// an object has been filled from a record.
        /// </summary>
        private bool m_isDirty = true;

        /// <summary>
        /// Each new object gets a fresh random ID, and Map keeps that ID when the record's ID text
        /// is 36 or more characters but does not parse as a Guid.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        /// <summary>
        /// Starts as Guid.Empty; the table declares farmID Not Null with a foreign key to
        /// Farms(ID).
        /// </summary>
        private Guid m_farmID = new Guid();
        private Guid m_sourceID = new Guid();
	    private int  m_CropYear = 0;
	    private bool m_IsActive = true;
	    private bool m_IsSolid = true;
	    /// <summary>
	    /// These text placeholders are the same values that Validate restores and that the table
	    /// uses as column defaults.
	    /// </summary>
	    private string m_AnalysisLab = "missing";
	    private string m_AnalysisDate = "1980-01-01";
	    private string m_SampleDate = "1980-01-01";
	    private double m_N = 0;
	    private double m_NIncorp = 0;
	    private double m_NInject = 0;
	    private double m_P2O5 = 0;
	    private double m_K2O = 0;
	    private double m_S = 0;
	    private double m_DM = 0;
	    private string m_Notes = "";

        #endregion

        #region Constructors

        public NutrientAnalysis()
        : base()
        {
        }

        #endregion

        #region Getters and Setters

        public bool IsDirty
        {
            get { return this.m_isDirty; }
            set { this.m_isDirty = value; }
        }
        public Guid ID
        {
            get { return this.m_ID; }
            set
            {
                // Guid.Parse of Guid.ToString returns an equal Guid, so the stored value equals
                // the one assigned.
                string guidStr = value.ToString();
                this.m_ID = Guid.Parse(guidStr);
            }
        }
        public Guid farmID
        {
            get { return this.m_farmID; }
            set
            {
                string guidStr = value.ToString();
                this.m_farmID = Guid.Parse(guidStr);
            }
        }
        public Guid sourceID
        {
            get { return this.m_sourceID; }
            set
            {
                string guidStr = value.ToString();
                this.m_sourceID = Guid.Parse(guidStr);
            }
        }
        public Int32 CropYear
        {
            get { return this.m_CropYear; }
            set { this.m_CropYear = value; }
        }
        public bool IsActive
        {
            get { return this.m_IsActive; }
            set { this.m_IsActive = value; }
        }
        public bool IsSolid
        {
            get { return this.m_IsSolid; }
            set { this.m_IsSolid = value; }
        }
        public string AnalysisLab
        {
            get { return this.m_AnalysisLab; }
            set
            {
                // A null assignment is stored as an empty string, so the getter never returns
                // null, and Validate then replaces that empty string with "missing".
                string valStr = value == null ? "" : value.ToString();
                this.m_AnalysisLab = valStr;
            }
        }
        public string AnalysisDate
        {
            get { return this.m_AnalysisDate; }
            set
            {
                string valStr = value == null ? "" : value.ToString();
                this.m_AnalysisDate = valStr;
            }
        }
        public string SampleDate
        {
            get { return this.m_SampleDate; }
            set
            {
                string valStr = value == null ? "" : value.ToString();
                this.m_SampleDate = valStr;
            }
        }
        public Double N
        {
            get { return this.m_N; }
            set { this.m_N = value; }
        }
        public Double NIncorp
        {
            get { return this.m_NIncorp; }
            set { this.m_NIncorp = value; }
        }
        public Double NInject
        {
            get { return this.m_NInject; }
            set { this.m_NInject = value; }
        }
        public Double P2O5
        {
            get { return this.m_P2O5; }
            set { this.m_P2O5 = value; }
        }
        public Double K2O
        {
            get { return this.m_K2O; }
            set { this.m_K2O = value; }
        }
        public Double S
        {
            get { return this.m_S; }
            set { this.m_S = value; }
        }
        public Double DM
        {
            get { return this.m_DM; }
            set { this.m_DM = value; }
        }
        public string Notes
        {
            get { return this.m_Notes; }
            set
            {
                // Null becomes an empty string, and Validate leaves Notes empty rather than giving
                // it a placeholder.
                string valStr = value == null ? "" : value.ToString();
                this.m_Notes = valStr;
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Suppresses any nulls or empty strings in this instance
        /// </summary>
        public void Validate()
        {
            // Example: after AnalysisLab = null the setter holds "", and the length test on the
            // next line rewrites it to "missing"; the dates get "1980-01-01" the same way.
            if (this.AnalysisLab == null) this.AnalysisLab = "missing";
				if (AnalysisLab.Length == 0) AnalysisLab = "missing";
            
            if (this.AnalysisDate == null) this.AnalysisDate = "1980-01-01";
				if (AnalysisDate.Length == 0) AnalysisDate = "1980-01-01";
            
            if (this.SampleDate == null) this.SampleDate = "1980-01-01";
				if (SampleDate.Length == 0) SampleDate = "1980-01-01";
            
            // Notes has no placeholder, so an empty Notes stays empty and is written as '' by the
            // SQL builders.
            if (this.Notes == null) this.Notes = "";
        }

        // equality test

        override public bool Equals(object obj)
        {
            // The runtime types must match exactly, so a subclass instance never equals a base
            // instance, and the casts below cannot fail.
            if (obj == null || GetType() != obj.GetType())
                return false;

            // Every stored field except IsDirty is compared, so an object loaded by Map equals an
            // unsaved object with the same values; doubles use ==, so a NaN field never equals
            // itself.
            bool ret = this.ID == ((NutrientAnalysis)obj).ID
                    && this.farmID == ((NutrientAnalysis)obj).farmID
	            && this.sourceID == ((NutrientAnalysis)obj).sourceID
	            && this.CropYear == ((NutrientAnalysis)obj).CropYear
	            && this.IsActive == ((NutrientAnalysis)obj).IsActive
	            && this.IsSolid == ((NutrientAnalysis)obj).IsSolid
	            && this.AnalysisLab == ((NutrientAnalysis)obj).AnalysisLab
	            && this.AnalysisDate == ((NutrientAnalysis)obj).AnalysisDate
	            && this.SampleDate == ((NutrientAnalysis)obj).SampleDate
	            && this.N == ((NutrientAnalysis)obj).N
	            && this.NIncorp == ((NutrientAnalysis)obj).NIncorp
	            && this.NInject == ((NutrientAnalysis)obj).NInject
	            && this.P2O5 == ((NutrientAnalysis)obj).P2O5
	            && this.K2O == ((NutrientAnalysis)obj).K2O
	            && this.S == ((NutrientAnalysis)obj).S
	            && this.DM == ((NutrientAnalysis)obj).DM
	            && this.Notes == ((NutrientAnalysis)obj).Notes;
            return ret;
        }

        // equality needs hash code

        override public int GetHashCode()
        {
	        // Objects that are equal under Equals share an ID and therefore a hash. Changing ID on
	        // an object held in a hash set or used as a dictionary key would leave it under its
	        // old hash.
	        return this.ID.GetHashCode();
        }

        #endregion

        #region Mapper

        /// <summary>
        /// Inherits MapperBase so it can map ADO records into object
        /// </summary>
        private class Mapper : MapperBase<NutrientAnalysis>
        {
            #region Functions

            /// <summary>
            /// Generates a NutrientAnalysis object based on the DataRecord passed in
            /// </summary>
            /// <param name="record">The data record that will be mapped</param>
            /// <returns>A filled NutrientAnalysis object</returns>
            protected override NutrientAnalysis Map(IDataRecord record)
            {
                try
                {
                    NutrientAnalysis ret = new NutrientAnalysis();

                    string tmpStr = null;
                    Guid tmpGuid;

                    // ID
                    try { tmpStr = record["ID"].ToString(); }
                    catch { tmpGuid = Guid.NewGuid(); tmpStr = tmpGuid.ToString(); }
                    
                    // Text shorter than a 36-character Guid string, such as the empty text of a
                    // null column, becomes new Guid(), which parses and is stored. A missing ID
                    // column instead yields a random new Guid.
                    if (tmpStr.Length < 36) 
                    {
                        tmpGuid = new Guid();
                        tmpStr = tmpGuid.ToString();
                    }
                    
                    // When TryParse fails on text of 36 or more characters, the object keeps the
                    // random ID it received at construction.
                    int isGuid = Guid.TryParse(tmpStr, out tmpGuid) ? 1 : 0;
                    if (isGuid > 0) ret.ID = tmpGuid;
                
	                // farmID
	                try { tmpStr = record["farmID"].ToString(); }
	                catch { tmpGuid = new Guid(); tmpStr = tmpGuid.ToString(); }
	                
	                // Unlike ID, a missing farmID column falls back to Guid.Empty rather than a
	                // random Guid.
	                if (tmpStr.Length < 36) 
	                {
		                tmpGuid = new Guid();
		                tmpStr = tmpGuid.ToString();
	                }
	                
	                isGuid = Guid.TryParse(tmpStr, out tmpGuid) ? 1 : 0;
	                // A failed parse leaves farmID at its initial Guid.Empty.
	                if (isGuid > 0) ret.farmID = tmpGuid;
	
	                // sourceID
	                try { tmpStr = record["sourceID"].ToString(); }
	                catch { tmpGuid = new Guid(); tmpStr = tmpGuid.ToString(); }
	                
	                // sourceID uses the same fallbacks as farmID.
	                if (tmpStr.Length < 36) 
	                {
		                tmpGuid = new Guid();
		                tmpStr = tmpGuid.ToString();
	                }
	                
	                isGuid = Guid.TryParse(tmpStr, out tmpGuid) ? 1 : 0;
	                if (isGuid > 0) ret.sourceID = tmpGuid;
		
                
	                // CropYear -- int
	                try { tmpStr = record["CropYear"].ToString(); }
                    catch { tmpStr = "0"; }
	               	// The try covers only the column lookup. A missing column gives "0" and so 0,
	               	// but text that is not an integer makes Convert.ToInt32 throw FormatException
	               	// out of Map.
	               	ret.CropYear = Convert.ToInt32(tmpStr);
	               	            
	                // IsActive -- bool
	                try { tmpStr = record["IsActive"].ToString(); }
                    catch { tmpStr = "true"; }
	               	// Convert.ToBoolean(string) accepts "True" or "False" in any case, with
	               	// surrounding white space; any other text throws.
	               	ret.IsActive = Convert.ToBoolean(tmpStr);
	               	            
	                // IsSolid -- bool
	                try { tmpStr = record["IsSolid"].ToString(); }
                    catch { tmpStr = "true"; }
	               	ret.IsSolid = Convert.ToBoolean(tmpStr);
	               	            
	                // AnalysisLab -- string
	                try { tmpStr = record["AnalysisLab"].ToString(); }
                    catch { tmpStr = "missing"; }
	                // A null column gives empty text here, which the setter keeps and Validate
	                // later turns into "missing".
	                ret.AnalysisLab = tmpStr;
	                
	                // AnalysisDate -- date
	                try { tmpStr = record["AnalysisDate"].ToString(); }
                    catch { tmpStr = "1980-01-01"; }
	                // The date is kept as whatever text the provider returns for the column; no
	                // date parsing is done.
	                ret.AnalysisDate = tmpStr;
	                
	                // SampleDate -- date
	                try { tmpStr = record["SampleDate"].ToString(); }
                    catch { tmpStr = "1980-01-01"; }
	                ret.SampleDate = tmpStr;
	                
	                
	                // N -- double
	                try { tmpStr = record["N"].ToString(); }
                    catch { tmpStr = "0"; }
	               	ret.N = Convert.ToDouble(tmpStr);
	               	            
	                // NIncorp -- double
	                try { tmpStr = record["NIncorp"].ToString(); }
                    catch { tmpStr = "0"; }
	               	ret.NIncorp = Convert.ToDouble(tmpStr);
	               	            
	                // NInject -- double
	                try { tmpStr = record["NInject"].ToString(); }
                    catch { tmpStr = "0"; }
	               	ret.NInject = Convert.ToDouble(tmpStr);
	               	            
	                // P2O5 -- double
	                try { tmpStr = record["P2O5"].ToString(); }
                    catch { tmpStr = "0"; }
	               	ret.P2O5 = Convert.ToDouble(tmpStr);
	               	            
	                // K2O -- double
	                try { tmpStr = record["K2O"].ToString(); }
                    catch { tmpStr = "0"; }
	               	ret.K2O = Convert.ToDouble(tmpStr);
	               	            
	                // S -- double
	                try { tmpStr = record["S"].ToString(); }
                    catch { tmpStr = "0"; }
	               	ret.S = Convert.ToDouble(tmpStr);
	               	            
	                // DM -- double
	                try { tmpStr = record["DM"].ToString(); }
                    catch { tmpStr = "0"; }
	               	ret.DM = Convert.ToDouble(tmpStr);
	               	            
	                // Notes -- string
	                try { tmpStr = record["Notes"].ToString(); }
                    catch { tmpStr = ""; }
	                // IsDirty is cleared after all columns are set, so a freshly mapped object
	                // counts as matching its stored row.
	                ret.Notes = tmpStr;
	                
                
	                // clean up
	                ret.IsDirty = false;
	                
	                // return
	                return ret;
                }
                catch
                {
	                // Rethrows unchanged, so callers see the original exception from whichever
	                // column conversion failed.
	                throw;
                }
            }

            #endregion
        }

        #endregion

        #region Reader

        /// <summary>
        /// Inherits AbstractReader so it can generate a NutrientAnalysis Generic based on user selections
        /// </summary>
        public class Reader : SnapPlusReaderBase<NutrientAnalysis>
        {
            #region Constructors

            public Reader()
            {
            }

            /// <summary>
            /// Sets the connection string on the base reader, which uses it for its reads.
            /// </summary>
            public Reader(string connectionString)
            {
                base.ConnectionString = connectionString;
            }

            #endregion

            #region Functions

            /// <summary>
            /// Creates a Mapper of NutrientAnalysis
            /// </summary>
            /// <returns>An Abstract Mapper of Generic NutrientAnalysis</returns>
            protected override MapperBase<NutrientAnalysis> GetMapper()
            {
                // Each call returns a new Mapper, and the base reader obtains its row mapper
                // through this override.
                MapperBase<NutrientAnalysis> result = new NutrientAnalysis.Mapper();
                return result;
            }

            #endregion
        }

        #endregion

    }
}
