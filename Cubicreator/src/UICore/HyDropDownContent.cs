/*
 * Builds and draws the list shown under a HyDropDownButton: one vertical group of square icon
 * buttons, seven or four of them depending on the content type. The node size comes from item size
 * and count and is fixed at construction, as is the off-screen bitmap that Refresh renders into.
 * Touches arrive through OnTouchEventSync, which picks a child, tracks the last picked node and
 * re-renders. A button event then copies the chosen action onto the owner button and sends the
 * matching command through HyCommandManager. Before each render, the entry equal to the owner's
 * current action is disabled when the owner forbids choosing it again.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Velvovik.WinFormsUI.Profile;

namespace Cubicreator.UICore
{
    internal class HyDropDownContent : HyNode
    {
        /// <summary>
        /// Node whose touch state was last driven by OnTouchEventSync; it is reset to NONE when
        /// another node, or nothing, is picked.
        /// </summary>
        private HyNode m_LastPickedNode;

        /// <summary>
        /// Sized once in the constructor to the content size; Refresh draws into it and
        /// GetDropDownBitmap hands it out.
        /// </summary>
        private Bitmap m_DropDownBitmap;

        private int m_ItemCount;

        private int m_ItemSize;

        /// <summary>
        /// Button that receives the chosen action and a reset touch state, and whose current action
        /// decides which entry is disabled.
        /// </summary>
        private HyDropDownButton m_Owner;

        private HyPicker m_Picker = new HyPicker();

        internal HyDropDownContent(HyToolBarManager oContext, HyDropDownButton oOwner, HyToolStripSize eToolStripSize, HyDropDownContentType eContentType, HyButtonAction eCurrentAction) : base(oContext)
        {
            this.InitializeContent();
            this.m_Owner = oOwner;
            // Item count and size must be set before the Initialize call, because ContentWidth and
            // ContentHeight read them when sizing the group. Any other content type leaves both at
            // 0, which gives a height of 0 and no children.
            switch (eContentType)
            {
                case HyDropDownContentType.DROP_DOWN_CONTENT_VIEW_MODE:
                {
                    this.m_ItemCount = 7;
                    // The tool strip size enum value is used directly as the pixel edge of each
                    // square item.
                    this.m_ItemSize = (int)eToolStripSize;
                    this.InitializeViewSelect(eCurrentAction);
                    break;
                }
                case HyDropDownContentType.DROP_DOWN_CONTENT_VIEW_TYPE:
                {
                    this.m_ItemCount = 4;
                    this.m_ItemSize = (int)eToolStripSize;
                    this.InitializeViewType(eCurrentAction);
                    break;
                }
            }
            base.SetSize(this.ContentWidth, this.ContentHeight);
            this.m_DropDownBitmap = new Bitmap(base.GetWidth(), base.GetHeight());
            base.BGColor = HyMiretoConstant.Theme.TOOL_BAR_BACK_COLOR;
        }

        private int ContentWidth
        {
            // One item column plus left, right and gap margins and 30 extra pixels; it does not
            // depend on item count.
            get { return this.m_ItemSize + HyNodeGroup.MARGINE_LEFT + HyNodeGroup.MARGINE_RIGHT + HyNodeGroup.MARGINE_GAP_H + 30; }
        }

        private int ContentHeight
        {
            // Each row is one item plus top and drop-down margins, times the row count. For
            // example, item size 32 and margins summing to 8 give (32 + 8) * 7 = 280 for seven
            // rows.
            get { return (this.m_ItemSize + HyNodeGroup.MARGINE_TOP + HyNodeGroup.MARGINE_DROPDOWN) * this.m_ItemCount; }
        }

        private void InitializeContent()
        {
            base.Visible = true;
        }

        public Bitmap GetDropDownBitmap()
        {
            return this.m_DropDownBitmap;
        }

        public bool IsDropDownArea(int x, int y)
        {
            bool bPicked = false;
            // Pickable is switched on only around this pick and then always set back to false, so
            // the node is not pickable outside this check.
            base.Pickable = true;
            bPicked = (null != this.m_Picker.Pick(this, x, y, false));
            base.Pickable = false;
            return bPicked;
        }

        private void InitializeViewSelect(HyButtonAction eCurrentAction)
        {
            HyNodeGroup hyNodeGroup = new HyNodeGroup(this.m_Context);
            hyNodeGroup.Name = "ViewPositionGroup";
            hyNodeGroup.SetPosition(0, 0);
            hyNodeGroup.SetSize(this.ContentWidth, this.ContentHeight);
            hyNodeGroup.OutLineMode = HyGroupOutLineMode.OUT_LINE_MODE_NONE;
            hyNodeGroup.NodeOrientation = HyNodeOrientation.Vertical;
            hyNodeGroup.BackColor = HyMiretoConstant.Theme.TOOL_BAR_BACK_COLOR;
            // Seven consecutive action values, one per row, matching the m_ItemCount of 7 set for
            // this content type.
            for (int i = 0x101; i <= 0x107; i++)
            {
                HyButtonAction hyButtonAction = (HyButtonAction)Enum.ToObject(typeof(HyButtonAction), i);
                HyButtonEx hyButtonEx = new HyButtonEx(this.m_Context);
                hyButtonEx.TextOritentation = HyTextOrientation.Horizontal;
                hyButtonEx.SetSize(this.m_ItemSize, this.m_ItemSize);
                hyButtonEx.ButtonAction = hyButtonAction;
                hyButtonEx.ButtonEventHandler += new HyButton.HyButtonEventHandler(this.OnButtonEventHandled);
                hyNodeGroup.AddChild(hyButtonEx);
                var oToolBarImpl = HyToolBarManager.GetInstance().GetToolBarImplement() as HyToolBarImplement_2D;
                oToolBarImpl.UpdateIcon(hyButtonEx);
            }
            base.AddChild(hyNodeGroup);
        }

        private void InitializeViewType(HyButtonAction eCurrentAction)
        {
            HyNodeGroup hyNodeGroup = new HyNodeGroup(this.m_Context);
            hyNodeGroup.Name = "ViewTypeGroup";
            hyNodeGroup.SetSize(this.ContentWidth, this.ContentHeight);
            hyNodeGroup.SetPosition(0, 0);
            hyNodeGroup.OutLineMode = HyGroupOutLineMode.OUT_LINE_MODE_NONE;
            hyNodeGroup.NodeOrientation = HyNodeOrientation.Vertical;
            hyNodeGroup.BackColor = HyMiretoConstant.Theme.TOOL_BAR_BACK_COLOR;
            // Four consecutive action values, matching the m_ItemCount of 4 set for this content
            // type.
            for (int i = 0x1001; i <= 0x1004; i++)
            {
                HyButtonAction hyButtonAction = (HyButtonAction)Enum.ToObject(typeof(HyButtonAction), i);
                HyButtonEx hyButtonEx = new HyButtonEx(this.m_Context);
                hyButtonEx.TextOritentation = HyTextOrientation.Horizontal;
                hyButtonEx.SetSize(this.m_ItemSize, this.m_ItemSize);
                hyButtonEx.ButtonAction = hyButtonAction;
                var oToolBarImpl = HyToolBarManager.GetInstance().GetToolBarImplement() as HyToolBarImplement_2D ;
                oToolBarImpl.UpdateIcon(hyButtonEx);
                hyButtonEx.ButtonEventHandler += new HyButton.HyButtonEventHandler(this.OnButtonEventHandled);
                hyNodeGroup.AddChild(hyButtonEx);
            }
            base.AddChild(hyNodeGroup);
        }

        private void OnButtonEventHandled(HyButton sender, HyTouchState eState, int xPos, int yPos)
        {
            // 각 항목 아이콘 변경
            this.m_Owner.ButtonAction = sender.ButtonAction;
            // Resetting to NONE makes the owner's arrow draw in the normal color again.
            this.m_Owner.TouchState = HyTouchState.NONE;
            // 2D, 3D 툴바 구현 클래스
            var oToolBarImpl = HyToolBarManager.GetInstance().GetToolBarImplement() as HyToolBarImplement_2D;
            oToolBarImpl.UpdateIcon(this.m_Owner);
            // Actions without a case send no command, but the owner's action and icon have already
            // been updated above.
            switch (sender.ButtonAction)
            {
                case HyButtonAction.VIEW_MODE_CENTER:
                {
                    HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_VIEW_CENTER);
                    break;
                }
                case HyButtonAction.VIEW_MODE_TOP:
                {
                    HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_VIEW_TOP);
                    break;
                }
                case HyButtonAction.VIEW_MODE_BOTTOM:
                {
                    HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_VIEW_BOTTOM);
                    break;
                }
                case HyButtonAction.VIEW_MODE_LEFT:
                {
                    HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_VIEW_LEFT);
                    break;
                }
                case HyButtonAction.VIEW_MODE_RIGHT:
                {
                    HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_VIEW_RIGHT);
                    break;
                }
                case HyButtonAction.VIEW_MODE_FRONT:
                {
                    HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_VIEW_FRONT);
                    break;
                }
                case HyButtonAction.VIEW_MODE_REAR:
                {
                    HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_GL_VIEW_REAR);
                    break;
                }
                case HyButtonAction.MODE_MODELING:
                {
                    HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_VIEW_MODELING);
                    break;
                }
                case HyButtonAction.MODE_SLICE:
                {
                    HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_VIEW_SLICING);
                    break;
                }
                case HyButtonAction.MODE_EDGE:
                {
                    HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_VIEW_SHADED_EDGE);
                    break;
                }
                case HyButtonAction.MODE_POINT:
                {
                    HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_VIEW_SHADED_POINT);
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the picked node, or null on a miss. A hit clears the previous node's touch state
        /// before forwarding the event to the new node, so a node that is hit again is reset and
        /// then handed the event. A miss clears and forgets the last node, and re-renders only if
        /// there was one, so repeated misses cause no redraw.
        /// </summary>
        internal HyNode OnTouchEventSync(HyTouchState eState, int nPosX, int nPosY)
        {
            HyNode hyNode = this.m_Picker.Pick(this, nPosX, nPosY, true);
            if (hyNode != null)
            {
                if (this.m_LastPickedNode != null)
                {
                    this.m_LastPickedNode.TouchState = HyTouchState.NONE;
                }
                this.m_LastPickedNode = hyNode;
                hyNode.HandleTouchEvent(eState, nPosX, nPosY);
                this.Refresh();
                return hyNode;
            }
            if (this.m_LastPickedNode != null)
            {
                this.m_LastPickedNode.TouchState = HyTouchState.NONE;
                this.m_LastPickedNode = null;
                this.Refresh();
            }
            return hyNode;
        }

        /// <summary>
        /// Redraws into the bitmap made in the constructor; that bitmap is never recreated here, so
        /// it keeps its original size.
        /// </summary>
        public void Refresh()
        {
            this.RenderNode(this.m_DropDownBitmap);
        }

        public override void RenderNode(Bitmap oBitmap)
        {
            using (Graphics graphics = Graphics.FromImage(oBitmap))
            {
                graphics.Clear(base.BGColor);
                this.RenderNode(graphics);
            }
            // Marked clean only after the bitmap has been fully drawn.
            base.IsDirty = false;
        }

        public override void RenderNode(Graphics oGraphic)
        {
            if (!base.Visible)
            {
                return;
            }
            oGraphic.Clear(base.BGColor);
            // foreach casts each child, so every child must be a HyNodeGroup holding only
            // HyButtonEx items, as the Initialize methods build them. Any other type throws
            // InvalidCastException.
            foreach (HyNodeGroup child in base.Child)
            {
                foreach (HyButtonEx child2 in child.Child)
                {
                    // Enabled states are recomputed on every render from the owner's current
                    // action, so choosing a new item re-enables the previous one on the next draw.
                    if (this.m_Owner.ButtonAction == child2.ButtonAction && !this.m_Owner.EnableAlreadyChoosenItem)
                    {
                        child2.ChangeEnabledStateWithNoEventFire(false);
                    }
                    else
                    {
                        child2.ChangeEnabledStateWithNoEventFire(true);
                    }
                }
                child.RenderNode(oGraphic);
            }
        }

        /// <summary>
        /// Always reports the touch as not handled.
        /// </summary>
        public override bool HandleTouchEvent(HyTouchState eState, int x, int y)
        {
            return false;
        }
    }
}
