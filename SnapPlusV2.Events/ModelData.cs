using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.DejaDAL;
using SnapPlus;

namespace SnapPlusV2.Events
{
    //---
    //use a singleton pattern
    //This is a Data storage Object for the events
    //this will manage all the models and trigger events as necessary
    public class ModelData
    {
        /// <summary>
        /// Built once when the type is first used; every caller shares this one instance through
        /// Data.
        /// </summary>
        private static readonly ModelData instance = new ModelData();
        /// <summary>
        /// Update raises modelsToRun with &lt; comparisons, so the order of these members matters.
        /// </summary>
        private enum runModelType { None = 0, LimeRec, NutBal, Compliance, PI, Erosion, All };
        private runModelType modelsToRun;

        public event EventHandler<ModelDataChangedEventArgs> ModelDataChanged;

        /// <summary>
        /// A Dictionary of updateEvents.Keys as FieldIDs and update events stored in a list
        /// </summary>
        private Dictionary<Guid, List<EventArgs>> updateEvents
        {
            get;
            set;
        }
        /// <summary>
        /// singleton property
        /// </summary>
        public static ModelData Data
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// make all constructors private
        /// </summary>
        private ModelData()
        {
        }

        public Farms Farm
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Initialize data
        /// </summary>
        /// <returns></returns>
        public bool Init(Farms farm)
        {
            bool result = true;

            //set up event and event data lists.
            this.updateEvents = new Dictionary<Guid, List<EventArgs>>();
            this.modelsToRun = runModelType.None;
            this.Farm = farm;
            return result;
        }

        /// <summary>
        ///OnModelDataChanged method
        //Call this method to raise the event and let all the listeners know                 
        /// </summary>
        /// <param name="field"></param>
        public void OnModelDataChanged(Fields field)
        {
            // A field with no list yet raises nothing. A field whose list has been emptied still
            // raises, with a count of 0.
            if (!this.updateEvents.ContainsKey(field.ID)) { return; }
            // The handler is copied first so that an unsubscribe between the check and the call
            // cannot leave it null.
            EventHandler<ModelDataChangedEventArgs> handler = this.ModelDataChanged;
            if (handler != null)
            {
                ModelDataChangedEventArgs e = new ModelDataChangedEventArgs(field.ID, this.updateEvents[field.ID].Count);
                handler(this, e);
            }
        }

        /// <summary>
        /// AddEvent method
        /// call this to add an event to a field
        /// it will raise the Model Changed Event
        /// </summary>
        /// <param name="field"></param>
        /// <param name="e"></param>
        public void AddEvent(Fields field, EventArgs e)
        {
            // The list is made on first use, so the first event for a field never fails for lack
            // of a key.
            if (!(this.updateEvents.ContainsKey(field.ID)))
            {
               this.updateEvents[field.ID] = new List<EventArgs>();
            }

            this.updateEvents[field.ID].Add(e);
            // Every added event sends listeners the new pending count, for example 3 after the
            // third add.
            OnModelDataChanged(field);
        }

        public int GetCount(Fields field) 
        {
            if (!(this.updateEvents.ContainsKey(field.ID)))
            {
                return 0;
            }
            else
                return this.updateEvents[field.ID].Count;
        }


        /// <summary>
        /// Adds up the result for every field in the data access list. Each field's result is
        /// always 0, so the total is always 0.
        /// </summary>
        public int Update()
        {
            int result = 0;
            foreach (Fields field in SnapPlus.DataAccess.Data.FieldsList)
            {
                result += Update(field);
            }
            return result;
        }

        /// <summary>
        /// Update method.
        /// Determines the models to run for the current field, clears its events and raises the model changed event
        /// </summary>
        /// <returns></returns>
        public int Update(Fields field)
        {
            int result = 0;

            Farms farm = this.Farm;
            // Returns early without raising anything when there is nothing pending.
            if (this.updateEvents == null || (!this.updateEvents.ContainsKey(field.ID) || this.updateEvents[field.ID].Count == 0))
            {
                return result;
            }

            // Events are matched on the type's short name, so a subclass with another name is not
            // handled.
            foreach (EventArgs e in this.updateEvents[field.ID])
            {
                Type objType = e.GetType();                
                if (objType.Name == "CropRotationChangedEventArgs")
                {
                    CropRotationChangedEventArgs crcea = (CropRotationChangedEventArgs)e;
                    if (crcea.CropRotationYearArgs != null || crcea.CropRotationInfoArgs != null)
                    {
                        // This assignment is unconditional, so it can lower a higher level that an
                        // earlier event set.
                        this.modelsToRun = runModelType.Erosion;
                    }
                }

                if (objType.Name == "SoilTestsChangedEventArgs")
                {
                    SoilTestsChangedEventArgs stcea = (SoilTestsChangedEventArgs)e;
                    // OM, P or K above zero calls for PI. pH only counts when none of those is
                    // above zero.
                    if (stcea.AvgOM > 0 || stcea.AvgP > 0.0 || stcea.AvgK > 0.0 )
                    {
                        if (this.modelsToRun < runModelType.PI)
                        {
                            this.modelsToRun = runModelType.PI;
                        }
                    }
                    else if (stcea.AvgpH > 0 | stcea.AvgBpH > 0)
                    {
                        if (this.modelsToRun < runModelType.LimeRec) { this.modelsToRun = runModelType.LimeRec; }
                    }
                }
                else if (objType.Name == "FieldsChangedEventArgs")
                {
                    FieldsChangedEventArgs fcea = (FieldsChangedEventArgs)e;
                    if (fcea.SoilSymbol != "" || fcea.Slope > 0.0 || fcea.SlopeLength > 0.0 || fcea.SlopeLengthToWater != "")
                    {
                        // If the level is already at PI or higher it is kept, not replaced by
                        // Erosion.
                        if (this.modelsToRun < runModelType.PI)
                        {
                            this.modelsToRun = runModelType.Erosion;
                        }
                    }
                }
            }

            // Clear the event list
            this.updateEvents[field.ID].Clear();
            // Raise the update complete event
            OnModelDataChanged(field);
            bool isActive = SnapPlus.DataAccess.Data.IsActive;
            return result;
        }

    }
}
