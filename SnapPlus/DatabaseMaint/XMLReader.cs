using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;


namespace DatabaseMaint {
    /// <summary>
    /// Static helpers that read typed values from XML with a fallback default, plus a loader that
    /// turns the fertilizer definitions file into tab-separated rows.
    /// </summary>
    public class XMLReader {

        #region Functions

        private const string className = "Privevel.Utl - XMLReader ";

        private const string xmldocNULL = "- xmldoc is NULL";
        private const string xmlnodeNULL = "- xmlnode is NULL";
        private const string TAB = "\t"; // tab char
        private const string CR = "\n"; // carriage return char

        /// <summary>
        /// Retrieves an Double from the given XMLDocument object 
        /// </summary>
        /// <param name="xmldoc">XmlDocument object to retrieve the node value from</param>
        /// <param name="theNodeName">Name of the node to retrieve its value</param>
        /// <param name="defaultVal">Default value for the given node name, if retrieving it otherwise fails</param>
        /// <param name="errMsg">Reference to a List of String, where errors will be written</param>
        /// <returns>Double value</returns>
        public static Double getXMLDouble(XmlDocument xmldoc, string theNodeName, Double defaultVal, ref List<String> errMsg) {
            // The node name is included in the prefix so each collected error says which node
            // failed.
            string myName = className + "getXMLDouble(" + theNodeName + ") ";
            Double theVal = defaultVal;

            // errMsg must not be null, because every failure path adds to it.
            if (xmldoc == null) {
                errMsg.Add(myName + xmldocNULL);
                return theVal;
            }
            XmlNode xmlnode = null;
            try {
                // A missing node makes SelectSingleNode return null. Reading InnerText then
                // throws, the message is recorded, and the default is returned.
                xmlnode = xmldoc.SelectSingleNode(theNodeName);
                try {
                    theVal = Convert.ToDouble(xmlnode.InnerText);
                } catch (Exception e) {
                    errMsg.Add(myName + e.Message + ":" + theNodeName);
                }
            } catch (Exception e) {
                errMsg.Add(myName + e.Message + ":" + theNodeName);
            }
            return theVal;
        }

        /// <summary>
        /// Retrieves an Integer from the given XMLDocument object 
        /// </summary>
        /// <param name="xmldoc">XmlDocument object to retrieve the node value from</param>
        /// <param name="theNodeName">Name of the node to retrieve its value</param>
        /// <param name="defaultVal">Default value for the given node name, if retrieving it otherwise fails</param>
        /// <param name="errMsg">Reference to a List of String, where errors will be written</param>
        /// <returns>Integer value</returns>
        public static int getXMLInteger(XmlDocument xmldoc, string theNodeName, int defaultVal, ref List<string> errMsg) {
            string myName = className + "getXMLInteger(" + theNodeName + ") ";

            int theVal = defaultVal;

            if (xmldoc == null) {
                errMsg.Add(myName + xmldocNULL);
                return theVal;
            }
            XmlNode xmlnode = null;
            try {
                xmlnode = xmldoc.SelectSingleNode(theNodeName);
                try {
                    // The text must be a whole number within the Int32 range. Values like "2.0" or
                    // "3000000000" throw, and the default is kept.
                    theVal = Convert.ToInt32(xmlnode.InnerText);
                } catch (Exception e) {
                    errMsg.Add(myName + e.Message + ":" + theNodeName);
                }
            } catch (Exception e) {
                errMsg.Add(myName + e.Message + ":" + theNodeName);
            }
            return theVal;
        }

        /// <summary>
        /// Retrieves a String from the given XMLDocument object 
        /// </summary>
        /// <param name="xmldoc">XmlDocument object to retrieve the node value from</param>
        /// <param name="theNodeName">Name of the node to retrieve its value</param>
        /// <param name="defaultVal">Default value for the given node name, if retrieving it otherwise fails</param>
        /// <param name="errMsg">Reference to a List of String, where errors will be written</param>
        /// <returns>String value</returns>
        public static String getXMLString(XmlDocument xmldoc, string theNodeName, String defaultVal, ref List<String> errMsg) {
            string myName = className + "getXMLString(" + theNodeName + ") ";
            string theVal = defaultVal;

            if (xmldoc == null) {
                errMsg.Add(myName + xmldocNULL);
                return theVal;
            }

            XmlNode xmlnode = null;
            try {
                xmlnode = xmldoc.SelectSingleNode(theNodeName);
                try {
                    // A node that exists but is empty returns "", not the default.
                    theVal = xmlnode.InnerText;
                } catch (Exception e) {
                    errMsg.Add(myName + e.Message + ":" + theNodeName);
                }
            } catch (Exception e) {
                errMsg.Add(myName + e.Message + ":" + theNodeName);
            }
            return theVal;
        }

