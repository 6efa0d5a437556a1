/*
 * Groups small UI enums for outline modes, layer-control kinds, menu states, node and text
 * orientations, toolbar sizes and touch states.
 */
namespace Cubicreator.UICore
{
    public enum HyGroupOutLineMode
    {
        OUT_LINE_MODE_NONE = 0,
        OUT_LINE_MODE_BOX,
        OUT_LINE_MODE_SEPERATE
    }   // enum HyGroupOutLineMode

    public enum HyLayerControlType
    {
        HY_LAYER_CONTROL_TYPE_PAUSE = 0,
        HY_LAYER_CONTROL_TYPE_FAN_SPEED,
        HY_LAYER_CONTROL_TYPE_BED_TEMP,
        HY_LAYER_CONTROL_TYPE_EXTRUDE1_TEMP,
        HY_LAYER_CONTROL_TYPE_EXTRUDE2_TEMP,
        /// <summary>
        /// UNKNOWN has value 5, placed after the five named kinds numbered 0 to 4.
        /// </summary>
        HY_LAYER_CONTROL_TYPE_UNKNOWN
    }   // enum HyLayerControlType

    public enum HyMenuMode
    {
        DEFAULT = 0,
        FW_UPDATE,
        MODEL_DESELECTED,
        SLICE_VIEW,
        USB_PLUGIN,
        USB_UNPLUGGED,
        PRINT_DOING,
        PRINT_PAUSED
    }   // enum HyMenuMode

    /// <summary>
    /// Vertical is 0, the default, here and in HyTextOrientation; the two enums are distinct types,
    /// so moving a value between them needs an explicit cast.
    /// </summary>
    public enum HyNodeOrientation
    {
        Vertical = 0,
        Horizontal
    }   // enum HyNodeOrientation

    public enum HyTextOrientation
    {
        Vertical = 0,
        Horizontal
    }   // enum HyTextOrientation

    /// <summary>
    /// Each member's value is the size number itself, so casting MEDIUM to int gives 36 with no
    /// lookup table.
    /// </summary>
    public enum HyToolStripSize
    {
        SMALL = 24,
        MEDIUM = 36,
        LARGE = 48
    }   // enum HyToolStripSize

    public enum HyTouchState
    {
        NONE = 0,
        DOWN,
        UP,
        MOVE,
        HOLD
    }   // enum HyTouchState
}
