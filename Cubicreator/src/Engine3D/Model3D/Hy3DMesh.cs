/*
 * Holds one triangle mesh as flat arrays (three floats per vertex position, four per RGBA vertex
 * colour, and an optional uint index array) and supplies the CPU-side geometry queries that
 * subclasses build on alongside their own Draw and MakeNormal. Faces are addressed in two layouts
 * throughout: when mIndices is non-empty, face i is the index triple at 3i, otherwise it is the
 * nine consecutive floats starting at 9i. Setters keep the caller's array reference and raise bits
 * in a dirty bitmask, and face picking ties the vertex data to a per-face ID colour array through
 * the DirtyFaceId flag. Ray picking is two-step: UpdatePicking fills a cache of triangles that
 * face the viewer, then GetHitPointList and IsHit test a ray against that cache. Rectangle
 * selection projects vertices to window coordinates and checks corners and edge crossings against
 * the rectangle.
 */
using OpenTK.Graphics.OpenGL;
using Boolean = System.Boolean;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Cubicreator.Engine3D.Model3D
{
    /// <summary>
    /// Subclasses supply Draw and MakeNormal; every other member works only on the arrays and
    /// settings held here.
    /// </summary>
    public abstract class Hy3DMesh
    {
        /// <summary>
        /// Bits of mDirtyFlag, one per array kind; each setter below raises its own bit, and
        /// SetFaceNormals shares FLAG_NORMAL with SetNormals.
        /// </summary>
        public const byte FLAG_VERTEX = 1 << 0;
        public const byte FLAG_NORMAL = 1 << 1;
        public const byte FLAG_COLOR = 1 << 2;
        public const byte FLAG_TEXCOORD = 1 << 3;
        public const byte FLAG_INDEX = 1 << 4;
        public const byte FLAG_IDCOLOR = 1 << 5;
        /// <summary>
        /// All six bits together, 1+2+4+8+16+32 = 63, so IsSetFlag(FLAG_ALL) is true when any array
        /// has been marked.
        /// </summary>
        public const byte FLAG_ALL = FLAG_VERTEX | FLAG_NORMAL | FLAG_COLOR | FLAG_TEXCOORD | FLAG_INDEX | FLAG_IDCOLOR;
        /// <summary>
        /// Positions as x, y, z per vertex; without indices every nine floats form one triangle,
        /// and face loops use integer division, so floats beyond the last whole triangle are
        /// skipped.
        /// </summary>
        protected float[] mVertices = null;
        protected float[] mNormals = null;
        /// <summary>
        /// One x, y, z normal per face in face order, filled by MakeFaceNormals.
        /// </summary>
        protected float[] mFaceNormals = null;
        /// <summary>
        /// RGBA per vertex, four floats each, so its expected length is vertex count times 4; face
        /// colouring writes the same colour into all three corners of a face.
        /// </summary>
        protected float[] mColors = null;
        /// <summary>
        /// Same layout as mColors, but holds the colours derived from face IDs by
        /// AssignFaceColorId.
        /// </summary>
        protected float[] mIdColors = null;
        protected float[] mTexCoords = null;
        /// <summary>
        /// Triangle list of vertex numbers, not float offsets; a null or empty array switches every
        /// face method to the nine-floats-per-face layout.
        /// </summary>
        protected uint[] mIndices = null;
        public enum NORMAL_TYPE 
        {
            EDGE,
            SMOOTH,
        };
        NORMAL_TYPE mNormalType = NORMAL_TYPE.EDGE;
        /// <summary>
        /// Bitmask of FLAG_ values raised by the array setters; this class never calls ClearFlag
        /// itself.
        /// </summary>
        byte mDirtyFlag = 0;
        bool mUseAntialiasing = false;
        bool mUseDrawing2Sides = false;
        bool mUsePolygonOffsetFill = false;
        bool mUseBlending = false;
        protected bool mUseNoHiding = false;
        bool mFlip = false;
        /// <summary>
        /// Raised when vertices change while face picking is on, or when face picking is set with
        /// no ID colour array; nothing in this class resets it.
        /// </summary>
        bool mDirtyFaceId = false;
        bool mUseFacePicking = false;
        /// <summary>
        /// Read through DrawMode by MakeFaceNormals to choose between separate triangles and a
        /// triangle strip for non-indexed data.
        /// </summary>
        BeginMode mDrawMode = BeginMode.Triangles;
        uint mLimitIndex = 0;
        /// <summary>
        /// Base mesh colour, mid grey and opaque by default; it is changed only through the
        /// SetColor overloads.
        /// </summary>
        protected Hy3DColor mColor = new Hy3DColor(0.5f, 0.5f, 0.5f, 1.0f);
        /// <summary>
        /// Single colour derived from a picking ID by SetPickingId, separate from the per-face
        /// array mIdColors.
        /// </summary>
        protected Hy3DColor mIdColor = new Hy3DColor(0f, 0f, 0f, 1f);
        /// <summary>
        /// Last colour passed to ClearAllFaceColor, kept so GetClearFaceColor can report it.
        /// </summary>
        Hy3DColor mClearFaceColor = new Hy3DColor(0f, 0f, 0f, 1f);
        //停止中は一時的にメッシュ全体を変更する場合があるとき
        public enum COLOR_DOMAIN
        {
            NONE,
            FACE,
            MESH,
        };
        COLOR_DOMAIN mColorDomain = COLOR_DOMAIN.MESH;
        bool mUseMaterial = true;
        // レンダリングモード
        RenderingMode mRenderingMode = RenderingMode.Shaded;
        // 裏面を可視化するか否か
        bool mVisibleBackFace = false;
        /// <summary>
        /// Static, so one back-face colour is shared by every mesh; the BackFaceColor setter writes
        /// into this instance instead of replacing it.
        /// </summary>
        static private Hy3DColor mBackFaceColor = new Hy3DColor(0.8f, 0, 0.6f, 1);
        // マテリアル
        protected float[] mMatDiffuse = { 0.7f, 0.7f, 0.7f, 1f }; // 反射光の成分
        protected float[] mMatAmbient = { 0.2f, 0.2f, 0.2f, 1f };//環境光の成分
        protected float[] mMatSpecular = { 0.8f, 0.8f, 0.8f, 1f };// 反射光の方向性及び光沢の成分
        /// <summary>
        /// A new float[4] starts as all zeros, so by default the material has no emission.
        /// </summary>
        protected float[] mMatEmission = new float[4]; //発光成分
        protected float mMatShininess = 10f; //鏡面の強度

        // ボーダー
        bool mUseBorder = false;
        float mBorderThickness = 2.0f;
        Hy3DColor mBorderColor = new Hy3DColor(1f, 1f, 1f, 1f);

        // スタイルマスク付き点
        protected bool mUseStipple = false;
        protected ushort mStipplePattern = 0xffff;
        // ラインサイズ
        float mLineWidth = 1.0f;
        float mPointSize = 1.0f;
        bool mReceiveLighting = true;
        bool mUseDepthTest = true;
        protected bool mUseTexture = true;
        DepthFunction mDepthFunction = DepthFunction.Less;
        // ピッキング用
        List<RHVector3> mPickingVertices = new List<RHVector3>();
        public Hy3DMesh()
        {
        }
        ~Hy3DMesh()
        {
        }
        //他のインスタンスに配列にCopyしといて使い終わったら削除しとく
        public void InitializeForSerialize()
        {

            // Swaps every array, face normals and ID colours included, for a one-element array, so
            // the mesh drops its references to the full data while no field is left null.
            mVertices = new float[1];
            mNormals = new float[1];
            mFaceNormals = new float[1];
            mColors = new float[1];
            mIdColors = new float[1];
            mTexCoords = new float[1];
            mIndices = new uint[1];
        }
        /// <summary>
        /// The meaning of pickingMode is defined by each override.
        /// </summary>
        public abstract void Draw(bool pickingMode = false);
        public abstract void MakeNormal();
        public virtual void SetupMaterial()
        {
        }
        public virtual void DrawFast()
        {
        }
        public Hy3DColor BorderColor { get { return mBorderColor; } set { mBorderColor = value; } }
        public bool UseBorder { get { return mUseBorder; } set { mUseBorder = value; } }
        public float BorderThickness { get { return mBorderThickness; } set { mBorderThickness = value; } }
        public virtual void Release()
        {
            // Sets the geometry arrays and the picking cache to null; mIdColors and the material
            // arrays keep their values, and methods that read mVertices without a null check, such
            // as GetVerticesAsVectorList, must not run afterwards.
            mVertices = null;
            mPickingVertices = null;
            mNormals = null;
            mFaceNormals = null;
            mColors = null;
            mTexCoords = null;
            mIndices = null;
        }
        /// <summary>
        /// Virtual so a subclass can override the primitive type; MakeFaceNormals reads this
        /// property rather than the field.
        /// </summary>
        public virtual BeginMode DrawMode { get { return mDrawMode; } set { mDrawMode = value; } }
        public bool UseAntialiasing { get { return mUseAntialiasing; } set { mUseAntialiasing = value; } }
        public bool ReceiveLight { get { return mReceiveLighting; } set { mReceiveLighting = value; } }
        public bool UseMaterial { get { return mUseMaterial; } set { mUseMaterial = value; } }
        public bool UseDepthTest { get { return mUseDepthTest; } set { mUseDepthTest = value; } }
        public virtual DepthFunction DepthFunction { get { return mDepthFunction; } set { mDepthFunction = value; } }
        public bool UseDrawingTwoSides { get { return mUseDrawing2Sides; } set { mUseDrawing2Sides = value; } }
        public bool UsePolygonOffsetFill { get { return mUsePolygonOffsetFill; } set { mUsePolygonOffsetFill = value; } }
        public bool UseBlending { get { return mUseBlending; } set { mUseBlending = value; } }
        public bool UseTexture { get { return mUseTexture; } set { mUseTexture = value; } }
        public bool UseNoHiding { get { return mUseNoHiding; } set { mUseNoHiding = value; } }
        public bool UseFacePicking
        {
            get { return mUseFacePicking; }
            set
            {
                // Setting the flag either way while no ID colour array exists marks DirtyFaceId;
                // when the array already exists the flag is left as it is.
                mUseFacePicking = value;
                if (GetIdColors() == null)
                {
                    mDirtyFaceId = true;
                }
            }
        }
        public RenderingMode RenderingMode { get { return mRenderingMode; } set { mRenderingMode = value; } }
        public bool Flip { get { return mFlip; } set { mFlip = value; } }
        public NORMAL_TYPE NormalType { get { return mNormalType; } set { mNormalType = value; } }
        public bool UseStipple { get { return mUseStipple; } set { mUseStipple = value; } }
        public ushort StipplePattern { get { return mStipplePattern; } set { mStipplePattern = value; } }
    
        /// <summary>
        /// All three overloads write into the existing mColor through Set, so colours handed out
        /// earlier by GetColor do not follow the change.
        /// </summary>
        public void SetColor(System.Drawing.Color color)
        {
            mColor.Set(color);
        }
        public void SetColor(Hy3DColor color)
        {
            mColor.Set(color);
        }
        public void SetColor(float r, float g, float b, float a)
        {
            mColor.Set(r, g, b, a);
        }
        /// <summary>
        /// Returns a new Hy3DColor built from mColor, so editing the result leaves the mesh alone;
        /// GetClearFaceColor and the BackFaceColor getter work the same way.
        /// </summary>
        public Hy3DColor GetColor()
        {
            return new Hy3DColor(mColor);
        }
        public Hy3DColor GetClearFaceColor()
        {
            return new Hy3DColor(mClearFaceColor);
        }
        public COLOR_DOMAIN ColorDomain { get { return mColorDomain; } set { mColorDomain = value; } }
        public bool VisibleBackFace { get { return mVisibleBackFace; } set { mVisibleBackFace = value; } }
        public static Hy3DColor BackFaceColor
        {
            get { return new Hy3DColor(mBackFaceColor); }
            set { mBackFaceColor.Set(value); }
        }
        public float LineWidth { get { return mLineWidth; } set { mLineWidth = value; } }
        public float PointSize { get { return mPointSize; } set { mPointSize = value; } }
        /// <summary>
        /// The ID is turned into a System.Drawing.Color by Hy3DUtil.ConvertIdToColor and copied
        /// into mIdColor through Set.
        /// </summary>
        public void SetPickingId(uint id)
        {
            System.Drawing.Color col = Hy3DUtil.ConvertIdToColor(id);
            mIdColor.Set(col);
        }
        // 描画：添え字
        public uint LimitIndex { get { return mLimitIndex; } set { mLimitIndex = value; } }
        /// <summary>
        /// Counts x, y, z triples, e.g. 36 floats give 12 vertices; a null array gives 0.
        /// </summary>
        public int GetTotalVertex()
        {
            if (mVertices != null) return mVertices.Length / 3;
            return 0;
        }
        /// <summary>
        /// Indices win when present: 12 indices give 4 faces whatever the vertex count; otherwise
        /// 36 vertex floats give 36 / 9 = 4 faces. The count does not look at DrawMode.
        /// </summary>
        public int GetTotalFace()
        {
            if (mIndices != null && mIndices.Length > 0)
            {
                return mIndices.Length / 3;
            }
            else if (mVertices != null && mVertices.Length > 0)
            {
                return mVertices.Length / 9;
            }
            return 0;
        }
        // マテリアル
        public void SetMatDiffuse(float[] diffuse) { mMatDiffuse = (float[])diffuse.Clone(); }
        /// <summary>
        /// Each array setter stores a clone, so later edits to the caller's array do not reach the
        /// material; the argument must be non-null.
        /// </summary>
        public void SetMatAmbient(float[] ambient) { mMatAmbient = (float[])ambient.Clone(); }
        public void SetMatSpecular(float[] specular) { mMatSpecular = (float[])specular.Clone(); }
        public void SetMatEmission(float[] emission) { mMatEmission = (float[])emission.Clone(); }
        /// <summary>
        /// The four-float overloads build a temporary RGBA array and hand it to the array setter,
        /// which clones it once more.
        /// </summary>
        public void SetMatDiffuse(float r, float g, float b, float a)
        {
            float[] mat = { r, g, b, a };
            SetMatDiffuse(mat);
        }
        public void SetMatAmbient(float r, float g, float b, float a)
        {
            float[] mat = { r, g, b, a };
            SetMatAmbient(mat);
        }
        public void SetMatSpecular(float r, float g, float b, float a)
        {
            float[] mat = { r, g, b, a };
            SetMatSpecular(mat);
        }
        public void SetMatEmission(float r, float g, float b, float a)
        {
            float[] mat = { r, g, b, a };
            SetMatEmission(mat);
        }
        public void SetMatShininess(float shininess){mMatShininess=shininess;}
        // フラグのセットと確認
        protected void SetFlag(byte flag) { mDirtyFlag |= flag; }
        /// <summary>
        /// ~flag inverts all bits and the cast back to byte keeps the low eight, so the AND removes
        /// only the given bits; e.g. mask 0x07 with FLAG_NORMAL leaves 0x05.
        /// </summary>
        protected void ClearFlag(byte flag) { mDirtyFlag &= (byte)~flag; }
        protected bool IsSetFlag(byte flag) 
        {
            byte check = (byte)(mDirtyFlag&flag);
            // A byte AND cannot be negative, so this is a test for zero: the result is true when
            // any of the given bits is set, e.g. FLAG_VERTEX | FLAG_COLOR against a mask holding
            // only FLAG_COLOR gives true.
            if (check <= 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The only way DirtyFaceId goes back to false is through this setter.
        /// </summary>
        public bool DirtyFaceId { get { return mDirtyFaceId; } set { mDirtyFaceId = value; } }
        // 配列のセット（配列はリファレンスのみ保持
        public void SetVertices(float[] vertices)
        {
            // The array is stored by reference, so later edits by the caller change the mesh
            // without raising any flag.
            mVertices = vertices;
            SetFlag(FLAG_VERTEX);
            // Per-face ID colours follow the vertex layout, so new vertices mark them out of date
            // while face picking is on.
            if (UseFacePicking ) DirtyFaceId = true;
        }
        public void SetNormals(float[] normals)
        {
            mNormals = normals;
            SetFlag(FLAG_NORMAL);
        }
        //smooth時、面に生成された線の描画用(無用なものもあるかも)　0214
        public void SetFaceNormals(float[] normals)
        {
            mFaceNormals = normals;
            // Shares FLAG_NORMAL with SetNormals, so the flag alone cannot tell which normal array
            // changed.
            SetFlag(FLAG_NORMAL);

        }
        public void SetColors(float[] colors)
        {
            mColors = colors;
            SetFlag(FLAG_COLOR);
        }
        /// <summary>
        /// Private; in this class the ID colour array is created only through AllocColors(false).
        /// </summary>
        void SetIdColors(float[] colors)
        {
            mIdColors = colors;
            SetFlag(FLAG_IDCOLOR);
        }
        public void SetTexCoords(float[] texCoords)
        {
            mTexCoords = texCoords;
            SetFlag(FLAG_TEXCOORD);
        }
        public void SetIndices(uint[] indexArray)
        {
            // Keeps the reference like the other setters; switching between indexed and
            // non-indexed data changes how every face method addresses vertices and colours.
            mIndices = indexArray;
            SetFlag(FLAG_INDEX);
        }
        /// <summary>
        /// curIndex is a float offset, not a vertex number; the four RGBA components go to curIndex
        /// through curIndex+3, and a null array is skipped without error.
        /// </summary>
        void SetArrayColor(float[] arr, uint curIndex, Hy3DColor color)
        {
            if (arr != null)
            {
                arr[curIndex] = color.R;
                arr[curIndex+1] = color.G;
                arr[curIndex+2] = color.B;
                arr[curIndex+3] = color.A;
            }
        }
        /// <summary>
        /// face is used here as a float offset into arr, computed by the caller as vertex number
        /// times 4; with no array the result is opaque black.
        /// </summary>
        Hy3DColor GetArrayColor(float[] arr, uint face)
        {
            Hy3DColor color = new Hy3DColor(0f, 0f, 0f, 1f);
            if (arr != null)
            {
                color.R = arr[face];
                color.G = arr[face + 1];
                color.B = arr[face + 2];
                color.A = arr[face + 3];
            }
            return color;
        }
        /// <summary>
        /// All three outputs are set to zero vectors first, so callers get defined values even when
        /// the method returns false.
        /// </summary>
        public bool GetFaceVertices(uint face,out RHVector3 p0, out RHVector3 p1, out RHVector3 p2)
        {
            p0 = new RHVector3(0f,0f,0f);
            p1 = new RHVector3(0f, 0f, 0f);
            p2 = new RHVector3(0f, 0f, 0f);
            // The range comes from GetTotalFace, which counts from the indices when present and
            // from the vertex floats otherwise.
            if (mVertices == null || face >= GetTotalFace()) return false;
            bool isStrip = (mIndices != null && mIndices.Length > 0);
            uint v0, v1, v2;
            // Indexed: the triple at 3 * face gives vertex numbers, times 3 for float offsets;
            // e.g. indices 4, 5, 6 give offsets 12, 15, 18.
            if (isStrip)
            {
                //面判定のときはGL_TRIANGLESでやる
                v0 = mIndices[face * 3+0] * 3;
                v1 = mIndices[face * 3+1] * 3;
                v2 = mIndices[face * 3+2] * 3;
            }
            else
            {
                // Non-indexed: face 2 starts at float 18, with its corners at 18, 21 and 24.
                uint temp = face * 9;
                v0 = temp;
                v1 = temp + 3;
                v2 = temp + 6;
            }
            p0 = new RHVector3(mVertices[v0], mVertices[v0 + 1], mVertices[v0 + 2]);
            p1 = new RHVector3(mVertices[v1], mVertices[v1 + 1], mVertices[v1 + 2]);
            p2 = new RHVector3(mVertices[v2], mVertices[v2 + 1], mVertices[v2 + 2]);
            return true;
        }
        void SetFaceColor(FaceType faceType, uint face, Hy3DColor color)
        {
            // The bound is the face count, taken from the indices when present, otherwise 9
            // floats per face.
            if (face >= GetTotalFace()) return;

            // Same two layouts as GetFaceVertices, but with a stride of 4 floats per vertex
            // because the targets are colour arrays.
            bool isStrip = (mIndices != null && mIndices.Length > 0);
            uint v0, v1, v2;
            if (isStrip)
            {
                // Index values 4, 5, 6 give colour offsets 16, 20, 24; colours are per vertex, so
                // in an indexed mesh neighbouring faces sharing those vertices take the colour as
                // well.
                v0 = mIndices[face * 3] * 4;
                v1 = mIndices[face * 3+1] * 4;
                v2 = mIndices[face * 3+2] * 4;
            }
            else
            {
                // Non-indexed face 2 owns 12 colour floats from 24, so its corners start at 24, 28
                // and 32.
                uint temp = face * 12;
                v0 = temp;
                v1 = temp + 4;
                v2 = temp + 8;
            }
            // Any FaceType other than DRAW_FACE selects mIdColors; if the chosen array is null
            // nothing is written.
            float[] arr = faceType == FaceType.DRAW_FACE ? mColors : mIdColors;
            SetArrayColor(arr, v0, color);
            SetArrayColor(arr, v1, color);
            SetArrayColor(arr, v2, color);
            // FLAG_COLOR is raised for either array, including the ID colour array.
            SetFlag(FLAG_COLOR);
        }
        Hy3DColor GetFaceColor(FaceType faceType, uint face)
        {
            // An out-of-range face gives null rather than a colour.
            if (face >= GetTotalFace()) return null;

            bool isStrip = (mIndices != null && mIndices.Length > 0);
            uint v0;
            if (isStrip)
            {
                // Only the first corner is read; SetFaceColor writes all three corners alike, so
                // one corner stands for the face.
                v0 = mIndices[face * 3] * 4;
            }
            else
            {
                uint temp = face * 12;
                v0 = temp;
            }
            float[] arr = faceType == FaceType.DRAW_FACE ? mColors : mIdColors;
            return GetArrayColor(arr, v0);
        }
        void AllocColors(bool faceColor = true)
        {
            if (mVertices == null || mVertices.Length == 0) return;
            // Four floats per vertex: 36 position floats are 12 vertices and need 48 colour
            // floats; the new array is all zeros, i.e. transparent black, until faces are painted.
            int totalSize = mVertices.Length / 3 * 4; //色データは4つのびます
            float[] temp = new float[totalSize];
            // Goes through SetColors or SetIdColors so the matching dirty bit is raised.
            if (faceColor)
            {
                SetColors(temp);
            }
            else
            {
                SetIdColors(temp);
            }
        }
        public void ClearIndices()
        {
            // No dirty bit is raised, but from here on the face methods use the
            // nine-floats-per-face layout.
            mIndices = null;
        }
        /// <summary>
        /// These return the stored arrays themselves, so writes through them change the mesh
        /// without raising a flag.
        /// </summary>
        public float[] GetVertices() { return mVertices; }
        public float[] GetNormals() { return mNormals; }
        public float[] GetFaceNormals() { return mFaceNormals; }
        public float[] GetColors() { return mColors; }
        public float[] GetIdColors() { return mIdColors; }
        public float[] GetTexCoords() { return mTexCoords; }
        public uint[] GetIndices() { return mIndices; }
        // 座標へのアクセス
        public RHVector3 GetVertex(int index)
        {
            RHVector3 vertex = new RHVector3();
            if (mVertices != null && mVertices.Length > 0)
            {
                // index is a vertex number, so vertex 2 reads floats 6, 7 and 8; a null or empty
                // array leaves the new vector as constructed.
                int offset = index * 3;
                vertex.Set(mVertices[offset], mVertices[offset + 1], mVertices[offset + 2]);
            }
            return vertex;
        }
        public List<RHVector3> GetVerticesAsVectorList()
        {
            List<RHVector3> vectorValue = new List<RHVector3>();
            // Requires mVertices to be set; each call builds a new list of new vectors, so editing
            // them does not touch the mesh.
            for (int i = 0; i < mVertices.Length / 3; ++i)
            {
                vectorValue.Add(new RHVector3(mVertices[i * 3], mVertices[i * 3 + 1], mVertices[i * 3 + 2]));
            }
            return vectorValue;
        }
        public float[] GetMirroredVertices(AXIS axis, OpenTK.Matrix4 mat)
        {
            // The output has the input's length and is filled per nine-float triangle, so this
            // assumes the non-indexed layout; an AXIS value other than X, Y or Z leaves it all
            // zeros.
            float[] vertices = new float[mVertices.Length];
            if (axis == AXIS.X)
            {
                // For X each corner has x negated and is then transformed by mat; the second and
                // third corners are written in swapped order because a reflection reverses the
                // winding, and the swap restores it so front faces stay front faces.
                for (int i = 0; i < mVertices.Length / 9; ++i)
                {
                    int no = i * 9;
                    RHVector3 vertex = new RHVector3(-mVertices[no], mVertices[no + 1], mVertices[no + 2]);
                    vertex = HyMath.TransformVector(mat, vertex);
                    vertices[no] = vertex.X;
                    vertices[no + 1] = vertex.Y;
                    vertices[no + 2] = vertex.Z;

                    vertex = new RHVector3(-mVertices[no + 6], mVertices[no + 7], mVertices[no + 8]);
                    vertex = HyMath.TransformVector(mat, vertex);
                    vertices[no + 3] = vertex.X;
                    vertices[no + 4] = vertex.Y;
                    vertices[no + 5] = vertex.Z;

                    vertex = new RHVector3(-mVertices[no + 3], mVertices[no + 4], mVertices[no + 5]);
                    vertex = HyMath.TransformVector(mat, vertex);
                    vertices[no + 6] = vertex.X;
                    vertices[no + 7] = vertex.Y;
                    vertices[no + 8] = vertex.Z;
                }
            }
            else if (axis == AXIS.Y)
            {
                // Same as the X case with y negated, including the swap of the second and third
                // corners.
                for (int i = 0; i < mVertices.Length / 9; ++i)
                {
                    int no = i * 9;
                    RHVector3 vertex = new RHVector3(mVertices[no], -mVertices[no + 1], mVertices[no + 2]);
                    vertex = HyMath.TransformVector(mat, vertex);
                    vertices[no] = vertex.X;
                    vertices[no + 1] = vertex.Y;
                    vertices[no + 2] = vertex.Z;

                    vertex = new RHVector3(mVertices[no + 6], -mVertices[no + 7], mVertices[no + 8]);
                    vertex = HyMath.TransformVector(mat, vertex);
                    vertices[no + 3] = vertex.X;
                    vertices[no + 4] = vertex.Y;
                    vertices[no + 5] = vertex.Z;

                    vertex = new RHVector3(mVertices[no + 3], -mVertices[no + 4], mVertices[no + 5]);
                    vertex = HyMath.TransformVector(mat, vertex);
                    vertices[no + 6] = vertex.X;
                    vertices[no + 7] = vertex.Y;
                    vertices[no + 8] = vertex.Z;
                }

            }
            else if (axis == AXIS.Z)
            {
                // Same as the X case with z negated, including the swap of the second and third
                // corners.
                for (int i = 0; i < mVertices.Length / 9; ++i)
                {
                    int no = i * 9;
                    RHVector3 vertex = new RHVector3(mVertices[no], mVertices[no + 1], -mVertices[no + 2]);
                    vertex = HyMath.TransformVector(mat, vertex);
                    vertices[no] = vertex.X;
                    vertices[no + 1] = vertex.Y;
                    vertices[no + 2] = vertex.Z;

                    vertex = new RHVector3(mVertices[no + 6], mVertices[no + 7], -mVertices[no + 8]);
                    vertex = HyMath.TransformVector(mat, vertex);
                    vertices[no + 3] = vertex.X;
                    vertices[no + 4] = vertex.Y;
                    vertices[no + 5] = vertex.Z;

                    vertex = new RHVector3(mVertices[no + 3], mVertices[no + 4], -mVertices[no + 5]);
                    vertex = HyMath.TransformVector(mat, vertex);
                    vertices[no + 6] = vertex.X;
                    vertices[no + 7] = vertex.Y;
                    vertices[no + 8] = vertex.Z;
                }

            }
            return vertices;
        }
        // 面法線
        protected virtual void MakeFaceNormals()
        {
            // Cleared first, so a non-indexed mesh in any draw mode other than Triangles or
            // TriangleStrip ends with null face normals.
            mFaceNormals = null;
            if (mIndices != null && mIndices.Length > 0)
            {
                // Indexed: one normal per index triple, so 12 indices give 4 normals in 12 floats.
                int totalFace = mIndices.Length / 3;
                mFaceNormals = new float[totalFace * 3];

                for (int i = 0; i < totalFace; ++i)
                {
                    uint offset0 = mIndices[i * 3 + 0] * 3;
                    uint offset1 = mIndices[i * 3 + 1] * 3;
                    uint offset2 = mIndices[i * 3 + 2] * 3;
                    RHVector3 p0 = new RHVector3(mVertices[offset0 + 0], mVertices[offset0 + 1], mVertices[offset0 + 2]);
                    RHVector3 p1 = new RHVector3(mVertices[offset1 + 0], mVertices[offset1 + 1], mVertices[offset1 + 2]);
                    RHVector3 p2 = new RHVector3(mVertices[offset2 + 0], mVertices[offset2 + 1], mVertices[offset2 + 2]);
                    RHVector3 fn = HyMath.CalcNormal(p0, p1, p2);
                    int no = i * 3;
                    mFaceNormals[no + 0] = fn.X;
                    mFaceNormals[no + 1] = fn.Y;
                    mFaceNormals[no + 2] = fn.Z;
                }
            }
            else if (mVertices != null && mVertices.Length > 0)
            {
                if (DrawMode == BeginMode.Triangles)
                {
                    // Separate triangles: 36 vertex floats give 4 faces and 12 normal floats.
                    int totalFace = mVertices.Length / 9;
                    mFaceNormals = new float[totalFace * 3];

                    for (int i = 0; i < totalFace; ++i)
                    {
                        int no = i * 9;
                        
                        RHVector3 p0 = new RHVector3(mVertices[no + 0], mVertices[no + 1], mVertices[no + 2]);
                        RHVector3 p1 = new RHVector3(mVertices[no + 3], mVertices[no + 4], mVertices[no + 5]);
                        RHVector3 p2 = new RHVector3(mVertices[no + 6], mVertices[no + 7], mVertices[no + 8]);
                        RHVector3 fn = HyMath.CalcNormal(p0, p1, p2);
                        no = i * 3;
                        mFaceNormals[no + 0] = fn.X;
                        mFaceNormals[no + 1] = fn.Y;
                        mFaceNormals[no + 2] = fn.Z;
                    }
                }
                else if (DrawMode == BeginMode.TriangleStrip)
                {
                    // A strip of n vertices has n - 2 triangles, each made of vertices i, i + 1
                    // and i + 2; e.g. 5 vertices give 3 triangles.
                    int totalFace = mVertices.Length / 3 - 2;
                    mFaceNormals = new float[totalFace * 3];

                    for (int i = 0; i < totalFace; ++i)
                    {
                        // temp is the float offset of the third vertex of triangle i; for i = 0 it
                        // is 6, so the corners come from floats 0-2, 3-5 and 6-8.
                        int temp = (i + 2) * 3;
                        RHVector3 p0 = new RHVector3(mVertices[temp - 6], mVertices[temp - 5], mVertices[temp - 4]);
                        RHVector3 p1 = new RHVector3(mVertices[temp - 3], mVertices[temp - 2], mVertices[temp - 1]);
                        RHVector3 p2 = new RHVector3(mVertices[temp + 0], mVertices[temp + 1], mVertices[temp + 2]);
                        // Strip triangles alternate in winding, so odd triangles swap their first
                        // two corners before the normal is taken; triangle 1 (vertices 1, 2, 3) is
                        // evaluated as 2, 1, 3, keeping all normals on the same side.
                        RHVector3 fn = (i % 2 == 0) ? HyMath.CalcNormal(p0, p1, p2) : HyMath.CalcNormal(p1, p0, p2);
                        temp = i * 3;
                        mFaceNormals[temp + 0] = fn.X;
                        mFaceNormals[temp + 1] = fn.Y;
                        mFaceNormals[temp + 2] = fn.Z;
                    }

                }
            }
        }
        // 頂点法線
        protected virtual void MakeVertexNormals()
        {
            // One FaceGroup per vertex, collecting the numbers of the faces that touch it.
            List<FaceGroup> faceGroupList = new List<FaceGroup>(mVertices.Length/3);
            for (int i = 0; i < mVertices.Length / 3; ++i) faceGroupList.Add(new FaceGroup());
            // Face normals are built only when missing, so an existing array is used as is and
            // must already match the current vertices.
            if (mFaceNormals == null || mFaceNormals.Length == 0)
            {
                MakeFaceNormals();
            }

            // Indexed: each face registers itself with its three vertices, so a vertex shared by
            // several faces collects all of them.
            if (mIndices != null && mIndices.Length >0)
            {
                for (uint i = 0, totalFace = (uint)mIndices.Length / 3; i < totalFace; ++i)
                {
                    uint offset = i * 3;
                    int vindex0 = (int)mIndices[offset + 0];
                    int vindex1 = (int)mIndices[offset + 1];
                    int vindex2 = (int)mIndices[offset + 2];
                    faceGroupList[vindex0].AddFace(i);
                    faceGroupList[vindex1].AddFace(i);
                    faceGroupList[vindex2].AddFace(i);
                }

            }
            else
            {
                for (uint i = 0, totalVertex = (uint)(mVertices.Length / 3); i < totalVertex; ++i)
                {
                    // Non-indexed: vertex i belongs only to face i / 3, e.g. vertex 7 to face 2,
                    // so each group holds a single face.
                    faceGroupList[(int)i].AddFace(i / 3);
                }
            }

            float[] normals = new float[mVertices.Length];
            for (int i = 0; i < faceGroupList.Count; ++i)
            {
                // Each group derives its normal from mFaceNormals using the face numbers it
                // collected.
                RHVector3 vertexNormal = faceGroupList[i].CalcNormal(mFaceNormals);
                int offset = i * 3;
                normals[offset + 0] = (float)vertexNormal.X;
                normals[offset + 1] = (float)vertexNormal.Y;
                normals[offset + 2] = (float)vertexNormal.Z;

            }
            // Goes through SetNormals so FLAG_NORMAL is raised; the result has one normal per
            // vertex and the same length as mVertices.
            SetNormals(normals);
        }
        // ピッキング対象のみを抽出
        public virtual void UpdatePicking(RHVector3 pickingDirInLocal, float cutOffViewAngle)
        {
            // Returns before clearing, so with no vertices the previous cache stays in place.
            if (mVertices == null || mVertices.Length == 0) return;
            // The cache holds three vectors per kept triangle in face order, which GetHitPointList
            // reads back in groups of three.
            mPickingVertices.Clear();
            bool isStrip = (mIndices != null && mIndices.Length > 0);
            uint totalIndex;
            // The triangle count uses the same two layouts as the other face methods.
            if (!isStrip)totalIndex = (uint)mVertices.Length / 9;
            else totalIndex = (uint)mIndices.Length / 3;
           
            for (uint i = 0; i < totalIndex; ++i)
            {
                //面判定のときはGL_TRIANGLESでやる
                uint idx0, idx1, idx2;
                if (isStrip)
                {
                    idx0 = mIndices[i * 3] * 3;
                    idx1 = mIndices[i * 3 + 1] * 3;
                    idx2 = mIndices[i * 3 + 2] * 3;
                }
                else
                {
                    uint temp = i * 9;
                    idx0 = temp;
                    idx1 = temp + 3;
                    idx2 = temp + 6;
                }
                RHVector3 p0 = new RHVector3(mVertices[idx0], mVertices[idx0 + 1], mVertices[idx0 + 2]);
                RHVector3 p1 = new RHVector3(mVertices[idx1], mVertices[idx1 + 1], mVertices[idx1 + 2]);
                RHVector3 p2 = new RHVector3(mVertices[idx2], mVertices[idx2 + 1], mVertices[idx2 + 2]);
                RHVector3 n = HyMath.CalcNormal(p0, p1, p2);
                // A cutOffViewAngle of -1 switches the facing test off and keeps every triangle;
                // otherwise a triangle is kept only when the angle between pickingDirInLocal and
                // its normal is below cutOffViewAngle.
                float value = cutOffViewAngle == -1 ? -1 : HyMath.CalcAngle(pickingDirInLocal, n);
                if (cutOffViewAngle == -1 || value < cutOffViewAngle)
                {
                    // Only kept triangles are stored, so once any triangle is dropped a position
                    // in this cache no longer equals the mesh's face number.
                    mPickingVertices.Add(p0);
                    mPickingVertices.Add(p1);
                    mPickingVertices.Add(p2);
                }
        
            }
        }
        public List<CollisionInfo> GetHitPointList
            (OpenTK.Matrix4 modelview, RHVector3 pointInWorld, RHVector3 orgInWorld, bool sort = true, bool onlyOne = false)
        {

            // The inverse of modelview brings both ray points into the mesh's local space, where
            // the cached triangles live, so only two points are transformed per call instead of
            // every triangle.
            OpenTK.Matrix4 m = OpenTK.Matrix4.Invert(modelview);//何回もinvert呼ぶのはアレゆえtest
            RHVector3 orgInLocal = HyMath.TransformVector(m, orgInWorld);
            RHVector3 posInLocal = HyMath.TransformVector(m, pointInWorld);
            RHVector3[] vertices = new RHVector3[3];
            List<CollisionInfo> resultList = new List<CollisionInfo>();
            // One vector is shared by all triangle tests; each hit's intersection is transformed
            // into a new world-space vector right away, before the next test runs.
            RHVector3 crossPointInLocal = new RHVector3();
            if (mPickingVertices.Count > 0)
            {
                for (int i = 0; i < mPickingVertices.Count / 3; ++i)
                {
                    int offset = i * 3;
                    vertices[0] = mPickingVertices[offset];
                    vertices[1] = mPickingVertices[offset + 1];
                    vertices[2] = mPickingVertices[offset + 2];
                    // posInLocal and orgInLocal define the ray; the vertices array is refilled for
                    // each cached triangle.
                    bool hit = HyMath.TriangleCollision(posInLocal,orgInLocal,vertices,crossPointInLocal);
                    
                    if (hit)
                    {
                        //ヒットしたら交点と原点の距離を調べる
                        CollisionInfo info = new CollisionInfo();
                        info.Org = orgInWorld;
                        // The local intersection goes back to world space through modelview,
                        // matching Org, which is already in world space.
                        info.CrossPoint = HyMath.TransformVector(modelview, crossPointInLocal);
                        // Index is the triangle's position in the picking cache, not a face number
                        // of the mesh.
                        info.Index = i;
                        // Distance is a CollisionInfo member; only hits where it is positive are
                        // kept.
                        if (info.Distance > 0)
                        {
                            resultList.Add(info);
                            // onlyOne stops at the first kept hit in cache order, which need not
                            // be the nearest one.
                            if (onlyOne)
                            {
                                break;
                            }
                        }
                    }
                }
                //distanceで並び替え:移動補正で利用する
                if (sort)
                {
                    // Sorted with CollisionInfo.CompareDistance; IsHit takes the first entry of
                    // this ordering.
                    resultList.Sort(CollisionInfo.CompareDistance);
                }
            }
            return resultList;
        }
        public bool IsHit(OpenTK.Matrix4 modelview,RHVector3 point ,RHVector3 pickingOrgInWorld, RHVector3 crossPoint, ref int hitIndex)
        {
            // Uses the defaults sort = true and onlyOne = false, so every cached triangle is
            // tested and entry 0 comes first by CompareDistance.
            List < CollisionInfo> resultList = GetHitPointList(modelview,point,pickingOrgInWorld);
            if (resultList.Count > 0)
            {
                // crossPoint is filled in place through Set; on a miss both crossPoint and
                // hitIndex are left untouched.
                crossPoint.Set(resultList[0].CrossPoint);
                hitIndex = resultList[0].Index;
                return true;
            }
            return false;
        }
        public virtual bool GetFaceHitPoint(uint face, OpenTK.Matrix4 modelView, RHVector3 point, RHVector3 cameraPos, RHVector3 crossP = null)
        {
            // Tests one face directly instead of using the picking cache; a mesh without vertices
            // or a face beyond mVertices.Length / 9 gives false.
            if (mVertices == null || mVertices.Length == 0 || face > mVertices.Length / 9) return false;
            RHVector3[] vertices = new RHVector3[3];
            RHVector3 crossPoint = new RHVector3();
            bool isStrip = (mIndices != null && mIndices.Length > 0);
            uint v1, v2, v3;
            if (isStrip)
            {
                v1 = mIndices[face * 3] * 3;
                v2 = mIndices[face * 3 + 1] * 3;
                v3 = mIndices[face * 3 + 2] * 3;
            }
            else
            {
                uint temp = face * 9;
                v1 = temp;
                v2 = temp + 3;
                v3 = temp + 6;
            }
            RHVector3 p0 = new RHVector3(mVertices[v1 + 0], mVertices[v1 + 1], mVertices[v1 + 2]);
            RHVector3 p1 = new RHVector3(mVertices[v2 + 0], mVertices[v2 + 1], mVertices[v2 + 2]);
            RHVector3 p2 = new RHVector3(mVertices[v3 + 0], mVertices[v3 + 1], mVertices[v3 + 2]);

            // The corners are moved by modelView rather than moving the ray into local space, so
            // point and cameraPos must be given in the space modelView maps into.
            vertices[0] = HyMath.TransformVector(modelView, p0);
            vertices[1] = HyMath.TransformVector(modelView, p1);
            vertices[2] = HyMath.TransformVector(modelView, p2);
            bool hit = HyMath.TriangleCollision(point, cameraPos, vertices, crossPoint);
            // When crossP is given it receives the intersection vector even if hit is false.
            if (crossP != null)crossP.Set(crossPoint);
            return hit;
        }
        
        public void AssignFaceColorId()
        {
            if (mVertices == null || mVertices.Length == 0) return;
            float[] idColors = GetIdColors();
            // The ID colour array is rebuilt when missing or when its length differs from vertex
            // count times 4, as after new vertices; otherwise it is reused.
            if( idColors == null || ((mVertices.Length / 3) * 4) != idColors.Length)
            {
                AllocColors(false);
                idColors = GetIdColors();
            }
            bool isStrip = (mIndices != null && mIndices.Length > 0);
            // Face count by the same two layouts as the other face methods.
            int totalFace = isStrip ? mIndices.Length / 3 : mVertices.Length / 9;
             uint id=0;
            for (uint i = 0; i < totalFace; ++i)
            {
                // IDs count up from 0 in face order, one per face.
                Color c = Hy3DUtil.ConvertIdToColor(id++);
                // The Color's byte components are passed as they are, with alpha 255; in an
                // indexed mesh a shared vertex keeps the ID of the last face that wrote it.
                Hy3DColor col = new Hy3DColor(c.R, c.G, c.B, 255);
                SetFaceColor(FaceType.PICKING_FACE, i, col);
            }
        }
        void TestFaceColor(RHVector3 baseNormal	, float limitAngle)
        {
            if (mVertices == null || mVertices.Length == 0) return;

            bool isStrip = (mIndices != null && mIndices.Length > 0);
            uint totalFace;
            if( !isStrip) totalFace = (uint)mVertices.Length / 9;
            else totalFace = (uint)mIndices.Length / 3;
            for (uint i = 0; i < totalFace; ++i)
            {
                //面判定のときはGL_TRIANGLESでやる
                uint idx0, idx1, idx2;
                if (isStrip)
                {
                    idx0 = mIndices[i * 3] * 3;
                    idx1 = mIndices[i * 3 + 1] * 3;
                    idx2 = mIndices[i * 3 + 2] * 3;
                }
                else
                {
                    uint temp = i * 9;
                    idx0 = temp;
                    idx1 = temp + 3;
                    idx2 = temp + 6;
                }
                RHVector3 p0 = new RHVector3(mVertices[idx0], mVertices[idx0 + 1], mVertices[idx0 + 2]);
                RHVector3 p1 = new RHVector3(mVertices[idx1], mVertices[idx1 + 1], mVertices[idx1 + 2]);
                RHVector3 p2 = new RHVector3(mVertices[idx2], mVertices[idx2 + 1], mVertices[idx2 + 2]);
                RHVector3 n = HyMath.CalcNormal(p0, p1, p2);
                // Angle between baseNormal and the face normal; faces below limitAngle are painted
                // red, all others black.
                float value = HyMath.CalcAngle(baseNormal, n);
                Hy3DColor tempColor = new Hy3DColor(0f, 0f, 0f, 1f);
                if (value < limitAngle)
                {
                    tempColor.Set(1.0f, 0f, 0f, 1f);
                }
                // Writes into mColors, so that array must already exist, e.g. from
                // ClearAllFaceColor, or nothing is painted.
                SetFaceColor(FaceType.DRAW_FACE, i, tempColor);
            }
        }
        public void ClearAllFaceColor(Hy3DColor color)
        {
            if (mVertices == null || mVertices.Length == 0) return;
            // Stored before painting, so GetClearFaceColor reports this colour from now on.
            mClearFaceColor.Set(color);
            float[] colors = GetColors();
            // mColors is replaced by a zeroed array when missing or sized for other vertex data.
            if (colors == null || ((mVertices.Length / 3) * 4) != colors.Length)
            {
                AllocColors(true);
                colors = GetColors();
            }
            bool isStrip = (mIndices != null && mIndices.Length > 0);
            // Every face is painted through SetFaceColor, so every vertex ends up with color.
            uint totalFace = isStrip ? (uint)mIndices.Length / 3 : (uint)mVertices.Length / 9;
            for (uint i = 0; i < totalFace; ++i)
            {
                SetFaceColor(FaceType.DRAW_FACE, i, color);
            }
        }
        public void SetSpecificFaceColor(uint face, Hy3DColor color)
        {
            if (mVertices == null || mVertices.Length == 0) return;
            Hy3DColor defColor = GetColor();
            if (color.R == defColor.R && color.G == defColor.G && color.B == defColor.B)
            {
                defColor = GetColor();
            }
            // The range is checked in SetFaceColor, which ignores an out-of-range face; mColors
            // must already exist, or nothing is written.
            SetFaceColor(FaceType.DRAW_FACE, face, color);
        }
        public Hy3DColor GetSpecificFaceColor(uint face)
        {
            if (mVertices == null || mVertices.Length == 0) return null;
            // Gives the colour of the face's first corner, null when out of range, or opaque black
            // when mColors is null.
            return GetFaceColor(FaceType.DRAW_FACE, face);
        }
        
        //全体の外形サイズ
        public Rectangle GetDrawArea(OpenTK.Matrix4 modelView)
        {
            // Null vertices give an empty rectangle at the origin.
            if (mVertices == null) return new Rectangle(0, 0, 0, 0);
            OpenTK.Matrix4 projection = Hy3DOglAux.GetProjectionMatrix();
            int[] viewport = Hy3DOglAux.GetViewport();
            int scrWidth = viewport[2];
            int scrHeight = viewport[3];
            RHBoundingBox bbox = new RHBoundingBox();
            RHVector3 vertex = new RHVector3();
            // OpenTK matrices multiply row vectors, so modelView is applied before projection.
            OpenTK.Matrix4 viewPrjMat = OpenTK.Matrix4.Mult(modelView, projection);
            if (mIndices != null && mIndices.Length > 0)
            {
                // Indexed meshes are walked index by index, so a shared vertex is projected once
                // per use; the bounds come out the same either way.
                for (int i = 0; i < mIndices.Length; ++i)
                {
                    uint o0 = mIndices[i] * 3;
                    vertex.Set(mVertices[o0], mVertices[o0 + 1], mVertices[o0 + 2]);
                    // Points stay in the window coordinates that ConvertWindowsCoordinate returns,
                    // without the Y flip used by the IsInside methods.
                    Point ps = Hy3DOglAux.ConvertWindowsCoordinate(vertex, viewPrjMat, scrWidth, scrHeight);
                    bbox.Add(new RHVector3(ps.X, ps.Y, 0));
                }
            }
            else
            {
                for (uint offset = 0; offset < mVertices.Length / 3; ++offset)
                {
                    uint o = offset * 3;
                    vertex.Set(mVertices[o], mVertices[o + 1], mVertices[o + 2]);
                    Point ps = Hy3DOglAux.ConvertWindowsCoordinate(vertex, viewPrjMat, scrWidth, scrHeight);
                    bbox.Add(new RHVector3(ps.X, ps.Y, 0));
                }
            }
            float xMin, xMax, yMin, yMax;
            xMin = (float)bbox.xMin; xMax = (float)bbox.xMax;
            yMin = (float)bbox.yMin; yMax = (float)bbox.yMax;
            // Size is max minus min, truncated to int, so a mesh that projects to one point gives
            // width and height 0.
            Rectangle rect = new Rectangle((int)xMin, (int)yMin, (int)(xMax - xMin), (int)(yMax - yMin));
            return rect;
        }
        /// <summary>
        /// a and b are float offsets into mVertices (vertex number times 3) and also the keys of
        /// pointDic, so each corner is projected at most once per call of IsInside1.
        /// </summary>
        Boolean CheckLineCollision(uint a,uint b, ref RectangleF rt, ref OpenTK.Matrix4 viewPrjMat, int scrWidth, int scrHeight, 
            ref List<Point> lineList,ref HashSet<String> lineHash, ref Dictionary<uint, Point> pointDic)
        {
            //頂点が重複しないようにハッシュ
            RHVector3 v0 = new RHVector3(mVertices[a+0], mVertices[a+1], mVertices[a+2]);
            RHVector3 v1 = new RHVector3(mVertices[b+0], mVertices[b+1], mVertices[b+2]);
            Point p0;
            p0 = new Point();
            // A corner already seen on an earlier edge reuses its projected point.
            if (pointDic.ContainsKey(a))
            {
                pointDic.TryGetValue(a, out p0);
            }
            else
            {
                p0 = Hy3DOglAux.ConvertWindowsCoordinate(v0, viewPrjMat, scrWidth, scrHeight);
                // Y is flipped against scrHeight so the point has the same Y orientation as rt.
                p0.Y = scrHeight - p0.Y;
                pointDic.Add(a, p0);
            }
              // An endpoint inside rt settles the question at once; when p0 is inside, p1 is
              // neither projected nor cached.
              if (rt.Left <= p0.X && p0.X <= rt.Right
              && rt.Top <= p0.Y && p0.Y <= rt.Bottom)
              {
                   return true;
              }
              Point p1;p1=new Point();
              if (pointDic.ContainsKey(b))
              {
                  pointDic.TryGetValue(b, out p1);
              }
            else
            {
                p1 = Hy3DOglAux.ConvertWindowsCoordinate(v1, viewPrjMat, scrWidth, scrHeight);
                p1.Y = scrHeight - p1.Y;
                pointDic.Add(b, p1);
            }
             if (rt.Left <= p1.X && p1.X <= rt.Right 
             && rt.Top <= p1.Y && p1.Y <= rt.Bottom)
              {
                    return true;
              }

             // Both endpoints lie outside, so the segment is kept as a pair for the edge-crossing
             // pass in IsInside1.
             lineList.Add(p0);
             lineList.Add(p1);
            return false;
        }
        /// <summary>
        /// 指定した矩形の中に対象のメッシュが含まれているか検査する.
        /// 矩形 = Boundingbox
        /// </summary>
        /// <param name="modelView">modelView行列.</param>
        /// <param name="rt">検査する矩形スクリーン座標系.</param>
        /// <returns>矩形中にnontodeが1点でもあればTrue.</returns>
        public bool IsInside1(OpenTK.Matrix4 modelView, RectangleF rt, RHVector3 viewDirInLocal, float cutOffViewAngle)
        {
            // Edge-based variant: corners are shared through pointDic, and edges with both ends
            // outside are stored as point pairs.
            if (mVertices == null) return false;
            OpenTK.Matrix4 projection = Hy3DOglAux.GetProjectionMatrix();
            int[] viewport = Hy3DOglAux.GetViewport();
            int scrWidth = viewport[2];
            int scrHeight = viewport[3];
            RHBoundingBox bbox = new RHBoundingBox();
            RHVector3[] vertices = new RHVector3[3]; vertices[0] = new RHVector3(); vertices[1] = new RHVector3(); vertices[2] = new RHVector3();
            OpenTK.Matrix4 viewPrjMat = OpenTK.Matrix4.Mult(modelView, projection);
            List<Point> lineList = new List<Point>();
            HashSet<String> lineHash = new HashSet<String>();
            Dictionary<uint, Point> pointDic = new Dictionary<uint, Point>();
            // Only the non-indexed layout is handled here; for an indexed mesh both passes are
            // skipped and the result is false.
            if (mIndices == null || mIndices.Length <= 0)
            {
                for (uint offset = 0; offset < mVertices.Length / 9; ++offset)
                {
                    uint o = offset * 9;
                    uint p0 = o + 0;
                    uint p1 = o + 3;
                    uint p2 = o + 6;
                    vertices[0].Set(mVertices[p0], mVertices[p0 + 1], mVertices[p0 + 2]);
                    vertices[1].Set(mVertices[p1], mVertices[p1 + 1], mVertices[p1 + 2]);
                    vertices[2].Set(mVertices[p2], mVertices[p2 + 1], mVertices[p2 + 2]);
                    RHVector3 n = HyMath.CalcNormal(vertices[0], vertices[1], vertices[2]);
                    // A cutOffViewAngle of -1 turns the facing test off, as in UpdatePicking.
                    float angle = cutOffViewAngle == -1 ? -1 : HyMath.CalcAngle(viewDirInLocal, n);
                    if (cutOffViewAngle == -1 || angle < cutOffViewAngle)
                    {
                        // Each edge either returns true because an endpoint lies in rt or adds
                        // exactly two points to lineList, so lineList always holds whole pairs.
                        if (CheckLineCollision(p0,p1,ref rt,ref viewPrjMat,scrWidth,scrHeight, ref lineList,ref lineHash,ref pointDic)) return true;
                        if (CheckLineCollision(p1, p2, ref rt,ref viewPrjMat,scrWidth,scrHeight, ref lineList,ref lineHash,ref pointDic)) return true;
                        if (CheckLineCollision(p2, p0, ref rt,ref viewPrjMat,scrWidth,scrHeight, ref lineList,ref lineHash,ref pointDic)) return true;
                    }
                }
                // Rectangle corners in the order left-top, left-bottom, right-bottom, right-top,
                // truncated to int, so consecutive entries form its four sides.
                Point[] rtline=new Point[4];//viewport座標系x,yスクリーン座標系Y
                rtline[0] = new Point((int)rt.Left, (int)rt.Top);
                rtline[1] = new Point((int)rt.Left, (int)rt.Bottom);
                rtline[2] = new Point((int)rt.Right, (int)rt.Bottom);
                rtline[3] = new Point((int)rt.Right, (int)rt.Top);
                for (int i = 0; i < lineList.Count / 2; ++i)
                {
                    int offset = i * 2;
                    Point p0 = lineList[offset];
                    Point p1 = lineList[offset + 1];
                    // j and (j + 1) % 4 walk the sides 0-1, 1-2, 2-3 and 3-0; a crossing between a
                    // stored edge and any side means the mesh reaches into rt.
                    for (int j = 0; j < 4; j++)
                    {
                        int j0 = (j + 0) % 4;
                        int j1 = (j + 1) % 4;
                        if (HyMath.LineCollisionTest(p0, p1, rtline[j0], rtline[j1]))
                        {
                            return true;
                        }
                    }
                }
            }
                return false;
            }

        /// <summary>
        /// 指定した矩形の中に対象のメッシュが含まれているか検査する.
        /// 矩形 = Boundingbox
        /// </summary>
        /// <param name="modelView">modelView行列.</param>
        /// <param name="rt">検査する矩形スクリーン座標系.</param>
        /// <returns>矩形中にnontodeが1点でもあればTrue.</returns>
        public bool IsInside(OpenTK.Matrix4 modelView, RectangleF rt, RHVector3 viewDirInLocal, float cutOffViewAngle)
        {
            // Triangle-based variant: it handles both layouts and projects each corner of each
            // kept triangle without caching.
            if (mVertices == null) return false;
            OpenTK.Matrix4 projection = Hy3DOglAux.GetProjectionMatrix();
            int[] viewport = Hy3DOglAux.GetViewport();
            int scrWidth = viewport[2];
            int scrHeight = viewport[3];
            RHBoundingBox bbox = new RHBoundingBox();
            RHVector3[] vertices = new RHVector3[3]; vertices[0] = new RHVector3(); vertices[1] = new RHVector3(); vertices[2] = new RHVector3();
            OpenTK.Matrix4 viewPrjMat = OpenTK.Matrix4.Mult(modelView, projection);
            List<Point> lineList = new List<Point>();
            // Indexed: corners are looked up through the index triple, times 3 for float offsets.
            if (mIndices != null && mIndices.Length > 0)
            {
                for (int i = 0; i < mIndices.Length / 3; ++i)
                {
                    uint p0 = mIndices[i * 3 + 0] * 3;
                    uint p1 = mIndices[i * 3 + 1] * 3;
                    uint p2 = mIndices[i * 3 + 2] * 3;
                    vertices[0].Set(mVertices[p0], mVertices[p0 + 1], mVertices[p0 + 2]);
                    vertices[1].Set(mVertices[p1], mVertices[p1 + 1], mVertices[p1 + 2]);
                    vertices[2].Set(mVertices[p2], mVertices[p2 + 1], mVertices[p2 + 2]);
                    RHVector3 n = HyMath.CalcNormal(vertices[0], vertices[1], vertices[2]);
                    float angle = cutOffViewAngle == -1 ? -1 : HyMath.CalcAngle(viewDirInLocal, n);
                    if (cutOffViewAngle == -1 || angle < cutOffViewAngle)
                    {
                        // Any corner inside rt ends the search; a corner outside is kept for the
                        // edge pass.
                        for (int j = 0; j < 3; ++j)
                        {
                            Point p = Hy3DOglAux.ConvertWindowsCoordinate(vertices[j], viewPrjMat, scrWidth, scrHeight);
                            // Y is flipped against scrHeight to match rt, as in
                            // CheckLineCollision.
                            p.Y = scrHeight - p.Y;
                            if (rt.Left <= p.X && p.X <= rt.Right
                            && rt.Top <= p.Y && p.Y <= rt.Bottom)
                            {
                                return true;
                            }
                            // A triangle either returns early or adds all three corners, so
                            // lineList grows by exactly three per kept triangle and stays aligned
                            // in triples.
                            lineList.Add(p);
                        }
                    }
                }
            }
            else
            {
                // Non-indexed: nine floats per triangle, with corners at offsets 0, 3 and 6 from
                // its start.
                for (uint offset = 0; offset < mVertices.Length / 9; ++offset)
                {
                    uint o = offset * 9;
                    vertices[0].Set(mVertices[o + 0], mVertices[o + 1], mVertices[o + 2]);
                    vertices[1].Set(mVertices[o + 3], mVertices[o + 4], mVertices[o + 5]);
                    vertices[2].Set(mVertices[o + 6], mVertices[o + 7], mVertices[o + 8]);
                    RHVector3 n = HyMath.CalcNormal(vertices[0], vertices[1], vertices[2]);
                    float angle = cutOffViewAngle == -1 ? -1 : HyMath.CalcAngle(viewDirInLocal, n);
                    if (cutOffViewAngle == -1 || angle < cutOffViewAngle)
                    {
                        for (int j = 0; j < 3; ++j)
                        {
                            Point p = Hy3DOglAux.ConvertWindowsCoordinate(vertices[j], viewPrjMat, scrWidth, scrHeight);
                            p.Y = scrHeight - p.Y;
                            if (rt.Left <= p.X && p.X <= rt.Right
                                && rt.Top <= p.Y && p.Y <= rt.Bottom)
                            {
                                return true;
                            }
                            lineList.Add(p);
                        }
                    }
                }
            }
            Point[] rtline=new Point[4];//viewport座標系x,yスクリーン座標系Y
            rtline[0] = new Point((int)rt.Left, (int)rt.Top);
            rtline[1] = new Point((int)rt.Left, (int)rt.Bottom);
            rtline[2] = new Point((int)rt.Right, (int)rt.Bottom);
            rtline[3] = new Point((int)rt.Right, (int)rt.Top);
            // Each triple is one triangle; its edges p0-p1, p1-p2 and p2-p0 are each tested
            // against the four sides of rt.
            for (int i = 0; i < lineList.Count / 3; ++i)
            {
                int offset = i * 3;
                Point p0 = lineList[offset];
                Point p1 = lineList[offset + 1];
                Point p2 = lineList[offset + 2];
                for (int j = 0; j < 4; j++)
                {
                    int j0 = (j + 0) % 4;
                    int j1 = (j + 1) % 4;
                    if (HyMath.LineCollisionTest(p0, p1, rtline[j0], rtline[j1]))
                    {
                        return true;
                    }
                        if (HyMath.LineCollisionTest(p1, p2, rtline[j0], rtline[j1]))
                        {
                            return true;
                        }
                        if (HyMath.LineCollisionTest(p2, p0, rtline[j0], rtline[j1]))
                        {
                            return true;
                        }
                }
                }
            
            // No corner lies inside rt and no triangle edge crosses a side, so the result is
            // false.
            return false;
        }
        }
        }
