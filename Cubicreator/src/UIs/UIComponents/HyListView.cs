/*
 * Builds a list control from a self-drawn header strip docked above an inner HyCustomListView,
 * with six fixed columns whose widths are fractions of the control width. The constructor creates
 * the panel and the list first, then fills m_ColumnDataList. The panel's paint, mouse and resize
 * handlers all read and update that shared list. LoadRowDataItemFromDataTable turns each DataTable
 * row into an item with six sub-items in the same column order, whose values sit in tags rather
 * than text. Double-clicks from the inner list are raised again as this control's own event.
 */
#pragma warning disable 1591

namespace Cubicreator.UIs.UIComponents
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Drawing;
    using Cubicreator.ThirdParty;
    using Velvovik;
    using System.Drawing.Drawing2D;
    using Cubicreator.ThirdParty.Platform;
    using System.Data;
    using Cubicreator.ThirdParty.Util;
    using System.Reflection;
    using System.Collections;

    public class HyListView : UserControl
    {
        #region member value

        /// <summary>
        /// Inner list that shows the rows; SetDefaultLayout creates it and docks it under the
        /// header panel.
        /// </summary>
        HyCustomListView m_listview;

        /// <summary>
        /// Header strip drawn entirely by m_ColumnPanel_Paint; it has no child controls, so clicks
        /// are hit-tested against each column's Bounds.
        /// </summary>
        Panel m_ColumnPanel;

        /// <summary>
        /// One record per header column, in display order; m_ColumnPanel_Resize indexes entries 0
        /// to 5 directly, so it expects exactly six.
        /// </summary>
        List<CustomHeaderData> m_ColumnDataList = new List<CustomHeaderData>();
        /// <summary>
        /// Height in pixels of the header panel, matching the default height of each
        /// CustomHeaderData.
        /// </summary>
        private int m_nColumnHeight = 50;        

        #endregion

        /// <summary>
        /// Drawing and hit-test state for one header cell: its text, rectangle, kind and pressed
        /// flag, plus the current sort order for sortable headers.
        /// </summary>
        public class CustomHeaderData
        {
            string m_strText = string.Empty;
            Rectangle m_rtBounds = new Rectangle();

            CustomHeaderType m_HeaderType;
            object m_Data;

            int m_nHeight = 50;
            int m_nWidth;

            /// <summary>
            /// Set by m_ColumnPanel_MouseDown for the cell under the cursor and cleared for every
            /// cell on mouse up; DrawColumn uses it to pick the darker gradient.
            /// </summary>
            bool m_bIsMouseDownState = false;

            public bool IsMouseDown
            {
                get { return m_bIsMouseDownState; }
                set { m_bIsMouseDownState = value; }
            }

            public int Height
            {
                get { return m_nHeight; }
                set { m_nHeight = value; }
            }

            public int Width
            {
                get { return m_nWidth; }
                set { m_nWidth = value; }
            }

            public Rectangle Bounds
            {
                get { return m_rtBounds; }
                set { m_rtBounds = value; }
            }

            public CustomHeaderType HeaderType
            {
                get { return m_HeaderType; }
                set { m_HeaderType = value; }
            }

            /// <summary>
            /// 승차 연산을 위해서 enum sortingorder로 강제 해줘야함
            /// </summary>
            public object Data
            {
                get { return m_Data; }
                set { m_Data = value; }
            }

            public string Text
            {
                get { return m_strText; }
                set { m_strText = value; }
            }

            /// <summary>
            /// ctor
            /// </summary>
            public CustomHeaderData()
            {

            }

            /// <summary>
            /// ctor
            /// </summary>
            public CustomHeaderData(string strText, CustomHeaderType headerType, object order, int nWidth)
            {
                m_strText = strText;
                m_HeaderType = headerType;
                // A non-null order is cast to SortingOrder, so it must hold a SortingOrder value;
                // null is stored as is and only suits headers that are not Sortable, because the
                // mouse-up and paint code cast Data for Sortable headers.
                if (order != null)
                    m_Data = (SortingOrder)order;
                else
                    m_Data = order;
                m_nWidth = nWidth;
            }
        }



        public HyCustomListView InnerListView
        {
            get { return m_listview; }
            set { m_listview = value; }
        }

        /// <summary>
        /// column header clicked event
        /// </summary>
        public event EventHandler<HyCustomListHeaderClickedEArgs> ColumnHeaderClicked;

        /// <summary>
        /// ListItemMouseDoubleClicked (itemclicked event를 dragdrop에 사용하기 위해 만듬)
        /// </summary>
        public event EventHandler<HyCustomListItemEArgs> ListItemMouseDoubleClicked;

        /// <summary>
        /// window 생성자
        /// </summary>
        public HyListView()
        {
            //init
            InitializeComponent();
            // Reduces flicker on the control's own surface; the header panel gets the same setting
            // through reflection in SetDefaultLayout.
            this.DoubleBuffered = true;

            this.Resize += new EventHandler(HyListView_Resize);

            //make layout
            SetDefaultLayout();

            //make column
            MakeDefaultColumn();
        }

        void HyListView_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// set column text
        /// </summary>
        /// <param name="strColumnName">column name list</param>
        public void SetColumnText(params string[] strColumnName)
        {
            // Texts are applied only when there is exactly one per existing column (six after
            // construction); any other count leaves every header unchanged.
            if (strColumnName.Length != m_ColumnDataList.Count)
                return;

            for (int n = 0; n < strColumnName.Length; n++)
            {
                CustomHeaderData cl = m_ColumnDataList[n];
                cl.Text = strColumnName[n];
            }

            // Repaints the header strip so the new texts appear.
            m_ColumnPanel.Invalidate();
        }

        private void SetDefaultLayout()
        {
            //
            // column panel
            //
            m_ColumnPanel = new Panel();
            m_ColumnPanel.Location = new Point(0, 0);
            // Top docking keeps the panel full width and m_nColumnHeight tall as the control
            // resizes, and each resize raises the panel's Resize event that recomputes column
            // bounds.
            m_ColumnPanel.Dock = DockStyle.Top;
            m_ColumnPanel.Size = new Size(this.Width, m_nColumnHeight);
            m_ColumnPanel.Paint += new PaintEventHandler(m_ColumnPanel_Paint);
            m_ColumnPanel.MouseDown += new MouseEventHandler(m_ColumnPanel_MouseDown);
            m_ColumnPanel.MouseUp += new MouseEventHandler(m_ColumnPanel_MouseUp);
            m_ColumnPanel.Resize += new EventHandler(m_ColumnPanel_Resize);

            // Panel.DoubleBuffered is protected, so it is set through reflection; the strip
            // repaints on every mouse press and release.
            typeof(Panel).InvokeMember("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetProperty, null, m_ColumnPanel, new object[] { true });
            this.Controls.Add(m_ColumnPanel);

            //
            // HyCustomListView
            //
            m_listview = new HyCustomListView();
            // Docking overrides this location; the child order set at the end of this method
            // decides where the list really goes.
            m_listview.Location = new Point(0, m_ColumnPanel.Bottom + 1);
            m_listview.Dock = DockStyle.Top;
            m_listview.Size = new Size(this.Width, this.Height - m_ColumnPanel.Height);
            m_listview.Scrollable = true;
            m_listview.Resize +=new EventHandler(m_listview_Resize);
            // Forwards double-clicks from the inner list to ListItemMouseDoubleClicked.
            m_listview.ListItemMouseDoubleClicked +=new EventHandler<HyCustomListItemEArgs>(m_listview_ListItemMouseDoubleClicked);
            this.Controls.Add(m_listview);

            int nTargetIndex = 0;
            if (this.Controls.Contains(m_listview))
                nTargetIndex = this.Controls.IndexOf(m_listview);
            // WinForms docks child controls from the end of the Controls collection toward the
            // start. Moving the panel to the list's index puts it after the list, so the panel
            // docks first and takes the top edge, and the list docks directly below it.
            this.Controls.SetChildIndex(m_ColumnPanel, nTargetIndex);
        }

        /// <summary>
        /// Recomputes each column's width and left edge from the current control width, keeps each
        /// rectangle's top and height, then repaints. For a width of 528, the truncated widths are
        /// 36, 105, 147, 79, 63 and 95, and the left edges are 0, 36, 141, 288, 367 and 430. That
        /// covers 525 of the 528 pixels, since the fractions sum to 1 but each is truncated.
        /// </summary>
        void m_ColumnPanel_Resize(object sender, EventArgs e)
        {
            int nLeftPos = 0;

            m_ColumnDataList[0].Width = (int)(this.Width * 0.07);
            m_ColumnDataList[0].Bounds = new Rectangle(nLeftPos, m_ColumnDataList[0].Bounds.Top, (int)(this.Width * 0.07), m_ColumnDataList[0].Bounds.Height);
            nLeftPos += m_ColumnDataList[0].Width;

            m_ColumnDataList[1].Width = (int)(this.Width * 0.2);
            m_ColumnDataList[1].Bounds = new Rectangle(nLeftPos, m_ColumnDataList[1].Bounds.Top, (int)(this.Width * 0.2), m_ColumnDataList[1].Bounds.Height);
            nLeftPos += m_ColumnDataList[1].Width;

            m_ColumnDataList[2].Width = (int)(this.Width * 0.28);
            m_ColumnDataList[2].Bounds = new Rectangle(nLeftPos, m_ColumnDataList[2].Bounds.Top, (int)(this.Width * 0.28), m_ColumnDataList[2].Bounds.Height);
            nLeftPos += m_ColumnDataList[2].Width;

            m_ColumnDataList[3].Width = (int)(this.Width * 0.15);
            m_ColumnDataList[3].Bounds = new Rectangle(nLeftPos, m_ColumnDataList[3].Bounds.Top, (int)(this.Width * 0.15), m_ColumnDataList[3].Bounds.Height);
            nLeftPos += m_ColumnDataList[3].Width;

            m_ColumnDataList[4].Width = (int)(this.Width * 0.12);
            m_ColumnDataList[4].Bounds = new Rectangle(nLeftPos, m_ColumnDataList[4].Bounds.Top, (int)(this.Width * 0.12), m_ColumnDataList[4].Bounds.Height);
            nLeftPos += m_ColumnDataList[4].Width;

            m_ColumnDataList[5].Width = (int)(this.Width * 0.18);
            m_ColumnDataList[5].Bounds = new Rectangle(nLeftPos, m_ColumnDataList[5].Bounds.Top, (int)(this.Width * 0.18), m_ColumnDataList[5].Bounds.Height);

            m_ColumnPanel.Invalidate();
        }

        void m_listview_Resize(object sender, EventArgs e)
        {
        }

        void m_listview_ListItemMouseDoubleClicked(object sender, HyCustomListItemEArgs e)
        {
            // Raised only when something is subscribed; this control becomes the sender and the
            // args pass through unchanged.
            if (ListItemMouseDoubleClicked != null)
                ListItemMouseDoubleClicked(this, e);
        }

        /// <summary>
        /// 리스트뷰 방식을 풀로 업/다운 체크한다.
        /// </summary>
        /// <param name="type"></param>
        public void SetListViewType(ListViewType type)
        {
            m_listview.SetListViewType(type);
        }

        /// <summary>
        /// A release completes a header click. Each Sortable header whose bounds contain the
        /// release point flips its order (Ascending becomes Descending, any other value becomes
        /// Ascending) and raises ColumnHeaderClicked with the new order. Then every pressed flag is
        /// cleared and the strip repaints. Only the release point is tested, so pressing on one
        /// header and releasing on another counts as a click on the second. Default headers never
        /// raise the event.
        /// </summary>
        void m_ColumnPanel_MouseUp(object sender, MouseEventArgs e)
        {
            foreach (CustomHeaderData cl in m_ColumnDataList)
            {
                if (cl.Bounds.Contains(e.X, e.Y) && cl.HeaderType == CustomHeaderType.Sortable)
                {
                    if ((SortingOrder)cl.Data == SortingOrder.Ascending)
                        cl.Data = SortingOrder.Descending;
                    else
                        cl.Data = SortingOrder.Ascending;

                    // The second argument is the literal 5, whichever header was clicked.
                    HyCustomListHeaderClickedEArgs arg = new HyCustomListHeaderClickedEArgs((SortingOrder) cl.Data, 5);
                    if (ColumnHeaderClicked != null)
                        ColumnHeaderClicked(this, arg);
                }
                cl.IsMouseDown = false;
            }
            m_ColumnPanel.Invalidate();
        }

        /// <summary>
        /// Marks only the header under the cursor as pressed and clears all the others; a press
        /// outside every header clears them all.
        /// </summary>
        void m_ColumnPanel_MouseDown(object sender, MouseEventArgs e)
        {
            foreach (CustomHeaderData cl in m_ColumnDataList)
            {
                if (cl.Bounds.Contains(e.X, e.Y))
                    cl.IsMouseDown = true;
                else
                    cl.IsMouseDown = false;
            }
            m_ColumnPanel.Invalidate();
        }

        void m_ColumnPanel_Paint(object sender, PaintEventArgs e)
        {
            // Every paint redraws all headers from their stored state; nothing else is kept
            // between paints.
            foreach (CustomHeaderData cl in m_ColumnDataList)
            {
                DrawColumn(cl, e.Graphics);
            }
        }

        /// <summary>
        /// Rebuilds the six columns from scratch. Widths are fractions of the current width, and
        /// each rectangle starts right after the previous one at top 0, using the record's default
        /// height of 50. The cost and time texts contain CRLF, so they draw on two lines.
        /// </summary>
        private void MakeDefaultColumn()
        {
            m_ColumnDataList.Clear();
            int nHeight = this.m_nColumnHeight;
            int nLeftPos = 0;

            CustomHeaderData cl = new CustomHeaderData("no.", CustomHeaderType.Default, null, (int)(this.Width * 0.07));
            cl.Bounds = new Rectangle(nLeftPos, 0, (int)(this.Width * 0.07), cl.Height);
            m_ColumnDataList.Add(cl);
            nLeftPos += cl.Width;
            if (nHeight < cl.Height)
                nHeight = cl.Height;

            cl = new CustomHeaderData("preview", CustomHeaderType.Default, null, (int)(this.Width * 0.2));
            cl.Bounds = new Rectangle(nLeftPos, 0, cl.Width, cl.Height);
            m_ColumnDataList.Add(cl);
            nLeftPos += cl.Width;
            if (nHeight < cl.Height)
                nHeight = cl.Height;

            cl = new CustomHeaderData("name", CustomHeaderType.Default, null, (int)(this.Width * 0.28));
            cl.Bounds = new Rectangle(nLeftPos, 0, cl.Width, cl.Height);
            m_ColumnDataList.Add(cl);
            nLeftPos += cl.Width;
            if (nHeight < cl.Height)
                nHeight = cl.Height;

            cl = new CustomHeaderData("filament\r\ncost", CustomHeaderType.Default, null, (int)(this.Width * 0.15));
            cl.Bounds = new Rectangle(nLeftPos, 0, cl.Width, cl.Height);
            m_ColumnDataList.Add(cl);
            nLeftPos += cl.Width;
            if (nHeight < cl.Height)
                nHeight = cl.Height;

            cl = new CustomHeaderData("elapsed\r\ntime", CustomHeaderType.Default, null, (int)(this.Width * 0.12));
            cl.Bounds = new Rectangle(nLeftPos, 0, cl.Width, cl.Height);
            m_ColumnDataList.Add(cl);
            nLeftPos += cl.Width;
            if (nHeight < cl.Height)
                nHeight = cl.Height;

            // The date header is the only Sortable one, so it is the only header mouse up can
            // toggle; it starts at Descending, so the first click switches it to Ascending.
            cl = new CustomHeaderData("date", CustomHeaderType.Sortable, SortingOrder.Descending, (int)(this.Width * 0.18));
            cl.Bounds = new Rectangle(nLeftPos, 0, cl.Width, cl.Height);
            m_ColumnDataList.Add(cl);
            if (nHeight < cl.Height)
                nHeight = cl.Height;
        }

        /// <summary>
        /// Paints one header cell: a vertical gradient fill (darker while pressed), a light border
        /// on the bottom and right edges, a dark one on the left, and the text centred in both
        /// directions. Sortable headers also get a small triangle just right of the text.
        /// </summary>
        private void DrawColumn(CustomHeaderData cl, Graphics g)
        {
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            StringFormat strFormat = new StringFormat();
            strFormat.LineAlignment = StringAlignment.Center;
            strFormat.Alignment = StringAlignment.Center;
           

            if (cl.IsMouseDown)
            {
                // The gradient runs from y 0 to the cell height; cells start at top 0, so it spans
                // each cell from top to bottom.
                LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, cl.Bounds.Height), Color.FromArgb(116, 116, 116), Color.FromArgb(67, 67, 67));
                g.FillRectangle(brush, cl.Bounds);
            }
            else
            {
                LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, cl.Bounds.Height), Color.FromArgb(163, 163, 163), Color.FromArgb(90, 90, 90));
                g.FillRectangle(brush, cl.Bounds);
            }


            //column 테두리
            Pen border = new Pen(Color.FromArgb(166, 166, 166));
            Pen border2 = new Pen(Color.FromArgb(101, 101, 101));

            // The -1 offsets keep the lines inside the rectangle, because Right and Bottom lie one
            // pixel past the last pixel of the cell.
            g.DrawLines(border, new Point[] { new Point(cl.Bounds.Left, cl.Bounds.Bottom-1),
                                              new Point(cl.Bounds.Right-1, cl.Bounds.Bottom-1),
                                              new Point(cl.Bounds.Right-1, cl.Bounds.Top)});

            // Stops at Bottom-2 so it does not draw over the light bottom line at Bottom-1.
            g.DrawLines(border2, new Point[] { new Point(cl.Bounds.Left, cl.Bounds.Top),
                                              new Point(cl.Bounds.Left, cl.Bounds.Bottom-2) });

            //drwa column text
            g.DrawString(cl.Text, this.Font, Brushes.White, cl.Bounds, strFormat);
            
            //text size측정
            SizeF measutuedsize = this.MeasureTextSize(cl.Text, g);

            // The text is measured with the same Font that DrawString used, so the arrow lines up
            // with the drawn text.
            switch (cl.HeaderType)
            {
                case CustomHeaderType.Default:
                    break;
                case CustomHeaderType.Sortable:
                    {
                        SortingOrder sortingorder = (SortingOrder)cl.Data;

                        if (sortingorder == SortingOrder.Ascending)
                        {
                            // (Width + textWidth) / 2 is the right edge of the centred text,
                            // measured from the cell's left. The arrow spans 3 to 9 pixels past it
                            // and is drawn only if it still fits in the cell. Example: width 95
                            // and text width 30 give 62; since 62 + 9 = 71 < 95, the arrow spans X
                            // + 65 to X + 71.
                            if ((cl.Bounds.Width + (int)measutuedsize.Width) / 2 + 9 < cl.Bounds.Width)
                            {
                                //drwa sort image
                                SolidBrush br = new SolidBrush(Color.FromArgb(84, 84, 84));
                                // For Ascending the flat edge is on top at mid-height minus 3 and
                                // the point is at mid-height plus 3, so the triangle points down.
                                g.FillPolygon(br, new Point[]{new Point(cl.Bounds.X + (cl.Bounds.Width + (int)measutuedsize.Width) / 2+3, cl.Bounds.Height/2-3),
                                                                new Point(cl.Bounds.X + (cl.Bounds.Width + (int)measutuedsize.Width) / 2+9, cl.Bounds.Height/2-3),
                                                                new Point(cl.Bounds.X + (cl.Bounds.Width + (int)measutuedsize.Width) / 2+6, cl.Bounds.Height/2+3)});

                                //drwa sort image
                                g.DrawLine(new Pen(Color.FromArgb(153, 153, 153)), new Point(cl.Bounds.X + (cl.Bounds.Width + (int)measutuedsize.Width) / 2 + 2, cl.Bounds.Height / 2 - 2),
                                                                                   new Point(cl.Bounds.X + (cl.Bounds.Width + (int)measutuedsize.Width) / 2 + 5, cl.Bounds.Height / 2 + 3));
                            }
                        }
                        else
                        {
                            if ((cl.Bounds.Width + (int)measutuedsize.Width) / 2 + 9 < cl.Bounds.Width)
                            {
                                //drwa sort image
                                SolidBrush br = new SolidBrush(Color.FromArgb(84,84,84));
                                // For any other order the flat edge is at mid-height plus 3 and
                                // the point at minus 3, so the triangle points up.
                                g.FillPolygon(br, new Point[]{new Point(cl.Bounds.X + (cl.Bounds.Width + (int)measutuedsize.Width) / 2+3, cl.Bounds.Height/2+3),
                                                                new Point(cl.Bounds.X + (cl.Bounds.Width + (int)measutuedsize.Width) / 2+9, cl.Bounds.Height/2+3),
                                                                new Point(cl.Bounds.X + (cl.Bounds.Width + (int)measutuedsize.Width) / 2+6, cl.Bounds.Height/2-3)});

                                //drwa sort image
                                g.DrawLine(new Pen(Color.FromArgb(153, 153, 153)), new Point(cl.Bounds.X + (cl.Bounds.Width + (int)measutuedsize.Width) / 2 + 7, cl.Bounds.Height / 2 - 2),
                                                                                   new Point(cl.Bounds.X + (cl.Bounds.Width + (int)measutuedsize.Width) / 2 + 9, cl.Bounds.Height / 2 + 2));
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 주어진 문자열을 그리는데 필요한 픽셀 단위의 크기를 반환
        /// </summary>
        /// <param name="strText">아스키 문자열</param>
        /// <returns>문자열이 차지하는 픽셀 </returns>
        private SizeF MeasureTextSize(string strText, Graphics g)
        {
            // MeasureString adds some padding by default, so the width can be a little larger than
            // the visible glyphs; the arrow offset is measured from this padded width.
            return g.MeasureString(strText, Font);
        }

        public void LoadRowDataItemFromDataTable(DataTable dt)
        {
            // Items are cleared first in every case, so an empty table leaves the list empty and
            // only repainted.
            m_listview.Items.Clear();

            if (dt.Rows.Count > 0)
            {
                // BeginUpdate and EndUpdate hold off redraws while rows are added one by one.
                m_listview.BeginUpdate();

                ArrayList arrSubItemList = null;
                ListViewItem item = null;
                DataRow table = null;

                Bitmap image = null;

                string strViewText = string.Empty;
                for (int n = 0; n < dt.Rows.Count; n++)
                {
                    table = dt.Rows[n];
                    // Values are collected in column order (1-based index, preview bitmap, name
                    // block, filament cost, elapsed time, date), because MakeSubItemList assigns
                    // keys by position.
                    arrSubItemList = new ArrayList();                    

                    // index
                    arrSubItemList.Add((n+1).ToString());

                    //thumbnail
					image = (Bitmap) WinUtil.ByteToImage((byte[])table["PrintImage"]);
					// The preview column holds the Bitmap object itself, built from the PrintImage
					// bytes; a DBNull value in that column fails the byte[] cast.
					arrSubItemList.Add(image);

                    //name
                    {
                        // Builds four lines: the model name, a blank line, the material with ", "
                        // and the adhesion when UseRaft is 1 and ", support" when UseSupport is 1,
                        // then the layer thickness to two decimals. Example: material PLA, UseRaft
                        // 0, UseSupport 1 and thickness 0.2 give "PLA, support" and "layer
                        // height:0.20mm".
                        strViewText = string.Format("{0}\r\n\r\n{1}{2}{3}\r\nlayer height:{4:f2}mm",
                                                     Convert.ToString(table["ModelName"]),
                                                     Convert.ToString(table["LeftExtruderMaterial"]),
                                                     Convert.ToInt32(table["UseRaft"]) == 1 ? "," + Convert.ToString(table["PlatfromAdhesion"]) : string.Empty,
                                                     Convert.ToInt32(table["UseSupport"]) == 1 ? ", support" : string.Empty,
                                                     Convert.ToSingle(table["LayerThickness"]));
                        arrSubItemList.Add(strViewText);
                    }
                    //FilamentCost
                    {
                        // Two lines, length in metres and weight in grams, each to two decimals;
                        // for example 3.456 and 10 give "3.46m" and "(10.00g)".
                        strViewText = string.Format("{0:f2}m\r\n({1:f2}g)", Convert.ToSingle(table["MaterialCostLength"]), Convert.ToSingle(table["MaterialCostWeight"]));
                        arrSubItemList.Add(strViewText);
                    }

                    //ElapsedTime
                    {
                        TimeSpan tsElapsed;
                        HyConvert.TryParse(Convert.ToString(table["ElapsedTime"]), out tsElapsed);
                        // Only the Hours (0 to 23) and Minutes parts are shown, zero-padded, so
                        // whole days are not part of the text: 1 day 2 h 5 min shows as 02:05.
                        strViewText = string.Format("{0:d2}:{1:d2}", tsElapsed.Hours, tsElapsed.Minutes);
                        arrSubItemList.Add(strViewText);
                    }

                    //PrintDate
                    {
                        // Date on the first line and 24-hour time on the second.
                        strViewText = string.Format("{0:yyyy-MM-dd\r\nHH:mm}", Convert.ToDateTime(table["PrintDate"]));
                        arrSubItemList.Add(strViewText);
                    }

                    // The second argument is the image key, which is the zero-based row number as
                    // text, while the first sub-item holds the one-based number.
                    item = new ListViewItem(MakeSubItemList(arrSubItemList), n.ToString());
                    // The first table column must convert to int, because it becomes the item's
                    // tag.
                    item.Tag = Convert.ToInt32(table[0]);  //mlData pk
                    m_listview.Items.Add(item);
                }
                m_listview.EndUpdate();
            }            
            m_listview.Invalidate();
        }

        /// <summary>
        /// Wraps each value in a sub-item with empty Text and a Tag holding a ListViewItemData (the
        /// value, its runtime type and a key chosen by position), so the visible content lives only
        /// in the tags. Positions past 5 get no key, and a null entry throws at GetType.
        /// </summary>
        private ListViewItem.ListViewSubItem[] MakeSubItemList(ArrayList arrlist)
        {
            ListViewItem.ListViewSubItem[] arrsubitem = new ListViewItem.ListViewSubItem[arrlist.Count];

            ListViewItem.ListViewSubItem subitem = null;
            ListViewItemData itemData = null;
            for (int n = 0; n < arrlist.Count; n++)
            {
                subitem = new ListViewItem.ListViewSubItem();
                itemData = new ListViewItemData();

                itemData.m_DataType = arrlist[n].GetType();
                itemData.m_Data = arrlist[n];

                switch (n)
                {
                    case 0:
                        itemData.m_strKey = "index";
                        break;
                    case 1:
                        itemData.m_strKey = "preview";
                        break;
                    case 2:
                        itemData.m_strKey = "name";
                        break;
                    case 3:
                        itemData.m_strKey = "filamentcost";
                        break;
                    case 4:
                        itemData.m_strKey = "elapsedtime";
                        break;
                    case 5:
                        itemData.m_strKey = "date";
                        break;
                }
                subitem.Text = "";
                subitem.Tag = itemData;

                arrsubitem[n] = subitem;
            }
            return arrsubitem;
        }

        #region Component Designer generated code

        /// <summary>
        ///필요한 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        ///사용중인 모든 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base call disposes child controls
            // such as the panel and the list.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the designer default size of 528 by 622; the constructor runs this first, so the
        /// initial column widths are computed from this width.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HyListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HyListView";
            this.Size = new System.Drawing.Size(528, 622);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

#pragma warning restore 1591
