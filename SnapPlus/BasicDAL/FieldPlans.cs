/*
 * Holds one plan row keyed by ID, farmID and fieldID, with every property setter marking the
 * object dirty so callers can tell it changed since it was read. The nested Mapper builds an
 * instance from an IDataRecord one column at a time. It falls back to a fixed default for each
 * missing or blank column and clears the dirty flag at the end, and the nested Reader returns that
 * Mapper from GetMapper. AddToList merges an instance into the shared
 * BasicDataAccess.Data.FieldPlansList, using CopyTo to overwrite a matched entry, passing other
 * matches to Delete and saving the table. Equals compares every stored value while GetHashCode
 * uses ID alone, and Validate replaces empty text values.
 */
using SnapPlus.Utility;
using System;
using System.Collections.Generic;

namespace SnapPlus.BasicDAL
{
    /// <summary>
    /// A new instance starts dirty and has a fresh random ID. Map is the only code here that sets
    /// IsDirty to false, so a plan built in code reports clean only after a caller clears the flag.
    /// </summary>
    public class FieldPlans : SnapPlusBase<FieldPlans>
    {
        /// <summary>
        /// Fields without an initializer start at Guid.Empty, 0, false or 0.0. Map overwrites each
        /// of them from its column or from that column's default.
        /// </summary>
        private Guid m_farmID;
        private Guid m_fieldID;
        private int m_StartYear;
        private int m_PBalStartYear;
        private int m_FilterStrip;
        private int m_Contour;
        private int m_Tiled;
        private Boolean m_HasPotatoes;
        private double m_SoilT;
        private double m_SoilK;
        private double m_ConsSoilLoss;
        private double m_SoilTestP;
        private double m_SoilTestPraw;
        private double m_SoilTestK;
        private double m_ManureAppsP2O5;
        private double m_ManureAppsK2O;
        private double m_FertAppsP2O5;
        private double m_FertAppsK2O;
        /// <summary>
        /// Field initializers run before this body. A new plan therefore has a fresh random ID,
        /// IsDirty and IsActive true, RotationLength 6, PBalRotationLength 4, InvalidModel 1,
        /// ModelUpdateDate 1980-01-01, empty text codes, and -9999.0 in each double from CFactor
        /// through RemovalK2O.
        /// </summary>
        public FieldPlans()
            : base()
        {
            // Parameterless constructor
        }
        /// <summary>
        /// Starts true, so an object created in code counts as changed. Every other property setter
        /// sets it true even when the new value equals the old one, and only Map or a direct
        /// assignment here sets it false.
        /// </summary>
        private Boolean m_isDirty = true;
        public Boolean IsDirty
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

        /// <summary>
        /// Each new instance gets a random ID. Map replaces it only when the column text is at
        /// least 36 characters long and parses as a Guid.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        public Guid ID
        {
            get
            {

                return m_ID;
            }
            set
            {
                // Formatting the Guid and parsing it back yields an equal value, so the net effect
                // is a plain assignment plus the dirty mark. The farmID and fieldID setters do the
                // same.
                string sValue = value.ToString();
                m_ID = Guid.Parse(sValue);
                IsDirty = true;
            }
        }

        /// <summary>
        /// Defaults to Guid.Empty. AddToList never compares it: matching uses only ID and fieldID.
        /// </summary>
        public Guid farmID
        {
            get
            {

                return m_farmID;
            }
            set
            {
                string sValue = value.ToString();
                m_farmID = Guid.Parse(sValue);
                IsDirty = true;
            }
        }

        /// <summary>
        /// AddToList treats another list entry with the same fieldID as a match even when its ID
        /// differs, so a merge leaves one entry for that fieldID.
        /// </summary>
        public Guid fieldID
        {
            get
            {

                return m_fieldID;
            }
            set
            {
                string sValue = value.ToString();
                m_fieldID = Guid.Parse(sValue);
                IsDirty = true;
            }
        }

        private Boolean m_IsActive = true;
        /// <summary>
        /// Starts true, and Map also uses true when the column is missing or blank.
        /// </summary>
        public Boolean IsActive
        {
            get
            {

                return m_IsActive;
            }
            set
            {

                m_IsActive = value;
                IsDirty = true;
            }
        }
        /// <summary>
        /// No range check is made: any int is stored, including the 0 that Map uses for a missing
        /// or blank column.
        /// </summary>
        public int StartYear
        {
            get
            {

                return m_StartYear;
            }
            set
            {

                m_StartYear = value;
                IsDirty = true;
            }
        }

        private int m_RotationLength = 6; // default to 6 for old models that don't store this setting
        /// <summary>
        /// Map uses the same default of 6 for a missing or blank column, so new objects and old
        /// rows agree. Any int is accepted, including zero or negative values.
        /// </summary>
        public int RotationLength
        {
            get
            {

                return m_RotationLength;
            }
            set
            {

                m_RotationLength = value;
                IsDirty = true;
            }
        }
        private int m_PBalRotationLength = 4; // default to 4 for old models that don't store this setting
        /// <summary>
        /// Starts at 0. Its partner PBalRotationLength has its backing field declared just above
        /// this property, with a default of 4.
        /// </summary>
        public int PBalStartYear
        {
            get
            {

                return m_PBalStartYear;
            }
            set
            {

                m_PBalStartYear = value;
                IsDirty = true;
            }
        }
        public int PBalRotationLength
        {
            get
            {

                return m_PBalRotationLength;
            }
            set
            {

                m_PBalRotationLength = value;
                IsDirty = true;
            }
        }

