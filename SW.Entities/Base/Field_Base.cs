/*
 * Carries one field's identifier and its acreage.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace SW.Entities.Base
{
    [DataContractAttribute]
    public class Field_Base
    {
        [DataMember]
        public string SnapMapFieldID { get; set; }

        /// <summary>
        /// Not a data member, so data-contract serializers skip it.
        /// </summary>
        public double acres { get; set; } = 0.00;
    }
}
