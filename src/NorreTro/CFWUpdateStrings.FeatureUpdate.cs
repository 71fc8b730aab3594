using System;

namespace NorreTro
{
    /// <summary>
    /// This class contains strings and values that are used in the PelteZa application are declared and defined here and can be edited to suit
    /// also to future technical modification.
    /// </summary>
    static internal class CFWUpdateStrings
    {
        /// <summary>
        /// Process.GetProcessesByName takes the name without ".exe", which is the form used here.
        /// </summary>
        public static string FWU_API_PROCESS_NAME = "FwuApi";
        

        /// <summary>
        /// This value will hold root node name for firmware upgrade xml file
        /// <?xml version="1.0" encoding="utf-8"?>
        //<PeltezaFWUpgrade>
        /// </summary>
        public static string FWU_CONFIG_ROOT_NODE = "PeltezaFWUpgrade";
 
        /// <summary>
        /// XML element custom file folder
        /// <!-- Custom Folder location i.e. where the files are found-->
        ///<FWDirectory>PDS/ProductConfigs/</FWDirectory>
        /// </summary>
        public static string FWU_DIRECTORY = "FWDirectory";

        /// <summary>
        ///<Headset>Headset</Headset>        
        /// </summary>
        public static string FWU_HEADSET = "Headset";

        /// <summary>
        /// <BaseStation>BaseStation</BaseStation> 
        /// </summary>
        public static string FWU_BASESTATION = "BaseStation";

        /// <summary>
        /// <Region></Region> 
        /// </summary>
        public static string FWU_REGION = "Region";

        /// <summary>
        /// <ConfigType></ConfigType> 
        /// </summary>
        public static string FWU_CONFIG_TYPE = "ConfigType";

        /// <summary>
        /// <FirmwareAdapter></FirmwareAdapter> 
        /// </summary>
        public static string FWU_FIRMWARE_ADAPTER_TYPE = "FirmwareAdapter";
        /// <summary>
        /// xml tag name used to trigger firmware upgrade support
        /// <Element> element  </Element>
        /// Contains <name> tag and <value> tag and we can trigger require event
        /// </summary>
        public static string FWU_ELEMENT = "Element";
        /// <summary>
        /// This value will contains message text to be 
        /// <Element>attribute of Messages</Element>
        /// <Messages>
        ///    <Message name="warning">
        ///      <Text>
        ///        <Value>You will get wet feet</Value>
        ///      </Text>
        ///    </Message>
        ///  </Messages>
        /// </summary>
        public static string FWU_MESSAGETEXT = "Text";
        /// <summary>
        /// This value will hold message node name in xml file
        /// Under the element of Messages
        /// <Message Name="warning">
        /// </summary>
        public static string FWU_MESSAGENAME_WARNING = "warning";
        /// <summary>
        /// This value will hold message node name in xml file
        /// Under the element of Messages
        /// <Message Name="upgradeFailed"> 
        /// </summary>
        public static string FWU_MESSAGENAME_UPGRADEFAILED = "upgradeFailed";
        /// <summary>
        /// This value will hold message node name in xml file
        /// Under the element of Messages
        /// <Message Name="upgradeDone">
        /// </summary>
        public static string FWU_MESSAGENAME_UPGRADEDONE = "upgradeDone";
        /// <summary>
        /// This value will hold message node name in xml file
        /// Under the element of Messages
        /// <Message Name="Details"> 
        /// </summary>
        public static string FWU_MESSAGENAME_TEXTDETAILS = "Details";
        /// <summary>
        /// This value will hold element nodes name in xml file
        /// <Element Name="FirmwareVersion">
        /// </summary>
        public static string FWU_FIRMWARE_VERSION = "FirmwareVersion";
        /// <summary>
        /// This value will hold element nodes name in xml file
        //  <Element Name="BaseStationVersion">
        /// </summary>
        public static string FWU_BASESTATIONVERSION = "BaseStationVersion";
        /// <summary>
        /// This value will hold element nodes name in xml file
        /// <Element Name="HeadsetVersion">
        /// </summary>
        public static string FWU_HEADSETVERSION = "HeadsetVersion";

        /// <summary>
        /// This value will hold element nodes name in xml file
        /// <Element Name="InterfaceBoardVersion">
        /// </summary>
        public static string FWU_INTERFACEBOARDVERSION = "InterfaceBoardVersion";
        /// <summary>
        /// This value will hold element nodes name in xml file
        /// <Element Name="FirmwareFileDetails">
        /// </summary>
        public static string FWU_CONFIG_FILEDETAILS = "FirmwareFileDetails";
        /// <summary>
        /// This value will hold element nodes name in xml file
        //   <Add Name="HeadsetPrefix"> 
        /// </summary>
        public static string FWU_HEADSET_PREFIX = "HeadsetPrefix";
        /// <summary>
        /// This value will hold element nodes name in xml file
        /// <Add Name="BaseStationPrefix">
        /// </summary>
        public static string FWU_BASESTATION_PREFIX = "BaseStationPrefix";

