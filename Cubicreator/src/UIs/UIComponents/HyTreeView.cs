/*
 * Owner-drawn WinForms tree that lists models and their support children, with each row laid out
 * in 26-pixel cells: an expander cell, a visibility icon cell, then the name. The draw routines
 * store each node's hit rectangles as they paint. The click and hover handlers then test the
 * cursor against those stored rectangles, so hit testing only works for rows that have been drawn.
 * Clicks toggle visibility or selection and report through public delegate fields that the owner
 * assigns. Hover flags change icons and text colour, and any flag change triggers a repaint.
 */
namespace Cubicreator.UIs.UIComponents
{
    using Cubicreator.UICore;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Cubicreator.Engine3D;
    using System.Drawing;
    using System.Windows.Forms;

    using Cubicreator.Engine3D.Model3D;
    using Cubicreator.Engine3D.Model3D.ModelTemplate3D;
    using Cubicreator.Properties;
    using Velvovik.WinFormsUI.Profile;
    using Cubicreator.ThirdParty.Platform;

    public class HyTreeView : TreeView
    {
        /// <summary>
        /// Win32 TreeView style bit that turns off the horizontal scroll bar; CreateParams ORs it
        /// into the window style.
        /// </summary>
        private const int TVS_NOHSCROLL = 0x8000;

        /// <summary>
        /// Edge length at which every icon is drawn, smaller than the 26-pixel cell so the icon
        /// sits inside the cell outline.
        /// </summary>
        public readonly int ITEM_IMAGE_DRAW = 18;
        /// <summary>
        /// Width of each icon column and the row height; columns sit at multiples of this value,
        /// for example the eye at 26 and the text at 52 for a top-level row.
        /// </summary>
        public readonly int ITEM_IMAGE_SIZE = 26;

        /// <summary>
        /// Assigned by the owner; each is null-checked before it is invoked, so leaving one unset
        /// only drops that notification.
        /// </summary>
        public ModelListVisibleChanged  OnListVisibleChanged    =   null;
        public ModelListSelectChanged   OnListSelectChanged     =   null;
        public ModelListLockChanged     OnListLockChanged       =   null;
        public ModelListPrintableChanged OnListPrintableChanged =   null;

        private int m_FontSize = 8;
        /// <summary>
        /// Rebuilt on every DrawTreeNodeText call from HyFontManager's font family at m_FontSize
        /// points.
        /// </summary>
        Font m_FontMode;

        private IContainer components = null;

        /// <summary>
        /// Gates only the visibility toggle in NodeMouseClick. When false, a click on the eye cell
        /// reaches the selection test, whose rectangle starts right of that cell, so the click does
        /// nothing.
        /// </summary>
        public bool VisibleButtonEnabled
        {
            get { return m_bVisibleButtonEnabled; }
            set { m_bVisibleButtonEnabled = value; }
        }

        private bool m_bVisibleButtonEnabled = true;

