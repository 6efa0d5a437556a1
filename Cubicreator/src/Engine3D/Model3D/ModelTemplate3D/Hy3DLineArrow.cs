/*
 * Draws a dimension-style arrow: a line between two points, a triangular head at each end, and a
 * short crossbar across each end. All geometry is built in a local frame along the Y axis, centred
 * on the origin, with length equal to the distance between the points. Adjust stores the points,
 * rebuilds that geometry, then sets a rotation matrix that turns the local frame toward the real
 * direction and the view. MakeModel must create both heads before MakeLine runs, because MakeLine
 * toggles their visibility and moves them.
 */
using OpenTK.Graphics.OpenGL;
using OpenTK;

namespace Cubicreator.Engine3D.Model3D.ModelTemplate3D
{
    public class Hy3DLineArrow : Hy3DModel
    {
        const string ID_ARROW_TOP = "model_arrow_top";
        const string ID_ARROW_BOTTOM = "model_arrow_top";
        const string ID_ARROW_LINE = "model_line";
        const string ID_ARROW_ENDLINE = "model_endLine";

        private Hy3DModel mArrowTop;
        private Hy3DModel mArrowBottom;

        private float ArrowSize { get { return mArrowSize; } }

        private Hy3DColor mColor = new Hy3DColor(0.8f, 0.8f, 0.8f);
        private RHVector3 TopPoint { get { return new RHVector3(mTopPoint); } }
        private RHVector3 BottomPoint { get { return new RHVector3(mBottomPoint); } }

        private RHVector3 mTopPoint = new RHVector3(0, 0, 0);
        private RHVector3 mBottomPoint = new RHVector3(0, 0, 0);

        private ALIGN mEndlineAlign = ALIGN.CENTER;
        private float mEndlineSize = 5;
        private float mEndlineMargin = 2;

        private float mArrowSize = 4;

        public Hy3DLineArrow(object context, string name)
            : base(context, name)
        {
            MakeModel();
        }


        /// <summary>
        /// A head is a thin triangle whose base is 0.4 of size wide and whose height is size. TOP
        /// points from its base toward +Y and BOTTOM toward −Y; for example, size 4 gives a base
        /// running from −0.8 to 0.8 with the tip at ±4.
        /// </summary>
        public Hy3DModel CreateArrow(string name, ALIGN vAlign, float size)
        {
            Hy3DModel model = new Hy3DModel(Context, name);

            Hy3DMesh mesh = model.Mesh;

            float harfSize = size / 2;
            float harfThick = harfSize * 0.4f;

            float[] v = new float[9] {
                -harfThick, 0, 0,
                 harfThick, 0, 0,
                 0, size, 0
            };

            if (vAlign == ALIGN.BOTTOM)
            {
                v = new float[9] {
                -harfThick, 0, 0,
                 0, -size, 0,
                 harfThick, 0, 0};
            }

            mesh.DrawMode = BeginMode.Triangles;

            mesh.SetVertices(v);

            mesh.SetColor(mColor);

            mesh.ReceiveLight = false;
            mesh.UseDrawingTwoSides = true;

            return model;
        }

        private void MakeLine()
        {
            // The line child is looked up by name, so repeated calls rebuild one child rather than
            // adding another.
            Hy3DModel lineModel = (Hy3DModel)GetChild(ID_ARROW_LINE);
            if (lineModel == null)
            {
                lineModel = new Hy3DModel(Context, ID_ARROW_LINE);
                AddChild(lineModel);
            }
            Hy3DMesh mesh = lineModel.Mesh;
            mesh.DrawMode = BeginMode.Lines;

            RHVector3 top = this.TopPoint;
            RHVector3 bottom = this.BottomPoint;

            RHVector3 dir = top.Sub(bottom);
            float lineLength = dir.Length;
            dir.NormalizeSafe();

            // Each half of the line is shortened by one head length, and a head is placed at each
            // shortened end pointing outward, so its tip lands on the true endpoint. For a length
            // of 20 with ArrowSize 4, halfLine is 6 and the tips reach ±10.
            float halfLine = (lineLength / 2) - ArrowSize;

            // Below three head lengths (12 with the default of 4), both heads are hidden and the
            // line spans the full distance.
            if (lineLength < ArrowSize * 3)
            {
                mArrowTop.Visible = false;
                mArrowBottom.Visible = false;
                halfLine = lineLength / 2;
            }
            else
            {
                mArrowTop.Visible = true;
                mArrowBottom.Visible = true;
            }

            // Only the length is used here; the direction is applied later by the rotation in
            // Adjust, so the ends are set along local Y.
            top.Set(0, halfLine, 0);
            bottom.Set(0, -halfLine, 0);


            float[] v = new float[2 * 3] { 
                top.X, top.Y, top.Z,  
                bottom.X, bottom.Y, bottom.Z 
            };
            mesh.SetVertices(v);
            mesh.SetColor(mColor);
            mesh.ReceiveLight = false;
            mesh.UseAntialiasing = true;

            mArrowTop.Position.Set(top);
            mArrowBottom.Position.Set(bottom);

            // The end lines are rebuilt whenever the main line is, so they follow any new length.
            MakeEndline();
        }

