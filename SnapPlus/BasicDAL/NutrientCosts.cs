/*
 * Holds a farm ID, a crop year and five double values (N, P2O5, K2O, S, CornGrain), and converts
 * them to and from data rows. Setters mark the record dirty. The nested Mapper fills an instance
 * from an IDataRecord, using 0 for absent or empty numbers, and then clears IsDirty. AddToList
 * merges an instance into BasicDataAccess.Data.NutrientCostsList by ID through CopyTo before
 * saving.
 */
using System;
using Abstract = BasicDAL.Abstract;

namespace SnapPlus.BasicDAL
{
    public class NutrientCosts : SnapPlusBase<NutrientCosts>
    {
        #region Fields
        /// <summary>
        /// Each new instance gets a random ID, which CopyTo or the Mapper may replace.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        private Guid m_farmID;
        private int m_CropYear;
        private double m_N;
        private double m_P2O5;
        private double m_K2O;
        private double m_S;
        private double m_CornGrain;
        /// <summary>
        /// Starts true, and Map clears it only after filling every property, since each setter sets
        /// it.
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
            // Round-trips value through its string form, so the stored Guid equals value, and then
            // marks the record dirty.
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
        public int CropYear
        {
            get { return m_CropYear; }
            set
            {
                m_CropYear = value;
                IsDirty = true;
            }
        }
        public double N
        {
            get { return m_N; }
            set
            {
                m_N = value;
                IsDirty = true;
            }
        }
        public double P2O5
        {
            get { return m_P2O5; }
            set
            {
                m_P2O5 = value;
                IsDirty = true;
            }
        }
        public double K2O
        {
            get { return m_K2O; }
            set
            {
                m_K2O = value;
                IsDirty = true;
            }
        }
        public double S
        {
            get { return m_S; }
            set
            {
                m_S = value;
                IsDirty = true;
            }
        }
        public double CornGrain
        {
            get { return m_CornGrain; }
            set
            {
                m_CornGrain = value;
                IsDirty = true;
            }
        }
        #endregion Properties

        #region Methods     
        public void Validate()
        {
        }
        public bool AddToList(NutrientCosts obj, bool save)
        {
            // Matches on ID only; farmID and CropYear take no part in finding duplicates.
            var objList = BasicDataAccess.Data.NutrientCostsList
                .FindAll(f => (f.ID.Equals(obj.ID)));
            int cnt = objList.Count;

            if (cnt == 0)
            {
                BasicDataAccess.Data.NutrientCostsList.Add(obj);
            }
            else
            {
                // The first match receives obj's values in place through CopyTo and keeps its own
                // ID. obj itself is not added to the list on this path.
                var curObj = objList[0];
                curObj = obj.CopyTo(curObj.ID, curObj);
            }
            if (cnt > 0)
            {
                //delete other duplicate records while keeping the 1st one
                for (int i = 1; i < cnt; i++) { BasicDataAccess.Data.Delete(objList[i]); }
                // Every match after the first is deleted before this save. For example, with three
                // records sharing the ID, index 0 is updated, indexes 1 and 2 are deleted, and the
                // method returns false.
                BasicDataAccess.Data.Save(typeof(NutrientCosts));
            }
            // With save true and a match present, the list is saved twice. With no match, it is
            // saved only here, and only when save is true.
            if (save) { BasicDataAccess.Data.Save(typeof(NutrientCosts)); }
            return (cnt == 0);
        }
        /// <summary>
        /// Copies every property except IsDirty onto obj, creating a new instance when obj is null.
        /// It then replaces ID with objID unless objID is Guid.Empty, and the target always ends up
        /// dirty.
        /// </summary>
        public NutrientCosts CopyTo(Guid objID, NutrientCosts obj)
        {
            if (obj == null) { obj = new NutrientCosts(); }
            obj.ID = ID;
            obj.farmID = farmID;
            obj.CropYear = CropYear;
            obj.N = N;
            obj.P2O5 = P2O5;
            obj.K2O = K2O;
            obj.S = S;
            obj.CornGrain = CornGrain;

            if (!objID.Equals(Guid.Empty)) { obj.ID = objID; }
            return obj;
        }
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            // All eight properties must match, with doubles compared by ==. GetHashCode uses ID
            // alone, which equal instances always share.
            return this.ID == ((NutrientCosts)obj).ID &&
                this.farmID == ((NutrientCosts)obj).farmID &&
                this.CropYear == ((NutrientCosts)obj).CropYear &&
                this.N == ((NutrientCosts)obj).N &&
                this.P2O5 == ((NutrientCosts)obj).P2O5 &&
                this.K2O == ((NutrientCosts)obj).K2O &&
                this.S == ((NutrientCosts)obj).S &&
                this.CornGrain == ((NutrientCosts)obj).CornGrain;
        }
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        #endregion Methods

