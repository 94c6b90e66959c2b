/*
 * Holds one farm-field row in memory and turns database rows into such records. Each column has
 * its own property, and every setter marks the record dirty. Equals and GetHashCode compare
 * records by value. The nested Reader gives the base reader a private Mapper. The Mapper reads
 * each named column from an IDataRecord as text, falls back to a default when the read fails,
 * converts the text to the property's type, and clears IsDirty only after the last assignment. A
 * mapped record therefore starts clean, while one built in code starts dirty until something
 * resets the flag.
 */
using System;
using System.Data;
using BasicDAL.Abstract;

namespace SnapPlus.SnapPlusV1DAL
{
    /// <summary>
    /// Data record for one farm field as stored in the fields table. Every string property holds ""
    /// rather than null, because each string setter coalesces null to "". Equality and hashing
    /// cover every data property but leave out IsDirty.
    /// </summary>
    public class SnapFields : SnapPlusBase<SnapFields>
    {
        #region Members
        /// <summary>
        /// Each initializer matches the value the Mapper falls back to when a read fails: "" for
        /// strings, 0 for numbers and false for booleans. Equals ignores IsDirty, so a record built
        /// in code equals one mapped from a row where every read failed.
        /// </summary>
        private string m_clientID = "";
        private string m_farmID = "";
        private string m_fieldID = "";
        private string m_fieldName = "";
        private string m_fieldFsaTract = "";
        private string m_fieldFsaField = "";
        private string m_fieldGisID = "";
        private string m_fieldSubfarmName = "";
        private string m_fieldCounty = "";
        /// <summary>
        /// Starts at 0, with fieldSizeInAcres false. The Mapper yields the same pair when both
        /// columns are NULL or cannot be read.
        /// </summary>
        private double m_fieldSize = 0;
        private bool m_fieldSizeInAcres = false;
        private string m_fieldShape = "";
        private string m_fieldSoilSymbol = "";
        private string m_fieldSoilName = "";
        private string m_fieldNRestrictionSoilSymbol = "";
        private string m_fieldNRestriction = "";
        private string m_fieldSoilHydroCode = "";
        /// <summary>
        /// The double fields start at 0.0. The Mapper also produces 0.0 for an empty column, so
        /// Equals cannot tell an unset value from a stored zero.
        /// </summary>
        private double m_fieldSoilT = 0;
        private double m_fieldSlope1 = 0;
        private double m_fieldSlope1Length = 0;
        private double m_fieldSlope2 = 0;
        private double m_fieldSlope2Length = 0;
        private string m_fieldSlopeToWater = "";
        private string m_fieldSlopeLengthToWater = "";
        /// <summary>
        /// These practice values are ints that start at 0, the same value an empty column maps to.
        /// </summary>
        private int m_fieldStripCrop = 0;
        private int m_fieldContour = 0;
        private int m_fieldTerraced = 0;
        private int m_fieldBufferStrip = 0;
        private int m_fieldTiled = 0;
        private double m_fieldDistToHomeBase = 0;
        private string m_fieldNotes = "";
        private int m_fieldPlanYear = 0;
        /// <summary>
        /// The restriction flags start false. A NULL column maps to false through ToFlag, so the
        /// two cases cannot be told apart.
        /// </summary>
        private bool m_fieldWell50 = false;
        private bool m_fieldSWQMA = false;
        private bool m_fieldSinkhole = false;
        private bool m_fieldFracBedrock = false;
        private bool m_fieldTileInlet = false;
        private bool m_fieldWell200 = false;
        private bool m_fieldOtherConduit = false;
        private bool m_fieldLocalProhibition = false;
        private bool m_fieldWinterSlope = false;
        private string m_fieldRestrictionProblems = "";
        private string m_fieldRestrictionExplanations = "";
        /// <summary>
        /// Starts true, so a newly built record counts as unsaved. Only the Mapper clears it, as
        /// the last step after loading a row.
        /// </summary>
        private bool m_isDirty = true;
        #endregion
        /// <summary>
        /// Every field keeps its initializer, so a record made here reports IsDirty as true until a
        /// caller or the Mapper sets it false.
        /// </summary>
        public SnapFields() : base() { }
        #region Properties
        /// <summary>
        /// Set to true by every data setter, even when the new value matches the old one. Anything
        /// that saves the record is expected to reset it to false itself.
        /// </summary>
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
        /// <summary>
        /// Assigning null stores "". For example, after clientID = null, clientID == "" is true,
        /// and Equals treats the record like one whose clientID was set to "".
        /// </summary>
        public string clientID
        {
            get
            {
                return m_clientID;
            }
            set
            {
                // Coalescing null to "" keeps Equals and GetHashCode from failing on a null
                // string. The same pattern holds for every string setter below.
                m_clientID = value ?? ""; IsDirty = true;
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
                m_farmID = value ?? ""; IsDirty = true;
            }
        }
        public string fieldID
        {
            get
            {
                return m_fieldID;
            }
            set
            {
                m_fieldID = value ?? ""; IsDirty = true;
            }
        }
        public string fieldName
        {
            get
            {
                return m_fieldName;
            }
            set
            {
                m_fieldName = value ?? ""; IsDirty = true;
            }
        }
        public string fieldFsaTract
        {
            get
            {
                return m_fieldFsaTract;
            }
            set
            {
                m_fieldFsaTract = value ?? ""; IsDirty = true;
            }
        }
        public string fieldFsaField
        {
            get
            {
                return m_fieldFsaField;
            }
            set
            {
                m_fieldFsaField = value ?? ""; IsDirty = true;
            }
        }
        public string fieldGisID
        {
            get
            {
                return m_fieldGisID;
            }
            set
            {
                m_fieldGisID = value ?? ""; IsDirty = true;
            }
        }
        public string fieldSubfarmName
        {
            get
            {
                return m_fieldSubfarmName;
            }
            set
            {
                m_fieldSubfarmName = value ?? ""; IsDirty = true;
            }
        }
        public string fieldCounty
        {
            get
            {
                return m_fieldCounty;
            }
            set
            {
                m_fieldCounty = value ?? ""; IsDirty = true;
            }
        }
        /// <summary>
        /// No unit is fixed by this value alone; fieldSizeInAcres says how it is to be read.
        /// </summary>
        public double fieldSize
        {
            get
            {
                return m_fieldSize;
            }
            set
            {
                m_fieldSize = value; IsDirty = true;
            }
        }
        public bool fieldSizeInAcres
        {
            get
            {
                return m_fieldSizeInAcres;
            }
            set
            {
                m_fieldSizeInAcres = value; IsDirty = true;
            }
        }
        public string fieldShape
        {
            get
            {
                return m_fieldShape;
            }
            set
            {
                m_fieldShape = value ?? ""; IsDirty = true;
            }
        }
        /// <summary>
        /// String values are kept exactly as given. The Mapper does not trim them, so a column
        /// holding "Ab " keeps its trailing space, and Equals then sees it as different from "Ab".
        /// </summary>
        public string fieldSoilSymbol
        {
            get
            {
                return m_fieldSoilSymbol;
            }
            set
            {
                m_fieldSoilSymbol = value ?? ""; IsDirty = true;
            }
        }
        public string fieldSoilName
        {
            get
            {
                return m_fieldSoilName;
            }
            set
            {
                m_fieldSoilName = value ?? ""; IsDirty = true;
            }
        }
        public string fieldNRestrictionSoilSymbol
        {
            get
            {
                return m_fieldNRestrictionSoilSymbol;
            }
            set
            {
                m_fieldNRestrictionSoilSymbol = value ?? ""; IsDirty = true;
            }
        }
        public string fieldNRestriction
        {
            get
            {
                return m_fieldNRestriction;
            }
            set
            {
                m_fieldNRestriction = value ?? ""; IsDirty = true;
            }
        }
        public string fieldSoilHydroCode
        {
            get
            {
                return m_fieldSoilHydroCode;
            }
            set
            {
                m_fieldSoilHydroCode = value ?? ""; IsDirty = true;
            }
        }
        public double fieldSoilT
        {
            get
            {
                return m_fieldSoilT;
            }
            set
            {
                m_fieldSoilT = value; IsDirty = true;
            }
        }
        public double fieldSlope1
        {
            get
            {
                return m_fieldSlope1;
            }
            set
            {
                m_fieldSlope1 = value; IsDirty = true;
            }
        }
        public double fieldSlope1Length
        {
            get
            {
                return m_fieldSlope1Length;
            }
            set
            {
                m_fieldSlope1Length = value; IsDirty = true;
            }
        }
        public double fieldSlope2
        {
            get
            {
                return m_fieldSlope2;
            }
            set
            {
                m_fieldSlope2 = value; IsDirty = true;
            }
        }
        public double fieldSlope2Length
        {
            get
            {
                return m_fieldSlope2Length;
            }
            set
            {
                m_fieldSlope2Length = value; IsDirty = true;
            }
        }
        /// <summary>
        /// Held as text, unlike fieldSlope1 and fieldSlope2. The Mapper stores the column's
        /// ToString result without parsing it, so a number in this column arrives as its string
        /// form and is never checked.
        /// </summary>
        public string fieldSlopeToWater
        {
            get
            {
                return m_fieldSlopeToWater;
            }
            set
            {
                m_fieldSlopeToWater = value ?? ""; IsDirty = true;
            }
        }
        /// <summary>
        /// Like fieldSlopeToWater, this is never converted to a number. Equals compares it as a
        /// string, so "10" and "10.0" differ.
        /// </summary>
        public string fieldSlopeLengthToWater
        {
            get
            {
                return m_fieldSlopeLengthToWater;
            }
            set
            {
                m_fieldSlopeLengthToWater = value ?? ""; IsDirty = true;
            }
        }
        /// <summary>
        /// Stored as int rather than bool, and the Mapper reads it with Convert.ToInt32. An empty
        /// column value reads as 0; a non-numeric one makes the whole mapping throw. The same applies
        /// to the other practice flags below and to fieldPlanYear.
        /// </summary>
        public int fieldStripCrop
        {
            get
            {
                return m_fieldStripCrop;
            }
            set
            {
                m_fieldStripCrop = value; IsDirty = true;
            }
        }
        public int fieldContour
        {
            get
            {
                return m_fieldContour;
            }
            set
            {
                m_fieldContour = value; IsDirty = true;
            }
        }
        public int fieldTerraced
        {
            get
            {
                return m_fieldTerraced;
            }
            set
            {
                m_fieldTerraced = value; IsDirty = true;
            }
        }
        public int fieldBufferStrip
        {
            get
            {
                return m_fieldBufferStrip;
            }
            set
            {
                m_fieldBufferStrip = value; IsDirty = true;
            }
        }
        public int fieldTiled
        {
            get
            {
                return m_fieldTiled;
            }
            set
            {
                m_fieldTiled = value; IsDirty = true;
            }
        }
        /// <summary>
        /// Mapped with the same read-default-convert steps as the other doubles. An empty column
        /// gives 0.0, and text that is not a number makes the whole mapping throw.
        /// </summary>
        public double fieldDistToHomeBase
        {
            get
            {
                return m_fieldDistToHomeBase;
            }
            set
            {
                m_fieldDistToHomeBase = value; IsDirty = true;
            }
        }
        /// <summary>
        /// Free text. Equals compares it ordinally, so notes that differ only in case or in
        /// trailing spaces make two records unequal.
        /// </summary>
        public string fieldNotes
        {
            get
            {
                return m_fieldNotes;
            }
            set
            {
                m_fieldNotes = value ?? ""; IsDirty = true;
            }
        }
        /// <summary>
        /// An empty or unreadable column maps to 0, which cannot be told apart here from a stored
        /// 0.
        /// </summary>
        public int fieldPlanYear
        {
            get
            {
                return m_fieldPlanYear;
            }
            set
            {
                m_fieldPlanYear = value; IsDirty = true;
            }
        }
        /// <summary>
        /// All restriction flags come from ToFlag in the Mapper. A column holding "1", "-1" or
        /// "True" gives true. A column holding "0", "False" or NULL gives false.
        /// </summary>
        public bool fieldWell50
        {
            get
            {
                return m_fieldWell50;
            }
            set
            {
                m_fieldWell50 = value; IsDirty = true;
            }
        }
        public bool fieldSWQMA
        {
            get
            {
                return m_fieldSWQMA;
            }
            set
            {
                m_fieldSWQMA = value; IsDirty = true;
            }
        }
        public bool fieldSinkhole
        {
            get
            {
                return m_fieldSinkhole;
            }
            set
            {
                m_fieldSinkhole = value; IsDirty = true;
            }
        }
        public bool fieldFracBedrock
        {
            get
            {
                return m_fieldFracBedrock;
            }
            set
            {
                m_fieldFracBedrock = value; IsDirty = true;
            }
        }
        public bool fieldTileInlet
        {
            get
            {
                return m_fieldTileInlet;
            }
            set
            {
                m_fieldTileInlet = value; IsDirty = true;
            }
        }
        public bool fieldWell200
        {
            get
            {
                return m_fieldWell200;
            }
            set
            {
                m_fieldWell200 = value; IsDirty = true;
            }
        }
        public bool fieldOtherConduit
        {
            get
            {
                return m_fieldOtherConduit;
            }
            set
            {
                m_fieldOtherConduit = value; IsDirty = true;
            }
        }
        public bool fieldLocalProhibition
        {
            get
            {
                return m_fieldLocalProhibition;
            }
            set
            {
                m_fieldLocalProhibition = value; IsDirty = true;
            }
        }
        public bool fieldWinterSlope
        {
            get
            {
                return m_fieldWinterSlope;
            }
            set
            {
                m_fieldWinterSlope = value; IsDirty = true;
            }
        }
        /// <summary>
        /// Stored without parsing, like the other string columns. A NULL column maps to "" through
        /// DBNull's ToString.
        /// </summary>
        public string fieldRestrictionProblems
        {
            get
            {
                return m_fieldRestrictionProblems;
            }
            set
            {
                m_fieldRestrictionProblems = value ?? ""; IsDirty = true;
            }
        }
        public string fieldRestrictionExplanations
        {
            get
            {
                return m_fieldRestrictionExplanations;
            }
            set
            {
                m_fieldRestrictionExplanations = value ?? ""; IsDirty = true;
            }
        }
        #endregion
        /// <summary>
        /// Because the setters already coalesce null to "", none of these checks can pass for
        /// values set through the properties. The method only restates that rule.
        /// </summary>
        public void Validate()
        {
            //
            // Make sure no nulls exist in string properties.  Replace with empty strings.
            //
            if (clientID == null) { clientID = ""; }
            if (farmID == null) { farmID = ""; }
            if (fieldID == null) { fieldID = ""; }
            if (fieldName == null) { fieldName = ""; }
            if (fieldFsaTract == null) { fieldFsaTract = ""; }
            if (fieldFsaField == null) { fieldFsaField = ""; }
            if (fieldGisID == null) { fieldGisID = ""; }
            if (fieldSubfarmName == null) { fieldSubfarmName = ""; }
            if (fieldCounty == null) { fieldCounty = ""; }
            if (fieldShape == null) { fieldShape = ""; }
            if (fieldSoilSymbol == null) { fieldSoilSymbol = ""; }
            if (fieldSoilName == null) { fieldSoilName = ""; }
            if (fieldNRestrictionSoilSymbol == null) { fieldNRestrictionSoilSymbol = ""; }
            if (fieldNRestriction == null) { fieldNRestriction = ""; }
            if (fieldSoilHydroCode == null) { fieldSoilHydroCode = ""; }
            if (fieldSlopeToWater == null) { fieldSlopeToWater = ""; }
            if (fieldSlopeLengthToWater == null) { fieldSlopeLengthToWater = ""; }
            if (fieldNotes == null) { fieldNotes = ""; }
            if (fieldRestrictionProblems == null) { fieldRestrictionProblems = ""; }
            if (fieldRestrictionExplanations == null) { fieldRestrictionExplanations = ""; }
        }
        /// <summary>
        /// Needs an exact runtime type match, so a subclass instance never equals a base instance.
        /// Strings compare by value and ordinally. Doubles use ==, so a NaN in any double property
        /// makes a record unequal to itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Null or a different runtime type returns false before any cast, so the repeated
            // casts below cannot throw InvalidCastException. The && chain stops at the first
            // property that differs.
            if (obj == null || this.GetType() != obj.GetType())
                return false;
            else
                return (clientID == ((SnapFields)obj).clientID &&
                        farmID == ((SnapFields)obj).farmID &&
                        fieldID == ((SnapFields)obj).fieldID &&
                        fieldName == ((SnapFields)obj).fieldName &&
                        fieldFsaTract == ((SnapFields)obj).fieldFsaTract &&
                        fieldFsaField == ((SnapFields)obj).fieldFsaField &&
                        fieldGisID == ((SnapFields)obj).fieldGisID &&
                        fieldSubfarmName == ((SnapFields)obj).fieldSubfarmName &&
                        fieldCounty == ((SnapFields)obj).fieldCounty &&
                        fieldSize == ((SnapFields)obj).fieldSize &&
                        fieldSizeInAcres == ((SnapFields)obj).fieldSizeInAcres &&
                        fieldShape == ((SnapFields)obj).fieldShape &&
                        fieldSoilSymbol == ((SnapFields)obj).fieldSoilSymbol &&
                        fieldSoilName == ((SnapFields)obj).fieldSoilName &&
                        fieldNRestrictionSoilSymbol == ((SnapFields)obj).fieldNRestrictionSoilSymbol &&
                        fieldNRestriction == ((SnapFields)obj).fieldNRestriction &&
                        fieldSoilHydroCode == ((SnapFields)obj).fieldSoilHydroCode &&
                        fieldSoilT == ((SnapFields)obj).fieldSoilT &&
                        fieldSlope1 == ((SnapFields)obj).fieldSlope1 &&
                        fieldSlope1Length == ((SnapFields)obj).fieldSlope1Length &&
                        fieldSlope2 == ((SnapFields)obj).fieldSlope2 &&
                        fieldSlope2Length == ((SnapFields)obj).fieldSlope2Length &&
                        fieldSlopeToWater == ((SnapFields)obj).fieldSlopeToWater &&
                        fieldSlopeLengthToWater == ((SnapFields)obj).fieldSlopeLengthToWater &&
                        fieldStripCrop == ((SnapFields)obj).fieldStripCrop &&
                        fieldContour == ((SnapFields)obj).fieldContour &&
                        fieldTerraced == ((SnapFields)obj).fieldTerraced &&
                        fieldBufferStrip == ((SnapFields)obj).fieldBufferStrip &&
                        fieldTiled == ((SnapFields)obj).fieldTiled &&
                        fieldDistToHomeBase == ((SnapFields)obj).fieldDistToHomeBase &&
                        fieldNotes == ((SnapFields)obj).fieldNotes &&
                        fieldPlanYear == ((SnapFields)obj).fieldPlanYear &&
                        fieldWell50 == ((SnapFields)obj).fieldWell50 &&
                        fieldSWQMA == ((SnapFields)obj).fieldSWQMA &&
                        fieldSinkhole == ((SnapFields)obj).fieldSinkhole &&
                        fieldFracBedrock == ((SnapFields)obj).fieldFracBedrock &&
                        fieldTileInlet == ((SnapFields)obj).fieldTileInlet &&
                        fieldWell200 == ((SnapFields)obj).fieldWell200 &&
                        fieldOtherConduit == ((SnapFields)obj).fieldOtherConduit &&
                        fieldLocalProhibition == ((SnapFields)obj).fieldLocalProhibition &&
                        fieldWinterSlope == ((SnapFields)obj).fieldWinterSlope &&
                        fieldRestrictionProblems == ((SnapFields)obj).fieldRestrictionProblems &&
                        fieldRestrictionExplanations == ((SnapFields)obj).fieldRestrictionExplanations);
        }

