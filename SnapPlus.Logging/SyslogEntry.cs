using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Diagnostics;

namespace SnapPlus.Logging
{
    public class SyslogEntry : System.Collections.Generic.IComparer<SyslogEntry>
    {
        /// <summary>
        /// A '~' inside the message text would shift the user name and caller fields.
        /// </summary>
        private static char[] logDelimiter = { '~' };
        private string delimiter = new string(logDelimiter); // char to string

        public int Compare(SyslogEntry a, SyslogEntry b)
        {
            // Only Time is compared, so equal timestamps give 0.
            return a.Time.CompareTo(b.Time);
        }

        public int Index { get; set; }
        public DateTime Time { get; set; }
        public string Message { get; set; }
        public EventLogEntryType EntryType { get; set; }
        public string Caller { get; set; }
        public string Username { get; set; }
        public string Userdomain { get; set; }
        public Int16 CategoryID { get; set; }
        public string Category { get; set; }
        public long EventID { get; set; }

        /// <summary>
        /// Simply return the delimiter as a char array for splitting
        /// </summary>
        /// <returns>Char array with single element delimiter for splitting</returns>
        public char[] GetDelimiter()
        {
            return logDelimiter;
        }

        public SyslogEntry(EventLogEntry entry)
        {
            // Example: "Saved~DOM\bob~App:Run" gives Message "Saved", Username "DOM\bob", Caller
            // "App:Run".
            string[] result = entry.Message.Split(logDelimiter);

            int count = result.Count();
            if (count >= 1)
                this.Message = result[0];
            if (count >= 2)
                this.Username = result[1];
            if (count >= 3)
                this.Caller = result[2];
            if ( Username != null && Username.Contains("\\"))
            {
                char[] d = new char[] { '\\' };
                string[] split = Username.Split(d);
                // The name holds a backslash, so this means exactly two parts: "DOM\bob" becomes
                // Userdomain "DOM", Username "bob".
                if (split.Count() <= 2)
                {
                    Userdomain = split[0];
                    Username = split[1];
                }
            }
            this.Index = entry.Index;
            this.Time = entry.TimeGenerated;
            this.EntryType = entry.EntryType;
            this.CategoryID = entry.CategoryNumber;
            this.Category = entry.Category;
            this.EventID = entry.InstanceId;
            
        }
    }
}
