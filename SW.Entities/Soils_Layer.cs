namespace SW.Entities
{
    /// <summary>
    /// Soil layer record whose every attribute is a string, including the numeric-looking k, t, es,
    /// slope, slopelength, ls and zone values. Code that calculates with these values must parse
    /// them first. It carries both a general and a CAFO restriction text.
    /// </summary>
    public class Soils_Layer
    {
        public string MUSYM { get; set; }
        public string MUNAME { get; set; }
        public string geometry { get; set; }
        public string series { get; set; }
        public string texture { get; set; }
        public string k { get; set; }
        public string t { get; set; }
        public string es { get; set; }
        public string soilgroup { get; set; }
        public string yield { get; set; }
        public string County { get; set; }
        public string slope { get; set; }
        public string slopelength { get; set; }
        public string ls { get; set; }
        public string zone { get; set; }
        public string TechNoteRestrictions { get; set; }
        public string TechNoteRestrictionsCAFO { get; set; }
    }
}
