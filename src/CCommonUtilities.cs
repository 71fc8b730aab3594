/// CommonUtilities.cs
///
/// Common utility methods used across the applications
///

using System;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;
using RenneNex;
using DorlaVel;
using ZaldaLin;
using System.Collections;
using System.Xml;
using System.Text;
using System.IO;


public static partial class CCommonUtilities
{
    /// <summary>
    /// Has no initialiser, so it holds null until some caller assigns a dictionary to it. Every
    /// user of this class shares the same instance.
    /// </summary>
    public static Dictionary<string, string> m_hDictInstalledApps;

    /// <summary>
    /// Convert the headset BD address(byte) into a string
    /// </summary>
    /// <param name="f_hpStrBDAddress">Contains the string</param>
    /// <returns>Returns the converted string</returns>

    public static string parseBDAddress(byte[] f_hpStrBDAddress)
    {
        // The result is built by appending to this string one octet at a time. Null or empty input
        // returns the empty string set just below.
        string hStrBDAddress = null;
        int nIndex;

        string hStrConvertedString = null;

        hStrBDAddress = "";

        if (null == f_hpStrBDAddress)
            return hStrBDAddress;

        if (0 >= f_hpStrBDAddress.Length)
            return hStrBDAddress;

        int nTempIndex = 0;
        // Exactly six octets are read whatever the array length. A non-empty array must therefore
        // hold at least six bytes, or indexing throws IndexOutOfRangeException; bytes after the
        // sixth are ignored. Example: {0x00,0x1A,0x7D,0xDA,0x71,0x13} becomes "00:1A:7D:DA:71:13".
        for (nIndex = 0; (6 > nIndex); nIndex++)
        {
            byte nBDAddressOctet;

            nBDAddressOctet = f_hpStrBDAddress[nIndex];

            hStrConvertedString = "";

            // X2 always gives two upper-case hex digits, so 0x0A becomes "0A" and not "A". This
            // keeps every field two characters wide, which getBDAddressFromString relies on when
            // parsing the text back.
            hStrConvertedString = string.Format("{0:X2}", nBDAddressOctet);

            hStrBDAddress = hStrBDAddress + hStrConvertedString;

            // nTempIndex counts the octets written so far. When it reaches six, the continue skips
            // the separator, so the text has five colons and no trailing one.
            nTempIndex++;
            if (6 == nTempIndex)
                continue;

            hStrBDAddress = hStrBDAddress + ":";
        }

        return hStrBDAddress;
    }


    /// <summary>
    /// Reverses parseBDAddress by filling the caller's array in place rather than returning a new
    /// one. The array must have at least six elements. The string must be non-null and hold at
    /// least six colon-separated hex fields.
    /// </summary>
    public static void getBDAddressFromString(string f_hStrBDAddressString, byte[] f_hpbBDAddress)
    {
        int nCount;
        IEnumerator hEnumOctets = null;

        char[] arrSeparators = null;
        string hStrCurrentOctet;

        string[] arrStrings = null;

        hEnumOctets = null;
        hStrCurrentOctet = null;

        arrSeparators = new char[1];
        arrSeparators[0] = ':';
        // Splitting "00:1A:7D:DA:71:13" on ':' gives six strings, one per octet, in the order they
        // were written.
        arrStrings = f_hStrBDAddressString.Split(arrSeparators);

        hEnumOctets = arrStrings.GetEnumerator();

        // Only the first six fields are used and any extra ones are ignored. With fewer than six
        // fields MoveNext returns false, and reading Current past the end of an array enumerator
        // throws InvalidOperationException.
        for (nCount = 0; 6 > nCount; nCount++)
        {
            hEnumOctets.MoveNext();
            hStrCurrentOctet = (string)hEnumOctets.Current;
            // Base-16 conversion accepts either case, so "1a" and "1A" both give 26. Text that is
            // not hex throws FormatException, and a value above FF throws OverflowException.
            f_hpbBDAddress[nCount] = Convert.ToByte(hStrCurrentOctet, 16);
        }
    }

    /// <summary>
    /// Check if the headset is valid (Check for non zero BD address or a VID PID Entry)
    /// </summary>
    /// <param name="f_hstHeadset">Contains the headset info </param>
    /// <returns>Returns true if the headset info is valid</returns>

