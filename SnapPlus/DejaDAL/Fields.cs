/*
 * Holds one field record as a set of undo/redo-wrapped values and moves it between database rows,
 * the shared in-memory list and other instances. Every data property setter writes only when the
 * incoming value differs from the stored one. On a write it sets IsDirty and calls
 * OnPropertyChanged with the property's name. The nested Mapper builds one object per data row,
 * falling back to per-column defaults when a column is missing, and clears IsDirty last. AddToList
 * merges an object into DataAccess.Data.FieldsList by ID using CopyTo. Equals compares every data
 * property, while GetHashCode uses ID alone.
 */
using System;
using System.Data;
using System.Data.Common;

namespace SnapPlus.DejaDAL
{
  /// <summary>
  /// OnPropertyChanged, which every setter calls, comes from SnapPlusBase&lt;Fields&gt;, as does
  /// the base constructor the parameterless constructor chains to.
  /// </summary>
  public class Fields : SnapPlusBase<Fields>
  {
    /// <summary>
    /// Starts true, but both constructors reset it to false through _Fields, so a new object reads
    /// as clean until a setter records a real change.
    /// </summary>
    private bool m_isDirty = true;
    /// <summary>
    /// Each instance gets its own Guid.NewGuid value, so two new objects never share an ID unless
    /// one is assigned. Each wrapper's name string matches its property name.
    /// </summary>
    private DejaVu.UndoRedo<Guid> m_ID = new DejaVu.UndoRedo<Guid>("ID", (Guid.NewGuid()));
    /// <summary>
    /// new Guid() is Guid.Empty, so a new object belongs to no farm until farmID is set.
    /// </summary>
    private DejaVu.UndoRedo<Guid> m_farmID = new DejaVu.UndoRedo<Guid>("farmID", (new Guid()));
    /// <summary>
    /// "missing" is the same placeholder that Validate and Mapper.Map fall back to when a name is
    /// absent.
    /// </summary>
    private DejaVu.UndoRedo<string> m_Name = new DejaVu.UndoRedo<string>("Name", ("missing"));
    private DejaVu.UndoRedo<Int32> m_DisplayIndex = new DejaVu.UndoRedo<Int32>("DisplayIndex", (0));
    private DejaVu.UndoRedo<string> m_AlphaNumericName = new DejaVu.UndoRedo<string>("AlphaNumericName", (""));
    private DejaVu.UndoRedo<string> m_subFarmName = new DejaVu.UndoRedo<string>("subFarmName", (""));
    private DejaVu.UndoRedo<string> m_Label = new DejaVu.UndoRedo<string>("Label", (""));
    private DejaVu.UndoRedo<bool> m_IsActive = new DejaVu.UndoRedo<bool>("IsActive", (true));
    private DejaVu.UndoRedo<bool> m_IsLocked = new DejaVu.UndoRedo<bool>("IsLocked", (false));
    private DejaVu.UndoRedo<bool> m_IsNutBalModelReady = new DejaVu.UndoRedo<bool>("IsNutBalModelReady", (false));
    private DejaVu.UndoRedo<bool> m_IsPIndexModelReady = new DejaVu.UndoRedo<bool>("IsPIndexModelReady", (false));
    private DejaVu.UndoRedo<bool> m_IsWinterApprovedDNR = new DejaVu.UndoRedo<bool>("IsWinterApprovedDNR", (false));
    private DejaVu.UndoRedo<bool> m_IsDefaultSlope = new DejaVu.UndoRedo<bool>("IsDefaultSlope", (true));
    private DejaVu.UndoRedo<bool> m_IsDefaultSlopeLength = new DejaVu.UndoRedo<bool>("IsDefaultSlopeLength", (true));
    private DejaVu.UndoRedo<Int32> m_ArtificalDrainage = new DejaVu.UndoRedo<Int32>("ArtificalDrainage", (0));
    private DejaVu.UndoRedo<string> m_FsaTract = new DejaVu.UndoRedo<string>("FsaTract", (""));
    private DejaVu.UndoRedo<string> m_FsaField = new DejaVu.UndoRedo<string>("FsaField", (""));
    private DejaVu.UndoRedo<string> m_County = new DejaVu.UndoRedo<string>("County", (""));
    private DejaVu.UndoRedo<string> m_StateAbbr = new DejaVu.UndoRedo<string>("StateAbbr", (""));
    /// <summary>
    /// Acres, Slope and SlopeLength start at 1. Mapper.Map uses 1 when the column is missing, but 0
    /// when the column holds an empty value.
    /// </summary>
    private DejaVu.UndoRedo<Double> m_Acres = new DejaVu.UndoRedo<Double>("Acres", (1));
    private DejaVu.UndoRedo<Double> m_Slope = new DejaVu.UndoRedo<Double>("Slope", (1));
    private DejaVu.UndoRedo<Double> m_SlopeLength = new DejaVu.UndoRedo<Double>("SlopeLength", (1));
    private DejaVu.UndoRedo<string> m_SlopeToWater = new DejaVu.UndoRedo<string>("SlopeToWater", (""));
    private DejaVu.UndoRedo<string> m_SlopeLengthToWater = new DejaVu.UndoRedo<string>("SlopeLengthToWater", (""));
    private DejaVu.UndoRedo<string> m_SoilSymbol = new DejaVu.UndoRedo<string>("SoilSymbol", (""));
    private DejaVu.UndoRedo<string> m_SoilSeries = new DejaVu.UndoRedo<string>("SoilSeries", (""));
    private DejaVu.UndoRedo<string> m_SoilSymbolAg = new DejaVu.UndoRedo<string>("SoilSymbolAg", (""));
    private DejaVu.UndoRedo<string> m_SoilSeriesAg = new DejaVu.UndoRedo<string>("SoilSeriesAg", (""));
    private DejaVu.UndoRedo<string> m_RestrictionFeatures = new DejaVu.UndoRedo<string>("RestrictionFeatures", (""));
    private DejaVu.UndoRedo<string> m_Notes = new DejaVu.UndoRedo<string>("Notes", (""));
    private DejaVu.UndoRedo<string> m_NotesRtf = new DejaVu.UndoRedo<string>("NotesRtf", (""));
    private DejaVu.UndoRedo<Double> m_DistToHomeBase = new DejaVu.UndoRedo<Double>("DistToHomeBase", (0));
    /// <summary>
    /// These two defaults are repeated as the missing-column fallbacks in Mapper.Map. An empty
    /// column value maps both of them to 0 instead.
    /// </summary>
    private DejaVu.UndoRedo<Double> m_SlopeToWaterPercent = new DejaVu.UndoRedo<Double>("SlopeToWaterPercent", (-999999));
    private DejaVu.UndoRedo<Double> m_DistToWaterFeet = new DejaVu.UndoRedo<Double>("DistToWaterFeet", (999999));
    private DejaVu.UndoRedo<string> m_SoilHydroCode = new DejaVu.UndoRedo<string>("SoilHydroCode", (""));
    
