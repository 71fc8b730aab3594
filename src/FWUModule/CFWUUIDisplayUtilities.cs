using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace FWUModule
{
    public static partial class CFWUUIDisplayUtilities
    {
        //*********************************************************************
        #region Utilities
        //*********************************************************************

        /// <summary>
        /// Method to extract the data to be put onto the UI.
        /// </summary>
        /// <param name="f_hFWUDataMgr"></param>
        /// <param name="f_eConfigType"></param>
        /// <param name="f_hDataCollection"></param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool prepareDataToShowThisConfig(CFWUDataManager f_hFWUDataMgr, NorreTro.FWUConfigType f_eConfigType,
                                                            ref Dictionary<string, object> f_hDataCollection)
        {
            // variable to hold the Config to use
            CFWUConfiguration hConfigInUse = null;

            // Result shape: one entry per category name, each holding a dictionary of that
            // category's element details.
            hConfigInUse = null;

            // check for null
            if ((null == f_hFWUDataMgr) || (null == f_hDataCollection))
            {
                return false;
            }

            // Get the config type to fill from
            if (NorreTro.FWUConfigType.FWUCONFIG_FROM_VALIDCONFIGFILE == f_eConfigType)
            {
                // Any type other than valid or default falls through to the unknown configuration.
                hConfigInUse = f_hFWUDataMgr.m_hValidConfig;
            }
            else if (NorreTro.FWUConfigType.FWUCONFIG_FROM_DEFAULTCONFIGFILE == f_eConfigType)
            {
                hConfigInUse = f_hFWUDataMgr.m_hDefaultConfig;
            }
            else
            {
                hConfigInUse = f_hFWUDataMgr.m_hUnknownConfig;
            }

            // check null
            if (null == hConfigInUse)
            {
                // False when the selected file type has not been read yet.
                return false;
            }

            // Add the Message Category to the Collection
            populateMessageCategoryElements(hConfigInUse, ref f_hDataCollection);

            // Add the Firmware version Category to the Collection
            populateFWVersionCategoryElements(hConfigInUse, ref f_hDataCollection);

            // Add the Firmware Installation category to the Collection
            populateFWInstallnCategoryElements(hConfigInUse, ref f_hDataCollection);

            // Add the Feature Update category to the collection
            populateFeatureUpdateCategoryElements(hConfigInUse, ref f_hDataCollection);

            return true;
        }


        /// <summary>
        /// Method to populate the message category elements
        /// </summary>
        /// <param name="f_hConfigInUse"></param>
        /// <param name="f_hDataCollection"></param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private static bool populateMessageCategoryElements(CFWUConfiguration f_hConfigInUse, ref Dictionary<string, object> f_hDataCollection)
        {
            // check for the null
            if ((null == f_hConfigInUse) || (null == f_hDataCollection))
            {
                // Return values of these helpers are ignored by the caller.
                return false;
            }

            // variable to hold the Row list
            List<CFWUElement> hListOfElements = null;

            // get all the elements from the config
            hListOfElements = f_hConfigInUse.getElementsOfThisCategory(NorreTro.CFWUpdateStrings.FWU_CATEGORY_MESSAGES);
            
            // variable to hold the list
            Dictionary<string, Object> hCollection = new Dictionary<string, object>();

            // call the routine to add the values
            populateElements(hListOfElements, ref hCollection);

            // Add the full name to the collection
            f_hDataCollection.Add(NorreTro.CFWUpdateStrings.FWU_CATEGORY_MESSAGES, hCollection);
            

            return true;
        }

        /// <summary>
        /// Method to populate the firmware version category elements
        /// </summary>
        /// <param name="f_hConfigInUse"></param>
        /// <param name="f_hDataCollection"></param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private static bool populateFWVersionCategoryElements(CFWUConfiguration f_hConfigInUse, ref Dictionary<string, object> f_hDataCollection)
        {
            // check for the null
            if ((null == f_hConfigInUse) || (null == f_hDataCollection))
            {
                return false;
            }

            // variable to hold the Row list
            List<CFWUElement> hListOfElements = null;

            // get all the elements from the config
            hListOfElements = f_hConfigInUse.getElementsOfThisCategory(NorreTro.CFWUpdateStrings.FWU_CATEGORY_FIRMWARE_VERSION);
            
            // variable to hold the list
            Dictionary<string, Object> hCollection = new Dictionary<string, object>();

            // call the routine to add the values
            populateElements(hListOfElements, ref hCollection);

            // Add the full name to the collection
            f_hDataCollection.Add(NorreTro.CFWUpdateStrings.FWU_CATEGORY_FIRMWARE_VERSION, hCollection);
            

            return true;
        }

        /// <summary>
        /// Method to populate the firmware installation category elements
        /// </summary>
        /// <param name="f_hConfigInUse"></param>
        /// <param name="f_hDataCollection"></param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private static bool populateFWInstallnCategoryElements(CFWUConfiguration f_hConfigInUse, ref Dictionary<string, object> f_hDataCollection)
        {
            // check for the null
            if ((null == f_hConfigInUse) || (null == f_hDataCollection))
            {
                return false;
            }

            // variable to hold the Row list
            List<CFWUElement> hListOfElements = null;

            // get all the elements from the config
            hListOfElements = f_hConfigInUse.getElementsOfThisCategory(NorreTro.CFWUpdateStrings.FWU_CATEGORY_FIRMWARE_INSTALL_DETAILS);
            
            // variable to hold the list of elements
            Dictionary<string, object> hCollection = new Dictionary<string, object>();

            // call the routine to add the values
            populateElements(hListOfElements, ref hCollection);

            // Add the full name to the collection
            f_hDataCollection.Add(NorreTro.CFWUpdateStrings.FWU_CATEGORY_FIRMWARE_INSTALL_DETAILS, hCollection);
            
            return true;
        }

        /// <summary>
        /// Method to populate the Features Update category elements
        /// </summary>
        /// <param name="f_hConfigInUse"></param>
        /// <param name="f_hDataCollection"></param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private static bool populateFeatureUpdateCategoryElements(CFWUConfiguration f_hConfigInUse, ref Dictionary<string, object> f_hDataCollection)
        {
            // check for the null
            if ((null == f_hConfigInUse) || (null == f_hDataCollection))
            {
                return false;
            }

            // variable to hold the Row list
            List<CFWUElement> hListOfElements = null;

            // get all the elements from the config
            hListOfElements = f_hConfigInUse.getElementsOfThisCategory(NorreTro.CFWUpdateStrings.FWU_CATEGORY_FEATURE_UPDATE);

            // variable to hold the list
            Dictionary<string, Object> hCollection = new Dictionary<string, object>();

            // call the routine to add the values
            populateElements(hListOfElements, ref hCollection);

            // Add the full name to the collection
            f_hDataCollection.Add(NorreTro.CFWUpdateStrings.FWU_CATEGORY_FEATURE_UPDATE, hCollection);
            

            return true;
        }

        /// <summary>
        /// Method to fill up the dictionary with message type element
        /// </summary>
        /// <param name="f_hMessageElement"></param>
        /// <param name="f_hCollection"></param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private static bool addMessageTypeElementDetails(CFWUMessageDetails f_hMessageElement,
                                            System.Collections.Generic.Dictionary<string, Object> f_hCollection)
        {
            // check for the NULL
            if (null == f_hMessageElement)
            {
                return false;
            }

            // Add Message
            f_hCollection.Add(NorreTro.CFWUpdateStrings.FWU_MESSAGETEXT, f_hMessageElement.m_hStrMessageText);

            // Color
            Color hMessageColor = f_hMessageElement.m_Color;
            // Passed as a Color object, not a name, so the UI receives the colour parsed at load
            // time.
            f_hCollection.Add(NorreTro.CFWUpdateStrings.FWU_MESSAGE_ELEMENT_COLOR, hMessageColor);

            // IsBold
            f_hCollection.Add(NorreTro.CFWUpdateStrings.FWU_MESSAGE_ELEMENT_BOLDSTYLE, f_hMessageElement.m_boSetAsBold);

            // Font size
            f_hCollection.Add(NorreTro.CFWUpdateStrings.FWU_MESSAGE_ELEMENT_FONTSIZE, f_hMessageElement.m_fSize);

            // Center Align
            f_hCollection.Add(NorreTro.CFWUpdateStrings.FWU_MESSAGE_CENTERALIGN, f_hMessageElement.m_boCenterAlignText);

            return true;
        }

        /// <summary>
        /// Method to add the simple element details to the dictionary
        /// </summary>
        /// <param name="f_hMessageElement"></param>
        /// <param name="f_hCollection"></param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private static bool addSimpleTypeElementDetails(CFWUElement f_hMessageElement,
                                            System.Collections.Generic.Dictionary<string, Object> f_hCollection)
        {
            // check for the NULL
            if (null == f_hMessageElement)
            {
                return false;
            }

            // add Hide Value
            f_hCollection.Add(NorreTro.CFWUpdateStrings.FWU_HIDDEN_VALUE, f_hMessageElement.m_boHideValue);

            // add Update value
            f_hCollection.Add(NorreTro.CFWUpdateStrings.FWU_UPDATE_VALUE, f_hMessageElement.m_boUpdateValue);

            // add lock value to update
            f_hCollection.Add(NorreTro.CFWUpdateStrings.FWU_LOCKED_VALUE, f_hMessageElement.m_boLockValue);

            return true;
        }

        /// <summary>
        /// Method to fill up the dictionary with Value type element
        /// </summary>
        /// <param name="f_hMessageElement"></param>
        /// <param name="f_hCollection"></param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private static bool addValueTypeElementDetails(CFWUElementWithValue f_hMessageElement,
                                            System.Collections.Generic.Dictionary<string, Object> f_hCollection)
        {
            // check for the NULL
            if (null == f_hMessageElement)
            {
                return false;
            }

            // Add the value
            f_hCollection.Add(NorreTro.CFWUpdateStrings.FWU_ELEMENT_DATA_VALUE, f_hMessageElement.m_hStrValue);

            return true;
        }

        /// <summary>
        /// Method to fill up the dictionary with List type element
        /// </summary>
        /// <param name="f_hMessageElement"></param>
        /// <param name="f_hCollection"></param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private static bool addListTypeElementDetails(CFWUElementWithList f_hMessageElement,
                                            System.Collections.Generic.Dictionary<string, Object> f_hCollection)
        {
            // check for the NULL
            if (null == f_hMessageElement)
            {
                return false;
            }

            // Add the value
            f_hCollection.Add(NorreTro.CFWUpdateStrings.FWU_DATA_LIST, f_hMessageElement.m_hlstData);

            return true;
        }

        #endregion Utilities
        //*********************************************************************
    }
}
