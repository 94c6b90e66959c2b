/*
 * Gathers the shared values the rest of SnapPlus reads, all as members of one static class with no
 * methods: compile-time constants, three nested enums, three static readonly Guids, and static
 * Color and int fields. Most groups are either plain codes numbered in sequence, where only the
 * number itself is compared, or single-bit masks whose distinct bits can be combined with OR into
 * one int and tested with AND. Text constants supply display messages, date layouts and character
 * whitelists. The Guid fields parse fixed strings once, when the class is initialized. The Color
 * fields and MAP_DIFFERENCE_MAX are not read-only, so any code can reassign them for every later
 * reader.
 */
using System;
using System.Drawing;

namespace SnapPlus.Utility
{
	/// <summary>
	/// Constants use throughout SnapPlus.
	/// </summary>
	public static class Const
	{
		// Generic constants
		public const string CB_TRUE_TEXT = "Yes";
		public const string CB_FALSE_TEXT = "no";
		/// <summary>
		/// Both suffixes begin with a space, so they can be appended straight to a name; for
		/// example "Urea" + NITR_INHIB_POST gives "Urea Nitr. Inhib.".
		/// </summary>
		public const string NITR_INHIB_POST = " Nitr. Inhib.";
		public const string SLOW_RELEASE_POST = " Slow Release";
		public const string MANURE_NITR_INHIB_POST = "You are indicating that this manure will be applied with a nitrification inhibitor";
		public const string NITR_INHIB_TITLE = "NDSU - Nitrogen Extenders and Additives.";
		public const string NUTRIENTS_EXCEEDS_100 = "Total nutrients exceed 100%.";

        // New constant used in recomendations for zero acre fields.
        public const string THIS_FIELD_HAS_NO_ACRES = "This field has no acres where manure may be spread";

        // Debug verbosity.
		public const int DEBUG_VERBOSITY_VERYHIGH = 4;
		/// <summary>
		/// Levels run in order from LOW (1) through MEDIUM (2) and HIGH (3) to VERYHIGH (4), so a
		/// larger number is a higher level and they compare with ordinary integer operators.
		/// </summary>
		public const int DEBUG_VERBOSITY_HIGH = 3;
		public const int DEBUG_VERBOSITY_MEDIUM = 2;
		public const int DEBUG_VERBOSITY_LOW = 1;

		// Crop years
		public const string DATE_FORMAT = "yyyy-MM-dd";
		/// <summary>
		/// HH is the 24-hour clock, and every field has a fixed width with the largest unit first,
		/// so strings in this layout sort as text in the same order as the times they hold.
		/// </summary>
		public const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
		/// <summary>
		/// The leading space and the parentheses are not .NET format specifiers and pass through
		/// literally, and hyphens replace colons, which Windows does not allow in file names; the
		/// result can follow a base name, giving for example "Farm (yyyy-MM-dd_HH-mm-ss)" with the
		/// digits filled in.
		/// </summary>
		public const string FILE_TIMESTAMP_FORMAT = " (yyyy-MM-dd_HH-mm-ss)";
		public const string TIME_FORMAT = "HH:mm:ss";
		/// <summary>
		/// UNKNOWN (-1) sits below every real mode; the two add modes take 0 and 1 and the three
		/// delete modes take 2 through 4.
		/// </summary>
		public const int CROPYEAR_ADD_DELETE_UNKNOWN = -1;
		public const int CROPYEAR_ADD_PREVIOUS = 0;
		public const int CROPYEAR_ADD_AT_END = 1;
		public const int CROPYEAR_DELETE_FROM_BEGINNING = 2;
		public const int CROPYEAR_DELETE_FROM_END = 3;
		public const int CROPYEAR_DELETE_ALL = 4;

		/// <summary>
		/// These suffixes start with a hyphen and hold only month and day, so a four-digit year
		/// string plus a suffix forms a full yyyy-MM-dd value in the DATE_FORMAT layout.
		/// </summary>
		public const string FALL_START_MMDD = "-09-01";
		public const string FALL_MID_MMDD = "-10-15";
		public const string FALL_END_MMDD = "-12-15";
		/// <summary>
		/// Each season's end equals the next season's start: fall ends and winter starts on -12-15,
		/// winter ends and spring starts on -03-15, spring ends and summer starts on -06-15, and
		/// summer ends where fall starts on -09-01, so which season a boundary day lands in depends
		/// on whether a comparison includes or excludes each end.
		/// </summary>
		public const string WINTER_START_MMDD = "-12-15";
		/// <summary>
		/// Winter's start month (12) is later than its mid and end months (02 and 03), so when
		/// these become dates the mid and end points need the following calendar year to fall after
		/// the start; one year for all three would put them before it.
		/// </summary>
		public const string WINTER_MID_MMDD = "-02-01";
		public const string WINTER_END_MMDD = "-03-15";
		public const string SPRING_START_MMDD = "-03-15";
		public const string SPRING_MID_MMDD = "-05-01";
		public const string SPRING_END_MMDD = "-06-15";
		public const string SUMMER_START_MMDD = "-06-15";
		public const string SUMMER_MID_MMDD = "-07-15";
		public const string SUMMER_END_MMDD = "-09-01";

        // SNAP-Plus internal change where certain application dates that are determined to be 'winter' dates for
        // certain locations and 'spring/summer' dates for others can be saved in either the Messages or Guidance
        // lists.
        public const string WINTER_START_NORTH_MMDD = "-12-07";
        /// <summary>
        /// Compared with WINTER_START_MMDD and WINTER_END_MMDD, this north window starts eight days
        /// earlier (-12-07 against -12-15) and ends a month later (-04-15 against -03-15), so it
        /// takes in every day of the ordinary winter window and more.
        /// </summary>
        public const string WINTER_END_NORTH_MMDD = "-04-15";

		// Nutrient management changes.
		public const int A2809_2009 = 2009;
		public const int A2809_2013 = 2013;
		/// <summary>
		/// Kept as text in the DATE_FORMAT layout rather than as a DateTime, because a DateTime
		/// value cannot be declared const in C#.
		/// </summary>
		public const string A2809_CURRENT_DATE = "2015-11-15";

        // DATCP Changes 1/5/17
        public const int DATCP_2015_590 = 2018;

        // NRCS of Wi 2020 code changes re: Silurian with less than 20FT to bedrock - post-tillage
        public const int NRCS_2020_SILURIAN_LESS_THAN_20FT_PRETILLAGE = 2020;

        // Minimum screen width and height
        public const int MIN_SCREEN_WIDTH = 950;
        /// <summary>
        /// Together with MIN_SCREEN_WIDTH these give a minimum area of 950 by 677.
        /// </summary>
        public const int MIN_SCREEN_HEIGHT = 677;

        // Counties where moved add county soil K array values to group values from file.
        public const string COUNTY_NONE = "None";

		// Strings and special characters
		public const string RET = "\r";
		public const string LF = "\n";
		/// <summary>
		/// CRLF is exactly RET followed by LF, and CRLF2 repeats it twice, which leaves one blank
		/// line between two blocks of text.
		/// </summary>
		public const string CRLF = "\r\n";
		public const string CRLF2 = "\r\n\r\n";
		public const string TAB = "\t";
		public const string TAB2 = "\t\t";
		/// <summary>
		/// BELL and BELL_CHAR carry the same control character, code 7, once as a one-character
		/// string and once as a char, so either form fits string or char APIs.
		/// </summary>
		public const string BELL = "\x07";
		public const char BELL_CHAR = '\x07';
		/// <summary>
		/// HALF_TAB is four spaces, not a tab character, so its width does not depend on tab stops.
		/// </summary>
		public const string HALF_TAB = "    ";

        /// <summary>
        /// These are Unicode subscript digit characters; NO3_TEXT and NO3_INHIBITOR below join them
        /// to plain letters at compile time, since concatenating const strings yields a const
        /// string.
        /// </summary>
        public const string SUB_2 = "₂";
        public const string SUB_3 = "₃";
        public const string SUB_4 = "₄";
        public const string SUB_5 = "₅";
        public const string NO3_TEXT = "NO" + SUB_3;
        public const string NO3_INHIBITOR = "NO" + SUB_3 + " Inh.";


		public const string DOUBLE_QUOTE = "\"";
		/// <summary>
		/// Whitelist for names: space, digits, letters in both cases and the punctuation - ( ) _
		/// and period; a character such as '/', ':' or '&amp;' is not in the set.
		/// </summary>
		public const string VALID_NAME_CHARS = " 1234567890-()_.abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
		/// <summary>
		/// Text whitelist: the name set plus ! @ $ ^ + [ ] ; ' the double quote , ? and tab,
		/// carriage return and line feed; the repeated carriage return and line feed at the end add
		/// no new members. Characters such as #, %, &amp;, *, / and : remain outside it.
		/// </summary>
		public const string VALID_TEXT_CHARS = " 1234567890-()_.abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ!@$^()+[];'\",?\t\r\n\r\n";

		// Import & Export
		public const int REPAIRED_ALWAYS = 1;
		/// <summary>
		/// Each REPAIRED_ value is a distinct power of two (1, 2, 4 up to 8192), so any set of
		/// repairs fits in one int as a bitwise OR; for example REPAIRED_VERSION_16 |
		/// REPAIRED_VERSION_18 is 16 + 64 = 80, and AND with 64 tests for the second. A new entry
		/// after REPAIRED_VERSION_25 would take 16384.
		/// </summary>
		public const int REPAIRED_VERSION_02 = 2;
		public const int REPAIRED_VERSION_14 = 4;		// New description.
		public const int REPAIRED_VERSION_15 = 8;		// New special needs crop codes.
		public const int REPAIRED_VERSION_16 = 16;		// Liquid manure density changes.
		public const int REPAIRED_VERSION_17 = 32;		// Small field changes.
		public const int REPAIRED_VERSION_18 = 64;		// Manure loss and assimilation.
		public const int REPAIRED_VERSION_19 = 128;		// Crop code changes and alfalfa check.
		public const int REPAIRED_VERSION_20 = 256;		// Manure loss and assimilation.
		public const int REPAIRED_VERSION_21 = 512;		// Minnesota ffot conversions.
		public const int REPAIRED_VERSION_22 = 1024;	// Update to real u_ppa va8lues.
		public const int REPAIRED_VERSION_23 = 2048;		// Nitrification Inhibitor Messages.
		public const int REPAIRED_VERSION_24 = 4096;		// Overmatched slope check.
        public const int REPAIRED_VERSION_25 = 8192;        // Update overmatched slope check threshold.

