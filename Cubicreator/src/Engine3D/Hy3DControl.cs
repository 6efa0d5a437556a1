/*
 * Hosts an OpenGL child control inside a WinForms user control, draws a scene of print models,
 * bed, manipulator and message board, and turns mouse, wheel and key input into camera moves,
 * selection, rubber-band selection and manipulator commands. Picking redraws the scene with each
 * object in an id colour and reads back pixels. It uses an offscreen framebuffer when one could be
 * built, and the default buffer otherwise. Ids 20 to 33 count as manipulator handles and other
 * nonzero ids as models. Selection and manipulation go out as commands through the command manager
 * instead of being applied here. Painting and model capture share one lock, and capture draws a
 * single model with a temporary camera before reading its pixels into a bitmap.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Velvovik.WinFormsUI.Profile;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Boolean = System.Boolean;
using PixelFormat = OpenTK.Graphics.OpenGL.PixelFormat;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Management;
using Cubicreator.ThirdParty;
using Cubicreator.UIs;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.Engine3D.Model3D.ModelTemplate3D;
using Cubicreator.UIs.UIComponents;
using Cubicreator.UICore;
using Cubicreator.ThirdParty.Platform;
using OpenTK.Platform;
using Cubicreator.Properties;


#endregion

namespace Cubicreator.Engine3D
{
	/// <summary>
	/// OpenGL control that abstracts away initialization and drawing. You just provide the callbacks.
	/// </summary>
	public class Hy3DControl : UserControl
	{
        private const bool USE_DRAW_PICK_MAP = false;

        /// <summary>
        /// Names given to the bed, message board and normal stick models when the constructor
        /// creates them.
        /// </summary>
        private const string ID_BEDFRAME = "bed_frame";
		private const string ID_MESSAGEBOARD = "message_board";
		private const string ID_NORMAL_STICK = "normal_stik";

        /// <summary>
        /// Set by the first CheckGlVersion call, which runs on the first resize, so the driver
        /// version is checked only once.
        /// </summary>
        private Boolean m_bGlVersionChecked = false;
        /// <summary>
        /// Cleared when the driver reports a version below 1.4; the constructor and OnLoad stop
        /// early while it is false.
        /// </summary>
        private Boolean m_bGLSupport = true;
       
        /// <summary>
        /// One-element arrays because GenFramebuffers, GenTextures and GenRenderbuffers write the
        /// new object names into an array.
        /// </summary>
        private uint[] mPickingFrameBuffer = new uint[1];
        private uint[] mPickingTexture = new uint[1];
        private uint[] mPickingDepthRenderBuffer = new uint[1];
        /// <summary>
        /// True only when CreatePickerFramebuffer built a complete framebuffer; the pick readers
        /// bind it only then, and otherwise draw the id colours into the currently bound buffer.
        /// </summary>
        private Boolean mReadyPickingFrameBuffer = false;
        /// <summary>
        /// Set by SetDirtyBoundaryState and consumed by the next paint, which recomputes every
        /// model's state once and then clears it.
        /// </summary>
        private bool mDirtyModelBoundaryState = true;
        /// <summary>
        /// Non-null only between StartDrag and StopDrag; it is the dashed rectangle drawn while
        /// dragging over empty space.
        /// </summary>
        private Hy3DModel mDragBox = null;
        private Hy3DModel mBg = null;
        /// <summary>
        /// Stops OnStartActionEnd from opening a second size-check prompt while one is already
        /// showing.
        /// </summary>
        private bool mSizeChecking = false;

        /// <summary>
        /// Kept in the GL screen coordinates that GetGlScreenPoint returns; Left/Top holds the
        /// press point, and Width/Height can be negative when dragging up or left.
        /// </summary>
        private RectangleF mDragRect = new RectangleF(); 
        private bool loaded = false;
        private bool mDirtyLight = true;

        /// <summary>
        /// Reset to false at the end of every paint.
        /// </summary>
        public bool updateCuts = false;
		/// <summary>
		/// Running product of the wheel zoom factors, clamped to 0.002..5.9 in OnMouseWheel; the
		/// camera zoom itself is not clamped here.
		/// </summary>
		public float zoom = 1.0f;
        /// <summary>
        /// Set in SetupViewport to 1.5 times half the platform diagonal; a 200×200×200 platform
        /// gives sqrt(120000×0.25)=173.2, times 1.5 = 259.8.
        /// </summary>
        private float bedRadius = 0.0f;
        public RHVector3 cutPos = new RHVector3(0,0,0);
        public RHVector3 cutDirection = new RHVector3(0,0,1);
        private RHBoundingBox cutBBox = new RHBoundingBox();
        
		/// <summary>
		/// Press position; the camera speeds are offsets from this point, not from the previous
		/// move.
		/// </summary>
		private float xDown = 0.0f;
		private float yDown = 0.0f;
		private float xPos = 0.0f;
		private float yPos = 0.0f;
		/// <summary>
		/// Drag offset divided by a third of the smaller GL side, clamped to -1..1 in OnMouseMove;
		/// zeroed while no button is held.
		/// </summary>
		private float speedX = 0.0f;
		private float speedY = 0.0f;
		private float lastX = 0.0f;
		private float lastY = 0.0f;

        /// <summary>
        /// Projection values filled by SetupViewport each time it runs; midHeight is the visible
        /// height at the camera's distance.
        /// </summary>
        public float nearDist = 0.0f;
        public float farDist = 0.0f;
        public float aspectRatio = 0.0f;
        public float nearHeight = 0.0f;
        public float midHeight = 0.0f;
        public Matrix4 LookAt;
        public Matrix4 Perspective;
		/// <summary>
		/// Read back from GL right after SetupViewport during paint, so it matches LookAt; the
		/// floor-hit math inverts it to move between eye and scene coordinates.
		/// </summary>
		public Matrix4 ModelView;

		/// <summary>
		/// Net count of frames slower than 30 fps; reaching 10 makes every model reduce its
		/// quality.
		/// </summary>
		private int slowCounter = 0;
		/// <summary>
		/// fpsTimer times one frame; fpsTextTimer spans the interval of the on-screen FPS text and
		/// runs only while that display is on.
		/// </summary>
		private Stopwatch fpsTimer = new Stopwatch();
		private Stopwatch fpsTextTimer = new Stopwatch();
        /// <summary>
        /// Cursor position in normalized device coordinates (-1..1, Y up), written by OnMouseMove.
        /// </summary>
        private double normX = 0;
        private double normY = 0;
        /// <summary>
        /// Three points spanning a horizontal plane (constant Z) in the coordinates that ModelView
        /// maps from; MakeHitFloor moves its height to a hit point and GetHitPointOnFloor
        /// intersects the cursor ray with it. It starts at Z = 0.
        /// </summary>
        private RHVector3[] mFloorFace = new RHVector3[3];
	
        private Hy3DCam m_3DCam;

        private Hy3DView m_Hy3DView = null;
        private Hy3DManipulator mManipulator = null;
        private Hy3DBed mBed = null;
        private Hy3DMessage mMessageBoard = null;

		private RHVector3 mTmpRotation = new RHVector3();
		private RHVector3 mTmpScale = new RHVector3();
		private bool mPrintMode = false;
		private float mPrintedHeight = 0.0f;
		/// <summary>
		/// Lock shared by OnGlPaint and CaptureModel so a capture's draw and pixel readback cannot
		/// interleave with a paint.
		/// </summary>
		private object mObj = new object();
		/// <summary>
		/// Floor pick point stored at a left press on a model; panning uses its distance from the
		/// camera as the depth reference.
		/// </summary>
		private RHVector3 mMoveStart = new RHVector3();
		
		private Hy3DCameraMode m_CameraMode;
		private Cursor m_CursorRotate;
		private Cursor m_CursorShift;
		private Cursor m_CursorZoom;
		private Cursor m_CursorMove;
        /// <summary>
        /// Last floor point found by PicktestColoredId for a model hit.
        /// </summary>
        public RHVector3 mPickPoint = new RHVector3(0, 0, 0);
        /// <summary>
        /// Pick result of the last left press that hit a model; OnMouseUp sends MOUSE_UP to that
        /// model and clears it.
        /// </summary>
        private PickingInfo mPrevPickingInfo = null;
        /// <summary>
        /// Model that last received MOUSE_OVER; a change of hover sends it MOUSE_OUT.
        /// NotifyModelRemove clears it.
        /// </summary>
        private Hy3DModel mMouseoveredModel = null;

        private bool mVisibleNormal = false;
        private Hy3DNormal mNormalStick = null;
        private Hy3DText mTest = null;
        private HyToolOrientModel mToolOrientModel = null;

		private bool m_NeedUpdateDrawPick = true;
		private byte[] m_PickBuff;
        /// <summary>
        /// When false, a left press still delivers MOUSE_DOWN to the hit model but then only sets
        /// the camera mode, with no selection or drag.
        /// </summary>
        private Boolean mModelPickable = true;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Child OpenGL control; all drawing, sizes, repaint requests and mouse events go through
        /// it.
        /// </summary>
        public HyOpenGL gl;

		/// <summary>
		/// EventMouseDown and EventMouseWheel subscribers consume the input by returning true; the
		/// results of the move, up and resize events are ignored.
		/// </summary>
		public event Hy3DEventHandler EventMouseDown;
		public event Hy3DEventHandler EventMouseUp;
		public event Hy3DEventHandler EventMouseMove;
		public event Hy3DEventHandler EventMouseWheel;
		public event Hy3DEventHandler EventResize;

        #region property
        /// <summary>
        /// When false, UpdateDisplayNormal detaches the normal stick instead of placing it.
        /// </summary>
        public Boolean VisibleNormal
        {
            get
            {
                return mVisibleNormal;
            }
            set
            {
                this.mVisibleNormal = value;
            }
        }

        public HyToolOrientModel ToolOrientOnSurface
        {
            get
            {
                return mToolOrientModel;
            }
            set
            {
                this.mToolOrientModel = value;
            }
        }
        public Hy3DMessage MessageBoard
		{
			get { return mMessageBoard; }
		}

		public Hy3DBed BedModel
		{
			get { return mBed; }
		}

        public Hy3DNormal NormalStick
        {
            get { return mNormalStick; }
        }

		public Hy3DCameraMode CameraMode
		{
			get { return m_CameraMode; }
			set { m_CameraMode = value; }
		}

		/// <summary>
		/// Size of the GL child, which docks to fill this control.
		/// </summary>
		public int ScreenWidth
		{
			get {
				return gl.Width;
			}
		}
		public int ScreenHeight
		{
			get { return gl.Height; }
		}

		public float PrintedHeight
		{
			get { return mPrintedHeight; }
			set { mPrintedHeight = value; }
		}

		public Rectangle ScreenRect
		{
			get
			{
				return new Rectangle(0, this.Height, this.Width, 0);
			}
		}

		/// <summary>
		/// Read from the print settings manager on every access, so a settings change shows up
		/// without a refresh here.
		/// </summary>
		public RHVector3 PlatformDimension
		{
			get { return HyPrintSettingManager.GetInstance().PlatformDimension; }
		}

        public RHVector3 PlatformOrg
		{
			get { return HyPrintSettingManager.GetInstance().PlatformOrg; }
		}

		public RHVector3 PrintOffset
		{
			get { return HyPrintSettingManager.GetInstance().PrintOffset; }
		}

		private bool DirtyLight
		{
			get { return mDirtyLight; }
			set { mDirtyLight = value; }
		}

		public Hy3DModel Background
		{
			get { return mBg; }
		}
        #endregion

		#region constructor
		/// <summary>
		/// Initialize OpenGL context
		/// </summary>
		public Hy3DControl()
		{
			// Creates gl, so it must run before anything below that touches gl, such as the wheel
			// handler and the picking framebuffer.
			InitializeComponent();

            if(m_bGLSupport == false)
            {
                return;
            }

			m_CameraMode = new Hy3DCameraMode();
			m_CameraMode.CameraModeChanged += new EventHandler(m_CameraMode_CameraModeChanged);

            // The drawing method is detected once and stored in a static on Set3DModel for all
            // meshes.
            Set3DModel.DRAW_METHOD = Hy3DOglAux.DetectDrawingMethod();
            m_Hy3DView = new Hy3DView(this);
            m_Hy3DView.autoupdateable = true;
            m_Hy3DView.EventPrintModelPropertyChanged += new OnPrintModelPropertyChanged(OnPrintModelPropertyChanged);
            m_Hy3DView.Event3DViewChanged += new On3DViewChanged(this.On3DViewChanged);

            // The camera takes its defaults from the 3D settings and then starts in the isometric
            // orientation.
            m_3DCam = new Hy3DCam(this);
            SetCameraDefaults();
            m_3DCam.OrientIsometric();

			// The other mouse handlers are wired in InitializeComponent; the wheel is attached
			// here.
			gl.MouseWheel += this.OnMouseWheel;

			// The byte overload of Color4 scales each channel into 0..1, which is the range the
			// background colour is set with.
			OpenTK.Graphics.Color4 col = convertColor(HyMiretoConstant.Theme.GL_BACK_COLOR);

			// Full-screen quad from -1 to 1 in screen mode, drawn without lighting or depth test
			// as the first thing of each frame, so everything else covers it.
			mBg = new Hy3DModel(this, "background", 0);
			mBg.Mesh.DrawMode = BeginMode.Quads;
			float[] vt = new float[]	            {
					-1.0f, 1.0f,0.0f,
					-1.0f, -1.0f,0.0f,
					1.0f, -1.0f,0.0f,
					1.0f, 1.0f,0.0f
            };
			mBg.SetColor(new Hy3DColor(col.R, col.G, col.B, col.A));
			mBg.Mesh.SetVertices(vt);
			mBg.Mesh.UseDrawingTwoSides = true;
			mBg.Mesh.ReceiveLight = false;
			mBg.Mesh.UseDepthTest = false;
			mBg.UseScreenMode = true;

            // The bed, manipulator and message board join the view so they draw and pick with the
            // print models; the normal stick is not added and is attached to a model when needed.
            mBed = new Hy3DBed(this, ID_BEDFRAME);
            m_Hy3DView.AddModel(mBed);

            mManipulator = new Hy3DManipulator(this);
            m_Hy3DView.AddModel(mManipulator);

			mMessageBoard = new Hy3DMessage(this, ID_MESSAGEBOARD);
            m_Hy3DView.AddModel(mMessageBoard);

            mFloorFace[0] = new RHVector3(-1.0f, 0.0f, 0.0f);
            mFloorFace[1] = new RHVector3(1.0f, 0.0f, 0.0f);
            mFloorFace[2] = new RHVector3(1.0f, 1.0f, 0.0f);
			
			m_CursorRotate = new Cursor(Resources.rotateView.GetHicon());
			m_CursorShift = new Cursor(Resources.pan.GetHicon());
			m_CursorZoom = new Cursor(Resources.zoom.GetHicon());
			m_CursorMove = new Cursor(Resources.move.GetHicon());

            mNormalStick = new Hy3DNormal(this,ID_NORMAL_STICK);

            // The flag is a static set by OnLoad when the driver lists the framebuffer extension,
            // so the picking framebuffer is built here only if that already happened.
            if (Set3DModel.USE_FrameBuffer == true)
            {
                mReadyPickingFrameBuffer = CreatePickerFramebuffer();
            }
            HyFormEditorManager.GetInstance().SetContext(this);
            Hy3DMesh.BackFaceColor = new Hy3DColor(HyMiretoConstant.Theme.MODEL_BACKFACE_COLOR);
            // Sets the value the paint handler's stencil clear writes.
            GL.ClearStencil(0);

            if (HyEngineeringSetting.Setting.FPS == true) fpsTextTimer.Start();
		}

        /// <summary>
        /// Takes the version text up to the first space and compares it as a System.Version with
        /// 1.4; "2.1.2 build" gives 2.1.2 and passes, while "1.3.0" sends the quit command. A first
        /// word without a dot makes the Version constructor throw.
        /// </summary>
        private void CheckGlVersion()
        {
            // check opengl version
            string tmp = OpenTK.Graphics.OpenGL.GL.GetString(OpenTK.Graphics.OpenGL.StringName.Version);
            string[] temp = tmp.Split((char)' ');
            System.Version checkver = new System.Version(temp[0]);
            System.Version glver = new System.Version("1.4");

            if (checkver < glver)
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_QUBICREATOR_QUIT);
                m_bGLSupport = false;
            }

            // Set even when the version is too old, so the check and the quit command happen once.
            m_bGlVersionChecked = true;
        }
        #endregion constructor

        #region public method
        public void ShiftModelViewByKey(Boolean bPushedState)
		{
		}

        /// <summary>
        /// Dropping the hover reference keeps later mouse moves from sending MOUSE_OUT to a model
        /// no longer in the view.
        /// </summary>
        public void NotifyModelRemove(Hy3DModel model)
        {
            if (model == null) return;

            if (mMouseoveredModel == model)
            {
                mMouseoveredModel = null;
            }
        }

		/// <summary>
		/// Nothing to do when already in model mode; otherwise the orient tool is stopped before
		/// the mode changes, so its normal stick is detached.
		/// </summary>
		public void ReturnToDefaultMode()
		{
            if (HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_MODEL)
            {
                return;
            }

            StopOrientingModel();
            HyModeManager.GetInstance().DrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
           
		}

        public void CancelOperation()
        {
            StopOrientingModel();
        }

		private Boolean IsReadyPickingFramebuffer()
		{
			return mReadyPickingFrameBuffer;
		}
        #endregion

        /// <summary>
        /// Removed from the manipulator before the view, so the manipulator no longer holds a model
        /// the view has dropped.
        /// </summary>
        public void RemovePrintModel(Hy3DModel model)
        {
            Manipulator.RemoveModel(model);
            Get3DView().RemovePrintModel(model);
        }

        public void UpdateManipulator()
        {
            Manipulator.SetModels(Get3DView().GetSelectedModels());
        }

        public bool ModelPickable
        {
            get
            {
                return mModelPickable;
            }
            set
            {
                mModelPickable = value;
            }
        }
        /// <summary>
        /// e.arg is cast to the hit model and passed to FastPickingModelCollision, which picks by
        /// colour when it is null. The stick is moved to that model and placed on the hit face with
        /// the given colour. A face index of zero or below counts as no hit and detaches it.
        /// </summary>
        public void UpdateDisplayNormal(Hy3DColor oNormalColor, Hy3DEventArg e = null)
        {
            if (VisibleNormal == false || e == null)
            {
                mNormalStick.Detach();
                return;
            }

            Hy3DModel hitModel = (Hy3DModel)e.arg;

            PickingInfo pi = new PickingInfo();

            if (e != null)
            {
                pi = FastPickingModelCollision(e, hitModel); 
            }

            if (mNormalStick.Parent != hitModel)
            {
                mNormalStick.Attach(hitModel);
            }

            if (pi.HitFace > 0)
            {
                RHVector3 vt, vt2, vt3;
                pi.Model.Mesh.GetFaceVertices((uint)pi.HitFace, out vt, out vt2, out vt3);
                mNormalStick.Update(pi.PickPoint, vt, vt2, vt3, pi.HitFace);
                mNormalStick.Mesh.SetColor(oNormalColor);
            }
            else
            {
                mNormalStick.Detach();
            }
        }

        #region member function

		/// <summary>
		/// Maps exactly one held modifier to a camera mode: Shift pans, Control rotates, Alt zooms.
		/// Combinations match no case and leave the mode unchanged, and no modifier selects Move
		/// only when bNoKeyBehavior is true.
		/// </summary>
		private void SetCameraMode(bool bNoKeyBehavior)
		{
			switch (Control.ModifierKeys)
			{
				case Keys.Shift:
					{
						CameraMode.CurrentMode = new CamMode(_CamMode.Shift, false);
						break;
					}
				case Keys.Control:
					{
						CameraMode.CurrentMode = new CamMode(_CamMode.Rotate, false);
						break;
					}
				case Keys.Alt:
					{
						CameraMode.CurrentMode = new CamMode(_CamMode.Zoom, false);
						break;
					}
				case Keys.None:
					{
						// move only in case that no modifier key are pushed.
						if (bNoKeyBehavior == true)
						{
							CameraMode.CurrentMode = new CamMode(_CamMode.Move, false);
						}
						break;
					}
			}
		}

		/// <summary>
		/// Sends the event to every model the view enumerates, passing true where the pick handlers
		/// pass false.
		/// </summary>
		private void DeliverEventToAll3DModel(Hy3DEventArg e)
		{
            Hy3DView view = Get3DView();
            foreach (Hy3DModel model in view)
			{
				model.DeliverEvent(e,true);
			}
		}

		#endregion member function

		#region event handler

		/// <summary>
		/// Keeps the cursor in step with the camera mode; an unknown mode leaves the cursor as it
		/// is.
		/// </summary>
		private void m_CameraMode_CameraModeChanged(object sender, EventArgs e)
		{
			switch (CameraMode.CurrentMode.value)
			{
				case _CamMode.None:
					this.Cursor = Cursors.Default;
					break;
				case _CamMode.Move:
					this.Cursor = m_CursorMove;
					break;
				case _CamMode.Rotate:
					this.Cursor = m_CursorRotate;
					break;
				case _CamMode.Shift:
					this.Cursor = m_CursorShift;
					break;
				case _CamMode.Zoom:
					this.Cursor = m_CursorZoom;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Hands this control to the mode, form-editor and stage managers, probes GL capabilities,
		/// then marks the control loaded and sets the viewport. Drawing does nothing before loaded
		/// is true.
		/// </summary>
		private void OnLoad(object sender, EventArgs e)
		{
            if (m_bGLSupport == false)
            {
                return;
            }

            HyModeManager.GetInstance().SetContext(this);
            HyFormEditorManager.GetInstance().SetContext(this);
            HyStageManager.GetInstance().SetContext(this);
			// configureSettings is static, so the capability probe runs once per process, for the
			// first control that loads.
			if (configureSettings)
			{
				try
				{
					// Keeps major.minor: the text is cut at the first space, then at the second
					// dot, so "3.3.0 build" becomes "3.3" and is stored as 3.3. If parsing fails,
					// TryParse leaves 0, which is what gets stored.
					string str = GL.GetString(StringName.Version);
					str = str.Trim();
					int index = str.IndexOf(" ");
					if (index > 0)
					{
						str = str.Substring(0, index);
					}
					index = str.IndexOf('.');
					if (index > 0)
					{
						index = str.IndexOf('.', index + 1);
						if (index > 0) str = str.Substring(0, index);
					}
					try
					{
                        float s = 0.0f;
                        float.TryParse(str, NumberStyles.Float, HyValue.format, out s);
                        Set3DModel.OPENGL_VERSION = s;
					}
					catch (Exception)
					{
						Set3DModel.OPENGL_VERSION = 1.1f;
					}

					// USE_VBOS is cleared and set again only if the extension is listed;
					// USE_FrameBuffer is only ever turned on here.
					string extstr = GL.GetString(StringName.Extensions);
					Set3DModel.USE_VBOS = false;
					string[] exts = extstr.Split(' ');
                    foreach (string str2 in exts)
					{
						if (str2.Equals("GL_ARB_vertex_buffer_object"))
						{
							Set3DModel.USE_VBOS = true;
						}
                        if(str2.Equals("GL_ARB_framebuffer_object"))
                        {
                            Set3DModel.USE_FrameBuffer = true;
                        }
					}
					GL.ClearColor(System.Drawing.Color.Black);
					GL.ShadeModel(ShadingModel.Smooth);
                    
				}
				catch (Exception ex)
				{
					HyTrace.WriteLineError(ex);
				}
				configureSettings = false;
			}
			loaded = true;
			SetupViewport();
		}

        /// <summary>
        /// Only real changes mark the G-code dirty through a command and request a repaint with the
        /// pick-redraw flag.
        /// </summary>
        private void OnPrintModelPropertyChanged(object sendr, Type type, Object value, Boolean changed)
        {
            if (changed == false) return;
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
            Invalidate(true);
        }

        /// <summary>
        /// With updateManipulator the manipulator moves and takes the current selection before the
        /// repaint.
        /// </summary>
        private void On3DViewChanged(Boolean updateManipulator)
        {
            if (updateManipulator == true)
            {
                Manipulator.UpdateManipulatorPosition();
                Manipulator.SetModels(Get3DView().GetSelectedModels());
            }
            
            Invalidate();
        }

		/// <summary>
		/// Runs the one-time version check, resizes the viewport, message board and picking
		/// attachments to the new GL size, then sends a SCREEN_RESIZE event carrying the width in
		/// arg and the height in arg1, first to subscribers and then to every model.
		/// </summary>
		private void OnResize(object sender, EventArgs e)
		{
            if (m_bGlVersionChecked == false)
            {
                CheckGlVersion();
            }

            SetupViewport();
            
            if (MessageBoard != null)
            {
                MessageBoard.Resize();
            }
            if(Set3DModel.USE_FrameBuffer)
            {
                UpdatePickingFramebuffer();
            }

			Hy3DEventArg arg = new Hy3DEventArg(Hy3DEvent.SCREEN_RESIZE, new Point(), new RHVector3(), MouseButtons.None);
			arg.arg = this.ScreenWidth;
			arg.arg1 = this.ScreenHeight;
			

			if (EventResize != null)
			{
				EventResize(sender, arg);
			}

			DeliverEventToAll3DModel(arg);
            Invalidate(true);
		}

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Keys go to the shortcut manager, and e.Handled reports whether a shortcut ran.
            bool keyHandled = HyShortcutManager.GetInstance().ExecuteKeyCode(e.Modifiers, e.KeyCode, HyShortcutManager.KeyEventType.KeyDown);
            e.Handled = keyHandled;
        }

		/// <summary>
		/// Snapshots the camera, records the press point and picks under the cursor before anything
		/// else. Subscribers get the hit model in arg.arg and can consume the press. Pick types are
		/// 0 for nothing, 1 for a model and 2 for a manipulator handle.
		/// </summary>
		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			m_3DCam.PreparePanZoomRot();
			lastX = xDown = e.X;
			lastY = yDown = e.Y;
            Hy3DView view = Get3DView();

            Point pt = new Point(e.X, e.Y);
			Hy3DEventArg arg = new Hy3DEventArg(Hy3DEvent.MOUSE_DOWN, pt, Hy3DUtil.Get3DCoordinate(new System.Drawing.Point(e.X, e.Y)), e.Button);
            PickingInfo pi = PicktestColoredId(arg);
            Hy3DModel hitModel = pi.Model;
            arg.arg = hitModel;

            if (EventMouseDown != null)
            {
                if (EventMouseDown(sender, arg) == true)
                {
                    return;
                }
            }


			if (e.Button == MouseButtons.Left)
			{
				Boolean startManipulator = false;
				Boolean deselected = false;
				AXIS axisType = AXIS.NONE;
				MANIPULATOR manipulatorType = MANIPULATOR.NONE;
				Point orgPt = new Point(e.X, e.Y);

				// A camera mode still active from a modifier ends the left press here, before any
				// selection.
				if (CameraMode.CurrentMode.value != _CamMode.None)
				{
					return;
				}

                List<Hy3DPrintModel> models = view.GetSelectedModels();
                List<Hy3DPrintModel> childModels = view.GetSelectedChildModels();
               
                // The hit model gets MOUSE_DOWN with the floor pick point and is remembered so the
                // release goes to it.
                if (pi.Type != 2 && pi.Model != null)
				{
					arg.point3d = pi.PickPoint;
					pi.Model.DeliverEvent(arg, false);
                    mPrevPickingInfo = new PickingInfo(pi);
				}

                if (ModelPickable == false)
                {
                    SetCameraMode(false);
                    Invalidate();
                    return;
                }

				// A press on empty space or on the model named "frame_box" clears the selection,
				// unless Control is held for additive selection or a handle was hit.
				if ((hitModel == null) || (hitModel != null && hitModel.Name == "frame_box"))
				{
                    if (Control.ModifierKeys != Keys.Control && pi.Type != 2)
                    {
                        
                        if (models.Count > 0 || childModels.Count > 0)
                        {
                            HyCommandManager.GetInstance().NotifyCommand(this,
                                HyCommandType.CMD_MODEL_DESELECT, m_Hy3DView, models);
                            deselected = true;
                        }
                    }
				}

                // On a model hit the floor plane is raised to the hit point first, so later floor
                // hits for the move use that height. Control adds the model to the selection (true
                // flag), an already selected model starts an XY position move, and any other
                // support, pedestal or print model becomes the only selection (false flag).
                if (deselected == false && pi.Type == 1 && hitModel != null)
				{
                    MakeHitFloor(pi.HitPoint);

					mMoveStart = new RHVector3(mPickPoint);

					if (Control.ModifierKeys == Keys.Control && hitModel is Hy3DPrintModel)
					{
                        HyCommandManager.GetInstance().NotifyCommand(this,
                           HyCommandType.CMD_MODEL_SELECT, new System.Object[] 
                                          { m_Hy3DView, view.GetSelectedModels(), new List<Hy3DPrintModel> { (Hy3DPrintModel)hitModel }, true});
						Manipulator.SetModels(view.GetSelectedModels());
					}
					else if (m_Hy3DView.IsSelected(hitModel))
					{
						startManipulator = true;
						axisType = AXIS.XY;
						manipulatorType = MANIPULATOR.POSITION;
						SetForceRefresh();
					}
					else if ((hitModel is Hy3DSupport) ||
					        (hitModel is Hy3DPedestal) ||
					        (hitModel is Hy3DPrintModel))
					{
						HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT,
                                                                          new System.Object[] { m_Hy3DView, view.GetSelectedModels(), 
                                                                              new List<Hy3DPrintModel> { (Hy3DPrintModel)hitModel }, false});

                        if (hitModel is Hy3DPrintModel)
                        {
                            startManipulator = true;
                            axisType = AXIS.XY;
                            manipulatorType = MANIPULATOR.POSITION;
                        }
                    }

                    // Non-UI models put the camera in Move mode only while the manipulator is
                    // enabled.
                    if (hitModel != null && hitModel is Hy3DUI == false)
                    {
                        if (Manipulator.Enable == true)
                        {
                            SetCameraMode(true);
                        }
                        else
                        {
                            SetCameraMode(false);
                        }
                    }
					Invalidate();
				}
                else if (pi.Type == 2)
				{
					startManipulator = true;
					axisType = pi.Axis;
					manipulatorType = pi.ManipulatorType;
				}	

				// Empty space starts the rubber-band box unless the press was on a handle.
				if (hitModel == null)
				{
					SetCameraMode(false);
                    if (pi.Type != 2)
                    {
                        StartDrag(orgPt);
                    }
				}

                // The start command carries the selected models, the press point, the manipulator
                // type and the axis.
                if (startManipulator == true)
                {
                    HyCommandManager.GetInstance().NotifyCommand(this,
                        HyCommandType.CMD_MODEL_MANIPULATOR_START, new System.Object[] { 
					m_Hy3DView.GetSelectedModels(), orgPt , manipulatorType, axisType});
                }

			}
			else if (e.Button == MouseButtons.Right)
			{
				// The right button pans with Shift and rotates otherwise; the middle button always
				// pans. Both are undone by RollBackToPreviousMode on release.
				Keys key = Control.ModifierKeys;
				if(key == Keys.Shift)
				{
					CameraMode.CurrentMode = new CamMode(_CamMode.Shift, false);
				}
				else
				{
					CameraMode.CurrentMode = new CamMode(_CamMode.Rotate, false);
				}
			}
			else if (e.Button == MouseButtons.Middle)
			{
				CameraMode.CurrentMode = new CamMode(_CamMode.Shift, false);
			}
            Invalidate();
		}

		/// <summary>
		/// Picks on every move, which redraws the whole id scene each time. With no button it
		/// tracks hover and handle highlight. With a button it updates the normalized position and
		/// speeds, then moves the camera, the rubber band or the selection.
		/// </summary>
		private void OnMouseMove(object sender, MouseEventArgs e)
		{
            Hy3DView view = Get3DView();
            List<Hy3DPrintModel> models = view.GetSelectedModels();
			Hy3DEventArg arg = new Hy3DEventArg(Hy3DEvent.MOUSE_MOVE, new Point(e.X, e.Y), Hy3DUtil.Get3DCoordinate(new System.Drawing.Point(e.X, e.Y)),e.Button);
            PickingInfo pi = PicktestColoredId(arg);
            arg.arg = pi.Model;

            if (EventMouseMove != null)
			{
                EventMouseMove(sender, arg);
			}  

            if (pi.Type != 0)
            {
                Invalidate();
            }
        
			if (e.Button == MouseButtons.None)
			{
				speedX = speedY = 0.0f;
				Manipulator.HighlightManipulator = MANIPULATOR.NONE;

				// Moving from one model to another sends MOUSE_OUT to the old one and then
				// MOUSE_OVER to the new one; moving onto empty space sends MOUSE_OUT and clears
				// the hover.
				if (pi.Type != 2)
				{
					if(mMouseoveredModel != pi.Model)
					{
						arg.point3d = pi.PickPoint;
						if (pi.Model != null) 
						{
							if(mMouseoveredModel != null && mMouseoveredModel != pi.Model)
							{
								arg.action = Hy3DEvent.MOUSE_OUT;
								mMouseoveredModel.DeliverEvent(arg, false);
							}

							arg.action = Hy3DEvent.MOUSE_OVER;
							pi.Model.DeliverEvent(arg, false);
							mMouseoveredModel = pi.Model;
						}
						else if(pi.Model == null)
						{
							if(mMouseoveredModel != null)
							{
								arg.action = Hy3DEvent.MOUSE_OUT;
								mMouseoveredModel.DeliverEvent(arg, false);
								mMouseoveredModel = pi.Model;
							}
						}
					}
				}

				if (pi.Type == 2)
				{
					if (pi.ManipulatorType != MANIPULATOR.NONE)
					{
						Manipulator.Axis = pi.Axis;
						Manipulator.HighlightManipulator = pi.ManipulatorType;
					}
					Invalidate();
					return;
				}
                // Leaving a handle while an active manipulator exists clears its axis so nothing
                // stays highlighted.
                if (models.Count > 0 && Manipulator.ActiveManipulator != MANIPULATOR.NONE)
				{
					Manipulator.Axis = AXIS.NONE;
                    Invalidate();
				}
				return;
			}

            if (e.Button == MouseButtons.Right)
            {
                UpdateCameraView();
            }

            // Y is flipped to point up. For an 800×600 view and cursor (600,150):
            // ny=(600-150-300)×2/600=0.5 and nx=(600-400)×2/800=0.5.
            double ny = (gl.Height - e.Y - gl.Height / 2) * 2 / (double)gl.Height;
            normY = ny;

            double nx = (e.X - gl.Width / 2) * 2 / (double)gl.Width;
            normX = nx;

			xPos = e.X;
			yPos = e.Y;

            float newspeedX, newspeedY;
            // A third of the smaller side in pixels is full speed: on a 600-pixel-high view a
            // 100-pixel drag gives 0.5, and 200 pixels or more clamps to 1.
            float pixelPerSecond = Math.Min(gl.Width, gl.Height) / 3;
            newspeedX = (xPos - xDown) / pixelPerSecond;
            newspeedX = Math.Max(-1.0f, Math.Min(1.0f, newspeedX));

            newspeedY = (yPos - yDown) / pixelPerSecond;
            newspeedY = Math.Max(-1.0f, Math.Min(1.0f, newspeedY));

			speedX = newspeedX;
			speedY = newspeedY;

			if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Middle)
			{
				// Any camera mode other than None or Move turns left and middle drags into camera
				// movement.
				if ((CameraMode.CurrentMode.value != _CamMode.None) && (CameraMode.CurrentMode.value != _CamMode.Move))
				{
					UpdateCameraView();
					return;
				}

                if (e.Button == MouseButtons.Left)
                {
                    Drag(new Point(e.X, e.Y));
                }
                
                // Only the left drag extends the rubber band; the manipulator moves the selection
                // only when something is selected.
                if (models.Count == 0)
                {
                    return;
                }
				Manipulator.MoveControl(arg);
                Invalidate();
			}
		}

		private void OnMouseUp(object sender, MouseEventArgs e)
		{

			// Restores the camera mode that was active before the press, so modifier or button
			// modes last only while the button is held.
			CameraMode.RollBackToPreviousMode();

			Hy3DEventArg arg = new Hy3DEventArg(Hy3DEvent.MOUSE_UP, new Point(e.X, e.Y), Hy3DUtil.Get3DCoordinate(new System.Drawing.Point(e.X, e.Y)), e.Button);

			if (EventMouseUp != null)
			{
				EventMouseUp(sender, arg);
			}
            if (mPrevPickingInfo != null)
            {
                PickingInfo pi = mPrevPickingInfo;
                arg.point3d = pi.PickPoint;
                pi.Model.DeliverEvent(arg, false);

                // Released once, so a later release goes to no model until the next press.
                mPrevPickingInfo = null;
            }

            if (BedModel != null)
            {
                BedModel.VisibleViewCenter = false;
            }

			// The end command is sent on every release, with the current selection and axis,
			// whether or not a manipulation started.
			HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MANIPULATOR_END, m_Hy3DView.GetSelectedModels(), Manipulator.Axis);
			Manipulator.RSTransDirty = false;

			StopDrag();
            Invalidate();
		}

		/// <summary>
		/// Control skips the subscribers so they cannot consume the zoom. A notch of +120 gives a
		/// factor of 1 - 120/2000 = 0.94 and -120 gives 1.06, applied to the camera and to the zoom
		/// field.
		/// </summary>
		private void OnMouseWheel(object sender, MouseEventArgs e)
		{
			Keys key = ModifierKeys;
            if (EventMouseWheel != null && key != Keys.Control) 
			{
                Hy3DEventArg ea = new Hy3DEventArg(Hy3DEvent.MOUSE_WHEEL, new Point(e.Delta), new RHVector3(), MouseButtons.Middle);
                if (EventMouseWheel(sender, ea) == true) return;
			}

			if (e.Delta != 0)
			{
				m_3DCam.PreparePanZoomRot();
				m_3DCam.Zoom(1.0f - (e.Delta / 2000.0f));
				zoom = zoom * (1.0f - (e.Delta / 2000.0f));

				if (zoom < 0.002)
					zoom = 0.002f;
				if (zoom > 5.9)
					zoom = 5.9f;
                Invalidate();
			}
		}

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

		/// <summary>
		/// Frames painted since the FPS text was last updated.
		/// </summary>
		int cnt = 0;

        public void EnableFPS()
        {
            if (fpsTextTimer.IsRunning == false)
            {
                fpsTextTimer.Start();
            }
        }

        /// <summary>
        /// Printing an empty string at the FPS text spot clears the old figure.
        /// </summary>
        public void DisableFPS()
        {
            if (fpsTextTimer.IsRunning == true)
            {
                fpsTextTimer.Stop();
            }
            MessageBoard.PrintText("", 30, 50, 20);
        }

		/// <summary>
		/// Moves the camera from the drag offset since the press, doing nothing before load or with
		/// zero speed, and shows the view-centre marker on the bed. Mode None switches to Rotate
		/// without moving on this call.
		/// </summary>
		private void UpdateCameraView()
		{
			if (loaded == false)
			{
				return;
			}
            if (speedX == 0.0f && speedY == 0.0f)
            {
                return;
            }

            if (BedModel != null)
            {
                BedModel.VisibleViewCenter = true;
            }

			switch (CameraMode.CurrentMode.value)
			{
				case _CamMode.None:
					CameraMode.CurrentMode = new CamMode(_CamMode.Rotate, false);
					break;
				case _CamMode.Rotate:
					{
                        if(this.Cursor != m_CursorRotate)
                        {
                            this.Cursor = m_CursorRotate;
                        }
						// Rotation recomputes the speeds without the -1..1 clamp and applies 0.9
						// of them, so a drag of a third of the smaller side turns by 0.9.
						float pixelPerSecond = Math.Min(gl.Width, gl.Height) / 3;
						speedX = (xPos - xDown) / pixelPerSecond;
						speedY = (yPos - yDown) / pixelPerSecond;
						m_3DCam.Rotate(-speedX * 0.9,speedY * 0.9);
                        HyToolBarManager.GetInstance().UpdateCameraIcon();
						break;
					}
				case _CamMode.Shift:
					{
						if (this.Cursor != m_CursorShift)
						{
							this.Cursor = m_CursorShift;
						}
                        // Panning measures the offset as a fraction of the view size. The depth is
                        // the camera's distance to the press point when that point lies in front
                        // of the camera, and -1 otherwise.
                        speedX = (xPos - xDown) / (float)gl.Width;
                        speedY = (yPos - yDown) / (float)gl.Height;

                        RHVector3 vt1 = mMoveStart.Sub(m_3DCam.CameraPosition);
                        float dist = vt1.DotProduct(m_3DCam.ViewDirection());
                        float length = dist > 0 ? vt1.Length : -1;

                        m_3DCam.Pan(-speedX, -speedY, length);
						break;
					}
				case _CamMode.Zoom:
					{
						if (this.Cursor != m_CursorZoom)
						{
							this.Cursor = m_CursorZoom;
						}
						// Vertical offset sets the factor: speedY 0.3 gives 1 - 0.1 = 0.9.
						m_3DCam.Zoom(1.0f - (speedY / 3.0f));
						break;
					}
				case _CamMode.Move:
					{
						break;
					}
			}

            Invalidate(true);
		}

		public void SetView(Hy3DView view)
		{
			m_Hy3DView = view;
            Invalidate();
		}

		public Hy3DView Get3DView()
		{
			return m_Hy3DView;
		}

		public void SetObjectSelected(bool sel)
		{
			m_Hy3DView.objectsSelected = sel;
		}

		/// <summary>
		/// Builds the projection and view matrices from a camera: the field of view is twice
		/// camera.angle, near is 1, far is 1,000,000, and Z is up. With angle 0.3927 (tan 0.4142)
		/// and distance 500, midHeight is 2×0.4142×500 = 414.2. Errors are logged, not thrown.
		/// </summary>
		private void SetupViewport(Hy3DCam camera)
		{
			try
			{
				int width = gl.Width;
				int height = gl.Height;
                RHVector3 dimension = PlatformDimension;

                bedRadius = (float)(1.5f * Math.Sqrt((dimension.X * dimension.X +
                                                      dimension.Y * dimension.Y +
                                                      dimension.Z * dimension.Z) * .25));

				GL.Viewport(0, 0, width, height);
				GL.MatrixMode(MatrixMode.Projection);

                float dist = (float)camera.distance;
                nearDist = 1.0f;
                farDist = 1000000.0f;
                midHeight = 2 * (float)Math.Tan(camera.angle) * dist;
                nearHeight = 2 * (float)Math.Tan(camera.angle) * nearDist;

                float ratio = (float)width / (float)height;
                aspectRatio = ratio;
                float rotAngle = (float)camera.angle * 2;

                Perspective = Matrix4.CreatePerspectiveFieldOfView(rotAngle, ratio, nearDist, farDist);
                GL.LoadMatrix(ref Perspective);

                RHVector3 cam = camera.CameraPosition;
                RHVector3 view = camera.ViewCenter;
                LookAt = Matrix4.LookAt(cam.X, cam.Y, cam.Z, view.X, view.Y, view.Z, 0, 0, 1);

                GL.MatrixMode(MatrixMode.Modelview);
                GL.LoadMatrix(ref LookAt);
			}
			catch (Exception e)
			{
				HyTrace.WriteLineError(e);
			}
		}

		private void SetupViewport()
		{
			SetupViewport(m_3DCam);
		}

		public Hy3DCam GetCamera()
		{
			return m_3DCam;
		}

		public OpenTK.Graphics.Color4 convertColor(System.Drawing.Color col)
		{
			return new OpenTK.Graphics.Color4(col.R, col.G, col.B, col.A);
		}

		/// <summary>
		/// Light values are read from the 3D settings form on every call, so setting changes take
		/// effect on the next paint.
		/// </summary>
		private void AddLights()
		{
            HyFrm3DSetting frm = HyFrm3DSetting.GetInstnace();
            Hy3DOglAux.SetLightAttribute(LightName.Light0, frm.Ambient0()
                , frm.Diffuse0(), frm.Specular0());
            GL.Enable(EnableCap.Light0);
            GL.Enable(EnableCap.Lighting);
		}

		/// <summary>
		/// Static, so it is shared by every instance; cleared after the first probe in OnLoad.
		/// </summary>
		private static bool configureSettings = true;

		#endregion event handler

		#region 3d Manipulator

        public Hy3DManipulator Manipulator
        {
            get { return mManipulator; }
        }
		#endregion 3D Manipulator

		#region 3DModel Action

        /// <summary>
        /// Every model from the print-model enumerator is cast to Hy3DPrintModel and asked to
        /// refresh on its next draw.
        /// </summary>
        public void SetForceRefresh()
        {
            foreach (Hy3DModel model in m_Hy3DView.GetPrintModelEnumerator())
            {
                ((Hy3DPrintModel)model).SetForceRefresh();
            }
        }
 

		#endregion 3DModel Action

		#region Draw For FrameBuffer

        /// <summary>
        /// Builds an offscreen target at the current GL size: an RGB texture as colour attachment
        /// and a 32-bit depth renderbuffer. Returns false if the framebuffer is incomplete. Both
        /// bindings are reset to 0 on either path, so normal painting goes to the window.
        /// </summary>
        private unsafe Boolean CreatePickerFramebuffer()
        {
            int width = gl.Width, height = gl.Height;

            // create a framebuffer
            GL.GenFramebuffers(1, mPickingFrameBuffer);

            GL.BindFramebuffer(FramebufferTarget.Framebuffer, mPickingFrameBuffer[0]);

            // create our framebuffer texture
            GL.GenTextures(1, mPickingTexture);

            GL.BindTexture(TextureTarget.Texture2D, mPickingTexture[0]);

            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapS, (float)TextureWrapMode.ClampToEdge);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapT, (float)TextureWrapMode.ClampToEdge);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Nearest);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMinFilter.Nearest);
            GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgb, width, height, 0, PixelFormat.Rgba, PixelType.UnsignedByte, (IntPtr)0);


            // create a renderbuffer object check depth
            GL.GenRenderbuffers(1, mPickingDepthRenderBuffer);

            GL.BindRenderbuffer(RenderbufferTarget.Renderbuffer, mPickingDepthRenderBuffer[0]);

            GL.RenderbufferStorage(RenderbufferTarget.Renderbuffer, RenderbufferStorage.DepthComponent32, width, height);
            
            GL.FramebufferTexture2D(FramebufferTarget.Framebuffer, FramebufferAttachment.ColorAttachment0, TextureTarget.Texture2D, mPickingTexture[0], 0);
            GL.FramebufferRenderbuffer(FramebufferTarget.Framebuffer, FramebufferAttachment.DepthAttachment, RenderbufferTarget.Renderbuffer, mPickingDepthRenderBuffer[0]);

            FramebufferErrorCode framebufferStatus = GL.CheckFramebufferStatus(FramebufferTarget.Framebuffer);
            if (framebufferStatus != FramebufferErrorCode.FramebufferComplete)
            {
                // Unbound so normal drawing goes to the window and not the incomplete target.
                GL.BindTexture(TextureTarget.Texture2D, 0);
                GL.BindFramebuffer(FramebufferTarget.Framebuffer, 0);
                return false;
            }

            GL.BindTexture(TextureTarget.Texture2D, 0);
            GL.BindFramebuffer(FramebufferTarget.Framebuffer, 0);

            return true;
        }

        /// <summary>
        /// Reallocates the texture and depth storage at the new size while keeping the same object
        /// names, so the attachments stay valid.
        /// </summary>
        private unsafe void UpdatePickingFramebuffer()
        {
            int width = gl.Width, height = gl.Height;

            GL.BindFramebuffer(FramebufferTarget.Framebuffer, mPickingFrameBuffer[0]);

            GL.BindTexture(TextureTarget.Texture2D, mPickingTexture[0]);
            GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgb, width, height, 0, PixelFormat.Rgba, PixelType.UnsignedByte, (IntPtr)0);

            GL.BindRenderbuffer(RenderbufferTarget.Renderbuffer, mPickingDepthRenderBuffer[0]);
            GL.RenderbufferStorage(RenderbufferTarget.Renderbuffer, RenderbufferStorage.DepthComponent32, width, height);

            GL.BindTexture(TextureTarget.Texture2D, 0);
            GL.BindFramebuffer(FramebufferTarget.Framebuffer, 0);
        }

		#endregion

        #region drag selection box

        /// <summary>
        /// Writes the four corners of mDragRect as a line loop; does nothing when no drag is
        /// active.
        /// </summary>
        private void UpdateDragBox()
        {
            if (mDragBox != null)
            {
                RectangleF rt = mDragRect;
                float[] vt2 = new float[]	            {
                    rt.Left, rt.Top, 0.0f,
                    rt.Left, rt.Bottom,0.0f,
                    rt.Right, rt.Bottom,0.0f,
                    rt.Right, rt.Top,0.0f
                  };
                mDragBox.Mesh.SetVertices(vt2);
            }
        }

        /// <summary>
        /// Creates a white, dashed, unlit rectangle in screen mode with no depth test, adds it to
        /// the view so it paints over the scene, and starts it as a zero-size rectangle at the
        /// press point.
        /// </summary>
        private void StartDrag(Point p)
        {
            Hy3DModel box = new Hy3DModel(this, "dragbox", 0);
            box.SetColor(new Hy3DColor(1.0f, 1.0f, 1.0f, 1.0f));
            box.Mesh.DrawMode = BeginMode.LineLoop;
          
            box.Mesh.ReceiveLight = false;
            box.Mesh.UseDepthTest = false;
            box.Mesh.LineWidth = 1;
            box.Mesh.UseStipple = true;
            box.Mesh.StipplePattern = 0xF0F0;  
            box.UseScreenMode = true;
            box.UseAbsScreenSize = false;

            mDragBox = box;

            Get3DView().AddModel(box);

            RHVector3 vt = Hy3DUtil.GetGlScreenPoint(p, ScreenWidth, ScreenHeight);
            mDragRect = new RectangleF(vt.X, vt.Y, 0, 0);
            UpdateDragBox();
        }

        /// <summary>
        /// The press corner stays fixed, and width and height become the offset to the cursor,
        /// which can be negative.
        /// </summary>
        private void Drag(Point p)
        {
            if (mDragBox != null)
            {
                RHVector3 now = Hy3DUtil.GetGlScreenPoint(p, ScreenWidth, ScreenHeight);
                RHVector3 org = new RHVector3(mDragRect.Left, mDragRect.Top, 0);

                RHVector3 vt = now.Sub(org);
                mDragRect = new RectangleF(org.X, org.Y, vt.X, vt.Y);

                UpdateDragBox();
                Invalidate();
            }
        }

        /// <summary>
        /// Removes the box, converts the rectangle to window coordinates and normalizes its
        /// corners. A box under 3 pixels in either direction counts as a click and selects nothing.
        /// Models found are added to the selection (true flag) and handed to the manipulator.
        /// </summary>
        private void StopDrag()
        {
            Get3DView().Remove(mDragBox);
            mDragBox = null;
            RectangleF rt = Hy3DUtil.ConvertWindowsCoordinate(mDragRect, ScreenWidth, ScreenHeight);
            RectangleF temp = new RectangleF(Math.Min(rt.Left, rt.Right), Math.Min(rt.Top, rt.Bottom), 
                                                Math.Abs(rt.Width), Math.Abs(rt.Height));
            if (Math.Abs(temp.Width) < 3.0f ||  Math.Abs(temp.Height) < 3.0f)
            {
                return;
            }

            List<Hy3DPrintModel> models = FindModelInRectangle(temp);

            if (models.Count > 0)
            {
                Hy3DView view = Get3DView();
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT,
                                                                    new System.Object[] { m_Hy3DView, view.GetSelectedModels(), models, true });
                Manipulator.SetModels(view.GetSelectedModels());
            }
            mDragRect = new RectangleF();
        }
        #endregion
		#region drawing background
		private void DrawBackground()
		{
            mBg.Draw(false);
		}

		#endregion drawing background

		#region Drawing Object
        /// <summary>
        /// Draws one print model alone for capture: captured-background colour, a temporary default
        /// camera, scaling to the largest size that fits the print area, centring, and fitting the
        /// camera to its bounds. It draws lit in the screenshot colour with boundary and name
        /// hidden, then restores colour and flags. The scale is not undone here; CaptureModel wraps
        /// the call in SaveMotion and RollbackMotion.
        /// </summary>
        public void DrawModel(Hy3DModel model)
        {
            if (m_Hy3DView == null || model == null)
            {
                return;
            }
            try
            {
                if (loaded == false) return;
                Hy3DPrintModel pModel = (Hy3DPrintModel)model;

                GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

                Hy3DColor color = mBg.GetColor();
                mBg.SetColor(new Hy3DColor(HyMiretoConstant.Theme.GL_CAPTURED_BACK_COLOR));
                DrawBackground();

                Hy3DCam tmpCamera = new Hy3DCam(this);
                HyFrm3DSetting.GetInstnace().SetDefaultCamera(ref tmpCamera);


                HyPrintSettingManager printManager = HyPrintSettingManager.GetInstance();
                float scale = Hy3DUtil.CalcMaximumModelScale(printManager.GetPrintArea(), ((Hy3DPrintModel)model));
                
                pModel.MultRSMatrix(Matrix4.Scale(scale));
                pModel.MakeBoundarybox();
                pModel.UpdateBoundingBox();
                this.MoveModelCenter(pModel);

                tmpCamera.OrientIsometricWithoutFitPrinter();
                tmpCamera.FitBoundingBox(pModel.BoundingBox);
                SetupViewport(tmpCamera);

                Hy3DColor orgMeshColor = pModel.GetColor();
                pModel.SetColor(new Hy3DColor(HyMiretoConstant.Theme.MODEL_SCREENSHOT_COLOR));
                pModel.ClearForceRefresh();

                Boolean orgBoundState = pModel.VisibleBoundary;
                Boolean orgNameState = pModel.VisibleUIName;

                pModel.VisibleBoundary = false;
                pModel.VisibleUIName = false;
                pModel.Mesh.ReceiveLight = true;
                // The lights are set here too, for a model loaded before the view's first paint.
                AddLights();
                pModel.Draw(false);

                pModel.VisibleBoundary = orgBoundState;
                pModel.VisibleUIName = orgNameState;
                pModel.SetColor(orgMeshColor);
                mBg.SetColor(color); 
                pModel.SetForceRefresh();
            }
            catch (Exception e)
            {
                HyTrace.WriteLineError(e);
            }
        }

		/// <summary>
		/// Draws the whole view in pick mode into whichever framebuffer is bound, with the normal
		/// viewport.
		/// </summary>
		private void DrawPicking()
		{

			if (m_Hy3DView == null)
			{
				return;
			}
			try
			{
                if (loaded == false) return;
                GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
                SetupViewport();
                Get3DView().Draw(true);
            }
			catch (Exception e)
			{
				HyTrace.WriteLineError(e);
			}
		}

        
        /// <summary>
        /// Same as DrawPicking but for one model, so the buffer holds only that model's id colour.
        /// </summary>
        private void DrawPickingModel(Hy3DPrintModel model)
        {
            if (model == null)
            {
                return;
            }
            try
            {
                if (loaded == false) return;
                GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
                SetupViewport();
                model.Draw(true);
            }
            catch (Exception e)
            {
                HyTrace.WriteLineError(e);
            }
        }
		#endregion Drawing Object

		#region Draw Model

        /// <summary>
        /// Paints under the shared lock, in order: model states if dirty, lights, camera update,
        /// make current, clear colour, depth and stencil, background, viewport, read back
        /// ModelView, draw view, swap. The frame time then feeds the quality reduction and the FPS
        /// text.
        /// </summary>
        private void OnGlPaint(object sender, PaintEventArgs e)
        {
            if(m_Hy3DView == null)
            {
                return;
            }
            try
            {
                Monitor.Enter(mObj);
                if(loaded == false)
                {
                    return;
                }

                
                if (mDirtyModelBoundaryState == true)
                {
                    UpdateModelBoundaryState();
                    mDirtyModelBoundaryState = false;
                }

                AddLights();
                GetCamera().UpdateCamera();

				fpsTimer.Reset();
				fpsTimer.Start();

                gl.MakeCurrent();
                GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit | ClearBufferMask.StencilBufferBit);
                DrawBackground();
                SetupViewport();
                GL.GetFloat(GetPName.ModelviewMatrix, out ModelView);
				Get3DView().Draw(false);

                gl.SwapBuffers();
				fpsTimer.Stop();

                Monitor.Exit(mObj);

                // Each frame under 30 fps adds one to slowCounter and each faster frame removes
                // one; 10 net slow frames make every model reduce its quality and restart the
                // count.
                double fps = 1.0 / (double)fpsTimer.Elapsed.TotalSeconds;
				if (fps < 30.0)
				{
					slowCounter++;
					if (slowCounter >= 10)
					{
						slowCounter = 0;

                        foreach (Hy3DModel model in m_Hy3DView)
                        {
                            model.ReduceQuality();
                        }
					}
				}
				else
				{
					if (slowCounter > 0)
						slowCounter--;
				}

                if (HyEngineeringSetting.Setting.FPS == true)
                {
                    cnt++;
                    // Once more than a second has passed, the average is frames over elapsed time;
                    // 45 frames in 1.5 s shows 30.0.
                    if (fpsTextTimer.Elapsed.TotalSeconds > 1)
                    {
                        fps = (double)cnt / fpsTextTimer.Elapsed.TotalSeconds;
                        MessageBoard.PrintText("GL rendering FPS: " + String.Format("{0:0.0}", fps), 30, 50, 20);
                        fpsTextTimer.Restart();
                        cnt = 0;
                    }
                }
			}
			catch (Exception err)
			{
				HyTrace.WriteLineError(err);
			}

			updateCuts = false;
		}
		#endregion Draw Model

		#region PickingMethods
		// picking by rendering each object to the color buffer in a different color.
		// Then pick the color value at the mouse coordinate
		private Boolean NeedUpdateDrawPick
		{
			// Written by Invalidate(true).
			set
			{
				m_NeedUpdateDrawPick = value;
			}
		}
        
		private void UpdateDrawPick()
		{
           
		}

        /// <summary>
        /// Redraws the full pick scene and reads one RGB pixel under the cursor. Y is flipped
        /// because GL rows count from the bottom: mouse y 100 in a 600-high viewport reads row 500.
        /// Returns 0 where nothing is drawn.
        /// </summary>
        private uint ReadColorId(int x, int y)
        {
            int[] viewport = new int[4];
            GL.GetInteger(GetPName.Viewport, viewport);
            y = viewport[3] - y;

            uint colorId = 0;
            byte[] colorValue = new byte[3];

            if(IsReadyPickingFramebuffer() == true)
            {
                GL.BindFramebuffer(FramebufferTarget.Framebuffer, mPickingFrameBuffer[0]);
            }
            DrawPicking();

            GL.ReadPixels(x, y, 1, 1, PixelFormat.Rgb, PixelType.UnsignedByte, colorValue);
            if (IsReadyPickingFramebuffer() == true)
            {
                GL.BindFramebuffer(FramebufferTarget.Framebuffer, 0);
            }

            colorId = Hy3DUtil.GetIdFromColor(colorValue[0], colorValue[1], colorValue[2]);
            return colorId;
        }

        private List<Hy3DPrintModel> FindModelsInRect(RectangleF rtf)
        {
            int[] viewport = new int[4];
            GL.GetInteger(GetPName.Viewport, viewport);
           
            // Converts a top-left rectangle to GL's bottom-left origin: viewport height 600, Top
            // 100 and Height 50 give a bottom row of 450.
            int top = (int)(viewport[3] - rtf.Top) - (int)(rtf.Height);
            Rectangle rtBU = new Rectangle((int)rtf.Left, top, (int)rtf.Width, (int)rtf.Height);

            List<Hy3DPrintModel> printModelList = Get3DView().GetPrintModels(true);

            int nNumBytes = Hy3DUtil.HBytes(rtBU.Width, 24) * rtBU.Height;
            byte[] pBits = new byte[nNumBytes];
            UInt32 val = 0;

            List<Hy3DPrintModel> retList = new List<Hy3DPrintModel>();
            // Each print model is drawn alone and its block read back; the model counts as inside
            // once any sample has its id colour.
            for (int i = 0; i < printModelList.Count; i++)
            {
                Hy3DPrintModel model = printModelList[i];

                if (IsReadyPickingFramebuffer() == true)
                {
                    GL.BindFramebuffer(FramebufferTarget.Framebuffer, mPickingFrameBuffer[0]);
                }
                DrawPickingModel(model);
                GL.ReadPixels(rtBU.Left, rtBU.Top, rtBU.Width, rtBU.Height, PixelFormat.Rgb, PixelType.UnsignedByte, pBits);
                if (IsReadyPickingFramebuffer() == true)
                {
                    GL.BindFramebuffer(FramebufferTarget.Framebuffer, 0);
                }
                // Steps through the buffer six bytes at a time, reading the three bytes at each
                // step as one colour, and stops at the first match.
                for (int nSample = 0; nSample < nNumBytes / 6; nSample++)
                {
                    int offset = nSample * 6;
                    val = Hy3DUtil.GetIdFromColor(pBits[offset + 0], pBits[offset + 1], pBits[offset + 2]);
                   
                    if (val == printModelList[i].Id)
                    {
                        retList.Add(model);
                        break;
                    }
                }     
            }
            return retList;
        }

        /// <summary>
        /// Moves the floor plane to the height of a hit point after the inverse ModelView
        /// transform; X and Y of the plane points stay as they are.
        /// </summary>
        private void MakeHitFloor(RHVector3 pointInWorld)
        {
            if (pointInWorld == null) return;

            Matrix4 inverse = Matrix4.Invert(ModelView);
            RHVector3 newPos = HyMath.TransformVector(inverse, pointInWorld);

            for (int i = 0; i < 3; i++)
            {
                mFloorFace[i].Z = newPos.Z;
            }
        }

        /// <summary>
        /// Moves the floor triangle into eye space, intersects the line from the eye origin through
        /// point with its plane, and transforms the result back with the inverse ModelView.
        /// </summary>
        public RHVector3 GetHitPointOnFloor(RHVector3 point)
        {
            if (mFloorFace == null)
            {
                return new RHVector3(0, 0, 0);
            }

            RHVector3[] floor = new RHVector3[3];
            RHVector3 returnVector = new RHVector3();

			for (int i = 0; i < 3; i++)
			{
				floor[i] = HyMath.TransformVector(ModelView, mFloorFace[i]);
			}

            HyMath.TriangleCollision(point, new RHVector3(), floor, returnVector);
            Matrix4 inverse = Matrix4.Invert(ModelView);
            RHVector3 newPos = HyMath.TransformVector(inverse, returnVector);
            return newPos;
        }
        
        /// <summary>
        /// Tests each print model's boundary first, as a filter. Only models whose boundary is hit
        /// get the detailed hit test, unless pickBoundaryOnly returns the boundary hits themselves.
        /// Returns null without a view and an empty list when nothing is hit.
        /// </summary>
        private List<CollisionInfo> PickingModelsCollision(Hy3DEventArg e, Boolean pickBoundaryOnly, Boolean sort,
																   RHVector3 pickingOrgInWorld=null, float cutOffViewAngle = 90)
        {
            if (m_Hy3DView == null)
            {
                return null;
            }
			if (pickingOrgInWorld == null)
				pickingOrgInWorld = new RHVector3();
            List<CollisionInfo> liCollisionInfo = new List<CollisionInfo>();

            foreach (Hy3DPrintModel pm in m_Hy3DView.GetPrintModelEnumerator())
            {
                List<CollisionInfo> hitmodels = pm.GetBoundaryHit(e.point3d, pickingOrgInWorld);
                if (hitmodels.Count > 0)
                {
                    if (pickBoundaryOnly)
                        liCollisionInfo.AddRange(hitmodels);
                    else
						liCollisionInfo.AddRange(pm.GetHitModel(e.point3d, pickingOrgInWorld, cutOffViewAngle));
                }
            }

            if (sort == true)
            {
                liCollisionInfo.Sort(CollisionInfo.CompareDistance);
            }
            return liCollisionInfo;
        }

        /// <summary>
        /// Uses the detailed per-model test with a cut-off view angle of -1, the value the private
        /// overload receives from this path.
        /// </summary>
        public List<CollisionInfo> PickingModelsCollision(RHVector3 pointInWorld, Boolean sort, RHVector3 orgInWorld=null)
        {
			var e = new Hy3DEventArg(Hy3DEvent.MOUSE_DOWN, new System.Drawing.Point(), pointInWorld, System.Windows.Forms.MouseButtons.Left);
			return PickingModelsCollision(e, false, sort, orgInWorld, -1f);
        }
       
        /// <summary>
        /// Finds the exact face under the cursor on the given model, or on the colour-picked model
        /// when none is given. Type 1 and the face index are set only when a face is hit. Debug
        /// mode switches the mesh to face colours and paints the hit face red.
        /// </summary>
        public PickingInfo FastPickingModelCollision(Hy3DEventArg e, Hy3DModel specifiedModel = null, Boolean debug = false)
        {
            if (m_Hy3DView == null)
            {
                return null;
            }
            Hy3DModel ret_model = null;
            RHVector3 hitPoint = new RHVector3();
            PickingInfo ret = new PickingInfo(0);
            if (specifiedModel == null)
            {
                PickingInfo pi = PicktestColoredId(e);
                ret_model = pi.Model;
            }
            else
                ret_model = specifiedModel;


            if (ret_model != null)
            {
                if (debug == true)
                {
                    Hy3DMesh mesh = ret_model.Mesh;
                    mesh.ColorDomain = Hy3DMesh.COLOR_DOMAIN.FACE;

                    if (mesh.GetIdColors() == null)
                    {
                        mesh.ClearAllFaceColor(ret_model.GetColor());
                    }
                }

                int hitedFace = 0;
                hitPoint = GetFastPickingPoint(ret_model, e, out hitedFace);
                if (hitPoint != null)
                {
                    if (debug == true)
                    {
                        ret_model.Mesh.SetSpecificFaceColor((uint)hitedFace, Hy3DColor.Red);
                    }
                    ret.HitFace = hitedFace;
                    ret.Type = 1;
                    ret.Model = ret_model;
                    ret.PickPoint = hitPoint;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns an empty result while the status manager is not idle, so no picking happens
        /// during other work. Ids 20..33 are manipulator handles, and any other nonzero id is a
        /// model whose floor point is recorded. Only presses run the second, per-face pick pass for
        /// HitPoint.
        /// </summary>
        private PickingInfo PicktestColoredId(Hy3DEventArg e)
        {
            if (m_Hy3DView == null)
            {
                return null;
            }

            if (HyStatusManager.GetInstance().State != HyStatusManager.HyStatusState.STATE_IDLE)
            {
                return new PickingInfo();
            }

            Hy3DModel picking = null;

            uint colorId = ReadColorId(e.point.X, e.point.Y);
            PickingInfo ret = new PickingInfo();

            if (colorId >= 20 && colorId <= 33)
            {
                ret.Type = 2;
                ret.SetManipulatorId((int)colorId);
            }
            else if (colorId > 0)
            {
                picking = m_Hy3DView.GetPicking3DModel(colorId);
                mPickPoint = GetHitPointOnFloor(e.point3d);
                ret.Type = 1;
                ret.PickPoint = mPickPoint;

                if (e.action == Hy3DEvent.MOUSE_DOWN)
                {
                    int hitFace = 0;
                    ret.HitPoint = GetFastPickingPoint(picking, e, out hitFace);
                }
                ret.Model = picking;
            }
            else
            {
                ret.Type = 0;
            }

            return ret;
        }

        /// <summary>
        /// Turns on face picking for one mesh so the pick redraw writes face indices as colours,
        /// then turns it off again. The id must be nonzero and below the face count, so face 0 can
        /// never be reported. A miss returns null with hitFace -1.
        /// </summary>
        private RHVector3 GetFastPickingPoint(Hy3DModel pickingModel, Hy3DEventArg e, out int hitFace)
        {
            hitFace = -1;
            if (m_Hy3DView == null || pickingModel == null)
            {
                return null;
            }
           
            pickingModel.Mesh.UseFacePicking = true;
            uint colorId = ReadColorId(e.point.X, e.point.Y);
            pickingModel.Mesh.UseFacePicking = false;

            if (colorId > 0 && (uint)colorId < pickingModel.Mesh.GetTotalFace())
            {
                
                hitFace = (int)colorId;  //face index
                RHVector3 returnVector = new RHVector3();
                pickingModel.GetPickingPoint(colorId, e.point3d, new RHVector3(), returnVector);
                
                return returnVector;
            }

            return null;
        }

        /// <summary>
        /// collisionType true uses boundary and geometry tests per model; the default uses the
        /// pixel readback of FindModelsInRect.
        /// </summary>
        private List<Hy3DPrintModel> FindModelInRectangle(RectangleF rt, Boolean collisionType=false)
        {
            if (collisionType == true)
            {
                List<Hy3DPrintModel> retModels = new List<Hy3DPrintModel>();
                foreach (Hy3DPrintModel model in m_Hy3DView.GetPrintModelEnumerator())
                {
                    if (model.IsBoundaryInsideRectangle(rt) == false)
                    {
                        continue;
                    }
                    List<Hy3DPrintModel> hitModels = model.GetInsideModel(rt);
                    if (hitModels.Count > 0)
                    {
                        retModels.AddRange(hitModels);
                    }
                }
                return retModels;
            }
            return FindModelsInRect(rt);
        }
        #endregion Picking Model

        #region r_GL
        /// <summary>
        /// Repaint requests go to the GL child, whose Paint event runs OnGlPaint; the flag only
        /// records that the pick scene needs redrawing.
        /// </summary>
        public void Invalidate(Boolean bDrawPick = false)
        {
            if (bDrawPick == true) NeedUpdateDrawPick = true;
            gl.Invalidate();
        }

        #endregion r_GL

        #region View Toolbar 3D

		private void SetCameraDefaults()
		{
			HyFrm3DSetting.GetInstnace().SetDefaultCamera(ref m_3DCam);
		}

        /// <summary>
        /// Each preset reloads the camera defaults, orients, snapshots the camera and zooms by a
        /// fixed factor from that snapshot.
        /// </summary>
        public void ViewFront()
        {
            SetCameraDefaults();
            m_3DCam.OrientFront();
            m_3DCam.PreparePanZoomRot();
            m_3DCam.Zoom(1.4);
            Invalidate();
        }

        public void ViewBack()
        {
            SetCameraDefaults();
            m_3DCam.OrientBack();
            Invalidate();
        }

        public void ViewLeft()
        {
            SetCameraDefaults();
            m_3DCam.OrientLeft();
            m_3DCam.PreparePanZoomRot();
            m_3DCam.Zoom(1.4);
            Invalidate();
        }

        public void ViewRight()
        {
            SetCameraDefaults();
            m_3DCam.OrientRight();
            m_3DCam.PreparePanZoomRot();
            m_3DCam.Zoom(1.4);
            Invalidate();
        }

        public void ViewTop()
        {
            SetCameraDefaults();
            m_3DCam.OrientTop();
            m_3DCam.PreparePanZoomRot();
            m_3DCam.Zoom(1.4);
            Invalidate();
        }

        public void ViewBottom()
        {
            SetCameraDefaults();
            m_3DCam.OrientBottom();
            m_3DCam.PreparePanZoomRot();
            m_3DCam.Zoom(1.4);
            Invalidate();
        }

        public void ViewIsometric()
        {
            SetCameraDefaults();
            m_3DCam.OrientIsometric();
            m_3DCam.PreparePanZoomRot();
            m_3DCam.Zoom(1.3);
            Invalidate();
        }

        public void FitPrinter()
        {
            m_3DCam.FitPrinter();
            Invalidate();
        }

        public void FitObjects()
        {
            m_3DCam.FitObjects(true);
            Invalidate();
        }

		private void toolResetView_Click(object sender, EventArgs e)
		{
			SetCameraDefaults();
			m_3DCam.OrientFront();
            Invalidate();
		}

        private void OnMouseEnter(object sender, EventArgs e)
        {

        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            ViewTop();
        }

        /// <summary>
        /// Plain and Shift arrow keys return true so they reach the key handlers instead of moving
        /// focus; plain arrows break out of the switch to the final return.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {

                case Keys.Left:
                    break;
                case Keys.Up:
                    break;
                case Keys.Right:
                    break;
                case Keys.Down:
                    break;
                case (Keys.Right | Keys.Shift):
                case (Keys.Left | Keys.Shift):
                case (Keys.Up | Keys.Shift):
                case (Keys.Down | Keys.Shift):
                    return true;
                default:
                    return base.IsInputKey(keyData);
            }
            return true;

        }
        #endregion

        /// <summary>
        /// A single model is only centred. Otherwise each footprint, with a spacing of 3 on every
        /// side, is packed into the platform; a 20.2×10 model needs 6+21 by 6+10 = 27×16. If any
        /// rectangle does not fit, nothing moves and, when noti is true, a message is shown.
        /// </summary>
        public void Autoposition(Boolean noti = true)
        {
            if (m_Hy3DView.GetPrintModelEnumerator().Count() == 1)
            {
                MoveModelCenter((Hy3DPrintModel)m_Hy3DView.GetPrintModelEnumerator().First());
                return;
            }

            Boolean b_need_noti_model_big = false;
            RectPacker packer = new RectPacker(1, 1);
            const int spacing = 3;
            float machine_width = PlatformDimension.X;
            float machine_depth = PlatformDimension.Y;
            float machine_orgX = PlatformOrg.X;
            float machine_orgY = PlatformOrg.Y;
          
            foreach (Hy3DPrintModel model in m_Hy3DView.GetPrintModelEnumerator())
            {
                int width = spacing * 2
                           + (int)System.Math.Ceiling(model.BoundingBox.xMax - model.BoundingBox.xMin);
                int depth = spacing * 2
                           + (int)System.Math.Ceiling(model.BoundingBox.yMax - model.BoundingBox.yMin);

                if (!packer.addAtEmptySpotAutoGrow(new PackerRect(0, 0, width, depth, model),(int) machine_width, (int) machine_depth))
                {
                    b_need_noti_model_big = true;
                }
            }

            if (b_need_noti_model_big == true)
            {
                if(noti == true) WinUtil.ShowMessageBoxParent("Platform is fulled. Check the 3D models.", "Platform not enough.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // The packed block is centred on the platform. With a 200-wide platform and a 60-wide
            // block, xMargin is 70, so a rectangle at x 0 puts the model's minimum X at orgX+73.
            float xMargin = (machine_width - packer.w) / 2, yMargin = (machine_depth - packer.h) / 2;
            foreach (PackerRect r in packer.vRects)
            {
                Hy3DPrintModel pm = ((Hy3DPrintModel)r.obj);
                float x = machine_orgX + xMargin + r.x + spacing,  y = machine_orgY + yMargin + r.y + spacing;
                pm.Position.X += x - (float)pm.BoundingBox.xMin;
                pm.Position.Y += y - (float)pm.BoundingBox.yMin;
                pm.UpdateBoundingBox();
            }

        }

		/// <summary>
		/// Merges the transformed vertices of every printable model into one temporary model,
		/// captures it the way a single model is captured, and removes it again. Returns null when
		/// there is no printable model or the capture produced no bitmap.
		/// </summary>
		public Image CaptureScreenShot() {

			Image _img;

			int bufDataCnt = 0;
			Int32 cnt = 0;

			Hy3DPrintModel model = new Hy3DPrintModel(this, "unknown_printModel" , 0);
			// the entity for storing vertices and indices of all printable objects
			// get necessary buffer counts
			Hy3DPrintModel dummyModel = null; // for using model center offset
			foreach (Hy3DPrintModel pm in this.Get3DView().GetPrintableModelEnumerator())
			{
				bufDataCnt += pm.GetVerticesCount();
				
				if (dummyModel == null)
					dummyModel = pm;
			}
			if (dummyModel == null) return null; // no printable model: no picture
			float[] vertices = new float[bufDataCnt];

            // cnt advances by the count each model wrote, so the models fill the shared array one
            // after another.
            foreach (Hy3DPrintModel pm in this.Get3DView().GetPrintableModelEnumerator())
			{
				cnt += pm.GetTransformedVertices(ref vertices, cnt, PrintOffset);
			}
			m_Hy3DView.AddModel(model);
			model.Mesh.SetVertices(vertices);
			model.Mesh.MakeNormal();
            model.UpdateBoundary();
            model.RSMatrix = Matrix4.Identity;
			// Takes the first printable model's centre offset so the merged model is centred the
			// way the models are.
			model.CenterOffset.Set(dummyModel.CenterOffset); // CenterOffset for model centering
			// Capture
			CaptureModel(model);
			// Get Captured image: read from the start of the saved bitmap, or none if the capture
			// was skipped.
			_img = (model.bitStream == null) ? null : Image.FromStream(new MemoryStream(model.bitStream.ToArray()));
			// Remove this(cloned Hy3DPrintModel) from Get3DView
			m_Hy3DView.RemovePrintModel(model);
			// Return Image
			return _img;
		}

        /// <summary>
        /// Animates a newly added model: its alpha starts at 0 and fades to 1, the models are
        /// auto-positioned without a message, and it drops from Z 400 back to its own Z.
        /// OnStartActionEnd runs when the motion ends.
        /// </summary>
        public void DoModelAddMotion(Hy3DPrintModel oModel)
        {
            Hy3DColor orgMeshColor = oModel.Mesh.GetColor();
            orgMeshColor.A = 0.0f;
            
            oModel.Mesh.SetColor(orgMeshColor);
            oModel.MoveToAlpha(1.0f);

            float orgZ = oModel.Position.Z;

            Autoposition(false);
            oModel.Position.Z = 400.0f;
            oModel.MoveToPosition(oModel.Position.X, oModel.Position.Y, orgZ, true);

            oModel.EventMotionEnd += OnStartActionEnd;
        }
 
        /// <summary>
        /// Refreshes the model's state after the drop and asks once whether to maximize it if it
        /// lies outside the area. Then it unsubscribes so it runs only for this drop, refreshes the
        /// manipulator and auto-positions again with messages on.
        /// </summary>
        private bool OnStartActionEnd(object sender, Hy3DEventArg e)
        {
            Hy3DPrintModel pm = (Hy3DPrintModel)sender;
			pm.SetForceRefresh();

            SetDirtyBoundaryState();
            pm.UpdateBoundingBox();
            UpdateModelBoundaryState();
            if(pm.IsSetState(Hy3DModelState.STATE_OUT_AREA) && !mSizeChecking)
            {
                mSizeChecking = true;
                if(WinUtil.ShowMessageBoxParentReturnResult(HyLanguageManager.GetInstance().GetText("MSG_CHK_MAXIMUM"), "Size Check", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    MaximizeModel(pm);
                }
                mSizeChecking = false;
            }
            pm.EventMotionEnd -= OnStartActionEnd;
            UpdateManipulator();
			Autoposition(true);
			Invalidate();
            return false;
        }

		/// <summary>
		/// Captures a model's image once; a model that already has a bitStream is skipped. Under
		/// the lock it draws the model alone, gets the drawn area, then restores the model's saved
		/// motion and bounds. An empty area leaves bitStream null.
		/// </summary>
		public void CaptureModel(Hy3DModel model)
		{
            if (model == null)
            {
                return;
            }

            if (model.bitStream != null)
            {
                return;
            }

            Hy3DPrintModel pModel = (Hy3DPrintModel)model;
			Monitor.Enter(mObj);
			// The draw and the readback go to this view's context, which another view may have
			// left current.
			gl.MakeCurrent();

			pModel.SaveMotion();
            Hy3DPrintModel.UseSinkObject = false;
			DrawModel(model);
            Hy3DPrintModel.UseSinkObject = true;

            Rectangle area = pModel.GetDrawingArea(); 

			pModel.RollbackMotion();
			pModel.MakeBoundarybox();
            pModel.UpdateBoundingBox();

			if (area.Width == 0 || area.Height == 0)
			{
				Monitor.Exit(mObj);
				return;
			}

			Rectangle st = area;

			Bitmap bitmap = new System.Drawing.Bitmap(st.Width, st.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                
				BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
					System.Drawing.Imaging.ImageLockMode.ReadWrite,
					bitmap.PixelFormat);
                
				// GL reads rows bottom-up into the locked bitmap; BGR order matches the byte
				// layout of a 24-bit RGB bitmap.
				GL.ReadPixels(st.Left, st.Top, st.Width, st.Height,
                             PixelFormat.Bgr, PixelType.UnsignedByte,
					                 data.Scan0);

            bitmap.UnlockBits(data);

			Monitor.Exit(mObj);
			// vertical flip
            bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);


			model.bitStream = new MemoryStream();
			bitmap.Save(model.bitStream , ImageFormat.Bmp);

            // States are reset after the capture so the next paint recomputes them from the
            // restored models.
            List<Hy3DPrintModel> pmodels = Get3DView().GetPrintModels(false);
            foreach (Hy3DPrintModel temp in pmodels)
            {
                temp.ResetCurrentStlState();
            }
		}

		private Boolean ThumbnailCallback() {return false; }

        public void SetDirtyBoundaryState()
        {
            mDirtyModelBoundaryState = true;
        }

        /// <summary>
        /// Clears every model's state first and then checks each against the full list, so no model
        /// is marked by a check made before its own reset. The manipulator then follows the models.
        /// </summary>
        public void UpdateModelBoundaryState()
        {
            List<Hy3DPrintModel> pmodels = Get3DView().GetPrintModels(false);
            foreach (Hy3DPrintModel model in pmodels)
            {
                model.ResetCurrentStlState();
            }

            foreach (Hy3DPrintModel model in pmodels)
            {
				model.UpdateModelState(pmodels);
            }

            Manipulator.UpdateManipulatorPosition();
        }

        /// <summary>
        /// Centres the model on the print area, offset by the platform origin: origin (0,0) with a
        /// 200×150 area gives (100,75).
        /// </summary>
        public void MoveModelCenter(Hy3DPrintModel pm)
        {
            HyPrintSettingManager printManager = HyPrintSettingManager.GetInstance();
            pm.MoveCenter(PlatformOrg.X + printManager.PrintAreaWidth / 2f, PlatformOrg.Y + printManager.PrintAreaDepth / 2f);

            UpdateModelBoundaryState();
            Invalidate();
        }

        /// <summary>
        /// Scales to the largest size that fits the print area with a margin of 5, applies the
        /// factor to both the Scale vector and the RS matrix, commits the transform and recentres.
        /// </summary>
        public void MaximizeModel(Hy3DPrintModel pm)
        {
            if (pm == null)
            {
                return;
            }
            
            float margin = 5.0f;

            HyPrintSettingManager printManager = HyPrintSettingManager.GetInstance();
            float scale = Hy3DUtil.CalcMaximumModelScale(printManager.GetPrintArea(), pm, margin);
            pm.Scale = pm.Scale.Mul(scale);
            pm.MultRSMatrix(Matrix4.Scale(scale));

            pm.FinishTransform();
            MoveModelCenter(pm);
        }

        /// <summary>
        /// Starts a camera motion, sets the target orientation and runs the motion with 700 passed
        /// as its length. Unlisted actions animate to the current orientation.
        /// </summary>
        public void SetCameraOrient(HyButtonAction _orient)
        {
            HyButtonAction orient = _orient;
            m_3DCam.MotionInit();

            switch (orient)
            {
                case HyButtonAction.VIEW_MODE_CENTER:
                    m_3DCam.OrientIsometric();
                    break;
                case HyButtonAction.VIEW_MODE_TOP:
                    m_3DCam.OrientTop();
                    break;
                case HyButtonAction.VIEW_MODE_BOTTOM:
                    m_3DCam.OrientBottom();
                    break;
                case HyButtonAction.VIEW_MODE_FRONT:
                    m_3DCam.OrientFront();
                    break;
                case HyButtonAction.VIEW_MODE_REAR:
                    m_3DCam.OrientBack();
                    break;
                case HyButtonAction.VIEW_MODE_LEFT:
                    m_3DCam.OrientLeft();
                    break;
                case HyButtonAction.VIEW_MODE_RIGHT:
                    m_3DCam.OrientRight();
                    break;
            }
            m_3DCam.MotionExecute(700);
            Invalidate();
        }
        #region normal local
        /// <summary>
        /// Only starts in model mode: it creates the orient tool and turns on the normal stick,
        /// which ignores the bed boundary.
        /// </summary>
        public void StartOrientingModel(object sender, Hy3DEventArg e)
		{
			if(HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_MODEL)
			{
                ToolOrientOnSurface = new HyToolOrientModel(this);
				VisibleNormal = true;
				NormalStick.IncludeBedBoundary = false;

                VisibleNormal = true;
                ToolOrientOnSurface.StartOrientation();
            }
		}

		/// <summary>
		/// Calling UpdateDisplayNormal with no event detaches the normal stick, since VisibleNormal
		/// is false by then.
		/// </summary>
		public void StopOrientingModel()
		{
			if (ToolOrientOnSurface != null)
			{
                ToolOrientOnSurface.StopOrientation(); 
				ToolOrientOnSurface = null;
				VisibleNormal = false;
                UpdateDisplayNormal(new Hy3DColor(System.Drawing.Color.Yellow));
			}
		}

        /// <summary>
        /// Recomputes each print model's boundary and marks the states dirty, so the next paint
        /// updates them.
        /// </summary>
        public void UpdateAllModelBoundary()
        {
            Hy3DView view = Get3DView();
            List<Hy3DPrintModel> list = view.GetPrintModels(false);
            for (int i = 0; i < list.Count; i++)
            {
                list[i].UpdateBoundary();
            }
            SetDirtyBoundaryState();
        }
        #endregion

        #region designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The GL child fills the control, and all input except the wheel is wired to it. VSync is
        /// off, so the measured frame time is render time rather than display wait.
        /// </summary>
        private void InitializeComponent()
        {
            this.gl = new HyOpenGL();
            this.SuspendLayout();
            // 
            // gl
            // 
            this.gl.BackColor = System.Drawing.Color.Black;
            this.gl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gl.Location = new System.Drawing.Point(0, 0);
            this.gl.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.gl.Name = "gl";
            this.gl.Size = new System.Drawing.Size(830, 504);
            this.gl.TabIndex = 2;
            this.gl.VSync = false;
            this.gl.Paint += new System.Windows.Forms.PaintEventHandler(this.OnGlPaint);
            this.gl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.gl.MouseEnter += new System.EventHandler(this.OnMouseEnter);
            this.gl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.gl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.gl.Resize += new System.EventHandler(this.OnResize);
            // 
            // Hy3DControl
            // 
            this.Controls.Add(this.gl);
            this.Name = "Hy3DControl";
            this.Size = new System.Drawing.Size(830, 504);
            this.Load += new System.EventHandler(this.OnLoad);
            this.MouseEnter += new System.EventHandler(this.OnMouseEnter);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
