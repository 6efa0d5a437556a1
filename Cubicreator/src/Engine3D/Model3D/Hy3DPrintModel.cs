using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Cubicreator.Engine3D.Model3D.ModelTemplate3D;
using Cubicreator.UICore;

namespace Cubicreator.Engine3D.Model3D
{
    /// <summary>
    /// A printable model of the scene. Its mesh keeps the file's coordinates and is drawn shifted by
    /// CenterOffset, so the model turns and scales about its own centre; Position and RSMatrix place
    /// it on the bed. Print-model children (supports, pedestals) live in the mesh's coordinates.
    /// </summary>
    public class Hy3DPrintModel : Hy3DModel
    {
        public static RenderingMode MeshRenderingMode = RenderingMode.Shaded;
        // While the print is watched only the part above SlicingPosition is drawn.
        public static bool SlicedView = false;
        public static float SlicingPosition = 0;
        public static bool UseSinkObject = true;
        public static float SinkObjectValue = 0;

        static readonly Hy3DColor OUT_AREA_COLOR = new Hy3DColor(Color.OrangeRed);
        static readonly Hy3DColor BOUNDARY_COLOR = new Hy3DColor(Color.White);

        string mFilename = string.Empty;
        bool mPrintable = true;
        bool mVisibleBoundary = true;
        bool mVisibleUIName = true;
        bool mForceRefresh = true;
        int mState = 0;
        RHVector3 mCenterOffset = new RHVector3();
        // mLocalBox: mesh coordinates; mRSBox: after CenterOffset and RSMatrix, before Position.
        RHBoundingBox mLocalBox = new RHBoundingBox();
        RHBoundingBox mRSBox = new RHBoundingBox();
        RHBoundingBox mBoundingBox = new RHBoundingBox();
        Hy3DColor mSavedColor = null;
        Hy3DText mNameText = null;

        RHVector3 mSavedPosition, mSavedRotation, mSavedScale;
        Matrix4 mSavedRSMatrix;

        public Hy3DPrintModel(object context, string name, uint id = AUTOALLOC_IDMODEL)
            : base(context, name, id)
        {
            UseRSMatrix = true;
            Mesh.DrawMode = BeginMode.Triangles;
            SupportDataArray = new List<HySupportFaceData>();
        }

        #region Properties
        public string Filename
        {
            get { return mFilename; }
            set { mFilename = value; }
        }

        public bool Printable
        {
            get { return mPrintable; }
            set { mPrintable = value; }
        }

        public bool VisibleBoundary
        {
            get { return mVisibleBoundary; }
            set { mVisibleBoundary = value; }
        }

        public bool VisibleUIName
        {
            get { return mVisibleUIName; }
            set { mVisibleUIName = value; }
        }

        public List<HySupportFaceData> SupportDataArray { get; set; }

        /// <summary>
        /// The mesh point that is drawn at the model's origin; the stored object is returned, so
        /// Set on it moves the mesh.
        /// </summary>
        public RHVector3 CenterOffset
        {
            get { return mCenterOffset; }
        }

        public RHBoundingBox BoundingBox
        {
            get { UpdateBoundingBox(); return mBoundingBox; }
        }

        public float Width { get { return (float)(mBoundingBox.xMax - mBoundingBox.xMin); } }
        public float Depth { get { return (float)(mBoundingBox.yMax - mBoundingBox.yMin); } }
        public float Height { get { return (float)(mBoundingBox.zMax - mBoundingBox.zMin); } }

        /// <summary>
        /// Mesh (child) coordinates to the parent's space: offset, rotation/scale, then position.
        /// </summary>
        public Matrix4 TransformMatrixWithOffset
        {
            get { return Matrix4.Mult(Matrix4.CreateTranslation(-mCenterOffset.X, -mCenterOffset.Y, -mCenterOffset.Z), TransMatrix()); }
        }

        /// <summary>
        /// The model matrix without the camera, as children are drawn with it.
        /// </summary>
        public Matrix4 PureModelviewMat
        {
            get { return TransformMatrixWithOffset; }
        }
        #endregion

