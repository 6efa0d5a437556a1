/*
 * Floating tool window that ties the support editor's controls to HySupportManager, the user
 * settings and the command bus. GetInstance creates the single shared window on its first call.
 * Control handlers write each change into the manager or into Settings.Default, save it at once
 * and broadcast a command. In the other direction, commands received through UpdateStatus re-run
 * RefreshStatus on the UI thread, so the step buttons follow the support type and the auto-support
 * data. The m_bUpdating flag keeps the constructor's own loading of control values apart from user
 * edits, and the window joins the editor manager only after its first load has finished.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Cubicreator.Engine3D.Model3D.ModelTemplate3D;
using Cubicreator.Properties;
using Cubicreator.UICore;
using Velvovik.WinFormsUI.Profile;

namespace Cubicreator.UIs
{
    /// <summary>
    /// Floating window of the manual support editor: the support type, the selecter size, the
    /// overhang angle, the radii of new supports (also applied to the selected support) and the
    /// automatic support steps generate, edit, make and clear for the selected models.
    /// </summary>
    public partial class HyFrmSupportEditor : Form, IHyFormEditor
    {
        /// <summary>
        /// Key under which RegisterEditor and UnRegisterEditor add and remove this window in the
        /// editor manager; both must use the same name.
        /// </summary>
        private const string HY_FORM_EDITOR_NAME = "frmSupportEditor";
        /// <summary>
        /// Created on demand by GetInstance and never reset here, so a window closed by the user is
        /// the same object when it is shown again.
        /// </summary>
        private static HyFrmSupportEditor m_Instance;
        /// <summary>
        /// While true, control changes are the window's own refresh.
        /// </summary>
        private bool m_bUpdating;

        private HyFrmSupportEditor()
        {
            InitializeComponent();
            // Set before loading values so the change handlers these assignments raise return at
            // once instead of saving settings or sending commands.
            m_bUpdating = true;
            m_ComboSupportType.SelectedIndex = (int)HySupportManager.GetInstance().SupportType;
            // TrackBar rejects a value outside Minimum..Maximum, so the saved size is clamped
            // first; with a range of 1..10, a saved 15 loads as 10.
            m_TrackRatio.Value = Math.Max(m_TrackRatio.Minimum, Math.Min(m_TrackRatio.Maximum, Settings.Default.Support_Sphere_Size));
            // The angle limit comes from the field's designer value, not from settings, and is
            // pushed into the manager's static limit so the two agree from the start.
            HySupportManager.SUPPORT_ANGLE_LIMIT = (float)m_NumAngle.Value;
            m_NumRadiusTop.Value = (decimal)Settings.Default.Support_V_Top;
            m_NumRadiusMiddle.Value = (decimal)Settings.Default.Support_V_Middle;
            m_NumRadiusBottom.Value = (decimal)Settings.Default.Support_V_Bottom;
            m_bUpdating = false;
        }

        public static HyFrmSupportEditor GetInstance()
        {
            if (m_Instance == null)
            {
                // The private constructor makes this the only place an instance is built; later
                // calls return the same window with its controls already loaded.
                m_Instance = new HyFrmSupportEditor();
            }
            return m_Instance;
        }

        public bool IsShow { get; set; }

        #region IHyFormEditor
        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
            // Only selection changes and the two auto-support completions can change which buttons
            // are usable; every other command is ignored.
            switch (eCommand)
            {
                case HyCommandType.CMD_SUPPORT_AUTO_GENERATE_COMPLETE:
                case HyCommandType.CMD_SUPPORT_AUTO_MAKE_COMPLETE:
                case HyCommandType.CMD_MODEL_SELECT:
                case HyCommandType.CMD_MODEL_DESELECT:
                    // Completions come from the worker thread.
                    BeginInvoke(new Action(RefreshStatus));
                    break;
            }
        }

        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            // Each control's text is looked up with the control's Name as the key, so renaming a
            // control changes which text it gets.
            Text = HyLanguageManager.GetInstance().GetText("HyFrmSupportEditorTitle");
            foreach (Control oControl in new Control[] { lblSupportType, lblSupportRatio, lblSupportAngle, lblSupportRadius,
                m_BtnGenerate, m_BtnEdit, m_BtnMake, m_BtnClear })
            {
                oControl.Text = HyLanguageManager.GetInstance().GetText(oControl.Name);
            }
        }

        /// <summary>
        /// The automatic steps work only in the automatic type; edit, make and clear need support
        /// points on a selected model.
        /// </summary>
        public void RefreshStatus()
        {
            bool bAuto = (HySupportManager.GetInstance().SupportType == HySupportType.SUPPORT_AUTO);
            // The manager's auto-support state is checked only in the automatic type; in any other
            // type the && short-circuits and edit, make and clear stay disabled.
            bool bData = bAuto && HySupportManager.GetInstance().CheckAutoSupportState();
            // Generate needs no existing data, only the automatic type.
            m_BtnGenerate.Enabled = bAuto;
            m_BtnEdit.Enabled = bData;
            m_BtnMake.Enabled = bData;
            m_BtnClear.Enabled = bData;
        }

        public void RegisterEditor()
        {
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);
        }

        public void UpdateTheme(HyMiretoConstant.HyThemeType rTheme)
        {
            BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
        }

        public void UnRegisterEditor()
        {
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }
        #endregion

        #region Event
        private void OnFormLoaded(object sender, EventArgs e)
        {
            BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            // Only the window's direct children get the font here; their own children take it
            // through the WinForms ambient Font unless they set one themselves.
            foreach (Control oControl in Controls)
            {
                oControl.Font = new Font(HyFontManager.GetInstance().GetFontFamily(), 8f, FontStyle.Regular);
            }
            // English is applied on load whatever language is active; only a later UpdateLanguage
            // call changes it.
            UpdateLanguage(HyLanguageType.HY_LANGUAGE_ENGLISH);
            // Buttons are set before the window joins the editors, because no command reaches it
            // until RegisterEditor has run.
            RefreshStatus();
            // The window is first shown while a command is being sent to the editors, so it joins
            // them only after that.
            BeginInvoke(new Action(RegisterEditor));
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by the user ends the support editor; the window itself is kept.
            if (e.CloseReason != CloseReason.UserClosing) return;
            // Cancelling keeps the form and its handle alive for the next showing; other close
            // reasons, such as application shutdown, let it close normally.
            e.Cancel = true;
            // The false argument goes out as the editor's new state to whatever handles
            // CMD_MANUAL_SUPPORT_EDITOR_UPDATE.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE, false);
        }

        private void OnSupportTypeChanged(object sender, EventArgs e)
        {
            if (m_bUpdating) return;
            // The combo index is cast straight to HySupportType, so the item order must match the
            // enum order, as in the constructor.
            HySupportManager.GetInstance().SupportType = (HySupportType)m_ComboSupportType.SelectedIndex;
            RefreshStatus();
        }

        private void OnRatioChanged(object sender, EventArgs e)
        {
            if (m_bUpdating) return;
            // Saved at once so the size survives a restart; the command carries the value both as
            // an int and as a float.
            Settings.Default.Support_Sphere_Size = m_TrackRatio.Value;
            Settings.Default.Save();
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SUPPORT_RATIO_CHANGED, m_TrackRatio.Value, (float)m_TrackRatio.Value);
        }

        private void OnAngleChanged(object sender, EventArgs e)
        {
            // Applied straight to the static limit and never saved, so each run starts again from
            // the field's designer value.
            HySupportManager.SUPPORT_ANGLE_LIMIT = (float)m_NumAngle.Value;
        }

        /// <summary>
        /// A radius is kept for new supports and given to the selected support.
        /// </summary>
        private void OnRadiusChanged(object sender, EventArgs e)
        {
            if (m_bUpdating) return;
            // Read before the settings change, so the command below targets the support that was
            // selected when the field changed.
            Hy3DSupport oSupport = HySupportManager.GetInstance().SelectedSupport;
            float fValue = (float)((NumericUpDown)sender).Value;
            float fPrev;
            HyCommandType eCommand;
            // One handler serves the three radius fields; the sender picks the setting and the
            // command, and any sender other than top or middle is treated as bottom.
            if (sender == m_NumRadiusTop)
            {
                // The old value is kept so the command can carry both; a top radius changed from
                // 0.5 to 0.8 sends the support, 0.5 and 0.8.
                fPrev = Settings.Default.Support_V_Top;
                Settings.Default.Support_V_Top = fValue;
                eCommand = HyCommandType.CMD_SUPPORT_RADIUS_TOP_CHANGED;
            }
            else if (sender == m_NumRadiusMiddle)
            {
                fPrev = Settings.Default.Support_V_Middle;
                Settings.Default.Support_V_Middle = fValue;
                eCommand = HyCommandType.CMD_SUPPORT_RADIUS_MIDDLE_CHANGED;
            }
            else
            {
                fPrev = Settings.Default.Support_V_Bottom;
                Settings.Default.Support_V_Bottom = fValue;
                eCommand = HyCommandType.CMD_SUPPORT_RADIUS_BOTTOM_CHANGED;
            }
            // Saved even with no support selected, because the setting is also the radius of
            // supports created later.
            Settings.Default.Save();
            if (oSupport != null)
            {
                HyCommandManager.GetInstance().NotifyCommand(this, eCommand, new object[] { oSupport, fPrev, fValue });
            }
        }

        private void OnGenerateClick(object sender, EventArgs e)
        {
            HySupportManager.GetInstance().GenerateAutoSupport();
        }

        private void OnEditClick(object sender, EventArgs e)
        {
            HySupportManager.GetInstance().EditAutoSupport();
        }

        private void OnMakeClick(object sender, EventArgs e)
        {
            HySupportManager.GetInstance().MakeAutoSupport();
        }

        private void OnClearClick(object sender, EventArgs e)
        {
            HySupportManager.GetInstance().ClearAutoSupport();
            // Clearing removes the data that edit, make and clear depend on, so the buttons are
            // refreshed at once; generate and make refresh through their completion commands in
            // UpdateStatus.
            RefreshStatus();
        }
        #endregion
    }
}
