// Stand-in for a DockPanelSuite 3.x theme package (none is served): the plainest theme that gives
// DockPanel every factory it calls (pane strip, caption, auto-hide strip and window, splitters, dock
// window, drop indicators, outline), painting tabs and captions with the colours of the DockPanelSkin
// the main window builds in InitializeComponent.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class SkinTheme : ThemeBase
    {
        public SkinTheme(DockPanelSkin skin)
        {
            Skin = skin;
            Factory oFactory = new Factory();
            Extender.DockPaneStripFactory = oFactory;
            Extender.DockPaneCaptionFactory = oFactory;
            Extender.AutoHideStripFactory = oFactory;
            Extender.AutoHideWindowFactory = oFactory;
            Extender.DockPaneSplitterControlFactory = oFactory;
            Extender.WindowSplitterControlFactory = oFactory;
            Extender.DockWindowFactory = oFactory;
            Extender.PaneIndicatorFactory = oFactory;
            Extender.PanelIndicatorFactory = oFactory;
            Extender.DockOutlineFactory = oFactory;
            Extender.DockIndicatorFactory = oFactory;
        }

        private static void PaintTab(Graphics g, Font font, Rectangle rc, TabGradient tg, string text, bool vertical)
        {
            using (LinearGradientBrush oBrush = new LinearGradientBrush(rc, tg.StartColor, tg.EndColor, tg.LinearGradientMode))
            {
                g.FillRectangle(oBrush, rc);
            }
            g.DrawRectangle(SystemPens.ControlDark, rc.X, rc.Y, rc.Width - 1, rc.Height - 1);
            using (StringFormat oFormat = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
            using (SolidBrush oText = new SolidBrush(tg.TextColor))
            {
                if (vertical)
                {
                    oFormat.FormatFlags |= StringFormatFlags.DirectionVertical;
                }
                g.DrawString(text, font, oText, new RectangleF(rc.X + 3, rc.Y + 3, rc.Width - 6, rc.Height - 6), oFormat);
            }
        }

        private static int TextLength(IDockContent content, Font font)
        {
            return TextRenderer.MeasureText(content.DockHandler.TabText ?? string.Empty, font).Width + 12;
        }

        private class Factory : DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockPaneCaptionFactory,
            DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
            DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IWindowSplitterControlFactory,
            DockPanelExtender.IDockWindowFactory, DockPanelExtender.IPaneIndicatorFactory,
            DockPanelExtender.IPanelIndicatorFactory, DockPanelExtender.IDockOutlineFactory, DockPanelExtender.IDockIndicatorFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new PaneStrip(pane); }
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new PaneCaption(pane); }
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new AutoHideStrip(panel); }
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new DockPanel.AutoHideWindowControl(panel); }
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
            public SplitterBase CreateSplitterControl(ISplitterHost host) { return new WindowSplitter(host); }
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) { return new PlainDockWindow(dockPanel, dockState); }
            /// <summary>
            /// The theme argument is ignored. Indicators are drawn from system colours in
            /// Indicator.OnPaint, not from the theme's images as in the packaged themes.
            /// </summary>
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new Indicator(DockStyle.None); }
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new Indicator(style); }
            public DockOutlineBase CreateDockOutline() { return new Outline(); }
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler) { return new DockPanel.DockDragHandler.DockIndicator(dockDragHandler); }
        }

        private class PlainDockWindow : DockWindow
        {
            public PlainDockWindow(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState) { }
        }

        private class WindowSplitter : SplitterBase
        {
            private readonly ISplitterHost m_Host;

            public WindowSplitter(ISplitterHost host)
            {
                m_Host = host;
            }

            protected override int SplitterSize
            {
                get { return m_Host.IsDockWindow ? m_Host.DockPanel.Theme.Measures.SplitterSize : m_Host.DockPanel.Theme.Measures.AutoHideSplitterSize; }
            }

            protected override void StartDrag()
            {
                m_Host.DockPanel.BeginDrag((ISplitterDragSource)m_Host, Parent.RectangleToScreen(Bounds));
            }
        }

        /// <summary>
        /// Tabs laid side by side, shrunk evenly when they do not fit; document tabs always show, tool
        /// window tabs only when the pane holds more than one content.
        /// </summary>
        private class PaneStrip : DockPaneStripBase
        {
            public PaneStrip(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            private bool IsDocument { get { return Appearance == DockPane.AppearanceStyle.Document; } }

            protected override int MeasureHeight()
            {
                return (!IsDocument && Tabs.Count <= 1) ? 0 : Font.Height + 8;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                int nTotal = 0;
                foreach (Tab oTab in Tabs)
                {
                    nTotal += TextLength(oTab.Content, Font);
                }
                float fScale = (nTotal > Width && nTotal > 0) ? Width / (float)nTotal : 1f;
                int nX = 0;
                foreach (Tab oTab in Tabs)
                {
                    int nWidth = (int)(TextLength(oTab.Content, Font) * fScale);
                    if (oTab == tab)
                    {
                        return new Rectangle(nX, 0, nWidth, Height);
                    }
                    nX += nWidth;
                }
                return Rectangle.Empty;
            }

            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                {
                    if (GetTabBounds(Tabs[i]).Contains(point))
                    {
                        return i;
                    }
                }
                return -1;
            }

            /// <summary>
            /// Only repaints here. The strip keeps no scroll offset, unlike the packaged
            /// DockPanelSuite strips, which scroll a document tab into view. Tabs here are shrunk
            /// to fit in GetTabBounds instead.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content)
            {
                Invalidate();
            }

            public override GraphicsPath GetOutline(int index)
            {
                GraphicsPath oPath = new GraphicsPath();
                oPath.AddRectangle(DockPane.RectangleToScreen(DockPane.ClientRectangle));
                if (index >= 0 && index < Tabs.Count)
                {
                    oPath.AddRectangle(RectangleToScreen(GetTabBounds(Tabs[index])));
                }
                return oPath;
            }

            protected override void OnRefreshChanges()
            {
                base.OnRefreshChanges();
                Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                DockPanelSkin oSkin = DockPane.DockPanel.Theme.Skin;
                DockPaneStripGradient oGradient = IsDocument ? (DockPaneStripGradient)oSkin.DockPaneStripSkin.DocumentGradient : oSkin.DockPaneStripSkin.ToolWindowGradient;
                using (SolidBrush oBack = new SolidBrush(oGradient.DockStripGradient.StartColor))
                {
                    e.Graphics.FillRectangle(oBack, ClientRectangle);
                }
                foreach (Tab oTab in Tabs)
                {
                    TabGradient oTabGradient = (oTab.Content == DockPane.ActiveContent) ? oGradient.ActiveTabGradient : oGradient.InactiveTabGradient;
                    PaintTab(e.Graphics, Font, GetTabBounds(oTab), oTabGradient, oTab.Content.DockHandler.TabText, false);
                }
            }
        }

        /// <summary>
        /// Tool window title bar with the pane's caption text and a close button.
        /// </summary>
        private class PaneCaption : DockPaneCaptionBase
        {
            /// <summary>
            /// This caption gets only a close button. The packaged DockPanelSuite captions also
            /// carry auto-hide and options buttons.
            /// </summary>
            private readonly Label m_BtnClose = new Label();

            public PaneCaption(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
                m_BtnClose.Text = "x";
                m_BtnClose.TextAlign = ContentAlignment.MiddleCenter;
                m_BtnClose.Dock = DockStyle.Right;
                m_BtnClose.Width = Font.Height + 6;
                m_BtnClose.Click += delegate { DockPane.CloseActiveContent(); };
                Controls.Add(m_BtnClose);
            }

            protected override int MeasureHeight()
            {
                return Font.Height + 6;
            }

            private void UpdateCloseButton()
            {
                IDockContent oContent = DockPane.ActiveContent;
                m_BtnClose.Visible = oContent != null && oContent.DockHandler.CloseButtonVisible;
                m_BtnClose.Enabled = oContent != null && oContent.DockHandler.CloseButton;
            }

            protected override void OnLayout(LayoutEventArgs levent)
            {
                UpdateCloseButton();
                base.OnLayout(levent);
            }

            protected override void OnRefreshChanges()
            {
                base.OnRefreshChanges();
                UpdateCloseButton();
                Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                DockPaneStripToolWindowGradient oGradient = DockPane.DockPanel.Theme.Skin.DockPaneStripSkin.ToolWindowGradient;
                TabGradient oTabGradient = DockPane.IsActivated ? oGradient.ActiveCaptionGradient : oGradient.InactiveCaptionGradient;
                UpdateCloseButton();
                m_BtnClose.ForeColor = oTabGradient.TextColor;
                m_BtnClose.BackColor = oTabGradient.EndColor;
                PaintTab(e.Graphics, Font, ClientRectangle, oTabGradient, DockPane.CaptionText, false);
            }
        }

        /// <summary>
        /// Tabs of auto-hidden contents along the four edges of the panel.
        /// </summary>
        private class AutoHideStrip : AutoHideStripBase
        {
            private static readonly DockState[] SIDES = { DockState.DockTopAutoHide, DockState.DockBottomAutoHide, DockState.DockLeftAutoHide, DockState.DockRightAutoHide };

            private bool m_bHasTabs = true;

            public AutoHideStrip(DockPanel panel) : base(panel)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            /// <summary>
            /// The strip spans the whole panel and relies on its Region to let the panes show through;
            /// Mono does not clip child windows by Region, so the strip is hidden while it has no tabs.
            /// </summary>
            private void UpdateVisible()
            {
                bool bHasTabs = false;
                foreach (DockState eSide in SIDES)
                {
                    bHasTabs |= GetPanes(eSide).Count > 0;
                }
                if (bHasTabs != m_bHasTabs)
                {
                    m_bHasTabs = bHasTabs;
                    Visible = bHasTabs;
                }
            }

            protected override void OnLayout(LayoutEventArgs levent)
            {
                base.OnLayout(levent);
                UpdateVisible();
            }

            protected override void OnRefreshChanges()
            {
                base.OnRefreshChanges();
                UpdateVisible();
            }

            protected override int MeasureHeight()
            {
                return Font.Height + 6;
            }

            private IEnumerable<KeyValuePair<Tab, Rectangle>> LayoutTabs()
            {
                foreach (DockState eSide in SIDES)
                {
                    Rectangle rcStrip = GetTabStripRectangle(eSide);
                    bool bVertical = eSide == DockState.DockLeftAutoHide || eSide == DockState.DockRightAutoHide;
                    int nPos = bVertical ? rcStrip.Top : rcStrip.Left;
                    foreach (Pane oPane in GetPanes(eSide))
                    {
                        foreach (Tab oTab in oPane.AutoHideTabs)
                        {
                            int nLength = TextLength(oTab.Content, Font);
                            yield return new KeyValuePair<Tab, Rectangle>(oTab, bVertical ? new Rectangle(rcStrip.Left, nPos, rcStrip.Width, nLength) : new Rectangle(nPos, rcStrip.Top, nLength, rcStrip.Height));
                            nPos += nLength + 2;
                        }
                    }
                }
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                foreach (KeyValuePair<Tab, Rectangle> oItem in LayoutTabs())
                {
                    if (oItem.Key == tab)
                    {
                        return oItem.Value;
                    }
                }
                return Rectangle.Empty;
            }

            protected override IDockContent HitTest(Point point)
            {
                foreach (KeyValuePair<Tab, Rectangle> oItem in LayoutTabs())
                {
                    if (oItem.Value.Contains(point))
                    {
                        return oItem.Key.Content;
                    }
                }
                return null;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                AutoHideStripSkin oSkin = DockPanel.Theme.Skin.AutoHideStripSkin;
                using (SolidBrush oBack = new SolidBrush(oSkin.DockStripGradient.StartColor))
                {
                    e.Graphics.FillRectangle(oBack, ClientRectangle);
                }
                foreach (KeyValuePair<Tab, Rectangle> oItem in LayoutTabs())
                {
                    PaintTab(e.Graphics, Font, oItem.Value, oSkin.TabGradient, oItem.Key.Content.DockHandler.TabText, oItem.Value.Height > oItem.Value.Width);
                }
            }
        }

        /// <summary>
        /// Drop target shown while dragging: the pane indicator (style None) is a cross of five
        /// zones, a panel indicator a single zone for its own edge.
        /// </summary>
        private class Indicator : Control, DockPanel.IPaneIndicator, DockPanel.IPanelIndicator
        {
            private const int ZONE = 32;
            private static readonly DockStyle[] ZONES = { DockStyle.Top, DockStyle.Left, DockStyle.Fill, DockStyle.Right, DockStyle.Bottom };
            private readonly DockStyle m_Style;
            private DockStyle m_Status = DockStyle.None;

            public Indicator(DockStyle style)
            {
                m_Style = style;
                Size = (style == DockStyle.None) ? new Size(ZONE * 3, ZONE * 3) : new Size(ZONE, ZONE);
                if (style == DockStyle.None)
                {
                    Region = new Region(DisplayingGraphicsPath);
                }
            }

            private Rectangle Zone(DockStyle zone)
            {
                if (m_Style != DockStyle.None)
                {
                    return ClientRectangle;
                }
                switch (zone)
                {
                    case DockStyle.Top: return new Rectangle(ZONE, 0, ZONE, ZONE);
                    case DockStyle.Left: return new Rectangle(0, ZONE, ZONE, ZONE);
                    case DockStyle.Right: return new Rectangle(ZONE * 2, ZONE, ZONE, ZONE);
                    case DockStyle.Bottom: return new Rectangle(ZONE, ZONE * 2, ZONE, ZONE);
                    default: return new Rectangle(ZONE, ZONE, ZONE, ZONE);
                }
            }

            private IEnumerable<DockStyle> Zones
            {
                get { return (m_Style == DockStyle.None) ? ZONES : new DockStyle[] { m_Style }; }
            }

            public GraphicsPath DisplayingGraphicsPath
            {
                get
                {
                    GraphicsPath oPath = new GraphicsPath();
                    foreach (DockStyle eZone in Zones)
                    {
                        oPath.AddRectangle(Zone(eZone));
                    }
                    return oPath;
                }
            }

            public DockStyle Status
            {
                get { return m_Status; }
                set { m_Status = value; Invalidate(); }
            }

            public DockStyle HitTest(Point pt)
            {
                if (!Visible)
                {
                    return DockStyle.None;
                }
                Point ptClient = PointToClient(pt);
                foreach (DockStyle eZone in Zones)
                {
                    if (Zone(eZone).Contains(ptClient))
                    {
                        return eZone;
                    }
                }
                return DockStyle.None;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                foreach (DockStyle eZone in Zones)
                {
                    Rectangle rc = Zone(eZone);
                    e.Graphics.FillRectangle(eZone == m_Status ? SystemBrushes.Highlight : SystemBrushes.Control, rc);
                    e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, rc.X, rc.Y, rc.Width - 1, rc.Height - 1);
                    Rectangle rcMark = Rectangle.Inflate(rc, -8, -8);
                    switch (eZone)
                    {
                        case DockStyle.Top: rcMark.Height /= 3; break;
                        case DockStyle.Bottom: rcMark.Y += rcMark.Height * 2 / 3; rcMark.Height /= 3; break;
                        case DockStyle.Left: rcMark.Width /= 3; break;
                        case DockStyle.Right: rcMark.X += rcMark.Width * 2 / 3; rcMark.Width /= 3; break;
                    }
                    e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, rcMark);
                }
            }
        }

        /// <summary>
        /// Half-transparent box over the area the dragged content would take.
        /// </summary>
        private class Outline : DockOutlineBase
        {
            private readonly DragForm m_Form = new DragForm();

            public Outline()
            {
                m_Form.BackColor = SystemColors.ActiveCaption;
                m_Form.Opacity = 0.5;
            }

            protected override void OnShow()
            {
                Rectangle rc = Rectangle.Empty;
                if (!FloatWindowBounds.IsEmpty)
                {
                    rc = FloatWindowBounds;
                }
                else if (DockTo != null)
                {
                    rc = DockTo.RectangleToScreen(DockTo.ClientRectangle);
                    int nWidth = (DockTo is DockPanel) ? rc.Width / 4 : rc.Width / 2;
                    int nHeight = (DockTo is DockPanel) ? rc.Height / 4 : rc.Height / 2;
                    switch (Dock)
                    {
                        case DockStyle.Left: rc.Width = nWidth; break;
                        case DockStyle.Right: rc.X = rc.Right - nWidth; rc.Width = nWidth; break;
                        case DockStyle.Top: rc.Height = nHeight; break;
                        case DockStyle.Bottom: rc.Y = rc.Bottom - nHeight; rc.Height = nHeight; break;
                    }
                }
                if (rc.IsEmpty)
                {
                    m_Form.Hide();
                    return;
                }
                m_Form.Bounds = rc;
                m_Form.Show(false);
            }

            protected override void OnClose()
            {
                m_Form.Close();
            }
        }
    }
}
