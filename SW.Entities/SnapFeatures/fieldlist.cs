namespace SW.Entities.SnapFeatures
{
    /// <summary>
    /// Row listing a farm's field name, crop, tillage, acres and apps, all kept as strings.
    /// </summary>
    public class fieldlist
    {
        public string SnapMapFarmID { get; set; }

        public string fieldname {get;set;}

        public string crop {get;set;}

        public string tillage {get;set;}

        public string acres {get;set;}

        public string apps {get;set;}
    }
}
