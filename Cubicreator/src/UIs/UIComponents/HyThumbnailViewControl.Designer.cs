using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Cubicreator.UIs.UIComponents
{
    public class HyThumbnailViewControl : UserControl
    {
        string m_strDirectory = string.Empty;
        public enum ScrollDirection
        {
            None,
            Horizontal,
            Vertical
        }

        private Color m_BackColor = Color.White;
        private Color m_BorderColor = Color.Black;
        private List<ModelFileObject> m_ModelFileList = new List<ModelFileObject>();
        private ScrollDirection m_ScrollbarDirection = ScrollDirection.Vertical;
        private List<ModelFileObject> m_SelectedItems = new List<ModelFileObject>();


        public HyThumbnailViewControl()
        {
            InitializeComponent();

            this.Scroll += new ScrollEventHandler(ThumbnailViewControl_Scroll);

            this.MouseClick += new MouseEventHandler(ThumbnailViewControl_MouseClick);
            this.MouseDoubleClick += new MouseEventHandler(ThumbnailViewControl_MouseDoubleClick);
            this.KeyDown += new KeyEventHandler(ThumbnailViewControl_KeyDown);

            this.AutoScroll = true;
            this.HScroll = true;
            this.VScroll = true;
        }

        void ThumbnailViewControl_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Left:
                    break;
                case Keys.Up:
                    break;
                case Keys.Right:
                    break;
                case Keys.Down:
                    break;
            }
        }

        void ThumbnailViewControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            m_SelectedItems = new List<ModelFileObject>();
            foreach (ModelFileObject item in m_ModelFileList)
            {
                if (item.IsMouseOnItem(e.X + this.AutoScrollPosition.X, e.Y + Math.Abs(this.AutoScrollPosition.Y)))
                {
                    item.IsSelected = true;
                    m_SelectedItems.Add(item);
                }
                else
                {
                    item.IsSelected = false;
                }
            }

            Invalidate();

            if (m_SelectedItems.Count > 0)
            {
                MouseDoubleClickEventArgs arg = new MouseDoubleClickEventArgs(this, m_SelectedItems);
                if (ItemDoubleClicked != null)
                    ItemDoubleClicked(this, arg);

                Console.WriteLine("Double Clicked :" + m_SelectedItems[0].FileData.FileName);
            }
        }

        void ThumbnailViewControl_MouseClick(object sender, MouseEventArgs e)
        {
            m_SelectedItems = new List<ModelFileObject>();
            foreach (ModelFileObject item in m_ModelFileList)
            {
                if (item.IsMouseOnItem(e.X + this.AutoScrollPosition.X, e.Y + Math.Abs(this.AutoScrollPosition.Y)))
                {
                    item.IsSelected = true;
                    m_SelectedItems.Add(item);
                }
                else
                {
                    item.IsSelected = false;
                }
            }

            Invalidate();

            if (m_SelectedItems.Count > 0)
            {
                MouseClickEventArgs arg = new MouseClickEventArgs(this, m_SelectedItems);
                if (ItemClicked != null)
                    ItemClicked(this, arg);

                Console.WriteLine("Clicked :" + m_SelectedItems[0].FileData.FileName);
            }
        }

        void ThumbnailViewControl_Scroll(object sender, ScrollEventArgs e)
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

        }

        #region Property
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public List<ModelFileObject> SelectedItems
        {
            get { return m_SelectedItems; }
            set { m_SelectedItems = value; }
        }
        public Color BackColor
        {
            get { return m_BackColor; }
            set { m_BackColor = value; }
        }
        public Color BorderColor
        {
            get { return m_BorderColor; }
            set { m_BorderColor = value; }
        }
        public string Directory
        {
            get { return m_strDirectory; }
            set { m_strDirectory = value; }
        }
        public ScrollDirection ScrollbarDirection
        {
            get { return m_ScrollbarDirection; }
            set { m_ScrollbarDirection = value; }
        }
        #endregion

        #region Event Part
        public event EventHandler<MouseClickEventArgs> ItemClicked;
        public event EventHandler<MouseDoubleClickEventArgs> ItemDoubleClicked;
        #endregion

        #region Rendering Part
        private void ThumbnailViewControl_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            e.Graphics.TranslateTransform(this.AutoScrollPosition.X, this.AutoScrollPosition.Y);

            Brush canvasBrush = new SolidBrush(this.BackColor);

            ///
            /// Draw items
            /// 
            int nXPos = 0;
            int nYPos = 0;

            int nItemWidth = 0;
            int nItemHeight = 0;

            foreach (ModelFileObject item in m_ModelFileList)
            {
                nItemWidth = item.ItemRenderOption.ItemWidth;
                nItemHeight = item.ItemRenderOption.ItemHeight;

                if (m_ScrollbarDirection == ScrollDirection.Vertical)
                {
                    item.DrawItem(ref g, nXPos * nItemWidth + this.Padding.Left, nYPos * nItemHeight + this.Padding.Top);
                    nXPos++;
                    if (nXPos * nItemWidth + nItemWidth + this.Padding.Left > this.ClientSize.Width)
                    {
                        nYPos++;
                        nXPos = 0;
                    }
                }
            }

            AutoScrollMinSize = new Size(this.ClientRectangle.Width, (nXPos > 0 ? nYPos + 1 : nYPos) * nItemHeight + this.Padding.Top);
        }

        public void RefreshControl()
        {
            m_ModelFileList = new List<ModelFileObject>();
            ModelFileObject item = null;

            DirectoryInfo di = new DirectoryInfo(m_strDirectory);
            foreach (FileInfo fileItem in di.GetFiles("*.*", SearchOption.TopDirectoryOnly))
            {
                switch (fileItem.Extension.ToLower())
                {
                    case ".stl":
                    case ".obj":
                    case ".hvs":
                        item = new ModelFileObject(fileItem.FullName, false);
                        m_ModelFileList.Add(item);
                        break;
                    default:
                        item = new ModelFileObject(fileItem.FullName, false);
                        m_ModelFileList.Add(item);
                        break;
                }
            }

            foreach (DirectoryInfo diDirectory in di.GetDirectories("*.*", SearchOption.TopDirectoryOnly))
            {
                item = new ModelFileObject(diDirectory.FullName, true);
                m_ModelFileList.Add(item);
            }

            Invalidate();
        }

        #endregion

        #region Component Designer generated code

        #region Variable Define

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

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
            // ThumbnailViewControl
            // 
            this.AutoScroll = true;
            this.DoubleBuffered = true;
            this.Name = "ThumbnailViewControl";
            this.Size = new System.Drawing.Size(692, 470);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ThumbnailViewControl_Paint);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }

    #region Component Classes

    public class RenderingOption
    {
        public enum ICON_SIZE
        {
            SIZE_24 = 24,
            SIZE_36 = 36,
            SIZE_48 = 48,
            SIZE_64 = 64,
            SIZE_128 = 128,
            SIZE_256 = 256
        }
        private ICON_SIZE m_IconSize = ICON_SIZE.SIZE_128;
        private int m_MarginBetweenIconAndText = 5;
        private Font m_TextRenderFont;
        private Color m_TextForeColor = Color.Black;
        private Color m_TextBackColor = Color.Transparent;
        private int m_nTextLabelWidth = 130;
        private int m_nTextLabelHeight = 30;
        private Color m_SelectionColor = Color.FromArgb(100, Color.Navy);

        private int m_nItemWidth = 150;
        private int m_nItemHeight = 180;

        public ICON_SIZE IconSize
        {
            get { return m_IconSize; }
            set { m_IconSize = value; }
        }

        public Color SelectionColor
        {
            get { return m_SelectionColor; }
            set { m_SelectionColor = value; }
        }

        public int MarginBetweenIconAndText
        {
            get { return m_MarginBetweenIconAndText; }
            set { m_MarginBetweenIconAndText = value; }
        }

        public Font TextRenderFont
        {
            get { return m_TextRenderFont; }
            set { m_TextRenderFont = value; }
        }

        public Color TextBackColor
        {
            get { return m_TextBackColor; }
            set { m_TextBackColor = value; }
        }

        public Color TextForeColor
        {
            get { return m_TextForeColor; }
            set { m_TextForeColor = value; }
        }

        public int TextLabelWidth
        {
            get { return m_nTextLabelWidth; }
            set { m_nTextLabelWidth = value; }
        }
        public int TextLabelHeight
        {
            get { return m_nTextLabelHeight; }
            set { m_nTextLabelHeight = value; }
        }

        public int ItemWidth
        {
            get { return m_nItemWidth; }
            set { m_nItemWidth = value; }
        }

        public int ItemHeight
        {
            get { return m_nItemHeight; }
            set { m_nItemHeight = value; }
        }

        public RenderingOption()
        {
            m_TextRenderFont = new Font("Gulim", 8.0f);
        }
    }

    [Serializable]
    public class ModelFileObject
    {
        private ModelFileData m_FileData;
        private bool m_bIsSelected = false;
        private int m_nIndex = 0;
        public int Index
        {
            get { return m_nIndex; }
            set { m_nIndex = value; }
        }

        public Point Location
        {
            get { return m_ptLocation; }
            set
            {
                m_ptLocation = value;
                m_rtClientRectangle = new Rectangle(m_ptLocation.X, m_ptLocation.Y,
                    (int)m_ItemRenderOption.IconSize,
                    (int)m_ItemRenderOption.IconSize + m_ItemRenderOption.TextLabelHeight);
            }
        }
        public Rectangle ClientRectangle
        {
            get { return m_rtClientRectangle; }
            set
            {
                m_rtClientRectangle = value;
                m_ptLocation = new Point(m_rtClientRectangle.X, m_rtClientRectangle.Y);
            }
        }
        private RenderingOption m_ItemRenderOption = new RenderingOption();
        private Rectangle m_rtClientRectangle = new Rectangle();
        private Point m_ptLocation = new Point(0, 0);
        public ModelFileData FileData
        {
            get { return m_FileData; }
            set { m_FileData = value; }
        }
        public bool IsSelected
        {
            get { return m_bIsSelected; }
            set { m_bIsSelected = value; }
        }

        public RenderingOption ItemRenderOption
        {
            get { return m_ItemRenderOption; }
            set { m_ItemRenderOption = value; }
        }
        public ModelFileObject()
        {
            m_FileData = new ModelFileData();
        }

        public ModelFileObject(string strFileName, bool bIsDirectory)
        {
            m_FileData = new ModelFileData(strFileName, (int)m_ItemRenderOption.IconSize, bIsDirectory);
        }

        public void DrawItem(ref Graphics g, int x, int y)
        {
            SetPosition(x, y);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;

            Rectangle sourceRect = new Rectangle(0, 0, m_FileData.ThumbnailImage.Width, m_FileData.ThumbnailImage.Height);
            Rectangle destRect = new Rectangle(x, y, (int)m_ItemRenderOption.IconSize, (int)m_ItemRenderOption.IconSize);
            Rectangle textRect = new Rectangle(destRect.X, destRect.Bottom + m_ItemRenderOption.MarginBetweenIconAndText, destRect.Width, m_ItemRenderOption.TextLabelHeight);

            if (IsSelected)
            {
                g.FillRectangle(new SolidBrush(Color.FromArgb(100, m_ItemRenderOption.SelectionColor)), ClientRectangle);
                g.DrawRectangle(new Pen(m_ItemRenderOption.SelectionColor), ClientRectangle);
            }

            g.DrawImage(m_FileData.ThumbnailImage, destRect, sourceRect, GraphicsUnit.Pixel);
            g.DrawString(m_FileData.FileName, m_ItemRenderOption.TextRenderFont, new SolidBrush(m_ItemRenderOption.TextForeColor), textRect, stringFormat);
        }

        public void SetPosition(int x, int y)
        {
            Location = new Point(x, y);
        }

        public bool IsMouseOnItem(int x, int y)
        {
            return m_rtClientRectangle.Contains(new Point(x, y));
        }

        public void SelectItem()
        {
            m_bIsSelected = true;
        }
    }

    [Serializable]
    public class ModelFileData
    {
        private string m_strFileName = string.Empty;
        private string m_strFileFullPath = string.Empty;
        private Bitmap m_ThumbnailImage;
        private bool m_bIsDirectory = false;

        public bool IsDirectory
        {
            get { return m_bIsDirectory; }
            set { m_bIsDirectory = value; }
        }
        public string FileName
        {
            get { return m_strFileName; }
            set { m_strFileName = value; }
        }

        public string FileFullPath
        {
            get { return m_strFileFullPath; }
            set { m_strFileFullPath = value; }
        }

        public Bitmap ThumbnailImage
        {
            get { return m_ThumbnailImage; }
            set { m_ThumbnailImage = value; }
        }

        public ModelFileData()
        {
            m_strFileName = string.Empty;
            m_strFileFullPath = string.Empty;
            m_ThumbnailImage = new Bitmap(64, 64);
            m_bIsDirectory = false;
        }

        public ModelFileData(string strFile, int nImageSize, bool bIsDirectory)
        {
            LoadFileData(strFile, nImageSize, bIsDirectory);
        }

        public ModelFileData(string strFileName, string strFileFullPath, Bitmap image, bool bIsDirectory)
        {
            this.m_strFileName = strFileName;
            this.m_strFileFullPath = strFileFullPath;
            this.m_ThumbnailImage = image;
            this.m_bIsDirectory = bIsDirectory;
        }

        public bool LoadFileData(string strFile, int nImageSize, bool bIsDirectory)
        {
            if (bIsDirectory)
            {
                DirectoryInfo di = new DirectoryInfo(strFile);

                m_strFileName = di.Name;
                m_strFileFullPath = di.FullName;
                m_ThumbnailImage = Properties.Resources.environment_setting_open;
            }
            else
            {
                FileInfo fi = new FileInfo(strFile);

                m_strFileName = fi.Name;
                m_strFileFullPath = fi.FullName;

                if (m_strFileFullPath != string.Empty)
                {
                    string strImagNameTemp = FindThumbnailImage(m_strFileFullPath);

                    if (strImagNameTemp != string.Empty)
                    {
                        using (System.Drawing.Image image = System.Drawing.Image.FromFile(strImagNameTemp))
                        {
                            System.Drawing.Image.GetThumbnailImageAbort myCallback = new System.Drawing.Image.GetThumbnailImageAbort(thumbnailAbort);
                            IntPtr ptrs = new IntPtr();
                            m_ThumbnailImage = image.GetThumbnailImage(nImageSize, nImageSize, myCallback, ptrs) as Bitmap;
                        }
                    }
                    else
                    {
                        m_ThumbnailImage = new Bitmap(nImageSize, nImageSize);
                        MakeEmptyBitmap(ref m_ThumbnailImage);
                    }
                }
                else
                {
                    m_ThumbnailImage = new Bitmap(nImageSize, nImageSize);
                    MakeEmptyBitmap(ref m_ThumbnailImage);
                }
            }

            return true;
        }

        private void MakeEmptyBitmap(ref Bitmap bmp)
        {
            Font font = new Font("Gulim", 8.0f);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;

            bmp = new Bitmap(100, 100, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            Graphics g = Graphics.FromImage(bmp);
            Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);

            g.FillRectangle(Brushes.White, rect);
            g.DrawRectangle(Pens.Gray, 0, 0, bmp.Width - 1, bmp.Height - 1);
            g.DrawString("No image", font, Brushes.Navy, rect, stringFormat);
        }

        private bool thumbnailAbort()
        {
            return false;
        }

        private string FindThumbnailImage(string strModelFileName)
        {
            FileInfo fi = new FileInfo(strModelFileName);
            string strTemp = Path.GetFileNameWithoutExtension(fi.Name);
            string strImageName = string.Empty;
            foreach (FileInfo item in fi.Directory.GetFiles())
            {
                strImageName = Path.GetFileNameWithoutExtension(item.Name);

                if (strTemp == strImageName)
                {
                    switch (item.Extension.ToLower())
                    {
                        case ".jpg":
                        case ".jpeg":
                        case ".bmp":
                        case ".dib":
                        case ".pcx":
                        case ".gif":
                        case ".png":
                            return item.FullName;
                    }
                }
            }

            return string.Empty;
        }
    }
    #endregion

    #region EventArgs Classes
    public class MouseClickEventArgs : System.EventArgs
    {
        private List<ModelFileObject> m_SelectedModelObject;

        public List<ModelFileObject> SelectedModelObject
        {
            get { return m_SelectedModelObject; }
            set { m_SelectedModelObject = value; }
        }
        public MouseClickEventArgs()
        {
        }

        public MouseClickEventArgs(object sender, object param)
        {
            m_SelectedModelObject = (List<ModelFileObject>)param;
        }
    }

    public class MouseDoubleClickEventArgs : System.EventArgs
    {
        private List<ModelFileObject> m_SelectedModelObject;

        public List<ModelFileObject> SelectedModelObject
        {
            get { return m_SelectedModelObject; }
            set { m_SelectedModelObject = value; }
        }
        public MouseDoubleClickEventArgs()
        {
        }

        public MouseDoubleClickEventArgs(object sender, object param)
        {
            m_SelectedModelObject = (List<ModelFileObject>)param;
        }
    }
    #endregion
}
