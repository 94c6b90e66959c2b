/*
 * Pairs a string of selections for sharing with a string of non-selections.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
namespace SW.Entities.DTO
{
    public class combosforCountyShare
    {
        [DataMember]
        public string selectedforShare { get; set; }
        
        public string notselectedforShare { get; set; }
    }
}