        /// <summary>
        /// CURRENT_VERSION_RELEASE_KEY aliases one of the flags above, so it holds that flag's
        /// single-bit value, here 256.
        /// </summary>
        public const int CURRENT_VERSION_RELEASE_KEY = REPAIRED_VERSION_20;
        public const string CURRENT_VERSION_RELEASE_DATE = "2021-05-15";
        public const int CURRENT_RELEASE_YEAR = 2020;

        /// <summary>
        /// ALPHA_NUMERIC_NAME_LENGTH (32) is below ALPHA_NUMERIC_NAME_LENGTH_MAX (40), leaving 8
        /// characters between the two limits.
        /// </summary>
        public const int ALPHA_NUMERIC_NAME_LENGTH = 32;
        public const int ALPHA_NUMERIC_NAME_LENGTH_MAX = 40;

		// Engineering constants
		public const double MATH_METERS_TO_FEET = 3.28084;
		/// <summary>
		/// The two factors are reciprocals to within rounding: 3.28084 × 0.3048 = 1.000000032, so
		/// converting meters to feet and back returns almost exactly the starting value.
		/// </summary>
		public const double MATH_FEET_TO_METERS = 0.3048;
		/// <summary>
		/// NOVALUE and ERRVALUE are distinct negative sentinels; both are whole numbers that a
		/// double holds exactly, so == tests against them hold when the stored value was assigned
		/// from the constant rather than computed.
		/// </summary>
		public const double NOVALUE = -9999;
		public const double ERRVALUE = -999999;
		public const double MIN_P2O5_CARRYOVER = 0;
		public const double MIN_K2O_CARRYOVER = 0;

		// Byte sizes
		public const long ONE_GB_1000 = 1000 * 1000 * 1000;
		/// <summary>
		/// Both are computed in int arithmetic before widening to long; 1024 × 1024 × 1024 =
		/// 1,073,741,824 still fits in an int, but one more factor would overflow, and because
		/// constant expressions are checked, that would fail to compile. ONE_GB_1000 is
		/// 1,000,000,000.
		/// </summary>
		public const long ONE_GB_1024 = 1024 * 1024 * 1024;

		// Mapbook Stuff
		// Map expiration.
		public const string MIN_MAP_UPLOAD_DATE = "2000-01-01";

		// Edit roles
		public const int MaskContact = 0x01;
		/// <summary>
		/// The three role masks occupy separate bits, so several roles can be stored as one OR-ed
		/// value, e.g. MaskContact | MaskConsultant = 5.
		/// </summary>
		public const int MaskPreparer = 0x02;
		public const int MaskConsultant = 0x04;

		/// <summary>
		/// Unlike the masks above, edit roles are plain sequential codes from -1 (guest) to 5, and
		/// one value holds exactly one role.
		/// </summary>
		public const int EditRoleGuest = -1;
		public const int EditRoleOwner = 0;
		public const int EditRolePreparer = 1;
		public const int EditRoleConsultant = 2;
		public const int EditRoleAgency = 3;
		public const int EditRoleCounty = 4;
		public const int EditRoleReseasch = 5;

		// Field constants
		public const double DEFAULT_ACRES = 0.01;				// From existing farmware.
		/// <summary>
		/// Field inputs pair a default with a maximum: acres 0.01 up to 9999, slope 0.1 up to 60,
		/// and slope length 1 up to 425; each default is above zero.
		/// </summary>
		public const double DEFAULT_MAX_ACRES = 9999;		// Arbitrary...
		public const double DEFAULT_SLOPE = 0.1;				// From existing farmware.
		public const double DEFAULT_MAX_SLOPE = 60;			// Arbitrary...
		public const double DEFAULT_SLOPE_LENGTH = 1;	// From existing farmware.
		public const double DEFAULT_MAX_SLOPE_LENGTH = 425;	// From existing farmware.

		/// <summary>
		/// Nine single-bit map masks, bits 0 through 8, that can be combined into one int.
		/// </summary>
		public const int MAP_MASK_SWQMA_STREAM = 1 << 0;
		public const int MAP_MASK_SWQMA_POND_OR_LAKE = 1 << 1;
		public const int MAP_MASK_CAFO_SWQMA_STREAM = 1 << 2;
		public const int MAP_MASK_CAFO_SWQMA_POND_OR_LAKE = 1 << 3;
		public const int MAP_MASK_CONCENTRATED_FLOW_CHANNEL = 1 << 4;
		public const int MAP_MASK_CONCENTRATED_FLOW_CONDUIT = 1 << 5;
		public const int MAP_MASK_VEGETATED_BUFFER = 1 << 6;
		public const int MAP_MASK_WETLANDS = 1 << 7;
        /// <summary>
        /// 1 &lt;&lt; 8 is 256, the same value as MAP_LT_20_FT_TO_SILURIAN_BEDROCK and
        /// RESTRICTION_CAFO_MASK_LT_20FT_TO_SILURIAN further down, so a bit test against any of the
        /// three gives the same result.
        /// </summary>
        public const int MAP_MASK_LT_20FT_TO_SILURIAN = 1 << 8;

        // Map features.
		public const int MAP_UNKNOWN_FEATURE = -1;

		// These features are not drawn in SNAP-Map
		public const int MAP_SWQMA_STREAM = 0;
		/// <summary>
		/// Feature ids from here on are plain codes, not bit masks, and every one is distinct;
		/// MAP_UNKNOWN_FEATURE (-1) lies below all of them. The numbering has gaps, so code cannot
		/// assume consecutive values when looping or sizing arrays.
		/// </summary>
		public const int MAP_SWQMA_POND_OR_LAKE = 1;
		public const int MAP_CAFO_SWQMA_STREAM = 2;
		public const int MAP_CAFO_SWQMA_POND_OR_LAKE = 3;

		// Waste storage facility (may be buffer distance) - base line.
		public const int MAP_DRINKING_WELL = 4;
		public const int MAP_PUBLIC_POTABLE_WELL = 5;
		public const int MAP_MUNICIPAL_WELL = 6;
		public const int MAP_LOCAL_PROHIBITION = 7;
		public const int MAP_IRRIGATION_WELL = 8;

		// Slope restrictions - slope triangle.
		public const int MAP_WINTER_SLOPE_6_TO_12 = 17;
		public const int MAP_WINTER_SLOPE_GT_12 = 18;
		public const int MAP_WINTER_SLOPE_RESTRICTION = 19;

		// Restrictions - winter spreading restrictions.
		public const int MAP_SINKHOLE = 20;
		public const int MAP_WINTER_CONDUIT = 21;
		public const int MAP_FRACTURED_BEDROCK = 22;
		public const int MAP_NON_METALLIC_MINE = 23;
		public const int MAP_OTHER_CONDUIT = 24;
		/// <summary>
		/// MAP_OTHER_CONDUIT_BOREHOLE is 27, which puts it after MAP_TILE_INLET (25) by value even
		/// though it is declared before it, so ordering by value does not follow the order of these
		/// declarations.
		/// </summary>
		public const int MAP_OTHER_CONDUIT_BOREHOLE = 27;

        // Plotted features
		public const int MAP_TILE_INLET = 25;
		public const int MAP_TILE_OUTLET = 30;
		public const int MAP_CONCENTRATED_FLOW_CONDUIT = 32;

        // Exclusions that apply to all applications.
		public const int MAP_LT_5FT_TO_BEDROCK = 33;

        // Exclusions that apply to some manure sources.
        public const int MAP_MUNICIPAL_WELL_WINTER = 34;

        // Plotted features
        public const int MAP_CONCENTRATED_FLOW_CHANNEL = 40;
		/// <summary>
		/// The plotted features and exclusions from 40 through 54 run consecutively with no gaps.
		/// </summary>
		public const int MAP_WELL_COMPENSATION = 41;
		public const int MAP_SHALLOW_SILURIAN = 42;
		public const int MAP_SINKHOLE_FEATURE = 43;
		public const int MAP_DISMISSED_SWQMA = 44;
		public const int MAP_NOT_FARMED_EXCLUSION = 45;
		public const int MAP_SOIL_SAMPLE_POINT = 46;
		public const int MAP_HEADLAND_STACK = 47;
		public const int MAP_TILE_LINE = 48;
		public const int MAP_WATER_EXCLUSION = 49;
		public const int MAP_GRASS_FILTER_AREA_EXCLUSION = 50;
		public const int MAP_VEGETATED_BUFFER_EXCLUSION = 51;
		public const int MAP_OTHER_EXCLUSION = 52;
		public const int MAP_SINKHOLE_EXCLUSION = 53;
		public const int MAP_NON_METALLIC_MINE_EXCLUSION = 54;

        // Annotations
		public const int MAP_EPHEMERAL_EROSION_CHANNEL = 62;
		public const int MAP_GULLY = 64;

		//Compliance/Guidance Annotations
		public const int MAP_CAFO_WETLANDS_200_FT_BUFFER = 81;
		public const int MAP_MANURE_PROHIBITION = 82;

        // Just Guidance Annotations
        public const int MAP_MANURE_PROHIBITION_WINTER = 83;

		//Other map items
		public const int MAP_SOIL_TEST_SAMPLE = 101;
		/// <summary>
		/// These two ids, 101 and 103, sit above every other feature id.
		/// </summary>
		public const int MAP_ANNOTATION_POINT = 103;

        // Masking bits for fields.
        public const int MAP_LT_20_FT_TO_SILURIAN_BEDROCK = 1 << 8;

		//Map constants
		public const double CONDUIT_200FT_BUFFER = 10.83; //Acres between 150 and 200 ft conduit buffer
		public const double CONDUIT_100FT_BUFFER = 29.15; //Acres between 50 and 100 ft conduit buffer
		public const double CONDUIT_50FT_BUFFER = 39.55; //Acres below 50 ft conduit buffer
		/// <summary>
		/// SQFT_TO_ACRES and ACRES_TO_SQFT are reciprocals: 43560.078 × 0.0000229568 ≈ 1.0000, so
		/// multiplying an area by one and then the other returns the original.
		/// </summary>
		public const double SQFT_TO_ACRES = 2.29568e-005;
		public const double ACRES_TO_SQFT = 43560.078059659885;
		public const double CONDUIT_300FT_BUFFER_ACRES = 282743.33882308138;

