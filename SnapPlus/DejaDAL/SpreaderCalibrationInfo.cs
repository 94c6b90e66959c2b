/*
 * Holds one spreader calibration record, each field kept in a DejaVu UndoRedo holder. The fields
 * are its own ID, a farm ID, a source ID, size units and value, a calibration rate, and free-text
 * date, method and notes. Setters act only on a real change, storing null strings as empty text,
 * then set IsDirty and call OnPropertyChanged. The nested Reader supplies the private Mapper,
 * which converts each row into an instance. It substitutes defaults for missing or null columns
 * and clears IsDirty at the end. AddToList merges an instance into
 * DataAccess.Data.SpreaderCalibrationInfoList by ID, updating the first existing match through
 * CopyTo and deleting later duplicates.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DejaVu;
using DejaVu.Collections.Generic;


using DejaDAL.Abstract;

namespace SnapPlus.DejaDAL
{
  public class SpreaderCalibrationInfo : SnapPlusBase<SpreaderCalibrationInfo>
  {
    /// <summary>
    /// Starts true, but both constructors clear it, so a new instance reads as clean until a setter
    /// changes a value.
    /// </summary>
    private bool m_isDirty = true;
    /// <summary>
    /// A new instance gets a random ID, which the mapper replaces when the row holds a parsable
    /// one. Farm and source IDs start empty.
    /// </summary>
    private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
    private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", Guid.Empty);

    private UndoRedo<Guid> m_sourceID = new UndoRedo<Guid>("sourceID", Guid.Empty);

    /// <summary>
    /// Size units default to "tons", the same text Validate and the mapper fall back to.
    /// </summary>
    private UndoRedo<string> m_SizeUnits = new UndoRedo<string>("SizeUnits", "tons");
    private UndoRedo<double> m_SizeValue = new UndoRedo<double>("SizeValue", 0);
    private UndoRedo<double> m_CalibrationRate = new UndoRedo<double>("CalibrationRate", 0);
    /// <summary>
    /// The date is kept as plain text. Nothing here parses or checks its format.
    /// </summary>
    private UndoRedo<string> m_CalibrationDate = new UndoRedo<string>("CalibrationDate", "");
    private UndoRedo<string> m_Method = new UndoRedo<string>("Method", "");
    private UndoRedo<string> m_Notes = new UndoRedo<string>("Notes", "");


    public SpreaderCalibrationInfo()
    {
      _SpreaderCalibrationInfo(true);
    }

    public SpreaderCalibrationInfo(bool type)
    {
      _SpreaderCalibrationInfo(type);
    }

    private void _SpreaderCalibrationInfo(bool type)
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
        // Assigning the current ID changes nothing: IsDirty is left as it was and no change event
        // is raised.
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

    public Guid sourceID
    {
      get { return m_sourceID.Value; }
      set
      {
        if (value != m_sourceID.Value)
        {
          string newVal = value.ToString();
          string newLogstr = GetType().Name + ".sourceID " + newVal;
          if (this.UndoVisible && newVal != Guid.Empty.ToString())
          {
            m_sourceID.Value = Guid.Parse(newVal);
            this.IsDirty = true;
            OnPropertyChanged("sourceID");
          }
          else
          {
            m_sourceID.Value = Guid.Parse(newVal);
            this.IsDirty = true;
            OnPropertyChanged("sourceID");
          }
        }
      }
    }

    public string SizeUnits
    {
      get { return m_SizeUnits.Value; }
      set
      {
        if (value != m_SizeUnits.Value)
        {
          // Null becomes an empty string here, so this getter does not return null once set.
          // Validate then turns that empty value back into "tons".
          string newVal = value ?? "";
          string newLogstr = GetType().Name + ".SizeUnits " + newVal;
          if (this.UndoVisible)
          {
            m_SizeUnits.Value = newVal;
            this.IsDirty = true;
            OnPropertyChanged("SizeUnits");
          }
          else
          {
            m_SizeUnits.Value = newVal;
            this.IsDirty = true;
            OnPropertyChanged("SizeUnits");
          }
        }
      }
    }
    public double SizeValue
    {
      get { return m_SizeValue.Value; }
      set
      {
        // Doubles compare with !=, so setting -0 over 0 counts as no change. NaN never equals
        // itself, so it is stored and signalled on every assignment.
        if (value != m_SizeValue.Value)
        {
          string newLogstr = GetType().Name + ".SizeValue " + value.ToString();
          if (this.UndoVisible)
          {
            m_SizeValue.Value = value;
            this.IsDirty = true;
            OnPropertyChanged("SizeValue");
          }
          else
          {
            m_SizeValue.Value = value;
            this.IsDirty = true;
            OnPropertyChanged("SizeValue");
          }
        }
      }
    }
    public double CalibrationRate
    {
      get { return m_CalibrationRate.Value; }
      set
      {
        if (value != m_CalibrationRate.Value)
        {
          string newLogstr = GetType().Name + ".CalibrationRate " + value.ToString();
          if (this.UndoVisible)
          {
            m_CalibrationRate.Value = value;
            this.IsDirty = true;
            OnPropertyChanged("CalibrationRate");
          }
          else
          {
            m_CalibrationRate.Value = value;
            this.IsDirty = true;
            OnPropertyChanged("CalibrationRate");
          }
        }
      }
    }

    public string CalibrationDate
    {
      get { return m_CalibrationDate.Value; }
      set
      {
        if (value != m_CalibrationDate.Value)
        {
          string newVal = value ?? "";
          string newLogstr = GetType().Name + ".CalibrationDate " + newVal;
          if (this.UndoVisible)
          {
            m_CalibrationDate.Value = newVal;
            this.IsDirty = true;
            OnPropertyChanged("CalibrationDate");
          }
          else
          {
            m_CalibrationDate.Value = newVal;
            this.IsDirty = true;
            OnPropertyChanged("CalibrationDate");
          }
        }
      }
    }

    public string Method
    {
      get { return m_Method.Value; }
      set
      {
        if (value != m_Method.Value)
        {
          string newVal = value ?? "";
          string newLogstr = GetType().Name + ".Method " + newVal;
          if (this.UndoVisible)
          {
            m_Method.Value = newVal;
            this.IsDirty = true;
            OnPropertyChanged("Method");
          }
          else
          {
            m_Method.Value = newVal;
            this.IsDirty = true;
            OnPropertyChanged("Method");
          }
        }
      }
    }

    public string Notes
    {
      get { return m_Notes.Value; }
      set
      {
        if (value != m_Notes.Value)
        {
          string newVal = value ?? "";
          string newLogstr = GetType().Name + ".Notes " + newVal;
          if (this.UndoVisible)
          {
            m_Notes.Value = newVal;
            this.IsDirty = true;
            OnPropertyChanged("Notes");
          }
          else
          {
            m_Notes.Value = newVal;
            this.IsDirty = true;
            OnPropertyChanged("Notes");
          }
        }
      }
    }


    /// <summary>
    /// Fills defaults through the setters: null or empty SizeUnits becomes "tons", and null date,
    /// method or notes become empty text. An empty date is left as is. Any replaced value marks the
    /// record dirty.
    /// </summary>
    public void Validate()
    {
      if (SizeUnits == null)
      { this.SizeUnits = "tons"; }
      if (this.SizeUnits.Length == 0)
      { this.SizeUnits = "tons"; }
      if (CalibrationDate == null)
      { this.CalibrationDate = ""; }
      if (Method == null)
      { this.Method = ""; }
      if (Notes == null)
      { this.Notes = ""; }
    }

    /// <summary>
    /// Merges obj into the shared list by ID and returns true only if obj was appended. Example:
    /// with two matches, obj is not added. The first match takes obj's values and keeps its place,
    /// the second goes to DataAccess.Data.Delete, and the type is saved. That save runs whenever a
    /// match existed, regardless of save. With no match, the list is saved only when save is true.
    /// </summary>
    public bool AddToList(SpreaderCalibrationInfo obj, bool save)
    {
      List<SpreaderCalibrationInfo> ll = DataAccess.Data.SpreaderCalibrationInfoList.FindAll(
                                              delegate (SpreaderCalibrationInfo f)
                                              {
                                                return f.ID.Equals(obj.ID);
                                              }
                                          );

      int count = ll.Count;
      if (count == 0)
      {
        DataAccess.Data.SpreaderCalibrationInfoList.Add(obj);
      }
      else
      {
        // CopyTo writes into this existing instance in place, and passing its own ID keeps that
        // ID.
        SpreaderCalibrationInfo S = ll[0];
        S = obj.CopyTo(S.ID, S);
      }

      // remove extra SpreaderCalibrationInfos
      if (count > 0)
      {
        // Begins at index 1 so the just-updated first match is not deleted.
        for (int i = 1; i < count; i++)
        {
          DataAccess.Data.Delete(ll[i]);
        }
        DataAccess.Data.Save(typeof(SpreaderCalibrationInfo), false);
      }

      if (save)
      { DataAccess.Data.Save(typeof(SpreaderCalibrationInfo), false); }

      return (count == 0);
    }

    /// <summary>
    /// Copies all nine fields onto obj, creating a new instance when obj is null, and returns it.
    /// The ID is copied and then overwritten with objID unless objID is Guid.Empty. So
    /// CopyTo(Guid.Empty, null) yields a full copy sharing this ID, while a fresh Guid yields a
    /// duplicate under a new ID. Fields go through the setters, so obj becomes dirty only where a
    /// value differed.
    /// </summary>
    public SpreaderCalibrationInfo CopyTo(Guid objID, SpreaderCalibrationInfo obj)
    {
      if (obj == null)
      {
        obj = new SpreaderCalibrationInfo();
      }

      obj.ID = this.ID;
      obj.farmID = this.farmID;
      obj.sourceID = this.sourceID;
      obj.SizeUnits = this.SizeUnits;
      obj.SizeValue = this.SizeValue;
      obj.CalibrationRate = this.CalibrationRate;
      obj.CalibrationDate = this.CalibrationDate;
      obj.Method = this.Method;
      obj.Notes = this.Notes;

      if (!objID.Equals(Guid.Empty))
      {
        obj.ID = objID;
      }

      return obj;
    }

    /// <summary>
    /// Equal only for the exact same runtime type with all nine fields matching. Strings compare by
    /// value and doubles by ==.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (obj == null || GetType() != obj.GetType())
      {
        return false;
      }

      return ((ID == ((SpreaderCalibrationInfo)obj).ID)
              && (farmID == ((SpreaderCalibrationInfo)obj).farmID)
              && (sourceID == ((SpreaderCalibrationInfo)obj).sourceID)
              && (SizeUnits == ((SpreaderCalibrationInfo)obj).SizeUnits)
              && (SizeValue == ((SpreaderCalibrationInfo)obj).SizeValue)
              && (CalibrationRate == ((SpreaderCalibrationInfo)obj).CalibrationRate)
              && (CalibrationDate == ((SpreaderCalibrationInfo)obj).CalibrationDate)
              && (Method == ((SpreaderCalibrationInfo)obj).Method)
              && (Notes == ((SpreaderCalibrationInfo)obj).Notes)
      );
    }

    /// <summary>
    /// Hashes ID alone. Equals also demands equal IDs, so equal records share a hash code.
    /// </summary>
    public override int GetHashCode()
    {
      return ID.GetHashCode();
    }

    private class Mapper : MapperBase<SpreaderCalibrationInfo>
    {
      /// <summary>
      /// Builds one record from one row, reading each column by name. When a column is absent, the
      /// indexer throws and the catch supplies a default. A database null converts to an empty
      /// string instead. The assignments run through the setters, which is why IsDirty is reset at
      /// the end.
      /// </summary>
      protected override SpreaderCalibrationInfo Map(IDataRecord record)
      {
        try
        {
          SpreaderCalibrationInfo SpreaderCalibrationInfo = new SpreaderCalibrationInfo();

          string newVal = null;
          Guid temp;

          try { newVal = record["ID"].ToString(); }
          catch
          { temp = Guid.NewGuid(); newVal = temp.ToString(); }
          // Text under 36 characters, such as the empty string from a null, becomes Guid.Empty.
          // Longer text that fails TryParse leaves the property at its constructor value. So a
          // null ID column gives Guid.Empty, while a missing ID column gives a new random Guid.
          if (newVal.Length < 36) { temp = Guid.Empty; newVal = temp.ToString(); }
          if (Guid.TryParse(newVal, out temp)) { SpreaderCalibrationInfo.ID = temp; }

          try { newVal = record["farmID"].ToString(); }
          catch
          { temp = Guid.Empty; newVal = temp.ToString(); }
          if (newVal.Length < 36) { temp = Guid.Empty; newVal = temp.ToString(); }
          if (Guid.TryParse(newVal, out temp)) { SpreaderCalibrationInfo.farmID = temp; }

          try { newVal = record["sourceID"].ToString(); }
          catch
          { temp = Guid.Empty; newVal = temp.ToString(); }
          if (newVal.Length < 36) { temp = Guid.Empty; newVal = temp.ToString(); }
          if (Guid.TryParse(newVal, out temp)) { SpreaderCalibrationInfo.sourceID = temp; }

          // A missing column gives "tons", but a null value gives empty text, which Validate later
          // turns into "tons".
          try { newVal = record["SizeUnits"].ToString(); }
          catch
          { newVal = "tons"; }
          SpreaderCalibrationInfo.SizeUnits = newVal;
          try { newVal = record["SizeValue"].ToString(); }
          catch
          { newVal = "0"; }
          if (newVal == "")
          { newVal = "0"; }
          SpreaderCalibrationInfo.SizeValue = Convert.ToDouble(newVal);

          try { newVal = record["CalibrationRate"].ToString(); }
          catch
          { newVal = "0"; }
          if (newVal == "")
          { newVal = "0"; }
          SpreaderCalibrationInfo.CalibrationRate = Convert.ToDouble(newVal);

          // A missing text column falls back to empty text, the same value a null produces.
          try { newVal = record["CalibrationDate"].ToString(); }
          catch
          { newVal = ""; }
          SpreaderCalibrationInfo.CalibrationDate = newVal;

          try { newVal = record["Method"].ToString(); }
          catch { newVal = ""; }
          SpreaderCalibrationInfo.Method = newVal;

          try { newVal = record["Notes"].ToString(); }
          catch { newVal = ""; }
          SpreaderCalibrationInfo.Notes = newVal;

          // Cleared last so a freshly loaded record reads as unchanged despite the setters above.
          SpreaderCalibrationInfo.IsDirty = false;

          return SpreaderCalibrationInfo;
        }
        catch { throw; }
      }

      /// <summary>
      /// Maps rows until the reader is exhausted. If any row throws, the exception propagates and
      /// the rows already read are not returned.
      /// </summary>
      public UndoRedoList<SpreaderCalibrationInfo> MapAll(IDataReader reader)
      {
        UndoRedoList<SpreaderCalibrationInfo> SpreaderCalibrationInfos = new UndoRedoList<SpreaderCalibrationInfo>();
        while (reader.Read())
        {
          try { SpreaderCalibrationInfos.Add(Map(reader)); }
          catch { throw; }
        }
        return SpreaderCalibrationInfos;
      }
    }

    /// <summary>
    /// Lets the base reader obtain the private Mapper. The optional connection string goes into the
    /// inherited ConnectionString property.
    /// </summary>
    public class Reader : SnapPlusReaderBase<SpreaderCalibrationInfo>
    {
      protected override MapperBase<SpreaderCalibrationInfo> GetMapper()
      {
        return new SpreaderCalibrationInfo.Mapper();
      }

      public Reader() { }

      public Reader(string connectionString)
      {
        ConnectionString = connectionString;
      }
    }
  }
}
