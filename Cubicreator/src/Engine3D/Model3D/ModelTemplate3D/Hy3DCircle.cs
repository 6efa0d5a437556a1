/*
 * Builds a circle as a line strip of nVertex points in the plane perpendicular to the given axis,
 * using an unlit, single-coloured mesh drawn without depth test and carrying a picking id.
 * SetState then chooses the line width, the stipple and how much of the strip is drawn for plain
 * drawing, highlighting and picking, with picking taking precedence over highlight. The drawn
 * portion is set through the mesh's LimitIndex as a fraction of the vertex count. With the default
 * ranges only a quarter arc is shown, and a highlight shows the full circle.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OpenTK;
using OpenTK.Graphics.OpenGL;


namespace Cubicreator.Engine3D.Model3D.ModelTemplate3D
{
    class Hy3DCircle : Hy3DModel
    {
        enum MYSTATE { DRAW, HIGHTLIGHT, PICKING }
        bool mHightlight;
        bool mUseStipple;
        float mLineThickness = 2.0F;
        float mHighlightLineThickness = 1.0F;
        /// <summary>
        /// Picking uses a wider line than plain drawing, so the arc is easier to hit.
        /// </summary>
        float mPickingLineThickness = 7.0F;

        float mPickingLineRange = 0.25F;
        float mHighlightLineRange = 1.0F;
        float mLineRange = 0.25F;

        public float LineThickness
        {
            get { return mLineThickness; }
            set { mLineThickness = value; }
        }

        public float HighlightLineThickness
        {
            get { return mHighlightLineThickness; }
            set { mHighlightLineThickness = value; }
        }

        public float PickingLineRange
        {
            get { return mPickingLineRange; }
            set { mPickingLineRange = value; }
        }

        public float LineRange
        {
            get { return mLineRange; }
            set { mLineRange = value; }
        }

        public float HighlightLineRange
        {
            get { return mHighlightLineRange; }
            set { mHighlightLineRange = value; }
        }

        public Hy3DCircle(Object context, string name, uint pickingId, AXIS axis, float radius, Hy3DColor color, int nVertex = 120)
            : base(context, name, 0)
        {
            RHVector3[] vec = new RHVector3[nVertex];
            List<float> mVertexList = new List<float>();

            for (int i = 0; i < nVertex; i++)
            {
                // The division is done on integers: with 120 vertices, point 1 sits at 360/119 = 3
                // degrees rather than about 3.03, and the last point lands on 360, closing the
                // circle on its start.
                float angle = (float)(((360) * i) / (nVertex - 1));
                if (axis == AXIS.X)
                {
                    // The ±90 degree offsets choose where each strip starts: around X it starts at
                    // (0,0,r), around Y at (r,0,0) and around Z at (0,−r,0).
                    vec[i] = new RHVector3(0, System.Math.Cos(HyMath.ToRadian(angle + 90)) * radius, (System.Math.Sin(HyMath.ToRadian(angle + 90)) * radius));
                }
                else if (axis == AXIS.Y)
                {
                    vec[i] = new RHVector3((System.Math.Cos(HyMath.ToRadian(angle)) * radius), 0, System.Math.Sin(HyMath.ToRadian(angle)) * radius);
                }
                else if (axis == AXIS.Z)
                {
                    vec[i] = new RHVector3(System.Math.Cos(HyMath.ToRadian(angle - 90)) * radius, (System.Math.Sin(HyMath.ToRadian(angle - 90)) * radius), 0);
                }
                mVertexList.Add((float)vec[i].X);
                mVertexList.Add((float)vec[i].Y);
                mVertexList.Add((float)vec[i].Z);
            }

            SetPickingId(pickingId);
            Mesh.SetVertices(mVertexList.ToArray());
            Mesh.SetColor(color);

            // flags
            Mesh.DrawMode = BeginMode.LineStrip;
            Mesh.UseDepthTest = false;
            Mesh.ReceiveLight = false;
            Mesh.UseMaterial = false;
        }

        public void SetState(bool highlight, bool pickingMode)
        {
            // Picking wins over highlight when both are true.
            MYSTATE state = MYSTATE.DRAW;
            if (pickingMode)
                state = MYSTATE.PICKING;
            else if (highlight)
                state = MYSTATE.HIGHTLIGHT;

            mHightlight = highlight;



            float range = 0;
            if (state == MYSTATE.PICKING)
            {
                range = PickingLineRange;
                Mesh.LineWidth = mPickingLineThickness;
                Mesh.UseStipple = false;
            }
            else if (state == MYSTATE.HIGHTLIGHT)
            {
                range = HighlightLineRange;
                Mesh.LineWidth = HighlightLineThickness;
                Mesh.UseStipple = true;
                // Highlight draws the arc stippled with this pattern, at the highlight thickness.
                Mesh.StipplePattern = 0xF0F0;
            }
            else // DRAW
            {
                range = LineRange;
                Mesh.LineWidth = LineThickness;
                Mesh.UseStipple = false;
            }

            // The vertex float count divided by 3 gives the point count, which is scaled by range
            // and then raised by one; e.g. 120 points with range 0.25 draw 360·0.25/3+1 = 31
            // points, and range 1.0 gives 121.
            Mesh.LimitIndex = (uint)(Mesh.GetVertices().Length * range / 3) + 1;
        }
    }
}
