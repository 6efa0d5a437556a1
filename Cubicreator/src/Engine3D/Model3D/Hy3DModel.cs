/*
 * Implements a node in a 3D scene tree that owns a mesh and a texture, carries its own translation
 * and either Euler rotation and scale or a combined rotation-scale matrix, and draws itself and
 * its children with fixed-function OpenGL. Animated changes go through HyMotionSystem instances,
 * which are created on first use, stepped once per draw by UpdateMotion, and write values back
 * through the OnMotion callbacks. Each draw records the GL modelview matrix, and picking, hit
 * tests, rectangle selection and draw-area queries use that stored matrix later. Mouse and resize
 * events arrive through DeliverEvent, which turns them into the typed events and can forward them
 * to the parent or the children.
 */
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using System.Windows.Forms;
using Cubicreator.Engine3D.MotionSystem;

namespace Cubicreator.Engine3D.Model3D {
	public class Hy3DModel : Hy3DNode {

		/// <summary>
		/// Marks a model that has no picking id; the constructor stops at once for it, and the
		/// finalizer does not return it to the allocator.
		/// </summary>
		public const uint NO_IDMODEL = uint.MaxValue;
		/// <summary>
		/// Asks the constructor to take an id from HyIdAllocator; any other value is used as given
		/// and marked manual, so it is never handed back to the allocator.
		/// </summary>
		public const uint AUTOALLOC_IDMODEL = 0;

		private bool mVisible = true;
		private bool mPickable = true;
		private bool mSelected = false;
		private bool mLocked = false;
		private Matrix4 mModelview = Matrix4.Identity; //modl matrix will backup GL's model view matrix

		protected RHVector3 mPosition = new RHVector3();
		private RHVector3 mRotation = new RHVector3();
		private RHVector3 mScale = new RHVector3(1, 1, 1);
		/// <summary>
		/// Holds a rotation matrix that RotMatrix returns as a clone; TransMatrix and Draw do not
		/// read it.
		/// </summary>
		public Matrix4 mRotMatrix = Matrix4.Identity;
		//이동된 transform의 matrix
		public Matrix4 mRSMatrix = Matrix4.Identity;

		/// <summary>
		/// The mesh does the actual drawing, picking and hit testing, so Paint, GetModel,
		/// SetPickingId and GetDrawingArea all check it or forward to it.
		/// </summary>
		protected Hy3DMesh mMesh = new Hy3DOgl();
		protected Hy3DTexture mTexture = new Hy3DTexture("noname_texture");

		/// <summary>
		/// True when the id came from the caller, so the finalizer leaves it with its owner.
		/// </summary>
		private bool mManualAllocId = false;

		public void InitializeForSerialize()
		{
			mMesh = new Hy3DOgl();
			mMesh.InitializeForSerialize();
		}
		/**
		@event move, rotate properties events
		*/
		public event OnPropertyChangedEvent PropertyChangeEvent;
		public event Hy3DEventHandler EventHighlight;
		public event Hy3DEventHandler EventBtnDown;
		public event Hy3DEventHandler EventBtnUp;
		public event Hy3DEventHandler EventClick;
		public event Hy3DEventHandler EventMotionEnd;
		public event Hy3DEventHandler EventResizeScreen;
		public event Hy3DEventHandler EventHandler; //all events

		protected HyMotionSystem m_PositionMotion = null;
		protected HyMotionSystem m_RotationMotion = null;
		protected HyMotionSystem m_ScaleMotion = null;
		protected HyMotionSystem m_ColorMotion = null;

		//position, rotation or scale was signed.
		protected bool mDirty = false;
		/// <summary>
		/// When true, TransMatrix and Draw apply mRSMatrix in place of mRotation and mScale, and
		/// the rotation and scale motion callbacks stop writing values.
		/// </summary>
		private bool mUseRSMatrix = false;

		public System.IO.MemoryStream bitStream;
		public Hy3DModel(object context, String name = "noname_mesh", uint id = AUTOALLOC_IDMODEL) : base(context, name) {
			if (id == NO_IDMODEL) {
				return;
			}

			if (id == AUTOALLOC_IDMODEL) {
				AllocateId();
			} else {
				SetPickingId(id);
				mManualAllocId = true;
			}
		}

		/// <summary>
		/// Hands an auto-allocated id back to HyIdAllocator and tells the owning control that this
		/// model is gone.
		/// </summary>
		~Hy3DModel() {
			if (Id != NO_IDMODEL && !mManualAllocId) {
				HyIdAllocator.Remove(Id);
			}
			Hy3DControl ctx = (Hy3DControl)this.Context;
			if (ctx != null) {
				ctx.NotifyModelRemove(this);
			}
		}

