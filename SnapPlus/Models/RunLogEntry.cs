/*
 * Serializable record of one run's outcome for a field and year: the field's identity, an integer
 * run status, the model type that produced it, and a message.
 */
using System;


namespace SnapPlus.Models
{
    /// <summary>
    /// Summary information about a run for one Farm/Field/Year
    /// </summary>
    [Serializable]
    public class RunLogEntry
    {
        public Guid FieldID;
        public String FieldName;
        public int Year;
        public int RunStatus;
        public SnapPlusModelType ModelType;
        public String Message;

        public RunLogEntry(Guid fieldID, String fieldName, int year, int runStatus, SnapPlusModelType modeltype, String message)
        {
            //--------------------
            // Constructor
            //--------------------
            FieldID = fieldID;
            FieldName = fieldName;
            Year = year;
            // RunStatus is a plain int, so callers can pass any status code and nothing here
            // checks it.
            RunStatus = runStatus;
            ModelType = modeltype;
            Message = message;
        }
    }
}
