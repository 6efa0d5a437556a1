/*
 * Keeps the single application-wide drawing mode of the 3D view and switches it in response to
 * commands. UpdateMode receives each command along with the Hy3DControl that sent it. It first
 * sets model picking from the current mode, then changes DrawMode, toolbar icons, menu checks or
 * editors as the command requires. Every assignment to DrawMode records the prior mode in
 * m_PrevDrawMode, raises OnModeChange, and refreshes the manipulator, picking and toolbar through
 * UpdateToolStripState. That refresh does nothing until SetContext has been given the Hy3DControl,
 * because _UpdateToolStripState returns early without one.
 */
using System;
using Cubicreator.Engine3D;
using Cubicreator.Engine3D.Model3D;
using System.Windows.Forms;

namespace Cubicreator.UICore
{
    /// <summary>
    /// Singleton: the only constructor is private, so all callers share the instance returned by
    /// GetInstance.
    /// </summary>
    public class HyModeManager
    {
        /// <summary>
        /// Compile-time switch read only by IsReadyToPrintBySavedGCode; with false, that property
        /// always reports false.
        /// </summary>
        private const bool USE_DIRECT_PRINT_FROM_SAVED_GCODE = false;

        private static HyModeManager m_Instnace = null;
        private Hy3DDrawMode m_DrawMode;
        /// <summary>
        /// Holds the mode DrawMode had just before its last assignment; CMD_MODEL_SLICE_END
        /// restores it.
        /// </summary>
        private Hy3DDrawMode m_PrevDrawMode;
        /// <summary>
        /// Read both as a Control for thread marshaling and as a Hy3DControl for the toolbar
        /// refresh, so both casts must succeed for a full refresh.
        /// </summary>
        private Object m_Context;

        /// <summary>
        /// Called after each DrawMode assignment with the manager, the previous mode and the new
        /// mode, before the toolbar refresh; null means no listener.
        /// </summary>
        public HyEventModeChange OnModeChange = null;

