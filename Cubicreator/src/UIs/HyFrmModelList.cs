/*
 * Shows a dockable tool window with a model list, a preview panel and a content panel that holds
 * the transform and support property panels. Commands reach the form through UpdateStatus, because
 * the constructor registers it with the editor manager under a fixed name. Each command becomes
 * either a display state through SetModelListState, which shows at most one of the transform and
 * support panels, or a data refresh through RefreshModelList, ShowProperties or UpdateStage,
 * driven by update flags. Selecting models subscribes their PropertyChangeEvent to
 * OnPropertyChangedEvent, which feeds later edits back into the same refresh methods, and
 * deselecting unsubscribes them. m_bDataDisplay is true while these methods write model data into
 * the panels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Cubicreator.Engine3D;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.Engine3D.Model3D.ModelTemplate3D;

using Cubicreator.UICore;
using Cubicreator.UIs.UIComponents;

using WeifenLuo.WinFormsUI.Docking;
using Velvovik.WinFormsUI.Profile;

namespace Cubicreator.UIs
{
    /// <summary>
    /// Class for showing the window that shows the property of selected models.
    /// </summary>
    public partial class HyFrmModelList : DockContent, IHyFormEditor
    {
        /// <summary>
        /// Flags of property items to update.
        /// </summary>
        public enum HyModelUpdateFlag
        {
            /// <summary>
            /// Each member is a single bit, so callers combine flags with | and the refresh methods
            /// test them with &amp;.
            /// </summary>
            UPDATE_FLAG_NONE = 0x0,
            UPDATE_FLAG_INFORMATION = 0x1 <<0,
            UPDATE_FLAG_POSITION    = 0x1 << 1,
            UPDATE_FLAG_ROTATION    = 0x1 << 2,
            UPDATE_FLAG_SCALE       = 0x1 << 3,
            UPDATE_FLAG_SIZE        = 0x1 << 4,
            UPDATE_FLAG_PREVIEW     = 0x1 << 5,
            /// <summary>
            /// 0xFF &gt;&gt; 2 is 0x3F, which is 63, the same as 1 + 2 + 4 + 8 + 16 + 32. ALL
            /// therefore sets every bit defined above and no other bit.
            /// </summary>
            UPDATE_FLAG_ALL         = 0xFF >> 2,

        }

        /// <summary>
        /// Enum for Model State.
        /// </summary>
        private enum HyModleState
        {
            /// <summary>
            /// PRINT is the first member, so it is the default value of m_ModleState until a state
            /// is set. _SetModelListState hides both the transform and support panels for STAGE and
            /// for SLICE.
            /// </summary>
            MODEL_STATE_PRINT,
            MODEL_STATE_SUPPORT,
            MODEL_STATE_STAGE,
            MODEL_STATE_SLICE,
        }

        /// <summary>
        /// Unique string for model properties editor.
        /// </summary>
        private const string HY_FORM_EDITOR_NAME = "frmModelList";

        /// <summary>
        /// Set true by RefreshModelList, UpdateStage and ShowProperties while they write model data
        /// into the child panels, and set back to false before those methods return normally.
        /// </summary>
        private bool m_bDataDisplay;
        /// <summary>
        /// If m_bDataDisplay is true, the window updates data. 
        /// </summary>
        public bool IsUpdate
        {
            // Reports whether the form is currently writing model data into its panels.
            get { return m_bDataDisplay; }
        }

        /// <summary>
        /// The last state applied by _SetModelListState. RefreshStatus reapplies it,
        /// OnFormMouseMove uses it to route mouse moves, and the select case reads it to keep the
        /// slice state.
        /// </summary>
        private HyModleState m_ModleState;

        /// <summary>
        /// Change state of model list.
        /// </summary>
        /// <param name="eState"></param>
        private void SetModelListState(HyModleState eState)
        {
            // Callers may be on another thread. BeginInvoke queues the change on the UI thread and
            // returns without waiting, so m_ModleState keeps its old value until the queued call
            // runs.
            if (m_Content.InvokeRequired)
            {
                m_Content.BeginInvoke(new Action<HyModleState>(_SetModelListState), new object[] { eState });
            }
            else
            {
                _SetModelListState(eState);
            }
        }

        /// <summary>
        /// Applies a state on the UI thread. It records the state first, then shows or hides the
        /// two panels inside m_Content.
        /// </summary>
        private void _SetModelListState(HyModleState eState)
        {
            m_ModleState = eState;
            // Suspending layout lets both visibility changes be laid out in one pass when
            // ResumeLayout is called.
            m_Content.SuspendLayout();
            switch (eState)
            {
                // PRINT shows the transform panel only, and SUPPORT shows the support panel only.
                case HyModleState.MODEL_STATE_PRINT:
                    m_TransformProperty.SetPropertyVisible(m_Content, true);
                    m_SupportProperty.SetPropertyVisible(m_Content, false);
                    break;
                case HyModleState.MODEL_STATE_SUPPORT:
                    m_SupportProperty.SetPropertyVisible(m_Content, true);
                    m_TransformProperty.SetPropertyVisible(m_Content, false);
                    break;
                // STAGE and SLICE hide both panels, which leaves only the list and the preview
                // visible.
                case HyModleState.MODEL_STATE_STAGE:
                    m_SupportProperty.SetPropertyVisible(m_Content, false);
                    m_TransformProperty.SetPropertyVisible(m_Content, false);
                    break;
                case HyModleState.MODEL_STATE_SLICE:
                    m_SupportProperty.SetPropertyVisible(m_Content, false);
                    m_TransformProperty.SetPropertyVisible(m_Content, false);
                    break;
            }
            m_Content.ResumeLayout();
        }

        /// <summary>
        /// Register the <see cref="HyFrmModelList"/> onto <see cref="HyFormEditorManager"/>.
        /// </summary>
        public void RegisterEditor()
        {
            // The constructor calls this method, and OnFormClosed removes the same key again.
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);
        }

        /// <summary>
        /// Unregister the <see cref="HyFrmModelList"/> from <see cref="HyFormEditorManager"/>.
        /// </summary>
        public void UnRegisterEditor()
        {
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }

        /// <summary>
        /// Handles a selection change in the list panel by refreshing every property group for the
        /// chosen model.
        /// </summary>
        private void EventListIndexChanged(Hy3DPrintModel oPrintModel)
        {
            ShowProperties(oPrintModel, HyModelUpdateFlag.UPDATE_FLAG_ALL);
        }

        /// <summary>
        ///  Refresh Models List with <see cref="Hy3DView"/>.
        /// </summary>
        /// <param name="o3DView"><see cref="Hy3DView"/></param>
        private void RefreshModelList(Hy3DView o3DView, Hy3DPrintModel oSelectedModel)
        {
            // Chooses which model to show. The fallback is the last Selected model in the view,
            // and a passed model is preferred when it is still selected. For example, with A and B
            // selected and C passed in while selected, C is shown. With null passed in, B is
            // shown. With nothing selected, null is shown and the panels are reset.
            Hy3DPrintModel modelToBeSelected = null;
            m_bDataDisplay = true;
            // The list is rebuilt while m_bDataDisplay is true.
            m_ListProperty.RefreshList(o3DView);
            foreach (Hy3DModel oModel in o3DView.GetPrintModelEnumerator())
            {
                // The loop does not stop at the first match, so each later selected model replaces
                // the earlier one.
                if (oModel.Selected)
                    modelToBeSelected = (Hy3DPrintModel)oModel;
            }
            m_bDataDisplay = false;

            // A passed model that has already been deselected is ignored in favour of the
            // fallback.
            if (oSelectedModel != null && oSelectedModel.Selected)
            {
                modelToBeSelected = oSelectedModel;
            }
            if (modelToBeSelected != null)
            {
                if (!modelToBeSelected.Selected)
                    modelToBeSelected = null;
            }
            // A full refresh, which sets every bit including PREVIEW.
            ShowProperties(modelToBeSelected, HyModelUpdateFlag.UPDATE_FLAG_ALL);
        }

        /// <summary>
        /// Update the stage properties.
        /// </summary>
        /// <param name="oPrintModel">The <see cref="Hy3DPrintModel"/> object to be shown properties.</param>
        /// <param name="eUpdateFlag"><<see cref="HyModelUpdateFlag"/> object.>/param>
        private void UpdateStage(Hy3DPrintModel oPrintModel, HyModelUpdateFlag eUpdateFlag)
        {
            // Only the POSITION and SCALE bits are acted on, and any other bits are ignored.
            m_bDataDisplay = true;

            if ((eUpdateFlag & HyModelUpdateFlag.UPDATE_FLAG_POSITION) != 0)
            {
                // This branch casts to Hy3DPedestal, so it needs a pedestal. The scale-only path
                // accepts any print model.
                m_PreviewProperty.UpdatePedestalPosition((Hy3DPedestal)oPrintModel);
            }
            if ((eUpdateFlag & HyModelUpdateFlag.UPDATE_FLAG_SCALE) != 0)
            {
                m_PreviewProperty.UpdateSize(oPrintModel);
            }

            m_bDataDisplay = false;
        }

        /// <summary>
        /// Add property items to each groups 
        /// </summary>
        /// <param name="oPrintModel">The <see cref="Hy3DPrintModel"/> object to be shown properties.</param>
        /// <param name="eUpdateFlag"><<see cref="HyModelUpdateFlag"/> object.>/param>
        private void ShowProperties(Hy3DPrintModel oPrintModel, HyModelUpdateFlag eUpdateFlag)
        {
            // Pedestals go through UpdateStage and supports go through the support panel, so
            // neither is shown here. Null is neither type, so it continues to the reset branch.
            if (oPrintModel is Hy3DPedestal || oPrintModel is Hy3DSupport)
                return;

            m_bDataDisplay = true;
            // With no model, the transform and preview panels are reset, the null model is still
            // passed to RefreshProperty, and the flag is cleared before the early return.
            if (oPrintModel == null)
            {
                m_TransformProperty.ResetProperty();
                m_PreviewProperty.ResetProperty();
                m_PreviewProperty.RefreshProperty(oPrintModel);
                m_bDataDisplay = false;
                return;
            }
            m_PreviewProperty.RefreshProperty(oPrintModel);

            // The transform fields are written only while the transform panel reports
            // ControlState. The flags then choose the groups. For example, SIZE | SCALE (16 + 8 =
            // 24) runs only UpdateSize and UpdateScale.
            if (m_TransformProperty.ControlState)
            {
                if ((eUpdateFlag & HyModelUpdateFlag.UPDATE_FLAG_SIZE) != 0)
                {
                    m_TransformProperty.UpdateSize(oPrintModel);
                }
                if ((eUpdateFlag & HyModelUpdateFlag.UPDATE_FLAG_POSITION) != 0)
                {
                    m_TransformProperty.UpdatePosition(oPrintModel);
                }
                if ((eUpdateFlag & HyModelUpdateFlag.UPDATE_FLAG_ROTATION) != 0)
                {
                    m_TransformProperty.UpdateRotation(oPrintModel);
                }
                if ((eUpdateFlag & HyModelUpdateFlag.UPDATE_FLAG_SCALE) != 0)
                {
                    m_TransformProperty.UpdateScale(oPrintModel);
                }
            }

            // The flag is cleared before the preview image step, so that step is not covered by
            // m_bDataDisplay.
            m_bDataDisplay = false;

            // In this file only UPDATE_FLAG_ALL carries the PREVIEW bit, so only full refreshes
            // redraw the image. They also need a bitStream to be present.
            if (m_PreviewProperty.ControlState && (eUpdateFlag & HyModelUpdateFlag.UPDATE_FLAG_PREVIEW) != 0)
            {
                if (oPrintModel.bitStream != null)
                    m_PreviewProperty.UpdatePreview(oPrintModel);
            }

            // Repaints the form after the panels change.
            Invalidate();
        }

        /// <summary>
        /// Returns whatever the list panel reports as selected.
        /// </summary>
        public List<Hy3DPrintModel> GetSelectedModels()
        {
            return m_ListProperty.GetSelectedModels();
        }

        /// <summary>
        /// This function handles what command update model list.
        /// </summary>
        public void UpdateStatus(Object sender, HyCommandType eCommand, Object[] arrArgs)
        {
            // Each command packs its own layout into arrArgs. Each case below casts positions for
            // that layout, so a mismatched layout throws an invalid cast exception or an index
            // exception.
            switch (eCommand)
            {
                // For a selection, arrArgs holds the view at [0], the list of selected models at
                // [2] and a bool at [3]. Position [1] is not read.
                case HyCommandType.CMD_MODEL_SELECT:
                    if (arrArgs.Length > 1)
                    {
                        Hy3DView o3DView = (Hy3DView)(arrArgs[0]);
                        List<Hy3DPrintModel> oPrintModels = (List<Hy3DPrintModel>)arrArgs[2];
                        bool bWithManipulator = (bool)arrArgs[3];

                        // The preview state and the current support are cleared before the loop,
                        // so a selection without a support leaves no support current.
                        m_PreviewProperty.UpdateState(null);
                        m_SupportProperty.SetCurrentModel(null);

                        foreach (Hy3DPrintModel oPrintModel in oPrintModels)
                        {
                            // Each selected model reports later property edits to
                            // OnPropertyChangedEvent until the deselect case removes the handler.
                            oPrintModel.PropertyChangeEvent += new OnPropertyChangedEvent(OnPropertyChangedEvent);

                            // The branches are tested in order: a pedestal shows the stage state,
                            // a support shows the support state, stage edit mode shows the stage
                            // state, and any other model shows the print state.
                            if (oPrintModel is Hy3DPedestal)
                            {
                                SetModelListState(HyModleState.MODEL_STATE_STAGE);
                                // Makes the pedestal the current stage and previews its parent
                                // model, then notifies that the stage state is on.
                                HyStageManager.GetInstance().CurrentStage = oPrintModel as Hy3DPedestal;
                                m_PreviewProperty.UpdatePreview(oPrintModel.Parent as Hy3DPrintModel);
                                HyCommandManager.GetInstance().NotifyCommand(null,
                                                                             HyCommandType.CMD_STAGE_STATE_UPDATE,
                                                                             true);
                            }
                            else if (oPrintModel is Hy3DSupport)
                            {
                                // The support becomes the current item of the support panel, and
                                // the preview shows the model that owns the support.
                                m_SupportProperty.SetCurrentModel(oPrintModel as Hy3DSupport);
                                SetModelListState(HyModleState.MODEL_STATE_SUPPORT);
                                m_PreviewProperty.UpdatePreview(oPrintModel.Parent as Hy3DPrintModel);
                                HyCommandManager.GetInstance().NotifyCommand(null,
                                                                             HyCommandType.CMD_MANUAL_SUPPORT_STATE_UPDATE,
                                                                             true);
                            }

                            else if (HyStageManager.GetInstance().IsEditMode)
                            {
                                m_PreviewProperty.UpdateState(oPrintModel);
                                SetModelListState(HyModleState.MODEL_STATE_STAGE);
                                HyCommandManager.GetInstance().NotifyCommand(null,
                                                                             HyCommandType.CMD_STAGE_STATE_UPDATE,
                                                                             true);
                            }
                            else
                            {
                                // An active slice state is kept, and any other state switches to
                                // print.
                                if (m_ModleState != HyModleState.MODEL_STATE_SLICE)
                                    SetModelListState(HyModleState.MODEL_STATE_PRINT);
                                else
                                    SetModelListState(HyModleState.MODEL_STATE_SLICE);

                                m_PreviewProperty.UpdateState(oPrintModel);

                            }
                            // Runs once for each model with that model as the preferred choice, so
                            // the last still-selected model in the list is the one left on screen.
                            RefreshModelList(o3DView, oPrintModel);
                        }

                        // The two flags mean a single selection and a multiple selection. A count
                        // of 1 gives (true, false), a count of 3 gives (false, true) and a count
                        // of 0 gives (false, false).
                        m_TransformProperty.UpdateState((o3DView.SelectedPrintModelCount == 1), (o3DView.SelectedPrintModelCount > 1));

                        // Pedestal settings stay enabled only while at least one printable model
                        // is selected.
                        if (o3DView.SelectedPrintableModelCount > 0)
                            m_PreviewProperty.SetPedistalSettingEnable(true);
                        else
                            m_PreviewProperty.SetPedistalSettingEnable(false);
                    }

                    break;

                case HyCommandType.CMD_MODEL_DESELECT:
                    if (arrArgs.Length > 0)
                    {
                        // For a deselection, arrArgs holds the view at [0] and the deselected
                        // models at [1], which may be null.
                        Hy3DView o3DView = (Hy3DView)(arrArgs[0]);
                        List<Hy3DPrintModel> oPrintModels = (List<Hy3DPrintModel>)arrArgs[1];

                        if (oPrintModels != null)
                        {
                            foreach (Hy3DPrintModel oPrintModel in oPrintModels)
                            {
                                // A new delegate for the same method and target compares equal to
                                // the one added on select, so the earlier subscription is removed.
                                oPrintModel.PropertyChangeEvent -= new OnPropertyChangedEvent(OnPropertyChangedEvent);
                            }
                        }

                        if (m_PreviewProperty.ControlState)
                        { 
                            m_PreviewProperty.UpdateState(null);
                        }

                        m_TransformProperty.UpdateState((o3DView.SelectedPrintModelCount == 1), (o3DView.SelectedPrintModelCount > 1));
                        m_PreviewProperty.UpdateState(null);
                        // Passing null makes RefreshModelList fall back to the last model in the
                        // view that is still selected.
                        RefreshModelList(o3DView, null);
                    }
                    break;

                case HyCommandType.CMD_MODEL_DELETE_COMPLETE:
                    {
                        // The cast with as yields null when [0] is not a view. The deleted list at
                        // [1] is read but not used afterwards.
                        Hy3DView o3DView = arrArgs[0] as Hy3DView;
                        List<Hy3DPrintModel> oDelModels = (List<Hy3DPrintModel>)arrArgs[1];
                        RefreshModelList(o3DView, null);

                        m_PreviewProperty.SetPedistalSettingEnable(o3DView.SelectedPrintableModelCount > 0);
                        // The support panel is hidden after a deletion, whatever the current
                        // state.
                        m_SupportProperty.SetPropertyVisible(m_Content, false);
                    }
                    break;

                case HyCommandType.CMD_MODEL_MANIPULATOR_END:
                    {
                        // For the end of a manipulation, arrArgs holds the affected models at [0]
                        // and the axis that was used at [1].
                        List<Hy3DPrintModel> oPrintModels = (List<Hy3DPrintModel>)arrArgs[0];
                        AXIS eSelectedManiAxis = (AXIS)arrArgs[1];

                        foreach (Hy3DPrintModel oPrintModel in oPrintModels)
                        {
                            // A pedestal refreshes its stage scale. Other models are refreshed
                            // only when the sender is itself a print model.
                            if (oPrintModel is Hy3DPedestal)
                            {
                                UpdateStage(oPrintModel, HyModelUpdateFlag.UPDATE_FLAG_SCALE);
                            }
                            else if (sender is Hy3DPrintModel)
                            {
                                ShowProperties(oPrintModel, HyModelUpdateFlag.UPDATE_FLAG_SIZE | HyModelUpdateFlag.UPDATE_FLAG_SCALE);
                            }
                            // The controls are re-enabled unless the 3D control sent the command.
                            if(!(sender is Hy3DControl))
                            {
                                m_PreviewProperty.SetPedistalSettingEnable(true);
                                m_TransformProperty.SetPropertyEnabled(true);
                            }
                        }

                        // An empty list with no axis also re-enables the controls, which covers a
                        // manipulation that touched nothing.
                        if (oPrintModels.Count == 0 && eSelectedManiAxis == AXIS.NONE)
                        {
                            m_PreviewProperty.SetPedistalSettingEnable(true);
                            m_TransformProperty.SetPropertyEnabled(true);
                        }
                    }
                    break;

                case HyCommandType.CMD_MODEL_SLICE_END:
                    // The state after slicing follows the draw mode: model drawing returns to
                    // print, and any other mode shows the slice state. The string at [2] is passed
                    // to the preview as the CRC check entry.
                    if(HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_MODEL)
                        SetModelListState(HyModleState.MODEL_STATE_PRINT);
                    else 
                        SetModelListState(HyModleState.MODEL_STATE_SLICE);
                    m_PreviewProperty.UpdateSliceInfo(SliceInfoType.SLICE_INFO_CRC_CHECK, (string)arrArgs[2]);
                    break;

                case HyCommandType.CMD_MODELLIST_UPDATE:
                    // Takes the view from the current mode context, rebuilds the list with no
                    // preferred model, then calls the list refresh that takes no view.
                    Hy3DControl oControl = (Hy3DControl)HyModeManager.GetInstance().GetContext();
                    RefreshModelList(oControl.Get3DView(), null);
                    m_ListProperty.RefreshList();
                    break;
                    
                case HyCommandType.CMD_SLICE_DONE:
                    // After slicing, the visibility button, pedestal settings and transform
                    // editing are disabled. The view-mode commands below enable them again.
                    m_ListProperty.SetVisibleButtonEnabled(false);
                    m_PreviewProperty.SetPedistalSettingEnable(false);
                    m_TransformProperty.SetPropertyEnabled(false);
                    break;

                case HyCommandType.CMD_UPDATE_SLICE_INFO:
                    // arrArgs holds the kind of slice info at [0] and its text at [1].
                    m_PreviewProperty.UpdateSliceInfo((SliceInfoType)arrArgs[0], (string)arrArgs[1]);
                    break;

                case HyCommandType.CMD_MANUAL_SUPPORT_STATE_UPDATE:
                    // True shows the support panel, and false returns to print.
                    bool bState = (bool)arrArgs[0];
                    if (bState)
                    {
                        SetModelListState(HyModleState.MODEL_STATE_SUPPORT);
                    }
                    else
                    {
                        SetModelListState(HyModleState.MODEL_STATE_PRINT);
                    }
                    break;

                case HyCommandType.CMD_STAGE_EDITOR_UPDATE:
                case HyCommandType.CMD_STAGE_STATE_UPDATE:
                    // Both commands carry the edit flag at [0]. Only EDITOR_UPDATE writes
                    // IsEditMode, so STATE_UPDATE changes only the display.
                    bool bEditState = (bool)arrArgs[0];
                    if (eCommand == HyCommandType.CMD_STAGE_EDITOR_UPDATE)
                    {
                        HyStageManager.GetInstance().IsEditMode = bEditState;
                    }
                    if (bEditState)
                    {
                        // The break means only the first selected model is sent to the preview.
                        // Nothing is sent when no model is selected.
                        foreach (Hy3DPrintModel oSelectedModel in m_ListProperty.GetSelectedModels())
                        {
                            m_PreviewProperty.UpdateState(oSelectedModel);
                            break;
                        }
                        SetModelListState(HyModleState.MODEL_STATE_STAGE);
                    }
                    else 
                    {
                        SetModelListState(HyModleState.MODEL_STATE_PRINT);
                    }
                    break;

                case HyCommandType.CMD_SUPPORT_POSITION_X_CHANGED:
                case HyCommandType.CMD_SUPPORT_POSITION_Y_CHANGED:
                case HyCommandType.CMD_SUPPORT_BOTTOM_X_CHANGED:
                case HyCommandType.CMD_SUPPORT_BOTTOM_Y_CHANGED:
                case HyCommandType.CMD_SUPPORT_GAP_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_TOP_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_BOTTOM_CHANGED:
                case HyCommandType.CMD_SUPPORT_RADIUS_MIDDLE_CHANGED:
                    // Each support value change carries its new value as a float at [2].
                    m_SupportProperty.UpdateProperty(eCommand, (float)arrArgs[2]);
                    break;

                case HyCommandType.CMD_SUPPORT_ADDED:
                case HyCommandType.CMD_STAGE_ADDED:
                    m_ListProperty.RefreshList();
                    break;

                case HyCommandType.CMD_STAGE_ADD:
                    // A new stage is a print model whose pedestal children are subscribed for
                    // property changes, listed, and pushed with both scale and position.
                    Hy3DPrintModel oStage = (Hy3DPrintModel)arrArgs[0];
                    foreach (Hy3DModel StageModel in oStage.GetChildList())
                    {
                        if (StageModel is Hy3DPedestal)
                        {
                            StageModel.PropertyChangeEvent += new OnPropertyChangedEvent(OnPropertyChangedEvent);
                            m_ListProperty.RefreshList();

                            UpdateStage(StageModel as Hy3DPrintModel, HyModelUpdateFlag.UPDATE_FLAG_SCALE | HyModelUpdateFlag.UPDATE_FLAG_POSITION);
                        }
                    }
                    break;
                case HyCommandType.CMD_STAGE_SIZE_CHANGED:
                    {
                        // Only the SCALE bit is passed, so the pedestal cast in UpdateStage is not
                        // reached here.
                        Hy3DPrintModel oSelectedModel = (Hy3DPrintModel)arrArgs[0];
                        UpdateStage(oSelectedModel, HyModelUpdateFlag.UPDATE_FLAG_SCALE);
                    }
                    break;

                case HyCommandType.CMD_CANCEL:
                    {
                        // Cancelling re-enables the controls that the other commands disable.
                        m_PreviewProperty.SetPedistalSettingEnable(true);
                        m_TransformProperty.SetPropertyEnabled(true);
                    }
                    break;
    
                case HyCommandType.CMD_START_MODEL_ORIENTONSURFACE:
                    {
                        // Orienting a model on a surface locks the pedestal and transform controls
                        // until another command re-enables them.
                        m_PreviewProperty.SetPedistalSettingEnable(false);
                        m_TransformProperty.SetPropertyEnabled(false);
                    }
                    break;

                case HyCommandType.CMD_COMM_PRINTING_STARTED:
                    {
                        // Printing locks the same controls. The completed and stopped commands
                        // unlock them.
                        m_PreviewProperty.SetPedistalSettingEnable(false);
                        m_TransformProperty.SetPropertyEnabled(false);
                    }
                    break;
               
                // Switching to any of these view modes returns to print and re-enables every
                // control that CMD_SLICE_DONE disables.
                case HyCommandType.CMD_VIEW_MODELING:
                case HyCommandType.CMD_VIEW_SHADED_EDGE:
                case HyCommandType.CMD_VIEW_SHADED_POINT:
                    SetModelListState(HyModleState.MODEL_STATE_PRINT);
                    m_ListProperty.SetVisibleButtonEnabled(true);
                    m_PreviewProperty.SetPedistalSettingEnable(true);
                    m_TransformProperty.SetPropertyEnabled(true);
                    break;

                case HyCommandType.CMD_COMM_PRINTING_COMPLETED:
                    {
                        SetModelListState(HyModleState.MODEL_STATE_PRINT);
                        m_PreviewProperty.SetPedistalSettingEnable(true);
                        m_TransformProperty.SetPropertyEnabled(true);
                    }
                    break;

                case HyCommandType.CMD_VIEW_LAYER_CONTROL:
                case HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE:
                    {
                        // True locks pedestal and transform editing. False unlocks them and
                        // returns to print.
                        bool value = (bool)arrArgs[0];
                        if(value)
                        {
                            m_PreviewProperty.SetPedistalSettingEnable(false);
                            m_TransformProperty.SetPropertyEnabled(false);
                        }
                        else
                        {
                            m_PreviewProperty.SetPedistalSettingEnable(true);
                            m_TransformProperty.SetPropertyEnabled(true);
                            SetModelListState(HyModleState.MODEL_STATE_PRINT);
                        }
                    }
                    break;
                
                case HyCommandType.CMD_COMM_PRINTING_STOPPED:
                    {
                        // Like the completed command, a stopped print returns to print with the
                        // controls enabled.
                        SetModelListState(HyModleState.MODEL_STATE_PRINT);
                        m_PreviewProperty.SetPedistalSettingEnable(true);
                        m_TransformProperty.SetPropertyEnabled(true);
                    }
                    break;
            }
        }

        /// <summary>
        /// Handler to process the event to be property changed from <see cref="Hy3DPrintModel"/> object or updated with property window itself.
        /// </summary>

        private void OnPropertyChangedEvent(Object sender, string name, Type type, Object value, bool changed)
        {
            // Changes are ignored while more than one model is selected, so the panels only follow
            // a single selection.
            if (m_ListProperty.GetSelectedModels().Count > 1)
                return;

            // The property name selects the refresh, and any name not listed here is ignored.
            switch (name)
            {
                case "Position":
                    {
                        // Pedestal positions go to the stage preview, and other print models go to
                        // the transform panel.
                        if (sender is Hy3DPedestal)
                        {
                            UpdateStage(sender as Hy3DPrintModel, HyModelUpdateFlag.UPDATE_FLAG_POSITION);
                        }
                        else if (sender is Hy3DPrintModel)
                        {
                            ShowProperties(sender as Hy3DPrintModel, HyModelUpdateFlag.UPDATE_FLAG_POSITION);
                        }
                    }
                    break;

                case "Rotation":
                    {
                        // Rotation is refreshed only when the sender marks the value as changed.
                        if (changed && sender is Hy3DPrintModel)
                        {
                            ShowProperties(sender as Hy3DPrintModel, HyModelUpdateFlag.UPDATE_FLAG_ROTATION);
                        }
                    }
                    break;

                case "Scale":
                    {
                        if (sender is Hy3DPedestal)
                        {
                            UpdateStage(sender as Hy3DPrintModel, HyModelUpdateFlag.UPDATE_FLAG_SCALE);
                        }
                        else if (sender is Hy3DPrintModel)
                        {
                            ShowProperties(sender as Hy3DPrintModel, HyModelUpdateFlag.UPDATE_FLAG_SCALE);
                        }

                    }
                    break;

                case "Visible":
                    {
                        // A visibility change repaints the 3D control that owns the model.
                        // Invalidate(false) does not invalidate child controls.
                        Hy3DModel model = sender as Hy3DModel;
                        (model.Context as Hy3DControl).Invalidate(false);
                    }
                    break;

                case "FinishTransform":
                    {
                        if (sender is Hy3DPrintModel)
                        {
                            // At the end of a transform the size is refreshed first, then the
                            // transform panel adjusts its scale value for the model.
                            ShowProperties(sender as Hy3DPrintModel, HyModelUpdateFlag.UPDATE_FLAG_SIZE);
                            m_TransformProperty.AdjustScaleValue(sender as Hy3DPrintModel);
                        }
                    }
                    break;
            }
        }

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public HyFrmModelList()
        {
            // Must run first, because it creates every panel field used below.
            InitializeComponent();

            RegisterEditor();

            // The list and preview panels sit directly on the form, while the transform and
            // support panels sit inside m_Content. Both collections are walked so that every
            // property panel gets a reference back to this form.
            foreach (Control oCtrl in Controls)
            {
                if (oCtrl is HyBaseProperty)
                    (oCtrl as HyBaseProperty).SetModelListView(this);
            }

            foreach (Control oCtrl in m_Content.Controls)
            {
                if (oCtrl is HyBaseProperty)
                    (oCtrl as HyBaseProperty).SetModelListView(this);
            }

            // A click in the list reaches EventListIndexChanged, which refreshes every property
            // group for the chosen model.
            m_ListProperty.OnListIndexChanged += new EventListIndexChanged(EventListIndexChanged);

            // Applies the language already active in the language manager.
            UpdateLanguage(HyLanguageManager.GetInstance().CurrentLanguage);
        }
        #endregion

        #region Language
        /// <summary>
        /// Update Language object.
        /// </summary>
        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            // The window title comes from the language manager, and each panel then updates its
            // own texts.
            Text = HyLanguageManager.GetInstance().GetText("HyFrmModelListTitle");
            m_ListProperty.UpdateLanguage(eLanguage);
            m_PreviewProperty.UpdateLanguage(eLanguage);
            m_TransformProperty.UpdateLanguage(eLanguage);
            m_SupportProperty.UpdateLanguage(eLanguage);
        }
        #endregion

        public void RefreshStatus()
        {
            // Reapplies the stored state, which shows and hides the two panels again.
            SetModelListState(m_ModleState);
        }

        #region Style
        /// <summary>
        /// Update Style object.
        /// </summary>
        public void UpdateTheme(HyMiretoConstant.HyThemeType rTheme)
        {
            // The theme argument is ignored. The back colour is set from the active theme in
            // OnFormLoaded instead.
            return;
        }
        #endregion
        #region Event

        /// <summary>
        /// Setup frame form component and its default 'Model List'.
        /// </summary>
        private void OnFormLoaded(object sender, System.EventArgs e)
        {
            // Uses the tool-window colour of the active theme in place of the colour set in the
            // designer.
            this.BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;

            HyStyle.SetFont(this, null);

            // The form starts in the print state.
            SetModelListState(HyModleState.MODEL_STATE_PRINT);
        }

        /// <summary>
        /// This function handles the form closed event by unregistering the editor.
        /// </summary>
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // Removes the registration made in the constructor.
            UnRegisterEditor();
        }

        private void frmModelProperty_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is always cancelled, so the form stays alive. CMD_MODELLIST_OPEN is notified
            // instead.
            e.Cancel = true;
            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_MODELLIST_OPEN);
        }

        private void OnFormMouseUp(object sender, MouseEventArgs e)
        {
            // Releases mouse capture, then forwards the release to the transform, support or
            // preview panel if one of them is the active control. Any other active control gets
            // nothing.
            Capture = false;
            if (ActiveControl == null)
            {
                return;
            }

            if (ActiveControl.Equals(m_TransformProperty))
            {
                m_TransformProperty.OnMouseUp(sender, e);
            }
            else if (ActiveControl.Equals(m_SupportProperty))
            {
                m_SupportProperty.OnMouseUp(sender, e);
            }
            else if (ActiveControl.Equals(m_PreviewProperty))
            {
                m_PreviewProperty.OnMouseUp(sender, e);
            }
        }

        private void OnFormMouseMove(object sender, MouseEventArgs e)
        {
            // While the mouse is captured, moves go to the preview panel in the print and stage
            // states and to the support panel in the support state. In the slice state no panel
            // receives them.
            if (Capture)
            {
                if (m_ModleState == HyModleState.MODEL_STATE_PRINT)
                {
                    m_PreviewProperty.OnMouseMove(sender, e);
                }
                else if (m_ModleState == HyModleState.MODEL_STATE_SUPPORT)
                {
                    m_SupportProperty.OnMouseMove(sender, e);
                }
                else if (m_ModleState == HyModleState.MODEL_STATE_STAGE)
                {
                    m_PreviewProperty.OnMouseMove(sender, e);
                }
            }
        }

        private void OnActivated(object sender, EventArgs e)
        {
            // Tells listeners that the explorer became active.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FORM_MODEL_EXPLORER_ACTIVITE, true);
        }

        private void OnFocusLeave(object sender, EventArgs e)
        {
             // Tells listeners that the explorer lost focus.
             HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FORM_MODEL_EXPLORER_ACTIVITE, false);
        }

        /// <summary>
        /// Under Mono a docked content is never activated and never left: a key typed in the
        /// explorer activates it while the key goes up to the main window, and leaves it after.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // On Windows NT the base handling alone is used. On every other platform the key is
            // wrapped by the activate and leave notifications.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                return base.ProcessKeyPreview(ref m);

            OnActivated(this, EventArgs.Empty);
            bool bResult = base.ProcessKeyPreview(ref m);
            OnFocusLeave(this, EventArgs.Empty);
            return bResult;
        }

        private void OnResize(object sender, EventArgs e)
        {
            // Each resize scrolls the form back to the top.
            VerticalScroll.Value = 0;
        }
        #endregion
    }
}
