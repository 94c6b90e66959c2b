/*
 * Data contract that pairs one farm with five collections of SnapData record types, all serialized
 * as data members.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using SW.Entities.SnapData;


namespace SW.Entities.DTO
{
    [DataContractAttribute]
    public class sw_Mapdata_DTO
    {
        
       
        [DataMember]
        public swFarm farmdata { get; set; }

        [DataMember]
        public Collection<SW.Entities.SnapData.snapAppData> snapApp { get; set; }

        [DataMember]
        public Collection<SW.Entities.SnapData.snapBoolData> snapBool { get; set; }

        [DataMember]
        public Collection<SW.Entities.SnapData.snapFieldData> snapField { get; set; }

        /// <summary>
        /// Label and model records both carry farm and field IDs and build a combined key in
        /// setUniqueID.
        /// </summary>
        [DataMember]
        public Collection<SW.Entities.SnapData.snapFieldLabels> snapFieldLabels { get; set; }
        [DataMember]
        public Collection<SW.Entities.SnapData.snapFieldModels> snapModel { get; set; }



    }
}
