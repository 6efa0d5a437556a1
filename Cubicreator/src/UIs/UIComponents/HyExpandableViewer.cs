/*
 * An expandable text viewer: a Panel that hosts an inner auto-scrolling, double-buffered panel
 * where the text is drawn. On itself it paints a top splitter line, a bottom splitter line, an
 * optional rounded plus/minus button at the bottom left and an optional border. OnSizeChanged
 * places the inner panel between the top line and the button row and sets its scroll extent from
 * the measured text height; setting Text measures again. OnMouseMove tracks whether the pointer is
 * over the button so OnPaint can switch the button's pen colour. A click inside the button flips
 * the expanded flag and raises ExpandButtonClicked with the new state; the click does nothing else
 * to the control.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using sys = System.Windows.Forms;
using Cubicreator.ThirdParty.Util;

namespace Cubicreator.UIs.UIComponents
{
    /// <summary>
    /// 给该HyExpandableViewer对象的Expand按钮单击事件产生后产生的相关信息。
    /// </summary>
    public class ExpandButtonClickedArgs : EventArgs
    {
        /// <summary>
        /// Reports the state after the click. It is true when the parameterless constructor is
        /// used.
        /// </summary>
        public bool Expanded
        {
            get { return m_bExpanded; }
        }

        private bool m_bExpanded = true;

        public ExpandButtonClickedArgs()
        {
        }

        /// <summary>
        /// Only bIsExpanded is kept; the sender argument is not stored.
        /// </summary>
        public ExpandButtonClickedArgs(object sender, bool bIsExpanded)
        {
            this.m_bExpanded = bIsExpanded;
        }
    }

    /// <summary>
    /// 可扩展式文本展示控件。
    /// </summary>
    public class HyExpandableViewer : Panel
    {
        /// <summary>
        /// In OnPaint, PlusIcon draws a rounded square with a horizontal stroke, plus a vertical
        /// stroke while collapsed. ExpandIcon draws nothing.
        /// </summary>
        public enum HyButtonStyle
        {
            PlusIcon = 0,
            ExpandIcon,
        }

        /// <summary>
        /// Read only when BorderStyle is FixedSingle. It chooses between a plain rectangle and
        /// HyGraphicsExtention.DrawRoundRectangle with BorderRoundRadius.
        /// </summary>
        public enum HyBorderShape
        {
            Rectangle = 0,
            RoundedRectangle,
        }

        private HyButtonStyle m_ButtonStyle = HyButtonStyle.PlusIcon;
        /// <summary>
        /// True while the pointer is inside the button rectangle. OnMouseMove sets it and OnPaint
        /// reads it to pick FocusedButtonColor for the button.
        /// </summary>
        private bool m_bButtonFocused = false;
        private bool m_bIsExpanded = false;
        private Panel m_TextPanel = null;

        /// <summary>
        /// Private backing field for the public ExpandButtonClicked accessors, so the click handler
        /// can test it for null and invoke it directly.
        /// </summary>
        private event System.EventHandler<ExpandButtonClickedArgs> ExpandButtonClickedEvent;

        public event System.EventHandler<ExpandButtonClickedArgs> ExpandButtonClicked
        {
            add { this.ExpandButtonClickedEvent += value; }
            remove { this.ExpandButtonClickedEvent -= value; }
        }

        /// <summary>
        /// 获取或设置背景板边框的颜色。
        /// </summary>
        private Color m_BorderColor = Color.Empty;
        /// <summary>
        /// Width of the pen for both splitter lines. The button outline also uses this pen unless
        /// the pointer is over the button.
        /// </summary>
        private float m_nSplitterLineThickness = 1f;
        private Color m_SplitterColor = Color.Gray;
        private Padding m_BorderPadding = new Padding(0);
        private HyBorderShape m_BorderShape = HyBorderShape.RoundedRectangle;



        /// <summary>
        /// 获取或设置边框RoundedRectangle Shape的圆角半径。
        /// </summary>
        private float m_BorderRoundRadius = 3f;
        private Size m_ButtonSize = new Size(20, 20);
        private float m_fButtonRoundRadius = 3f;
        private ContentAlignment m_TextAlignment = ContentAlignment.TopLeft;
        private Padding m_TextPadding = new Padding(0);
        /// <summary>
        /// Rebuilt on every hit test in IsMouseOnExpandButton; nothing else reads it.
        /// </summary>
        private RectangleF m_rtExpandButton = new RectangleF();
        /// <summary>
        /// Used as a 1-pixel pen colour for the button while m_bButtonFocused is true.
        /// </summary>
        private Color m_FocusedButtonColor = Color.Empty;
        private bool m_bExpandButtonVisible = true;
        private string m_strText = string.Empty;

        /// <summary>
        /// 是否显示扩展按钮。
        /// </summary>
        public bool ExpandButtonVisible
        {
            get { return m_bExpandButtonVisible; }
            // Invalidates because the bottom line is drawn differently with and without the
            // button.
            set 
            { 
                this.m_bExpandButtonVisible = value; 
                this.Invalidate(); 
            }
        }

        /// <summary>
        /// 判断扩展按钮是否激活。
        /// </summary>
        public bool IsExpanded
        {
            get { return m_bIsExpanded; }
            // Assigning here changes only the flag: it does not repaint and does not raise
            // ExpandButtonClicked. The icon reflects the new value on the next paint.
            set { this.m_bIsExpanded = value; }
        }

        /// <summary>
        /// 获取或设置扩展按钮的Focused颜色
        /// </summary>
        public Color FocusedButtonColor
        {
            get { return m_FocusedButtonColor; }
            set { this.m_FocusedButtonColor = value; }
        }

        /// <summary>
        /// 获取或设置文本框的内边距。
        /// </summary>
        public Padding TextPadding
        {
            // Read only in OnSizeChanged, so a new value affects the inner panel layout only after
            // the next resize.
            get { return this.m_TextPadding; }
            set { this.m_TextPadding = value; }
        }

        /// <summary>
        /// 获取或设置文本框的对齐方式。
        /// </summary>
        public ContentAlignment TextAlignment
        {
            get { return this.m_TextAlignment; }
            set { this.m_TextAlignment = value; }
        }

        /// <summary>
        /// 获取或设置按钮的圆角半径
        /// </summary>
        public float ButtonRoundRadius
        {
            get { return this.m_fButtonRoundRadius; }
            set { this.m_fButtonRoundRadius = value; }
        }

        /// <summary>
        /// 获取或设置按钮的大小。
        /// </summary>
        public Size ButtonSize
        {
            // Used by layout, hit testing and painting. The inner panel's height only follows a
            // new size after the next resize.
            get { return this.m_ButtonSize; }
            set { this.m_ButtonSize = value; }
        }

        /// <summary>
        /// 获取或设置按钮的样式。
        /// </summary>
        public HyButtonStyle ButtonStyle
        {
            get { return m_ButtonStyle; }
            set { m_ButtonStyle = value; }
        }

        /// <summary>
        /// 获取或设置边框RoundedRectangle Shape的圆角半径。
        /// </summary>
        public float BorderRoundRadius
        {
            get { return this.m_BorderRoundRadius; }
            set { this.m_BorderRoundRadius = value; }
        }

        /// <summary>
        /// 获取或设置边框的样式。
        /// </summary>
        public HyBorderShape BorderShape
        {
            get { return m_BorderShape; }
            set { this.m_BorderShape = value; }
        }

        /// <summary>
        /// 获取或设置边框的内边距。
        /// </summary>
        public Padding BorderPadding
        {
            get { return m_BorderPadding; }
            set { this.m_BorderPadding = value; }
        }

        /// <summary>
        /// 获取或设置分割线宽度。
        /// </summary>
        public float SplitterLineThickness
        {
            get { return this.m_nSplitterLineThickness; }
            set { this.m_nSplitterLineThickness = value; }
        }

        /// <summary>
        /// 获取或设置背景板边框的颜色。
        /// </summary>
        public Color BorderColor
        {
            get { return this.m_BorderColor; }
            set { this.m_BorderColor = value; }
        }

        /// <summary>
        /// 获取或设置分割线的颜色。
        /// </summary>
        public Color SplitterColor
        {
            get { return m_SplitterColor; }
            set { this.m_SplitterColor = value; }
        }

        /// <summary>
        /// 获取或设置文本内容。
        /// </summary>
        public override string Text
        {
            get { return m_strText; }
            set
            {
                // Stored in the control's own field; the inner panel reads it back through Text
                // when it paints.
                this.m_strText = value;
                // Skips the redraw and the scroll update while the inner panel does not exist yet.
                if (m_TextPanel != null)
                {
                    this.Invalidate();
                    // Measures again so the scroll range matches the new text's wrapped height.
                    SetAutoScrollSize();
                }
            }
        }

        public HyExpandableViewer()
        {
            // The inner panel holds the text and scrolls it; the host panel keeps the lines, the
            // button and the border.
            m_TextPanel = new Panel();
            m_TextPanel.AutoScroll = true;
            // DoubleBuffered is a protected property of Control, so it is set through reflection.
            // The inner panel repaints on every scroll, and double buffering reduces flicker.
            this.m_TextPanel.GetType().InvokeMember("DoubleBuffered", 
                System.Reflection.BindingFlags.SetProperty | 
                System.Reflection.BindingFlags.Instance | 
                System.Reflection.BindingFlags.NonPublic, null, m_TextPanel, new object[] { true });
            this.m_TextPanel.Paint += new PaintEventHandler(m_TextPanel_Paint);
            // Painting offsets the text by AutoScrollPosition, so each scroll needs a full repaint
            // with the new offset.
            m_TextPanel.Scroll += new ScrollEventHandler(m_TextPanel_Scroll);
            this.Controls.Add(m_TextPanel);

            // Handled on the host panel because the button is drawn there, not on the inner panel.
            this.MouseClick += new MouseEventHandler(HyExpandableViewer_MouseClick);
        }

        private void m_TextPanel_Scroll(object sender, ScrollEventArgs e)
        {
            m_TextPanel.Invalidate();
        }

        /// <summary>
        /// 绘制文本内容。
        /// </summary>
        /// <param name="sender">触发事件的实体。</param>
        /// <param name="e">事件参数</param>
        private void m_TextPanel_Paint(object sender, PaintEventArgs e)
        {
            // Empty or null text paints nothing.
            if (!string.IsNullOrEmpty(Text))
            {
                // AutoScrollPosition is negative once scrolled. After scrolling 40 pixels down it
                // is (0, -40), so the text is drawn 40 pixels higher.
                e.Graphics.TranslateTransform(m_TextPanel.AutoScrollPosition.X, m_TextPanel.AutoScrollPosition.Y);
                StringFormat sf = new StringFormat(StringFormat.GenericTypographic);
                // Maps the nine ContentAlignment values onto vertical (LineAlignment) and
                // horizontal (Alignment) placement within the layout rectangle.
                switch (TextAlignment)
                {
                    case ContentAlignment.TopLeft:
                        sf.LineAlignment = StringAlignment.Near;
                        sf.Alignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.TopCenter:
                        sf.LineAlignment = StringAlignment.Near;
                        sf.Alignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.TopRight:
                        sf.LineAlignment = StringAlignment.Near;
                        sf.Alignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.MiddleLeft:
                        sf.LineAlignment = StringAlignment.Center;
                        sf.Alignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.MiddleCenter:
                        sf.LineAlignment = StringAlignment.Center;
                        sf.Alignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.MiddleRight:
                        sf.LineAlignment = StringAlignment.Center;
                        sf.Alignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.BottomLeft:
                        sf.LineAlignment = StringAlignment.Far;
                        sf.Alignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.BottomCenter:
                        sf.LineAlignment = StringAlignment.Far;
                        sf.Alignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.BottomRight:
                        sf.LineAlignment = StringAlignment.Far;
                        sf.Alignment = StringAlignment.Far;
                        break;
                }
                // Starts at the panel's size and grows to the full measured text height, so
                // wrapped lines below the visible area are still drawn and scroll into view.
                // Example: panel 100 high, text 260 high, rectangle 260 high. Middle and Bottom
                // alignments are then relative to the taller rectangle.
                RectangleF rtTxtR = new RectangleF(0, 0, m_TextPanel.Width, m_TextPanel.Height);
                if (rtTxtR.Height < this.MeasureTextRenderingHeight())
                {
                    rtTxtR.Height = MeasureTextRenderingHeight();
                }
                e.Graphics.DrawString(Text, this.Font,
                    new SolidBrush(this.ForeColor), rtTxtR, sf);
            }
        }

        /// <summary>
        /// Lays out the inner panel. It starts 1 pixel below the top line, and its height leaves
        /// room for the button row plus 3 pixels. Example: client 200×120, Padding 5 on all sides,
        /// TextPadding 0, button 20 high. The location is (5, 6) and the size is 190 ×
        /// (120−5−5−20−3) = 190 × 87.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            Rectangle rtBorderR = new Rectangle(this.Padding.Left + TextPadding.Left, this.Padding.Top + 1 + TextPadding.Top,
                this.ClientRectangle.Width - this.Padding.Left - this.Padding.Right - TextPadding.Left - TextPadding.Right,
                this.ClientRectangle.Height - this.Padding.Top - this.Padding.Bottom - ButtonSize.Height - 
                TextPadding.Top - TextPadding.Bottom - 3);
            m_TextPanel.Size = rtBorderR.Size;
            m_TextPanel.Location = new Point(rtBorderR.X, rtBorderR.Y);
            // The inner panel's width sets the wrap width, so the height must be measured again
            // after every resize.
            this.SetAutoScrollSize();
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// 设置文本框的滚动大小。
        /// </summary>
        private void SetAutoScrollSize()
        {
            // Width 0 means only vertical scrolling. The height is the wrapped text height, so the
            // scroll bar appears only when the text is taller than the panel.
            m_TextPanel.AutoScrollMinSize = new Size(0, MeasureTextRenderingHeight());
            m_TextPanel.Invalidate();
        }

        /// <summary>
        /// 获取当前文本内容以“框宽高（m_TextPanel.Width）的容量下所有文本内容的高度。
        /// </summary>
        /// <returns>当前文本内容所占的总高度。</returns>
        private int MeasureTextRenderingHeight()
        {
            // Reading Handle creates the window handle if it does not exist yet. The string is
            // measured with wrapping at the inner panel's current width.
            using (Graphics g = Graphics.FromHwnd(this.Handle))
            {
                // The float height is truncated, e.g. 87.6 becomes 87.
                return (int)g.MeasureString(Text, Font, m_TextPanel.Width).Height;
            }
        }

        /// <summary>
        /// Repaints only when the pointer crosses the button's edge, not on every move inside or
        /// outside it.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (IsMouseOnExpandButton(e.Location))
            {
                if (!m_bButtonFocused)
                {
                    m_bButtonFocused = true;
                    m_TextPanel.Invalidate();
                    this.Invalidate();
                }
            }
            else
            {
                if (m_bButtonFocused)
                {
                    m_bButtonFocused = false;
                    m_TextPanel.Invalidate();
                    this.Invalidate();
                }
            }
        }

        void HyExpandableViewer_MouseClick(object sender, MouseEventArgs e)
        {
            if (IsMouseOnExpandButton(e.Location))
            {
                // Toggled before raising the event, so ExpandButtonClickedArgs.Expanded carries
                // the new state.
                this.m_bIsExpanded = !m_bIsExpanded;
                if (ExpandButtonClickedEvent != null)
                {
                    ExpandButtonClickedArgs eventArgs = new ExpandButtonClickedArgs(this, m_bIsExpanded);
                    this.ExpandButtonClickedEvent(this, eventArgs);
                }
            }
        }

        /// <summary>
        /// 判断鼠标是否点击到扩展按钮上。
        /// </summary>
        /// <param name="ptClicked">鼠标位置。</param>
        /// <returns>如果鼠标悬停在按钮上，则返回true，否则返回false。</returns>
        private bool IsMouseOnExpandButton(Point ptClicked)
        {
            // The button is centred vertically on the bottom splitter line. Example: client height
            // 120, Padding.Bottom 10, button 20×20. The line is at y = 109, so the button spans y
            // 99 to 119, starting at x = Padding.Left.
            m_rtExpandButton = new RectangleF(
                                              this.Padding.Left, this.ClientRectangle.Height - this.Padding.Bottom - 1 - ButtonSize.Height / 2,
                                              ButtonSize.Width, ButtonSize.Height);
            return m_rtExpandButton.Contains(ptClicked);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics hyGraphics = e.Graphics;
            HyGraphicsExtention hyExtGraphics = new HyGraphicsExtention(hyGraphics);
            // This one pen draws both splitter lines and, unless hovered, the button.
            Pen fixedPen = new Pen(m_SplitterColor, m_nSplitterLineThickness);
            //绘制水平分割线
            hyGraphics.DrawLine(fixedPen,
                new Point(this.Padding.Left, this.Padding.Top),
                new Point(this.ClientRectangle.Width - this.Padding.Right - 1, this.Padding.Top)
            );
            // With the button shown, the bottom line starts at the button's right edge so it does
            // not run through the button.
            if (ExpandButtonVisible)
            {
                hyGraphics.DrawLine(fixedPen,
               new Point(this.Padding.Left + ButtonSize.Width, this.ClientRectangle.Height - this.Padding.Bottom - 1),
               new Point(this.ClientRectangle.Width - this.Padding.Right - 1, this.ClientRectangle.Height - this.Padding.Bottom - 1)
              );
            }
            else
            {//绘制水平分割线
                hyGraphics.DrawLine(fixedPen,
                  new Point(this.Padding.Left, this.ClientRectangle.Height - this.Padding.Bottom - 1),
                  new Point(this.ClientRectangle.Width - this.Padding.Right - 1, this.ClientRectangle.Height - this.Padding.Bottom - 1)
              );
            }
            if (ExpandButtonVisible)
            {
                switch (m_ButtonStyle)
                {
                    case HyButtonStyle.PlusIcon:
                        if (m_bButtonFocused)
                        {
                            // Hover swaps fixedPen for a 1-pixel pen in FocusedButtonColor for the
                            // button strokes only; both lines are already drawn.
                            fixedPen = new Pen(FocusedButtonColor);
                        }
                        hyExtGraphics.DrawRoundRectangle(fixedPen, this.Padding.Left, this.ClientRectangle.Height - this.Padding.Bottom - 1 - ButtonSize.Height / 2,
                            ButtonSize.Width, ButtonSize.Height, ButtonRoundRadius);
                        // Horizontal stroke along the bottom line, inset 2 pixels from each side
                        // of the button. It is drawn in both states.
                        hyGraphics.DrawLine(fixedPen, new Point(this.Padding.Left + 2, this.ClientRectangle.Height - this.Padding.Bottom - 1),
                            new Point(this.Padding.Left + ButtonSize.Width - 2, this.ClientRectangle.Height - this.Padding.Bottom - 1));
                        if (!m_bIsExpanded)
                        {
                            // The vertical stroke makes the plus while collapsed. With client
                            // height 120, Padding.Bottom 10 and a 20×20 button, it runs at x =
                            // Padding.Left + 10 from y 101 to 117.
                            hyGraphics.DrawLine(fixedPen, new Point(this.Padding.Left + ButtonSize.Width / 2,
                                this.ClientRectangle.Height - this.Padding.Bottom - ButtonSize.Height / 2 + 1),
                                new Point(this.Padding.Left + ButtonSize.Width / 2,
                                this.ClientRectangle.Height - this.Padding.Bottom + ButtonSize.Height / 2 - 3));
                        }
                        break;
                    case HyButtonStyle.ExpandIcon:
                        break;
                }
            }
            // Disposes whichever pen fixedPen holds at this point: the splitter pen, or the hover
            // pen if it replaced it.
            fixedPen.Dispose();
            // BorderStyle is the inherited Panel property. No border is drawn for None or Fixed3D.
            if (BorderStyle == BorderStyle.FixedSingle)
            {
                switch (this.BorderShape)
                {
                    case HyBorderShape.Rectangle:
                        hyGraphics.DrawRectangle(new Pen(m_BorderColor),
                            this.BorderPadding.Left, BorderPadding.Top,
                            this.ClientRectangle.Width - 1 - BorderPadding.Right,
                            this.ClientRectangle.Height - 1 - BorderPadding.Bottom);
                        break;
                    case HyBorderShape.RoundedRectangle:
                        hyExtGraphics.DrawRoundRectangle(new Pen(m_BorderColor),
                            this.BorderPadding.Left, BorderPadding.Top,
                            this.ClientRectangle.Width - 1 - BorderPadding.Right,
                            this.ClientRectangle.Height - 1 - BorderPadding.Bottom, BorderRoundRadius);
                        break;
                }
            }
        }
    }
}
