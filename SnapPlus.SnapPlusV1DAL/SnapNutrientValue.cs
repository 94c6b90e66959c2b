/*
 * Holds one row of five double values for a clientID, farmID and planYear, and any property
 * assignment marks the record dirty. The private Mapper reads each column by name and falls back
 * to an empty string or zero when a lookup fails or the value is DBNull. It clears the dirty flag
 * as its last step. The public Reader supplies that Mapper through GetMapper. Equals and
 * GetHashCode cover all eight data properties but not IsDirty.
 */
using System;
using System.Data;
using BasicDAL;
using BasicDAL.Abstract;

namespace SnapPlus.SnapPlusV1DAL
{
    public class SnapNutrientValue : SnapPlusBase<SnapNutrientValue>
    {
        /// <summary>
        /// Starts true for records built in code. Map sets it to false after a row has been loaded.
        /// </summary>
        private bool m_isDirty = true;

        public SnapNutrientValue()
        {
        }


        /// <summary>
        /// Not compared in Equals and not hashed, so dirty state never affects equality.
        /// </summary>
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        private string m_clientID = "";
        /// <summary>
        /// Null is stored as an empty string. Every assignment marks the record dirty, even when
        /// the value is unchanged.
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

        /// <summary>
        /// A missing planYear column or a DBNull value loads as 0.
        /// </summary>
        private int m_planYear;
        public int planYear
        {
            get { return m_planYear; }
            set
            {
                m_planYear = value;
                IsDirty = true;
            }
        }

        private double m_valueN;
        /// <summary>
        /// None of the five double values has a range or NaN check. Each defaults to 0, which is
        /// also what Map stores when the column is null or unreadable.
        /// </summary>
        public double valueN
        {
            get { return m_valueN; }
            set
            {
                m_valueN = value;
                IsDirty = true;
            }
        }

        private double m_valueP2O5;
        public double valueP2O5
        {
            get { return m_valueP2O5; }
            set
            {
                m_valueP2O5 = value;
                IsDirty = true;
            }
        }

        private double m_valueK2O;
        public double valueK2O
        {
            get { return m_valueK2O; }
            set
            {
                m_valueK2O = value;
                IsDirty = true;
            }
        }

        private double m_valueSulphur;
        public double valueSulphur
        {
            get { return m_valueSulphur; }
            set
            {
                m_valueSulphur = value;
                IsDirty = true;
            }
        }

        private double m_valueCornGrain;
        public double valueCornGrain
        {
            get { return m_valueCornGrain; }
            set
            {
                m_valueCornGrain = value;
                IsDirty = true;
            }
        }



        /// <summary>
        /// Covers only clientID and farmID. planYear and the doubles are value types and cannot be
        /// null.
        /// </summary>
        public void Validate()
        {
            if (clientID == null) clientID = "";
            if (farmID == null) farmID = "";
        }

        #region Equals and GetHashCode implementation
        /// <summary>
        /// The runtime types must match exactly. Strings compare ordinally and doubles compare
        /// exactly, so 1.0 and 0.9999999 differ, and a NaN value makes a record unequal to itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            SnapNutrientValue p = ((SnapNutrientValue)(obj));
            if (!(clientID == p.clientID)) return false;
            if (!(farmID == p.farmID)) return false;
            if (!(planYear == p.planYear)) return false;
            if (!(valueN == p.valueN)) return false;
            if (!(valueP2O5 == p.valueP2O5)) return false;
            if (!(valueK2O == p.valueK2O)) return false;
            if (!(valueSulphur == p.valueSulphur)) return false;
            if (!(valueCornGrain == p.valueCornGrain)) return false;
            return true;
        }

        /// <summary>
        /// XORs the hashes of the same eight properties that Equals compares, so equal records hash
        /// alike. The hash changes whenever any property is set.
        /// </summary>
        public override int GetHashCode()
        {
            int result;
            result = 0;
            result = result ^ clientID.GetHashCode();
            result = result ^ farmID.GetHashCode();
            result = result ^ planYear.GetHashCode();
            result = result ^ valueN.GetHashCode();
            result = result ^ valueP2O5.GetHashCode();
            result = result ^ valueK2O.GetHashCode();
            result = result ^ valueSulphur.GetHashCode();
            result = result ^ valueCornGrain.GetHashCode();
            return result;
        }
        #endregion

        #region Mapper
        private class Mapper : MapperBase<SnapNutrientValue>
        {
            /// <summary>
            /// Each column is read in its own try, so a failed lookup gives that field's default
            /// rather than stopping the row. A value that does not parse as a number throws from
            /// Convert and leaves Map through the rethrow.
            /// </summary>
            protected override SnapNutrientValue Map(IDataRecord record)
            {
                SnapNutrientValue o;
                try
                {
                    o = new SnapNutrientValue();
                    string s;
                    double dbl;
                    int ival;

                    try { s = record["clientID"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.clientID = s;

                    try { s = record["farmID"].ToString(); }
                    catch { s = ""; }
                    if (s == null) s = "";
                    o.farmID = s;

                    // DBNull gives "", which is read as "0", as a missing column is.
                    try { s = record["planYear"].ToString(); }
                    catch { s = (0).ToString(); }
                    if (s == "") s = "0";
                    // Accepts an integer string such as "2023". "2023.5" throws FormatException,
                    // and a value beyond the int range throws OverflowException.
                    ival = Convert.ToInt32(s);
                    o.planYear = ival;

                    try { s = record["valueN"].ToString(); }
                    catch { s = (0.0).ToString(); }
                    if (s == "") s = "0";
                    // Parses in the current culture, matching the culture ToString used, so a
                    // stored 12.5 reads back as 12.5.
                    dbl = Convert.ToDouble(s);
                    o.valueN = dbl;

                    try { s = record["valueP2O5"].ToString(); }
                    catch { s = (0.0).ToString(); }
                    if (s == "") s = "0";
                    dbl = Convert.ToDouble(s);
                    o.valueP2O5 = dbl;

                    try { s = record["valueK2O"].ToString(); }
                    catch { s = (0.0).ToString(); }
                    if (s == "") s = "0";
                    dbl = Convert.ToDouble(s);
                    o.valueK2O = dbl;

                    try { s = record["valueSulphur"].ToString(); }
                    catch { s = (0.0).ToString(); }
                    if (s == "") s = "0";
                    dbl = Convert.ToDouble(s);
                    o.valueSulphur = dbl;

                    try { s = record["valueCornGrain"].ToString(); }
                    catch { s = (0.0).ToString(); }
                    if (s == "") s = "0";
                    dbl = Convert.ToDouble(s);
                    o.valueCornGrain = dbl;

                    // Must come after all the assignments, because each setter set IsDirty to
                    // true.
                    o.IsDirty = false;
                }
                catch
                {
                    throw;
                }
                return o;
            }
        }
        #endregion

        #region Reader
        public class Reader : SnapPlusReaderBase<SnapNutrientValue>
        {
            protected override MapperBase<SnapNutrientValue> GetMapper()
            {
                // Supplies the private Mapper, which nothing outside this class can create.
                return new Mapper();
            }

            public Reader()
                : base()
            {
            }

            public Reader(string connectionString)
                : base()
            {
                // Assigned after the parameterless base constructor has run.
                ConnectionString = connectionString;
            }
        }
        #endregion
    }
}
