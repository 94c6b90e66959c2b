namespace SnapPlus.Utility
{
    /// <summary>
    /// Daily log and season codes in enum form; the numbers are those of the matching Lists
    /// tables and Const values (named beside each).
    /// </summary>
    public static class Enums
    {
        /// <summary>Daily log class codes (Lists.DailyLogClasses): manure, fertilizer, lime, grazing, biosolid.</summary>
        public enum DailyLogSourceClass { Solid = 0, Liquid = 1, Limeing = 2, Grazing = 3, Biosolid = 4 }

        /// <summary>Season codes (Lists.Seasons).</summary>
        public enum Seasons { Fall = 0, Winter = 1, Spring = 2, Summer = 3, Grazing = 4 }

        /// <summary>Daily log season codes (Lists.Seasons).</summary>
        public enum DailyLogSeasons { Fall = 0, Winter = 1, Spring = 2, Summer = 3 }

        /// <summary>Daily log soil conditions (Const.DL_*).</summary>
        public enum DailyLogSoilConditions { Saturated = 0, NonSaturated = 1, Frozen = 2, Snow = 3, DryClay = 4 }

        /// <summary>Daily log spread methods (Lists.DailyLogSpreadMethod): surface, incorporated, injected.</summary>
        public enum DailyLogIncorporations { None = 0, Incorporated = 1, Injected = 2 }
    }
}

namespace SnapPlus.Management
{
    public static class Enums
    {
        /// <summary>Legume regrowth (Const.LEGUME_REGROWTH_GT_8_OR_6 / LE_8_OR_6).</summary>
        public enum LeguminousGreenCredit { GreaterThan6 = 0, LessOrEqualTo6 = 1 }
    }
}
