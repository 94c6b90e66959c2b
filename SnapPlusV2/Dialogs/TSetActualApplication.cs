/*
 * Defines the choices for marking planned applications as actual. The inputs carry the crop year
 * and the subfarm and group names to offer. The results return which set of fields and names, the
 * seasons and source kinds as flag combinations, and whether to copy to the daily log.
 */
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using System.Collections.Generic;

namespace SnapPlusV2.Dialogs
{
    /// <summary>Which fields: all, or those of the chosen subfarms or groups.</summary>
    public enum SetCollection { None = 0, AllFields = 1, Subfarm = 2, Group = 3 }

    /// <summary>The seasons of the planned applications to mark actual (flags).</summary>
    [System.Flags]
    public enum SetSeasons { None = 0, Fall = 1, Winter = 2, Spring = 4, Summer = 8, Grazing = 16 }

    /// <summary>The kinds of planned applications to mark actual (flags).</summary>
    [System.Flags]
    public enum SetSource { None = 0, Manure = 1, Fertilizer = 2, Lime = 4 }

    public class TSetActualApplicationInputs
    {
        public int CropYear { get; set; }
        public List<string> SubfarmNames { get; set; }
		public List<string> GroupNames { get; set; }

		public TSetActualApplicationInputs()
		{
			SubfarmNames = new List<string>();
			GroupNames = new List<string>();
		}
	}

    public class TSetActualApplicationResults
    {
        public SetCollection CollectionType { get; set; }
        public List<string> CollectionNames { get; set; }
        public bool CopyToDailyLog { get; set; }
        public int CropYear { get; set; }
        /// <summary>
        /// Seasons and SourceType can hold several flags at once, so Fall | Spring gives 5, and
        /// both start at None, which is 0.
        /// </summary>
        public SetSeasons Seasons { get; set; }
        public SetSource SourceType { get; set; }
        public List<string> SourceNames { get; set; }

        public TSetActualApplicationResults()
        {
            CollectionNames = new List<string>();
            CollectionType = SetCollection.None;
            CopyToDailyLog = true;
            // The crop year is taken from DateTimeUtil.getCropYear when the result is built, and
            // CopyToDailyLog starts on.
            CropYear = DateTimeUtil.getCropYear();
            Seasons = SetSeasons.None;
            SourceNames = new List<string>();
            SourceType = SetSource.None;
        }
    }
}
