using System;
using System.Linq;
using System.Text;

using System.Runtime.InteropServices;

using static SnapPlus.Logging.Syslog;

namespace SnapPlus.Abstract
{
    /// <summary>
    /// Summary description for AbstractSnapPlus
    /// </summary>
    [Serializable]
    public abstract class AbstractSnapPlus
    {
        #region Constants

        public const string RET = "\r";                                         // Define a carriage return.
        public const string LF = "\n";                                          // Define a linefeed.
        public const string CRLF = RET + LF;                                    // Define a carriage return plus linefeed.
        public const string TAB = "\t";                                         // Define a tab
        public const string TAB2 = TAB + TAB;                                   // Define 2 tabs

        // Common constants:

        public const string SUBFARMS_SHOW_ALL_FIELDS = "Show all fields.";      // Show everything.

        // Legume options:

        public const int HAY_ONLY = 0;                                          // Hay legumes only.
        public const int NONHAY_ONLY = 1;                                       // Nonhay legumes only.
        public const int ALL_LEGUMES = 2;                                       // All legumes.

        public enum LegumeType
        {
            /// <summary>
            /// The members are offset by one from HAY_ONLY/NONHAY_ONLY/ALL_LEGUMES, since None
            /// takes 0. A direct cast between the two schemes misreads every value.
            /// </summary>
            None = 0,		                                                    // no legume selected.
            Hay = 1,		                                                    // Hay legume.
            NonHay = 2,         	                                            // Non-hay legume.
            All = 3                                                             // All legumes.
        }

        // Legume seeding year types:

        public const int SEEDING = 0;
        public const int ESTABLISHED = 1;
        public const int BOTH_SEEDING_AND_ESTABLISHED = 2;

        public enum SeedingYearType
        {
            /// <summary>
            /// These values are one higher than SEEDING/ESTABLISHED/BOTH_SEEDING_AND_ESTABLISHED,
            /// so a plain cast between the int constants and this enum gives the wrong member.
            /// </summary>
            Seeding = 1,                                                        // Set to Seeding once in final seeding year.
            Established = 2,                                                    // Once legume stand is established, until it needs renovating.
            BothSeedingAndEstablished = 3				                        // If legume stand is both established and seeding, but not yet in final seeding year.
        }

        // Manure options:

        public const int MRTN_FIRST_YEAR = 2007;                                // First year for manure recommendations.
        /// <summary>
        /// MRTN_RANGE_HIGH has the same value as SPRING; code that checks it must not assume the
        /// two names mean the same thing.
        /// </summary>
        public const int MRTN_RANGE_HIGH = 2;                                   // Monthly range high.

        public const int FALL    = 0;                                           // Fall Season
        public const int WINTER  = 1;                                           // Winter Season
        public const int SPRING  = 2;                                           // Spring Season
        public const int SUMMER  = 3;                                           // Summer Season
        public const int GRAZING_SEASON = 4;                                    // Grazing Season

        /// <summary>
        /// These match FALL..GRAZING_SEASON value for value, so either set can index the same
        /// season tables.
        /// </summary>
        public const int FALL_APP   = 0;                                        // Fall Season
        public const int WINTER_APP = 1;                                        // Winter Season
        public const int SPRING_APP = 2;                                        // Spring Season
        public const int SUMMER_APP = 3;                                        // Summer Season
        public const int GRAZING_APP= 4;                                        // Grazing Season

