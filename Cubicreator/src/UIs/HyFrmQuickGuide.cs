/*
 * Shows the guide images one at a time. The file list is read and sorted once, when the window is
 * built. ShowPage is the single place that moves between pages: it clamps the index, swaps the
 * image and updates the counter and the buttons. A missing folder gives an empty list, so the
 * window shows "0 / 0" with both buttons disabled.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Velvovik.WinFormsUI.Profile;
using Cubicreator.UICore;

namespace Cubicreator.UIs
{
    /// <summary>
    /// Help > Quick guide: the guide pages (images in the QuickGuide folder beside the program, in
    /// name order) shown one at a time with previous / next.
    /// </summary>
    public class HyFrmQuickGuide : Form
    {
        private string[] m_arrPages;
        /// <summary>
        /// Index of the page shown; it stays 0 when there are no pages.
        /// </summary>
        private int m_nPage;
        private PictureBox m_Page;
        private Label m_lblPage;
        private Button m_BtnPrev;
        private Button m_BtnNext;

        public HyFrmQuickGuide()
        {
            string strFolder = Path.Combine(Application.StartupPath, "QuickGuide");
            m_arrPages = Directory.Exists(strFolder) ? Array.FindAll(Directory.GetFiles(strFolder), s => ".png.jpg.bmp".Contains(Path.GetExtension(s).ToLower())) : new string[0];
            Array.Sort(m_arrPages, StringComparer.OrdinalIgnoreCase);

            m_Page = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            m_lblPage = new Label { AutoSize = true, Anchor = AnchorStyles.None };
            m_BtnPrev = new Button { Text = "<", FlatStyle = FlatStyle.Flat, Width = 40 };
            m_BtnNext = new Button { Text = ">", FlatStyle = FlatStyle.Flat, Width = 40 };
            m_BtnPrev.Click += delegate { ShowPage(m_nPage - 1); };
            m_BtnNext.Click += delegate { ShowPage(m_nPage + 1); };
            FlowLayoutPanel pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            // In right-to-left flow the first control added sits rightmost, so the row reads "<",
            // counter, ">".
            pnlButtons.Controls.AddRange(new Control[] { m_BtnNext, m_lblPage, m_BtnPrev });
            Controls.Add(m_Page);
            Controls.Add(pnlButtons);

            BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            ForeColor = HyMiretoConstant.Theme.TOOL_WINDOW_TITLE_FONT_COLOR;
            ClientSize = new Size(800, 600);
            StartPosition = FormStartPosition.CenterScreen;
            Text = HyLanguageManager.GetInstance().GetText("HyFrmQuickGuideTitle");
            ShowPage(0);
        }

        private void ShowPage(int nPage)
        {
            // Clamps the index. With 5 pages, ShowPage(7) shows index 4. With none, Min gives -1
            // and Max raises it to 0.
            m_nPage = Math.Max(0, Math.Min(nPage, m_arrPages.Length - 1));
            // The previous bitmap is disposed before the next one replaces it.
            if (m_Page.Image != null)
            {
                m_Page.Image.Dispose();
                m_Page.Image = null;
            }
            if (m_arrPages.Length > 0)
            {
                // Image.FromFile keeps the file locked while the image lives. Copying it into a
                // new Bitmap and disposing the loaded image releases the file.
                using (Image oImage = Image.FromFile(m_arrPages[m_nPage]))
                {
                    m_Page.Image = new Bitmap(oImage);
                }
            }
            m_lblPage.Text = string.Format("{0} / {1}", m_arrPages.Length == 0 ? 0 : m_nPage + 1, m_arrPages.Length);
            m_BtnPrev.Enabled = m_nPage > 0;
            m_BtnNext.Enabled = m_nPage < m_arrPages.Length - 1;
        }
    }
}
