/*
 * Holds one season record as a plain object: client, farm and field identifiers, a season year,
 * and a long list of numeric, bool, text and date values. Each data property setter stores its
 * value, turning a null string into empty text, and then marks the object dirty. A new instance
 * therefore starts dirty, and any later assignment makes it dirty again. The nested Mapper builds
 * an instance from one IDataRecord column by column, using a default for any column that is
 * missing or NULL, and clears the dirty flag only after the last column is set. Reader gives that
 * Mapper to its base class. Equals and GetHashCode work over the data properties and ignore
 * IsDirty.
 */
using System;
using System.Data.SQLite;

namespace SnapPlus.SnapPlusV1DAL
{
	/// <summary>
	/// SnapSeasons passes itself as the type argument of SnapPlusBase. Its own members only hold
	/// values, compare them and map records; the connection string is given to the nested Reader,
	/// not to this class.
	/// </summary>
	public class SnapSeasons : SnapPlusBase<SnapSeasons>
    {
		/// <summary>
        /// Gets / Sets IsDirty; true indicated information was change.
        /// </summary>
        ///  
        public bool IsDirty
        {
            // A new instance reports true, because m_isDirty starts as true. Each data property
            // setter sets it back to true. Only an explicit false clears it, such as the
            // assignment at the end of Mapper.Map, so a freshly loaded object reads false until a
            // caller changes something.
            get { return this.m_isDirty; }
            // Assigning IsDirty changes only the flag; no data field is touched and no other
            // property reacts to it.
            set { this.m_isDirty = value; }
        }
		