		protected virtual void AllocateId() {
			SetPickingId(HyIdAllocator.GenId());
		}

		//---------------------
		// motion
		protected virtual void OnMotionPosition(object sender, float fX, float fY, float fZ, bool bRun) {
			Hy3DControl ctx = this.Context as Hy3DControl;
			Position = new RHVector3(fX, fY, fZ);
			mDirty = bRun;
			ctx.Invalidate(false);
		}

		protected virtual void OnMotionRotation(object sender, float fX, float fY, float fZ, bool bRun) {
			Hy3DControl ctx = this.Context as Hy3DControl;

			mDirty = bRun;

			// Rotation returns the stored vector itself, so writing its components skips the
			// setter; mDirty is therefore set above by hand, and no property event is raised.
			if (!UseRSMatrix) {
				// The reported values are absolute and are assigned to the current rotation.
				Rotation.X = fX;
				Rotation.Y = fY;
				Rotation.Z = fZ;
			}

			ctx.Invalidate(false);
		}

		protected virtual void OnMotionScale(object sender, float fX, float fY, float fZ, bool bRun) {
			Hy3DControl ctx = this.Context as Hy3DControl;
			mDirty = bRun;

			// Scale motion reports absolute values, which are assigned to the current scale.
			// Example: start 1, reported 1.2 gives a scale of 1.2 on that axis.
			if (!UseRSMatrix) {
				Scale.X = fX;
				Scale.Y = fY;
				Scale.Z = fZ;
			}

			ctx.Invalidate(false);
		}

		/// <summary>
		/// Only the first motion channel is used, as the alpha of the mesh color; MoveToAlpha feeds
		/// zeros into the other two channels.
		/// </summary>
		private void OnMotionColor(object sender, float fX, float fY, float fZ, bool bRun) {
			Hy3DControl ctx = this.Context as Hy3DControl;

			Hy3DColor c = Mesh.GetColor();
			c.A = fX;

			Mesh.SetColor(c);
			mDirty = bRun;

			ctx.Invalidate(false);
		}

		/// <summary>
		/// These flags remember whether each motion ran on the previous frame, so EventMotionEnd
		/// fires once, on the first draw after that motion stops.
		/// </summary>
		bool mPrevPositionMotion = false;
		bool mPrevRotationMotion = false;
		bool mPrevScaleMotion = false;
		bool mPrevAlphaMotion = false;

		/// <summary>
		/// Called from _Draw, so motions only move forward while the model is drawn; each of the
		/// four channels can raise EventMotionEnd on its own, so motions that end together can fire
		/// it several times.
		/// </summary>
		private void UpdateMotion() {

			if (m_PositionMotion != null) {
				if (m_PositionMotion.IsRun) {
					m_PositionMotion.Run();
					mPrevPositionMotion = true;
				} else {
					if (mPrevPositionMotion) {
						mPrevPositionMotion = false;
						//last motion
						if (EventMotionEnd != null) {
							EventMotionEnd(this, null);
						}
					}
				}
			}
			if (m_RotationMotion != null) {
				if (m_RotationMotion.IsRun) {
					m_RotationMotion.Run();
					mPrevRotationMotion = true;
				} else {
					if (mPrevRotationMotion) {
						mPrevRotationMotion = false;
						//last motion
						if (EventMotionEnd != null) {
							EventMotionEnd(this, null);
						}
					}
				}
			}
			if (m_ScaleMotion != null) {
				if (m_ScaleMotion.IsRun) {
					m_ScaleMotion.Run();
					mPrevScaleMotion = true;
				} else {
					if (mPrevScaleMotion) {
						mPrevScaleMotion = false;
						//last motion
						if (EventMotionEnd != null) {
							EventMotionEnd(this, null);
						}
					}
				}
			}
			if (m_ColorMotion != null) {
				if (m_ColorMotion.IsRun) {
					m_ColorMotion.Run();
					mPrevAlphaMotion = true;
				} else {
					if (mPrevAlphaMotion) {
						mPrevAlphaMotion = false;
						//last motion
						if (EventMotionEnd != null) {
							EventMotionEnd(this, null);
						}
					}
				}
			}
		}