        /// <summary>
        /// FilterStrip, Contour and Tiled are held as int rather than bool. Map reads them with
        /// Convert.ToInt32 and defaults a missing or blank column to 0.
        /// </summary>
        public int FilterStrip
        {
            get
            {

                return m_FilterStrip;
            }
            set
            {

                m_FilterStrip = value;
                IsDirty = true;
            }
        }
        public int Contour
        {
            get
            {

                return m_Contour;
            }
            set
            {

                m_Contour = value;
                IsDirty = true;
            }
        }
        public int Tiled
        {
            get
            {

                return m_Tiled;
            }
            set
            {

                m_Tiled = value;
                IsDirty = true;
            }
        }
        /// <summary>
        /// Unlike the three int values above, this is a Boolean, so Map needs the column text to be
        /// True or False and uses false when the column is missing or blank.
        /// </summary>
        public Boolean HasPotatoes
        {
            get
            {

                return m_HasPotatoes;
            }
            set
            {

                m_HasPotatoes = value;
                IsDirty = true;
            }
        }

        /// <summary>
        /// The text fields start as "" and their setters turn null into "". Since the backing
        /// fields are written nowhere else, these getters never return null.
        /// </summary>
        private string m_TillageCode = "";
        public string TillageCode
        {
            get
            {

                return m_TillageCode;
            }
            set
            {

                if (value == null) value = "";
                m_TillageCode = value;
                IsDirty = true;
            }
        }

        private string m_RotCode = "";
        public string RotCode
        {
            get
            {

                return m_RotCode;
            }
            set
            {

                if (value == null) value = "";
                m_RotCode = value;
                IsDirty = true;
            }
        }

        /// <summary>
        /// SoilT, SoilK and ConsSoilLoss start at 0. Map also uses 0 for them whether the column is
        /// missing or blank, unlike the doubles from CFactor on.
        /// </summary>
        public double SoilT
        {
            get
            {

                return m_SoilT;
            }
            set
            {

                m_SoilT = value;
                IsDirty = true;
            }
        }
        public double SoilK
        {
            get
            {

                return m_SoilK;
            }
            set
            {

                m_SoilK = value;
                IsDirty = true;
            }
        }
        private string m_SoilTexture = "";
        /// <summary>
        /// Same null-to-empty rule as TillageCode. Map stores the column text as it reads it.
        /// </summary>
        public string SoilTexture
        {
            get
            {

                return m_SoilTexture;
            }
            set
            {

                if (value == null) value = "";
                m_SoilTexture = value;
                IsDirty = true;
            }
        }
        public double ConsSoilLoss
        {
            get
            {

                return m_ConsSoilLoss;
            }
            set
            {

                m_ConsSoilLoss = value;
                IsDirty = true;
            }
        }

        /// <summary>
        /// This double and each double after it through RemovalK2O start at -9999.0. Map uses -9999
        /// as well when the column is missing, but 0 when the column exists and is blank or null.
        /// </summary>
        private double m_CFactor = -9999.0;
        public double CFactor
        {
            get
            {

                return m_CFactor;
            }
            set
            {

                m_CFactor = value;
                IsDirty = true;
            }
        }

        private double m_AvgPI = -9999.0;
        /// <summary>
        /// Follows the CFactor pattern: -9999.0 on a new object or for a missing column, 0.0 for a
        /// null value.
        /// </summary>
        public double AvgPI
        {
            get
            {

                return m_AvgPI;
            }
            set
            {

                m_AvgPI = value;
                IsDirty = true;
            }
        }

        private double m_AvgParticulatePI = -9999.0;
        public double AvgParticulatePI
        {
            get
            {

                return m_AvgParticulatePI;
            }
            set
            {

                m_AvgParticulatePI = value;
                IsDirty = true;
            }
        }
        private double m_AvgSolublePI = -9999.0;
        public double AvgSolublePI
        {
            get
            {

                return m_AvgSolublePI;
            }
            set
            {

                m_AvgSolublePI = value;
                IsDirty = true;
            }
        }

        /// <summary>
        /// AvgFrozenSolublePI and AvgNonFrozenSolublePI are stored independently of AvgSolublePI;
        /// nothing in this class derives one from another.
        /// </summary>
        private double m_AvgFrozenSolublePI = -9999.0;
        public double AvgFrozenSolublePI
        {
            get
            {

                return m_AvgFrozenSolublePI;
            }
            set
            {

                m_AvgFrozenSolublePI = value;
                IsDirty = true;
            }
        }

        private double m_AvgNonFrozenSolublePI = -9999.0;
        public double AvgNonFrozenSolublePI
        {
            get
            {

                return m_AvgNonFrozenSolublePI;
            }
            set
            {

                m_AvgNonFrozenSolublePI = value;
                IsDirty = true;
            }
        }

