using System.Diagnostics;
using SnapPlus.Logging;
using Xunit;

// The program's data, lookup and log are one instance each for the process: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SnapPlus.Tests
{
    public class LoggingTests
    {
        [Fact]
        public void AnEntryWrittenIsReadBackWithItsCallerAndStatus()
        {
            SyslogStatusType seen = SyslogStatusType.Success;
            Syslog.Log.StatusChanged += (s, e) => seen = e.Status;
            Syslog.Log.WriteEntry("field plan saved", "Tests:Save", Syslog.Log.Warning);
            SyslogEntry entry = Syslog.Log.GetEntry();
            Assert.Equal("field plan saved", entry.Message);
            Assert.Equal("Tests:Save", entry.Caller);
            Assert.Equal(EventLogEntryType.Warning, entry.EntryType);
            Assert.Equal(SyslogStatusType.Warning, seen);
        }
    }
}
