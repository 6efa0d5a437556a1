/*
 * Shows stored print history in a list and opens a report for the row the user double-clicks. Both
 * counts are read from an ini file when the form is built. Load selects the saved view count in
 * the combo box, which sets the list layout and fills it. Shown registers the form and Activated
 * reloads the list each time it gains focus. Each database call is wrapped in its own connect and
 * disconnect, and closing only sends a command instead of letting the form close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Cubicreator.UICore;
using Cubicreator.UIs.UIComponents;
using Velvovik.WinFormsUI.Profile;
using System.Reflection;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.ThirdParty.Util;
using System.Data.SqlClient;

namespace Cubicreator.UIs
{
    public partial class HyFrmPrintHistory : Form, IHyFormEditor
    {
        #region Member Variable

        /// <summary>
        /// Key under which the form is registered with HyFormEditorManager and later unregistered.
        /// </summary>
        private const string HY_FORM_EDITOR_NAME = "HyFrmPrintHistory";

        /// <summary>
        /// Maximum number of rows asked of the database on each history load; the constructor
        /// replaces this default with the ini "RemainCount" value or 100.
        /// </summary>
        private int m_nNumberOfRecordLimit = 100;

        /// <summary>
        /// Chooses the list layout (5, 10 or 20); the constructor always overwrites this initial
        /// 20, because an out argument is always assigned.
        /// </summary>
        private int m_nNumberOfRecordOnView = 20;

        /// <summary>
        /// The ini file sits under the user's Personal folder and holds both counts in its
        /// "History" section.
        /// </summary>
        private string sPathIni = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Cubicreator 2.5\\Option\\hm.ini";

        public int NumberOfRecordLimit
        {
            get
            {
                return m_nNumberOfRecordLimit;
            }
            set
            {
                m_nNumberOfRecordLimit = value;
            }
        }

        public int NumberOfRecordOnView
        {
            get
            {
                return m_nNumberOfRecordOnView;
            }
            // Setting the property also writes the value to the ini file, so the combo choice is
            // restored the next time the form is built.
            set
            {
                m_nNumberOfRecordOnView = value;
                WinApi.SetIni(sPathIni, "History", "NumberOfRecentHistoryCount", value.ToString());
            }
        }

        #endregion

        #region FrmPrintHistory

        public HyFrmPrintHistory()
        {
            InitializeComponent();

            // A value that is empty or only blank falls back to 10; anything else goes through
            // HyConvert.TryParse after trimming.
            string strShowingViewCount
                = WinApi.GetIni(sPathIni, "History", "NumberOfRecentHistoryCount");
            if (strShowingViewCount.Trim() != "")
            {
                HyConvert.TryParse(strShowingViewCount.Trim(), out m_nNumberOfRecordOnView);
            }
            else
            {
                m_nNumberOfRecordOnView = 10;
            }

            // The same rule applies to the row limit, with 100 as the fallback.
            string strNumberOfRecordLimit
                = WinApi.GetIni(sPathIni, "History", "RemainCount");
            if (strNumberOfRecordLimit.Trim() != "")
            {
                HyConvert.TryParse(strNumberOfRecordLimit.Trim(), out m_nNumberOfRecordLimit);
            }
            else
            {
                m_nNumberOfRecordLimit = 100;
            }

            // Column and label texts must exist before the first load, so the current language is
            // applied here rather than on Shown.
            UpdateLanguage(HyLanguageManager.GetInstance().CurrentLanguage);
        }

        private void SetDefaultTheme()
        {
            this.Font = new Font(HyFontManager.GetInstance().GetFontFamily(), 9);
            this.BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
        }

        #endregion

        #region IHyFormEditor

        public void UpdateStatus(Object sender, HyCommandType eCommand, Object[] arrArgs)
        {
        }

        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            HyLanguageManager hyLanguageManager = HyLanguageManager.GetInstance();

            this.Text = hyLanguageManager.GetText("HyFrmPrintHistoryTitle");
            lblNumberOfView.Text = hyLanguageManager.GetText("lblNumberOfView");

            // The array order decides which list column gets which header text: index, preview,
            // name, filament cost, elapsed time, date.
            String[] arrText = {
                    hyLanguageManager.GetText("lblPrintHistory_Index"),
                    hyLanguageManager.GetText("lblPrintHistory_Preview"),
                    hyLanguageManager.GetText("lblPrintHistory_Name"),
                    hyLanguageManager.GetText("lblPrintHistory_FilamentCost"),
                    hyLanguageManager.GetText("lblPrintHistory_ElapsedTime"),
                    hyLanguageManager.GetText("lblPrintHistory_Date")
                };
            hyListView.SetColumnText(arrText);
        } // end of UpdateLanguage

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
        }
        #endregion
        #region Form Event

        /// <summary>
        /// Unregisters under the same key that Shown registered, so the manager no longer sends
        /// updates to this form.
        /// </summary>
        private void HyFrmPrintHistory_FormClosed(object sender, FormClosedEventArgs e)
        {
            UnRegisterEditor();
        }

        /// <summary>
        /// Shown comes after Load, so the list may already have been filled through the combo
        /// selection; it is loaded again here anyway.
        /// </summary>
        private void HyFrmPrintHistory_Shown(object sender, EventArgs e)
        {
            RegisterEditor();

            LoadRecentHistory();
        }

        /// <summary>
        /// Asks for up to m_nNumberOfRecordLimit rows, newest first; the view count only sets the
        /// layout, not how many rows are fetched.
        /// </summary>
        private void LoadRecentHistory()
        {
            HyDatabaseManager.GetInstance().ConnectDatabase();

            DataTable columnTable = HyDatabaseManager.GetInstance().LoadRecentHistory(m_nNumberOfRecordLimit, SQLSearchOrder.descending);

            hyListView.LoadRowDataItemFromDataTable(columnTable);

            HyDatabaseManager.GetInstance().DisConnectDatabase();

            // Hidden after every refill, since loading rows may bring the horizontal scroll bar
            // back.
            hyListView.InnerListView.HideHorizontalScrollBar();
        }

        private void HyFrmPrintHistory_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close is always cancelled; hiding the window is left to whoever handles
            // CMD_VIEW_PRINT_HISTORY with false.
            e.Cancel = true;

            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_VIEW_PRINT_HISTORY, false);
        }
        #endregion

        #region Custom Event
        private void hyListView_ItemDoubleClicked(object sender, HyCustomListItemEArgs e)
        {
        }
        /// <summary>
        /// Builds a record from fixed values plus the current print setting, left extruder filament
        /// and selected device, stores it, then reloads the list.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            HyDatabaseManager hyDatabaseManager = HyDatabaseManager.GetInstance();
            hyDatabaseManager.ConnectDatabase();

            #region 들어가는 정보 
            HistoryRecord historyRecord = new HistoryRecord();

            historyRecord.ModelName = "test" + new Random().Next(1, 100).ToString();
            historyRecord.FileName = "test.stl";

            historyRecord.Company = "velvovik";
            historyRecord.Department = "npd";
            historyRecord.Person = "jdoe";

            historyRecord.CubicreatorVersion = "Cubicreator 2.5.0";
            historyRecord.SliceEngineVersion = "1.0";
            historyRecord.FirmwareVersion = "2.0";

            historyRecord.PrintSetting = HyPrintSettingManager.GetInstance().CurrentPrintSetting;

            historyRecord.FilamentProfile = HyPrintSettingManager.GetInstance().LeftExtruderFilament;

            historyRecord.DeviceProfile = HyPrintSettingManager.GetInstance().SelectedDevice;

            historyRecord.MaterialCostLength = 0.1f;
            historyRecord.MaterialCostWeight = 0.1f;

            historyRecord.ExpectedPrintTime = new TimeSpan(1000);
            historyRecord.ElapsedTime = new TimeSpan(1000);
            historyRecord.PrintStart = DateTime.Now;
            historyRecord.PrintEnd = DateTime.Now;
            historyRecord.PrintDate = DateTime.Now;

            historyRecord.PrintPreviewImage = new Bitmap(100, 100);
            #endregion
            // Goes through the same singleton as hyDatabaseManager, so the connection opened above
            // is the one used.
            HyDatabaseManager.GetInstance().AddHistoryRecord(historyRecord);

            hyDatabaseManager.DisConnectDatabase();

            LoadRecentHistory();
        }

        private void cbViewCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no item is selected, and SelectedItem would be null then.
            if (cbViewCount.SelectedIndex != -1)
            {
                int numberOfView = 10;
                HyConvert.TryParse(cbViewCount.SelectedItem.ToString(), out numberOfView);
                NumberOfRecordOnView = numberOfView;

                // change thumbnail size
                ListViewType listViewType = ListViewType.Normal;

                // Checks the field, which the property setter has just assigned; with the items 5,
                // 10 and 20 every choice hits a case. For example, picking "5" gives
                // Large_Thumbnail.
                switch (m_nNumberOfRecordOnView)
                {
                    case 5:
                        listViewType = ListViewType.Large_Thumbnail;
                        break;
                    case 10:
                        listViewType = ListViewType.Normal;
                        break;
                    case 20:
                        listViewType = ListViewType.Detail;
                        break;
                }
                hyListView.SetListViewType(listViewType);
                LoadRecentHistory();
            }
        }

        private void HyFrmPrintHistory_Load(object sender, EventArgs e)
        {
            // Assigning the string selects the matching item and raises SelectedIndexChanged,
            // which loads the list. A stored count other than 5, 10 or 20 matches no item, so
            // nothing is selected and no load happens here.
            cbViewCount.SelectedItem = m_nNumberOfRecordOnView.ToString();
        }

        private void HyFrmPrintHistory_Activated(object sender, EventArgs e)
        {
            // Activation fires each time the form gains focus, so the list is re-queried on every
            // switch back to it.
            LoadRecentHistory();
        }

        private void hyListView_ColumnHeaderClicked(object sender, HyCustomListHeaderClickedEArgs e)
        {
            HyDatabaseManager.GetInstance().ConnectDatabase();

            DataTable columnTable = null;

            // Any order other than Descending, including an unsorted state, asks for ascending
            // order; the row limit stays the same.
            if (e.SortingOrder == SortingOrder.Descending)
            {                
                columnTable = HyDatabaseManager.GetInstance().LoadRecentHistory(m_nNumberOfRecordLimit, SQLSearchOrder.descending);
            }
            else
            {
                columnTable = HyDatabaseManager.GetInstance().LoadRecentHistory(m_nNumberOfRecordLimit, SQLSearchOrder.ascending);
            }

            // A null table leaves the current rows unchanged. Unlike LoadRecentHistory, this path
            // does not hide the horizontal scroll bar.
            if (columnTable != null)
            {
                hyListView.LoadRowDataItemFromDataTable(columnTable);
            }

            HyDatabaseManager.GetInstance().DisConnectDatabase();
        }

        private void hyListView_ListItemMouseDoubleClicked(object sender, HyCustomListItemEArgs e)
        {
            // Reports need the ReportViewer libraries. If they are missing, the notification
            // dialog is shown once, and the check runs again only when it returns OK; otherwise
            // nothing opens.
            if (CheckReportViewerLibraryInGAC() == false)
            {
                HyFrmDependencyNotification frmDepencyNotification = new HyFrmDependencyNotification();
                if (frmDepencyNotification.ShowDialog() == DialogResult.OK)
                {
                    if (CheckReportViewerLibraryInGAC() == false)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }

            HyFrmReportSetting dlg = new HyFrmReportSetting();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // A dialog that returns OK without a setting opens no report.
                if(dlg.m_ReportSetting==null)
                {
                    return;
                }
                this.Cursor = Cursors.WaitCursor;
                HyDatabaseManager hyDatabaseManager = HyDatabaseManager.GetInstance();
                hyDatabaseManager.ConnectDatabase();
                hyDatabaseManager.CurrentHistoryRecord = new HistoryRecord();

                // All three searches use the double-clicked row's database index. The first and
                // third results are read at Rows[0], so each must return at least one row. The
                // connection is closed before the record is built from the tables.
                DataTable dataTable = hyDatabaseManager.SearchHistory(1, DatabaseSearchOption.Index, new object[] { e.DatabaseIndex });
                DataTable previewimage = hyDatabaseManager.SearchHistory(2, DatabaseSearchOption.Index, new object[] { e.DatabaseIndex });
                DataTable reElapsedTime = hyDatabaseManager.SearchHistory(4, DatabaseSearchOption.Index, new object[] { e.DatabaseIndex });

                hyDatabaseManager.DisConnectDatabase();


                HistoryRecord historyRecord = new HistoryRecord();
                
                historyRecord.LoadHistoryRecordFromDataRow(dataTable.Rows[0], previewimage, reElapsedTime.Rows[0]);
                HyFrmReport HyFrmReport = new HyFrmReport();
               
                HyFrmReport.SetReportParameter(historyRecord, dlg.m_ReportSetting);
                // The cursor is restored before Show, so the report opens without the wait cursor.
                this.Cursor = Cursors.Default;
                HyFrmReport.Show();
            }
        }

        /// <summary>
        /// Returns true only when both the Common and WinForms ReportViewer assemblies appear with
        /// major version 11. Other names and versions are ignored, and an empty list gives false.
        /// </summary>
        private bool CheckReportViewerLibraryInGAC()
        {
            bool isFoundAssembliesInGAC1 = false;
            bool isFoundAssembliesInGAC2 = false;
            List<AssemblyName> IsntalledReportViewerDllGAC = new List<AssemblyName>(WinUtil.GetInstalledVersions("Microsoft.ReportViewer"));
            foreach (AssemblyName asmName in IsntalledReportViewerDllGAC)
            {
                if (asmName.Name.Equals("Microsoft.ReportViewer.Common"))
                {
                    if (asmName.Version.Major == 11)
                    {
                        isFoundAssembliesInGAC1 = true;
                    }
                }
                else if (asmName.Name.Equals("Microsoft.ReportViewer.WinForms"))
                {
                    if (asmName.Version.Major == 11)
                    {
                        isFoundAssembliesInGAC2 = true;
                    }
                }
            }

            return isFoundAssembliesInGAC1 && isFoundAssembliesInGAC2;
        }

        #endregion

    } // end of FrmPrintHistory

} // end of namespace
