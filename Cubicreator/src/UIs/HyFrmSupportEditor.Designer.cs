using System.Drawing;
using System.Windows.Forms;

namespace Cubicreator.UIs
{
    partial class HyFrmSupportEditor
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
            this.lblSupportType = NewLabel("lblSupportType", "Support type", 12);
            this.m_ComboSupportType = new ComboBox();
            this.lblSupportRatio = NewLabel("lblSupportRatio", "Selecter size", 44);
            this.m_TrackRatio = new TrackBar();
            this.lblSupportAngle = NewLabel("lblSupportAngle", "Overhang angle", 90);
            this.m_NumAngle = NewNumeric("m_NumAngle", 120, 86, 0, 89, 45);
            this.lblSupportRadius = NewLabel("lblSupportRadius", "Radius (top / middle / bottom)", 122);
            this.m_NumRadiusTop = NewNumeric("m_NumRadiusTop", 12, 146, 0.1M, 100, 1);
            this.m_NumRadiusMiddle = NewNumeric("m_NumRadiusMiddle", 92, 146, 0.1M, 100, 2);
            this.m_NumRadiusBottom = NewNumeric("m_NumRadiusBottom", 172, 146, 0.1M, 100, 6);
            this.m_BtnGenerate = NewButton("m_BtnGenerate", "Generate", 12, 184);
            this.m_BtnEdit = NewButton("m_BtnEdit", "Edit", 132, 184);
            this.m_BtnMake = NewButton("m_BtnMake", "Make", 12, 216);
            this.m_BtnClear = NewButton("m_BtnClear", "Clear", 132, 216);
            ((System.ComponentModel.ISupportInitialize)(this.m_TrackRatio)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ComboSupportType
            // 
            this.m_ComboSupportType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_ComboSupportType.Items.AddRange(new object[] { "Guide", "Semi auto", "Everywhere", "Auto" });
            this.m_ComboSupportType.Location = new Point(120, 8);
            this.m_ComboSupportType.Name = "m_ComboSupportType";
            this.m_ComboSupportType.Size = new Size(120, 21);
            this.m_ComboSupportType.SelectedIndexChanged += new System.EventHandler(this.OnSupportTypeChanged);
            // 
            // m_TrackRatio
            // 
            this.m_TrackRatio.Location = new Point(114, 40);
            this.m_TrackRatio.Minimum = 1;
            this.m_TrackRatio.Maximum = 30;
            this.m_TrackRatio.Name = "m_TrackRatio";
            this.m_TrackRatio.Size = new Size(130, 40);
            this.m_TrackRatio.TickFrequency = 5;
            this.m_TrackRatio.Value = 10;
            this.m_TrackRatio.ValueChanged += new System.EventHandler(this.OnRatioChanged);
            this.m_NumAngle.ValueChanged += new System.EventHandler(this.OnAngleChanged);
            this.m_NumRadiusTop.ValueChanged += new System.EventHandler(this.OnRadiusChanged);
            this.m_NumRadiusMiddle.ValueChanged += new System.EventHandler(this.OnRadiusChanged);
            this.m_NumRadiusBottom.ValueChanged += new System.EventHandler(this.OnRadiusChanged);
            this.m_BtnGenerate.Click += new System.EventHandler(this.OnGenerateClick);
            this.m_BtnEdit.Click += new System.EventHandler(this.OnEditClick);
            this.m_BtnMake.Click += new System.EventHandler(this.OnMakeClick);
            this.m_BtnClear.Click += new System.EventHandler(this.OnClearClick);
            // 
            // HyFrmSupportEditor
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(40, 40, 41);
            this.ClientSize = new Size(256, 252);
            this.Controls.AddRange(new Control[] { this.lblSupportType, this.m_ComboSupportType, this.lblSupportRatio, this.m_TrackRatio,
                this.lblSupportAngle, this.m_NumAngle, this.lblSupportRadius, this.m_NumRadiusTop, this.m_NumRadiusMiddle, this.m_NumRadiusBottom,
                this.m_BtnGenerate, this.m_BtnEdit, this.m_BtnMake, this.m_BtnClear });
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HyFrmSupportEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Manual support";
            this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnFormLoaded);
            ((System.ComponentModel.ISupportInitialize)(this.m_TrackRatio)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static Label NewLabel(string strName, string strText, int nY)
        {
            Label oLabel = new Label();
            oLabel.AutoSize = true;
            oLabel.ForeColor = Color.White;
            oLabel.Location = new Point(12, nY);
            oLabel.Name = strName;
            oLabel.Text = strText;
            return oLabel;
        }

        private static NumericUpDown NewNumeric(string strName, int nX, int nY, decimal dMinimum, decimal dMaximum, decimal dValue)
        {
            NumericUpDown oNumeric = new NumericUpDown();
            oNumeric.DecimalPlaces = 1;
            oNumeric.Increment = 0.1M;
            oNumeric.Location = new Point(nX, nY);
            oNumeric.Minimum = dMinimum;
            oNumeric.Maximum = dMaximum;
            oNumeric.Value = dValue;
            oNumeric.Name = strName;
            oNumeric.Size = new Size(72, 21);
            oNumeric.TextAlign = HorizontalAlignment.Right;
            return oNumeric;
        }

        private static Button NewButton(string strName, string strText, int nX, int nY)
        {
            Button oButton = new Button();
            oButton.FlatStyle = FlatStyle.Flat;
            oButton.ForeColor = Color.White;
            oButton.Location = new Point(nX, nY);
            oButton.Name = strName;
            oButton.Size = new Size(112, 26);
            oButton.Text = strText;
            return oButton;
        }

        #endregion

        private Label lblSupportType;
        private ComboBox m_ComboSupportType;
        private Label lblSupportRatio;
        private TrackBar m_TrackRatio;
        private Label lblSupportAngle;
        private NumericUpDown m_NumAngle;
        private Label lblSupportRadius;
        private NumericUpDown m_NumRadiusTop;
        private NumericUpDown m_NumRadiusMiddle;
        private NumericUpDown m_NumRadiusBottom;
        private Button m_BtnGenerate;
        private Button m_BtnEdit;
        private Button m_BtnMake;
        private Button m_BtnClear;
    }
}