		// Map boundaries - If these change so does the upper limit on the number of digits in the DistanceEntry coin.
		public const int MAP_MAX_DISTANCE = 999999;
		/// <summary>
		/// The distance bounds are six nines on each side, so an entry needs six digits plus a
		/// minus sign at the lower bound; slopes are bounded symmetrically at ±70.
		/// </summary>
		public const int MAP_MIN_DISTANCE = -999999;
		public const int MAP_MAX_SLOPE = 70;
		public const int MAP_MIN_SLOPE = -70;

		// DataBase structure and upgrade
		public const int DB_CONVERT_SUCCESS = 0;								// success
		/// <summary>
		/// Every outcome other than DB_CONVERT_SUCCESS is negative, so a result below zero marks
		/// any non-success; the codes skip -6 through -8, so they do not form a continuous range.
		/// </summary>
		public const int DB_CONVERT_WARNINGS = -1;								// file exists but columns dropped in conversion
		public const int DB_CONVERT_SKIPPED = -2;								// conversion skipped
		public const int DB_CONVERT_FAILED_TO_CREATE_FILE = -3;					// failed to create file
		public const int DB_CONVERT_FILE_IS_LOCKED = -4;						// file locked
		public const int DB_CONVERT_FILE_IS_OPEN = -5;							// file is open
		public const int DB_CONVERT_EXCEPTION = -9;								// exception

		// Abstract design pattern for callbacks from the child tabs.
		public const int CALLBACK_MAIN_FORM_CAPTION = 0;
		/// <summary>
		/// Callback ids 0 through 3 are consecutive and CALLBACK_UPDATE_MENUS jumps to 10, so each
		/// must be matched by its exact value.
		/// </summary>
		public const int CALLBACK_NAME_DAILY_LOG_TAB = 1;
		public const int CALLBACK_SET_FIELD = 2;
		public const int CALLBACK_RUN_MODELS = 3;
		public const int CALLBACK_UPDATE_MENUS = 10;

		// Equipment calibration
		public const int CALIBRATION_NONE = 0;
		/// <summary>
		/// The nonzero calibration values 1, 2 and 4 each occupy a different bit.
		/// </summary>
		public const int CALIBRATION_CUSTOM = 1;
		public const int CALIBRATION_EQUIPMENT = 2;
		public const int CALIBRATION_CALCULATED_RATE = 4;

		// Extended Precision crops
		public const int EXTENDED_CREDITS_UNKNOWN = -1;
		/// <summary>
		/// EXTENDED_CREDITS_UNKNOWN (-1) sits below NONE (0), and the two credit spans follow as 1
		/// and 2.
		/// </summary>
		public const int EXTENDED_CREDITS_NONE = 0;
		public const int EXTENDED_CREDITS_2ND_YEAR = 1;
		public const int EXTENDED_CREDITS_2ND_3RD_YEAR = 2;

		// CAFO SWQMA Masks.
		public const int CAFO_SWQMA_NONE = 0;
		/// <summary>
		/// These are ordinal codes 0 to 6, and the matching masks below are not 1 shifted by the
		/// code: CAFO_SWQMA_35_FT_BUFFER is 2 but its mask is 1 &lt;&lt; 3 = 8, and
		/// CAFO_SWQMA_LONG_TERM_NO_TILL_25 is 5 while its mask is 1 &lt;&lt; 2 = 4, so converting
		/// between the two needs an explicit mapping.
		/// </summary>
		public const int CAFO_SWQMA_NO_APPS_25 = 1;
		public const int CAFO_SWQMA_35_FT_BUFFER = 2;
		public const int CAFO_SWQMA_21_FT_FILTER_STRIP = 3;
		public const int CAFO_SWQMA_NO_APPS_100 = 4;
		public const int CAFO_SWQMA_LONG_TERM_NO_TILL_25 = 5;
		public const int CAFO_SWQMA_OTHER = 6;

		public const int CAFO_SWQMA_MASK_NONE = 0;
		/// <summary>
		/// Masks start at bit 1, not bit 0, so the lowest non-empty mask is 2 and bit 0 stays
		/// clear.
		/// </summary>
		public const int CAFO_SWQMA_MASK_NO_APPS_25 = 1 << 1;
		public const int CAFO_SWQMA_MASK_LONG_TERM_NO_TILL_25 = 1 << 2;
		public const int CAFO_SWQMA_MASK_35_FT_BUFFER = 1 << 3;
		public const int CAFO_SWQMA_MASK_21_FT_FILTER_STRIP = 1 << 4;
		public const int CAFO_SWQMA_MASK_NO_APPS_100 = 1 << 5;
		public const int CAFO_SWQMA_MASK_OTHER = 1 << 6;

		/// <summary>
		/// MIN_KEY is 2 and MAX_KEY is 64; doubling from one to the other visits 2, 4, 8, 16, 32
		/// and 64, exactly the six non-empty masks above.
		/// </summary>
		public const int CAFO_SWQMA_MASK_MIN_KEY = CAFO_SWQMA_MASK_NO_APPS_25;
		public const int CAFO_SWQMA_MASK_MAX_KEY = CAFO_SWQMA_MASK_OTHER;

		// Subfarms constants.
		public const string SUBFARMS_DEFAULT_GUID_STR = "ffffffff-ffff-ffff-ffff-ffffffffffff";
		/// <summary>
		/// A Guid cannot be a C# const, so the value is static readonly and is parsed from
		/// SUBFARMS_DEFAULT_GUID_STR when the class is initialized; every hex digit in that string
		/// is f.
		/// </summary>
		public static readonly Guid SUBFARMID_ALL_FIELDS = new Guid(SUBFARMS_DEFAULT_GUID_STR);
		public const string SUBFARMS_SHOW_ALL_FIELDS = "Show all fields.";
		public const string SUBFARMS_SHOW_BLANK_FIELDS = "...";

		// Groups constants.
		public const string GROUPS_DEFAULT_GUID_STR = "11111111-1111-1111-1111-111111111111";
        /// <summary>
        /// GROUP_DEFAULT_GUID and GROUPID_ALL_FIELDS are parsed from the same string, so they
        /// compare equal and a check against one also matches the other.
        /// </summary>
        public static readonly Guid GROUP_DEFAULT_GUID = new Guid(GROUPS_DEFAULT_GUID_STR);
        public static readonly Guid GROUPID_ALL_FIELDS = new Guid(GROUPS_DEFAULT_GUID_STR);

        // Groups rule types
        public const int NE = 0;
		/// <summary>
		/// Rule types put not-equal at 0, and 1 through 5 run from less-than to greater-than in
		/// increasing order.
		/// </summary>
		public const int LT = 1;
		public const int LE = 2;
		public const int EQ = 3;
		public const int GE = 4;
		public const int GT = 5;

        // Groups types
        public const int GROUP_UNKNOWN = 0;
        /// <summary>
        /// Group type codes cluster by tens: 1-3 soil tests, 11-14 field attributes, 21-22
        /// cropping, 31-36 and 41-43 model results, 51-53 applications, then 60 and 91;
        /// GROUP_UNKNOWN (0) lies outside every cluster.
        /// </summary>
        public const int GROUP_SOILTEST_K = 1;
        public const int GROUP_SOILTEST_P = 2;
        public const int GROUP_SOILTEST_PH = 3;

		public const int GROUP_FIELD_SOIL_CRITICAL = 11;
		public const int GROUP_FIELD_SOIL_PREDOMINANT = 12;
		public const int GROUP_FIELD_TILED = 13;
		public const int GROUP_FIELD_SLOPE = 14;

		public const int GROUP_CROPPING_CROP = 21;
		public const int GROUP_CROPPING_IRRIGATION = 22;

		public const int GROUP_MODEL_LIME_STATUS = 31;
		public const int GROUP_MODEL_ROTATION_PI = 32;
		public const int GROUP_MODEL_ROTATION_SOIL_LOSS = 33;

		public const int GROUP_MODEL_OVER_UNDER_N = 34;
		public const int GROUP_MODEL_OVER_UNDER_P2O5 = 35;
		public const int GROUP_MODEL_OVER_UNDER_K2O = 36;

		public const int GROUP_MODEL_ACUTE_PI = 41;
		public const int GROUP_MODEL_PI = 42;
		public const int GROUP_MODEL_SOIL_LOSS = 43;

		public const int GROUP_APPLICATION_FERTILIZER = 51;
		public const int GROUP_APPLICATION_MANURE = 52;
		public const int GROUP_APPLICATION_GRAZE = 53;

		public const int GROUP_SOIL_TEST_DATE = 60;

		public const int GROUP_SELECT_SUBFARMS = 91;

		// Map grid display rows.
		public const int FIELD_GRID_DISPLAY_ROWS_MAX = 300;
		/// <summary>
		/// MIN and MAX bound the row count at 60 and 300.
		/// </summary>
		public const int FIELD_GRID_DISPLAY_ROWS_MIN = 60;
		public const int FIELD_GRID_DISPLAY_ROWS = 32; // 300 in production level

		//Import soil tests
		public const string SOILTEST_IMPORT_HEADER = "LabID,LabSmplID,SmplDate,FarmName,FSAFarm,FieldName,Size,PlowDepth,SoilSmplID,PH,OM,P,K,BpH,Ca,Mg,B,Mn,Zn,S,CEC,Cu,Fe";
		// Soil test import date formulas
		public const int SOILTEST_CROPYEAR = 1;
		/// <summary>
		/// The three import date formulas are codes 1 to 3, so 0 is not one of them.
		/// </summary>
		public const int SOILTEST_CALENDARYEAR = 2;
		public const int SOILTEST_ROTATIONYEAR = 3;
		/// <summary>
		/// YYYY is uppercase and is not a .NET date format specifier, so a year must be put in by
		/// text replacement; the start month-day matches FALL_START_MMDD, and the end falls on
		/// -06-01.
		/// </summary>
		public const string SOILTEST_CROPYEAR_START = "YYYY-09-01";
		public const string SOILTEST_CROPYEAR_END = "YYYY-06-01";

