using System;
using System.Globalization;

namespace Cubicreator.ThirdParty.Platform
{
    /// <summary>
    /// Program-wide values: the last loaded model file, the number format of model files and the
    /// serial communication rates.
    /// </summary>
    [Serializable]
    public class HyValue
    {
        public enum _transLanuage
        {
            KR,
            EN,
        }

        public const int COMMON_COMMUNICATION_BAUDRATE_115200 = 115200;
        public const int COMMON_COMMUNICATION_BAUDRATE_250000 = 250000;
        public const int COMMON_COMMUNICATION_BAUDRATE = COMMON_COMMUNICATION_BAUDRATE_250000;

        // Numbers in model files are written with a '.' decimal point.
        public static readonly IFormatProvider format = CultureInfo.InvariantCulture;

        public static bool bDualExtrusion = false;

        private static HyValue m_Instance = null;

        public string LoadedFilePath = string.Empty;
        public string LoadedSafedFile = string.Empty;

        public static HyValue GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new HyValue();
            }
            return m_Instance;
        }

        public static void SetIni(string strFile, string strSection, string strKey, string strValue)
        {
            WinApi.SetIni(strFile, strSection, strKey, strValue);
        }
    }
}
