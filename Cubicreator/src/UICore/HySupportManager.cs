/*
 * Singleton that coordinates support-structure editing for print models in a 3D view. It records a
 * top and a bottom anchor picked on a model or on an existing support, forwards creation, update
 * and auto-support requests to a lazily created Hy3DSupportView, and manages selection, colouring
 * and removal of the Hy3DSupport children of a model. SetContext must run before a support is
 * picked as an anchor, before the auto-support methods, and before SupportType changes are
 * expected to redraw, because those paths read m_Context. Until StartManualSupportEditor creates
 * the view, CreateSupport returns null and the other forwarding methods do nothing. The chosen
 * support type is stored in application settings.
 */
using System.Collections.Generic;
using Cubicreator.Engine3D;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.Engine3D.Model3D.ModelTemplate3D;
using Cubicreator.Properties;
using Velvovik.WinFormsUI.Profile;
using OpenTK;

namespace Cubicreator.UICore
{
    using System;
    using System.Drawing;
    using Point = System.Drawing.Point;

    public class HySupportManager
    {
        /// <summary>
        /// Shared instance, created on the first GetInstance call.
        /// </summary>
        private static HySupportManager m_Instance;
        private HySupportType m_SupportType;
        /// <summary>
        /// Support view that builds and edits supports; null until StartManualSupportEditor runs,
        /// so every method that forwards to it checks for null first.
        /// </summary>
        private Hy3DSupportView m_Support;
        /// <summary>
        /// Current selection; SetSupportSelect sets it, and the deselect, delete and remove-all
        /// methods clear it.
        /// </summary>
        private Hy3DSupport m_SelectedSupport;
        /// <summary>
        /// Control whose ModelView matrix converts pick points between view space and the space of
        /// the support collision positions.
        /// </summary>
        private Hy3DControl m_Context;

        /// <summary>
        /// Threshold for CheckLimitAngle, in whatever unit HyMath.CalcAngle returns; a static
        /// float, so it is 0 until assigned.
        /// </summary>
        public static float SUPPORT_ANGLE_LIMIT { get; set; }

        private HySupportManager()
        {
            // Assigning through the property rather than the field also clears any anchors and
            // saves the setting again; m_Context is still null here, so no redraw happens.
            SupportType = (HySupportType) Settings.Default.SupportType;
        }

        ~HySupportManager()
        {
            // The finalizer clears the support view's contents if the editor was ever started.
            if (m_Support != null)
            {
                m_Support.Clear();
                m_Support = null;
            }
        }

        /// <summary>
        /// Computes the angle between the hit triangle's normal and the model's base normal;
        /// SetTopCollisionData and SetBottomCollisionData store it as the face angle of a point
        /// anchor.
        /// </summary>
        public static float CalcAngleFromPickInfo(PickingInfo oPickInfo)
        {
            // HitFace is a face index: the face's nine floats are read as three XYZ vertices.
            float[] oVert = oPickInfo.Model.Mesh.GetVertices();
            RHVector3 inVert0 = new RHVector3(oVert[oPickInfo.HitFace * 9 + 0], oVert[oPickInfo.HitFace * 9 + 1], oVert[oPickInfo.HitFace * 9 + 2]);
            RHVector3 inVert1 = new RHVector3(oVert[oPickInfo.HitFace * 9 + 3], oVert[oPickInfo.HitFace * 9 + 4], oVert[oPickInfo.HitFace * 9 + 5]);
            RHVector3 inVert2 = new RHVector3(oVert[oPickInfo.HitFace * 9 + 6], oVert[oPickInfo.HitFace * 9 + 7], oVert[oPickInfo.HitFace * 9 + 8]);
            RHVector3 oRefNormal = HyMath.CalcNormal(inVert0, inVert1, inVert2);
            RHVector3 baseNormal = Hy3DUtil.GenerateBaseNormal(oPickInfo.Model as Hy3DPrintModel, false);
            float fAngle = HyMath.CalcAngle(baseNormal, oRefNormal);
            return fAngle;
        }

