/*
 * Holds the locations of reference documents and web pages and opens any of them on request. Paths
 * join Paths.CommonApplicationDataDir, the docs folder and a file name; web addresses join a
 * scheme with a host or redirect base and a path. Open passes the string to Process.Start and logs
 * failures instead of throwing.
 */
using static SnapPlus.Logging.Syslog;
using System;
using System.Diagnostics;

namespace SnapPlus.Utility
{
    public static class References
    {
        /// <summary>
        /// Opens the specified reference (file, url), or logs an error.
        /// </summary>
        public static void Open(string reference)
        {
            // Any exception from starting the process is caught here, so callers get nothing back
            // and only the log shows the failure.
            try
            {
                Process.Start(reference);
            }
            catch (Exception ex)
            {
                // Only the message text is logged, with a fixed caption and the error level.
                Log.WriteEntry(ex.Message, "Open the reference", Log.Error);
            }
        }

        #region file paths

        /// <summary>
        /// No separator is added before docs, so CommonApplicationDataDir must end with a
        /// backslash. Each path is computed once, when the class is first used.
        /// </summary>
        public static string SnapPlusV2_New_Features = Paths.CommonApplicationDataDir + @"docs\" + "SnapPlus New Features 2.0.pdf";

        public static string WI_590_Restricted_Soils = Paths.CommonApplicationDataDir + @"docs\" + "590 App1.N Restricted Soils.2007.pdf";
        public static string WI_590_Restriction_Definitions = Paths.CommonApplicationDataDir + @"docs\" + "590 N Restriction Definitions.docx";
        public static string WI_590_Current_Technote = Paths.CommonApplicationDataDir + @"docs\" + "590 Tech Note (2016).pdf";

        public static string NPM_Fast_Facts = Paths.CommonApplicationDataDir + @"docs\" + "NutrientManagementFastFacts.pdf";
        public static string WI_A2809_Tiled = Paths.CommonApplicationDataDir + @"docs\" + "Corn Yield Potential Changes by SMU.xls";

        public static string NPM_MRTN_CornExtendedCard = Paths.CommonApplicationDataDir + @"docs\" + "N Guidelines Corn MRTN for WI.pdf";
        public static string NPM_MRTN_WheatExtendedCard = Paths.CommonApplicationDataDir + @"docs\" + "MRTN.Wheat.11.12.pdf";
        public static string NPM_MRTN_PreviousCornExtendedCard = Paths.CommonApplicationDataDir + @"docs\" + "MRTN_ExtendedCard2010.pdf";



        public static string NDSU_sf1581 = Paths.CommonApplicationDataDir + @"docs\" + "NDSU N Extenders and Additives.pdf";
        /// <summary>
        /// This image sits in a subfolder of docs rather than directly in it.
        /// </summary>
        public static string NDSU_sf1581_SlowRelease = Paths.CommonApplicationDataDir + @"docs\" + @".hidden_from_menu\" + "NDSU N Extenders and Additives - Slow Release.JPG";

        public static string DNR_NR243_Animal_Units = Paths.CommonApplicationDataDir + @"docs\" + "DNR_NR243 Animal Units Calculation Worksheet.docx";
        public static string DNR_Daily_Spreading_Log = Paths.CommonApplicationDataDir + @"docs\" + "DNR 3200-123A Daily Spreading Log-Rev.11-03-2005.pdf";

        public static string SnapPlusHelp = Paths.CommonApplicationDataDir + @"docs\" + "SnapPlusHelp.chm";

        #endregion

        #region web url's

        public static string WEB_WI_SNAP_PLUS_URL = "planner-site.example";
        public static string WEB_WI_SNAP_PLUS_HOME = "http://" + WEB_WI_SNAP_PLUS_URL + "/";
        public static string WEB_WI_SNAP_PLUS_DOWNLOADS = "http://" + WEB_WI_SNAP_PLUS_URL + "/downloads";
        public static string WEB_WI_SNAP_PLUS_DOWNLOADS_VERSION_FILE = "http://" + WEB_WI_SNAP_PLUS_URL + "/VersionCheck.txt";

        public static string WEB_SNAPPLUS_REDIRECT = "http://maps.planner-site.example";

        public static string WEB_WI_DNR_Site = "http://dnr.wi.gov";
        public static string WEB_WI_DNR_DailySpreadingLog = WEB_SNAPPLUS_REDIRECT + "/wi_dnr_DailySpreadingLog";
        public static string WEB_WI_DATCP_NM = WEB_SNAPPLUS_REDIRECT + "/wi_datcp_nm";
        public static string WEB_WI_DNR_FastFactsNR151 = WEB_SNAPPLUS_REDIRECT + "/wi_dnr_FastFactsNR151";
        public static string WEB_WI_DNR_NM = WEB_SNAPPLUS_REDIRECT + "/wi_dnr_nm";
        public static string WEB_WI_590_Application_Restriction_Maps = WEB_SNAPPLUS_REDIRECT + "/wi_590_Application_Restriction_Maps";
        public static string WEB_WI_SOIL_SURVEY = WEB_SNAPPLUS_REDIRECT + "/wi_soil_survey";
        public static string WEB_WI_DATCP_MMAS = WEB_SNAPPLUS_REDIRECT + "/wi_datcp_mmas";
        public static string WEB_WI_NRCS_590 = WEB_SNAPPLUS_REDIRECT + "/wi_nrcs_590";
        public static string WEB_FERTILIZER_BLEND_CALCULATOR = WEB_SNAPPLUS_REDIRECT + "/fertilizer_blend_calculator";

        /// <summary>
        /// A full address that does not go through the redirect base.
        /// </summary>
        public static string WEB_WI_DNR_LIQUID_STORAGE = @"http://www.nrcs.usda.gov/wps/portal/nrcs/detail/wi/technical/engineering/?cid=nrcs142p2_025422";

        #endregion
    }
}