    public static Boolean isValidHeadset(CHeadsetInfo f_hstHeadset)
    {
        int nIndex;

        // A missing headset is never valid. The name length is read next, so a non-null headset
        // must also have a non-null name.
        if (null == f_hstHeadset)
            return false;

        // Check if the headset name is VALID
        if (0 > f_hstHeadset.m_hStrHSName.Length)
            return false;

        //Check Headset's model
        if (false == f_hstHeadset.m_boIsUsb)
        {
            // For a Bluetooth headset, any non-zero byte among the first six address bytes makes
            // it valid. An all-zero address falls through to the final false.
            for (nIndex = 0; (6 > nIndex); nIndex++)
            {
                if (0 != f_hstHeadset.m_hpBDAddress[nIndex])
                    return true;
            }
        }
        else
        {
            // For a USB headset, only a non-empty device path makes it valid. The address bytes
            // are not looked at in this branch.
            if (false == String.IsNullOrEmpty(f_hstHeadset.m_hStrUSBHSPath))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Check for the existence of the headset info in the specified list of headsets
    /// </summary>
    /// <param name="f_hstHSInfo">The headset to verified</param>
    /// <param name="f_hlstHSList">Contains a list of headset in which to check for the existence of the headset</param>
    /// <returns>Returns the index where the headset is found </returns>

    public static int isHeadsetInThisList(CHeadsetInfo f_hstHSInfo,
                                          List<CHeadsetInfo> f_hlstHSList)
    {
        int nHSCount;

        CHeadsetInfo hstHS = null;
        // -1 is the "not found" value. It is also returned at once when the headset to look for is
        // null.
        int n_HeadSetIndex = -1;

        if (null == f_hstHSInfo)
            return n_HeadSetIndex;

        // This is a linear scan that uses isSameHeadset, so Bluetooth entries match on their
        // address and USB entries on their path. With duplicates, the lowest index wins. The list
        // itself must be non-null, because Count is read without a check.
        for (nHSCount = 0; (f_hlstHSList.Count > nHSCount); nHSCount++)
        {
            hstHS = f_hlstHSList[nHSCount];
            bool found = isSameHeadset(hstHS, f_hstHSInfo);
            if (found)
            {
                n_HeadSetIndex = nHSCount;
                break;
            }
        }

        return n_HeadSetIndex;
    }


    /// <summary>
    /// Compare the given headsets and returns true if both the headsets are same
    /// </summary> 
    /// <param name="f_hstHeadset1">First headset to compare</param>
    /// <param name="f_hstHeadset2">Second headset to compare</param>
    /// <returns>Returns true if the both the headsetsare same</returns>

    public static Boolean isSameHeadset(CHeadsetInfo f_hstHeadset1,
                                        CHeadsetInfo f_hstHeadset2)
    {
        Boolean bIsSameHS = false;

        //Check if the NULL
        if ((null == f_hstHeadset1) ||
            (null == f_hstHeadset2))
            return false;

        // Only two Bluetooth headsets are compared by address. All six bytes must be equal, and
        // name and model play no part. A Bluetooth headset never matches a USB headset, because
        // neither branch sets the flag for mixed types.
        if ((false == f_hstHeadset1.m_boIsUsb) &&
            (false == f_hstHeadset2.m_boIsUsb))
        { // Headsets are BT
            if ((f_hstHeadset1.m_hpBDAddress[0] == f_hstHeadset2.m_hpBDAddress[0]) &&
                 (f_hstHeadset1.m_hpBDAddress[1] == f_hstHeadset2.m_hpBDAddress[1]) &&
                 (f_hstHeadset1.m_hpBDAddress[2] == f_hstHeadset2.m_hpBDAddress[2]) &&
                 (f_hstHeadset1.m_hpBDAddress[3] == f_hstHeadset2.m_hpBDAddress[3]) &&
                 (f_hstHeadset1.m_hpBDAddress[4] == f_hstHeadset2.m_hpBDAddress[4]) &&
                 (f_hstHeadset1.m_hpBDAddress[5] == f_hstHeadset2.m_hpBDAddress[5]))
            {
                bIsSameHS = true;
            }
        }
        else
        {
            //added for comparing connected status of dummy or virtual headsets.
            if (f_hstHeadset1.m_boIsUsb && f_hstHeadset2.m_boIsUsb)
            {
                // String.Compare is culture-sensitive and case-sensitive here. It also treats two
                // null strings as equal, so two USB headsets that both have a null path count as
                // the same headset.
                if (String.Compare(f_hstHeadset1.m_hStrUSBHSPath, f_hstHeadset2.m_hStrUSBHSPath) == 0)
                {
                    // Headsets are USB
                    bIsSameHS = true;
                }
            }
        }

        return bIsSameHS;
    }


    /// <summary>
    /// Update the headset information to the PDS
    /// </summary>
    /// <param name="f_hXmlDocument">An instance of the XmlDocument</param>
    /// <param name="f_hstHeadset">Contains the information about the headset to be updated in the PDS</param>
    /// <param name="f_hXmlParentNode">Parent node in the xml folder underneath which the headset info is written</param>
    /// <returns>Returns true if the headset info is updated in the file</returns>

    public static Boolean modifyHSValueInPDS(XmlDocument f_hXmlDocument,
                                             CHeadsetInfo f_hstHeadset,
                                              XmlNode f_hXmlParentNode)
    {
        // Overwrites the text of five existing child elements of the parent node, in this order:
        // name, model, BD address, SCN, PSM. No element is created. If a tag is missing the method
        // returns false, and the fields written before that point keep their new values.
        XmlNode hChildNode = null;

        XmlNodeList hChildNodeList = null;

        //CONV: Change below variable to string
        string hStrBDAddress;
        string hHeadsetName;
        hStrBDAddress = null;
        hHeadsetName = null;

        hChildNode = null;

        // The child list is read once and reused for each lookup. Only direct children of the
        // parent are searched, not deeper descendants.
        hChildNodeList = f_hXmlParentNode.ChildNodes;

        hChildNode = getXMLNodeOfThisTag(hChildNodeList, CAppPDSDataStrings.XMLTAG_HEADSET_NAME);
        if (null == hChildNode)
            return false;

        hChildNode.InnerText = f_hstHeadset.m_hStrHSName;

        hChildNode = getXMLNodeOfThisTag(hChildNodeList, CAppPDSDataStrings.XMLTAG_HEADSET_MODEL);
        if (null == hChildNode)
            return false;

        hHeadsetName = "";
        hChildNode.InnerText = f_hstHeadset.m_hStrModel;

        hStrBDAddress = "";

        hChildNode = getXMLNodeOfThisTag(hChildNodeList, CAppPDSDataStrings.XMLTAG_HEADSET_BDADDRESS);
        if (null == hChildNode)
            return false;

        // The address is stored in the colon-separated hex form, so reading it back needs
        // getBDAddressFromString. An empty or null address array is written as an empty string.
        hStrBDAddress = parseBDAddress(f_hstHeadset.m_hpBDAddress);

        hChildNode.InnerText = hStrBDAddress;

        hChildNode = getXMLNodeOfThisTag(hChildNodeList, CAppPDSDataStrings.XMLTAG_HEADSET_SCN);
        if (null == hChildNode)
            return false;

        string hStrOutString = "";//CONV: Boolean is converted to string.
        hStrOutString = System.Convert.ToString(f_hstHeadset.m_bSCN);
        hChildNode.InnerText = hStrOutString;

        hChildNode = getXMLNodeOfThisTag(hChildNodeList, CAppPDSDataStrings.XMLTAG_HEADSET_WPSM);
        if (null == hChildNode)
            return false;

        // The PSM value is stored as the text form that Convert.ToString produces for its type.
        // Whoever reads it back must parse that same form.
        hStrOutString = System.Convert.ToString(f_hstHeadset.m_wPSM);
        hChildNode.InnerText = hStrOutString;
        return true;
    }


    /// <summary>
    /// Returns the specified child xml node
    /// </summary>
    /// <param name="NodeList">List of child xml nodes</param>
    /// <param name="NodeTag">The tag to be identified (Eg : a tag in the xml fole '<time>1200</time>', then time is the 'NodeTag')</param>
    /// <returns>Returns the specified xml child node</returns>

    public static XmlNode getXMLNodeOfThisTag(XmlNodeList f_hNodeList,
                                              string f_hStrNodeTag)
    {
        // Returns the first node in the list whose Name equals the tag exactly, or null when none
        // does, including for an empty list. The comparison is ordinal and case-sensitive, and it
        // includes any namespace prefix. Example: for children <name> and <model>, the tag "model"
        // returns the second node.
        int nIndex;

        XmlNode xmlChildNode = null;
        XmlNode xmlReqChildNode = null;
        xmlChildNode = null;
        xmlReqChildNode = null;

        for (nIndex = 0; nIndex < f_hNodeList.Count; nIndex++)
        {
            xmlChildNode = f_hNodeList[nIndex];
            if (xmlChildNode.Name == f_hStrNodeTag)
            {
                xmlReqChildNode = xmlChildNode;
                break;
            }
            else
                continue;
            
        }
        return xmlReqChildNode;
    }

    /// <summary>
    /// Verify the language - Area 51
    /// </summary>
    /// <param name="f_hStrValue">Language string to be verified</param>
    /// <returns>Returns true if the language string is valid</returns>

    public static Boolean checkIfLanguageIsValid(string f_hStrValue)
    {
        Boolean bResult;//CONV: passing bBolean Variable Pointer to fxn.
        if (null == f_hStrValue)
            return false;

        // Trimming first means that a value padded with spaces or newlines, as XML text often is,
        // still matches its constant.
        f_hStrValue = f_hStrValue.Trim();

        // A string made only of whitespace is empty after trimming, so it is rejected here.
        if (0 >= f_hStrValue.Length)
            return false;

        bResult = false;

        // CompareTo is culture-sensitive and case-sensitive. The trimmed value must therefore
        // equal one of the eight language constants below with the same casing. Anything else
        // leaves bResult false.
        if (0 == f_hStrValue.CompareTo(CAppLanguages.DANISH_LANGUAGE))
        {
            bResult = true;
        }
        else if (0 == f_hStrValue.CompareTo(CAppLanguages.DUTCH_LANGUAGE))
        {
            bResult = true;
        }
        else if (0 == f_hStrValue.CompareTo(CAppLanguages.ENGLISH_LANGUAGE))
        {
            bResult = true;
        }
        else if (0 == f_hStrValue.CompareTo(CAppLanguages.FRENCH_LANGUAGE))
        {
            bResult = true;
        }
        else if (0 == f_hStrValue.CompareTo(CAppLanguages.GERMAN_LANGUAGE))
        {
            bResult = true;
        }
        else if (0 == f_hStrValue.CompareTo(CAppLanguages.ITALIAN_LANGUAGE))
        {
            bResult = true;
        }
        else if (0 == f_hStrValue.CompareTo(CAppLanguages.SPANISH_LANGUAGE))
        {
            bResult = true;
        }
        else if (0 == f_hStrValue.CompareTo(CAppLanguages.SWEDISH_LANGUAGE))
        {
            bResult = true;
        }
        return bResult;
    }

    /// <summary>
    /// Check if the specified soflphone exists in the list
    /// </summary>
    /// <param name="f_hlstSoftphoneList">List of softphones</param>
    /// <param name="f_hStrSoftphone">The softphone to be verified</param>
    /// <returns>Returns the index of the softphone in the list</returns>

    public static int checkIfSFPresentInList(List<CSoftphoneInfo> f_hlstSoftphoneList,
                                             string f_hStrSoftphone)
    {
        int nCount;
        CSoftphoneInfo hSoftphoneinfo = null;
        // Starts at 0 and stays 0 when the list is null or no entry matches.
        int nReturnVal = 0;

        if (null == f_hlstSoftphoneList)
            return nReturnVal;

        for (nCount = 0; nCount < f_hlstSoftphoneList.Count; nCount++)
        {
            hSoftphoneinfo = f_hlstSoftphoneList[nCount];
            // Three rules are tried on each entry in order, and the first entry that meets any of
            // them wins. This first rule fits entries whose name is the "other" display string: it
            // matches when the first character of the entry ID equals the last character of the
            // query. Both strings must therefore be non-empty, or the indexing throws.
            if ((hSoftphoneinfo.m_hStrSFName == ZaldaLin.CSoftPhoneStrings.OTHER_SF_DISPLAY_STR) &&
                (hSoftphoneinfo.m_hStrSFID[0] == f_hStrSoftphone[f_hStrSoftphone.Length - 1]))
            {
                nReturnVal = nCount;
                break;
            }
            else if ((0 == string.Compare(hSoftphoneinfo.m_hStrSFID, f_hStrSoftphone)) ||
                (0 == string.Compare(hSoftphoneinfo.m_hStrSFName, f_hStrSoftphone)))
            {
                nReturnVal = nCount;
                break;
            }
            else if (f_hStrSoftphone.Contains("Softphone::"))
            {
                if ((0 == string.Compare(hSoftphoneinfo.m_hStrSFID, "Softphone::")) ||
                   (0 == string.Compare(hSoftphoneinfo.m_hStrSFName, "Softphone::")))
                {
                    nReturnVal = nCount;
                    break;
                }
                else
                    continue;
            }
            else
                continue;
        }

        return nReturnVal;
    }


    /// <summary>
    /// Return's the softphone ID of the specified softphone.
    /// </summary>
    /// <param name="f_hlstSoftphoneList">List of softphones</param>
    /// <param name="f_hStrSoftphoneName">Softphone name</param>
    /// <param name="f_hStrSFID">Softphone from the list that matches the name</param>
    /// <returns>Returns the index to the softphone found in the list</returns>

    public static int getSFIDofSoftphone(List<CSoftphoneInfo> f_hlstSoftphoneList,
                                         string f_hStrSoftphoneName,
                                         ref string f_hStrSFID)
    {
        int nCount;
        CSoftphoneInfo hSoftphoneinfo = null;
        // -1 means no match. In that case f_hStrSFID keeps whatever value the caller passed in.
        int nReturnVal = -1;

        if (null == f_hlstSoftphoneList)
            return nReturnVal;

        for (nCount = 0; nCount < f_hlstSoftphoneList.Count; nCount++)
        {
            hSoftphoneinfo = f_hlstSoftphoneList[nCount];
            // Contains is an ordinal, case-sensitive substring test. A query of "Phone" therefore
            // matches a name such as "MyPhone 2", and the first such entry wins. An empty query
            // matches the first entry, and a null query throws ArgumentNullException.
            if (hSoftphoneinfo.m_hStrSFName.Contains(f_hStrSoftphoneName))
            {
                nReturnVal = nCount;
                f_hStrSFID = hSoftphoneinfo.m_hStrSFID;
                break;
            }
        }
        return nReturnVal;
    }

    /// <summary>
    /// Get the application language stored in the PDS
    /// </summary>
    /// <returns>Language as stored in the PDS else empty</returns>

    public static string getAppLanguageFromPDS()
    {
        string hLanguage = null;
        CDataManager hDataManager = null;

        hLanguage = null;

        // The shared data manager is reloaded before the field is read, so the value reflects the
        // store's current contents. The result is whatever the field holds, which may be null
        // despite the empty-string assignment below.
        hDataManager = CDataManager.getInstance();
        hDataManager.read();

        hLanguage = "";
        hLanguage = hDataManager.m_hPDSData.m_hStrLanguage;

        return hLanguage;
    }

    /// <summary>
    /// Returns the path where the executable's are
    /// </summary>
    /// <returns>Returns the executable path</returns>

    public static string getApplicationExecutablePath()
    {
        string hStrAppPath = null;
        hStrAppPath = "";

        hStrAppPath = Application.ExecutablePath;

        // Keeps everything up to and including the last separator, so the result ends with a
        // backslash. Example: "C:\App\x.exe" becomes "C:\App\". Callers can then append a name
        // directly. If there were no separator, LastIndexOf would return -1 and the result would
        // be "".
        int nIndex = hStrAppPath.LastIndexOf(Path.DirectorySeparatorChar);
        hStrAppPath = hStrAppPath.Substring(0, nIndex + 1); //CONV: substring takes (start,end)instead of (start,Numberof char).
        return hStrAppPath;
    }

    /// <summary>
    /// Reloads the shared store on every call and then returns the stored background flag, so a
    /// change saved by another component is seen at once.
    /// </summary>
    public static Boolean checkIfHSURunInBackground()
    {
        CDataManager hDataManager = null;

        hDataManager = CDataManager.getInstance();
        hDataManager.read();

        return hDataManager.m_hPDSData.m_boRunAppInBackground;

    }

    /// <summary>
    /// Reads a value under HKEY_LOCAL_MACHINE. It returns true with the value, or false with the
    /// exception message placed in f_hStrValue, so callers must check the result before using the
    /// string. A missing key makes OpenSubKey return null, and the GetValue call then throws, which
    /// gives false. A missing value name gives true with a null value. A non-string value fails the
    /// cast and gives false.
    /// </summary>
    public static Boolean getValueFromRegistry(string f_hStrRegKeyPath,
                                        string f_hStrRegKey,
                                        ref string f_hStrValue)
    {
        RegistryKey hRegistryKey = null;
        RegistryKey hSubKey = null;

        string hTempValue;

        object hKeyOutValue;
        Exception hException;

        hKeyOutValue = null;
        hException = null;
        f_hStrValue = "";
        hRegistryKey = null;
        hSubKey = null;

        try
        {
            hTempValue = "";
            hRegistryKey = Registry.LocalMachine;
            hSubKey = hRegistryKey.OpenSubKey(f_hStrRegKeyPath);

            hKeyOutValue = hSubKey.GetValue(f_hStrRegKey);

            hTempValue = (string)hKeyOutValue;

            f_hStrValue = hTempValue;

        }
        catch (Exception exception)
        {
            hException = exception;
            f_hStrValue = hException.Message;
            return false;
        }
        finally
        {
            // Both keys are closed whether the read succeeded or threw. hSubKey is null when the
            // key path did not exist, which is why it is checked first.
            if (null != hSubKey)
                hSubKey.Close();

            if (null != hRegistryKey)
                hRegistryKey.Close();
        }

        return true;
    }

    /// <summary>
    /// Get the current app version from the registry
    /// </summary>
    /// 
    public static string getCurrentVersionFromRegistry()
    {
        // "1.0" is the default when the read fails or the value is empty. It is needed because on
        // failure the ref string holds an error message rather than a version.
        string hStrValue = null;
        hStrValue = "1.0";
        string hStrRegValue = null;
        if (CCommonUtilities.getValueFromRegistry(CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH, CAppUpdateStrings.HSU_REGNAME_CURRENT_VERSION, ref hStrRegValue) &&
            (false == string.IsNullOrEmpty(hStrRegValue)))
            hStrValue = hStrRegValue;
        return hStrValue;
    }

    /// <summary>
    /// Get the info of the headset 
    /// </summary>
    /// <param name="f_hlstHeadsets">Contains a list of headsets in which to look for the headset</param>
    /// <param name="f_hStrHSModel">Headset model to look for</param>
    /// <param name="f_hPrevHS">Previous headset</param>
    /// <returns>Returns the headset if there's a match of the model, else returns null</returns>

    public static CHeadsetInfo getHeadsetOfThisModel(List<CHeadsetInfo> f_hlstHeadsets,
                                              string f_hStrHSModel,
                                              CHeadsetInfo f_hPrevHS)
    {
        // Works like an iterator: pass back the previously returned headset to get the next one of
        // the same model. Example: with [A(m1), B(m2), C(m1)] and model m1, prev=null gives A,
        // prev=A starts at index 1 and gives C, and prev=C starts at 3 and gives null. A previous
        // headset that is not in the list restarts the search at 0.
        int nHSCount;

        CHeadsetInfo hstHeadset = null;
        CHeadsetInfo hRstHeadset = null;

        hstHeadset = null;

        if ((null == f_hlstHeadsets) ||
            (true == String.IsNullOrEmpty(f_hStrHSModel)))
            return null;

        hRstHeadset = null;

        int nStartIndex = 0;

        if (null != f_hPrevHS)
        {
            int index = CCommonUtilities.isHeadsetInThisList(f_hPrevHS, f_hlstHeadsets);

            if (index >= 0)
            {
                nStartIndex = index + 1;
            }
        }


        for (nHSCount = nStartIndex; (f_hlstHeadsets.Count > nHSCount); nHSCount++)
        {
            hstHeadset = f_hlstHeadsets[nHSCount];
            // The model must match exactly, compared with culture-sensitive and case-sensitive
            // rules.
            if (0 == string.Compare(hstHeadset.m_hStrModel, f_hStrHSModel))
            {
                hRstHeadset = hstHeadset;
                break;
            }
            else
                continue;
        }

        return hRstHeadset;
    }

    public static string getHeadSetupIconPath(string f_hStrCurrentLanguage)
    {
        string hIconPath = null;
        string hStrLanguageTemp = null;
        hIconPath = string.Empty;
        // English is the fallback whenever the language is empty or not one of the accepted
        // values, so the lookup below always gets a known language.
        hStrLanguageTemp = ZaldaLin.CAppLanguages.ENGLISH_LANGUAGE;

        if ((false == string.IsNullOrEmpty(f_hStrCurrentLanguage)) &&
            (true == CCommonUtilities.checkIfLanguageIsValid(f_hStrCurrentLanguage)))
        {
            hStrLanguageTemp = f_hStrCurrentLanguage;
        }

        hIconPath = getConfigurablesFolder();

        // The path is the configurables folder, then the images path constant, then a backslash,
        // then the image file name taken from the localized string table for the chosen language.
        hIconPath = string.Format("{0}{1}\\{2}",
                                 hIconPath,
                                CHeadSetupStrings.IMAGES_PATH_STRING,
                                Module1.getLanguageString("HEADSETUP_APPLICATION_IMAGE_STR", hStrLanguageTemp));

        return hIconPath;
    }

    /// <summary>
    /// Verify is the headset is a dummy headset - without any valid VID PID or BD Address
    /// </summary>
    /// <param name="f_hHeadset">Headset information of the headset to be verified</param>
    /// <returns>Returns true if it is a dummy headset</returns>

    public static Boolean isDummyHeadset(CHeadsetInfo f_hHeadset)
    {
        // A null headset counts as dummy. Otherwise only the model string is examined, so a
        // headset with a real address or path but an empty model is still treated as dummy.
        if (null == f_hHeadset)
            return true;

        if (true == String.IsNullOrEmpty(f_hHeadset.m_hStrModel))
            return true;

        return false;
    }


    /// <summary>
    /// Returns the first headset whose name equals the given one under culture-sensitive,
    /// case-sensitive comparison. It returns null for a null list, an empty name or no match.
    /// </summary>
    public static CHeadsetInfo getInfoOfThisHeadset(List<CHeadsetInfo> f_hlstHeadsets,
                                             string f_hStrHSName)
    {
        CHeadsetInfo hstHSInfo = null;
        CHeadsetInfo hRstHeadset = null;

        hstHSInfo = null;
        hRstHeadset = null;

        if ((null == f_hlstHeadsets) ||
            (true == String.IsNullOrEmpty(f_hStrHSName)))
            return null;

        foreach (CHeadsetInfo hstTempHS in f_hlstHeadsets)
        {
            if (0 == string.Compare(f_hStrHSName, hstTempHS.m_hStrHSName))
            {
                hRstHeadset = hstTempHS;
                break;
            }
            else
                continue;
        }

        return hRstHeadset;
    }

    /// <summary>
    /// Maps a softphone ID constant to its localized display name through the language string
    /// table. The first matching constant wins, and an ID that matches none of them returns the
    /// empty string.
    /// </summary>
    public static string getSupportedSFName(string f_eSoftPhone,
                                           string f_hStrLanguage)
    {

        string hStrSFName = null;
        hStrSFName = "";

        if (0 == string.Compare(f_eSoftPhone, CHeadSetupStrings.SF_SKYPE_ID))
        {
            hStrSFName = Module1.getLanguageString("SKYPE_SF_STR", f_hStrLanguage);
        }
        else if (0 == string.Compare(f_eSoftPhone, CHeadSetupStrings.SF_CISCO_ID))
        {
            hStrSFName = Module1.getLanguageString("CISCO_IP_COMM_SF_STR", f_hStrLanguage);
        }
        else if (0 == string.Compare(f_eSoftPhone, CHeadSetupStrings.SF_SAMETIME_ID))
        {
            hStrSFName = Module1.getLanguageString("SAMETIME_IP_SF_STR", f_hStrLanguage);
        }
        else if (0 == string.Compare(f_eSoftPhone, CHeadSetupStrings.SF_AVAYAONEX_ID))
        {
            hStrSFName = Module1.getLanguageString("GALDEVIA_ONEX_IP_SF_STR", f_hStrLanguage);
        }
        else if (0 == string.Compare(f_eSoftPhone, CHeadSetupStrings.SF_AVAYAC_ID))
        {
            hStrSFName = Module1.getLanguageString("GALDEVIA_COMM_IP_SF_STR", f_hStrLanguage);
        }
        else if (0 == string.Compare(f_eSoftPhone, CHeadSetupStrings.SF_AVAYAONEXAGENT_ID))
        {
            hStrSFName = Module1.getLanguageString("GALDEVIA_ONEX_AGENT_SF_STR", f_hStrLanguage);
        }
        else if (0 == string.Compare(f_eSoftPhone, CHeadSetupStrings.SF_SHORETEL_ID))
        {
            hStrSFName = Module1.getLanguageString("SHORETEL_SF_STR", f_hStrLanguage);
        }
        else if (0 == string.Compare(f_eSoftPhone, CHeadSetupStrings.SF_SWYX_ID))
        {
            hStrSFName = Module1.getLanguageString("SWYX_SF_STR", f_hStrLanguage);
        }
        else if (0 == string.Compare(f_eSoftPhone, CHeadSetupStrings.SF_NETPHONE_ID))
        {
            hStrSFName = Module1.getLanguageString("NETPHONE_SF_STR", f_hStrLanguage);
        }
        else if (0 == string.Compare(f_eSoftPhone, CHeadSetupStrings.SF_3CX_ID))
        {
            hStrSFName = Module1.getLanguageString("3CX_SF_STR", f_hStrLanguage);
        }
        else if (0 == string.Compare(f_eSoftPhone, CHeadSetupStrings.SF_BROADSOFT_ID))
        {
            hStrSFName = Module1.getLanguageString("BROADSOFT_SF_STR", f_hStrLanguage);
        }
        else if (0 == string.Compare(f_eSoftPhone, CHeadSetupStrings.SF_TELEPO_ID))
        {
            hStrSFName = Module1.getLanguageString("TELEPO_SF_STR", f_hStrLanguage);
        }
        else if (0 == string.Compare(f_eSoftPhone, CHeadSetupStrings.SF_GALDEVIA_EQUINOX_ID))
        {
            hStrSFName = Module1.getLanguageString("EQUINOX_SF_STR", f_hStrLanguage);
        }
        return hStrSFName;
    }

    /// <summary>
    /// Chooses an icon file name by softphone ID. Two literal spellings map to one icon, and two ID
    /// constants share another. For an unrecognised ID the name stays null, which string.Format
    /// renders as empty, so the path ends in the images folder followed by a backslash.
    /// </summary>
    public static string getSupportedSoftphoneImagePath(string f_hStrSoftphone, string f_hStrLanguage)
    {
        string hStrIconName = null;
        string hStrIconPath = null;
        string hStrImagesPathString = null;

        hStrIconPath = string.Empty;

        hStrImagesPathString = CHeadSetupStrings.IMAGES_PATH_STRING;

        if (0 == string.Compare(f_hStrSoftphone, CHeadSetupStrings.SF_SKYPE_ID))
        {
            hStrIconName = CHeadSetupStrings.SKYPE_ICON_NAME_STRING;
        }
        else if (0 == string.Compare(f_hStrSoftphone, CHeadSetupStrings.SF_3CX_ID))
        {
            hStrIconName = CHeadSetupStrings.SF_3CX_ICON_NAME_STRING;
        }
        else if (0 == string.Compare(f_hStrSoftphone, CHeadSetupStrings.SF_OPENSCAPE_ID))
        {
            hStrIconName = CHeadSetupStrings.OPENSCAPE_ICON_NAME_STRING;
        }
        else if (0 == string.Compare(f_hStrSoftphone, CHeadSetupStrings.SF_SWYX_ID))
        {
            hStrIconName = CHeadSetupStrings.SWYXIT_ICON_NAME_STRING;
        }
        else if (0 == string.Compare(f_hStrSoftphone, CHeadSetupStrings.SF_MITEL_MIVOICE_ID))
        {
            hStrIconName = CHeadSetupStrings.MITEL_MIVOICE_ICON_NAME_STRING;
        }
        else if (0 == string.Compare(f_hStrSoftphone, CHeadSetupStrings.SF_STARFACE_ID))
        {
            hStrIconName = CHeadSetupStrings.STARFACE_ICON_NAME_STRING;
        }
        else if (0 == string.Compare(f_hStrSoftphone, CHeadSetupStrings.SF_SAMWIN_ID))
        {
            hStrIconName = CHeadSetupStrings.SAMWIN_ICON_NAME_STRING;
        }
        else if (0 == string.Compare(f_hStrSoftphone, CHeadSetupStrings.SF_INNOVAPHONE_ID))
        {
            hStrIconName = CHeadSetupStrings.INNOVAPHONE_ICON_NAME_STRING;
        }
        else if (0 == string.Compare(f_hStrSoftphone, CHeadSetupStrings.SF_CISCO_ID))
        {
            hStrIconName = CHeadSetupStrings.CISCO_ICON_NAME_STRING;
        }

        else if (0 == string.Compare(f_hStrSoftphone, CHeadSetupStrings.SF_SDKDEMO_ID))
        {
            hStrIconName = CHeadSetupStrings.DEMOAPP_ICON_NAME_STRING;
        }

        else if (0 == string.Compare(f_hStrSoftphone, CHeadSetupStrings.SF_SAMETIME_ID))
        {
            hStrIconName = CHeadSetupStrings.SAMETIME_ICON_NAME_STRING;
        }
        else if ((0 == string.Compare(f_hStrSoftphone, "CiscoJabber")) ||
                 (0 == string.Compare(f_hStrSoftphone, "Cisco Jabber")))
        {
            hStrIconName = CHeadSetupStrings.CISCO_JABBER_ICON_NAME_STRING;
        }
        else if ((0 == string.Compare(f_hStrSoftphone, CHeadSetupStrings.SF_SKYPEFORBUSINESS_ID))
            || ((0 == string.Compare(f_hStrSoftphone, CHeadSetupStrings.SF_MS_SFB_ID))))
        {
            hStrIconName = CHeadSetupStrings.SKYPE_FOR_BUSINESS_ICON_NAME_STRING;
        }
        else if (0 == string.Compare(f_hStrSoftphone, CHeadSetupStrings.SF_BROADSOFT_ID))
        {
            hStrIconName = CHeadSetupStrings.BROADSOFT_ICON_NAME_STRING;
        }
        else if (0 == string.Compare(f_hStrSoftphone, CHeadSetupStrings.SF_GALDEVIA_EQUINOX_ID))
        {
            hStrIconName = CHeadSetupStrings.EQUINOX_ICON_NAME_STRING;
        }
        hStrIconPath = string.Format("{0}{1}\\{2}",
                                     CCommonUtilities.getConfigurablesFolder(),
                                        hStrImagesPathString, hStrIconName);
        return hStrIconPath;
    }

    /// <summary>
    /// Exact, case-sensitive ID lookup that returns the first index found. It returns -1 for a null
    /// list, an empty ID or no match.
    /// </summary>
    public static int getSoftphoneIndex(List<CSoftphoneInfo> f_hlstSoftphone,
                                        string f_hStrSFID)
    {
        int nSoftphoneCount;

        CSoftphoneInfo hSFinfo = null;
        int nIndexOfSF = -1;

        if ((null == f_hlstSoftphone) ||
            (true == string.IsNullOrEmpty(f_hStrSFID)))
        {
            return nIndexOfSF;
        }

        for (nSoftphoneCount = 0; nSoftphoneCount < f_hlstSoftphone.Count;
             nSoftphoneCount++)
        {
            hSFinfo = f_hlstSoftphone[nSoftphoneCount];
            if (0 == string.Compare(hSFinfo.m_hStrSFID, f_hStrSFID))
            {
                nIndexOfSF = nSoftphoneCount;
                break;
            }
            else
            {
                continue;
            }
        }
        return nIndexOfSF;
    }

    /// <summary>
    /// Verifies if the process is running
    /// </summary>
    /// <param name="f_hStrProcessName">The process name to verify</param>
    /// <returns>Returns true if the process is running, false otherwise</returns>

    public static bool isProcessRunning(string f_hStrProcessName)
    {
        Process[] arrPProcessList = null;

        Boolean boIsRunning = false;

        if (true == string.IsNullOrEmpty(f_hStrProcessName))
            return boIsRunning;

        // GetProcessesByName expects the name without the ".exe" extension. It returns an empty
        // array, not null, when nothing is running.
        arrPProcessList = Process.GetProcessesByName(f_hStrProcessName);

        if (arrPProcessList.Length > 0)
        {
            for (int nProcessCount = 0; (arrPProcessList.Length > nProcessCount); nProcessCount++)
            {
                Process hProcess = arrPProcessList[nProcessCount];
                // Each returned process name is checked again with a culture-sensitive,
                // case-sensitive comparison, and the first equal one ends the loop with true.
                if (0 == string.Compare(hProcess.ProcessName, f_hStrProcessName))
                {
                    boIsRunning = true;
                    break;
                }
            }
        }
        return boIsRunning;
    }

    /// <summary>
    /// Returns the install directory from the registry, or the empty string when the read fails.
    /// The ref string holds an error message on failure, so it is not returned in that case. A
    /// missing value name still succeeds and yields null.
    /// </summary>
    public static string getHSUInstallLocn()
    {
        string hStrHSULocn = null;
        string hRegisterPath = null;

        hStrHSULocn = string.Empty;

        hRegisterPath = CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH;        
        if (getValueFromRegistry(hRegisterPath, CAppUpdateStrings.HSU_REGNAME_DESTINATION_DIRECTORY, ref hStrHSULocn))
            return hStrHSULocn;
        return string.Empty;
    }

    /// <summary>
    /// Builds the folder under the user's local application data and creates it, together with any
    /// missing parent folders, so callers can write into it at once. The returned path has no
    /// trailing separator.
    /// </summary>
    public static string getVSFInfoFileDir()
    {
        string hStrPath = null;
        hStrPath = string.Empty;
        
        hStrPath = string.Format("{0}\\{1}\\{2}",
                        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                        CHeadSetupStrings.ORGANIZATION_FOLDER_NAME,
                        CHeadSetupStrings.SDK_CORE_INSTALL_FOLDER_NAME);

        if (false == Directory.Exists(hStrPath))
        {
            Directory.CreateDirectory(hStrPath);
        }
        return hStrPath;
    }

    /// <summary>
    /// Get Softphone info from the vsfinfo.xml file
    /// </summary>
    /// <param name="f_hlstSoftphonesVSFInfo"></param>
    public static Boolean getSoftphoneDetailsFromPDS(ref List<CSoftphoneDetails> f_hlstSoftphonesVSFInfo)
    {
        string hStrVSFInfoFilePath = null;

        XmlTextReader hXmlTextReader;
        CSoftphoneDetails hSoftphoneDetails;

        int nPriorityOfSoftphone;

        string hStrSoftphoneID;

        string hAppData = null;
        string hStrPdsFolder = null;
        string hDefaultVSFFileInstalledPath = null;

        string hEx;
        hEx = null;

        // The file is always read from this target path. The default copy below only seeds the
        // target when it does not exist yet.
        hStrVSFInfoFilePath = getSoftphoneInfoFileName();

        hAppData = string.Empty;
        hStrPdsFolder = string.Empty;
        hDefaultVSFFileInstalledPath = string.Empty;

        // Move the file to the folder

        if (false == System.IO.File.Exists(hStrVSFInfoFilePath))
        {
            // When the target is missing, the default file is taken from the PDS folder next to
            // the executable. File.Copy runs outside the try block and does not overwrite, so a
            // missing default file throws to the caller.
            hAppData = CCommonUtilities.getApplicationExecutablePath();

            hStrPdsFolder = hAppData + CHeadSetupStrings.HSU_PDS_FOLDER_NAME;

            hDefaultVSFFileInstalledPath = String.Format("{0}\\{1}",
                                         hStrPdsFolder,
                                         CAppPDSDataStrings.SFINFOFILENAME);

            if (false == System.IO.File.Exists(hStrVSFInfoFilePath))
            {

                // Move the file to the data location
                File.Copy(hDefaultVSFFileInstalledPath, hStrVSFInfoFilePath, false);
            }
        }

        // Returns false only when no softphone file exists even after the copy attempt, and the
        // list is then left unchanged.
        if (false == File.Exists(hStrVSFInfoFilePath))
        {
            return false;
        }
        
        nPriorityOfSoftphone = 0;

        hXmlTextReader = null;

        hXmlTextReader = new XmlTextReader(hStrVSFInfoFilePath);
        // Setting XmlResolver to null stops the reader from fetching external entities or DTDs
        // referenced by the file.
        hXmlTextReader.XmlResolver = null;

        try
        {
            hSoftphoneDetails = null;

            // Each element named by the softphone key adds one entry. Its ID is the element's
            // text, and its priority is its position in the file, so three entries get 0, 1 and 2.
            // Entries are appended to the caller's list without clearing it, so calling this twice
            // adds them twice.
            while (hXmlTextReader.Read())
            {
                if (CAppPDSDataStrings.XMLTAG_PELTEZA_ROOT_NODE == hXmlTextReader.Name)
                    continue;

                if (CAppPDSDataStrings.SOFTPHONE_KEY_NAME == hXmlTextReader.Name)
                {
                    hStrSoftphoneID = hXmlTextReader.ReadString();

                    hSoftphoneDetails = new CSoftphoneDetails();

                    hSoftphoneDetails.m_hnPriority = nPriorityOfSoftphone;

                    hSoftphoneDetails.m_hStrSoftphoneID = hStrSoftphoneID;

                    nPriorityOfSoftphone++;

                    f_hlstSoftphonesVSFInfo.Add(hSoftphoneDetails);

                }
                else
                    continue;
            }
        }
        catch (Exception exception)
        {
            // A malformed file stops the loop. The entries read before the error stay in the list,
            // and the message is only kept locally.
            hEx = exception.Message;
        }
        finally
        {
            // The reader is closed on every path, which releases the file for other users.
            hXmlTextReader.Close();
        }
        // Returns true even when parsing stopped early on an exception.
        return true;
    }

    /// <summary>
    /// Returns the title of the form
    /// </summary>
    /// <param name="f_hStrFormTitle">Form title</param>
    /// <returns>Title string</returns>

    public static string getUITitleString(string f_hStrFormTitle)
    {
        StringBuilder hStrBuilder = null;//CONV
        string hStrRetVal = null;//CONV

        // Null and empty titles are returned unchanged. Any other title comes back with the same
        // text, copied through the builder.
        if (true == string.IsNullOrEmpty(f_hStrFormTitle))
            return f_hStrFormTitle;

        hStrBuilder = new StringBuilder();

        hStrBuilder.Append(f_hStrFormTitle);

        hStrRetVal = hStrBuilder.ToString();

        return hStrRetVal;
    }

    /// <summary>
    /// Builds the images folder under the user's local application data, with a trailing backslash,
    /// and creates it if it is absent. The format places no separator between the first four parts,
    /// so any separators must come from the constants.
    /// </summary>
    public static string getImagesDownloadDir()
    {
        string hStrPath;//CONV

        string hStrAppIcons;

        hStrPath = null;

        hStrAppIcons = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

        hStrPath = string.Format("{0}{1}{2}{3}\\",
                                hStrAppIcons,
                                CAppUpdateStrings.HSU_UPDATE_INFO_COMMON_FOLDER,
                               CHeadSetupStrings.PELTEZA_APP_TITLE,
                               CHeadSetupStrings.IMAGES_PATH_STRING);

        if (false == Directory.Exists(hStrPath))
        {
            Directory.CreateDirectory(hStrPath);
        }

        return hStrPath;
    }

    /// <summary>
    /// Returns the index of the first model equal to the query after both are trimmed, ignoring
    /// case. Example: " Model X " matches "model x". It returns -1 for a null list, an empty query
    /// or no match. A null entry in the list would throw on Trim.
    /// </summary>
    public static int isHeadsetModelInList(List<string> f_hlstHSModels,
                                        string f_hStrModel)
    {
        int nHSCount;
        int nReturn = -1;
        string hStrModel = null;//CONV

        if ((null == f_hlstHSModels) ||
            (true == string.IsNullOrEmpty(f_hStrModel)))
            return nReturn;

        for (nHSCount = 0; (f_hlstHSModels.Count > nHSCount); nHSCount++)
        {
            hStrModel = f_hlstHSModels[nHSCount];

            if (0 == string.Compare(hStrModel.Trim(), f_hStrModel.Trim(), true))
            {
                nReturn = nHSCount;
                break;
            }
            else
                continue;
        }

        return nReturn;
    }
    /// <summary>
    /// Convert a string version to System.Version
    /// </summary>
    /// <param name="f_hStrVersion">Version string to be converted</param>
    /// <returns></returns>
    public static Version convertToVersion(string f_hStrVersion)
    {
        Version hVersion = null;
        if (false == string.IsNullOrEmpty(f_hStrVersion))
        {
            string convertedversion = f_hStrVersion;
            char[] splitchar = { '.' };
            var arrVersions = convertedversion.Split(splitchar);
            int len = 4 - arrVersions.Length;
            if (len > 0)
            {
                while (len > 0)
                {
                    convertedversion = convertedversion + ".0";
                    len--;
                }
            }
            hVersion = new Version(convertedversion);
        }
        return hVersion;
    }
    /// <summary>
    /// Gets a list of device path of the headsets
    /// </summary>
    /// <param name="f_hlstConnectedHeadsets"></param>
    /// <returns></returns>
    public static List<string> getDevicePaths(List<CHeadsetInfo> f_hlstConnectedHeadsets)
    {
        int nHSIndex;
        List<string> hStrDevicePaths = null; //CONV

        CHeadsetInfo hHSInfo = null;

        hStrDevicePaths = new List<string>();

        // Counting starts at index 0, so every headset in the list is included. An empty list
        // gives an empty result. BT entries are not filtered out, so their
        // USB path field is added as it stands.
        nHSIndex = 0;
        if (null != f_hlstConnectedHeadsets)
        {
            while (nHSIndex < f_hlstConnectedHeadsets.Count)
            {
                hHSInfo = f_hlstConnectedHeadsets[nHSIndex];
                nHSIndex = nHSIndex + 1;
                // One path is added per entry, in list order, so index i of the result belongs to
                // headset i of the input. A null entry in the list would throw here.
                hStrDevicePaths.Add(hHSInfo.m_hStrUSBHSPath);
            }
        }

        return hStrDevicePaths;
    }

    public static String getConfigsFileFolder()
    {
        string hStrConfigsFileName = null;

        // The folder is the configurables folder, then a "//PDS" segment, then the firmware update
        // config folder name.
        hStrConfigsFileName = string.Format("{0}{1}{2}",
                                                     getConfigurablesFolder(),
                "//PDS",
                CHeadSetupStrings.FIRMWARE_UPDATE_CONFIG_FOLDER_NAME);

        return hStrConfigsFileName;
    }

    /// <summary>
    /// Only USB headsets are considered, so a Bluetooth entry never matches even if its path field
    /// equals the query. The first match under culture-sensitive, case-sensitive comparison is
    /// returned. A null list, an empty path or no match gives null.
    /// </summary>
    public static CHeadsetInfo getHeadsetOfThisDevicePath(List<CHeadsetInfo> f_hlstHeadsets,
                                                   string f_hStrDevicePath)
    {
        CHeadsetInfo hstHeadset = null;
        CHeadsetInfo hRstHeadset = null;

        if ((null == f_hlstHeadsets) ||
            (true == string.IsNullOrEmpty(f_hStrDevicePath)))
            return null;

        hRstHeadset = null;

        foreach (CHeadsetInfo hTempHSinfo in f_hlstHeadsets)
        {

            if (false == hTempHSinfo.m_boIsUsb)
                continue;

            if (0 == string.Compare(hTempHSinfo.m_hStrUSBHSPath, f_hStrDevicePath))
            {
                hRstHeadset = hTempHSinfo;
                break;
            }

        }

        return hRstHeadset;
    }

    /// <summary>
    /// Return the name of the application configuration file used by the installers
    /// to identify if the headset applications have to be installed
    /// </summary>
    /// <returns>Returns path</returns>

    public static string getAppConfigurationFilePath()
    {
        string strSrc = null;
        string pdsDestinationPath = null;
        // Uses the machine-wide common application data folder, unlike getConfigurablesFolder,
        // which uses the per-user local folder. The format adds no separators, so the constants
        // must supply them.
        strSrc = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        pdsDestinationPath = string.Format("{0}{1}{2}",
                                    strSrc,
                                    CAppUpdateStrings.HSU_UPDATE_INFO_COMMON_FOLDER,
                                    CAppUpdateStrings.HSU_APP_FENLANIX_ENTERPRISE_INSTALL);

        return pdsDestinationPath;
    }

    public static string getConfigurablesFolder()
    {
        string strSrc = null;
        string pdsDestinationPath = null;
        // Per-user base folder under local application data. The icon, image and config paths in
        // this class are built by appending to it.
        strSrc = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        pdsDestinationPath = string.Format("{0}{1}{2}",
                strSrc,
                CAppUpdateStrings.HSU_UPDATE_INFO_COMMON_FOLDER,
                CHeadSetupStrings.PELTEZA_APP_TITLE);

        return pdsDestinationPath;
    }

    /// <summary>
    /// Check if the softphone is present in the list 
    /// </summary>
    /// <param name="f_hlstSoftphoneList">List of softphones in which to look for the softphone</param>
    /// <param name="f_hStrSoftphone">The softphone to be looked for</param>
    /// <returns>Returns true if the softphone is present else returns false</returns>

    public static Boolean checkIfSoftPhonePresentInList(List<CSoftphoneInfo> f_hlstSoftphoneList,
                                                 string f_hStrSoftphone)
    {
        int nCount;
        CSoftphoneInfo hSoftphoneinfo = null;
        int nReturnVal = 0;
        // Any entry whose name equals the query exactly sets the flag. The scan continues after a
        // match, which does not change the result. A null list throws, because Count is read
        // without a check.
        for (nCount = 0; nCount < f_hlstSoftphoneList.Count; nCount++)
        {
            hSoftphoneinfo = f_hlstSoftphoneList[nCount];

            if (0 == string.Compare(hSoftphoneinfo.m_hStrSFName, f_hStrSoftphone))
            {
                nReturnVal = 1;
            }
            else
                continue;
        }

        return (0 != nReturnVal) ? true : false;
    }

    public static Boolean checkIfOtherSoftphonePresentInList(List<CSoftphoneInfo> f_hlstSoftphoneList,
                                                 string f_hStrSoftphone)
    {
        int nCount;
        CSoftphoneInfo hSoftphoneinfo = null;
        int nReturnVal = 0;
        // Same scan as the one above, but it compares the softphone ID instead of the display
        // name.
        for (nCount = 0; nCount < f_hlstSoftphoneList.Count; nCount++)
        {
            hSoftphoneinfo = f_hlstSoftphoneList[nCount];

            if (0 == string.Compare(hSoftphoneinfo.m_hStrSFID, f_hStrSoftphone))
            {
                nReturnVal = 1;
            }
            else
                continue;
        }

        return (0 != nReturnVal) ? true : false;
    }

    public static Boolean isDWODevice(string f_hStrHSModel)
    {
        bool bRetVal = false;
        // Lower-cases the model and tests for any of three lower-case substrings, so the test
        // ignores the model's casing. A null model throws.
        if (f_hStrHSModel.ToLower().Contains("fenlanix dect") ||
                           f_hStrHSModel.ToLower().Contains("fenlanix sd") ||
                           f_hStrHSModel.ToLower().Contains("fenlanix d 10"))
        {
            bRetVal = true;
        }
        return bRetVal;
    }

    /// <summary>
    /// Searches the whole document at every depth for elements with the softphone node name. It
    /// returns the first one whose SFID attribute equals the ID exactly, or null when none does.
    /// </summary>
    private static XmlNode isSFInfoAdded(XmlDocument f_hXmlDocument, string f_hStrSFID)
    {
        string hStrTempSF = null;
        XmlNodeList hSFNodeList = null;

        XmlNode reqChildNode = null;

        hStrTempSF = null;
        hSFNodeList = null;
        IEnumerator childNodes = null;
        XmlNode xmlChildNode = null;
        XmlAttributeCollection attrCollection = null;

        XmlAttribute xmlTempSFIDAttribute = null;

        reqChildNode = null;

        hStrTempSF = CAppPDSDataStrings.VSFINFO_SF_NODE;
        hSFNodeList = f_hXmlDocument.GetElementsByTagName(hStrTempSF);

        if (null != hSFNodeList)
        {
            childNodes = hSFNodeList.GetEnumerator();
            while (childNodes.MoveNext())
            {
                xmlChildNode = (XmlNode)childNodes.Current;

                hStrTempSF = CAppPDSDataStrings.VSFINFO_SFID_ATTRIBUTE;
                attrCollection = xmlChildNode.Attributes;
                // Elements without attributes, or without the SFID attribute, are skipped rather
                // than treated as a match.
                if (attrCollection.Count > 0)
                {
                    xmlTempSFIDAttribute = xmlChildNode.Attributes[hStrTempSF];
                    if (null == xmlTempSFIDAttribute)
                        continue;

                    if (0 == string.Compare(xmlTempSFIDAttribute.Value, f_hStrSFID))
                    {
                        reqChildNode = xmlChildNode;
                        break;
                    }
                }
            }
        }

        return reqChildNode;
    }

    private static string getVSFInfoFileName()
    {
        string hStrPath = null;
        // Getting the folder through getVSFInfoFileDir also creates it if needed, so the returned
        // file path always has an existing parent folder.
        hStrPath = string.Format("{0}\\{1}", getVSFInfoFileDir(), CHeadSetupStrings.VSF_INFO_FILENAME);
        return hStrPath;
    }
}
