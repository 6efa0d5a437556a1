/*
 * Shows the geometry of one selected support in eight numeric fields and turns user edits into
 * commands. Each field is created together with its command type and registered in m_Commands.
 * That map routes outgoing edits, and it also lets UpdateProperty find the field to refresh when a
 * command reports a value. Each field's Tag keeps its previous value, so an edit can send the old
 * and new values together. Refreshes made by the panel itself raise m_SkipPropertyChangeEvent
 * around their writes so they are not sent back as edits. A drag works only if OnMouseMove and
 * OnMouseUp receive the mouse events that follow m_FrmModelList capturing the mouse.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.Engine3D.Model3D.ModelTemplate3D;
using Cubicreator.UICore;

namespace Cubicreator.UIs.UIComponents
{
    /// <summary>
    /// Side panel of the selected support: top position and bottom position on the bed, gap and
    /// the three radii. An edit is sent as the field's CMD_SUPPORT_* command with the support, the
    /// previous and the new value; a drag that starts after a spinner press keeps changing the
    /// field with the vertical mouse movement.
    /// </summary>
    public class HySupportProperty : HyBaseProperty, IHyProperty
    {
        private Hy3DSupport m_CurrentModel;
        /// <summary>
        /// While true, field changes are the panel's own refresh and send nothing.
        /// </summary>
        private bool m_SkipPropertyChangeEvent;
        /// <summary>
        /// Set by a value change made while the left button is down, which is a spinner press. Only
        /// then does a mouse down on a field start a drag, and OnMouseUp clears it.
        /// </summary>
        private bool m_NumComponentUpdate;
        /// <summary>
        /// The field being dragged, or null when no drag is running.
        /// </summary>
        private HyNumericUpDown m_DragControl;
        /// <summary>
        /// Last mouse position of the drag; (-1,-1) means the next move only records a starting
        /// point.
        /// </summary>
        private Point m_PrevValue;
        /// <summary>
        /// Every field has its own command type here, so each command refreshes exactly one field
        /// in UpdateProperty.
        /// </summary>
        private Dictionary<HyNumericUpDown, HyCommandType> m_Commands = new Dictionary<HyNumericUpDown, HyCommandType>();

        private Panel m_Content;
        private TableLayoutPanel m_Table;
        private Label lblSupportPosition;
        private Label lblSupportBottom;
        private Label lblSupportGap;
        private Label lblSupportRadius;
        private HyNumericUpDown udPosition_X;
        private HyNumericUpDown udPosition_Y;
        private HyNumericUpDown udBottom_X;
        private HyNumericUpDown udBottom_Y;
        private HyNumericUpDown udGap;
        private HyNumericUpDown udRadius_Top;
        private HyNumericUpDown udRadius_Middle;
        private HyNumericUpDown udRadius_Bottom;

        public HySupportProperty()
        {
            InitializeComponent();
            Title = "Manual Support";
        }

        /// <summary>
        /// Shows the values of the support; null empties and disables the fields.
        /// </summary>
        public void SetCurrentModel(Hy3DSupport oSupport)
        {
            m_CurrentModel = oSupport;
            m_Table.Enabled = (oSupport != null);
            if (oSupport == null || oSupport.TopCollision == null)
            {
                return;
            }
            m_SkipPropertyChangeEvent = true;
            RHVector3 oTop = oSupport.TopCollision.BedPosition;
            // BottomCollision is read without a null check, so a support that has a top collision
            // must also have a bottom one here.
            RHVector3 oBottom = oSupport.BottomCollision.BedPosition;
            UpdateNumbericComponent(udPosition_X, oTop.X);
            UpdateNumbericComponent(udPosition_Y, oTop.Y);
            UpdateNumbericComponent(udBottom_X, oBottom.X);
            UpdateNumbericComponent(udBottom_Y, oBottom.Y);
            UpdateNumbericComponent(udGap, oSupport.HeightOffset);
            UpdateNumbericComponent(udRadius_Top, oSupport.TopRadius);
            UpdateNumbericComponent(udRadius_Middle, oSupport.MiddleRadius);
            UpdateNumbericComponent(udRadius_Bottom, oSupport.BottomRadius);
            m_SkipPropertyChangeEvent = false;
        }

        /// <summary>
        /// Shows a value that a command (an edit, undo or redo) gave the support.
        /// </summary>
        public void UpdateProperty(HyCommandType eCommand, float fValue)
        {
            // Raising the flag keeps this refresh from going to NotifyCommand as a fresh edit.
            m_SkipPropertyChangeEvent = true;
            foreach (KeyValuePair<HyNumericUpDown, HyCommandType> oPair in m_Commands)
            {
                if (oPair.Value == eCommand)
                {
                    UpdateNumbericComponent(oPair.Key, fValue);
                }
            }
            m_SkipPropertyChangeEvent = false;
        }

        void OnNumValueChanged(object sender, EventArgs e)
        {
            HyNumericUpDown oControl = (HyNumericUpDown)sender;
            // A field whose Tag is null sends nothing, and so does any change while the model list
            // form reports IsUpdate.
            if (m_SkipPropertyChangeEvent || m_CurrentModel == null || oControl.Tag == null || m_FrmModelList.IsUpdate) return;

            // A change with the left button held is a spinner press; the next mouse down on the
            // field then starts a drag.
            if ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left)
            {
                m_NumComponentUpdate = true;
            }
            // Tag holds the last value this panel saw, as a boxed decimal. It becomes the
            // command's previous value and is then replaced by the new one; for example, editing
            // 1.50 to 1.60 sends 1.5 and 1.6 and leaves 1.60 in Tag.
            float fPrev = decimal.ToSingle((decimal)oControl.Tag);
            oControl.Tag = oControl.Value;
            // Arguments are the support, then the previous and new values as floats; the command
            // type comes from the field's entry in m_Commands.
            HyCommandManager.GetInstance().NotifyCommand(this, m_Commands[oControl], new object[] { m_CurrentModel, fPrev, (float)oControl.Value });
        }

        void OnNumMouseDown(object sender, MouseEventArgs e)
        {
            if (m_NumComponentUpdate == false) return;
            m_DragControl = (HyNumericUpDown)sender;
            // Capturing on the list form keeps move and up events arriving while the pointer
            // leaves the field.
            m_FrmModelList.Capture = true;
            m_PrevValue = new Point(-1, -1);
        }

        public void OnMouseUp(object sender, MouseEventArgs e)
        {
            m_DragControl = null;
            m_NumComponentUpdate = false;
        }

        /// <summary>
        /// Upward movement raises the field by one increment per pixel.
        /// </summary>
        public void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (m_DragControl == null) return;
            if (m_PrevValue.X == -1)
            {
                m_PrevValue = new Point(e.X, e.Y);
                return;
            }
            // Screen Y grows downward, so moving up 5 pixels with a 0.1 increment adds 0.5, and
            // moving down subtracts.
            decimal dValue = m_DragControl.Value + (m_PrevValue.Y - e.Y) * m_DragControl.Increment;
            m_PrevValue = new Point(e.X, e.Y);
            // Clamped so the value stays within the field's Minimum and Maximum however far the
            // mouse travels.
            m_DragControl.Value = Math.Max(m_DragControl.Minimum, Math.Min(m_DragControl.Maximum, dValue));
        }

        #region Language Control
        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            Title = HyLanguageManager.GetInstance().GetText("HySupportPropertyTitle");
            foreach (Label oLabel in new Label[] { lblSupportPosition, lblSupportBottom, lblSupportGap, lblSupportRadius })
            {
                // Each label's Name doubles as its text key, so renaming a label in AddRow changes
                // which text it gets.
                oLabel.Text = HyLanguageManager.GetInstance().GetText(oLabel.Name);
            }
        }
        #endregion

        #region Property property
        public void SetPropertyState(bool bState)
        {
            SetPropertyState(m_Content, bState);
        }

        void IHyProperty.OnExtendableClicked()
        {
            // Opens or closes the content panel depending on the current ControlState.
            SetPropertyState(m_Content, !this.ControlState);
        }
        #endregion

        #region Component
        /// <summary>
        /// Builds a four-column table: a fixed 85-pixel label column, then three equal columns for
        /// the numeric fields. The rows are position X/Y, bottom X/Y, gap, and the three radii.
        /// Position and bottom values may go down to -1000000, the gap down to 0, and the radii no
        /// lower than 0.1.
        /// </summary>
        private void InitializeComponent()
        {
            m_Content = new Panel();
            m_Table = new TableLayoutPanel();
            m_Content.SuspendLayout();
            m_Table.SuspendLayout();
            SuspendLayout();

            m_Content.BackColor = Color.Transparent;
            m_Content.Controls.Add(m_Table);
            m_Content.Dock = DockStyle.Fill;
            m_Content.Name = "m_Content";
            m_Table.Dock = DockStyle.Fill;
            m_Table.Name = "m_Table";
            m_Table.Padding = new Padding(10, 5, 10, 5);
            m_Table.ColumnCount = 4;
            m_Table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85F));
            for (int i = 0; i < 3; i++)
            {
                m_Table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33F));
            }

            lblSupportPosition = AddRow(0, "lblSupportPosition", "Position",
                udPosition_X = NewNumeric("udPosition_X", HyCommandType.CMD_SUPPORT_POSITION_X_CHANGED, -1000000),
                udPosition_Y = NewNumeric("udPosition_Y", HyCommandType.CMD_SUPPORT_POSITION_Y_CHANGED, -1000000));
            lblSupportBottom = AddRow(1, "lblSupportBottom", "Bottom",
                udBottom_X = NewNumeric("udBottom_X", HyCommandType.CMD_SUPPORT_BOTTOM_X_CHANGED, -1000000),
                udBottom_Y = NewNumeric("udBottom_Y", HyCommandType.CMD_SUPPORT_BOTTOM_Y_CHANGED, -1000000));
            lblSupportGap = AddRow(2, "lblSupportGap", "Gap",
                udGap = NewNumeric("udGap", HyCommandType.CMD_SUPPORT_GAP_CHANGED, 0));
            lblSupportRadius = AddRow(3, "lblSupportRadius", "Radius",
                udRadius_Top = NewNumeric("udRadius_Top", HyCommandType.CMD_SUPPORT_RADIUS_TOP_CHANGED, 0.1M),
                udRadius_Middle = NewNumeric("udRadius_Middle", HyCommandType.CMD_SUPPORT_RADIUS_MIDDLE_CHANGED, 0.1M),
                udRadius_Bottom = NewNumeric("udRadius_Bottom", HyCommandType.CMD_SUPPORT_RADIUS_BOTTOM_CHANGED, 0.1M));

            AutoScaleDimensions = new SizeF(7F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(m_Content);
            Name = "HySupportProperty";
            Size = new Size(331, 245);
            Controls.SetChildIndex(m_Content, 0);
            m_Table.ResumeLayout(false);
            m_Table.PerformLayout();
            m_Content.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Puts the label in column 0 and the fields in columns 1 onward of the given row; a row
        /// with fewer than three fields leaves the remaining cells empty.
        /// </summary>
        private Label AddRow(int nRow, string strName, string strText, params HyNumericUpDown[] arrNumeric)
        {
            Label oLabel = new Label();
            oLabel.Name = strName;
            oLabel.Text = strText;
            oLabel.ForeColor = Color.White;
            oLabel.AutoSize = true;
            oLabel.Anchor = AnchorStyles.Left;
            m_Table.Controls.Add(oLabel, 0, nRow);
            for (int i = 0; i < arrNumeric.Length; i++)
            {
                m_Table.Controls.Add(arrNumeric[i], i + 1, nRow);
            }
            return oLabel;
        }

        /// <summary>
        /// Every field shows two decimals, steps by 0.1 and tops out at 1000000; only the minimum
        /// differs. A field added any other way gets neither the handlers nor an entry in
        /// m_Commands.
        /// </summary>
        private HyNumericUpDown NewNumeric(string strName, HyCommandType eCommand, decimal dMinimum)
        {
            HyNumericUpDown oNumeric = new HyNumericUpDown();
            oNumeric.Name = strName;
            oNumeric.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            oNumeric.DecimalPlaces = 2;
            oNumeric.Increment = 0.1M;
            oNumeric.Minimum = dMinimum;
            oNumeric.Maximum = 1000000;
            oNumeric.ForeColor = Color.White;
            oNumeric.Margin = new Padding(0, 3, 3, 3);
            oNumeric.TextAlign = HorizontalAlignment.Right;
            oNumeric.ValueChanged += new EventHandler(OnNumValueChanged);
            oNumeric.MouseDown += new MouseEventHandler(OnNumMouseDown);
            m_Commands.Add(oNumeric, eCommand);
            return oNumeric;
        }
        #endregion
    }
}
