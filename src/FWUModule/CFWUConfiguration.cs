/*
 * Holds one firmware-update configuration as public settings fields plus a private list of named
 * elements. createElement works as get-or-create: it looks up the name ignoring case and, only
 * when the name is absent, builds the CFWUElement subclass that matches the element type and
 * appends it. Lookups scan the list in order. Category queries compare with case sensitivity and
 * return a new list each time.
 */
using System;
using System.Collections.Generic;

namespace FWUModule
{
    /// <summary>
    /// Holds the elements read from a firmware update configuration file.
    /// </summary>
    public class CFWUConfiguration : IDisposable
    {
        public NorreTro.FWUConfigType m_eConfigType;
        public NorreTro.FWUAdapter m_eAdapter;
        public int m_lUpgradeTimeout;
        public string m_hStrHeadsetPrefix;
        public string m_hStrBasestationPrefix;
        public string m_hStrFileName;
        /// <summary>
        /// Kept in insertion order; createElement adds a name only when no existing element matches
        /// it ignoring case.
        /// </summary>
        private List<CFWUElement> m_hlstElements;

        public CFWUConfiguration(NorreTro.FWUConfigType f_eConfigType)
        {
            m_eConfigType = f_eConfigType;
            m_hlstElements = new List<CFWUElement>();
            m_hStrFileName = string.Empty;
        }

        /// <summary>
        /// An existing element is returned as it is, even if the requested type or category
        /// differs. An unrecognised type returns null and adds nothing. A null or empty name makes
        /// getElement return null, and the element constructor then throws.
        /// </summary>
        public CFWUElement createElement(string f_hStrElementName, NorreTro.ConfigFileElementType f_eElementType, string f_hStrCategory)
        {
            CFWUElement l_hElement = getElement(f_hStrElementName);
            if (null == l_hElement)
            {
                if (NorreTro.ConfigFileElementType.ELEMENT == f_eElementType)
                {
                    l_hElement = new CFWUElement(f_hStrElementName, f_eElementType, f_hStrCategory);
                }
                else if (NorreTro.ConfigFileElementType.ELEMENT_WITH_VALUE == f_eElementType)
                {
                    l_hElement = new CFWUElementWithValue(f_hStrElementName, f_eElementType, f_hStrCategory);
                }
                else if (NorreTro.ConfigFileElementType.ELEMENT_WITH_LIST == f_eElementType)
                {
                    l_hElement = new CFWUElementWithList(f_hStrElementName, f_eElementType, f_hStrCategory);
                }
                else if (NorreTro.ConfigFileElementType.MESSAGE_DETAILS == f_eElementType)
                {
                    l_hElement = new CFWUMessageDetails(f_hStrElementName, f_eElementType, f_hStrCategory);
                }

                if (null != l_hElement)
                {
                    m_hlstElements.Add(l_hElement);
                }
            }
            return l_hElement;
        }

        public CFWUElement getElement(string f_hStrElementName)
        {
            if (string.IsNullOrEmpty(f_hStrElementName))
            {
                return null;
            }

            foreach (CFWUElement l_hElement in m_hlstElements)
            {
                // The true argument ignores case, so "Timeout" matches "TIMEOUT".
                if (0 == string.Compare(f_hStrElementName, l_hElement.m_hStrElementName, true))
                {
                    return l_hElement;
                }
            }
            return null;
        }

        /// <summary>
        /// A null or empty category returns an empty list. The comparison is case-sensitive, so
        /// "Main" does not match "main", and elements whose category is null never match.
        /// </summary>
        public List<CFWUElement> getElementsOfThisCategory(string f_hStrCategory)
        {
            List<CFWUElement> l_hlstElements = new List<CFWUElement>();
            if (string.IsNullOrEmpty(f_hStrCategory))
            {
                return l_hlstElements;
            }

            foreach (CFWUElement l_hElement in m_hlstElements)
            {
                if (0 == string.Compare(f_hStrCategory, l_hElement.getElementCategory()))
                {
                    l_hlstElements.Add(l_hElement);
                }
            }
            return l_hlstElements;
        }

        /// <summary>
        /// Releases nothing; a derived class can override this to add cleanup.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
