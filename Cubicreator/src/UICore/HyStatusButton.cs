/*
 * Draws a toolbar button with a small coloured dot in its bottom-right corner showing a serial
 * connection state. SerialState stores the state and reports each assignment, while the dot's
 * place and colour are worked out again on every render, after the base button has been drawn.
 */
using System;
using System.Drawing;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.Engine3D.Model3D;
namespace Cubicreator.UICore
{
    internal class HyStatusButton : HyButtonEx
    {
        /// <summary>
        /// Edge length of the square the status dot fills.
        /// </summary>
        static int CIRCLE_SIZE = 10;

        private HyComStatusType m_Status;
        private RectangleF m_CirclePos = new RectangleF();
        private Color m_CircleColor = Color.Transparent;

        internal HyStatusButton(HyToolBarManager oContext)
            : base(oContext)
        {
            m_Status = HyComStatusType.COM_STATUS_DISCONNECTED;
        }

        internal HyComStatusType SerialState
        {
            get
            {
                return m_Status;
            }
            set
            {
                // The notification is sent on every assignment; bChanged tells listeners whether
                // the value actually differed.
                Boolean bChanged = (m_Status != value);
                m_Status = value;
                OnPrepertyChanged(this, "SerialState", typeof(HyComStatusType),
                                            value, bChanged);
            }
        }

        private void UpdateStatus()
        {
            // The dot sits flush in the bottom-right corner, e.g. Location (100, 20) and Size
            // 40×30 give the square (130, 40, 10, 10).
            m_CirclePos = new RectangleF(
                                Location.X + Size.Width - CIRCLE_SIZE,
                                Location.Y + Size.Height - CIRCLE_SIZE,
                                CIRCLE_SIZE, CIRCLE_SIZE);
            // Disconnected fills with Transparent, so no dot shows; a status not listed keeps the
            // previous colour.
            switch(m_Status)
            {
                case HyComStatusType.COM_STATUS_DISCONNECTED:
                    m_CircleColor = Color.Transparent;
                    break;
                case HyComStatusType.COM_STATUS_CONNECTED:
                    m_CircleColor = Color.Blue;
                    break;
                case HyComStatusType.COM_STATUS_RECEIVE:
                    m_CircleColor = Color.Green;
                    break;
                case HyComStatusType.COM_STATUS_SEND:
                    m_CircleColor = Color.Yellow;
                    break;
                case HyComStatusType.COM_STATUS_ERROR:
                    m_CircleColor = Color.Red;
                    break;
            }
        }

        /// <summary>
        /// 외부에 노출된 그리기 함수. - Thread 사용할 경우 쓰도록 한다. 
        /// </summary>
        /// <param name="oBitmap"></param>
        public override void RenderNode(Bitmap oBitmap)
        {
            // The Graphics made from the bitmap is disposed once drawing ends.
            using (Graphics oGraphic = Graphics.FromImage(oBitmap))
            {
                this.RenderNode(oGraphic);
            }
        }

        /// <summary>
        /// 내부 그리기 함수. 
        /// </summary>
        /// <param name="oGraphic"></param>
        public override void RenderNode(Graphics oGraphic)
        {
            if (!Visible)
                return;
            base.RenderNode(oGraphic);
            UpdateStatus();
            // A disabled button is drawn without its dot, though its position and colour are still
            // refreshed.
            if (!Enable) return;
            using (Brush brush = new SolidBrush(m_CircleColor))
            {
                oGraphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                oGraphic.FillEllipse(brush, m_CirclePos);
            }
        }
    }
}
