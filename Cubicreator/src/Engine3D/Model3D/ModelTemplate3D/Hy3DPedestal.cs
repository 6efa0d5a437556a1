/*
 * A support drawn under a print model: a cylinder with equal top and bottom radii and
 * CenterType.TOP, so it extends downward by its height from its position. UpdatePedestalPosition
 * moves it to the bottom point of its parent print model.
 */
using OpenTK;

namespace Cubicreator.Engine3D.Model3D.ModelTemplate3D
{
    // 출력물 아래 받침대.
    public class Hy3DPedestal : Hy3DCylinder
    {
        float mInitialZ;
        RHVector3 mLocalPos = new RHVector3();

        public Hy3DPedestal(object context, string name, float fHeight,
                            Hy3DColor oColor, float fRadius, int nPolygon)
            : base(context, name, fHeight, oColor, null, fRadius, fRadius, Hy3DCylinder.CenterType.TOP, nPolygon)
        {
        }

        public int PolygonCount
        {
            get
            {
                return m_Sides;
            }
            set
            {
                if (m_Sides != value)
                {
                    // Changing the side count rebuilds the mesh. StageSize sets both radii and
                    // rebuilds every time, even when the value is unchanged.
                    m_Sides = value;
                    UpdateCylinder();
                }
            }
        }

        public float StageSize
        {
            get
            {
                return BottomRadius;
            }
            set
            {
                m_BottomRadius = value;
                m_TopRadius = value;
                UpdateCylinder();
            }
        }
        public RHVector3 LocalPos
        {
            get
            {
                return new RHVector3(mLocalPos);
            }
            set
            {
                mLocalPos.Set(value);
            }
        }

        public float InitialZ
        {
            get
            {
                return mInitialZ;
            }
            set
            {
                mInitialZ = value;
            }
        }

        public void UpdatePedestalPosition()
        {
            if (Parent != null)
            {
                if (Parent is Hy3DPrintModel)
                {
                    Hy3DPrintModel model = (Hy3DPrintModel)Parent;

                    RHVector3 pedestalPos = model.GetBottomPosition();

                    // The local bottom point and its Z are recorded before the point is converted
                    // to world coordinates.
                    LocalPos = pedestalPos;
                    InitialZ = pedestalPos.Z;

                    pedestalPos = model.ConvertChildLocalToWorld(pedestalPos);

                    // The world point is mapped back through the inverse of the parent's
                    // PureModelviewMat to give this child's Position. Only the clone is inverted,
                    // so the parent's matrix is left as it is.
                    Matrix4 c = Hy3DUtil.CloneMatrix(model.PureModelviewMat);
                    c.Invert();

                    this.Position = HyMath.TransformVector(c, pedestalPos);

                    UpdateBoundary();
                    UpdateBoundingBox();
                }
            }
        }
    }
}