        #region Loading
        /// <summary>
        /// Reads an STL or OBJ file into the mesh; false when the reader failed or was cancelled.
        /// </summary>
        public bool Load_Async(BackgroundWorker bw, string file)
        {
            SimpleMesh oSimple = new SimpleMesh();
            bool bOk;
            if (Path.GetExtension(file).ToLower() == ".obj")
                bOk = ModelLoader.ImportObj_Async(bw, file, oSimple);
            else
                bOk = ModelLoader.ImportSTL_Async(bw, file, oSimple);
            if (!bOk)
                return false;

            mFilename = file;
            SetName(Path.GetFileName(file));
            Mesh.SetVertices(oSimple.vertices.ToArray());
            Mesh.MakeNormal();

            MakeBoundarybox();
            mCenterOffset.Set(mLocalBox.Center);
            UpdateBoundary();
            Land();
            return true;
        }
        #endregion

        #region Geometry
        public int GetVerticesCount()
        {
            float[] v = Mesh.GetVertices();
            int n = (v == null) ? 0 : v.Length;
            foreach (Hy3DPrintModel oChild in GetPrintModelChildren())
                n += oChild.GetVerticesCount();
            return n;
        }

        public int GetIndicesCount()
        {
            uint[] idx = Mesh.GetIndices();
            int n = (idx == null) ? 0 : idx.Length;
            foreach (Hy3DPrintModel oChild in GetPrintModelChildren())
                n += oChild.GetIndicesCount();
            return n;
        }

        /// <summary>
        /// Writes the mesh and its print-model children in bed coordinates plus printOffset into
        /// vertices from offset on, and returns the number of floats written.
        /// </summary>
        public int GetTransformedVertices(ref float[] vertices, int offset, RHVector3 printOffset)
        {
            return WriteTransformedVertices(vertices, offset, TransformMatrixWithOffset, printOffset);
        }

        private int WriteTransformedVertices(float[] dst, int offset, Matrix4 mat, RHVector3 add)
        {
            int n = 0;
            float[] src = Mesh.GetVertices();
            if (src != null)
            {
                for (int i = 0; i + 2 < src.Length; i += 3, n += 3)
                {
                    Vector3 v = Vector3.TransformPosition(new Vector3(src[i], src[i + 1], src[i + 2]), mat);
                    dst[offset + n] = v.X + add.X;
                    dst[offset + n + 1] = v.Y + add.Y;
                    dst[offset + n + 2] = v.Z + add.Z;
                }
            }
            foreach (Hy3DPrintModel oChild in GetPrintModelChildren())
                n += oChild.WriteTransformedVertices(dst, offset + n, Matrix4.Mult(oChild.TransformMatrixWithOffset, mat), add);
            return n;
        }

        private List<Hy3DPrintModel> GetPrintModelChildren()
        {
            List<Hy3DPrintModel> list = new List<Hy3DPrintModel>();
            foreach (Hy3DNode oNode in GetChildList())
            {
                if (oNode is Hy3DPrintModel)
                    list.Add((Hy3DPrintModel)oNode);
            }
            return list;
        }

        private static void AddVertices(RHBoundingBox box, float[] src, Matrix4 mat)
        {
            if (src == null) return;
            for (int i = 0; i + 2 < src.Length; i += 3)
                box.Add(new RHVector3(Vector3.TransformPosition(new Vector3(src[i], src[i + 1], src[i + 2]), mat)));
        }

        private void AddToBox(RHBoundingBox box, Matrix4 mat)
        {
            AddVertices(box, Mesh.GetVertices(), mat);
            foreach (Hy3DPrintModel oChild in GetPrintModelChildren())
                oChild.AddToBox(box, Matrix4.Mult(oChild.TransformMatrixWithOffset, mat));
        }

        /// <summary>
        /// Measures the mesh and its print-model children in mesh coordinates and under the current
        /// rotation/scale; UpdateBoundingBox then only adds the position.
        /// </summary>
        public void MakeBoundarybox()
        {
            Matrix4 rs = Matrix4.Mult(Matrix4.CreateTranslation(-mCenterOffset.X, -mCenterOffset.Y, -mCenterOffset.Z), RSMatrix);
            mLocalBox = new RHBoundingBox();
            AddToBox(mLocalBox, Matrix4.Identity);
            mRSBox = new RHBoundingBox();
            AddToBox(mRSBox, rs);
        }

