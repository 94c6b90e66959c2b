/*
 * Holds a single key string, marked as a data member for serialization.
 */
using System.Runtime.Serialization;

namespace SW.Entities
{
    public class Auth
    {
        [DataMember]
        public string key { get; set; }
    }
}