        public const int APPINCORP_NONE = 0;                                    // No incorporation
        public const int APPINCORP_FALL = 1;                                    // Fall application. Incorporated.
        /// <summary>
        /// The incorporation codes are not contiguous: 2, 4 and 6 are unused. A lookup indexed by
        /// these codes must allow for the gaps.
        /// </summary>
        public const int APPINCORP_SPRING = 3;                                  // Spring application. Incorporated.
        public const int APPINCORP_NEXT_FALL = 5;                               // Fall application. Incorporated next fall.
        public const int APPINCORP_FALL_SPRING = 7;                             // Fall application. Incorporated in the spring.
        public const int APPINCORP_SPRING_NEXT_FALL = 8;                        // Spring application. Incorporated in the fall.
        public const int APPINCORP_FALL_NEXT_FALL = 9;                          // Fall application. Incorporated in the fall.
        public const int APPINCORP_FALL_SPRING_NEXT_FALL = 10;                  // Fall application. Incorporated in the spring the fall.
        public const int APPINCORP_SPRING_SUMMER = 11;                          // Spring application. Incorporated in the summer.
        /// <summary>
        /// APPINCORP_MAX equals APPINCORP_SPRING_SUMMER, so the two codes declared below it (12 and
        /// 13) lie above this bound. Any range check against it will exclude them.
        /// </summary>
        public const int APPINCORP_MAX = 11;                                    // Element for this incorporation that is maximum.
        public const int APPINCORP_SPRING_SPRING_SUMMER_SUMMER = 12;            // Spring application. Different incorporation responses for Spring and Summer.
        public const int APPINCORP_SPRING_SPRING_SUMMER_SUMMER_NEXT_FALL = 13;  // Spring application. Different incorporation responses for Spring and Summer in next fall.

        public const int UNINCORPORATED = 0;                                    // No incorporation response.
        public const int INCORPORATED = 1;                                      // Manure incorporated in one year only.
        public const int INJECTED = 2;                                          // Injected or subsurface banded.
        /// <summary>
        /// INJECTED and SUBSURFACE share the value 2, so a switch cannot tell them apart and cannot
        /// hold both as case labels.
        /// </summary>
        public const int SUBSURFACE = 2;                                        // Injected or subsurface banded.
        public const int GRAZING = 3;                                           // Grazing.

        // Bray-Kurtz P1 phosphorus types options.

        public const int SOL_BOTH = 0;                                          // Return both Bray-Kurtz P1 and P1H.
        public const int SOL_WINTER = 1;                                        // Return winter Bray-Kurtz P1 and P1H phosphorus.

        // New Application constants

        public const double MAX_DAILY_LOG_ACRES = 5000;                         // Acres are capped at 5,000
        /// <summary>
        /// These are upper limits, in the units named, for daily log entries; these constants
        /// enforce nothing themselves.
        /// </summary>
        public const double MAX_DAILY_LOG_LOADS = 5000000;                      // Tons are capped at 5,000,000
        public const double MAX_DAILY_LOG_VOLUME = 5000000;                     // Volume is capped at 5,000,000

        /// <summary>
        /// The number of points taken in each regression sequence.
        /// </summary>
        public const int R2_SEQUENCE_LENGTH = 3;                                // Regression sequence length.

        // Compliance Constants:

        public const int COMPLIANCE_OK = 0;                                     // No compliance concerns.
        public const int COMPLIANCE_INFO = 1;                                   // Information.
        public const int COMPLIANCE_WARNING = 2;                                // Warning.
        public const int COMPLIANCE_ERROR = 3;                                  // Error. 

        // N Excess:

        public const int N_EXCESS_OK = 0;                                       // N Excess OK.
        public const int N_EXCESS_INFO = 1;                                     // N Excess info
        public const int N_EXCESS_WARNING = 2;                                  // N Excess warning.
        public const int N_EXCESS_ERROR = 3;                                    // N Excess error.

        // P Excess:

        public const int P_EXCESS_OK = 0;                                       // P Excess OK.
        public const int P_EXCESS_INFO = 1;                                     // P Excess info.
        public const int P_EXCESS_WARNING = 2;                                  // P Excess warning.
        public const int P_EXCESS_ERROR = 3;				                    // P Excess error.

        // Field restrictions

        public const int FIELD_RESTRICTION_OK = 0;                              // No field restrictions
        public const int FIELD_RESTRICTION_INFO = 1;                            // Field restrictions information.       
        public const int FIELD_RESTRICTION_WARNING = 2;                         // Field restrictions warning.
        public const int FIELD_RESTRICTION_ERROR = 3;                           // Field restrictions error.

