using System;
using System.Collections.Generic;

namespace FWUModule
{
    public static partial class CFWUUIDisplayUtilities
    {
        /// <summary>
        /// Adds each element under its name: a message as the dictionary of its display details
        /// (text, colour, bold, size, centring), a list as its entries, a value as its text and a
        /// plain element as its display string.
        /// </summary>
        private static void populateElements(List<CFWUElement> f_hListOfElements, ref Dictionary<string, object> f_hCollection)
        {
            if (null == f_hListOfElements)
            {
                return;
            }
            foreach (CFWUElement hElement in f_hListOfElements)
            {
                object hValue = hElement.m_hStrElementDisplayString;
                CFWUMessageDetails hMessage = hElement as CFWUMessageDetails;
                if (null != hMessage)
                {
                    Dictionary<string, object> hDetails = new Dictionary<string, object>();
                    hDetails[NorreTro.CFWUpdateStrings.FWU_MESSAGETEXT] = hMessage.m_hStrMessageText;
                    hDetails[NorreTro.CFWUpdateStrings.FWU_MESSAGE_ELEMENT_COLOR] = hMessage.m_Color;
                    hDetails[NorreTro.CFWUpdateStrings.FWU_MESSAGE_ELEMENT_BOLDSTYLE] = hMessage.m_boSetAsBold;
                    hDetails[NorreTro.CFWUpdateStrings.FWU_MESSAGE_ELEMENT_FONTSIZE] = hMessage.m_fSize;
                    hDetails[NorreTro.CFWUpdateStrings.FWU_MESSAGE_CENTERALIGN] = hMessage.m_boCenterAlignText;
                    hValue = hDetails;
                }
                else if (hElement is CFWUElementWithList)
                {
                    hValue = ((CFWUElementWithList)hElement).m_hlstData;
                }
                else if (hElement is CFWUElementWithValue)
                {
                    hValue = ((CFWUElementWithValue)hElement).m_hStrValue;
                }
                f_hCollection[hElement.m_hStrElementName] = hValue;
            }
        }
    }
}
