// This file name: ManureAnalysis.cs
using System;
using System.Data;
using System.Collections.Generic;
using System.Xml.Serialization;
using BasicDAL.Abstract;
using SnapPlus.Utility;
using SnapPlus.Abstract;

namespace SnapPlus.BasicDAL
{
  /// <summary>
  /// Holds one record made of the fields below, tracks unsaved changes through IsDirty, and merges
  /// instances into BasicDataAccess.Data.ManureAnalysisList by ID. The nested Mapper builds
  /// instances from data records, and Reader hands that Mapper to its base reader.
  /// </summary>
  public class ManureAnalysis: SnapPlusBase<ManureAnalysis>
  {
    #region Fields (28)
    private Guid m_farmID;
    private Guid m_sourceID;
    private Int32 m_CropYear;
    private Boolean m_IsAverage;
    private Int32 m_SeasonCode;
    private Double m_DM;
    private Double m_TotalN;
    private Double m_NH4;
    private Double m_N;
    private Double m_NIncorp;
    private Double m_NInject;
    private Double m_P2O5;
    private Double m_K2O;
    private Double m_S;
    private Int32 m_CollectionMethod;
    /// <summary>
    /// Starts true, so a newly built instance counts as unsaved. Every property setter except
    /// IsDirty's own sets it back to true. In this class only Mapper.Map clears it, and it does so
    /// as its last step.
    /// </summary>
    private Boolean m_isDirty = true;
    /// <summary>
    /// Each instance gets a fresh Guid at construction. Map and CopyTo overwrite it when they have
    /// an ID to apply.
    /// </summary>
    private Guid m_ID = Guid.NewGuid();
    private String m_sourceName = "";
    private Boolean m_IsActive = true;
    private Boolean m_IsSolid = true;
    private String m_AnalysisLab = "";
    private String m_AnalysisNumber = "";
    /// <summary>
    /// Default date text. Validate restores this value when AnalysisDate or SampleDate is empty.
    /// Dates are kept as strings and are never parsed in this class.
    /// </summary>
    private String m_AnalysisDate = "1980-01-01";
    private String m_SampleDate = "1980-01-01";
    private String m_SampleNumber = "";
    private String m_CollectorName = "";
    private String m_SOP = "";
    private String m_Notes = "";
    #endregion Fields

    #region Constructors (1)

    public ManureAnalysis() : base() { }

    #endregion Constructors

    #region Properties (28)

    /// <summary>
    /// A plain flag. Unlike every other setter, assigning it marks nothing dirty.
    /// </summary>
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

    public Guid ID
    { 
      get
      {
        return m_ID;
      }
      set
      {
        // Converts the Guid to text and parses it back, which yields the same value, then marks
        // the instance dirty. The other Guid setters work the same way.
        String x = value.ToString();
        m_ID = System.Guid.Parse(x);
        IsDirty = true;
      }
    }

    public Guid farmID
    { 
      get
      {
        return m_farmID;
      }
      set
      {
        String x = value.ToString();
        m_farmID = System.Guid.Parse(x);
        IsDirty = true;
      }
    }

    public Guid sourceID
    { 
      get
      {
        return m_sourceID;
      }
      set
      {
        String x = value.ToString();
        m_sourceID = System.Guid.Parse(x);
        IsDirty = true;
      }
    }

    public String sourceName
    { 
      get
      {
        return m_sourceName;
      }
      set
      {
        // A null assignment is stored as "", so this getter returns "" rather than null. Every
        // string property in this class follows the same rule.
        String x = (value == null) ? "" : value;
        m_sourceName = x;
        IsDirty = true;
      }
    }

    public Int32 CropYear
    { 
      get
      {
        return m_CropYear;
      }
      set
      {
        m_CropYear = value;
        IsDirty = true;
      }
    }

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

    public Boolean IsSolid
    { 
      get
      {
        return m_IsSolid;
      }
      set
      {
        m_IsSolid = value;
        IsDirty = true;
      }
    }

