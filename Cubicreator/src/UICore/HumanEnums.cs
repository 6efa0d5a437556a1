using System;

namespace Cubicreator.UICore
{
    /// <summary>
    /// NONE is 0; USER stands for custom values.
    /// </summary>
    public enum QuickSettingType
    {
        NONE = 0, SPEED, STANDARD, QUALITY, USER,
    }

    /// <summary>
    /// Keys for print settings. The numbered members start at 1 and each takes the next value, so
    /// inserting one shifts every value after it, including the values of any settings saved by
    /// number.
    /// </summary>
    public enum PrintSettingType
    {
        /// <summary>
        /// 0x1000 lies above every numbered member, so this flag can be combined with a setting
        /// without colliding.
        /// </summary>
        __REQUEST_SLICE__ = 0x1000,

        LEFT_EXTRUDER_MATERIAL = 1,
        LEFT_EXTRUDER_TEMP,			// Left Extruder만 사용 
        BED_TEMP,                   // Bed
        CHAMBER_TEMP,

        FILAMENT_FLOW,
        FILAMENT_DENSITY,
        FILAMENT_DIAMETER,

        INFILL_RATE,
        UPSKIN_COUNT,
        DOWNSKIN_COUNT,
        INFILL_OVERLAP,     // 겹침

        RETRACTION_ENABLE,
        ENABLE_COMBING,     // 출력물과 겹치도록
        RETRACTION_AMOUNT,	 // 멈추고자 할때 돌려놓는 
        RETRACTION_MINIMAL_DISTANCE,
        MINIMAL_EXTRUSION_BEFORE_RETRACTION,
        RETRACTION_ZHOP,
        RETRACTION_WALL_ENABLE,	// (RetractionRetractionWall)출력하고 있던 벽 모두 복귀 

        LAYER_THICKNESS,
        WALL_THICKNESS,
        INITIAL_LAYER_THICKNESS,
        OBJECT_SINK,        // 침전 Firmware에서 얼만큼 바닥에 쳐박아서 실행 할 지!

        SPIRALIZE_MODE,	// Object 팽창하면서 Bending 출력되도록

        /// <summary>
        /// The suffixes 1, 2, 4, 8 and 16 are powers of two and read as bit flags, but each
        /// member's own value is simply the next number in sequence.
        /// </summary>
        FIX_HORRIBLE_1,		// a combination of normal and union
        FIX_HORRIBLE_2,		// remove empty first and last
        FIX_HORRIBLE_4,		// Make Hole
        FIX_HORRIBLE_8,		// no keep open (가시 없애기 관련인거 같은데)
        FIX_HORRIBLE_16,		// Extensive stitching

        RAFT_USE,
        /// <summary>
        /// Adhesion codes: 1 Raft, 2 Brim, 3 Skirt, 4 None.
        /// </summary>
        PLATFROM_ADHESION,	// 1 : Raft, 2 : Brim, 3 Skirt, 4 None
        RAFT_MARGIN,		// used by both (RaftMargin, SkirtDistance)

        RAFT_LINE_SPACING,
        RAFT_BASE_SPEED,	// Raft Layer 0 speed (RaftBaseSpeed)
        RAFT_BASE_THICKNESS,
        RAFT_BASE_LINEWIDTH,

        RAFT_INTERFACE_THICKNESS,
        RAFT_PLANE_THICKNESS1,
        RAFT_PLANE_THICKNESS2,
        RAFT_INTERFACE_LINEWIDTH,

        RAFT_TEMPERATURE,	// 내부 온도 유지를 위해 Left, Right, Bed의 비율대로 온도를 조정한다.

        BRIM_LINE_COUNT,	// used by both (RaftExtraMargins, BrimLineCount)
        SKIRT_LINE_COUNT,
        SKIRT_DISTANCE,		// 챔버 + Bed + Skirt의 높이
        SKIRT_MIN_LENGTH,

        AIR_GAP,			// Minimal air gap Between Nozzle and Printed Model

        SUPPORT_USE,		// Print Procedure Layer power on 
        SUPPORT_LAYER_USE,		// Type, 
        SUPPORT_TYPE,
        SUPPORT_STRUCTURE,
        SUPPORT_EXTRUDER,
        SUPPORT_FILLRATE,
        SUPPORT_XY_DISTANCE,
        SUPPORT_Z_DISTANCE,
        SUPPORT_ANGLE,	// Over Hang, using Angle 

        PRINT_SPEED,
        MOVE_SPEED,
        INSET_0_SPEED,
        INSET_X_SPEED,
        INITIAL_LAYER_SPEED,
        INFILL_SPEED,
        RETRACTION_SPEED,
        ACCELERATION,		// for GCode : Firmware->M201, 

        PRINT_AREA_WIDTH,		// Bed width, used Gcode stringify
        PRINT_AREA_DEPTH,		// Bed depth
        PRINT_AREA_HEIGHT,		// Bed Height
        BED_LEFT,   // center
        BED_FRONT,  // center
        EXTRUDER_STEP,		// steps/mm, used Gcode stringify
        // Machine Setting Part
        PRINTER_MODEL,
        NOZZLE_SIZE,

        // Print Procedure Slowdown Part
        ENABLE_COOL,
        FAN_SPEED_MIN,
        FAN_SPEED_MAX,

        MINIMAL_FAN_FEEDRATE,
        MINIMAL_FAN_LAYER_TIME,
        FAN_SPEED_THRESHOLD,
        COOL_HEAD_LIFT,

        FAN_FULL_HEIGHT,

        QUICK_SETTING,
    }   // enum PrintSettingType

    /// <summary>
    /// Flag values that can be combined, for example Common | Result = 0x05.
    /// </summary>
    public enum SearchTable
    {
        None = 0,
        Common = 0x01,
        PrintOption = 0x02,
        Result = 0x04,
        All = 0x08
    }

    /// <summary>
    /// User = 10 sits apart from the fixed periods so more periods can be added in between.
    /// </summary>
    public enum RetentionPeriod
    {
        None = 0,
        Day = 1,
        Month = 2,
        QuaterOfYear = 3,
        HalfOfYear = 4,
        Year = 5,
        User = 10, //User가 설정하도록..
    }

    public enum OperatorParameter
    {
        Equal = 0,
        Above,
        Less,
        GreaterOrEqual,
        LessOrEqual,
    }

    /// <summary>
    /// Count and age limits can be set together, and the behavior applies when either one is
    /// exceeded.
    /// </summary>
    public enum LimitCountReachedBehavior
    { //자료수 제한을 넘으면 어떻게 할지! 보관일수와 자료수 제한은 동시에 설정 가능하다. 둘중 하나를 넘으면 적용하게 될 것이다.
        None = 0,
        DeleteAll,
        Overwirte,
    }

    public enum LimitSizeReachedBehavior
    {
        None = 0,
        DeleteAll,
        Overwirte,
    }

    /// <summary>
    /// Explicit 0 and 1 values keep stored or compared numbers stable.
    /// </summary>
    public enum SQLSearchOrder
    {
        ascending = 0, //오름차순
        descending = 1,  //내림차순
    };
}   // namespace Cubicreator.UICore
