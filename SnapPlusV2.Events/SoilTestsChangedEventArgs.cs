using System;
using SnapPlus.DejaDAL;

namespace SnapPlusV2.Events
{
    // --- SOIL TESTS ---
    // Tirggered when any changes are made to a soil test
    // It also sends the average pH and BpH values
    // listeners wishing to hear about it should subscribe to the SoilTestsChanged event on the Events class
    public class SoilTestsChangedEventArgs : EventArgs
    {
        public Guid ID;
        /// <summary>
        /// TestDate is set only by the constructor that takes a SoilTests object.
        /// </summary>
        public string TestDate;
        public double AvgP;
        public double AvgOM;
        public double AvgK;
        public double AvgpH;
        public double AvgBpH;

        /// <summary>
        /// Averages left unset stay 0, and ModelData.Update reads a 0 as unchanged.
        /// </summary>
        public SoilTestsChangedEventArgs()
        {
        }
        public SoilTestsChangedEventArgs(Guid id)
        {
            this.ID = id;
        }
        /// <summary>
        /// Only P and OM are set here, so in Update this form can raise the level to PI but never
        /// to LimeRec.
        /// </summary>
        public SoilTestsChangedEventArgs(Guid id, double testP, double testOM)
        {
            this.ID = id;
            this.AvgP = testP;
            this.AvgOM = testOM;
        }

        /// <summary>
        /// Copies every average. If P, OM or K is above zero, PI takes priority over any pH change
        /// in Update.
        /// </summary>
        public SoilTestsChangedEventArgs(SnapPlus.DejaDAL.SoilTests soilTest)
        {
            this.ID = soilTest.ID;
            this.TestDate = soilTest.TestDate;
            this.AvgP = soilTest.AvgP;
            this.AvgOM = soilTest.AvgOM;
            this.AvgK = soilTest.AvgK;
            this.AvgpH = soilTest.AvgpH;
            this.AvgBpH = soilTest.AvgBpH;
        }


    }
}
