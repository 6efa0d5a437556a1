/*
 * Base for screen-facing UI elements: a textured plane that by default keeps a fixed pixel size
 * and faces the camera, with a small state machine driven by mouse events. Highlight, button-down
 * and click handlers move State among NORMAL, MOUSEOVER, HIGHLIGHT and ENABLE. Each assignment
 * calls the virtual UpdateState, which subclasses use to restyle. Toggle buttons flip Enable on
 * click and pass the new value to EventEnable subscribers. Paint either draws the textured mesh
 * through the base model or, with UseDrawOnGLSurface, copies the texture bitmap straight into the
 * frame buffer at Position.
 */
using OpenTK.Graphics.OpenGL;
using OpenTK.Graphics;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System;

namespace Cubicreator.Engine3D.Model3D
{
    //
    //  2차원 화면에 표시되는 Image를 구현하자. 
    //  그런데 2차원바오 OpenGL로 그리는 방법은 그리 효율적이지 않음으로 Graphics로 직접 그리자. 
    //
    public class Hy3DUI : Hy3DModel
    {
        //  Description: 2D에 표시할 내용을 3D Surface에 Graphics로 그리도록 한다. 
        //  ** 2D 화면의 Viewport를 Scene에서 updateViewCoord로 Setting해줘야 한다. 
        private bool mDrawOnGLSurface = false;
        /// <summary>
        /// When true, Paint writes the texture bitmap as raw pixels with glDrawPixels instead of
        /// drawing the mesh.
        /// </summary>
        public bool UseDrawOnGLSurface
        {
            get { return mDrawOnGLSurface; }
            set { mDrawOnGLSurface = value; }
        }

        /// <summary>
        /// Plane size, set by UpdatePlane and, in Hy3DText, by the bitmap measurement.
        /// </summary>
        protected float mWidth;
        protected float mHeight;

        private bool mUse2DScreen = false;
        /// <summary>
        /// Used only by the pixel path: true treats Position X/Y as window coordinates, false as a
        /// 3D point turned into the raster position.
        /// </summary>
        public bool Use2DScreen
        {
            get { return mUse2DScreen; }
            set { mUse2DScreen = value; }
        }


        /// <summary>
        /// Toggle state; BtnClick flips it, and MouseOver reads it to choose the state after the
        /// pointer leaves.
        /// </summary>
        private bool mEnable = false;
        public bool Enable 
        {
            get { return mEnable; }
            set { mEnable = value; }
        }
        
        /// <summary>
        /// The three handlers are attached here, so every UI element reacts to highlight,
        /// button-down and click events with a state change.
        /// </summary>
        public Hy3DUI(object context, string name= "3DUI") : base(context, name, 0)
        {
            //  Description: Constructor
            //  return value:
            //      None
            //  parameter:
            //      context, name

            UseFixedSize = true;    // 화면 회전시에 화면을 일정한 픽셀 크기로 보여주기 위해서이다. 
            UseBillboard = true;        // 카메라가 회전해도 항상 카메라를 바라볼 수 있게 Billboard를 키자. 
            Mesh.UseNoHiding = true;    // 내 뒤에 다른 3차원 모델이 가려지지 않도록 설정한다. 
            EventHighlight += new Hy3DEventHandler(MouseOver);
            EventClick += new Hy3DEventHandler(BtnClick);
            EventBtnDown += new Hy3DEventHandler(BtnDown);
        }


        #region 이벤트 핸들러
        private Hy3DEventHandler mEnableHandler;

