using System.Windows.Forms;
using Velvovik.WinFormsUI.Profile;

namespace Cubicreator.UIs.UIComponents
{
    /// <summary>
    /// cubicCreator에서 사용하는 numeric up-down
    /// </summary>
    public class HyNumericUpDown : NumericUpDown
    {
        /// <summary>
        /// 생성자
        /// </summary>
        public HyNumericUpDown()
        {
            // Background comes from the shared theme, so input boxes match tool windows.
            this.BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_INPUTCTRL_COLOR;
        }
    }
}