    /// <summary>
    /// Makes the object with UndoVisible true.
    /// </summary>
    public Fields()
      : base()
    {
      _Fields(true);
    }

    /// <summary>
    /// Runs the implicit parameterless base constructor first, then stores the argument as
    /// UndoVisible.
    /// </summary>
    public Fields(bool type)
    {
      _Fields(type);
    }

    /// <summary>
    /// Shared by both constructors. It resets the field initialiser's IsDirty = true, so
    /// construction alone never leaves the object dirty.
    /// </summary>
    private void _Fields(bool type)
    {
      IsDirty = false;
      UndoVisible = type;
    }

    /// <summary>
    /// Fixed at construction. The parameterless constructor always passes true, and the other
    /// constructor passes its argument.
    /// </summary>
    public bool UndoVisible { get; set; }

    /// <summary>
    /// Every property setter sets this on a real change. _Fields and Mapper.Map are the places in
    /// this class that set it back to false.
    /// </summary>
    public bool IsDirty
    {
      get { return m_isDirty; }
      set { m_isDirty = value; }
    }

    /// <summary>
    /// The setter compares before writing, so assigning the current ID neither dirties the object
    /// nor raises a notification. The Guid round-trips through ToString and Guid.Parse and comes
    /// back unchanged. Guid.Empty is accepted and stored.
    /// </summary>
    public Guid ID
    {
      get { return m_ID.Value; }
      set
      {          
        if (value != m_ID.Value)
        {
          string v = value.ToString();
          string tmp = string.Concat(GetType().Name, ".ID ", v);
          if ((UndoVisible) && (v != Guid.Empty.ToString()))
          {
            m_ID.Value = Guid.Parse(v);
            IsDirty = true;
            OnPropertyChanged("ID");
          }
          else
          {
            m_ID.Value = Guid.Parse(v);
            IsDirty = true;
            OnPropertyChanged("ID");
          }
        }
      }
    }

    /// <summary>
    /// Follows the same write-on-change rule as ID. CopyTo and Mapper.Map both assign it, and
    /// Guid.Empty is a valid stored value.
    /// </summary>
    public Guid farmID
  {
  get { return m_farmID.Value; }
  set
  {
    if (value != m_farmID.Value)
    {
      string v = value.ToString();
      string tmp = string.Concat(GetType().Name, ".farmID ", v);
      if ((UndoVisible) && (v != Guid.Empty.ToString()))
      {
        m_farmID.Value = Guid.Parse(v);
        IsDirty = true;
        OnPropertyChanged("farmID");
      }
      else
      {
        m_farmID.Value = Guid.Parse(v);
        IsDirty = true;
        OnPropertyChanged("farmID");
      }
    }
  }
}

    /// <summary>
    /// A null value is stored as "". The comparison is made before that conversion. With "" already
    /// stored, assigning null still counts as a change: it stores "" again, sets IsDirty and raises
    /// the notification.
    /// </summary>
    public string Name
    {
      get { return m_Name.Value; }
      set
      {
        if (value != m_Name.Value)
        {
          string v = value ?? "";
          string tmp = string.Concat(GetType().Name, ".Name ", v);
          if (UndoVisible)
          {
            m_Name.Value = v;
            IsDirty = true;
            OnPropertyChanged("Name");
          }
          else
          {
            m_Name.Value = v;
            IsDirty = true;
            OnPropertyChanged("Name");
          }
        }
      }
    }

    /// <summary>
    /// Plain integer compare. Any different value, including a negative one, is stored, with no
    /// range check.
    /// </summary>
    public Int32 DisplayIndex
    {
      get { return m_DisplayIndex.Value; }
      set
      {
        if (value != m_DisplayIndex.Value)
        {
          string tmp = string.Concat(GetType().Name, ".DisplayIndex ", value.ToString());
          if (UndoVisible)
          {
            m_DisplayIndex.Value = value;
            IsDirty = true;
            OnPropertyChanged("DisplayIndex");
          }
          else
          {
            m_DisplayIndex.Value = value;
            IsDirty = true;
            OnPropertyChanged("DisplayIndex");
          }
        }
      }
    }

    /// <summary>
    /// Same null-to-"" rule as Name, so the getter returns "" rather than null for anything written
    /// through this setter.
    /// </summary>
    public string AlphaNumericName
    {
      get { return m_AlphaNumericName.Value; }
      set
      {
        if (value != m_AlphaNumericName.Value)
        {
          string v = value ?? "";
          string tmp = string.Concat(GetType().Name, ".AlphaNumericName ", v);
          if (UndoVisible)
          {
            m_AlphaNumericName.Value = v;
            IsDirty = true;
            OnPropertyChanged("AlphaNumericName");
          }
          else
          {
            m_AlphaNumericName.Value = v;
            IsDirty = true;
            OnPropertyChanged("AlphaNumericName");
          }
        }
      }
    }