        /// <summary>
        /// Retrieves a Boolean from the given XMLDocument object 
        /// </summary>
        /// <param name="xmldoc">XmlDocument object to retrieve the node value from</param>
        /// <param name="theNodeName">Name of the node to retrieve its value</param>
        /// <param name="defaultVal">Default value for the given node name, if retrieving it otherwise fails</param>
        /// <param name="errMsg">Reference to a List of String, where errors will be written</param>
        /// <returns>Boolean value</returns>
        public static Boolean getXMLBoolean(XmlDocument xmldoc, string theNodeName, Boolean defaultVal, ref List<String> errMsg) {
            string myName = className + "getXMLBoolean(" + theNodeName + ") ";

            Boolean theVal = defaultVal;

            if (xmldoc == null) {
                errMsg.Add(myName + xmldocNULL);
                return theVal;
            }

            XmlNode xmlnode = null;
            try {
                xmlnode = xmldoc.SelectSingleNode(theNodeName);
                try {
                    // Only "true" or "false" are accepted, ignoring case and surrounding spaces.
                    // Text like "1" or "yes" throws, and the default is kept.
                    theVal = Convert.ToBoolean(xmlnode.InnerText);
                } catch (Exception e) {
                    errMsg.Add(myName + e.Message + ":" + theNodeName);
                }
            } catch (Exception e) {
                errMsg.Add(myName + e.Message + ":" + theNodeName);
            }
            return theVal;
        }

        /// <summary>
        /// Retrieves a Double from the given XMLNode object.
        /// </summary>
        /// <param name="myXMLnode">XMLNode object to retrieve the node value from</param>
        /// <param name="theNodeName">Name of the node to retrieve its value</param>
        /// <param name="defaultVal">Default value for the given node name, if retrieving it otherwise fails</param>
        /// <param name="errMsg">Reference to a List of String, where errors will be written</param>
        public static Double getXMLDouble(XmlNode myXMLnode, string theNodeName, Double defaultVal, ref List<String> errMsg) {
            string myName = className + "getXMLDouble(" + theNodeName + ") ";

            Double theVal = defaultVal;

            if (myXMLnode == null) {
                errMsg.Add(myName + xmlnodeNULL);
                return theVal;
            }
            XmlNode node;

            try {
                // The XPath is evaluated relative to myXMLnode, so a bare name selects a direct
                // child of that node.
                node = myXMLnode.SelectSingleNode(theNodeName);
                try {
                    theVal = Convert.ToDouble(node.InnerText);
                } catch (Exception e) {
                    errMsg.Add(myName + e.Message + ":" + theNodeName);
                }
            } catch (Exception e) {
                errMsg.Add(myName + e.Message + ":" + theNodeName);
            }
            return theVal;
        }

        /// <summary>
        /// Retrieves an Integer from the given XMLNode object.
        /// </summary>
        /// <param name="myXMLnode">XMLNode object to retrieve the node value from</param>
        /// <param name="theNodeName">Name of the node to retrieve its value</param>
        /// <param name="defaultVal">Default value for the given node name, if retrieving it otherwise fails</param>
        /// <param name="errMsg">Reference to a List of String, where errors will be written</param>
        public static int getXMLInteger(XmlNode myXMLnode, string theNodeName, int defaultVal, ref List<string> errMsg) {
            string myName = className + "getXMLInteger(" + theNodeName + ") ";

            int theVal = defaultVal;

            if (myXMLnode == null) {
                errMsg.Add(myName + xmlnodeNULL);
                return theVal;
            }
            XmlNode node;

            try {
                node = myXMLnode.SelectSingleNode(theNodeName);
                try {
                    theVal = Convert.ToInt32(node.InnerText);
                } catch (Exception e) {
                    errMsg.Add(myName + e.Message + ":" + theNodeName);
                }
            } catch (Exception e) {
                errMsg.Add(myName + e.Message + ":" + theNodeName);
            }
            return theVal;
        }

