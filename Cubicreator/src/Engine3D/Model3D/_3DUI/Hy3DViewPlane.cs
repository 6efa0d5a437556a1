/*
 * A screen-mode UI panel that keeps itself at a chosen screen corner or at the centre. Its
 * position is recomputed on creation, on screen resize, and on the next Draw after Location or
 * LocationMargin changes. Subclasses supply the panel's image by overriding MakePlaneBitmap.
 */
using System.Drawing;
using Cubicreator.UICore;

namespace Cubicreator.Engine3D.Model3D._3DUI
{
    #region Hy3DViewPlaneBase
    class Hy3DViewPlane : Hy3DUI
    {
        private bool mDirtyLocation = false;
        private bool DirtyLocation 
        {
            get { return mDirtyLocation; } 
            set { mDirtyLocation = value; }
        }

        private UiLocation mLocation = UiLocation.FREE;
        private float mLocationMagin = 20;

        /// <summary>
        /// float of view plane magin to window
        /// </summary>
        public float LocationMargin     
        {
            get { return mLocationMagin; }
            set { mLocationMagin = value; DirtyLocation = true; }
        }

        /// <summary>
        /// FREE has no case in UpdatePosition, so a free plane keeps whatever Position was set on
        /// it.
        /// </summary>
        public UiLocation Location
        {
            get { return this.mLocation; }
            set { this.mLocation = value; DirtyLocation = true; }
        }

        /// <summary>
        /// Create a view plane
        /// </summary>
        public Hy3DViewPlane(object context, string name, int width, int height):base(context, name)
        {
            Hy3DControl hy3DControl = (Hy3DControl)context;

            float screenWidth = hy3DControl.ScreenWidth;
            float screenHeight = hy3DControl.ScreenHeight;

            Mesh.ReceiveLight = false;
            SetColor(new Hy3DColor(1.0f, 0.0f, 0.0f, 1.0f));

            //Screen Mode
            UseScreenMode = true;
            UseAbsScreenSize = false;
            EventResizeScreen += new Hy3DEventHandler(OnResizeScreen);

            Mesh.UseDepthTest = false;
            this.UseFixedSize = false;
            this.UseBillboard = false;
            // Builds the plane, texture and position from the given size.
            CreateView(width, height);
        }

        public void CreateView(int width, int height)
        {
            UpdatePlane(width, height);
            Bitmap bitmap = MakePlaneBitmap(width, height);
            if (bitmap != null) SetTextureBitmap(bitmap);
            UpdatePosition();
        }

        /// <summary>
        /// Positions assume a screen whose origin is its centre. Example: on an 800 by 600 screen
        /// with a 200 by 100 plane and margin 20, LEFT_TOP gives x = (-800+200)/2+20 = -280 and y =
        /// (600-100)/2-20 = 230. That puts the plane's edges 20 units from the left and top edges.
        /// </summary>
        public virtual void UpdatePosition()
        {
            Hy3DControl context = (Hy3DControl)Context;
            float screenWidth = context.ScreenWidth;
            float screenHeight = context.ScreenHeight;

            switch (Location)
            {
                case UiLocation.LEFT_TOP:
                    Position.Set((-screenWidth + Width) / 2 + LocationMargin, (screenHeight - Height) / 2 - LocationMargin, 0);
                    break;
                case UiLocation.RIGHT_TOP:
                    Position.Set((screenWidth - Width) / 2 - LocationMargin, (screenHeight - Height) / 2 - LocationMargin, 0);
                    break;
                case UiLocation.LEFT_BOTTOM:
                    Position.Set((-screenWidth + Width) / 2 + LocationMargin, (-screenHeight + Height) / 2 + LocationMargin, 0);
                    break;
                case UiLocation.RIGHT_BOTTOM:
                    Position.Set((screenWidth - Width) / 2 - LocationMargin, (-screenHeight + Height) / 2 + LocationMargin, 0);
                    break;
                case UiLocation.CENTER:
                    Position.Set(0, 0, 0);
                    break;
            }
        }


        public virtual bool OnResizeScreen(object sender, Hy3DEventArg e)
        {
            UpdatePosition();
            return false;
        }



        /// <summary>
        /// Applies any pending location change before drawing.
        /// </summary>
        public override void Draw(bool pickingMode = false)
        {
            if (DirtyLocation)
            {
                UpdatePosition();
                DirtyLocation = false;
            }

            base.Draw(pickingMode);
        }



        //
        //  Template
        //
        public virtual Bitmap MakePlaneBitmap(int width,int height)
        {
            // The base returns null, so CreateView sets no texture; subclasses override this to
            // draw the plane's content at the requested size.
            return null;
        }
    }
    #endregion
}
