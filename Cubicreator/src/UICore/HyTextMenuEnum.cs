// 선언 순서에 따라서 표출이 되기 때문에, 이곳을 잘 확인 해 보아야 합니다.
namespace Cubicreator.UICore
{
    // 메인 메뉴의 항목 
    public enum HyTextMenuItem
    {
        /// <summary>
        /// Top-level menu entries, shown in declaration order.
        /// </summary>
        FILE, EDIT, VIEW, SET, PRINT, HELP
    }   // enum HyTextMenuItem

    // 메뉴 파일 항목 
    public enum HyTextMenuFile
    {
        /// <summary>
        /// SEPARATOR members take up a place in the order so a divider is drawn there.
        /// </summary>
        FILE_OPEN, FILE_SAVE_MODEL, SEPARATOR1,
        FILE_OPEN_IMAGE, FILE_MODEL_LIST, FILE_PRINT_HISTORY, SEPARATOR2,
        FILE_RECENT,
        FILE_END
    }   // enum HyTextMenuFile

    // 메뉴 Edit 항목 
    public enum HyTextMenuEdit
    {
        EDIT_COPY, EDIT_UNDO, EDIT_REDO, EDIT_DELETE, SEPARATOR1,
        EDIT_MANIPULATOR, EDIT_LAYERCONTROL, EDIT_MANUALSUPPORT, EDIT_ORIENTONSURFACE
    }   // enum HyTextMenuEdit

    // 메뉴 View 항목 
    public enum HyTextMenuView
    {
        CAMERA_MOVE, CAMERA_ROTATE, CAMERA_ZOOM, SEPARATOR1,
        /// <summary>
        /// View presets; CENTER comes first here, while HyCommandType lists its view commands in
        /// another order.
        /// </summary>
        VIEW_MODE_CENTER, VIEW_MODE_TOP, VIEW_MODE_BOTTOM, VIEW_MODE_FRONT, VIEW_MODE_LEFT, VIEW_MODE_RIGHT, VIEW_MODE_REAR,  
        SEPARATOR2,
        VIEW_ACTION_FIT, AUTO_POSITION, SEPARATOR3,
        MODE_MODELING, MODE_EDGE, MODE_POINT, MODE_SLICE 
    }   // enum HyTextMenuView

    // 메뉴 SET 항목 
    public enum HyTextMenuSet
    {
        SET_ENVIRMENT, SET_UPDATE_FW
    }   // enum HyTextMenuSet

    // 메뉴 PRINT 항목 
    public enum HyTextMenuPrint
    {
        PRINT_START, PRINT_PAUSE, PRINT_STOP, PRINT_STATUS, PRINT_TEMPERATURE
    }   // enum HyTextMenuPrint

    // 메뉴 HELP 항목 
    public enum HyTextMenuHelp
    {
        /// <summary>
        /// HELP_MAX marks the end of the list and is not a menu item.
        /// </summary>
        HELP_QUICK_GUIDE, HELP_SW_INFO, HELP_REPORT_SW_PROBLEM, HELP_WHATS_NEW, HELP_MAX
    }   // enum HyTextMenuHelp
}   // namespace Cubicreator.UICore
