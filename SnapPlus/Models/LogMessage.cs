/*
 * Holds one log line with a numeric severity (1 info, 2 warning, 3 error) and translates between
 * those numbers and EventLogEntryType through two lookup tables that every instance builds for
 * itself.
 */
using System.Collections.Generic;
using System.Diagnostics;




namespace SnapPlus.Models
{
    public class LogMessage
    {
        public string Message;
        public int Level;
        public const int INFO = 1;
        public const int WARNING = 2;
        public const int ERROR = 3;
        public Dictionary<EventLogEntryType, int> EventTypeToInt = new Dictionary<EventLogEntryType, int>{
            {EventLogEntryType.Information, INFO},
            {EventLogEntryType.Warning, WARNING},
            {EventLogEntryType.Error, ERROR},
        };
        public Dictionary<int, EventLogEntryType> IntToEventType = new Dictionary<int, EventLogEntryType>{
            {INFO, EventLogEntryType.Information},
            {WARNING, EventLogEntryType.Warning},
            {ERROR, EventLogEntryType.Error},
        };

        public LogMessage()
        { }

        public LogMessage(string message, int level)
        {
            Message = message;
            Level = level;
        }

        public LogMessage(string message, EventLogEntryType eventType)
        {
            Message = message;
            // Only Information, Warning and Error are in the table, so any other entry type, such
            // as SuccessAudit, makes the indexer throw KeyNotFoundException.
            Level = EventTypeToInt[eventType];
        }

    }
}
