/*
 * Reads StringValue attributes from enum fields by reflection. It maps an enum value to its
 * attribute text, and maps text back to a HyDeviceName member by exact, case-sensitive comparison.
 */
using System;
using System.Reflection;

namespace Cubicreator.ThirdParty.Util
{
    public static class StringEnum
    {
        /// <summary>
        /// Returns null when the field carries no StringValue. A value with no named member, such
        /// as an undefined number, makes GetField return null, and reading its attributes then
        /// throws.
        /// </summary>
        public static string GetStringValue(Enum value)
        {
            // Get the type
            Type type = value.GetType();

            // Get fieldinfo for this type
            FieldInfo fieldInfo = type.GetField(value.ToString());

            // Get the stringvalue attributes
            StringValue[] attribs = fieldInfo.GetCustomAttributes(
                typeof(StringValue), false) as StringValue[];

            // Return the first if there was a match.
            string strValue = null;
            if (attribs.Length > 0)
            {
                strValue = attribs[0].Value;
            }
            
            return strValue;
        }

        /// <summary>
        /// Members are checked in Enum.GetValues order and the first match wins. Every HyDeviceName
        /// member must carry a StringValue, since attribs[0] throws otherwise. Text that matches no
        /// member throws ArgumentException.
        /// </summary>
        public static HyDeviceName GetEnumByStringValue(string value)
        {
            // Get the type
            Type type = typeof(HyDeviceName);

            foreach (var field in Enum.GetValues(type))
            {
                // Get fieldinfo for this type
                FieldInfo fieldInfo = type.GetField(field.ToString());

                StringValue[] attribs = (StringValue[])fieldInfo.GetCustomAttributes(typeof(StringValue), false);

                var stringValue = attribs[0];
                if (stringValue.Value == value)
                {
                    return (HyDeviceName)(field);
                }
            }
            
            throw new ArgumentException("The value '" + value + "' is not supported.");
        }

    }
}
