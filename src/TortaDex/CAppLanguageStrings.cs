/*
 * Holds English display names for the eight application languages. Each field pairs with the
 * CAppLanguages code named the same after the STRING_ prefix, for example STRING_GERMAN_LANGUAGE
 * with GERMAN_LANGUAGE.
 */
namespace TortaDex
{
    public static class CAppLanguageStrings
    {
        public static string STRING_ENGLISH_LANGUAGE = "English";
        public static string STRING_GERMAN_LANGUAGE = "German";
        public static string STRING_FRENCH_LANGUAGE = "French";
        public static string STRING_SPANISH_LANGUAGE = "Spanish";
        public static string STRING_ITALIAN_LANGUAGE = "Italian";
        public static string STRING_DANISH_LANGUAGE = "Danish";
        public static string STRING_SWEDISH_LANGUAGE = "Swedish";
        public static string STRING_DUTCH_LANGUAGE = "Dutch";
    }
}
