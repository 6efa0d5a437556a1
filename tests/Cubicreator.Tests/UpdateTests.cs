// Program update check: the main window's manual check (CMD_FORM_CHECK_PROGRAM_UPDATE) against the update-server
// stand-in (stubs/UpdateServer), which hm.ini [Software] UpdateServer points at; the dialogs it opens are answered here.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.UICore;
using Cubicreator.UIs;
using Xunit;

namespace Cubicreator.Tests
{
    /// <summary>
    /// xUnit builds a new instance per test. The constructor saves the hm.ini UpdateServer value,
    /// and Dispose kills the server, writes the value back and deletes the offer folder.
    /// </summary>
    public class UpdateTests : IDisposable
    {
        /// <summary>
        /// The GUID keeps offer folders from separate runs apart.
        /// </summary>
        readonly string m_Offer = Path.Combine(Path.GetTempPath(), "t3_offer_" + Guid.NewGuid().ToString("N"));
        readonly string m_Ini = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Cubicreator 2.5\\Option\\hm.ini";
        readonly string m_OldServer;
        Process m_Server;

        public UpdateTests()
        {
            m_OldServer = WinApi.GetIni(m_Ini, "Software", "UpdateServer");
        }

        public void Dispose()
        {
            if (m_Server != null && !m_Server.HasExited)
                m_Server.Kill();
            WinApi.SetIni(m_Ini, "Software", "UpdateServer", m_OldServer);
            Directory.Delete(m_Offer, true);
        }

        /// <summary>Starts the stand-in offering the version and an installer, and points hm.ini at it.</summary>
        void Serve(string strVersion)
        {
            Directory.CreateDirectory(m_Offer);
            // The first line is the version and the second the description, and the tests expect
            // both back as Version and Description.
            File.WriteAllLines(Path.Combine(m_Offer, "version.txt"), new[] { strVersion, "Neue Version|Faster slicing" });
            // The installer file is 70000 bytes counting up modulo 256.
            File.WriteAllBytes(Path.Combine(m_Offer, "t3_CubiSetup.exe"), Enumerable.Range(0, 70000).Select(i => (byte)i).ToArray());
            // Binding port 0 lets the system choose a free port, which is read and released for
            // the server to bind.
            TcpListener oFree = new TcpListener(IPAddress.Loopback, 0);
            oFree.Start();
            int nPort = ((IPEndPoint)oFree.LocalEndpoint).Port;
            oFree.Stop();
            string strExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateServer.exe");
            m_Server = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\"", strExe, nPort, m_Offer))
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading this line waits until the server has printed its start line, so hm.ini is
            // pointed at it only after that.
            Assert.StartsWith("Update server on", m_Server.StandardOutput.ReadLine());
            WinApi.SetIni(m_Ini, "Software", "UpdateServer", "http://127.0.0.1:" + nPort + "/UpdateInfoAll.ashx");
        }

        /// <summary>
        /// Sends the manual check to the main window's own handler (its update code needs none of the window's parts, so
        /// the window is not built) and waits for the update notification (read into texts, then cancelled) or, when
        /// nothing is offered, the message box (answered by the Gui fixture).
        /// </summary>
        static CubiCreatorMainWindow Check(bool bOffered, List<string> texts)
        {
            // GetUninitializedObject runs no constructor. SuppressFinalize keeps the finalizer
            // from running later on this unbuilt window.
            CubiCreatorMainWindow mw = (CubiCreatorMainWindow)FormatterServices.GetUninitializedObject(typeof(CubiCreatorMainWindow));
            GC.SuppressFinalize(mw);
            typeof(CubiCreatorMainWindow).GetField("m_ProgramTypeForUpdate", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(mw, WinUtil.ProgramType.Cubicreator2);
            Gui.Run(() =>
            {
                List<Form> seen = new List<Form>();
                // A WinForms timer ticks on the UI thread while Pump runs, so it can read the
                // notification and close it through DialogResult.
                Timer oTimer = new Timer { Interval = 100 };
                oTimer.Tick += delegate
                {
                    // seen stops a form from being read twice, and ToList snapshots the forms
                    // before any of them closes.
                    foreach (HyFrmUpdateNotification f in Application.OpenForms.OfType<HyFrmUpdateNotification>().Where(f => f.Visible && !seen.Contains(f)).ToList())
                    {
                        seen.Add(f);
                        texts.Add(string.Join("\n", Texts(f)));
                        f.DialogResult = DialogResult.Cancel;
                    }
                };
                oTimer.Start();
                mw.UpdateStatus(null, HyCommandType.CMD_FORM_CHECK_PROGRAM_UPDATE, null);
                // When an update is offered, the wait ends once the one notification is hidden
                // again. Otherwise it ends once the fixture has recorded one message box.
                Gui.Pump(() => bOffered ? seen.Count == 1 && !seen[0].Visible : Gui.Messages.Count == 1, 30000);
                oTimer.Dispose();
            });
            return mw;
        }

        static IEnumerable<string> Texts(Control c)
        {
            // Recursive: the control's own text comes first, then every descendant's text, depth
            // first.
            return new[] { c.Text }.Concat(c.Controls.Cast<Control>().SelectMany(Texts));
        }

        static Dictionary<string, string> Info(CubiCreatorMainWindow mw)
        {
            return (Dictionary<string, string>)typeof(CubiCreatorMainWindow)
                .GetField("m_UpdateVersionInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mw);
        }

        [Fact]
        public void NewerVersionIsOffered()
        {
            Serve("99.1.2.3");
            List<string> texts = new List<string>();
            Dictionary<string, string> info = Info(Check(true, texts));

            Assert.Equal("99.1.2.3", info["Version"]);
            Assert.Equal("Neue Version|Faster slicing", info["Description"]);
            Assert.EndsWith("/files/t3_CubiSetup.exe", info["FileURL"]);
            Assert.Contains("A new version (99.1.2.3) is available.", texts.Single());
            // The text after | appears under a Description line.
            Assert.Contains("Description\r\nFaster slicing", texts.Single());
        }

        [Fact]
        public void SameVersionSaysThereIsNoUpdate()
        {
            // Serving the program's own assembly version leaves nothing newer to offer.
            Serve(typeof(CubiCreatorMainWindow).Assembly.GetName().Version.ToString());
            List<string> texts = new List<string>();

            Assert.Empty(Info(Check(false, texts)));
            Assert.Empty(texts);
        }
    }
}
