namespace SW.Entities
{
    /// <summary>
    /// Carries a soil map unit symbol and name pair.
    /// </summary>
    public class dto_soilIntersect
    {
        public string MUSYM { get; set; }
        public string MUNAME { get; set; }
    }
}
