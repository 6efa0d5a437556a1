/*
 * Delegate type for draw-mode changes, given the previous and current modes and returning a bool.
 */
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;

namespace Cubicreator.UICore
{
    public delegate bool HyEventModeChange(object sender, Hy3DDrawMode ePrevMode, Hy3DDrawMode eCurrentMode);
}
