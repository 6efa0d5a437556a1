/*
 * Builds an axis-aligned box mesh centred on the origin from a fixed unit cube of eight corners
 * and twelve triangles, two per face. UpdateSize scales each corner by the current dimension,
 * hands the vertices and indices to the mesh and then rebuilds normals. The constructor runs it
 * once for a 1×1×1 box, and SetSize runs it again only when a size actually changes. SetFaceColor
 * colours a face by addressing its two triangles by their position in the index list.
 */
using System.Collections.Generic;

using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace Cubicreator.Engine3D.Model3D.ModelTemplate3D
{
    public class Hy3DBox : Hy3DModel
    {
        List<RHVector3> mVertexList = new List<RHVector3>();
        /// <summary>
        /// Starts at 1,1,1 so the constructor's UpdateSize yields the unit cube.
        /// </summary>
        RHVector3 mDimension = new RHVector3(1f, 1f, 1f);

        public Hy3DBox(object context, string name)
            : base(context, name)
        {
            UpdateSize();
        }

        RHVector3 Dimension
        {
            // Returns a copy, so callers cannot change the size without going through SetSize.
            get { return new RHVector3(mDimension); }
        }

        void UpdateSize()
        {
            // 3. setup object space coordinates of the vertices of the cube

            float[] vertices = new float[]{

                -0.5f,  0.5f,  0.5f,	// V0  left  top    front
                -0.5f,  -0.5f,  0.5f,	// V1  left  bottom front
                 0.5f, -0.5f,  0.5f,	// V2  right bottom front
                 0.5f,  0.5f,  0.5f,	// V3  right top    front
                 0.5f,  0.5f, -0.5f,	// V4  right top    back
                 0.5f, -0.5f, -0.5f,	// V5  right bottom back
                -0.5f, -0.5f, -0.5f,	// V6  left bottom  back
                -0.5f,  0.5f, -0.5f,	// V7  left top     back

            };

            // The triangle order here fixes the face numbering used by SetFaceColor: triangles 0
            // and 1 are the front, 2 and 3 the right, and so on up to 10 and 11 for the bottom.
            uint[] indices = new uint[]{
                0, 1, 3, // front
                3, 1, 2,
                3, 2, 4, // right
                4, 2, 5,
                4, 5, 7, // back
                7, 5, 6,
                7, 6, 0, // left
                0, 6, 1,
                7, 0, 4, // top
                4, 0, 3,
                5, 2, 6, // bottom
                6, 2, 1
            };


            // convert dimension
            for (int i = 0; i < vertices.Length / 3; i++)
            {
                // Scales x, y and z of corner i; e.g. with dimension 2,3,4, corner V0 at
                // −0.5,0.5,0.5 becomes −1,1.5,2.
                int cur = i * 3;
                vertices[cur] *= Dimension.X;
                vertices[cur + 1] *= Dimension.Y;
                vertices[cur + 2] *= Dimension.Z;
            }
              
            Mesh.SetVertices(vertices);
            Mesh.SetIndices(indices);
            // Normals are recomputed after the new vertices are set, because scaling changes the
            // geometry they are derived from.
            Mesh.MakeNormal();
        }

        public void SetSize(float width, float depth, float height)
        {
            if (Dimension.X != width || Dimension.Y != depth || Dimension.Z != height)
            {
                // Width goes to X, depth to Y and height to Z.
                mDimension.Set(width, depth, height);
                UpdateSize();
            }
        }

        public void SetFaceColor(BoxFace face, Hy3DColor color)
        {
            switch (face)
            {
                case BoxFace.Front:
                    Mesh.SetSpecificFaceColor(0, color);
                    Mesh.SetSpecificFaceColor(1, color);
                    break;
                case BoxFace.Right:
                    Mesh.SetSpecificFaceColor(2, color);
                    Mesh.SetSpecificFaceColor(3, color);
                    break;
                case BoxFace.Back:
                    Mesh.SetSpecificFaceColor(4, color);
                    Mesh.SetSpecificFaceColor(5, color);
                    break;
                case BoxFace.Left:
                    Mesh.SetSpecificFaceColor(6, color);
                    Mesh.SetSpecificFaceColor(7, color);
                    break;
                case BoxFace.Top:
                    Mesh.SetSpecificFaceColor(8, color);
                    Mesh.SetSpecificFaceColor(9, color);
                    break;
                case BoxFace.Bottom:
                    Mesh.SetSpecificFaceColor(10, color);
                    Mesh.SetSpecificFaceColor(11, color);
                    break;
            }
        }
    }
}
