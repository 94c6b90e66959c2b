/*
 * Progress notice that pairs a message with a percentage. The empty constructor leaves Message
 * null and PercentDone at 0.
 */
using System;

namespace SnapPlusV2.Events
{
    public class ReportProgressEventArgs : EventArgs
    {
        public string Message;
        public int PercentDone;

        public ReportProgressEventArgs()
        {
        }

        public ReportProgressEventArgs(string message, int percentDone)
        {
            Message = message;
            PercentDone = percentDone;
        }
    }
}
