/*
 * Builds a problem report on a background worker. Clicking the button first captures an image of
 * the first open form on the UI thread. The writer, the comment and that image go to OnCollect.
 * OnCollect empties the temp dump folder and has RuntimeCollectData gather into it. It then packs
 * the folder into a zip file named by time in the program's folder under the user's documents. The
 * completion handler shows either that path or the error.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Velvovik.WinFormsUI.Profile;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.ThirdParty.Util;
using Cubicreator.UICore;
using Cubicreator.UIs.UIComponents;

namespace Cubicreator.UIs
{
    /// <summary>
    /// Help > Report SW problem: collects the report bundle (RuntimeCollectData: environment,
    /// program files, documents, loaded models, a picture of the main window, the writer's comment)
    /// into the temp CubiDump folder, packs it into a zip file in the program's document folder and
    /// tells the user where that file is.
    /// </summary>
    public class HyFrmReportProblem : Form
    {
        /// <summary>
        /// Folder that gets packed into the archive.
        /// </summary>
        private string m_strDumpFolder = Path.GetTempPath() + "\\" + "CubiDump\\";
        private TextBox m_TbWriter;
        private TextBox m_TbComment;
        private Button m_BtnCreate;
        private Label m_lblStatus;
        private HyColorProgressBar m_ProgressBar;
        private BackgroundWorker m_Worker;

        public HyFrmReportProblem()
        {
            m_TbWriter = new TextBox { Dock = DockStyle.Top };
            m_TbComment = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };
            m_BtnCreate = new Button { Dock = DockStyle.Bottom, FlatStyle = FlatStyle.Flat, Height = 30, Text = HyLanguageManager.GetInstance().GetText("btnReportCreate") };
            m_lblStatus = new Label { Dock = DockStyle.Bottom, Height = 20 };
            m_ProgressBar = new HyColorProgressBar { Dock = DockStyle.Bottom };
            Controls.Add(m_TbComment);
            Controls.Add(new Label { Dock = DockStyle.Top, Height = 20, Text = HyLanguageManager.GetInstance().GetText("lblReportComment") });
            Controls.Add(m_TbWriter);
            Controls.Add(new Label { Dock = DockStyle.Top, Height = 20, Text = HyLanguageManager.GetInstance().GetText("lblReportWriter") });
            Controls.Add(m_lblStatus);
            Controls.Add(m_ProgressBar);
            Controls.Add(m_BtnCreate);

            // Without WorkerReportsProgress, ReportProgress throws InvalidOperationException.
            m_Worker = new BackgroundWorker { WorkerReportsProgress = true };
            m_Worker.DoWork += OnCollect;
            // Progress and completion handlers run on the UI thread, so they may touch controls.
            m_Worker.ProgressChanged += delegate (object sender, ProgressChangedEventArgs e)
            {
                m_ProgressBar.Value = e.ProgressPercentage;
                m_lblStatus.Text = e.UserState as string;
            };
            m_Worker.RunWorkerCompleted += delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                // The button is enabled again on every outcome.
                m_BtnCreate.Enabled = true;
                // An exception from OnCollect arrives here as e.Error. The window stays open so
                // the user can try again.
                if (e.Error != null)
                {
                    HyTrace.WriteLineError(e.Error);
                    WinUtil.ShowMessageBoxParent(e.Error.Message);
                    return;
                }
                WinUtil.ShowMessageBoxParent(string.Format(HyLanguageManager.GetInstance().GetText("MSG_REPORT_CREATED") + "\r\n{0}", e.Result));
                Close();
            };
            m_BtnCreate.Click += delegate
            {
                // RunWorkerAsync throws while the worker is busy, so the button stays disabled
                // until completion.
                m_BtnCreate.Enabled = false;
                // Uses the first form the application opened, or this dialog when none is listed.
                Form oMain = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : this;
                // Bitmap needs positive sizes, so a zero-sized form still gives a 1 × 1 image.
                Bitmap bmpScreen = new Bitmap(Math.Max(1, oMain.Width), Math.Max(1, oMain.Height));
                oMain.DrawToBitmap(bmpScreen, new Rectangle(Point.Empty, bmpScreen.Size));
                // Texts and the image are taken here on the UI thread, so the worker never reads
                // controls.
                m_Worker.RunWorkerAsync(new object[] { m_TbWriter.Text, m_TbComment.Text, bmpScreen });
            };

            BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            ForeColor = HyMiretoConstant.Theme.TOOL_WINDOW_TITLE_FONT_COLOR;
            m_TbWriter.BackColor = m_TbComment.BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_INPUTCTRL_COLOR;
            m_TbWriter.ForeColor = m_TbComment.ForeColor = HyMiretoConstant.Theme.TOOL_WINDOW_TITLE_FONT_COLOR;
            ClientSize = new Size(420, 320);
            Padding = new Padding(10);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = HyLanguageManager.GetInstance().GetText("HyFrmReportProblemTitle");
        }

        private void OnCollect(object sender, DoWorkEventArgs e)
        {
            // The order is writer, comment, image, as packed by the click handler.
            object[] arrArgs = (object[])e.Argument;
            // A bundle left from an earlier report must not be packed again.
            if (Directory.Exists(m_strDumpFolder))
            {
                Directory.Delete(m_strDumpFolder, true);
            }
            RuntimeCollectData oCollector = new RuntimeCollectData();
            // The worker is passed as sender.
            oCollector.CollectCurrentState(sender, (string)arrArgs[0], (string)arrArgs[1], (Bitmap)arrArgs[2]);

            // The archive is named by the current time to the second.
            string strArchive = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Cubicreator 2.5\\" + string.Format("ProblemReport_{0:yyyyMMdd_HHmmss}.zip", DateTime.Now);
            m_Worker.ReportProgress(80, "Packing report");
            // A false result becomes an IOException carrying the archive path. The completion
            // handler then shows that path as the error message.
            if (!ArchiveTool.CompresssDirectory(m_strDumpFolder, strArchive, SevenZip.OutArchiveFormat.Zip, SevenZip.CompressionLevel.Normal))
            {
                throw new IOException(strArchive);
            }
            m_Worker.ReportProgress(100, "Done");
            e.Result = strArchive;
        }
    }
}