		// Field setup
		// Field import and export prefix fields.
		public const int FIELD_IMPORT_PREFIX_NONE = 0;
		/// <summary>
		/// Prefix choices are codes 0 to 4, with FIELD_IMPORT_PREFIX_NONE (0) adding no prefix.
		/// </summary>
		public const int FIELD_IMPORT_PREFIX_FARM = 1;
		public const int FIELD_IMPORT_PREFIX_SUBFARM = 2;
		public const int FIELD_IMPORT_PREFIX_GROUP = 3;
		public const int FIELD_IMPORT_PREFIX_FSA_TRACT = 4;

		// Below slope to water for CAFO runoff.
		public const int FIELD_BELOW_SLOPE_TO_WATER_MISSING = -999999;
		/// <summary>
		/// Each code is a number that lies within the range its name gives: 1 for 0-2, 4 for 2-6, 9
		/// for 6-12 and 50 for 12 or more; MISSING uses -999999, far outside all of them.
		/// </summary>
		public const int FIELD_BELOW_SLOPE_TO_WATER_0_TO_2 = 1;
		public const int FIELD_BELOW_SLOPE_TO_WATER_2_TO_6 = 4;
		public const int FIELD_BELOW_SLOPE_TO_WATER_6_TO_12 = 9;
		public const int FIELD_BELOW_SLOPE_TO_WATER_12_OR_MORE = 50;

		// Distance to perennial water for 590.
		public const int FIELD_DIST_TO_PERENNIAL_WATER_MISSING = -999999;
		/// <summary>
		/// Likewise each distance code lies inside its named range, for example 150 is the middle
		/// of 0-300 and 7500 is close to the middle of 5001-10000;
		/// FIELD_DIST_TO_PERENNIAL_WATER_MISSING equals the below-slope missing value, -999999.
		/// </summary>
		public const int FIELD_DIST_TO_PERENNIAL_WATER_0_TO_300 = 150;
		public const int FIELD_DIST_TO_PERENNIAL_WATER_301_TO_1000 = 650;
		public const int FIELD_DIST_TO_PERENNIAL_WATER_1001_TO_5000 = 2550;
		public const int FIELD_DIST_TO_PERENNIAL_WATER_5001_TO_10000 = 7500;
		public const int FIELD_DIST_TO_PERENNIAL_WATER_10001_TO_20000 = 15000;
		public const int FIELD_DIST_TO_PERENNIAL_WATER_20001_OR_MORE = 50000;

		// Nitrogen restricted soils.
		public const string FIELD_N_RESTRICTED_SOIL_NONE = "None";

		// Field exists and inactive.
		public const int FIELD_EXISTS = 1;
		/// <summary>
		/// FIELD_EXISTS, FIELD_NOT_EXISTS and FIELD_INACTIVE are three distinct states: 1, 0 and
		/// -1.
		/// </summary>
		public const int FIELD_NOT_EXISTS = 0;
		public const int FIELD_INACTIVE = -1;

		// Field masks.
		public const int MAX_MASK_KEY = (0x01 << 30);
		/// <summary>
		/// MAX_MASK_KEY just above is 1 &lt;&lt; 30 = 1,073,741,824, the highest single bit that
		/// stays positive in an int, since 1 &lt;&lt; 31 would be int.MinValue.
		/// RESTRICTION_590_MASK_NONE (0) has no bits set.
		/// </summary>
		public const int RESTRICTION_590_MASK_NONE = 0;
		public const int RESTRICTION_590_MASK_WELL_MUNICIPAL = 1 << 0;
		public const int RESTRICTION_590_MASK_WELL_PUBLIC = 1 << 1;
		public const int RESTRICTION_590_MASK_FEB_MAR_MANURE_PROHIBITION = 1 << 2;
		public const int RESTRICTION_590_MASK_FEB_WELL_COMPENSATION = 1 << 3;
		public const int RESTRICTION_590_MASK_FEB_SHALLOW_SILURIAN = 1 << 4;
		public const int RESTRICTION_590_MASK_LT_5FT_TO_BEDROCK = 1 << 5;
		public const int RESTRICTION_590_MASK_TILE_LINES = 1 << 6;
		public const int RESTRICTION_590_MASK_WELL_IRRIGATION = 1 << 7;
		public const int RESTRICTION_590_MASK_WINTER_CONDUIT_BUFFER = 1 << 8;
		/// <summary>
		/// Bit 9 is skipped in this first group;
		/// RESTRICTION_590_MASK_NON_WINTER_CAFO_CONDUIT_BUFFER below takes 1 &lt;&lt; 9.
		/// </summary>
		public const int RESTRICTION_590_MASK_NON_WINTER_NRCS_CONDUIT_BUFFER = 1 << 10;
		public const int RESTRICTION_590_MASK_WELL_MUNICIPAL_WINTER = 1 << 11;
		public const int RESTRICTION_590_MASK_WINTER_WELL = 1 << 12;

        /// <summary>
        /// The CONDUIT masks reuse bits assigned above: 1 &lt;&lt; 0 to 1 &lt;&lt; 3 equal the
        /// WELL_MUNICIPAL, WELL_PUBLIC, FEB_MAR_MANURE_PROHIBITION and FEB_WELL_COMPENSATION bits,
        /// and 1 &lt;&lt; 10 to 1 &lt;&lt; 12 equal NON_WINTER_NRCS_CONDUIT_BUFFER,
        /// WELL_MUNICIPAL_WINTER and WINTER_WELL, so a bit test on a single int cannot tell the two
        /// groups apart.
        /// </summary>
        public const int RESTRICTION_590_MASK_CONDUIT_SINKHOLE = 1 << 0;
        public const int RESTRICTION_590_MASK_CONDUIT_FRAC_BEDROCK = 1 << 1;
        public const int RESTRICTION_590_MASK_CONDUIT_NON_METALLIC_MINE = 1 << 2;
        public const int RESTRICTION_590_MASK_CONDUIT_OTHER_CONDUIT = 1 << 3;

        public const int RESTRICTION_590_MASK_NON_WINTER_CAFO_CONDUIT_BUFFER = 1 << 9;
        public const int RESTRICTION_590_MASK_CONDUIT_MUNICIPAL_WELL = 1 << 10;
        public const int RESTRICTION_590_MASK_CONDUIT_PUBLIC_WELL = 1 << 11;
        public const int RESTRICTION_590_MASK_CONDUIT_IRRIGATION_WELL = 1 << 12;
        /// <summary>
        /// RESTRICTION_590_MASK_CONDUIT_DRINKING_WELL at 1 &lt;&lt; 13 is the highest restriction
        /// bit here, well below MAX_MASK_KEY.
        /// </summary>
        public const int RESTRICTION_590_MASK_CONDUIT_DRINKING_WELL = 1 << 13;

		public const int RESTRICTION_CAFO_MASK_NONE = 0;
		/// <summary>
		/// CAFO restriction masks take bits 0 to 8 in order with no gaps.
		/// </summary>
		public const int RESTRICTION_CAFO_MASK_R_SOILS = 1 << 0;
		public const int RESTRICTION_CAFO_MASK_W_SOILS = 1 << 1;
		/// <summary>
		/// SETTING_RESTRICTED_RSOILS and SETTING_RESTRICTED_WSOILS alias the R and W soil bits, so
		/// they carry the same values, 1 and 2.
		/// </summary>
		public const int SETTING_RESTRICTED_RSOILS = RESTRICTION_CAFO_MASK_R_SOILS;
		public const int SETTING_RESTRICTED_WSOILS = RESTRICTION_CAFO_MASK_W_SOILS;
		public const int RESTRICTION_CAFO_MASK_WINTER_WETLANDS = 1 << 2;
		public const int RESTRICTION_CAFO_MASK_CONCENTRATED_FLOW_CHANNEL= 1 << 3;
		public const int RESTRICTION_CAFO_MASK_CONCENTRATED_FLOW_CONDUIT = 1 << 4;
		public const int RESTRICTION_CAFO_MASK_STREAM = 1 << 5;
		public const int RESTRICTION_CAFO_MASK_POND_OR_LAKE = 1 << 6;
        public const int RESTRICTION_CAFO_MASK_VEGETATED_BUFFER = 1 << 7;

        public const int RESTRICTION_CAFO_MASK_LT_20FT_TO_SILURIAN = 1 << 8;

		// Field erosion applications - Masks.
		public const int FIELD_EPHEMERAL_CHANNEL = (0x01 << 0);
		/// <summary>
		/// Erosion masks use bits 0 and 1, so a field with both an ephemeral channel and a gully
		/// has the value 3.
		/// </summary>
		public const int FIELD_GULLY = (0x01 << 1);

		// Soil test too few samples for categorical interpretations.
		public const int TOO_FEW_SAMPLES_RESPONSIVE_FIELD = (0x01 << 0);
		/// <summary>
		/// Same two-bit layout: responsive is 1, nonresponsive 2, and both together 3.
		/// </summary>
		public const int TOO_FEW_SAMPLES_NONRESPONSIVE_FIELD = (0x01 << 1);

		// Manure applications.
		public const int AU_Unknown = -1;
		/// <summary>
		/// Animal types are consecutive codes 0 to 19, AU_Unknown (-1) lies outside, and
		/// AU_MaxTypes (20) equals the count of real types, so an array of that length has one slot
		/// per type at indexes 0 to 19.
		/// </summary>
		public const int AU_BeefCalvesUnder400 = 0;
		public const int AU_MilkingAndDryCows = 1;
		public const int AU_HeifersOver800 = 2;
		public const int AU_HeifersUnder800 = 3;
		public const int AU_SteersOrCows = 4;
		public const int AU_Bulls = 5;
		public const int AU_VealCalves = 6;
		public const int AU_PigsUnder55 = 7;
		public const int AU_PigsOver55 = 8;
		public const int AU_Sows = 9;
		public const int AU_Boars = 10;
		public const int AU_LayersNonLiquidSystem = 11;
		public const int AU_BroilersAndPulletsNonLiquidSystem = 12;
		public const int AU_LayersOrBroilersLiquidSystem = 13;
		public const int AU_DucksLiquidSystem = 14;
		public const int AU_DucksNonLiquidSystem = 15;
		public const int AU_Turkeys = 16;
		public const int AU_Sheep = 17;
		public const int AU_Horses = 18;
		public const int AU_Goats = 19;
        public const int AU_MaxTypes = 20;

