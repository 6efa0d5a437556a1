/*
 * Drives an on-screen gizmo that moves, rotates and scales the currently selected print models,
 * each wrapped in a ManipulatorInst held in mInstList. A drag begins in SelectControl, which loads
 * the models, picks the manipulator and axis, records the first hit point and calls StartDrag.
 * Each MoveControl call then turns the pointer position into a position, angle or scale delta and
 * pushes it to every instance. ReleaseControl ends the drag; through StopDrag and FinishOperation
 * it commits the result with ApplyToModel(finish) and re-centres the gizmo on the models. Paint
 * draws the axis lines, rotation rings and scale cube, optionally aligned to the first model's
 * rotation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;

using Cubicreator.Engine3D.Model3D.ModelTemplate3D;
using Cubicreator.UICore;

namespace Cubicreator.Engine3D.Model3D
{
    public class Hy3DManipulator : Hy3DModel
    {
        /// <summary>
        /// Which manipulator pointer moves act on; ALL means no drag is in progress and both
        /// rotation rings and scale cube are drawn.
        /// </summary>
        MANIPULATOR mActiveManipulator = MANIPULATOR.ALL;
        AXIS mAxis;
        MANIPULATOR mHighlight;      
        bool mVisibleHelper = false;
        bool mDragMode = false;
        /// <summary>
        /// Start and end of the current drag, stored by DragMainpulator only while the helper is
        /// visible.
        /// </summary>
        RHVector3 mStartPoint = new RHVector3();
        RHVector3 mEndPoint = new RHVector3();
        Hy3DScaleManipulator mScaleCube;
        Hy3DRotationManipulator mRotManipulator;
        Hy3DModel mRotationArrow;
        Cubicreator.Engine3D.Model3D.ModelTemplate3D.Hy3DAxis mAxisLine = null;
       
        float mRadius = 30;
        RHVector3 mViewVector = new RHVector3();
        string ID_MANIPULATOR_INFO_TEXT = "manipulator_info_text";

        /// <summary>
        /// One instance per manipulated model; every transform method loops over this list, so an
        /// empty list makes them do nothing.
        /// </summary>
        List<ManipulatorInst> mInstList = new List<ManipulatorInst>();

        bool mRotateOnLocalAxis = false;
        bool mScaleOnLocalAxis = false;
        /// <summary>
        /// Together with a list of more than one instance this makes IsUsedMultiModel true, which
        /// switches the gizmo to a world-aligned shared axis.
        /// </summary>
        bool mUseCommonAxis = true;
        /// <summary>
        /// Pointer hit recorded when a drag starts; rotation angles and scale distances are
        /// measured from it on every move, not from the previous move.
        /// </summary>
        RHVector3                       mFirstHitPoint = new RHVector3();
        /// <summary>
        /// Last floor hit used for position drags; MovePosition receives only the change since this
        /// point.
        /// </summary>
        RHVector3 mPrevPosition = new RHVector3();

        /// <summary>
        /// Signed angle from the previous rotation move; StartDrag resets it to 0 so the first
        /// delta starts from the first hit point.
        /// </summary>
        float mPrevValue = 0;
        RHVector3 mPrevRotation = new RHVector3();

        const float mMaxScaleFactor = 500.0f;
        const float mMinScaleFactor = 20;
        float mScaleSensitive = 0.9f;
        /// <summary>
        /// Replaced in the constructor by UpdateScaleFactor, so the 400 here is never used for
        /// dragging.
        /// </summary>
        float mScaleFactor = 400.0f;//The smaller, the more sensitive
        float mSize = 60;
        /// <summary>
        /// Running total of rotation deltas shown in the info text; StartDrag zeroes it.
        /// </summary>
        RHVector3 mTmpValue = new RHVector3();
        bool mEnable = false;
        bool mModeVisible = true;

        /// <summary>
        /// Set by StartDrag for rotation and scale drags and exposed through RSTransDirty; nothing
        /// in this class clears it.
        /// </summary>
        bool mDirtyRSTransform = false;

        /// <summary>
        /// Builds the child gizmo parts before computing the scale factor; UseRSMatrix lets the
        /// rotation/scale matrix set in SetModels orient the drawing.
        /// </summary>
        public Hy3DManipulator(Cubicreator.Engine3D.Hy3DControl context) : base(context, "manipulator", 0)
        {
            this.UseRSMatrix = true;
            InitManipulator();
            this.UpdateScaleFactor();
            this.UseFixedSize = true;
        }

        public Hy3DControl Get3DControl()
        {
            return (Hy3DControl)Context;
        }
        /// <summary>
        /// All three parts share mSize so the rings, axis lines and cube line up; the axis lines
        /// start without arrows, which SetActiveManipulator turns on only for position drags.
        /// </summary>
        private void InitManipulator()
        {
            mRotManipulator = new Hy3DRotationManipulator(Context, "rotationManipulator", mSize);
            mAxisLine = new Hy3DAxis(Context, "axis", mSize);
            mAxisLine.VisibleArrow = false;
            mScaleCube = new Hy3DScaleManipulator(Context, "sclaeCube", mSize);
        }

        #region public:fun/field

        /// <summary>
        /// The setter acts only on an actual change. Enabling asks the control to refresh the
        /// gizmo, resets the active manipulator to ALL and repaints; disabling goes through
        /// Disable, which finishes any transforms and drops the models.
        /// </summary>
        public bool Enable
        {
            get { return mEnable; }
            set 
            { 
                bool bdiff = (mEnable != value);
                if (bdiff)
                { 
                    mEnable = value;                    
                    if (value)
                    {
                        ((Hy3DControl)Context).UpdateManipulator();
                        this.ActiveManipulator = MANIPULATOR.ALL;
                        ((Hy3DControl)Context).Invalidate();
                    }
                    else
                    {
                        this.Disable();
                        
                    }
                }
            }
        }

        public bool ModeVisible
        {
            get { return this.mModeVisible; }
            set { this.mModeVisible = value; }
        }

        /// <summary>
        /// The setter only stores the value; mScaleFactor changes only when UpdateScaleFactor runs,
        /// which the constructor does once.
        /// </summary>
        public float ScaleSensitive
        {
            get { return mScaleSensitive; }
            set { mScaleSensitive = value; }
        }

        float ScaleFactor
        {
            get { return mScaleFactor; }
        }

        /// <summary>
        /// Blends the two limits linearly by sensitivity: 0 gives 500, 1 gives 20. With the default
        /// 0.9: 500*0.1 + 20*0.9 = 50 + 18 = 68, so a 68-unit drag adds a scale delta of 1.
        /// </summary>
        void UpdateScaleFactor()
        {
            mScaleFactor = mMaxScaleFactor * (1.0f - mScaleSensitive) + mMinScaleFactor * mScaleSensitive;
        }

        public AXIS Axis
        {
            get { return mAxis; }
            set { mAxis = value; }
        }

        public MANIPULATOR ActiveManipulator
        {
            get { return mActiveManipulator; }
            set { mActiveManipulator = value; }
        }

        public MANIPULATOR HighlightManipulator
        {
            get { return mHighlight; }
            set { mHighlight = value; }
        }

        public bool VisibleHelper
        {
            get { return this.mVisibleHelper; }
            set { this.mVisibleHelper = value; }
        }

        public int TotalModel()
        {
            return this.mInstList.Count;
        }

        bool IsUsedCommonAxis()
        {
            return this.mUseCommonAxis;
        }

        /// <summary>
        /// True only when the common axis is used and more than one model is selected; instances
        /// then rotate and scale about the shared centre.
        /// </summary>
        bool IsUsedMultiModel()
        {
            return this.IsUsedCommonAxis()  && this.mInstList.Count > 1;
        }

        public bool RotateOnLocalAxis
        {
            get { return this.mRotateOnLocalAxis; }
            set { this.mRotateOnLocalAxis = value; }
        }

        public bool ScaleOnLocalAxis
        {
            get { return this.mScaleOnLocalAxis; }
            set {this.mScaleOnLocalAxis = value; }
        }

        /// <summary>
        /// Sets every instance to the same position, then writes positions to the models, updates
        /// their bounding boxes and re-centres the gizmo.
        /// </summary>
        public void SetPosition(RHVector3 move)
        {
            for (int i = 0; i < this.mInstList.Count; i++)
            {
                this.mInstList[i].SetPosition(move.X, move.Y, move.Z);
            }
            this.ApplyPositionToModel();
        }

        /// <summary>
        /// Moves every instance by the same delta, so models keep their relative placement.
        /// </summary>
        public void MovePosition(RHVector3 delta)
        {
            for (int i = 0; i < this.mInstList.Count; i++)
            {
                this.mInstList[i].MovePosition(delta.X, delta.Y, delta.Z);
            }
            this.ApplyPositionToModel();
        }

        /// <summary>
        /// Also runs ApplyToModel(false), which pushes the full transform and marks the G-code
        /// dirty without finishing the transform.
        /// </summary>
        public void SetPositionToModel(RHVector3 movePos)
        {
            this.SetPosition(movePos);
            ApplyToModel(false);
        }

        public void MovePostion(RHVector3 deltaPos)
        {
            MovePosition(deltaPos);
            ApplyToModel(false);
        }

        /// <summary>
        /// Resets each instance and applies with updateState true, so each model finishes its
        /// transform and the boundary state is marked dirty; then repaints.
        /// </summary>
        public void ResetRotation()
        {
            for (int i = 0; i < this.mInstList.Count; i++)
            {
                this.mInstList[i].Reset();
            }
            this.ApplyToModel(true);
            this.Get3DControl().Invalidate();
        }

        /// <param name="axis">>rotated axis</param>
        /// <param name="da">delta angle</param>
        public void AddRotation(AXIS axis, float da)
        {
            for (int i = 0; i < this.mInstList.Count; i++)
            {
                this.mInstList[i].AddRotation(axis, da, this.IsUsedMultiModel(), this.RotateOnLocalAxis);
            }
        }

        public void AddRotationToModel(AXIS axis, float da)
        {
            this.AddRotation(axis, da);
            this.ApplyToModel(false);
        }

        /// <summary>
        /// Same reset as ResetRotation, applied with updateState true but without a repaint.
        /// </summary>
        public void ResetScale()
        {
            for (int i = 0; i < this.mInstList.Count; i++)
            {
                this.mInstList[i].Reset();
            }
            this.ApplyToModel(true);
        }

        /// <summary>
        /// useDeltaUniform is passed through to each instance unchanged; MoveControl sets it for
        /// scale drags.
        /// </summary>
        public void AddScale(AXIS axis, RHVector3 scale, bool useDeltaUniform = false)
        {
            for (int i = 0; i < this.mInstList.Count; i++)
            {
                this.mInstList[i].AddScale(axis, scale, IsUsedMultiModel(), useDeltaUniform);
            }
        }

        public void AddScaleToModel(AXIS axis, RHVector3 scale, bool useDeltaUniform = false)
        {
            this.AddScale(axis, scale, useDeltaUniform);
            this.ApplyToModel(false);
        }

        /// <summary>
        /// Component-wise mean of the models' scales; for scales (1,1,1) and (3,3,3) the result is
        /// (2,2,2).
        /// </summary>
        public RHVector3 GetMergedScale()
        {
            RHVector3 scale = new RHVector3();
            for (int i = 0; i < this.mInstList.Count; i++)
            {
                scale.AddInternal(this.mInstList[i].GetModel().Scale);
            }
            //average scale value
            scale.DivInternal(this.mInstList.Count);
            return scale;
        }

        /// <summary>
        /// Convert world point coordname to local coordname
        /// </summary>
        public RHVector3 ConvertLocalCoord(RHVector3 worldP)
        {
            try
            {
                OpenTK.Matrix4 revmatrix = OpenTK.Matrix4.Invert(this.ModelviewMat);
                RHVector3 lp = HyMath.TransformVector(revmatrix, worldP);
                return lp;
            }
            catch (Exception ex)
            {
                HyTrace.WriteLineError(ex);
                return worldP;
            }
        }
        /// <summary>
        ///for judging local collision
        /// </summary>
        public RHVector3 GetCurManipulatorNormal()
        {
            RHVector3 res = null;
            RHVector3 viewV = this.ViewVector;
            MANIPULATOR type = this.ActiveManipulator;
            AXIS axis = this.Axis;
            if (type == MANIPULATOR.ROTATION)
            {
                Hy3DRotationManipulator r = this.mRotManipulator;
                if (axis == AXIS.X)
                {
                    res = HyMath.CrossProduct(r.GetMesh(AXIS.X).GetVertex(0), r.GetMesh(AXIS.X).GetVertex(1));
                }
                else if (axis == Cubicreator.Engine3D.Model3D.AXIS.Y)
                {
                    res = HyMath.CrossProduct(r.GetMesh(AXIS.Y).GetVertex(0), r.GetMesh(AXIS.Y).GetVertex(1));
                }
                else if (axis == Cubicreator.Engine3D.Model3D.AXIS.Z)
                {
                    res = HyMath.CrossProduct(r.GetMesh(AXIS.Z).GetVertex(0), r.GetMesh(AXIS.Z).GetVertex(1));
                }
                if (this.RotateOnLocalAxis)
                {
                    if (this.mInstList.Count > 0)
                    {
                        res = this.mInstList[0].TransformModelRotation(true, res);
                    }
                }
            }
            else if (type == MANIPULATOR.SCALE)
            {
                if (axis == AXIS.X)
                {
                    res = new RHVector3(0, 0, 1);
                }
                else if (axis == AXIS.Y)
                {
                    res = new RHVector3(0, 0, 1);
                }
                else if (axis == AXIS.Z || this.Axis == AXIS.XYZ)
                {
                    // The view vector here is already flattened into the XY plane by
                    // UpdateViewVector.
                    res = new RHVector3(viewV.X, viewV.Y, 0);
                }
                if (this.ScaleOnLocalAxis)
                {
                    if (this.mInstList.Count > 0)
                    {
                        res = this.mInstList[0].TransformModelRotation(true, res);
                    }
                }
            }
            if (res != null)
                res.NormalizeSafe();
            return res;
        }

        /// <summary>
        /// Unit direction a scale drag is measured along; Y maps to negative Y, and an axis of NONE
        /// leaves the zero vector.
        /// </summary>
        public RHVector3 GetCurAxisVector()
        {
            AXIS axis = this.Axis;
            RHVector3 res = new RHVector3();
            if (axis == AXIS.X)
            {
                res.Set(1, 0, 0);
            }
            else if (axis == AXIS.Y)
            {
                res.Set(0, -1, 0);
            }
            else if (axis == AXIS.Z || axis == AXIS.XYZ)
            {
                res.Set(0, 0, 1);
            }
            // Uses ScaleOnLocalAxis in every case, since only scale drags call this method.
            if (this.ScaleOnLocalAxis)
            {
                if (this.mInstList.Count > 0)
                {
                    res = this.mInstList[0].TransformModelRotation(true, res);
                }
            }
            return res;
        }

        /// <summary>
        /// Builds three points spanning the drag plane in local space, moves them into view space
        /// with ModelviewMat, and passes them with the pointer point to HyMath.TriangleCollision.
        /// The point it fills in is converted back to local coordinates. Any manipulator other than
        /// rotation or scale returns the origin.
        /// </summary>
        public RHVector3 GetCrossPoint(RHVector3 point, MANIPULATOR manipulator, AXIS axis)
        {
            RHVector3[] v1 = new RHVector3[3];
            RHVector3 resp = new RHVector3(0, 0, 0);
            RHVector3[] vv = null;
            RHVector3 viewV = this.ViewVector;
            MANIPULATOR type = manipulator;
            Hy3DRotationManipulator r = this.mRotManipulator;
            if (type == MANIPULATOR.ROTATION)
            {
                vv = new RHVector3[3];
                if (axis == AXIS.X)
                {
                    for (int i = 0; i < 3; i++)
                        vv[i] = r.GetMesh(AXIS.X).GetVertex(i);
                }
                else if (axis == AXIS.Y)
                {
                    for (int i = 0; i < 3; i++)
                        vv[i] = r.GetMesh(AXIS.Y).GetVertex(i);
                }
                else if (axis == AXIS.Z)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        // Copies the Z-ring vertices, while the X and Y branches keep the
                        // references returned by GetVertex.
                        vv[i] = new RHVector3(r.GetMesh(AXIS.Z).GetVertex(i));
                    }
                }

                if (this.RotateOnLocalAxis)
                {
                    if (this.mInstList.Count > 0)
                    {
                        for (int i = 0; i < 3; i++)
                            vv[i] = this.mInstList[0].TransformModelRotation(true, vv[i]);
                    }
                }
            }
            else if (type == MANIPULATOR.SCALE)
            {
                vv = new RHVector3[3];
                if (axis == AXIS.X || axis == AXIS.Y)
                {
                    for (int i = 0; i < 3; i++)
                        vv[i] = r.GetMesh(AXIS.Z).GetVertex(i);
                }
                else
                {
                    // For Z or XYZ scaling the plane holds the Z axis and the flattened view
                    // vector, so it faces the camera as far as possible.
                    vv[0] = new RHVector3(0, 0, 0);
                    vv[1] = new RHVector3(0, 0, 1);
                    vv[2] = new RHVector3(viewV);
                }
                if (this.ScaleOnLocalAxis)
                {
                    if (this.mInstList.Count > 0)
                    {
                        for (int i = 0; i < 3; i++)
                            vv[i].Set(this.mInstList[0].TransformModelRotation(true, vv[i]));
                    }
                }
            }
            if (vv != null)
            {
                for (int i = 0; i < 3; i++)
                {
                    v1[i] = HyMath.TransformVector(this.ModelviewMat, vv[i]);
                }
                RHVector3 respoint = new RHVector3();
                HyMath.TriangleCollision(point, new RHVector3(), v1, respoint);

                RHVector3 lp = ConvertLocalCoord(respoint);
                resp.Set(lp.X, lp.Y, lp.Z);
            }
            return resp;
        }

        /// <summary>
        /// Pushes every instance's transform to its model, telling the instance whether several
        /// models share the axis. updateState makes each model finish its transform and marks
        /// boundaries dirty. finish re-centres the gizmo. The G-code is always marked dirty, even
        /// with an empty list.
        /// </summary>
        public void ApplyToModel(bool updateState, bool finish = false)
        {
            for (int i = 0; i < this.mInstList.Count; i++)
            {
                Hy3DPrintModel model = this.mInstList[i].GetModel();
                this.mInstList[i].ApplyToModel(finish, (this.mInstList.Count > 1));
                if (updateState)
                {
                    model.FinishTransform();

                    this.Get3DControl().SetDirtyBoundaryState();
                }
            }
            if (finish == true)
            {
                this.UpdateManipulatorPosition();
            }
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
        }

        /// <summary>
        /// Applies position only: each model's bounding box is refreshed before
        /// UpdateManipulatorPosition reads the box centres.
        /// </summary>
        public void ApplyPositionToModel()
        {
            for (int i = 0; i < this.mInstList.Count; i++)
            {
                Hy3DPrintModel model = this.mInstList[i].GetModel();
                this.mInstList[i].ApplyPositionToModel();
                model.UpdateBoundingBox();
                this.Get3DControl().SetDirtyBoundaryState();
            }
            this.UpdateManipulatorPosition();
        }

        /// <summary>
        /// Places the gizmo at the mean of the bounding-box centres: centres (0,0,0) and (10,20,0)
        /// give (5,10,0). Each instance then stores its offset from that point for group rotation
        /// and scaling. An empty list leaves the position unchanged.
        /// </summary>
        public void UpdateManipulatorPosition()
        {
            if (this.mInstList.Count == 0)
            {
                return;
            }
            RHVector3 p = new RHVector3(0, 0, 0);
            for (int i = 0; i < this.mInstList.Count; i++)
            {
                p.AddInternal(new RHVector3(this.mInstList[i].GetModel().BoundingBox.Center));
            }
            p.DivInternal((float)this.mInstList.Count);
            this.Position.Set(p);
            for (int i = 0; i < this.mInstList.Count; i++)
            {
                this.mInstList[i].CalcOffset(p);
            }
        }

        /// <summary>
        /// Replaces the selection and centres on it. With several models the rotations are zeroed
        /// and RSMatrix becomes identity so the gizmo is world-aligned; a single model lends its
        /// rotation matrix so the gizmo follows its orientation.
        /// </summary>
        public void SetModels(List<Hy3DPrintModel> modelList)
        {
            this.ClearInstList();
            this.AddModels(modelList);
            this.UpdateManipulatorPosition();
            if (this.IsUsedMultiModel())
            {
                for (int i = 0; i < this.mInstList.Count; i++)
                {
                    this.mInstList[i].Rotation.Set(0, 0, 0);
                }
                this.RSMatrix = Matrix4.Identity;
            }
            else
            {
                if (this.mInstList.Count == 1)
                {
                    this.RSMatrix = this.mInstList[0].RotationMatrix;
                }
            }
        }

        /// <summary>
        /// Single-model version of SetModels; IsUsedMultiModel is false here, since the list holds
        /// one instance.
        /// </summary>
        public void SetModel(Hy3DPrintModel model)
        {
            this.ClearInstList();
            this.mInstList.Add(new ManipulatorInst(this, model));
            this.UpdateManipulatorPosition();
            if (this.IsUsedMultiModel())
            {
                for (int i = 0; i < this.mInstList.Count; i++)
                {
                    this.mInstList[i].Rotation.Set(0, 0, 0);
                }
                this.RSMatrix = Matrix4.Identity;
            }
            else
            {
                if (this.mInstList.Count == 1)
                {
                    this.RSMatrix = this.mInstList[0].RotationMatrix;
                }
            }
        }

        public void AddModels(List<Hy3DPrintModel> modelList)
        {
            for (int i = 0; i < modelList.Count; i++)
            {
                this.mInstList.Add(new ManipulatorInst(this, modelList[i]));
            }
        }

        /// <summary>
        /// Compares by reference and builds a new list, so an instance list already handed out
        /// elsewhere is not changed; the gizmo re-centres on the models that remain.
        /// </summary>
        public void RemoveModel(Hy3DModel model)
        {
            List<ManipulatorInst> newinstlist = new List<ManipulatorInst>();
            for (int i = 0; i < this.mInstList.Count; i++)
            {
                if (model != this.mInstList[i].GetModel())
                {
                    newinstlist.Add(this.mInstList[i]);
                }
            }
            this.mInstList = newinstlist;
            this.UpdateManipulatorPosition();
        }

        public void UpdateModelsTransform()
        {
            for (int i = 0; i < this.mInstList.Count; i++)
            {
                this.mInstList[i].UpdateTransform();
            }
        }

        public void ClearInstList()
        {
            this.mInstList.Clear();
        }

        public bool RSTransDirty
        {
            get { return mDirtyRSTransform; }
            set { mDirtyRSTransform = value; }
        }

        /// <summary>
        /// Syncs instances with their models and re-centres before the drag, then adds the
        /// on-screen info text under a fixed id that FinishOperation removes. Rotation drags reset
        /// the angle baseline so the first MoveControl delta is measured from the first hit point.
        /// </summary>
        public void StartDrag(MANIPULATOR mp)
        {
            this.mDragMode = true;
            this.VisibleHelper = true;

            this.UpdateModelsTransform();
            this.UpdateManipulatorPosition();

            Hy3DText manupinfo = new Hy3DText(Context, ID_MANIPULATOR_INFO_TEXT);
            manupinfo.UseDrawOnGLSurface = true;
            manupinfo.Position.Set(60, 0, 50);
            this.AddChild(manupinfo);

            mTmpValue.Set(0, 0, 0);
            if (mp == MANIPULATOR.POSITION)
            {

            }
            else if (mp == MANIPULATOR.ROTATION)
            {
                mPrevValue = 0;
                mPrevRotation.Set(this.Rotation);
                RSTransDirty = true;
            }
            else if (mp == MANIPULATOR.SCALE)
            {
                RSTransDirty = true;
            }
        }

        /// <summary>
        /// Positions are already committed during the drag by ApplyPositionToModel, so only
        /// rotation and scale drags finish the model transforms here; finish=true re-centres the
        /// gizmo.
        /// </summary>
        public void FinishOperation()
        {
            this.ApplyToModel((this.ActiveManipulator != MANIPULATOR.POSITION), true);
            this.RemoveChild(ID_MANIPULATOR_INFO_TEXT);
        }

        public void StopDrag()
        {
            this.mDragMode = false;
            this.VisibleHelper = false;
            this.FinishOperation();
        }

        public bool IsDraggingMode()
        {
            return this.mDragMode;
        }

        /// <summary>
        /// Drag endpoints are stored only while the helper is visible, i.e. between StartDrag and
        /// StopDrag.
        /// </summary>
        public void DragMainpulator(RHVector3 startP, RHVector3 endP)
        {
            if (this.VisibleHelper)
            {
                this.mStartPoint.Set(startP);
                this.mEndPoint.Set(endP);
            }
        }

        /// <summary>
        /// Nothing is drawn with no active manipulator, no models, the gizmo disabled or the mode
        /// hidden. A highlight on one tool hides the other, so only the dragged tool shows; each
        /// push of the GL matrix is paired with a pop.
        /// </summary>
        public override void Paint(bool pickingMode)
        {
            if (this.ActiveManipulator == MANIPULATOR.NONE || this.TotalModel() == 0 || !this.Enable || !this.ModeVisible)
            {
                return;
            }
            this.mScaleCube.Visible = (this.HighlightManipulator == Cubicreator.Engine3D.Model3D.MANIPULATOR.ROTATION) ? false : true;
            this.mRotManipulator.Visible = (this.HighlightManipulator == Cubicreator.Engine3D.Model3D.MANIPULATOR.SCALE) ? false : true;

            //Paint Axes
            this.mAxisLine.Draw(pickingMode);

            if (this.ActiveManipulator == MANIPULATOR.ROTATION || this.ActiveManipulator == Cubicreator.Engine3D.Model3D.MANIPULATOR.ALL)
            {
                if (this.RotateOnLocalAxis)
                {
                    GL.PushMatrix();
                    // Local rotation uses the first model's initial rotation, so the rings stay
                    // fixed during a drag instead of turning with the model.
                    Matrix4 mat = this.mInstList[0].InitialRotationMatrix;
                    GL.MultMatrix(ref mat);
                }
                // Replaces the visibility set above: rings show only when nothing or rotation is
                // highlighted.
                mRotManipulator.Visible = (this.HighlightManipulator == MANIPULATOR.ROTATION || this.HighlightManipulator == MANIPULATOR.NONE);
                mRotManipulator.SetHighlight(this.Axis, this.HighlightManipulator == MANIPULATOR.ROTATION, pickingMode);
                mRotManipulator.Draw(pickingMode);

                if (this.RotateOnLocalAxis)
                {
                    GL.PopMatrix();
                }
            }

            if (this.ActiveManipulator == Cubicreator.Engine3D.Model3D.MANIPULATOR.SCALE || this.ActiveManipulator == Cubicreator.Engine3D.Model3D.MANIPULATOR.ALL)
            {
                if (this.ScaleOnLocalAxis)
                {
                    GL.PushMatrix();
                    Matrix4 mat = this.RSMatrix;
                    GL.MultMatrix(ref mat);
                }
                mScaleCube.SetHighlight(HighlightManipulator == MANIPULATOR.SCALE, this.Axis);
                mScaleCube.Draw(pickingMode);
                if (this.ScaleOnLocalAxis)
                {
                    GL.PopMatrix();
                }
            }
        }

        /// <summary>
        /// Moves the camera's view direction into local space, drops Z, turns it 90 degrees about Z
        /// and normalizes it. This gives a horizontal vector across the line of sight, used as a
        /// plane direction for Z and XYZ scaling.
        /// </summary>
        public void UpdateViewVector()
        {
            Hy3DControl context = (Hy3DControl)this.Context;
            RHVector3 viewD = context.GetCamera().ViewDirection();

            RHVector3 lp = ConvertLocalCoord(viewD);
            this.mViewVector = lp;
            this.mViewVector.Z = 0;

            OpenTK.Matrix4 rotZ = OpenTK.Matrix4.CreateRotationZ(HyMath.ToRadian(90));
            OpenTK.Vector3 pos = OpenTK.Vector3.TransformPosition(mViewVector.asVector3(), rotZ);
            mViewVector.Set(pos.X, pos.Y, pos.Z);
            mViewVector.NormalizeSafe();
        }

        /// <summary>
        /// Recomputed on every read, so it tracks camera moves without explicit updates.
        /// </summary>
        public RHVector3 ViewVector
        {
            get
            {
                this.UpdateViewVector();
                return mViewVector;
            }
        }

        public void CancelRotation()
        {
            for (int i = 0; i < this.mInstList.Count; i++)
            {
                this.mInstList[i].CancelRotation();
            }
        }

        public void CancelScale()
        {
            for (int i = 0; i < this.mInstList.Count; i++)
            {
                this.mInstList[i].CancelScale();
            }
        }

        /// <summary>
        /// Position drags show the arrows and hide the Z axis, since movement is limited to the
        /// floor plane; ReleaseControl restores both.
        /// </summary>
        public void SetActiveManipulator(MANIPULATOR type, AXIS axis)
        {
            this.ActiveManipulator = type;
            this.Axis = axis;
            if (type == MANIPULATOR.POSITION)
            {
                this.mAxisLine.VisibleArrow = true;
                this.mAxisLine.SetVisible(AXIS.Z, false);
            }
        }

        /// <summary>
        /// Finishes each model's transform before dropping the instances, so pending changes are
        /// kept; it repaints even when there was nothing to finish.
        /// </summary>
        void Disable()
        {
            if (this.ActiveManipulator != MANIPULATOR.NONE && this.TotalModel() > 0)
            {
                this.ActiveManipulator = MANIPULATOR.NONE;
                for (int i = 0; i < this.mInstList.Count; i++)
                {
                    this.mInstList[i].GetModel().FinishTransform();
                }
                this.ClearInstList();
            }
            this.Get3DControl().Invalidate();
        }

        /// <summary>
        /// The first hit is on the floor for position drags and on the tool's plane otherwise; both
        /// the first and previous points start there. With no models nothing starts and the first
        /// hit stays at the origin.
        /// </summary>
        public void SelectControl(Hy3DEventArg e, MANIPULATOR manipulator, AXIS axis, List<Hy3DPrintModel> modelList)
        {
            MANIPULATOR type = manipulator;
            this.SetModels(modelList);

            this.mFirstHitPoint.Set(0, 0, 0);
            if (this.TotalModel() > 0)
            {
                this.SetActiveManipulator(type, axis);

                RHVector3 p;
                if (manipulator == MANIPULATOR.POSITION)
                {
                    p = this.Get3DControl().GetHitPointOnFloor(e.point3d);
                }
                else
                {
                    p = this.GetCrossPoint(e.point3d, this.ActiveManipulator, this.Axis);
                }
                this.mFirstHitPoint.Set(p);
                this.mPrevPosition.Set(p);
                this.StartDrag(type);
                this.DragMainpulator(p, p);
            }
        }

        /// <summary>
        /// Handles one pointer move during a drag; the tool and axis chosen in SelectControl decide
        /// which branch runs.
        /// </summary>
        public void MoveControl(Hy3DEventArg e)
        {
            if (!Enable)
            {
                return;
            }
            Cubicreator.Engine3D.Model3D.AXIS axis = this.Axis;
            Cubicreator.Engine3D.Model3D.MANIPULATOR type = this.ActiveManipulator;
            Hy3DText txt = (Hy3DText)GetChild(ID_MANIPULATOR_INFO_TEXT);
            if (type == Cubicreator.Engine3D.Model3D.MANIPULATOR.POSITION)
            {
                RHVector3 floorHit = this.Get3DControl().GetHitPointOnFloor(e.point3d);
                // Z is zeroed so models only slide across the floor, and the previous point moves
                // only when something changed.
                RHVector3 posDelta = floorHit.Sub(mPrevPosition);
                posDelta.Z = 0;
                if (posDelta.X != 0 || posDelta.Y != 0 || posDelta.Z != 0)
                {
                    this.MovePosition(posDelta);
                    this.mPrevPosition.Set(floorHit);
                }
                if (txt != null)
                {
                    float x = (float)Math.Round(this.Position.X, 1);
                    float y = (float)Math.Round(this.Position.Y, 1);
                    txt.Text = "(" + x.ToString() + "," + y.ToString() + ")";
                }

            }
            else if (type == Cubicreator.Engine3D.Model3D.MANIPULATOR.ROTATION)
            {
                RHVector3 cp = this.GetCrossPoint(e.point3d, this.ActiveManipulator, this.Axis);
                this.DragMainpulator(this.mFirstHitPoint, cp);
                // Angle from the first hit to the current point about the plane normal; NaN (e.g.
                // a degenerate vector) skips the update.
                float ra = (float)HyMath.CalcSignedAngle(this.mFirstHitPoint, cp, this.GetCurManipulatorNormal());
                if (!float.IsNaN(ra))
                {
                    float absra = ra;
                    if (absra < 0)
                    {
                        absra = 360 + absra;
                    }

                    // Turns the total angle into a per-move change: previous 10 and current 15
                    // give -5, which the X and Z branches flip to +5 while Y keeps -5.
                    float da = (float)(this.mPrevValue - ra);
                    this.mPrevValue = ra;
                    if (da != 0)
                    {
                        if (axis == AXIS.X)
                        {
                            da = -da;
                            this.mPrevRotation.X += da;
                        }
                        else if (axis == AXIS.Y)
                        {
                            this.mPrevRotation.Y += da;
                        }
                        else if (axis == AXIS.Z)
                        {
                            da = -da;
                            this.mPrevRotation.Z += da;
                        }
                        AddRotationToModel(this.Axis, da);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
                    }
                    if (txt != null)
                    {
                        // Adds the delta to the running total; only its X component is shown.
                        this.mTmpValue.AddInternal(da);
                        txt.Text = "(" + System.Math.Round((double)this.mTmpValue.X, 1).ToString() + ")";
                    }
                }

            }
            else if (type == Cubicreator.Engine3D.Model3D.MANIPULATOR.SCALE)
            {
                RHVector3 cp = this.GetCrossPoint(e.point3d, this.ActiveManipulator, this.Axis);
                RHVector3 axisV = this.GetCurAxisVector();
                RHVector3 n = this.GetCurManipulatorNormal();
                // Signed distance from the first hit along the axis, recomputed from the start
                // each move, then divided by the scale factor: 34 units at factor 68 adds 0.5 to
                // every component.
                float d = (float)HyMath.CalcSignedDistance(this.mFirstHitPoint, cp, axisV, n);
                float ds = d / ScaleFactor;
                if (!float.IsNaN(ds))
                {
                    this.AddScaleToModel(Axis, new RHVector3(ds, ds, ds), true);
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
                }
            }
        }

        /// <summary>
        /// Restores the axis display after a position drag, commits any active drag, then returns
        /// to the idle state: both tools shown, nothing highlighted, no axis.
        /// </summary>
        public void ReleaseControl()
        {
            if (this.ActiveManipulator == Cubicreator.Engine3D.Model3D.MANIPULATOR.POSITION)
            {
                this.mAxisLine.SetVisible(AXIS.Z, true);
                this.mAxisLine.VisibleArrow = false;
            }
            if (this.IsDraggingMode() && this.TotalModel() > 0)
            {
                this.StopDrag();
            }

            this.ActiveManipulator = Cubicreator.Engine3D.Model3D.MANIPULATOR.ALL;
            this.HighlightManipulator = Cubicreator.Engine3D.Model3D.MANIPULATOR.NONE;
            this.Axis = Cubicreator.Engine3D.Model3D.AXIS.NONE;
        }


        /// <summary>
        /// Reloads the selected models and shows the gizmo only if at least one of them is visible.
        /// </summary>
        public void AutoUpdateVisible()
        {
            Hy3DControl context = (Hy3DControl)this.Context;
            this.SetModels(context.Get3DView().GetSelectedModels());
            int total = 0;
            for (int i = 0; i < this.mInstList.Count; i++)
            {
                if (this.mInstList[i].GetModel().Visible == true)
                    ++total;
            }
            this.Visible = (total > 0) ? true : false;
        }
        #endregion
    }
}
