/*
 * Answers soil questions for a state and county by calling Data: the available soil symbols, the
 * soil names under a symbol, whether a symbol exists, the R2 soil string for a symbol and name,
 * and the county's zone. Both list methods sort the returned list in place before handing it back.
 */
using System;
using System.Collections.Generic;
using SnapPlus;
using static SnapPlus.GetLookup;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Abstract;

namespace SnapPlus.Models
{
    class R2SoilsMap : AbstractSnapPlusModel
    {
        public List<string> fillSoilSymbolList(string theState, string theCounty)
        {
            List<string> soilSymbolList = Data.fillR2SoilSymbolList(theState, theCounty);

            soilSymbolList.Sort();



            return (soilSymbolList);
        }

        public List<string> getSoilNameList(string theState, string theCounty, string soilSymbol)
        {
            List<string> soilNameList = Data.fillR2SoilNameList(theState, theCounty, soilSymbol);

            soilNameList.Sort();
            return (soilNameList);
        }

        public bool soilSymbolExists(string theState, string theCounty, string soilSymbol)
        {
            bool exists = Data.R2SoilSymbolExists(theState, theCounty, soilSymbol);
            return (exists);
        }

        public string getR2SoilString(string theState, string theCounty, string soilSymbol, string soilName)
        {
            return (Data.getR2SoilString(theState, theCounty, soilSymbol, soilName));
        }

        public string getZone(string theState, string theCounty)
        {
            // The zone value from Data is returned as text through ToString.
            return Data.getR2Zone(theState, theCounty).ToString();
        }

    }
}
