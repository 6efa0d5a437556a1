using System;

namespace Cubicreator.ThirdParty.Util
{
    /// <summary>
    /// Text of an enum member, read back by StringEnum.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValue : Attribute
    {
        private string m_Value;

        public StringValue(string value)
        {
            m_Value = value;
        }

        public string Value
        {
            get { return m_Value; }
        }
    }
}