		/// <summary>
		/// Starts the animation from the current position; with bUseMotion false the duration is 1
		/// instead of 700, and the motion still reports through OnMotionPosition.
		/// </summary>
		public virtual void MoveToPosition(float x, float y, float z, bool bUseMotion = true) {
			if (m_PositionMotion == null) {
				m_PositionMotion = new HyMotionSystem();
				m_PositionMotion.MotionNotiEvent += new HyMotionSystem.HyMotionNoti(OnMotionPosition);
			}

			if (bUseMotion) {
				m_PositionMotion.Duration = 700;
			} else {
				m_PositionMotion.Duration = 1;
			}

			m_PositionMotion.SetPos(mPosition.X, mPosition.Y, mPosition.Z);
			m_PositionMotion.MoveToPos(x, y, z);
			m_PositionMotion.Run();
		}
		public virtual void MoveToRotation(float x, float y, float z, bool bUseMotion = true) {
			if (m_RotationMotion == null) {
				m_RotationMotion = new HyMotionSystem();
				m_RotationMotion.MotionNotiEvent += new HyMotionSystem.HyMotionNoti(OnMotionRotation);
			}

			if (bUseMotion) {
				m_RotationMotion.Duration = 700;
			} else {
				m_RotationMotion.Duration = 1;
			}

			m_RotationMotion.SetPos(mRotation.X, mRotation.Y, mRotation.Z);
			m_RotationMotion.MoveToPos(x, y, z);
			m_RotationMotion.Run();
		}
		public virtual void MoveToScale(float x, float y, float z, bool bUseMotion = true) {
			if (m_ScaleMotion == null) {
				m_ScaleMotion = new HyMotionSystem();
				m_ScaleMotion.MotionNotiEvent += new HyMotionSystem.HyMotionNoti(OnMotionScale);
			}

			if (bUseMotion) {
				m_ScaleMotion.Duration = 700;
			} else {
				m_ScaleMotion.Duration = 1;
			}

			m_ScaleMotion.SetPos(mScale.X, mScale.Y, mScale.Z);
			m_ScaleMotion.MoveToPos(x, y, z);
			m_ScaleMotion.Run();
		}
		/// <summary>
		/// Uses a longer duration of 1000 and animates only the first channel, starting from the
		/// mesh's current alpha.
		/// </summary>
		public void MoveToAlpha(float alpha, bool bUseMotion = true) {
			if (m_ColorMotion == null) {
				m_ColorMotion = new HyMotionSystem();
				m_ColorMotion.MotionNotiEvent += new HyMotionSystem.HyMotionNoti(OnMotionColor);
			}

			if (bUseMotion) {
				m_ColorMotion.Duration = 1000;
			} else {
				m_ColorMotion.Duration = 1;
			}
			m_ColorMotion.SetPos(Mesh.GetColor().A, 0, 0);
			m_ColorMotion.MoveToPos(alpha, 0, 0);
			m_ColorMotion.Run();
		}
		//------------------------


		public void MultRSMatrix(Matrix4 mat) {
			// Goes through the RSMatrix setter, so mDirty is set only if the product differs;
			// under OpenTK's row-vector convention the existing RS transform is applied first and
			// mat after it.
			RSMatrix = Matrix4.Mult(RSMatrix, mat);
		}

		//world matrix
		public Matrix4 TransMatrix() {
			//translation
			Matrix4 trans_mat = Matrix4.CreateTranslation(Position.X, Position.Y, Position.Z);

			if (UseRSMatrix) {
				// In RS mode a vertex gets the RS matrix first and the translation last.
				return OpenTK.Matrix4.Mult(RSMatrix, trans_mat);
			} else {
				Matrix4 rot_mat_x = Matrix4.CreateRotationX(Rotation.X);
				Matrix4 rot_mat_y = Matrix4.CreateRotationY(Rotation.Y);
				Matrix4 rot_mat_z = Matrix4.CreateRotationZ(Rotation.Z);

				// In Euler mode a vertex is scaled first, then rotated about Z, then Y, then X,
				// then translated, which matches the GL.Rotate order in Draw.
				Matrix4 rt_mat = OpenTK.Matrix4.Mult(rot_mat_y, rot_mat_x);
				rt_mat = OpenTK.Matrix4.Mult(rot_mat_z, rt_mat);
				rt_mat = OpenTK.Matrix4.Mult(rt_mat, trans_mat);

				Matrix4 scale_mat = OpenTK.Matrix4.Scale(Scale.X, Scale.Y, Scale.Z);

				return OpenTK.Matrix4.Mult(scale_mat, rt_mat);
			}
		}

		public void Release() {
			Mesh.Release();
		}

		// render주체 hy3dmesh 제공
		public Hy3DMesh Mesh {
			get { return mMesh; }
		}

		private bool mUseFastDraw = false;
		public bool UseFastDraw {
			get { return mUseFastDraw; }
			set { mUseFastDraw = value; }
		}

