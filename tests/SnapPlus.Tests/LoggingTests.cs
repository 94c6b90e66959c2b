using System.Diagnostics;
using SnapPlus.Logging;
using Xunit;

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
