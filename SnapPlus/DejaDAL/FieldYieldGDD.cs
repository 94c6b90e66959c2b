/*
 * Holds one FieldYieldGDD row with undo and redo support, keeping each field in a DejaVu UndoRedo
 * value. Each setter ignores a value equal to the current one. Otherwise it changes the field
 * inside an UndoRedoManager transaction, sets IsDirty, commits and raises PropertyChanged.
 * UndoVisible decides whether the transaction opens with Start or StartInvisible, and for the two
 * Guid fields so does whether the new value is the empty Guid. The nested Mapper loads records
 * through these same setters and then clears IsDirty, and the nested Reader hands it to
 * SnapPlusReaderBase.
 */
using System;
using System.Data;
using BasicDAL;
using DejaDAL;
using DejaDAL.Abstract;
using DejaVu;
using DejaVu.Collections.Generic;

namespace SnapPlus.DejaDAL
{
  public class FieldYieldGDD : SnapPlusBase<FieldYieldGDD>
  {
    #region Constructor
    public FieldYieldGDD()
    {
      // The parameterless form sets UndoVisible to true, so edits open Start transactions unless a
      // Guid is set to empty.
      _FieldYieldGDD(true);
    }
    public FieldYieldGDD(bool type)
    {
      _FieldYieldGDD(type);
    }
    private void _FieldYieldGDD(bool type)
    {
      // Field initializers run before this body, so m_isDirty's initial true is overwritten and a
      // new object starts clean. The instance also subscribes OnUndoRedoManager_UndoRedoDone to
      // the static UndoRedoDone event.
      this.IsDirty = false;
      this.UndoVisible = type;
      UndoRedoManager.UndoRedoDone += new EventHandler<UndoRedoDoneEventArgs>(OnUndoRedoManager_UndoRedoDone);
    }
    #endregion //end Constructor

    #region Private Vars
    private bool m_isDirty = true;
    /// <summary>
    /// Each UndoRedo wrapper gets the same name as its property; ID starts as a new random Guid.
    /// </summary>
    private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
    private UndoRedo<Guid> m_groupID = new UndoRedo<Guid>("groupID", new Guid());
    private UndoRedo<int> m_GDDOverride = new UndoRedo<int>("GDDOverride", 0);
    private UndoRedo<string> m_Notes = new UndoRedo<string>("Notes", "");
    #endregion //End Private Var

