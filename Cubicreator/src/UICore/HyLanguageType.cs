/*
 * Maps each supported UI language to a fixed numeric code, not a 0-based sequence. A cast from an
 * int therefore needs the exact code, and any unlisted int still casts without error but fails
 * Enum.IsDefined. Because the values have gaps, for example ENGLISH is 1033 and CHINESE is 2052,
 * members cannot be walked by incrementing and should be listed with Enum.GetValues.
 */
namespace Cubicreator.UICore
{
    public enum HyLanguageType
    {
        HY_LANGUAGE_AFRIKAANS = 1078,
        HY_LANGUAGE_ALBANIAN = 1052,
        HY_LANGUAGE_BASQUE = 1069,
        HY_LANGUAGE_BELARUSIAN = 1059,
        HY_LANGUAGE_BULGARIAN = 1026,
        HY_LANGUAGE_CATALAN = 1027,
        HY_LANGUAGE_CHINESE = 2052,
        HY_LANGUAGE_CROATIAN = 1050,
        HY_LANGUAGE_CZECH = 1029,
        HY_LANGUAGE_DANISH = 1030,
        HY_LANGUAGE_DUTCH = 1043,
        HY_LANGUAGE_ENGLISH = 1033,
        HY_LANGUAGE_ESTONIAN = 1061,
        HY_LANGUAGE_FAEROESE = 1080,
        HY_LANGUAGE_FARSI = 1065,
        HY_LANGUAGE_FINNISH = 1035,
        HY_LANGUAGE_FRENCH = 1036,
        HY_LANGUAGE_GERMAN = 1031,
        HY_LANGUAGE_GREEK = 1032,
        HY_LANGUAGE_HEBREW = 1037,
        HY_LANGUAGE_HINDI = 1081,
        HY_LANGUAGE_HUNGARIAN = 1038,
        HY_LANGUAGE_ICELANDIC = 1039,
        HY_LANGUAGE_INDONESIAN = 1057,
        HY_LANGUAGE_ITALIAN = 1040,
        HY_LANGUAGE_JAPANESE = 1041,
        HY_LANGUAGE_KOREAN = 1042,
        HY_LANGUAGE_LATVIAN = 1062,
        HY_LANGUAGE_LITUANIAN = 1063,
        HY_LANGUAGE_MALAY = 1086,
        HY_LANGUAGE_MALTESE = 1082,
        HY_LANGUAGE_POLISH = 1045,
        HY_LANGUAGE_PORTUGUESE = 2070,
        HY_LANGUAGE_ROMANIAN = 1048,
        HY_LANGUAGE_RUSSIAN = 1049,
        HY_LANGUAGE_SETSUANA = 1074,
        HY_LANGUAGE_SLOVAK = 1051,
        HY_LANGUAGE_SLOVENIAN = 1060,
        HY_LANGUAGE_SORBIAN = 1070,
        HY_LANGUAGE_SPANISH = 1034,
        HY_LANGUAGE_SUTU = 1072,
        HY_LANGUAGE_SWEDISH = 1053,
        HY_LANGUAGE_THAI = 1054,
        HY_LANGUAGE_TURKISH = 1055,
        HY_LANGUAGE_TSONGA = 1073,
        HY_LANGUAGE_UKRANIAN = 1058,
        HY_LANGUAGE_VIETNAMESE = 1066,
        HY_LANGUAGE_XHOSA = 1076,
        HY_LANGUAGE_YIDDISH = 1085,
        HY_LANGUAGE_ZULU = 1077,
        /// <summary>
        /// ADDITIONAL is the only member with value 0, so a field or array slot of this type that
        /// was never assigned reads as HY_LANGUAGE_ADDITIONAL.
        /// </summary>
        HY_LANGUAGE_ADDITIONAL = 0
    }   // enum HyLanguageType
}