        /// <summary>
        /// This value will hold value for Update
        /// <Element Name="DW7000CtrlPanelLocked" Update="Hidden" >
        /// </summary>
        public static string FWU_UPDATE_VALUE = "Update";
        /// <summary>
        /// This value will hold value for Hidden
        /// <Element Name="DW7000CtrlPanelLocked" Update="Hidden">
        /// </summary>
        public static string FWU_HIDDEN_VALUE = "Hidden";
        /// <summary>
        /// This value will hold value for Locked.
        /// <Element Name="DW7000CtrlPanelLocked" Update="Locked"
        /// </summary>
        public static string FWU_LOCKED_VALUE = "Locked";
        /// <summary>
        /// This value will hold value for ElementValue.
        /// <Element Name="DW7000CtrlPanelLocked" ElementValue=30
        /// </summary>
        public static string FWU_ELEMENT_DATA_VALUE = "ElementValue";
        /// <summary>
        /// This value will hold tag value for FeatureUpdate
        /// </summary>
        public static string FWU_FEATURE_UPDATE = "FeaturesUpdate";
        /// <summary>
        /// This value will hold tag value for Authentication code.
        /// <AuthenticationCode>1234</AuthenticationCode>
        /// </summary>
        public static string FWU_AUTHENTICATION_CODE = "AuthenticationCode";
        /// <summary>
        /// This value will hold tag value for List
        /// <List>
        /// </summary>
        public static string FWU_DATA_LIST = "List";
        /// <summary>
        /// This value will hold tag value for Data
        /// <Data Name="AutomaticTaskHandlingSuggestEndCall" >
        /// </summary>
        public static string FWU_DATA = "Data";
        /// <summary>
        /// This value will hold timeout name value inside the XML file
        /// </summary>
        public static string FWU_UPGRADE_TIMEOUT = "UpgradeTimeout";
        /// <summary>
        /// This value will hold node value which has valid config info
        /// <PeltezaFWUValidConfig>
        /// </summary>
        public static string FWU_VALID_CONFIG_TYPE = "PeltezaFWUValidConfig";
        /// <summary>
        /// This value will hold node value which has default config info
        /// <PeltezaFWUDefaultConfig>
        /// </summary>
        public static string FWU_DEFAULT_CONFIG_TYPE = "PeltezaFWUDefaultConfig";
        /// <summary>
        /// This value will hold node value which has unknown config info
        /// <PeltezaFWUUnknownConfig>
        /// </summary>
        public static string FWU_UNKNOWN_CONFIG_TYPE = "PeltezaFWUUnknownConfig";
        /// <summary>
        /// Constant value for element name
        /// </summary>
        public static string FWU_ELEMENT_NAME = "Name";
        /// <summary>
        /// Constant value for message color attribute
        /// </summary>
        public static string FWU_MESSAGE_ELEMENT_COLOR = "Color";
        /// <summary>
        /// Constant value for message bold style attribute
        /// </summary>
        public static string FWU_MESSAGE_ELEMENT_BOLDSTYLE = "Bold";
        /// <summary>
        /// Constant value for message bold style attribute value 'YES'
        /// </summary>
        public static string FWU_MESSAGE_TEXTSTYLE_IS_BOLD = "Yes";
        /// <summary>
        /// Constant value for message bold style attribute value 'NO'
        /// </summary>
        public static string FWU_MESSAGE_TEXTSTYLE_IS_NOT_BOLD = "No";
        /// <summary>
        /// Constant value for message font size attribute.
        /// </summary>
        public static string FWU_MESSAGE_ELEMENT_FONTSIZE = "FontSize";
        /// <summary>
        /// Constant value for center align 
        /// </summary>
        public static string FWU_MESSAGE_CENTERALIGN = "CenterAlign";

        /// <summary>
        /// Attribute tag name.
        /// </summary>
        public static string FWU_ELEMENT_TYPE = "Type";

        /// <summary>
        /// Simple type element tag - used for direct data.
        /// </summary>
        public static string FWU_ELEMENT_TYPE_SIMPLE = "Simple";

        /// <summary>
        /// Display type element tag.
        /// </summary>
        public static string FWU_ELEMENT_TYPE_DISPLAY = "Display";

        /// <summary>
        /// String type element tag.
        /// </summary>
        public static string FWU_ELEMENT_TYPE_STRING = "String";

        /// <summary>
        /// Value type element tag.
        /// </summary>
        public static string FWU_ELEMENT_TYPE_VALUE = "Value";

        /// <summary>
        /// List type element tag.
        /// </summary>
        public static string FWU_ELEMENT_TYPE_LIST = "List";

        /// <summary>
        /// Messages category element tag. It should be used within the FWD-Upgrade node. 
        /// </summary>
        public static string FWU_CATEGORY_MESSAGES = "Messages";

        /// <summary>
        /// Normal category element tag. It should be used within the FWD-Upgrade node.
        /// </summary>
        public static string FWU_CATEGORY_FIRMWARE_VERSION = "FWVersion";

        /// <summary>
        /// Category element tag. It should be used within the FWD-Upgrade node.
        /// </summary>
        public static string FWU_CATEGORY_FIRMWARE_INSTALL_DETAILS = "FWInstallation";

        /// <summary>
        /// Category element tag. It should be used within the FWD-Upgrade node.
        /// </summary>
        public static string FWU_CATEGORY_FEATURE_UPDATE = "FeatureUpdate";

        /// <summary>
        /// constant string to hold element type display
        /// </summary>
        public static string FWU_ELEMENT_DISPLAY_STRING = "Caption";

        /// <summary>
        /// Default GAP CODE for setting up connection
        /// </summary>
        public static string FWU_DEFAULT_GAP_CODE = "0000";
    }
}
