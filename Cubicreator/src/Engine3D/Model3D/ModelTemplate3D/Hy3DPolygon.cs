using OpenTK.Graphics.OpenGL;
using System.Collections.Generic;



namespace Cubicreator.Engine3D.Model3D.ModelTemplate3D
{
    public class Hy3DPolygon : Hy3DModel
    {
        private Hy3DColor m_Color;

        /// <summary>
        ///   Initializes a new instance of the <see cref="Hy3DPolygon" /> class.
        ///   </summary>
        ///   <param name="context">The context to use.</param>
        ///   <param name="name">The name to use.</param>
        ///   <param name="color">A 3D color of polygon.</param>
        public Hy3DPolygon(object context, string name, Hy3DColor color)
            : base(context, name)
        {
            m_Color = color;
        }

        /// <summary>
        ///   Sets a polygon with a vertices.
        ///   </summary>
        ///   <param name="arrPoints">A vertices of a polygon.</param>
        public void SetPath(List<float> arrPoints)
        {
            Mesh.SetVertices(arrPoints.ToArray());
            Mesh.SetColor(m_Color);
            Mesh.DrawMode = BeginMode.LineStrip;
            Mesh.UseDepthTest = false;
            Mesh.ReceiveLight = false;
            Mesh.UseMaterial = false;
        }
    }
}
