/*
 * Main window of the 3D printing application. It builds the docked tool windows and loads and
 * saves their layout, fades itself in after start-up, and acts as a registered form editor. Its
 * UpdateStatus receives commands broadcast through HyCommandManager and turns them into showing,
 * hiding or placing forms, serial port handling and print history records. Start-up runs in two
 * stages: the constructor prepares the layout file and remembers a file passed on the command
 * line, then the Load handler initialises the managers, restores the layout, opens that file and
 * may start a background update check. Other processes hand over files through WM_COPYDATA; these
 * are queued in mTaskList and drained later by ProcessTaskList when a WM_GLVIEW_INVALIDATE message
 * with the task wParam arrives. Closing may be refused while the printer is busy; otherwise it
 * saves the layout and releases the managers, and the form then unregisters itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Management;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using System.Net;
using Cubicreator.Engine3D;
using Cubicreator.Engine3D.Model3D;
using WeifenLuo.WinFormsUI.Docking;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.UICore;
using Cubicreator.UIs.UIComponents;
using Cubicreator.UIs;

namespace Cubicreator

{
    /// <summary>
    /// Of the IHyFormEditor members, UpdateStatus does all the work; UpdateLanguage, RefreshStatus
    /// and UpdateTheme have empty bodies here.
    /// </summary>
    public class CubiCreatorMainWindow : Form, IHyFormEditor
    {
        /// <summary>
        /// Selects which part of the current history record SavePrintInformation fills; only
        /// Common, PritSettings and PrintResult have a branch there, and any other value leaves the
        /// record untouched.
        /// </summary>
        public enum PrintInformationType
        {
            Common = 0,
            PritSettings = 1,
            ModelImage = 2,
            PrintResult = 3
        }

        /// <summary>
        /// One request received through WM_COPYDATA: cmd is the message's wParam and strData its
        /// string payload; ProcessCommand acts only on cmd 1, which opens a file.
        /// </summary>
        public struct TASK_DATA
        {
            public int cmd;
            public string strData;

            public TASK_DATA(int _cmd, string _strData)
            {
                cmd = _cmd;
                strData = _strData;
            }
        }

        #region private Variables

        /// <summary>
        /// Key under which the window registers and unregisters itself with HyFormEditorManager;
        /// both calls must use the same string.
        /// </summary>
        private const string HY_FORM_EDITOR_NAME = "frmCubiCreatorMainWindow";

        /// <summary>
        /// Profile folders under the user's Documents folder, computed once per instance when the
        /// window is created; the filament, device and print setting folders are sub-folders of the
        /// first.
        /// </summary>
        public string DEFAULT_PATH_PROFILE = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Cubicreator 2.5\\Profile\\";
        public string DEFAULT_PATH_FILAMENT_PROFILE = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Cubicreator 2.5\\Profile\\Filament\\";
        public string DEFAULT_PATH_DEVICE_PROFILE = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Cubicreator 2.5\\Profile\\Device\\";
        public string DEFAULT_PATH_PRINTSETTING_PROFILE = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Cubicreator 2.5\\Profile\\PrintSetting\\";
        /// <summary>
        /// Default update endpoint; CheckUpdateUsingRestService replaces it with the UpdateServer
        /// value from hm.ini, or writes this default into hm.ini when that value is empty.
        /// </summary>
        private string strUpdateServerAsmxURL = @"http://update.example/UpdateInfoAll.ashx";

        private bool m_bRetryForSlowDeviceBootUp = false;

        //3D Model View
        private HyFrmModelView m_frmModelView = new HyFrmModelView();

        //Model List
        private HyFrmModelList m_frmModelList = new HyFrmModelList();

        //Layer Control
        private HyFrmLayerControl m_frmLayerControl = new HyFrmLayerControl();

        //Printer Control
        private HyFrmPrinterSetting m_frmPrintSetting = new HyFrmPrinterSetting();

        //Printing Status
        private HyFrmPrintingStatus m_frmPrintStatus = new HyFrmPrintingStatus();

        //MyMiniFactory 
        private HyFrmMyMiniFactory m_frmMiniFactoryView = new HyFrmMyMiniFactory();

        /// <summary>
        /// Trace output window, docked at the bottom when tracing is on at start-up or is switched
        /// on by CMD_TRACE_STATE.
        /// </summary>
        private HyFrmOutput m_FrmOutput = new HyFrmOutput();

        public static CubiCreatorMainWindow Main;

        /// <summary>
        /// When true the dock layout is written on close; when false the saved layout file is
        /// deleted, so the next start shows only the model view.
        /// </summary>
        private bool m_SaveLayout = true;
        public volatile Cubicreator.Engine3D.Model3D.GCodeVisual jobVisual;
        private DeserializeDockContent m_deserializeDockContent;

        private string m_strUpdateFileURL = string.Empty;
        /// <summary>
        /// Latest version reported by the server; written on the background worker thread by
        /// _CheckUpdateUsingRestService.
        /// </summary>
        private Version m_LatestVersion = null;
        /// <summary>
        /// Requests queued by WM_COPYDATA and consumed by ProcessTaskList, which clears the list
        /// after running every entry.
        /// </summary>
        private List<CubiCreatorMainWindow.TASK_DATA> mTaskList = new List<TASK_DATA>();

        /// <summary>
        /// Serial link opened by the device plug-in command. Every case that needs the port
        /// elsewhere closes it and sets this back to null first, and the plug-in case closes any
        /// previous link before opening a new one.
        /// </summary>
        private ThirdParty.Util.HySerialUtil m_SerialControl = null;
        /// <summary>
        /// File path from the first command-line argument; LoadScheduledFile opens it once the
        /// managers are ready and then clears it.
        /// </summary>
        private string mScheduledFile;

        /// <summary>
        /// Program type sent as the ProgramType query value of the update request.
        /// </summary>
        private WinUtil.ProgramType m_ProgramTypeForUpdate = WinUtil.ProgramType.Cubicreator2;
        #endregion

        #region constructor

        /// <summary>
        /// Does only work that needs no managers. The splash percentages track progress, and the
        /// dock layout file is put in place before Load reads it. The command-line file is kept for
        /// later, because opening it goes through the command manager that OnMainForm_Loaded
        /// initialises.
        /// </summary>
        public CubiCreatorMainWindow(string[] args)
        {
            InitializeComponent();

            this.BackColor = Color.Black;

            HyFrmSplash.SetLoadPercent(10);

            CheckDockPanelFile();
            HyFrmSplash.SetLoadPercent(20);

            // Callback DockPanel uses while loading the saved layout to turn each stored name into
            // one of the existing form instances.
            m_deserializeDockContent = new DeserializeDockContent(GetContentFromPersistString);

            InitializeExtender();

            HyFrmSplash.SetLoadPercent(30);

            InitializeToolTips();

            HyFrmSplash.SetLoadPercent(40);

            // Only the first argument is used; further arguments are ignored.
            if (args.Length > 0)
            {
                mScheduledFile = (string)args[0].Clone();
            }
        }

        /// <summary>
        /// Called from OnMainForm_Loaded after RegisterEditor. The database is probed by connecting
        /// and, only if that succeeds, disconnecting. UseDatabase is true only when both calls
        /// succeed, and while it is false SavePrintInformation and the print completion case record
        /// no history.
        /// </summary>
        private void InitializeManagers()
        {
            //Command manager가 가장먼저 Init()해야한다.. 커맨드가 등록이 되는 작업을 하고 있는데.. 하지만 다른 함수들이
            //init보다 먼저 불려저서 커맨드 등록이 안된 상태로 lock이 걸려서 무한루프에 빠진다..
            HyCommandManager.GetInstance().Init();

            HyUSBSerialPrint.GetInstance();
            HyFrmImageConvert.GetInstance();
            // Print history records are written while the history file (Option\PrintHistory.dat) opens.
            HyDatabaseManager.GetInstance().UseDatabase = HyDatabaseManager.GetInstance().ConnectDatabase() && HyDatabaseManager.GetInstance().DisConnectDatabase();

            // Undone by AllowMonitorPowerdown in DeinitializeManagers when the window closes.
            WinApi.PreventScreenAndSleep();
        }

        /// <summary>
        /// Seeds the per-user layout file from the copy beside the executable. The Option folder is
        /// created if missing, and the file is copied only when the source exists and no user copy
        /// is present, so a layout saved on an earlier close is never overwritten.
        /// </summary>
        private void CheckDockPanelFile()
        {
            string strSrcPath = Application.StartupPath + "\\" + "DockPanel.config";

            string strOptionPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Cubicreator 2.5\\Option\\";
            if (!System.IO.Directory.Exists(strOptionPath))
                System.IO.Directory.CreateDirectory(strOptionPath);
            if (System.IO.File.Exists(strSrcPath) && !System.IO.File.Exists(strOptionPath + "DockPanel.config")) 
                System.IO.File.Copy(strSrcPath, strOptionPath + "DockPanel.config");
        }
       
        /// <summary>
        /// Called from OnMainForm_Closing after the layout has been saved; it releases the
        /// singletons set up at start-up and allows the monitor to power down again.
        /// </summary>
        private void DeinitializeManagers()
        {
            HyUSBSerialPrint.ReleaseInstance();

            HyFrm3DSetting.ReleaseInstance();

            HyCommandManager.GetInstance().ReleaseInstance();
            WinApi.AllowMonitorPowerdown();
        }

        private void InitializeExtender()
        {
        }

        private void InitializeToolTips()
        {
        }

        private void DefaultStyles()
        {
            refreshStrip();
        }

        private void refreshStrip()
        {
        }

        /// <summary>
        /// Resolves the update endpoint from hm.ini, then runs the check on a BackgroundWorker so
        /// the network calls stay off the UI thread; worker_RunWorkerCompleted reads the result
        /// from m_UpdateVersionInfo afterwards.
        /// </summary>
        private void CheckUpdateUsingRestService()
        {
            string hm_ini_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Cubicreator 2.5\\Option\\hm.ini";
            string strRegisteredServer = WinApi.GetIni(hm_ini_path, "Software", "UpdateServer");
            if (strRegisteredServer != string.Empty)
            {
                strUpdateServerAsmxURL = strRegisteredServer;
            }
            else
            {
                //Server is not registerd on hm.ini => save.
                WinApi.SetIni(hm_ini_path, "Software", "UpdateServer", strUpdateServerAsmxURL);
            }

            // The worker is a local object; its completion event is raised on the thread that
            // started it, here the UI thread, which is why the dialogs can be shown from the
            // completion handler.
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = false;
            worker.DoWork += new DoWorkEventHandler(_CheckUpdateUsingRestService);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Result shared between the worker and its completion handler. Null means nothing to
        /// report, an empty dictionary means report that the program is current, and a filled one
        /// holds the new version's details.
        /// </summary>
        Dictionary<string, string> m_UpdateVersionInfo = null;
        /// <summary>
        /// First asks only for the Version element; the full details, with VersionOnly=False, are
        /// requested only when that version is newer than the running assembly. Any failure is
        /// logged and leaves m_UpdateVersionInfo as it was, including an empty Version value that
        /// Version.Parse rejects.
        /// </summary>
        private void _CheckUpdateUsingRestService(object sender, DoWorkEventArgs args)
        {
            try
            {
                // The enum member name of m_ProgramTypeForUpdate becomes the query value.
                string strRequestURL = string.Format(strUpdateServerAsmxURL + "?ProgramType={0}", m_ProgramTypeForUpdate.ToString());
                string strLatestVersion = GetRestResponseData(strRequestURL, "Version");
                m_LatestVersion = Version.Parse(strLatestVersion);

                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                Version currentVersion = assembly.GetName().Version;

                if (m_LatestVersion > currentVersion)
                {
                    strRequestURL += "&VersionOnly=False";
                    m_UpdateVersionInfo = GetRestResponseData(strRequestURL);
                }
            }
            catch (Exception e)
            {
                HyTrace.WriteLineError(e.Message);
            }
        }

        /// <summary>
        /// Fetches the URL and turns each child of the XML root element into a name/text entry.
        /// Returns null when the response is not text/xml or the root has no children. A repeated
        /// element name makes Dictionary.Add throw, which the caller's catch logs.
        /// </summary>
        private Dictionary<string, string> GetRestResponseData(string strRequestURL)
        {
            Dictionary<string, string> data = null;

            System.Xml.XmlDocument xmlResult = null;

            HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(strRequestURL);
            HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

            if (httpWebResponse.ContentType.StartsWith("text/xml"))
            {
                using (System.IO.Stream strAsmxXml = httpWebResponse.GetResponseStream())
                {
                    xmlResult = new System.Xml.XmlDocument();
                    // With no resolver, external references in the response are not fetched while
                    // it loads.
                    xmlResult.XmlResolver = null;
                    xmlResult.Load(strAsmxXml);
                }
            }

            if (xmlResult == null)
            {
                return null;
            }

            System.Xml.XmlNode rootNode = xmlResult.DocumentElement;
            foreach (System.Xml.XmlNode node in rootNode.ChildNodes)
            {
                if (data == null)
                {
                    data = new Dictionary<string, string>();
                }

                data.Add(node.Name, node.InnerText);
            }
            return data;
        }



        /// <summary>
        /// Same request and parse as the dictionary overload, but returns the text of the first
        /// child of the root whose name equals strKey exactly. Returns an empty string when the
        /// content type is not XML or no child matches.
        /// </summary>
        private string GetRestResponseData(string strRequestURL, string strKey)
        {
            System.Xml.XmlDocument xmlResult = null;

            HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(strRequestURL);
            HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

            if (httpWebResponse.ContentType.StartsWith("text/xml"))
            {
                using (System.IO.Stream strAsmxXml = httpWebResponse.GetResponseStream())
                {
                    xmlResult = new System.Xml.XmlDocument();
                    xmlResult.XmlResolver = null;
                    xmlResult.Load(strAsmxXml);
                }
            }

            if (xmlResult == null)
            {
                return string.Empty;
            }

            System.Xml.XmlNode rootNode = xmlResult.DocumentElement;
            foreach (System.Xml.XmlNode node in rootNode.ChildNodes)
            {
                if (node.Name.Equals(strKey))
                {
                    return node.InnerText;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Runs after the worker finishes. An empty dictionary, set by
        /// CMD_FORM_CHECK_PROGRAM_UPDATE and not replaced by the worker, reports that the program
        /// is current. Filled details open the update dialog; on OK the file at strDestinationPath
        /// is launched and the application exits. A null result, as after an automatic check that
        /// found nothing, shows nothing.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (m_UpdateVersionInfo != null)
            {
                if (m_UpdateVersionInfo.Count == 0)
                {
                    ThirdParty.Platform.WinUtil.ShowMessageBox_Sync(HyLanguageManager.GetInstance().GetText("ALREADY_LATEST_VERSION"));
                }
                else
                {
                    HyFrmUpdateNotification frmNoti = new HyFrmUpdateNotification();
                    frmNoti.UpdateNewVersionInfo(m_UpdateVersionInfo);

                    if (frmNoti.ShowDialog() == DialogResult.OK)
                    {
                        System.Diagnostics.Process fileProcess = new System.Diagnostics.Process();
                        fileProcess.StartInfo.FileName = frmNoti.strDestinationPath;
                        try
                        {
                            // A failure to start the downloaded file is swallowed; the application
                            // still exits below.
                            fileProcess.Start();
                        }
                        catch (Exception)
                        {
                            //ignore..
                        }
                        Application.ExitThread();
                        Application.Exit();
                    }
                }
            }
        }
        #endregion

        #region Event Handling Section

        /// <summary>
        /// Second start-up stage, run once the handle exists. RegisterEditor runs first and the
        /// managers next, before anything that sends commands. Opacity is set to 0 and the fade
        /// timer paused, so the window stays invisible while the layout is built; the fade resumes
        /// only after the splash is closed.
        /// </summary>
        private void OnMainForm_Loaded(object sender, EventArgs e)
        {
            //Register EditorUI Manager
            RegisterEditor();

            InitializeManagers();

            StartTimer();
            PauseTimer();

            HyFrmSplash.SetLoadPercent(60);

            // Same file that CheckDockPanelFile seeded in the constructor.
            string strDockingPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Cubicreator 2.5\\Option\\DockPanel.config";
            InitializeExtender();

            InitializeToolTips();

            DefaultStyles();

            HyFrmSplash.SetLoadPercent(80);

            // Without a stored layout only the model view is shown; the other windows appear when
            // their commands arrive.
            if (System.IO.File.Exists(strDockingPath))
            {
                //이전에 저장한 설정값 불러옴.
                m_DockPanel.LoadFromXml(strDockingPath, m_deserializeDockContent);
            }
            else
            {
                m_frmModelView.Show(m_DockPanel);
            }
            
            // The print status form starts hidden; the printing commands show it later.
            ShowNativeStatusForm(m_frmPrintStatus, false);
            
            HyFrmSplash.SetLoadPercent(90);

            // Keeps the menu check mark in step with a model list that the saved layout restored
            // as visible.
            foreach (DockContent content in m_DockPanel.Contents)
            {
                if (content.ToString().Contains("Cubicreator.UIs.HyFrmModelList") == true && content.IsHidden == false )
                {
                    ToolStripMenuItem tmi = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_MODEL_LIST.ToString()) as ToolStripMenuItem;
                    tmi.Checked = true;
                }
            }

            if ( HyEngineeringSetting.Setting.Trace == true )
            {
                m_FrmOutput.Show(m_DockPanel, DockState.DockBottom);
            }
            else
            {
                HyTrace.SetLevel(System.Diagnostics.TraceLevel.Off);
            }

            // Showing and then hiding attaches the layer control to the dock panel while it stays
            // out of sight; later Show calls reuse that instance.
            m_frmLayerControl.Show(m_DockPanel);
            m_frmLayerControl.Hide();

            ResumeTimer();

            HyFrmSplash.SetLoadPercent(100);
            HyFrmSplash.CloseForm();

            // The title is built as "Cubicreator v{Major}.{Minor}.{Build}", then a display name
            // for three known device codes (empty for any other code), then the raw device code in
            // parentheses.
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            Version version = assembly.GetName().Version;

            String strDKVersion = String.Format("v{0}.{1}.{2}", version.Major, version.Minor, version.Build);

            String strDType = string.Empty;

            switch (HyPrintSettingManager.GetInstance().CurrentPrintSetting.SelectedDevice)
            {
                case "3DP-110F":
                    strDType = "Mireto Single";
                    break;
                case "3DP-210F":
                    strDType = "Mireto Style";
                    break;
                case "3DP-110DS":
                    strDType = "Mireto Dlp";
                    break;
            }
            
            this.Text = String.Format("Cubicreator {0}    {1} ({2})", strDKVersion, strDType, HyPrintSettingManager.GetInstance().CurrentPrintSetting.SelectedDevice);

            // Runs automatically only when enabled in the settings; m_UpdateVersionInfo is still
            // null here, so finding no newer version shows nothing.
            if (HyFrm3DSetting.GetInstnace().UseAutoUpdate == true)
            {
                CheckUpdateUsingRestService();
            }

            // Probes for an attached printer without waiting, then opens any command-line file,
            // then announces that start-up is complete.
            HyCommandManager.GetInstance().NotifyCommandAsync(this, HyCommandType.CMD_COMM_PORT_PLUG_IN, false);
            LoadScheduledFile();
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_QUBICREATOR_STARTED);
            // On the first run the release history is shown modally, and the flag is then cleared
            // so it is not shown again.
            if (ThirdParty.Platform.WinUtil.IsFirstTimeRun() == true)
            {
                HyFrmReleaseHistory dlg = new HyFrmReleaseHistory();
                dlg.ShowDialog();
                ThirdParty.Platform.WinUtil.SetFirstTimeRunFlag(false);
            }
            ForceRefreshTrickForHiDPI();
        }

        private void ForceRefreshTrickForHiDPI()
        {
            // Mono's scroll layout throws at a 1x1 size when a scrolled window (the model explorer)
            // is docked, and the unhandled exception ends the program: the trick is for Windows.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;
            // The size is read first so that, after the 1x1 resize forces a full layout pass, the
            // window is put back exactly as it was.
            Size size = this.Size;
            this.Size = new Size(1, 1);
            this.Refresh();
            this.Size = size;
            this.Refresh();
        }

        /// <summary>
        /// Restores the original device name into the print setting first. A busy printer, meaning
        /// any status but IDLE or NOT_CONNECTED, needs a Yes to go on; No cancels the close and
        /// returns before anything is released. Otherwise the closed command is sent (UpdateStatus
        /// closes the serial port on it), the web view is notified off, the layout is saved or
        /// deleted, and the managers are released.
        /// </summary>
        private void OnMainForm_Closing(object sender, FormClosingEventArgs e)
        {
            if (string.IsNullOrEmpty(HyPrintSettingManager.GetInstance().OriginDeviceName) == false)
                HyPrintSettingManager.GetInstance().CurrentPrintSetting.SelectedDevice = HyPrintSettingManager.GetInstance().OriginDeviceName;

            if (HyUSBSerialPrint.GetInstance().GetPrintingStatus() != _Printer_Status.IDLE && HyUSBSerialPrint.GetInstance().GetPrintingStatus() != _Printer_Status.NOT_CONNECTED)
            {
                DialogResult ret = ThirdParty.Platform.WinUtil.ShowMessageBoxOwnerReturnResult(this, HyLanguageManager.GetInstance().GetText("EXIT_WARNING"), "warning", MessageBoxButtons.YesNo);

                if (ret == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }

            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_QUBICREATOR_CLOSED);

            if(m_frmMiniFactoryView.Visible == true)
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MYMINIFACTORY_WEBVIEW, false);

            string strDockingPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Cubicreator 2.5\\Option\\DockPanel.config";
            if (m_SaveLayout == true)
            {
                m_DockPanel.SaveAsXml(strDockingPath);
            }
            else
            {
                if (System.IO.File.Exists(strDockingPath))
                    System.IO.File.Delete(strDockingPath);
            }
            DeinitializeManagers();
            e.Cancel = false;
        }

        /// <summary>
        /// Runs after closing is accepted. Saving the settings also persists MainWindowSize, which
        /// InitializeComponent binds to the form's ClientSize.
        /// </summary>
        private void OnMainForm_Closed(object sender, FormClosedEventArgs e)
        {
            UnRegisterEditor();
            Cubicreator.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Fade-in: Opacity starts at 0 and each 50 ms tick of m_Timer adds 0.05, so full opacity
        /// is reached after 20 ticks, about one second.
        /// </summary>
        private void StartTimer()
        {
            Opacity = 0.0;
            m_Timer.Enabled = true;
        }
        private void PauseTimer()
        {
            m_Timer.Enabled = false;
        }
        private void ResumeTimer()
        {
            m_Timer.Enabled = true;
        }

        /// <summary>
        /// Clamps to exactly 1.0 because repeated 0.05 steps may overshoot slightly, then stops the
        /// timer so the window stays opaque.
        /// </summary>
        private void OnMainTimerTick(object sender, EventArgs e)
        {
            Opacity += 0.05;
            if (Opacity >= 1.00)
            {
                Opacity = 1.0;
                PauseTimer();
            }
        }
        #endregion

        #region Sub-system(Model/view/..) Controller

        /// <summary>
        /// Finds an open document by its caption. In SystemMdi style the MDI child forms are
        /// searched by Text; in the other styles the dock panel documents are searched by TabText.
        /// Returns null when none matches.
        /// </summary>
        IDockContent FindDocument(string text)
        {
            if (m_DockPanel.DocumentStyle == DocumentStyle.SystemMdi)
            {
                foreach (Form form in MdiChildren)
                    if (form.Text == text)
                        return form as IDockContent;

                return null;
            }
            else
            {
                foreach (IDockContent content in m_DockPanel.Documents)
                    if (content.DockHandler.TabText == text)
                        return content;

                return null;
            }
        }

        /// <summary>
        /// Maps each persist string read from the layout file to the single instance kept in a
        /// field, so restoring a layout never creates second copies. The model view's string may
        /// carry extra comma-separated parts, so only its first part is compared; any other name
        /// gives null.
        /// </summary>
        IDockContent GetContentFromPersistString(string persistString)
        {

            if (persistString == typeof(HyFrmLayerControl).ToString())
                return m_frmLayerControl;
            else if (persistString == typeof(HyFrmModelList).ToString())
                return m_frmModelList;
            else if (persistString == typeof(HyFrmPrintingStatus).ToString())
                return m_frmPrintStatus;

            string[] strings = persistString.Split(',');

            if (strings[0] != typeof(HyFrmModelView).ToString())
                return null;

            m_frmModelView.Text = "Model View";
            return m_frmModelView;
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread the work is posted to
        /// _ShowLayerControlForm, which also sets the close button and hides it in G-code mode; on
        /// the UI thread only the mode and visibility are set. A form never docked before, with
        /// DockState Unknown, is docked on the right; otherwise it returns to its last place.
        /// </summary>
        private void ShowLayerControlForm(bool isGCodeView)
        {
            if (m_frmLayerControl.InvokeRequired)
            {
                this.m_frmLayerControl.BeginInvoke(new Action<bool>(this._ShowLayerControlForm), isGCodeView);
            }
            else
            {
                m_frmLayerControl.SetGCodeSliceMode(isGCodeView);

                if (m_frmLayerControl.IsHidden)
                {
                    if (m_frmLayerControl.DockState == DockState.Unknown)
                    {
                        m_frmLayerControl.Show(m_DockPanel, DockState.DockRight);
                    }
                    else
                    {
                        m_frmLayerControl.Show(m_DockPanel);
                    }
                }
            }
        }

        private void _ShowLayerControlForm(bool isGCodeView)
        {
            m_frmLayerControl.SetGCodeSliceMode(isGCodeView);

            if (isGCodeView)
            {
                m_frmLayerControl.CloseButtonVisible = false;
            }
            else
            {
                m_frmLayerControl.CloseButtonVisible = true;
            }

            if (m_frmLayerControl.IsHidden)
            {
                if (m_frmLayerControl.DockState == DockState.Unknown)
                {
                    m_frmLayerControl.Show(m_DockPanel, DockState.DockRight);
                }
                else
                {
                    m_frmLayerControl.Show(m_DockPanel);
                }
            }
        }

        /// <summary>
        /// Hides the layer control, posting the call to the control's own thread when needed.
        /// </summary>
        private void HideLayerControlForm()
        {
            if (m_frmLayerControl.InvokeRequired)
            {
                this.m_frmLayerControl.BeginInvoke(new Action(this._HideLayerControlForm));
            }
            else
            {
                m_frmLayerControl.Hide();
            }
        }

        private void _HideLayerControlForm()
        {
            m_frmLayerControl.Hide();
        }

        /// <summary>
        /// Marshals to the UI thread before the temperature monitor is shown or hidden.
        /// </summary>
        private void SetTemperatureView(bool bState)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<bool>(this._SetTemperatureView), bState);
            }
            else
            {
                this._SetTemperatureView(bState);
            }
        }

        /// <summary>
        /// Looks up the monitor registered as HyFrmPrintMonitor. Showing creates a new one when
        /// none is registered; hiding does nothing when none exists.
        /// </summary>
        private void _SetTemperatureView(bool bState)
        {
            HyFrmPrintMonitor frmPrintMonitor = HyFormEditorManager.GetInstance().GetEditor("HyFrmPrintMonitor") as HyFrmPrintMonitor;
            if (bState == true)
            {
                if (frmPrintMonitor == null)
                {
                    frmPrintMonitor = new HyFrmPrintMonitor();
                }

                frmPrintMonitor.Show(m_DockPanel);
            }
            else
            {
                if (frmPrintMonitor != null)
                {
                    frmPrintMonitor.Hide();
                }
            }
        }

        /// <summary>
        /// Shows or hides a docked form from any thread, posting to _ShowNativeStatusForm when
        /// needed.
        /// </summary>
        private void ShowNativeStatusForm(DockContent oForm, bool bState)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<DockContent, bool>(this._ShowNativeStatusForm), oForm, bState);
            }
            else
            {
                this._ShowNativeStatusForm(oForm, bState);
            }
        }

        /// <summary>
        /// Before showing, the left extruder and bed temperatures are copied into the print status
        /// form, whichever form is passed in. Hiding is skipped when the form is already hidden.
        /// </summary>
        private void _ShowNativeStatusForm(DockContent oForm, bool bState)
        {
            if (bState == true)
            {
                m_frmPrintStatus.m_nExtruderTemp = HyPrintSettingManager.GetInstance().LeftExtruder_Temp;
                m_frmPrintStatus.m_nBedTemp = HyPrintSettingManager.GetInstance().BedTemp;

                oForm.Show(m_DockPanel);
            }
            else
            {
                if (oForm.IsHidden == false)
                {
                    oForm.Hide();
                }
            }
        }
        
        #endregion

        #region implement IHyFormEditor

        /// <summary>
        /// Fills parts of HyDatabaseManager's current history record; the database write itself
        /// happens in the print completion case. Returns at once when the start-up probe failed.
        /// Common and PritSettings are filled when a print starts or sliced G-code is saved, and
        /// PrintResult when the print completes.
        /// </summary>
        private void SavePrintInformation(PrintInformationType type, object[] param)
        {
            if(HyDatabaseManager.GetInstance().UseDatabase == false)
            {
                return;
            }

            string strIniValue = string.Empty;
            string strIniFileName = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Cubicreator 2.5\\Option\\hm.ini";

            HistoryRecord history = HyDatabaseManager.GetInstance().CurrentHistoryRecord;

            switch (type)
            {
                case PrintInformationType.Common:
                    {
                        Hy3DControl context = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                        Hy3DView view = context.Get3DView();

                        //set model name
                        history.ModelName = string.Empty;
                        history.FileName = string.Empty;

                        List<Hy3DPrintModel> models = view.GetPrintModels(false);
                        // Model names and file names are joined with commas, with no trailing
                        // comma: models a and b give "a,b", and with no models both fields stay
                        // empty.
                        for(int i = 0; i < models.Count; i++)
                        {
                            history.ModelName += models[i].Name;
                            history.FileName += models[i].Filename;

                            if(i != models.Count - 1)
                            {
                                history.ModelName += ",";
                                history.FileName += ",";
                            }
                        }

                        //set user informatioin
                        strIniValue = WinApi.GetIni(strIniFileName, "software", "company");
                        // Company, department and person are read from the software section of
                        // hm.ini and trimmed.
                        history.Company = strIniValue.Trim();

                        strIniValue = WinApi.GetIni(strIniFileName, "software", "department");
                        history.Department = strIniValue.Trim();

                        strIniValue = WinApi.GetIni(strIniFileName, "software", "person");
                        history.Person = strIniValue.Trim();

                        //set cubicreator information
                        System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                        Version version = assembly.GetName().Version;
                        // Stored as the assembly name followed by a capital-V major.minor.build
                        // string; the revision number is dropped.
                        String strDKVersion = String.Format("V{0}.{1}.{2}", version.Major, version.Minor, version.Build);

                        history.CubicreatorVersion = string.Format("{0} {1}", assembly.GetName().Name, strDKVersion);

                        //set firmware information
                        if(string.IsNullOrEmpty(HyPrintSettingManager.GetInstance().FirmwareVersion) == true)
                        {
                            // An empty firmware version is recorded as Unknown.
                            history.FirmwareVersion = "Unknown";
                        }
                        else
                        {
                            history.FirmwareVersion = HyPrintSettingManager.GetInstance().FirmwareVersion;
                        }

                    }
                    break;

                case PrintInformationType.PritSettings:
                    {
                        history.PrintSetting = HyPrintSettingManager.GetInstance().CurrentPrintSetting;
                        history.FilamentProfile = HyPrintSettingManager.GetInstance().LeftExtruderFilament;
                        history.DeviceProfile = HyPrintSettingManager.GetInstance().SelectedDevice;
                        
                    }
                    break;

                case PrintInformationType.PrintResult:
                    {
                        // The result is recorded only when there are exactly six values, in this
                        // order: filament length, weight, estimated time, elapsed time, start and
                        // end. Any other count leaves the record unchanged. Elements 2 and 3 are
                        // cast directly, so they must be TimeSpan values.
                        if (param != null && param.Length == 6)
                        {
                            //set print information
                            history.MaterialCostLength = Convert.ToSingle(param[0]);
                            history.MaterialCostWeight = Convert.ToSingle(param[1]);
                            history.ExpectedPrintTime = (TimeSpan)param[2];
                            history.ElapsedTime = (TimeSpan)param[3];
                            history.PrintStart = Convert.ToDateTime(param[4]);
                            history.PrintEnd = Convert.ToDateTime(param[5]);

                            // PrintDate is the time this result is recorded, not the start or end
                            // passed in.
                            history.PrintDate = DateTime.Now;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Command dispatcher for this window. Most cases read arrArgs[0] and cast it straight to
        /// bool or another type, so the sender must pass that argument; only CMD_POPUP_PRINTOPTIONS
        /// accepts null arguments. Cases run on the calling thread; the helpers that may be reached
        /// off the UI thread marshal themselves.
        /// </summary>
        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
#region private vaiables
            // Locals used by several cases are declared once here because all cases share one
            // scope.
            bool bState;
            string strFileName;

            ToolStripMenuItem tsiExplore;
            OpenFileDialog openDlg;
            HyFrmFWInstall dlg;

            //Printer Control Setting
            string strSaved;

            bool bval = false;
#endregion

            switch (eCommand)
            {
                case HyCommandType.CMD_QUBICREATOR_CLOSED:
                    // On the closed command the serial link is released and the field cleared.
                    if (m_SerialControl != null)
                    {
                        m_SerialControl.ClosePort();
                        m_SerialControl = null;
                    }
                    break;

                case HyCommandType.CMD_QUBICREATOR_QUIT:
                    // Shows the graphics driver message, then ends the message loop and the
                    // application.
                    ThirdParty.Platform.WinUtil.ShowMessageBoxParent("Graphic Driver not support OpenGl Acceleration. Check Graphic driver installed.");
                    Application.ExitThread();
                    Application.Exit();
                    break;

                case HyCommandType.CMD_FORM_MOVE:
                    {
                    }
                    break;
                case HyCommandType.CMD_FORM_MODEL_EXPLORER_ACTIVITE:
                    {
                        // While the model explorer is active KeyPreview is off, so the form's own
                        // key handlers do not see keys before the explorer does.
                        bval = (bool)arrArgs[0];
                        this.KeyPreview = !bval;
                    }
                    break;

                case HyCommandType.CMD_MODELLIST_OPEN:
                    {
                        // Toggles the model list together with its menu check mark; the first time
                        // it is shown it docks on the left, and later it returns to its last
                        // position.
                        tsiExplore = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_MODEL_LIST.ToString()) as ToolStripMenuItem;

                        if (m_frmModelList.Visible == true)
                        {
                            m_frmModelList.Hide();
                            tsiExplore.Checked = false;
                        }
                        else
                        {
                            if (m_frmModelList.DockState == DockState.Unknown)
                            {
                                m_frmModelList.Show(m_DockPanel, DockState.DockLeft);
                            }
                            else
                            {
                                m_frmModelList.Show(m_DockPanel);
                            }

                            tsiExplore.Checked = true;
                        }
                    }
                    break;

                case HyCommandType.CMD_MODEL_PREVIEW_STARTED:
                    strFileName = (string)arrArgs[0];

                    // Only the PREVIEW argument opens the layer control, and it opens it in G-code
                    // mode.
                    if (strFileName.Equals("PREVIEW") == true)
                    {
                        ShowLayerControlForm(true);
                    }
                    break;

                case HyCommandType.CMD_VIEW_MODELING:
                    // Switching to a modelling view hides the layer control through the shared
                    // show/hide path; the shaded edge and point views below do the same.
                    ShowNativeStatusForm(m_frmLayerControl, false);
                    break;

                case HyCommandType.CMD_VIEW_LAYER_CONTROL:
                    {
                        bval = (bool)arrArgs[0];
                        if (bval == true)
                        {
                            ShowLayerControlForm(false);
                        }
                        else
                        {
                            HideLayerControlForm();
                        }
                    }
                    break;

                case HyCommandType.CMD_VIEW_SHADED_EDGE:
                    ShowNativeStatusForm(m_frmLayerControl, false);
                    break;

                case HyCommandType.CMD_VIEW_SHADED_POINT:
                    ShowNativeStatusForm(m_frmLayerControl, false);
                    break;

                case HyCommandType.CMD_VIEW_SLICING:
                    // Entering the slicing view asks the support editor to close by sending its
                    // update command with false.
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE, false);
                    break;

                    
                case HyCommandType.CMD_IMAGE_CONVERT:
                    if (HyFrmImageConvert.GetInstance().Visible == false)
                    {
                        // Centred on the main window: with the window at X 100 and 1280 wide and a
                        // dialog 400 wide, X is 100 + 640 - 200 = 540; Y follows the same formula.
                        HyFrmImageConvert.GetInstance().Location = new Point(this.Location.X + this.Width / 2 - HyFrmImageConvert.GetInstance().Width / 2,
                                                                this.Location.Y + this.Height / 2 - HyFrmImageConvert.GetInstance().Height / 2);
                        HyFrmImageConvert.GetInstance().Show(this);
                    }
                    break;
                case HyCommandType.CMD_FORM_SETTING_LOAD:
                    // True shows the settings window centred when it is hidden; false hides it
                    // when it is visible; the other two combinations do nothing.
                    bval = (bool)arrArgs[0];

                    if (HyFrm3DSetting.GetInstnace().Visible == false)
                    {
                        if (bval == true)
                        {
                            HyFrm3DSetting.GetInstnace().Location = new Point(this.Location.X + this.Width / 2 - HyFrm3DSetting.GetInstnace().Width / 2,
                                                                    this.Location.Y + this.Height / 2 - HyFrm3DSetting.GetInstnace().Height / 2);
                            HyFrm3DSetting.GetInstnace().Show(this);
                        }
                    }
                    else
                    {
                        if (bval == false)
                        {
                            HyFrm3DSetting.GetInstnace().Hide();
                        }
                    }
                    break;

                case HyCommandType.CMD_FORM_QUICKGUIDE:
                    {
                        HyFrmQuickGuide frmQuickGuide = new HyFrmQuickGuide();
                        frmQuickGuide.Show();
                    }
                    break;

                case HyCommandType.CMD_FORM_APPINFO:
                    {
                        HyFrmSWInfo frmSWInfo = new HyFrmSWInfo();
                        frmSWInfo.Show();
                    }
                    break;

                case HyCommandType.CMD_VIEW_PRINT_HISTORY:
                    {
                        // The print history form is looked up by its registered name and created
                        // only when none is registered.
                        HyFrmPrintHistory frmPrintHistory = HyFormEditorManager.GetInstance().GetEditor("HyFrmPrintHistory") as HyFrmPrintHistory;
                        bval = (bool)arrArgs[0];
                        if (bval == true)
                        {
                            if (frmPrintHistory == null)
                            {
                                frmPrintHistory = new HyFrmPrintHistory();
                            }
                            frmPrintHistory.Show();
                        }
                        else
                        {
                            if (frmPrintHistory != null)
                            {
                                frmPrintHistory.Hide();
                            }
                        }
                    }
                    break;

                case HyCommandType.CMD_TEMPERATURE_GRAPHIC_UPDATE:
                    {
                        bState = (bool)arrArgs[0];
                        SetTemperatureView(bState);
                    }
                    break;

                case HyCommandType.CMD_MYMINIFACTORY_WEBVIEW:
                    {
                        // Opening the web view records which side windows were visible and whether
                        // the layer control was in G-code mode, then closes them through their own
                        // commands. Closing hides the web view, reopens what was recorded and
                        // resets the toolbar toggle. CMD_MODELLIST_OPEN toggles, so it is sent
                        // only when the list was visible before.
                        bval = (bool)arrArgs[0];
                        if (bval == true)
                        {
                            if (m_frmModelList.Visible == true)
                            {
                                m_frmMiniFactoryView.PreviousModelExplorerVisibleState = true;
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_OPEN);
                            }
                            else
                            {
                                m_frmMiniFactoryView.PreviousModelExplorerVisibleState = false;
                            }

                            if (m_frmLayerControl.Visible == true)
                            {
                                m_frmMiniFactoryView.PreviousLayerControlVisibleState = true;
                                m_frmMiniFactoryView.LayerControlGCodeViewState = m_frmLayerControl.GetGcodeSliceMode();
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_VIEW_LAYER_CONTROL, false);
                            }
                            else
                            {
                                m_frmMiniFactoryView.PreviousLayerControlVisibleState = false;
                                m_frmMiniFactoryView.LayerControlGCodeViewState = false;
                            }

                            // A form not yet docked as a document is placed as one; otherwise it
                            // is shown where it already is.
                            if (m_frmMiniFactoryView.DockState != DockState.Document)
                            {
                                m_frmMiniFactoryView.Show(m_DockPanel, DockState.Document);
                            }
                            else
                            {
                                m_frmMiniFactoryView.Show(m_DockPanel);
                            }
                        }
                        else
                        {
                            m_frmMiniFactoryView.Hide();

                            if (m_frmMiniFactoryView.PreviousModelExplorerVisibleState == true)
                            {
                                m_frmMiniFactoryView.PreviousModelExplorerVisibleState = false;
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_OPEN);
                            }

                            if (m_frmMiniFactoryView.PreviousLayerControlVisibleState == true)
                            {
                                // G-code mode is restored by sending CMD_VIEW_SLICING rather than
                                // by reopening the layer control directly.
                                if (m_frmMiniFactoryView.LayerControlGCodeViewState == true)
                                {
                                    m_frmMiniFactoryView.LayerControlGCodeViewState = false;
                                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_VIEW_SLICING);
                                }
                                else
                                {
                                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_VIEW_LAYER_CONTROL, true);
                                }
                                m_frmMiniFactoryView.PreviousLayerControlVisibleState = false;
                            }

                            HyButtonToggle miniFactoryButton = HyToolBarManager.GetInstance().FindButton(HyButtonAction.OPEN_MINIFACTORY_VIEW) as HyButtonToggle;
                            miniFactoryButton.Toggle = false;
                        }
                    }
                    break;

                case HyCommandType.CMD_POPUP_PRINTOPTIONS_CHANGED:
                    {
                    }
                    break;

                case HyCommandType.CMD_POPUP_PRINTOPTIONS:
                    {
                        // With no arguments the print settings window is shown; otherwise
                        // arrArgs[0] decides between showing and hiding.
                        bool bVisibled = true;

                        if (arrArgs == null)
                        {
                            bVisibled = true;
                        }
                        else
                        {
                            bVisibled = (bool)arrArgs[0];
                        }

                        if (bVisibled == true)
                        {
                            if (m_frmPrintSetting.Visible == false)
                            {
                                m_frmPrintSetting.Location = new Point(this.Location.X + this.Size.Width / 2 - m_frmPrintSetting.Size.Width / 2,
                                                                        this.Location.Y + this.Size.Height / 2 - m_frmPrintSetting.Size.Height / 2);
                                m_frmPrintSetting.Show(this);
                            }
                        }
                        else
                        {
                            m_frmPrintSetting.Hide();
                        }
                    }
                    break;

                case HyCommandType.CMD_SLICE_GCODE:
                    {
                        strSaved = arrArgs[0] as String;

                        // History fields are prepared only when the slice work type is a save;
                        // other slice work types are ignored here.
                        HySliceManager.HySliceWorkType eSliceType = HySliceManager.DetermineSliceWorkType(strSaved);
                        switch (eSliceType)
                        {
                            case HySliceManager.HySliceWorkType.SLICE_WORK_TYPE_SAVE:
                                {
                                    SavePrintInformation(PrintInformationType.Common, null);
                                    SavePrintInformation(PrintInformationType.PritSettings, null);
                                }
                                break;
                        }
                    }
                    break;

                case HyCommandType.CMD_FW_FORM_OPEN:
                    // The dialog is disposed in the finally block, also on the early returns when
                    // the user cancels or no file name is set.
                    openDlg = new OpenFileDialog();
                    try
                    {
                        openDlg.Multiselect = false;
                        openDlg.DefaultExt = "hex";
                        openDlg.Filter = "Hex-Files|*.hex";
                        openDlg.Title = "Install Firmware";
                        if (openDlg.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                        if (openDlg.FileName == "")
                        {
                            return;
                        }

                        // The serial link is closed before the firmware installer is opened with
                        // the chosen file.
                        if (m_SerialControl != null)
                        {
                            m_SerialControl.ClosePort();
                            m_SerialControl = null;
                        }

                        // An installer already registered as HyFrmFWInstall is reused and given
                        // the new file; otherwise a new one is created with this window as its
                        // owner.
                        dlg = HyFormEditorManager.GetInstance().GetEditor("HyFrmFWInstall") as HyFrmFWInstall;
                        if (dlg == null)
                        {
                            dlg = new HyFrmFWInstall(openDlg.FileName);
                            dlg.Show(this);
                        }
                        else
                        {
                            dlg.SetFirmwareFile(openDlg.FileName);
                            dlg.Show();
                        }

                    }
                    finally
                    {
                        if (openDlg != null)
                        {
                            openDlg.Dispose();
                        }
                    }
                    break;

                case HyCommandType.CMD_FW_UPDATE_REQUEST:
                    // Firmware update requests and slicing for print also release the serial link.
                    if (m_SerialControl != null)
                    {
                        m_SerialControl.ClosePort();
                        m_SerialControl = null;
                    }
                    break;

                case HyCommandType.CMD_SLICING_FOR_PRINT:
                    if (m_SerialControl != null)
                    {
                        m_SerialControl.ClosePort();
                        m_SerialControl = null;
                    }
                    break;

                case HyCommandType.CMD_COMM_MIRETO_PLUGIN:
                    // arrArgs[1] must hold the port name. Any previous link is closed, a new one
                    // is opened on that port, and the device name and firmware version are
                    // requested over it.
                    if (m_SerialControl != null)
                    {
                        m_SerialControl.ClosePort();
                    }
                    m_SerialControl = new ThirdParty.Util.HySerialUtil();
                    m_SerialControl.OpenPort(arrArgs[1].ToString());
                    m_SerialControl.RequestDeviceNameByUSB();
                    m_SerialControl.RequestDeviceVersionByUSB();
                    break;

                case HyCommandType.CMD_COMM_MIRETO_UNPLUGIN:
                    {
                        // Losing the connection while printing, heating or auto tilting stops the
                        // print, marks the printer NOT_CONNECTED and warns the user. In every case
                        // the connected device is cleared and the firmware version is set to ---.
                        HyPrintSettingManager printSettingManager = HyPrintSettingManager.GetInstance();

                        if (HyUSBSerialPrint.GetInstance().GetPrintingStatus() == _Printer_Status.PRINTING ||
                            HyUSBSerialPrint.GetInstance().GetPrintingStatus() == _Printer_Status.HEATING ||
                            HyUSBSerialPrint.GetInstance().GetPrintingStatus() == _Printer_Status.AUTO_TILTING)
                        {
                            HyUSBSerialPrint.GetInstance().PrintStop(false, false);
                            HyUSBSerialPrint.GetInstance().Status = _Printer_Status.NOT_CONNECTED;
                            ThirdParty.Platform.WinUtil.ShowMessageBoxOwner(this, "Usb connection lost", "Usb connection", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }

                        printSettingManager.CurrentPrintSetting.ConnectedDevice = string.Empty;
                        printSettingManager.FirmwareVersion = "---";
                    }
                    break;

                case HyCommandType.CMD_COMM_PRINTING_STARTED:

                    // History fields are filled at print start, so the completion case only has to
                    // add the result; the status form is shown and the layer control hidden.
                    SavePrintInformation(PrintInformationType.Common, null);
                    SavePrintInformation(PrintInformationType.PritSettings, null);

                    ShowNativeStatusForm(m_frmPrintStatus, true);
                    ShowNativeStatusForm(m_frmLayerControl, false);

                    break;

                case HyCommandType.CMD_COMM_PRINTING_STOP_ASYNC:
                    {
                    }
                    break;

                case HyCommandType.CMD_COMM_PRINTING_STOPPED:
                    {
                        ShowNativeStatusForm(m_frmPrintStatus, false);
                    }
                    break;

                case HyCommandType.CMD_COMM_PRINTING_COMPLETED:
                    {
                        // arrArgs[0] must be the monitoring data. The real print time is the time
                        // since m_StartedTime. Length is the sum of both costs divided by 1000,
                        // and weight is pi times radius squared times length times density times
                        // 1e6. Costs totalling 5000 give 5.00; a diameter of 1.75 gives radius
                        // 0.000875, and with density 1.24 the weight is about 14.91, shown as
                        // "5.00 m / 14.91 g".
                        _Printer_MonitoringData mon_data = (_Printer_MonitoringData)arrArgs[0];

                        TimeSpan local_time = DateTime.Now - mon_data.m_StartedTime;

                        string real_print_time = ThirdParty.Platform.WinUtil.ConvertTimeSpanToTimeString(local_time, true);

                        double total_filament = (mon_data.m_Filament1Cost + mon_data.m_Filament2Cost) / 1000.0;
                        double radius = HyPrintSettingManager.GetInstance().FilamentDiameter / 1000f / 2.0f;
                        double density = HyPrintSettingManager.GetInstance().FilamentDensity;
                        double total_weight = HyMath.PI * radius * radius * total_filament * density * 1000000;

                        string filament_cost = string.Format("{0:0.00} m / {1:0.00} g", total_filament, total_weight);


                        string msg = HyLanguageManager.GetInstance().GetText("MSG_PRINTEND");
                        msg += "\r\n\r\nFilament Cost : " + filament_cost;
                        msg += "\r\nEstimated Time : " + ThirdParty.Platform.WinUtil.ConvertTimeSpanToTimeString(mon_data.m_EstimatedTime, true);
                        msg += "\r\nPrinting Time : " + real_print_time;
                        msg += "\r\nStarted Time : " + mon_data.m_StartedTime.ToString();
                        msg += "\r\nCompleted Time : " + DateTime.Now.ToString();

                        // The record is saved only when the database is in use, and not when the
                        // print came from saved G-code; the connection is opened just for the save
                        // and closed again.
                        HyDatabaseManager oDBmanager = HyDatabaseManager.GetInstance();
                        if (oDBmanager.UseDatabase == true)
                        {
                            object[] param = new object[6];

                            param[0] = total_filament;
                            param[1] = total_weight;
                            param[2] = mon_data.m_EstimatedTime;
                            param[3] = local_time;
                            param[4] = mon_data.m_StartedTime;
                            param[5] = DateTime.Now;

                            SavePrintInformation(PrintInformationType.PrintResult, param);
                            HyDatabaseManager.GetInstance().ConnectDatabase();
                            
                            if (HyModeManager.GetInstance().IsReadyToPrintBySavedGCode == false)
                                HyDatabaseManager.GetInstance().SaveCurrentHistoryRecord();
                            HyDatabaseManager.GetInstance().DisConnectDatabase();
                        }


                        ThirdParty.Platform.WinUtil.ShowMessageBoxParent(msg, "Printing completed", MessageBoxButtons.OK, MessageBoxIcon.Information);


                        // The print status form is hidden once the completion message call
                        // returns.
                        ShowNativeStatusForm(m_frmPrintStatus, false);
                    }
                    break;
                case HyCommandType.CMD_COMM_PRINTING_PAUSED:
                    break;

                case HyCommandType.CMD_COMM_PRINTING_RESUMED:
                    break;

                case HyCommandType.CMD_COMM_MONITORING:
                    {
                    }
                    break;
                case HyCommandType.CMD_COMM_MONITORING_TEMP:
                    {

                        break;
                    }
                case HyCommandType.CMD_COMM_FILAMENT_LOSTED:
                    {

                    }
                    break;

                case HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE:
                    // The support editor is shown once and tracked by IsShow. It is placed after
                    // Show, at the main window's X plus the model view's X and 60 pixels below the
                    // dock panel's top. For example, a window at (100, 50), model view X 0 and
                    // dock panel Y 100 give (100, 210).
                    bval = (bool)arrArgs[0];

                    if (bval == true)
                    {
                        if (HyFrmSupportEditor.GetInstance().IsShow == false)
                        {
                            HyFrmSupportEditor.GetInstance().Show(this);
                            HyFrmSupportEditor.GetInstance().IsShow = true;

                            HyFrmSupportEditor.GetInstance().Location = new Point(this.Location.X + m_frmModelView.Location.X,
                                                                    this.Location.Y + m_DockPanel.Location.Y + 60);

                        }
                    }
                    else
                    {
                        if (bval == false)
                        {
                            if (HyFrmSupportEditor.GetInstance().IsShow == true)
                            {
                                HyFrmSupportEditor.GetInstance().Hide();
                                HyFrmSupportEditor.GetInstance().IsShow = false;
                            }
                        }
                    }
                    break;

                case HyCommandType.CMD_CANCEL:
                    break;

                case HyCommandType.CMD_MESSAGE_INFORMATION:
                    break;

                case HyCommandType.CMD_DEVICE_CHANGED:
                    {
                        //Update Bed-Information
                        //There is chance to be called printSetting is applied.
                        Hy3DControl oParentControl = HyModeManager.GetInstance().GetContext() as Hy3DControl;

                        // After a device change the bed frame, boundary state and platform size
                        // are refreshed first; the modelling view, auto-positioning, G-code dirty
                        // flag and view centring commands then follow in that order.
                        oParentControl.BedModel.UpdateBedFrame();
                        oParentControl.Invalidate(false);
                        oParentControl.UpdateModelBoundaryState();
                        oParentControl.Get3DView().GetSliceModel().UpdatePlatformSize();

                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_VIEW_MODELING);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_AUTOPOSITION_REQ);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_VIEW_CENTER);

                    }
                    break;
                case HyCommandType.CMD_UPDATE_BEDSIZE:
                    {
                        Hy3DControl oParentControl = HyModeManager.GetInstance().GetContext() as Hy3DControl;

                        // Same refresh as a device change, without the follow-up commands.
                        oParentControl.BedModel.UpdateBedFrame();
                        oParentControl.Invalidate(false);
                        oParentControl.UpdateModelBoundaryState();
                        oParentControl.Get3DView().GetSliceModel().UpdatePlatformSize();
                    }
                    break;
                case HyCommandType.CMD_PRINT_STATUS_UPDATE:
                    {
                        bState = (bool)arrArgs[0];

                        ShowNativeStatusForm(m_frmPrintStatus, bState);

                    }
                    break;

                case HyCommandType.CMD_FORM_REPORT_PROBLEM:
                    {
                        HyFrmReportProblem frmReportProblem = new HyFrmReportProblem();
                        frmReportProblem.Show();
                    }
                    break;

                case HyCommandType.CMD_OPEN_WHATS_NEW_DIALOG:
                    {
                        HyFrmReleaseHistory frmReleaseHistory = new HyFrmReleaseHistory();
                        frmReleaseHistory.ShowDialog();
                    }
                    break;

                case HyCommandType.CMD_TRACE_STATE:
                    {
                        // Tracing on sets the verbose level and docks the output window at the
                        // bottom; tracing off turns the level off and hides the window.
                        bool isTraceOn = (bool)arrArgs[0];
                        if (isTraceOn == true)
                        {                            
                            HyTrace.SetLevel(TraceLevel.Verbose);
                            m_FrmOutput.Show(m_DockPanel, DockState.DockBottom);
                        }
                        else
                        {                            
                            HyTrace.SetLevel(TraceLevel.Off);
                            m_FrmOutput.Hide();
                        }
                    }
                    break;

                case HyCommandType.CMD_FORM_CHECK_PROGRAM_UPDATE:
                    {
                        // The empty dictionary makes the completion handler report the program as
                        // current when no newer version is found, which an automatic check does
                        // not do.
                        m_UpdateVersionInfo = new Dictionary<string, string>() { };

                        CheckUpdateUsingRestService();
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

        /// <summary>
        /// Called first in OnMainForm_Loaded; UnRegisterEditor undoes it in OnMainForm_Closed.
        /// </summary>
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

        private void OnResize(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Broadcasts the new location and size on every move.
        /// </summary>
        private void OnFormMove(object sender, System.EventArgs e)
        {
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FORM_MOVE, this.Location, this.Size);
        }

#endregion

        /// <summary>
        /// A visible layer control gets the key first. Only when it does not handle the key does
        /// the shortcut manager try its key-down binding, and Handled is set from whichever result
        /// applies.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            bool bResult = false;

            if (m_frmLayerControl != null && !m_frmLayerControl.IsHidden)
            {
                bResult = m_frmLayerControl.ExecuteKeyCode(e.Modifiers, e.KeyCode);
            }

            if (bResult == false)
            {
                bResult = HyShortcutManager.GetInstance().ExecuteKeyCode(e.Modifiers, e.KeyCode, HyShortcutManager.KeyEventType.KeyDown);
            }

            e.Handled = bResult;
        }

        /// <summary>
        /// Runs once during Load; the path is then cleared, so the file is never opened twice.
        /// </summary>
        private void LoadScheduledFile()
        {
            if (mScheduledFile != null)
            {
                string[] files = { mScheduledFile };
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_FILE_OPEN, files);

                mScheduledFile = null;
            }
        }

        /// <summary>
        /// Key releases go straight to the shortcut manager's key-up bindings.
        /// </summary>
        private void CubiCreatorMainWindow_KeyUp(object sender, KeyEventArgs e)
        {            
            bool bResult = false;

            bResult = HyShortcutManager.GetInstance().ExecuteKeyCode(e.Modifiers, e.KeyCode, HyShortcutManager.KeyEventType.KeyUp);

            e.Handled = bResult;
        }

        /// <summary>
        /// Command 1 brings the window to the front and opens the file. In print draw mode a
        /// warning is shown instead and that task is dropped. Other command numbers are ignored.
        /// </summary>
        private void ProcessCommand(TASK_DATA taskData)
        {
            const int COMMAND_OPEN_FILE = 1;

            switch (taskData.cmd)
            {
                case COMMAND_OPEN_FILE:
                    WinUtil.ForceWindowToForeground(this.Handle);
                    if (HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_PRINT)
                    {
                        ThirdParty.Platform.WinUtil.ShowMessageBoxParent(HyLanguageManager.GetInstance().GetText("MSG_WARNING_OPENFILE"));
                        return;
                    }

                    string[] files = { taskData.strData };

                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_FILE_OPEN, files);
                    break;
            }
        }

        /// <summary>
        /// Count is read on every pass, so entries added while a task runs are handled in the same
        /// drain. The list is cleared afterwards, which also discards tasks that ProcessCommand
        /// refused.
        /// </summary>
        private void ProcessTaskList()
        {
            if (mTaskList != null)
            {
                for (int i = 0; i < mTaskList.Count; i++)
                {
                    TASK_DATA taskData = mTaskList[i];                    
                    ProcessCommand(taskData);
                }

                mTaskList.Clear();
            }
        }

        /// <summary>
        /// Intercepts a few messages and always passes every message on to base.WndProc afterwards.
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            const int WM_ACTIVATEAPP = 0x001C;
            const int WM_COPYDATA = 0x004A;
            const int WM_GLVIEW_INVALIDATE = 0x0401;
            const int WM_DEVICE_CHANGED = 0x0219;
            const int WPARAM_GLVIEW_INVALIDATE_UPDATE_SLICE_AFTER_FILAMENT_CHANGE_DLG = 4;

            switch (m.Msg)
            {
                case WM_ACTIVATEAPP:
                    {
                        // Repaints the window when the application is activated.
                        this.Invalidate();
                    }
                    break;

                case WM_GLVIEW_INVALIDATE:
                    {
                        int nId = (int)m.WParam;

                        // Only this wParam drains the task queue.
                        if (nId == WPARAM_GLVIEW_INVALIDATE_UPDATE_SLICE_AFTER_FILAMENT_CHANGE_DLG)
                        {
                            ProcessTaskList(); //이 시점에서 Task processing이 곳.
                        }
                    }
                    break;

                case WM_COPYDATA:
                    {
                        // wParam carries the command number and the COPYDATASTRUCT in lParam
                        // carries the string. The entry is queued rather than handled here, and
                        // PostProcessTask is asked to have it processed later.
                        long lnWParam = (long)m.WParam;

                        int cmd = (int)lnWParam;

                        WinApi.COPYDATASTRUCT my_cds = (WinApi.COPYDATASTRUCT)m.GetLParam(typeof(WinApi.COPYDATASTRUCT));
                        mTaskList.Add(new TASK_DATA(cmd, (string)my_cds.lpData.Clone()));

                        RemoteController.PostProcessTask(WPARAM_GLVIEW_INVALIDATE_UPDATE_SLICE_AFTER_FILAMENT_CHANGE_DLG, 0);
                    }
                    break;

                case WM_DEVICE_CHANGED:
                    {
                        const int DBT_DEVNODES_CHANGED = 0x0007;
                        int wParam = m.WParam.ToInt32();
                        switch (wParam)
                        {
                            // On a device node change the toolbar's connection state decides the
                            // direction: when it shows connected an unplug is reported, otherwise
                            // a plug-in probe runs; both are sent asynchronously.
                            case DBT_DEVNODES_CHANGED:
                                {
                                    HyStatusButton connectStatus = HyToolBarManager.GetInstance().FindButton(HyButtonAction.STATE_COM_CONNECTION) as HyStatusButton;
                                    if (connectStatus.SerialState == HyComStatusType.COM_STATUS_CONNECTED)
                                    {
                                        HyCommandManager.GetInstance().NotifyCommandAsync(this, HyCommandType.CMD_COMM_PORT_UNPLUGGED, false);
                                    }
                                    else
                                    {
                                        HyCommandManager.GetInstance().NotifyCommandAsync(this, HyCommandType.CMD_COMM_PORT_PLUG_IN, false);
                                    }
                                }
                                break;
                        }
                    }
                    break;
                    
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// On a new thread with en-US culture, waits 18000 ms and then repeats the asynchronous
        /// plug-in probe.
        /// </summary>
        private void RetryConnectionCheck()
        {
            new Thread(() => {
                CultureInfo ci = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentCulture = ci;
                Thread.CurrentThread.CurrentUICulture = ci;

                Thread.Sleep(18000);
                HyCommandManager.GetInstance().NotifyCommandAsync(this, HyCommandType.CMD_COMM_PORT_PLUG_IN, false);

            }).Start();
        }

        /// <summary>
        /// Activates the window when it is first shown.
        /// </summary>
        private void CubiCreatorMainWindow_Shown(object sender, EventArgs e)
        {
            Activate();
        }

        /// <summary>
        /// Disposes the designer components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

#region Windows Form Designer generated code
        
        private System.ComponentModel.IContainer components;
        private OpenFileDialog m_FileOpenDialog;
        /// <summary>
        /// Drives the fade-in; its 50 ms interval and Tick handler are set in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Timer m_Timer;
        private HyToolStrip m_ToolStrip;
        private DockPanel m_DockPanel;
        private HyFloatingPanel m_DrawingPanel;

        /// <summary>
        /// Designer setup. ClientSize is taken from the MainWindowSize setting and bound back to it
        /// on change. KeyPreview lets OnKeyDown and the key-up handler see keys before child
        /// controls do. The Load, Closing and Closed handlers wired here start and end the window's
        /// life cycle.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DockPanelSkin dockPanelSkin1 = new DockPanelSkin();
            AutoHideStripSkin autoHideStripSkin1 = new AutoHideStripSkin();
            DockPanelGradient dockPanelGradient1 = new DockPanelGradient();
            TabGradient tabGradient1 = new TabGradient();
            DockPaneStripSkin dockPaneStripSkin1 = new DockPaneStripSkin();
            DockPaneStripGradient dockPaneStripGradient1 = new DockPaneStripGradient();
            TabGradient tabGradient2 = new TabGradient();
            DockPanelGradient dockPanelGradient2 = new DockPanelGradient();
            TabGradient tabGradient3 = new TabGradient();
            DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new DockPaneStripToolWindowGradient();
            TabGradient tabGradient4 = new TabGradient();
            TabGradient tabGradient5 = new TabGradient();
            DockPanelGradient dockPanelGradient3 = new DockPanelGradient();
            TabGradient tabGradient6 = new TabGradient();
            TabGradient tabGradient7 = new TabGradient();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CubiCreatorMainWindow));
            this.m_FileOpenDialog = new System.Windows.Forms.OpenFileDialog();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            this.m_ToolStrip = new HyToolStrip();
            this.m_DockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.m_DrawingPanel = new HyFloatingPanel();
            this.SuspendLayout();
            // 
            // m_FileOpenDialog
            // 
            this.m_FileOpenDialog.Filter = "Supported Files|*.stl;*.obj;*.hvs;*.g;*.gcode;*.bmp;*.jpg;*.png|3D files|*.stl;*" +
    ".obj|STL Files|*.stl|OBJ Files|*.obj|Gcode Files|*.hvs;*.g;*.gcode|Image Files" +
    "|*.bmp;*.jpg;*.png|All files|*.*";
            this.m_FileOpenDialog.Multiselect = true;
            // 
            // m_Timer
            // 
            this.m_Timer.Interval = 50;
            this.m_Timer.Tick += new System.EventHandler(this.OnMainTimerTick);
            // 
            // m_ToolStrip
            // 
            this.m_ToolStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_ToolStrip.Margin = new System.Windows.Forms.Padding(0);
            this.m_ToolStrip.Name = "m_ToolStrip";
            this.m_ToolStrip.Size = new System.Drawing.Size(1280, 100);
            this.m_ToolStrip.TabIndex = 61;
            // 
            // m_DockPanel
            // 
            this.m_DockPanel.ActiveAutoHideContent = null;
            this.m_DockPanel.BackColor = System.Drawing.SystemColors.Control;
            this.m_DockPanel.DefaultFloatWindowSize = new System.Drawing.Size(100, 100);
            this.m_DockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_DockPanel.DockBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.m_DockPanel.DockBottomPortion = 150D;
            this.m_DockPanel.DockLeftPortion = 316D;
            this.m_DockPanel.DockRightPortion = 200D;
            this.m_DockPanel.DockTopPortion = 150D;
            this.m_DockPanel.Location = new System.Drawing.Point(0, 100);
            this.m_DockPanel.Name = "m_DockPanel";
            this.m_DockPanel.RightToLeftLayout = true;
            this.m_DockPanel.Size = new System.Drawing.Size(1280, 700);
            dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
            tabGradient1.EndColor = System.Drawing.SystemColors.Control;
            tabGradient1.StartColor = System.Drawing.SystemColors.Control;
            tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin1.TabGradient = tabGradient1;
            dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
            tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
            dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
            tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
            dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
            tabGradient4.EndColor = System.Drawing.SystemColors.ActiveCaption;
            tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient4.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
            tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
            tabGradient5.EndColor = System.Drawing.SystemColors.Control;
            tabGradient5.StartColor = System.Drawing.SystemColors.Control;
            tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
            dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
            tabGradient6.EndColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient6.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
            tabGradient7.EndColor = System.Drawing.Color.Transparent;
            tabGradient7.StartColor = System.Drawing.Color.Transparent;
            tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
            dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
            dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
            this.m_DockPanel.Theme = new SkinTheme(dockPanelSkin1);
            this.m_DockPanel.TabIndex = 65;
            // 
            // m_DrawingPanel
            // 
            this.m_DrawingPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_DrawingPanel.BackColor = System.Drawing.Color.Transparent;
            this.m_DrawingPanel.Location = new System.Drawing.Point(592, 276);
            this.m_DrawingPanel.Name = "m_DrawingPanel";
            this.m_DrawingPanel.Size = new System.Drawing.Size(132, 79);
            this.m_DrawingPanel.TabIndex = 66;
            this.m_DrawingPanel.Visible = false;
            // 
            // CubiCreatorMainWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = Cubicreator.Properties.Settings.Default.MainWindowSize;
            this.Controls.Add(this.m_DrawingPanel);
            this.Controls.Add(this.m_DockPanel);
            this.Controls.Add(this.m_ToolStrip);
            this.DataBindings.Add(new System.Windows.Forms.Binding("ClientSize", Cubicreator.Properties.Settings.Default, "MainWindowSize", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "CubiCreatorMainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cubicreator v2.0";
            this.Move += new System.EventHandler(this.OnFormMove);
            this.Resize += new System.EventHandler(this.OnResize);
            this.Load += new System.EventHandler(this.OnMainForm_Loaded);
            this.Shown += new System.EventHandler(this.CubiCreatorMainWindow_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnMainForm_Closing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnMainForm_Closed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CubiCreatorMainWindow_KeyUp);
            this.ResumeLayout(false);

        }
#endregion
    }
}
