/*
 * Loads a texture from a file and sizes the image plane to the bitmap's pixel width and height.
 */
namespace Cubicreator.Engine3D.Model3D
{
    public class Hy3DImage : Hy3DUI
    {
        public Hy3DImage(object context, string name = "3d image") : base(context, name)
        {

        }

        public void LoadImage(string file)
        {
            LoadTexture(file);
            UpdatePlane(Texture.BitmapWidth, Texture.BitmapHeight);
        }
    }
}
