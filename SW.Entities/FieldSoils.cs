/*
 * Records one soil type's share of a field, adding farm, field, county and percentage data to
 * Field_Base. Under the DataContract, only the DataMember properties are serialized.
 * collectionname, geometry, SoilGroup, YieldPotential and ES are left out of the contract.
 */
using System;
using System.Runtime.Serialization;
using SW.Entities.Base;

namespace SW.Entities
{
    [DataContract]
    public class FieldSoils:Field_Base
    {
        //ms guid from each field
        [DataMember]
        public string SnapMapFarmID { get; set; }
        [DataMember]
        public Guid fieldid { get; set; }
        public string collectionname { get; set; }
        [DataMember]
        public string soiltype { get; set; }
        [DataMember]
        public string county { get; set; }
        [DataMember]
        public string cntyfp { get; set; }
        [DataMember]
        public double percentageoffield { get; set; }

        public string geometry { get; set; }
        public string SoilGroup { get; set; }
        public string YieldPotential { get; set; }
        public string ES { get; set; }

    }
}