		/// <summary>
		/// Selected, Locked and Visible raise PropertyChangeEvent and set mDirty only when the
		/// value really changes, so the changed flag they pass is always true.
		/// </summary>
		public bool Selected {
			get { return mSelected; }
			set {
				bool bChanged = (mSelected != value);
				if (bChanged) {
					mDirty = true;
					mSelected = value;
					DeliverPropertyChangedEvent("Selected", typeof(bool), value, bChanged);
				}
			}
		}

		public bool Locked {
			get { return mLocked; }
			set {
				bool bChanged = (mLocked != value);
				if (bChanged) {
					mDirty = true;
					mLocked = value;
					DeliverPropertyChangedEvent("Locked", typeof(bool), value, bChanged);
				}
			}
		}

		public bool Visible {
			get { return mVisible; }
			set {
				bool bChanged = (mVisible != value);
				if (bChanged) {
					mDirty = true;
					mVisible = value;
					DeliverPropertyChangedEvent("Visible", typeof(bool), value, bChanged);
				}
			}
		}

		bool m_bIsSinkObject = false;

		public bool IsSinkObject
		{
			set { m_bIsSinkObject = value; }
			get { return m_bIsSinkObject; }
		}

		bool mAntialiasing = false;
		/// <summary>
		/// Unlike the other flags, this one always hands the value to the mesh and always raises
		/// the event, passing false as changed when the value is the same.
		/// </summary>
		public bool Antialiasing {
			set {
				bool bChanged = (mAntialiasing != value);
				if (bChanged) {
					mDirty = true;
				}
				mAntialiasing = value;
				Mesh.UseAntialiasing = value;
				DeliverPropertyChangedEvent("Antialiasing", typeof(bool), value, bChanged);
			}
			get { return mAntialiasing; }
		}

		public bool Pickable {
			get { return mPickable; }
			set { mPickable = value; }
		}

		private bool mUseScreenMode = false;
		/**
		@brief 모델 스크린 좌표를 의미. 스크린 좌표의 고정 크기 vs 퍼스펙티브 보정의 크기 차이
		@detail default false: change the perspective adjusted size
		*/
		public bool UseScreenMode {
			get { return mUseScreenMode; }
			set { mUseScreenMode = value; }
		}

		private bool mUseAbsScreenSize = true;
		/**
		@brief preset은 screenCoord을 고정 크기로, UseScreenMode에 의존.
		@detail default true: change the absolute size screen size
		*/
		public bool UseAbsScreenSize {
			get { return mUseAbsScreenSize; }
			set { mUseAbsScreenSize = value; }
		}

		private bool mDeliverEventToParent = false;
		public bool DeliverEventToParent {
			get { return mDeliverEventToParent; }
			set { mDeliverEventToParent = value; }
		}

		/// <summary>
		/// This resets the scale to one.
		/// </summary>
		public void ResetRS() {
			mRSMatrix = Matrix4.Identity;
			mRotation.Set(0, 0, 0);
			mScale.Set(1, 1, 1);
		}

		/**
		* @brief mRSMatrix에 의한 RS변환, translation만 별도 변환 mM = mT*mRS
		*/
		public bool UseRSMatrix {
			get { return mUseRSMatrix; }
			set { mUseRSMatrix = value; }
		}

		public Matrix4 ModelviewMat {
			get { return mModelview; }
		}
		public void SetModelviewMat(Matrix4 mat) {
			mModelview = mat;
		}

		// call involved all property changed
		protected void DeliverPropertyChangedEvent(String name, Type type, object value, bool changed) {
			if (PropertyChangeEvent != null) {
				PropertyChangeEvent(this, name, type, value, changed);
			}
		}
		//T
		public RHVector3 Position {
			// Stores a copy of the given vector, so later changes to the caller's object do not
			// move the model; the event still carries the caller's object.
			set {
				bool bChanged = (mPosition.Equals(value) == false);
				if (bChanged) {
					mDirty = true;
					mPosition = new RHVector3(value);
					DeliverPropertyChangedEvent("Position", typeof(RHVector3), value, bChanged);
				}
			}
			get { return mPosition; }
		}
		//rx, ry, rz;
		public RHVector3 Rotation {
			set {
				bool bChanged = (mRotation.Equals(value) == false);
				if (bChanged) {
					mDirty = true;
					mRotation = new RHVector3(value);
					DeliverPropertyChangedEvent("Rotation", typeof(RHVector3), value, bChanged);
				}
			}
			get { return mRotation; }

		}
		//sx, sy, sz;
		public RHVector3 Scale {
			set {
				bool bChanged = (mScale.Equals(value) == false);
				if (bChanged) {
					mDirty = true;
					mScale = new RHVector3(value);
					DeliverPropertyChangedEvent("Scale", typeof(RHVector3), value, bChanged);
				}
			}
			get { return mScale; }
		}
		//rotation matrix
		public Matrix4 RotMatrix {
			set { mRotMatrix = value; }
			get { return Hy3DUtil.CloneMatrix(mRotMatrix); }
		}
		public Matrix4 RSMatrix {
			set {
				bool bChanged = (mRSMatrix.Equals(value) == false);
				if (bChanged) {
					mDirty = true;
					mRSMatrix = value;
				}
			}
			get { return mRSMatrix; }
		}		
		/// <summary>
		/// Combines this model's scale with every ancestor's scale through MulInternal, up to the
		/// root; each parent is cast to Hy3DModel, so a parent of another node type throws.
		/// </summary>
		public RHVector3 RetrieveAncestorScale() {
			RHVector3 ret = new RHVector3(Scale);

			if (Parent != null) {
				ret.MulInternal(((Hy3DModel)Parent).RetrieveAncestorScale());
			}

			return ret;
		}

