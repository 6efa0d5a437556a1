using System.Windows.Forms;
using Cubicreator.UICore;
using Velvovik.WinFormsUI.Profile;

namespace Cubicreator.UIs.UIComponents
{
    /// <summary>
    /// Progress bar under the toolbar that HyStatusManager drives while a job runs; it is shown
    /// only while the manager is busy.
    /// </summary>
    public class HyStatusStrip : HyColorProgressBar
    {
        public HyStatusStrip()
        {
            BackColor = HyMiretoConstant.Theme.TOOL_BAR_BACK_COLOR;
            Visible = false;
            HyStatusManager.GetInstance().RegisterStatusComponent(this);
        }

        public void SetState(bool bBusy)
        {
            if (!bBusy)
            {
                Value = Minimum;
            }
            Visible = bBusy;
        }

        public int GetProgress()
        {
            return Value;
        }

        public void SetProgress(int nValue)
        {
            Value = nValue;
        }

        public void SetMaxValue(int nValue)
        {
            Maximum = nValue;
        }
    }

    /// <summary>
    /// Status text label in the progress colours; registers itself with HyStatusManager.
    /// </summary>
    public class HyStatusText : Label
    {
        public HyStatusText()
        {
            ForeColor = HyMiretoConstant.Theme.PROGRESSBAR_TEXT_COLOR;
            HyStatusManager.GetInstance().RegisterStatusComponent(this);
        }
    }
}