		// Liquid wastes.
		public const int LW_Manure = 0;
		/// <summary>
		/// Liquid waste kinds are consecutive codes 0 to 8.
		/// </summary>
		public const int LW_Wastewater = 1;
		public const int LW_Leachate = 2;
		public const int LW_StorageRunoff = 3;
		public const int LW_FeedlotRunoff = 4;
		public const int LW_NetPrecip = 5;
		public const int LW_StackingRunoff = 6;
		public const int LW_OffsiteWaste = 7;
		public const int LW_Other = 8;

		// Grazing
		public const int GRAZING_NON_WINTER_DAYCOUNT = 244;

		// Buffer state (frazil surface ice).
		public const int DL_SATURATED = 0;
		/// <summary>
		/// Buffer states are five codes, 0 to 4.
		/// </summary>
		public const int DL_NON_SATURATED = 1;
		public const int DL_FROZEN = 2;
		public const int DL_SNOW = 3;
		public const int DL_DRY_CLAY = 4;

		// Log class - all nutrient sources.
		public const int LOG_CLASS_MANURE = 0;
		/// <summary>
		/// LOG_CLASS_MAX (5) equals the number of classes 0 to 4, so it can size arrays or bound
		/// loops over them.
		/// </summary>
		public const int LOG_CLASS_FERTILIZER = 1;
		public const int LOG_CLASS_LIME = 2;
		public const int LOG_CLASS_GRAZING = 3;
		public const int LOG_CLASS_BIOSOLID = 4;
		public const int LOG_CLASS_MAX = 5;

		// Pollution limit (E)
		public const double LOG_THRESHOLD_PERCENT = 5; // Percent
		public const double LOG_THRESHOLD_ACRES = 0.5; // Acres per field.

		// Lime neutralizing index
		public const int LIME_NI_NONE = 0;
		/// <summary>
		/// The neutralizing index constants hold the index number itself, with LIME_NI_NONE at 0,
		/// and LIME_MAX_VALUES (10) counts all ten of these constants, NONE and 100 included.
		/// </summary>
		public const int LIME_NI_25 = 25;
		public const int LIME_NI_35 = 35;
		public const int LIME_NI_45 = 45;
		public const int LIME_NI_55 = 55;
		public const int LIME_NI_65 = 65;
		public const int LIME_NI_75 = 75;
		public const int LIME_NI_85 = 85;
		public const int LIME_NI_95 = 95;
		public const int LIME_NI_100 = 100;
		public const int LIME_MAX_VALUES = 10;

		// Dates
		public const string MIN_DATE = "1981-01-01";
		public const string MAX_DATE = "2099-12-31";
		/// <summary>
		/// MIN_YEAR_BAD and MAX_YEAR_BAD sit one year outside the allowed bounds on each side, and
		/// MIN_DATE and MAX_DATE are the first and last days of MIN_YEAR and MAX_YEAR in
		/// DATE_FORMAT layout.
		/// </summary>
		public const int MIN_YEAR = 1981;
		public const int MAX_YEAR = 2099;
		public const int MIN_YEAR_BAD = 1980;
		public const int MAX_YEAR_BAD = 2100;

		// Copy Applications Delegate for Tablish & Copy
		public const int COPY_NUTRIENT_APPS = 0;
		public const int COPY_FERTILIZER_APPS = 1;
		public const int COPY_LIME_APPS = 2;
		/// <summary>
		/// COPY_MAX_APPS (3) equals the number of copy modes, 0 to 2.
		/// </summary>
		public const int COPY_MAX_APPS = 3;

		// Special Needs Crops
		public const string SPECIAL_NEEDS_NOTICE = " crops require tissue analysis for determining nutrient requirements.  \r\n\r\nEnter the appropiate recs in the special needs dialog box.";

		/// <summary>
		/// SPECIAL_NEEDS_NOTICE above starts with a space, so prefixing a crop name such as "Apple"
		/// yields a readable sentence; the crop codes run 1 to 5, with 0 for unknown.
		/// </summary>
		public const int SPECIAL_NEEDS_UNKNOWN = 0;
		public const int SPECIAL_NEEDS_APPLE = 1;
		public const int SPECIAL_NEEDS_BLUEBERRY = 2;
		public const int SPECIAL_NEEDS_CHERRY = 3;
		public const int SPECIAL_NEEDS_RASPBERRY = 4;
		public const int SPECIAL_NEEDS_STRAWBERRY = 5;

		// Manure Applications
		public const double LIQUID_DENSITY_MIN = 5;
		/// <summary>
		/// The liquid density default 11 lies between its minimum 5 and maximum 13;
		/// LIQUID_DENSITY_DEFAULT_SOLID (1) is below that range.
		/// </summary>
		public const double LIQUID_DENSITY_DEFAULT = 11;
		public const double LIQUID_DENSITY_MAX = 13;
		public const double LIQUID_DENSITY_DEFAULT_SOLID = 1;

		// Unit conversions.
		public const int TON_DRY = 0;
		/// <summary>
		/// Unit codes 0 to 8 are consecutive.
		/// </summary>
		public const int HALF_TON = 1;
		public const int QUARTER_TON = 2;
		public const int POUNDS_100 = 3;
		public const int POUND = 4;
		public const int GALLONS_1000 = 5;
		public const int GALLONS_100 = 6;
		public const int GALLON = 7;
		public const int TON_LIQUID = 8;

        // If set to <new fertilizer> value is ignored on fertilizer creation.
        public const string NEW_FERT = "<new fertilizer>";

		// Import and Export Constants.
		public const int IMPORT_EXPORT_DAILY_LOG = 0;
		/// <summary>
		/// Import/export kinds are 0 to 4, and the map book kinds start again at 10 to 13, so the
		/// two groups never overlap.
		/// </summary>
		public const int IMPORT_EXPORT_FIELDS = 1;
		public const int IMPORT_EXPORT_FARMS = 2;
		public const int IMPORT_EXPORT_SOIL_TESTS = 3;
		public const int IMPORT_EXPORT_APPLICATIONS = 4;

		// Map Book
		public const int IMPORT_EXPORT_MAP_FIELDS = 10;
		public const int IMPORT_EXPORT_MAP_FIELD_SOILS = 11;
		public const int IMPORT_EXPORT_MAP_FIELD_RESTRICTIONS = 12;
		public const int IMPORT_EXPORT_MAP_FEATURES = 13;

		// Crop rotation update constants.
		public const int MAX_YEARS_IN_ROTATION = 8;
		/// <summary>
		/// MAX_YEARS_IN_ROTATION (8) is far below MAX_CROP_YEARS_ALLOWED (50).
		/// </summary>
		public const int MAX_CROP_YEARS_ALLOWED = 50;

		// Message types for nutrient recommendations.
		public const int MESSAGE_NUTRIENT_EXCESS_OK = 0;
		/// <summary>
		/// Message types are codes 0 to 2.
		/// </summary>
		public const int MESSAGE_NUTRIENT_EXCESS_CAFO_OK = 1;
		public const int MESSAGE_NUTRIENT_EXCESS_PRIOR = 2;

		/// <summary>
		/// Both tooltips break lines with CRLF and put a tab before each method name and between
		/// the name and its description, so the descriptions line up.
		/// </summary>
		public const string SPREAD_MANURE_TOOLTIP = "Manure spread methods\r\n\tInjected:\tInjected or incorporated by tillage within 1 hour of application\r\n\tIncorporated:\tIncorporated by tillage between 1 and 72 hours after application\r\n\tUnincorporated:\tSurface applied and not incorporated by tillage within 72 hours";
		public const string SPREAD_FERTILIZER_TOOLTIP = "Fertilizer spread methods\r\n\tSubsurface:\tSubsurface with planter\r\n\tIncorporated:\tIncorporated by tillage or with an anhydrous injector\r\n\tUnincorporated:\tBroadcast application";

		//**  Same input as R2_NOT_RUN but first call R2_NOT_RUN_APPLY to update erosion model.
		public const string R2_NOT_RUN_APPLY = "This field has conditions that require running the RUSLE2 erosion model to determine if one or more of the applications on this field follow the 590 standard. Click \"Calculate Erosion\" to update models.";
		//**  Same input as RUN_COMPLIANCE but first call R2_NOT_RUN_APPLY to update erosion model.
		public const string R2_NOT_RUN_APPLY_CAFO = "This field has conditions that require running the RUSLE2 erosion model to determine if one or more of the applications on this field follow the 590 standard and NR243. Click \"Calculate Erosion\" to update models.";
		//**  Same input as R2_NOT_RUN_APPLY but only call RUN_COMPLIANCE to update models.
		public const string RUN_COMPLIANCE = "Click 'Apply' to update your compliance messages.";

		//** Allocate Acres Modes
		public const int ALLOCATE_QUICK = 9;
		public const int ALLOCATE_MIN = 0;
		/// <summary>
		/// ALLOCATE_MANURE and ALLOCATE_LIME are built by adding one to the previous mode, giving 1
		/// and 2; ALLOCATE_MIN and ALLOCATE_MAX cover 0 to 1, and ALLOCATE_QUICK (9) stands apart
		/// from the chain.
		/// </summary>
		public const int ALLOCATE_FERTILIZER = 0;
		public const int ALLOCATE_MANURE = (ALLOCATE_FERTILIZER + 1);
		public const int ALLOCATE_LIME = (ALLOCATE_MANURE + 1);
		public const int ALLOCATE_MAX = 1;
		//** Allocate Acres Modes

		// Erosion model sequence length.
		public const int R2_SEQUENCE_LENGTH = 3;

		//** RULE CHECKS
		public const int NR243_CAFO_WinterManureRule = 1;
		/// <summary>
		/// Rule check ids are consecutive codes 1 to 4.
		/// </summary>
		public const int HasStripCropContourFilters = 2;
		public const int EphemeralErosionRule = 3;
		public const int WinterManurePracticeA = 4;
		//** RULE_CHECKS

		//** Contour Practices
		public const int CONTOUR_NONE = 0;
		/// <summary>
		/// Contour and filter-strip practices each use 0 for none and 1 and 2 for the two kinds.
		/// </summary>
		public const int CONTOURED = 1;
		public const int CONTOUR_STRIP_CROP = 2;
		//** Contours

		//** Filter Strip Practices
		public const int FILTERSTRIPS_NONE = 0;
		public const int FILTERSTRIPS_EDGE_OF_FIELD = 1;
		public const int FILTERSTRIPS_IN_FIELD = 2;
		//** Filter Strips

