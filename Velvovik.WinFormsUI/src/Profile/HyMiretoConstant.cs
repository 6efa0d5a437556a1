/*
 * Keeps one process-wide UI theme: a lazily created HyMiretoConstant holds the current ICubiTheme
 * implementation and stores the chosen type in the application settings. The first read of Theme
 * or Property builds the instance. Its constructor reads the saved ThemeConfig and applies it
 * through SetTheme, so building the instance also writes and saves the settings. SetTheme replaces
 * the implementation only when the type changes, then records the type and saves it. The two
 * implementations return the same values for every member except TOOL_BAR_FONT_NORMAL_COLOR, so
 * switching theme changes only that colour, plus a reset of MODEL_BACKFACE_COLOR.
 */
using System.Drawing;

namespace Velvovik.WinFormsUI.Profile {
    public class HyMiretoConstant {
        #region Singleton
        /// <summary>
        /// Created by the first read of Theme or Property. Because the constructor is private,
        /// those two getters are the only way to get an instance.
        /// </summary>
        private static HyMiretoConstant m_Instance = null;

        /// <summary>
        /// Theme들을 일관되게 호출하기 위한 인터페이스
        /// </summary>
        public interface ICubiTheme {
            string FONT_NAME {
                get;
            }
            int TOOL_BAR_FONT_SIZE_LARGE {
                get;
            }
            int TOOL_BAR_FONT_SIZE_MEDIUM {
                get;
            }
            int TOOL_BAR_FONT_SIZE_SMALL {
                get;
            }

            Color TOOL_BAR_FONT_NORMAL_COLOR {
                get;
            }
            Color TOOL_BAR_FONT_FOCUSED_COLOR {
                get;
            }
            Color TOOL_BAR_FONT_SELECTED_COLOR {
                get;
            }
            Color TOOL_BAR_FONT_DISABLED_COLOR {
                get;
            }
            Color TOOL_BAR_FONT_TOGGLE_COLOR {
                get;
            }
            Color TOOL_BAR_GROUP_SPEATOR_COLOR {
                get;
            }
            Color TOOL_BAR_BACK_COLOR {
                get;
            }
            Color TOOL_BAR_GROUP_BACK_COLOR {
                get;
            }
            int TOOL_BAR_HEIGHT_SMALL {
                get;
            }
            int TOOL_BAR_HEIGHT_MEDIUM {
                get;
            }
            int TOOL_BAR_HEIGHT_LARGE {
                get;
            }

            Color GL_BACK_COLOR {
                get;
            }
            Color GL_FLOOR_COLOR {
                get;
            }
            Color GL_GRID_COLOR {
                get;
            }
            Color GL_BOUNDARY_COLOR {
                get;
            }
            Color GL_3DMARK_COLOR {
                get;
            }
            Color GL_CAPTURED_BACK_COLOR {
                get;
            }

            Color TOOL_WINDOW_BACK_COLOR {
                get;
            }
            Color TOOL_WINDOW_INPUTCTRL_COLOR {
                get;
            }
            Color TOOL_WINDOW_SPLITTER_COLOR {
                get;
            }
            Color TOOL_WINDOW_TITLE_COLOR {
                get;
            }
            Color TOOL_WINDOW_TITLE_FONT_COLOR {
                get;
            }
            int TOOL_WINDOW_BODY_FONT_SIZE {
                get;
            }

            Color PROGRESSBAR_BAR_COLOR {
                get;
            }
            Color PROGRESSBAR_TEXT_COLOR {
                get;
            }
            int PROGRESSBAR_HEIGHT {
                get;
            }

            Color TEXT_MENU_START_COLOR {
                get;
            }
            Color TEXT_MENU_END_COLOR {
                get;
            }
            Color TEXT_MENU_FONT_COLOR {
                get;
            }
            int TEXT_MENU_HEIGHT {
                get;
            }
            int TEXT_MENU_MARGIN {
                get;
            }
            float TEXT_MENU_FONTSIZE {
                get;
            }

