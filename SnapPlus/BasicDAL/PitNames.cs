/*
 * Holds a named pit for a farm, with an ID and a name. Like the other record types, it loads from
 * database rows through the Mapper, merges into BasicDataAccess.Data.PitNamesList by ID and tracks
 * unsaved changes with IsDirty. The name defaults to "missing", and Validate restores that default
 * when the name is empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using BasicDAL.Abstract;

namespace SnapPlus.BasicDAL
{
  public class PitNames : SnapPlusBase<PitNames>
  {
    #region Fields (4) 

    private Guid m_farmID;
    private Guid m_ID = Guid.NewGuid();
    /// <summary>
    /// The "missing" default is also what the Mapper uses when the Name column cannot be read.
    /// </summary>
    private string m_Name = "missing";
    private bool m_isDirty = true;


    #endregion Fields 

    #region Constructors (1) 

    public PitNames()
    { }

    #endregion Constructors 

    #region Properties (5) 

    public bool IsDirty
    {
      get { return m_isDirty; }
      set
      {
        m_isDirty = value;
      }
    }

    public Guid ID
    {
      get { return m_ID; }
      set
      {
        string tmpID = value.ToString();
        m_ID = Guid.Parse(tmpID);
        // Each setter marks the object dirty; only the Mapper clears the flag.
        IsDirty = true;
      }
    }


    public Guid farmID
    {
      get { return m_farmID; }
      set
      {
        string tmpFarmID = value.ToString();
        m_farmID = Guid.Parse(tmpFarmID);
        IsDirty = true;
      }
    }


    public string Name
    {
      get { return m_Name; }
      set
      {
        // Null is stored as an empty string, so Name never returns null.
        string sTmp = value ?? "";
        m_Name = sTmp;
        IsDirty = true;
      }
    }

    public void Validate()
    {
      if (Name == null) Name = "missing";
      // Because the setter turns null into an empty string, this length check is what restores
      // "missing" after an empty or null assignment.
      if (Name.Length == 0) Name = "missing";
    }


    /// <summary>
    /// Appends obj and returns true when no entry has its ID. Otherwise it copies obj onto the
    /// first match, passes later matches to Delete, saves, and returns false. Saving again when
    /// save is true means a merged update can be saved twice.
    /// </summary>
    public bool AddToList(PitNames obj, bool save)
    {
      List<PitNames> lList = BasicDataAccess.Data.PitNamesList.FindAll(f => f.ID.Equals(obj.ID));
      int iCount = lList.Count;

      if (iCount == 0) BasicDataAccess.Data.PitNamesList.Add(obj); 
      else
      {
        PitNames objToUpdate = lList[0];
        objToUpdate = obj.CopyTo(objToUpdate.ID, objToUpdate);
      }

      if (iCount > 0)
      {
        for (int i = 1; i < iCount; i++)
        {
          BasicDataAccess.Data.Delete(lList[i]);
        }
        BasicDataAccess.Data.Save(typeof(PitNames));
      }

      if (save) BasicDataAccess.Data.Save(typeof(PitNames));
      return iCount == 0;
    }
    public override bool Equals(object obj)
    {
      if (obj == null || GetType() != obj.GetType()) return false;

      PitNames objTmp = (PitNames)obj;

      // IsDirty is not compared, and the exact runtime type must match.
      return (ID == objTmp.ID && farmID == objTmp.farmID && Name == objTmp.Name);
    }

    /// <summary>
    /// Copies ID, farmID and Name onto obj (new when obj is null), then uses objID as the ID unless
    /// it is Guid.Empty.
    /// </summary>
    public PitNames CopyTo(Guid objID, PitNames obj)
    {
      if (obj == null) obj = new PitNames();

      obj.ID = ID;
      obj.farmID = farmID;
      obj.Name = Name;

      if (!objID.Equals(Guid.Empty)) obj.ID = objID;

      return obj;
    }

    public override int GetHashCode()
    {
      // Equal objects share an ID, so this agrees with Equals.
      return ID.GetHashCode();
    }



    #endregion Public Methods 

    #region Nested Classes (2) 

    class Mapper : MapperBase<PitNames>
    {
      protected override PitNames Map(IDataRecord record)
      {
        try
        {
          PitNames tPitNames = new PitNames();
          string sTmp = null;
          Guid tmpID;

          try
          { sTmp = record["ID"].ToString(); }
          catch
          {
            // An unreadable ID column gets a fresh Guid, while an unreadable farmID below gets the
            // default Guid.
            Guid guid = Guid.NewGuid();
            sTmp = guid.ToString();
          }
          // Values shorter than the 36-character Guid text, such as an empty one from a database
          // null, become the default Guid's text.
          if (sTmp.Length < 36)
          {
            Guid guid = new Guid();
            sTmp = guid.ToString();
          }
          if (Guid.TryParse(sTmp, out tmpID)) { tPitNames.ID = tmpID; }

          try
          { sTmp = record["farmID"].ToString(); }
          catch
          {
            Guid guid = new Guid();
            sTmp = guid.ToString();
          }
          if (sTmp.Length < 36)
          {
            Guid guid = new Guid();
            sTmp = guid.ToString();
          }
          if (Guid.TryParse(sTmp, out tmpID)) { tPitNames.farmID = tmpID; }

          try { sTmp = record["Name"].ToString(); }
          catch { sTmp = "missing"; }
          // Only an unreadable column gives "missing"; an empty value stays empty until Validate
          // runs.
          tPitNames.Name = sTmp;


          // This must come last, because the setters above set the flag again.
          tPitNames.IsDirty = false;
          return tPitNames;
        }
        catch { throw; }
      }
    }


    /// <summary>
    /// This class will read from the Database and returns a List of PitNames objects.
    /// </summary>
    public class Reader : SnapPlusReaderBase<PitNames>
    {
      #region Methods (1) 

      // Protected Methods (1) 

      protected override MapperBase<PitNames> GetMapper()
      {
        // Supplies this file's Mapper, so the reader maps rows through Map above.
        return new Mapper();
      }

      #endregion Methods 

      #region Constructors (1) 

      public Reader()
      { }

      public Reader(string connectionString)
      {
        // Stores the connection string on the inherited ConnectionString property.
        this.ConnectionString = connectionString;
      }

      #endregion Constructors 
    }

    #endregion Nested Classes 
  }
}
