/*
 * Groups map data, legend data, a title and an integer PDF type code.
 */
using System.Runtime.Serialization.Json;

namespace SW.Entities.Base
{
    public class printPDF
    {
        public string mapData { get; set; }
        public string legendData { get; set; }
        public string title { get; set; }
        public int pdftype { get; set; }
    }
}