    public Boolean IsAverage
    { 
      get
      {
        return m_IsAverage;
      }
      set
      {
        m_IsAverage = value;
        IsDirty = true;
      }
    }

    public String AnalysisLab
    { 
      get
      {
        return m_AnalysisLab;
      }
      set
      {
        String x = (value == null) ? "" : value;
        m_AnalysisLab = x;
        IsDirty = true;
      }
    }

    public String AnalysisNumber
    { 
      get
      {
        return m_AnalysisNumber;
      }
      set
      {
        String x = (value == null) ? "" : value;
        m_AnalysisNumber = x;
        IsDirty = true;
      }
    }

    public String AnalysisDate
    { 
      get
      {
        return m_AnalysisDate;
      }
      set
      {
        String x = (value == null) ? "" : value;
        m_AnalysisDate = x;
        IsDirty = true;
      }
    }

    public String SampleDate
    { 
      get
      {
        return m_SampleDate;
      }
      set
      {
        String x = (value == null) ? "" : value;
        m_SampleDate = x;
        IsDirty = true;
      }
    }

    public String SampleNumber
    { 
      get
      {
        return m_SampleNumber;
      }
      set
      {
        String x = (value == null) ? "" : value;
        m_SampleNumber = x;
        IsDirty = true;
      }
    }

    public Int32 SeasonCode
    { 
      get
      {
        return m_SeasonCode;
      }
      set
      {
        m_SeasonCode = value;
        IsDirty = true;
      }
    }

    public Double DM
    { 
      get
      {
        return m_DM;
      }
      set
      {
        m_DM = value;
        IsDirty = true;
      }
    }

    public Double TotalN
    { 
      get
      {
        return m_TotalN;
      }
      set
      {
        m_TotalN = value;
        IsDirty = true;
      }
    }

    public Double NH4
    { 
      get
      {
        return m_NH4;
      }
      set
      {
        m_NH4 = value;
        IsDirty = true;
      }
    }

    public Double N
    { 
      get
      {
        return m_N;
      }
      set
      {
        m_N = value;
        IsDirty = true;
      }
    }

    public Double NIncorp
    { 
      get
      {
        return m_NIncorp;
      }
      set
      {
        m_NIncorp = value;
        IsDirty = true;
      }
    }

    public Double NInject
    { 
      get
      {
        return m_NInject;
      }
      set
      {
        m_NInject = value;
        IsDirty = true;
      }
    }

    public Double P2O5
    { 
      get
      {
        return m_P2O5;
      }
      set
      {
        m_P2O5 = value;
        IsDirty = true;
      }
    }

    public Double K2O
    { 
      get
      {
        return m_K2O;
      }
      set
      {
        m_K2O = value;
        IsDirty = true;
      }
    }

    public Double S
    { 
      get
      {
        return m_S;
      }
      set
      {
        m_S = value;
        IsDirty = true;
      }
    }

    public String CollectorName
    { 
      get
      {
        return m_CollectorName;
      }
      set
      {
        String x = (value == null) ? "" : value;
        m_CollectorName = x;
        IsDirty = true;
      }
    }

    public Int32 CollectionMethod
    { 
      get
      {
        return m_CollectionMethod;
      }
      set
      {
        m_CollectionMethod = value;
        IsDirty = true;
      }
    }

    public String SOP
    { 
      get
      {
        return m_SOP;
      }
      set
      {
        String x = (value == null) ? "" : value;
        m_SOP = x;
        IsDirty = true;
      }
    }

    public String Notes
    { 
      get
      {
        return m_Notes;
      }
      set
      {
        String x = (value == null) ? "" : value;
        m_Notes = x;
        IsDirty = true;
      }
    }

    #endregion Properties

    #region Methods (5)