    /// <summary>
    /// Null becomes "" on write. A differing value marks the object dirty and notifies under the
    /// name "subFarmName".
    /// </summary>
    public string subFarmName
    {
      get { return m_subFarmName.Value; }
      set
      {
        if (value != m_subFarmName.Value)
        {
          string v = value ?? "";
          string tmp = string.Concat(GetType().Name, ".subFarmName ", v);
          if (UndoVisible)
          {
            m_subFarmName.Value = v;
            IsDirty = true;
            OnPropertyChanged("subFarmName");
          }
          else
          {
            m_subFarmName.Value = v;
            IsDirty = true;
            OnPropertyChanged("subFarmName");
          }
        }
      }
    }

    public string Label
    {
      get { return m_Label.Value; }
      set
      {
        if (value != m_Label.Value)
        {
          string v = value ?? "";
          string tmp = string.Concat(GetType().Name, ".Label ", v);
          if (UndoVisible)
          {
            m_Label.Value = v;
            IsDirty = true;
            OnPropertyChanged("Label");
          }
          else
          {
            m_Label.Value = v;
            IsDirty = true;
            OnPropertyChanged("Label");
          }
        }
      }
    }

    /// <summary>
    /// Starts true, unlike the other flags, and Mapper.Map likewise falls back to "true" when the
    /// column is missing.
    /// </summary>
    public bool IsActive
    {
      get { return m_IsActive.Value; }
      set
      {
        if (value != m_IsActive.Value)
        {
          string tmp = string.Concat(GetType().Name, ".IsActive ", value.ToString());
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
    }

    public bool IsLocked
    {
      get { return m_IsLocked.Value; }
      set
      {
        if (value != m_IsLocked.Value)
        {
          string tmp = string.Concat(GetType().Name, ".IsLocked ", value.ToString());
          if (UndoVisible)
          {
            m_IsLocked.Value = value;
            IsDirty = true;
            OnPropertyChanged("IsLocked");
          }
          else
          {
            m_IsLocked.Value = value;
            IsDirty = true;
            OnPropertyChanged("IsLocked");
          }
        }
      }
    }

    public bool IsNutBalModelReady
    {
      get { return m_IsNutBalModelReady.Value; }
      set
      {
        if (value != m_IsNutBalModelReady.Value)
        {
          string tmp = string.Concat(GetType().Name, ".IsNutBalModelReady ", value.ToString());
          if (UndoVisible)
          {
            m_IsNutBalModelReady.Value = value;
            IsDirty = true;
            OnPropertyChanged("IsNutBalModelReady");
          }
          else
          {
            m_IsNutBalModelReady.Value = value;
            IsDirty = true;
            OnPropertyChanged("IsNutBalModelReady");
          }
        }
      }
    }

    public bool IsPIndexModelReady
    {
      get { return m_IsPIndexModelReady.Value; }
      set
      {
        if (value != m_IsPIndexModelReady.Value)
        {
          string tmp = string.Concat(GetType().Name, ".IsPIndexModelReady ", value.ToString());
          if (UndoVisible)
          {
            m_IsPIndexModelReady.Value = value;
            IsDirty = true;
            OnPropertyChanged("IsPIndexModelReady");
          }
          else
          {
            m_IsPIndexModelReady.Value = value;
            IsDirty = true;
            OnPropertyChanged("IsPIndexModelReady");
          }
        }
      }
    }

    public bool IsWinterApprovedDNR
    {
      get { return m_IsWinterApprovedDNR.Value; }
      set
      {
        if (value != m_IsWinterApprovedDNR.Value)
        {
          string tmp = string.Concat(GetType().Name, ".IsWinterApprovedDNR ", value.ToString());
          if (UndoVisible)
          {
            m_IsWinterApprovedDNR.Value = value;
            IsDirty = true;
            OnPropertyChanged("IsWinterApprovedDNR");
          }
          else
          {
            m_IsWinterApprovedDNR.Value = value;
            IsDirty = true;
            OnPropertyChanged("IsWinterApprovedDNR");
          }
        }
      }
    }

    /// <summary>
    /// This flag and IsDefaultSlopeLength start true, and Mapper.Map uses "true" for both when
    /// their columns are missing.
    /// </summary>
    public bool IsDefaultSlope
    {
      get { return m_IsDefaultSlope.Value; }
      set
      {
        if (value != m_IsDefaultSlope.Value)
        {
          string tmp = string.Concat(GetType().Name, ".IsDefaultSlope ", value.ToString());
          if (UndoVisible)
          {
            m_IsDefaultSlope.Value = value;
            IsDirty = true;
            OnPropertyChanged("IsDefaultSlope");
          }
          else
          {
            m_IsDefaultSlope.Value = value;
            IsDirty = true;
            OnPropertyChanged("IsDefaultSlope");
          }
        }
      }
    }

    public bool IsDefaultSlopeLength
    {
      get { return m_IsDefaultSlopeLength.Value; }
      set
      {
        if (value != m_IsDefaultSlopeLength.Value)
        {
          string tmp = string.Concat(GetType().Name, ".IsDefaultSlopeLength ", value.ToString());
          if (UndoVisible)
          {
            m_IsDefaultSlopeLength.Value = value;
            IsDirty = true;
            OnPropertyChanged("IsDefaultSlopeLength");
          }
          else
          {
            m_IsDefaultSlopeLength.Value = value;
            IsDirty = true;
            OnPropertyChanged("IsDefaultSlopeLength");
          }
        }
      }
    }

    /// <summary>
    /// Integer stored as given. Mapper.Map reads it with Convert.ToInt32 and falls back to 0 when
    /// the column is missing.
    /// </summary>
    public Int32 ArtificalDrainage
    {
      get { return m_ArtificalDrainage.Value; }
      set
      {
        if (value != m_ArtificalDrainage.Value)
        {
          string tmp = string.Concat(GetType().Name, ".ArtificalDrainage ", value.ToString());
          if (UndoVisible)
          {
            m_ArtificalDrainage.Value = value;
            IsDirty = true;
            OnPropertyChanged("ArtificalDrainage");
          }
          else
          {
            m_ArtificalDrainage.Value = value;
            IsDirty = true;
            OnPropertyChanged("ArtificalDrainage");
          }
        }
      }
    }

    /// <summary>
    /// FsaTract, FsaField, County and StateAbbr all follow the same null-to-"" write rule.
    /// </summary>
    public string FsaTract
    {
      get { return m_FsaTract.Value; }
      set
      {
        if (value != m_FsaTract.Value)
        {
          string v = value ?? "";
          string tmp = string.Concat(GetType().Name, ".FsaTract ", v);
          if (UndoVisible)
          {
            m_FsaTract.Value = v;
            IsDirty = true;
            OnPropertyChanged("FsaTract");
          }
          else
          {
            m_FsaTract.Value = v;
            IsDirty = true;
            OnPropertyChanged("FsaTract");
          }
        }
      }
    }

    public string FsaField
    {
      get { return m_FsaField.Value; }
      set
      {
        if (value != m_FsaField.Value)
        {
          string v = value ?? "";
          string tmp = string.Concat(GetType().Name, ".FsaField ", v);
          if (UndoVisible)
          {
            m_FsaField.Value = v;
            IsDirty = true;
            OnPropertyChanged("FsaField");
          }
          else
          {
            m_FsaField.Value = v;
            IsDirty = true;
            OnPropertyChanged("FsaField");
          }
        }
      }
    }

    public string County
    {
      get { return m_County.Value; }
      set
      {
        if (value != m_County.Value)
        {
          string v = value ?? "";
          string tmp = string.Concat(GetType().Name, ".County ", v);
          if (UndoVisible)
          {
            m_County.Value = v;
            IsDirty = true;
            OnPropertyChanged("County");
          }
          else
          {
            m_County.Value = v;
            IsDirty = true;
            OnPropertyChanged("County");
          }
        }
      }
    }

    public string StateAbbr
    {
      get { return m_StateAbbr.Value; }
      set
      {
        if (value != m_StateAbbr.Value)
        {
          string v = value ?? "";
          string tmp = string.Concat(GetType().Name, ".StateAbbr ", v);
          if (UndoVisible)
          {
            m_StateAbbr.Value = v;
            IsDirty = true;
            OnPropertyChanged("StateAbbr");
          }
          else
          {
            m_StateAbbr.Value = v;
            IsDirty = true;
            OnPropertyChanged("StateAbbr");
          }
        }
      }
    }

    /// <summary>
    /// Uses double inequality. NaN != NaN is true, so assigning NaN when NaN is already stored
    /// still sets IsDirty and raises a notification.
    /// </summary>
    public Double Acres
    {
      get { return m_Acres.Value; }
      set
      {
        if (value != m_Acres.Value)
        {
          string tmp = string.Concat(GetType().Name, ".Acres ", value.ToString());
          if (UndoVisible)
          {
            m_Acres.Value = value;
            IsDirty = true;
            OnPropertyChanged("Acres");
          }
          else
          {
            m_Acres.Value = value;
            IsDirty = true;
            OnPropertyChanged("Acres");
          }
        }
      }
    }

    public Double Slope
    {
      get { return m_Slope.Value; }
      set
      {
        if (value != m_Slope.Value)
        {
          string tmp = string.Concat(GetType().Name, ".Slope ", value.ToString());
          if (UndoVisible)
          {
            m_Slope.Value = value;
            IsDirty = true;
            OnPropertyChanged("Slope");
          }
          else
          {
            m_Slope.Value = value;
            IsDirty = true;
            OnPropertyChanged("Slope");
          }
        }
      }
    }

    public Double SlopeLength
    {
      get { return m_SlopeLength.Value; }
      set
      {
        if (value != m_SlopeLength.Value)
        {
          string tmp = string.Concat(GetType().Name, ".SlopeLength ", value.ToString());
          if (UndoVisible)
          {
            m_SlopeLength.Value = value;
            IsDirty = true;
            OnPropertyChanged("SlopeLength");
          }
          else
          {
            m_SlopeLength.Value = value;
            IsDirty = true;
            OnPropertyChanged("SlopeLength");
          }
        }
      }
    }

    /// <summary>
    /// A string, separate from the double SlopeToWaterPercent. Both are copied and compared
    /// independently.
    /// </summary>
    public string SlopeToWater
    {
      get { return m_SlopeToWater.Value; }
      set
      {
        if (value != m_SlopeToWater.Value)
        {
          string v = value ?? "";
          string tmp = string.Concat(GetType().Name, ".SlopeToWater ", v);
          if (UndoVisible)
          {
            m_SlopeToWater.Value = v;
            IsDirty = true;
            OnPropertyChanged("SlopeToWater");
          }
          else
          {
            m_SlopeToWater.Value = v;
            IsDirty = true;
            OnPropertyChanged("SlopeToWater");
          }
        }
      }
    }

    public string SlopeLengthToWater
    {
      get { return m_SlopeLengthToWater.Value; }
      set
      {
        if (value != m_SlopeLengthToWater.Value)
        {
          string v = value ?? "";
          string tmp = string.Concat(GetType().Name, ".SlopeLengthToWater ", v);
          if (UndoVisible)
          {
            m_SlopeLengthToWater.Value = v;
            IsDirty = true;
            OnPropertyChanged("SlopeLengthToWater");
          }
          else
          {
            m_SlopeLengthToWater.Value = v;
            IsDirty = true;
            OnPropertyChanged("SlopeLengthToWater");
          }
        }
      }
    }

    public string SoilSymbol
    {
      get { return m_SoilSymbol.Value; }
      set
      {
        if (value != m_SoilSymbol.Value)
        {
          string v = value ?? "";
          string tmp = string.Concat(GetType().Name, ".SoilSymbol ", v);
          if (UndoVisible)
          {
            m_SoilSymbol.Value = v;
            IsDirty = true;
            OnPropertyChanged("SoilSymbol");
          }
          else
          {
            m_SoilSymbol.Value = v;
            IsDirty = true;
            OnPropertyChanged("SoilSymbol");
          }
        }
      }
    }

    public string SoilSeries
    {
      get { return m_SoilSeries.Value; }
      set
      {
        if (value != m_SoilSeries.Value)
        {
          string v = value ?? "";
          string tmp = string.Concat(GetType().Name, ".SoilSeries ", v);
          if (UndoVisible)
          {
            m_SoilSeries.Value = v;
            IsDirty = true;
            OnPropertyChanged("SoilSeries");
          }
          else
          {
            m_SoilSeries.Value = v;
            IsDirty = true;
            OnPropertyChanged("SoilSeries");
          }
        }
      }
    }

    public string SoilSymbolAg
    {
      get { return m_SoilSymbolAg.Value; }
      set
      {
        if (value != m_SoilSymbolAg.Value)
        {
          string v = value ?? "";
          string tmp = string.Concat(GetType().Name, ".SoilSymbolAg ", v);
          if (UndoVisible)
          {
            m_SoilSymbolAg.Value = v;
            IsDirty = true;
            OnPropertyChanged("SoilSymbolAg");
          }
          else
          {
            m_SoilSymbolAg.Value = v;
            IsDirty = true;
            OnPropertyChanged("SoilSymbolAg");
          }
        }
      }
    }

    public string SoilSeriesAg
    {
      get { return m_SoilSeriesAg.Value; }
      set
      {
        if (value != m_SoilSeriesAg.Value)
        {
          string v = value ?? "";
          string tmp = string.Concat(GetType().Name, ".SoilSeriesAg ", v);
          if (UndoVisible)
          {
            m_SoilSeriesAg.Value = v;
            IsDirty = true;
            OnPropertyChanged("SoilSeriesAg");
          }
          else
          {
            m_SoilSeriesAg.Value = v;
            IsDirty = true;
            OnPropertyChanged("SoilSeriesAg");
          }
        }
      }
    }

    public string RestrictionFeatures
    {
      get { return m_RestrictionFeatures.Value; }
      set
      {
        if (value != m_RestrictionFeatures.Value)
        {
          string v = value ?? "";
          string tmp = string.Concat(GetType().Name, ".RestrictionFeatures ", v);
          if (UndoVisible)
          {
            m_RestrictionFeatures.Value = v;
            IsDirty = true;
            OnPropertyChanged("RestrictionFeatures");
          }
          else
          {
            m_RestrictionFeatures.Value = v;
            IsDirty = true;
            OnPropertyChanged("RestrictionFeatures");
          }
        }
      }
    }

    /// <summary>
    /// Notes and NotesRtf are independent strings. Setting one never updates the other.
    /// </summary>
    public string Notes
    {
      get { return m_Notes.Value; }
      set
      {
        if (value != m_Notes.Value)
        {
          string v = value ?? "";
          string tmp = string.Concat(GetType().Name, ".Notes ", v);
          if (UndoVisible)
          {
            m_Notes.Value = v;
            IsDirty = true;
            OnPropertyChanged("Notes");
          }
          else
          {
            m_Notes.Value = v;
            IsDirty = true;
            OnPropertyChanged("Notes");
          }
        }
      }
    }

    public string NotesRtf
    {
      get { return m_NotesRtf.Value; }
      set
      {
        if (value != m_NotesRtf.Value)
        {
          string v = value ?? "";
          string tmp = string.Concat(GetType().Name, ".NotesRtf ", v);
          if (UndoVisible)
          {
            m_NotesRtf.Value = v;
            IsDirty = true;
            OnPropertyChanged("NotesRtf");
          }
          else
          {
            m_NotesRtf.Value = v;
            IsDirty = true;
            OnPropertyChanged("NotesRtf");
          }
        }
      }
    }

    public Double DistToHomeBase
    {
      get { return m_DistToHomeBase.Value; }
      set
      {
        if (value != m_DistToHomeBase.Value)
        {
          string tmp = string.Concat(GetType().Name, ".DistToHomeBase ", value.ToString());
          if (UndoVisible)
          {
            m_DistToHomeBase.Value = value;
            IsDirty = true;
            OnPropertyChanged("DistToHomeBase");
          }
          else
          {
            m_DistToHomeBase.Value = value;
            IsDirty = true;
            OnPropertyChanged("DistToHomeBase");
          }
        }
      }
    }

    /// <summary>
    /// Starts at -999999. Any assigned double, including 0 from an empty database value, replaces
    /// it.
    /// </summary>
    public Double SlopeToWaterPercent
    {
      get { return m_SlopeToWaterPercent.Value; }
      set
      {
        if (value != m_SlopeToWaterPercent.Value)
        {
          string tmp = string.Concat(GetType().Name, ".SlopeToWaterPercent ", value.ToString());
          if (UndoVisible)
          {
            m_SlopeToWaterPercent.Value = value;
            IsDirty = true;
            OnPropertyChanged("SlopeToWaterPercent");
          }
          else
          {
            m_SlopeToWaterPercent.Value = value;
            IsDirty = true;
            OnPropertyChanged("SlopeToWaterPercent");
          }
        }
      }
    }

    public Double DistToWaterFeet
    {
      get { return m_DistToWaterFeet.Value; }
      set
      {
        if (value != m_DistToWaterFeet.Value)
        {
          string tmp = string.Concat(GetType().Name, ".DistToWaterFeet ", value.ToString());
          if (UndoVisible)
          {
            m_DistToWaterFeet.Value = value;
            IsDirty = true;
            OnPropertyChanged("DistToWaterFeet");
          }
          else
          {
            m_DistToWaterFeet.Value = value;
            IsDirty = true;
            OnPropertyChanged("DistToWaterFeet");
          }
        }
      }
    }

    /// <summary>
    /// Last property in the copy, equality and mapping sequences. A new property has to be added to
    /// CopyTo, Equals and Mapper.Map as well.
    /// </summary>
    public string SoilHydroCode
    {
      get { return m_SoilHydroCode.Value; }
      set
      {
        if (value != m_SoilHydroCode.Value)
        {
          string v = value ?? "";
          string tmp = string.Concat(GetType().Name, ".SoilHydroCode ", v);
          if (UndoVisible)
          {
            m_SoilHydroCode.Value = v;
            IsDirty = true;
            OnPropertyChanged("SoilHydroCode");
          }
          else
          {
            m_SoilHydroCode.Value = v;
            IsDirty = true;
            OnPropertyChanged("SoilHydroCode");
          }
        }
      }
    }

    /// <summary>
    /// Replaces null strings with defaults through the setters, so only a real change marks the
    /// object dirty. Numeric and bool properties are left alone. After this runs, Name is never
    /// empty: for example, "" becomes "missing".
    /// </summary>
    public void Validate()
    {
// This null check must come before the Length test on the next line, or a null Name would throw
// there. Because the setter turns null into "", assigning "missing" directly covers that case.
if (Name == null) Name = "missing";
if (Name.Length == 0) Name = "missing";
if (AlphaNumericName == null) AlphaNumericName = "";
if (subFarmName == null) subFarmName = "";
if (Label == null) Label = "";
if (FsaTract == null) FsaTract = "";
if (FsaField == null) FsaField = "";
if (County == null) County = "";
if (StateAbbr == null) StateAbbr = "";
if (SlopeToWater == null) SlopeToWater = "";
if (SlopeLengthToWater == null) SlopeLengthToWater = "";
if (SoilSymbol == null) SoilSymbol = "";
if (SoilSeries == null) SoilSeries = "";
if (SoilSymbolAg == null) SoilSymbolAg = "";
if (SoilSeriesAg == null) SoilSeriesAg = "";
if (RestrictionFeatures == null) RestrictionFeatures = "";
if (Notes == null) Notes = "";
if (NotesRtf == null) NotesRtf = "";
if (SoilHydroCode == null) SoilHydroCode = "";
    }

    /// <summary>
    /// Works on obj, not on the instance it is called on. For example, if three list entries share
    /// obj.ID, obj's values are copied onto the first, the other two are deleted, Save runs, and
    /// the method returns false. With no match, obj itself is added and the method returns true.
    /// </summary>
    public bool AddToList(Fields obj, bool save)
    {
      // Matches on ID only. Entries with the same ID count as one record regardless of their other
      // values.
      var list = DataAccess.Data.FieldsList.FindAll(f => (f.ID.Equals(obj.ID)));
      var count = list.Count;
      if (count == 0)
      {
        DataAccess.Data.FieldsList.Add(obj);
      }
      else
      {
        var tmpObj = list[0];
        // CopyTo returns the non-null object it was given, so the list entry is updated in place.
        // Passing its own ID keeps that entry's ID.
        tmpObj = obj.CopyTo(tmpObj.ID, tmpObj);
      }
      // Runs after any merge, even with save false, so the deletions made by the loop are
      // persisted.
      if (count > 0)
      {
        // Starts at 1 so the first match, which was just updated, is kept.
        for (var i = 1; i < count; i++)
        {
          DataAccess.Data.Delete(list[i]);
        }
        DataAccess.Data.Save(typeof(Fields), false);
      }
      // When a match existed and save is true, Save runs a second time.
      if (save) DataAccess.Data.Save(typeof(Fields), false);
      return (count == 0);
    }

/// <summary>
/// Copies every data property through the target's setters, so only values that differ dirty the
/// target or raise notifications. A non-empty objID then replaces the copied ID. For example,
/// CopyTo(Guid.Empty, null) returns a new object carrying this instance's ID.
/// </summary>
public Fields CopyTo (Guid objID, Fields obj)
    {
      // A new target gets a random ID and UndoVisible true. The random ID is overwritten by the
      // copy below.
      if (obj == null) obj = new Fields();

      // ID is copied first and may be replaced by objID at the end, so the target holds either the
      // source ID or the explicit one.
      obj.ID =  ID;
      obj.farmID =  farmID;
      obj.Name =  Name;
      obj.DisplayIndex =  DisplayIndex;
      obj.AlphaNumericName =  AlphaNumericName;
      obj.subFarmName =  subFarmName;
      obj.Label =  Label;
      obj.IsActive =  IsActive;
      obj.IsLocked =  IsLocked;
      obj.IsNutBalModelReady =  IsNutBalModelReady;
      obj.IsPIndexModelReady =  IsPIndexModelReady;
      obj.IsWinterApprovedDNR =  IsWinterApprovedDNR;
      obj.IsDefaultSlope =  IsDefaultSlope;
      obj.IsDefaultSlopeLength =  IsDefaultSlopeLength;
      obj.ArtificalDrainage =  ArtificalDrainage;
      obj.FsaTract =  FsaTract;
      obj.FsaField =  FsaField;
      obj.County =  County;
      obj.StateAbbr =  StateAbbr;
      obj.Acres =  Acres;
      obj.Slope =  Slope;
      obj.SlopeLength =  SlopeLength;
      obj.SlopeToWater =  SlopeToWater;
      obj.SlopeLengthToWater =  SlopeLengthToWater;
      obj.SoilSymbol =  SoilSymbol;
      obj.SoilSeries =  SoilSeries;
      obj.SoilSymbolAg =  SoilSymbolAg;
      obj.SoilSeriesAg =  SoilSeriesAg;
      obj.RestrictionFeatures =  RestrictionFeatures;
      obj.Notes =  Notes;
      obj.NotesRtf =  NotesRtf;
      obj.DistToHomeBase =  DistToHomeBase;
      obj.SlopeToWaterPercent =  SlopeToWaterPercent;
      obj.DistToWaterFeet =  DistToWaterFeet;
      obj.SoilHydroCode =  SoilHydroCode;

      // Guid.Empty means keep the source ID, so a caller cannot use objID to force an empty ID.
      if (!objID.Equals(Guid.Empty)) obj.ID = objID;
      return obj;
    }

    /// <summary>
    /// Requires the exact same runtime type, so an instance of a subclass never equals a plain
    /// Fields. UndoVisible and IsDirty are not compared.
    /// </summary>
    public override bool Equals(object obj)
  {
    if (obj == null || GetType() != obj.GetType())
      return false;
      
    // Strings are compared by value. Doubles use ==, so any property holding NaN makes an object
    // unequal even to itself.
    return ((ID == ((Fields)obj).ID) && (farmID == ((Fields)obj).farmID) && (Name == ((Fields)obj).Name) && (DisplayIndex == ((Fields)obj).DisplayIndex) && (AlphaNumericName == ((Fields)obj).AlphaNumericName) && (subFarmName == ((Fields)obj).subFarmName) && (Label == ((Fields)obj).Label) && (IsActive == ((Fields)obj).IsActive) && (IsLocked == ((Fields)obj).IsLocked) && (IsNutBalModelReady == ((Fields)obj).IsNutBalModelReady) && (IsPIndexModelReady == ((Fields)obj).IsPIndexModelReady) && (IsWinterApprovedDNR == ((Fields)obj).IsWinterApprovedDNR) && (IsDefaultSlope == ((Fields)obj).IsDefaultSlope) && (IsDefaultSlopeLength == ((Fields)obj).IsDefaultSlopeLength) && (ArtificalDrainage == ((Fields)obj).ArtificalDrainage) && (FsaTract == ((Fields)obj).FsaTract) && (FsaField == ((Fields)obj).FsaField) && (County == ((Fields)obj).County) && (StateAbbr == ((Fields)obj).StateAbbr) && (Acres == ((Fields)obj).Acres) && (Slope == ((Fields)obj).Slope) && (SlopeLength == ((Fields)obj).SlopeLength) && (SlopeToWater == ((Fields)obj).SlopeToWater) && (SlopeLengthToWater == ((Fields)obj).SlopeLengthToWater) && (SoilSymbol == ((Fields)obj).SoilSymbol) && (SoilSeries == ((Fields)obj).SoilSeries) && (SoilSymbolAg == ((Fields)obj).SoilSymbolAg) && (SoilSeriesAg == ((Fields)obj).SoilSeriesAg) && (RestrictionFeatures == ((Fields)obj).RestrictionFeatures) && (Notes == ((Fields)obj).Notes) && (NotesRtf == ((Fields)obj).NotesRtf) && (DistToHomeBase == ((Fields)obj).DistToHomeBase) && (SlopeToWaterPercent == ((Fields)obj).SlopeToWaterPercent) && (DistToWaterFeet == ((Fields)obj).DistToWaterFeet) && (SoilHydroCode == ((Fields)obj).SoilHydroCode));
  }

/// <summary>
/// Uses ID alone, which stays consistent with Equals because equal objects share an ID. Changing ID
/// while the object is in a hash-based collection moves it to a different bucket.
/// </summary>
public override int GetHashCode()
    {
      return ID.GetHashCode();
    }    

#region MapperClass
        
/// <summary>
/// Turns IDataRecord rows into Fields objects. Reader supplies it through GetMapper.
/// </summary>
private class Mapper : global::DejaDAL.Abstract.MapperBase<Fields>
{
/// <summary>
/// Reads each column inside its own try block. If the indexer throws for a missing column, a
/// default string is used instead. Each string is then assigned through the property setters,
/// converted where the property is numeric or bool.
/// </summary>
protected override Fields Map(IDataRecord record)
{
try
{
Fields obj = new Fields();
string tmp = null;
// A missing ID column yields a fresh random Guid.
try { tmp = record["ID"].ToString(); } catch { tmp = Guid.NewGuid().ToString(); }
// 36 is the length of a hyphenated Guid string. A null column reads as "" and becomes Guid.Empty,
// so the object's ID is set to Guid.Empty. If TryParse fails, the constructor's random ID is kept.
if (tmp.Length < 36) tmp = Guid.Empty.ToString();
Guid tmp2;
if (Guid.TryParse(tmp, out tmp2)) obj.ID = tmp2;
// Unlike ID, a missing farmID column falls back to Guid.Empty rather than a random Guid.
try { tmp = record["farmID"].ToString(); } catch { tmp = Guid.Empty.ToString(); }
if (tmp.Length < 36) tmp = Guid.Empty.ToString();
if (Guid.TryParse(tmp, out tmp2)) obj.farmID = tmp2;
// Only a missing column gives "missing". A null value reads as "" and is stored as "", which
// Validate later turns into "missing".
try { tmp = record["Name"].ToString(); } catch { tmp = "missing"; }
obj.Name = tmp;
try { tmp = record["DisplayIndex"].ToString(); } catch { tmp = "0"; }
// No empty-string substitution here. A null value reaches Convert.ToInt32 as "", which throws
// FormatException, and the exception leaves Map.
obj.DisplayIndex = Convert.ToInt32(tmp);
try { tmp = record["AlphaNumericName"].ToString(); } catch { tmp = ""; }
obj.AlphaNumericName = tmp;
try { tmp = record["subFarmName"].ToString(); } catch { tmp = ""; }
obj.subFarmName = tmp;
try { tmp = record["Label"].ToString(); } catch { tmp = ""; }
obj.Label = tmp;
try { tmp = record["IsActive"].ToString(); } catch { tmp = "true"; }
// Convert.ToBoolean accepts "True" or "False" in any letter case. A value whose text is "1" or "0"
// throws FormatException.
obj.IsActive = Convert.ToBoolean(tmp);
try { tmp = record["IsLocked"].ToString(); } catch { tmp = "false"; }
obj.IsLocked = Convert.ToBoolean(tmp);
try { tmp = record["IsNutBalModelReady"].ToString(); } catch { tmp = "false"; }
obj.IsNutBalModelReady = Convert.ToBoolean(tmp);
try { tmp = record["IsPIndexModelReady"].ToString(); } catch { tmp = "false"; }
obj.IsPIndexModelReady = Convert.ToBoolean(tmp);
try { tmp = record["IsWinterApprovedDNR"].ToString(); } catch { tmp = "false"; }
obj.IsWinterApprovedDNR = Convert.ToBoolean(tmp);
try { tmp = record["IsDefaultSlope"].ToString(); } catch { tmp = "true"; }
obj.IsDefaultSlope = Convert.ToBoolean(tmp);
try { tmp = record["IsDefaultSlopeLength"].ToString(); } catch { tmp = "true"; }
obj.IsDefaultSlopeLength = Convert.ToBoolean(tmp);
try { tmp = record["ArtificalDrainage"].ToString(); } catch { tmp = "0"; }
obj.ArtificalDrainage = Convert.ToInt32(tmp);
try { tmp = record["FsaTract"].ToString(); } catch { tmp = ""; }
obj.FsaTract = tmp;
try { tmp = record["FsaField"].ToString(); } catch { tmp = ""; }
obj.FsaField = tmp;
try { tmp = record["County"].ToString(); } catch { tmp = ""; }
obj.County = tmp;
try { tmp = record["StateAbbr"].ToString(); } catch { tmp = ""; }
obj.StateAbbr = tmp;
try { tmp = record["Acres"].ToString(); } catch { tmp = "1"; }
// Tells a present but empty value apart from a missing column. For example, a null Acres value
// yields 0, while a missing Acres column yields 1.
if (tmp == string.Empty) tmp = "0";
obj.Acres = Convert.ToDouble(tmp);
try { tmp = record["Slope"].ToString(); } catch { tmp = "1"; }
if (tmp == string.Empty) tmp = "0";
obj.Slope = Convert.ToDouble(tmp);
try { tmp = record["SlopeLength"].ToString(); } catch { tmp = "1"; }
if (tmp == string.Empty) tmp = "0";
obj.SlopeLength = Convert.ToDouble(tmp);
try { tmp = record["SlopeToWater"].ToString(); } catch { tmp = ""; }
obj.SlopeToWater = tmp;
try { tmp = record["SlopeLengthToWater"].ToString(); } catch { tmp = ""; }
obj.SlopeLengthToWater = tmp;
try { tmp = record["SoilSymbol"].ToString(); } catch { tmp = ""; }
obj.SoilSymbol = tmp;
try { tmp = record["SoilSeries"].ToString(); } catch { tmp = ""; }
obj.SoilSeries = tmp;
try { tmp = record["SoilSymbolAg"].ToString(); } catch { tmp = ""; }
obj.SoilSymbolAg = tmp;
try { tmp = record["SoilSeriesAg"].ToString(); } catch { tmp = ""; }
obj.SoilSeriesAg = tmp;
try { tmp = record["RestrictionFeatures"].ToString(); } catch { tmp = ""; }
obj.RestrictionFeatures = tmp;
try { tmp = record["Notes"].ToString(); } catch { tmp = ""; }
obj.Notes = tmp;
try { tmp = record["NotesRtf"].ToString(); } catch { tmp = ""; }
obj.NotesRtf = tmp;
try { tmp = record["DistToHomeBase"].ToString(); } catch { tmp = "0"; }
if (tmp == string.Empty) tmp = "0";
obj.DistToHomeBase = Convert.ToDouble(tmp);
// A missing column gives the field default of -999999, while a null value gives 0 through the next
// line.
try { tmp = record["SlopeToWaterPercent"].ToString(); } catch { tmp = "-999999"; }
if (tmp == string.Empty) tmp = "0";
obj.SlopeToWaterPercent = Convert.ToDouble(tmp);
// A missing column gives 999999, while a null value gives 0.
try { tmp = record["DistToWaterFeet"].ToString(); } catch { tmp = "999999"; }
if (tmp == string.Empty) tmp = "0";
obj.DistToWaterFeet = Convert.ToDouble(tmp);
try { tmp = record["SoilHydroCode"].ToString(); } catch { tmp = ""; }
obj.SoilHydroCode = tmp;
// The setters above have set IsDirty to true. Clearing it last makes a freshly loaded object read
// as unchanged, so this line must remain after every assignment.
obj.IsDirty = false;
return obj;
}
catch (Exception ex)
{
throw;
}

}
/// <summary>
/// Maps rows in reader order until Read returns false. If any row throws, the exception leaves this
/// method and the list built so far is not returned. The reader is not closed here.
/// </summary>
public DejaVu.Collections.Generic.UndoRedoList<Fields> MapAll(IDataReader reader)
{
var list = new DejaVu.Collections.Generic.UndoRedoList<Fields>();

while(reader.Read())
{
try
{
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

    /// <summary>
    /// Adapts SnapPlusReaderBase to this type by handing it a new Mapper from GetMapper.
    /// </summary>
    public class Reader : SnapPlusReaderBase<Fields>
    {
      /// <summary>
      /// Returns a new Mapper on each call. Mapper keeps no state between rows.
      /// </summary>
      protected override global::DejaDAL.Abstract.MapperBase<Fields> GetMapper()
      {
        return new Fields.Mapper();
      }
      public Reader()
      : base()
      {}

      public Reader(string connectionString)
      : base()
      {
        // Assigned after the base constructor has finished, so ConnectionString is not yet set
        // while the base constructor runs.
        this.ConnectionString = connectionString;
      }
    }
  }
}