        // Field restriction types:

        public const int FIELD_RESTRICTION_ALL = 0;                             // All field restrictions.             
        public const int FIELD_RESTRICTION_NO_N = 1;                            // No field restriction involves N. 

        /// <summary>
        /// Larger numbers mean more output; these values are assigned through DebugLevel to the
        /// shared log verbosity.
        /// </summary>
        public const int DEBUG_VERBOSITY_VERYHIGH = 4;                          // Very high debug level
        public const int DEBUG_VERBOSITY_HIGH = 3;                              // High debug level
        public const int DEBUG_VERBOSITY_MEDIUM = 2;                            // Medium debug level
        public const int DEBUG_VERBOSITY_LOW = 1;                               // Low debug level

        // GetWindowsPath constants:

        public const int CSIDL_DESKTOP = 0;	                                    // 0 - Desktop.
        /// <summary>
        /// CSIDL values are passed straight to SHGetSpecialFolderLocation as its nFolder argument,
        /// so they must stay equal to the shell's own ids. The gaps (15, 41, 42, 44 and others) are
        /// ids that are not declared here.
        /// </summary>
        public const int CSIDL_INTERNET = 1;	                                // 1 - Internet exporer.
        public const int CSIDL_PROGRAMS = 2;	                                // 2 - %windir%\Start Menu\programs.
        public const int CSIDL_CONTROLS = 3;	                                // 3 - Control Panel.
        public const int CSIDL_PRINTERS = 4;	                                // 4 - Printers.
        public const int CSIDL_PERSONAL = 5;	                                // 5 - My Documents.
        public const int CSIDL_FAVORITES = 6;	                                // 6 - Executes Internet Explorer with a URL of %USERPROFILE%\Favorites.
        public const int CSIDL_STARTUP = 7;	                                    // 7 - %windir%\Start Menu\programs\Startup.
        public const int CSIDL_RECENT = 8;	                                    // 8 - %windir%\recent.
        public const int CSIDL_SENDTO = 9;	                                    // 9 - %windir%\sendto.
        public const int CSIDL_BITBUCKET = 10;	                                // 10 - Recycle bin (logical).
        public const int CSIDL_STARTMENU = 11;	                                // 11 - %windir%\Start Menu.
        public const int CSIDL_MYDOCUMENTS = 12;	                            // 12 - My Documents.
        public const int CSIDL_MYMUSIC = 13;	                                // 13 - Virtual folder.
        public const int CSIDL_MYVIDEO = 14;	                                // 14 - Virtual folder.
        public const int CSIDL_DESKTOPDIRECTORY = 16;	                        // 16 - Desktop physical location.
        public const int CSIDL_DRIVES = 17;	                                    // 17 - Virtual folder located at MyComputer.
        public const int CSIDL_NETWORK = 18;	                                // 18 - Virtual folder located at network neighborhood.
        public const int CSIDL_NETHOOD = 19;	                                // 19 - %windir%\nethood.
        public const int CSIDL_FONTS = 20;	                                    // 20 - %windir%\fonts.
        public const int CSIDL_TEMPLATES = 21;	                                // 21 - %windir%\shellnew.
        public const int CSIDL_COMMON_STARTMENU = 22;	                        // 22 -  All Users\Start Menu.
        public const int CSIDL_COMMON_PROGRAMS = 23;	                        // 23 - All Users\Start Menu\Programs.
        public const int CSIDL_COMMON_STARTUP = 24;	                            // 24 - All Users\Startup.
        public const int CSIDL_COMMON_DESKTOPDIRECTORY = 25;	                // 25 - All Users\Desktop.
        public const int CSIDL_APPDATA = 26;	                                // 26 - %USERPROFILE%\Application Data.
        public const int CSIDL_PRINTHOOD = 27;	                                // 27 - %USERPROFILE%\PrintHood.
        public const int CSIDL_LOCAL_APPDATA = 28;	                            // 28 - %USERPROFILE%\Local Settings\Application Data (non roaming).
        public const int CSIDL_ALTSTARTUP = 29;	                                // 29 - Non localized startup.
        public const int CSIDL_COMMON_ALTSTARTUP = 30;	                        // 30 - Non localized common startup. All Users\Startup.
        public const int CSIDL_COMMON_FAVORITES = 31;	                        // 31 - All Users\Favorites.
        public const int CSIDL_INTERNET_CACHE = 32;	                            // 32 - %USERPROFILE%\Local Settings\Application Data (non roaming)\Microsoft\Windows\Temporary Internet Files.
        public const int CSIDL_COOKIES = 33;	                                // 33 - %USERPROFILE%\Cookies.
        public const int CSIDL_HISTORY = 34;	                                // 34 - %USERPROFILE%\Local Settings\History. 
        public const int CSIDL_COMMON_APPDATA = 35;	                            // 35 - All Users\Application Data.
        public const int CSIDL_WINDOWS = 36;	                                // 36 - GetWindowsDirectory().
        public const int CSIDL_SYSTEM = 37;	                                    // 37 - GetSystemDirectory().
        public const int CSIDL_PROGRAM_FILES = 38;	                            // 38 - C:\Program Files 
        public const int CSIDL_MYPICTURES = 39;	                                // 39 - My Pictures.
        public const int CSIDL_PROFILE = 40;	                                // 40 - USERPROFILE
        public const int CSIDL_PROGRAM_FILES_COMMON = 43;	                    // 43 - C:\Program Files\Common.
        public const int CSIDL_COMMON_TEMPLATES = 45;	                        // 45 - All Users\Templates.
        public const int CSIDL_COMMON_DOCUMENTS = 46;	                        // 46 - All Users\Documents.
        public const int CSIDL_COMMON_ADMINTOOLS = 47;	                        // 47 - All Users\Start Menu\Programs\Administrative Tools.
        public const int CSIDL_ADMINTOOLS = 48;	                                // 48 - %USERPROFILE%\Start Menu\Programs\Administrative Tools.
        public const int CSIDL_COMMON_MUSIC = 53;	                            // 53 - All Users\My Music.
        public const int CSIDL_COMMON_PICTURES = 54;	                        // 54 - All Users\My Pictures.
        public const int CSIDL_COMMON_VIDEO = 55;	                            // 55 - All Users\My Video.
        public const int CSIDL_CDBURN_AREA = 59;	                            // 59 - %USERPROFILE%\Local Settings\Application Data\Microsoft\CD Burning. 
        public const int CSIDL_PROFILES = 62;	                                // 62 - C:\Documents and Settings
        /// <summary>
        /// This flag is ORed into a CSIDL value, so the low bits must remain a folder id from the
        /// list above.
        /// </summary>
        public const int CSIDL_FLAG_CREATE = 0x8000;	                        // force folder creation in SHGetFolderPath 
        #endregion

