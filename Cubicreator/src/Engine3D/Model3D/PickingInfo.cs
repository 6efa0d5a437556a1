/*
 * Carries the result of a pick in the 3D view: whether nothing, a model or a manipulator was hit,
 * the picked model and point, the manipulator kind and axis, and the hit face and point.
 * SetManipulatorId turns a manipulator id into its kind and axis. The copy constructor carries
 * over type, model, pick point, manipulator kind and axis, but HitFace stays at -1 and HitPoint is
 * a fresh vector rather than the source's values.
 */
using System;

namespace Cubicreator.Engine3D.Model3D
{
    public class PickingInfo
    {
        public enum PickingType { PICK_BOUNDARY, PICK_MODEL };

        public const int TYPE_NONE = 0;
        public const int TYPE_MODEL = 1;
        public const int TYPE_MANIPULATOR = 2;

        private int mType;
        private Hy3DModel mModel;           // 选取模型的引用
        private RHVector3 mPickPoint = new RHVector3();    // 选取点
        private MANIPULATOR mManipulatorType;   // 如果选取了Manipulator，表示类型
        private AXIS  mAxisType = AXIS.XYZ;
        /// <summary>
        /// Stays -1 until a caller assigns a face.
        /// </summary>
        private int  mHitFace = -1;     //增加命中面的返回
        private RHVector3 mHitPoint = new RHVector3();//命中点
        
        public PickingInfo()
        {
            mType = TYPE_NONE;
        }

        public PickingInfo(PickingInfo info)
        {
            mType = info.Type;
            mModel = info.Model;
            mPickPoint.Set(info.PickPoint);
            mManipulatorType = info.ManipulatorType;
            mAxisType = info.Axis;
        }

        /// <summary>
        /// Only the type is set, so the model stays null and every other field keeps its initial
        /// value.
        /// </summary>
        public PickingInfo(int type)
        {
            mType = type;
        }

        public int Type
        {
            get { return mType; }
            set { mType = value; }
        }

        public Hy3DModel Model
        {
            get { return mModel; }
            set { mModel = value; }
        }

        public RHVector3 PickPoint
        {
            get { return mPickPoint; }
            set { mPickPoint = value; }
        }

        public void SetManipulatorId(int id)
        {
            // Ids 27 to 29 select rotation about X, Y and Z. Ids 30 to 32 select scale on X, Y and
            // Z, and 33 selects scale on XYZ. For example, id 31 gives SCALE with Axis Y. Any
            // other id leaves both the kind and the axis unchanged.
            if (27 <= id && id <= 29)
            {
                ManipulatorType = MANIPULATOR.ROTATION;
                if (27 == id)
                    Axis = AXIS.X;
                else if (28 == id)
                    Axis = AXIS.Y;
                else if (29 == id)
                    Axis = AXIS.Z;
            }
            else if (30 <= id && id <= 33)
            {
                ManipulatorType = MANIPULATOR.SCALE;
                if (30 == id)
                    Axis = AXIS.X;
                else if (31 == id)
                    Axis = AXIS.Y;
                else if (32 == id)
                    Axis = AXIS.Z;
                else if (33 == id)
                    Axis = AXIS.XYZ;
            }
        }

        public MANIPULATOR ManipulatorType
        {
            get { return mManipulatorType; }
            set { mManipulatorType = value; }
        }

        public AXIS Axis
        {
            get { return mAxisType; }
            set { mAxisType = value; }
        }

        public int HitFace
        {
            get { return mHitFace; }
            set { mHitFace = value; }
        }

        public RHVector3 HitPoint
        {
            get { return mHitPoint; }
            set { mHitPoint = value; }
        }


    }
}
