// This file name: mapAnnotations.cs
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
  /// instances into BasicDataAccess.Data.mapAnnotationsList by ID. Mapper builds instances from
  /// data records, and Reader supplies that Mapper.
  /// </summary>
  public class mapAnnotations: SnapPlusBase<mapAnnotations>
  {
    #region Fields (12)
    /// <summary>
    /// Starts true so new instances count as unsaved. Every setter except IsDirty's own sets it
    /// true again, and in this class only Map clears it.
    /// </summary>
    private Boolean m_isDirty = true;
    private Guid m_ID = Guid.NewGuid();
    private String m_SnapMapFarmID = "";
    private String m_snapmapfeatureid = "";
    private Boolean m_IsActive = true;
    private Boolean m_HasChanged = true;
    /// <summary>
    /// rotation and fontsize start at -1, the same value Map falls back to for those columns.
    /// </summary>
    private Int32 m_rotation = -1;
    private Int32 m_fontsize = -1;
    private String m_FeatureClass = "";
    private String m_annotext = "";
    private String m_Notes = "";
    private String m_GeoFeature = "";
    #endregion Fields

    #region Constructors (1)

    public mapAnnotations() : base() { }

    #endregion Constructors

    #region Properties (12)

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
        String x = value.ToString();
        // Round-trips the Guid through its text form, which keeps the same value, then marks the
        // instance dirty.
        m_ID = System.Guid.Parse(x);
        IsDirty = true;
      }
    }

    public String SnapMapFarmID
    { 
      get
      {
        return m_SnapMapFarmID;
      }
      set
      {
        String x = (value == null) ? "" : value;
        m_SnapMapFarmID = x;
        IsDirty = true;
      }
    }

    public String snapmapfeatureid
    { 
      get
      {
        return m_snapmapfeatureid;
      }
      set
      {
        String x = (value == null) ? "" : value;
        m_snapmapfeatureid = x;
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

    public Boolean HasChanged
    { 
      get
      {
        return m_HasChanged;
      }
      set
      {
        // HasChanged and IsDirty are separate flags. Assigning HasChanged, even to false, still
        // sets IsDirty to true.
        m_HasChanged = value;
        IsDirty = true;
      }
    }

    public Int32 rotation
    { 
      get
      {
        return m_rotation;
      }
      set
      {
        m_rotation = value;
        IsDirty = true;
      }
    }

    public Int32 fontsize
    { 
      get
      {
        return m_fontsize;
      }
      set
      {
        m_fontsize = value;
        IsDirty = true;
      }
    }

    public String FeatureClass
    { 
      get
      {
        return m_FeatureClass;
      }
      set
      {
        String x = (value == null) ? "" : value;
        m_FeatureClass = x;
        IsDirty = true;
      }
    }

    public String annotext
    { 
      get
      {
        return m_annotext;
      }
      set
      {
        String x = (value == null) ? "" : value;
        m_annotext = x;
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

    public String GeoFeature
    { 
      get
      {
        return m_GeoFeature;
      }
      set
      {
        String x = (value == null) ? "" : value;
        m_GeoFeature = x;
        IsDirty = true;
      }
    }

    #endregion Properties

    #region Methods (5)

    // Public Methods (5) 
    public void Validate()
    {
      // SnapMapFarmID and snapmapfeatureid are only checked for null. FeatureClass, annotext,
      // Notes and GeoFeature also get "" assigned again when empty, which marks the instance dirty
      // without changing any value.
      if (SnapMapFarmID == null)
      SnapMapFarmID = "";
      if (snapmapfeatureid == null)
      snapmapfeatureid = "";
      if (FeatureClass == null)
      FeatureClass = "";
      if (FeatureClass.Length == 0)
      FeatureClass = "";
      if (annotext == null)
      annotext = "";
      if (annotext.Length == 0)
      annotext = "";
      if (Notes == null)
      Notes = "";
      if (Notes.Length == 0)
      Notes = "";
      if (GeoFeature == null)
      GeoFeature = "";
      if (GeoFeature.Length == 0)
      GeoFeature = "";
    }

    /// <summary>
    /// Returns true only when obj is appended as a new list entry. Otherwise obj's values are
    /// copied onto the first entry with the same ID, any further matches are passed to Delete, and
    /// the type is saved.
    /// </summary>
    public Boolean AddToList(mapAnnotations obj,Boolean save)
    {
      List<mapAnnotations> dbo = BasicDataAccess.Data.mapAnnotationsList.FindAll(f => f.ID.Equals(obj.ID));
      Int32 count = dbo.Count;
      if (count == 0)
      {
        BasicDataAccess.Data.mapAnnotationsList.Add(obj);
      }
      else
      {
        mapAnnotations tmp = dbo[0];
        // Updates the existing list entry in place. CopyTo returns the same reference and keeps
        // that entry's ID.
        tmp = obj.CopyTo(tmp.ID,tmp);
      }
      if (count > 0)
      {
        for (Int32 i = 1; i < count ; i++)
        {
          BasicDataAccess.Data.Delete(dbo[i]);
        }
        // Runs whenever a match existed. When save is also true, Save runs a second time below.
        BasicDataAccess.Data.Save(typeof(mapAnnotations));
      }
      if (save)
      {
        BasicDataAccess.Data.Save(typeof(mapAnnotations));
      }
      return count == 0;
    }

    /// <summary>
    /// Copies every property except IsDirty, HasChanged included, onto obj, creating obj when it is
    /// null. A non-empty objID then replaces the copied ID.
    /// </summary>
    public mapAnnotations CopyTo(Guid objID,mapAnnotations obj)
    {
      if (obj == null)
      {
        obj = new mapAnnotations();
      }
      obj.ID = ID;
      obj.SnapMapFarmID = SnapMapFarmID;
      obj.snapmapfeatureid = snapmapfeatureid;
      obj.IsActive = IsActive;
      obj.HasChanged = HasChanged;
      obj.rotation = rotation;
      obj.fontsize = fontsize;
      obj.FeatureClass = FeatureClass;
      obj.annotext = annotext;
      obj.Notes = Notes;
      obj.GeoFeature = GeoFeature;
      if (!(objID.Equals(System.Guid.Empty)))
        obj.ID = objID;
      return obj;
    }

    /// <summary>
    /// Needs the exact same runtime type and matching values in every property except IsDirty. Two
    /// instances that differ only in HasChanged are therefore unequal.
    /// </summary>
    public override bool Equals(object obj) 
    {
      if (obj == null || GetType() != obj.GetType()) 
      {
        return false;
      }
      return
      ID == ((mapAnnotations)obj).ID
      && SnapMapFarmID == ((mapAnnotations)obj).SnapMapFarmID
      && snapmapfeatureid == ((mapAnnotations)obj).snapmapfeatureid
      && IsActive == ((mapAnnotations)obj).IsActive
      && HasChanged == ((mapAnnotations)obj).HasChanged
      && rotation == ((mapAnnotations)obj).rotation
      && fontsize == ((mapAnnotations)obj).fontsize
      && FeatureClass == ((mapAnnotations)obj).FeatureClass
      && annotext == ((mapAnnotations)obj).annotext
      && Notes == ((mapAnnotations)obj).Notes
      && GeoFeature == ((mapAnnotations)obj).GeoFeature
      ;
    }

    /// <summary>
    /// Uses only ID, so equal instances hash alike. Changing ID alters the hash of an instance
    /// already stored in a hash-based collection.
    /// </summary>
    public override int GetHashCode()
    {
      return ID.GetHashCode();
    }

    #endregion Methods

    #region Other (2)

    // Nested Classes (2) 

    private class Mapper : MapperBase<mapAnnotations>
    {
      /// <summary>
      /// A missing ID column gets a new Guid, and an unreadable text column becomes "". The
      /// rotation and fontsize columns fall back to -1 when they are unreadable or empty.
      /// </summary>
      protected override mapAnnotations Map(IDataRecord record)
      {
        // Each assignment below goes through a setter that sets IsDirty again. The clearing step
        // therefore has to come last.
        try
        {
          mapAnnotations retVal = new mapAnnotations();
          String dt = null;
          Guid tmpVal;
          try
          {
            dt = record["ID"].ToString();
          }
          catch
          {
            tmpVal = Guid.NewGuid();
            dt = tmpVal.ToString();
          }
          // Shorter than a hyphenated Guid's 36 characters means it becomes Guid.Empty. A longer
          // string that TryParse rejects leaves the constructor's new Guid as the ID.
          if (dt.Length < 36)
          {
            tmpVal = Guid.Empty;
            dt = tmpVal.ToString();
          }
          if (Guid.TryParse(dt,out tmpVal))
            retVal.ID = tmpVal;
          try
          {
            // SnapMapFarmID and snapmapfeatureid are stored as plain text; they are not parsed as
            // Guids.
            dt = record["SnapMapFarmID"].ToString();
          }
          catch
          {
            dt = "";
          }
          retVal.SnapMapFarmID = dt;
          try
          {
            dt = record["snapmapfeatureid"].ToString();
          }
          catch
          {
            dt = "";
          }
          retVal.snapmapfeatureid = dt;
          try
          {
            dt = record["IsActive"].ToString();
          }
          catch
          {
            dt = "true";
          }
          // Convert.ToBoolean accepts only "True" or "False" in any letter case. A database null
          // reads as "", which throws FormatException and leaves Map through the rethrow below.
          retVal.IsActive = Convert.ToBoolean(dt);
          try
          {
            dt = record["HasChanged"].ToString();
          }
          catch
          {
            dt = "true";
          }
          retVal.HasChanged = Convert.ToBoolean(dt);
          try
          {
            dt = record["rotation"].ToString();
          }
          catch
          {
            dt = "-1";
          }
          // For example, "45" gives 45 and "" gives -1. Text that is not a whole number, such as
          // "4.5", makes Convert.ToInt32 throw FormatException.
          retVal.rotation = Convert.ToInt32(dt.Length == 0 ? "-1" : dt);
          try
          {
            dt = record["fontsize"].ToString();
          }
          catch
          {
            dt = "-1";
          }
          retVal.fontsize = Convert.ToInt32(dt.Length == 0 ? "-1" : dt);
          try
          {
            dt = record["FeatureClass"].ToString();
          }
          catch
          {
            dt = "";
          }
          retVal.FeatureClass = dt;
          try
          {
            dt = record["annotext"].ToString();
          }
          catch
          {
            dt = "";
          }
          retVal.annotext = dt;
          try
          {
            dt = record["Notes"].ToString();
          }
          catch
          {
            dt = "";
          }
          retVal.Notes = dt;
          try
          {
            dt = record["GeoFeature"].ToString();
          }
          catch
          {
            dt = "";
          }
          retVal.GeoFeature = dt;
          // Placed after every setter call, so a freshly read record reports no unsaved changes.
          retVal.IsDirty = false;
          return retVal;
        }
        catch
        {
          // Rethrows unchanged, so conversion failures reach the caller of Map.
          throw;
        }
      }
    }

    #endregion Other

    public class Reader : SnapPlusReaderBase<mapAnnotations>
    {
      protected override MapperBase<mapAnnotations> GetMapper()
      {
        // Gives the base reader a new Mapper on each call.
        return new Mapper();
      }
      public Reader() : base() { }
      /// <summary>
      /// Stores the supplied connection string in the inherited ConnectionString after the base
      /// constructor runs.
      /// </summary>
      public Reader(string connectionString) : base() { ConnectionString = connectionString; }
    }

  }
}
