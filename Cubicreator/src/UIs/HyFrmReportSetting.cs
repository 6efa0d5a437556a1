/*
 * Shows a dialog where the user picks which setting groups a report displays and types a comment,
 * holding the choices in a ReportSetting. The constructor builds the form, loads saved values from
 * an ini path under the user's Personal folder, applies localized text and theme colors, then
 * copies the values into the controls. Each checkbox's Click and the comment box's TextChanged
 * write straight into m_ReportSetting, so the object already holds the edits whether OK or Cancel
 * is pressed. The two buttons only set DialogResult, and callers read the public field afterwards.
 */
using System;
using System.Windows.Forms;
using Velvovik;
using Velvovik.WinFormsUI.Profile;
using WeifenLuo.WinFormsUI.Docking;

using Cubicreator.UICore;
using Cubicreator.UIs.UIComponents;

namespace Cubicreator.UIs
{
    public partial class HyFrmReportSetting : Form
    {
        //-------------------------------------------------------
        //- Data member field
        public ReportSetting m_ReportSetting;
        /// <summary>
        /// The same string goes into sPathIni and into LoadReportSetting in the constructor.
        /// </summary>
        string m_strPathIni = Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                              "\\Cubicreator 2.5\\Option\\" + "hm.ini";

        //-------------------------------------------------------
        //- Constructor
        public HyFrmReportSetting()
        {
            // Must run first, because every later step touches controls that this call creates.
            InitializeComponent();

            // Initialize next member field
            m_ReportSetting = new ReportSetting();
            m_ReportSetting.sPathIni = m_strPathIni;
            m_ReportSetting.LoadReportSetting(m_strPathIni);
            //-------------------------------------------------------
            UpdateLanguage(HyLanguageManager.GetInstance().CurrentLanguage);

            // The designer sets none of these colors, so the theme is applied here at runtime.
            pnlReportSettingBody.BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            lblComment.ForeColor = HyMiretoConstant.Theme.TOOL_WINDOW_TITLE_FONT_COLOR;
            chkDetailedInformation.ForeColor = HyMiretoConstant.Theme.TOOL_WINDOW_TITLE_FONT_COLOR;
            pnlComment.BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_INPUTCTRL_COLOR;
            tbComment.BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_INPUTCTRL_COLOR;
            // Only Labels inside tablePanel are recolored; the checkboxes in the table keep their
            // default colors.
            foreach (Control control in tablePanel.Controls)
            {
                if (control is System.Windows.Forms.Label)
                {
                    control.ForeColor = HyMiretoConstant.Theme.TOOL_WINDOW_TITLE_FONT_COLOR;
                }
            }

            // Runs after loading so the controls show the saved values; setting Checked from code
            // does not raise Click, so this does not write back through CheckBoxCheckedChanged.
            LoadGuiParam(m_ReportSetting);
        }

        //-------------------------------------------------------
        //- Private method for internal usage
        private void UpdateLanguage(HyLanguageType eType)
        {
            // Each caption is looked up by a fixed resource key in the manager's current language,
            // replacing the designer's English text.
            HyLanguageManager languageMgr = HyLanguageManager.GetInstance();
            this.Text = languageMgr.GetText("HyFrmReportSettingTitle");
            lblComment.Text = languageMgr.GetText("lblComment");
            chkDetailedInformation.Text = languageMgr.GetText("chkDetailedInformation");

            lblFilament.Text = languageMgr.GetText("lblExpert_FilamentTitle");
            lblTemperature.Text = languageMgr.GetText("lblTemperature");
            lblQuality.Text = languageMgr.GetText("lblExpert_QualityTitle");
            lblBaseStructure.Text = languageMgr.GetText("lblExpert_RaftTitle");
            lblSupport.Text = languageMgr.GetText("lblExpert_SupportTitle");
            lblInfill.Text = languageMgr.GetText("lblExpert_InfillTilte");
            lblRetraction.Text = languageMgr.GetText("lblExpert_RetractTitle");
            lblSpeed.Text = languageMgr.GetText("lblSpeed");
            lblFixModel.Text = languageMgr.GetText("lblExpert_FixTitle");
            lblCool.Text = languageMgr.GetText("lblExpert_CoolTitle");
            lblSoftware.Text = languageMgr.GetText("lblSoftware");

            btnOk.Text = languageMgr.GetText("btnOk");
            btnCancel.Text = languageMgr.GetText("btnCancel");
        }