        /// <summary>
        /// Both modes start as model mode, so a restore before any change lands in model mode.
        /// </summary>
        private HyModeManager()
        {
            m_PrevDrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
            m_DrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same one afterwards.
        /// </summary>
        public static HyModeManager GetInstance()
        {
            if (m_Instnace == null)
                m_Instnace = new HyModeManager();

            return m_Instnace;
        }

        /// <summary>
        /// The value is not checked here; an object of another type only shows up later as a
        /// skipped refresh.
        /// </summary>
        public void SetContext(Object context)
        {
            m_Context = context;
        }

        public Object GetContext()
        {
            return m_Context;
        }

        public bool IsReadyToPrintBySavedGCode
        {
            get
            {
                return USE_DIRECT_PRINT_FROM_SAVED_GCODE;
            }
        }
        public Hy3DDrawMode DrawMode
        {
            get
            {
                return m_DrawMode;
            }
            set
            {
                // The prior mode is recorded even when value equals the current mode, so assigning
                // the same mode makes the previous and current modes equal.
                m_PrevDrawMode = m_DrawMode;
                m_DrawMode = value;

                if (OnModeChange != null)
                {
                    // Listeners already see the new mode stored in DrawMode when they run.
                    OnModeChange(this, m_PrevDrawMode, m_DrawMode);
                }

                // Runs last so the toolbar reflects the new mode; it may be queued to the UI
                // thread instead of running now.
                UpdateToolStripState();
            }
        }
        /// <summary>
        /// Returns true for the five slicing, printing, layer-control and support-edit modes, where
        /// models must not be selectable; every other mode, including orient-on-surface and stage
        /// edit, allows picking here.
        /// </summary>
        public bool IgnorePicking()
        {
            switch (DrawMode)
            {
                case Hy3DDrawMode.DRAW_MODE_SLICE:
                case Hy3DDrawMode.DRAW_MODE_PRINT:
                case Hy3DDrawMode.DRAW_MODE_LAYER_CONTROL:
                case Hy3DDrawMode.DRAW_MODE_SUPPORT_EDIT:
                case Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Support editing, Layer control, slicing 일 땐 피킹 자체를 막음
        /// </summary>
        /// <param name="oCtrl3D"></param>
        private void UpdatePickableState(Hy3DControl oCtrl3D)
        {
            // Uses the mode in force when the command arrives; a mode change later in UpdateMode
            // sets picking again through _UpdateToolStripState.
            if (IgnorePicking())
            {
                oCtrl3D.ModelPickable = false;
                return;
            }

            oCtrl3D.ModelPickable = true;
        }
        public void UpdateMode(Object sender, HyCommandType eCommand, object[] arrArgs)
        {
            // The sender is expected to be the 3D control, since oCtrl3D is dereferenced by
            // UpdatePickableState before any command is examined.
            Hy3DControl oCtrl3D = sender as Hy3DControl;

            UpdatePickableState(oCtrl3D);

            // Commands not listed below only cause the picking update above.
            switch (eCommand)
            {
                // When a manipulation ends in model mode with orient-on-surface still checked, the
                // check is cleared and Print Start is enabled again; CMD_CANCEL performs the same
                // reset.
                case HyCommandType.CMD_MODEL_MANIPULATOR_END:
                    if (DrawMode == Hy3DDrawMode.DRAW_MODE_MODEL)
                    {
                        ToolStripMenuItem orientSurfaceMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_ORIENTONSURFACE.ToString()) as ToolStripMenuItem;
                        HyButton btnPrintStart = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_START) as HyButton;

                        if (orientSurfaceMenu.Checked)
                        {
                            orientSurfaceMenu.Checked = false;
                            btnPrintStart.Enable = true;
                        }
                    }
                    break;
                case HyCommandType.CMD_MODEL_DELETE_COMPLETE:
                    // arrArgs[0] must be the Hy3DView; a Count of zero means no model is left.
                    Hy3DView oParam = (Hy3DView)arrArgs[0];

                    // With no models left, an editing mode is closed by sending its own off
                    // command with false, or CMD_CANCEL for orient-on-surface; other non-model
                    // modes are left as they are.
                    if ((oParam.Count == 0) && (DrawMode != Hy3DDrawMode.DRAW_MODE_MODEL))
                    {
                        switch (DrawMode)
                        {
                            case Hy3DDrawMode.DRAW_MODE_SUPPORT_EDIT:
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE, false); break;
                            case Hy3DDrawMode.DRAW_MODE_STAGE_EDIT:
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_STAGE_EDITOR_UPDATE, false); break;
                            case Hy3DDrawMode.DRAW_MODE_LAYER_CONTROL:
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_VIEW_LAYER_CONTROL, false); break;
                            case Hy3DDrawMode.DRAW_MODE_ORIENT_ON_SURFACE:
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_CANCEL); break;
                            default:
                                break;
                        }
                    }
                    break;
                case HyCommandType.CMD_VIEW_MODELING:
                    DrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;

                    // Returning to modeling also clears SourceIsFile on the slice model.
                    oCtrl3D.Get3DView().GetSliceModel().SourceIsFile = false;

