/*
 * Carries county identifiers COUNTYFP, GEOID and NAME with a percentage and a Shape string, all as
 * plain get/set properties.
 */
namespace SW.Entities
{
    public class County
    {
        public string COUNTYFP { get; set; }
        public string GEOID { get; set; }
        public string NAME { get; set; }
        public double percentage { get; set; }
        public string Shape { get; set; }
    }
}
