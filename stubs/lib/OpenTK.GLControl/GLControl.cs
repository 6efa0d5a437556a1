// Stand-in for OpenTK.GLControl, which is not served as a package: a WinForms UserControl whose
// window carries an OpenGL context made through OpenTK itself (Mono's X11 window on Linux, the
// Win32 window on Windows). Only the members the program calls are here.
using System;
using System.Reflection;
using System.Windows.Forms;
using OpenTK.Graphics;
using OpenTK.Platform;

namespace OpenTK
{
    public class GLControl : UserControl
    {
        private GraphicsMode mMode;
        private IWindowInfo mWindowInfo = null;
        private GraphicsContext mContext = null;
        private bool mVSync = false;
        private bool mResized = false;

        /// <summary>
        /// The window and its context are made at once, so GL calls work from the owner's
        /// constructor on (the context is current on the creating thread).
        /// </summary>
        public GLControl(GraphicsMode mode)
        {
            mMode = mode;
            SetStyle(ControlStyles.Opaque | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            DoubleBuffered = false;
            CreateHandle();
        }

        public bool VSync
        {
            get { return mVSync; }
            set
            {
                mVSync = value;
                if (mContext != null)
                {
                    mContext.SwapInterval = value ? 1 : 0;
                }
            }
        }

        public void MakeCurrent()
        {
            mContext.MakeCurrent(mWindowInfo);
        }

        /// <summary>
        /// Mesa's software GLX takes a new window size only at a swap, so a frame drawn right
        /// after a resize is drawn once more.
        /// </summary>
        public void SwapBuffers()
        {
            mContext.SwapBuffers();
            if (mResized)
            {
                mResized = false;
                Invalidate();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                mWindowInfo = Utilities.CreateWindowsWindowInfo(Handle);
            }
            else
            {
                // Mono's X11 driver keeps the display connection, screen and root window in
                // static fields of XplatUIX11.
                Type xplat = Type.GetType("System.Windows.Forms.XplatUIX11, System.Windows.Forms");
                Func<string, object> field = name => xplat.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                mWindowInfo = Utilities.CreateX11WindowInfo((IntPtr)field("DisplayHandle"), (int)field("ScreenNo"),
                    Handle, (IntPtr)field("RootWindow"), IntPtr.Zero);
            }
            mContext = new GraphicsContext(mMode, mWindowInfo);
            mContext.MakeCurrent(mWindowInfo);
            mContext.LoadAll();
            VSync = mVSync;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (mContext != null)
            {
                mContext.Dispose();
                mContext = null;
            }
            if (mWindowInfo != null)
            {
                mWindowInfo.Dispose();
                mWindowInfo = null;
            }
            base.OnHandleDestroyed(e);
        }

        protected override void OnResize(EventArgs e)
        {
            if (mContext != null)
            {
                mContext.Update(mWindowInfo);
                // A swap now lets Mesa take the new size, so a frame drawn and read back before
                // the next paint (the model list's capture) has the whole window.
                if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                {
                    mContext.SwapBuffers();
                }
                mResized = true;
            }
            base.OnResize(e);
        }
    }
}
