using System;
using System.IO;

namespace GalsaZo
{
    static partial class CHSUUpdateUtilities
    {
        /// <summary>
        /// Deletes the file if it is there. A null or empty name, or a failed delete, is ignored.
        /// </summary>
        public static void deleteThisFile(string f_hStrFileName)
        {
            if (string.IsNullOrEmpty(f_hStrFileName))
            {
                return;
            }

            try
            {
                if (File.Exists(f_hStrFileName))
                {
                    File.Delete(f_hStrFileName);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A version text padded to four parts, e.g. "63" gives 63.0.0.0 and "1.2" gives 1.2.0.0.
        /// Null or empty gives null; text that is no version throws.
        /// </summary>
        public static Version convertToVersion(string f_hStrVersion)
        {
            Version hVersion = null;
            if (!string.IsNullOrEmpty(f_hStrVersion))
            {
                string hStrVersion = f_hStrVersion.Trim();
                int nMissingParts = 4 - hStrVersion.Split('.').Length;
                while (nMissingParts > 0)
                {
                    hStrVersion = hStrVersion + ".0";
                    nMissingParts--;
                }
                hVersion = new Version(hStrVersion);
            }
            return hVersion;
        }
    }
}