        #region Public Accessors

        /// <summary>
        /// This is not per-instance state: every instance reads and writes the same Log.Verbosity,
        /// so setting it on one changes logging for all.
        /// </summary>
        public int DebugLevel
        {
            get { return Log.Verbosity; }
            set { Log.Verbosity = value; }
        }

        #endregion
        #region getDisplayValue
        /// <summary>
        /// Builds one "name&lt;TAB&gt;value&lt;CR&gt;&lt;LF&gt;" line. The name is right-aligned to
        /// maxNameLength; a longer name is not cut, so the columns shift. A null value prints as
        /// "na".
        /// </summary>
        public string getDisplayValue(string name, int maxNameLength, object val)
        {
            // Always empty here; it only acts as a leading prefix for the returned line.
            string tmp = "";

            // Right align the variable name.

            name = String.Format("{0," + maxNameLength.ToString() + "}", name);

            // Check to see if val is null.

            if (val != null)
            {
                // Check to see if the variable is a number.

                double tmp1 = 0D;

                // Any value whose text parses as a double is reformatted, including numeric
                // strings as well as boxed numbers; non-numeric values are written with their own
                // ToString unchanged.
                if (Double.TryParse(val.ToString(), out tmp1))
                {
                    // Check for very small numbers.

                    if ((tmp1 >= 0.0000) && (tmp1 <= 0.0000001)) tmp1 = 0;
                    else if ((tmp1 <= 0) && (tmp1 >= -0.0000001)) tmp1 = 0;

                    // Round the result to 6 decimal places.

                    tmp1 = Math.Round(tmp1, 6, MidpointRounding.AwayFromZero);

                    // Displaying this out to 6 decimal points

                    val = tmp1.ToString("###,###,###,###,##0.######");
                }
            }
            else
                val = "na";

            // Return the result.

            return tmp + name + TAB + (val != null ? val.ToString() : null) + CRLF;
        }

