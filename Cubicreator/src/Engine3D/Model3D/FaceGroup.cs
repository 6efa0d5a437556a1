/*
 * Averages the stored normals of a set of faces: face indices are collected one at a time, then
 * the normals they point to in a flat array are summed and normalized into one direction.
 */
using System.Collections.Generic;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using OpenTK.Input;

namespace Cubicreator.Engine3D.Model3D
{
    public class FaceGroup
    {
        List<uint> mSharedFaces = new List<uint>();

        public FaceGroup()
        {
        }

        public void AddFace(uint faceIndex)
        {
            mSharedFaces.Add(faceIndex);
        }

        public RHVector3 CalcNormal(float[] refFaceNormals)
        {
            RHVector3 sum = new RHVector3(0.0f, 0.0f, 0.0f);

            for (int i = 0; i < mSharedFaces.Count; i++)
            {
                uint faceIndex = mSharedFaces[i];
                // Normals are packed three floats per face, so face 4 reads entries 12, 13 and 14.
                uint v = faceIndex * 3;
                sum.AddInternal(new RHVector3(refFaceNormals[v], refFaceNormals[v + 1], refFaceNormals[v + 2]));
            }

            sum.NormalizeSafe();

            return sum;
        }
    }
}
