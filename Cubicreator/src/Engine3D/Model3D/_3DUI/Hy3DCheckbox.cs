/*
 * A toggle check box: a 25-unit textured square with a child check icon that is shown or hidden
 * with Enable, plus an optional text label to its right. A click flips Enable in the base class,
 * which raises EventEnable. OnCheckClick then updates the icon and starts a two-frame countdown,
 * and Draw raises AppliedCheckStateEvent with the new state when the countdown reaches zero.
 * Setting Checked from code updates the icon without raising that event.
 */
using System;
using Cubicreator.Engine3D.Model3D;
using System.Drawing;
using System.Windows.Forms;

namespace Cubicreator.Engine3D.Model3D._3DUI
{               
    class Hy3DCheckbox : Hy3DUI
    {
        //
        //  Description: 단순 체크 박스를 구현한다. 
        //

        const int   CHECK_DIRTY = 2;
        const string ID_CHECKTEXT = "checkText";

        


        private Hy3DImage mCheckIcon;

        #region Event
        private Hy3DEventHandler mCheckStateHandler;
        /// <summary>
        /// Uses the same compare-and-swap subscription loop as EventEnable.
        /// </summary>
        public event Hy3DEventHandler AppliedCheckStateEvent      //for event
        {
            add
            {
                Hy3DEventHandler current = this.mCheckStateHandler;//mCheckStateHandler는 field임을 주의하자.
                Hy3DEventHandler expected;

                do
                {
                    expected = current;
                    Hy3DEventHandler combined = (Hy3DEventHandler)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<Hy3DEventHandler>(ref this.mCheckStateHandler, combined, expected);
                } while (current != expected);
            }

            remove
            {
                Hy3DEventHandler current = this.mCheckStateHandler;
                Hy3DEventHandler expected;

                do
                {
                    expected = current;
                    Hy3DEventHandler combined = (Hy3DEventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<Hy3DEventHandler>(ref this.mCheckStateHandler, combined, expected);
                } while (current != expected);
            }
        }
        #endregion

        #region attribute
        private float mBoxWidth = 20f;
        private float mBoxHeight = 20f;

        //
        //  CheckOnly or ToggleBtn
        //
        private bool mCheckOnly = false;
        /// <summary>
        /// When true, a click can check the box but not uncheck it.
        /// </summary>
        public bool CheckOnly
        {
            get { return mCheckOnly; }
            set { mCheckOnly = value; }
        }

        #region DirtyCheckState
        /// <summary>
        /// Countdown set to CHECK_DIRTY and decremented in Draw; zero means no notification is
        /// pending.
        /// </summary>
        private int mDirtyCheckState = 0;
        private int DirtyCheckState
        {
            get { return mDirtyCheckState; }
            set { mDirtyCheckState = value; }
        }
        #endregion

        #endregion

        #region constructor
        public Hy3DCheckbox(object context, string name = "checkbox")
            : base(context, name)
        {
            UseBillboard = false;
            UseFixedSize = false;

            // UseOwnPlane false stops the base Paint from rebuilding the plane from Width/Height,
            // so the fixed 25 by 25 plane built here stays.
            UseOwnPlane = false;
            UseAsToggleBtn = true;
            this.UpdatePlane(mBoxWidth + 5, mBoxHeight + 5);

            
            Mesh.UseDepthTest = false;      //항상 그 앞에 표시되야 한다.
            Mesh.UseNoHiding = true;
            Mesh.ReceiveLight = false;

            // The texture has the plane's size: a gray square with a black outline behind the
            // check mark.
            Bitmap bitmap = new Bitmap((int)Width, (int)Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(bitmap);

            Color sbcolor = System.Drawing.Color.FromArgb(255, 120, 120, 120);
            SolidBrush sb = new SolidBrush(sbcolor);
            Pen pen = new Pen(Brushes.Black);
            pen.Width = 2;
            g.DrawRectangle(pen, new Rectangle(4, 4, (int)Width-7, (int)Height-6));
            Rectangle rt = new Rectangle(2, 2, (int)Width - 4, (int)Height - 4);
            g.FillRectangle(sb, rt);
            

            SetTextureBitmap(bitmap);

            #region event : OnCheckClick
            // OnCheckClick runs after the base BtnClick has already flipped Enable.
            EventEnable += new Hy3DEventHandler(OnCheckClick);
            
            #endregion

            //
            //  CHECK space indicator
            //
            mCheckIcon = new Hy3DImage(Context, "checkIcon");
            mCheckIcon.Mesh.UseNoHiding = false;
            mCheckIcon.Mesh.UseDepthTest = false;
            mCheckIcon.UseAsToggleBtn = true;
            mCheckIcon.Mesh.UseBlending = true;
            mCheckIcon.Pickable = false;
            // The path is relative to the application start directory.
            mCheckIcon.LoadImage(System.IO.Path.Combine(Application.StartupPath, "icons\\etc\\check.png"));
            AddChild(mCheckIcon);

        }

        
        #endregion
        
        #region setter
        /// <summary>
        /// Creates the label child on the first call. It is left-aligned and placed at Width/2 + 2,
        /// which is 2 units past the right edge of the centred box. Later calls find it by name and
        /// only change its text.
        /// </summary>
        public void SetText(string str)
        {
            Hy3DText child = (Hy3DText)GetChild(ID_CHECKTEXT);
            if (child == null)
            {
                child = new Hy3DText(Context, ID_CHECKTEXT);
                child.MeshHorizontalAlign = ALIGN.LEFT;
                child.Position.Set(Width / 2 + 2, 0, 0f);//text와의 거리를 유지하자.
                child.Pickable = false;
                child.UseFixedSize = false;
                child.UseBillboard = false;
                child.Mesh.UseNoHiding = false;
                AddChild(child);
            }
            child.Text = str;
        }

        /// <summary>
        /// Setting this from code updates the icon but leaves DirtyCheckState untouched, so
        /// AppliedCheckStateEvent is not raised.
        /// </summary>
        public bool Checked
        {
            get
            {
                return Enable;
            }
            set
            {
                Enable = value;
                UpdateCheck();
            }
        }


        #endregion

        private void UpdateCheck()
        {
            mCheckIcon.Visible = Enable;
        }
        
        #region event handler
        /// <summary>
        /// With CheckOnly, a click that just cleared Enable sets it back to true; the icon stays
        /// visible because it was never hidden. Both paths schedule the notification.
        /// </summary>
        protected bool OnCheckClick(object sender, Hy3DEventArg e)
        {
            if (CheckOnly && !Enable)
            {
                Enable = true;
                DirtyCheckState = CHECK_DIRTY;
                return false;
            }
            UpdateCheck();
            DirtyCheckState = CHECK_DIRTY;
            return false;
        }
        #endregion

        /// <summary>
        /// The countdown runs after drawing: after a click the first Draw moves it from 2 to 1, and
        /// the second moves it from 1 to 0 and raises the event with Enable in arg.
        /// </summary>
        public override void Draw(bool pickingMode =false)
        {
            base.Draw(pickingMode);
            if (DirtyCheckState > 0)
            {
                DirtyCheckState--;
                if (DirtyCheckState == 0)
                {
                    if (mCheckStateHandler != null)
                    {
                        Hy3DEventArg arg = new Hy3DEventArg(Hy3DEvent.CHANGE_CHECK, new Point(), new RHVector3(), MouseButtons.None);
                        arg.arg = Enable;
                        mCheckStateHandler(this, arg);
                    }
                }
            }
        }
    }
}
