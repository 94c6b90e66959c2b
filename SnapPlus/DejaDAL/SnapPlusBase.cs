using System;
using System.ComponentModel;
using DejaVu;

namespace SnapPlus.DejaDAL
{
    /// <summary>
    /// Base of the farm database records: raises PropertyChanged for the setters, tells the
    /// listeners that every property may have changed after an undo or redo, and writes the
    /// setters' change lines to the debug log.
    /// </summary>
    /// <typeparam name="T">the record type</typeparam>
    public class SnapPlusBase<T> : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public SnapPlusBase()
        {
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// After an undo or redo any value may have been put back, so all properties are
        /// announced as changed (an empty name).
        /// </summary>
        protected void OnUndoRedoManager_UndoRedoDone(object sender, UndoRedoDoneEventArgs e)
        {
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Writes a setter's change ("Type.Property value") to the debug log.
        /// </summary>
        protected void logChange(string change)
        {
            LOG.Down(change);
        }

        /// <summary>
        /// Debug log of the setters.
        /// </summary>
        protected static class LOG
        {
            public static void Down(string message)
            {
                System.Diagnostics.Debug.WriteLine(message);
            }
        }
    }
}
