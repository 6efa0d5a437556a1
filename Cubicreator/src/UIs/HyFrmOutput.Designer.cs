using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using FastColoredTextBoxNS;

using Cubicreator.UICore;
using Cubicreator.UIs.UIComponents;

namespace Cubicreator.UIs
{
    public class HyFrmOutput : WeifenLuo.WinFormsUI.Docking.DockContent, IHyFormEditor
    {
        static int MAX_LOG_FILE_COUNT = 20;
        static string LOG_FILE = "";
        static StreamWriter LogFileWriter = null;

        #region Constant

        private const string HY_FORM_EDITOR_NAME = "HyFrmOutput";

        #endregion // Constant


        #region Attribute

        string LogPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                            + "\\Cubicreator 2.5\\log\\";

        #endregion // Attribute


        #region Public Method

        public HyFrmOutput()
        {
            this.InitializeComponent();

            this.RegisterEditor();

            HyTrace.SetLevel(TraceLevel.Verbose);

            this.m_SelectComboBox.SelectedIndex = (int)HyTrace.GetLevel();
            HyStringWriter writer = new HyStringWriter(ref this.m_OutRichTextBox);
            HyTrace.AddListener(writer);

            InitLogWriter();
        }

        private void InitLogWriter()
        {
            if (HyEngineeringSetting.Setting.LogSave)
            {
                if (Directory.Exists(LogPath) == false)
                {
                    Directory.CreateDirectory(LogPath);
                }
                else
                {
                    string[] files = Directory.GetFiles(LogPath);
                    if (files.Length > MAX_LOG_FILE_COUNT)
                    {
                        File.Delete(files[0]);
                    }
                }

                string fileName = string.Format("{0:yyyyMMdd_HHmmss}_log.txt", DateTime.Now);
                LOG_FILE = Path.Combine(LogPath, fileName);

                if (LogFileWriter != null)
                {
                    LogFileWriter.Dispose();
                }
                LogFileWriter = new StreamWriter(LOG_FILE);
            }
        }

        #endregion // Public Method

        #region IHyFormEditor Interface

        public string GetTextData()
        {
            if (InvokeRequired)
            {
                string strText = string.Empty;
                this.Invoke(new Action(() =>
                {
                    strText = this.m_OutRichTextBox.Text.Trim();
                }));
                return strText;
            }
            else
            {
                return this.m_OutRichTextBox.Text.Trim();
            }
        }

