using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Diagnostics;
using System.Reflection;
using System.Net.NetworkInformation;
using System.Threading;
using System.Linq;


namespace SnapPlus.Logging
{
    /// <summary>
    /// Simple class for returning only the event Message, Caller and Username fields from an EventLogEntry message
    /// by splitting and replacing the message based on a delimiter
    /// </summary>
    public sealed class Syslog : System.Diagnostics.EventLog
    {
        /// <summary>
        /// Syslog logging stopwatch, resets with each new Syslog instantiation
        /// </summary>
        public Stopwatch Timer = Stopwatch.StartNew(); 

        /// <summary>
        /// This must stay the same character as the delimiter in SyslogEntry, which splits stored
        /// messages back into message, user and caller.
        /// </summary>
        private static char[] logDelimiter = { '~' };
        private string delimiter = new string(logDelimiter); // char to string
        private string logSource = "SnapPlus"; // default log source/name is SnapPlus
        /// <summary>
        /// This maps each entry type onto the three-state status. Audit types fold into Success and
        /// Error.
        /// </summary>
        public Dictionary<EventLogEntryType, SyslogStatusType> EventToStatusType = new Dictionary<EventLogEntryType, SyslogStatusType>
        {
            {EventLogEntryType.Information, SyslogStatusType.Success},
            {EventLogEntryType.Warning, SyslogStatusType.Warning},
            {EventLogEntryType.SuccessAudit, SyslogStatusType.Success},
            {EventLogEntryType.Error, SyslogStatusType.Error},
            {EventLogEntryType.FailureAudit, SyslogStatusType.Error}
        };
        // Simply using a var from the enum too verbose - this allows Syslog.Log.EventLogEntryType.Error to just be Syslog.Error
        public EventLogEntryType Error = EventLogEntryType.Error;
        public EventLogEntryType Warning = EventLogEntryType.Warning;
        public EventLogEntryType Info = EventLogEntryType.Information;

        /// <summary>
        /// Indicate if the we need to suspend showing statusbar messages until 
        /// we've generated a certain number of subsquent log messages
         /// </summary>
        private bool _suspendStatusbarUpdates;
        /// <summary>
        /// Number of log messages still needed before no longer suspending
        /// status bar updates from hitting the SyslogStatusChanged event
        /// </summary>
        private int _suspendLogCount;
        /// <summary>
        /// Indicates whether or not we think the database is corrupt
        /// </summary>
        private bool _databasemalformed;
        /// <summary>
        /// Current username
        /// </summary>
        private string Username;
        /// <summary>
        /// Keeps track of whether or not all previous logs were a success/info
        /// message. Allows for us to only log/event when error status is
        /// changing rather than broadcasting it with each new log.
        /// </summary>
        private SyslogStatusType m_status;


        #region Status Message properties
        /// <summary>
        /// Force verbosity to existing level on set TRUE value
        /// Default = FALSE (we alwyas write entries)
        /// </summary>
        public bool SuspendStatusbarUpdates
        {
            get
            {
                // Reading this property sets SuspendLogCount back to zero as a side effect.
                // OnSyslogStatusChanged reads it, so every status broadcast attempt clears the
                // count.
                SuspendLogCount = 0;
                return _suspendStatusbarUpdates;
            }
            set
            {
                _suspendStatusbarUpdates = value;
                if(value)
                {
                    // Each assignment of true adds one to the count. Assigning false leaves the
                    // count as it is.
                    SuspendLogCount++;
                }
            }
        }
        /// <summary>
        /// Number of writes to perform before resetting SuspendStatusbarUpdates to false
        /// </summary>
        public int SuspendLogCount
        {
            get
            {
                return _suspendLogCount;
            }
            set
            {
                _suspendLogCount = value;
            }
        }
        /// <summary>
        /// Indicates whether or not we think the database is corrupt
        /// </summary>
        public bool DatabaseIsMalformed
        {
            get
            {
                return _databasemalformed;
            }
            set
            {
                _databasemalformed = value;
            }
        }
        #endregion Status Message properties

        #region Singleton variables and methods

        /// <summary>
        /// This is created eagerly by the static initializer, so the Source and Username values are
        /// fixed on first access to Syslog.
        /// </summary>
        private static Syslog instance = new Syslog();

        private Syslog()
        {
            // Writes from base.WriteEntry go under this Source name.
            Source = logSource; 
            // The account name is captured once, so every later entry carries this identity even
            // if the thread later impersonates another user.
            Username = WindowsIdentity.GetCurrent().Name;
            // With 0, only calls whose verbosity argument is 0 or less are written. Overloads that
            // pass Verbosity itself always satisfy the test.
            Verbosity = 0;
        }

