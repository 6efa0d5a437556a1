using System;
using System.Drawing;
using System.Windows.Forms;
using Velvovik.WinFormsUI.Profile;

namespace Cubicreator.UIs.UIComponents
{
    /// <summary>
    /// Value carried in a sub-item's Tag: its runtime type, the value and the column key.
    /// </summary>
    public class ListViewItemData
    {
        public Type m_DataType;
        public object m_Data;
        public string m_strKey;
    }

    /// <summary>
    /// Carries the database index (the item's Tag) of the double-clicked row.
    /// </summary>
    public class HyCustomListItemEArgs : EventArgs
    {
        public HyCustomListItemEArgs(int nDatabaseIndex)
        {
            DatabaseIndex = nDatabaseIndex;
        }

        public int DatabaseIndex { get; private set; }
    }

    /// <summary>
    /// Carries the new sort order of the clicked header and the column index.
    /// </summary>
    public class HyCustomListHeaderClickedEArgs : EventArgs
    {
        public HyCustomListHeaderClickedEArgs(SortingOrder eOrder, int nColumnIndex)
        {
            SortingOrder = eOrder;
            ColumnIndex = nColumnIndex;
        }

        public SortingOrder SortingOrder { get; private set; }
        public int ColumnIndex { get; private set; }
    }

    /// <summary>
    /// Owner-drawn detail list under HyListView's painted header: six columns with the header's
    /// widths, sub-items drawn from their ListViewItemData (images scaled into the cell, text
    /// centered), row height set by the ListViewType.
    /// </summary>
    public class HyCustomListView : ListView
    {
        private static readonly float[] COLUMN_RATIO = { 0.07f, 0.2f, 0.28f, 0.15f, 0.12f, 0.18f };

        public event EventHandler<HyCustomListItemEArgs> ListItemMouseDoubleClicked;

        public HyCustomListView()
        {
            View = View.Details;
            OwnerDraw = true;
            FullRowSelect = true;
            MultiSelect = false;
            HeaderStyle = ColumnHeaderStyle.None;
            BorderStyle = BorderStyle.None;
            BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            ForeColor = Color.White;
            DoubleBuffered = true;
            SmallImageList = new ImageList();
            foreach (float fRatio in COLUMN_RATIO)
            {
                Columns.Add(string.Empty);
            }
            SetListViewType(ListViewType.Normal);
        }

        /// <summary>
        /// Row height: large thumbnails for 5 records a page, normal for 10, detail for 20.
        /// </summary>
        public void SetListViewType(ListViewType type)
        {
            int nRowHeight = 56;
            switch (type)
            {
                case ListViewType.Large_Thumbnail: nRowHeight = 112; break;
                case ListViewType.Detail: nRowHeight = 28; break;
            }
            SmallImageList.ImageSize = new Size(1, nRowHeight);
            Invalidate();
        }

        /// <summary>
        /// Fits the columns into the client width, so no horizontal scroll bar is needed.
        /// </summary>
        public void HideHorizontalScrollBar()
        {
            int nWidth = ClientSize.Width;
            int nUsed = 0;
            for (int i = 0; i < Columns.Count; i++)
            {
                Columns[i].Width = (i == Columns.Count - 1) ? Math.Max(0, nWidth - nUsed) : (int)(nWidth * COLUMN_RATIO[i]);
                nUsed += Columns[i].Width;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            HideHorizontalScrollBar();
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            e.DrawDefault = false;
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            Rectangle rtCell = e.Bounds;
            using (SolidBrush oBack = new SolidBrush(e.Item.Selected ? Color.FromArgb(90, 90, 90) : BackColor))
            {
                e.Graphics.FillRectangle(oBack, rtCell);
            }
            using (Pen oLine = new Pen(Color.FromArgb(101, 101, 101)))
            {
                e.Graphics.DrawLine(oLine, rtCell.Left, rtCell.Bottom - 1, rtCell.Right, rtCell.Bottom - 1);
            }

            ListViewItemData oData = e.SubItem.Tag as ListViewItemData;
            if (oData == null || oData.m_Data == null)
            {
                return;
            }
            rtCell.Inflate(-2, -2);
            Image oImage = oData.m_Data as Image;
            if (oImage != null)
            {
                // Scaled to fit the cell, keeping the aspect ratio, and centered.
                float fScale = Math.Min((float)rtCell.Width / oImage.Width, (float)rtCell.Height / oImage.Height);
                SizeF szImage = new SizeF(oImage.Width * fScale, oImage.Height * fScale);
                e.Graphics.DrawImage(oImage, rtCell.X + (rtCell.Width - szImage.Width) / 2, rtCell.Y + (rtCell.Height - szImage.Height) / 2, szImage.Width, szImage.Height);
            }
            else
            {
                using (StringFormat oFormat = new StringFormat())
                using (SolidBrush oFore = new SolidBrush(ForeColor))
                {
                    oFormat.Alignment = StringAlignment.Center;
                    oFormat.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(oData.m_Data.ToString(), Font, oFore, rtCell, oFormat);
                }
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            ListViewItem oItem = GetItemAt(e.X, e.Y);
            if (oItem != null && ListItemMouseDoubleClicked != null)
            {
                ListItemMouseDoubleClicked(this, new HyCustomListItemEArgs((int)oItem.Tag));
            }
        }
    }
}
