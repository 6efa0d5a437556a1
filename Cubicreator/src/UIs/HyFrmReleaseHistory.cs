/*
 * Shows the release history dialog. On load it applies theme colors, reads an XML file in the
 * startup folder into an HyReleaseHistoryInfo, then sets localized title and button text. The
 * expandable viewer first shows the latest version's notes for the current language. Its expand
 * button switches between the latest entry and all entries, and is visible only when that language
 * has more than one entry. Ok closes the form.
 */
#region using

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Velvovik.WinFormsUI;
using WeifenLuo.WinFormsUI.Docking;

using Velvovik.WinFormsUI.Profile;
using Cubicreator.UIs.UIComponents;
using Cubicreator.UICore;
#endregion

namespace Cubicreator.UIs
{
    public partial class HyFrmReleaseHistory : Form
    {
        #region Member variables
        /// <summary>
        /// Set once in the constructor from the startup folder; "C:\App" plus "\releasehistory.xml"
        /// gives "C:\App\releasehistory.xml".
        /// </summary>
        private string m_strReleaseHistoryFilePath = String.Empty;
        /// <summary>
        /// Replaced on each load and read by RefreshUI and the expand handler, so both see the same
        /// parsed entries.
        /// </summary>
        private HyReleaseHistoryInfo m_Info;
        #endregion

        #region Constructor
        public HyFrmReleaseHistory()
        {
            InitializeComponent();
            m_Info = new HyReleaseHistoryInfo();
            string FileName = String.Empty;
            FileName = "\\releasehistory.xml";
            m_strReleaseHistoryFilePath = String.Format("{0}{1}", Application.StartupPath, FileName);
        }      
        #endregion

        #region Methods
        private void LoadReleaseHistory(string strPath)
        {
            m_Info = new HyReleaseHistoryInfo();
            // Reads from the field path set in the constructor; on failure a localized message is
            // shown and the form is closed.
            if (!m_Info.LoadReleaseItems(m_strReleaseHistoryFilePath))
            {
                MessageBox.Show(HyLanguageManager.GetInstance().GetText("VERSION_INFO_LOAD_FAILED"));
                this.Close();
            }
            RefreshUI();
        }

        private void RefreshUI()
        {
            string strInfo = m_Info.GetLatestVersionInfo(HyLanguageManager.GetInstance().CurrentLanguage);
            VersionInfoViewer.Text = strInfo;
            // With one entry the latest text is already everything, so the button stays hidden;
            // with two or more it appears.
            VersionInfoViewer.ExpandButtonVisible = m_Info.GetVersionInfoCount(HyLanguageManager.GetInstance().CurrentLanguage) > 1;
        }

        public void UpdateTheme()
        {
            this.BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            this.ForeColor = HyMiretoConstant.Theme.TOOL_WINDOW_TITLE_FONT_COLOR;
            VersionInfoViewer.Font = Font;
            VersionInfoViewer.BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            VersionInfoViewer.BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            VersionInfoViewer.FocusedButtonColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_SELECTED_COLOR;
            // Copies the form's ForeColor, so it must follow the assignment that sets
            // this.ForeColor from the theme.
            lblReleaseHistoryTitle.ForeColor = this.ForeColor;
            VersionInfoViewer.ForeColor = this.ForeColor;
        }

        #endregion

        #region Event Handlers
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void HyFrmReleaseHistory_Load(object sender, EventArgs e)
        {
            // Colors are set first, then the file is loaded and the viewer text filled, and
            // localized labels are applied last.
            UpdateTheme();
            LoadReleaseHistory(m_strReleaseHistoryFilePath);
            UpdateLanguage();
        }
        
        private void UpdateLanguage()
        {
            lblReleaseHistoryTitle.Text = HyLanguageManager.GetInstance().GetText("HYFRM_RELEASE_HISTORY_TITLE");
            btnOk.Text = HyLanguageManager.GetInstance().GetText("HYFRM_RELEASE_HISTORY_BtnOk");
        }

        private void VersionInfoViewer_ExpandButtonClicked(object sender, ExpandButtonClickedArgs e)
        {
            string strInfo = String.Empty;
            // check the button's Expanded value
            if (e.Expanded)
            {
                // Expanded shows every entry for the current language; collapsing falls back to
                // only the latest.
                strInfo = m_Info.GetAllVersionInfo(HyLanguageManager.GetInstance().CurrentLanguage);
            }
            else
            {
                strInfo = m_Info.GetLatestVersionInfo(HyLanguageManager.GetInstance().CurrentLanguage);
            }
            VersionInfoViewer.Text = strInfo;
            // Visibility is recomputed with the current language's entry count, using the same
            // more-than-one rule as RefreshUI.
            VersionInfoViewer.ExpandButtonVisible = m_Info.GetVersionInfoCount(HyLanguageManager.GetInstance().CurrentLanguage) > 1;
        }
        #endregion
    }
}
