/*
 * Sets up a fixed-size blue toolbar window for the docking library: no close, minimize or maximize
 * buttons, no icon and no taskbar entry, all applied once by the constructor.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Velvovik.WinFormsUI.Profile;
using WeifenLuo.WinFormsUI.Docking;

namespace Cubicreator.UIs
{
    /// <summary>
    /// Dockable toolbar window that cannot be closed by the user and cannot be docked as a document
    /// tab.
    /// </summary>
    public class HyFrmCubiToolBar : DockContent
    {
        /// <summary>
        /// Stays null because InitializeComponent adds no components, so Dispose skips it.
        /// </summary>
        private IContainer components = null;

        #region Constructors And Destructor
        public HyFrmCubiToolBar()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HyFrmCubiToolBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Blue;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1242, 182);
            this.CloseButton = false;
            this.CloseButtonVisible = false;
            this.DockAreas = ((DockAreas)(((((DockAreas.Float | DockAreas.DockLeft)
                | DockAreas.DockRight)
                | DockAreas.DockTop)
                | DockAreas.DockBottom)));
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCubiToolBar";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
