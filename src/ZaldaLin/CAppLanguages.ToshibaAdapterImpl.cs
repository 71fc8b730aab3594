/*
 * Holds two-letter language codes as mutable public static strings. CAppPDSDataStrings copies
 * ENGLISH_LANGUAGE into DEFAULTSTRING_LANGUAGE as the default language.
 */
namespace ZaldaLin
{
    static class CAppLanguages
    {
        // Two-letter ISO 639-1 language codes

        public static string ENGLISH_LANGUAGE = "en";
        public static string GERMAN_LANGUAGE = "de";
        public static string FRENCH_LANGUAGE = "fr";
        public static string SPANISH_LANGUAGE = "es";
        public static string ITALIAN_LANGUAGE = "it";
        public static string DANISH_LANGUAGE = "da";
        public static string SWEDISH_LANGUAGE = "sv";
        public static string DUTCH_LANGUAGE = "nl";
    }
}