    // Public Methods (5) 
    public void Validate()
    {
      // Each branch that fires assigns through a setter and so marks the instance dirty. An empty
      // sourceName, AnalysisLab, AnalysisNumber, SampleNumber or CollectorName gets "" assigned
      // again, which sets IsDirty without changing the value.
      if (sourceName == null)
      sourceName = "";
      if (sourceName.Length == 0)
      sourceName = "";
      if (AnalysisLab == null)
      AnalysisLab = "";
      if (AnalysisLab.Length == 0)
      AnalysisLab = "";
      if (AnalysisNumber == null)
      AnalysisNumber = "";
      if (AnalysisNumber.Length == 0)
      AnalysisNumber = "";
      // A null or empty AnalysisDate becomes "1980-01-01". Map stores "" for a database null date,
      // so calling Validate after loading turns such a row's date into this default.
      if (AnalysisDate == null)
      AnalysisDate = "1980-01-01";
      if (AnalysisDate.Length == 0)
      AnalysisDate = "1980-01-01";
      if (SampleDate == null)
      SampleDate = "1980-01-01";
      if (SampleDate.Length == 0)
      SampleDate = "1980-01-01";
      if (SampleNumber == null)
      SampleNumber = "";
      if (SampleNumber.Length == 0)
      SampleNumber = "";
      if (CollectorName == null)
      CollectorName = "";
      if (CollectorName.Length == 0)
      CollectorName = "";
      // SOP and Notes are only checked for null. An empty value there stays "" and does not mark
      // the instance dirty.
      if (SOP == null)
      SOP = "";
      if (Notes == null)
      Notes = "";
    }

    /// <summary>
    /// Merges obj into the shared list by ID and returns true only when obj was appended as a new
    /// entry. When a match exists, obj's values go onto the first match, any further matches are
    /// passed to Delete, and the type is saved.
    /// </summary>
    public Boolean AddToList(ManureAnalysis obj,Boolean save)
    {
      // FindAll collects every entry with obj's ID. More than one match means duplicates, which
      // the steps below collapse into the first.
      List<ManureAnalysis> dbo = BasicDataAccess.Data.ManureAnalysisList.FindAll(f => f.ID.Equals(obj.ID));
      Int32 count = dbo.Count;
      if (count == 0)
      {
        // The obj reference itself is appended, not a copy, so later changes to obj are visible
        // through the list.
        BasicDataAccess.Data.ManureAnalysisList.Add(obj);
      }
      else
      {
        ManureAnalysis tmp = dbo[0];
        // CopyTo writes obj's values onto the existing entry in place and keeps that entry's ID.
        // It returns the same reference, so the list entry is updated rather than replaced. If obj
        // is that very entry, nothing changes except that IsDirty becomes true.
        tmp = obj.CopyTo(tmp.ID,tmp);
      }
      if (count > 0)
      {
        // Starts at 1 so that the entry just updated survives. For example, three matches leave
        // index 0 updated, pass indices 1 and 2 to Delete, then save.
        for (Int32 i = 1; i < count ; i++)
        {
          BasicDataAccess.Data.Delete(dbo[i]);
        }
        // Runs whenever a match existed, even with no duplicates and save false. Updating an
        // existing entry therefore always saves this type.
        BasicDataAccess.Data.Save(typeof(ManureAnalysis));
      }
      if (save)
      {
        // When save is true and a match existed, Save runs twice: once above and once here.
        BasicDataAccess.Data.Save(typeof(ManureAnalysis));
      }
      // True means obj was added as new. False means an existing entry was updated instead.
      return count == 0;
    }

