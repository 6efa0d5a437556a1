using System;
using System.Collections.Generic;
using System.Linq;
using OpenTK.Graphics.OpenGL;

namespace Cubicreator.Engine3D.Model3D.ModelTemplate3D
{
    /// <summary>
    /// A cone or cylinder drawn as plain triangles, with separate bottom and top radii, whose
    /// vertices are rebuilt from scratch whenever a shape property changes.
    /// </summary>
    public class Hy3DCylinder : Hy3DPrintModel
    {
        /// <summary>
        /// Each side spans 360 / sides whole degrees, so a count that does not divide 360 leaves a
        /// gap or overlap where the ring closes.
        /// </summary>
        private const int DEFAULT_SIDES = 30; //원기둥 면의 개수를 결정하기 위한 변수(모선이 만드는 직선을 30개로 나누겠다.)
        private const float DEFAULT_RADIUS_BOTTOM = 3.0f; //아래쪽 반지름(기본값:3.0)
        private const float DEFAULT_RADIUS_TOP = 0.2f; //윗쪽 반지름(기본값:0.2)
        private const bool USE_DYNIMIC_DRAW = false; //동적 그리기 사용 여부

        private RHVector3 m_CenterPos; //원기둥의 중앙(?)의 좌표 3차원
        /// <summary>
        /// Decides where z = 0 sits on the shape: at the top, at mid-height or at the bottom.
        /// </summary>
        private Hy3DCylinder.CenterType m_CenterType; //원기둥의 중앙(?) 타입.(top,center,bottom-> 위,가운데,아래)

        protected float m_BottomRadius;//아래 원의 반지름
        protected float m_TopRadius;//윗변 원의 반지름
        protected float m_Height; //처둥의 높이
        /// <summary>
        /// Subtracted only from the z of the top disc, so a positive value lowers the top face
        /// without moving the bottom one.
        /// </summary>
        private float m_HeightOffset;//높이의 오차값

        private Hy3DColor m_Color = new Hy3DColor(System.Drawing.Color.White);//원기둥의 색상(하얀색으로 표기)
        /// <summary>
        /// Only the bottom disc and the lower edge of each side are shifted by this position; the
        /// top disc stays around the local origin.
        /// </summary>
        private RHVector3 m_BottomPos; //원기둥의 기초가 되는 3차원 좌표값
        protected int m_Sides; //원의 면기둥의 개수로 원을 형성시키기 위한 값

        /// <summary>
        /// Initializes a new instance of the <see cref="Hy3DCylinder"/> class.
        /// </summary>
        /// <param name="context">The context to use.</param>
        /// <param name="name">The name to use.</param>
        /// <param name="fHeight">The height of cylinder.</param>
        /// <param name="oColor">A 3D color of cylinder.</param>
        /// <param name="oBottomPos">The origin of cylinder.</param>
        /// <param name="fTopRadius">The radius of the top side of the cylinder.</param>
        /// <param name="fBottomRadius">The radius of the bottom side of the cylinder.</param>
        /// <param name="eType">The height from the reference point to the cylinder.</param>
        /// <param name="nSides">The resolution of an arc of the cylinder.</param>
        public Hy3DCylinder(object context, string name, float fHeight, Hy3DColor oColor,
                            RHVector3 oBottomPos = null, float fTopRadius = DEFAULT_RADIUS_TOP, float fBottomRadius = DEFAULT_RADIUS_BOTTOM,
                            CenterType eType = CenterType.TOP, int nSides = DEFAULT_SIDES)
                            : base(context, name)
        {
            m_CenterType = eType;
            m_Height = fHeight;
            // Shared with every later circle build, which overwrites its Z each time, so this
            // object must not be handed out.
            m_CenterPos = new RHVector3(0, 0, 0);
            m_BottomRadius = fBottomRadius;
            m_TopRadius = fTopRadius;
            m_Color = oColor;

            if (oBottomPos == null)
            {
                m_BottomPos = new RHVector3(0, 0, 0);
            }
            else
            {
                m_BottomPos = oBottomPos;
            }

            // Set after all fields are assigned so that the first mesh build sees a complete
            // state.
            LockTop = true;


            m_Sides = nSides;


            //원기둥 만들기
            MakeCylinder(m_BottomRadius, m_TopRadius, m_Height, m_Sides);

        }

