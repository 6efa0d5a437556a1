using System.Collections.Generic;
using System.Windows.Forms;
using OpenTK;
using KDTree;
using Cubicreator.Engine3D.Model3D.ModelTemplate3D;
using Cubicreator.Properties;
using Cubicreator.UICore;
using Velvovik.WinFormsUI.Profile;

namespace Cubicreator.Engine3D.Model3D
{
    /// <summary>
    /// The manual support editor in the scene. While it runs it takes the 3D control's clicks: by
    /// the support type a click drops a pillar from the model to what lies below (guide), from all
    /// overhang points inside the selecter sphere (semi auto), or joins two picked points
    /// (everywhere). It also finds a model's overhang points and builds, edits and clears the
    /// automatic supports from them. Its own children (the ghost point and the selecter) are drawn
    /// in bed coordinates.
    /// </summary>
    public class Hy3DSupportView : Hy3DModel
    {
        /// <summary>
        /// Least distance between two generated support points, and the least height above the bed
        /// for a face to need support.
        /// </summary>
        private const float AUTO_SUPPORT_SPACE = 3.0f;
        private const float AUTO_SUPPORT_MIN_HEIGHT = 0.5f;

        private Hy3DControl m_Ctrl;
        private Hy3DSupportControlPoint m_Ghost;
        private Hy3DSphere m_Selecter;
        private Hy3DSupportControlPoint m_Focused;

        public Hy3DSupportView(Hy3DControl oCtrl, string name)
            : base(oCtrl, name)
        {
            m_Ctrl = oCtrl;
            m_Ghost = new Hy3DSupportControlPoint(oCtrl, null);
            m_Ghost.Pickable = false;
            m_Ghost.Visible = false;
            m_Selecter = new Hy3DSphere(oCtrl, "Selecter", Settings.Default.Support_Sphere_Size, 15);
            m_Selecter.Visible = false;
            AddChild(m_Ghost);
            AddChild(m_Selecter);
        }

        #region Editor session
        public void Start(Hy3DControl oCtrl)
        {
            m_Ctrl = oCtrl;
            oCtrl.EventMouseDown += OnMouseDown;
            oCtrl.EventMouseMove += OnMouseMove;
            HySupportManager.GetInstance().IsEditMode = true;
            HySupportManager.GetInstance().ClearCollisionData();
        }

        public void End(Hy3DControl oCtrl)
        {
            oCtrl.EventMouseDown -= OnMouseDown;
            oCtrl.EventMouseMove -= OnMouseMove;
            HySupportManager.GetInstance().IsEditMode = false;
            HySupportManager.GetInstance().ClearCollisionData();
            m_Ghost.Visible = false;
            m_Selecter.Visible = false;
            foreach (Hy3DPrintModel oModel in oCtrl.Get3DView().GetPrintModels(false))
            {
                RemoveControlPoints(oModel);
            }
        }

        public void SetSelecterRadius(float fRadius)
        {
            m_Selecter.Radious = fRadius;
        }

        /// <summary>
        /// Only print models and supports take supports; a pedestal or a control point does not.
        /// </summary>
        private static Hy3DPrintModel GetTarget(Hy3DEventArg e)
        {
            if (e.arg is Hy3DPedestal) return null;
            return e.arg as Hy3DPrintModel;
        }

        private bool OnMouseMove(object sender, Hy3DEventArg e)
        {
            Hy3DPrintModel oModel = GetTarget(e);
            HySupportType eType = HySupportManager.GetInstance().SupportType;
            // Face normals help to pick both ends of a support between two surfaces.
            m_Ctrl.VisibleNormal = (eType == HySupportType.SUPPORT_EVERYWHERE);
            m_Ctrl.UpdateDisplayNormal(new Hy3DColor(HyMiretoConstant.Theme.MODEL_NORMAL), (oModel == null || eType != HySupportType.SUPPORT_EVERYWHERE) ? null : e);

            if (m_Focused != null) m_Focused.Focused = false;
            m_Focused = e.arg as Hy3DSupportControlPoint;
            if (m_Focused != null) m_Focused.Focused = true;

            // The ghost shows where a click puts the top of a support.
            PickingInfo pi = null;
            if (oModel != null && e.button == MouseButtons.None && eType != HySupportType.SUPPORT_AUTO)
            {
                pi = m_Ctrl.FastPickingModelCollision(e, oModel);
            }
            m_Ghost.Visible = (pi != null && pi.Model != null);
            m_Selecter.Visible = m_Ghost.Visible && eType == HySupportType.SUPPORT_SEMI_AUTO;
            if (m_Ghost.Visible)
            {
                RHVector3 oBed = HyMath.TransformVector(Matrix4.Invert(m_Ctrl.ModelView), pi.PickPoint);
                m_Ghost.Position = oBed;
                m_Selecter.Position = new RHVector3(oBed);
            }
            m_Ctrl.Invalidate(false);
            return false;
        }

