/*
 * Numeric and time parsing helpers that never throw. IntParse and FloatParse use the current
 * culture and return 0 on failure, so a bad string and "0" give the same result. The TryParse
 * overloads use the invariant culture with NumberStyles.Any, which also accepts currency symbols,
 * thousands separators, exponents and parentheses, and they report success through their return
 * value.
 */
using System;
using System.Globalization;

namespace Cubicreator.ThirdParty.Util
{
    public static class HyConvert
    {
        #region Parsing
        public static int IntParse(string strText)
        {
            int nVal = 0;
            int.TryParse(strText, out nVal);
            return nVal;
        }

        public static float FloatParse(string strText)
        {
            float nVal = 0;
            // Depends on the current culture: with a comma-decimal culture "1,5" gives 1.5, while
            // the invariant TryParse below reads the comma as a group separator and gives 15.
            float.TryParse(strText, out nVal);
            return nVal;
        }
        #endregion
        #region TryParse (Parsing for Globalization)
        public static bool TryParse(string strText, out float value)
        {
            value = 0.0f;
            var style = NumberStyles.Any;
            return float.TryParse(strText, style, CultureInfo.InvariantCulture, out value);
        }
        public static bool TryParse(string strText, out int value)
        {
            value = 0;
            var style = NumberStyles.Any;
            // NumberStyles.Any allows a decimal point, so "12.0" parses to 12 but "12.5" fails and
            // leaves 0.
            return int.TryParse(strText, style, CultureInfo.InvariantCulture, out value);
        }
        public static bool TryParse(string strText, out uint value)
        {
            value = 0;
            var style = NumberStyles.Any;
            return uint.TryParse(strText, style, CultureInfo.InvariantCulture, out value);
        }

        public static bool TryParse(string strText, out double value)
        {
            value = 0;
            var style = NumberStyles.Any;
            return Double.TryParse(strText, style, CultureInfo.InvariantCulture, out value);
        }

        public static bool TryParse(string strText, out decimal value)
        {
            value = 0;
            var style = NumberStyles.Any;
            return Decimal.TryParse(strText, style, CultureInfo.InvariantCulture, out value);
        }

        public static bool TryParse(string strText, out TimeSpan value)
        {
            value = new TimeSpan();
            // TimeSpan takes no style flags; invariant strings such as "1:30:00" parse.
            return TimeSpan.TryParse(strText, CultureInfo.InvariantCulture, out value);
        }
        #endregion
    }
}
