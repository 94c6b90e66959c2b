namespace SW.Entities
{
    /// <summary>
    /// Links a soil map unit and county code to a soil group and a yield potential, all held as
    /// strings.
    /// </summary>
    public class Soils_A2809_MapUnits
    {
        public string soilgroup { get; set; }
        public string soilmu { get; set; }
        public string county { get; set; }
        public string cntyfp { get; set; }
        public string yieldpotential { get; set; }
    }
}
