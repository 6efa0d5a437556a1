using Cubicreator.UIs.UIComponents;
using Velvovik.WinFormsUI.Profile;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cubicreator.UIs
{
    public partial class HyFrmModelList
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HyFrmModelList));
            this.m_Content = new System.Windows.Forms.Panel();
            this.m_TransformProperty = new Cubicreator.UIs.UIComponents.HyTransformProperty();
            this.m_SupportProperty = new Cubicreator.UIs.UIComponents.HySupportProperty();
            this.m_PreviewProperty = new Cubicreator.UIs.UIComponents.HyPreviewProperty();
            this.m_ListProperty = new Cubicreator.UIs.UIComponents.HyListProperty();
            this.m_Content.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_Content
            // 
            this.m_Content.AutoSize = true;
            this.m_Content.Controls.Add(this.m_TransformProperty);
            this.m_Content.Controls.Add(this.m_SupportProperty);
            this.m_Content.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_Content.Location = new System.Drawing.Point(3, 593);
            this.m_Content.Name = "m_Content";
            this.m_Content.Size = new System.Drawing.Size(481, 730);
            this.m_Content.TabIndex = 87;
            // 
            // m_TransformProperty
            // 
            this.m_TransformProperty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(41)))));
            this.m_TransformProperty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_TransformProperty.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_TransformProperty.Font = new System.Drawing.Font("Gulim", 9F);
            this.m_TransformProperty.Location = new System.Drawing.Point(0, 445);
            this.m_TransformProperty.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.m_TransformProperty.Name = "m_TransformProperty";
            this.m_TransformProperty.Size = new System.Drawing.Size(481, 285);
            this.m_TransformProperty.SupportExpended = false;
            this.m_TransformProperty.TabIndex = 89;
            this.m_TransformProperty.Title = "Transformation";
            // 
            // m_SupportProperty
            // 
            this.m_SupportProperty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(41)))));
            this.m_SupportProperty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_SupportProperty.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_SupportProperty.Font = new System.Drawing.Font("Gulim", 9F);
            this.m_SupportProperty.Location = new System.Drawing.Point(0, 0);
            this.m_SupportProperty.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.m_SupportProperty.Name = "m_SupportProperty";
            this.m_SupportProperty.Size = new System.Drawing.Size(481, 245);
            this.m_SupportProperty.SupportExpended = false;
            this.m_SupportProperty.TabIndex = 87;
            this.m_SupportProperty.Title = "Manual Support";
            // 
            // m_PreviewProperty
            // 
            this.m_PreviewProperty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(41)))));
            this.m_PreviewProperty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_PreviewProperty.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_PreviewProperty.Location = new System.Drawing.Point(3, 193);
            this.m_PreviewProperty.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.m_PreviewProperty.Name = "m_PreviewProperty";
            this.m_PreviewProperty.Size = new System.Drawing.Size(481, 400);
            this.m_PreviewProperty.SupportExpended = false;
            this.m_PreviewProperty.TabIndex = 1;
            this.m_PreviewProperty.Title = "Model Image";
            // 
            // m_ListProperty
            // 
            this.m_ListProperty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(41)))));
            this.m_ListProperty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_ListProperty.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_ListProperty.Location = new System.Drawing.Point(3, 3);
            this.m_ListProperty.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.m_ListProperty.Name = "m_ListProperty";
            this.m_ListProperty.Size = new System.Drawing.Size(481, 190);
            this.m_ListProperty.SupportExpended = false;
            this.m_ListProperty.TabIndex = 0;
            this.m_ListProperty.Title = "Model Explorer";
            // 
            // HyFrmModelList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(41)))));
            this.ClientSize = new System.Drawing.Size(513, 1066);
            this.Controls.Add(this.m_Content);
            this.Controls.Add(this.m_PreviewProperty);
            this.Controls.Add(this.m_ListProperty);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)));
            this.Font = new System.Drawing.Font("Gulim", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HyFrmModelList";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Model explorer";
            this.Activated += new System.EventHandler(this.OnActivated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmModelProperty_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.Load += new System.EventHandler(this.OnFormLoaded);
            this.Leave += new System.EventHandler(this.OnFocusLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnFormMouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnFormMouseUp);
            this.Resize += new System.EventHandler(this.OnResize);
            this.m_Content.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private HyListProperty m_ListProperty;
        private HyPreviewProperty m_PreviewProperty;
        private Panel m_Content;
        private HyTransformProperty m_TransformProperty;
        private HySupportProperty m_SupportProperty;

    }
}
