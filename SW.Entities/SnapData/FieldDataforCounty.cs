/*
 * Flat summary row for one field: field and farm names, acreage, soil labels, tiling, crop and
 * tillage. It also carries numeric soil loss, average PI, soil test values and the shape as a
 * string. None of the properties has an initializer. Numbers therefore read 0 and strings read
 * null until they are set, and a real zero cannot be told apart from a missing value.
 */
using System.Runtime.Serialization;

namespace SW.Entities.SnapData
{
    public class FieldDataforCounty
    {
        [DataMember]
        public string fieldname { get; set; }
        [DataMember]
        public double acres { get; set; }
        [DataMember]
        public string farmname { get; set; }
        [DataMember]
        public string domcriticalsoil { get; set; }
        [DataMember]
        public string agroSoil { get; set; }
        [DataMember]
        public string tiled { get; set; }
        [DataMember]
        public string crop { get; set; }
        [DataMember]
        public string tillage { get; set; }
        [DataMember]
        public double conssoilloss { get; set; }
        [DataMember]
        public double avgpi { get; set; }
        [DataMember]
        public double soiltestp { get; set; }
        [DataMember]
        public double st_avgph { get; set; }
        [DataMember]
        public double st_avgom { get; set; }
        [DataMember]
        public double soiltestk { get; set; }
        [DataMember]
        public string shape { get; set; }

    }
}
