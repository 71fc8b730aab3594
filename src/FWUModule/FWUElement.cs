/*
 * Defines the element types that CFWUConfiguration creates. The base element holds a name, a
 * category, a display string and update, lock and hide flags. One subclass adds a value, a second
 * derives from it and adds a list, and a third adds message text with formatting. Every
 * constructor chains to the base, so every element needs a non-empty name and starts with false
 * flags and an empty display string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace FWUModule
{
    /// <summary>
    /// A named element of a firmware update configuration file.
    /// </summary>
    public class CFWUElement : IDisposable
    {
        public string m_hStrElementName;
        public string m_hStrElementDisplayString;
        public string m_hStrCategory;
        public bool m_boUpdateValue;
        public bool m_boLockValue;
        public bool m_boHideValue;
        /// <summary>
        /// Set only in the constructor and exposed through getElementType.
        /// </summary>
        private NorreTro.ConfigFileElementType m_eElementType;

        public CFWUElement(string f_hStrElementName, NorreTro.ConfigFileElementType f_eElementType, string f_hStrCategory)
        {
            // Throws a plain Exception for a null or empty name; callers of createElement receive
            // it.
            if (string.IsNullOrEmpty(f_hStrElementName))
            {
                throw new Exception("Element must have a name.");
            }
            m_eElementType = f_eElementType;
            m_hStrElementName = f_hStrElementName;
            m_hStrElementDisplayString = string.Empty;
            // The category is stored as given and may be null, which getElementsOfThisCategory
            // never matches.
            m_hStrCategory = f_hStrCategory;
            m_boUpdateValue = false;
            m_boLockValue = false;
            m_boHideValue = false;
        }

        public NorreTro.ConfigFileElementType getElementType()
        {
            return m_eElementType;
        }

        public string getElementCategory()
        {
            return m_hStrCategory;
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// An element that carries a single value.
    /// </summary>
    public class CFWUElementWithValue : CFWUElement
    {
        public string m_hStrValue;

        public CFWUElementWithValue(string f_hStrElementName, NorreTro.ConfigFileElementType f_eElementType, string f_hStrCategory) :
            base(f_hStrElementName, f_eElementType, f_hStrCategory)
        {
            // Starts empty rather than null.
            m_hStrValue = string.Empty;
        }
    }

    /// <summary>
    /// An element that carries a value and a list of data entries.
    /// </summary>
    public class CFWUElementWithList : CFWUElementWithValue
    {
        /// <summary>
        /// Starts empty; this class also inherits m_hStrValue, so it holds both a value and a list.
        /// </summary>
        public List<string> m_hlstData;

        public CFWUElementWithList(string f_hStrElementName, NorreTro.ConfigFileElementType f_eElementType, string f_hStrCategory) :
            base(f_hStrElementName, f_eElementType, f_hStrCategory)
        {
            m_hlstData = new List<string>();
        }
    }

    /// <summary>
    /// An element describing a message and how it is displayed.
    /// </summary>
    public class CFWUMessageDetails : CFWUElement
    {
        public string m_hStrMessageText;
        public Color m_Color;
        public bool m_boSetAsBold;
        public float m_fSize;
        public bool m_boCenterAlignText;

        public CFWUMessageDetails(string f_hStrElementName, NorreTro.ConfigFileElementType f_eElementType, string f_hStrCategory) :
            base(f_hStrElementName, f_eElementType, f_hStrCategory)
        {
            // Defaults are size 8.25, black, not bold, not centred, and empty text.
            m_fSize = 8.25f;
            m_boCenterAlignText = false;
            m_boSetAsBold = false;
            m_Color = Color.Black;
            m_hStrMessageText = "";
        }
    }
}