        public void SetTextData(string strText)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    this.m_OutRichTextBox.Clear();
                    this.m_OutRichTextBox.AppendText(strText);
                }));
            }
            else
            {
                this.m_OutRichTextBox.Clear();
                this.m_OutRichTextBox.AppendText(strText);
            }
            
        }

        public void UpdateStatus(Object sender, HyCommandType eCommand, Object[] arrArgs)
        {
            switch (eCommand)
            {
                case HyCommandType.CMD_QUBICREATOR_STARTED:
                    HyTrace.WriteLineVerbose("Cubicreator Started.");
                    break;

                case HyCommandType.CMD_QUBICREATOR_CLOSED:
                case HyCommandType.CMD_QUBICREATOR_QUIT:
                    if (HyEngineeringSetting.Setting.LogSave)
                    {
                        LogFileWriter.Flush();
                    }
                    break;
                case HyCommandType.CMD_LOG_SAVE_STATE:
                    bool state = (bool)arrArgs[0];
                    if (state)
                    {
                        InitLogWriter();
                    }
                    break;
            }
        }

        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            // Empty!!
        }

        public void RefreshStatus()
        {
            // Empty!!
        }

        public void RegisterEditor()
        {
            // Register into manager.
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);
        }

        public void UnRegisterEditor()
        {
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }

        #endregion // IHyFormEditor Interface

        public void UpdateTheme(Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType rTheme)
        {
            this.Font = new Font(HyFontManager.GetInstance().GetFontFamily(), 9, FontStyle.Regular);
            this.m_OutRichTextBox.Font = this.Font;
        }

        #region Event Handler

        private void m_ClearButton_Click(object sender, EventArgs e)
        {
            this.m_OutRichTextBox.Clear();  
        }

        private void m_SelectComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            HyTrace.SetLevel((TraceLevel)this.m_SelectComboBox.SelectedIndex);
        }

        #endregion // Event Handler

        private void OnTextChanged(object sender, EventArgs e)
        {
        }

        private void OnEndClick(object sender, EventArgs e)
        {
            this.m_OutRichTextBox.GoEnd();
        }

        #region Inner Class
        public class HyStringWriter : StringWriter
        {
            FastColoredTextBox outBox;
            TextStyle infoStyle = new TextStyle(Brushes.Black, null, FontStyle.Regular);
            TextStyle warningStyle = new TextStyle(Brushes.BurlyWood, null, FontStyle.Regular);
            TextStyle errorStyle = new TextStyle(Brushes.Red, null, FontStyle.Regular);
            TextStyle vervoseStyle = new TextStyle(Brushes.Green, null, FontStyle.Regular);

            public HyStringWriter(ref FastColoredTextBox textBox)
            {
                this.outBox = textBox;
            }

            public void WriteLine(string msg, TraceLevel level)
            {
                if (msg.EndsWith("\n") == false)
                {
                    msg += "\n";
                }

                if (outBox.InvokeRequired)
                {
                    outBox.BeginInvoke(new Action<string, TraceLevel>(_WriteLine), new Object[] { msg, level });
                }
                else
                {
                    _WriteLine(msg, level);
                }
            }

            private void _WriteLine(string msg, TraceLevel level)
            {
                string time = System.DateTime.Now.ToString("yyyy_MM_dd_HH:mm:ss");
                msg = String.Format("{0}\t\t{1}", time, msg);

                if (HyEngineeringSetting.Setting.LogSave)
                {
                    HyFrmOutput.LogFileWriter.WriteLine(msg);
                }

                if (outBox.LinesCount > 10000)
                {
                    outBox.Clear();
                    if (HyEngineeringSetting.Setting.LogSave)
                    {
                        HyFrmOutput.LogFileWriter.Flush();
                    }
                }
                outBox.BeginUpdate();
                outBox.Selection.BeginUpdate();
                Range userSelection = outBox.Selection.Clone();
                outBox.TextSource.CurrentTB = outBox;
                switch (level)
                {
                    case TraceLevel.Error:
                        outBox.AppendText(msg, this.errorStyle);
                        break;

                    case TraceLevel.Info:
                        outBox.AppendText(msg, this.infoStyle);
                        break;

                    case TraceLevel.Verbose:
                        outBox.AppendText(msg, this.vervoseStyle); 
                        break;
                    case TraceLevel.Warning:
                        outBox.AppendText(msg, this.warningStyle);
                        break;
                }

                //user selection is not empty or end of text is not visible at this moment
                if (!userSelection.IsEmpty || userSelection.Start.iLine < outBox.LinesCount - 2)
                {//restore user selection
                    outBox.Selection.Start = userSelection.Start;
                    outBox.Selection.End = userSelection.End;
                }
                else//go to end of the text
                    outBox.GoEnd();

                outBox.Selection.EndUpdate();
                outBox.EndUpdate();
            }

        }
        #endregion

        #region Windows Form Disigner Generated Code

        private System.ComponentModel.IContainer components = null;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HyFrmOutput));
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_ClearButton = new HyImageButton();
            this.m_SelectComboBox = new System.Windows.Forms.ComboBox();
            this.m_OutRichTextBox = new FastColoredTextBox();
            this.m_GoToEndButton = new HyImageButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_OutRichTextBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.m_GoToEndButton);
            this.panel1.Controls.Add(this.m_ClearButton);
            this.panel1.Controls.Add(this.m_SelectComboBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(401, 44);
            this.panel1.TabIndex = 5;
            // 
            // m_ClearButton
            // 
            this.m_ClearButton.BackColor = System.Drawing.Color.Transparent;
            this.m_ClearButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_ClearButton.Image = null;
            this.m_ClearButton.Location = new System.Drawing.Point(4, 4);
            this.m_ClearButton.Margin = new System.Windows.Forms.Padding(4);
            this.m_ClearButton.Name = "m_ClearButton";
            this.m_ClearButton.Size = new System.Drawing.Size(80, 34);
            this.m_ClearButton.TabIndex = 3;
            this.m_ClearButton.Text = "Clear";
            this.m_ClearButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_ClearButton.Click += new System.EventHandler(this.m_ClearButton_Click);
            // 
            // m_SelectComboBox
            // 
            this.m_SelectComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_SelectComboBox.Items.AddRange(new object[] {
            "Off",
            "Error",
            "Warnings",
            "Info",
            "Verbose"});
            this.m_SelectComboBox.Location = new System.Drawing.Point(180, 11);
            this.m_SelectComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.m_SelectComboBox.Name = "m_SelectComboBox";
            this.m_SelectComboBox.Size = new System.Drawing.Size(191, 26);
            this.m_SelectComboBox.TabIndex = 1;
            this.m_SelectComboBox.TabStop = false;
            this.m_SelectComboBox.SelectedIndexChanged += new System.EventHandler(this.m_SelectComboBox_SelectedIndexChanged);
            // 
            // m_OutRichTextBox
            // 
            this.m_OutRichTextBox.AutoCompleteBracketsList = new char[] {
        '(',
        ')',
        '{',
        '}',
        '[',
        ']',
        '\"',
        '\"',
        '\'',
        '\''};
            this.m_OutRichTextBox.AutoScrollMinSize = new System.Drawing.Size(35, 22);
            this.m_OutRichTextBox.BackBrush = null;
            this.m_OutRichTextBox.CharHeight = 22;
            this.m_OutRichTextBox.CharWidth = 12;
            this.m_OutRichTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.m_OutRichTextBox.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_OutRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_OutRichTextBox.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.m_OutRichTextBox.IsReplaceMode = false;
            this.m_OutRichTextBox.Location = new System.Drawing.Point(0, 44);
            this.m_OutRichTextBox.Name = "m_OutRichTextBox";
            this.m_OutRichTextBox.Paddings = new System.Windows.Forms.Padding(0);
            this.m_OutRichTextBox.ReadOnly = true;
            this.m_OutRichTextBox.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.m_OutRichTextBox.ServiceColors = new FastColoredTextBoxNS.ServiceColors();
            this.m_OutRichTextBox.Size = new System.Drawing.Size(401, 376);
            this.m_OutRichTextBox.TabIndex = 6;
            this.m_OutRichTextBox.Zoom = 100;
            // 
            // m_GoToEndButton
            // 
            this.m_GoToEndButton.BackColor = System.Drawing.Color.Transparent;
            this.m_GoToEndButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_GoToEndButton.Image = null;
            this.m_GoToEndButton.Location = new System.Drawing.Point(92, 3);
            this.m_GoToEndButton.Margin = new System.Windows.Forms.Padding(4);
            this.m_GoToEndButton.Name = "m_GoToEndButton";
            this.m_GoToEndButton.Size = new System.Drawing.Size(80, 34);
            this.m_GoToEndButton.TabIndex = 4;
            this.m_GoToEndButton.Text = "End";
            this.m_GoToEndButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_GoToEndButton.Click += new System.EventHandler(this.OnEndClick);
            // 
            // HyFrmOutput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(401, 420);
            this.CloseButton = false;
            this.CloseButtonVisible = false;
            this.Controls.Add(this.m_OutRichTextBox);
            this.Controls.Add(this.panel1);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom;
            this.Font = new System.Drawing.Font("Gulim", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Name = "HyFrmOutput";
            this.Text = "HyFrmOutput";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_OutRichTextBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Component Variable

        private Panel panel1;
        private HyImageButton m_ClearButton;
        private ComboBox m_SelectComboBox;
        private FastColoredTextBox m_OutRichTextBox;

        private HyImageButton m_GoToEndButton;
        #endregion
    }
}
