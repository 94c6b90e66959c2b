/*
 * Holds one animal group's yearly manure record for a farm and crop year. It moves that record
 * between database rows and the shared in-memory list, and it tracks unsaved changes. Every
 * property setter flags the object dirty, so the Mapper fills a fresh instance through the setters
 * and clears the flag only at the end. AddToList merges an instance into
 * BasicDataAccess.Data.NutrientProductionList by ID: it uses CopyTo to overwrite an existing entry
 * and removes any further entries with the same ID. Equals compares every stored value, while
 * GetHashCode uses only ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BasicDAL.Abstract;

namespace SnapPlus.BasicDAL
{
  public class NutrientProduction : SnapPlusBase<NutrientProduction>
  {
    #region Fields (18) 

    private Guid m_farmID;
    /// <summary>
    /// Each new instance gets its own ID up front; the Mapper replaces it when the row supplies a
    /// parseable one.
    /// </summary>
    private Guid m_ID = Guid.NewGuid();
    private int m_CropYear;

    private int m_AnimalNumber;

    private double m_PctCollectedAsSolid;
    private double m_PctCollectedAsLiquid;
    private double m_AnnualTons;
    private double m_AnnualGallons;
    /// <summary>
    /// Starts true so a newly built object counts as unsaved until something clears it.
    /// </summary>
    private bool m_isDirty = true;


    private string m_subFarmName = "";
    private string m_barnName = "";
    private string m_animalGroup = "";
    private string m_animalType = "";

    /// <summary>
    /// These two defaults match the values the Mapper falls back to when the matching column cannot
    /// be read.
    /// </summary>
    private bool m_PresentInWinter = true;
    private int m_NumberOfDays = 365;


    #endregion Fields 

    #region Constructors (1) 

    public NutrientProduction()
    { }

    #endregion Constructors 

    #region Properties (27) 

    public bool IsDirty
    {
      get { return m_isDirty; }
      set
      {
        // Only the Mapper in this file sets the flag to false; every other setter here sets it to
        // true.
        m_isDirty = value;
      }
    }


    public Guid ID
    {
      get { return m_ID; }
      set
      {
        // Stores the given Guid and, like every setter below, marks the object dirty.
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


    public string subFarmName
    {
      get { return m_subFarmName; }
      set
      {
        // Null is stored as an empty string, and the fields start empty, so the four name
        // properties never return null.
        string sTmp = value ?? "";
        m_subFarmName = sTmp;
        IsDirty = true;
      }
    }


    public string barnName
    {
      get { return m_barnName; }
      set
      {
        string sTmp = value ?? "";
        m_barnName = sTmp;
        IsDirty = true;
      }
    }


    public string animalGroup
    {
      get { return m_animalGroup; }
      set
      {
        string sTmp = value ?? "";
        m_animalGroup = sTmp;
        IsDirty = true;
      }
    }


    public string animalType
    {
      get { return m_animalType; }
      set
      {
        string sTmp = value ?? "";
        m_animalType = sTmp;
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


    public bool PresentInWinter
    {
      get { return m_PresentInWinter; }
      set
      {
        m_PresentInWinter = value;
        IsDirty = true;
      }
    }


    public int AnimalNumber
    {
      get { return m_AnimalNumber; }
      set
      {
        m_AnimalNumber = value;
        IsDirty = true;
      }
    }


    public int NumberOfDays
    {
      get { return m_NumberOfDays; }
      set
      {
        m_NumberOfDays = value;
        IsDirty = true;
      }
    }


    public double PctCollectedAsSolid
    {
      get { return m_PctCollectedAsSolid; }
      set
      {
        m_PctCollectedAsSolid = value;
        IsDirty = true;
      }
    }


    public double PctCollectedAsLiquid
    {
      get { return m_PctCollectedAsLiquid; }
      set
      {
        m_PctCollectedAsLiquid = value;
        IsDirty = true;
      }
    }


    public double AnnualTons
    {
      get { return m_AnnualTons; }
      set
      {
        m_AnnualTons = value;
        IsDirty = true;
      }
    }


    public double AnnualGallons
    {
      get { return m_AnnualGallons; }
      set
      {
        m_AnnualGallons = value;
        IsDirty = true;
      }
    }


    /// <summary>
    /// Replaces a null name with an empty string; it assigns through the setters, so any
    /// replacement also marks the object dirty.
    /// </summary>
    public void Validate()
    {
      if (subFarmName == null) subFarmName = "";
      if (barnName == null) barnName = "";
      if (animalGroup == null) animalGroup = "";
      if (animalType == null) animalType = "";
    }


    /// <summary>
    /// Merges obj into the shared list by ID and returns true only when obj was appended as new;
    /// only the parameter is used, not the instance this is called on. With no match, obj itself
    /// joins the list. With matches, obj's values are copied onto the first match, every later
    /// match is passed to Delete, and the type is saved. For example, three entries sharing obj.ID
    /// leave one updated entry and two deletions, and the method returns false.
    /// </summary>
    public bool AddToList(NutrientProduction obj, bool save)
    {
      List<NutrientProduction> lList = BasicDataAccess.Data.NutrientProductionList.FindAll(f => f.ID.Equals(obj.ID));
      int iCount = lList.Count;

      if (iCount == 0) BasicDataAccess.Data.NutrientProductionList.Add(obj); 
      else
      {
        NutrientProduction objToUpdate = lList[0];
        // CopyTo writes into objToUpdate in place, so the list entry itself changes; passing that
        // entry's own ID keeps its ID.
        objToUpdate = obj.CopyTo(objToUpdate.ID, objToUpdate);
      }

      if (iCount > 0)
      {
        for (int i = 1; i < iCount; i++)
        {
          BasicDataAccess.Data.Delete(lList[i]);
        }
        // This save runs whenever a match existed, whether or not save is true.
        BasicDataAccess.Data.Save(typeof(NutrientProduction));
      }

      // When a match existed and save is true, the type is saved a second time here.
      if (save) BasicDataAccess.Data.Save(typeof(NutrientProduction));
      return iCount == 0;
    }

    /// <summary>
    /// Copies every stored value onto obj and returns it, creating a new instance when obj is null.
    /// The ID is copied first and then replaced by objID unless objID is Guid.Empty. So
    /// CopyTo(Guid.Empty, null) yields a copy with this object's ID, while CopyTo(x, target) leaves
    /// target with ID x. The target ends up dirty because each assignment goes through a setter.
    /// </summary>
    public NutrientProduction CopyTo(Guid objID, NutrientProduction obj)
    {
      if (obj == null) obj = new NutrientProduction();

      obj.ID = ID;
      obj.farmID = farmID;
      obj.subFarmName = subFarmName;
      obj.barnName = barnName;
      obj.animalGroup = animalGroup;
      obj.animalType = animalType;
      obj.CropYear = CropYear;

      obj.PresentInWinter = PresentInWinter;
      obj.AnimalNumber = AnimalNumber;
      obj.NumberOfDays = NumberOfDays;

      obj.PctCollectedAsSolid = PctCollectedAsSolid;
      obj.PctCollectedAsLiquid = PctCollectedAsLiquid;
      obj.AnnualTons = AnnualTons;
      obj.AnnualGallons = AnnualGallons;

      if (!objID.Equals(Guid.Empty)) obj.ID = objID;

      return obj;
    }

    public override bool Equals(object obj)
    {
      // The exact runtime type must match, so an instance of a derived type is never equal to a
      // base instance.
      if (obj == null || GetType() != obj.GetType()) return false;

      NutrientProduction objTmp = (NutrientProduction)obj;

      // IsDirty is left out, so a freshly loaded object and an edited one holding the same values
      // compare equal.
      return ID == objTmp.ID &&
              farmID == objTmp.farmID &&
              subFarmName == objTmp.subFarmName &&
              barnName == objTmp.barnName &&
              animalGroup == objTmp.animalGroup &&
              animalType == objTmp.animalType &&
              CropYear == objTmp.CropYear &&


              PresentInWinter == objTmp.PresentInWinter &&
              AnimalNumber == objTmp.AnimalNumber &&
              NumberOfDays == objTmp.NumberOfDays &&

              PctCollectedAsSolid == objTmp.PctCollectedAsSolid &&
              PctCollectedAsLiquid == objTmp.PctCollectedAsLiquid &&
              AnnualTons == objTmp.AnnualTons &&
              AnnualGallons == objTmp.AnnualGallons;

    }

    public override int GetHashCode()
    {
      // Hashing on ID alone agrees with Equals, because objects that are equal must share an ID.
      return ID.GetHashCode();
    }



    #endregion Public Methods 

    #region Nested Classes (2) 

    /// <summary>
    /// Builds one object from one database row, reading each column by name and substituting a
    /// default whenever the read throws.
    /// </summary>
    class Mapper : MapperBase<NutrientProduction>
    {
      protected override NutrientProduction Map(IDataRecord record)
      {
        try
        {
          NutrientProduction tNutrientProduction = new NutrientProduction();
          string sTmp = null;
          Guid tmpID;

          try
          { sTmp = record["ID"].ToString(); }
          catch
          {
            // If the ID column cannot be read, a fresh Guid is used so the row still gets a
            // distinct ID.
            Guid guid = Guid.NewGuid();
            sTmp = guid.ToString();
          }
          // A value shorter than the 36-character Guid text is replaced by the default Guid's
          // text; an empty value from a database null is one such case.
          if (sTmp.Length < 36)
          {
            Guid guid = new Guid();
            sTmp = guid.ToString();
          }
          // If parsing still fails, ID keeps the value assigned by the field initializer.
          if (Guid.TryParse(sTmp, out tmpID)) { tNutrientProduction.ID = tmpID; }

          try
          { sTmp = record["farmID"].ToString(); }
          catch
          {
            // Unlike ID, an unreadable farmID falls back to the default Guid rather than a new
            // one.
            Guid guid = new Guid();
            sTmp = guid.ToString();
          }
          if (sTmp.Length < 36)
          {
            Guid guid = new Guid();
            sTmp = guid.ToString();
          }
          // On a failed parse, farmID stays at its field default.
          if (Guid.TryParse(sTmp, out tmpID)) { tNutrientProduction.farmID = tmpID; }

          try { sTmp = record["subFarmName"].ToString(); }
          catch { sTmp = ""; }
          tNutrientProduction.subFarmName = sTmp;

          try { sTmp = record["barnName"].ToString(); }
          catch { sTmp = ""; }
          tNutrientProduction.barnName = sTmp;

          try { sTmp = record["animalGroup"].ToString(); }
          catch { sTmp = ""; }
          tNutrientProduction.animalGroup = sTmp;

          try { sTmp = record["animalType"].ToString(); }
          catch { sTmp = ""; }
          tNutrientProduction.animalType = sTmp;

          try { sTmp = record["CropYear"].ToString(); }
          catch { sTmp = "0"; }
          tNutrientProduction.CropYear = Convert.ToInt32(sTmp);

          try { sTmp = record["PresentInWinter"].ToString(); }
          catch { sTmp = "true"; }
          // Convert.ToBoolean accepts True or False in any letter case.
          tNutrientProduction.PresentInWinter = Convert.ToBoolean(sTmp);

          try { sTmp = record["AnimalNumber"].ToString(); }
          catch { sTmp = "0"; }
          // An empty value, which is what a database null gives, is treated the same as an
          // unreadable column.
          if (sTmp == "") sTmp = "0";
          tNutrientProduction.AnimalNumber = Convert.ToInt32(sTmp);

          try { sTmp = record["NumberOfDays"].ToString(); }
          catch { sTmp = "365"; }
          if (sTmp == "") sTmp = "365";
          // The 365 fallback matches the field default for NumberOfDays.
          tNutrientProduction.NumberOfDays = Convert.ToInt32(sTmp);

          try { sTmp = record["PctCollectedAsSolid"].ToString(); }
          catch { sTmp = "0"; }
          if (sTmp == "") sTmp = "0";
          tNutrientProduction.PctCollectedAsSolid = Convert.ToDouble(sTmp);

          try { sTmp = record["PctCollectedAsLiquid"].ToString(); }
          catch { sTmp = "0"; }
          if (sTmp == "") sTmp = "0";
          tNutrientProduction.PctCollectedAsLiquid = Convert.ToDouble(sTmp);

          try { sTmp = record["AnnualTons"].ToString(); }
          catch { sTmp = "0"; }
          if (sTmp == "") sTmp = "0";
          tNutrientProduction.AnnualTons = Convert.ToDouble(sTmp);

          try { sTmp = record["AnnualGallons"].ToString(); }
          catch { sTmp = "0"; }
          if (sTmp == "") sTmp = "0";
          tNutrientProduction.AnnualGallons = Convert.ToDouble(sTmp);

          // This must come last, because each setter above set the flag again.
          tNutrientProduction.IsDirty = false;
          return tNutrientProduction;
        }
        catch { throw; }
      }
    }


    /// <summary>
    /// This class will read from the Database and returns a List of NutrientProduction objects.
    /// </summary>
    public class Reader : SnapPlusReaderBase<NutrientProduction>
    {
      #region Methods (1) 

      // Protected Methods (1) 

      protected override MapperBase<NutrientProduction> GetMapper()
      {
        // Supplies this file's Mapper, so rows read through this Reader are turned into objects by
        // Map above.
        return new Mapper();
      }

      #endregion Methods 

      #region Constructors (1) 

      public Reader()
      { }

      /// <summary>
      /// Stores the connection string on the inherited ConnectionString property; the parameterless
      /// constructor leaves that property at its base value.
      /// </summary>
      public Reader(string connectionString)
      {
        this.ConnectionString = connectionString;
      }

      #endregion Constructors 
    }

    #endregion Nested Classes 
  }

}
