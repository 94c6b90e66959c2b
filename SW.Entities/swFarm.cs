/*
 * Farm settings: the farm id, name, CAFO status, sync timestamps as strings, projection, counties,
 * data year, and spreading and feature options. The option properties are stored as ints drawn
 * from the nested enums. includewsoils and countyString have no DataMember, so the contract does
 * not serialize them.
 */
using System.Runtime.Serialization;

namespace SW.Entities
{
    /// <summary>
    /// Base class for farms
    /// </summary>

    [DataContract]
    public class swFarm
    {
        /// <summary>
        /// allspreadable (3) equals springsummerfallspreadable (1) plus winterspreadable (2), so
        /// the two single options can be combined by adding or OR-ing their values.
        /// </summary>
        public enum spreadableoptions_Enum { none = 0, springsummerfallspreadable = 1, winterspreadable = 2,allspreadable=3 };
        /// <summary>
        /// allfeatures (3) likewise equals fieldsonly (1) plus otherfeaturesonly (2).
        /// </summary>
        public enum featuresOptions_Enum { none = 0, fieldsonly = 1, otherfeaturesonly = 2,allfeatures=3 };
        public bool includewsoils { get; set; }
        public string countyString { get; set; }//farm counties. Called county byt it is array of counties
        [DataMember]
        public string SnapMapFarmID { get; set; }
        [DataMember]
        public bool iscafo { get; set; }
        [DataMember]
        public string farmname { get; set; }
        [DataMember]
        public string lastuploaddata { get; set; }//expected format  mm/dd/yyyyZhh:mm
        [DataMember]
        public string lastdownloaddata { get; set; }//expected format  mm/dd/yyyyZhh:mm
        [DataMember]
        public string projection { get; set; }
        [DataMember]
        public string lastinteraction { get; set; }
        [DataMember]
        public string collectionname { get; set; }
        [DataMember]
        public string[] counties { get; set; }
        [DataMember]
        public int datayear { get; set; }
        /// <summary>
        /// Both option ints default to their enum's "all" value, 3, so a new farm includes every
        /// spreading season and every feature type until narrowed.
        /// </summary>
        [DataMember]
        public int spreadableoptions { get; set; } = (int)spreadableoptions_Enum.allspreadable;
        [DataMember]
        public int featuresoptions { get; set; } = (int)featuresOptions_Enum.allfeatures;
        [DataMember]
        public bool incorrectversionaccess { get; set;}

    }
}
