/*
 * Builds a fixed-size modal dialog with a message and OK and Cancel buttons. The buttons'
 * DialogResult values make ShowDialog return OK or Cancel without any click handlers, and all
 * texts come from HyLanguageManager keys.
 */
using System.Drawing;
using System.Windows.Forms;
using Velvovik.WinFormsUI.Profile;
using Cubicreator.UICore;

namespace Cubicreator.UIs
{
    /// <summary>
    /// Tells that the print report needs the report viewer component (version 11) installed. OK
    /// means the user has installed it, so the caller checks again; Cancel gives up.
    /// </summary>
    public class HyFrmDependencyNotification : Form
    {
        public HyFrmDependencyNotification()
        {
            Label lblMessage = new Label { Dock = DockStyle.Fill, Padding = new Padding(10), Text = HyLanguageManager.GetInstance().GetText("MSG_REPORTVIEWER_REQUIRED") };
            Button btnOk = new Button { Text = HyLanguageManager.GetInstance().GetText("btnOk"), DialogResult = DialogResult.OK, FlatStyle = FlatStyle.Flat };
            Button btnCancel = new Button { Text = HyLanguageManager.GetInstance().GetText("btnCancel"), DialogResult = DialogResult.Cancel, FlatStyle = FlatStyle.Flat };
            FlowLayoutPanel pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            // The flow runs right to left, so Cancel, added first, sits at the right edge and OK
            // sits to its left.
            pnlButtons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            Controls.Add(lblMessage);
            // The panel, added last, is docked first, so the filling label takes only the space
            // above the buttons.
            Controls.Add(pnlButtons);

            // Enter triggers OK and Esc triggers Cancel.
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            ForeColor = HyMiretoConstant.Theme.TOOL_WINDOW_TITLE_FONT_COLOR;
            ClientSize = new Size(380, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = HyLanguageManager.GetInstance().GetText("HyFrmDependencyNotificationTitle");
        }
    }
}