        #region Mapper
        class Mapper : global::BasicDAL.Abstract.MapperBase<NutrientCosts>
        {
            protected override NutrientCosts Map(System.Data.IDataRecord record)
            {
                try
                {
                    NutrientCosts obj = new NutrientCosts();

                    string tmpStr = null;
                    Guid tmpGuid;
                    // An absent ID column gives a new random ID, and a short or null value gives
                    // Guid.Empty. An unparsable value of 36 or more characters keeps the random ID
                    // from construction. farmID follows the same steps but falls back to
                    // Guid.Empty.
                    try { tmpStr = record["ID"].ToString(); } catch { tmpGuid = Guid.NewGuid(); tmpStr = tmpGuid.ToString(); }
                    if (tmpStr.Length < 36) { tmpGuid = Guid.Empty; tmpStr = tmpGuid.ToString(); }
                    if (Guid.TryParse(tmpStr, out tmpGuid)) { obj.ID = tmpGuid; }

                    try { tmpStr = record["farmID"].ToString(); } catch { tmpGuid = Guid.Empty; tmpStr = tmpGuid.ToString(); }
                    if (tmpStr.Length < 36) { tmpGuid = Guid.Empty; tmpStr = tmpGuid.ToString(); }
                    if (Guid.TryParse(tmpStr, out tmpGuid)) { obj.farmID = tmpGuid; }

                    try { tmpStr = record["CropYear"].ToString(); } catch { tmpStr = "0"; }
                    // CropYear has no empty-string fallback, so an empty value makes
                    // Convert.ToInt32 throw out of Map. The five doubles below map both absent and
                    // empty values to 0.
                    obj.CropYear = Convert.ToInt32(tmpStr);

                    try { tmpStr = record["N"].ToString(); } catch { tmpStr = "0"; }
                    if (tmpStr == "") { tmpStr = "0"; }
                    obj.N = Convert.ToDouble(tmpStr);

                    try { tmpStr = record["P2O5"].ToString(); } catch { tmpStr = "0"; }
                    if (tmpStr == "") { tmpStr = "0"; }
                    obj.P2O5 = Convert.ToDouble(tmpStr);

                    try { tmpStr = record["K2O"].ToString(); } catch { tmpStr = "0"; }
                    if (tmpStr == "") { tmpStr = "0"; }
                    obj.K2O = Convert.ToDouble(tmpStr);

                    try { tmpStr = record["S"].ToString(); } catch { tmpStr = "0"; }
                    if (tmpStr == "") { tmpStr = "0"; }
                    obj.S = Convert.ToDouble(tmpStr);

                    try { tmpStr = record["CornGrain"].ToString(); } catch { tmpStr = "0"; }
                    if (tmpStr == "") { tmpStr = "0"; }
                    obj.CornGrain = Convert.ToDouble(tmpStr);

                    // Cleared last so that a freshly read record is not reported as changed.
                    obj.IsDirty = false;
                    return obj;
                }
                catch { throw; }
            }
        }
        public class Reader : SnapPlusReaderBase<NutrientCosts>
        {
            protected override global::BasicDAL.Abstract.MapperBase<NutrientCosts> GetMapper() { return new Mapper(); }

            public Reader() : base() { }
            /// <summary>
            /// Hands the Mapper to SnapPlusReaderBase; this constructor stores the given connection
            /// string.
            /// </summary>
            public Reader(string connectionString) { ConnectionString = connectionString; }
        }
        #endregion Mapper
    }
}