        /// <summary>
        /// Adds TVS_NOHSCROLL to the parameters used when the window handle is created.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.Style |= TVS_NOHSCROLL;
                return cp;
            }
        }

        public HyTreeView()
        {
            // Double buffering is switched on before UpdateStyles applies the style set.
            SetStyle(ControlStyles.DoubleBuffer, true);

            InitializeComponent();

            UpdateStyles();

            // With OwnerDrawAll the control paints no part of a node itself; every row comes from
            // HyTreeView_DrawNode.
            this.DrawMode = TreeViewDrawMode.OwnerDrawAll;

            this.DrawNode += new DrawTreeNodeEventHandler(HyTreeView_DrawNode);
            this.NodeMouseClick += new TreeNodeMouseClickEventHandler(HyTreeView_NodeMouseClick);

            BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            // Row height equals the cell size, so every icon cell and hit rectangle is 26 by 26.
            ItemHeight = (int)(ITEM_IMAGE_SIZE );
        }

        /// <summary>
        /// Adds tree children for a model's Hy3DSupport children. The node under the cursor must
        /// carry a Hy3DModel in Tag. Each support not yet listed by name becomes a child with image
        /// index 1 and copies of the support's Visible and Selected state.
        /// </summary>
        private void HyTreeView_MouseClick(object sender, MouseEventArgs e)
        {
            Point _pt = this.PointToClient(Cursor.Position);

            HyTreeNode _clickedNode = this.GetNodeAt(_pt) as HyTreeNode;

            if (_clickedNode == null)
            {
                return;
            }

            Hy3DModel _3DModel      = _clickedNode.Tag as Hy3DModel;

            if (_3DModel == null)
            {
                return;
            }

            List<Hy3DNode> oChildList = _3DModel.GetChildList();

            foreach (Hy3DNode _node in oChildList)
            {
                if (_node is Hy3DSupport && !ExistChildNode(_clickedNode, _node.Name))
                {
                    HyTreeNode _newNode = new HyTreeNode(_node.Name, 1, 1);
                    _newNode.Tag = _node;
                    _newNode.Visible = (_node as Hy3DModel).Visible;
                    _newNode.Selected = (_node as Hy3DModel).Selected;
                    _clickedNode.Nodes.Add(_newNode);
                }
            }
        }

        /// <summary>
        /// Matches node Text against the support's Name, so two supports sharing a name produce
        /// only one tree child.
        /// </summary>
        private bool ExistChildNode(HyTreeNode oNode, string p)
        {
            int nChildCount = oNode.GetNodeCount(true);

            if(nChildCount > 0 )
            {
                for (int i = 0; i < nChildCount; i++)
                {
                    if (oNode.Nodes[i].Text == p)
                        return true;
                }
            }
            return false;
        }

        void HyTreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Rows scrolled out of view are skipped.
            if (!e.Node.IsVisible)
            {
                return;
            }

            // Mono fills the row white before this event and keeps only what is drawn on
            // e.Graphics: there the row is painted through it.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                DrawTreeNodeBackGround(e.Graphics, e.Node as HyTreeNode);
                DrawTreeNodeImage(e.Graphics, e.Node as HyTreeNode);
                DrawTreeNodeText(e.Graphics, e.Node as HyTreeNode);
                return;
            }

            // On Windows the row is drawn onto a Graphics made from the window handle instead of
            // e.Graphics, and no background fill is done first.
            DrawSelectedNode(e.Node as HyTreeNode, true, true);
        }

        /// <summary>
        /// Recomputes the hover flags of the top-level node under the cursor from its stored
        /// rectangles and clears the flags on every other top-level node. It repaints only when a
        /// flag flips: for example, moving from the eye cell into the name area turns
        /// MouseOnVisible off and MouseOnSelected on, so the row redraws with cyan text.
        /// </summary>
        void HyTreeView_MouseMove(object sender, MouseEventArgs e)
        {
            Point pt = this.PointToClient(Cursor.Position);
            HyTreeNode _mouseOverNode = this.GetNodeAt(pt) as HyTreeNode;
            
            bool bVisibleStateChanged = false;
            bool bLockStateChanged = false;

            // The cursor is over no row, so every top-level hover flag is cleared.
            if (_mouseOverNode == null)
            {
                foreach (HyTreeNode item in this.Nodes)
                {
                    bVisibleStateChanged = item.MouseOnSelected;
                    if (!bVisibleStateChanged)
                    {
                        bVisibleStateChanged = item.MouseOnVisible;
                    }
                    bLockStateChanged = item.MouseOnLocked;

                    item.MouseOnVisible = false;
                    item.MouseOnSelected = false;
                    item.MouseOnLocked = false;
                }
            }
            else
            {
                foreach (HyTreeNode item in this.Nodes)
                {
                    if (_mouseOverNode == item)
                    {
                        // Selection and visibility hover changes share one flag; either of them,
                        // or a lock change, leads to the same repaint.
                        bVisibleStateChanged = _mouseOverNode.MouseOnSelected != _mouseOverNode.SelectionRectangle.Contains(pt);
                        if (!bVisibleStateChanged)
                        {
                            bVisibleStateChanged = _mouseOverNode.MouseOnVisible != _mouseOverNode.VisibleRectangle.Contains(pt);
                        }
                        bLockStateChanged = _mouseOverNode.MouseOnLocked != _mouseOverNode.LockRectangle.Contains(pt);

                        _mouseOverNode.MouseOnSelected = _mouseOverNode.SelectionRectangle.Contains(pt);
                        _mouseOverNode.MouseOnVisible = _mouseOverNode.VisibleRectangle.Contains(pt);
                        _mouseOverNode.MouseOnLocked = _mouseOverNode.LockRectangle.Contains(pt);
                    }
                    else
                    {
                        item.MouseOnVisible = false;
                        item.MouseOnSelected = false;
                        item.MouseOnLocked = false;
                    }
                }
            }

            // BeginUpdate followed by EndUpdate makes the control redraw, so rows show the new
            // hover icons and colours.
            if (bVisibleStateChanged || bLockStateChanged)
            {
                this.BeginUpdate();
                this.EndUpdate();
            }
        }

        /// <summary>
        /// Leaving the control clears all top-level hover flags and always repaints, so no row
        /// stays highlighted.
        /// </summary>
        void HyTreeView_MouseLeave(object sender, EventArgs e)
        {
            foreach (HyTreeNode item in this.Nodes)
            {
                item.MouseOnVisible = false;
                item.MouseOnSelected = false;
                item.MouseOnLocked = false;
            }

            this.BeginUpdate();
            this.EndUpdate();
        }

        /// <summary>
        /// Hit-tests the click against the rectangles the node stored during its last draw. The
        /// visibility cell is tested first, then the name area; clicks elsewhere in the row, such
        /// as the expander cell, are not handled here.
        /// </summary>
        void HyTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            HyTreeNode _clickedNode = e.Node as HyTreeNode;

            HyModeManager _modeMgr = HyModeManager.GetInstance();
            // While the mode manager ignores picking, list clicks change nothing.
            if (_modeMgr.IgnorePicking())
                return;

            Point _pt = this.PointToClient(Cursor.Position);
            Rectangle _visRect = _clickedNode.VisibleRectangle;

            if (_visRect.Contains(_pt) && VisibleButtonEnabled)
            {
                _clickedNode.Visible = !_clickedNode.Visible;
                DrawSelectedNode(_clickedNode, true, false);

                if (OnListVisibleChanged != null)
                {
                    OnListVisibleChanged(_clickedNode);
                }

                return;
            }
            else if (_clickedNode.SelectionRectangle.Contains(_pt))
            {
                // Only Ctrl on its own counts as multi-select; Ctrl+Shift does not equal
                // Keys.Control and so acts as a plain click.
                ChangeSelectedNode(_clickedNode, (ModifierKeys == Keys.Control));
                DrawSelectedNode(_clickedNode, true, false);

                if (OnListSelectChanged != null)
                {
                    // Passes the whole root collection rather than the clicked node.
                    OnListSelectChanged(Nodes);
                }
            }
        }

        /// <summary>
        /// Toggles Locked on the first top-level node whose LockRectangle contains the cursor, then
        /// redraws and reports that node. A node whose LockRectangle was never set holds an empty
        /// rectangle, which contains no point and so never matches.
        /// </summary>
        void m_ExpandedPanel_MouseClick(object sender, MouseEventArgs e)
        {
            Point _pt = this.PointToClient(Cursor.Position);

            foreach (HyTreeNode item in this.Nodes)
            {
                Rectangle rcLock = item.LockRectangle;

                if (rcLock.Contains(_pt))
                {
                    item.Locked = !item.Locked;
                    DrawSelectedNode(item, true, false);

                    if (OnListLockChanged != null)
                    {
                        OnListLockChanged(item);
                    }

                    return;
                }
            }
        }

        /// <summary>
        /// Draws one node's icons and name onto a Graphics made from the window handle, outside the
        /// normal paint cycle; the Graphics is disposed when drawing ends.
        /// </summary>
        private void DrawSelectedNode(HyTreeNode oNode,
                                     bool bDrawTreeNode,
                                     bool bDrawExpanedPanel)
        {
            using (Graphics oGraphic = Graphics.FromHwnd(Handle))
            {
                if (bDrawTreeNode)
                {
                    DrawTreeNodeImage(oGraphic, oNode);
                    DrawTreeNodeText(oGraphic, oNode);
                }
            }
        }

        /// <summary>
        /// Fills the full row width at the node's top with the theme background colour, covering
        /// whatever was drawn there before.
        /// </summary>
        private void DrawTreeNodeBackGround(Graphics oGraphic, HyTreeNode oNode)
        {
            Brush _brush = new SolidBrush(HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR);

            oGraphic.FillRectangle(_brush,
                                   0,
                                   oNode.Bounds.Top,
                                   this.Width,
                                   ItemHeight);
        }

        /// <summary>
        /// Draws the icon cells and records the visibility hit rectangle. A top-level node with
        /// descendants gets a plus or minus image in the first cell, chosen by IsExpanded. The eye
        /// icon goes in the next cell, shifted one cell further per level.
        /// </summary>
        private void DrawTreeNodeImage(Graphics oGraphic, HyTreeNode oNode)
        {
            Image _image;
            int _nodeCount = oNode.GetNodeCount(true);

            int _y = 0;
            int _x = 0;

            if (oNode.Level == 0 & _nodeCount > 0)
            {
                Image _plusMinusImage = null;
                if (oNode.IsExpanded)
                {
                    _plusMinusImage = Resources.modellist_minus;
                }
                else
                {
                    _plusMinusImage = Resources.modellist_plus;
                }

                // For an image 18 pixels wide and high, both margins are (26 - 18) / 2 + 1 = 5.
                _x = GetImageMargineX(_plusMinusImage );
                _y = GetImageMargineY(_plusMinusImage) + oNode.Bounds.Y;


                oGraphic.DrawImage(_plusMinusImage, _x , _y,ITEM_IMAGE_DRAW,ITEM_IMAGE_DRAW);
            }


            // Every row outlines the first cell, whether or not an expander image is drawn in it.
            oGraphic.DrawRectangle(Pens.Black,
                                  0,
                                  oNode.Bounds.Y,
                                  (int)(ITEM_IMAGE_SIZE ),
                                  (int)(ITEM_IMAGE_SIZE ));

            // While hovered, the eye shows the image of the opposite state, which is the state a
            // click would switch to.
            if (oNode.MouseOnVisible)
            {
                _image = (oNode.Visible) ? Resources.d_modellist_visible : Resources.modellist_visible;
            }
            else
            {
                _image = (oNode.Visible) ? Resources.modellist_visible : Resources.d_modellist_visible;
            }

            // Level 0 puts the eye at 26 plus the margin; level 1 puts it at 52 plus the margin.
            _x = GetImageMargineX(_image)
                + (int)(ITEM_IMAGE_SIZE )+ ( oNode.Level * (int)ITEM_IMAGE_SIZE);

            _y = GetImageMargineY(_image) + oNode.Bounds.Y;

            oGraphic.DrawImage(_image, _x, _y,ITEM_IMAGE_DRAW,ITEM_IMAGE_DRAW);

            oGraphic.DrawRectangle(Pens.Black,
                                  (int)(ITEM_IMAGE_SIZE),
                                  oNode.Bounds.Y,
                                  (int)(ITEM_IMAGE_SIZE),
                                  (int)(ITEM_IMAGE_SIZE));

            // Stored for later hit tests; a level 0 node keeps this cell at x 26.
            oNode.VisibleRectangle = new Rectangle((int)(ITEM_IMAGE_SIZE),
                                                   oNode.Bounds.Y,
                                                   (int)(ITEM_IMAGE_SIZE ),
                                                   (int)(ITEM_IMAGE_SIZE));

            // Level 1 nodes get a second outline, and their hit rectangle moves to x 52 to follow
            // the shifted icon.
            if(oNode.Level == 1)
            {
                oGraphic.DrawRectangle(Pens.Black,
                                 (int)(ITEM_IMAGE_SIZE + oNode.Level * (int)(ITEM_IMAGE_SIZE)),
                                 oNode.Bounds.Y,
                                 (int)(ITEM_IMAGE_SIZE),
                                 (int)(ITEM_IMAGE_SIZE));

                oNode.VisibleRectangle = new Rectangle((int)(ITEM_IMAGE_SIZE + oNode.Level * (int)(ITEM_IMAGE_SIZE)),
                                                   oNode.Bounds.Y,
                                                   (int)(ITEM_IMAGE_SIZE),
                                                   (int)(ITEM_IMAGE_SIZE));
            }             
        }

        /// <summary>
        /// Draws the name and stores the selection hit rectangle, which runs from the text start to
        /// the right edge. The colour is cyan while hovered, otherwise yellow when selected and
        /// white when not.
        /// </summary>
        private void DrawTreeNodeText(Graphics oGraphic, HyTreeNode oNode)
        {
            Color _color;

            if (oNode.MouseOnSelected)
            {
                _color = Color.Cyan;
            }
            else
            {
                _color = (oNode.Selected) ? Color.Yellow : Color.White;
            }

            m_FontMode = new System.Drawing.Font(HyFontManager.GetInstance().GetFontFamily(),
                                                 m_FontSize,
                                                 FontStyle.Regular);

            // Centres the text vertically: with a string height of 14, (26 - 14) / 2 = 6 pixels
            // below the row top.
            int nMarginY = (ItemHeight - (int)oGraphic.MeasureString(oNode.Text, m_FontMode).Height) / 2;
            // The text column starts after two cells plus one cell per level: at 52 for level 0
            // and 78 for level 1.
            int nMarginX = ((int)ITEM_IMAGE_SIZE )* 2 + ( oNode.Level * (int)ITEM_IMAGE_SIZE );

            string _chars = oNode.Text;

            // The usable width is the control width less the margin and 10 pixels; for example,
            // Width 200 at level 0 leaves 138. Longer names are replaced by WinUtil's trimmed
            // string.
            if(!WinUtil.MeasureStringSizeAcceptable(oGraphic, oNode.Text, m_FontMode, ( Width - (nMarginX + 10)) ) )
            {
                _chars = WinUtil.GetProperTrimmedCharacter(oGraphic, oNode.Text, m_FontMode, ( Width - (nMarginX + 10)));               
            }

            // The text is drawn 5 pixels in from the left edge of its outlined area.
            oGraphic.DrawString(_chars,
                                m_FontMode,
                                new SolidBrush(_color),
                                nMarginX + 5,
                                oNode.Bounds.Y + nMarginY);

            oGraphic.DrawRectangle(Pens.Black,
                                  nMarginX,
                                  oNode.Bounds.Y,
                                  (Width - nMarginX),
                                  (ItemHeight));

            // Covers the rest of the row, so a click anywhere right of the icons selects the node.
            oNode.SelectionRectangle = new Rectangle(nMarginX,
                                                     oNode.Bounds.Y,
                                                     (Width - nMarginX),
                                                     (ItemHeight));
        }
      
        /// <summary>
        /// Clears Selected at every depth. The foreach casts each node to HyTreeNode, so a plain
        /// TreeNode anywhere in the tree throws InvalidCastException.
        /// </summary>
        private void DeselectAllNodes(TreeNodeCollection oNodes)
        {
            foreach (HyTreeNode item in oNodes)
            {
                item.Selected = false;
                if (item.Nodes != null)
                {
                    DeselectAllNodes(item.Nodes);
                }
            }
        }

        /// <summary>
        /// Without Ctrl, every node is cleared before the toggle, so a plain click always leaves
        /// exactly this node selected, even if it was already selected. With Ctrl, only this node
        /// flips, so a Ctrl click on a selected node deselects it.
        /// </summary>
        private void ChangeSelectedNode(HyTreeNode oNode, bool bCtrlKeyPress)
        {
            if (!bCtrlKeyPress)
            {
                DeselectAllNodes(Nodes);
            }

            oNode.Selected = !oNode.Selected;
        }

        /// <summary>
        /// Centres an image in the row: half the leftover height, plus one pixel.
        /// </summary>
        private int GetImageMargineY(Image imgObj)
        {
            int marginY = (ItemHeight - imgObj.Height) / 2;
            return marginY + 1;
        }

        /// <summary>
        /// Centres an image in a cell: half the leftover width, plus one pixel.
        /// </summary>
        private int GetImageMargineX(Image imgObj)
        {
            int marginX = ((int)(ITEM_IMAGE_SIZE ) - imgObj.Width) / 2;
            return marginX + 1;
        }

        /// <summary>
        /// Reports whether a point falls inside any stored visibility, selection or lock rectangle
        /// of a top-level node or of its children.
        /// </summary>
        private bool IsMouseOnTreeNode(Point pt)
        {
            foreach (HyTreeNode item in this.Nodes)
            {
                Rectangle visibleRect = item.VisibleRectangle;

                if (visibleRect.Contains(pt))
                {
                    return true;
                }

                Rectangle selRect = item.SelectionRectangle;

                if (selRect.Contains(pt))
                {
                    return true;
                }

                Rectangle lockRect = item.LockRectangle;

                if (lockRect.Contains(pt))
                {
                    return true;
                }

                for (int i = 0; i < item.GetNodeCount(true); i++)
                {
                    HyTreeNode _childNode = item.Nodes[i] as HyTreeNode;

                    visibleRect = _childNode.VisibleRectangle;
                    if (visibleRect.Contains(pt))
                    {
                        return true;
                    }

                    selRect = _childNode.SelectionRectangle;
                    if (selRect.Contains(pt))
                    {
                        return true;
                    }

                    lockRect = _childNode.LockRectangle;
                    if (lockRect.Contains(pt))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Disposes the container created by InitializeComponent before the base control is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
