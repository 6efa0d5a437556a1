/*
 * Drives a toolbar that is drawn into an offscreen bitmap and then copied onto a host panel, plus
 * a floating panel for drop-down content and a docked status strip. Icons are loaded from theme,
 * state and size folders on disk into a grid of image lists, and each button receives per-state
 * images picked by a key built from its action. Per draw mode, buttons and their matching text
 * menu items are enabled or disabled in pairs. SetDropDownPanel and SetToolStripPanel must run
 * before any rendering, refresh, touch or drop-down call, because those read the two panels
 * without checks. Calls from other threads are posted to the panel's UI thread with BeginInvoke,
 * and pending flags fold repeated render and blit requests into one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;

using Cubicreator.Engine3D;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.UIs;
using Cubicreator.UIs.UIComponents;

using Velvovik.WinFormsUI.Profile;
using Cubicreator.ThirdParty.Platform;

using HyThemeType = Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType;

namespace Cubicreator.UICore
{
    #region ToolBarImplement_2D

    ///<summary>
    /// IToolBarInterface를 구현하는 시뮬레이터 전용 툴바 클래스.
    ///</summary>
    public class HyToolBarImplement_2D : IToolBarInterface
    {
        //- Members.
        private HyToolBarContent                m_ToolBarContent;
        /// <summary>
        /// Set only while the drop-down panel is shown and cleared when it hides; touch routing and
        /// the refresh blit check it for null to decide whether drop-down content takes part.
        /// </summary>
        private HyDropDownContent               m_DropDownContent;
        private HyTextMenuContent               m_TextMenuContent;
        
        /// <summary>
        /// Docked to the bottom of the host panel and added as its child during InitializeItems.
        /// </summary>
        private HyStatusStrip                   m_StatusStrip;
        /// <summary>
        /// Host control for the toolbar: its size sets the offscreen bitmap size, its handle is the
        /// target of the blit, and its InvokeRequired decides whether calls are posted to the UI
        /// thread.
        /// </summary>
        private HyToolStrip                     m_ToolStripPanel;
        /// <summary>
        /// Floating panel that shows drop-down content; its Visible flag is the only record of
        /// whether a drop-down is open.
        /// </summary>
        private HyFloatingPanel                 m_DrawingPanel;
        
        /// <summary>
        /// Offscreen buffer that the toolbar content renders into and _RefreshContent copies onto
        /// the panel at (0,0); it is recreated when the toolbar is resized.
        /// </summary>
        private Bitmap                          m_Bitmap;
        
        /// <summary>
        /// Starts as MEDIUM, but the constructor always overwrites it through the ToolStripSize
        /// property so the image lists for the configured size get loaded.
        /// </summary>
        private HyToolStripSize                 m_ToolStripSize = HyToolStripSize.MEDIUM;
        /// <summary>
        /// Grid of image lists: the first index is the integer value of a HyButtonState, the second
        /// is the size column 0, 1 or 2 from GetSizeToIndex.
        /// </summary>
        private ImageList                       [,] m_ImageList;
        
        /// <summary>
        /// Node returned by the last touch event; SetDrawingPanelVisible reads its location to
        /// place the drop-down, so a touch must come before the drop-down is shown.
        /// </summary>
        private HyNode                          m_PickedNode;
        /// <summary>
        /// Last view-mode action resolved by FindButton; UpdateCameraIcon compares it with
        /// VIEW_MODE_CENTER to decide whether the view button needs resetting.
        /// </summary>
        private HyButtonAction                  m_CurrentCamView = HyButtonAction.VIEW_MODE_CENTER;
        
        /// <summary>
        /// Pending flags for the cross-thread blit and render requests; each is set when a request
        /// is posted and cleared by the UI-thread method that handles it.
        /// </summary>
        private bool                            m_RefreshState;
        private bool                            m_UpdateState;
        
        //- Constructors.
        public HyToolBarImplement_2D()
        {
            // Five rows by three size columns, so every HyButtonState must cast to an int from 0
            // to 4 for the indexing below to stay in range.
            m_ImageList  = new ImageList[5,3];
        
            // Every state and size slot gets an empty list before the size is assigned below,
            // because the ToolStripSize setter reads these lists and would fail on null slots.
            foreach (HyButtonState eButtonState in Enum.GetValues(typeof(HyButtonState)))
            {
                m_ImageList[(int)eButtonState, 0] = new ImageList();
                m_ImageList[(int)eButtonState, 1] = new ImageList();
                m_ImageList[(int)eButtonState, 2] = new ImageList();
            }
                
            // Setting value 0, 1 and 2 map to SMALL, MEDIUM and LARGE; any other value falls back
            // to MEDIUM. Assigning through the property finds the new column empty and so loads
            // its images at once.
            switch ( HyFrm3DSetting.GetInstnace().IconSize)
            {
                case 0 : ToolStripSize = HyToolStripSize.SMALL; break;
                case 1 : ToolStripSize = HyToolStripSize.MEDIUM; break;
                case 2 : ToolStripSize = HyToolStripSize.LARGE; break;
                default: ToolStripSize = HyToolStripSize.MEDIUM; break;
            }
        }

        #region start member
        
        /// <summary>
        /// Requires m_ToolStripPanel to be set already, which SetToolStripPanel does just before
        /// calling this.
        /// </summary>
        private void InitializeItems(HyToolBarContent oToolBarContent,
                                     HyTextMenuContent oTextMenuContent,
                                     HyStatusStrip oStatusStrip)
        {
            // The bitmap takes the panel's size at this moment; a later resize replaces it in
            // DoToolBarSizeChange.
            m_Bitmap = new Bitmap(m_ToolStripPanel.Width, m_ToolStripPanel.Height);

            m_ToolBarContent  = oToolBarContent;
            // The first render fills the buffer so the first refresh has something to copy.
            m_ToolBarContent.RenderNode(m_Bitmap);
            
            m_TextMenuContent = oTextMenuContent;
            
            m_StatusStrip = oStatusStrip;
            // Docking is set before the strip is added, so the panel lays it out at the bottom
            // edge from the start.
            m_StatusStrip.Dock = DockStyle.Bottom;
            m_ToolStripPanel.Controls.Add(oStatusStrip);
        }
        
        /// <summary>
        /// Rebuilds one size column for every button state from disk, leaving the other two size
        /// columns untouched.
        /// </summary>
        private void InitImageList(HyThemeType eTheme, HyToolStripSize eSize)
        {
            string strIconFilePath  = "";
            string strIconRootDir   = Path.Combine(Application.StartupPath, HyMiretoConstant.RESOURCE_ICON_DIR);
            
            ImageList oImageList;
            string[] strImagePaths;
            string strImageFile;
            Image oImage;
           
            foreach (HyButtonState eButtonState in Enum.GetValues(typeof(HyButtonState)))
            {
                // The column comes from the requested size, so loading MEDIUM, for example, fills
                // m_ImageList[state, 1] for each state.
                oImageList = m_ImageList[(int)eButtonState, GetSizeToIndex(eSize)];
                oImageList.Images.Clear();
                oImageList.Dispose();
                    
                // 32-bit depth keeps icon alpha; the size enum's integer value is used directly as
                // the edge length in pixels for both width and height.
                oImageList.ColorDepth = ColorDepth.Depth32Bit;
                oImageList.ImageSize  = new Size((int)eSize, (int)eSize);
                oImageList.TransparentColor = Color.Transparent;
                    
                // The folder is built as icon root, then theme and state folders, then size
                // folder; for the bright theme, focused state and MEDIUM size this gives
                // root/theme_bright/focused/36x36.
                strIconFilePath = Path.Combine(strIconRootDir, GetButtonStateToDirectory(eTheme, eButtonState));
                strIconFilePath = Path.Combine(strIconFilePath, GetSizeToDirectory(eSize));

                // A missing folder leaves that list empty; UpdateIcon then finds no image for the
                // key and leaves the matching button image unchanged.
                if (Directory.Exists(strIconFilePath))
                {
                    // Every file in the folder is loaded, not just a known set, so the folder
                    // contents alone decide which keys exist.
                    strImagePaths = Directory.GetFiles(strIconFilePath);
                
                    foreach (string strPath in strImagePaths)
                    {
                        // The key is the file name without extension in lower case, so a file
                        // named D_Open_36x36.png is stored as d_open_36x36, which is the form
                        // UpdateIcon asks for.
                        strImageFile = Path.GetFileNameWithoutExtension(strPath).ToLower();
                        // Image.FromFile throws on a file that is not a readable image, which
                        // stops the loop and the rest of the load.
                        oImage = Image.FromFile(strPath);
                        oImageList.Images.Add(strImageFile, oImage);
                    }
                }
            }
        }
        
        #endregion end member
        
        #region start helper
        
        /// <summary>
        /// MEDIUM maps to column 1, LARGE to 2 and every other size, SMALL included, to 0; this
        /// must match the column order used by the constructor and by GetSizeToDirectory.
        /// </summary>
        private int GetSizeToIndex(HyToolStripSize eSize)
        {
            if (eSize.Equals(HyToolStripSize.MEDIUM))
            {
                return 1;
            }
            else if (eSize.Equals(HyToolStripSize.LARGE))
            {
                return 2;
            }
            
            return 0;
        }
        
        
        /// <summary>
        /// Folder name for each size under a state folder; SMALL and any unlisted size use 24x24.
        /// UpdateIcon builds the same names in its own switch, so the two must stay in step.
        /// </summary>
        private string GetSizeToDirectory(HyToolStripSize eSize)
        {
            if (eSize.Equals(HyToolStripSize.MEDIUM))
            {
                return "36x36";
            }
            else if (eSize.Equals(HyToolStripSize.LARGE))
            {
                return "48x48";
            }
            
            return "24x24";
        }

        /// <summary>
        /// The bright theme uses theme_bright and every other theme falls back to theme_dark.
        /// </summary>
        private string GetButtonStateToDirectory(HyThemeType eTheme, HyButtonState eState)
        {
            string strButtonStateDirectory = "";
            
            switch (eTheme)
            {
                case HyThemeType.THEME_TYPE_BRIGHT : { strButtonStateDirectory = "theme_bright"; } break;
                default                 : { strButtonStateDirectory = "theme_dark"; } break;
            }
            
            if (eState.Equals(HyButtonState.BTN_STATE_NORMAL))
            {
                return Path.Combine(strButtonStateDirectory, "normal");
            }
            else if (eState.Equals(HyButtonState.BTN_STATE_FOCUSED))
            {
                return Path.Combine(strButtonStateDirectory, "focused");
            }
            else if (eState.Equals(HyButtonState.BTN_STATE_SELECTED))
            {
                return Path.Combine(strButtonStateDirectory, "selected");
            }
            else if (eState.Equals(HyButtonState.BTN_STATE_TOGGLED))
            {
                // Toggled icons are read from the selected folder, so the toggled row holds the
                // same files as the selected row.
                return Path.Combine(strButtonStateDirectory, "selected");
            }
            
            // The disabled state and any state not listed above use the disabled folder.
            return Path.Combine(strButtonStateDirectory, "disabled");
        }

        /// <summary>
        /// Prefix each icon file in a state folder must carry so that its lower-cased name matches
        /// the key UpdateIcon builds; the normal state and any unlisted state use no prefix.
        /// </summary>
        private string GetButtonStateToPrefixKey(HyButtonState eState)
        {
            switch (eState)
            {
                case HyButtonState.BTN_STATE_DISABLED : { return "d_"; }
                case HyButtonState.BTN_STATE_FOCUSED  : { return "f_"; }
                case HyButtonState.BTN_STATE_SELECTED : { return "s_"; }
                // Toggled shares the s_ prefix with selected, matching the shared selected folder,
                // so a toggle image is found under the same key as the click image.
                case HyButtonState.BTN_STATE_TOGGLED  : { return "s_"; }
                
                default : { return ""; }
            }
        }
        
        #endregion end helper
        
        #region start update functions
                
        /// <summary>
        /// Picks a base icon name from the button's action, sets the caption of HyButtonEx buttons,
        /// then fills the normal, click, focus, disable and, for toggle buttons, toggle images from
        /// the image lists of the current size.
        /// </summary>
        public void UpdateIcon(HyButton oButton)
        {
            string strFileName  = "";
            string strDirectory = "";
            string strKeyString = "";
            string strActionStr = "";
            
            Image oImage  = null;
            
            // Each case gives the base file name used in the image keys; any action with no case
            // returns at the default below without touching the button.
            switch (oButton.ButtonAction)
            {
                #region start menu code
                
                case HyButtonAction.FILE_OPEN              : strFileName = "open";               strActionStr = "Open";               break;
                case HyButtonAction.FILE_SAVE_MODEL        : strFileName = "save";               strActionStr = "Save";               break;
                case HyButtonAction.EDIT_COPY              : strFileName = "copy";               strActionStr = "Copy";               break;
                case HyButtonAction.EDIT_REDO              : strFileName = "redo";               strActionStr = "Redo";               break;
                case HyButtonAction.EDIT_UNDO              : strFileName = "undo";               strActionStr = "Undo";               break;
                case HyButtonAction.EDIT_DELETE            : strFileName = "delete";             strActionStr = "Delete";             break;
                case HyButtonAction.EDIT_MANIPULATOR       : strFileName = "manipulator";        strActionStr = "Manipulator";        break;
                 
                case HyButtonAction.AUTO_POSITION          : strFileName = "autoposition";       strActionStr = "Auto position";      break;

                case HyButtonAction.VIEW_ACTION_FIT        : strFileName = "viewfit";            strActionStr = "Fit Object";         break;
                    
                case HyButtonAction.VIEW_MODE_CENTER       : strFileName = "view_edge";          strActionStr = "Edge";               break;
                case HyButtonAction.VIEW_MODE_BOTTOM       : strFileName = "view_bottom";        strActionStr = "Bottom";             break;
                case HyButtonAction.VIEW_MODE_TOP          : strFileName = "view_top";           strActionStr = "Top";                break;
                case HyButtonAction.VIEW_MODE_LEFT         : strFileName = "view_left";          strActionStr = "Left";               break;
                case HyButtonAction.VIEW_MODE_RIGHT        : strFileName = "view_right";         strActionStr = "Right";              break;
                case HyButtonAction.VIEW_MODE_FRONT        : strFileName = "view_front";         strActionStr = "Front";              break;
                case HyButtonAction.VIEW_MODE_REAR         : strFileName = "view_back";          strActionStr = "Back";               break;
                    
                case HyButtonAction.MODE_MODELING          : strFileName = "viewmodeling";       strActionStr = "Modeling";           break;
                case HyButtonAction.MODE_SLICE             : strFileName = "viewslice";          strActionStr = "Slice";              break; 
                case HyButtonAction.MODE_EDGE              : strFileName = "view_shaded_edge";   strActionStr = "Shaded Edge";        break;
                case HyButtonAction.MODE_POINT             : strFileName = "view_shaded_point";  strActionStr = "Shaded Point";       break;      
                         
                case HyButtonAction.EDIT_LAYERCONTROL      : strFileName = "layercontroledit";   strActionStr = "Layer Control";      break;
                case HyButtonAction.EDIT_MANUALSUPPORT     : strFileName = "manual_support";     strActionStr = "Manual Support";     break;
                case HyButtonAction.EDIT_STAGE_SUPPORT     : strFileName = "stage";              strActionStr = "Stage";              break;

                case HyButtonAction.PRINT_START            : strFileName = "print_action";       strActionStr = "Do Print";           break;
                case HyButtonAction.PRINT_PAUSE            : strFileName = "print_pause";        strActionStr = "Pause Print";        break;
                case HyButtonAction.PRINT_RESUME           : strFileName = "print_resume";       strActionStr = "Resume Print";       break;
                case HyButtonAction.PRINT_STOP             : strFileName = "print_stop";         strActionStr = "Stop Print";         break;
                    
                    
                case HyButtonAction.CAMERA_MOVE            : strFileName = "camera_control_move";    strActionStr = "Camera Move";    break;
                case HyButtonAction.CAMERA_ROTATE          : strFileName = "camera_control_rotate";  strActionStr = "Camera Rotate";  break;
                case HyButtonAction.CAMERA_ZOOM            : strFileName = "camera_control_zoom";    strActionStr = "Camera Zoom";    break;
                    
                // The connection icon follows the button's Enable flag, while its caption below
                // follows the printer status, so the two can disagree until Enable is updated.
                case HyButtonAction.STATE_COM_CONNECTION   : if (oButton.Enable) { strFileName = "print_connect";          strActionStr = "USB Plugged"; }
                                                             else                { strFileName = "print_disconnect";       strActionStr = "USB Unplugged"; }        break;
                case HyButtonAction.SET_ENVIRMENT          : strFileName = "print_setting";      strActionStr = "Setting";             break;
                
                case HyButtonAction.EDIT_ORIENTONSURFACE   : strFileName = "orientsurface";      strActionStr = "Orient on surface";  break;
                case HyButtonAction.OPEN_MINIFACTORY_VIEW  : strFileName = "cloud";              strActionStr = "cloud";              break;
                    
                case HyButtonAction.VIEW_PRINT_HISTORY     : { strFileName = "magnifier"; strActionStr = "magnifier"; } break;
                    
                // Unlisted actions leave the button's images and text exactly as they were.
                default: return;
                
                #endregion end menu code
            }

            // Both branches replace the caption chosen in the switch with text from the language
            // manager, keyed by the name of an enum value.
            if (oButton.ButtonAction != HyButtonAction.STATE_COM_CONNECTION)
            {
                strActionStr = HyLanguageManager.GetInstance().GetText(oButton.ButtonAction.ToString());
            }
            else
            {
                // Any printer status other than NOT_CONNECTED selects the STATE_COM_CONNECTION
                // text key; NOT_CONNECTED selects STATE_DISCONNECTED.
                HyButtonAction eButtonAction = (_Printer_Status.NOT_CONNECTED 
                                                != HyUSBSerialPrint.GetInstance().GetPrinterStatus()) 
                                             ? HyButtonAction.STATE_COM_CONNECTION
                                             : HyButtonAction.STATE_DISCONNECTED;
                
                strActionStr = HyLanguageManager.GetInstance().GetText(eButtonAction.ToString());
            }
            
            // This suffix must equal the size folder name, because the loaded file names carry it;
            // for example open at MEDIUM becomes the key open_36x36.
            switch (m_ToolStripSize)
            {
                case HyToolStripSize.MEDIUM : strDirectory = "36x36"; break;
                case HyToolStripSize.SMALL  : strDirectory = "24x24"; break;
                case HyToolStripSize.LARGE  : strDirectory = "48x48"; break;
            }
            
            // Only HyButtonEx buttons show a caption; other buttons get images only.
            if (oButton is HyButtonEx)
            {
                (oButton as HyButtonEx).Text = strActionStr;
            }

            #region start icon image

            // The normal image is read from row 0 with no prefix, which relies on BTN_STATE_NORMAL
            // having the integer value 0.
            strKeyString = string.Format("{0}_{1}", strFileName, strDirectory);
            // The string indexer of an image collection gives null for a key that is not present,
            // so a missing file simply skips that image.
            oImage = m_ImageList[0, GetSizeToIndex(m_ToolStripSize)].Images[strKeyString];
            
            if (oImage != null)
            {
                // The button receives its own Bitmap copy, so clearing or reloading the image list
                // later does not change what the button holds.
                oButton.ImageNormal = new Bitmap(oImage);
            }
            
            #endregion end icon image
            
            #region start click image
            
            strKeyString = string.Format("{0}_{1}", strFileName, strDirectory);
            // The selected prefix turns open_36x36 into s_open_36x36, looked up in the selected
            // row of the same size column.
            strKeyString = GetButtonStateToPrefixKey(HyButtonState.BTN_STATE_SELECTED) + strKeyString;
            
            oImage = m_ImageList[(int)HyButtonState.BTN_STATE_SELECTED, GetSizeToIndex(m_ToolStripSize)].Images[strKeyString];
            
            if (oImage != null)
            {
                oButton.ImageClick = new Bitmap(oImage);
            }
            
            #endregion end click image
            
            #region start focus image
            
            strKeyString = string.Format("{0}_{1}", strFileName, strDirectory);
            // The focus image uses the f_ prefix, for example f_open_36x36, from the focused row.
            strKeyString = GetButtonStateToPrefixKey(HyButtonState.BTN_STATE_FOCUSED) + strKeyString;
            
            oImage = m_ImageList[(int)HyButtonState.BTN_STATE_FOCUSED, GetSizeToIndex(m_ToolStripSize)].Images[strKeyString];
            
            if (oImage != null)
            {
                oButton.ImageFocus = new Bitmap(oImage);
            }
            
            #endregion end focus image
            
            #region start disable image
            
            strKeyString = string.Format("{0}_{1}", strFileName, strDirectory);
            // The disable image uses the d_ prefix, for example d_open_36x36, from the disabled
            // row.
            strKeyString = GetButtonStateToPrefixKey(HyButtonState.BTN_STATE_DISABLED) + strKeyString;
            
            oImage = m_ImageList[(int)HyButtonState.BTN_STATE_DISABLED, GetSizeToIndex(m_ToolStripSize)].Images[strKeyString];
            
            if (oImage != null)
            {
                oButton.ImageDisable = new Bitmap(oImage);
            }
            
            #endregion end disable image
            
            #region start toggle image
            
            // Only toggle buttons have a toggle image; the key has the s_ prefix and the toggled
            // row was loaded from the selected folder, so it normally holds the same picture as
            // the click image.
            if (oButton is HyButtonToggle)
            {
                strKeyString = string.Format("{0}_{1}", strFileName, strDirectory);
                strKeyString = GetButtonStateToPrefixKey(HyButtonState.BTN_STATE_TOGGLED) + strKeyString;
                
                oImage = m_ImageList[(int)HyButtonState.BTN_STATE_TOGGLED, GetSizeToIndex(m_ToolStripSize)].Images[strKeyString];
                
                if (oImage != null)
                {
                    (oButton as HyButtonToggle).ImageToggle = new Bitmap(oImage);
                }
            }
            
            #endregion end toggle image
        }

        /// <summary>
        /// The setter stores the size and loads that size column only when its normal-state list is
        /// still empty, so switching back to a size loaded before reuses the cached images. It does
        /// not re-apply icons to buttons; ResetToolStripPanel does that.
        /// </summary>
        internal HyToolStripSize ToolStripSize
        {
            get { return m_ToolStripSize; }
            set
            {
                m_ToolStripSize = value;
                if (m_ImageList[0, GetSizeToIndex(m_ToolStripSize)].Images.Empty)
                {
                    InitImageList(HyMiretoConstant.Property.ThemeType, m_ToolStripSize);
                }
            }
        }

        #endregion end update functions

        /// <summary>
        /// Must be called before any method that reads the panel; InitializeItems sizes the bitmap
        /// from it and adds the status strip to it.
        /// </summary>
        public void SetToolStripPanel(HyToolStrip oControl, HyToolBarContent oToolBarContent, HyTextMenuContent oTextMenuContent, HyStatusStrip oStatusStrip)
        {
            m_ToolStripPanel = oControl;
            InitializeItems(oToolBarContent, oTextMenuContent, oStatusStrip);
        }

        /// <summary>
        /// The content first rebuilds its icons for the current ToolStripSize, then the panel
        /// height is recomputed; oControl supplies only the width.
        /// </summary>
        internal void ResetToolStripPanel(HyToolStrip oControl)
        {
            m_ToolBarContent.UpdateIconsForResize(ToolStripSize);
            SetPanelSize(oControl);
        }

        private void SetPanelSize(HyToolStrip oControl)
        {
            // From a non-UI thread the resize is posted to the panel's thread with BeginInvoke and
            // the caller returns without waiting for it.
            if (m_ToolStripPanel.InvokeRequired)
            {
                m_ToolStripPanel.BeginInvoke(new Action<HyToolStrip>(_SetPanelSize), oControl);
                return;
            }
            _SetPanelSize(oControl);
        }
        /// <summary>
        /// Height is the text menu height plus the toolbar height for the current size; width is
        /// copied from the given control.
        /// </summary>
        private void _SetPanelSize(HyToolStrip oControl)
        {
            int nWidth = oControl.Width;
            switch (ToolStripSize)
            {
                case HyToolStripSize.SMALL :
                    {
                        m_ToolStripPanel.Size = new Size(nWidth,
                                                        HyMiretoConstant.Theme.TEXT_MENU_HEIGHT +
                                                        HyMiretoConstant.Theme.TOOL_BAR_HEIGHT_SMALL);
                    } break;
                case HyToolStripSize.MEDIUM :
                    {
                        m_ToolStripPanel.Size = new Size(nWidth,
                                                        HyMiretoConstant.Theme.TEXT_MENU_HEIGHT +
                                                        HyMiretoConstant.Theme.TOOL_BAR_HEIGHT_MEDIUM);
                    } break;
                case HyToolStripSize.LARGE :
                    {
                        m_ToolStripPanel.Size = new Size(nWidth,
                                                        HyMiretoConstant.Theme.TEXT_MENU_HEIGHT +
                                                        HyMiretoConstant.Theme.TOOL_BAR_HEIGHT_LARGE);
                    } break;
            }
        }

        /// <summary>
        /// A zero width or height, as when the window is minimized, is ignored so no empty bitmap
        /// is requested.
        /// </summary>
        public void DoToolBarSizeChange(int nWidh, int nHeight)
        {
            if (nWidh == 0 || nHeight == 0)
            {
                return;
            }

            // The new buffer takes the panel's current size rather than the passed values; the
            // content is resized with the passed values and then rendered into the new buffer.
            if (m_Bitmap != null)
            {
                m_Bitmap.Dispose();
                m_Bitmap = new Bitmap(m_ToolStripPanel.Width, m_ToolStripPanel.Height);
            }
            m_ToolBarContent.SetSize(nWidh, nHeight);
            m_ToolBarContent.RenderNode(m_Bitmap);
        }
        
        /// <summary>
        /// Showing places the drop-down under the picked node and fills it from that node's
        /// content; hiding drops the content reference so refresh and touch stop using it. The
        /// border style is set on every call.
        /// </summary>
        internal void SetDrawingPanelVisible(bool value)
        {
            if (value)
            {
                // Requires a node picked by a previous touch; X is that node's left edge minus the
                // drop-down margin.
                int nPosX = m_PickedNode.Location.X - HyNodeGroup.MARGINE_DROPDOWN;
                // 100 is kept only if the size matches none of the cases below; otherwise Y is the
                // bottom of the toolbar, the text menu height plus the toolbar height for the
                // current size.
                int nPosY = 100;

                switch (ToolStripSize)
                {
                    case HyToolStripSize.SMALL: { nPosY = HyMiretoConstant.Theme.TEXT_MENU_HEIGHT + HyMiretoConstant.Theme.TOOL_BAR_HEIGHT_SMALL; } break;
                    case HyToolStripSize.MEDIUM: { nPosY = HyMiretoConstant.Theme.TEXT_MENU_HEIGHT + HyMiretoConstant.Theme.TOOL_BAR_HEIGHT_MEDIUM; } break;
                    case HyToolStripSize.LARGE: { nPosY = HyMiretoConstant.Theme.TEXT_MENU_HEIGHT + HyMiretoConstant.Theme.TOOL_BAR_HEIGHT_LARGE; } break;
                }

                // Only a drop-down button supplies content; for any other picked node the panel is
                // shown without new size, position or content.
                HyDropDownButton oDropDownButton = m_PickedNode as HyDropDownButton;
                if (oDropDownButton != null)
                {
                    m_DropDownContent = oDropDownButton.GetDropDownContent();
                    // The floating panel takes the content's own width and height so the whole
                    // drop-down bitmap fits.
                    m_DrawingPanel.Size = new Size(m_DropDownContent.GetWidth(), m_DropDownContent.GetHeight());
                    m_DrawingPanel.Location = new Point(nPosX, nPosY);
                    m_DropDownContent.Refresh();
                }
            }
            else
            {
                // Clearing the content lets DoTouchEventSync send touches straight to the toolbar
                // and makes _RefreshContent skip the drop-down blit.
                m_DropDownContent = null;
            }

            m_DrawingPanel.Visible = value;
            m_DrawingPanel.BorderStyle = BorderStyle.FixedSingle;
        }
        
        /// <summary>
        /// Forwards the menu mode to the text menu, which enables its items for that mode.
        /// </summary>
        public void UpdateTextMenu(HyMenuMode _menumode)
        {
            m_TextMenuContent.Enable_TextMenu(_menumode);
        }

        /// <summary>
        /// Forwards a newly opened file to the text menu's recent files list.
        /// </summary>
        public void UpdateRecentFiles(string _addedFile)
        {
            m_TextMenuContent.AddRecentFile(_addedFile);
        }

        /// <summary>
        /// Must be set before refresh, IsDropDownEventProcess or any start or stop of a drop-down,
        /// since those read this panel directly.
        /// </summary>
        internal void SetDropDownPanel(HyFloatingPanel oControl)
        {
            m_DrawingPanel = oControl;
        }

        #region start dropdown event...
        
        /// <summary>
        /// A drop-down counts as in progress exactly while the floating panel is visible.
        /// </summary>
        public bool IsDropDownEventProcess()
        {
            return m_DrawingPanel.Visible;
        }
        
        /// <summary>
        /// Opens the drop-down for the node picked by the last touch.
        /// </summary>
        public void StartDropDownEvent()
        {
            SetDrawingPanelVisible(true);
        }

        public void StopDropDrownEvent()
        {
            // Hides only when visible, so a repeated stop does no work and leaves the content
            // reference alone.
            if( m_DrawingPanel.Visible == true ) SetDrawingPanelVisible(false);
        }
        
        #endregion end dropdown event.
        
        /// <summary>
        /// Both the text menu and the toolbar content translate their own captions for the new
        /// language.
        /// </summary>
        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            m_TextMenuContent.UpdateLanguage(eLanguage);
            m_ToolBarContent.UpdateLanguage(eLanguage);
        }
        
        /// <summary>
        /// Reloads the images of the current size column using the theme held in
        /// HyMiretoConstant.Property.ThemeType, then re-applies images and captions to every icon
        /// of the toolbar content.
        /// </summary>
        public void UpdateTheme(HyThemeType eTheme)
        {
            InitImageList(HyMiretoConstant.Property.ThemeType, m_ToolStripSize);

            // Nodes that are not HyButton reach UpdateIcon as null through the as cast.
            foreach (HyNode oNode in m_ToolBarContent.GetAllIcons())
            {
                UpdateIcon(oNode as HyButton);
            }
        }
        
        /// <summary>
        /// Returns null until SetToolStripPanel has supplied toolbar content. Group actions resolve
        /// to the one toolbar button that represents the group; any other action is looked up
        /// directly.
        /// </summary>
        public HyObject FindButton(HyButtonAction eButtonAction)
        {
            HyButton oButton = null;

            if (m_ToolBarContent == null)
            { return null; }

            // Any action whose value contains all bits of VIEW_MODE_GROUP scans the view-mode
            // range by integer value and returns the first button present, recording the requested
            // action as the current camera view.
            if(eButtonAction.HasFlag(HyButtonAction.VIEW_MODE_GROUP))
            {
                for (int i = (int)HyButtonAction.VIEW_MODE_CENTER; i <= (int)HyButtonAction.VIEW_MODE_REAR; i++)
                {
                    oButton = m_ToolBarContent.FindButton((HyButtonAction)i);
                    if (oButton != null)
                    {
                        m_CurrentCamView = eButtonAction;
                        break;
                    }
                }
            }
            else if (eButtonAction.HasFlag(HyButtonAction.VIEW_TYPE_GROUP))
            {
                // The same scan over MODE_MODELING to MODE_POINT for draw-type actions; nothing is
                // recorded for this group.
                for (int i = (int)HyButtonAction.MODE_MODELING; i <= (int)HyButtonAction.MODE_POINT; i++)
                {
                    oButton = m_ToolBarContent.FindButton((HyButtonAction)i);
                    if (oButton != null)
                    {
                        break;
                    }
                }
            }
            else
            {
                oButton = m_ToolBarContent.FindButton(eButtonAction);
            }
            return oButton;
        }

        /// <summary>
        /// The result is cast to ToolStripMenuItem, so a menu entry of another type throws
        /// InvalidCastException instead of returning null.
        /// </summary>
        public Component FindTextMenuItem(string strControlEnumType)
        {
            return (ToolStripMenuItem)m_TextMenuContent.FindTextMenuItem(strControlEnumType);
        }

        /// <summary>
        /// Looks up the menu item by the enum name and hands it to the text menu to set its checked
        /// state.
        /// </summary>
        public void UpdateTextMenuCheckStatus(string strControlEnumType)
        {
            ToolStripMenuItem oMenuItem = (ToolStripMenuItem)m_TextMenuContent.FindTextMenuItem(strControlEnumType);
            m_TextMenuContent.SetCheckedStatus(oMenuItem);
        }

        /// <summary>
        /// When a view other than the center view was last chosen, the view button is set back to
        /// the center-view icon; the call goes through FindButton, which records the action again
        /// in m_CurrentCamView when it carries the view group bits.
        /// </summary>
        public void UpdateCameraIcon()
        {
            if (m_CurrentCamView != HyButtonAction.VIEW_MODE_CENTER)
            {
                UpdateIcon(HyButtonAction.VIEW_MODE_CENTER);
            }
        }

        /// <summary>
        /// Undo is enabled only when the undo count is above 0, redo only when the redo count is;
        /// each menu item then copies its button's Enable value, keeping toolbar and menu in step.
        /// </summary>
        public void UpdateHistoryIcon(int nUndoCount, int nRedoCount)
        {
            HyButton oButton = m_ToolBarContent.FindButton(HyButtonAction.EDIT_UNDO);
            ToolStripMenuItem oMenuItem = FindTextMenuItem(HyTextMenuEdit.EDIT_UNDO.ToString()) as ToolStripMenuItem;

            if (null != oButton)
            {
                oButton.Enable = (nUndoCount > 0);
            }

            if (null != oMenuItem)
            {
                // The menu item mirrors the button rather than the count, so it reads the value
                // just set above.
                oMenuItem.Enabled = oButton.Enable;
            }


             // Same handling for redo as for undo above.
             oButton = m_ToolBarContent.FindButton(HyButtonAction.EDIT_REDO);
             oMenuItem = FindTextMenuItem(HyTextMenuEdit.EDIT_REDO.ToString()) as ToolStripMenuItem;

            if (null != oButton)
            {
                oButton.Enable = (nRedoCount > 0);
            }

            if (null != oMenuItem)
            {
                oMenuItem.Enabled = oButton.Enable;
            }
        }

        
        /// <summary>
        /// Does nothing before the panel exists; from another thread it posts itself to the UI
        /// thread and returns at once.
        /// </summary>
        public void UpdateIcon(HyButtonAction eButtonAction)
        {
            if (m_ToolStripPanel == null)
            { return; }

            if (m_ToolStripPanel.InvokeRequired)
            {
                m_ToolStripPanel.BeginInvoke(new Action<HyButtonAction>(UpdateIcon), eButtonAction);
                return;
            }
            _UpdateIcon(eButtonAction);
        }
        /// <summary>
        /// Sets the found button's action to the requested one, so a shared group button changes
        /// its images and caption to the chosen view or mode.
        /// </summary>
        private void _UpdateIcon(HyButtonAction eButtonAction)
        {
            HyButton oButton = FindButton(eButtonAction) as HyButton;
            if (null != oButton)
            {
                // Assigning the action before UpdateIcon makes the image keys follow the requested
                // action rather than the one the button had.
                oButton.ButtonAction = eButtonAction;
                UpdateIcon(oButton);

                ToolStripMenuItem oItem = (ToolStripMenuItem)m_TextMenuContent.FindTextMenuItem(eButtonAction.ToString());
                if (null != oItem)
                {
                    // Only toggle and drop-down buttons reflect their choice as a menu check mark;
                    // plain buttons leave the menu unchanged.
                    if (oButton is HyButtonToggle || oButton is HyDropDownButton)
                    {
                        m_TextMenuContent.SetCheckedStatus(oItem);
                    }
                }
            }
        }
        
        /// <summary>
        /// Sets each button and its menu item for a draw mode; modes with no case leave everything
        /// as it was. Every listed button and menu item must exist, since each lookup is used
        /// without a null check.
        /// </summary>
        public void UpdateIconByDrawMode(Hy3DDrawMode DrawMode)
        {
            ToolStripMenuItem oItem = null;
            switch (DrawMode)
            {
                // Layer control: only delete and layer control are turned on, undo and redo follow
                // the history, and every other listed action is turned off.
                case Hy3DDrawMode.DRAW_MODE_LAYER_CONTROL:
                    {
                        (FindButton(HyButtonAction.FILE_OPEN) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuFile.FILE_OPEN.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.FILE_SAVE_MODEL) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuFile.FILE_SAVE_MODEL.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.EDIT_COPY) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_COPY.ToString()).Enabled = false;

                // Undo and redo follow the history counts here instead of a fixed value.
                UpdateHistoryIcon(HyHistoryManager.GetInstance().UndoCount, HyHistoryManager.GetInstance().RedoCount);

                        (FindButton(HyButtonAction.EDIT_DELETE) as HyButton).Enable = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_DELETE.ToString()).Enabled = true;

                        (FindButton(HyButtonAction.EDIT_MANIPULATOR) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_MANIPULATOR.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.EDIT_LAYERCONTROL) as HyButton).Enable = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_LAYERCONTROL.ToString()).Enabled = true;
                        
                        (FindButton(HyButtonAction.EDIT_MANUALSUPPORT) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_MANUALSUPPORT.ToString()).Enabled = false;
                        
                        (FindButton(HyButtonAction.EDIT_ORIENTONSURFACE) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_ORIENTONSURFACE.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.AUTO_POSITION) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.AUTO_POSITION.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.VIEW_TYPE_GROUP) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_MODELING.ToString()).Enabled = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_EDGE.ToString()).Enabled = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_POINT.ToString()).Enabled = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_SLICE.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.OPEN_MINIFACTORY_VIEW) as HyButton).Enable = false;
                        // The cloud view button is paired with the recent files menu item, and
                        // both are switched together in every mode.
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuFile.FILE_RECENT.ToString()).Enabled = false;
                    }
                    break;

                // Support edit: delete, manual support and the draw-type choices are on, except
                // the slice menu item; file, copy, manipulator, layer control, orientation and
                // auto position are off.
                case Hy3DDrawMode.DRAW_MODE_SUPPORT_EDIT:
                    {
                        (FindButton(HyButtonAction.FILE_OPEN) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuFile.FILE_OPEN.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.FILE_SAVE_MODEL) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuFile.FILE_SAVE_MODEL.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.EDIT_COPY) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_COPY.ToString()).Enabled = false;

                UpdateHistoryIcon(HyHistoryManager.GetInstance().UndoCount, HyHistoryManager.GetInstance().RedoCount);

                        (FindButton(HyButtonAction.EDIT_DELETE) as HyButton).Enable = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_DELETE.ToString()).Enabled = true;

                        (FindButton(HyButtonAction.EDIT_MANIPULATOR) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_MANIPULATOR.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.EDIT_LAYERCONTROL) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_LAYERCONTROL.ToString()).Enabled = false;
                        
                        (FindButton(HyButtonAction.EDIT_MANUALSUPPORT) as HyButton).Enable = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_MANUALSUPPORT.ToString()).Enabled = true;
                        
                        (FindButton(HyButtonAction.EDIT_ORIENTONSURFACE) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_ORIENTONSURFACE.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.AUTO_POSITION) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.AUTO_POSITION.ToString()).Enabled = false;
                        
                        (FindButton(HyButtonAction.VIEW_TYPE_GROUP) as HyButton).Enable = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_MODELING.ToString()).Enabled = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_EDGE.ToString()).Enabled = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_POINT.ToString()).Enabled = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_SLICE.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.OPEN_MINIFACTORY_VIEW) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuFile.FILE_RECENT.ToString()).Enabled = false;
                    }
                    break;

                // Orient on surface: only delete and orient-on-surface are on besides the
                // history-driven undo and redo.
                case Hy3DDrawMode.DRAW_MODE_ORIENT_ON_SURFACE:
                    {
                        (FindButton(HyButtonAction.FILE_OPEN) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuFile.FILE_OPEN.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.FILE_SAVE_MODEL) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuFile.FILE_SAVE_MODEL.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.EDIT_COPY) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_COPY.ToString()).Enabled = false;

                UpdateHistoryIcon(HyHistoryManager.GetInstance().UndoCount, HyHistoryManager.GetInstance().RedoCount);

                        (FindButton(HyButtonAction.EDIT_DELETE) as HyButton).Enable = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_DELETE.ToString()).Enabled = true;

                        (FindButton(HyButtonAction.EDIT_MANIPULATOR) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_MANIPULATOR.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.EDIT_LAYERCONTROL) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_LAYERCONTROL.ToString()).Enabled = false;
                        
                        (FindButton(HyButtonAction.EDIT_MANUALSUPPORT) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_MANUALSUPPORT.ToString()).Enabled = false;
                        
                        (FindButton(HyButtonAction.EDIT_ORIENTONSURFACE) as HyButton).Enable = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_ORIENTONSURFACE.ToString()).Enabled = true;

                        (FindButton(HyButtonAction.AUTO_POSITION) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.AUTO_POSITION.ToString()).Enabled = false;
                        
                        (FindButton(HyButtonAction.VIEW_TYPE_GROUP) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_MODELING.ToString()).Enabled = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_EDGE.ToString()).Enabled = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_POINT.ToString()).Enabled = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_SLICE.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.OPEN_MINIFACTORY_VIEW) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuFile.FILE_RECENT.ToString()).Enabled = false;
                    }
                    break;
                // Model modes: open is always on, while most editing actions depend on how many
                // models are selected in the 3D view of the current mode context.
                case Hy3DDrawMode.DRAW_MODE_ALL:
                case Hy3DDrawMode.DRAW_MODE_MODEL:
                    {
                        (FindButton(HyButtonAction.FILE_OPEN) as HyButton).Enable = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuFile.FILE_OPEN.ToString()).Enabled = true;
                        
                        // The current context must be a Hy3DControl; the selected model count
                        // drives every check below.
                        Hy3DControl oControl = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                        Hy3DView oView = oControl.Get3DView();
                        int nSelectedModelCount = oView.GetSelectedModels().Count;

                        // Save, copy, delete, manipulator and auto position are only switched on
                        // when something is selected; with no selection they keep whatever state
                        // an earlier mode left them in.
                        if (nSelectedModelCount > 0)
                        {
                            (FindButton(HyButtonAction.FILE_SAVE_MODEL) as HyButton).Enable = true;
                            m_TextMenuContent.FindTextMenuItem(HyTextMenuFile.FILE_SAVE_MODEL.ToString()).Enabled = true;
                        }

                        if (nSelectedModelCount > 0)
                        {
                            (FindButton(HyButtonAction.EDIT_COPY) as HyButton).Enable = true;
                            m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_COPY.ToString()).Enabled = true;
                        }

                        UpdateHistoryIcon(HyHistoryManager.GetInstance().UndoCount, HyHistoryManager.GetInstance().RedoCount);

                        if (nSelectedModelCount > 0)
                        {
                            (FindButton(HyButtonAction.EDIT_DELETE) as HyButton).Enable = true;
                            m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_DELETE.ToString()).Enabled = true;
                        }

                        if (nSelectedModelCount > 0)
                        {
                            (FindButton(HyButtonAction.EDIT_MANIPULATOR) as HyButton).Enable = true;
                            m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_MANIPULATOR.ToString()).Enabled = true;
                        }

                        // Layer control, manual support and orient on surface are set both ways,
                        // so with zero selected models they are always turned off.
                        if (nSelectedModelCount > 0)
                        {
                            (FindButton(HyButtonAction.EDIT_LAYERCONTROL) as HyButton).Enable = true;
                            m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_LAYERCONTROL.ToString()).Enabled = true;
                        }
                        else
                        {
                            (FindButton(HyButtonAction.EDIT_LAYERCONTROL) as HyButton).Enable = false;
                            m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_LAYERCONTROL.ToString()).Enabled = false;
                        }
                        
                        if (nSelectedModelCount > 0)
                        {
                            (FindButton(HyButtonAction.EDIT_MANUALSUPPORT) as HyButton).Enable = true;
                            m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_MANUALSUPPORT.ToString()).Enabled = true;
                        }
                        else
                        {
                            (FindButton(HyButtonAction.EDIT_MANUALSUPPORT) as HyButton).Enable = false;
                            m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_MANUALSUPPORT.ToString()).Enabled = false;
                        }
                        
                        if (nSelectedModelCount > 0)
                        {
                            (FindButton(HyButtonAction.EDIT_ORIENTONSURFACE) as HyButton).Enable = true;
                            m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_ORIENTONSURFACE.ToString()).Enabled = true;
                        }
                        else
                        {
                            (FindButton(HyButtonAction.EDIT_ORIENTONSURFACE) as HyButton).Enable = false;
                            m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_ORIENTONSURFACE.ToString()).Enabled = false;
                        }
                        

                        // The fit button has no menu counterpart here and is set on or off by the
                        // selection count.
                        if (oView.GetSelectedModels().Count > 0)
                        {
                            (FindButton(HyButtonAction.VIEW_ACTION_FIT) as HyButton).Enable = true;
                        }
                        else
                        {
                            (FindButton(HyButtonAction.VIEW_ACTION_FIT) as HyButton).Enable = false;
                        }


                        if (oView.GetSelectedModels().Count > 0)
                        {
                            (FindButton(HyButtonAction.AUTO_POSITION) as HyButton).Enable = true;
                            m_TextMenuContent.FindTextMenuItem(HyTextMenuView.AUTO_POSITION.ToString()).Enabled = true;
                        }

                        (FindButton(HyButtonAction.VIEW_TYPE_GROUP) as HyButton).Enable = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_MODELING.ToString()).Enabled = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_EDGE.ToString()).Enabled = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_POINT.ToString()).Enabled = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_SLICE.ToString()).Enabled = true;

                        // Mode Select
                        oItem = (ToolStripMenuItem)m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_MODELING.ToString());
                        m_TextMenuContent.SetCheckedStatus(oItem);

                        (FindButton(HyButtonAction.OPEN_MINIFACTORY_VIEW) as HyButton).Enable = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuFile.FILE_RECENT.ToString()).Enabled = true;
                    }
                    break;

                // Shaded modes turn on file, copy, delete, manipulator and every draw-type choice;
                // the checked menu item is the point item for the shaded point mode and the edge
                // item otherwise.
                case Hy3DDrawMode.DRAW_MODE_SHADED_EDGE:
                case Hy3DDrawMode.DRAW_MODE_SHADED_POINT:
                    {
                        (FindButton(HyButtonAction.FILE_OPEN) as HyButton).Enable = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuFile.FILE_OPEN.ToString()).Enabled = true;

                        (FindButton(HyButtonAction.FILE_SAVE_MODEL) as HyButton).Enable = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuFile.FILE_SAVE_MODEL.ToString()).Enabled = true;

                        (FindButton(HyButtonAction.EDIT_COPY) as HyButton).Enable = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_COPY.ToString()).Enabled = true;

                UpdateHistoryIcon(HyHistoryManager.GetInstance().UndoCount, HyHistoryManager.GetInstance().RedoCount);

                        (FindButton(HyButtonAction.EDIT_DELETE) as HyButton).Enable = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_DELETE.ToString()).Enabled = true;

                        (FindButton(HyButtonAction.EDIT_MANIPULATOR) as HyButton).Enable = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_MANIPULATOR.ToString()).Enabled = true;

                        (FindButton(HyButtonAction.VIEW_TYPE_GROUP) as HyButton).Enable = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_MODELING.ToString()).Enabled = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_EDGE.ToString()).Enabled = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_POINT.ToString()).Enabled = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_SLICE.ToString()).Enabled = true;
                        if (DrawMode == Hy3DDrawMode.DRAW_MODE_SHADED_POINT)
                        {
                            // Mode Select
                            oItem = (ToolStripMenuItem)m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_POINT.ToString());
                            m_TextMenuContent.SetCheckedStatus(oItem);
                        }
                        else
                        {
                            oItem = (ToolStripMenuItem)m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_EDGE.ToString());
                            m_TextMenuContent.SetCheckedStatus(oItem);
                        }
                            (FindButton(HyButtonAction.OPEN_MINIFACTORY_VIEW) as HyButton).Enable = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuFile.FILE_RECENT.ToString()).Enabled = true;
                    }
                    break;

                // Slice modes: save stays on, undo and redo are forced off whatever the history
                // holds, the other editing actions are off, and slice is checked. The draw-type
                // button is not changed here.
                case Hy3DDrawMode.DRAW_MODE_SLICE:
                case Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY:
                    {
                        (FindButton(HyButtonAction.FILE_OPEN) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuFile.FILE_OPEN.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.FILE_SAVE_MODEL) as HyButton).Enable = true;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuFile.FILE_SAVE_MODEL.ToString()).Enabled = true;

                        (FindButton(HyButtonAction.EDIT_COPY) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_COPY.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.EDIT_UNDO) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_UNDO.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.EDIT_REDO) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_REDO.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.EDIT_DELETE) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_DELETE.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.EDIT_MANIPULATOR) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_MANIPULATOR.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.EDIT_LAYERCONTROL) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_LAYERCONTROL.ToString()).Enabled = false;
                        
                        (FindButton(HyButtonAction.EDIT_MANUALSUPPORT) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_MANUALSUPPORT.ToString()).Enabled = false;
                        
                        (FindButton(HyButtonAction.EDIT_ORIENTONSURFACE) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_ORIENTONSURFACE.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.AUTO_POSITION) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuView.AUTO_POSITION.ToString()).Enabled = false;

                        // Mode Select
                        oItem = (ToolStripMenuItem)m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_SLICE.ToString());
                        m_TextMenuContent.SetCheckedStatus(oItem);

                        (FindButton(HyButtonAction.OPEN_MINIFACTORY_VIEW) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuFile.FILE_RECENT.ToString()).Enabled = false;
                    }
                    break;

                // Print mode: every listed action is turned off, undo, redo and all draw-type
                // choices included.
                case Hy3DDrawMode.DRAW_MODE_PRINT:
                    {
                        (FindButton(HyButtonAction.FILE_OPEN) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuFile.FILE_OPEN.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.FILE_SAVE_MODEL) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuFile.FILE_SAVE_MODEL.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.EDIT_COPY) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_COPY.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.EDIT_UNDO) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_UNDO.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.EDIT_REDO) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_REDO.ToString()).Enabled = false;

                    (FindButton(HyButtonAction.EDIT_DELETE) as HyButton).Enable = false;
                        m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_DELETE.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.EDIT_MANIPULATOR) as HyButton).Enable = false;
                    m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_MANIPULATOR.ToString()).Enabled = false;

                    (FindButton(HyButtonAction.EDIT_LAYERCONTROL) as HyButton).Enable = false;
                    m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_LAYERCONTROL.ToString()).Enabled = false;
                        
                    (FindButton(HyButtonAction.EDIT_MANUALSUPPORT) as HyButton).Enable = false;
                    m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_MANUALSUPPORT.ToString()).Enabled = false;
                        
                    (FindButton(HyButtonAction.EDIT_ORIENTONSURFACE) as HyButton).Enable = false;
                    m_TextMenuContent.FindTextMenuItem(HyTextMenuEdit.EDIT_ORIENTONSURFACE.ToString()).Enabled = false;

                    (FindButton(HyButtonAction.AUTO_POSITION) as HyButton).Enable = false;
                    m_TextMenuContent.FindTextMenuItem(HyTextMenuView.AUTO_POSITION.ToString()).Enabled = false;

                    (FindButton(HyButtonAction.VIEW_TYPE_GROUP) as HyButton).Enable = false;
                    m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_MODELING.ToString()).Enabled = false;
                    m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_EDGE.ToString()).Enabled = false;
                    m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_POINT.ToString()).Enabled = false;
                    m_TextMenuContent.FindTextMenuItem(HyTextMenuView.MODE_SLICE.ToString()).Enabled = false;

                        (FindButton(HyButtonAction.OPEN_MINIFACTORY_VIEW) as HyButton).Enable = false;
                            m_TextMenuContent.FindTextMenuItem(HyTextMenuFile.FILE_RECENT.ToString()).Enabled = false;
                    }break;
            }
        }

        /// <summary>
        /// Positions are recalculated on the calling thread in every case; only the render into the
        /// bitmap is moved to the UI thread.
        /// </summary>
        public void UpdateContent()
        {
            m_ToolBarContent.UpdatePosition();

            if (m_ToolStripPanel.InvokeRequired)
            {
                if (!m_UpdateState)
                {
                    // Only the first cross-thread call queues a render; the pending flag is set
                    // before the render is queued, and _UpdateContent clears it once it has run on
                    // the UI thread. Repeated requests before that run are folded into one render.
                    m_UpdateState = true;
                    m_ToolStripPanel.BeginInvoke(new Action(_UpdateContent), null);
                }
                return;
            }
            // On the UI thread the render runs at once without touching the pending flag.
            _UpdateContent();
        }
        /// <summary>
        /// Copies the last rendered bitmap onto the panels; like UpdateContent, cross-thread
        /// requests are folded into one posted call until that call has run.
        /// </summary>
        public void RefreshContent()
        {
            if (m_ToolStripPanel.InvokeRequired)
            {
                if (!m_RefreshState)
                {
                    m_RefreshState = true;
                    m_ToolStripPanel.BeginInvoke(new Action(_RefreshContent), null);
                }
                return;
            }
            _RefreshContent();
        }
        
        /// <summary>
        /// Renders the nodes into the offscreen bitmap and then clears the pending flag so the next
        /// cross-thread request can post again.
        /// </summary>
        private void _UpdateContent()
        {
            m_ToolBarContent.RenderNode(m_Bitmap);
            m_UpdateState = false;
        }
        /// <summary>
        /// Draws straight onto the window handles of the toolbar panel and the drop-down panel,
        /// then clears the pending flag.
        /// </summary>
        private void _RefreshContent()
        {
            // A disposed panel returns here with the flag still set, so later cross-thread
            // refreshes post nothing.
            if (m_ToolStripPanel.IsDisposed)
            { return; }

            using (Graphics g = Graphics.FromHwnd(m_ToolStripPanel.Handle))
            {
                if (m_Bitmap != null)
                {
                    g.DrawImage(m_Bitmap, 0, 0);
                }
            }

            // The drop-down bitmap is drawn only while drop-down content is set, which
            // SetDrawingPanelVisible arranges.
            using (Graphics g = Graphics.FromHwnd(m_DrawingPanel.Handle))
            {
                if (m_DropDownContent != null)
                {
                    Bitmap oBitmap = m_DropDownContent.GetDropDownBitmap();
                    if (oBitmap != null)
                    {
                        g.DrawImage(oBitmap, 0, 0);
                    }
                }
            }
            m_RefreshState = false;
        }
        
        /// <summary>
        /// The drop-down gets each touch first; when the point lies inside its area its picked node
        /// stands, otherwise the toolbar content handles the touch and its result replaces the
        /// pick. Returns true when some node was picked.
        /// </summary>
        public bool DoTouchEventSync(HyTouchState eState, int nPosX, int nPosY)
        {
            bool bDropDownArea = false;

            if (m_DropDownContent != null)
            {
                m_PickedNode = m_DropDownContent.OnTouchEventSync(eState, nPosX, nPosY);
                bDropDownArea = m_DropDownContent.IsDropDownArea(nPosX, nPosY);
            }

            if (!bDropDownArea)
            {
                // The toolbar result overwrites any node the drop-down picked outside its own
                // area.
                m_PickedNode = m_ToolBarContent.OnTouchEventSync(eState, nPosX, nPosY);
            }

            return !(null == m_PickedNode);
        }
        /// <summary>
        /// Ignored until toolbar content exists and only acted on for dirty changes; a visibility
        /// change of a HyButtonEx inside a node group makes that group recompute its layout before
        /// the redraw.
        /// </summary>
        public void DoPrepertyChanged(object sender, string name, Type oType, object oValue, bool bDirty)
        {
            if (m_ToolBarContent != null)
            {
                if (bDirty)
                {
                    if (name == "Visible" && sender is HyButtonEx)
                    {
                        HyButtonEx oButton = sender as HyButtonEx;
                        if (oButton.Parent != null && oButton.Parent is HyNodeGroup)
                        {
                            HyNodeGroup oNodeGroup = oButton.Parent as HyNodeGroup;
                            oNodeGroup.CalcAutoPosition(oButton);
                        }
                    }

                    // Render comes before refresh so the blit copies the new frame; from another
                    // thread both are posted in this order to the panel's message queue, so the
                    // render runs first there too.
                    UpdateContent();
                    RefreshContent();
                }
            }
        }
    }
    #endregion end ToolBarImplement_2D
}
