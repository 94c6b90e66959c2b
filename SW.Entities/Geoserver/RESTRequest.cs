using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Configuration;
using System.Runtime.Serialization;


namespace SW.Entities.Geoserver
{
    /// <summary>
    /// Style settings for one farm's map: the number of classes, the variable shown, a layer name
    /// and the class break values.
    /// </summary>
    public class RESTRequest
    {

        [DataMember]
        public string SnapMapFarmID { get; set; }

        [DataMember]
        public int classes { get; set; }

        [DataMember]
        public string variable { get; set; }

        [DataMember]
        public string geoname { get; set; }

        [DataMember]
        public List<string> classbreaks { get; set; }


        /// <summary>
        /// Method that creates an SLD stored as a style in geoserver.  
        /// </summary>
        public void createSLD()
        {
            // The server address, style name and file name are fixed, so the request never uses
            // this object's own properties.
            string url = "http://maps-test.example:8080/geoserver/rest/styles";
            string data = "<style><name>sample</name>" + "<filename>sample.sld</filename></style>";
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.Method = "POST";
            httpWebRequest.ContentType = "text/xml";
            // The account comes from the geoserveruser and geoserverpassword app settings; without
            // them the built-in account is sent.
            httpWebRequest.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["geoserveruser"] ?? "admin",
                ConfigurationManager.AppSettings["geoserverpassword"] ?? "GEOSERVER_PASSWORD");

            byte[] dataStream = Encoding.UTF8.GetBytes(data);
            // The body must be written and the stream closed before GetResponse sends the request.
            Stream sendStream = httpWebRequest.GetRequestStream();
            sendStream.Write(dataStream, 0, dataStream.Length);
            sendStream.Close();

            // An error status from the server throws WebException here. The response is closed
            // once received.
            WebResponse webResponse = httpWebRequest.GetResponse();
            webResponse.Close();

        }


    }
}
