using System;

namespace SnapPlusV2
{
    //Create the required EventArgs class
    public class UpdateSplashProgressEventArgs : EventArgs
    {
        public int Progress { get; private set; }

        public UpdateSplashProgressEventArgs(int progress)
        {
            Progress = progress;
        }
    }

    public class UpdateSplashProgress
    {
        public event EventHandler<UpdateSplashProgressEventArgs> ProgressChanged;
        public event EventHandler UpdateProgressDone;

        public void DoUpdateProgress(int minDisplayTime)
        {
            // Spreads the wait over 100 steps; 4000 ms gives 40 ms per step. Values under 100 give
            // 0 ms sleeps, and the remainder of the division is dropped.
            int iSleeps = minDisplayTime / 100;
            // Progress is reported from 1 to 100, matching the default progress bar range.
            for (int i = 1; i <= 100; i++)
            {
                System.Threading.Thread.Sleep(iSleeps);
                onProgressChanges(i);
            }

            // Raised once, after progress has reached 100.
            onProgressDone();

        }

        private void onProgressChanges(int progress)
        {            
            // Copied to a local so a subscriber removed on another thread cannot leave a null
            // between the check and the call.
            EventHandler<UpdateSplashProgressEventArgs> handler = ProgressChanged;
            if (handler != null)
            {
                //the event is being raised passing this as the Sender and 
                //the event data.
                handler(this, new UpdateSplashProgressEventArgs(progress));
            }
        }

        private void onProgressDone()
        {
            EventHandler handler = UpdateProgressDone;
            if (handler != null)
            {
                //the event is being raised passing this as the Sender and 
                //the event data.
                handler(this, EventArgs.Empty);
            }
        }

    }

}