        // <summary>
        /// Gets or sets whether it use the top size's limit.
        /// </summary>
        ///
        public bool LockTop { get; set; }

        /// <summary>
        /// Gets or sets the radius of the bottom side of the cylinder.
        /// </summary>
        public float BottomRadius
        {
            get
            {
                return m_BottomRadius;
            }
            set
            {
                // The exact float compare skips a costly mesh rebuild when the same value is
                // written again.
                if (m_BottomRadius != value)
                {
                    m_BottomRadius = value;
                    UpdateCylinder();
                }
            }
        }

        /// <summary>
        ///  Gets or sets the radius of the top side of the cylinder.
        /// </summary>
        public float TopRadius
        {
            get
            {
                return m_TopRadius;
            }
            set
            {
                if (m_TopRadius != value)
                {
                    m_TopRadius = value;
                    UpdateCylinder();
                }
            }
        }

        /// <summary>
        ///  Gets or sets the height of the bottom side of the cylinder..
        /// </summary>
        public float Height
        {
            get
            {
                return m_Height;
            }
            set
            {
                if (m_Height != value)
                {
                    m_Height = value;
                    UpdateCylinder();
                }
            }
        }


        /// <summary>
        ///  Gets or sets values for height offset.
        /// </summary>
        public float HeightOffset
        {
            get
            {
                return m_HeightOffset;
            }
            set
            {
                if (m_HeightOffset != value)
                {
                    m_HeightOffset = value;
                    UpdateCylinder();
                }
            }
        }

        /// <summary>
        /// Changes the bottom position to the origin.
        /// </summary>
        public void SetBottomPosition(RHVector3 oPos)
        {
            // Only X and Y are copied and Z is kept, because the bottom disc takes its height from
            // the centre type, not from this position.
            m_BottomPos.X = oPos.X;
            m_BottomPos.Y = oPos.Y;
            UpdateCylinder();
        }
        /// <summary>
        /// Gets or sets the bottom position.
        /// </summary>
        public RHVector3 BottomPos
        {
            get
            {
                return m_BottomPos;
            }
            set
            {
                // The new vector is stored by reference, so changing it later from outside does
                // not rebuild the mesh until another setter runs.
                bool bChanged = m_BottomPos.X != value.X || m_BottomPos.Y != value.Y || m_BottomPos.Z != value.Z;
                m_BottomPos = value;
                // 갱신
                if (bChanged)
                {
                    UpdateCylinder();
                }
            }
        }

        /// <summary>
        /// Remakes cylinder.
        /// </summary>
        protected void UpdateCylinder()
        {
            MakeCylinder(m_BottomRadius, m_TopRadius, m_Height, m_Sides);
        }

        /// <summary>
        /// Makes a cylinder.
        /// </summary>
        /// <remarks>
        /// A circle of the bottom size.
        /// A circle of the top size.
        /// The body of the cylinder.
        /// Merges these 3 elements.
        /// </remarks>
        private void MakeCylinder(float fBottomRadius, float fTopRadius, float fHeight, int nSides)
        {
            // Layout is bottom disc, then top disc, then sides, each with 9 floats per triangle;
            // the side builder reads both discs by that stride.
            float[] arrVertices = null;
            float[] arrBottomCircle = MakeCylinderCircle(fBottomRadius, nSides, true);
            float[] arrTopCircle = MakeCylinderCircle(fTopRadius, nSides, false);
            float[] arrBody = MakeCylinderBody(nSides, arrBottomCircle, arrTopCircle);

            // With 30 sides, each disc holds 31 * 9 = 279 floats and the sides hold 31 * 18 = 558,
            // so 1116 in total.
            arrVertices = new float[arrBottomCircle.Length + arrTopCircle.Length + arrBody.Length];

            arrBottomCircle.CopyTo(arrVertices, 0);
            arrTopCircle.CopyTo(arrVertices, arrBottomCircle.Length);
            arrBody.CopyTo(arrVertices, arrBottomCircle.Length + arrTopCircle.Length);

            UpdateMesh(Mesh, arrVertices, m_Color);
        }

