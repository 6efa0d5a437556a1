/*
 * Keeps an undo stack and a redo stack of recorded editor commands and replays them through the
 * command manager. AddHistory filters each incoming command with IsResetCommand and
 * IsHistoryCommand, wraps its arguments in a HyHistoryInfo and pushes it on the undo stack, then
 * clears the redo stack. DoUndo and DoRedo move entries between the two stacks and call OnUndo or
 * OnRedo. Those rebuild the effect by re-sending commands, editing the model tree or calling the
 * stage and support managers. While a replay runs, m_OnDoing is set so both filters return false,
 * and the toolbar's history icons are refreshed with the stack counts after changes.
 */
using System;
using System.Collections.Generic;
using Cubicreator.Engine3D;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.Engine3D.Model3D.ModelTemplate3D;

namespace Cubicreator.UICore
{
    /// <summary>
    /// There is a single shared instance, reached through GetInstance. The constructor is private,
    /// so every caller works on the same pair of stacks and the same m_OnDoing flag.
    /// </summary>
    public class HyHistoryManager
    {
        /// <summary>
        /// Created on the first GetInstance call; nothing here sets it back to null.
        /// </summary>
        private static HyHistoryManager m_Instance = null;                          // 히스토리 관리자
        /// <summary>
        /// The top entry is the most recently recorded command. DoUndo pops from here and pushes
        /// onto m_RedoStack.
        /// </summary>
        private Stack<HyHistoryInfo> m_UndoStack;                                   // undo용 데이터
        /// <summary>
        /// Filled by DoUndo and emptied by DoRedo, by a newly recorded command, or by ResetHistory.
        /// </summary>
        private Stack<HyHistoryInfo> m_RedoStack;                                   // redo용 데이터
        /// <summary>
        /// True only while OnUndo or OnRedo runs. Both filters return false while it is set, so
        /// commands issued during a replay are neither recorded nor able to reset the history.
        /// </summary>
        private bool m_OnDoing = false;

        public static HyHistoryManager GetInstance()
        {
            // Lazy creation on first use; the new instance starts with empty stacks and m_OnDoing
            // false.
            if (m_Instance == null) m_Instance = new HyHistoryManager();

            return m_Instance;
        }

        private HyHistoryManager()
        {
            m_UndoStack = new Stack<HyHistoryInfo>();
            m_RedoStack = new Stack<HyHistoryInfo>();
        }

        /// <summary>
        /// 히스토리에 반영되어할 커멘드인지 확인합니다.
        /// </summary>
        /// <param name="eCommand"></param>
        /// <returns></returns>
        public bool IsHistoryCommand(HyCommandType eCommand)
        {
            // Stays false for any command type not listed in the switch, so unlisted types are
            // never recorded.
            bool bIsHistoryCommand = false;

            // 히스토리 명령을 수행하는 중이라면 히스토리에 등록되지 않도록 합니다.
            if (m_OnDoing == true) return false;

            // Each type that returns true needs a matching case in OnUndo and OnRedo that reads
            // the same argument layout. Otherwise undo and redo of it fall to the default case and
            // do nothing.
            switch (eCommand)
            {
                case HyCommandType.CMD_MODEL_DELETE_COMPLETE:                           // 모델 삭제 완료
                case HyCommandType.CMD_MODEL_TRANSFORM:                                 // 모델 회전
                // Support 조작 
                case HyCommandType.CMD_SUPPORT_POSITION_X_CHANGED:                      // Support Position X 변경
                case HyCommandType.CMD_SUPPORT_POSITION_Y_CHANGED:                      // Support Position Y 변경
                case HyCommandType.CMD_SUPPORT_BOTTOM_X_CHANGED:                        // Support Bottom X 변경
                case HyCommandType.CMD_SUPPORT_BOTTOM_Y_CHANGED:                        // Support Bottom Y 변경
                case HyCommandType.CMD_SUPPORT_GAP_CHANGED:                             // Support GAP
                case HyCommandType.CMD_SUPPORT_RADIUS_TOP_CHANGED:                      // Support Radius Top 변경
                case HyCommandType.CMD_SUPPORT_RADIUS_BOTTOM_CHANGED:                   // Support Radius Bottom 변경
                case HyCommandType.CMD_SUPPORT_RADIUS_MIDDLE_CHANGED:                   // Support Radius Middle 변경
                case HyCommandType.CMD_SUPPORT_ADDED:                                   // Support 추가
                // Stage 
                case HyCommandType.CMD_STAGE_ADDED:                                     // Stage 추가 완료
                case HyCommandType.CMD_STAGE_TYPE_CHANGED:                              // Stage 타입 변경
                case HyCommandType.CMD_STAGE_SIZE_CHANGED:                              // Stage 사이즈 변경
                    bIsHistoryCommand = true;
                    break;
                case HyCommandType.CMD_SUPPORT_AUTO_GENERATE_COMPLETE:                  // Support 자동생성
                    break;
                case HyCommandType.CMD_SUPPORT_AUTO_MAKE_COMPLETE:                      // Support 자동생성 완료
                    break;
                case HyCommandType.CMD_STAGE_ADD:                                       // Stage 추가
                    break;
            }

            return bIsHistoryCommand;
        }

