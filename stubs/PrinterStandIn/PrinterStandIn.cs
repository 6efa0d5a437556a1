// Printer stand-in: plays the USB 3D printer that the program prints to (HyUSBSerialPrint, HySerialUtil), on a serial
// device given on the command line, e.g. one end of a socat pseudo-terminal pair (see README). It answers what it is
// sent as the printer's firmware does: numbered lines "N<n><command>*<xor>" are checked (a bad checksum or a number out
// of turn gets "Resend:<expected>" then "ok"), each command gets "ok"; M105 reports "T:<now> /<target> B:<now> /<target>
// @:<power> B@:<power>"; the heaters move toward the targets of M104/M109/M140/M190 and M109/M190 wait, reporting once a
// second; M903/M904 start/end a job, M905 S1/S0 and M906 S0 pause/resume, M911 checks the model ("ok de" when it is not
// this printer's), M912/M913 answer the model name and firmware version. Frames starting with 0x1B are the STK500v2
// bootloader (sign-on, enter/leave progmode, SPI chip erase, load address, program/read flash); the flash is kept in a file.
// Usage: PrinterStandIn <serial device> [--flash FILE (flash.bin)] [--model NAME (3DP-110F)] [--firmware VERSION (1.0)]
//        [--noise N: every Nth numbered line arrives garbled, as over a noisy cable, N >= 2]
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace PrinterStandIn
{
    internal static class Program
    {
        /// <summary>
        /// The heaters here move toward their goal in a straight line at HEAT_RATE and stop exactly
        /// on it, whereas a real heater slows as it nears the target and can overshoot.
        /// </summary>
        const double AMBIENT = 25, HEAT_RATE = 30; // degrees C, degrees C per second

        static Stream s_Port;
        static FileStream s_Flash;
        static string s_Model = "3DP-110F", s_Firmware = "1.0";
        static readonly double[] s_Temp = { AMBIENT, AMBIENT, AMBIENT }, s_Target = new double[3]; // T0, T1, bed
        static int s_Tool, s_LastLine, s_Waiting = -1, s_JobLines, s_JobDone, s_Noise, s_Numbered;
        static bool s_Relative;
        static double s_Z;
        static uint s_Address;
        static readonly Queue<string> s_Pending = new Queue<string>();

        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: PrinterStandIn <serial device> [--flash FILE] [--model NAME] [--firmware VERSION] [--noise N]");
                return 2;
            }
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Dictionary<string, string> options = new Dictionary<string, string> { { "--flash", "flash.bin" }, { "--model", s_Model }, { "--firmware", s_Firmware }, { "--noise", "0" } };
            for (int i = 1; i + 1 < args.Length; i += 2)
                options[args[i]] = args[i + 1];
            s_Model = options["--model"];
            s_Firmware = options["--firmware"];
            s_Noise = int.Parse(options["--noise"]);
            if (Path.DirectorySeparatorChar == '\\')
            {
                SerialPort serial = new SerialPort(args[0], 250000);
                serial.Open();
                s_Port = serial.BaseStream;
            }
            else
                s_Port = new FileStream(args[0], FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            s_Flash = new FileStream(options["--flash"], FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read);
            Console.WriteLine("Printer stand-in {0} (firmware {1}) on {2}, flash in {3}", s_Model, s_Firmware, args[0], s_Flash.Name);

            BlockingCollection<byte[]> input = new BlockingCollection<byte[]>();
            new Thread(() =>
            {
                byte[] chunk = new byte[4096];
                int n;
                try
                {
                    while ((n = s_Port.Read(chunk, 0, chunk.Length)) > 0)
                        input.Add(chunk.Take(n).ToArray());
                }
                catch (IOException e)
                {
                    Console.WriteLine(e.Message);
                }
                input.CompleteAdding();
            }) { IsBackground = true }.Start();

            List<byte> buffer = new List<byte>();
            DateTime last = DateTime.Now, lastReport = last;
            while (input.IsCompleted == false)
            {
                byte[] chunk;
                if (input.TryTake(out chunk, 20))
                    buffer.AddRange(chunk);
                Consume(buffer);

                double dt = (DateTime.Now - last).TotalSeconds;
                last = DateTime.Now;
                for (int i = 0; i < 3; i++)
                {
                    double goal = s_Target[i] > 0 ? s_Target[i] : AMBIENT;
                    s_Temp[i] += Math.Max(-HEAT_RATE * dt, Math.Min(HEAT_RATE * dt, goal - s_Temp[i]));
                }
                if (s_Waiting >= 0 && s_Temp[s_Waiting] >= s_Target[s_Waiting] - 1)
                {
                    s_Waiting = -1;
                    Send("ok");
                    while (s_Waiting < 0 && s_Pending.Count > 0)
                        Handle(s_Pending.Dequeue());
                }
                else if (s_Waiting >= 0 && (DateTime.Now - lastReport).TotalSeconds >= 1)
                {
                    lastReport = DateTime.Now;
                    Send(Report());
                }
            }
            return 0;
        }

        static void Consume(List<byte> buffer)
        {
            while (buffer.Count > 0)
            {
                if (buffer[0] == 0x1b)
                {
                    if (buffer.Count < 5 || buffer.Count < ((buffer[2] << 8) | buffer[3]) + 6)
                        return;
                    int total = ((buffer[2] << 8) | buffer[3]) + 6;
                    Bootloader(buffer.Take(total).ToArray());
                    buffer.RemoveRange(0, total);
                    continue;
                }
                int end = buffer.IndexOf((byte)'\n');
                if (end < 0)
                    return;
                string line = Encoding.ASCII.GetString(buffer.Take(end).ToArray()).Trim('\r', ' ', '\0');
                buffer.RemoveRange(0, end + 1);
                if (line.Length == 0)
                    continue;
                // A heat-up wait holds further commands back, as the firmware does; a stop ends the wait.
                if (s_Waiting >= 0 && line.Contains("M904") == false)
                    s_Pending.Enqueue(line);
                else
                    Handle(line);
            }
        }

        static void Handle(string line)
        {
            string command = line;
            if (line[0] == 'N')
            {
                Match m = Regex.Match(line, @"^N(\d+)(.*)\*(\d+)$");
                int expected = (s_LastLine + 1) & 0xffff;
                if ((s_Noise > 0 && ++s_Numbered % s_Noise == 0) || m.Success == false || Encoding.ASCII.GetBytes(line.Substring(0, line.LastIndexOf('*'))).Aggregate(0, (x, b) => x ^ b) != int.Parse(m.Groups[3].Value))
                {
                    Resend(expected, "checksum error", line);
                    return;
                }
                int number = int.Parse(m.Groups[1].Value);
                command = m.Groups[2].Value.Trim();
                if (command.StartsWith("M110"))
                    number = (int)Param(command, 'N', number);
                else if (number != expected)
                {
                    Resend(expected, "line number out of turn", line);
                    return;
                }
                s_LastLine = number;
            }
            Execute(command);
        }

        static void Resend(int expected, string reason, string line)
        {
            Console.WriteLine("{0}: {1} -> Resend:{2}", reason, line, expected);
            Send("Resend:" + expected + "\nok");
        }

        static double Param(string command, char letter, double missing)
        {
            Match m = Regex.Match(command, " " + letter + @"(-?[\d.]+)");
            return m.Success ? double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) : missing;
        }

        static string Report()
        {
            // The power fields are only ever 127 while below target or 0 otherwise, whereas a
            // regulated heater reports levels in between as it holds its temperature.
            return string.Format(CultureInfo.InvariantCulture, "T:{0:0.0} /{1:0.0} B:{2:0.0} /{3:0.0} @:{4} B@:{5}", s_Temp[s_Tool], s_Target[s_Tool],
                s_Temp[2], s_Target[2], s_Temp[s_Tool] < s_Target[s_Tool] ? 127 : 0, s_Temp[2] < s_Target[2] ? 127 : 0);
        }

        static void Execute(string command)
        {
            string code = command.Split(' ')[0].ToUpperInvariant(), text = command.Substring(code.Length).Trim();
            string reply = "ok";
            s_JobDone++;
            if (code[0] != 'G' && code != "M105")
                Console.WriteLine("[{0}/{1}] {2}", s_JobDone, s_JobLines, command);
            switch (code)
            {
                case "M105": reply = "ok " + Report(); break;
                case "M104":
                case "M109":
                    int tool = (int)Param(command, 'T', s_Tool);
                    s_Target[tool] = Param(command, 'S', 0);
                    if (code == "M109" && s_Target[tool] > 0) { s_Waiting = tool; return; }
                    break;
                case "M140":
                case "M190":
                    s_Target[2] = Param(command, 'S', 0);
                    if (code == "M190" && s_Target[2] > 0) { s_Waiting = 2; return; }
                    break;
                case "T0":
                case "T1": s_Tool = code[1] - '0'; break;
                case "G90": s_Relative = false; break;
                case "G91": s_Relative = true; break;
                case "G28": s_Z = 0; break;
                case "G0":
                case "G1":
                    double z = Param(command, 'Z', double.NaN);
                    if (double.IsNaN(z) == false)
                    {
                        s_Z = s_Relative ? s_Z + z : z;
                        Console.WriteLine("[{0}/{1}] layer at Z{2}", s_JobDone, s_JobLines, s_Z);
                    }
                    break;
                case "M903": s_JobLines = (int)Param(command, 'S', 0); s_JobDone = 0; Console.WriteLine("job of {0} lines", s_JobLines); break;
                case "M904": s_Waiting = -1; s_Pending.Clear(); s_Target[0] = s_Target[1] = s_Target[2] = 0; Console.WriteLine("job ended"); break;
                case "M905": Console.WriteLine(Param(command, 'S', 0) == 1 ? "paused" : "resumed"); break;
                case "M906": Console.WriteLine("resumed after filament change"); break;
                case "M911": if (text != s_Model) reply = "ok de"; break;
                case "M912": reply = "M912 " + s_Model + "\nok"; break;
                case "M913": reply = "M913 " + s_Firmware + "\nok"; break;
            }
            Send(reply);
        }

        static void Send(string text)
        {
            byte[] data = Encoding.ASCII.GetBytes(text + "\n");
            s_Port.Write(data, 0, data.Length);
            s_Port.Flush();
        }

        static void Bootloader(byte[] frame)
        {
            byte[] body = frame.Skip(5).Take(frame.Length - 6).ToArray(), answer;
            if (frame[4] != 0x0e || frame.Aggregate(0, (x, b) => x ^ b) != 0)
                answer = new byte[] { 0xb0, 0xc1 }; // ANSWER_CKSUM_ERROR, STATUS_CKSUM_ERROR
            else
            {
                switch (body[0])
                {
                    case 0x01: // CMD_SIGN_ON
                        answer = new byte[] { 0x01, 0x00, 0x08 }.Concat(Encoding.ASCII.GetBytes("AVRISP_2")).ToArray();
                        break;
                    case 0x10: // CMD_ENTER_PROGMODE_ISP
                    case 0x11: // CMD_LEAVE_PROGMODE_ISP
                        answer = new byte[] { body[0], 0x00 };
                        break;
                    case 0x12: // CMD_CHIP_ERASE_ISP
                        s_Flash.SetLength(0);
                        answer = new byte[] { body[0], 0x00 };
                        break;
                    case 0x1d: // CMD_SPI_MULTI: numTx, numRx, rxStartAddr, tx...; the AVR shifts back the byte it got before
                        if (body[4] == 0xac && body[5] == 0x80)
                            s_Flash.SetLength(0);
                        answer = new byte[] { 0x1d, 0x00 }.Concat(Enumerable.Range(body[3], body[2]).Select(i => i > 0 && i <= body[1] ? body[3 + i] : (byte)0)).Concat(new byte[] { 0x00 }).ToArray();
                        break;
                    case 0x06: // CMD_LOAD_ADDRESS, a word address; bit 31 selects the extended address
                        s_Address = (uint)(((body[1] & 0x7f) << 24) | (body[2] << 16) | (body[3] << 8) | body[4]);
                        answer = new byte[] { 0x06, 0x00 };
                        break;
                    case 0x13: // CMD_PROGRAM_FLASH_ISP: numBytes, mode, delay, cmd1..3, poll1..2, data
                        long at = s_Address * 2L;
                        s_Flash.Seek(0, SeekOrigin.End);
                        while (s_Flash.Length < at)
                            s_Flash.WriteByte(0xff);
                        s_Flash.Position = at;
                        s_Flash.Write(body, 10, Math.Min((body[1] << 8) | body[2], body.Length - 10));
                        s_Flash.Flush();
                        Console.WriteLine("flash page at 0x{0:X5}: {1} bytes", at, body.Length - 10);
                        s_Address += (uint)(((body[1] << 8) | body[2]) / 2);
                        answer = new byte[] { 0x13, 0x00 };
                        break;
                    case 0x14: // CMD_READ_FLASH_ISP: numBytes, cmd1
                        int count = (body[1] << 8) | body[2];
                        byte[] data = Enumerable.Repeat((byte)0xff, count).ToArray();
                        s_Flash.Position = Math.Min(s_Address * 2L, s_Flash.Length);
                        s_Flash.Read(data, 0, (int)Math.Min(count, s_Flash.Length - s_Flash.Position));
                        s_Address += (uint)(count / 2);
                        answer = new byte[] { 0x14, 0x00 }.Concat(data).Concat(new byte[] { 0x00 }).ToArray();
                        break;
                    default:
                        answer = new byte[] { body[0], 0xc9 }; // STATUS_CMD_UNKNOWN
                        break;
                }
            }
            byte[] reply = new byte[] { 0x1b, frame[1], (byte)(answer.Length >> 8), (byte)answer.Length, 0x0e }.Concat(answer).ToArray();
            reply = reply.Concat(new byte[] { (byte)reply.Aggregate(0, (x, b) => x ^ b) }).ToArray();
            s_Port.Write(reply, 0, reply.Length);
            s_Port.Flush();
        }
    }
}
