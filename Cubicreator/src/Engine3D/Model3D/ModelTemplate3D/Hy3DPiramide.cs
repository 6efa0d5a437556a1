/*
 * Square pyramid with its apex at (0,0,1) over a 1-by-1 base centred at the origin in the z = 0
 * plane. The indices form four side triangles sharing the apex and two base triangles, and normals
 * are computed after the vertices and indices are set.
 */
namespace Cubicreator.Engine3D.Model3D.ModelTemplate3D
{
    class Hy3DPiramide : Hy3DModel
    {
        public Hy3DPiramide(object context, string name)
            : base (context, name)
        {

            float[] vPyramid = new float[] {
		            0.0f, 0.0f, 1.0f, // Top
		            -0.50f, -0.50f, 0.0f,
	                0.50f, -0.50f, 0.0f,
	                0.50f, 0.50f, 0.0f,
	                -0.50f, 0.50f, 0.0f
            };

            uint[] indices = new uint[] {
		            0,1,2,
		            0,2,3,
		            0,3,4,
		            0,4,1,
		            1,4,3,
		            1,3,2,
            };

            Mesh.SetVertices(vPyramid);
            Mesh.SetIndices(indices);
            Mesh.MakeNormal();
        }
    }
}
