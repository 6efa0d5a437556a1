/*
 * Gives the UI its bitmaps through static read-only properties. Each property calls one helper
 * with the pixel size the image is drawn at, producing a 32-bit ARGB bitmap whose alpha channel
 * allows transparency.
 */
using System.Drawing;

namespace Cubicreator.Properties
{
    /// <summary>
    /// The program's images. The original art is not part of the tree: every image is a blank
    /// (transparent) placeholder of the size it is drawn at; each get returns a new bitmap, as
    /// a resource manager does.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Each call allocates a new GDI+ bitmap that the caller owns and should dispose. Reading a
        /// property inside a paint loop creates one bitmap per read.
        /// </summary>
        private static Bitmap Blank(int nWidth, int nHeight)
        {
            return new Bitmap(nWidth, nHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        }

        /// <summary>
        /// Width comes before height: 800 wide, 400 tall.
        /// </summary>
        internal static Bitmap cubicreator_splash { get { return Blank(800, 400); } }

        /// <summary>
        /// Four 32-by-32 icons for the view tools.
        /// </summary>
        internal static Bitmap move { get { return Blank(32, 32); } }
        internal static Bitmap pan { get { return Blank(32, 32); } }
        internal static Bitmap rotateView { get { return Blank(32, 32); } }
        internal static Bitmap zoom { get { return Blank(32, 32); } }

        /// <summary>
        /// These are 16-by-16 images. Each name shares its size with its s_ or d_ counterpart, so
        /// switching a control between them keeps its layout.
        /// </summary>
        internal static Bitmap close_window { get { return Blank(16, 16); } }
        internal static Bitmap s_close_window { get { return Blank(16, 16); } }
        internal static Bitmap model_list_shrinkdown { get { return Blank(16, 16); } }
        internal static Bitmap model_list_spreadout { get { return Blank(16, 16); } }
        internal static Bitmap modellist_minus { get { return Blank(16, 16); } }
        internal static Bitmap modellist_plus { get { return Blank(16, 16); } }
        internal static Bitmap modellist_visible { get { return Blank(16, 16); } }
        internal static Bitmap d_modellist_visible { get { return Blank(16, 16); } }

        /// <summary>
        /// Two 48-pixel images and one 24-pixel image, each sized individually rather than by
        /// group.
        /// </summary>
        internal static Bitmap environment_setting_open { get { return Blank(48, 48); } }
        internal static Bitmap infill_zero { get { return Blank(48, 48); } }
        internal static Bitmap machinesetting_active { get { return Blank(24, 24); } }

        /// <summary>
        /// 24-by-24 images for the settings controls.
        /// </summary>
        internal static Bitmap setting_base { get { return Blank(24, 24); } }
        internal static Bitmap setting_cancel { get { return Blank(24, 24); } }
        internal static Bitmap setting_cool { get { return Blank(24, 24); } }
        internal static Bitmap setting_deleteprofile { get { return Blank(24, 24); } }
        internal static Bitmap setting_filament { get { return Blank(24, 24); } }
        internal static Bitmap setting_fix { get { return Blank(24, 24); } }
        internal static Bitmap setting_infill { get { return Blank(24, 24); } }
        internal static Bitmap setting_loaddefault { get { return Blank(24, 24); } }
        internal static Bitmap setting_loadprofile { get { return Blank(24, 24); } }
        internal static Bitmap setting_quality { get { return Blank(24, 24); } }
        internal static Bitmap setting_retraction { get { return Blank(24, 24); } }
        internal static Bitmap setting_saveas { get { return Blank(24, 24); } }
        internal static Bitmap setting_savegcode { get { return Blank(24, 24); } }
        internal static Bitmap setting_speed { get { return Blank(24, 24); } }
        internal static Bitmap setting_support { get { return Blank(24, 24); } }
        internal static Bitmap setting_temp { get { return Blank(24, 24); } }
        internal static Bitmap setting_usbprinting { get { return Blank(24, 24); } }

        /// <summary>
        /// The s_ forms match the 24-pixel size of the same names above, so swapping one for the
        /// other leaves the layout unchanged.
        /// </summary>
        internal static Bitmap s_setting_cancel { get { return Blank(24, 24); } }
        internal static Bitmap s_setting_deleteprofile { get { return Blank(24, 24); } }
        internal static Bitmap s_setting_loaddefault { get { return Blank(24, 24); } }
        internal static Bitmap s_setting_loadprofile { get { return Blank(24, 24); } }
        internal static Bitmap s_setting_saveas { get { return Blank(24, 24); } }
        internal static Bitmap s_setting_savegcode { get { return Blank(24, 24); } }
        internal static Bitmap s_setting_usbprinting { get { return Blank(24, 24); } }
    }
}