		//** Acre Choices
		public const int ACRES_NONE = 0;
		/// <summary>
		/// Acre choices jump from ACRES_NONE (0) to 9 and then run consecutively to 21.
		/// </summary>
		public const int ACRES_CURRENT = 9; // Fields Screen Data
		public const int ACRES_TOTAL = 10; // Fields Screen Data
		public const int ACRES_FSA = 11; // Fields Screen Data
		public const int ACRES_FARMED = 12;

		public const int ACRES_SPREADABLE_25 = 13;
		public const int ACRES_NO_SPREADING_25 = 14;
		public const int ACRES_SPREADABLE_SWQMA_25 = 15;

		public const int ACRES_SPREADABLE_100 = 16;
		public const int ACRES_NO_SPREADING_100 = 17;

		public const int ACRES_SPREADABLE_WINTER_NRCS = 18;
		public const int ACRES_SPREADABLE_WINTER_CAFO = 19;

		public const int ACRES_NO_SPREADING_590 = 20;
		public const int ACRES_SPREADABLE_590 = 21;
		//** Acre Choices

		//** Acre Ranges
		public const int ACRES_RANGE_MIN = 9;
		/// <summary>
		/// START to END inclusive is 21 - 10 + 1 = 12 values, which matches
		/// ACRES_RECORDS_PER_FIELD; starting from ACRES_RANGE_MIN (9) instead adds ACRES_CURRENT
		/// and gives 13.
		/// </summary>
		public const int ACRES_RANGE_START = 10;
		public const int ACRES_RANGE_END = 21;
		public const int ACRES_RECORDS_PER_FIELD = 12;
		//** Acre Ranges

		public enum SpreadableAcresColumns590 { Undefined = -1, FieldName = 0,
			/// <summary>
			/// Column indexes 0 to 5, with Undefined (-1) outside; the CAFO layout below splits
			/// spreadable and prohibited acres into 25 and 100 variants and so runs to 7.
			/// </summary>
			FieldAcres = 1, CroppingAcres = 2, ManureSpreadable = 3,
			ManureProhibited = 4, WinterSpreadable = 5 }
		public enum SpreadableAcresColumnsCAFO { Undefined = -1, FieldName = 0,
			FieldAcres = 1, CroppingAcres = 2, ManureSpreadable25 = 3,
			ManureProhibited25 = 4, ManureSpreadable100 = 5,
			ManureProhibited100 = 6, WinterSpreadable = 7 }

		// Crop rotation update modes.
		public enum UpdateRotationMode { None = 0, Insert = 1, Overwrite = 2, eUpdateRotationModePost506 = 3, INSERT = Insert, REPLACE = Overwrite }

		// Seasons
		public const int FALL = 0;										// Fall spreading season.
		/// <summary>
		/// FALL (0) through SUMMER (3) follow the order of the season dates above, and
		/// GRAZING_SEASON (4) comes after them.
		/// </summary>
		public const int WINTER = 1;									// Winter spreading season.
		public const int SPRING = 2;									// Spring spreading season.
		public const int SUMMER = 3;									// Summer spreading season.
		public const int GRAZING_SEASON = 4;							// All of the above seasons.

		// Application mode (max seasons per year constant).
		public const int FALL_APP = 0;									// Fall spreading season.
		/// <summary>
		/// The _APP codes have the same values as the season codes, FALL_APP equal to FALL and so
		/// on, so they compare equal.
		/// </summary>
		public const int WINTER_APP = 1;								// Winter spreading season.
		public const int SPRING_APP = 2;								// Spring spreading season.
		public const int SUMMER_APP = 3;								// Summer spreading season.

		// Max manure applications per unique field (season).
		public const int MAX_SEASON_APPS = 5;							// Buffer count.

		// Allocate/deallocate acres and recompute compliance.
		public const int SELECTED_ACRES_NULL = -1;									// Not set.
		/// <summary>
		/// SELECTED_ACRES_NULL (-1) marks no selection; whole-field choices use 0 to 2 and 10 to
		/// 12, and partial allocations use 20.
		/// </summary>
		public const int SELECTED_ACRES_CROPPING = 0;								// Cropping acres.
		public const int SELECTED_ACRES_NO_MANURE = 1;								// No manure acres.
		public const int SELECTED_ACRES_NO_WINTER_MANURE = 2;						// Winter manure (restrctios).

		public const int SELECTED_ACRES_SPREADABLE = 10;
		public const int SELECTED_ACRES_NO_MANURE_25 = 11;
		public const int SELECTED_ACRES_NO_MANURE_100 = 12;

		public const int SELECTED_ACRES_PARTIAL_FIELD = 20;							// Partial field allocations.

		// Manure groups
		public const int BIO_SOLID = 0;
		/// <summary>
		/// Manure groups 0 to 3 and grazing groups 10 to 17 use separate ranges, so a single int
		/// can hold either kind without clash.
		/// </summary>
		public const int BIO_LIQUID = 1;
		public const int ORGANIC_BY_PRODUCT_SOLID = 2;
		public const int ORGANIC_BY_PRODUCT_LIQUID = 3;
		
		// Grazing animal units group.
		public const int GRAZ_BEEF = 10;
		public const int GRAZ_CHICKEN = 11;
		public const int GRAZ_DAIRY = 12;
		public const int GRAZ_HORSE = 13;
		public const int GRAZ_SHEEP = 14;
		public const int GRAZ_GOAT = 15;
		public const int GRAZ_SWINE = 16;
		public const int GRAZ_TURKEY = 17;

		// Manure incorporation method.

		public const int APPINCORP_NONE = 0;							// None.
		/// <summary>
		/// These codes are not bit combinations: APPINCORP_FALL | APPINCORP_SPRING is 1 | 3 = 3,
		/// not APPINCORP_FALL_SPRING (7), so each value must be compared as a whole. APPINCORP_MAX
		/// (10) equals the largest code.
		/// </summary>
		public const int APPINCORP_FALL = 1;							// Fall timeframe only.
		public const int APPINCORP_SPRING = 3;							// Spring timeframe only.

		public const int APPINCORP_NEXT_FALL = 5;						// Next fall timeframe only.
		public const int APPINCORP_FALL_SPRING = 7;						// Fall and spring.
		public const int APPINCORP_SPRING_NEXT_FALL = 8;				// Spring and next fall.
		public const int APPINCORP_FALL_NEXT_FALL = 9;					// Fall next fall.
		public const int APPINCORP_FALL_SPRING_NEXT_FALL = 10;			// Fall spring next fall

		public const int APPINCORP_MAX = 10;							// Maximum mask value.

		// Fertilizer incorporation method.
        public const int UNINCORPORATED = 0;
        public const int INCORPORATED = 1;
        public const int INJECTED = 2;
		/// <summary>
		/// INJECTED and SUBSURFACE share the value 2, so a comparison cannot distinguish them;
		/// GRAZING is 3.
		/// </summary>
		public const int SUBSURFACE = 2;								// Fertilizer	
		public const int GRAZING = 3;									// Fertilizer
		public const string FERT_ANHYDROS = "Anhydrous";

		// Source DB source section line item classes.
		public const int SOURCE_CLASS_MANURE_BIOSOLID = 0;
		/// <summary>
		/// Source classes differ from the LOG_CLASS numbering: grazing is 2 here but
		/// LOG_CLASS_GRAZING is 3, and lime is 3 here but LOG_CLASS_LIME is 2, so a value from one
		/// set cannot be used directly as the other. Pit and spreader take 10 and 11.
		/// </summary>
		public const int SOURCE_CLASS_FERTILIZER = 1;
		public const int SOURCE_CLASS_GRAZING = 2;
		public const int SOURCE_CLASS_LIME = 3;
		public const int SOURCE_CLASS_BIOSOLID = 4;
		public const int SOURCE_CLASS_PIT = 10;
		public const int SOURCE_CLASS_SPREADER = 11;

		// Biosolid volume types.
		public const int BIOSOLID_DRY_TONS = 0;
		/// <summary>
		/// Biosolid volume types are consecutive codes 0 to 3.
		/// </summary>
		public const int BIOSOLID_CUBIC_YARDS = 1;
		public const int BIOSOLID_LBS_GALLONS = 2;
		public const int BIOSOLID_LBS_1000_GALLONS = 3;

		// Biosolid abstract states.
		public const double BIOSOLID_DENSITY_SOLID_MIN = 1000;
		/// <summary>
		/// Each density default lies within its bounds: 1000 ≤ 1684 ≤ 10000 for solids and 7 ≤ 8.3
		/// ≤ 20 for liquids.
		/// </summary>
		public const double BIOSOLID_DENSITY_SOLID = 1684;
		public const double BIOSOLID_DENSITY_SOLID_MAX = 10000;

		public const double BIOSOLID_DENSITY_LIQUID_MIN = 7;
		public const double BIOSOLID_DENSITY_LIQUID = 8.3;
		public const double BIOSOLID_DENSITY_LIQUID_MAX = 20;

		// Bioliquid units "Gallons" or "Other".
		public const int BIOLIQUID_GALLONS = 2;
		/// <summary>
		/// BIOLIQUID_GALLONS (2) and BIOLIQUID_OTHER (3) start at 2, not 0.
		/// </summary>
		public const int BIOLIQUID_OTHER = 3;

		// Nutrient volume types.
		public const int NUTRIENT_TON_PER_ACRE = 0;
		/// <summary>
		/// Nutrient volume types are codes 0 to 3.
		/// </summary>
		public const int NUTRIENT_GAL_PER_ACRE = 1;
		public const int NUTRIENT_DRYTON_PER_ACRE = 2;
		public const int NUTRIENT_CUYD_PER_ACRE = 3;

		// Pre and post plant fertilizer.		
		public const int PRE_PLANT = 0;
		/// <summary>
		/// Plant timing codes run in order: before (0), at (1), after (2), then NA_PLANT (3).
		/// </summary>
		public const int AT_PLANT = 1;
		public const int POST_PLANT = 2;
		public const int NA_PLANT = 3;

		// Equivalent of not sol both stored. This value is never stored.
		public const int SOL_BOTH = 0;
		public const int SOL_WINTER = 1;

