using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using SnapPlus.Abstract;

namespace SnapPlus.Models
{
    /// <summary>
    /// Results of one phosphorus index run: loss totals by pathway and season, run time, processor
    /// time, peak memory, status and log, plus the inputs that produced them.
    /// </summary>
    public class PIResultParams : AbstractSnapPlus, ICloneable
    {
        public double TotalPI = 0.0;
        public double ParticulatePI = 0.0;
        public double SolublePI = 0.0;
        public double PISoilSoluable = 0.0;
        public double PIAcuteNonFrozen = 0.0;
        public double PIAcuteFrozen = 0.0;
        public double PISingleEvent = 0.0;
        public double PISoilLeaching = 0.0;
        public double PIRunoffSummer = 0.0;
        public double PIRunoffWinter = 0.0;
        public double PISummerSoluble = 0.0;
        public double PIWinterSoluble = 0.0;
        public double PIAnnualSoluble = 0.0;
        public double PIFallSolubleCarryoverP = 0.0;
        public double PIWinterSolubleCarryoverP = 0.0;
        public double TPDF = 0.0;
        public string FieldAndYear;
        public double RunTime = 0.0;
        public double ProcessorTime = 0.0;
        public long PeakMemory = 0;
        public int RunStatus = 0;
        public string RunLog;
        public PIInputParams Input;

        public string DumpToText()
        {
            string output = "";
            string eol = "\r\n";
            string delimiter = "\t";

            // Input must be set before dumping, or this throws.
            output += "County" + delimiter + this.Input.County + eol;
            output += "Contour" + delimiter + this.Input.Contour.ToString() + eol;

            // Only public instance fields are listed, so properties and private state never appear
            // in the dump. Field order follows reflection and is not guaranteed.
            FieldInfo[] fieldInfos = this.GetType().GetFields();
            int maxNameLen = 0;
            foreach (FieldInfo fi in fieldInfos)
            {
                // The widest field name is passed on so getDisplayValue can line up the values in
                // a column.
                maxNameLen = Math.Max(maxNameLen, fi.Name.Length);
            }

            foreach (FieldInfo fi in fieldInfos)
            {
                // Input is skipped because only its County and Contour are written, in the two
                // header lines above.
                if (fi.Name != "Input")
                {
                    Object o = fi.GetValue(this);
                    output += getDisplayValue(fi.Name, maxNameLen, o);
                }
            }

            return output;
        }

        #region CLONING

        public Object Clone()
        {
            // MemberwiseClone copies every value field and the string references; only Input is a
            // reference that is cloned in depth, so the copy and the original never share one
            // input object.
            var newInput = (PIResultParams)MemberwiseClone();
            // A null Input makes Clone throw.
            newInput.Input = (PIInputParams)this.Input.Clone();
            return newInput;
        }

        #endregion
    }


    // SolubleCarryoverPRec style 
    public class SolubleCarryoverPRec
    {
        public double fall;
        public double winter;
    }

    // ************************** WIN *************************

    // 'Purpose: Contains XML-manipulating routines for WI_PIModel.
    // ' To minimize code in WI_PIModel that has direct access to the XML document, this class
    // ' is dedicated to obtaining and putting values from and to the XML document. 


    public class XMLUtil
    {
        // Private variables
        private const string className = "WI_PIModel: XMLUtil";
        private const string xmldocNULL = "- xmldoc is NULL";
        private const string xmlnodeNULL = "- xmlnode is NULL";

        /// <summary>
        /// The value kinds these routines read from and write to the model XML.
        /// </summary>
        public enum XML_TYPE
        {
            XML_TYPE_STRING,
            XML_TYPE_INTEGER,
            XML_TYPE_DOUBLE,
            XML_TYPE_BOOLEAN
        }


        #region Getting XML Routines