		public void SetColor(float r, float g, float b, float a) {
			Mesh.SetColor(r, g, b, a);
		}
		public void SetColor(Hy3DColor color) {
			Mesh.SetColor(color);
		}
		public Hy3DColor GetColor() { return Mesh.GetColor(); }

		public bool UseBillboard {
			get { return mBillboard; }
			set { mBillboard = value; }
		}
		private bool mBillboard = false;

		/**
		@brief screen 좌표에서의 크기변화를 주도록 보정
		*/
		public bool UseFixedSize {
			get { return mFixedSize; }
			set { mFixedSize = value; }
		}
		private bool mFixedSize = false;

		public virtual void ReduceQuality() {
		}
		public virtual void ResetQuality() {
		}

		public virtual bool Changed {
			get { return mDirty; }
		}

		protected virtual void UpdateModelViewMatrix() {
			// Reads back the current GL modelview matrix, including every transform pushed by Draw
			// and the ancestors, for later picking and hit tests.
			GL.GetFloat(GetPName.ModelviewMatrix, out mModelview);
		}
		public virtual void Clear() {
		}

		/// <summary>
		/// Returns true whenever the mesh uses a texture, even if the texture is not ready and was
		/// not bound, so Paint still calls Disable.
		/// </summary>
		public bool RealizeTexture() {
			bool bTex = false;

			if ((Texture != null) && (Mesh.UseTexture)) {
				Texture.Realize();
				if (Texture.IsReady()) {
					Texture.Bind();
				}

				bTex = true;
			}

			return bTex;
		}

		/**
		@brief paint mesh
		@param pickingMode false: rendering mode, true: picking mode
		*/
		public virtual void Paint(bool pickingMode) {
			if (Mesh == null) return;

			bool bTex = false;
			// Picking draws skip texturing entirely.
			if (!pickingMode) {
				bTex = RealizeTexture();
			}

			if (this.UseFastDraw) {
				Mesh.DrawFast();
			} else {
				Mesh.Draw(pickingMode);
			}

			if (bTex) {
				Texture.Disable();
			}
		}


		/// <summary>
		/// An invisible model hides its whole subtree, and in picking mode a model that cannot be
		/// picked hides its subtree as well; children are drawn while this model's matrix is still
		/// pushed, so their transforms stack on the parent's.
		/// </summary>
		public virtual void _Draw(bool pickingMode = false) {
			if (!Visible || (pickingMode && !Pickable)) return;

			UpdateMotion();
			// The modelview is captured before Paint, after Draw has applied translation, rotation
			// or RS, scale, billboard and fixed-size scaling.
			UpdateModelViewMatrix();
			Paint(pickingMode);

			List<Hy3DNode> c_lst = this.GetChildList();
			for (int i = 0; i < c_lst.Count; i++) {
				((Hy3DModel)c_lst[i]).Draw(pickingMode);
			}
		}

