/*
 * Sets up the settings form's controls and event handlers, then resumes their layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cubicreator.UIs
{
    public partial class HyFrmPrinterSetting : Form, Cubicreator.UICore.IHyFormEditor
    {
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HyFrmPrinterSetting));
            // 
            // label120
            // 
            this.label120.Text = "℃";
            // 
            // Filament_txtChamberTemperature
            // 
            this.Filament_txtChamberTemperature.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Filament_txtChamberTemperature.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Filament_txtChamberTemperature.Location = new System.Drawing.Point(163, 53);
            this.Filament_txtChamberTemperature.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Filament_txtChamberTemperature.Name = "Filament_txtChamberTemperature";
            this.Filament_txtChamberTemperature.Size = new System.Drawing.Size(48, 29);
            this.Filament_txtChamberTemperature.TabIndex = 3;
            this.Filament_txtChamberTemperature.Tag = "0_55";
            this.Filament_txtChamberTemperature.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Filament_txtChamberTemperature.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Filament_txtChamberTemperature.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Filament_txtChamberTemperature.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Filament_txtChamberTemperature.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_TempChamber
            // 
            this.lblExpert_TempChamber.AutoSize = true;
            this.lblExpert_TempChamber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_TempChamber.ForeColor = System.Drawing.Color.White;
            this.lblExpert_TempChamber.Location = new System.Drawing.Point(5, 57);
            this.lblExpert_TempChamber.Name = "lblExpert_TempChamber";
            this.lblExpert_TempChamber.Size = new System.Drawing.Size(74, 20);
            this.lblExpert_TempChamber.TabIndex = 114;
            this.lblExpert_TempChamber.Text = "Chamber";
            this.lblExpert_TempChamber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Filament_txtBedTemperature
            // 
            this.Filament_txtBedTemperature.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Filament_txtBedTemperature.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Filament_txtBedTemperature.Location = new System.Drawing.Point(163, 29);
            this.Filament_txtBedTemperature.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Filament_txtBedTemperature.Name = "Filament_txtBedTemperature";
            this.Filament_txtBedTemperature.Size = new System.Drawing.Size(48, 29);
            this.Filament_txtBedTemperature.TabIndex = 2;
            this.Filament_txtBedTemperature.Tag = "50_120";
            this.Filament_txtBedTemperature.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Filament_txtBedTemperature.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Filament_txtBedTemperature.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Filament_txtBedTemperature.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Filament_txtBedTemperature.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_TempBed
            // 
            this.lblExpert_TempBed.AutoSize = true;
            this.lblExpert_TempBed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_TempBed.ForeColor = System.Drawing.Color.White;
            this.lblExpert_TempBed.Location = new System.Drawing.Point(5, 33);
            this.lblExpert_TempBed.Name = "lblExpert_TempBed";
            this.lblExpert_TempBed.Size = new System.Drawing.Size(38, 20);
            this.lblExpert_TempBed.TabIndex = 114;
            this.lblExpert_TempBed.Text = "Bed";
            this.lblExpert_TempBed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblExpert_TempExt
            // 
            this.lblExpert_TempExt.AutoSize = true;
            this.lblExpert_TempExt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_TempExt.ForeColor = System.Drawing.Color.White;
            this.lblExpert_TempExt.Location = new System.Drawing.Point(5, 9);
            this.lblExpert_TempExt.Name = "lblExpert_TempExt";
            this.lblExpert_TempExt.Size = new System.Drawing.Size(69, 20);
            this.lblExpert_TempExt.TabIndex = 106;
            this.lblExpert_TempExt.Text = "Extruder";
            this.lblExpert_TempExt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Filament_txtLeftTemperature
            // 
            this.Filament_txtLeftTemperature.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Filament_txtLeftTemperature.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Filament_txtLeftTemperature.Location = new System.Drawing.Point(163, 5);
            this.Filament_txtLeftTemperature.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Filament_txtLeftTemperature.Name = "Filament_txtLeftTemperature";
            this.Filament_txtLeftTemperature.Size = new System.Drawing.Size(48, 29);
            this.Filament_txtLeftTemperature.TabIndex = 1;
            this.Filament_txtLeftTemperature.Tag = "100_260";
            this.Filament_txtLeftTemperature.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Filament_txtLeftTemperature.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Filament_txtLeftTemperature.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Filament_txtLeftTemperature.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Filament_txtLeftTemperature.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // label127
            // 
            this.label127.AutoSize = true;
            this.label127.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label127.ForeColor = System.Drawing.Color.White;
            this.label127.Location = new System.Drawing.Point(211, 15);
            this.label127.Name = "label127";
            this.label127.Size = new System.Drawing.Size(21, 20);
            this.label127.TabIndex = 113;
            this.label127.Text = "℃";
            // 
            // m_ExpertPnlFilament
            // 
            this.m_ExpertPnlFilament.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.m_ExpertPnlFilament.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_ExpertPnlFilament.Controls.Add(this.label118);
            this.m_ExpertPnlFilament.Controls.Add(this.Filament_txtFlow);
            this.m_ExpertPnlFilament.Controls.Add(this.label125);
            this.m_ExpertPnlFilament.Controls.Add(this.Filament_cmbLeftMaterial);
            this.m_ExpertPnlFilament.Controls.Add(this.lblExpert_FilamentMaterial);
            this.m_ExpertPnlFilament.Location = new System.Drawing.Point(21, 35);
            this.m_ExpertPnlFilament.Name = "m_ExpertPnlFilament";
            this.m_ExpertPnlFilament.Size = new System.Drawing.Size(236, 42);
            this.m_ExpertPnlFilament.TabIndex = 181;
            this.m_ExpertPnlFilament.MouseEnter += new System.EventHandler(this.PnlOnMouseEnter);
            this.m_ExpertPnlFilament.MouseLeave += new System.EventHandler(this.PnlOnMouseLeave);
            // 
            // label118
            // 
            this.label118.AutoSize = true;
            this.label118.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label118.ForeColor = System.Drawing.Color.White;
            this.label118.Location = new System.Drawing.Point(216, 19);
            this.label118.Name = "label118";
            this.label118.Size = new System.Drawing.Size(23, 20);
            this.label118.TabIndex = 122;
            this.label118.Text = "%";
            // 
            // Filament_txtFlow
            // 
            this.Filament_txtFlow.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Filament_txtFlow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Filament_txtFlow.Location = new System.Drawing.Point(184, 9);
            this.Filament_txtFlow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Filament_txtFlow.Name = "Filament_txtFlow";
            this.Filament_txtFlow.Size = new System.Drawing.Size(32, 29);
            this.Filament_txtFlow.TabIndex = 0;
            this.Filament_txtFlow.Tag = "50_200";
            this.Filament_txtFlow.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Filament_txtFlow.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Filament_txtFlow.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Filament_txtFlow.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Filament_txtFlow.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // label125
            // 
            this.label125.AutoSize = true;
            this.label125.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label125.ForeColor = System.Drawing.Color.White;
            this.label125.Location = new System.Drawing.Point(133, 5);
            this.label125.Name = "label125";
            this.label125.Size = new System.Drawing.Size(73, 40);
            this.label125.TabIndex = 115;
            this.label125.Text = "Flow\r\n(50~200)";
            this.label125.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Filament_cmbLeftMaterial
            // 
            this.Filament_cmbLeftMaterial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Filament_cmbLeftMaterial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Filament_cmbLeftMaterial.FormattingEnabled = true;
            this.Filament_cmbLeftMaterial.Items.AddRange(new object[] {
            "ABS",
            "PLA"});
            this.Filament_cmbLeftMaterial.Location = new System.Drawing.Point(53, 9);
            this.Filament_cmbLeftMaterial.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Filament_cmbLeftMaterial.Name = "Filament_cmbLeftMaterial";
            this.Filament_cmbLeftMaterial.Size = new System.Drawing.Size(74, 28);
            this.Filament_cmbLeftMaterial.TabIndex = 10;
            this.Filament_cmbLeftMaterial.SelectionChangeCommitted += new System.EventHandler(this.Filament_SelectionChangeCommitted);
            this.Filament_cmbLeftMaterial.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Filament_cmbLeftMaterial_KeyDown);
            this.Filament_cmbLeftMaterial.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Filament_cmbLeftMaterial.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_FilamentMaterial
            // 
            this.lblExpert_FilamentMaterial.AutoSize = true;
            this.lblExpert_FilamentMaterial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_FilamentMaterial.ForeColor = System.Drawing.Color.White;
            this.lblExpert_FilamentMaterial.Location = new System.Drawing.Point(5, 13);
            this.lblExpert_FilamentMaterial.Name = "lblExpert_FilamentMaterial";
            this.lblExpert_FilamentMaterial.Size = new System.Drawing.Size(65, 20);
            this.lblExpert_FilamentMaterial.TabIndex = 107;
            this.lblExpert_FilamentMaterial.Text = "Material";
            this.lblExpert_FilamentMaterial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_ExpertPnlFixModel
            // 
            this.m_ExpertPnlFixModel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.m_ExpertPnlFixModel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_ExpertPnlFixModel.Controls.Add(this.lblExpert_Fix1);
            this.m_ExpertPnlFixModel.Controls.Add(this.Quality_chkFix1);
            this.m_ExpertPnlFixModel.Controls.Add(this.lblExpert_Fix2);
            this.m_ExpertPnlFixModel.Controls.Add(this.Quality_chkFix2);
            this.m_ExpertPnlFixModel.Controls.Add(this.lblExpert_Fix4);
            this.m_ExpertPnlFixModel.Controls.Add(this.Quality_chkFix4);
            this.m_ExpertPnlFixModel.Controls.Add(this.lblExpert_Fix8);
            this.m_ExpertPnlFixModel.Controls.Add(this.Quality_chkFix8);
            this.m_ExpertPnlFixModel.Controls.Add(this.lblExpert_Fix16);
            this.m_ExpertPnlFixModel.Controls.Add(this.Quality_chkFix16);
            this.m_ExpertPnlFixModel.Location = new System.Drawing.Point(575, 248);
            this.m_ExpertPnlFixModel.Name = "m_ExpertPnlFixModel";
            this.m_ExpertPnlFixModel.Size = new System.Drawing.Size(236, 150);
            this.m_ExpertPnlFixModel.TabIndex = 188;
            this.m_ExpertPnlFixModel.MouseEnter += new System.EventHandler(this.PnlOnMouseEnter);
            this.m_ExpertPnlFixModel.MouseLeave += new System.EventHandler(this.PnlOnMouseLeave);
            // 
            // lblExpert_Fix1
            // 
            this.lblExpert_Fix1.AutoSize = true;
            this.lblExpert_Fix1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_Fix1.ForeColor = System.Drawing.Color.White;
            this.lblExpert_Fix1.Location = new System.Drawing.Point(5, 20);
            this.lblExpert_Fix1.Name = "lblExpert_Fix1";
            this.lblExpert_Fix1.Size = new System.Drawing.Size(113, 20);
            this.lblExpert_Fix1.TabIndex = 155;
            this.lblExpert_Fix1.Text = "미세한 구멍 메우기";
            // 
            // Quality_chkFix1
            // 
            this.Quality_chkFix1.AutoSize = true;
            this.Quality_chkFix1.Location = new System.Drawing.Point(185, 20);
            this.Quality_chkFix1.Name = "Quality_chkFix1";
            this.Quality_chkFix1.Size = new System.Drawing.Size(22, 21);
            this.Quality_chkFix1.TabIndex = 29;
            this.Quality_chkFix1.UseVisualStyleBackColor = true;
            this.Quality_chkFix1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Quality_chkFix1_MouseClick);
            this.Quality_chkFix1.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Quality_chkFix1.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_Fix2
            // 
            this.lblExpert_Fix2.AutoSize = true;
            this.lblExpert_Fix2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_Fix2.ForeColor = System.Drawing.Color.White;
            this.lblExpert_Fix2.Location = new System.Drawing.Point(5, 43);
            this.lblExpert_Fix2.Name = "lblExpert_Fix2";
            this.lblExpert_Fix2.Size = new System.Drawing.Size(85, 20);
            this.lblExpert_Fix2.TabIndex = 157;
            this.lblExpert_Fix2.Text = "얇은벽 합치기";
            // 
            // Quality_chkFix2
            // 
            this.Quality_chkFix2.AutoSize = true;
            this.Quality_chkFix2.Location = new System.Drawing.Point(185, 43);
            this.Quality_chkFix2.Name = "Quality_chkFix2";
            this.Quality_chkFix2.Size = new System.Drawing.Size(22, 21);
            this.Quality_chkFix2.TabIndex = 30;
            this.Quality_chkFix2.UseVisualStyleBackColor = true;
            this.Quality_chkFix2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Quality_chkFix2_MouseClick);
            this.Quality_chkFix2.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Quality_chkFix2.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_Fix4
            // 
            this.lblExpert_Fix4.AutoSize = true;
            this.lblExpert_Fix4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_Fix4.ForeColor = System.Drawing.Color.White;
            this.lblExpert_Fix4.Location = new System.Drawing.Point(5, 89);
            this.lblExpert_Fix4.Name = "lblExpert_Fix4";
            this.lblExpert_Fix4.Size = new System.Drawing.Size(177, 20);
            this.lblExpert_Fix4.TabIndex = 159;
            this.lblExpert_Fix4.Text = "폴리곤을 수정해서 구멍 메우기";
            // 
            // Quality_chkFix4
            // 
            this.Quality_chkFix4.AutoSize = true;
            this.Quality_chkFix4.Location = new System.Drawing.Point(185, 89);
            this.Quality_chkFix4.Name = "Quality_chkFix4";
            this.Quality_chkFix4.Size = new System.Drawing.Size(22, 21);
            this.Quality_chkFix4.TabIndex = 31;
            this.Quality_chkFix4.UseVisualStyleBackColor = true;
            this.Quality_chkFix4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Quality_chkFix4_MouseClick);
            this.Quality_chkFix4.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Quality_chkFix4.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_Fix8
            // 
            this.lblExpert_Fix8.AutoSize = true;
            this.lblExpert_Fix8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_Fix8.ForeColor = System.Drawing.Color.White;
            this.lblExpert_Fix8.Location = new System.Drawing.Point(5, 66);
            this.lblExpert_Fix8.Name = "lblExpert_Fix8";
            this.lblExpert_Fix8.Size = new System.Drawing.Size(97, 20);
            this.lblExpert_Fix8.TabIndex = 161;
            this.lblExpert_Fix8.Text = "얇은벽 유지하기";
            // 
            // Quality_chkFix8
            // 
            this.Quality_chkFix8.AutoSize = true;
            this.Quality_chkFix8.Location = new System.Drawing.Point(185, 66);
            this.Quality_chkFix8.Name = "Quality_chkFix8";
            this.Quality_chkFix8.Size = new System.Drawing.Size(22, 21);
            this.Quality_chkFix8.TabIndex = 32;
            this.Quality_chkFix8.UseVisualStyleBackColor = true;
            this.Quality_chkFix8.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Quality_chkFix8_MouseClick);
            this.Quality_chkFix8.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Quality_chkFix8.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_Fix16
            // 
            this.lblExpert_Fix16.AutoSize = true;
            this.lblExpert_Fix16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_Fix16.ForeColor = System.Drawing.Color.White;
            this.lblExpert_Fix16.Location = new System.Drawing.Point(5, 112);
            this.lblExpert_Fix16.Name = "lblExpert_Fix16";
            this.lblExpert_Fix16.Size = new System.Drawing.Size(153, 20);
            this.lblExpert_Fix16.TabIndex = 163;
            this.lblExpert_Fix16.Text = "폴리곤 열린 상태 유지하기";
            // 
            // Quality_chkFix16
            // 
            this.Quality_chkFix16.AutoSize = true;
            this.Quality_chkFix16.Location = new System.Drawing.Point(185, 112);
            this.Quality_chkFix16.Name = "Quality_chkFix16";
            this.Quality_chkFix16.Size = new System.Drawing.Size(22, 21);
            this.Quality_chkFix16.TabIndex = 33;
            this.Quality_chkFix16.UseVisualStyleBackColor = true;
            this.Quality_chkFix16.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Quality_chkFix16_MouseClick);
            this.Quality_chkFix16.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Quality_chkFix16.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // m_ExpertTitleInfill
            // 
            this.m_ExpertTitleInfill.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_ExpertTitleInfill.ForeColor = System.Drawing.Color.White;
            this.m_ExpertTitleInfill.Image = global::Cubicreator.Properties.Resources.setting_infill;
            this.m_ExpertTitleInfill.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_ExpertTitleInfill.Location = new System.Drawing.Point(298, 223);
            this.m_ExpertTitleInfill.Name = "m_ExpertTitleInfill";
            this.m_ExpertTitleInfill.Size = new System.Drawing.Size(232, 24);
            this.m_ExpertTitleInfill.TabIndex = 195;
            this.m_ExpertTitleInfill.Text = "       채우기(Infill)";
            this.m_ExpertTitleInfill.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_ExpertTitleCool
            // 
            this.m_ExpertTitleCool.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_ExpertTitleCool.ForeColor = System.Drawing.Color.White;
            this.m_ExpertTitleCool.Image = global::Cubicreator.Properties.Resources.setting_cool;
            this.m_ExpertTitleCool.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_ExpertTitleCool.Location = new System.Drawing.Point(579, 404);
            this.m_ExpertTitleCool.Name = "m_ExpertTitleCool";
            this.m_ExpertTitleCool.Size = new System.Drawing.Size(232, 24);
            this.m_ExpertTitleCool.TabIndex = 199;
            this.m_ExpertTitleCool.Text = "       냉각(0~100)";
            this.m_ExpertTitleCool.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_ExpertTitleFixModel
            // 
            this.m_ExpertTitleFixModel.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_ExpertTitleFixModel.ForeColor = System.Drawing.Color.White;
            this.m_ExpertTitleFixModel.Image = global::Cubicreator.Properties.Resources.setting_fix;
            this.m_ExpertTitleFixModel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_ExpertTitleFixModel.Location = new System.Drawing.Point(575, 219);
            this.m_ExpertTitleFixModel.Name = "m_ExpertTitleFixModel";
            this.m_ExpertTitleFixModel.Size = new System.Drawing.Size(232, 24);
            this.m_ExpertTitleFixModel.TabIndex = 197;
            this.m_ExpertTitleFixModel.Text = "       모델수정";
            this.m_ExpertTitleFixModel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_ExpertTitleRetract
            // 
            this.m_ExpertTitleRetract.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_ExpertTitleRetract.ForeColor = System.Drawing.Color.White;
            this.m_ExpertTitleRetract.Image = global::Cubicreator.Properties.Resources.setting_retraction;
            this.m_ExpertTitleRetract.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_ExpertTitleRetract.Location = new System.Drawing.Point(298, 378);
            this.m_ExpertTitleRetract.Name = "m_ExpertTitleRetract";
            this.m_ExpertTitleRetract.Size = new System.Drawing.Size(232, 30);
            this.m_ExpertTitleRetract.TabIndex = 198;
            this.m_ExpertTitleRetract.Text = "       되감기";
            this.m_ExpertTitleRetract.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_ExpertTitleRaft
            // 
            this.m_ExpertTitleRaft.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_ExpertTitleRaft.ForeColor = System.Drawing.Color.White;
            this.m_ExpertTitleRaft.Image = global::Cubicreator.Properties.Resources.setting_base;
            this.m_ExpertTitleRaft.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_ExpertTitleRaft.Location = new System.Drawing.Point(21, 374);
            this.m_ExpertTitleRaft.Name = "m_ExpertTitleRaft";
            this.m_ExpertTitleRaft.Size = new System.Drawing.Size(232, 24);
            this.m_ExpertTitleRaft.TabIndex = 196;
            this.m_ExpertTitleRaft.Text = "       밑판";
            this.m_ExpertTitleRaft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_ExpertTitleSpeed
            // 
            this.m_ExpertTitleSpeed.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_ExpertTitleSpeed.ForeColor = System.Drawing.Color.White;
            this.m_ExpertTitleSpeed.Image = global::Cubicreator.Properties.Resources.setting_speed;
            this.m_ExpertTitleSpeed.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_ExpertTitleSpeed.Location = new System.Drawing.Point(575, 6);
            this.m_ExpertTitleSpeed.Name = "m_ExpertTitleSpeed";
            this.m_ExpertTitleSpeed.Size = new System.Drawing.Size(232, 24);
            this.m_ExpertTitleSpeed.TabIndex = 197;
            this.m_ExpertTitleSpeed.Text = "       출력속도(10~200)";
            this.m_ExpertTitleSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_ExpertTitleTemp
            // 
            this.m_ExpertTitleTemp.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_ExpertTitleTemp.ForeColor = System.Drawing.Color.White;
            this.m_ExpertTitleTemp.Image = global::Cubicreator.Properties.Resources.setting_temp;
            this.m_ExpertTitleTemp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_ExpertTitleTemp.Location = new System.Drawing.Point(21, 84);
            this.m_ExpertTitleTemp.Name = "m_ExpertTitleTemp";
            this.m_ExpertTitleTemp.Size = new System.Drawing.Size(232, 24);
            this.m_ExpertTitleTemp.TabIndex = 192;
            this.m_ExpertTitleTemp.Text = "       Temp (Bed 40~120, Ext 160~260)";
            this.m_ExpertTitleTemp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_ExpertTitleQuality
            // 
            this.m_ExpertTitleQuality.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_ExpertTitleQuality.ForeColor = System.Drawing.Color.White;
            this.m_ExpertTitleQuality.Image = global::Cubicreator.Properties.Resources.setting_quality;
            this.m_ExpertTitleQuality.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_ExpertTitleQuality.Location = new System.Drawing.Point(21, 198);
            this.m_ExpertTitleQuality.Name = "m_ExpertTitleQuality";
            this.m_ExpertTitleQuality.Size = new System.Drawing.Size(232, 24);
            this.m_ExpertTitleQuality.TabIndex = 193;
            this.m_ExpertTitleQuality.Text = "       품질";
            this.m_ExpertTitleQuality.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_ExpertTitleFilament
            // 
            this.m_ExpertTitleFilament.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_ExpertTitleFilament.ForeColor = System.Drawing.Color.White;
            this.m_ExpertTitleFilament.Image = global::Cubicreator.Properties.Resources.setting_filament;
            this.m_ExpertTitleFilament.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_ExpertTitleFilament.Location = new System.Drawing.Point(21, 6);
            this.m_ExpertTitleFilament.Name = "m_ExpertTitleFilament";
            this.m_ExpertTitleFilament.Size = new System.Drawing.Size(232, 24);
            this.m_ExpertTitleFilament.TabIndex = 118;
            this.m_ExpertTitleFilament.Text = "        필라민트";
            this.m_ExpertTitleFilament.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_ExpertTitleSupport
            // 
            this.m_ExpertTitleSupport.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_ExpertTitleSupport.ForeColor = System.Drawing.Color.White;
            this.m_ExpertTitleSupport.Image = global::Cubicreator.Properties.Resources.setting_support;
            this.m_ExpertTitleSupport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_ExpertTitleSupport.Location = new System.Drawing.Point(298, 6);
            this.m_ExpertTitleSupport.Name = "m_ExpertTitleSupport";
            this.m_ExpertTitleSupport.Size = new System.Drawing.Size(232, 24);
            this.m_ExpertTitleSupport.TabIndex = 195;
            this.m_ExpertTitleSupport.Text = "       지지대";
            this.m_ExpertTitleSupport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "basicsetting_inactive.png");
            this.imageList1.Images.SetKeyName(1, "expertsetting_inactive.png");
            this.imageList1.Images.SetKeyName(2, "machinesetting_inactive.png");
            // 
            // m_PrinterPnlSet
            // 
            this.m_PrinterPnlSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.m_PrinterPnlSet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_PrinterPnlSet.Controls.Add(this.lb_FirmwareVersion);
            this.m_PrinterPnlSet.Controls.Add(this.lblPrinter_Firmware);
            this.m_PrinterPnlSet.Controls.Add(this.lblPrinter_Diameter);
            this.m_PrinterPnlSet.Controls.Add(this.Filament_txtDiameter);
            this.m_PrinterPnlSet.Controls.Add(this.label116);
            this.m_PrinterPnlSet.Controls.Add(this.Machine_cmbAccel);
            this.m_PrinterPnlSet.Controls.Add(this.lblPrinter_Accel);
            this.m_PrinterPnlSet.Controls.Add(this.Machine_cmbModel);
            this.m_PrinterPnlSet.Controls.Add(this.lblPrinter_Model);
            this.m_PrinterPnlSet.Controls.Add(this.label90);
            this.m_PrinterPnlSet.Controls.Add(this.lblPrinter_NozzleSize);
            this.m_PrinterPnlSet.Controls.Add(this.Machine_txtNozzleSize);
            this.m_PrinterPnlSet.Location = new System.Drawing.Point(21, 40);
            this.m_PrinterPnlSet.Name = "m_PrinterPnlSet";
            this.m_PrinterPnlSet.Size = new System.Drawing.Size(254, 136);
            this.m_PrinterPnlSet.TabIndex = 187;
            this.m_PrinterPnlSet.MouseEnter += new System.EventHandler(this.PnlOnMouseEnter);
            this.m_PrinterPnlSet.MouseLeave += new System.EventHandler(this.PnlOnMouseLeave);
            // 
            // lb_FirmwareVersion
            // 
            this.lb_FirmwareVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lb_FirmwareVersion.ForeColor = System.Drawing.Color.White;
            this.lb_FirmwareVersion.Location = new System.Drawing.Point(109, 42);
            this.lb_FirmwareVersion.Name = "lb_FirmwareVersion";
            this.lb_FirmwareVersion.Size = new System.Drawing.Size(140, 20);
            this.lb_FirmwareVersion.TabIndex = 188;
            this.lb_FirmwareVersion.Text = "---";
            this.lb_FirmwareVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPrinter_Firmware
            // 
            this.lblPrinter_Firmware.AutoSize = true;
            this.lblPrinter_Firmware.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblPrinter_Firmware.ForeColor = System.Drawing.Color.White;
            this.lblPrinter_Firmware.Location = new System.Drawing.Point(5, 42);
            this.lblPrinter_Firmware.Name = "lblPrinter_Firmware";
            this.lblPrinter_Firmware.Size = new System.Drawing.Size(74, 20);
            this.lblPrinter_Firmware.TabIndex = 187;
            this.lblPrinter_Firmware.Text = "Firmware";
            // 
            // lblPrinter_Diameter
            // 
            this.lblPrinter_Diameter.AutoSize = true;
            this.lblPrinter_Diameter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblPrinter_Diameter.ForeColor = System.Drawing.Color.White;
            this.lblPrinter_Diameter.Location = new System.Drawing.Point(5, 105);
            this.lblPrinter_Diameter.Name = "lblPrinter_Diameter";
            this.lblPrinter_Diameter.Size = new System.Drawing.Size(74, 20);
            this.lblPrinter_Diameter.TabIndex = 123;
            this.lblPrinter_Diameter.Text = "Diameter";
            // 
            // Filament_txtDiameter
            // 
            this.Filament_txtDiameter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Filament_txtDiameter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Filament_txtDiameter.Location = new System.Drawing.Point(160, 101);
            this.Filament_txtDiameter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Filament_txtDiameter.Name = "Filament_txtDiameter";
            this.Filament_txtDiameter.Size = new System.Drawing.Size(48, 26);
            this.Filament_txtDiameter.TabIndex = 1;
            this.Filament_txtDiameter.Tag = "1_5";
            this.Filament_txtDiameter.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Filament_txtDiameter.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Filament_txtDiameter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Filament_txtDiameter.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Filament_txtDiameter.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // label116
            // 
            this.label116.AutoSize = true;
            this.label116.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label116.ForeColor = System.Drawing.Color.White;
            this.label116.Location = new System.Drawing.Point(208, 108);
            this.label116.Name = "label116";
            this.label116.Size = new System.Drawing.Size(35, 20);
            this.label116.TabIndex = 125;
            this.label116.Text = "mm";
            // 
            // Machine_cmbAccel
            // 
            this.Machine_cmbAccel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Machine_cmbAccel.Enabled = false;
            this.Machine_cmbAccel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Machine_cmbAccel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Machine_cmbAccel.FormattingEnabled = true;
            this.Machine_cmbAccel.Items.AddRange(new object[] {
            "Fast",
            "Normal",
            "Slow"});
            this.Machine_cmbAccel.Location = new System.Drawing.Point(113, 139);
            this.Machine_cmbAccel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Machine_cmbAccel.Name = "Machine_cmbAccel";
            this.Machine_cmbAccel.Size = new System.Drawing.Size(95, 28);
            this.Machine_cmbAccel.TabIndex = 90;
            this.Machine_cmbAccel.Visible = false;
            this.Machine_cmbAccel.SelectionChangeCommitted += new System.EventHandler(this.Machine_cmbAccel_SelectionChangeCommitted);
            this.Machine_cmbAccel.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Machine_cmbAccel.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblPrinter_Accel
            // 
            this.lblPrinter_Accel.AutoSize = true;
            this.lblPrinter_Accel.Enabled = false;
            this.lblPrinter_Accel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblPrinter_Accel.ForeColor = System.Drawing.Color.White;
            this.lblPrinter_Accel.Location = new System.Drawing.Point(5, 143);
            this.lblPrinter_Accel.Name = "lblPrinter_Accel";
            this.lblPrinter_Accel.Size = new System.Drawing.Size(97, 20);
            this.lblPrinter_Accel.TabIndex = 177;
            this.lblPrinter_Accel.Text = "Acceleration";
            this.lblPrinter_Accel.Visible = false;
            // 
            // m_PrinterTitleSet
            // 
            this.m_PrinterTitleSet.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_PrinterTitleSet.ForeColor = System.Drawing.Color.White;
            this.m_PrinterTitleSet.Image = global::Cubicreator.Properties.Resources.machinesetting_active;
            this.m_PrinterTitleSet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_PrinterTitleSet.Location = new System.Drawing.Point(21, 11);
            this.m_PrinterTitleSet.Name = "m_PrinterTitleSet";
            this.m_PrinterTitleSet.Size = new System.Drawing.Size(232, 24);
            this.m_PrinterTitleSet.TabIndex = 118;
            this.m_PrinterTitleSet.Text = "       프린터";
            this.m_PrinterTitleSet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolTip
            // 
            this.toolTip.BackColor = System.Drawing.Color.LightGray;
            // 
            // m_ToolTipText
            // 
            this.m_ToolTipText.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_ToolTipText.ForeColor = System.Drawing.Color.White;
            this.m_ToolTipText.Location = new System.Drawing.Point(9, 419);
            this.m_ToolTipText.Name = "m_ToolTipText";
            this.m_ToolTipText.Size = new System.Drawing.Size(170, 111);
            this.m_ToolTipText.TabIndex = 192;
            this.m_ToolTipText.Text = "help body";
            this.m_ToolTipText.Visible = false;
            // 
            // m_LeftMenuContainer
            // 
            this.m_LeftMenuContainer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.m_LeftMenuContainer.Controls.Add(this.m_QuickSelectionTitle);
            this.m_LeftMenuContainer.Controls.Add(this.m_PrintSaveGCode);
            this.m_LeftMenuContainer.Controls.Add(this.m_PrintCancel);
            this.m_LeftMenuContainer.Controls.Add(this.rdbPrintUser);
            this.m_LeftMenuContainer.Controls.Add(this.m_ToolTipText);
            this.m_LeftMenuContainer.Controls.Add(this.rdbPrintSlow);
            this.m_LeftMenuContainer.Controls.Add(this.m_PrintCommStart);
            this.m_LeftMenuContainer.Controls.Add(this.rdbPrintMid);
            this.m_LeftMenuContainer.Controls.Add(this.m_ToolTipTitle);
            this.m_LeftMenuContainer.Controls.Add(this.rdbPrintHigh);
            this.m_LeftMenuContainer.Controls.Add(this.m_ProfileDelete);
            this.m_LeftMenuContainer.Controls.Add(this.m_ProfileDefault);
            this.m_LeftMenuContainer.Controls.Add(this.m_ProfileLoad);
            this.m_LeftMenuContainer.Controls.Add(this.m_ProfileSave);
            this.m_LeftMenuContainer.Controls.Add(this.m_ProfileList);
            this.m_LeftMenuContainer.Location = new System.Drawing.Point(3, 39);
            this.m_LeftMenuContainer.Name = "m_LeftMenuContainer";
            this.m_LeftMenuContainer.Size = new System.Drawing.Size(188, 578);
            this.m_LeftMenuContainer.TabIndex = 193;
            // 
            // m_PrintSaveGCode
            // 
            this.m_PrintSaveGCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(129)))), ((int)(((byte)(132)))));
            this.m_PrintSaveGCode.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(237)))));
            this.m_PrintSaveGCode.FlatAppearance.BorderSize = 0;
            this.m_PrintSaveGCode.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(237)))));
            this.m_PrintSaveGCode.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(237)))));
            this.m_PrintSaveGCode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_PrintSaveGCode.Image = global::Cubicreator.Properties.Resources.setting_savegcode;
            this.m_PrintSaveGCode.Location = new System.Drawing.Point(73, 536);
            this.m_PrintSaveGCode.Margin = new System.Windows.Forms.Padding(9, 4, 3, 4);
            this.m_PrintSaveGCode.Name = "m_PrintSaveGCode";
            this.m_PrintSaveGCode.Size = new System.Drawing.Size(48, 33);
            this.m_PrintSaveGCode.TabIndex = 6;
            this.m_PrintSaveGCode.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_PrintSaveGCode.UseVisualStyleBackColor = false;
            this.m_PrintSaveGCode.Click += new System.EventHandler(this.btn_SaveGCode_Click);
            this.m_PrintSaveGCode.MouseEnter += new System.EventHandler(this.BtnOnMouseEnter);
            this.m_PrintSaveGCode.MouseLeave += new System.EventHandler(this.BtnOnMouseLeave);
            // 
            // m_PrintCancel
            // 
            this.m_PrintCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(129)))), ((int)(((byte)(132)))));
            this.m_PrintCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_PrintCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(237)))));
            this.m_PrintCancel.FlatAppearance.BorderSize = 0;
            this.m_PrintCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(237)))));
            this.m_PrintCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(237)))));
            this.m_PrintCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_PrintCancel.Image = global::Cubicreator.Properties.Resources.setting_cancel;
            this.m_PrintCancel.Location = new System.Drawing.Point(133, 536);
            this.m_PrintCancel.Margin = new System.Windows.Forms.Padding(9, 4, 3, 4);
            this.m_PrintCancel.Name = "m_PrintCancel";
            this.m_PrintCancel.Size = new System.Drawing.Size(48, 33);
            this.m_PrintCancel.TabIndex = 7;
            this.m_PrintCancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_PrintCancel.UseVisualStyleBackColor = false;
            this.m_PrintCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.m_PrintCancel.MouseEnter += new System.EventHandler(this.BtnOnMouseEnter);
            this.m_PrintCancel.MouseLeave += new System.EventHandler(this.BtnOnMouseLeave);
            // 
            // m_PrintCommStart
            // 
            this.m_PrintCommStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(129)))), ((int)(((byte)(132)))));
            this.m_PrintCommStart.Enabled = false;
            this.m_PrintCommStart.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(237)))));
            this.m_PrintCommStart.FlatAppearance.BorderSize = 0;
            this.m_PrintCommStart.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(237)))));
            this.m_PrintCommStart.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(237)))));
            this.m_PrintCommStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_PrintCommStart.Image = global::Cubicreator.Properties.Resources.setting_usbprinting;
            this.m_PrintCommStart.Location = new System.Drawing.Point(13, 536);
            this.m_PrintCommStart.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.m_PrintCommStart.Name = "m_PrintCommStart";
            this.m_PrintCommStart.Size = new System.Drawing.Size(48, 33);
            this.m_PrintCommStart.TabIndex = 5;
            this.m_PrintCommStart.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_PrintCommStart.UseVisualStyleBackColor = false;
            this.m_PrintCommStart.Click += new System.EventHandler(this.btnPrint_Click);
            this.m_PrintCommStart.MouseEnter += new System.EventHandler(this.BtnOnMouseEnter);
            this.m_PrintCommStart.MouseLeave += new System.EventHandler(this.BtnOnMouseLeave);
            // 
            // m_ProfileDelete
            // 
            this.m_ProfileDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(129)))), ((int)(((byte)(132)))));
            this.m_ProfileDelete.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(237)))));
            this.m_ProfileDelete.FlatAppearance.BorderSize = 0;
            this.m_ProfileDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(237)))));
            this.m_ProfileDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(237)))));
            this.m_ProfileDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_ProfileDelete.Image = global::Cubicreator.Properties.Resources.setting_deleteprofile;
            this.m_ProfileDelete.Location = new System.Drawing.Point(56, 341);
            this.m_ProfileDelete.Margin = new System.Windows.Forms.Padding(7, 4, 3, 4);
            this.m_ProfileDelete.Name = "m_ProfileDelete";
            this.m_ProfileDelete.Size = new System.Drawing.Size(33, 33);
            this.m_ProfileDelete.TabIndex = 5;
            this.m_ProfileDelete.UseVisualStyleBackColor = false;
            this.m_ProfileDelete.Click += new System.EventHandler(this.btnKillSetting_Click);
            this.m_ProfileDelete.MouseEnter += new System.EventHandler(this.BtnOnMouseEnter);
            this.m_ProfileDelete.MouseLeave += new System.EventHandler(this.BtnOnMouseLeave);
            // 
            // m_ProfileDefault
            // 
            this.m_ProfileDefault.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(129)))), ((int)(((byte)(132)))));
            this.m_ProfileDefault.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(237)))));
            this.m_ProfileDefault.FlatAppearance.BorderSize = 0;
            this.m_ProfileDefault.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(237)))));
            this.m_ProfileDefault.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(237)))));
            this.m_ProfileDefault.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_ProfileDefault.Image = global::Cubicreator.Properties.Resources.setting_loaddefault;
            this.m_ProfileDefault.Location = new System.Drawing.Point(99, 341);
            this.m_ProfileDefault.Margin = new System.Windows.Forms.Padding(7, 4, 3, 4);
            this.m_ProfileDefault.Name = "m_ProfileDefault";
            this.m_ProfileDefault.Size = new System.Drawing.Size(33, 33);
            this.m_ProfileDefault.TabIndex = 5;
            this.m_ProfileDefault.UseVisualStyleBackColor = false;
            this.m_ProfileDefault.Click += new System.EventHandler(this.btnLoadDefault_Click);
            this.m_ProfileDefault.MouseEnter += new System.EventHandler(this.BtnOnMouseEnter);
            this.m_ProfileDefault.MouseLeave += new System.EventHandler(this.BtnOnMouseLeave);
            // 
            // m_ProfileLoad
            // 
            this.m_ProfileLoad.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(129)))), ((int)(((byte)(132)))));
            this.m_ProfileLoad.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(237)))));
            this.m_ProfileLoad.FlatAppearance.BorderSize = 0;
            this.m_ProfileLoad.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(237)))));
            this.m_ProfileLoad.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(237)))));
            this.m_ProfileLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_ProfileLoad.Image = global::Cubicreator.Properties.Resources.setting_loadprofile;
            this.m_ProfileLoad.Location = new System.Drawing.Point(13, 341);
            this.m_ProfileLoad.Margin = new System.Windows.Forms.Padding(7, 4, 3, 4);
            this.m_ProfileLoad.Name = "m_ProfileLoad";
            this.m_ProfileLoad.Size = new System.Drawing.Size(33, 33);
            this.m_ProfileLoad.TabIndex = 5;
            this.m_ProfileLoad.UseVisualStyleBackColor = false;
            this.m_ProfileLoad.Click += new System.EventHandler(this.btnLoadSetting_Click);
            this.m_ProfileLoad.MouseEnter += new System.EventHandler(this.BtnOnMouseEnter);
            this.m_ProfileLoad.MouseLeave += new System.EventHandler(this.BtnOnMouseLeave);
            // 
            // m_ProfileSave
            // 
            this.m_ProfileSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(129)))), ((int)(((byte)(132)))));
            this.m_ProfileSave.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(237)))));
            this.m_ProfileSave.FlatAppearance.BorderSize = 0;
            this.m_ProfileSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(237)))));
            this.m_ProfileSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(172)))), ((int)(((byte)(237)))));
            this.m_ProfileSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_ProfileSave.Image = global::Cubicreator.Properties.Resources.setting_saveas;
            this.m_ProfileSave.Location = new System.Drawing.Point(142, 341);
            this.m_ProfileSave.Margin = new System.Windows.Forms.Padding(7, 4, 3, 4);
            this.m_ProfileSave.Name = "m_ProfileSave";
            this.m_ProfileSave.Size = new System.Drawing.Size(33, 33);
            this.m_ProfileSave.TabIndex = 5;
            this.m_ProfileSave.UseVisualStyleBackColor = false;
            this.m_ProfileSave.Click += new System.EventHandler(this.btnSaveSetting_Click);
            this.m_ProfileSave.MouseEnter += new System.EventHandler(this.BtnOnMouseEnter);
            this.m_ProfileSave.MouseLeave += new System.EventHandler(this.BtnOnMouseLeave);
            // 
            // m_picClose
            // 
            this.m_picClose.Image = global::Cubicreator.Properties.Resources.close_window;
            this.m_picClose.Location = new System.Drawing.Point(1013, 7);
            this.m_picClose.Name = "m_picClose";
            this.m_picClose.Size = new System.Drawing.Size(24, 24);
            this.m_picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_picClose.TabIndex = 199;
            this.m_picClose.TabStop = false;
            this.m_picClose.Visible = false;
            this.m_picClose.Click += new System.EventHandler(this.m_picClose_Click);
            this.m_picClose.MouseEnter += new System.EventHandler(this.BtnOnMouseEnter);
            this.m_picClose.MouseLeave += new System.EventHandler(this.BtnOnMouseLeave);
            // 
            // HyFrmPrinterSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.CancelButton = this.m_PrintCancel;
            this.ClientSize = new System.Drawing.Size(1041, 620);
            this.Controls.Add(this.m_picClose);
            this.Controls.Add(this.tab);
            this.Controls.Add(this.m_LeftMenuContainer);
            this.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = HyFrmPrinterSetting.HY_FORM_EDITOR_NAME;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Activated += new System.EventHandler(this.OnActivated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFrmClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFrmClosed);
            this.Load += new System.EventHandler(this.frmPrinterSetting_Load);
            this.VisibleChanged += new System.EventHandler(this.HyFrmPrinterSetting_VisibleChanged);
            this.m_ExpertPnlRetract.ResumeLayout(false);
            this.m_ExpertPnlRetract.PerformLayout();
            this.m_ExpertPnlRaft.ResumeLayout(false);
            this.m_ExpertPnlRaft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Raft_AirGap)).EndInit();
            this.pnlRaft_Raft.ResumeLayout(false);
            this.pnlRaft_Raft.PerformLayout();
            this.pnlRaft_Skirt.ResumeLayout(false);
            this.pnlRaft_Skirt.PerformLayout();
            this.pnlRaft_Brim.ResumeLayout(false);
            this.pnlRaft_Brim.PerformLayout();
            this.m_ExpertPnlSupport.ResumeLayout(false);
            this.m_ExpertPnlSupport.PerformLayout();
            this.m_ExpertPnlSpeed.ResumeLayout(false);
            this.m_ExpertPnlSpeed.PerformLayout();
            this.m_ExpertPnlCool.ResumeLayout(false);
            this.m_ExpertPnlCool.PerformLayout();
            this.tab.ResumeLayout(false);
            this.tabMini.ResumeLayout(false);
            this.tabMini.PerformLayout();
            this.pnlBasicCool.ResumeLayout(false);
            this.pnlBasicCool.PerformLayout();
            this.pnlBasicFilament.ResumeLayout(false);
            this.pnlBasicFilament.PerformLayout();
            this.pnlBasicBaseStructure.ResumeLayout(false);
            this.pnlBasicBaseStructure.PerformLayout();
            this.pnlBasicPrintSpeed.ResumeLayout(false);
            this.pnlBasicPrintSpeed.PerformLayout();
            this.pnlBasicInfill.ResumeLayout(false);
            this.pnlBasicInfill.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabExpert.ResumeLayout(false);
            this.tabExpert.PerformLayout();
            this.m_ExpertPnlInfill.ResumeLayout(false);
            this.m_ExpertPnlInfill.PerformLayout();
            this.m_ExpertPnlQuality.ResumeLayout(false);
            this.m_ExpertPnlQuality.PerformLayout();
            this.m_ExpertPnlTemp.ResumeLayout(false);
            this.m_ExpertPnlTemp.PerformLayout();
            this.m_ExpertPnlFilament.ResumeLayout(false);
            this.m_ExpertPnlFilament.PerformLayout();
            this.m_ExpertPnlFixModel.ResumeLayout(false);
            this.m_ExpertPnlFixModel.PerformLayout();
            this.m_PrinterPnlSet.ResumeLayout(false);
            this.m_PrinterPnlSet.PerformLayout();
            this.m_LeftMenuContainer.ResumeLayout(false);
            this.m_LeftMenuContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_picClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
