/*
 * Holds the controls beside the temperature graph and passes their actions through events to the
 * owner, which does the recording, loading and saving. Which buttons are enabled follows two
 * flags: m_bProcessing locks Clear and Load while recording runs, and m_bProcess enables Save once
 * there is data. Every change to either flag goes through UpdateButtons. The Load, Save and Clear
 * handlers use the owner's return value, a file path or a success flag, to update the file label
 * and the data flag.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Cubicreator.UICore;

namespace Cubicreator.UIs.UIComponents
{
    /// <summary>
    /// Side panel of the temperature monitor: the time scale of the graph, Clear/Load/Save of the
    /// recorded samples and the recording state. The monitor form does the work in its handlers.
    /// </summary>
    public class HyTempControl : UserControl
    {
        /// <summary>
        /// Seconds per graph column offered by the time scale; SetTimeScale takes an index here.
        /// </summary>
        private static readonly int[] TIME_SCALES = { 5, 10, 30, 60, 300, 600, 1200, 1800, 3600 };

        /// <summary>
        /// Seconds per column of the current scale. It stays 0 until a scale is first selected, and
        /// that 0 is what the first EventTimeScaleChanged reports as the previous step.
        /// </summary>
        private int m_nTimeStep;
        private bool m_bProcess;
        /// <summary>
        /// True while recording runs; it also picks the state text on a language change.
        /// </summary>
        private bool m_bProcessing;

        private Label m_LblTimeScale;
        private ComboBox m_CBTimeScale;
        private HyImageButton m_BtnTempClear;
        private HyImageButton m_BtnTempLoad;
        private HyImageButton m_BtnTempSave;
        private Label m_LblTempState;
        private Label m_LblTempFile;

        public event ClearButtonClicked EventClearButtonClicked;
        public event LoadButtonClicked EventLoadButtonClicked;
        public event SaveButtonClicked EventSaveButtonClicked;
        public event TimeScaleChanged EventTimeScaleChanged;

        public HyTempControl()
        {
            InitializeComponent();
            foreach (int nScale in TIME_SCALES)
            {
                // Items are added in array order, so a combo index equals a TIME_SCALES index; 30
                // shows as "30 sec" and 1200 as "20 min".
                m_CBTimeScale.Items.Add(nScale < 60 ? nScale + " sec" : (nScale / 60) + " min");
            }
            // Runs before either flag is set, so Save starts disabled while Clear and Load start
            // enabled.
            UpdateButtons();
        }

        /// <summary>
        /// True once samples are recorded; enables Save. A successful Clear resets it.
        /// </summary>
        public bool Process
        {
            get { return m_bProcess; }
            set
            {
                m_bProcess = value;
                UpdateButtons();
            }
        }

        /// <summary>
        /// While monitoring runs, Load and Clear are locked so the running record stays whole.
        /// </summary>
        public void SetProcessingState(bool bState)
        {
            m_bProcessing = bState;
            m_LblTempState.Text = HyLanguageManager.GetInstance().GetText(bState ? "m_LblTempState_Recording" : "m_LblTempState_Idle");
            UpdateButtons();
        }

        public void SetTimeScale(int nIndex)
        {
            // A change of index runs OnTimeScaleSelected, so the owner hears of the new step; an
            // index outside the list throws.
            m_CBTimeScale.SelectedIndex = nIndex;
        }

        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            HyLanguageManager oManager = HyLanguageManager.GetInstance();
            m_LblTimeScale.Text = oManager.GetText(m_LblTimeScale.Name);
            m_BtnTempClear.Text = oManager.GetText(m_BtnTempClear.Name);
            m_BtnTempLoad.Text = oManager.GetText(m_BtnTempLoad.Name);
            m_BtnTempSave.Text = oManager.GetText(m_BtnTempSave.Name);
            m_LblTempState.Text = oManager.GetText(m_bProcessing ? "m_LblTempState_Recording" : "m_LblTempState_Idle");
        }

        private void UpdateButtons()
        {
            m_BtnTempClear.Enabled = !m_bProcessing;
            m_BtnTempLoad.Enabled = !m_bProcessing;
            m_BtnTempSave.Enabled = m_bProcess;
        }

        private void OnTimeScaleSelected(object sender, EventArgs e)
        {
            // A cleared selection gives -1, which would index outside TIME_SCALES.
            if (m_CBTimeScale.SelectedIndex < 0)
            {
                return;
            }
            int nPrevStep = m_nTimeStep;
            m_nTimeStep = TIME_SCALES[m_CBTimeScale.SelectedIndex];
            if (EventTimeScaleChanged != null)
            {
                EventTimeScaleChanged(nPrevStep, m_nTimeStep);
            }
        }

        private void OnClearClick(object sender, EventArgs e)
        {
            // Only a true return from the owner clears the file label and the data flag; with no
            // subscriber, nothing happens.
            if (EventClearButtonClicked != null && EventClearButtonClicked())
            {
                m_LblTempFile.Text = string.Empty;
                Process = false;
            }
        }

        private void OnLoadClick(object sender, EventArgs e)
        {
            if (EventLoadButtonClicked != null)
            {
                string strFile = EventLoadButtonClicked();
                m_LblTempFile.Text = Path.GetFileName(strFile);
                // An empty path from the owner means nothing was loaded, so the label is emptied
                // and Save is disabled.
                Process = strFile.Length > 0;
            }
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            if (EventSaveButtonClicked != null)
            {
                string strFile = EventSaveButtonClicked();
                // An empty path leaves the previous file name shown.
                if (strFile.Length > 0)
                {
                    m_LblTempFile.Text = Path.GetFileName(strFile);
                }
            }
        }

        private void InitializeComponent()
        {
            m_LblTimeScale = new Label();
            m_CBTimeScale = new ComboBox();
            m_BtnTempClear = new HyImageButton();
            m_BtnTempLoad = new HyImageButton();
            m_BtnTempSave = new HyImageButton();
            m_LblTempState = new Label();
            m_LblTempFile = new Label();
            SuspendLayout();

            m_LblTimeScale.Name = "m_LblTimeScale";
            m_LblTimeScale.Text = "Time scale";
            m_CBTimeScale.Name = "m_CBTimeScale";
            m_CBTimeScale.DropDownStyle = ComboBoxStyle.DropDownList;
            m_CBTimeScale.SelectedIndexChanged += new EventHandler(OnTimeScaleSelected);
            m_BtnTempClear.Name = "m_BtnTempClear";
            m_BtnTempClear.Text = "Clear";
            m_BtnTempClear.Click += new EventHandler(OnClearClick);
            m_BtnTempLoad.Name = "m_BtnTempLoad";
            m_BtnTempLoad.Text = "Load";
            m_BtnTempLoad.Click += new EventHandler(OnLoadClick);
            m_BtnTempSave.Name = "m_BtnTempSave";
            m_BtnTempSave.Text = "Save";
            m_BtnTempSave.Click += new EventHandler(OnSaveClick);
            m_LblTempState.Name = "m_LblTempState";
            m_LblTempFile.Name = "m_LblTempFile";

            // Docked to the top in reverse order, so they stack from the top as listed.
            Control[] arrControls = { m_LblTempFile, m_LblTempState, m_BtnTempSave, m_BtnTempLoad, m_BtnTempClear, m_CBTimeScale, m_LblTimeScale };
            foreach (Control oControl in arrControls)
            {
                oControl.Dock = DockStyle.Top;
                oControl.Height = 28;
                oControl.ForeColor = Color.White;
                Controls.Add(oControl);
            }

            Name = "HyTempControl";
            Size = new Size(210, 269);
            ResumeLayout(false);
        }
    }
}
