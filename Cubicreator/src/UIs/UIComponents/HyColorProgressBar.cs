using System;
using System.Drawing;
using System.Windows.Forms;
using Velvovik.WinFormsUI.Profile;

namespace Cubicreator.UIs.UIComponents
{
    /// <summary>
    /// Flat progress bar painted in one colour (splash, update download, status strip).
    /// </summary>
    public class HyColorProgressBar : Control
    {
        private int m_nValue;
        private int m_nMinimum;
        private int m_nMaximum = 100;
        private Color m_BarColor = HyMiretoConstant.Theme.PROGRESSBAR_BAR_COLOR;
        private Color m_BorderColor = Color.Transparent;

        public HyColorProgressBar()
        {
            // Double-buffered user painting avoids flicker, and ResizeRedraw repaints on every
            // resize because the bar width depends on the client width.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        protected override Size DefaultSize
        {
            get { return new Size(100, HyMiretoConstant.Theme.PROGRESSBAR_HEIGHT); }
        }

        /// <summary>
        /// Clamped to Minimum..Maximum.
        /// </summary>
        public int Value
        {
            get { return m_nValue; }
            set
            {
                m_nValue = Math.Max(m_nMinimum, Math.Min(m_nMaximum, value));
                Invalidate();
            }
        }

        public int Minimum
        {
            get { return m_nMinimum; }
            // Re-assigning Value re-clamps it; with Minimum above Maximum, Value becomes Minimum
            // and the range is not positive, so no bar is drawn.
            set { m_nMinimum = value; Value = m_nValue; }
        }

        public int Maximum
        {
            get { return m_nMaximum; }
            set { m_nMaximum = value; Value = m_nValue; }
        }

        public Color BarColor
        {
            get { return m_BarColor; }
            set { m_BarColor = value; Invalidate(); }
        }

        public Color BorderColor
        {
            get { return m_BorderColor; }
            set { m_BorderColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int nRange = m_nMaximum - m_nMinimum;
            // Multiplied as a long before dividing, so wide controls with large ranges cannot
            // overflow; at 200 px, a range of 0..100 and a value of 30, the bar is 60 px wide.
            int nBarWidth = (nRange > 0) ? (int)((long)ClientSize.Width * (m_nValue - m_nMinimum) / nRange) : 0;
            using (SolidBrush oBrush = new SolidBrush(m_BarColor))
            {
                e.Graphics.FillRectangle(oBrush, 0, 0, nBarWidth, ClientSize.Height);
            }
            // The default Transparent border has alpha 0 and is skipped; the rectangle is one
            // pixel smaller so its right and bottom edges stay inside the client area.
            if (m_BorderColor.A != 0)
            {
                using (Pen oPen = new Pen(m_BorderColor))
                {
                    e.Graphics.DrawRectangle(oPen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
                }
            }
        }
    }
}
