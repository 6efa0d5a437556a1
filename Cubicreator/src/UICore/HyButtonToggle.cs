/*
 * A toolbar button that flips its Toggle state on each UP touch and then passes the event to
 * HyButtonEx. While toggled, enabled and at rest with ImageToggle set, it draws that image and
 * then only its children, skipping base rendering; in every other case HyButtonEx renders. The
 * IdleFontColor override gives the caption the toggle colour while toggled on either path.
 */
namespace Cubicreator.UICore
{
    using System.Drawing;
    using Velvovik.WinFormsUI.Profile;

    internal class HyButtonToggle : HyButtonEx
    {
        private bool m_Toggle;
        internal System.Drawing.Bitmap ImageToggle { get; set; }

        internal HyButtonToggle(HyToolBarManager oContext) : base(oContext) { }

        internal bool Toggle
        {
            get
            {
                return m_Toggle;
            }
            set
            {
                // bChanged is taken before assigning, and the notification always fires with it as
                // the last argument, telling listeners whether the value really changed.
                bool bChanged = (this.m_Toggle != value);
                this.m_Toggle = value;
                this.OnPrepertyChanged(this,"Toggle", typeof(bool), value, bChanged);
            }
        }

        /// <summary>
        /// At rest the caption shows the toggle colour while toggled, also when the base draws it.
        /// </summary>
        protected override Color IdleFontColor
        {
            get
            {
                return this.Toggle ? HyMiretoConstant.Theme.TOOL_BAR_FONT_TOGGLE_COLOR : HyMiretoConstant.Theme.TOOL_BAR_FONT_NORMAL_COLOR;
            }
        }

        public override void RenderNode(Bitmap oBitmap)
        {
            using (Graphics oGraphics = Graphics.FromImage(oBitmap))
            {
                this.RenderNode(oGraphics);
            }
        }

        public override void RenderNode(Graphics oGraphic)
        {
            if (!this.Visible)
            {
                return;
            }

            bool standby = false;

            if (this.Enable)
            {
                // Set first so UP, unlisted states and HOLD keep it, while DOWN and MOVE replace
                // it; when disabled nothing is set here, and the base render applies the disabled
                // colour.
                this.m_TextNode.FontColor = this.IdleFontColor;

                switch (this.TouchState)
                {
                    case HyTouchState.DOWN:
                        this.m_TextNode.FontColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_SELECTED_COLOR;
                        break;
                    case HyTouchState.UP:
                    default:

                        if (this.ImageToggle != null && this.Toggle)
                        {
                            // Drawn at LocationF at the image's own pixel size, not scaled to the
                            // button.
                            oGraphic.DrawImage(this.ImageToggle, new RectangleF(this.LocationF, new SizeF(this.ImageToggle.Width, this.ImageToggle.Height)));
                            standby = true;
                        }

                        break;
                    case HyTouchState.MOVE:
                        this.m_TextNode.FontColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_FOCUSED_COLOR;
                        break;
                    case HyTouchState.HOLD:
                        break;
                }
            }

            if (standby)
            {
                // Only the children, including the caption, are drawn, so the caption keeps the
                // idle colour chosen above.
                foreach (HyNode child in this.Child)
                {
                    child.RenderNode(oGraphic);
                }
            }
            else
            {
                base.RenderNode(oGraphic);
            }
           
        }

        public override bool HandleTouchEvent(HyTouchState eState, int x, int y)
        {
            // Each UP flips the state before the base handles the event, so the base and any
            // listeners see the new value; two UPs restore it.
            if (HyTouchState.UP == eState)
            {
                this.Toggle = !this.Toggle;
            }

            return base.HandleTouchEvent(eState,x,y);
        }

    }
}