        private double m_AvgSoilSolublePI = -9999.0;
        public double AvgSoilSolublePI
        {
            get
            {

                return m_AvgSoilSolublePI;
            }
            set
            {

                m_AvgSoilSolublePI = value;
                IsDirty = true;
            }
        }

        private double m_SedDeliveryTotal = -9999.0;
        public double SedDeliveryTotal
        {
            get
            {

                return m_SedDeliveryTotal;
            }
            set
            {

                m_SedDeliveryTotal = value;
                IsDirty = true;
            }
        }

        private double m_SCI = -9999.0;
        public double SCI
        {
            get
            {

                return m_SCI;
            }
            set
            {

                m_SCI = value;
                IsDirty = true;
            }
        }

        private double m_STIR = -9999.0;
        public double STIR
        {
            get
            {

                return m_STIR;
            }
            set
            {

                m_STIR = value;
                IsDirty = true;
            }
        }

        private double m_BalP2O5 = -9999.0;
        public double BalP2O5
        {
            get
            {

                return m_BalP2O5;
            }
            set
            {

                m_BalP2O5 = value;
                IsDirty = true;
            }
        }

        private double m_BalTargetP2O5 = -9999.0;
        public double BalTargetP2O5
        {
            get
            {

                return m_BalTargetP2O5;
            }
            set
            {

                m_BalTargetP2O5 = value;
                IsDirty = true;
            }
        }

        private string m_BalReqTestP2O5 = "";
        /// <summary>
        /// Unlike its double neighbours, this is text. It starts as "", null becomes "", and Map
        /// stores the column text without conversion.
        /// </summary>
        public string BalReqTestP2O5
        {
            get
            {

                return m_BalReqTestP2O5;
            }
            set
            {

                if (value == null) value = "";
                m_BalReqTestP2O5 = value;
                IsDirty = true;
            }
        }

        private double m_BalK2O = -9999.0;
        public double BalK2O
        {
            get
            {

                return m_BalK2O;
            }
            set
            {

                m_BalK2O = value;
                IsDirty = true;
            }
        }
        private double m_RemovalP2O5 = -9999.0;
        public double RemovalP2O5
        {
            get
            {

                return m_RemovalP2O5;
            }
            set
            {

                m_RemovalP2O5 = value;
                IsDirty = true;
            }
        }

        private double m_RemovalK2O = -9999.0;
        public double RemovalK2O
        {
            get
            {

                return m_RemovalK2O;
            }
            set
            {

                m_RemovalK2O = value;
                IsDirty = true;
            }
        }
        /// <summary>
        /// Starts at 0, not -9999.0 like the doubles above it. SoilTestPraw is kept separately, and
        /// nothing in this class derives one from the other.
        /// </summary>
        public double SoilTestP
        {
            get
            {

                return m_SoilTestP;
            }
            set
            {

                m_SoilTestP = value;
                IsDirty = true;
            }
        }

        public double SoilTestPraw
        {
            get
            {

                return m_SoilTestPraw;
            }
            set
            {

                m_SoilTestPraw = value;
                IsDirty = true;
            }
        }

        public double SoilTestK
        {
            get
            {

                return m_SoilTestK;
            }
            set
            {

                m_SoilTestK = value;
                IsDirty = true;
            }
        }

        /// <summary>
        /// The four application totals start at 0 and, like the soil tests, default to 0 in Map
        /// whether the column is missing or blank.
        /// </summary>
        public double ManureAppsP2O5
        {
            get
            {

                return m_ManureAppsP2O5;
            }
            set
            {

                m_ManureAppsP2O5 = value;
                IsDirty = true;
            }
        }
        public double ManureAppsK2O
        {
            get
            {

                return m_ManureAppsK2O;
            }
            set
            {

                m_ManureAppsK2O = value;
                IsDirty = true;
            }
        }
        public double FertAppsP2O5
        {
            get
            {

                return m_FertAppsP2O5;
            }
            set
            {

                m_FertAppsP2O5 = value;
                IsDirty = true;
            }
        }
        public double FertAppsK2O
        {
            get
            {

                return m_FertAppsK2O;
            }
            set
            {

                m_FertAppsK2O = value;
                IsDirty = true;
            }
        }

        private int m_InvalidModel = 1; // default to 1 for old models that don't store this setting
        /// <summary>
        /// Stored as an int with no check, so values other than 0 or 1 are kept as given.
        /// </summary>
        public int InvalidModel
        {
            get
            {

                return m_InvalidModel;
            }
            set
            {

                m_InvalidModel = value;
                IsDirty = true;
            }
        }

        private string m_ModelUpdateDate = "1980-01-01"; // default to 1980-01-01 for old models that don't store this setting
        /// <summary>
        /// Kept as text rather than a DateTime, and the setter stores any string without parsing.
        /// Null becomes "" rather than the 1980-01-01 default; Validate restores that default for
        /// an empty value.
        /// </summary>
        public string ModelUpdateDate
        {
            get
            {

                return m_ModelUpdateDate;
            }
            set
            {

                if (value == null) value = "";
                m_ModelUpdateDate = value;
                IsDirty = true;
            }
        }

