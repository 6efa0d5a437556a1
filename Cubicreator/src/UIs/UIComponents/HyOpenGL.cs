/*
 * Hosts an OpenTK GL surface that requests 32-bit color, a 24-bit depth buffer, an 8-bit stencil
 * buffer and 4 multisamples. It treats the arrow keys, alone or with Shift, as input keys, so they
 * reach the control's key events instead of moving focus.
 */
using OpenTK.Graphics;
using System.Drawing;
using Cubicreator.UIs.UIComponents;
using System.Windows.Forms;

namespace Cubicreator.UIs.UIComponents
{
    /// <summary>
    /// openglコントロール
    /// </summary>
    public class HyOpenGL : OpenTK.GLControl
    {
        public HyOpenGL()
            : base(new OpenTK.Graphics.GraphicsMode(
			       new OpenTK.Graphics.ColorFormat(32),
			       24,
			       8,
			       4
			      ))
        {
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return true;

                case Keys.Shift | Keys.Left:
                case Keys.Shift | Keys.Up:
                case Keys.Shift | Keys.Right:
                case Keys.Shift | Keys.Down:
                    return true;
            }

            // Any other key, including arrows with Ctrl or Alt, gets the base control's handling.
            return base.IsInputKey(keyData);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HyOpenGL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.Name = "HyOpenGL";
            this.ResumeLayout(false);

        } 
    }
}
