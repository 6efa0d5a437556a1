/*
 * Holds a model's transform state: separate rotation, scale, combined rotate-scale and model-view
 * matrices, all starting as identity, plus recorded position, rotation, scale and center offset,
 * with scale starting at one per axis.
 */
using OpenTK;

namespace Cubicreator.Engine3D.Model3D
{
    // ModelView 矩阵和RS矩阵在逻辑上的分离，用于复杂的变换

    public class Motion
    {
        public Matrix4 rsMat = Matrix4.Identity;
        public Matrix4 scaMat = Matrix4.Identity;
        public Matrix4 rotMat = Matrix4.Identity;
        public Matrix4 modelView = Matrix4.Identity;

        //---用于保存几个记录---//
        public RHVector3 position = new RHVector3();
        public RHVector3 rotation = new RHVector3();
        public RHVector3 scale = new RHVector3(1, 1, 1);
        public RHVector3 centerOffset = new RHVector3();        
    }
}
