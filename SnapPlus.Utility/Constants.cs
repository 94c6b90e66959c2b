namespace SnapPlus.Utility
{
    /// <summary>
    /// Named codes in enum form. The numbers are those of the matching Const values and Lists
    /// tables (named beside each), so either name reads the same stored value.
    /// </summary>
    public static partial class Constants
    {
        /// <summary>Incorporation codes (Const.UNINCORPORATED/INCORPORATED/INJECTED/GRAZING).</summary>
        public enum Incorporation { NotIncorp = 0, IncorpLT72 = 1, TotalIncorp = 2, Grazed = 3 }

        /// <summary>Season codes (Const.FALL..SUMMER, Lists.SeasonStr).</summary>
        public enum Season { fall = 0, winter = 1, spring = 2, summer = 3, grazing = 4 }

        /// <summary>
        /// Crop year spreading practice mask keys (Const.SPREADING_PRACTICE_SILURIAN_PRE_TILLAGE_*,
        /// in the same order).
        /// </summary>
        public enum eSpreadingPracticesMask
        {
            Liquid_manure_Applied_Pre_Tillage = 0x1 << 0,
            Unincorporated_and_NOT_Immediately_Disked_in_Months_3_4_5 = 0x1 << 1,
            Manure_Apps_pre_tillage_Mar = 0x1 << 2,
            Manure_Apps_pre_tillage_Corn_production = 0x1 << 3,
            Follow_Tillage_Regulations = 0x1 << 4,
            Manure_Apps_pre_tillage_dairy = 0x1 << 5,
            Manure_Apps_pre_tillage_do_not_count_pre_May_15 = 0x1 << 6,
            Manure_Apps_pre_tillage_Jul = 0x1 << 7
        }

        /// <summary>Columns of the grazing animals grid.</summary>
        public enum TGrazingGrid { animaltype = 0, numberofanimals = 1, dailyproduction = 2, totaldailyproduction = 3, au = 4 }

        public static class Misc
        {
            /// <summary>
            /// The "Namespace.Class:Function" source name a log entry is written under.
            /// </summary>
            public static string NameSpaceClassFun(string nameSpace, string className, string function)
            {
                return nameSpace + "." + className + ":" + function;
            }
        }

        /// <summary>Model mask keys (Const.Model*Mask).</summary>
        public enum ModelMask { Erosion = Const.ModelErosionMask, PI = Const.ModelPIMask, NutBal = Const.ModelNutBalMask, LimeRec = Const.ModelLimeRecMask, Compliance = Const.ModelComplianceMask, ErosionSeq = Const.ModelErosionSeqMask, All = Const.ModelAllMask }
    }
}