        #endregion
        #region GETWINDOWSPATH

        /// <summary>
        /// Wraps two shell32 calls to turn a CSIDL folder id into a file-system path.
        /// </summary>
        public class WinPathsClass
        {
            /// <summary>
            /// Retrieves the item ID list of a special folder.
            /// </summary>

            [DllImport("Shell32.DLL", EntryPoint = "SHGetSpecialFolderLocation")]
            static extern int SHGetSpecialFolderLocation(IntPtr hwndOwner, int nFolder, out IntPtr ppidl);

            /// <summary>
            /// Performs API call.
            /// </summary>

            [DllImport("Shell32.DLL", EntryPoint = "SHGetPathFromIDList")]
            public static extern int SHGetPathFromIDList(IntPtr pidl, System.Text.StringBuilder pszPath);

            /// <summary>
            /// Define the function for using SHGetSpeicalFolderLocation and SHGetPathFromIDList to find 
            /// the computers user path for My Documents (% includes that info:.
            /// 
            /// PRE: CSIDL_Folder = the folder we are looking for.
            ///      thePath      = the true location of this folder.
            /// 
            /// POST:ThePath is the true location of the folder we wish (ie My Documents).
            /// </summary>

            public static bool getWindowsPath(int CSIDL_Folder, ref string thePath)
            {
                // DECLARATIONS:

                StringBuilder s;
                // The item ID list from SHGetSpecialFolderLocation is never freed here, so each
                // successful call leaves that shell allocation behind.
                IntPtr pidl = IntPtr.Zero;
                bool retVal = false;

                // Set default thePath.

                thePath = "";

                // Try to get the folder path.

                if (SHGetSpecialFolderLocation(IntPtr.Zero, CSIDL_Folder, out pidl) == 0)
                {
                    // Set the path in s.

                    s = new StringBuilder(1000);

                    // Retrieve the file path from winapi.

                    SHGetPathFromIDList(pidl, s);

                    // Set the path.

                    thePath = s.ToString();
                    // Success depends only on the location lookup; the result of
                    // SHGetPathFromIDList is ignored. A virtual folder with no file-system path
                    // can therefore return true with an empty path.
                    retVal = true;
                }

                // Return the result.

                return retVal;
            }
        }

        #endregion

        #region Structures

        public class SlopeRec
        {
            public double SegmentSlope;
            public double SegmentLength;
            public double SegmentRoughness;
            public double SegmentDepth;
        }

        public class ManureRec
        {
            public string ApplicationSeason;
            public double TotalP;
            public int Incorp;
            public double PctSolubleP;
            public bool isSolid;
            public double ApplicationRate;
        }

        public class GrazingAppParamsRec
        {
            public string animalGroup;
            public string animalType;
            public int animalNumber;
            public int paddockDays;
            public int paddockPctTime;
            public int numberOfPaddocks;
        }

        public class FertilizerRec
        {
            public double TotalP;
            public int Incorp;
            public string ApplicationSeason = "";
            public bool isDry = true;
        }