        private bool OnMouseDown(object sender, Hy3DEventArg e)
        {
            if (e.button != MouseButtons.Left || Control.ModifierKeys != Keys.None) return false;
            HySupportManager oManager = HySupportManager.GetInstance();

            // In the edit of automatic supports a click on a point drops that point.
            Hy3DSupportControlPoint oPoint = e.arg as Hy3DSupportControlPoint;
            if (oPoint != null)
            {
                Hy3DPrintModel oOwner = (Hy3DPrintModel)oPoint.Parent;
                oOwner.SupportDataArray.Remove(oPoint.SupportData);
                oOwner.RemoveChild(oPoint);
                m_Ctrl.Invalidate(false);
                return true;
            }

            Hy3DPrintModel oModel = GetTarget(e);
            if (oModel == null) return false;
            if (oModel is Hy3DSupport && oManager.SupportType != HySupportType.SUPPORT_EVERYWHERE)
            {
                Hy3DView oView = m_Ctrl.Get3DView();
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT,
                    new object[] { oView, oView.GetSelectedModels(), new List<Hy3DPrintModel> { oModel }, false });
                return true;
            }

            PickingInfo pi = m_Ctrl.FastPickingModelCollision(e, oModel);
            if (pi.Model == null) return false;

            switch (oManager.SupportType)
            {
                case HySupportType.SUPPORT_EVERYWHERE:
                    // The first click gives the top, the second the bottom.
                    if (oManager.TopCollisionData == null)
                    {
                        oManager.SetTopCollisionData(pi);
                        return true;
                    }
                    oManager.SetBottomCollisionData(pi);
                    if (oManager.BottomCollisionData != null)
                    {
                        AddSupport(GetOwner(oManager.TopCollisionData.TargetModel), oManager.TopCollisionData, oManager.BottomCollisionData);
                    }
                    break;
                case HySupportType.SUPPORT_SEMI_AUTO:
                    {
                        RHVector3 oCenter = HyMath.TransformVector(Matrix4.Invert(oModel.ModelviewMat), pi.PickPoint);
                        bool bAdded = false;
                        foreach (HySupportFaceData oData in GeterateAutoSupport(oModel, 0, 0))
                        {
                            if (oData.LocalPosition.Distance(oCenter) <= m_Selecter.Radious)
                            {
                                AddSupport(oModel, oData, oManager.CheckCrossPointFromZ(oModel, oData.WorldPosition));
                                bAdded = true;
                            }
                        }
                        if (!bAdded)
                        {
                            goto case HySupportType.SUPPORT_GUIDE;
                        }
                    }
                    break;
                case HySupportType.SUPPORT_GUIDE:
                    oManager.SetTopCollisionData(pi);
                    AddSupport(GetOwner(oModel), oManager.TopCollisionData, oManager.CheckCrossPointFromZ(oModel, pi.PickPoint));
                    break;
                default:
                    return false;
            }
            oManager.ClearCollisionData();
            return true;
        }

        /// <summary>
        /// A support picked on another support belongs to the model that one stands on.
        /// </summary>
        private static Hy3DPrintModel GetOwner(Hy3DPrintModel oModel)
        {
            return (oModel is Hy3DSupport) ? ((Hy3DSupport)oModel).TargetModel : oModel;
        }

