using System;
using SnapPlus.DejaDAL;

namespace SnapPlusV2.Events
{
    // ModelDataChanged Event is raised if the user has changed data for a model or fields
    // that the model has changed
    // listeners can subscribe to the main event and then check the data sets they are
    // interested in.
    public class ModelDataChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Count is the number of pending events for the field when the event is raised; after
        /// Update it is 0.
        /// </summary>
        public Guid FieldID;
        public int Count;

        public ModelDataChangedEventArgs(Guid fieldID, int count)
        {
            this.FieldID = fieldID;
            this.Count = count;
        }
    }
}
