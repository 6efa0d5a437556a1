/*
 * Keeps a panel of numeric fields for position, rotation, scale and bounding size in step with the
 * selected print models, and turns user edits into commands sent through the HyCommandManager
 * singleton. A typed or spinner edit goes through OnNumValueChanged, which builds a previous and a
 * new vector for each selected model and sends a position, rotation or scale command. A drag needs
 * a fixed order of calls: a left-button value change sets m_NumComponentUpdate, then
 * OnNumMouseDown sets capture and sends a manipulator start, OnMouseMove sends vertical deltas,
 * and OnMouseUp sends the end and clears the drag state. AdjustScaleValue refreshes the scale
 * fields under SkipPropertyChangeEvent, and the guards at the top of OnNumValueChanged keep
 * refreshes and drags from echoing back as commands.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.UICore;

namespace Cubicreator.UIs.UIComponents
{
    /// <summary>
    /// Side panel that shows and edits the transform of the selected models. Field edits are sent
    /// as model commands through HyCommandManager. A mouse drag that starts on a field is sent as a
    /// stream of manipulator commands instead.
    /// </summary>
    public class HyTransformProperty : HyBaseProperty, IHyProperty
    {
        /// <summary>
        /// Set by OnNumMouseDown and read by OnMouseMove to choose which axis and kind of
        /// manipulator a drag drives. OnMouseUp returns it to CMD_NONE.
        /// </summary>
        private HyModelEditType m_EditType;
        /// <summary>
        /// Last mouse position during a drag. (-1, -1) means the drag has started but no move has
        /// been seen yet.
        /// </summary>
        private Point m_PrevValue;
        /// <summary>
        /// Set only in OnNumValueChanged, while the left button is held during a value change.
        /// OnNumMouseDown starts a drag only when this flag is set. OnMouseUp clears it.
        /// </summary>
        private bool m_NumComponentUpdate;
        /// <summary>
        /// While true, OnNumValueChanged ignores changes. This lets the panel refresh its own
        /// fields without sending commands back to the models.
        /// </summary>
        private bool mSkipPropertyChangeEvent;

        private IContainer components = null;
        /// <summary>
        /// The panel that SetPropertyState and OnExtendableClicked toggle. It holds the table with
        /// every field, label and button.
        /// </summary>
        private Panel m_Content;
        /// <summary>
        /// Clicking either button only posts a request command. Neither handler reads the numeric
        /// fields.
        /// </summary>
        private HyImageButton btnTransformMaximize;
        private HyImageButton btnTransformReset;
        /// <summary>
        /// The uniform check box is read each time it is needed, not cached. OnNumValueChanged,
        /// OnMouseMove and OnMouseUp each look at Checked at the moment they send.
        /// </summary>
        private CheckBox chkTransformUniformScale;
        private Label lblTransformScale;
        private Label lblTransformRotation;
        /// <summary>
        /// label9, label11 and label12 are the X, Y and Z column headers in row 0. UpdateLanguage
        /// leaves their text unchanged.
        /// </summary>
        private Label label12;
        private Label lblTrasformPosition;
        private Label label11;
        private Label label9;
        private Label lblTransformSize;
        /// <summary>
        /// The direct parent of all fields, labels and buttons. UpdateState and _SetPropertyEnabled
        /// walk its Controls collection, so a control moved out of it stops following enable
        /// changes.
        /// </summary>
        private TableLayoutPanel TransformTableLayoutPanel;
        /// <summary>
        /// All twelve numeric fields share OnNumValueChanged and OnNumMouseDown, which tell them
        /// apart only by Name. A field's Name must match the case labels in both switches, or its
        /// edits and drags send nothing.
        /// </summary>
        private HyNumericUpDown udPosition_X;
        private HyNumericUpDown udPosition_Y;
        private HyNumericUpDown udRotate_X;
        private HyNumericUpDown udRotate_Y;
        private HyNumericUpDown udRotate_Z;
        private HyNumericUpDown udScale_X;
        private HyNumericUpDown udScale_Y;
        private HyNumericUpDown udScale_Z;
        private HyNumericUpDown udWidth;
        private HyNumericUpDown udDepth;
        private HyNumericUpDown udHeight;
        private HyNumericUpDown udPosition_Z;

        /// <summary>
        /// Title is set to a fixed English string here. UpdateLanguage later replaces it with the
        /// text looked up under the panel title key.
        /// </summary>
        public HyTransformProperty()
        {
            InitializeComponent();
            Title = "Transformation";
        }
        /// <summary>
        /// A plain wrapper over mSkipPropertyChangeEvent. AdjustScaleValue is the only shown code
        /// that sets it.
        /// </summary>
        private bool SkipPropertyChangeEvent
        {
            get { return mSkipPropertyChangeEvent; }
            set { mSkipPropertyChangeEvent = value; }
        }

        /// <summary>
        /// Size is the extent of the bounding box on each axis, not scale times a stored size. For
        /// example, xMin -10 and xMax 15 gives a width of 25.
        /// </summary>
        public void UpdateSize(Hy3DPrintModel oPrintModel)
        {
            // Width, Depth and Height feed the X, Y and Z size fields in that order. This matches
            // the axes that OnNumValueChanged passes to CalcScale for udWidth, udDepth and
            // udHeight.
            double fWidth = oPrintModel.Width;
            double fDepth = oPrintModel.Depth;
            double fHeight = oPrintModel.Height;

            UpdateNumbericComponent(udWidth, fWidth);
            UpdateNumbericComponent(udDepth, fDepth);
            UpdateNumbericComponent(udHeight, fHeight);
        }

        /// <summary>
        /// Copies each Position component into its field. This method sets no skip flag itself, so
        /// any ValueChanged these updates raise is left to the guards in OnNumValueChanged.
        /// </summary>
        public void UpdatePosition(Hy3DPrintModel oPrintModel)
        {
            double fPositionX = oPrintModel.Position.X;
            double fPositionY = oPrintModel.Position.Y;
            double fPositionZ = oPrintModel.Position.Z;
            UpdateNumbericComponent(udPosition_X, fPositionX);
            UpdateNumbericComponent(udPosition_Y, fPositionY);
            UpdateNumbericComponent(udPosition_Z, fPositionZ);
        }

        public void UpdateRotation(Hy3DPrintModel oPrintModel)
        {
            UpdateNumbericComponent(udRotate_X, oPrintModel.Rotation.X);
            UpdateNumbericComponent(udRotate_Y, oPrintModel.Rotation.Y);
            UpdateNumbericComponent(udRotate_Z, oPrintModel.Rotation.Z);
        }

        /// <summary>
        /// Unlike AdjustScaleValue, this refresh does not set SkipPropertyChangeEvent around its
        /// updates.
        /// </summary>
        public void UpdateScale(Hy3DPrintModel oPrintModel)
        {
            UpdateNumbericComponent(udScale_X, oPrintModel.Scale.X);
            UpdateNumbericComponent(udScale_Y, oPrintModel.Scale.Y);
            UpdateNumbericComponent(udScale_Z, oPrintModel.Scale.Z);
        }

        /// <summary>
        /// Only numeric fields and check boxes change state when several models are selected.
        /// Buttons are left as they are, so reset and maximize keep their previous state. With one
        /// model selected, buttons follow bState too.
        /// </summary>
        public void UpdateState(bool bState, bool multiModelSelected)
        {
            // Only the table's direct children are visited. Labels match none of the type tests
            // below, so their state is never touched.
            foreach (Control oControl in TransformTableLayoutPanel.Controls)
            {
                // udPosition_Z is disabled in the designer, and this skip keeps it disabled
                // whatever state is requested.
                if (oControl.Name.Equals("udPosition_Z")) continue;

                // Example: with bState false and two models selected, the numeric fields and the
                // uniform check box are disabled, while any control that is a Button keeps its
                // current Enabled state.
                if (multiModelSelected)
                {
                    if (oControl is HyNumericUpDown 
                        || oControl is CheckBox)
                    {
                        oControl.Enabled = bState;
                    }
                }
                else
                {
                    if (oControl is HyNumericUpDown
                        || oControl is CheckBox
                        || oControl is Button)
                    {
                        oControl.Enabled = bState;
                    }                    
                }
            }
        }

        /// <summary>
        /// Setting Value raises ValueChanged whenever the value actually changes. Any command this
        /// would trigger is filtered by the guards at the top of OnNumValueChanged. Zero scale
        /// values are rejected there as well.
        /// </summary>
        public void ResetProperty()
        {
            udPosition_X.Value = 0;
            udPosition_Y.Value = 0;
            udPosition_Z.Value = 0;

            udRotate_X.Value = 0;
            udRotate_Y.Value = 0;
            udRotate_Z.Value = 0;

            // Zero lies inside the designer range of -1,000,000 to 1,000,000 for every field, so
            // these assignments stay in range and do not throw.
            udScale_X.Value = 0;
            udScale_Y.Value = 0;
            udScale_Z.Value = 0;

            udWidth.Value = 0;
            udDepth.Value = 0;
            udHeight.Value = 0;
        }

        public void SetPropertyEnabled(bool bEnabled)
        {
            // Control state may only be touched on the UI thread, so calls from other threads are
            // queued with BeginInvoke. In that case the method returns before the change is
            // applied.
            if (this.InvokeRequired)
            {
                // The argument array matches the single bool parameter of the Action<bool>
                // delegate.
                this.BeginInvoke(new Action<bool>(_SetPropertyEnabled), new object[] { bEnabled });
                return;
            }
            _SetPropertyEnabled(bEnabled);
        }

        /// <summary>
        /// Unlike UpdateState, this walk applies no type filter, so labels and buttons are enabled
        /// or disabled along with the fields.
        /// </summary>
        private void _SetPropertyEnabled(bool bEnabled)
        {            
            foreach (Control oControl in TransformTableLayoutPanel.Controls)
            {
                // Keeps udPosition_Z disabled even when everything else is enabled.
                if (oControl.Name.Equals("udPosition_Z")) continue;

                if (bEnabled == true)
                {
                    oControl.Enabled = true;
                }
                else
                {
                    oControl.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Starts a drag on a field. This happens only when a left-button value change has just set
        /// m_NumComponentUpdate, so a plain click without a value change does nothing.
        /// </summary>
        void OnNumMouseDown(object sender, MouseEventArgs e)
        {
            NumericUpDown oControl = (NumericUpDown)sender;
            // If the Name matches no case, type and axis stay NONE, m_EditType keeps its previous
            // value, and the start command is still sent.
            MANIPULATOR type = MANIPULATOR.NONE;
            AXIS axis = AXIS.NONE;

            // Without this return, every plain click in a field would take capture and start a
            // manipulator.
            if (m_NumComponentUpdate == false) return;

            // Size fields map to the SCALE manipulator on the matching axis. Only m_EditType tells
            // a size drag from a scale drag, and OnMouseMove treats the two alike.
            switch (oControl.Name)
            {
            case "udPosition_X":
                m_EditType = HyModelEditType.CMD_POSITION_X;
                type = MANIPULATOR.POSITION;
                axis = AXIS.X;
                break;
            case "udPosition_Y":
                m_EditType = HyModelEditType.CMD_POSITION_Y;
                type = MANIPULATOR.POSITION;
                axis = AXIS.Y;
                break;
            case "udPosition_Z":
                m_EditType = HyModelEditType.CMD_POSITION_Z;
                type = MANIPULATOR.POSITION;
                axis = AXIS.Z;
                break;
            case "udRotate_X":
                m_EditType = HyModelEditType.CMD_ROTATE_X;
                type = MANIPULATOR.ROTATION;
                axis = AXIS.X;
                break;
            case "udRotate_Y":
                m_EditType = HyModelEditType.CMD_ROTATE_Y;
                type = MANIPULATOR.ROTATION;
                axis = AXIS.Y;
                break;
            case "udRotate_Z":
                m_EditType = HyModelEditType.CMD_ROTATE_Z;
                type = MANIPULATOR.ROTATION;
                axis = AXIS.Z;
                break;
            case "udScale_X":
                m_EditType = HyModelEditType.CMD_SCALE_X;
                type = MANIPULATOR.SCALE;
                axis = AXIS.X;
                break;
            case "udScale_Y":
                m_EditType = HyModelEditType.CMD_SCALE_Y;
                type = MANIPULATOR.SCALE;
                axis = AXIS.Y;
                break;
            case "udScale_Z":
                m_EditType = HyModelEditType.CMD_SCALE_Z;
                type = MANIPULATOR.SCALE;
                axis = AXIS.Z;
                break;
            case "udWidth":
                m_EditType = HyModelEditType.CMD_SIZE_X;
                type = MANIPULATOR.SCALE;
                axis = AXIS.X;
                break;
            case "udDepth":
                m_EditType = HyModelEditType.CMD_SIZE_Y;
                type = MANIPULATOR.SCALE;
                axis = AXIS.Y;
                break;
            case "udHeight":
                m_EditType = HyModelEditType.CMD_SIZE_Z;
                type = MANIPULATOR.SCALE;
                axis = AXIS.Z;
                break;
            }

            // Capture being true makes OnNumValueChanged ignore field changes for the rest of the
            // drag, so the drag is not applied twice.
            m_FrmModelList.Capture = true;
            // The sentinel makes the first OnMouseMove only record a position.
            m_PrevValue = new Point(-1, -1);
            // The start command carries the (-1, -1) sentinel as its position, along with the
            // selected models, the manipulator kind and the axis.
            HyCommandManager.GetInstance().NotifyCommand(
                this, HyCommandType.CMD_MODEL_MANIPULATOR_START,
                m_FrmModelList.GetSelectedModels(), m_PrevValue, type, axis
                );
        }

        /// <summary>
        /// Ends a drag. The end command carries AXIS.XYZ when uniform scale is checked and
        /// AXIS.NONE otherwise. Clearing m_NumComponentUpdate means the next drag needs a new
        /// left-button value change first.
        /// </summary>
        public void OnMouseUp(object sender, MouseEventArgs e)
        {
            //handled event for getting notified from Mouse Events
            m_EditType = HyModelEditType.CMD_NONE;
            m_NumComponentUpdate = false;

            // The end command is sent on every call, because nothing here checks whether a drag
            // was started first.
            HyCommandManager.GetInstance().NotifyCommand(
                this, HyCommandType.CMD_MODEL_MANIPULATOR_END,
                m_FrmModelList.GetSelectedModels(), (chkTransformUniformScale.Checked ? AXIS.XYZ : AXIS.NONE)
                );
        }

        public void OnMouseMove(object sender, MouseEventArgs e)
        {
            // The first move after mouse down only records where the drag starts, so no jump is
            // sent.
            if (m_PrevValue.X == -1)
            {
                m_PrevValue = new Point(e.X, e.Y);    // MouseDown
                return;
            }

            // Vertical movement only, with upward movement positive. For example, a previous Y of
            // 100 and a new Y of 94 gives +6. The horizontal position is stored but never used.
            float value = m_PrevValue.Y - e.Y;
            // Storing the new point makes each command a delta from the previous move, not from
            // the drag start. For example, three moves of 2 pixels up send 2, 2 and 2, not 2, 4
            // and 6.
            m_PrevValue = new Point(e.X, e.Y);

            Hy3DPrintModel oPrintModel = null;
            // The null check applies only to a single selection. With several models selected,
            // every selected model receives the command.
            if (m_FrmModelList.GetSelectedModels().Count == 1)
            {
                oPrintModel = m_FrmModelList.GetSelectedModels()[0];
                if (oPrintModel == null) return;
            }

            // m_EditType values with no case here, CMD_NONE included, send nothing, so moves made
            // outside a drag are ignored.
            switch (m_EditType)
            {
            case HyModelEditType.CMD_POSITION_X:
                // Position and rotation manipulator commands carry no uniform flag. Only the scale
                // cases further down append the check box state.
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MANIPULATOR, m_FrmModelList.GetSelectedModels(), MANIPULATOR.POSITION, AXIS.X, value);
                break;
            case HyModelEditType.CMD_POSITION_Y:
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MANIPULATOR, m_FrmModelList.GetSelectedModels(), MANIPULATOR.POSITION, AXIS.Y, value);
                break;
            case HyModelEditType.CMD_ROTATE_X:
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MANIPULATOR, m_FrmModelList.GetSelectedModels(), MANIPULATOR.ROTATION, AXIS.X, value);
                break;
            case HyModelEditType.CMD_ROTATE_Y:
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MANIPULATOR, m_FrmModelList.GetSelectedModels(), MANIPULATOR.ROTATION, AXIS.Y, value);
                break;
            case HyModelEditType.CMD_ROTATE_Z:
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MANIPULATOR, m_FrmModelList.GetSelectedModels(), MANIPULATOR.ROTATION, AXIS.Z, value);
                break;
            case HyModelEditType.CMD_SCALE_X:
            // Size drags use the same SCALE manipulator as scale drags on the matching axis.
            case HyModelEditType.CMD_SIZE_X:
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MANIPULATOR, m_FrmModelList.GetSelectedModels(), MANIPULATOR.SCALE, AXIS.X, value, chkTransformUniformScale.Checked);
                break;
            case HyModelEditType.CMD_SCALE_Y:
            case HyModelEditType.CMD_SIZE_Y:
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MANIPULATOR, m_FrmModelList.GetSelectedModels(), MANIPULATOR.SCALE, AXIS.Y, value, chkTransformUniformScale.Checked);
                break;
            case HyModelEditType.CMD_SCALE_Z:
            case HyModelEditType.CMD_SIZE_Z:
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MANIPULATOR, m_FrmModelList.GetSelectedModels(), MANIPULATOR.SCALE, AXIS.Z, value, chkTransformUniformScale.Checked);
                break;
            }
        }

        /// <summary>
        /// Applies a typed or spinner change in a field to every selected model.
        /// </summary>
        void OnNumValueChanged(object sender, EventArgs e)
        {
            // Changes are ignored in three cases: while the list is updating, during a drag, and
            // during an internal refresh. Otherwise refreshing a field from the model would send a
            // command back to the model.
            if (m_FrmModelList.IsUpdate == true) return;
            if (m_FrmModelList.Capture == true) return;
            if (SkipPropertyChangeEvent == true) return;

            // bUndoable starts true, so a typed value, or a change made with no left button held,
            // is sent as undoable.
            bool bUndoable = true;
            bool bAddHistory = true;

            // A left button held during the change means a spinner press. Such steps are sent as
            // not undoable. The flag set here lets the following mouse down start a drag.
            if ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left)
            {
                bUndoable = false;
                m_NumComponentUpdate = true;
            }

            // Each selected model gets its own command, built from its own current values. For
            // example, with two models at X 5 and 8, setting X to 10 moves both to 10 and keeps
            // each model's own Y and Z. With an empty selection the loop body never runs and
            // nothing is sent.
            foreach (Hy3DPrintModel oPrintModel in m_FrmModelList.GetSelectedModels())
            {
                // The cast and the Name lookup are repeated for each model, but the same field
                // drives every iteration.
                NumericUpDown oControl = (NumericUpDown)sender;
                RHVector3 oPrevValue = null;
                // The model's current width, depth and height, which CalcScale uses to turn a
                // target size into a scale.
                RHVector3 oRealValue = new RHVector3(oPrintModel.Width, oPrintModel.Depth, oPrintModel.Height);
                RHVector3 oValue = null;
                float scale = decimal.ToSingle((decimal)oControl.Tag);
                // Read once per model; the value is the same for every model within one event.
                bool bUniform = chkTransformUniformScale.Checked;

                switch (oControl.Name)
                {
                case "udPosition_X":
                    // Only the edited component is replaced. The other two come from the model's
                    // current Position, so the command always carries a full vector.
                    oPrevValue = new RHVector3(oPrintModel.Position);
                    oValue = new RHVector3(oPrintModel.Position);
                    oValue.X = (float)oControl.Value;
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_POS_XYZ, oPrintModel, oPrevValue, oValue, bUndoable);
                    break;
                case "udPosition_Y":
                    oPrevValue = new RHVector3(oPrintModel.Position);
                    oValue = new RHVector3(oPrintModel.Position);
                    oValue.Y = (float)oControl.Value;
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_POS_XYZ, oPrintModel, oPrevValue, oValue, bUndoable);
                    break;
                case "udPosition_Z":
                    oPrevValue = new RHVector3(oPrintModel.Position);
                    oValue = new RHVector3(oPrintModel.Position);
                    oValue.Z = (float)oControl.Value;
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_POS_XYZ, oPrintModel, oPrevValue, oValue, bUndoable);
                    break;
                // Size and scale commands always pass bAddHistory, which is true. Position and
                // rotation commands pass bUndoable, which is false during a spinner press.
                case "udWidth":
                    // CalcScale gets the axis, the target size, the current sizes in oRealValue
                    // and the current scale. Its result is sent as a scale command, not a size
                    // command, and the previous value is a new vector built from the current
                    // Scale.
                    oValue = Hy3DUtil.CalcScale(AXIS.X, (float)oControl.Value, oRealValue, oPrintModel.Scale, bUniform);
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SCALE_XYZ, oPrintModel, new RHVector3(oPrintModel.Scale), oValue, bAddHistory, bUniform);
                    break;
                case "udDepth":
                    oValue = Hy3DUtil.CalcScale(AXIS.Y, (float)oControl.Value, oRealValue, oPrintModel.Scale, bUniform);
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SCALE_XYZ, oPrintModel, new RHVector3(oPrintModel.Scale), oValue, bAddHistory, bUniform);
                    break;
                case "udHeight":
                    oValue = Hy3DUtil.CalcScale(AXIS.Z, (float)oControl.Value, oRealValue, oPrintModel.Scale, bUniform);
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SCALE_XYZ, oPrintModel, new RHVector3(oPrintModel.Scale), oValue, bAddHistory, bUniform);
                    break;
                case "udScale_X":
                    // The decimal Value is cast to float. The field minimum is -1,000,000, so a
                    // typed zero or a negative spinner value can reach the check below.
                    float fScale_X = (float)oControl.Value;
                    oPrevValue = new RHVector3(oPrintModel.Scale);
                    // A scale of zero or below is rejected. The field is set back to the model's
                    // current value, and continue moves on to the next selected model without
                    // sending a command.
                    if (0.0f >= fScale_X) // Scale 0 이면 모델이 사라짐
                    {
                        UpdateNumbericComponent(oControl, oPrevValue.X);
                        continue;
                    }
                    oValue = new RHVector3(oPrintModel.Scale);
                    // Uniform mode adds the same difference to all three axes; it does not
                    // multiply them. For example, a scale of (1, 2, 1) with X set to 1.5 gives a
                    // difference of 0.5, so the result is (1.5, 2.5, 1.5).
                    if (bUniform == true)
                        oValue.AddInternal(fScale_X - oPrintModel.Scale.X);
                    else
                        oValue.X = fScale_X;
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SCALE_XYZ, oPrintModel, new RHVector3(oPrintModel.Scale), oValue, bAddHistory, bUniform);
                    break;
                // The same steps as udScale_X, applied to the Y component. In uniform mode, moving
                // Y from 2 to 2.5 adds 0.5 to all three axes.
                case "udScale_Y":
                    float fScale_Y = (float)oControl.Value;
                    oPrevValue = new RHVector3(oPrintModel.Scale);
                    if (0.0f >= fScale_Y) // Scale 0 이면 모델이 사라짐
                    {
                        UpdateNumbericComponent(oControl, oPrevValue.Y);
                        continue;
                    }
                    oValue = new RHVector3(oPrintModel.Scale);
                    if (bUniform == true)
                        oValue.AddInternal(fScale_Y - oPrintModel.Scale.Y);
                    else
                        oValue.Y = fScale_Y;
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SCALE_XYZ, oPrintModel, new RHVector3(oPrintModel.Scale), oValue, bAddHistory, bUniform);
                    break;
                // The same steps again for the Z component, using oPrevValue.Z when the field is
                // set back.
                case "udScale_Z":
                    float fScale_Z = (float)oControl.Value;
                    oPrevValue = new RHVector3(oPrintModel.Scale);
                    if (0.0f >= fScale_Z) // Scale 0 이면 모델이 사라짐
                    {
                        UpdateNumbericComponent(oControl, oPrevValue.Z);
                        continue;
                    }

                    oValue = new RHVector3(oPrintModel.Scale);
                    if (bUniform == true)
                        oValue.AddInternal(fScale_Z - oPrintModel.Scale.Z);
                    else
                        oValue.Z = fScale_Z;
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SCALE_XYZ, oPrintModel, new RHVector3(oPrintModel.Scale), oValue, bAddHistory, bUniform);
                    break;
                case "udRotate_X":
                    // Rotation follows the position pattern: the previous and new vectors differ
                    // in one component, and bUndoable is passed, so spinner presses are sent as
                    // not undoable.
                    oPrevValue = new RHVector3(oPrintModel.Rotation);
                    oValue = new RHVector3(oPrintModel.Rotation);
                    oValue.X = (float)oControl.Value;
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_ROTATE_XYZ, oPrintModel, oPrevValue, oValue, bUndoable);

                    break;
                case "udRotate_Y":
                    oPrevValue = new RHVector3(oPrintModel.Rotation);
                    oValue = new RHVector3(oPrintModel.Rotation);
                    oValue.Y = (float)oControl.Value;
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_ROTATE_XYZ, oPrintModel, oPrevValue, oValue, bUndoable);

                    break;
                case "udRotate_Z":
                    oPrevValue = new RHVector3(oPrintModel.Rotation);
                    oValue = new RHVector3(oPrintModel.Rotation);
                    oValue.Z = (float)oControl.Value;
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_ROTATE_XYZ, oPrintModel, oPrevValue, oValue, bUndoable);
                    break;
                }
            }
        }

        #region Model Size
        /// <summary>
        /// Refreshes the scale fields from a model without sending commands. The skip flag must be
        /// set before the first field is updated and cleared after the last one.
        /// </summary>
        public void AdjustScaleValue(Hy3DPrintModel pm)
        {
            SkipPropertyChangeEvent = true;
            UpdateNumbericComponent(udScale_X, pm.Scale.X);
            UpdateNumbericComponent(udScale_Y, pm.Scale.Y);
            UpdateNumbericComponent(udScale_Z, pm.Scale.Z);
            SkipPropertyChangeEvent = false;
        }
        #endregion

        #region Button Event Handler
        /// <summary>
        /// Sends the reset request with no models or values attached. The selection and the fields
        /// are not read here.
        /// </summary>
        void OnModelScaleReset(object sender, EventArgs e)
        {
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_RESET_REQ);
        }

        /// <summary>
        /// Like reset, the maximize request carries no models or values.
        /// </summary>
        void OnModelScaleMaximize(object sender, EventArgs e)
        {
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MAXIMIZE_REQ);
        }
        #endregion

        #region Language Control
        /// <summary>
        /// eLanguage is not read here. Every text comes from a HyLanguageManager lookup, and the
        /// title uses a fixed key instead of a control Name.
        /// </summary>
        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            // Text is looked up by each control's Name, so renaming a control changes its lookup
            // key.
            Title = HyLanguageManager.GetInstance().GetText("HyTransformPropertyTitle");
            lblTrasformPosition.Text = HyLanguageManager.GetInstance().GetText(lblTrasformPosition.Name);
            lblTransformRotation.Text = HyLanguageManager.GetInstance().GetText(lblTransformRotation.Name);
            lblTransformScale.Text = HyLanguageManager.GetInstance().GetText(lblTransformScale.Name);
            lblTransformSize.Text = HyLanguageManager.GetInstance().GetText(lblTransformSize.Name);

            chkTransformUniformScale.Text = HyLanguageManager.GetInstance().GetText(chkTransformUniformScale.Name);
            btnTransformReset.Text = HyLanguageManager.GetInstance().GetText(btnTransformReset.Name);
            btnTransformMaximize.Text = HyLanguageManager.GetInstance().GetText(btnTransformMaximize.Name);
        }
        #endregion

        #region Property property
        /// <summary>
        /// Passes the content panel to the base overload, together with the requested state.
        /// </summary>
        public void SetPropertyState(bool bState)
        {
            SetPropertyState(m_Content, bState);
        }

        /// <summary>
        /// Toggles the content panel between its two states.
        /// </summary>
        void IHyProperty.OnExtendableClicked()
        {
            SetPropertyState(m_Content, !this.ControlState);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// components is disposed only when disposing is true and it is not null. Base disposal
        /// runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds an 8-column, 6-row table. Row 0 holds the X, Y and Z headers. Rows 1 to 4 hold
        /// the position, rotation, scale and size fields in columns 2, 4 and 6. Row 5 holds the
        /// uniform check box and the two buttons. Every numeric field is wired to OnNumValueChanged
        /// and OnNumMouseDown and has two decimals and a range of ±1,000,000. The scale fields step
        /// by 0.1, uniform scale starts checked, and udPosition_Z starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_Content = new System.Windows.Forms.Panel();
            this.TransformTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.chkTransformUniformScale = new System.Windows.Forms.CheckBox();
            this.btnTransformReset = new HyImageButton();
            this.btnTransformMaximize = new HyImageButton();
            this.lblTransformScale = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblTrasformPosition = new System.Windows.Forms.Label();
            this.lblTransformRotation = new System.Windows.Forms.Label();
            this.lblTransformSize = new System.Windows.Forms.Label();
            this.udPosition_X = new HyNumericUpDown();
            this.udPosition_Y = new HyNumericUpDown();
            this.udRotate_X = new HyNumericUpDown();
            this.udRotate_Y = new HyNumericUpDown();
            this.udRotate_Z = new HyNumericUpDown();
            this.udScale_X = new HyNumericUpDown();
            this.udScale_Y = new HyNumericUpDown();
            this.udScale_Z = new HyNumericUpDown();
            this.udWidth = new HyNumericUpDown();
            this.udDepth = new HyNumericUpDown();
            this.udHeight = new HyNumericUpDown();
            this.udPosition_Z = new HyNumericUpDown();
            this.m_Content.SuspendLayout();
            this.TransformTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPosition_X)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udPosition_Y)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udRotate_X)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udRotate_Y)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udRotate_Z)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udScale_X)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udScale_Y)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udScale_Z)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udDepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udPosition_Z)).BeginInit();
            this.SuspendLayout();
            // 
            // m_Content
            // 
            this.m_Content.BackColor = System.Drawing.Color.Transparent;
            this.m_Content.Controls.Add(this.TransformTableLayoutPanel);
            this.m_Content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_Content.Location = new System.Drawing.Point(0, 17);
            this.m_Content.Margin = new System.Windows.Forms.Padding(2);
            this.m_Content.Name = "m_Content";
            this.m_Content.Size = new System.Drawing.Size(331, 188);
            this.m_Content.TabIndex = 67;
            // 
            // TransformTableLayoutPanel
            // 
            this.TransformTableLayoutPanel.ColumnCount = 8;
            this.TransformTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.TransformTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.TransformTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.TransformTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.TransformTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.TransformTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.TransformTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.TransformTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.TransformTableLayoutPanel.Controls.Add(this.chkTransformUniformScale, 1, 5);
            this.TransformTableLayoutPanel.Controls.Add(this.btnTransformReset, 4, 5);
            this.TransformTableLayoutPanel.Controls.Add(this.btnTransformMaximize, 6, 5);
            this.TransformTableLayoutPanel.Controls.Add(this.lblTransformScale, 1, 3);
            this.TransformTableLayoutPanel.Controls.Add(this.label9, 2, 0);
            this.TransformTableLayoutPanel.Controls.Add(this.label12, 6, 0);
            this.TransformTableLayoutPanel.Controls.Add(this.label11, 4, 0);
            this.TransformTableLayoutPanel.Controls.Add(this.lblTrasformPosition, 1, 1);
            this.TransformTableLayoutPanel.Controls.Add(this.lblTransformRotation, 1, 2);
            this.TransformTableLayoutPanel.Controls.Add(this.lblTransformSize, 1, 4);
            this.TransformTableLayoutPanel.Controls.Add(this.udPosition_X, 2, 1);
            this.TransformTableLayoutPanel.Controls.Add(this.udPosition_Y, 4, 1);
            this.TransformTableLayoutPanel.Controls.Add(this.udRotate_X, 2, 2);
            this.TransformTableLayoutPanel.Controls.Add(this.udRotate_Y, 4, 2);
            this.TransformTableLayoutPanel.Controls.Add(this.udRotate_Z, 6, 2);
            this.TransformTableLayoutPanel.Controls.Add(this.udScale_X, 2, 3);
            this.TransformTableLayoutPanel.Controls.Add(this.udScale_Y, 4, 3);
            this.TransformTableLayoutPanel.Controls.Add(this.udScale_Z, 6, 3);
            this.TransformTableLayoutPanel.Controls.Add(this.udWidth, 2, 4);
            this.TransformTableLayoutPanel.Controls.Add(this.udDepth, 4, 4);
            this.TransformTableLayoutPanel.Controls.Add(this.udHeight, 6, 4);
            this.TransformTableLayoutPanel.Controls.Add(this.udPosition_Z, 6, 1);
            this.TransformTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TransformTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.TransformTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.TransformTableLayoutPanel.Name = "TransformTableLayoutPanel";
            this.TransformTableLayoutPanel.RowCount = 6;
            this.TransformTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TransformTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.TransformTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.TransformTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.TransformTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.TransformTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.TransformTableLayoutPanel.Size = new System.Drawing.Size(331, 188);
            this.TransformTableLayoutPanel.TabIndex = 118;
            // 
            // chkTransformUniformScale
            // 
            this.chkTransformUniformScale.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkTransformUniformScale.AutoSize = true;
            this.chkTransformUniformScale.Checked = true;
            this.chkTransformUniformScale.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TransformTableLayoutPanel.SetColumnSpan(this.chkTransformUniformScale, 2);
            this.chkTransformUniformScale.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            this.chkTransformUniformScale.ForeColor = System.Drawing.Color.White;
            this.chkTransformUniformScale.Location = new System.Drawing.Point(14, 162);
            this.chkTransformUniformScale.Margin = new System.Windows.Forms.Padding(4, 3, 3, 3);
            this.chkTransformUniformScale.Name = "chkTransformUniformScale";
            this.chkTransformUniformScale.Size = new System.Drawing.Size(100, 19);
            this.chkTransformUniformScale.TabIndex = 115;
            this.chkTransformUniformScale.Text = "Uniform scale";
            this.chkTransformUniformScale.UseVisualStyleBackColor = true;
            // 
            // btnTransformReset
            // 
            this.btnTransformReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTransformReset.BackColor = System.Drawing.Color.Transparent;
            this.btnTransformReset.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnTransformReset.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            this.btnTransformReset.Image = null;
            this.btnTransformReset.Location = new System.Drawing.Point(167, 161);
            this.btnTransformReset.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.btnTransformReset.Name = "btnTransformReset";
            this.btnTransformReset.Size = new System.Drawing.Size(72, 22);
            this.btnTransformReset.TabIndex = 116;
            this.btnTransformReset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTransformReset.Click += new System.EventHandler(this.OnModelScaleReset);
            // 
            // btnTransformMaximize
            // 
            this.btnTransformMaximize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTransformMaximize.BackColor = System.Drawing.Color.Transparent;
            this.btnTransformMaximize.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnTransformMaximize.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            this.btnTransformMaximize.Image = null;
            this.btnTransformMaximize.Location = new System.Drawing.Point(249, 161);
            this.btnTransformMaximize.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.btnTransformMaximize.Name = "btnTransformMaximize";
            this.btnTransformMaximize.Size = new System.Drawing.Size(72, 22);
            this.btnTransformMaximize.TabIndex = 117;
            this.btnTransformMaximize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTransformMaximize.Click += new System.EventHandler(this.OnModelScaleMaximize);
            // 
            // lblTransformScale
            // 
            this.lblTransformScale.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTransformScale.AutoSize = true;
            this.lblTransformScale.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblTransformScale.ForeColor = System.Drawing.Color.White;
            this.lblTransformScale.Location = new System.Drawing.Point(11, 97);
            this.lblTransformScale.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.lblTransformScale.Name = "lblTransformScale";
            this.lblTransformScale.Size = new System.Drawing.Size(42, 15);
            this.lblTransformScale.TabIndex = 114;
            this.lblTransformScale.Tag = "";
            this.lblTransformScale.Text = "Scale :";
            this.lblTransformScale.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTransformScale.UseMnemonic = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(88, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(66, 20);
            this.label9.TabIndex = 112;
            this.label9.Tag = "";
            this.label9.Text = "X";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label12.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(252, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(66, 20);
            this.label12.TabIndex = 111;
            this.label12.Tag = "";
            this.label12.Text = "Z";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(170, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(66, 20);
            this.label11.TabIndex = 109;
            this.label11.Tag = "";
            this.label11.Text = "Y";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTrasformPosition
            // 
            this.lblTrasformPosition.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTrasformPosition.AutoSize = true;
            this.lblTrasformPosition.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblTrasformPosition.ForeColor = System.Drawing.Color.White;
            this.lblTrasformPosition.Location = new System.Drawing.Point(11, 29);
            this.lblTrasformPosition.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.lblTrasformPosition.Name = "lblTrasformPosition";
            this.lblTrasformPosition.Size = new System.Drawing.Size(57, 15);
            this.lblTrasformPosition.TabIndex = 110;
            this.lblTrasformPosition.Tag = "";
            this.lblTrasformPosition.Text = "Position :";
            this.lblTrasformPosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTrasformPosition.UseMnemonic = false;
            // 
            // lblTransformRotation
            // 
            this.lblTransformRotation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTransformRotation.AutoSize = true;
            this.lblTransformRotation.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblTransformRotation.ForeColor = System.Drawing.Color.White;
            this.lblTransformRotation.Location = new System.Drawing.Point(11, 63);
            this.lblTransformRotation.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.lblTransformRotation.Name = "lblTransformRotation";
            this.lblTransformRotation.Size = new System.Drawing.Size(59, 15);
            this.lblTransformRotation.TabIndex = 113;
            this.lblTransformRotation.Tag = "";
            this.lblTransformRotation.Text = "Rotation :";
            this.lblTransformRotation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTransformRotation.UseMnemonic = false;
            // 
            // lblTransformSize
            // 
            this.lblTransformSize.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTransformSize.AutoSize = true;
            this.lblTransformSize.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblTransformSize.ForeColor = System.Drawing.Color.White;
            this.lblTransformSize.Location = new System.Drawing.Point(11, 131);
            this.lblTransformSize.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.lblTransformSize.Name = "lblTransformSize";
            this.lblTransformSize.Size = new System.Drawing.Size(36, 15);
            this.lblTransformSize.TabIndex = 108;
            this.lblTransformSize.Tag = "";
            this.lblTransformSize.Text = "Size :";
            this.lblTransformSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTransformSize.UseMnemonic = false;
            // 
            // udPosition_X
            // 
            this.udPosition_X.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udPosition_X.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udPosition_X.DecimalPlaces = 2;
            this.udPosition_X.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udPosition_X.ForeColor = System.Drawing.Color.White;
            this.udPosition_X.Location = new System.Drawing.Point(85, 25);
            this.udPosition_X.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udPosition_X.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udPosition_X.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udPosition_X.Name = "udPosition_X";
            this.udPosition_X.Size = new System.Drawing.Size(72, 23);
            this.udPosition_X.TabIndex = 118;
            this.udPosition_X.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udPosition_X.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udPosition_X.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // udPosition_Y
            // 
            this.udPosition_Y.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udPosition_Y.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udPosition_Y.DecimalPlaces = 2;
            this.udPosition_Y.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udPosition_Y.ForeColor = System.Drawing.Color.White;
            this.udPosition_Y.Location = new System.Drawing.Point(167, 25);
            this.udPosition_Y.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udPosition_Y.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udPosition_Y.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udPosition_Y.Name = "udPosition_Y";
            this.udPosition_Y.Size = new System.Drawing.Size(72, 23);
            this.udPosition_Y.TabIndex = 119;
            this.udPosition_Y.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udPosition_Y.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udPosition_Y.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // udRotate_X
            // 
            this.udRotate_X.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udRotate_X.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udRotate_X.DecimalPlaces = 2;
            this.udRotate_X.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udRotate_X.ForeColor = System.Drawing.Color.White;
            this.udRotate_X.Location = new System.Drawing.Point(85, 59);
            this.udRotate_X.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udRotate_X.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udRotate_X.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udRotate_X.Name = "udRotate_X";
            this.udRotate_X.Size = new System.Drawing.Size(72, 23);
            this.udRotate_X.TabIndex = 120;
            this.udRotate_X.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udRotate_X.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udRotate_X.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // udRotate_Y
            // 
            this.udRotate_Y.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udRotate_Y.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udRotate_Y.DecimalPlaces = 2;
            this.udRotate_Y.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udRotate_Y.ForeColor = System.Drawing.Color.White;
            this.udRotate_Y.Location = new System.Drawing.Point(167, 59);
            this.udRotate_Y.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udRotate_Y.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udRotate_Y.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udRotate_Y.Name = "udRotate_Y";
            this.udRotate_Y.Size = new System.Drawing.Size(72, 23);
            this.udRotate_Y.TabIndex = 121;
            this.udRotate_Y.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udRotate_Y.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udRotate_Y.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // udRotate_Z
            // 
            this.udRotate_Z.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udRotate_Z.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udRotate_Z.DecimalPlaces = 2;
            this.udRotate_Z.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udRotate_Z.ForeColor = System.Drawing.Color.White;
            this.udRotate_Z.Location = new System.Drawing.Point(249, 59);
            this.udRotate_Z.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udRotate_Z.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udRotate_Z.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udRotate_Z.Name = "udRotate_Z";
            this.udRotate_Z.Size = new System.Drawing.Size(72, 23);
            this.udRotate_Z.TabIndex = 122;
            this.udRotate_Z.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udRotate_Z.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udRotate_Z.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // udScale_X
            // 
            this.udScale_X.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udScale_X.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udScale_X.DecimalPlaces = 2;
            this.udScale_X.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udScale_X.ForeColor = System.Drawing.Color.White;
            this.udScale_X.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.udScale_X.Location = new System.Drawing.Point(85, 93);
            this.udScale_X.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udScale_X.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udScale_X.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udScale_X.Name = "udScale_X";
            this.udScale_X.Size = new System.Drawing.Size(72, 23);
            this.udScale_X.TabIndex = 123;
            this.udScale_X.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udScale_X.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udScale_X.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // udScale_Y
            // 
            this.udScale_Y.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udScale_Y.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udScale_Y.DecimalPlaces = 2;
            this.udScale_Y.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udScale_Y.ForeColor = System.Drawing.Color.White;
            this.udScale_Y.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.udScale_Y.Location = new System.Drawing.Point(167, 93);
            this.udScale_Y.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udScale_Y.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udScale_Y.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udScale_Y.Name = "udScale_Y";
            this.udScale_Y.Size = new System.Drawing.Size(72, 23);
            this.udScale_Y.TabIndex = 124;
            this.udScale_Y.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udScale_Y.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udScale_Y.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // udScale_Z
            // 
            this.udScale_Z.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udScale_Z.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udScale_Z.DecimalPlaces = 2;
            this.udScale_Z.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udScale_Z.ForeColor = System.Drawing.Color.White;
            this.udScale_Z.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.udScale_Z.Location = new System.Drawing.Point(249, 93);
            this.udScale_Z.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udScale_Z.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udScale_Z.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udScale_Z.Name = "udScale_Z";
            this.udScale_Z.Size = new System.Drawing.Size(72, 23);
            this.udScale_Z.TabIndex = 125;
            this.udScale_Z.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udScale_Z.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udScale_Z.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // udWidth
            // 
            this.udWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udWidth.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udWidth.DecimalPlaces = 2;
            this.udWidth.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udWidth.ForeColor = System.Drawing.Color.White;
            this.udWidth.Location = new System.Drawing.Point(85, 127);
            this.udWidth.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udWidth.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udWidth.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udWidth.Name = "udWidth";
            this.udWidth.Size = new System.Drawing.Size(72, 23);
            this.udWidth.TabIndex = 126;
            this.udWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udWidth.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udWidth.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // udDepth
            // 
            this.udDepth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udDepth.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udDepth.DecimalPlaces = 2;
            this.udDepth.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udDepth.ForeColor = System.Drawing.Color.White;
            this.udDepth.Location = new System.Drawing.Point(167, 127);
            this.udDepth.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udDepth.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udDepth.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udDepth.Name = "udDepth";
            this.udDepth.Size = new System.Drawing.Size(72, 23);
            this.udDepth.TabIndex = 127;
            this.udDepth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udDepth.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udDepth.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // udHeight
            // 
            this.udHeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udHeight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udHeight.DecimalPlaces = 2;
            this.udHeight.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udHeight.ForeColor = System.Drawing.Color.White;
            this.udHeight.Location = new System.Drawing.Point(249, 127);
            this.udHeight.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udHeight.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udHeight.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udHeight.Name = "udHeight";
            this.udHeight.Size = new System.Drawing.Size(72, 23);
            this.udHeight.TabIndex = 128;
            this.udHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udHeight.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udHeight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // udPosition_Z
            // 
            this.udPosition_Z.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udPosition_Z.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.udPosition_Z.DecimalPlaces = 2;
            this.udPosition_Z.Enabled = false;
            this.udPosition_Z.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.udPosition_Z.ForeColor = System.Drawing.Color.White;
            this.udPosition_Z.Location = new System.Drawing.Point(249, 25);
            this.udPosition_Z.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.udPosition_Z.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udPosition_Z.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.udPosition_Z.Name = "udPosition_Z";
            this.udPosition_Z.Size = new System.Drawing.Size(72, 23);
            this.udPosition_Z.TabIndex = 129;
            this.udPosition_Z.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udPosition_Z.ValueChanged += new System.EventHandler(this.OnNumValueChanged);
            this.udPosition_Z.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnNumMouseDown);
            // 
            // HyTransformProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_Content);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "HyTransformProperty";
            this.Size = new System.Drawing.Size(331, 205);
            this.Controls.SetChildIndex(this.m_Content, 0);
            this.m_Content.ResumeLayout(false);
            this.TransformTableLayoutPanel.ResumeLayout(false);
            this.TransformTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPosition_X)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udPosition_Y)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udRotate_X)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udRotate_Y)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udRotate_Z)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udScale_X)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udScale_Y)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udScale_Z)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udPosition_Z)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
