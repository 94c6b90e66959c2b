/*
 * Data contract that bundles one farm with its fields, point features, soil data, map feature
 * collections and a version stamp. Every property is a data member, so all of them are serialized
 * under their property names.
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
    public class FarmDownload_DTO
    {

        /// <summary>
        /// Serialized as myfields, while FarmUpload_DTO names the same collection fields, so the
        /// two payloads differ in their JSON keys.
        /// </summary>
        [DataMember]
        public Collection<swField> myfields { get; set; }

        /// <summary>
        /// The version travels twice, as a number and as a string, and nothing in this class keeps
        /// the two in step.
        /// </summary>
        [DataMember]
        public int snapplusversionnumber { get; set; }

        [DataMember]
        public string snapplusversion { get; set; }

        /// <summary>
        /// Two levels of nesting, so this serializes as an array of arrays; fieldSoils below has
        /// the same shape.
        /// </summary>
        [DataMember]
        public Collection<Collection<soilRestriction>> soilRestrictions { get; set; }

        [DataMember]
        public Collection<Collection<FieldSoils>> fieldSoils { get; set; }

        [DataMember]
        public Collection<Pointfeature> features { get; set; }

        [DataMember]
        public swFarm myfarm { get; set; }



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
