/*
 * Holds one row of average seasonal rainfall: a state's FIPS code, name and abbreviation, a Name,
 * and Fall, Winter, Spring and Summer values. The private Mapper turns each IDataRecord into an
 * object, putting defaults in place of missing or empty columns, and marks the result not dirty.
 * Reader hands that Mapper to SnapPlusReaderBase, which drives the reading. Equality compares
 * every field, while hashing uses ID alone.
 */
using System;
using System.Data;
using SnapPlus.SQL;
using BasicDAL.Abstract;

namespace SnapPlus.LookupDAL
{
  public class ClimateData_AveRainfall : SnapPlusBase<ClimateData_AveRainfall>
  {
    #region Variables.

    //local variables
    bool m_isDirty = true;

    /// <summary>
    /// A new object gets a fresh random ID, so it has a key even before it is mapped or assigned
    /// one.
    /// </summary>
    Guid m_ID = Guid.NewGuid();
    int m_StateFIPS;
    string m_StateName = "";
    string m_StateAbbrev = "";
    string m_Name = "";

    double m_Fall;
    double m_Winter;
    double m_Spring;
    double m_Summer;

    #endregion Variables.

    #region Constructors.

    public ClimateData_AveRainfall()
    {
    }

    #endregion Constructors.

    #region Properties.

    // a flag to indicate if this object has ever been saved to the database previously.
    public bool IsDirty
    {
      get { return m_isDirty; }
      set { m_isDirty = value; }
    }

    //primary key
    public Guid ID
    {
      get { return m_ID; }
      // Round-trips the value through its string form, which gives back an equal Guid.
      set { string s = value.ToString(); m_ID = Guid.Parse(s); }
    }

    public int StateFIPS
    {
      get { return m_StateFIPS; }
      set { m_StateFIPS = value; }
    }

    public string StateName
    {
      get { return m_StateName; }
      // A null assignment is stored as an empty string, so the string properties never hold null
      // after any set.
      set { string s = value ?? ""; m_StateName = s; }
    }

    public string StateAbbrev
    {
      get { return m_StateAbbrev; }
      set { string s = value ?? ""; m_StateAbbrev = s; }
    }

    public string Name
    {
      get { return m_Name; }
      set { string s = value ?? ""; m_Name = s; }
    }

    public double Fall
    {
      get { return m_Fall; }
      set { m_Fall = value; }
    }

    public double Winter
    {
      get { return m_Winter; }
      set { m_Winter = value; }
    }

    public double Spring
    {
      get { return m_Spring; }
      set { m_Spring = value; }
    }

    public double Summer
    {
      get { return m_Summer; }
      set { m_Summer = value; }
    }

    #endregion Properties.

    #region Methods.

    #region Validate.

    /// <summary>
    /// Resets any null string property to empty, so callers can read StateName, StateAbbrev and
    /// Name without null checks.
    /// </summary>
    public void Validate()
    {
      if (StateName == null) { StateName = ""; }
      if (StateAbbrev == null) { StateAbbrev = ""; }
      if (Name == null) { Name = ""; }
    }

    #endregion Validate.

    #region Equal.

    /// <summary>
    /// Two objects are equal only when their runtime types match and all nine fields match. The
    /// doubles are compared with ==, so 0.1+0.2 is not equal to 0.3.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (obj == null || GetType() != obj.GetType()) return false;
      bool b = (((ID == ((ClimateData_AveRainfall)obj).ID)
                 && (StateFIPS == ((ClimateData_AveRainfall)obj).StateFIPS)
                 && (StateName == ((ClimateData_AveRainfall)obj).StateName)
                 && (StateAbbrev == ((ClimateData_AveRainfall)obj).StateAbbrev)
                 && (Name == ((ClimateData_AveRainfall)obj).Name)
                 && (Fall == ((ClimateData_AveRainfall)obj).Fall)
                 && (Winter == ((ClimateData_AveRainfall)obj).Winter)
                 && (Spring == ((ClimateData_AveRainfall)obj).Spring)
                 && (Summer == ((ClimateData_AveRainfall)obj).Summer)));
      return b;
    }

    #endregion Equal.

    #region GetHashCode.

    /// <summary>
    /// Hashing on ID alone stays consistent with Equals, because any two equal objects already
    /// share an ID.
    /// </summary>
    public override int GetHashCode()
    {
      return this.ID.GetHashCode();
    }

