/*
 * Groups a 3D model with position, rotation and scale vectors, holding one transformation of that
 * model as plain settable properties.
 */
using System.Diagnostics.CodeAnalysis;
using Cubicreator.Engine3D.Model3D;

namespace Cubicreator.UICore
{
    public class HyTransformationInfo
    {
        internal Hy3DModel TargetModel
        {
            get;
            set;
        }

        internal RHVector3 Position
        {
            get;
            set;
        }

        internal RHVector3 Rotation
        {
            get;
            set;
        }

        internal RHVector3 Scale
        {
            get;
            set;
        }
    }
}