        /// <summary>
        /// The support is put under the model by the CMD_SUPPORT_ADDED handler, which also keeps it
        /// for undo.
        /// </summary>
        private void AddSupport(Hy3DPrintModel oModel, HySupportFaceData oTop, HySupportFaceData oBottom)
        {
            Hy3DSupport oSupport = HySupportManager.GetInstance().CreateSupport(m_Ctrl, oModel, oTop, oBottom);
            if (oSupport != null)
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SUPPORT_ADDED, new object[] { m_Ctrl, oModel, oSupport });
            }
        }
        #endregion

        #region Supports
        /// <summary>
        /// A new support with the editor's radii; it is not yet put under the model.
        /// </summary>
        public Hy3DSupport CreateSupport(Hy3DControl oCtrl, Hy3DPrintModel oSelected, HySupportFaceData oTopCollision, HySupportFaceData oBottomCollision)
        {
            Settings oSettings = Settings.Default;
            Hy3DSupport oSupport = new Hy3DSupport(oCtrl, oSelected, "Support", new Hy3DColor(HyMiretoConstant.Theme.MANUAL_SUPPORT_NORMAL_COLOR),
                oTopCollision, oBottomCollision, oSettings.Support_V_Top, oSettings.Support_V_Middle, oSettings.Support_V_Bottom);
            // Names must differ, as a support is deleted by name.
            oSupport.SetName(string.Format("{0}::Support{1}", oSelected.Name, oSupport.Id));
            oSupport.SupportType = HySupportManager.GetInstance().SupportType;
            return oSupport;
        }

        /// <summary>
        /// Positions are on the bed; a bottom value is the distance to move the bottom by.
        /// </summary>
        public void UpdateSupport(Hy3DControl oCtrl, Hy3DSupport oSupport, HyCommandType eType, float fValue)
        {
            switch (eType)
            {
                case HyCommandType.CMD_SUPPORT_POSITION_X_CHANGED:
                case HyCommandType.CMD_SUPPORT_POSITION_Y_CHANGED:
                    {
                        HySupportFaceData oTop = oSupport.TopCollision;
                        RHVector3 oBed = oTop.BedPosition;
                        if (eType == HyCommandType.CMD_SUPPORT_POSITION_X_CHANGED) oBed.X = fValue;
                        else oBed.Y = fValue;
                        oSupport.SetTopCollision(new HySupportFaceData(oTop.TargetModel, oTop.FaceID, oTop.SupportDataType,
                            HyMath.TransformVector(oCtrl.ModelView, oBed), oTop.Angle, true));
                    }
                    break;
                case HyCommandType.CMD_SUPPORT_BOTTOM_X_CHANGED:
                case HyCommandType.CMD_SUPPORT_BOTTOM_Y_CHANGED:
                    {
                        RHVector3 oBed = oSupport.BottomCollision.BedPosition;
                        if (eType == HyCommandType.CMD_SUPPORT_BOTTOM_X_CHANGED) oBed.X += fValue;
                        else oBed.Y += fValue;
                        oSupport.SetBottomPosition(oBed);
                    }
                    break;
                case HyCommandType.CMD_SUPPORT_GAP_CHANGED:
                    oSupport.HeightOffset = fValue;
                    break;
                case HyCommandType.CMD_SUPPORT_RADIUS_TOP_CHANGED:
                    oSupport.TopRadius = fValue;
                    break;
                case HyCommandType.CMD_SUPPORT_RADIUS_MIDDLE_CHANGED:
                    oSupport.MiddleRadius = fValue;
                    break;
                case HyCommandType.CMD_SUPPORT_RADIUS_BOTTOM_CHANGED:
                    oSupport.BottomRadius = fValue;
                    break;
            }
            if (oSupport.Parent is Hy3DPrintModel)
            {
                ((Hy3DPrintModel)oSupport.Parent).UpdateBoundary();
            }
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
            oCtrl.Invalidate(false);
        }
        #endregion

        #region Automatic supports
        /// <summary>
        /// Points spread over the faces that overhang more than SUPPORT_ANGLE_LIMIT allows, in model
        /// coordinates, lowest first and at least AUTO_SUPPORT_SPACE apart. Progress runs from
        /// iPhase over iDuration percent.
        /// </summary>
        public HySortedCollection<HySupportFaceData> GeterateAutoSupport(Hy3DPrintModel oModel, int iPhase, int iDuration)
        {
            HySortedCollection<HySupportFaceData> arrData = new HySortedCollection<HySupportFaceData>(
                Comparer<HySupportFaceData>.Create((a, b) => a.LocalPosition.Z.CompareTo(b.LocalPosition.Z)));
            KDTree<HySupportFaceData> oTree = new KDTree<HySupportFaceData>(3);
            RHVector3 vBase = Hy3DUtil.GenerateBaseNormal(oModel, false);
            Matrix4 matBed = oModel.TransformMatrixWithOffset;
            int nFaces = oModel.Mesh.GetTotalFace();
            for (int i = 0; i < nFaces; i++)
            {
                if (iDuration > 0 && i % 1000 == 0)
                {
                    HyStatusManager.GetInstance().UpdateProgress(iPhase + iDuration * i / (double)nFaces, "Geterate Auto Support", "");
                }
                RHVector3 p1, p2, p3;
                float fAngle;
                if (!oModel.Mesh.GetFaceVertices((uint)i, out p1, out p2, out p3) || !HySupportManager.CheckLimitAngle(p1, p2, p3, vBase, out fAngle))
                {
                    continue;
                }
                // The face is cut into n x n small triangles whose longest side is AUTO_SUPPORT_SPACE or a
                // little more; the centres of those turned as the face is are its points (a small face:
                // its centre).
                float fLongest = System.Math.Max(p1.Distance(p2), System.Math.Max(p2.Distance(p3), p3.Distance(p1)));
                int n = System.Math.Max(1, (int)(fLongest / AUTO_SUPPORT_SPACE));
                for (int k = 0; k < n * n; k++)
                {
                    if (k / n + k % n >= n)
                    {
                        continue;
                    }
                    RHVector3 vCenter = p1.Add(p2.Sub(p1).Mul((k / n + 1 / 3f) / n)).Add(p3.Sub(p1).Mul((k % n + 1 / 3f) / n));
                    // Faces on the bed need nothing under them.
                    if (HyMath.TransformVector(matBed, vCenter).Z < AUTO_SUPPORT_MIN_HEIGHT)
                    {
                        continue;
                    }
                    double[] arrPos = new double[] { vCenter.X, vCenter.Y, vCenter.Z };
                    if (oTree.NearestNeighbors(arrPos, 1, AUTO_SUPPORT_SPACE).MoveNext())
                    {
                        continue;
                    }
                    HySupportFaceData oData = new HySupportFaceData(oModel, i, HySupportFaceData.HySupportDataType.SUPPORT_DATA_POINT,
                        vCenter.Sub(oModel.CenterOffset), fAngle, false);
                    oTree.AddPoint(arrPos, oData);
                    arrData.Add(oData);
                }
            }
            return arrData;
        }

        /// <summary>
        /// Builds the supports of the model's support data anew, as one Hy3DSupportEx child.
        /// </summary>
        public void MakeAutoSupport(Hy3DPrintModel oModel, int iPhase, int iDuration)
        {
            RemoveControlPoints(oModel);
            RemoveAutoSupport(oModel);
            if (oModel.SupportDataArray == null || oModel.SupportDataArray.Count == 0)
            {
                return;
            }
            foreach (HySupportFaceData oData in oModel.SupportDataArray)
            {
                oData.IsBaseData = false;
                oData.IsCloseData = false;
                oData.SupportObject = null;
            }
            Hy3DSupportEx oSupportEx = new Hy3DSupportEx(m_Ctrl, oModel.Name + "::AutoSupport", oModel, new List<HySupportFaceData>(oModel.SupportDataArray),
                (sender, oSupport, nIndex, nMax) => HyStatusManager.GetInstance().UpdateProgress(iPhase + iDuration * nIndex / (double)nMax, "Make Auto Support", ""));
            oModel.AddChild(oSupportEx);
            oModel.UpdateBoundary();
        }

        /// <summary>
        /// Shows the model's support points, a click on one drops it; a second call ends the edit.
        /// </summary>
        public void EditAutoSupport(Hy3DPrintModel oModel)
        {
            if (!RemoveControlPoints(oModel) && oModel.SupportDataArray != null)
            {
                foreach (HySupportFaceData oData in oModel.SupportDataArray)
                {
                    Hy3DSupportControlPoint oPoint = new Hy3DSupportControlPoint(oModel.Context, oData);
                    oPoint.Position = oData.LocalPositionWithOffset;
                    oModel.AddChild(oPoint);
                }
            }
            m_Ctrl.Invalidate(false);
        }

        public void ClearAutoSupport(Hy3DPrintModel oModel)
        {
            RemoveControlPoints(oModel);
            RemoveAutoSupport(oModel);
            if (oModel.SupportDataArray != null)
            {
                oModel.SupportDataArray.Clear();
            }
            oModel.UpdateBoundary();
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
            m_Ctrl.Invalidate(false);
        }

        /// <summary>
        /// True when the model has support points to build from.
        /// </summary>
        public bool CheckAutoSupportState(Hy3DPrintModel oModel)
        {
            return oModel.SupportDataArray != null && oModel.SupportDataArray.Count > 0;
        }

        private static void RemoveAutoSupport(Hy3DPrintModel oModel)
        {
            oModel.GetChildList().RemoveAll(n => n is Hy3DSupportEx);
        }

        private static bool RemoveControlPoints(Hy3DPrintModel oModel)
        {
            return oModel.GetChildList().RemoveAll(n => n is Hy3DSupportControlPoint) > 0;
        }
        #endregion
    }
}
