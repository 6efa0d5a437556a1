/*
 * Empty class with only a parameterless constructor; it holds no state.
 */
namespace Cubicreator.Engine3D.Model3D
{
    public class HyObject
    {
        public HyObject()
        {
        }	
    }
}
