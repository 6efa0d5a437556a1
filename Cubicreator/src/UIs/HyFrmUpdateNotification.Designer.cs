namespace Cubicreator.UIs
{
    partial class HyFrmUpdateNotification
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
            this.lblNewVersionNotification = new System.Windows.Forms.Label();
            this.InfoPanel = new System.Windows.Forms.Panel();
            this.lblUpdateDescription = new System.Windows.Forms.Label();
            this.linkShowDetails = new System.Windows.Forms.LinkLabel();
            this.btnUpgrade = new Cubicreator.UIs.UIComponents.HyImageButton();
            this.m_btnCancel = new Cubicreator.UIs.UIComponents.HyImageButton();
            this.InfoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNewVersionNotification
            // 
            this.lblNewVersionNotification.BackColor = System.Drawing.Color.Transparent;
            this.lblNewVersionNotification.Location = new System.Drawing.Point(19, 10);
            this.lblNewVersionNotification.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.lblNewVersionNotification.Name = "lblNewVersionNotification";
            this.lblNewVersionNotification.Size = new System.Drawing.Size(345, 92);
            this.lblNewVersionNotification.TabIndex = 0;
            this.lblNewVersionNotification.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // InfoPanel
            // 
            this.InfoPanel.Controls.Add(this.linkShowDetails);
            this.InfoPanel.Controls.Add(this.lblUpdateDescription);
            this.InfoPanel.Controls.Add(this.lblNewVersionNotification);
            this.InfoPanel.Controls.Add(this.btnUpgrade);
            this.InfoPanel.Controls.Add(this.m_btnCancel);
            this.InfoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InfoPanel.Location = new System.Drawing.Point(0, 0);
            this.InfoPanel.Name = "InfoPanel";
            this.InfoPanel.Size = new System.Drawing.Size(374, 241);
            this.InfoPanel.TabIndex = 4;
            // 
            // lblUpdateDescription
            // 
            this.lblUpdateDescription.Font = new System.Drawing.Font("Malgun Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 129);
            this.lblUpdateDescription.ForeColor = System.Drawing.Color.White;
            this.lblUpdateDescription.Location = new System.Drawing.Point(19, 130);
            this.lblUpdateDescription.Name = "lblUpdateDescription";
            this.lblUpdateDescription.Size = new System.Drawing.Size(345, 71);
            this.lblUpdateDescription.TabIndex = 4;
            this.lblUpdateDescription.Visible = false;
            // 
            // linkShowDetails
            // 
            this.linkShowDetails.AutoSize = true;
            this.linkShowDetails.Location = new System.Drawing.Point(284, 105);
            this.linkShowDetails.Name = "linkShowDetails";
            this.linkShowDetails.Size = new System.Drawing.Size(75, 15);
            this.linkShowDetails.TabIndex = 5;
            this.linkShowDetails.TabStop = true;
            this.linkShowDetails.Text = "Show details";
            this.linkShowDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkShowDetails_LinkClicked);
            // 
            // btnUpgrade
            // 
            this.btnUpgrade.BackColor = System.Drawing.Color.FromArgb(230, 231, 232);
            this.btnUpgrade.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnUpgrade.Image = null;
            this.btnUpgrade.Location = new System.Drawing.Point(118, 205);
            this.btnUpgrade.Name = "btnUpgrade";
            this.btnUpgrade.Size = new System.Drawing.Size(78, 30);
            this.btnUpgrade.TabIndex = 3;
            this.btnUpgrade.Text = "Update";
            this.btnUpgrade.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpgrade.Click += new System.EventHandler(this.btnUpgrade_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.BackColor = System.Drawing.Color.FromArgb(230, 231, 232);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_btnCancel.Image = null;
            this.m_btnCancel.Location = new System.Drawing.Point(204, 205);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(78, 30);
            this.m_btnCancel.TabIndex = 3;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // HyFrmUpdateNotification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 241);
            this.Controls.Add(this.InfoPanel);
            this.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 129);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HyFrmUpdateNotification";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cubicreator - Information";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.HyFrmUpdateNotification_Load);
            this.InfoPanel.ResumeLayout(false);
            this.InfoPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblNewVersionNotification;
        private Cubicreator.UIs.UIComponents.HyImageButton m_btnCancel;
        private System.Windows.Forms.Panel InfoPanel;
        private Cubicreator.UIs.UIComponents.HyImageButton btnUpgrade;
        private System.Windows.Forms.Label lblUpdateDescription;
        private System.Windows.Forms.LinkLabel linkShowDetails;
    }
}