		/// <summary>
        /// Gets / Sets the clientID
        /// </summary>
        public string clientID
        {
            // Returns empty text rather than null, both on a new instance (m_clientID starts as
            // empty text) and after a null assignment. Equals can therefore compare with == and
            // GetHashCode can call clientID.GetHashCode without a null check.
            get { return this.m_clientID; }
            // The setter does not compare with the old value, so assigning "A" to a clientID that
            // already holds "A" still sets IsDirty to true. Every other data setter follows the
            // same store-then-mark pattern.
            set { string aValue = (value ?? ""); this.m_clientID = aValue; IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the farmID
        /// </summary>
        public string farmID
        {
            // Same null-to-empty rule as clientID. After loading, an absent or NULL farmID column
            // gives empty text rather than null.
            get { return this.m_farmID; }
            set { string aValue = (value ?? ""); this.m_farmID = aValue; IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the fieldID
        /// </summary>
        public string fieldID
        {
            // Stored exactly as given, with no trimming or case folding, so Equals treats "F1" and
            // "f1" as different values.
            get { return this.m_fieldID; }
            set { string aValue = (value ?? ""); this.m_fieldID = aValue; IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonYear
        /// </summary>
        public int seasonYear
        {
            // Mapper fills this with Convert.ToInt32 on the column's text, which accepts only
            // whole-number text. A stored 2019 loads as 2019, a NULL or missing column loads as 0,
            // and text such as "2019.5" throws a FormatException out of Map.
            get { return this.m_seasonYear; }
            // No range check is made: zero, negative and very large years are all stored as given.
            set { this.m_seasonYear = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonCrop
        /// </summary>
        public string seasonCrop
        {
            // Mapper copies the record's text here unchanged, so whatever value type the
            // seasonCrop column holds arrives as its ToString form.
            get { return this.m_seasonCrop; }
            set { string aValue = (value ?? ""); this.m_seasonCrop = aValue; IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonYieldGoal
        /// </summary>
        public string seasonYieldGoal
        {
            // Kept as text rather than a number. A numeric column value of 150 loads as the string
            // "150", and Equals compares it as text, so "150" and "150.0" are not equal.
            get { return this.m_seasonYieldGoal; }
            set { string aValue = (value ?? ""); this.m_seasonYieldGoal = aValue; IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonTillage
        /// </summary>
        public string seasonTillage
        {
            // Uses the same null-to-empty storage as the other text properties. Empty text is also
            // what Mapper writes when the seasonTillage column is NULL or absent.
            get { return this.m_seasonTillage; }
            set { string aValue = (value ?? ""); this.m_seasonTillage = aValue; IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonResidue
        /// </summary>
        public double seasonResidue
        {
            get { return this.m_seasonResidue; }
            set { this.m_seasonResidue = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonIrrigated
        /// </summary>
        public bool seasonIrrigated
        {
            // Loaded with Convert.ToBoolean, which accepts "True" or "False" in any letter case
            // and throws on other text such as "1". A NULL or absent column becomes false.
            get { return this.m_seasonIrrigated; }
            set { this.m_seasonIrrigated = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonModelsNotFresh
        /// </summary>
        public bool seasonModelsNotFresh
        {
            // Defaults to false on a new instance and also when Mapper meets a NULL or absent
            // column, so a row without this column loads as false.
            get { return this.m_seasonModelsNotFresh; }
            set { this.m_seasonModelsNotFresh = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonLegumeCreditDensity
        /// </summary>
        public int seasonLegumeCreditDensity
        {
            // Mapper parses this as a whole number with Convert.ToInt32. A value stored as the
            // double 2.0 reaches Map as the text "2" and loads as 2, while 2.5 reaches it as "2.5"
            // and throws.
            get { return this.m_seasonLegumeCreditDensity; }
            set { this.m_seasonLegumeCreditDensity = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonLegumeCreditRegrowth
        /// </summary>
        public int seasonLegumeCreditRegrowth
        {
            // Handled like seasonLegumeCreditDensity: empty text becomes "0" before parsing, so
            // NULL loads as 0.
            get { return this.m_seasonLegumeCreditRegrowth; }
            set { this.m_seasonLegumeCreditRegrowth = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonAdditionalNCredit
        /// </summary>
        public double seasonAdditionalNCredit
        {
            // Holds whatever value is assigned. Nothing in this class adds it into
            // seasonTotalCreditsN or any other total.
            get { return this.m_seasonAdditionalNCredit; }
            set { this.m_seasonAdditionalNCredit = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonSpecialN
        /// </summary>
        public double seasonSpecialN
        {
            // seasonSpecialN, seasonSpecialP and seasonSpecialK are three independent doubles.
            // Setting one changes only its own field and IsDirty.
            get { return this.m_seasonSpecialN; }
            set { this.m_seasonSpecialN = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonSpecialP
        /// </summary>
        public double seasonSpecialP
        {
            get { return this.m_seasonSpecialP; }
            set { this.m_seasonSpecialP = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonSpecialK
        /// </summary>
        public double seasonSpecialK
        {
            get { return this.m_seasonSpecialK; }
            set { this.m_seasonSpecialK = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonLimePlowDepth
        /// </summary>
        public double seasonLimePlowDepth
        {
            // No unit conversion happens here. A value read from the record is stored as parsed,
            // and a value a caller assigns is stored as given.
            get { return this.m_seasonLimePlowDepth; }
            set { this.m_seasonLimePlowDepth = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonLimeRec
        /// </summary>
        public double seasonLimeRec
        {
            get { return this.m_seasonLimeRec; }
            set { this.m_seasonLimeRec = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonCropPrice
        /// </summary>
        public double seasonCropPrice
        {
            // Stored separately from seasonNPrice and seasonPriceRatio. Changing either price does
            // not recompute the ratio, which keeps its old value until it is assigned.
            get { return this.m_seasonCropPrice; }
            set { this.m_seasonCropPrice = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonNPrice
        /// </summary>
        public double seasonNPrice
        {
            get { return this.m_seasonNPrice; }
            set { this.m_seasonNPrice = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonPriceRatio
        /// </summary>
        public double seasonPriceRatio
        {
            // May hold any double, including zero or a negative value. This class does no division
            // and no range check on it.
            get { return this.m_seasonPriceRatio; }
            set { this.m_seasonPriceRatio = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonMRTNRange
        /// </summary>
        public int seasonMRTNRange
        {
            // One of the int properties. Mapper reads it with Convert.ToInt32 and the same
            // empty-to-zero rule as seasonYear.
            get { return this.m_seasonMRTNRange; }
            set { this.m_seasonMRTNRange = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonNRec
        /// </summary>
        public double seasonNRec
        {
            // seasonNRec, seasonPRec and seasonKRec are plain stored doubles. Neither the Adj nor
            // the Crop2 properties are derived from them in this class.
            get { return this.m_seasonNRec; }
            set { this.m_seasonNRec = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonPRec
        /// </summary>
        public double seasonPRec
        {
            get { return this.m_seasonPRec; }
            set { this.m_seasonPRec = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonKRec
        /// </summary>
        public double seasonKRec
        {
            get { return this.m_seasonKRec; }
            set { this.m_seasonKRec = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonNRecCrop2
        /// </summary>
        public double seasonNRecCrop2
        {
            // The Crop2 values are kept alongside the first-crop recommendations. Equals and
            // GetHashCode include them separately.
            get { return this.m_seasonNRecCrop2; }
            set { this.m_seasonNRecCrop2 = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonPRecCrop2
        /// </summary>
        public double seasonPRecCrop2
        {
            get { return this.m_seasonPRecCrop2; }
            set { this.m_seasonPRecCrop2 = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonKRecCrop2
        /// </summary>
        public double seasonKRecCrop2
        {
            get { return this.m_seasonKRecCrop2; }
            set { this.m_seasonKRecCrop2 = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonNCarryover
        /// </summary>
        public double seasonNCarryover
        {
            // Each carryover value is stored on its own. Assigning seasonNCarryover does not
            // change seasonNTotalNeeds or any other total.
            get { return this.m_seasonNCarryover; }
            set { this.m_seasonNCarryover = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonPCarryover
        /// </summary>
        public double seasonPCarryover
        {
            get { return this.m_seasonPCarryover; }
            set { this.m_seasonPCarryover = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonKCarryover
        /// </summary>
        public double seasonKCarryover
        {
            get { return this.m_seasonKCarryover; }
            set { this.m_seasonKCarryover = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonNTotalNeeds
        /// </summary>
        public double seasonNTotalNeeds
        {
            // The total-needs properties are stored values, not sums computed here. They keep
            // their last assigned or loaded value when any input property changes.
            get { return this.m_seasonNTotalNeeds; }
            set { this.m_seasonNTotalNeeds = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonPTotalNeeds
        /// </summary>
        public double seasonPTotalNeeds
        {
            get { return this.m_seasonPTotalNeeds; }
            set { this.m_seasonPTotalNeeds = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonKTotalNeeds
        /// </summary>
        public double seasonKTotalNeeds
        {
            get { return this.m_seasonKTotalNeeds; }
            set { this.m_seasonKTotalNeeds = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonPriorLegumeCreditN
        /// </summary>
        public double seasonPriorLegumeCreditN
        {
            get { return this.m_seasonPriorLegumeCreditN; }
            set { this.m_seasonPriorLegumeCreditN = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the season2PriorManureCreditN
        /// </summary>
        public double season2PriorManureCreditN
        {
            // The season2Prior and season1Prior groups each hold separate N, P and K doubles. The
            // digit is part of both the property name and the column name that Mapper looks up.
            get { return this.m_season2PriorManureCreditN; }
            set { this.m_season2PriorManureCreditN = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the season2PriorManureCreditP
        /// </summary>
        public double season2PriorManureCreditP
        {
            get { return this.m_season2PriorManureCreditP; }
            set { this.m_season2PriorManureCreditP = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the season2PriorManureCreditK
        /// </summary>
        public double season2PriorManureCreditK
        {
            get { return this.m_season2PriorManureCreditK; }
            set { this.m_season2PriorManureCreditK = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the season1PriorManureCreditN
        /// </summary>
        public double season1PriorManureCreditN
        {
            get { return this.m_season1PriorManureCreditN; }
            set { this.m_season1PriorManureCreditN = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the season1PriorManureCreditP
        /// </summary>
        public double season1PriorManureCreditP
        {
            get { return this.m_season1PriorManureCreditP; }
            set { this.m_season1PriorManureCreditP = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the season1PriorManureCreditK
        /// </summary>
        public double season1PriorManureCreditK
        {
            get { return this.m_season1PriorManureCreditK; }
            set { this.m_season1PriorManureCreditK = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonPlanManureCreditN
        /// </summary>
        public double seasonPlanManureCreditN
        {
            // The plan manure credits and the plan fertilizer credits below are independent
            // doubles. Mapper loads each from its own column and defaults it to 0 when that column
            // is NULL or absent.
            get { return this.m_seasonPlanManureCreditN; }
            set { this.m_seasonPlanManureCreditN = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonPlanManureCreditP
        /// </summary>
        public double seasonPlanManureCreditP
        {
            get { return this.m_seasonPlanManureCreditP; }
            set { this.m_seasonPlanManureCreditP = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonPlanManureCreditK
        /// </summary>
        public double seasonPlanManureCreditK
        {
            get { return this.m_seasonPlanManureCreditK; }
            set { this.m_seasonPlanManureCreditK = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonPlanFertCreditN
        /// </summary>
        public double seasonPlanFertCreditN
        {
            get { return this.m_seasonPlanFertCreditN; }
            set { this.m_seasonPlanFertCreditN = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonPlanFertCreditP
        /// </summary>
        public double seasonPlanFertCreditP
        {
            get { return this.m_seasonPlanFertCreditP; }
            set { this.m_seasonPlanFertCreditP = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonPlanFertCreditK
        /// </summary>
        public double seasonPlanFertCreditK
        {
            get { return this.m_seasonPlanFertCreditK; }
            set { this.m_seasonPlanFertCreditK = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonTotalCreditsN
        /// </summary>
        public double seasonTotalCreditsN
        {
            // Not computed from the prior, plan manure and plan fertilizer credits. It keeps
            // whatever value was last assigned or loaded.
            get { return this.m_seasonTotalCreditsN; }
            set { this.m_seasonTotalCreditsN = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonTotalCreditsP
        /// </summary>
        public double seasonTotalCreditsP
        {
            get { return this.m_seasonTotalCreditsP; }
            set { this.m_seasonTotalCreditsP = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonTotalCreditsK
        /// </summary>
        public double seasonTotalCreditsK
        {
            get { return this.m_seasonTotalCreditsK; }
            set { this.m_seasonTotalCreditsK = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonAdjNRec
        /// </summary>
        public double seasonAdjNRec
        {
            // Stored independently of seasonNRec and seasonTotalCreditsN. Changing either of those
            // leaves this value as it was.
            get { return this.m_seasonAdjNRec; }
            set { this.m_seasonAdjNRec = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonAppProblems
        /// </summary>
        public string seasonAppProblems
        {
            // Free text, stored as given. Null becomes empty text, which is also what Mapper
            // writes for a NULL or absent column.
            get { return this.m_seasonAppProblems; }
            set { string aValue = (value ?? ""); this.m_seasonAppProblems = aValue; IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonNExcess
        /// </summary>
        public double seasonNExcess
        {
            get { return this.m_seasonNExcess; }
            set { this.m_seasonNExcess = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonNExcessLevel
        /// </summary>
        public int seasonNExcessLevel
        {
            // The only int in the N-excess group. Mapper parses it as a whole number, so text such
            // as "1.5" throws, while seasonNExcess beside it is parsed as a double.
            get { return this.m_seasonNExcessLevel; }
            set { this.m_seasonNExcessLevel = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonNExcessNotes
        /// </summary>
        public string seasonNExcessNotes
        {
            // Text stored with the same null-to-empty rule as the other text properties.
            get { return this.m_seasonNExcessNotes; }
            set { string aValue = (value ?? ""); this.m_seasonNExcessNotes = aValue; IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonAdjPRec
        /// </summary>
        public double seasonAdjPRec
        {
            get { return this.m_seasonAdjPRec; }
            set { this.m_seasonAdjPRec = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonAdjKRec
        /// </summary>
        public double seasonAdjKRec
        {
            get { return this.m_seasonAdjKRec; }
            set { this.m_seasonAdjKRec = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonCropRemovalN
        /// </summary>
        public double seasonCropRemovalN
        {
            get { return this.m_seasonCropRemovalN; }
            set { this.m_seasonCropRemovalN = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonNBal
        /// </summary>
        public double seasonNBal
        {
            // seasonNBal is not derived from seasonCropRemovalN here. The balance and removal
            // values for N, P and K are each assigned and loaded separately.
            get { return this.m_seasonNBal; }
            set { this.m_seasonNBal = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonCropRemovalK
        /// </summary>
        public double seasonCropRemovalK
        {
            get { return this.m_seasonCropRemovalK; }
            set { this.m_seasonCropRemovalK = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonKBal
        /// </summary>
        public double seasonKBal
        {
            get { return this.m_seasonKBal; }
            set { this.m_seasonKBal = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonCropRemovalP
        /// </summary>
        public double seasonCropRemovalP
        {
            get { return this.m_seasonCropRemovalP; }
            set { this.m_seasonCropRemovalP = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonPBal
        /// </summary>
        public double seasonPBal
        {
            get { return this.m_seasonPBal; }
            set { this.m_seasonPBal = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonFallAdjSurfaceBrayP1
        /// </summary>
        public double seasonFallAdjSurfaceBrayP1
        {
            // The Bray P1 values and seasonBulkSoilTotalP are stored doubles. No relation between
            // them is enforced in this class.
            get { return this.m_seasonFallAdjSurfaceBrayP1; }
            set { this.m_seasonFallAdjSurfaceBrayP1 = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonAdjSurfaceBrayP1
        /// </summary>
        public double seasonAdjSurfaceBrayP1
        {
            get { return this.m_seasonAdjSurfaceBrayP1; }
            set { this.m_seasonAdjSurfaceBrayP1 = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonBulkSoilTotalP
        /// </summary>
        public double seasonBulkSoilTotalP
        {
            get { return this.m_seasonBulkSoilTotalP; }
            set { this.m_seasonBulkSoilTotalP = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonAdjPlowBrayP1
        /// </summary>
        public double seasonAdjPlowBrayP1
        {
            get { return this.m_seasonAdjPlowBrayP1; }
            set { this.m_seasonAdjPlowBrayP1 = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonPITotal
        /// </summary>
        public double seasonPITotal
        {
            // Not the sum of the PI component properties that follow. Each one is stored and
            // loaded separately, so the total need not match any sum of them.
            get { return this.m_seasonPITotal; }
            set { this.m_seasonPITotal = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonPISoilParticulate
        /// </summary>
        public double seasonPISoilParticulate
        {
            get { return this.m_seasonPISoilParticulate; }
            set { this.m_seasonPISoilParticulate = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonPISoilSoluble
        /// </summary>
        public double seasonPISoilSoluble
        {
            get { return this.m_seasonPISoilSoluble; }
            set { this.m_seasonPISoilSoluble = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonPISoilLeaching
        /// </summary>
        public double seasonPISoilLeaching
        {
            get { return this.m_seasonPISoilLeaching; }
            set { this.m_seasonPISoilLeaching = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonPIManureFrozen
        /// </summary>
        public double seasonPIManureFrozen
        {
            get { return this.m_seasonPIManureFrozen; }
            set { this.m_seasonPIManureFrozen = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonPIManureNonFrozen
        /// </summary>
        public double seasonPIManureNonFrozen
        {
            get { return this.m_seasonPIManureNonFrozen; }
            set { this.m_seasonPIManureNonFrozen = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonPIManureLeaching
        /// </summary>
        public double seasonPIManureLeaching
        {
            get { return this.m_seasonPIManureLeaching; }
            set { this.m_seasonPIManureLeaching = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonSoilLoss
        /// </summary>
        public double seasonSoilLoss
        {
            // A plain double. Mapper gives it 0 when the seasonSoilLoss column is NULL or absent.
            get { return this.m_seasonSoilLoss; }
            set { this.m_seasonSoilLoss = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonSpecialNeedsNote
        /// </summary>
        public string seasonSpecialNeedsNote
        {
            // Note text. An empty value may come from the row, from a NULL column, or from a
            // column missing in the result; all three load the same way.
            get { return this.m_seasonSpecialNeedsNote; }
            set { string aValue = (value ?? ""); this.m_seasonSpecialNeedsNote = aValue; IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonNotes
        /// </summary>
        public string seasonNotes
        {
            // Same text handling as seasonSpecialNeedsNote, compared by exact string equality in
            // Equals.
            get { return this.m_seasonNotes; }
            set { string aValue = (value ?? ""); this.m_seasonNotes = aValue; IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the planRotationLength
        /// </summary>
        public int planRotationLength
        {
            // Mapper parses this with Convert.ToInt32, so a row has to hold whole-number text or
            // NULL here, or Map throws.
            get { return this.m_planRotationLength; }
            set { this.m_planRotationLength = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the planSoilTestID
        /// </summary>
        public string planSoilTestID
        {
            // Identifier text kept as given. It is not checked against planSoilTestDate or any
            // other property.
            get { return this.m_planSoilTestID; }
            set { string aValue = (value ?? ""); this.m_planSoilTestID = aValue; IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the planSoilTestDate
        /// </summary>
        public DateTime planSoilTestDate
        {
            // Defaults to DateTime.MinValue (the default DateTime), both on a new instance and
            // when Mapper meets a NULL or absent column.
            get { return this.m_planSoilTestDate; }
            set { this.m_planSoilTestDate = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonSedDeliveryAve
        /// </summary>
        public double seasonSedDeliveryAve
        {
            // The sediment delivery values (average, clay, silt, sand, small and large aggregate)
            // are independent doubles. The average is not computed from the others here.
            get { return this.m_seasonSedDeliveryAve; }
            set { this.m_seasonSedDeliveryAve = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonSedDeliveryClay
        /// </summary>
        public double seasonSedDeliveryClay
        {
            get { return this.m_seasonSedDeliveryClay; }
            set { this.m_seasonSedDeliveryClay = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonSedDeliverySilt
        /// </summary>
        public double seasonSedDeliverySilt
        {
            get { return this.m_seasonSedDeliverySilt; }
            set { this.m_seasonSedDeliverySilt = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonSedDeliverySand
        /// </summary>
        public double seasonSedDeliverySand
        {
            get { return this.m_seasonSedDeliverySand; }
            set { this.m_seasonSedDeliverySand = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonSedDeliverySmallAgg
        /// </summary>
        public double seasonSedDeliverySmallAgg
        {
            get { return this.m_seasonSedDeliverySmallAgg; }
            set { this.m_seasonSedDeliverySmallAgg = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonSedDeliveryLargeAgg
        /// </summary>
        public double seasonSedDeliveryLargeAgg
        {
            get { return this.m_seasonSedDeliveryLargeAgg; }
            set { this.m_seasonSedDeliveryLargeAgg = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonFrostFreeCN
        /// </summary>
        public double seasonFrostFreeCN
        {
            // The frost-free, fall, spring and summer CN values are four separate doubles, each
            // loaded from its own column.
            get { return this.m_seasonFrostFreeCN; }
            set { this.m_seasonFrostFreeCN = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonFallCN
        /// </summary>
        public double seasonFallCN
        {
            get { return this.m_seasonFallCN; }
            set { this.m_seasonFallCN = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonSpringCN
        /// </summary>
        public double seasonSpringCN
        {
            get { return this.m_seasonSpringCN; }
            set { this.m_seasonSpringCN = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonSummerCN
        /// </summary>
        public double seasonSummerCN
        {
            get { return this.m_seasonSummerCN; }
            set { this.m_seasonSummerCN = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonFallSurfaceCover
        /// </summary>
        public double seasonFallSurfaceCover
        {
            // The surface cover and canopy cover values for fall, spring and summer are six
            // separate doubles. No range is enforced on them.
            get { return this.m_seasonFallSurfaceCover; }
            set { this.m_seasonFallSurfaceCover = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonSpringSurfaceCover
        /// </summary>
        public double seasonSpringSurfaceCover
        {
            get { return this.m_seasonSpringSurfaceCover; }
            set { this.m_seasonSpringSurfaceCover = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonSummerSurfaceCover
        /// </summary>
        public double seasonSummerSurfaceCover
        {
            get { return this.m_seasonSummerSurfaceCover; }
            set { this.m_seasonSummerSurfaceCover = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonFallCanopyCover
        /// </summary>
        public double seasonFallCanopyCover
        {
            get { return this.m_seasonFallCanopyCover; }
            set { this.m_seasonFallCanopyCover = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonSpringCanopyCover
        /// </summary>
        public double seasonSpringCanopyCover
        {
            get { return this.m_seasonSpringCanopyCover; }
            set { this.m_seasonSpringCanopyCover = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonSummerCanopyCover
        /// </summary>
        public double seasonSummerCanopyCover
        {
            get { return this.m_seasonSummerCanopyCover; }
            set { this.m_seasonSummerCanopyCover = (value); IsDirty = true; }
        }
		
		/// <summary>
        /// Gets / Sets the seasonFallNExcess
        /// </summary>
        public double seasonFallNExcess
        {
            // The last data property. Its column is the last one Map reads before clearing
            // IsDirty.
            get { return this.m_seasonFallNExcess; }
            set { this.m_seasonFallNExcess = (value); IsDirty = true; }
        }
		

        /// <summary>
        /// Validate all properties in the class replacing undefined values with default values (e.g., "" for strings)
        /// </summary>
        public void Validate()
        {
            // Only the text properties are checked; numeric, bool and DateTime values are left
            // untouched. A branch that runs assigns through the property setter, so it also sets
            // IsDirty to true.
            if (clientID == null)
            {
                clientID = "";
            }
            if (farmID == null)
            {
                farmID = "";
            }
            if (fieldID == null)
            {
                fieldID = "";
            }
            if (seasonCrop == null)
            {
                seasonCrop = "";
            }
            if (seasonYieldGoal == null)
            {
                seasonYieldGoal = "";
            }
            if (seasonTillage == null)
            {
                seasonTillage = "";
            }
            if (seasonAppProblems == null)
            {
                seasonAppProblems = "";
            }
            if (seasonNExcessNotes == null)
            {
                seasonNExcessNotes = "";
            }
            if (seasonSpecialNeedsNote == null)
            {
                seasonSpecialNeedsNote = "";
            }
            if (seasonNotes == null)
            {
                seasonNotes = "";
            }
            // planSoilTestID is the last text property checked, matching the order in which the
            // text properties are declared.
            if (planSoilTestID == null)
            {
                planSoilTestID = "";
            }
        }
		
		
		/// <summary>
		/// Two instances are equal when every compared property matches. IsDirty is not compared,
		/// so a new, dirty instance and a freshly loaded, clean one holding the same values are
		/// equal.
		/// </summary>
		public override bool Equals(Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter is not a SnapSeasons return false.
            if (!GetType().Equals(obj.GetType()))
            {
                return false;
            }

            // The cast cannot fail here, because the GetType check above requires obj to have
            // exactly this runtime type. That check also means an instance of a derived class
            // never equals a SnapSeasons.
            SnapSeasons p = (SnapSeasons)obj;
            // Strings are compared with ==, which is ordinal and case-sensitive. Doubles are
            // compared for exact equality, so 0.1 + 0.2 does not equal 0.3. DateTime == compares
            // ticks only. For example, two objects loaded from the same row are equal, and
            // changing seasonNotes on one makes them unequal.
            return (clientID == p.clientID) && (farmID == p.farmID) && (fieldID == p.fieldID) && (seasonYear == p.seasonYear) && (seasonCrop == p.seasonCrop) && (seasonYieldGoal == p.seasonYieldGoal) && (seasonTillage == p.seasonTillage) && (seasonResidue == p.seasonResidue) && (seasonIrrigated == p.seasonIrrigated) && (seasonModelsNotFresh == p.seasonModelsNotFresh) && (seasonLegumeCreditDensity == p.seasonLegumeCreditDensity) && (seasonLegumeCreditRegrowth == p.seasonLegumeCreditRegrowth) && (seasonAdditionalNCredit == p.seasonAdditionalNCredit) && (seasonSpecialN == p.seasonSpecialN) && (seasonSpecialP == p.seasonSpecialP) && (seasonSpecialK == p.seasonSpecialK) && (seasonLimePlowDepth == p.seasonLimePlowDepth) && (seasonLimeRec == p.seasonLimeRec) && (seasonCropPrice == p.seasonCropPrice) && (seasonNPrice == p.seasonNPrice) && (seasonPriceRatio == p.seasonPriceRatio) && (seasonMRTNRange == p.seasonMRTNRange) && (seasonNRec == p.seasonNRec) && (seasonPRec == p.seasonPRec) && (seasonKRec == p.seasonKRec) && (seasonNRecCrop2 == p.seasonNRecCrop2) && (seasonPRecCrop2 == p.seasonPRecCrop2) && (seasonKRecCrop2 == p.seasonKRecCrop2) && (seasonNCarryover == p.seasonNCarryover) && (seasonPCarryover == p.seasonPCarryover) && (seasonKCarryover == p.seasonKCarryover) && (seasonNTotalNeeds == p.seasonNTotalNeeds) && (seasonPTotalNeeds == p.seasonPTotalNeeds) && (seasonKTotalNeeds == p.seasonKTotalNeeds) && (seasonPriorLegumeCreditN == p.seasonPriorLegumeCreditN) && (season2PriorManureCreditN == p.season2PriorManureCreditN) && (season2PriorManureCreditP == p.season2PriorManureCreditP) && (season2PriorManureCreditK == p.season2PriorManureCreditK) && (season1PriorManureCreditN == p.season1PriorManureCreditN) && (season1PriorManureCreditP == p.season1PriorManureCreditP) && (season1PriorManureCreditK == p.season1PriorManureCreditK) && (seasonPlanManureCreditN == p.seasonPlanManureCreditN) && (seasonPlanManureCreditP == p.seasonPlanManureCreditP) && (seasonPlanManureCreditK == p.seasonPlanManureCreditK) && (seasonPlanFertCreditN == p.seasonPlanFertCreditN) && (seasonPlanFertCreditP == p.seasonPlanFertCreditP) && (seasonPlanFertCreditK == p.seasonPlanFertCreditK) && (seasonTotalCreditsN == p.seasonTotalCreditsN) && (seasonTotalCreditsP == p.seasonTotalCreditsP) && (seasonTotalCreditsK == p.seasonTotalCreditsK) && (seasonAdjNRec == p.seasonAdjNRec) && (seasonAppProblems == p.seasonAppProblems) && (seasonNExcess == p.seasonNExcess) && (seasonNExcessLevel == p.seasonNExcessLevel) && (seasonNExcessNotes == p.seasonNExcessNotes) && (seasonAdjPRec == p.seasonAdjPRec) && (seasonAdjKRec == p.seasonAdjKRec) && (seasonCropRemovalN == p.seasonCropRemovalN) && (seasonNBal == p.seasonNBal) && (seasonCropRemovalK == p.seasonCropRemovalK) && (seasonKBal == p.seasonKBal) && (seasonCropRemovalP == p.seasonCropRemovalP) && (seasonPBal == p.seasonPBal) && (seasonFallAdjSurfaceBrayP1 == p.seasonFallAdjSurfaceBrayP1) && (seasonAdjSurfaceBrayP1 == p.seasonAdjSurfaceBrayP1) && (seasonBulkSoilTotalP == p.seasonBulkSoilTotalP) && (seasonAdjPlowBrayP1 == p.seasonAdjPlowBrayP1) && (seasonPITotal == p.seasonPITotal) && (seasonPISoilParticulate == p.seasonPISoilParticulate) && (seasonPISoilSoluble == p.seasonPISoilSoluble) && (seasonPISoilLeaching == p.seasonPISoilLeaching) && (seasonPIManureFrozen == p.seasonPIManureFrozen) && (seasonPIManureNonFrozen == p.seasonPIManureNonFrozen) && (seasonPIManureLeaching == p.seasonPIManureLeaching) && (seasonSoilLoss == p.seasonSoilLoss) && (seasonSpecialNeedsNote == p.seasonSpecialNeedsNote) && (seasonNotes == p.seasonNotes) && (planRotationLength == p.planRotationLength) && (planSoilTestID == p.planSoilTestID) && (planSoilTestDate == p.planSoilTestDate) && (seasonSedDeliveryAve == p.seasonSedDeliveryAve) && (seasonSedDeliveryClay == p.seasonSedDeliveryClay) && (seasonSedDeliverySilt == p.seasonSedDeliverySilt) && (seasonSedDeliverySand == p.seasonSedDeliverySand) && (seasonSedDeliverySmallAgg == p.seasonSedDeliverySmallAgg) && (seasonSedDeliveryLargeAgg == p.seasonSedDeliveryLargeAgg) && (seasonFrostFreeCN == p.seasonFrostFreeCN) && (seasonFallCN == p.seasonFallCN) && (seasonSpringCN == p.seasonSpringCN) && (seasonSummerCN == p.seasonSummerCN) && (seasonFallSurfaceCover == p.seasonFallSurfaceCover) && (seasonSpringSurfaceCover == p.seasonSpringSurfaceCover) && (seasonSummerSurfaceCover == p.seasonSummerSurfaceCover) && (seasonFallCanopyCover == p.seasonFallCanopyCover) && (seasonSpringCanopyCover == p.seasonSpringCanopyCover) && (seasonSummerCanopyCover == p.seasonSummerCanopyCover) && (seasonFallNExcess == p.seasonFallNExcess);
        }


        /// <summary>
        /// Hashes the same properties that Equals compares, so two instances that Equals reports
        /// equal feed the same values into the hash. Because every data property takes part,
        /// changing any property of an instance changes its hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // Starts at 0, the identity for XOR, so the result is exactly the XOR of all the field
            // hashes below.
            int result = 0;
            // The text properties can call GetHashCode directly because they are never null: their
            // fields start as empty text and their setters replace null with empty text.
            result = result ^ clientID.GetHashCode() ^ farmID.GetHashCode() ^ fieldID.GetHashCode() ^ seasonYear.GetHashCode() ^ seasonCrop.GetHashCode() ^ seasonYieldGoal.GetHashCode() ^ seasonTillage.GetHashCode() ^ seasonResidue.GetHashCode() ^ seasonIrrigated.GetHashCode() ^ seasonModelsNotFresh.GetHashCode() ^ seasonLegumeCreditDensity.GetHashCode() ^ seasonLegumeCreditRegrowth.GetHashCode() ^ seasonAdditionalNCredit.GetHashCode();
            // XOR is order-independent, so terms can be moved between these lines without changing
            // the result. A property added to Equals belongs here too.
            result = result ^ seasonSpecialN.GetHashCode() ^ seasonSpecialP.GetHashCode() ^ seasonSpecialK.GetHashCode() ^ seasonLimePlowDepth.GetHashCode() ^ seasonLimeRec.GetHashCode() ^ seasonCropPrice.GetHashCode() ^ seasonNPrice.GetHashCode();
            result = result ^ seasonPriceRatio.GetHashCode() ^ seasonMRTNRange.GetHashCode() ^ seasonNRec.GetHashCode() ^ seasonPRec.GetHashCode() ^ seasonKRec.GetHashCode() ^ seasonNRecCrop2.GetHashCode() ^ seasonPRecCrop2.GetHashCode();
            result = result ^ seasonKRecCrop2.GetHashCode() ^ seasonNCarryover.GetHashCode() ^ seasonPCarryover.GetHashCode() ^ seasonKCarryover.GetHashCode() ^ seasonNTotalNeeds.GetHashCode() ^ seasonPTotalNeeds.GetHashCode() ^ seasonKTotalNeeds.GetHashCode();
            result = result ^ seasonPriorLegumeCreditN.GetHashCode() ^ season2PriorManureCreditN.GetHashCode() ^ season2PriorManureCreditP.GetHashCode() ^ season2PriorManureCreditK.GetHashCode() ^ season1PriorManureCreditN.GetHashCode() ^ season1PriorManureCreditP.GetHashCode() ^ season1PriorManureCreditK.GetHashCode();
            result = result ^ seasonPlanManureCreditN.GetHashCode() ^ seasonPlanManureCreditP.GetHashCode() ^ seasonPlanManureCreditK.GetHashCode() ^ seasonPlanFertCreditN.GetHashCode() ^ seasonPlanFertCreditP.GetHashCode() ^ seasonPlanFertCreditK.GetHashCode() ^ seasonTotalCreditsN.GetHashCode();
            result = result ^ seasonTotalCreditsP.GetHashCode() ^ seasonTotalCreditsK.GetHashCode() ^ seasonAdjNRec.GetHashCode() ^ seasonAppProblems.GetHashCode() ^ seasonNExcess.GetHashCode() ^ seasonNExcessLevel.GetHashCode() ^ seasonNExcessNotes.GetHashCode() ^ seasonAdjPRec.GetHashCode();
            result = result ^ seasonAdjKRec.GetHashCode() ^ seasonCropRemovalN.GetHashCode() ^ seasonNBal.GetHashCode() ^ seasonCropRemovalK.GetHashCode() ^ seasonKBal.GetHashCode() ^ seasonCropRemovalP.GetHashCode();
            result = result ^ seasonPBal.GetHashCode() ^ seasonFallAdjSurfaceBrayP1.GetHashCode() ^ seasonAdjSurfaceBrayP1.GetHashCode() ^ seasonBulkSoilTotalP.GetHashCode() ^ seasonAdjPlowBrayP1.GetHashCode() ^ seasonPITotal.GetHashCode() ^ seasonPISoilParticulate.GetHashCode() ^ seasonPISoilSoluble.GetHashCode();
            // planSoilTestDate contributes the DateTime hash, which is computed from its stored
            // value.
            result = result ^ seasonPISoilLeaching.GetHashCode() ^ seasonPIManureFrozen.GetHashCode() ^ seasonPIManureNonFrozen.GetHashCode() ^ seasonPIManureLeaching.GetHashCode() ^ seasonSoilLoss.GetHashCode() ^ seasonSpecialNeedsNote.GetHashCode() ^ seasonNotes.GetHashCode() ^ planRotationLength.GetHashCode() ^ planSoilTestID.GetHashCode() ^ planSoilTestDate.GetHashCode() ^ seasonSedDeliveryAve.GetHashCode();
            result = result ^ seasonSedDeliveryClay.GetHashCode() ^ seasonSedDeliverySilt.GetHashCode() ^ seasonSedDeliverySand.GetHashCode() ^ seasonSedDeliverySmallAgg.GetHashCode() ^ seasonSedDeliveryLargeAgg.GetHashCode() ^ seasonFrostFreeCN.GetHashCode() ^ seasonFallCN.GetHashCode() ^ seasonSpringCN.GetHashCode();
            result = result ^ seasonSummerCN.GetHashCode() ^ seasonFallSurfaceCover.GetHashCode() ^ seasonSpringSurfaceCover.GetHashCode() ^ seasonSummerSurfaceCover.GetHashCode() ^ seasonFallCanopyCover.GetHashCode() ^ seasonSpringCanopyCover.GetHashCode() ^ seasonSummerCanopyCover.GetHashCode() ^ seasonFallNExcess.GetHashCode();

            // The combined value is not reduced or offset further before it is returned.
            return result;
        }
		
		
		// Private member variables.
		private int m_seasonYear;
		/// <summary>
		/// Numeric and bool fields start at their type defaults (0, 0.0, false) until a setter or
		/// Mapper assigns them.
		/// </summary>
		private double m_seasonResidue;
		private bool m_seasonIrrigated;
		private bool m_seasonModelsNotFresh;
		private int m_seasonLegumeCreditDensity;
		private int m_seasonLegumeCreditRegrowth;
		private double m_seasonAdditionalNCredit;
		private double m_seasonSpecialN;
		private double m_seasonSpecialP;
		private double m_seasonSpecialK;
		private double m_seasonLimePlowDepth;
		private double m_seasonLimeRec;
		private double m_seasonCropPrice;
		private double m_seasonNPrice;
		private double m_seasonPriceRatio;
		private int m_seasonMRTNRange;
		private double m_seasonNRec;
		private double m_seasonPRec;
		private double m_seasonKRec;
		private double m_seasonNRecCrop2;
		private double m_seasonPRecCrop2;
		private double m_seasonKRecCrop2;
		private double m_seasonNCarryover;
		private double m_seasonPCarryover;
		private double m_seasonKCarryover;
		private double m_seasonNTotalNeeds;
		private double m_seasonPTotalNeeds;
		private double m_seasonKTotalNeeds;
		private double m_seasonPriorLegumeCreditN;
		private double m_season2PriorManureCreditN;
		private double m_season2PriorManureCreditP;
		private double m_season2PriorManureCreditK;
		private double m_season1PriorManureCreditN;
		private double m_season1PriorManureCreditP;
		private double m_season1PriorManureCreditK;
		private double m_seasonPlanManureCreditN;
		private double m_seasonPlanManureCreditP;
		private double m_seasonPlanManureCreditK;
		private double m_seasonPlanFertCreditN;
		private double m_seasonPlanFertCreditP;
		private double m_seasonPlanFertCreditK;
		private double m_seasonTotalCreditsN;
		private double m_seasonTotalCreditsP;
		private double m_seasonTotalCreditsK;
		private double m_seasonAdjNRec;
		private double m_seasonNExcess;
		private int m_seasonNExcessLevel;
		private double m_seasonAdjPRec;
		private double m_seasonAdjKRec;
		private double m_seasonCropRemovalN;
		private double m_seasonNBal;
		private double m_seasonCropRemovalK;
		private double m_seasonKBal;
		private double m_seasonCropRemovalP;
		private double m_seasonPBal;
		private double m_seasonFallAdjSurfaceBrayP1;
		private double m_seasonAdjSurfaceBrayP1;
		private double m_seasonBulkSoilTotalP;
		private double m_seasonAdjPlowBrayP1;
		private double m_seasonPITotal;
		private double m_seasonPISoilParticulate;
		private double m_seasonPISoilSoluble;
		private double m_seasonPISoilLeaching;
		private double m_seasonPIManureFrozen;
		private double m_seasonPIManureNonFrozen;
		private double m_seasonPIManureLeaching;
		private double m_seasonSoilLoss;
		private int m_planRotationLength;
		/// <summary>
		/// Starts as DateTime.MinValue, the same value Mapper uses when the date column is missing
		/// or NULL.
		/// </summary>
		private DateTime m_planSoilTestDate;
		private double m_seasonSedDeliveryAve;
		private double m_seasonSedDeliveryClay;
		private double m_seasonSedDeliverySilt;
		private double m_seasonSedDeliverySand;
		private double m_seasonSedDeliverySmallAgg;
		private double m_seasonSedDeliveryLargeAgg;
		private double m_seasonFrostFreeCN;
		private double m_seasonFallCN;
		private double m_seasonSpringCN;
		private double m_seasonSummerCN;
		private double m_seasonFallSurfaceCover;
		private double m_seasonSpringSurfaceCover;
		private double m_seasonSummerSurfaceCover;
		private double m_seasonFallCanopyCover;
		private double m_seasonSpringCanopyCover;
		private double m_seasonSummerCanopyCover;
		private double m_seasonFallNExcess;
		/// <summary>
		/// Starts true, so an object built with new counts as changed until something sets the flag
		/// to false.
		/// </summary>
		private bool m_isDirty = true;
		/// <summary>
		/// The text fields start as empty text. With the null-to-empty setters, this keeps every
		/// text property non-null for the object's whole life.
		/// </summary>
		private string m_clientID = "";
		private string m_farmID = "";
		private string m_fieldID = "";
		private string m_seasonCrop = "";
		private string m_seasonYieldGoal = "";
		private string m_seasonTillage = "";
		private string m_seasonAppProblems = "";
		private string m_seasonNExcessNotes = "";
		private string m_seasonSpecialNeedsNote = "";
		private string m_seasonNotes = "";
		private string m_planSoilTestID = "";
		
		
		/// <summary>
		/// Private, so within this class only Reader.GetMapper creates it. It supplies the
		/// per-record Map step that MapperBase works with.
		/// </summary>
		private class Mapper : global::BasicDAL.Abstract.MapperBase<SnapSeasons>
        {
            /// <summary>
            /// Reads columns by name, so their order in the SELECT does not matter. A column the
            /// result lacks falls back to a default instead of failing. Only a value that cannot be
            /// converted makes Map throw.
            /// </summary>
            protected override SnapSeasons Map(System.Data.IDataRecord record)
            {
                // Wraps the whole mapping so that any exception from a conversion below leaves Map
                // through the rethrow at the end.
                try
                {
					// Starts from a new instance, whose fields already hold the defaults. Each
					// assignment below goes through a property setter and so sets IsDirty.
					SnapSeasons item = new SnapSeasons();
					// Reused for every column. Each block sets it in both the try and the catch
					// before reading it, so no text from an earlier column carries over.
					string sRecord = null;
					
					// Map clientID
					try
					{
						// DBNull.ToString returns empty text, so a NULL clientID becomes "". A
						// name the record lacks makes the indexer throw, which the catch below
						// handles.
						sRecord = record["clientID"].ToString();
					}
					catch
					{
						// The catch takes any exception from the lookup and falls back to empty
						// text, so a query that leaves out this column still maps.
						sRecord = "";
					}
					// Assigning through the setter marks the item dirty. The flag is cleared only
					// at the end of Map, once every column is set.
					item.clientID = sRecord;
					
					// Map farmID
					try
					{
						sRecord = record["farmID"].ToString();
					}
					catch
					{
						sRecord = "";
					}
					item.farmID = sRecord;
					
					// Map fieldID
					try
					{
						sRecord = record["fieldID"].ToString();
					}
					catch
					{
						sRecord = "";
					}
					item.fieldID = sRecord;
					
					// Map seasonYear
					try
					{
						// Column values come from the record as objects and are turned into text
						// first. Each typed property below is then parsed back from that text.
						sRecord = record["seasonYear"].ToString();
					}
					catch
					{
						// (0).ToString() gives "0", so a missing seasonYear column is parsed as 0.
						sRecord = (0).ToString();
					}
					// Empty text from a NULL column is read as zero before Convert.ToInt32.
					if (sRecord == "")
					{
						sRecord = "0";
					}
					// Convert.ToInt32 parses with the current culture and accepts only
					// whole-number text. For example, "2019" gives 2019, while "abc" throws a
					// FormatException that is not caught inside this column's block.
					item.seasonYear = Convert.ToInt32(sRecord);
					
					// Map seasonCrop
					try
					{
						sRecord = record["seasonCrop"].ToString();
					}
					catch
					{
						sRecord = "";
					}
					item.seasonCrop = sRecord;
					
					// Map seasonYieldGoal
					try
					{
						sRecord = record["seasonYieldGoal"].ToString();
					}
					catch
					{
						sRecord = "";
					}
					item.seasonYieldGoal = sRecord;
					
					// Map seasonTillage
					try
					{
						sRecord = record["seasonTillage"].ToString();
					}
					catch
					{
						sRecord = "";
					}
					item.seasonTillage = sRecord;
					
					// Map seasonResidue
					try
					{
						sRecord = record["seasonResidue"].ToString();
					}
					catch
					{
						// (0.0).ToString() gives "0", the same text as the empty-value fallback
						// below, so a missing column and a NULL column both parse to 0.0.
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonResidue = Convert.ToDouble(sRecord);
					
					// Map seasonIrrigated
					try
					{
						sRecord = record["seasonIrrigated"].ToString();
					}
					catch
					{
						// (false).ToString() gives "False", which Convert.ToBoolean accepts.
						sRecord = (false).ToString();
					}
					// Empty text from a NULL column is read as false before Convert.ToBoolean.
					if (sRecord == "")
					{
						sRecord = (false).ToString();
					}
					// A bool column value turns into "True" or "False" above, which parses back
					// here. Other text, such as "yes" or "1", throws a FormatException out of Map.
					item.seasonIrrigated = Convert.ToBoolean(sRecord);
					
					// Map seasonModelsNotFresh
					try
					{
						sRecord = record["seasonModelsNotFresh"].ToString();
					}
					catch
					{
						sRecord = (false).ToString();
					}
					if (sRecord == "")
					{
						sRecord = (false).ToString();
					}
					// Handled exactly like seasonIrrigated: NULL, empty or missing all load as
					// false.
					item.seasonModelsNotFresh = Convert.ToBoolean(sRecord);
					
					// Map seasonLegumeCreditDensity
					try
					{
						sRecord = record["seasonLegumeCreditDensity"].ToString();
					}
					catch
					{
						sRecord = (0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					// Uses the same int path as seasonYear. Empty text from a NULL column is
					// replaced by "0" just above.
					item.seasonLegumeCreditDensity = Convert.ToInt32(sRecord);
					
					// Map seasonLegumeCreditRegrowth
					try
					{
						sRecord = record["seasonLegumeCreditRegrowth"].ToString();
					}
					catch
					{
						sRecord = (0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonLegumeCreditRegrowth = Convert.ToInt32(sRecord);
					
					// Map seasonAdditionalNCredit
					try
					{
						sRecord = record["seasonAdditionalNCredit"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonAdditionalNCredit = Convert.ToDouble(sRecord);
					
					// Map seasonSpecialN
					try
					{
						sRecord = record["seasonSpecialN"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonSpecialN = Convert.ToDouble(sRecord);
					
					// Map seasonSpecialP
					try
					{
						sRecord = record["seasonSpecialP"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonSpecialP = Convert.ToDouble(sRecord);
					
					// Map seasonSpecialK
					try
					{
						sRecord = record["seasonSpecialK"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonSpecialK = Convert.ToDouble(sRecord);
					
					// Map seasonLimePlowDepth
					try
					{
						sRecord = record["seasonLimePlowDepth"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonLimePlowDepth = Convert.ToDouble(sRecord);
					
					// Map seasonLimeRec
					try
					{
						sRecord = record["seasonLimeRec"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonLimeRec = Convert.ToDouble(sRecord);
					
					// Map seasonCropPrice
					try
					{
						sRecord = record["seasonCropPrice"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonCropPrice = Convert.ToDouble(sRecord);
					
					// Map seasonNPrice
					try
					{
						sRecord = record["seasonNPrice"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonNPrice = Convert.ToDouble(sRecord);
					
					// Map seasonPriceRatio
					try
					{
						sRecord = record["seasonPriceRatio"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonPriceRatio = Convert.ToDouble(sRecord);
					
					// Map seasonMRTNRange
					try
					{
						sRecord = record["seasonMRTNRange"].ToString();
					}
					catch
					{
						sRecord = (0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					// Parsed as an int, unlike the double values around it, so a stored fractional
					// value here throws instead of loading.
					item.seasonMRTNRange = Convert.ToInt32(sRecord);
					
					// Map seasonNRec
					try
					{
						sRecord = record["seasonNRec"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					// The recommendation values are copied as stored. Map does not compute any of
					// them from other columns.
					item.seasonNRec = Convert.ToDouble(sRecord);
					
					// Map seasonPRec
					try
					{
						sRecord = record["seasonPRec"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonPRec = Convert.ToDouble(sRecord);
					
					// Map seasonKRec
					try
					{
						sRecord = record["seasonKRec"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonKRec = Convert.ToDouble(sRecord);
					
					// Map seasonNRecCrop2
					try
					{
						sRecord = record["seasonNRecCrop2"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonNRecCrop2 = Convert.ToDouble(sRecord);
					
					// Map seasonPRecCrop2
					try
					{
						sRecord = record["seasonPRecCrop2"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonPRecCrop2 = Convert.ToDouble(sRecord);
					
					// Map seasonKRecCrop2
					try
					{
						sRecord = record["seasonKRecCrop2"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonKRecCrop2 = Convert.ToDouble(sRecord);
					
					// Map seasonNCarryover
					try
					{
						sRecord = record["seasonNCarryover"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonNCarryover = Convert.ToDouble(sRecord);
					
					// Map seasonPCarryover
					try
					{
						sRecord = record["seasonPCarryover"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonPCarryover = Convert.ToDouble(sRecord);
					
					// Map seasonKCarryover
					try
					{
						sRecord = record["seasonKCarryover"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonKCarryover = Convert.ToDouble(sRecord);
					
					// Map seasonNTotalNeeds
					try
					{
						sRecord = record["seasonNTotalNeeds"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonNTotalNeeds = Convert.ToDouble(sRecord);
					
					// Map seasonPTotalNeeds
					try
					{
						sRecord = record["seasonPTotalNeeds"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonPTotalNeeds = Convert.ToDouble(sRecord);
					
					// Map seasonKTotalNeeds
					try
					{
						sRecord = record["seasonKTotalNeeds"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonKTotalNeeds = Convert.ToDouble(sRecord);
					
					// Map seasonPriorLegumeCreditN
					try
					{
						sRecord = record["seasonPriorLegumeCreditN"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonPriorLegumeCreditN = Convert.ToDouble(sRecord);
					
					// Map season2PriorManureCreditN
					try
					{
						sRecord = record["season2PriorManureCreditN"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.season2PriorManureCreditN = Convert.ToDouble(sRecord);
					
					// Map season2PriorManureCreditP
					try
					{
						sRecord = record["season2PriorManureCreditP"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.season2PriorManureCreditP = Convert.ToDouble(sRecord);
					
					// Map season2PriorManureCreditK
					try
					{
						sRecord = record["season2PriorManureCreditK"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.season2PriorManureCreditK = Convert.ToDouble(sRecord);
					
					// Map season1PriorManureCreditN
					try
					{
						sRecord = record["season1PriorManureCreditN"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.season1PriorManureCreditN = Convert.ToDouble(sRecord);
					
					// Map season1PriorManureCreditP
					try
					{
						sRecord = record["season1PriorManureCreditP"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.season1PriorManureCreditP = Convert.ToDouble(sRecord);
					
					// Map season1PriorManureCreditK
					try
					{
						sRecord = record["season1PriorManureCreditK"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.season1PriorManureCreditK = Convert.ToDouble(sRecord);
					
					// Map seasonPlanManureCreditN
					try
					{
						sRecord = record["seasonPlanManureCreditN"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonPlanManureCreditN = Convert.ToDouble(sRecord);
					
					// Map seasonPlanManureCreditP
					try
					{
						sRecord = record["seasonPlanManureCreditP"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonPlanManureCreditP = Convert.ToDouble(sRecord);
					
					// Map seasonPlanManureCreditK
					try
					{
						sRecord = record["seasonPlanManureCreditK"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonPlanManureCreditK = Convert.ToDouble(sRecord);
					
					// Map seasonPlanFertCreditN
					try
					{
						sRecord = record["seasonPlanFertCreditN"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonPlanFertCreditN = Convert.ToDouble(sRecord);
					
					// Map seasonPlanFertCreditP
					try
					{
						sRecord = record["seasonPlanFertCreditP"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonPlanFertCreditP = Convert.ToDouble(sRecord);
					
					// Map seasonPlanFertCreditK
					try
					{
						sRecord = record["seasonPlanFertCreditK"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonPlanFertCreditK = Convert.ToDouble(sRecord);
					
					// Map seasonTotalCreditsN
					try
					{
						sRecord = record["seasonTotalCreditsN"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					// The total credits are loaded from their own columns, not summed from the
					// credit columns read just above.
					item.seasonTotalCreditsN = Convert.ToDouble(sRecord);
					
					// Map seasonTotalCreditsP
					try
					{
						sRecord = record["seasonTotalCreditsP"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonTotalCreditsP = Convert.ToDouble(sRecord);
					
					// Map seasonTotalCreditsK
					try
					{
						sRecord = record["seasonTotalCreditsK"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonTotalCreditsK = Convert.ToDouble(sRecord);
					
					// Map seasonAdjNRec
					try
					{
						sRecord = record["seasonAdjNRec"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonAdjNRec = Convert.ToDouble(sRecord);
					
					// Map seasonAppProblems
					try
					{
						sRecord = record["seasonAppProblems"].ToString();
					}
					catch
					{
						sRecord = "";
					}
					// Text columns skip the empty-to-"0" step: an empty or NULL value simply stays
					// empty text.
					item.seasonAppProblems = sRecord;
					
					// Map seasonNExcess
					try
					{
						sRecord = record["seasonNExcess"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonNExcess = Convert.ToDouble(sRecord);
					
					// Map seasonNExcessLevel
					try
					{
						sRecord = record["seasonNExcessLevel"].ToString();
					}
					catch
					{
						sRecord = (0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonNExcessLevel = Convert.ToInt32(sRecord);
					
					// Map seasonNExcessNotes
					try
					{
						sRecord = record["seasonNExcessNotes"].ToString();
					}
					catch
					{
						sRecord = "";
					}
					// Read as text with no conversion, so no value in this column can make Map
					// throw.
					item.seasonNExcessNotes = sRecord;
					
					// Map seasonAdjPRec
					try
					{
						sRecord = record["seasonAdjPRec"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonAdjPRec = Convert.ToDouble(sRecord);
					
					// Map seasonAdjKRec
					try
					{
						sRecord = record["seasonAdjKRec"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonAdjKRec = Convert.ToDouble(sRecord);
					
					// Map seasonCropRemovalN
					try
					{
						sRecord = record["seasonCropRemovalN"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonCropRemovalN = Convert.ToDouble(sRecord);
					
					// Map seasonNBal
					try
					{
						sRecord = record["seasonNBal"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonNBal = Convert.ToDouble(sRecord);
					
					// Map seasonCropRemovalK
					try
					{
						sRecord = record["seasonCropRemovalK"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonCropRemovalK = Convert.ToDouble(sRecord);
					
					// Map seasonKBal
					try
					{
						sRecord = record["seasonKBal"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonKBal = Convert.ToDouble(sRecord);
					
					// Map seasonCropRemovalP
					try
					{
						sRecord = record["seasonCropRemovalP"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonCropRemovalP = Convert.ToDouble(sRecord);
					
					// Map seasonPBal
					try
					{
						sRecord = record["seasonPBal"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					// The balance values are read after their removal values, but order has no
					// effect here: each column is read by name and stored independently.
					item.seasonPBal = Convert.ToDouble(sRecord);
					
					// Map seasonFallAdjSurfaceBrayP1
					try
					{
						sRecord = record["seasonFallAdjSurfaceBrayP1"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonFallAdjSurfaceBrayP1 = Convert.ToDouble(sRecord);
					
					// Map seasonAdjSurfaceBrayP1
					try
					{
						sRecord = record["seasonAdjSurfaceBrayP1"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonAdjSurfaceBrayP1 = Convert.ToDouble(sRecord);
					
					// Map seasonBulkSoilTotalP
					try
					{
						sRecord = record["seasonBulkSoilTotalP"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonBulkSoilTotalP = Convert.ToDouble(sRecord);
					
					// Map seasonAdjPlowBrayP1
					try
					{
						sRecord = record["seasonAdjPlowBrayP1"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonAdjPlowBrayP1 = Convert.ToDouble(sRecord);
					
					// Map seasonPITotal
					try
					{
						sRecord = record["seasonPITotal"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					// The PI total is loaded from its own column, not recomputed from the PI
					// components that follow.
					item.seasonPITotal = Convert.ToDouble(sRecord);
					
					// Map seasonPISoilParticulate
					try
					{
						sRecord = record["seasonPISoilParticulate"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonPISoilParticulate = Convert.ToDouble(sRecord);
					
					// Map seasonPISoilSoluble
					try
					{
						sRecord = record["seasonPISoilSoluble"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonPISoilSoluble = Convert.ToDouble(sRecord);
					
					// Map seasonPISoilLeaching
					try
					{
						sRecord = record["seasonPISoilLeaching"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonPISoilLeaching = Convert.ToDouble(sRecord);
					
					// Map seasonPIManureFrozen
					try
					{
						sRecord = record["seasonPIManureFrozen"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonPIManureFrozen = Convert.ToDouble(sRecord);
					
					// Map seasonPIManureNonFrozen
					try
					{
						sRecord = record["seasonPIManureNonFrozen"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonPIManureNonFrozen = Convert.ToDouble(sRecord);
					
					// Map seasonPIManureLeaching
					try
					{
						sRecord = record["seasonPIManureLeaching"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonPIManureLeaching = Convert.ToDouble(sRecord);
					
					// Map seasonSoilLoss
					try
					{
						sRecord = record["seasonSoilLoss"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonSoilLoss = Convert.ToDouble(sRecord);
					
					// Map seasonSpecialNeedsNote
					try
					{
						sRecord = record["seasonSpecialNeedsNote"].ToString();
					}
					catch
					{
						sRecord = "";
					}
					// The note columns follow the same plain text path as seasonAppProblems.
					item.seasonSpecialNeedsNote = sRecord;
					
					// Map seasonNotes
					try
					{
						sRecord = record["seasonNotes"].ToString();
					}
					catch
					{
						sRecord = "";
					}
					item.seasonNotes = sRecord;
					
					// Map planRotationLength
					try
					{
						sRecord = record["planRotationLength"].ToString();
					}
					catch
					{
						sRecord = (0).ToString();
					}
					// Parsed with Convert.ToInt32, like the other int properties, after the same
					// "" to "0" substitution.
					if (sRecord == "")
					{
						sRecord = "0";
					}
					// Parsed only after the empty check above, so a NULL column gives 0, not an
					// exception.
					item.planRotationLength = Convert.ToInt32(sRecord);
					
					// Map planSoilTestID
					try
					{
						sRecord = record["planSoilTestID"].ToString();
					}
					catch
					{
						sRecord = "";
					}
					// Loaded as text, so an identifier that looks numeric keeps its exact
					// characters, including any leading zeros in the stored text.
					item.planSoilTestID = sRecord;
					
					// Map planSoilTestDate
					try
					{
						// The date column's value is turned into text with its own ToString, then
						// parsed back below.
						sRecord = record["planSoilTestDate"].ToString();
					}
					catch
					{
						// The fallback is the default DateTime formatted as text with the current
						// culture, so the parse below has date text to read instead of "0".
						sRecord = default(DateTime).ToString();
					}
					if (sRecord == "")
					{
						// Empty text from a NULL column gets the same default-date text. A literal
						// "0" here would not parse as a date.
						sRecord = default(DateTime).ToString();
					}
					// Convert.ToDateTime parses with the current culture, the same culture that
					// formatted the text. In a culture such as en-US, the fallback text reads back
					// as DateTime.MinValue.
					item.planSoilTestDate = Convert.ToDateTime(sRecord);
					
					// Map seasonSedDeliveryAve
					try
					{
						sRecord = record["seasonSedDeliveryAve"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					// The sediment delivery columns return to the standard double path, with 0 for
					// missing or NULL.
					item.seasonSedDeliveryAve = Convert.ToDouble(sRecord);
					
					// Map seasonSedDeliveryClay
					try
					{
						sRecord = record["seasonSedDeliveryClay"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonSedDeliveryClay = Convert.ToDouble(sRecord);
					
					// Map seasonSedDeliverySilt
					try
					{
						sRecord = record["seasonSedDeliverySilt"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonSedDeliverySilt = Convert.ToDouble(sRecord);
					
					// Map seasonSedDeliverySand
					try
					{
						sRecord = record["seasonSedDeliverySand"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonSedDeliverySand = Convert.ToDouble(sRecord);
					
					// Map seasonSedDeliverySmallAgg
					try
					{
						sRecord = record["seasonSedDeliverySmallAgg"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonSedDeliverySmallAgg = Convert.ToDouble(sRecord);
					
					// Map seasonSedDeliveryLargeAgg
					try
					{
						sRecord = record["seasonSedDeliveryLargeAgg"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonSedDeliveryLargeAgg = Convert.ToDouble(sRecord);
					
					// Map seasonFrostFreeCN
					try
					{
						sRecord = record["seasonFrostFreeCN"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					// Each CN column is read by name into its own property. None is derived from
					// another.
					item.seasonFrostFreeCN = Convert.ToDouble(sRecord);
					
					// Map seasonFallCN
					try
					{
						sRecord = record["seasonFallCN"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonFallCN = Convert.ToDouble(sRecord);
					
					// Map seasonSpringCN
					try
					{
						sRecord = record["seasonSpringCN"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonSpringCN = Convert.ToDouble(sRecord);
					
					// Map seasonSummerCN
					try
					{
						sRecord = record["seasonSummerCN"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonSummerCN = Convert.ToDouble(sRecord);
					
					// Map seasonFallSurfaceCover
					try
					{
						sRecord = record["seasonFallSurfaceCover"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					// The surface and canopy cover columns follow the same double path, so a NULL
					// cover loads as 0.
					item.seasonFallSurfaceCover = Convert.ToDouble(sRecord);
					
					// Map seasonSpringSurfaceCover
					try
					{
						sRecord = record["seasonSpringSurfaceCover"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonSpringSurfaceCover = Convert.ToDouble(sRecord);
					
					// Map seasonSummerSurfaceCover
					try
					{
						sRecord = record["seasonSummerSurfaceCover"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonSummerSurfaceCover = Convert.ToDouble(sRecord);
					
					// Map seasonFallCanopyCover
					try
					{
						sRecord = record["seasonFallCanopyCover"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonFallCanopyCover = Convert.ToDouble(sRecord);
					
					// Map seasonSpringCanopyCover
					try
					{
						sRecord = record["seasonSpringCanopyCover"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonSpringCanopyCover = Convert.ToDouble(sRecord);
					
					// Map seasonSummerCanopyCover
					try
					{
						sRecord = record["seasonSummerCanopyCover"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					item.seasonSummerCanopyCover = Convert.ToDouble(sRecord);
					
					// Map seasonFallNExcess
					try
					{
						// The last column read. After it, every property has been assigned through
						// a setter, leaving IsDirty true until the next step.
						sRecord = record["seasonFallNExcess"].ToString();
					}
					catch
					{
						sRecord = (0.0).ToString();
					}
					if (sRecord == "")
					{
						sRecord = "0";
					}
					// A parse failure here, as in any column, leaves the partly filled item
					// unreturned. The exception reaches the caller through the rethrow below.
					item.seasonFallNExcess = Convert.ToDouble(sRecord);
 
                    // Clear dirty flag set by properties when mapping.
                    // This flag will be set (indicating the object is dirty)
                    // when the caller changes any property values of the object.
                    item.IsDirty = false;
 
                    // The item is returned clean, so a caller can use IsDirty to tell whether it
                    // changed anything after loading.
                    return item;
                }
                catch
                {
                    // Rethrows the original exception unchanged, keeping its stack trace, so a
                    // conversion error surfaces to whoever called Map.
                    throw;
                }
            }
        }
		
		
		/// <summary>
        /// SnapSeasons reader class.
        /// </summary>
        public class Reader : SnapPlusReaderBase<SnapSeasons>
        {

            /// <summary>
            /// Get the mapper class to map 
            /// a data reader into a SnapSeasons object.
            /// </summary>
            /// <returns></returns>
            protected override global::BasicDAL.Abstract.MapperBase<SnapSeasons> GetMapper()
            {
                // Returns a new Mapper on each call. Mapper keeps no state between records, so
                // separate instances behave the same.
                return new SnapSeasons.Mapper();
            }
			
			/// <summary>
			/// Leaves ConnectionString at whatever the base class provides. A caller using this
			/// constructor sets the connection string another way.
			/// </summary>
			public Reader()
            {
            }

            /// <summary>
            /// Create a reader with the given connection string.
            /// </summary>
            /// <param name="connectionString">A valid connectionstring with the target SQLite database assigned to the Data Source field.</param>
            public Reader(string connectionString)
            {
                // Only stores the text on the base class's ConnectionString property; this
                // constructor does not check it or open a connection.
                this.ConnectionString = connectionString;
            }
        }
    }
}