                    // Update mode button
                    HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.MODE_MODELING);

                    HyPrintSettingManager oPrintSetting = HyPrintSettingManager.GetInstance();

                    // A non-empty OriginDeviceName names the device to return to. Its profile is
                    // reloaded from DeviceList and selected again, filament, the settings form and
                    // the bed size are refreshed, and the name is cleared so this runs only once.
                    if (String.IsNullOrEmpty(oPrintSetting.OriginDeviceName) == false)
                    {
                        oPrintSetting.SelectedDevice.LoadDeviceProfile(oPrintSetting.DeviceList[oPrintSetting.OriginDeviceName]);
                        oPrintSetting.CurrentPrintSetting.SelectedDevice = oPrintSetting.OriginDeviceName;
                        oPrintSetting.RefreshFilament();
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_REFRESH_PRINTSETTINGFORM);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_BEDSIZE);

                        oPrintSetting.OriginDeviceName = string.Empty;
                    }
                    break;
                case HyCommandType.CMD_VIEW_SLICING:
                    // The two assignments leave m_PrevDrawMode at DRAW_MODE_SLICE and DrawMode at
                    // DRAW_MODE_SLICE_MODEL_OVERLAY, so a later CMD_MODEL_SLICE_END restores
                    // DRAW_MODE_SLICE; each assignment raises OnModeChange.
                    if (DrawMode != Hy3DDrawMode.DRAW_MODE_SLICE)
                    {
                        DrawMode = Hy3DDrawMode.DRAW_MODE_SLICE;
                        DrawMode = Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY;
                    }

                    // Update mode button
                    HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.MODE_SLICE);
                    break;
                case HyCommandType.CMD_VIEW_SHADED_EDGE:
                    DrawMode = Hy3DDrawMode.DRAW_MODE_SHADED_EDGE;
                    // Update mode button
                    HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.MODE_EDGE);
                    break;
                case HyCommandType.CMD_VIEW_SHADED_POINT:
                    DrawMode = Hy3DDrawMode.DRAW_MODE_SHADED_POINT;
                    // Update mode button
                    HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.MODE_POINT);
                    break;
                case HyCommandType.CMD_MODEL_SLICE_END:

                    // 슬라이스 작업중에 모델 로딩에 의해서 강제로 스탑 시킨경우 그냥 메인으로 돌려보낸다
                    HySliceManager.GCodeParseResult eResult = (HySliceManager.GCodeParseResult)arrArgs[1];

                    string strSliceWorkTarget = (string)arrArgs[2];

                    // Only a successful or already-sliced result restores the prior mode; any
                    // other result sends the view back to modeling.
                    if (eResult == HySliceManager.GCodeParseResult.ALREADY_SLICED || 
                        eResult == HySliceManager.GCodeParseResult.PARSE_SUCCESS)
                    { 
                        // Results for targets other than the preview target leave the mode
                        // unchanged and end UpdateMode here.
                        if(!strSliceWorkTarget.Equals(HySliceManager.SLICE_WORK_TARGET_PREVIEW) &&
                        !strSliceWorkTarget.Equals(HySliceManager.SLICE_WORK_TARGET_PREVIEW))
                        {
                            return;
                        }
                        // Restores the mode saved before slicing. For example, after a preview
                        // CMD_SLICE_GCODE started in model mode, the saved mode is model, so the
                        // view returns to model mode and shows the modeling icon.
                        DrawMode = m_PrevDrawMode;
                        // Only these four modes update the mode button here; any other restored
                        // mode keeps its current icon at this point.
                        switch (DrawMode)
                        {
                            case Hy3DDrawMode.DRAW_MODE_MODEL:
                                // Update mode button
                                HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.MODE_MODELING);
                                break;
                            case Hy3DDrawMode.DRAW_MODE_SHADED_EDGE:
                                // Update mode button
                                HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.MODE_EDGE);
                                break;
                            case Hy3DDrawMode.DRAW_MODE_SHADED_POINT:
                                // Update mode button
                                HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.MODE_POINT);
                                break;
                            case Hy3DDrawMode.DRAW_MODE_SLICE:
                                // Update mode button
                                HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.MODE_SLICE);
                                break;
                        }
                    }
                    else
                    {
                        // Sent with a null sender; the modeling icon is also set directly.
                        HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_VIEW_MODELING);
                        HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.MODE_MODELING);
                    }
                    break;
                case HyCommandType.CMD_VIEW_LAYER_CONTROL:
                    // arrArgs[0] tells whether layer control starts (true) or stops (false).
                    bool bStart = (bool)(arrArgs[0]);

                    // DrawMode changes before the layer controller is started or stopped, so
                    // OnModeChange listeners run first.
                    if (bStart)
                    {
                        DrawMode = Hy3DDrawMode.DRAW_MODE_LAYER_CONTROL;
                        HyLayerControlManager.GetInstance().StartLayerControl(oCtrl3D, false);
                    }
                    else
                    {
                        DrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
                        HyLayerControlManager.GetInstance().StopLayerControl(oCtrl3D);
                    }
                    break;
                case HyCommandType.CMD_CANCEL:
                    {
                        ToolStripMenuItem orientSurfaceMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_ORIENTONSURFACE.ToString()) as ToolStripMenuItem;
                        HyButton btnPrintStart = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_START) as HyButton;

                        if (orientSurfaceMenu.Checked)
                        {
                            orientSurfaceMenu.Checked = false;
                            btnPrintStart.Enable = true;
                        }
                    }
                    break;
                case HyCommandType.CMD_SLICE_GCODE:
                    // arrArgs[0] is the slice work target; only the preview target changes the
                    // mode.
                    string strTarget = (string)(arrArgs[0]);
                    if (strTarget == HySliceManager.SLICE_WORK_TARGET_PREVIEW)
                    {
                        // The first assignment keeps the mode but raises OnModeChange with equal
                        // previous and new modes and refreshes the toolbar. The second stores the
                        // current mode as the previous one, for example DRAW_MODE_SHADED_EDGE,
                        // which CMD_MODEL_SLICE_END later restores.
                        DrawMode = m_DrawMode;
                        DrawMode = Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY;
                    }
                    break;
                case HyCommandType.CMD_SLICING_FOR_PRINT:
                    // Both slicing for print and the printer reporting a start put the view in
                    // print mode, where picking is off.
                    DrawMode = Hy3DDrawMode.DRAW_MODE_PRINT;
                    break;
                case HyCommandType.CMD_COMM_PRINTING_STARTED:
                    DrawMode = Hy3DDrawMode.DRAW_MODE_PRINT;
                    break;
                case HyCommandType.CMD_COMM_PRINTING_COMPLETED:
                    // Completion and stop both return to model mode, not to the mode used before
                    // printing.
                    DrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
                    break;
                case HyCommandType.CMD_COMM_PRINTING_STOPPED:
                    DrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
                    break;
                case HyCommandType.CMD_GL_VIEW_CENTER:
                    // View-direction commands only update the matching toolbar icon here.
                    HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_CENTER);
                    break;
                case HyCommandType.CMD_GL_VIEW_LEFT:
                    HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_LEFT);
                    break;
                case HyCommandType.CMD_GL_VIEW_RIGHT:
                    HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_RIGHT);
                    break;
                case HyCommandType.CMD_GL_VIEW_TOP:
                    HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_TOP);
                    break;
                case HyCommandType.CMD_GL_VIEW_BOTTOM:
                    HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_BOTTOM);
                    break;
                case HyCommandType.CMD_GL_VIEW_FRONT:
                    HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_FRONT);
                    break;
                case HyCommandType.CMD_GL_VIEW_REAR:
                    HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_REAR);
                    break;
                case HyCommandType.CMD_START_MODEL_ORIENTONSURFACE:
                    // Toggles the orient-on-surface menu check, which the manipulator-end and
                    // cancel cases read.
                    HyToolBarManager.GetInstance().UpdateTextMenuCheckStatus(HyTextMenuEdit.EDIT_ORIENTONSURFACE.ToString());
                    break;
                case HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE:
                    // With true, support-edit mode is entered before the manual support editor
                    // starts; with false, model mode is restored before the editor stops.
                    bool bSupportEditMode = (bool)arrArgs[0];
                    if (bSupportEditMode)
                    {
                        DrawMode = Hy3DDrawMode.DRAW_MODE_SUPPORT_EDIT;
                        HySupportManager.GetInstance().StartManualSupportEditor(oCtrl3D);
                    }
                    else
                    {
                        DrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
                        HySupportManager.GetInstance().StopManualSupportEditor(oCtrl3D);
                    }
                    break;
                case HyCommandType.CMD_STAGE_EDITOR_UPDATE:
                    // Stage editing only changes the mode. _UpdateToolStripState has no case for
                    // DRAW_MODE_STAGE_EDIT, so the manipulator and picking keep their earlier
                    // settings.
                    bool bStageEdit = (bool)arrArgs[0];
                    if (bStageEdit)
                    {
                        DrawMode = Hy3DDrawMode.DRAW_MODE_STAGE_EDIT;
                    }
                    else
                    {
                        DrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
                    }
                    break;
                case HyCommandType.CMD_CAMERA_MOVE:
                    // Camera commands toggle the check state of the matching view menu item.
                    HyToolBarManager.GetInstance().UpdateTextMenuCheckStatus(HyTextMenuView.CAMERA_MOVE.ToString());
                    break;
                case HyCommandType.CMD_CAMERA_ROTATE:
                    HyToolBarManager.GetInstance().UpdateTextMenuCheckStatus(HyTextMenuView.CAMERA_ROTATE.ToString());
                    break;
                case HyCommandType.CMD_CAMERA_ZOOM:
                    HyToolBarManager.GetInstance().UpdateTextMenuCheckStatus(HyTextMenuView.CAMERA_ZOOM.ToString());
                    break;
                case HyCommandType.CMD_MANUAL_SUPPORT_STATE_UPDATE:
                    break;
            }
        }

        public void UpdateToolStripState()
        {
            // If the context is a control owned by another thread, the refresh is queued with
            // BeginInvoke and runs later on that control's UI thread. Otherwise, including a null
            // or non-control context, it runs at once on the calling thread.
            Control oControl = m_Context as Control;

            if (oControl != null && oControl.InvokeRequired)
            {
                oControl.BeginInvoke(new Action(_UpdateToolStripState));
            }
            else
            {
                _UpdateToolStripState();
            }
        }

        private void _UpdateToolStripState()
        {
            // Without a Hy3DControl context, nothing is refreshed.
            Hy3DControl oCtrl3D = m_Context as Hy3DControl;

            if (oCtrl3D == null)
                return;

            // Layer control, support edit, orient-on-surface, slice and print modes hide the
            // manipulator and block picking; model, all, edge and point modes show it and allow
            // picking. Modes with no case, such as stage edit, change nothing.
            switch (DrawMode)
            {
                case Hy3DDrawMode.DRAW_MODE_LAYER_CONTROL:
                    HyToolBarManager.GetInstance().UpdateIconByDrawMode(DrawMode);
                    oCtrl3D.Manipulator.ModeVisible = false;
                    oCtrl3D.ModelPickable = false;
                    break;
                case Hy3DDrawMode.DRAW_MODE_SUPPORT_EDIT:
                    HyToolBarManager.GetInstance().UpdateIconByDrawMode(DrawMode);
                    oCtrl3D.Manipulator.ModeVisible = false;
                    oCtrl3D.ModelPickable = false;
                    break;
                case Hy3DDrawMode.DRAW_MODE_ORIENT_ON_SURFACE:
                    HyToolBarManager.GetInstance().UpdateIconByDrawMode(DrawMode);
                    oCtrl3D.Manipulator.ModeVisible = false;
                    oCtrl3D.ModelPickable = false;
                    break;
                case Hy3DDrawMode.DRAW_MODE_MODEL:
                case Hy3DDrawMode.DRAW_MODE_ALL:
                    HyToolBarManager.GetInstance().UpdateIconByDrawMode(DrawMode);
                    oCtrl3D.Manipulator.ModeVisible = true;
                    oCtrl3D.ModelPickable = true;
                    break;
                case Hy3DDrawMode.DRAW_MODE_SHADED_EDGE:
                case Hy3DDrawMode.DRAW_MODE_SHADED_POINT:
                    HyToolBarManager.GetInstance().UpdateIconByDrawMode(DrawMode);
                    oCtrl3D.Manipulator.ModeVisible = true;
                    oCtrl3D.ModelPickable = true;
                    break;
                case Hy3DDrawMode.DRAW_MODE_SLICE:
                case Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY:
                    HyToolBarManager.GetInstance().UpdateIconByDrawMode(DrawMode);
                    oCtrl3D.Manipulator.ModeVisible = false;
                    oCtrl3D.ModelPickable = false;
                    break;
                case Hy3DDrawMode.DRAW_MODE_PRINT:
                    HyToolBarManager.GetInstance().UpdateIconByDrawMode(DrawMode);
                    oCtrl3D.Manipulator.ModeVisible = false;
                    oCtrl3D.ModelPickable = false;
                    break;
            }
        }
    }
}
