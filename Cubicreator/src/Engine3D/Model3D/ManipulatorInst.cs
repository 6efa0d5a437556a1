/*
 * Holds one model's transform while a manipulator edits it. SetModelTransform snapshots the
 * model's position, rotation, scale and matrices as the initial state, the Add, Set and Move
 * methods change working copies, and ApplyToModel writes them back, while the Cancel methods
 * restore the snapshot on the model. Rotations are kept both as summed angles and as matrices
 * multiplied by each step, and scaling is rebuilt from the initial combined matrix on each call.
 * When objects turn or scale about a shared origin, CalcOffset must run first so the multi-origin
 * branches can move the position about that origin.
 */
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using OpenTK.Input;

namespace Cubicreator.Engine3D.Model3D
{
    public class ManipulatorInst
    {
        Hy3DManipulator mManipulator;

        Hy3DPrintModel mModel;

        /// <summary>
        /// The model's initial position minus the shared origin, set only by CalcOffset and read by
        /// the multi-origin branches of AddRotation and AddScale.
        /// </summary>
        RHVector3 mOffset;
        RHVector3 mPosition = new RHVector3();
        RHVector3 mRotation = new RHVector3();
        RHVector3 mScale = new RHVector3(0 , 0 , 0);    //現在のスケールを取得する
        RHVector3 mBaseScale = new RHVector3(0 , 0 , 0); //元モデルのスケール

        RHVector3 mInitialPosition = new RHVector3();
        RHVector3 mInitialRotation = new RHVector3();
        RHVector3 mInitialScale = new RHVector3();

        /// <summary>
        /// The last absolute position passed to SetPosition, so each call adds only the change
        /// since the previous one.
        /// </summary>
        RHVector3 mTmpPosition = new RHVector3(0, 0, 0);

        /// <summary>
        /// Angles summed over this edit for the multi-origin case, so the orbit about the origin is
        /// computed from the initial position each time rather than step by step.
        /// </summary>
        RHVector3 mMultiRotation = new RHVector3();

        Matrix4 mRotMatrix = Matrix4.Identity;
        Matrix4 mInitialRotationMat = Matrix4.Identity;
        /// <summary>
        /// Combined rotation and scale matrix; rotation steps multiply into it, while AddScale
        /// rebuilds it from mInitialRSMatrix.
        /// </summary>
        Matrix4 mRSMatrix = Matrix4.Identity;
        Matrix4 mInitialRSMatrix = Matrix4.Identity;

        Matrix4 mRotM = Matrix4.Identity; //PrintModel::mRotMatrixに適用する行列

        public ManipulatorInst(Hy3DManipulator manipulator, Hy3DPrintModel model)
        {
            mManipulator = manipulator;
            SetModel(model);
            SetModelTransform(model);
        }

        public void SetModel(Hy3DPrintModel model)
        {
            mModel = model;
            mScale = model.Scale;
        }

        public Hy3DPrintModel GetModel()
        {
            return mModel;
        }

        public RHVector3 GetPosition()
        {
            return mPosition;
        }

        public void SetPosition(float x, float y, float z)
        {
            RHVector3 tmpPos = new RHVector3(x, y, z);
            // Example: a previous request of (5,0,0) and a new one of (7,1,0) add (2,1,0), keeping
            // any shift made by MovePosition.
            RHVector3 delta = tmpPos.Sub(mTmpPosition);
            mPosition.AddInternal(new RHVector3(delta.X, delta.Y, delta.Z));
            mTmpPosition.Set(tmpPos);
        }

        public void MovePosition(float dx, float dy, float dz)
        {
            mPosition.AddInternal(new RHVector3(dx, dy, dz));
        }

        /// <summary>
        /// Clears rotation and scale state to identity and unit scale; position, mRotM and the
        /// multi-origin angles are left as they are.
        /// </summary>
        public void Reset()
        {
            mRotMatrix = Matrix4.Identity;
            mInitialRotationMat = Matrix4.Identity;
            mRotation.Set(0.0f, 0.0f, 0.0f);
            mScale.Set(1.0f, 1.0f, 1.0f);
            mRSMatrix = Matrix4.Identity;
            mInitialRSMatrix = Matrix4.Identity;
        }

        public Matrix4 InitialRotationMatrix
        {
            get
            {
                return mInitialRotationMat;
            }
        }

        public RHVector3 Rotation
        {
            get
            {
                return mRotation;
            }
            set
            {
                mRotation = value;
            }
        }

        public Matrix4 RotationMatrix
        {
            get
            {
                return mRotMatrix;
            }
            set
            {
                mRotMatrix = value;
            }
        }

