/*
 * Holds lowercase two-letter ISO 639-1 codes for the eight application languages, in the same set
 * and order as the display names in CAppLanguageStrings.
 */
namespace TortaDex
{
    public static class CAppLanguages
    {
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