		// Pramctice Masks
		public const int PRACTICE_MASK_NOTE_GREATER_THAN_6_PERCENT = -2;
		/// <summary>
		/// The two note values are negative: -1 has every bit set and -2 every bit but bit 0, so an
		/// AND between one of them and a practice bit is usually nonzero; they must be compared
		/// with ==, not bit-tested. The letter practices use bits 0 to 6 and PRACTICE_MASK_TOO_FEW
		/// bit 10.
		/// </summary>
		public const int PRACTICE_MASK_NOTE_CONCENTRATED_FLOW = -1;
		public const int PRACTICE_MASK_NONE = 0;
		public const int PRACTICE_MASK_A = (0x01 << 0);
		public const int PRACTICE_MASK_B = (0x01 << 1);
		public const int PRACTICE_MASK_C = (0x01 << 2);
		public const int PRACTICE_MASK_D = (0x01 << 3);
		public const int PRACTICE_MASK_E = (0x01 << 4);
		public const int PRACTICE_MASK_F = (0x01 << 5);
		public const int PRACTICE_MASK_G = (0x01 << 6);
		public const int PRACTICE_MASK_TOO_FEW = (0x01 << 10);

        // Spreding practice on a silurian less than 20 ft post tillage rule.
        public const int SPREADING_PRACTICE_SILURIAN_PRE_TILLAGE_IS_CHECKED = (0x1 << 0);
        /// <summary>
        /// Silurian pre-tillage flags use bits 0 to 8 and then bit 10, so all ten can be OR-ed into
        /// one int.
        /// </summary>
        public const int SPREADING_PRACTICE_SILURIAN_PRE_TILLAGE_IS_UNINCORP_CROP = (0x1 << 1);
        public const int SPREADING_PRACTICE_SILURIAN_PRE_TILLAGE_IS_SPRING = (0x1 << 2);
        public const int SPREADING_PRACTICE_SILURIAN_PRE_TILLAGE_IS_FALL_CULT = (0x1 << 3);
        public const int SPREADING_PRACTICE_SILURIAN_PRE_TILLAGE_IS_NOTILL = (0x1 << 4);
        public const int SPREADING_PRACTICE_SILURIAN_PRE_TILLAGE_IS_WINTER_CROP = (0x1 << 5);
        public const int SPREADING_PRACTICE_SILURIAN_PRE_TILLAGE_IS_GROWING_CROP = (0x1 << 6);
        public const int SPREADING_PRACTICE_SILURIAN_PRE_TILLAGE_IS_PERENNIAL_CROP = (0x1 << 7);
        public const int SPREADING_PRACTICE_SILURIAN_PRE_TILLAGE_IS_SPRING_PLANTED_CROP = (0x1 << 8);
        public const int SPREADING_PRACTICE_SILURIAN_PRE_TILLAGE_IS_RESTRICTION = (0x1 << 10);

		// Compliance Masks - FED Errors
		public const int COMPLIANCE_MASK_LESS_4_PERCENT_ON_P_OR_R = (0x04);
		/// <summary>
		/// Federal error masks take 0x04 to 0x100 and 0x400 to 0x1000, leaving 0x01, 0x02 and 0x200
		/// unassigned in this group.
		/// </summary>
		public const int COMPLIANCE_MASK_FALL_MANURE_ON_P_OR_R = (0x08);
		public const int COMPLIANCE_MASK_SWQMA_UNINCORPORATED_MANURE = (0x10);
		public const int COMPLIANCE_MASK_SOIL_LOSS_EXCEEDS_T = (0x20);
		public const int COMPLIANCE_MASK_WELL_MUNICIPAL = (0x40);
		public const int COMPLIANCE_MASK_NON_WINTER_CAFO_CONDUIT = (0x80);
		public const int COMPLIANCE_MASK_TOO_FEW_WINTER_PRACTICES = (0x100);
        public const int COMPLIANCE_MASK_CAFO_LT_20FT_TO_SILURIAN_UNINCORPORATED = (0x400);
        public const int COMPLIANCE_MASK_CAFO_LT_20FT_TO_SILURIAN_SELECT_PRETILLAGE = (0x800);
        public const int COMPLIANCE_MASK_CAFO_LT_20FT_TO_SILURIAN_NOT_CONSISTENT = (0x1000);

		// Compliance Masks - State Errors
		public const int COMPLIANCE_MASK_GULLY_EROSION = (0x02000000);
		/// <summary>
		/// State error masks sit far higher, at 0x02000000 and 0x08000000, and COMPLIANCE_MASK_MAX
		/// (0x40000000) equals 1 &lt;&lt; 30, the same value as MAX_MASK_KEY.
		/// </summary>
		public const int COMPLIANCE_MASK_CAFO_W_OR_R_RESTRICTION = (0x08000000);

		public const int COMPLIANCE_MASK_MAX = (0x40000000);

		// Compliance Message Constants - Old Versions
		public const int COMPLIANCE_MESSAGE_NITRIFICATION = 11;
		/// <summary>
		/// Message ids in every block are odd numbers, grouped in bands: 11-19, 55-65, 101-111,
		/// 151-155, 201-241 and 301-305; all lie below COMPLIANCE_MESSAGE_MAX (400).
		/// </summary>
		public const int COMPLIANCE_MESSAGE_WINTER_CONDUIT = 13;
		public const int COMPLIANCE_MESSAGE_590_DRINKING = 15;
		public const int COMPLIANCE_MESSAGE_EXCESS_N_STARTER_FERTILIZER = 19;

		// Compliance Message Constants - Old Versions
		public const int COMPLIANCE_MESSAGE_SOIL_TEST_P_100_200 = 55;
		public const int COMPLIANCE_MESSAGE_SOIL_TEST_P_GT_100 = 57;
		public const int COMPLIANCE_MESSAGE_SOIL_TEST_P_GT_100_POTATO = 59;
		public const int COMPLIANCE_MESSAGE_SOIL_TEST_P_GT_50 = 61;
		public const int COMPLIANCE_MESSAGE_SOIL_TEST_P_GT_50_POTATO = 63;
		public const int COMPLIANCE_MESSAGE_SOIL_TEST_P_LE_50 =  65;

		public const int COMPLIANCE_MESSAGE_ROTATIONAL_SOIL_LOSS = 101;
		public const int COMPLIANCE_MESSAGE_ROTATIONAL_INVALID_SOIL_LOSS = 103;
		public const int COMPLIANCE_MESSAGE_ROTATIONAL_AVG_PI_GT_6 = 105;
		public const int COMPLIANCE_MESSAGE_ROTATIONAL_INVALID_AVG_PI = 107;
		public const int COMPLIANCE_MESSAGE_ROTATIONAL_303D_WATERS_PBAL = 109;
		public const int COMPLIANCE_MESSAGE_ROTATIONAL_303D_WATERS_SOILTEST_P = 111;

		public const int COMPLIANCE_MESSAGE_CONDUIT_BASIC = 151;
		public const int COMPLIANCE_MESSAGE_CONDUIT_UPSLOPE = 153;
		public const int COMPLIANCE_MESSAGE_SWQMA_MAX_RATE_12000 = 155;

		// Compliance Message Constants - CAFO v2018
		public const int COMPLIANCE_MESSAGE_CAFO_BEDROCK = 201;
		public const int COMPLIANCE_MESSAGE_CAFO_GROUNDWATER = 203;
		public const int COMPLIANCE_MESSAGE_CAFO_DRINKING = 205;
		public const int COMPLIANCE_MESSAGE_CAFO_NO_SWQMA_STRATEGY = 207;
		public const int COMPLIANCE_MESSAGE_CAFO_SWQMA_MAX_RATE = 209;

		public const int COMPLIANCE_MESSAGE_CAFO_SOIL_TEST_P_GT_200 = 221;
		public const int COMPLIANCE_MESSAGE_CAFO_SOIL_TEST_P_GT_200_PBAL = 223;
		
		public const int COMPLIANCE_MESSAGE_CAFO_SOIL_TEST_P_100_200 = 231;
		public const int COMPLIANCE_MESSAGE_CAFO_SOIL_TEST_P_100_200_AVG_PI = 233;
		public const int COMPLIANCE_MESSAGE_CAFO_SOIL_TEST_P_100_200_PBAL = 235;
		public const int COMPLIANCE_MESSAGE_CAFO_SOIL_TEST_P_100_200_PBAL_EXCESS = 237;
		public const int COMPLIANCE_MESSAGE_CAFO_SOIL_TEST_P_100_200_OUT_OF_ROTATION = 239;
		public const int COMPLIANCE_MESSAGE_CAFO_SOIL_TEST_P_100_200_PI_PBAL = 241;

		// Compliance Message Constants - CAFO v2009
		public const int COMPLIANCE_MESSAGE_WINTER_LOCAL_RESTRICTIONS = 301;
		public const int COMPLIANCE_MESSAGE_WINTER_RATE_GT_7000 = 303;
		public const int COMPLIANCE_MESSAGE_WINTER_SLOPE_GT_12 = 305;

		public const int COMPLIANCE_MESSAGE_MAX = 400;

        // Rule check masks
        public const int WCSNoManureAppliedRateGT60 = 0;            // SW Wisconsin KARST standard.
        /// <summary>
        /// These values are indexes 0 to 7 plus 20, not single-bit values, so for example 3 | 4
        /// gives 7, which is WCSNoSolidManureDMLT20.
        /// </summary>
        public const int WCSNoSolidManureAppliedSlopeGT9 = 1;       // SW Wisconsin KARST standard.
        public const int WCSNoManureAppliedTillage = 2;             // SW Wisconsin KARST standard.
        public const int WCSNoManureAppliedSlopeGT2 = 3;            // SW Wisconsin KARST standard.
        public const int WCSNoManureAppliedSlopeGT6 = 4;            // SW Wisconsin KARST standard.
        public const int WCSNoManureAppliedSlopeGT2NoContour = 5;   // SW Wisconsin KARST standard.
        public const int WCSNoManureAppliedSlopeGT6NoContour = 6;   // SW Wisconsin KARST standard.
        public const int WCSNoSolidManureDMLT20 = 7;                // SW Wisconsin KARST standard.

        public const int WCSNoLiquidManureApplied = 20;             // SW Wisconsin KARST standard.

