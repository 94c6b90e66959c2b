/*
 * Holds one FieldYieldGDD row in memory: an ID, a group ID, an integer GDD override and free-text
 * notes. A nested Mapper builds an instance from an IDataRecord, and a nested Reader hands that
 * Mapper to SnapPlusReaderBase. The property setters only store values and do not touch IsDirty,
 * so an instance made with new starts dirty and the Mapper clears the flag as its last step.
 * Equality compares every field while the hash uses only ID, which stays consistent because equal
 * objects share an ID.
 */
using System;
using System.Data;
using BasicDAL.Abstract;
using BasicDAL;
using System.Data.SQLite;

namespace SnapPlus.BasicDAL
{
  public class FieldYieldGDD : SnapPlusBase<FieldYieldGDD>
  {
    #region Constructor
    public FieldYieldGDD() {    }

    #endregion //end Constructor

    #region Private Vars
    /// <summary>
    /// Starts true, so a newly constructed object counts as changed; the Mapper sets it to false
    /// after loading a record.
    /// </summary>
    private bool m_isDirty = true;
    /// <summary>
    /// A fresh random ID for each instance; the Mapper overwrites it when the record supplies a
    /// parsable value.
    /// </summary>
    private Guid m_ID = Guid.NewGuid();
    private Guid m_groupID = new Guid();
    private int m_GDDOverride = new int();
    private string m_Notes = "";

    #endregion //End Private Var

    #region Public Properties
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
    public Guid ID
    {
      get
      {
        return m_ID;
      }
      set
      {
        // Round-trips the Guid through its string form, so the stored value equals the one
        // assigned.
        string Value = value.ToString();
        m_ID = Guid.Parse(Value);
      }
    }
    public Guid groupID
    {
      get
      {
        return m_groupID;
      }
      set
      {
        string Value = value.ToString();
        m_groupID = Guid.Parse(Value);
      }
    }
    public int GDDOverride
    {
      get
      {
        return m_GDDOverride;
      }
      set
      {
        m_GDDOverride = value;
      }
    }
    public string Notes
    {
      get
      {
        return m_Notes;
      }
      set
      {
        // Null is stored as an empty string, so Notes stays non-null after construction and after
        // every assignment.
        String Value = value ?? "";
        m_Notes = Value;
      }
    }

    #endregion //End Public Properties

    public void Validate()
    {
      if (Notes == null) { Notes = ""; }
    }
    public override bool Equals(object obj)
    {
      // This checks for a null value or 2 different item types
      if (obj == null || GetType() != obj.GetType())
      {
        return false;
      }
      // All four fields must match, and Notes is compared as an exact, case-sensitive string.
      bool Results =
        ID == ((FieldYieldGDD)obj).ID &&
        groupID == ((FieldYieldGDD)obj).groupID &&
        GDDOverride == ((FieldYieldGDD)obj).GDDOverride &&
        Notes == ((FieldYieldGDD)obj).Notes;
      return Results;
    }
    /// <summary>
    /// Only ID is hashed; objects that are equal under Equals share an ID, so they get the same
    /// hash.
    /// </summary>
    public override int GetHashCode()
    {
      return ID.GetHashCode();
    }

    #region Nested Mapper class
    private class Mapper : MapperBase<FieldYieldGDD>
    {
      /// <summary>
      /// Reads each column by name inside its own try; when the indexer throws, the catch
      /// substitutes a default. A null column arrives as an empty string from DBNull.ToString.
      /// </summary>
      protected override FieldYieldGDD Map(IDataRecord record)
      {

        FieldYieldGDD item = new FieldYieldGDD();

        string sValue = null;
        Guid gguid;
        try
        {
          try
          {
            sValue = record["ID"].ToString();
          }
          catch
          {
            // A missing ID column yields a new random Guid, so the item still gets a unique ID.
            Guid gTemp = Guid.NewGuid();
            sValue = gTemp.ToString();
          }
          // Any value shorter than the 36-character hyphenated Guid form, such as the empty string
          // from a null ID, becomes the empty Guid rather than a random one.
          if (sValue.Length < 36)
          {
            Guid gTemp = new Guid();
            sValue = gTemp.ToString();
          }
          // A string of 36 or more characters that still fails to parse leaves the item's existing
          // random ID in place.
          if (Guid.TryParse(sValue, out gguid))
          {
            item.ID = gguid;
          }
          try
          {
            sValue = record["groupID"].ToString();
          }
          catch
          {
            // Unlike ID, a missing groupID column falls back to the empty Guid, which is also
            // groupID's default.
            Guid gTemp = new Guid();
            sValue = gTemp.ToString();
          }
          if (sValue.Length < 36)
          {
            Guid gTemp = new Guid();
            sValue = gTemp.ToString();
          }
          if (Guid.TryParse(sValue, out gguid))
          {
            item.groupID = gguid;
          }
          try
          {
            sValue = record["GDDOverride"].ToString();
          }
          catch
          {
            sValue = "0";
          }
          // An empty string from a null column is read as zero, like a missing column.
          if (sValue.Length == 0)
          {
            sValue = "0";
          }
          // Non-numeric text throws FormatException here, and the outer catch rethrows it
          // unchanged.
          item.GDDOverride = Convert.ToInt32(sValue);
          try
          {
            sValue = record["Notes"].ToString();
          }
          catch
          {
            sValue = "";
          }
          item.Notes = sValue;

          //End of the Mapper, set the IsDirty flag to false
          item.IsDirty = false;

          return item;
        }
        catch { throw; }
      }
    }

    #endregion //end Mapper

    #region Nested Reader
    public class Reader : SnapPlusReaderBase<FieldYieldGDD>
    {
      /// <summary>
      /// Mapper is private, so this override is how the base reader class obtains it.
      /// </summary>
      protected override MapperBase<FieldYieldGDD> GetMapper()
      {
        return new Mapper();
      }
      #region Constructors
      public Reader()
      { }
      /// <summary>
      /// Stores the connection string on the base reader class; the parameterless constructor
      /// leaves the base default.
      /// </summary>
      public Reader(string connectionString)
      {
        base.ConnectionString = connectionString;
      }
    
      #endregion //end Constructors
    }

   
      #endregion
  }
}
