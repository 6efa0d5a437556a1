/*
 * Dialog that asks for a copy count and optional mirror axes, then sends one CMD_MODEL_COPY_REQ
 * and closes. OK, or Enter in the count box, builds the request; Cancel closes without sending. On
 * load every direct child gets an 8-point font from the managed family and its text from the
 * language manager. The axis boxes start disabled and follow the mirror box's checked state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Cubicreator.UIs.UIComponents;
using Velvovik.WinFormsUI.Profile;
using Cubicreator.UICore;


namespace Cubicreator.UIs
{
    public partial class HyFrmModelCopy : Form
    {
        public HyFrmModelCopy()
        {
            InitializeComponent();
        }
        private void buttonCopy_Click(object sender, EventArgs e)
        {
            // The copy count is 1 to 99, the designer's range. The axis flags count only while
            // the mirror box is checked, because disabling a box does not clear
            // it.
            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_MODEL_COPY_REQ, m_NumberOfCopy.Value, m_CheckMirrorCopy.Checked && m_CheckMirrorCopy_X.Checked, m_CheckMirrorCopy.Checked && m_CheckMirrorCopy_Y.Checked, m_CheckMirrorCopy.Checked && m_CheckMirrorCopy_Z.Checked);
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Replacing the font also drops the designer's sizes, so all direct children share one
        /// size.
        /// </summary>
        private void frm3DCopy_Load(object sender, EventArgs e)
        {
			foreach (Control ctrl in this.Controls)
			{
				ctrl.Font = new Font(HyFontManager.GetInstance().GetFontFamily(), 8f, FontStyle.Regular);
			}
            
            labelNumberOfCopies.ForeColor = Color.White;
            m_CheckMirrorCopy.ForeColor = Color.White;
            m_CheckMirrorCopy_X.ForeColor = Color.White;
            m_CheckMirrorCopy_Y.ForeColor = Color.White;
            m_CheckMirrorCopy_Z.ForeColor = Color.White;

			UpdateLanguage();
        }

        private void DisplayLanguage()
        {

        }

		private void numericCopies_KeyDown(object sender, KeyEventArgs e)
		{
			// Calls the OK handler with a null sender, so the request is sent with null as its
			// sender.
			if (e.KeyCode == Keys.Return)
				buttonCopy_Click(null, null);
		}

		/// <summary>
		/// Only enables or disables the axis boxes; their checked state is kept.
		/// </summary>
		private void OnCheckedChanged(object sender, EventArgs e)
		{
			m_CheckMirrorCopy_X.Enabled = m_CheckMirrorCopy.Checked;
			m_CheckMirrorCopy_Y.Enabled = m_CheckMirrorCopy.Checked;
			m_CheckMirrorCopy_Z.Enabled = m_CheckMirrorCopy.Checked;
		}

		/// <summary>
		/// Each control's text is looked up by a fixed key, some matching the control name.
		/// </summary>
		public void UpdateLanguage()
		{
            this.Text = HyLanguageManager.GetInstance().GetText("HyFrmModelCopyTitle");
            labelNumberOfCopies.Text = HyLanguageManager.GetInstance().GetText("labelNumberOfCopies");
            m_CheckMirrorCopy.Text = HyLanguageManager.GetInstance().GetText("m_CheckMirrorCopy");
            m_CheckMirrorCopy_X.Text = HyLanguageManager.GetInstance().GetText("m_CheckMirrorCopy_X");
            m_CheckMirrorCopy_Y.Text = HyLanguageManager.GetInstance().GetText("m_CheckMirrorCopy_Y");
            m_CheckMirrorCopy_Z.Text = HyLanguageManager.GetInstance().GetText("m_CheckMirrorCopy_Z");
            m_BtnOk.Text = HyLanguageManager.GetInstance().GetText("HyFrmbtnOk");
            m_BtnCancel.Text = HyLanguageManager.GetInstance().GetText("HyFrmbtnCancel");
        }
    }
}
