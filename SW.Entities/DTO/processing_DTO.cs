/*
 * Carries a version string, an integer code and a message, each marked as a data member.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
namespace SW.Entities.DTO
{
   public class processing_DTO
    {
        [DataMember]
        public string version { get; set; }

        [DataMember]
        public int code { get; set; }

        [DataMember]
        public string message { get; set; }
    }
}
