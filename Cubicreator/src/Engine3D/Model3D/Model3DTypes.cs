/*
 * Shared enums, delegate signatures and integer ID constants for the 3D engine. They cover
 * alignment and axis choices, G-code path kinds and visual modes, input event kinds, manipulator
 * modes, rendering and camera modes, and callbacks for property, position, layer and selection
 * changes. Every enum member has an explicit value, so the integer behind each name stays fixed if
 * members are added or reordered.
 */
namespace Cubicreator.Engine3D.Model3D
{
    using System;
    using Cubicreator.ThirdParty.GCode;

    public enum ALIGN
    {
        LEFT = 0,
        CENTER = 1,
        RIGHT = 2,
        TOP = 3,
        BOTTOM = 4,
    }

    public enum AXIS
    {
        NONE = 0,
        X = 1,
        Y = 2,
        Z = 3,
        XY = 4,
        YZ = 5,
        XZ = 6,
        XYZ = 7,
    }

    public enum CountType
    {
        VERTEX = 0,
        SEGMENT = 1,
    }

    /// <summary>
    /// The values rise from None to Update to Create, so a numeric comparison ranks Create above
    /// Update.
    /// </summary>
    internal enum DIRTY_LEVEL
    {
        None = 0,
        Update = 1,
        Create = 2,
    }

    public enum DisplayLocation
    {
        LEFT_TOP = 0,
        RIGHT_TOP = 1,
        CENTER_TOP = 2,
        LEFT = 3,
        RIGHT = 4,
        CENTER = 5,
        LEFT_BOTTOM = 6,
        RIGHT_BOTTOM = 7,
        CENTER_BOTTOM = 8,
    }

    public enum FaceType
    {
        DRAW_FACE = 0,
        PICKING_FACE = 1,
    }

    /// <summary>
    /// The path kinds run 0 to 6, and DEFAULT, INITIAL and LAYERDEFINITION start again at 10. SKIRT
    /// and RAFT are numbered the other way round from SegmentType, so casting between the two enums
    /// does not map like to like.
    /// </summary>
    public enum GCodeType
    {
        SKIRT = 0,
        RAFT = 1,
        WALL_INNER = 2,
        WALL_OUTER = 3,
        INFILL = 4,
        SUPPORT = 5,
        HOMELINE = 6,
        DEFAULT = 10,
        INITIAL = 11,
        LAYERDEFINITION = 12,
    }

    public enum GCodeVisualMode
    {
        TYPE = 0,
        SPEED = 1,
    }

    public enum Hy3DEvent
    {
        NONE = 0,
        MOUSE_DOWN = 1,
        MOUSE_UP = 2,
        MOUSE_OVER = 3,
        MOUSE_OUT = 4,
        MOUSE_MOVE = 5,
        MOUSE_WHEEL = 6,
        CLICK = 7,
        SCREEN_RESIZE = 8,
        CHANGE_CHECK = 9,
    }

    /// <summary>
    /// Unlike the other callbacks here, handlers return a bool to the raiser.
    /// </summary>
    public delegate bool Hy3DEventHandler(object sender, Hy3DEventArg e);

    public enum MANIPULATOR
    {
        NONE = 0,
        POSITION = 1,
        ROTATION = 2,
        SCALE = 3,
        SIZE = 4,
        ALL = 5,
    }

    /// <summary>
    /// Fixed integer IDs for the axis and manipulator handles, running contiguously from 20 to 33,
    /// with UserID at 100, above all of them. AxisX through AxisXYZ follow the same order as AXIS.X
    /// through AXIS.XYZ, offset by 19: for example, 20 - 19 = 1 = AXIS.X.
    /// </summary>
    internal static class OBJID
    {
        public const int AxisX = 20;
        public const int AxisY = 21;
        public const int AxisZ = 22;
        public const int AxisXY = 23;
        public const int AxisYZ = 24;
        public const int AxisXZ = 25;
        public const int AxisXYZ = 26;
        public const int ManpulatorRotX = 27;
        public const int ManpulatorRotY = 28;
        public const int ManpulatorRotZ = 29;
        public const int ManpulatorScaleX = 30;
        public const int ManpulatorScaleY = 31;
        public const int ManpulatorScaleZ = 32;
        public const int ManpulatorScaleXYZ = 33;
        public const int UserID = 100;
    }

    public delegate void On3DViewChanged(bool updateManipulator);
    public delegate void OnAnalyzerChange();
    public delegate void OnGCodeLayerUpdated(object sendr, int nLayerIndex, Hy3DGcodeLayer oLayer);
    public delegate void OnPosChange(GCode code, float x, float y, float z);
    public delegate void OnPosChangeFast(float x, float y, float z, float e, GCodeType type, float speed, ExtruderData activeExt);
    public delegate void OnPrintModelPropertyChanged(object sendr, Type type, object value, bool changed);
    public delegate void OnPropertyChangedEvent(object sendr, string name, Type type, object value, bool changed);

    public enum PathRenderMode
    {
        LINE = 0,
        PLANE = 1,
        SOLID = 2,
    }

    public enum RenderingMode
    {
        Shaded = 0,
        ShadedEdge = 1,
        ShadedPoint = 2,
        Edge = 3,
        Point = 4,
    }

    public enum SCALE_FILTER
    {
        Linear = 0,
        Nearest = 1,
    }

    /// <summary>
    /// UNKNOWN is the only negative member, so it is the value to test for an unclassified segment.
    /// </summary>
    public enum SegmentType
    {
        UNKNOWN = -1,
        RAFT = 0,
        SKIRT = 1,
        INFILL = 2,
        INNERWALL = 3,
        OUTERWALL = 4,
        SUPPORT = 5,
        TRAVEL = 6,
        HOMELINE = 7,
        RETRACTION = 8,
    }

    public enum UIState
    {
        MOUSEOVER = 0,
        HIGHLIGHT = 1,
        NORMAL = 2,
        ENABLE = 3,
    }

    public enum UNIT_TYPE
    {
        CENTIMETER = 0,
        INCH = 1,
    }

    /// <summary>
    /// None is -1, so the default value 0 of this enum is Rotate, not None.
    /// </summary>
    public enum _CamMode
    {
        None = -1,
        Rotate = 0,
        Shift = 1,
        Zoom = 2,
        Move = 3,
    }

    public delegate void onObjectMoved(float dx, float dy);
    public delegate void onObjectSelected(Hy3DModel selModel);
}
