namespace Cubicreator.UIs
{
    partial class HyFrmPrinterSetting
    {
        private void InitializeComponentPart2()
        {
            this.pnlRaft_Brim.Controls.Add(this.label98);
            this.pnlRaft_Brim.Location = new System.Drawing.Point(0, 28);
            this.pnlRaft_Brim.Name = "pnlRaft_Brim";
            this.pnlRaft_Brim.Size = new System.Drawing.Size(240, 101);
            this.pnlRaft_Brim.TabIndex = 187;
            // 
            // lblExpert_BrimLineCnt
            // 
            this.lblExpert_BrimLineCnt.AutoSize = true;
            this.lblExpert_BrimLineCnt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_BrimLineCnt.ForeColor = System.Drawing.Color.White;
            this.lblExpert_BrimLineCnt.Location = new System.Drawing.Point(6, 13);
            this.lblExpert_BrimLineCnt.Name = "lblExpert_BrimLineCnt";
            this.lblExpert_BrimLineCnt.Size = new System.Drawing.Size(83, 20);
            this.lblExpert_BrimLineCnt.TabIndex = 169;
            this.lblExpert_BrimLineCnt.Text = "Line count";
            // 
            // Raft_txtBrimLineCnt
            // 
            this.Raft_txtBrimLineCnt.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Raft_txtBrimLineCnt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Raft_txtBrimLineCnt.Location = new System.Drawing.Point(148, 9);
            this.Raft_txtBrimLineCnt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Raft_txtBrimLineCnt.Name = "Raft_txtBrimLineCnt";
            this.Raft_txtBrimLineCnt.Size = new System.Drawing.Size(48, 29);
            this.Raft_txtBrimLineCnt.TabIndex = 57;
            this.Raft_txtBrimLineCnt.Tag = "1_30";
            this.Raft_txtBrimLineCnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Raft_txtBrimLineCnt.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Raft_txtBrimLineCnt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Raft_txtBrimLineCnt.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Raft_txtBrimLineCnt.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // label98
            // 
            this.label98.AutoSize = true;
            this.label98.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label98.ForeColor = System.Drawing.Color.White;
            this.label98.Location = new System.Drawing.Point(198, 17);
            this.label98.Name = "label98";
            this.label98.Size = new System.Drawing.Size(27, 20);
            this.label98.TabIndex = 171;
            this.label98.Text = "ea";
            // 
            // lblExpert_AirGap
            // 
            this.lblExpert_AirGap.AutoSize = true;
            this.lblExpert_AirGap.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_AirGap.ForeColor = System.Drawing.Color.White;
            this.lblExpert_AirGap.Location = new System.Drawing.Point(6, 140);
            this.lblExpert_AirGap.Name = "lblExpert_AirGap";
            this.lblExpert_AirGap.Size = new System.Drawing.Size(137, 20);
            this.lblExpert_AirGap.TabIndex = 136;
            this.lblExpert_AirGap.Text = "Adhesive strength";
            // 
            // m_ExpertPnlSupport
            // 
            this.m_ExpertPnlSupport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.m_ExpertPnlSupport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_ExpertPnlSupport.Controls.Add(this.Support_cmbStructure);
            this.m_ExpertPnlSupport.Controls.Add(this.label93);
            this.m_ExpertPnlSupport.Controls.Add(this.label92);
            this.m_ExpertPnlSupport.Controls.Add(this.Support_txtFillRate);
            this.m_ExpertPnlSupport.Controls.Add(this.label91);
            this.m_ExpertPnlSupport.Controls.Add(this.lblExpert_SupportXY);
            this.m_ExpertPnlSupport.Controls.Add(this.lblExpert_SupportRate);
            this.m_ExpertPnlSupport.Controls.Add(this.Support_txtAngle);
            this.m_ExpertPnlSupport.Controls.Add(this.Support_txtDistanceZ);
            this.m_ExpertPnlSupport.Controls.Add(this.lblExpert_SupportAngle);
            this.m_ExpertPnlSupport.Controls.Add(this.lblExpert_SupportZ);
            this.m_ExpertPnlSupport.Controls.Add(this.Support_txtDistanceXY);
            this.m_ExpertPnlSupport.Controls.Add(this.lblExpert_SupportType);
            this.m_ExpertPnlSupport.Controls.Add(this.lblExpert_SupportRange);
            this.m_ExpertPnlSupport.Controls.Add(this.Support_cmbType);
            this.m_ExpertPnlSupport.Controls.Add(this.label102);
            this.m_ExpertPnlSupport.Location = new System.Drawing.Point(298, 35);
            this.m_ExpertPnlSupport.Name = "m_ExpertPnlSupport";
            this.m_ExpertPnlSupport.Size = new System.Drawing.Size(236, 174);
            this.m_ExpertPnlSupport.TabIndex = 185;
            this.m_ExpertPnlSupport.MouseEnter += new System.EventHandler(this.PnlOnMouseEnter);
            this.m_ExpertPnlSupport.MouseLeave += new System.EventHandler(this.PnlOnMouseLeave);
            // 
            // Support_cmbStructure
            // 
            this.Support_cmbStructure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Support_cmbStructure.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Support_cmbStructure.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Support_cmbStructure.FormattingEnabled = true;
            this.Support_cmbStructure.Items.AddRange(new object[] {
            "Grid",
            "Line",
            "Connect Line"});
            this.Support_cmbStructure.Location = new System.Drawing.Point(114, 30);
            this.Support_cmbStructure.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Support_cmbStructure.Name = "Support_cmbStructure";
            this.Support_cmbStructure.Size = new System.Drawing.Size(96, 28);
            this.Support_cmbStructure.TabIndex = 41;
            this.Support_cmbStructure.SelectionChangeCommitted += new System.EventHandler(this.Support_cmbStructure_SelectionChangeCommitted);
            this.Support_cmbStructure.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Support_cmbStructure.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label93.ForeColor = System.Drawing.Color.White;
            this.label93.Location = new System.Drawing.Point(209, 129);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(35, 20);
            this.label93.TabIndex = 186;
            this.label93.Text = "mm";
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label92.ForeColor = System.Drawing.Color.White;
            this.label92.Location = new System.Drawing.Point(209, 105);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(35, 20);
            this.label92.TabIndex = 185;
            this.label92.Text = "mm";
            // 
            // Support_txtFillRate
            // 
            this.Support_txtFillRate.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Support_txtFillRate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Support_txtFillRate.Location = new System.Drawing.Point(161, 71);
            this.Support_txtFillRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Support_txtFillRate.Name = "Support_txtFillRate";
            this.Support_txtFillRate.Size = new System.Drawing.Size(48, 29);
            this.Support_txtFillRate.TabIndex = 12;
            this.Support_txtFillRate.Tag = "0_100";
            this.Support_txtFillRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Support_txtFillRate.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Support_txtFillRate.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Support_txtFillRate.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Support_txtFillRate.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label91.ForeColor = System.Drawing.Color.White;
            this.label91.Location = new System.Drawing.Point(209, 81);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(23, 20);
            this.label91.TabIndex = 183;
            this.label91.Text = "%";
            // 
            // lblExpert_SupportXY
            // 
            this.lblExpert_SupportXY.AutoSize = true;
            this.lblExpert_SupportXY.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_SupportXY.ForeColor = System.Drawing.Color.White;
            this.lblExpert_SupportXY.Location = new System.Drawing.Point(5, 99);
            this.lblExpert_SupportXY.Name = "lblExpert_SupportXY";
            this.lblExpert_SupportXY.Size = new System.Drawing.Size(98, 20);
            this.lblExpert_SupportXY.TabIndex = 181;
            this.lblExpert_SupportXY.Text = "Distance XY";
            // 
            // lblExpert_SupportRate
            // 
            this.lblExpert_SupportRate.AutoSize = true;
            this.lblExpert_SupportRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_SupportRate.ForeColor = System.Drawing.Color.White;
            this.lblExpert_SupportRate.Location = new System.Drawing.Point(5, 75);
            this.lblExpert_SupportRate.Name = "lblExpert_SupportRate";
            this.lblExpert_SupportRate.Size = new System.Drawing.Size(126, 20);
            this.lblExpert_SupportRate.TabIndex = 182;
            this.lblExpert_SupportRate.Text = "Fill Rate (0~100)";
            // 
            // Support_txtAngle
            // 
            this.Support_txtAngle.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Support_txtAngle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Support_txtAngle.Location = new System.Drawing.Point(161, 143);
            this.Support_txtAngle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Support_txtAngle.Name = "Support_txtAngle";
            this.Support_txtAngle.Size = new System.Drawing.Size(48, 29);
            this.Support_txtAngle.TabIndex = 15;
            this.Support_txtAngle.Tag = "0_90";
            this.Support_txtAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Support_txtAngle.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Support_txtAngle.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Support_txtAngle.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Support_txtAngle.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // Support_txtDistanceZ
            // 
            this.Support_txtDistanceZ.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Support_txtDistanceZ.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Support_txtDistanceZ.Location = new System.Drawing.Point(161, 119);
            this.Support_txtDistanceZ.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Support_txtDistanceZ.Name = "Support_txtDistanceZ";
            this.Support_txtDistanceZ.Size = new System.Drawing.Size(48, 29);
            this.Support_txtDistanceZ.TabIndex = 14;
            this.Support_txtDistanceZ.Tag = "0_2";
            this.Support_txtDistanceZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Support_txtDistanceZ.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Support_txtDistanceZ.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Support_txtDistanceZ.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Support_txtDistanceZ.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_SupportAngle
            // 
            this.lblExpert_SupportAngle.AutoSize = true;
            this.lblExpert_SupportAngle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_SupportAngle.ForeColor = System.Drawing.Color.White;
            this.lblExpert_SupportAngle.Location = new System.Drawing.Point(5, 147);
            this.lblExpert_SupportAngle.Name = "lblExpert_SupportAngle";
            this.lblExpert_SupportAngle.Size = new System.Drawing.Size(50, 20);
            this.lblExpert_SupportAngle.TabIndex = 179;
            this.lblExpert_SupportAngle.Text = "Angle";
            // 
            // lblExpert_SupportZ
            // 
            this.lblExpert_SupportZ.AutoSize = true;
            this.lblExpert_SupportZ.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_SupportZ.ForeColor = System.Drawing.Color.White;
            this.lblExpert_SupportZ.Location = new System.Drawing.Point(5, 123);
            this.lblExpert_SupportZ.Name = "lblExpert_SupportZ";
            this.lblExpert_SupportZ.Size = new System.Drawing.Size(86, 20);
            this.lblExpert_SupportZ.TabIndex = 179;
            this.lblExpert_SupportZ.Text = "Distance Z";
            // 
            // Support_txtDistanceXY
            // 
            this.Support_txtDistanceXY.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Support_txtDistanceXY.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Support_txtDistanceXY.Location = new System.Drawing.Point(161, 95);
            this.Support_txtDistanceXY.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Support_txtDistanceXY.Name = "Support_txtDistanceXY";
            this.Support_txtDistanceXY.Size = new System.Drawing.Size(48, 29);
            this.Support_txtDistanceXY.TabIndex = 13;
            this.Support_txtDistanceXY.Tag = "0_2";
            this.Support_txtDistanceXY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Support_txtDistanceXY.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Support_txtDistanceXY.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Support_txtDistanceXY.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Support_txtDistanceXY.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_SupportType
            // 
            this.lblExpert_SupportType.AutoSize = true;
            this.lblExpert_SupportType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_SupportType.ForeColor = System.Drawing.Color.White;
            this.lblExpert_SupportType.Location = new System.Drawing.Point(5, 34);
            this.lblExpert_SupportType.Name = "lblExpert_SupportType";
            this.lblExpert_SupportType.Size = new System.Drawing.Size(43, 20);
            this.lblExpert_SupportType.TabIndex = 176;
            this.lblExpert_SupportType.Text = "Type";
            // 
            // lblExpert_SupportRange
            // 
            this.lblExpert_SupportRange.AutoSize = true;
            this.lblExpert_SupportRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_SupportRange.ForeColor = System.Drawing.Color.White;
            this.lblExpert_SupportRange.Location = new System.Drawing.Point(5, 9);
            this.lblExpert_SupportRange.Name = "lblExpert_SupportRange";
            this.lblExpert_SupportRange.Size = new System.Drawing.Size(57, 20);
            this.lblExpert_SupportRange.TabIndex = 177;
            this.lblExpert_SupportRange.Text = "Range";
            // 
            // Support_cmbType
            // 
            this.Support_cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Support_cmbType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Support_cmbType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Support_cmbType.FormattingEnabled = true;
            this.Support_cmbType.Items.AddRange(new object[] {
            "Touch Plate",
            "Everywhere"});
            this.Support_cmbType.Location = new System.Drawing.Point(114, 5);
            this.Support_cmbType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Support_cmbType.Name = "Support_cmbType";
            this.Support_cmbType.Size = new System.Drawing.Size(96, 28);
            this.Support_cmbType.TabIndex = 40;
            this.Support_cmbType.SelectionChangeCommitted += new System.EventHandler(this.Support_cmbType_SelectionChangeCommitted);
            this.Support_cmbType.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Support_cmbType.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // label102
            // 
            this.label102.AutoSize = true;
            this.label102.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label102.ForeColor = System.Drawing.Color.White;
            this.label102.Location = new System.Drawing.Point(209, 153);
            this.label102.Name = "label102";
            this.label102.Size = new System.Drawing.Size(14, 20);
            this.label102.TabIndex = 186;
            this.label102.Text = "°";
            // 
            // lblExpert_SupportLayer
            // 
            this.lblExpert_SupportLayer.AutoSize = true;
            this.lblExpert_SupportLayer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_SupportLayer.ForeColor = System.Drawing.Color.White;
            this.lblExpert_SupportLayer.Location = new System.Drawing.Point(5, 122);
            this.lblExpert_SupportLayer.Name = "lblExpert_SupportLayer";
            this.lblExpert_SupportLayer.Size = new System.Drawing.Size(135, 20);
            this.lblExpert_SupportLayer.TabIndex = 155;
            this.lblExpert_SupportLayer.Text = "Enable fill support";
            // 
            // Support_chkUseLayer
            // 
            this.Support_chkUseLayer.AutoSize = true;
            this.Support_chkUseLayer.Location = new System.Drawing.Point(196, 122);
            this.Support_chkUseLayer.Name = "Support_chkUseLayer";
            this.Support_chkUseLayer.Size = new System.Drawing.Size(22, 21);
            this.Support_chkUseLayer.TabIndex = 29;
            this.Support_chkUseLayer.UseVisualStyleBackColor = true;
            this.Support_chkUseLayer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Support_chkUseLayer_MouseClick);
            this.Support_chkUseLayer.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Support_chkUseLayer.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // m_ExpertPnlSpeed
            // 
            this.m_ExpertPnlSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.m_ExpertPnlSpeed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_ExpertPnlSpeed.Controls.Add(this.label24);
            this.m_ExpertPnlSpeed.Controls.Add(this.label23);
            this.m_ExpertPnlSpeed.Controls.Add(this.label14);
            this.m_ExpertPnlSpeed.Controls.Add(this.label13);
            this.m_ExpertPnlSpeed.Controls.Add(this.label6);
            this.m_ExpertPnlSpeed.Controls.Add(this.label3);
            this.m_ExpertPnlSpeed.Controls.Add(this.label5);
            this.m_ExpertPnlSpeed.Controls.Add(this.Speed_txtRetraction);
            this.m_ExpertPnlSpeed.Controls.Add(this.Speed_txtInfill);
            this.m_ExpertPnlSpeed.Controls.Add(this.Speed_txtOuterWall);
            this.m_ExpertPnlSpeed.Controls.Add(this.Speed_txtTravel);
            this.m_ExpertPnlSpeed.Controls.Add(this.Speed_txtBottomLayer);
            this.m_ExpertPnlSpeed.Controls.Add(this.Speed_txtInnerWall);
            this.m_ExpertPnlSpeed.Controls.Add(this.Speed_txtPrint);
            this.m_ExpertPnlSpeed.Controls.Add(this.lblExpert_SpeedRetract);
            this.m_ExpertPnlSpeed.Controls.Add(this.lblExpert_SpeedInfill);
            this.m_ExpertPnlSpeed.Controls.Add(this.lblExpert_SpeedOuter);
            this.m_ExpertPnlSpeed.Controls.Add(this.lblExpert_SpeedTravel);
            this.m_ExpertPnlSpeed.Controls.Add(this.lblExpert_SpeedBottom);
            this.m_ExpertPnlSpeed.Controls.Add(this.lblExpert_SpeedInner);
            this.m_ExpertPnlSpeed.Controls.Add(this.lblExpert_SpeedPrint);
            this.m_ExpertPnlSpeed.Location = new System.Drawing.Point(575, 35);
            this.m_ExpertPnlSpeed.Name = "m_ExpertPnlSpeed";
            this.m_ExpertPnlSpeed.Size = new System.Drawing.Size(236, 174);
            this.m_ExpertPnlSpeed.TabIndex = 186;
            this.m_ExpertPnlSpeed.MouseEnter += new System.EventHandler(this.PnlOnMouseEnter);
            this.m_ExpertPnlSpeed.MouseLeave += new System.EventHandler(this.PnlOnMouseLeave);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label24.ForeColor = System.Drawing.Color.White;
            this.label24.Location = new System.Drawing.Point(199, 155);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(47, 20);
            this.label24.TabIndex = 206;
            this.label24.Text = "mm/s";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label23.ForeColor = System.Drawing.Color.White;
            this.label23.Location = new System.Drawing.Point(199, 131);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(47, 20);
            this.label23.TabIndex = 205;
            this.label23.Text = "mm/s";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(199, 107);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(47, 20);
            this.label14.TabIndex = 204;
            this.label14.Text = "mm/s";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(199, 83);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(47, 20);
            this.label13.TabIndex = 203;
            this.label13.Text = "mm/s";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(199, 59);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 20);
            this.label6.TabIndex = 202;
            this.label6.Text = "mm/s";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(199, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 20);
            this.label3.TabIndex = 201;
            this.label3.Text = "mm/s";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(199, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 20);
            this.label5.TabIndex = 200;
            this.label5.Text = "mm/s";
            // 
            // Speed_txtRetraction
            // 
            this.Speed_txtRetraction.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Speed_txtRetraction.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Speed_txtRetraction.Location = new System.Drawing.Point(150, 147);
            this.Speed_txtRetraction.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Speed_txtRetraction.Name = "Speed_txtRetraction";
            this.Speed_txtRetraction.Size = new System.Drawing.Size(48, 29);
            this.Speed_txtRetraction.TabIndex = 24;
            this.Speed_txtRetraction.Tag = "10_100";
            this.Speed_txtRetraction.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Speed_txtRetraction.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Speed_txtRetraction.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Speed_txtRetraction.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Speed_txtRetraction.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // Speed_txtInfill
            // 
            this.Speed_txtInfill.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Speed_txtInfill.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Speed_txtInfill.Location = new System.Drawing.Point(150, 123);
            this.Speed_txtInfill.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Speed_txtInfill.Name = "Speed_txtInfill";
            this.Speed_txtInfill.Size = new System.Drawing.Size(48, 29);
            this.Speed_txtInfill.TabIndex = 23;
            this.Speed_txtInfill.Tag = "10_300";
            this.Speed_txtInfill.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Speed_txtInfill.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Speed_txtInfill.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Speed_txtInfill.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Speed_txtInfill.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // Speed_txtOuterWall
            // 
            this.Speed_txtOuterWall.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Speed_txtOuterWall.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Speed_txtOuterWall.Location = new System.Drawing.Point(150, 75);
            this.Speed_txtOuterWall.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Speed_txtOuterWall.Name = "Speed_txtOuterWall";
            this.Speed_txtOuterWall.Size = new System.Drawing.Size(48, 29);
            this.Speed_txtOuterWall.TabIndex = 21;
            this.Speed_txtOuterWall.Tag = "10_100";
            this.Speed_txtOuterWall.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Speed_txtOuterWall.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Speed_txtOuterWall.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Speed_txtOuterWall.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Speed_txtOuterWall.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // Speed_txtTravel
            // 
            this.Speed_txtTravel.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Speed_txtTravel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Speed_txtTravel.Location = new System.Drawing.Point(150, 27);
            this.Speed_txtTravel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Speed_txtTravel.Name = "Speed_txtTravel";
            this.Speed_txtTravel.Size = new System.Drawing.Size(48, 29);
            this.Speed_txtTravel.TabIndex = 19;
            this.Speed_txtTravel.Tag = "10_300";
            this.Speed_txtTravel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Speed_txtTravel.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Speed_txtTravel.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Speed_txtTravel.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Speed_txtTravel.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // Speed_txtBottomLayer
            // 
            this.Speed_txtBottomLayer.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Speed_txtBottomLayer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Speed_txtBottomLayer.Location = new System.Drawing.Point(150, 99);
            this.Speed_txtBottomLayer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Speed_txtBottomLayer.Name = "Speed_txtBottomLayer";
            this.Speed_txtBottomLayer.Size = new System.Drawing.Size(48, 29);
            this.Speed_txtBottomLayer.TabIndex = 22;
            this.Speed_txtBottomLayer.Tag = "10_30";
            this.Speed_txtBottomLayer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Speed_txtBottomLayer.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Speed_txtBottomLayer.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Speed_txtBottomLayer.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Speed_txtBottomLayer.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // Speed_txtInnerWall
            // 
            this.Speed_txtInnerWall.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Speed_txtInnerWall.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Speed_txtInnerWall.Location = new System.Drawing.Point(150, 51);
            this.Speed_txtInnerWall.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Speed_txtInnerWall.Name = "Speed_txtInnerWall";
            this.Speed_txtInnerWall.Size = new System.Drawing.Size(48, 29);
            this.Speed_txtInnerWall.TabIndex = 20;
            this.Speed_txtInnerWall.Tag = "10_300";
            this.Speed_txtInnerWall.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Speed_txtInnerWall.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Speed_txtInnerWall.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Speed_txtInnerWall.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Speed_txtInnerWall.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // Speed_txtPrint
            // 
            this.Speed_txtPrint.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Speed_txtPrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Speed_txtPrint.Location = new System.Drawing.Point(150, 3);
            this.Speed_txtPrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Speed_txtPrint.Name = "Speed_txtPrint";
            this.Speed_txtPrint.Size = new System.Drawing.Size(48, 29);
            this.Speed_txtPrint.TabIndex = 18;
            this.Speed_txtPrint.Tag = "10_300";
            this.Speed_txtPrint.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Speed_txtPrint.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Speed_txtPrint.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Speed_txtPrint.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Speed_txtPrint.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_SpeedRetract
            // 
            this.lblExpert_SpeedRetract.AutoSize = true;
            this.lblExpert_SpeedRetract.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_SpeedRetract.ForeColor = System.Drawing.Color.White;
            this.lblExpert_SpeedRetract.Location = new System.Drawing.Point(5, 151);
            this.lblExpert_SpeedRetract.Name = "lblExpert_SpeedRetract";
            this.lblExpert_SpeedRetract.Size = new System.Drawing.Size(113, 20);
            this.lblExpert_SpeedRetract.TabIndex = 136;
            this.lblExpert_SpeedRetract.Text = "Retract Speed";
            // 
            // lblExpert_SpeedInfill
            // 
            this.lblExpert_SpeedInfill.AutoSize = true;
            this.lblExpert_SpeedInfill.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_SpeedInfill.ForeColor = System.Drawing.Color.White;
            this.lblExpert_SpeedInfill.Location = new System.Drawing.Point(5, 127);
            this.lblExpert_SpeedInfill.Name = "lblExpert_SpeedInfill";
            this.lblExpert_SpeedInfill.Size = new System.Drawing.Size(88, 20);
            this.lblExpert_SpeedInfill.TabIndex = 138;
            this.lblExpert_SpeedInfill.Text = "Infill Speed";
            // 
            // lblExpert_SpeedOuter
            // 
            this.lblExpert_SpeedOuter.AutoSize = true;
            this.lblExpert_SpeedOuter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_SpeedOuter.ForeColor = System.Drawing.Color.White;
            this.lblExpert_SpeedOuter.Location = new System.Drawing.Point(5, 79);
            this.lblExpert_SpeedOuter.Name = "lblExpert_SpeedOuter";
            this.lblExpert_SpeedOuter.Size = new System.Drawing.Size(130, 20);
            this.lblExpert_SpeedOuter.TabIndex = 137;
            this.lblExpert_SpeedOuter.Text = "Outer wall Speed";
            // 
            // lblExpert_SpeedTravel
            // 
            this.lblExpert_SpeedTravel.AutoSize = true;
            this.lblExpert_SpeedTravel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_SpeedTravel.ForeColor = System.Drawing.Color.White;
            this.lblExpert_SpeedTravel.Location = new System.Drawing.Point(5, 31);
            this.lblExpert_SpeedTravel.Name = "lblExpert_SpeedTravel";
            this.lblExpert_SpeedTravel.Size = new System.Drawing.Size(102, 20);
            this.lblExpert_SpeedTravel.TabIndex = 139;
            this.lblExpert_SpeedTravel.Text = "Travel Speed";
            // 
            // lblExpert_SpeedBottom
            // 
            this.lblExpert_SpeedBottom.AutoSize = true;
            this.lblExpert_SpeedBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_SpeedBottom.ForeColor = System.Drawing.Color.White;
            this.lblExpert_SpeedBottom.Location = new System.Drawing.Point(5, 103);
            this.lblExpert_SpeedBottom.Name = "lblExpert_SpeedBottom";
            this.lblExpert_SpeedBottom.Size = new System.Drawing.Size(149, 20);
            this.lblExpert_SpeedBottom.TabIndex = 141;
            this.lblExpert_SpeedBottom.Text = "Bottom layer Speed";
            // 
            // lblExpert_SpeedInner
            // 
            this.lblExpert_SpeedInner.AutoSize = true;
            this.lblExpert_SpeedInner.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_SpeedInner.ForeColor = System.Drawing.Color.White;
            this.lblExpert_SpeedInner.Location = new System.Drawing.Point(5, 55);
            this.lblExpert_SpeedInner.Name = "lblExpert_SpeedInner";
            this.lblExpert_SpeedInner.Size = new System.Drawing.Size(127, 20);
            this.lblExpert_SpeedInner.TabIndex = 142;
            this.lblExpert_SpeedInner.Text = "Inner wall Speed";
            // 
            // lblExpert_SpeedPrint
            // 
            this.lblExpert_SpeedPrint.AutoSize = true;
            this.lblExpert_SpeedPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_SpeedPrint.ForeColor = System.Drawing.Color.White;
            this.lblExpert_SpeedPrint.Location = new System.Drawing.Point(5, 7);
            this.lblExpert_SpeedPrint.Name = "lblExpert_SpeedPrint";
            this.lblExpert_SpeedPrint.Size = new System.Drawing.Size(92, 20);
            this.lblExpert_SpeedPrint.TabIndex = 140;
            this.lblExpert_SpeedPrint.Text = "Print Speed";
            // 
            // Machine_cmbModel
            // 
            this.Machine_cmbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Machine_cmbModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Machine_cmbModel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Machine_cmbModel.FormattingEnabled = true;
            this.Machine_cmbModel.Items.AddRange(new object[] {
            "3DP-110F"});
            this.Machine_cmbModel.Location = new System.Drawing.Point(113, 6);
            this.Machine_cmbModel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Machine_cmbModel.Name = "Machine_cmbModel";
            this.Machine_cmbModel.Size = new System.Drawing.Size(95, 28);
            this.Machine_cmbModel.TabIndex = 90;
            this.Machine_cmbModel.SelectionChangeCommitted += new System.EventHandler(this.Machine_cmbModel_SelectionChangeCommitted);
            this.Machine_cmbModel.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Machine_cmbModel.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblPrinter_Model
            // 
            this.lblPrinter_Model.AutoSize = true;
            this.lblPrinter_Model.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblPrinter_Model.ForeColor = System.Drawing.Color.White;
            this.lblPrinter_Model.Location = new System.Drawing.Point(5, 10);
            this.lblPrinter_Model.Name = "lblPrinter_Model";
            this.lblPrinter_Model.Size = new System.Drawing.Size(52, 20);
            this.lblPrinter_Model.TabIndex = 177;
            this.lblPrinter_Model.Text = "Model";
            // 
            // Machine_txtNozzleSize
            // 
            this.Machine_txtNozzleSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Machine_txtNozzleSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Machine_txtNozzleSize.Location = new System.Drawing.Point(160, 66);
            this.Machine_txtNozzleSize.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Machine_txtNozzleSize.Name = "Machine_txtNozzleSize";
            this.Machine_txtNozzleSize.Size = new System.Drawing.Size(48, 26);
            this.Machine_txtNozzleSize.TabIndex = 0;
            this.Machine_txtNozzleSize.Tag = "0.15_1";
            this.Machine_txtNozzleSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Machine_txtNozzleSize.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Machine_txtNozzleSize.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Machine_txtNozzleSize.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Machine_txtNozzleSize.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblPrinter_NozzleSize
            // 
            this.lblPrinter_NozzleSize.AutoSize = true;
            this.lblPrinter_NozzleSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblPrinter_NozzleSize.ForeColor = System.Drawing.Color.White;
            this.lblPrinter_NozzleSize.Location = new System.Drawing.Point(5, 70);
            this.lblPrinter_NozzleSize.Name = "lblPrinter_NozzleSize";
            this.lblPrinter_NozzleSize.Size = new System.Drawing.Size(92, 20);
            this.lblPrinter_NozzleSize.TabIndex = 171;
            this.lblPrinter_NozzleSize.Text = "Nozzle Size";
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label90.ForeColor = System.Drawing.Color.White;
            this.label90.Location = new System.Drawing.Point(208, 73);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(35, 20);
            this.label90.TabIndex = 186;
            this.label90.Text = "mm";
            // 
            // m_ExpertPnlCool
            // 
            this.m_ExpertPnlCool.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.m_ExpertPnlCool.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_ExpertPnlCool.Controls.Add(this.Cool_txtMinimalTime);
            this.m_ExpertPnlCool.Controls.Add(this.Cool_txtMaxSpeed);
            this.m_ExpertPnlCool.Controls.Add(this.Cool_txtMinSpeed);
            this.m_ExpertPnlCool.Controls.Add(this.lblExpert_CoolMinimalTime);
            this.m_ExpertPnlCool.Controls.Add(this.lblExpert_CoolMaxSpeed);
            this.m_ExpertPnlCool.Controls.Add(this.label12);
            this.m_ExpertPnlCool.Controls.Add(this.lblExpert_CoolMinSpeed);
            this.m_ExpertPnlCool.Controls.Add(this.label106);
            this.m_ExpertPnlCool.Controls.Add(this.label105);
            this.m_ExpertPnlCool.Controls.Add(this.Cool_txtTurnonHeight);
            this.m_ExpertPnlCool.Controls.Add(this.lblExpert_CoolOnHeight);
            this.m_ExpertPnlCool.Controls.Add(this.Cool_chkHeadLift);
            this.m_ExpertPnlCool.Controls.Add(this.lblExpert_CoolHeadLift);
            this.m_ExpertPnlCool.Controls.Add(this.label95);
            this.m_ExpertPnlCool.Location = new System.Drawing.Point(575, 433);
            this.m_ExpertPnlCool.Name = "m_ExpertPnlCool";
            this.m_ExpertPnlCool.Size = new System.Drawing.Size(236, 136);
            this.m_ExpertPnlCool.TabIndex = 186;
            this.m_ExpertPnlCool.MouseEnter += new System.EventHandler(this.PnlOnMouseEnter);
            this.m_ExpertPnlCool.MouseLeave += new System.EventHandler(this.PnlOnMouseLeave);
            // 
            // Cool_txtMinimalTime
            // 
            this.Cool_txtMinimalTime.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Cool_txtMinimalTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Cool_txtMinimalTime.Location = new System.Drawing.Point(150, 99);
            this.Cool_txtMinimalTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Cool_txtMinimalTime.Name = "Cool_txtMinimalTime";
            this.Cool_txtMinimalTime.Size = new System.Drawing.Size(48, 29);
            this.Cool_txtMinimalTime.TabIndex = 32;
            this.Cool_txtMinimalTime.Tag = "1_100";
            this.Cool_txtMinimalTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Cool_txtMinimalTime.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Cool_txtMinimalTime.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Cool_txtMinimalTime.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Cool_txtMinimalTime.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // Cool_txtMaxSpeed
            // 
            this.Cool_txtMaxSpeed.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Cool_txtMaxSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Cool_txtMaxSpeed.Location = new System.Drawing.Point(150, 75);
            this.Cool_txtMaxSpeed.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Cool_txtMaxSpeed.Name = "Cool_txtMaxSpeed";
            this.Cool_txtMaxSpeed.Size = new System.Drawing.Size(48, 29);
            this.Cool_txtMaxSpeed.TabIndex = 31;
            this.Cool_txtMaxSpeed.Tag = "10_100";
            this.Cool_txtMaxSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Cool_txtMaxSpeed.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Cool_txtMaxSpeed.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Cool_txtMaxSpeed.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Cool_txtMaxSpeed.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // Cool_txtMinSpeed
            // 
            this.Cool_txtMinSpeed.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Cool_txtMinSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Cool_txtMinSpeed.Location = new System.Drawing.Point(150, 51);
            this.Cool_txtMinSpeed.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Cool_txtMinSpeed.Name = "Cool_txtMinSpeed";
            this.Cool_txtMinSpeed.Size = new System.Drawing.Size(48, 29);
            this.Cool_txtMinSpeed.TabIndex = 30;
            this.Cool_txtMinSpeed.Tag = "10_100";
            this.Cool_txtMinSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Cool_txtMinSpeed.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Cool_txtMinSpeed.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Cool_txtMinSpeed.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Cool_txtMinSpeed.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_CoolMinimalTime
            // 
            this.lblExpert_CoolMinimalTime.AutoSize = true;
            this.lblExpert_CoolMinimalTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_CoolMinimalTime.ForeColor = System.Drawing.Color.White;
            this.lblExpert_CoolMinimalTime.Location = new System.Drawing.Point(5, 103);
            this.lblExpert_CoolMinimalTime.Name = "lblExpert_CoolMinimalTime";
            this.lblExpert_CoolMinimalTime.Size = new System.Drawing.Size(133, 20);
            this.lblExpert_CoolMinimalTime.TabIndex = 183;
            this.lblExpert_CoolMinimalTime.Text = "Minimal layer time";
            // 
            // lblExpert_CoolMaxSpeed
            // 
            this.lblExpert_CoolMaxSpeed.AutoSize = true;
            this.lblExpert_CoolMaxSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_CoolMaxSpeed.ForeColor = System.Drawing.Color.White;
            this.lblExpert_CoolMaxSpeed.Location = new System.Drawing.Point(5, 79);
            this.lblExpert_CoolMaxSpeed.Name = "lblExpert_CoolMaxSpeed";
            this.lblExpert_CoolMaxSpeed.Size = new System.Drawing.Size(118, 20);
            this.lblExpert_CoolMaxSpeed.TabIndex = 183;
            this.lblExpert_CoolMaxSpeed.Text = "Fan max speed";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(199, 107);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(34, 20);
            this.label12.TabIndex = 182;
            this.label12.Text = "sec";
            // 
            // lblExpert_CoolMinSpeed
            // 
            this.lblExpert_CoolMinSpeed.AutoSize = true;
            this.lblExpert_CoolMinSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_CoolMinSpeed.ForeColor = System.Drawing.Color.White;
            this.lblExpert_CoolMinSpeed.Location = new System.Drawing.Point(5, 55);
            this.lblExpert_CoolMinSpeed.Name = "lblExpert_CoolMinSpeed";
            this.lblExpert_CoolMinSpeed.Size = new System.Drawing.Size(114, 20);
            this.lblExpert_CoolMinSpeed.TabIndex = 184;
            this.lblExpert_CoolMinSpeed.Text = "Fan min speed";
            // 
            // label106
            // 
            this.label106.AutoSize = true;
            this.label106.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label106.ForeColor = System.Drawing.Color.White;
            this.label106.Location = new System.Drawing.Point(199, 83);
            this.label106.Name = "label106";
            this.label106.Size = new System.Drawing.Size(23, 20);
            this.label106.TabIndex = 182;
            this.label106.Text = "%";
            // 
            // label105
            // 
            this.label105.AutoSize = true;
            this.label105.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label105.ForeColor = System.Drawing.Color.White;
            this.label105.Location = new System.Drawing.Point(199, 59);
            this.label105.Name = "label105";
            this.label105.Size = new System.Drawing.Size(23, 20);
            this.label105.TabIndex = 182;
            this.label105.Text = "%";
            // 
            // Cool_txtTurnonHeight
            // 
            this.Cool_txtTurnonHeight.Font = new System.Drawing.Font("Malgun Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Cool_txtTurnonHeight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(31)))), ((int)(((byte)(32)))));
            this.Cool_txtTurnonHeight.Location = new System.Drawing.Point(150, 27);
            this.Cool_txtTurnonHeight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Cool_txtTurnonHeight.Name = "Cool_txtTurnonHeight";
            this.Cool_txtTurnonHeight.Size = new System.Drawing.Size(48, 29);
            this.Cool_txtTurnonHeight.TabIndex = 29;
            this.Cool_txtTurnonHeight.Tag = "0_180";
            this.Cool_txtTurnonHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Cool_txtTurnonHeight.Click += new System.EventHandler(this.Filament_txtLeftTemperature_Click);
            this.Cool_txtTurnonHeight.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Filament_txtLeftTemperature_KeyUp);
            this.Cool_txtTurnonHeight.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Cool_txtTurnonHeight.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_CoolOnHeight
            // 
            this.lblExpert_CoolOnHeight.AutoSize = true;
            this.lblExpert_CoolOnHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_CoolOnHeight.ForeColor = System.Drawing.Color.White;
            this.lblExpert_CoolOnHeight.Location = new System.Drawing.Point(5, 31);
            this.lblExpert_CoolOnHeight.Name = "lblExpert_CoolOnHeight";
            this.lblExpert_CoolOnHeight.Size = new System.Drawing.Size(107, 20);
            this.lblExpert_CoolOnHeight.TabIndex = 180;
            this.lblExpert_CoolOnHeight.Text = "Fan on height";
            // 
            // Cool_chkHeadLift
            // 
            this.Cool_chkHeadLift.AutoSize = true;
            this.Cool_chkHeadLift.Location = new System.Drawing.Point(185, 9);
            this.Cool_chkHeadLift.Name = "Cool_chkHeadLift";
            this.Cool_chkHeadLift.Size = new System.Drawing.Size(22, 21);
            this.Cool_chkHeadLift.TabIndex = 100;
            this.Cool_chkHeadLift.UseVisualStyleBackColor = true;
            this.Cool_chkHeadLift.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Cool_chkHeadLift_MouseClick);
            this.Cool_chkHeadLift.MouseLeave += new System.EventHandler(this.Filament_txtLeftTemperature_MouseLeave);
            this.Cool_chkHeadLift.MouseHover += new System.EventHandler(this.Filament_txtLeftTemperature_MouseHover);
            // 
            // lblExpert_CoolHeadLift
            // 
            this.lblExpert_CoolHeadLift.AutoSize = true;
            this.lblExpert_CoolHeadLift.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblExpert_CoolHeadLift.ForeColor = System.Drawing.Color.White;
            this.lblExpert_CoolHeadLift.Location = new System.Drawing.Point(5, 9);
            this.lblExpert_CoolHeadLift.Name = "lblExpert_CoolHeadLift";
            this.lblExpert_CoolHeadLift.Size = new System.Drawing.Size(81, 20);
            this.lblExpert_CoolHeadLift.TabIndex = 177;
            this.lblExpert_CoolHeadLift.Text = "Cool head";
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label95.ForeColor = System.Drawing.Color.White;
            this.label95.Location = new System.Drawing.Point(199, 35);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(35, 20);
            this.label95.TabIndex = 182;
            this.label95.Text = "mm";
            // 
            // timer1
            // 
            this.timer1.Interval = 3000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // rdbPrintUser
            // 
            this.rdbPrintUser.AutoSize = true;
            this.rdbPrintUser.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.rdbPrintUser.ForeColor = System.Drawing.Color.White;
            this.rdbPrintUser.Location = new System.Drawing.Point(20, 146);
            this.rdbPrintUser.Margin = new System.Windows.Forms.Padding(3, 6, 3, 4);
            this.rdbPrintUser.Name = "rdbPrintUser";
            this.rdbPrintUser.Size = new System.Drawing.Size(133, 29);
            this.rdbPrintUser.TabIndex = 2;
            this.rdbPrintUser.Text = "사용자 설정";
            this.rdbPrintUser.UseVisualStyleBackColor = true;
            this.rdbPrintUser.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintofChecked);
            this.rdbPrintUser.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rdbPrintUser_MouseClick);
            // 
            // m_ProfileList
            // 
            this.m_ProfileList.FormattingEnabled = true;
            this.m_ProfileList.ItemHeight = 25;
            this.m_ProfileList.Location = new System.Drawing.Point(13, 177);
            this.m_ProfileList.Margin = new System.Windows.Forms.Padding(13, 3, 3, 3);
            this.m_ProfileList.Name = "m_ProfileList";
            this.m_ProfileList.Size = new System.Drawing.Size(162, 154);
            this.m_ProfileList.TabIndex = 190;
            this.m_ProfileList.DoubleClick += new System.EventHandler(this.lstProfile_DoubleClick);
            // 
            // tab
            // 
            this.tab.Controls.Add(this.tabMini);
            this.tab.Controls.Add(this.tabExpert);
            this.tab.Font = new System.Drawing.Font("Malgun Gothic", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.tab.ImageList = this.imageList1;
            this.tab.ItemSize = new System.Drawing.Size(195, 35);
            this.tab.Location = new System.Drawing.Point(197, 0);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.ShowToolTips = true;
            this.tab.Size = new System.Drawing.Size(844, 621);
            this.tab.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tab.TabIndex = 191;
            // 
            // tabMini
            // 
            this.tabMini.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.tabMini.Controls.Add(this.pnlBasicCool);
            this.tabMini.Controls.Add(this.lblCoolingTitle_mini);
            this.tabMini.Controls.Add(this.lblInfillTitle_mini);
            this.tabMini.Controls.Add(this.pnlBasicFilament);
            this.tabMini.Controls.Add(this.lblPrintSpeedTitle_mini);
            this.tabMini.Controls.Add(this.pnlBasicBaseStructure);
            this.tabMini.Controls.Add(this.lblFilamentTitle_mini);
            this.tabMini.Controls.Add(this.lblSupportTitle_mini);
            this.tabMini.Controls.Add(this.pnlBasicPrintSpeed);
            this.tabMini.Controls.Add(this.pnlBasicInfill);
            this.tabMini.Controls.Add(this.label55);
            this.tabMini.ImageIndex = 0;
            this.tabMini.Location = new System.Drawing.Point(4, 39);
            this.tabMini.Name = "tabMini";
            this.tabMini.Padding = new System.Windows.Forms.Padding(3);
            this.tabMini.Size = new System.Drawing.Size(836, 578);
            this.tabMini.TabIndex = 3;
            this.tabMini.Text = "기본설정_new";
            // 
            // pnlBasicCool
            // 
            this.pnlBasicCool.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.pnlBasicCool.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBasicCool.Controls.Add(this.radCool_User);
            this.pnlBasicCool.Controls.Add(this.radCool_Fast);
            this.pnlBasicCool.Controls.Add(this.lblFanSpeed_mini);
            this.pnlBasicCool.Controls.Add(this.radCool_Medium);
            this.pnlBasicCool.Controls.Add(this.radCool_Low);
            this.pnlBasicCool.Location = new System.Drawing.Point(300, 215);
            this.pnlBasicCool.Name = "pnlBasicCool";
            this.pnlBasicCool.Size = new System.Drawing.Size(236, 116);
            this.pnlBasicCool.TabIndex = 212;
            this.pnlBasicCool.MouseEnter += new System.EventHandler(this.PnlOnMouseEnter);
            this.pnlBasicCool.MouseLeave += new System.EventHandler(this.PnlOnMouseLeave);
            // 
            // radCool_User
            // 
            this.radCool_User.AutoCheck = false;
            this.radCool_User.AutoSize = true;
            this.radCool_User.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.radCool_User.ForeColor = System.Drawing.Color.White;
            this.radCool_User.Location = new System.Drawing.Point(17, 75);
            this.radCool_User.Margin = new System.Windows.Forms.Padding(3, 6, 3, 4);
            this.radCool_User.Name = "radCool_User";
            this.radCool_User.Size = new System.Drawing.Size(75, 29);
            this.radCool_User.TabIndex = 5;
            this.radCool_User.Text = "User";
            this.radCool_User.UseVisualStyleBackColor = true;
            this.radCool_User.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintofChecked2);
            // 
            // radCool_Fast
            // 
            this.radCool_Fast.AutoSize = true;
            this.radCool_Fast.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.radCool_Fast.ForeColor = System.Drawing.Color.White;
            this.radCool_Fast.Location = new System.Drawing.Point(170, 46);
            this.radCool_Fast.Margin = new System.Windows.Forms.Padding(3, 6, 3, 4);
            this.radCool_Fast.Name = "radCool_Fast";
            this.radCool_Fast.Size = new System.Drawing.Size(71, 29);
            this.radCool_Fast.TabIndex = 5;
            this.radCool_Fast.Text = "Fast";
            this.radCool_Fast.UseVisualStyleBackColor = true;
            this.radCool_Fast.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintofChecked2);
            this.radCool_Fast.MouseClick += new System.Windows.Forms.MouseEventHandler(this.radCool_Fast_MouseClick);
            // 
            // lblFanSpeed_mini
            // 
            this.lblFanSpeed_mini.AutoSize = true;
        }
    }
}
