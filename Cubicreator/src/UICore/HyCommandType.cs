namespace Cubicreator.UICore
{
    /// <summary>
    /// Commands broadcast through the app with UpdateStatus. Members take implicit values from
    /// declaration order, so inserting or reordering shifts every later value; append new commands
    /// at the end if any value is stored or compared as a number.
    /// </summary>
    public enum HyCommandType
    {
        /// <summary>
        /// Value 0, the default of an unset HyCommandType field.
        /// </summary>
        CMD_NONE,
        // UI관련 상태 [QubiCreator 프로그램 자체에 대한 상태]
        CMD_QUBICREATOR_STARTED,            
        CMD_QUBICREATOR_CLOSED,
        CMD_QUBICREATOR_QUIT,
        CMD_FORM_MOVE,                      // Form 이동 
        CMD_FORM_MODEL_EXPLORER_ACTIVITE,
        CMD_STAGE_POSITION,                 // 상단 선택 모드에 따라서
        CMD_ROTATE_FORM_DISABLE,
        CMD_SCALE_FORM_DISABLE,
        CMD_MENU_CHANGE,

        // 모델 관련 
        CMD_MODEL_LOAD,                 // 모델리스트에서 파일을 불러온다. mode 검사? 프린트 상황 검사?
        CMD_MODEL_SAVE,                 // 파일로 저장을 한다. 저장 UI 실행 모델로부터 선택하는지 아니면 AllInModel을 선택하는지..
        CMD_MODEL_COPY,                 // 선택한 모델을 복제
        CMD_MODEL_COPY_REQ,
        CMD_MODEL_SELECT,               // 모델 선택이 되었을 때                                      
        CMD_MODEL_DESELECT,             // 모델 선택이 제거되었을 때 
        CMD_MODEL_REQ_REFRESH,          // 리프레쉬
        CMD_MODEL_POS_XYZ,              // 위치
        CMD_MODEL_ROTATE_XYZ,           // 회전
        CMD_MODEL_SCALE_XYZ,            // 크기
        CMD_MODEL_SIZE_XYZ,             // 크기
        CMD_MODEL_MANIPULATOR,          // 쿼드콥터이동
        CMD_MODEL_MANIPULATOR_START,    // 쿼드콥터이동 START
        CMD_MODEL_MANIPULATOR_END,      // 쿼드콥터이동 END
        CMD_MODEL_DELETE,               // 모델 삭제
        CMD_MODEL_DELETE_ALL,           // 모델 모두 삭제
        CMD_MODEL_DELETE_COMPLETE,      // 모델 및 모든 정보 삭제
        CMD_MODEL_MAXIMIZE_REQ,         // 모델 정보를 보여준다.
        CMD_MODEL_RESET_REQ,            // 모델 초기화
        CMD_MODEL_AUTOPOSITION_REQ,
        CMD_START_MODEL_ORIENTONSURFACE,
        CMD_MODEL_TRANSFORM,
        // Print, Slice 관련 
        CMD_MODELLIST_OPEN,             // 모델 리스트를 기동하라.
        CMD_MODELLIST_UPDATE,           // 모델 리스트를 업데이트 하라.
        CMD_MODELLIST_LOADED,           // 모델 리스트 업로드 완료 
        CMD_MODELLIST_LOADED_FAIL,      // 모델리스트 업로드 실패
        CMD_MODEL_PREVIEW_STARTED,      // 슬라이스 모드로 시작                                                   
        CMD_MODEL_SLICE_UPDATE,         // 슬라이스 업데이트
        CMD_LAYER_CONTROL_VLAUE_CHANGED,
        CMD_LAYER_CONTROL_PREPARE,
        CMD_LAYER_CONTROL_UNPREPARE,
        CMD_LAYER_INDEX_CHANGED,
        CMD_LAYER_DATA_ADDED,
        CMD_LAYER_DATA_REMOVED,
        CMD_MODEL_SLICE_END,            // 슬라이스 종료
        CMD_MODEL_PASTE,                // 붙여넣기
        CMD_MODEL_SIMPLESLICE_START,
        CMD_MODEL_SIMPLESLICE_END,      // 단순 슬라이스 모드로부터 빠져나오는 시점 Modeling 모드로 돌아가야 한다.
        CMD_GCODE_LOAD,                 // G-CODE를 불러온다. Slice Mode / Print Mode 구분 있음.
        CMD_GCODE_SETDIRTY,
        CMD_GCODEVIEWER_UP,
        CMD_GCODEVIEWER_DOWN,
        CMD_UX_SHORTKEY,

        /// <summary>
        /// The print-option popup commands continue the slice group above; this blank line starts
        /// no new numbering.
        /// </summary>
        CMD_POPUP_PRINTOPTIONS,
        CMD_POPUP_PRINTOPTIONS_CHANGED, // 선택 값을 변경하면 실제로 적용하라는 인터페이스가 없다.
        CMD_SLICE_GCODE,                // 슬라이스를 실행하라, 순정으로 만들 필요가 없다.
        CMD_SLICE_DONE,                 // CuraEngine이 슬라이스를 완료했다.
        CMD_SLICE_FAIL,                 // 슬라이스를 실행하는데 실패했다.
        CMD_SLICE_OUTOFPLATFORM,
        CMD_UPDATE_SLICE_INFO,

        // 3D Glurao
        CMD_GL_SETFORCEREFRESH,         // GL을 강제로 다시 그린다.
        CMD_GL_FILE_OPEN,
        CMD_GL_FILE_OPEN_START,
        CMD_GL_FILE_OPEN_END,
        /// <summary>
        /// The misspelled name is used as it stands; renaming it breaks every reference.
        /// </summary>
        CMD_GL_FILE_OEPN_COMPLETED,

        CMD_GL_VIEW_CENTER,             // 마우스 휠 클릭 
        CMD_GL_VIEW_TOP,                // 인터페이스가 필요 없다. 
        CMD_GL_VIEW_BOTTOM,
        CMD_GL_VIEW_LEFT,
        CMD_GL_VIEW_RIGHT,
        CMD_GL_VIEW_FRONT,
        CMD_GL_VIEW_REAR,
        CMD_GL_VIEW_FIT,                // 전체 화면 맞춤
        CMD_GL_VIEW_SHIFT,
        CMD_GL_SET_STATUSTEXT,          // UI에서 3D GL 내용을 업데이트

        CMD_VIEW_MODELING,
        CMD_VIEW_SLICING,
        CMD_VIEW_SHADED_EDGE,
        CMD_VIEW_SHADED_POINT,
        CMD_VIEW_LAYER_CONTROL,

        /// <summary>
        /// Print-setting changes arrive here before the print-time slicing request.
        /// </summary>
        CMD_PRINT_SETTING_CHANGED, 
        CMD_SLICING_FOR_PRINT,          // 프린트 직전 슬라이싱이 필요한 시점
        CMD_COMM_PRINTING_START,

        // 프린터 관련
        CMD_COMM_PORT_PLUG_IN,          // 일반 포트 플러그인
        CMD_COMM_PORT_UNPLUGGED,        // 일반 포트 언플러그드
        CMD_COMM_MIRETO_PLUGIN,        // 큐비즘 포트(시리얼포트)
        CMD_COMM_MIRETO_UNPLUGIN,      // 큐비즘 포트에서 제거됨
        CMD_COMM_MONITORING,            // 큐비즘 포트 모니터링
        CMD_COMM_MONITORING_TEMP,       // 온도 모니터링
        CMD_COMM_FILAMENT_LOSTED,		// Filament 분실

        CMD_COMM_PRINTING_STARTED,      //프린팅이 시작되었다. 도중에 저장이 을 못하게?
        CMD_COMM_PRINTING_STOP_ASYNC,
        CMD_COMM_PRINTING_STOPPED,
        CMD_COMM_PRINTING_PAUSED,
        CMD_COMM_PRINTING_RESUMED,
        CMD_COMM_PRINTING_COMPLETED,
        CMD_COMM_DEVICE_NAME_UPDATE,    // 장치의 이름을 반환 한다. DM-120F
        CMD_COMM_FIRMWARE_VERSION_UPDATE,   // 펌웨어 버전
        CMD_COMM_STATE_UPDATE,          // 연결, 끊김, 준비, 프린트 등의 세부 상태.
        CMD_FW_FORM_OPEN,               // 폼 업데이트 시작, stop 명령
        CMD_FW_UPDATE_REQUEST,
        CMD_FW_UPDATE_STATUS,

        CMD_MANIPULATOR_STATE_UPDATE,
        CMD_MANUAL_SUPPORT_EDITOR_UPDATE,
        CMD_MANUAL_SUPPORT_STATE_UPDATE,
        CMD_STAGE_EDITOR_UPDATE,
        CMD_STAGE_STATE_UPDATE,

        CMD_TEMPERATURE_GRAPHIC_UPDATE,
        CMD_PRINT_STATUS_UPDATE,

        // 단축키
        CMD_SHORT_SELECT_ALL,
        CMD_SHORT_COPY,
        CMD_SHORT_PASTE,
        CMD_SHORT_PRINT,
        CMD_SHORT_CAMERA_LEFT,
        CMD_SHORT_CAMERA_RIGHT,
        CMD_SHORT_CAMERA_UP,
        CMD_SHORT_CAMERA_DOWN,
        CMD_SHORT_CAMERA_ZOOM_OUT,
        CMD_SHORT_CAMERA_ZOOM_IN,

        CMD_CAMERA_MOVE,
        CMD_CAMERA_ROTATE,
        CMD_CAMERA_ZOOM,

        CMD_SUPPORT_RATIO_CHANGED,
        CMD_SUPPORT_POSITION_X_CHANGED,
        CMD_SUPPORT_POSITION_Y_CHANGED,
        CMD_SUPPORT_BOTTOM_X_CHANGED,
        CMD_SUPPORT_BOTTOM_Y_CHANGED,
        CMD_SUPPORT_GAP_CHANGED,
        CMD_SUPPORT_RADIUS_TOP_CHANGED,
        CMD_SUPPORT_RADIUS_BOTTOM_CHANGED,
        CMD_SUPPORT_RADIUS_MIDDLE_CHANGED,
        CMD_SUPPORT_ADDED,
        CMD_SUPPORT_AUTO_GENERATE_COMPLETE,
        CMD_SUPPORT_AUTO_MAKE_COMPLETE,

        // Stage
        CMD_STAGE_ADD,
        CMD_STAGE_ADDED,
        CMD_STAGE_TYPE_CHANGED,
        CMD_STAGE_SIZE_CHANGED,
        CMD_STAGE_REMOVE,

        CMD_IMAGE_CONVERT,
        CMD_IMAGE_LOAD,

        // 설정 창
        CMD_FORM_SETTING_LOAD,
        CMD_FORM_SETTING_ICONSIZE,
        CMD_FORM_SETTING_GRIDSHOW,
        CMD_FORM_SETTING_GRIDUNIT,

        CMD_FORM_QUICKGUIDE,
        CMD_FORM_APPINFO,
        CMD_FORM_REPORT_PROBLEM,

        CMD_CANCEL,
        CMD_MESSAGE_INFORMATION,

        // 미니팩토리 뷰
        CMD_MYMINIFACTORY_WEBVIEW,
        CMD_VIEW_PRINT_HISTORY,
        CMD_TRACE_MESSAGE,
        CMD_DEVICE_CHANGED,
        CMD_REFRESH_PRINTSETTINGFORM,
        CMD_TRACE_STATE,
        CMD_LOG_SAVE_STATE,
        CMD_BUG_REPORT_STATE,
        CMD_OPEN_WHATS_NEW_DIALOG,
        CMD_UPDATE_BEDSIZE,
        CMD_FORM_CHECK_PROGRAM_UPDATE,
        /// <summary>
        /// Last member; its value equals the member count minus one, so appending here keeps
        /// earlier values.
        /// </summary>
        CMD_UPDATE_ALL_MODEL_BOUNDARY
    }
}
