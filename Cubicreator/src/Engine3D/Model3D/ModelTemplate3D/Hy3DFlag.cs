/*
 * Builds a flag marker: a flat grey triangle as this model's own mesh, plus a black vertical line
 * added as a child model to act as its pole, both drawn without lighting.
 */
using OpenTK.Graphics.OpenGL;


namespace Cubicreator.Engine3D.Model3D.ModelTemplate3D
{
    public class Hy3DFlag : Hy3DModel
    {
        float mFlagBeginHeight = 7;
        float mFlagSize = 7;
        Hy3DColor mFlagColor = new Hy3DColor(0.5f, 0.5f, 0.5f, 1.0f);
        Hy3DColor mFlaglineColor = new Hy3DColor(0.0f, 0.0f, 0.0f, 1.0f);

        public Hy3DFlag(object context, string name = "flag")
            : base(context, name)
        {
            Make();
            // The triangle has no thickness, so drawing both sides keeps it visible from either
            // side.
            Mesh.UseDrawingTwoSides = true;
        }

        private void Make()
        {
            Hy3DMesh mesh = Mesh;
            float size = mFlagSize;
            float harfSize = size / 2.0f;
            // With the defaults of 7, the corners are (0,0,14), (0,0,7) and (8.4,0,7), so the
            // triangle lies in the XZ plane and hangs out from the top of the pole.
            float[] v = new float[9] { 
                0, 0,  mFlagBeginHeight + size, 
                0, 0,  mFlagBeginHeight,
                size * 1.2f, 0, mFlagBeginHeight};

            // 면셋팅
            mesh.DrawMode = BeginMode.Triangles;

            mesh.SetColor(mFlagColor);

            mesh.SetVertices(v);

            mesh.ReceiveLight = false;

            // 기둥셋팅

            Hy3DModel line = new Hy3DModel(Context, "flag_line");
            float[] vLine = new float[6] { 
                0, 0, 0,
                0, 0, mFlagBeginHeight 
            };
            line.Mesh.DrawMode = BeginMode.Lines;
            line.Mesh.SetVertices(vLine);
            line.Mesh.LineWidth = 2;
            line.SetColor(mFlaglineColor);
            line.Mesh.ReceiveLight = false;

            AddChild(line);
        }
    }

}
