/*
 * Holds one biosolid source record (three Guids, a crop year, lab measurements and per-year N,
 * P2O5 and K2O values) and moves it between database rows and the shared list on
 * BasicDataAccess.Data. Every property setter raises IsDirty, so a constructed or edited object
 * counts as dirty. The nested Reader gives its base reader a private Mapper, which turns each
 * IDataRecord into an object, substitutes defaults for missing or null columns, and clears IsDirty
 * once the object is filled. AddToList either appends a new object or uses CopyTo to write its
 * values into the list entry that has the same ID, then saves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BasicDAL;
using BasicDAL.Abstract;

namespace SnapPlus.BasicDAL
{
    public class BiosolidSources : SnapPlusBase<BiosolidSources>
    {
        /// <summary>
        /// Starts true, so a freshly constructed object counts as unsaved; the Mapper sets it back
        /// to false after loading a row.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Each new instance gets its own random ID. The Mapper keeps this value when a row's ID
        /// text is 36 characters or longer but fails to parse.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        private Guid m_farmID = new Guid();
        private Guid m_sourceID = new Guid();
        /// <summary>
        /// Numeric fields start at zero, which is also what the Mapper stores for an empty or
        /// missing numeric column.
        /// </summary>
        private int m_CropYear = new int();
        private int m_SolidUnits = new int();
        private double m_Density = new double();
        private double m_PctSolids = new double();
        private double m_TKN = new double();
        private double m_NH4 = new double();
        private double m_OrgN = new double();
        private double m_TP = new double();
        private double m_TRK = new double();
        /// <summary>
        /// Default for NI; Validate restores it when NI has been emptied.
        /// </summary>
        private string m_NI = "NA";
        private double m_FirstYearNSurface = new double();
        private double m_FirstYearNIncorp = new double();
        private double m_FirstYearNInject = new double();
        private double m_SecondYearN = new double();
        private double m_ThirdYearN = new double();
        private double m_FirstYearP2O5 = new double();
        private double m_SecondYearP2O5 = new double();
        private double m_ThirdYearP2O5 = new double();
        private double m_FirstYearK2O = new double();
        private double m_SecondYearK2O = new double();
        private double m_ThirdYearK2O = new double();

        #region --- Constructors ---
        public BiosolidSources()
        {

        }
        #endregion

        #region --- Properties ---
        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }

        public Guid ID
        {
            get { return m_ID; }
            // Round-trips the value through its string form, so the stored Guid equals the one
            // given. Like every setter here it marks the object dirty, even when the value is
            // unchanged.
            set { string val = value.ToString(); m_ID = Guid.Parse(val); IsDirty = true; }
        }

        public Guid farmID
        {
            get { return m_farmID; }
            set { string val = value.ToString(); m_farmID = Guid.Parse(val); IsDirty = true; }
        }

        public Guid sourceID
        {
            get { return m_sourceID; }
            set { string val = value.ToString(); m_sourceID = Guid.Parse(val); IsDirty = true; }
        }

        public int CropYear
        {
            get { return m_CropYear; }
            set { m_CropYear = value; IsDirty = true; }
        }

        public int SolidUnits
        {
            get { return m_SolidUnits; }
            set { m_SolidUnits = value; IsDirty = true; }
        }

        public double Density
        {
            get { return m_Density; }
            set { m_Density = value; IsDirty = true; }
        }

        public double PctSolids
        {
            get { return m_PctSolids; }
            set { m_PctSolids = value; IsDirty = true; }
        }

        public double TKN
        {
            get { return m_TKN; }
            set { m_TKN = value; IsDirty = true; }
        }

        public double NH4
        {
            get { return m_NH4; }
            set { m_NH4 = value; IsDirty = true; }
        }

        public double OrgN
        {
            get { return m_OrgN; }
            set { m_OrgN = value; IsDirty = true; }
        }

        public double TP
        {
            get { return m_TP; }
            set { m_TP = value; IsDirty = true; }
        }

        public double TRK
        {
            get { return m_TRK; }
            set { m_TRK = value; IsDirty = true; }
        }

        public string NI
        {
            get { return m_NI; }
            // A null assignment is stored as an empty string, so NI is never null after a set;
            // Validate then turns that empty string into NA.
            set { string val = value ?? ""; m_NI = val; IsDirty = true; }
        }

        public double FirstYearNSurface
        {
            get { return m_FirstYearNSurface; }
            set { m_FirstYearNSurface = value; IsDirty = true; }
        }

        public double FirstYearNIncorp
        {
            get { return m_FirstYearNIncorp; }
            set { m_FirstYearNIncorp = value; IsDirty = true; }
        }

        public double FirstYearNInject
        {
            get { return m_FirstYearNInject; }
            set { m_FirstYearNInject = value; IsDirty = true; }
        }

        public double SecondYearN
        {
            get { return m_SecondYearN; }
            set { m_SecondYearN = value; IsDirty = true; }
        }

        public double ThirdYearN
        {
            get { return m_ThirdYearN; }
            set { m_ThirdYearN = value; IsDirty = true; }
        }

        public double FirstYearP2O5
        {
            get { return m_FirstYearP2O5; }
            set { m_FirstYearP2O5 = value; IsDirty = true; }
        }

        public double SecondYearP2O5
        {
            get { return m_SecondYearP2O5; }
            set { m_SecondYearP2O5 = value; IsDirty = true; }
        }

        public double ThirdYearP2O5
        {
            get { return m_ThirdYearP2O5; }
            set { m_ThirdYearP2O5 = value; IsDirty = true; }
        }

        public double FirstYearK2O
        {
            get { return m_FirstYearK2O; }
            set { m_FirstYearK2O = value; IsDirty = true; }
        }

        public double SecondYearK2O
        {
            get { return m_SecondYearK2O; }
            set { m_SecondYearK2O = value; IsDirty = true; }
        }

        public double ThirdYearK2O
        {
            get { return m_ThirdYearK2O; }
            set { m_ThirdYearK2O = value; IsDirty = true; }
        }
        #endregion

        #region --- Methods ---
        /// <summary>
        /// Normalises NI to NA when it is null or empty. The NI setter already maps null to an
        /// empty string, so the length check is the one that catches a null assignment. The object
        /// is marked dirty only when Validate actually reassigns NI.
        /// </summary>
        public void Validate()
        {
            if (NI == null) NI = "NA";
            if (NI.Length == 0) NI = "NA";
        }

        /// <summary>
        /// Merges obj into the shared BasicDataAccess.Data.BiosolidSourcesList by ID. Returns true
        /// only when obj was appended as a new entry.
        /// </summary>
        public bool AddToList(BiosolidSources obj, bool save)
        {
            List<BiosolidSources> temp = new List<BiosolidSources>();
            // Collects every list entry that shares obj's ID; more than one match means
            // duplicates, which the steps below reduce to one.
            temp = BasicDataAccess.Data.BiosolidSourcesList.FindAll(
                delegate(BiosolidSources f) { return f.ID.Equals(obj.ID); }
            );

            int count = temp.Count;

            if (count == 0)
            {
                // With no match, obj itself joins the list, not a copy, so later changes to obj
                // show up in the list.
                BasicDataAccess.Data.BiosolidSourcesList.Add(obj);
            }
            else
            {
                // The first match is updated in place: CopyTo writes obj's values into it and
                // keeps the match's own ID, so holders of that list entry see the new values; obj
                // itself is not added.
                BiosolidSources oldObj = temp[0];
                oldObj = obj.CopyTo(oldObj.ID, oldObj);
            }

            if (count > 0)
            {
                // Starts at 1 so the first match, just updated, survives. With three matches,
                // entries 1 and 2 are deleted and entry 0 remains.
                for (int a = 1; a < count; a++)
                {
                    BasicDataAccess.Data.Delete(temp[a]);
                }
                // Runs whenever an existing entry was updated, even when save is false; with save
                // true the type is saved a second time below.
                BasicDataAccess.Data.Save(typeof(BiosolidSources));
            }

            if (save) BasicDataAccess.Data.Save(typeof(BiosolidSources));

            return (count == 0) ? true : false;
        }

        /// <summary>
        /// Copies every property of this object onto obj, creating a new instance when obj is null,
        /// and returns it. The setters mark obj dirty.
        /// </summary>
        public BiosolidSources CopyTo(Guid objID, BiosolidSources obj)
        {
            if (obj == null) obj = new BiosolidSources();
            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.sourceID = this.sourceID;
            obj.CropYear = this.CropYear;
            obj.SolidUnits = this.SolidUnits;
            obj.Density = this.Density;
            obj.PctSolids = this.PctSolids;
            obj.TKN = this.TKN;
            obj.NH4 = this.NH4;
            obj.OrgN = this.OrgN;
            obj.TP = this.TP;
            obj.TRK = this.TRK;
            obj.NI = this.NI;
            obj.FirstYearNSurface = this.FirstYearNSurface;
            obj.FirstYearNIncorp = this.FirstYearNIncorp;
            obj.FirstYearNInject = this.FirstYearNInject;
            obj.SecondYearN = this.SecondYearN;
            obj.ThirdYearN = this.ThirdYearN;
            obj.FirstYearP2O5 = this.FirstYearP2O5;
            obj.SecondYearP2O5 = this.SecondYearP2O5;
            obj.ThirdYearP2O5 = this.ThirdYearP2O5;
            obj.FirstYearK2O = this.FirstYearK2O;
            obj.SecondYearK2O = this.SecondYearK2O;
            obj.ThirdYearK2O = this.ThirdYearK2O;

            // Passing Guid.Empty keeps this object's ID on the copy; any other objID replaces it,
            // which is how AddToList preserves the existing entry's ID.
            if (!objID.Equals(Guid.Empty)) obj.ID = objID;

            return obj;
        }

        /// <summary>
        /// Two objects are equal only when they have the same runtime type and every field matches.
        /// Doubles use ==, so a NaN field makes an object unequal to itself; NI compares by string
        /// value.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                return (this.ID == ((BiosolidSources)obj).ID
                && this.farmID == ((BiosolidSources)obj).farmID
                && this.sourceID == ((BiosolidSources)obj).sourceID
                && this.CropYear == ((BiosolidSources)obj).CropYear
                && this.SolidUnits == ((BiosolidSources)obj).SolidUnits
                && this.Density == ((BiosolidSources)obj).Density
                && this.PctSolids == ((BiosolidSources)obj).PctSolids
                && this.TKN == ((BiosolidSources)obj).TKN
                && this.NH4 == ((BiosolidSources)obj).NH4
                && this.OrgN == ((BiosolidSources)obj).OrgN
                && this.TP == ((BiosolidSources)obj).TP
                && this.TRK == ((BiosolidSources)obj).TRK
                && this.NI == ((BiosolidSources)obj).NI
                && this.FirstYearNSurface == ((BiosolidSources)obj).FirstYearNSurface
                && this.FirstYearNIncorp == ((BiosolidSources)obj).FirstYearNIncorp
                && this.FirstYearNInject == ((BiosolidSources)obj).FirstYearNInject
                && this.SecondYearN == ((BiosolidSources)obj).SecondYearN
                && this.ThirdYearN == ((BiosolidSources)obj).ThirdYearN
                && this.FirstYearP2O5 == ((BiosolidSources)obj).FirstYearP2O5
                && this.SecondYearP2O5 == ((BiosolidSources)obj).SecondYearP2O5
                && this.ThirdYearP2O5 == ((BiosolidSources)obj).ThirdYearP2O5
                && this.FirstYearK2O == ((BiosolidSources)obj).FirstYearK2O
                && this.SecondYearK2O == ((BiosolidSources)obj).SecondYearK2O
                && this.ThirdYearK2O == ((BiosolidSources)obj).ThirdYearK2O
                );
            }
        }

        /// <summary>
        /// Hashes the ID alone, which stays consistent with Equals because equal objects share an
        /// ID. Changing ID while the object sits in a hash-based collection would break lookups.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        #endregion

        #region --- Nested Classes ---
        /// <summary>
        /// Builds one object per data row. Each column read is wrapped so that a missing column
        /// falls back to a default instead of aborting the row, while a value that cannot be
        /// converted still throws.
        /// </summary>
        private class Mapper : MapperBase<BiosolidSources>
        {
            override protected BiosolidSources Map(IDataRecord record)
            {
                try
                {
                    BiosolidSources obj = new BiosolidSources();

                    string val = null;
                    Guid gd;

                    // A missing ID column yields a fresh random Guid. A DBNull value (empty text)
                    // or any text shorter than 36 characters becomes Guid.Empty on the next line,
                    // and longer text that still fails TryParse leaves the constructor's random
                    // ID.
                    try { val = record["ID"].ToString(); }
                    catch { gd = Guid.NewGuid(); val = gd.ToString(); }
                    if (val.Length < 36) { gd = new Guid(); val = gd.ToString(); }
                    if (Guid.TryParse(val, out gd)) { obj.ID = gd; }

                    // For farmID and sourceID, a missing column, a DBNull value and short text all
                    // end up as Guid.Empty.
                    try { val = record["farmID"].ToString(); }
                    catch { gd = new Guid(); val = gd.ToString(); }
                    if (val.Length < 36) { gd = new Guid(); val = gd.ToString(); }
                    if (Guid.TryParse(val, out gd)) { obj.farmID = gd; }

                    try { val = record["sourceID"].ToString(); }
                    catch { gd = new Guid(); val = gd.ToString(); }
                    if (val.Length < 36) { gd = new Guid(); val = gd.ToString(); }
                    if (Guid.TryParse(val, out gd)) { obj.sourceID = gd; }

                    // The integer columns treat an empty string from a DBNull value as zero.
                    try { val = record["CropYear"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    // Non-numeric text such as "abc" makes Convert.ToInt32 throw a
                    // FormatException, which the outer catch rethrows, so Map fails for that row.
                    obj.CropYear = Convert.ToInt32(val);

                    try { val = record["SolidUnits"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.SolidUnits = Convert.ToInt32(val);

                    try { val = record["Density"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.Density = Convert.ToDouble(val);

                    try { val = record["PctSolids"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.PctSolids = Convert.ToDouble(val);

                    try { val = record["TKN"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.TKN = Convert.ToDouble(val);

                    try { val = record["NH4"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.NH4 = Convert.ToDouble(val);

                    try { val = record["OrgN"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.OrgN = Convert.ToDouble(val);

                    try { val = record["TP"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.TP = Convert.ToDouble(val);

                    try { val = record["TRK"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.TRK = Convert.ToDouble(val);

                    // A missing NI column gives NA, but a DBNull value gives an empty string,
                    // which stays empty until Validate runs.
                    try { val = record["NI"].ToString(); }
                    catch { val = "NA"; }
                    obj.NI = val;

                    try { val = record["FirstYearNSurface"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.FirstYearNSurface = Convert.ToDouble(val);

                    try { val = record["FirstYearNIncorp"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.FirstYearNIncorp = Convert.ToDouble(val);

                    try { val = record["FirstYearNInject"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.FirstYearNInject = Convert.ToDouble(val);

                    try { val = record["SecondYearN"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.SecondYearN = Convert.ToDouble(val);

                    try { val = record["ThirdYearN"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.ThirdYearN = Convert.ToDouble(val);

                    try { val = record["FirstYearP2O5"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.FirstYearP2O5 = Convert.ToDouble(val);

                    try { val = record["SecondYearP2O5"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.SecondYearP2O5 = Convert.ToDouble(val);

                    try { val = record["ThirdYearP2O5"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.ThirdYearP2O5 = Convert.ToDouble(val);

                    try { val = record["FirstYearK2O"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.FirstYearK2O = Convert.ToDouble(val);

                    try { val = record["SecondYearK2O"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.SecondYearK2O = Convert.ToDouble(val);

                    try { val = record["ThirdYearK2O"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.ThirdYearK2O = Convert.ToDouble(val);

                    // Cleared last because every setter call above marked the object dirty; a
                    // freshly read object therefore starts clean.
                    obj.IsDirty = false;
                    return obj;
                }
                catch { throw; }
            }
        }

        /// <summary>
        /// Supplies the private Mapper to SnapPlusReaderBase, so rows read by the base class become
        /// BiosolidSources objects.
        /// </summary>
        public class Reader : SnapPlusReaderBase<BiosolidSources>
        {
            override protected MapperBase<BiosolidSources> GetMapper()
            {
                return new BiosolidSources.Mapper();
            }

            public Reader() { }
            /// <summary>
            /// Sets the base class's connection string; the parameterless constructor leaves it
            /// unset here.
            /// </summary>
            public Reader(string connectionString)
            {
                base.ConnectionString = connectionString;
            }
        }
        #endregion
    }
}