        public HySupportFaceData BottomCollisionData { get; private set; }
        /// <summary>
        /// A null pick or a non-print model clears both anchors, not only the bottom one, so no
        /// half-built top/bottom pair survives.
        /// </summary>
        public void SetBottomCollisionData(PickingInfo oPickInfo)
        {
            if (oPickInfo == null || !(oPickInfo.Model is Hy3DPrintModel))
            {
                TopCollisionData = null;
                BottomCollisionData = null;
                return;
            }
            float fAngle = CalcAngleFromPickInfo(oPickInfo);

            if (oPickInfo.Model is Hy3DSupport)
            {
                Hy3DSupport support = (Hy3DSupport)oPickInfo.Model;
                // PickPoint is in view space; the inverse ModelView brings it into the space of
                // the support's collision BedPositions, so the Z comparisons below use one frame.
                RHVector3 pp = HyMath.TransformVector(Matrix4.Invert(m_Context.ModelView), oPickInfo.PickPoint);
                RHVector3 tcol = support.TopCollision.BedPosition;
                RHVector3 mcol = support.MiddleCollision.BedPosition;
                RHVector3 bcol = support.BottomCollision.BedPosition;
                // Snaps the pick onto the support's axis while keeping its Z: above the middle
                // joint it takes the XY midpoint of top and middle, below it the midpoint of
                // middle and bottom. Example: top (0,0,10), middle (2,0,5), bottom (2,0,0) and a
                // pick at Z 7 give X 1, Y 0.
                if (pp.Z > mcol.Z)
                {
                    pp.X = (tcol.X + mcol.X) / 2f;
                    pp.Y = (tcol.Y + mcol.Y) / 2f;
                }
                else if (pp.Z < mcol.Z)
                {
                    pp.X = (mcol.X + bcol.X) / 2f;
                    pp.Y = (mcol.Y + bcol.Y) / 2f;
                }
                else
                {
                    pp.X = mcol.X;
                    pp.Y = mcol.Y;
                }

                // Converted back to view space so it matches the frame of PickPoint used in the
                // model branch.
                RHVector3 pos = HyMath.TransformVector(m_Context.ModelView, pp);
                // An anchor on a support is stored as the dummy type with face index 0 and angle
                // 0; the angle computed above is not used here.
                BottomCollisionData = new HySupportFaceData((Hy3DPrintModel)oPickInfo.Model, 0, 
                    HySupportFaceData.HySupportDataType.SUPPORT_DATA_DUMMY, pos, 0f, true);
            }
            else
            {
                // An anchor on a model keeps the hit face index and its computed angle.
                BottomCollisionData = new HySupportFaceData((Hy3DPrintModel)oPickInfo.Model, oPickInfo.HitFace,
                    HySupportFaceData.HySupportDataType.SUPPORT_DATA_POINT, oPickInfo.PickPoint, fAngle, true);
            }
        }

        public HySupportFaceData TopCollisionData { get; private set; }
        /// <summary>
        /// Follows the same steps as SetBottomCollisionData, but only a null pick clears the
        /// anchors.
        /// </summary>
        public void SetTopCollisionData(PickingInfo oPickInfo)
        {
            if (oPickInfo == null)
            {
                TopCollisionData = null;
                BottomCollisionData = null;
                return;
            }
            float fAngle = CalcAngleFromPickInfo(oPickInfo);

            if (oPickInfo.Model is Hy3DSupport)
            {
                Hy3DSupport support = (Hy3DSupport)oPickInfo.Model;
                RHVector3 pp = HyMath.TransformVector(Matrix4.Invert(m_Context.ModelView), oPickInfo.PickPoint);
                RHVector3 tcol = support.TopCollision.BedPosition;
                RHVector3 mcol = support.MiddleCollision.BedPosition;
                RHVector3 bcol = support.BottomCollision.BedPosition;
                if (pp.Z > mcol.Z)
                {
                    pp.X = (tcol.X + mcol.X) / 2f;
                    pp.Y = (tcol.Y + mcol.Y) / 2f;
                }
                else if (pp.Z < mcol.Z)
                {
                    pp.X = (mcol.X + bcol.X) / 2f;
                    pp.Y = (mcol.Y + bcol.Y) / 2f;
                }
                else
                {
                    pp.X = mcol.X;
                    pp.Y = mcol.Y;
                }

                RHVector3 pos = HyMath.TransformVector(m_Context.ModelView, pp);
                TopCollisionData = new HySupportFaceData((Hy3DPrintModel)oPickInfo.Model, 0, 
                    HySupportFaceData.HySupportDataType.SUPPORT_DATA_DUMMY, pos, 0f, true);
            }
            else
            {
                TopCollisionData = new HySupportFaceData((Hy3DPrintModel) oPickInfo.Model, oPickInfo.HitFace,
                    HySupportFaceData.HySupportDataType.SUPPORT_DATA_POINT, oPickInfo.PickPoint, fAngle, true);
            }
        }

