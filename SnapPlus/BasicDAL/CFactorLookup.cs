/*
 * Holds one row of a C-factor lookup table: six text fields and a numeric CFactor, identified by a
 * Guid. It follows the same pattern as BiosolidSources: setters mark the object dirty, the nested
 * Mapper turns each IDataRecord into an object and clears IsDirty, and Reader hands that Mapper to
 * the base reader. AddToList merges an object into BasicDataAccess.Data.CFactorLookupList by ID;
 * it updates the first match through CopyTo, deletes any further duplicates and saves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BasicDAL;
using BasicDAL.Abstract;

namespace SnapPlus.BasicDAL
{
    public class CFactorLookup : SnapPlusBase<CFactorLookup>
    {
        private bool m_isDirty = true;
        private Guid m_ID = Guid.NewGuid();
        private string m_Crops = "";
        private string m_YieldGoal = "";
        private string m_Tillage = "";
        private string m_Manure = "";
        private string m_Slurry = "";
        private string m_Bedding = "";
        /// <summary>
        /// CFactor starts at -9999 for a new object and for a row that lacks the CFactor column,
        /// but a DBNull value maps to 0 instead.
        /// </summary>
        private double m_CFactor = -9999;

        #region --- Constructors ---
        public CFactorLookup()
        {

        }
        #endregion

        #region --- Properties ---
        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }

        public Guid ID
        {
            get { return m_ID; }
            set { string val = value.ToString(); m_ID = Guid.Parse(val); IsDirty = true; }
        }

        public string Crops
        {
            get { return m_Crops; }
            set { string val = value ?? ""; m_Crops = val; IsDirty = true; }
        }

        public string YieldGoal
        {
            get { return m_YieldGoal; }
            set { string val = value ?? ""; m_YieldGoal = val; IsDirty = true; }
        }

        public string Tillage
        {
            get { return m_Tillage; }
            set { string val = value ?? ""; m_Tillage = val; IsDirty = true; }
        }

        public string Manure
        {
            get { return m_Manure; }
            set { string val = value ?? ""; m_Manure = val; IsDirty = true; }
        }

        public string Slurry
        {
            get { return m_Slurry; }
            set { string val = value ?? ""; m_Slurry = val; IsDirty = true; }
        }

        public string Bedding
        {
            get { return m_Bedding; }
            set { string val = value ?? ""; m_Bedding = val; IsDirty = true; }
        }

        public double CFactor
        {
            get { return m_CFactor; }
            set { m_CFactor = value; IsDirty = true; }
        }
        #endregion

        #region --- Methods ---
        /// <summary>
        /// Replaces each null string property with an empty string. The setters already store null
        /// as empty, and non-null values pass through untouched.
        /// </summary>
        public void Validate()
        {
            if (Crops == null) Crops = "";
            if (YieldGoal == null) YieldGoal = "";
            if (Tillage == null) Tillage = "";
            if (Manure == null) Manure = "";
            if (Slurry == null) Slurry = "";
            if (Bedding == null) Bedding = "";
        }

        /// <summary>
        /// Returns true only when obj was appended. An ID match instead updates the first match in
        /// place, deletes later matches and saves even when save is false; when save is true the
        /// type is saved a second time.
        /// </summary>
        public bool AddToList(CFactorLookup obj, bool save)
        {
            List<CFactorLookup> temp = new List<CFactorLookup>();
            temp = BasicDataAccess.Data.CFactorLookupList.FindAll(
                delegate(CFactorLookup f) { return f.ID.Equals(obj.ID); }
            );

            int count = temp.Count;

            if (count == 0)
            {
                BasicDataAccess.Data.CFactorLookupList.Add(obj);
            }
            else
            {
                CFactorLookup oldObj = temp[0];
                oldObj = obj.CopyTo(oldObj.ID, oldObj);
            }

            if (count > 0)
            {
                for (int a = 1; a < count; a++)
                {
                    BasicDataAccess.Data.Delete(temp[a]);
                }
                BasicDataAccess.Data.Save(typeof(CFactorLookup));
            }

            if (save) BasicDataAccess.Data.Save(typeof(CFactorLookup));

            return (count == 0) ? true : false;
        }

        public CFactorLookup CopyTo(Guid objID, CFactorLookup obj)
        {
            if (obj == null) obj = new CFactorLookup();
            obj.ID = this.ID;
            obj.Crops = this.Crops;
            obj.YieldGoal = this.YieldGoal;
            obj.Tillage = this.Tillage;
            obj.Manure = this.Manure;
            obj.Slurry = this.Slurry;
            obj.Bedding = this.Bedding;
            obj.CFactor = this.CFactor;

            // Guid.Empty keeps the source ID on the copy; AddToList passes the existing entry's ID
            // so that ID is preserved.
            if (!objID.Equals(Guid.Empty)) obj.ID = objID;

            return obj;
        }

        /// <summary>
        /// Strings compare by value with ==, and CFactor compares exactly, so doubles that differ
        /// only in the last bit count as different.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                return (this.ID == ((CFactorLookup)obj).ID
                && this.Crops == ((CFactorLookup)obj).Crops
                && this.YieldGoal == ((CFactorLookup)obj).YieldGoal
                && this.Tillage == ((CFactorLookup)obj).Tillage
                && this.Manure == ((CFactorLookup)obj).Manure
                && this.Slurry == ((CFactorLookup)obj).Slurry
                && this.Bedding == ((CFactorLookup)obj).Bedding
                && this.CFactor == ((CFactorLookup)obj).CFactor
                );
            }
        }

        /// <summary>
        /// Uses ID alone, which is consistent with Equals since equal objects share an ID.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        #endregion

        #region --- Nested Classes ---
        private class Mapper : MapperBase<CFactorLookup>
        {
            override protected CFactorLookup Map(IDataRecord record)
            {
                try
                {
                    CFactorLookup obj = new CFactorLookup();

                    string val = null;
                    Guid gd;

                    // A missing column gives a new random Guid, DBNull or short text gives
                    // Guid.Empty, and unparseable text of 36 or more characters keeps the
                    // constructor's ID.
                    try { val = record["ID"].ToString(); }
                    catch { gd = Guid.NewGuid(); val = gd.ToString(); }
                    if (val.Length < 36) { gd = new Guid(); val = gd.ToString(); }
                    if (Guid.TryParse(val, out gd)) { obj.ID = gd; }

                    // String columns fall back to an empty string when the column is missing; a
                    // DBNull value also reads as an empty string.
                    try { val = record["Crops"].ToString(); }
                    catch { val = ""; }
                    obj.Crops = val;

                    try { val = record["YieldGoal"].ToString(); }
                    catch { val = ""; }
                    obj.YieldGoal = val;

                    try { val = record["Tillage"].ToString(); }
                    catch { val = ""; }
                    obj.Tillage = val;

                    try { val = record["Manure"].ToString(); }
                    catch { val = ""; }
                    obj.Manure = val;

                    try { val = record["Slurry"].ToString(); }
                    catch { val = ""; }
                    obj.Slurry = val;

                    try { val = record["Bedding"].ToString(); }
                    catch { val = ""; }
                    obj.Bedding = val;

                    try { val = record["CFactor"].ToString(); }
                    catch { val = "-9999"; }
                    if (val == "") val = "0";
                    obj.CFactor = Convert.ToDouble(val);

                    // Reset after all setters have run, so a loaded row starts clean.
                    obj.IsDirty = false;
                    return obj;
                }
                catch { throw; }
            }
        }

        /// <summary>
        /// Gives SnapPlusReaderBase the private Mapper, so reads of this type produce CFactorLookup
        /// objects.
        /// </summary>
        public class Reader : SnapPlusReaderBase<CFactorLookup>
        {
            override protected MapperBase<CFactorLookup> GetMapper()
            {
                return new CFactorLookup.Mapper();
            }

            public Reader() { }
            /// <summary>
            /// Stores the given connection string on the base reader; the parameterless constructor
            /// sets none here.
            /// </summary>
            public Reader(string connectionString)
            {
                base.ConnectionString = connectionString;
            }
        }
        #endregion
    }
}