        [Serializable]
        public class FertilizerParamsRec
        {
            public string Name = "";                                            // Name
            public bool Solid = true;                                           // Solid
            public double Npct;                                                 // N pct
            public double P2O5pct;                                              // P2O5 pct
            public double K2Opct;                                               // K2O pct
            public double Spct;                                                 // S pct
            public double Mgpct;                                                // Mg pct
            public double Capct;                                                // Ca pct
            public double Bpct;                                                 // B pct
            public double Mnpct;                                                // Mn pct
            public double Znpct;                                                // Zn pct
            public double Cost;                                                 // Cost         
            public double totalApplied;                                         // Total applied across all fields.
            public double totalCost;                                            // Total cost of fertilizer across all fields.
            /// <summary>
            /// This defaults to 1 instead of 0, so a conversion that multiplies or divides by
            /// density leaves the amount unchanged unless a density is set.
            /// </summary>
            public double Density = 1;                                          // Density of Fertilizer
            public int numSpringApps;                                           // Number of Spring applications
            public int numSummerApps;                                           // Number of Summer applications
            public int numFallApps;                                             // Number of Fall applications
        }

        [Serializable]
        public class FertAppParamsRec
        {
            public int CropYear;
            public Guid sourceID;
            public string sourceName;                                           // Name of the source material.
            public string ApplicationDate;
            public string Season;                                               // Application season.
            public int SeasonCode;                                              // Application season code.
            public double TotalP;                                               // P2O5 per acre                           
            /// <summary>
            /// Holds one of the APPINCORP_ codes.
            /// </summary>
            public int Incorp;                                                  // 0, none; 1, fall; 3, spring.
            public double Rate;                                                 // Application rate.
            public string RateUnits;                                            // Application rate units.
            public double Cost;                                                 // Cost per unit.
            public double Ncredits;                                             // Nitrogen credits lbs/ac.
            public double P2O5credits;                                          // P2O5 credits lbs/ac.
            public double K2Ocredits;                                           // K2O credits lbs/ac.
            public bool isSolid;                                                // Is this application a solid or not?
            public double FractionOnSurface;                                    // Fraction of the Nitrogen, Phosphorus and Potassium that was applied on the surface.
            public bool NitrificationInhibitor;                                 // Was a Nitrification Inhibitor added to this application?
            public bool SlowRelease;                                            // Was a Slow Release Agent added to this application?
        }

        public class NPKValues
        {
            public double N;
            public double P2O5;
            public double K2O;
            public double S;

            public NPKValues() { }

            public NPKValues(double n, double p2o5, double k2o, double s)
            {
                N = n;
                P2O5 = p2o5;
                K2O = k2o;
                S = s;
            }

            /// <summary>
            /// Returns a new object with each value rounded to a whole number, halves going away
            /// from zero: for example 12.5 becomes 13 and -12.5 becomes -13. The original is left
            /// unchanged.
            /// </summary>
            public NPKValues Round()
            {
                NPKValues tmp = new NPKValues();

                tmp.N = Math.Round(this.N, MidpointRounding.AwayFromZero);
                tmp.P2O5 = Math.Round(this.P2O5, MidpointRounding.AwayFromZero);
                tmp.K2O = Math.Round(this.K2O, MidpointRounding.AwayFromZero);
                tmp.S = Math.Round(this.S, MidpointRounding.AwayFromZero);

                return (tmp);
            }

            public override string ToString()
            {
                NPKValues tmp = Round();

                // S is rounded but not shown; the result takes the form "N-P2O5-K2O", for example
                // "120-45-60", with group separators taken from the current culture.
                return (tmp.N.ToString("N0") + "-" + tmp.P2O5.ToString("N0") + "-" + tmp.K2O.ToString("N0"));
            }
        }

        public class TSpreaderProperties
        {
            public string Name;
            public double Size;
            public string Units;
            public string Date;
            public string Notes;
        }

        public class TAvgSoilSampleParams
        {
            public int count;                                                   // Number of samples in this analysis.
            public double sum;                                                  // Sum of all values.
            public double avg;                                                  // Average of the analyses.
            /// <summary>
            /// The largest value that is below max.
            /// </summary>
            public double subMax;                                               // Submax value.
            public double min;                                                  // Minimum value.
            public double max;                                                  // Maximum value.
        }

