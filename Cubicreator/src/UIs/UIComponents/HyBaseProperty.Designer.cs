namespace Cubicreator.UIs.UIComponents
{
    partial class HyBaseProperty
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_panelTitle = new System.Windows.Forms.Panel();
            this.m_Title = new System.Windows.Forms.Label();
            this.m_ExpenderImage = new System.Windows.Forms.Label();
            this.m_panelTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_panelTitle
            // 
            this.m_panelTitle.Controls.Add(this.m_Title);
            this.m_panelTitle.Controls.Add(this.m_ExpenderImage);
            this.m_panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_panelTitle.Location = new System.Drawing.Point(0, 0);
            this.m_panelTitle.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.m_panelTitle.Name = "m_panelTitle";
            this.m_panelTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.m_panelTitle.Size = new System.Drawing.Size(403, 17);
            this.m_panelTitle.TabIndex = 66;
            // 
            // m_Title
            // 
            this.m_Title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_Title.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 129);
            this.m_Title.ForeColor = System.Drawing.Color.White;
            this.m_Title.Location = new System.Drawing.Point(26, 0);
            this.m_Title.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.m_Title.Name = "m_Title";
            this.m_Title.Size = new System.Drawing.Size(377, 17);
            this.m_Title.TabIndex = 65;
            this.m_Title.Tag = "";
            this.m_Title.Text = "Manual Support";
            this.m_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_ExpenderImage
            // 
            this.m_ExpenderImage.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_ExpenderImage.Font = new System.Drawing.Font("Malgun Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 129);
            this.m_ExpenderImage.ForeColor = System.Drawing.Color.White;
            this.m_ExpenderImage.Image = Cubicreator.Properties.Resources.model_list_spreadout;
            this.m_ExpenderImage.Location = new System.Drawing.Point(10, 0);
            this.m_ExpenderImage.Name = "m_ExpenderImage";
            this.m_ExpenderImage.Size = new System.Drawing.Size(16, 17);
            this.m_ExpenderImage.TabIndex = 64;
            this.m_ExpenderImage.Tag = "";
            this.m_ExpenderImage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_ExpenderImage.Click += new System.EventHandler(this.OnExtendClick);
            this.m_ExpenderImage.MouseEnter += new System.EventHandler(this.OnMouseEnter);
            this.m_ExpenderImage.MouseLeave += new System.EventHandler(this.OnMouseLeave);
            // 
            // HyBaseProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.m_panelTitle);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "HyBaseProperty";
            this.Size = new System.Drawing.Size(403, 427);
            this.Load += new System.EventHandler(this.OnLoad);
            this.Resize += new System.EventHandler(this.OnResize);
            this.m_panelTitle.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel m_panelTitle;
        private System.Windows.Forms.Label m_Title;
        private System.Windows.Forms.Label m_ExpenderImage;
    }
}
