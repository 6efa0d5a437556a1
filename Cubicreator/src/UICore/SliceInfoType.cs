/*
 * Enumerates slice-summary fields from 0 upward: initialization first, then material,
 * temperatures, layer thickness, structure parts, estimated time, material length and CRC check.
 */
namespace Cubicreator.UICore
{
    public enum SliceInfoType
    {
        SLICE_INFO_INITIALIZE = 0,
        SLICE_INFO_METERIAL,

        SLICE_INFO_EXTRUDE_TEMP,
        SLICE_INFO_BED_TEMP,

        SLICE_INFO_LAYER_THICKNESS,

        SLICE_INFO_OUT_WALL,
        SLICE_INFO_INFILL,
        SLICE_INFO_SUPPORT,
        SLICE_INFO_BASE_STRUCT,

        SLICE_INFO_ESTIMATED_TIME,
        SLICE_INFO_METERIAL_LENGTH,
        SLICE_INFO_CRC_CHECK,
    };
}