        public static Syslog Log
        {
            get
            {
                return instance;
            }
        }

        //Event for Statusbar to update the message it's showing to the user
        public event EventHandler<SyslogStatusChangedEventArgs> StatusChanged;
        //Function that broadcasts the message
        public void OnSyslogStatusChanged(SyslogStatusType status)
        {
            
            // Call measge if someone is there listening and we aren't 
            // currently supressing status bar updates
            if (StatusChanged != null && !SuspendStatusbarUpdates)
            {
                StatusChanged(this, new SyslogStatusChangedEventArgs(status));
            }
        }

        public SyslogStatusType Status
        {
            get
            {
                return this.m_status;
            }
        }
        public void ResetStatus()
        {
            this.m_status = SyslogStatusType.Success;
        }

        #endregion Singleton variables and methods
        #region Verbosity
        /// <summary>
        /// When determining whether or not to actually log messages, 'verbosity' value of ERROR = 0,
        /// so to state a log message will always be written, pass a verbosity value greater tha Error.
        /// Ex. All normal log message test cases are coded with the verbose parameter of two to
        /// indicate that they should only be written when verbosity level >= 2 (Syslog.Log.Verbosity)
        /// </summary>
        public int Verbosity
        {
            get;
            set;
        }

        /// <summary>
        /// //EventLog date fields are read-only and only updated on WriteEntry(), So the existing values for EventLogEntryType mes
        /// </summary>
        /// <param name="mess">Message to write</param>
        /// <param name="caller">Name of the originating method</param>
        /// <param name="entryType">Error=(EventLogEntryType.Error = 1) Warning=(EventLogEntryType.Warning = 2) Info=(EventLogEntryType.Information = 4)</param>
        /// <param name="verbosity">0=Error | 1=Warning | 2=Info</param>
        private void _writeEntry(bool useTimer, string mess, string caller, EventLogEntryType entryType, int verbosity)
        {
            // Use the defined delimiter to later break up the message as it is read back out
            string mess2 = (useTimer ? Timer.ElapsedMilliseconds.ToString() + ": " : "") + mess + delimiter + Username + delimiter + caller;

            // Only write either all log messages, workflow messages, or only Error/Warning messages
            // depending on Verbose property's value
            if (verbosity <= Verbosity)
            {
                try
                {
                    // The malformed-database flag is only raised for messages that pass the
                    // verbosity filter. Nothing here ever clears it again.
                    if (mess.Contains("database disk image is malformed"))
                        DatabaseIsMalformed = true;
                    base.WriteEntry(mess2, entryType);
                }
                catch (Exception e)
                {
                    // Save off error message so we can reset the Syslog if necessary but
                    // still be able to later retrieve it
                    string newMess = e.Message;

                    // This fallback writes the original text (without user and caller) under a
                    // separate source. Any failure here is swallowed, so logging never throws to
                    // the caller.
                    try
                    {
                        // Create an EventLog instance and assign its source.
                        EventLog log = new EventLog();
                        log.Source = "SnapPlusV2";

                        // Write an INFORMATION message to the event log.
                        log.WriteEntry(mess + @"\r\n Syslog exception: " + newMess);
                    }
                    catch { }
                }
            }

            // The status is updated after every call, even when the verbosity filter skipped the
            // write, so a filtered-out error still moves the state to Error. Listeners are only
            // notified on a change of state, not once per entry.
            if (m_status != EventToStatusType[entryType])
            {
                // Every defined EventLogEntryType has a key in EventToStatusType, so this lookup
                // finds a value for any of the five standard entry types.
                m_status = EventToStatusType[entryType];
                OnSyslogStatusChanged(Status);
            }
        }

        private void _writeEntry(string mess, string caller, EventLogEntryType entryType, int verbosity)
        {
            _writeEntry(false, mess, caller, entryType, verbosity);
        }

        private string getCaller()
        {
            // Frame 0 is getCaller and frame 1 is the public WriteEntry overload, so frame 2 is
            // the code that called WriteEntry. getCaller must be called directly from a public
            // overload for this depth to hold.
            StackFrame frame = new StackFrame(2, true);
            MethodBase method2 = frame.GetMethod();
            string methodName = (method2 != null) ? method2.Name : "";
            // The result has the form "Namespace.Type:Method".
            return frame.GetMethod().DeclaringType.ToString() + ":" + methodName;
        }
        #endregion Verbosity
        #region Overloads

