/*
 * Shows a borderless firmware update dialog that holds one firmware path, sends an update request
 * when Start is pressed, and shows the progress that comes back through UpdateStatus. The form
 * registers with the editor manager when first shown and unregisters on close;
 * CMD_FW_UPDATE_STATUS notices reach it through that registration. The path is checked against the
 * selected printer model first, and a mismatch needs a Yes from the user.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Cubicreator.UICore;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.UIs.UIComponents;

namespace Cubicreator.UIs
{
    public partial class HyFrmFWInstall : Form, IHyFormEditor
	{
		private const string HY_FORM_EDITOR_NAME = "HyFrmFWInstall";

		/// <summary>
		/// Path sent with the request; stays empty unless the second constructor or SetFirmwareFile
		/// supplies it.
		/// </summary>
		private string m_FWUpdateFile = "";
		public HyFrmFWInstall()
		{
			InitializeComponent();
		}
		public HyFrmFWInstall(string strFileName)
		{
			InitializeComponent();
			m_FWUpdateFile = strFileName;
            // Appends to the designer's "File : " text, giving the same label that SetFirmwareFile
            // builds.
            m_lblTargetFile.Text += (strFileName);
		}
		public void SetFirmwareFile(string strFileName)
		{
			m_FWUpdateFile = strFileName;
            m_lblTargetFile.Text = ("File : " + strFileName);
		}
		private void OnShown(object sender, EventArgs e)
		{
			// Shown is raised only the first time the form is displayed, so registration happens
			// once and lasts while the form is hidden. Only the form's direct children get the
			// managed font family, each keeping its size and bold style.
			RegisterEditor();
            Font newFont;
            foreach (Control ctrl in this.Controls)
            {
                newFont = new Font(HyFontManager.GetInstance().GetFontFamily(), ctrl.Font.Size, ctrl.Font.Bold ? FontStyle.Bold : FontStyle.Regular);
                ctrl.Font = newFont;
            }
		}
		private void OnClosed(object sender, FormClosedEventArgs e)
		{
			UnRegisterEditor();
		}
		private void btnStart_Click(object sender, EventArgs e)
		{
            // Both branches send the same request; a mismatch only adds a Yes/No prompt, and No
            // sends nothing.
            if (CheckFirmwareFileName())
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FW_UPDATE_REQUEST, m_FWUpdateFile);
            }
            else
            {
                if (WinUtil.ShowMessageBoxOwnerReturnResult(this, HyLanguageManager.GetInstance().GetText("FIRMWARE_WARNING"), "Firmware warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FW_UPDATE_REQUEST, m_FWUpdateFile);
                }
            }
		}

        private bool CheckFirmwareFileName()
        {
            bool bResult = false;
            string[] arrString = null;
            string modelName = HyPrintSettingManager.GetInstance().CurrentPrintSetting.SelectedDevice;

            // The device name must split into exactly two parts, or the check fails. For
            // "3DP-110F" the upper-cased path must contain "CUBI110F"; the second part itself is
            // not upper-cased.
            arrString = modelName.Split(new char[] { '-' });
            if (arrString != null && arrString.Length == 2)
            {
                if (m_FWUpdateFile.ToUpper().Contains("CUBI" + arrString[1]))
                {
                    bResult = true;
                }
                else
                {
                    bResult = false;
                }

                if (m_FWUpdateFile.ToUpper().Contains("CUBIFW") && modelName == "3DP-110F")
                {
                    bResult = true;
                }
            }

            return bResult;
        }

        /// <summary>
        /// Hides rather than closes, so FormClosed does not fire and the form stays registered.
        /// </summary>
        private void m_picClose_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void CloseOnMouseEnter(object sender, EventArgs e)
        {
            m_picClose.Image = Properties.Resources.s_close_window;
        }

        private void CloseOnMouseLeave(object sender, EventArgs e)
        {
            m_picClose.Image = Properties.Resources.close_window;
        }

		#region IHyFormEditor implementation
		public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
		{
			switch (eCommand)
			{
				case HyCommandType.CMD_FW_UPDATE_STATUS:
					{
						_FWUpdate_Status rUpdateStatus = (_FWUpdate_Status)arrArgs[0];

						m_lblStatus.Text = rUpdateStatus.m_Message;
						// Maximum is set before Value because a ProgressBar throws when Value lies
						// outside its range.
						m_prgStatus.Maximum = rUpdateStatus.m_TotalStep;
						m_prgStatus.Value = rUpdateStatus.m_CurrentStep;

                        this.Refresh();

						if (rUpdateStatus.m_Error)
						{
							//Error message dialog
							WinUtil.ShowMessageBoxOwner(this, rUpdateStatus.m_Message);
						}

						// At 100 of 100 the label and bar are reset for the next run before the
						// form hides and shows the final message.
						if (rUpdateStatus.m_TotalStep == 100 & rUpdateStatus.m_CurrentStep == 100)
						{
							m_lblStatus.Text = "Ready...";
							m_prgStatus.Value = 0;
							Hide();
							WinUtil.ShowMessageBoxOwner(this, rUpdateStatus.m_Message);
						}
					}
					break;
			}
		}
		public void UpdateLanguage(HyLanguageType eLanguage)
		{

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
		public void UpdateTheme(Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType rTheme)
		{
		}
		#endregion
	}
}
