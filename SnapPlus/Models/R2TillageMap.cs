/*
 * Converts between tillage names and their abbreviation or code by passing each call straight to
 * Data's crop lookups.
 */
using SnapPlus;
using static SnapPlus.GetLookup;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Abstract;

namespace SnapPlus.Models
{
    class R2TillageMap : AbstractSnapPlusModel
    {
        public string getTillagAbbrFromName(string theName)
        {
            return (Data.getCropData_TillageAbbr(theName));
        }

        public string getTillageNameFromCode(string theCode)
        {
            return (Data.getCropData_TillageName(theCode));
        }
    }
}
