/*
 * Holds one animal group record for a farm: its own ID, the owning farm ID, a group name and a
 * type, each kept in a DejaVu UndoRedo holder. The record moves between database rows and the
 * shared in-memory list. Setters act only when the value really changes, then set IsDirty and call
 * OnPropertyChanged. The nested Reader gives its base class the private Mapper, which turns each
 * row into an instance and clears IsDirty once every field is set. AddToList merges an instance
 * into DataAccess.Data.AnimalGroupsList by ID, using CopyTo to overwrite an existing entry and
 * deleting any later entries that share the ID.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DejaVu;
using DejaVu.Collections.Generic;


using DejaDAL.Abstract;

namespace SnapPlus.DejaDAL
{
  public class AnimalGroups : SnapPlusBase<AnimalGroups>
  {
    private bool m_isDirty = true;
    /// <summary>
    /// A new instance gets a random ID. The mapper replaces it when the row holds a parsable value.
    /// </summary>
    private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
    private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", Guid.Empty);

    private UndoRedo<string> m_AnimalGroup = new UndoRedo<string>("AnimalGroup", "None");
    private UndoRedo<string> m_AnimalType = new UndoRedo<string>("AnimalType", "None");


    public AnimalGroups()
    {
      _AnimalGroups(true);
    }

    public AnimalGroups(bool type)
    {
      _AnimalGroups(type);

    }

    private void _AnimalGroups(bool type)
    {
      this.IsDirty = false;

      this.UndoVisible = type;
    }

    public bool UndoVisible { get; set; }

    public bool IsDirty
    {
      get
      { return m_isDirty; }
      set
      {
        m_isDirty = value;
      }
    }

    public Guid ID
    {
      get { return m_ID.Value; }
      set
      {
        if (value != m_ID.Value)
        {
          string newVal = value.ToString();
          string newLogstr = GetType().Name + ".ID " + newVal;
          if (this.UndoVisible && newVal != Guid.Empty.ToString())
          {
            m_ID.Value = Guid.Parse(newVal);
            this.IsDirty = true;
            OnPropertyChanged("ID");
          }
          else
          {
            m_ID.Value = Guid.Parse(newVal);
            this.IsDirty = true;
            OnPropertyChanged("ID");
          }
        }
      }
    }

    public Guid farmID
    {
      get { return m_farmID.Value; }
      set
      {
        if (value != m_farmID.Value)
        {
          string newVal = value.ToString();
          string newLogstr = GetType().Name + ".farmID " + newVal;
          if (this.UndoVisible && newVal != Guid.Empty.ToString())
          {
            m_farmID.Value = Guid.Parse(newVal);
            this.IsDirty = true;
            OnPropertyChanged("farmID");
          }
          else
          {
            m_farmID.Value = Guid.Parse(newVal);
            this.IsDirty = true;
            OnPropertyChanged("farmID");
          }
        }
      }
    }

    public string AnimalGroup
    {
      get { return m_AnimalGroup.Value; }
      set
      {
        // A null value is stored as an empty string, so this getter does not return null after a
        // set. Validate later turns that empty string into "None".
        if (value != m_AnimalGroup.Value)
        {
          string newVal = value ?? "";
          string newLogstr = GetType().Name + ".AnimalGroup " + newVal;
          if (this.UndoVisible)
          {
            m_AnimalGroup.Value = newVal;
            this.IsDirty = true;
            OnPropertyChanged("AnimalGroup");
          }
          else
          {
            m_AnimalGroup.Value = newVal;
            this.IsDirty = true;
            OnPropertyChanged("AnimalGroup");
          }
        }
      }
    }

    public string AnimalType
    {
      get { return m_AnimalType.Value; }
      set
      {
        if (value != m_AnimalType.Value)
        {
          string newVal = value ?? "";
          string newLogstr = GetType().Name + ".AnimalType " + newVal;
          if (this.UndoVisible)
          {
            m_AnimalType.Value = newVal;
            this.IsDirty = true;
            OnPropertyChanged("AnimalType");
          }
          else
          {
            m_AnimalType.Value = newVal;
            this.IsDirty = true;
            OnPropertyChanged("AnimalType");
          }
        }
      }
    }


    /// <summary>
    /// Replaces a null or empty group or type with "None" through the setters, so any replacement
    /// marks the record dirty.
    /// </summary>
    public void Validate()
    {
      if (AnimalGroup == null)
      { this.AnimalGroup = "None"; }
      if (this.AnimalGroup.Length == 0)
      { this.AnimalGroup = "None"; }
      if (AnimalType == null)
      { this.AnimalType = "None"; }
      if (this.AnimalType.Length == 0)
      { this.AnimalType = "None"; }
    }

    /// <summary>
    /// Merges obj into the shared list by ID and returns true only when obj was appended. Example:
    /// with three matches, obj itself is not added. Its values are copied onto the first match,
    /// which keeps its place in the list. The other two are passed to DataAccess.Data.Delete, and
    /// the type is saved. That save runs whenever a match existed, even with save false. When
    /// nothing matched, the list is saved only if save is true.
    /// </summary>
    public bool AddToList(AnimalGroups obj, bool save)
    {
      List<AnimalGroups> ll = DataAccess.Data.AnimalGroupsList.FindAll(
                                              delegate (AnimalGroups f)
                                              {
                                                return f.ID.Equals(obj.ID);
                                              }
                                          );

      int count = ll.Count;
      if (count == 0)
      {
        DataAccess.Data.AnimalGroupsList.Add(obj);
      }
      else
      {
        AnimalGroups S = ll[0];
        S = obj.CopyTo(S.ID, S);
      }

      // remove extra AnimalGroups
      if (count > 0)
      {
        for (int i = 1; i < count; i++)
        {
          DataAccess.Data.Delete(ll[i]);
        }
        DataAccess.Data.Save(typeof(AnimalGroups), false);
      }

      if (save)
      { DataAccess.Data.Save(typeof(AnimalGroups), false); }

      return (count == 0);
    }

    /// <summary>
    /// Copies every field onto obj, creating a new instance when obj is null, and returns it. The
    /// ID is copied and then replaced by objID unless objID is Guid.Empty, so CopyTo(Guid.Empty,
    /// null) gives a copy with the same ID. Values go through the setters, so obj becomes dirty
    /// only where a field actually differed.
    /// </summary>
    public AnimalGroups CopyTo(Guid objID, AnimalGroups obj)
    {
      if (obj == null)
      {
        obj = new AnimalGroups();
      }

      obj.ID = this.ID;
      obj.farmID = this.farmID;
      obj.AnimalGroup = this.AnimalGroup;
      obj.AnimalType = this.AnimalType;

      if (!objID.Equals(Guid.Empty))
      {
        obj.ID = objID;
      }

      return obj;
    }

    public override bool Equals(object obj)
    {
      if (obj == null || GetType() != obj.GetType())
      {
        return false;
      }

      return ((ID == ((AnimalGroups)obj).ID)
              && (farmID == ((AnimalGroups)obj).farmID)
              && (AnimalGroup == ((AnimalGroups)obj).AnimalGroup)
              && (AnimalType == ((AnimalGroups)obj).AnimalType)
      );
    }

    /// <summary>
    /// Hashes ID alone. Equals also requires equal IDs, so equal records share a hash code.
    /// </summary>
    public override int GetHashCode()
    {
      return ID.GetHashCode();
    }

    private class Mapper : MapperBase<AnimalGroups>
    {
      /// <summary>
      /// Builds a record from one row, reading each column by name. When a column is absent, the
      /// indexer throws and the catch supplies a default. A database null converts to an empty
      /// string instead. For a GUID column, text shorter than 36 characters becomes Guid.Empty, so
      /// a null ID gives Guid.Empty while a missing ID column gives a new random Guid. Longer text
      /// that fails TryParse leaves the constructor's value.
      /// </summary>
      protected override AnimalGroups Map(IDataRecord record)
      {
        try
        {
          AnimalGroups AnimalGroups = new AnimalGroups();

          string newVal = null;
          Guid temp;

          try { newVal = record["ID"].ToString(); }
          catch
          { temp = Guid.NewGuid(); newVal = temp.ToString(); }
          if (newVal.Length < 36) { temp = Guid.Empty; newVal = temp.ToString(); }
          if (Guid.TryParse(newVal, out temp)) { AnimalGroups.ID = temp; }

          try { newVal = record["farmID"].ToString(); }
          catch
          { temp = Guid.Empty; newVal = temp.ToString(); }
          if (newVal.Length < 36) { temp = Guid.Empty; newVal = temp.ToString(); }
          if (Guid.TryParse(newVal, out temp)) { AnimalGroups.farmID = temp; }

          // A missing column gives "None", but a null value gives an empty string, which stays
          // empty until Validate runs.
          try { newVal = record["AnimalGroup"].ToString(); }
          catch
          { newVal = "None"; }
          AnimalGroups.AnimalGroup = newVal;
          try { newVal = record["AnimalType"].ToString(); }
          catch
          { newVal = "None"; }
          AnimalGroups.AnimalType = newVal;

          // The setters above set IsDirty, so it is cleared last to make a freshly loaded record
          // read as unchanged.
          AnimalGroups.IsDirty = false;

          return AnimalGroups;
        }
        catch { throw; }
      }

      /// <summary>
      /// Maps rows until the reader is exhausted. If any row throws, the exception propagates and
      /// the rows already mapped are not returned.
      /// </summary>
      public UndoRedoList<AnimalGroups> MapAll(IDataReader reader)
      {
        UndoRedoList<AnimalGroups> AnimalGroupss = new UndoRedoList<AnimalGroups>();
        while (reader.Read())
        {
          try { AnimalGroupss.Add(Map(reader)); }
          catch { throw; }
        }
        return AnimalGroupss;
      }
    }

    /// <summary>
    /// Supplies the private Mapper to the base reader. The optional connection string goes into the
    /// inherited ConnectionString property.
    /// </summary>
    public class Reader : SnapPlusReaderBase<AnimalGroups>
    {
      protected override MapperBase<AnimalGroups> GetMapper()
      {
        return new AnimalGroups.Mapper();
      }

      public Reader() { }

      public Reader(string connectionString)
      {
        ConnectionString = connectionString;
      }
    }
  }
}