        public void UpdateBoundingBox()
        {
            mBoundingBox = new RHBoundingBox();
            if (GetVerticesCount() == 0) return;
            mBoundingBox.Add(new RHVector3(mRSBox.xMin + Position.X, mRSBox.yMin + Position.Y, mRSBox.zMin + Position.Z));
            mBoundingBox.Add(new RHVector3(mRSBox.xMax + Position.X, mRSBox.yMax + Position.Y, mRSBox.zMax + Position.Z));
        }

        /// <summary>
        /// Full refresh after the mesh, the children or the rotation/scale changed.
        /// </summary>
        public void UpdateBoundary()
        {
            foreach (Hy3DPrintModel oChild in GetPrintModelChildren())
                oChild.UpdateBoundary();
            MakeBoundarybox();
            UpdateBoundingBox();
        }

        /// <summary>
        /// Unscaled size of the mesh itself.
        /// </summary>
        public RHVector3 GetOrgSize()
        {
            RHBoundingBox box = new RHBoundingBox();
            AddVertices(box, Mesh.GetVertices(), Matrix4.Identity);
            return new RHVector3(box.xMax - box.xMin, box.yMax - box.yMin, box.zMax - box.zMin);
        }

        /// <summary>
        /// The middle of the mesh's lowest level, in mesh (child) coordinates.
        /// </summary>
        public RHVector3 GetBottomPosition()
        {
            Matrix4 mat = TransformMatrixWithOffset;
            RHBoundingBox box = new RHBoundingBox();
            AddVertices(box, Mesh.GetVertices(), mat);
            RHVector3 bottom = new RHVector3((box.xMin + box.xMax) / 2, (box.yMin + box.yMax) / 2, box.zMin);
            return HyMath.TransformVector(Matrix4.Invert(mat), bottom);
        }

        public RHVector3 ConvertChildLocalToWorld(RHVector3 v)
        {
            return HyMath.TransformVector(TransformMatrixWithOffset, v);
        }

        public RHVector3 ConvertWorldToLocal(RHVector3 v)
        {
            return HyMath.TransformVector(Matrix4.Invert(TransMatrix()), v);
        }

        private RHVector3[] GetBoundingBoxCorners()
        {
            RHVector3[] c = new RHVector3[8];
            for (int i = 0; i < 8; i++)
            {
                c[i] = new RHVector3((i & 1) == 0 ? mBoundingBox.xMin : mBoundingBox.xMax,
                    (i & 2) == 0 ? mBoundingBox.yMin : mBoundingBox.yMax, (i & 4) == 0 ? mBoundingBox.zMin : mBoundingBox.zMax);
            }
            return c;
        }

        // Two triangles per side of the box, as corner indices of GetBoundingBoxCorners.
        static readonly int[] BOX_TRIANGLES = { 0, 1, 3, 0, 3, 2, 4, 5, 7, 4, 7, 6, 0, 1, 5, 0, 5, 4,
                                                2, 3, 7, 2, 7, 6, 0, 2, 6, 0, 6, 4, 1, 3, 7, 1, 7, 5 };

        /// <summary>
        /// Hits of the pick ray (camera space, as the mesh picking uses) on the bounding box.
        /// </summary>
        public List<CollisionInfo> GetBoundaryHit(RHVector3 pointInWorld, RHVector3 pickingOrgInWorld)
        {
            List<CollisionInfo> hits = new List<CollisionInfo>();
            Hy3DControl ctrl = Context as Hy3DControl;
            if (ctrl == null || GetVerticesCount() == 0) return hits;

            RHVector3[] c = GetBoundingBoxCorners();
            for (int i = 0; i < 8; i++)
                c[i] = HyMath.TransformVector(ctrl.ModelView, c[i]);
            for (int i = 0; i < BOX_TRIANGLES.Length; i += 3)
            {
                RHVector3 cross = new RHVector3();
                RHVector3[] tri = { c[BOX_TRIANGLES[i]], c[BOX_TRIANGLES[i + 1]], c[BOX_TRIANGLES[i + 2]] };
                if (HyMath.TriangleCollision(pointInWorld, pickingOrgInWorld, tri, cross))
                    hits.Add(new CollisionInfo(pickingOrgInWorld, this, cross, i / 3));
            }
            return hits;
        }

