/*
 * Draws a text label as a toolbar node: first a background fill (transparent by default), then the
 * text inside a rectangle widened around the node, then any child nodes. Text, Font, FontSize and
 * the two alignments report each assignment through OnPrepertyChanged, passing a flag that says
 * whether the value differed from the old one. FontColor is stored without that notification. The
 * alignment setters keep the shared StringFormat in step, so RenderNode always draws with the
 * current alignment. The size of the drawing rectangle depends on the orientation of the node's
 * grandparent, which must be a HyNodeGroup.
 */
using System;
using System.Drawing;

using Velvovik.WinFormsUI.Profile;

namespace Cubicreator.UICore
{
    class HyText : HyNode
    {
        private Color m_FontColor;
        private String m_TextFont;
        private int m_FontSize;
        private StringAlignment m_HAligment;
        private StringAlignment m_VAligment;
        /// <summary>
        /// Created once in the constructor and reused for every draw; the HAligment and VAligment
        /// setters update it in place instead of building a new one.
        /// </summary>
        private StringFormat m_StringFormat;
        internal HyText(HyToolBarManager oContext)
            : base(oContext)
        {
            this.Visible = true;
            m_Text = "";
            this.m_TextFont = HyMiretoConstant.Theme.FONT_NAME;
            m_FontSize = HyMiretoConstant.Theme.TOOL_BAR_FONT_SIZE_MEDIUM;
            m_FontColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_NORMAL_COLOR;
            this.BGColor = Color.Transparent;
            m_HAligment = StringAlignment.Center;
            m_VAligment = StringAlignment.Center;
            m_StringFormat = new StringFormat();
            m_StringFormat.Alignment = m_HAligment;
            m_StringFormat.LineAlignment = m_VAligment;
        }
        private String m_Text;
        internal String Text
        {
            get { return m_Text; }
            set
            {
                // The comparison runs before the assignment, so bDirty says whether the text
                // changed. The notification still fires when the text is unchanged, with bDirty
                // false.
                bool bDirty = (m_Text != value);
                m_Text = value;
                OnPrepertyChanged(this, "Text", typeof(string), value, bDirty);
            }
        }
        public string Font
        {
            get { return this.m_TextFont; }
            set
            {
                bool bDirty = (this.m_TextFont != value);
                this.m_TextFont = value;
                OnPrepertyChanged(this, "Font", typeof(string), value, bDirty);
            }
        }
        public int FontSize
        {
            get { return this.m_FontSize; }
            set
            {
                bool bDirty = this.m_FontSize != value;
                this.m_FontSize = value;
                OnPrepertyChanged(this, "FontSize", typeof(int), value, bDirty);
            }
        }
        public Color FontColor
        {
            get { return this.m_FontColor; }
            set
            {
                this.m_FontColor = value;
            }
        }

        public StringAlignment VAligment
        {
            get { return m_VAligment; }
            set
            {
                bool bDirty = m_VAligment != value;
                m_VAligment = value;
                // Pushes the new vertical alignment into the StringFormat so the next RenderNode
                // uses it.
                m_StringFormat.LineAlignment = m_VAligment;
                OnPrepertyChanged(this, "VAligment", typeof(StringAlignment), value, bDirty);
            }
        }

        public StringAlignment HAligment
        {
            get { return m_HAligment; }
            set
            {
                bool bDirty = m_HAligment != value;
                m_HAligment = value;
                m_StringFormat.Alignment = m_HAligment;
                OnPrepertyChanged(this, "HAligment", typeof(StringAlignment), value, bDirty);
            }
        }

        public override void RenderNode(Bitmap oBitmap)
        {
            // The Graphics is created for this call only and is disposed once the node and its
            // children are drawn.
            using (Graphics gfx = Graphics.FromImage(oBitmap))
            {
                RenderNode(gfx);
            }
        }

        public override void RenderNode(Graphics oGraphic)
        {
            // An invisible node draws nothing, and its children are skipped too.
            if (!this.Visible)
            {
                return;
            }
            using (Brush brush = new SolidBrush(BGColor))
            {
                oGraphic.FillRectangle(brush, new System.Drawing.Rectangle(Location, Size));
            }

            // The typeface comes from the shared HyFontManager family and the Font property is not
            // read here. The size is m_FontSize in points and the style is always Regular.
            using (Font font = new Font(HyFontManager.GetInstance().GetFontFamily(), m_FontSize, FontStyle.Regular))
            {
                Brush fontBrush = new SolidBrush(this.FontColor);

                SizeF drawInfoSize;                
                PointF drawInfoLocation;
                // Extra width in pixels added to the text rectangle so text can run past the
                // node's own bounds.
                int nIncreasedSize = 20;
                //check orientation of group
                {
                    // Precondition: the node needs a parent and a grandparent, and the grandparent
                    // must be a HyNodeGroup. Otherwise the cast or the Parent access throws.
                    HyNodeGroup parentNode = (HyNodeGroup)this.Parent.Parent;

                    oGraphic.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;

                    // Vertical groups widen the rectangle to the right only. For example, a 60x40
                    // node at (10, 5) draws into (10, 5, 80, 40).
                    if (parentNode.NodeOrientation == HyNodeOrientation.Vertical)
                    {
                        //draw hight area
                        drawInfoSize = new SizeF(SizeF.Width + nIncreasedSize, SizeF.Height);
                        oGraphic.DrawString(Text, font, fontBrush, new RectangleF(this.LocationF,drawInfoSize), m_StringFormat);
                    }
                    else
                    {
                        //draw low area
                        PointF drawPoint = this.LocationF;
                        // Horizontal groups centre the widening with a shift of 20 / 2 = 10 to the
                        // left, and also add 10 to the height. The same 60x40 node at (10, 5)
                        // draws into (0, 5, 80, 50).
                        drawInfoLocation = new PointF(drawPoint.X - (nIncreasedSize / 2), drawPoint.Y);
                        drawInfoSize = new SizeF(SizeF.Width + nIncreasedSize, SizeF.Height + nIncreasedSize / 2);
                        oGraphic.DrawString(Text, font, fontBrush, new RectangleF(drawInfoLocation, drawInfoSize), m_StringFormat);
                    }
                }
                fontBrush.Dispose();
            }
            // Children are drawn after the text, so they appear on top of it.
            foreach (HyNode oNode in this.Child)
            {
                oNode.RenderNode(oGraphic);
            }
        }

        public override bool HandleTouchEvent(HyTouchState eState, int x, int y)
        {
            // Every touch state returns false; the label takes no action on touch.
            return false;
        }
    }
}
