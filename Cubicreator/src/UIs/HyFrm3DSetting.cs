/*
 * Shows one settings window with a row per option: toolbar icon size, bed grid display and unit,
 * update check, camera view angle and three light levels. The constructor first loads stored
 * values from the ini file, falling back to range-checked defaults, and only then attaches change
 * handlers, so loading fires nothing. Each handler writes its value straight back to the ini file.
 * Icon size, grid display and grid unit also raise their command at once; the angle and light
 * values are read by others through SetDefaultCamera and the Ambient0, Diffuse0 and Specular0
 * methods. A user close only hides the window, while ReleaseInstance unregisters and disposes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OpenTK.Graphics;
using Velvovik.WinFormsUI.Profile;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.UICore;

namespace Cubicreator.UIs
{
    /// <summary>
    /// Environment settings (Set > Environment): toolbar icon size, bed grid, program update check,
    /// camera view angle and the scene light. Each change is applied through its command at once and
    /// kept in hm.ini [Environment].
    /// </summary>
    public class HyFrm3DSetting : Form, IHyFormEditor
    {
        private const string HY_FORM_EDITOR_NAME = "HyFrm3DSetting";
        private const string SECTION = "Environment";
        private static HyFrm3DSetting m_Instance = null;

        /// <summary>
        /// The ini file under the user's documents folder that every ReadInt and every change
        /// handler uses.
        /// </summary>
        private string m_strIniPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Cubicreator 2.5\\Option\\hm.ini";
        /// <summary>
        /// Labels and inputs share one order. Label i names input i, labels supply the text keys
        /// for UpdateLanguage, and inputs are the controls UpdateTheme recolors.
        /// </summary>
        private Label[] m_arrLabel;
        private Control[] m_arrInput;
        private ComboBox m_CBIconSize;
        private CheckBox m_ChkGridShow;
        private ComboBox m_CBGridUnit;
        private CheckBox m_ChkAutoUpdate;
        private NumericUpDown m_NumViewAngle;
        private NumericUpDown m_NumAmbient;
        private NumericUpDown m_NumDiffuse;
        private NumericUpDown m_NumSpecular;
        private Button m_BtnClose;

        /// <summary>
        /// A disposed window is replaced by a new one, so callers always get a usable form.
        /// </summary>
        public static HyFrm3DSetting GetInstnace()
        {
            if (m_Instance == null || m_Instance.IsDisposed)
            {
                m_Instance = new HyFrm3DSetting();
            }
            return m_Instance;
        }

        public static void ReleaseInstance()
        {
            if (m_Instance != null)
            {
                // Unregisters before disposing and then clears the field, so the next GetInstnace
                // builds a fresh, registered window.
                m_Instance.UnRegisterEditor();
                m_Instance.Dispose();
                m_Instance = null;
            }
        }

        #region properties
        /// <summary>0 small, 1 medium, 2 large toolbar icons.</summary>
        public int IconSize { get { return m_CBIconSize.SelectedIndex; } }
        public bool GridShow { get { return m_ChkGridShow.Checked; } }
        /// <summary>0 cm, 1 inch.</summary>
        public int GridUnit { get { return m_CBGridUnit.SelectedIndex; } }
        public bool UseAutoUpdate { get { return m_ChkAutoUpdate.Checked; } }
        /// <summary>The program's document folder.</summary>
        public string PATH { get { return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Cubicreator 2.5"; } }
        /// <summary>The profile folder (.ssf files), the same as HyPrintSettingManager.DEFAULT_PATH_PROFILE.</summary>
        public string PATH_PROFILE { get { return PATH + "\\Profile"; } }
        #endregion

        private HyFrm3DSetting()
        {
            m_CBIconSize = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            m_CBIconSize.Items.AddRange(new object[] { "Small", "Medium", "Large" });
            m_ChkGridShow = new CheckBox { AutoSize = true };
            m_CBGridUnit = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            m_CBGridUnit.Items.AddRange(new object[] { "cm", "inch" });
            m_ChkAutoUpdate = new CheckBox { AutoSize = true };
            // Half the camera's field of view (Hy3DCam.angle): at most 30, the 60 degree field the screen-mode models are drawn with.
            m_NumViewAngle = new NumericUpDown { Minimum = 5, Maximum = 30 };
            // Light levels are percentages from 0 to 100; Gray turns them into intensities from 0
            // to 1.
            m_NumAmbient = new NumericUpDown { Maximum = 100 };
            m_NumDiffuse = new NumericUpDown { Maximum = 100 };
            m_NumSpecular = new NumericUpDown { Maximum = 100 };
            m_BtnClose = new Button { Name = "m_BtnClose", AutoSize = true, Anchor = AnchorStyles.Right, FlatStyle = FlatStyle.Flat };

            // arrName must stay in step with this array. Row i holds label i and input i, and the
            // close button takes the row after the last input, row 8.
            Control[] arrInput = m_arrInput = new Control[] { m_CBIconSize, m_ChkGridShow, m_CBGridUnit, m_ChkAutoUpdate, m_NumViewAngle, m_NumAmbient, m_NumDiffuse, m_NumSpecular };
            string[] arrName = { "lblIconSize", "lblGridShow", "lblGridUnit", "lblAutoUpdate", "lblViewAngle", "lblLightAmbient", "lblLightDiffuse", "lblLightSpecular" };
            TableLayoutPanel oTable = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(10), AutoSize = true };
            m_arrLabel = new Label[arrInput.Length];
            for (int i = 0; i < arrInput.Length; i++)
            {
                m_arrLabel[i] = new Label { Name = arrName[i], AutoSize = true, Anchor = AnchorStyles.Left };
                oTable.Controls.Add(m_arrLabel[i], 0, i);
                oTable.Controls.Add(arrInput[i], 1, i);
            }
            oTable.Controls.Add(m_BtnClose, 1, arrInput.Length);
            Controls.Add(oTable);

            // Stored values (or the defaults) are shown before the change handlers are attached.
            m_CBIconSize.SelectedIndex = ReadInt("IconSize", 1, 0, 2);
            m_ChkGridShow.Checked = ReadInt("GridShow", 1, 0, 1) == 1;
            m_CBGridUnit.SelectedIndex = ReadInt("GridUnit", 0, 0, 1);
            m_ChkAutoUpdate.Checked = ReadInt("AutoUpdate", 0, 0, 1) == 1;
            // ReadInt's range equals the control's Minimum and Maximum, so a stored value outside
            // them (say 45) falls back to 15 instead of making the Value setter throw.
            m_NumViewAngle.Value = ReadInt("ViewAngle", 15, 5, 30);
            m_NumAmbient.Value = ReadInt("Ambient0", 20, 0, 100);
            m_NumDiffuse.Value = ReadInt("Diffuse0", 70, 0, 100);
            m_NumSpecular.Value = ReadInt("Specular0", 50, 0, 100);

            // Changes are saved first and then announced, synchronously, with the new index or
            // state as argument.
            m_CBIconSize.SelectedIndexChanged += delegate
            {
                WinApi.SetIni(m_strIniPath, SECTION, "IconSize", IconSize.ToString());
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FORM_SETTING_ICONSIZE, IconSize);
            };
            m_ChkGridShow.CheckedChanged += delegate
            {
                WinApi.SetIni(m_strIniPath, SECTION, "GridShow", GridShow ? "1" : "0");
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FORM_SETTING_GRIDSHOW, GridShow);
            };
            m_CBGridUnit.SelectedIndexChanged += delegate
            {
                WinApi.SetIni(m_strIniPath, SECTION, "GridUnit", GridUnit.ToString());
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FORM_SETTING_GRIDUNIT, GridUnit);
            };
            // These values are only saved here. Their effect shows when other code next calls
            // SetDefaultCamera or the light methods.
            m_ChkAutoUpdate.CheckedChanged += delegate { WinApi.SetIni(m_strIniPath, SECTION, "AutoUpdate", UseAutoUpdate ? "1" : "0"); };
            m_NumViewAngle.ValueChanged += delegate { WinApi.SetIni(m_strIniPath, SECTION, "ViewAngle", m_NumViewAngle.Value.ToString()); };
            m_NumAmbient.ValueChanged += delegate { WinApi.SetIni(m_strIniPath, SECTION, "Ambient0", m_NumAmbient.Value.ToString()); };
            m_NumDiffuse.ValueChanged += delegate { WinApi.SetIni(m_strIniPath, SECTION, "Diffuse0", m_NumDiffuse.Value.ToString()); };
            m_NumSpecular.ValueChanged += delegate { WinApi.SetIni(m_strIniPath, SECTION, "Specular0", m_NumSpecular.Value.ToString()); };
            m_BtnClose.Click += delegate { Close(); };

            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            FormClosing += OnFormClosing;

            // Theme and language are applied once at construction, and the form is then registered
            // under HY_FORM_EDITOR_NAME.
            UpdateTheme(HyMiretoConstant.Property.ThemeType);
            UpdateLanguage(HyLanguageManager.GetInstance().CurrentLanguage);
            RegisterEditor();
        }

        private int ReadInt(string strKey, int nDefault, int nMin, int nMax)
        {
            int nValue;
            // An empty, non-numeric or out-of-range entry yields the default. For IconSize, "2"
            // gives 2, while "3" or "abc" gives 1.
            if (!int.TryParse(WinApi.GetIni(m_strIniPath, SECTION, strKey).Trim(), out nValue) || nValue < nMin || nValue > nMax)
            {
                nValue = nDefault;
            }
            return nValue;
        }

        /// <summary>
        /// Closing only hides the single instance; the toolbar is told the dialog is gone.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is turned into a hide; other reasons, such as application exit,
            // close the form normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FORM_SETTING_LOAD, false);
            }
        }

        /// <summary>
        /// Puts the camera back to the default view angle and distance before a view is oriented.
        /// </summary>
        public void SetDefaultCamera(ref Hy3DCam oCamera)
        {
            // The degree setting becomes radians: 15 gives about 0.2618. The distance is always
            // reset to 300.
            oCamera.angle = (double)m_NumViewAngle.Value * Math.PI / 180.0;
            oCamera.distance = 300.0;
        }

        private static Color4 Gray(NumericUpDown oValue)
        {
            // A percentage becomes an opaque gray: 70 gives (0.7, 0.7, 0.7, 1).
            float f = (float)oValue.Value / 100f;
            return new Color4(f, f, f, 1f);
        }

        public Color4 Ambient0() { return Gray(m_NumAmbient); }
        public Color4 Diffuse0() { return Gray(m_NumDiffuse); }
        public Color4 Specular0() { return Gray(m_NumSpecular); }

        #region Implemented members : IHyFormEditor
        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
        }

        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            // Texts are looked up by key: the title by a fixed key, and each label and the close
            // button by its Name.
            Text = HyLanguageManager.GetInstance().GetText("HyFrm3DSettingTitle");
            foreach (Label oLabel in m_arrLabel)
            {
                oLabel.Text = HyLanguageManager.GetInstance().GetText(oLabel.Name);
            }
            m_BtnClose.Text = HyLanguageManager.GetInstance().GetText(m_BtnClose.Name);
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
            // Colors come from HyMiretoConstant.Theme; only the input controls get the
            // input-control background.
            BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            ForeColor = HyMiretoConstant.Theme.TOOL_WINDOW_TITLE_FONT_COLOR;
            foreach (Control oInput in m_arrInput)
            {
                oInput.BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_INPUTCTRL_COLOR;
            }
        }
        #endregion
    }
}
