/*
 * Holds the nutrient model results for one field and crop year as a change-tracked object. It
 * turns database records into instances and merges instances into a shared in-memory list. Every
 * property setter stores its value and raises IsDirty, so a new or copied object counts as
 * changed, while the Mapper clears the flag once a row is loaded. The nested Reader gives its base
 * class the private Mapper, which reads each IDataRecord column by column and supplies defaults
 * for missing or empty values. AddToList searches BasicDataAccess.Data.ModelResultsNMList for
 * matches, then updates or appends, deletes the other matches and saves, using CopyTo to move
 * values between instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BasicDAL.Abstract;
using System.Data;
using SnapPlus.BasicDAL;

namespace SnapPlus.BasicDAL
{
    /// <summary>
    /// Holds the nutrient model results for a field and crop year. The nested Reader class allows a datatable to be
    /// loaded with a list of ModelResultsNM objects.
    /// </summary>
    public class ModelResultsNM : SnapPlusBase<ModelResultsNM>
    {
        #region Private Members

        /// <summary>
        /// The key fields start as Guid.Empty until set, which is also the value the Mapper falls
        /// back to when a key column is missing, too short or unparsable.
        /// </summary>
        private Guid m_farmID;
        private Guid m_fieldID;
        private Guid m_cropYearID;
        /// <summary>
        /// Together with fieldID, the crop year is the second way AddToList finds a match, besides
        /// the ID.
        /// </summary>
        private int m_cropYear;
        /// <summary>
        /// All numeric results start at 0.0, the same value the Mapper uses when a column cannot be
        /// read or is empty.
        /// </summary>
        private double m_RecN;
        private double m_RecP2O5;
        private double m_RecK2O;
        private double m_RecCrop2N;
        private double m_RecCrop2P2O5;
        private double m_RecCrop2K2O;
        private double m_CarryoverP2O5;
        private double m_CarryoverK2O;
        private double m_PriorCarryoverP2O5;
        private double m_PriorCarryoverK2O;
        private double m_CropRemovalP2O5;
        private double m_CropRemovalK2O;
        private double m_BalP2O5;
        private double m_BalK2O;
        private double m_Prior1LegumeCreditN;
        private double m_Prior2ManureCreditN;
        private double m_Prior2ManureCreditP2O5;
        private double m_Prior2ManureCreditK2O;
        private double m_Prior1ManureCreditN;
        private double m_Prior1ManureCreditP2O5;
        private double m_Prior1ManureCreditK2O;
        private double m_PlanManureCreditN;
        private double m_PlanManureCreditP2O5;
        private double m_PlanManureCreditK2O;
        private double m_PlanFertCreditN;
        private double m_PlanFertCreditP2O5;
        private double m_PlanFertCreditK2O;
        private double m_TotalCreditsN;
        private double m_TotalCreditsP2O5;
        private double m_TotalCreditsK2O;
        private double m_TotalNeedsN;
        private double m_TotalNeedsP2O5;
        private double m_TotalNeedsK2O;
        private double m_NetRecN;
        private double m_NetRecP2O5;
        private double m_NetRecK2O;
        /// <summary>
        /// The three integer codes start at 0, which is also the Mapper's value when the column
        /// cannot be read.
        /// </summary>
        private int m_CropDemandPK;
        private int m_SoilInterpP;
        private int m_SoilInterpK;
        /// <summary>
        /// Starts true, so a newly constructed object counts as unsaved. The Mapper sets it to
        /// false after filling an object from a row.
        /// </summary>
        private bool m_isDirty=true;
        /// <summary>
        /// Each instance gets a fresh ID when it is built. The Mapper replaces it with the stored
        /// ID, and CopyTo may replace it on the target.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        /// <summary>
        /// Starts true, so a result is treated as invalid until something sets it otherwise.
        /// </summary>
        private bool m_InvalidModel = true;
        /// <summary>
        /// Starts with the same default date string that Validate and the Mapper use, so an object
        /// never starts with a null or empty date.
        /// </summary>
        private string m_ModelUpdateDate = "1980-01-01";


        #endregion

        #region Constructors

        /// <summary>
        /// Adds no logic of its own. The field initializers make each new instance dirty, marked
        /// invalid, and holding its own fresh ID.
        /// </summary>
        public ModelResultsNM()
        {
        }

        #endregion

        #region Properties 
        /// <summary>Dirty flag to determine if save is really nescessary</summary>
        public bool IsDirty
        {
            // Only direct assignment to this property clears the flag. The Mapper does this after
            // loading.
            get { return m_isDirty; }
            // Every other property setter writes true here, so any change through a property is
            // enough to mark the object for saving.
            set { m_isDirty = value; }
        }
        /// <summary>ID: Unique identifier used in sorts,links etc.</summary>
        public Guid ID
        { 
            get { return m_ID; } 
            set 
            {
                // Parsing the string form of a Guid gives back an equal Guid, so the stored ID
                // equals the value passed in. The setter then marks the object dirty even if the
                // value did not change.
                string temp = value.ToString();
                m_ID = Guid.Parse(temp);
                IsDirty = true;
            }
        }
        
        /// <summary>foreign key</summary>
        public Guid farmID 
        { 
            get { return m_farmID; } 
            set 
            {
                // Same string round trip as the ID setter. The stored key equals the value given,
                // and the object is marked dirty.
                string temp = value.ToString();
                m_farmID = Guid.Parse(temp);
                IsDirty= true;
            }
        }
        
        /// <summary>foreign key</summary>
        public Guid fieldID 
        { 
            get { return m_fieldID; } 
            set 
            {
                // fieldID is part of both match rules in AddToList. The primary-entry test needs
                // it to match along with ID.
                string temp = value.ToString();
                m_fieldID = Guid.Parse(temp);
                IsDirty = true;
            }
        }
        
        /// <summary>foreign key</summary>
        public Guid cropYearID 
        { 
            get { return m_cropYearID; } 
            set 
            {
                // Stored through the same string round trip, and marks the object dirty.
                string temp = value.ToString();
                m_cropYearID = Guid.Parse(temp);
                IsDirty= true;
            }
        }
        
        /// <summary>
        /// The crop year is used only as an equality key here. No range check is made, so zero,
        /// which the Mapper uses for an empty column, is accepted.
        /// </summary>
        public int cropYear 
        { 
            get { return m_cropYear; } 
            set 
            { 
                m_cropYear = value;
                IsDirty = true;
            }
        }
        
        /// <summary>
        /// This property and each numeric result property below store the value as given, with no
        /// range or sign check. Each raises IsDirty on every set, even when the new value equals
        /// the old one.
        /// </summary>
        public double RecN 
        { 
            get { return m_RecN; } 
            set 
            { 
                m_RecN = value;
                IsDirty = true;
            }
        }
        
        public double RecP2O5 
        { 
            get { return m_RecP2O5; } 
            set 
            { 
                m_RecP2O5 = value;
                IsDirty = true;
            }
        }
        
        public double RecK2O 
        { 
            get { return m_RecK2O; } 
            set 
            { 
                m_RecK2O = value;
                IsDirty = true;
            }
        }
        
        public double RecCrop2N 
        { 
            get { return m_RecCrop2N; } 
            set 
            { 
                m_RecCrop2N = value;
                IsDirty = true;
            }
        }
        
        public double RecCrop2P2O5 
        { 
            get { return m_RecCrop2P2O5; } 
            set 
            { 
                m_RecCrop2P2O5 = value;
                IsDirty = true;
            }
        }
        
        public double RecCrop2K2O 
        { 
            get { return m_RecCrop2K2O; } 
            set 
            { 
                m_RecCrop2K2O = value;
                IsDirty = true;
            }
        }
        
        /// <summary>
        /// Carryover and prior carryover values are stored as separate properties. Nothing in this
        /// class derives one from the other.
        /// </summary>
        public double CarryoverP2O5 
        { 
            get { return m_CarryoverP2O5; } 
            set 
            { 
                m_CarryoverP2O5 = value;
                IsDirty = true;
            }
        }
        
        public double CarryoverK2O 
        { 
            get { return m_CarryoverK2O; } 
            set 
            { 
                m_CarryoverK2O = value;
                IsDirty = true;
            }
        }
        
        public double PriorCarryoverP2O5 
        { 
            get { return m_PriorCarryoverP2O5; } 
            set 
            { 
                m_PriorCarryoverP2O5 = value;
                IsDirty = true;
            }
        }
        
        public double PriorCarryoverK2O 
        { 
            get { return m_PriorCarryoverK2O; } 
            set 
            { 
                m_PriorCarryoverK2O = value;
                IsDirty = true;
            }
        }
        
        public double CropRemovalP2O5 
        { 
            get { return m_CropRemovalP2O5; } 
            set 
            { 
                m_CropRemovalP2O5 = value;
                IsDirty = true;
            }
        }
        
        public double CropRemovalK2O 
        { 
            get { return m_CropRemovalK2O; } 
            set 
            { 
                m_CropRemovalK2O = value;
                IsDirty = true;
            }
        }
        
        /// <summary>
        /// Balance values are stored as given. No arithmetic between properties is done anywhere in
        /// this class.
        /// </summary>
        public double BalP2O5 
        { 
            get { return m_BalP2O5; } 
            set 
            { 
                m_BalP2O5 = value;
                IsDirty = true;
            }
        }
        
        public double BalK2O 
        { 
            get { return m_BalK2O; } 
            set 
            { 
                m_BalK2O = value;
                IsDirty = true;
            }
        }
        
        public double Prior1LegumeCreditN 
        { 
            get { return m_Prior1LegumeCreditN; } 
            set 
            { 
                m_Prior1LegumeCreditN = value;
                IsDirty = true;
            }
        }
        
        public double Prior2ManureCreditN 
        { 
            get { return m_Prior2ManureCreditN; } 
            set 
            { 
                m_Prior2ManureCreditN = value;
                IsDirty = true;
            }
        }
        
        public double Prior2ManureCreditP2O5 
        { 
            get { return m_Prior2ManureCreditP2O5; } 
            set 
            { 
                m_Prior2ManureCreditP2O5 = value;
                IsDirty = true;
            }
        }
        
        public double Prior2ManureCreditK2O 
        { 
            get { return m_Prior2ManureCreditK2O; } 
            set 
            { 
                m_Prior2ManureCreditK2O = value;
                IsDirty = true;
            }
        }
        
        public double Prior1ManureCreditN 
        { 
            get { return m_Prior1ManureCreditN; } 
            set 
            { 
                m_Prior1ManureCreditN = value;
                IsDirty = true;
            }
        }
        
        public double Prior1ManureCreditP2O5 
        { 
            get { return m_Prior1ManureCreditP2O5; } 
            set 
            { 
                m_Prior1ManureCreditP2O5 = value;
                IsDirty = true;
            }
        }
        
        public double Prior1ManureCreditK2O 
        { 
            get { return m_Prior1ManureCreditK2O; } 
            set 
            { 
                m_Prior1ManureCreditK2O = value;
                IsDirty = true;
            }
        }
        
        public double PlanManureCreditN 
        { 
            get { return m_PlanManureCreditN; } 
            set 
            { 
                m_PlanManureCreditN = value;
                IsDirty = true;
            }
        }
        
        public double PlanManureCreditP2O5 
        { 
            get { return m_PlanManureCreditP2O5; } 
            set 
            { 
                m_PlanManureCreditP2O5 = value;
                IsDirty = true;
            }
        }
        
        public double PlanManureCreditK2O 
        { 
            get { return m_PlanManureCreditK2O; } 
            set 
            { 
                m_PlanManureCreditK2O = value;
                IsDirty = true;
            }
        }
        
        public double PlanFertCreditN 
        { 
            get { return m_PlanFertCreditN; } 
            set 
            { 
                m_PlanFertCreditN = value;
                IsDirty = true;
            }
        }
        
        public double PlanFertCreditP2O5 
        { 
            get { return m_PlanFertCreditP2O5; } 
            set 
            { 
                m_PlanFertCreditP2O5 = value;
                IsDirty = true;
            }
        }
        
        public double PlanFertCreditK2O 
        { 
            get { return m_PlanFertCreditK2O; } 
            set 
            { 
                m_PlanFertCreditK2O = value;
                IsDirty = true;
            }
        }
        
        /// <summary>
        /// Total credits are set like any other property. This class does not compute them from the
        /// individual credit properties.
        /// </summary>
        public double TotalCreditsN 
        { 
            get { return m_TotalCreditsN; } 
            set 
            { 
                m_TotalCreditsN = value;
                IsDirty = true;
            }
        }
        
        public double TotalCreditsP2O5 
        { 
            get { return m_TotalCreditsP2O5; } 
            set 
            { 
                m_TotalCreditsP2O5 = value;
                IsDirty = true;
            }
        }
        
        public double TotalCreditsK2O 
        { 
            get { return m_TotalCreditsK2O; } 
            set 
            { 
                m_TotalCreditsK2O = value;
                IsDirty = true;
            }
        }
        
        public double TotalNeedsN 
        { 
            get { return m_TotalNeedsN; } 
            set 
            { 
                m_TotalNeedsN = value;
                IsDirty = true;
            }
        }
        
        public double TotalNeedsP2O5 
        { 
            get { return m_TotalNeedsP2O5; } 
            set 
            { 
                m_TotalNeedsP2O5 = value;
                IsDirty = true;
            }
        }
        
        public double TotalNeedsK2O 
        { 
            get { return m_TotalNeedsK2O; } 
            set 
            { 
                m_TotalNeedsK2O = value;
                IsDirty = true;
            }
        }
        
        /// <summary>
        /// The net recommendation values are stored, not computed. A caller that changes a credit
        /// or need must set these itself if they depend on it.
        /// </summary>
        public double NetRecN 
        { 
            get { return m_NetRecN; } 
            set 
            { 
                m_NetRecN = value;
                IsDirty = true;
            }
        }
        
        public double NetRecP2O5 
        { 
            get { return m_NetRecP2O5; } 
            set 
            { 
                m_NetRecP2O5 = value;
                IsDirty = true;
            }
        }
        
        public double NetRecK2O 
        { 
            get { return m_NetRecK2O; } 
            set 
            { 
                m_NetRecK2O = value;
                IsDirty = true;
            }
        }
        
        /// <summary>
        /// The integer codes are stored as given, with no check that a value is in any range.
        /// </summary>
        public int CropDemandPK 
        { 
            get { return m_CropDemandPK; } 
            set 
            { 
                m_CropDemandPK = value;
                IsDirty = true;
            }
        }
        
        public int SoilInterpP 
        { 
            get { return m_SoilInterpP; } 
            set 
            { 
                m_SoilInterpP = value;
                IsDirty = true;
            }
        }
        
        public int SoilInterpK 
        { 
            get { return m_SoilInterpK; } 
            set 
            { 
                m_SoilInterpK = value;
                IsDirty = true;
            }
        }
        
        /// <summary>
        /// Changing this flag also marks the object dirty, so it is persisted like any data value.
        /// </summary>
        public bool InvalidModel 
        { 
            get { return m_InvalidModel; } 
            set 
            { 
                m_InvalidModel = value;
                IsDirty = true;
            }
        }
        
        public string ModelUpdateDate 
        { 
            get { return m_ModelUpdateDate; } 
            set 
            {
                // A null is stored as an empty string, so the getter never returns null after a
                // set. An empty string stays as it is until Validate replaces it.
                string temp = value ?? "";
                m_ModelUpdateDate = temp;
                IsDirty = true;
            }
        }
        
        #endregion

        #region Methods
        /// <summary>
        /// ModelUpdateDate is the only string property, so it is the only one checked. The
        /// replacement goes through the setter, so fixing the date also marks the object dirty.
        /// </summary>
        public void Validate()
        {
            // Datasets do not allow NULLs into strings if they are not Nullable. 
            // So, check all of the strings to be sure they are set to a value
            // to prevent an error when updating the database.
            
            if (this.ModelUpdateDate == null) { this.ModelUpdateDate = "1980-01-01"; }
            // Because the setter turns null into an empty string, this length test is the check
            // that catches a date that was once set to null.
            if (this.ModelUpdateDate.Length == 0) { this.ModelUpdateDate = "1980-01-01"; }
        }
        
        /// <summary>
        /// Merges obj into the shared ModelResultsNM list. A list entry matches when it has the
        /// same ID or the same fieldID and cropYear. With no match, obj is appended and true is
        /// returned. Otherwise obj's values are copied onto the entry that matches on both ID and
        /// fieldID, or obj is appended when no such entry exists. Every match other than the kept
        /// entry is then deleted and the list saved. The return value is true only when no match
        /// was found.
        /// </summary>
        public bool AddToList(ModelResultsNM obj, bool save)
    	{
	    	///<summary>
            ///Adds an object to the appropriate list. Added for duplicate check.
            ///</summary>
            List <ModelResultsNM> dups=BasicDataAccess.Data.ModelResultsNMList.FindAll(
    		delegate(ModelResultsNM f)
    		{ 
    			// The OR means one field keeps a single result per crop year even when IDs differ.
    			// Two rows for the same field and year with different IDs both count as duplicates.
    			return f.ID.Equals(obj.ID) || (f.fieldID.Equals(obj.fieldID) && f.cropYear == obj.cropYear);
    		});

    		// The count is taken before the list is changed. Later steps use it to decide whether
    		// to delete and save and what to return.
    		int nbrDups = dups.Count;
    		// kept starts as obj. If obj ends up appended, it is not among the matches, so the
    		// delete loop removes every match.
    		ModelResultsNM kept = obj;
    		
    		if(nbrDups == 0)
    		{
    			// With no match, obj itself, not a copy, is placed in the shared list. Later
    			// changes to obj through the caller's reference show up in the list.
    			BasicDataAccess.Data.ModelResultsNMList.Add(obj);
    		}
    		else
    		{
    			// Find primary record
    			int i = dups.FindIndex(
    				delegate(ModelResultsNM f) 
    				{ 
    					// A primary entry must match both ID and fieldID. An entry that matches
    					// only on field and crop year, or only on ID with a different field, is
    					// never updated in place.
    					return f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID); 
    				});

                // Example: the list holds A(ID 1, field F, year 5) and B(ID 2, field F, year 5),
                // and obj has ID 1, field F, year 5. dups is [A, B] and i is 0, so A is updated.
                // If obj had ID 3, i would be -1, obj would be appended, and A and B would both be
                // deleted.
                if (i < 0 || dups[i] == null || dups[i].ID.Equals(Guid.Empty))
                {
                    BasicDataAccess.Data.ModelResultsNMList.Add(obj);
                }
                else
                {
                	ModelResultsNM temp = dups[i];
                	// CopyTo writes obj's values onto the existing entry, then puts back that
                	// entry's own ID. The entry keeps its place and identity in the list, and the
                	// returned reference is the same object.
                	temp = obj.CopyTo(temp.ID, temp);
                	// Marking the updated entry as kept stops the loop below from deleting the
                	// entry that now holds obj's values.
                	kept = temp;
                }	
    		}

    		// Every match other than the kept entry (the updated primary, or obj when appended) is
    		// deleted, and the save then persists the deletions.
    		if(nbrDups > 0)
    		{
    			// Delete the dups. Must retain one that is properly in BDA.
    			for(int i = 0;i < nbrDups;i++)
    			{
	    			// ReferenceEquals is used because Equals compares every field. Another match
	    			// whose values happened to equal the kept entry's must still be deleted, and
	    			// only the exact kept instance is spared.
	    			if (!ReferenceEquals(dups[i], kept)) { BasicDataAccess.Data.Delete(dups[i]); }
    			}
    			// This save runs whenever any match existed, whatever the save argument is, so
    			// that the deletions are persisted.
    			BasicDataAccess.Data.Save(typeof(ModelResultsNM));
    		}
    		if(save)
    		{
				// When save is true and matches existed, Save is called a second time after the
				// one above.
				BasicDataAccess.Data.Save(typeof(ModelResultsNM));
    		}
			// True means obj was a new entry with no existing match by ID or field and year.
			return nbrDups == 0;
    	}

		// copies this datarow to 'obj'
		// overwrites the ID column unless objID is empty.
		public ModelResultsNM CopyTo(Guid objID,ModelResultsNM obj)
		{
			// A null target gets a new instance. Callers must use the return value, because their
			// own variable still holds null.
			if(obj == null)
			{
				obj = new ModelResultsNM();
			}
			// The source ID is copied first so that a call with Guid.Empty gives a full copy that
			// shares the source's ID.
			obj.ID=ID;
			// Each assignment goes through a property setter, so the target ends up dirty even if
			// it was clean before the copy.
			obj.farmID = farmID;
			obj.fieldID = fieldID;
			obj.cropYearID = cropYearID;
			obj.cropYear = cropYear;
			obj.RecN = RecN;
			obj.RecP2O5 = RecP2O5;
			obj.RecK2O = RecK2O;
			obj.RecCrop2N = RecCrop2N;
			obj.RecCrop2P2O5 = RecCrop2P2O5;
			obj.RecCrop2K2O = RecCrop2K2O;
			obj.CarryoverP2O5 = CarryoverP2O5;
			obj.CarryoverK2O = CarryoverK2O;
			obj.PriorCarryoverP2O5 = PriorCarryoverP2O5;
			obj.PriorCarryoverK2O = PriorCarryoverK2O;
			obj.CropRemovalP2O5 = CropRemovalP2O5;
			obj.CropRemovalK2O = CropRemovalK2O;
			obj.BalP2O5 = BalP2O5;
			obj.BalK2O = BalK2O;
			obj.Prior1LegumeCreditN = Prior1LegumeCreditN;
			obj.Prior2ManureCreditN = Prior2ManureCreditN;
			obj.Prior2ManureCreditP2O5 = Prior2ManureCreditP2O5;
			obj.Prior2ManureCreditK2O = Prior2ManureCreditK2O;
			obj.Prior1ManureCreditN = Prior1ManureCreditN;
			obj.Prior1ManureCreditP2O5 = Prior1ManureCreditP2O5;
			obj.Prior1ManureCreditK2O = Prior1ManureCreditK2O;
			obj.PlanManureCreditN = PlanManureCreditN;
			obj.PlanManureCreditP2O5 = PlanManureCreditP2O5;
			obj.PlanManureCreditK2O = PlanManureCreditK2O;
			obj.PlanFertCreditN = PlanFertCreditN;
			obj.PlanFertCreditP2O5 = PlanFertCreditP2O5;
			obj.PlanFertCreditK2O = PlanFertCreditK2O;
			obj.TotalCreditsN = TotalCreditsN;
			obj.TotalCreditsP2O5 = TotalCreditsP2O5;
			obj.TotalCreditsK2O = TotalCreditsK2O;
			obj.TotalNeedsN = TotalNeedsN;
			obj.TotalNeedsP2O5 = TotalNeedsP2O5;
			obj.TotalNeedsK2O = TotalNeedsK2O;
			obj.NetRecN = NetRecN;
			obj.NetRecP2O5 = NetRecP2O5;
			obj.NetRecK2O = NetRecK2O;
			obj.CropDemandPK = CropDemandPK;
			obj.SoilInterpP = SoilInterpP;
			obj.SoilInterpK = SoilInterpK;
			obj.InvalidModel = InvalidModel;
			// The source's date is passed through the setter, so a null here would arrive on the
			// target as an empty string.
			obj.ModelUpdateDate = ModelUpdateDate;
			
			// Example: CopyTo(Guid.Empty, null) returns a new object with the source's ID.
			// CopyTo(entry.ID, entry) copies everything but leaves entry's own ID in place.
			if(!objID.Equals(Guid.Empty)) { obj.ID = objID; }
			
			return obj;
		}
		
		/// <summary>
		/// Compares every stored value except IsDirty, so a clean loaded row and a dirty copy with
		/// the same values are equal. Doubles are compared with exact ==, and strings by value.
		/// </summary>
		public override bool Equals(object obj)
		{
			// An exact type check is used instead of is, so an instance of a derived type is never
			// equal to a base instance with the same values.
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}
			return ((this.ID == ((ModelResultsNM)obj).ID)&&
		(this.farmID == ((ModelResultsNM)obj).farmID)&&
		(this.fieldID == ((ModelResultsNM)obj).fieldID)&&
		(this.cropYearID == ((ModelResultsNM)obj).cropYearID)&&
		(this.cropYear == ((ModelResultsNM)obj).cropYear)&&
		(this.RecN == ((ModelResultsNM)obj).RecN)&&
		(this.RecP2O5 == ((ModelResultsNM)obj).RecP2O5)&&
		(this.RecK2O == ((ModelResultsNM)obj).RecK2O)&&
		(this.RecCrop2N == ((ModelResultsNM)obj).RecCrop2N)&&
		(this.RecCrop2P2O5 == ((ModelResultsNM)obj).RecCrop2P2O5)&&
		(this.RecCrop2K2O == ((ModelResultsNM)obj).RecCrop2K2O)&&
		(this.CarryoverP2O5 == ((ModelResultsNM)obj).CarryoverP2O5)&&
		(this.CarryoverK2O == ((ModelResultsNM)obj).CarryoverK2O)&&
		(this.PriorCarryoverP2O5 == ((ModelResultsNM)obj).PriorCarryoverP2O5)&&
		(this.PriorCarryoverK2O == ((ModelResultsNM)obj).PriorCarryoverK2O)&&
		(this.CropRemovalP2O5 == ((ModelResultsNM)obj).CropRemovalP2O5)&&
		(this.CropRemovalK2O == ((ModelResultsNM)obj).CropRemovalK2O)&&
		(this.BalP2O5 == ((ModelResultsNM)obj).BalP2O5)&&
		(this.BalK2O == ((ModelResultsNM)obj).BalK2O)&&
		(this.Prior1LegumeCreditN == ((ModelResultsNM)obj).Prior1LegumeCreditN)&&
		(this.Prior2ManureCreditN == ((ModelResultsNM)obj).Prior2ManureCreditN)&&
		(this.Prior2ManureCreditP2O5 == ((ModelResultsNM)obj).Prior2ManureCreditP2O5)&&
		(this.Prior2ManureCreditK2O == ((ModelResultsNM)obj).Prior2ManureCreditK2O)&&
		(this.Prior1ManureCreditN == ((ModelResultsNM)obj).Prior1ManureCreditN)&&
		(this.Prior1ManureCreditP2O5 == ((ModelResultsNM)obj).Prior1ManureCreditP2O5)&&
		(this.Prior1ManureCreditK2O == ((ModelResultsNM)obj).Prior1ManureCreditK2O)&&
		(this.PlanManureCreditN == ((ModelResultsNM)obj).PlanManureCreditN)&&
		(this.PlanManureCreditP2O5 == ((ModelResultsNM)obj).PlanManureCreditP2O5)&&
		(this.PlanManureCreditK2O == ((ModelResultsNM)obj).PlanManureCreditK2O)&&
		(this.PlanFertCreditN == ((ModelResultsNM)obj).PlanFertCreditN)&&
		(this.PlanFertCreditP2O5 == ((ModelResultsNM)obj).PlanFertCreditP2O5)&&
		(this.PlanFertCreditK2O == ((ModelResultsNM)obj).PlanFertCreditK2O)&&
		(this.TotalCreditsN == ((ModelResultsNM)obj).TotalCreditsN)&&
		(this.TotalCreditsP2O5 == ((ModelResultsNM)obj).TotalCreditsP2O5)&&
		(this.TotalCreditsK2O == ((ModelResultsNM)obj).TotalCreditsK2O)&&
		(this.TotalNeedsN == ((ModelResultsNM)obj).TotalNeedsN)&&
		(this.TotalNeedsP2O5 == ((ModelResultsNM)obj).TotalNeedsP2O5)&&
		(this.TotalNeedsK2O == ((ModelResultsNM)obj).TotalNeedsK2O)&&
		(this.NetRecN == ((ModelResultsNM)obj).NetRecN)&&
		(this.NetRecP2O5 == ((ModelResultsNM)obj).NetRecP2O5)&&
		(this.NetRecK2O == ((ModelResultsNM)obj).NetRecK2O)&&
		(this.CropDemandPK == ((ModelResultsNM)obj).CropDemandPK)&&
		(this.SoilInterpP == ((ModelResultsNM)obj).SoilInterpP)&&
		(this.SoilInterpK == ((ModelResultsNM)obj).SoilInterpK)&&
		(this.InvalidModel == ((ModelResultsNM)obj).InvalidModel)&&
		(this.ModelUpdateDate == ((ModelResultsNM)obj).ModelUpdateDate));
		}
		
		/// <summary>
		/// Returns a Hash value that is based on the ID.
		/// </summary>
		/// <returns>int</returns>
		///		<para>Returns an integer computed from the ID.</para>
		public override int GetHashCode()
		{
			// Hashing only the ID stays consistent with Equals, because equal objects always have
			// equal IDs. Changing ID while the object is a key in a hash-based collection puts it
			// in a different bucket.
			return ID.GetHashCode();
		}
		
		
		#endregion 

		#region Mapper Class

    /// <summary>
    /// Private, so the only way to reach it is through Reader.GetMapper. Each call to Map builds
    /// one object from the current record.
    /// </summary>
    private class Mapper : MapperBase<ModelResultsNM>
    {
        protected override ModelResultsNM Map(IDataRecord record)
        {
            // The outer catch only rethrows. A conversion error in any column leaves Map with its
            // original stack and reaches the caller, and no partial object is returned.
            try
            {
                ModelResultsNM obj = new ModelResultsNM();
                // One string is reused for every column. Each column's try block overwrites it
                // before it is tested.
                string data = null;
                Guid GuidOut;

                // A missing ID column falls back to a freshly generated Guid string, so the row
                // still gets its own identity.
                try { data = record["ID"].ToString(); }
                catch { data = Guid.NewGuid().ToString(); }

                // A database null reads as an empty string through ToString. Any text shorter than
                // 36 characters becomes Guid.Empty here rather than being parsed.
                if (data.Length < 36) { data = Guid.Empty.ToString(); }

                // If parsing fails, the fresh ID from the constructor is left in place instead of
                // an empty one.
                if (Guid.TryParse(data, out GuidOut))
                    obj.ID = GuidOut;
            
                // Unlike ID, a missing foreign-key column falls back to Guid.Empty, not to a new
                // Guid.
                try { data = record["farmID"].ToString(); }
                catch { data = Guid.Empty.ToString(); }

                if (data.Length < 36) { data = Guid.Empty.ToString(); }

                // On a failed parse, farmID keeps its Guid.Empty default.
                if (Guid.TryParse(data, out GuidOut))
                    obj.farmID = GuidOut;
            
                try { data = record["fieldID"].ToString(); }
                catch { data = Guid.Empty.ToString(); }

                if (data.Length < 36) { data = Guid.Empty.ToString(); }

                // The same short-text and parse fallbacks leave fieldID as Guid.Empty, which
                // AddToList then compares like any other field value.
                if (Guid.TryParse(data, out GuidOut))
                    obj.fieldID = GuidOut;
            
                try { data = record["cropYearID"].ToString(); }
                catch { data = Guid.Empty.ToString(); }

                if (data.Length < 36) { data = Guid.Empty.ToString(); }

                // Text of 36 characters or more that is not a Guid leaves cropYearID as
                // Guid.Empty.
                if (Guid.TryParse(data, out GuidOut))
                    obj.cropYearID = GuidOut;
            
                // An unreadable or empty cropYear falls back to zero, and the text is converted
                // with Convert.ToInt32.
                try { data = record["cropYear"].ToString(); }
                catch { data = "0"; }
                // Catches a database null, whose ToString is empty, so that Convert.ToInt32 gets
                // zero instead of empty text.
                if (data == "") { data = "0"; }
                // Text that is not an integer makes Convert.ToInt32 throw FormatException, which
                // the outer catch rethrows.
                obj.cropYear = Convert.ToInt32(data);
            
                try { data = record["RecN"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.RecN = Convert.ToDouble(data);
            
                try { data = record["RecP2O5"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.RecP2O5 = Convert.ToDouble(data);
            
                try { data = record["RecK2O"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.RecK2O = Convert.ToDouble(data);
            
                try { data = record["RecCrop2N"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.RecCrop2N = Convert.ToDouble(data);
            
                try { data = record["RecCrop2P2O5"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.RecCrop2P2O5 = Convert.ToDouble(data);
            
                try { data = record["RecCrop2K2O"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.RecCrop2K2O = Convert.ToDouble(data);
            
                try { data = record["CarryoverP2O5"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.CarryoverP2O5 = Convert.ToDouble(data);
            
                try { data = record["CarryoverK2O"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.CarryoverK2O = Convert.ToDouble(data);
            
                try { data = record["PriorCarryoverP2O5"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.PriorCarryoverP2O5 = Convert.ToDouble(data);
            
                try { data = record["PriorCarryoverK2O"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.PriorCarryoverK2O = Convert.ToDouble(data);
            
                try { data = record["CropRemovalP2O5"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.CropRemovalP2O5 = Convert.ToDouble(data);
            
                try { data = record["CropRemovalK2O"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.CropRemovalK2O = Convert.ToDouble(data);
            
                try { data = record["BalP2O5"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.BalP2O5 = Convert.ToDouble(data);
            
                try { data = record["BalK2O"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.BalK2O = Convert.ToDouble(data);
            
                try { data = record["Prior1LegumeCreditN"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.Prior1LegumeCreditN = Convert.ToDouble(data);
            
                try { data = record["Prior2ManureCreditN"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.Prior2ManureCreditN = Convert.ToDouble(data);
            
                try { data = record["Prior2ManureCreditP2O5"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.Prior2ManureCreditP2O5 = Convert.ToDouble(data);
            
                try { data = record["Prior2ManureCreditK2O"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.Prior2ManureCreditK2O = Convert.ToDouble(data);
            
                try { data = record["Prior1ManureCreditN"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.Prior1ManureCreditN = Convert.ToDouble(data);
            
                try { data = record["Prior1ManureCreditP2O5"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.Prior1ManureCreditP2O5 = Convert.ToDouble(data);
            
                try { data = record["Prior1ManureCreditK2O"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.Prior1ManureCreditK2O = Convert.ToDouble(data);
            
                try { data = record["PlanManureCreditN"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.PlanManureCreditN = Convert.ToDouble(data);
            
                try { data = record["PlanManureCreditP2O5"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.PlanManureCreditP2O5 = Convert.ToDouble(data);
            
                try { data = record["PlanManureCreditK2O"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.PlanManureCreditK2O = Convert.ToDouble(data);
            
                try { data = record["PlanFertCreditN"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.PlanFertCreditN = Convert.ToDouble(data);
            
                try { data = record["PlanFertCreditP2O5"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.PlanFertCreditP2O5 = Convert.ToDouble(data);
            
                try { data = record["PlanFertCreditK2O"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.PlanFertCreditK2O = Convert.ToDouble(data);
            
                try { data = record["TotalCreditsN"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.TotalCreditsN = Convert.ToDouble(data);
            
                try { data = record["TotalCreditsP2O5"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.TotalCreditsP2O5 = Convert.ToDouble(data);
            
                try { data = record["TotalCreditsK2O"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.TotalCreditsK2O = Convert.ToDouble(data);
            
                try { data = record["TotalNeedsN"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.TotalNeedsN = Convert.ToDouble(data);
            
                try { data = record["TotalNeedsP2O5"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.TotalNeedsP2O5 = Convert.ToDouble(data);
            
                try { data = record["TotalNeedsK2O"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.TotalNeedsK2O = Convert.ToDouble(data);
            
                try { data = record["NetRecN"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.NetRecN = Convert.ToDouble(data);
            
                try { data = record["NetRecP2O5"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.NetRecP2O5 = Convert.ToDouble(data);
            
                try { data = record["NetRecK2O"].ToString(); }
                catch { data = "0"; }
                if (data == "") { data = "0"; }
                obj.NetRecK2O = Convert.ToDouble(data);
            
                // For these three integer columns, only an unreadable column falls back to zero.
                // Any text that is read must parse as an integer.
                try { data = record["CropDemandPK"].ToString(); }
                catch { data = "0"; }
                obj.CropDemandPK = Convert.ToInt32(data);
            
                try { data = record["SoilInterpP"].ToString(); }
                catch { data = "0"; }
                obj.SoilInterpP = Convert.ToInt32(data);
            
                try { data = record["SoilInterpK"].ToString(); }
                catch { data = "0"; }
                obj.SoilInterpK = Convert.ToInt32(data);
            
                // An unreadable or empty flag defaults to true, which matches the constructor's
                // default that a result is invalid until known otherwise. The text must parse as a
                // Boolean, such as "True" or "False".
                try { data = record["InvalidModel"].ToString(); }
                catch { data = "true"; }
                if (data == "") { data = "true"; }
                // Convert.ToBoolean accepts only text equal to True or False, ignoring case. Other
                // text throws.
                obj.InvalidModel = Convert.ToBoolean(data);
            
                // An unreadable column gets the default date string.
                try { data = record["ModelUpdateDate"].ToString(); }
                catch { data = "1980-01-01"; }
                // An empty value from a database null is stored as an empty string. Validate later
                // swaps it for the default date.
                obj.ModelUpdateDate = data;
             
                // Every setter above raised IsDirty. Clearing it here makes a freshly loaded row
                // count as unchanged, so it is not saved again without an edit.
                obj.IsDirty = false;
                return obj;

                 }
                 catch
                 {
                     throw;
                 }
             }
        }

		#endregion

		#region Reader Class
        /// <summary>
        /// Plugs the private Mapper into the shared reader base, so results can be loaded from a
        /// data source as ModelResultsNM objects.
        /// </summary>
        public class Reader : SnapPlusReaderBase<ModelResultsNM>
        {
            protected override MapperBase<ModelResultsNM> GetMapper()
            {
                // A new Mapper is built on each call. The Mapper keeps no state between records.
                return new ModelResultsNM.Mapper();
            }

            /// <summary>
            /// Leaves ConnectionString as the base class sets it.
            /// </summary>
            public Reader()
            {
            }

            public Reader(string connectionString)
            {
                // Stores the connection string in the base class property before any read takes
                // place.
                ConnectionString = connectionString;
            }
        }
        #endregion
    }
}
