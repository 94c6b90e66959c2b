/*
 * Holds one crop-year record as a set of values kept in UndoRedo<T> holders, and moves such
 * records between query rows and the shared list in DataAccess.Data. Each property setter stores a
 * value only when it differs from the current one, then sets IsDirty and raises a change notice
 * through OnPropertyChanged. The nested Mapper builds a record from a data row, falling back to
 * the same defaults the fields start with, and marks the finished record clean; the nested Reader
 * hands that Mapper to its base class. Validate replaces null or empty text in some properties
 * with defaults. AddToList merges a record into DataAccess.Data.CropYearsList, matching on ID or
 * on field and crop year, using CopyTo to update a matching entry in place and deleting the other
 * matches before saving.
 */
using System;
using System.Collections.Generic;
using DejaVu;
using DejaVu.Collections.Generic;
using SnapPlus.Abstract;
using System.Data;
using System.Data.SQLite;
using DejaDAL.Abstract;

namespace SnapPlus.DejaDAL
{
    /// <summary>
    /// Each instance is one record; every getter reads the Value of its holder below, and every
    /// setter writes back into that holder.
    /// </summary>
    public class CropYears : SnapPlusBase<CropYears>
    {
        /// <summary>
        /// Starts true, but both constructors clear it through IsDirty, so a new record begins
        /// clean; any setter that changes a value sets it again, and Mapper clears it after loading
        /// a row.
        /// </summary>
        private bool m_isDirty = true;

        // Object ID and Foreign Keys
        private UndoRedo<System.Guid> m_ID = new UndoRedo<System.Guid>("ID", System.Guid.NewGuid());
        /// <summary>
        /// Foreign keys start as the empty Guid, while m_ID above starts with a fresh Guid, so each
        /// new record has its own ID until one is assigned.
        /// </summary>
        private UndoRedo<System.Guid> m_farmID = new UndoRedo<System.Guid>("farmID", new System.Guid());
        private UndoRedo<System.Guid> m_fieldID = new UndoRedo<System.Guid>("fieldID", new System.Guid());
        // Data Members
        private UndoRedo<string> m_CropName = new UndoRedo<string>("CropName", "None");
        /// <summary>
        /// Each default here is repeated as the missing-column fallback in Mapper.Map, and the text
        /// defaults "None" and "1980-01-01" reappear in Validate, so changing a default means
        /// changing it in those places too.
        /// </summary>
        private UndoRedo<int> m_CropYear = new UndoRedo<int>("CropYear", 0);
        private UndoRedo<bool> m_IsActive = new UndoRedo<bool>("IsActive", true);
        private UndoRedo<System.Guid> m_soilTestID = new UndoRedo<System.Guid>("soilTestID", new System.Guid());
        /// <summary>
        /// Dates are kept as text, not DateTime; nothing in this class parses or checks their
        /// format.
        /// </summary>
        private UndoRedo<string> m_soilTestDate = new UndoRedo<string>("soilTestDate", "1980-01-01");
        private UndoRedo<string> m_YieldGoal = new UndoRedo<string>("YieldGoal", "None");
        /// <summary>
        /// A yield of -1 is what a new record and a row without this column get; a row whose column
        /// is NULL loads as 0 instead, because Mapper turns empty text into "0".
        /// </summary>
        private UndoRedo<double> m_Crop1Yield = new UndoRedo<double>("Crop1Yield", -1);
        private UndoRedo<double> m_Crop2Yield = new UndoRedo<double>("Crop2Yield", -1);
        private UndoRedo<string> m_Tillage = new UndoRedo<string>("Tillage", "None");
        private UndoRedo<bool> m_IsIrrigated = new UndoRedo<bool>("IsIrrigated", false);
        /// <summary>
        /// Both legume values start at 1 and are stored as plain ints; no range is enforced by the
        /// setters or by Mapper.
        /// </summary>
        private UndoRedo<int> m_LegumeCreditDensity = new UndoRedo<int>("LegumeCreditDensity", 1);
        private UndoRedo<int> m_LegumeCreditRegrowth = new UndoRedo<int>("LegumeCreditRegrowth", 1);
        private UndoRedo<double> m_AdditionalNCredit = new UndoRedo<double>("AdditionalNCredit", 0);
        private UndoRedo<double> m_SpecialN = new UndoRedo<double>("SpecialN", 0);
        private UndoRedo<double> m_SpecialP2O5 = new UndoRedo<double>("SpecialP2O5", 0);
        private UndoRedo<double> m_SpecialK2O = new UndoRedo<double>("SpecialK2O", 0);
        private UndoRedo<double> m_CropPrice = new UndoRedo<double>("CropPrice", 0);
        private UndoRedo<double> m_PriceN = new UndoRedo<double>("PriceN", 0);
        /// <summary>
        /// Starts at 0.05, unlike the other prices; Mapper uses 0.05 only when the column is absent
        /// and 0 when it is NULL.
        /// </summary>
        private UndoRedo<double> m_PriceRatio = new UndoRedo<double>("PriceRatio", 0.05);
        private UndoRedo<int> m_MRTNRange = new UndoRedo<int>("MRTNRange", 1);
        /// <summary>
        /// The note fields come in pairs, a plain text value and an Rtf value, each stored
        /// independently; nothing in this class keeps the two members of a pair in step.
        /// </summary>
        private UndoRedo<string> m_SpecialNeedsNote = new UndoRedo<string>("SpecialNeedsNote", "");
        private UndoRedo<string> m_SpecialNeedsNoteRtf = new UndoRedo<string>("SpecialNeedsNoteRtf", "");
        private UndoRedo<string> m_Notes = new UndoRedo<string>("Notes", "");
        private UndoRedo<string> m_NotesRtf = new UndoRedo<string>("NotesRtf", "");
        private UndoRedo<string> m_ExcessNotesN = new UndoRedo<string>("ExcessNotesN", "");
        private UndoRedo<string> m_ExcessNotesNRtf = new UndoRedo<string>("ExcessNotesNRtf", "");
        /// <summary>
        /// Both masks are stored, compared and copied as whole ints; this class never reads or sets
        /// individual bits.
        /// </summary>
        private UndoRedo<int> m_SpreadingPracticesMask = new UndoRedo<int>("SpreadingPracticesMask", 0);
        private UndoRedo<int> m_WinterManureSpreadingPracticesMask = new UndoRedo<int>("WinterManureSpreadingPracticesMask", 0);
        /// <summary>
        /// An int rather than a bool, so any value can be stored; a new record and a row without
        /// this column start at 1.
        /// </summary>
        private UndoRedo<int> m_InvalidModel = new UndoRedo<int>("InvalidModel", 1);
        private UndoRedo<string> m_ModelUpdateDate = new UndoRedo<string>("ModelUpdateDate", "1980-01-01");

