using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Drawing;

namespace FWUModule
{
    public partial class CFWUDataManager : IDisposable
    {
        //*********************************************************************
        #region Private members

        private RalteRia.CLogManager m_hLogManager;
        /// <summary>
        /// Filled by readConfig according to the root element name, read by the display helpers and
        /// released by Dispose; each stays null until a file of that type has been read.
        /// </summary>
        public CFWUConfiguration m_hUnknownConfig;
        public CFWUConfiguration m_hDefaultConfig;
        public CFWUConfiguration m_hValidConfig;
        /// <summary>
        /// Single shared instance; the constructor is private so getInstance is the only way to
        /// obtain one.
        /// </summary>
        private static CFWUDataManager ms_hActiveInstance;
        #endregion Private members
        //*********************************************************************

        //*********************************************************************
        #region Getters and Setters
        //*********************************************************************

        /// <summary>
        /// Method to get the Active instance
        /// </summary>
        /// <returns></returns>
        public static CFWUDataManager getInstance()
        {
            // Lazy creation with no locking, so the first call must not race with another thread.
            if (null == ms_hActiveInstance)
            {
                ms_hActiveInstance = new CFWUDataManager();
            }
            return ms_hActiveInstance;
        }
        #endregion Getters and Setters
        //*********************************************************************

        //*********************************************************************
        #region Private methods
        //*********************************************************************

        /// <summary>
        /// private MEthod to delete the pointers if it is not null
        /// </summary>
        private void releaseResources()
        {
            // Each slot is disposed and nulled so a second Dispose, or a dispose after a partial
            // read, does nothing.
            if (null != m_hValidConfig)
            {
                m_hValidConfig.Dispose();
                m_hValidConfig = null;
            }

            if (null != m_hDefaultConfig)
            {
                m_hDefaultConfig.Dispose();
                m_hDefaultConfig = null;
            }

            if (null != m_hUnknownConfig)
            {
                m_hUnknownConfig.Dispose();
                m_hUnknownConfig = null;
            }
        }

