using System.Windows.Forms;
using Cubicreator.UIs.UIComponents;

namespace Cubicreator.UIs
{
    partial class HyFrmReportSetting
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlReportSettingBody = new System.Windows.Forms.Panel();
            this.pnlComment = new System.Windows.Forms.Panel();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.pnlDetailedInformation = new System.Windows.Forms.Panel();
            this.tablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.chkSoftware = new System.Windows.Forms.CheckBox();
            this.chkInfill = new System.Windows.Forms.CheckBox();
            this.chkCool = new System.Windows.Forms.CheckBox();
            this.chkFilament = new System.Windows.Forms.CheckBox();
            this.chkFixModel = new System.Windows.Forms.CheckBox();
            this.chkSupport = new System.Windows.Forms.CheckBox();
            this.chkSpeed = new System.Windows.Forms.CheckBox();
            this.chkTemperature = new System.Windows.Forms.CheckBox();
            this.chkRetraction = new System.Windows.Forms.CheckBox();
            this.chkBaseStructure = new System.Windows.Forms.CheckBox();
            this.chkQuality = new System.Windows.Forms.CheckBox();
            this.lblFilament = new System.Windows.Forms.Label();
            this.lblTemperature = new System.Windows.Forms.Label();
            this.lblQuality = new System.Windows.Forms.Label();
            this.lblBaseStructure = new System.Windows.Forms.Label();
            this.lblSupport = new System.Windows.Forms.Label();
            this.lblInfill = new System.Windows.Forms.Label();
            this.lblRetraction = new System.Windows.Forms.Label();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.lblFixModel = new System.Windows.Forms.Label();
            this.lblCool = new System.Windows.Forms.Label();
            this.lblSoftware = new System.Windows.Forms.Label();
            this.btnCancel = new Cubicreator.UIs.UIComponents.HyImageButton();
            this.btnOk = new Cubicreator.UIs.UIComponents.HyImageButton();
            this.chkDetailedInformation = new System.Windows.Forms.CheckBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.pnlReportSettingBody.SuspendLayout();
            this.pnlComment.SuspendLayout();
            this.pnlDetailedInformation.SuspendLayout();
            this.tablePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlReportSettingBody
            // 
            this.pnlReportSettingBody.Controls.Add(this.pnlComment);
            this.pnlReportSettingBody.Controls.Add(this.pnlDetailedInformation);
            this.pnlReportSettingBody.Controls.Add(this.btnCancel);
            this.pnlReportSettingBody.Controls.Add(this.btnOk);
            this.pnlReportSettingBody.Controls.Add(this.chkDetailedInformation);
            this.pnlReportSettingBody.Controls.Add(this.lblComment);
            this.pnlReportSettingBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReportSettingBody.Location = new System.Drawing.Point(0, 0);
            this.pnlReportSettingBody.Margin = new System.Windows.Forms.Padding(0);
            this.pnlReportSettingBody.Name = "pnlReportSettingBody";
            this.pnlReportSettingBody.Size = new System.Drawing.Size(349, 381);
            this.pnlReportSettingBody.TabIndex = 1;
            // 
            // pnlComment
            // 
            this.pnlComment.Controls.Add(this.tbComment);
            this.pnlComment.Location = new System.Drawing.Point(12, 34);
            this.pnlComment.Name = "pnlComment";
            this.pnlComment.Padding = new System.Windows.Forms.Padding(10);
            this.pnlComment.Size = new System.Drawing.Size(320, 97);
            this.pnlComment.TabIndex = 7;
            // 
            // tbComment
            // 
            this.tbComment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbComment.Location = new System.Drawing.Point(10, 10);
            this.tbComment.Multiline = true;
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(300, 77);
            this.tbComment.TabIndex = 1;
            this.tbComment.TextChanged += new System.EventHandler(this.tbComment_TextChanged);
            // 
            // pnlDetailedInformation
            // 
            this.pnlDetailedInformation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDetailedInformation.Controls.Add(this.tablePanel);
            this.pnlDetailedInformation.Location = new System.Drawing.Point(12, 172);
            this.pnlDetailedInformation.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDetailedInformation.Name = "pnlDetailedInformation";
            this.pnlDetailedInformation.Size = new System.Drawing.Size(320, 159);
            this.pnlDetailedInformation.TabIndex = 6;
            // 
            // tablePanel
            // 
            this.tablePanel.ColumnCount = 7;
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tablePanel.Controls.Add(this.chkSoftware, 5, 5);
            this.tablePanel.Controls.Add(this.chkInfill, 2, 6);
            this.tablePanel.Controls.Add(this.chkCool, 5, 4);
            this.tablePanel.Controls.Add(this.chkFilament, 2, 1);
            this.tablePanel.Controls.Add(this.chkFixModel, 5, 3);
            this.tablePanel.Controls.Add(this.chkSupport, 2, 5);
            this.tablePanel.Controls.Add(this.chkSpeed, 5, 2);
            this.tablePanel.Controls.Add(this.chkTemperature, 2, 2);
            this.tablePanel.Controls.Add(this.chkRetraction, 5, 1);
            this.tablePanel.Controls.Add(this.chkBaseStructure, 2, 4);
            this.tablePanel.Controls.Add(this.chkQuality, 2, 3);
            this.tablePanel.Controls.Add(this.lblFilament, 1, 1);
            this.tablePanel.Controls.Add(this.lblTemperature, 1, 2);
            this.tablePanel.Controls.Add(this.lblQuality, 1, 3);
            this.tablePanel.Controls.Add(this.lblBaseStructure, 1, 4);
            this.tablePanel.Controls.Add(this.lblSupport, 1, 5);
            this.tablePanel.Controls.Add(this.lblInfill, 1, 6);
            this.tablePanel.Controls.Add(this.lblRetraction, 4, 1);
            this.tablePanel.Controls.Add(this.lblSpeed, 4, 2);
            this.tablePanel.Controls.Add(this.lblFixModel, 4, 3);
            this.tablePanel.Controls.Add(this.lblCool, 4, 4);
            this.tablePanel.Controls.Add(this.lblSoftware, 4, 5);
            this.tablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel.Location = new System.Drawing.Point(0, 0);
            this.tablePanel.Margin = new System.Windows.Forms.Padding(0);
            this.tablePanel.Name = "tablePanel";
            this.tablePanel.RowCount = 8;
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tablePanel.Size = new System.Drawing.Size(318, 157);
            this.tablePanel.TabIndex = 5;
            // 
            // chkSoftware
            // 
            this.chkSoftware.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkSoftware.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSoftware.Location = new System.Drawing.Point(291, 102);
            this.chkSoftware.Name = "chkSoftware";
            this.chkSoftware.Size = new System.Drawing.Size(14, 14);
            this.chkSoftware.TabIndex = 0;
            this.chkSoftware.UseVisualStyleBackColor = true;
            this.chkSoftware.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkInfill
            // 
            this.chkInfill.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkInfill.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkInfill.Location = new System.Drawing.Point(117, 123);
            this.chkInfill.Name = "chkInfill";
            this.chkInfill.Size = new System.Drawing.Size(14, 16);
            this.chkInfill.TabIndex = 0;
            this.chkInfill.UseVisualStyleBackColor = true;
            this.chkInfill.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkCool
            // 
            this.chkCool.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkCool.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkCool.Location = new System.Drawing.Point(291, 80);
            this.chkCool.Name = "chkCool";
            this.chkCool.Size = new System.Drawing.Size(14, 14);
            this.chkCool.TabIndex = 0;
            this.chkCool.UseVisualStyleBackColor = true;
            this.chkCool.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkFilament
            // 
            this.chkFilament.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkFilament.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkFilament.Location = new System.Drawing.Point(117, 13);
            this.chkFilament.Name = "chkFilament";
            this.chkFilament.Size = new System.Drawing.Size(14, 16);
            this.chkFilament.TabIndex = 0;
            this.chkFilament.UseVisualStyleBackColor = true;
            this.chkFilament.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkFixModel
            // 
            this.chkFixModel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkFixModel.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkFixModel.Location = new System.Drawing.Point(291, 58);
            this.chkFixModel.Name = "chkFixModel";
            this.chkFixModel.Size = new System.Drawing.Size(14, 14);
            this.chkFixModel.TabIndex = 0;
            this.chkFixModel.UseVisualStyleBackColor = true;
            this.chkFixModel.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkSupport
            // 
            this.chkSupport.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkSupport.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSupport.Location = new System.Drawing.Point(117, 101);
            this.chkSupport.Name = "chkSupport";
            this.chkSupport.Size = new System.Drawing.Size(14, 16);
            this.chkSupport.TabIndex = 0;
            this.chkSupport.UseVisualStyleBackColor = true;
            this.chkSupport.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkSpeed
            // 
            this.chkSpeed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkSpeed.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSpeed.Location = new System.Drawing.Point(291, 36);
            this.chkSpeed.Name = "chkSpeed";
            this.chkSpeed.Size = new System.Drawing.Size(14, 14);
            this.chkSpeed.TabIndex = 0;
            this.chkSpeed.UseVisualStyleBackColor = true;
            this.chkSpeed.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkTemperature
            // 
            this.chkTemperature.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkTemperature.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkTemperature.Location = new System.Drawing.Point(117, 35);
            this.chkTemperature.Name = "chkTemperature";
            this.chkTemperature.Size = new System.Drawing.Size(14, 16);
            this.chkTemperature.TabIndex = 0;
            this.chkTemperature.UseVisualStyleBackColor = true;
            this.chkTemperature.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkRetraction
            // 
            this.chkRetraction.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkRetraction.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkRetraction.Location = new System.Drawing.Point(291, 14);
            this.chkRetraction.Name = "chkRetraction";
            this.chkRetraction.Size = new System.Drawing.Size(14, 14);
            this.chkRetraction.TabIndex = 0;
            this.chkRetraction.UseVisualStyleBackColor = true;
            this.chkRetraction.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkBaseStructure
            // 
            this.chkBaseStructure.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkBaseStructure.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkBaseStructure.Location = new System.Drawing.Point(117, 79);
            this.chkBaseStructure.Name = "chkBaseStructure";
            this.chkBaseStructure.Size = new System.Drawing.Size(14, 16);
            this.chkBaseStructure.TabIndex = 0;
            this.chkBaseStructure.UseVisualStyleBackColor = true;
            this.chkBaseStructure.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // chkQuality
            // 
            this.chkQuality.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkQuality.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkQuality.Location = new System.Drawing.Point(117, 57);
            this.chkQuality.Name = "chkQuality";
            this.chkQuality.Size = new System.Drawing.Size(14, 16);
            this.chkQuality.TabIndex = 0;
            this.chkQuality.UseVisualStyleBackColor = true;
            this.chkQuality.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // lblFilament
            // 
            this.lblFilament.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblFilament.Location = new System.Drawing.Point(10, 12);
            this.lblFilament.Margin = new System.Windows.Forms.Padding(0);
            this.lblFilament.Name = "lblFilament";
            this.lblFilament.Size = new System.Drawing.Size(104, 17);
            this.lblFilament.TabIndex = 1;
            this.lblFilament.Text = "Filament";
            this.lblFilament.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTemperature
            // 
            this.lblTemperature.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblTemperature.Location = new System.Drawing.Point(10, 32);
            this.lblTemperature.Margin = new System.Windows.Forms.Padding(0);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.Size = new System.Drawing.Size(104, 22);
            this.lblTemperature.TabIndex = 2;
            this.lblTemperature.Text = "Temperature";
            this.lblTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblQuality
            // 
            this.lblQuality.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblQuality.Location = new System.Drawing.Point(10, 54);
            this.lblQuality.Margin = new System.Windows.Forms.Padding(0);
            this.lblQuality.Name = "lblQuality";
            this.lblQuality.Size = new System.Drawing.Size(104, 22);
            this.lblQuality.TabIndex = 3;
            this.lblQuality.Text = "Quality";
            this.lblQuality.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBaseStructure
            // 
            this.lblBaseStructure.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblBaseStructure.Location = new System.Drawing.Point(10, 76);
            this.lblBaseStructure.Margin = new System.Windows.Forms.Padding(0);
            this.lblBaseStructure.Name = "lblBaseStructure";
            this.lblBaseStructure.Size = new System.Drawing.Size(104, 22);
            this.lblBaseStructure.TabIndex = 4;
            this.lblBaseStructure.Text = "Base structure";
            this.lblBaseStructure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSupport
            // 
            this.lblSupport.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSupport.Location = new System.Drawing.Point(10, 98);
            this.lblSupport.Margin = new System.Windows.Forms.Padding(0);
            this.lblSupport.Name = "lblSupport";
            this.lblSupport.Size = new System.Drawing.Size(104, 22);
            this.lblSupport.TabIndex = 5;
            this.lblSupport.Text = "Support";
            this.lblSupport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInfill
            // 
            this.lblInfill.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblInfill.Location = new System.Drawing.Point(10, 120);
            this.lblInfill.Margin = new System.Windows.Forms.Padding(0);
            this.lblInfill.Name = "lblInfill";
            this.lblInfill.Size = new System.Drawing.Size(104, 22);
            this.lblInfill.TabIndex = 6;
            this.lblInfill.Text = "Infill";
            this.lblInfill.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRetraction
            // 
            this.lblRetraction.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblRetraction.Location = new System.Drawing.Point(184, 12);
            this.lblRetraction.Margin = new System.Windows.Forms.Padding(0);
            this.lblRetraction.Name = "lblRetraction";
            this.lblRetraction.Size = new System.Drawing.Size(104, 17);
            this.lblRetraction.TabIndex = 1;
            this.lblRetraction.Text = "Retraction";
            this.lblRetraction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSpeed
            // 
            this.lblSpeed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSpeed.Location = new System.Drawing.Point(184, 34);
            this.lblSpeed.Margin = new System.Windows.Forms.Padding(0);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(104, 17);
            this.lblSpeed.TabIndex = 1;
            this.lblSpeed.Text = "Speed";
            this.lblSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFixModel
            // 
            this.lblFixModel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblFixModel.Location = new System.Drawing.Point(184, 56);
            this.lblFixModel.Margin = new System.Windows.Forms.Padding(0);
            this.lblFixModel.Name = "lblFixModel";
            this.lblFixModel.Size = new System.Drawing.Size(104, 17);
            this.lblFixModel.TabIndex = 1;
            this.lblFixModel.Text = "Fix model";
            this.lblFixModel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCool
            // 
            this.lblCool.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCool.Location = new System.Drawing.Point(184, 78);
            this.lblCool.Margin = new System.Windows.Forms.Padding(0);
            this.lblCool.Name = "lblCool";
            this.lblCool.Size = new System.Drawing.Size(104, 17);
            this.lblCool.TabIndex = 1;
            this.lblCool.Text = "Cool";
            this.lblCool.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSoftware
            // 
            this.lblSoftware.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSoftware.Location = new System.Drawing.Point(184, 100);
            this.lblSoftware.Margin = new System.Windows.Forms.Padding(0);
            this.lblSoftware.Name = "lblSoftware";
            this.lblSoftware.Size = new System.Drawing.Size(104, 17);
            this.lblSoftware.TabIndex = 1;
            this.lblSoftware.Text = "Software";
            this.lblSoftware.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Image = null;
            this.btnCancel.Location = new System.Drawing.Point(277, 341);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(62, 31);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.Image = null;
            this.btnOk.Location = new System.Drawing.Point(195, 341);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(62, 31);
            this.btnOk.TabIndex = 4;
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // chkDetailedInformation
            // 
            this.chkDetailedInformation.AutoSize = true;
            this.chkDetailedInformation.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkDetailedInformation.Location = new System.Drawing.Point(12, 146);
            this.chkDetailedInformation.Margin = new System.Windows.Forms.Padding(0);
            this.chkDetailedInformation.Name = "chkDetailedInformation";
            this.chkDetailedInformation.Size = new System.Drawing.Size(135, 16);
            this.chkDetailedInformation.TabIndex = 2;
            this.chkDetailedInformation.Text = "Detailed information";
            this.chkDetailedInformation.UseVisualStyleBackColor = true;
            this.chkDetailedInformation.Click += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = true;
            this.lblComment.Location = new System.Drawing.Point(10, 19);
            this.lblComment.Margin = new System.Windows.Forms.Padding(0);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(60, 12);
            this.lblComment.TabIndex = 0;
            this.lblComment.Text = "Comment";
            // 
            // HyFrmReportSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(349, 381);
            this.Controls.Add(this.pnlReportSettingBody);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HyFrmReportSetting";
            this.ShowIcon = false;
            this.Text = "Report setting";
            this.pnlReportSettingBody.ResumeLayout(false);
            this.pnlReportSettingBody.PerformLayout();
            this.pnlComment.ResumeLayout(false);
            this.pnlComment.PerformLayout();
            this.pnlDetailedInformation.ResumeLayout(false);
            this.tablePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlReportSettingBody;
        private System.Windows.Forms.TextBox tbComment;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.CheckBox chkInfill;
        private System.Windows.Forms.CheckBox chkSupport;
        private System.Windows.Forms.CheckBox chkBaseStructure;
        private System.Windows.Forms.CheckBox chkQuality;
        private System.Windows.Forms.CheckBox chkTemperature;
        private System.Windows.Forms.CheckBox chkSoftware;
        private System.Windows.Forms.CheckBox chkCool;
        private System.Windows.Forms.CheckBox chkFixModel;
        private System.Windows.Forms.CheckBox chkSpeed;
        private System.Windows.Forms.CheckBox chkRetraction;
        private System.Windows.Forms.CheckBox chkFilament;
        private System.Windows.Forms.CheckBox chkDetailedInformation;
        private HyImageButton btnCancel;
        private HyImageButton btnOk;
        private System.Windows.Forms.TableLayoutPanel tablePanel;
        private System.Windows.Forms.Label lblFilament;
        private System.Windows.Forms.Label lblTemperature;
        private System.Windows.Forms.Label lblQuality;
        private System.Windows.Forms.Label lblBaseStructure;
        private System.Windows.Forms.Label lblSupport;
        private System.Windows.Forms.Label lblInfill;
        private System.Windows.Forms.Panel pnlDetailedInformation;
        private System.Windows.Forms.Label lblRetraction;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.Label lblFixModel;
        private System.Windows.Forms.Label lblCool;
        private System.Windows.Forms.Label lblSoftware;
        private System.Windows.Forms.Panel pnlComment;
    }
}