		public virtual void Draw(bool pickingMode = false) {
			// Screen mode pushes both the projection and the modelview stacks, and the end of Draw
			// pops both in the same mode order.
			if (UseScreenMode) {
				if (UseAbsScreenSize) {
					//뷰정규화
					GL.MatrixMode(MatrixMode.Projection);
					GL.PushMatrix();
					GL.LoadIdentity();

					GL.MatrixMode(MatrixMode.Modelview);
					GL.PushMatrix();
					GL.LoadIdentity();
				} else {
					Hy3DControl sArea = (Hy3DControl)Context;

					float w = sArea.ScreenWidth;
					float h = sArea.ScreenHeight;

					GL.MatrixMode(MatrixMode.Projection);
					GL.PushMatrix();
					// 60도 이내의 fov를 강제한다.
					float fov = HyMath.ToRadian(60f);
					float aspect = w / h;

					Matrix4 perspective = Matrix4.CreatePerspectiveFieldOfView(fov, aspect, 1.0f, 100000.0f);
					GL.LoadMatrix(ref perspective);

					GL.MatrixMode(MatrixMode.Modelview);
					GL.PushMatrix();

					// Puts the camera where a 60 degree vertical field of view exactly spans h
					// units at z = 0, so one unit there is one pixel; for h = 600, camDist = 600 /
					// (2 * tan 30°) ≈ 519.6.
					float camDist = h / (2.0f * (float)Math.Tan(HyMath.ToRadian(30)));

					Matrix4 lookAt = Matrix4.LookAt(new Vector3(0, 0, camDist), Vector3.Zero, new Vector3(0, 1f, 0));
					GL.LoadMatrix(ref lookAt);
				}
			}

			// This push keeps the model's own transforms from reaching its siblings, and the
			// PopMatrix after _Draw undoes it.
			GL.PushMatrix();

			GL.Translate(mPosition.X, mPosition.Y, mPosition.Z);

			if (UseRSMatrix) {
				Matrix4 mat = RSMatrix;
				GL.MultMatrix(ref mat);
			} else {
				GL.Rotate(mRotation.X, 1.0f, 0.0f, 0.0f);
				GL.Rotate(mRotation.Y, 0.0f, 1.0f, 0.0f);
				GL.Rotate(mRotation.Z, 0.0f, 0.0f, 1.0f);

				GL.Scale(mScale.X, mScale.Y, mScale.Z);
			}

			if (UseBillboard) {
				// The billboard needs the modelview that includes the transforms just applied, so
				// it is read again here.
				UpdateModelViewMatrix();
				Hy3DOglAux.ApplyBillboard(this.ModelviewMat);
			}
			if (UseFixedSize) {
				Matrix4 mat = ModelviewMat;
				float scaleFactor = CalcFixedScaleFactor(ref mat);
				GL.Scale(scaleFactor, scaleFactor, scaleFactor);
			}

			_Draw(pickingMode);

			GL.PopMatrix();

			// The matrix mode is still Modelview at this point, so the first pop undoes the
			// screen-mode modelview push; the projection is then popped in its own mode, and the
			// mode is set back to Modelview.
			if (UseScreenMode) {
				GL.PopMatrix();
				GL.MatrixMode(MatrixMode.Projection);
				GL.PopMatrix();

				GL.MatrixMode(MatrixMode.Modelview);
			}
		}

		/// <summary>
		/// Brings the camera position and view center into this model's local frame, through the
		/// control's modelview and then the inverse of this model's stored modelview; the result
		/// points from the view center toward the camera and is not normalized.
		/// </summary>
		public RHVector3 GetViewDirInLocal() {
			Hy3DControl ctx = (Hy3DControl)Context;

			Matrix4 invModl = Matrix4.Invert(this.ModelviewMat);
			Hy3DCam cam = ctx.GetCamera();

			RHVector3 viewPos = HyMath.TransformVector(invModl,
				HyMath.TransformVector(ctx.ModelView, cam.CameraPosition));
			RHVector3 viewCenter = HyMath.TransformVector(invModl,
				HyMath.TransformVector(ctx.ModelView, cam.ViewCenter));

			RHVector3 viewDir = viewPos.Sub(viewCenter);

			return viewDir;
		}

		/// <summary>
		/// Refreshes the mesh's picking data for the current view direction, for this model and
		/// every pickable descendant; a model that cannot be picked stops the walk for its whole
		/// subtree.
		/// </summary>
		public void UpdatePicking(float cutOffViewAngle) {
			if (!Pickable) return;

			RHVector3 viewDir = GetViewDirInLocal();

			Mesh.UpdatePicking(viewDir, cutOffViewAngle);

			List<Hy3DNode> c_lst = this.GetChildList();
			for (int i = 0; i < c_lst.Count; i++) {
				Hy3DModel tC = (Hy3DModel)c_lst[i];
				tC.UpdatePicking(cutOffViewAngle);
			}
		}

		public virtual RHVector3 GetCenter() {
			return new RHVector3(0, 0, 0);
		}

