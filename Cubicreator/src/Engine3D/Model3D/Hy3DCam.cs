using System;
using Cubicreator.Engine3D.MotionSystem;

namespace Cubicreator.Engine3D.Model3D
{
    /// <summary>
    /// Orbit camera of a Hy3DControl: it looks at ViewCenter from distance along the direction
    /// given by the azimuth phi (about Z, 0 = +X) and the elevation theta; Z is up. Rotate, Pan and
    /// Zoom work from the state saved by PreparePanZoomRot, so a mouse drag can pass the total
    /// offset from its press point. Changes made between MotionInit and MotionExecute are played
    /// as an animation that UpdateCamera advances on each paint.
    /// </summary>
    public class Hy3DCam
    {
        private const double MAX_THETA = Math.PI / 2 - 0.001;

        /// <summary>
        /// Half the vertical field of view, in radians.
        /// </summary>
        public double angle = 15.0 * Math.PI / 180.0;
        public double distance = 300.0;

        private Hy3DControl mControl;
        private double mPhi = -Math.PI / 4;
        private double mTheta = Math.PI / 6;
        private RHVector3 mViewCenter = new RHVector3();

        private double mPrevPhi, mPrevTheta, mPrevDistance;
        private RHVector3 mPrevViewCenter = new RHVector3();

        private HyMotionSystem mCenterMotion = new HyMotionSystem();
        private HyMotionSystem mOrbitMotion = new HyMotionSystem();
        private RHVector3 mMotionCenter = new RHVector3();
        private RHVector3 mMotionOrbit = new RHVector3();

        public Hy3DCam(Hy3DControl control)
        {
            mControl = control;
            mCenterMotion.MotionNotiEvent += (s, x, y, z, run) => mViewCenter.Set(x, y, z);
            mOrbitMotion.MotionNotiEvent += (s, x, y, z, run) => { mPhi = x; mTheta = y; distance = z; };
            PreparePanZoomRot();
        }

        public RHVector3 ViewCenter
        {
            get { return mViewCenter; }
        }

        public RHVector3 CameraPosition
        {
            get { return mViewCenter.Sub(ViewDirection().Mul((float)distance)); }
        }

        /// <summary>
        /// Unit vector from the camera to the view centre.
        /// </summary>
        public RHVector3 ViewDirection()
        {
            return new RHVector3(-Math.Cos(mTheta) * Math.Cos(mPhi), -Math.Cos(mTheta) * Math.Sin(mPhi), -Math.Sin(mTheta));
        }

        public void PreparePanZoomRot()
        {
            mPrevPhi = mPhi;
            mPrevTheta = mTheta;
            mPrevDistance = distance;
            mPrevViewCenter.Set(mViewCenter);
        }

        /// <summary>
        /// Turns the camera about the view centre by the given radians from the prepared state;
        /// the elevation stops just short of straight up or down.
        /// </summary>
        public void Rotate(double dPhi, double dTheta)
        {
            mPhi = mPrevPhi + dPhi;
            mTheta = Math.Max(-MAX_THETA, Math.Min(MAX_THETA, mPrevTheta + dTheta));
        }

        /// <summary>
        /// Moves camera and view centre sideways by dx screen widths and up by -dy screen heights
        /// (dy counts downwards like window pixels), measured at length from the camera (the
        /// view distance when length is not positive), so a grabbed point follows the mouse.
        /// </summary>
        public void Pan(float dx, float dy, float length)
        {
            RHVector3 dir = ViewDirection();
            RHVector3 right = dir.CrossProduct(new RHVector3(0, 0, 1));
            right.NormalizeSafe();
            RHVector3 up = right.CrossProduct(dir);
            float height = 2.0f * (float)Math.Tan(angle) * (length > 0 ? length : (float)distance);
            mViewCenter.Set(mPrevViewCenter.Add(right.Mul(dx * height * AspectRatio())).Add(up.Mul(-dy * height)));
        }

        /// <summary>
        /// Sets the distance to factor times the prepared one: below 1 comes closer.
        /// </summary>
        public void Zoom(double factor)
        {
            distance = mPrevDistance * factor;
        }

        public void OrientFront()
        {
            Orient(-Math.PI / 2, 0, true);
        }
        public void OrientBack()
        {
            Orient(Math.PI / 2, 0, true);
        }
        public void OrientLeft()
        {
            Orient(Math.PI, 0, true);
        }
        public void OrientRight()
        {
            Orient(0, 0, true);
        }
        public void OrientTop()
        {
            Orient(-Math.PI / 2, MAX_THETA, true);
        }
        public void OrientBottom()
        {
            Orient(-Math.PI / 2, -MAX_THETA, true);
        }
        /// <summary>
        /// From the front right corner, with the elevation of a cube's diagonal (35.26 degrees).
        /// </summary>
        public void OrientIsometric()
        {
            Orient(-Math.PI / 4, Math.Atan(1 / Math.Sqrt(2)), true);
        }
        public void OrientIsometricWithoutFitPrinter()
        {
            Orient(-Math.PI / 4, Math.Atan(1 / Math.Sqrt(2)), false);
        }