        /// <summary>
        /// All overloads similar to base EventLog.WriteEntry, plus:
        /// We get the caller called method name by parsing the current stack via getCaller
        /// and we include Username as part of the message and delimit both for later getMessage()
        /// parsing.
        /// </summary>
        public void WriteEntry(string mess)
        {
            // Passing Verbosity as the level means the filter always passes for this overload.
            _writeEntry(mess, getCaller(), Info, Verbosity);
        }
        public void WriteEntry(string mess, EventLogEntryType entryType)
        {
            _writeEntry(mess, getCaller(), entryType, Verbosity);
        }
        public void WriteEntry(string mess, int verbosity)
        {
            _writeEntry(mess, getCaller(), Info, verbosity);
        }
        public void WriteEntry(bool useTimer, string mess, int verbosity)
        {
            _writeEntry(useTimer, mess, getCaller(), Info, verbosity);
        }
        public void WriteEntry(string mess, int verbosity, EventLogEntryType entryType)
        {
            _writeEntry(mess, getCaller(), entryType, verbosity);
        }
        public void WriteEntry(bool useTimer, string mess, int verbosity, EventLogEntryType entryType)
        {
            _writeEntry(useTimer, mess, getCaller(), entryType, verbosity);
        }
        public void WriteEntry(string mess, string caller)
        {
            _writeEntry(mess, caller, Info, Verbosity);
        }
        public void WriteEntry(string mess, string caller, EventLogEntryType entryType)
        {
            _writeEntry(mess, caller, entryType, Verbosity);
        }
        public void WriteEntry(string mess, string caller, int verbosity)
        {
            _writeEntry(mess, caller, Info, verbosity);
        }
        public void WriteEntry(bool useTimer, string mess, string caller, int verbosity)
        {
            _writeEntry(useTimer, mess, caller, Info, verbosity);
        }
        public void WriteEntry(string mess, string caller, int verbosity, EventLogEntryType entryType)
        {
            _writeEntry(mess, caller, entryType, verbosity);
        }
        public void WriteEntry(bool useTimer, string mess, string caller, int verbosity, EventLogEntryType entryType)
        {
            _writeEntry(useTimer, mess, caller, entryType, verbosity);
        }
        #endregion Overloads
        #region Pull EventLogEntry Data Back Out
        /// <summary>
        /// Get the last 'Entry'
        /// </summary>
        /// <returns></returns>
        public SyslogEntry GetEntry()
        {
            // This reads the newest entry in the log. It throws if the log has no entries.
            return new SyslogEntry(this.Entries[this.Entries.Count - 1]);
        }
        /// <summary>
        /// Returns the total number of log entries. Run this upon initialization to jump to the end of the log
        /// rather than reading the entire log contents
        /// </summary>
        /// <returns></returns>
        public int GetTotalEntries()
        {
            return this.Entries.Count;
        }

        #region GetLog() Variations
        /// <summary>
        /// Get the entire log. Use to initially jump to the end of the queue rather than
        /// reading the entire thing log through
        /// </summary>
        /// <returns>List of SysLogEntry objects</returns>
        public List<SyslogEntry> GetLog()
        {
            List<SyslogEntry> SyslogEntries = new List<SyslogEntry>();
            foreach (EventLogEntry entry in this.Entries)
            {
                SyslogEntry se = new SyslogEntry(entry);
                SyslogEntries.Add(se);
            }
            return SyslogEntries;
        }

        /// <summary>
        /// Get part of the log (add .Skip or .Take linq commands)
        /// </summary>
        /// <returns>List of SysLogEntry objects</returns>
        public List<SyslogEntry> GetLog(SyslogEntry endLog)
        {
            List<SyslogEntry> SyslogEntries = new List<SyslogEntry>();
            // Entries is indexed by position, while Index is the event log record number.
            // Subtracting the first record number turns endLog into a position, and +1 starts just
            // after it. For example, with first Index 100 and endLog.Index 105, reading starts at
            // position 6.
            for (int i = endLog.Index - Entries[0].Index + 1; i < Entries.Count; i++)
            {
                SyslogEntry se = new SyslogEntry(Entries[i]);
                SyslogEntries.Add(se);
            }
            return SyslogEntries;
        }