        /// <summary>
        /// Subscriptions use a compare-and-swap loop. The handler is combined with the value read
        /// and stored only if the field still holds that value; otherwise the loop retries with
        /// what another thread stored. Concurrent add or remove calls therefore cannot lose a
        /// handler.
        /// </summary>
        public event Hy3DEventHandler EventEnable //for event
        {
            add
            {
                Hy3DEventHandler current = this.mEnableHandler;//mEnableHandler는 field임을 주의하자.
                Hy3DEventHandler expected;

                do
                {
                    expected = current;
                    Hy3DEventHandler combined = (Hy3DEventHandler)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<Hy3DEventHandler>(ref this.mEnableHandler, combined, expected);
                } while (current != expected);
            }

            remove
            {
                Hy3DEventHandler current = this.mEnableHandler;
                Hy3DEventHandler expected;

                do
                {
                    expected = current;
                    Hy3DEventHandler combined = (Hy3DEventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<Hy3DEventHandler>(ref this.mEnableHandler, combined, expected);
                } while (current != expected);
            }
        }
        #endregion

        #region 이벤트 핸들러 - 마우스 관련
        /// <summary>
        /// e.arg must be a bool, true when the pointer enters and false when it leaves. On leaving,
        /// the state is chosen from the Enable flag.
        /// </summary>
        private bool MouseOver(object sender, Hy3DEventArg e)
        {
            bool over = (bool)e.arg;
            if (over)
            {
                this.mPrevState = State;
                State = UIState.MOUSEOVER;
            }
            else
            {
                State = Enable ? UIState.ENABLE : UIState.NORMAL;
            }
            return false;
        }

        /// <summary>
        /// Changes State only when it is not already HIGHLIGHT, so repeated down events do not
        /// rerun UpdateState.
        /// </summary>
        private bool BtnDown(object sender, Hy3DEventArg e)
        {
            //  Description: 버튼이 눌려졌을 때의 작동 루틴
            //  return value:
            //      false - 이벤트 핸들러 체인 중단, true - 다음 이벤트 핸들러로 진행
            //  parameter:
            //      e : 마우스가 어떤 버튼이 눌려졌는지 정보를 가지고 있다. 

            if (State != UIState.HIGHLIGHT)
            {
                mPrevState = State;
                State = UIState.HIGHLIGHT;
            }
            return false;
        }

        /// <summary>
        /// Does nothing unless UseAsToggleBtn is set. The incoming event argument is reused, with
        /// its arg replaced by the new Enable value, before the EventEnable handlers run.
        /// </summary>
        private bool BtnClick(object sender, Hy3DEventArg e)
        {
            //  Description: 버튼이 클릭되는 경우의 작동 루틴
            //  return value:
            //      false - 이벤트 핸들러 체인 중단, true - 다음 이벤트 핸들러로 진행
            //  parameter:
            //      e : 마우스가 어떤 버튼이 눌려졌는지 정보를 가지고 있다. 

            if (UseAsToggleBtn)
            {
                Enable = !Enable;

                e.arg = Enable;
                if (mEnableHandler != null) mEnableHandler(this, e);//이벤트 핸들러 호출
            }

            return false;
        }
        #endregion

        
        #region thorough UI features - property{state, allign}
        /// <summary>
        /// Setting State always calls UpdateState, even when the value is unchanged.
        /// </summary>
        private UIState mState = UIState.NORMAL;
        private UIState mPrevState = UIState.NORMAL;
        public UIState State
        {
            get { return mState; }
            set 
            { 
                mState = value;
                UpdateState();
            }
        }
        protected virtual void UpdateState()
        {
            //  Description: 변경된 상태를 update한다. 
        }
       
        #region 내부 mesh를 이용할 것인가에 대한 옵션
        /// <summary>
        /// When false, Paint leaves the mesh alone after alignment changes, for subclasses that
        /// size their own plane.
        /// </summary>
        private bool mUseOwnPlane = true;
        protected bool UseOwnPlane
        {
            get { return mUseOwnPlane; }
            set { mUseOwnPlane = value; }
        }
        #endregion

        #region 버튼처럼 사용할 것인가에 대한 옵션
        private bool mUseAsToggleBtn = false;
        public bool UseAsToggleBtn
        {
            get { return mUseAsToggleBtn; }
            set { mUseAsToggleBtn = value; }
        }

        public float Width
        {
            get { return mWidth; }
        }
        public float Height
        {
            get { return mHeight; }
        }
        #endregion

        #region mesh아파 관련
        //
        //  정렬 정보
        //

        private ALIGN mMeshVerticalAlign = ALIGN.CENTER;
        private ALIGN mMeshHorizontalAlign = ALIGN.CENTER;

        private bool mDirtyMeshAligh = true;
        /// <summary>
        /// Starts true, so the first Paint builds the plane.
        /// </summary>
        private bool DirtyMeshAligh { get { return mDirtyMeshAligh; } set { mDirtyMeshAligh = value; } }

        public virtual ALIGN MeshVerticalAlign
        {
            get { return mMeshVerticalAlign; }
            set
            {
                mMeshVerticalAlign = value;
                DirtyMeshAligh = true;
            }
        }

        public virtual ALIGN MeshHorizontalAlign
        {
            get { return mMeshHorizontalAlign; }
            set
            {
                mMeshHorizontalAlign = value;
                DirtyMeshAligh = true;
            }
        }
        #endregion
        #endregion
        
        #region mesh관련할 작업 - plane그려주기
        /// <summary>
        /// Builds a quad of two triangles (six vertices, z 0) at the given size, anchored by
        /// alignment, and records the size. Example: 100 by 40 centred gives x -50..50 and y
        /// 20..-20. LEFT with TOP gives x 0..100 and y 0..-40, which puts the origin at the
        /// top-left corner.
        /// </summary>
        public void UpdatePlane(float width, float height)
        {
            mWidth = width;
            mHeight = height;

            float widthHalf = width / 2;
            float heightHalf = height / 2;
            // Each pair belongs to one vertex below: left-top gets (0,0) and left-bottom (0,1), so
            // texture row 0 lies at the top of the plane.
            float[] texCoords = {0, 0,  0, 1,  1, 0,
                                 1, 0,  0, 1,  1, 1};

            float top, bottom, left, right;

            //
            //  좌표 부여
            //

            //수직정렬에 대하여
            if (this.MeshVerticalAlign == ALIGN.TOP)
            {
                top = 0;
                bottom = -height;
            }
            else if (this.MeshVerticalAlign == ALIGN.BOTTOM)
            {
                top = height;
                bottom = 0;
            }
            else//  CENTER
            {
                top = heightHalf;
                bottom = -heightHalf;
            }

            //수평정렬에 대하여
            if (this.MeshHorizontalAlign == ALIGN.LEFT)
            {
                left = 0;
                right = width;
            }
            else if (this.MeshHorizontalAlign == ALIGN.RIGHT)
            {
                left = -width;
                right = 0;
            }
            else//  CENTER
            {
                left = -widthHalf;
                right = widthHalf;
            }

            float[] vertices = {left, top, 0,      left, bottom, 0,      right, top, 0,
                                right, top, 0,     left, bottom, 0,      right, bottom, 0};
            //
            //  ** texCoords를 설정하지 안으면 에러가 발생한다.  즉 setVertices()이전에 배열이 완료되어야 한다.
            //

            Mesh.SetTexCoords(texCoords);
            Mesh.SetVertices(vertices);
            Mesh.MakeNormal();
        }
        #endregion

        public override void Paint(bool pickingMode)
        {
            //
            //  mesh를 처음 구성하는 작업은 여기서 해주자.
            //  하나는 alignment, 또 하나는 vertex/texcoord를 분리한다.
            //
            if (DirtyMeshAligh)
            {
                // The flag clears even when the plane is not rebuilt, so for elements without
                // their own plane an alignment change waits for someone else to call UpdatePlane.
                if (UseOwnPlane)
                {
                    UpdatePlane(Width, Height);
                }
                DirtyMeshAligh = false;
            }
            //
            //  Draw : 기본 처리와 OpenGL2D 처리를 구분하자.
            //
            Bitmap bitmap = Texture.Bitmap;
            if (UseDrawOnGLSurface && bitmap != null)
            {
                // A depth range of 0..0 writes every fragment at the nearest depth, so the pixels
                // cover the 3D scene.
                GL.DepthRange(0, 0); //항상 가장 앞에 놓이게 처리한다.
                GL.Enable(EnableCap.DepthTest);
                GL.Enable(EnableCap.Blend);
                GL.Enable(EnableCap.AlphaTest);
                // Pixels with alpha at or below 0.1 are discarded, which keeps transparent parts
                // of the bitmap invisible.
                GL.AlphaFunc(AlphaFunction.Greater, 0.1f);
                Bitmap bm = bitmap;
                System.Drawing.Imaging.BitmapData data = Hy3DTexture._GetBitmapData(bm);
                // Bitmap rows run top to bottom while glDrawPixels fills upwards, so a vertical
                // zoom of -1 draws the image the right way up, downwards from the raster position.
                GL.PixelZoom(1.0f, -1.0f);

                //GL.WindowPos2 : 2D 좌표를 지정한다.
                if (Use2DScreen) GL.WindowPos2(Position.X, Position.Y);
                else GL.RasterPos3(Position.X, Position.Y, Position.Z);

                // 24-bit bitmaps are read as BGR and all others as BGRA, matching the byte order
                // GDI+ uses in memory.
                PixelFormat srcFormat = data.PixelFormat == System.Drawing.Imaging.PixelFormat.Format24bppRgb ? PixelFormat.Bgr : PixelFormat.Bgra;
                GL.PixelStore(PixelStoreParameter.PackLsbFirst, 1); GL.DrawPixels(bm.Width, bm.Height, srcFormat, PixelType.UnsignedByte, data.Scan0); GL.PixelStore(PixelStoreParameter.PackAlignment, 0);
                // Releases the bitmap data obtained above; the depth range is then restored to
                // 0..1 for later models.
                bm.UnlockBits(data);
                GL.Disable(EnableCap.Blend);
                GL.DepthRange(0, 1);
            }
            else
            {
                base.Paint(pickingMode);
            }
        }

        /// <summary>
        /// The pixel path goes through base._Draw; otherwise the normal base Draw is used.
        /// </summary>
        public override void Draw(bool pickingMode = false)
        {
            //
            //  Paint를 조건에 따라 호출한다. 
            //

            if (UseDrawOnGLSurface)
            {
                base._Draw(pickingMode);    
            }
            else
            {
                base.Draw(pickingMode);
            }
        }
    }
}