        private void Orient(double phi, double theta, bool bFitPrinter)
        {
            mPhi = phi;
            mTheta = theta;
            if (bFitPrinter)
            {
                FitPrinter();
            }
        }

        /// <summary>
        /// Looks at the middle of the build volume from where all of it is in view.
        /// </summary>
        public void FitPrinter()
        {
            RHBoundingBox box = new RHBoundingBox();
            box.Add(mControl.PlatformOrg);
            box.Add(mControl.PlatformOrg.Add(mControl.PlatformDimension));
            FitBoundingBox(box);
        }

        /// <summary>
        /// Frames all print models (the printer when there is none); bAnimate plays the change.
        /// </summary>
        public void FitObjects(bool bAnimate)
        {
            if (bAnimate)
            {
                MotionInit();
            }
            RHBoundingBox box = new RHBoundingBox();
            foreach (Hy3DModel model in mControl.Get3DView().GetPrintModelEnumerator())
            {
                RHBoundingBox modelBox = ((Hy3DPrintModel)model).BoundingBox;
                box.Add(new RHVector3(modelBox.xMin, modelBox.yMin, modelBox.zMin));
                box.Add(new RHVector3(modelBox.xMax, modelBox.yMax, modelBox.zMax));
            }
            if (box.xMin > box.xMax)
            {
                FitPrinter();
            }
            else
            {
                FitBoundingBox(box);
            }
            if (bAnimate)
            {
                MotionExecute(700);
            }
        }

        /// <summary>
        /// Keeps the direction, moves the view centre to the box centre and takes the smallest
        /// distance at which all eight corners are inside the view, plus a 10% margin. An empty box
        /// changes nothing.
        /// </summary>
        public void FitBoundingBox(RHBoundingBox box)
        {
            if (box.xMin > box.xMax)
            {
                return;
            }
            mViewCenter.Set(box.Center);
            RHVector3 dir = ViewDirection();
            RHVector3 right = dir.CrossProduct(new RHVector3(0, 0, 1));
            right.NormalizeSafe();
            RHVector3 up = right.CrossProduct(dir);
            double tanY = Math.Tan(angle), tanX = tanY * AspectRatio();
            double fit = 1.0;
            for (int i = 0; i < 8; i++)
            {
                RHVector3 corner = new RHVector3((i & 1) == 0 ? box.xMin : box.xMax, (i & 2) == 0 ? box.yMin : box.yMax,
                    (i & 4) == 0 ? box.zMin : box.zMax).Sub(mViewCenter);
                double depth = corner.DotProduct(dir);
                fit = Math.Max(fit, Math.Max(Math.Abs(corner.DotProduct(right)) / tanX, Math.Abs(corner.DotProduct(up)) / tanY) - depth);
            }
            distance = fit * 1.1;
        }

        /// <summary>
        /// Advances a running animation; while it runs the control is painted again.
        /// </summary>
        public void UpdateCamera()
        {
            if (mCenterMotion.IsRun || mOrbitMotion.IsRun)
            {
                mCenterMotion.Run();
                mOrbitMotion.Run();
                mControl.Invalidate();
            }
        }

        /// <summary>
        /// Saves the present view as the start of an animation.
        /// </summary>
        public void MotionInit()
        {
            mMotionCenter.Set(mViewCenter);
            mMotionOrbit.Set((float)mPhi, (float)mTheta, (float)distance);
        }

        /// <summary>
        /// Goes back to the view saved by MotionInit and animates from there to the view set since,
        /// over the given milliseconds. The azimuth takes the shorter way round.
        /// </summary>
        public void MotionExecute(int milliseconds)
        {
            double phi = mPhi + 2 * Math.PI * Math.Round((mMotionOrbit.X - mPhi) / (2 * Math.PI));
            mCenterMotion.Duration = milliseconds;
            mOrbitMotion.Duration = milliseconds;
            mCenterMotion.SetPos(mMotionCenter.X, mMotionCenter.Y, mMotionCenter.Z);
            mCenterMotion.MoveToPos(mViewCenter.X, mViewCenter.Y, mViewCenter.Z);
            mOrbitMotion.SetPos(mMotionOrbit.X, mMotionOrbit.Y, mMotionOrbit.Z);
            mOrbitMotion.MoveToPos((float)phi, (float)mTheta, (float)distance);
            mCenterMotion.Run();
            mOrbitMotion.Run();
            mControl.Invalidate();
        }

        private float AspectRatio()
        {
            return mControl.ScreenHeight > 0 ? (float)mControl.ScreenWidth / mControl.ScreenHeight : 1.0f;
        }
    }
}