        // This command returns a double from the xml document.
        // Parameters:
        // - theDoc -- the XML document (XmlDocument) that we are finding the data for,
        //                Get this from the model whose xml this is.
        // - theNodeName -- the xml tag/node name, don't use a "/", just the name.
        // - defaultVal -- if the data is not read, then this is the value returned,
        //                Don't bother with exceptions, just put it here.
        public static double getXMLDouble(XmlDocument xmldoc, string theNodeName, double defaultVal,
                                          ref List<string> errMsg)
        {
            // Prefix for every message this call logs, so the log shows which node name failed.
            string routine = "WI_PIModel: XMLUtilgetXMLDouble(" + theNodeName + ") ";
            // Set up the default return value.
            double retVal = defaultVal;

            // if the doc is null, don't bother any further, add output and return the default value.
            if (xmldoc == null)
            {
                errMsg.Add(routine + xmldocNULL);
                return retVal;
            }

            try
            {
                // Set up the Node that is requested, based on the name provided
                var theNode = xmldoc.SelectSingleNode(theNodeName);

                // The inner catch logs conversion and null-node errors; the outer one catches
                // errors from SelectSingleNode itself, such as a malformed XPath.
                try
                {
                    // A missing node leaves theNode null, so InnerText throws and the default is
                    // returned with the message logged. The same holds for every getter below.
                    retVal = Convert.ToDouble(theNode.InnerText);
                }
                catch (Exception e1)
                {
                    errMsg.Add(routine + e1.Message + ":" + theNodeName);
                }
            }
            catch (Exception e)
            {
                errMsg.Add(routine + e.Message + ":" + theNodeName);
            }

            return retVal;
        }


        // This command returns an integer from the xml document.
        // Parameters:
        // - theDoc -- the XML document (XmlDocument) that we are finding the data for,
        //                Get this from the model whose xml this is.
        // - theNodeName -- the xml tag/node name, don't use a "/", just the name.
        // - defaultVal -- if the data is not read, then this is the value returned,
        //                Don't bother with exceptions, just put it here.
        public static int getXMLInteger(XmlDocument xmldoc, string theNodeName, int defaultVal,
                                        ref List<string> errMsg)
        {
            string routine = "WI_PIModel: XMLUtilgetXMLInteger(" + theNodeName + ") ";
            // Set up the default return value.
            int retVal = defaultVal;

            // if the doc is null, don't bother any further, add output and return the default value.
            if (xmldoc == null)
            {
                errMsg.Add(routine + xmldocNULL);
                return retVal;
            }

            try
            {
                // Set up the Node that is requested, based on the name provided
                var theNode = xmldoc.SelectSingleNode(theNodeName);

                try
                {
                    retVal = Convert.ToInt32(theNode.InnerText);
                }
                catch (Exception e1)
                {
                    errMsg.Add(routine + e1.Message + ":" + theNodeName);
                }
            }
            catch (Exception e)
            {
                errMsg.Add(routine + e.Message + ":" + theNodeName);
            }

            return retVal;
        }


        // This command returns a string from the xml document.
        // Parameters:
        // - theDoc -- the XML document (XmlDocument) that we are finding the data for,
        //                Get this from the model whose xml this is.
        // - theNodeName -- the xml tag/node name, don't use a "/", just the name.
        // - defaultVal -- if the data is not read, then this is the value returned,
        //                Don't bother with exceptions, just put it here.
        public static string getXMLString(XmlDocument xmldoc, string theNodeName, string defaultVal,
                                          ref List<string> errMsg)
        {
            string routine = "WI_PIModel: XMLUtilgetXMLString(" + theNodeName + ") ";
            // Set up the default return value.
            var retVal = defaultVal;

            // if the doc is null, don't bother any further, add output and return the default value.
            if (xmldoc == null)
            {
                errMsg.Add(routine + xmldocNULL);
                return retVal;
            }

            try
            {
                // Set up the Node that is requested, based on the name provided
                var theNode = xmldoc.SelectSingleNode(theNodeName);

                try
                {
                    retVal = theNode.InnerText;
                }
                catch (Exception e1)
                {
                    errMsg.Add(routine + e1.Message + ":" + theNodeName);
                }
            }
            catch (Exception e)
            {
                errMsg.Add(routine + e.Message + ":" + theNodeName);
            }

            return retVal;
        }


        // This command returns a boolean from the xml document.
        // Parameters:
        // - theDoc -- the XML document (XmlDocument) that we are finding the data for,
        //                Get this from the model whose xml this is.
        // - theNodeName -- the xml tag/node name, don't use a "/", just the name.
        // - defaultVal -- if the data is not read, then this is the value returned,
        //                Don't bother with exceptions, just put it here.
        public static bool getXMLBoolean(XmlDocument xmldoc, string theNodeName, bool defaultVal, ref List<string> errMsg)
        {
            string routine = "WI_PIModel: XMLUtilgetXMLBoolean(" + theNodeName + ") ";
            // Set up the default return value.
            bool retVal = defaultVal;

            // if the doc is null, don't bother any further, add output and return the default value.
            if (xmldoc == null)
            {
                errMsg.Add(routine + xmldocNULL);
                return retVal;
            }

            try
            {
                // Set up the Node that is requested, based on the name provided
                var theNode = xmldoc.SelectSingleNode(theNodeName);

                try
                {
                    retVal = Convert.ToBoolean(theNode.InnerText);
                }
                catch (Exception e1)
                {
                    errMsg.Add(routine + e1.Message + ":" + theNodeName);
                }
            }
            catch (Exception e)
            {
                errMsg.Add(routine + e.Message + ":" + theNodeName);
            }

            return retVal;
        }


