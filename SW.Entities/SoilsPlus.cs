namespace SW.Entities
{
    /// <summary>
    /// Soil map unit attributes: map symbol, zone, county codes, series, texture, restriction text
    /// and r2string. slope, slopelength, t, k and ErosionSensitivity are single-precision floats
    /// rather than doubles.
    /// </summary>
    public class SoilsPlus
    {
        public string mapsymbol { get; set; }
        public int zone { get; set; }
        public string county { get; set; }
        public string mscntyfp { get; set; }
        public string cntyfp { get; set; }
        public string seriesname { get; set; }
        public float slope { get; set; }
        public float slopelength { get; set; }
        public string texture { get; set; }
        public string technoterestrictions { get; set; }
        public string r2string { get; set; }
        public float t { get; set; }
        public float k { get; set; }
        public float ErosionSensitivity { get; set; }
    }
}
