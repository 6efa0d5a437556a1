/*
 * Records each model's transform before and after an edit, so the edit can be applied forward or
 * reverted. UpdateTransform with isCurrent true adds the model and its starting position,
 * rotation, scale and matrix. A later call with false adds only the destination values. Every list
 * is matched by index, so the destination calls must come in the same order as the current ones.
 * PerformTransform first moves support children between each changed model and its Tag. It then
 * writes the chosen snapshot onto each model, finishes the transforms and refreshes the control of
 * the last model. Clear empties every list and any child lists still stored in Tag.
 */
using System;
using System.Collections.Generic;
using Cubicreator.Engine3D;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.Engine3D.Model3D.ModelTemplate3D;
using OpenTK;

namespace Cubicreator.UICore {
    public class HyTransformArgument {
        #region Variables
        /// <summary>
        /// Index i here matches index i in every other list. Each model's Tag holds the supports
        /// that GenerateSupport took off it.
        /// </summary>
        List<Hy3DModel> m_TargetModels = new List<Hy3DModel>();
        List<RHVector3> m_CurrentPosition = new List<RHVector3>();
        List<RHVector3> m_CurrentRotation = new List<RHVector3>();
        List<RHVector3> m_CurrentScale = new List<RHVector3>();
        List<RHVector3> m_DestPosition = new List<RHVector3>();
        List<RHVector3> m_DestRotation = new List<RHVector3>();
        List<RHVector3> m_DestScale = new List<RHVector3>();
        List<Matrix4> m_CurrentMatrix = new List<Matrix4>();
        List<Matrix4> m_DestMatrix = new List<Matrix4>();
        #endregion

        #region Constructor
        public HyTransformArgument() {
            // Starts true so that the first PerformTransform writes the snapshots;
            // PerformTransform sets it back to false.
            Applay = true;
            Reverse = false;
        }
        #endregion

        #region Properties
        // 적용 여부
        internal bool Applay { get; set; }
        internal bool Reverse { get; set; }
        #endregion

        #region Public Methods
        internal void Clear() {
            foreach (var item in m_TargetModels) {
                // Child lists stored by GenerateSupport are emptied before the models are dropped.
                List<Hy3DModel> childList = (List<Hy3DModel>)item.Tag;
                if (childList != null) {
                    childList.Clear();
                }
            }
            m_TargetModels.Clear();
            m_CurrentPosition.Clear();
            m_CurrentRotation.Clear();
            m_CurrentScale.Clear();
            m_DestPosition.Clear();
            m_DestRotation.Clear();
            m_DestScale.Clear();
            m_CurrentMatrix.Clear();
            m_DestMatrix.Clear();
        }

        /// <summary>
        /// Returns the live list itself, so callers that change it also change this argument's
        /// state.
        /// </summary>
        internal List<Hy3DModel> GetTargetModel() {
            return m_TargetModels;
        }

        // 원점을 기준으로해서 현재 변환값을 저장한다
        internal void UpdateTransform(Hy3DModel oModel, bool isCurrent) {
            // Only the current pass adds the model. The destination pass relies on the same order
            // to line up by index.
            if (isCurrent) {
                m_TargetModels.Add(oModel);
                m_CurrentPosition.Add(new RHVector3(oModel.Position));
                m_CurrentRotation.Add(new RHVector3(oModel.Rotation));

                if (oModel is Hy3DPedestal) {
                    Hy3DPedestal pedestal = (Hy3DPedestal)oModel;
                    // For a Hy3DPedestal the scale entry holds (BottomRadius, Height, 0), not the
                    // model's Scale.
                    m_CurrentScale.Add(new RHVector3(pedestal.BottomRadius, pedestal.Height, 0));
                } else {
                    m_CurrentScale.Add(new RHVector3(oModel.Scale));
                }

                m_CurrentMatrix.Add(Hy3DUtil.CloneMatrix(oModel.RSMatrix));
            } else {
                m_DestPosition.Add(new RHVector3(oModel.Position));
                m_DestRotation.Add(new RHVector3(oModel.Rotation));

                if (oModel is Hy3DPedestal) {
                    Hy3DPedestal pedestal = (Hy3DPedestal)oModel;
                    m_DestScale.Add(new RHVector3(pedestal.BottomRadius, pedestal.Height, 0));
                } else {
                    m_DestScale.Add(new RHVector3(oModel.Scale));
                }

                m_DestMatrix.Add(Hy3DUtil.CloneMatrix(oModel.RSMatrix));
            }
        }

