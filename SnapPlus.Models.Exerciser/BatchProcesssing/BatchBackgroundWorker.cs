/*
 * Wraps one System.ComponentModel.BackgroundWorker, created in the constructor and exposed as a
 * public field, and implements the standard IDisposable pattern around it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SnapPlus.DejaDAL;
using SnapPlus.Models.Exerciser;
using SnapPlus.Utility;
using SnapPlus.Models;


namespace SnapPlus.Models.Exerciser.BatchProcesssing
{
    //-------------------
    public class BatchBackgroundWorker : IDisposable
    {
        public BackgroundWorker backgroundWorker;

        public BatchBackgroundWorker()
        {
            backgroundWorker = new BackgroundWorker();
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Overriding classes release their resources inside the disposing branch, which Dispose()
        /// reaches by passing true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
            }
        }


    }
    //-------------------
   

}
