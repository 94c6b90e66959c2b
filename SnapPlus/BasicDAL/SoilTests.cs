/*
 * Holds one soil test record for a farm field and moves it between database rows and a shared
 * in-memory list. Reader hands its base the private Mapper, and Mapper turns each IDataRecord into
 * a SoilTests. It fills missing or empty columns with defaults and then clears IsDirty. Every
 * property setter marks the object dirty, so a mapped object reads as dirty only after it is
 * changed. AddToList merges an object into BasicDataAccess.Data.SoilTestsList by ID, using CopyTo
 * and deleting surplus entries with that ID. Equals compares every stored value, while GetHashCode
 * uses the ID alone.
 */
using BasicDAL.Abstract;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

/* Just makes use of the generic classes. */

namespace SnapPlus.BasicDAL
{
   /// <summary>
   /// One soil test with its lab values, averages and lime figures, tied to a farm and a field by
   /// farmID and fieldID.
   /// </summary>
   public class SoilTests : SnapPlusBase<SoilTests>
   {
      /// <summary>
      /// Starts true so a newly built test counts as unsaved; Mapper sets it back to false as its
      /// last step after loading a row.
      /// </summary>
      private bool m_isDirty = true;
      /// <summary>
      /// Every instance gets its own ID at construction. Mapper keeps this value when the row's ID
      /// text is long enough but does not parse as a Guid.
      /// </summary>
      private Guid m_ID = Guid.NewGuid();
      /// <summary>
      /// The same date Mapper uses when the column is missing and Validate restores when the value
      /// is empty.
      /// </summary>
      private String m_TestDate = "1980-01-01";  // DateTime
      private String m_LabName = "";
      private String m_LabNumber = "";
      private Guid m_farmID;
      private Guid m_fieldID;
      private Double m_SampleDensity;
      private Double m_PlowDepth;
      private Double m_AvgpH;
      private Double m_AvgOM;
      private Double m_AvgP;
      private Double m_AvgP_Raw;
      private Double m_AvgK;
      private Double m_AvgCa;
      private Double m_AvgMg;
      private Double m_AvgCEC;
      private Double m_AvgB;
      private Double m_AvgMn;
      private Double m_AvgZn;
      private Double m_AvgS;
      private Double m_AvgCu;
      private Double m_AvgFe;
      private Double m_AvgBpH;
      private Double m_AdjLimeRec;
      private Double m_FieldLimeRec;
      private Boolean m_HasPotatoes;
      private Int32 m_LastLimeYear;
      private Double m_MinApp;
      private Double m_TargetpH;
      private String m_Notes = "";
      private Int32 m_FirstValidYear;
      private String m_SpecialNotes = "";

      public SoilTests() { }
      /// <summary>
      /// Reads SoilTests rows through the shared reader base, which obtains its row mapper from
      /// GetMapper.
      /// </summary>
      public class Reader : SnapPlusReaderBase<SoilTests>
      {
         protected override MapperBase<SoilTests> GetMapper()
         {
            // A new Mapper per call; Mapper holds no state, so each instance behaves the same.
            return new Mapper();
         }

         public Reader() { }
         /// <summary>
         /// Stores the connection string on the base so this reader uses that database.
         /// </summary>
         public Reader(String connectionString)
         {
            ConnectionString = connectionString;
         }
      } // End of Reader

