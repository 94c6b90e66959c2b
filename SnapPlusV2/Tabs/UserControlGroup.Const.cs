using System;

namespace SnapPlusV2.Tabs
{
    public partial class UserControlGroup
    {
        /// <summary>
        /// The codes and texts of the group search (criteria of Lists.GroupLabels, comparisons of
        /// Lists.Comparisons, lime status of the lime model results), with the shared constants the
        /// screen uses from SnapPlus.Utility.Const.
        /// </summary>
        private static class Const
        {
            public static readonly Guid GROUP_DEFAULT_GUID = SnapPlus.Utility.Const.GROUP_DEFAULT_GUID;
            public static readonly Guid SUBFARMID_ALL_FIELDS = SnapPlus.Utility.Const.SUBFARMID_ALL_FIELDS;
            public const string SUBFARM_ALL_FIELD_NAME = SnapPlus.Utility.Const.SUBFARMS_SHOW_ALL_FIELDS;
            /// <summary>The name of the default group (all fields), as UpdateData.getDefaultGroupName finds it.</summary>
            public const string GROUP_DEFAULT_NAME = SnapPlus.Utility.Const.SUBFARMS_SHOW_ALL_FIELDS;

            // Criteria: the codes of Lists.GroupLabels.
            public const int DEFINE_SOIL_K = 1;
            public const int DEFINE_SOIL_P = 2;
            public const int DEFINE_PH_BUFFER = 3;
            public const int DEFINE_SOIL_SYMBOLS = 11;
            public const int DEFINE_SOIL_CATEGORY = 12;
            public const int DEFINE_FIELD_TILE = 13;
            public const int DEFINE_FIELD_SLOPE = 14;
            public const int DEFINE_FIELD_CROP = 21;
            public const int DEFINE_FIELD_IRRIGATED = 22;
            public const int DEFINE_FIELD_LIME_STATUS = 31;
            public const int PLAN_PI = 32;
            public const int PLAN_SOIL_LOSS = 33;
            public const int CROP_PREV_CROP_N_PLAN = 34;
            public const int CROP_PREV_CROP_P_PLAN = 35;
            public const int CROP_PREV_CROP_K_PLAN = 36;
            public const int DEFINE_AG_ACUTE_PI = 41;
            public const int DEFINE_AG_PI = 42;
            public const int DEFINE_AG_SL_N = 43;
            public const int DEFINE_NUT_IMPORT_FERTILIZER = 51;
            public const int DEFINE_NUT_IMPORT_MANURE = 52;
            public const int DEFINE_NUT_IMPORT_GRAZING = 53;
            public const int DEFINE_FIELD_PRIME = 60;
            public const int DEFINE_GROUP_SUBFARM = 91;

            /// <summary>The "==" code of Lists.Comparisons.</summary>
            public const int SELECT_GROUP_EQUAL = 3;
            /// <summary>The first crop year searched year by year; earlier years end the search after the first.</summary>
            public const int PI_YEAR = SnapPlus.Utility.Const.MIN_YEAR;

            // Lime status of the lime model results (ModelResultsLR.Status).
            public const string STR_MET = "MET";
            public const string STR_NOT_MET = "NOT MET";
            public const string STR_ZERO = "NA";
            public const string STR_TRUE = "True";

            public const string MSG_GROUP_MISSING = "Missing group";
            public const string MSG_GROUP_NOSELECT = "No group selected";
            public const string MSG_GROUP_SELECTED_FIELDS = "Fields of group";
        }
    }
}