    /// <summary>
    /// Copies every property except IsDirty from this instance onto obj and returns obj. When obj
    /// is null, a new instance is created first. Each assignment goes through a setter, so the
    /// target always ends up dirty.
    /// </summary>
    public ManureAnalysis CopyTo(Guid objID,ManureAnalysis obj)
    {
      if (obj == null)
      {
        obj = new ManureAnalysis();
      }
      // ID is copied first so that an empty objID leaves the target with this instance's ID.
      obj.ID = ID;
      obj.farmID = farmID;
      obj.sourceID = sourceID;
      obj.sourceName = sourceName;
      obj.CropYear = CropYear;
      obj.IsActive = IsActive;
      obj.IsSolid = IsSolid;
      obj.IsAverage = IsAverage;
      obj.AnalysisLab = AnalysisLab;
      obj.AnalysisNumber = AnalysisNumber;
      obj.AnalysisDate = AnalysisDate;
      obj.SampleDate = SampleDate;
      obj.SampleNumber = SampleNumber;
      obj.SeasonCode = SeasonCode;
      obj.DM = DM;
      obj.TotalN = TotalN;
      obj.NH4 = NH4;
      obj.N = N;
      obj.NIncorp = NIncorp;
      obj.NInject = NInject;
      obj.P2O5 = P2O5;
      obj.K2O = K2O;
      obj.S = S;
      obj.CollectorName = CollectorName;
      obj.CollectionMethod = CollectionMethod;
      obj.SOP = SOP;
      obj.Notes = Notes;
      // A non-empty objID overrides the copied ID. For example, CopyTo(Guid.Empty, null) yields a
      // full duplicate with the same ID, while CopyTo(other.ID, other) keeps other's identity.
      if (!(objID.Equals(System.Guid.Empty)))
        obj.ID = objID;
      return obj;
    }

    /// <summary>
    /// Requires the exact same runtime type, so a subclass instance never equals a base instance.
    /// All properties except IsDirty must match. Strings compare by value, and doubles compare with
    /// ==, so a NaN in any numeric field makes two instances unequal.
    /// </summary>
    public override bool Equals(object obj) 
    {
      if (obj == null || GetType() != obj.GetType()) 
      {
        return false;
      }
      return
      ID == ((ManureAnalysis)obj).ID
      && farmID == ((ManureAnalysis)obj).farmID
      && sourceID == ((ManureAnalysis)obj).sourceID
      && sourceName == ((ManureAnalysis)obj).sourceName
      && CropYear == ((ManureAnalysis)obj).CropYear
      && IsActive == ((ManureAnalysis)obj).IsActive
      && IsSolid == ((ManureAnalysis)obj).IsSolid
      && IsAverage == ((ManureAnalysis)obj).IsAverage
      && AnalysisLab == ((ManureAnalysis)obj).AnalysisLab
      && AnalysisNumber == ((ManureAnalysis)obj).AnalysisNumber
      && AnalysisDate == ((ManureAnalysis)obj).AnalysisDate
      && SampleDate == ((ManureAnalysis)obj).SampleDate
      && SampleNumber == ((ManureAnalysis)obj).SampleNumber
      && SeasonCode == ((ManureAnalysis)obj).SeasonCode
      && DM == ((ManureAnalysis)obj).DM
      && TotalN == ((ManureAnalysis)obj).TotalN
      && NH4 == ((ManureAnalysis)obj).NH4
      && N == ((ManureAnalysis)obj).N
      && NIncorp == ((ManureAnalysis)obj).NIncorp
      && NInject == ((ManureAnalysis)obj).NInject
      && P2O5 == ((ManureAnalysis)obj).P2O5
      && K2O == ((ManureAnalysis)obj).K2O
      && S == ((ManureAnalysis)obj).S
      && CollectorName == ((ManureAnalysis)obj).CollectorName
      && CollectionMethod == ((ManureAnalysis)obj).CollectionMethod
      && SOP == ((ManureAnalysis)obj).SOP
      && Notes == ((ManureAnalysis)obj).Notes
      ;
    }

    /// <summary>
    /// Hashes only ID, which equal instances always share, so the hash agrees with Equals. Changing
    /// ID on an instance held in a hash-based collection changes its hash.
    /// </summary>
    public override int GetHashCode()
    {
      return ID.GetHashCode();
    }

    #endregion Methods

    #region Other (2)

    // Nested Classes (2) 

