/*
 * Tests for the program's core helpers: a CRC mark appended to saved G-code, a serializer round
 * trip, report settings kept in an INI file, and trace lines filtered by level before they reach
 * the Output window's writer. Each file-based test works on its own temporary file and deletes it
 * in a finally block, so a failed assert leaves nothing behind.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.ThirdParty.Util;
using Cubicreator.UICore;
using Cubicreator.UIs;
using FastColoredTextBoxNS;
using Xunit;

namespace Cubicreator.Tests
{
    public class CoreTests
    {
        [Fact]
        public void SavedGCodeCarriesACrcMarkThatCatchesAnEdit()
        {
            string strPath = Path.GetTempFileName();
            try
            {
                File.WriteAllText(strPath, ";Sliced\nG28 X0 Y0 Z0\nG1 X10 Y10 E1.5\n");
                HyCrcUtil.GetInstance().MarkCrcData(strPath);
                // The mark is a single last line of the form ";CRC[digits]", and VerifyCRC returns
                // 1 while the content still matches it.
                Assert.Matches(@"^;CRC\[\d+\]$", File.ReadAllLines(strPath).Last());
                Assert.Equal(1, HyCrcUtil.GetInstance().VerifyCRC(strPath));

                // Changing one character of a G-code line after marking is enough to make
                // VerifyCRC return -1.
                File.WriteAllText(strPath, File.ReadAllText(strPath).Replace("X10", "X11"));
                Assert.Equal(-1, HyCrcUtil.GetInstance().VerifyCRC(strPath));
            }
            finally
            {
                File.Delete(strPath);
            }
        }

        public class SerializedSample
        {
            public int m_nCount;
            public float m_fSize;
        }

        [Fact]
        public void SerializedObjectLoadsBackIntoItsTarget()
        {
            string strPath = Path.GetTempFileName();
            try
            {
                Assert.True(new CustomSerializer().SaveObjectToFile(new SerializedSample { m_nCount = 7, m_fSize = 2.5f }, strPath));
                SerializedSample oRead = new SerializedSample();
                Assert.True(new CustomSerializer().LoadObjectFromFile(oRead, strPath));
                Assert.Equal(new object[] { 7, 2.5f }, new object[] { oRead.m_nCount, oRead.m_fSize });
            }
            finally
            {
                File.Delete(strPath);
            }
        }

        [Fact]
        public void ReportSettingReadsBackWhatItWroteInItsOwnSection()
        {
            string strPath = Path.GetTempFileName();
            try
            {
                // Another section is already in the file so the test can check that writing the
                // report keys leaves it untouched.
                File.WriteAllText(strPath, "[Other]\r\nComment=keep\r\n");
                ReportSetting oWritten = new ReportSetting();
                oWritten.LoadReportSetting(strPath);
                oWritten.DisplaySpeedSetting = false;
                oWritten.DisplayCoolSetting = false;
                oWritten.Comment = " nozzle = 0.4 mm ";
                // The same key is written twice, false and then true; the last assert checks that
                // the second write replaced the first line rather than adding another.
                oWritten.DisplayCoolSetting = true;

                ReportSetting oRead = new ReportSetting();
                oRead.LoadReportSetting(strPath);
                Assert.False(oRead.DisplaySpeedSetting);
                Assert.True(oRead.DisplayCoolSetting);
                // This key is never written, so the test expects whatever value a load gives when
                // the key is absent.
                Assert.True(oRead.DisplayFilamentSetting);
                // The comment was written with surrounding spaces and comes back without them.
                Assert.Equal("nozzle = 0.4 mm", oRead.Comment);
                Assert.Equal("keep", WinApi.GetIni(strPath, "Other", "Comment"));
                Assert.Single(File.ReadAllLines(strPath), l => l.StartsWith("DisplayCoolSetting="));
            }
            finally
            {
                File.Delete(strPath);
            }
        }

        [Fact]
        public void TraceLineReachesTheListenerAtItsLevelAndNotBelow()
        {
            // The Output window's writer hands lines to its text box's thread. That thread ends with
            // the test, so lines traced by later tests wait there and are never drawn.
            string strText = null;
            // The trace level is shared through HyTrace's static calls, so it is saved here and
            // restored before the asserts run.
            TraceLevel eLevel = HyTrace.GetLevel();
            Thread oThread = new Thread(() =>
            {
                FastColoredTextBox oBox = new FastColoredTextBox { Height = 2000 };
                HyTrace.AddListener(new HyFrmOutput.HyStringWriter(ref oBox));
                // At Warning, the info line is dropped; the error line's %s and %d are filled in
                // to give "error line disk 7".
                HyTrace.SetLevel(TraceLevel.Warning);
                HyTrace.WriteLineInfo("info line %d", 1);
                HyTrace.WriteLineError("error line %s %d", "disk", 7);
                Stopwatch oWatch = Stopwatch.StartNew();
                // Lines arrive through the box's own thread, so this polls for up to 5000 ms,
                // pumping messages between checks.
                while (!oBox.Text.Contains("error line disk 7") && oWatch.ElapsedMilliseconds < 5000)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                strText = oBox.Text;
            });
            oThread.Start();
            oThread.Join();
            HyTrace.SetLevel(eLevel);
            Assert.Contains("error line disk 7", strText);
            Assert.DoesNotContain("info line", strText);
        }
    }
}