        private void LoadGuiParam(ReportSetting setting)
        {
            // With null, the controls keep their designer defaults (all unchecked, empty comment,
            // table checkboxes enabled).
            if (setting == null)
            {
                return;
            }

            chkDetailedInformation.Checked = setting.DisplayDetailedInformationSetting;
            chkFilament.Checked = setting.DisplayFilamentSetting;
            chkTemperature.Checked = setting.DisplayTemperatureSetting;
            chkQuality.Checked = setting.DisplayQualitySetting;
            chkBaseStructure.Checked = setting.DisplayBaseStructureSetting;
            chkSupport.Checked = setting.DisplaySupportSetting;
            chkInfill.Checked = setting.DisplayInfillSetting;
            chkRetraction.Checked = setting.DisplayRetractionSetting;
            chkSpeed.Checked = setting.DisplaySpeedSetting;
            chkFixModel.Checked = setting.DisplayFixModelSetting;
            chkCool.Checked = setting.DisplayCoolSetting;
            chkSoftware.Checked = setting.DisplaySoftwareSetting;

            // This raises TextChanged, which copies the same text back into
            // m_ReportSetting.Comment.
            tbComment.Text = setting.Comment;

            // The 11 checkboxes in the table are enabled only while detailed information is on;
            // chkDetailedInformation sits outside tablePanel, so it always stays enabled. The flag
            // is read from m_ReportSetting, not from the setting parameter.
            foreach (Control control in tablePanel.Controls)
            {
                if (control is CheckBox)
                {
                    control.Enabled = m_ReportSetting.DisplayDetailedInformationSetting;
                }
            }
        }

        //-------------------------------------------------------
        //- Delegation method  for event handler
        private void chkFilament_CheckedChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Setting DialogResult closes the form when it is shown modally.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The checkbox and comment edits are already stored in m_ReportSetting at this point,
            // so Cancel does not undo them.
            this.DialogResult = DialogResult.Cancel;
        }


        //-------------------------------------------------------
        //- Private method for event handler
        private void CheckBoxCheckedChanged(object sender, EventArgs e)
        {
            // Handles Click for all twelve checkboxes and chooses the field to update by the
            // control's Name string, so renaming a checkbox in the designer makes this switch skip
            // it. Click fires after the box toggles, so chk.Checked is already the new state.
            if (sender is CheckBox)
            {
                CheckBox chk = sender as CheckBox;
                switch (chk.Name)
                {
                    case "chkDetailedInformation":
                    {
                        // For example, unchecking this sets the flag to false and disables all 11
                        // table checkboxes, but their own Display flags in m_ReportSetting keep
                        // their values.
                        m_ReportSetting.DisplayDetailedInformationSetting = chk.Checked;

                        foreach (Control control in tablePanel.Controls)
                        {
                            if (control is CheckBox)
                            {
                                control.Enabled = m_ReportSetting.DisplayDetailedInformationSetting;
                            }
                        }

                    }
                    break;
                    case "chkFilament":
                    {
                        m_ReportSetting.DisplayFilamentSetting = chk.Checked;
                    }
                    break;
                    case "chkTemperature":
                    {
                        m_ReportSetting.DisplayTemperatureSetting = chk.Checked;
                    }
                    break;
                    case "chkQuality":
                    {
                        m_ReportSetting.DisplayQualitySetting = chk.Checked;
                    }
                    break;
                    case "chkBaseStructure":
                    {
                        m_ReportSetting.DisplayBaseStructureSetting = chk.Checked;
                    }
                    break;
                    case "chkSupport":
                    {
                        m_ReportSetting.DisplaySupportSetting = chk.Checked;
                    }
                    break;
                    case "chkInfill":
                    {
                        m_ReportSetting.DisplayInfillSetting = chk.Checked;
                    }
                    break;
                    case "chkRetraction":
                    {
                        m_ReportSetting.DisplayRetractionSetting = chk.Checked;
                    }
                    break;
                    case "chkSpeed":
                    {
                        m_ReportSetting.DisplaySpeedSetting = chk.Checked;
                    }
                    break;
                    case "chkFixModel":
                    {
                        m_ReportSetting.DisplayFixModelSetting = chk.Checked;
                    }
                    break;
                    case "chkCool":
                    {
                        m_ReportSetting.DisplayCoolSetting = chk.Checked;
                    }
                    break;
                    case "chkSoftware":
                    {
                        m_ReportSetting.DisplaySoftwareSetting = chk.Checked;
                    }
                    break;
                }
            }

        }
        /// <summary>
        /// Runs on every keystroke and copies the whole text each time, so Comment always matches
        /// the box.
        /// </summary>
        private void tbComment_TextChanged(object sender, EventArgs e)
        {
            m_ReportSetting.Comment = tbComment.Text;
        }
    }
}