        /// <summary>
        /// The step, in degrees, is added to the stored angle for that axis and turned into a
        /// rotation matrix about that single axis.
        /// </summary>
        public void AddRotation(AXIS axis, float angle, bool multiOrg, bool localAxis)
        {
            Matrix4 rotMat = Matrix4.Identity;

            if (axis == AXIS.X)
            {
                mRotation.X += angle;
                rotMat = Matrix4.CreateRotationX(HyMath.ToRadian(angle));
            }
            else if (axis == AXIS.Y)
            {
                mRotation.Y += angle;
                rotMat = Matrix4.CreateRotationY(HyMath.ToRadian(angle));
            }
            else if (axis == AXIS.Z)
            {
                mRotation.Z += angle;
                rotMat = Matrix4.CreateRotationZ(HyMath.ToRadian(angle));
            }

            if (multiOrg)
            {
                Matrix4 multiRotMat = Matrix4.Identity;
                if (axis == AXIS.X)
                {
                    mMultiRotation.X += angle;
                    multiRotMat = Matrix4.CreateRotationX(HyMath.ToRadian(mMultiRotation.X));
                }
                else if (axis == AXIS.Y)
                {
                    mMultiRotation.Y += angle;
                    multiRotMat = Matrix4.CreateRotationY(HyMath.ToRadian(mMultiRotation.Y));
                }
                else if (axis == AXIS.Z)
                {
                    mMultiRotation.Z += angle;
                    multiRotMat = Matrix4.CreateRotationZ(HyMath.ToRadian(mMultiRotation.Z));
                }
                // Translate by the offset, rotate by the total multi-origin angle, then translate
                // back; in OpenTK's row-vector layout the translation row M41..M43 then holds the
                // offset rotated minus the offset. Example: offset (10,0,0) turned 90 degrees
                // about Z gives (0,10,0), so newPos is (-10,10,0).
                Matrix4 tMat = Matrix4.CreateTranslation(mOffset.asVector3());
                multiRotMat = Matrix4.Mult(tMat, multiRotMat);
                multiRotMat = Matrix4.Mult(multiRotMat, Matrix4.CreateTranslation(mOffset.Invert().asVector3()));

                RHVector3 newPos = new RHVector3(multiRotMat.M41, multiRotMat.M42, multiRotMat.M43);

                // Based on the initial position, not the current one, because newPos covers the
                // whole summed angle.
                mPosition = mInitialPosition.Add(newPos);
            }

            // Each step post-multiplies the working matrices, so steps apply in the order they
            // were made; mRotM starts at identity on each SetModelTransform and collects only the
            // steps since then.
            mRotMatrix = Matrix4.Mult(mRotMatrix, rotMat);
            mRotM = Matrix4.Mult(mRotM, rotMat);
            mRSMatrix = Matrix4.Mult(mRSMatrix, rotMat);
        }

        /// <summary>
        /// Turns an absolute angle into a change from the current one and passes it on; AddRotation
        /// adds the change, so the field ends at the requested angle.
        /// </summary>
        public void SetRotation(AXIS axis, float angle, bool multiOrg, bool localAxis)
        {
            RHVector3 delta = new RHVector3(0, 0, 0);

            if (axis == AXIS.X)
            {
                delta.X = angle - mRotation.X;
                AddRotation(axis, delta.X, multiOrg, localAxis);
                mRotation.X = angle;
            }
            if (axis == AXIS.Y)
            {
                delta.Y = angle - mRotation.Y;
                AddRotation(axis, delta.Y, multiOrg, localAxis);
                mRotation.Y = angle;
            }
            if (axis == AXIS.Z)
            {
                delta.Z = angle - mRotation.Z;
                AddRotation(axis, delta.Z, multiOrg, localAxis);
                mRotation.Z = angle;
            }
        }

