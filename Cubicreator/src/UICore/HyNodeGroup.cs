/*
 * Lays out and draws a toolbar group node that holds child nodes. The margins and gaps are static,
 * so every group shares them, and UpdateSize resets them from the toolstrip size; the most recent
 * call decides the spacing for all groups. With AutoLayout on, AddChild places each new child
 * after the visible children already present, either in a row or in a column, and grows the group
 * to fit. RenderNode fills the background, draws a box or a separator line depending on
 * OutLineMode, and then draws the children in order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cubicreator.UICore
{
	/***
	 * ToolBar Layout Class
	 */
	class HyNodeGroup : HyNode
	{
		internal static int MARGINE_LEFT = 0;
		internal static int MARGINE_RIGHT = 0;
		internal static int MARGINE_GAP_H = 0;
		internal static int MARGINE_GAP_V = 0;
		internal static int MARGINE_TOP = 0;
		internal static int MARGINE_BOTTOM = 0;
		internal static int MARGINE_DROPDOWN = 5;
		internal static float LINE_RATIO = 0.8f;
		private Color m_LineColor;
		private float m_OutLineWidth;
		internal HyNodeGroup(HyToolBarManager oContext) : base(oContext)
		{
			Visible = true;
			LineColor = Color.Black;
			BGColor = Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TOOL_BAR_BACK_COLOR;
			OutLineWidth = 1.0f;
			AutoLayout = true;
			NodeOrientation = HyNodeOrientation.Horizontal;
			UpdateSize(oContext.ToolStripSize);
		}
		internal void UpdateSize(HyToolStripSize eSize)
		{
			// mode       small   medium    large
			// left         15      15       16
			// right        15      15       16
			// top           1       1       1
			// bottom       14      8        10
			// hgap         15      15       16
			// vgap         10      6        8
			// dropdown    5       5       6
			HyToolStripSize ePre = eSize;
			switch (ePre)
			{
				case HyToolStripSize.LARGE:
					MARGINE_LEFT = 16;	MARGINE_RIGHT = 16;	MARGINE_TOP = 1;	MARGINE_BOTTOM = 10;	MARGINE_GAP_H = 16;	MARGINE_GAP_V = 8;	MARGINE_DROPDOWN = 6;
					// The height is twice the top margin plus the numeric value of the size plus
					// 30. The width starts at 100 and is replaced once auto layout runs.
					SetSize(100, (MARGINE_TOP * 2) + (int)eSize + 30);
					break;
					case HyToolStripSize.MEDIUM:
					MARGINE_LEFT = 15; MARGINE_RIGHT = 15; MARGINE_TOP = 1; MARGINE_BOTTOM = 8; MARGINE_GAP_H = 15; MARGINE_GAP_V = 6; MARGINE_DROPDOWN = 5;
					SetSize(100, (MARGINE_TOP * 2) + (int)eSize + 30);
					break;
				case HyToolStripSize.SMALL:
					MARGINE_LEFT = 15; MARGINE_RIGHT = 15; MARGINE_TOP = 1;	MARGINE_BOTTOM = 14; MARGINE_GAP_H = 15; MARGINE_GAP_V = 10; MARGINE_DROPDOWN = 5;
					SetSize(100, (MARGINE_TOP * 2) + (int)eSize + 30);
					break;
					
			}
			
		}
		internal HyGroupOutLineMode OutLineMode { get; set; }
		internal Color LineColor
		{
			get { return m_LineColor; }
			set 
			{
				bool bCheck = (m_LineColor != value);
				m_LineColor = value;
				OnPrepertyChanged(this, "LineColor", typeof(Color), value, bCheck);
			}
		}
		internal bool AutoLayout { get; set; }
		internal HyNodeOrientation NodeOrientation { get; set; }
		internal float OutLineWidth
		{
			get { return m_OutLineWidth; }
			set
			{
				bool bCheck = (m_OutLineWidth != value);
				m_OutLineWidth = value;
				OnPrepertyChanged(this, "OutLineWidth", typeof(float), value, bCheck);
			}
		}
		/// <summary>
		/// Adds up the sizes of visible children other than child, with one gap after each.
		/// Horizontal example with left margin 15, gap 15 and visible children 40 and 50 wide,
		/// adding a child 30 wide: x = 15+40+15+50+15 = 135, and the group width becomes 135+30+15
		/// = 180. Child is excluded by Equals, so its own size is never counted twice.
		/// </summary>
		public void CalcAutoPosition(HyNode child)
		{
			if (HyNodeOrientation.Horizontal == NodeOrientation)
			{
				int iWidth = MARGINE_LEFT;
				int iTotalWidth = MARGINE_LEFT;
				foreach (HyNode node in m_ArrChild)
				{
					if (node.Visible && (false == child.Equals(node)))
					{
						iWidth += node.GetWidth() + MARGINE_GAP_H;
						iTotalWidth += node.GetWidth() + MARGINE_GAP_H;
					}
				}
				if (child.Visible)
				{
					Size = new Size(iTotalWidth + child.GetWidth() + MARGINE_RIGHT, GetHeight());
					// Every child in a row sits at the top margin.
					child.SetPosition(iWidth, MARGINE_TOP);
				}
				else
				{
					Size = new Size(iTotalWidth, GetHeight());
				}
			}
			else
			{
				int iHeight = MARGINE_TOP;
				int iTotalHeight = MARGINE_TOP;
				foreach (HyNode node in m_ArrChild)
				{
					if (node.Visible && (false == child.Equals(node)))
					{
						iHeight += node.GetHeight() + MARGINE_GAP_V;
						iTotalHeight += node.GetHeight() + MARGINE_GAP_V;
					}
				}
				if (child.Visible)
				{
					Size = new Size(GetWidth(), iTotalHeight + child.GetHeight() + MARGINE_BOTTOM);
					// In a column the x position is fixed at 5, not MARGINE_LEFT.
					child.SetPosition(5, iHeight);
				}
				else
				{
					Size = new Size(GetWidth(), iTotalHeight + child.GetHeight() + MARGINE_BOTTOM);
				}
			}
		}
		public override void AddChild(HyNode child)
		{
			// Positioning runs before base.AddChild, while the group's size still reflects only
			// the earlier children.
			if (AutoLayout)
				CalcAutoPosition(child);
			base.AddChild(child);
			child.Parent = this;
		}
		public override void RemoveChild(HyNode child)
		{
			// Removing a child doesn't redo the layout; the remaining children keep their
			// positions, and the group keeps its size.
			m_ArrChild.Remove(child);
		}
		public override void RenderNode(Bitmap oBitmap)
		{
			using (Graphics oGraphic = Graphics.FromImage(oBitmap))
			{
				RenderNode(oGraphic);
			}
		}
		public override void RenderNode(Graphics oGraphic)
		{
			if (!Visible)
				return;
			using (Brush oBrush = new SolidBrush(BGColor))
			{
				oGraphic.FillRectangle(oBrush, new Rectangle(Location, Size));
			}
			// Line 
			if (HyGroupOutLineMode.OUT_LINE_MODE_BOX == OutLineMode)
			{
				using (Pen oPen = new Pen(LineColor, OutLineWidth))
				{
					oGraphic.DrawRectangle(oPen, new Rectangle(Location, Size));
				}
			}
			else if (HyGroupOutLineMode.OUT_LINE_MODE_SEPERATE == OutLineMode)
			{
				// The separator spans LINE_RATIO of the height, centred on the right edge. For
				// example, with height 60: fY = 48 and iY = (60-48)/2 = 6, so the line runs from
				// y+6 to y+54.
				float fY = LINE_RATIO * GetHeight();
				int iY = (GetHeight() - (int)fY) / 2;
				using (Pen oPen = new Pen(LineColor, OutLineWidth))
				{
					Point oStart = new Point(Location.X + Size.Width, Location.Y + iY);
					Point oEnd = new Point(Location.X + Size.Width, Location.Y + Size.Height - iY);
					oGraphic.DrawLine(oPen, oStart, oEnd);
				}
			}
			// add Rendering
			foreach (HyNode node in Child)
			{
				node.RenderNode(oGraphic);
			}
		}
		public override bool HandleTouchEvent(HyTouchState eState, int x, int y)
		{
			// A group always reports a touch as not handled.
			return false;
		}
	}//End of HyNodeGroup
}