        public class TAvgSoilTestParams
        {
            public TAvgSoilSampleParams pH;
            public TAvgSoilSampleParams OM;
            public TAvgSoilSampleParams P;
            public TAvgSoilSampleParams K;
            public TAvgSoilSampleParams Ca;
            public TAvgSoilSampleParams Mg;
            public TAvgSoilSampleParams B;
            public TAvgSoilSampleParams Mn;
            public TAvgSoilSampleParams Zn;
            public TAvgSoilSampleParams S;
            public TAvgSoilSampleParams BpH;
            public TAvgSoilSampleParams CEC;
            public TAvgSoilSampleParams P_raw;
        }

        [Serializable]
        public class YieldGoalElement
        {
            public YieldGoalElement()
            {
                Minimum = 0.0;
                Maximum = 0.0;
            }
            public double Minimum;
            public double Maximum;
            public string Min
            {
                get
                {
                    return Minimum.ToString();
                }
            }
            public string Max
            {
                get
                {
                    return Maximum.ToString();
                }
            }
            public string Ave
            {
                get
                {
                    return Average.ToString();
                }
            }
            public double Average
            {
                get
                {
                    // The midpoint of the range: Minimum 150 and Maximum 170 give 160. When both
                    // are zero, as after construction, the result is 0.
                    return (Maximum + Minimum) / 2.0;
                }
            }
        }

        [Serializable]
        public class YieldGoalData : ICloneable
        {
            public string FullString;
            public YieldGoalElement Crop1;
            public YieldGoalElement Crop2;
            // Specifically, ICloneable
            public object Clone()
            {
                // A shallow copy: the copy still refers to the same Crop1 and Crop2 objects, so
                // changing one changes both.
                return this.MemberwiseClone();
            }
        }

        public class OneYearCroppingData
        {
            public int Year;
            public string Crop;
            public string CropAbbr;
            public string YieldGoal;
            public string Tillage;
            public string TillageAbbr;
            public string SoilTestDate;
            public bool Irrigated;
            public int LegStandDensity;
            public int LegStandHeight;
        }

        public class ThreeYearCropHistory
        {


            /// <summary>
            /// Gives how many of the current and prior-year fields are filled in; the prior-year
            /// fields hold no data beyond this count.
            /// </summary>
            public int AvailableYears;
            public int CurrentYear;
            public string CurrentCrop;
            public string CurrentTillage;
            public string CurrentYieldGoal;
            public double CurrentSeasonAdjPlowBrayP1;
            public string OneYearPriorCrop;
            public string OneYearTillage;
            public string OneYearYieldGoal;
            public int OneYearStandHeight;
            public int OneYearStandDensity;
            public double OneYearSeasonAdjPlowBrayP1;
            public string TwoYearPriorCrop;
            public string TwoYearTillage;
            public string TwoYearYieldGoal;
            public int TwoYearStandHeight;
            public int TwoYearStandDensity;
            public double TwoYearSeasonAdjPlowBrayP1;
        }

        public class TNPKValues
        {
            public double N;
            public double P2O5;
            public double K2O;
        }

        public class TNPKSValues
        {
            public double N;
            public double P2O5;
            public double K2O;
            public double S;
        }

        #endregion

        #region Class Constructors & Destructor

        protected AbstractSnapPlus()
        {
        }

        #endregion

        #region Enums

        #region Soil Test Interpretations
        /// <summary>
        /// The values rise in order, so a comparison such as &gt;= Optimum tests the level of
        /// interpretation.
        /// </summary>
        public enum SoilTestInterpretation
        {
            None = -1,
            VeryLow = 0,
            Low = 1,
            Optimum = 2,
            High = 3,
            VeryHigh = 4,
            ExcessivelyHigh = 5
        }

        #endregion
        #endregion
    }
}