        ///  <summary>
        /// Create the side of the cylinder.
        /// </summary>
        private float[] MakeCylinderBody(int nSlides, float[] arrBottom, float[] arrTop, int nOffsetBottom = 0, int nOffsetTop = 0, int nOffset = 0, float[] arrVertices = null)
        {
            float[] arrRet = null;
            if (arrVertices == null)
            {
                // Room for sides + 1 quads, to match the disc arrays, which also keep one spare
                // triangle.
                arrRet = new float[(nSlides + 1) * 2 * 9];
            }
            else
            {
                arrRet = arrVertices;
            }

            // l moves one disc triangle (9 floats) and j one side quad (18 floats, two triangles)
            // per step. Entries 3..8 of each disc triangle are its two rim points.
            for (int i = 0, j = nOffset, l = 0; i < nSlides; i++)
            {
                // The bottom rim points are stored next-then-current and the top rim points
                // current-then-next, so both discs walk the same arc from opposite ends.
                arrRet[j + 0] = arrBottom[l + (nOffsetBottom + 6)];
                arrRet[j + 1] = arrBottom[l + (nOffsetBottom + 7)];
                arrRet[j + 2] = arrBottom[l + (nOffsetBottom + 8)];

                arrRet[j + 3] = arrBottom[l + (nOffsetBottom + 3)];
                arrRet[j + 4] = arrBottom[l + (nOffsetBottom + 4)];
                arrRet[j + 5] = arrBottom[l + (nOffsetBottom + 5)];

                arrRet[j + 6] = arrTop[l + (nOffsetTop + 3)];
                arrRet[j + 7] = arrTop[l + (nOffsetTop + 4)];
                arrRet[j + 8] = arrTop[l + (nOffsetTop + 5)];
                arrRet[j + 9] = arrTop[l + (nOffsetTop + 6)];
                arrRet[j + 10] = arrTop[l + (nOffsetTop + 7)];
                arrRet[j + 11] = arrTop[l + (nOffsetTop + 8)];
                arrRet[j + 12] = arrTop[l + (nOffsetTop + 3)];
                arrRet[j + 13] = arrTop[l + (nOffsetTop + 4)];
                arrRet[j + 14] = arrTop[l + (nOffsetTop + 5)];
                arrRet[j + 15] = arrBottom[l + (nOffsetBottom + 3)];
                arrRet[j + 16] = arrBottom[l + (nOffsetBottom + 4)];
                arrRet[j + 17] = arrBottom[l + (nOffsetBottom + 5)];


                j += 18;
                l += 9;

            }
            return arrRet;
        }

