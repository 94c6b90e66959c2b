// This file name: mapDifferences.cs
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
  /// Holds one record with a parent ID, a column index and name, and three flags. It tracks unsaved
  /// changes through IsDirty and merges into BasicDataAccess.Data.mapDifferencesList by ID, and
  /// Mapper builds it from data records.
  /// </summary>
  public class mapDifferences: SnapPlusBase<mapDifferences>
  {
    #region Fields (8)
    /// <summary>
    /// Left at Guid.Empty until assigned. Map also uses Guid.Empty when the parentID column is
    /// missing or shorter than a Guid.
    /// </summary>
    private Guid m_parentID;
    private Int32 m_columnIndex;
    private Boolean m_Different;
    private Boolean m_Dismissed;
    private Boolean m_Locked;
    /// <summary>
    /// Starts true for new instances. Every setter except its own sets it true again, and in this
    /// class only Map clears it.
    /// </summary>
    private Boolean m_isDirty = true;
    private Guid m_ID = Guid.NewGuid();
    private String m_columnName = "";
    #endregion Fields

    #region Constructors (1)

    public mapDifferences() : base() { }

    #endregion Constructors

    #region Properties (8)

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
        m_ID = System.Guid.Parse(x);
        IsDirty = true;
      }
    }

    public Guid parentID
    { 
      get
      {
        return m_parentID;
      }
      set
      {
        String x = value.ToString();
        m_parentID = System.Guid.Parse(x);
        IsDirty = true;
      }
    }

    public Int32 columnIndex
    { 
      get
      {
        return m_columnIndex;
      }
      set
      {
        m_columnIndex = value;
        IsDirty = true;
      }
    }

    public String columnName
    { 
      get
      {
        return m_columnName;
      }
      set
      {
        String x = (value == null) ? "" : value;
        m_columnName = x;
        IsDirty = true;
      }
    }

    public Boolean Different
    { 
      get
      {
        return m_Different;
      }
      set
      {
        m_Different = value;
        IsDirty = true;
      }
    }

    public Boolean Dismissed
    { 
      get
      {
        return m_Dismissed;
      }
      set
      {
        m_Dismissed = value;
        IsDirty = true;
      }
    }

    public Boolean Locked
    { 
      get
      {
        return m_Locked;
      }
      set
      {
        m_Locked = value;
        IsDirty = true;
      }
    }

    #endregion Properties

    #region Methods (5)

    // Public Methods (5) 
    public void Validate()
    {
      // When columnName is empty, "" is assigned again, which marks the instance dirty without
      // changing the value.
      if (columnName == null)
      columnName = "";
      if (columnName.Length == 0)
      columnName = "";
    }

    /// <summary>
    /// Appends obj and returns true when no entry shares its ID. Otherwise it copies obj onto the
    /// first match, passes any further matches to Delete, saves the type, and returns false.
    /// </summary>
    public Boolean AddToList(mapDifferences obj,Boolean save)
    {
      List<mapDifferences> dbo = BasicDataAccess.Data.mapDifferencesList.FindAll(f => f.ID.Equals(obj.ID));
      Int32 count = dbo.Count;
      if (count == 0)
      {
        BasicDataAccess.Data.mapDifferencesList.Add(obj);
      }
      else
      {
        mapDifferences tmp = dbo[0];
        // Updates the matched entry in place and keeps its ID.
        tmp = obj.CopyTo(tmp.ID,tmp);
      }
      if (count > 0)
      {
        for (Int32 i = 1; i < count ; i++)
        {
          BasicDataAccess.Data.Delete(dbo[i]);
        }
        // Runs whenever a match existed. With save true as well, the type is saved twice.
        BasicDataAccess.Data.Save(typeof(mapDifferences));
      }
      if (save)
      {
        BasicDataAccess.Data.Save(typeof(mapDifferences));
      }
      return count == 0;
    }

    /// <summary>
    /// Copies every property except IsDirty onto obj, creating obj when it is null. The copied ID
    /// is then replaced by objID when objID is not Guid.Empty.
    /// </summary>
    public mapDifferences CopyTo(Guid objID,mapDifferences obj)
    {
      if (obj == null)
      {
        obj = new mapDifferences();
      }
      obj.ID = ID;
      obj.parentID = parentID;
      obj.columnIndex = columnIndex;
      obj.columnName = columnName;
      obj.Different = Different;
      obj.Dismissed = Dismissed;
      obj.Locked = Locked;
      if (!(objID.Equals(System.Guid.Empty)))
        obj.ID = objID;
      return obj;
    }

    /// <summary>
    /// Needs the exact same runtime type and matching values in every property except IsDirty.
    /// </summary>
    public override bool Equals(object obj) 
    {
      if (obj == null || GetType() != obj.GetType()) 
      {
        return false;
      }
      return
      ID == ((mapDifferences)obj).ID
      && parentID == ((mapDifferences)obj).parentID
      && columnIndex == ((mapDifferences)obj).columnIndex
      && columnName == ((mapDifferences)obj).columnName
      && Different == ((mapDifferences)obj).Different
      && Dismissed == ((mapDifferences)obj).Dismissed
      && Locked == ((mapDifferences)obj).Locked
      ;
    }

    /// <summary>
    /// Only ID feeds the hash, which keeps it consistent with Equals.
    /// </summary>
    public override int GetHashCode()
    {
      return ID.GetHashCode();
    }

    #endregion Methods

    #region Other (2)

    // Nested Classes (2) 

    private class Mapper : MapperBase<mapDifferences>
    {
      /// <summary>
      /// Reads each column inside its own try, falling back to a default when the record lacks the
      /// column. It assigns each value through its setter and clears IsDirty last.
      /// </summary>
      protected override mapDifferences Map(IDataRecord record)
      {
        try
        {
          mapDifferences retVal = new mapDifferences();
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
          // 36 is a hyphenated Guid's text length, so shorter text becomes Guid.Empty. A longer
          // string that TryParse rejects leaves the constructor's new Guid.
          if (dt.Length < 36)
          {
            tmpVal = Guid.Empty;
            dt = tmpVal.ToString();
          }
          if (Guid.TryParse(dt,out tmpVal))
            retVal.ID = tmpVal;
          try
          {
            dt = record["parentID"].ToString();
          }
          catch
          {
            // Unlike ID, a missing parentID column falls back to Guid.Empty rather than a new
            // Guid.
            tmpVal = Guid.Empty;
            dt = tmpVal.ToString();
          }
          if (dt.Length < 36)
          {
            tmpVal = Guid.Empty;
            dt = tmpVal.ToString();
          }
          if (Guid.TryParse(dt,out tmpVal))
            retVal.parentID = tmpVal;
          try
          {
            dt = record["columnIndex"].ToString();
          }
          catch
          {
            dt = "0";
          }
          // There is no empty-string guard here. A database null reads as "", so Convert.ToInt32
          // throws FormatException and Map rethrows it.
          retVal.columnIndex = Convert.ToInt32(dt);
          try
          {
            dt = record["columnName"].ToString();
          }
          catch
          {
            dt = "";
          }
          retVal.columnName = dt;
          try
          {
            dt = record["Different"].ToString();
          }
          catch
          {
            // Missing flag columns default to false. Convert.ToBoolean accepts only "True" or
            // "False" in any letter case.
            dt = "false";
          }
          retVal.Different = Convert.ToBoolean(dt);
          try
          {
            dt = record["Dismissed"].ToString();
          }
          catch
          {
            dt = "false";
          }
          retVal.Dismissed = Convert.ToBoolean(dt);
          try
          {
            dt = record["Locked"].ToString();
          }
          catch
          {
            dt = "false";
          }
          retVal.Locked = Convert.ToBoolean(dt);
          // Must follow every setter call, since each setter set IsDirty to true.
          retVal.IsDirty = false;
          return retVal;
        }
        catch
        {
          // Rethrows unchanged, so a failed conversion reaches the caller of Map.
          throw;
        }
      }
    }

    #endregion Other

    public class Reader : SnapPlusReaderBase<mapDifferences>
    {
      protected override MapperBase<mapDifferences> GetMapper()
      {
        // Supplies a new Mapper to the base reader on each call.
        return new Mapper();
      }
      public Reader() : base() { }
      /// <summary>
      /// Stores the connection string in the inherited ConnectionString after the base constructor
      /// runs.
      /// </summary>
      public Reader(string connectionString) : base() { ConnectionString = connectionString; }
    }

  }
}
