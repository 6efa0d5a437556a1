/*
 * Defines the numeric codes for a tag-based data layout and its options: header kinds, printer
 * models, slice image formats, printing methods, tag identifiers, XML property groups and XML edit
 * errors. Every value is given explicitly, so the numbers stay fixed whatever order the members
 * are declared in. HyTagType groups its tags by the top byte and marks nested sections with start
 * and end tags.
 */
#region Using directives

using System;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using Cubicreator.ThirdParty.Platform;
using OpenTK;

#endregion

namespace Cubicreator.ThirdParty.Util
{
    public enum HyDataHeaderType
    {
        HY_DATA_HEADER_TEMPERATURE_GRAPH = 0,
        HY_DATA_HEADER_DLP_EXPORT = 1,
    }

    /// <summary>
    /// 프린터 기기 종류
    /// </summary>
    public enum HyDeviceName
    {
        /// <summary>
        /// Each model member carries its display string in a StringValue attribute, and 0 is kept
        /// for an unknown device, so a default value reads as unknown.
        /// </summary>
        [StringValue("UNKNOWN")]
        HY_DEVICE_UNKNOWN	= 0,

        [StringValue("3DP-110F")]
        HY_DEVICE_3DP_110F	= 1,

        [StringValue("3DP-111F")]
        HY_DEVICE_3DP_111F	= 2,

        [StringValue("3DP-210F")]
        HY_DEVICE_3DP_210F	= 3,

        [StringValue("3DP-110DS")]
        HY_DEVICE_3DP_110DS = 4,
        [StringValue("3DP-110LS")]
        HY_DEVICE_3DP_110LS = 5,
    };

    /// <summary>
    /// 이미지 포맷. 현재는 DLP다.
    /// </summary>
    public enum HyImageFormat
    {
        /// <summary>
        /// Values come in pairs per bit depth: the even value is the plain form and the next odd
        /// value is the compressed form, so 8-bit compressed, with depth index 1, is 2 × 1 + 1 = 3.
        /// </summary>
        HY_IMAGE_FORMAT_1BIT_NORMAL		= 0,
        HY_IMAGE_FORMAT_1BIT_COMPRESS	= 1,
        HY_IMAGE_FORMAT_8BIT_NORMAL		= 2,
        HY_IMAGE_FORMAT_8BIT_COMPRESS	= 3,
        HY_IMAGE_FORMAT_32BIT_NORMAL	= 4,
        HY_IMAGE_FORMAT_32BIT_COMPRESS	= 5,
    }

    /// <summary>
    /// 적층 방식
    /// </summary>
    public enum HyPrintingMethod
    {
        FDM	= 0,	// fused deposition Modeling
        DLP	= 1,	// Digital Light Processing(UV)
        SLA	= 2,	// stereo lithography
    }

    /// <summary>
    /// 태그 타입 목록
    /// </summary>
    public enum HyTagType
    {
        /// <summary>
        /// The top byte of each tag names its group: 0x01 header, 0x02 print monitoring, 0x03
        /// outline data, 0x04 print options, 0x05 G-code and 0x06 slice images. HY_TAG_START
        /// (0xF000000, equal to 0x0F000000) and HY_TAG_END (0x0F000001) lie outside all of these
        /// groups.
        /// </summary>
        HY_TAG_START								= 0xF000000,

        HY_TAG_VERSION								= 0x01000000,
        HY_TAG_FW_VERSION							= 0x01000001,
        HY_TAG_SW_VERSION							= 0x01000002,
        HY_TAG_DEVICE_NAME							= 0x01000003,//기종명
        HY_TAG_DATA_HEADER							= 0x01000004,
        HY_TAG_COMMENT								= 0x01000005,

        HY_TAG_THUMB_IMAGE							= 0x01000010,
        HY_TAG_THUMB_IMAGE_WIDTH					= 0x01000011,
        HY_TAG_THUMB_IMAGE_HEIGHT					= 0x01000012,
        HY_TAG_THUMB_IMAGE_FORMAT					= 0x01000013,
        HY_TAG_THUMB_IMAGE_LENGTH					= 0x01000014,
        HY_TAG_THUMB_IMAGE_DATA						= 0x01000015,

        HY_TAG_GCODE_DATA_LOCATION					= 0x01000016,
        HY_TAG_SLICE_IMAGE_TABLE_LOCATION			= 0x01000017,

