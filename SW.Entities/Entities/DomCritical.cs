/*
 * Plain data holder for one soil entry on a field: acreage, soil type, share of the field, erosion
 * sensitivity, slope figures and the k and t values.
 */
namespace Entities
{
    public class  domCritical
    {
        public float  acres { get; set; }
        public string  soiltype { get; set; }
        public float  percentageoffield { get; set; }
        public float ErosionSensitivity { get; set; }
        public float k { get; set; }
        public float t { get; set; }
        public float slope { get; set; }
        public float slopelength { get; set; }
        public domCritical()
        {

        }
    }
}