        /// <summary>
        /// scale is an amount added to the base scale per axis, except for XYZ with
        /// useDeltaUniform, where it is added to 1 to form a direct factor; delta holds the factor
        /// relative to the base and stays 1 on untouched axes.
        /// </summary>
        public void AddScale(AXIS axis, RHVector3 scale, bool multiOrg, bool useDeltaUniform)
        {
            RHVector3 delta = new RHVector3(1, 1, 1);
            if (axis == AXIS.X)
            {
                mScale.X = mBaseScale.X + scale.X;
                // Example: base X of 2 and scale.X of 1 give mScale.X of 3 and delta.X of 1.5.
                delta.X = mScale.X / mBaseScale.X;
            }
            else if (axis == AXIS.Y)
            {
                mScale.Y = mBaseScale.Y + scale.Y;
                delta.Y = mScale.Y / mBaseScale.Y;
            }
            else if (axis == AXIS.Z)
            {
                mScale.Z = mBaseScale.Z + scale.Z;
                delta.Z = mScale.Z / mBaseScale.Z;
            }
            else if (axis == AXIS.XYZ)
            {

                if (useDeltaUniform)
                {
                    delta.AddInternal(scale);
                }
                else
                {
                    mScale = mBaseScale.Add(scale);
                    delta = mScale.Div(mBaseScale);
                }
            }

            if (multiOrg)
            {
                Matrix4 multiScaleMat = Matrix4.Scale(delta.X, delta.Y, delta.Z);
                Matrix4 tMat = Matrix4.CreateTranslation(mOffset.asVector3());
                // Only the offset translation and the scale are combined, so the translation row
                // is the offset times delta; subtracting the offset leaves the shift. Example:
                // offset (10,0,0) with delta.X 1.5 moves the position by (5,0,0).
                multiScaleMat = Matrix4.Mult(tMat, multiScaleMat);

                RHVector3 newPos = new RHVector3(multiScaleMat.M41 - mOffset.X, multiScaleMat.M42 - mOffset.Y, multiScaleMat.M43 - mOffset.Z);

                mPosition = mInitialPosition.Add(newPos);
            }

            Matrix4 updateRSMatrix = OpenTK.Matrix4.Scale((float)delta.X, (float)delta.Y, (float)delta.Z);
            // Built from the initial matrix each time, so repeated calls during one edit replace
            // the scale rather than compound it.
            mRSMatrix = OpenTK.Matrix4.Mult(mInitialRSMatrix, updateRSMatrix);

            if (axis == AXIS.XYZ)
            {
                if (useDeltaUniform)
                {
                    // With a direct factor mScale was not set above, so it is read back from the
                    // new combined matrix.
                    mScale = HyMath.DecomposeScale(mRSMatrix);
                }
            }
        }

        /// <summary>
        /// Takes the snapshot that later deltas and cancels are measured from; the constructor and
        /// UpdateTransform call it, so the edit restarts from the model's current state.
        /// </summary>
        public void SetModelTransform(Hy3DModel model)
        {
            mPosition.Set(model.Position);
            mInitialPosition.Set(mPosition);
            mTmpPosition.Set(mPosition);
            Rotation.Set(model.Rotation);
            mInitialRotation.Set(model.Rotation);
            mMultiRotation.Set(0.0f, 0.0f, 0.0f);
            mInitialRotationMat = model.RotMatrix;  //回転行列
            mRotM = OpenTK.Matrix4.Identity;

            mBaseScale.Set(model.Scale);
            mInitialScale.Set(model.Scale);

            mRSMatrix = Hy3DUtil.CloneMatrix(model.RSMatrix);  //回転行列
            mInitialRSMatrix = Hy3DUtil.CloneMatrix(model.RSMatrix);  //回転行列
        }

        public void UpdateTransform()
        {
            SetModelTransform(mModel);
        }

        public void ApplyToModel(bool finish, bool multiObj = false)
        {
            mModel.Position = mPosition;
            mModel.Rotation = Rotation;
            // The snapshot rotation followed by the steps collected in mRotM since the last
            // snapshot.
            mModel.RotMatrix = Matrix4.Mult(mInitialRotationMat, mRotM);
            mModel.Scale = mScale;
            mModel.RSMatrix = Hy3DUtil.CloneMatrix(mRSMatrix);
        }
        public void ApplyPositionToModel()
        {
            mModel.Position = mPosition;
        }

        /// <summary>
        /// Restores position, rotation, the rotation matrix and the combined matrix; Scale is left
        /// as it is.
        /// </summary>
        public void CancelRotation()
        {
            mModel.Position = mInitialPosition;
            mModel.Rotation = mInitialRotation;
            mModel.RotMatrix = mInitialRotationMat;
            mModel.RSMatrix = Hy3DUtil.CloneMatrix(mInitialRSMatrix);

            mModel.FinishTransform();
        }
        public void CancelScale()
        {
            mModel.Position = mInitialPosition;
            mModel.Scale = mInitialScale;
            mModel.RSMatrix = Hy3DUtil.CloneMatrix(mInitialRSMatrix);

            mModel.FinishTransform();
        }

        /// <summary>
        /// Transforms v as a point by the accumulated rotation matrix held in RotationMatrix.
        /// </summary>
        public RHVector3 TransformModelRotation(bool localAxis, RHVector3 v)
        {
            Matrix4 rotMat = RotationMatrix;

            Vector3 result = Vector3.TransformPosition(v.asVector3(), rotMat);

            return new RHVector3(result.X, result.Y, result.Z);
        }

        public void CalcOffset(RHVector3 org)
        {
            // Vector from the origin to the model's initial position, the arm that the
            // multi-origin rotation and scaling act on.
            mOffset = mInitialPosition.Sub(org);
        }

    }
}
