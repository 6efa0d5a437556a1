using System;
using System.Drawing;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using Cubicreator.ThirdParty.Platform;

namespace Cubicreator.Engine3D.Model3D
{
    /// <summary>
    /// Static OpenGL helpers shared by the meshes and models. All calls need the current GL
    /// context, except DetectDrawingMethod, which keeps its answer once a context was seen.
    /// </summary>
    public static class Hy3DOglAux
    {
        public enum DRAW_METHOD
        {
            VBO,
            LIST,
            CLASSIC,
        }

        private static DRAW_METHOD mDrawMethod = DRAW_METHOD.VBO;
        private static bool mDrawMethodDetected = false;

        /// <summary>
        /// Vertex buffers need GL 1.5 or the ARB extension and Set3DModel.USE_VBOS; otherwise
        /// display lists (GL 1.1) are used. Without a current context the last answer (VBO at
        /// first) is returned and detection waits for a later call.
        /// </summary>
        public static DRAW_METHOD DetectDrawingMethod()
        {
            if (!mDrawMethodDetected && GraphicsContext.CurrentContext != null)
            {
                string[] version = GL.GetString(StringName.Version).Split(' ', '.');
                int major = int.Parse(version[0]), minor = int.Parse(version[1]);
                bool vbo = major > 1 || minor >= 5 || GL.GetString(StringName.Extensions).Contains("GL_ARB_vertex_buffer_object");
                mDrawMethod = (vbo && Set3DModel.USE_VBOS) ? DRAW_METHOD.VBO : DRAW_METHOD.LIST;
                mDrawMethodDetected = true;
            }
            return mDrawMethod;
        }

        public static Matrix4 GetProjectionMatrix()
        {
            Matrix4 projection;
            GL.GetFloat(GetPName.ProjectionMatrix, out projection);
            return projection;
        }

        /// <summary>
        /// x, y, width, height of the GL viewport.
        /// </summary>
        public static int[] GetViewport()
        {
            int[] viewport = new int[4];
            GL.GetInteger(GetPName.Viewport, viewport);
            return viewport;
        }

        /// <summary>
        /// Projects p through viewPrjMat (modelview times projection) to window pixels with the
        /// origin at the bottom left, as GL counts them.
        /// </summary>
        public static Point ConvertWindowsCoordinate(RHVector3 p, Matrix4 viewPrjMat, int scrWidth, int scrHeight)
        {
            Vector4 clip = Vector4.Transform(p.asVector4(), viewPrjMat);
            if (clip.W == 0)
            {
                return new Point(0, 0);
            }
            return new Point((int)((clip.X / clip.W + 1) * scrWidth / 2), (int)((clip.Y / clip.W + 1) * scrHeight / 2));
        }

        /// <summary>
        /// Loads modelView with its rotation taken out and its axis scales kept, so the model
        /// faces the camera.
        /// </summary>
        public static void ApplyBillboard(Matrix4 modelView)
        {
            Matrix4 m = modelView;
            m.Row0 = new Vector4(modelView.Row0.Xyz.Length, 0, 0, 0);
            m.Row1 = new Vector4(0, modelView.Row1.Xyz.Length, 0, 0);
            m.Row2 = new Vector4(0, 0, modelView.Row2.Xyz.Length, 0);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadMatrix(ref m);
        }

        /// <summary>
        /// The scale that makes one model unit one pixel at the model's depth: the view height
        /// there is 2 * tan(angle) * depth over screenHeight pixels (angle is the camera's half
        /// field of view in radians).
        /// </summary>
        public static float CalcFixedScaleFactor(ref Matrix4 modelView, int screenHeight, float angle)
        {
            float depth = Math.Abs(modelView.M43);
            return 2.0f * (float)Math.Tan(angle) * depth / Math.Max(screenHeight, 1);
        }

        public static void ApplyBlending()
        {
            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
        }

        public static void ApplyLineAntialiasing()
        {
            GL.Enable(EnableCap.LineSmooth);
            GL.Hint(HintTarget.LineSmoothHint, HintMode.Nicest);
        }

        public static void DisableAntialiasing()
        {
            GL.Disable(EnableCap.LineSmooth);
        }

        /// <summary>
        /// Pushes filled polygons slightly back in depth, so lines and points drawn on them show.
        /// </summary>
        public static void ApplyPolygonOffsetFill()
        {
            GL.Enable(EnableCap.PolygonOffsetFill);
            GL.PolygonOffset(1.0f, 1.0f);
        }

        public static void DisablePolygonOffsetFill()
        {
            GL.Disable(EnableCap.PolygonOffsetFill);
        }

        public static void SetLightAttribute(LightName light, Color4 ambient, Color4 diffuse, Color4 specular)
        {
            GL.Light(light, LightParameter.Ambient, ambient);
            GL.Light(light, LightParameter.Diffuse, diffuse);
            GL.Light(light, LightParameter.Specular, specular);
        }
    }
}