        /// <summary>
        /// Method to get the Config type
        /// </summary>
        /// <param name="f_hParentNode"></param>
        /// <returns></returns>
        private void getConfigType(XmlElement f_hParentNode, ref CFWUConfiguration f_hConfigInUse)
        {
            // variable to hold the current Config instance
            CFWUConfiguration hConfig = null;

            // Stays null when the root name matches none of the three types, which readConfig
            // treats as an unreadable file.
            hConfig = null;

            try
            {
                // Root names are compared case-insensitively; the matching slot is replaced by a
                // new configuration, so reading a second file of the same type drops the previous
                // object without disposing it.
                if (0 == string.Compare(f_hParentNode.Name, NorreTro.CFWUpdateStrings.FWU_VALID_CONFIG_TYPE, true))
                {
                    m_hValidConfig = new CFWUConfiguration(NorreTro.FWUConfigType.FWUCONFIG_FROM_VALIDCONFIGFILE);
                    hConfig = m_hValidConfig;
                }
                else if (0 == string.Compare(f_hParentNode.Name, NorreTro.CFWUpdateStrings.FWU_DEFAULT_CONFIG_TYPE, true))
                {
                    m_hDefaultConfig = new CFWUConfiguration(NorreTro.FWUConfigType.FWUCONFIG_FROM_DEFAULTCONFIGFILE);
                    hConfig = m_hDefaultConfig;
                }
                else if (0 == string.Compare(f_hParentNode.Name, NorreTro.CFWUpdateStrings.FWU_UNKNOWN_CONFIG_TYPE, true))
                {
                    m_hUnknownConfig = new CFWUConfiguration(NorreTro.FWUConfigType.FWUCONFIG_STATE_UNKNOWN);
                    hConfig = m_hUnknownConfig;
                }

                // Assigned only when no exception occurs; on failure the caller's reference keeps
                // the value it had.
                f_hConfigInUse = hConfig;

            }
            catch (System.Exception ex)
            {
                writeToLog("CFWUDataManager::getConfigType()", "Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Method to get the file details
        /// </summary>
        /// <param name="f_hParentNode"></param>
        /// <param name="f_hConfigInUse"></param>
        private void getFileDetails(XmlNode f_hParentNode, ref CFWUConfiguration f_hConfigInUse)
        {
            // variable to hold the next sibling node
            XmlNode hNode = null;

            // Only the file-details node is handled; any other node leaves the configuration
            // untouched.
            if (0 != string.Compare(f_hParentNode.Name, NorreTro.CFWUpdateStrings.FWU_CONFIG_FILEDETAILS, true))
            {
                return;
            }

            try
            {
                hNode = f_hParentNode.FirstChild;
                while (null != hNode)
                {
                    if (XmlNodeType.Comment == hNode.NodeType)
                    {
                        // continue
                    }
                    else if (0 == string.Compare(hNode.Name, NorreTro.CFWUpdateStrings.FWU_HEADSET_PREFIX, true))
                    {
                        // The prefix text is taken from the first child, so a comment before the
                        // text, or an empty element, gives the wrong value or a null that ends the
                        // loop through the catch below.
                        XmlNode hHeadsetPrefix = hNode.FirstChild;
                        f_hConfigInUse.m_hStrHeadsetPrefix = hHeadsetPrefix.InnerText;
                    }
                    else if (0 == string.Compare(hNode.Name, NorreTro.CFWUpdateStrings.FWU_BASESTATION_PREFIX, true))
                    {
                        XmlNode hBaseStationPrefix = hNode.FirstChild;
                        f_hConfigInUse.m_hStrBasestationPrefix = hBaseStationPrefix.InnerText;
                    }
                    // An exception partway through keeps the prefixes already read and skips the
                    // rest.
                    hNode = hNode.NextSibling;
                }
            }
            catch (System.Exception ex)
            {
                writeToLog("CFWUDataManager::getFileDetails()", "Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Method to update the data within the config structure
        /// </summary>
        /// <param name="f_hParentNode"></param>
        /// <param name="f_hElement">element to fill with the data of the node</param>
        private void readElement(XmlNode f_hParentNode, ref CFWUElement f_hElement)
        {
            // variable to hold the next sibling node
            XmlNode hNode = null;
            // Local copy so readThisElement can be given a ref without replacing the caller's
            // element.
            CFWUElement feElement = null;

            hNode = f_hParentNode.FirstChild;
            feElement = f_hElement;
            while (null != hNode)
            {
                if (XmlNodeType.Comment == hNode.NodeType)
                {
                    // continue
                }
                else
                {
                    // Each child is handled by name; unknown names fall through readThisElement
                    // without effect.
                    this.readThisElement(hNode.Name, ref feElement, hNode);
                }

                hNode = hNode.NextSibling;
            }
        }

        /// <summary>
        /// Method to update the data within the config structure
        /// </summary>
        /// <param name="f_hStrElementName">Name of the element</param>
        /// <param name="f_hConfigInUse">the current config file which is being read</param>
        /// <param name="f_hParentNode">parentnode</param>
        private void readThisElement(string f_hStrElementName, ref CFWUElement f_hConfigInUse, XmlNode f_hParentNode)
        {
            // Any failure, such as a missing child node or a failed cast, is only logged, so one
            // bad detail leaves the element partly filled while the next detail is still read.
            try
            {
                // variable to hold the current child node
                XmlNode hNode = null;

                // variable to hold the config element type
                NorreTro.ConfigFileElementType eElementType;

                // variable to hold the child node of a child node
                XmlNode hSubChildNode;

                // variable to hold the col Item
                CFWUMessageDetails hColElement = null;

                // variable to hold the text item
                CFWUMessageDetails hTextElement = null;

                // variable to hold the font size item
                CFWUMessageDetails hFontSizeElement = null;

                // variable to hold the Value item
                CFWUElementWithValue hValueElement = null;

                // variable to hold the list item
                CFWUElementWithList hListElement = null;

                // variable to hold the list item
                string hStrData = null;

                // Null for an empty element, which makes the InnerText reads below throw into the
                // catch.
                hNode = f_hParentNode.FirstChild;
                eElementType = f_hConfigInUse.getElementType();

                // The update, hidden and locked flags are true only when the text matches the bold
                // marker string, compared case-insensitively; any other text sets false.
                if (0 == string.Compare(f_hStrElementName, NorreTro.CFWUpdateStrings.FWU_UPDATE_VALUE, true))
                {
                    // check if the node should be updated
                    if (0 == string.Compare(hNode.InnerText, NorreTro.CFWUpdateStrings.FWU_MESSAGE_TEXTSTYLE_IS_BOLD, true))
                    {
                        f_hConfigInUse.m_boUpdateValue = true;
                    }
                    else
                    {
                        f_hConfigInUse.m_boUpdateValue = false;
                    }
                }
                else if (0 == string.Compare(f_hStrElementName, NorreTro.CFWUpdateStrings.FWU_HIDDEN_VALUE, true))
                {
                    // check if the node should be hidden
                    if (0 == string.Compare(hNode.InnerText, NorreTro.CFWUpdateStrings.FWU_MESSAGE_TEXTSTYLE_IS_BOLD, true))
                    {
                        f_hConfigInUse.m_boHideValue = true;
                    }
                    else
                    {
                        f_hConfigInUse.m_boHideValue = false;
                    }
                }
                else if (0 == string.Compare(f_hStrElementName, NorreTro.CFWUpdateStrings.FWU_LOCKED_VALUE, true))
                {
                    // check if the node should be locked
                    if (0 == string.Compare(hNode.InnerText, NorreTro.CFWUpdateStrings.FWU_MESSAGE_TEXTSTYLE_IS_BOLD, true))
                    {
                        f_hConfigInUse.m_boLockValue = true;
                    }
                    else
                    {
                        f_hConfigInUse.m_boLockValue = false;
                    }
                }
                else if (0 == string.Compare(f_hStrElementName, NorreTro.CFWUpdateStrings.FWU_MESSAGE_ELEMENT_COLOR, true))
                {
                    // check if the element is a string type
                    if (NorreTro.ConfigFileElementType.FWU_CONFIG_FILE_ELEMENT_IS_STRING != eElementType &&
                        NorreTro.ConfigFileElementType.FWU_CONFIG_FILE_ELEMENT_IS_MESSAGE != eElementType)
                    {
                        // Style details are applied only to string and message elements, so
                        // details with another type keep their defaults.
                        return;
                    }
                    hColElement = f_hConfigInUse as CFWUMessageDetails;
                    // An unknown colour name does not throw here; Color.FromName returns a colour
                    // whose name is kept but whose channels are all zero.
                    Color hEleColor = Color.FromName(hNode.InnerText);
                    hColElement.m_Color = hEleColor;
                }
                else if (0 == string.Compare(f_hStrElementName, NorreTro.CFWUpdateStrings.FWU_MESSAGE_ELEMENT_BOLDSTYLE, true))
                {
                    // check if the element is a string type
                    if (NorreTro.ConfigFileElementType.FWU_CONFIG_FILE_ELEMENT_IS_STRING != eElementType &&
                        NorreTro.ConfigFileElementType.FWU_CONFIG_FILE_ELEMENT_IS_MESSAGE != eElementType)
                    {
                        return;
                    }
                    hTextElement = f_hConfigInUse as CFWUMessageDetails;
                    if (0 == string.Compare(hNode.InnerText, NorreTro.CFWUpdateStrings.FWU_MESSAGE_TEXTSTYLE_IS_BOLD, true))
                    {
                        hTextElement.m_boSetAsBold = true;
                    }
                    else
                    {
                        hTextElement.m_boSetAsBold = false;
                    }
                }
                else if (0 == string.Compare(f_hStrElementName, NorreTro.CFWUpdateStrings.FWU_MESSAGE_CENTERALIGN, true))
                {
                    // check if the element is a string type
                    if (NorreTro.ConfigFileElementType.FWU_CONFIG_FILE_ELEMENT_IS_STRING != eElementType &&
                        NorreTro.ConfigFileElementType.FWU_CONFIG_FILE_ELEMENT_IS_MESSAGE != eElementType)
                    {
                        return;
                    }
                    hTextElement = f_hConfigInUse as CFWUMessageDetails;
                    if (0 == string.Compare(hNode.InnerText, NorreTro.CFWUpdateStrings.FWU_MESSAGE_TEXTSTYLE_IS_BOLD, true))
                    {
                        hTextElement.m_boCenterAlignText = true;
                    }
                    else
                    {
                        hTextElement.m_boCenterAlignText = false;
                    }
                }
                else if (0 == string.Compare(f_hStrElementName, NorreTro.CFWUpdateStrings.FWU_MESSAGE_ELEMENT_FONTSIZE, true))
                {
                    // check if the element is a string type
                    if (NorreTro.ConfigFileElementType.FWU_CONFIG_FILE_ELEMENT_IS_STRING != eElementType &&
                        NorreTro.ConfigFileElementType.FWU_CONFIG_FILE_ELEMENT_IS_MESSAGE != eElementType)
                    {
                        return;
                    }
                    hFontSizeElement = f_hConfigInUse as CFWUMessageDetails;
                    // Parsed with the current culture, so a decimal separator that differs from
                    // the machine setting fails or is misread; a failure leaves the size
                    // unchanged.
                    hFontSizeElement.m_fSize = System.Convert.ToSingle(hNode.InnerText);
                }
                else if (0 == string.Compare(f_hStrElementName, NorreTro.CFWUpdateStrings.FWU_MESSAGETEXT, true))
                {
                    // check if the element is a string type
                    if (NorreTro.ConfigFileElementType.FWU_CONFIG_FILE_ELEMENT_IS_STRING != eElementType &&
                        NorreTro.ConfigFileElementType.FWU_CONFIG_FILE_ELEMENT_IS_MESSAGE != eElementType)
                    {
                        return;
                    }
                    hTextElement = f_hConfigInUse as CFWUMessageDetails;
                    hTextElement.m_hStrMessageText = hNode.InnerText;
                }
                else if (0 == string.Compare(f_hStrElementName, NorreTro.CFWUpdateStrings.FWU_ELEMENT_DATA_VALUE, true))
                {
                    // No type check here; if the element is not a value element the cast gives
                    // null and the write throws into the catch.
                    hValueElement = f_hConfigInUse as CFWUElementWithValue;
                    hValueElement.m_hStrValue = hNode.InnerText;
                }
                else if (0 == string.Compare(f_hStrElementName, NorreTro.CFWUpdateStrings.FWU_DATA_LIST, true))
                {
                    // check if the element is a List type
                    if (NorreTro.ConfigFileElementType.FWU_CONFIG_FILE_ELEMENT_IS_LIST != eElementType)
                    {
                        return;
                    }
                    // The list is filled from the first child onward while sibling names match the
                    // data tag; the first non-matching node, including a comment, ends the list.
                    hListElement = f_hConfigInUse as CFWUElementWithList;
                    hSubChildNode = hNode;
                    while (null != hSubChildNode && 0 == string.Compare(hSubChildNode.Name, NorreTro.CFWUpdateStrings.FWU_DATA, true))
                    {
                        hStrData = hSubChildNode.InnerText;
                        // Values are appended, never cleared, so reading the same element twice
                        // doubles the list.
                        hListElement.m_hlstData.Add(hStrData);
                        hSubChildNode = hSubChildNode.NextSibling;
                    }
                }
            }
            catch (System.Exception ex)
            {
                writeToLog("CFWUDataManager::readThisElement()", "Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Method to Update a given value to the node
        /// </summary>
        /// <param name="f_hXmlDocument"></param>
        /// <param name="f_hStrElementString"></param>
        /// <param name="f_hStrElementName"></param>
        /// <param name="f_hStrDetailString"></param>
        /// <param name="f_hStrDataToWrite"></param>
        private void updateValueToNode(XmlDocument f_hXmlDocument, string f_hStrElementString,
                                        string f_hStrElementName, string f_hStrDetailString, string f_hStrDataToWrite)
        {
            // variable to hold a node
            XmlNode hNode;

            // string to receive the Messages from config file
            XmlNodeList hXmlNodeList = null;

            // iterate variables
            System.Collections.IEnumerator hEnum1, hEnum2 = null;

            // breakOuterLoop marks that a node with the wanted name attribute was found; only the
            // first such node is updated.
            bool updatedSuccessfully, breakOuterLoop = false;

            XmlAttributeCollection hAttribCollection = null;

            XmlAttribute hAttribute = null;

            hNode = null;

            XmlNode hSubNode = null;

            XmlElement hNewElement = null;

            try
            {
                hXmlNodeList = f_hXmlDocument.GetElementsByTagName(f_hStrElementString);

                if (hXmlNodeList.Count > 0)
                {
                    updatedSuccessfully = false;

                    hEnum1 = hXmlNodeList.GetEnumerator();
                    while (hEnum1.MoveNext() && (false == breakOuterLoop))
                    {
                        hNode = hEnum1.Current as XmlNode;
                        hAttribCollection = hNode.Attributes;
                        // Nodes lacking the name attribute are skipped rather than failing the
                        // search.
                        hAttribute = hAttribCollection[NorreTro.CFWUpdateStrings.FWU_ELEMENT_NAME];
                        if (null == hAttribute)
                        {
                            continue;
                        }

                        // Name match here is case-sensitive, unlike the case-insensitive matching
                        // used when reading.
                        if (0 == string.Compare(hAttribute.Value, f_hStrElementName))
                        {
                            breakOuterLoop = true;
                            hEnum2 = hNode.GetEnumerator();
                            while (hEnum2.MoveNext())
                            {
                                hSubNode = hEnum2.Current as XmlNode;
                                // Only the first child with the detail name is changed; the detail
                                // name match is case-sensitive too.
                                if (0 == string.Compare(f_hStrDetailString, hSubNode.Name))
                                {
                                    hSubNode.InnerText = f_hStrDataToWrite;
                                    updatedSuccessfully = true;
                                    break;
                                }
                            }
                        }
                    }

                    // A detail missing from a found node is appended as a new last child; if no
                    // node matched, the document is left unchanged.
                    if (breakOuterLoop && !updatedSuccessfully)
                    {
                        // the details doesnt exist in xml file
                        hNewElement = f_hXmlDocument.CreateElement(f_hStrDetailString);
                        hNewElement.InnerText = f_hStrDataToWrite;

                        // hNode still holds the matched node because the outer loop stops right
                        // after finding it.
                        hNode.InsertAfter(hNewElement, hNode.LastChild);
                    }
                }
            }
            catch (System.Exception ex)
            {
                writeToLog("CFWUDataManager::updateValueToNode()", "Error: " + ex.Message);
            }
        }
        #endregion Private methods
        //*********************************************************************

        //*********************************************************************
        #region Public methods
        //*********************************************************************

        /// <summary>
        /// Method to read the Config file and fill up the config types
        /// </summary>
        /// <param name="f_hStrFilePath"></param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool readConfig(string f_hStrFilePath)
        {
            // check for NULL
            if (String.IsNullOrEmpty(f_hStrFilePath))
            {
                // An empty path or missing file returns false without logging and leaves all three
                // configurations as they were.
                return false;
            }

            // check if the file exists
            if (false == System.IO.File.Exists(f_hStrFilePath))
            {
                return false;
            }

            // variable to hold the current Root element
            XmlElement hRootElement = null;

            // variable to hold the current Config instance
            CFWUConfiguration hConfig = null;

            // variable to hold a child node
            XmlNode hChildNode = null;

            // variable to hold a child node
            XmlNode hNode = null;

            // variable to hold the xml doc
            XmlDocument hXmlDoc = null;

            // Type of the file
            string hStrValue = null;

            // tmp variable
            XmlNode hSubChildNode = null;

            // attribute collection
            XmlAttributeCollection hAttribCollection = null;

            // attribute
            XmlAttribute hAttribute = null;

            // attribute
            XmlAttribute hNameAttribute = null;

            // tmp string
            string hStrCategory = null;

            // variable to hold the file stream
            FileStream hFileStream = null;

            // new Config element
            CFWUElement hCfgElement = null;

            hNode = null;

            hSubChildNode = null;

            hAttribCollection = null;

            hAttribute = null;

            hNameAttribute = null;

            NorreTro.ConfigFileElementType eElementType;

            bool boRetVal = true;

            Exception exToCatch = null;

            try
            {
                hConfig = null;

                hXmlDoc = new XmlDocument();
                // Opened for reading only, sharing read access with other processes.
                hFileStream = System.IO.File.Open(f_hStrFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                hXmlDoc.Load(hFileStream);

                // get the root node
                hRootElement = hXmlDoc.DocumentElement;

                // check if it is a valid config
                this.getConfigType(hRootElement, ref hConfig);

                // check for null
                if (null == hConfig)
                {
                    // Thrown so the catch logs it and the method returns false; the file stream is
                    // still closed in finally.
                    throw new System.Exception("Cant read config file as type is unknown.");
                }

                // set the file name
                hConfig.m_hStrFileName = f_hStrFilePath;

                // get the child node
                hChildNode = hRootElement.FirstChild;

                // iterate the child nodes
                while (null != hChildNode)
                {
                    // Comments and whitespace text between sections are skipped; all other
                    // children are handled by name.
                    if (XmlNodeType.Comment == hChildNode.NodeType)
                    {
                        // continue
                    }
                    else if (XmlNodeType.Text == hChildNode.NodeType)
                    {
                        // continue
                    }
                    else if (0 == string.Compare(hChildNode.Name, NorreTro.CFWUpdateStrings.FWU_FIRMWARE_ADAPTER_TYPE, true))
                    {
                        // The adapter number is read from the first child; a non-numeric value
                        // throws and aborts the rest of the read, leaving a partly filled
                        // configuration in its slot.
                        hNode = hChildNode.FirstChild;
                        hStrValue = hNode.InnerText;
                        // The integer is cast to the enum without range checking, so any number is
                        // accepted.
                        hConfig.m_eAdapter = (NorreTro.FWUAdapter)System.Convert.ToInt32(hStrValue);
                    }
                    else if (0 == string.Compare(hChildNode.Name, NorreTro.CFWUpdateStrings.FWU_UPGRADE_TIMEOUT, true))
                    {
                        hNode = hChildNode.FirstChild;
                        hStrValue = hNode.InnerText;
                        // An upgrade timeout of, for example, "30" is stored as 30; its unit is
                        // whatever the consumers of m_lUpgradeTimeout use.
                        hConfig.m_lUpgradeTimeout = System.Convert.ToInt32(hStrValue);
                    }
                    else if (0 == string.Compare(hChildNode.Name, NorreTro.CFWUpdateStrings.FWU_CONFIG_FILEDETAILS, true))
                    {
                        // get the file details and store that
                        this.getFileDetails(hChildNode, ref hConfig);
                    }
                    else
                    {
                        // Any other child is a category section; its tag name becomes the category
                        // of the elements inside it.
                        hStrCategory = hChildNode.Name;
                        hSubChildNode = hChildNode.FirstChild;

                        while (null != hSubChildNode)
                        {
                            if (0 == string.Compare(hSubChildNode.Name, NorreTro.CFWUpdateStrings.FWU_ELEMENT,
                                                true))
                            {
                                // variable to hold the type of element
                                eElementType = NorreTro.ConfigFileElementType.FWU_CONFIG_FILE_ELEMENT_IS_UNKNOWN;

                                hAttribCollection = hSubChildNode.Attributes;
                                // An element without a type attribute stays unknown and is
                                // skipped.
                                hAttribute = hAttribCollection[NorreTro.CFWUpdateStrings.FWU_ELEMENT_TYPE];
                                hNameAttribute = hAttribCollection[NorreTro.CFWUpdateStrings.FWU_ELEMENT_NAME];

                                if (null != hAttribute)
                                {
                                    // check if it is a display or a simple
                                    if (0 == string.Compare(hAttribute.Value, NorreTro.CFWUpdateStrings.FWU_ELEMENT_TYPE_DISPLAY, true) ||
                                        0 == string.Compare(hAttribute.Value, NorreTro.CFWUpdateStrings.FWU_ELEMENT_TYPE_SIMPLE, true))
                                    {
                                        // Display and simple elements are both stored as messages.
                                        eElementType = NorreTro.ConfigFileElementType.FWU_CONFIG_FILE_ELEMENT_IS_MESSAGE;
                                    }
                                    else if (0 == string.Compare(hAttribute.Value, NorreTro.CFWUpdateStrings.FWU_ELEMENT_TYPE_LIST, true))
                                    {
                                        eElementType = NorreTro.ConfigFileElementType.FWU_CONFIG_FILE_ELEMENT_IS_LIST;
                                    }
                                    else if (0 == string.Compare(hAttribute.Value, NorreTro.CFWUpdateStrings.FWU_ELEMENT_TYPE_STRING, true))
                                    {
                                        eElementType = NorreTro.ConfigFileElementType.FWU_CONFIG_FILE_ELEMENT_IS_STRING;
                                    }
                                    else if (0 == string.Compare(hAttribute.Value, NorreTro.CFWUpdateStrings.FWU_ELEMENT_TYPE_VALUE, true))
                                    {
                                        eElementType = NorreTro.ConfigFileElementType.FWU_CONFIG_FILE_ELEMENT_IS_VALUE;
                                    }
                                }

                                // check if the type is known before creating a element
                                if (eElementType != NorreTro.ConfigFileElementType.FWU_CONFIG_FILE_ELEMENT_IS_UNKNOWN)
                                {
                                    // The name attribute is assumed present once the type is
                                    // known; a missing name throws and ends the whole read.
                                    hCfgElement = hConfig.createElement(hNameAttribute.Value, eElementType, hStrCategory);

                                    readElement(hSubChildNode, ref hCfgElement);
                                }
                            }

                            hSubChildNode = hSubChildNode.NextSibling;
                        }
                    }

                    hChildNode = hChildNode.NextSibling;
                }

                // close the file
                hFileStream.Close();
            }
            catch (Exception ex)
            {
                // Kept so the message can be logged; the error is reported to callers only as a
                // false return.
                exToCatch = ex;
                writeToLog("CFWUDataManager::readConfig()", "Error: " + exToCatch.Message);
                boRetVal = false;
            }
            finally
            {
                // close the file
                if (null != hFileStream)
                {
                    // Closed both here and in the try block; closing an already closed FileStream
                    // has no effect.
                    hFileStream.Close();
                }
            }

            return boRetVal;
        }

        /// <summary>
        /// Method to write the given data to a config file
        /// </summary>
        /// <param name="f_eConfigType"></param>
        /// <param name="f_hUIChanges"></param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool writeToConfig(NorreTro.FWUConfigType f_eConfigType, System.Collections.Generic.IDictionary<string, object> f_hUIChanges)
        {
            // check for the right config type
            if (NorreTro.FWUConfigType.FWUCONFIG_FROM_VALIDCONFIGFILE != f_eConfigType)
            {
                // Only the valid configuration can be written back; the other two are read-only
                // here.
                return false;
            }

            // check for config type
            CFWUConfiguration hConfigInUse = m_hValidConfig;
            if (null == hConfigInUse)
            {
                return false;
            }

            //Get the filename from the config
            string hStrFileName = hConfigInUse.m_hStrFileName;

            // check for null
            if (String.IsNullOrEmpty(hStrFileName))
            {
                return false;
            }

            // check if the file exists
            if (false == System.IO.File.Exists(hStrFileName))
            {
                return false;
            }

            // check for null
            if (null == f_hUIChanges)
            {
                return false;
            }

            // An empty change set counts as success and the file is not touched.
            if (0 >= f_hUIChanges.Count)
            {
                return true;
            }

            // variable to hold the xml doc
            System.Xml.XmlDocument hXmlDoc = null;

            // variable to hold the full resource name
            string hStrHeadsetItemName;

            // an element received from the UI
            System.Collections.Generic.IDictionary<string, object> hAnElement;

            // an current element
            CFWUElement hCurrentElement = null;

            // iterator
            int i = 0;

            int j = 0;

            // iterate
            System.Collections.Generic.IEnumerator<string> hEnumerator;

            // iterate2
            System.Collections.Generic.IEnumerator<string> hEnumerator2;

            // name of a detail
            String hDetailName;

            // name of a detail value
            string hDetailValue;

            // A Value Element with config file
            CFWUElementWithValue hValElementInConfigFile;

            // data of the detail element
            string hStrDetailValueToWrite;

            // tmp string
            string hTmpStr = null;

            hDetailValue = null;

            hAnElement = null;

            hEnumerator = null;

            hTmpStr = null;

            hStrHeadsetItemName = null;

            hValElementInConfigFile = null;

            Exception ex = null;

            try
            {
                // open the file
                hXmlDoc = new System.Xml.XmlDocument();
                // Reloaded from disk so that edits go into the current file rather than rebuilding
                // it from memory.
                hXmlDoc.Load(hStrFileName);

                hEnumerator = f_hUIChanges.Keys.GetEnumerator();
                // Loops by Count with manual MoveNext, so the dictionary must not change during
                // the call.
                for (i = 0; i < f_hUIChanges.Count; i++)
                {
                    hEnumerator.MoveNext();

                    hStrHeadsetItemName = hEnumerator.Current;
                    hCurrentElement = hConfigInUse.getElement(hStrHeadsetItemName);
                    if (null == hCurrentElement)
                    {
                        // Names not known to the loaded configuration are ignored.
                        continue;
                    }

                    // Each value must be a string-keyed dictionary of details; anything else gives
                    // null and the next line throws into the catch.
                    hAnElement = f_hUIChanges[hStrHeadsetItemName] as System.Collections.Generic.IDictionary<string, object>;
                    hEnumerator2 = hAnElement.Keys.GetEnumerator();
                    for (j = 0; j < hAnElement.Count; j++)
                    {
                        hEnumerator2.MoveNext();

                        hDetailName = hEnumerator2.Current;

                        if (0 == string.Compare(NorreTro.CFWUpdateStrings.FWU_UPDATE_VALUE, hDetailName))
                        {
                            // check if the item should be updated or not
                            bool boUpdateValue = (bool)hAnElement[hDetailName];

                            // The file is touched only when the flag really changes, and the
                            // cached element is updated to match so later comparisons stay
                            // correct.
                            if (hCurrentElement.m_boUpdateValue != boUpdateValue)
                            {
                                // check whethet to update it
                                if (boUpdateValue)
                                {
                                    // The same marker strings used for bold style encode true and
                                    // false for this flag.
                                    hTmpStr = NorreTro.CFWUpdateStrings.FWU_MESSAGE_TEXTSTYLE_IS_BOLD;
                                }
                                else
                                {
                                    hTmpStr = NorreTro.CFWUpdateStrings.FWU_MESSAGE_TEXTSTYLE_IS_NOT_BOLD;
                                }

                                // we need to update the xml value
                                this.updateValueToNode(hXmlDoc, NorreTro.CFWUpdateStrings.FWU_ELEMENT, hStrHeadsetItemName,
                                    NorreTro.CFWUpdateStrings.FWU_UPDATE_VALUE, hTmpStr);

                                hCurrentElement.m_boUpdateValue = boUpdateValue;
                            }
                        }
                        else if (0 == string.Compare(NorreTro.CFWUpdateStrings.FWU_ELEMENT_DATA_VALUE, hDetailName))
                        {
                            // check if the element is of a value type only
                            if ((NorreTro.ConfigFileElementType.FWU_CONFIG_FILE_ELEMENT_IS_VALUE != hCurrentElement.getElementType()) &&
                                (NorreTro.ConfigFileElementType.FWU_CONFIG_FILE_ELEMENT_IS_LIST != hCurrentElement.getElementType()))
                            {
                                // Only value and list elements take a data value; the cast below
                                // relies on this check.
                                continue;
                            }

                            hValElementInConfigFile = hCurrentElement as CFWUElementWithValue;
                            hStrDetailValueToWrite = (string)hAnElement[hDetailName];

                            // check whether the value will change or not
                            if (0 != string.Compare(hValElementInConfigFile.m_hStrValue, hStrDetailValueToWrite))
                            {
                                // we need to update the xml value
                                this.updateValueToNode(hXmlDoc, NorreTro.CFWUpdateStrings.FWU_ELEMENT, hStrHeadsetItemName,
                                    NorreTro.CFWUpdateStrings.FWU_ELEMENT_DATA_VALUE, hStrDetailValueToWrite);

                                hValElementInConfigFile.m_hStrValue = hStrDetailValueToWrite;
                            }
                        }
                    }
                }

                // Saved even when some updates failed inside updateValueToNode, since those
                // failures are only logged.
                hXmlDoc.Save(hStrFileName);
            }
            catch (System.Exception exCatch)
            {
                ex = exCatch;
                writeToLog("CFWUDataManager::writeToConfig()", ("Error: " + ex.Message));
                return false;
            }
            finally
            {
            }

            // Returns true only when loading, updating and saving completed without throwing.
            return true;
        }

        /// <summary>
        /// Method to set the Log manager for Logging
        /// </summary>
        /// <param name="f_hLogManager"></param>
        public void setLogManager(RalteRia.CLogManager f_hLogManager)
        {
            // May be null; writeToLog is expected to cope with a missing log manager.
            m_hLogManager = f_hLogManager;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        private CFWUDataManager()
        {
            m_hUnknownConfig = null;
            m_hDefaultConfig = null;
            m_hValidConfig = null;
        }
        #endregion Public methods
        //*********************************************************************

        // IDisposable
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Check whether called from Dispose
            if (disposing)
            {
                // Dispose managed resources (member variables.)
                this.releaseResources();
            }
        }

        // Public implementation of Dispose pattern callable by consumers.
        public void Dispose()
        {
            // Releases all three configurations but does not clear the shared instance, so
            // getInstance keeps returning this disposed object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        //*********************************************************************

    }
}
