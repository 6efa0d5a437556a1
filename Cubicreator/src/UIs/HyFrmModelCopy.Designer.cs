namespace Cubicreator.UIs
{
    partial class HyFrmModelCopy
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HyFrmModelCopy));
            this.labelNumberOfCopies = new System.Windows.Forms.Label();
            this.m_NumberOfCopy = new System.Windows.Forms.NumericUpDown();
            this.m_CheckMirrorCopy = new System.Windows.Forms.CheckBox();
            this.m_CheckMirrorCopy_X = new System.Windows.Forms.CheckBox();
            this.m_CheckMirrorCopy_Y = new System.Windows.Forms.CheckBox();
            this.m_CheckMirrorCopy_Z = new System.Windows.Forms.CheckBox();
            this.m_BtnOk = new Cubicreator.UIs.UIComponents.HyImageButton();
            this.m_BtnCancel = new Cubicreator.UIs.UIComponents.HyImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumberOfCopy)).BeginInit();
            this.SuspendLayout();
            // 
            // labelNumberOfCopies
            // 
            this.labelNumberOfCopies.AutoSize = true;
            this.labelNumberOfCopies.ForeColor = System.Drawing.Color.White;
            this.labelNumberOfCopies.Location = new System.Drawing.Point(43, 36);
            this.labelNumberOfCopies.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelNumberOfCopies.Name = "labelNumberOfCopies";
            this.labelNumberOfCopies.Size = new System.Drawing.Size(158, 18);
            this.labelNumberOfCopies.TabIndex = 0;
            this.labelNumberOfCopies.Text = "Number of copy : ";
            // 
            // m_NumberOfCopy
            // 
            this.m_NumberOfCopy.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_NumberOfCopy.Location = new System.Drawing.Point(211, 28);
            this.m_NumberOfCopy.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_NumberOfCopy.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.m_NumberOfCopy.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_NumberOfCopy.Name = "m_NumberOfCopy";
            this.m_NumberOfCopy.Size = new System.Drawing.Size(84, 31);
            this.m_NumberOfCopy.TabIndex = 1;
            this.m_NumberOfCopy.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_NumberOfCopy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericCopies_KeyDown);
            // 
            // m_CheckMirrorCopy
            // 
            this.m_CheckMirrorCopy.AutoSize = true;
            this.m_CheckMirrorCopy.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_CheckMirrorCopy.ForeColor = System.Drawing.Color.White;
            this.m_CheckMirrorCopy.Location = new System.Drawing.Point(46, 87);
            this.m_CheckMirrorCopy.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_CheckMirrorCopy.Name = "m_CheckMirrorCopy";
            this.m_CheckMirrorCopy.Size = new System.Drawing.Size(136, 29);
            this.m_CheckMirrorCopy.TabIndex = 2;
            this.m_CheckMirrorCopy.Text = "Mirror Copy";
            this.m_CheckMirrorCopy.UseVisualStyleBackColor = true;
            this.m_CheckMirrorCopy.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            // 
            // m_CheckMirrorCopy_X
            // 
            this.m_CheckMirrorCopy_X.AutoSize = true;
            this.m_CheckMirrorCopy_X.Enabled = false;
            this.m_CheckMirrorCopy_X.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_CheckMirrorCopy_X.ForeColor = System.Drawing.Color.White;
            this.m_CheckMirrorCopy_X.Location = new System.Drawing.Point(46, 135);
            this.m_CheckMirrorCopy_X.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_CheckMirrorCopy_X.Name = "m_CheckMirrorCopy_X";
            this.m_CheckMirrorCopy_X.Size = new System.Drawing.Size(87, 29);
            this.m_CheckMirrorCopy_X.TabIndex = 2;
            this.m_CheckMirrorCopy_X.Text = "X Axis";
            this.m_CheckMirrorCopy_X.UseVisualStyleBackColor = true;
            // 
            // m_CheckMirrorCopy_Y
            // 
            this.m_CheckMirrorCopy_Y.AutoSize = true;
            this.m_CheckMirrorCopy_Y.Enabled = false;
            this.m_CheckMirrorCopy_Y.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_CheckMirrorCopy_Y.ForeColor = System.Drawing.Color.White;
            this.m_CheckMirrorCopy_Y.Location = new System.Drawing.Point(46, 168);
            this.m_CheckMirrorCopy_Y.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_CheckMirrorCopy_Y.Name = "m_CheckMirrorCopy_Y";
            this.m_CheckMirrorCopy_Y.Size = new System.Drawing.Size(86, 29);
            this.m_CheckMirrorCopy_Y.TabIndex = 2;
            this.m_CheckMirrorCopy_Y.Text = "Y Axis";
            this.m_CheckMirrorCopy_Y.UseVisualStyleBackColor = true;
            // 
            // m_CheckMirrorCopy_Z
            // 
            this.m_CheckMirrorCopy_Z.AutoSize = true;
            this.m_CheckMirrorCopy_Z.Enabled = false;
            this.m_CheckMirrorCopy_Z.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.m_CheckMirrorCopy_Z.ForeColor = System.Drawing.Color.White;
            this.m_CheckMirrorCopy_Z.Location = new System.Drawing.Point(46, 201);
            this.m_CheckMirrorCopy_Z.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_CheckMirrorCopy_Z.Name = "m_CheckMirrorCopy_Z";
            this.m_CheckMirrorCopy_Z.Size = new System.Drawing.Size(86, 29);
            this.m_CheckMirrorCopy_Z.TabIndex = 2;
            this.m_CheckMirrorCopy_Z.Text = "Z Axis";
            this.m_CheckMirrorCopy_Z.UseVisualStyleBackColor = true;
            // 
            // m_BtnOk
            // 
            this.m_BtnOk.BackColor = System.Drawing.Color.Transparent;
            this.m_BtnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_BtnOk.Image = null;
            this.m_BtnOk.Location = new System.Drawing.Point(53, 267);
            this.m_BtnOk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_BtnOk.Name = "m_BtnOk";
            this.m_BtnOk.Size = new System.Drawing.Size(109, 42);
            this.m_BtnOk.TabIndex = 5;
            this.m_BtnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_BtnOk.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // m_BtnCancel
            // 
            this.m_BtnCancel.BackColor = System.Drawing.Color.Transparent;
            this.m_BtnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_BtnCancel.Image = null;
            this.m_BtnCancel.Location = new System.Drawing.Point(201, 267);
            this.m_BtnCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_BtnCancel.Name = "m_BtnCancel";
            this.m_BtnCancel.Size = new System.Drawing.Size(109, 42);
            this.m_BtnCancel.TabIndex = 5;
            this.m_BtnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_BtnCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // HyFrmModelCopy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.ClientSize = new System.Drawing.Size(356, 332);
            this.Controls.Add(this.m_BtnCancel);
            this.Controls.Add(this.m_BtnOk);
            this.Controls.Add(this.m_CheckMirrorCopy_Z);
            this.Controls.Add(this.m_CheckMirrorCopy_Y);
            this.Controls.Add(this.m_CheckMirrorCopy_X);
            this.Controls.Add(this.m_CheckMirrorCopy);
            this.Controls.Add(this.m_NumberOfCopy);
            this.Controls.Add(this.labelNumberOfCopies);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HyFrmModelCopy";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "3D Model Copy";
            this.Load += new System.EventHandler(this.frm3DCopy_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_NumberOfCopy)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelNumberOfCopies;
        private System.Windows.Forms.NumericUpDown m_NumberOfCopy;
        private System.Windows.Forms.CheckBox m_CheckMirrorCopy;
        private System.Windows.Forms.CheckBox m_CheckMirrorCopy_X;
        private System.Windows.Forms.CheckBox m_CheckMirrorCopy_Y;
        private System.Windows.Forms.CheckBox m_CheckMirrorCopy_Z;
        private Cubicreator.UIs.UIComponents.HyImageButton m_BtnOk;
        private Cubicreator.UIs.UIComponents.HyImageButton m_BtnCancel;
    }
}
