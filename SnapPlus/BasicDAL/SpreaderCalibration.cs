/*
 * Holds one spreader calibration record in memory: farm, spreader identity and name, active flag,
 * crop year, storage units and size, calibration rate and date, and notes. A nested Mapper builds
 * it from a database record, and a nested Reader exposes that Mapper. The field initializers set
 * the defaults: an active record, storage in "tons" and a calibration rate of 10. Setters store
 * values without marking the object dirty, so a new instance starts dirty and the Mapper clears
 * the flag once every column is read. Validate restores the "tons" default that the StorageUnits
 * setter cannot, because that setter turns null into an empty string.
 */
using System;
using System.Data;
using BasicDAL.Abstract;
using BasicDAL;
using SnapPlus.Utility;
using System.Data.SQLite;

namespace SnapPlus.BasicDAL
{
  public class SpreaderCalibration : SnapPlusBase<SpreaderCalibration>
  {
    #region Constructor
    public SpreaderCalibration() {    }

    #endregion //end Constructor

    #region Private Vars
    /// <summary>
    /// True for objects built in code; the Mapper sets it to false after loading a record.
    /// </summary>
    private bool m_isDirty = true;
    private Guid m_ID = Guid.NewGuid();
    private Guid m_farmID = new Guid();
    private Guid m_spreaderID = new Guid();
    private string m_spreaderName = "";
    private bool m_IsActive = true;
    /// <summary>
    /// Zero until assigned; the Mapper also maps a null CropYear column to zero.
    /// </summary>
    private int m_CropYear = new int();
    private string m_StorageUnits = "tons";
    private double m_StorageSize = new double();
    private double m_CalibrationRate = 10;
    /// <summary>
    /// Kept as free text; nothing in this class parses it as a date.
    /// </summary>
    private string m_CalibrationDate = "";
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
        // Round-trips through the string form, so the stored Guid equals the assigned one; farmID
        // and spreaderID do the same.
        string Value = value.ToString();
        m_ID = Guid.Parse(Value);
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
        string Value = value.ToString();
        m_farmID = Guid.Parse(Value);
      }
    }
    public Guid spreaderID
    {
      get
      {
        return m_spreaderID;
      }
      set
      {
        string Value = value.ToString();
        m_spreaderID = Guid.Parse(Value);
      }
    }
    public string spreaderName
    {
      get
      {
        return m_spreaderName;
      }
      set
      {
        String Value = value ?? "";
        m_spreaderName = Value;
      }
    }
    public bool IsActive
    {
      get
      {
        return m_IsActive;
      }
      set
      {
        m_IsActive = value;
      }
    }
    public int CropYear
    {
      get
      {
        return m_CropYear;
      }
      set
      {
        m_CropYear = value;
      }
    }
    public string StorageUnits
    {
      get
      {
        return m_StorageUnits;
      }
      set
      {
        // Null becomes an empty string here, not "tons"; Validate later replaces an empty value
        // with "tons".
        String Value = value ?? "";
        m_StorageUnits = Value;
      }
    }
    public double StorageSize
    {
      get
      {
        return m_StorageSize;
      }
      set
      {
        m_StorageSize = value;
      }
    }
    public double CalibrationRate
    {
      get
      {
        return m_CalibrationRate;
      }
      set
      {
        m_CalibrationRate = value;
      }
    }
    public string CalibrationDate
    {
      get
      {
        return m_CalibrationDate;
      }
      set
      {
        String Value = value ?? "";
        m_CalibrationDate = Value;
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
        String Value = value ?? "";
        m_Notes = Value;
      }
    }

    #endregion //End Public Properties

    public void Validate()
    {
      if (spreaderName == null) { spreaderName = ""; }
      if (StorageUnits == null) { StorageUnits = "tons"; }
      // An empty StorageUnits, whether left by the setter for null or read from a null database
      // column, becomes "tons".
      if (StorageUnits.Length == 0) { StorageUnits = "tons"; }
      if (CalibrationDate == null) { CalibrationDate = ""; }
      if (Notes == null) { Notes = ""; }
    }
    public override bool Equals(object obj)
    {
      // This checks for a null value or 2 different item types
      if (obj == null || GetType() != obj.GetType())
      {
        return false;
      }
      // Every field must match, and StorageSize and CalibrationRate use exact double equality, so
      // 0.1 + 0.2 and 0.3 compare as different.
      bool Results =
        ID == ((SpreaderCalibration)obj).ID &&
        farmID == ((SpreaderCalibration)obj).farmID &&
        spreaderID == ((SpreaderCalibration)obj).spreaderID &&
        spreaderName == ((SpreaderCalibration)obj).spreaderName &&
        IsActive == ((SpreaderCalibration)obj).IsActive &&
        CropYear == ((SpreaderCalibration)obj).CropYear &&
        StorageUnits == ((SpreaderCalibration)obj).StorageUnits &&
        StorageSize == ((SpreaderCalibration)obj).StorageSize &&
        CalibrationRate == ((SpreaderCalibration)obj).CalibrationRate &&
        CalibrationDate == ((SpreaderCalibration)obj).CalibrationDate &&
        Notes == ((SpreaderCalibration)obj).Notes;
      return Results;
    }
    /// <summary>
    /// The hash uses only ID, which equal objects always share.
    /// </summary>
    public override int GetHashCode()
    {
      return ID.GetHashCode();
    }

    #region Nested Mapper class
    private class Mapper : MapperBase<SpreaderCalibration>
    {
      /// <summary>
      /// Each column is read by name inside its own try; when the indexer throws, a per-column
      /// default is used. A null column arrives as an empty string from DBNull.ToString.
      /// </summary>
      protected override SpreaderCalibration Map(IDataRecord record)
      {

        SpreaderCalibration item = new SpreaderCalibration();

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
            // A missing ID column gives a new random Guid, while a null ID value falls to the
            // empty Guid in the length check below.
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
            sValue = record["farmID"].ToString();
          }
          catch
          {
            // Missing farmID and spreaderID columns fall back to the empty Guid, not a random one.
            Guid gTemp = new Guid();
            sValue = gTemp.ToString();
          }
          if (sValue.Length < 36)
          {
            Guid gTemp = new Guid();
            sValue = gTemp.ToString();
          }
          // A value that is long enough but is not a Guid leaves farmID at its empty default.
          if (Guid.TryParse(sValue, out gguid))
          {
            item.farmID = gguid;
          }
          try
          {
            sValue = record["spreaderID"].ToString();
          }
          catch
          {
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
            item.spreaderID = gguid;
          }
          try
          {
            sValue = record["spreaderName"].ToString();
          }
          catch
          {
            sValue = "";
          }
          item.spreaderName = sValue;
          try
          {
            sValue = record["IsActive"].ToString();
          }
          catch
          {
            // A missing IsActive column counts as active, matching the field default. Traced
            // through the next test: "" and "1" give true, "0" and "False" give false, and "yes"
            // throws FormatException.
            sValue = "true";
          }
          // Convert.ToBoolean accepts only "True" or "False" in any letter case, so an empty value,
          // 1 and 0 are handled before it is called.
          item.IsActive = sValue.Length == 0 || sValue == "1" || (sValue != "0" && Convert.ToBoolean(sValue));
          try
          {
            sValue = record["CropYear"].ToString();
          }
          catch
          {
            sValue = "0";
          }
          // An empty string from a null column gives 0; any other text must parse as an integer,
          // or Convert.ToInt32 throws FormatException.
          item.CropYear = sValue.Length == 0 ? 0 : Convert.ToInt32(sValue);
          try
          {
            sValue = record["StorageUnits"].ToString();
          }
          catch
          {
            // A missing StorageUnits column gives "tons", but a null one gives "", which stays
            // until Validate runs.
            sValue = "tons";
          }
          item.StorageUnits = sValue;
          try
          {
            sValue = record["StorageSize"].ToString();
          }
          catch
          {
            sValue = "0";
          }
          item.StorageSize = sValue.Length == 0 ? 0 : Convert.ToDouble(sValue);
          try
          {
            sValue = record["CalibrationRate"].ToString();
          }
          catch
          {
            // A missing CalibrationRate column gives 10, the same as the field default.
            sValue = "10";
          }
          item.CalibrationRate = Convert.ToDouble(sValue);
          try
          {
            sValue = record["CalibrationDate"].ToString();
          }
          catch
          {
            sValue = "";
          }
          // Stored as read; the text is not checked as a date.
          item.CalibrationDate = sValue;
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
    public class Reader : SnapPlusReaderBase<SpreaderCalibration>
    {
      /// <summary>
      /// Mapper is private, so this override is how the base reader class obtains it.
      /// </summary>
      protected override MapperBase<SpreaderCalibration> GetMapper()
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