    #region Public Properties
    /// <summary>
    /// Set from the constructor argument; false sends every change through StartInvisible.
    /// </summary>
    public bool UndoVisible { get; set; }
    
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
        return m_ID.Value;
      }
      set
      {
        // An equal value returns at once, with no transaction, no dirty flag and no
        // PropertyChanged.
        if (value != m_ID.Value)
        {
          string newValue = value.ToString();
          // The key joins the type name, the property and the new value, for example
          // "FieldYieldGDD.ID " followed by the Guid string.
          string undoKey = this.GetType().Name + ".ID " + newValue;
          string compareValue = newValue;
          Guid compareGuid = new Guid();
          // The new value is compared as text with the empty Guid's string, so setting ID to
          // Guid.Empty uses StartInvisible even when UndoVisible is true.
          bool bUndoHidden = compareValue == compareGuid.ToString();
          if (this.UndoVisible && !bUndoHidden)
          {
            using (UndoRedoManager.Start(undoKey))
            {
              // The value is set and IsDirty raised before Commit; PropertyChanged follows only
              // after the using block has ended.
              m_ID.Value = Guid.Parse(newValue);
              this.IsDirty = true;
              UndoRedoManager.Commit();
            }
            this.OnPropertyChanged("ID");
          }
          else
          {
            using (UndoRedoManager.StartInvisible(undoKey))
            {
              m_ID.Value = Guid.Parse(newValue);
              this.IsDirty = true;
              UndoRedoManager.Commit();
            }
            this.OnPropertyChanged("ID");
          }
        }
      }
    }
    public Guid groupID
    {
      get
      {
        return m_groupID.Value;
      }
      set
      {
        if (value != m_groupID.Value)
        {
          string newValue = value.ToString();
          string undoKey = this.GetType().Name + ".groupID " + newValue;
          string compareValue = newValue;
          Guid compareGuid = new Guid();
          // As with ID, moving groupID to the empty Guid uses StartInvisible regardless of
          // UndoVisible.
          bool bUndoHidden = compareValue == compareGuid.ToString();
          if (this.UndoVisible && !bUndoHidden)
          {
            using (UndoRedoManager.Start(undoKey))
            {
              m_groupID.Value = Guid.Parse(newValue);
              this.IsDirty = true;
              UndoRedoManager.Commit();
            }
            this.OnPropertyChanged("groupID");
          }
          else
          {
            using (UndoRedoManager.StartInvisible(undoKey))
            {
              m_groupID.Value = Guid.Parse(newValue);
              this.IsDirty = true;
              UndoRedoManager.Commit();
            }
            this.OnPropertyChanged("groupID");
          }
        }
      }
    }
    public int GDDOverride
    {
      get
      {
        return m_GDDOverride.Value;
      }
      set
      {
        if (value != m_GDDOverride.Value)
        {
          // There is no empty-value test here, so with UndoVisible true, setting 0 still opens a
          // Start transaction. Setting 5 gives the key "FieldYieldGDD.GDDOverride 5".
          string undoKey = this.GetType().Name + ".GDDOverride " + value;
          if (this.UndoVisible)
          {
            using (UndoRedoManager.Start(undoKey))
            {
              m_GDDOverride.Value = value;
              this.IsDirty = true;
              UndoRedoManager.Commit();
            }
            this.OnPropertyChanged("GDDOverride");
          }
          else
          {
            using (UndoRedoManager.StartInvisible(undoKey))
            {
              m_GDDOverride.Value = value;
              this.IsDirty = true;
              UndoRedoManager.Commit();
            }
            this.OnPropertyChanged("GDDOverride");
          }
        }
      }
    }
    public string Notes
    {
      get
      {
        return m_Notes.Value;
      }
      set
      {
        // The comparison uses the raw value, so assigning null while Notes is "" still runs a
        // transaction that stores "" again and sets IsDirty.
        if (value != m_Notes.Value)
        {
          string newValue = value ?? "";
          string undoKey = this.GetType().Name + ".Notes " + newValue;
          if (this.UndoVisible)
          {
            using (UndoRedoManager.Start(undoKey))
            {
              m_Notes.Value = newValue;
              this.IsDirty = true;
              UndoRedoManager.Commit();
            }
            this.OnPropertyChanged("Notes");
          }
          else
          {
            using (UndoRedoManager.StartInvisible(undoKey))
            {
              m_Notes.Value = newValue;
              this.IsDirty = true;
              UndoRedoManager.Commit();
            }
            this.OnPropertyChanged("Notes");
          }
        }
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
      // All four fields must match; the hash below uses only ID, which equal objects share.
      bool Results =
        ID == ((FieldYieldGDD)obj).ID &&
        groupID == ((FieldYieldGDD)obj).groupID &&
        GDDOverride == ((FieldYieldGDD)obj).GDDOverride &&
        Notes == ((FieldYieldGDD)obj).Notes;
      return Results;
    }
    public override int GetHashCode()
    {
      return ID.GetHashCode();
    }

    #region Nested Mapper class
    private class Mapper : MapperBase<FieldYieldGDD>
    {
      protected override FieldYieldGDD Map(IDataRecord record)
      {

        // The item is built with UndoVisible true, so each mapped field that differs from its
        // current value opens a Start transaction, or StartInvisible for an empty Guid, and sets
        // IsDirty. The flag is cleared once mapping ends.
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
            // A missing ID column yields a new random Guid; a null or short value becomes the
            // empty Guid below.
            Guid gTemp = Guid.NewGuid();
            sValue = gTemp.ToString();
          }
          if (sValue.Length < 36)
          {
            Guid gTemp = new Guid();
            sValue = gTemp.ToString();
          }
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
            // A missing groupID column falls back to the empty Guid, which is groupID's default,
            // so its setter makes no change.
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
          // A null GDDOverride column reads as "", which Convert.ToInt32 rejects with
          // FormatException; the outer catch rethrows it.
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
      
      /// <summary>
      /// Calls Map for each row until Read returns false, so no rows give an empty list. An
      /// exception on any row propagates, and the list built so far is discarded.
      /// </summary>
      public UndoRedoList<FieldYieldGDD> MapAll(IDataReader reader)
      {
        UndoRedoList<FieldYieldGDD> items = new UndoRedoList<FieldYieldGDD>();
        while (reader.Read())
        {
          try
          {
            items.Add(Map(reader));
          }
          catch { throw; }
        }
        return items;
      }
    }

    #endregion //end Mapper

      #region Nested Reader
      public class Reader : SnapPlusReaderBase<FieldYieldGDD>
      {
        /// <summary>
        /// Mapper is private, so this override is how the base reader obtains it.
        /// </summary>
        protected override MapperBase<FieldYieldGDD> GetMapper()
        {
          return new Mapper();
        }
        #region Constructors
        public Reader()
        { }
        public Reader(string connectionString)
        {
          // Stores the connection string on the base reader class.
          base.ConnectionString = connectionString;
        }

        #endregion //end Constructors
      }

      #endregion
    }
}
