/*
 * Draws a toolbar button with a small filled triangle in its bottom-right corner, and owns the
 * drop-down list that belongs to it. The constructor stores the content type and then sizes the
 * button, which also builds a fresh HyDropDownContent for that type, before placing the triangle.
 * The triangle's points are recomputed after size or position changes and again on every render,
 * and its color follows the button's touch state.
 */
using Velvovik.WinFormsUI.Profile;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace Cubicreator.UICore
{
    internal class HyDropDownButton : HyButtonEx
    {
        /// <summary>
        /// Replaced by a new instance on each UpdateSize call, so a reference taken earlier through
        /// GetDropDownContent keeps pointing at the old list.
        /// </summary>
        private HyDropDownContent m_DropDownContent;

        private Point[] m_ArowPos;

        internal static int ARROW_SIZE = 10;

        internal static int MARGINE_ARROW = 0;

        /// <summary>
        /// When false, the list renders the entry whose action equals this button's current action
        /// as disabled, and every other entry as enabled.
        /// </summary>
        public bool EnableAlreadyChoosenItem
        {
            get
            {
                return this.m_bEnableAlreadyChoosenItem;
            }
            set
            {
                this.m_bEnableAlreadyChoosenItem = value;
            }
        }

        internal bool m_bEnableAlreadyChoosenItem = true;

        internal HyDropDownButton(HyToolBarManager oContext, HyDropDownContentType eContentType) : base(oContext)
        {
            // Must be set before UpdateSize, which reads it to build the drop-down content.
            this.DropDownContentType = eContentType;
            this.UpdateSize(oContext.ToolStripSize);
            this.UpdateArrowPosition();
        }

        /// <summary>
        /// Builds a right triangle with legs of ARROW_SIZE and its right angle on the bottom-right
        /// corner. For Location (0,0) and Size 40×40 the points are (30,40), (40,30) and (40,40).
        /// </summary>
        private void UpdateArrowPosition()
        {
            Point point = new Point(this.Location.X + this.Size.Width - HyDropDownButton.ARROW_SIZE, this.Location.Y + this.Size.Height);
            Point point2 = new Point(this.Location.X + this.Size.Width, this.Location.Y + this.Size.Height - HyDropDownButton.ARROW_SIZE);
            Point point3 = new Point(this.Location.X + this.Size.Width, this.Location.Y + this.Size.Height);
            Point[] array = new Point[3];
            array[0] = point;
            array[1] = point2;
            array[2] = point3;
            this.m_ArowPos = array;
        }

        internal void UpdateSize(HyToolStripSize eSize)
        {
            // MARGINE_ARROW starts at 0, so the button keeps its base width unless that field is
            // changed.
            this.Size = new Size(base.GetWidth() + HyDropDownButton.MARGINE_ARROW, base.GetHeight());
            // The list is always built with VIEW_MODE_CENTER as its current action, whatever the
            // button shows.
            this.m_DropDownContent = new HyDropDownContent(this.m_Context, this, this.m_Context.ToolStripSize, this.DropDownContentType, HyButtonAction.VIEW_MODE_CENTER);
        }

        internal HyDropDownContentType DropDownContentType
        {
            get;
            set;
        }

        public HyDropDownContent GetDropDownContent()
        {
            return this.m_DropDownContent;
        }

        public override void OnSizeChanged(int width, int height)
        {
            base.OnSizeChanged(width, height);
            this.UpdateArrowPosition();
        }

        public override void OnPositionChanged(int x, int y)
        {
            base.OnPositionChanged(x, y);
            this.UpdateArrowPosition();
        }

        public override void RenderNode(Bitmap oBitmap)
        {
            using (Graphics graphics = Graphics.FromImage(oBitmap))
            {
                this.RenderNode(graphics);
            }
        }

        public override void RenderNode(Graphics oGraphic)
        {
            if (!base.Visible)
            {
                return;
            }
            base.RenderNode(oGraphic);
            // Recomputed before every fill, so the triangle matches the current Location and Size.
            this.UpdateArrowPosition();
            Color color = HyMiretoConstant.Theme.TOOL_BAR_FONT_SELECTED_COLOR;
            if (base.TouchState == HyTouchState.NONE)
            {
                color = HyMiretoConstant.Theme.TOOL_BAR_FONT_NORMAL_COLOR;
            }
            using (Brush brush = new SolidBrush(color))
            {
                oGraphic.FillPolygon(brush, this.m_ArowPos);
            }
        }
    }
}