            Color GCODE_TYPE_COLOR_HOMELINE {
                get;
            }
            Color GCODE_TYPE_COLOR_PRINTED_HOMELINE {
                get;
            }
            Color GCODE_TYPE_COLOR_INFILL {
                get;
            }
            Color GCODE_TYPE_COLOR_INNERWALL {
                get;
            }
            Color GCODE_TYPE_COLOR_OUTERWALL {
                get;
            }
            Color GCODE_TYPE_COLOR_SUPPORT {
                get;
            }
            Color GCODE_TYPE_COLOR_PRINTED_SUPPORT {
                get;
            }
            Color GCODE_TYPE_COLOR_TRAVEL {
                get;
            }
            Color GCODE_TYPE_COLOR_RETRACTION {
                get;
            }

            Color MANUAL_SUPPORT_NORMAL_COLOR {
                get;
            }
            Color MANUAL_SUPPORT_SELECTED_COLOR {
                get;
            }
            Color MANUAL_SUPPORT_GHOST_COLOR {
                get;
            }

            Color STAGE_NORMAL_COLOR {
                get;
            }
            Color STAGE_SELECTED_COLOR {
                get;
            }

            Color MODEL_NORMAL {
                get;
            }
            Color MODEL_NORMAL_FACE {
                get;
            }
            Color MODEL_ORIENTONSURFACE_BASECOLOR {
                get;
            }
            Color MODEL_ORIENTONSURFACE_SELECTCOLOR {
                get;
            }
            Color MODEL_SLICEDVIEW_COLOR {
                get;
            }
            Color MODEL_SCREENSHOT_COLOR {
                get;
            }
            /// <summary>
            /// This is the only interface member with a setter. Implementations set it in their
            /// constructor. A value written here lasts while the same implementation object is
            /// current and is lost when SetTheme builds a new one.
            /// </summary>
            Color MODEL_BACKFACE_COLOR {
                get;
                set;
            }
        }

        /// <summary>
        /// DEFAULT is an alias of DARK: both equal 0, so the switch in InitializeThemeInstance
        /// handles DARK through its DEFAULT case.
        /// </summary>
        public enum HyThemeType {
            THEME_TYPE_DEFAULT = THEME_TYPE_DARK,
            THEME_TYPE_DARK = 0,
            THEME_TYPE_BRIGHT = 1,
        }


        /// <summary>
        /// This is the object that Theme returns. It is null until the constructor's SetTheme call
        /// fills it.
        /// </summary>
        private ICubiTheme m_ThemeInstance = null;
        /// <summary>
        /// Before the first SetTheme this holds 0, which equals DARK. InitializeThemeInstance
        /// therefore also checks the instance for null, or a first request for DARK would keep a
        /// null theme.
        /// </summary>
        private HyThemeType m_ThemeType;

        /// <summary>
        /// Reads the stored integer setting and applies it. For a fresh settings value of 0 this
        /// loads HyDefaultTheme.
        /// </summary>
        private HyMiretoConstant() {
            SetTheme(Properties.Settings.Default.ThemeConfig);
        }

        /// <summary>
        /// Any int is accepted and cast without a range check. For example, 5 gets the fallback
        /// HyBrightTheme, while ThemeType and the saved setting keep 5.
        /// </summary>
        public void SetTheme(int nType) {
            SetTheme((HyThemeType)nType);
        }

