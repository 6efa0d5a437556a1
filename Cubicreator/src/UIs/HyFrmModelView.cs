/*
 * Hosts the 3D model workspace as a dockable document and acts as the command handler that turns
 * application commands into actions on the 3D control, the G-code editor and the job visual. The
 * 3D objects are built in On_FormLoad, so most command cases expect Load to have run. UpdateStatus
 * moves each command onto the UI thread and then dispatches on its type in _UpdateStatus. Many
 * cases do their work and then send follow-up commands through HyCommandManager, such as
 * CMD_MODEL_PASTE, CMD_MODEL_SELECT, CMD_GCODE_SETDIRTY or CMD_MODEL_TRANSFORM. Files can come in
 * through the open dialogs or by drag and drop, and both paths sort them the same way into G-code,
 * images or model files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;

using WeifenLuo.WinFormsUI.Docking;
using Velvovik.WinFormsUI.Profile;

using Cubicreator.ThirdParty.Util;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.Properties;
using Cubicreator.UICore;
using Cubicreator.Engine3D;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.Engine3D.Model3D.ModelTemplate3D;
namespace Cubicreator.UIs
{
    public partial class HyFrmModelView : DockContent, IHyFormEditor
    {
        /// <summary>
        /// Key under which this form registers itself with HyFormEditorManager; RegisterEditor and
        /// UnRegisterEditor must use the same name.
        /// </summary>
        const string HY_FORM_EDITOR_NAME = "frmModelView";

        /// <summary>
        /// Stays null from construction until On_FormLoad, so a command that reaches _UpdateStatus
        /// earlier would dereference null in most cases; only the layer-control case checks for it.
        /// </summary>
        Hy3DControl m_Ctrl3D = null;
        /// <summary>
        /// Created in On_FormLoad together with the 3D control, and passed to the slicing and
        /// G-code loading calls so they can fill it.
        /// </summary>
        GCodeEditor m_Editor3D = null;
        /// <summary>
        /// Visual for the sliced job, added as a model to the 3D view at load; JobPreview and
        /// UpdateLayerValue change it when the editor raises its events.
        /// </summary>
        GCodeVisual m_JobVisual = null;
        /// <summary>
        /// Holds references to the models that were selected at copy time, not copies;
        /// CMD_SHORT_PASTE copies each entry, so one clipboard can be pasted many times.
        /// </summary>
        List<Hy3DPrintModel> m_Clipboard = new List<Hy3DPrintModel>();
        /// <summary>
        /// Shared between CMD_MODEL_MANIPULATOR_START, which creates it and records each model, and
        /// CMD_MODEL_MANIPULATOR_END, which records the models again, sends it as
        /// CMD_MODEL_TRANSFORM and resets it to null.
        /// </summary>
        HyTransformArgument m_TransformationArgument = null;
        /// <summary>
        /// Registers with the editor manager as soon as the form exists, before Load has created
        /// the 3D control.
        /// </summary>
        public HyFrmModelView()
        {
            InitializeComponent();
            RegisterEditor();
        }

        /// <summary>
        /// Builds the 3D pipeline in order: control, editor, support-manager context, docking,
        /// isometric camera, job visual, event wiring, and adding the visual to the view. It then
        /// sends the saved manipulator, grid-show and grid-unit settings as commands that the
        /// matching cases below apply.
        /// </summary>
        private void On_FormLoad(object sender, EventArgs e)
        {
            m_Ctrl3D = new Hy3DControl();
            m_Editor3D = new GCodeEditor();
            // The support manager receives the same control instance that is docked below, so
            // support edits affect the view this form shows.
            HySupportManager.GetInstance().SetContext(m_Ctrl3D);
            // Layout stays suspended while the control is added and docked, so the form lays out
            // once at ResumeLayout.
            SuspendLayout();
            Controls.Add(m_Ctrl3D);
            m_Ctrl3D.Dock = DockStyle.Fill;
            m_Ctrl3D.ViewIsometric();
            m_JobVisual = new GCodeVisual(m_Ctrl3D, "gcode visual");
            // Layer updates from the visual arrive at OnGCodeLayerUpdated, which reports slicing
            // progress for each layer.
            m_JobVisual.GCodeLayerUpdatedEvent += new OnGCodeLayerUpdated(OnGCodeLayerUpdated);
            // contentChanged only makes the job visual visible; recalcGCode copies the editor's
            // shown layer range into the visual.
            m_Editor3D.contentChangedEvent += new ContentChangedEvent(JobPreview);
            m_Editor3D.recalcGCodeEvent += new ContentChangedEvent(UpdateLayerValue);
            m_Ctrl3D.Get3DView().AddModel(m_JobVisual);
            // notify manipulator toggle state with notifier.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MANIPULATOR_STATE_UPDATE, Settings.Default.ManipulatorToggle);
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FORM_SETTING_GRIDSHOW, HyFrm3DSetting.GetInstnace().GridShow);
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FORM_SETTING_GRIDUNIT, HyFrm3DSetting.GetInstnace().GridUnit);
            ResumeLayout();
        }

        /// <summary>
        /// Runs once for each layer the G-code visual builds, but only acts while the visual has a
        /// background worker. It sets the layer's segment visuals for the current draw mode, then
        /// reports progress unless the rounded percent equals the last one reported.
        /// </summary>
        public void OnGCodeLayerUpdated(object sendr, int nLayerIndex, Hy3DGcodeLayer oLayer)
        {
            GCodeVisual glview = (GCodeVisual)sendr;
            if (glview.BackWorker != null)
            {
                // Percent combines layer position and the slice manager's ratio, e.g. layer 50 of
                // MaxLayer 100 with SliceRatio 0.3 gives (0.5 * 0.7 + 0.3) * 100 = 65.
                int step = (int)(((double)nLayerIndex / (double)m_Editor3D.MaxLayer * 0.7 + HySliceManager.GetInstance().SliceRatio) * 100);                
                oLayer.SetSegementVisual(HyModeManager.GetInstance().DrawMode, false);
                
                // Equal steps return early, so ReportProgress and DoEvents run only when the
                // whole-number step changes, not for every layer.
                if ( glview.CurrentLayerStep == step )
                {
                    return;
                }
                // Pumps the UI message queue before the step is stored and the worker reports.
                System.Windows.Forms.Application.DoEvents();
                glview.CurrentLayerStep = step;
                glview.BackWorker.ReportProgress(step, new object[] { HyStatusManager.HyStatusCommand.STATUS_CMD_MODEL_SLICING_LAYER_UPDATE, m_Ctrl3D, m_Editor3D.MaxLayer, nLayerIndex });
                // The status bar fraction uses a fixed 0.3 base, unlike step, which uses
                // SliceRatio: layer 50 of 100 reports 0.3 + 0.35 = 0.65.
                double dTemp = ((double)nLayerIndex / (double)m_Editor3D.MaxLayer) * 0.7;
                // Only the progress label differs: both slice draw modes show "Drawing path", and
                // any other mode shows "Check path".
                if (HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE || HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY)
                {
                    HyStatusManager.GetInstance().UpdateProgressAsync(glview.BackWorker, 0.3 + dTemp, "Drawing path", "Drawing path", "");
                }
                else
                {
                    HyStatusManager.GetInstance().UpdateProgressAsync(glview.BackWorker, 0.3 + dTemp, "Check path", "Check path", "");
                }                
            }            
        }

        /// <summary>
        /// Pairs with the constructor's RegisterEditor, removing this form's entry by the same name
        /// when the form closes.
        /// </summary>
        private void On_FormClosed(object sender, FormClosedEventArgs e)
        {
            UnRegisterEditor();
        }
        
        /// <summary>
        /// Wired to the editor's contentChangedEvent; it only makes the job visual visible and
        /// changes no layers.
        /// </summary>
        void JobPreview()
        {
            m_JobVisual.Visible = true;
        }

        /// <summary>
        /// Wired to the editor's recalcGCodeEvent; copies the editor's shown layer range into the
        /// job visual and marks its layers dirty so they are rebuilt with the new bounds.
        /// </summary>
        private void UpdateLayerValue()
        {
            m_JobVisual.minLayer = m_Editor3D.ShowMinLayer;
            m_JobVisual.maxLayer = m_Editor3D.ShowMaxLayer;
            m_JobVisual.SetDirtyLayer();
        }

        /// <summary>
        /// Clears selection and support selection on each listed model. It then checks what is
        /// still selected in the view: if anything is, the manipulator is rebuilt and moved to it,
        /// and if nothing is, the manipulator is disabled.
        /// </summary>
        void PerformDeselectModel(Hy3DView oView, List<Hy3DPrintModel> arrModels )
        {
            Hy3DManipulator oManipulator = m_Ctrl3D.Manipulator;
            foreach ( Hy3DPrintModel oPrintModel in arrModels )
            {
                oPrintModel.Selected = false;
                HySupportManager.GetInstance().DeselectSupport(oPrintModel);
            }

            if ( oView.GetSelectedModels().Count > 0 )
            {
                m_Ctrl3D.UpdateManipulator();
                oManipulator.UpdateManipulatorPosition();
            }
            else
            {
                oManipulator.Enable = false;
            }

            // Any support still selected after the per-model pass is cleared as well, before the
            // forced refresh.
            if (HySupportManager.GetInstance().SelectedSupport != null)
            {
                HySupportManager.GetInstance().DeselectSupport(null);
            }
            m_Ctrl3D.SetForceRefresh();
        }

        /// <summary>
        /// Entry point for commands from the command manager. Off the UI thread the call is queued
        /// with BeginInvoke and returns before the command runs; on the UI thread it is handled at
        /// once.
        /// </summary>
        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<object, HyCommandType, object[]>(_UpdateStatus), new object[] { sender, eCommand, arrArgs });
                return;
            }
            _UpdateStatus(sender, eCommand, arrArgs);
        }
        /// <summary>
        /// Central dispatcher. arrArgs is read by position and cast without checks, so each case
        /// assumes the sender built the array with the layout and types shown in that case.
        /// </summary>
        void _UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
            switch (eCommand)
            {
                case HyCommandType.CMD_GL_SETFORCEREFRESH:
                    {
                        m_Ctrl3D.SetForceRefresh();
                        m_Ctrl3D.Invalidate(false);                        
                    }
                    break;
                case HyCommandType.CMD_MODEL_LOAD:
                    {
                        #region CMD_MODEL_LOAD
                        // Multi-select open dialog; the first filter entry lists model, G-code and
                        // image extensions together.
                        OpenFileDialog oOpenFileDlg = new OpenFileDialog();
                        oOpenFileDlg.Filter = "Supported Files|*.stl;*.obj;*.hvs;*.g;*.gcode;*.bmp;*.jpg;*.png|3D files|*.stl;*.obj|STL Files|*.stl|OBJ Files|*.obj|Gcode Files|*.hvs;*.g;*.gcode|Image Files|*.bmp;*.jpg;*.png|All files|*.*";
                        oOpenFileDlg.Multiselect = true;

                        if (oOpenFileDlg.ShowDialog() != DialogResult.OK)
                        {
                            break;
                        }
                        
                        // In slice mode the user must confirm before anything replaces the current
                        // G-code; any answer other than Yes drops the whole load.
                        if (HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE &&
                           WinUtil.ShowMessageBoxParentReturnResult(HyLanguageManager.GetInstance().GetText("MSG_CHK_GCODE"), "GCode load Check", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                        {
                            break;
                        }
                        
                        bool bFindImage = false;
                        string strImagePath = "";
                        // Files are checked in dialog order, and the first G-code or image file
                        // decides what happens to the whole selection.
                        foreach (string strFile in oOpenFileDlg.FileNames)
                        {
                            FileInfo oFileInfo = new FileInfo(strFile);
                            if (WinUtil.DetermineNonAsciiCharacter(oFileInfo.Name) == true)
                            {
                                DialogResult result = WinUtil.ShowMessageBoxParentReturnResult(string.Format(HyLanguageManager.GetInstance().GetText("MSG_FILENAME_WARNING"), oFileInfo.Name)
                                           , "Filename warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (result != System.Windows.Forms.DialogResult.Yes)
                                {
                                    // Declining the filename warning returns from the dispatcher,
                                    // so no file from this selection is loaded.
                                    return;
                                }
                            }
                            // The first G-code file switches to slice mode, marks G-code dirty,
                            // starts its async load and returns; every other selected file is
                            // ignored.
                            if (strFile.ToLower().EndsWith(".hvs") == true || strFile.ToLower().EndsWith(".g") == true || strFile.ToLower().EndsWith(".gcode") == true)
                            {
                                // DrawMode is set to the overlay mode and then to slice mode, so
                                // it ends in slice mode after passing through the overlay mode.
                                HyModeManager.GetInstance().DrawMode = Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY;
                                HyModeManager.GetInstance().DrawMode = Hy3DDrawMode.DRAW_MODE_SLICE;
                                HySliceManager.GetInstance().GCodePath = strFile;
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
                                HyStatusManager.GetInstance().DoLoadGCodeAsync(m_Ctrl3D, m_Editor3D, m_JobVisual, strFile);
                                return;
                            }
                            else
                            {
                                string strExt = Path.GetExtension(strFile).ToLower();
                                // The first image found stops the scan; model files before or
                                // after it are not loaded through this path.
                                if (strExt == ".jpg" || strExt == ".jpeg" || strExt == ".bmp" || strExt == ".png")
                                {
                                    bFindImage = true;
                                    strImagePath = strFile;
                                    break;
                                }
                            }
                        }
                        // An image goes to the shared image-convert form, which is shown first if
                        // hidden; otherwise all selected names, as model files, are sent on as
                        // CMD_GL_FILE_OPEN.
                        if (bFindImage == true)
                        {
                            if (HyFrmImageConvert.GetInstance().Visible == false)
                            {
                                HyFrmImageConvert.GetInstance().Show(this);
                            }
                            HyFrmImageConvert.GetInstance().LoadImage(strImagePath);
                        }
                        else
                        {
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_FILE_OPEN, oOpenFileDlg.FileNames);
                        }
                        #endregion
                    }
                    break;
                case HyCommandType.CMD_GL_FILE_OPEN:
                    // arrArgs is cast as a whole to string[] here, so the sender passes the file
                    // names themselves as the argument array.
                    HyStatusManager.GetInstance().DoLoadModelAsync(m_Ctrl3D, (string[])arrArgs);
                    break;
                case HyCommandType.CMD_IMAGE_LOAD:
                    // Wraps the single path in a one-item array so images share the model loading
                    // call with CMD_GL_FILE_OPEN.
                    string[] arrFile = new string[1];
                    arrFile[0] = arrArgs[0].ToString();
                    HyStatusManager.GetInstance().DoLoadModelAsync(m_Ctrl3D, arrFile);
                    break;
                case HyCommandType.CMD_MODEL_SAVE:
                    {
                        // STL save dialog; AddExtension with DefaultExt "stl" appends the
                        // extension when the user leaves it out, and cancel ends the case without
                        // saving.
                        SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                        saveFileDialog1.AddExtension = true;
                        saveFileDialog1.DefaultExt = "stl";
                        saveFileDialog1.Filter = "STL-Files|*.stl;|All files|*.*";
                        saveFileDialog1.Title = "Save model file";
                        if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                        {
                            break;
                        }                        
                        HyStatusManager.GetInstance().DoSaveModelAsync(m_Ctrl3D, saveFileDialog1.FileName);
                    }
                    break;
                case HyCommandType.CMD_MODEL_COPY:
                    // Only opens the modal copy dialog; the copy itself arrives later as
                    // CMD_MODEL_COPY_REQ with count and axis flags.
                    HyFrmModelCopy oCopyDlg = new HyFrmModelCopy();
                    oCopyDlg.ShowDialog();
                    break;
                case HyCommandType.CMD_MODEL_COPY_REQ:
                    {
                        // Arguments are count text, then X, Y and Z flags. nCount starts at -1,
                        // and any count of zero or less makes the loop below create no copies.
                        int nCount = -1;
                        bool bInsertAxisX = (bool)arrArgs[1];
                        bool bInsertAxisY = (bool)arrArgs[2];
                        bool bInsertAxisZ = (bool)arrArgs[3];
                        HyConvert.TryParse(arrArgs[0].ToString(), out nCount);

                        AXIS eAxix = AXIS.NONE;
                        // The flags are checked in X, Y, Z order, so X wins when several are set;
                        // with none set the axis stays NONE.
                        if (bInsertAxisX == true)
                        {
                            eAxix = AXIS.X;
                        }
                        else if (bInsertAxisY == true)
                        {
                            eAxix = AXIS.Y;
                        }
                        else if (bInsertAxisZ == true)
                        {
                            eAxix = AXIS.Z;
                        }

                        List<Hy3DPrintModel> arrModels = new List<Hy3DPrintModel>();
                        // Each selected model is copied nCount times, e.g. 2 selected models with
                        // count 3 give 6 copies, which go through CMD_MODEL_PASTE.
                        foreach (Hy3DPrintModel oPrintModel in m_Ctrl3D.Get3DView().GetSelectedModels())
                        {
                            for (int i = 0; i < nCount; i++)
                            {
                                Hy3DPrintModel oTmp = oPrintModel.copyPrintModel(eAxix);
                                arrModels.Add(oTmp);
                            }
                        }
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_PASTE, arrModels);
                    }
                    break;
                case HyCommandType.CMD_MODELLIST_LOADED:
                    {
                        // Only the fourth argument, the last model loaded, is used; a null model
                        // leaves the view unchanged.
                        Hy3DPrintModel oLastModel = (Hy3DPrintModel)arrArgs[3];
                        if (oLastModel != null)
                        {
                            // The bounding box is refreshed before the model is added, captured
                            // and centered, since those steps act on its extent.
                            oLastModel.UpdateBoundingBox();
                            Hy3DView oView = m_Ctrl3D.Get3DView();
                            oView.AddModel(oLastModel);
                            m_Ctrl3D.CaptureModel(oLastModel);
                            m_Ctrl3D.MoveModelCenter(oLastModel);
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
                            m_Ctrl3D.UpdateManipulator();
                            m_Ctrl3D.DoModelAddMotion(oLastModel);
                        }
                    }
                    break;
                case HyCommandType.CMD_SLICE_FAIL:
                    // Both slice errors show a box, and a true first argument then sends the
                    // modeling view command; CMD_MODEL_SLICE_END always passes true.
                    WinUtil.ShowMessageBoxParent("Failed slicing model.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if ((bool)arrArgs[0])
                    {
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_VIEW_MODELING);
                    }
                    break;
                case HyCommandType.CMD_SLICE_OUTOFPLATFORM:
                    WinUtil.ShowMessageBoxParent("Tool path is out of platform.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if ((bool)arrArgs[0])
                    {
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_VIEW_MODELING);
                    }
                    break;
                case HyCommandType.CMD_GL_FILE_OEPN_COMPLETED:
                    {
                        // With at least one model in the view, the last model is oriented to and
                        // selected on its own (multi-select false), and G-code is marked dirty.
                        if (m_Ctrl3D.Get3DView().Count > 0)
                        {
                            m_Ctrl3D.GetCamera().OrientIsometric();
                            m_Ctrl3D.CaptureModel(m_Ctrl3D.Get3DView().GetLastPrintModel());
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT,
                                m_Ctrl3D.Get3DView(), m_Ctrl3D.Get3DView().GetSelectedModels(), new List<Hy3DPrintModel>() { m_Ctrl3D.Get3DView().GetLastPrintModel() }, false);
                            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
                        }
                        // Sent whether or not any model loaded, so the view switches back to
                        // modeling after every completed open.
                        HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_VIEW_MODELING);
                    }
                    break;
                case HyCommandType.CMD_MODEL_SELECT:
                    {
                        Hy3DManipulator oManipulator = m_Ctrl3D.Manipulator;
                        // Arguments are the view, the current selection (not read here), the
                        // models to select, and the multi-select flag.
                        Hy3DView oView = (Hy3DView)arrArgs[0];
                        List<Hy3DPrintModel> arrPrintModels = (List<Hy3DPrintModel>)arrArgs[2];
                        bool bMultiSelect = (bool)arrArgs[3];

                        // Without multi-select, every model is deselected first so only the listed
                        // models end up selected.
                        if (bMultiSelect == false)
                        {
                            oView.SetSelectModelAll(false);
                        }
                        HySupportManager.GetInstance().DeselectSupport(null);
                        HyStageManager.GetInstance().DeselectStage(null);
                        // Resends the saved manipulator toggle so the manipulator's enabled state
                        // is set again from the setting on each selection.
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MANIPULATOR_STATE_UPDATE, Settings.Default.ManipulatorToggle);
                        foreach (Hy3DPrintModel oPrintModel in arrPrintModels)
                        {
                            // A pedestal stops the loop, so models listed after it are not
                            // selected.
                            if (oPrintModel is Hy3DPedestal)
                            {
                                break;
                            }

                            // A support is selected through the support manager and also stops the
                            // loop; only supports and plain models reach different code paths.
                            if (oPrintModel is Hy3DSupport)
                            {
                                HySupportManager.GetInstance().SetSupportSelect(oPrintModel as Hy3DSupport);
                                break;
                            }

                            // Multi-select toggles each model in or out of the selection; single
                            // select sets it.
                            if (bMultiSelect == true)
                            {
                                oView.ToggleSelection(oPrintModel);
                            }
                            else
                            {
                                oView.SetSelectModel(oPrintModel);
                            }
                        }
                        m_Ctrl3D.SetForceRefresh();
                        m_Ctrl3D.Invalidate(false);
                    }
                    break;
                case HyCommandType.CMD_MODEL_DESELECT:
                    {
                        PerformDeselectModel((Hy3DView)arrArgs[0], (List<Hy3DPrintModel>)arrArgs[1] );
                    }
                    break;
                case HyCommandType.CMD_GL_VIEW_BOTTOM:
                    m_Ctrl3D.SetCameraOrient(HyButtonAction.VIEW_MODE_BOTTOM);
                    break;
                case HyCommandType.CMD_GL_VIEW_CENTER:
                    m_Ctrl3D.SetCameraOrient(HyButtonAction.VIEW_MODE_CENTER);
                    break;
                case HyCommandType.CMD_GL_VIEW_FRONT:
                    m_Ctrl3D.SetCameraOrient(HyButtonAction.VIEW_MODE_FRONT);
                    break;
                case HyCommandType.CMD_GL_VIEW_LEFT:
                    m_Ctrl3D.SetCameraOrient(HyButtonAction.VIEW_MODE_LEFT);
                    break;
                case HyCommandType.CMD_GL_VIEW_REAR:
                    m_Ctrl3D.SetCameraOrient(HyButtonAction.VIEW_MODE_REAR);
                    break;
                case HyCommandType.CMD_GL_VIEW_RIGHT:
                    m_Ctrl3D.SetCameraOrient(HyButtonAction.VIEW_MODE_RIGHT);
                    break;
                case HyCommandType.CMD_GL_VIEW_TOP:
                    m_Ctrl3D.SetCameraOrient(HyButtonAction.VIEW_MODE_TOP);                    
                    break;
                case HyCommandType.CMD_GL_VIEW_FIT:
                    m_Ctrl3D.FitObjects();
                    break;
                case HyCommandType.CMD_VIEW_SLICING:
                    // Preview slicing starts only when not already in slice mode, so repeating the
                    // command in slice mode does nothing.
                    if (HyModeManager.GetInstance().DrawMode != Hy3DDrawMode.DRAW_MODE_SLICE)
                    {
                        HyStatusManager.GetInstance().DoSlicingAsync(m_Ctrl3D, m_Editor3D, m_JobVisual  
                            , HySliceManager.SLICE_WORK_TARGET_PREVIEW, HyPrintSettingManager.GetInstance().CurrentPrintSetting.SelectedDeviceType );                       
                    }
                    break;
                case HyCommandType.CMD_MODEL_SLICE_END:
                    {
                        // Only NO_GCODE and OUTOFPLATFORM are handled; any other result ends the
                        // case silently.
                        HySliceManager.GCodeParseResult eResult = (HySliceManager.GCodeParseResult)arrArgs[1];
                        if (eResult == HySliceManager.GCodeParseResult.NO_GCODE)
                        {
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SLICE_FAIL, true);
                        }
                        else if( eResult == HySliceManager.GCodeParseResult.OUTOFPLATFORM )
                        {
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SLICE_OUTOFPLATFORM, true);
                        }
                    }
                    break;
                case HyCommandType.CMD_MODEL_SLICE_UPDATE:
                    m_Ctrl3D.Invalidate(false);
                    break;
                case HyCommandType.CMD_SLICE_GCODE:
                    // The first argument, as text, is passed where the preview and print cases
                    // pass a slice target constant.
                    HyStatusManager.GetInstance().DoSlicingAsync(m_Ctrl3D, m_Editor3D, m_JobVisual, arrArgs[0].ToString(), HyPrintSettingManager.GetInstance().CurrentPrintSetting.SelectedDeviceType);
                    break;
                case HyCommandType.CMD_SLICING_FOR_PRINT:
                    HyStatusManager.GetInstance().DoSlicingAsync(m_Ctrl3D, m_Editor3D, m_JobVisual, HySliceManager.SLICE_WORK_TARGET_USB, HyPrintSettingManager.GetInstance().CurrentPrintSetting.SelectedDeviceType);
                    break;
                case HyCommandType.CMD_COMM_MONITORING:
                    _Printer_MonitoringData oMonitoringData = (_Printer_MonitoringData)arrArgs[0];
                    m_Ctrl3D.Get3DView().UpdatePrintingView(oMonitoringData);
                    m_Ctrl3D.Invalidate(false);
                    break;
                case HyCommandType.CMD_COMM_PRINTING_STOPPED:
                    {
                        // Assumes the view has a slice model when printing stops; the visual is
                        // then marked as not sourced from a file.
                        GCodeVisual oVisual = m_Ctrl3D.Get3DView().GetSliceModel();
                        oVisual.SourceIsFile = false;
                    }
                    break;
                case HyCommandType.CMD_LAYER_CONTROL_VLAUE_CHANGED:
                    // Unlike other cases, this one tolerates a command that arrives before
                    // On_FormLoad has created the control.
                    if (m_Ctrl3D == null)
                    {
                        return;
                    }
                    // In slice mode the value becomes the editor's highest shown layer; in
                    // layer-control mode the first argument is a layer index and the second a
                    // layer height.
                    if (m_Editor3D != null && HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE)
                    {
                        m_Editor3D.ShowMaxLayer = (int)arrArgs[0];
                    }
                    else if (HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_LAYER_CONTROL)
                    {
                        int nLayerIndex = (int)arrArgs[0];
                        float fHeight = (float)arrArgs[1];
                        // Clip height is index times height, e.g. layer 40 at 0.2 clips at 8.0;
                        // other draw modes change neither.
                        m_Ctrl3D.Get3DView().UpdatePrintClipPosition(nLayerIndex * fHeight);
                    }
                    // G-code is marked dirty and the view repainted for every draw mode, including
                    // ones that changed nothing above.
                    HySliceManager.GetInstance().SetDirtyGCode(m_Ctrl3D, true);
                    m_Ctrl3D.Invalidate(false);
                    break;
                case HyCommandType.CMD_MODEL_POS_XYZ:
                    {
                        Hy3DManipulator oManipulator = m_Ctrl3D.Manipulator;
                        // Arguments are the model, the previous position and the new position;
                        // only their difference is applied.
                        Hy3DPrintModel oPrintModel = (Hy3DPrintModel)arrArgs[0];
                        RHVector3 pvPosition = (RHVector3)arrArgs[2];
                        RHVector3 pvPrevPosition = (RHVector3)arrArgs[1];

                        HyTransformArgument oTransformationArgument = new HyTransformArgument();
                        // The transform argument records the model with true before the move and
                        // with false after it, and then travels in CMD_MODEL_TRANSFORM, sent here
                        // with apply false.
                        oTransformationArgument.UpdateTransform((Hy3DPrintModel)oPrintModel, true);

                        oManipulator.SetModel(oPrintModel);
                        // Moves by new minus previous, e.g. previous (10,0,0) and new (15,0,0)
                        // move the model by (5,0,0).
                        oManipulator.MovePosition(pvPosition.Sub(pvPrevPosition));

                        oTransformationArgument.UpdateTransform((Hy3DPrintModel)oPrintModel, false);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_TRANSFORM, oTransformationArgument, false);
                    }
                    break;
                case HyCommandType.CMD_MODEL_ROTATE_XYZ:
                    {
                        Hy3DManipulator oManipulator = m_Ctrl3D.Manipulator;
                        Hy3DPrintModel oPrintModel = (Hy3DPrintModel)arrArgs[0];
                        RHVector3 pvRotation = (RHVector3)arrArgs[2];
                        bool bLastRotDir = (bool)arrArgs[3];
                        RHVector3 pvPrevRotate = (RHVector3)arrArgs[1];

                        // Delta per axis, e.g. previous (0,0,0) and new (0,90,0) give (0,90,0).
                        RHVector3 pvDeltaRot = pvRotation.Sub(pvPrevRotate);

                        HyTransformArgument oTransformationArgument = new HyTransformArgument();
                        oTransformationArgument.UpdateTransform((Hy3DPrintModel)oPrintModel, true);

                        oManipulator.SetModel(oPrintModel);
                        // Only non-zero delta components are applied, in X, Y, Z order; the
                        // example adds one Y rotation of 90.
                        if (0.0f != pvDeltaRot.X)
                        {
                            oManipulator.AddRotationToModel(AXIS.X, pvDeltaRot.X);
                        }
                        if (0.0f != pvDeltaRot.Y)
                        {
                            oManipulator.AddRotationToModel(AXIS.Y, pvDeltaRot.Y);
                        }
                        if (0.0f != pvDeltaRot.Z)
                        {
                            oManipulator.AddRotationToModel(AXIS.Z, pvDeltaRot.Z);
                        }

                        oTransformationArgument.UpdateTransform((Hy3DPrintModel)oPrintModel, false);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_TRANSFORM, oTransformationArgument, true);
                    }
                    break;
                case HyCommandType.CMD_MODEL_SCALE_XYZ:
                    {
                        Hy3DManipulator oManipulator = m_Ctrl3D.Manipulator;
                        Hy3DPrintModel oPrintModel = (Hy3DPrintModel)arrArgs[0];
                        RHVector3 pvScale = (RHVector3)arrArgs[2];
                        bool bFixedRatio = (bool)arrArgs[3];
                        if (arrArgs.Length == 5)
                        {
                            bool bApply = (bool)arrArgs[4];
                        }
                        // A zero scale on any axis ends the case before any transform is recorded
                        // or applied.
                        if (pvScale.X == 0 || pvScale.Y == 0 || pvScale.Z == 0)
                        {
                            break;
                        }
                        RHVector3 pvPrevScale = (RHVector3)arrArgs[1];
                        // The delta, not the full scale, goes to the manipulator, e.g. previous
                        // (1,1,1) and new (1.5,1,1) add (0.5,0,0).
                        RHVector3 pvDeltaScale = pvScale.Sub(pvPrevScale);

                        HyTransformArgument oTransformationArgument = new HyTransformArgument();
                        oTransformationArgument.UpdateTransform((Hy3DPrintModel)oPrintModel, true);

                        oManipulator.SetModel(oPrintModel);
                        oManipulator.AddScaleToModel(AXIS.XYZ, pvDeltaScale, false);

                        oTransformationArgument.UpdateTransform((Hy3DPrintModel)oPrintModel, false);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_TRANSFORM, oTransformationArgument, true);
                    }
                    break;
                case HyCommandType.CMD_MODEL_DELETE_ALL:
                    {                        
                        // Marks every print model selected and then sends CMD_MODEL_DELETE; when a
                        // support or the current stage is selected, that case deletes only that
                        // item.
                        foreach (Hy3DModel oModel in m_Ctrl3D.Get3DView().GetPrintModels(false))
                        {
                            oModel.Selected = true;
                        }
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_DELETE);
                    }
                    break;
                case HyCommandType.CMD_MODEL_DELETE:
                    {
                        List<Hy3DPrintModel> arrModels = new List<Hy3DPrintModel>();
                        // Only one kind is deleted per command, in this priority: the selected
                        // support, then the current stage if selected, then the selected print
                        // models.
                        if (HySupportManager.GetInstance().SelectedSupport != null)
                        {
                            arrModels.Add(HySupportManager.GetInstance().SelectedSupport);
                            HySupportManager.GetInstance().DeleteSelectedSupport();
                        }
                        else if (HyStageManager.GetInstance().CurrentStage != null && HyStageManager.GetInstance().CurrentStage.Selected)
                        {
                            arrModels.Add(HyStageManager.GetInstance().CurrentStage);
                            HyStageManager.GetInstance().RemoveStage(HyStageManager.GetInstance().CurrentStage.Parent as Hy3DPrintModel);
                        }
                        else
                        {
                            // Selected models are gathered before any removal, so the view is not
                            // changed while its selection enumerator is being walked.
                            foreach (Hy3DModel oModel in m_Ctrl3D.Get3DView().GetSelectedPrintModelEnumerator())
                            {
                                arrModels.Add(oModel as Hy3DPrintModel);
                            }

                            foreach (Hy3DModel oModel in arrModels)
                            {
                                m_Ctrl3D.Get3DView().RemovePrintModel(oModel);
                            }
                        }
                        m_Ctrl3D.Invalidate(false);
                        // The list of deleted items, whichever kind, is sent with the view in
                        // CMD_MODEL_DELETE_COMPLETE.
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_DELETE_COMPLETE, m_Ctrl3D.Get3DView(), arrModels);
                    }
                    break;
                case HyCommandType.CMD_MODEL_MANIPULATOR:
                    {
                        Hy3DManipulator oManipulator = m_Ctrl3D.Manipulator; 
                        // Arguments are the models, the manipulator mode, the axis and the step; a
                        // fifth argument, the fixed-ratio flag, is read only for SCALE and SIZE.
                        List<Hy3DPrintModel> arrModels = (List<Hy3DPrintModel>)arrArgs[0];
                        MANIPULATOR oType = (MANIPULATOR)arrArgs[1];
                        AXIS eAxis = (AXIS)arrArgs[2];
                        float fValue = (float)arrArgs[3];
                        bool bRatioFixed = false;
                        if (oType == MANIPULATOR.SCALE || oType == MANIPULATOR.SIZE)
                        {
                            bRatioFixed = (bool)arrArgs[4];
                        }
                        // All listed models are given to the manipulator once; the loop then
                        // applies the same step to each.
                        oManipulator.SetModels(arrModels);
                        float fInput = fValue;
                        foreach (Hy3DPrintModel oPrintModel in arrModels)
                        {
                            fValue = fInput;
                            switch (oType)
                            {
                                case MANIPULATOR.POSITION:
                                    {
                                        // Starts from the manipulator's position and replaces only
                                        // the chosen axis with the model's coordinate plus the
                                        // step, so the other two axes take the manipulator's
                                        // values.
                                        RHVector3 pvPos = new RHVector3(oManipulator.Position);
                                        // Position input is halved, rotation below is divided by 3
                                        // and scale or size by 20. fValue is set back to the input
                                        // for each model, so every model gets the same step.
                                        fValue /= 2.0f;
                                        if (eAxis == AXIS.X)
                                        {
                                            pvPos.X = oPrintModel.Position.X + fValue;
                                        }
                                        else if (eAxis == AXIS.Y)
                                        {
                                            pvPos.Y = oPrintModel.Position.Y + fValue;
                                        }
                                        else if (eAxis == AXIS.Z)
                                        {
                                            pvPos.Z = oPrintModel.Position.Z + fValue;
                                        }
                                        oManipulator.SetPositionToModel(pvPos);
                                    }
                                    break;
                                case MANIPULATOR.ROTATION:
                                    {
                                        fValue /= 3.0f;
                                        oManipulator.AddRotationToModel(eAxis, fValue);
                                    }
                                    break;
                                case MANIPULATOR.SCALE:
                                case MANIPULATOR.SIZE:
                                    {
                                        fValue /= 20.0f;
                                        // For a pedestal, the X axis changes its stage size and Z
                                        // its height; a Y step leaves it unchanged.
                                        if (oPrintModel is Hy3DPedestal)
                                        {
                                            Hy3DPedestal oPedestal = (Hy3DPedestal)oPrintModel;
                                            if (eAxis == AXIS.X)
                                            {
                                                oPedestal.StageSize = oPedestal.StageSize + fValue;
                                            }
                                            else if (eAxis == AXIS.Z)
                                            {
                                                oPedestal.Height = oPedestal.Height + fValue;
                                            }
                                        }
                                        else
                                        {
                                            // Scale math uses the first model in the list, not the
                                            // current loop model, so every non-pedestal model gets
                                            // the scale derived from that first model.
                                            Hy3DPrintModel oModel = arrModels[0];
                                            RHVector3 pvCurSize = oModel.GetOrgSize().Mul(oModel.Scale);
                                            RHVector3 pvScale = new RHVector3(1.0f, 1.0f, 1.0f);
                                            if (eAxis == AXIS.X)
                                            {
                                                // The step acts as a factor on the current scale,
                                                // e.g. input 20 gives fValue 1.0, a target X size
                                                // equal to the current size, and then CalcMatchScale
                                                // maps the target size back to a scale.
                                                float fNewScale = oModel.Scale.X * fValue;
                                                RHVector3 pvScaledSize = Hy3DUtil.ScaledFixedRatio(AXIS.X, fNewScale * oModel.GetOrgSize().X, pvCurSize, bRatioFixed);
                                                pvScale = Hy3DUtil.CalcMatchScale(oModel.Scale, pvCurSize, pvScaledSize);
                                            }
                                            else if (eAxis == AXIS.Y)
                                            {
                                                float fNewScale = oModel.Scale.Y * fValue;
                                                RHVector3 pvScaledSize = Hy3DUtil.ScaledFixedRatio(AXIS.Y, fNewScale * oModel.GetOrgSize().Y, pvCurSize, bRatioFixed);
                                                pvScale = Hy3DUtil.CalcMatchScale(oModel.Scale, pvCurSize, pvScaledSize);
                                            }
                                            else if (eAxis == AXIS.Z)
                                            {
                                                float fNewScale = oModel.Scale.Z * fValue;
                                                RHVector3 pvScaledSize = Hy3DUtil.ScaledFixedRatio(AXIS.Z, fNewScale * oModel.GetOrgSize().Z, pvCurSize, bRatioFixed);
                                                pvScale = Hy3DUtil.CalcMatchScale(oModel.Scale, pvCurSize, pvScaledSize);
                                            }
                                            oManipulator.AddScaleToModel(eAxis, pvScale, false);
                                        }
                                    }
                                    break;
                            }
                        }
                        m_Ctrl3D.Invalidate(false);
                    }
                    break;
                case HyCommandType.CMD_MANIPULATOR_STATE_UPDATE:
                    Hy3DManipulator oManipulator2 = m_Ctrl3D.Manipulator;
                    // Sets the manipulator on or off from the first argument; On_FormLoad and
                    // CMD_MODEL_SELECT both send the saved toggle here.
                    bool bEnable = (bool)arrArgs[0];
                    oManipulator2.Enable = bEnable;
                    break;
                case HyCommandType.CMD_MODEL_PASTE:
                    {
                        // Models are added to the view one by one, and a model for which
                        // IsSetState(4) is true is also maximized.
                        List<Hy3DPrintModel> arrModels = (List<Hy3DPrintModel>)arrArgs[0];
                        if (arrModels.Count > 0)
                        {
                            foreach (Hy3DPrintModel oModel in arrModels)
                            {
                                m_Ctrl3D.Get3DView().AddModel(oModel);
                                oModel.SetForceRefresh();
                                if (oModel.IsSetState(4))
                                {
                                    m_Ctrl3D.MaximizeModel(oModel);
                                    m_Ctrl3D.UpdateManipulator();
                                }
                            }
                        }
                        // With more than one model in the view after adding, all models are
                        // auto-positioned so the pasted ones get their own place.
                        if (m_Ctrl3D.Get3DView().Count > 1)
                        {
                            m_Ctrl3D.Autoposition(true);
                        }
                        m_Ctrl3D.SetDirtyBoundaryState();
                        m_Ctrl3D.UpdateManipulator();
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);                        
                        // The pasted models are selected alone, with multi-select false, and the
                        // caller's list is then emptied.
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT,
                                m_Ctrl3D.Get3DView(), m_Ctrl3D.Get3DView().GetSelectedModels(), arrModels, false);
                        arrModels.Clear();
                    }
                    break;
                case HyCommandType.CMD_SHORT_SELECT_ALL:
                        // Passes every print model as the models to select, with multi-select
                        // false.
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT, 
                            m_Ctrl3D.Get3DView(), m_Ctrl3D.Get3DView().GetSelectedModels(), m_Ctrl3D.Get3DView().GetPrintModels(false), false);
                    break;
                case HyCommandType.CMD_SHORT_COPY:
                    {
                        // Replaces the clipboard with the current selection; an empty selection
                        // leaves it empty, and a later paste then does nothing.
                        m_Clipboard.Clear();
                        foreach (Hy3DPrintModel oPrintModel in m_Ctrl3D.Get3DView().GetSelectedModels())
                        {
                            m_Clipboard.Add(oPrintModel);
                        }
                    }
                    break;
                case HyCommandType.CMD_SHORT_PASTE:
                    {
                        if (m_Clipboard.Count > 0)
                        {
                            List<Hy3DPrintModel> arrModels = new List<Hy3DPrintModel>();
                            foreach (Hy3DPrintModel oPrintModel in m_Clipboard)
                            {
                                // Copies with AXIS.NONE, which the copy request also uses when no
                                // axis flag is set.
                                Hy3DPrintModel oTmp = oPrintModel.copyPrintModel(AXIS.NONE);
                                arrModels.Add(oTmp);
                            }
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_PASTE, arrModels);
                        }
                    }
                    break;
                case HyCommandType.CMD_SHORT_CAMERA_LEFT:
                    // Each camera shortcut runs the same sequence: prepare, MotionInit, one rotate
                    // or zoom, then MotionExecute(500).
                    m_Ctrl3D.GetCamera().PreparePanZoomRot();
                    m_Ctrl3D.GetCamera().MotionInit();
                    // Left and right rotate by -0.5 and +0.5 on the first argument; up and down
                    // use the second argument.
                    m_Ctrl3D.GetCamera().Rotate(-0.5, 0);
                    m_Ctrl3D.GetCamera().MotionExecute(500);
                    break;
                case HyCommandType.CMD_SHORT_CAMERA_RIGHT:
                    m_Ctrl3D.GetCamera().PreparePanZoomRot();
                    m_Ctrl3D.GetCamera().MotionInit();
                    m_Ctrl3D.GetCamera().Rotate(0.5, 0);
                    m_Ctrl3D.GetCamera().MotionExecute(500);
                    break;
                case HyCommandType.CMD_SHORT_CAMERA_UP:
                    m_Ctrl3D.GetCamera().PreparePanZoomRot();
                    m_Ctrl3D.GetCamera().MotionInit();
                    m_Ctrl3D.GetCamera().Rotate(0, 0.5);
                    m_Ctrl3D.GetCamera().MotionExecute(500);
                    break;
                case HyCommandType.CMD_SHORT_CAMERA_DOWN:
                    m_Ctrl3D.GetCamera().PreparePanZoomRot();
                    m_Ctrl3D.GetCamera().MotionInit();
                    m_Ctrl3D.GetCamera().Rotate(0, -0.5);
                    m_Ctrl3D.GetCamera().MotionExecute(500);
                    break;
                case HyCommandType.CMD_SHORT_CAMERA_ZOOM_OUT:
                    m_Ctrl3D.GetCamera().PreparePanZoomRot();
                    m_Ctrl3D.GetCamera().MotionInit();
                    // Zoom factor 1.1 for zoom out and 0.9 for zoom in; only the zoom shortcuts
                    // also invalidate the control.
                    m_Ctrl3D.GetCamera().Zoom(1.1);
                    m_Ctrl3D.GetCamera().MotionExecute(500);
                    m_Ctrl3D.Invalidate(false);
                    break;
                case HyCommandType.CMD_SHORT_CAMERA_ZOOM_IN:
                    m_Ctrl3D.GetCamera().PreparePanZoomRot();
                    m_Ctrl3D.GetCamera().MotionInit();
                    m_Ctrl3D.GetCamera().Zoom(0.9);
                    m_Ctrl3D.GetCamera().MotionExecute(500);
                    m_Ctrl3D.Invalidate(false);
                    break;
                case HyCommandType.CMD_GL_VIEW_SHIFT:
                    m_Ctrl3D.ShiftModelViewByKey((bool)arrArgs[0]);
                    break;
                case HyCommandType.CMD_MODEL_RESET_REQ:
                    {
                        Hy3DManipulator oManipulator = m_Ctrl3D.Manipulator;
                        // One transform argument collects every selected model, each recorded with
                        // true before ResetScale and with false after it, and is sent once with
                        // apply true.
                        HyTransformArgument oTransformArgument = new HyTransformArgument();
                        oTransformArgument.Applay = false;
                        foreach (Hy3DPrintModel oModel in m_Ctrl3D.Get3DView().GetSelectedPrintModelEnumerator())
                        {
                            oTransformArgument.UpdateTransform(oModel, true);
                            oManipulator.SetModel(oModel);
                            oManipulator.ResetScale();
                            oTransformArgument.UpdateTransform(oModel, false);
                        }
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_TRANSFORM, oTransformArgument, true );
                    }
                    break;
                case HyCommandType.CMD_MODEL_MAXIMIZE_REQ:
                    {
                        HyTransformArgument oTransformArgument = new HyTransformArgument();
                        oTransformArgument.Applay = false;
                        // Same recording pattern as reset, with MaximizeModel as the change.
                        foreach (Hy3DPrintModel oModel in m_Ctrl3D.Get3DView().GetSelectedPrintModelEnumerator())
                        {
                            oTransformArgument.UpdateTransform(oModel, true);
                            m_Ctrl3D.MaximizeModel(oModel);
                            oTransformArgument.UpdateTransform(oModel, false);
                        }
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_TRANSFORM, oTransformArgument, true);
                    }
                    break;
                case HyCommandType.CMD_MODEL_AUTOPOSITION_REQ:
                    {
                        HyTransformArgument oTransformArgument = new HyTransformArgument();
                        oTransformArgument.Applay = false;
                        // Auto-position moves every model, so all print models are recorded before
                        // it and again after it, not just the selected ones.
                        foreach (Hy3DPrintModel oModel in m_Ctrl3D.Get3DView().GetPrintModelEnumerator())
                        {
                            oTransformArgument.UpdateTransform(oModel, true);
                        }
                        m_Ctrl3D.Autoposition(true);
                        foreach (Hy3DPrintModel oModel in m_Ctrl3D.Get3DView().GetPrintModelEnumerator())
                        {
                            oTransformArgument.UpdateTransform(oModel, false);
                        }

                        foreach (Hy3DPrintModel oModel in m_Ctrl3D.Get3DView().GetSelectedModels())
                        {
                            // Each selected model's position is assigned its own value.
                            oModel.Position = oModel.Position;
                        }
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_TRANSFORM, oTransformArgument, false );
                    }
                    break;
                case HyCommandType.CMD_GCODE_LOAD:
                    {
                        // Confirmation comes before the dialog here, while CMD_MODEL_LOAD asks
                        // after the file is picked.
                        if (HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE &&
                            WinUtil.ShowMessageBoxParentReturnResult(HyLanguageManager.GetInstance().GetText("MSG_CHK_GCODE"), "GCode load Check", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                        {
                            break;
                        }

                        OpenFileDialog dlg = new OpenFileDialog();
                        dlg.DefaultExt = "hvs";
                        dlg.Filter = "GCode-Files|*.hvs;*.HVS;*.Hvs";
                        dlg.Title = "Open gcode file";
                        dlg.Multiselect = false;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            break;
                        }
                        // The dialog filter shows only .hvs, but a typed .g or .gcode name also
                        // passes; any other name ends the case without loading.
                        if (dlg.FileName.ToLower().EndsWith(".hvs") || dlg.FileName.ToLower().EndsWith(".g") || dlg.FileName.ToLower().EndsWith(".gcode"))
                        {
                            HyModeManager.GetInstance().DrawMode = Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY;
                            HyModeManager.GetInstance().DrawMode = Hy3DDrawMode.DRAW_MODE_SLICE;
                            HySliceManager.GetInstance().GCodePath = dlg.FileName;
                            HyStatusManager.GetInstance().DoLoadGCodeAsync(m_Ctrl3D, m_Editor3D, m_JobVisual, dlg.FileName);
                        }
                    }
                    break;
                case HyCommandType.CMD_CAMERA_MOVE:
                    {
                        // True sets the camera to shift mode and false clears it to None; rotate
                        // and zoom follow the same on/off rule.
                        bool bAdd = (bool)arrArgs[0];
                        if (bAdd == true)
                        {
                            m_Ctrl3D.CameraMode.CurrentMode = new CamMode(_CamMode.Shift, true);
                        }
                        else
                        {
                            m_Ctrl3D.CameraMode.CurrentMode = new CamMode(_CamMode.None, true);
                        }
                    }
                    break;
                case HyCommandType.CMD_CAMERA_ROTATE:
                    {
                        bool bAdd = (bool)arrArgs[0];
                        if (bAdd == true)
                        {
                            m_Ctrl3D.CameraMode.CurrentMode = new CamMode(_CamMode.Rotate, true);
                        }
                        else
                        {
                            m_Ctrl3D.CameraMode.CurrentMode = new CamMode(_CamMode.None, true);
                        }
                    }
                    break;
                case HyCommandType.CMD_CAMERA_ZOOM:
                    {
                        bool bAdd = (bool)arrArgs[0];
                        if (bAdd == true)
                        {
                            m_Ctrl3D.CameraMode.CurrentMode = new CamMode(_CamMode.Zoom, true);
                        }
                        else
                        {
                            m_Ctrl3D.CameraMode.CurrentMode = new CamMode(_CamMode.None, true);
                        }
                    }
                    break;
                case HyCommandType.CMD_SUPPORT_RATIO_CHANGED:
                    // Only the second argument, as a float, is used for the selector radius.
                    HySupportManager.GetInstance().SetSelecterRadius((float)arrArgs[1]);
                    break;
                case HyCommandType.CMD_SUPPORT_ADDED:
                    {
                        Hy3DPrintModel oModel = (Hy3DPrintModel)arrArgs[1];
                        Hy3DSupport oSupport = (Hy3DSupport)arrArgs[2];
                        // The support becomes a child of the model before G-code is marked dirty
                        // and the view repainted.
                        oModel.AddChild(oSupport);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
                        m_Ctrl3D.Invalidate(false);
                    }
                    break;
                case HyCommandType.CMD_STAGE_ADD:
                    {
                        // CMD_STAGE_ADDED is sent with the model and the new stage only when
                        // AddStage returns one; a null result ends the case silently.
                        Hy3DPedestal oStage = HyStageManager.GetInstance().AddStage(m_Ctrl3D, (Hy3DPrintModel)arrArgs[0], (HyStageType)arrArgs[1]);
                        if (oStage != null)
                        {
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
                            m_Ctrl3D.Invalidate(false);
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_STAGE_ADDED, arrArgs[0], oStage );
                        }
                    }
                    break;
                case HyCommandType.CMD_STAGE_TYPE_CHANGED:
                    {
                        // Only the third argument is read; the type applies through the stage
                        // manager, not to a stage passed in.
                        HyStageType eType = (HyStageType)arrArgs[2];
                        HyStageManager.GetInstance().UpdateType(eType);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
                        m_Ctrl3D.Invalidate(false);
                    }
                    break;
                case HyCommandType.CMD_STAGE_SIZE_CHANGED:
                    {
                        Hy3DPedestal oPedestal = (Hy3DPedestal)arrArgs[0];
                        RHVector3 pvSize = (RHVector3)arrArgs[2];
                        HyStageManager.GetInstance().UpdateSize(pvSize);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
                        // After resizing, the pedestal's parent is cast to a print model and its
                        // transform finished.
                        Hy3DPrintModel oPrintModel = oPedestal.Parent as Hy3DPrintModel;
                        oPrintModel.FinishTransform();
                        m_Ctrl3D.Invalidate(false);
                    }
                    break;
                case HyCommandType.CMD_STAGE_REMOVE:
                    {
                        HyStageManager oStageManager = HyStageManager.GetInstance();
                        // Removal happens through ExecuteCheckAction(false), and only when a
                        // current stage exists.
                        if (oStageManager != null && oStageManager.CurrentStage != null)
                        {
                            oStageManager.ExecuteCheckAction(false);
                        }
                    }
                    break;
                case HyCommandType.CMD_SUPPORT_POSITION_X_CHANGED:
                case HyCommandType.CMD_SUPPORT_POSITION_Y_CHANGED:
                case HyCommandType.CMD_SUPPORT_GAP_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_TOP_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_BOTTOM_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_MIDDLE_CHANGED:
                    // These edits pass the new value itself, the third argument.
                    HySupportManager.GetInstance().UpdateSupport(m_Ctrl3D, (Hy3DSupport)arrArgs[0], eCommand, (float)arrArgs[2]);
                    break;
                case HyCommandType.CMD_SUPPORT_BOTTOM_X_CHANGED:
                case HyCommandType.CMD_SUPPORT_BOTTOM_Y_CHANGED:
                    // Bottom X and Y edits pass new minus previous, e.g. 12.5 - 10.0 passes 2.5.
                    HySupportManager.GetInstance().UpdateSupport(m_Ctrl3D, (Hy3DSupport)arrArgs[0], eCommand, (float)arrArgs[2] - (float)arrArgs[1]);
                    break;
                case HyCommandType.CMD_GCODE_SETDIRTY:
                    HySliceManager.GetInstance().SetDirtyGCode(m_Ctrl3D, true);
                    // G-code is always marked dirty; outside print mode the slice model's
                    // ClearDirty flag is also set.
                    if ( HyModeManager.GetInstance().DrawMode != Hy3DDrawMode.DRAW_MODE_PRINT )
                        m_Ctrl3D.Get3DView().GetSliceModel().ClearDirty = true;
                    break;
                case HyCommandType.CMD_START_MODEL_ORIENTONSURFACE:
                    m_Ctrl3D.StartOrientingModel(null, null);
                    break;
                case HyCommandType.CMD_CANCEL:
                    m_Ctrl3D.CancelOperation();
                    break;
                case HyCommandType.CMD_MODEL_MANIPULATOR_START:
                    {
                        // Arguments are the models, the screen point, the manipulator mode and the
                        // axis; the point is turned into a 3D coordinate for the control's hit
                        // test.
                        Point oloc = (Point)arrArgs[1];
                        MANIPULATOR oManipulatomMode = (MANIPULATOR)arrArgs[2];
                        AXIS oAxis = (AXIS)arrArgs[3];

                        RHVector3 oCoord = Hy3DUtil.Get3DCoordinate(oloc);                        
                        Hy3DEventArg oEvent = new Hy3DEventArg(Hy3DEvent.NONE, oloc, oCoord, MouseButtons.None);
                        List<Hy3DPrintModel> arrModels = (List<Hy3DPrintModel>)arrArgs[0];
                        m_Ctrl3D.Manipulator.SelectControl(oEvent, oManipulatomMode, oAxis, arrModels );
                        // Each model is recorded with true now; CMD_MODEL_MANIPULATOR_END records
                        // them again and sends the result.
                        m_TransformationArgument = new HyTransformArgument();
                        m_TransformationArgument.Applay = false;
                        foreach (Hy3DPrintModel oPrintModel in arrModels)
                        {
                            m_TransformationArgument.UpdateTransform(oPrintModel, true);
                        }
                    }
                    break;
                case HyCommandType.CMD_MODEL_MANIPULATOR_END:
                    if (m_Ctrl3D.Manipulator != null)
                    {
                        m_Ctrl3D.Manipulator.ReleaseControl();
                        // An END without a matching START, when no argument is held, releases the
                        // control and repaints but sends no transform.
                        if (m_TransformationArgument != null)
                        {

                            List<Hy3DPrintModel> arrModels = (List<Hy3DPrintModel>)arrArgs[0];                            
                            foreach (Hy3DPrintModel oPrintModel in arrModels)
                            {
                                m_TransformationArgument.UpdateTransform(oPrintModel, false);
                            }
                            // Apply flag is the manipulator's RSTransDirty value, and the shared
                            // field is cleared so the next START begins fresh.
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_TRANSFORM, m_TransformationArgument, m_Ctrl3D.Manipulator.RSTransDirty);
                            m_TransformationArgument = null;
                        }
                    }
                    m_Ctrl3D.Invalidate(false);
                    break;
                case HyCommandType.CMD_GL_SET_STATUSTEXT:
                    int nProgress = (int)arrArgs[0];
                    string strDetail = arrArgs[1].ToString();
                    // Below 100 the bed sign post shows text such as "Slicing - 42%"; 100 or more
                    // hides it.
                    if (nProgress < 100)
                    {
                        m_Ctrl3D.BedModel.ShowSignPost(true, 260, 38);
                        m_Ctrl3D.BedModel.SetSignPostText(strDetail + " - " + nProgress.ToString() + "%");
                    }
                    else
                    {
                        m_Ctrl3D.BedModel.ShowSignPost(false, 260, 38);
                    }
                    m_Ctrl3D.Invalidate(false);
                    break;
                case HyCommandType.CMD_MESSAGE_INFORMATION:
                    {
                        // Arguments are the message text, location and display time; ShowMessage
                        // moves the call to the UI thread when needed.
                        HyLanguageManager oManager = HyLanguageManager.GetInstance();
                        string strMsg = (string)arrArgs[0];
                        DisplayLocation eLocation = (DisplayLocation)arrArgs[1];
                        int nDisplayedTime = (int)arrArgs[2];
                        ShowMessage(strMsg, eLocation, nDisplayedTime);
                    }
                    break;
                case HyCommandType.CMD_MODEL_TRANSFORM:
                {
                    HyTransformArgument oTransformArgument = (HyTransformArgument)arrArgs[0];
                    bool bApply = (bool)arrArgs[1];
                    // Receiver of every CMD_MODEL_TRANSFORM sent above; the transform argument
                    // carries the recorded states and the flag says whether to apply.
                    oTransformArgument.PerformTransform(bApply);
                }
                    break;
                case HyCommandType.CMD_FORM_SETTING_GRIDSHOW:
                    {
                        bool bGridShow = (bool)arrArgs[0];
                        m_Ctrl3D.BedModel.VisibleGridText = bGridShow;
                        m_Ctrl3D.Invalidate(false);
                    }
                    break;
                case HyCommandType.CMD_FORM_SETTING_GRIDUNIT:
                    {
                        int nIndex = (int)arrArgs[0];
                        // Index 0 selects centimeters and 1 inches; any other index leaves the
                        // grid unit unchanged but still repaints.
                        switch (nIndex)
                        {
                            case 0:
                                m_Ctrl3D.BedModel.GridUnitType = UNIT_TYPE.CENTIMETER;
                                break;
                            case 1:
                                m_Ctrl3D.BedModel.GridUnitType = UNIT_TYPE.INCH;
                                break;
                        }
                        m_Ctrl3D.Invalidate(false);
                    }
                    break;
                case HyCommandType.CMD_PRINT_SETTING_CHANGED:
                    {
                        PrintSettingType ePrintSettingType = (PrintSettingType)arrArgs[0];
                        bool bCommitted = (bool)arrArgs[4];
                        // Uncommitted setting changes are ignored, and of committed ones only
                        // layer thickness acts here, restarting layer control on this control.
                        if (bCommitted == false)
                        {
                            break;
                        }
                        switch (ePrintSettingType)
                        {                            
                            case PrintSettingType.LAYER_THICKNESS:
                                HyLayerControlManager.GetInstance().StartLayerControl(m_Ctrl3D, true);
                                break;                       
                        }
                    }
                    break;
                case HyCommandType.CMD_LAYER_DATA_ADDED:
                    {
                        HyLayerControlData oData = (HyLayerControlData)arrArgs[0];
                        // Negative layer indexes and the EXTRUDE1 temperature type get no bed
                        // icon.
                        if (oData.LayerIndex < 0 || oData.Type == HyLayerControlType.HY_LAYER_CONTROL_TYPE_EXTRUDE1_TEMP)
                        {
                            break;
                        }
                        string strKey = m_Ctrl3D.BedModel.AddLayerControlIcon(HyPrintSettingManager.GetInstance().LayerThickness, oData.LayerIndex, oData.Type);
                        // The icon key goes back into the data's ID so the removal and
                        // index-change cases can find the same icon later.
                        oData.ID = strKey;
                        m_Ctrl3D.Invalidate(false);
                    }
                    break;
                case HyCommandType.CMD_LAYER_DATA_REMOVED:
                    {
                        HyLayerControlData oData = (HyLayerControlData)arrArgs[0];
                        if (oData != null)
                        {
                            // The same filter as when adding, so only entries that got an icon try
                            // to remove one.
                            if (oData.LayerIndex >= 0 && oData.Type != HyLayerControlType.HY_LAYER_CONTROL_TYPE_EXTRUDE1_TEMP)
                            {
                                m_Ctrl3D.Get3DView().SetLayerVisible(oData.LayerIndex, false);
                                m_Ctrl3D.BedModel.RemoveLayerControlIcon(oData.ID);
                            }
                        }
                        m_Ctrl3D.Invalidate(false);
                    }
                    break;
                case HyCommandType.CMD_LAYER_INDEX_CHANGED:
                    {
                        HyLayerControlData oData = (HyLayerControlData)arrArgs[0];
                        int nOriLayerIndex = (int)arrArgs[1];
                        int nNewLayerIndex = (int)arrArgs[2];
                        // The icon moves to the data's new height and layer visibility passes from
                        // the old index to the new one.
                        m_Ctrl3D.BedModel.UpdateLayerControlIcon(oData.ID, oData.Height);
                        m_Ctrl3D.Get3DView().SetLayerVisible(nOriLayerIndex, nNewLayerIndex);
                        m_Ctrl3D.Invalidate(false);
                    }
                    break;
                case HyCommandType.CMD_POPUP_PRINTOPTIONS_CHANGED:
                    {
                        // In slice mode, a change to the print options switches back to modeling,
                        // updates the toolbar icon and shows the outdated G-code notice for 2000.
                        if (HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE)
                        {
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_VIEW_MODELING);
                            HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.MODE_MODELING);
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MESSAGE_INFORMATION, HyLanguageManager.GetInstance().GetText("MSG_INFO_OUTDATED_GCODE"), DisplayLocation.LEFT_TOP, 2000);
                        }
                    }
                    break;
                case HyCommandType.CMD_UPDATE_ALL_MODEL_BOUNDARY:
                    {
                        m_Ctrl3D.UpdateAllModelBoundary();                        
                    }
                    break;
            }
        }

        /// <summary>
        /// Same thread rule as UpdateStatus: off the UI thread the call is queued and returns at
        /// once.
        /// </summary>
        void ShowMessage(string msg, DisplayLocation loc, int displayedTime)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<string, DisplayLocation, int>(_ShowMessage),
                    new object[] { msg, loc, displayedTime });
                return;
            }
            _ShowMessage(msg, loc, displayedTime);
            return;
        }
        void _ShowMessage(string msg, DisplayLocation loc, int displayedTime)
        {
            // A time of zero or less is replaced by 700, so callers may pass 0 for the default.
            if (displayedTime <= 0)
            {
                displayedTime = 700;
            }
            m_Ctrl3D.MessageBoard.ShowMessage(msg, loc, displayedTime, true, null);
        }
        
        public void UpdateLanguage(HyLanguageType eLanguage)
        {
        }
        public void RefreshStatus()
        {
        }
        /// <summary>
        /// Called from the constructor; the editor manager maps HY_FORM_EDITOR_NAME to this
        /// instance.
        /// </summary>
        public void RegisterEditor()
        {
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);

        }
        public void UnRegisterEditor()
        {
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }

        /// <summary>
        /// Only repaints the 3D control, which assumes Load has run.
        /// </summary>
        public void UpdateTheme(Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType rTheme)
        {
            m_Ctrl3D.Invalidate(false);
        }
        private void On_DragOver(object sender, DragEventArgs e)
        {
            // Accepts every drag with all effects; the drop handler checks what was actually
            // dropped.
            e.Effect = System.Windows.Forms.DragDropEffects.All;
        }

        private void On_DragDrop(object sender, DragEventArgs e)
        {
            // Same slice-mode confirmation as the load commands; a refusal drops the whole drop.
            if (HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE &&
                WinUtil.ShowMessageBoxParentReturnResult(HyLanguageManager.GetInstance().GetText("MSG_CHK_GCODE"), "GCode load Check", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
            {
                 return;
            }

            string[] file = (string[])e.Data.GetData(DataFormats.FileDrop);
            // A drop that carries no file list ends here without action.
            if (file == null)
            {
                return;
            }
            foreach (string sFile in file)
            {
                FileInfo oFileInfo = new FileInfo(sFile);
                if (WinUtil.DetermineNonAsciiCharacter(oFileInfo.Name) == true)
                {
                    DialogResult result = WinUtil.ShowMessageBoxParentReturnResult(string.Format(HyLanguageManager.GetInstance().GetText("MSG_FILENAME_WARNING"), oFileInfo.Name), 
                        "Filename warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != System.Windows.Forms.DialogResult.Yes)
                    {
                        return;
                    }
                }

                // As in CMD_MODEL_LOAD, the first G-code file is loaded and the rest of the drop
                // is ignored.
                if (sFile.ToLower().EndsWith(".hvs") || sFile.ToLower().EndsWith(".g") || sFile.ToLower().EndsWith(".gcode") )
                {
                    HyModeManager.GetInstance().DrawMode = Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY;
                    HyModeManager.GetInstance().DrawMode = Hy3DDrawMode.DRAW_MODE_SLICE;
                    HySliceManager.GetInstance().GCodePath = sFile;
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
                    HyStatusManager.GetInstance().DoLoadGCodeAsync(m_Ctrl3D, m_Editor3D, m_JobVisual, sFile);                    
                    return;
                }
                else
                {
                    string strExt = Path.GetExtension(sFile).ToLower();                    
                    // Unlike the dialog path, the first image is loaded right away and the handler
                    // returns.
                    if (strExt == ".jpg" || strExt == ".jpeg" || strExt == ".bmp" || strExt == ".png")
                    {
                        if (HyFrmImageConvert.GetInstance().Visible == false)
                        {
                            HyFrmImageConvert.GetInstance().Show(this);
                        }
                        HyFrmImageConvert.GetInstance().LoadImage(sFile);
                        return;
                    }
                }
            }
            // Reached only when no G-code or image was found, so the whole drop is opened as model
            // files.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_FILE_OPEN, file);
        }
    }
}
