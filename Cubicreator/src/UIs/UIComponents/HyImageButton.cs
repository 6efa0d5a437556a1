/*
 * A button that renders itself into a cached Bitmap the size of the control; OnPaint only copies
 * that bitmap to the screen. RefreshContent draws, in order, a rounded fill, then the text or else
 * the Image, then the outline, using the current colour fields. The mouse handlers change those
 * colours for pressed, hovered and normal states, re-render, then invalidate. The bitmap is
 * created on Resize, so until the first resize to a positive size it is null, RefreshContent
 * returns early and nothing is painted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Cubicreator.ThirdParty.Util;
using Cubicreator.UICore;


namespace Cubicreator.UIs.UIComponents
{
    /// <summary>
    /// 带图像的按钮控件，用于自定义右键菜单的内部实现
    /// </summary>

    public class HyImageButton : UserControl, IButtonControl
    {
        public HyImageButton()
        {
            // Created before InitializeMember because the TextAlign setter called there writes
            // into this StringFormat.
            this.m_StringFormat = new StringFormat();
            this.m_StringFormat.LineAlignment = StringAlignment.Center;
            this.m_StringFormat.Alignment = StringAlignment.Center;
            this.InitializeComponent();
            this.InitializeMember();
            this.InitializeControlStyle();
            // Sets the normal-state colours that the mouse-leave and mouse-up handlers restore.
            this.UpdateTheme();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Re-renders so the font colour switches between the enabled and disabled theme
            // colours.
            RefreshContent();
            base.OnEnabledChanged(e);
        }
        private void InitializeMember()
        {
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.AutoSize = false;
        }

        [Browsable(true), Bindable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            set
            {
                this.m_Text = value;
                // Re-renders the bitmap, then invalidates so the new text shows.
                RefreshContent();
                this.Invalidate();
            }
            get
            {
                return this.m_Text;
            }
        }

        #region BaseClass Override Region

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                using (Graphics g = e.Graphics)
                {
                    if (m_Bitmap != null)
                    {
                        // Drawn at its own size with no scaling; OnResize keeps it equal to the
                        // control size.
                        g.DrawImage(m_Bitmap, 0, 0);
                    }
                }
            }
            catch (Exception ex)//移除控件时会出现异常
            {
                HyTrace.WriteLineError(ex);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        #endregion


        #region private function

        private void RefreshContent()
        {
            // The bitmap only exists after a resize to a positive size.
            if (m_Bitmap == null)
            {
                return;
            }

            if (this.Enabled == true)
            {
                m_FontColor = Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TOOL_BAR_FONT_FOCUSED_COLOR;
            }
            else
            {
                m_FontColor = Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TOOL_BAR_FONT_DISABLED_COLOR;
            }
            using (Graphics g = Graphics.FromImage(m_Bitmap))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // Clears the previous rendering with BackColor, which is Transparent by default.
                g.Clear(this.BackColor);
                // Uses the client size minus 1 so the outline's right and bottom edges fall inside
                // the bitmap.
                using (GraphicsPath path = HyGraphicUtil.RoundedRectangle.Create(this.ClientRectangle.Location.X, this.ClientRectangle.Location.Y, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1))
                {
                    using (Brush brh = new SolidBrush(this.m_ButtonColor))
                    {
                        g.FillPath(brh, path);
                    }

                    // Text takes precedence: the Image is drawn, stretched to the client area,
                    // only when Text is empty.
                    if (!string.IsNullOrEmpty(this.Text))
                    {
                        using (Brush brh = new SolidBrush(this.m_FontColor))
                        {
                            g.DrawString(this.Text, this.Font, brh, this.ClientRectangle, this.m_StringFormat);
                        }
                    }
                    else
                    {
                        if (this.Image != null)
                        {
                            g.DrawImage(this.Image, this.ClientRectangle);
                        }
                    }
                    // The outline is drawn last, over the fill and the content.
                    using (Pen p = new Pen(this.m_RectColor))
                    {
                        g.DrawPath(p, path);
                    }
                }
            }
        }

        #endregion

        private void InitializeControlStyle()
        {
            this.SetStyle(ControlStyles.UserPaint |
                          ControlStyles.ResizeRedraw |
                          ControlStyles.AllPaintingInWmPaint,
                true
            );
        }

        private void UpdateTheme()
        {
            this.m_BackColor = Color.Transparent;
            this.m_FontColor = Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TOOL_BAR_FONT_FOCUSED_COLOR;
            this.m_RectColor = Color.FromArgb(255, 30, 30, 30);
            this.m_ButtonColor = Color.FromArgb(255, 70, 70, 70);
        }

        private void OnResize(object sender, EventArgs e)
        {
            // Skipped for zero size because the Bitmap constructor rejects zero width or height.
            if (this.Width <= 0 || this.Height <= 0)
            {
                return;
            }
            if (m_Bitmap != null)
            {
                // The old bitmap is disposed before it is replaced by one of the new size.
                m_Bitmap.Dispose();
                m_Bitmap = null;
            }
            m_Bitmap = new Bitmap(this.Width, this.Height);
            RefreshContent();
            this.Invalidate();
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            // Pressed look: fill and outline both light grey. m_MoveDirty is set so the next move
            // repaints.
            this.m_RectColor = Color.FromArgb(255, 90, 90, 90);
            this.m_ButtonColor = Color.FromArgb(255, 90, 90, 90);

            RefreshContent();
            this.Invalidate();
            this.m_MoveDirty = true;
        }

        /// <summary>
        /// Limits repaints during mouse moves. It is set on enter and on mouse down and cleared
        /// after the first move, so later moves re-render the bitmap without invalidating.
        /// </summary>
        private bool m_MoveDirty = true;

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // Hover changes only the outline colour. After a press, the fill stays pressed grey
            // until leave or mouse up.
            this.m_RectColor = Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TOOL_BAR_FONT_SELECTED_COLOR;

            RefreshContent();
            if (this.m_MoveDirty)
            {
                this.Invalidate();
            }
            m_MoveDirty = false;
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
            // Restores the same normal colours as UpdateTheme.
            this.m_RectColor = Color.FromArgb(255, 30, 30, 30);
            this.m_ButtonColor = Color.FromArgb(255, 70, 70, 70);

            RefreshContent();
            this.Invalidate();
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            this.m_RectColor = Color.FromArgb(255, 30, 30, 30);
            this.m_ButtonColor = Color.FromArgb(255, 70, 70, 70);
            RefreshContent();
            this.Invalidate();
        }

        #region IButtonControl Members
        private DialogResult m_DialogResult;
        public DialogResult DialogResult
        {
            get { return m_DialogResult; }
            set { m_DialogResult = value; }
        }

        public void NotifyDefault(bool value)
        {

        }

        public void PerformClick()
        {

        }

        #endregion

        /// <summary>
        /// Assigning it does not re-render; it appears at the next RefreshContent, and only when
        /// Text is empty.
        /// </summary>
        public Bitmap Image { get; set; }

        private Bitmap m_Bitmap;
        private Color m_RectColor;
        private Color m_BackColor = Color.Transparent;
        private Color m_ButtonColor;
        private Color m_FontColor;
        private StringFormat m_StringFormat;
        private ContentAlignment m_TextAlign;
        private String m_Text = string.Empty;

        public ContentAlignment TextAlign
        {

            get { return m_TextAlign; }
            set
            {
                // Updates only m_StringFormat. The new alignment shows after the next
                // RefreshContent.
                this.m_TextAlign = value;
                switch (m_TextAlign)
                {
                    case ContentAlignment.BottomCenter:
                        this.m_StringFormat.LineAlignment = StringAlignment.Far;
                        this.m_StringFormat.Alignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.BottomLeft:
                        this.m_StringFormat.LineAlignment = StringAlignment.Far;
                        this.m_StringFormat.Alignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.BottomRight:
                        this.m_StringFormat.LineAlignment = StringAlignment.Far;
                        this.m_StringFormat.Alignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.MiddleCenter:
                        this.m_StringFormat.LineAlignment = StringAlignment.Center;
                        this.m_StringFormat.Alignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.MiddleLeft:
                        this.m_StringFormat.LineAlignment = StringAlignment.Center;
                        this.m_StringFormat.Alignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.MiddleRight:
                        this.m_StringFormat.LineAlignment = StringAlignment.Center;
                        this.m_StringFormat.Alignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.TopCenter:
                        this.m_StringFormat.LineAlignment = StringAlignment.Near;
                        this.m_StringFormat.Alignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.TopLeft:
                        this.m_StringFormat.LineAlignment = StringAlignment.Near;
                        this.m_StringFormat.Alignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.TopRight:
                        this.m_StringFormat.LineAlignment = StringAlignment.Near;
                        this.m_StringFormat.Alignment = StringAlignment.Far;
                        break;
                }
            }
        }

        private void OnMouseEnter(object sender, EventArgs e)
        {
            // Re-arms m_MoveDirty so the first move after entering invalidates and shows the hover
            // outline.
            this.m_MoveDirty = true;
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
            // HyImageButton
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "HyImageButton";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.MouseEnter += new System.EventHandler(this.OnMouseEnter);
            this.MouseLeave += new System.EventHandler(this.OnMouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.Resize += new System.EventHandler(this.OnResize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
