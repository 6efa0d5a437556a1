/*
 * Wraps one HyLayerControl in a dockable tool window and drives it from command notifications.
 * UpdateStatus receives the broadcasts, reads what it needs from the arguments, then passes the
 * slider changes to the UI thread through RunOnUI. The form registers with the editor manager
 * while it is being built, and UnRegisterEditor must use the same key. Hiding the window in
 * layer-control draw mode sends CMD_VIEW_LAYER_CONTROL false back out. Key presses reach the
 * slider only when no modifier is held.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Velvovik.WinFormsUI.Profile;
using Cubicreator.UICore;
using Cubicreator.UIs.UIComponents;

namespace Cubicreator.UIs
{
    /// <summary>
    /// Dock window (right side) hosting the layer slider. In layer-control mode the range comes
    /// from CMD_LAYER_CONTROL_PREPARE; in G-code mode from the parsed G-code's layer count.
    /// </summary>
    public class HyFrmLayerControl : DockContent, IHyFormEditor
    {
        /// <summary>
        /// Key used both to register and to unregister this form, so the two calls must agree.
        /// </summary>
        private const string HY_FORM_EDITOR_NAME = "HyFrmLayerControl";

        private HyLayerControl m_LayerControl;

        public HyFrmLayerControl()
        {
            m_LayerControl = new HyLayerControl();
            m_LayerControl.Dock = DockStyle.Fill;
            // The slider names the window after its mode (HyLayerControl.SetGCodeSliceMode).
            m_LayerControl.TextChanged += delegate { Text = m_LayerControl.Text; };
            Controls.Add(m_LayerControl);
            m_LayerControl.InitializeItem();

            BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            ClientSize = new Size(200, 600);
            DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight;
            // Closing only hides the form, which keeps the slider and its state;
            // OnDockStateChanged then sees IsHidden as true.
            HideOnClose = true;
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = HyLanguageManager.GetInstance().GetText("HyFrmLayerControlTitle");
            DockStateChanged += OnDockStateChanged;

            // Registration comes last, so notifications can reach UpdateStatus only once the
            // slider exists.
            RegisterEditor();
        }

        public void SetGCodeSliceMode(bool bValue)
        {
            m_LayerControl.SetGCodeSliceMode(bValue);
        }

        public bool GetGcodeSliceMode()
        {
            return m_LayerControl.IsGCodeSliceState;
        }

        public bool ExecuteKeyCode(Keys eModifiers, Keys eKeyCode)
        {
            // Any modifier sends the key back unhandled: a plain Up goes to KeyAction, Ctrl+Up
            // returns false.
            if (eModifiers != Keys.None)
            {
                return false;
            }
            return m_LayerControl.KeyAction(eKeyCode);
        }

        /// <summary>
        /// Closing the window by its close button (layer-control mode only) leaves layer control.
        /// </summary>
        private void OnDockStateChanged(object sender, EventArgs e)
        {
            // All three conditions must hold, so hiding the window in G-code mode or outside
            // layer-control drawing sends nothing.
            if (IsHidden && !m_LayerControl.IsGCodeSliceState && HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_LAYER_CONTROL)
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_VIEW_LAYER_CONTROL, false);
            }
        }

        /// <summary>
        /// On a worker thread the action is queued with BeginInvoke and the call returns at once,
        /// so the slider may change after UpdateStatus has returned.
        /// </summary>
        private void RunOnUI(Action oAction)
        {
            if (InvokeRequired)
            {
                BeginInvoke(oAction);
            }
            else
            {
                oAction();
            }
        }

        #region Implemented members : IHyFormEditor
        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
            switch (eCommand)
            {
                case HyCommandType.CMD_LAYER_CONTROL_PREPARE:
                    {
                        // arrArgs: control, max layer index, max height, update (layer thickness changed).
                        int nMaxLayer = (int)arrArgs[1];
                        // Both values are read before marshalling, so the queued lambda holds
                        // copies and does not read arrArgs later.
                        bool bUpdate = (bool)arrArgs[3];
                        RunOnUI(() =>
                        {
                            // The mode is set first, so the range and step below apply to
                            // layer-control mode.
                            m_LayerControl.SetGCodeSliceMode(false);
                            m_LayerControl.SetMaxLayer(nMaxLayer);
                            // When the layer thickness changed, the existing step is recomputed.
                            // Otherwise the step is set from the new top index.
                            if (bUpdate)
                            {
                                m_LayerControl.UpdateLayerStep(true);
                            }
                            else
                            {
                                m_LayerControl.SetLayerStep(nMaxLayer, true);
                            }
                        });
                    }
                    break;

                case HyCommandType.CMD_MODEL_SLICE_END:
                    {
                        HySliceManager.GCodeParseResult eResult = (HySliceManager.GCodeParseResult)arrArgs[1];
                        // Any other parse result leaves the slider as it was.
                        if (eResult != HySliceManager.GCodeParseResult.PARSE_SUCCESS && eResult != HySliceManager.GCodeParseResult.ALREADY_SLICED)
                        {
                            break;
                        }
                        int nTotalLayer = HySliceManager.GetInstance().TotalLayer;
                        RunOnUI(() =>
                        {
                            // Thickness is set before the range so the slider has it when the max
                            // layer and step are applied.
                            m_LayerControl.LayerThickness = HyPrintSettingManager.GetInstance().LayerThickness;
                            m_LayerControl.SetMaxLayer(nTotalLayer);
                            m_LayerControl.SetLayerStep(nTotalLayer, false);
                        });
                    }
                    break;
            }
        }

        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            m_LayerControl.UpdateLanguage(eLanguage);
            // Setting the current mode again rebuilds the mode-dependent title in the new
            // language.
            m_LayerControl.SetGCodeSliceMode(m_LayerControl.IsGCodeSliceState);
        }

        public void RefreshStatus()
        {
        }

        public void RegisterEditor()
        {
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);
        }

        public void UnRegisterEditor()
        {
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }

        public void UpdateTheme(HyMiretoConstant.HyThemeType rTheme)
        {
            BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
        }
        #endregion
    }
}
