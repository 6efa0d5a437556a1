/*
 * Helpers to find the WinForms control under a screen point and to pack two ints into one value.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Velvovik.WinFormsUI.Docking
{
    internal static class Win32Helper
    {
        public static Control ControlAtPoint(Point pt)
        {
            return Control.FromChildHandle(NativeMethods.WindowFromPoint(pt));
        }

        /// <summary>
        /// For example, high=2 and low=5 give 0x00020005.
        /// </summary>
        public static uint MakeLong(int low, int high)
        {
            return (uint)((high << 16) + low);
        }
    }
}