        /// <summary>
        /// XOR of all property hashes, so it matches Equals over the same properties. It depends on
        /// no string being null, which the setters guarantee. Equal values in two properties
        /// cancel: two empty strings together contribute 0. Because it is built from mutable
        /// properties, a record should not be changed while it is a key in a hash set or
        /// dictionary.
        /// </summary>
        public override int GetHashCode()
        {
            // The leading 0 leaves the result unchanged. Cancellation also hits numbers: an int
            // hashes to itself and a true bool hashes to 1. So fieldStripCrop = 1 with fieldTiled
            // = 1 gives 1 ^ 1 = 0, and fieldWell50 = true with fieldContour = 1 also gives 0. Such
            // records share a hash with the all-default record, though Equals tells them apart.
            return 0 ^
                   clientID.GetHashCode() ^
                   farmID.GetHashCode() ^
                   fieldID.GetHashCode() ^
                   fieldName.GetHashCode() ^
                   fieldFsaTract.GetHashCode() ^
                   fieldFsaField.GetHashCode() ^
                   fieldGisID.GetHashCode() ^
                   fieldSubfarmName.GetHashCode() ^
                   fieldCounty.GetHashCode() ^
                   fieldSize.GetHashCode() ^
                   fieldSizeInAcres.GetHashCode() ^
                   fieldShape.GetHashCode() ^
                   fieldSoilSymbol.GetHashCode() ^
                   fieldSoilName.GetHashCode() ^
                   fieldNRestrictionSoilSymbol.GetHashCode() ^
                   fieldNRestriction.GetHashCode() ^
                   fieldSoilHydroCode.GetHashCode() ^
                   fieldSoilT.GetHashCode() ^
                   fieldSlope1.GetHashCode() ^
                   fieldSlope1Length.GetHashCode() ^
                   fieldSlope2.GetHashCode() ^
                   fieldSlope2Length.GetHashCode() ^
                   fieldSlopeToWater.GetHashCode() ^
                   fieldSlopeLengthToWater.GetHashCode() ^
                   fieldStripCrop.GetHashCode() ^
                   fieldContour.GetHashCode() ^
                   fieldTerraced.GetHashCode() ^
                   fieldBufferStrip.GetHashCode() ^
                   fieldTiled.GetHashCode() ^
                   fieldDistToHomeBase.GetHashCode() ^
                   fieldNotes.GetHashCode() ^
                   fieldPlanYear.GetHashCode() ^
                   fieldWell50.GetHashCode() ^
                   fieldSWQMA.GetHashCode() ^
                   fieldSinkhole.GetHashCode() ^
                   fieldFracBedrock.GetHashCode() ^
                   fieldTileInlet.GetHashCode() ^
                   fieldWell200.GetHashCode() ^
                   fieldOtherConduit.GetHashCode() ^
                   fieldLocalProhibition.GetHashCode() ^
                   fieldWinterSlope.GetHashCode() ^
                   fieldRestrictionProblems.GetHashCode() ^
                   fieldRestrictionExplanations.GetHashCode();
        }

