/*
 * A Hy3DBox drawn without depth test or lighting that keeps the size from its constructor and, on
 * each SetHighlight call, scales itself uniformly by that size.
 */
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace Cubicreator.Engine3D.Model3D.ModelTemplate3D
{
    public class Hy3DCube : Hy3DBox
    {
        float mSize = 5;

        public Hy3DCube(object context, string name, float size)
            : base(context, name)
        {
            mSize = size;

            Mesh.UseDepthTest = false;
            Mesh.ReceiveLight = false;
        }

        public void SetHighlight(bool highlight)
        {
            float scale = mSize;
            if (highlight)
                Scale.Set(scale, scale, scale);
            else
                Scale.Set(scale, scale, scale);
        }
    }
}
