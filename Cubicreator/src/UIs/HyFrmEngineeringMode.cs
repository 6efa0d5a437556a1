/*
 * Shows an engineering dialog that lists build information and toggles four diagnostic flags, all
 * held by a lazily created HyEngineeringSetting object. On load the form applies theme colors and
 * font, adds read-only labels with the revision and assembly version, then copies the stored flags
 * into the check boxes. Each check box handler writes its flag back through HyEngineeringSetting,
 * whose setters update both Properties.Settings.Default and a cached field. It then either
 * broadcasts a command through HyCommandManager or switches the FPS display on the current 3D
 * control. A button hidden at design time appends fixed release notes to an XML file beside the
 * executable.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using System.IO;
using System.Windows.Forms;

using Cubicreator.Engine3D;
using Cubicreator.UICore;
using Cubicreator.ThirdParty.Platform;

using Cubicreator.Properties;
namespace Cubicreator.UIs
{
    public class HyFrmEngineeringMode : Form
    {
        private IContainer components = null;
        private GroupBox gbInfo;
        private GroupBox gbSetting;
        private CheckBox cbTrace;
        private CheckBox cbFPS;
        private CheckBox cbLogSave;
        private CheckBox chkBugReport;
        private UIComponents.HyImageButton btnAddReleaseNote;

        public HyFrmEngineeringMode()
        {
            InitializeComponent();
        }
        private void OnLoad(object sender, EventArgs e)
        {
            this.BackColor = Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            this.Font = new Font(HyFontManager.GetInstance().GetFontFamily(), 9.0f, System.Drawing.FontStyle.Regular);
            this.ForeColor = Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TOOL_BAR_FONT_FOCUSED_COLOR;

            DataLoad();
            // SettingLoad runs after InitializeComponent has attached the CheckStateChanged
            // handlers, so a stored true flag changes a box from its default false and fires its
            // handler. That handler writes the same value back, notifies its command again, or
            // enables FPS during load. A false flag matches the default and fires nothing.
            SettingLoad();
            
        }
        private void DataLoad()
        {
            // Revision Infomation
            string strFilePath = Application.StartupPath + System.IO.Path.DirectorySeparatorChar+"revision.dat";
            // The revision text comes from revision.dat in the startup folder and is shown as-is.
            string strRev = WinUtil.GetRevision(strFilePath);
            AddInformation("SVN Revision : " + strRev);
            // Version
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            Version ver = asm.GetName().Version;
            // Only Major, Minor and Build are used; the Revision part of the assembly version is
            // dropped.
            string strVersion = " v" + ver.Major.ToString() + "." + ver.Minor.ToString() + ver.Build.ToString();
            string strProductVersion = String.Format("Cubicreator {0}", strVersion);
            AddInformation("S/W Version : " + strProductVersion);
        }
        private void SettingLoad()
        {
            cbTrace.Checked = HyEngineeringSetting.Setting.Trace;
            cbFPS.Checked = HyEngineeringSetting.Setting.FPS;
            cbLogSave.Checked = HyEngineeringSetting.Setting.LogSave;
            chkBugReport.Checked = HyEngineeringSetting.Setting.BugReport;
        }
        private void AddInformation(string strData)
        {
            // Layout is suspended while the label is added, so the group box relays out once per
            // call.
            gbInfo.SuspendLayout();
            Label lb = new Label();
            // Each call appends a new label docked to the top with a fixed height of 20, so rows
            // stack inside gbInfo rather than replacing each other.
            lb.Dock = DockStyle.Top;
            lb.AutoSize = false;
            lb.Height = 20;
            lb.Text = strData;
            gbInfo.Controls.Add(lb);
            gbInfo.ResumeLayout();
        }
        private void OnTraceCheckChanged(object sender, EventArgs e)
        {
            // The flag is stored first, so any listener reacting to the command reads the new
            // value from HyEngineeringSetting.
            HyEngineeringSetting.Setting.Trace = cbTrace.Checked;
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_TRACE_STATE, cbTrace.Checked);
        }
        private void OnFPSCheckChanged(object sender, EventArgs e)
        {
            HyEngineeringSetting.Setting.FPS = cbFPS.Checked;
            // The current mode context is cast with as, and the FPS display on that control is
            // switched to match the box.
            Hy3DControl theControl = HyModeManager.GetInstance().GetContext() as Hy3DControl;
            if (cbFPS.Checked == true)
                theControl.EnableFPS();
            else
                theControl.DisableFPS();
        }
        private void OnLogSaveCheckChanged(object sender, EventArgs e)
        {
            HyEngineeringSetting.Setting.LogSave = cbLogSave.Checked;
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_LOG_SAVE_STATE, cbLogSave.Checked);
        }
        private void chkBugReport_CheckStateChanged(object sender, EventArgs e)
        {
            HyEngineeringSetting.Setting.BugReport = chkBugReport.Checked;
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_BUG_REPORT_STATE, chkBugReport.Checked);
        }

        private void btnAddReleaseNote_Click(object sender, EventArgs e)
        {
            // The release history file is read from and written back to the same path in the
            // startup folder.
            String path = String.Format("{0}{1}", System.Windows.Forms.Application.StartupPath, "\\releasehistory.xml");
            HyReleaseHistoryInfo hyReleaseInfo = new HyReleaseHistoryInfo();
            // Existing entries are loaded first, so the new items are appended to them instead of
            // overwriting the file's contents.
            hyReleaseInfo.LoadReleaseItems(path);
            
            HyReleaseHistoryItem relaesItem = new HyReleaseHistoryItem();
            relaesItem.Language = HyLanguageType.HY_LANGUAGE_ENGLISH;
            relaesItem.ProgramName = "Cubicreator 2.5";
            relaesItem.Version = "2.5.2";
            relaesItem.UpdateDate = DateTime.Now;
            relaesItem.Content = " - improve usb connection stability " + "\r\n - fix ui bugs " + "\r\n";
            // Each click adds another English and Korean pair stamped with the current local time;
            // repeated clicks give repeated entries.
            hyReleaseInfo.VersionInfoList.Add(relaesItem);

            relaesItem = new HyReleaseHistoryItem();
            relaesItem.Language = HyLanguageType.HY_LANGUAGE_KOREAN;
            relaesItem.ProgramName = "Cubicreator 2.5";
            relaesItem.Version = "2.5.2";
            relaesItem.UpdateDate = DateTime.Now;
            relaesItem.Content = " - USB 출력 안정성 향상 " + "\r\n - UI 버그 수정 " + "\r\n";
            hyReleaseInfo.VersionInfoList.Add(relaesItem);

            hyReleaseInfo.SaveRelaseItems(path);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on explicit disposal, while base.Dispose
            // runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbInfo = new System.Windows.Forms.GroupBox();
            this.gbSetting = new System.Windows.Forms.GroupBox();
            this.btnAddReleaseNote = new Cubicreator.UIs.UIComponents.HyImageButton();
            this.chkBugReport = new System.Windows.Forms.CheckBox();
            this.cbLogSave = new System.Windows.Forms.CheckBox();
            this.cbFPS = new System.Windows.Forms.CheckBox();
            this.cbTrace = new System.Windows.Forms.CheckBox();
            this.gbSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbInfo
            // 
            this.gbInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbInfo.ForeColor = System.Drawing.Color.Aqua;
            this.gbInfo.Location = new System.Drawing.Point(0, 0);
            this.gbInfo.Margin = new System.Windows.Forms.Padding(2);
            this.gbInfo.Name = "gbInfo";
            this.gbInfo.Padding = new System.Windows.Forms.Padding(2);
            this.gbInfo.Size = new System.Drawing.Size(346, 138);
            this.gbInfo.TabIndex = 0;
            this.gbInfo.TabStop = false;
            this.gbInfo.Text = "Information";
            // 
            // gbSetting
            // 
            this.gbSetting.Controls.Add(this.btnAddReleaseNote);
            this.gbSetting.Controls.Add(this.chkBugReport);
            this.gbSetting.Controls.Add(this.cbLogSave);
            this.gbSetting.Controls.Add(this.cbFPS);
            this.gbSetting.Controls.Add(this.cbTrace);
            this.gbSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSetting.ForeColor = System.Drawing.Color.Aqua;
            this.gbSetting.Location = new System.Drawing.Point(0, 138);
            this.gbSetting.Margin = new System.Windows.Forms.Padding(2);
            this.gbSetting.Name = "gbSetting";
            this.gbSetting.Padding = new System.Windows.Forms.Padding(2);
            this.gbSetting.Size = new System.Drawing.Size(346, 113);
            this.gbSetting.TabIndex = 1;
            this.gbSetting.TabStop = false;
            this.gbSetting.Text = "Setting";
            // 
            // btnAddReleaseNote
            // 
            this.btnAddReleaseNote.BackColor = System.Drawing.Color.Transparent;
            this.btnAddReleaseNote.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAddReleaseNote.Image = null;
            this.btnAddReleaseNote.Location = new System.Drawing.Point(237, 50);
            this.btnAddReleaseNote.Name = "btnAddReleaseNote";
            this.btnAddReleaseNote.Size = new System.Drawing.Size(87, 51);
            this.btnAddReleaseNote.TabIndex = 4;
            this.btnAddReleaseNote.Text = "Add Release Note";
            this.btnAddReleaseNote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddReleaseNote.Visible = false;
            this.btnAddReleaseNote.Click += new System.EventHandler(this.btnAddReleaseNote_Click);
            // 
            // chkBugReport
            // 
            this.chkBugReport.AutoSize = true;
            this.chkBugReport.Location = new System.Drawing.Point(65, 38);
            this.chkBugReport.Margin = new System.Windows.Forms.Padding(2);
            this.chkBugReport.Name = "chkBugReport";
            this.chkBugReport.Size = new System.Drawing.Size(86, 16);
            this.chkBugReport.TabIndex = 3;
            this.chkBugReport.Text = "Bug Report";
            this.chkBugReport.UseVisualStyleBackColor = true;
            this.chkBugReport.CheckStateChanged += new System.EventHandler(this.chkBugReport_CheckStateChanged);
            // 
            // cbLogSave
            // 
            this.cbLogSave.AutoSize = true;
            this.cbLogSave.Location = new System.Drawing.Point(65, 18);
            this.cbLogSave.Margin = new System.Windows.Forms.Padding(2);
            this.cbLogSave.Name = "cbLogSave";
            this.cbLogSave.Size = new System.Drawing.Size(77, 16);
            this.cbLogSave.TabIndex = 2;
            this.cbLogSave.Text = "Log Save";
            this.cbLogSave.UseVisualStyleBackColor = true;
            this.cbLogSave.CheckStateChanged += new System.EventHandler(this.OnLogSaveCheckChanged);
            // 
            // cbFPS
            // 
            this.cbFPS.AutoSize = true;
            this.cbFPS.Location = new System.Drawing.Point(5, 38);
            this.cbFPS.Margin = new System.Windows.Forms.Padding(2);
            this.cbFPS.Name = "cbFPS";
            this.cbFPS.Size = new System.Drawing.Size(47, 16);
            this.cbFPS.TabIndex = 1;
            this.cbFPS.Text = "FPS";
            this.cbFPS.UseVisualStyleBackColor = true;
            this.cbFPS.CheckStateChanged += new System.EventHandler(this.OnFPSCheckChanged);
            // 
            // cbTrace
            // 
            this.cbTrace.AutoSize = true;
            this.cbTrace.Location = new System.Drawing.Point(5, 19);
            this.cbTrace.Margin = new System.Windows.Forms.Padding(2);
            this.cbTrace.Name = "cbTrace";
            this.cbTrace.Size = new System.Drawing.Size(45, 16);
            this.cbTrace.TabIndex = 0;
            this.cbTrace.Text = "Log";
            this.cbTrace.UseVisualStyleBackColor = true;
            this.cbTrace.CheckStateChanged += new System.EventHandler(this.OnTraceCheckChanged);
            // 
            // HyFrmEngineeringMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(346, 251);
            this.Controls.Add(this.gbSetting);
            this.Controls.Add(this.gbInfo);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HyFrmEngineeringMode";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cubicreator Engineering Setting";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.OnLoad);
            this.gbSetting.ResumeLayout(false);
            this.gbSetting.PerformLayout();
            this.ResumeLayout(false);
        }
    }
    /// <summary>
    /// Holds the four engineering flags for the whole process, read once from application settings
    /// when the instance is first created.
    /// </summary>
    public class HyEngineeringSetting
    {
        #region Static Variable
        private static HyEngineeringSetting m_Instance = null;
        #endregion

        #region Variable

        bool m_Trace;
        bool m_FPS;
        bool m_LogSave;
        bool m_BugReport;
        #endregion

        #region Constructors And Destructor
        private HyEngineeringSetting()
        {
            m_Trace = Properties.Settings.Default.ES_Trace;
            m_FPS = Properties.Settings.Default.ES_FPS;
            m_LogSave = Properties.Settings.Default.ES_LogSave;
            m_BugReport = Properties.Settings.Default.ES_BugReport;
        }
        #endregion

        #region Static Method
        public static HyEngineeringSetting Setting
        {
            get
            {
                // The instance is created on the first get, and every later get returns that same
                // object.
                if (m_Instance == null)
                {
                    m_Instance = new HyEngineeringSetting();
                }
                return m_Instance;
            }
        }
        #endregion

        #region Property
        public bool Trace
        {
            get { return m_Trace; }
            set 
            { 
                // The setter writes the application setting and then the cached field; getters
                // read only the cached field.
                Properties.Settings.Default.ES_Trace = value;
                m_Trace = value; 
            }
        }
        public bool FPS
        {
            get { return m_FPS; }
            set 
            {
                Properties.Settings.Default.ES_FPS = value;
                m_FPS = value; 
            }
        }
        public bool LogSave
        {
            get { return m_LogSave; }
            set 
            {
                Properties.Settings.Default.ES_LogSave = value;
                m_LogSave = value; 
            }
        }
        public bool BugReport
        {
            get { return m_BugReport; }
            set
            {
                Properties.Settings.Default.ES_BugReport = value;
                m_BugReport = value;
            }
        }
        #endregion
    }
}
