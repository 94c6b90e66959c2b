using SW.Entities.Base;

namespace SW.Entities.SnapUtils
{ //Just used for plugin to read json object passed by the viewer. Not suppose to use these othewise
    /// <summary>
    /// Derives from printPDF and adds the farm id, the CAFO flag, orientation and the mapping year,
    /// with landscape defaulting to true.
    /// </summary>
    public class SnapPrinterObj: printPDF
    {
        public bool iscafo { get; set; }
        public string snapmapfarmid { get; set; }
        public bool landscape { get; set; } = true;
        /// <summary>
        /// The year is kept as a string.
        /// </summary>
        public string mappingdatayear { get; set; }
    }
}
