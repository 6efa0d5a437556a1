/*
 * Animates a point from a start to a destination over Duration milliseconds, easing it with the
 * curve from HyCurveSolver. MoveToPos sets a new destination and restarts the clock; each Run call
 * computes elapsed time, moves the point and raises MotionNotiEvent with the position and whether
 * motion continues, so Run must be called repeatedly until it returns false.
 */
using System;
using OpenTK;
using Cubicreator.Engine3D.Model3D;

namespace Cubicreator.Engine3D.MotionSystem
{
    public class HyMotionSystem
    {
        public delegate void HyMotionNoti(object sender, float dwX, float dwY, float dwZ, bool bRun);

        public event HyMotionNoti MotionNotiEvent;

        private long mSaveTime;
        private HyCurveSolver mCurveSolver = new HyCurveSolver();
        private MotionVector mPos = new MotionVector();

        /// <summary>
        /// Holds start, destination and current position; interpolate blends start and destination,
        /// so p = 0.5 gives their midpoint.
        /// </summary>
        private class MotionVector
        {
            public RHVector3 mStartPos = new RHVector3();
            public RHVector3 mDestPos = new RHVector3();
            public RHVector3 mPos = new RHVector3();

            public void moveTo(float x, float y, float z)
            {
                mStartPos.Set(mPos.X, mPos.Y, mPos.Z);
                mDestPos.Set(x, y, z);
            }

            public void Set(float x, float y, float z)
            {
                mStartPos.Set(x, y, z);
                mDestPos.Set(x, y, z);
                mPos.Set(x, y, z);
            }

            public void interpolate(float p)
            {
                // Once the current position equals the destination, further calls leave it
                // unchanged.
                if (!mPos.Equals(mDestPos))
                {
                    RHVector3 temp = mStartPos.Mul(1 - p).Add(mDestPos.Mul(p));
                    mPos.Set(temp.X, temp.Y, temp.Z);
                }
            }

            public RHVector3 get()
            {
                return mPos;
            }

            public void SetVector(RHVector3 vec)
            {
                // Replaces the current vector with the caller's object, so later updates change
                // that object.
                mPos = vec;
            }

            public RHVector3 GetDest()
            {
                return mDestPos;
            }
            public RHVector3 GetStart()
            {
                return mStartPos;
            }
        }

        public HyMotionSystem()
        {
            m_Run = false;
            Duration = 700L;
            TakeTime();
        }

        private void TakeTime()
        {
            // Masking with int.MaxValue keeps the tick value non-negative.
            mSaveTime = Environment.TickCount & int.MaxValue;
        }
        private bool m_Run;

        public bool Run()
        {
            /// mCurT : 0에서 1사이의 float로 변환되어 DeltaT이다.
            var currTick = (Environment.TickCount & int.MaxValue);
            var deltaTick = currTick - mSaveTime;
            float deltaT = 0;
            if (Duration == 0)
            {
                deltaT = 1;
            }
            else
            {
                // Elapsed time as a fraction of Duration: 350 ms of the default 700 gives 0.5,
                // which the curve maps to an eased position.
                deltaT = (float)deltaTick / Duration;
            }

            mCurT = deltaT;
            if (deltaT < 1 && !m_NeedToEnd)
            {
                float y = mCurveSolver.getYValueOfCurve(deltaT);
                mPos.interpolate(y);
                this.m_Run = true;
            }
            else
            {
                // At or past the end, or when a stop was requested, the point snaps to the
                // destination and both the run state and the stop request are cleared.
                mPos.interpolate(1);
                this.mCurT = 1.0;
                this.m_Run = false;
                this.m_NeedToEnd = false;
            }
            if (MotionNotiEvent != null)
            {
                MotionNotiEvent.Invoke(this, mPos.get().X, mPos.get().Y, mPos.get().Z, m_Run);
            }
            return m_Run;
        }

        public double mCurT;

        private bool m_NeedToEnd = false;


        public void MoveToPos(float x, float y, float z)
        {
            // A move still in progress is first finished by snapping to its old destination, so
            // the new move starts from there rather than from a midway point.
            if (this.m_Run)
            {
                this.m_NeedToEnd = true;
                this.Run();
            }
            mPos.moveTo(x, y, z);
            TakeTime();
        }
        public void SetPos(float x, float y, float z)
        {
            // Places start, destination and current position at one point without starting a
            // motion.
            mPos.Set(x, y, z);
        }
        public RHVector3 GetPos()
        {
            return mPos.get();
        }
        public RHVector3 GetDestPos()
        {
            return mPos.GetDest();
        }
        public RHVector3 GetStartPos()
        {
            return mPos.GetStart();
        }

        public long Duration
        {
            get;
            set;
        }
        public bool IsRun
        {
            get { return m_Run; }
        }

        #region Debug purpose
        public double GetCurT()
        {
            return (double)mCurT;
        }
        #endregion Debug purpose

        public object Tag { get; set; }
    }
}
