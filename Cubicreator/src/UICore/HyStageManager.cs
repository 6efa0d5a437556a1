/*
 * Keeps one shared record of which pedestal (stage) is current, which stage shape is chosen and
 * which 3D control is the context. It raises PropertyChangedEvent with a short tag ("select",
 * "add", "remove" or a caller-given name) when these change. A pedestal lives as a child node of a
 * print model: AddStage sizes and names it from the model, RemoveStage detaches the first pedestal
 * child, and UpdateType and UpdateSize reshape whichever pedestal is current. ExecuteCheckAction
 * only turns a check state into add or delete commands for the command manager, using the control
 * given to SetContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cubicreator.Engine3D;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.Engine3D.Model3D.ModelTemplate3D;
using OpenTK;
using Velvovik.WinFormsUI.Profile;

namespace Cubicreator.UICore
{
    public class HyStageManager
    {
        /// <summary>
        /// 싱글톤
        /// </summary>
        private static HyStageManager m_Instance;

        // 지지대 클래스
        internal Hy3DPedestal m_CurrentStage;
        // 3D어 외 컨트롤 클래스
        private Hy3DControl m_Ctrl;

        // 지지대 유형
        private HyStageType m_CurrentType;

        // 옵저버 패턴.
        public event OnPropertyChanged PropertyChangedEvent;

        // 싱글톤. 
        private HyStageManager()
        {
        }

        /// <summary>
        /// Creates the single instance on the first call; later calls return that same object, so
        /// every caller shares its selection state and event subscribers.
        /// </summary>
        public static HyStageManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new HyStageManager();
            }
            return m_Instance;
        }

        /// <summary>
        /// 3D컨트롤에 어 외의 내용을 설정한다.
        /// </summary>
        /// <param name="oCtrl"></param>
        public void SetContext(Hy3DControl oCtrl)
        {
            // Must be called before ExecuteCheckAction, which does nothing while no control is
            // set.
            m_Ctrl = oCtrl;
        }

        /// <summary>
        /// 편집모드 여부이다. 
        /// </summary>
        public bool IsEditMode { get; set; }

        /// <summary>
        /// 선택중인 StageObject
        /// </summary>
        public Hy3DPedestal CurrentStage
        {
            get { return m_CurrentStage; }
            // Setting null deselects the old pedestal; setting another pedestal deselects the
            // previous one and colours the new one.
            set
            {
                // 기존 것을 deselect
                if (m_CurrentStage != null && m_CurrentStage != value)
                {
                    // The old pedestal is recoloured only when a different pedestal or null is
                    // assigned; reassigning the same pedestal skips this and just repaints it as
                    // selected below.
                    m_CurrentStage.Selected = false;
                    m_CurrentStage.SetColor(new Hy3DColor(HyMiretoConstant.Theme.STAGE_NORMAL_COLOR));
                }
                // 올 것을 select
                if (value != null)
                {
                    value.Selected = true;
                    value.SetColor(new Hy3DColor(HyMiretoConstant.Theme.STAGE_SELECTED_COLOR));
                }
                m_CurrentStage = value;


                if (PropertyChangedEvent != null)
                {
                    // Raised on every assignment, including null and reassigning the same
                    // pedestal, with the new value as the item.
                    PropertyChangedEvent.Invoke(value, "select");
                }
            }
        }

        public HyStageType CurrentType
        {
            get { return m_CurrentType; }
            set { m_CurrentType = value; }
        }

        /// <summary>
        /// 유형을 꼭지점 갯수로 변환해준다.
        /// </summary>
        /// <param name="eType"></param>
        /// <returns></returns>
        public int TypeToCount(HyStageType eType)
        {
            // Gives the number of sides the pedestal is built with; a circle is approximated by 60
            // sides, and any value outside the four cases gives 0.
            int nRet = 0;
            switch (eType)
            {
                case HyStageType.HY_STAGE_TYPE_RECTANGLE:
                    nRet = 4;
                    break;
                case HyStageType.HY_STAGE_TYPE_HEXAGON:
                    nRet = 6;
                    break;
                case HyStageType.HY_STAGE_TYPE_OCTAGON:
                    nRet = 8;
                    break;
                case HyStageType.HY_STAGE_TYPE_CIRCLE:
                    nRet = 60;
                    break;
            }
            return nRet;
        }

        /// <summary>
        /// 모델에 STAGE를 부가한다. 
        /// </summary>
        /// <param name="oControl"></param>
        /// <param name="oTarget"></param>
        /// <param name="eType"></param>
        public Hy3DPedestal AddStage(Hy3DControl oControl, Hy3DPrintModel oTarget, HyStageType eType)
        {
            int nPolygonCount = this.TypeToCount(eType);
            float fStageSize = 20.0f;
            float fStageHeight = 3.0f;
            // The footprint is three quarters of the model's larger horizontal extent, e.g. width
            // 40 and depth 30 give 40 × 0.75 = 30; the height stays at 3.
            fStageSize = System.Math.Max(oTarget.Width, oTarget.Depth);
            fStageSize *= 0.75f;
            RHVector3 oTargetPos = new RHVector3(oTarget.Position);
            Matrix4 tempMat = Matrix4.Invert(oTarget.ModelviewMat);
            HyMath.TransformVector(tempMat, oTargetPos);

            // 모델 생성 파라미터. 
            Hy3DPedestal oCylinder = new Hy3DPedestal(oTarget.Context, "", fStageHeight,
                                                            new Hy3DColor(HyMiretoConstant.Theme.STAGE_NORMAL_COLOR),
                                                            fStageSize, nPolygonCount);

            // 모델 생성. 
            oCylinder.RSMatrix = Matrix4.Mult(oCylinder.RSMatrix, Matrix4.Invert(oTarget.RSMatrix));
            // Together with the line above, the inverse of the target's RSMatrix is folded into
            // the pedestal's own, and this flag makes the node use that matrix.
            oCylinder.UseRSMatrix = true;
            oCylinder.Name = GeneratetPedestalName(oTarget);
            // The pedestal is attached before its position is updated, and the target's bounding
            // box is recomputed after the new child is in place.
            oTarget.AddChild(oCylinder);
            oCylinder.UpdatePedestalPosition();
            oTarget.FinishTransform();
            oTarget.UpdateBoundingBox();

            // Sets the field directly rather than through CurrentStage, so no selection colour is
            // applied, the previous pedestal keeps its state, and only "add" is raised, not
            // "select".
            m_CurrentStage = oCylinder;


            if (PropertyChangedEvent != null)
            {
                PropertyChangedEvent.Invoke(oCylinder, "add");
            }

            return oCylinder;
        }

        public void AddStage(Hy3DPrintModel oTarget, Hy3DPedestal oStage)
        {
            // The target's Context must be a Hy3DControl or the cast throws; it is used at the end
            // to repaint.
            Hy3DControl oControl = (Hy3DControl)oTarget.Context;

            oTarget.AddChild(oStage);
            oTarget.FinishTransform();
            // Going through the setter selects and colours the pedestal and raises "select" before
            // the "add" event below.
            CurrentStage = oStage;

            if (PropertyChangedEvent != null)
            {
                PropertyChangedEvent.Invoke(oStage, "add");
            }
            oControl.Invalidate(false);
        }

        /// <summary>
        /// 모델에 이벤트를 전달한다. 
        /// </summary>
        public void DeveryEvent(Object item, string strPropertyName)
        {
            if (PropertyChangedEvent != null)
            {
                PropertyChangedEvent.Invoke(item, strPropertyName);
            }
        }

        /// <summary>
        /// 지지대를 선택해제한다.
        /// </summary>
        public void DeselectStage(Hy3DPrintModel oParent)
        {
            // With no parent, only the tracked pedestal is recoloured, deselected and cleared;
            // with no parent and no current pedestal nothing happens.
            if (oParent == null && m_CurrentStage != null)
            {
                m_CurrentStage.SetColor(new Hy3DColor(HyMiretoConstant.Theme.STAGE_NORMAL_COLOR));
                m_CurrentStage.Selected = false;
                m_CurrentStage = null;
                return;
            }
            if (oParent == null) return;
            // With a parent, the current pedestal is forgotten and each child of type Hy3DSupport
            // is recoloured and deselected; other children are left as they are.
            m_CurrentStage = null;
            foreach (Hy3DModel item in oParent.GetChildList())
            {
                if (item is Hy3DSupport)
                {
                    item.SetColor(new Hy3DColor(HyMiretoConstant.Theme.STAGE_NORMAL_COLOR));
                    item.Selected = false;
                }
            }
        }

        /// <summary>
        /// 모델에서 지지대를 제거한다. 
        /// </summary>
        /// <param name="oTarget"></param>
        public Hy3DModel RemoveStage(Hy3DPrintModel oTarget)
        {
            // Returns the removed pedestal, or null when the target is null or has no Hy3DPedestal
            // child.
            if (oTarget == null) return null;
            foreach (Hy3DModel item in oTarget.GetChildList())
            {
                // A null Context casts to null, which the check below handles by skipping the
                // repaint.
                Hy3DControl oControl = (Hy3DControl)oTarget.Context;

                if (item is Hy3DPedestal)
                {
                    // Only the first pedestal child is removed; returning straight after means the
                    // loop never advances over the changed child list.
                    oTarget.RemoveChild((Hy3DNode)item);
                    oTarget.FinishTransform();

                    if (PropertyChangedEvent != null)
                    {
                        PropertyChangedEvent.Invoke(item, "remove");
                    }

                    m_CurrentStage = null;
                    if (oControl != null)
                        oControl.Invalidate(false);
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 지지대 이름을 생성한다.
        /// </summary>
        /// <param name="oTargetModel"></param>
        /// <returns></returns>
        public static string GeneratetPedestalName(Hy3DModel oTargetModel)
        {
            // Built only from the model's name, e.g. "Cube" gives "Cube::Pedestal", so models
            // sharing a name give pedestals sharing a name, which NeedUpdate compares.
            string name = string.Format("{0}::Pedestal", oTargetModel.Name);

            return name;
        }

        internal void UpdateType(HyStageType eType)
        {            
            // The type is stored even with no current pedestal, so the next CMD_STAGE_ADD uses it;
            // a current pedestal is reshaped at once and its parent, which must be a
            // Hy3DPrintModel, recomputes its boundary.
            m_CurrentType = eType;
            if (m_CurrentStage != null)
            {
            	m_CurrentStage.PolygonCount = this.TypeToCount(m_CurrentType);
                ((Hy3DPrintModel)m_CurrentStage.Parent).UpdateBoundary();
            }
        }

        internal void UpdateType(int nIndex)
        {
            // The index is cast directly, so it must follow HyStageType's declaration order; an
            // undefined value reaches TypeToCount and gives 0 sides.
            this.UpdateType((HyStageType)nIndex);
        }

        internal void UpdateSize(RHVector3 oSize)
        {
            if (m_CurrentStage != null)
            {
                // X becomes the footprint size and Y the height; Z is ignored.
                m_CurrentStage.StageSize = oSize.X;
                m_CurrentStage.Height = oSize.Y;
            }
        }

        /// <summary>
        /// 지지대 생성, 및 삭제
        /// </summary>
        /// <param name="bState"></param>
        internal void ExecuteCheckAction(bool bState)
        {
            if (m_Ctrl == null) return;
            Hy3DPrintModel oModel = null;
            // Only the first selected item is used, cast to Hy3DPrintModel; an empty selection
            // leaves oModel null.
            var arrSel = m_Ctrl.Get3DView().GetSelectedModels();
            foreach (Hy3DPrintModel item in arrSel)
            {
                oModel = item;
                break;
            }

            if (bState == true)
            {
                if (oModel == null)
                {
                    string strMessage = HyLanguageManager.GetInstance().GetText("MSG_INFO_STAGE_ERROR1");
                    // With no selected model an information message is shown at the top-left
                    // instead of adding a pedestal.
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MESSAGE_INFORMATION, strMessage, DisplayLocation.LEFT_TOP, 2000);
                }
                else
                {
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_STAGE_ADD, oModel, m_CurrentType);
                }
            }
            else
            {
                if (m_CurrentStage != null)
                {
                    // Only the Selected flag is set, without the recolouring the CurrentStage
                    // setter does, before the delete command, which names no target, is sent.
                    m_CurrentStage.Selected = true;
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_DELETE);
                }
            }
        }

        internal bool NeedUpdate(List<Hy3DModel> arrDeleted)
        {
            // With no current pedestal an update is always needed.
            if (m_CurrentStage == null) return true;
            
            if (IsEditMode == true)
            {
                // In edit mode an update is needed only when a deleted model has the current
                // pedestal's Name; names are compared, not references, and outside edit mode the
                // result is false.
                foreach (var item in arrDeleted)
                {
                    if (item.Name == m_CurrentStage.Name)
                        return true;
                }
            }
            return false;
        }

        public static RHVector3 GetPedestalPosition(Hy3DPedestal pedestal, float x, float y, float z)
        {
            Hy3DPrintModel parent = (Hy3DPrintModel)pedestal.Parent;
            RHVector3 RHvector = new RHVector3(x, y, z);
            // The point is read as local to the parent's children, lifted to world space, then
            // brought back into the parent's own local space; the parent must be a Hy3DPrintModel.
            RHVector3 a = parent.ConvertChildLocalToWorld(RHvector);
            RHVector3 result = parent.ConvertWorldToLocal(a);
            return result;
        }
    }
}