      private class Mapper : MapperBase<SoilTests>
      {
         /// <summary>
         /// Builds one SoilTests from a row. Each column is read inside its own try, so a column
         /// absent from the query falls back to a default instead of aborting the whole row.
         /// </summary>
         protected override SoilTests Map(IDataRecord record)
         {
            try
            {
               SoilTests retVal = new SoilTests();

               String _val = null;   // This is a safety test - it makes sure a term has a value and, if not, the value is null
               Guid outGuid;
               // A missing ID column gives a brand-new random ID, while a null value gives
               // Guid.Empty: DBNull.ToString() returns "", and any text shorter than 36 characters
               // is replaced on the next line.
               try { _val = record["ID"].ToString(); }
               catch { _val = Guid.NewGuid().ToString(); }
               if (_val.Length < 36) { _val = new Guid().ToString(); }
               // If parsing fails, retVal keeps the random ID it received at construction.
               if (Guid.TryParse(_val, out outGuid)) { retVal.ID = outGuid; }

               // Unlike ID, a missing farmID or fieldID column falls back to Guid.Empty, which is
               // also the field's default when parsing fails.
               try { _val = record["farmID"].ToString(); }
               catch { _val = new Guid().ToString(); }
               if (_val.Length < 36) { _val = new Guid().ToString(); }
               if (Guid.TryParse(_val, out outGuid)) { retVal.farmID = outGuid; }

               try { _val = record["fieldID"].ToString(); }
               catch { _val = new Guid().ToString(); }
               if (_val.Length < 36) { _val = new Guid().ToString(); }
               if (Guid.TryParse(_val, out outGuid)) { retVal.fieldID = outGuid; }

               // Only a missing column gets the default date; an empty or null value stays ""
               // here, and Validate fixes that later.
               try { _val = record["TestDate"].ToString(); }
               catch { _val = "1980-01-01"; }
               retVal.TestDate = _val;

               try { _val = record["LabName"].ToString(); }
               catch { _val = ""; }
               retVal.LabName = _val;

               try { _val = record["LabNumber"].ToString(); }
               catch { _val = ""; }
               retVal.LabNumber = _val;

               try { _val = record["SampleDensity"].ToString(); }
               catch { _val = "0"; }
               if (_val == "") { _val = "0"; }
               retVal.SampleDensity = Convert.ToDouble(_val);

               try { _val = record["PlowDepth"].ToString(); }
               catch { _val = "0"; }
               if (_val == "") { _val = "0"; }
               retVal.PlowDepth = Convert.ToDouble(_val);

               try { _val = record["AvgpH"].ToString(); }
               catch { _val = "0"; }
               if (_val == "") { _val = "0"; }
               retVal.AvgpH = Convert.ToDouble(_val);

               try { _val = record["AvgOM"].ToString(); }
               catch { _val = "0"; }
               if (_val == "") { _val = "0"; }
               retVal.AvgOM = Convert.ToDouble(_val);

               try { _val = record["AvgP"].ToString(); }
               catch { _val = "0"; }
               if (_val == "") { _val = "0"; }
               retVal.AvgP = Convert.ToDouble(_val);

               try { _val = record["AvgP_Raw"].ToString(); }
               catch { _val = "0"; }
               if (_val == "") { _val = "0"; }
               retVal.AvgP_Raw = Convert.ToDouble(_val);

               try { _val = record["AvgK"].ToString(); }
               catch { _val = "0"; }
               if (_val == "") { _val = "0"; }
               retVal.AvgK = Convert.ToDouble(_val);

               try { _val = record["AvgCa"].ToString(); }
               catch { _val = "0"; }
               if (_val == "") { _val = "0"; }
               retVal.AvgCa = Convert.ToDouble(_val);

               try { _val = record["AvgMg"].ToString(); }
               catch { _val = "0"; }
               if (_val == "") { _val = "0"; }
               retVal.AvgMg = Convert.ToDouble(_val);

               try { _val = record["AvgCEC"].ToString(); }
               catch { _val = "0"; }
               if (_val == "") { _val = "0"; }
               retVal.AvgCEC = Convert.ToDouble(_val);

               try { _val = record["AvgB"].ToString(); }
               catch { _val = "0"; }
               if (_val == "") { _val = "0"; }
               retVal.AvgB = Convert.ToDouble(_val);

               try { _val = record["AvgMn"].ToString(); }
               catch { _val = "0"; }
               if (_val == "") { _val = "0"; }
               retVal.AvgMn = Convert.ToDouble(_val);

               try { _val = record["AvgZn"].ToString(); }
               catch { _val = "0"; }
               if (_val == "") { _val = "0"; }
               retVal.AvgZn = Convert.ToDouble(_val);

               try { _val = record["AvgS"].ToString(); }
               catch { _val = "0"; }
               if (_val == "") { _val = "0"; }
               retVal.AvgS = Convert.ToDouble(_val);

               try { _val = record["AvgCu"].ToString(); }
               catch { _val = "0"; }
               if (_val == "") { _val = "0"; }
               retVal.AvgCu = Convert.ToDouble(_val);

               try { _val = record["AvgFe"].ToString(); }
               catch { _val = "0"; }
               if (_val == "") { _val = "0"; }
               retVal.AvgFe = Convert.ToDouble(_val);

               try { _val = record["AvgBpH"].ToString(); }
               catch { _val = "0"; }
               if (_val == "") { _val = "0"; }
               retVal.AvgBpH = Convert.ToDouble(_val);

               try { _val = record["AdjLimeRec"].ToString(); }
               catch { _val = "0"; }
               if (_val == "") { _val = "0"; }
               retVal.AdjLimeRec = Convert.ToDouble(_val);

               try { _val = record["FieldLimeRec"].ToString(); }
               catch { _val = "0"; }
               if (_val == "") { _val = "0"; }
               retVal.FieldLimeRec = Convert.ToDouble(_val);

               // Convert.ToBoolean accepts only "True" or "False" text in any letter case, so a
               // stored value whose text is "1" raises a FormatException.
               try { _val = record["HasPotatoes"].ToString(); }
               catch { _val = "false"; }
               if (_val == "") { _val = "false"; }
               retVal.HasPotatoes = Convert.ToBoolean(_val);

               // Convert.ToInt32 needs whole-number text: "2019" gives 2019, while "2019.5"
               // throws.
               try { _val = record["LastLimeYear"].ToString(); }
               catch { _val = "0"; }
               if (_val == "") { _val = "0"; }
               retVal.LastLimeYear = Convert.ToInt32(_val);

               try { _val = record["MinApp"].ToString(); }
               catch { _val = "0"; }
               if (_val == "") { _val = "0"; }
               retVal.MinApp = Convert.ToDouble(_val);

               try { _val = record["TargetpH"].ToString(); }
               catch { _val = "0"; }
               if (_val == "") { _val = "0"; }
               retVal.TargetpH = Convert.ToDouble(_val);

               try { _val = record["Notes"].ToString(); }
               catch { _val = ""; }
               retVal.Notes = _val;

               try { _val = record["FirstValidYear"].ToString(); }
               catch { _val = "0"; }
               if (_val == "") { _val = "0"; }
               retVal.FirstValidYear = Convert.ToInt32(_val);

               try { _val = record["SpecialNotes"].ToString(); }
               catch { _val = ""; }
               retVal.SpecialNotes = _val;

               // Every setter above set IsDirty to true, so it is cleared last to mark the object
               // as matching its row.
               retVal.IsDirty = false;
               return retVal;
            }
            catch { throw; }
         }
      } // End of Mapper

