/*
 * Shows a surface-normal marker: a short line with a small red circle at its base, attached as a
 * child to the model under the cursor. Attach moves the marker to a host model. Update places it
 * at a hit point converted into the host's local space, turns and scales the line along the normal
 * of the hit triangle, and on print models tints the hit face while restoring the face tinted
 * before. Detach restores that face's colour before unhooking from the parent.
 */
using Cubicreator.UICore;
using Velvovik.WinFormsUI.Profile;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;


namespace Cubicreator.Engine3D.Model3D.ModelTemplate3D
{
    public class Hy3DNormal : Hy3DModel
    {
        const string ID_NOMAL_VECTOR = "normal_vector";
        Hy3DColor mColor;
        Hy3DColor mNormalFace;
        Hy3DColor mExceptionColor;
        bool mIncludeBedBoundary;
        float mLineWidth = 2;
        float mLineLength = 6;

        /// <summary>
        /// The line is built as a unit segment along this vector; Update's rotation turns it toward
        /// the computed normal and its scale stretches it to LineLength.
        /// </summary>
        RHVector3 mBaseNormal = new RHVector3(0, 0, 1);

        bool mShowFace = true;


        public float LineWidth { get { return mLineWidth; } set { mLineWidth = value; } }
        public float LineLength { get { return mLineLength; } set { mLineLength = value; } }

        /// <summary>
        /// The bed boundary is recognised only by its parent's name being "frame_box".
        /// </summary>
        private bool IsBedBoundary { get { return Parent.Name == "frame_box"; } }
        private bool IsPrintModel { get { return Parent is Hy3DPrintModel; } } 

        public bool ShowFace
        {
            get
            {
                return mShowFace;
            }
            set
            {
                mShowFace = value;
            }
        }

        public bool IncludeBedBoundary
        {
            get
            {
                return mIncludeBedBoundary;
            }
            set
            {
                mIncludeBedBoundary = value;
            }
        }



        public Hy3DNormal(object context, string name = "normal_model")
            : base(context, name)
        {
            mColor = new Hy3DColor(HyMiretoConstant.Theme.MODEL_NORMAL);
            mNormalFace = new Hy3DColor(HyMiretoConstant.Theme.MODEL_NORMAL_FACE);
            mExceptionColor = new Hy3DColor(HyMiretoConstant.Theme.MODEL_ORIENTONSURFACE_SELECTCOLOR);

            Pickable = false;
            UseRSMatrix = true;
            Mesh.DrawMode = BeginMode.Lines;
            Mesh.ReceiveLight = false;

            MakeModel();

            //원, 회전시키지 않았음으로 z 축으로 그려짐
            Hy3DCircle circle = new Hy3DCircle(this.Context, "normal_circle", 0u, AXIS.Z, 2.5f, Hy3DColor.Red);
            circle.UseFixedSize = true; //카메라 거리에 따라 사이즈가 변하지 않음
            circle.Mesh.UseNoHiding = true;
            circle.LineRange = 1; //선 간격이 좁을수록 두껍게 보임
            circle.Mesh.ReceiveLight = false;
            circle.Mesh.UseAntialiasing = true;
            circle.HighlightLineThickness = 2;
            circle.SetState(true, false);
            this.AddChild(circle);
        }

        ~Hy3DNormal()
        {
            this.Remove();
        }

        private void MakeModel()
        {
            float[] line = new float[6] { 
                0, 0, 0,
                mBaseNormal.X, mBaseNormal.Y, mBaseNormal.Z 
            };

            Mesh.SetVertices(line);
            Mesh.LineWidth = mLineWidth;
            SetColor(mColor);
        }

        /// <summary>
        /// A face of −1 means no face. The face is recoloured only when it has no colour or its RGB
        /// differs from mExceptionColor, so faces already marked in that colour keep it.
        /// </summary>
        private void SetParentFaceColor(int face, Hy3DColor color)
        {
            if (this.Parent != null && face != -1)
            {
                if (this.Parent is Hy3DPrintModel)
                {
                    Hy3DPrintModel parentModel = (Hy3DPrintModel)this.Parent;

                    Hy3DColor prevColor = parentModel.Mesh.GetSpecificFaceColor((UInt32)face);
                    Hy3DColor limitColor = mExceptionColor;

                    if (prevColor == null || prevColor.R != limitColor.R || prevColor.G != limitColor.G || prevColor.B != limitColor.B)
                    {
                        parentModel.Mesh.SetSpecificFaceColor((UInt32)face, color);
                    }
                }

            }
        }

