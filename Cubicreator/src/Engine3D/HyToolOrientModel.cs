using System.Windows.Forms;
using OpenTK;
using Velvovik.WinFormsUI.Profile;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.UICore;

namespace Cubicreator.Engine3D
{
    /// <summary>
    /// "Orient on surface": while active, the normal of the face under the pointer is shown, and a
    /// left click on a model's face turns the model so that this face lies on the bed.
    /// </summary>
    public class HyToolOrientModel
    {
        Hy3DControl m_Ctrl;

        /// <summary>
        /// A new press replaces the control's running tool, so only one turns the model per click.
        /// </summary>
        public HyToolOrientModel(Hy3DControl oCtrl)
        {
            if (oCtrl.ToolOrientOnSurface != null) oCtrl.ToolOrientOnSurface.StopOrientation();
            m_Ctrl = oCtrl;
        }

        public void StartOrientation()
        {
            m_Ctrl.EventMouseMove += OnMouseMove;
            m_Ctrl.EventMouseDown += OnMouseDown;
        }

        public void StopOrientation()
        {
            m_Ctrl.EventMouseMove -= OnMouseMove;
            m_Ctrl.EventMouseDown -= OnMouseDown;
        }

        private static Hy3DPrintModel GetTarget(Hy3DEventArg e)
        {
            // Supports and pedestals are print models too, but only a top-level model is turned.
            Hy3DPrintModel oModel = e.arg as Hy3DPrintModel;
            if (oModel == null || oModel.Parent is Hy3DPrintModel) return null;
            return oModel;
        }

        private bool OnMouseMove(object sender, Hy3DEventArg e)
        {
            m_Ctrl.UpdateDisplayNormal(new Hy3DColor(HyMiretoConstant.Theme.MODEL_NORMAL), GetTarget(e) == null ? null : e);
            return false;
        }

        private bool OnMouseDown(object sender, Hy3DEventArg e)
        {
            Hy3DPrintModel oModel = GetTarget(e);
            if (e.button != MouseButtons.Left || oModel == null) return false;

            PickingInfo pi = m_Ctrl.FastPickingModelCollision(e, oModel);
            RHVector3 p0, p1, p2;
            if (pi.Model != oModel || pi.HitFace < 0 || !oModel.Mesh.GetFaceVertices((uint)pi.HitFace, out p0, out p1, out p2))
                return false;

            // The face is measured after the model's rotation and scale, then turned to face -Z.
            Matrix4 rs = oModel.RSMatrix;
            RHVector3 n = HyMath.CalcNormal(HyMath.TransformVector(rs, p0), HyMath.TransformVector(rs, p1), HyMath.TransformVector(rs, p2));
            Matrix4 rot = HyMath.GetRotationMatrix(n, new RHVector3(0, 0, -1));

            HyTransformArgument oArg = new HyTransformArgument();
            oArg.UpdateTransform(oModel, true);
            oModel.MultRSMatrix(rot);
            oModel.RotMatrix = Matrix4.Mult(oModel.RotMatrix, rot);
            oArg.UpdateTransform(oModel, false);
            // The transform command lands the model, keeps the undo entry and refreshes the view.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_TRANSFORM, oArg, true);
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
            m_Ctrl.SetDirtyBoundaryState();
            m_Ctrl.Invalidate();
            return true;
        }
    }
}