        /// <summary>
        /// True when the screen area of the bounding box meets the rectangle (top-left screen
        /// coordinates).
        /// </summary>
        public bool IsBoundaryInsideRectangle(RectangleF rt)
        {
            Hy3DControl ctrl = Context as Hy3DControl;
            if (ctrl == null || GetVerticesCount() == 0) return false;

            int[] viewport = Hy3DOglAux.GetViewport();
            Matrix4 viewPrjMat = Matrix4.Mult(ctrl.ModelView, Hy3DOglAux.GetProjectionMatrix());
            RHBoundingBox screen = new RHBoundingBox();
            foreach (RHVector3 p in GetBoundingBoxCorners())
            {
                Point ps = Hy3DOglAux.ConvertWindowsCoordinate(p, viewPrjMat, viewport[2], viewport[3]);
                screen.Add(new RHVector3(ps.X, viewport[3] - ps.Y, 0));
            }
            return rt.IntersectsWith(new RectangleF((float)screen.xMin, (float)screen.yMin,
                (float)(screen.xMax - screen.xMin), (float)(screen.yMax - screen.yMin)));
        }
        #endregion

        #region State and transform
        public bool IsSetState(int state)
        {
            return (mState & state) != 0;
        }

        public void ResetCurrentStlState()
        {
            mState = 0;
        }

        /// <summary>
        /// Marks the model out of area when its bounding box leaves the printable volume.
        /// </summary>
        public void UpdateModelState(List<Hy3DPrintModel> models)
        {
            Hy3DControl ctrl = Context as Hy3DControl;
            if (ctrl == null) return;

            RHVector3 org = ctrl.PlatformOrg;
            RHVector3 dim = ctrl.PlatformDimension;
            RHVector3 min = new RHVector3(mBoundingBox.xMin, mBoundingBox.yMin, mBoundingBox.zMin).Sub(org);
            RHVector3 max = new RHVector3(mBoundingBox.xMax, mBoundingBox.yMax, mBoundingBox.zMax).Sub(org);
            if (Math.Round(min.X, 3) < 0 || Math.Round(min.Y, 3) < 0 || Hy3DUtil.IsBiggerThan(dim, max))
                mState |= Hy3DModelState.STATE_OUT_AREA;
        }

        /// <summary>
        /// Ends a rotate or scale: boundary refresh, pedestals follow, the model rests on the bed.
        /// </summary>
        public void FinishTransform()
        {
            foreach (Hy3DNode oNode in GetChildList())
            {
                if (oNode is Hy3DPedestal)
                    ((Hy3DPedestal)oNode).UpdatePedestalPosition();
            }
            UpdateBoundary();
            Land();
        }

        /// <summary>
        /// Puts the lowest point of the model (children included) on the bed.
        /// </summary>
        public virtual void Land()
        {
            if (GetVerticesCount() == 0) return;
            Position = new RHVector3(Position.X, Position.Y, Position.Z - (float)mBoundingBox.zMin);
            UpdateBoundingBox();
        }

        /// <summary>
        /// Moves the model so that the middle of its bounding box is over (x, y).
        /// </summary>
        public void MoveCenter(float x, float y)
        {
            Position = new RHVector3(Position.X + x - (float)(mBoundingBox.xMin + mBoundingBox.xMax) / 2,
                Position.Y + y - (float)(mBoundingBox.yMin + mBoundingBox.yMax) / 2, Position.Z);
            UpdateBoundingBox();
        }

        public void SaveMotion()
        {
            mSavedPosition = new RHVector3(Position);
            mSavedRotation = new RHVector3(Rotation);
            mSavedScale = new RHVector3(Scale);
            mSavedRSMatrix = RSMatrix;
        }

