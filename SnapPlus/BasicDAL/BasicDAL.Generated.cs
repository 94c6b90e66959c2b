/*
 * Holds two record types, CropYears and dbUsers, as in-memory objects that mirror table columns
 * and carry an IsDirty flag for unsaved changes. Every property setter turns a null string into ""
 * and sets IsDirty, so an object built by hand or filled by CopyTo ends up dirty. The nested
 * Mapper fills a new object from an IDataRecord through those same setters and clears the flag at
 * the end, and each type's Reader hands that Mapper to its base class. AddToList merges an object
 * into the matching shared list on BasicDataAccess.Data: it updates a matched entry in place,
 * passes surplus matches to Delete and calls Save for the type.
 */
using BasicDAL.Abstract;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace SnapPlus.BasicDAL
{
    /// <summary>
    /// A crop-year record keyed by a Guid ID and tied to a farm, a field and a soil test by further
    /// Guids; AddToList also treats fieldID together with CropYear as identifying one entry.
    /// </summary>
    public class CropYears : SnapPlusBase<CropYears>
    {
        /// <summary>
        /// Starts true, so a newly constructed object counts as unsaved. In this file only the
        /// Mapper sets it false after loading, and every property setter sets it back to true.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Each new instance gets a fresh random ID; the Mapper replaces it only when the ID
        /// column's text parses as a Guid.
        /// </summary>
        private System.Guid m_ID = System.Guid.NewGuid();
        /// <summary>
        /// new Guid() is Guid.Empty, so an unset farm, field or soil test link compares equal to
        /// Guid.Empty.
        /// </summary>
        private System.Guid m_farmID = new Guid();
        private System.Guid m_fieldID = new Guid();
        /// <summary>
        /// "None" is the starting value, but the setter stores "" for null, so as a default "None"
        /// comes only from this initializer or from the Mapper's fallback for a missing column.
        /// </summary>
        private string m_CropName = "None";
        private int m_CropYear = 0;
        private bool m_IsActive = true;
        private System.Guid m_soilTestID = new Guid();
        /// <summary>
        /// Dates are kept as plain strings and never parsed in this class; Validate puts this same
        /// default string back when the value is empty.
        /// </summary>
        private string m_soilTestDate = "1980-01-01";
        private string m_YieldGoal = "None";
        /// <summary>
        /// The two yields start at -1.0; the Mapper also uses -1 when the column is missing, but 0
        /// when the column holds an empty value.
        /// </summary>
        private double m_Crop1Yield = -1.0;
        private double m_Crop2Yield = -1.0;
        private string m_Tillage = "None";
        private bool m_IsIrrigated = false;
        /// <summary>
        /// Both legume values start at 1, the same fallback the Mapper uses when their columns are
        /// missing.
        /// </summary>
        private int m_LegumeCreditDensity = 1;
        private int m_LegumeCreditRegrowth = 1;
        private double m_AdditionalNCredit = 0.0;
        private double m_SpecialN = 0.0;
        private double m_SpecialP2O5 = 0.0;
        private double m_SpecialK2O = 0.0;
        private double m_CropPrice = 0.0;
        private double m_PriceN = 0.0;
        /// <summary>
        /// PriceRatio starts at 0.05, matching the Mapper's fallback for a missing column; an empty
        /// stored value reads as 0 instead.
        /// </summary>
        private double m_PriceRatio = 0.05;
        private int m_MRTNRange = 1;
        /// <summary>
        /// Each note has a plain and an Rtf string that are stored, copied and compared
        /// independently; nothing in this class converts one into the other.
        /// </summary>
        private string m_SpecialNeedsNote = "";
        private string m_SpecialNeedsNoteRtf = "";
        private string m_Notes = "";
        private string m_NotesRtf = "";
        private string m_ExcessNotesN = "";
        private string m_ExcessNotesNRtf = "";
        /// <summary>
        /// Both masks are stored, copied and compared as plain ints; no bit in them is read or set
        /// in this class.
        /// </summary>
        private int m_SpreadingPracticesMask = 0;
        private int m_WinterManureSpreadingPracticesMask = 0;
        /// <summary>
        /// InvalidModel starts at 1, as does the Mapper's fallback when the column is missing.
        /// </summary>
        private int m_InvalidModel = 1;
        private string m_ModelUpdateDate = "1980-01-01";

        /// <summary>
        /// All values come from the field initializers, so two new instances differ only in their
        /// random IDs.
        /// </summary>
        public CropYears() { }

        /// <summary>
        /// A plain flag with no side effects; Equals ignores it, so a dirty and a clean object with
        /// the same values are equal.
        /// </summary>
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        /// <summary>
        /// ID feeds GetHashCode, so changing it on an object held in a hash-based collection
        /// changes that object's hash.
        /// </summary>
        public System.Guid ID
        {
            get
            {
                return this.m_ID;
            }
            set
            {
                // Formatting a Guid and parsing the text back gives the same value, so this stores
                // value unchanged and then marks the object dirty; every Guid property uses the
                // same pattern.
                string tmp = value.ToString();
                this.m_ID = System.Guid.Parse(tmp);
                this.IsDirty = true;
            }
        }

        public System.Guid farmID
        {
            get
            {
                return this.m_farmID;
            }
            set
            {
                string tmp = value.ToString();
                this.m_farmID = System.Guid.Parse(tmp);
                this.IsDirty = true;
            }
        }

        public System.Guid fieldID
        {
            get
            {
                return this.m_fieldID;
            }
            set
            {
                string tmp = value.ToString();
                this.m_fieldID = System.Guid.Parse(tmp);
                this.IsDirty = true;
            }
        }

        public string CropName
        {
            get
            {
                return this.m_CropName;
            }
            set
            {
                // A null assignment stores "" rather than the starting "None", so CropName never
                // reads back as null; every string property here follows this rule.
                string tmp = value == null ? "" : value;
                this.m_CropName = tmp;
                this.IsDirty = true;
            }
        }

        public int CropYear
        {
            get
            {
                return this.m_CropYear;
            }
            // There is no range check; CropYear together with fieldID is the second match key in
            // AddToList.
            set
            {
                this.m_CropYear = value;
                this.IsDirty = true;
            }
        }

        public bool IsActive
        {
            get
            {
                return this.m_IsActive;
            }
            set
            {
                this.m_IsActive = value;
                this.IsDirty = true;
            }
        }

        public System.Guid soilTestID
        {
            get
            {
                return this.m_soilTestID;
            }
            set
            {
                string tmp = value.ToString();
                this.m_soilTestID = System.Guid.Parse(tmp);
                this.IsDirty = true;
            }
        }

        public string soilTestDate
        {
            get
            {
                return this.m_soilTestDate;
            }
            set
            {
                string tmp = value == null ? "" : value;
                this.m_soilTestDate = tmp;
                this.IsDirty = true;
            }
        }

        public string YieldGoal
        {
            get
            {
                return this.m_YieldGoal;
            }
            set
            {
                string tmp = value == null ? "" : value;
                this.m_YieldGoal = tmp;
                this.IsDirty = true;
            }
        }

        public double Crop1Yield
        {
            get
            {
                return this.m_Crop1Yield;
            }
            set
            {
                this.m_Crop1Yield = value;
                this.IsDirty = true;
            }
        }

        public double Crop2Yield
        {
            get
            {
                return this.m_Crop2Yield;
            }
            set
            {
                this.m_Crop2Yield = value;
                this.IsDirty = true;
            }
        }

        public string Tillage
        {
            get
            {
                return this.m_Tillage;
            }
            set
            {
                string tmp = value == null ? "" : value;
                this.m_Tillage = tmp;
                this.IsDirty = true;
            }
        }

        public bool IsIrrigated
        {
            get
            {
                return this.m_IsIrrigated;
            }
            set
            {
                this.m_IsIrrigated = value;
                this.IsDirty = true;
            }
        }

        public int LegumeCreditDensity
        {
            get
            {
                return this.m_LegumeCreditDensity;
            }
            set
            {
                this.m_LegumeCreditDensity = value;
                this.IsDirty = true;
            }
        }

        public int LegumeCreditRegrowth
        {
            get
            {
                return this.m_LegumeCreditRegrowth;
            }
            set
            {
                this.m_LegumeCreditRegrowth = value;
                this.IsDirty = true;
            }
        }

        public double AdditionalNCredit
        {
            get
            {
                return this.m_AdditionalNCredit;
            }
            set
            {
                this.m_AdditionalNCredit = value;
                this.IsDirty = true;
            }
        }

        public double SpecialN
        {
            get
            {
                return this.m_SpecialN;
            }
            set
            {
                this.m_SpecialN = value;
                this.IsDirty = true;
            }
        }

        public double SpecialP2O5
        {
            get
            {
                return this.m_SpecialP2O5;
            }
            set
            {
                this.m_SpecialP2O5 = value;
                this.IsDirty = true;
            }
        }

        public double SpecialK2O
        {
            get
            {
                return this.m_SpecialK2O;
            }
            set
            {
                this.m_SpecialK2O = value;
                this.IsDirty = true;
            }
        }

        public double CropPrice
        {
            get
            {
                return this.m_CropPrice;
            }
            set
            {
                this.m_CropPrice = value;
                this.IsDirty = true;
            }
        }

        public double PriceN
        {
            get
            {
                return this.m_PriceN;
            }
            set
            {
                this.m_PriceN = value;
                this.IsDirty = true;
            }
        }

        public double PriceRatio
        {
            get
            {
                return this.m_PriceRatio;
            }
            set
            {
                this.m_PriceRatio = value;
                this.IsDirty = true;
            }
        }

        public int MRTNRange
        {
            get
            {
                return this.m_MRTNRange;
            }
            set
            {
                this.m_MRTNRange = value;
                this.IsDirty = true;
            }
        }

        public string SpecialNeedsNote
        {
            get
            {
                return this.m_SpecialNeedsNote;
            }
            set
            {
                string tmp = value == null ? "" : value;
                this.m_SpecialNeedsNote = tmp;
                this.IsDirty = true;
            }
        }

        public string SpecialNeedsNoteRtf
        {
            get
            {
                return this.m_SpecialNeedsNoteRtf;
            }
            set
            {
                string tmp = value == null ? "" : value;
                this.m_SpecialNeedsNoteRtf = tmp;
                this.IsDirty = true;
            }
        }

        public string Notes
        {
            get
            {
                return this.m_Notes;
            }
            set
            {
                string tmp = value == null ? "" : value;
                this.m_Notes = tmp;
                this.IsDirty = true;
            }
        }

        public string NotesRtf
        {
            get
            {
                return this.m_NotesRtf;
            }
            set
            {
                string tmp = value == null ? "" : value;
                this.m_NotesRtf = tmp;
                this.IsDirty = true;
            }
        }

        public string ExcessNotesN
        {
            get
            {
                return this.m_ExcessNotesN;
            }
            set
            {
                string tmp = value == null ? "" : value;
                this.m_ExcessNotesN = tmp;
                this.IsDirty = true;
            }
        }

        public string ExcessNotesNRtf
        {
            get
            {
                return this.m_ExcessNotesNRtf;
            }
            set
            {
                string tmp = value == null ? "" : value;
                this.m_ExcessNotesNRtf = tmp;
                this.IsDirty = true;
            }
        }

        public int SpreadingPracticesMask
        {
            get
            {
                return this.m_SpreadingPracticesMask;
            }
            set
            {
                this.m_SpreadingPracticesMask = value;
                this.IsDirty = true;
            }
        }

        public int WinterManureSpreadingPracticesMask
        {
            get
            {
                return this.m_WinterManureSpreadingPracticesMask;
            }
            set
            {
                this.m_WinterManureSpreadingPracticesMask = value;
                this.IsDirty = true;
            }
        }

        public int InvalidModel
        {
            get
            {
                return this.m_InvalidModel;
            }
            set
            {
                this.m_InvalidModel = value;
                this.IsDirty = true;
            }
        }

        public string ModelUpdateDate
        {
            get
            {
                return this.m_ModelUpdateDate;
            }
            set
            {
                string tmp = value == null ? "" : value;
                this.m_ModelUpdateDate = tmp;
                this.IsDirty = true;
            }
        }


        /// <summary>
        /// Works through the properties, so any reset marks the object dirty, including the checks
        /// that assign "" to a note that is already empty. soilTestDate and ModelUpdateDate get the
        /// default date string when null or empty; CropName, YieldGoal and Tillage are reset only
        /// when null, so an empty one stays empty. Numeric values are not checked.
        /// </summary>
        public void Validate()
        {
            if (this.CropName == null) { this.CropName = "None"; }
            if (this.soilTestDate == null) { this.soilTestDate = "1980-01-01"; }
            if (this.soilTestDate.Length == 0) { this.soilTestDate = "1980-01-01"; }
            if (this.YieldGoal == null) { this.YieldGoal = "None"; }
            if (this.Tillage == null) { this.Tillage = "None"; }
            if (this.SpecialNeedsNote == null) { this.SpecialNeedsNote = ""; }
            if (this.SpecialNeedsNote.Length == 0) { this.SpecialNeedsNote = ""; }
            if (this.SpecialNeedsNoteRtf == null) { this.SpecialNeedsNoteRtf = ""; }
            if (this.SpecialNeedsNoteRtf.Length == 0) { this.SpecialNeedsNoteRtf = ""; }
            if (this.Notes == null) { this.Notes = ""; }
            if (this.Notes.Length == 0) { this.Notes = ""; }
            if (this.NotesRtf == null) { this.NotesRtf = ""; }
            if (this.NotesRtf.Length == 0) { this.NotesRtf = ""; }
            if (this.ExcessNotesN == null) { this.ExcessNotesN = ""; }
            if (this.ExcessNotesN.Length == 0) { this.ExcessNotesN = ""; }
            if (this.ExcessNotesNRtf == null) { this.ExcessNotesNRtf = ""; }
            if (this.ExcessNotesNRtf.Length == 0) { this.ExcessNotesNRtf = ""; }
            if (this.ModelUpdateDate == null) { this.ModelUpdateDate = "1980-01-01"; }
            if (this.ModelUpdateDate.Length == 0) { this.ModelUpdateDate = "1980-01-01"; }
        }

        /// <summary>
        /// Merges obj into BasicDataAccess.Data.CropYearsList and returns true only when nothing
        /// matched and obj was appended. Example: the list holds A (ID 1) and B (ID 2), both for
        /// field F in year Y, and obj has ID 1 for F and Y. Both entries match, A is overwritten
        /// with obj's values, B is passed to Delete, the type is saved, and the result is false.
        /// When an in-place update happens, obj itself never enters the list.
        /// </summary>
        public bool AddToList(CropYears obj, bool save)
        {
           // Collects every list entry that shares this record's ID or its field and crop year. A
           // record with a new ID for an existing field and year is appended and replaces those
           // entries below; the field's other crop years are not matched.
           List<CropYears> listObjs = BasicDataAccess.Data.CropYearsList.FindAll(f => f.ID.Equals(obj.ID) || (f.fieldID.Equals(obj.fieldID) && f.CropYear.Equals(obj.CropYear)));
           int count = listObjs.Count;
           // Stays -1 when no entry is updated in place; the removal loop below then skips no
           // index.
           int index = -1;
           if(count == 0)
           {
              // obj itself, not a copy, goes into the shared list, so later changes made through
              // obj show up in the list.
              BasicDataAccess.Data.CropYearsList.Add(obj);
           }
           else
           {
               // An entry whose ID equals obj.ID but whose fieldID differs does not qualify for an
               // in-place update.
               index = listObjs.FindIndex(f => (f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID)));
               // An entry that is a null reference or has an empty ID is not updated in place; obj
               // is appended instead.
               if(index < 0 || listObjs[index] == null || listObjs[index].ID.Equals(System.Guid.Empty))
               {
                  BasicDataAccess.Data.CropYearsList.Add(obj);
               }
               else
               {
                  CropYears temp = listObjs[index];
                  // CopyTo writes every value of obj onto the existing list entry and then
                  // restores that entry's own ID, which the check above ensures is not empty. It
                  // returns the same reference, so temp still points at the entry already in the
                  // list, and that entry is now dirty.
                  temp = obj.CopyTo(temp.ID, temp);
               }
           }
           // Whenever any entry matched, every match other than the entry updated in place is
           // removed, so one entry per field and crop year remains, and the type is saved at once,
           // even when save is false.
           if (count > 0)
           {
               // The entry updated in place is kept; when the record was appended, all matches go.
               for (int i = 0; i < count; i++)
               {
                   // index is a position within listObjs, not within the shared list, which is why
                   // it is compared with this loop counter.
                   if (i != index)
                   {
                       // Passes the list object found above by reference, so the entries sent to
                       // Delete are the ones that shared obj's ID or its field and year.
                       BasicDataAccess.Data.Delete(listObjs[i]);
                   }
               }
               BasicDataAccess.Data.Save(typeof(CropYears));
           }
           if (save)
           {
               // With no match this is the only save; when entries matched, it runs after the save
               // above.
               BasicDataAccess.Data.Save(typeof(CropYears));
           }
           // After any match the result is false, even when obj was appended, so true means only
           // that the list gained an entry and lost none.
           return count == 0;
        }

       /// <summary>
       /// Copies every property of this object onto obj, creating a new CropYears when obj is null,
       /// and returns obj. objID decides the final ID: Guid.Empty keeps this object's ID, and any
       /// other value overrides it. Example: copying a record with ID 1 into an entry with ID 2 and
       /// passing 2 gives the entry all of the source's values but ID 2. Every assignment goes
       /// through a setter, so obj ends dirty.
       /// </summary>
       public CropYears CopyTo(System.Guid objID, CropYears obj)
       {
           if (obj == null) { obj = new CropYears(); }
           // ID is copied first so that the objID override at the end has the last word.
           obj.ID = this.ID;
           obj.farmID = this.farmID;
           obj.fieldID = this.fieldID;
           obj.CropName = this.CropName;
           obj.CropYear = this.CropYear;
           obj.IsActive = this.IsActive;
           obj.soilTestID = this.soilTestID;
           obj.soilTestDate = this.soilTestDate;
           obj.YieldGoal = this.YieldGoal;
           obj.Crop1Yield = this.Crop1Yield;
           obj.Crop2Yield = this.Crop2Yield;
           obj.Tillage = this.Tillage;
           obj.IsIrrigated = this.IsIrrigated;
           obj.LegumeCreditDensity = this.LegumeCreditDensity;
           obj.LegumeCreditRegrowth = this.LegumeCreditRegrowth;
           obj.AdditionalNCredit = this.AdditionalNCredit;
           obj.SpecialN = this.SpecialN;
           obj.SpecialP2O5 = this.SpecialP2O5;
           obj.SpecialK2O = this.SpecialK2O;
           obj.CropPrice = this.CropPrice;
           obj.PriceN = this.PriceN;
           obj.PriceRatio = this.PriceRatio;
           obj.MRTNRange = this.MRTNRange;
           obj.SpecialNeedsNote = this.SpecialNeedsNote;
           obj.SpecialNeedsNoteRtf = this.SpecialNeedsNoteRtf;
           obj.Notes = this.Notes;
           obj.NotesRtf = this.NotesRtf;
           obj.ExcessNotesN = this.ExcessNotesN;
           obj.ExcessNotesNRtf = this.ExcessNotesNRtf;
           obj.SpreadingPracticesMask = this.SpreadingPracticesMask;
           obj.WinterManureSpreadingPracticesMask = this.WinterManureSpreadingPracticesMask;
           obj.InvalidModel = this.InvalidModel;
           obj.ModelUpdateDate = this.ModelUpdateDate;
           if(!objID.Equals(System.Guid.Empty))
              { obj.ID = objID; }
           return obj;
       }

       /// <summary>
       /// Requires the exact same runtime type and equal values in every property, including ID;
       /// IsDirty is not compared. Doubles are compared with ==, so an object holding a NaN is not
       /// equal even to itself, and strings compare by value.
       /// </summary>
       public override bool Equals(object obj)
       {
         if (obj == null || GetType() != obj.GetType())
         { return false; }

         return this.ID == ((CropYears)obj).ID 
               && (this.farmID == ((CropYears)obj).farmID) 
               && (this.fieldID == ((CropYears)obj).fieldID) 
               && (this.CropName == ((CropYears)obj).CropName) 
               && (this.CropYear == ((CropYears)obj).CropYear) 
               && (this.IsActive == ((CropYears)obj).IsActive) 
               && (this.soilTestID == ((CropYears)obj).soilTestID) 
               && (this.soilTestDate == ((CropYears)obj).soilTestDate) 
               && (this.YieldGoal == ((CropYears)obj).YieldGoal) 
               && (this.Crop1Yield == ((CropYears)obj).Crop1Yield) 
               && (this.Crop2Yield == ((CropYears)obj).Crop2Yield) 
               && (this.Tillage == ((CropYears)obj).Tillage) 
               && (this.IsIrrigated == ((CropYears)obj).IsIrrigated) 
               && (this.LegumeCreditDensity == ((CropYears)obj).LegumeCreditDensity) 
               && (this.LegumeCreditRegrowth == ((CropYears)obj).LegumeCreditRegrowth) 
               && (this.AdditionalNCredit == ((CropYears)obj).AdditionalNCredit) 
               && (this.SpecialN == ((CropYears)obj).SpecialN) 
               && (this.SpecialP2O5 == ((CropYears)obj).SpecialP2O5) 
               && (this.SpecialK2O == ((CropYears)obj).SpecialK2O) 
               && (this.CropPrice == ((CropYears)obj).CropPrice) 
               && (this.PriceN == ((CropYears)obj).PriceN) 
               && (this.PriceRatio == ((CropYears)obj).PriceRatio) 
               && (this.MRTNRange == ((CropYears)obj).MRTNRange) 
               && (this.SpecialNeedsNote == ((CropYears)obj).SpecialNeedsNote) 
               && (this.SpecialNeedsNoteRtf == ((CropYears)obj).SpecialNeedsNoteRtf) 
               && (this.Notes == ((CropYears)obj).Notes) 
               && (this.NotesRtf == ((CropYears)obj).NotesRtf) 
               && (this.ExcessNotesN == ((CropYears)obj).ExcessNotesN) 
               && (this.ExcessNotesNRtf == ((CropYears)obj).ExcessNotesNRtf) 
               && (this.SpreadingPracticesMask == ((CropYears)obj).SpreadingPracticesMask) 
               && (this.WinterManureSpreadingPracticesMask == ((CropYears)obj).WinterManureSpreadingPracticesMask) 
               && (this.InvalidModel == ((CropYears)obj).InvalidModel) 
               && (this.ModelUpdateDate == ((CropYears)obj).ModelUpdateDate);
              
    }

       /// <summary>
       /// Hashes only ID. This stays consistent with Equals because equal objects must share their
       /// ID; objects with the same ID but different values share a hash yet are unequal.
       /// </summary>
       public override int GetHashCode()
       {
         return this.ID.GetHashCode();
       }

       /// <summary>
       /// Turns one data record into a CropYears by reading each column as text and converting it,
       /// with a per-column fallback when the column cannot be read, such as when it is absent.
       /// </summary>
       private class Mapper : global::BasicDAL.Abstract.MapperBase<CropYears>
       {
          protected override CropYears Map(IDataRecord record)
            {
                try
                {
                    // Starts from the field defaults, including a fresh random ID, so a Guid
                    // column whose text does not parse leaves that default in place.
                    CropYears objData = new CropYears();
                    // temp is reused for every column; each try block overwrites it before it is
                    // used.
                    string temp = "";

                    System.Guid tempGuid;
                    // ID has three outcomes. A missing column yields a new random Guid. A NULL
                    // value arrives as "" through DBNull.ToString, and the length check turns that
                    // into Guid.Empty. Text of 36 or more characters that does not parse leaves
                    // the constructor's random ID.
                    try { temp = record["ID"].ToString(); } catch { tempGuid = System.Guid.NewGuid(); temp = tempGuid.ToString(); }
                    // 36 is the length of a Guid in its standard hyphenated form, so shorter text,
                    // including a 32-digit form without hyphens, is replaced by Guid.Empty.
                    if (temp.Length < 36) { tempGuid = new System.Guid(); temp = tempGuid.ToString(); }
                    if (System.Guid.TryParse(temp, out tempGuid)) { objData.ID = tempGuid; }

                    // Unlike ID, a missing farmID column falls back to Guid.Empty rather than to a
                    // random Guid.
                    try { temp = record["farmID"].ToString(); } catch { tempGuid = new System.Guid(); temp = tempGuid.ToString(); }
                    if (temp.Length < 36) { tempGuid = new System.Guid(); temp = tempGuid.ToString(); }
                    if (System.Guid.TryParse(temp, out tempGuid)) { objData.farmID = tempGuid; }

                    try { temp = record["fieldID"].ToString(); } catch { tempGuid = new System.Guid(); temp = tempGuid.ToString(); }
                    if (temp.Length < 36) { tempGuid = new System.Guid(); temp = tempGuid.ToString(); }
                    if (System.Guid.TryParse(temp, out tempGuid)) { objData.fieldID = tempGuid; }

                    // A missing column gives "None", but a NULL value arrives as "" and is kept as
                    // "".
                    try { temp = record["CropName"].ToString(); } catch { temp = "None"; }
                    objData.CropName = temp;

                    try { temp = record["CropYear"].ToString(); } catch { temp = "0"; }
                    // Integer columns have no empty check. A NULL value gives "", Convert.ToInt32
                    // throws FormatException on it, and the rethrow below fails the whole record.
                    objData.CropYear = Convert.ToInt32(temp);

                    try { temp = record["IsActive"].ToString(); } catch { temp = "true"; }
                    // Convert.ToBoolean accepts only "True" or "False" text in any letter case; a
                    // value that reads back as "1" or "0" throws FormatException and fails the
                    // record.
                    objData.IsActive = Convert.ToBoolean(temp);

                    try { temp = record["soilTestID"].ToString(); } catch { tempGuid = new System.Guid(); temp = tempGuid.ToString(); }
                    if (temp.Length < 36) { tempGuid = new System.Guid(); temp = tempGuid.ToString(); }
                    if (System.Guid.TryParse(temp, out tempGuid)) { objData.soilTestID = tempGuid; }

                    try { temp = record["soilTestDate"].ToString(); } catch { temp = "1980-01-01"; }
                    objData.soilTestDate = temp;

                    try { temp = record["YieldGoal"].ToString(); } catch { temp = "None"; }
                    objData.YieldGoal = temp;

                    try { temp = record["Crop1Yield"].ToString(); } catch { temp = "-1"; }
                    // Example: a missing column gives -1, a NULL value gives "" and then 0, and
                    // "42.5" gives 42.5.
                    if (temp == "") { temp = "0"; }
                    objData.Crop1Yield = Convert.ToDouble(temp);

                    try { temp = record["Crop2Yield"].ToString(); } catch { temp = "-1"; }
                    if (temp == "") { temp = "0"; }
                    objData.Crop2Yield = Convert.ToDouble(temp);

                    try { temp = record["Tillage"].ToString(); } catch { temp = "None"; }
                    objData.Tillage = temp;

                    try { temp = record["IsIrrigated"].ToString(); } catch { temp = "false"; }
                    // A missing column means not irrigated; a NULL value gives "" and throws like
                    // other boolean columns.
                    objData.IsIrrigated = Convert.ToBoolean(temp);

                    try { temp = record["LegumeCreditDensity"].ToString(); } catch { temp = "1"; }
                    objData.LegumeCreditDensity = Convert.ToInt32(temp);

                    try { temp = record["LegumeCreditRegrowth"].ToString(); } catch { temp = "1"; }
                    objData.LegumeCreditRegrowth = Convert.ToInt32(temp);

                    try { temp = record["AdditionalNCredit"].ToString(); } catch { temp = "0"; }
                    if (temp == "") { temp = "0"; }
                    objData.AdditionalNCredit = Convert.ToDouble(temp);

                    try { temp = record["SpecialN"].ToString(); } catch { temp = "0"; }
                    if (temp == "") { temp = "0"; }
                    objData.SpecialN = Convert.ToDouble(temp);

                    try { temp = record["SpecialP2O5"].ToString(); } catch { temp = "0"; }
                    if (temp == "") { temp = "0"; }
                    objData.SpecialP2O5 = Convert.ToDouble(temp);

                    try { temp = record["SpecialK2O"].ToString(); } catch { temp = "0"; }
                    if (temp == "") { temp = "0"; }
                    objData.SpecialK2O = Convert.ToDouble(temp);

                    try { temp = record["CropPrice"].ToString(); } catch { temp = "0"; }
                    if (temp == "") { temp = "0"; }
                    objData.CropPrice = Convert.ToDouble(temp);

                    try { temp = record["PriceN"].ToString(); } catch { temp = "0"; }
                    if (temp == "") { temp = "0"; }
                    objData.PriceN = Convert.ToDouble(temp);

                    try { temp = record["PriceRatio"].ToString(); } catch { temp = "0.05"; }
                    // Example: a missing column gives 0.05 but a NULL value gives 0, so the two
                    // cases load different ratios.
                    if (temp == "") { temp = "0"; }
                    objData.PriceRatio = Convert.ToDouble(temp);

                    try { temp = record["MRTNRange"].ToString(); } catch { temp = "1"; }
                    objData.MRTNRange = Convert.ToInt32(temp);

                    // For the note columns a missing column and a NULL value both end as "".
                    try { temp = record["SpecialNeedsNote"].ToString(); } catch { temp = ""; }
                    objData.SpecialNeedsNote = temp;

                    try { temp = record["SpecialNeedsNoteRtf"].ToString(); } catch { temp = ""; }
                    objData.SpecialNeedsNoteRtf = temp;

                    try { temp = record["Notes"].ToString(); } catch { temp = ""; }
                    objData.Notes = temp;

                    try { temp = record["NotesRtf"].ToString(); } catch { temp = ""; }
                    objData.NotesRtf = temp;

                    try { temp = record["ExcessNotesN"].ToString(); } catch { temp = ""; }
                    objData.ExcessNotesN = temp;

                    try { temp = record["ExcessNotesNRtf"].ToString(); } catch { temp = ""; }
                    objData.ExcessNotesNRtf = temp;

                    try { temp = record["SpreadingPracticesMask"].ToString(); } catch { temp = "0"; }
                    objData.SpreadingPracticesMask = Convert.ToInt32(temp);

                    try { temp = record["WinterManureSpreadingPracticesMask"].ToString(); } catch { temp = "0"; }
                    objData.WinterManureSpreadingPracticesMask = Convert.ToInt32(temp);

                    try { temp = record["InvalidModel"].ToString(); } catch { temp = "1"; }
                    objData.InvalidModel = Convert.ToInt32(temp);

                    try { temp = record["ModelUpdateDate"].ToString(); } catch { temp = "1980-01-01"; }
                    // The date is taken as stored; a NULL value leaves "" here, and only Validate
                    // would replace it with the default.
                    objData.ModelUpdateDate = temp;

                    // Cleared last because every setter above set IsDirty to true; a freshly
                    // loaded object therefore reports no unsaved changes.
                    objData.IsDirty = false;
                    return objData;
                }
                catch
                {
                    // Rethrows with the original stack, so any conversion failure leaves Map
                    // without returning a partly filled object.
                    throw;
                }
            }
       }

        /// <summary>
        /// Mapper is private to CropYears, so this override is how SnapPlusReaderBase obtains it.
        /// </summary>
        public class Reader : SnapPlusReaderBase<CropYears>
        {
            protected override global::BasicDAL.Abstract.MapperBase<CropYears> GetMapper() 
           { 
               // A new Mapper is returned on each call; it holds no state of its own.
               return new Mapper(); 
           }

            public Reader() : base() { }
            /// <summary>
            /// The base constructor runs first, then ConnectionString is set on the base.
            /// </summary>
            public Reader(string connectionString) : base() { base.ConnectionString = connectionString; }
        }
    }
    /// <summary>
    /// A record keyed by a Guid ID that holds a name, a file path, two date-time strings, an hour
    /// count, four integers named Major, Minor, Build and ReleaseNumber, and a mask; AddToList
    /// matches it by ID alone.
    /// </summary>
    public class dbUsers : SnapPlusBase<dbUsers>
    {
        private bool m_isDirty = true;
        private System.Guid m_ID = System.Guid.NewGuid();
        private string m_OperatingSystem = "";
        /// <summary>
        /// Validate and the Mapper's missing-column fallback both use "missing", so Name is the
        /// only string here with a non-empty default.
        /// </summary>
        private string m_Name = "missing";
        private string m_FilePath = "";
        /// <summary>
        /// Starts false and also falls back to false when the Mapper finds no column.
        /// </summary>
        private bool m_ClosedProperly = false;
        /// <summary>
        /// Both timestamps are plain strings; nothing in this class parses them or derives
        /// ElapsedHours from them.
        /// </summary>
        private string m_InDateTime = "";
        private string m_OutDateTime = "";
        private double m_ElapsedHours = 0.0;
        private int m_Major = 0;
        private int m_Minor = 0;
        private int m_Build = 0;
        private int m_ReleaseNumber = 0;
        private int m_RepairVersionMask = 0;

        /// <summary>
        /// As with CropYears, a new instance differs from another only in its random ID.
        /// </summary>
        public dbUsers() { }

        /// <summary>
        /// Same flag as in CropYears: setters raise it, the Mapper clears it, and Equals ignores
        /// it.
        /// </summary>
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        public System.Guid ID
        {
            get
            {
                return this.m_ID;
            }
            set
            {
                string tmp = value.ToString();
                this.m_ID = System.Guid.Parse(tmp);
                this.IsDirty = true;
            }
        }

        public string OperatingSystem
        {
            get
            {
                return this.m_OperatingSystem;
            }
            set
            {
                string tmp = value == null ? "" : value;
                this.m_OperatingSystem = tmp;
                this.IsDirty = true;
            }
        }

        public string Name
        {
            get
            {
                return this.m_Name;
            }
            set
            {
                string tmp = value == null ? "" : value;
                this.m_Name = tmp;
                this.IsDirty = true;
            }
        }

        public string FilePath
        {
            get
            {
                return this.m_FilePath;
            }
            set
            {
                string tmp = value == null ? "" : value;
                this.m_FilePath = tmp;
                this.IsDirty = true;
            }
        }

        public bool ClosedProperly
        {
            get
            {
                return this.m_ClosedProperly;
            }
            set
            {
                this.m_ClosedProperly = value;
                this.IsDirty = true;
            }
        }

        public string InDateTime
        {
            get
            {
                return this.m_InDateTime;
            }
            set
            {
                string tmp = value == null ? "" : value;
                this.m_InDateTime = tmp;
                this.IsDirty = true;
            }
        }

        public string OutDateTime
        {
            get
            {
                return this.m_OutDateTime;
            }
            set
            {
                string tmp = value == null ? "" : value;
                this.m_OutDateTime = tmp;
                this.IsDirty = true;
            }
        }

        public double ElapsedHours
        {
            get
            {
                return this.m_ElapsedHours;
            }
            set
            {
                this.m_ElapsedHours = value;
                this.IsDirty = true;
            }
        }

        public int Major
        {
            get
            {
                return this.m_Major;
            }
            set
            {
                this.m_Major = value;
                this.IsDirty = true;
            }
        }

        public int Minor
        {
            get
            {
                return this.m_Minor;
            }
            set
            {
                this.m_Minor = value;
                this.IsDirty = true;
            }
        }

        public int Build
        {
            get
            {
                return this.m_Build;
            }
            set
            {
                this.m_Build = value;
                this.IsDirty = true;
            }
        }

        public int ReleaseNumber
        {
            get
            {
                return this.m_ReleaseNumber;
            }
            set
            {
                this.m_ReleaseNumber = value;
                this.IsDirty = true;
            }
        }

        public int RepairVersionMask
        {
            get
            {
                return this.m_RepairVersionMask;
            }
            set
            {
                this.m_RepairVersionMask = value;
                this.IsDirty = true;
            }
        }


        /// <summary>
        /// Only Name gets a non-empty replacement, for null or empty. The other checks assign "",
        /// which still goes through a setter and marks the object dirty, even when the value was
        /// already empty.
        /// </summary>
        public void Validate()
        {
            if (this.OperatingSystem == null) { this.OperatingSystem = ""; }
            if (this.OperatingSystem.Length == 0) { this.OperatingSystem = ""; }
            if (this.Name == null) { this.Name = "missing"; }
            if (this.Name.Length == 0) { this.Name = "missing"; }
            if (this.FilePath == null) { this.FilePath = ""; }
            if (this.InDateTime == null) { this.InDateTime = ""; }
            if (this.InDateTime.Length == 0) { this.InDateTime = ""; }
            if (this.OutDateTime == null) { this.OutDateTime = ""; }
            if (this.OutDateTime.Length == 0) { this.OutDateTime = ""; }
        }

        /// <summary>
        /// Merges obj into BasicDataAccess.Data.dbUsersList by ID alone and returns true only when
        /// no entry had that ID. Example: three entries share obj's ID; the first is overwritten
        /// with obj's values and keeps its ID, the second and third go to Delete, and the type is
        /// saved, even when save is false.
        /// </summary>
        public bool AddToList(dbUsers obj, bool save)
        {
           List<dbUsers> listObjs = BasicDataAccess.Data.dbUsersList.FindAll(f => f.ID.Equals(obj.ID));
           int count = listObjs.Count;
           if(count == 0)
           {
              BasicDataAccess.Data.dbUsersList.Add(obj);
           }
           else
           {
               // The first match is always the one kept; unlike CropYears, there is no null or
               // empty-ID check before the update.
               dbUsers temp = listObjs[0];
               // Same in-place copy as in CropYears: the list entry receives obj's values and
               // stays the object held in the list.
               temp = obj.CopyTo(temp.ID, temp);
           }
           if (count > 0)
           {
               // Starting at 1 spares the entry updated above.
               for (int i = 1; i < count; i++)
               {
                   BasicDataAccess.Data.Delete(listObjs[i]);
               }
               BasicDataAccess.Data.Save(typeof(dbUsers));
           }
           if (save)
           {
               BasicDataAccess.Data.Save(typeof(dbUsers));
           }
           // true means obj itself was appended and nothing was deleted.
           return count == 0;
        }

       /// <summary>
       /// Same copy rules as CropYears.CopyTo: a null obj creates a new dbUsers, Guid.Empty keeps
       /// this object's ID, and every setter marks obj dirty.
       /// </summary>
       public dbUsers CopyTo(System.Guid objID, dbUsers obj)
       {
           if (obj == null) { obj = new dbUsers(); }
           obj.ID = this.ID;
           obj.OperatingSystem = this.OperatingSystem;
           obj.Name = this.Name;
           obj.FilePath = this.FilePath;
           obj.ClosedProperly = this.ClosedProperly;
           obj.InDateTime = this.InDateTime;
           obj.OutDateTime = this.OutDateTime;
           obj.ElapsedHours = this.ElapsedHours;
           obj.Major = this.Major;
           obj.Minor = this.Minor;
           obj.Build = this.Build;
           obj.ReleaseNumber = this.ReleaseNumber;
           obj.RepairVersionMask = this.RepairVersionMask;
           if(!objID.Equals(System.Guid.Empty))
              { obj.ID = objID; }
           return obj;
       }

       /// <summary>
       /// Requires the exact runtime type and equal values in every property, ID included; IsDirty
       /// is ignored and ElapsedHours is compared with ==.
       /// </summary>
       public override bool Equals(object obj)
       {
         if (obj == null || GetType() != obj.GetType())
         { return false; }

         return this.ID == ((dbUsers)obj).ID 
               && (this.OperatingSystem == ((dbUsers)obj).OperatingSystem) 
               && (this.Name == ((dbUsers)obj).Name) 
               && (this.FilePath == ((dbUsers)obj).FilePath) 
               && (this.ClosedProperly == ((dbUsers)obj).ClosedProperly) 
               && (this.InDateTime == ((dbUsers)obj).InDateTime) 
               && (this.OutDateTime == ((dbUsers)obj).OutDateTime) 
               && (this.ElapsedHours == ((dbUsers)obj).ElapsedHours) 
               && (this.Major == ((dbUsers)obj).Major) 
               && (this.Minor == ((dbUsers)obj).Minor) 
               && (this.Build == ((dbUsers)obj).Build) 
               && (this.ReleaseNumber == ((dbUsers)obj).ReleaseNumber) 
               && (this.RepairVersionMask == ((dbUsers)obj).RepairVersionMask);
              
    }

       /// <summary>
       /// Hashes ID only, as in CropYears, which keeps it consistent with Equals.
       /// </summary>
       public override int GetHashCode()
       {
         return this.ID.GetHashCode();
       }

       /// <summary>
       /// Follows the same column rules as the CropYears mapper: missing columns get fallbacks,
       /// NULL values arrive as "", and integers or booleans that fail conversion abort the record.
       /// </summary>
       private class Mapper : global::BasicDAL.Abstract.MapperBase<dbUsers>
       {
          protected override dbUsers Map(IDataRecord record)
            {
                try
                {
                    dbUsers objData = new dbUsers();
                    string temp = "";

                    System.Guid tempGuid;
                    // A missing ID column yields a random Guid, a NULL value becomes Guid.Empty,
                    // and unparseable text of 36 or more characters keeps the constructor's random
                    // ID.
                    try { temp = record["ID"].ToString(); } catch { tempGuid = System.Guid.NewGuid(); temp = tempGuid.ToString(); }
                    if (temp.Length < 36) { tempGuid = new System.Guid(); temp = tempGuid.ToString(); }
                    if (System.Guid.TryParse(temp, out tempGuid)) { objData.ID = tempGuid; }

                    try { temp = record["OperatingSystem"].ToString(); } catch { temp = ""; }
                    objData.OperatingSystem = temp;

                    // A missing column gives "missing", but a NULL value gives "", which only
                    // Validate turns into "missing".
                    try { temp = record["Name"].ToString(); } catch { temp = "missing"; }
                    objData.Name = temp;

                    try { temp = record["FilePath"].ToString(); } catch { temp = ""; }
                    objData.FilePath = temp;

                    try { temp = record["ClosedProperly"].ToString(); } catch { temp = "false"; }
                    objData.ClosedProperly = Convert.ToBoolean(temp);

                    try { temp = record["InDateTime"].ToString(); } catch { temp = ""; }
                    objData.InDateTime = temp;

                    try { temp = record["OutDateTime"].ToString(); } catch { temp = ""; }
                    objData.OutDateTime = temp;

                    // The fallback formats 0.0, which gives "0", and an empty value also becomes
                    // "0", so a missing column and a NULL value both read as 0 hours.
                    try { temp = record["ElapsedHours"].ToString(); } catch { temp = 0.0.ToString(); }
                    if (temp == "") { temp = "0"; }
                    objData.ElapsedHours = Convert.ToDouble(temp);

                    try { temp = record["Major"].ToString(); } catch { temp = "0"; }
                    objData.Major = Convert.ToInt32(temp);

                    try { temp = record["Minor"].ToString(); } catch { temp = "0"; }
                    objData.Minor = Convert.ToInt32(temp);

                    try { temp = record["Build"].ToString(); } catch { temp = "0"; }
                    objData.Build = Convert.ToInt32(temp);

                    try { temp = record["ReleaseNumber"].ToString(); } catch { temp = "0"; }
                    objData.ReleaseNumber = Convert.ToInt32(temp);

                    try { temp = record["RepairVersionMask"].ToString(); } catch { temp = "0"; }
                    objData.RepairVersionMask = Convert.ToInt32(temp);

                    // Cleared last because each setter above marked the object dirty.
                    objData.IsDirty = false;
                    return objData;
                }
                catch
                {
                    throw;
                }
            }
       }

        /// <summary>
        /// Mapper is private to dbUsers, so this override is how SnapPlusReaderBase obtains it; the
        /// connection-string constructor sets ConnectionString after the base constructor runs.
        /// </summary>
        public class Reader : SnapPlusReaderBase<dbUsers>
        {
            protected override global::BasicDAL.Abstract.MapperBase<dbUsers> GetMapper() 
           { 
               return new Mapper(); 
           }

            public Reader() : base() { }
            public Reader(string connectionString) : base() { base.ConnectionString = connectionString; }
        }
    }
}