		/// <summary>
		/// Only triangle meshes of Hy3DPrintModel instances are tested, and children are searched
		/// only when this model itself passes that check; every hit is tagged with the model it
		/// belongs to.
		/// </summary>
		protected virtual void FindHitModel(RHVector3 pointInWorld, RHVector3 pickingOrgInWorld,
			List<CollisionInfo> hitList) {
			Hy3DMesh meshCur = Mesh;
			RHVector3 hitPoint = new RHVector3();

			// 현재 tri만 사용
			if ((meshCur != null) && Pickable && meshCur.DrawMode == BeginMode.Triangles &&
				(this is Hy3DPrintModel)) {
				List<CollisionInfo> ret = meshCur.GetHitPointList(ModelviewMat, pointInWorld, pickingOrgInWorld, false, false);

				if (ret.Count > 0) {
					for (int m = 0; m < ret.Count; m++) {
						ret[m].Model = this;
					}
					hitList.AddRange(ret);
				}

				List<Hy3DNode> c_lst = this.GetChildList();
				for (int i = 0; i < c_lst.Count; i++) {
					Hy3DModel tC = (Hy3DModel)c_lst[i];
					tC.FindHitModel(pointInWorld, pickingOrgInWorld, hitList);
				}
			}
		}

		public List<CollisionInfo> GetHitModel(RHVector3 pointInWorld, RHVector3 pickingOrgInWorld,
			float cutOffViewAngle) {

			List<CollisionInfo> hitModelList = new List<CollisionInfo>();

			//가까운 polygon부터 스캔: performance issue
			UpdatePicking(cutOffViewAngle);
			FindHitModel(pointInWorld, pickingOrgInWorld, hitModelList);

			return hitModelList;
		}

		public virtual bool IsHit(RHVector3 point, RHVector3 pickingOrgInWorld, CollisionInfo hitData) {
			// Uses a 90 degree cut-off, sorts the hits by distance, and copies the nearest into
			// hitData, leaving hitData untouched when nothing is hit.
			List<CollisionInfo> hitInfo = GetHitModel(point, pickingOrgInWorld, 90);
			if (hitInfo.Count > 0) {
				//distance으로 정렬
				hitInfo.Sort(new Comparison<CollisionInfo>(CollisionInfo.CompareDistance));
				hitData.Set(hitInfo[0]);
				return true;
			}
			return false;
		}

		/// <summary>
		/// When this model lies inside the rectangle it is returned alone and its children are not
		/// checked; otherwise the children are searched, under the same conditions as FindHitModel
		/// plus Visible.
		/// </summary>
		public List<Hy3DPrintModel> GetInsideModel(RectangleF rt) {
			Hy3DMesh meshCur = Mesh;
			RHVector3 hitPoint = new RHVector3();
			List<Hy3DPrintModel> ret = new List<Hy3DPrintModel>();

			RHVector3 viewDir = GetViewDirInLocal();
			// 현재 tri만 사용
			if ((meshCur != null) && Pickable && meshCur.DrawMode == BeginMode.Triangles &&
				(this is Hy3DPrintModel) && Visible) {

				bool retc = Mesh.IsInside(ModelviewMat, rt, viewDir, 90f);
				if (retc) {
					ret.Add((Hy3DPrintModel)this);
					return ret;
				}

				List<Hy3DNode> c_lst = this.GetChildList();
				for (int i = 0; i < c_lst.Count; i++) {
					Hy3DModel tC = (Hy3DModel)c_lst[i];
					List<Hy3DPrintModel> ret_c = tC.GetInsideModel(rt);
					ret.AddRange(ret_c);
				}
			}
			return ret;
		}

		public virtual bool GetPickingPoint(uint face, RHVector3 point, RHVector3 cameraPos, RHVector3 crossP = null) {
			return Mesh.GetFaceHitPoint(face, ModelviewMat, point, cameraPos, crossP);
		}
		/// <summary>
		/// Depth-first search that returns the first model whose Id matches; a model without a mesh
		/// or that cannot be picked hides its whole subtree.
		/// </summary>
		public virtual Hy3DModel GetModel(uint pickingId) {
			Hy3DMesh meshCur = Mesh;

			if ((meshCur != null) && Pickable) {
				if (Id == pickingId) {//this mesh
					return this;
				}

				List<Hy3DNode> c_lst = this.GetChildList();
				for (int i = 0; i < c_lst.Count; i++) {
					Hy3DModel tM = ((Hy3DModel)c_lst[i]).GetModel(pickingId);
					if (tM != null) return tM;
				}
			}
			return null;
		}
		public virtual void DrawBoundingbox() {
		}

		/// <summary>
		/// Without a mesh neither the mesh picking id nor the node id is set, so a model built with
		/// a specific id keeps the base node's id.
		/// </summary>
		public virtual void SetPickingId(uint id) {
			if (Mesh != null) {
				Mesh.SetPickingId(id);
				SetId(id);
			}
		}