        // This command returns a double from the xml document.
        // Parameters:
        // - myXMLnode -- the XML node that we are starting from,
        //                Get this from the model whose xml this is.
        // - theNodeName -- the xml tag/node name, USE a "/", the name, e.g. ./Dmax
        // - defaultVal -- if the data is not read, then this is the value returned,
        //                Don't bother with exceptions, just put it here.
        public static double getXMLDouble(XmlNode myXMLnode, string theNodeName, double defaultVal, ref List<string> errMsg)
        {
            string routine = "WI_PIModel: XMLUtilgetXMLDouble(" + theNodeName + ") ";
            // Set up the default return value.
            var retVal = defaultVal;

            // if the doc is null, don't bother any further, add output and return the default value.
            if (myXMLnode == null)
            {
                errMsg.Add(routine + xmlnodeNULL);
                return retVal;
            }

            try
            {
                // Set up the Node that is requested, based on the name provided
                var theNode = myXMLnode.SelectSingleNode(theNodeName);

                try
                {
                    retVal = Convert.ToDouble(theNode.InnerText);
                }
                catch (Exception e1)
                {
                    errMsg.Add(routine + e1.Message + ":" + theNodeName);
                }
            }
            catch (Exception e)
            {
                errMsg.Add(routine + e.Message + ":" + theNodeName);
            }

            return retVal;
        }


        // This command returns an integer from the xml document.
        // Parameters:
        // - myXMLnode -- the XML node that we are starting from,
        //                Get this from the model whose xml this is.
        // - theNodeName -- the xml tag/node name, USE a "/", the name, e.g. ./Dmax
        // - defaultVal -- if the data is not read, then this is the value returned,
        //                Don't bother with exceptions, just put it here.
        public static int getXMLInteger(XmlNode myXMLnode, string theNodeName, int defaultVal, ref List<string> errMsg)
        {
            string routine = "WI_PIModel: XMLUtilgetXMLInteger(" + theNodeName + ") ";
            // Set up the default return value.
            int retVal = defaultVal;

            // if the doc is null, don't bother any further, add output and return the default value.
            if (myXMLnode == null)
            {
                errMsg.Add(routine + xmlnodeNULL);
                return retVal;
            }

            try
            {
                // Set up the Node that is requested, based on the name provided
                var theNode = myXMLnode.SelectSingleNode(theNodeName);

                try
                {
                    retVal = Convert.ToInt32(theNode.InnerText);
                }
                catch (Exception e1)
                {
                    errMsg.Add(routine + e1.Message + ":" + theNodeName);
                }
            }
            catch (Exception e)
            {
                errMsg.Add(routine + e.Message + ":" + theNodeName);
            }

            return retVal;
        }


        // This command returns a string from the xml document.
        // Parameters:
        // - myXMLnode -- the XML node that we are starting from,
        //                Get this from the model whose xml this is.
        // - theNodeName -- the xml tag/node name, USE a "/", the name, e.g. ./Dmax
        // - defaultVal -- if the data is not read, then this is the value returned,
        //                Don't bother with exceptions, just put it here.
        public static string getXMLString(XmlNode myXMLnode, string theNodeName, string defaultVal, ref List<string> errMsg)
        {
            string routine = "WI_PIModel: XMLUtilgetXMLString(" + theNodeName + ") ";
            // Set up the default return value.
            var retVal = defaultVal;

            // if the doc is null, don't bother any further, add output and return the default value.
            if (myXMLnode == null)
            {
                errMsg.Add(routine + xmlnodeNULL);
                return retVal;
            }

            try
            {
                // Set up the Node that is requested, based on the name provided
                var theNode = myXMLnode.SelectSingleNode(theNodeName);

                try
                {
                    retVal = theNode.InnerText;
                }
                catch (Exception e1)
                {
                    errMsg.Add(routine + e1.Message + ":" + theNodeName);
                }
            }
            catch (Exception e)
            {
                errMsg.Add(routine + e.Message + ":" + theNodeName);
            }

            return retVal;
        }


