/*
 * Row of the manure application soil listing, filled by GetSoilTestListingData. Each row carries
 * either the hasWSoilsRes/isWSoilsAck pair or the hasRSoilsRes/isRSoilsAck pair with isSWQMA, and
 * the members it does not set stay null.
 */
using System;

namespace SnapPlus.ReportDAL
{
    public class ListManureAppWSoilFields
    {
        public string subfarm { get; set; }
        public string fieldName { get; set; }
        public Guid fldID { get; set; }
        public bool isCAFO { get; set; }
        public string isSWQMA { get; set; }
        public string hasWSoilsRes { get; set; }
        public string isWSoilsAck { get; set; }
        public string hasRSoilsRes { get; set; }
        public string isRSoilsAck { get; set; }
        public string wRestriction { get; set; }
        public string rRestriction { get; set; }
        public string winterRestrictionsInclude { get; set; }
        public string rockNeedlesIncluded { get; set; }
    }
}
