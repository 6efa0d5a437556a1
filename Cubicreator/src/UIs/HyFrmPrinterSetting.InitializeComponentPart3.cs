/*
 * Lays out the printer-settings form's basic controls and the expert tab's infill, quality and
 * temperature panels, and wires their event handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cubicreator.UICore;
using OpenTK;
using System.Security.Cryptography;
using System.Resources;
using System.ComponentModel;

namespace Cubicreator.UIs
{
    public partial class HyFrmPrinterSetting : System.Windows.Forms.Form, IHyFormEditor
    {
        /// <summary>
        /// Three picture-box images load from this form's resource file, and the other images come
        /// from project resources.
        /// </summary>
        private void InitializeComponentPart3()
        {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HyFrmPrinterSetting));
            
            // 
            // lblFanSpeed_mini
            // 
            this.lblFanSpeed_mini.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblFanSpeed_mini.ForeColor = System.Drawing.Color.White;
            this.lblFanSpeed_mini.Location = new System.Drawing.Point(14, 17);
            this.lblFanSpeed_mini.Name = "lblFanSpeed_mini";
            this.lblFanSpeed_mini.Size = new System.Drawing.Size(85, 20);
            this.lblFanSpeed_mini.TabIndex = 183;
            this.lblFanSpeed_mini.Text = "Fan speed";

            // 
            // radCool_Medium
            // 
            this.radCool_Medium.AutoSize = true;
            this.radCool_Medium.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.radCool_Medium.ForeColor = System.Drawing.Color.White;
            this.radCool_Medium.Location = new System.Drawing.Point(82, 46);
            this.radCool_Medium.Margin = new System.Windows.Forms.Padding(3, 6, 3, 4);
            this.radCool_Medium.Name = "radCool_Medium";
            this.radCool_Medium.Size = new System.Drawing.Size(108, 29);
            this.radCool_Medium.TabIndex = 5;
            this.radCool_Medium.Text = "Medium";
            this.radCool_Medium.UseVisualStyleBackColor = true;
            this.radCool_Medium.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintofChecked2);
            this.radCool_Medium.MouseClick += new System.Windows.Forms.MouseEventHandler(this.radCool_Medium_MouseClick);

            // 
            // radCool_Low
            // 
            this.radCool_Low.AutoSize = true;
            this.radCool_Low.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.radCool_Low.ForeColor = System.Drawing.Color.White;
            this.radCool_Low.Location = new System.Drawing.Point(18, 45);
            this.radCool_Low.Margin = new System.Windows.Forms.Padding(3, 6, 3, 4);
            this.radCool_Low.Name = "radCool_Low";
            this.radCool_Low.Size = new System.Drawing.Size(71, 29);
            this.radCool_Low.TabIndex = 5;
            this.radCool_Low.Text = "Low";
            this.radCool_Low.UseVisualStyleBackColor = true;
            this.radCool_Low.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintofChecked2);
            this.radCool_Low.MouseClick += new System.Windows.Forms.MouseEventHandler(this.radCool_Low_MouseClick);
            // 
            // lblCoolingTitle_mini
            // 
            this.lblCoolingTitle_mini.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblCoolingTitle_mini.ForeColor = System.Drawing.Color.White;
            this.lblCoolingTitle_mini.Image = global::Cubicreator.Properties.Resources.setting_cool;
            this.lblCoolingTitle_mini.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCoolingTitle_mini.Location = new System.Drawing.Point(303, 188);
            this.lblCoolingTitle_mini.Name = "lblCoolingTitle_mini";
            this.lblCoolingTitle_mini.Size = new System.Drawing.Size(232, 24);
            this.lblCoolingTitle_mini.TabIndex = 213;
            this.lblCoolingTitle_mini.Text = "       냉각(0~100)";
            this.lblCoolingTitle_mini.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInfillTitle_mini
            // 
            this.lblInfillTitle_mini.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblInfillTitle_mini.ForeColor = System.Drawing.Color.White;
            this.lblInfillTitle_mini.Image = global::Cubicreator.Properties.Resources.setting_infill;
            this.lblInfillTitle_mini.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblInfillTitle_mini.Location = new System.Drawing.Point(22, 255);
            this.lblInfillTitle_mini.Name = "lblInfillTitle_mini";
            this.lblInfillTitle_mini.Size = new System.Drawing.Size(232, 24);
            this.lblInfillTitle_mini.TabIndex = 207;
            this.lblInfillTitle_mini.Text = "       채우기(Infill)";
            this.lblInfillTitle_mini.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlBasicFilament
            // 
            this.pnlBasicFilament.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.pnlBasicFilament.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBasicFilament.Controls.Add(this.Filament_cmbLeftMaterial_3);
            this.pnlBasicFilament.Controls.Add(this.lblFilamentMaterial_mini);
            this.pnlBasicFilament.Location = new System.Drawing.Point(23, 43);
            this.pnlBasicFilament.Margin = new System.Windows.Forms.Padding(3, 50, 3, 3);
            this.pnlBasicFilament.Name = "pnlBasicFilament";
            this.pnlBasicFilament.Size = new System.Drawing.Size(236, 49);
            this.pnlBasicFilament.TabIndex = 206;
            this.pnlBasicFilament.MouseEnter += new System.EventHandler(this.PnlOnMouseEnter);
            this.pnlBasicFilament.MouseLeave += new System.EventHandler(this.PnlOnMouseLeave);

            // 
            // Filament_cmbLeftMaterial_3
            // 
            this.Filament_cmbLeftMaterial_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Filament_cmbLeftMaterial_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Filament_cmbLeftMaterial_3.FormattingEnabled = true;
            this.Filament_cmbLeftMaterial_3.Items.AddRange(new object[] {
            "ABS",
            "PLA"});
            this.Filament_cmbLeftMaterial_3.Location = new System.Drawing.Point(61, 12);
            this.Filament_cmbLeftMaterial_3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Filament_cmbLeftMaterial_3.Name = "Filament_cmbLeftMaterial_3";
            this.Filament_cmbLeftMaterial_3.Size = new System.Drawing.Size(80, 28);
            this.Filament_cmbLeftMaterial_3.TabIndex = 10;
            this.Filament_cmbLeftMaterial_3.SelectionChangeCommitted += new System.EventHandler(this.Filament_SelectionChangeCommitted);
            this.Filament_cmbLeftMaterial_3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Filament_cmbLeftMaterial_KeyDown);
            this.Filament_cmbLeftMaterial_3.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Filament_cmbLeftMaterial_3.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblFilamentMaterial_mini
            // 
            this.lblFilamentMaterial_mini.AutoSize = true;
            this.lblFilamentMaterial_mini.BackColor = System.Drawing.Color.Transparent;
            this.lblFilamentMaterial_mini.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblFilamentMaterial_mini.ForeColor = System.Drawing.Color.White;
            this.lblFilamentMaterial_mini.Location = new System.Drawing.Point(5, 16);
            this.lblFilamentMaterial_mini.Name = "lblFilamentMaterial_mini";
            this.lblFilamentMaterial_mini.Size = new System.Drawing.Size(65, 20);
            this.lblFilamentMaterial_mini.TabIndex = 107;
            this.lblFilamentMaterial_mini.Text = "Material";
            this.lblFilamentMaterial_mini.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // lblPrintSpeedTitle_mini
            // 
            this.lblPrintSpeedTitle_mini.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblPrintSpeedTitle_mini.ForeColor = System.Drawing.Color.White;
            this.lblPrintSpeedTitle_mini.Image = global::Cubicreator.Properties.Resources.setting_speed;
            this.lblPrintSpeedTitle_mini.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPrintSpeedTitle_mini.Location = new System.Drawing.Point(23, 103);
            this.lblPrintSpeedTitle_mini.Margin = new System.Windows.Forms.Padding(3, 14, 3, 0);
            this.lblPrintSpeedTitle_mini.Name = "lblPrintSpeedTitle_mini";
            this.lblPrintSpeedTitle_mini.Size = new System.Drawing.Size(232, 24);
            this.lblPrintSpeedTitle_mini.TabIndex = 210;
            this.lblPrintSpeedTitle_mini.Text = "       출력속도";
            this.lblPrintSpeedTitle_mini.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlBasicBaseStructure
            // 
            this.pnlBasicBaseStructure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.pnlBasicBaseStructure.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBasicBaseStructure.Controls.Add(this.Support_txtAngle_2);
            this.pnlBasicBaseStructure.Controls.Add(this.lblSupportAngle_mini);
            this.pnlBasicBaseStructure.Controls.Add(this.label22);
            this.pnlBasicBaseStructure.Controls.Add(this.Support_cmbStructure_3);
            this.pnlBasicBaseStructure.Controls.Add(this.Raft_cmbType_3);
            this.pnlBasicBaseStructure.Controls.Add(this.Raft_chkUse_3);
            this.pnlBasicBaseStructure.Controls.Add(this.Support_chkUse_3);
            this.pnlBasicBaseStructure.Location = new System.Drawing.Point(300, 42);
            this.pnlBasicBaseStructure.Margin = new System.Windows.Forms.Padding(3, 50, 3, 3);
            this.pnlBasicBaseStructure.Name = "pnlBasicBaseStructure";
            this.pnlBasicBaseStructure.Size = new System.Drawing.Size(236, 122);
            this.pnlBasicBaseStructure.TabIndex = 203;
            this.pnlBasicBaseStructure.MouseEnter += new System.EventHandler(this.PnlOnMouseEnter);
            this.pnlBasicBaseStructure.MouseLeave += new System.EventHandler(this.PnlOnMouseLeave);
            // 
            // Support_txtAngle_2
            // 
            this.Support_txtAngle_2.Enabled = false;
            this.Support_txtAngle_2.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Support_txtAngle_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Support_txtAngle_2.Location = new System.Drawing.Point(115, 42);
            this.Support_txtAngle_2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Support_txtAngle_2.Name = "Support_txtAngle_2";
            this.Support_txtAngle_2.Size = new System.Drawing.Size(96, 29);
            this.Support_txtAngle_2.TabIndex = 200;
            this.Support_txtAngle_2.Tag = "0_90";
            this.Support_txtAngle_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Support_txtAngle_2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Support_txtAngle_2.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Support_txtAngle_2.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblSupportAngle_mini
            // 
            this.lblSupportAngle_mini.AutoSize = true;
            this.lblSupportAngle_mini.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblSupportAngle_mini.ForeColor = System.Drawing.Color.White;
            this.lblSupportAngle_mini.Location = new System.Drawing.Point(24, 46);
            this.lblSupportAngle_mini.Name = "lblSupportAngle_mini";
            this.lblSupportAngle_mini.Size = new System.Drawing.Size(50, 20);
            this.lblSupportAngle_mini.TabIndex = 201;
            this.lblSupportAngle_mini.Text = "Angle";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label22.ForeColor = System.Drawing.Color.White;
            this.label22.Location = new System.Drawing.Point(211, 52);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(14, 20);
            this.label22.TabIndex = 202;
            this.label22.Text = "°";
            // 
            // Support_cmbStructure_3
            // 
            this.Support_cmbStructure_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Support_cmbStructure_3.Enabled = false;
            this.Support_cmbStructure_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Support_cmbStructure_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Support_cmbStructure_3.FormattingEnabled = true;
            this.Support_cmbStructure_3.Items.AddRange(new object[] {
            "Grid",
            "Line",
            "Connect Line"});
            this.Support_cmbStructure_3.Location = new System.Drawing.Point(114, 12);
            this.Support_cmbStructure_3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Support_cmbStructure_3.Name = "Support_cmbStructure_3";
            this.Support_cmbStructure_3.Size = new System.Drawing.Size(96, 28);
            this.Support_cmbStructure_3.TabIndex = 199;
            this.Support_cmbStructure_3.SelectionChangeCommitted += new System.EventHandler(this.Support_cmbStructure_SelectionChangeCommitted);
            this.Support_cmbStructure_3.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Support_cmbStructure_3.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // Raft_cmbType_3
            // 
            this.Raft_cmbType_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Raft_cmbType_3.Enabled = false;
            this.Raft_cmbType_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Raft_cmbType_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Raft_cmbType_3.FormattingEnabled = true;
            this.Raft_cmbType_3.Items.AddRange(new object[] {
            "Brim",
            "Raft",
            "Skirt"});
            this.Raft_cmbType_3.Location = new System.Drawing.Point(115, 84);
            this.Raft_cmbType_3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Raft_cmbType_3.Name = "Raft_cmbType_3";
            this.Raft_cmbType_3.Size = new System.Drawing.Size(96, 28);
            this.Raft_cmbType_3.TabIndex = 197;
            this.Raft_cmbType_3.SelectionChangeCommitted += new System.EventHandler(this.Raft_cmbType_SelectionChangeCommitted);
            this.Raft_cmbType_3.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Raft_cmbType_3.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // Raft_chkUse_3
            // 
            this.Raft_chkUse_3.AutoSize = true;
            this.Raft_chkUse_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Raft_chkUse_3.ForeColor = System.Drawing.Color.White;
            this.Raft_chkUse_3.Location = new System.Drawing.Point(8, 86);
            this.Raft_chkUse_3.Name = "Raft_chkUse_3";
            this.Raft_chkUse_3.Size = new System.Drawing.Size(66, 24);
            this.Raft_chkUse_3.TabIndex = 7;
            this.Raft_chkUse_3.Text = "Raft";
            this.Raft_chkUse_3.UseVisualStyleBackColor = true;
            this.Raft_chkUse_3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Raft_chkUse_MouseClick);
            // 
            // Support_chkUse_3
            // 
            this.Support_chkUse_3.AutoSize = true;
            this.Support_chkUse_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Support_chkUse_3.ForeColor = System.Drawing.Color.White;
            this.Support_chkUse_3.Location = new System.Drawing.Point(5, 13);
            this.Support_chkUse_3.Name = "Support_chkUse_3";
            this.Support_chkUse_3.Size = new System.Drawing.Size(92, 24);
            this.Support_chkUse_3.TabIndex = 6;
            this.Support_chkUse_3.Text = "Support";
            this.Support_chkUse_3.UseVisualStyleBackColor = true;
            this.Support_chkUse_3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Support_chkUse_MouseClick);
            // 
            // lblFilamentTitle_mini
            // 
            this.lblFilamentTitle_mini.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblFilamentTitle_mini.ForeColor = System.Drawing.Color.White;
            this.lblFilamentTitle_mini.Image = global::Cubicreator.Properties.Resources.setting_filament;
            this.lblFilamentTitle_mini.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFilamentTitle_mini.Location = new System.Drawing.Point(23, 14);
            this.lblFilamentTitle_mini.Margin = new System.Windows.Forms.Padding(3, 14, 3, 0);
            this.lblFilamentTitle_mini.Name = "lblFilamentTitle_mini";
            this.lblFilamentTitle_mini.Size = new System.Drawing.Size(232, 24);
            this.lblFilamentTitle_mini.TabIndex = 198;
            this.lblFilamentTitle_mini.Text = "        필라민트";
            this.lblFilamentTitle_mini.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSupportTitle_mini
            // 
            this.lblSupportTitle_mini.AutoSize = true;
            this.lblSupportTitle_mini.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblSupportTitle_mini.ForeColor = System.Drawing.Color.White;
            this.lblSupportTitle_mini.Image = global::Cubicreator.Properties.Resources.setting_base;
            this.lblSupportTitle_mini.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSupportTitle_mini.Location = new System.Drawing.Point(328, 18);
            this.lblSupportTitle_mini.Margin = new System.Windows.Forms.Padding(3, 14, 3, 0);
            this.lblSupportTitle_mini.Name = "lblSupportTitle_mini";
            this.lblSupportTitle_mini.Size = new System.Drawing.Size(150, 25);
            this.lblSupportTitle_mini.TabIndex = 208;
            this.lblSupportTitle_mini.Text = "       보조 출력물";
            this.lblSupportTitle_mini.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlBasicPrintSpeed
            // 
            this.pnlBasicPrintSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.pnlBasicPrintSpeed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBasicPrintSpeed.Controls.Add(this.radPrintSpeedSlow_mini);
            this.pnlBasicPrintSpeed.Controls.Add(this.radPrintSpeedNormal_mini);
            this.pnlBasicPrintSpeed.Controls.Add(this.radPrintSpeedFast_mini);
            this.pnlBasicPrintSpeed.Controls.Add(this.radPrintSpeedUser_mini);
            this.pnlBasicPrintSpeed.Location = new System.Drawing.Point(23, 132);
            this.pnlBasicPrintSpeed.Margin = new System.Windows.Forms.Padding(3, 50, 3, 3);
            this.pnlBasicPrintSpeed.Name = "pnlBasicPrintSpeed";
            this.pnlBasicPrintSpeed.Size = new System.Drawing.Size(236, 108);
            this.pnlBasicPrintSpeed.TabIndex = 202;
            this.pnlBasicPrintSpeed.MouseEnter += new System.EventHandler(this.PnlOnMouseEnter);
            this.pnlBasicPrintSpeed.MouseLeave += new System.EventHandler(this.PnlOnMouseLeave);
            // 
            // radPrintSpeedSlow_mini
            // 
            this.radPrintSpeedSlow_mini.AutoSize = true;
            this.radPrintSpeedSlow_mini.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.radPrintSpeedSlow_mini.ForeColor = System.Drawing.Color.White;
            this.radPrintSpeedSlow_mini.Location = new System.Drawing.Point(6, 73);
            this.radPrintSpeedSlow_mini.Margin = new System.Windows.Forms.Padding(3, 6, 3, 4);
            this.radPrintSpeedSlow_mini.Name = "radPrintSpeedSlow_mini";
            this.radPrintSpeedSlow_mini.Size = new System.Drawing.Size(73, 29);
            this.radPrintSpeedSlow_mini.TabIndex = 5;
            this.radPrintSpeedSlow_mini.Text = "저속";
            this.radPrintSpeedSlow_mini.UseVisualStyleBackColor = true;
            this.radPrintSpeedSlow_mini.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintofChecked2);
            this.radPrintSpeedSlow_mini.MouseClick += new System.Windows.Forms.MouseEventHandler(this.radPrintSpeedSlow_mini_MouseClick);
            // 
            // radPrintSpeedNormal_mini
            // 
            this.radPrintSpeedNormal_mini.AutoSize = true;
            this.radPrintSpeedNormal_mini.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.radPrintSpeedNormal_mini.ForeColor = System.Drawing.Color.White;
            this.radPrintSpeedNormal_mini.Location = new System.Drawing.Point(6, 44);
            this.radPrintSpeedNormal_mini.Margin = new System.Windows.Forms.Padding(3, 6, 3, 4);
            this.radPrintSpeedNormal_mini.Name = "radPrintSpeedNormal_mini";
            this.radPrintSpeedNormal_mini.Size = new System.Drawing.Size(73, 29);
            this.radPrintSpeedNormal_mini.TabIndex = 4;
            this.radPrintSpeedNormal_mini.Text = "보통";
            this.radPrintSpeedNormal_mini.UseVisualStyleBackColor = true;
            this.radPrintSpeedNormal_mini.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintofChecked2);
            this.radPrintSpeedNormal_mini.MouseClick += new System.Windows.Forms.MouseEventHandler(this.radPrintSpeedNormal_mini_MouseClick);
            // 
            // radPrintSpeedFast_mini
            // 
            this.radPrintSpeedFast_mini.AutoSize = true;
            this.radPrintSpeedFast_mini.Checked = true;
            this.radPrintSpeedFast_mini.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.radPrintSpeedFast_mini.ForeColor = System.Drawing.Color.White;
            this.radPrintSpeedFast_mini.Location = new System.Drawing.Point(6, 13);
            this.radPrintSpeedFast_mini.Margin = new System.Windows.Forms.Padding(3, 24, 3, 4);
            this.radPrintSpeedFast_mini.Name = "radPrintSpeedFast_mini";
            this.radPrintSpeedFast_mini.Size = new System.Drawing.Size(73, 29);
            this.radPrintSpeedFast_mini.TabIndex = 3;
            this.radPrintSpeedFast_mini.TabStop = true;
            this.radPrintSpeedFast_mini.Text = "고속";
            this.radPrintSpeedFast_mini.UseVisualStyleBackColor = true;
            this.radPrintSpeedFast_mini.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintofChecked2);
            this.radPrintSpeedFast_mini.MouseClick += new System.Windows.Forms.MouseEventHandler(this.radPrintSpeedFast_mini_MouseClick);
            // 
            // radPrintSpeedUser_mini
            // 
            this.radPrintSpeedUser_mini.AutoCheck = false;
            this.radPrintSpeedUser_mini.AutoSize = true;
            this.radPrintSpeedUser_mini.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.radPrintSpeedUser_mini.ForeColor = System.Drawing.Color.White;
            this.radPrintSpeedUser_mini.Location = new System.Drawing.Point(138, 13);
            this.radPrintSpeedUser_mini.Margin = new System.Windows.Forms.Padding(3, 6, 3, 4);
            this.radPrintSpeedUser_mini.Name = "radPrintSpeedUser_mini";
            this.radPrintSpeedUser_mini.Size = new System.Drawing.Size(133, 29);
            this.radPrintSpeedUser_mini.TabIndex = 2;
            this.radPrintSpeedUser_mini.Text = "사용자 설정";
            this.radPrintSpeedUser_mini.UseVisualStyleBackColor = true;
            this.radPrintSpeedUser_mini.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintofChecked2);
            // 
            // pnlBasicInfill
            // 
            this.pnlBasicInfill.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.pnlBasicInfill.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBasicInfill.Controls.Add(this.radInfillUser_mini);
            this.pnlBasicInfill.Controls.Add(this.radInfillNone_mini);
            this.pnlBasicInfill.Controls.Add(this.radInfillLite_mini);
            this.pnlBasicInfill.Controls.Add(this.radInfillMedium_mini);
            this.pnlBasicInfill.Controls.Add(this.radInfillSolid_mini);
            this.pnlBasicInfill.Controls.Add(this.pictureBox5);
            this.pnlBasicInfill.Controls.Add(this.pictureBox4);
            this.pnlBasicInfill.Controls.Add(this.pictureBox3);
            this.pnlBasicInfill.Controls.Add(this.pictureBox2);
            this.pnlBasicInfill.Controls.Add(this.pictureBox1);
            this.pnlBasicInfill.Location = new System.Drawing.Point(22, 284);
            this.pnlBasicInfill.Name = "pnlBasicInfill";
            this.pnlBasicInfill.Size = new System.Drawing.Size(236, 246);
            this.pnlBasicInfill.TabIndex = 201;
            this.pnlBasicInfill.MouseEnter += new System.EventHandler(this.PnlOnMouseEnter);
            this.pnlBasicInfill.MouseLeave += new System.EventHandler(this.PnlOnMouseLeave);
            // 
            // radInfillUser_mini
            // 
            this.radInfillUser_mini.AutoCheck = false;
            this.radInfillUser_mini.AutoSize = true;
            this.radInfillUser_mini.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.radInfillUser_mini.ForeColor = System.Drawing.Color.White;
            this.radInfillUser_mini.Location = new System.Drawing.Point(50, 175);
            this.radInfillUser_mini.Margin = new System.Windows.Forms.Padding(3, 6, 3, 4);
            this.radInfillUser_mini.Name = "radInfillUser_mini";
            this.radInfillUser_mini.Size = new System.Drawing.Size(75, 29);
            this.radInfillUser_mini.TabIndex = 5;
            this.radInfillUser_mini.Text = "User";
            this.radInfillUser_mini.UseVisualStyleBackColor = true;
            this.radInfillUser_mini.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintofChecked2);
            // 
            // radInfillNone_mini
            // 
            this.radInfillNone_mini.AutoSize = true;
            this.radInfillNone_mini.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.radInfillNone_mini.ForeColor = System.Drawing.Color.White;
            this.radInfillNone_mini.Location = new System.Drawing.Point(165, 103);
            this.radInfillNone_mini.Margin = new System.Windows.Forms.Padding(3, 6, 3, 4);
            this.radInfillNone_mini.Name = "radInfillNone_mini";
            this.radInfillNone_mini.Size = new System.Drawing.Size(83, 29);
            this.radInfillNone_mini.TabIndex = 5;
            this.radInfillNone_mini.Text = "None";
            this.radInfillNone_mini.UseVisualStyleBackColor = true;
            this.radInfillNone_mini.Click += new System.EventHandler(this.InfillRadioButton_Click);
            this.radInfillNone_mini.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintofChecked2);
            // 
            // radInfillLite_mini
            // 
            this.radInfillLite_mini.AutoSize = true;
            this.radInfillLite_mini.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.radInfillLite_mini.ForeColor = System.Drawing.Color.White;
            this.radInfillLite_mini.Location = new System.Drawing.Point(51, 102);
            this.radInfillLite_mini.Margin = new System.Windows.Forms.Padding(3, 6, 3, 4);
            this.radInfillLite_mini.Name = "radInfillLite_mini";
            this.radInfillLite_mini.Size = new System.Drawing.Size(68, 29);
            this.radInfillLite_mini.TabIndex = 5;
            this.radInfillLite_mini.Text = "Lite";
            this.radInfillLite_mini.UseVisualStyleBackColor = true;
            this.radInfillLite_mini.Click += new System.EventHandler(this.InfillRadioButton_Click);
            this.radInfillLite_mini.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintofChecked2);
            // 
            // radInfillMedium_mini
            // 
            this.radInfillMedium_mini.AutoSize = true;
            this.radInfillMedium_mini.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.radInfillMedium_mini.ForeColor = System.Drawing.Color.White;
            this.radInfillMedium_mini.Location = new System.Drawing.Point(164, 28);
            this.radInfillMedium_mini.Margin = new System.Windows.Forms.Padding(3, 6, 3, 4);
            this.radInfillMedium_mini.Name = "radInfillMedium_mini";
            this.radInfillMedium_mini.Size = new System.Drawing.Size(108, 29);
            this.radInfillMedium_mini.TabIndex = 5;
            this.radInfillMedium_mini.Text = "Medium";
            this.radInfillMedium_mini.UseVisualStyleBackColor = true;
            this.radInfillMedium_mini.Click += new System.EventHandler(this.InfillRadioButton_Click);
            this.radInfillMedium_mini.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintofChecked2);
            // 
            // radInfillSolid_mini
            // 
            this.radInfillSolid_mini.AutoSize = true;
            this.radInfillSolid_mini.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.radInfillSolid_mini.ForeColor = System.Drawing.Color.White;
            this.radInfillSolid_mini.Location = new System.Drawing.Point(49, 28);
            this.radInfillSolid_mini.Margin = new System.Windows.Forms.Padding(3, 6, 3, 4);
            this.radInfillSolid_mini.Name = "radInfillSolid_mini";
            this.radInfillSolid_mini.Size = new System.Drawing.Size(79, 29);
            this.radInfillSolid_mini.TabIndex = 5;
            this.radInfillSolid_mini.Text = "Solid";
            this.radInfillSolid_mini.UseVisualStyleBackColor = true;
            this.radInfillSolid_mini.Click += new System.EventHandler(this.InfillRadioButton_Click);
            this.radInfillSolid_mini.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintofChecked2);
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.pictureBox5.Image = global::Cubicreator.Properties.Resources.infill_zero;
            this.pictureBox5.Location = new System.Drawing.Point(5, 165);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(42, 42);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox5.TabIndex = 0;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.pictureBox4.Image = global::Cubicreator.Properties.Resources.infill_zero;
            this.pictureBox4.Location = new System.Drawing.Point(120, 93);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(42, 42);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox4.TabIndex = 0;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(120, 16);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(42, 42);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox3.TabIndex = 0;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(5, 93);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(42, 42);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(5, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(42, 42);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label55
            // 
            this.label55.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label55.ForeColor = System.Drawing.Color.White;
            this.label55.Image = global::Cubicreator.Properties.Resources.setting_support;
            this.label55.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label55.Location = new System.Drawing.Point(300, 13);
            this.label55.Margin = new System.Windows.Forms.Padding(3, 14, 3, 0);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(36, 24);
            this.label55.TabIndex = 209;
            this.label55.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabExpert
            // 
            this.tabExpert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.tabExpert.Controls.Add(this.m_ExpertPnlInfill);
            this.tabExpert.Controls.Add(this.m_ExpertPnlSpeed);
            this.tabExpert.Controls.Add(this.Raft_chkUse);
            this.tabExpert.Controls.Add(this.m_ExpertPnlSupport);
            this.tabExpert.Controls.Add(this.m_ExpertPnlQuality);
            this.tabExpert.Controls.Add(this.m_ExpertPnlTemp);
            this.tabExpert.Controls.Add(this.Support_chkUse);
            this.tabExpert.Controls.Add(this.m_ExpertPnlFilament);
            this.tabExpert.Controls.Add(this.m_ExpertPnlRetract);
            this.tabExpert.Controls.Add(this.m_ExpertPnlFixModel);
            this.tabExpert.Controls.Add(this.m_ExpertPnlCool);
            this.tabExpert.Controls.Add(this.m_ExpertPnlRaft);
            this.tabExpert.Controls.Add(this.m_ExpertTitleInfill);
            this.tabExpert.Controls.Add(this.m_ExpertTitleCool);
            this.tabExpert.Controls.Add(this.m_ExpertTitleFixModel);
            this.tabExpert.Controls.Add(this.m_ExpertTitleRetract);
            this.tabExpert.Controls.Add(this.m_ExpertTitleRaft);
            this.tabExpert.Controls.Add(this.m_ExpertTitleSpeed);
            this.tabExpert.Controls.Add(this.m_ExpertTitleTemp);
            this.tabExpert.Controls.Add(this.m_ExpertTitleQuality);
            this.tabExpert.Controls.Add(this.m_ExpertTitleFilament);
            this.tabExpert.Controls.Add(this.m_ExpertTitleSupport);
            this.tabExpert.ImageIndex = 1;
            this.tabExpert.Location = new System.Drawing.Point(4, 39);
            this.tabExpert.Name = "tabExpert";
            this.tabExpert.Padding = new System.Windows.Forms.Padding(3);
            this.tabExpert.Size = new System.Drawing.Size(836, 578);
            this.tabExpert.TabIndex = 2;
            this.tabExpert.Text = "상세 설정";
            // 
            // m_ExpertPnlInfill
            // 
            this.m_ExpertPnlInfill.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.m_ExpertPnlInfill.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_ExpertPnlInfill.Controls.Add(this.label4);
            this.m_ExpertPnlInfill.Controls.Add(this.label10);
            this.m_ExpertPnlInfill.Controls.Add(this.label16);
            this.m_ExpertPnlInfill.Controls.Add(this.label34);
            this.m_ExpertPnlInfill.Controls.Add(this.Infill_txtOverlap);
            this.m_ExpertPnlInfill.Controls.Add(this.lblExpert_InfillOverlap);
            this.m_ExpertPnlInfill.Controls.Add(this.Infill_txtBtmCnt);
            this.m_ExpertPnlInfill.Controls.Add(this.Infill_txtTopCnt);
            this.m_ExpertPnlInfill.Controls.Add(this.Infill_txtRate);
            this.m_ExpertPnlInfill.Controls.Add(this.lblExpert_InfillBtmCnt);
            this.m_ExpertPnlInfill.Controls.Add(this.lblExpert_InfillTopCnt);
            this.m_ExpertPnlInfill.Controls.Add(this.lblExpert_InfillRate);
            this.m_ExpertPnlInfill.Location = new System.Drawing.Point(298, 252);
            this.m_ExpertPnlInfill.Name = "m_ExpertPnlInfill";
            this.m_ExpertPnlInfill.Size = new System.Drawing.Size(236, 104);
            this.m_ExpertPnlInfill.TabIndex = 185;
            this.m_ExpertPnlInfill.MouseEnter += new System.EventHandler(this.PnlOnMouseEnter);
            this.m_ExpertPnlInfill.MouseLeave += new System.EventHandler(this.PnlOnMouseLeave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(209, 86);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 20);
            this.label4.TabIndex = 153;
            this.label4.Text = "%";

            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(209, 38);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(27, 20);
            this.label10.TabIndex = 152;
            this.label10.Text = "ea";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(209, 62);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(27, 20);
            this.label16.TabIndex = 151;
            this.label16.Text = "ea";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label34.ForeColor = System.Drawing.Color.White;
            this.label34.Location = new System.Drawing.Point(209, 14);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(23, 20);
            this.label34.TabIndex = 150;
            this.label34.Text = "%";
            // 
            // Infill_txtOverlap
            // 
            this.Infill_txtOverlap.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Infill_txtOverlap.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Infill_txtOverlap.Location = new System.Drawing.Point(161, 76);
            this.Infill_txtOverlap.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Infill_txtOverlap.Name = "Infill_txtOverlap";
            this.Infill_txtOverlap.Size = new System.Drawing.Size(48, 29);
            this.Infill_txtOverlap.TabIndex = 11;
            this.Infill_txtOverlap.Tag = "0_100";
            this.Infill_txtOverlap.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Infill_txtOverlap.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Infill_txtOverlap.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Infill_txtOverlap.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Infill_txtOverlap.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_InfillOverlap
            // 
            this.lblExpert_InfillOverlap.AutoSize = true;
            this.lblExpert_InfillOverlap.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_InfillOverlap.ForeColor = System.Drawing.Color.White;
            this.lblExpert_InfillOverlap.Location = new System.Drawing.Point(5, 80);
            this.lblExpert_InfillOverlap.Name = "lblExpert_InfillOverlap";
            this.lblExpert_InfillOverlap.Size = new System.Drawing.Size(154, 20);
            this.lblExpert_InfillOverlap.TabIndex = 147;
            this.lblExpert_InfillOverlap.Text = "Infill Overlap (0~100)";
            // 
            // Infill_txtBtmCnt
            // 
            this.Infill_txtBtmCnt.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Infill_txtBtmCnt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Infill_txtBtmCnt.Location = new System.Drawing.Point(161, 52);
            this.Infill_txtBtmCnt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Infill_txtBtmCnt.Name = "Infill_txtBtmCnt";
            this.Infill_txtBtmCnt.Size = new System.Drawing.Size(48, 29);
            this.Infill_txtBtmCnt.TabIndex = 10;
            this.Infill_txtBtmCnt.Tag = "0_100";
            this.Infill_txtBtmCnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Infill_txtBtmCnt.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Infill_txtBtmCnt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Infill_txtBtmCnt.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Infill_txtBtmCnt.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // Infill_txtTopCnt
            // 
            this.Infill_txtTopCnt.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Infill_txtTopCnt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Infill_txtTopCnt.Location = new System.Drawing.Point(161, 28);
            this.Infill_txtTopCnt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Infill_txtTopCnt.Name = "Infill_txtTopCnt";
            this.Infill_txtTopCnt.Size = new System.Drawing.Size(48, 29);
            this.Infill_txtTopCnt.TabIndex = 9;
            this.Infill_txtTopCnt.Tag = "0_100";
            this.Infill_txtTopCnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Infill_txtTopCnt.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Infill_txtTopCnt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Infill_txtTopCnt.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Infill_txtTopCnt.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // Infill_txtRate
            // 
            this.Infill_txtRate.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Infill_txtRate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Infill_txtRate.Location = new System.Drawing.Point(161, 4);
            this.Infill_txtRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Infill_txtRate.Name = "Infill_txtRate";
            this.Infill_txtRate.Size = new System.Drawing.Size(48, 29);
            this.Infill_txtRate.TabIndex = 8;
            this.Infill_txtRate.Tag = "0_100";
            this.Infill_txtRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Infill_txtRate.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Infill_txtRate.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Infill_txtRate.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Infill_txtRate.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_InfillBtmCnt
            // 
            this.lblExpert_InfillBtmCnt.AutoSize = true;
            this.lblExpert_InfillBtmCnt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_InfillBtmCnt.ForeColor = System.Drawing.Color.White;
            this.lblExpert_InfillBtmCnt.Location = new System.Drawing.Point(5, 56);
            this.lblExpert_InfillBtmCnt.Name = "lblExpert_InfillBtmCnt";
            this.lblExpert_InfillBtmCnt.Size = new System.Drawing.Size(149, 20);
            this.lblExpert_InfillBtmCnt.TabIndex = 141;
            this.lblExpert_InfillBtmCnt.Text = "Bottom Count (0~n)";
            // 
            // lblExpert_InfillTopCnt
            // 
            this.lblExpert_InfillTopCnt.AutoSize = true;
            this.lblExpert_InfillTopCnt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_InfillTopCnt.ForeColor = System.Drawing.Color.White;
            this.lblExpert_InfillTopCnt.Location = new System.Drawing.Point(5, 32);
            this.lblExpert_InfillTopCnt.Name = "lblExpert_InfillTopCnt";
            this.lblExpert_InfillTopCnt.Size = new System.Drawing.Size(124, 20);
            this.lblExpert_InfillTopCnt.TabIndex = 142;
            this.lblExpert_InfillTopCnt.Text = "Top Count (0~n)";
            // 
            // lblExpert_InfillRate
            // 
            this.lblExpert_InfillRate.AutoSize = true;
            this.lblExpert_InfillRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_InfillRate.ForeColor = System.Drawing.Color.White;
            this.lblExpert_InfillRate.Location = new System.Drawing.Point(5, 8);
            this.lblExpert_InfillRate.Name = "lblExpert_InfillRate";
            this.lblExpert_InfillRate.Size = new System.Drawing.Size(103, 20);
            this.lblExpert_InfillRate.TabIndex = 143;
            this.lblExpert_InfillRate.Text = "Rate (0~100)";
            // 
            // m_ExpertPnlQuality
            // 
            this.m_ExpertPnlQuality.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.m_ExpertPnlQuality.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_ExpertPnlQuality.Controls.Add(this.label15);
            this.m_ExpertPnlQuality.Controls.Add(this.lblExpert_SupportLayer);
            this.m_ExpertPnlQuality.Controls.Add(this.Support_chkUseLayer);
            this.m_ExpertPnlQuality.Controls.Add(this.label18);
            this.m_ExpertPnlQuality.Controls.Add(this.label31);
            this.m_ExpertPnlQuality.Controls.Add(this.label32);
            this.m_ExpertPnlQuality.Controls.Add(this.Quality_chkSpilralize);
            this.m_ExpertPnlQuality.Controls.Add(this.lblExpert_QualitySpiralize);
            this.m_ExpertPnlQuality.Controls.Add(this.Quality_txtWallthickness);
            this.m_ExpertPnlQuality.Controls.Add(this.lblExpert_QualityWall);
            this.m_ExpertPnlQuality.Controls.Add(this.Quality_txtSinkObject);
            this.m_ExpertPnlQuality.Controls.Add(this.Quality_txtBottomThickness);
            this.m_ExpertPnlQuality.Controls.Add(this.lblExpert_QualitySink);
            this.m_ExpertPnlQuality.Controls.Add(this.lblExpert_QualityBottom);
            this.m_ExpertPnlQuality.Controls.Add(this.Quality_txtLayerHeight);
            this.m_ExpertPnlQuality.Controls.Add(this.lblExpert_QualityLayer);
            this.m_ExpertPnlQuality.Location = new System.Drawing.Point(21, 227);
            this.m_ExpertPnlQuality.Name = "m_ExpertPnlQuality";
            this.m_ExpertPnlQuality.Size = new System.Drawing.Size(236, 142);
            this.m_ExpertPnlQuality.TabIndex = 184;
            this.m_ExpertPnlQuality.MouseEnter += new System.EventHandler(this.PnlOnMouseEnter);
            this.m_ExpertPnlQuality.MouseLeave += new System.EventHandler(this.PnlOnMouseLeave);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label15.ForeColor = System.Drawing.Color.White;
            this.label15.Location = new System.Drawing.Point(211, 86);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(35, 20);
            this.label15.TabIndex = 154;
            this.label15.Text = "mm";

            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label18.ForeColor = System.Drawing.Color.White;
            this.label18.Location = new System.Drawing.Point(211, 62);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(35, 20);
            this.label18.TabIndex = 153;
            this.label18.Text = "mm";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label31.ForeColor = System.Drawing.Color.White;
            this.label31.Location = new System.Drawing.Point(211, 38);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(35, 20);
            this.label31.TabIndex = 152;
            this.label31.Text = "mm";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label32.ForeColor = System.Drawing.Color.White;
            this.label32.Location = new System.Drawing.Point(211, 14);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(35, 20);
            this.label32.TabIndex = 151;
            this.label32.Text = "mm";

            // 
            // Quality_chkSpilralize
            // 
            this.Quality_chkSpilralize.AutoSize = true;
            this.Quality_chkSpilralize.Location = new System.Drawing.Point(196, 103);
            this.Quality_chkSpilralize.Name = "Quality_chkSpilralize";
            this.Quality_chkSpilralize.Size = new System.Drawing.Size(22, 21);
            this.Quality_chkSpilralize.TabIndex = 28;
            this.Quality_chkSpilralize.UseVisualStyleBackColor = true;
            this.Quality_chkSpilralize.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Quality_chkSpilralize_MouseClick);
            this.Quality_chkSpilralize.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Quality_chkSpilralize.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_QualitySpiralize
            // 
            this.lblExpert_QualitySpiralize.AutoSize = true;
            this.lblExpert_QualitySpiralize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_QualitySpiralize.ForeColor = System.Drawing.Color.White;
            this.lblExpert_QualitySpiralize.Location = new System.Drawing.Point(5, 103);
            this.lblExpert_QualitySpiralize.Name = "lblExpert_QualitySpiralize";
            this.lblExpert_QualitySpiralize.Size = new System.Drawing.Size(69, 20);
            this.lblExpert_QualitySpiralize.TabIndex = 148;
            this.lblExpert_QualitySpiralize.Text = "Spiralize";
            // 
            // Quality_txtWallthickness
            // 
            this.Quality_txtWallthickness.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Quality_txtWallthickness.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Quality_txtWallthickness.Location = new System.Drawing.Point(163, 28);
            this.Quality_txtWallthickness.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Quality_txtWallthickness.Name = "Quality_txtWallthickness";
            this.Quality_txtWallthickness.Size = new System.Drawing.Size(48, 29);
            this.Quality_txtWallthickness.TabIndex = 5;
            this.Quality_txtWallthickness.Tag = "0.4_125";
            this.Quality_txtWallthickness.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Quality_txtWallthickness.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Quality_txtWallthickness.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Quality_txtWallthickness.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Quality_txtWallthickness.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_QualityWall
            // 
            this.lblExpert_QualityWall.AutoSize = true;
            this.lblExpert_QualityWall.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_QualityWall.ForeColor = System.Drawing.Color.White;
            this.lblExpert_QualityWall.Location = new System.Drawing.Point(5, 32);
            this.lblExpert_QualityWall.Name = "lblExpert_QualityWall";
            this.lblExpert_QualityWall.Size = new System.Drawing.Size(182, 20);
            this.lblExpert_QualityWall.TabIndex = 143;
            this.lblExpert_QualityWall.Text = "Wall thickness (0.4~125)";
            // 
            // Quality_txtSinkObject
            // 
            this.Quality_txtSinkObject.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Quality_txtSinkObject.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Quality_txtSinkObject.Location = new System.Drawing.Point(163, 76);
            this.Quality_txtSinkObject.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Quality_txtSinkObject.Name = "Quality_txtSinkObject";
            this.Quality_txtSinkObject.Size = new System.Drawing.Size(48, 29);
            this.Quality_txtSinkObject.TabIndex = 7;
            this.Quality_txtSinkObject.Tag = "0_9999";
            this.Quality_txtSinkObject.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Quality_txtSinkObject.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Quality_txtSinkObject.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Quality_txtSinkObject.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Quality_txtSinkObject.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // Quality_txtBottomThickness
            // 
            this.Quality_txtBottomThickness.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Quality_txtBottomThickness.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Quality_txtBottomThickness.Location = new System.Drawing.Point(163, 52);
            this.Quality_txtBottomThickness.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Quality_txtBottomThickness.Name = "Quality_txtBottomThickness";
            this.Quality_txtBottomThickness.Size = new System.Drawing.Size(48, 29);
            this.Quality_txtBottomThickness.TabIndex = 6;
            this.Quality_txtBottomThickness.Tag = "0.2_0.5";
            this.Quality_txtBottomThickness.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Quality_txtBottomThickness.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Quality_txtBottomThickness.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Quality_txtBottomThickness.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Quality_txtBottomThickness.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_QualitySink
            // 
            this.lblExpert_QualitySink.AutoSize = true;
            this.lblExpert_QualitySink.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_QualitySink.ForeColor = System.Drawing.Color.White;
            this.lblExpert_QualitySink.Location = new System.Drawing.Point(5, 80);
            this.lblExpert_QualitySink.Name = "lblExpert_QualitySink";
            this.lblExpert_QualitySink.Size = new System.Drawing.Size(123, 20);
            this.lblExpert_QualitySink.TabIndex = 140;
            this.lblExpert_QualitySink.Tag = "";
            this.lblExpert_QualitySink.Text = "Sink object (0~ )";
            // 
            // lblExpert_QualityBottom
            // 
            this.lblExpert_QualityBottom.AutoSize = true;
            this.lblExpert_QualityBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_QualityBottom.ForeColor = System.Drawing.Color.White;
            this.lblExpert_QualityBottom.Location = new System.Drawing.Point(5, 56);
            this.lblExpert_QualityBottom.Name = "lblExpert_QualityBottom";
            this.lblExpert_QualityBottom.Size = new System.Drawing.Size(199, 20);
            this.lblExpert_QualityBottom.TabIndex = 141;
            this.lblExpert_QualityBottom.Tag = "최하층 Layer 두깨  :";
            this.lblExpert_QualityBottom.Text = "Bottom thickness (0.2~0.5)";
            // 
            // Quality_txtLayerHeight
            // 
            this.Quality_txtLayerHeight.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Quality_txtLayerHeight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Quality_txtLayerHeight.Location = new System.Drawing.Point(163, 4);
            this.Quality_txtLayerHeight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Quality_txtLayerHeight.Name = "Quality_txtLayerHeight";
            this.Quality_txtLayerHeight.Size = new System.Drawing.Size(48, 29);
            this.Quality_txtLayerHeight.TabIndex = 4;
            this.Quality_txtLayerHeight.Tag = "0.01_0.5";
            this.Quality_txtLayerHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Quality_txtLayerHeight.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Quality_txtLayerHeight.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Quality_txtLayerHeight.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Quality_txtLayerHeight.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_QualityLayer
            // 
            this.lblExpert_QualityLayer.AutoSize = true;
            this.lblExpert_QualityLayer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_QualityLayer.ForeColor = System.Drawing.Color.White;
            this.lblExpert_QualityLayer.Location = new System.Drawing.Point(5, 8);
            this.lblExpert_QualityLayer.Name = "lblExpert_QualityLayer";
            this.lblExpert_QualityLayer.Size = new System.Drawing.Size(172, 20);
            this.lblExpert_QualityLayer.TabIndex = 142;
            this.lblExpert_QualityLayer.Text = "Layer height (0.01~0.5)";
            // 
            // m_ExpertPnlTemp
            // 
            this.m_ExpertPnlTemp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.m_ExpertPnlTemp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_ExpertPnlTemp.Controls.Add(this.label52);
            this.m_ExpertPnlTemp.Controls.Add(this.label120);
            this.m_ExpertPnlTemp.Controls.Add(this.Filament_txtChamberTemperature);
            this.m_ExpertPnlTemp.Controls.Add(this.lblExpert_TempChamber);
            this.m_ExpertPnlTemp.Controls.Add(this.Filament_txtBedTemperature);
            this.m_ExpertPnlTemp.Controls.Add(this.lblExpert_TempBed);
            this.m_ExpertPnlTemp.Controls.Add(this.lblExpert_TempExt);
            this.m_ExpertPnlTemp.Controls.Add(this.Filament_txtLeftTemperature);
            this.m_ExpertPnlTemp.Controls.Add(this.label127);
            this.m_ExpertPnlTemp.Location = new System.Drawing.Point(21, 111);
            this.m_ExpertPnlTemp.Name = "m_ExpertPnlTemp";
            this.m_ExpertPnlTemp.Size = new System.Drawing.Size(236, 82);
            this.m_ExpertPnlTemp.TabIndex = 193;
            this.m_ExpertPnlTemp.MouseEnter += new System.EventHandler(this.PnlOnMouseEnter);
            this.m_ExpertPnlTemp.MouseLeave += new System.EventHandler(this.PnlOnMouseLeave);
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label52.ForeColor = System.Drawing.Color.White;
            this.label52.Location = new System.Drawing.Point(211, 63);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(21, 20);
            this.label52.TabIndex = 121;
            this.label52.Text = "℃";
            // 
            // label120
            // 
            this.label120.AutoSize = true;
            this.label120.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label120.ForeColor = System.Drawing.Color.White;
            this.label120.Location = new System.Drawing.Point(211, 39);
            this.label120.Name = "label120";
            this.label120.Size = new System.Drawing.Size(21, 20);
            this.label120.TabIndex = 121;
        }
    }
}
