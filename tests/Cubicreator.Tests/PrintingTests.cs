// USB printing: HyUSBSerialPrint's own code against the printer stand-in (stubs/PrinterStandIn), which each test
// starts on its own socat pseudo-terminal pair; the program finds it through HySerialUtil.CheckMiretoDevice as at start.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.ThirdParty.Util;
using Cubicreator.UICore;
using Xunit;
using HyPrintMonitorData = Cubicreator.UIs.HyFrmPrintMonitor.HyPrintMonitorData;

namespace Cubicreator.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test and disposes it afterwards. So each test gets its
    /// own folder, processes and event log. Registered as an editor, it records every notification
    /// the command manager sends.
    /// </summary>
    public class PrintingTests : IHyFormEditor, IDisposable
    {
        /// <summary>
        /// Unique per instance; holds the pty links, G-code files and the flash file.
        /// </summary>
        readonly string m_Dir = Path.Combine(Path.GetTempPath(), "cubi_prn_" + Guid.NewGuid().ToString("N"));
        readonly List<Process> m_Processes = new List<Process>();
        /// <summary>
        /// Output lines of the PrinterStandIn and socat processes, filled on process event threads
        /// and therefore read under a lock.
        /// </summary>
        readonly List<string> m_PrinterLog = new List<string>(), m_Ptys = new List<string>();
        /// <summary>
        /// Notifications can come from worker threads, so every access locks the list.
        /// </summary>
        readonly List<KeyValuePair<HyCommandType, object[]>> m_Events = new List<KeyValuePair<HyCommandType, object[]>>();

        public PrintingTests()
        {
            // The background status updates look up the toolbar's connection button.
            if (HyToolBarManager.GetInstance().GetToolBarImplement() == null)
                HyToolBarManager.GetInstance().SetToolBarImplement(new HyToolBarImplement_2D());
            Directory.CreateDirectory(m_Dir);
            ((IHyFormEditor)this).RegisterEditor();
        }

        [Fact]
        public void PrintSendsNumberedLinesWithChecksums()
        {
            // With noise 0 every line arrives intact, so no resend may be logged.
            List<string> log = PrintJob(0);
            Assert.DoesNotContain(log, l => l.Contains("Resend"));
        }

        [Fact]
        public void GarbledLineIsResentAndJobCompletes()
        {
            // With noise 5 at least one checksum error is expected, and the resent lines must
            // still arrive in order.
            List<string> log = PrintJob(5);
            Assert.Contains(log, l => l.StartsWith("checksum error"));
            Assert.DoesNotContain(log, l => l.Contains("out of turn"));
        }

        [Fact]
        public void StopWhilePausedEndsThePrint()
        {
            Connect();
            string gcode = Path.Combine(m_Dir, "long.gcode");
            // 3000 moves keep the print running while the pause and stop happen.
            File.WriteAllText(gcode, "G28\nM117 Printing\nG1 Z0.3 F1200\n" + string.Concat(Enumerable.Range(0, 3000).Select(i => "G1 X" + (i % 100) + " Y10 E" + i + "\n")));
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_START, gcode, "long");
            Wait(() => HyUSBSerialPrint.GetInstance().GetPrinterStatus() == _Printer_Status.PRINTING, 20);
            HyUSBSerialPrint.GetInstance().PrintPause();

            // As on closing the program: a stop that does not come from the print menu.
            Thread stop = new Thread(() => HyUSBSerialPrint.GetInstance().PrintStop(true)) { IsBackground = true };
            stop.Start();
            Assert.True(stop.Join(10000), "the stop did not end");
            Assert.Equal(_Printer_Status.IDLE, HyUSBSerialPrint.GetInstance().GetPrinterStatus());
        }

        [Fact]
        public void FirmwareHexIsFlashedPageByPage()
        {
            Connect();
            string flash = Path.Combine(m_Dir, "flash.bin"), hex = Path.Combine(m_Dir, "fw.hex");
            byte[] image = new byte[600];
            List<string> records = new List<string>();
            // 600 bytes in 16-byte records: 37 full ones and a last one of 8 bytes at 592.
            for (int a = 0; a < image.Length; a += 16)
            {
                // Built before the gap check, so every kept record has the same bytes as the image
                // at that address.
                byte[] data = Enumerable.Range(a, Math.Min(16, image.Length - a)).Select(i => (byte)(i * 7 + 1)).ToArray();
                // Skipping address 0x100 leaves bytes 256..271 of the image at zero.
                if (a == 0x100)
                    continue; // a gap in the hex is zero in the image
                data.CopyTo(image, a);
                // Intel HEX data record: byte count, address high and low bytes, and record type
                // 0, followed by the data.
                byte[] rec = new byte[] { (byte)data.Length, (byte)(a >> 8), (byte)a, 0 }.Concat(data).ToArray();
                // Checksum is the two's complement of the low byte of the sum of all record bytes,
                // so the record's bytes plus the checksum add to 0 mod 256.
                records.Add(":" + BitConverter.ToString(rec).Replace("-", "") + (-rec.Sum(b => b) & 0xff).ToString("X2"));
            }

            // A record with a wrong checksum stops before anything is sent.
            File.WriteAllLines(hex, new[] { records[0].Substring(0, records[0].Length - 2) + "00", ":00000001FF" });
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FW_UPDATE_REQUEST, hex);
            Assert.Equal("Hex file error : checksum error", FWStatus().Last().m_Message);
            // Nothing may have reached the flash file.
            Assert.Empty(ReadShared(flash));

            // Cleared so that FWStatus sees only the second update.
            lock (m_Events) m_Events.Clear();
            // A bootloader answers within the 50 ms read timeout; the stand-in on a busy machine may take longer.
            HyUSBSerialPrint.GetInstance().ReadTimeout = 2000;
            File.WriteAllLines(hex, records.Concat(new[] { ":00000001FF" }));
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_FW_UPDATE_REQUEST, hex);
            List<_FWUpdate_Status> status = FWStatus();
            Assert.DoesNotContain(status, s => s.m_Error);
            // Three writes, each message paired with the step count before it: the k-th message
            // shows step k−1 of 3.
            Assert.Equal(new[] { "Writing data...1/3 0/3", "Writing data...2/3 1/3", "Writing data...3/3 2/3" },
                status.Where(s => s.m_Message.StartsWith("Writing")).Select(s => s.m_Message + " " + s.m_CurrentStep + "/" + s.m_TotalStep));
            Assert.Equal("Update completed!", status.Last().m_Message);
            // The flashed bytes must equal the image, including the zeros of the skipped record.
            Assert.Equal(image, ReadShared(flash));
        }

        [Fact]
        public void PlugInAsksPrinterNameAndFirmwareVersion()
        {
            MainWindowTests.Start((w, dock, oCtrl) =>
            {
                Connect("--firmware", "2.0");
                // The PrinterStandIn process is started with firmware 2.0, and the program must
                // learn that version once it connects.
                Wait(() => HyPrintSettingManager.GetInstance().FirmwareVersion == "2.0", 10);
                Assert.Equal("3DP-110F", HySerialUtil.GetPrintName());
            });
        }

        [Fact]
        public void MonitorReadingsSavedToDataFileLoadBack()
        {
            string file = Path.Combine(m_Dir, "temps.data");
            // Each reading is a timestamp, a Z value and the printer's temperature reply.
            List<HyPrintMonitorData> saved = new[] { "ok T:51.4 /210.0 B:60.0 /60.0 @:127 B@:0", "ok T:81.6 /210.0 B:60.0 /60.0 @:127 B@:0" }
                .Select(r => new HyPrintMonitorData(DateTime.Now.AddSeconds(-3), 0.3f, r)).ToList();
            HyGenerateUtil.SaveTemperatureData_Sync(file, saved);
            // Joins the fields into one string, so saved and loaded readings compare by value.
            Func<HyPrintMonitorData, string> text = d => string.Join(" ", d.ZAxisValue, d.ExtrudeTemp, d.ExtrudeSetTemp, d.BedTemp, d.BedSetTemp, d.Elapsed);
            // Parsed from "T:81.6 /210.0 B:60.0 /60.0": extruder actual and target, then bed
            // actual and target.
            Assert.Equal(new[] { 81.6f, 210, 60, 60 }, new[] { saved[1].ExtrudeTemp, saved[1].ExtrudeSetTemp, saved[1].BedTemp, saved[1].BedSetTemp });
            Assert.Equal(saved.Select(text), HyGenerateUtil.LoadTemperatureData_Sync(file).Select(text));
        }

        [Fact]
        public void MonitorGraphClearedStartsAgainAtTimeZero()
        {
            Gui.Run(() =>
            {
                using (Cubicreator.UIs.UIComponents.HyTempGraphic g = new Cubicreator.UIs.UIComponents.HyTempGraphic { Width = 600, Height = 300 })
                {
                    // Called with 0 and 30 before BaseTime is read; BaseTime must be 30 afterwards
                    // and back to 0 after ClearData.
                    g.RefreshGraph(0, 30, new HyPrintMonitorData(DateTime.Now.AddHours(-1), 0.3f, "ok T:81.6 /210.0 B:60.0 /60.0 @:127 B@:0"));
                    Assert.Equal(30, g.BaseTime);
                    g.ClearData();
                    Assert.Equal(0, g.BaseTime);
                }
            });
        }

        /// <summary>Prints a small job as the print dialog does and returns the stand-in's log once it completed; every
        /// command the printer ran must be the next line ReadGCode made, once and in order.</summary>
        List<string> PrintJob(int noise)
        {
            Connect("--noise", noise.ToString());
            string gcode = Path.Combine(m_Dir, "job.gcode");
            File.WriteAllText(gcode, "; job\nM104 S0\nG28\nM117 Printing\nG1 Z0.3 F1200\nM106 S255 ; fan\nG1 X10 Y10 E1.5\n;M902 H0 M1\nG1 Z0.6\nT1\nG1 X0 Y0 E3\nM107\nM84\n");
            List<string> lines = HyUSBSerialPrint.GetInstance().ReadGCode(gcode, "job", _Printer_Mode.NORMAL);
            // The first prepared line announces the total line count.
            Assert.Equal("M903 S" + lines.Count, lines[0]);
            List<string> expected = new List<string>();
            for (int i = 1; i < lines.Count; i++)
            {
                // Each later line must read "N<i−1>…*<digits>", and the group takes what lies
                // between. A line that does not match yields an empty command, which is then
                // expected as "[i/n] " and fails the log comparison.
                string command = Regex.Match(lines[i], "^N" + (i - 1) + @"(.*)\*\d+$").Groups[1].Value;
                // G moves and M105 are left out; every other command must show up in the printer's
                // log as "[line/total] command".
                if (command.StartsWith("G") == false && command != "M105")
                    expected.Add(string.Format("[{0}/{1}] {2}", i, lines.Count, command));
            }
            // The trailing "; fan" comment is gone, and ";M902 H0 M1" is sent as a command.
            Assert.Equal(new[] { "[7/15] M106 S255", "[9/15] M902 H0 M1" }, expected.Where(e => e.Contains("M106") || e.Contains("M902")));

            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_START, gcode, "job");
            // Completion comes as an event; the log line is then awaited separately because
            // process output arrives asynchronously.
            Wait(() => Events(HyCommandType.CMD_COMM_PRINTING_COMPLETED).Any(), 60);
            Wait(() => Log().Contains(expected.Last()), 5);
            List<string> log = Log();
            // The bracketed log lines, less layer and M903 lines, must equal the expected list
            // exactly, which rules out repeats, gaps and reordering.
            Assert.Equal(expected, log.Where(l => l.StartsWith("[") && l.Contains("layer at") == false && l.Contains("M903") == false));
            Assert.Equal(_Printer_Status.IDLE, HyUSBSerialPrint.GetInstance().GetPrinterStatus());
            return log;
        }

        /// <summary>Starts socat and the stand-in, then lets the program look for printers as on a device change.</summary>
        void Connect(params string[] options)
        {
            string printer = Path.Combine(m_Dir, "ttyPRN"), host = Path.Combine(m_Dir, "ttyHOST");
            // socat links two pseudo-terminals into m_Dir; with -d -d it prints "PTY is <device>"
            // lines, which Ptys parses.
            Start("socat", string.Format("-d -d pty,raw,echo=0,link={0} pty,raw,echo=0,link={1}", printer, host), m_Ptys);
            // Waits until both links exist and both device paths have been logged.
            Wait(() => File.Exists(printer) && File.Exists(host) && Ptys().Count == 2, 10);
            // Runs PrinterStandIn.exe under mono on the printer end, with the flash file and any
            // extra options.
            Start("mono", string.Join(" ", new[] { "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrinterStandIn.exe") + "\"", printer, "--flash", Path.Combine(m_Dir, "flash.bin") }.Concat(options)), m_PrinterLog);
            // Waits up to 20 s for the process to print its startup line.
            Wait(() => Log().Any(l => l.StartsWith("Printer stand-in")), 20);

            // The port list is read from this variable, so only the host end is probed.
            Environment.SetEnvironmentVariable("CUBICREATOR_SERIAL_PORTS", host);
            HyCommandManager.GetInstance().NotifyCommandAsync(this, HyCommandType.CMD_COMM_PORT_PLUG_IN, false);
            // PortName is compared with the second logged device path (the host end), not with the
            // link.
            Wait(() => Events(HyCommandType.CMD_COMM_MIRETO_PLUGIN).Any() && HyUSBSerialPrint.GetInstance().PortName == Ptys()[1], 20);
            Assert.Equal(new object[] { true, Ptys()[1] }, Events(HyCommandType.CMD_COMM_MIRETO_PLUGIN).Last());
            // Clears the connect events, so each test sees only its own.
            lock (m_Events) m_Events.Clear();
        }

        void Start(string program, string arguments, List<string> lines)
        {
            Process p = new Process { StartInfo = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true } };
            // A null Data marks the end of a stream and is not recorded.
            DataReceivedEventHandler add = (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            p.OutputDataReceived += add;
            p.ErrorDataReceived += add;
            p.Start();
            m_Processes.Add(p);
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
        }

        /// <summary>
        /// Polls every 50 ms and fails the test once the deadline passes.
        /// </summary>
        static void Wait(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (done() == false)
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(50);
            }
        }

        List<string> Log() { lock (m_PrinterLog) return m_PrinterLog.ToList(); }

        List<string> Ptys()
        {
            lock (m_Ptys) return m_Ptys.Select(l => Regex.Match(l, @"PTY is (\S+)")).Where(m => m.Success).Select(m => m.Groups[1].Value).ToList();
        }

        List<object[]> Events(HyCommandType command)
        {
            lock (m_Events) return m_Events.Where(e => e.Key == command).Select(e => e.Value).ToList();
        }

        List<_FWUpdate_Status> FWStatus() { return Events(HyCommandType.CMD_FW_UPDATE_STATUS).Select(a => (_FWUpdate_Status)a[0]).ToList(); }

        static byte[] ReadShared(string path)
        {
            // ReadWrite sharing lets the read succeed while the PrinterStandIn process still has
            // the file open.
            using (FileStream f = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (MemoryStream m = new MemoryStream())
            {
                f.CopyTo(m);
                return m.ToArray();
            }
        }

        /// <summary>
        /// Unregisters first so no more events arrive. Then it stops an open print, clears the port
        /// variable, ends both processes and deletes the folder.
        /// </summary>
        public void Dispose()
        {
            ((IHyFormEditor)this).UnRegisterEditor();
            if (HyUSBSerialPrint.GetInstance().IsOpen)
                HyUSBSerialPrint.GetInstance().PrintStop(false);
            Environment.SetEnvironmentVariable("CUBICREATOR_SERIAL_PORTS", null);
            foreach (Process p in m_Processes)
            {
                try { p.Kill(); } catch (Exception) { } // it may have ended meanwhile
                // Waiting for exit lets the processes release files in m_Dir before the folder is
                // deleted.
                p.WaitForExit();
            }
            Directory.Delete(m_Dir, true);
        }

        void IHyFormEditor.UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
            // Runs for every command the manager notifies, possibly on another thread.
            lock (m_Events) m_Events.Add(new KeyValuePair<HyCommandType, object[]>(eCommand, arrArgs));
        }

        void IHyFormEditor.RegisterEditor() { HyFormEditorManager.GetInstance().RegisterEditor("PrintingTests", this); }
        void IHyFormEditor.UnRegisterEditor() { HyFormEditorManager.GetInstance().UnregisterEditor("PrintingTests"); }
        void IHyFormEditor.UpdateLanguage(HyLanguageType eLanguage) { }
        void IHyFormEditor.RefreshStatus() { }
        void IHyFormEditor.UpdateTheme(Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType rTheme) { }
    }
}
