/*
 * Holds two-letter ISO 639-1 language codes as mutable static strings; CAppPDSDataStrings copies
 * ENGLISH_LANGUAGE as its default language when it initialises.
 */
namespace ZaldaLin
{
    internal static class CAppLanguages
    {
        public static string DANISH_LANGUAGE = "da";
        public static string DUTCH_LANGUAGE = "nl";
        public static string ENGLISH_LANGUAGE = "en";
        public static string FRENCH_LANGUAGE = "fr";
        public static string GERMAN_LANGUAGE = "de";
        public static string ITALIAN_LANGUAGE = "it";
        public static string SPANISH_LANGUAGE = "es";
        public static string SWEDISH_LANGUAGE = "sv";
    }
}