        public void SetTheme(HyThemeType eType) {
            // This must run before m_ThemeType is updated, because InitializeThemeInstance
            // compares the requested type with the previous one to decide whether to keep the
            // current instance.
            InitializeThemeInstance(eType);
            m_ThemeType = eType;

            // Every call saves the settings, even when the type is unchanged, and so does the
            // constructor on first access.
            Properties.Settings.Default.ThemeConfig = (int)eType;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// case THEME_TYPE_DEFAULT = THEME_TYPE_DARK
        /// </summary>
        private void InitializeThemeInstance(HyThemeType eType) {
            // Requesting the current type keeps the existing object, so a MODEL_BACKFACE_COLOR set
            // on it survives. For example, DARK then BRIGHT then DARK builds three objects and
            // resets that colour each time.
            if (m_ThemeType == eType && m_ThemeInstance != null) {
                return;
            }

            // Cases cover 0 (DEFAULT/DARK) and 1 (BRIGHT). Every other value falls to the default
            // branch.
            switch (eType) {
                case HyThemeType.THEME_TYPE_DEFAULT:
                    m_ThemeInstance = new HyDefaultTheme();
                    break;
                case HyThemeType.THEME_TYPE_BRIGHT:
                    m_ThemeInstance = new HyBrightTheme();
                    break;
                // Any unnamed value, such as 2 or -1, gets the bright implementation.
                default:
                    m_ThemeInstance = new HyBrightTheme();
                    break;
            }
        }

        /// <summary>
        /// 리소스 폴더
        /// </summary>
        public static string RESOURCE_FONT_DIR = "fonts";
        /// <summary>
        /// Path.Combine inserts the platform directory separator, giving icons\etc on Windows.
        /// </summary>
        public static string RESOURCE_ICON_DIR = "icons";
        public static string RESOURCE_ICON_ETC_DIR = System.IO.Path.Combine("icons", "etc");

        /// <summary>
        /// Theme에 대한 Getter
        /// </summary>
        public HyThemeType ThemeType {
            // Returns the value last passed to SetTheme, which can be an unnamed enum value, as
            // described for SetTheme(int).
            get {
                return m_ThemeType;
            }
        }

        /// <summary>
        /// Theme에 대한 Getter
        /// </summary>
        public static ICubiTheme Theme {
            get {
                // Reading Theme first can create the singleton, which loads and saves the theme
                // setting.
                if (m_Instance == null) {
                    m_Instance = new HyMiretoConstant();
                }

                // Returns the current implementation object itself. Callers that keep this
                // reference across a later SetTheme go on reading the old theme's values.
                return m_Instance.m_ThemeInstance;
            }
        }

        /// <summary>
        /// Singleton, HyMiretoConstant의 Getter
        /// </summary>
        public static HyMiretoConstant Property {
            get {
                // Same lazy creation as Theme, so whichever of the two getters runs first builds
                // the single instance.
                if (m_Instance == null) {
                    m_Instance = new HyMiretoConstant();
                }

                return m_Instance;
            }
        }

        #endregion
    }

    /// <summary>
    /// Chosen for BRIGHT and for any value outside 0 and 1. Its values match HyDefaultTheme except
    /// TOOL_BAR_FONT_NORMAL_COLOR.
    /// </summary>
    public class HyBrightTheme : HyMiretoConstant.ICubiTheme {
        public HyBrightTheme() {
            // Each new object starts with this back-face colour, so a value written through the
            // setter is reset whenever SetTheme switches type.
            MODEL_BACKFACE_COLOR = Color.FromArgb(255, 170, 0, 120);

        }

        public string FONT_NAME { get { return "OpenSans"; } }
        public int TOOL_BAR_FONT_SIZE_LARGE { get { return 8; } }
        public int TOOL_BAR_FONT_SIZE_MEDIUM { get { return 7; } }
        public int TOOL_BAR_FONT_SIZE_SMALL { get { return 6; } }
        /// <summary>
        /// This is the one value that differs from HyDefaultTheme, which uses (255, 128, 128, 128)
        /// here.
        /// </summary>
        public Color TOOL_BAR_FONT_NORMAL_COLOR { get { return Color.FromArgb(255, 255, 0, 0); } }
        public Color TOOL_BAR_FONT_FOCUSED_COLOR { get { return Color.FromArgb(255, 208, 210, 211); } }
        public Color TOOL_BAR_FONT_SELECTED_COLOR { get { return Color.FromArgb(255, 0, 173, 238); } }
        public Color TOOL_BAR_FONT_DISABLED_COLOR { get { return Color.FromArgb(255, 0, 0, 0); } }
        /// <summary>
        /// Follows the selected colour, so a change there also changes the toggle colour.
        /// </summary>
        public Color TOOL_BAR_FONT_TOGGLE_COLOR { get { return TOOL_BAR_FONT_SELECTED_COLOR; } }
        public Color TOOL_BAR_GROUP_SPEATOR_COLOR { get { return Color.FromArgb(255, 35, 31, 32); } }

        public Color TOOL_BAR_BACK_COLOR { get { return Color.FromArgb(255, 57, 57, 56); } }
        /// <summary>
        /// Alpha 0 makes the group background fully transparent.
        /// </summary>
        public Color TOOL_BAR_GROUP_BACK_COLOR { get { return Color.FromArgb(0, 0, 0, 0); } }

        public int TOOL_BAR_HEIGHT_SMALL { get { return 50; } }
        public int TOOL_BAR_HEIGHT_MEDIUM { get { return 70; } }
        public int TOOL_BAR_HEIGHT_LARGE { get { return 90; } }