        /// <summary>
        /// Each assignment goes through a setter, so any branch taken marks the plan dirty, even
        /// when "" replaces "". As a result, a freshly mapped plan with any empty text field
        /// becomes dirty after this call.
        /// </summary>
        public void Validate()
        {
            if (TillageCode is null) TillageCode = "";
            // Reassigning an empty value leaves the text unchanged but still sets IsDirty.
            if (TillageCode.Length == 0) TillageCode = "";

            if (RotCode is null) RotCode = "";
            if (RotCode.Length == 0) RotCode = "";

            if (SoilTexture is null) SoilTexture = "";
            if (SoilTexture.Length == 0) SoilTexture = "";

            if (BalReqTestP2O5 is null) BalReqTestP2O5 = "";
            if (BalReqTestP2O5.Length == 0) BalReqTestP2O5 = "";

            if (ModelUpdateDate is null) ModelUpdateDate = "1980-01-01";
            // These are the only lines here that change a value. For example, a row whose
            // ModelUpdateDate is NULL maps to "", and this line turns it into 1980-01-01.
            if (ModelUpdateDate.Length == 0) ModelUpdateDate = "1980-01-01";
        }

        /// <summary>
        /// Merges a plan into the shared in-memory list, keeping at most one plan per ID or field.
        /// Returns true only when nothing matched and the plan was appended. It also returns false
        /// when a partial match led to an update of the first match.
        /// </summary>
        public bool AddToList(FieldPlans obj, bool save)
        {
            // A plan matches when it shares either key, so one entry can match by ID and another
            // by fieldID; check keeps list order. Passing a plan that is already in the list finds
            // that plan, copies it onto itself and returns false.
            List<FieldPlans> check = BasicDataAccess.Data.FieldPlansList.FindAll(f => f.ID.Equals(obj.ID) || f.fieldID.Equals(obj.fieldID));
            // This count is fixed here and drives both the delete loop and the return value.
            int nCount = check.Count;
            if (nCount == 0)
                BasicDataAccess.Data.FieldPlansList.Add(obj);
            else
            {
                // The entry matching on both ID and fieldID is updated in place. If the matches
                // share just one of the two keys, check[0] takes the incoming values instead.
                int nIndex = check.FindIndex(f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID));
                // For example, the list holds A (ID 1, field X) and B (ID 2, field Y) and obj has
                // ID 2 and field X. Then check is [A, B], no entry matches both keys, and index 0
                // picks A.
                if (nIndex < 0) nIndex = 0;
                // After the line above nIndex is at least 0. So obj is appended here only when the
                // chosen entry is null or has an empty ID, and that entry is still the one the
                // loop below keeps while the other matches go to Delete.
                if (nIndex < 0 || check[nIndex] is null || check[nIndex].ID.Equals(Guid.Empty))
                    BasicDataAccess.Data.FieldPlansList.Add(obj);
                else
                {
                    FieldPlans obj_org = check[nIndex];
                    // CopyTo writes obj's values into obj_org in place and keeps obj_org's ID,
                    // because that ID is non-empty on this path. In the example, A takes obj's
                    // values but keeps ID 1.
                    obj_org = obj.CopyTo(obj_org.ID, obj_org);
                }
            }
            // When any match was found, every match except the kept one is deleted, and the
            // table is saved right away whatever the save flag says.
            if (nCount > 0)
            {
                // Keeps the entry matching both ID and fieldID, or check[0] when there is none.
                int nKeep = check.FindIndex(f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID));
                // Uses the same rule as nIndex, so the entry just updated is the one left. In the
                // example B is passed to Delete and the call returns false.
                if (nKeep < 0) nKeep = 0;
                for (int n = 0; n < nCount; n++)
                {
                    if (n == nKeep) continue;
                    // check is a separate list returned by FindAll, so deleting through
                    // BasicDataAccess.Data does not shift the indices used by this loop.
                    BasicDataAccess.Data.Delete(check[n]);
                }
                // If save is also true, Save runs a second time below.
                BasicDataAccess.Data.Save(typeof(FieldPlans));
            }

            // On the append path this is the only Save call, so a false flag leaves the new entry
            // added with no Save made.
            if (save) BasicDataAccess.Data.Save(typeof(FieldPlans));