    #endregion GetHashCode.

    #endregion Methods.

    #region Nested Type: Mapper.

    private class Mapper : MapperBase<ClimateData_AveRainfall>
    {
      #region Methods.

      /// <summary>
      /// Each column is read inside its own try, so a missing column falls back to a default
      /// instead of failing the row. Text that cannot be parsed as a number still throws from
      /// Convert and is rethrown.
      /// </summary>
      protected override ClimateData_AveRainfall Map(IDataRecord record)
      {
        try
        {
          ClimateData_AveRainfall result = new ClimateData_AveRainfall();
          string temp = null;
          Guid newID;

          // A missing ID column gets a new random Guid. A value shorter than 36 characters, such
          // as the empty text of a null column, becomes new Guid().
          try { temp = record["ID"].ToString(); }
          catch { Guid CreateID = Guid.NewGuid(); temp = CreateID.ToString(); }
          if (temp.Length < 36) { temp = new Guid().ToString(); }

          // If parsing fails, result keeps the random ID set by its field initializer.
          if (Guid.TryParse(temp, out newID)) result.ID = newID;

          try { temp = record["StateFIPS"].ToString(); }
          catch { temp = (0).ToString(); }
          if (temp.Length == 0) { temp = (0).ToString(); }
          // A missing or empty StateFIPS becomes 0. Text such as 55 converts to 55.
          result.StateFIPS = Convert.ToInt32(temp);

          try { temp = record["StateName"].ToString(); }
          catch { temp = ""; }
          result.StateName = temp;

          try { temp = record["StateAbbrev"].ToString(); }
          catch { temp = ""; }
          result.StateAbbrev = temp;

          try { temp = record["Name"].ToString(); }
          catch { temp = ""; }
          result.Name = temp;

          try { temp = record["Fall"].ToString(); }
          catch { temp = (0.0).ToString(); }
          if (temp.Length == 0) { temp = (0.0).ToString(); }
          // The double is formatted and parsed with the current culture. A stored 2.5 gives 2.5,
          // and a null column gives an empty string, which becomes 0.
          result.Fall = Convert.ToDouble(temp);

          try { temp = record["Winter"].ToString(); }
          catch { temp = (0.0).ToString(); }
          if (temp.Length == 0) { temp = (0.0).ToString(); }
          result.Winter = Convert.ToDouble(temp);

          try { temp = record["Spring"].ToString(); }
          catch { temp = (0.0).ToString(); }
          if (temp.Length == 0) { temp = (0.0).ToString(); }
          result.Spring = Convert.ToDouble(temp);

          try { temp = record["Summer"].ToString(); }
          catch { temp = (0.0).ToString(); }
          if (temp.Length == 0) { temp = (0.0).ToString(); }
          result.Summer = Convert.ToDouble(temp);

          // Marks a loaded row as clean, unlike a new object, which starts out dirty.
          result.IsDirty = false;

          return result;
        }
        catch
        {
          throw;
        }
      }

      #endregion Methods.
    }

    #endregion Nested Type: Mapper.

    #region Nested Type: Reader.

    /// <summary>
    /// Sample implementation of Abstract reader base class 
    /// </summary>
    public class Reader : SnapPlusReaderBase<ClimateData_AveRainfall>
    {
      #region Constructors.

      /// <summary>
      /// Declared explicitly as best practice
      /// </summary>
      public Reader()
      { }

      /// <summary>
      /// Constructor that takes a database connection parameter
      /// </summary>
      /// <param name="connectionString"></param>
      public Reader(String connectionString)
      {
        ConnectionString = connectionString;
      }

      #endregion Constructors.

      #region Methods.

      /// <summary>
      /// Every derived reader must have a mapper. In this case, we've chosen to implement
      /// the abstract mapper class as a private nested class within the model. This Nested class is an
      /// implementation detail not exposed outside the model. 
      /// </summary>
      /// <returns></returns>
      protected override MapperBase<ClimateData_AveRainfall> GetMapper()
      {
        // Returns a new Mapper on every call, so readers share no mapping state.
        MapperBase<ClimateData_AveRainfall> mapper = new Mapper();

        return mapper;
      }

      #endregion Methods.
    }

    #endregion Nested Type: Reader.
  }
}
