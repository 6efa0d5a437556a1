/*
 * Creates the supports for a target model from a list of support points and holds them as
 * children. The constructor indexes the model's own support data in a 3-D KD-tree by local
 * position, then runs Update_byCollision. For each point it either hangs a support from a nearby
 * base support whose face passes the angle check, or makes a new base support reaching down along
 * Z. Created supports are named by their data's hash code, and the data are flagged as base or
 * close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using KDTree;
using OpenTK;
using OpenTK.Graphics;
using Cubicreator.Properties;
using Cubicreator.UICore;
using HyDraw;

namespace Cubicreator.Engine3D.Model3D.ModelTemplate3D
{
    using PathInt = List<HyVertex>;

    public class Hy3DSupportEx : Hy3DPrintModel
    {

        /// <summary>
        /// Progress callback with the sender, the created support, the current index and the total
        /// count; every call here passes null for the support.
        /// </summary>
        public delegate void EventModelCreate(object sender, Hy3DSupport oSupport, int nIndex, int nMax);
        #region const properties

        private const float DEFAULT_FIRST_BODY_HEIGHT = 5.0f;
        private const float DEFAULT_RADIUS_TOP = 0.2f;
        private const float DEFAULT_RADIUS_MIDDLE = 1.0f;
        private const float DEFAULT_RADIUS_BOTTOM = 3.0f;
        private const float DEFAULT_BASE_SUPPORT_SPACE = 10.0f;

        #endregion



        #region private properties

        private EventModelCreate OnModelCreate;

        #endregion

        /// <summary>
        /// The KD-tree is filled from oTargetModel.SupportDataArray, not from arrData, so
        /// neighbours are found only among the model's own points.
        /// </summary>
        public Hy3DSupportEx(object context, string name, Hy3DPrintModel oTargetModel, List<HySupportFaceData> arrData, EventModelCreate oListener = null)
            : base(context, name, 0)
        {
            this.TargetModel = oTargetModel;
            this.SupportDataArray = arrData;
            this.KDTreeForSupport = new KDTree<HySupportFaceData>(3);
            foreach (HySupportFaceData oData in oTargetModel.SupportDataArray)
            {
                KDTreeForSupport.AddPoint(new double[] { oData.LocalPosition.X, oData.LocalPosition.Y, oData.LocalPosition.Z }, oData);
            }
            OnModelCreate = oListener;
            Update_byCollision();
        }

        /// <summary>
        /// Finds the foot by asking the manager for the crossing straight down in Z from the
        /// point's world position, builds the support, and flags the data as base so later points
        /// can attach to it.
        /// </summary>
        private Hy3DSupport MakeSupportBaseType(HySupportFaceData oBaseData)
        {
            RHVector3 vWorldPos = HyMath.TransformVector(TargetModel.ModelviewMat, oBaseData.LocalPosition);
            HySupportFaceData oBottomCollision = HySupportManager.GetInstance().CheckCrossPointFromZ(TargetModel, vWorldPos);
            String sKey = oBaseData.GetHashCode().ToString();
            Hy3DSupport oSupport = HySupportManager.GetInstance().CreateSupport(Context as Hy3DControl, TargetModel, oBaseData, oBottomCollision);
            oSupport.SetName(sKey);
            oBaseData.SupportObject = oSupport;
            oBaseData.IsBaseData = true;
            AddChild(oSupport);
            return oSupport;
        }
        /// <summary>
        /// Reuses the neighbour support's BottomCollision object as the new bottom. The object is
        /// shared, so retargeting it to oCloseSupport also shows through that support.
        /// </summary>
        private Hy3DSupport MakeSupportClose(Hy3DSupport oCloseSupport, HySupportFaceData oCloseData)
        {
            RHVector3 vWorldPos = HyMath.TransformVector(TargetModel.ModelviewMat, oCloseData.LocalPosition);
           
            HySupportFaceData oBottomCollision = oCloseSupport.BottomCollision;
            // 중요한 부분 그래야 alpha 값을 뽑게 된다.
            oBottomCollision.SetTargetModel(oCloseSupport);

            String sKey = oCloseData.GetHashCode().ToString();
            Hy3DSupport oSupport = HySupportManager.GetInstance().CreateSupport(Context as Hy3DControl, TargetModel, oCloseData, oBottomCollision);
            oSupport.SetName(sKey);
            oCloseData.SupportObject = oSupport;
            oCloseData.IsCloseData = true;
            AddChild(oSupport);
            return oSupport;
        }

        /// <summary>
        /// Reports whether any search result is base data, then resets the enumerator so the caller
        /// can walk the same results again.
        /// </summary>
        private bool IsThereBaseSupport(KDTree.NearestNeighbour<HySupportFaceData> oKDTree)
        {
            bool isThere = false;
            while (oKDTree.MoveNext())
            {
                HySupportFaceData oData = oKDTree.Current;
                if (oData.IsBaseData)
                {
                    isThere = true;
                    break;
                }
            }
            oKDTree.Reset();
            return isThere;
        }
        
        /// <summary>
        /// Makes a base support for every point without neighbour checks and tells the listener
        /// after each one.
        /// </summary>
        private void Update_bySimple()
        {
            if ((TargetModel == null) || (SupportDataArray == null) || (SupportDataArray.Count == 0))
            {
                return;
            }
            for (int i = 0; i < SupportDataArray.Count; i++)
            {
                HySupportFaceData oData = SupportDataArray[i];
                RHVector3 vec = oData.LocalPosition;

                MakeSupportBaseType(oData);
                if (OnModelCreate != null)
                {
                    OnModelCreate(this, null, i, SupportDataArray.Count);
                }
            }
        }
        /// <summary>
        /// 이 방식으로 사용 서포트 생성한다.
        /// </summary>
        private void Update_byCollision()
        {
            if ((TargetModel == null) || (SupportDataArray == null) || (SupportDataArray.Count == 0))
            {
                return;
            }
            float angle;
            for (int i = 0; i < SupportDataArray.Count; i++)
            {
                HySupportFaceData oData = SupportDataArray[i];
                RHVector3 vec = oData.LocalPosition;
                Hy3DSupport oNewSupport = null;
                // The listener is told before the point is processed, with a null support.
                if (OnModelCreate != null)
                {
                    OnModelCreate(this, null, i, SupportDataArray.Count);
                }
                
                // Asks the KD-tree for up to 3 neighbours with a threshold of 10.0. A neighbour
                // counts only once MakeSupportBaseType has flagged it as base data. Each one that
                // also passes CheckLimitAngle against the base normal gets its own close support,
                // so one point can produce several, and oNewSupport keeps the last.
                KDTree.NearestNeighbour<HySupportFaceData> oKDTree = KDTreeForSupport.NearestNeighbors(new double[] { oData.LocalPosition.X, oData.LocalPosition.Y, oData.LocalPosition.Z }, 
                        3, 10.0);
                while (oKDTree.MoveNext())
                {
                    HySupportFaceData oCheck = oKDTree.Current;
                    if (oCheck.IsBaseData)
                    {
                        angle = 0;
                        
                        RHVector3 vOriginal = Hy3DUtil.GenerateBaseNormal(oCheck.TargetModel, false);
                        if(HySupportManager.CheckLimitAngle(oCheck.Pos1, oCheck.Pos2, oCheck.Pos3, vOriginal, out angle))
                        {
                            oNewSupport = MakeSupportClose(oCheck.SupportObject, oData);
                        }

                    }
                }
                // Falls back to a base support only when no close support was made and the point
                // is not already flagged, so a point that is itself base data is not rebuilt.
                if ((oNewSupport == null) && (!oData.IsBaseData) && (!oData.IsCloseData))
                {
                    oNewSupport = MakeSupportBaseType(oData);
                }
            }
        }
        private System.Collections.Generic.List<HySupportFaceData> SupportDataArray {
            get;
            set;
        }
        private Hy3DPrintModel TargetModel {
            get;
            set;
        }
        private KDTree.KDTree<HySupportFaceData> KDTreeForSupport { get; set; }
    }
}