            // return true if ID did not exist (and therefore was added to the list)
            return nCount == 0;
        }

        /// <summary>
        /// Copies every property declared in this class except IsDirty, each through its setter, so
        /// the target ends up dirty. An objID of Guid.Empty keeps this plan's ID on the copy, and
        /// any other value replaces it. For example, CopyTo(Guid.Empty, null) returns a new object
        /// equal to this one under Equals, while CopyTo(target.ID, target) overwrites target's
        /// values but not its ID.
        /// </summary>
        public FieldPlans CopyTo(Guid objID, FieldPlans obj)
        {
            // A new instance's random constructor ID is overwritten by the ID copy below.
            if (obj is null) obj = new FieldPlans();

            obj.ID = ID;
            obj.farmID = farmID;
            obj.fieldID = fieldID;

            obj.IsActive = IsActive;
            obj.StartYear = StartYear;
            obj.RotationLength = RotationLength;
            obj.PBalStartYear = PBalStartYear;
            obj.PBalRotationLength = PBalRotationLength;
            obj.FilterStrip = FilterStrip;
            obj.Contour = Contour;
            obj.Tiled = Tiled;
            obj.HasPotatoes = HasPotatoes;
            obj.TillageCode = TillageCode;
            obj.RotCode = RotCode;
            obj.SoilT = SoilT;
            obj.SoilK = SoilK;
            obj.SoilTexture = SoilTexture;
            obj.ConsSoilLoss = ConsSoilLoss;
            obj.CFactor = CFactor;
            obj.AvgPI = AvgPI;
            obj.AvgParticulatePI = AvgParticulatePI;
            obj.AvgSolublePI = AvgSolublePI;
            obj.AvgFrozenSolublePI = AvgFrozenSolublePI;
            obj.AvgNonFrozenSolublePI = AvgNonFrozenSolublePI;
            obj.AvgSoilSolublePI = AvgSoilSolublePI;
            obj.SedDeliveryTotal = SedDeliveryTotal;
            obj.SCI = SCI;
            obj.STIR = STIR;
            obj.BalP2O5 = BalP2O5;
            obj.BalTargetP2O5 = BalTargetP2O5;
            obj.BalReqTestP2O5 = BalReqTestP2O5;
            obj.BalK2O = BalK2O;
            obj.RemovalP2O5 = RemovalP2O5;
            obj.RemovalK2O = RemovalK2O;
            obj.SoilTestP = SoilTestP;
            obj.SoilTestPraw = SoilTestPraw;
            obj.SoilTestK = SoilTestK;
            obj.ManureAppsP2O5 = ManureAppsP2O5;
            obj.ManureAppsK2O = ManureAppsK2O;
            obj.FertAppsP2O5 = FertAppsP2O5;
            obj.FertAppsK2O = FertAppsK2O;
            obj.InvalidModel = InvalidModel;
            obj.ModelUpdateDate = ModelUpdateDate;

            // Applied after the full copy, so a non-empty objID always wins over this plan's ID.
            if (!objID.Equals(Guid.Empty)) obj.ID = objID;

            return obj;
        }

        /// <summary>
        /// Requires the exact same runtime type, then compares each property that CopyTo copies;
        /// IsDirty is ignored. Doubles are compared with ==, so a NaN in any of them makes two
        /// plans unequal, even an object compared with itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null || GetType() != obj.GetType()) return false;

            return this.ID == ((FieldPlans)obj).ID &&
                this.farmID == ((FieldPlans)obj).farmID &&
                this.fieldID == ((FieldPlans)obj).fieldID &&
                this.IsActive == ((FieldPlans)obj).IsActive &&
                this.StartYear == ((FieldPlans)obj).StartYear &&
                this.RotationLength == ((FieldPlans)obj).RotationLength &&
                this.PBalStartYear == ((FieldPlans)obj).PBalStartYear &&
                this.PBalRotationLength == ((FieldPlans)obj).PBalRotationLength &&
                this.FilterStrip == ((FieldPlans)obj).FilterStrip &&
                this.Contour == ((FieldPlans)obj).Contour &&
                this.Tiled == ((FieldPlans)obj).Tiled &&
                this.HasPotatoes == ((FieldPlans)obj).HasPotatoes &&
                this.TillageCode == ((FieldPlans)obj).TillageCode &&
                this.RotCode == ((FieldPlans)obj).RotCode &&
                this.SoilT == ((FieldPlans)obj).SoilT &&
                this.SoilK == ((FieldPlans)obj).SoilK &&
                this.SoilTexture == ((FieldPlans)obj).SoilTexture &&
                this.ConsSoilLoss == ((FieldPlans)obj).ConsSoilLoss &&
                this.CFactor == ((FieldPlans)obj).CFactor &&
                this.AvgPI == ((FieldPlans)obj).AvgPI &&
                this.AvgParticulatePI == ((FieldPlans)obj).AvgParticulatePI &&
                this.AvgSolublePI == ((FieldPlans)obj).AvgSolublePI &&
                this.AvgFrozenSolublePI == ((FieldPlans)obj).AvgFrozenSolublePI &&
                this.AvgNonFrozenSolublePI == ((FieldPlans)obj).AvgNonFrozenSolublePI &&
                this.AvgSoilSolublePI == ((FieldPlans)obj).AvgSoilSolublePI &&
                this.SedDeliveryTotal == ((FieldPlans)obj).SedDeliveryTotal &&
                this.SCI == ((FieldPlans)obj).SCI &&
                this.STIR == ((FieldPlans)obj).STIR &&
                this.BalP2O5 == ((FieldPlans)obj).BalP2O5 &&
                this.BalTargetP2O5 == ((FieldPlans)obj).BalTargetP2O5 &&
                this.BalReqTestP2O5 == ((FieldPlans)obj).BalReqTestP2O5 &&
                this.BalK2O == ((FieldPlans)obj).BalK2O &&
                this.RemovalP2O5 == ((FieldPlans)obj).RemovalP2O5 &&
                this.RemovalK2O == ((FieldPlans)obj).RemovalK2O &&
                this.SoilTestP == ((FieldPlans)obj).SoilTestP &&
                this.SoilTestPraw == ((FieldPlans)obj).SoilTestPraw &&
                this.SoilTestK == ((FieldPlans)obj).SoilTestK &&
                this.ManureAppsP2O5 == ((FieldPlans)obj).ManureAppsP2O5 &&
                this.ManureAppsK2O == ((FieldPlans)obj).ManureAppsK2O &&
                this.FertAppsP2O5 == ((FieldPlans)obj).FertAppsP2O5 &&
                this.FertAppsK2O == ((FieldPlans)obj).FertAppsK2O &&
                this.InvalidModel == ((FieldPlans)obj).InvalidModel &&
                this.ModelUpdateDate == ((FieldPlans)obj).ModelUpdateDate;
        }
        /// <summary>
        /// Uses only ID, which Equals also compares, so equal plans always share a hash code.
        /// Changing ID changes the hash, so a plan held in a hashed collection is no longer found
        /// under its old bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        /// <summary>
        /// Each column is read in its own try block, because the IDataRecord name indexer throws
        /// when the column is absent and the catch substitutes a default. A column that exists but
        /// holds DBNull gives "" from ToString, and most conversions below map that to a second
        /// default.
        /// </summary>
        private class Mapper : global::BasicDAL.Abstract.MapperBase<FieldPlans>
        {
            /// <summary>
            /// Any conversion failure, such as a FormatException from Convert, is rethrown by the
            /// outer catch, so no partly built item is returned.
            /// </summary>
            protected override FieldPlans Map(System.Data.IDataRecord record)
            {
                try
                {
                    FieldPlans item = new FieldPlans();
                    string sValue = null;

                    Guid oGuid;

                    try // get ID - create a new one if it is missing, use an empty one if it is < 36 characters
                    {
                        sValue = record["ID"].ToString();
                    }
                    catch
                    {
                        // The generated string is 36 characters and parses, so a record without an
                        // ID column gets a new random ID.
                        sValue = Guid.NewGuid().ToString();
                    }
                    // A standard hyphenated Guid string is 36 characters. Shorter text, such as a
                    // blank value or a 32-digit form without hyphens, becomes Guid.Empty.
                    if (sValue.Length < 36) sValue = Guid.Empty.ToString();
                    // If text of 36 or more characters fails to parse, ID keeps the random value
                    // from the constructor, whereas farmID and fieldID below keep Guid.Empty.
                    if (Guid.TryParse(sValue, out oGuid))
                        item.ID = oGuid;

                    try
                    {
                        sValue = record["farmID"].ToString();
                    }
                    catch
                    {
                        // A missing farmID column gives Guid.Empty, not a new Guid as for ID.
                        sValue = Guid.Empty.ToString();
                    }
                    if (sValue.Length < 36) sValue = Guid.Empty.ToString();
                    if (Guid.TryParse(sValue, out oGuid))
                        item.farmID = oGuid;

                    try
                    {
                        sValue = record["fieldID"].ToString();
                    }
                    catch
                    {
                        sValue = Guid.Empty.ToString();
                    }
                    if (sValue.Length < 36) sValue = Guid.Empty.ToString();
                    if (Guid.TryParse(sValue, out oGuid))
                        item.fieldID = oGuid;

                    try
                    {
                        sValue = record["IsActive"].ToString();
                    }
                    catch
                    {
                        sValue = "true";
                    }
                    // Convert.ToBoolean accepts only "True" or "False" text, in any case. A blank
                    // value read from the column is defaulted.
                    if (sValue == "") sValue = "true";
                    // Text such as 1 or 0, as a numeric column would give, throws FormatException
                    // here, and the whole Map call fails.
                    item.IsActive = Convert.ToBoolean(sValue);
                    try
                    {
                        sValue = record["StartYear"].ToString();
                    }
                    catch
                    {
                        sValue = "0";
                    }
                    // A blank StartYear value takes the default, like the double columns below.
                    if (sValue == "") sValue = "0";
                    // Text that is not a whole number, such as 2019.0, throws FormatException.
                    item.StartYear = Convert.ToInt32(sValue);
                    try
                    {
                        sValue = record["RotationLength"].ToString();
                    }
                    catch
                    {
                        sValue = "6";
                    }
                    // 6 matches the RotationLength field default, so a missing column, a blank
                    // value and a new object all agree.
                    if (sValue == "") sValue = "6";
                    item.RotationLength = Convert.ToInt32(sValue);
                    try
                    {
                        sValue = record["PBalStartYear"].ToString();
                    }
                    catch
                    {
                        sValue = "0";
                    }
                    if (sValue == "") sValue = "0";
                    item.PBalStartYear = Convert.ToInt32(sValue);
                    try
                    {
                        sValue = record["PBalRotationLength"].ToString();
                    }
                    catch
                    {
                        sValue = "4";
                    }
                    // 4 matches the PBalRotationLength field default for the same reason.
                    if (sValue == "") sValue = "4";
                    item.PBalRotationLength = Convert.ToInt32(sValue);
                    try
                    {
                        sValue = record["FilterStrip"].ToString();
                    }
                    catch
                    {
                        sValue = "0";
                    }
                    if (sValue == "") sValue = "0";
                    item.FilterStrip = Convert.ToInt32(sValue);
                    try
                    {
                        sValue = record["Contour"].ToString();
                    }
                    catch
                    {
                        sValue = "0";
                    }
                    if (sValue == "") sValue = "0";
                    item.Contour = Convert.ToInt32(sValue);
                    try
                    {
                        sValue = record["Tiled"].ToString();
                    }
                    catch
                    {
                        sValue = "0";
                    }
                    if (sValue == "") sValue = "0";
                    item.Tiled = Convert.ToInt32(sValue);
                    try
                    {
                        sValue = record["HasPotatoes"].ToString();
                    }
                    catch
                    {
                        sValue = "false";
                    }
                    if (sValue == "") sValue = "false";
                    // Uses false rather than true as its default and follows the same True/False
                    // text rule as IsActive.
                    item.HasPotatoes = Convert.ToBoolean(sValue);
                    try
                    {
                        sValue = record["TillageCode"].ToString();
                    }
                    catch
                    {
                        sValue = "";
                    }
                    // Text columns need no blank check: DBNull reads as "" and is stored as it is.
                    item.TillageCode = sValue;

                    try
                    {
                        sValue = record["RotCode"].ToString();
                    }
                    catch
                    {
                        sValue = "";
                    }
                    item.RotCode = sValue;

                    try
                    {
                        sValue = record["SoilT"].ToString();
                    }
                    catch
                    {
                        sValue = "0";
                    }
                    if (sValue == "") sValue = "0";
                    item.SoilT = Convert.ToDouble(sValue);
                    try
                    {
                        sValue = record["SoilK"].ToString();
                    }
                    catch
                    {
                        sValue = "0";
                    }
                    if (sValue == "") sValue = "0";
                    item.SoilK = Convert.ToDouble(sValue);
                    try
                    {
                        sValue = record["SoilTexture"].ToString();
                    }
                    catch
                    {
                        sValue = "";
                    }
                    item.SoilTexture = sValue;

                    try
                    {
                        sValue = record["ConsSoilLoss"].ToString();
                    }
                    catch
                    {
                        sValue = "0";
                    }
                    if (sValue == "") sValue = "0";
                    item.ConsSoilLoss = Convert.ToDouble(sValue);

                    try
                    {
                        sValue = record["CFactor"].ToString();
                    }
                    catch
                    {
                        sValue = "-9999";
                    }
                    // A missing column gives -9999, matching the field initializer, but a blank or
                    // null value gives 0. For example, a record whose CFactor is NULL loads 0.0,
                    // while a record without the column loads -9999.0.
                    if (sValue == "") sValue = "0";
                    item.CFactor = Convert.ToDouble(sValue);

                    try
                    {
                        sValue = record["AvgPI"].ToString();
                    }
                    catch
                    {
                        sValue = "-9999";
                    }
                    // Same two defaults as CFactor; each double column from here through
                    // RemovalK2O, apart from the text BalReqTestP2O5, follows this pattern.
                    if (sValue == "") sValue = "0";
                    item.AvgPI = Convert.ToDouble(sValue);

                    try
                    {
                        sValue = record["AvgParticulatePI"].ToString();
                    }
                    catch
                    {
                        sValue = "-9999";
                    }
                    if (sValue == "") sValue = "0";
                    item.AvgParticulatePI = Convert.ToDouble(sValue);

                    try
                    {
                        sValue = record["AvgSolublePI"].ToString();
                    }
                    catch
                    {
                        sValue = "-9999";
                    }
                    if (sValue == "") sValue = "0";
                    item.AvgSolublePI = Convert.ToDouble(sValue);

                    try
                    {
                        sValue = record["AvgFrozenSolublePI"].ToString();
                    }
                    catch
                    {
                        sValue = "-9999";
                    }
                    if (sValue == "") sValue = "0";
                    item.AvgFrozenSolublePI = Convert.ToDouble(sValue);

                    try
                    {
                        sValue = record["AvgNonFrozenSolublePI"].ToString();
                    }
                    catch
                    {
                        sValue = "-9999";
                    }
                    if (sValue == "") sValue = "0";
                    item.AvgNonFrozenSolublePI = Convert.ToDouble(sValue);

                    try
                    {
                        sValue = record["AvgSoilSolublePI"].ToString();
                    }
                    catch
                    {
                        sValue = "-9999";
                    }
                    if (sValue == "") sValue = "0";
                    item.AvgSoilSolublePI = Convert.ToDouble(sValue);

                    try
                    {
                        sValue = record["SedDeliveryTotal"].ToString();
                    }
                    catch
                    {
                        sValue = "-9999";
                    }
                    if (sValue == "") sValue = "0";
                    item.SedDeliveryTotal = Convert.ToDouble(sValue);

                    try
                    {
                        sValue = record["SCI"].ToString();
                    }
                    catch
                    {
                        sValue = "-9999";
                    }
                    if (sValue == "") sValue = "0";
                    item.SCI = Convert.ToDouble(sValue);

                    try
                    {
                        sValue = record["STIR"].ToString();
                    }
                    catch
                    {
                        sValue = "-9999";
                    }
                    if (sValue == "") sValue = "0";
                    item.STIR = Convert.ToDouble(sValue);

                    try
                    {
                        sValue = record["BalP2O5"].ToString();
                    }
                    catch
                    {
                        sValue = "-9999";
                    }
                    if (sValue == "") sValue = "0";
                    item.BalP2O5 = Convert.ToDouble(sValue);

                    try
                    {
                        sValue = record["BalTargetP2O5"].ToString();
                    }
                    catch
                    {
                        sValue = "-9999";
                    }
                    if (sValue == "") sValue = "0";
                    item.BalTargetP2O5 = Convert.ToDouble(sValue);

                    try
                    {
                        sValue = record["BalReqTestP2O5"].ToString();
                    }
                    catch
                    {
                        sValue = "";
                    }
                    // Read as text with "" as its only default, so a null value and a missing
                    // column give the same result.
                    item.BalReqTestP2O5 = sValue;

                    try
                    {
                        sValue = record["BalK2O"].ToString();
                    }
                    catch
                    {
                        sValue = "-9999";
                    }
                    if (sValue == "") sValue = "0";
                    item.BalK2O = Convert.ToDouble(sValue);

                    try
                    {
                        sValue = record["RemovalP2O5"].ToString();
                    }
                    catch
                    {
                        sValue = "-9999";
                    }
                    if (sValue == "") sValue = "0";
                    item.RemovalP2O5 = Convert.ToDouble(sValue);

                    try
                    {
                        sValue = record["RemovalK2O"].ToString();
                    }
                    catch
                    {
                        sValue = "-9999";
                    }
                    if (sValue == "") sValue = "0";
                    item.RemovalK2O = Convert.ToDouble(sValue);

                    try
                    {
                        sValue = record["SoilTestP"].ToString();
                    }
                    catch
                    {
                        sValue = "0";
                    }
                    if (sValue == "") sValue = "0";
                    // The soil tests and application totals use 0 for both a missing and a blank
                    // column.
                    item.SoilTestP = Convert.ToDouble(sValue);

                    try
                    {
                        sValue = record["SoilTestPraw"].ToString();
                    }
                    catch
                    {
                        sValue = "0";
                    }
                    if (sValue == "") sValue = "0";
                    item.SoilTestPraw = Convert.ToDouble(sValue);

                    try
                    {
                        sValue = record["SoilTestK"].ToString();
                    }
                    catch
                    {
                        sValue = "0";
                    }
                    if (sValue == "") sValue = "0";
                    item.SoilTestK = Convert.ToDouble(sValue);

                    try
                    {
                        sValue = record["ManureAppsP2O5"].ToString();
                    }
                    catch
                    {
                        sValue = "0";
                    }
                    if (sValue == "") sValue = "0";
                    item.ManureAppsP2O5 = Convert.ToDouble(sValue);

                    try
                    {
                        sValue = record["ManureAppsK2O"].ToString();
                    }
                    catch
                    {
                        sValue = "0";
                    }
                    if (sValue == "") sValue = "0";
                    item.ManureAppsK2O = Convert.ToDouble(sValue);

                    try
                    {
                        sValue = record["FertAppsP2O5"].ToString();
                    }
                    catch
                    {
                        sValue = "0";
                    }
                    if (sValue == "") sValue = "0";
                    item.FertAppsP2O5 = Convert.ToDouble(sValue);

                    try
                    {
                        sValue = record["FertAppsK2O"].ToString();
                    }
                    catch
                    {
                        sValue = "0";
                    }
                    if (sValue == "") sValue = "0";
                    item.FertAppsK2O = Convert.ToDouble(sValue);

                    try
                    {
                        sValue = record["InvalidModel"].ToString();
                    }
                    catch
                    {
                        sValue = "1";
                    }
                    // The fallback of 1 applies when the column is missing or the value is blank.
                    if (sValue == "") sValue = "1";
                    // Any whole number is accepted, not only 0 or 1.
                    item.InvalidModel = Convert.ToInt32(sValue);

                    try
                    {
                        sValue = record["ModelUpdateDate"].ToString();
                    }
                    catch
                    {
                        sValue = "1980-01-01";
                    }
                    // Unlike the other columns, a blank value is stored here as "" instead of
                    // 1980-01-01; Validate turns it into that default.
                    item.ModelUpdateDate = sValue;

                    // Must come last: every setter above marked the item dirty, and clearing the
                    // flag here lets a freshly read plan report unchanged.
                    item.IsDirty = false;
                    return item;
                }
                catch { throw; }
            }
        }

        /// <summary>
        /// GetMapper is this reader's only override, and it returns a new Mapper on each call.
        /// </summary>
        public class Reader : SnapPlusReaderBase<FieldPlans>
        {
            protected override global::BasicDAL.Abstract.MapperBase<FieldPlans> GetMapper()
            {
                return new Mapper();
            }

            public Reader() : base() { }

            public Reader(String connectionString)
                : base()
            {
                // Runs after the base constructor, so any connection string set there is replaced
                // by the one passed in.
                this.ConnectionString = connectionString;
            }
        }
    }
}
