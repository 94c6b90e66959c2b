/*
 * Turns an XML list of fertilizers into SQL text: one CREATE TABLE statement for a
 * FertilizerSources table, followed by one INSERT per fertilizer node. Init must run first; it
 * loads the file into xmldoc and sets IsInit, which convertToSql checks before reading any nodes.
 * Failures are not thrown to the caller but recorded as messages in ErrorLog, each prefixed with
 * className and the method name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace SnapPlusV2.SnapClasses
{
    /// <summary>
    /// converts a fertilizer formulation XML file to SQL statements
    /// </summary>
    public class ConvertSnapFert
    {
        public string className { get; set; }
        public XmlDocument xmldoc { get; set; }
        public bool IsInit { get; set; }
        /// <summary>
        /// Init empties this list on each call, while convertToSql only appends to it.
        /// </summary>
        public List<string> ErrorLog { get; set; }

        private string xmldocNULL = "- xmldoc is NULL";

        /// <summary>
        /// boilerplate
        /// </summary>
        public ConvertSnapFert()
        {
            IsInit = false;
            ErrorLog = new List<string>();
        }

        /// <summary>
        /// gets fert formulation file from SnapPlus folder
        /// </summary>
        /// <returns>true if successful</returns>
        public bool Init(string fileName)
        {
            string proc = className + "Init(" + fileName + ") ";
            //create a flag to show default data is loaded
            bool Err = false;

            ClearErrors();
            xmldoc = new XmlDocument();
            FileStream xmlstream;

            // FileShare.ReadWrite lets the file be opened even while another process has it open
            // for writing. If opening fails, the method returns false and IsInit keeps whatever
            // value it had before.
            try { xmlstream = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite); }
            catch (Exception ex)
            {
                AddError(proc + ex.Message);
                return Err;
            }

            try
            {
                xmldoc.Load(xmlstream);
                // Err becomes true only once the whole document has loaded, so the method returns
                // true on success and false on a parse error.
                Err = true;
            }
            catch (Exception ex)
            {
                AddError(proc + ex.Message);
            }

            IsInit = Err;
            return Err;
        }

        private void ClearErrors()
        {
            ErrorLog.Clear();
        }

        private void AddError(string msg)
        {
            ErrorLog.Add(msg);
        }

        /// <summary>
        /// converts XML to SQL statements for the fertilizer sources table
        /// </summary>
        /// <returns>table creation statement followed by the insert statements</returns>
        public List<string> convertToSql()
        {
            string proc = className + "convertToCsv() ";
            List<string> AllLines = new List<string>();    //return sql

            List<string> ColNames = new List<string>();
            List<string> SqlDataTypes = new List<string>();

            //create headers and store names/datatypes
            ColNames.Add("Name");
            SqlDataTypes.Add("Text");
            ColNames.Add("IsSolid");
            SqlDataTypes.Add("Boolean");
            ColNames.Add("Density");
            SqlDataTypes.Add("Real");
            ColNames.Add("N");
            SqlDataTypes.Add("Real");
            ColNames.Add("P2O5");
            SqlDataTypes.Add("Real");
            ColNames.Add("K2O");
            SqlDataTypes.Add("Real");
            ColNames.Add("S");
            SqlDataTypes.Add("Real");
            ColNames.Add("Mg");
            SqlDataTypes.Add("Real");
            ColNames.Add("Ca");
            SqlDataTypes.Add("Real");
            ColNames.Add("B");
            SqlDataTypes.Add("Real");
            ColNames.Add("Mn");
            SqlDataTypes.Add("Real");
            ColNames.Add("Zn");
            SqlDataTypes.Add("Real");

            // Builds "CREATE TABLE FertilizerSources ( Name Text,IsSolid Boolean,Density Real,N
            // Real,...,Zn Real);" with no comma after the last column.
            string headerStr = "CREATE TABLE " + "FertilizerSources " + "( ";

            for (int i = 0; i < ColNames.Count; i++)
            {
                headerStr += ColNames[i] + " " + SqlDataTypes[i];

                if (i < ColNames.Count - 1)
                    headerStr += ",";
            }

            headerStr += ");";
            AllLines.Add(headerStr);

            // The CREATE TABLE line is returned even when Init has not succeeded; the list then
            // holds just that one line, and an error is logged.
            if (!IsInit)
            {
                AddError(proc + xmldocNULL);
            }
            else
            {
                List<XmlNode> mainNodeList = new List<XmlNode>();

                // The path is read from the document node, so the root element must be
                // Fertilizers; a file with any other root yields no inserts.
                XmlNodeList fertNodes = xmldoc.SelectNodes("Fertilizers/Fertilizer");
                string solid = "";
                double tryDub;
                //iterate through all fertilizer nodes
                foreach (XmlNode item in fertNodes)
                {
                    string addLine = "INSERT INTO " + "FertilizerSources " + " VALUES (";
                    //write name and solid bool flag
                    string fertName = item.Attributes["name"].Value.ToString();
                    // Single quotes are doubled for SQL, so Farmer's Mix becomes 'Farmer''s Mix'.
                    addLine += "'" + fertName.Replace("'", "''") + "'";

                    solid = item.Attributes["solid"].Value.ToString();
                    // Any T or t anywhere in the text counts as solid: "true" and "TRUE" give 1,
                    // while "False" and "no" give 0.
                    if (solid.Contains("T") || solid.Contains("t"))
                        solid = "1";
                    else
                        solid = "0";

                    addLine += "," + solid;

                    //write fert density
                    string density = item.Attributes["density"].Value.ToString();
                    // A value that parses is written as its original text; anything else,
                    // including an empty attribute, becomes 0.
                    if (!double.TryParse(density, out tryDub))
                        density = "0";
                    addLine += "," + density;

                    //iterator throught formulation (order: N,P,K,S,Mg,Ca,B,Mn,Zn)
                    XmlNodeList Form = item.SelectNodes("Formulation/Component");
                    // Percentages are appended in the order the Component nodes appear, so that
                    // order must follow the N through Zn columns; their count is not checked
                    // against the header.
                    foreach (XmlNode itemt in Form)
                    {
                        solid = itemt.Attributes["percent"].Value.ToString();
                        if (!double.TryParse(solid, out tryDub))
                            solid = "0";
                        addLine += "," + solid;
                    }
                    addLine += ");";
                    AllLines.Add(addLine);
                }
            }
            return AllLines;
        }
    }
}
