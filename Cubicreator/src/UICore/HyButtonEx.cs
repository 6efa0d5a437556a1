/*
 * A toolbar button that adds a caption text node as a child, placed right of the square icon when
 * horizontal or below it when vertical. The toolbar size chosen in UpdateSize sets the caption
 * font size, a margin and the square button size. Caption layout is recomputed whenever size,
 * position or orientation changes, and each render picks the caption colour from the enabled and
 * touch states before the base draws. IdleFontColor lets subclasses change the resting colour.
 */
namespace Cubicreator.UICore
{
    using System;
    using System.Drawing;
    using Cubicreator.ThirdParty;
    using Velvovik.WinFormsUI.Profile;

    internal class HyButtonEx : HyButton
    {
        /// <summary>
        /// The caption child; protected so HyButtonToggle can set its colour while rendering.
        /// </summary>
        protected HyText m_TextNode;
        private int m_TextMargine;
        private HyTextOrientation m_TextOritentation;

        internal HyButtonEx(HyToolBarManager oContext) : base(oContext)
        {
            // m_TextNode is still null here, so the layout call inside the setter returns early;
            // the call at the end of the constructor lays out the caption once it exists and has a
            // font size.
            this.TextOritentation = HyTextOrientation.Vertical;

            this.m_TextNode = new HyText(this.m_Context);
            this.m_TextNode.Text = "Title";
            this.m_TextNode.BGColor = Color.Transparent;
            this.m_TextNode.FontColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_NORMAL_COLOR;

            this.AddChild(this.m_TextNode);

            this.UpdateSize(oContext.ToolStripSize);

            this.UpdateTextTransformation();
        }

        /// <summary>
        /// Picks margin and font size, and the enum's numeric value becomes the pixel side of the
        /// square button. A value outside the three cases keeps the previous margin and font size
        /// but still resizes.
        /// </summary>
        internal void UpdateSize(HyToolStripSize eSize)
        {
            switch (eSize)
            {
                case HyToolStripSize.SMALL:
                    this.m_TextMargine = 0;
                    this.m_TextNode.FontSize = HyMiretoConstant.Theme.TOOL_BAR_FONT_SIZE_SMALL;
                    break;
                case HyToolStripSize.MEDIUM:
                    this.m_TextMargine = 0;
                    this.m_TextNode.FontSize = HyMiretoConstant.Theme.TOOL_BAR_FONT_SIZE_MEDIUM;
                    break;
                case HyToolStripSize.LARGE:
                    this.m_TextMargine = 2;
                    this.m_TextNode.FontSize = HyMiretoConstant.Theme.TOOL_BAR_FONT_SIZE_LARGE;
                    break;
            }

            this.SetSize((int)eSize, (int)eSize);
        }

        internal HyTextOrientation TextOritentation
        {
            get
            {
                return this.m_TextOritentation;
            }
            set
            {
                this.m_TextOritentation = value;
                this.UpdateTextTransformation();
            }
        }

        internal string Text
        {
            get
            {
                return this.m_TextNode.Text;
            }
            set
            {
                this.m_TextNode.Text = value;
            }
        }

        /// <summary>
        /// Extends the button bounds by caption size plus margin on the caption side: a 32×32
        /// button with a 40-high caption and margin 2 gives 32×74 when vertical.
        /// </summary>
        internal override Rectangle VisibleRectangle
        {
            get
            {
                if (this.TextOritentation == HyTextOrientation.Horizontal)
                {
                    return new Rectangle(this.Location, new Size(this.GetWidth() + this.m_TextNode.GetWidth() + this.m_TextMargine, this.GetHeight()));
                }
                else
                {
                    return new Rectangle(this.Location, new Size(this.GetWidth(), this.GetHeight() + this.m_TextNode.GetHeight() + this.m_TextMargine));
                }
            }
        }

        private void UpdateTextTransformation()
        {
            if (this.m_TextNode == null)
            {
                return;
            }
            // Horizontal puts a box as wide as the toolbar size and as tall as the button just
            // right of the icon; vertical puts a box four font sizes tall below it after the
            // margin, e.g. font size 9 gives 36 pixels. The vertical branch leaves horizontal
            // alignment as set before.
            if (this.TextOritentation == HyTextOrientation.Horizontal)
            {
                this.m_TextNode.HAligment = StringAlignment.Near;
                this.m_TextNode.VAligment = StringAlignment.Center;
                this.m_TextNode.SetSize((int)this.m_Context.ToolStripSize, this.GetHeight());
                this.m_TextNode.SetPosition((int)this.m_Context.ToolStripSize, 0);
            }
            else
            {
                this.m_TextNode.VAligment = StringAlignment.Near;
                this.m_TextNode.SetSize((int)this.m_Context.ToolStripSize, this.m_TextNode.FontSize * 4);
                this.m_TextNode.SetPosition(0, (int)this.m_Context.ToolStripSize + this.m_TextMargine);
            }
        }

        public override void OnSizeChanged(int width, int height)
        {
            this.UpdateTextTransformation();
        }

        public override void OnPositionChanged(int x, int y)
        {
            this.UpdateTextTransformation();
        }

        public override void OnPrepertyChanged(object sender, string name, System.Type oType, object oValue,  bool bChanged)
        {
            base.OnPrepertyChanged(sender, name, oType, oValue, bChanged);

            // Acts only when the value really changed and the name is "Enable"; oValue must then
            // be a boxed bool.
            if (bChanged && m_TextNode != null)
            {
                if (name.Equals("Enable"))
                {
                    if (!(bool)oValue)
                    {
                        this.m_TextNode.FontColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_DISABLED_COLOR;
                    }
                    else
                    {
                        this.m_TextNode.FontColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_NORMAL_COLOR;
                    }
                }
            }

        }

        /// <summary>
        /// Caption colour of an enabled button at rest.
        /// </summary>
        protected virtual Color IdleFontColor
        {
            get
            {
                return HyMiretoConstant.Theme.TOOL_BAR_FONT_NORMAL_COLOR;
            }
        }

        /// <summary>
        /// Wraps the bitmap in a Graphics that is disposed after drawing; the call dispatches
        /// virtually to the Graphics overload.
        /// </summary>
        public override void RenderNode(Bitmap oBitmap)
        {
            using (Graphics oGraphics = Graphics.FromImage(oBitmap))
            {
                this.RenderNode(oGraphics);
            }
        }

        /// <summary>
        /// The caption colour is rebuilt on every render, overwriting colours set elsewhere such as
        /// by OnPrepertyChanged; HOLD keeps whatever the previous render left, and UP or any
        /// unlisted state uses the virtual IdleFontColor.
        /// </summary>
        public override void RenderNode(Graphics oGraphic)
        {
            if (!this.Visible)
            {
                return;
            }

            if (!this.Enable)
            {
                this.m_TextNode.FontColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_DISABLED_COLOR;
            }
            else
            {
                switch (this.TouchState)
                {
                    case HyTouchState.DOWN:
                        this.m_TextNode.FontColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_SELECTED_COLOR;
                        break;
                    case HyTouchState.UP:
                    default:
                        this.m_TextNode.FontColor = this.IdleFontColor;
                        break;
                    case HyTouchState.MOVE:
                        this.m_TextNode.FontColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_FOCUSED_COLOR;
                        break;
                    case HyTouchState.HOLD:
                        break;
                }
            }

            base.RenderNode(oGraphic);
        }
    }
}