        /// <summary>
        /// Slice information tags sit in the 0x012 sub-range, from the _START value 0x01200000 to
        /// the _END value 0x012F0000.
        /// </summary>
        HY_TAG_SLICE_INFORMATION_START				= 0x01200000,
        HY_TAG_SLICE_INFORMATION_NAME				= 0x01200001,
        HY_TAG_SLICE_INFORMATION_MATERIAL			= 0x01200002,
        HY_TAG_SLICE_INFORMATION_ESTIMATE_TIME		= 0x01200003,
        HY_TAG_SLICE_INFORMATION_MATERIAL_COST		= 0x01200004,
        HY_TAG_SLICE_INFORMATION_END				= 0x012F0000,

        /// <summary>
        /// HY_TAG_HEADER_END is declared after the slice information tags, but its value,
        /// 0x01000006, comes right after HY_TAG_COMMENT in numeric order.
        /// </summary>
        HY_TAG_HEADER_END							= 0x01000006,
        HY_TAG_CRC									= 0x01100000,

        // Print Monitoring Data 데이터 추가.
        HY_TAG_PRINT_MONITOR_DATA					= 0x02000000,
        HY_TAG_Z_AXIS_VALUE                         = 0x02000001,
        HY_TAG_EXTRUDE_TEMPERATURE					= 0x02000002,
        HY_TAG_BED_TEMPERATURE						= 0x02000003,
        HY_TAG_EXTRUDE_SET_TEMPERATURE				= 0x02000004,
        HY_TAG_BED_SET_TEMPERATURE					= 0x02000005,
        HY_TAG_EXTRUDE_PWM							= 0x02000006,
        HY_TAG_BED_PWM								= 0x02000007,
        HY_TAG_ELAPSED_TIME							= 0x02000008,

        HY_TAG_OUT_LINE_DATA						= 0x03000000,
        HY_TAG_LAYER_SIZE							= 0x03000001,
        HY_TAG_LAYER_DATA							= 0x03000002,
        HY_TAG_PART_SIZE							= 0x03000003,
        HY_TAG_PART_DATA							= 0x03000004,
        HY_TAG_POLYGON_SIZE							= 0x03000005,
        HY_TAG_POLYGON_DATA							= 0x03000006,
        HY_TAG_RAW_POLYGON_SIZE						= 0x03000007,
        HY_TAG_RAW_POLYGON_DATA						= 0x03000008,

        /// <summary>
        /// Print option sub-sections are told apart by the third hex digit: device 0x041, material
        /// 0x042, print 0x043, temperature 0x044 and speed 0x045. The device, material, temperature
        /// and speed sections end at 0x04nF0000, for example 0x041F0000 for device.
        /// </summary>
        HY_TAG_PRINT_OPTION							= 0x04000000,
        HY_TAG_PRINT_OPTION_DEVICE					= 0x04100000, // device option
        HY_TAG_PRINT_OPTION_DEVICE_WIDTH			= 0x04100001,
        HY_TAG_PRINT_OPTION_DEVICE_HEIGHT			= 0x04100002,
        HY_TAG_PRINT_OPTION_DEVICE_DEPTH			= 0x04100003,
        HY_TAG_PRINT_OPTION_DEVICE_END				= 0x041F0000,

        HY_TAG_PRINT_OPTION_METERIAL				= 0x04200000, // material option
        HY_TAG_PRINT_OPTION_METERIAL_END			= 0x042F0000,

        HY_TAG_PRINT_OPTION_PRINT					= 0x04300000, // print option
        HY_TAG_PRINT_OPTION_PRINT_LAYER_THICKNESS	= 0x04300001,
        HY_TAG_PRINT_OPTION_PRINT_INITIAL_LAYER_THICKNESS = 0x04300002,
        HY_TAG_PRINT_OPTION_PRINT_INITIAL_LAYER_COUNT = 0x04300003,
        HY_TAG_PRINT_OPTION_PRINT_DEFAULT_EXPOSURE_TIME = 0x04300004,
        HY_TAG_PRINT_OPTION_PRINT_START_EXPOSURE_TIME = 0x04300005,
        HY_TAG_PRINT_OPTION_PRINT_DEFAULT_EXPOSURE_DEPTH = 0x04300006,
        HY_TAG_PRINT_OPTION_PRINT_IMAGE_FORMAT		= 0x04300007,
        HY_TAG_PRINT_OPTION_PRINT_END				= 0x0043F000,

