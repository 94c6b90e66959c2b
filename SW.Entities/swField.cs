using SW.Entities.Base;
using System;
using System.Runtime.Serialization;

namespace SW.Entities
{
    /// <summary>
    /// Field record that extends Field_Base. It carries farm and field identifiers, names and
    /// label, county codes, water and watershed attributes, soil labels, geometry, acreage
    /// breakdowns, and distance and slope to water. Every property carries DataMember, so the whole
    /// record is in the data contract. None has an initializer, so numbers default to 0 and strings
    /// to null.
    /// </summary>
    [DataContract]
    public class swField: Field_Base
    {
        [DataMember]
        public string SnapMapFarmID { get; set; }
        [DataMember]
        public string outstandingwater { get; set; }
        [DataMember]
        public string impairedwater { get; set; }
        [DataMember]
        public string county { get; set; }
        [DataMember]
        public string cntyfp { get; set; }
        [DataMember]
        public Guid fieldid { get; set; }
        [DataMember]
        public string fieldname { get; set; }
        [DataMember]
        public string alphanumfieldname { get; set; }
        [DataMember]
        public string fieldlabel { get; set; }
        [DataMember]
        public string collectionname { get; set; }
        [DataMember]
        public string domcriticalsoil { get; set; }
        [DataMember]
        public string agroSoil { get; set; }
        [DataMember]
        public string huc12ID { get; set; }
        [DataMember]
        public string huc12Name { get; set; }
        [DataMember]
        public string geometry { get; set; }
        /// <summary>
        /// tillableacres and totalactualacres are kept as separate figures, so a field's total
        /// acreage can differ from its tillable share.
        /// </summary>
        [DataMember]
        public double tillableacres { get; set; }
        [DataMember]
        public double totalactualacres { get; set; }
        [DataMember]
        public double winterspreadableacres { get; set; }
        /// <summary>
        /// The acreage figures come in a 25 set and a 100 set. Only the 25 set includes an
        /// injection figure.
        /// </summary>
        [DataMember]
        public double spreadableacres25 { get; set; }
        [DataMember]
        public double nospreadingacres25 { get; set; }
        [DataMember]
        public double injectionacres25 { get; set; }
        [DataMember]
        public double spreadableacres100 { get; set; }
        [DataMember]
        public double nospreadingacres100 { get; set; }
        

        ////for tooltips 
        [DataMember]
        public double distancetowater { get; set; }
        [DataMember]
        public double slopetowater { get; set; }
    }
}
