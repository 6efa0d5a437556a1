/*
 * Declares the UI enums for colour table units, database limits, search and delete options,
 * default filament types, button actions and button states. Most of them start at 0 with a None,
 * Empty or NORMAL member, which is therefore their default value.
 */
#region Using directives

using System;

#endregion

namespace Cubicreator.UICore
{
    public enum ColorTableUnit
    {
        Empty		= 0,	//< Null, Empty
        Relative	= 1,	//< 상대적인 값
        Absolute	= 2,	//< 절대적인 값
    }

    public enum DatabaseLimitationType
    {
        None = 0,
        FileSize = 1,
        TimeLimited = 2,
        ItemCount = 3,
    }

    public enum DatabaseSearchOption
    {
        None = 0,
        Index = 1,
        Key = 2,
        Date = 3,
    }

    public enum DefaultFilamentType
    {
        /// <summary>
        /// ABS is 0, so an unset DefaultFilamentType reads as ABS.
        /// </summary>
        ABS = 0,
        PLA = 1,
        TPU = 2,
    }

    public enum DeleteParameter
    {
        None = 0,
        Index = 1,
        ByDate = 2,
    }

    public enum HyButtonAction
    {
        /// <summary>
        /// Plain actions are numbered 0 to 27; the other actions are grouped by base value, 0x100
        /// for view modes and 0x1000 for view types, plus 0x2000 and 0x2001.
        /// </summary>
        NONE	            = 0,
        FILE_OPEN	        = 1,
        FILE_SAVE_MODEL	    = 2,
        SAVE_AS	            = 3,
        EDIT_DELETE	        = 4,
        EDIT_COPY	        = 5,
        EDIT_MANIPULATOR    = 6,
        EDIT_LAYERCONTROL   = 7,
        EDIT_MANUALSUPPORT  = 8,
        EDIT_STAGE_SUPPORT  = 9,
        AUTO_POSITION       = 10,
        EDIT_ORIENTONSURFACE=11,
        CAMERA_MOVE         = 12,
        CAMERA_ROTATE       = 13,
        CAMERA_ZOOM         = 14,
        SET_ENVIRMENT       = 15,
        STATE_COM_CONNECTION= 16,
        STATE_DISCONNECTED  = 17,
        STATE_CONNECTED	    = 18,	
        PRINT_START		    = 19,
        PRINT_RESUME		= 20,
        PRINT_PAUSE		    = 21,
        PRINT_STOP		    = 22,
        PRINT_TEMPERATURE	= 23,
        EDIT_UNDO           = 24,
        EDIT_REDO           = 25,
        VIEW_ACTION_FIT     = 26,
        OPEN_MINIFACTORY_VIEW=27,
        /// <summary>
        /// VIEW_MODE_GROUP is the base 0x100 (256) and each view mode adds one to it, so
        /// VIEW_MODE_TOP is 0x102, which is 258; the group's members span 0x101 to 0x107.
        /// </summary>
        VIEW_MODE_GROUP     = 0x000000100,
        VIEW_MODE_CENTER    = 0x000000101,
        VIEW_MODE_TOP       = 0x000000102,
        VIEW_MODE_BOTTOM    = 0x000000103,
        VIEW_MODE_FRONT     = 0x000000104,
        VIEW_MODE_REAR      = 0x000000105,
        VIEW_MODE_LEFT      = 0x000000106,
        VIEW_MODE_RIGHT     = 0x000000107,
        VIEW_TYPE_GROUP     = 0x000001000,
        /// <summary>
        /// View type modes follow the same scheme from base 0x1000 (4096), so MODE_SLICE is 0x1004,
        /// which is 4100.
        /// </summary>
        MODE_MODELING     = 0x000001001,
        MODE_EDGE          = 0x000001002,
        MODE_POINT         = 0x000001003,
        MODE_SLICE         = 0x000001004,

        VIEW_PRINT_HISTORY = 0x000002000,

        CONNECTED_DEVICE   = 0x000002001,	
    }

    public enum HyButtonState
    {
        BTN_STATE_NORMAL       = 0,
        BTN_STATE_FOCUSED      = 1,
        BTN_STATE_SELECTED     = 2,
        BTN_STATE_DISABLED     = 3,	  ///< 불능
        BTN_STATE_TOGGLED      = 4,   ///< up/down.
    }
}