        /// <summary>
        ///  Create a circle for the cylinder.
        /// </summary>
        /// <remarks>
        /// Angle x y z
        /// 45    0 0 2
        /// 90    0 1 2
        /// 135   1 0 2
        /// </remarks>
        private float[] MakeCylinderCircle(float fRadius, int nSides, bool isBottom, int nOffset = 0, float[] arrVertices = null)
        {

            float[] arrRet = null;
            if (arrVertices == null)
            {
                arrRet = new float[(nSides + 1) * 3 * 3];
            }
            else
            {
                arrRet = arrVertices;
            }

            RHVector3 vCenter = m_CenterPos;

            // 원기둥을 만들 시의 중앙의 위치를 화면 어디로 둘 것인지 정한다.
            switch (m_CenterType)
            {

                case CenterType.BOTTOM:
                    // 화면 상에서 중앙을 어디에서 잡고 만들것인지
                    if (isBottom)
                        vCenter.Z = 0;
                    else
                        vCenter.Z = m_Height;
                    break;
                case CenterType.CENTER:
                    // 화면 상에서 중앙을 어디에서 잡고 만들것인지
                    if (isBottom)
                        vCenter.Z = -(m_Height) / 2;
                    else
                        vCenter.Z = (m_Height) / 2;
                    break;
                case CenterType.TOP:
                    // 화면 상에서 중앙을 어디에서 잡고 만들것인지
                    if (isBottom)
                        vCenter.Z = -m_Height;
                    else
                        vCenter.Z = 0;
                    break;
            }

            // Starts at 45 degrees and stops after 45 + 360. With a step that divides 360 this
            // gives sides + 1 triangles, and the last one repeats the first.
            for (int nPolyCnt = 0, nCyclinderPoint = nOffset, nPolyCircleCnt = 45; nPolyCnt <= nSides && nPolyCircleCnt <= 45 + 360; nPolyCircleCnt += 360 / nSides)
            {
                // 면개수(Polygon)의 각 모서리 각도를 계산
                float fAngle = ((float)nPolyCircleCnt * (float)Math.PI / 180f);
                // The step uses integer division, so 7 sides give 51 degrees per step instead of
                // 51.43.
                float fAngleToNext = ((float)(nPolyCircleCnt + 360 / nSides) * (float)Math.PI / 180f);

                // The bottom winding is next-then-current and the top winding current-then-next,
                // so the two caps face opposite ways.
                if (isBottom)
                {
                    arrRet[nCyclinderPoint] = vCenter.X + this.m_BottomPos.X;
                    arrRet[nCyclinderPoint + 1] = vCenter.Y + this.m_BottomPos.Y;
                    arrRet[nCyclinderPoint + 2] = vCenter.Z;
                    arrRet[nCyclinderPoint + 3] = (float)Math.Cos(fAngleToNext) * fRadius + this.m_BottomPos.X;
                    arrRet[nCyclinderPoint + 4] = (float)Math.Sin(fAngleToNext) * fRadius + this.m_BottomPos.Y;
                    arrRet[nCyclinderPoint + 5] = vCenter.Z;
                    arrRet[nCyclinderPoint + 6] = (float)Math.Cos(fAngle) * fRadius + this.m_BottomPos.X;
                    arrRet[nCyclinderPoint + 7] = (float)Math.Sin(fAngle) * fRadius + this.m_BottomPos.Y;
                    arrRet[nCyclinderPoint + 8] = vCenter.Z;
                }
                else
                {
                    // The top centre uses vCenter X/Y without the bottom position, so a non-zero
                    // BottomPos leans the shape.
                    arrRet[nCyclinderPoint] = vCenter.X;
                    arrRet[nCyclinderPoint + 1] = vCenter.Y;
                    arrRet[nCyclinderPoint + 2] = vCenter.Z - this.m_HeightOffset;
                    arrRet[nCyclinderPoint + 3] = (float)Math.Cos(fAngle) * fRadius;
                    arrRet[nCyclinderPoint + 4] = (float)Math.Sin(fAngle) * fRadius;
                    arrRet[nCyclinderPoint + 5] = vCenter.Z - this.m_HeightOffset;
                    arrRet[nCyclinderPoint + 6] = (float)Math.Cos(fAngleToNext) * fRadius;
                    arrRet[nCyclinderPoint + 7] = (float)Math.Sin(fAngleToNext) * fRadius;
                    arrRet[nCyclinderPoint + 8] = vCenter.Z - this.m_HeightOffset;
                }

                nPolyCnt++;
                nCyclinderPoint += 9;
            }
            return arrRet;
        }

        /// <summary>
        /// Convert a vertices to an array.
        /// </summary>
        private float[] VectorToArray(RHVector3[] arrVec)
        {
            // The array is sized at 9 floats per vector but only 3 per vector are filled, so two
            // thirds stay zero.
            float[] arrRet = new float[arrVec.Length * 3 * 3];

            int nCnt = 0;
            foreach (RHVector3 v in arrVec)
            {
                arrRet[nCnt + 0] = v.X;
                arrRet[nCnt + 1] = v.Y;
                arrRet[nCnt + 2] = v.Z;
                nCnt += 3;
            }

            return arrRet;
        }

        /// <summary>
        /// Updates the mesh of the cylinder.
        /// It sets the color and position of the vertices of the cylinder.
        /// </summary>
        private void UpdateMesh(Hy3DMesh oMesh, float[] arrVertices, Hy3DColor oColor)
        {
            // Normals are made after the vertices are set, because they are derived from the
            // triangle data.
            oMesh.DrawMode = BeginMode.Triangles;

            // 캔버스에 원기둥의 좌표값 넣어줌
            oMesh.SetVertices(arrVertices);

            // 법선 벡터 계산
            oMesh.MakeNormal();

            // 색상
            oMesh.SetColor(oColor);
        }

        /// <summary>
        /// Overrides landing; a cylinder does nothing here.
        /// </summary>
        public override void Land()
        {

        }
        /// <summary>
        /// A height of the cylinder
        /// </summary>
        public enum CenterType
        {
            /// <summary>
            /// z = 0 at the top face, and the shape hangs down to -Height.
            /// </summary>
            TOP, //상단
            CENTER, //중앙(?)
            BOTTOM, //바닥(?)
        }
    }
}