        /// <summary>
        /// Get part of the log (add .Skip or .Take linq commands)
        /// </summary>
        /// <returns>List of SysLogEntry objects</returns>
        public List<SyslogEntry> GetLog(EventLogEntryType logLevel, DateTime startDate)
        {
            // Passing Entries.Count as the count removes the count limit, so only level and date
            // filter.
            return GetLog(this.Entries.Count, logLevel, startDate);
        }
        /// <summary>
        /// Get part of the log (add .Skip or .Take linq commands)
        /// this overload retrieves from Entries the latest items, not the oldest,
        /// so we need to reverse the order and then return the result that way.
        /// </summary>
        /// <returns>List of SysLogEntry objects</returns>
        public List<SyslogEntry> GetLog(int count, EventLogEntryType logLevel)
        {
            // This walks backwards from the newest entry. With 10 entries and count 3, startInd is
            // 6 and positions 9, 8 and 7 are read, because the loop stops before startInd.
            count = Math.Min(count, Entries.Count);

            List<SyslogEntry> results = new List<SyslogEntry>();
            List<SyslogEntry> reverseResults = new List<SyslogEntry>();

            int startInd = this.Entries.Count - 1 - count;
            startInd = startInd < 0 ? 0 : startInd;

            for (int i = this.Entries.Count - 1; i > startInd; i--)
            {
                SyslogEntry se = new SyslogEntry(Entries[i]);
                reverseResults.Add(se);
            }

            // The EventLogEntryType values are Error=1, Warning=2, Information=4, SuccessAudit=8,
            // FailureAudit=16. A logLevel of Warning therefore keeps Error and Warning entries.
            results.AddRange(reverseResults.FindAll(entry => entry.EntryType <= logLevel));

            // Sort by the entry Date in case scripts were run simultaneously
            results = results.OrderByDescending(a => a.Time).ThenByDescending(a => a.Index).ToList();

            return results;
        }

        public List<SyslogEntry> GetLog(int count, int start, EventLogEntryType logLevel)
        {
            count = Math.Min(count, Entries.Count);

            List<SyslogEntry> results = new List<SyslogEntry>();
            List<SyslogEntry> reverseResults = new List<SyslogEntry>();

            // start skips that many of the newest entries before the window. With 20 entries,
            // start 5 and count 3, positions 14, 13 and 12 are read.
            int startInd = this.Entries.Count - 1 - count - start;
            startInd = startInd < 0 ? 0 : startInd;

            for (int i = this.Entries.Count - start - 1; i > startInd; i--)
            {
                SyslogEntry se = new SyslogEntry(Entries[i]);
                reverseResults.Add(se);
            }

            results.AddRange(reverseResults.FindAll(entry => entry.EntryType <= logLevel));

            // Sort by the entry index
            results = results.OrderByDescending(a => a.Index).ToList();

            return results;
        }

        /// <summary>
        /// Get part of the log (add .Skip or .Take linq commands)
        /// this overload retrieves from Entries the latest items, not the oldest,
        /// so we need to reverse the order and then return the result that way.
        /// </summary>
        /// <returns>List of SysLogEntry objects</returns>
        public List<SyslogEntry> GetLog(int count, EventLogEntryType logLevel, DateTime startDate)
        {
            count = Math.Min(count, Entries.Count);

            List<SyslogEntry> results = new List<SyslogEntry>();
            List<SyslogEntry> reverseResults = new List<SyslogEntry>();

            // This compares day of year only, ignoring the year. For an earlier day it scans from
            // the oldest entry forward, and for today it scans from the newest backward. In both
            // cases the scan stops once count matches have been collected.
            if (startDate.DayOfYear < DateTime.Now.DayOfYear)
            {
                for( int i = 0; i < Entries.Count; i++)
                {
                    SyslogEntry se = new SyslogEntry(Entries[i]);
                    if (se.EntryType <= logLevel && se.Time >= startDate)
                        reverseResults.Add(se);
                    if (reverseResults.Count >= count)
                        break;
                }
            }
            else
            {
                for (int i = this.Entries.Count - 1; i >= 0; i--)
                {
                    SyslogEntry se = new SyslogEntry(Entries[i]);
                    if (se.EntryType <= logLevel && se.Time >= startDate)
                        reverseResults.Add(se);
                    if( reverseResults.Count >= count )
                        break;
                }
            }
            // Both scan directions end up in the same order here, newest record number first.
            results = reverseResults.OrderByDescending(a => a.Index).ToList();

            return results;
        }
        #endregion GetLog() Variations


        public void DisplayEntry()
        {
        }
        public void DisplayLog()
        {
        }
        #endregion Pull EventLogEntry Data Back Out

    }
    #region Syslog Status Enum, EventArgs and Event Args Model

    //Enumeration for possible log status states (Error, Warning, Succes)
    public enum SyslogStatusType
    {
        /// <summary>
        /// The order gives Success=0, Warning=1 and Error=2.
        /// </summary>
        Success, Warning, Error
    }
    //Model to keep track of present error status--Are state all good? (Success) Warning (1)? or Error (2)
    public class SyslogStatusChangedEventArgs : EventArgs
    {
        //Sucess, Warning, Error enum defined above
        public SyslogStatusType Status;
        //Model defines this required constructor
        public SyslogStatusChangedEventArgs(SyslogStatusType _status)
        {
            Status = _status;
        }
    }
    #endregion
}