        public Color GL_BACK_COLOR { get { return Color.FromArgb(255, 25, 25, 26); } }
        public Color GL_FLOOR_COLOR { get { return Color.FromArgb(255, 60, 60, 60); } }
        public Color GL_GRID_COLOR { get { return Color.FromArgb(255, 89, 89, 89); } }
        /// <summary>
        /// Alpha 125 leaves the boundary partly transparent over the scene.
        /// </summary>
        public Color GL_BOUNDARY_COLOR { get { return Color.FromArgb(125, 89, 89, 100); } }
        public Color GL_3DMARK_COLOR { get { return Color.FromArgb(255, 255, 255, 255); } }
        /// <summary>
        /// Follows TOOL_WINDOW_BACK_COLOR rather than holding its own value.
        /// </summary>
        public Color GL_CAPTURED_BACK_COLOR { get { return TOOL_WINDOW_BACK_COLOR; } }

        public Color TOOL_WINDOW_BACK_COLOR { get { return Color.FromArgb(255, 40, 40, 41); } }
        public Color TOOL_WINDOW_INPUTCTRL_COLOR { get { return Color.FromArgb(255, 88, 89, 91); } }
        public Color TOOL_WINDOW_SPLITTER_COLOR { get { return Color.FromArgb(255, 109, 110, 112); } }
        public Color TOOL_WINDOW_TITLE_COLOR { get { return Color.FromArgb(255, 109, 110, 112); } }
        public Color TOOL_WINDOW_TITLE_FONT_COLOR { get { return Color.FromArgb(255, 255, 255, 255); } }
        public int TOOL_WINDOW_BODY_FONT_SIZE { get { return 9; } }

        public Color PROGRESSBAR_BAR_COLOR { get { return Color.FromArgb(255, 40, 171, 226); } }
        public Color PROGRESSBAR_TEXT_COLOR { get { return Color.FromArgb(255, 208, 110, 112); } }
        public int PROGRESSBAR_HEIGHT { get { return 5; } }

        public Color TEXT_MENU_START_COLOR { get { return Color.FromArgb(255, 109, 110, 112); } }
        public Color TEXT_MENU_END_COLOR { get { return Color.FromArgb(255, 64, 64, 65); } }
        public Color TEXT_MENU_FONT_COLOR { get { return Color.FromArgb(255, 255, 255, 255); } }
        public int TEXT_MENU_HEIGHT { get { return 30; } }
        public int TEXT_MENU_MARGIN { get { return 10; } }
        public float TEXT_MENU_FONTSIZE { get { return 9f; } }

        public Color GCODE_TYPE_COLOR_HOMELINE { get { return Color.FromArgb(255, 0, 229, 178); } }
        public Color GCODE_TYPE_COLOR_PRINTED_HOMELINE { get { return Color.FromArgb(255, 0, 255, 0); } }
        public Color GCODE_TYPE_COLOR_INFILL { get { return Color.FromArgb(255, 178, 178, 0); } }
        public Color GCODE_TYPE_COLOR_INNERWALL { get { return Color.FromArgb(255, 255, 0, 0); } }
        public Color GCODE_TYPE_COLOR_OUTERWALL { get { return Color.FromArgb(255, 0, 0, 255); } }
        public Color GCODE_TYPE_COLOR_SUPPORT { get { return Color.FromArgb(255, 255, 0, 255); } }
        public Color GCODE_TYPE_COLOR_PRINTED_SUPPORT { get { return Color.FromArgb(255, 128, 0, 255); } }
        public Color GCODE_TYPE_COLOR_TRAVEL { get { return Color.FromArgb(255, 255, 255, 255); } }
        public Color GCODE_TYPE_COLOR_RETRACTION { get { return Color.FromArgb(255, 0, 255, 0); } }

        public Color MANUAL_SUPPORT_NORMAL_COLOR { get { return Color.FromArgb(255, 128, 128, 128); } }
        public Color MANUAL_SUPPORT_SELECTED_COLOR { get { return Color.FromArgb(255, 0, 173, 238); } }
        /// <summary>
        /// Alpha 128 draws the ghost support about half transparent.
        /// </summary>
        public Color MANUAL_SUPPORT_GHOST_COLOR { get { return Color.FromArgb(128, 255, 255, 0); } }

