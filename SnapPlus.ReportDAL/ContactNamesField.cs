/*
 * Plain data holder for one contact of a farm in the report headers. contactType gives the row's
 * role. The other properties are the contact's name, organization, postal address, county, phone,
 * email and license, all held as strings.
 */
using System;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// One contact line of the report headers (farm, operator, planner).
    /// </summary>
    public class ContactNamesField
    {
        public string farmName { get; set; }
        public string contactType { get; set; }
        public string fullName { get; set; }
        public string orgName { get; set; }
        public string addr1 { get; set; }
        public string addr2 { get; set; }
        public string city { get; set; }
        public string stateAbbr { get; set; }
        public string county { get; set; }
        public string zipCode { get; set; }
        public string phone { get; set; }
        public string email { get; set; }
        public string license { get; set; }
    }
}