        #region Implementations

        /// <summary>
        /// Builds one SnapFields from a database row. A column that is missing or throws on access
        /// falls back to a default: "" for strings, 0 for numbers, false for booleans. The
        /// per-column catch only covers the read. Conversion failures go on to the outer catch,
        /// which rethrows them.
        /// </summary>
        private class Mapper : MapperBase<SnapFields>
        {
            /// <summary>
            /// Looks up each column by name, so the order of columns in the row does not matter,
            /// and any extra columns are ignored. Strings go straight into their properties.
            /// Numbers and flags go through a conversion, and the first conversion that throws
            /// abandons the item.
            /// </summary>
            protected override SnapFields Map(IDataRecord record)
            {
                try
                {
                    // The new item begins with every default and IsDirty true. Each assignment
                    // below overwrites one property and sets IsDirty again.
                    SnapFields item = new SnapFields();
                    // One scratch variable is reused for every column. Each try block assigns it
                    // in both branches, so no value carries over from the previous column.
                    string recOrdStr = null;
                    // A NULL column gives "", because DBNull.ToString returns an empty string. So
                    // a NULL clientID and a missing clientID column both store "".
                    try { recOrdStr = record["clientID"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.clientID = recOrdStr;
                    try { recOrdStr = record["farmID"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.farmID = recOrdStr;
                    try { recOrdStr = record["fieldID"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.fieldID = recOrdStr;
                    try { recOrdStr = record["fieldName"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.fieldName = recOrdStr;
                    try { recOrdStr = record["fieldFsaTract"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.fieldFsaTract = recOrdStr;
                    try { recOrdStr = record["fieldFsaField"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.fieldFsaField = recOrdStr;
                    try { recOrdStr = record["fieldGisID"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.fieldGisID = recOrdStr;
                    try { recOrdStr = record["fieldSubfarmName"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.fieldSubfarmName = recOrdStr;
                    try { recOrdStr = record["fieldCounty"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.fieldCounty = recOrdStr;
                    try { recOrdStr = record["fieldSize"].ToString(); }
                    catch { recOrdStr = (0d).ToString(); }
                    if (recOrdStr == "") { recOrdStr = "0"; }
                    item.fieldSize = Convert.ToDouble(recOrdStr);
                    // A DBNull in this column gives "", which reads as false. Integer text reads
                    // as true when non-zero. Otherwise only the literals "True" and "False" parse,
                    // ignoring case.
                    try { recOrdStr = record["fieldSizeInAcres"].ToString(); }
                    catch { recOrdStr = (false).ToString(); }
                    // A failed read falls back to "False". int.TryParse rejects it, and
                    // Convert.ToBoolean turns it into false, the same result a NULL column gives
                    // through "".
                    item.fieldSizeInAcres = ToFlag(recOrdStr);
                    try { recOrdStr = record["fieldShape"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.fieldShape = recOrdStr;
                    try { recOrdStr = record["fieldSoilSymbol"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.fieldSoilSymbol = recOrdStr;
                    try { recOrdStr = record["fieldSoilName"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.fieldSoilName = recOrdStr;
                    try { recOrdStr = record["fieldNRestrictionSoilSymbol"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.fieldNRestrictionSoilSymbol = recOrdStr;
                    try { recOrdStr = record["fieldNRestriction"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.fieldNRestriction = recOrdStr;
                    try { recOrdStr = record["fieldSoilHydroCode"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.fieldSoilHydroCode = recOrdStr;
                    try { recOrdStr = record["fieldSoilT"].ToString(); }
                    catch { recOrdStr = (0d).ToString(); }
                    if (recOrdStr == "") { recOrdStr = "0"; }
                    item.fieldSoilT = Convert.ToDouble(recOrdStr);
                    try { recOrdStr = record["fieldSlope1"].ToString(); }
                    catch { recOrdStr = (0d).ToString(); }
                    if (recOrdStr == "") { recOrdStr = "0"; }
                    item.fieldSlope1 = Convert.ToDouble(recOrdStr);
                    try { recOrdStr = record["fieldSlope1Length"].ToString(); }
                    catch { recOrdStr = (0d).ToString(); }
                    if (recOrdStr == "") { recOrdStr = "0"; }
                    item.fieldSlope1Length = Convert.ToDouble(recOrdStr);
                    try { recOrdStr = record["fieldSlope2"].ToString(); }
                    catch { recOrdStr = (0d).ToString(); }
                    if (recOrdStr == "") { recOrdStr = "0"; }
                    item.fieldSlope2 = Convert.ToDouble(recOrdStr);
                    try { recOrdStr = record["fieldSlope2Length"].ToString(); }
                    catch { recOrdStr = (0d).ToString(); }
                    if (recOrdStr == "") { recOrdStr = "0"; }
                    item.fieldSlope2Length = Convert.ToDouble(recOrdStr);
                    // No numeric conversion happens here, unlike the slope values just above.
                    // Whatever the column's ToString yields is stored unchanged.
                    try { recOrdStr = record["fieldSlopeToWater"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.fieldSlopeToWater = recOrdStr;
                    try { recOrdStr = record["fieldSlopeLengthToWater"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.fieldSlopeLengthToWater = recOrdStr;
                    // A DBNull value gives "", which is replaced by "0" as for the double columns.
                    try { recOrdStr = record["fieldStripCrop"].ToString(); }
                    catch { recOrdStr = (0).ToString(); }
                    if (recOrdStr == "") { recOrdStr = "0"; }
                    // Convert.ToInt32 accepts only integer text. "1" gives 1 and "-3" gives -3,
                    // but "1.5" or "True" throws FormatException and ends the mapping of this row.
                    item.fieldStripCrop = Convert.ToInt32(recOrdStr);
                    try { recOrdStr = record["fieldContour"].ToString(); }
                    catch { recOrdStr = (0).ToString(); }
                    if (recOrdStr == "") { recOrdStr = "0"; }
                    item.fieldContour = Convert.ToInt32(recOrdStr);
                    try { recOrdStr = record["fieldTerraced"].ToString(); }
                    catch { recOrdStr = (0).ToString(); }
                    if (recOrdStr == "") { recOrdStr = "0"; }
                    item.fieldTerraced = Convert.ToInt32(recOrdStr);
                    try { recOrdStr = record["fieldBufferStrip"].ToString(); }
                    catch { recOrdStr = (0).ToString(); }
                    if (recOrdStr == "") { recOrdStr = "0"; }
                    item.fieldBufferStrip = Convert.ToInt32(recOrdStr);
                    try { recOrdStr = record["fieldTiled"].ToString(); }
                    catch { recOrdStr = (0).ToString(); }
                    if (recOrdStr == "") { recOrdStr = "0"; }
                    item.fieldTiled = Convert.ToInt32(recOrdStr);
                    try { recOrdStr = record["fieldDistToHomeBase"].ToString(); }
                    catch { recOrdStr = (0d).ToString(); }
                    if (recOrdStr == "") { recOrdStr = "0"; }
                    item.fieldDistToHomeBase = Convert.ToDouble(recOrdStr);
                    try { recOrdStr = record["fieldNotes"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.fieldNotes = recOrdStr;
                    try { recOrdStr = record["fieldPlanYear"].ToString(); }
                    catch { recOrdStr = (0).ToString(); }
                    if (recOrdStr == "") { recOrdStr = "0"; }
                    // Parsed as an int with no range check. "0" and an empty column both give 0,
                    // and any integer text is stored as it reads.
                    item.fieldPlanYear = Convert.ToInt32(recOrdStr);
                    // Same parsing rule as fieldSizeInAcres: "" reads as false, integer text as
                    // non-zero, otherwise "True" or "False". This applies to every restriction
                    // flag below.
                    try { recOrdStr = record["fieldWell50"].ToString(); }
                    catch { recOrdStr = (false).ToString(); }
                    // Examples: "1" gives true, "0" gives false, "-1" gives true, " true " gives
                    // true, and "Yes" throws FormatException, which leaves Map through its outer
                    // catch.
                    item.fieldWell50 = ToFlag(recOrdStr);
                    try { recOrdStr = record["fieldSWQMA"].ToString(); }
                    catch { recOrdStr = (false).ToString(); }
                    item.fieldSWQMA = ToFlag(recOrdStr);
                    try { recOrdStr = record["fieldSinkhole"].ToString(); }
                    catch { recOrdStr = (false).ToString(); }
                    item.fieldSinkhole = ToFlag(recOrdStr);
                    try { recOrdStr = record["fieldFracBedrock"].ToString(); }
                    catch { recOrdStr = (false).ToString(); }
                    item.fieldFracBedrock = ToFlag(recOrdStr);
                    try { recOrdStr = record["fieldTileInlet"].ToString(); }
                    catch { recOrdStr = (false).ToString(); }
                    item.fieldTileInlet = ToFlag(recOrdStr);
                    try { recOrdStr = record["fieldWell200"].ToString(); }
                    catch { recOrdStr = (false).ToString(); }
                    item.fieldWell200 = ToFlag(recOrdStr);
                    try { recOrdStr = record["fieldOtherConduit"].ToString(); }
                    catch { recOrdStr = (false).ToString(); }
                    item.fieldOtherConduit = ToFlag(recOrdStr);
                    try { recOrdStr = record["fieldLocalProhibition"].ToString(); }
                    catch { recOrdStr = (false).ToString(); }
                    item.fieldLocalProhibition = ToFlag(recOrdStr);
                    try { recOrdStr = record["fieldWinterSlope"].ToString(); }
                    catch { recOrdStr = (false).ToString(); }
                    item.fieldWinterSlope = ToFlag(recOrdStr);
                    try { recOrdStr = record["fieldRestrictionProblems"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.fieldRestrictionProblems = recOrdStr;
                    try { recOrdStr = record["fieldRestrictionExplanations"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.fieldRestrictionExplanations = recOrdStr;
                    // Must run after all property assignments, because each setter raises IsDirty
                    // again. Moving it earlier would make every loaded record look unsaved.
                    item.IsDirty = false;
                    // By this point every property holds a converted value and IsDirty is false,
                    // so the caller gets a clean record.
                    return item;
                }
                catch { throw; }
            }

            /// <summary>
            /// Turns column text into a bool. Empty text, as from NULL, gives false. Text that
            /// int.TryParse accepts gives true when it is non-zero. Any other text goes to
            /// Convert.ToBoolean, which accepts "True" or "False" in any case with surrounding
            /// whitespace, and throws FormatException for anything else.
            /// </summary>
            private static bool ToFlag(string text)
            {
                if (text == "") { return false; }
                int number;
                // int.TryParse runs first because Convert.ToBoolean throws on "1" and "0". Without
                // this step, an integer-stored flag would break the mapping of the whole row.
                if (int.TryParse(text, out number)) { return number != 0; }
                return Convert.ToBoolean(text);
            }
        }

        /// <summary>
        /// Reader that loads SnapFields rows by pairing the shared reader base with this class's
        /// private Mapper.
        /// </summary>
        public class Reader : SnapPlusReaderBase<SnapFields>
        {
            /// <summary>
            /// Returns a new Mapper on every call. Mapper is private, so this override is the only
            /// way code outside SnapFields gets one. Mapper keeps no fields, so a fresh instance
            /// maps a row exactly as any other would.
            /// </summary>
            protected override MapperBase<SnapFields> GetMapper()
            {
                return new SnapFields.Mapper();
            }
            public Reader() { }
            /// <summary>
            /// Sets the connection string on the base. The parameterless overload leaves it at
            /// whatever the base provides.
            /// </summary>
            public Reader(string connectionString)
            {
                // This only stores the value on the base class's ConnectionString. The constructor
                // opens nothing and does not check the string.
                base.ConnectionString = connectionString;
            }
        }
        #endregion
    }
}
