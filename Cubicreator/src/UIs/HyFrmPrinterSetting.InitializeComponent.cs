/*
 * Creates the printer settings form's controls and sets their appearance, layout and event
 * handlers, with the rest of the setup continuing in three follow-on methods.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Xml.Serialization;
using System.Drawing;

using Cubicreator.UICore;
using System.ComponentModel;

namespace Cubicreator.UIs
{
    public partial class HyFrmPrinterSetting : Form, IHyFormEditor
    {
        /// <summary>
        /// Suspends layout on the containers before configuring them, then calls
        /// InitializeComponentPart2, Part3 and Part4 in that order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rdbPrintSlow = new System.Windows.Forms.RadioButton();
            this.rdbPrintMid = new System.Windows.Forms.RadioButton();
            this.rdbPrintHigh = new System.Windows.Forms.RadioButton();
            this.m_QuickSelectionTitle = new System.Windows.Forms.Label();
            this.Raft_chkUse = new System.Windows.Forms.CheckBox();
            this.Support_chkUse = new System.Windows.Forms.CheckBox();
            this.m_ToolTipTitle = new System.Windows.Forms.Label();
            this.m_ExpertPnlRetract = new System.Windows.Forms.Panel();
            this.label41 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.Retraction_txtDistance = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.Retraction_chkWallRetraction = new System.Windows.Forms.CheckBox();
            this.Retraction_chkCombing = new System.Windows.Forms.CheckBox();
            this.Retraction_chkUse = new System.Windows.Forms.CheckBox();
            this.lblExpert_RetractMinDistance = new System.Windows.Forms.Label();
            this.lblExpert_RetractAmount = new System.Windows.Forms.Label();
            this.Retraction_txtMinimalExtrusion = new System.Windows.Forms.TextBox();
            this.lblExpert_RetractMinExtrusion = new System.Windows.Forms.Label();
            this.Retraction_txtMinimalDistance = new System.Windows.Forms.TextBox();
            this.lblExpert_RetractWall = new System.Windows.Forms.Label();
            this.lblExpert_RetractCombing = new System.Windows.Forms.Label();
            this.lblExpert_RetractEnable = new System.Windows.Forms.Label();
            this.m_ExpertPnlRaft = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.Raft_AirGap = new System.Windows.Forms.TrackBar();
            this.Raft_cmbType = new System.Windows.Forms.ComboBox();
            this.lblExpert_RaftType = new System.Windows.Forms.Label();
            this.pnlRaft_Raft = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.lblExpert_RaftMargin = new System.Windows.Forms.Label();
            this.Raft_Temperature = new System.Windows.Forms.TextBox();
            this.lblExpert_RaftSpacing = new System.Windows.Forms.Label();
            this.Raft_txtMargin = new System.Windows.Forms.TextBox();
            this.label67 = new System.Windows.Forms.Label();
            this.Raft_txtLineSpacing = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.lblExpert_RaftTemp = new System.Windows.Forms.Label();
            this.lblExpert_RaftSpeed = new System.Windows.Forms.Label();
            this.Raft_txtSpeed = new System.Windows.Forms.TextBox();
            this.pnlRaft_Skirt = new System.Windows.Forms.Panel();
            this.label72 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.Skirt_txtMinLength = new System.Windows.Forms.TextBox();
            this.Skirt_txtDistance = new System.Windows.Forms.TextBox();
            this.Skirt_txtLineCnt = new System.Windows.Forms.TextBox();
            this.lblExpert_SkirtMinimal = new System.Windows.Forms.Label();
            this.lblExpert_SkirtDistance = new System.Windows.Forms.Label();
            this.lblExpert_SkirtLineCnt = new System.Windows.Forms.Label();
            this.pnlRaft_Brim = new System.Windows.Forms.Panel();
            this.lblExpert_BrimLineCnt = new System.Windows.Forms.Label();
            this.Raft_txtBrimLineCnt = new System.Windows.Forms.TextBox();
            this.label98 = new System.Windows.Forms.Label();
            this.lblExpert_AirGap = new System.Windows.Forms.Label();
            this.m_ExpertPnlSupport = new System.Windows.Forms.Panel();
            this.Support_cmbStructure = new System.Windows.Forms.ComboBox();
            this.label93 = new System.Windows.Forms.Label();
            this.label92 = new System.Windows.Forms.Label();
            this.Support_txtFillRate = new System.Windows.Forms.TextBox();
            this.label91 = new System.Windows.Forms.Label();
            this.lblExpert_SupportXY = new System.Windows.Forms.Label();
            this.lblExpert_SupportRate = new System.Windows.Forms.Label();
            this.Support_txtAngle = new System.Windows.Forms.TextBox();
            this.Support_txtDistanceZ = new System.Windows.Forms.TextBox();
            this.lblExpert_SupportAngle = new System.Windows.Forms.Label();
            this.lblExpert_SupportZ = new System.Windows.Forms.Label();
            this.Support_txtDistanceXY = new System.Windows.Forms.TextBox();
            this.lblExpert_SupportType = new System.Windows.Forms.Label();
            this.lblExpert_SupportRange = new System.Windows.Forms.Label();
            this.Support_cmbType = new System.Windows.Forms.ComboBox();
            this.label102 = new System.Windows.Forms.Label();
            this.lblExpert_SupportLayer = new System.Windows.Forms.Label();
            this.Support_chkUseLayer = new System.Windows.Forms.CheckBox();
            this.m_ExpertPnlSpeed = new System.Windows.Forms.Panel();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.Speed_txtRetraction = new System.Windows.Forms.TextBox();
            this.Speed_txtInfill = new System.Windows.Forms.TextBox();
            this.Speed_txtOuterWall = new System.Windows.Forms.TextBox();
            this.Speed_txtTravel = new System.Windows.Forms.TextBox();
            this.Speed_txtBottomLayer = new System.Windows.Forms.TextBox();
            this.Speed_txtInnerWall = new System.Windows.Forms.TextBox();
            this.Speed_txtPrint = new System.Windows.Forms.TextBox();
            this.lblExpert_SpeedRetract = new System.Windows.Forms.Label();
            this.lblExpert_SpeedInfill = new System.Windows.Forms.Label();
            this.lblExpert_SpeedOuter = new System.Windows.Forms.Label();
            this.lblExpert_SpeedTravel = new System.Windows.Forms.Label();
            this.lblExpert_SpeedBottom = new System.Windows.Forms.Label();
            this.lblExpert_SpeedInner = new System.Windows.Forms.Label();
            this.lblExpert_SpeedPrint = new System.Windows.Forms.Label();
            this.Machine_cmbModel = new System.Windows.Forms.ComboBox();
            this.lblPrinter_Model = new System.Windows.Forms.Label();
            this.Machine_txtNozzleSize = new System.Windows.Forms.TextBox();
            this.lblPrinter_NozzleSize = new System.Windows.Forms.Label();
            this.label90 = new System.Windows.Forms.Label();
            this.m_ExpertPnlCool = new System.Windows.Forms.Panel();
            this.Cool_txtMinimalTime = new System.Windows.Forms.TextBox();
            this.Cool_txtMaxSpeed = new System.Windows.Forms.TextBox();
            this.Cool_txtMinSpeed = new System.Windows.Forms.TextBox();
            this.lblExpert_CoolMinimalTime = new System.Windows.Forms.Label();
            this.lblExpert_CoolMaxSpeed = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblExpert_CoolMinSpeed = new System.Windows.Forms.Label();
            this.label106 = new System.Windows.Forms.Label();
            this.label105 = new System.Windows.Forms.Label();
            this.Cool_txtTurnonHeight = new System.Windows.Forms.TextBox();
            this.lblExpert_CoolOnHeight = new System.Windows.Forms.Label();
            this.Cool_chkHeadLift = new System.Windows.Forms.CheckBox();
            this.lblExpert_CoolHeadLift = new System.Windows.Forms.Label();
            this.label95 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.rdbPrintUser = new System.Windows.Forms.RadioButton();
            this.m_ProfileList = new System.Windows.Forms.ListBox();
            this.tab = new System.Windows.Forms.TabControl();
            this.tabMini = new System.Windows.Forms.TabPage();
            this.pnlBasicCool = new System.Windows.Forms.Panel();
            this.radCool_User = new System.Windows.Forms.RadioButton();
            this.radCool_Fast = new System.Windows.Forms.RadioButton();
            this.lblFanSpeed_mini = new System.Windows.Forms.Label();
            this.radCool_Medium = new System.Windows.Forms.RadioButton();
            this.radCool_Low = new System.Windows.Forms.RadioButton();
            this.lblCoolingTitle_mini = new System.Windows.Forms.Label();
            this.lblInfillTitle_mini = new System.Windows.Forms.Label();
            this.pnlBasicFilament = new System.Windows.Forms.Panel();
            this.Filament_cmbLeftMaterial_3 = new System.Windows.Forms.ComboBox();
            this.lblFilamentMaterial_mini = new System.Windows.Forms.Label();
            this.lblPrintSpeedTitle_mini = new System.Windows.Forms.Label();
            this.pnlBasicBaseStructure = new System.Windows.Forms.Panel();
            this.Support_txtAngle_2 = new System.Windows.Forms.TextBox();
            this.lblSupportAngle_mini = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.Support_cmbStructure_3 = new System.Windows.Forms.ComboBox();
            this.Raft_cmbType_3 = new System.Windows.Forms.ComboBox();
            this.Raft_chkUse_3 = new System.Windows.Forms.CheckBox();
            this.Support_chkUse_3 = new System.Windows.Forms.CheckBox();
            this.lblFilamentTitle_mini = new System.Windows.Forms.Label();
            this.lblSupportTitle_mini = new System.Windows.Forms.Label();
            this.pnlBasicPrintSpeed = new System.Windows.Forms.Panel();
            this.radPrintSpeedSlow_mini = new System.Windows.Forms.RadioButton();
            this.radPrintSpeedNormal_mini = new System.Windows.Forms.RadioButton();
            this.radPrintSpeedFast_mini = new System.Windows.Forms.RadioButton();
            this.radPrintSpeedUser_mini = new System.Windows.Forms.RadioButton();
            this.pnlBasicInfill = new System.Windows.Forms.Panel();
            this.radInfillUser_mini = new System.Windows.Forms.RadioButton();
            this.radInfillNone_mini = new System.Windows.Forms.RadioButton();
            this.radInfillLite_mini = new System.Windows.Forms.RadioButton();
            this.radInfillMedium_mini = new System.Windows.Forms.RadioButton();
            this.radInfillSolid_mini = new System.Windows.Forms.RadioButton();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label55 = new System.Windows.Forms.Label();
            this.tabExpert = new System.Windows.Forms.TabPage();
            this.m_ExpertPnlInfill = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.Infill_txtOverlap = new System.Windows.Forms.TextBox();
            this.lblExpert_InfillOverlap = new System.Windows.Forms.Label();
            this.Infill_txtBtmCnt = new System.Windows.Forms.TextBox();
            this.Infill_txtTopCnt = new System.Windows.Forms.TextBox();
            this.Infill_txtRate = new System.Windows.Forms.TextBox();
            this.lblExpert_InfillBtmCnt = new System.Windows.Forms.Label();
            this.lblExpert_InfillTopCnt = new System.Windows.Forms.Label();
            this.lblExpert_InfillRate = new System.Windows.Forms.Label();
            this.m_ExpertPnlQuality = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.Quality_chkSpilralize = new System.Windows.Forms.CheckBox();
            this.lblExpert_QualitySpiralize = new System.Windows.Forms.Label();
            this.Quality_txtWallthickness = new System.Windows.Forms.TextBox();
            this.lblExpert_QualityWall = new System.Windows.Forms.Label();
            this.Quality_txtSinkObject = new System.Windows.Forms.TextBox();
            this.Quality_txtBottomThickness = new System.Windows.Forms.TextBox();
            this.lblExpert_QualitySink = new System.Windows.Forms.Label();
            this.lblExpert_QualityBottom = new System.Windows.Forms.Label();
            this.Quality_txtLayerHeight = new System.Windows.Forms.TextBox();
            this.lblExpert_QualityLayer = new System.Windows.Forms.Label();
            this.m_ExpertPnlTemp = new System.Windows.Forms.Panel();
            this.label52 = new System.Windows.Forms.Label();
            this.label120 = new System.Windows.Forms.Label();
            this.Filament_txtChamberTemperature = new System.Windows.Forms.TextBox();
            this.lblExpert_TempChamber = new System.Windows.Forms.Label();
            this.Filament_txtBedTemperature = new System.Windows.Forms.TextBox();
            this.lblExpert_TempBed = new System.Windows.Forms.Label();
            this.lblExpert_TempExt = new System.Windows.Forms.Label();
            this.Filament_txtLeftTemperature = new System.Windows.Forms.TextBox();
            this.label127 = new System.Windows.Forms.Label();
            this.m_ExpertPnlFilament = new System.Windows.Forms.Panel();
            this.label118 = new System.Windows.Forms.Label();
            this.Filament_txtFlow = new System.Windows.Forms.TextBox();
            this.label125 = new System.Windows.Forms.Label();
            this.Filament_cmbLeftMaterial = new System.Windows.Forms.ComboBox();
            this.lblExpert_FilamentMaterial = new System.Windows.Forms.Label();
            this.m_ExpertPnlFixModel = new System.Windows.Forms.Panel();
            this.lblExpert_Fix1 = new System.Windows.Forms.Label();
            this.Quality_chkFix1 = new System.Windows.Forms.CheckBox();
            this.lblExpert_Fix2 = new System.Windows.Forms.Label();
            this.Quality_chkFix2 = new System.Windows.Forms.CheckBox();
            this.lblExpert_Fix4 = new System.Windows.Forms.Label();
            this.Quality_chkFix4 = new System.Windows.Forms.CheckBox();
            this.lblExpert_Fix8 = new System.Windows.Forms.Label();
            this.Quality_chkFix8 = new System.Windows.Forms.CheckBox();
            this.lblExpert_Fix16 = new System.Windows.Forms.Label();
            this.Quality_chkFix16 = new System.Windows.Forms.CheckBox();
            this.m_ExpertTitleInfill = new System.Windows.Forms.Label();
            this.m_ExpertTitleCool = new System.Windows.Forms.Label();
            this.m_ExpertTitleFixModel = new System.Windows.Forms.Label();
            this.m_ExpertTitleRetract = new System.Windows.Forms.Label();
            this.m_ExpertTitleRaft = new System.Windows.Forms.Label();
            this.m_ExpertTitleSpeed = new System.Windows.Forms.Label();
            this.m_ExpertTitleTemp = new System.Windows.Forms.Label();
            this.m_ExpertTitleQuality = new System.Windows.Forms.Label();
            this.m_ExpertTitleFilament = new System.Windows.Forms.Label();
            this.m_ExpertTitleSupport = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.m_PrinterPnlSet = new System.Windows.Forms.Panel();
            this.lb_FirmwareVersion = new System.Windows.Forms.Label();
            this.lblPrinter_Firmware = new System.Windows.Forms.Label();
            this.lblPrinter_Diameter = new System.Windows.Forms.Label();
            this.Filament_txtDiameter = new System.Windows.Forms.TextBox();
            this.label116 = new System.Windows.Forms.Label();
            this.Machine_cmbAccel = new System.Windows.Forms.ComboBox();
            this.lblPrinter_Accel = new System.Windows.Forms.Label();
            this.m_PrinterTitleSet = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_ToolTipText = new System.Windows.Forms.Label();
            this.m_LeftMenuContainer = new System.Windows.Forms.Panel();
            this.m_PrintSaveGCode = new System.Windows.Forms.Button();
            this.m_PrintCancel = new System.Windows.Forms.Button();
            this.m_PrintCommStart = new System.Windows.Forms.Button();
            this.m_ProfileDelete = new System.Windows.Forms.Button();
            this.m_ProfileDefault = new System.Windows.Forms.Button();
            this.m_ProfileLoad = new System.Windows.Forms.Button();
            this.m_ProfileSave = new System.Windows.Forms.Button();
            this.m_picClose = new System.Windows.Forms.PictureBox();
            this.m_ExpertPnlRetract.SuspendLayout();
            this.m_ExpertPnlRaft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Raft_AirGap)).BeginInit();
            this.pnlRaft_Raft.SuspendLayout();
            this.pnlRaft_Skirt.SuspendLayout();
            this.pnlRaft_Brim.SuspendLayout();
            this.m_ExpertPnlSupport.SuspendLayout();
            this.m_ExpertPnlSpeed.SuspendLayout();
            this.m_ExpertPnlCool.SuspendLayout();
            this.tab.SuspendLayout();
            this.tabMini.SuspendLayout();
            this.pnlBasicCool.SuspendLayout();
            this.pnlBasicFilament.SuspendLayout();
            this.pnlBasicBaseStructure.SuspendLayout();
            this.pnlBasicPrintSpeed.SuspendLayout();
            this.pnlBasicInfill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabExpert.SuspendLayout();
            this.m_ExpertPnlInfill.SuspendLayout();
            this.m_ExpertPnlQuality.SuspendLayout();
            this.m_ExpertPnlTemp.SuspendLayout();
            this.m_ExpertPnlFilament.SuspendLayout();
            this.m_ExpertPnlFixModel.SuspendLayout();
            this.m_PrinterPnlSet.SuspendLayout();
            this.m_LeftMenuContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_picClose)).BeginInit();
            this.SuspendLayout();
            // 
            // rdbPrintSlow
            // 
            this.rdbPrintSlow.AutoSize = true;
            this.rdbPrintSlow.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.rdbPrintSlow.ForeColor = System.Drawing.Color.White;
            this.rdbPrintSlow.Location = new System.Drawing.Point(20, 117);
            this.rdbPrintSlow.Margin = new System.Windows.Forms.Padding(3, 6, 3, 4);
            this.rdbPrintSlow.Name = "rdbPrintSlow";
            this.rdbPrintSlow.Size = new System.Drawing.Size(145, 29);
            this.rdbPrintSlow.TabIndex = 2;
            this.rdbPrintSlow.Text = "저속 (고품질)";
            this.rdbPrintSlow.UseVisualStyleBackColor = true;
            this.rdbPrintSlow.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintofChecked);
            this.rdbPrintSlow.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rdbPrintSlow_MouseClick);
            // 
            // rdbPrintMid
            // 
            this.rdbPrintMid.AutoSize = true;
            this.rdbPrintMid.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.rdbPrintMid.ForeColor = System.Drawing.Color.White;
            this.rdbPrintMid.Location = new System.Drawing.Point(20, 88);
            this.rdbPrintMid.Margin = new System.Windows.Forms.Padding(3, 6, 3, 4);
            this.rdbPrintMid.Name = "rdbPrintMid";
            this.rdbPrintMid.Size = new System.Drawing.Size(73, 29);
            this.rdbPrintMid.TabIndex = 1;
            this.rdbPrintMid.Text = "보통";
            this.rdbPrintMid.UseVisualStyleBackColor = true;
            this.rdbPrintMid.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintofChecked);
            this.rdbPrintMid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rdbPrintMid_MouseClick);
            // 
            // rdbPrintHigh
            // 
            this.rdbPrintHigh.AutoSize = true;
            this.rdbPrintHigh.Checked = true;
            this.rdbPrintHigh.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.rdbPrintHigh.ForeColor = System.Drawing.Color.White;
            this.rdbPrintHigh.Location = new System.Drawing.Point(20, 59);
            this.rdbPrintHigh.Margin = new System.Windows.Forms.Padding(3, 24, 3, 4);
            this.rdbPrintHigh.Name = "rdbPrintHigh";
            this.rdbPrintHigh.Size = new System.Drawing.Size(145, 29);
            this.rdbPrintHigh.TabIndex = 0;
            this.rdbPrintHigh.TabStop = true;
            this.rdbPrintHigh.Text = "고속 (저품질)";
            this.rdbPrintHigh.UseVisualStyleBackColor = true;
            this.rdbPrintHigh.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintofChecked);
            this.rdbPrintHigh.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rdbPrintHigh_MouseClick);
            // 
            // m_QuickSelectionTitle
            // 
            this.m_QuickSelectionTitle.AutoSize = true;
            this.m_QuickSelectionTitle.Font = new System.Drawing.Font("Malgun Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_QuickSelectionTitle.ForeColor = System.Drawing.Color.White;
            this.m_QuickSelectionTitle.Location = new System.Drawing.Point(20, 20);
            this.m_QuickSelectionTitle.Margin = new System.Windows.Forms.Padding(3, 20, 3, 0);
            this.m_QuickSelectionTitle.Name = "m_QuickSelectionTitle";
            this.m_QuickSelectionTitle.Size = new System.Drawing.Size(168, 32);
            this.m_QuickSelectionTitle.TabIndex = 39;
            this.m_QuickSelectionTitle.Text = "Quick setting";
            // 
            // Raft_chkUse
            // 
            this.Raft_chkUse.AutoSize = true;
            this.Raft_chkUse.Location = new System.Drawing.Point(244, 386);
            this.Raft_chkUse.Name = "Raft_chkUse";
            this.Raft_chkUse.Size = new System.Drawing.Size(22, 21);
            this.Raft_chkUse.TabIndex = 3;
            this.Raft_chkUse.UseVisualStyleBackColor = true;
            this.Raft_chkUse.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Raft_chkUse_MouseClick);
            this.Raft_chkUse.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Raft_chkUse.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // Support_chkUse
            // 
            this.Support_chkUse.AutoSize = true;
            this.Support_chkUse.Location = new System.Drawing.Point(521, 16);
            this.Support_chkUse.Name = "Support_chkUse";
            this.Support_chkUse.Size = new System.Drawing.Size(22, 21);
            this.Support_chkUse.TabIndex = 4;
            this.Support_chkUse.UseVisualStyleBackColor = true;
            this.Support_chkUse.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Support_chkUse_MouseClick);
            this.Support_chkUse.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Support_chkUse.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // m_ToolTipTitle
            // 
            this.m_ToolTipTitle.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_ToolTipTitle.ForeColor = System.Drawing.Color.White;
            this.m_ToolTipTitle.Location = new System.Drawing.Point(8, 396);
            this.m_ToolTipTitle.Name = "m_ToolTipTitle";
            this.m_ToolTipTitle.Size = new System.Drawing.Size(173, 135);
            this.m_ToolTipTitle.TabIndex = 179;
            this.m_ToolTipTitle.Text = "help text";
            this.m_ToolTipTitle.Visible = false;
            // 
            // m_ExpertPnlRetract
            // 
            this.m_ExpertPnlRetract.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.m_ExpertPnlRetract.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_ExpertPnlRetract.Controls.Add(this.label41);
            this.m_ExpertPnlRetract.Controls.Add(this.label47);
            this.m_ExpertPnlRetract.Controls.Add(this.Retraction_txtDistance);
            this.m_ExpertPnlRetract.Controls.Add(this.label48);
            this.m_ExpertPnlRetract.Controls.Add(this.Retraction_chkWallRetraction);
            this.m_ExpertPnlRetract.Controls.Add(this.Retraction_chkCombing);
            this.m_ExpertPnlRetract.Controls.Add(this.Retraction_chkUse);
            this.m_ExpertPnlRetract.Controls.Add(this.lblExpert_RetractMinDistance);
            this.m_ExpertPnlRetract.Controls.Add(this.lblExpert_RetractAmount);
            this.m_ExpertPnlRetract.Controls.Add(this.Retraction_txtMinimalExtrusion);
            this.m_ExpertPnlRetract.Controls.Add(this.lblExpert_RetractMinExtrusion);
            this.m_ExpertPnlRetract.Controls.Add(this.Retraction_txtMinimalDistance);
            this.m_ExpertPnlRetract.Controls.Add(this.lblExpert_RetractWall);
            this.m_ExpertPnlRetract.Controls.Add(this.lblExpert_RetractCombing);
            this.m_ExpertPnlRetract.Controls.Add(this.lblExpert_RetractEnable);
            this.m_ExpertPnlRetract.Location = new System.Drawing.Point(298, 407);
            this.m_ExpertPnlRetract.Name = "m_ExpertPnlRetract";
            this.m_ExpertPnlRetract.Size = new System.Drawing.Size(240, 162);
            this.m_ExpertPnlRetract.TabIndex = 182;
            this.m_ExpertPnlRetract.MouseEnter += new System.EventHandler(this.PnlOnMouseEnter);
            this.m_ExpertPnlRetract.MouseLeave += new System.EventHandler(this.PnlOnMouseLeave);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label41.ForeColor = System.Drawing.Color.White;
            this.label41.Location = new System.Drawing.Point(209, 131);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(35, 20);
            this.label41.TabIndex = 149;
            this.label41.Text = "mm";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label47.ForeColor = System.Drawing.Color.White;
            this.label47.Location = new System.Drawing.Point(209, 107);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(35, 20);
            this.label47.TabIndex = 148;
            this.label47.Text = "mm";
            // 
            // Retraction_txtDistance
            // 
            this.Retraction_txtDistance.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Retraction_txtDistance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Retraction_txtDistance.Location = new System.Drawing.Point(161, 75);
            this.Retraction_txtDistance.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Retraction_txtDistance.Name = "Retraction_txtDistance";
            this.Retraction_txtDistance.Size = new System.Drawing.Size(48, 29);
            this.Retraction_txtDistance.TabIndex = 25;
            this.Retraction_txtDistance.Tag = "0_5";
            this.Retraction_txtDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Retraction_txtDistance.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Retraction_txtDistance.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Retraction_txtDistance.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Retraction_txtDistance.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label48.ForeColor = System.Drawing.Color.White;
            this.label48.Location = new System.Drawing.Point(209, 83);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(35, 20);
            this.label48.TabIndex = 146;
            this.label48.Text = "mm";
            // 
            // Retraction_chkWallRetraction
            // 
            this.Retraction_chkWallRetraction.AutoSize = true;
            this.Retraction_chkWallRetraction.Location = new System.Drawing.Point(196, 47);
            this.Retraction_chkWallRetraction.Name = "Retraction_chkWallRetraction";
            this.Retraction_chkWallRetraction.Size = new System.Drawing.Size(22, 21);
            this.Retraction_chkWallRetraction.TabIndex = 62;
            this.Retraction_chkWallRetraction.UseVisualStyleBackColor = true;
            this.Retraction_chkWallRetraction.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Retraction_chkWallRetraction_MouseClick);
            this.Retraction_chkWallRetraction.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Retraction_chkWallRetraction.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // Retraction_chkCombing
            // 
            this.Retraction_chkCombing.AutoSize = true;
            this.Retraction_chkCombing.Location = new System.Drawing.Point(196, 27);
            this.Retraction_chkCombing.Name = "Retraction_chkCombing";
            this.Retraction_chkCombing.Size = new System.Drawing.Size(22, 21);
            this.Retraction_chkCombing.TabIndex = 61;
            this.Retraction_chkCombing.UseVisualStyleBackColor = true;
            this.Retraction_chkCombing.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Retraction_chkCombing_MouseClick);
            this.Retraction_chkCombing.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Retraction_chkCombing.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // Retraction_chkUse
            // 
            this.Retraction_chkUse.AutoSize = true;
            this.Retraction_chkUse.Location = new System.Drawing.Point(196, 8);
            this.Retraction_chkUse.Name = "Retraction_chkUse";
            this.Retraction_chkUse.Size = new System.Drawing.Size(22, 21);
            this.Retraction_chkUse.TabIndex = 60;
            this.Retraction_chkUse.UseVisualStyleBackColor = true;
            this.Retraction_chkUse.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Retraction_chkUse_MouseClick);
            this.Retraction_chkUse.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Retraction_chkUse.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_RetractMinDistance
            // 
            this.lblExpert_RetractMinDistance.AutoSize = true;
            this.lblExpert_RetractMinDistance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_RetractMinDistance.ForeColor = System.Drawing.Color.White;
            this.lblExpert_RetractMinDistance.Location = new System.Drawing.Point(5, 103);
            this.lblExpert_RetractMinDistance.Name = "lblExpert_RetractMinDistance";
            this.lblExpert_RetractMinDistance.Size = new System.Drawing.Size(136, 20);
            this.lblExpert_RetractMinDistance.TabIndex = 142;
            this.lblExpert_RetractMinDistance.Text = "Minimum distance";
            // 
            // lblExpert_RetractAmount
            // 
            this.lblExpert_RetractAmount.AutoSize = true;
            this.lblExpert_RetractAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_RetractAmount.ForeColor = System.Drawing.Color.White;
            this.lblExpert_RetractAmount.Location = new System.Drawing.Point(5, 79);
            this.lblExpert_RetractAmount.Name = "lblExpert_RetractAmount";
            this.lblExpert_RetractAmount.Size = new System.Drawing.Size(72, 20);
            this.lblExpert_RetractAmount.TabIndex = 143;
            this.lblExpert_RetractAmount.Text = "Distance";
            // 
            // Retraction_txtMinimalExtrusion
            // 
            this.Retraction_txtMinimalExtrusion.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Retraction_txtMinimalExtrusion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Retraction_txtMinimalExtrusion.Location = new System.Drawing.Point(161, 123);
            this.Retraction_txtMinimalExtrusion.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Retraction_txtMinimalExtrusion.Name = "Retraction_txtMinimalExtrusion";
            this.Retraction_txtMinimalExtrusion.Size = new System.Drawing.Size(48, 29);
            this.Retraction_txtMinimalExtrusion.TabIndex = 27;
            this.Retraction_txtMinimalExtrusion.Tag = "0_10";
            this.Retraction_txtMinimalExtrusion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Retraction_txtMinimalExtrusion.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Retraction_txtMinimalExtrusion.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Retraction_txtMinimalExtrusion.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Retraction_txtMinimalExtrusion.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_RetractMinExtrusion
            // 
            this.lblExpert_RetractMinExtrusion.AutoSize = true;
            this.lblExpert_RetractMinExtrusion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_RetractMinExtrusion.ForeColor = System.Drawing.Color.White;
            this.lblExpert_RetractMinExtrusion.Location = new System.Drawing.Point(5, 127);
            this.lblExpert_RetractMinExtrusion.Name = "lblExpert_RetractMinExtrusion";
            this.lblExpert_RetractMinExtrusion.Size = new System.Drawing.Size(140, 20);
            this.lblExpert_RetractMinExtrusion.TabIndex = 137;
            this.lblExpert_RetractMinExtrusion.Text = "Minimum extrusion";
            // 
            // Retraction_txtMinimalDistance
            // 
            this.Retraction_txtMinimalDistance.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Retraction_txtMinimalDistance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Retraction_txtMinimalDistance.Location = new System.Drawing.Point(161, 99);
            this.Retraction_txtMinimalDistance.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Retraction_txtMinimalDistance.Name = "Retraction_txtMinimalDistance";
            this.Retraction_txtMinimalDistance.Size = new System.Drawing.Size(48, 29);
            this.Retraction_txtMinimalDistance.TabIndex = 26;
            this.Retraction_txtMinimalDistance.Tag = "0_10";
            this.Retraction_txtMinimalDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Retraction_txtMinimalDistance.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Retraction_txtMinimalDistance.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Retraction_txtMinimalDistance.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Retraction_txtMinimalDistance.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_RetractWall
            // 
            this.lblExpert_RetractWall.AutoSize = true;
            this.lblExpert_RetractWall.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_RetractWall.ForeColor = System.Drawing.Color.White;
            this.lblExpert_RetractWall.Location = new System.Drawing.Point(5, 47);
            this.lblExpert_RetractWall.Name = "lblExpert_RetractWall";
            this.lblExpert_RetractWall.Size = new System.Drawing.Size(89, 20);
            this.lblExpert_RetractWall.TabIndex = 134;
            this.lblExpert_RetractWall.Text = "Enable wall";
            // 
            // lblExpert_RetractCombing
            // 
            this.lblExpert_RetractCombing.AutoSize = true;
            this.lblExpert_RetractCombing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_RetractCombing.ForeColor = System.Drawing.Color.White;
            this.lblExpert_RetractCombing.Location = new System.Drawing.Point(5, 27);
            this.lblExpert_RetractCombing.Name = "lblExpert_RetractCombing";
            this.lblExpert_RetractCombing.Size = new System.Drawing.Size(123, 20);
            this.lblExpert_RetractCombing.TabIndex = 134;
            this.lblExpert_RetractCombing.Text = "Enable combing";
            // 
            // lblExpert_RetractEnable
            // 
            this.lblExpert_RetractEnable.AutoSize = true;
            this.lblExpert_RetractEnable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_RetractEnable.ForeColor = System.Drawing.Color.White;
            this.lblExpert_RetractEnable.Location = new System.Drawing.Point(5, 8);
            this.lblExpert_RetractEnable.Name = "lblExpert_RetractEnable";
            this.lblExpert_RetractEnable.Size = new System.Drawing.Size(144, 20);
            this.lblExpert_RetractEnable.TabIndex = 135;
            this.lblExpert_RetractEnable.Text = "Enable retractation";
            // 
            // m_ExpertPnlRaft
            // 
            this.m_ExpertPnlRaft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.m_ExpertPnlRaft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_ExpertPnlRaft.Controls.Add(this.label2);
            this.m_ExpertPnlRaft.Controls.Add(this.label1);
            this.m_ExpertPnlRaft.Controls.Add(this.Raft_AirGap);
            this.m_ExpertPnlRaft.Controls.Add(this.Raft_cmbType);
            this.m_ExpertPnlRaft.Controls.Add(this.lblExpert_RaftType);
            this.m_ExpertPnlRaft.Controls.Add(this.pnlRaft_Raft);
            this.m_ExpertPnlRaft.Controls.Add(this.pnlRaft_Skirt);
            this.m_ExpertPnlRaft.Controls.Add(this.pnlRaft_Brim);
            this.m_ExpertPnlRaft.Controls.Add(this.lblExpert_AirGap);
            this.m_ExpertPnlRaft.Location = new System.Drawing.Point(21, 401);
            this.m_ExpertPnlRaft.Name = "m_ExpertPnlRaft";
            this.m_ExpertPnlRaft.Size = new System.Drawing.Size(236, 168);
            this.m_ExpertPnlRaft.TabIndex = 184;
            this.m_ExpertPnlRaft.MouseEnter += new System.EventHandler(this.PnlOnMouseEnter);
            this.m_ExpertPnlRaft.MouseLeave += new System.EventHandler(this.PnlOnMouseLeave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(216, 134);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(18, 20);
            this.label2.TabIndex = 189;
            this.label2.Text = "9";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(120, 135);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 20);
            this.label1.TabIndex = 189;
            this.label1.Text = "1";
            // 
            // Raft_AirGap
            // 
            this.Raft_AirGap.AutoSize = false;
            this.Raft_AirGap.LargeChange = 100;
            this.Raft_AirGap.Location = new System.Drawing.Point(128, 131);
            this.Raft_AirGap.Margin = new System.Windows.Forms.Padding(0);
            this.Raft_AirGap.Maximum = 550;
            this.Raft_AirGap.Minimum = 150;
            this.Raft_AirGap.Name = "Raft_AirGap";
            this.Raft_AirGap.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Raft_AirGap.Size = new System.Drawing.Size(93, 33);
            this.Raft_AirGap.SmallChange = 50;
            this.Raft_AirGap.TabIndex = 188;
            this.Raft_AirGap.TickFrequency = 50;
            this.Raft_AirGap.Value = 150;
            this.Raft_AirGap.ValueChanged += new System.EventHandler(this.Raft_AirGap_ValueChanged);
            // 
            // Raft_cmbType
            // 
            this.Raft_cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Raft_cmbType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Raft_cmbType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Raft_cmbType.FormattingEnabled = true;
            this.Raft_cmbType.Items.AddRange(new object[] {
            "Brim",
            "Raft",
            "Skirt"});
            this.Raft_cmbType.Location = new System.Drawing.Point(114, 4);
            this.Raft_cmbType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Raft_cmbType.Name = "Raft_cmbType";
            this.Raft_cmbType.Size = new System.Drawing.Size(95, 28);
            this.Raft_cmbType.TabIndex = 50;
            this.Raft_cmbType.SelectionChangeCommitted += new System.EventHandler(this.Raft_cmbType_SelectionChangeCommitted);
            this.Raft_cmbType.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Raft_cmbType.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_RaftType
            // 
            this.lblExpert_RaftType.AutoSize = true;
            this.lblExpert_RaftType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_RaftType.ForeColor = System.Drawing.Color.White;
            this.lblExpert_RaftType.Location = new System.Drawing.Point(5, 8);
            this.lblExpert_RaftType.Name = "lblExpert_RaftType";
            this.lblExpert_RaftType.Size = new System.Drawing.Size(43, 20);
            this.lblExpert_RaftType.TabIndex = 148;
            this.lblExpert_RaftType.Text = "Type";
            // 
            // pnlRaft_Raft
            // 
            this.pnlRaft_Raft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.pnlRaft_Raft.Controls.Add(this.label8);
            this.pnlRaft_Raft.Controls.Add(this.label56);
            this.pnlRaft_Raft.Controls.Add(this.lblExpert_RaftMargin);
            this.pnlRaft_Raft.Controls.Add(this.Raft_Temperature);
            this.pnlRaft_Raft.Controls.Add(this.lblExpert_RaftSpacing);
            this.pnlRaft_Raft.Controls.Add(this.Raft_txtMargin);
            this.pnlRaft_Raft.Controls.Add(this.label67);
            this.pnlRaft_Raft.Controls.Add(this.Raft_txtLineSpacing);
            this.pnlRaft_Raft.Controls.Add(this.label66);
            this.pnlRaft_Raft.Controls.Add(this.lblExpert_RaftTemp);
            this.pnlRaft_Raft.Controls.Add(this.lblExpert_RaftSpeed);
            this.pnlRaft_Raft.Controls.Add(this.Raft_txtSpeed);
            this.pnlRaft_Raft.Location = new System.Drawing.Point(0, 28);
            this.pnlRaft_Raft.Name = "pnlRaft_Raft";
            this.pnlRaft_Raft.Size = new System.Drawing.Size(240, 101);
            this.pnlRaft_Raft.TabIndex = 186;
            this.pnlRaft_Raft.MouseEnter += new System.EventHandler(this.PnlOnMouseEnter);
            this.pnlRaft_Raft.MouseLeave += new System.EventHandler(this.PnlOnMouseLeave);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(196, 83);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(21, 20);
            this.label8.TabIndex = 121;
            this.label8.Text = "℃";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label56.ForeColor = System.Drawing.Color.White;
            this.label56.Location = new System.Drawing.Point(198, 59);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(47, 20);
            this.label56.TabIndex = 206;
            this.label56.Text = "mm/s";
            // 
            // lblExpert_RaftMargin
            // 
            this.lblExpert_RaftMargin.AutoSize = true;
            this.lblExpert_RaftMargin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_RaftMargin.ForeColor = System.Drawing.Color.White;
            this.lblExpert_RaftMargin.Location = new System.Drawing.Point(6, 8);
            this.lblExpert_RaftMargin.Name = "lblExpert_RaftMargin";
            this.lblExpert_RaftMargin.Size = new System.Drawing.Size(57, 20);
            this.lblExpert_RaftMargin.TabIndex = 154;
            this.lblExpert_RaftMargin.Text = "Margin";
            // 
            // Raft_Temperature
            // 
            this.Raft_Temperature.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Raft_Temperature.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Raft_Temperature.Location = new System.Drawing.Point(148, 76);
            this.Raft_Temperature.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Raft_Temperature.Name = "Raft_Temperature";
            this.Raft_Temperature.Size = new System.Drawing.Size(48, 29);
            this.Raft_Temperature.TabIndex = 3;
            this.Raft_Temperature.Tag = "0_55";
            this.Raft_Temperature.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Raft_Temperature.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Raft_Temperature.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Raft_Temperature.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Raft_Temperature.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_RaftSpacing
            // 
            this.lblExpert_RaftSpacing.AutoSize = true;
            this.lblExpert_RaftSpacing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_RaftSpacing.ForeColor = System.Drawing.Color.White;
            this.lblExpert_RaftSpacing.Location = new System.Drawing.Point(6, 32);
            this.lblExpert_RaftSpacing.Name = "lblExpert_RaftSpacing";
            this.lblExpert_RaftSpacing.Size = new System.Drawing.Size(67, 20);
            this.lblExpert_RaftSpacing.TabIndex = 150;
            this.lblExpert_RaftSpacing.Text = "Spacing";
            // 
            // Raft_txtMargin
            // 
            this.Raft_txtMargin.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Raft_txtMargin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Raft_txtMargin.Location = new System.Drawing.Point(148, 4);
            this.Raft_txtMargin.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Raft_txtMargin.Name = "Raft_txtMargin";
            this.Raft_txtMargin.Size = new System.Drawing.Size(48, 29);
            this.Raft_txtMargin.TabIndex = 16;
            this.Raft_txtMargin.Tag = "0_999";
            this.Raft_txtMargin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Raft_txtMargin.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Raft_txtMargin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Raft_txtMargin.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Raft_txtMargin.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label67.ForeColor = System.Drawing.Color.White;
            this.label67.Location = new System.Drawing.Point(198, 36);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(35, 20);
            this.label67.TabIndex = 164;
            this.label67.Text = "mm";
            // 
            // Raft_txtLineSpacing
            // 
            this.Raft_txtLineSpacing.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Raft_txtLineSpacing.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Raft_txtLineSpacing.Location = new System.Drawing.Point(148, 28);
            this.Raft_txtLineSpacing.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Raft_txtLineSpacing.Name = "Raft_txtLineSpacing";
            this.Raft_txtLineSpacing.Size = new System.Drawing.Size(48, 29);
            this.Raft_txtLineSpacing.TabIndex = 17;
            this.Raft_txtLineSpacing.Tag = "0_999";
            this.Raft_txtLineSpacing.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Raft_txtLineSpacing.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Raft_txtLineSpacing.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Raft_txtLineSpacing.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Raft_txtLineSpacing.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label66.ForeColor = System.Drawing.Color.White;
            this.label66.Location = new System.Drawing.Point(198, 12);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(35, 20);
            this.label66.TabIndex = 163;
            this.label66.Text = "mm";
            // 
            // lblExpert_RaftTemp
            // 
            this.lblExpert_RaftTemp.AutoSize = true;
            this.lblExpert_RaftTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_RaftTemp.ForeColor = System.Drawing.Color.White;
            this.lblExpert_RaftTemp.Location = new System.Drawing.Point(6, 79);
            this.lblExpert_RaftTemp.Name = "lblExpert_RaftTemp";
            this.lblExpert_RaftTemp.Size = new System.Drawing.Size(135, 20);
            this.lblExpert_RaftTemp.TabIndex = 136;
            this.lblExpert_RaftTemp.Text = "Raft Temperature";
            // 
            // lblExpert_RaftSpeed
            // 
            this.lblExpert_RaftSpeed.AutoSize = true;
            this.lblExpert_RaftSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_RaftSpeed.ForeColor = System.Drawing.Color.White;
            this.lblExpert_RaftSpeed.Location = new System.Drawing.Point(6, 56);
            this.lblExpert_RaftSpeed.Name = "lblExpert_RaftSpeed";
            this.lblExpert_RaftSpeed.Size = new System.Drawing.Size(91, 20);
            this.lblExpert_RaftSpeed.TabIndex = 136;
            this.lblExpert_RaftSpeed.Text = "Raft Speed";
            // 
            // Raft_txtSpeed
            // 
            this.Raft_txtSpeed.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Raft_txtSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Raft_txtSpeed.Location = new System.Drawing.Point(148, 52);
            this.Raft_txtSpeed.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Raft_txtSpeed.Name = "Raft_txtSpeed";
            this.Raft_txtSpeed.Size = new System.Drawing.Size(48, 29);
            this.Raft_txtSpeed.TabIndex = 24;
            this.Raft_txtSpeed.Tag = "10_100";
            this.Raft_txtSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Raft_txtSpeed.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Raft_txtSpeed.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Raft_txtSpeed.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Raft_txtSpeed.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // pnlRaft_Skirt
            // 
            this.pnlRaft_Skirt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.pnlRaft_Skirt.Controls.Add(this.label72);
            this.pnlRaft_Skirt.Controls.Add(this.label73);
            this.pnlRaft_Skirt.Controls.Add(this.label74);
            this.pnlRaft_Skirt.Controls.Add(this.Skirt_txtMinLength);
            this.pnlRaft_Skirt.Controls.Add(this.Skirt_txtDistance);
            this.pnlRaft_Skirt.Controls.Add(this.Skirt_txtLineCnt);
            this.pnlRaft_Skirt.Controls.Add(this.lblExpert_SkirtMinimal);
            this.pnlRaft_Skirt.Controls.Add(this.lblExpert_SkirtDistance);
            this.pnlRaft_Skirt.Controls.Add(this.lblExpert_SkirtLineCnt);
            this.pnlRaft_Skirt.Location = new System.Drawing.Point(0, 28);
            this.pnlRaft_Skirt.Name = "pnlRaft_Skirt";
            this.pnlRaft_Skirt.Size = new System.Drawing.Size(240, 101);
            this.pnlRaft_Skirt.TabIndex = 186;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label72.ForeColor = System.Drawing.Color.White;
            this.label72.Location = new System.Drawing.Point(198, 41);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(35, 20);
            this.label72.TabIndex = 167;
            this.label72.Text = "mm";
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label73.ForeColor = System.Drawing.Color.White;
            this.label73.Location = new System.Drawing.Point(198, 65);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(35, 20);
            this.label73.TabIndex = 166;
            this.label73.Text = "mm";
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label74.ForeColor = System.Drawing.Color.White;
            this.label74.Location = new System.Drawing.Point(198, 17);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(27, 20);
            this.label74.TabIndex = 165;
            this.label74.Text = "ea";
            // 
            // Skirt_txtMinLength
            // 
            this.Skirt_txtMinLength.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Skirt_txtMinLength.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Skirt_txtMinLength.Location = new System.Drawing.Point(148, 57);
            this.Skirt_txtMinLength.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Skirt_txtMinLength.Name = "Skirt_txtMinLength";
            this.Skirt_txtMinLength.Size = new System.Drawing.Size(48, 29);
            this.Skirt_txtMinLength.TabIndex = 82;
            this.Skirt_txtMinLength.Tag = "0_150";
            this.Skirt_txtMinLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Skirt_txtMinLength.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Skirt_txtMinLength.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Skirt_txtMinLength.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Skirt_txtMinLength.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // Skirt_txtDistance
            // 
            this.Skirt_txtDistance.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Skirt_txtDistance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Skirt_txtDistance.Location = new System.Drawing.Point(148, 33);
            this.Skirt_txtDistance.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Skirt_txtDistance.Name = "Skirt_txtDistance";
            this.Skirt_txtDistance.Size = new System.Drawing.Size(48, 29);
            this.Skirt_txtDistance.TabIndex = 81;
            this.Skirt_txtDistance.Tag = "0_150";
            this.Skirt_txtDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Skirt_txtDistance.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Skirt_txtDistance.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Skirt_txtDistance.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Skirt_txtDistance.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // Skirt_txtLineCnt
            // 
            this.Skirt_txtLineCnt.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Skirt_txtLineCnt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Skirt_txtLineCnt.Location = new System.Drawing.Point(148, 9);
            this.Skirt_txtLineCnt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Skirt_txtLineCnt.Name = "Skirt_txtLineCnt";
            this.Skirt_txtLineCnt.Size = new System.Drawing.Size(48, 29);
            this.Skirt_txtLineCnt.TabIndex = 80;
            this.Skirt_txtLineCnt.Tag = "1_3";
            this.Skirt_txtLineCnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Skirt_txtLineCnt.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Skirt_txtLineCnt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Skirt_txtLineCnt.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Skirt_txtLineCnt.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_SkirtMinimal
            // 
            this.lblExpert_SkirtMinimal.AutoSize = true;
            this.lblExpert_SkirtMinimal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_SkirtMinimal.ForeColor = System.Drawing.Color.White;
            this.lblExpert_SkirtMinimal.Location = new System.Drawing.Point(6, 61);
            this.lblExpert_SkirtMinimal.Name = "lblExpert_SkirtMinimal";
            this.lblExpert_SkirtMinimal.Size = new System.Drawing.Size(110, 20);
            this.lblExpert_SkirtMinimal.TabIndex = 158;
            this.lblExpert_SkirtMinimal.Text = "Minimal length";
            // 
            // lblExpert_SkirtDistance
            // 
            this.lblExpert_SkirtDistance.AutoSize = true;
            this.lblExpert_SkirtDistance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_SkirtDistance.ForeColor = System.Drawing.Color.White;
            this.lblExpert_SkirtDistance.Location = new System.Drawing.Point(6, 37);
            this.lblExpert_SkirtDistance.Name = "lblExpert_SkirtDistance";
            this.lblExpert_SkirtDistance.Size = new System.Drawing.Size(108, 20);
            this.lblExpert_SkirtDistance.TabIndex = 159;
            this.lblExpert_SkirtDistance.Text = "Start distance";
            // 
            // lblExpert_SkirtLineCnt
            // 
            this.lblExpert_SkirtLineCnt.AutoSize = true;
            this.lblExpert_SkirtLineCnt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_SkirtLineCnt.ForeColor = System.Drawing.Color.White;
            this.lblExpert_SkirtLineCnt.Location = new System.Drawing.Point(6, 13);
            this.lblExpert_SkirtLineCnt.Name = "lblExpert_SkirtLineCnt";
            this.lblExpert_SkirtLineCnt.Size = new System.Drawing.Size(86, 20);
            this.lblExpert_SkirtLineCnt.TabIndex = 160;
            this.lblExpert_SkirtLineCnt.Text = "Line Count";
            // 
            // pnlRaft_Brim
            // 
            this.pnlRaft_Brim.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.pnlRaft_Brim.Controls.Add(this.lblExpert_BrimLineCnt);
            this.pnlRaft_Brim.Controls.Add(this.Raft_txtBrimLineCnt);
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
        }
    }
}