        // This command returns a boolean from the xml document.
        // Parameters:
        // - myXMLnode -- the XML node that we are starting from,
        //                Get this from the model whose xml this is.
        // - theNodeName -- the xml tag/node name, USE a "/", the name, e.g. ./Dmax
        // - defaultVal -- if the data is not read, then this is the value returned,
        //                Don't bother with exceptions, just put it here.
        public static bool getXMLBoolean(XmlNode myXMLnode, string theNodeName, bool defaultVal, ref List<string> errMsg)
        {
            string routine = "WI_PIModel: XMLUtilgetXMLBoolean(" + theNodeName + ") ";
            // Set up the default return value.
            bool retVal = defaultVal;

            // if the doc is null, don't bother any further, add output and return the default value.
            if (myXMLnode == null)
            {
                errMsg.Add(routine + xmlnodeNULL);
                return retVal;
            }

            try
            {
                // Set up the Node that is requested, based on the name provided
                var theNode = myXMLnode.SelectSingleNode(theNodeName);

                double val = 0;
                try
                {
                    // An empty node leaves the default in place. Text of four or more characters
                    // must parse as a boolean ("true", "false"); shorter text is read as a number,
                    // where any nonzero whole number gives true and zero gives false.
                    if (theNode.InnerText.Length > 0)
                    {
                        if (theNode.InnerText.Length >= 4)
                        {
                            retVal = Convert.ToBoolean(theNode.InnerText);
                        }
                        else if (Double.TryParse(theNode.InnerText, out val))
                        {
                            // TryParse accepts decimals but ToInt32 on the string does not, so
                            // "1.5" throws here and lands in the catch below, which keeps the default.
                            retVal = Convert.ToInt32(theNode.InnerText) != 0;
                        }
                    }
                }
                catch (Exception e1)
                {
                    // As in the other getters, a parse failure returns the default value.
                    retVal = defaultVal;
                    errMsg.Add(routine + e1.Message + ":" + theNodeName);
                }
            }
            catch (Exception e)
            {
                errMsg.Add(routine + e.Message + ":" + theNodeName);
            }

            return retVal;
        }
        #endregion // Getting Routines


        #region Setting XML Routines


        // This command sets the value of an XML element. It appends the new node.
        // Parameters:
        // - xmlDoc -- the xml document (XmlDocument) that we want to alter
        // - parent -- the parent of the node that we want to alter.
        //                Usually start with this at the siteNode, and pass the node back if a new one is created.
        //                In other words, you must send in a referenced (ByRef) node
        // - name -- the XML name of the node, often like "./nitrogen"
        // - theValue -- the new string we want to set or add to the value.
        //                    XML is really only setup to do strings, so we convert num to string,
        //                    Agree upon formatting beforehand.
        // - indent -- only used for new nodes. This is just for spacing.
        public static bool createElement(XmlDocument xmlDoc, ref XmlNode parent, string theName, string theValue,
                                         string theIndent, string defaultVal)
        {
            string routine = "WI_PIModel: XMLUtilcreateElement(xmlDoc,parent,"
                + theName + "," + theValue + ") ";

            try
            {
                // if we did not get a value to set, then use the default
                if (theValue.Length < 1 && defaultVal.Length > 0)
                {
                    theValue = defaultVal;
                }

                // Create an element
                var xmlElt = xmlDoc.CreateElement(theName);

                // Select the child node to add
                xmlElt.AppendChild(xmlDoc.CreateTextNode(theValue));

                // Append the new element to the node that called this method
                //  -- this new element (xmlElement) should now become lastChild of parent
                parent.AppendChild(xmlElt);
                // A newline plus the indent is appended after each element to keep the written
                // file readable; it is whitespace only and carries no data.
                parent.AppendChild(xmlDoc.CreateTextNode("\n" + theIndent));
            }
            catch
            {
                // Any failure, such as a null parent or an invalid element name, is reported only
                // through the false return, and is not added to any log.
                return false;
            }

            return true;
        }
        #endregion // Setting Routines
    }
    //' PIResultsType is the global results type which holds the results of all the runs arranged by PSUID.
    public struct PIResultsType
    {
        /// <summary>
        /// Keyed by int, one model result per key, each pairing its inputs and results.
        /// </summary>
        public Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>> Results;
    }
}
