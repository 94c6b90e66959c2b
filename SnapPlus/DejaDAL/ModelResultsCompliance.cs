/*
 * Keeps one compliance results record per field and crop year, loads such records from data rows
 * and merges them into the shared list held by DataAccess.Data. Each persisted value sits in its
 * own UndoRedo wrapper, and every public setter compares first, so only a real change sets IsDirty
 * and raises OnPropertyChanged. Reader hands out Mapper, whose Map builds each record through
 * those same setters, fills in defaults for absent or NULL columns, and then clears IsDirty.
 * Validate fills missing text before saving, AddToList merges a record by ID or by field and year
 * and saves, and CopyTo, Equals and GetHashCode copy, compare and hash records field by field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DejaDAL.Abstract;
using DejaVu;
using DejaVu.Collections.Generic;
using SnapPlus.Utility;

namespace SnapPlus.DejaDAL
{
	/// <summary>
	/// One compliance result per field and crop year. Every persisted field is wrapped in UndoRedo
	/// so DejaVu can undo edits, and setters raise change notification and set IsDirty.
	/// </summary>
	public class ModelResultsCompliance : SnapPlusBase<ModelResultsCompliance>
	{
		/// <summary>
		/// Starts true, but both constructors clear it, so a new instance begins clean.
		/// </summary>
		private bool m_isDirty = true;
		/// <summary>
		/// Each new record gets its own ID. Mapper and CopyTo may overwrite it.
		/// </summary>
		private UndoRedo<System.Guid> m_ID = new UndoRedo<System.Guid>("ID", System.Guid.NewGuid());
		/// <summary>
		/// Holds Guid.Empty until assigned. AddToList never matches on this value; CopyTo copies it
		/// and Equals compares it.
		/// </summary>
		private UndoRedo<System.Guid> m_farmID = new UndoRedo<System.Guid>("farmID", default(System.Guid));
		/// <summary>
		/// Together with cropYear, this is the second key AddToList uses to find an existing
		/// record. It must also match ID for the entry to be chosen as the preferred in-place
		/// update target.
		/// </summary>
		private UndoRedo<System.Guid> m_fieldID = new UndoRedo<System.Guid>("fieldID", default(System.Guid));
		/// <summary>
		/// AddToList matches on the cropYear number, not on this ID, so two records for the same
		/// field and year merge even when their cropYearID values differ.
		/// </summary>
		private UndoRedo<System.Guid> m_cropYearID = new UndoRedo<System.Guid>("cropYearID", default(System.Guid));
		/// <summary>
		/// Starts at 0. Mapper also loads 0 when the column is missing, but for this column it does
		/// not turn a NULL value into 0.
		/// </summary>
		private UndoRedo<int> m_cropYear = new UndoRedo<int>("cropYear", default(int));
		/// <summary>
		/// -9999 is the initial value for the excess doubles, distinct from a computed 0.
		/// </summary>
		private UndoRedo<double> m_ExcessN = new UndoRedo<double>("ExcessN", -9999);
		/// <summary>
		/// The level ints start at 0, not -9999, so only the double amounts carry the -9999
		/// starting value.
		/// </summary>
		private UndoRedo<int> m_ExcessLevelN = new UndoRedo<int>("ExcessLevelN", default(int));
		/// <summary>
		/// Mapper restores -9999 only when the column is absent. A NULL column loads as 0, so after
		/// loading, the two cases differ.
		/// </summary>
		private UndoRedo<double> m_FallExcessN = new UndoRedo<double>("FallExcessN", -9999);
		/// <summary>
		/// Text fields start as "" rather than null, so Validate finds nothing to replace on a
		/// freshly built record.
		/// </summary>
		private UndoRedo<string> m_ExcessNotesN = new UndoRedo<string>("ExcessNotesN", "");
		private UndoRedo<string> m_AppProblems = new UndoRedo<string>("AppProblems", "");
		private UndoRedo<double> m_ExcessP2O5 = new UndoRedo<double>("ExcessP2O5", -9999);
		private UndoRedo<int> m_ExcessLevelP2O5 = new UndoRedo<int>("ExcessLevelP2O5", default(int));
		private UndoRedo<double> m_WinterExcessP2O5 = new UndoRedo<double>("WinterExcessP2O5", -9999);
		private UndoRedo<string> m_ExcessProblemsP2O5 = new UndoRedo<string>("ExcessProblemsP2O5", "");
		private UndoRedo<int> m_ExcessLevelBalanceTargetP2O5 = new UndoRedo<int>("ExcessLevelBalanceTargetP2O5", default(int));
		private UndoRedo<double> m_ExcessSWQMA = new UndoRedo<double>("ExcessSWQMA", -9999);
		private UndoRedo<string> m_ExcessNotesP2O5 = new UndoRedo<string>("ExcessNotesP2O5", "");
		private UndoRedo<int> m_ExcessLevelSWQMA = new UndoRedo<int>("ExcessLevelSWQMA", default(int));
		private UndoRedo<string> m_ExcessNotesSWQMA = new UndoRedo<string>("ExcessNotesSWQMA", "");
		/// <summary>
		/// The mask fields are plain ints, and this class applies no bit logic to them. Callers
		/// combine or test bits themselves before assigning or after reading.
		/// </summary>
		private UndoRedo<int> m_Guidance590Mask = new UndoRedo<int>("Guidance590Mask", default(int));
		private UndoRedo<int> m_GuidanceCafoMask = new UndoRedo<int>("GuidanceCafoMask", default(int));
		private UndoRedo<int> m_Problems590Mask = new UndoRedo<int>("Problems590Mask", default(int));
		private UndoRedo<int> m_ProblemsCafoMask = new UndoRedo<int>("ProblemsCafoMask", default(int));
		private UndoRedo<int> m_ProblemsWinterMask = new UndoRedo<int>("ProblemsWinterMask", default(int));
		private UndoRedo<int> m_Warnings590Mask = new UndoRedo<int>("Warnings590Mask", default(int));
		private UndoRedo<int> m_WarningsCafoMask = new UndoRedo<int>("WarningsCafoMask", default(int));
		private UndoRedo<int> m_ComplianceMask = new UndoRedo<int>("ComplianceMask", default(int));
		private UndoRedo<string> m_CafoProblems = new UndoRedo<string>("CafoProblems", "");
		private UndoRedo<string> m_RotationalProblems = new UndoRedo<string>("RotationalProblems", "");
		private UndoRedo<string> m_SpecialProblems = new UndoRedo<string>("SpecialProblems", "");
		/// <summary>
		/// The bool flags all start false, and Mapper loads false when a flag column is missing or
		/// NULL. InvalidModel is the one flag that starts, and falls back to, true.
		/// </summary>
		private UndoRedo<bool> m_RotationalSoilLoss = new UndoRedo<bool>("RotationalSoilLoss", false);
		private UndoRedo<bool> m_RotationalPI = new UndoRedo<bool>("RotationalPI", false);
		private UndoRedo<bool> m_PIAnnual12 = new UndoRedo<bool>("PIAnnual12", false);
		private UndoRedo<bool> m_InvalidSoilLoss = new UndoRedo<bool>("InvalidSoilLoss", false);
		private UndoRedo<bool> m_InvalidPI = new UndoRedo<bool>("InvalidPI", false);
		private UndoRedo<bool> m_InvalidPBalance = new UndoRedo<bool>("InvalidPBalance", false);
		private UndoRedo<bool> m_UnderAppliedN = new UndoRedo<bool>("UnderAppliedN", false);
		private UndoRedo<bool> m_UnderAppliedP2O5 = new UndoRedo<bool>("UnderAppliedP2O5", false);
		private UndoRedo<bool> m_UnderAppliedK2O = new UndoRedo<bool>("UnderAppliedK2O", false);
		private UndoRedo<bool> m_AppliedSWQMA = new UndoRedo<bool>("AppliedSWQMA", false);
		private UndoRedo<bool> m_Well50 = new UndoRedo<bool>("Well50", false);
		private UndoRedo<bool> m_Well200 = new UndoRedo<bool>("Well200", false);
		private UndoRedo<bool> m_Sinkhole = new UndoRedo<bool>("Sinkhole", false);
		private UndoRedo<bool> m_FracBedRock = new UndoRedo<bool>("FracBedRock", false);
		private UndoRedo<bool> m_OtherConduit = new UndoRedo<bool>("OtherConduit", false);
		private UndoRedo<bool> m_LocalWinterProhibition = new UndoRedo<bool>("LocalWinterProhibition", false);
		private UndoRedo<bool> m_FebMarLiquidManureProhibition = new UndoRedo<bool>("FebMarLiquidManureProhibition", false);
		private UndoRedo<bool> m_ExcessSWQMAorTileRate = new UndoRedo<bool>("ExcessSWQMAorTileRate", false);
		private UndoRedo<bool> m_WinterLiquidManure7000 = new UndoRedo<bool>("WinterLiquidManure7000", false);
		private UndoRedo<bool> m_WinterSlopeOver9or12 = new UndoRedo<bool>("WinterSlopeOver9or12", false);
		private UndoRedo<bool> m_WinterAppliedSWQMA = new UndoRedo<bool>("WinterAppliedSWQMA", false);
		private UndoRedo<bool> m_NoRunoffManagementSWQMA = new UndoRedo<bool>("NoRunoffManagementSWQMA", false);
		private UndoRedo<string> m_NRestrictedSoil = new UndoRedo<string>("NRestrictedSoil", "");
		private UndoRedo<string> m_NRestrictionSoilCode = new UndoRedo<string>("NRestrictionSoilCode", "");
		private UndoRedo<string> m_CafoNRestrictedSoil = new UndoRedo<string>("CafoNRestrictedSoil", "");
		private UndoRedo<string> m_CafoNRestrictionSoilCode = new UndoRedo<string>("CafoNRestrictionSoilCode", "");
		private UndoRedo<bool> m_IsManureAppliedWithWRestriction = new UndoRedo<bool>("IsManureAppliedWithWRestriction", false);
		private UndoRedo<bool> m_IsManureAppliedWithRRestriction = new UndoRedo<bool>("IsManureAppliedWithRRestriction", false);
		private UndoRedo<bool> m_IsSoilTstGT200ppm = new UndoRedo<bool>("IsSoilTstGT200ppm", false);
		private UndoRedo<bool> m_WCSNoManureApplied = new UndoRedo<bool>("WCSNoManureApplied", false);
		private UndoRedo<bool> m_WCSNoManureAppliedRateGT60 = new UndoRedo<bool>("WCSNoManureAppliedRateGT60", false);
		private UndoRedo<bool> m_WCSNoLiquidManureApplied = new UndoRedo<bool>("WCSNoLiquidManureApplied", false);
		private UndoRedo<bool> m_WCSNoSolidManureAppliedSlopeGT9 = new UndoRedo<bool>("WCSNoSolidManureAppliedSlopeGT9", false);
		private UndoRedo<bool> m_WCSNoManureAppliedTillage = new UndoRedo<bool>("WCSNoManureAppliedTillage", false);
		private UndoRedo<bool> m_WCSFarmNoSolidManureAppliedTillage = new UndoRedo<bool>("WCSFarmNoSolidManureAppliedTillage", false);
		private UndoRedo<bool> m_WCSNoManureAppliedSlopeGT2 = new UndoRedo<bool>("WCSNoManureAppliedSlopeGT2", false);
		private UndoRedo<bool> m_WCSNoManureAppliedSlopeGT2NoContour = new UndoRedo<bool>("WCSNoManureAppliedSlopeGT2NoContour", false);
		private UndoRedo<bool> m_WCSNoManureAppliedSlopeGT6 = new UndoRedo<bool>("WCSNoManureAppliedSlopeGT6", false);
		private UndoRedo<bool> m_WCSNoManureAppliedSlopeGT6NoContour = new UndoRedo<bool>("WCSNoManureAppliedSlopeGT6NoContour", false);
		private UndoRedo<bool> m_WCSNoSolidManureDMLT20 = new UndoRedo<bool>("WCSNoSolidManureDMLT20", false);
		private UndoRedo<bool> m_WCSFieldNoSolidManureAppliedTillage = new UndoRedo<bool>("WCSFieldNoSolidManureAppliedTillage", false);
		private UndoRedo<bool> m_WCSNoManureSlopeGT2NoContour = new UndoRedo<bool>("WCSNoManureSlopeGT2NoContour", false);
		/// <summary>
		/// This is a string field among numeric P2O5 values, so Mapper keeps its text exactly as
		/// read, with no numeric conversion.
		/// </summary>
		private UndoRedo<string> m_BalReqTestP2O5 = new UndoRedo<string>("BalReqTestP2O5", "");
		private UndoRedo<bool> m_IsSWQMASpreadingStrategySelected = new UndoRedo<bool>("IsSWQMASpreadingStrategySelected", false);
		private UndoRedo<bool> m_HasRestrictionProblems = new UndoRedo<bool>("HasRestrictionProblems", false);
		/// <summary>
		/// Stored as an int, unlike HasRestrictionProblems above, so Mapper converts it with
		/// Convert.ToInt32 and defaults it to 0 rather than false.
		/// </summary>
		private UndoRedo<int> m_HasRestrictionAppProblems = new UndoRedo<int>("HasRestrictionAppProblems", default(int));
		private UndoRedo<string> m_RestrictionProblems = new UndoRedo<string>("RestrictionProblems", "");
		private UndoRedo<string> m_RestrictionNotes = new UndoRedo<string>("RestrictionNotes", "");
		/// <summary>
		/// A new record starts flagged invalid until results are written.
		/// </summary>
		private UndoRedo<bool> m_InvalidModel = new UndoRedo<bool>("InvalidModel", true);
		/// <summary>
		/// This is also the fallback date used by Validate and Mapper.
		/// </summary>
		private UndoRedo<string> m_ModelUpdateDate = new UndoRedo<string>("ModelUpdateDate", "1980-01-01");
		private UndoRedo<bool> m_IncorpNotPossibleNoTill = new UndoRedo<bool>("IncorpNotPossibleNoTill", false);
		/// <summary>
		/// An int, not a bool like its neighbours. Mapper defaults it to 0 when the column is
		/// missing or NULL.
		/// </summary>
		private UndoRedo<int> m_SoilTestSampleDensityTooFew = new UndoRedo<int>("SoilTestSampleDensityTooFew", default(int));
		private UndoRedo<bool> m_SoilTestDataTooOld = new UndoRedo<bool>("SoilTestDataTooOld", false);
		private UndoRedo<string> m_GuidanceMessage = new UndoRedo<string>("GuidanceMessage", "");
		private UndoRedo<string> m_InputDataProblems = new UndoRedo<string>("InputDataProblems", "");
		private UndoRedo<bool> m_CheckWSoilManureApp = new UndoRedo<bool>("CheckWSoilManureApp", false);
		private UndoRedo<bool> m_CheckRSoilManureApp = new UndoRedo<bool>("CheckRSoilManureApp", false);
		
		/// <summary>
		/// The parameterless form shows undo, the same as passing true.
		/// </summary>
		public ModelResultsCompliance() : base()
		{
			// Delegates to the shared initializer so that both constructors leave the instance in
			// the same state.
			_ModelResultsCompliance(true);
		}
		
		/// <summary>
		/// Field initializers run before this body, so by this point each wrapper holds its default
		/// value and ID already holds a newly generated Guid.
		/// </summary>
		public ModelResultsCompliance(bool type) : base()
		{
			_ModelResultsCompliance(type);
		}
		
		/// <summary>
		/// Clears IsDirty and sets UndoVisible. Nothing is assigned through the setters, so nothing
		/// here is marked dirty.
		/// </summary>
		private void _ModelResultsCompliance(bool type)
		{
			IsDirty = false;
			// UndoVisible is an auto-property, so it reads false until this line runs.
			UndoVisible = type;
		}

		/// <summary>
		/// The setters take the same steps whether this is true or false.
		/// </summary>
		public bool UndoVisible { get; set; }

		/// <summary>
		/// Assigning IsDirty directly raises no OnPropertyChanged, unlike the data setters, so
		/// bindings to this flag are not notified when it changes.
		/// </summary>
		public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }
		
		/// <summary>
		/// GetHashCode is built from this value alone. Changing ID on a record already stored in a
		/// hash-based collection leaves it filed under its old hash, and lookups stop finding it.
		/// </summary>
		public System.Guid ID
		{
			get
			{
				return m_ID.Value;
			}
			set
			{
				// Assigning the current value does nothing: no dirty flag and no notification. The
				// same holds for every setter below.
				if (value != m_ID.Value)
				{
					// The Guid setters round-trip the value through its string form before storing
					// it.
					string v = value.ToString();
					string debug = GetType().Name + ".ID " + v;
					// Guid.Empty takes the else branch, which stores it the same way, so clearing
					// an ID is allowed.
					if (UndoVisible && v != System.Guid.Empty.ToString())
					{
						// Parsing the text that ToString produced gives back the same Guid, so
						// this step cannot throw.
						m_ID.Value = System.Guid.Parse(v);
						IsDirty = true;
						OnPropertyChanged("ID");
					}
					else
					{
						m_ID.Value = System.Guid.Parse(v);
						IsDirty = true;
						OnPropertyChanged("ID");
					}
				}
			}
		}
		
		/// <summary>
		/// Mapper sets Guid.Empty here, not a new Guid, when the column is missing, NULL or too
		/// short.
		/// </summary>
		public System.Guid farmID
		{
			get
			{
				return m_farmID.Value;
			}
			set
			{
				if (value != m_farmID.Value)
				{
					string v = value.ToString();
					string debug = GetType().Name + ".farmID " + v;
					if (UndoVisible && v != System.Guid.Empty.ToString())
					{
						m_farmID.Value = System.Guid.Parse(v);
						IsDirty = true;
						OnPropertyChanged("farmID");
					}
					else
					{
						m_farmID.Value = System.Guid.Parse(v);
						IsDirty = true;
						OnPropertyChanged("farmID");
					}
				}
			}
		}
		
		/// <summary>
		/// Mapper loads Guid.Empty here when the column is missing, NULL or shorter than 36
		/// characters. Rows loaded that way for the same crop year therefore share a fieldID and
		/// match each other in AddToList.
		/// </summary>
		public System.Guid fieldID
		{
			get
			{
				return m_fieldID.Value;
			}
			set
			{
				if (value != m_fieldID.Value)
				{
					string v = value.ToString();
					string debug = GetType().Name + ".fieldID " + v;
					if (UndoVisible && v != System.Guid.Empty.ToString())
					{
						m_fieldID.Value = System.Guid.Parse(v);
						IsDirty = true;
						OnPropertyChanged("fieldID");
					}
					else
					{
						m_fieldID.Value = System.Guid.Parse(v);
						IsDirty = true;
						OnPropertyChanged("fieldID");
					}
				}
			}
		}
		
		public System.Guid cropYearID
		{
			get
			{
				return m_cropYearID.Value;
			}
			set
			{
				if (value != m_cropYearID.Value)
				{
					string v = value.ToString();
					string debug = GetType().Name + ".cropYearID " + v;
					if (UndoVisible && v != System.Guid.Empty.ToString())
					{
						m_cropYearID.Value = System.Guid.Parse(v);
						IsDirty = true;
						OnPropertyChanged("cropYearID");
					}
					else
					{
						m_cropYearID.Value = System.Guid.Parse(v);
						IsDirty = true;
						OnPropertyChanged("cropYearID");
					}
				}
			}
		}
		
		/// <summary>
		/// Equals, CopyTo and AddToList all read this value through the getter. There is no range
		/// check, so 0 or a negative year is stored as given.
		/// </summary>
		public int cropYear
		{
			get
			{
				return m_cropYear.Value;
			}
			set
			{
				if (value != m_cropYear.Value)
				{
					// The debug string is built but never used.
					string debug = GetType().Name + ".cropYear " + value.ToString();
					if (UndoVisible)
					{
						m_cropYear.Value = value;
						IsDirty = true;
						OnPropertyChanged("cropYear");
					}
					else
					{
						m_cropYear.Value = value;
						IsDirty = true;
						OnPropertyChanged("cropYear");
					}
				}
			}
		}
		
		/// <summary>
		/// The != test uses double comparison, and NaN is never equal to itself. Example: if
		/// ExcessN already holds NaN and NaN is assigned again, the test is true, so the record is
		/// marked dirty and notified once more.
		/// </summary>
		public double ExcessN
		{
			get
			{
				return m_ExcessN.Value;
			}
			set
			{
				if (value != m_ExcessN.Value)
				{
					string debug = GetType().Name + ".ExcessN " + value.ToString();
					if (UndoVisible)
					{
						m_ExcessN.Value = value;
						IsDirty = true;
						OnPropertyChanged("ExcessN");
					}
					else
					{
						m_ExcessN.Value = value;
						IsDirty = true;
						OnPropertyChanged("ExcessN");
					}
				}
			}
		}
		
		/// <summary>
		/// Mapper loads 0 for both a missing and a NULL column. Unlike ExcessN, the two cases
		/// cannot be told apart after loading.
		/// </summary>
		public int ExcessLevelN
		{
			get
			{
				return m_ExcessLevelN.Value;
			}
			set
			{
				if (value != m_ExcessLevelN.Value)
				{
					string debug = GetType().Name + ".ExcessLevelN " + value.ToString();
					if (UndoVisible)
					{
						m_ExcessLevelN.Value = value;
						IsDirty = true;
						OnPropertyChanged("ExcessLevelN");
					}
					else
					{
						m_ExcessLevelN.Value = value;
						IsDirty = true;
						OnPropertyChanged("ExcessLevelN");
					}
				}
			}
		}
		
		/// <summary>
		/// The -9999 starting value is an ordinary double to the setter. Example: assigning -9999
		/// to a new record is not a change, so IsDirty stays false and no notification fires.
		/// </summary>
		public double FallExcessN
		{
			get
			{
				return m_FallExcessN.Value;
			}
			set
			{
				if (value != m_FallExcessN.Value)
				{
					string debug = GetType().Name + ".FallExcessN " + value.ToString();
					if (UndoVisible)
					{
						m_FallExcessN.Value = value;
						IsDirty = true;
						OnPropertyChanged("FallExcessN");
					}
					else
					{
						m_FallExcessN.Value = value;
						IsDirty = true;
						OnPropertyChanged("FallExcessN");
					}
				}
			}
		}
		
		/// <summary>
		/// The comparison runs before null is turned into "". Example: with "" stored, assigning
		/// null passes the != test, stores "" again, and still sets IsDirty and raises a
		/// notification although the stored text is unchanged.
		/// </summary>
		public string ExcessNotesN
		{
			get
			{
				return m_ExcessNotesN.Value;
			}
			set
			{
				if (value != m_ExcessNotesN.Value)
				{
					// A null assignment is stored as "", so the getters of string fields never
					// return null after a set.
					string v = value ?? "";
					string debug = GetType().Name + ".ExcessNotesN " + v;
					if (UndoVisible)
					{
						m_ExcessNotesN.Value = v;
						IsDirty = true;
						OnPropertyChanged("ExcessNotesN");
					}
					else
					{
						m_ExcessNotesN.Value = v;
						IsDirty = true;
						OnPropertyChanged("ExcessNotesN");
					}
				}
			}
		}
		
		/// <summary>
		/// String != is an ordinal, case-sensitive comparison. Example: replacing "abc" with "ABC"
		/// counts as a change and marks the record dirty.
		/// </summary>
		public string AppProblems
		{
			get
			{
				return m_AppProblems.Value;
			}
			set
			{
				if (value != m_AppProblems.Value)
				{
					string v = value ?? "";
					string debug = GetType().Name + ".AppProblems " + v;
					if (UndoVisible)
					{
						m_AppProblems.Value = v;
						IsDirty = true;
						OnPropertyChanged("AppProblems");
					}
					else
					{
						m_AppProblems.Value = v;
						IsDirty = true;
						OnPropertyChanged("AppProblems");
					}
				}
			}
		}
		
		/// <summary>
		/// 0.0 and -0.0 compare equal under !=, so switching between them is not treated as a
		/// change and leaves the stored sign as it was.
		/// </summary>
		public double ExcessP2O5
		{
			get
			{
				return m_ExcessP2O5.Value;
			}
			set
			{
				if (value != m_ExcessP2O5.Value)
				{
					string debug = GetType().Name + ".ExcessP2O5 " + value.ToString();
					if (UndoVisible)
					{
						m_ExcessP2O5.Value = value;
						IsDirty = true;
						OnPropertyChanged("ExcessP2O5");
					}
					else
					{
						m_ExcessP2O5.Value = value;
						IsDirty = true;
						OnPropertyChanged("ExcessP2O5");
					}
				}
			}
		}
		
		public int ExcessLevelP2O5
		{
			get
			{
				return m_ExcessLevelP2O5.Value;
			}
			set
			{
				if (value != m_ExcessLevelP2O5.Value)
				{
					string debug = GetType().Name + ".ExcessLevelP2O5 " + value.ToString();
					if (UndoVisible)
					{
						m_ExcessLevelP2O5.Value = value;
						IsDirty = true;
						OnPropertyChanged("ExcessLevelP2O5");
					}
					else
					{
						m_ExcessLevelP2O5.Value = value;
						IsDirty = true;
						OnPropertyChanged("ExcessLevelP2O5");
					}
				}
			}
		}
		
		/// <summary>
		/// Starts at -9999 like the other excess amounts. CopyTo carries the value over unchanged,
		/// so a copy of a record that was never filled also shows -9999.
		/// </summary>
		public double WinterExcessP2O5
		{
			get
			{
				return m_WinterExcessP2O5.Value;
			}
			set
			{
				if (value != m_WinterExcessP2O5.Value)
				{
					string debug = GetType().Name + ".WinterExcessP2O5 " + value.ToString();
					if (UndoVisible)
					{
						m_WinterExcessP2O5.Value = value;
						IsDirty = true;
						OnPropertyChanged("WinterExcessP2O5");
					}
					else
					{
						m_WinterExcessP2O5.Value = value;
						IsDirty = true;
						OnPropertyChanged("WinterExcessP2O5");
					}
				}
			}
		}
		
		/// <summary>
		/// Text is stored exactly as given, with no trimming. A trailing space therefore makes the
		/// value differ from the same text without one, both in this setter and in Equals.
		/// </summary>
		public string ExcessProblemsP2O5
		{
			get
			{
				return m_ExcessProblemsP2O5.Value;
			}
			set
			{
				if (value != m_ExcessProblemsP2O5.Value)
				{
					string v = value ?? "";
					string debug = GetType().Name + ".ExcessProblemsP2O5 " + v;
					if (UndoVisible)
					{
						m_ExcessProblemsP2O5.Value = v;
						IsDirty = true;
						OnPropertyChanged("ExcessProblemsP2O5");
					}
					else
					{
						m_ExcessProblemsP2O5.Value = v;
						IsDirty = true;
						OnPropertyChanged("ExcessProblemsP2O5");
					}
				}
			}
		}
		
		/// <summary>
		/// Assigning the same level again does nothing, so rewriting an unchanged result leaves
		/// IsDirty as it was.
		/// </summary>
		public int ExcessLevelBalanceTargetP2O5
		{
			get
			{
				return m_ExcessLevelBalanceTargetP2O5.Value;
			}
			set
			{
				if (value != m_ExcessLevelBalanceTargetP2O5.Value)
				{
					string debug = GetType().Name + ".ExcessLevelBalanceTargetP2O5 " + value.ToString();
					if (UndoVisible)
					{
						m_ExcessLevelBalanceTargetP2O5.Value = value;
						IsDirty = true;
						OnPropertyChanged("ExcessLevelBalanceTargetP2O5");
					}
					else
					{
						m_ExcessLevelBalanceTargetP2O5.Value = value;
						IsDirty = true;
						OnPropertyChanged("ExcessLevelBalanceTargetP2O5");
					}
				}
			}
		}
		
		/// <summary>
		/// Exact double comparison means a recomputed amount that differs only in its last bit
		/// still counts as a change and marks the record dirty.
		/// </summary>
		public double ExcessSWQMA
		{
			get
			{
				return m_ExcessSWQMA.Value;
			}
			set
			{
				if (value != m_ExcessSWQMA.Value)
				{
					string debug = GetType().Name + ".ExcessSWQMA " + value.ToString();
					if (UndoVisible)
					{
						m_ExcessSWQMA.Value = value;
						IsDirty = true;
						OnPropertyChanged("ExcessSWQMA");
					}
					else
					{
						m_ExcessSWQMA.Value = value;
						IsDirty = true;
						OnPropertyChanged("ExcessSWQMA");
					}
				}
			}
		}
		
		public string ExcessNotesP2O5
		{
			get
			{
				return m_ExcessNotesP2O5.Value;
			}
			set
			{
				if (value != m_ExcessNotesP2O5.Value)
				{
					string v = value ?? "";
					string debug = GetType().Name + ".ExcessNotesP2O5 " + v;
					if (UndoVisible)
					{
						m_ExcessNotesP2O5.Value = v;
						IsDirty = true;
						OnPropertyChanged("ExcessNotesP2O5");
					}
					else
					{
						m_ExcessNotesP2O5.Value = v;
						IsDirty = true;
						OnPropertyChanged("ExcessNotesP2O5");
					}
				}
			}
		}
		
		public int ExcessLevelSWQMA
		{
			get
			{
				return m_ExcessLevelSWQMA.Value;
			}
			set
			{
				if (value != m_ExcessLevelSWQMA.Value)
				{
					string debug = GetType().Name + ".ExcessLevelSWQMA " + value.ToString();
					if (UndoVisible)
					{
						m_ExcessLevelSWQMA.Value = value;
						IsDirty = true;
						OnPropertyChanged("ExcessLevelSWQMA");
					}
					else
					{
						m_ExcessLevelSWQMA.Value = value;
						IsDirty = true;
						OnPropertyChanged("ExcessLevelSWQMA");
					}
				}
			}
		}
		
		public string ExcessNotesSWQMA
		{
			get
			{
				return m_ExcessNotesSWQMA.Value;
			}
			set
			{
				if (value != m_ExcessNotesSWQMA.Value)
				{
					string v = value ?? "";
					string debug = GetType().Name + ".ExcessNotesSWQMA " + v;
					if (UndoVisible)
					{
						m_ExcessNotesSWQMA.Value = v;
						IsDirty = true;
						OnPropertyChanged("ExcessNotesSWQMA");
					}
					else
					{
						m_ExcessNotesSWQMA.Value = v;
						IsDirty = true;
						OnPropertyChanged("ExcessNotesSWQMA");
					}
				}
			}
		}
		
		/// <summary>
		/// Assigning a mask replaces the whole value. There is no per-bit setter, so callers must
		/// combine bits before assigning.
		/// </summary>
		public int Guidance590Mask
		{
			get
			{
				return m_Guidance590Mask.Value;
			}
			set
			{
				if (value != m_Guidance590Mask.Value)
				{
					string debug = GetType().Name + ".Guidance590Mask " + value.ToString();
					if (UndoVisible)
					{
						m_Guidance590Mask.Value = value;
						IsDirty = true;
						OnPropertyChanged("Guidance590Mask");
					}
					else
					{
						m_Guidance590Mask.Value = value;
						IsDirty = true;
						OnPropertyChanged("Guidance590Mask");
					}
				}
			}
		}
		
		public int GuidanceCafoMask
		{
			get
			{
				return m_GuidanceCafoMask.Value;
			}
			set
			{
				if (value != m_GuidanceCafoMask.Value)
				{
					string debug = GetType().Name + ".GuidanceCafoMask " + value.ToString();
					if (UndoVisible)
					{
						m_GuidanceCafoMask.Value = value;
						IsDirty = true;
						OnPropertyChanged("GuidanceCafoMask");
					}
					else
					{
						m_GuidanceCafoMask.Value = value;
						IsDirty = true;
						OnPropertyChanged("GuidanceCafoMask");
					}
				}
			}
		}
		
		/// <summary>
		/// Negative values are stored like any other int, so a mask with the top bit set survives
		/// loading, provided its text fits Convert.ToInt32.
		/// </summary>
		public int Problems590Mask
		{
			get
			{
				return m_Problems590Mask.Value;
			}
			set
			{
				if (value != m_Problems590Mask.Value)
				{
					string debug = GetType().Name + ".Problems590Mask " + value.ToString();
					if (UndoVisible)
					{
						m_Problems590Mask.Value = value;
						IsDirty = true;
						OnPropertyChanged("Problems590Mask");
					}
					else
					{
						m_Problems590Mask.Value = value;
						IsDirty = true;
						OnPropertyChanged("Problems590Mask");
					}
				}
			}
		}
		
		public int ProblemsCafoMask
		{
			get
			{
				return m_ProblemsCafoMask.Value;
			}
			set
			{
				if (value != m_ProblemsCafoMask.Value)
				{
					string debug = GetType().Name + ".ProblemsCafoMask " + value.ToString();
					if (UndoVisible)
					{
						m_ProblemsCafoMask.Value = value;
						IsDirty = true;
						OnPropertyChanged("ProblemsCafoMask");
					}
					else
					{
						m_ProblemsCafoMask.Value = value;
						IsDirty = true;
						OnPropertyChanged("ProblemsCafoMask");
					}
				}
			}
		}
		
		public int ProblemsWinterMask
		{
			get
			{
				return m_ProblemsWinterMask.Value;
			}
			set
			{
				if (value != m_ProblemsWinterMask.Value)
				{
					string debug = GetType().Name + ".ProblemsWinterMask " + value.ToString();
					if (UndoVisible)
					{
						m_ProblemsWinterMask.Value = value;
						IsDirty = true;
						OnPropertyChanged("ProblemsWinterMask");
					}
					else
					{
						m_ProblemsWinterMask.Value = value;
						IsDirty = true;
						OnPropertyChanged("ProblemsWinterMask");
					}
				}
			}
		}
		
		public int Warnings590Mask
		{
			get
			{
				return m_Warnings590Mask.Value;
			}
			set
			{
				if (value != m_Warnings590Mask.Value)
				{
					string debug = GetType().Name + ".Warnings590Mask " + value.ToString();
					if (UndoVisible)
					{
						m_Warnings590Mask.Value = value;
						IsDirty = true;
						OnPropertyChanged("Warnings590Mask");
					}
					else
					{
						m_Warnings590Mask.Value = value;
						IsDirty = true;
						OnPropertyChanged("Warnings590Mask");
					}
				}
			}
		}
		
		public int WarningsCafoMask
		{
			get
			{
				return m_WarningsCafoMask.Value;
			}
			set
			{
				if (value != m_WarningsCafoMask.Value)
				{
					string debug = GetType().Name + ".WarningsCafoMask " + value.ToString();
					if (UndoVisible)
					{
						m_WarningsCafoMask.Value = value;
						IsDirty = true;
						OnPropertyChanged("WarningsCafoMask");
					}
					else
					{
						m_WarningsCafoMask.Value = value;
						IsDirty = true;
						OnPropertyChanged("WarningsCafoMask");
					}
				}
			}
		}
		
		public int ComplianceMask
		{
			get
			{
				return m_ComplianceMask.Value;
			}
			set
			{
				if (value != m_ComplianceMask.Value)
				{
					string debug = GetType().Name + ".ComplianceMask " + value.ToString();
					if (UndoVisible)
					{
						m_ComplianceMask.Value = value;
						IsDirty = true;
						OnPropertyChanged("ComplianceMask");
					}
					else
					{
						m_ComplianceMask.Value = value;
						IsDirty = true;
						OnPropertyChanged("ComplianceMask");
					}
				}
			}
		}
		
		public string CafoProblems
		{
			get
			{
				return m_CafoProblems.Value;
			}
			set
			{
				if (value != m_CafoProblems.Value)
				{
					string v = value ?? "";
					string debug = GetType().Name + ".CafoProblems " + v;
					if (UndoVisible)
					{
						m_CafoProblems.Value = v;
						IsDirty = true;
						OnPropertyChanged("CafoProblems");
					}
					else
					{
						m_CafoProblems.Value = v;
						IsDirty = true;
						OnPropertyChanged("CafoProblems");
					}
				}
			}
		}
		
		public string RotationalProblems
		{
			get
			{
				return m_RotationalProblems.Value;
			}
			set
			{
				if (value != m_RotationalProblems.Value)
				{
					string v = value ?? "";
					string debug = GetType().Name + ".RotationalProblems " + v;
					if (UndoVisible)
					{
						m_RotationalProblems.Value = v;
						IsDirty = true;
						OnPropertyChanged("RotationalProblems");
					}
					else
					{
						m_RotationalProblems.Value = v;
						IsDirty = true;
						OnPropertyChanged("RotationalProblems");
					}
				}
			}
		}
		
		public string SpecialProblems
		{
			get
			{
				return m_SpecialProblems.Value;
			}
			set
			{
				if (value != m_SpecialProblems.Value)
				{
					string v = value ?? "";
					string debug = GetType().Name + ".SpecialProblems " + v;
					if (UndoVisible)
					{
						m_SpecialProblems.Value = v;
						IsDirty = true;
						OnPropertyChanged("SpecialProblems");
					}
					else
					{
						m_SpecialProblems.Value = v;
						IsDirty = true;
						OnPropertyChanged("SpecialProblems");
					}
				}
			}
		}
		
		public bool RotationalSoilLoss
		{
			get
			{
				return m_RotationalSoilLoss.Value;
			}
			set
			{
				if (value != m_RotationalSoilLoss.Value)
				{
					string debug = GetType().Name + ".RotationalSoilLoss " + value.ToString();
					if (UndoVisible)
					{
						m_RotationalSoilLoss.Value = value;
						IsDirty = true;
						OnPropertyChanged("RotationalSoilLoss");
					}
					else
					{
						m_RotationalSoilLoss.Value = value;
						IsDirty = true;
						OnPropertyChanged("RotationalSoilLoss");
					}
				}
			}
		}
		
		public bool RotationalPI
		{
			get
			{
				return m_RotationalPI.Value;
			}
			set
			{
				if (value != m_RotationalPI.Value)
				{
					string debug = GetType().Name + ".RotationalPI " + value.ToString();
					if (UndoVisible)
					{
						m_RotationalPI.Value = value;
						IsDirty = true;
						OnPropertyChanged("RotationalPI");
					}
					else
					{
						m_RotationalPI.Value = value;
						IsDirty = true;
						OnPropertyChanged("RotationalPI");
					}
				}
			}
		}
		
		public bool PIAnnual12
		{
			get
			{
				return m_PIAnnual12.Value;
			}
			set
			{
				if (value != m_PIAnnual12.Value)
				{
					string debug = GetType().Name + ".PIAnnual12 " + value.ToString();
					if (UndoVisible)
					{
						m_PIAnnual12.Value = value;
						IsDirty = true;
						OnPropertyChanged("PIAnnual12");
					}
					else
					{
						m_PIAnnual12.Value = value;
						IsDirty = true;
						OnPropertyChanged("PIAnnual12");
					}
				}
			}
		}
		
		public bool InvalidSoilLoss
		{
			get
			{
				return m_InvalidSoilLoss.Value;
			}
			set
			{
				if (value != m_InvalidSoilLoss.Value)
				{
					string debug = GetType().Name + ".InvalidSoilLoss " + value.ToString();
					if (UndoVisible)
					{
						m_InvalidSoilLoss.Value = value;
						IsDirty = true;
						OnPropertyChanged("InvalidSoilLoss");
					}
					else
					{
						m_InvalidSoilLoss.Value = value;
						IsDirty = true;
						OnPropertyChanged("InvalidSoilLoss");
					}
				}
			}
		}
		
		public bool InvalidPI
		{
			get
			{
				return m_InvalidPI.Value;
			}
			set
			{
				if (value != m_InvalidPI.Value)
				{
					string debug = GetType().Name + ".InvalidPI " + value.ToString();
					if (UndoVisible)
					{
						m_InvalidPI.Value = value;
						IsDirty = true;
						OnPropertyChanged("InvalidPI");
					}
					else
					{
						m_InvalidPI.Value = value;
						IsDirty = true;
						OnPropertyChanged("InvalidPI");
					}
				}
			}
		}
		
		public bool InvalidPBalance
		{
			get
			{
				return m_InvalidPBalance.Value;
			}
			set
			{
				if (value != m_InvalidPBalance.Value)
				{
					string debug = GetType().Name + ".InvalidPBalance " + value.ToString();
					if (UndoVisible)
					{
						m_InvalidPBalance.Value = value;
						IsDirty = true;
						OnPropertyChanged("InvalidPBalance");
					}
					else
					{
						m_InvalidPBalance.Value = value;
						IsDirty = true;
						OnPropertyChanged("InvalidPBalance");
					}
				}
			}
		}
		
		public bool UnderAppliedN
		{
			get
			{
				return m_UnderAppliedN.Value;
			}
			set
			{
				if (value != m_UnderAppliedN.Value)
				{
					string debug = GetType().Name + ".UnderAppliedN " + value.ToString();
					if (UndoVisible)
					{
						m_UnderAppliedN.Value = value;
						IsDirty = true;
						OnPropertyChanged("UnderAppliedN");
					}
					else
					{
						m_UnderAppliedN.Value = value;
						IsDirty = true;
						OnPropertyChanged("UnderAppliedN");
					}
				}
			}
		}
		
		public bool UnderAppliedP2O5
		{
			get
			{
				return m_UnderAppliedP2O5.Value;
			}
			set
			{
				if (value != m_UnderAppliedP2O5.Value)
				{
					string debug = GetType().Name + ".UnderAppliedP2O5 " + value.ToString();
					if (UndoVisible)
					{
						m_UnderAppliedP2O5.Value = value;
						IsDirty = true;
						OnPropertyChanged("UnderAppliedP2O5");
					}
					else
					{
						m_UnderAppliedP2O5.Value = value;
						IsDirty = true;
						OnPropertyChanged("UnderAppliedP2O5");
					}
				}
			}
		}
		
		public bool UnderAppliedK2O
		{
			get
			{
				return m_UnderAppliedK2O.Value;
			}
			set
			{
				if (value != m_UnderAppliedK2O.Value)
				{
					string debug = GetType().Name + ".UnderAppliedK2O " + value.ToString();
					if (UndoVisible)
					{
						m_UnderAppliedK2O.Value = value;
						IsDirty = true;
						OnPropertyChanged("UnderAppliedK2O");
					}
					else
					{
						m_UnderAppliedK2O.Value = value;
						IsDirty = true;
						OnPropertyChanged("UnderAppliedK2O");
					}
				}
			}
		}
		
		public bool AppliedSWQMA
		{
			get
			{
				return m_AppliedSWQMA.Value;
			}
			set
			{
				if (value != m_AppliedSWQMA.Value)
				{
					string debug = GetType().Name + ".AppliedSWQMA " + value.ToString();
					if (UndoVisible)
					{
						m_AppliedSWQMA.Value = value;
						IsDirty = true;
						OnPropertyChanged("AppliedSWQMA");
					}
					else
					{
						m_AppliedSWQMA.Value = value;
						IsDirty = true;
						OnPropertyChanged("AppliedSWQMA");
					}
				}
			}
		}
		
		public bool Well50
		{
			get
			{
				return m_Well50.Value;
			}
			set
			{
				if (value != m_Well50.Value)
				{
					string debug = GetType().Name + ".Well50 " + value.ToString();
					if (UndoVisible)
					{
						m_Well50.Value = value;
						IsDirty = true;
						OnPropertyChanged("Well50");
					}
					else
					{
						m_Well50.Value = value;
						IsDirty = true;
						OnPropertyChanged("Well50");
					}
				}
			}
		}
		
		public bool Well200
		{
			get
			{
				return m_Well200.Value;
			}
			set
			{
				if (value != m_Well200.Value)
				{
					string debug = GetType().Name + ".Well200 " + value.ToString();
					if (UndoVisible)
					{
						m_Well200.Value = value;
						IsDirty = true;
						OnPropertyChanged("Well200");
					}
					else
					{
						m_Well200.Value = value;
						IsDirty = true;
						OnPropertyChanged("Well200");
					}
				}
			}
		}
		
		public bool Sinkhole
		{
			get
			{
				return m_Sinkhole.Value;
			}
			set
			{
				if (value != m_Sinkhole.Value)
				{
					string debug = GetType().Name + ".Sinkhole " + value.ToString();
					if (UndoVisible)
					{
						m_Sinkhole.Value = value;
						IsDirty = true;
						OnPropertyChanged("Sinkhole");
					}
					else
					{
						m_Sinkhole.Value = value;
						IsDirty = true;
						OnPropertyChanged("Sinkhole");
					}
				}
			}
		}
		
		public bool FracBedRock
		{
			get
			{
				return m_FracBedRock.Value;
			}
			set
			{
				if (value != m_FracBedRock.Value)
				{
					string debug = GetType().Name + ".FracBedRock " + value.ToString();
					if (UndoVisible)
					{
						m_FracBedRock.Value = value;
						IsDirty = true;
						OnPropertyChanged("FracBedRock");
					}
					else
					{
						m_FracBedRock.Value = value;
						IsDirty = true;
						OnPropertyChanged("FracBedRock");
					}
				}
			}
		}
		
		public bool OtherConduit
		{
			get
			{
				return m_OtherConduit.Value;
			}
			set
			{
				if (value != m_OtherConduit.Value)
				{
					string debug = GetType().Name + ".OtherConduit " + value.ToString();
					if (UndoVisible)
					{
						m_OtherConduit.Value = value;
						IsDirty = true;
						OnPropertyChanged("OtherConduit");
					}
					else
					{
						m_OtherConduit.Value = value;
						IsDirty = true;
						OnPropertyChanged("OtherConduit");
					}
				}
			}
		}
		
		public bool LocalWinterProhibition
		{
			get
			{
				return m_LocalWinterProhibition.Value;
			}
			set
			{
				if (value != m_LocalWinterProhibition.Value)
				{
					string debug = GetType().Name + ".LocalWinterProhibition " + value.ToString();
					if (UndoVisible)
					{
						m_LocalWinterProhibition.Value = value;
						IsDirty = true;
						OnPropertyChanged("LocalWinterProhibition");
					}
					else
					{
						m_LocalWinterProhibition.Value = value;
						IsDirty = true;
						OnPropertyChanged("LocalWinterProhibition");
					}
				}
			}
		}
		
		public bool FebMarLiquidManureProhibition
		{
			get
			{
				return m_FebMarLiquidManureProhibition.Value;
			}
			set
			{
				if (value != m_FebMarLiquidManureProhibition.Value)
				{
					string debug = GetType().Name + ".FebMarLiquidManureProhibition " + value.ToString();
					if (UndoVisible)
					{
						m_FebMarLiquidManureProhibition.Value = value;
						IsDirty = true;
						OnPropertyChanged("FebMarLiquidManureProhibition");
					}
					else
					{
						m_FebMarLiquidManureProhibition.Value = value;
						IsDirty = true;
						OnPropertyChanged("FebMarLiquidManureProhibition");
					}
				}
			}
		}
		
		public bool ExcessSWQMAorTileRate
		{
			get
			{
				return m_ExcessSWQMAorTileRate.Value;
			}
			set
			{
				if (value != m_ExcessSWQMAorTileRate.Value)
				{
					string debug = GetType().Name + ".ExcessSWQMAorTileRate " + value.ToString();
					if (UndoVisible)
					{
						m_ExcessSWQMAorTileRate.Value = value;
						IsDirty = true;
						OnPropertyChanged("ExcessSWQMAorTileRate");
					}
					else
					{
						m_ExcessSWQMAorTileRate.Value = value;
						IsDirty = true;
						OnPropertyChanged("ExcessSWQMAorTileRate");
					}
				}
			}
		}
		
		public bool WinterLiquidManure7000
		{
			get
			{
				return m_WinterLiquidManure7000.Value;
			}
			set
			{
				if (value != m_WinterLiquidManure7000.Value)
				{
					string debug = GetType().Name + ".WinterLiquidManure7000 " + value.ToString();
					if (UndoVisible)
					{
						m_WinterLiquidManure7000.Value = value;
						IsDirty = true;
						OnPropertyChanged("WinterLiquidManure7000");
					}
					else
					{
						m_WinterLiquidManure7000.Value = value;
						IsDirty = true;
						OnPropertyChanged("WinterLiquidManure7000");
					}
				}
			}
		}
		
		public bool WinterSlopeOver9or12
		{
			get
			{
				return m_WinterSlopeOver9or12.Value;
			}
			set
			{
				if (value != m_WinterSlopeOver9or12.Value)
				{
					string debug = GetType().Name + ".WinterSlopeOver9or12 " + value.ToString();
					if (UndoVisible)
					{
						m_WinterSlopeOver9or12.Value = value;
						IsDirty = true;
						OnPropertyChanged("WinterSlopeOver9or12");
					}
					else
					{
						m_WinterSlopeOver9or12.Value = value;
						IsDirty = true;
						OnPropertyChanged("WinterSlopeOver9or12");
					}
				}
			}
		}
		
		public bool WinterAppliedSWQMA
		{
			get
			{
				return m_WinterAppliedSWQMA.Value;
			}
			set
			{
				if (value != m_WinterAppliedSWQMA.Value)
				{
					string debug = GetType().Name + ".WinterAppliedSWQMA " + value.ToString();
					if (UndoVisible)
					{
						m_WinterAppliedSWQMA.Value = value;
						IsDirty = true;
						OnPropertyChanged("WinterAppliedSWQMA");
					}
					else
					{
						m_WinterAppliedSWQMA.Value = value;
						IsDirty = true;
						OnPropertyChanged("WinterAppliedSWQMA");
					}
				}
			}
		}
		
		public bool NoRunoffManagementSWQMA
		{
			get
			{
				return m_NoRunoffManagementSWQMA.Value;
			}
			set
			{
				if (value != m_NoRunoffManagementSWQMA.Value)
				{
					string debug = GetType().Name + ".NoRunoffManagementSWQMA " + value.ToString();
					if (UndoVisible)
					{
						m_NoRunoffManagementSWQMA.Value = value;
						IsDirty = true;
						OnPropertyChanged("NoRunoffManagementSWQMA");
					}
					else
					{
						m_NoRunoffManagementSWQMA.Value = value;
						IsDirty = true;
						OnPropertyChanged("NoRunoffManagementSWQMA");
					}
				}
			}
		}
		
		/// <summary>
		/// Mapper stores the column text directly, and Validate replaces only null, so an empty
		/// soil name stays empty rather than getting a default.
		/// </summary>
		public string NRestrictedSoil
		{
			get
			{
				return m_NRestrictedSoil.Value;
			}
			set
			{
				if (value != m_NRestrictedSoil.Value)
				{
					string v = value ?? "";
					string debug = GetType().Name + ".NRestrictedSoil " + v;
					if (UndoVisible)
					{
						m_NRestrictedSoil.Value = v;
						IsDirty = true;
						OnPropertyChanged("NRestrictedSoil");
					}
					else
					{
						m_NRestrictedSoil.Value = v;
						IsDirty = true;
						OnPropertyChanged("NRestrictedSoil");
					}
				}
			}
		}
		
		public string NRestrictionSoilCode
		{
			get
			{
				return m_NRestrictionSoilCode.Value;
			}
			set
			{
				if (value != m_NRestrictionSoilCode.Value)
				{
					string v = value ?? "";
					string debug = GetType().Name + ".NRestrictionSoilCode " + v;
					if (UndoVisible)
					{
						m_NRestrictionSoilCode.Value = v;
						IsDirty = true;
						OnPropertyChanged("NRestrictionSoilCode");
					}
					else
					{
						m_NRestrictionSoilCode.Value = v;
						IsDirty = true;
						OnPropertyChanged("NRestrictionSoilCode");
					}
				}
			}
		}
		
		public string CafoNRestrictedSoil
		{
			get
			{
				return m_CafoNRestrictedSoil.Value;
			}
			set
			{
				if (value != m_CafoNRestrictedSoil.Value)
				{
					string v = value ?? "";
					string debug = GetType().Name + ".CafoNRestrictedSoil " + v;
					if (UndoVisible)
					{
						m_CafoNRestrictedSoil.Value = v;
						IsDirty = true;
						OnPropertyChanged("CafoNRestrictedSoil");
					}
					else
					{
						m_CafoNRestrictedSoil.Value = v;
						IsDirty = true;
						OnPropertyChanged("CafoNRestrictedSoil");
					}
				}
			}
		}
		
		public string CafoNRestrictionSoilCode
		{
			get
			{
				return m_CafoNRestrictionSoilCode.Value;
			}
			set
			{
				if (value != m_CafoNRestrictionSoilCode.Value)
				{
					string v = value ?? "";
					string debug = GetType().Name + ".CafoNRestrictionSoilCode " + v;
					if (UndoVisible)
					{
						m_CafoNRestrictionSoilCode.Value = v;
						IsDirty = true;
						OnPropertyChanged("CafoNRestrictionSoilCode");
					}
					else
					{
						m_CafoNRestrictionSoilCode.Value = v;
						IsDirty = true;
						OnPropertyChanged("CafoNRestrictionSoilCode");
					}
				}
			}
		}
		
		public bool IsManureAppliedWithWRestriction
		{
			get
			{
				return m_IsManureAppliedWithWRestriction.Value;
			}
			set
			{
				if (value != m_IsManureAppliedWithWRestriction.Value)
				{
					string debug = GetType().Name + ".IsManureAppliedWithWRestriction " + value.ToString();
					if (UndoVisible)
					{
						m_IsManureAppliedWithWRestriction.Value = value;
						IsDirty = true;
						OnPropertyChanged("IsManureAppliedWithWRestriction");
					}
					else
					{
						m_IsManureAppliedWithWRestriction.Value = value;
						IsDirty = true;
						OnPropertyChanged("IsManureAppliedWithWRestriction");
					}
				}
			}
		}
		
		public bool IsManureAppliedWithRRestriction
		{
			get
			{
				return m_IsManureAppliedWithRRestriction.Value;
			}
			set
			{
				if (value != m_IsManureAppliedWithRRestriction.Value)
				{
					string debug = GetType().Name + ".IsManureAppliedWithRRestriction " + value.ToString();
					if (UndoVisible)
					{
						m_IsManureAppliedWithRRestriction.Value = value;
						IsDirty = true;
						OnPropertyChanged("IsManureAppliedWithRRestriction");
					}
					else
					{
						m_IsManureAppliedWithRRestriction.Value = value;
						IsDirty = true;
						OnPropertyChanged("IsManureAppliedWithRRestriction");
					}
				}
			}
		}
		
		public bool IsSoilTstGT200ppm
		{
			get
			{
				return m_IsSoilTstGT200ppm.Value;
			}
			set
			{
				if (value != m_IsSoilTstGT200ppm.Value)
				{
					string debug = GetType().Name + ".IsSoilTstGT200ppm " + value.ToString();
					if (UndoVisible)
					{
						m_IsSoilTstGT200ppm.Value = value;
						IsDirty = true;
						OnPropertyChanged("IsSoilTstGT200ppm");
					}
					else
					{
						m_IsSoilTstGT200ppm.Value = value;
						IsDirty = true;
						OnPropertyChanged("IsSoilTstGT200ppm");
					}
				}
			}
		}
		
		/// <summary>
		/// The WCS flags below are independent bools. No setter here keeps any two of them
		/// consistent with each other, so callers set each one separately.
		/// </summary>
		public bool WCSNoManureApplied
		{
			get
			{
				return m_WCSNoManureApplied.Value;
			}
			set
			{
				if (value != m_WCSNoManureApplied.Value)
				{
					string debug = GetType().Name + ".WCSNoManureApplied " + value.ToString();
					if (UndoVisible)
					{
						m_WCSNoManureApplied.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSNoManureApplied");
					}
					else
					{
						m_WCSNoManureApplied.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSNoManureApplied");
					}
				}
			}
		}
		
		public bool WCSNoManureAppliedRateGT60
		{
			get
			{
				return m_WCSNoManureAppliedRateGT60.Value;
			}
			set
			{
				if (value != m_WCSNoManureAppliedRateGT60.Value)
				{
					string debug = GetType().Name + ".WCSNoManureAppliedRateGT60 " + value.ToString();
					if (UndoVisible)
					{
						m_WCSNoManureAppliedRateGT60.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSNoManureAppliedRateGT60");
					}
					else
					{
						m_WCSNoManureAppliedRateGT60.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSNoManureAppliedRateGT60");
					}
				}
			}
		}
		
		public bool WCSNoLiquidManureApplied
		{
			get
			{
				return m_WCSNoLiquidManureApplied.Value;
			}
			set
			{
				if (value != m_WCSNoLiquidManureApplied.Value)
				{
					string debug = GetType().Name + ".WCSNoLiquidManureApplied " + value.ToString();
					if (UndoVisible)
					{
						m_WCSNoLiquidManureApplied.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSNoLiquidManureApplied");
					}
					else
					{
						m_WCSNoLiquidManureApplied.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSNoLiquidManureApplied");
					}
				}
			}
		}
		
		public bool WCSNoSolidManureAppliedSlopeGT9
		{
			get
			{
				return m_WCSNoSolidManureAppliedSlopeGT9.Value;
			}
			set
			{
				if (value != m_WCSNoSolidManureAppliedSlopeGT9.Value)
				{
					string debug = GetType().Name + ".WCSNoSolidManureAppliedSlopeGT9 " + value.ToString();
					if (UndoVisible)
					{
						m_WCSNoSolidManureAppliedSlopeGT9.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSNoSolidManureAppliedSlopeGT9");
					}
					else
					{
						m_WCSNoSolidManureAppliedSlopeGT9.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSNoSolidManureAppliedSlopeGT9");
					}
				}
			}
		}
		
		public bool WCSNoManureAppliedTillage
		{
			get
			{
				return m_WCSNoManureAppliedTillage.Value;
			}
			set
			{
				if (value != m_WCSNoManureAppliedTillage.Value)
				{
					string debug = GetType().Name + ".WCSNoManureAppliedTillage " + value.ToString();
					if (UndoVisible)
					{
						m_WCSNoManureAppliedTillage.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSNoManureAppliedTillage");
					}
					else
					{
						m_WCSNoManureAppliedTillage.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSNoManureAppliedTillage");
					}
				}
			}
		}
		
		public bool WCSFarmNoSolidManureAppliedTillage
		{
			get
			{
				return m_WCSFarmNoSolidManureAppliedTillage.Value;
			}
			set
			{
				if (value != m_WCSFarmNoSolidManureAppliedTillage.Value)
				{
					string debug = GetType().Name + ".WCSFarmNoSolidManureAppliedTillage " + value.ToString();
					if (UndoVisible)
					{
						m_WCSFarmNoSolidManureAppliedTillage.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSFarmNoSolidManureAppliedTillage");
					}
					else
					{
						m_WCSFarmNoSolidManureAppliedTillage.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSFarmNoSolidManureAppliedTillage");
					}
				}
			}
		}
		
		public bool WCSNoManureAppliedSlopeGT2
		{
			get
			{
				return m_WCSNoManureAppliedSlopeGT2.Value;
			}
			set
			{
				if (value != m_WCSNoManureAppliedSlopeGT2.Value)
				{
					string debug = GetType().Name + ".WCSNoManureAppliedSlopeGT2 " + value.ToString();
					if (UndoVisible)
					{
						m_WCSNoManureAppliedSlopeGT2.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSNoManureAppliedSlopeGT2");
					}
					else
					{
						m_WCSNoManureAppliedSlopeGT2.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSNoManureAppliedSlopeGT2");
					}
				}
			}
		}
		
		public bool WCSNoManureAppliedSlopeGT2NoContour
		{
			get
			{
				return m_WCSNoManureAppliedSlopeGT2NoContour.Value;
			}
			set
			{
				if (value != m_WCSNoManureAppliedSlopeGT2NoContour.Value)
				{
					string debug = GetType().Name + ".WCSNoManureAppliedSlopeGT2NoContour " + value.ToString();
					if (UndoVisible)
					{
						m_WCSNoManureAppliedSlopeGT2NoContour.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSNoManureAppliedSlopeGT2NoContour");
					}
					else
					{
						m_WCSNoManureAppliedSlopeGT2NoContour.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSNoManureAppliedSlopeGT2NoContour");
					}
				}
			}
		}
		
		public bool WCSNoManureAppliedSlopeGT6
		{
			get
			{
				return m_WCSNoManureAppliedSlopeGT6.Value;
			}
			set
			{
				if (value != m_WCSNoManureAppliedSlopeGT6.Value)
				{
					string debug = GetType().Name + ".WCSNoManureAppliedSlopeGT6 " + value.ToString();
					if (UndoVisible)
					{
						m_WCSNoManureAppliedSlopeGT6.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSNoManureAppliedSlopeGT6");
					}
					else
					{
						m_WCSNoManureAppliedSlopeGT6.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSNoManureAppliedSlopeGT6");
					}
				}
			}
		}
		
		public bool WCSNoManureAppliedSlopeGT6NoContour
		{
			get
			{
				return m_WCSNoManureAppliedSlopeGT6NoContour.Value;
			}
			set
			{
				if (value != m_WCSNoManureAppliedSlopeGT6NoContour.Value)
				{
					string debug = GetType().Name + ".WCSNoManureAppliedSlopeGT6NoContour " + value.ToString();
					if (UndoVisible)
					{
						m_WCSNoManureAppliedSlopeGT6NoContour.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSNoManureAppliedSlopeGT6NoContour");
					}
					else
					{
						m_WCSNoManureAppliedSlopeGT6NoContour.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSNoManureAppliedSlopeGT6NoContour");
					}
				}
			}
		}
		
		public bool WCSNoSolidManureDMLT20
		{
			get
			{
				return m_WCSNoSolidManureDMLT20.Value;
			}
			set
			{
				if (value != m_WCSNoSolidManureDMLT20.Value)
				{
					string debug = GetType().Name + ".WCSNoSolidManureDMLT20 " + value.ToString();
					if (UndoVisible)
					{
						m_WCSNoSolidManureDMLT20.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSNoSolidManureDMLT20");
					}
					else
					{
						m_WCSNoSolidManureDMLT20.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSNoSolidManureDMLT20");
					}
				}
			}
		}
		
		public bool WCSFieldNoSolidManureAppliedTillage
		{
			get
			{
				return m_WCSFieldNoSolidManureAppliedTillage.Value;
			}
			set
			{
				if (value != m_WCSFieldNoSolidManureAppliedTillage.Value)
				{
					string debug = GetType().Name + ".WCSFieldNoSolidManureAppliedTillage " + value.ToString();
					if (UndoVisible)
					{
						m_WCSFieldNoSolidManureAppliedTillage.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSFieldNoSolidManureAppliedTillage");
					}
					else
					{
						m_WCSFieldNoSolidManureAppliedTillage.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSFieldNoSolidManureAppliedTillage");
					}
				}
			}
		}
		
		public bool WCSNoManureSlopeGT2NoContour
		{
			get
			{
				return m_WCSNoManureSlopeGT2NoContour.Value;
			}
			set
			{
				if (value != m_WCSNoManureSlopeGT2NoContour.Value)
				{
					string debug = GetType().Name + ".WCSNoManureSlopeGT2NoContour " + value.ToString();
					if (UndoVisible)
					{
						m_WCSNoManureSlopeGT2NoContour.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSNoManureSlopeGT2NoContour");
					}
					else
					{
						m_WCSNoManureSlopeGT2NoContour.Value = value;
						IsDirty = true;
						OnPropertyChanged("WCSNoManureSlopeGT2NoContour");
					}
				}
			}
		}
		
		public string BalReqTestP2O5
		{
			get
			{
				return m_BalReqTestP2O5.Value;
			}
			set
			{
				if (value != m_BalReqTestP2O5.Value)
				{
					string v = value ?? "";
					string debug = GetType().Name + ".BalReqTestP2O5 " + v;
					if (UndoVisible)
					{
						m_BalReqTestP2O5.Value = v;
						IsDirty = true;
						OnPropertyChanged("BalReqTestP2O5");
					}
					else
					{
						m_BalReqTestP2O5.Value = v;
						IsDirty = true;
						OnPropertyChanged("BalReqTestP2O5");
					}
				}
			}
		}
		
		public bool IsSWQMASpreadingStrategySelected
		{
			get
			{
				return m_IsSWQMASpreadingStrategySelected.Value;
			}
			set
			{
				if (value != m_IsSWQMASpreadingStrategySelected.Value)
				{
					string debug = GetType().Name + ".IsSWQMASpreadingStrategySelected " + value.ToString();
					if (UndoVisible)
					{
						m_IsSWQMASpreadingStrategySelected.Value = value;
						IsDirty = true;
						OnPropertyChanged("IsSWQMASpreadingStrategySelected");
					}
					else
					{
						m_IsSWQMASpreadingStrategySelected.Value = value;
						IsDirty = true;
						OnPropertyChanged("IsSWQMASpreadingStrategySelected");
					}
				}
			}
		}
		
		public bool HasRestrictionProblems
		{
			get
			{
				return m_HasRestrictionProblems.Value;
			}
			set
			{
				if (value != m_HasRestrictionProblems.Value)
				{
					string debug = GetType().Name + ".HasRestrictionProblems " + value.ToString();
					if (UndoVisible)
					{
						m_HasRestrictionProblems.Value = value;
						IsDirty = true;
						OnPropertyChanged("HasRestrictionProblems");
					}
					else
					{
						m_HasRestrictionProblems.Value = value;
						IsDirty = true;
						OnPropertyChanged("HasRestrictionProblems");
					}
				}
			}
		}
		
		public int HasRestrictionAppProblems
		{
			get
			{
				return m_HasRestrictionAppProblems.Value;
			}
			set
			{
				if (value != m_HasRestrictionAppProblems.Value)
				{
					string debug = GetType().Name + ".HasRestrictionAppProblems " + value.ToString();
					if (UndoVisible)
					{
						m_HasRestrictionAppProblems.Value = value;
						IsDirty = true;
						OnPropertyChanged("HasRestrictionAppProblems");
					}
					else
					{
						m_HasRestrictionAppProblems.Value = value;
						IsDirty = true;
						OnPropertyChanged("HasRestrictionAppProblems");
					}
				}
			}
		}
		
		public string RestrictionProblems
		{
			get
			{
				return m_RestrictionProblems.Value;
			}
			set
			{
				if (value != m_RestrictionProblems.Value)
				{
					string v = value ?? "";
					string debug = GetType().Name + ".RestrictionProblems " + v;
					if (UndoVisible)
					{
						m_RestrictionProblems.Value = v;
						IsDirty = true;
						OnPropertyChanged("RestrictionProblems");
					}
					else
					{
						m_RestrictionProblems.Value = v;
						IsDirty = true;
						OnPropertyChanged("RestrictionProblems");
					}
				}
			}
		}
		
		public string RestrictionNotes
		{
			get
			{
				return m_RestrictionNotes.Value;
			}
			set
			{
				if (value != m_RestrictionNotes.Value)
				{
					string v = value ?? "";
					string debug = GetType().Name + ".RestrictionNotes " + v;
					if (UndoVisible)
					{
						m_RestrictionNotes.Value = v;
						IsDirty = true;
						OnPropertyChanged("RestrictionNotes");
					}
					else
					{
						m_RestrictionNotes.Value = v;
						IsDirty = true;
						OnPropertyChanged("RestrictionNotes");
					}
				}
			}
		}
		
		/// <summary>
		/// CopyTo copies this flag like any other, so a copy made from an invalid source is also
		/// marked invalid.
		/// </summary>
		public bool InvalidModel
		{
			get
			{
				return m_InvalidModel.Value;
			}
			set
			{
				if (value != m_InvalidModel.Value)
				{
					string debug = GetType().Name + ".InvalidModel " + value.ToString();
					if (UndoVisible)
					{
						m_InvalidModel.Value = value;
						IsDirty = true;
						OnPropertyChanged("InvalidModel");
					}
					else
					{
						m_InvalidModel.Value = value;
						IsDirty = true;
						OnPropertyChanged("InvalidModel");
					}
				}
			}
		}
		
		/// <summary>
		/// The date is held as text, not a DateTime, so the setter does no date check and compares
		/// strings ordinally. Example: "1980-01-01" and "1980-1-1" count as different values.
		/// </summary>
		public string ModelUpdateDate
		{
			get
			{
				return m_ModelUpdateDate.Value;
			}
			set
			{
				if (value != m_ModelUpdateDate.Value)
				{
					// A null date is stored as "", not as the default date. Validate restores the
					// default later.
					string v = value ?? "";
					string debug = GetType().Name + ".ModelUpdateDate " + v;
					if (UndoVisible)
					{
						m_ModelUpdateDate.Value = v;
						IsDirty = true;
						OnPropertyChanged("ModelUpdateDate");
					}
					else
					{
						m_ModelUpdateDate.Value = v;
						IsDirty = true;
						OnPropertyChanged("ModelUpdateDate");
					}
				}
			}
		}
		
		public bool IncorpNotPossibleNoTill
		{
			get
			{
				return m_IncorpNotPossibleNoTill.Value;
			}
			set
			{
				if (value != m_IncorpNotPossibleNoTill.Value)
				{
					string debug = GetType().Name + ".IncorpNotPossibleNoTill " + value.ToString();
					if (UndoVisible)
					{
						m_IncorpNotPossibleNoTill.Value = value;
						IsDirty = true;
						OnPropertyChanged("IncorpNotPossibleNoTill");
					}
					else
					{
						m_IncorpNotPossibleNoTill.Value = value;
						IsDirty = true;
						OnPropertyChanged("IncorpNotPossibleNoTill");
					}
				}
			}
		}
		
		/// <summary>
		/// Mapper loads 0 for a missing or NULL column, the same as the starting value, so a fresh
		/// record and such a loaded row agree here.
		/// </summary>
		public int SoilTestSampleDensityTooFew
		{
			get
			{
				return m_SoilTestSampleDensityTooFew.Value;
			}
			set
			{
				if (value != m_SoilTestSampleDensityTooFew.Value)
				{
					string debug = GetType().Name + ".SoilTestSampleDensityTooFew " + value.ToString();
					if (UndoVisible)
					{
						m_SoilTestSampleDensityTooFew.Value = value;
						IsDirty = true;
						OnPropertyChanged("SoilTestSampleDensityTooFew");
					}
					else
					{
						m_SoilTestSampleDensityTooFew.Value = value;
						IsDirty = true;
						OnPropertyChanged("SoilTestSampleDensityTooFew");
					}
				}
			}
		}
		
		public bool SoilTestDataTooOld
		{
			get
			{
				return m_SoilTestDataTooOld.Value;
			}
			set
			{
				if (value != m_SoilTestDataTooOld.Value)
				{
					string debug = GetType().Name + ".SoilTestDataTooOld " + value.ToString();
					if (UndoVisible)
					{
						m_SoilTestDataTooOld.Value = value;
						IsDirty = true;
						OnPropertyChanged("SoilTestDataTooOld");
					}
					else
					{
						m_SoilTestDataTooOld.Value = value;
						IsDirty = true;
						OnPropertyChanged("SoilTestDataTooOld");
					}
				}
			}
		}
		
		public string GuidanceMessage
		{
			get
			{
				return m_GuidanceMessage.Value;
			}
			set
			{
				if (value != m_GuidanceMessage.Value)
				{
					string v = value ?? "";
					string debug = GetType().Name + ".GuidanceMessage " + v;
					if (UndoVisible)
					{
						m_GuidanceMessage.Value = v;
						IsDirty = true;
						OnPropertyChanged("GuidanceMessage");
					}
					else
					{
						m_GuidanceMessage.Value = v;
						IsDirty = true;
						OnPropertyChanged("GuidanceMessage");
					}
				}
			}
		}
		
		public string InputDataProblems
		{
			get
			{
				return m_InputDataProblems.Value;
			}
			set
			{
				if (value != m_InputDataProblems.Value)
				{
					string v = value ?? "";
					string debug = GetType().Name + ".InputDataProblems " + v;
					if (UndoVisible)
					{
						m_InputDataProblems.Value = v;
						IsDirty = true;
						OnPropertyChanged("InputDataProblems");
					}
					else
					{
						m_InputDataProblems.Value = v;
						IsDirty = true;
						OnPropertyChanged("InputDataProblems");
					}
				}
			}
		}
		
		public bool CheckWSoilManureApp
		{
			get
			{
				return m_CheckWSoilManureApp.Value;
			}
			set
			{
				if (value != m_CheckWSoilManureApp.Value)
				{
					string debug = GetType().Name + ".CheckWSoilManureApp " + value.ToString();
					if (UndoVisible)
					{
						m_CheckWSoilManureApp.Value = value;
						IsDirty = true;
						OnPropertyChanged("CheckWSoilManureApp");
					}
					else
					{
						m_CheckWSoilManureApp.Value = value;
						IsDirty = true;
						OnPropertyChanged("CheckWSoilManureApp");
					}
				}
			}
		}
		
		/// <summary>
		/// This is the last field that CopyTo, Equals and Mapper each handle. A new persisted field
		/// has to be added to all three, and also to Validate when it is a string.
		/// </summary>
		public bool CheckRSoilManureApp
		{
			get
			{
				return m_CheckRSoilManureApp.Value;
			}
			set
			{
				if (value != m_CheckRSoilManureApp.Value)
				{
					string debug = GetType().Name + ".CheckRSoilManureApp " + value.ToString();
					if (UndoVisible)
					{
						m_CheckRSoilManureApp.Value = value;
						IsDirty = true;
						OnPropertyChanged("CheckRSoilManureApp");
					}
					else
					{
						m_CheckRSoilManureApp.Value = value;
						IsDirty = true;
						OnPropertyChanged("CheckRSoilManureApp");
					}
				}
			}
		}
		
		/// <summary>
		/// Replaces null strings with their defaults before use or saving. Only ModelUpdateDate
		/// also treats an empty string as missing and falls back to its default date.
		/// </summary>
		public void Validate()
		{
			// The setters already turn null into "", so these checks matter only if a getter can
			// return null.
			if (this.ExcessNotesN == null) this.ExcessNotesN = ("");
			// Each replacement goes through the setter, so any value changed here sets IsDirty and
			// raises a notification like an ordinary edit.
			if (this.AppProblems == null) this.AppProblems = ("");
			if (this.ExcessProblemsP2O5 == null) this.ExcessProblemsP2O5 = ("");
			if (this.ExcessNotesP2O5 == null) this.ExcessNotesP2O5 = ("");
			if (this.ExcessNotesSWQMA == null) this.ExcessNotesSWQMA = ("");
			if (this.CafoProblems == null) this.CafoProblems = ("");
			if (this.RotationalProblems == null) this.RotationalProblems = ("");
			if (this.SpecialProblems == null) this.SpecialProblems = ("");
			if (this.NRestrictedSoil == null) this.NRestrictedSoil = ("");
			if (this.NRestrictionSoilCode == null) this.NRestrictionSoilCode = ("");
			if (this.CafoNRestrictedSoil == null) this.CafoNRestrictedSoil = ("");
			if (this.CafoNRestrictionSoilCode == null) this.CafoNRestrictionSoilCode = ("");
			// Only string fields appear in this list. Numeric and bool fields are value types that
			// cannot be null, so they need no check.
			if (this.BalReqTestP2O5 == null) this.BalReqTestP2O5 = ("");
			if (this.RestrictionProblems == null) this.RestrictionProblems = ("");
			if (this.RestrictionNotes == null) this.RestrictionNotes = ("");
			// For a record that Mapper loaded from a NULL column, the value is "" rather than
			// null, so this line skips it. The length check below then makes the replacement,
			// which turns IsDirty true on a record that loaded clean.
			if (this.ModelUpdateDate == null) this.ModelUpdateDate = ("1980-01-01");
			// This runs after the null check, so Length is never read on null.
			if (this.ModelUpdateDate.Length == 0) this.ModelUpdateDate = ("1980-01-01");
			// The remaining text checks come after the date, but the order has no effect because
			// each line touches only its own field.
			if (this.GuidanceMessage == null) this.GuidanceMessage = ("");
			if (this.InputDataProblems == null) this.InputDataProblems = ("");
		}
		
		/// <summary>
		/// Merges a record into the shared list, matching existing entries by ID or by fieldID and
		/// cropYear. It returns true only when nothing matched and the record was simply added.
		/// Whenever any entry matched, the table is saved even if save is false.
		/// </summary>
		public bool AddToList(ModelResultsCompliance obj, bool save)
		{
			// Overwritten just before returning, so only the match count decides the result.
			bool result = true;
			// Either key is enough to count as a match, so another record of the same field and
			// year counts even when its ID differs; the field's other years do not.
			List<ModelResultsCompliance> list = DataAccess.Data.ModelResultsComplianceList.FindAll(f => f.ID.Equals(obj.ID) || (f.fieldID.Equals(obj.fieldID) && f.cropYear == obj.cropYear));
			// FindAll returns a new list, so the later Add, Delete and Save calls on the shared
			// list leave this local list and its count unchanged.
			int count = list.Count;
			// keep is an index into the local list, not the shared one. It stays 0 when obj is
			// appended instead of merged, so the first match is then the entry spared.
			int keep = 0;
			// Example: the first call for a new record finds nothing, adds it and returns true. A
			// second call with the same record finds it by its own ID, copies it onto itself with
			// no changes, saves and returns false.
			if (count == 0)
			{
				// obj itself, not a copy, goes into the shared list, so later edits to obj are
				// edits to the stored entry.
				DataAccess.Data.ModelResultsComplianceList.Add(obj);
			}
			else
			{
				// Updating in place prefers an entry that matches on both ID and fieldID. A match on
				// only one key updates the first match instead.
				int position = list.FindIndex(f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID));
				// Example: the list holds A, with the same ID but another field, and B, with the
				// same field and year but another ID. Neither matches both keys, FindIndex gives
				// -1, position becomes 0, A takes obj's values including its fieldID, and B is
				// deleted below.
				if (position < 0) position = 0;
				// After the clamp, position is at least 0. A null entry at that position, or an
				// entry whose ID is Guid.Empty, sends obj into the shared list as a new entry
				// instead of merging.
				if (position >= 0 && list[position] != null && !list[position].ID.Equals(System.Guid.Empty))
				{
					ModelResultsCompliance current = list[position];
					// Copying into the found instance keeps its ID and its place in the list, so
					// other references to it see the new values.
					current = obj.CopyTo(current.ID, current);
					// Records which matched entry must survive the delete loop below.
					keep = position;
				}
				else
				{
					// In this branch, no matched entry is updated. Because keep is still 0,
					// list[0] survives the loop alongside the newly added obj.
					DataAccess.Data.ModelResultsComplianceList.Add(obj);
				}
			}
			// After a merge, only the entry updated above, or the first match when obj was added,
			// is kept. The merge is saved before the deletes, because each delete reloads the list
			// from the database.
			if (count > 0)
			{
				DataAccess.Data.Save(typeof(ModelResultsCompliance), false);
				// The delete targets come from the local list built by FindAll, so they are fixed
				// before any deletion runs.
				for (int x = 0; x < count; x++)
				{
					if (x != keep) DataAccess.Data.Delete(list[x]);
				}
				// The second save follows the deletes, so both the merge and the removals are
				// written before the method returns.
				DataAccess.Data.Save(typeof(ModelResultsCompliance), false);
			}
			if (save)
			{
				// With save true after a merge, this is a third save in a row. With no match, it
				// is the only save.
				DataAccess.Data.Save(typeof(ModelResultsCompliance), false);
			}
			// Any match, including a merge or delete, returns false.
			result = count == 0;
			// Returns false for every merge, even when obj was appended because the matching entry
			// was null or had an empty ID.
			return result;
		}
		
		/// <summary>
		/// Copies every persisted field onto obj, creating it when null. The source's ID is used
		/// unless objID is non-empty; Guid.Empty means "keep this.ID".
		/// </summary>
		public ModelResultsCompliance CopyTo(System.Guid objID, ModelResultsCompliance obj)
		{
			// A new target gets a fresh ID from its constructor, which the next line replaces, so
			// the result shares this record's ID unless objID says otherwise.
			if (obj == null) obj = new ModelResultsCompliance();
			// Assignments go through the setters, so obj is marked dirty and notified only for
			// fields whose values differ.
			obj.ID = this.ID;
			// Each line reads this record's getter and writes obj's setter. UndoVisible and
			// IsDirty are therefore not copied, and obj's IsDirty ends true only if some value
			// differed.
			obj.farmID = this.farmID;
			obj.fieldID = this.fieldID;
			// cropYearID is copied separately from cropYear, and nothing here checks that the two
			// agree.
			obj.cropYearID = this.cropYearID;
			obj.cropYear = this.cropYear;
			obj.ExcessN = this.ExcessN;
			obj.ExcessLevelN = this.ExcessLevelN;
			obj.FallExcessN = this.FallExcessN;
			obj.ExcessNotesN = this.ExcessNotesN;
			obj.AppProblems = this.AppProblems;
			obj.ExcessP2O5 = this.ExcessP2O5;
			obj.ExcessLevelP2O5 = this.ExcessLevelP2O5;
			obj.WinterExcessP2O5 = this.WinterExcessP2O5;
			obj.ExcessProblemsP2O5 = this.ExcessProblemsP2O5;
			obj.ExcessLevelBalanceTargetP2O5 = this.ExcessLevelBalanceTargetP2O5;
			obj.ExcessSWQMA = this.ExcessSWQMA;
			obj.ExcessNotesP2O5 = this.ExcessNotesP2O5;
			obj.ExcessLevelSWQMA = this.ExcessLevelSWQMA;
			obj.ExcessNotesSWQMA = this.ExcessNotesSWQMA;
			obj.Guidance590Mask = this.Guidance590Mask;
			obj.GuidanceCafoMask = this.GuidanceCafoMask;
			obj.Problems590Mask = this.Problems590Mask;
			obj.ProblemsCafoMask = this.ProblemsCafoMask;
			obj.ProblemsWinterMask = this.ProblemsWinterMask;
			obj.Warnings590Mask = this.Warnings590Mask;
			obj.WarningsCafoMask = this.WarningsCafoMask;
			obj.ComplianceMask = this.ComplianceMask;
			obj.CafoProblems = this.CafoProblems;
			obj.RotationalProblems = this.RotationalProblems;
			obj.SpecialProblems = this.SpecialProblems;
			obj.RotationalSoilLoss = this.RotationalSoilLoss;
			obj.RotationalPI = this.RotationalPI;
			obj.PIAnnual12 = this.PIAnnual12;
			obj.InvalidSoilLoss = this.InvalidSoilLoss;
			obj.InvalidPI = this.InvalidPI;
			obj.InvalidPBalance = this.InvalidPBalance;
			obj.UnderAppliedN = this.UnderAppliedN;
			obj.UnderAppliedP2O5 = this.UnderAppliedP2O5;
			obj.UnderAppliedK2O = this.UnderAppliedK2O;
			obj.AppliedSWQMA = this.AppliedSWQMA;
			obj.Well50 = this.Well50;
			obj.Well200 = this.Well200;
			obj.Sinkhole = this.Sinkhole;
			obj.FracBedRock = this.FracBedRock;
			obj.OtherConduit = this.OtherConduit;
			obj.LocalWinterProhibition = this.LocalWinterProhibition;
			obj.FebMarLiquidManureProhibition = this.FebMarLiquidManureProhibition;
			obj.ExcessSWQMAorTileRate = this.ExcessSWQMAorTileRate;
			obj.WinterLiquidManure7000 = this.WinterLiquidManure7000;
			obj.WinterSlopeOver9or12 = this.WinterSlopeOver9or12;
			obj.WinterAppliedSWQMA = this.WinterAppliedSWQMA;
			obj.NoRunoffManagementSWQMA = this.NoRunoffManagementSWQMA;
			// Strings are immutable, so sharing text between source and target cannot let an edit
			// to one show up in the other.
			obj.NRestrictedSoil = this.NRestrictedSoil;
			obj.NRestrictionSoilCode = this.NRestrictionSoilCode;
			obj.CafoNRestrictedSoil = this.CafoNRestrictedSoil;
			obj.CafoNRestrictionSoilCode = this.CafoNRestrictionSoilCode;
			obj.IsManureAppliedWithWRestriction = this.IsManureAppliedWithWRestriction;
			obj.IsManureAppliedWithRRestriction = this.IsManureAppliedWithRRestriction;
			obj.IsSoilTstGT200ppm = this.IsSoilTstGT200ppm;
			obj.WCSNoManureApplied = this.WCSNoManureApplied;
			obj.WCSNoManureAppliedRateGT60 = this.WCSNoManureAppliedRateGT60;
			obj.WCSNoLiquidManureApplied = this.WCSNoLiquidManureApplied;
			obj.WCSNoSolidManureAppliedSlopeGT9 = this.WCSNoSolidManureAppliedSlopeGT9;
			obj.WCSNoManureAppliedTillage = this.WCSNoManureAppliedTillage;
			obj.WCSFarmNoSolidManureAppliedTillage = this.WCSFarmNoSolidManureAppliedTillage;
			obj.WCSNoManureAppliedSlopeGT2 = this.WCSNoManureAppliedSlopeGT2;
			obj.WCSNoManureAppliedSlopeGT2NoContour = this.WCSNoManureAppliedSlopeGT2NoContour;
			obj.WCSNoManureAppliedSlopeGT6 = this.WCSNoManureAppliedSlopeGT6;
			obj.WCSNoManureAppliedSlopeGT6NoContour = this.WCSNoManureAppliedSlopeGT6NoContour;
			obj.WCSNoSolidManureDMLT20 = this.WCSNoSolidManureDMLT20;
			obj.WCSFieldNoSolidManureAppliedTillage = this.WCSFieldNoSolidManureAppliedTillage;
			obj.WCSNoManureSlopeGT2NoContour = this.WCSNoManureSlopeGT2NoContour;
			obj.BalReqTestP2O5 = this.BalReqTestP2O5;
			obj.IsSWQMASpreadingStrategySelected = this.IsSWQMASpreadingStrategySelected;
			obj.HasRestrictionProblems = this.HasRestrictionProblems;
			obj.HasRestrictionAppProblems = this.HasRestrictionAppProblems;
			obj.RestrictionProblems = this.RestrictionProblems;
			obj.RestrictionNotes = this.RestrictionNotes;
			obj.InvalidModel = this.InvalidModel;
			obj.ModelUpdateDate = this.ModelUpdateDate;
			obj.IncorpNotPossibleNoTill = this.IncorpNotPossibleNoTill;
			obj.SoilTestSampleDensityTooFew = this.SoilTestSampleDensityTooFew;
			obj.SoilTestDataTooOld = this.SoilTestDataTooOld;
			obj.GuidanceMessage = this.GuidanceMessage;
			obj.InputDataProblems = this.InputDataProblems;
			obj.CheckWSoilManureApp = this.CheckWSoilManureApp;
			obj.CheckRSoilManureApp = this.CheckRSoilManureApp;
			// This runs last so it overrides the ID copied at the top.
			if (!objID.Equals(System.Guid.Empty))
			{
				// Example: AddToList passes current.ID. The target's ID first takes the source's
				// ID at the top and then returns to its own here. When the two IDs differ, each
				// step is a change, so ID notifications fire twice.
				obj.ID = objID;
			}
			// Returns the instance that was passed in, or the new one when obj was null.
			return obj;
		}

		/// <summary>
		/// Compares every persisted field, so two records with the same ID but different results
		/// are not equal. Doubles use ==, so a NaN never equals itself here.
		/// </summary>
		public override bool Equals(object obj)
		{
			// Strings compare with ==, which is ordinal and treats null and "" as different.
			// IsDirty and UndoVisible are not compared, so a clean record and a dirty copy with
			// the same values are equal. The exact-type check means an instance of a derived type
			// never equals a base instance.
			if (obj == null || GetType() != obj.GetType()) return false;
			else return ID == ((ModelResultsCompliance)obj).ID && farmID == ((ModelResultsCompliance)obj).farmID && fieldID == ((ModelResultsCompliance)obj).fieldID && cropYearID == ((ModelResultsCompliance)obj).cropYearID && cropYear == ((ModelResultsCompliance)obj).cropYear && ExcessN == ((ModelResultsCompliance)obj).ExcessN && ExcessLevelN == ((ModelResultsCompliance)obj).ExcessLevelN && FallExcessN == ((ModelResultsCompliance)obj).FallExcessN && ExcessNotesN == ((ModelResultsCompliance)obj).ExcessNotesN && AppProblems == ((ModelResultsCompliance)obj).AppProblems && ExcessP2O5 == ((ModelResultsCompliance)obj).ExcessP2O5 && ExcessLevelP2O5 == ((ModelResultsCompliance)obj).ExcessLevelP2O5 && WinterExcessP2O5 == ((ModelResultsCompliance)obj).WinterExcessP2O5 && ExcessProblemsP2O5 == ((ModelResultsCompliance)obj).ExcessProblemsP2O5 && ExcessLevelBalanceTargetP2O5 == ((ModelResultsCompliance)obj).ExcessLevelBalanceTargetP2O5 && ExcessSWQMA == ((ModelResultsCompliance)obj).ExcessSWQMA && ExcessNotesP2O5 == ((ModelResultsCompliance)obj).ExcessNotesP2O5 && ExcessLevelSWQMA == ((ModelResultsCompliance)obj).ExcessLevelSWQMA && ExcessNotesSWQMA == ((ModelResultsCompliance)obj).ExcessNotesSWQMA && Guidance590Mask == ((ModelResultsCompliance)obj).Guidance590Mask && GuidanceCafoMask == ((ModelResultsCompliance)obj).GuidanceCafoMask && Problems590Mask == ((ModelResultsCompliance)obj).Problems590Mask && ProblemsCafoMask == ((ModelResultsCompliance)obj).ProblemsCafoMask && ProblemsWinterMask == ((ModelResultsCompliance)obj).ProblemsWinterMask && Warnings590Mask == ((ModelResultsCompliance)obj).Warnings590Mask && WarningsCafoMask == ((ModelResultsCompliance)obj).WarningsCafoMask && ComplianceMask == ((ModelResultsCompliance)obj).ComplianceMask && CafoProblems == ((ModelResultsCompliance)obj).CafoProblems && RotationalProblems == ((ModelResultsCompliance)obj).RotationalProblems && SpecialProblems == ((ModelResultsCompliance)obj).SpecialProblems && RotationalSoilLoss == ((ModelResultsCompliance)obj).RotationalSoilLoss && RotationalPI == ((ModelResultsCompliance)obj).RotationalPI && PIAnnual12 == ((ModelResultsCompliance)obj).PIAnnual12 && InvalidSoilLoss == ((ModelResultsCompliance)obj).InvalidSoilLoss && InvalidPI == ((ModelResultsCompliance)obj).InvalidPI && InvalidPBalance == ((ModelResultsCompliance)obj).InvalidPBalance && UnderAppliedN == ((ModelResultsCompliance)obj).UnderAppliedN && UnderAppliedP2O5 == ((ModelResultsCompliance)obj).UnderAppliedP2O5 && UnderAppliedK2O == ((ModelResultsCompliance)obj).UnderAppliedK2O && AppliedSWQMA == ((ModelResultsCompliance)obj).AppliedSWQMA && Well50 == ((ModelResultsCompliance)obj).Well50 && Well200 == ((ModelResultsCompliance)obj).Well200 && Sinkhole == ((ModelResultsCompliance)obj).Sinkhole && FracBedRock == ((ModelResultsCompliance)obj).FracBedRock && OtherConduit == ((ModelResultsCompliance)obj).OtherConduit && LocalWinterProhibition == ((ModelResultsCompliance)obj).LocalWinterProhibition && FebMarLiquidManureProhibition == ((ModelResultsCompliance)obj).FebMarLiquidManureProhibition && ExcessSWQMAorTileRate == ((ModelResultsCompliance)obj).ExcessSWQMAorTileRate && WinterLiquidManure7000 == ((ModelResultsCompliance)obj).WinterLiquidManure7000 && WinterSlopeOver9or12 == ((ModelResultsCompliance)obj).WinterSlopeOver9or12 && WinterAppliedSWQMA == ((ModelResultsCompliance)obj).WinterAppliedSWQMA && NoRunoffManagementSWQMA == ((ModelResultsCompliance)obj).NoRunoffManagementSWQMA && NRestrictedSoil == ((ModelResultsCompliance)obj).NRestrictedSoil && NRestrictionSoilCode == ((ModelResultsCompliance)obj).NRestrictionSoilCode && CafoNRestrictedSoil == ((ModelResultsCompliance)obj).CafoNRestrictedSoil && CafoNRestrictionSoilCode == ((ModelResultsCompliance)obj).CafoNRestrictionSoilCode && IsManureAppliedWithWRestriction == ((ModelResultsCompliance)obj).IsManureAppliedWithWRestriction && IsManureAppliedWithRRestriction == ((ModelResultsCompliance)obj).IsManureAppliedWithRRestriction && IsSoilTstGT200ppm == ((ModelResultsCompliance)obj).IsSoilTstGT200ppm && WCSNoManureApplied == ((ModelResultsCompliance)obj).WCSNoManureApplied && WCSNoManureAppliedRateGT60 == ((ModelResultsCompliance)obj).WCSNoManureAppliedRateGT60 && WCSNoLiquidManureApplied == ((ModelResultsCompliance)obj).WCSNoLiquidManureApplied && WCSNoSolidManureAppliedSlopeGT9 == ((ModelResultsCompliance)obj).WCSNoSolidManureAppliedSlopeGT9 && WCSNoManureAppliedTillage == ((ModelResultsCompliance)obj).WCSNoManureAppliedTillage && WCSFarmNoSolidManureAppliedTillage == ((ModelResultsCompliance)obj).WCSFarmNoSolidManureAppliedTillage && WCSNoManureAppliedSlopeGT2 == ((ModelResultsCompliance)obj).WCSNoManureAppliedSlopeGT2 && WCSNoManureAppliedSlopeGT2NoContour == ((ModelResultsCompliance)obj).WCSNoManureAppliedSlopeGT2NoContour && WCSNoManureAppliedSlopeGT6 == ((ModelResultsCompliance)obj).WCSNoManureAppliedSlopeGT6 && WCSNoManureAppliedSlopeGT6NoContour == ((ModelResultsCompliance)obj).WCSNoManureAppliedSlopeGT6NoContour && WCSNoSolidManureDMLT20 == ((ModelResultsCompliance)obj).WCSNoSolidManureDMLT20 && WCSFieldNoSolidManureAppliedTillage == ((ModelResultsCompliance)obj).WCSFieldNoSolidManureAppliedTillage && WCSNoManureSlopeGT2NoContour == ((ModelResultsCompliance)obj).WCSNoManureSlopeGT2NoContour && BalReqTestP2O5 == ((ModelResultsCompliance)obj).BalReqTestP2O5 && IsSWQMASpreadingStrategySelected == ((ModelResultsCompliance)obj).IsSWQMASpreadingStrategySelected && HasRestrictionProblems == ((ModelResultsCompliance)obj).HasRestrictionProblems && HasRestrictionAppProblems == ((ModelResultsCompliance)obj).HasRestrictionAppProblems && RestrictionProblems == ((ModelResultsCompliance)obj).RestrictionProblems && RestrictionNotes == ((ModelResultsCompliance)obj).RestrictionNotes && InvalidModel == ((ModelResultsCompliance)obj).InvalidModel && ModelUpdateDate == ((ModelResultsCompliance)obj).ModelUpdateDate && IncorpNotPossibleNoTill == ((ModelResultsCompliance)obj).IncorpNotPossibleNoTill && SoilTestSampleDensityTooFew == ((ModelResultsCompliance)obj).SoilTestSampleDensityTooFew && SoilTestDataTooOld == ((ModelResultsCompliance)obj).SoilTestDataTooOld && GuidanceMessage == ((ModelResultsCompliance)obj).GuidanceMessage && InputDataProblems == ((ModelResultsCompliance)obj).InputDataProblems && CheckWSoilManureApp == ((ModelResultsCompliance)obj).CheckWSoilManureApp && CheckRSoilManureApp == ((ModelResultsCompliance)obj).CheckRSoilManureApp;
		}

		/// <summary>
		/// Hashes only ID. This stays consistent with Equals because equal records always share an
		/// ID.
		/// </summary>
		public override int GetHashCode()
		{
			// Records that differ only in result fields share a hash, so a hash-based collection
			// falls back on the full field-by-field Equals to tell them apart.
			return this.ID.GetHashCode();
		}
		
		/// <summary>
		/// Private and nested, so only code inside ModelResultsCompliance can create it; Reader
		/// does so in GetMapper.
		/// </summary>
		private class Mapper : MapperBase<ModelResultsCompliance>
		{
			/// <summary>
			/// Builds one record from a row. A missing column falls back to the field's default in
			/// its catch, but a present value that fails conversion throws out of Map.
			/// </summary>
			protected override ModelResultsCompliance Map(IDataRecord record)
			{
				// The outer try only rethrows, so any conversion failure below leaves Map without
				// returning a partial record.
				try
				{
					// The constructor sets a fresh ID. That ID is replaced only when the row
					// supplies one that parses, or one shorter than 36 characters, which becomes
					// Guid.Empty.
					ModelResultsCompliance result = new ModelResultsCompliance();
					// str is reused for every column, and each read overwrites it before use.
					string str = null;
					// g is also reused: it holds the fallback Guid in the catch blocks and then
					// the TryParse result.
					System.Guid g;
					try
					{
						// A Guid-typed column gives its 36-character hyphenated text here. A text
						// column passes through exactly as stored.
						str = record["ID"].ToString();
					}
					catch
					{
						// With no ID column, a new Guid is made so the record still gets a
						// distinct key.
						g = Guid.NewGuid();
						str = g.ToString();
					}
					// A value too short to be a Guid, such as an empty string from DBNull, becomes
					// Guid.Empty instead of failing TryParse.
					if (str.Length < 36)
					{
						// Example: "" has length 0, so it becomes the 36-character text of
						// Guid.Empty and TryParse below succeeds with that value. A hyphen-free
						// 32-digit Guid text is also shorter than 36 and ends up the same way.
						g = Guid.Empty;
						str = g.ToString();
					}
					// A 36-character string that is not a valid Guid leaves the field at its
					// previous value.
					if (Guid.TryParse(str, out g))
					{
						// Assigning through the setter replaces the constructor's fresh ID and
						// marks the record dirty until the reset at the end.
						result.ID = g;
					}
					try
					{
						str = record["farmID"].ToString();
					}
					catch
					{
						// A missing farmID column yields Guid.Empty, unlike a missing ID column,
						// which gets a new Guid.
						g = Guid.Empty;
						str = g.ToString();
					}
					if (str.Length < 36)
					{
						g = Guid.Empty;
						str = g.ToString();
					}
					if (Guid.TryParse(str, out g))
					{
						result.farmID = g;
					}
					try
					{
						str = record["fieldID"].ToString();
					}
					catch
					{
						g = Guid.Empty;
						str = g.ToString();
					}
					if (str.Length < 36)
					{
						g = Guid.Empty;
						str = g.ToString();
					}
					if (Guid.TryParse(str, out g))
					{
						// A row without a usable fieldID loads with Guid.Empty, which AddToList
						// then compares like any other fieldID when matching by field and year.
						result.fieldID = g;
					}
					try
					{
						str = record["cropYearID"].ToString();
					}
					catch
					{
						g = Guid.Empty;
						str = g.ToString();
					}
					if (str.Length < 36)
					{
						g = Guid.Empty;
						str = g.ToString();
					}
					if (Guid.TryParse(str, out g))
					{
						result.cropYearID = g;
					}
					// Unlike the other int columns, this read is not followed by an empty-to-"0"
					// step. A NULL cropYear therefore reaches Convert.ToInt32 as "" and throws a
					// FormatException out of Map.
					try
					{
						str = record["cropYear"].ToString();
					}
					catch
					{
						// A missing column gives "0", so cropYear loads as 0 instead of throwing.
						str = "0";
					}
					// cropYear is Not Null in the table. The other int columns below may be NULL,
					// which reads as an empty string and is taken as 0.
					result.cropYear = Convert.ToInt32(str);
					try
					{
						str = record["ExcessN"].ToString();
					}
					catch
					{
						// A missing column gives the -9999 field default, while a NULL value (an
						// empty string) gives 0 on the next line. The two cases load differently.
						str = "-9999";
					}
					if (str == "") str = "0";
					result.ExcessN = Convert.ToDouble(str);
					try
					{
						str = record["ExcessLevelN"].ToString();
					}
					catch
					{
						str = "0";
					}
					if (str == "") str = "0";
					// Convert.ToInt32 accepts only integer text, so a stored fractional value such
					// as "1.5" throws here instead of being rounded.
					result.ExcessLevelN = Convert.ToInt32(str);
					try
					{
						str = record["FallExcessN"].ToString();
					}
					catch
					{
						str = "-9999";
					}
					if (str == "") str = "0";
					result.FallExcessN = Convert.ToDouble(str);
					try
					{
						str = record["ExcessNotesN"].ToString();
					}
					catch
					{
						str = "";
					}
					// String columns take NULL as an empty string through ToString, matching the
					// field defaults.
					result.ExcessNotesN = str;
					try
					{
						str = record["AppProblems"].ToString();
					}
					catch
					{
						str = "";
					}
					result.AppProblems = str;
					try
					{
						str = record["ExcessP2O5"].ToString();
					}
					catch
					{
						str = "-9999";
					}
					if (str == "") str = "0";
					result.ExcessP2O5 = Convert.ToDouble(str);
					try
					{
						str = record["ExcessLevelP2O5"].ToString();
					}
					catch
					{
						str = "0";
					}
					if (str == "") str = "0";
					result.ExcessLevelP2O5 = Convert.ToInt32(str);
					try
					{
						str = record["WinterExcessP2O5"].ToString();
					}
					catch
					{
						str = "-9999";
					}
					if (str == "") str = "0";
					result.WinterExcessP2O5 = Convert.ToDouble(str);
					try
					{
						str = record["ExcessProblemsP2O5"].ToString();
					}
					catch
					{
						str = "";
					}
					result.ExcessProblemsP2O5 = str;
					try
					{
						str = record["ExcessLevelBalanceTargetP2O5"].ToString();
					}
					catch
					{
						str = "0";
					}
					if (str == "") str = "0";
					result.ExcessLevelBalanceTargetP2O5 = Convert.ToInt32(str);
					try
					{
						str = record["ExcessSWQMA"].ToString();
					}
					catch
					{
						str = "-9999";
					}
					if (str == "") str = "0";
					result.ExcessSWQMA = Convert.ToDouble(str);
					try
					{
						str = record["ExcessNotesP2O5"].ToString();
					}
					catch
					{
						str = "";
					}
					result.ExcessNotesP2O5 = str;
					try
					{
						str = record["ExcessLevelSWQMA"].ToString();
					}
					catch
					{
						str = "0";
					}
					if (str == "") str = "0";
					result.ExcessLevelSWQMA = Convert.ToInt32(str);
					try
					{
						str = record["ExcessNotesSWQMA"].ToString();
					}
					catch
					{
						str = "";
					}
					result.ExcessNotesSWQMA = str;
					try
					{
						str = record["Guidance590Mask"].ToString();
					}
					catch
					{
						str = "0";
					}
					if (str == "") str = "0";
					// Example: a stored mask of 5 reads as "5" and loads 5. A value above
					// int.MaxValue makes Convert.ToInt32 throw an OverflowException.
					result.Guidance590Mask = Convert.ToInt32(str);
					try
					{
						str = record["GuidanceCafoMask"].ToString();
					}
					catch
					{
						str = "0";
					}
					if (str == "") str = "0";
					result.GuidanceCafoMask = Convert.ToInt32(str);
					try
					{
						str = record["Problems590Mask"].ToString();
					}
					catch
					{
						str = "0";
					}
					if (str == "") str = "0";
					result.Problems590Mask = Convert.ToInt32(str);
					try
					{
						str = record["ProblemsCafoMask"].ToString();
					}
					catch
					{
						str = "0";
					}
					if (str == "") str = "0";
					result.ProblemsCafoMask = Convert.ToInt32(str);
					try
					{
						str = record["ProblemsWinterMask"].ToString();
					}
					catch
					{
						str = "0";
					}
					if (str == "") str = "0";
					result.ProblemsWinterMask = Convert.ToInt32(str);
					try
					{
						str = record["Warnings590Mask"].ToString();
					}
					catch
					{
						str = "0";
					}
					if (str == "") str = "0";
					result.Warnings590Mask = Convert.ToInt32(str);
					try
					{
						str = record["WarningsCafoMask"].ToString();
					}
					catch
					{
						str = "0";
					}
					if (str == "") str = "0";
					result.WarningsCafoMask = Convert.ToInt32(str);
					try
					{
						str = record["ComplianceMask"].ToString();
					}
					catch
					{
						str = "0";
					}
					if (str == "") str = "0";
					result.ComplianceMask = Convert.ToInt32(str);
					try
					{
						str = record["CafoProblems"].ToString();
					}
					catch
					{
						str = "";
					}
					result.CafoProblems = str;
					try
					{
						str = record["RotationalProblems"].ToString();
					}
					catch
					{
						str = "";
					}
					result.RotationalProblems = str;
					try
					{
						str = record["SpecialProblems"].ToString();
					}
					catch
					{
						str = "";
					}
					result.SpecialProblems = str;
					try
					{
						str = record["RotationalSoilLoss"].ToString();
					}
					catch
					{
						str = "false";
					}
					// Convert.ToBoolean accepts only "True" or "False" text, case-insensitive. A
					// stored 0/1 makes it throw, while a NULL (an empty string) is taken as false.
					// The same holds for every bool column below.
					if (str == "") str = "false";
					// Example: a bit column holding true reads as "True", which Convert.ToBoolean
					// accepts. A text column holding "yes" throws a FormatException out of Map.
					result.RotationalSoilLoss = Convert.ToBoolean(str);
					try
					{
						str = record["RotationalPI"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.RotationalPI = Convert.ToBoolean(str);
					try
					{
						str = record["PIAnnual12"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.PIAnnual12 = Convert.ToBoolean(str);
					try
					{
						str = record["InvalidSoilLoss"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.InvalidSoilLoss = Convert.ToBoolean(str);
					try
					{
						str = record["InvalidPI"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.InvalidPI = Convert.ToBoolean(str);
					try
					{
						str = record["InvalidPBalance"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.InvalidPBalance = Convert.ToBoolean(str);
					try
					{
						str = record["UnderAppliedN"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.UnderAppliedN = Convert.ToBoolean(str);
					try
					{
						str = record["UnderAppliedP2O5"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.UnderAppliedP2O5 = Convert.ToBoolean(str);
					try
					{
						str = record["UnderAppliedK2O"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.UnderAppliedK2O = Convert.ToBoolean(str);
					try
					{
						str = record["AppliedSWQMA"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.AppliedSWQMA = Convert.ToBoolean(str);
					try
					{
						str = record["Well50"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.Well50 = Convert.ToBoolean(str);
					try
					{
						str = record["Well200"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.Well200 = Convert.ToBoolean(str);
					try
					{
						str = record["Sinkhole"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.Sinkhole = Convert.ToBoolean(str);
					try
					{
						str = record["FracBedRock"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.FracBedRock = Convert.ToBoolean(str);
					try
					{
						str = record["OtherConduit"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.OtherConduit = Convert.ToBoolean(str);
					try
					{
						str = record["LocalWinterProhibition"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.LocalWinterProhibition = Convert.ToBoolean(str);
					try
					{
						str = record["FebMarLiquidManureProhibition"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.FebMarLiquidManureProhibition = Convert.ToBoolean(str);
					try
					{
						str = record["ExcessSWQMAorTileRate"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.ExcessSWQMAorTileRate = Convert.ToBoolean(str);
					try
					{
						str = record["WinterLiquidManure7000"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.WinterLiquidManure7000 = Convert.ToBoolean(str);
					try
					{
						str = record["WinterSlopeOver9or12"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.WinterSlopeOver9or12 = Convert.ToBoolean(str);
					try
					{
						str = record["WinterAppliedSWQMA"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.WinterAppliedSWQMA = Convert.ToBoolean(str);
					try
					{
						str = record["NoRunoffManagementSWQMA"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.NoRunoffManagementSWQMA = Convert.ToBoolean(str);
					try
					{
						str = record["NRestrictedSoil"].ToString();
					}
					catch
					{
						str = "";
					}
					// Soil text fields keep whatever the column holds, including surrounding
					// spaces, because nothing here trims them.
					result.NRestrictedSoil = str;
					try
					{
						str = record["NRestrictionSoilCode"].ToString();
					}
					catch
					{
						str = "";
					}
					result.NRestrictionSoilCode = str;
					try
					{
						str = record["CafoNRestrictedSoil"].ToString();
					}
					catch
					{
						str = "";
					}
					result.CafoNRestrictedSoil = str;
					try
					{
						str = record["CafoNRestrictionSoilCode"].ToString();
					}
					catch
					{
						str = "";
					}
					result.CafoNRestrictionSoilCode = str;
					try
					{
						str = record["IsManureAppliedWithWRestriction"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.IsManureAppliedWithWRestriction = Convert.ToBoolean(str);
					try
					{
						str = record["IsManureAppliedWithRRestriction"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.IsManureAppliedWithRRestriction = Convert.ToBoolean(str);
					try
					{
						str = record["IsSoilTstGT200ppm"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.IsSoilTstGT200ppm = Convert.ToBoolean(str);
					try
					{
						str = record["WCSNoManureApplied"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.WCSNoManureApplied = Convert.ToBoolean(str);
					try
					{
						str = record["WCSNoManureAppliedRateGT60"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.WCSNoManureAppliedRateGT60 = Convert.ToBoolean(str);
					try
					{
						str = record["WCSNoLiquidManureApplied"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.WCSNoLiquidManureApplied = Convert.ToBoolean(str);
					try
					{
						str = record["WCSNoSolidManureAppliedSlopeGT9"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.WCSNoSolidManureAppliedSlopeGT9 = Convert.ToBoolean(str);
					try
					{
						str = record["WCSNoManureAppliedTillage"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.WCSNoManureAppliedTillage = Convert.ToBoolean(str);
					try
					{
						str = record["WCSFarmNoSolidManureAppliedTillage"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.WCSFarmNoSolidManureAppliedTillage = Convert.ToBoolean(str);
					try
					{
						str = record["WCSNoManureAppliedSlopeGT2"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.WCSNoManureAppliedSlopeGT2 = Convert.ToBoolean(str);
					try
					{
						str = record["WCSNoManureAppliedSlopeGT2NoContour"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.WCSNoManureAppliedSlopeGT2NoContour = Convert.ToBoolean(str);
					try
					{
						str = record["WCSNoManureAppliedSlopeGT6"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.WCSNoManureAppliedSlopeGT6 = Convert.ToBoolean(str);
					try
					{
						str = record["WCSNoManureAppliedSlopeGT6NoContour"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.WCSNoManureAppliedSlopeGT6NoContour = Convert.ToBoolean(str);
					try
					{
						str = record["WCSNoSolidManureDMLT20"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.WCSNoSolidManureDMLT20 = Convert.ToBoolean(str);
					try
					{
						str = record["WCSFieldNoSolidManureAppliedTillage"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.WCSFieldNoSolidManureAppliedTillage = Convert.ToBoolean(str);
					try
					{
						str = record["WCSNoManureSlopeGT2NoContour"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.WCSNoManureSlopeGT2NoContour = Convert.ToBoolean(str);
					try
					{
						str = record["BalReqTestP2O5"].ToString();
					}
					catch
					{
						str = "";
					}
					result.BalReqTestP2O5 = str;
					try
					{
						str = record["IsSWQMASpreadingStrategySelected"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.IsSWQMASpreadingStrategySelected = Convert.ToBoolean(str);
					try
					{
						str = record["HasRestrictionProblems"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.HasRestrictionProblems = Convert.ToBoolean(str);
					try
					{
						str = record["HasRestrictionAppProblems"].ToString();
					}
					catch
					{
						str = "0";
					}
					if (str == "") str = "0";
					// Read as an int, so text such as "True" throws here, unlike in the bool
					// columns around it.
					result.HasRestrictionAppProblems = Convert.ToInt32(str);
					try
					{
						str = record["RestrictionProblems"].ToString();
					}
					catch
					{
						str = "";
					}
					result.RestrictionProblems = str;
					try
					{
						str = record["RestrictionNotes"].ToString();
					}
					catch
					{
						str = "";
					}
					result.RestrictionNotes = str;
					try
					{
						str = record["InvalidModel"].ToString();
					}
					catch
					{
						// Unlike the other flags, a missing InvalidModel column defaults to true,
						// matching the field initializer.
						str = "true";
					}
					// A null column reads as empty text and takes the same default.
					if (str == "") str = "true";
					result.InvalidModel = Convert.ToBoolean(str);
					try
					{
						str = record["ModelUpdateDate"].ToString();
					}
					catch
					{
						// A missing column gets the fallback date, but a NULL loads as an empty
						// string until Validate replaces it.
						str = "1980-01-01";
					}
					// The text is stored as read, with no check that it parses as a date.
					result.ModelUpdateDate = str;
					try
					{
						str = record["IncorpNotPossibleNoTill"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.IncorpNotPossibleNoTill = Convert.ToBoolean(str);
					try
					{
						str = record["SoilTestSampleDensityTooFew"].ToString();
					}
					catch
					{
						str = "0";
					}
					if (str == "") str = "0";
					result.SoilTestSampleDensityTooFew = Convert.ToInt32(str);
					try
					{
						str = record["SoilTestDataTooOld"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.SoilTestDataTooOld = Convert.ToBoolean(str);
					try
					{
						str = record["GuidanceMessage"].ToString();
					}
					catch
					{
						str = "";
					}
					result.GuidanceMessage = str;
					try
					{
						str = record["InputDataProblems"].ToString();
					}
					catch
					{
						str = "";
					}
					result.InputDataProblems = str;
					try
					{
						str = record["CheckWSoilManureApp"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					result.CheckWSoilManureApp = Convert.ToBoolean(str);
					try
					{
						str = record["CheckRSoilManureApp"].ToString();
					}
					catch
					{
						str = "false";
					}
					if (str == "") str = "false";
					// This is the last setter call. Any field added after it must still come
					// before the IsDirty reset below, or the record will load dirty.
					result.CheckRSoilManureApp = Convert.ToBoolean(str);
					// The setters above marked the record dirty, so it is reset here to make a
					// freshly loaded row count as unchanged.
					result.IsDirty = false;
					// Validate is not called here, so a NULL ModelUpdateDate is still "" when the
					// record is returned.
					return result;
				}
				catch
				{
					// A bare throw keeps the original exception and its stack trace.
					throw;
				}
			}
			
			/// <summary>
			/// Reads every remaining row into an undo-aware list in reader order.
			/// </summary>
			public UndoRedoList<ModelResultsCompliance> MapAll(IDataReader reader)
			{
				// The list starts empty, so a reader with no rows returns an empty list, not null.
				UndoRedoList<ModelResultsCompliance> result = new UndoRedoList<ModelResultsCompliance>();
				// Reads rows until the current result set is exhausted. It does not move on to
				// further result sets.
				while (reader.Read())
				{
					try
					{
						// The reader itself is passed as the current row, so Map must finish
						// reading this row before Read advances.
						result.Add(this.Map(reader));
					}
					catch
					{
						throw;
					}
				}
				// If any row throws, this return is never reached, so callers get either every row
				// or an exception.
				return result;
			}
		}
		
		/// <summary>
		/// The reader that loads these records, built with Mapper.
		/// </summary>
		public class Reader : SnapPlusReaderBase<ModelResultsCompliance>
		{
			/// <summary>
			/// Each call builds a new Mapper instance.
			/// </summary>
			protected override MapperBase<ModelResultsCompliance> GetMapper()
			{
				return new ModelResultsCompliance.Mapper();
			}
			
			/// <summary>
			/// Sets nothing, so ConnectionString keeps whatever value the base class gives it.
			/// </summary>
			public Reader()
			{
				
			}
			
			/// <summary>
			/// Stores a connection string for the base reader to use.
			/// </summary>
			public Reader(string connectionString)
			{
				ConnectionString = connectionString;
			}
		}
	}
}
