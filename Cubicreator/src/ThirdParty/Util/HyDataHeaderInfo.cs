/*
 * Holds header metadata for a data file: engine, software and firmware version strings, a device
 * name, a header type, two integer locations and a thumbnail image. The constructor sets the
 * strings to empty, the device to unknown and both locations to -1, while HeaderType and
 * ThumbImage keep their defaults.
 */
using Cubicreator.ThirdParty.Platform;
using Cubicreator.UICore;

// 그림 및 기타 정보
namespace Cubicreator.ThirdParty.Util
{
    public class HyDataHeaderInfo
    {
        public HyDataHeaderInfo()
        {
            Engine_Version = "";
            SW_Version = "";
            FW_Version = "";
            DeviceName = HyDeviceName.HY_DEVICE_UNKNOWN;
            GCodeLocation = -1;
            ImageTableLocation = -1;
        }

        public string Engine_Version { get; set; }
        public string SW_Version { get; set; }
        public string FW_Version { get; set; }
        public HyDeviceName DeviceName { get; set; }
        public HyDataHeaderType HeaderType { get; set; }
        public int GCodeLocation { get; set; }
        public int ImageTableLocation { get; set; }

        public System.Drawing.Image ThumbImage { get; set; }
    }
}
