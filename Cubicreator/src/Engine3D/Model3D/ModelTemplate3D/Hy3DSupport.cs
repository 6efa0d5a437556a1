/*
 * Builds and rebuilds the triangle mesh of one print support: a small top disk, a tapered shaft
 * and a foot disk, joined by ring-to-ring strips. Every radius, height, type or collision change
 * ends in UpdateCylinder. With no top collision it draws an upright column at the origin.
 * Otherwise it fills in a missing bottom, orders top above bottom, derives a middle point and
 * builds the column between the two contact points in the target model's space. MakeCircle makes
 * disks and rings, RotateVertices tilts them to a contact normal, MakeBody stitches two rings, and
 * UpdateMesh loads the joined floats; m_HeightOffset is shared state that MakeCircle reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenTK;
using OpenTK.Graphics;
using System.Drawing;
using OpenTK.Graphics.OpenGL;
using Cubicreator.UICore;
using Cubicreator.Engine3D.Model3D.ModelTemplate3D;
using HyDraw;

namespace Cubicreator.Engine3D.Model3D.ModelTemplate3D
{
    using PointInt = HyVertex;
    using PathInt = List<HyVertex>;

    public class Hy3DSupport : Hy3DPrintModel
    {
        #region Enum 
        /// <summary>
        /// Picks how MakeCircle sets Z: TOP_TOP lowers the disk by m_HeightOffset, MIDDLE keeps the
        /// given center, and BOTTOM_BOTTOM raises it by m_HeightOffset only for SUPPORT_EVERYWHERE
        /// supports.
        /// </summary>
        enum CircleType
        {
            TOP_TOP,
            MIDDLE,
            BOTTOM_BOTTOM
        }
        #endregion
        #region Constants
        /// <summary>
        /// Ring resolution; MakeCircle steps 360 / 30 = 12 degrees, and because its loop runs from
        /// 45 to 405 inclusive each disk gets 31 triangles.
        /// </summary>
        private const int DEFAULT_SIDES = 30;
        /// <summary>
        /// Default radii of the contact tip, the shaft and the foot; SUPPORT_EVERYWHERE replaces
        /// the foot radius with the top one when the mesh is built.
        /// </summary>
        private const float DEFAULT_RADIUS_TOP = 0.2f;
        private const float DEFAULT_RADIUS_MIDDLE = 2.0f;
        private const float DEFAULT_RADIUS_BOTTOM = 6.0f;
        /// <summary>
        /// Upper bound on the taper length at each end of the column; below it the taper is 10% of
        /// the height (see m_BodyRatio).
        /// </summary>
        private const float EDGE_MAX_HEIGHT = 1.0f;
        #endregion

        /// <summary>
        /// Stores the radii, color and target model, then builds the mesh only when a top collision
        /// is given. Without one the constructor returns early, so oBottomCollision is not kept and
        /// no mesh exists until a setter triggers a rebuild, which then takes the static
        /// origin-column path.
        /// </summary>
        public Hy3DSupport(
            object context,
            Hy3DPrintModel oSelected,
            string name,
            Hy3DColor oColor,
            HySupportFaceData oTopCollision,
            HySupportFaceData oBottomCollision,
            float fTopRadius = DEFAULT_RADIUS_TOP,
            float fMiddleRadius = DEFAULT_RADIUS_MIDDLE,
            float fBottomRadius = DEFAULT_RADIUS_BOTTOM)
            : base(context, name, 0)
        {
            TargetModel = oSelected;
            m_BottomRadius = fBottomRadius;
            m_TopRadius = fTopRadius;
            m_MiddleRadius = fMiddleRadius;
            m_ArrCollision = new List<RHVector3>();
            this.m_Color = oColor;
            LockTop = true;
            m_Sides = DEFAULT_SIDES;
            m_ArrSupportLink = null;
            if (oTopCollision == null)
            {
                // 탑 콜리젼 없이 파라미터만 따라갑니다.
                // 굳이 메시 만들 필요가 없습니다. 
                return;
            }
            m_TopCollision = oTopCollision;
            m_BottomCollision = oBottomCollision;
            m_MiddleCollision = null;
            // With both collisions stored, this rebuild computes the real height and the middle
            // point; m_MiddleCollision is cleared just before and recreated there.
            UpdateCylinder();
        }

        public Hy3DPrintModel TargetModel
        {
            get;
            private set;
        }
        /// <summary>
        /// Share of the height given to the straight shaft; the rest splits into two tapers of (h -
        /// 0.8h) / 2 = 0.1h each. Height 5 gives 0.5, while height 30 gives 3.0, which
        /// EDGE_MAX_HEIGHT cuts to 1.0.
        /// </summary>
        float m_BodyRatio = 0.8f;

        /// <summary>
        /// Creates the link list on first use and skips a support whose Name is already listed, so
        /// each name is held once.
        /// </summary>
        public void AddSupportLink(Hy3DSupport oLinkSupport)
        {
            if (m_ArrSupportLink == null)
            {
                m_ArrSupportLink = new List<Hy3DSupport>();
            }
            if (!ContainsSupportLink(oLinkSupport.Name))
            {
                m_ArrSupportLink.Add(oLinkSupport);
            }
        }
        /// <summary>
        /// Uses the same key that Hy3DSupportEx passes to SetName on the supports it creates: the
        /// face data's hash code as a decimal string.
        /// </summary>
        public bool ContainsSupportLink(HySupportFaceData oData)
        {
            String sKey = oData.GetHashCode().ToString();
            return ContainsSupportLink(sKey);
        }
        /// <summary>
        /// Linear scan by Name; returns false while no link has been added.
        /// </summary>
        public bool ContainsSupportLink(string strKey)
        {
            if (m_ArrSupportLink == null)
            {
                return false;
            }
            foreach (Hy3DSupport oCheck in m_ArrSupportLink)
            {
                if (oCheck.Name.Equals(strKey))
                {
                    return true;
                }
            }
            return false;
        }
        Hy3DColor m_Color = new Hy3DColor(System.Drawing.Color.White);
        List<Hy3DCylinder> m_ArrBodies = new List<Hy3DCylinder>();
        public bool LockTop { get; set; }

        public RHVector3 OriginalPosition { get; set; }

        /// <summary>
        /// The radius setters rebuild only when the value actually changes; Height below rebuilds
        /// on every assignment.
        /// </summary>
        public float BottomRadius
        {
            get { return m_BottomRadius; }
            set
            {
                if (m_BottomRadius != value)
                {
                    m_BottomRadius = value;
                    UpdateCylinder();
                }
            }
        }
        public float TopRadius
        {
            get { return m_TopRadius; }
            set
            {
                if (m_TopRadius != value)
                {
                    m_TopRadius = value;
                    UpdateCylinder();
                }
            }
        }
        public float MiddleRadius
        {
            get { return m_MiddleRadius; }
            set
            {
                if (m_MiddleRadius != value)
                {
                    m_MiddleRadius = value;
                    UpdateCylinder();
                }
            }
        }
        /// <summary>
        /// Sets the column length only on the path with no top collision; when collisions exist,
        /// UpdateCylinder overwrites m_Height with the distance between the two local contact
        /// points, so a value set here does not last on that path.
        /// </summary>
        public float Height
        {
            get { return m_Height; }
            set
            {
                m_Height = value;
                UpdateCylinder();
            }
        }
        /// <summary>
        /// MakeCircle reads this to shift the top disk down and, for SUPPORT_EVERYWHERE, the foot
        /// up.
        /// </summary>
        public float HeightOffset
        {
            get { return m_HeightOffset; }
            set
            {
                if (m_HeightOffset != value)
                {
                    m_HeightOffset = value;
                    UpdateCylinder();
                }
            }
        }
        public HySupportFaceData BottomCollision
        {
            get { return m_BottomCollision; }
        }
        public HySupportFaceData TopCollision
        {
            get { return m_TopCollision; }
        }
        public HySupportFaceData MiddleCollision
        {
            get { return m_MiddleCollision; }
        }
        float m_BottomRadius;
        float m_TopRadius;
        float m_MiddleRadius;
        float m_Height;
        float m_HeightOffset;
        int m_Sides;

        List<RHVector3> m_ArrCollision;
        int m_bodyVertextCount;
        /// <summary>
        /// Adopts arrBody only while no points are stored. After that, a different count or any
        /// unequal element triggers a rebuild but the stored list stays as it was; an equal list
        /// causes no rebuild.
        /// </summary>
        public void SetBodyArray(List<RHVector3> arrBody)
        {
            bool isChange = false;
            if (m_ArrCollision.Count == 0)
            {
                m_ArrCollision = arrBody;
                isChange = true;
            }
            else if (m_ArrCollision.Count == arrBody.Count)
            {
                for (int i = 0; i < arrBody.Count; i++)
                {
                    if (!arrBody[i].Equals(m_ArrCollision[i]))
                    {
                        isChange = true;
                        break;
                    }
                }
            }
            else
            {
                isChange = true;
            }
            if (isChange)
            {
                UpdateCylinder();
            }
        }
        HySupportType m_SupportType;
        /// <summary>
        /// A type change rebuilds because the type picks the foot radius and whether BOTTOM_BOTTOM
        /// rings are lifted.
        /// </summary>
        public HySupportType SupportType
        {
            get { return m_SupportType; }
            set
            {
                bool bUpdateCylinder = false;
                bUpdateCylinder = (m_SupportType != value);
                m_SupportType = value;
                if (bUpdateCylinder)
                {
                    UpdateCylinder();
                }
            }
        }

        List<Hy3DSupport> m_ArrSupportLink;
        HySupportFaceData m_BottomCollision;
        HySupportFaceData m_TopCollision;
        HySupportFaceData m_MiddleCollision;

        /// <summary>
        /// Moves the existing bottom collision to a bed position and rebuilds; BottomCollision must
        /// already be set.
        /// </summary>
        public void SetBottomPosition(RHVector3 oPos)
        {
            BottomCollision.SetBedPosition(oPos);
            UpdateCylinder();
        }
        /// <summary>
        /// Rebuilds only when an existing bottom collision moves to a different local position or
        /// is cleared. Setting one where none existed just stores it, and the next rebuild picks it
        /// up.
        /// </summary>
        public void SetBottomCollision(HySupportFaceData oData)
        {
            bool bChange = false;
            if ((m_BottomCollision != null) && (oData != null))
            {
                if (!m_BottomCollision.LocalPosition.Equals(oData.LocalPosition))
                {
                    bChange = true;
                }
            }
            else if ((m_BottomCollision != null) && (oData == null))
            {
                bChange = true;
            }

            m_BottomCollision = oData;
            if (bChange)
            {
                UpdateCylinder();
            }
        }
        /// <summary>
        /// Same change rules as SetBottomCollision; clearing the top collision makes the next
        /// rebuild draw the static origin column.
        /// </summary>
        public void SetTopCollision(HySupportFaceData oData)
        {
            bool bChange = false;
            if ((m_TopCollision != null) && (oData != null))
            {
                if (!m_TopCollision.LocalPosition.Equals(oData.LocalPosition))
                {
                    bChange = true;
                }
            }
            else if ((m_TopCollision != null) && (oData == null))
            {
                bChange = true;
            }
            m_TopCollision = oData;
            if (bChange)
            {
                UpdateCylinder();
            }
        }
        /// <summary>
        /// Wraps a pick result as point-type face data with angle 60 and sends it through the
        /// change-checking overload above.
        /// </summary>
        public void SetTopCollision(PickingInfo oPickInfo)
        {
            HySupportFaceData oData = new HySupportFaceData(oPickInfo.Model as Hy3DPrintModel, oPickInfo.HitFace, HySupportFaceData.HySupportDataType.SUPPORT_DATA_POINT, oPickInfo.PickPoint, 60.0f, true);
            SetTopCollision(oData);
        }

        /// <summary>
        /// Reports the origin while the support has no parent or no top collision.
        /// </summary>
        public RHVector3 TopPosition
        {
            get
            {
                if ((Parent == null) || (TopCollision == null))
                {
                    return new RHVector3(0, 0, 0);
                }
                return TopCollision.LocalPosition;
            }
        }
        public RHVector3 BottomPosition
        {
            get
            {
                if ((Parent == null) || (BottomCollision == null))
                {
                    return new RHVector3(0, 0, 0);
                }
                return BottomCollision.LocalPosition;
            }
        }
        /// <summary>
        /// Keeps TopCollision the higher of the two by bed Z. When they are reversed, new face data
        /// are built from each world position and swapped, so the previous objects are no longer
        /// held by this support.
        /// </summary>
        private void CheckTopDownOrder()
        {
            if (TopCollision.BedPosition.Z < BottomCollision.BedPosition.Z)
            {
                HySupportFaceData oData1 = new HySupportFaceData(
                    TopCollision.TargetModel, TopCollision.FaceID, TopCollision.SupportDataType, TopCollision.WorldPosition, TopCollision.Angle, true);
                HySupportFaceData oData2 = new HySupportFaceData(
                    BottomCollision.TargetModel, BottomCollision.FaceID, BottomCollision.SupportDataType, BottomCollision.WorldPosition, BottomCollision.Angle, true);

                m_TopCollision = oData2;
                m_BottomCollision = oData1;

            }
        }

        /// <summary>
        /// When the top collision lies on another support, adds a non-pickable sphere of middle
        /// radius at that point as a joint and retags the top data as a link carrying a copy of
        /// oNormal.
        /// </summary>
        private void LinkSupport(
            HySupportFaceData oTopCollision, HySupportFaceData oBottomCollision, RHVector3 oNormal)
        {
            if (oTopCollision.TargetModel is Hy3DSupport)
            {
                Hy3DSphere oLink = new Hy3DSphere(
                    this.Context, this.Name + "Linker", m_MiddleRadius, 15);
                oLink.Pickable = false;
                // 미들 위치를 탑의 위치를 사용한다.
                oLink.Position = new RHVector3(oTopCollision.LocalPositionWithOffset);
                oLink.Mesh.SetColor(this.m_Color);
                this.AddChild(oLink);
                oTopCollision.SetDataType(HySupportFaceData.HySupportDataType.SUPPORT_DATA_LINK);
                oTopCollision.Normal = new RHVector3(oNormal);
            }
            if (oBottomCollision.TargetModel is Hy3DSupport)
            {
                Hy3DSphere oLink = new Hy3DSphere(
                    this.Context, this.Name + "Linker", m_MiddleRadius, 15);
                oLink.Pickable = false;
                // 미들 위치를 탑의 위치를 사용한다.
                oLink.Position = new RHVector3(oTopCollision.LocalPositionWithOffset);
                oLink.Mesh.SetColor(this.m_Color);
                this.AddChild(oLink);
                oTopCollision.SetDataType(HySupportFaceData.HySupportDataType.SUPPORT_DATA_LINK);
                oTopCollision.Normal = new RHVector3(oNormal);
            }
 
        }
        protected void UpdateCylinder()
        {
            // No top collision: draw the default upright column from the origin downward using
            // m_Height.
            if ((TopCollision == null))
            {
                MakeSupportByMeshStatic(m_BottomRadius, m_MiddleRadius, m_TopRadius, m_Height, DEFAULT_SIDES);
                return;
            }
            if (BottomCollision == null)
            {
                Hy3DControl hyContext = Context as Hy3DControl;
                // Missing bottom: move the top point back through the inverse ModelView, flatten
                // it to Z = 0 and transform it forward again, which gives a bed contact straight
                // below the top.
                Matrix4 matInvModelView = Matrix4.Invert(hyContext.ModelView);
                RHVector3 vecWorldPosZero = HyMath.TransformVector(matInvModelView, TopCollision.WorldPosition);
                vecWorldPosZero.Z = 0;
                RHVector3 vecWorldPosBedPosZero = HyMath.TransformVector(hyContext.ModelView, vecWorldPosZero);
                // Stored straight into the field, so this generated bed bottom stays, and later
                // rebuilds skip this branch.
                m_BottomCollision = new HySupportFaceData(TopCollision.TargetModel, 0, HySupportFaceData.HySupportDataType.SUPPORT_DATA_BED, vecWorldPosBedPosZero, 0, true);

            }
            // Must run after a bottom exists, because it compares both bed Z values.
            CheckTopDownOrder();
            
            RHVector3 vecTop = TopCollision.WorldPosition;
            RHVector3 vecBottom = BottomCollision.WorldPosition;
            // Both points are moved into the target model's space; their normalized difference is
            // the bottom-to-top direction used to tilt the middle ring.
            vecTop = HyMath.TransformVector(Matrix4.Invert(TargetModel.ModelviewMat), vecTop);
            vecBottom = HyMath.TransformVector(Matrix4.Invert(TargetModel.ModelviewMat), vecBottom);
            RHVector3 vecMiddle = vecTop.Sub(vecBottom);
            vecMiddle.NormalizeSafe();
           
           
            // The middle point is the average of the two world positions, moved into model space,
            // and becomes a dummy collision whose normal is that bottom-to-top direction.
            RHVector3 vec = TopCollision.WorldPosition.Add(BottomCollision.WorldPosition);
            vec = vec.Div(2);
            RHVector3 vecWorldPos = HyMath.TransformVector(Matrix4.Invert(TargetModel.ModelviewMat), vec);
            float fDistanceFromZero = vecWorldPos.Distance(new RHVector3(0, 0, 0));

            float fMiddleOffsetX = 0;
            float fMiddleOffsetY = 0;
            RHVector3 vecWorldPos2 = new RHVector3(vecWorldPos.X + fMiddleOffsetX, vecWorldPos.Y + fMiddleOffsetY, vecWorldPos.Z);

		    m_MiddleCollision = new HySupportFaceData(TargetModel, 0, HySupportFaceData.HySupportDataType.SUPPORT_DATA_DUMMY, vecWorldPos2, 0, false);
		    m_MiddleCollision.Normal = vecMiddle;
            // Straight distance between the local contact points; it also sets the taper length in
            // the mesh builder.
            m_Height = TopCollision.LocalPosition.Distance(BottomCollision.LocalPosition);
            MakeSupportWithCollisionInfo(m_BottomRadius, m_MiddleRadius, m_TopRadius, m_Height, DEFAULT_SIDES);
            return;
        }

        /// <summary>
        /// Builds the column between the contact points in model space, found by taking each world
        /// position through the inverse of TargetModel.ModelviewMat and adding CenterOffset. Pieces
        /// are the top disk, top-middle ring, a ring at the middle collision, bottom-middle ring
        /// and foot disk, stitched by MakeBody. The output is the foot disk, then the bodies in
        /// build order, then the top disk.
        /// </summary>
        private void MakeSupportWithCollisionInfo(float fBottomRadius, float fMiddleRadius, float fTopRadius, float fHeight, int nSides)
        {
		    float[] arrVertices = null;
            float[] arrBody = null;
            List<float[]> arrMakedBody = new List<float[]>();
            int nBodyLength = 0;
            RHVector3 pCenter;

            // parameter to control body height.
		    float fOffset = (fHeight - (fHeight * m_BodyRatio)) * 0.5f;

            // Example: height 4 gives 0.4, and height 20 gives 2.0, which is capped to 1.0.
            if (fOffset > EDGE_MAX_HEIGHT)
            {
                fOffset = EDGE_MAX_HEIGHT;
            }

            // fForward alternates between rings built in a row, so neighbouring rings have
            // opposite vertex order; MakeCircle swaps the two rim angles when it is false.
            bool fForward = true;
            // top collision object of support..
            Matrix4 matInvModel = Matrix4.Invert(TargetModel.ModelviewMat);
            // The top disk is built here while m_HeightOffset still holds its value from before
            // this rebuild.
            pCenter = HyMath.TransformVector(matInvModel, TopCollision.WorldPosition).Add(TargetModel.CenterOffset);
            float[] arrTop = MakeCircle(fTopRadius, nSides, CircleType.TOP_TOP, pCenter, fForward);

            // make rotate matrix for surface normal.
            RHVector3 vecCenter = new RHVector3().Sub(pCenter);
            // vecCenter is the negated center, so RotateVertices turns each vertex about pCenter
            // rather than about the model origin.
            RotateVertices(ref arrTop, vecCenter, TopCollision.GetNormalRotateMatrix(false));


            // collision position.
            fForward = !fForward;
            // Stored before the bottom ring's MakeCircle call reads it, because BOTTOM_BOTTOM
            // raises its Z by m_HeightOffset. The gap that the top ring used is put back after
            // the bottom ring, so the next rebuild lowers the top by the gap again.
            float fGap = this.m_HeightOffset;
            this.m_HeightOffset = fOffset;
            pCenter.Z -= fOffset;
            float[] arrMiddleTop = MakeCircle(fMiddleRadius, nSides, CircleType.MIDDLE, pCenter, fForward);

            // The top-middle ring turns about the top contact point, not about its own center, so
            // it swings together with the top disk along the contact normal.
            RotateVertices(ref arrMiddleTop, vecCenter, TopCollision.GetNormalRotateMatrix(false));

            // top body
            arrBody = MakeBody(false, nSides, arrMiddleTop, arrTop);
            arrMakedBody.Add(arrBody);
            nBodyLength += arrBody.Length;

            // collision position.
            fForward = !fForward;
            // Bottom-side ring: centered on the bottom contact and raised by the taper length;
            // vecCenter is taken before the raise, so the ring turns about the contact point.
            pCenter = HyMath.TransformVector(matInvModel, BottomCollision.WorldPosition).Add(TargetModel.CenterOffset);
            vecCenter = new RHVector3().Sub(pCenter);
            pCenter.Z += fOffset;
            float realOffsetFMiddleRadius = fMiddleRadius;
            // Bed contacts get a wider ring, so a middle radius of 2.0 becomes 3.0 and the flare
            // toward the foot is broader.
            if (BottomCollision.SupportDataType == HySupportFaceData.HySupportDataType.SUPPORT_DATA_BED)
            {
                realOffsetFMiddleRadius = fMiddleRadius * 1.5f;
            }
            float[] arrMiddleBottom = MakeCircle(realOffsetFMiddleRadius, nSides, CircleType.MIDDLE, pCenter, fForward);
            // Dummy bottoms are not rotated; the others use their normal matrix with the flag set
            // to true.
            if (BottomCollision.SupportDataType != HySupportFaceData.HySupportDataType.SUPPORT_DATA_DUMMY)
            {
                RotateVertices(ref arrMiddleBottom, vecCenter, BottomCollision.GetNormalRotateMatrix(true));
            }

            // bottom collision.
            pCenter = HyMath.TransformVector(matInvModel, BottomCollision.WorldPosition).Add(TargetModel.CenterOffset);
            // SUPPORT_EVERYWHERE ends in a foot as small as the tip, 0.2 instead of 6.0 with the
            // defaults.
            if (m_SupportType == HySupportType.SUPPORT_EVERYWHERE)
            {
                fBottomRadius = fTopRadius;
            }
            fForward = !fForward;
            float[] arrBottom = MakeCircle(fBottomRadius, nSides, CircleType.BOTTOM_BOTTOM, pCenter, fForward);
            this.m_HeightOffset = fGap;

            if (BottomCollision.SupportDataType != HySupportFaceData.HySupportDataType.SUPPORT_DATA_DUMMY)
            {
                RotateVertices(ref arrBottom, vecCenter, BottomCollision.GetNormalRotateMatrix(true));
            }

            // middle to middle
            float[] arrMiddle;

            // UpdateCylinder fills m_MiddleCollision right before calling this method, so here the
            // shaft is split at the midpoint ring. Two copies of that ring with opposite vertex
            // order feed the upper and the lower body.
            if (m_MiddleCollision != null)
            {
                pCenter = HyMath.TransformVector(matInvModel, MiddleCollision.WorldPosition).Add(TargetModel.CenterOffset);
                vecCenter = new RHVector3().Sub(pCenter);
                fForward = true;
                // The ring is placed at LocalPositionWithOffset, while the pivot comes from the
                // world position, so pCenter here only serves to set vecCenter.
                arrMiddle = MakeCircle(fMiddleRadius, nSides, CircleType.MIDDLE, MiddleCollision.LocalPositionWithOffset, fForward);
                RotateVertices(ref arrMiddle, vecCenter, MiddleCollision.GetNormalRotateMatrix(true));

                arrBody = MakeBody(fForward, nSides, arrMiddleTop, arrMiddle);
                arrMakedBody.Add(arrBody);
                nBodyLength += arrBody.Length;

                fForward = !fForward;
                arrMiddle = MakeCircle(fMiddleRadius, nSides, CircleType.MIDDLE, MiddleCollision.LocalPositionWithOffset, fForward);
                RotateVertices(ref arrMiddle, vecCenter, m_MiddleCollision.GetNormalRotateMatrix(true));
                fForward = !fForward;
                arrBody = MakeBody(fForward, nSides, arrMiddle, arrMiddleBottom);
                arrMakedBody.Add(arrBody);
                nBodyLength += arrBody.Length;
                // fForward ends false here, the same value it holds on the else path, so the foot
                // body below has the same orientation either way.
                fForward = !fForward;
            }
            else
            {
                arrBody = MakeBody(true, nSides, arrMiddleTop, arrMiddleBottom);
                arrMakedBody.Add(arrBody);
                nBodyLength += arrBody.Length;
            }
            

            arrBody = MakeBody(fForward, nSides, arrMiddleBottom, arrBottom);
            arrMakedBody.Add(arrBody);
            nBodyLength += arrBody.Length;
            
            // copy the
            int nOffst = 0;
            // With 30 sides each disk is 31 * 9 = 279 floats and each body 31 * 18 = 558, so the
            // copies below fill the array exactly from the foot to the top disk.
            int nBot = arrBottom.Length;
            int nTop = arrTop.Length;

            // make mesh array.
            arrVertices = new float[nBot + nTop + nBodyLength];
            arrBottom.CopyTo(arrVertices, nOffst);
            nOffst += arrBottom.Length;
            foreach (float[] arrAdd in arrMakedBody)
            {
                arrAdd.CopyTo(arrVertices, nOffst);
                nOffst += arrAdd.Length;
            }
            arrTop.CopyTo(arrVertices, nOffst);
            nOffst += arrTop.Length;

            UpdateMesh(Mesh, arrVertices, m_Color);
        }

        /// <summary>
        /// Treats the array as xyz triples. Each one is shifted by oZeroOffset, transformed and
        /// shifted back, so the pivot is -oZeroOffset. Example: with offset (-1,0,0), the point
        /// (2,0,0) is turned as (1,0,0) and then gets 1 added back to X. An identity matrix skips
        /// the loop.
        /// </summary>
        private void RotateVertices(ref float[] arrVertices, RHVector3 oZeroOffset, Matrix4 matRotationMatrix)
        {
            if (!matRotationMatrix.Equals(Matrix4.Identity))
            {
                for (int i = 0; i < arrVertices.Length; i += 3)
                {
                    RHVector3 now = new RHVector3(arrVertices[i] + oZeroOffset.X, arrVertices[i + 1] + oZeroOffset.Y, arrVertices[i + 2] + oZeroOffset.Z);
                    RHVector3 rotated = HyMath.TransformVector(matRotationMatrix, now);
                    arrVertices[i]= rotated.X - oZeroOffset.X;
                    arrVertices[i+1] = rotated.Y - oZeroOffset.Y;
                    arrVertices[i+2] = rotated.Z - oZeroOffset.Z;
                }
            }
        }

        /// <summary>
        /// Same layout as the collision version, but upright along -Z from the origin and with no
        /// rotation or midpoint ring. The top disk is at 0, the rings at -fOffset and -fHeight +
        /// fOffset, and the foot at -fHeight. Height 5 puts the rings at -0.5 and -4.5 and the foot
        /// at -5.
        /// </summary>
        private void MakeSupportByMeshStatic( 
            float fBottomRadius, float fMiddleRadius, float fTopRadius, float fHeight, int nSides)
        {
		    float[] arrVertices = null;
            float[] arrBody = null;
            List<float[]> arrMakedBody = new List<float[]>();
            int nBodyLength = 0;
            RHVector3 pCenter;

            
            // parameter to control body height.
		    float fOffset = (fHeight - (fHeight * m_BodyRatio)) * 0.5f;

            if (fOffset > EDGE_MAX_HEIGHT)
            {
                fOffset = EDGE_MAX_HEIGHT;
            }

            bool fForward = true;
            // top collision object of support..
            pCenter = new RHVector3(0, 0, 0);
            float[] arrTop = MakeCircle(fTopRadius, nSides, CircleType.TOP_TOP, pCenter, fForward);
            

            // collision position.
            fForward = !fForward;
            pCenter = new RHVector3(0, 0, -fOffset);
            float[] arrMiddleTop = MakeCircle(fMiddleRadius, nSides, CircleType.MIDDLE, pCenter, fForward);


            // top body
            arrBody = MakeBody(false, nSides, arrMiddleTop, arrTop);
            arrMakedBody.Add(arrBody);
            nBodyLength += arrBody.Length;


            // collision position.
            fForward = !fForward;
            pCenter = new RHVector3(0, 0, -fHeight + fOffset);
            float[] arrMiddleBottom = MakeCircle(fMiddleRadius, nSides, CircleType.MIDDLE, pCenter, fForward);



            // bottom collision.
            pCenter = new RHVector3(0, 0, -fHeight);
            if (m_SupportType == HySupportType.SUPPORT_EVERYWHERE)
            {
                fBottomRadius = fTopRadius;
            }
            fForward = !fForward;
            float[] arrBottom = MakeCircle(fBottomRadius, nSides, CircleType.BOTTOM_BOTTOM, pCenter, fForward);
        
            // The shaft body and then the foot taper follow the top taper, giving three bodies
            // between the foot disk and the top disk.
            arrBody = MakeBody(true, nSides, arrMiddleTop, arrMiddleBottom);
            arrMakedBody.Add(arrBody);
            nBodyLength += arrBody.Length;
            arrBody = MakeBody(fForward, nSides, arrMiddleBottom, arrBottom);
            arrMakedBody.Add(arrBody);
            nBodyLength += arrBody.Length;
        

            // copy the
            int nOffst = 0;
            int nBot = arrBottom.Length;
            int nTop = arrTop.Length;

            // make mesh array.
            arrVertices = new float[nBot + nTop + nBodyLength];
            arrBottom.CopyTo(arrVertices, nOffst);
            nOffst += arrBottom.Length;
            foreach(float[] arrAdd in arrMakedBody)
            {
                arrAdd.CopyTo(arrVertices, nOffst); 
                nOffst += arrAdd.Length;
            }
            arrTop.CopyTo(arrVertices, nOffst);
            nOffst += arrTop.Length;
            
           UpdateMesh(Mesh, arrVertices, m_Color);
        }
        /// <summary>
        /// Writes one fan triangle per step as nine floats: the center, the point at the first
        /// angle, then the point at the second angle. For 30 sides the 45..405 loop gives 31
        /// triangles, matching the (nSides + 1) * 9 allocation; the last one covers the same span
        /// as the first. isOdd false swaps the two angles and so reverses each triangle. nOffset
        /// and arrVertices let a caller write into an existing array.
        /// </summary>
        private float[] MakeCircle(float fRadius, int nSides, CircleType eCircleType, RHVector3 oCenter, bool isOdd, int nOffset = 0, float[] arrVertices = null)
        {
            float[] returnArray = null;
            // if there is no array call me,
            if (arrVertices == null)
            {
                returnArray = new float[(nSides + 1) * 3 * 3];
            }
            else
            {
                returnArray = arrVertices;
            }
		    int nIndex = nOffset;
            // 360의 간격으로 nSides 개수 만큼 count가 세어 진다.s
            for (int iCount = 45; iCount <= 405; iCount += 360 / nSides, nIndex += 9)
            {
                float fFistAngle = 0.0f;
                float fSecondAngle = 0.0f;

                if (isOdd)
                {
				    fFistAngle = iCount * (float)Math.PI / 180.0f;							// 시작각도
                    fSecondAngle = (iCount + 360 / nSides) * (float)Math.PI / 180.0f;	// 다음각도
                }
                else
                {
                    fFistAngle = (iCount + 360 / nSides) * (float)Math.PI / 180.0f;
                    fSecondAngle = iCount * (float)Math.PI / 180.0f; 	
                }

                switch (eCircleType){

                    // The top disk sits m_HeightOffset below its center on all three vertices.
                    case CircleType.TOP_TOP:
                        // Upper
                        returnArray[nIndex + 0] = oCenter.X;													// 시작지점 센터위치 X
                        returnArray[nIndex + 1] = oCenter.Y;													// Y
                        returnArray[nIndex + 2] = oCenter.Z  - m_HeightOffset;													// Z
                        returnArray[nIndex + 3] = (float)Math.Cos(fFistAngle) * fRadius + oCenter.X;			// 시작각도의 위치 X
                        returnArray[nIndex + 4] = (float)Math.Sin(fFistAngle) * fRadius + oCenter.Y;			// Y
                        returnArray[nIndex + 5] = oCenter.Z  - m_HeightOffset;													// Z
                        returnArray[nIndex + 6] = (float)Math.Cos(fSecondAngle) * fRadius + oCenter.X;			// 시작다음각도의 위치 X
                        returnArray[nIndex + 7] = (float)Math.Sin(fSecondAngle) * fRadius + oCenter.Y;			// Y
                        returnArray[nIndex + 8] = oCenter.Z  - m_HeightOffset;													// Z

                        break;
                    case CircleType.MIDDLE:
                        // Upper
                        returnArray[nIndex + 0] = oCenter.X;													// 시작지점 센터위치 X
                        returnArray[nIndex + 1] = oCenter.Y;													// Y
                        returnArray[nIndex + 2] = oCenter.Z;													// Z
                        returnArray[nIndex + 3] = (float)Math.Cos(fFistAngle) * fRadius + oCenter.X;			// 시작각도의 위치 X
                        returnArray[nIndex + 4] = (float)Math.Sin(fFistAngle) * fRadius + oCenter.Y;			// Y
                        returnArray[nIndex + 5] = oCenter.Z;													// Z
                        returnArray[nIndex + 6] = (float)Math.Cos(fSecondAngle) * fRadius + oCenter.X;			// 시작다음각도의 위치 X
                        returnArray[nIndex + 7] = (float)Math.Sin(fSecondAngle) * fRadius + oCenter.Y;			// Y
                        returnArray[nIndex + 8] = oCenter.Z;													// Z

                        break;
                    case CircleType.BOTTOM_BOTTOM:
                        returnArray[nIndex + 0] = oCenter.X;													// 시작지점 센터위치 X
                        returnArray[nIndex + 1] = oCenter.Y;													// Y
                        // Only SUPPORT_EVERYWHERE feet are lifted by m_HeightOffset; during a
                        // collision rebuild that value is the taper length.
                        if (m_SupportType == HySupportType.SUPPORT_EVERYWHERE)
                            returnArray[nIndex + 2] = oCenter.Z  + m_HeightOffset;														// Z
                        else
                            returnArray[nIndex + 2] = oCenter.Z;														// Z
                        returnArray[nIndex + 3] = (float)Math.Cos(fFistAngle) * fRadius + oCenter.X;			// 시작각도의 위치 X
                        returnArray[nIndex + 4] = (float)Math.Sin(fFistAngle) * fRadius + oCenter.Y;			// Y
                        if (m_SupportType == HySupportType.SUPPORT_EVERYWHERE)
                            returnArray[nIndex + 5] = oCenter.Z  + m_HeightOffset;														// Z
                        else
                            returnArray[nIndex + 5] = oCenter.Z ;														// Z
                        returnArray[nIndex + 6] = (float)Math.Cos(fSecondAngle) * fRadius + oCenter.X;			// 시작다음각도의 위치 X
                        returnArray[nIndex + 7] = (float)Math.Sin(fSecondAngle) * fRadius + oCenter.Y;			// Y
                        if (m_SupportType == HySupportType.SUPPORT_EVERYWHERE)
                            returnArray[nIndex + 8] = oCenter.Z  + m_HeightOffset;														// Z
                        else
                            returnArray[nIndex + 8] = oCenter.Z ;														// Z
                        // below
                        break;
                }
            }
            return returnArray;
        }
        /// <summary>
        /// Joins two MakeCircle rings into a strip of two triangles (18 floats) per side, using
        /// only the rim points at offsets 3..5 and 6..8 of each ring triangle and never the
        /// centers. Side i reads ring triangle i, 9 floats apart, and writes at 18 * i. Compared
        /// with the false path, bReverse swaps the second and third vertex of each triangle. The
        /// array holds nSlides + 1 quads while the loop fills nSlides, so the last 18 floats stay
        /// zero.
        /// </summary>
        private float[] MakeBody(bool bReverse, int nSlides, float[] arrBottom, float[] arrTop, int nOffsetBottom = 0, int nOffsetTop = 0, int nOffset = 0, float[] arrVertices = null)
        {
		    float[] returnArray = null;
            // if there is no array call me,
            if (arrVertices == null)
            {
                returnArray = new float[(nSlides + 1) * 2 * 9];
            }
            else
            {
                returnArray = arrVertices;
            }
		    if (bReverse)
		    {
				int i = 0;
				int j = nOffset;
				int iOffsetFrom = 0;
                for (; i < nSlides; i++)
                {
                    // Down
                    returnArray[j + 0] = arrBottom[iOffsetFrom + nOffsetBottom + 6];
                    returnArray[j + 1] = arrBottom[iOffsetFrom + nOffsetBottom + 7];
                    returnArray[j + 2] = arrBottom[iOffsetFrom + nOffsetBottom + 8];
                    returnArray[j + 6] = arrBottom[iOffsetFrom + nOffsetBottom + 3];
                    returnArray[j + 7] = arrBottom[iOffsetFrom + nOffsetBottom + 4];
                    returnArray[j + 8] = arrBottom[iOffsetFrom + nOffsetBottom + 5];
                    returnArray[j + 3] = arrTop[iOffsetFrom + nOffsetTop + 3];
                    returnArray[j + 4] = arrTop[iOffsetFrom + nOffsetTop + 4];
                    returnArray[j + 5] = arrTop[iOffsetFrom + nOffsetTop + 5];
                    // Upper
                    returnArray[j + 9] = arrTop[iOffsetFrom + nOffsetTop + 6];
                    returnArray[j + 10] = arrTop[iOffsetFrom + nOffsetTop + 7];
                    returnArray[j + 11] = arrTop[iOffsetFrom + nOffsetTop + 8];

                    returnArray[j + 15] = arrTop[iOffsetFrom + nOffsetTop + 3];
                    returnArray[j + 16] = arrTop[iOffsetFrom + nOffsetTop + 4];
                    returnArray[j + 17] = arrTop[iOffsetFrom + nOffsetTop + 5];
                    returnArray[j + 12] = arrBottom[iOffsetFrom + nOffsetBottom + 3];
                    returnArray[j + 13] = arrBottom[iOffsetFrom + nOffsetBottom + 4];
                    returnArray[j + 14] = arrBottom[iOffsetFrom + nOffsetBottom + 5];
                    j = j + 18;
                    iOffsetFrom = iOffsetFrom + 9;
                }
            }
		    else
            {
			    int i = 0;
			    int j = nOffset;
			    int iOffsetFrom = 0;
			    for (; i < nSlides; i++)
			    {
				    // Down
				    returnArray[j + 0] = arrBottom[iOffsetFrom + nOffsetBottom + 6];
				    returnArray[j + 1] = arrBottom[iOffsetFrom + nOffsetBottom + 7];
				    returnArray[j + 2] = arrBottom[iOffsetFrom + nOffsetBottom + 8];
				    returnArray[j + 3] = arrBottom[iOffsetFrom + nOffsetBottom + 3];
				    returnArray[j + 4] = arrBottom[iOffsetFrom + nOffsetBottom + 4];
				    returnArray[j + 5] = arrBottom[iOffsetFrom + nOffsetBottom + 5];
				    returnArray[j + 6] = arrTop[iOffsetFrom + nOffsetTop + 3];
				    returnArray[j + 7] = arrTop[iOffsetFrom + nOffsetTop + 4];
				    returnArray[j + 8] = arrTop[iOffsetFrom + nOffsetTop + 5];

				    // Upper
				    returnArray[j + 9]  = arrTop[iOffsetFrom + nOffsetTop + 6];
				    returnArray[j + 10] = arrTop[iOffsetFrom + nOffsetTop + 7];
				    returnArray[j + 11] = arrTop[iOffsetFrom + nOffsetTop + 8];

				    returnArray[j + 12] = arrTop[iOffsetFrom + nOffsetTop + 3];
				    returnArray[j + 13] = arrTop[iOffsetFrom + nOffsetTop + 4];
				    returnArray[j + 14] = arrTop[iOffsetFrom + nOffsetTop + 5]; 
				    returnArray[j + 15] = arrBottom[iOffsetFrom + nOffsetBottom + 3];
				    returnArray[j + 16] = arrBottom[iOffsetFrom + nOffsetBottom + 4];
				    returnArray[j + 17] = arrBottom[iOffsetFrom + nOffsetBottom + 5];
				    j = j + 18;
				    iOffsetFrom = iOffsetFrom + 9;
			    }
            }    
            return returnArray;
        }

        private void UpdateMesh(Hy3DMesh oMesh, float[] arrVertices, Hy3DColor oColor)
        {
            // Replaces the mesh contents with plain triangles from the float array, then rebuilds
            // the normals and applies the color.
            oMesh.DrawMode = BeginMode.Triangles;
            oMesh.SetVertices(arrVertices);
            oMesh.MakeNormal();
            oMesh.SetColor(oColor);
        }
        

        /// <summary>
        /// Supports override Land with no action.
        /// </summary>
        public override void Land()
        {

        }
    }
}