        /// <summary>
        /// Runs only for models whose current and destination matrices differ. Going forward, it
        /// calls RemoveSupport on the print model and keeps the returned supports in Tag. In
        /// reverse, it re-adds those supports as children and clears Tag. For example, after a
        /// rotation the forward pass stores the supports, and a Reverse pass puts them back.
        /// </summary>
        void GenerateSupport() {
            int nCount = 0;
            foreach (var item in m_TargetModels) {
                // Only the matrix is compared here, so a change in position alone leaves the
                // supports in place.
                if (m_CurrentMatrix[nCount] != m_DestMatrix[nCount]) {
                    if (Reverse) {
                        List<Hy3DModel> childList = (List<Hy3DModel>)item.Tag;
                        if (childList != null) {
                            foreach (var model in childList) {
                                item.AddChild(model);
                            }
                            // clean up
                            childList.Clear();
                            item.Tag = null;
                        }
                    } else {
                        List<Hy3DModel> childList = ((Hy3DPrintModel)item).RemoveSupport();
                        item.Tag = childList;
                    }
                    // Sent once for each changed model, not once per call.
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);
                }
                nCount++;
            }
        }

        // 변경 여부
        public bool CheckChanged() {
            // Returns true at the first model whose position or matrix differs. Rotation and scale
            // are not compared on their own. With no target models it returns false.
            int nCount = 0;
            bool bChanged = false;
            foreach (var item in m_TargetModels) {
                RHVector3 curPos = m_CurrentPosition[nCount];
                RHVector3 destPos = m_DestPosition[nCount];
                Matrix4 curMatrix = m_CurrentMatrix[nCount];
                Matrix4 destMatrix = m_DestMatrix[nCount];

                bChanged |= !curPos.Equals(destPos);
                bChanged |= !curMatrix.Equals(destMatrix);
                if (bChanged) {
                    return true;
                }
                nCount++;
            }

            return false;
        }

        // 이동값을 반영한다.
        internal void PerformTransform(bool bUpdateBoundary) {
            // After the loop this holds the Context of the last model, and only that control is
            // refreshed.
            Hy3DControl control = null;
            int nIndex = 0;
            // Runs before any values are written, so it compares the stored snapshots and not the
            // models' live values.
            GenerateSupport();
            foreach (var item in m_TargetModels) {
                control = (Hy3DControl)item.Context;

                // 매프릭스값을 바로 적용한다
                if (Applay) {
                    RHVector3 pos = null;
                    RHVector3 rot = null;
                    RHVector3 scale = null;
                    Matrix4 matrix = Matrix4.Identity;

                    // Reverse restores the starting snapshot; otherwise the destination snapshot
                    // is applied.
                    if (Reverse) {
                        pos = m_CurrentPosition[nIndex];
                        rot = m_CurrentRotation[nIndex];
                        scale = m_CurrentScale[nIndex];
                        matrix = m_CurrentMatrix[nIndex];
                    } else {
                        pos = m_DestPosition[nIndex];
                        rot = m_DestRotation[nIndex];
                        scale = m_DestScale[nIndex];
                        matrix = m_DestMatrix[nIndex];
                    }

                    if (pos != null) {
                        item.Position = pos;
                    }

                    if (rot != null) {
                        item.Rotation = rot;
                    }

                    if (scale != null) {
                        item.Scale = scale;
                    }

                    // The matrix is assigned whenever Applay is set, with no null check.
                    item.RSMatrix = matrix;
                }

                // A pedestal or support always has its parent print model finish the transform. A
                // print model finishes only when bUpdateBoundary is true.
                if ((item is Hy3DPedestal) || (item is Hy3DSupport)) {
                    ((Hy3DPrintModel)item.Parent).FinishTransform();
                } else if (item is Hy3DPrintModel) {
                    if (bUpdateBoundary) {
                        ((Hy3DPrintModel)item).FinishTransform();
                    }
                }
                nIndex++;
            }

            // A later call, unless Applay is set again, skips writing values but still runs
            // GenerateSupport and the finishing steps.
            Applay = false;
            // control stays null when there are no target models, so nothing is refreshed and no
            // CMD_GCODE_SETDIRTY notice is sent.
            if (control != null) {
                control.UpdateManipulator();
                control.SetDirtyBoundaryState();
                control.Invalidate(false);
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
            }
        }
        #endregion
    }
}
