using System.Runtime.Serialization;

namespace SW.Entities
{
    /// <summary>
    /// parcel/fields used for address matching and report. Follow the same rule as swfield but has owner info 
    /// </summary>
    public class parcel
    {
        [DataMember]
        public string parcelid { get; set; }//agparid
        [DataMember]
        public string ownername { get; set; }
        [DataMember]
        public string fieldname { get; set; }
        [DataMember]
        public double acres { get; set; }
        /// <summary>
        /// Geometry is stored as a string and is not marked DataMember.
        /// </summary>
        public string geometry { get; set; }
    }
}