        public void RollbackMotion()
        {
            if (mSavedPosition == null) return;
            Position = mSavedPosition;
            Rotation = mSavedRotation;
            Scale = mSavedScale;
            RSMatrix = mSavedRSMatrix;
        }

        /// <summary>
        /// With force refresh set the model shows its state (out of area) in its colour; cleared,
        /// it draws in the colour it was given, as for the screenshot.
        /// </summary>
        public void SetForceRefresh()
        {
            mForceRefresh = true;
        }

        public void ClearForceRefresh()
        {
            mForceRefresh = false;
        }

        public void SetDisplayColor(Hy3DColor color)
        {
            if (mSavedColor == null)
                mSavedColor = Mesh.GetColor();
            Mesh.SetColor(color);
        }

        public void RestoreDisplayColor()
        {
            if (mSavedColor == null) return;
            Mesh.SetColor(mSavedColor);
            mSavedColor = null;
        }
        #endregion

        #region Copy and supports
        /// <summary>
        /// A new model on the same mesh and transform; with an axis the copy is mirrored along it.
        /// Supports and pedestals are not copied.
        /// </summary>
        public Hy3DPrintModel copyPrintModel(AXIS axis)
        {
            Hy3DPrintModel oCopy = new Hy3DPrintModel(Context, Name);
            oCopy.mFilename = mFilename;
            oCopy.mPrintable = mPrintable;
            oCopy.mCenterOffset.Set(mCenterOffset);
            if (axis == AXIS.X || axis == AXIS.Y || axis == AXIS.Z)
            {
                oCopy.Mesh.SetVertices(Mesh.GetMirroredVertices(axis, Matrix4.Identity));
                if (axis == AXIS.X) oCopy.mCenterOffset.X = -mCenterOffset.X;
                if (axis == AXIS.Y) oCopy.mCenterOffset.Y = -mCenterOffset.Y;
                if (axis == AXIS.Z) oCopy.mCenterOffset.Z = -mCenterOffset.Z;
            }
            else
            {
                oCopy.Mesh.SetVertices(Mesh.GetVertices());
            }
            oCopy.Mesh.MakeNormal();
            oCopy.Mesh.SetColor(Mesh.GetColor());
            oCopy.Position = Position;
            oCopy.Rotation = Rotation;
            oCopy.Scale = Scale;
            oCopy.RotMatrix = RotMatrix;
            oCopy.RSMatrix = RSMatrix;
            if (bitStream != null)
                oCopy.bitStream = new MemoryStream(bitStream.ToArray());
            oCopy.UpdateBoundary();
            oCopy.Land();
            return oCopy;
        }

        /// <summary>
        /// Detaches every support (and auto-support group) and returns them.
        /// </summary>
        public List<Hy3DModel> RemoveSupport()
        {
            List<Hy3DModel> list = new List<Hy3DModel>();
            foreach (Hy3DNode oNode in new List<Hy3DNode>(GetChildList()))
            {
                if (oNode is Hy3DSupport || oNode is Hy3DSupportEx)
                {
                    RemoveChild(oNode);
                    list.Add((Hy3DModel)oNode);
                }
            }
            UpdateBoundary();
            return list;
        }
        #endregion

        #region Drawing
        /// <summary>
        /// The saved modelview through the offset the mesh is drawn with (Paint).
        /// </summary>
        private Matrix4 OffsetModelviewMat
        {
            get { return Matrix4.Mult(Matrix4.CreateTranslation(-mCenterOffset.X, -mCenterOffset.Y, -mCenterOffset.Z), ModelviewMat); }
        }

        /// <summary>
        /// The saved modelview is at the model origin and the mesh is drawn offset (Paint), so a
        /// face is found where it is drawn only through the offset as well.
        /// </summary>
        public override bool GetPickingPoint(uint face, RHVector3 point, RHVector3 cameraPos, RHVector3 crossP = null)
        {
            return Mesh.GetFaceHitPoint(face, OffsetModelviewMat, point, cameraPos, crossP);
        }

        /// <summary>
        /// The window area the mesh covers, through the offset as it is drawn.
        /// </summary>
        public override Rectangle GetDrawingArea()
        {
            return Mesh.GetDrawArea(OffsetModelviewMat);
        }

