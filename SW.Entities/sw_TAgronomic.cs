/*
 * Two plain records: sw_TAgronomic gives a soil's group, yield potential and percentOfField, which
 * starts at 0.0; jGeometry pairs a geometry string with an area.
 */
namespace SW.Entities
{
    public class sw_TAgronomic
    {
        public string soilSymbol { get; set; }
        public string soilGroup { get; set; }
        public string yieldPotential { get; set; }
        public double percentOfField { get; set; } = 0.0;
    }
     public class jGeometry
    {
        public string geometry { get; set; }
        public double area { get; set; }
    }

}