        HY_TAG_PRINT_OPTION_TEMPERATURE				= 0x04400000, // temperature option
        HY_TAG_PRINT_OPTION_TEMPERATURE_END			= 0x044F0000,

        HY_TAG_PRINT_OPTION_SPEED					= 0x04500000, // speed option
        HY_TAG_PRINT_OPTION_SPEED_END				= 0x045F0000,

        HY_TAG_PRINT_OPTION_END						= 0x04F00000,

        HY_TAG_GCODE_DATA_START						= 0x05000000,
        /// <summary>
        /// HY_TAG_GCODE_CODE and the parameter tags take values from 0x05000011 to 0x0500001E,
        /// inside the range from HY_TAG_GCODE_START (0x05000010) to HY_TAG_GCODE_END (0x0500002F).
        /// </summary>
        HY_TAG_GCODE_START							= 0x05000010,
        HY_TAG_GCODE_CODE							= 0x05000011,
        HY_TAG_GCODE_PARAM_X						= 0x05000013,
        HY_TAG_GCODE_PARAM_Y						= 0x05000014,
        HY_TAG_GCODE_PARAM_Z						= 0x05000015,
        HY_TAG_GCODE_PARAM_E						= 0x05000016,
        HY_TAG_GCODE_PARAM_F						= 0x05000017,
        HY_TAG_GCODE_PARAM_S						= 0x05000018,
        HY_TAG_GCODE_PARAM_T						= 0x05000019,
        HY_TAG_GCODE_PARAM_I						= 0x0500001A,
        HY_TAG_GCODE_PARAM_COMMENT					= 0x0500001B,
        HY_TAG_GCODE_PARAM_STRING					= 0x0500001C,
        HY_TAG_GCODE_PREVIOUS_POSITION				= 0x0500001D,
        HY_TAG_GCODE_NEXT_POSITION					= 0x0500001E,
        HY_TAG_GCODE_END							= 0x0500002F,
        HY_TAG_GCODE_DATA_END						= 0x05F00000,

        /// <summary>
        /// The slice image table, per-image info and image data use separate value ranges:
        /// 0x06000001 to 0x06000002, 0x06000010 to 0x0600001F and 0x06000020 to 0x0600002F, with
        /// the table end at 0x06F00000.
        /// </summary>
        HY_TAG_SLICE_IMAGE_TABLE_START				= 0x06000001,
        HY_TAG_SLICE_IMAGE_TOTAL_SIZE				= 0x06000002,
        HY_TAG_SLICE_IMAGE_INFO_START				= 0x06000010,
        HY_TAG_SLICE_IMAGE_WIDTH					= 0x06000011,
        HY_TAG_SLICE_IMAGE_HEIGHT					= 0x06000012,
        HY_TAG_SLICE_IMAGE_FORMAT					= 0x06000014,
        HY_TAG_SLICE_IMAGE_INDEX					= 0x06000015,
        HY_TAG_SLICE_IMAGE_LOCATION					= 0x06000016,
        HY_TAG_SLICE_IMAGE_SIZE						= 0x06000017,
        HY_TAG_SLICE_IMAGE_INFO_END					= 0x0600001F,
        HY_TAG_SLICE_IMAGE_TABLE_END				= 0x06F00000,
        HY_TAG_SLICE_IMAGE_DATA_START				= 0x06000020,
        HY_TAG_SLICE_IMAGE_DATA						= 0x06000021,
        HY_TAG_SLICE_IMAGE_DATA_END					= 0x0600002F,
        HY_TAG_END									= 0x0F000001
    };

    /// <summary>
    /// Numbered 0 to 5, one value for each XML property group.
    /// </summary>
    [Serializable]
    public enum XmlBasePropertyType
    {
        HyDeviceBase = 0,
        HyMaterialBase = 1,
        HyPrintOptionBase = 2,
        HyTemperatureOptionBase = 3,
        HySpeedOptionBase = 4,
        HyVersionInfo = 5,
    }

    /// <summary>
    /// Numbered 0 to 2; AlreadyKeyExist is 0, so it is also the default value.
    /// </summary>
    [Serializable]
    public enum XmlEditErrorReason
    {
        AlreadyKeyExist = 0,
        EmptyKeyName = 1,
        EmptyValue = 2,
    }
}
