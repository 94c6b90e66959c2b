/*
 * Represents one farm-plan record whose stored values sit in undo-tracked wrappers, with a dirty
 * flag and change notifications raised through the base class. Property setters store a value only
 * when it differs from the current one; each such change marks the object dirty and reports the
 * property name. AddToList merges an object into the shared DataAccess.Data.FarmPlansList by
 * primary key, using CopyTo to overwrite an existing entry in place. The nested Mapper builds
 * objects from database rows, falling back to defaults for missing or null columns, and clears the
 * dirty flag at the end. The nested Reader supplies that Mapper to the base reader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DejaVu.Collections.Generic;
using DejaVu;
using DejaDAL.Abstract;

namespace SnapPlus.DejaDAL {
/// <summary>
/// Each instance holds one record; every stored value lives in an UndoRedo wrapper named after its
/// column, and the public properties read and write through that wrapper's Value.
/// </summary>
public class FarmPlans : SnapPlusBase<FarmPlans> {

  #region // Structure Definitions
  /// <summary>
  /// Starts true, but both constructors clear it through _FarmPlans, so a newly built object
  /// reports no changes until a setter stores a different value.
  /// </summary>
  private Boolean m_isDirty = true;
  /// <summary>
  /// Each new instance gets a fresh random Guid as its key, so two default-constructed objects
  /// never share an ID; Mapper and CopyTo overwrite it when a stored key is known.
  /// </summary>
  private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
  /// <summary>
  /// farmID and preparerID stay Guid.Empty until set or loaded; Mapper also yields Guid.Empty for a
  /// missing, null or short column.
  /// </summary>
  private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID",Guid.Empty);
  private UndoRedo<Guid> m_preparerID = new UndoRedo<Guid>("preparerID",Guid.Empty);
  private UndoRedo<String> m_preparerName = new UndoRedo<String>("preparerName", "");
  /// <summary>
  /// CropYear starts at a fixed year, and Mapper falls back to the same year when the column is
  /// missing or empty, so the two defaults must be changed together.
  /// </summary>
  private UndoRedo<int> m_CropYear = new UndoRedo<int>("CropYear",  2016);
  private UndoRedo<String> m_ConcFlowNotes = new UndoRedo<String>("ConcFlowNotes", "");
  private UndoRedo<String> m_Notes = new UndoRedo<String>("Notes", "");
  private UndoRedo<String> m_NotesRtf = new UndoRedo<String>("NotesRtf", "");
  /// <summary>
  /// The int amounts default to zero, which matches the Mapper's fallback for null or missing
  /// columns.
  /// </summary>
  private UndoRedo<int> m_LiqWasteManure = new UndoRedo<int>("LiqWasteManure",  0);
  private UndoRedo<int> m_LiqWasteWastewater = new UndoRedo<int>("LiqWasteWastewater",  0);
  private UndoRedo<int> m_LiqWasteLeachate = new UndoRedo<int>("LiqWasteLeachate",  0);
  private UndoRedo<int> m_LiqWasteStorageRunoff = new UndoRedo<int>("LiqWasteStorageRunoff",  0);
  private UndoRedo<int> m_LiqWasteFeedlotRunoff = new UndoRedo<int>("LiqWasteFeedlotRunoff",  0);
  private UndoRedo<int> m_LiqWastePrecip = new UndoRedo<int>("LiqWastePrecip",  0);
  private UndoRedo<int> m_LiqWasteStackRunoff = new UndoRedo<int>("LiqWasteStackRunoff",  0);
  private UndoRedo<int> m_LiqWasteOffsite = new UndoRedo<int>("LiqWasteOffsite",  0);
  private UndoRedo<int> m_LiqWasteOther = new UndoRedo<int>("LiqWasteOther",  0);
  private UndoRedo<int> m_LiqWasteTotal = new UndoRedo<int>("LiqWasteTotal",  0);
  private UndoRedo<int> m_HaulGallonsApplied = new UndoRedo<int>("HaulGallonsApplied",  0);
  private UndoRedo<int> m_HaulAverageYearlyAUs = new UndoRedo<int>("HaulAverageYearlyAUs",  0);
  private UndoRedo<double> m_HaulGalPerAUs = new UndoRedo<double>("HaulGalPerAUs",  0);
  private UndoRedo<double> m_HaulCurrentYearAUs = new UndoRedo<double>("HaulCurrentYearAUs",  0);
  private UndoRedo<double> m_HaulTotalAnnualLiquidWaste = new UndoRedo<double>("HaulTotalAnnualLiquidWaste",  0);
  #endregion // Structure Definitions

  #region // Structure Definitions 
  /// <summary>
  /// Builds an object with UndoVisible set to true and IsDirty cleared.
  /// </summary>
  public FarmPlans() {
    _FarmPlans(true);
  }
  
  /// <summary>
  /// The flag passed in becomes UndoVisible; IsDirty is still cleared.
  /// </summary>
  public FarmPlans( Boolean type ) {
    _FarmPlans( type );   
  }

  /// <summary>
  /// Shared initialisation for both constructors; clearing IsDirty here is what overrides the true
  /// that the field initializer gives.
  /// </summary>
  private void _FarmPlans( Boolean type ) {
    IsDirty = false;
    UndoVisible = type; 
  }
  #endregion // Structure Definitions
  
  #region // Structure Properties
  /// <summary>
  /// Set by the constructors and read by every setter before it stores a value.
  /// </summary>
  public Boolean UndoVisible {get; set;} 
  /// <summary>
  /// Set to true by any setter that stores a changed value, and cleared by the constructors and by
  /// Mapper after a row is loaded; no code in this class clears it after a save.
  /// </summary>
  public Boolean IsDirty 
  { 
    get { return m_isDirty; } 
    set { m_isDirty = value; } 
  }
  /// <summary>
  /// The primary key. AddToList matches entries on it and GetHashCode is built from it alone, so
  /// changing it on an object already in a hashed collection or in the shared list changes where it
  /// is found.
  /// </summary>
  public Guid ID   //  PrimaryKey
  {
    get { return m_ID.Value; }
    set { if (value != m_ID.Value) {
        // The Guid is written out as its 36-character text and parsed back, so the stored Guid
        // equals the one passed in.
        string convert = value.ToString();
       String value_desc = GetType().Name + ".ID " + convert;
       if (UndoVisible && convert != Guid.Empty.ToString()) {
          m_ID.Value = Guid.Parse(convert);
          IsDirty = true;
          OnPropertyChanged("ID"); 
        } else { // not visible 
          m_ID.Value = Guid.Parse(convert);
          IsDirty = true;
          OnPropertyChanged("ID"); 
          }
      } 
    }
  }
  /// <summary>
  /// Follows the same pattern as ID: only a different value is stored, and each change marks the
  /// object dirty and reports "farmID". Guid.Empty is accepted like any other value.
  /// </summary>
  public Guid farmID   //  DEFAULT: NO PrimaryKey
  {
    get { return m_farmID.Value; }
    set { if (value != m_farmID.Value) {
        string convert = value.ToString();
       String value_desc = GetType().Name + ".farmID " + convert;
       if (UndoVisible && convert != Guid.Empty.ToString()) {
          m_farmID.Value = Guid.Parse(convert);
          IsDirty = true;
          OnPropertyChanged("farmID"); 
        } else { // not visible 
          m_farmID.Value = Guid.Parse(convert);
          IsDirty = true;
          OnPropertyChanged("farmID"); 
          }
      } 
    }
  }
  /// <summary>
  /// Same change-only pattern as farmID; Guid.Empty is accepted.
  /// </summary>
  public Guid preparerID   //  DEFAULT: NO PrimaryKey
  {
    get { return m_preparerID.Value; }
    set { if (value != m_preparerID.Value) {
        string convert = value.ToString();
       String value_desc = GetType().Name + ".preparerID " + convert;
       if (UndoVisible && convert != Guid.Empty.ToString()) {
          m_preparerID.Value = Guid.Parse(convert);
          IsDirty = true;
          OnPropertyChanged("preparerID"); 
        } else { // not visible 
          m_preparerID.Value = Guid.Parse(convert);
          IsDirty = true;
          OnPropertyChanged("preparerID"); 
          }
      } 
    }
  }
  /// <summary>
  /// A null value is stored as an empty string, and no string setter here ever stores null, so
  /// Validate and the Length checks that follow can rely on a non-null value.
  /// </summary>
  public String preparerName 
  { 
    get { return m_preparerName.Value; } 
    set { if (value != m_preparerName.Value) {
      String val = value ?? "";
       String value_desc = GetType().Name + ".preparerName " + val;
       if (UndoVisible) {
          m_preparerName.Value = val;
          IsDirty = true;
          OnPropertyChanged("preparerName"); 
        } else { // not visible
          m_preparerName.Value = val;
          IsDirty = true;
          OnPropertyChanged("preparerName"); 
          }
      } 
    }
  }
  /// <summary>
  /// The year is stored as given with no range check, so zero or a negative year is accepted and
  /// marks the object dirty like any other change.
  /// </summary>
  public int CropYear   //  DEFAULT: NO PrimaryKey
  {
    get { return m_CropYear.Value; }
    set { if (value != m_CropYear.Value) {
        string convert = value.ToString();
       String value_desc = GetType().Name + ".CropYear " + convert;
       if (UndoVisible && convert != Guid.Empty.ToString()) {
          m_CropYear.Value = value;
          IsDirty = true;
          OnPropertyChanged("CropYear"); 
        } else { // not visible 
          m_CropYear.Value = value;
          IsDirty = true;
          OnPropertyChanged("CropYear"); 
          }
      } 
    }
  }
  /// <summary>
  /// Same null-to-empty handling as preparerName.
  /// </summary>
  public String ConcFlowNotes 
  { 
    get { return m_ConcFlowNotes.Value; } 
    set { if (value != m_ConcFlowNotes.Value) {
      String val = value ?? "";
       String value_desc = GetType().Name + ".ConcFlowNotes " + val;
       if (UndoVisible) {
          m_ConcFlowNotes.Value = val;
          IsDirty = true;
          OnPropertyChanged("ConcFlowNotes"); 
        } else { // not visible
          m_ConcFlowNotes.Value = val;
          IsDirty = true;
          OnPropertyChanged("ConcFlowNotes"); 
          }
      } 
    }
  }
  /// <summary>
  /// Plain-text notes are held separately from NotesRtf; no code in this class keeps the two in
  /// step, so callers that edit one must update the other themselves.
  /// </summary>
  public String Notes 
  { 
    get { return m_Notes.Value; } 
    set { if (value != m_Notes.Value) {
      String val = value ?? "";
       String value_desc = GetType().Name + ".Notes " + val;
       if (UndoVisible) {
          m_Notes.Value = val;
          IsDirty = true;
          OnPropertyChanged("Notes"); 
        } else { // not visible
          m_Notes.Value = val;
          IsDirty = true;
          OnPropertyChanged("Notes"); 
          }
      } 
    }
  }
  /// <summary>
  /// Same null-to-empty handling as the other string properties; the RTF text is stored as given,
  /// with no parsing.
  /// </summary>
  public String NotesRtf 
  { 
    get { return m_NotesRtf.Value; } 
    set { if (value != m_NotesRtf.Value) {
      String val = value ?? "";
       String value_desc = GetType().Name + ".NotesRtf " + val;
       if (UndoVisible) {
          m_NotesRtf.Value = val;
          IsDirty = true;
          OnPropertyChanged("NotesRtf"); 
        } else { // not visible
          m_NotesRtf.Value = val;
          IsDirty = true;
          OnPropertyChanged("NotesRtf"); 
          }
      } 
    }
  }
  /// <summary>
  /// One of the int liquid-waste amounts; no sign or range check is made, so negative values are
  /// stored like any other change.
  /// </summary>
  public int LiqWasteManure   //  DEFAULT: NO PrimaryKey
  {
    get { return m_LiqWasteManure.Value; }
    set { if (value != m_LiqWasteManure.Value) {
        string convert = value.ToString();
       String value_desc = GetType().Name + ".LiqWasteManure " + convert;
       if (UndoVisible && convert != Guid.Empty.ToString()) {
          m_LiqWasteManure.Value = value;
          IsDirty = true;
          OnPropertyChanged("LiqWasteManure"); 
        } else { // not visible 
          m_LiqWasteManure.Value = value;
          IsDirty = true;
          OnPropertyChanged("LiqWasteManure"); 
          }
      } 
    }
  }
  public int LiqWasteWastewater   //  DEFAULT: NO PrimaryKey
  {
    get { return m_LiqWasteWastewater.Value; }
    set { if (value != m_LiqWasteWastewater.Value) {
        string convert = value.ToString();
       String value_desc = GetType().Name + ".LiqWasteWastewater " + convert;
       if (UndoVisible && convert != Guid.Empty.ToString()) {
          m_LiqWasteWastewater.Value = value;
          IsDirty = true;
          OnPropertyChanged("LiqWasteWastewater"); 
        } else { // not visible 
          m_LiqWasteWastewater.Value = value;
          IsDirty = true;
          OnPropertyChanged("LiqWasteWastewater"); 
          }
      } 
    }
  }
  /// <summary>
  /// Stored independently like the other amounts; a change reports the name "LiqWasteLeachate" to
  /// listeners.
  /// </summary>
  public int LiqWasteLeachate   //  DEFAULT: NO PrimaryKey
  {
    get { return m_LiqWasteLeachate.Value; }
    set { if (value != m_LiqWasteLeachate.Value) {
        string convert = value.ToString();
       String value_desc = GetType().Name + ".LiqWasteLeachate " + convert;
       if (UndoVisible && convert != Guid.Empty.ToString()) {
          m_LiqWasteLeachate.Value = value;
          IsDirty = true;
          OnPropertyChanged("LiqWasteLeachate"); 
        } else { // not visible 
          m_LiqWasteLeachate.Value = value;
          IsDirty = true;
          OnPropertyChanged("LiqWasteLeachate"); 
          }
      } 
    }
  }
  public int LiqWasteStorageRunoff   //  DEFAULT: NO PrimaryKey
  {
    get { return m_LiqWasteStorageRunoff.Value; }
    set { if (value != m_LiqWasteStorageRunoff.Value) {
        string convert = value.ToString();
       String value_desc = GetType().Name + ".LiqWasteStorageRunoff " + convert;
       if (UndoVisible && convert != Guid.Empty.ToString()) {
          m_LiqWasteStorageRunoff.Value = value;
          IsDirty = true;
          OnPropertyChanged("LiqWasteStorageRunoff"); 
        } else { // not visible 
          m_LiqWasteStorageRunoff.Value = value;
          IsDirty = true;
          OnPropertyChanged("LiqWasteStorageRunoff"); 
          }
      } 
    }
  }
  public int LiqWasteFeedlotRunoff   //  DEFAULT: NO PrimaryKey
  {
    get { return m_LiqWasteFeedlotRunoff.Value; }
    set { if (value != m_LiqWasteFeedlotRunoff.Value) {
        string convert = value.ToString();
       String value_desc = GetType().Name + ".LiqWasteFeedlotRunoff " + convert;
       if (UndoVisible && convert != Guid.Empty.ToString()) {
          m_LiqWasteFeedlotRunoff.Value = value;
          IsDirty = true;
          OnPropertyChanged("LiqWasteFeedlotRunoff"); 
        } else { // not visible 
          m_LiqWasteFeedlotRunoff.Value = value;
          IsDirty = true;
          OnPropertyChanged("LiqWasteFeedlotRunoff"); 
          }
      } 
    }
  }
  /// <summary>
  /// Same change-only int pattern as the other liquid-waste amounts.
  /// </summary>
  public int LiqWastePrecip   //  DEFAULT: NO PrimaryKey
  {
    get { return m_LiqWastePrecip.Value; }
    set { if (value != m_LiqWastePrecip.Value) {
        string convert = value.ToString();
       String value_desc = GetType().Name + ".LiqWastePrecip " + convert;
       if (UndoVisible && convert != Guid.Empty.ToString()) {
          m_LiqWastePrecip.Value = value;
          IsDirty = true;
          OnPropertyChanged("LiqWastePrecip"); 
        } else { // not visible 
          m_LiqWastePrecip.Value = value;
          IsDirty = true;
          OnPropertyChanged("LiqWastePrecip"); 
          }
      } 
    }
  }
  public int LiqWasteStackRunoff   //  DEFAULT: NO PrimaryKey
  {
    get { return m_LiqWasteStackRunoff.Value; }
    set { if (value != m_LiqWasteStackRunoff.Value) {
        string convert = value.ToString();
       String value_desc = GetType().Name + ".LiqWasteStackRunoff " + convert;
       if (UndoVisible && convert != Guid.Empty.ToString()) {
          m_LiqWasteStackRunoff.Value = value;
          IsDirty = true;
          OnPropertyChanged("LiqWasteStackRunoff"); 
        } else { // not visible 
          m_LiqWasteStackRunoff.Value = value;
          IsDirty = true;
          OnPropertyChanged("LiqWasteStackRunoff"); 
          }
      } 
    }
  }
  public int LiqWasteOffsite   //  DEFAULT: NO PrimaryKey
  {
    get { return m_LiqWasteOffsite.Value; }
    set { if (value != m_LiqWasteOffsite.Value) {
        string convert = value.ToString();
       String value_desc = GetType().Name + ".LiqWasteOffsite " + convert;
       if (UndoVisible && convert != Guid.Empty.ToString()) {
          m_LiqWasteOffsite.Value = value;
          IsDirty = true;
          OnPropertyChanged("LiqWasteOffsite"); 
        } else { // not visible 
          m_LiqWasteOffsite.Value = value;
          IsDirty = true;
          OnPropertyChanged("LiqWasteOffsite"); 
          }
      } 
    }
  }
  public int LiqWasteOther   //  DEFAULT: NO PrimaryKey
  {
    get { return m_LiqWasteOther.Value; }
    set { if (value != m_LiqWasteOther.Value) {
        string convert = value.ToString();
       String value_desc = GetType().Name + ".LiqWasteOther " + convert;
       if (UndoVisible && convert != Guid.Empty.ToString()) {
          m_LiqWasteOther.Value = value;
          IsDirty = true;
          OnPropertyChanged("LiqWasteOther"); 
        } else { // not visible 
          m_LiqWasteOther.Value = value;
          IsDirty = true;
          OnPropertyChanged("LiqWasteOther"); 
          }
      } 
    }
  }
  /// <summary>
  /// Stored as its own value: nothing in this class adds the other liquid-waste fields into it, so
  /// whoever changes a component must also update the total.
  /// </summary>
  public int LiqWasteTotal   //  DEFAULT: NO PrimaryKey
  {
    get { return m_LiqWasteTotal.Value; }
    set { if (value != m_LiqWasteTotal.Value) {
        string convert = value.ToString();
       String value_desc = GetType().Name + ".LiqWasteTotal " + convert;
       if (UndoVisible && convert != Guid.Empty.ToString()) {
          m_LiqWasteTotal.Value = value;
          IsDirty = true;
          OnPropertyChanged("LiqWasteTotal"); 
        } else { // not visible 
          m_LiqWasteTotal.Value = value;
          IsDirty = true;
          OnPropertyChanged("LiqWasteTotal"); 
          }
      } 
    }
  }
  /// <summary>
  /// An int value; Mapper parses it with Convert.ToInt32, so a stored value with a fractional part
  /// throws while loading.
  /// </summary>
  public int HaulGallonsApplied   //  DEFAULT: NO PrimaryKey
  {
    get { return m_HaulGallonsApplied.Value; }
    set { if (value != m_HaulGallonsApplied.Value) {
        string convert = value.ToString();
       String value_desc = GetType().Name + ".HaulGallonsApplied " + convert;
       if (UndoVisible && convert != Guid.Empty.ToString()) {
          m_HaulGallonsApplied.Value = value;
          IsDirty = true;
          OnPropertyChanged("HaulGallonsApplied"); 
        } else { // not visible 
          m_HaulGallonsApplied.Value = value;
          IsDirty = true;
          OnPropertyChanged("HaulGallonsApplied"); 
          }
      } 
    }
  }
  /// <summary>
  /// An int here even though HaulCurrentYearAUs is a double; a stored value such as 12.5 fails
  /// Convert.ToInt32 in Mapper and aborts loading that row.
  /// </summary>
  public int HaulAverageYearlyAUs   //  DEFAULT: NO PrimaryKey
  {
    get { return m_HaulAverageYearlyAUs.Value; }
    set { if (value != m_HaulAverageYearlyAUs.Value) {
        string convert = value.ToString();
       String value_desc = GetType().Name + ".HaulAverageYearlyAUs " + convert;
       if (UndoVisible && convert != Guid.Empty.ToString()) {
          m_HaulAverageYearlyAUs.Value = value;
          IsDirty = true;
          OnPropertyChanged("HaulAverageYearlyAUs"); 
        } else { // not visible 
          m_HaulAverageYearlyAUs.Value = value;
          IsDirty = true;
          OnPropertyChanged("HaulAverageYearlyAUs"); 
          }
      } 
    }
  }
  /// <summary>
  /// Doubles are compared exactly, so a difference even in the last bit counts as a change, marks
  /// the object dirty and raises the notification.
  /// </summary>
  public double HaulGalPerAUs   //  DEFAULT: NO PrimaryKey
  {
    get { return m_HaulGalPerAUs.Value; }
    set { if (value != m_HaulGalPerAUs.Value) {
        string convert = value.ToString();
       String value_desc = GetType().Name + ".HaulGalPerAUs " + convert;
       if (UndoVisible && convert != Guid.Empty.ToString()) {
          m_HaulGalPerAUs.Value = value;
          IsDirty = true;
          OnPropertyChanged("HaulGalPerAUs"); 
        } else { // not visible 
          m_HaulGalPerAUs.Value = value;
          IsDirty = true;
          OnPropertyChanged("HaulGalPerAUs"); 
          }
      } 
    }
  }
  /// <summary>
  /// Same exact-compare double pattern as HaulGalPerAUs.
  /// </summary>
  public double HaulCurrentYearAUs   //  DEFAULT: NO PrimaryKey
  {
    get { return m_HaulCurrentYearAUs.Value; }
    set { if (value != m_HaulCurrentYearAUs.Value) {
        string convert = value.ToString();
       String value_desc = GetType().Name + ".HaulCurrentYearAUs " + convert;
       if (UndoVisible && convert != Guid.Empty.ToString()) {
          m_HaulCurrentYearAUs.Value = value;
          IsDirty = true;
          OnPropertyChanged("HaulCurrentYearAUs"); 
        } else { // not visible 
          m_HaulCurrentYearAUs.Value = value;
          IsDirty = true;
          OnPropertyChanged("HaulCurrentYearAUs"); 
          }
      } 
    }
  }
  /// <summary>
  /// Stored as given; no code in this class derives it from the gallons or animal-unit fields.
  /// </summary>
  public double HaulTotalAnnualLiquidWaste   //  DEFAULT: NO PrimaryKey
  {
    get { return m_HaulTotalAnnualLiquidWaste.Value; }
    set { if (value != m_HaulTotalAnnualLiquidWaste.Value) {
        string convert = value.ToString();
       String value_desc = GetType().Name + ".HaulTotalAnnualLiquidWaste " + convert;
       if (UndoVisible && convert != Guid.Empty.ToString()) {
          m_HaulTotalAnnualLiquidWaste.Value = value;
          IsDirty = true;
          OnPropertyChanged("HaulTotalAnnualLiquidWaste"); 
        } else { // not visible 
          m_HaulTotalAnnualLiquidWaste.Value = value;
          IsDirty = true;
          OnPropertyChanged("HaulTotalAnnualLiquidWaste"); 
          }
      } 
    }
  }
  #endregion // Structure Properties

  #region // Structure Methods 
  /// <summary>
  /// Normalises the four string properties by assigning an empty string through their setters.
  /// </summary>
  public void Validate() {
      // A null value would pass through the setter, which stores an empty string in its place.
      if (preparerName == null ) preparerName = ""; 
        // For a value that is already empty, the setter sees no change, so nothing is stored,
        // dirtied or reported.
        if (preparerName.Length == 0 ) preparerName = ""; 
      if (ConcFlowNotes == null ) ConcFlowNotes = ""; 
        if (ConcFlowNotes.Length == 0 ) ConcFlowNotes = ""; 
      if (Notes == null ) Notes = ""; 
        if (Notes.Length == 0 ) Notes = ""; 
      if (NotesRtf == null ) NotesRtf = ""; 
        if (NotesRtf.Length == 0 ) NotesRtf = ""; 
    } 

  // Specify AddToList updates the item existing with the same primary key, or adds a new one
  public Boolean AddToList( FarmPlans obj, Boolean save) {
    // Collects every entry in the shared list whose ID matches obj.ID. For example, if three
    // entries share that ID, cnt is 3: the first is updated in place and the other two are
    // deleted.
    List<FarmPlans> c = DataAccess.Data.FarmPlansList.FindAll(delegate(FarmPlans f) { return f.ID.Equals(obj.ID); });
    int cnt = c.Count;
    // With no match, the object itself, not a copy, is added, so later edits to obj show up in the
    // list.
    if (cnt == 0)  DataAccess.Data.FarmPlansList.Add(obj); 
    else { FarmPlans aUndo = c[0]; aUndo = obj.CopyTo(aUndo.ID, aUndo); } 
    // With at least one match, every duplicate after the first is deleted and the type is saved,
    // whatever the save flag says.
    if (cnt > 0) {
      for (int k = 1; k < cnt;k++) {
        // Starting k at 1 keeps c[0], which has just received obj's values through CopyTo.
        DataAccess.Data.Delete(c[k]);
        }
      DataAccess.Data.Save(typeof(FarmPlans), false);
      }
    // When save is true and a match existed, the type is saved a second time after the save above.
    if (save) DataAccess.Data.Save(typeof(FarmPlans), false);
    // Returns true only when obj was newly added; an update of an existing entry returns false.
    return (cnt == 0);
  }

  /// <summary>
  /// Copies every stored value from this object onto obj and returns obj; when objID is not
  /// Guid.Empty it replaces the copied ID.
  /// </summary>
  public FarmPlans CopyTo(Guid objID, FarmPlans obj) {
    // With no target, a new object is built whose random ID is overwritten on the next line;
    // UndoVisible is true and IsDirty starts false.
    if (obj == null) obj = new FarmPlans();
    // Each assignment goes through the target's setter, so only differing values are stored, and
    // each one marks the target dirty and raises its own change notification.
    obj.ID = ID;
    obj.farmID = farmID;
    obj.preparerID = preparerID;
    obj.preparerName = preparerName;
    obj.CropYear = CropYear;
    obj.ConcFlowNotes = ConcFlowNotes;
    obj.Notes = Notes;
    obj.NotesRtf = NotesRtf;
    obj.LiqWasteManure = LiqWasteManure;
    obj.LiqWasteWastewater = LiqWasteWastewater;
    obj.LiqWasteLeachate = LiqWasteLeachate;
    obj.LiqWasteStorageRunoff = LiqWasteStorageRunoff;
    obj.LiqWasteFeedlotRunoff = LiqWasteFeedlotRunoff;
    obj.LiqWastePrecip = LiqWastePrecip;
    obj.LiqWasteStackRunoff = LiqWasteStackRunoff;
    obj.LiqWasteOffsite = LiqWasteOffsite;
    obj.LiqWasteOther = LiqWasteOther;
    obj.LiqWasteTotal = LiqWasteTotal;
    obj.HaulGallonsApplied = HaulGallonsApplied;
    obj.HaulAverageYearlyAUs = HaulAverageYearlyAUs;
    obj.HaulGalPerAUs = HaulGalPerAUs;
    obj.HaulCurrentYearAUs = HaulCurrentYearAUs;
    obj.HaulTotalAnnualLiquidWaste = HaulTotalAnnualLiquidWaste;
     //  If a new one is specified, replace it
    if (!objID.Equals(Guid.Empty)) obj.ID = objID;
    // The same reference that was passed in, or the new object when null was passed.
    return obj;
  }

  /// <summary>
  /// Two objects are equal only when every stored value matches, including the ID; string fields
  /// compare by content and doubles compare exactly.
  /// </summary>
  public override Boolean Equals(Object obj) { 
    // The runtime types must match exactly, so an instance of a derived type never equals a plain
    // FarmPlans.
    if (obj == null || GetType() != obj.GetType()) return false; 
    return (
      this.ID == ((FarmPlans)obj).ID &&   //  PrimaryKey
      this.farmID == ((FarmPlans)obj).farmID &&
      this.preparerID == ((FarmPlans)obj).preparerID &&
      this.preparerName == ((FarmPlans)obj).preparerName &&
      this.CropYear == ((FarmPlans)obj).CropYear &&
      this.ConcFlowNotes == ((FarmPlans)obj).ConcFlowNotes &&
      this.Notes == ((FarmPlans)obj).Notes &&
      this.NotesRtf == ((FarmPlans)obj).NotesRtf &&
      this.LiqWasteManure == ((FarmPlans)obj).LiqWasteManure &&
      this.LiqWasteWastewater == ((FarmPlans)obj).LiqWasteWastewater &&
      this.LiqWasteLeachate == ((FarmPlans)obj).LiqWasteLeachate &&
      this.LiqWasteStorageRunoff == ((FarmPlans)obj).LiqWasteStorageRunoff &&
      this.LiqWasteFeedlotRunoff == ((FarmPlans)obj).LiqWasteFeedlotRunoff &&
      this.LiqWastePrecip == ((FarmPlans)obj).LiqWastePrecip &&
      this.LiqWasteStackRunoff == ((FarmPlans)obj).LiqWasteStackRunoff &&
      this.LiqWasteOffsite == ((FarmPlans)obj).LiqWasteOffsite &&
      this.LiqWasteOther == ((FarmPlans)obj).LiqWasteOther &&
      this.LiqWasteTotal == ((FarmPlans)obj).LiqWasteTotal &&
      this.HaulGallonsApplied == ((FarmPlans)obj).HaulGallonsApplied &&
      this.HaulAverageYearlyAUs == ((FarmPlans)obj).HaulAverageYearlyAUs &&
      this.HaulGalPerAUs == ((FarmPlans)obj).HaulGalPerAUs &&
      this.HaulCurrentYearAUs == ((FarmPlans)obj).HaulCurrentYearAUs &&
      this.HaulTotalAnnualLiquidWaste == ((FarmPlans)obj).HaulTotalAnnualLiquidWaste
    ); 
  }
  
  /// <summary>
  /// Uses only the ID, which stays consistent with Equals because equal objects always have equal
  /// IDs.
  /// </summary>
  public override int GetHashCode() { 
    return  ID.GetHashCode(); 
  }
  #endregion // Structure Methods 

  #region // Structure Mapper 
  /// <summary>
  /// Turns a data record into a FarmPlans, reading each column by name so that column order does
  /// not matter.
  /// </summary>
  private class Mapper : MapperBase<FarmPlans> {
    protected override FarmPlans Map(IDataRecord record) {
      try { 
        // The new object starts with a random ID, UndoVisible true and default values; the
        // assignments below go through the setters and mark it dirty until the reset at the end.
        FarmPlans result = new FarmPlans();
        String column = null;
        
        Guid aID;
        // A missing ID column falls into the catch and gets a fresh random Guid. A null value
        // reaches the next line as an empty string, because DBNull's text is empty.
        try { column = record["ID"].ToString(); } catch { Guid bID = Guid.NewGuid(); column = bID.ToString(); }
        // Any text shorter than a 36-character Guid becomes Guid.Empty. So a null key loads as
        // Guid.Empty, while a missing column keeps the new random Guid.
        if (column.Length < 36) { Guid bID = Guid.Empty; column = bID.ToString(); }
        // If text of 36 or more characters does not parse, the ID from the constructor's random
        // Guid is kept.
        if (Guid.TryParse(column, out aID)) result.ID = aID;   //  PrimaryKey

        // Unlike ID, a missing farmID column gives Guid.Empty rather than a new Guid.
        try { column = record["farmID"].ToString(); } catch { Guid bID = Guid.Empty; column = bID.ToString(); }
        if (column.Length < 36) { Guid bID = Guid.Empty; column = bID.ToString(); }
        if (Guid.TryParse(column, out aID)) result.farmID = aID;

        // Same Guid.Empty fallback as farmID, for the preparerID column.
        try { column = record["preparerID"].ToString(); } catch { Guid bID = Guid.Empty; column = bID.ToString(); }
        if (column.Length < 36) { Guid bID = Guid.Empty; column = bID.ToString(); }
        if (Guid.TryParse(column, out aID)) result.preparerID = aID;

        // A missing column gives an empty string; a null value also arrives as empty text.
        try { column = record["preparerName"].ToString(); } catch { column = ""; }
        result.preparerName = column;   //String is OK as a class type 

        // A missing column falls back to the field's initial year. An empty string from DBNull is
        // given the same default here, and the int columns below default a null to zero.
        try { column = record["CropYear"].ToString(); } catch { column = "2016"; }
          if (column == "") column = "2016";
        // Text that is not a whole number makes Convert.ToInt32 throw; Map rethrows, which ends
        // the whole MapAll call.
        result.CropYear = Convert.ToInt32(column);

        try { column = record["ConcFlowNotes"].ToString(); } catch { column = ""; }
        result.ConcFlowNotes = column;   //String is OK as a class type 

        try { column = record["Notes"].ToString(); } catch { column = ""; }
        result.Notes = column;   //String is OK as a class type 

        try { column = record["NotesRtf"].ToString(); } catch { column = ""; }
        result.NotesRtf = column;   //String is OK as a class type 

        // Both a missing column and a null value become "0", so the amount loads as zero.
        try { column = record["LiqWasteManure"].ToString(); } catch { column = "0"; }
          if (column == "") column = "0";
        result.LiqWasteManure = Convert.ToInt32(column);

        try { column = record["LiqWasteWastewater"].ToString(); } catch { column = "0"; }
          if (column == "") column = "0";
        result.LiqWasteWastewater = Convert.ToInt32(column);

        try { column = record["LiqWasteLeachate"].ToString(); } catch { column = "0"; }
          if (column == "") column = "0";
        result.LiqWasteLeachate = Convert.ToInt32(column);

        try { column = record["LiqWasteStorageRunoff"].ToString(); } catch { column = "0"; }
          if (column == "") column = "0";
        result.LiqWasteStorageRunoff = Convert.ToInt32(column);

        try { column = record["LiqWasteFeedlotRunoff"].ToString(); } catch { column = "0"; }
          if (column == "") column = "0";
        result.LiqWasteFeedlotRunoff = Convert.ToInt32(column);

        try { column = record["LiqWastePrecip"].ToString(); } catch { column = "0"; }
          if (column == "") column = "0";
        result.LiqWastePrecip = Convert.ToInt32(column);

        try { column = record["LiqWasteStackRunoff"].ToString(); } catch { column = "0"; }
          if (column == "") column = "0";
        result.LiqWasteStackRunoff = Convert.ToInt32(column);

        try { column = record["LiqWasteOffsite"].ToString(); } catch { column = "0"; }
          if (column == "") column = "0";
        result.LiqWasteOffsite = Convert.ToInt32(column);

        try { column = record["LiqWasteOther"].ToString(); } catch { column = "0"; }
          if (column == "") column = "0";
        result.LiqWasteOther = Convert.ToInt32(column);

        try { column = record["LiqWasteTotal"].ToString(); } catch { column = "0"; }
          if (column == "") column = "0";
        // The total is read from its own column like the other amounts and is not recomputed from
        // them.
        result.LiqWasteTotal = Convert.ToInt32(column);

        try { column = record["HaulGallonsApplied"].ToString(); } catch { column = "0"; }
          if (column == "") column = "0";
        result.HaulGallonsApplied = Convert.ToInt32(column);

        try { column = record["HaulAverageYearlyAUs"].ToString(); } catch { column = "0"; }
          if (column == "") column = "0";
        result.HaulAverageYearlyAUs = Convert.ToInt32(column);

        try { column = record["HaulGalPerAUs"].ToString(); } catch { column = "0"; }
          if (column == "") column = "0";
        result.HaulGalPerAUs = Convert.ToDouble(column);

        try { column = record["HaulCurrentYearAUs"].ToString(); } catch { column = "0"; }
          if (column == "") column = "0";
        result.HaulCurrentYearAUs = Convert.ToDouble(column);

        try { column = record["HaulTotalAnnualLiquidWaste"].ToString(); } catch { column = "0"; }
          if (column == "") column = "0";
        result.HaulTotalAnnualLiquidWaste = Convert.ToDouble(column);

        // Clears the dirty flag that the setter calls above have set, so a freshly loaded row
        // reads as unchanged.
        result.IsDirty = false;
        return result;
      } catch { throw; }
    }
		
    /// <summary>
    /// Reads every remaining row of the reader into a new list, in reader order.
    /// </summary>
    public UndoRedoList<FarmPlans> MapAll(IDataReader reader) {
      UndoRedoList<FarmPlans> result = new UndoRedoList<FarmPlans>();
      // The reader moves forward only; each row is passed to Map as an IDataRecord, and the reader
      // is not closed here.
      while(reader.Read()) { 
        // One row that fails to map throws out of the loop, and the rows mapped before it are lost
        // with the list.
        try { result.Add(Map(reader)); } catch { throw; } 
      }
      return result;
    }
  }  
  #endregion // Structure Mapper 

  #region // Structure Reader 
  /// <summary>
  /// Ties the base reader to this file's Mapper; connection and query handling belong to the base
  /// class.
  /// </summary>
  public class Reader : SnapPlusReaderBase<FarmPlans> {
    /// <summary>
    /// A new Mapper is created on each call.
    /// </summary>
    protected override MapperBase<FarmPlans> GetMapper() {
      return new Mapper();
    }
    public Reader() : base() { }
    /// <summary>
    /// Stores the given connection string for the base reader to use; the parameterless constructor
    /// relies on the base class instead.
    /// </summary>
    public Reader(string connectionString) {
      ConnectionString = connectionString;
    }
  }  
  #endregion // Structure Reader 
 

}
}
