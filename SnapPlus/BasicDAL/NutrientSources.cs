/*
 * Holds one nutrient source's analysis for a farm and crop year: nutrient amounts, dry matter,
 * total amount, units and an analysis date. It moves that record between database rows and
 * BasicDataAccess.Data.NutrientSourcesList. Every setter marks the object dirty, so the Mapper
 * builds an instance through the setters and clears the flag last. AddToList updates the first
 * list entry with a matching ID through CopyTo, or appends the object when there is none, and
 * passes extra same-ID entries to Delete. Equals compares all stored values, while GetHashCode
 * uses only ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BasicDAL.Abstract;

namespace SnapPlus.BasicDAL
{
  public class NutrientSources : SnapPlusBase<NutrientSources>
  {
    #region Fields (20) 

    private Guid m_farmID;
    /// <summary>
    /// A new instance gets a unique ID at once; the Mapper overwrites it when the row's ID parses.
    /// </summary>
    private Guid m_ID = Guid.NewGuid();
    private Guid m_nutrientID;
    private int m_CropYear;
    private bool m_IsSolid;

    private double m_N;
    private double m_NIncorp;
    private double m_NInject;
    private double m_P2O5;
    private double m_K2O;
    private double m_S;
    private double m_DM;

    private double m_TotalAmount;
    /// <summary>
    /// Starts true so a newly built object counts as unsaved.
    /// </summary>
    private bool m_isDirty = true;


    private string m_nutrientName = "";
    private string m_nutrientType = "";
    /// <summary>
    /// Defaults to true, and the Mapper uses the same value when IsActive is unreadable or empty.
    /// </summary>
    private bool m_IsActive = true;

    /// <summary>
    /// "none" is the default here and in the Mapper, but the setter stores null as an empty string
    /// rather than "none".
    /// </summary>
    private string m_Units = "none";
    /// <summary>
    /// Kept as text; nothing here parses it as a date.
    /// </summary>
    private string m_AnalysisDate = "";

    #endregion Fields 

    #region Constructors (1) 

    public NutrientSources()
    { }

    #endregion Constructors 

    #region Properties (28) 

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
        // Stores the given Guid and, like each setter below, sets IsDirty.
        string tmpID = value.ToString();
        m_ID = Guid.Parse(tmpID);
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


    public Guid nutrientID
    {
      get { return m_nutrientID; }
      set
      {
        // nutrientID links this record to a nutrient by Guid; it is copied, compared and mapped
        // exactly like farmID.
        string tmpnutrientID = value.ToString();
        m_nutrientID = Guid.Parse(tmpnutrientID);
        IsDirty = true;
      }
    }


    public string nutrientName
    {
      get { return m_nutrientName; }
      set
      {
        // Null becomes an empty string, so nutrientName and nutrientType never return null.
        string sTmp = value ?? "";
        m_nutrientName = sTmp;
        IsDirty = true;
      }
    }


    public string nutrientType
    {
      get { return m_nutrientType; }
      set
      {
        string sTmp = value ?? "";
        m_nutrientType = sTmp;
        IsDirty = true;
      }
    }

    public int CropYear
    {
      get { return m_CropYear; }
      set
      {
        m_CropYear = value;
        IsDirty = true;
      }
    }


    public bool IsActive
    {
      get { return m_IsActive; }
      set
      {
        m_IsActive = value;
        IsDirty = true;
      }
    }


    public bool IsSolid
    {
      get { return m_IsSolid; }
      set
      {
        m_IsSolid = value;
        IsDirty = true;
      }
    }


    public double N
    {
      get { return m_N; }
      set
      {
        m_N = value;
        IsDirty = true;
      }
    }


    public double NIncorp
    {
      get { return m_NIncorp; }
      set
      {
        m_NIncorp = value;
        IsDirty = true;
      }
    }


    public double NInject
    {
      get { return m_NInject; }
      set
      {
        m_NInject = value;
        IsDirty = true;
      }
    }


    public double P2O5
    {
      get { return m_P2O5; }
      set
      {
        m_P2O5 = value;
        IsDirty = true;
      }
    }


    public double K2O
    {
      get { return m_K2O; }
      set
      {
        m_K2O = value;
        IsDirty = true;
      }
    }


    public double S
    {
      get { return m_S; }
      set
      {
        m_S = value;
        IsDirty = true;
      }
    }


    public double DM
    {
      get { return m_DM; }
      set
      {
        m_DM = value;
        IsDirty = true;
      }
    }


    public double TotalAmount
    {
      get { return m_TotalAmount; }
      set
      {
        m_TotalAmount = value;
        IsDirty = true;
      }
    }


    public string Units
    {
      get { return m_Units; }
      set
      {
        // A null unit is stored as an empty string, not as "none".
        string sTmp = value ?? "";
        m_Units = sTmp;
        IsDirty = true;
      }
    }


    public string AnalysisDate
    {
      get { return m_AnalysisDate; }
      set
      {
        string sTmp = value ?? "";
        m_AnalysisDate = sTmp;
        IsDirty = true;
      }
    }

    /// <summary>
    /// Replaces null text values with their defaults through the setters, so any replacement also
    /// marks the object dirty.
    /// </summary>
    public void Validate()
    {
      if (nutrientName == null) nutrientName = "";
      if (nutrientType == null) nutrientType = "";
      if (Units == null) Units = "none";
      if (AnalysisDate == null) AnalysisDate = "";
    }

    /// <summary>
    /// Returns true only when obj was appended as a new entry; the instance this is called on is
    /// not read. With no ID match, obj joins the list. With matches, obj's values overwrite the
    /// first match in place, each later match goes to Delete, and the type is saved. Two entries
    /// sharing obj.ID, for example, end as one updated entry and one deletion, and the method
    /// returns false.
    /// </summary>
    public bool AddToList(NutrientSources obj, bool save)
    {
      List<NutrientSources> lList = BasicDataAccess.Data.NutrientSourcesList.FindAll(f => f.ID.Equals(obj.ID));
      int iCount = lList.Count;

      if (iCount == 0) BasicDataAccess.Data.NutrientSourcesList.Add(obj);
      else
      {
        NutrientSources objToUpdate = lList[0];
        // CopyTo changes the existing list entry in place; passing that entry's own ID keeps it.
        objToUpdate = obj.CopyTo(objToUpdate.ID, objToUpdate);
      }

      if (iCount > 0)
      {
        for (int i = 1; i < iCount; i++)
        {
          BasicDataAccess.Data.Delete(lList[i]);
        }
        // Runs whenever a match existed, even when save is false.
        BasicDataAccess.Data.Save(typeof(NutrientSources));
      }

      // With a match and save true, the type is saved twice.
      if (save) BasicDataAccess.Data.Save(typeof(NutrientSources));
      return iCount == 0;
    }

    /// <summary>
    /// Copies every stored value onto obj (a new instance when obj is null) and returns it, leaving
    /// the target dirty because each assignment goes through a setter. For example,
    /// CopyTo(Guid.Empty, null) yields a copy keeping this ID, while CopyTo(x, target) gives target
    /// the ID x.
    /// </summary>
    public NutrientSources CopyTo(Guid objID, NutrientSources obj)
    {
      if (obj == null) obj = new NutrientSources();

      obj.ID = ID;
      obj.farmID = farmID;
      obj.nutrientID = nutrientID;
      obj.nutrientName = nutrientName;
      obj.nutrientType = nutrientType;
      obj.CropYear = CropYear;
      obj.IsActive = IsActive;
      obj.IsSolid = IsSolid;
      obj.N = N;
      obj.NIncorp = NIncorp;
      obj.NInject = NInject;
      obj.P2O5 = P2O5;
      obj.K2O = K2O;
      obj.S = S;
      obj.DM = DM;
      obj.TotalAmount = TotalAmount;
      obj.Units = Units;
      obj.AnalysisDate = AnalysisDate;

      // The ID copied above is overridden only when a non-empty objID was given.
      if (!objID.Equals(Guid.Empty)) obj.ID = objID;

      return obj;
    }

    public override bool Equals(object obj)
    {
      // Requires the exact same runtime type, so a derived-type instance is never equal.
      if (obj == null || GetType() != obj.GetType()) return false;

      NutrientSources objTmp = (NutrientSources)obj;

      // IsDirty is ignored, so a loaded object and an edited one with identical values compare
      // equal.
      return ID == objTmp.ID &&
              farmID == objTmp.farmID &&
              nutrientID == objTmp.nutrientID &&
              nutrientName == objTmp.nutrientName &&
              nutrientType == objTmp.nutrientType &&
              CropYear == objTmp.CropYear &&

              IsActive == objTmp.IsActive &&
              IsSolid == objTmp.IsSolid &&
              N == objTmp.N &&
              NIncorp == objTmp.NIncorp &&
              NInject == objTmp.NInject &&
              P2O5 == objTmp.P2O5 &&
              K2O == objTmp.K2O &&
              S == objTmp.S &&
              DM == objTmp.DM &&
              TotalAmount == objTmp.TotalAmount &&
              Units == objTmp.Units &&
              AnalysisDate == objTmp.AnalysisDate;
    }

    public override int GetHashCode()
    {
      // Equal objects share an ID, so hashing on ID alone is consistent with Equals.
      return ID.GetHashCode();
    }

    #endregion Public Methods 

    #region Nested Classes (2) 

    /// <summary>
    /// Turns one database row into a clean object, reading each column by name and falling back to
    /// a default whenever the read throws.
    /// </summary>
    class Mapper : MapperBase<NutrientSources>
    {
      protected override NutrientSources Map(IDataRecord record)
      {
        try
        {
          NutrientSources tNutrientSources = new NutrientSources();
          string sTmp = null;
          Guid tmpID;

          try
          { sTmp = record["ID"].ToString(); }
          catch
          {
            // An unreadable ID column gets a fresh Guid, so the row still has a distinct ID.
            Guid guid = Guid.NewGuid();
            sTmp = guid.ToString();
          }
          // Any value shorter than 36 characters, including an empty one from a database null, is
          // replaced by the default Guid's text.
          if (sTmp.Length < 36)
          {
            Guid guid = new Guid();
            sTmp = guid.ToString();
          }
          // If parsing fails, ID keeps the value from the field initializer.
          if (Guid.TryParse(sTmp, out tmpID)) { tNutrientSources.ID = tmpID; }

          try
          { sTmp = record["farmID"].ToString(); }
          catch
          {
            // farmID and nutrientID fall back to the default Guid, not a new one.
            Guid guid = new Guid();
            sTmp = guid.ToString();
          }
          if (sTmp.Length < 36)
          {
            Guid guid = new Guid();
            sTmp = guid.ToString();
          }
          if (Guid.TryParse(sTmp, out tmpID)) { tNutrientSources.farmID = tmpID; }

          try
          { sTmp = record["nutrientID"].ToString(); }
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
          // A failed parse leaves nutrientID at its field default.
          if (Guid.TryParse(sTmp, out tmpID)) { tNutrientSources.nutrientID = tmpID; }

          try { sTmp = record["nutrientName"].ToString(); }
          catch { sTmp = ""; }
          tNutrientSources.nutrientName = sTmp;

          try { sTmp = record["nutrientType"].ToString(); }
          catch { sTmp = ""; }
          tNutrientSources.nutrientType = sTmp;

          try { sTmp = record["CropYear"].ToString(); }
          catch { sTmp = "0"; }
          // A missing column and an empty value from DBNull both fall back to the default.
          if (sTmp == "") sTmp = "0";
          tNutrientSources.CropYear = Convert.ToInt32(sTmp);

          try { sTmp = record["IsActive"].ToString(); }
          catch { sTmp = "true"; }
          if (sTmp == "") sTmp = "true";
          tNutrientSources.IsActive = Convert.ToBoolean(sTmp);

          try { sTmp = record["IsSolid"].ToString(); }
          catch { sTmp = "false"; }
          // An unreadable or empty IsSolid becomes false, matching the field default.
          if (sTmp == "") sTmp = "false";
          tNutrientSources.IsSolid = Convert.ToBoolean(sTmp);

          try { sTmp = record["N"].ToString(); }
          catch { sTmp = "0"; }
          if (sTmp == "") sTmp = "0";
          tNutrientSources.N = Convert.ToDouble(sTmp);

          try { sTmp = record["NIncorp"].ToString(); }
          catch { sTmp = "0"; }
          if (sTmp == "") sTmp = "0";
          tNutrientSources.NIncorp = Convert.ToDouble(sTmp);

          try { sTmp = record["NInject"].ToString(); }
          catch { sTmp = "0"; }
          if (sTmp == "") sTmp = "0";
          tNutrientSources.NInject = Convert.ToDouble(sTmp);

          try { sTmp = record["P2O5"].ToString(); }
          catch { sTmp = "0"; }
          if (sTmp == "") sTmp = "0";
          tNutrientSources.P2O5 = Convert.ToDouble(sTmp);

          try { sTmp = record["K2O"].ToString(); }
          catch { sTmp = "0"; }
          if (sTmp == "") sTmp = "0";
          tNutrientSources.K2O = Convert.ToDouble(sTmp);

          try { sTmp = record["S"].ToString(); }
          catch { sTmp = "0"; }
          if (sTmp == "") sTmp = "0";
          tNutrientSources.S = Convert.ToDouble(sTmp);

          try { sTmp = record["DM"].ToString(); }
          catch { sTmp = "0"; }
          if (sTmp == "") sTmp = "0";
          tNutrientSources.DM = Convert.ToDouble(sTmp);

          try { sTmp = record["TotalAmount"].ToString(); }
          catch { sTmp = "0"; }
          if (sTmp == "") sTmp = "0";
          // Each numeric column follows the same rule: unreadable or empty gives 0, and any other
          // text goes through Convert.
          tNutrientSources.TotalAmount = Convert.ToDouble(sTmp);

          try { sTmp = record["Units"].ToString(); }
          catch { sTmp = "none"; }
          // Only an unreadable column gives "none"; an empty value from a database null is stored
          // as an empty string.
          tNutrientSources.Units = sTmp;

          try { sTmp = record["AnalysisDate"].ToString(); }
          catch { sTmp = ""; }
          tNutrientSources.AnalysisDate = sTmp;



          // This must come last, because every setter above set the flag again.
          tNutrientSources.IsDirty = false;
          return tNutrientSources;
        }
        catch { throw; }
      }
    }


    /// <summary>
    /// This class will read from the Database and returns a List of NutrientSources objects.
    /// </summary>
    public class Reader : SnapPlusReaderBase<NutrientSources>
    {
      #region Methods (1) 

      // Protected Methods (1) 

      protected override MapperBase<NutrientSources> GetMapper()
      {
        // Hands this file's Mapper to the base reader, so rows become objects through Map above.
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