		public int GetTotalVertex() { return Mesh.GetTotalVertex(); }
		public int GetTotalFace() { return Mesh.GetTotalFace(); }

		public virtual System.Drawing.Rectangle GetDrawingArea() {
			if (Mesh != null) {
				return Mesh.GetDrawArea(this.ModelviewMat);
			}

			return new System.Drawing.Rectangle(0, 0, 0, 0);
		}

		//Texture
		public Hy3DTexture Texture {
			get { return mTexture; }
			set { mTexture = value; }
		}
		public void SetTextureImage(Image image) {
			SetTextureBitmap(new Bitmap(image));
		}
		public void SetTextureBitmap(Bitmap bitmap) {
			Texture.SetBitmap(bitmap);
		}
		//load bitmap from file to be a texture
		public void LoadTexture(String file) {
			// Backslashes are changed to the platform separator so that Windows-style paths load
			// on other systems as well.
			Image bm = Image.FromFile(file.Replace('\\', Path.DirectorySeparatorChar));
			SetTextureImage(bm);
		}

		//starting point of a mouse event in UI 2D space
		System.Drawing.Point mEventPoint2D = new System.Drawing.Point();
		/// <summary>
		/// Keeps the size on screen constant, using the given modelview, the GL control's height
		/// and the camera angle.
		/// </summary>
		protected float CalcFixedScaleFactor(ref Matrix4 modelView) {
			Hy3DControl ctrl = (Hy3DControl)Context;
			Hy3DCam cam = ctrl.GetCamera();

			float f = Hy3DOglAux.CalcFixedScaleFactor(ref modelView, ctrl.gl.Height, (float)cam.angle);

			return f;
		}

		protected virtual void OnBtnDown(Hy3DEventArg e) {
			if (EventBtnDown != null) {
				EventBtnDown(this, e);
			}
		}
		protected virtual void OnBtnUp(Hy3DEventArg e) {
			if (EventBtnUp != null) {
				EventBtnUp(this, e);
			}
		}
		protected virtual void OnClick(Hy3DEventArg e) {
			if (EventClick != null) {
				EventClick(this, e);
			}
		}
		protected virtual void OnHighlight(bool highlight, Hy3DEventArg e) {
			if (EventHighlight != null) {
				e.arg = highlight;
				EventHighlight(this, e);
			}
		}
		protected virtual void OnResizeScreen(Hy3DEventArg e) {
			if (EventResizeScreen != null) {
				EventResizeScreen(this, e);
			}
		}

		/// <summary>
		/// With DeliverEventToParent set, the parent handles the event in place of this model;
		/// children reached through includeChild get the event without includeChild, so only direct
		/// children receive it.
		/// </summary>
		public virtual void DeliverEvent(Hy3DEventArg e, bool includeChild = false) {
			if (DeliverEventToParent && (this.Parent != null)) {
				((Hy3DModel)this.Parent).DeliverEvent(e);
			} else {
				if (e.action == Hy3DEvent.MOUSE_DOWN) {
					mEventPoint2D.X = e.point.X;
					mEventPoint2D.Y = e.point.Y;

					OnBtnDown(e);

				} else if (e.action == Hy3DEvent.MOUSE_UP) {
					OnBtnUp(e);
					//CLICK
					Point dif = new Point(
						(int)(mEventPoint2D.X - e.point.X),
						(int)(mEventPoint2D.Y - e.point.Y));

					// A release less than 2 pixels from the press counts as a click: a press at
					// (10,10) and release at (11,11) gives about 1.41 and clicks, while a release
					// at (12,10) gives exactly 2 and does not.
					if (Math.Sqrt(dif.X * dif.X + dif.Y * dif.Y) < 2) {
						OnClick(e);
					}
				} else if ((e.action == Hy3DEvent.MOUSE_OVER) ||
					(e.action == Hy3DEvent.MOUSE_OUT)) {
					OnHighlight(e.action == Hy3DEvent.MOUSE_OVER, e);

				} else if (e.action == Hy3DEvent.SCREEN_RESIZE) {
					OnResizeScreen(e);
				}

				// The catch-all handler runs after the typed event, for every action, including
				// ones not matched above.
				if (EventHandler != null) {
					EventHandler(this, e);
				}
			}

			if (includeChild) {
				List<Hy3DNode> c_lst = this.GetChildList();
				for (int i = 0; i < c_lst.Count; i++) {
					Hy3DModel tC = (Hy3DModel)c_lst[i];
					tC.DeliverEvent(e);
				}
			}
		}
	}
}