        private void MakeEndline()
        {
            Hy3DModel lineModel = (Hy3DModel)GetChild(ID_ARROW_ENDLINE);
            if (lineModel == null)
            {
                lineModel = new Hy3DModel(Context, ID_ARROW_ENDLINE);
                AddChild(lineModel);
            }
            Hy3DMesh mesh = lineModel.Mesh;
            mesh.DrawMode = BeginMode.Lines;

            RHVector3 top = this.TopPoint;
            RHVector3 bottom = this.BottomPoint;
            RHVector3 dir = top.Sub(bottom);
            float lineLength = dir.Length;
            dir.NormalizeSafe();

            // The crossbars sit at the full ends, ±length/2, not at the shortened line ends.
            float halfLine = (lineLength / 2);
             

            float halfEndline;
            float startEnd;
            float endEnd;

            // LEFT runs from −size to +margin, RIGHT runs from −margin to +size, and any other
            // alignment is centred; the default size of 5 gives −2.5 to 2.5.
            switch(mEndlineAlign)
            {
                case ALIGN.LEFT: 
                    startEnd = -mEndlineSize;
                    endEnd = mEndlineMargin;
                    break;

                case ALIGN.RIGHT: 
                    startEnd = -mEndlineMargin;
                    endEnd = mEndlineSize;
                    break;

                default: 
                    halfEndline = mEndlineSize / 2;

                    startEnd = -halfEndline;
                    endEnd = halfEndline;
                    break;   
            }

            top = new RHVector3(startEnd, halfLine, 0);
            RHVector3 top2 = new RHVector3(endEnd, halfLine, 0);
            bottom = new RHVector3(startEnd, -halfLine, 0);
            RHVector3 bottom2 = new RHVector3(endEnd, -halfLine, 0);


            // In Lines mode these four vertices form two separate segments: vertices 0–1 cross the
            // top end and vertices 2–3 cross the bottom end.
            float[] v = new float[4 * 3] { 
                top.X, top.Y, top.Z, 
                top2.X, top2.Y, top2.Z,
                bottom.X, bottom.Y, bottom.Z,
                bottom2.X, bottom2.Y, bottom2.Z
            };

            mesh.SetVertices(v);

            mesh.SetColor(mColor);
            mesh.ReceiveLight = false;
            mesh.UseAntialiasing = true;
        }

        public void MakeModel()
        {
            mArrowTop = CreateArrow(ID_ARROW_TOP, ALIGN.TOP, ArrowSize);
            mArrowTop.Pickable = false;

            mArrowBottom = CreateArrow(ID_ARROW_TOP, ALIGN.BOTTOM, ArrowSize);
            mArrowBottom.Pickable = false;

            AddChild(mArrowTop);
            AddChild(mArrowBottom);
            MakeLine();
        }


        public void Adjust(RHVector3 topP, RHVector3 bottomP, RHVector3 viewDir, ALIGN endLineAlign = ALIGN.CENTER, float endLineSize = 5)
        {
            mEndlineAlign = endLineAlign;
            mEndlineSize = endLineSize;

            // The points must be stored before MakeLine, which reads them through TopPoint and
            // BottomPoint.
            mTopPoint.Set(topP);
            mBottomPoint.Set(bottomP);
            MakeLine();

            // Without a view direction the existing rotation-scale matrix is left unchanged.
            if (viewDir != null)
            {
                this.UseRSMatrix = true;

                viewDir.NormalizeSafe();

                RHVector3 origin2Model = topP.Sub(bottomP);
                origin2Model.NormalizeSafe();

                // One rotation is built from local Z toward the view direction and another from
                // local Y toward the bottom-to-top direction. Their product becomes the model's
                // rotation-scale matrix.
                Matrix4 mz = HyMath.GetRotationMatrix(new RHVector3(0, 0, 1), viewDir);
                Matrix4 my = HyMath.GetRotationMatrix(new RHVector3(0, 1, 0), origin2Model);
                Matrix4 rx = Matrix4.Mult(mz, my);


                this.RSMatrix = rx;
            }
        }
    }
}