        /// <summary>
        /// 히스토리를 초기화 해야하는 커멘드인지 확인합니다.
        /// </summary>
        /// <param name="eCommand"></param>
        /// <returns></returns>
        public bool IsResetCommand(HyCommandType eCommand)
        {
            bool bIsResetCommand = false;

            // 히스토리 명령을 수행하는 중이라면 히스토리에 등록되지 않도록 합니다.
            if (m_OnDoing == true) return false;
            
            // undo, redo 상태가 아니라면 히스토리 초기화를 할 필요가 없다.
            if (this.UndoCount <= 0 && this.RedoCount <= 0) return bIsResetCommand;

            // Reached only when at least one undo or redo entry exists. Resetting empty stacks
            // would change nothing, and skipping it also avoids the toolbar refresh in
            // ResetHistory.
            switch (eCommand)
            {
                // Only these two command types make AddHistory call ResetHistory; every other type
                // leaves both stacks alone.
                case HyCommandType.CMD_MODEL_PASTE:                 // 모델 추가
                case HyCommandType.CMD_GL_FILE_OEPN_COMPLETED:      // 파일 열기
                    bIsResetCommand = true;
                    break;
                default:
                    break;
            }

            return bIsResetCommand;
        }

        /// <summary>
        /// 있는 undo 갯수를 반환합니다.
        /// </summary>
        internal int UndoCount { get { return m_UndoStack.Count; } }

        /// <summary>
        /// 있는 redo 갯수를 반환합니다.
        /// </summary>
        internal int RedoCount { get { return m_RedoStack.Count; } }

        private object[] MakeManipulatorArgument(object[] arrArgs)
        {
            List<HyTransformationInfo> arrStartManiArg = new List<HyTransformationInfo>();
            List<Hy3DPrintModel> arrModels = (List<Hy3DPrintModel>)arrArgs[0];
            foreach (Hy3DPrintModel oModel in arrModels)
            {
                HyTransformationInfo oData = new HyTransformationInfo();
                oData.TargetModel = oModel;
                oData.Position = new RHVector3(oModel.Position);
                oData.Rotation = new RHVector3(oModel.Rotation);
                oData.Scale = new RHVector3(oModel.Scale);

                arrStartManiArg.Add(oData);
            }

            return new object[] { arrStartManiArg };
        }

        private bool IsChangedManipulator(List<HyTransformationInfo> arrStart, List<HyTransformationInfo> arrEnd)
        {
            for (int n = 0; n < arrStart.Count; n++)
            {
                HyTransformationInfo oStartData = arrStart[n];
                HyTransformationInfo oEndData = arrEnd[n];

                float fDis = oStartData.Position.Distance(oEndData.Position);
                if (0 != fDis) return true;

                fDis = oStartData.Rotation.Distance(oEndData.Rotation);
                if (0 != fDis) return true;

                fDis = oStartData.Scale.Distance(oEndData.Scale);
                if (0 != fDis) return true;
            }

            return false;
        }

        /// <summary>
        /// 히스토리를 초기화합니다.
        /// </summary>
        private void ResetHistory()
        {
            m_UndoStack.Clear();
            m_RedoStack.Clear();

            // Both stacks are now empty, so the toolbar is told there are zero undo and zero redo
            // steps.
            HyToolBarManager.GetInstance().UpdateHistoryIcon(0, 0);
        }

        #region 히스토리 추가

