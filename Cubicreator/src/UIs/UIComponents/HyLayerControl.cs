/*
 * Draws a vertical layer slider with per-layer control markers into an off-screen bitmap and lets
 * the user pick a layer with keys, the wheel, by dragging the thumb, or by dragging a marker
 * group. Geometry flows one way: OnResize sizes the drawing panel and bitmap, UpdateComponent
 * derives the track, thumb, label and marker rectangles from that size and from MaxValue and
 * CurrentValue, RefreshContent paints them into the bitmap, and OnPaint copies the bitmap onto the
 * control. Every layer change goes through SetLayerStep, which clamps the value, computes the
 * printed height, redraws, and can announce the change through HyCommandManager. Marker data lives
 * in the HyLayerControlManager singleton; the add, remove and value buttons edit it, and the
 * control redraws when the manager raises LayerDataChangeEvent. In G-code mode the editor panels
 * are removed and the drawing fills the whole control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.ComponentModel;

using Cubicreator.ThirdParty.Util;
using Cubicreator.UICore;
using Cubicreator.Engine3D.Model3D;
using Velvovik.WinFormsUI.Profile;


namespace Cubicreator.UIs.UIComponents
{
    /// <summary>
    /// Layer numbers map linearly onto the track, with 0 at the track bottom and MaxValue at the
    /// top. Drawing, marker placement and CalcCurrentValue all use the same scale of
    /// TrackBase.Height / MaxValue pixels per layer.
    /// </summary>
    public class HyLayerControl : UserControl
    {
        //layer control UI
        static int TRACK_LINE_WIDTH              = 10;
        /// <summary>
        /// The track base starts this far below the drawing top and ends twice this far above its
        /// bottom: once from m_TrackHeight and once more from the base height.
        /// </summary>
        static int TRACK_LINE_PADDING_V          = 20;
        /// <summary>
        /// Starting value only. UpdateComponent overwrites this static with the drawing width minus
        /// TRACK_RIGHT_MARGIN, and because it is static, every instance of the control shares the
        /// new value.
        /// </summary>
        static int TRACK_LINE_PADDING_H          = 80;

        static int TRACK_STEP_WUDTH              = TRACK_LINE_WIDTH;
        static int TRACK_STEP_HEIGHT             = 3;
        /// <summary>
        /// Ticks are 3 pixels high with a 6-pixel gap, so DrawTrack moves up 9 pixels per tick.
        /// </summary>
        static int TRACK_STEP_PADDING            = TRACK_STEP_HEIGHT * 2;

        static int TRACK_THUMB_MARGINE           = 3;

        static int TRACK_TEXT_MARGINE            = 5;
        static int TRACK_TEXT_HEIGHT             = 20;

        /// <summary>
        /// The wheel and the left/right keys move 3 layers, the page keys move 10, and up/down and
        /// plus/minus move 1.
        /// </summary>
        static int TRACK_WHEEL_STEP              = 3;
        static int TRACK_LARGE_STEP              = 10;
        static int TRACK_NORMAL_STEP             = TRACK_WHEEL_STEP;
        static int TRACK_SMALL_STEP              = 1;

        static int TRACK_ITEM_GROUP_MARGINE      = 5;
        /// <summary>
        /// Evaluated once when the class is initialized, from the starting padding of 80: 80 - 5 *
        /// 2 = 70 pixels. Later writes to TRACK_LINE_PADDING_H do not change it.
        /// </summary>
        static int TRACK_ITEM_GROUP_WIDTH        = TRACK_LINE_PADDING_H - TRACK_ITEM_GROUP_MARGINE * 2;
        static int TRACK_ITEM_GROUP_HEIGHT       = 20;
        /// <summary>
        /// Inset inside a group box around each item icon, applied on every side.
        /// </summary>
        static int TRACK_ITEM_PADDING            = 3;

        /// <summary>
        /// Room to the right of the track start for the thumb, the ticks and the value labels. With
        /// a 244-pixel-wide drawing the track starts at x = 134.
        /// </summary>
        static int TRACK_RIGHT_MARGIN            = 110;

        /// <summary>
        /// Off-screen buffer the size of m_Drawing. OnResize creates it, RefreshContent paints into
        /// it and OnPaint copies it to the screen. It stays null, and nothing is drawn, until a
        /// resize with a positive size.
        /// </summary>
        private Bitmap   m_Bitmap;

        /// <summary>
        /// Drawing height minus the top and bottom padding. The track base is a further
        /// TRACK_LINE_PADDING_V shorter.
        /// </summary>
        private int      m_TrackHeight;

        /// <summary>
        /// Lower clamp for layer values. The constructor sets it to 1.
        /// </summary>
        private int      m_MinValue;
        /// <summary>
        /// Selected layer, kept within m_MinValue..MaxValue by _SetLayerStep.
        /// </summary>
        private int      m_CurrentValue;
        private int      m_MaxValue;

        /// <summary>
        /// Printed height of the selected layer, derived in _SetLayerStep. UpdateLayerStep converts
        /// it back to a layer.
        /// </summary>
        private float    m_CurrentHeight;
        private float    m_MaxHeight;
        /// <summary>
        /// Thickness used for the height calculation in G-code mode only; otherwise the print
        /// settings' thickness applies.
        /// </summary>
        private float    m_LayerThickness;
        /// <summary>
        /// Marker group at the selected layer, or null. _SetLayerStep clears it and
        /// DrawControlItems finds it again during the redraw; the property editor and the remove
        /// and value buttons read it afterwards.
        /// </summary>
        private HyLayerControlGroupData          m_CurrentLayerItem;

        /// <summary>
        /// NONE, MOVE while the pointer hovers over the thumb, or DOWN while the thumb is being
        /// dragged. Any state other than NONE draws the thumb highlighted.
        /// </summary>
        private HyTouchState    m_ThumbState;
        private bool            m_IsGCodeSliceState = false;

        /// <summary>
        /// Marker group being dragged between mouse down and mouse up; null when no group drag is
        /// active.
        /// </summary>
        private HyLayerControlBase m_PickedGroup = null;

        public bool IsGCodeSliceState
        {
            get { return m_IsGCodeSliceState; }
            // Setting this performs the whole mode switch, not just the flag change.
            set { SetGCodeSliceMode(value); }
        }

        public float LayerThickness
        {
            get { return m_LayerThickness; }
            set { m_LayerThickness = value; }
        }

        /// <summary>
        /// Layout rectangles in drawing-panel coordinates, all rebuilt by UpdateComponent and only
        /// read by the draw and hit-test methods.
        /// </summary>
        private Rectangle m_DrawingArea = new Rectangle();
        private Rectangle m_TrackBase   = new Rectangle();
        private Rectangle m_TrackBottom = new Rectangle();
        private Rectangle m_TrackTop    = new Rectangle();
        private Rectangle m_TrackThumb  = new Rectangle();

        private RectangleF m_TrackMaxValue = new RectangleF();
        private RectangleF m_TrackCurrentValue = new RectangleF();

        /// <summary>
        /// Layer control icons keyed by file name without extension, filled by SetImageList.
        /// </summary>
        Dictionary<string, Image> m_DicImage;
        /// <summary>
        /// Press point in drawing coordinates. OnMouseMove measures the group-drag dead zone from
        /// it.
        /// </summary>
        private Point m_PrevPick = new Point(0, 0);
        #region constructor destructor

        private System.ComponentModel.IContainer components = null;
        private Panel m_ControlEditor;
        private Panel m_PropertyEditor;
        private HyImageButton m_BtnValueChange;

        private TextBox m_ValueInput;
        private Label lblHyLayerControlPropertyTitle;
        private Panel m_Drawing;
        private HyImagedComboBox m_CBProperty;
        private HyImageButton m_BtnAdd;
        private HyImageButton m_btnRemove;



        public HyLayerControl()
            : base()
        {
            // The designer builds the child panels first, because the style setup and the rest of
            // the constructor use them.
            InitializeComponent();
            InitializeControlStyle();
            SetImageList();

            m_MinValue = 1;

            // Collapses the property editor. OnResize subtracts its height, so the drawing panel
            // starts right under the control editor.
            m_PropertyEditor.Height = 0;

            // The button text is looked up with the button's control name as the language key.
            m_BtnValueChange.Text = HyLanguageManager.GetInstance().GetText(m_BtnValueChange.Name);

            m_CurrentLayerItem = null;
        }

        public void InitializeItem()
        {


            // Adds the pause entry and selects it. Combo indices are later cast straight to
            // HyLayerControlType, so entries must follow the enum order. The icon key must be
            // among the loaded images.
            m_CBProperty.Items.Add(new ComboBoxItem(HyLanguageManager.GetInstance().GetText("m_CBProperty_Pause"), m_DicImage["layercontrol_stop_c"]));
            m_CBProperty.SelectedIndex = 0;
        }


        private void SetImageList()
        {
            // Loads every file in <startup>/<icon dir>/etc/layercontrol. If the folder is missing
            // the dictionary stays empty, but the draw methods and InitializeItem index it with
            // fixed keys, so those files must be present. Two files with the same base name and
            // different extensions would make Add throw.
            string strPath = Path.Combine(Application.StartupPath, HyMiretoConstant.RESOURCE_ICON_DIR);
            strPath = Path.Combine(strPath, "etc");
            strPath = Path.Combine(strPath, "layercontrol");

            m_DicImage = new Dictionary<string, Image>();
            if (!Directory.Exists(strPath))
            {
                return;
            }

            foreach (string strImgName in Directory.GetFiles(strPath))
            {
                Image oImg = Image.FromFile(strImgName);

                m_DicImage.Add(
                       Path.GetFileNameWithoutExtension(strImgName),
                       oImg);


            }

        }

        /// <summary>
        /// Switches between the editing layout and G-code mode. Layout stays suspended while the
        /// panels are added or removed and the title changes, and OnResize recomputes the drawing
        /// area for the new panel set before layout resumes.
        /// </summary>
        public void SetGCodeSliceMode(bool bValue)
        {
            SuspendLayout();
            m_IsGCodeSliceState = bValue;

            if (!bValue)
            {
                // The Contains check keeps the panels from being added twice when the mode is set
                // to its current value.
                if (!Controls.Contains(m_ControlEditor))
                {
                    Controls.Add(m_ControlEditor);
                    Controls.Add(m_PropertyEditor);
                }

            }
            else
            {
                if (Controls.Contains(m_ControlEditor))
                {
                    Controls.Remove(m_ControlEditor);
                    Controls.Remove(m_PropertyEditor);
                }
            }

            if (bValue)
            {
                Text = HyLanguageManager.GetInstance().GetText("HyFrmLayerControl_GcodeModeTitle");
            }
            else
            {
                Text = HyLanguageManager.GetInstance().GetText("HyFrmLayerControlTitle");
            }

            // Called directly with null arguments: the control's size has not changed, only the
            // space the editor panels take up.
            OnResize(null, null);

            ResumeLayout();
        }

        private void InitializeControlStyle()
        {
            // UserPaint with AllPaintingInWmPaint, together with the empty OnPaintBackground,
            // keeps all drawing in OnPaint from the bitmap. ResizeRedraw repaints after every
            // resize.
            SetStyle(
                        ControlStyles.UserPaint |
                        ControlStyles.ResizeRedraw |
                        ControlStyles.AllPaintingInWmPaint, true);

            // mouse event
            MouseWheel += new MouseEventHandler(OnMouseWheel);
            MouseDown += new MouseEventHandler(OnMouseDown);
            MouseMove += new MouseEventHandler(OnMouseMove);
            MouseUp += new MouseEventHandler(OnMouseUp);

            // Subscribes to a static manager event, so any change to layer data made through the
            // manager triggers a redraw here.
            HyLayerControlManager.LayerDataChangeEvent += new OnLayerDataChanged(OnLayerDataChanged);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics oGraphic = e.Graphics;
            {
                // Nothing is painted until the first resize creates the bitmap. It is drawn at the
                // panel's location because every layout rectangle is in panel coordinates.
                if (m_Bitmap != null)
                {
                    oGraphic.DrawImage(m_Bitmap, m_Drawing.Location.X, m_Drawing.Location.Y);

                }
            }

        }

        /// <summary>
        /// Recomputes the changed group's box, written back through ref, and the changed item's
        /// icon slot, then repaints. A null data argument still forces a full repaint.
        /// </summary>
        private void OnLayerDataChanged(object sendr, ref RectangleF oBounds, HyLayerControlData oData)
        {
            if (oData != null)
            {
                UpdateLayerControlRect(ref oBounds, oData.LayerIndex);
                UpdateControlData(oData);
            }
            RefreshContent();
            Invalidate();
        }

        /// <summary>
        /// Shows the value stored for this type in the current group. If the group has no such
        /// item, it shows a default: 1 for pause, 100 for fan speed, and the temperatures from the
        /// print settings. The title reads "Layer:&lt;index&gt;::&lt;localized type name&gt;".
        /// </summary>
        private void UpdatePropertyValue(HyLayerControlType eType, int nLayerIndex)
        {
            string strValue = "";
            if (m_CurrentLayerItem != null)
            {
                // ListData is indexed by the numeric type value and holds null for an absent type.
                HyLayerControlData oData = m_CurrentLayerItem.ListData[(int)eType];
                if (oData != null)
                {
                    strValue = oData.Value.ToString();
                }
            }

            if (string.IsNullOrEmpty(strValue))
            {
                switch (eType)
                {
                    case HyLayerControlType.HY_LAYER_CONTROL_TYPE_PAUSE:
                        strValue = "1";
                        break;
                    case HyLayerControlType.HY_LAYER_CONTROL_TYPE_FAN_SPEED:
                        strValue = "100";
                        break;
                    case HyLayerControlType.HY_LAYER_CONTROL_TYPE_BED_TEMP:
                        float fBedTemp = HyPrintSettingManager.GetInstance().BedTemp;
                        strValue = fBedTemp.ToString();
                        break;
                    case HyLayerControlType.HY_LAYER_CONTROL_TYPE_EXTRUDE1_TEMP:
                        float fExtruderTemp = HyPrintSettingManager.GetInstance().LeftExtruder_Temp;
                        strValue = fExtruderTemp.ToString();
                        break;
                    case HyLayerControlType.HY_LAYER_CONTROL_TYPE_EXTRUDE2_TEMP:
                        strValue = (HyPrintSettingManager.GetInstance().LeftExtruder_Temp).ToString();
                        break;
                    default:
                        break;
                }
            }

            lblHyLayerControlPropertyTitle.Text = string.Format("Layer:{0}::{1}",
                                                                 nLayerIndex,
                                                                 HyLanguageManager.GetInstance().GetText( eType.ToString()),
                                                                 "");

            m_ValueInput.Text = strValue;
        }



        /// <summary>
        /// Places a 70 by 20 group box centered on the layer's track position. With track height
        /// 340, MaxValue 100, layer 50 and track bottom 360: 3.4 * 50 = 170, so Y = 360 - (int)(170
        /// + 10) = 180. With MaxValue 0 the box is centered on the track bottom.
        /// </summary>
        private void UpdateLayerControlRect(ref RectangleF oBounds, int nLayerIndex)
        {
            float nItemBottom = 0;
            if (MaxValue > 0)
            {
                nItemBottom = (m_TrackBase.Height / (float)MaxValue) * nLayerIndex;
            }

            oBounds.X = TRACK_ITEM_GROUP_MARGINE;
            oBounds.Y = m_TrackBase.Bottom - (int)(nItemBottom + TRACK_ITEM_GROUP_HEIGHT / 2);
            oBounds.Width = TRACK_ITEM_GROUP_WIDTH;
            oBounds.Height = TRACK_ITEM_GROUP_HEIGHT;

        }

        /// <summary>
        /// Places item icons side by side inside the group box. Each is (70 - 6) / 4 = 16 wide and
        /// 20 - 6 = 14 high, shifted 16 pixels per numeric type value. For type value 2, X = 5 + 3
        /// + 32 = 40, and Y is the group's Y plus 3.
        /// </summary>
        private void UpdateControlData(HyLayerControlData oData)
        {
            float nItemBottom = 0;
            if (MaxValue > 0)
            {
                nItemBottom = (m_TrackBase.Height / (float)MaxValue) * oData.LayerIndex;
            }

            oData.Bound.Width = (TRACK_ITEM_GROUP_WIDTH - TRACK_ITEM_PADDING * 2) / 4f;
            oData.Bound.Height = TRACK_ITEM_GROUP_HEIGHT - TRACK_ITEM_PADDING * 2;

            oData.Bound.X = TRACK_ITEM_GROUP_MARGINE + TRACK_ITEM_PADDING + (oData.Bound.Width) * (int)oData.Type;
            oData.Bound.Y = m_TrackBase.Bottom - (int)(nItemBottom + TRACK_ITEM_GROUP_HEIGHT / 2) + TRACK_ITEM_PADDING;

        }

        /// <summary>
        /// No background is painted; OnPaint draws only the bitmap.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        #endregion constructor destructor

        #region properties : CurrentValue MaxValue

        internal int CurrentValue
        {
            get { return m_CurrentValue; }
        }

        /// <summary>
        /// Performs the layer change on the UI thread; it is reached through SetLayerStep. UNKNOWN
        /// means the type selected in the combo box, whose index is cast straight to the enum.
        /// </summary>
        private void _SetLayerStep(int nValue, bool noti, HyLayerControlType eControlType)
        {
            if (eControlType == HyLayerControlType.HY_LAYER_CONTROL_TYPE_UNKNOWN)
            {
                eControlType = (HyLayerControlType)m_CBProperty.SelectedIndex;
            }

            // Clamps to [m_MinValue, MaxValue]. The minimum is checked last, so with MaxValue 0
            // the result is 1.
            if (nValue > MaxValue)
            {
                nValue =  MaxValue;
            }
            if (nValue < m_MinValue)
            {
                nValue = m_MinValue;
            }
            
            // G-code mode uses the LayerThickness property; otherwise the current print settings
            // decide. The same layer can therefore map to different heights in the two modes.
            float nLayerStep = m_IsGCodeSliceState ? LayerThickness : HyPrintSettingManager.GetInstance().LayerThickness;
            // Cleared before RefreshContent so that DrawControlItems picks up the group at the new
            // layer instead of keeping the previous one.
            m_CurrentLayerItem = null;
            m_CurrentValue  = nValue;
            // Layer n sits at the first layer's thickness plus (n - 1) normal layers. For example,
            // layer 10 with a 0.2 step and a 0.3 initial layer gives 9 * 0.2 + 0.3 = 2.1.
            m_CurrentHeight = (nValue-1) * nLayerStep + HyPrintSettingManager.GetInstance().InitialLayerThickness;

            UpdateComponent();
            RefreshContent();
            Invalidate();

            // Sent only when noti is true. It carries the new layer and the step used for its
            // height.
            if (noti)
            {
                HyCommandManager.GetInstance().NotifyCommand(this,
                                                             HyCommandType.CMD_LAYER_CONTROL_VLAUE_CHANGED,
                                                              m_CurrentValue,
                                                              nLayerStep);

            }

            // Runs after the redraw, so it sees the group that DrawControlItems just found.
            UpdatePropertyValue(eControlType, CurrentValue);
        }

        /// <summary>
        /// Keeps the current height rather than the layer number. The manager converts the height
        /// back to a layer, every group regenerates its thickness from the print settings' layer
        /// thickness, and then that layer is set and redrawn.
        /// </summary>
        internal void UpdateLayerStep(bool noti, HyLayerControlType eControlType  =  HyLayerControlType.HY_LAYER_CONTROL_TYPE_UNKNOWN)
        {
            int  nValue = HyLayerControlManager.HeightToLayer(m_CurrentHeight);
            foreach(HyLayerControlGroupData oItem in HyLayerControlManager.GetInstance())
            {
                oItem.GenerateThickness(HyPrintSettingManager.GetInstance().LayerThickness);
            }
            SetLayerStep(nValue, noti, eControlType);
        }

        internal void SetLayerStep(int nValue, bool noti, HyLayerControlType eControlType = HyLayerControlType.HY_LAYER_CONTROL_TYPE_UNKNOWN)
        {
            // When called off the UI thread, BeginInvoke queues _SetLayerStep and returns at once,
            // so the change is not yet applied when this method returns.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((Action< int,  bool,  HyLayerControlType>)_SetLayerStep,
                                    nValue,
                                   noti,
                                   eControlType);
                return;
            }
            _SetLayerStep(nValue, noti, eControlType);

        }

        internal int MaxValue
        {
            get { return m_MaxValue; }
            // Each set recomputes the layout and redraws. CurrentValue is not adjusted here; the
            // clamp applies on the next layer change.
            set
            {
                m_MaxValue = value;
                UpdateComponent();
                RefreshContent();
                Invalidate();
            }
        }

        internal float CurrentHeight
        {
            get { return m_CurrentHeight; }
        }

        internal float MaxHeight
        {
            get { return m_MaxHeight; }
            // Shown only in the top label. Setting it redraws.
            set 
            {
                m_MaxHeight = value;
                UpdateComponent();
                RefreshContent();
                Invalidate();
            }
        }
        #endregion properties

        /// <summary>
        /// Repaints the whole bitmap in this order so the markers land above the track and thumb.
        /// Does nothing until OnResize has created the bitmap, and only draws into it; callers
        /// follow with Invalidate to put it on screen.
        /// </summary>
        private void RefreshContent()
        {
            if (m_Bitmap == null) { return; }

            using (Graphics oGraphics = Graphics.FromImage(m_Bitmap))
            {
                oGraphics.Clear(HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR);

                DrawTrack(oGraphics);
                DrawThumb(oGraphics);
                DrawValu(oGraphics);
                DrawControlItems(oGraphics);
            }

        }

        /// <summary>
        /// Draws every group except the current one, then draws the current group highlighted last
        /// so it overlaps the others. Groups at layer 0 or below are skipped when they hold an
        /// extruder 1 temperature item. A group with one item is drawn as a single icon beside the
        /// track; larger groups are drawn as a box holding all their icons.
        /// </summary>
        private void DrawControlItems(Graphics oGraphic)
        {
            if (HyLayerControlManager.GetInstance().Count < 1) { return; }

            bool bHasFirstLayerItem;

            foreach (HyLayerControlGroupData oLayerItem in HyLayerControlManager.GetInstance())
            {
                if (oLayerItem != null)
                {
                    if (oLayerItem.LayerIndex <= 0)
                    {
                        bHasFirstLayerItem = false;
                        foreach (HyLayerControlData oControlItem in oLayerItem.ListData)
                        {
                            if (oControlItem != null && oControlItem.Type == HyLayerControlType.HY_LAYER_CONTROL_TYPE_EXTRUDE1_TEMP)
                            {
                                bHasFirstLayerItem = true;
                            }
                        }

                        if (bHasFirstLayerItem) { continue; }
                    }

                    // Deferred instead of drawn here; this is where m_CurrentLayerItem is found
                    // again after _SetLayerStep cleared it.
                    if (oLayerItem.LayerIndex == CurrentValue)
                    {
                        m_CurrentLayerItem = oLayerItem;
                        continue;
                    }
                    else if (oLayerItem.Count == 1)
                    {
                        DrawControlItemSingle(oGraphic, oLayerItem, false);
                    }
                    else
                    {
                        DrawControlItem(oGraphic, oLayerItem, false);
                    }
                }
            }

            if (m_CurrentLayerItem == null) { return; }

            if (m_CurrentLayerItem.Count == 1)
            {
                DrawControlItemSingle(oGraphic, m_CurrentLayerItem, true);
            }
            else
            {
                DrawControlItem(oGraphic, m_CurrentLayerItem, true);
            }
        }

        /// <summary>
        /// Draws the group's item as one icon whose right edge touches the track's left edge,
        /// vertically centered on the layer position. The current group uses the plain image and
        /// others the "_d" image. The group's Bound is replaced by the icon rectangle, so
        /// PickControl hit-tests the icon.
        /// </summary>
        private void DrawControlItemSingle(Graphics oGraphic, HyLayerControlGroupData oLayerItem, bool bCurrent)
        {
            HyLayerControlData oItem;

            foreach (HyLayerControlType eItemType in System.Enum.GetValues(typeof(HyLayerControlType)))
            {
                oItem = oLayerItem.ListData[(int)eItemType];
                if (oItem != null)
                {
                    Image oItemImage = null;
                    switch (eItemType)
                    {
                        case HyLayerControlType.HY_LAYER_CONTROL_TYPE_PAUSE:
                            if (bCurrent) { oItemImage = m_DicImage["layercontrol_stop_2"]; }
                            else { oItemImage = m_DicImage["layercontrol_stop_2_d"]; }
                            break;
                        case HyLayerControlType.HY_LAYER_CONTROL_TYPE_FAN_SPEED:
                            if (bCurrent) { oItemImage = m_DicImage["layercontrol_fanspeed_2"]; }
                            else { oItemImage = m_DicImage["layercontrol_fanspeed_2_d"]; }
                            break;
                        case HyLayerControlType.HY_LAYER_CONTROL_TYPE_BED_TEMP:
                            if (bCurrent) { oItemImage = m_DicImage["layercontrol_bedtemp_2"]; }
                            else { oItemImage = m_DicImage["layercontrol_bedtemp_2_d"]; }
                            break;
                        case HyLayerControlType.HY_LAYER_CONTROL_TYPE_EXTRUDE1_TEMP:
                            if (bCurrent) { oItemImage = m_DicImage["layercontrol_extrudetemp_2"]; }
                            else { oItemImage = m_DicImage["layercontrol_extrudetemp_2_d"]; }
                            break;
                        case HyLayerControlType.HY_LAYER_CONTROL_TYPE_EXTRUDE2_TEMP:
                            if (bCurrent) { oItemImage = m_DicImage["layercontrol_extrudetemp_2"]; }
                            else { oItemImage = m_DicImage["layercontrol_extrudetemp_2_d"]; }
                            break;
                    }

                    if (oItemImage != null)
                    {
                        RectangleF oGroupbound = new RectangleF();

                        UpdateLayerControlRect(ref oGroupbound, oLayerItem.LayerIndex);

                        oGroupbound.X = m_TrackBase.Left - oItemImage.Width;
                        // Centers the image on the box's middle. A box at Y 180 with height 20 has
                        // its middle at 190, so a 16-pixel icon starts at 182.
                        oGroupbound.Y = oGroupbound.Bottom - (oGroupbound.Height / 2) - (oItemImage.Height / 2f);
                        oGroupbound.Width = oItemImage.Width;
                        oGroupbound.Height = oItemImage.Height;

                        oLayerItem.Bound = oGroupbound;

                        oGraphic.DrawImage(oItemImage, oGroupbound);
                    }
                }
            }
        }

        /// <summary>
        /// Draws a multi-item group as a filled box with a connector line from its right edge to
        /// the track, then each present item's icon at the Bound set by UpdateControlData.
        /// Non-current groups get an outline and the "d_" images; the current group's outline color
        /// would match its fill, so it is skipped.
        /// </summary>
        private void DrawControlItem(Graphics oGraphic, HyLayerControlGroupData oLayerItem, bool bCurrent)
        {
            Color oBackColor = bCurrent ? HyMiretoConstant.Theme.TOOL_BAR_FONT_SELECTED_COLOR : HyMiretoConstant.Theme.TOOL_WINDOW_TITLE_COLOR;
            Color oItemColor = bCurrent ? HyMiretoConstant.Theme.TOOL_BAR_FONT_SELECTED_COLOR : Color.White;

            using (Brush oBackBrush = new SolidBrush(oBackColor))
            {
                oGraphic.FillRectangle(oBackBrush,
                                  oLayerItem.Bound.X,
                                  oLayerItem.Bound.Y,
                                  oLayerItem.Bound.Width,
                                  oLayerItem.Bound.Height);
            }
            if (bCurrent == false)
            {
                using (Pen oItemOutlinePen = new Pen(oItemColor))
                {
                    oGraphic.DrawRectangle(oItemOutlinePen,
                                           oLayerItem.Bound.X,
                                           oLayerItem.Bound.Y,
                                           oLayerItem.Bound.Width,
                                           oLayerItem.Bound.Height);
                }
            }
            using (Pen oItemOutlinePen = new Pen(oItemColor))
            {
                // The connector runs at the box's vertical middle and ends one pixel inside the
                // track's right edge.
                oGraphic.DrawLine(oItemOutlinePen,
                                   oLayerItem.Bound.Right,
                                    oLayerItem.Bound.Top + oLayerItem.Bound.Height / 2,
                                    m_TrackBase.Right - 1,
                                    oLayerItem.Bound.Top + oLayerItem.Bound.Height / 2
                                );
            }

            HyLayerControlData oItem;
            Image oItemImage;
            foreach (HyLayerControlType eItemType in System.Enum.GetValues(typeof(HyLayerControlType)))
            {
                oItem = oLayerItem.ListData[(int)eItemType];
                oItemImage = null;

                switch (eItemType)
                {
                    case HyLayerControlType.HY_LAYER_CONTROL_TYPE_PAUSE:
                        if (bCurrent) { oItemImage = m_DicImage["layercontrol_stop_c"]; }
                        else { oItemImage = m_DicImage["d_layercontrol_stop_c"]; }
                        break;
                    case HyLayerControlType.HY_LAYER_CONTROL_TYPE_FAN_SPEED:
                        if (bCurrent) { oItemImage = m_DicImage["layercontrol_fanspeed_c"]; }
                        else { oItemImage = m_DicImage["d_layercontrol_fanspeed_c"]; }


                        break;
                    case HyLayerControlType.HY_LAYER_CONTROL_TYPE_BED_TEMP:
                        if (bCurrent) { oItemImage = m_DicImage["layercontrol_bedtemp_c"]; }
                        else { oItemImage = m_DicImage["d_layercontrol_bedtemp_c"]; }

                        break;
                    case HyLayerControlType.HY_LAYER_CONTROL_TYPE_EXTRUDE1_TEMP:
                        if (bCurrent) { oItemImage = m_DicImage["layercontrol_extrudetemp_c"]; }
                        else { oItemImage = m_DicImage["d_layercontrol_extrudetemp_c"]; }

                        break;
                    case HyLayerControlType.HY_LAYER_CONTROL_TYPE_EXTRUDE2_TEMP:
                        if (bCurrent) { oItemImage = m_DicImage["layercontrol_extrudetemp_c"]; }
                        else { oItemImage = m_DicImage["d_layercontrol_extrudetemp_c"]; }

                        break;
                }
                // Only items present in the group are drawn, each at its own Bound.
                if (oItem != null)
                {
                    oGraphic.DrawImage(oItemImage, oItem.Bound.X, oItem.Bound.Y, oItem.Bound.Width, oItem.Bound.Height);
                }

            }
        }
        /// <summary>
        /// Fills the track bar, then draws ticks to its right every 9 pixels from the bottom until
        /// it passes the top. The spacing is fixed and does not follow MaxValue; a 340-pixel track
        /// gets 38 ticks.
        /// </summary>
        private void DrawTrack(Graphics oGraphic)
        {
            using (Brush oBrush = new SolidBrush(HyMiretoConstant.Theme.TOOL_WINDOW_TITLE_COLOR))
            {
                oGraphic.FillRectangle(oBrush, m_TrackBase);

                int nTrackStep = m_TrackBase.Bottom;
                while (nTrackStep > m_TrackBase.Top)
                {
                    // Ticks start 6 pixels right of m_TrackBottom's right edge, which is 20 pixels
                    // right of the track start.
                    oGraphic.FillRectangle(oBrush, new Rectangle(
                                                              m_TrackBottom.Right + TRACK_STEP_PADDING,
                                                              nTrackStep - TRACK_STEP_HEIGHT,
                                                              TRACK_STEP_WUDTH,
                                                              TRACK_STEP_HEIGHT
                                                              ));
                    nTrackStep -= (TRACK_STEP_HEIGHT + TRACK_STEP_PADDING);
                }
            }

        }
        /// <summary>
        /// The thumb is a triangle with its flat side facing the track and its tip pointing right
        /// at the layer position.
        /// </summary>
        private void DrawThumb(Graphics oGraphic)
        {
            Color oThumbColor = HyMiretoConstant.Theme.TOOL_WINDOW_TITLE_COLOR;
            if (m_ThumbState != HyTouchState.NONE)
            {
                oThumbColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_SELECTED_COLOR;
            }

            using (Brush oCurrentBrush = new SolidBrush(oThumbColor))
            {
                Point[] ptArr =
                { 
                    new Point(m_TrackThumb.X, m_TrackThumb.Y),
                    new Point(m_TrackThumb.Right, m_TrackThumb.Y + (m_TrackThumb.Height / 2)),
                    new Point(m_TrackThumb.X, m_TrackThumb.Bottom)
                };

                oGraphic.FillPolygon(oCurrentBrush, ptArr);
            }
        }
        /// <summary>
        /// Writes "height(layer)" with two decimals, for example "2.10(10)". The maximum goes at
        /// the track top and the current layer beside the thumb. The current label is skipped when
        /// it equals the maximum, since both would show the same text.
        /// </summary>
        private void DrawValu(Graphics oGraphic)
        {
            HyLayerControlManager oManager = HyLayerControlManager.GetInstance();

            using (Font oFont = new System.Drawing.Font(
                    HyFontManager.GetInstance().GetFontFamily(),
                    HyMiretoConstant.Theme.TOOL_BAR_FONT_SIZE_MEDIUM,
                    System.Drawing.FontStyle.Regular))
            using (Brush oCurrentBrush = new SolidBrush(HyMiretoConstant.Theme.TOOL_BAR_FONT_SELECTED_COLOR))
            {
                oGraphic.DrawString( String.Format("{0}({1})", m_MaxHeight.ToString("0.00") , m_MaxValue), 
                                   oFont,
                                   oCurrentBrush,
                                   m_TrackMaxValue);



                if (MaxValue != CurrentValue)
                {
                    oGraphic.DrawString(String.Format("{0}({1})", m_CurrentHeight.ToString("0.00"), m_CurrentValue), 
                                        oFont,
                                        oCurrentBrush,
                                        m_TrackCurrentValue);
                }


            }
        }

        /// <summary>
        /// Rebuilds the layout from the drawing panel's client size. The track starts at width -
        /// 110 (x = 134 for width 244), and its base runs from y = 20 with height H - 60 (340 for H
        /// 400). Must run before RefreshContent after any change to size, MaxValue, CurrentValue or
        /// marker data, because the draw methods only read these rectangles.
        /// </summary>
        private void UpdateComponent()
        {
            m_DrawingArea = m_Drawing.ClientRectangle;

            TRACK_LINE_PADDING_H = m_DrawingArea.Width - TRACK_RIGHT_MARGIN;
            m_TrackHeight = m_DrawingArea.Height - TRACK_LINE_PADDING_V * 2;

            m_TrackBase = new Rectangle(
                               TRACK_LINE_PADDING_H,
                               m_DrawingArea.Location.Y + TRACK_LINE_PADDING_V,
                               TRACK_LINE_WIDTH,
                               m_TrackHeight - TRACK_LINE_PADDING_V
                               );

            m_TrackTop = new Rectangle(
                              TRACK_LINE_PADDING_H,
                              m_TrackBase.Top,
                              TRACK_LINE_PADDING_V,
                              TRACK_LINE_WIDTH
                              );

            // 20 by 10 caps at the ends of the track. DrawTrack places its ticks from
            // m_TrackBottom's right edge.
            m_TrackBottom = new Rectangle(
                              TRACK_LINE_PADDING_H,
                              m_TrackBase.Bottom - TRACK_LINE_WIDTH,
                              TRACK_LINE_PADDING_V,
                              TRACK_LINE_WIDTH
                              );

            float nY = 0;
            if (MaxValue > 0)
            {
                // Uses the same scale as UpdateLayerControlRect. Current 50 of 100 on a 340-pixel
                // track gives nY = 170, and the 10-pixel thumb is centered there at Y = 360 -
                // (int)(170 + 5) = 185.
                nY = ((float)m_TrackBase.Height / m_MaxValue) * CurrentValue;
            }

            m_TrackThumb = new Rectangle(
                               TRACK_LINE_PADDING_H + TRACK_LINE_WIDTH + TRACK_THUMB_MARGINE,
                               m_TrackBase.Bottom - (int)(nY + (TRACK_LINE_WIDTH / 2)),
                               TRACK_LINE_WIDTH,
                               TRACK_LINE_WIDTH
                               );

            // Labels start 20 pixels right of the thumb. The maximum label is centered on the
            // track top; the current label is aligned with the thumb's top.
            m_TrackMaxValue = new RectangleF(
                               m_TrackThumb.Right + TRACK_STEP_WUDTH + TRACK_TEXT_MARGINE * 2,
                               m_TrackBase.Top - TRACK_TEXT_HEIGHT / 2,
                               m_DrawingArea.Right - m_TrackThumb.Right,
                               TRACK_TEXT_HEIGHT
                               );

            m_TrackCurrentValue = new RectangleF(
                               m_TrackThumb.Right + TRACK_STEP_WUDTH + TRACK_TEXT_MARGINE * 2,
                               m_TrackThumb.Top,
                               m_DrawingArea.Right - m_TrackThumb.Right,
                               TRACK_TEXT_HEIGHT
                               );

            // Marker bounds depend on the track, so every group box and item slot is repositioned
            // here too.
            if (HyLayerControlManager.GetInstance().Count > 0)
            {
                HyLayerControlData oControlItem;
                foreach (HyLayerControlGroupData oLayerItem in HyLayerControlManager.GetInstance())
                {
                    UpdateLayerControlRect(ref oLayerItem.Bound, oLayerItem.LayerIndex);

                    foreach (HyLayerControlType eType in System.Enum.GetValues(typeof(HyLayerControlType)))
                    {
                        oControlItem = oLayerItem.ListData[(int)eType];
                        if (oControlItem != null)
                        {
                            UpdateControlData(oControlItem);
                        }
                    }

                }
            }
        }


        /// <summary>
        /// Returns true only when a move is requested: page up/down move 10, left/right 3, and
        /// up/down and plus/minus 1 (numpad equivalents included). Home, End, NumPad3/5/7 and the
        /// separator keys are recognized but return false. Results are clamped in _SetLayerStep,
        /// and every move is announced.
        /// </summary>
        public bool KeyAction(Keys keyCode)
        {
            bool bRet = false;

            switch (keyCode)
            {
                case Keys.Prior:
                    SetLayerStep(CurrentValue + TRACK_LARGE_STEP, true);
                    bRet = true;
                    break;
                case Keys.Next:
                    SetLayerStep(CurrentValue - TRACK_LARGE_STEP, true);
                    bRet = true;
                    break;
                case Keys.End:
                case Keys.NumPad3:
                    break;
                case Keys.Home:
                case Keys.NumPad5:
                    break;
                case Keys.Left:
                case Keys.NumPad4:
                    bRet = true;
                    SetLayerStep(CurrentValue - TRACK_NORMAL_STEP, true);
                    break;
                case Keys.Up:
                case Keys.NumPad8:
                    bRet = true;
                    SetLayerStep(CurrentValue + TRACK_SMALL_STEP, true);
                    break;
                case Keys.Right:
                case Keys.NumPad6:
                    bRet = true;
                    SetLayerStep(CurrentValue + TRACK_NORMAL_STEP, true);
                    break;
                case Keys.Down:
                case Keys.NumPad2:
                    SetLayerStep(CurrentValue - TRACK_SMALL_STEP, true);
                    bRet = true;
                    break;
                case Keys.NumPad7:
                    break;
                case Keys.Add:
                case Keys.Oemplus:
                    SetLayerStep(CurrentValue + TRACK_SMALL_STEP, true);
                    bRet = true;
                    break;
                case Keys.Subtract:
                case Keys.OemMinus:
                    SetLayerStep(CurrentValue - TRACK_SMALL_STEP, true);
                    bRet = true;
                    break;
                case Keys.Separator:
                case Keys.Oemcomma:
                    break;
                default:
                    break;
            }


            return bRet;
        }

        /// <summary>
        /// Sets the layer range and its height through the manager, then deletes every marker group
        /// above the new maximum. Those layers are collected first so the manager is not modified
        /// while it is being enumerated.
        /// </summary>
        internal void SetMaxLayer(int nValue)
        {
            MaxValue =  nValue;
            MaxHeight = HyLayerControlManager.LayerToHeight(nValue);

            if (HyLayerControlManager.GetInstance().Count > 0)
            {
                List<int> oArrange = new List<int>();
                foreach (HyLayerControlGroupData oItem in HyLayerControlManager.GetInstance())
                {
                    if (oItem.LayerIndex > m_MaxValue)
                    {
                        oArrange.Add(oItem.LayerIndex);
                    }
                }

                foreach (int nLayer in oArrange)
                {
                    HyLayerControlManager.GetInstance().RemoveData(nLayer);
                }
            }
            
            
        }
        private void OnResize(object sender, System.EventArgs e)
        {
            // Returns early while the control has no area, leaving the old bitmap and layout in
            // place.
            if (Width <= 0 || Height <= 0) { return; } // when initialize control size is 0

            // Outside G-code mode the drawing sits below both editor panels and takes the height
            // they leave.
            if (!m_IsGCodeSliceState)
            {
                m_Drawing.Size = new Size(Width, Height - (m_ControlEditor.Height + m_PropertyEditor.Height));
                m_Drawing.Location = new Point(0, m_ControlEditor.Height + m_PropertyEditor.Height);
            }
            else
            {
                m_Drawing.Size = new Size(Width, Height);
                m_Drawing.Location = new Point(0, 0);
            }

            // A panel with no area gets no bitmap, since a zero-sized Bitmap cannot be created.
            if (m_Drawing.Width <= 0 || m_Drawing.Height <= 0) { return; }
            // The old bitmap is disposed before one of the new panel size replaces it.
            if (m_Bitmap != null) { m_Bitmap.Dispose(); m_Bitmap = null; }

            m_Bitmap = new Bitmap(m_Drawing.Width, m_Drawing.Height);

            UpdateComponent();
            RefreshContent();
            Invalidate();

        }

        private int CalcCurrentValue(Point pos)
        {

            // This maps a y position to a layer on the same scale as the thumb, track bottom = 0
            // and track top = MaxValue. With y 190, track bottom 360, track height 340 and max 100
            // it gives 170 * 100 / 340 = 50. The result can fall outside 1..MaxValue, so callers
            // clamp it or reject it.
            int nCalVal = (int)((float)(m_TrackBase.Bottom - pos.Y) * m_MaxValue / m_TrackBase.Height);

            return nCalVal;
        }

        /// <summary>
        /// Subtracts the drawing area's origin. m_DrawingArea comes from a client rectangle, whose
        /// location is (0, 0), so the point keeps its values.
        /// </summary>
        private Point WorldToLocal(Point oWorld)
        {
            return new Point(oWorld.X - m_DrawingArea.Location.X, 
                             oWorld.Y - m_DrawingArea.Location.Y);
        }

        /// <summary>
        /// Tests each group's item icons before the group box, in manager order, and returns the
        /// first hit or null. Testing items first means a click on an icon inside a box selects
        /// that item rather than the group.
        /// </summary>
        private HyLayerControlBase PickControl(Point oLocal)
        {
            if (HyLayerControlManager.GetInstance().Count > 0)
            {
                foreach (HyLayerControlGroupData oLayerItem in HyLayerControlManager.GetInstance())
                {
                    foreach (HyLayerControlType eItemType in System.Enum.GetValues(typeof(HyLayerControlType)))
                    {
                        HyLayerControlData oItem = oLayerItem.ListData[(int)eItemType];
                        if (oItem != null)
                        {
                            if (oItem.Bound.Contains(oLocal.X, oLocal.Y))
                            {
                                return oItem;
                            }
                        }
                    }

                    if (oLayerItem.Bound.Contains(oLocal.X, oLocal.Y))
                    {
                        return oLayerItem;
                    }
                }
            }

            return null;
        }
        #region mouse
        private void OnMouseWheel(object sender, MouseEventArgs e)
        {
            // A positive delta moves up 3 layers; zero or a negative delta moves down 3.
            if (e.Delta > 0)
            {
                SetLayerStep(CurrentValue + TRACK_WHEEL_STEP, true);
            }
            else
            {
                SetLayerStep(CurrentValue - TRACK_WHEEL_STEP, true);
            }
        }

        /// <summary>
        /// Handles wheel input forwarded from elsewhere, with the delta carried in e.point.X.
        /// Always reports the event as handled.
        /// </summary>
        public bool OnExternalMouseWheel(object sender, Hy3DEventArg e)
        {

            int nDelta = e.point.X;

            if (nDelta > 0)
            {
                SetLayerStep(CurrentValue + TRACK_WHEEL_STEP, true);
            }
            else
            {
                SetLayerStep(CurrentValue - TRACK_WHEEL_STEP, true);
            }

            return true;
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            m_PrevPick = WorldToLocal(e.Location);

            // A press starts a thumb drag only if the pointer was already hovering over it (state
            // MOVE, set by OnMouseMove).
            if (m_TrackThumb.Contains(m_PrevPick))
            {
                if (m_ThumbState == HyTouchState.MOVE)
                {
                    m_ThumbState = HyTouchState.DOWN;
                    return;
                }
            }

            // A marker under the pointer selects its layer and becomes the group to drag. An item
            // passes its own type so the property editor shows it; a group passes its first item's
            // type. Empty groups are ignored.
            HyLayerControlBase oPickItem = PickControl(m_PrevPick);
            if (oPickItem != null)
            {
                if (oPickItem is HyLayerControlData)
                {
                    HyLayerControlData oItem = oPickItem as HyLayerControlData;
                    m_PickedGroup = oItem.Parent;

                    SetLayerStep(oPickItem.LayerIndex, true, oItem.Type);
                }
                else if (oPickItem is HyLayerControlGroupData)
                {
                    HyLayerControlGroupData oItem = oPickItem as HyLayerControlGroupData;
                    if (oItem.Count > 0)
                    {
                        m_PickedGroup = oItem;
                        SetLayerStep(oPickItem.LayerIndex, true, oItem.GetFirstItem().Type);
                    }
                }
            }

        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            Point oLocal = WorldToLocal(e.Location);

            // Thumb drag: the layer under the pointer is set directly, and _SetLayerStep clamps it
            // to the track range.
            if (m_ThumbState == HyTouchState.DOWN)
            {
                int nValue = CalcCurrentValue(oLocal);

                SetLayerStep(nValue, true);
                return;
            }

            if (m_PickedGroup != null)
            {
                // Dead zone: movement of less than 5 pixels from the press point, not from the
                // last move, leaves the group where it is.
                if (Math.Abs(m_PrevPick.Y - oLocal.Y) < 5)
                {
                    return;
                }

                int nValue = CalcCurrentValue(oLocal);
                // Out-of-range positions are ignored instead of clamped, so a group cannot be
                // dragged past either end of the track.
                if (nValue < 1 || nValue > m_MaxValue)
                {
                    return;
                }

                // The group is moved before the layer is selected, so the redraw that follows
                // draws it at its new layer.
                m_PickedGroup.SetLayerIndex(nValue); 
                
                SetLayerStep(nValue, true);


                return;
            }

            // With no drag active, only the hover state changes, and the thumb is redrawn with the
            // matching color.
            if (m_TrackThumb.Contains(oLocal))
            {
                m_ThumbState = HyTouchState.MOVE;
            }
            else
            {
                m_ThumbState = HyTouchState.NONE;
            }

            UpdateComponent();
            RefreshContent();
            Invalidate();
        }



        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Ends any thumb or group drag and redraws the thumb unhighlighted.
            m_ThumbState = HyTouchState.NONE;
            m_PickedGroup = null;
            RefreshContent();
            Invalidate();
        }

        #endregion mouse

        private void m_BtnAdd_Click(object sender, EventArgs e)
        {
            HyLayerControlType eType = (HyLayerControlType)m_CBProperty.SelectedIndex;

            float fVal = 0;

            // On a parse failure the error is logged and nothing is stored.
            try
            {
                fVal = HyConvert.FloatParse(m_ValueInput.Text);
            }
            catch (Exception oEx)
            {
                HyTrace.WriteLineError(oEx);
                return;
            }

            // Stores the value for the selected type through the manager at CurrentValue - 1; for
            // example, index 9 while layer 10 is shown.
            HyLayerControlManager.GetInstance().SetData(CurrentValue - 1, eType, fVal);

        }

        private void m_CBProperty_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index is cast straight to the type, so the entries must match the enum's
            // order.
            HyLayerControlType eType = (HyLayerControlType)m_CBProperty.SelectedIndex;
            UpdatePropertyValue(eType, CurrentValue);
        }

        private void m_BtnRemove_Click(object sender, EventArgs e)
        {
            if (m_CurrentLayerItem == null) { return; }

            HyLayerControlType eType = (HyLayerControlType)m_CBProperty.SelectedIndex;

            HyLayerControlData oControlData = m_CurrentLayerItem.ListData[(int)eType];
            if (oControlData != null)
            {
                // The removal is announced before the slot is cleared, so listeners still receive
                // the item.
                HyCommandManager.GetInstance().NotifyCommand(this,
                                                            HyCommandType.CMD_LAYER_DATA_REMOVED,
                                                            oControlData);
                
                m_CurrentLayerItem.ListData[(int)eType] = null;
            }

            // A group left with no items is removed from the manager and is no longer current.
            if (m_CurrentLayerItem.Count == 0)
            {
                HyLayerControlManager.GetInstance().RemoveData(m_CurrentLayerItem.LayerIndex);
                m_CurrentLayerItem = null;
            }

            UpdateComponent();
            RefreshContent();
            Invalidate();

        }

        private void m_BtnValueChange_Click(object sender, EventArgs e)
        {
            // Does nothing when no group is current or the group lacks the selected type. A parse
            // failure is logged and the value stays as it was. Nothing is redrawn here.
            if (m_CurrentLayerItem == null) { return; }

            HyLayerControlType eType = (HyLayerControlType)m_CBProperty.SelectedIndex;

            HyLayerControlData oControlItem = m_CurrentLayerItem.ListData[(int)eType];
            if (oControlItem != null)
            {

                try
                {
                    oControlItem.Value = HyConvert.FloatParse(m_ValueInput.Text);

                }
                catch (Exception oEx)
                {
                    HyTrace.WriteLineError(oEx);
                }
            }

        }

        public void UpdateLanguage(HyLanguageType eLanguage)
        {

            // Relabels combo items by position: 0 to 3 are pause, fan speed, bed temperature and
            // extruder temperature, and other positions keep their text. The selection is saved
            // here and restored afterwards.
            int nIdx = m_CBProperty.SelectedIndex;

            ComboBoxItem oItem = null;

            for (int nindex = 0; nindex < m_CBProperty.Items.Count; nindex++)
            {
                oItem = (ComboBoxItem)m_CBProperty.Items[nindex];

                switch (nindex)
                {
                    case 0:
                        oItem.Value = HyLanguageManager.GetInstance().GetText("m_CBProperty_Pause");
                        break;
                    case 1:
                        oItem.Value =  HyLanguageManager.GetInstance().GetText("m_CBProperty_FanSpeed");
                        break;
                    case 2:
                        oItem.Value =  HyLanguageManager.GetInstance().GetText("m_CBProperty_BedTemp");
                        break;
                    case 3:
                        oItem.Value =  HyLanguageManager.GetInstance().GetText("m_CBProperty_ExtTemp");
                        break;
                }

            }

            m_CBProperty.SelectedIndex = nIdx;


            // Refreshes the property title and value in the new language for the restored
            // selection.
            HyLayerControlType eType = (HyLayerControlType)m_CBProperty.SelectedIndex;
            UpdatePropertyValue(eType, CurrentValue);

            m_BtnValueChange.Text = HyLanguageManager.GetInstance().GetText(m_BtnValueChange.Name);
            
        }
    

        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer container; the base class disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_ControlEditor = new System.Windows.Forms.Panel();
            this.m_CBProperty = new Cubicreator.UIs.UIComponents.HyImagedComboBox();
            this.m_BtnAdd = new Cubicreator.UIs.UIComponents.HyImageButton();
            this.m_btnRemove = new Cubicreator.UIs.UIComponents.HyImageButton();
            this.m_PropertyEditor = new System.Windows.Forms.Panel();
            this.m_BtnValueChange = new Cubicreator.UIs.UIComponents.HyImageButton();
            this.m_ValueInput = new System.Windows.Forms.TextBox();
            this.lblHyLayerControlPropertyTitle = new System.Windows.Forms.Label();
            this.m_Drawing = new System.Windows.Forms.Panel();
            this.m_ControlEditor.SuspendLayout();
            this.m_PropertyEditor.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ControlEditor
            // 
            this.m_ControlEditor.Controls.Add(this.m_CBProperty);
            this.m_ControlEditor.Controls.Add(this.m_BtnAdd);
            this.m_ControlEditor.Controls.Add(this.m_btnRemove);
            this.m_ControlEditor.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_ControlEditor.Location = new System.Drawing.Point(0, 0);
            this.m_ControlEditor.Margin = new System.Windows.Forms.Padding(4);
            this.m_ControlEditor.Name = "m_ControlEditor";
            this.m_ControlEditor.Padding = new System.Windows.Forms.Padding(3);
            this.m_ControlEditor.Size = new System.Drawing.Size(244, 35);
            this.m_ControlEditor.TabIndex = 3;
            // 
            // m_CBProperty
            // 
            this.m_CBProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CBProperty.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_CBProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_CBProperty.FormattingEnabled = true;
            this.m_CBProperty.ItemHeight = 16;
            this.m_CBProperty.Location = new System.Drawing.Point(3, 3);
            this.m_CBProperty.Margin = new System.Windows.Forms.Padding(4);
            this.m_CBProperty.Name = "m_CBProperty";
            this.m_CBProperty.Size = new System.Drawing.Size(124, 22);
            this.m_CBProperty.TabIndex = 7;
            this.m_CBProperty.SelectedIndexChanged += new System.EventHandler(this.m_CBProperty_SelectedIndexChanged);
            // 
            // m_BtnAdd
            // 
            this.m_BtnAdd.BackColor = System.Drawing.Color.Transparent;
            this.m_BtnAdd.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_BtnAdd.Location = new System.Drawing.Point(127, 3);
            this.m_BtnAdd.Margin = new System.Windows.Forms.Padding(3);
            this.m_BtnAdd.Name = "m_BtnAdd";
            this.m_BtnAdd.Size = new System.Drawing.Size(57, 29);
            this.m_BtnAdd.TabIndex = 6;
            this.m_BtnAdd.Text = "+";
            this.m_BtnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_BtnAdd.Click += new System.EventHandler(this.m_BtnAdd_Click);
            // 
            // m_btnRemove
            // 
            this.m_btnRemove.BackColor = System.Drawing.Color.Transparent;
            this.m_btnRemove.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_btnRemove.Location = new System.Drawing.Point(184, 3);
            this.m_btnRemove.Margin = new System.Windows.Forms.Padding(3);
            this.m_btnRemove.Name = "m_btnRemove";
            this.m_btnRemove.Size = new System.Drawing.Size(57, 29);
            this.m_btnRemove.TabIndex = 5;
            this.m_btnRemove.Text = "-";
            this.m_btnRemove.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_btnRemove.Click += new System.EventHandler(this.m_BtnRemove_Click);
            // 
            // m_PropertyEditor
            // 
            this.m_PropertyEditor.Controls.Add(this.m_BtnValueChange);
            this.m_PropertyEditor.Controls.Add(this.m_ValueInput);
            this.m_PropertyEditor.Controls.Add(this.lblHyLayerControlPropertyTitle);
            this.m_PropertyEditor.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_PropertyEditor.Location = new System.Drawing.Point(0, 35);
            this.m_PropertyEditor.Margin = new System.Windows.Forms.Padding(4);
            this.m_PropertyEditor.Name = "m_PropertyEditor";
            this.m_PropertyEditor.Size = new System.Drawing.Size(244, 158);
            this.m_PropertyEditor.TabIndex = 5;
            // 
            // m_BtnValueChange
            // 
            this.m_BtnValueChange.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_BtnValueChange.Location = new System.Drawing.Point(0, 102);
            this.m_BtnValueChange.Margin = new System.Windows.Forms.Padding(4);
            this.m_BtnValueChange.Name = "m_BtnValueChange";
            this.m_BtnValueChange.Size = new System.Drawing.Size(244, 56);
            this.m_BtnValueChange.TabIndex = 2;
            this.m_BtnValueChange.Text = "OK";
            this.m_BtnValueChange.Click += new System.EventHandler(this.m_BtnValueChange_Click);
            // 
            // m_ValueInput
            // 
            this.m_ValueInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ValueInput.Font = new System.Drawing.Font("Gulim", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_ValueInput.Location = new System.Drawing.Point(0, 56);
            this.m_ValueInput.Margin = new System.Windows.Forms.Padding(4);
            this.m_ValueInput.Multiline = true;
            this.m_ValueInput.Name = "m_ValueInput";
            this.m_ValueInput.Size = new System.Drawing.Size(244, 102);
            this.m_ValueInput.TabIndex = 1;
            this.m_ValueInput.Text = "0";
            this.m_ValueInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblHyLayerControlPropertyTitle
            // 
            this.lblHyLayerControlPropertyTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHyLayerControlPropertyTitle.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lblHyLayerControlPropertyTitle.Location = new System.Drawing.Point(0, 0);
            this.lblHyLayerControlPropertyTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblHyLayerControlPropertyTitle.Name = "lblHyLayerControlPropertyTitle";
            this.lblHyLayerControlPropertyTitle.Size = new System.Drawing.Size(244, 56);
            this.lblHyLayerControlPropertyTitle.TabIndex = 0;
            this.lblHyLayerControlPropertyTitle.Text = "Property Title";
            this.lblHyLayerControlPropertyTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_Drawing
            // 
            this.m_Drawing.BackColor = System.Drawing.Color.Transparent;
            this.m_Drawing.Location = new System.Drawing.Point(0, 420);
            this.m_Drawing.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.m_Drawing.Name = "m_Drawing";
            this.m_Drawing.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.m_Drawing.Size = new System.Drawing.Size(163, 400);
            this.m_Drawing.TabIndex = 7;
            this.m_Drawing.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.m_Drawing.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.m_Drawing.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            // 
            // HyLayerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(41)))));
            this.Controls.Add(this.m_Drawing);
            this.Controls.Add(this.m_PropertyEditor);
            this.Controls.Add(this.m_ControlEditor);
            this.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.Name = "HyLayerControl";
            this.Size = new System.Drawing.Size(244, 826);
            this.Resize += new System.EventHandler(this.OnResize);
            this.m_ControlEditor.ResumeLayout(false);
            this.m_PropertyEditor.ResumeLayout(false);
            this.m_PropertyEditor.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code
    }
}
