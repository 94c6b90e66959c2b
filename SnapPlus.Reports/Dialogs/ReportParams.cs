/*
 * Carries report options as plain auto-properties with no validation, so unset values stay at the
 * language defaults of 0, false or null.
 */
namespace SnapPlus.Reports.Dialogs
{
    public class ReportParams
    {
        /// <summary>
        /// A plain int, unlike the spinner of the same name in CheckListInputForm.
        /// </summary>
        public int SY
        {
            get;
            set;
        }
        
        public int EY
        {
            get;
            set;
        }

        public int DY
        {
            get;
            set;
        }

        public int STPorPIMethod
        {
            get;
            set;
        }

        public string Compliance
        {
            get;
            set;
        }
        
        public bool fieldNotes590
        {
            get;
            set;
        }

        public bool DNRapproved
        {
            get;
            set;
        }

        public string LiquidManure
        {
            get;
            set;
        }

        public bool shortVersion
        {
            get;
            set;
        }

        public bool mostRecentOnly
        {
            get;
            set;
        }
        

        public bool includeSamples
        {
            get;
            set;
        }

        public bool includeSoilTestYear
        {
            get;
            set;
        }

        public bool fieldNotesSL
        {
            get;
            set;
        }

        public bool springRes
        {
            get;
            set;
        }

        /// <summary>
        /// reportMode, isSubfarm and subFarmGroupName have the same types that getReportMode,
        /// IsSubFarmMode and SubFarmGroupName return.
        /// </summary>
        public int reportMode
        {
            get;
            set;
        }      

        public bool isSubfarm
        {
            get;
            set;
        }

        public string subFarmGroupName
        {
            get;
            set;
        }

        /// <summary>
        /// Same string type that getPreparerInfo returns.
        /// </summary>
        public string preparerInfo
        {
            get;
            set;
        }

        public string farmName
        {
            get;
            set;
        }

        public bool zip
        {
            get;
            set;
        }
    }
}