		// Guidance Error Types - pre & post plant N.
		public const int CAFO_SETBACK_TO_NAV_WATER = 1;
		/// <summary>
		/// Setback types are codes 1 to 6; 0 is not assigned.
		/// </summary>
		public const int CAFO_SETBACK_LAKE_OR_POND = 2;
		public const int CAFO_SETBACK_NOT_TO_NAV_WATER = 3;
		public const int CAFO_SETBACK_VEGETATED_BUFFER = 4;
		public const int CAFO_SETBACK_WETLANDS = 5;
		public const int CAFO_SETBACK_DIRECT_CONDUITS = 6;

		// Guidance Masks
		public const int GUIDANCE_MASK_CAFO_FEB_MAR_SOLID_MANURE_PROHIBITION = 0x01;
		/// <summary>
		/// The two written guidance masks take bits 0 and 1, while the internal masks below start
		/// at 0x400, so the two sets share no bits.
		/// </summary>
		public const int GUIDANCE_MASK_CAFO_DRINKING_WELL_OR_CONDUIT = 0x02;

        // Masks added internally on the guidance list - not written to sna file.
        public const int GUIDANCE_MASK_SWQMA_UNINCORPORATED_MANURE = (0x00000400);
        /// <summary>
        /// Internal guidance masks are each one bit, from 0x400 up to 0x200000 with 0x40000
        /// skipped, plus 0x40000000 for the bedrock mask.
        /// </summary>
        public const int GUIDANCE_MASK_ACRES_REMOVED_FROM_SPREADABLE_ACRES_WINTER = (0x00000800);
        public const int GUIDANCE_MASK_EPHEMERAL_CHANNEL = (0x00001000);
        public const int GUIDANCE_MASK_ACRES_REMOVED_FROM_SPREADABLE_ACRES = (0x00002000);
        public const int GUIDANCE_MASK_WELL_MUNICIPAL = (0x00004000);
        public const int GUIDANCE_MASK_WELL_IRRIGATION = (0x00008000);
        public const int GUIDANCE_MASK_WELL_DRINKING = (0x00010000);
        public const int GUIDANCE_MASK_WELL_PUBLIC = (0x00020000);
        public const int GUIDANCE_MASK_NON_WINTER_CONDUIT_TO_GROUNDWATER = (0x00080000);
        public const int GUIDANCE_MASK_FEB_MAR_MANURE_PROHIBITION = (0x00100000);

        // If applied in February and this mask is set this is the one to accountcredit for and report
        // rather then ...LESS_THAN_5FT_OVER_BEDROCK.
        public const int GUIDANCE_MASK_SWQMA_UNINCORPORATED_LONGTERM_NO_TILL = (0x00200000);
        /// <summary>
        /// 0x40000000 is 1 &lt;&lt; 30, the same value as MAX_MASK_KEY and COMPLIANCE_MASK_MAX.
        /// </summary>
        public const int GUIDANCE_MASK_LESS_THAN_5FT_OVER_BEDROCK = (0x40000000);

        /// <summary>
        /// C# has no octal literals, so 07 is plain decimal 7; the guidance message ids are odd
        /// numbers like the compliance ones.
        /// </summary>
        public const int GUIDANCE_MESSAGE_WELL_COMPENSATION = 07;
        public const int GUIDANCE_MESSAGE_SHALLOW_SILURIAN_DOLOMITE = 9;
        public const int GUIDANCE_MESSAGE_WELL_COMPENSATION_AND_SILURIAN_DOLOMITE = 11;
        public const int GUIDANCE_MESSAGE_WELL_IRRIGATION_CAFO = 13;
        public const int GUIDANCE_MESSAGE_DELAY_FALL_MANURE = 17;

		/// <summary>
		/// The prefix ends with a space, so message text can follow it directly.
		/// </summary>
		public const string GUIDANCE_PREFIX = "Guidance: ";

		// Warning Masks
		public const int WARNING_MASK_SWQMA_NON_WINTER_GRAZING = 0x01;
		/// <summary>
		/// Warning masks take bits 0 to 6, from 0x01 to 0x40.
		/// </summary>
		public const int WARNING_MASK_SWQMA_WINTER_GRAZING = 0x02;
		public const int WARNING_MASK_ROTATION_PINDEX_GT_6 = 0x04;
		public const int WARNING_MASK_ANNUAL_PINDEX_GT_12 = 0x08;
		public const int WARNING_MASK_DRY_LOT_GRAZING_EXCEPTION = 0x10;
		public const int WARNING_MASK_CAFO_SOIL_TEST_P_100_200_ROT = 0x20;
        public const int WARNING_MASK_CAFO_LT_20FT_TO_SILURIAN = 0x40;

		/// <summary>
		/// WARNING_MASK_MAX_KEY is 1 &lt;&lt; 7 = 128, the next bit above the highest one in use.
		/// </summary>
		public const int WARNING_MASK_MAX_KEY = (1 << 7);

		// P2O5 fertilizer strategies.
		public const int P_STRATEGY_BOTH = 0;
		/// <summary>
		/// P strategies are codes 0 to 2, with 0 meaning both.
		/// </summary>
		public const int P_STRATEGY_SOIL_TEST_P = 1;
		public const int P_STRATEGY_PINDEX = 2;

		// Over or under nitrogen allocations.
		public const int N_EXCESS_OK = 0;
		/// <summary>
		/// N excess levels rise in severity from OK (0) to ERROR (2).
		/// </summary>
		public const int N_EXCESS_WARNING = 1;
		public const int N_EXCESS_ERROR = 2;

		// Display colors.
		public static Color COLOR_REQUIRED = Color.LightGoldenrodYellow;
		/// <summary>
		/// Color cannot be const, and these fields are not readonly either, so any code can
		/// reassign one and every later reader sees the new color. COLOR_COMPLIANCE_OK and
		/// COLOR_COMPLIANCE_INFO start as the same color, White.
		/// </summary>
		public static Color ACTIVE_CAPTION = SystemColors.GradientActiveCaption;
		public static Color CONTROL_CAPTION = SystemColors.Control;
		public static Color ACTIVE_WINDOW = Color.White;
		public static Color INACTIVE_WINDOW = SystemColors.Info;
		public static Color DEFAULT_WINDOW = Color.DarkGray;
		public static Color CONTROL_DARK = SystemColors.ControlDark;
		public static Color COLOR_COMPLIANCE_OK = Color.White;
		public static Color COLOR_COMPLIANCE_INFO = Color.White;
		public static Color COLOR_COMPLIANCE_WARNING = Color.Orange;
		public static Color COLOR_COMPLIANCE_ERROR = Color.Red;
		/// <summary>
		/// COLORBLIND_COMPLIANCE_ERROR gives Brown as an alternative to the Red of
		/// COLOR_COMPLIANCE_ERROR.
		/// </summary>
		public static Color COLORBLIND_COMPLIANCE_ERROR = Color.Brown;

		/// <summary>
		/// MAP_DIFFERENCE_MAX is a mutable static int, not const, so its starting value of 20 can
		/// change at run time.
		/// </summary>
		public static int MAP_DIFFERENCE_MAX = 20;

		// Nutrient balance constants.
		public const double NUTBAL_N_CUSHION = 9;
		public const double NUTBAL_N_STARTER = 20;
		public const double NUTBAL_P2O5_STARTER = 23;
		public const double NUTBAL_P2O5_POTATO_STARTER = 30;

		// Legume stand density and selection.
		public const int LEGUME_DENSITY_GOOD = 0;
		/// <summary>
		/// Density runs from 0 good to 2 poor, so a larger number means a poorer stand; the other
		/// legume selectors are small two- or three-value codes starting at 0.
		/// </summary>
		public const int LEGUME_DENSITY_FAIR = 1;
		public const int LEGUME_DENSITY_POOR = 2;
		public const int LEGUME_REGROWTH_GT_8_OR_6 = 0;
		public const int LEGUME_REGROWTH_LE_8_OR_6 = 1;
		public const int HAY_ONLY = 0;
		public const int NONHAY_ONLY = 1;
		public const int ALL_LEGUMES = 2;
		public const int SEEDING = 0;
		public const int ESTABLISHED = 1;
		public const int BOTH_SEEDINGAnd_ESTABLISHED = 2;

		// Modified Rotational N First year
		public const int MRTN_FIRST_YEAR = 2007;
		public const int MRTN_REVISION_YEAR = 2011;
		public const int MRTN_FIRST_YEAR_WHEAT = 2013;

		// Modified Rotational N Range
		public const int MRTN_RANGE_HIGH = 2;
		/// <summary>
		/// MRTN range codes run LOW 0, MRTN 1, HIGH 2, though they are declared high first.
		/// </summary>
		public const int MRTN_RANGE_MRTN = 1;
		public const int MRTN_RANGE_LOW = 0;

		/// <summary>
		/// Ratios are fractions, not percents: 0.05 is five percent, and the list runs 0.05, 0.10,
		/// 0.15 and 0.20, with 0.075 and 0.125 between them.
		/// </summary>
		public const double MRTN_RATIO_05 = 0.05;
		public const double MRTN_RATIO_10 = 0.10;
		public const double MRTN_RATIO_15 = 0.15;
		public const double MRTN_RATIO_20 = 0.20;
		public const double MRTN_RATIO_075 = 0.075;
		public const double MRTN_RATIO_125 = 0.125;

		// Lime and fertilier application selection modes.
		public const int ModelErosionMask = 0x01;				// 1
		/// <summary>
		/// Each model mask is one bit: 1, 2, 4, 8, 16 and 128.
		/// </summary>
		public const int ModelPIMask = 0x02;					// 2
		public const int ModelNutBalMask = 0x04;				// 4
		public const int ModelLimeRecMask = 0x08;				// 8
		public const int ModelComplianceMask = 0x10;			// 16
		public const int ModelErosionSeqMask = 0x80;			// 128
		/// <summary>
		/// ModelAllMask (0x1F = 1 + 2 + 4 + 8 + 16 = 31) covers the first five model bits but not
		/// ModelErosionSeqMask (0x80).
		/// </summary>
		public const int ModelAllMask = 0x1F; // ModelAllMask == 31

		/// <summary>
		/// ModelNonErosionMask is 4 | 8 | 16 = 28 and ModelJustErosionMask below is 1 | 2 = 3; they
		/// share no bits and together give 28 | 3 = 31, which equals ModelAllMask.
		/// </summary>
		public const int ModelNonErosionMask = (ModelNutBalMask|ModelLimeRecMask|ModelComplianceMask);
		public const int ModelJustErosionMask = (ModelErosionMask|ModelPIMask);
	}
}
