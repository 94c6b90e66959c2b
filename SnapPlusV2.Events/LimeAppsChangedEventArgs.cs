using System;

namespace SnapPlusV2.Events
{
    // --- LIME APPLICATIONS---
    // Tirggered when any changes are made to a lime application
    // listeners wishing to hear about it should subscribe to the LimeAppsChanged event on the Events class
    public class LimeAppsChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Stays an empty Guid unless the sender sets it, since the constructor takes no arguments.
        /// </summary>
        public Guid FieldID;

        public LimeAppsChangedEventArgs()
        {
        }
    }
}