        public Color STAGE_NORMAL_COLOR { get { return Color.FromArgb(255, 128, 128, 128); } }
        public Color STAGE_SELECTED_COLOR { get { return Color.FromArgb(255, 255, 128, 0); } }

        public Color MODEL_NORMAL { get { return Color.Yellow; } }
        public Color MODEL_NORMAL_FACE { get { return Color.Red; } }
        public Color MODEL_ORIENTONSURFACE_BASECOLOR { get { return Color.FromArgb(255, 28, 106, 251); } }
        public Color MODEL_ORIENTONSURFACE_SELECTCOLOR { get { return Color.Yellow; } }
        public Color MODEL_SLICEDVIEW_COLOR { get { return Color.Red; } }
        public Color MODEL_SCREENSHOT_COLOR { get { return Color.FromArgb(255, 77, 51, 128); } }
        /// <summary>
        /// Backed by a plain auto-property, so writes from outside last only as long as this object
        /// stays the current theme.
        /// </summary>
        public Color MODEL_BACKFACE_COLOR { get; set; }
    }

    /// <summary>
    /// Chosen for DEFAULT, which is the same value as DARK (0).
    /// </summary>
    public class HyDefaultTheme : HyMiretoConstant.ICubiTheme {
        public HyDefaultTheme() {
            // Resets the back-face colour for each new object, as in HyBrightTheme.
            MODEL_BACKFACE_COLOR = Color.FromArgb(255, 170, 0, 120);

        }

        public string FONT_NAME { get { return "OpenSans"; } }
        public int TOOL_BAR_FONT_SIZE_LARGE { get { return 8; } }
        public int TOOL_BAR_FONT_SIZE_MEDIUM { get { return 7; } }
        public int TOOL_BAR_FONT_SIZE_SMALL { get { return 6; } }
        /// <summary>
        /// This grey is the only value that differs from HyBrightTheme.
        /// </summary>
        public Color TOOL_BAR_FONT_NORMAL_COLOR { get { return Color.FromArgb(255, 128, 128, 128); } }
        public Color TOOL_BAR_FONT_FOCUSED_COLOR { get { return Color.FromArgb(255, 208, 210, 211); } }
        public Color TOOL_BAR_FONT_SELECTED_COLOR { get { return Color.FromArgb(255, 0, 173, 238); } }
        public Color TOOL_BAR_FONT_DISABLED_COLOR { get { return Color.FromArgb(255, 0, 0, 0); } }
        /// <summary>
        /// Follows the selected colour, as in HyBrightTheme.
        /// </summary>
        public Color TOOL_BAR_FONT_TOGGLE_COLOR { get { return TOOL_BAR_FONT_SELECTED_COLOR; } }
        public Color TOOL_BAR_GROUP_SPEATOR_COLOR { get { return Color.FromArgb(255, 35, 31, 32); } }

        public Color TOOL_BAR_BACK_COLOR { get { return Color.FromArgb(255, 57, 57, 56); } }
        public Color TOOL_BAR_GROUP_BACK_COLOR { get { return Color.FromArgb(0, 0, 0, 0); } }

        public int TOOL_BAR_HEIGHT_SMALL { get { return 50; } }
        public int TOOL_BAR_HEIGHT_MEDIUM { get { return 70; } }
        public int TOOL_BAR_HEIGHT_LARGE { get { return 90; } }

        public Color GL_BACK_COLOR { get { return Color.FromArgb(255, 25, 25, 26); } }
        public Color GL_FLOOR_COLOR { get { return Color.FromArgb(255, 60, 60, 60); } }
        public Color GL_GRID_COLOR { get { return Color.FromArgb(255, 89, 89, 89); } }
        public Color GL_BOUNDARY_COLOR { get { return Color.FromArgb(125, 89, 89, 100); } }
        public Color GL_3DMARK_COLOR { get { return Color.FromArgb(255, 255, 255, 255); } }
        /// <summary>
        /// Follows TOOL_WINDOW_BACK_COLOR.
        /// </summary>
        public Color GL_CAPTURED_BACK_COLOR { get { return TOOL_WINDOW_BACK_COLOR; } }