      public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }
      /// <summary>
      /// Parsing the value's own string form yields the same Guid, so this just stores the value
      /// and marks the object dirty.
      /// </summary>
      public Guid ID { get { return m_ID; } set { m_ID = Guid.Parse(value.ToString()); IsDirty = true; } }

      public Guid farmID
      {
         get { return m_farmID; }
         set
         {
            m_farmID = Guid.Parse(value.ToString());
            IsDirty = true;
         }
      }

      public Guid fieldID
      {
         get { return m_fieldID; }
         set
         {
            m_fieldID = Guid.Parse(value.ToString());
            IsDirty = true;
         }
      }

      public String TestDate
      {
         get { return m_TestDate; }
         // Null is stored as "", so the string getters never return null.
         set { m_TestDate = value ?? ""; IsDirty = true; }
      }

      public String LabName
      {
         get
         { return m_LabName; }
         set { m_LabName = value ?? ""; IsDirty = true; }
      }

      public String LabNumber { get { return m_LabNumber; } set { m_LabNumber = value ?? ""; IsDirty = true; } }

      public Double SampleDensity { get { return m_SampleDensity; } set { m_SampleDensity = value; IsDirty = true; } }

      public Double PlowDepth { get { return m_PlowDepth; } set { m_PlowDepth = value; IsDirty = true; } }

      public Double AvgpH { get { return m_AvgpH; } set { m_AvgpH = value; IsDirty = true; } }

      public Double AvgOM { get { return m_AvgOM; } set { m_AvgOM = value; IsDirty = true; } }

      public Double AvgP { get { return m_AvgP; } set { m_AvgP = value; IsDirty = true; } }
      public Double AvgP_Raw { get { return m_AvgP_Raw; } set { m_AvgP_Raw = value; IsDirty = true; } }

      public Double AvgK { get { return m_AvgK; } set { m_AvgK = value; IsDirty = true; } }

      public Double AvgCa { get { return m_AvgCa; } set { m_AvgCa = value; IsDirty = true; } }

      public Double AvgMg { get { return m_AvgMg; } set { m_AvgMg = value; IsDirty = true; } }

      public Double AvgCEC { get { return m_AvgCEC; } set { m_AvgCEC = value; IsDirty = true; } }

      public Double AvgB { get { return m_AvgB; } set { m_AvgB = value; IsDirty = true; } }

      public Double AvgMn { get { return m_AvgMn; } set { m_AvgMn = value; IsDirty = true; } }

      public Double AvgZn { get { return m_AvgZn; } set { m_AvgZn = value; IsDirty = true; } }

      public Double AvgS { get { return m_AvgS; } set { m_AvgS = value; IsDirty = true; } }

      public Double AvgCu { get { return m_AvgCu; } set { m_AvgCu = value; IsDirty = true; } }