        /// <summary>
        /// 히스토리를 추가합니다.
        /// </summary>
        /// <param name="sender">오브젝트</param>
        /// <param name="eCommand">커멘드 정보</param>
        /// <param name="arrArgs">커멘드 인자</param>
        public void AddHistory(Object sender, HyCommandType eCommand, object[] arrArgs)
        {
            // 히스토리 초기화 추가
            if (IsResetCommand(eCommand)) { ResetHistory(); }

            // 히스토리에 추가하여야할 커멘드만 추가한다. 
            if (IsHistoryCommand(eCommand) == false) { return; }

            // sender가 히스토리 관리자라면 반영하지 않습니다.
            if (sender is HyHistoryManager) { return; }

            // 히스토리 정보 세팅
            HyHistoryInfo oInfo = new HyHistoryInfo();
            // Order matters above. The reset check runs first, so a paste or a file open clears
            // the stacks even though IsHistoryCommand then rejects it and it is not recorded. A
            // sender that is the history manager itself is dropped only after both filters have
            // run.
            oInfo.CommandType = eCommand;


            // A transform is stored only when HyTransformArgument.CheckChanged reports a change. A
            // transform without change returns early, so it leaves no undo entry and does not
            // clear the redo stack either. arrArgs[0] must be a HyTransformArgument for this
            // check.
            if (eCommand == HyCommandType.CMD_MODEL_TRANSFORM)
            {
                HyTransformArgument oArg = arrArgs[0] as HyTransformArgument;
                if (oArg.CheckChanged() == false) return;
            }
            // OnUndo and OnRedo read this array by position, so each recorded command type has a
            // fixed argument layout. For example, a delete has the view at index 0 and the model
            // list at index 1.
            oInfo.Argument = arrArgs;

            // 히스토리 추가
            AddHistory(oInfo);

            // 기존 히스토리가 있었다면 지운다
            if (m_RedoStack.Count > 0)
            {
                // A newly recorded action drops the redo branch. After undoing two steps and
                // recording a new one, those two steps can no longer be redone. The toolbar is
                // refreshed here only when entries were dropped.
                m_RedoStack.Clear();
                HyToolBarManager.GetInstance().UpdateHistoryIcon(m_UndoStack.Count, 0);
            }
        }

        /// <summary>
        /// Synchronized locks on this instance, so the push cannot interleave with DoUndo or
        /// DoRedo, which take the same lock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private void AddHistory(HyHistoryInfo oData)
        {
            m_UndoStack.Push(oData);
        }

        #endregion