        public Color TOOL_WINDOW_BACK_COLOR { get { return Color.FromArgb(255, 40, 40, 41); } }
        public Color TOOL_WINDOW_INPUTCTRL_COLOR { get { return Color.FromArgb(255, 88, 89, 91); } }
        public Color TOOL_WINDOW_SPLITTER_COLOR { get { return Color.FromArgb(255, 109, 110, 112); } }
        public Color TOOL_WINDOW_TITLE_COLOR { get { return Color.FromArgb(255, 109, 110, 112); } }
        public Color TOOL_WINDOW_TITLE_FONT_COLOR { get { return Color.FromArgb(255, 255, 255, 255); } }
        public int TOOL_WINDOW_BODY_FONT_SIZE { get { return 9; } }

        public Color PROGRESSBAR_BAR_COLOR { get { return Color.FromArgb(255, 40, 171, 226); } }
        public Color PROGRESSBAR_TEXT_COLOR { get { return Color.FromArgb(255, 208, 110, 112); } }
        public int PROGRESSBAR_HEIGHT { get { return 5; } }

        public Color TEXT_MENU_START_COLOR { get { return Color.FromArgb(255, 109, 110, 112); } }
        public Color TEXT_MENU_END_COLOR { get { return Color.FromArgb(255, 64, 64, 65); } }
        public Color TEXT_MENU_FONT_COLOR { get { return Color.FromArgb(255, 255, 255, 255); } }
        public int TEXT_MENU_HEIGHT { get { return 30; } }
        public int TEXT_MENU_MARGIN { get { return 10; } }
        public float TEXT_MENU_FONTSIZE { get { return 9f; } }

        public Color GCODE_TYPE_COLOR_HOMELINE { get { return Color.FromArgb(255, 0, 229, 178); } }
        public Color GCODE_TYPE_COLOR_PRINTED_HOMELINE { get { return Color.FromArgb(255, 0, 255, 0); } }
        public Color GCODE_TYPE_COLOR_INFILL { get { return Color.FromArgb(255, 178, 178, 0); } }
        public Color GCODE_TYPE_COLOR_INNERWALL { get { return Color.FromArgb(255, 255, 0, 0); } }
        public Color GCODE_TYPE_COLOR_OUTERWALL { get { return Color.FromArgb(255, 0, 0, 255); } }
        public Color GCODE_TYPE_COLOR_SUPPORT { get { return Color.FromArgb(255, 255, 0, 255); } }
        public Color GCODE_TYPE_COLOR_PRINTED_SUPPORT { get { return Color.FromArgb(255, 128, 0, 255); } }
        public Color GCODE_TYPE_COLOR_TRAVEL { get { return Color.FromArgb(255, 255, 255, 255); } }
        public Color GCODE_TYPE_COLOR_RETRACTION { get { return Color.FromArgb(255, 0, 255, 0); } }

        public Color MANUAL_SUPPORT_NORMAL_COLOR { get { return Color.FromArgb(255, 128, 128, 128); } }
        public Color MANUAL_SUPPORT_SELECTED_COLOR { get { return Color.FromArgb(255, 0, 173, 238); } }
        /// <summary>
        /// Alpha 128 makes the ghost support semi-transparent.
        /// </summary>
        public Color MANUAL_SUPPORT_GHOST_COLOR { get { return Color.FromArgb(128, 255, 255, 0); } }

        public Color STAGE_NORMAL_COLOR { get { return Color.FromArgb(255, 128, 128, 128); } }
        public Color STAGE_SELECTED_COLOR { get { return Color.FromArgb(255, 255, 128, 0); } }

        public Color MODEL_NORMAL { get { return Color.Yellow; } }
        public Color MODEL_NORMAL_FACE { get { return Color.Red; } }
        public Color MODEL_ORIENTONSURFACE_BASECOLOR { get { return Color.FromArgb(255, 28, 106, 251); } }
        public Color MODEL_ORIENTONSURFACE_SELECTCOLOR { get { return Color.Yellow; } }
        public Color MODEL_SLICEDVIEW_COLOR { get { return Color.Red; } }
        public Color MODEL_SCREENSHOT_COLOR { get { return Color.FromArgb(255, 77, 51, 128); } }
        /// <summary>
        /// Settable, so its value can differ from the constructor's colour while this object is
        /// current.
        /// </summary>
        public Color MODEL_BACKFACE_COLOR { get; set; }
    }
}
