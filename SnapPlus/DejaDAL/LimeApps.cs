/*
 * Holds one lime application record and moves it between a data reader, the shared in-memory list
 * and other records. Each value is kept in an UndoRedo wrapper. Each value setter compares the new
 * value with the stored one. On a change it stores the value, sets IsDirty and calls
 * OnPropertyChanged, and loading, copying and validating all go through that same path. The nested
 * Mapper turns each row of an IDataReader into a record, fills absent columns with the field
 * defaults and clears IsDirty last, and Reader hands that Mapper to its base class. AddToList
 * merges a record into DataAccess.Data.LimeAppsList by ID and fieldID, copying into a match with
 * CopyTo and passing other matches to DataAccess.Data.Delete.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DejaVu;
using DejaVu.Collections.Generic;
using DejaDAL.Abstract;

#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

namespace SnapPlus.DejaDAL
{
    /// <summary>
    /// One lime application for a field and crop year; IsActual separates actual applications from
    /// planned ones, and IsActive defaults to true.
    /// </summary>
    public class LimeApps : SnapPlusBase<LimeApps>
    {
        #region Declare Fields

        /// <summary>
        /// Starts true, but every constructor clears it, so only later property changes mark the
        /// record dirty.
        /// </summary>
        private bool m_isDirty = true;

        /// <summary>
        /// Each field wraps its value in an UndoRedo built from the property name and an initial
        /// value, and the properties read and write only through .Value. The ID starts as a fresh
        /// Guid, so two new records have different IDs until one is assigned.
        /// </summary>
        private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
        /// <summary>
        /// farmID, fieldID and sourceID start at Guid.Empty, the same value Mapper falls back to
        /// for an absent, too short or unparsable column, so such a load leaves them unchanged.
        /// </summary>
        private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", Guid.Empty);
        private UndoRedo<Guid> m_fieldID = new UndoRedo<Guid>("fieldID", Guid.Empty);
        private UndoRedo<Guid> m_sourceID = new UndoRedo<Guid>("sourceID", Guid.Empty);
        /// <summary>
        /// Starts as the empty string. The setter turns null into "" and Mapper passes only text,
        /// so the stored name is never null.
        /// </summary>
        private UndoRedo<String> m_sourceName = new UndoRedo<String>("sourceName", "");
        /// <summary>
        /// 0 is the default CropYear when none is loaded.
        /// </summary>
        private UndoRedo<Int32> m_CropYear = new UndoRedo<Int32>("CropYear", 0);
        /// <summary>
        /// 0 matches the Mapper fallback for an absent SeasonCode column. Nothing in this class
        /// ties SeasonCode to the Season text, so setting one leaves the other as it was.
        /// </summary>
        private UndoRedo<Int32> m_SeasonCode = new UndoRedo<Int32>("SeasonCode", 0);
        /// <summary>
        /// "Fall" is also the Mapper fallback for an absent column and the value Validate puts back
        /// for a null or empty Season.
        /// </summary>
        private UndoRedo<String> m_Season = new UndoRedo<String>("Season", "Fall");
        /// <summary>
        /// -1 is the default AcresCode, and Mapper uses the same value when the column is absent.
        /// </summary>
        private UndoRedo<Int32> m_AcresCode = new UndoRedo<Int32>("AcresCode", -1);
        /// <summary>
        /// 65.0 is the default NI, matching the 65 in TotalAt65NI. Mapper uses 65 only when the
        /// column is absent.
        /// </summary>
        private UndoRedo<Double> m_NI = new UndoRedo<Double>("NI", 65.0);
        /// <summary>
        /// These amounts start at 0.0 and none is computed from another here. Each holds whatever
        /// was last assigned or loaded.
        /// </summary>
        private UndoRedo<Double> m_Rate = new UndoRedo<Double>("Rate", 0.0);
        private UndoRedo<Double> m_TotalAt65NI = new UndoRedo<Double>("TotalAt65NI", 0.0);
        private UndoRedo<Double> m_TotalApplied = new UndoRedo<Double>("TotalApplied", 0.0);
        private UndoRedo<Double> m_AppliedRate = new UndoRedo<Double>("AppliedRate", 0.0);
        private UndoRedo<Double> m_AppliedAcres = new UndoRedo<Double>("AppliedAcres", 0.0);
        /// <summary>
        /// The default covers the whole field, at 100 percent.
        /// </summary>
        private UndoRedo<Double> m_PercentOfField = new UndoRedo<Double>("PercentOfField", 100.0);
        /// <summary>
        /// Notes start empty and, like sourceName, stay non-null because the setter coalesces null
        /// to "".
        /// </summary>
        private UndoRedo<String> m_Notes = new UndoRedo<String>("Notes", "");
        /// <summary>
        /// A new record starts as planned (false) and active (true), the same values Mapper uses
        /// when the IsActual or IsActive column is absent.
        /// </summary>
        private UndoRedo<Boolean> m_IsActual = new UndoRedo<Boolean>("IsActual", false);
        private UndoRedo<Boolean> m_IsActive = new UndoRedo<Boolean>("IsActive", true);

        #endregion

        #region Constructors

        /// <summary>
        /// The parameterless form turns UndoVisible on.
        /// </summary>
        public LimeApps()
        {
            // CopyTo and Mapper both build their new records through this constructor, so those
            // records have UndoVisible set.
            _LimeApps(true);
        }
        /// <summary>
        /// Lets the caller choose UndoVisible at creation; all other state still comes from the
        /// field initializers.
        /// </summary>
        public LimeApps(bool type)
        {
            _LimeApps(type);
        }

        /// <summary>
        /// Shared body of both constructors. It runs after the field initializers, which have
        /// already set every UndoRedo default and the starting ID.
        /// </summary>
        private void _LimeApps(bool type)
        {
            IsDirty = false;
            // Each value setter reads UndoVisible at the time of the change, so it can also be
            // switched after construction.
            UndoVisible = type;
        }

        //Undo Visible varlable to decide between controlling the undo or not.
        public Boolean UndoVisible { get; set; }

        /// <summary>
        /// A plain flag outside the UndoRedo wrappers. Setting it calls no change notification. The
        /// value setters set it true; the constructors and Mapper clear it.
        /// </summary>
        public Boolean IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Setting the same value is a no-op, so no dirty flag and no change event.
        /// </summary>
        public Guid ID
        {
            get { return m_ID.Value; }
            set
            {
                // On a change the stored value is written first, then IsDirty, then
                // OnPropertyChanged. Anything OnPropertyChanged triggers can therefore already
                // read the new value and IsDirty as true.
                if (value != m_ID.Value)
                {
                    String oValue = value.ToString();
    		        String logMessage = this.GetType().Name + ".ID " + oValue;
                    if (UndoVisible &&
                                 !( oValue == Guid.Empty.ToString()))
                        {
                            m_ID.Value = Guid.Parse(oValue);
                            IsDirty = true;
                            OnPropertyChanged("ID");
                            return;
                        }
                        m_ID.Value = Guid.Parse(oValue);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                }
            }
        }

        public Guid farmID
        {
            get { return m_farmID.Value; }
            set
            {
                // Assigning Guid.Empty to a record whose farmID is already empty changes nothing;
                // this is what happens when Mapper finds no usable farmID.
                if (value != m_farmID.Value)
                {
                    String oValue = value.ToString();
    		        String logMessage = this.GetType().Name + ".farmID " + oValue;
                    if (UndoVisible &&
                                 !( oValue == Guid.Empty.ToString()))
                        {
                            m_farmID.Value = Guid.Parse(oValue);
                            IsDirty = true;
                            OnPropertyChanged("farmID");
                            return;
                        }
                        m_farmID.Value = Guid.Parse(oValue);
                        IsDirty = true;
                        OnPropertyChanged("farmID");
                }
            }
        }

        /// <summary>
        /// Guid.Empty is the default; AddToList updates a record of the same ID in place only when
        /// this value matches too.
        /// </summary>
        public Guid fieldID
        {
            get { return m_fieldID.Value; }
            set
            {
                // AddToList matches on this value together with ID. Changing fieldID on a listed
                // record therefore changes which incoming record will be copied into it.
                if (value != m_fieldID.Value)
                {
                    String oValue = value.ToString();
    		        String logMessage = this.GetType().Name + ".fieldID " + oValue;
                    if (UndoVisible &&
                                 !( oValue == Guid.Empty.ToString()))
                        {
                            m_fieldID.Value = Guid.Parse(oValue);
                            IsDirty = true;
                            OnPropertyChanged("fieldID");
                            return;
                        }
                        m_fieldID.Value = Guid.Parse(oValue);
                        IsDirty = true;
                        OnPropertyChanged("fieldID");
                }
            }
        }

        public Guid sourceID
        {
            get { return m_sourceID.Value; }
            set
            {
                // sourceName is stored separately and is not looked up from this ID here; setting
                // one leaves the other as it was.
                if (value != m_sourceID.Value)
                {
                    String oValue = value.ToString();
    		        String logMessage = this.GetType().Name + ".sourceID " + oValue;
                    if (UndoVisible &&
                                 !( oValue == Guid.Empty.ToString()))
                        {
                            m_sourceID.Value = Guid.Parse(oValue);
                            IsDirty = true;
                            OnPropertyChanged("sourceID");
                            return;
                        }
                        m_sourceID.Value = Guid.Parse(oValue);
                        IsDirty = true;
                        OnPropertyChanged("sourceID");
                }
            }
        }

        /// <summary>
        /// A null is stored as an empty string.
        /// </summary>
        public String sourceName
        {
            get { return m_sourceName.Value; }
            set
            {
                // The check runs before null is coalesced. Assigning null while the stored text is
                // "" passes the check because null differs from "", so "" is stored again, IsDirty
                // is set and the event is raised.
                if (value != m_sourceName.Value)
                {
                    String oValue = value ?? "";
    		        String logMessage = this.GetType().Name + ".sourceName " + oValue;
                    if (UndoVisible)
                    {
                        m_sourceName.Value = oValue;
                        IsDirty = true;
                        OnPropertyChanged("sourceName");
                        return;
                    }
                    m_sourceName.Value = oValue;
                    IsDirty = true;
                    OnPropertyChanged("sourceName");
                }
            }
        }

        /// <summary>
        /// Value types compare directly, so only a real change marks the record dirty.
        /// </summary>
        public Int32 CropYear
        {
            get { return m_CropYear.Value; }
            set
            {
                // Any int is accepted, including 0 and negative years; no range is checked here.
                if (value != m_CropYear.Value)
                {
    		        String logMessage = this.GetType().Name + ".CropYear " + value.ToString();
                    if (UndoVisible)
                    {
                        m_CropYear.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CropYear");
                        return;
                    }
                    m_CropYear.Value = value;
                    IsDirty = true;
                    OnPropertyChanged("CropYear");
                }
            }
        }

        public Int32 SeasonCode
        {
            get { return m_SeasonCode.Value; }
            set
            {
                // Any int is stored. Mapper rejects empty text for this column the same way as for
                // CropYear.
                if (value != m_SeasonCode.Value)
                {
    		        String logMessage = this.GetType().Name + ".SeasonCode " + value.ToString();
                    if (UndoVisible)
                    {
                        m_SeasonCode.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SeasonCode");
                        return;
                    }
                    m_SeasonCode.Value = value;
                    IsDirty = true;
                    OnPropertyChanged("SeasonCode");
                }
            }
        }

        public String Season
        {
            get { return m_Season.Value; }
            set
            {
                if (value != m_Season.Value)
                {
                    // Assigning null stores "", not "Fall". For example, setting null on a Fall
                    // record stores "" and raises the event, and only Validate turns it back into
                    // Fall.
                    String oValue = value ?? "";
    		        String logMessage = this.GetType().Name + ".Season " + oValue;
                    if (UndoVisible)
                    {
                        m_Season.Value = oValue;
                        IsDirty = true;
                        OnPropertyChanged("Season");
                        return;
                    }
                    m_Season.Value = oValue;
                    IsDirty = true;
                    OnPropertyChanged("Season");
                }
            }
        }

        public Int32 AcresCode
        {
            get { return m_AcresCode.Value; }
            set
            {
                // Any int is accepted, so -1, the default, stays distinguishable only by
                // convention of the callers' values; nothing here checks it.
                if (value != m_AcresCode.Value)
                {
    		        String logMessage = this.GetType().Name + ".AcresCode " + value.ToString();
                    if (UndoVisible)
                    {
                        m_AcresCode.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AcresCode");
                        return;
                    }
                    m_AcresCode.Value = value;
                    IsDirty = true;
                    OnPropertyChanged("AcresCode");
                }
            }
        }

        public Double NI
        {
            get { return m_NI.Value; }
            set
            {
                // The != test is exact, so 65.0 and 65.0000001 count as different. A NaN never
                // equals itself, so assigning NaN marks the record dirty and raises the event on
                // every set.
                if (value != m_NI.Value)
                {
    		        String logMessage = this.GetType().Name + ".NI " + value.ToString();
                    if (UndoVisible)
                    {
                        m_NI.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("NI");
                        return;
                    }
                    m_NI.Value = value;
                    IsDirty = true;
                    OnPropertyChanged("NI");
                }
            }
        }

        public Double Rate
        {
            get { return m_Rate.Value; }
            set
            {
                // Stored as assigned; this class checks no range and derives nothing from the
                // rate.
                if (value != m_Rate.Value)
                {
    		        String logMessage = this.GetType().Name + ".Rate " + value.ToString();
                    if (UndoVisible)
                    {
                        m_Rate.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Rate");
                        return;
                    }
                    m_Rate.Value = value;
                    IsDirty = true;
                    OnPropertyChanged("Rate");
                }
            }
        }

        public Double TotalAt65NI
        {
            get { return m_TotalAt65NI.Value; }
            set
            {
                // Nothing here computes this value from NI and Rate. Changing NI alone leaves
                // TotalAt65NI as it was.
                if (value != m_TotalAt65NI.Value)
                {
    		        String logMessage = this.GetType().Name + ".TotalAt65NI " + value.ToString();
                    if (UndoVisible)
                    {
                        m_TotalAt65NI.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("TotalAt65NI");
                        return;
                    }
                    m_TotalAt65NI.Value = value;
                    IsDirty = true;
                    OnPropertyChanged("TotalAt65NI");
                }
            }
        }

        public Double TotalApplied
        {
            get { return m_TotalApplied.Value; }
            set
            {
                // Like TotalAt65NI it is stored on its own; setting AppliedRate or AppliedAcres
                // does not update it.
                if (value != m_TotalApplied.Value)
                {
    		        String logMessage = this.GetType().Name + ".TotalApplied " + value.ToString();
                    if (UndoVisible)
                    {
                        m_TotalApplied.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("TotalApplied");
                        return;
                    }
                    m_TotalApplied.Value = value;
                    IsDirty = true;
                    OnPropertyChanged("TotalApplied");
                }
            }
        }

        public Double AppliedRate
        {
            get { return m_AppliedRate.Value; }
            set
            {
                // A loaded null value becomes 0, the same as an absent column.
                if (value != m_AppliedRate.Value)
                {
    		        String logMessage = this.GetType().Name + ".AppliedRate " + value.ToString();
                    if (UndoVisible)
                    {
                        m_AppliedRate.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AppliedRate");
                        return;
                    }
                    m_AppliedRate.Value = value;
                    IsDirty = true;
                    OnPropertyChanged("AppliedRate");
                }
            }
        }

        public Double AppliedAcres
        {
            get { return m_AppliedAcres.Value; }
            set
            {
                // Not tied to PercentOfField here; setting one leaves the other unchanged.
                if (value != m_AppliedAcres.Value)
                {
    		        String logMessage = this.GetType().Name + ".AppliedAcres " + value.ToString();
                    if (UndoVisible)
                    {
                        m_AppliedAcres.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AppliedAcres");
                        return;
                    }
                    m_AppliedAcres.Value = value;
                    IsDirty = true;
                    OnPropertyChanged("AppliedAcres");
                }
            }
        }

        public Double PercentOfField
        {
            get { return m_PercentOfField.Value; }
            set
            {
                // No range check, so values above 100 or below 0 are stored as given.
                if (value != m_PercentOfField.Value)
                {
    		        String logMessage = this.GetType().Name + ".PercentOfField " + value.ToString();
                    if (UndoVisible)
                    {
                        m_PercentOfField.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("PercentOfField");
                        return;
                    }
                    m_PercentOfField.Value = value;
                    IsDirty = true;
                    OnPropertyChanged("PercentOfField");
                }
            }
        }

        public String Notes
        {
            get { return m_Notes.Value; }
            set
            {
                if (value != m_Notes.Value)
                {
                    // Mapper and CopyTo pass non-null text, so this coalesce matters only for
                    // callers that assign null directly.
                    String oValue = value ?? "";
    		        String logMessage = this.GetType().Name + ".Notes " + oValue;
                    if (UndoVisible)
                    {
                        m_Notes.Value = oValue;
                        IsDirty = true;
                        OnPropertyChanged("Notes");
                        return;
                    }
                    m_Notes.Value = oValue;
                    IsDirty = true;
                    OnPropertyChanged("Notes");
                }
            }
        }

        public Boolean IsActual
        {
            get { return m_IsActual.Value; }
            set
            {
                // Equals compares this flag too, so a planned copy and an actual copy of otherwise
                // identical data are unequal.
                if (value != m_IsActual.Value)
                {
    		        String logMessage = this.GetType().Name + ".IsActual " + value.ToString();
                    if (UndoVisible)
                    {
                        m_IsActual.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IsActual");
                        return;
                    }
                    m_IsActual.Value = value;
                    IsDirty = true;
                    OnPropertyChanged("IsActual");
                }
            }
        }

        public Boolean IsActive
        {
            get { return m_IsActive.Value; }
            set
            {
                // AddToList matches by ID and fieldID regardless of this flag, so an inactive
                // record with the same keys is still updated in place or passed to Delete.
                if (value != m_IsActive.Value)
                {
    		        String logMessage = this.GetType().Name + ".IsActive " + value.ToString();
                    if (UndoVisible)
                    {
                        m_IsActive.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IsActive");
                        return;
                    }
                    m_IsActive.Value = value;
                    IsDirty = true;
                    OnPropertyChanged("IsActive");
                }
            }
        }

        /// <summary>
        /// Season is never left empty; a null or empty Season becomes "Fall", and null text fields
        /// become "".
        /// </summary>
        public void Validate()
        {
            // Each reset below goes through a property setter, so a reset that changes a value
            // marks the record dirty and raises OnPropertyChanged.
            if (sourceName == null)
            {
                sourceName = "";
            }
            if (sourceName.Length == 0)
            {
                sourceName = "";
            }
            if (Season == null)
            {
                Season = "Fall";
            }
            // Example: a freshly loaded record with Season "" gets "Fall", which differs from "",
            // so IsDirty turns true even though nothing else changed.
            if (Season.Length == 0)
            {
                Season = "Fall";
            }
            if (Notes == null)
            {
                Notes = "";
            }
        }

        /// <summary>
        /// Matches existing records that share the ID. Returns true only when nothing matched.
        /// </summary>
        public bool AddToList(LimeApps obj, bool save)
        {
            // Matching uses the obj argument, not the instance the method is called on. FindAll
            // returns a new list of every entry in DataAccess.Data.LimeAppsList whose ID equals
            // obj.ID, in list order.
            List<LimeApps> list = DataAccess.Data.LimeAppsList.FindAll(
			                          delegate(LimeApps f) { return (f.ID.Equals(obj.ID)); });
            // match counts the entries sharing obj.ID and also decides the return value.
            int match = list.Count;
            // -1 stands for no entry that matches on both ID and fieldID; the delete loop reads it
            // through Math.Max.
            int matchIndex = -1;
            if (match == 0)
            {
                // An unseen ID is appended as is, so obj itself becomes the list entry.
                DataAccess.Data.LimeAppsList.Add(obj);
            }
            else
            {
                // Only a record with both the same ID and the same fieldID is updated in place.
                matchIndex = list.FindIndex(
                             delegate(LimeApps f) { return (f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID)); });
                // When no record matches on both keys, obj is appended even though records sharing
                // only one key exist.
                if (matchIndex<0 || list[matchIndex] == null || list[matchIndex].ID.Equals(Guid.Empty))
                {
                    // Also reached when obj.ID is Guid.Empty, because every matched entry then has
                    // an empty ID as well.
                    DataAccess.Data.LimeAppsList.Add(obj);
                }
                else
                {
                    // replace with the new record
                    LimeApps obj2 = list[matchIndex];
                    // CopyTo writes obj's values into the existing entry through its setters, so
                    // only values that differ mark it dirty. obj itself is not added to the list.
                    obj2 = obj.CopyTo(obj2.ID, obj2);
                }
            }
            if (match > 0)
            {
                // Every match other than the one updated in place is deleted; when none was updated
                // in place, the first match in list order remains.
                for (int i = 0; i < match; i++)
                {
                    // With matches A then B sharing obj.ID: if B also shares fieldID, matchIndex
                    // is 1, B takes obj's values and A goes to Delete. If neither shares it,
                    // matchIndex is -1 and Math.Max gives 0, so obj is appended, A is kept and B
                    // goes to Delete.
                    if (i != Math.Max(matchIndex, 0))
                    {
                        // list holds the same objects as LimeAppsList, so each surplus match is
                        // passed by reference.
                        DataAccess.Data.Delete(list[i]);
                    }
                }
            }

            // Let's the caller save
            // This was added so that Import in DataAcces could take advantage of transactions when saving
            // Without this you get some weird foreign key issues
            if (save)
            {
                // The save call names the type, not obj, and runs only after the add, copy and
                // deletes above.
                DataAccess.Data.Save(typeof(LimeApps), false);
            }
            // true means obj's ID was new and obj was appended. false means matches existed, even
            // when obj was appended beside them.
            return (match == 0);
        }

        /// <summary>
        /// Copies every value into obj, or into a new record when obj is null. A non-empty objID
        /// then replaces the copied ID.
        /// </summary>
        public LimeApps CopyTo(Guid objID, LimeApps obj)
        {
            if (obj == null)
            {
                // The new record starts with UndoVisible on and a fresh ID that the next step
                // overwrites.
                obj = new LimeApps();
            }
            // The ID is copied first so the objID check at the end can override it. Every copy
            // goes through the target's setters, so the target becomes dirty and raises events for
            // each value that differs.
            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.fieldID = this.fieldID;
            obj.sourceID = this.sourceID;
            obj.sourceName = this.sourceName;
            obj.CropYear = this.CropYear;
            obj.SeasonCode = this.SeasonCode;
            obj.Season = this.Season;
            obj.AcresCode = this.AcresCode;
            obj.NI = this.NI;
            obj.Rate = this.Rate;
            obj.TotalAt65NI = this.TotalAt65NI;
            obj.TotalApplied = this.TotalApplied;
            obj.AppliedRate = this.AppliedRate;
            obj.AppliedAcres = this.AppliedAcres;
            obj.PercentOfField = this.PercentOfField;
            obj.Notes = this.Notes;
            obj.IsActual = this.IsActual;
            obj.IsActive = this.IsActive;
            // Example: CopyTo(Guid.Empty, null) gives a clone with the same ID, which Equals
            // reports as equal. Passing a fresh Guid gives a copy that differs only in ID.
            if (!objID.Equals(Guid.Empty))
            {
                obj.ID = objID;
            }
            // When obj was not null, this is the same object that was passed in.
            return obj;
        }

        /// <summary>
        /// Value equality across every stored field. Doubles compare exactly, so 0.1+0.2 does not
        /// equal 0.3.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The exact type check makes an instance of a derived type unequal to a LimeApps even
            // when every field matches.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            // Strings compare by ordinal value with ==, so "Fall" and "fall" differ. A NaN in any
            // double field makes a record unequal even to itself.
            return ( this.ID == ((LimeApps)obj).ID
                && this.farmID == ((LimeApps)obj).farmID
                && this.fieldID == ((LimeApps)obj).fieldID
                && this.sourceID == ((LimeApps)obj).sourceID
                && this.sourceName == ((LimeApps)obj).sourceName
                && this.CropYear == ((LimeApps)obj).CropYear
                && this.SeasonCode == ((LimeApps)obj).SeasonCode
                && this.Season == ((LimeApps)obj).Season
                && this.AcresCode == ((LimeApps)obj).AcresCode
                && this.NI == ((LimeApps)obj).NI
                && this.Rate == ((LimeApps)obj).Rate
                && this.TotalAt65NI == ((LimeApps)obj).TotalAt65NI
                && this.TotalApplied == ((LimeApps)obj).TotalApplied
                && this.AppliedRate == ((LimeApps)obj).AppliedRate
                && this.AppliedAcres == ((LimeApps)obj).AppliedAcres
                && this.PercentOfField == ((LimeApps)obj).PercentOfField
                && this.Notes == ((LimeApps)obj).Notes
                && this.IsActual == ((LimeApps)obj).IsActual
                && this.IsActive == ((LimeApps)obj).IsActive
                );
        }

        /// <summary>
        /// Hashes only the ID, which equal records always share.
        /// </summary>
        public override int GetHashCode()
        {
            // Records that differ only in non-ID fields share a hash, so hashed collections tell
            // them apart through Equals.
            return ID.GetHashCode();
        }

        #endregion

        #region Mapper

        /// <summary>
        /// Builds a LimeApps from one row. An absent column falls back to the class default, but a
        /// present value that cannot be converted throws.
        /// </summary>
        private class Mapper : MapperBase<LimeApps>
        {
            protected override LimeApps Map(IDataRecord record)
            {
                try
                {
                    // Starts from the field defaults, so an absent column either leaves a default
                    // in place or sets it to the same value.
                    LimeApps obj = new LimeApps();
                    // rv is reused as the text buffer for every column in turn; rv2 receives each
                    // parsed Guid.
                    String rv = null;
                    Guid rv2;
                    try
                    {
                        // Each column follows the same steps: read its value as text, fall back in
                        // the catch when the indexer throws for a missing name, then convert. A
                        // DBNull value does not throw here.
                        rv = record["ID"].ToString();
                    }
                    catch
                    {
                        // A missing ID column yields a fresh ID.
                        rv = Guid.NewGuid().ToString();
                    }
                    // Any text shorter than 36 characters, including DBNull's empty string,
                    // becomes Guid.Empty.
                    if (rv.Length < 36)
                    {
                        // So the 32-digit form without hyphens loads as Guid.Empty, although
                        // TryParse would accept it.
                        rv = Guid.Empty.ToString();
                    }
                    // The braced form of a Guid has 38 characters, passes the length check and
                    // parses. Text of 36 or more characters that does not parse leaves obj.ID at
                    // the Guid the constructor made.
                    if (Guid.TryParse(rv, out rv2))
                    {
                        // Guid.Empty from a null ID replaces the constructor's random ID, so
                        // several rows with null IDs load with the same ID.
                        obj.ID = rv2;
                    }

                    try
                    {
                        rv = record["farmID"].ToString();
                    }
                    catch
                    {
                        rv = Guid.Empty.ToString();
                    }
                    // The same length rule applies to farmID, fieldID and sourceID. Their fallback
                    // is Guid.Empty, which equals the default, so the setter then does nothing.
                    if (rv.Length < 36)
                    {
                        rv = Guid.Empty.ToString();
                    }
                    if (Guid.TryParse(rv, out rv2))
                    {
                        obj.farmID = rv2;
                    }

                    try
                    {
                        rv = record["fieldID"].ToString();
                    }
                    catch
                    {
                        rv = Guid.Empty.ToString();
                    }
                    if (rv.Length < 36)
                    {
                        rv = Guid.Empty.ToString();
                    }
                    if (Guid.TryParse(rv, out rv2))
                    {
                        obj.fieldID = rv2;
                    }

                    try
                    {
                        rv = record["sourceID"].ToString();
                    }
                    catch
                    {
                        rv = Guid.Empty.ToString();
                    }
                    if (rv.Length < 36)
                    {
                        rv = Guid.Empty.ToString();
                    }
                    if (Guid.TryParse(rv, out rv2))
                    {
                        obj.sourceID = rv2;
                    }

                    try
                    {
                        rv = record["sourceName"].ToString();
                    }
                    catch
                    {
                        rv = "";
                    }
                    // A DBNull sourceName loads as "", the same as an absent column.
                    obj.sourceName = rv;

                    try
                    {
                        rv = record["CropYear"].ToString();
                    }
                    catch
                    {
                        rv = "0";
                    }
                    // A present but null CropYear gives "", which Convert.ToInt32 rejects with an
                    // exception, ending the load.
                    obj.CropYear = Convert.ToInt32(rv);

                    try
                    {
                        rv = record["SeasonCode"].ToString();
                    }
                    catch
                    {
                        rv = "0";
                    }
                    // Like CropYear, a present but null SeasonCode throws; decimal text such as
                    // "1.0" throws as well.
                    obj.SeasonCode = Convert.ToInt32(rv);

                    try
                    {
                        rv = record["Season"].ToString();
                    }
                    catch
                    {
                        rv = "Fall";
                    }
                    // Mapper does not call Validate, so a null Season loads as "" and stays so
                    // until Validate turns it into "Fall".
                    obj.Season = rv;

                    try
                    {
                        rv = record["AcresCode"].ToString();
                    }
                    catch
                    {
                        rv = "-1";
                    }
                    // An absent column gives -1; a null one throws, as for the other integers.
                    obj.AcresCode = Convert.ToInt32(rv);

                    try
                    {
                        rv = record["NI"].ToString();
                    }
                    catch
                    {
                        rv = "65";
                    }
                    // An empty NI loads as 0, not 65; the 65 default applies only when the column
                    // itself is absent.
                    if (rv == "")
                    {
                        rv = "0";
                    }
                    obj.NI = Convert.ToDouble(rv);

                    try
                    {
                        rv = record["Rate"].ToString();
                    }
                    catch
                    {
                        rv = "0";
                    }
                    if (rv == "")
                    {
                        rv = "0";
                    }
                    // Rate and the amounts below load as 0 both when the column is absent and when
                    // it is null.
                    obj.Rate = Convert.ToDouble(rv);

                    try
                    {
                        rv = record["TotalAt65NI"].ToString();
                    }
                    catch
                    {
                        rv = "0";
                    }
                    if (rv == "")
                    {
                        rv = "0";
                    }
                    obj.TotalAt65NI = Convert.ToDouble(rv);

                    try
                    {
                        rv = record["TotalApplied"].ToString();
                    }
                    catch
                    {
                        rv = "0";
                    }
                    if (rv == "")
                    {
                        rv = "0";
                    }
                    obj.TotalApplied = Convert.ToDouble(rv);

                    try
                    {
                        rv = record["AppliedRate"].ToString();
                    }
                    catch
                    {
                        rv = "0";
                    }
                    if (rv == "")
                    {
                        rv = "0";
                    }
                    obj.AppliedRate = Convert.ToDouble(rv);

                    try
                    {
                        rv = record["AppliedAcres"].ToString();
                    }
                    catch
                    {
                        rv = "0";
                    }
                    if (rv == "")
                    {
                        rv = "0";
                    }
                    obj.AppliedAcres = Convert.ToDouble(rv);

                    try
                    {
                        rv = record["PercentOfField"].ToString();
                    }
                    catch
                    {
                        rv = "100";
                    }
                    // An empty PercentOfField loads as 0, while an absent column gives 100.
                    if (rv == "")
                    {
                        rv = "0";
                    }
                    obj.PercentOfField = Convert.ToDouble(rv);

                    try
                    {
                        rv = record["Notes"].ToString();
                    }
                    catch
                    {
                        rv = "";
                    }
                    // A null Notes column loads as "".
                    obj.Notes = rv;

                    try
                    {
                        rv = record["IsActual"].ToString();
                    }
                    catch
                    {
                        rv = "false";
                    }
                    // Convert.ToBoolean accepts only "True" or "False" text, ignoring case. Any
                    // other text, such as "1" or "", throws.
                    obj.IsActual = Convert.ToBoolean(rv);

                    try
                    {
                        rv = record["IsActive"].ToString();
                    }
                    catch
                    {
                        rv = "true";
                    }
                    // An absent IsActive column gives true, but a null one gives "" and throws.
                    obj.IsActive = Convert.ToBoolean(rv);

                    // Must come last, because each property set above marks the record dirty.
                    obj.IsDirty = false;
                    return obj;
                }
                catch
                {
                    throw;
                }
            } //----protected override LimeApps Map(IDataRecord record)

            /// <summary>
            /// Reads all remaining rows. One failing row aborts the whole load.
            /// </summary>
            public UndoRedoList<LimeApps> MapAll(IDataReader reader)
            {
                // Builds a new list on every call; rows read before the call are not included.
                UndoRedoList<LimeApps> list = new UndoRedoList<LimeApps>();
                // Reads from the reader's current position until Read returns false, and does not
                // close the reader.
                while (reader.Read())
                {
                    try
                    {
                        // The reader itself is passed as the IDataRecord, so Map sees the current
                        // row's columns.
                        list.Add(Map(reader));
                    }
                    catch
                    {
                        throw;
                    }
                }
                return list;
            }
        }

        #endregion

        #region Reader

        /// <summary>
        /// Supplies this type's Mapper to the shared reader base.
        /// </summary>
        public class Reader : SnapPlusReaderBase<LimeApps>
        {

            protected override MapperBase<LimeApps> GetMapper()
            {
                // A new Mapper per call, so no mapper instance is shared between reads.
                return new Mapper();
            } //----protected override MapperBase<LimeApps> GetMapper()

            public Reader()
                : base()
            {
                // Handled by super class
            } //----public Reader() : base()

            /// <summary>
            /// Runs the parameterless constructor first, so the base setup is done before
            /// ConnectionString is assigned.
            /// </summary>
            public Reader(String connectionString)
                : this()
            {
                this.ConnectionString = connectionString;
            } //----public Reader(String connectionString) : this()

        }

        #endregion

    } //----public class LimeApps : SnapPlusBase<LimeApps>

}