      public Double AvgFe { get { return m_AvgFe; } set { m_AvgFe = value; IsDirty = true; } }

      public Double AvgBpH { get { return m_AvgBpH; } set { m_AvgBpH = value; IsDirty = true; } }

      public Double AdjLimeRec { get { return m_AdjLimeRec; } set { m_AdjLimeRec = value; IsDirty = true; } }

      public Double FieldLimeRec { get { return m_FieldLimeRec; } set { m_FieldLimeRec = value; IsDirty = true; } }

      public Boolean HasPotatoes { get { return m_HasPotatoes; } set { m_HasPotatoes = value; IsDirty = true; } }

      public Int32 LastLimeYear { get { return m_LastLimeYear; } set { m_LastLimeYear = value; IsDirty = true; } }

      public Double MinApp { get { return m_MinApp; } set { m_MinApp = value; IsDirty = true; } }

      public Double TargetpH { get { return m_TargetpH; } set { m_TargetpH = value; IsDirty = true; } }

      public String Notes { get { return m_Notes; } set { m_Notes = value ?? ""; IsDirty = true; } }

      public Int32 FirstValidYear { get { return m_FirstValidYear; } set { m_FirstValidYear = value; IsDirty = true; } }

      public String SpecialNotes
      {
         get { return m_SpecialNotes; }
         set { m_SpecialNotes = value ?? ""; IsDirty = true; }
      }

      /// <summary>
      /// Fills an empty TestDate with the default date. Every call through a setter marks the
      /// object dirty, so empty Notes or SpecialNotes, which are reassigned "", also set IsDirty
      /// even though nothing changes.
      /// </summary>
      public void Validate()
      {
         if (TestDate == null) { TestDate = "1980-01-01"; }
         if (TestDate.Length == 0) { TestDate = "1980-01-01"; }
         if (LabName == null) { LabName = ""; }
         if (LabNumber == null) { LabNumber = ""; }
         if (Notes == null) { Notes = ""; }
         if (Notes.Length == 0) { Notes = ""; }
         if (SpecialNotes == null) { SpecialNotes = ""; }
         if (SpecialNotes.Length == 0) { SpecialNotes = ""; }
      }

