namespace Cubicreator.UIs
{
    partial class HyFrmFWInstall
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.m_lblStatus = new System.Windows.Forms.Label();
            this.m_prgStatus = new System.Windows.Forms.ProgressBar();
            this.m_btnStart = new Cubicreator.UIs.UIComponents.HyImageButton();
            this.m_lblTargetFile = new System.Windows.Forms.Label();
            this.m_picClose = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.m_picClose)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblStatus
            // 
            this.m_lblStatus.AutoSize = true;
            this.m_lblStatus.Font = new System.Drawing.Font("Malgun Gothic", 10.5F);
            this.m_lblStatus.ForeColor = System.Drawing.Color.Black;
            this.m_lblStatus.Location = new System.Drawing.Point(16, 95);
            this.m_lblStatus.Margin = new System.Windows.Forms.Padding(14, 0, 3, 0);
            this.m_lblStatus.Name = "m_lblStatus";
            this.m_lblStatus.Size = new System.Drawing.Size(56, 19);
            this.m_lblStatus.TabIndex = 0;
            this.m_lblStatus.Text = "Ready...";
            // 
            // m_prgStatus
            // 
            this.m_prgStatus.Location = new System.Drawing.Point(20, 117);
            this.m_prgStatus.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
            this.m_prgStatus.Name = "m_prgStatus";
            this.m_prgStatus.Size = new System.Drawing.Size(411, 16);
            this.m_prgStatus.Step = 1;
            this.m_prgStatus.TabIndex = 1;
            // 
            // m_btnStart
            // 
            this.m_btnStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.m_btnStart.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_btnStart.Font = new System.Drawing.Font("Malgun Gothic", 10.5F);
            this.m_btnStart.Image = null;
            this.m_btnStart.Location = new System.Drawing.Point(336, 83);
            this.m_btnStart.Name = "m_btnStart";
            this.m_btnStart.Size = new System.Drawing.Size(95, 28);
            this.m_btnStart.TabIndex = 2;
            this.m_btnStart.Text = "Start";
            this.m_btnStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // m_lblTargetFile
            // 
            this.m_lblTargetFile.Font = new System.Drawing.Font("Malgun Gothic", 12F);
            this.m_lblTargetFile.ForeColor = System.Drawing.Color.Black;
            this.m_lblTargetFile.Location = new System.Drawing.Point(16, 30);
            this.m_lblTargetFile.Margin = new System.Windows.Forms.Padding(3, 30, 3, 0);
            this.m_lblTargetFile.Name = "m_lblTargetFile";
            this.m_lblTargetFile.Size = new System.Drawing.Size(415, 52);
            this.m_lblTargetFile.TabIndex = 3;
            this.m_lblTargetFile.Text = "File : ";
            // 
            // m_picClose
            // 
            this.m_picClose.Image = global::Cubicreator.Properties.Resources.close_window;
            this.m_picClose.Location = new System.Drawing.Point(433, 2);
            this.m_picClose.Name = "m_picClose";
            this.m_picClose.Size = new System.Drawing.Size(24, 24);
            this.m_picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_picClose.TabIndex = 198;
            this.m_picClose.TabStop = false;
            this.m_picClose.Click += new System.EventHandler(this.m_picClose_Click);
            this.m_picClose.MouseEnter += new System.EventHandler(this.CloseOnMouseEnter);
            this.m_picClose.MouseLeave += new System.EventHandler(this.CloseOnMouseLeave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Malgun Gothic", 13.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label6.Location = new System.Drawing.Point(159, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(157, 25);
            this.label6.TabIndex = 197;
            this.label6.Text = "Firmware update";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(210)))), ((int)(((byte)(211)))));
            this.panel1.Controls.Add(this.m_prgStatus);
            this.panel1.Controls.Add(this.m_lblStatus);
            this.panel1.Controls.Add(this.m_btnStart);
            this.panel1.Controls.Add(this.m_lblTargetFile);
            this.panel1.Location = new System.Drawing.Point(7, 29);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 46, 3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(450, 145);
            this.panel1.TabIndex = 199;
            // 
            // HyFrmFWInstall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(465, 179);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.m_picClose);
            this.Controls.Add(this.label6);
            this.Font = new System.Drawing.Font("Gulim", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HyFrmFWInstall";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Firmware Update";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnClosed);
            this.Shown += new System.EventHandler(this.OnShown);
            ((System.ComponentModel.ISupportInitialize)(this.m_picClose)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label m_lblStatus;
        private System.Windows.Forms.ProgressBar m_prgStatus;
        private Cubicreator.UIs.UIComponents.HyImageButton m_btnStart;
        private System.Windows.Forms.Label m_lblTargetFile;
        private System.Windows.Forms.PictureBox m_picClose;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel1;
    }
}