        /// <summary>
        /// Retrieves a string from the given XMLNode object.
        /// </summary>
        /// <param name="myXMLnode">XMLNode object to retrieve the node value from</param>
        /// <param name="theNodeName">Name of the node to retrieve its value</param>
        /// <param name="defaultVal">Default value for the given node name, if retrieving it otherwise fails</param>
        /// <param name="errMsg">Reference to a List of String, where errors will be written</param>
        public static string getXMLString(XmlNode myXMLnode, string theNodeName, string defaultVal, ref List<string> errMsg) {
            string myName = className + "getXMLString(" + theNodeName + ") ";

            string theVal = defaultVal;

            if (myXMLnode == null) {
                errMsg.Add(myName + xmlnodeNULL);
                return theVal;
            }
            XmlNode node;

            try {
                node = myXMLnode.SelectSingleNode(theNodeName);
                try {
                    theVal = node.InnerText;
                } catch (Exception e) {
                    errMsg.Add(myName + e.Message + ":" + theNodeName);
                }
            } catch (Exception e) {
                errMsg.Add(myName + e.Message + ":" + theNodeName);
            }
            return theVal;
        }

        /// <summary>
        /// Retrieves a bool from the given XMLNode object.
        /// </summary>
        /// <param name="myXMLnode">XMLNode object to retrieve the node value from</param>
        /// <param name="theNodeName">Name of the node to retrieve its value</param>
        /// <param name="defaultVal">Default value for the given node name, if retrieving it otherwise fails</param>
        /// <param name="errMsg">Reference to a List of String, where errors will be written</param>
        public static Boolean getXMLBoolean(XmlNode myXMLnode, string theNodeName, Boolean defaultVal, ref List<string> errMsg) {
            string myName = className + "getXMLBoolean(" + theNodeName + ") ";

            Boolean theVal = defaultVal;

            if (myXMLnode == null) {
                errMsg.Add(myName + xmlnodeNULL);
                return theVal;
            }
            XmlNode node;
            double tempVal = 0;

            try {
                node = myXMLnode.SelectSingleNode(theNodeName);
                try {
                    // Text of four or more characters is read as "true" or "false". Shorter text
                    // is treated as a number, and a nonzero number gives true. For example, "1"
                    // gives true and "0" gives false. "" and a non-numeric short word like "yes"
                    // keep the default.
                    if (node.InnerText.Length > 0) {
                        if (node.InnerText.Length >= 4) {
                            theVal = Convert.ToBoolean(node.InnerText);
                        } else if (double.TryParse(node.InnerText, out tempVal)) {
                            theVal = Convert.ToInt32(node.InnerText) != 0;
                        }
                    }
                } catch (Exception e) {
                    theVal = defaultVal;
                    errMsg.Add(myName + e.Message + ":" + theNodeName);
                }
            } catch (Exception e) {
                errMsg.Add(myName + e.Message + ":" + theNodeName);
            }
            return theVal;
        }

        /// <summary>
        /// Writes "true" or "false" in lower case, which the Boolean readers above read back.
        /// </summary>
        public static String BoolToStr(Boolean theVal) {
            return theVal.ToString().ToLower();
        }

