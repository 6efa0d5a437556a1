/*
 * Finds the window handle under a screen point by calling user32's WindowFromPoint, and falls back
 * to a search of the open forms when that call throws.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Velvovik.WinFormsUI.Docking
{
    internal static class NativeMethods
    {
        [DllImport("user32.dll")]
        private static extern IntPtr WindowFromPoint(POINT point);

        /// <summary>
        /// Sequential layout makes this struct match the native POINT of two 32-bit integers, which
        /// is passed by value.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct POINT
        {
            public int X;
            public int Y;
        }

        /// <summary>The window under a screen point; where user32 is missing (Mono on Linux) the
        /// topmost open form that holds the point.</summary>
        public static IntPtr WindowFromPoint(Point pt)
        {
            try
            {
                return WindowFromPoint(new POINT { X = pt.X, Y = pt.Y });
            }
            catch (Exception)
            {
                foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
                {
                    if (form.Visible && form.Bounds.Contains(pt))
                    {
                        // GetChildAtPoint checks only the form's direct children, so the handle
                        // may belong to a container rather than to the innermost control.
                        System.Windows.Forms.Control child = form.GetChildAtPoint(form.PointToClient(pt));
                        return (child ?? form).Handle;
                    }
                }
                return IntPtr.Zero;
            }
        }
    }
}
