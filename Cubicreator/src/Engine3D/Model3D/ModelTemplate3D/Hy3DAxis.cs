/*
 * Builds an axis gizmo of three coloured line segments from the origin, each as long as size: red
 * along +X, green along −Y and blue along +Z. A small pyramid arrow sits at the far end of each
 * line, and all six parts are added as children of this model. Lines and arrows are drawn without
 * depth test or lighting, so they show over other geometry. SetVisible hides or shows one line
 * together with its arrow, and VisibleArrow toggles the three arrows together.
 */
using System;

using OpenTK;
using OpenTK.Graphics.OpenGL;


namespace Cubicreator.Engine3D.Model3D.ModelTemplate3D
{
        public class Hy3DAxis : Hy3DModel
    {
        /// <summary>
        /// Picking ids given to the three line meshes, so a pick can tell which axis line was hit;
        /// the arrows get none here.
        /// </summary>
        const uint AXIS_ID_X = 20;
        const uint AXIS_ID_Y = 21;
        const uint AXIS_ID_Z = 22;

        Hy3DModel mAxisX, mAxisY, mAxisZ;
        Hy3DPiramide mArrowX, mArrowY, mArrowZ;
        float mSize = 30;

        public Hy3DAxis(Object context, string name, float size)
            : base(context, name)
        {
            mSize = size;

            mAxisX = CreateAxisVisual("AxisX", AXIS_ID_X, Hy3DColor.Red, AXIS_ID_X, size);
            mAxisY = CreateAxisVisual("AxisY", AXIS_ID_Y, Hy3DColor.Green, AXIS_ID_Y, size);
            mAxisZ = CreateAxisVisual("AxisZ", AXIS_ID_Z, Hy3DColor.Blue, AXIS_ID_Z, size);

            AddChild(mAxisX);
            AddChild(mAxisY);
            AddChild(mAxisZ);

            // axis arrows
            mArrowX = CreateArrow("arrowX", Hy3DColor.Red, new RHVector3(size, 0f, 0f), new RHVector3(0f, 90f, 0f), 8);
            // The Y arrow sits at −size to match the Y line, which is drawn towards negative Y.
            mArrowY = CreateArrow("arrowY", Hy3DColor.Green, new RHVector3(0f, -size, 0f), new RHVector3(90f, 0f, 0f), 8);
            mArrowZ = CreateArrow("arrowZ", Hy3DColor.Blue, new RHVector3(0f, 0f, size), new RHVector3(0f, 0f, 0f), 8);

            AddChild(mArrowX);
            AddChild(mArrowY);
            AddChild(mArrowZ);
        }

        /// <summary>
        /// The axis argument selects both the segment direction and the picking id set on the mesh.
        /// </summary>
        Hy3DModel CreateAxisVisual(string name, uint axis, Hy3DColor color, uint pickingId, float size)
        {
            Hy3DModel axisModel = new Hy3DModel(Context, name);
            Hy3DMesh mesh = axisModel.Mesh;

            mesh.SetColor(color);
            mesh.DrawMode = BeginMode.Lines;
            mesh.UseDepthTest = false;
            mesh.ReceiveLight = false;
            mesh.LineWidth = 2.0f;

            float[] vertices;
            // Each array holds two points, origin and tip, drawn as one line under
            // BeginMode.Lines; an unknown axis id falls back to the X segment.
            if (axis == AXIS_ID_X)
                vertices = new float[]
                {
                    0.0f,      0.0f, 0.0f,      // origin
                    size,   0.0f, 0.0f       // x-axis
                };
            else if (axis == AXIS_ID_Y)
                vertices = new float[]
                {
                    0.0f,      0.0f, 0.0f,      // origin
                    0.0f,   -size,0   // y-axis
                };
            else if (axis == AXIS_ID_Z)
                vertices = new float[]
                {
                      0.0f,      0.0f, 0.0f,      // origin
                      0f,   0.0f, size       // z-axis
        };
            else
                vertices = new float[]{
                    0.0f, 0.0f, 0.0f,      // origin
                    size, 0.0f, 0.0f       // x-axis
        };

            mesh.SetVertices(vertices);
            mesh.SetPickingId(axis);

            return axisModel;
        }


        // Object Builder - start

        Hy3DPiramide CreateArrow(string name, Hy3DColor color, RHVector3 pos, RHVector3 rot, float size)
        {
            Hy3DPiramide arrow = new Hy3DPiramide(Context, name);

            // setting
            arrow.Position.Set(pos);
            arrow.Rotation.Set(rot);
            arrow.SetColor(color);
            // Arrow scale is fixed at 8 by the constructor's calls, independent of the axis
            // length.
            arrow.Scale.Set(size, size, size);

            arrow.Mesh.ReceiveLight = false;
            arrow.Mesh.UseDepthTest = false;

            return arrow;
        }

        public void SetVisible(AXIS axis, bool visible)
        {
            // Other AXIS values change nothing.
            if (axis == AXIS.X)
            {
                mAxisX.Visible = visible;
                mArrowX.Visible = visible;
            }
            else if (axis == AXIS.Y)
            {
                mAxisY.Visible = visible;
                mArrowY.Visible = visible;
            }
            else if (axis == AXIS.Z)
            {
                mAxisZ.Visible = visible;
                mArrowZ.Visible = visible;
            }
        }

        public bool VisibleArrow
        {
            // Reports only the X arrow's state, which matches the others as long as they are set
            // through this property.
            get { return mArrowX.Visible; }
            set {
                mArrowX.Visible = value;
                mArrowY.Visible = value;
                mArrowZ.Visible = value;
            }
        }

        // Object Builder - end
    }
}