        /// <summary>
        /// Appends a child element with the given text, followed by a newline and indent text node,
        /// so the saved file stays indented. It returns false instead of throwing on any failure,
        /// including a null value, name or parent.
        /// </summary>
        public static Boolean createElement(XmlDocument xmlDoc, ref XmlNode parent, string theName, string theValue, string theIndent, string defaultVal) {
            string myName = "Privevel.Utl - XMLReader createElement(xmlDoc,parent," + theName + ", " + theValue + ") ";
            try {
                // An empty value is replaced by defaultVal only when the default is itself
                // non-empty. Otherwise an empty element is written.
                if (theValue.Length < 1) {
                    if (defaultVal.Length > 0) {
                        theValue = defaultVal;
                    }
                }

                // create and append the child node
                XmlNode node = xmlDoc.CreateElement(theName);
                node.AppendChild(xmlDoc.CreateTextNode(theValue));
                parent.AppendChild(node);
                parent.AppendChild(xmlDoc.CreateTextNode(CR + theIndent));
            } catch {
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// State is static, so only one definitions file is loaded at a time. Each Init replaces
        /// the document and clears the earlier errors.
        /// </summary>
        public static class SnapFertilizerLookup {
            private const string myClassName = "Privevel.Utl - XMLReader  SnapFertilizerLookup: ";

            public static bool IsInit = false;

            private static XmlDocument xmldoc;

            public static bool Init(string fileName) {
                string myName = "Privevel.Utl - XMLReader  SnapFertilizerLookup: Init(" + fileName + ") ";
                Boolean initResult = false;

                ClearErrors();

                xmldoc = new XmlDocument();
                // With no resolver, external DTDs and entities in the file are not fetched while
                // it loads.
                xmldoc.XmlResolver = null;
                FileStream fs;

                try {
                    // FileShare.ReadWrite lets the file be read while another process has it open
                    // for writing.
                    fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                } catch (Exception e) {
                    AddError(myName + e.Message);
                    return initResult;
                }

                using (fs) {
                    try {
                        xmldoc.Load(fs);

                        initResult = true;
                    } catch (Exception e) {
                        AddError(myName + e.Message);
                    }
                }

                IsInit = initResult;

                return initResult;
            }

            private static List<string> p_errMessages = new List<string>();

            public static List<String> LastError {
                get { return p_errMessages; }
            }

            public static int ErrorsCount {
                get { return p_errMessages.Count; }
            }

            private static void AddError(string errMsg) {
                // The list is recreated if it is null, so AddError and ClearErrors work even after
                // LastError's list has been set to null elsewhere.
                if (p_errMessages == null) {
                    p_errMessages = new List<string>();
                }
                p_errMessages.Add(errMsg);
            }

            public static void ClearErrors() {
                if (p_errMessages == null) {
                    p_errMessages = new List<string>();
                } else {
                    p_errMessages.Clear();
                }
            }

            /// <summary>
            /// Builds line 0 with the column names and line 1 with the column types, then one
            /// tab-separated line per Fertilizer. The fixed fields are name, solid and density,
            /// followed by each Component's percent in file order. When no Fertilizer nodes exist,
            /// it returns an empty list with no header.
            /// </summary>
            public static List<string> convertToCsv() {
                string myName = "Privevel.Utl - XMLReader  SnapFertilizerLookup: convertToCsv() ";

                string csvFieldsType = "";
                string csvFieldsName = "";

                List<string> csvLines = new List<string>();
                if (!IsInit) {
                    AddError(myName + xmldocNULL);
                    return csvLines;
                }

                XmlNodeList fertsList;

                string csvLine;

                fertsList = xmldoc.SelectNodes("Fertilizers/Fertilizer");
                csvLine = "";
                foreach (XmlNode fert in fertsList) {
                    // A Fertilizer missing its name, solid or density attribute, or a Component
                    // missing name or percent, throws here, and this method does not catch it.
                    string tempFertName = fert.Attributes["name"].Value.ToString();

                    string tempLine = tempFertName + "\t" + fert.Attributes["solid"].Value.ToString()+ "\t" + fert.Attributes["density"].Value.ToString();
                    // The header is rebuilt for every fertilizer, so the header lines describe the
                    // components of the last fertilizer only. Rows with a different component
                    // count do not match it.
                    csvFieldsType = "Text,Boolean,Real";
                    csvFieldsName = "Name,IsSolid,Density";

                    csvLine = tempLine;

                    foreach (XmlNode additive in fert.SelectNodes("Formulation/Component")) {
                        string tempName = additive.Attributes["name"].Value.ToString();
                        csvFieldsType += ",Real";
                        csvFieldsName += "," + tempName;
                        csvLine += "\t" + additive.Attributes["percent"].Value.ToString();
                    }

                    if (!csvLine.Equals("")) {
                        csvLines.Add(csvLine);
                    }
                }

                // The names line is inserted last at index 0, so it ends up first and the types
                // line comes second.
                if (csvLines.Count > 0) {
                    csvLines.Insert(0, csvFieldsType);
                    csvLines.Insert(0, csvFieldsName);
                }

                return csvLines;
            }
        }
    }
}
