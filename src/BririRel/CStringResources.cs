using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

/// <summary>
/// The texts of the user interface, looked up by key and language from the string table the
/// program carries (Strings.txt, KEY=text lines). The table holds neutral texts; a language
/// without its own table gets them.
/// </summary>
public static class CStringResources
{
    private static Dictionary<string, string> ms_hdictStrings;

    /// <summary>
    /// The text of the key, or the key itself when the table does not hold it.
    /// </summary>
    public static string getLanguageString(string f_hStrKey, string f_hStrLanguage)
    {
        string hStrText = null;
        if (null == f_hStrKey)
        {
            return string.Empty;
        }
        if (false == getStrings().TryGetValue(f_hStrKey, out hStrText))
        {
            hStrText = f_hStrKey;
        }
        return hStrText;
    }

    public static string getLocalizedSplashString(string f_hStrKey, string f_hStrLanguage)
    {
        return getLanguageString(f_hStrKey, f_hStrLanguage);
    }

    public static string getLocalizedAboutString(string f_hStrKey, string f_hStrLanguage)
    {
        return getLanguageString(f_hStrKey, f_hStrLanguage);
    }

    public static string getLocalizedTitleString(string f_hStrKey, string f_hStrLanguage)
    {
        return getLanguageString(f_hStrKey, f_hStrLanguage);
    }

    private static Dictionary<string, string> getStrings()
    {
        if (null == ms_hdictStrings)
        {
            Dictionary<string, string> hdictStrings = new Dictionary<string, string>();
            using (Stream hStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Strings.txt"))
            using (StreamReader hReader = new StreamReader(hStream))
            {
                string hStrLine;
                while (null != (hStrLine = hReader.ReadLine()))
                {
                    int nEquals = hStrLine.IndexOf('=');
                    if (!hStrLine.StartsWith("#") && (0 < nEquals))
                    {
                        hdictStrings[hStrLine.Substring(0, nEquals)] = hStrLine.Substring(nEquals + 1);
                    }
                }
            }
            ms_hdictStrings = hdictStrings;
        }
        return ms_hdictStrings;
    }
}

namespace BririRel
{
    /// <summary>
    /// The main window's name for the string table.
    /// </summary>
    internal static class frmStringRes
    {
        public static string getFormStringLiteral(string f_hStrKey, string f_hStrLanguage)
        {
            return CStringResources.getLanguageString(f_hStrKey, f_hStrLanguage);
        }
    }
}

internal partial class Module1
{
    public static string getLanguageString(string f_hStrKey, string f_hStrLanguage)
    {
        return CStringResources.getLanguageString(f_hStrKey, f_hStrLanguage);
    }
}