        #region constructors and property methods

        /// <summary>
        /// The parameterless constructor is what Mapper and CopyTo use, so records they create have
        /// UndoVisible set to true.
        /// </summary>
        public CropYears()
        {
            _CropYears(true);
        }
        /// <summary>
        /// Lets a caller choose UndoVisible; the setters below store values, set IsDirty and raise
        /// notices the same way whichever value is chosen.
        /// </summary>
        public CropYears(bool type)
        {
            _CropYears(type);
        }

        /// <summary>
        /// Shared body of both constructors; field initializers have already run, so the new ID
        /// from m_ID is in place, and clearing IsDirty here overrides the true initializer on
        /// m_isDirty.
        /// </summary>
        private void _CropYears(bool type)
        {
            IsDirty = false;
            UndoVisible = type;
        }
        public bool UndoVisible { get; set; } // should always be true unless there is a huge chance fo memory issues then change to false

        /// <summary>
        /// A plain flag, not held in UndoRedo and not announced through OnPropertyChanged; callers
        /// must clear it themselves after saving or loading.
        /// </summary>
        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }

        public System.Guid ID
        {
            get
            {
                return m_ID.Value;
            }
            set
            {
                // The inequality check keeps a repeated assignment of the same Guid from marking
                // the record dirty or raising a notice, so CopyTo only dirties a target whose ID
                // actually differs.
                if (value != m_ID.Value)
                {
                    // The Guid goes to its string form and back through Guid.Parse, which gives
                    // the same value; _isEmpty only picks the branch, and both branches store,
                    // mark dirty and notify alike, so an empty Guid is accepted as well.
                    string _str = value.ToString();
                    bool _isEmpty = _str == System.Guid.Empty.ToString();
                    if (UndoVisible && !_isEmpty)
                    {
                        m_ID.Value = System.Guid.Parse(_str);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                    else
                    {
                        m_ID.Value = System.Guid.Parse(_str);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                }
            }
        } // ID

        /// <summary>
        /// Same steps as ID: any different Guid, the empty one included, is stored, sets IsDirty
        /// and raises a "farmID" notice.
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
                    string _str = value.ToString();
                    bool _isEmpty = _str == System.Guid.Empty.ToString();
                    if (UndoVisible && !_isEmpty)
                    {
                        m_farmID.Value = System.Guid.Parse(_str);
                        IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                    else
                    {
                        m_farmID.Value = System.Guid.Parse(_str);
                        IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                }
            }
        } // farmID

        /// <summary>
        /// Together with CropYear this key decides which list entries AddToList treats as the same
        /// record, so changing it on an entry already in the list changes which later additions
        /// replace it.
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
                    string _str = value.ToString();
                    bool _isEmpty = _str == System.Guid.Empty.ToString();
                    // As with the other Guid setters, the empty-Guid test does not change the
                    // outcome; an empty fieldID is stored like any other.
                    if (UndoVisible && !_isEmpty)
                    {
                        m_fieldID.Value = System.Guid.Parse(_str);
                        IsDirty = true;
                        OnPropertyChanged("fieldID");
                    }
                    else
                    {
                        m_fieldID.Value = System.Guid.Parse(_str);
                        IsDirty = true;
                        OnPropertyChanged("fieldID");
                    }
                }
            }
        } // fieldID

        /// <summary>
        /// Text property; the setter turns null into an empty string, and Mapper and Validate
        /// supply "None" only in specific cases.
        /// </summary>
        public string CropName
        {
            get
            {
                return m_CropName.Value;
            }
            set
            {
                // The comparison runs before null is turned into empty text, so assigning null
                // over an existing empty name still counts as a change: it stores "" again, sets
                // IsDirty and raises the notice.
                if (value != m_CropName.Value)
                {
                    // Null is never stored here; it becomes an empty string. Example: setting
                    // CropName to null when it holds "Corn" leaves "", not the "None" default.
                    string _str = (value == null ? "" : value);
                    if (UndoVisible)
                    {
                        m_CropName.Value = _str;
                        IsDirty = true;
                        OnPropertyChanged("CropName");
                    }
                    else
                    {
                        m_CropName.Value = _str;
                        IsDirty = true;
                        OnPropertyChanged("CropName");
                    }
                }
            }
        } // CropName

        /// <summary>
        /// Any int is accepted, with no range check; a new record starts at 0. With fieldID it
        /// forms the second match key in AddToList.
        /// </summary>
        public int CropYear
        {
            get
            {
                return m_CropYear.Value;
            }
            set
            {
                // Only a different value goes on; setting the same year again leaves IsDirty as it
                // was and raises nothing.
                if (value != m_CropYear.Value)
                {
                    if (UndoVisible)
                    {
                        m_CropYear.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CropYear");
                    }
                    else
                    {
                        m_CropYear.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CropYear");
                    }
                }
            }
        } // CropYear

        /// <summary>
        /// A new record and a row without this column start as active; Mapper reads it with
        /// Convert.ToBoolean, so stored text must be "True" or "False".
        /// </summary>
        public bool IsActive
        {
            get
            {
                return m_IsActive.Value;
            }
            set
            {
                if (value != m_IsActive.Value)
                {
                    if (UndoVisible)
                    {
                        m_IsActive.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IsActive");
                    }
                    else
                    {
                        m_IsActive.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IsActive");
                    }
                }
            }
        } // IsActive

        /// <summary>
        /// Same Guid handling as ID: the value goes through its string form and back, and an empty
        /// Guid is stored like any other.
        /// </summary>
        public System.Guid soilTestID
        {
            get
            {
                return m_soilTestID.Value;
            }
            set
            {
                if (value != m_soilTestID.Value)
                {
                    string _str = value.ToString();
                    bool _isEmpty = _str == System.Guid.Empty.ToString();
                    if (UndoVisible && !_isEmpty)
                    {
                        m_soilTestID.Value = System.Guid.Parse(_str);
                        IsDirty = true;
                        OnPropertyChanged("soilTestID");
                    }
                    else
                    {
                        m_soilTestID.Value = System.Guid.Parse(_str);
                        IsDirty = true;
                        OnPropertyChanged("soilTestID");
                    }
                }
            }
        } // soilTestID

        /// <summary>
        /// Null becomes "" here, not the "1980-01-01" default; only Validate puts the default back
        /// for empty text.
        /// </summary>
        public string soilTestDate
        {
            get
            {
                return m_soilTestDate.Value;
            }
            set
            {
                // Text comparison is ordinal and case-sensitive, so "1980-01-01" and a differently
                // formatted date with the same meaning count as a change.
                if (value != m_soilTestDate.Value)
                {
                    string _str = (value == null ? "" : value);
                    if (UndoVisible)
                    {
                        m_soilTestDate.Value = _str;
                        IsDirty = true;
                        OnPropertyChanged("soilTestDate");
                    }
                    else
                    {
                        m_soilTestDate.Value = _str;
                        IsDirty = true;
                        OnPropertyChanged("soilTestDate");
                    }
                }
            }
        } // soilTestDate

        /// <summary>
        /// Stored as text, unlike the numeric yield properties; null becomes "", and Validate
        /// leaves empty text unchanged, replacing only null with "None".
        /// </summary>
        public string YieldGoal
        {
            get
            {
                return m_YieldGoal.Value;
            }
            set
            {
                if (value != m_YieldGoal.Value)
                {
                    string _str = (value == null ? "" : value);
                    if (UndoVisible)
                    {
                        m_YieldGoal.Value = _str;
                        IsDirty = true;
                        OnPropertyChanged("YieldGoal");
                    }
                    else
                    {
                        m_YieldGoal.Value = _str;
                        IsDirty = true;
                        OnPropertyChanged("YieldGoal");
                    }
                }
            }
        } // YieldGoal

        /// <summary>
        /// Double comparison is exact, so a value that differs only in its last bit still counts as
        /// a change, and assigning NaN always counts as a change because NaN never equals itself.
        /// </summary>
        public double Crop1Yield
        {
            get
            {
                return m_Crop1Yield.Value;
            }
            set
            {
                if (value != m_Crop1Yield.Value)
                {
                    if (UndoVisible)
                    {
                        m_Crop1Yield.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Crop1Yield");
                    }
                    else
                    {
                        m_Crop1Yield.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Crop1Yield");
                    }
                }
            }
        } // Crop1Yield

        /// <summary>
        /// Same handling as Crop1Yield, including the -1 default for new records and the 0 that
        /// Mapper gives a NULL column.
        /// </summary>
        public double Crop2Yield
        {
            get
            {
                return m_Crop2Yield.Value;
            }
            set
            {
                if (value != m_Crop2Yield.Value)
                {
                    if (UndoVisible)
                    {
                        m_Crop2Yield.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Crop2Yield");
                    }
                    else
                    {
                        m_Crop2Yield.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Crop2Yield");
                    }
                }
            }
        } // Crop2Yield

        /// <summary>
        /// Null becomes ""; "None" appears only as the starting value, the missing-column fallback
        /// in Mapper, and Validate's replacement for null.
        /// </summary>
        public string Tillage
        {
            get
            {
                return m_Tillage.Value;
            }
            set
            {
                if (value != m_Tillage.Value)
                {
                    string _str = (value == null ? "" : value);
                    if (UndoVisible)
                    {
                        m_Tillage.Value = _str;
                        IsDirty = true;
                        OnPropertyChanged("Tillage");
                    }
                    else
                    {
                        m_Tillage.Value = _str;
                        IsDirty = true;
                        OnPropertyChanged("Tillage");
                    }
                }
            }
        } // Tillage

        /// <summary>
        /// A new record and a row without this column start as not irrigated; the setter stores
        /// either value with no other check.
        /// </summary>
        public bool IsIrrigated
        {
            get
            {
                return m_IsIrrigated.Value;
            }
            set
            {
                if (value != m_IsIrrigated.Value)
                {
                    if (UndoVisible)
                    {
                        m_IsIrrigated.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IsIrrigated");
                    }
                    else
                    {
                        m_IsIrrigated.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IsIrrigated");
                    }
                }
            }
        } // IsIrrigated

        /// <summary>
        /// Stored as given; new records and Mapper fallbacks use 1, but any int the caller passes
        /// is kept.
        /// </summary>
        public int LegumeCreditDensity
        {
            get
            {
                return m_LegumeCreditDensity.Value;
            }
            set
            {
                if (value != m_LegumeCreditDensity.Value)
                {
                    if (UndoVisible)
                    {
                        m_LegumeCreditDensity.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("LegumeCreditDensity");
                    }
                    else
                    {
                        m_LegumeCreditDensity.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("LegumeCreditDensity");
                    }
                }
            }
        } // LegumeCreditDensity

        /// <summary>
        /// Same handling as LegumeCreditDensity; the two values are independent and neither setter
        /// looks at the other.
        /// </summary>
        public int LegumeCreditRegrowth
        {
            get
            {
                return m_LegumeCreditRegrowth.Value;
            }
            set
            {
                if (value != m_LegumeCreditRegrowth.Value)
                {
                    if (UndoVisible)
                    {
                        m_LegumeCreditRegrowth.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("LegumeCreditRegrowth");
                    }
                    else
                    {
                        m_LegumeCreditRegrowth.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("LegumeCreditRegrowth");
                    }
                }
            }
        } // LegumeCreditRegrowth

        /// <summary>
        /// Stored as given with an exact double comparison; a new record, a missing column and a
        /// NULL column all give 0.
        /// </summary>
        public double AdditionalNCredit
        {
            get
            {
                return m_AdditionalNCredit.Value;
            }
            set
            {
                if (value != m_AdditionalNCredit.Value)
                {
                    if (UndoVisible)
                    {
                        m_AdditionalNCredit.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AdditionalNCredit");
                    }
                    else
                    {
                        m_AdditionalNCredit.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AdditionalNCredit");
                    }
                }
            }
        } // AdditionalNCredit

        /// <summary>
        /// SpecialN, SpecialP2O5 and SpecialK2O share the default 0, and Mapper turns both a
        /// missing column and NULL into 0 for each of them.
        /// </summary>
        public double SpecialN
        {
            get
            {
                return m_SpecialN.Value;
            }
            set
            {
                if (value != m_SpecialN.Value)
                {
                    if (UndoVisible)
                    {
                        m_SpecialN.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SpecialN");
                    }
                    else
                    {
                        m_SpecialN.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SpecialN");
                    }
                }
            }
        } // SpecialN

        /// <summary>
        /// Same pattern as SpecialN; any double, negative included, is stored without a check.
        /// </summary>
        public double SpecialP2O5
        {
            get
            {
                return m_SpecialP2O5.Value;
            }
            set
            {
                if (value != m_SpecialP2O5.Value)
                {
                    if (UndoVisible)
                    {
                        m_SpecialP2O5.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SpecialP2O5");
                    }
                    else
                    {
                        m_SpecialP2O5.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SpecialP2O5");
                    }
                }
            }
        } // SpecialP2O5

        /// <summary>
        /// Same pattern as SpecialN and SpecialP2O5; the three special values are never combined in
        /// this class.
        /// </summary>
        public double SpecialK2O
        {
            get
            {
                return m_SpecialK2O.Value;
            }
            set
            {
                if (value != m_SpecialK2O.Value)
                {
                    if (UndoVisible)
                    {
                        m_SpecialK2O.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SpecialK2O");
                    }
                    else
                    {
                        m_SpecialK2O.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SpecialK2O");
                    }
                }
            }
        } // SpecialK2O

        /// <summary>
        /// Stored as given; a new record, a missing column and a NULL column all start at 0.
        /// </summary>
        public double CropPrice
        {
            get
            {
                return m_CropPrice.Value;
            }
            set
            {
                if (value != m_CropPrice.Value)
                {
                    if (UndoVisible)
                    {
                        m_CropPrice.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CropPrice");
                    }
                    else
                    {
                        m_CropPrice.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CropPrice");
                    }
                }
            }
        } // CropPrice

        /// <summary>
        /// Same handling as CropPrice; the setter does not relate this value to PriceRatio.
        /// </summary>
        public double PriceN
        {
            get
            {
                return m_PriceN.Value;
            }
            set
            {
                if (value != m_PriceN.Value)
                {
                    if (UndoVisible)
                    {
                        m_PriceN.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("PriceN");
                    }
                    else
                    {
                        m_PriceN.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("PriceN");
                    }
                }
            }
        } // PriceN

        /// <summary>
        /// Stored as given; note that a NULL column loads as 0 while a new record starts at 0.05,
        /// so the two can differ after a round trip through a NULL value.
        /// </summary>
        public double PriceRatio
        {
            get
            {
                return m_PriceRatio.Value;
            }
            set
            {
                if (value != m_PriceRatio.Value)
                {
                    if (UndoVisible)
                    {
                        m_PriceRatio.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("PriceRatio");
                    }
                    else
                    {
                        m_PriceRatio.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("PriceRatio");
                    }
                }
            }
        } // PriceRatio

        /// <summary>
        /// An int starting at 1; the setter stores any int, and Mapper has no guard for NULL, so a
        /// NULL value throws when the row is loaded.
        /// </summary>
        public int MRTNRange
        {
            get
            {
                return m_MRTNRange.Value;
            }
            set
            {
                if (value != m_MRTNRange.Value)
                {
                    if (UndoVisible)
                    {
                        m_MRTNRange.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("MRTNRange");
                    }
                    else
                    {
                        m_MRTNRange.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("MRTNRange");
                    }
                }
            }
        } // MRTNRange

        /// <summary>
        /// Plain text half of a note pair; null becomes "", and Validate also leaves it as "".
        /// </summary>
        public string SpecialNeedsNote
        {
            get
            {
                return m_SpecialNeedsNote.Value;
            }
            set
            {
                if (value != m_SpecialNeedsNote.Value)
                {
                    string _str = (value == null ? "" : value);
                    if (UndoVisible)
                    {
                        m_SpecialNeedsNote.Value = _str;
                        IsDirty = true;
                        OnPropertyChanged("SpecialNeedsNote");
                    }
                    else
                    {
                        m_SpecialNeedsNote.Value = _str;
                        IsDirty = true;
                        OnPropertyChanged("SpecialNeedsNote");
                    }
                }
            }
        } // SpecialNeedsNote

        /// <summary>
        /// Rtf half of the SpecialNeedsNote pair; it is set on its own and is not rebuilt from the
        /// plain text.
        /// </summary>
        public string SpecialNeedsNoteRtf
        {
            get
            {
                return m_SpecialNeedsNoteRtf.Value;
            }
            set
            {
                if (value != m_SpecialNeedsNoteRtf.Value)
                {
                    string _str = (value == null ? "" : value);
                    if (UndoVisible)
                    {
                        m_SpecialNeedsNoteRtf.Value = _str;
                        IsDirty = true;
                        OnPropertyChanged("SpecialNeedsNoteRtf");
                    }
                    else
                    {
                        m_SpecialNeedsNoteRtf.Value = _str;
                        IsDirty = true;
                        OnPropertyChanged("SpecialNeedsNoteRtf");
                    }
                }
            }
        } // SpecialNeedsNoteRtf

        /// <summary>
        /// Plain text note; like every text setter, an assignment of null over empty text still
        /// counts as a change.
        /// </summary>
        public string Notes
        {
            get
            {
                return m_Notes.Value;
            }
            set
            {
                if (value != m_Notes.Value)
                {
                    string _str = (value == null ? "" : value);
                    if (UndoVisible)
                    {
                        m_Notes.Value = _str;
                        IsDirty = true;
                        OnPropertyChanged("Notes");
                    }
                    else
                    {
                        m_Notes.Value = _str;
                        IsDirty = true;
                        OnPropertyChanged("Notes");
                    }
                }
            }
        } // Notes

        /// <summary>
        /// Rtf half of the Notes pair, stored independently of Notes.
        /// </summary>
        public string NotesRtf
        {
            get
            {
                return m_NotesRtf.Value;
            }
            set
            {
                if (value != m_NotesRtf.Value)
                {
                    string _str = (value == null ? "" : value);
                    if (UndoVisible)
                    {
                        m_NotesRtf.Value = _str;
                        IsDirty = true;
                        OnPropertyChanged("NotesRtf");
                    }
                    else
                    {
                        m_NotesRtf.Value = _str;
                        IsDirty = true;
                        OnPropertyChanged("NotesRtf");
                    }
                }
            }
        } // NotesRtf

        /// <summary>
        /// Plain text half of the ExcessNotesN pair; defaults to "" in new records, Mapper
        /// fallbacks and Validate.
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
                    string _str = (value == null ? "" : value);
                    if (UndoVisible)
                    {
                        m_ExcessNotesN.Value = _str;
                        IsDirty = true;
                        OnPropertyChanged("ExcessNotesN");
                    }
                    else
                    {
                        m_ExcessNotesN.Value = _str;
                        IsDirty = true;
                        OnPropertyChanged("ExcessNotesN");
                    }
                }
            }
        } // ExcessNotesN

        /// <summary>
        /// Rtf half of the ExcessNotesN pair, stored independently of ExcessNotesN.
        /// </summary>
        public string ExcessNotesNRtf
        {
            get
            {
                return m_ExcessNotesNRtf.Value;
            }
            set
            {
                if (value != m_ExcessNotesNRtf.Value)
                {
                    string _str = (value == null ? "" : value);
                    if (UndoVisible)
                    {
                        m_ExcessNotesNRtf.Value = _str;
                        IsDirty = true;
                        OnPropertyChanged("ExcessNotesNRtf");
                    }
                    else
                    {
                        m_ExcessNotesNRtf.Value = _str;
                        IsDirty = true;
                        OnPropertyChanged("ExcessNotesNRtf");
                    }
                }
            }
        } // ExcessNotesNRtf

        /// <summary>
        /// Any int is stored; a new record and a row without this column start at 0.
        /// </summary>
        public int SpreadingPracticesMask
        {
            get
            {
                return m_SpreadingPracticesMask.Value;
            }
            set
            {
                if (value != m_SpreadingPracticesMask.Value)
                {
                    if (UndoVisible)
                    {
                        m_SpreadingPracticesMask.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SpreadingPracticesMask");
                    }
                    else
                    {
                        m_SpreadingPracticesMask.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SpreadingPracticesMask");
                    }
                }
            }
        } // SpreadingPracticesMask

        /// <summary>
        /// Same handling as SpreadingPracticesMask; the two masks are kept apart and never merged
        /// here.
        /// </summary>
        public int WinterManureSpreadingPracticesMask
        {
            get
            {
                return m_WinterManureSpreadingPracticesMask.Value;
            }
            set
            {
                if (value != m_WinterManureSpreadingPracticesMask.Value)
                {
                    if (UndoVisible)
                    {
                        m_WinterManureSpreadingPracticesMask.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("WinterManureSpreadingPracticesMask");
                    }
                    else
                    {
                        m_WinterManureSpreadingPracticesMask.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("WinterManureSpreadingPracticesMask");
                    }
                }
            }
        } // WinterManureSpreadingPracticesMask

        /// <summary>
        /// Stored as given; nothing in this class changes it when other properties change.
        /// </summary>
        public int InvalidModel
        {
            get
            {
                return m_InvalidModel.Value;
            }
            set
            {
                if (value != m_InvalidModel.Value)
                {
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
        } // InvalidModel

        /// <summary>
        /// Text date like soilTestDate: null becomes "" here, and Validate puts back "1980-01-01"
        /// for null or empty text.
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
                    string _str = (value == null ? "" : value);
                    if (UndoVisible)
                    {
                        m_ModelUpdateDate.Value = _str;
                        IsDirty = true;
                        OnPropertyChanged("ModelUpdateDate");
                    }
                    else
                    {
                        m_ModelUpdateDate.Value = _str;
                        IsDirty = true;
                        OnPropertyChanged("ModelUpdateDate");
                    }
                }
            }
        } // ModelUpdateDate

        #endregion // constructors and property methods 
        #region validate data

        /// <summary>
        /// Goes through the setters, so any replacement that differs marks the record dirty and
        /// raises a notice. Dates get "1980-01-01" for null or empty text; CropName, YieldGoal and
        /// Tillage get "None" only for null; note fields get "". Example: soilTestDate "" becomes
        /// "1980-01-01" and IsDirty becomes true.
        /// </summary>
        public void Validate()
        {
            // The setters store null as empty text, so a null here would have to come from the
            // holder itself; an empty CropName is left unchanged.
            if (CropName == null) { CropName = "None"; }

            if (soilTestDate == null) { soilTestDate = "1980-01-01"; }
            // Runs after the null line, so Length never sees null; an empty date becomes the
            // default and marks the record dirty.
            if (soilTestDate.Length == 0) { soilTestDate = "1980-01-01"; }

            if (YieldGoal == null) { YieldGoal = "None"; }

            if (Tillage == null) { Tillage = "None"; }

            if (SpecialNeedsNote == null) { SpecialNeedsNote = ""; }
            // Assigning "" to note text that is already empty is no change to the setter, so this
            // line marks nothing dirty and raises nothing.
            if (SpecialNeedsNote.Length == 0) { SpecialNeedsNote = ""; }

            if (SpecialNeedsNoteRtf == null) { SpecialNeedsNoteRtf = ""; }
            if (SpecialNeedsNoteRtf.Length == 0) { SpecialNeedsNoteRtf = ""; }

            if (Notes == null) { Notes = ""; }
            if (Notes.Length == 0) { Notes = ""; }

            if (NotesRtf == null) { NotesRtf = ""; }
            if (NotesRtf.Length == 0) { NotesRtf = ""; }

            if (ExcessNotesN == null) { ExcessNotesN = ""; }
            if (ExcessNotesN.Length == 0) { ExcessNotesN = ""; }

            if (ExcessNotesNRtf == null) { ExcessNotesNRtf = ""; }
            if (ExcessNotesNRtf.Length == 0) { ExcessNotesNRtf = ""; }

            if (ModelUpdateDate == null) { ModelUpdateDate = "1980-01-01"; }
            // Same rule as soilTestDate: empty text becomes "1980-01-01" through the setter.
            if (ModelUpdateDate.Length == 0) { ModelUpdateDate = "1980-01-01"; }

        } // Validate

        #endregion // validate data
        #region methods

        // use this method to add to list
        public bool AddToList(CropYears obj, bool save)
        {
            // Gathers every record in the shared list that shares this record's ID or its field
            // and crop year. The field's other crop years are left alone.
            List<CropYears> objs = DataAccess.Data.CropYearsList.FindAll(f => f.ID.Equals(obj.ID) || (f.fieldID.Equals(obj.fieldID) && f.CropYear.Equals(obj.CropYear)));
            // cnt is the number of matches before anything changes; it picks between a plain
            // append and a merge, bounds the deletion loop and sets the return value.
            int cnt = objs.Count;
            // -1 means no match shares both ID and field with obj; it stays -1 when nothing
            // matched, so the deletion loop then skips no entry.
            int indx = -1;
            if (cnt == 0)
            {
                // No entry has this ID or this field and crop year, so obj itself is appended, and
                // nothing is saved unless save is true.
                DataAccess.Data.CropYearsList.Add(obj);
            }
            else
            {
                // Looks for the match that is the same record, with the same ID and the same
                // field; a match on field and crop year alone under another ID is not chosen.
                indx = objs.FindIndex(f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID));
                if (indx >= 0)
                {
                    // An entry whose ID is empty is not updated in place; obj is appended beside
                    // it instead, and since that entry sits at indx, the deletion loop skips it as
                    // well.
                    if (objs[indx] != null && !objs[indx].ID.Equals(System.Guid.Empty))
                    {
                        CropYears _obj = objs[indx];
                        // CopyTo writes obj's values into the entry already in the list through
                        // its setters and keeps that entry's ID, so the list keeps its existing
                        // reference; reassigning _obj does not change the list.
                        _obj = obj.CopyTo(_obj.ID, _obj);
                    }
                    else
                    {
                        DataAccess.Data.CropYearsList.Add(obj);
                    }
                }
                else
                {
                    // obj shares only its ID with an entry on another field, or only its field and
                    // crop year with an entry under another ID; it is appended and every match is
                    // deleted below. Example: list holds A (ID1, field F, 2020); obj is ID3, field
                    // F, 2020; objs is [A], indx is -1, obj is appended and A is deleted.
                    DataAccess.Data.CropYearsList.Add(obj);
                }

            }

            // Any match means the list changed by more than an append, so it is saved here even
            // when save is false.
            if (cnt > 0)
            {
                // Every match other than the entry updated in place is deleted, so one record per
                // field and crop year remains; an appended record replaces the matches.
                for (int i = 0; i < cnt; i++)
                {
                    // Example: list holds A (ID1, field F, 2020) and B (ID2, field F, 2020); obj
                    // is ID1, field F, 2020. objs is [A, B], indx is 0, A is updated from obj and
                    // only B is passed to Delete.
                    if (i != indx)
                    {
                        DataAccess.Data.Delete(objs[i]);
                    }
                }
                // Runs after all deletions, so the saved state already holds one record per
                // matched key.
                DataAccess.Data.Save(typeof(CropYears), false);
            }

            if (save)
            {
                // With save true this Save runs as well, after the one above when there were
                // matches.
                DataAccess.Data.Save(typeof(CropYears), false);
            }
            // True only when obj matched nothing and was added as a new record; a merge or
            // replacement returns false even though obj's data is now in the list.
            return (cnt == 0);
        }

        // use this method to copy to
        public CropYears CopyTo(System.Guid objID, CropYears obj)
        {
            // A null target gets a fresh record with UndoVisible true and its own new ID, which
            // the next line overwrites.
            if (obj == null) obj = new CropYears();
            // Each data property is copied through the target's setters, so the target becomes
            // dirty and raises a notice only for values that differ; IsDirty and UndoVisible
            // themselves are not copied.
            obj.ID = ID;
            obj.farmID = farmID;
            obj.fieldID = fieldID;
            obj.CropName = CropName;
            obj.CropYear = CropYear;
            obj.IsActive = IsActive;
            obj.soilTestID = soilTestID;
            obj.soilTestDate = soilTestDate;
            obj.YieldGoal = YieldGoal;
            obj.Crop1Yield = Crop1Yield;
            obj.Crop2Yield = Crop2Yield;
            obj.Tillage = Tillage;
            obj.IsIrrigated = IsIrrigated;
            obj.LegumeCreditDensity = LegumeCreditDensity;
            obj.LegumeCreditRegrowth = LegumeCreditRegrowth;
            obj.AdditionalNCredit = AdditionalNCredit;
            obj.SpecialN = SpecialN;
            obj.SpecialP2O5 = SpecialP2O5;
            obj.SpecialK2O = SpecialK2O;
            obj.CropPrice = CropPrice;
            obj.PriceN = PriceN;
            obj.PriceRatio = PriceRatio;
            obj.MRTNRange = MRTNRange;
            obj.SpecialNeedsNote = SpecialNeedsNote;
            obj.SpecialNeedsNoteRtf = SpecialNeedsNoteRtf;
            obj.Notes = Notes;
            obj.NotesRtf = NotesRtf;
            obj.ExcessNotesN = ExcessNotesN;
            obj.ExcessNotesNRtf = ExcessNotesNRtf;
            obj.SpreadingPracticesMask = SpreadingPracticesMask;
            obj.WinterManureSpreadingPracticesMask = WinterManureSpreadingPracticesMask;
            obj.InvalidModel = InvalidModel;
            obj.ModelUpdateDate = ModelUpdateDate;

            // A non-empty objID replaces the ID copied above, and Guid.Empty keeps this record's
            // ID. Example: CopyTo(Guid.Empty, null) returns a second record with the same ID,
            // while CopyTo(newId, null) returns a copy under newId.
            if (!objID.Equals(System.Guid.Empty)) { obj.ID = objID; }
            // When a target was passed in, that same instance is returned, so the caller's
            // reference already holds the copied values.
            return obj;
        }


        /// <summary>
        /// Compares the data properties one by one; IsDirty and UndoVisible are ignored. Strings
        /// compare by value, doubles exactly, so a NaN in any double property makes a record
        /// unequal even to itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            // If parameter i8s null, return false.
            if (obj == null || GetType() != obj.GetType())
            {
                // GetType must match exactly, so an instance of a derived type never equals a
                // plain CropYears, and the cast below cannot yield null.
                return false;
            }
            // Return true if the fields match:
            return (ID == (obj as CropYears).ID &&
                farmID == (obj as CropYears).farmID &&
                fieldID == (obj as CropYears).fieldID &&
                CropName == (obj as CropYears).CropName &&
                CropYear == (obj as CropYears).CropYear &&
                IsActive == (obj as CropYears).IsActive &&
                soilTestID == (obj as CropYears).soilTestID &&
                soilTestDate == (obj as CropYears).soilTestDate &&
                YieldGoal == (obj as CropYears).YieldGoal &&
                Crop1Yield == (obj as CropYears).Crop1Yield &&
                Crop2Yield == (obj as CropYears).Crop2Yield &&
                Tillage == (obj as CropYears).Tillage &&
                IsIrrigated == (obj as CropYears).IsIrrigated &&
                LegumeCreditDensity == (obj as CropYears).LegumeCreditDensity &&
                LegumeCreditRegrowth == (obj as CropYears).LegumeCreditRegrowth &&
                AdditionalNCredit == (obj as CropYears).AdditionalNCredit &&
                SpecialN == (obj as CropYears).SpecialN &&
                SpecialP2O5 == (obj as CropYears).SpecialP2O5 &&
                SpecialK2O == (obj as CropYears).SpecialK2O &&
                CropPrice == (obj as CropYears).CropPrice &&
                PriceN == (obj as CropYears).PriceN &&
                PriceRatio == (obj as CropYears).PriceRatio &&
                MRTNRange == (obj as CropYears).MRTNRange &&
                SpecialNeedsNote == (obj as CropYears).SpecialNeedsNote &&
                SpecialNeedsNoteRtf == (obj as CropYears).SpecialNeedsNoteRtf &&
                Notes == (obj as CropYears).Notes &&
                NotesRtf == (obj as CropYears).NotesRtf &&
                ExcessNotesN == (obj as CropYears).ExcessNotesN &&
                ExcessNotesNRtf == (obj as CropYears).ExcessNotesNRtf &&
                SpreadingPracticesMask == (obj as CropYears).SpreadingPracticesMask &&
                WinterManureSpreadingPracticesMask == (obj as CropYears).WinterManureSpreadingPracticesMask &&
                InvalidModel == (obj as CropYears).InvalidModel &&
                ModelUpdateDate == (obj as CropYears).ModelUpdateDate);
        }
        /// <summary>
        /// Uses only ID; records that are equal always share an ID, so they hash alike, while
        /// records that share an ID but differ elsewhere land in the same bucket without being
        /// equal.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        #endregion

        /// <summary>
        /// Turns one data row into a record; the nested Reader hands it to its base class through
        /// GetMapper.
        /// </summary>
        private class Mapper : MapperBase<CropYears>
        {
            /// <summary>
            /// Each column is read as text inside its own try; if reading throws, for example
            /// because the column is not in the result, that field's default is used, so a result
            /// without some columns still loads. NULL values arrive as empty text because DBNull
            /// converts to an empty string.
            /// </summary>
            protected override CropYears Map(IDataRecord record)
            {
                try
                {
                    // Created with the parameterless constructor, so it already holds every field
                    // default and a fresh ID before any column is read.
                    CropYears objCropYears = new CropYears();
                    string _str = null;
                    System.Guid _objID;
                    // A missing ID column gets a newly generated Guid, unlike the foreign keys
                    // below, which get the empty Guid.
                    try { _str = record["ID"].ToString(); }
                    catch { _objID = System.Guid.NewGuid(); _str = _objID.ToString(); }
                    // Any text shorter than a Guid's 36-character form, including the empty text
                    // from a NULL, is replaced by the empty Guid. Example: a NULL ID loads as
                    // Guid.Empty, not as a new Guid.
                    if (_str.Length < 36) { _objID = new System.Guid(); _str = _objID.ToString(); }
                    // TryParse fails only for text of 36 or more characters that is not a Guid;
                    // then the property keeps what the constructor gave it, a fresh Guid for ID.
                    if (System.Guid.TryParse(_str, out _objID)) { objCropYears.ID = _objID; }

                    // farmID and fieldID follow the same steps as ID but fall back to the empty
                    // Guid when the column is missing.
                    try { _str = record["farmID"].ToString(); }
                    catch { _objID = new System.Guid(); _str = _objID.ToString(); }
                    if (_str.Length < 36) { _objID = new System.Guid(); _str = _objID.ToString(); }
                    if (System.Guid.TryParse(_str, out _objID)) { objCropYears.farmID = _objID; }

                    try { _str = record["fieldID"].ToString(); }
                    catch { _objID = new System.Guid(); _str = _objID.ToString(); }
                    if (_str.Length < 36) { _objID = new System.Guid(); _str = _objID.ToString(); }
                    if (System.Guid.TryParse(_str, out _objID)) { objCropYears.fieldID = _objID; }

                    try { _str = record["CropName"].ToString(); }
                    catch { _str = "None"; }
                    // A NULL name loads as empty text, not "None"; only a missing column gives
                    // "None".
                    objCropYears.CropName = _str;

                    try { _str = record["CropYear"].ToString(); }
                    catch { _str = "0"; }
                    // Integer columns have no empty-text guard, so a NULL here reaches
                    // Convert.ToInt32 as empty text and throws a FormatException, which the outer
                    // catch rethrows and which also ends MapAll.
                    objCropYears.CropYear = Convert.ToInt32(_str);

                    try { _str = record["IsActive"].ToString(); }
                    catch { _str = "true"; }
                    // Convert.ToBoolean accepts only "True" or "False" in any letter case; any
                    // other text, including the empty text from a NULL, throws.
                    objCropYears.IsActive = Convert.ToBoolean(_str);

                    try { _str = record["soilTestID"].ToString(); }
                    catch { _objID = new System.Guid(); _str = _objID.ToString(); }
                    if (_str.Length < 36) { _objID = new System.Guid(); _str = _objID.ToString(); }
                    // Same steps as the other foreign keys: short or NULL text gives the empty
                    // Guid.
                    if (System.Guid.TryParse(_str, out _objID)) { objCropYears.soilTestID = _objID; }

                    try { _str = record["soilTestDate"].ToString(); }
                    catch { _str = "1980-01-01"; }
                    // Stored as read; a NULL date becomes empty text here and stays so until
                    // Validate runs.
                    objCropYears.soilTestDate = _str;

                    try { _str = record["YieldGoal"].ToString(); }
                    catch { _str = "None"; }
                    objCropYears.YieldGoal = _str;

                    try { _str = record["Crop1Yield"].ToString(); }
                    catch { _str = "-1"; }
                    // A NULL yield loads as 0, while a missing column loads as -1. Example: NULL
                    // gives "", then "0", then 0.0.
                    if (_str == "") _str = "0";
                    objCropYears.Crop1Yield = Convert.ToDouble(_str);

                    try { _str = record["Crop2Yield"].ToString(); }
                    catch { _str = "-1"; }
                    if (_str == "") _str = "0";
                    objCropYears.Crop2Yield = Convert.ToDouble(_str);

                    try { _str = record["Tillage"].ToString(); }
                    catch { _str = "None"; }
                    objCropYears.Tillage = _str;

                    try { _str = record["IsIrrigated"].ToString(); }
                    catch { _str = "false"; }
                    // Same parsing rule as IsActive; a NULL value throws.
                    objCropYears.IsIrrigated = Convert.ToBoolean(_str);

                    try { _str = record["LegumeCreditDensity"].ToString(); }
                    catch { _str = "1"; }
                    // No empty-text guard, so NULL throws here as it does for CropYear.
                    objCropYears.LegumeCreditDensity = Convert.ToInt32(_str);

                    try { _str = record["LegumeCreditRegrowth"].ToString(); }
                    catch { _str = "1"; }
                    objCropYears.LegumeCreditRegrowth = Convert.ToInt32(_str);

                    try { _str = record["AdditionalNCredit"].ToString(); }
                    catch { _str = "0"; }
                    if (_str == "") _str = "0";
                    // Like the other double columns except the yields and ratio, both a missing
                    // column and a NULL give 0.
                    objCropYears.AdditionalNCredit = Convert.ToDouble(_str);

                    try { _str = record["SpecialN"].ToString(); }
                    catch { _str = "0"; }
                    if (_str == "") _str = "0";
                    objCropYears.SpecialN = Convert.ToDouble(_str);

                    try { _str = record["SpecialP2O5"].ToString(); }
                    catch { _str = "0"; }
                    if (_str == "") _str = "0";
                    objCropYears.SpecialP2O5 = Convert.ToDouble(_str);

                    try { _str = record["SpecialK2O"].ToString(); }
                    catch { _str = "0"; }
                    if (_str == "") _str = "0";
                    objCropYears.SpecialK2O = Convert.ToDouble(_str);

                    try { _str = record["CropPrice"].ToString(); }
                    catch { _str = "0"; }
                    if (_str == "") _str = "0";
                    objCropYears.CropPrice = Convert.ToDouble(_str);

                    try { _str = record["PriceN"].ToString(); }
                    catch { _str = "0"; }
                    if (_str == "") _str = "0";
                    objCropYears.PriceN = Convert.ToDouble(_str);

                    try { _str = record["PriceRatio"].ToString(); }
                    catch { _str = "0.05"; }
                    // A NULL ratio loads as 0, not the 0.05 that a missing column gets.
                    if (_str == "") _str = "0";
                    objCropYears.PriceRatio = Convert.ToDouble(_str);

                    try { _str = record["MRTNRange"].ToString(); }
                    catch { _str = "1"; }
                    // No empty-text guard, so a NULL value throws here.
                    objCropYears.MRTNRange = Convert.ToInt32(_str);

                    try { _str = record["SpecialNeedsNote"].ToString(); }
                    catch { _str = ""; }
                    // Note columns keep a NULL as empty text, the same value a missing column
                    // gives, so the two cases cannot be told apart after loading.
                    objCropYears.SpecialNeedsNote = _str;

                    try { _str = record["SpecialNeedsNoteRtf"].ToString(); }
                    catch { _str = ""; }
                    objCropYears.SpecialNeedsNoteRtf = _str;

                    try { _str = record["Notes"].ToString(); }
                    catch { _str = ""; }
                    objCropYears.Notes = _str;

                    try { _str = record["NotesRtf"].ToString(); }
                    catch { _str = ""; }
                    objCropYears.NotesRtf = _str;

                    try { _str = record["ExcessNotesN"].ToString(); }
                    catch { _str = ""; }
                    objCropYears.ExcessNotesN = _str;

                    try { _str = record["ExcessNotesNRtf"].ToString(); }
                    catch { _str = ""; }
                    objCropYears.ExcessNotesNRtf = _str;

                    try { _str = record["SpreadingPracticesMask"].ToString(); }
                    catch { _str = "0"; }
                    // No empty-text guard; a NULL mask throws like the other int columns.
                    objCropYears.SpreadingPracticesMask = Convert.ToInt32(_str);

                    try { _str = record["WinterManureSpreadingPracticesMask"].ToString(); }
                    catch { _str = "0"; }
                    objCropYears.WinterManureSpreadingPracticesMask = Convert.ToInt32(_str);

                    try { _str = record["InvalidModel"].ToString(); }
                    catch { _str = "1"; }
                    // Same int parsing as the masks; a missing column gives 1, and NULL throws.
                    objCropYears.InvalidModel = Convert.ToInt32(_str);

                    try { _str = record["ModelUpdateDate"].ToString(); }
                    catch { _str = "1980-01-01"; }
                    // Stored as read, with no format check; a NULL value becomes empty text.
                    objCropYears.ModelUpdateDate = _str;

                    // Every assignment above went through a setter that sets IsDirty, so the
                    // freshly loaded record is marked clean here.
                    objCropYears.IsDirty = false;
                    return objCropYears;
                }
                catch
                {
                    // Rethrows with the original stack; a single bad column fails the whole row.
                    throw;
                }
            }

            /// <summary>
            /// Reads rows until Read returns false, so the reader is left past its last row when
            /// this returns.
            /// </summary>
            public UndoRedoList<CropYears> MapAll(IDataReader reader)
            {
                UndoRedoList<CropYears> objCropYearss = new UndoRedoList<CropYears>();
                while (reader.Read())
                {
                    try
                    {
                        // The first row that fails to map stops the loop and the exception leaves
                        // MapAll, so rows mapped before it are not returned.
                        objCropYearss.Add(Map((IDataRecord)reader));
                    }
                    catch
                    {
                        throw;
                    }
                }

                // An empty result gives an empty list, never null.
                return objCropYearss;
            }
        }

        /// <summary>
        /// Plugs Mapper into SnapPlusReaderBase through GetMapper and sets the connection string;
        /// it adds no query logic of its own.
        /// </summary>
        public class Reader : SnapPlusReaderBase<CropYears>
        {
            protected override MapperBase<CropYears> GetMapper()
            {
                // A new Mapper on each call; Mapper holds no fields, so each instance behaves the
                // same.
                return new CropYears.Mapper();
            }


            /// <summary>
            /// Creates a Reader using the default ConnectionString.
            /// </summary>
            public Reader() { }

            /// <summary>
            /// Creates a Reader using the provided ConnectionString.
            /// </summary>
            /// <param name="connectionString">A string containing the ConnectionString.</param>
            public Reader(string connectionString)
            {
                // Replaces the default connection string that the parameterless constructor keeps.
                ConnectionString = connectionString;
            }

        }
    }
}
