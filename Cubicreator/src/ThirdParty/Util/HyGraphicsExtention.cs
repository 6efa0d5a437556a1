using System.Drawing;
using System.Drawing.Drawing2D;

namespace Cubicreator.ThirdParty.Util
{
    /// <summary>
    /// Drawing helpers over a Graphics that GDI+ lacks, built on HyGraphicUtil's paths.
    /// </summary>
    public class HyGraphicsExtention
    {
        private Graphics m_Graphics;

        public HyGraphicsExtention(Graphics oGraphics)
        {
            m_Graphics = oGraphics;
        }

        public void DrawRoundRectangle(Pen oPen, float x, float y, float width, float height, float radius)
        {
            using (GraphicsPath oPath = HyGraphicUtil.RoundedRectangle.Create((int)x, (int)y, (int)width, (int)height, (int)radius))
            {
                m_Graphics.DrawPath(oPen, oPath);
            }
        }
    }
}
