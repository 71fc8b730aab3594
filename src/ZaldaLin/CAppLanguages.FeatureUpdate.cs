namespace ZaldaLin
{
    /// <summary>
    /// Two-letter ISO 639-1 codes, which CultureInfo accepts as neutral culture names.
    /// CAppPDSDataStrings copies ENGLISH_LANGUAGE into its default when that type initializes, so a
    /// later reassignment here does not change that copy.
    /// </summary>
    static internal class CAppLanguages
    {
        /// <summary>
        /// Language definitions.
        /// </summary>
        public static string ENGLISH_LANGUAGE = "en";
        /// <summary>
        /// Language definitions.
        /// </summary>
        public static string GERMAN_LANGUAGE = "de";
        /// <summary>
        /// Language definitions.
        /// </summary>
        public static string FRENCH_LANGUAGE = "fr";
        /// <summary>
        /// Language definitions.
        /// </summary>
        public static string SPANISH_LANGUAGE = "es";
        /// <summary>
        /// Language definitions.
        /// </summary>
        public static string ITALIAN_LANGUAGE = "it";
        /// <summary>
        /// Language definitions.
        /// </summary>
        public static string DANISH_LANGUAGE = "da";
        /// <summary>
        /// Language definitions.
        /// </summary>
        public static string SWEDISH_LANGUAGE = "sv";
        /// <summary>
        /// Language definitions.
        /// </summary>
        public static string DUTCH_LANGUAGE = "nl";
    }
}