    private class Mapper : MapperBase<ManureAnalysis>
    {
      /// <summary>
      /// Builds an instance from one record, column by column. Each read sits in its own try, so a
      /// column the record lacks falls back to a default. The text is then converted and assigned
      /// through the setter.
      /// </summary>
      protected override ManureAnalysis Map(IDataRecord record)
      {
        try
        {
          ManureAnalysis retVal = new ManureAnalysis();
          String dt = null;
          Guid tmpVal;
          try
          {
            // A missing ID column gets a brand-new Guid, while the other Guid columns fall back to
            // Guid.Empty.
            dt = record["ID"].ToString();
          }
          catch
          {
            tmpVal = Guid.NewGuid();
            dt = tmpVal.ToString();
          }
          // 36 is the length of a Guid in hyphenated text form. Shorter text, such as the "" a
          // database null gives, becomes Guid.Empty. Text of 36 or more characters that TryParse
          // rejects leaves the constructor's new Guid in place.
          if (dt.Length < 36)
          {
            tmpVal = Guid.Empty;
            dt = tmpVal.ToString();
          }
          if (Guid.TryParse(dt,out tmpVal))
            retVal.ID = tmpVal;
          try
          {
            // If TryParse rejects the text, farmID is never assigned and keeps its default of
            // Guid.Empty. The sourceID block behaves the same way.
            dt = record["farmID"].ToString();
          }
          catch
          {
            tmpVal = Guid.Empty;
            dt = tmpVal.ToString();
          }
          if (dt.Length < 36)
          {
            tmpVal = Guid.Empty;
            dt = tmpVal.ToString();
          }
          if (Guid.TryParse(dt,out tmpVal))
            retVal.farmID = tmpVal;
          try
          {
            dt = record["sourceID"].ToString();
          }
          catch
          {
            tmpVal = Guid.Empty;
            dt = tmpVal.ToString();
          }
          if (dt.Length < 36)
          {
            tmpVal = Guid.Empty;
            dt = tmpVal.ToString();
          }
          if (Guid.TryParse(dt,out tmpVal))
            retVal.sourceID = tmpVal;
          try
          {
            dt = record["sourceName"].ToString();
          }
          catch
          {
            dt = "";
          }
          retVal.sourceName = dt;
          try
          {
            dt = record["CropYear"].ToString();
          }
          catch
          {
            dt = "0";
          }
          // CropYear, SeasonCode and CollectionMethod have no empty-string guard. A database null
          // in those columns reads as "", and Convert.ToInt32 throws FormatException, which leaves
          // Map through the outer rethrow.
          retVal.CropYear = Convert.ToInt32(dt);
          try
          {
            dt = record["IsActive"].ToString();
          }
          catch
          {
            dt = "true";
          }
          // Convert.ToBoolean accepts only "True" or "False" in any letter case, so "" or "1"
          // throws FormatException. A missing IsActive or IsSolid column defaults to true, and a
          // missing IsAverage to false, matching the field defaults.
          retVal.IsActive = Convert.ToBoolean(dt);
          try
          {
            dt = record["IsSolid"].ToString();
          }
          catch
          {
            dt = "true";
          }
          retVal.IsSolid = Convert.ToBoolean(dt);
          try
          {
            dt = record["IsAverage"].ToString();
          }
          catch
          {
            dt = "false";
          }
          retVal.IsAverage = Convert.ToBoolean(dt);
          try
          {
            dt = record["AnalysisLab"].ToString();
          }
          catch
          {
            dt = "";
          }
          retVal.AnalysisLab = dt;
          try
          {
            dt = record["AnalysisNumber"].ToString();
          }
          catch
          {
            dt = "";
          }
          retVal.AnalysisNumber = dt;
          try
          {
            // The record's text is kept without parsing, so its format is whatever ToString gives
            // for the column's type. A database null becomes "" rather than the default date;
            // Validate replaces it later.
            dt = record["AnalysisDate"].ToString();
          }
          catch
          {
            dt = "1980-01-01";
          }
          retVal.AnalysisDate = dt;
          try
          {
            dt = record["SampleDate"].ToString();
          }
          catch
          {
            dt = "1980-01-01";
          }
          retVal.SampleDate = dt;
          try
          {
            dt = record["SampleNumber"].ToString();
          }
          catch
          {
            dt = "";
          }
          retVal.SampleNumber = dt;
          try
          {
            dt = record["SeasonCode"].ToString();
          }
          catch
          {
            dt = "0";
          }
          retVal.SeasonCode = Convert.ToInt32(dt);
          try
          {
            dt = record["DM"].ToString();
          }
          catch
          {
            dt = "0";
          }
          // Turns the "" read from a database null into 0 before conversion. Every double column
          // in this method has this guard.
          if (dt == "")
          dt = "0";
          retVal.DM = Convert.ToDouble(dt);
          try
          {
            dt = record["TotalN"].ToString();
          }
          catch
          {
            dt = "0";
          }
          if (dt == "")
          dt = "0";
          retVal.TotalN = Convert.ToDouble(dt);
          try
          {
            dt = record["NH4"].ToString();
          }
          catch
          {
            dt = "0";
          }
          if (dt == "")
          dt = "0";
          retVal.NH4 = Convert.ToDouble(dt);
          try
          {
            dt = record["N"].ToString();
          }
          catch
          {
            dt = "0";
          }
          if (dt == "")
          dt = "0";
          retVal.N = Convert.ToDouble(dt);
          try
          {
            dt = record["NIncorp"].ToString();
          }
          catch
          {
            dt = "0";
          }
          if (dt == "")
          dt = "0";
          retVal.NIncorp = Convert.ToDouble(dt);
          try
          {
            dt = record["NInject"].ToString();
          }
          catch
          {
            dt = "0";
          }
          if (dt == "")
          dt = "0";
          retVal.NInject = Convert.ToDouble(dt);
          try
          {
            dt = record["P2O5"].ToString();
          }
          catch
          {
            dt = "0";
          }
          if (dt == "")
          dt = "0";
          retVal.P2O5 = Convert.ToDouble(dt);
          try
          {
            dt = record["K2O"].ToString();
          }
          catch
          {
            dt = "0";
          }
          if (dt == "")
          dt = "0";
          retVal.K2O = Convert.ToDouble(dt);
          try
          {
            dt = record["S"].ToString();
          }
          catch
          {
            dt = "0";
          }
          if (dt == "")
          dt = "0";
          retVal.S = Convert.ToDouble(dt);
          try
          {
            dt = record["CollectorName"].ToString();
          }
          catch
          {
            dt = "";
          }
          retVal.CollectorName = dt;
          try
          {
            dt = record["CollectionMethod"].ToString();
          }
          catch
          {
            dt = "0";
          }
          retVal.CollectionMethod = Convert.ToInt32(dt);
          try
          {
            dt = record["SOP"].ToString();
          }
          catch
          {
            dt = "";
          }
          retVal.SOP = dt;
          try
          {
            dt = record["Notes"].ToString();
          }
          catch
          {
            dt = "";
          }
          retVal.Notes = dt;
          // Must stay after the last assignment. Each setter above set IsDirty to true, and only
          // this line lets a freshly read record report itself as unchanged.
          retVal.IsDirty = false;
          return retVal;
        }
        catch
        {
          // Rethrows the original exception unchanged, so any conversion failure reaches the
          // caller of Map.
          throw;
        }
      }
    }

    #endregion Other

    public class Reader : SnapPlusReaderBase<ManureAnalysis>
    {
      /// <summary>
      /// Hands the base reader a new Mapper instance on each call.
      /// </summary>
      protected override MapperBase<ManureAnalysis> GetMapper()
      {
        return new Mapper();
      }
      public Reader() : base() { }
      /// <summary>
      /// Runs the base constructor, then stores the given connection string in the inherited
      /// ConnectionString.
      /// </summary>
      public Reader(string connectionString) : base() { ConnectionString = connectionString; }
    }

  }
}