        public void ClearCollisionData()
        {
            TopCollisionData = null;
            BottomCollisionData = null;
        }

        public void DoSliceAt(Hy3DPrintModel oTarget, float fHeight)
        {
        }

        public void SetContext(Hy3DControl oControl)
        {
            m_Context = oControl;
        }

        /// <summary>
        /// Creates the instance on first use; the constructor reads the saved support type.
        /// </summary>
        public static HySupportManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new HySupportManager();
            }
            return m_Instance;
        }

        public Hy3DSupport SelectedSupport
        {
            get { return m_SelectedSupport; }
            set { m_SelectedSupport = value; }
        }

        /// <summary>
        /// Resets every support sibling under the same parent to the normal colour and unselected,
        /// then highlights the given one; a null support or one without a parent only changes the
        /// stored field.
        /// </summary>
        public void SetSupportSelect(Hy3DSupport oSupport)
        {
            m_SelectedSupport = oSupport;
            if (oSupport != null && oSupport.Parent != null)
            {
                foreach (Hy3DModel child in oSupport.Parent.GetChildList())
                {
                    if (child is Hy3DSupport)
                    {
                        child.SetColor(new Hy3DColor(HyMiretoConstant.Theme.MANUAL_SUPPORT_NORMAL_COLOR));
                        child.Selected = false;
                    }
                }
                oSupport.SetColor(new Hy3DColor(HyMiretoConstant.Theme.MANUAL_SUPPORT_SELECTED_COLOR));
                oSupport.Selected = true;
            }
        }

        /// <summary>
        /// With a null parent, only the tracked selection is recoloured and cleared, and nothing
        /// happens if there is none. With a parent, every support child is recoloured to normal and
        /// the field is cleared, but the children's Selected flags are left as they are.
        /// </summary>
        public void DeselectSupport(Hy3DPrintModel oParent)
        {
            if (oParent == null && m_SelectedSupport != null)
            {
                m_SelectedSupport.SetColor(new Hy3DColor(HyMiretoConstant.Theme.MANUAL_SUPPORT_NORMAL_COLOR));
                m_SelectedSupport.Selected = false;
                m_SelectedSupport = null;
            }
            else
            {
                if (oParent == null)
                {
                    return;
                }
                m_SelectedSupport = null;
                foreach (Hy3DModel child in oParent.GetChildList())
                {
                    if (child is Hy3DSupport)
                    {
                        child.SetColor(new Hy3DColor(HyMiretoConstant.Theme.MANUAL_SUPPORT_NORMAL_COLOR));
                    }
                }
            }
        }

        public void DeleteSelectedSupport()
        {
            if (m_SelectedSupport != null)
            {
                // Removal is by name from the support's own parent.
                m_SelectedSupport.Parent.RemoveChild(m_SelectedSupport.Name);
                m_SelectedSupport = null;
            }
        }

        /// <summary>
        /// Walks the children from the end and removes the last support it finds. The loop stops
        /// before index 0, so the first child is never removed, and a list with fewer than two
        /// children is left untouched.
        /// </summary>
        public void DeleteLastSupport(Hy3DPrintModel oParent)
        {
            List<Hy3DNode> childList = oParent.GetChildList();
            if (childList == null || childList.Count < 2)
            {
                return;
            }
            for (int index = childList.Count - 1; index > 0; index--)
            {
                Hy3DNode node = childList[index];
                if (node is Hy3DSupport)
                {
                    oParent.RemoveChild(node);
                    return;
                }
            }
        }

        /// <summary>
        /// Detaches every support child from the target and returns them; a null target returns
        /// null rather than an empty list.
        /// </summary>
        public List<Hy3DModel> ReemoveAllSupport(Hy3DPrintModel oTarget)
        {
            if (oTarget == null)
            {
                return null;
            }
            List<Hy3DModel> list = new List<Hy3DModel>();
            // Iterates a copy because RemoveChild changes the child list during the loop.
            foreach (Hy3DModel child in new List<Hy3DNode>(oTarget.GetChildList()))
            {
                if (child is Hy3DSupport)
                {
                    oTarget.RemoveChild(child.Name);
                    list.Add(child);
                }
            }
            m_SelectedSupport = null;
            return list;
        }

        public HySupportType SupportType
        {
            get { return m_SupportType; }
            // Each change drops any pending anchors. Unless the new type is SUPPORT_EVERYWHERE, it
            // also clears the displayed normals and redraws, but only once a context is set. The
            // value is then saved to settings immediately.
            set
            {
                m_SupportType = value;
                TopCollisionData = null;
                BottomCollisionData = null;
                if (m_Context != null && m_SupportType != HySupportType.SUPPORT_EVERYWHERE)
                {
                    m_Context.UpdateDisplayNormal(null, null);
                    m_Context.Invalidate(false);
                }
                Settings.Default.SupportType = (int) value;
                Settings.Default.Save();
            }
        }

        public bool IsEditMode { get; set; }
        public void SetSelecterRadius(float fRadius)
        {
            if (m_Support != null)
            {
                m_Support.SetSelecterRadius(fRadius);
            }
        }

        public void UpdateSupport(Hy3DControl oControl, Hy3DSupport oSupport, HyCommandType eType, float fValue)
        {
            if (m_Support != null)
            {
                m_Support.UpdateSupport(oControl, oSupport, eType, fValue);
            }
        }

        /// <summary>
        /// Returns null when the editor view does not exist yet; a successful creation notifies
        /// that G-code must be regenerated.
        /// </summary>
        public Hy3DSupport CreateSupport(Hy3DControl oControl, Hy3DPrintModel oSelected, HySupportFaceData oTopCollision, HySupportFaceData oBottomCollision)
        {
            if (m_Support == null)
            {
                return null;
            }
            Hy3DSupport support = m_Support.CreateSupport(oControl, oSelected, oTopCollision, oBottomCollision);
            if (support != null)
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
            }
            return support;
        }

        /// <summary>
        /// Looks for the surface below a pick point. It lowers the point by 0.1 along Z in model
        /// space and maps it back to view space. It then takes the first returned collision with
        /// Distance above 0.1 whose cross point lies strictly below the pick's Z. The match becomes
        /// BottomCollisionData with a fixed face angle of 60, and null is returned if nothing
        /// qualifies.
        /// </summary>
        public HySupportFaceData CheckCrossPointFromZ(Hy3DPrintModel oTarget, RHVector3 oPickPoint)
        {
            Hy3DControl control = (Hy3DControl) oTarget.Context;
            Matrix4 matrix = Matrix4.Invert(control.ModelView);
            RHVector3 v0 = HyMath.TransformVector(matrix, oPickPoint);
            RHVector3 v = new RHVector3(v0);
            v.Z -= 0.1f;

            v = HyMath.TransformVector(control.ModelView, v);
            List<CollisionInfo> collisions = new List<CollisionInfo>();
            collisions = control.PickingModelsCollision(v, true, oPickPoint);
            if (collisions != null && collisions.Count > 0)
            {
                HySupportFaceData crossPoint = null;
                RHVector3 pos;

                foreach (CollisionInfo c in collisions)
                {
                    if (c.Distance > 0.1f)
                    {
                        pos = HyMath.TransformVector(matrix, c.CrossPoint);
                        // Cross points at or above the original pick height are skipped, so only a
                        // surface underneath can become the bottom anchor.
                        if (pos.Z >= v0.Z)
                        {
                            continue;
                        }

                        crossPoint = new HySupportFaceData((Hy3DPrintModel)c.Model, c.Index,
                            HySupportFaceData.HySupportDataType.SUPPORT_DATA_POINT, c.CrossPoint, 60f, true);
                        break;
                    }
                }
                if (crossPoint != null)
                {
                    BottomCollisionData = crossPoint;
                    return crossPoint;
                }
            }
            return null;
        }

        /// <summary>
        /// The view is created and registered with the 3D view once and made non-pickable so
        /// picking rays ignore it; Start runs on every call.
        /// </summary>
        public void StartManualSupportEditor(Hy3DControl oCtrl)
        {
            if (m_Support == null)
            {
                m_Support = new Hy3DSupportView(oCtrl, "Support");
                m_Support.Pickable = false;
                oCtrl.Get3DView().SetSupport(m_Support);
            }
            m_Support.Start(oCtrl);
        }

        public void StopManualSupportEditor(Hy3DControl oCtrl)
        {
            // Normal display is hidden and the control redrawn before the view is ended; this part
            // runs even if the editor was never started.
            oCtrl.VisibleNormal = false;
            oCtrl.UpdateDisplayNormal(null, null);
            oCtrl.Invalidate(false);
            if (m_Support != null)
            {
                m_Support.End(oCtrl);
            }
        }

        internal void GenerateAutoSupport()
        {
            // Passes the current context and view, which may still be null, to the status manager.
            HyStatusManager.GetInstance().DoGenerateAutoSupport(m_Context, m_Support);
        }

        internal void MakeAutoSupport()
        {
            HyStatusManager.GetInstance().DoMakeAutoSupport(m_Context, m_Support);
        }

        /// <summary>
        /// Hands each selected model to the view's auto-support editing; this does nothing while
        /// the view is absent or there is no selection list.
        /// </summary>
        internal void EditAutoSupport()
        {
            List<Hy3DPrintModel> models = m_Context.Get3DView().GetSelectedModels();
            if (models != null && m_Support != null)
            {
                foreach (Hy3DPrintModel model in models)
                {
                    m_Support.EditAutoSupport(model);
                }
            }
        }

        /// <summary>
        /// Clears auto supports on each selected model through the view, with the same null guards
        /// as EditAutoSupport.
        /// </summary>
        internal void ClearAutoSupport()
        {
            List<Hy3DPrintModel> models = m_Context.Get3DView().GetSelectedModels();
            if (models != null && m_Support != null)
            {
                foreach (Hy3DPrintModel model in models)
                {
                    m_Support.ClearAutoSupport(model);
                }
            }
        }

        /// <summary>
        /// Adds a debug marker only when DEBUG is true. The world point is mapped into the target's
        /// model space through its inverse ModelviewMat and drawn as a one-vertex path, three units
        /// wide with depth testing off, so it stays visible through geometry. The point's text is
        /// in the child name, so markers at different points get different names.
        /// </summary>
        public static void MakePoint(Hy3DPrintModel oTarget, RHVector3 oWorldPoint, Color oColor, bool DEBUG)
        {
            if (!DEBUG)
            {
                return;
            }
            Matrix4 matrix = Matrix4.Invert(oTarget.ModelviewMat);
            RHVector3 p_v = HyMath.TransformVector(matrix, oWorldPoint);
            Hy3DPolygon poly = new Hy3DPolygon(oTarget.Context, "TEST_POINT_" + oWorldPoint, new Hy3DColor(oColor));
            List<float> list = new List<float>();
            list.Add(p_v.X);
            list.Add(p_v.Y);
            list.Add(p_v.Z);
            poly.Pickable = false;
            poly.SetPath(list);
            poly.Mesh.LineWidth = 3f;
            poly.UseRSMatrix = true;
            poly.Mesh.UseDepthTest = false;
            oTarget.AddChild(poly);
        }

        /// <summary>
        /// Debug-only line segment; unlike MakePoint, both endpoints are used as given without any
        /// transform, and depth testing stays on.
        /// </summary>
        public static void MakeLine(Hy3DPrintModel oTarget, RHVector3 oStart, RHVector3 oEnd, Color oColor, bool DEBUG)
        {
            if (!DEBUG)
            {
                return;
            }
            Hy3DPolygon poly = new Hy3DPolygon(oTarget.Context, "TEST_NORMAL_" + oEnd, new Hy3DColor(oColor));
            List<float> list = new List<float>();
            list.Add(oStart.X);
            list.Add(oStart.Y);
            list.Add(oStart.Z);
            list.Add(oEnd.X);
            list.Add(oEnd.Y);
            list.Add(oEnd.Z);
            poly.Pickable = false;
            poly.SetPath(list);
            poly.Mesh.LineWidth = 1f;
            poly.UseRSMatrix = true;
            poly.Mesh.UseDepthTest = true;
            poly.Mesh.UseNoHiding = true;
            oTarget.AddChild(poly);
        }

        /// <summary>
        /// Returns true when the triangle's angle to the base normal is below SUPPORT_ANGLE_LIMIT,
        /// and always reports the angle through outAngle. Example: with a limit of 45, an angle of
        /// 30 returns true.
        /// </summary>
        public static bool CheckLimitAngle(RHVector3 oV1, RHVector3 oV2, RHVector3 oV3, RHVector3 baseNormal, out float outAngle)
        {
            RHVector3 oRefNormal = HyMath.CalcNormal(oV1, oV2, oV3);
            outAngle = HyMath.CalcAngle(baseNormal, oRefNormal);
            if (outAngle < SUPPORT_ANGLE_LIMIT)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true as soon as any selected model reports an auto-support state; it returns
        /// false when the view is absent or when no selected model reports one.
        /// </summary>
        internal bool CheckAutoSupportState()
        {
            if (m_Support == null)
            {
                return false;
            }
            foreach (Hy3DPrintModel model in m_Context.Get3DView().GetSelectedModels())
            {
                bool state = m_Support.CheckAutoSupportState(model);
                if (state)
                {
                    return state;
                }
            }
            return false;
        }
    }
}
