/*
 * Hosts a WebBrowser that loads the site address from the ini the first time the form is shown. It
 * intercepts every navigation. Navigating lets ordinary pages through. For known model or archive
 * extensions it cancels the browser navigation and starts an asynchronous WebClient download
 * instead. When the download ends, OpenDownloadedFile unpacks archives and sends every STL/OBJ
 * path in a single CMD_GL_FILE_OPEN notification. DownloadURL and FileName describe only the
 * latest download; each new one overwrites them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Velvovik.WinFormsUI.Profile;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.ThirdParty.Util;
using Cubicreator.UICore;

namespace Cubicreator.UIs
{
    /// <summary>
    /// Document window showing the model store's web page (address: hm.ini [Software]
    /// MyMiniFactoryURL). A link to a model file or archive is downloaded into the Download folder,
    /// unpacked, and its STL/OBJ files are opened as models.
    /// </summary>
    public class HyFrmMyMiniFactory : DockContent, ICubicreatorCloudHandler, IHyFormEditor
    {
        private const string HY_FORM_EDITOR_NAME = "HyFrmMyMiniFactory";
        /// <summary>
        /// Fallback used when the ini value is empty; it is also written back to the ini.
        /// </summary>
        private const string DEFAULT_SITE_URL = "https://www.myminifactory.com/";

        private WebBrowser m_WebBrowser;
        /// <summary>
        /// Ends with a backslash because Navigating and OpenDownloadedFile append names to it
        /// directly.
        /// </summary>
        private string m_strDownloadFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Cubicreator 2.5\\Download\\";

        public bool PreviousModelExplorerVisibleState { get; set; }
        public bool PreviousLayerControlVisibleState { get; set; }
        public bool LayerControlGCodeViewState { get; set; }

        public string CloudName { get; set; }
        public string SiteURL { get; set; }
        public string DownloadURL { get; set; }
        public string FileName { get; set; }

        public HyFrmMyMiniFactory()
        {
            string hm_ini_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Cubicreator 2.5\\Option\\hm.ini";
            SiteURL = WinApi.GetIni(hm_ini_path, "Software", "MyMiniFactoryURL");
            // An empty value is replaced by the default and saved, so later runs read the saved
            // address.
            if (SiteURL == string.Empty)
            {
                SiteURL = DEFAULT_SITE_URL;
                WinApi.SetIni(hm_ini_path, "Software", "MyMiniFactoryURL", SiteURL);
            }
            CloudName = "MyMiniFactory";

            m_WebBrowser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
            m_WebBrowser.Navigating += delegate (object sender, WebBrowserNavigatingEventArgs e)
            {
                // Navigating returns null only when it started a download, and only then is the
                // browser's own navigation cancelled.
                e.Cancel = Navigating(e.Url.ToString()) == null;
            };
            m_WebBrowser.NewWindow += delegate (object sender, CancelEventArgs e)
            {
                // No separate browser window opens; NewWindow loads the link in this view instead.
                e.Cancel = true;
                NewWindow();
            };
            m_WebBrowser.DocumentCompleted += OnDocumentCompleted;
            Controls.Add(m_WebBrowser);

            ClientSize = new Size(800, 600);
            DockAreas = DockAreas.Document | DockAreas.Float;
            HideOnClose = true;
            ShowIcon = false;
            Text = HyLanguageManager.GetInstance().GetText("HyFrmMyMiniFactoryTitle");
            VisibleChanged += delegate
            {
                // The Url check limits automatic navigation to the first showing; later showings
                // keep the current page.
                if (Visible && m_WebBrowser.Url == null)
                {
                    m_WebBrowser.Navigate(SiteURL);
                }
            };
            RegisterEditor();
        }

        /// <summary>
        /// Returns the address to go on to, or null when the address is a file that is downloaded
        /// instead.
        /// </summary>
        public string Navigating(string strUrl)
        {
            // The name comes from the URL path only, ignoring the query: "/files/part.stl?x=1"
            // gives "part.stl", which is STL. A path ending in "/" gives an empty name, which is
            // NONE.
            string strName = Path.GetFileName(new Uri(strUrl).LocalPath);
            DownloadedFileType eType = GetFileType(strName);
            // HVS counts as a download, but OpenDownloadedFile collects only STL and OBJ, so an
            // HVS file is saved and nothing is opened.
            if (eType == DownloadedFileType.NONE || eType == DownloadedFileType.UNKNOWN)
            {
                return strUrl;
            }

            DownloadURL = strUrl;
            FileName = strName;
            Directory.CreateDirectory(m_strDownloadFolder);
            // A download with the same file name replaces the earlier file.
            string strTarget = m_strDownloadFolder + FileName;
            WebClient oClient = new WebClient();
            oClient.DownloadFileCompleted += delegate (object sender, AsyncCompletedEventArgs e)
            {
                // The client is disposed here because the download outlives this method. On error
                // the message is shown and nothing is opened.
                oClient.Dispose();
                if (e.Error != null)
                {
                    HyTrace.WriteLineError(e.Error);
                    WinUtil.ShowMessageBoxParent(e.Error.Message);
                    return;
                }
                // strTarget is captured per call, so overlapping downloads each open their own
                // file.
                OpenDownloadedFile(strTarget);
            };
            oClient.DownloadFileAsync(new Uri(strUrl), strTarget);
            return null;
        }

        /// <summary>
        /// A page's request for a new window opens the pointed link in this view instead.
        /// </summary>
        public string NewWindow()
        {
            // StatusText is read as the address to open. Only a well-formed absolute URL is
            // navigated, but the text is returned either way.
            string strUrl = m_WebBrowser.StatusText;
            if (Uri.IsWellFormedUriString(strUrl, UriKind.Absolute))
            {
                m_WebBrowser.Navigate(strUrl);
            }
            return strUrl;
        }

        private static DownloadedFileType GetFileType(string strFileName)
        {
            if (string.IsNullOrEmpty(strFileName))
            {
                return DownloadedFileType.NONE;
            }
            // ToUpper makes the match case-insensitive. Only the last extension counts:
            // "model.tar.gz" gives ".GZ", which is GZIP.
            switch (Path.GetExtension(strFileName).ToUpper())
            {
                case ".RAR": return DownloadedFileType.RAR;
                case ".ZIP": return DownloadedFileType.ZIP;
                case ".TAR": return DownloadedFileType.TAR;
                case ".GZ": return DownloadedFileType.GZIP;
                case ".STL": return DownloadedFileType.STL;
                case ".OBJ": return DownloadedFileType.OBJ;
                case ".HVS": return DownloadedFileType.HVS;
                default: return DownloadedFileType.UNKNOWN;
            }
        }

        private void OpenDownloadedFile(string strFile)
        {
            List<string> arrModels = new List<string>();
            switch (GetFileType(strFile))
            {
                case DownloadedFileType.STL:
                case DownloadedFileType.OBJ:
                    arrModels.Add(strFile);
                    break;
                case DownloadedFileType.RAR:
                case DownloadedFileType.ZIP:
                case DownloadedFileType.TAR:
                case DownloadedFileType.GZIP:
                    // Extracts into a folder named after the archive minus its last extension:
                    // Download\model.zip goes to Download\model\. Then every subfolder is
                    // searched.
                    string strFolder = Path.Combine(m_strDownloadFolder, Path.GetFileNameWithoutExtension(strFile)) + "\\";
                    ArchiveTool.ExtractRecursive(strFile, strFolder);
                    foreach (string strExtracted in Directory.GetFiles(strFolder, "*.*", SearchOption.AllDirectories))
                    {
                        DownloadedFileType eType = GetFileType(strExtracted);
                        if (eType == DownloadedFileType.STL || eType == DownloadedFileType.OBJ)
                        {
                            arrModels.Add(strExtracted);
                        }
                    }
                    break;
            }
            // If nothing matched, no notification is sent.
            if (arrModels.Count > 0)
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_FILE_OPEN, arrModels.ToArray());
            }
        }

        /// <summary>
        /// The page gets the program's window colour behind its own content.
        /// </summary>
        private void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            mshtml.IHTMLDocument2 oDocument = (m_WebBrowser.Document == null) ? null : m_WebBrowser.Document.DomDocument as mshtml.IHTMLDocument2;
            if (oDocument != null)
            {
                // Runs after each completed document, so every page loaded gets the theme colour.
                // ToHtml turns the colour into a CSS colour string.
                oDocument.createStyleSheet("", 0).cssText = "html { background-color: " + ColorTranslator.ToHtml(HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR) + "; }";
            }
        }

        #region Implemented members : IHyFormEditor
        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
        }

        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            Text = HyLanguageManager.GetInstance().GetText("HyFrmMyMiniFactoryTitle");
        }

        public void RefreshStatus()
        {
        }

        public void RegisterEditor()
        {
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);
        }

        public void UnRegisterEditor()
        {
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }

        public void UpdateTheme(HyMiretoConstant.HyThemeType rTheme)
        {
            // Only the form's colour changes here; the page keeps its earlier colour until the
            // next document completes.
            BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
        }
        #endregion
    }
}
