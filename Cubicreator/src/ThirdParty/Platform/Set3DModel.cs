/*
 * Holds static, changeable rendering settings: whether VBOs and a framebuffer are used, the draw
 * method, and an OpenGL version number.
 */
using Cubicreator.Engine3D.Model3D;
using OpenTK.Graphics.OpenGL;

namespace Cubicreator.ThirdParty.Platform {
    internal class Set3DModel {
        internal static bool USE_VBOS = true;
        internal static bool USE_FrameBuffer = false;
        internal static Hy3DOglAux.DRAW_METHOD DRAW_METHOD = Hy3DOglAux.DRAW_METHOD.CLASSIC;
        internal static float OPENGL_VERSION = 2.0f;
    }
}
