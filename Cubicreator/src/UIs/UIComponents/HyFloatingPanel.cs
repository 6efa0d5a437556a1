/*
 * A panel that paints nothing itself and forwards its mouse down, move and up events, in its own
 * client coordinates, to the 2D toolbar implementation as touch events. The constructor fetches
 * that implementation from HyToolBarManager and registers this panel with it through
 * SetDropDownPanel. If that implementation is not a HyToolBarImplement_2D, the `as` cast gives
 * null and the registration call throws. Mouse up and mouse leave both hide the drawing panel;
 * leave refreshes first and sends no UP event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cubicreator.UICore;

namespace Cubicreator.UIs.UIComponents
{
    public class HyFloatingPanel : Panel
    {
        private HyToolBarImplement_2D m_ToolBarImplement;
        public HyFloatingPanel()
        {
            this.InitializeComponent();
            this.InitializeControlStyle();
            // Set after InitializeComponent, so it replaces the Control colour assigned there.
            this.BackColor = Color.Transparent;
            m_ToolBarImplement = HyToolBarManager.GetInstance().GetToolBarImplement() as UICore.HyToolBarImplement_2D;
            m_ToolBarImplement.SetDropDownPanel(this);
        }

        /// <summary>
        /// 初始化控件绘制相关设置
        /// </summary>
        private void InitializeControlStyle()
        {
            // Combined with the empty OnPaintBackground and OnPaint below, the panel draws no
            // pixels of its own.
            this.SetStyle(ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint,
                true);
        }

        /// <summary>
        /// 处理绘制事件，重载背景绘制函数，并什么都不绘制
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
        /// <summary>
        /// 重载绘制函数，以拦截绘制，因为工具栏是通过独立的浮动窗体绘制的
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            m_ToolBarImplement.DoTouchEventSync(HyTouchState.MOVE, e.X, e.Y);
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            m_ToolBarImplement.DoTouchEventSync(HyTouchState.UP, e.X, e.Y);
            // Ends the touch sequence, then hides the drawing panel.
            m_ToolBarImplement.SetDrawingPanelVisible(false);
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
            // The pointer left without a mouse-up, so the toolbar is refreshed and the drawing
            // panel hidden with no UP event sent.
            m_ToolBarImplement.RefreshContent();
            m_ToolBarImplement.SetDrawingPanelVisible(false);
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.SuspendLayout();
            // 
            // FloatingPanel
            // 
            this.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.MouseLeave += new System.EventHandler(this.OnMouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.ResumeLayout(false);

        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            m_ToolBarImplement.DoTouchEventSync(HyTouchState.DOWN, e.X, e.Y);
        }
        #endregion
    }
}
