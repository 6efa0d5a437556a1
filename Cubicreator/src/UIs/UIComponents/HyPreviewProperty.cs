/*
 * Property panel for the model explorer that keeps three sections in step with the selected model:
 * its captured image and dimensions, its pedestal setting and the slice figures. UpdateState finds
 * the model's pedestal child and makes it the stage manager's current stage, and ShowPedestal
 * copies that stage into the fields. The m_bSkipEvent flag marks these writes from code, so the
 * change handlers send no command back. User edits go out as commands that hold the old and new
 * values. On Windows, a held spinner becomes a mouse drag through the model list form's capture;
 * the drag is shown live and sent as one change on release. Calls that can come from other threads
 * move themselves onto the UI thread.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.Engine3D.Model3D.ModelTemplate3D;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.ThirdParty.Util;
using Cubicreator.UICore;

namespace Cubicreator.UIs.UIComponents
{
    /// <summary>
    /// Model-explorer panel with the captured image of the selected model, its name and size, the
    /// pedestal setting (on/off, shape, size and height of the stage under the model; expanding it
    /// enters the stage editor) and the slice information of the last G-code.
    /// </summary>
    public class HyPreviewProperty : HyBaseProperty, IHyProperty
    {
        /// <summary>
        /// Model that the pedestal check box acts on; set by UpdateState, cleared by ResetProperty,
        /// and passed back to UpdateState after a check change so its pedestal is read again.
        /// </summary>
        private Hy3DPrintModel m_CurrentModel;
        /// <summary>
        /// While true, value changes of the pedestal fields come from the panel itself and send
        /// no command.
        /// </summary>
        private bool m_bSkipEvent;
        /// <summary>
        /// Field being dragged with a held spinner, its pedestal size (X) and height (Y) at the
        /// start of the drag and the last mouse position (-1 before the first move).
        /// </summary>
        private NumericUpDown m_DragField;
        private RHVector3 m_DragStartSize;
        private int m_nPrevY;

        private Panel m_Content;
        private PictureBox m_PreviewImage;
        private Label m_LblModelInfo;
        private CheckBox chkPreviewPedestal;
        private Panel m_PedestalPanel;
        private CheckBox chkPedestalUse;
        private ComboBox m_CBPedestalType;
        private HyNumericUpDown udPedestalSize;
        private HyNumericUpDown udPedestalHeight;
        private Label lblPedestalPosition;
        private CheckBox chkPreviewSliceInfo;
        private TableLayoutPanel m_SliceInfoPanel;
        /// <summary>
        /// Value labels of the slice table, one for each SliceInfoType member after the first; row
        /// i belongs to the member whose value is i + 1.
        /// </summary>
        private Label[] m_SliceInfoValues;

        public HyPreviewProperty()
        {
            InitializeComponent();
            Title = "Model Image";
        }

        #region Model
        public void ResetProperty()
        {
            m_CurrentModel = null;
            // This also disposes the image on show, since SetImage frees the one it replaces.
            SetImage(null);
            m_LblModelInfo.Text = string.Empty;
            // With no current model, this also disables the use check box and clears the position.
            ShowPedestal(null);
        }

        /// <summary>
        /// Name and size of the model; null clears them.
        /// </summary>
        public void RefreshProperty(Hy3DPrintModel oPrintModel)
        {
            // Two lines: the name, then width x depth x height to two decimals, such as 20.00 x
            // 20.00 x 10.00 mm.
            m_LblModelInfo.Text = (oPrintModel == null) ? string.Empty :
                string.Format("{0}\r\n{1:0.00} x {2:0.00} x {3:0.00} mm", oPrintModel.Name, oPrintModel.Width, oPrintModel.Depth, oPrintModel.Height);
        }

        /// <summary>
        /// Shows the image the 3D view captured of the model (its bitStream); none is blank.
        /// </summary>
        public void UpdatePreview(Hy3DPrintModel oPrintModel)
        {
            // The bytes are copied into a new stream that is left open, because a Bitmap read from
            // a stream needs that stream for its whole lifetime.
            SetImage((oPrintModel == null || oPrintModel.bitStream == null) ? null : new Bitmap(new MemoryStream(oPrintModel.bitStream.ToArray())));
        }

        /// <summary>
        /// The model the pedestal setting works on; null when nothing is selected.
        /// </summary>
        public void UpdateState(Hy3DPrintModel oPrintModel)
        {
            m_CurrentModel = oPrintModel;
            Hy3DPedestal oPedestal = null;
            if (oPrintModel != null)
            {
                // Only the first pedestal child counts; a model without one leaves oPedestal null,
                // which turns the fields off in ShowPedestal.
                foreach (Hy3DModel oChild in oPrintModel.GetChildList())
                {
                    if (oChild is Hy3DPedestal)
                    {
                        oPedestal = (Hy3DPedestal)oChild;
                        break;
                    }
                }
                // The setting acts on the stage manager's stage, which a model's selection cleared:
                // it tracks the one shown, as AddStage does, neither selected nor coloured.
                HyStageManager.GetInstance().m_CurrentStage = oPedestal;
            }
            // A null model skips the stage manager, so its current stage is left as it was.
            ShowPedestal(oPedestal);
        }

        private void SetImage(Image oImage)
        {
            // The previous image is disposed before the new one is set, so every image passed in
            // belongs to this panel from then on.
            if (m_PreviewImage.Image != null)
            {
                m_PreviewImage.Image.Dispose();
            }
            m_PreviewImage.Image = oImage;
        }
        #endregion

        #region Pedestal
        public void SetPedistalSettingEnable(bool bEnable)
        {
            if (InvokeRequired)
            {
                // BeginInvoke re-runs the call on the UI thread without waiting for it.
                BeginInvoke(new Action<bool>(SetPedistalSettingEnable), bEnable);
                return;
            }
            chkPreviewPedestal.Enabled = bEnable;
            m_PedestalPanel.Enabled = bEnable;
        }

        public void UpdatePedestalPosition(Hy3DPedestal oPedestal)
        {
            lblPedestalPosition.Text = string.Format("X {0:0.00}  Y {1:0.00}", oPedestal.Position.X, oPedestal.Position.Y);
        }

        /// <summary>
        /// Pedestal size and height fields from the pedestal given; other models are skipped.
        /// </summary>
        public void UpdateSize(Hy3DPrintModel oPrintModel)
        {
            Hy3DPedestal oPedestal = oPrintModel as Hy3DPedestal;
            if (oPedestal == null)
            {
                return;
            }
            // Raised while the fields are written, so OnPedestalSizeChanged ignores the
            // ValueChanged events this causes instead of sending a size command back.
            m_bSkipEvent = true;
            UpdateNumbericComponent(udPedestalSize, oPedestal.StageSize);
            UpdateNumbericComponent(udPedestalHeight, oPedestal.Height);
            m_bSkipEvent = false;
        }

        private void ShowPedestal(Hy3DPedestal oPedestal)
        {
            m_bSkipEvent = true;
            // The use box needs a model to add a pedestal to, while the fields need an existing
            // pedestal.
            chkPedestalUse.Enabled = (m_CurrentModel != null);
            chkPedestalUse.Checked = (oPedestal != null);
            udPedestalSize.Enabled = udPedestalHeight.Enabled = (oPedestal != null);
            if (oPedestal != null)
            {
                // The type index is the polygon count's position in this list; a count not in it
                // gives -1, which falls back to 0. For example, 8 selects index 2 and 5 selects
                // index 0.
                m_CBPedestalType.SelectedIndex = Math.Max(0, Array.IndexOf(new int[] { 4, 6, 8, 60 }, oPedestal.PolygonCount));
                UpdateSize(oPedestal);
                UpdatePedestalPosition(oPedestal);
            }
            else
            {
                // Without a pedestal, the combo shows the stage manager's current type.
                m_CBPedestalType.SelectedIndex = (int)HyStageManager.GetInstance().CurrentType;
                lblPedestalPosition.Text = string.Empty;
            }
            m_bSkipEvent = false;
        }

        private void OnPedestalExpand(object sender, EventArgs e)
        {
            // Stored in the base class flag before resizing, so the height chosen on resize
            // includes or leaves out this section.
            SupportExpended = chkPreviewPedestal.Checked;
            m_PedestalPanel.Visible = SupportExpended;
            ApplyHeight();
            // The expanded state goes out as the stage editor's new state, so closing the section
            // also leaves the editor.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_STAGE_EDITOR_UPDATE, SupportExpended);
        }

        private void OnPedestalUseChanged(object sender, EventArgs e)
        {
            if (m_bSkipEvent)
            {
                return;
            }
            // The stage manager adds or removes the stage; UpdateState then reads the model's
            // children again so the fields show the result.
            HyStageManager.GetInstance().ExecuteCheckAction(chkPedestalUse.Checked);
            UpdateState(m_CurrentModel);
        }

        private void OnPedestalTypeChanged(object sender, EventArgs e)
        {
            if (m_bSkipEvent)
            {
                return;
            }
            HyStageManager oStageManager = HyStageManager.GetInstance();
            // Carries the stage, its old type and the new one; the index is cast to HyStageType,
            // so the items must stay in Enum.GetNames order.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_STAGE_TYPE_CHANGED,
                oStageManager.CurrentStage, oStageManager.CurrentType, (HyStageType)m_CBPedestalType.SelectedIndex);
        }

        /// <summary>
        /// A typed value is sent at once; a held spinner starts a drag that OnMouseMove
        /// continues and OnMouseUp sends as one change. Mono's spinner repeats until it sees its
        /// own button come up, which the form's capture keeps from it: there a spinner step is
        /// sent at once too, and a held one repeats.
        /// </summary>
        private void OnPedestalSizeChanged(object sender, EventArgs e)
        {
            Hy3DPedestal oPedestal = HyStageManager.GetInstance().CurrentStage;
            // Also ignored while the model list updates, while a drag holds the capture (so
            // spinner repeats during a drag are dropped), and when there is no current stage.
            if (m_bSkipEvent || m_FrmModelList.IsUpdate || m_FrmModelList.Capture || oPedestal == null)
            {
                return;
            }
            // Size in X and height in Y, taken before the field's new value reaches the stage.
            RHVector3 oPrevSize = new RHVector3(oPedestal.StageSize, oPedestal.Height, 0);
            // A held left button on Windows means the spinner is pressed, which starts a drag
            // instead of sending a command for each step.
            if ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left && Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                m_DragField = (NumericUpDown)sender;
                m_DragStartSize = oPrevSize;
                m_nPrevY = -1;
                // Capture on the model list form routes the following moves and the release there,
                // and the check above keeps further spinner changes out.
                m_FrmModelList.Capture = true;
                // The first step shows on the stage at once; no command is sent until the release.
                HyStageManager.GetInstance().UpdateSize(FieldSize());
                return;
            }
            // Typed values and Mono spinner steps go out at once with the old and new size.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_STAGE_SIZE_CHANGED, oPedestal, oPrevSize, FieldSize());
        }

        private RHVector3 FieldSize()
        {
            return new RHVector3((float)udPedestalSize.Value, (float)udPedestalHeight.Value, 0);
        }

        public void OnMouseMove(object sender, MouseEventArgs e)
        {
            // Mouse events outside a drag do nothing.
            if (m_DragField == null)
            {
                return;
            }
            // The first move after a drag starts only records the position.
            if (m_nPrevY != -1)
            {
                // Upward movement grows the value, one increment per pixel.
                decimal dValue = m_DragField.Value + (m_nPrevY - e.Y) * m_DragField.Increment;
                // Moving from Y 100 to 95 with an increment of 0.1 adds 0.5. The result is clamped
                // because NumericUpDown rejects a value outside its range, and the flag keeps this
                // write from starting a new drag.
                m_bSkipEvent = true;
                m_DragField.Value = Math.Max(m_DragField.Minimum, Math.Min(m_DragField.Maximum, dValue));
                m_bSkipEvent = false;
                // Updates the stage live and forces a redraw; the command is sent only by
                // OnMouseUp.
                HyStageManager.GetInstance().UpdateSize(FieldSize());
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_SETFORCEREFRESH);
            }
            m_nPrevY = e.Y;
        }

        public void OnMouseUp(object sender, MouseEventArgs e)
        {
            Hy3DPedestal oPedestal = HyStageManager.GetInstance().CurrentStage;
            if (m_DragField != null && oPedestal != null)
            {
                // One command covers the whole drag, from the size at its start to the final field
                // values, so the drag counts as a single change.
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_STAGE_SIZE_CHANGED, oPedestal, m_DragStartSize, FieldSize());
            }
            // Cleared even when there is no stage, so later moves do nothing.
            m_DragField = null;
        }
        #endregion

        #region Slice information
        /// <summary>
        /// One row per SliceInfoType; SLICE_INFO_INITIALIZE empties them all. The time comes in
        /// seconds and the material as "length(mm),diameter,density".
        /// </summary>
        public void UpdateSliceInfo(SliceInfoType eType, string strValue)
        {
            if (InvokeRequired)
            {
                // Slice figures can arrive from other threads; BeginInvoke moves the call to the
                // UI thread.
                BeginInvoke(new Action<SliceInfoType, string>(UpdateSliceInfo), eType, strValue);
                return;
            }
            switch (eType)
            {
                case SliceInfoType.SLICE_INFO_INITIALIZE:
                    foreach (Label oLabel in m_SliceInfoValues)
                    {
                        oLabel.Text = string.Empty;
                    }
                    return;
                case SliceInfoType.SLICE_INFO_ESTIMATED_TIME:
                    {
                        int nSeconds = 0;
                        HyConvert.TryParse(strValue, out nSeconds);
                        // The parsed seconds become a time string; 3725 is 1 h 2 min 5 s before
                        // WinUtil formats it.
                        strValue = WinUtil.ConvertTimeSpanToTimeString(TimeSpan.FromSeconds(nSeconds), true);
                    }
                    break;
                case SliceInfoType.SLICE_INFO_METERIAL_LENGTH:
                    {
                        string[] arrValue = strValue.Split(',');
                        // Input without exactly three parts is shown as received.
                        if (arrValue.Length == 3)
                        {
                            float fLength = 0, fDiameter = 0, fDensity = 0;
                            HyConvert.TryParse(arrValue[0], out fLength);
                            HyConvert.TryParse(arrValue[1], out fDiameter);
                            HyConvert.TryParse(arrValue[2], out fDensity);
                            // Length goes from millimetres to metres, and the diameter is scaled
                            // the same way and halved to a radius. The weight is cylinder volume
                            // times density times 1,000,000, so 1000,1.75,1.24 shows 1.00 m / 2.98
                            // g.
                            double dLength = fLength / 1000.0;
                            double dRadius = (fDiameter / 1000.0) / 2.0;
                            strValue = string.Format("{0:0.00} m / {1:0.00} g", dLength, Math.PI * dRadius * dRadius * dLength * fDensity * 1000000.0);
                        }
                    }
                    break;
            }
            // The row is the enum value minus one, matching the table built without the first
            // member; other types show their value unchanged.
            m_SliceInfoValues[(int)eType - 1].Text = strValue;
        }

        private void OnSliceInfoExpand(object sender, EventArgs e)
        {
            SliceInformationExpended = chkPreviewSliceInfo.Checked;
            m_SliceInfoPanel.Visible = SliceInformationExpended;
            // Same resize path as the pedestal section, but with no editor to notify.
            ApplyHeight();
        }
        #endregion

        /// <summary>
        /// HyBaseProperty's resize handler picks the height from the two expand flags; any height
        /// change of an open panel triggers it.
        /// </summary>
        private void ApplyHeight()
        {
            if (ControlState)
            {
                SetHeight(Height + 1);
            }
        }

        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            HyLanguageManager oManager = HyLanguageManager.GetInstance();
            Title = oManager.GetText("HyPreviewPropertyTitle");
            foreach (CheckBox oCheck in new CheckBox[] { chkPreviewPedestal, chkPedestalUse, chkPreviewSliceInfo })
            {
                oCheck.Text = oManager.GetText(oCheck.Name);
            }
            foreach (Control oControl in m_PedestalPanel.Controls)
            {
                // The position label is skipped because it holds coordinates, not a caption.
                if (oControl is Label && oControl != lblPedestalPosition)
                {
                    oControl.Text = oManager.GetText(oControl.Name);
                }
            }
            for (int i = 0; i < m_SliceInfoValues.Length; i++)
            {
                // Column 0 holds the name labels, whose Name is the enum member used as the text
                // key.
                Control oName = m_SliceInfoPanel.GetControlFromPosition(0, i);
                oName.Text = oManager.GetText(oName.Name);
            }
            // The selection is kept across the rebuild, or becomes the first type if there was
            // none; items come in Enum.GetNames order, so indexes still match HyStageType.
            int nType = m_CBPedestalType.SelectedIndex;
            m_CBPedestalType.Items.Clear();
            foreach (string strType in Enum.GetNames(typeof(HyStageType)))
            {
                m_CBPedestalType.Items.Add(oManager.GetText(strType));
            }
            // The flag stops the restored selection from sending a type change.
            m_bSkipEvent = true;
            m_CBPedestalType.SelectedIndex = Math.Max(0, nType);
            m_bSkipEvent = false;
        }

        #region IHyProperty
        public void SetPropertyState(bool bState)
        {
            SetPropertyState(m_Content, bState);
        }

        void IHyProperty.OnExtendableClicked()
        {
            // Toggles: each header click flips the current open state of the content.
            SetPropertyState(m_Content, !ControlState);
        }
        #endregion

        /// <summary>
        /// Builds the controls in code. The pedestal panel has four 25 px rows, with labels at x 10
        /// and fields at x 130. The slice table has two columns of 19 px rows. All sections are
        /// docked into m_Content. Caption labels start as their name after the 11-character
        /// lblPedestal prefix, such as Size, until UpdateLanguage replaces them.
        /// </summary>
        private void InitializeComponent()
        {
            m_Content = new Panel();
            m_PreviewImage = new PictureBox();
            m_LblModelInfo = new Label();
            chkPreviewPedestal = new CheckBox();
            m_PedestalPanel = new Panel();
            chkPedestalUse = new CheckBox();
            m_CBPedestalType = new ComboBox();
            udPedestalSize = new HyNumericUpDown();
            udPedestalHeight = new HyNumericUpDown();
            lblPedestalPosition = new Label();
            chkPreviewSliceInfo = new CheckBox();
            m_SliceInfoPanel = new TableLayoutPanel();
            SuspendLayout();

            m_PreviewImage.Name = "m_PreviewImage";
            m_PreviewImage.SizeMode = PictureBoxSizeMode.Zoom;
            m_LblModelInfo.Name = "m_LblModelInfo";
            m_LblModelInfo.Height = 36;
            m_LblModelInfo.TextAlign = ContentAlignment.MiddleCenter;
            chkPreviewPedestal.Name = "chkPreviewPedestal";
            chkPreviewPedestal.Text = "Pedestal";
            chkPreviewPedestal.CheckedChanged += new EventHandler(OnPedestalExpand);
            chkPreviewSliceInfo.Name = "chkPreviewSliceInfo";
            chkPreviewSliceInfo.Text = "Slice information";
            chkPreviewSliceInfo.CheckedChanged += new EventHandler(OnSliceInfoExpand);

            // Pedestal setting: four rows of 25 px.
            chkPedestalUse.Name = "chkPedestalUse";
            chkPedestalUse.Text = "Use pedestal";
            chkPedestalUse.SetBounds(10, 0, 200, 25);
            chkPedestalUse.CheckedChanged += new EventHandler(OnPedestalUseChanged);
            lblPedestalPosition.SetBounds(210, 0, 200, 25);
            m_CBPedestalType.DropDownStyle = ComboBoxStyle.DropDownList;
            m_CBPedestalType.Items.AddRange(Enum.GetNames(typeof(HyStageType)));
            m_CBPedestalType.SelectedIndexChanged += new EventHandler(OnPedestalTypeChanged);
            string[] arrNames = { "lblPedestalType", "lblPedestalSize", "lblPedestalHeight" };
            Control[] arrFields = { m_CBPedestalType, udPedestalSize, udPedestalHeight };
            for (int i = 0; i < arrFields.Length; i++)
            {
                Label oLabel = new Label();
                oLabel.Name = arrNames[i];
                oLabel.Text = arrNames[i].Substring(11);
                oLabel.SetBounds(10, 25 * (i + 1), 120, 25);
                arrFields[i].SetBounds(130, 25 * (i + 1) + 1, 150, 23);
                m_PedestalPanel.Controls.Add(oLabel);
                m_PedestalPanel.Controls.Add(arrFields[i]);
            }
            udPedestalSize.DecimalPlaces = udPedestalHeight.DecimalPlaces = 2;
            udPedestalSize.Increment = udPedestalHeight.Increment = 0.1M;
            udPedestalSize.Minimum = udPedestalHeight.Minimum = 0.1M;
            udPedestalSize.Maximum = udPedestalHeight.Maximum = 300;
            udPedestalSize.ValueChanged += new EventHandler(OnPedestalSizeChanged);
            udPedestalHeight.ValueChanged += new EventHandler(OnPedestalSizeChanged);
            m_PedestalPanel.Controls.Add(chkPedestalUse);
            m_PedestalPanel.Controls.Add(lblPedestalPosition);
            m_PedestalPanel.Height = 100;
            m_PedestalPanel.Visible = false;

            // Slice information: one row per SliceInfoType after INITIALIZE.
            string[] arrInfo = Enum.GetNames(typeof(SliceInfoType));
            m_SliceInfoValues = new Label[arrInfo.Length - 1];
            m_SliceInfoPanel.ColumnCount = 2;
            m_SliceInfoPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45));
            m_SliceInfoPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55));
            for (int i = 0; i < m_SliceInfoValues.Length; i++)
            {
                Label oName = new Label();
                oName.Name = arrInfo[i + 1];
                oName.Text = arrInfo[i + 1];
                oName.Dock = DockStyle.Fill;
                m_SliceInfoValues[i] = new Label();
                m_SliceInfoValues[i].Dock = DockStyle.Fill;
                m_SliceInfoPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 19));
                m_SliceInfoPanel.Controls.Add(oName, 0, i);
                m_SliceInfoPanel.Controls.Add(m_SliceInfoValues[i], 1, i);
            }
            m_SliceInfoPanel.Height = 19 * m_SliceInfoValues.Length;
            m_SliceInfoPanel.Visible = false;

            // Docked to the bottom, the last listed lowest; the image fills what is left above them,
            // so the sections stay inside the panel's fixed height whatever the font scaling.
            Control[] arrControls = { m_PreviewImage, m_LblModelInfo, chkPreviewPedestal, m_PedestalPanel, chkPreviewSliceInfo, m_SliceInfoPanel };
            foreach (Control oControl in arrControls)
            {
                oControl.Dock = (oControl == m_PreviewImage) ? DockStyle.Fill : DockStyle.Bottom;
                oControl.ForeColor = Color.White;
                if (oControl is CheckBox)
                {
                    oControl.Height = 28;
                    oControl.Padding = new Padding(10, 0, 0, 0);
                }
                m_Content.Controls.Add(oControl);
            }
            m_Content.Dock = DockStyle.Fill;
            Controls.Add(m_Content);
            m_Content.BringToFront();

            Name = "HyPreviewProperty";
            Size = new Size(403, 400);
            ResumeLayout(false);
        }
    }
}
