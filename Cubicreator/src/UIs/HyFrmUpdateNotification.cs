/*
 * Shows a new-version notice, downloads the update file with a progress bar and reports the
 * outcome through DialogResult. UpdateNewVersionInfo fills the texts and the download address, and
 * should run before the form is shown. Load applies the compact layout. The Show details link
 * flips m_bExpanded and reruns SetLayout to switch between compact and expanded layouts. The
 * Update button starts an asynchronous WebClient download into the user's Personal folder; its
 * progress and completion events drive the bar and a Yes/No prompt, while Cancel aborts any
 * running download and closes with Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.IO;

using Velvovik.WinFormsUI.Profile;
using Cubicreator.UICore;
using Cubicreator.UIs.UIComponents;

namespace Cubicreator.UIs
{
    public partial class HyFrmUpdateNotification : Form
    {
        /// <summary>
        /// Filled from the FileURL entry by UpdateNewVersionInfo; DownloadStart builds a Uri from
        /// it, so it must hold an absolute address before Update is pressed.
        /// </summary>
        private string m_strServerDownloadURL = string.Empty;
        /// <summary>
        /// Public, and overwritten by each DownloadStart call with the local target path: the
        /// Personal folder joined with the file name taken from the download URL.
        /// </summary>
        public string strDestinationPath = string.Empty;

        private HyColorProgressBar m_progressbar;
        private UpdateLayout m_CurrentLayout = UpdateLayout.Layout_Normal;
        /// <summary>
        /// Toggled by the Show details link; false means the compact layout.
        /// </summary>
        private bool m_bExpanded;
        /// <summary>
        /// Kept so a repeated Update click can see a running download and so Cancel can abort it.
        /// </summary>
        private WebClient m_webClient;

        public HyFrmUpdateNotification()
        {
            InitializeComponent();

            // Runs before the progress bar is added, so only the designer's controls receive the
            // theme font.
            foreach (Control control in InfoPanel.Controls)
            {
                control.Font = new Font(HyMiretoConstant.Theme.FONT_NAME, HyMiretoConstant.Theme.TEXT_MENU_FONTSIZE);
            }

            this.BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            lblNewVersionNotification.ForeColor = HyMiretoConstant.Theme.TEXT_MENU_FONT_COLOR;

            m_progressbar = new HyColorProgressBar();
            m_progressbar.Location = new System.Drawing.Point(0, m_btnCancel.Bottom + 1);
            // Dock Bottom overrides the Location set above; the bar stretches along the panel's
            // bottom edge at 6 pixels tall.
            m_progressbar.Dock = DockStyle.Bottom;
            m_progressbar.Size = new System.Drawing.Size(InfoPanel.ClientSize.Width, 6);
            m_progressbar.Visible = false;
            m_progressbar.Minimum = (int)0;
            // The range 0 to 100 matches DownloadProgressChangedEventArgs.ProgressPercentage,
            // which the progress handler copies straight into Value.
            m_progressbar.Maximum = 100;
            m_progressbar.BarColor = System.Drawing.Color.FromArgb(39, 169, 225);
            m_progressbar.BorderColor = System.Drawing.Color.Transparent;
            InfoPanel.Controls.Add(m_progressbar);
        }

        /// <summary>
        /// Needs the keys Version, Description and FileURL. A missing Version or Description throws
        /// KeyNotFoundException before any label changes, while a missing FileURL throws after both
        /// labels are already set.
        /// </summary>
        public void UpdateNewVersionInfo(Dictionary<string, string> versionInfo)
        {
            // The localized format text is looked up by the label's Name; {0} receives the version
            // and {1} a fixed string.
            string strName = HyLanguageManager.GetInstance().GetText(lblNewVersionNotification.Name);

            string strVersionInfo = string.Format(strName, versionInfo["Version"], "http://www.vendor.example");

            // description split by splitter(|)
            string strDesc = versionInfo["Description"];
            // Description holds language variants separated by '|'. Korean always takes the first
            // part, and other languages take the second part when one exists. For "A|B" Korean
            // shows A and the others show B; for a plain "A" every language shows A.
            if (HyLanguageManager.GetInstance().CurrentLanguage == HyLanguageType.HY_LANGUAGE_KOREAN)
                strDesc = strDesc.Split('|')[0];
            else
            {
                string[] descParts = strDesc.Split('|');
                strDesc = descParts[descParts.Length > 1 ? 1 : 0];
            }

            strDesc = string.Format("Description\r\n{0}", strDesc);
            

            lblUpdateDescription.Text = strDesc;
            lblNewVersionNotification.Text = strVersionInfo;
            
            m_strServerDownloadURL = versionInfo["FileURL"];

            btnUpgrade.Text = HyLanguageManager.GetInstance().GetText("btnMiretoUpgrade");
            m_btnCancel.Text = HyLanguageManager.GetInstance().GetText("btnMiretoCancel");
        }

        private void HyFrmUpdateNotification_Load(object sender, EventArgs e)
        {
            SetLayout();
        }

        private void linklblDownloadURL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DownloadStart();
        }

        private void DownloadStart()
        {
            // While a download is still running, further Update clicks return here and start
            // nothing.
            if (m_webClient != null && m_webClient.IsBusy)
                return;

            m_progressbar.Visible = true;
            
            string strDownloadURL = m_strServerDownloadURL;
            strDestinationPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Path.GetFileName(strDownloadURL));

            WebClient webClient = new WebClient();
            m_webClient = webClient;
            // Both handlers are attached before DownloadFileAsync starts, so no progress or
            // completion event can be missed.
            webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(webClient_DownloadFileCompleted);
            webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(webClient_DownloadProgressChanged);
            webClient.DownloadFileAsync(new Uri(strDownloadURL), strDestinationPath);
        }

        private void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            m_progressbar.Value = e.ProgressPercentage;
        }

        private void webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Failure and cancellation both end with Cancel; setting DialogResult closes the form
            // when it is shown as a dialog.
            if (e.Error != null || e.Cancelled)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            // Only a Yes answer yields OK; No, like a failed download, yields Cancel.
            if (MessageBox.Show(this, HyLanguageManager.GetInstance().GetText("msgBoxTextNewVersionInstall"), "Download Complete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                this.DialogResult = DialogResult.OK;
            else
                this.DialogResult = DialogResult.Cancel;
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            // CancelAsync makes the pending download complete with Cancelled set, so the
            // completion handler also resolves to Cancel.
            if (m_webClient != null)
                m_webClient.CancelAsync();
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnUpgrade_Click(object sender, EventArgs e)
        {
            DownloadStart();
        }

        private void linkShowDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            m_bExpanded = !m_bExpanded;

            if (m_bExpanded)
                this.m_CurrentLayout = UpdateLayout.Layout_Details;
            else
                this.m_CurrentLayout = UpdateLayout.Layout_Normal;

            SetLayout();
        }

        private void SetLayout()
        {
            // Layout is suspended while the size and the button positions change, so the form
            // rearranges only once, at ResumeLayout.
            this.SuspendLayout();

            switch (m_CurrentLayout)
            {
                case UpdateLayout.Layout_Details:
                    // The expanded form is 60 pixels taller than the compact one (285 against
                    // 225). The buttons move down by the same 60 pixels (144 to 204) so they sit
                    // below the description label.
                    this.Size = new System.Drawing.Size(390, 285);
                    lblUpdateDescription.Visible = true;

                    btnUpgrade.Location = new System.Drawing.Point(118, 204);
                    m_btnCancel.Location = new System.Drawing.Point(204, 204);
                    break;
                case UpdateLayout.Layout_Normal:
                    lblUpdateDescription.Visible = false;
                    this.Size = new System.Drawing.Size(390, 225);

                    btnUpgrade.Location = new System.Drawing.Point(118, 144);
                    m_btnCancel.Location = new System.Drawing.Point(204, 144);
                    break;
                // None lays the form out exactly like Layout_Normal.
                case UpdateLayout.None:
                    lblUpdateDescription.Visible = false;
                    this.Size = new System.Drawing.Size(390, 225);

                    btnUpgrade.Location = new System.Drawing.Point(118, 144);
                    m_btnCancel.Location = new System.Drawing.Point(204, 144);
                    break;
            }


            this.ResumeLayout();
        }

        private enum UpdateLayout
        {
            None,
            Layout_Normal,
            Layout_Details
        }
    }
}
