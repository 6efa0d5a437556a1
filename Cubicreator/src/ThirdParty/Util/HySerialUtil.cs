/*
 * Wraps a SerialPort to talk to a printer by sending G-code text lines and parsing the reply
 * lines. OpenPort configures and opens the port and hooks OnDataRecevied, which joins incoming
 * bytes into newline-terminated lines in a 256-byte buffer and passes each line to
 * HandleData_String. That handler signals m_SerialAckWaitHandle, updates the busy flag and
 * publishes M912 and M913 replies as name and firmware-version notifications. CheckCurrectBaudrate
 * uses ConnectionTest to probe two baud rates, waiting on that handle for any reply. The static
 * members scan WMI Plug and Play entities for matching printers and keep the detected ports in the
 * shared m_CurrentPort dictionary, whose first entry serves as the current port and name.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Threading;

using Cubicreator.ThirdParty.GCode;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.UICore;

using System.Management;
using Cubicreator.Properties;
using System.Linq;

namespace Cubicreator.ThirdParty.Util
{
    public class HySerialUtil
    {
        public HySerialUtil()
        { 
        }

        private SerialPort m_PortControl = new SerialPort();
        private char[] SPLIT_TAG = { '\r', '\n' };
        private string m_PortName = "";
        /// <summary>
        /// Manual-reset handle: ConnectionTest resets it before probing and HandleData_String sets
        /// it for every non-blank line, so it stays signalled until the next Reset.
        /// </summary>
        private ManualResetEvent m_SerialAckWaitHandle = new ManualResetEvent(false);
        /// <summary>
        /// Collects the bytes of one reply line across DataReceived calls, so a line split over
        /// several reads is joined before it is handled.
        /// </summary>
        private byte[] bBuffer = new byte[256];

        /// <summary>
        /// Stored in application settings and tried first by GetConnectionOrder; the setter here
        /// changes Settings.Default without calling Save.
        /// </summary>
        public static int Baudrate
        {
            get { return Settings.Default.Previous_Baudrate; }
            set { Settings.Default.Previous_Baudrate = value; }
        }

        /// <summary>
        /// Logs and returns false when the write throws one of the caught exception types; any
        /// other exception type reaches the caller.
        /// </summary>
        public bool Write(byte[] arbtData)
        {
            try
            {
                m_PortControl.Write(arbtData, 0, arbtData.Length);
            }
            catch (ArgumentNullException ex)
            {
                HyTrace.WriteLine("HySerialUtil::Write Buffer is null.");
                HyTrace.WriteLine(ex.Message);
                return false;
            }
            catch (InvalidOperationException ex)
            {
                HyTrace.WriteLine("HySerialUtil::Write port not opened.");
                HyTrace.WriteLine(ex.Message);
                return false;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                HyTrace.WriteLine("HySerialUtil::Write port not opened.");
                HyTrace.WriteLine(ex.Message);
                return false;
            }
            catch (ArgumentException ex)
            {
                // ArgumentNullException and ArgumentOutOfRangeException derive from
                // ArgumentException, so they must be caught above this clause; C# rejects the
                // reverse order.
                HyTrace.WriteLine("HySerialUtil::Write offset + count is greater than the length of the buffer.");
                HyTrace.WriteLine(ex.Message);
                return false;
            }
            catch (TimeoutException ex)
            {
                HyTrace.WriteLine("HySerialUtil::Write Time out .");
                HyTrace.WriteLine(ex.Message);
                
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens at HyValue.COMMON_COMMUNICATION_BAUDRATE (the two-argument overload changes the
        /// rate afterwards). On any exception it logs and returns false, and m_PortName keeps its
        /// old value.
        /// </summary>
        public bool OpenPort(string strPort)
        {
            try
            {
                m_PortControl.PortName = strPort;
                m_PortControl.BaudRate = HyValue.COMMON_COMMUNICATION_BAUDRATE;
                m_PortControl.DataBits = 8;

                m_PortControl.DtrEnable = false;
                m_PortControl.Parity = Parity.None;
                m_PortControl.ReadBufferSize = 4096;

                // Reads block for at most 50 ms; a write that the device does not accept within
                // 3000 ms throws TimeoutException.
                m_PortControl.ReadTimeout = 50;
                m_PortControl.RtsEnable = true;
                m_PortControl.StopBits = StopBits.One;
                m_PortControl.WriteBufferSize = 4096;

                m_PortControl.WriteTimeout = 3000;

                // Waits CHECK_COUNT, i.e. 1000 ms, before every open, which slows each
                // ConnectionTest and each open test in CheckMiretoDevice.
                Thread.Sleep(HySerialUtil.CHECK_COUNT);

                m_PortControl.Open();
                m_PortControl.DataReceived += OnDataRecevied;

                // 2017. 3. 31 clear port buffer
                ClearBuffer();
                // Mono's SerialPort raises no DataReceived: a thread hands the handler what arrives while the port is open.
                if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                {
                    // The polling thread calls the handler with null event args, which the handler
                    // never reads, and it stops once IsOpen turns false or the port throws while
                    // closing; as a background thread it does not keep the process alive.
                    new Thread(() =>
                    {
                        try { while (m_PortControl.IsOpen) { if (m_PortControl.BytesToRead > 0) OnDataRecevied(m_PortControl, null); Thread.Sleep(10); } }
                        catch (InvalidOperationException) { } // closed meanwhile
                        catch (System.IO.IOException) { } // closed between the check and the read
                    }) { IsBackground = true }.Start();
                }
                
            }
            catch (Exception ex)
            {
                HyTrace.WriteLineError(ex);
                return false;
            }

            // Save
            m_PortName = strPort;
            return true;
        }

        /// <summary>
        /// Reads and discards whatever is already queued until BytesToRead reaches zero, so stale
        /// bytes are not parsed as a reply; does nothing when the port is closed.
        /// </summary>
        private void ClearBuffer()
        {
            if (m_PortControl.IsOpen)
            {
                int nReadByte = 0;
                while (true)
                {
                    nReadByte = m_PortControl.BytesToRead;
                    if (nReadByte <= 0)
                    {
                        break;
                    }

                    byte[] ackByte = new byte[nReadByte];
                    m_PortControl.Read(ackByte, 0, ackByte.Length);
                }
            }
        }

        /// <summary>
        /// The port is first opened at the default rate and then switched to nBaudRate while open;
        /// a null or empty name, a failed open or a rejected rate returns false.
        /// </summary>
        public bool OpenPort(string strPortName, int nBaudRate)
        {
            if (string.IsNullOrEmpty(strPortName))
            {
                return false;
            }

            if (OpenPort(strPortName) == false)
            {
                return false;
            }

            try
            {
                m_PortControl.BaudRate = nBaudRate;
            }
            catch (Exception ex)
            {
                HyTrace.WriteLineError(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requests the printer name (M912) and then the firmware version (M913), pausing
        /// COUNT_DOWN_COUNT (10 ms) and then CHECK_COUNT / 10 (100 ms); the replies arrive later
        /// through HandleData_String.
        /// </summary>
        private void CheckDevicePrifile()
        {
            if (m_PortControl.IsOpen == true)
            {
                // M912
                SendCode(HyGCodeType.M912.ToString());
                Thread.Sleep(HySerialUtil.COUNT_DOWN_COUNT);

                // M913
                SendCode(HyGCodeType.M913.ToString());
                Thread.Sleep(HySerialUtil.CHECK_COUNT / 10);
            }
        }

        /// <summary>
        /// Receives one line that still ends with its newline byte and dispatches it by content:
        /// resend, M912, M913, S1 to S3, then everything else.
        /// </summary>
        private void HandleData_String(string strData)
        {
            if (string.IsNullOrEmpty(strData) == true || string.IsNullOrWhiteSpace(strData) == true)
            {
                return;
            }

            HyTrace.WriteLineInfo("HySerialUtil::HandleData_String::%s", strData);

            // Any reply line shows the printer answers at the current baud rate.
            m_SerialAckWaitHandle.Set();

            // Matched anywhere in the line regardless of case, and tested before the prefix
            // checks, so it takes precedence over them.
            if (strData.ToLower().Contains("resend"))
            {
                // 에러 처리
                // M105가 처리 되지 않으니 다시 요청~
                SendCode(HyGCodeType.M105.ToString());
                DeviceBusy = false;
            }
            else if (strData.StartsWith(HyGCodeType.M912.ToString()) == true) // PrintName
            {
                // Drops the command text plus one separator character and trims, e.g. "M912
                // X1\r\n" gives "X1"; the name is stored only if m_CurrentPort already tracks a
                // port.
                string strPrintName = strData.Substring(HyGCodeType.M912.ToString().Length + 1).Trim();
                DeviceBusy = false;
                SetPrintName(strPrintName);

                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_DEVICE_NAME_UPDATE, true, strPrintName);
            }
            else if (strData.StartsWith(HyGCodeType.M913.ToString()) == true) // Fireware version
            {
                // Same parsing as the M912 branch, e.g. "M913 1.2\r\n" gives "1.2", stored on the
                // print-setting manager before the notification is sent.
                string strFirewareVersion = strData.Substring(HyGCodeType.M913.ToString().Length + 1).Trim();

                HyPrintSettingManager.GetInstance().FirmwareVersion = strFirewareVersion;

                DeviceBusy = false;

                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_FIRMWARE_VERSION_UPDATE, true, strFirewareVersion);
            }
            else if (strData.StartsWith("S1") == true) // 프린트 중
            {
                // Lines starting with S1, S2 or S3 set the busy flag and mark the connected device
                // as "Busy"; any other unmatched line clears the flag.
                DeviceBusy = true;
                HyPrintSettingManager.GetInstance().CurrentPrintSetting.ConnectedDevice = "Busy";
            }
            else if (strData.StartsWith("S2") == true) // 프린트 중
            {
                DeviceBusy = true;
                HyPrintSettingManager.GetInstance().CurrentPrintSetting.ConnectedDevice = "Busy";
            }
            else if (strData.StartsWith("S3") == true) // 프린트 중
            {
                DeviceBusy = true;
                HyPrintSettingManager.GetInstance().CurrentPrintSetting.ConnectedDevice = "Busy";
            }
            else
            {
                DeviceBusy = false;
            }
        }
        
        /// <summary>
        /// Reads every queued byte and splits the stream on byte 10. Other bytes, including '\r',
        /// go into bBuffer; when a newline arrives after at least one byte, the newline is appended
        /// and the whole line is handed on, e.g. "ok\r\n" gives "ok\r\n". A newline with an empty
        /// buffer is ignored, so consecutive newlines produce no empty lines, and a line longer
        /// than 256 bytes restarts at position 0, dropping its earlier bytes.
        /// </summary>
        private void OnDataRecevied(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                int nReadByte = 0;
                nReadByte = m_PortControl.BytesToRead;
                byte[] ackByte = new byte[nReadByte];
                m_PortControl.Read(ackByte, 0, nReadByte);
                
                // Notify 
                if (nReadByte > 0)
                {
                    string data = Encoding.ASCII.GetString(ackByte, 0, nReadByte);

                    for (int i = 0; i < nReadByte; i++)
                    {
                        if (ackByte[i] == 10) // \n(newLine)
                        {
                            if (m_ReadBuffPos != 0)
                            {
                                bBuffer[m_ReadBuffPos] = ackByte[i];
                                string strData = Encoding.ASCII.GetString(bBuffer, 0, m_ReadBuffPos + 1);
                                HandleData_String(strData);
                                
                                bBuffer.Initialize();
                                // Resetting the position starts a new line; old bytes past it are
                                // never decoded because GetString is bounded by the position.
                                m_ReadBuffPos = 0;
                            }
                        }
                        else
                        {
                            if (m_ReadBuffPos < bBuffer.Length)
                            {
                                bBuffer[m_ReadBuffPos] = ackByte[i];
                                m_ReadBuffPos++;
                            }
                            else
                            {
                                m_ReadBuffPos = 0;
                                bBuffer[m_ReadBuffPos] = ackByte[i];
                                m_ReadBuffPos++;
                            }
                            
                        }
                        
                    }
                }
            }
            
            catch (Exception ex)
            {
                // Any failure while reading or handling a line is logged and swallowed, so the
                // event or polling thread keeps running.
                HyTrace.WriteLineError(ex);
            }
        }

        /// <summary>
        /// Only sends the request; the reply updates the stored name asynchronously through
        /// HandleData_String.
        /// </summary>
        public void RequestDeviceNameByUSB()
        {
            SendCode(HyGCodeType.M912.ToString());
        }

        public void RequestDeviceVersionByUSB()
        {
            SendCode(HyGCodeType.M913.ToString());
        }

        /// <summary>
        /// Upper-cases the code and appends "\r\n". If the port is closed, it reopens it with the
        /// current settings and re-attaches the handler, removing it first so it is never
        /// registered twice. Errors are logged and never reported to the caller.
        /// </summary>
        private void SendCode(string strCode)
        {
            try
            {
                if (m_PortControl.IsOpen == false)
                {
                    m_PortControl.Open();
                    m_PortControl.DataReceived -= OnDataRecevied;
                    m_PortControl.DataReceived += OnDataRecevied;
                }

                byte[] code = null;
                code = Encoding.ASCII.GetBytes(strCode.ToUpper() + "\r\n");
                m_PortControl.Write(code, 0, code.Length);
            }
            catch (Exception ex)
            {
                HyTrace.WriteLineError(ex);
            }
        }

        public bool IsOpen
        {
            get { return m_PortControl.IsOpen; }
        }

        /// <summary>
        /// Detaches the handler before closing so no further lines are handled; on non-Windows the
        /// polling thread ends once IsOpen turns false.
        /// </summary>
        public void ClosePort()
        {
            try
            {
                if (m_PortControl.IsOpen)
                {
                    m_PortControl.DataReceived -= OnDataRecevied;
                    m_PortControl.Close();
                }
            }
            catch (Exception ex)
            {
                HyTrace.WriteLineError(ex);

            }
        }

        /// <summary>
        /// Takes the four characters after "VID_" and after "PID_" in the WMI device ID, e.g.
        /// "USB\VID_1234&amp;PID_ABCD\5" gives "1234:ABCD". If a marker is missing, IndexOf gives
        /// -1 and the substring starts at index 3, and an ID too short for four characters throws.
        /// </summary>
        private static string GetIDs(System.Management.ManagementObject queryObj)
        {
            string deviceID = queryObj["deviceid"].ToString();

            int vidIndex = deviceID.IndexOf("VID_");
            string startingAtVid = deviceID.Substring(vidIndex + 4);
            string vid = startingAtVid.Substring(0, 4);

            int pidIndex = deviceID.IndexOf("PID_");
            string startingAtPid = deviceID.Substring(pidIndex + 4);
            string pid = startingAtPid.Substring(0, 4);

            return string.Format("{0}:{1}", vid, pid);
        }

        /// <summary>
        /// Case-insensitive comparison with a single VID:PID pair.
        /// </summary>
        private static bool IsMiretoDevice(System.Management.ManagementObject queryObj)
        {
            return string.Compare(GetIDs(queryObj), "03EB:204B", true) == 0;
        }

        /// <summary>
        /// Checks every Win32_PnPEntity: a caption containing "atmega" or "hvs" matches, otherwise
        /// the VID:PID check decides. Each match is added to m_CurrentPort and strComport ends as
        /// the last match found. With checkForRemove the found ports are compared with the tracked
        /// ones to report one that disappeared; otherwise the found port is test-opened.
        /// </summary>
        public static void CheckMiretoDevice(ref bool found, ref string strComport, bool checkForRemove)
        {
            found = false;
            strComport = "";

            System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("root\\CIMV2",
                                                                                                                "SELECT * FROM Win32_PnPEntity");

            List<string> availablePorts = new List<string>();
            bool bMiretoPrinter = false;

            foreach (System.Management.ManagementObject queryObj in searcher.Get())
            {
                // JIRA No HM16230501 - HV3 PRO 프린터의 프린터 인식 문제
                // JIRA No CUIV-62 - Zeus HD, Zeus HD XL
                if (queryObj["Caption"] != null)
                {
                    string strCap = queryObj["Caption"].ToString();
                    if (strCap.ToLower().IndexOf("atmega") != -1)
                    {
                        bMiretoPrinter = true;
                    }
                    else if (strCap.ToLower().IndexOf("hvs") != -1)
                    {
                        bMiretoPrinter = true;
                    }
                    else
                    {
                        bMiretoPrinter = IsMiretoDevice(queryObj);
                    }

                    string strComportIndex = "";
                    if (bMiretoPrinter)
                    {
                        strComportIndex = queryObj["Caption"].ToString().ToLower();
                        // The port is taken after the last "(com" or "(/" in the lower-cased
                        // caption, e.g. "usb serial (com4)" has the marker at 11, giving "com4)"
                        // and then "com4"; a marker at position 0 or none rejects the device.
                        int nIndex = Math.Max(strComportIndex.LastIndexOf("(com"), strComportIndex.LastIndexOf("(/")); // or a device path on Linux
                        if (nIndex > 0)
                        {
                            strComportIndex = strComportIndex.Substring(nIndex + 1).Replace(")", "");
                        }
                        else
                        {
                            bMiretoPrinter = false;
                        }
                    }

                    if (bMiretoPrinter)
                    {
                        // 임시
                        if (m_CurrentPort.ContainsKey(strComportIndex) == false)
                        {
                            // Newly seen ports get an empty name until an M912 reply fills it in;
                            // entries leave only through the removal branch or a failed open test.
                            m_CurrentPort.Add(strComportIndex, "");
                        }
                        
                        availablePorts.Add(strComportIndex);
                        strComport = strComportIndex;
                        found = true;
                    }
                }
            }
            
            // Port Open Test : Added 2017. 01. 05
            if (checkForRemove == true)
            {
                // 프린터가 여러개를 같이 연결하면
                // bool 값이 False 임
                bool bFound = false;
                string strRemovedPortName = "";

                // No matching device is present: strComport gets the first previously tracked
                // port, found stays false, and tracking is cleared.
                if (availablePorts.Count == 0)
                {
                    strComport = GetPrintPortName();
                    m_CurrentPort.Clear();
                    return;
                }
                else if (availablePorts.Count == m_CurrentPort.Keys.Count)
                {
                    found = false;
                    strComport = "";
                    return;
                }
                else
                {
                    // The inner loop stops at the first available port that differs from the
                    // tracked one and records that tracked port; the outer loop then stops. E.g.
                    // tracked {com3, com4} with available {com4} compares com3 with com4, so com3
                    // is removed and returned.
                    foreach (string strRemovedPort in m_CurrentPort.Keys)
                    {
                        foreach (string strPort in availablePorts)
                        {
                            bFound = (strPort == strRemovedPort);
                            if (bFound == false)
                            {
                                strRemovedPortName = strRemovedPort;
                                break;
                            }
                        }

                        if (bFound == false)
                        {
                            break;
                        }
                    }

                    if (string.IsNullOrEmpty(strRemovedPortName) == false)
                    {
                        if (m_CurrentPort.ContainsKey(strRemovedPortName) == true)
                        {
                            m_CurrentPort.Remove(strRemovedPortName);

                            strComport = strRemovedPortName;
                            return;
                        }
                    }
                }
            }
            // Check To Open
            else if (found == true && string.IsNullOrEmpty(strComport) == false)
            {
                // Open Test	
                HySerialUtil serialUtil = new HySerialUtil();

                // Uses a separate instance for the test. On failure the port is dropped from
                // tracking and found and strComport are cleared; on success the port is closed
                // again so that another instance can open it.
                if (serialUtil.OpenPort(strComport) == false)
                {
                    found = false;

                    if (m_CurrentPort.ContainsKey(strComport) == true)
                    {
                        m_CurrentPort.Remove(strComport);
                    }

                    strComport = "";
                }
                else
                {
                    // Opened
                    serialUtil.ClosePort();
                }
            }
        }

        // 멀티 프린터에 대한 연결은 고려되지 않았음
        private static Dictionary<string, string> m_CurrentPort = new Dictionary<string, string>(); 

        /// <summary>
        /// Gives the first key in the dictionary's enumeration order, or "" when nothing is
        /// tracked.
        /// </summary>
        public static string GetPrintPortName()
        {
            foreach (string strCurrentPort in m_CurrentPort.Keys)
            {
                return strCurrentPort;    
            }

            // if it is not returned
            return "";
        }

        /// <summary>
        /// Gives the name stored for the first tracked port, which is "" until an M912 reply has
        /// set it.
        /// </summary>
        public static string GetPrintName()
        {
            foreach (string strCurrentPort in m_CurrentPort.Values)
            {
                return strCurrentPort;
            }
            
            // if it is not returned
            return "";
        }

        /// <summary>
        /// Names for ports that are not tracked are dropped.
        /// </summary>
        public static void SetPrintName(string comport, string name)
        {
            if (m_CurrentPort.Keys.Contains(comport))
            {
                m_CurrentPort[comport] = name;
            }
        }

        /// <summary>
        /// When nothing is tracked, the port name is "" and the name is dropped.
        /// </summary>
        public static void SetPrintName(string name)
        {
            SetPrintName(GetPrintPortName(), name);
        }

        // To x Print 에서 사용하는 코드
        public bool CheckCurrectBaudrate(string strPort)
        {
            // Tries the saved baud rate first and then the alternative; the port is closed between
            // attempts because ConnectionTest opens it again. On success the port stays open, name
            // and version requests follow, and a further 100 ms passes before returning.
            List<int> connectionOrder = GetConnectionOrder();

            if (ConnectionTest(strPort, connectionOrder[0]) == false)
            {
                ClosePort();
                if (ConnectionTest(strPort, connectionOrder[1]) == false)
                {
                    return false;
                }
            }

            CheckDevicePrifile();
            System.Threading.Thread.Sleep(100);

            return true;
        }

        /// <summary>
        /// Gives two rates: the saved one, then 115200 if the saved one equals the 250000 constant,
        /// else 250000. E.g. saved 115200 gives [115200, 250000], and saved 250000 gives [250000,
        /// 115200].
        /// </summary>
        private List<int> GetConnectionOrder()
        {
            List<int> bauds = new List<int>();
            bauds.Add(Baudrate);

            if (Baudrate == HyValue.COMMON_COMMUNICATION_BAUDRATE_250000)
                bauds.Add(HyValue.COMMON_COMMUNICATION_BAUDRATE_115200);
            else
                bauds.Add(HyValue.COMMON_COMMUNICATION_BAUDRATE_250000);

            return bauds;
        }

        /// <summary>
        /// Resets the handle before opening so a reply from an earlier attempt cannot count, sends
        /// M105, and waits up to CHECK_COUNT (1000 ms). Any non-blank line counts as success; its
        /// content is not checked.
        /// </summary>
        private bool ConnectionTest(string strPort, int nBaudrate)
        {
            HyTrace.WriteLineInfo("Try to connect : " + strPort + " baudrate : " + nBaudrate.ToString());

            m_SerialAckWaitHandle.Reset();

            string strCode = "M105"; // temp
            // if is not opened
            if (OpenPort(strPort, nBaudrate) == false)
            {
                return false;
            }

            // send to port
            byte[] code = null;
            code = Encoding.ASCII.GetBytes(strCode + "\r\n");
            if (Write(code) == false)
            {
                return false;
            }

            if (m_SerialAckWaitHandle.WaitOne(HySerialUtil.CHECK_COUNT) == false)
            {
                return false;
            }

            HyTrace.WriteLineInfo("connected :" + strPort + " baudrate: " + nBaudrate.ToString());

            // check rsp
            return true;
        }

        // const VALUE
        const int CHECK_TIMES = 10;
        /// <summary>
        /// These are used as milliseconds: CHECK_COUNT is the pre-open delay and the
        /// acknowledgement wait, and both appear as pauses in CheckDevicePrifile.
        /// </summary>
        const int COUNT_DOWN_COUNT = 10;
        const int CHECK_COUNT = 1000;

        /// <summary>
        /// Written by HandleData_String from each reply line.
        /// </summary>
        private bool DeviceBusy = false;
        private int m_CheckCount = 0;
        private int m_CountDownTime = 0;


        /// <summary>
        /// Next free index in bBuffer; it persists between DataReceived calls so partial lines
        /// carry over.
        /// </summary>
        private int m_ReadBuffPos = 0;

    }
}