        public void Update(RHVector3 hitPoint, RHVector3 p0, RHVector3 p1, RHVector3 p2, int hitFace = -1)
        {
            // With no parent nothing is done, not even the orientation update.
            if (Parent == null)
                return;

            Hy3DModel parentModel = (Hy3DModel)Parent;



            if (IsPrintModel || IsBedBoundary)
            {
                this.Visible = true;
                Hy3DMesh parentMesh = parentModel.Mesh;
                // hitPoint is in world space; the inverse of the parent's modelview matrix brings
                // it into the parent's local frame. For print models, CenterOffset is then added.
                RHVector3 localHitPoint = HyMath.TransformVector(Matrix4.Invert(parentModel.ModelviewMat), hitPoint);

                if (IsPrintModel)
                {
                    localHitPoint.AddInternal(((Hy3DPrintModel)Parent).CenterOffset);
                }

                this.Position.Set(localHitPoint);

                if(hitFace > -1 && ShowFace)
                {
                    // The previously tinted face is reset to its clear colour before the new one
                    // is tinted, so at most one face carries mNormalFace at a time.
                    if (mPrevFace > -1)
                    {
                        SetParentFaceColor(mPrevFace, parentMesh.GetClearFaceColor());
                    }

                    SetParentFaceColor(hitFace, mNormalFace);

                    mPrevFace = hitFace;
                }
            }
            else
            {
                this.Visible = false;
            }

            RHVector3 calcNomal = HyMath.CalcNormal(p0, p1, p2);

            Matrix4 rotationMatrix = HyMath.GetRotationMatrix(mBaseNormal, calcNomal);

            Matrix4 scaleMatrix = Matrix4.Scale(new Vector3(LineLength, LineLength, LineLength));

            // On the bed boundary the scale is negated, which points the line to the opposite side
            // of the computed normal.
            if (IsBedBoundary)
                scaleMatrix = Matrix4.Scale(new Vector3(-LineLength, -LineLength, -LineLength));

            Matrix4 resultMatric = Matrix4.Mult(scaleMatrix, rotationMatrix);

            RHVector3 ancestorScale = parentModel.RetrieveAncestorScale();
            Matrix4 inverseScaleMatrix = Matrix4.Scale(ancestorScale.X, ancestorScale.Y, ancestorScale.Z);

            // Inverting the ancestors' accumulated scale cancels it, so the line keeps LineLength
            // in world units; a parent scaled by 2 gives a factor of 0.5 here.
            inverseScaleMatrix = Matrix4.Invert(inverseScaleMatrix);


            resultMatric = Matrix4.Mult(inverseScaleMatrix, resultMatric);

            this.RSMatrix = resultMatric;

        }

        public void Attach(Hy3DModel hostModel)
        {
            // Detach runs first so the old parent's tinted face is restored before the marker
            // joins the new host.
            if (hostModel != null && (hostModel != this.Parent || this.IncludeBedBoundary == (hostModel.Name == "frame_box")))
            {
                Detach();
                hostModel.AddChild(this);
            }
        }
        public void Detach()
        {
            Remove();
        }
        private void Remove()
        {
            if (this.Parent != null)
            {
                if (mPrevFace > -1)
                {
                    SetParentFaceColor(mPrevFace, ((Hy3DModel)this.Parent).Mesh.GetClearFaceColor());
                    mPrevFace = -1;
                }

                // Parent is cleared after removal, so a second Remove does nothing.
                this.Parent.RemoveChild(this);
                this.Parent = null;
            }
        }

        /// <summary>
        /// −1 means no face is currently tinted.
        /// </summary>
        private int mPrevFace = -1;
    }
}