      /// <summary>
      /// Merges obj into the shared list. Any entry whose ID matches counts as a hit; the field's
      /// other tests do not. It returns true only when there was no hit and obj was added as a new
      /// entry.
      /// </summary>
      public bool AddToList(SoilTests obj, bool save)
      {
         try
         {
            // FindAll returns the list's own instances, so changes made through T also change the
            // entries in the shared list.
            List<SoilTests> T = BasicDataAccess.Data.SoilTestsList.FindAll(f => f.ID.Equals(obj.ID));
            int _count = T.Count;
            if (_count == 0) { BasicDataAccess.Data.SoilTestsList.Add(obj); }
            else
            {
               // The entry that matches on both ID and fieldID is updated in place. If the hits
               // match on the ID only, T[0] takes the incoming values instead.
               int i = T.FindIndex(f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID));
               if (i < 0) i = 0;
               if (i < 0 || T[i] == null || T[i].ID.Equals(Guid.Empty))
               {
                  BasicDataAccess.Data.SoilTestsList.Add(obj);
               }
               else
               {
                  // CopyTo receives U.ID, which equals obj.ID because every hit matched on ID. The
                  // swap puts U at T[0]; when i is 0 the swap changes nothing. Example: with hits
                  // [A (field X), B (field Y)] and obj on field Y, i is 1, B takes obj's values, T
                  // becomes [B, A] and A is deleted below.
                  SoilTests U = T[i];
                  U = obj.CopyTo(U.ID, U);
                  T[i] = T[0];
                  T[0] = U;
               }
            }
            if (_count > 0)
            {
               // Starts at 1, so the first hit is kept and every later hit is deleted; an entry
               // updated above was moved first. That happens even when obj itself was appended
               // above. With three hits (_count = 3), T[1] and T[2] are deleted.
               for (int i = 1; i < _count; i++) { BasicDataAccess.Data.Delete(T[i]); }
               // Whenever there were hits, the deletions are saved whatever the caller passed for
               // save.
               BasicDataAccess.Data.Save(typeof(SoilTests));
            }
            // With hits and save both true, Save runs a second time after the call above.
            if (save) { BasicDataAccess.Data.Save(typeof(SoilTests)); }
            // False means obj matched an existing ID and was merged rather than added as a new
            // entry.
            return _count == 0;
         }
         catch { throw; }
      }

      /// <summary>
      /// Copies every stored value from this test into obj, or into a new SoilTests when obj is
      /// null, and returns that target. Each assignment goes through a setter, so the target ends
      /// up dirty. The target takes this.ID unless objID is not Guid.Empty, in which case objID
      /// wins.
      /// </summary>
      public SoilTests CopyTo(Guid objID, SoilTests obj)
      {
         if (obj == null) { obj = new SoilTests(); }
         obj.ID = ID;
         obj.farmID = this.farmID;
         obj.fieldID = this.fieldID;
         obj.TestDate = this.TestDate;
         obj.LabName = this.LabName;
         obj.LabNumber = this.LabNumber;
         obj.SampleDensity = this.SampleDensity;
         obj.PlowDepth = this.PlowDepth;
         obj.AvgpH = this.AvgpH;
         obj.AvgOM = this.AvgOM;
         obj.AvgP = this.AvgP;
         obj.AvgP_Raw = this.AvgP_Raw;
         obj.AvgK = this.AvgK;
         obj.AvgCa = this.AvgCa;
         obj.AvgMg = this.AvgMg;
         obj.AvgCEC = this.AvgCEC;
         obj.AvgB = this.AvgB;
         obj.AvgMn = this.AvgMn;
         obj.AvgZn = this.AvgZn;
         obj.AvgS = this.AvgS;
         obj.AvgCu = this.AvgCu;
         obj.AvgFe = this.AvgFe;
         obj.AvgBpH = this.AvgBpH;
         obj.AdjLimeRec = this.AdjLimeRec;
         obj.FieldLimeRec = this.FieldLimeRec;
         obj.HasPotatoes = this.HasPotatoes;
         obj.LastLimeYear = this.LastLimeYear;
         obj.MinApp = this.MinApp;
         obj.TargetpH = this.TargetpH;
         obj.Notes = this.Notes;
         obj.FirstValidYear = this.FirstValidYear;
         obj.SpecialNotes = this.SpecialNotes;
         if (!objID.Equals(Guid.Empty)) { obj.ID = objID; }

         return obj;
      }

      /// <summary>
      /// True only when obj has exactly this type and every stored value matches; IsDirty takes no
      /// part.
      /// </summary>
      public override Boolean Equals(Object obj)
      {
         if (obj == null || GetType() != obj.GetType()) return false;

         // Doubles are compared exactly, so values that differ only by rounding make the tests
         // unequal.
         return ID == ((SoilTests)obj).ID && farmID == ((SoilTests)obj).farmID && fieldID == ((SoilTests)obj).fieldID
             && TestDate == ((SoilTests)obj).TestDate && LabName == ((SoilTests)obj).LabName
             && LabNumber == ((SoilTests)obj).LabNumber && SampleDensity == ((SoilTests)obj).SampleDensity
             && PlowDepth == ((SoilTests)obj).PlowDepth && AvgpH == ((SoilTests)obj).AvgpH
             && AvgOM == ((SoilTests)obj).AvgOM && AvgP == ((SoilTests)obj).AvgP && AvgP_Raw == ((SoilTests)obj).AvgP_Raw
             && AvgK == ((SoilTests)obj).AvgK && AvgCa == ((SoilTests)obj).AvgCa && AvgMg == ((SoilTests)obj).AvgMg
             && AvgCEC == ((SoilTests)obj).AvgCEC && AvgB == ((SoilTests)obj).AvgB && AvgMn == ((SoilTests)obj).AvgMn
             && AvgZn == ((SoilTests)obj).AvgZn && AvgS == ((SoilTests)obj).AvgS && AvgCu == ((SoilTests)obj).AvgCu
             && AvgFe == ((SoilTests)obj).AvgFe && AvgBpH == ((SoilTests)obj).AvgBpH
             && AdjLimeRec == ((SoilTests)obj).AdjLimeRec && FieldLimeRec == ((SoilTests)obj).FieldLimeRec
             && HasPotatoes == ((SoilTests)obj).HasPotatoes && LastLimeYear == ((SoilTests)obj).LastLimeYear
             && MinApp == ((SoilTests)obj).MinApp && TargetpH == ((SoilTests)obj).TargetpH
             && Notes == ((SoilTests)obj).Notes && FirstValidYear == ((SoilTests)obj).FirstValidYear
             && SpecialNotes == ((SoilTests)obj).SpecialNotes;
      }

      public override int GetHashCode()
      {
         // Hashing on the ID alone stays consistent with Equals, because tests that are equal
         // always share an ID.
         return ID.GetHashCode();
      }

   } // End of SoilTests
} // End of BasicDAL
