/*
 * Holds a mesh's vertex and normal floats in two HySimpleArray buffers, each constructed with 128.
 */
using Cubicreator.ThirdParty.Util;

namespace Cubicreator.Engine3D.Model3D
{
    public class SimpleMesh
    {
        public HySimpleArray<float> vertices = new HySimpleArray<float>(128);

        public HySimpleArray<float> normals = new HySimpleArray<float>(128);
    }
}
