using OpenTK;
using Cubicreator.Engine3D.Model3D.ModelTemplate3D;

namespace Cubicreator.Engine3D.Model3D
{
    /// <summary>
    /// One end of a support: a point on a model face, on the bed, on another support or a plain
    /// helper point. The point is kept in its target model's space, so it follows the model; the
    /// world (camera) and bed positions are worked out from the last drawn matrices.
    /// </summary>
    public class HySupportFaceData
    {
        public enum HySupportDataType
        {
            SUPPORT_DATA_POINT,
            SUPPORT_DATA_BED,
            SUPPORT_DATA_DUMMY,
            SUPPORT_DATA_LINK
        }

        private RHVector3 m_LocalPosition;

        /// <summary>
        /// With bWorldPosition the position is in camera space (as picking gives it), otherwise
        /// already in the target model's space.
        /// </summary>
        public HySupportFaceData(Hy3DPrintModel oTarget, int nFace, HySupportDataType eType, RHVector3 oPosition, float fAngle, bool bWorldPosition)
        {
            TargetModel = oTarget;
            FaceID = nFace;
            SupportDataType = eType;
            Angle = fAngle;
            m_LocalPosition = bWorldPosition ? HyMath.TransformVector(Matrix4.Invert(GetModelview(oTarget)), oPosition) : new RHVector3(oPosition);

            RHVector3 p1, p2, p3;
            oTarget.Mesh.GetFaceVertices((uint)nFace, out p1, out p2, out p3);
            Pos1 = p1;
            Pos2 = p2;
            Pos3 = p3;
            // Rings are turned from Z onto this normal: a face keeps its own, the bed faces up.
            if (eType == HySupportDataType.SUPPORT_DATA_POINT)
                Normal = HyMath.CalcNormal(p1, p2, p3);
            else if (eType == HySupportDataType.SUPPORT_DATA_BED)
                Normal = Hy3DUtil.GenerateBaseNormal(oTarget, true);
            else
                Normal = new RHVector3(0, 0, -1);
        }

        public Hy3DPrintModel TargetModel { get; private set; }
        public int FaceID { get; private set; }
        public HySupportDataType SupportDataType { get; private set; }
        public float Angle { get; private set; }
        public RHVector3 Normal { get; set; }
        /// <summary>
        /// The vertices of the face, in mesh coordinates.
        /// </summary>
        public RHVector3 Pos1 { get; private set; }
        public RHVector3 Pos2 { get; private set; }
        public RHVector3 Pos3 { get; private set; }

        public Hy3DSupport SupportObject { get; set; }
        public Hy3DSupportControlPoint ControlPoint { get; set; }
        public bool IsBaseData { get; set; }
        public bool IsCloseData { get; set; }

        public RHVector3 LocalPosition
        {
            get { return new RHVector3(m_LocalPosition); }
        }

        /// <summary>
        /// The local position in mesh coordinates, where a print model's children are drawn.
        /// </summary>
        public RHVector3 LocalPositionWithOffset
        {
            get { return m_LocalPosition.Add(TargetModel.CenterOffset); }
        }

        public RHVector3 WorldPosition
        {
            get { return HyMath.TransformVector(GetModelview(TargetModel), m_LocalPosition); }
        }

        public RHVector3 BedPosition
        {
            get { return HyMath.TransformVector(Matrix4.Invert(((Hy3DControl)TargetModel.Context).ModelView), WorldPosition); }
        }

        public void SetBedPosition(RHVector3 oBedPosition)
        {
            RHVector3 oWorld = HyMath.TransformVector(((Hy3DControl)TargetModel.Context).ModelView, oBedPosition);
            m_LocalPosition = HyMath.TransformVector(Matrix4.Invert(GetModelview(TargetModel)), oWorld);
        }

        public void SetDataType(HySupportDataType eType)
        {
            SupportDataType = eType;
        }

        /// <summary>
        /// The point stays where it is and is kept from now on in the new target's space.
        /// </summary>
        public void SetTargetModel(Hy3DPrintModel oTarget)
        {
            RHVector3 oWorld = WorldPosition;
            TargetModel = oTarget;
            m_LocalPosition = HyMath.TransformVector(Matrix4.Invert(GetModelview(oTarget)), oWorld);
        }

        /// <summary>
        /// Rotation that turns +Z (bFromUp) or -Z onto Normal.
        /// </summary>
        public Matrix4 GetNormalRotateMatrix(bool bFromUp)
        {
            return HyMath.GetRotationMatrix(new RHVector3(0, 0, bFromUp ? 1 : -1), new RHVector3(Normal));
        }

        /// <summary>
        /// A support lies in its model's mesh coordinates, so its matrix is known before it is drawn.
        /// </summary>
        private static Matrix4 GetModelview(Hy3DPrintModel oModel)
        {
            Hy3DSupport oSupport = oModel as Hy3DSupport;
            if (oSupport != null && oSupport.TargetModel != null)
            {
                RHVector3 oOffset = oSupport.TargetModel.CenterOffset;
                return Matrix4.Mult(Matrix4.CreateTranslation(-oOffset.X, -oOffset.Y, -oOffset.Z), oSupport.TargetModel.ModelviewMat);
            }
            return oModel.ModelviewMat;
        }
    }
}
