/*
 * Draws a flat horizontal scroll bar and turns mouse input into an integer value from 0 to
 * MaxValue. Painting, hit-testing and dragging all take the thumb's rectangle from the same width
 * formula, so the thumb's left edge maps linearly onto the value range. A drag stores the
 * pointer's offset inside the thumb on mouse down, converts each move back into a value, and ends
 * on mouse up. Track clicks and drags both go through SetScrollValue, which clamps the value and
 * raises the change event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cubicreator.UIs.UIComponents
{
    /// <summary>
    /// Flat horizontal scroll bar with values 0..MaxValue; the thumb is dragged or the track
    /// clicked to move it, and each change raises EventScrollValueChanged.
    /// </summary>
    public class HyScrollBar : Control
    {
        /// <summary>
        /// Keeps the thumb easy to grab when MaxValue is large; a 200-pixel bar with MaxValue 99
        /// would otherwise get a 2-pixel thumb.
        /// </summary>
        private const int MIN_THUMB_WIDTH = 20;

        private int m_nMaxValue;
        private int m_nValue;
        /// <summary>
        /// Offset of the mouse inside the thumb while dragging, -1 when not dragging.
        /// </summary>
        private int m_nDragOffset = -1;

        public event ScrollValueChanged EventScrollValueChanged;

        public HyScrollBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                     | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public int MaxValue
        {
            get { return m_nMaxValue; }
            set
            {
                // A negative maximum becomes 0, and lowering the maximum pulls the current value
                // down with it without raising an event.
                m_nMaxValue = Math.Max(0, value);
                if (m_nValue > m_nMaxValue)
                {
                    m_nValue = m_nMaxValue;
                }
                Invalidate();
            }
        }

        public int Value
        {
            get { return m_nValue; }
        }

        /// <summary>
        /// Moves the thumb to nValue (clamped); bNotify raises EventScrollValueChanged when the
        /// value changed.
        /// </summary>
        public void SetScrollValue(int nValue, bool bNotify)
        {
            int nPrevValue = m_nValue;
            m_nValue = Math.Max(0, Math.Min(m_nMaxValue, nValue));
            Invalidate();
            // Only a real change is reported, so a drag within one value step or a click at either
            // end sends nothing.
            if (bNotify && nPrevValue != m_nValue && EventScrollValueChanged != null)
            {
                EventScrollValueChanged(this, nPrevValue, m_nValue);
            }
        }

        private int ThumbWidth
        {
            // Each value gets an equal share of the width: 300 pixels with MaxValue 4 gives 60,
            // and with MaxValue 99 gives 3, which is raised to 20.
            get { return Math.Max(MIN_THUMB_WIDTH, ClientSize.Width / (m_nMaxValue + 1)); }
        }

        private Rectangle ThumbRect
        {
            get
            {
                int nTrack = ClientSize.Width - ThumbWidth;
                // Example: width 300, thumb 60, track 240, so value 2 of 4 puts the left edge at
                // 120. MaxValue 0 pins the thumb to the left and avoids a division by zero.
                int nLeft = (m_nMaxValue > 0) ? nTrack * m_nValue / m_nMaxValue : 0;
                return new Rectangle(nLeft, 0, ThumbWidth, ClientSize.Height);
            }
        }

        private int ValueFromThumbLeft(int nLeft)
        {
            int nTrack = ClientSize.Width - ThumbWidth;
            // Inverse of ThumbRect with rounding: a left edge of 130 on that 240-pixel track gives
            // 130*4/240 = 2.17, so 2. Positions before or past the ends are clamped later by
            // SetScrollValue, and a thumb as wide as the bar leaves no track and gives 0.
            return (nTrack > 0) ? (int)Math.Round((double)nLeft * m_nMaxValue / nTrack) : 0;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (SolidBrush oTrack = new SolidBrush(Color.FromArgb(70, 70, 70)))
            using (SolidBrush oThumb = new SolidBrush(m_nDragOffset >= 0 ? Color.FromArgb(190, 190, 190) : Color.FromArgb(150, 150, 150)))
            {
                e.Graphics.FillRectangle(oTrack, ClientRectangle);
                e.Graphics.FillRectangle(oThumb, ThumbRect);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            Rectangle rtThumb = ThumbRect;
            if (rtThumb.Contains(e.Location))
            {
                // Remembered so the thumb keeps its grip point while moving, instead of snapping
                // its left edge to the pointer.
                m_nDragOffset = e.X - rtThumb.Left;
                Invalidate();
            }
            else
            {
                // A click on the track moves one step towards the click.
                SetScrollValue(m_nValue + (e.X < rtThumb.Left ? -1 : 1), true);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_nDragOffset >= 0)
            {
                SetScrollValue(ValueFromThumbLeft(e.X - m_nDragOffset), true);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Ending the drag also restores the idle thumb colour, which is why a repaint follows.
            m_nDragOffset = -1;
            Invalidate();
        }
    }
}
