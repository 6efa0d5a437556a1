/*
 * Shows a short-lived message drawn as raw pixels at window coordinates over the scene.
 * ShowMessage sets the text and, given a positive time, starts a one-shot WinForms timer. When the
 * timer fires, Disappear moves the text toward a screen edge and removes it from its parent once
 * the motion ends, or removes it at once for effects without motion.
 */
#region using
using System;
using System.Windows.Forms;
using System.Drawing;
#endregion

namespace Cubicreator.Engine3D.Model3D._3DUI
{
    public class Hy3DFlyerText : Hy3DText
    {
        #region Constructor
        public Hy3DFlyerText(object context, string name = "flyer_text")
            : base(context, name)
        {
            Use2DScreen = true; //하지만 여전히 그려질 text의 시작 위치는 정해줘야 한다. 
            UseDrawOnGLSurface = true; //하지만 여전히 그려질 text의 시작 위치는 정해줘야 한다. 
        }
        /// <summary>
        /// Disposes a timer still pending when the object is finalised.
        /// </summary>
        ~Hy3DFlyerText()
        {
            DisposeTimer();
        }
        #endregion

        #region Attribute
        /// <summary>
        /// Returns an empty rectangle when there is no control.
        /// </summary>
        public Rectangle ScreenRect
        {
            get 
            {
                Hy3DControl context = (Hy3DControl)Context;
                if (context != null) return context.ScreenRect;
                return new Rectangle(); 
            }
        }

        DisplayLocation mLoc;
        public DisplayLocation MyLocation
        {
            get { return mLoc; }
            set { mLoc = value; }
        }
        AnimationEffect mDisappearEffect = AnimationEffect.MOVE_TOP;
        /// <summary>
        /// Milliseconds before the message leaves; ShowMessage replaces it whenever it is given a
        /// positive time.
        /// </summary>
        int mDisappearTime = 3000;//밀리초
        #endregion

        #region Timer
        private System.Windows.Forms.Timer mTimer = null;


        private void DisposeTimer()
        {
            if (mTimer != null)
            {
                mTimer.Dispose();
                mTimer = null;
            }
        }
        #endregion





        private void Destroy()
        {
            Hy3DModel parent = (Hy3DModel)Parent;
            if (parent != null)
            {
                parent.RemoveChild(this);
                ((Hy3DControl)Context).Invalidate(false);
            }
        }

        private bool EndAction(object sender, Hy3DEventArg e)
        {
            Destroy();
            return false;
        }

        /// <summary>
        /// Targets lie beyond the font size plus a 50-unit margin from the chosen side; e.g.
        /// MOVE_TOP with FontSize 10 and a screen top of 0 moves Y to 60. Any effect other than the
        /// four moves destroys the message immediately, and every effect except NO_MOVE registers
        /// EndAction on EventMotionEnd.
        /// </summary>
        public void Disappear(AnimationEffect effect)
        {
            // 기존 플레이어 처리 방식처럼 애니메이션 effect.
            Rectangle sr = ScreenRect;
            int margin = 50;
            if (effect == AnimationEffect.MOVE_TOP)
            {
                MoveToPosition(Position.X, sr.Top + FontSize + margin, 0, true);
            }
            else if (effect == AnimationEffect.MOVE_BOTTOM)
            {
                MoveToPosition(Position.X, sr.Bottom - FontSize - margin, 0, true);
            }
            else if (effect == AnimationEffect.MOVE_LEFT)
            {
                MoveToPosition(-FontSize - margin, Position.Y, 0, true);
            }
            else if (effect == AnimationEffect.MOVE_RIGHT)
            {
                MoveToPosition(sr.Right + FontSize + margin, Position.Y, 0, true);
            }
            else
            {
                Destroy();
            }
            if (effect != AnimationEffect.NO_MOVE)
            {
                EventMotionEnd += new Hy3DEventHandler(EndAction); //종료 이벤트 핸들러를 등록시켜준다. 
            }
            ((Hy3DControl)Context).Invalidate(false);
        }

        private void StartMsgTimer()
        {
            DisposeTimer();
            mTimer = new System.Windows.Forms.Timer();
            mTimer.Interval = mDisappearTime;
            mTimer.Tick += new EventHandler(DisposeMsg);
            mTimer.Start();
        }
        /// <summary>
        /// Tick handler; disposing the timer after the first tick makes the message leave only
        /// once.
        /// </summary>
        private void DisposeMsg(object sender, EventArgs e)
        {
            Disappear(mDisappearEffect); 
            DisposeTimer();
        }
        #region Methods
        /// <summary>
        /// With a displayedTime of 0 or less the message stays until something else removes it.
        /// </summary>
        public void ShowMessage(string message, int displayedTime = 0, AnimationEffect effect = AnimationEffect.MOVE_TOP)
        {
            Text = message;
            if (displayedTime > 0)
            {
                mDisappearTime = displayedTime;
                mDisappearEffect = effect;
                StartMsgTimer();
            }
        }

        #endregion
    }
}
