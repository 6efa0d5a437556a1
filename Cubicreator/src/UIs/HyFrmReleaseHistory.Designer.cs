namespace Cubicreator.UIs
{
    partial class HyFrmReleaseHistory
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
            this.pnlReleaseHistory = new System.Windows.Forms.Panel();
            this.VersionInfoViewer = new Cubicreator.UIs.UIComponents.HyExpandableViewer();
            this.lblReleaseHistoryTitle = new System.Windows.Forms.Label();
            this.btnOk = new Cubicreator.UIs.UIComponents.HyImageButton();
            this.pnlReleaseHistory.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlReleaseHistory
            // 
            this.pnlReleaseHistory.Controls.Add(this.VersionInfoViewer);
            this.pnlReleaseHistory.Controls.Add(this.lblReleaseHistoryTitle);
            this.pnlReleaseHistory.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlReleaseHistory.Location = new System.Drawing.Point(0, 0);
            this.pnlReleaseHistory.Name = "pnlReleaseHistory";
            this.pnlReleaseHistory.Size = new System.Drawing.Size(425, 275);
            this.pnlReleaseHistory.TabIndex = 0;
            // 
            // VersionInfoViewer
            // 
            this.VersionInfoViewer.BorderColor = System.Drawing.Color.Empty;
            this.VersionInfoViewer.BorderPadding = new System.Windows.Forms.Padding(0);
            this.VersionInfoViewer.BorderRoundRadius = 3F;
            this.VersionInfoViewer.BorderShape = Cubicreator.UIs.UIComponents.HyExpandableViewer.HyBorderShape.RoundedRectangle;
            this.VersionInfoViewer.ButtonRoundRadius = 3F;
            this.VersionInfoViewer.ButtonSize = new System.Drawing.Size(14, 14);
            this.VersionInfoViewer.ButtonStyle = Cubicreator.UIs.UIComponents.HyExpandableViewer.HyButtonStyle.PlusIcon;
            this.VersionInfoViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VersionInfoViewer.FocusedButtonColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.VersionInfoViewer.IsExpanded = false;
            this.VersionInfoViewer.Location = new System.Drawing.Point(0, 48);
            this.VersionInfoViewer.Margin = new System.Windows.Forms.Padding(0);
            this.VersionInfoViewer.Name = "VersionInfoViewer";
            this.VersionInfoViewer.Padding = new System.Windows.Forms.Padding(5, 5, 5, 10);
            this.VersionInfoViewer.Size = new System.Drawing.Size(425, 227);
            this.VersionInfoViewer.SplitterColor = System.Drawing.Color.Gray;
            this.VersionInfoViewer.SplitterLineThickness = 1F;
            this.VersionInfoViewer.TabIndex = 2;
            this.VersionInfoViewer.Text = null;
            this.VersionInfoViewer.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.VersionInfoViewer.TextPadding = new System.Windows.Forms.Padding(10);
            this.VersionInfoViewer.ExpandButtonClicked += new System.EventHandler<Cubicreator.UIs.UIComponents.ExpandButtonClickedArgs>(this.VersionInfoViewer_ExpandButtonClicked);
            // 
            // lblReleaseHistoryTitle
            // 
            this.lblReleaseHistoryTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblReleaseHistoryTitle.Font = new System.Drawing.Font("Gulim", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblReleaseHistoryTitle.Location = new System.Drawing.Point(0, 0);
            this.lblReleaseHistoryTitle.Name = "lblReleaseHistoryTitle";
            this.lblReleaseHistoryTitle.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblReleaseHistoryTitle.Size = new System.Drawing.Size(425, 48);
            this.lblReleaseHistoryTitle.TabIndex = 1;
            this.lblReleaseHistoryTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.Image = null;
            this.btnOk.Location = new System.Drawing.Point(308, 281);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(73, 33);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // HyFrmReleaseHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(425, 328);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.pnlReleaseHistory);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HyFrmReleaseHistory";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.HyFrmReleaseHistory_Load);
            this.pnlReleaseHistory.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlReleaseHistory;
        private Cubicreator.UIs.UIComponents.HyImageButton btnOk;
        private System.Windows.Forms.Label lblReleaseHistoryTitle;
        private Cubicreator.UIs.UIComponents.HyExpandableViewer VersionInfoViewer;
    }
}