        #region 실행

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void DoUndo()
        {
            // Nothing to undo: returns without touching the toolbar.
            if (m_UndoStack.Count == 0) return;

            HyHistoryInfo oInfo = m_UndoStack.Pop();
            OnUndo(oInfo.CommandType, oInfo);
            // The same HyHistoryInfo object moves to the redo stack, so redo replays exactly the
            // arguments that undo used.
            m_RedoStack.Push(oInfo);

            // 조작의 경우 Redo를 두번 하여야한다.
            if (oInfo.CommandType == HyCommandType.CMD_MODEL_MANIPULATOR_END)
            {
                // A manipulator edit is a START entry with its END above it. Undo on [.., START,
                // END] runs OnUndo for END only, then moves START across without replaying it,
                // which leaves START on top of the redo stack. DoRedo then sees START first and
                // carries END back, restoring [.., START, END]. An END with nothing beneath it
                // would make this Pop throw InvalidOperationException.
                m_RedoStack.Push(m_UndoStack.Pop());
            }

            // The counts are read after both moves, so the icons show a manipulator pair as a
            // single step.
            HyToolBarManager.GetInstance().UpdateHistoryIcon(HyHistoryManager.GetInstance().UndoCount, HyHistoryManager.GetInstance().RedoCount);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void DoRedo()
        {
            // Nothing to redo: returns without touching the toolbar.
            if (m_RedoStack.Count == 0) return;

            HyHistoryInfo oInfo = m_RedoStack.Pop();
            OnRedo(oInfo.CommandType, oInfo);
            m_UndoStack.Push(oInfo);

            // 조작의 경우 undo, redo 두번 하여야한다.
            if (oInfo.CommandType == HyCommandType.CMD_MODEL_MANIPULATOR_START)
            {
                // Mirrors the pairing in DoUndo. Only START is replayed through OnRedo, and the
                // END above it on the redo stack is moved back without replay.
                m_UndoStack.Push(m_RedoStack.Pop());
            }

            HyToolBarManager.GetInstance().UpdateHistoryIcon(HyHistoryManager.GetInstance().UndoCount, HyHistoryManager.GetInstance().RedoCount);
        }

        #endregion

        #region 히스토리 처리

        private void OnUndo(HyCommandType eCommand, HyHistoryInfo oHistoryInfo)
        {
            // Set before any command is re-sent, so the filters ignore everything this replay
            // issues. It is cleared only at the end of the method.
            m_OnDoing = true;

            switch (eCommand)
            {
                case HyCommandType.CMD_MODEL_DELETE_COMPLETE:           // 모델 삭제 완료
                    {
                        // Argument[0] is the view and Argument[1] the deleted models. Supports and
                        // pedestals are reattached to their Parent and the parent's transform is
                        // finished again; those without a parent are skipped. Any other model goes
                        // back into the view.
                        Hy3DView oView = (oHistoryInfo.Argument[0] as Hy3DView);
                        List<Hy3DPrintModel> arrModels = (oHistoryInfo.Argument[1] as List<Hy3DPrintModel>);
                        foreach (Hy3DModel oModel in arrModels)
                        {
                            if (oModel is Hy3DSupport)
                            {
                                if (oModel.Parent != null)
                                {
                                    oModel.Parent.AddChild(oModel);
                                    (oModel.Parent as Hy3DPrintModel).FinishTransform();
                                }
                                else continue;
                            }
                            else if (oModel is Hy3DPedestal )
                            {
                                if (oModel.Parent != null)
                                {
                                    oModel.Parent.AddChild(oModel);
                                    (oModel.Parent as Hy3DPrintModel).FinishTransform();
                                    // Pedestals also raise the stage manager's "add" event, which
                                    // supports do not.
                                    HyStageManager.GetInstance().DeveryEvent(oModel, "add");
                                }
                                else continue;
                            }
                            else
                            {
                                oView.AddModel(oModel);
                            }
                        }

                        // The restored list is passed to CMD_MODEL_SELECT together with the view's
                        // current selection and a trailing false.
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT, oView, oView.GetSelectedModels(), arrModels, false);
                    }
                    break;
                case HyCommandType.CMD_MODEL_SELECT:                    // 모델 선택
                    {
                        Hy3DView oView = (Hy3DView)oHistoryInfo.Argument[0];
                        // Argument[2] is deselected first. Argument[1] is then selected, and
                        // GetSelectedModels is read only after that deselect has returned.
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_DESELECT, oView, oHistoryInfo.Argument[2]);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT, oView, oView.GetSelectedModels(), oHistoryInfo.Argument[1], false);
                    }
                    break;
                case HyCommandType.CMD_MODEL_DESELECT:                  // 모델 선택 해제
                    {
                        Hy3DView oView = (Hy3DView)oHistoryInfo.Argument[0];
                        List<Hy3DPrintModel> arrModels = (List<Hy3DPrintModel>)oHistoryInfo.Argument[1];
                        // Undoing a deselect sends a select for the list stored in Argument[1].
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT, oView, oView.GetSelectedModels(), arrModels, false);
                    }
                    break;
                case HyCommandType.CMD_MODEL_TRANSFORM:         // 모델 회전
                    {
                        HyTransformArgument oTransform = (HyTransformArgument)oHistoryInfo.Argument[0];
                        bool bManipulator = (bool)oHistoryInfo.Argument[1];
                        // The stored argument is reused with Reverse and Applay set to true. The
                        // recorded manipulator flag from Argument[1] is passed along unchanged.
                        oTransform.Reverse = true;
                        oTransform.Applay = true;

                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_TRANSFORM, oTransform, bManipulator);
                    }
                    break;
                case HyCommandType.CMD_SUPPORT_POSITION_X_CHANGED:              // Support Position X 변경
                case HyCommandType.CMD_SUPPORT_POSITION_Y_CHANGED:              // Support Position Y 변경
                case HyCommandType.CMD_SUPPORT_BOTTOM_X_CHANGED:                // Support Bottom X 변경
                case HyCommandType.CMD_SUPPORT_BOTTOM_Y_CHANGED:                // Support Bottom Y 변경
                case HyCommandType.CMD_SUPPORT_GAP_CHANGED:                     // Support GAP
                case HyCommandType.CMD_SUPPORT_RADIUS_TOP_CHANGED:              // Support Radius Top 변경
                case HyCommandType.CMD_SUPPORT_RADIUS_BOTTOM_CHANGED:           // Support Radius Bottom 변경
                case HyCommandType.CMD_SUPPORT_RADIUS_MIDDLE_CHANGED:           // Support Radius Middle 변경
                    // Slots 1 and 2 are swapped relative to OnRedo. A record (support, a, b) is
                    // re-sent here as (support, b, a) and on redo as (support, a, b), so the
                    // handler gets the two values in opposite order.
                    HyCommandManager.GetInstance().NotifyCommand(this, eCommand,
                        oHistoryInfo.Argument[0], oHistoryInfo.Argument[2], oHistoryInfo.Argument[1]);
                    break;
                case HyCommandType.CMD_STAGE_ADDED:
                    {
                        Hy3DPrintModel oTarget = (Hy3DPrintModel)oHistoryInfo.Argument[0];
                        Hy3DPedestal oStage = (Hy3DPedestal)oHistoryInfo.Argument[1];
                        
                        // Calls RemoveStage for the target model in Argument[0]; OnRedo hands the
                        // stored pedestal from Argument[1] back to AddStage.
                        HyStageManager.GetInstance().RemoveStage(oTarget);
                        break;
                    }
                case HyCommandType.CMD_STAGE_TYPE_CHANGED:
                case HyCommandType.CMD_STAGE_SIZE_CHANGED:
                    {
                        object[] arrArgs = oHistoryInfo.Argument;
                        // Same swap of slots 1 and 2 as for the support edits above.
                        HyCommandManager.GetInstance().NotifyCommand(this, eCommand,
                            arrArgs[0], arrArgs[2], arrArgs[1]);
                        break;
                    }
                case HyCommandType.CMD_SUPPORT_ADDED:
                    {
                        Hy3DControl oManipulator = (Hy3DControl)oHistoryInfo.Argument[0];
                        Hy3DPrintModel oTarget = (Hy3DPrintModel)oHistoryInfo.Argument[1];
                        Hy3DSupport oSupport = (Hy3DSupport)oHistoryInfo.Argument[2];
                        
                        // The recorded support from Argument[2] is made the selection before
                        // CMD_MODEL_DELETE is sent, because that command carries no arguments of
                        // its own.
                        HySupportManager.GetInstance().SetSupportSelect(oSupport);

                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_DELETE);
                    }
                    break;
                case HyCommandType.CMD_MODEL_AUTOPOSITION_REQ:
                    break;
                case HyCommandType.CMD_START_MODEL_ORIENTONSURFACE:
                    break;
                case HyCommandType.CMD_SUPPORT_AUTO_GENERATE_COMPLETE:
                    break;
                case HyCommandType.CMD_SUPPORT_AUTO_MAKE_COMPLETE:
                    break;
                case HyCommandType.CMD_STAGE_ADD:
                    break;
                default:
                    break;
            }
            // Cleared after the switch, so later user commands are recorded again.
            m_OnDoing = false;
        }

        private void OnRedo(HyCommandType eCommand, HyHistoryInfo oHistoryInfo)
        {
            // Same replay guard as in OnUndo.
            m_OnDoing = true;

            switch (eCommand)
            {
                case HyCommandType.CMD_MODEL_DELETE_COMPLETE:       // 모델 삭제 완료
                    {
                        Hy3DView oView = (oHistoryInfo.Argument[0] as Hy3DView);
                        List<Hy3DPrintModel> arrModels = (oHistoryInfo.Argument[1] as List<Hy3DPrintModel>);
                        // Redo of a delete mirrors OnUndo. Supports and pedestals are detached
                        // from their Parent with RemoveChild, parentless ones are skipped, and
                        // other models are removed from the view. No selection command follows
                        // here.
                        foreach (Hy3DModel oModel in arrModels)
                        {
                            if (oModel is Hy3DSupport)
                            {
                                if (oModel.Parent != null)
                                {
                                    oModel.Parent.RemoveChild(oModel);
                                    (oModel.Parent as Hy3DPrintModel).FinishTransform();
                                }
                                else continue;
                            }
                            else if (oModel is Hy3DPedestal)
                            {
                                if (oModel.Parent != null)
                                {
                                    oModel.Parent.RemoveChild(oModel);
                                    (oModel.Parent as Hy3DPrintModel).FinishTransform();
                                    // Pedestals raise the "remove" event, pairing with the "add"
                                    // event raised on undo.
                                    HyStageManager.GetInstance().DeveryEvent(oModel, "remove");
                                }
                                else continue;
                            }
                            else
                            {
                                oView.RemovePrintModel(oModel);
                            }
                        }
                    }
                    break;
                case HyCommandType.CMD_SUPPORT_POSITION_X_CHANGED:              // Support Position X 변경
                case HyCommandType.CMD_SUPPORT_POSITION_Y_CHANGED:              // Support Position Y 변경
                case HyCommandType.CMD_SUPPORT_BOTTOM_X_CHANGED:                // Support Bottom X 변경
                case HyCommandType.CMD_SUPPORT_BOTTOM_Y_CHANGED:                // Support Bottom Y 변경
                case HyCommandType.CMD_SUPPORT_GAP_CHANGED:                     // Support GAP
                case HyCommandType.CMD_SUPPORT_RADIUS_TOP_CHANGED:              // Support Radius Top 변경
                case HyCommandType.CMD_SUPPORT_RADIUS_BOTTOM_CHANGED:           // Support Radius Bottom 변경
                case HyCommandType.CMD_SUPPORT_RADIUS_MIDDLE_CHANGED:           // Support Radius Middle 변경
                    // The slots are sent in recorded order, the reverse of the swap in OnUndo.
                    HyCommandManager.GetInstance().NotifyCommand(this, eCommand,
                        oHistoryInfo.Argument[0], oHistoryInfo.Argument[1], oHistoryInfo.Argument[2]);
                    break;
                case HyCommandType.CMD_MODEL_SELECT:                            // 모델 선택
                    // Selection commands are re-sent with their four recorded arguments as they
                    // are.
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SELECT,
                        oHistoryInfo.Argument[0], oHistoryInfo.Argument[1], oHistoryInfo.Argument[2], oHistoryInfo.Argument[3]);
                    break;
                case HyCommandType.CMD_MODEL_DESELECT:                          // 모델 선택 해제
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_DESELECT,
                        oHistoryInfo.Argument[0], oHistoryInfo.Argument[1]);
                    break;
                case HyCommandType.CMD_MODEL_RESET_REQ:
                    // Reset and maximize requests use no stored arguments and are re-sent bare.
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_RESET_REQ);
                    break;
                case HyCommandType.CMD_MODEL_MAXIMIZE_REQ:
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MAXIMIZE_REQ);
                    break;
                case HyCommandType.CMD_STAGE_ADDED:
                    {
                        Hy3DPrintModel oTarget = (Hy3DPrintModel)oHistoryInfo.Argument[0];
                        Hy3DPedestal oStage = (Hy3DPedestal)oHistoryInfo.Argument[1];
                        
                        // Passes the target from Argument[0] and the pedestal from Argument[1] to
                        // AddStage.
                        HyStageManager.GetInstance().AddStage(oTarget, oStage);
                        break;
                    }
                case HyCommandType.CMD_STAGE_TYPE_CHANGED:
                case HyCommandType.CMD_STAGE_SIZE_CHANGED:
                    {
                        object[] arrArgs = oHistoryInfo.Argument;
                        // Recorded order, unlike the swapped order used in OnUndo.
                        HyCommandManager.GetInstance().NotifyCommand(this, eCommand,
                            arrArgs[0], arrArgs[1], arrArgs[2]);
                        break;
                    }
                case HyCommandType.CMD_SUPPORT_ADDED:
                    {
                        Hy3DPrintModel oTarget = (Hy3DPrintModel)oHistoryInfo.Argument[1];
                        Hy3DSupport oSupport = (Hy3DSupport)oHistoryInfo.Argument[2];
                        
                        // The add is re-sent with all three recorded arguments, and then
                        // DeselectSupport is called for the target model.
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SUPPORT_ADDED, 
                            oHistoryInfo.Argument[0], oHistoryInfo.Argument[1], oHistoryInfo.Argument[2]);
                        HySupportManager.GetInstance().DeselectSupport(oTarget);
                    }
                    break;
                case HyCommandType.CMD_MODEL_TRANSFORM:         // 모델 회전
                    {
                        HyTransformArgument oTransform = (HyTransformArgument)oHistoryInfo.Argument[0];
                        bool bManipulator = (bool)oHistoryInfo.Argument[1];
                        // Reverse must be reset to false because an earlier undo set it to true on
                        // this same argument object.
                        oTransform.Reverse = false;
                        oTransform.Applay = true;

                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_TRANSFORM, oTransform, bManipulator);
                    }
                    break;
                case HyCommandType.CMD_MODEL_AUTOPOSITION_REQ:
                    break;
                case HyCommandType.CMD_START_MODEL_ORIENTONSURFACE:
                    break;
                case HyCommandType.CMD_SUPPORT_AUTO_GENERATE_COMPLETE:
                    break;
                case HyCommandType.CMD_SUPPORT_AUTO_MAKE_COMPLETE:
                    break;
                case HyCommandType.CMD_STAGE_ADD:
                    break;
                default:
                    break;
            }

            // Cleared after the replay, as in OnUndo.
            m_OnDoing = false;
        }

        #endregion
    }
}
