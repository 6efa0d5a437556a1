/*
 * Handles mouse events on the printer settings form and releases its designer-created components
 * when the form is disposed.
 */
using System;
using System.Windows.Forms;
using Cubicreator.UICore;

namespace Cubicreator.UIs
{
    public partial class HyFrmPrinterSetting : Form, IHyFormEditor
    {
        private void radPrintSpeedUser_mini_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void radCool_User_MouseClick(object sender, MouseEventArgs e)
        {
            // Shows the localized label with the current minimum fan speed in parentheses, for
            // example "X (30)".
            lblFanSpeed_mini.Text = string.Format("{0} ({1})", HyLanguageManager.GetInstance().GetText("lblFanSpeed_mini"), HyPrintSettingManager.GetInstance().FanSpeedMin);
        }

        private void tabExpert_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal, not from the finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