        public override void Draw(bool pickingMode = false)
        {
            // Clipping is set in bed space, so only the top-level model sets it up.
            bool bSink = UseSinkObject && SinkObjectValue > 0 && !SlicedView;
            bool bClip = !(Parent is Hy3DPrintModel) && (SlicedView || bSink);
            if (bClip)
            {
                GL.PushMatrix();
                GL.ClipPlane(ClipPlaneName.ClipPlane0, new double[] { 0, 0, 1, SlicedView ? -SlicingPosition : 0 });
                GL.Enable(EnableCap.ClipPlane0);
                if (bSink)
                    GL.Translate(0, 0, -SinkObjectValue);
            }
            base.Draw(pickingMode);
            if (bClip)
            {
                GL.Disable(EnableCap.ClipPlane0);
                GL.PopMatrix();
            }
        }

        public override void Paint(bool pickingMode)
        {
            // The saved modelview stays at the model origin; mesh and children are offset.
            GL.Translate(-mCenterOffset.X, -mCenterOffset.Y, -mCenterOffset.Z);
            Mesh.RenderingMode = MeshRenderingMode;

            Hy3DColor oColor = null;
            if (mForceRefresh && !pickingMode && IsSetState(Hy3DModelState.STATE_OUT_AREA))
            {
                oColor = Mesh.GetColor();
                Mesh.SetColor(OUT_AREA_COLOR);
            }
            base.Paint(pickingMode);
            if (oColor != null)
                Mesh.SetColor(oColor);

            if (!pickingMode && Selected && !SlicedView)
            {
                if (mVisibleBoundary)
                    DrawBoundingbox();
                if (mVisibleUIName)
                    DrawName();
            }
        }

        /// <summary>
        /// The bounding box (the parent's axes, as the model list's size), drawn from the mesh's
        /// frame through the inverse of the model's transform.
        /// </summary>
        public override void DrawBoundingbox()
        {
            RHVector3 a = new RHVector3(mBoundingBox.xMin, mBoundingBox.yMin, mBoundingBox.zMin);
            RHVector3 b = new RHVector3(mBoundingBox.xMax, mBoundingBox.yMax, mBoundingBox.zMax);
            Matrix4 toParent = Matrix4.Invert(TransformMatrixWithOffset);
            GL.PushMatrix();
            GL.MultMatrix(ref toParent);
            bool bLight = GL.IsEnabled(EnableCap.Lighting);
            GL.Disable(EnableCap.Lighting);
            GL.LineWidth(1);
            GL.Color4(BOUNDARY_COLOR.R, BOUNDARY_COLOR.G, BOUNDARY_COLOR.B, BOUNDARY_COLOR.A);
            GL.Begin(PrimitiveType.Lines);
            for (int i = 0; i < 8; i++)
            {
                for (int bit = 1; bit < 8; bit <<= 1)
                {
                    if ((i & bit) != 0) continue;
                    int j = i | bit;
                    GL.Vertex3((i & 1) == 0 ? a.X : b.X, (i & 2) == 0 ? a.Y : b.Y, (i & 4) == 0 ? a.Z : b.Z);
                    GL.Vertex3((j & 1) == 0 ? a.X : b.X, (j & 2) == 0 ? a.Y : b.Y, (j & 4) == 0 ? a.Z : b.Z);
                }
            }
            GL.End();
            GL.PopMatrix();
            if (bLight)
                GL.Enable(EnableCap.Lighting);
        }

        private void DrawName()
        {
            if (mNameText == null)
            {
                mNameText = new Hy3DText(Context, "print_model_name");
                mNameText.UseBillboard = true;
                mNameText.UseFixedSize = true;
                mNameText.Pickable = false;
            }
            if (mNameText.Text != Name)
                mNameText.Text = Name;
            mNameText.Position.Set((float)(mLocalBox.xMin + mLocalBox.xMax) / 2, (float)(mLocalBox.yMin + mLocalBox.yMax) / 2, (float)mLocalBox.zMax);
            mNameText.Draw(false);
        }
        #endregion
    }
}
