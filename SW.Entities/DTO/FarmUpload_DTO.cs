/*
 * Data contract for a farm payload that also carries an Auth object. It shares most feature
 * collections with FarmDownload_DTO but has no soil restriction or field soil lists.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Collections.ObjectModel;
using SW.Entities.SnapData;
using SW.Entities.SnapFeatures;
using SW.Entities.Tiles;

namespace SW.Entities.DTO
{
    [DataContractAttribute]
    public class FarmUpload_DTO
    {
        /// <summary>
        /// Serialized as farmdata, where the download contract uses myfarm.
        /// </summary>
        [DataMember]
        public swFarm farmdata { get; set; }

        /// <summary>
        /// Named fields here and myfields in the download contract.
        /// </summary>
        [DataMember]
        public Collection<swField> fields { get; set; }


        [DataMember]
        public Collection<Pointfeature> features { get; set; }



        [DataMember]
        public int snapplusversionnumber { get; set; }

        [DataMember]
        public string snapplusversion { get; set; }

        /// <summary>
        /// The only member whose type does not appear in FarmDownload_DTO.
        /// </summary>
        [DataMember]
        public Auth myAuth { get; set; }


        [DataMember]
        public Collection<con_FlowChan> conflowChannels { get; set; }


        [DataMember]
        public Collection<TileLine> tileLines { get; set; }



        [DataMember]
        public Collection<exclusionArea> exclusionAreas { get; set; }


        [DataMember]
        public Collection<annotation> annotations { get; set; }




        [DataMember]
        public Collection<SWQMA1000> dismissedSWQMAs { get; set; }



        [DataMember]
        public Collection<HeadlandStack> headlandstacks { get; set; }




        [DataMember]
        public Collection<manureProhibArea> prohibmanureareas { get; set; }


        [DataMember]
        public Collection<swsoilSample> soilsamples { get; set; }


    }
}
