/*
 * Event data telling handlers which model type was updated; the constructor overrides the None
 * default.
 */
using System;


namespace SnapPlus.Models
{
    public class ModelUpdatedEventArgs : EventArgs
    {
        public SnapPlusModelType ModelType = SnapPlusModelType.None;

        public ModelUpdatedEventArgs(SnapPlusModelType modelType)
        {
            ModelType = modelType;
        }
    }
}
