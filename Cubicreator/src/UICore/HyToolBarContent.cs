/*
 * Builds and runs the main toolbar: five button groups (file, edit control, view, print, camera)
 * laid out left to right. Every button is registered in a dictionary keyed by its HyButtonAction
 * and wired to a single click handler. The constructor creates the HyToolBarImplement_2D and gives
 * it to the context before the items are built, because building calls UpdateIcon on it for each
 * button. Touches arrive through OnTouchEventSync, which hit-tests with HyPicker, tracks the last
 * node under the pointer and forwards the event. Button clicks come back to OnButtonEventHandled,
 * which turns each action into a command on a singleton manager. Resizing and language changes
 * walk the same groups and dictionary to refresh sizes, icons, positions and labels.
 */
using Cubicreator.Properties;
using Cubicreator.ThirdParty;
using Cubicreator.ThirdParty.Platform;
using Velvovik.WinFormsUI.Profile;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cubicreator.UICore
{
    /// <summary>
    /// This is base of content the toolbar content.
    /// </summary>
    public class HyToolBarContent : HyNode
    {

        /// <summary>
        /// The node that received the previous touch. It is kept so its TouchState can be reset to
        /// NONE once the pointer moves to another node or off every node.
        /// </summary>
        HyNode m_LastPickedNode;

        /// <summary>
        /// Hit-tester that OnTouchEventSync uses to find the node under a point.
        /// </summary>
        HyPicker m_Picker = new HyPicker();

        /// <summary>
        /// Holds one button per action. Add throws on a repeated key, so every button built in
        /// InitializeItems must carry a distinct HyButtonAction. FindButton, GetAllIcons and
        /// UpdateLanguage all read from this dictionary.
        /// </summary>
        Dictionary<HyButtonAction, HyButton> m_DicButtons;
        /// <summary>
        /// Sets button icons and holds the drop-down event state. It is created in the constructor
        /// and shared with the context.
        /// </summary>
        HyToolBarImplement_2D m_TooBarImplement;
        internal HyToolBarContent(HyToolBarManager oContext, int nWidth, int nHeight)
            : base(oContext)
        {
            m_DicButtons = new Dictionary<HyButtonAction, HyButton>();
            this.SetSize(nWidth, nHeight);
            InitializeContent();
            // Must exist before InitializeItems runs, because that method calls UpdateIcon on it
            // for each button; building the items first would throw a NullReferenceException.
            m_TooBarImplement = new HyToolBarImplement_2D();
            oContext.SetToolBarImplement(m_TooBarImplement);
            InitializeItems();
        }

        /// <summary>
        /// Places the toolbar directly below the text menu: x is 0 and y is the menu height. For
        /// example, a menu 24 high puts the toolbar at (0, 24).
        /// </summary>
        void InitializeContent()
        {
            this.Visible = true;
            this.BGColor = HyMiretoConstant.Theme.TOOL_BAR_BACK_COLOR;
            int nTopMost = HyMiretoConstant.Theme.TEXT_MENU_HEIGHT;
            this.Location = new Point(0, nTopMost);
        }

        /// <summary>
        /// True while UpdateIconsForResize has buttons detached from their groups. RenderNode skips
        /// drawing during that window.
        /// </summary>
        private bool IconUpdate { get; set; }
        /// <summary>
        /// Left offset of the first group. Both InitializeItems and UpdatePosition start the row of
        /// groups here.
        /// </summary>
        static int MARGINE_LEFT = 6;
        /// <summary>
        /// Builds the groups in display order. Each group is placed at the previous group's X plus
        /// its width, read after that group's buttons were added, so a group must be filled before
        /// the next one is placed. ButtonAction is assigned before the dictionary Add, because it
        /// is the key.
        /// </summary>
        private void InitializeItems()
        {
            HyNodeGroup oFileGroup = new HyNodeGroup(m_Context);
            oFileGroup.BGColor = (HyMiretoConstant.Theme.TOOL_BAR_GROUP_BACK_COLOR);
            oFileGroup.Name = "File";
            oFileGroup.OutLineMode = HyGroupOutLineMode.OUT_LINE_MODE_SEPERATE;
            oFileGroup.SetPosition(MARGINE_LEFT, 0);
            //File Group

            {
                //Load
                HyButtonEx oLoadBtn = new HyButtonEx(m_Context);
                oLoadBtn.ButtonAction = HyButtonAction.FILE_OPEN;
                m_TooBarImplement.UpdateIcon(oLoadBtn);
                oLoadBtn.ButtonEventHandler += OnButtonEventHandled;
                oFileGroup.AddChild(oLoadBtn);
                m_DicButtons.Add(oLoadBtn.ButtonAction, oLoadBtn);

                //Open Miniaft_toggle
                HyButtonToggle ToggleMiniaft = new HyButtonToggle(m_Context);
                ToggleMiniaft.ButtonAction =HyButtonAction.OPEN_MINIFACTORY_VIEW;
                m_TooBarImplement.UpdateIcon(ToggleMiniaft);
                ToggleMiniaft.Enable = true;
                ToggleMiniaft.Visible = true;
                ToggleMiniaft.Toggle = false;
                ToggleMiniaft.ButtonEventHandler += OnButtonEventHandled; 
                oFileGroup.AddChild(ToggleMiniaft);
                m_DicButtons.Add(ToggleMiniaft.ButtonAction, ToggleMiniaft);

                //Save
                HyButtonEx oSaveBtn = new HyButtonEx(m_Context);
                oSaveBtn.ButtonAction = HyButtonAction.FILE_SAVE_MODEL;
                m_TooBarImplement.UpdateIcon(oSaveBtn);
                oSaveBtn.Enable = false;//Cannot be actived when model is empty
                oSaveBtn.ButtonEventHandler += OnButtonEventHandled;
                oFileGroup.AddChild(oSaveBtn);
                m_DicButtons.Add(oSaveBtn.ButtonAction, oSaveBtn);

                //Open_PrintHistory_toggle
                HyButtonToggle oPrintHistoryBtn = new HyButtonToggle(m_Context);
                oPrintHistoryBtn.ButtonAction = HyButtonAction.VIEW_PRINT_HISTORY;
                m_TooBarImplement.UpdateIcon(oPrintHistoryBtn);
                oPrintHistoryBtn.ButtonEventHandler += OnButtonEventHandled;
                oPrintHistoryBtn.Toggle = false;
                oFileGroup.AddChild(oPrintHistoryBtn);
                m_DicButtons.Add(oPrintHistoryBtn.ButtonAction, oPrintHistoryBtn);
            }

            this.AddChild(oFileGroup);
            //Control Group
            HyNodeGroup oControlGroup = new HyNodeGroup(m_Context);
            oControlGroup.BGColor = (HyMiretoConstant.Theme.TOOL_BAR_GROUP_BACK_COLOR);
            oControlGroup.Name = "Control";
            oControlGroup.OutLineMode = HyGroupOutLineMode.OUT_LINE_MODE_SEPERATE;
            // Starts where the file group ends. For example, a file group at x 6 that is 200 wide
            // puts this group at x 206.
            oControlGroup.SetPosition(oFileGroup.Location.X + oFileGroup.Size.Width, 0);
            {
                //Copy
                HyButtonEx oCopyBtn = new HyButtonEx(m_Context);
                oCopyBtn.ButtonAction = HyButtonAction.EDIT_COPY;
                m_TooBarImplement.UpdateIcon(oCopyBtn);
                oCopyBtn.Enable = false;
                oCopyBtn.ButtonEventHandler += OnButtonEventHandled;
                oControlGroup.AddChild(oCopyBtn);
                m_DicButtons.Add(oCopyBtn.ButtonAction, oCopyBtn);
                //Undo
                HyButtonEx oUndoBtn = new HyButtonEx(m_Context);
                oUndoBtn.ButtonAction = HyButtonAction.EDIT_UNDO;
                m_TooBarImplement.UpdateIcon(oUndoBtn);
                oUndoBtn.Enable = false;
                oUndoBtn.ButtonEventHandler += OnButtonEventHandled;
                oControlGroup.AddChild(oUndoBtn);
                m_DicButtons.Add(oUndoBtn.ButtonAction, oUndoBtn);
                //Redo
                HyButtonEx oRedoBtn = new HyButtonEx(m_Context);
                oRedoBtn.ButtonAction = HyButtonAction.EDIT_REDO;
                m_TooBarImplement.UpdateIcon(oRedoBtn);
                oRedoBtn.Enable = false;
                oRedoBtn.ButtonEventHandler += OnButtonEventHandled;
                oControlGroup.AddChild(oRedoBtn);
                m_DicButtons.Add(oRedoBtn.ButtonAction, oRedoBtn);
                //Delete
                HyButtonEx oDeleteBtn = new HyButtonEx(m_Context);
                oDeleteBtn.ButtonAction = HyButtonAction.EDIT_DELETE;
                m_TooBarImplement.UpdateIcon(oDeleteBtn);
                oDeleteBtn.Enable = false;
                oDeleteBtn.ButtonEventHandler += OnButtonEventHandled;
                oControlGroup.AddChild(oDeleteBtn);
                m_DicButtons.Add(oDeleteBtn.ButtonAction, oDeleteBtn);
                //Manipulator
                HyButtonToggle oManipulatorBtn = new HyButtonToggle(m_Context);
                oManipulatorBtn.ButtonAction = HyButtonAction.EDIT_MANIPULATOR;
                m_TooBarImplement.UpdateIcon(oManipulatorBtn);
                oManipulatorBtn.Enable = false;
                // Restores the toggle state that the EDIT_MANIPULATOR case in OnButtonEventHandled
                // saves to settings, so the choice carries over between runs.
                oManipulatorBtn.Toggle = Settings.Default.ManipulatorToggle;
                oManipulatorBtn.ButtonEventHandler += OnButtonEventHandled;
                oControlGroup.AddChild(oManipulatorBtn);
                m_DicButtons.Add(oManipulatorBtn.ButtonAction, oManipulatorBtn);

                //LayerSlider
                HyButtonToggle oLayerControlBtn = new HyButtonToggle(m_Context);
                oLayerControlBtn.ButtonAction = HyButtonAction.EDIT_LAYERCONTROL;
                m_TooBarImplement.UpdateIcon(oLayerControlBtn);
                oLayerControlBtn.Enable = false ;
                oLayerControlBtn.Toggle = false;
                oLayerControlBtn.ButtonEventHandler += OnButtonEventHandled;
                oControlGroup.AddChild(oLayerControlBtn);
                m_DicButtons.Add(oLayerControlBtn.ButtonAction, oLayerControlBtn);

                //Edit support
                HyButtonToggle oManualSupportBtn= new HyButtonToggle(m_Context);
                oManualSupportBtn.ButtonAction = HyButtonAction.EDIT_MANUALSUPPORT;
                m_TooBarImplement.UpdateIcon(oManualSupportBtn);
                oManualSupportBtn.Enable = false;
                oManualSupportBtn.Toggle = false;
                oManualSupportBtn.ButtonEventHandler += OnButtonEventHandled;
                oControlGroup.AddChild(oManualSupportBtn);
                m_DicButtons.Add(oManualSupportBtn.ButtonAction, oManualSupportBtn);

                //orient on surface
                HyButtonEx oOrientSurface = new HyButtonEx(m_Context);
                oOrientSurface.ButtonAction = HyButtonAction.EDIT_ORIENTONSURFACE;
                m_TooBarImplement.UpdateIcon(oOrientSurface);
                oOrientSurface.Enable = false;
                oOrientSurface.ButtonEventHandler += OnButtonEventHandled;
                oControlGroup.AddChild(oOrientSurface);
                m_DicButtons.Add(oOrientSurface.ButtonAction, oOrientSurface);
            }
            this.AddChild(oControlGroup);

            //View Group
            HyNodeGroup oViewGroup = new HyNodeGroup(m_Context);

            oViewGroup.BGColor = (HyMiretoConstant.Theme.TOOL_BAR_GROUP_BACK_COLOR);
            oViewGroup.Name = "Control";
            oViewGroup.OutLineMode = HyGroupOutLineMode.OUT_LINE_MODE_SEPERATE;
            oViewGroup.SetPosition(oControlGroup.Location.X + oControlGroup.Size.Width, 0);
            {
                //fit
                HyButtonEx oFitBtn = new HyButtonEx(m_Context);
                oFitBtn.ButtonAction = HyButtonAction.VIEW_ACTION_FIT;
                m_TooBarImplement.UpdateIcon(oFitBtn);
                oFitBtn.Enable = false;
                oFitBtn.ButtonEventHandler += OnButtonEventHandled;
                oViewGroup.AddChild(oFitBtn);
                m_DicButtons.Add(oFitBtn.ButtonAction, oFitBtn);

                HyButtonEx oAutoPositionBtn = new HyButtonEx(m_Context);
                oAutoPositionBtn.ButtonAction = HyButtonAction.AUTO_POSITION;
                m_TooBarImplement.UpdateIcon(oAutoPositionBtn);
                oAutoPositionBtn.Enable = false;
                oAutoPositionBtn.ButtonEventHandler += OnButtonEventHandled;
                oViewGroup.AddChild(oAutoPositionBtn);
                m_DicButtons.Add(oAutoPositionBtn.ButtonAction, oAutoPositionBtn);

                //view mode
                HyDropDownButton oMode = new HyDropDownButton(m_Context, HyDropDownContentType.DROP_DOWN_CONTENT_VIEW_MODE);
                oMode.ButtonAction = HyButtonAction.VIEW_MODE_CENTER;
                m_TooBarImplement.UpdateIcon(oMode);
                oMode.ButtonEventHandler += OnButtonEventHandled;
                oViewGroup.AddChild(oMode);
                m_DicButtons.Add(oMode.ButtonAction, oMode);
                //Mode
                HyDropDownButton oSetType = new HyDropDownButton(m_Context, HyDropDownContentType.DROP_DOWN_CONTENT_VIEW_TYPE);
                oSetType.ButtonAction = HyButtonAction.MODE_MODELING;
                oSetType.EnableAlreadyChoosenItem = false;
                m_TooBarImplement.UpdateIcon(oSetType);
                oSetType.ButtonEventHandler += OnButtonEventHandled;
                oViewGroup.AddChild(oSetType);
                m_DicButtons.Add(oSetType.ButtonAction, oSetType);
            }

            this.AddChild(oViewGroup);

            //print Group
            HyNodeGroup oPrintGroup = new HyNodeGroup(m_Context);

            oPrintGroup.BGColor = (HyMiretoConstant.Theme.TOOL_BAR_GROUP_BACK_COLOR);
            oPrintGroup.Name = "Print Group";
            oPrintGroup.OutLineMode = HyGroupOutLineMode.OUT_LINE_MODE_SEPERATE;
            oPrintGroup.SetPosition(oViewGroup.Location.X + oViewGroup.Size.Width, 0);
            {
                //Com connection button
                HyStatusButton oPortPlugInIcon = new HyStatusButton(m_Context);
                oPortPlugInIcon.ButtonAction = HyButtonAction.STATE_COM_CONNECTION;
                m_TooBarImplement.UpdateIcon(oPortPlugInIcon);
                // Enabled unless the USB printer reports NOT_CONNECTED when the toolbar is built.
                // UpdateLanguage later uses this flag to choose between the connected and
                // disconnected labels.
                oPortPlugInIcon.Enable = HyUSBSerialPrint.GetInstance().GetPrinterStatus() == _Printer_Status.NOT_CONNECTED?false : true;
                oPortPlugInIcon.ButtonEventHandler += OnButtonEventHandled;
                oPrintGroup.AddChild(oPortPlugInIcon);
                m_DicButtons.Add(oPortPlugInIcon.ButtonAction, oPortPlugInIcon);
                //Start print
                HyDeviceButton oStartPrintBtn = new HyDeviceButton(m_Context);
                oStartPrintBtn.ButtonAction = HyButtonAction.PRINT_START;
                m_TooBarImplement.UpdateIcon(oStartPrintBtn);
                oStartPrintBtn.Enable = true;
                oStartPrintBtn.ButtonEventHandler += OnButtonEventHandled;
                oPrintGroup.AddChild(oStartPrintBtn);
                m_DicButtons.Add(oStartPrintBtn.ButtonAction, oStartPrintBtn);
                //Pause print
                HyButtonEx oPausePrintBtn = new HyButtonEx(m_Context);
                oPausePrintBtn.ButtonAction = HyButtonAction.PRINT_PAUSE;
                m_TooBarImplement.UpdateIcon(oPausePrintBtn);
                oPausePrintBtn.ButtonEventHandler += OnButtonEventHandled;
                oPausePrintBtn.Enable = false;
                // Pause and stop start out both hidden and disabled.
                oPausePrintBtn.Visible = false;
                oPrintGroup.AddChild(oPausePrintBtn);
                m_DicButtons.Add(oPausePrintBtn.ButtonAction, oPausePrintBtn);
                //Stop print
                HyButtonEx oStopPrintBtn = new HyButtonEx(m_Context);
                oStopPrintBtn.ButtonAction = HyButtonAction.PRINT_STOP;
                m_TooBarImplement.UpdateIcon(oStopPrintBtn);
                oStopPrintBtn.ButtonEventHandler += OnButtonEventHandled;
                oStopPrintBtn.Enable = false;
                oStopPrintBtn.Visible = false;
                oPrintGroup.AddChild(oStopPrintBtn);
                m_DicButtons.Add(oStopPrintBtn.ButtonAction, oStopPrintBtn);
            }
            this.AddChild(oPrintGroup);
            //Camera movement
            HyNodeGroup oCameraControlGroup = new HyNodeGroup(m_Context);

            oCameraControlGroup.BGColor = (HyMiretoConstant.Theme.TOOL_BAR_GROUP_BACK_COLOR);
            oCameraControlGroup.Name = "Camera Control";
            oCameraControlGroup.OutLineMode = HyGroupOutLineMode.OUT_LINE_MODE_SEPERATE;
            oCameraControlGroup.SetPosition(oPrintGroup.Location.X + oPrintGroup.Size.Width, 0);
            {
                //Translate camera
                HyButtonToggle oTransCamera = new HyButtonToggle(m_Context);
                oTransCamera.ButtonAction = HyButtonAction.CAMERA_MOVE;
                m_TooBarImplement.UpdateIcon(oTransCamera);
                oTransCamera.ButtonEventHandler += OnButtonEventHandled;
                oTransCamera.Toggle = false;
                oCameraControlGroup.AddChild(oTransCamera);
                m_DicButtons.Add(oTransCamera.ButtonAction, oTransCamera);
                //Rotate camera
                HyButtonToggle oRotateCamera = new HyButtonToggle(m_Context);
                oRotateCamera.ButtonAction = HyButtonAction.CAMERA_ROTATE;
                m_TooBarImplement.UpdateIcon(oRotateCamera);
                oRotateCamera.ButtonEventHandler += OnButtonEventHandled;
                oRotateCamera.Toggle = false;
                oCameraControlGroup.AddChild(oRotateCamera);
                m_DicButtons.Add(oRotateCamera.ButtonAction, oRotateCamera);
                //Zoom camera
                HyButtonToggle oZoomCamera = new HyButtonToggle(m_Context);
                oZoomCamera.ButtonAction = HyButtonAction.CAMERA_ZOOM;
                m_TooBarImplement.UpdateIcon(oZoomCamera);
                oZoomCamera.ButtonEventHandler += OnButtonEventHandled;
                oZoomCamera.Toggle = false;
                oCameraControlGroup.AddChild(oZoomCamera);
                m_DicButtons.Add(oZoomCamera.ButtonAction, oZoomCamera);

            }
            this.AddChild(oCameraControlGroup);
        }
        /// <summary>
        /// Update posituon of each group.
        /// </summary>
        internal void UpdatePosition()
        {
            HyNode oPreNode = null;
            foreach (HyNode oNode in this.Child)
            {
                if (oPreNode == null)
                {
                    oNode.SetPosition(MARGINE_LEFT, 0);
                }
                else
                {
                    oNode.SetPosition(oPreNode.Location.X + oPreNode.Size.Width, 0);
                }
                oPreNode = oNode;
            }
        }
        /// <summary>
        /// Find button
        /// </summary>
        /// <param name="eAction"></param>
        /// <returns></returns>
        internal HyButton FindButton(HyButtonAction eAction)
        {
            if (m_DicButtons.ContainsKey(eAction))
                return m_DicButtons[eAction];
            else
                return null;
        }
        /// <summary>
        /// Update Each Icons
        /// </summary>
        /// <param name="eSize"></param>
        internal void UpdateIconsForResize(HyToolStripSize eSize)
        {
            // Set first so that a render during the detach and re-add below draws nothing rather
            // than a half-built group.
            IconUpdate = true;
            List<HyNode> childList = new List<HyNode>();
            HyNodeGroup preGroup = null;
            foreach (HyNode node in Child)
            {
                if (node is HyNodeGroup)
                {
                    // One list is reused for every group and cleared here so buttons from the
                    // previous group are not carried over.
                    childList.Clear();
                    (node as HyNodeGroup).UpdateSize(eSize);
                    // The first group keeps its current x; each later group starts at the right
                    // edge of the one before it.
                    if (preGroup != null)
                    {
                        node.SetPosition(preGroup.Location.X + preGroup.Size.Width, 0);
                    }                    
                    // Takes a snapshot of the children first, so the removals below do not change
                    // the collection being enumerated.
                    foreach (HyNode child in node.Child)
                    {
                        childList.Add(child);
                    }
                    foreach (HyNode deleteNode in childList)
                    {
                        node.RemoveChild(deleteNode);
                    }
                    // Children that are HyButtonEx are resized, given a fresh icon and added back
                    // in their old order. Children of any other type are not added back.
                    foreach (HyNode newNode in childList)
                    {
                        if (newNode is HyButtonEx)
                        {
                            (newNode as HyButtonEx).UpdateSize(eSize);
                            m_TooBarImplement.UpdateIcon(newNode as HyButton);
                            node.AddChild(newNode);
                        }
                    }
                    preGroup = node as HyNodeGroup;
                }
            }
            // Cleared once every group is rebuilt, so RenderNode draws again.
            IconUpdate = false;
        }
        /// <summary>
        /// Get all icons for update
        /// </summary>
        /// <returns></returns>
        internal IEnumerable<HyNode> GetAllIcons()
        {
            foreach (HyNode oItem in m_DicButtons.Values)
                yield return oItem;
        }

        internal HyNode OnTouchEventSync(HyTouchState eState, int nPosX, int nPosY)
        {
            var oPickNode = m_Picker.Pick(this, nPosX, nPosY, true);
            if (oPickNode != null)
            {
                // The pointer has left the previous node for a different one, so the previous
                // node's touch state is reset.
                if (m_LastPickedNode != null && !oPickNode.Equals(m_LastPickedNode))
                {
                    m_LastPickedNode.TouchState = HyTouchState.NONE;
                }
                m_LastPickedNode = oPickNode;
                oPickNode.HandleTouchEvent(eState, nPosX, nPosY);
                return oPickNode;
            }
            else
            {
                // The pointer is over no node, so the last node is reset and forgotten. Both paths
                // in this branch return null.
                if (m_LastPickedNode != null)
                {
                    m_LastPickedNode.TouchState = HyTouchState.NONE;
                    m_LastPickedNode = null;
                    return oPickNode;
                }
                return oPickNode;
            }
        }

        public override void RenderNode(Bitmap oBitmap)
        {
            using (Graphics gfx = Graphics.FromImage(oBitmap))
            {
                RenderNode(gfx);
            }
            IsDirty = false;
        }

        public override void RenderNode(Graphics oGraphic)
        {
            if (!this.Visible)
            {
                return;
            }
            if (IconUpdate)
                return;
            // Clear fills the whole target surface with the background colour, not only this
            // node's rectangle. The groups then draw on top of it.
            oGraphic.Clear(BGColor);

            foreach (HyNode oNode in this.Child)
            {
                oNode.RenderNode(oGraphic);
            }
        }

        public override bool HandleTouchEvent(HyTouchState eState, int x, int y)
        {
            return false;
        }

        public override void OnSizeChanged(int width, int height)
        {
            CalcContentSize();
        }

        /// <summary>
        /// Sums the widths of the direct children. For example, groups 100, 200 and 150 wide give
        /// 450.
        /// </summary>
        int CalcContentSize()
        {
            int nTotalWidth = 0;
            foreach (var oNode in this.Child)
            {
                nTotalWidth += oNode.GetWidth();
            }
            return nTotalWidth;
        }

        /// <summary>
        /// Shared click handler for every toolbar button. Drop-down buttons are handled before the
        /// switch, and every other button is dispatched on its ButtonAction. Actions with no case
        /// fall through to default and do nothing.
        /// </summary>
        private void OnButtonEventHandled(HyButton sender, HyTouchState eState, int xPos, int yPos)
        {
            if (sender is HyDropDownButton)
            {
                //update drop down event
                if (m_TooBarImplement.IsDropDownEventProcess())
                    m_TooBarImplement.StopDropDrownEvent();
                else
                    m_TooBarImplement.StartDropDownEvent();
                return;
            }
            switch (sender.ButtonAction)
            {
                case HyButtonAction.FILE_OPEN:
                    HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_MODEL_LOAD);
                    break;
                case HyButtonAction.FILE_SAVE_MODEL:
                    HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_MODEL_SAVE);
                    break;
                case HyButtonAction.EDIT_COPY:
                    HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_MODEL_COPY);
                    break;
                case HyButtonAction.EDIT_UNDO:
                    HyHistoryManager.GetInstance().DoUndo();
                    break;
                case HyButtonAction.EDIT_REDO:
                    HyHistoryManager.GetInstance().DoRedo();
                    break;
                case HyButtonAction.EDIT_DELETE:
                    HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_MODEL_DELETE);
                    break;
                case HyButtonAction.VIEW_ACTION_FIT:
                    HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GL_VIEW_FIT);
                    break;
                case HyButtonAction.AUTO_POSITION:
                    HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_MODEL_AUTOPOSITION_REQ);
                    break;
                case HyButtonAction.EDIT_MANIPULATOR:
                    // The toggle is saved to settings before the notification, and the
                    // notification sends the saved value, so the running state and the stored
                    // state agree.
                    Settings.Default.ManipulatorToggle = ((HyButtonToggle)sender).Toggle;
                    Settings.Default.Save();
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MANIPULATOR_STATE_UPDATE, Settings.Default.ManipulatorToggle);
                    break;
                case HyButtonAction.SET_ENVIRMENT:
                    HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_FORM_SETTING_LOAD,true);
                    break;
                case HyButtonAction.STATE_COM_CONNECTION:
                    // This is the only case that uses the async notify, so the COM plug-in command
                    // does not block this handler.
                    HyCommandManager.GetInstance().NotifyCommandAsync(sender, HyCommandType.CMD_COMM_PORT_PLUG_IN,true);
                    break;
                case HyButtonAction.PRINT_START:
                    {
                        // When saved G-code is ready, USB printing starts directly; otherwise the
                        // print options popup is opened first.
                        if (HyModeManager.GetInstance().IsReadyToPrintBySavedGCode)
                        {
                            HyStatusManager.GetInstance().DoGenerateGCodeForUSBPrinting();
                        }
                        else
                        {
                            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_POPUP_PRINTOPTIONS, true);
                        }
                    }
                    break;
                case HyButtonAction.PRINT_PAUSE:
                    HyUSBSerialPrint.GetInstance().PrintPause();
                    break;
                case HyButtonAction.PRINT_RESUME:
                    HyUSBSerialPrint.GetInstance().PrintResume(false);
                    break;
                case HyButtonAction.PRINT_STOP:
                {
                    // Printers flagged NotSupportDirectStop are stopped without asking. All others
                    // stop only after the user answers Yes in the dialog.
                    if (HyUSBSerialPrint.GetInstance().NotSupportDirectStop)
                        HyUSBSerialPrint.GetInstance().PrintStop(true);
                    else
                        if (WinUtil.ShowMessageBoxParentReturnResult("Stop printing?", "Print Alert", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                            HyUSBSerialPrint.GetInstance().PrintStop(true);
                }
                break;
                case HyButtonAction.CAMERA_MOVE:
                    {
                        // Turns off the other two camera toggles before notifying. The manager's
                        // FindButton must return a HyButtonToggle for each of them; a missing
                        // button or a different type makes oBtn null and the next line throws.
                        HyButtonToggle oBtn = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ROTATE) as HyButtonToggle;
                        oBtn.Toggle = false;
                    }
                    {
                        HyButtonToggle oBtn = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ZOOM) as HyButtonToggle;
                        oBtn.Toggle = false;
                    }
                    // These camera, layer, support, surface, web view and history commands are
                    // sent with a null sender, while the file and edit commands above pass the
                    // button.
                    HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_CAMERA_MOVE, (sender as HyButtonToggle).Toggle);
                    break;
                case HyButtonAction.CAMERA_ROTATE:
                    {
                        HyButtonToggle oBtn = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_MOVE) as HyButtonToggle;
                        oBtn.Toggle = false;
                    }
                    {
                        HyButtonToggle oBtn = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ZOOM) as HyButtonToggle;
                        oBtn.Toggle = false;
                    }
                    HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_CAMERA_ROTATE, (sender as HyButtonToggle).Toggle);
                    break;
                case HyButtonAction.CAMERA_ZOOM:
                    {
                        HyButtonToggle oBtn = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_MOVE) as HyButtonToggle;
                        oBtn.Toggle = false;
                    }
                    {
                        HyButtonToggle oBtn = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ROTATE) as HyButtonToggle;
                        oBtn.Toggle = false;
                    }
                    HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_CAMERA_ZOOM, (sender as HyButtonToggle).Toggle);
                    break;
                case HyButtonAction.EDIT_LAYERCONTROL:
                    HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_VIEW_LAYER_CONTROL, (sender as HyButtonToggle).Toggle);
                    break;

                case HyButtonAction.EDIT_MANUALSUPPORT:
                    HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE, (sender as HyButtonToggle).Toggle);
                    break;
                case HyButtonAction.EDIT_ORIENTONSURFACE:
                    HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_START_MODEL_ORIENTONSURFACE);
                    
                    break;
                case HyButtonAction.OPEN_MINIFACTORY_VIEW:
                    HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_MYMINIFACTORY_WEBVIEW, ((HyButtonToggle)sender).Toggle);
                    break;
                case HyButtonAction.VIEW_PRINT_HISTORY:
                    HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_VIEW_PRINT_HISTORY, (sender as HyButtonToggle).Toggle);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Update language of toolbar
        /// </summary>
        /// <param name="elanguage"></param>
        public void UpdateLanguage(HyLanguageType elanguage)
        {
            foreach (var searchBtn in m_DicButtons.Values)
            {
                // The connection button's label follows its Enable flag: the STATE_CONNECTED key
                // when enabled, the STATE_DISCONNECTED key otherwise.
                if (searchBtn.ButtonAction == HyButtonAction.STATE_COM_CONNECTION)
                {
                    if(searchBtn.Enable)
                        ((HyButtonEx)searchBtn).Text = HyLanguageManager.GetInstance().GetText(HyButtonAction.STATE_CONNECTED.ToString());
                    else
                        ((HyButtonEx)searchBtn).Text = HyLanguageManager.GetInstance().GetText(HyButtonAction.STATE_DISCONNECTED.ToString());
                }
                else
                    ((HyButtonEx)searchBtn).Text = HyLanguageManager.GetInstance().GetText(searchBtn.ButtonAction.ToString());
                // Drop-down buttons also relabel the items in their menu.
                if (searchBtn is HyDropDownButton)
                {
                    var dropdownContent = (searchBtn as HyDropDownButton).GetDropDownContent();
                    // Precondition: every child of the drop-down content must be a HyNodeGroup,
                    // and every child of those groups a HyButton; the explicit foreach casts throw
                    // otherwise.
                    foreach (HyNodeGroup childGroup in dropdownContent.Child)
                    {
                        foreach (HyButton childBtn in childGroup.Child)
                        {
                            ((HyButtonEx)childBtn).Text = HyLanguageManager.GetInstance().GetText(childBtn.ButtonAction.ToString());
                        }
                    }
                }
            }
        }

        internal HyToolBarImplement_2D GetTooBarImplement()
        {
            return m_TooBarImplement;
        }

    }
}
