/*
 * Drives a 3D printer over a serial port. It reads a G-code file into a list of outgoing lines,
 * and a background thread runs a step machine that writes those lines and parses the printer's
 * replies. In normal mode each line carries a line number and checksum and goes out after the
 * previous reply, and resend requests move the shared index back. In SD mode the lines are
 * uploaded in groups of three to a card file, which is then started and polled for progress. Calls
 * such as PrintStart, PrintPause, PrintResume and PrintStop change the step and status fields that
 * the thread reads, and progress, temperatures and state changes go out through the command
 * manager. The same port is also used to flash firmware from an Intel HEX file through a framed
 * binary exchange.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using Cubicreator.Engine3D;
using Cubicreator.ThirdParty.GCode;
using Cubicreator.ThirdParty.Util;
using Velvovik.WinFormsUI.Profile;
using Cubicreator.UICore;

namespace Cubicreator.ThirdParty.Platform
{
    /// <summary>
    /// Derives from SerialPort, so Open, Close, Read, Write, BytesToRead and the port settings used
    /// throughout are its own inherited members. Step, status, monitor, the line lists and the
    /// index are read and written both by calls from the UI side and by the interface thread.
    /// </summary>
    public class HyUSBSerialPrint : SerialPort, IHyPrinterComm, IHyFormEditor, IDisposable
    {
        #region Singleton(Instance)

        /// <summary>
        /// Single shared instance, created lazily by GetInstance and cleared by ReleaseInstance.
        /// </summary>
        private static HyUSBSerialPrint m_Instance = null;

        /// <summary>
        /// Creates the object on the first call; the private constructor registers it as a form
        /// editor and builds the pause timer. Later calls return the same object until
        /// ReleaseInstance clears the field.
        /// </summary>
        public static HyUSBSerialPrint GetInstance()
        {
            if (m_Instance == null)
                m_Instance = new HyUSBSerialPrint();

            return m_Instance;
        }

        /// <summary>
        /// Tears the instance down in a fixed order: it waits for the interface thread to return,
        /// closes the port, removes the editor registration and then suppresses the finalizer. The
        /// Join blocks until the loop sees m_RequestStop, so a running print must have been stopped
        /// or ended first or this call waits indefinitely.
        /// </summary>
        public static void ReleaseInstance()
        {
            if (m_Instance == null)
                return;

            if (m_Instance.m_IFThread != null)
                m_Instance.m_IFThread.Join();

            if (m_Instance.IsOpen == true)
                m_Instance.Close();

            m_Instance.UnRegisterEditor();

            GC.SuppressFinalize(m_Instance);
            // After this, the next GetInstance builds a new object with a fresh registration,
            // timer and index.
            m_Instance = null;
        }

        #endregion

        #region Members(Instance)

        /// <summary>
        /// Selects which branch of the Interface loop runs on each pass. PrintStart, PrintPause,
        /// PrintResume, SendDataManual and the loop itself all set it.
        /// </summary>
        private _Comm_Step m_Step = _Comm_Step.WAIT; //Step
        /// <summary>
        /// Printer state seen by the rest of the program. It is copied into m_Monitor.m_Status
        /// before notifications that carry the monitor.
        /// </summary>
        private _Printer_Status m_Status; //Status
        private _Printer_Mode m_Mode = _Printer_Mode.NORMAL; //Mode
        /// <summary>
        /// One snapshot object that is updated in place and passed with monitoring, pause, filament
        /// and completion notifications.
        /// </summary>
        private _Printer_MonitoringData m_Monitor = new _Printer_MonitoringData(); //Monitoring
        private string m_Log = "";
        /// <summary>
        /// Path given to PrintStart. PrintEnd deletes this file when a print completes.
        /// </summary>
        private string m_GCodeFile = "";
        /// <summary>
        /// Card file name, which is the model name plus ".hvs". The same text appears in the
        /// M28/M29 upload wrapper built by ReadGCode and in the M23 select in SD_PRINT_START.
        /// </summary>
        private string m_SDTargetFile = "";
        //GCode
        private List<string> m_GCodeLines = new List<string>(); //GCode List
        /// <summary>
        /// Queue of manual commands. The REQ step writes these ahead of file lines, SendDataManual
        /// appends to it under a lock on this list, and PrintStop waits for it to drain.
        /// </summary>
        private List<string> m_GCodeManual = new List<string>(); //GCode List
        //Thread
        private Thread m_IFThread = null; //Thread
        /// <summary>
        /// Set by PrintStop and PrintEnd to end the Interface loop. PrintStart clears it only after
        /// joining the previous thread.
        /// </summary>
        private bool m_RequestStop = false; //Flag-Request Stop
        //Not supported direct stop for heat up
        private bool m_DirectFlag = false;
        //Dispose
        private bool m_bDispose = false;

        /// <summary>
        /// Last buffer written by WriteData, kept so ResendData can write exactly the same bytes
        /// again.
        /// </summary>
        private byte[] m_bWrite;
        /// <summary>
        /// Time elapsed since the last WriteData. It is recomputed on every REQ_WAIT pass and reset
        /// to zero by each write.
        /// </summary>
        private TimeSpan m_EstimateRequest = new TimeSpan();
        private DateTime m_WriteTime;

        //Pause timer
        private System.Windows.Forms.Timer m_PauseTimer;
        /// <summary>
        /// Container that owns the pause timer; InitializeComponent creates it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// True while HEATING or AUTO_TILTING unless an "a0" reply has been seen during this print,
        /// because that reply sets m_DirectFlag and PrintStart clears it. PrintStop uses this to
        /// ask the user before a UI stop goes ahead.
        /// </summary>
        public bool NotSupportDirectStop
        {
            get
            {
                return m_DirectFlag == false && (m_Status == _Printer_Status.HEATING || m_Status == _Printer_Status.AUTO_TILTING);
            }
            private set { m_DirectFlag = value; }
        }

        public _Printer_Status Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }

        /// <summary>
        /// The setter traces the text held before the assignment and then stores the new value, so
        /// each trace line shows the previous entry.
        /// </summary>
        public string Log
        {
            get { return m_Log; }
            set
            {
                Cubicreator.UICore.HyTrace.WriteLineInfo(m_Log);
                m_Log = value;
            }
        }
        #endregion

        #region Private Members

        /// <summary>
        /// List position of the last line taken for sending, starting at -1. The object is also the
        /// lock that PrintStart, the REQ and REQ_WAIT steps and the upload step take before
        /// touching the index. PrintStart replaces it inside its own lock, so later lock statements
        /// use the new object.
        /// </summary>
        private SyncInt32 SyncIndexer = new SyncInt32();

        /// <summary>
        /// Private, so instances come only from GetInstance. No port settings are applied here;
        /// UpdatePortName does that.
        /// </summary>
        private HyUSBSerialPrint()
        {
            RegisterEditor();
            InitializeComponent();
        }

        /// <summary>
        /// To update the port name of this object
        /// </summary>
        /// <param name="strPortName"></param>
        public void UpdatePortName(string strPortName)
        {
            // Returns without change while the port is open, since SerialPort does not allow the
            // port name to change while open. Otherwise it resets step, status and mode and
            // applies fixed settings: 8 data bits, no parity, one stop bit, RTS on, DTR off and
            // 4096-byte buffers.
            try
            {
                if (IsOpen)
                    return;

                m_Step = _Comm_Step.WAIT;
                m_Status = _Printer_Status.IDLE;
                m_Mode = _Printer_Mode.NORMAL;
                this.PortName = strPortName;
                this.BaudRate = HyValue.COMMON_COMMUNICATION_BAUDRATE;
                this.DataBits = 8;
                this.DtrEnable = false;
                this.Parity = Parity.None;
                this.ReadBufferSize = 4096;
                // The 50 ms read timeout also bounds the single Read in RecvDataForFWUpdate, which
                // is given no timeout of its own. The 3000 ms write timeout limits each Write in
                // the print loop.
                this.ReadTimeout = 50;
                this.RtsEnable = true;
                this.StopBits = StopBits.One;
                this.WriteBufferSize = 4096;
                this.WriteTimeout = 3000;
            }
            catch (Exception ex)
            {
                Cubicreator.UICore.HyTrace.WriteLineError(ex);
                WinUtil.ShowMessageBoxParent(ex.Message);
            }
        }

        /// <summary>
        /// Calls Dispose only if it has not already run. Both Dispose and ReleaseInstance suppress
        /// finalization, so in most paths this never runs.
        /// </summary>
        ~HyUSBSerialPrint()
        {
            if (m_bDispose == false)
                Dispose();
        }

        /// <summary>
        /// Marks itself disposed first, then waits for the interface thread and closes the port. An
        /// IOException from these steps is traced and shown in a message box rather than thrown.
        /// </summary>
        public void Dispose()
        {
            m_bDispose = true;

            try
            {
                if (m_IFThread != null)
                    m_IFThread.Join();
                if (IsOpen)
                    Close();
            }
            catch (IOException e)
            {
                HyTrace.WriteLineError(e);
                WinUtil.ShowMessageBoxParent(e.Message, "USB comm error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            GC.SuppressFinalize(this);
        }

        #endregion

        #region Printing Methods(Instance)

        /// <summary>
        /// Connet to device
        /// </summary>
        /// <param name="_ip">string, IP address</param>
        /// <param name="_port">uint, Connecting port</param>
        /// <returns>Success or fail</returns>
        public bool Connect(string _ip, uint _port)
        {
            // Ignores both arguments and always returns false; only the port-name overload opens
            // anything.
            return false;
        }

        /// <summary>
        /// Connet to device
        /// </summary>
        /// <param name="_port">string, Port name</param>
        /// <returns>Success or fail</returns>
        public bool Connect(string _port)
        {
            //Open
            if (IsOpen == false)
                Open();

            // The argument is not used. The port opens under whatever name UpdatePortName last
            // set, and the result reports whether it is open now.
            return IsOpen;
        }

        /// <summary>
        /// Start printing
        /// </summary>
        /// <param name="_sGcode">string, G-Code Path</param>
        /// <param name="_modelName">string, Model name</param>
        /// <returns>Success or fail</returns>
        public bool PrintStart(string _sGcode, string _modelName, _Printer_Mode _mode)
        {
            // Loads the file, requires IDLE status, sets mode, first step and status, opens the
            // port and starts a new interface thread. Any exception, including the checks thrown
            // here, is traced and shown. The handler then resets index, step, status and monitor,
            // sends PRINTING_STOPPED and returns false.
            try
            {
                lock (SyncIndexer)
                {
                    //Set G-Code list
                    if (File.Exists(_sGcode) == false)
                        throw new Exception("GCode file not found!");

                    // NORMAL mode yields numbered, checksummed lines behind an M903 header.
                    // SEND_GCODEFILE yields groups of three lines wrapped in M28/M29.
                    m_GCodeLines = ReadGCode(_sGcode, _modelName, _mode);
                    m_GCodeFile = _sGcode;
                    m_SDTargetFile = _modelName + ".hvs";

                    // An empty result also covers a read failure, because ReadGCode catches its
                    // own errors and returns an empty list.
                    if (m_GCodeLines.Count <= 0)
                        throw new Exception("GCode not found!");

                    //Once connect...
                    if (m_Status == _Printer_Status.NOT_CONNECTED)
                        throw new Exception("Printer not connected!");
                    //Printer ready?
                    if (m_Status != _Printer_Status.IDLE)
                        throw new Exception("Printer not ready!");

                    // A fresh indexer starts at -1, so the loop's first Increase selects entry 0.
                    SyncIndexer = new SyncInt32();

                    m_DirectFlag = false;
                    //Printing mode
                    m_Mode = _mode;
                    //Set step
                    m_Step = _mode == _Printer_Mode.SEND_GCODEFILE ? _Comm_Step.SD_UPLOAD_REQ : _Comm_Step.REQ;
                    // SD mode starts in the upload steps with SD_UPLOADING. Normal mode starts in
                    // REQ with HEATING, and the loop later changes that status on G28 and M117
                    // lines.
                    m_Status = _mode == _Printer_Mode.SEND_GCODEFILE ? _Printer_Status.SD_UPLOADING : _Printer_Status.HEATING;

                    //Reset monitoring value
                    m_Monitor.m_GCodeTotalCnt = m_GCodeLines.Count;
                    m_Monitor.m_ZAxisValue = 0.0f;
                    m_Monitor.m_TempBed = "0";
                    m_Monitor.m_TempExt = "0";
                    m_Monitor.m_Status = m_Status;

                    //Serial port
                    if (IsOpen == false)
                        Open();

                    //Thread start
                    // Any earlier interface thread is joined before a new one starts, so only one
                    // loop ever drives the port. The stop flag is cleared only after the join, so
                    // the earlier loop still sees it and ends.
                    if (m_IFThread != null)
                    {
                        m_IFThread.Join();
                        m_IFThread = null;
                    }

                    m_RequestStop = false;

                    // The loop reads the step, status, mode and line list assigned above, so all
                    // of them are set before the thread starts.
                    m_IFThread = new Thread(new ThreadStart(Interface));
                    m_IFThread.Start();

                    // This notification is sent while the indexer lock is still held.
                    Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                        this,
                        Cubicreator.UICore.HyCommandType.CMD_COMM_PRINTING_STARTED
                    );
                }

                return true;
            }
            catch (Exception e)
            {
                HyTrace.WriteLineError(e);
                WinUtil.ShowMessageBoxParent(e.Message);

                // Puts the index back at -1 on whichever indexer is current when the failure
                // happens.
                SyncIndexer.Release("start fail.");

                m_Step = _Comm_Step.WAIT;
                m_Status = _Printer_Status.IDLE;

                m_Monitor.m_GCodeTotalCnt = 0;
                m_Monitor.m_ZAxisValue = 0.0f;
                m_Monitor.m_TempBed = "0";
                m_Monitor.m_TempExt = "0";
                m_Monitor.m_Status = m_Status;
                Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                    this,
                    Cubicreator.UICore.HyCommandType.CMD_COMM_PRINTING_STOPPED
                    );

                return false;
            }
        }

        /// <summary>
        /// Pause printing
        /// </summary>
        public void PrintPause(bool bFilamentLost = false)
        {
            // While HEATING or AUTO_TILTING the pause is refused and nothing is sent. A localized
            // notice goes to the top-left location unless the call came from a filament-loss
            // reply, which passes true.
            if (m_Status == _Printer_Status.HEATING || m_Status == _Printer_Status.AUTO_TILTING)
            {
                string message = "";
                if (m_Status == _Printer_Status.HEATING)
                    message = Cubicreator.UICore.HyLanguageManager.GetInstance().GetText("alert_WaitForHeatComplete");
                else
                    message = Cubicreator.UICore.HyLanguageManager.GetInstance().GetText("alert_WaitForAutoLevelComplete");

                if (false == bFilamentLost)
                {
                    Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(this, Cubicreator.UICore.HyCommandType.CMD_MESSAGE_INFORMATION, message, Cubicreator.Engine3D.Model3D.DisplayLocation.LEFT_TOP, 5000);
                }
                return;
            }

            // Setting WAIT first stops the loop from taking new lines. The 100 ms sleep gives the
            // loop, which sleeps 10 ms per pass, time to see that before the pause code is written
            // directly.
            m_Step = _Comm_Step.WAIT;
            m_Status = _Printer_Status.PAUSED;
            m_Monitor.m_Status = m_Status;
            Thread.Sleep(100);

            // NORMAL sends M905 S1 and SD mode sends M25. Any other mode sends nothing but is
            // still marked paused.
            switch (m_Mode)
            {
                case _Printer_Mode.NORMAL:
                    SendDataManual("M905 S1", true);
                    break;
                case _Printer_Mode.SEND_GCODEFILE:
                    SendDataManual("M25", true);
                    break;
            }

            // Set again because a direct SendDataManual leaves m_Step at REQ_WAIT.
            m_Step = _Comm_Step.WAIT;
            m_Status = _Printer_Status.PAUSED;
            m_Monitor.m_Status = m_Status;

            Thread.Sleep(100);

            Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                this,
                Cubicreator.UICore.HyCommandType.CMD_COMM_PRINTING_PAUSED,
                m_Monitor
                );

            // While paused, OnPauseTick sends M105 directly every 2000 ms. PrintResume, PrintStop
            // and PrintEnd stop the timer.
            m_PauseTimer.Start();
        }

        /// <summary>
        /// Resume printing
        /// </summary>
        public void PrintResume(bool _FilamentLost)
        {
            // NORMAL sends M906 S0 after a filament loss and M905 S0 otherwise, then returns the
            // loop to REQ so file lines flow again. SD mode sends M24 and returns to polling with
            // M27. Each path waits 100 ms after its direct send before changing the step, since
            // that send had set REQ_WAIT.
            switch (m_Mode)
            {
                case _Printer_Mode.NORMAL:
                    //Send code for resumming
                    if (_FilamentLost == true)
                    {
                        SendDataManual("M906 S0", true);
                    }
                    else
                    {
                        SendDataManual("M905 S0", true);
                    }
                    Thread.Sleep(100);
                    m_Step = _Comm_Step.REQ;
                    // Z is only parsed while PRINTING and is zeroed by PrintStart. A Z value still
                    // at 0 therefore means no Z move was seen yet, and the state goes back to
                    // HEATING instead of PRINTING.
                    m_Status = m_Monitor.m_ZAxisValue == 0.0f ? _Printer_Status.HEATING : _Printer_Status.PRINTING;
                    break;
                case _Printer_Mode.SEND_GCODEFILE:
                    //Send code for resumming
                    SendDataManual("M24", true);
                    Thread.Sleep(100);
                    m_Step = _Comm_Step.SD_PRINT_REPORT_REQ;
                    m_Status = _Printer_Status.SD_PRINTING;
                    break;
            }

            m_Monitor.m_Status = m_Status;

            Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                this,
                Cubicreator.UICore.HyCommandType.CMD_COMM_PRINTING_RESUMED
                );

            m_PauseTimer.Stop();
        }

        /// <summary>
        /// Posts a stop request through the command manager with this object and the user-stop
        /// flag, instead of calling PrintStop on the calling thread. The interface loop uses it for
        /// the "tf", "de" and ERROR cases.
        /// </summary>
        private void PrintStopAsync(bool _UserStop)
        {
            Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommandAsync(
                this,
                Cubicreator.UICore.HyCommandType.CMD_COMM_PRINTING_STOP_ASYNC,
                this,
                _UserStop
                );
        }

        /// <summary>
        /// Stop printing
        /// </summary>
        public void PrintStop(bool _UserStop, bool StopFromUI = false)
        {
            // Decides whether the stop codes are written at once or queued. They go direct for UI
            // stops, or when the loop is in WAIT or ERROR and is not reading replies. Otherwise
            // they are queued so the loop writes them between file lines in REQ.
            bool hasResponse = false;
            if (true == StopFromUI || m_Step == _Comm_Step.WAIT || m_Step == _Comm_Step.ERROR)
                hasResponse = true;

            // When a direct stop is not supported (HEATING or AUTO_TILTING with no "a0" reply), a
            // UI stop first asks the user and returns on No. A non-UI stop continues without
            // asking.
            if (NotSupportDirectStop == true)
            {
                if (true == StopFromUI)
                {
                    if (WinUtil.ShowMessageBoxParentReturnResult(Cubicreator.UICore.HyLanguageManager.GetInstance().GetText("STOP_WARNING"),
                        "warning",   MessageBoxButtons.YesNo)
                       == DialogResult.No)
                        return;
                }
            }

            #region by User stop

            // Only user stops send codes: NORMAL mode sends M904 and M84, and SD mode always sends
            // M25 directly.
            if (_UserStop)
            {
                switch (m_Mode)
                {
                    case _Printer_Mode.NORMAL:
                        SendDataManual("M904", hasResponse);
                        SendDataManual("M84", hasResponse);
                        break;
                    case _Printer_Mode.SEND_GCODEFILE:
                        // SD mode halts the card print with M25.
                        SendDataManual("M25", true);
                        break;
                }
            }
            #endregion

            //Wait for queued data
            while(m_GCodeManual.Count > 0)
            {
                // Queued codes are written by the interface thread, so this waits in 10 ms steps,
                // pumping UI messages, until the queue is empty.
                Thread.Sleep(10);
                Application.DoEvents();
            }

            // The stop flag is set only after the queue drains, so the loop is still running while
            // it writes those codes. The thread is not joined here; PrintStart or ReleaseInstance
            // joins it later.
            m_RequestStop = true;

            if (_UserStop == true)
                SyncIndexer.Release("stop by user");
            else
                SyncIndexer.Release("stop by device");

            m_Step = _Comm_Step.WAIT;
            m_Status = _Printer_Status.IDLE;

            m_Monitor.m_GCodeTotalCnt = 0;
            m_Monitor.m_ZAxisValue = 0.0f;
            m_Monitor.m_TempBed = "0";
            m_Monitor.m_TempExt = "0";
            m_Monitor.m_Status = m_Status;

            //Serial close
            try
            {
                // A failure to close is only traced, and the notifications below still go out.
                if (IsOpen == true)
                    Close();
            }
            catch (IOException e)
            {
                HyTrace.WriteLineError(e);
            }

            Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(this,
               Cubicreator.UICore.HyCommandType.CMD_GCODE_SETDIRTY);

            Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                this,
                Cubicreator.UICore.HyCommandType.CMD_COMM_PRINTING_STOPPED
                );

            // Stops the M105 pause timer if a pause left it running.
            if (m_PauseTimer.Enabled == true)
                m_PauseTimer.Stop();
        }

        /// <summary>
        /// End printing
        /// </summary>
        public void PrintEnd()
        {
            // Reached from the loop's WORKEND step, so it runs on the interface thread, and the
            // stop flag ends that loop after the current pass. Unlike PrintStop it sends no codes
            // and does not catch errors from Close. It deletes the G-code file and reports
            // PRINTING_COMPLETED with the monitor snapshot.
            m_RequestStop = true;

            SyncIndexer.Release("end");

            m_Step = _Comm_Step.WAIT;
            m_Status = _Printer_Status.IDLE;

            m_Monitor.m_GCodeTotalCnt = 0;
            m_Monitor.m_ZAxisValue = 0.0f;
            m_Monitor.m_TempBed = "0";
            m_Monitor.m_TempExt = "0";
            m_Monitor.m_Status = m_Status;

            //Serial close
            if (IsOpen == true)
                Close();

            //Delete temporary file
            if (File.Exists(m_GCodeFile))
                File.Delete(m_GCodeFile);

            Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(this,
               Cubicreator.UICore.HyCommandType.CMD_GCODE_SETDIRTY);

            Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                this,
                Cubicreator.UICore.HyCommandType.CMD_COMM_PRINTING_COMPLETED,
                m_Monitor
                );

            if (m_PauseTimer.Enabled == true)
                m_PauseTimer.Stop();
        }

        /// <summary>
        /// G-Code Read
        /// </summary>
        /// <param name="_sGcode">string, G-Code Path</param>
        /// <param name="_modelName">string, Model name</param>
        /// <returns>Success or fail</returns>
        public List<string> ReadGCode(string _sGcode, string _modelName, _Printer_Mode _mode)
        {
            // Builds the outgoing line list. On any exception it traces and shows the error and
            // clears the list, so the caller receives an empty list.
            List<string> arrInternalGCodeLines = new List<string>();

            // SD-mode state: how many lines the current group holds so far, and their text joined
            // with newline characters.
            int SequentialCount = 0;
            string SequentialLine = "";
            try
            {
                using (StreamReader sr = new StreamReader(_sGcode))
                {
                    while (sr.EndOfStream == false)
                    {
                        string GCodeLine = sr.ReadLine();
                        //Printer mode?
                        if (_mode == _Printer_Mode.SEND_GCODEFILE)
                        {
                            //Save GCode
                            if ((GCodeLine.Length > 0 && GCodeLine.Substring(0, 1) == "G") |
                                (GCodeLine.Length > 0 && GCodeLine.Substring(0, 1) == "M") |
                                (GCodeLine.Length > 1 && GCodeLine.Substring(0, 2) == "T0") |
                                (GCodeLine.Length > 1 && GCodeLine.Substring(0, 2) == "T1"))
                            {
                                // In SD mode only lines starting with G, M, T0 or T1 are kept, so
                                // comments and blank lines are dropped. Every three kept lines
                                // become one entry. When the reader reaches the end, any partial
                                // group is added, so seven kept lines give entries of 3, 3 and 1
                                // lines.
                                SequentialLine += GCodeLine + "\n";
                                SequentialCount++;
                                //Sequential line composing
                                if (SequentialCount == 3)
                                {
                                    arrInternalGCodeLines.Add(SequentialLine);
                                    SequentialCount = 0;
                                    SequentialLine = "";
                                }
                            }
                            //Finally save first line
                            if (sr.EndOfStream == true & SequentialLine != "")
                                arrInternalGCodeLines.Add(SequentialLine);
                        }
                        else if (_mode == _Printer_Mode.NORMAL)
                        {
                            //Init line
                            if (arrInternalGCodeLines.Count == 0)
                            {
                                // The first two numbered entries go in before the first file line:
                                // M110 N0 numbered 0 and M105 numbered 1.
                                arrInternalGCodeLines.Add(ComposeCRC_GCode("M110 N0", 0));
                                arrInternalGCodeLines.Add(ComposeCRC_GCode("M105", 1));
                            }

                            if (GCodeLine.Length > 0)
                            {
                                // Each line number equals the list count before the add, so
                                // numbers run 0, 1, 2 and so on in list order. After each
                                // non-empty line, a numbered M105 is appended whenever the count
                                // is a multiple of 500. A commented ";M902" line is sent with its
                                // leading semicolon removed.
                                if (GCodeLine.Substring(0, 1) == "G" | GCodeLine.Substring(0, 1) == "M")
                                    arrInternalGCodeLines.Add(ComposeCRC_GCode(GCodeLine, arrInternalGCodeLines.Count));

                                // Tool-change lines are only matched when the line has at least
                                // two characters.
                                if (GCodeLine.Length > 1 && (GCodeLine.Substring(0, 2) == "T0" | GCodeLine.Substring(0, 2) == "T1"))
                                    arrInternalGCodeLines.Add(ComposeCRC_GCode(GCodeLine, arrInternalGCodeLines.Count));

                                //Insert temperature request
                                if (arrInternalGCodeLines.Count % 500 == 0)
                                    arrInternalGCodeLines.Add(ComposeCRC_GCode("M105", arrInternalGCodeLines.Count));

                                //Add duration
                                if (GCodeLine.StartsWith(";M902"))
                                    arrInternalGCodeLines.Add(ComposeCRC_GCode(GCodeLine.Substring(1, GCodeLine.Length - 1), arrInternalGCodeLines.Count));
                            }
                        }
                    }
                }

                // In NORMAL mode an unnumbered M903 header goes in at position 0 and carries the
                // final list size. For example, 100 built entries give "M903 S101" and a list of
                // 101 entries. Every numbered line then sits one position after its own number,
                // which GetGCodeIndexByRequestIndex relies on.
                if (_mode == _Printer_Mode.SEND_GCODEFILE)
                {
                    // The upload entries are wrapped with M28 and M29 naming the card file. These
                    // two entries carry no line number or checksum.
                    arrInternalGCodeLines.Insert(0, "M28 " + _modelName + ".hvs" + "\n");
                    arrInternalGCodeLines.Add("M29 " + _modelName + ".hvs" + "\n");
                }
                else if (_mode == _Printer_Mode.NORMAL)
                    arrInternalGCodeLines.Insert(0, "M903 S" + (arrInternalGCodeLines.Count + 1));

            }
            catch (Exception e)
            {
                HyTrace.WriteLineError(e);
                WinUtil.ShowMessageBoxParent(e.Message);
                arrInternalGCodeLines.Clear();
            }

            return arrInternalGCodeLines;
        }

        /// <summary>
        /// Cuts any ';' comment and trims the rest, then prefixes "N" and the index masked to 16
        /// bits with no space. It appends '*' and the XOR of all ASCII bytes as a decimal number.
        /// For example, "M105" at index 1 becomes "N1M105", whose bytes XOR to 6, giving
        /// "N1M105*6". An index of 65536 is written as N0.
        /// </summary>
        private string ComposeCRC_GCode(string _sData, int _index)
        {
            string sRet = "";
            byte[] data = null;
            int cs = 0;

            int intFirst = _sData.IndexOf(';');
            // Without a ';' the text is kept as it is, including any surrounding spaces.
            if (intFirst >= 0)
                _sData = _sData.Substring(0, intFirst).Trim();

            _sData = "N" + (_index & 0xffff).ToString() + _sData;
            data = System.Text.Encoding.ASCII.GetBytes(_sData);

            cs = 0;
            for (int i = 0; i < data.Length; i++)
            {
                cs = cs ^ data[i];
            }
            sRet = _sData + "*" + cs.ToString();

            return sRet;
        }

        /// <summary>
        /// Maps a line number from a resend reply back to a list position and returns that position
        /// minus one, so the loop's next Increase writes the requested line. It returns -1 when
        /// nothing has been sent yet or the number is negative.
        /// </summary>
        private void GetGCodeIndexByRequestIndex(bool bSuccessParse, int inGCodeIdx, out int outGCodeIdx)
        {
            if (SyncIndexer.GCodeIndex <= 0 || inGCodeIdx < 0)
            {
                outGCodeIdx = -1;
                return;
            }
            // Line numbers wrap, so a number alone is ambiguous. The block count taken from the
            // current index picks the 0xFFFF-sized range it belongs to: with the index at 120 the
            // count is 0, and at 70000 it is 1.
            int blockCount = SyncIndexer.GCodeIndex % 0xFFFF == 0 ? SyncIndexer.GCodeIndex / 0xFFFF - 1 : SyncIndexer.GCodeIndex / 0xFFFF;
            // When bSuccessParse is false, the start point is one before the current index instead
            // of the requested number.
            int calculatedIdx = bSuccessParse == true ? 0xFFFF * blockCount + inGCodeIdx : SyncIndexer.GCodeIndex - 1;

            // The +1 steps over the unnumbered M903 header. For example, with the index at 120, a
            // request for 100 gives calculatedIdx 100. The scan starts at position 101, which
            // holds N100, matches at once and the method returns 100.
            int index = calculatedIdx + 1;
            while (true)
            {
                // Walks back while the entry's number is higher than the one requested and forward
                // while it is lower. It stops on a match, or on an entry that does not start with
                // "N", such as the header at position 0.
                string line = m_GCodeLines[index];
                int reqIdx = 0;
                if (line.StartsWith("N") == false)
                    break;

                string reqlineIdx = "";
                for (int i = 1; i < line.Length; i++)
                {
                    char n = line[i];
                    if (char.IsDigit(n) == false)
                        break;
                    reqlineIdx += n;
                }

                // Digits after "N" are collected up to the first non-digit, so "N100G1 X5*12"
                // yields 100.
                int.TryParse(reqlineIdx, out reqIdx);

                if (reqIdx > inGCodeIdx)
                {
                    index--;
                    continue;
                }
                else if (reqIdx == inGCodeIdx)
                {
                    break;
                }
                index++;
            }

            outGCodeIdx = index - 1;
        }

        public _Printer_Status GetPrinterStatus()
        {
            return m_Status;
        }

        #endregion

        #region Thread Core Method(InstancedMethod)

        /// <summary>
        /// Body of the interface thread. Each pass runs one switch on m_Step followed by a 10 ms
        /// sleep, until m_RequestStop is set. In every reading step, reply bytes collect in a
        /// shared 255-byte buffer until a line feed arrives, and then the whole line is decoded as
        /// ASCII and handled.
        /// </summary>
        private void Interface()
        {
            // Fixing en-US on this thread means culture-dependent text conversions here use '.' as
            // the decimal separator, whatever the system culture is.
            System.Globalization.CultureInfo ip = new System.Globalization.CultureInfo("en-US");
            System.Threading.Thread.CurrentThread.CurrentCulture = ip;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ip;

            byte[] bBuffer = new byte[255], bUnit = new byte[255];
            int cBuffer = 0;
            string sBuffer = "";

            // bResending is set after a parsed resend request and holds REQ back until the next
            // "ok". bStepCommand becomes true once a queued manual command has been written.
            bool bResending = false;
            bool bStepCommand = false;
            while (m_RequestStop == false)
            {
                //Step each
                switch (m_Step)
                {
                    // Idle step: nothing is written or read, and the connected state is posted on
                    // every pass.
                    case _Comm_Step.WAIT:
                        {
                            Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommandAsync(this, Cubicreator.UICore.HyCommandType.CMD_COMM_STATE_UPDATE, HyComStatusType.COM_STATUS_CONNECTED); ;
                        }
                        break;
                    case _Comm_Step.REQ:
                        {
                            // Queued manual commands go before file lines, one per pass,
                            // uppercased and ended with a newline, and the step moves to REQ_WAIT.
                            // They use Write rather than WriteData, so the resend buffer and write
                            // time still refer to the last file line. File lines are sent only
                            // when the status is not PAUSED.
                            if (m_GCodeManual.Count > 0)
                            {
                                lock (m_GCodeManual)
                                {
                                    string sGCode = m_GCodeManual[0];
                                    byte[] bData = System.Text.Encoding.ASCII.GetBytes(sGCode.ToUpper() + "\n");
                                    Write(bData, 0, bData.Length);
                                    Cubicreator.UICore.HyTrace.WriteLineInfo("GCODE_WRITE[Manual]::%s", sGCode);
                                    m_Step = _Comm_Step.REQ_WAIT;
                                    m_GCodeManual.RemoveAt(0);
                                    bStepCommand = true;
                                }
                            }
                            else
                            {
                                if (m_Status != _Printer_Status.PAUSED)
                                {
                                    lock (SyncIndexer)
                                    {
                                        // After a resend request the index already points one
                                        // before the line to repeat. This pass goes straight to
                                        // REQ_WAIT without writing. The next "ok" clears the flag,
                                        // and the following REQ then advances to that line.
                                        if(bResending == true)
                                        {
                                            m_Step = _Comm_Step.REQ_WAIT;
                                            Cubicreator.UICore.HyTrace.WriteLineInfo("Skip REQ process by request resend.[next index: %d]", SyncIndexer.GCodeIndex);
                                            break;
                                        }

                                        // An index below -1 is reset to -1 before it advances, so
                                        // the first line sent is always entry 0.
                                        if (SyncIndexer.GCodeIndex < -1)
                                            SyncIndexer.Release("first start USB");

                                        SyncIndexer.Increase();
                                        m_Monitor.m_GCodeCurIndex = SyncIndexer.GCodeIndex;

                                        // Past the last entry the loop moves to WORKEND, which
                                        // calls PrintEnd.
                                        if (SyncIndexer.GCodeIndex >= m_GCodeLines.Count)
                                        {
                                            m_Step = _Comm_Step.WORKEND;
                                            break;
                                        }

                                        // Status follows the line content. A G28 line sets
                                        // AUTO_TILTING, and the first M117 line seen while not
                                        // PRINTING records the start time and sets PRINTING.
                                        string sGCode = m_GCodeLines[SyncIndexer.GCodeIndex];

                                        //Status change(not print status following...)
                                        if (sGCode.IndexOf("G28") != -1)
                                            m_Status = _Printer_Status.AUTO_TILTING;

                                        //Start message
                                        if (sGCode.IndexOf("M117") != -1 & m_Status != _Printer_Status.PRINTING)
                                        {
                                            m_Monitor.m_StartedTime = DateTime.Now;
                                            m_Status = _Printer_Status.PRINTING;
                                        }

                                        //Z-Axis
                                        if (m_Status == _Printer_Status.PRINTING &
                                            sGCode.IndexOf(" Z") != -1)
                                        {
                                            // Z is read only while PRINTING, from a line
                                            // containing " Z". The token starting with Z is
                                            // parsed, cut at '*' when the checksum follows it. For
                                            // "N120G1 F600 Z0.3*45" the token "Z0.3*45" yields
                                            // 0.3.
                                            string[] arrSplitedCode = sGCode.Split(' ');
                                            for (int i = 0; i <= arrSplitedCode.Length - 1; i++)
                                            {
                                                if (arrSplitedCode[i].Length > 0 && arrSplitedCode[i].Substring(0, 1) == "Z")
                                                {
                                                    int idxCRC = arrSplitedCode[i].IndexOf('*');
                                                    if (-1 == idxCRC)
                                                        HyConvert.TryParse(arrSplitedCode[i].Substring(1), out m_Monitor.m_ZAxisValue);
                                                    else
                                                        HyConvert.TryParse(arrSplitedCode[i].Substring(1, idxCRC - 1), out m_Monitor.m_ZAxisValue);
                                                }
                                            }
                                        }

                                        m_Monitor.m_Status = m_Status;
                                        // A monitoring snapshot with the current index and status
                                        // goes out before each file line is written.
                                        Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                                            this,
                                            Cubicreator.UICore.HyCommandType.CMD_COMM_MONITORING,
                                            m_Monitor
                                            );

                                        try
                                        {
                                            // WriteData keeps the bytes and the write time, so
                                            // ResendData and m_EstimateRequest refer to this line.
                                            WriteData(sGCode + "\n");
                                            Cubicreator.UICore.HyTrace.WriteLineInfo("GCODE_WRITE[%d]::%s", SyncIndexer.GCodeIndex, sGCode);
                                            Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommandAsync(this, Cubicreator.UICore.HyCommandType.CMD_COMM_STATE_UPDATE, HyComStatusType.COM_STATUS_SEND);

                                            m_Step = _Comm_Step.REQ_WAIT;

                                            //Process - M905 Command
                                            if (sGCode.IndexOf("M905") != -1)
                                            {
                                                // A file line containing M905 pauses the print from
                                                // inside the loop. The step goes to WAIT, so no more
                                                // lines are sent until PrintResume sets REQ. The
                                                // pause timer is not started on this path.
                                                m_Step = _Comm_Step.WAIT;
                                                m_Status = _Printer_Status.PAUSED;
                                                m_Monitor.m_Status = m_Status;

                                                Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                                                    this,
                                                    Cubicreator.UICore.HyCommandType.CMD_COMM_PRINTING_PAUSED,
                                                    m_Monitor
                                                    );

                                                //Update last value
                                                Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                                                    this,
                                                    Cubicreator.UICore.HyCommandType.CMD_COMM_MONITORING,
                                                    m_Monitor
                                                    );
                                            }

                                        }
                                        catch (IOException e)
                                        {
                                            HyTrace.WriteLineError(e);
                                            // A write failure moves to ERROR, and the next pass
                                            // posts a user stop.
                                            m_Step = _Comm_Step.ERROR;
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case _Comm_Step.REQ_WAIT:
                        {
                            // Reading and resend handling run under the indexer lock, as the REQ
                            // step does, so the index is never changed by both at once from this
                            // thread's side.
                            lock (SyncIndexer)
                            {
                                //Communication
                                try
                                {
                                    if (IsOpen == true)
                                    {
                                        int cBytes = 0;
                                        cBytes = BytesToRead;
                                        // Recomputed on every pass, so it keeps growing while the
                                        // printer is silent.
                                        m_EstimateRequest = DateTime.Now - m_WriteTime;

                                        // With nothing to read the loop stays here. It goes back
                                        // to REQ early only when manual commands are queued and no
                                        // manual command has been written yet.
                                        if (cBytes <= 0) //REQ Wait...
                                        {
                                            //Wait next gcode sending
                                            if (m_GCodeManual.Count > 0 && bStepCommand == false)
                                            {
                                                m_Step = _Comm_Step.REQ;
                                            }
                                        }
                                        else //Process reading...
                                        {
                                            byte[] bIn = new byte[cBytes];
                                            int cRead = Read(bIn, 0, bIn.Length);

                                            if (cRead > 0)
                                            {
                                                for (int i = 0; i < cRead; i++)
                                                {
                                                    // A line feed completes a reply. The collected bytes
                                                    // plus the feed are decoded and traced, and both
                                                    // buffers are replaced and the count reset, so the
                                                    // next reply starts at position 0.
                                                    if (bIn[i] == 10)//<LF>
                                                    {
                                                        m_EstimateRequest = DateTime.Now - m_WriteTime;
                                                        bBuffer[cBuffer] = bIn[i];
                                                        Array.Copy(bBuffer, bUnit, cBuffer + 1);

                                                        sBuffer = System.Text.Encoding.ASCII.GetString(bUnit, 0, cBuffer + 1);
                                                        Cubicreator.UICore.HyTrace.WriteLineInfo("GCODE_READ::%s", sBuffer);
                                                        Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommandAsync(this, Cubicreator.UICore.HyCommandType.CMD_COMM_STATE_UPDATE, HyComStatusType.COM_STATUS_RECEIVE);
                                                        bUnit = new byte[255];
                                                        bBuffer = new byte[255];
                                                        cBuffer = 0;

                                                        // A reply starting with "o", such as "ok", is
                                                        // checked for extra flags, and a plain one returns
                                                        // to REQ so the next line can go. Any such reply
                                                        // also ends a pending resend wait.
                                                        if (sBuffer.ToLower().Substring(0, 1) == "o")
                                                        {
                                                            // An "fs1" reply pauses as for a filament loss, with
                                                            // no notice if HEATING or AUTO_TILTING, and switches
                                                            // to FILAMENT_LOSTING once. Every such reply sends
                                                            // another filament-lost notification, and the step
                                                            // is not set to REQ here.
                                                            if (sBuffer.ToLower().IndexOf("fs1") != -1)//Floor Sensor Active
                                                            {
                                                                if (m_Status != _Printer_Status.FILAMENT_LOSTING)
                                                                {
                                                                    PrintPause(true);//DonttUpdateStatus...
                                                                    m_Status = _Printer_Status.FILAMENT_LOSTING;
                                                                    m_Monitor.m_Status = m_Status;
                                                                }
                                                                Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                                                                  this, Cubicreator.UICore.HyCommandType.CMD_COMM_FILAMENT_LOSTED,
                                                                  m_Monitor);
                                                            }
                                                            else if (sBuffer.ToLower().IndexOf("tf") != -1) //Tilt Align Fail
                                                            {
                                                                // "tf" and "de" replies post an asynchronous user
                                                                // stop and show a message box. The step is left at
                                                                // REQ_WAIT.
                                                                PrintStopAsync(true);
                                                                Cubicreator.UICore.HyTrace.WriteLineWarning("Tilt align fail.");
                                                                WinUtil.ShowMessageBoxParent("Auto tilt failed.");
                                                            }
                                                            else if (sBuffer.ToLower().IndexOf("de") != -1) //Device Error
                                                            {
                                                                PrintStopAsync(true);
                                                                Cubicreator.UICore.HyTrace.WriteLineWarning("Device Error.");
                                                                WinUtil.ShowMessageBoxParent("Check device is correct.");
                                                            }
                                                            else if (sBuffer.ToLower().IndexOf("a0") != -1)//Auto Level Active
                                                            {
                                                                // An "a0" reply records that a direct stop is now
                                                                // allowed, which makes NotSupportDirectStop false
                                                                // for the rest of this print.
                                                                m_DirectFlag = true;
                                                                m_Step = _Comm_Step.REQ;
                                                            }
                                                            else
                                                            {
                                                                m_Step = _Comm_Step.REQ;
                                                            }

                                                            //Resend completed
                                                            if (bResending == true)
                                                                bResending = false;
                                                        }

                                                        // A reply containing "resend" or "error" is parsed
                                                        // as a number after removing "Resend:". On success
                                                        // the index is set to one before the requested line
                                                        // and bResending holds REQ back. On failure the
                                                        // index stays put and the loop goes on with the next
                                                        // entry. For example, "Resend:100" with the index at
                                                        // 120 makes N100 at position 101 the next line
                                                        // written.
                                                        if (sBuffer.ToLower().IndexOf("resend") != -1 ||
                                                            sBuffer.ToLower().IndexOf("error") != -1)
                                                        {
                                                            int resendIndex = -1;
                                                            bool isSuccess = HyConvert.TryParse(sBuffer.Replace("Resend:", ""), out resendIndex);
                                                            
                                                            if (false == isSuccess)
                                                            {
                                                                Cubicreator.UICore.HyTrace.WriteLineError("Resend::Parse Fail.\n[In]->%s", sBuffer);
                                                            }
                                                            if (isSuccess)
                                                            {
                                                                int out_GCodeIdx = 0;
                                                                GetGCodeIndexByRequestIndex(isSuccess, resendIndex, out out_GCodeIdx);
                                                                SyncIndexer.SetIndexValue(out_GCodeIdx, sBuffer);
                                                            }

                                                            if (SyncIndexer.GCodeIndex > 0)
                                                            {
                                                                // When the entry after the new index starts with one
                                                                // of the names M910 to M915, the index advances once
                                                                // more, so that entry is skipped on the resend.
                                                                string nextGcode = m_GCodeLines[SyncIndexer.GCodeIndex + 1];
                                                                if (nextGcode.StartsWith(HyGCodeType.M910.ToString()) ||
                                                                    nextGcode.StartsWith(HyGCodeType.M911.ToString()) ||
                                                                    nextGcode.StartsWith(HyGCodeType.M912.ToString()) ||
                                                                    nextGcode.StartsWith(HyGCodeType.M913.ToString()) ||
                                                                    nextGcode.StartsWith(HyGCodeType.M914.ToString()) ||
                                                                    nextGcode.StartsWith(HyGCodeType.M915.ToString()))
                                                                {
                                                                    SyncIndexer.Increase("by previous firmware");
                                                                    Cubicreator.UICore.HyTrace.WriteLineError(
                                                                        "Resend::Changed G Code Index\n[In]->%s, GCodeIndex[%d]", sBuffer, SyncIndexer.GCodeIndex);
                                                                }
                                                            }

                                                            m_Step = _Comm_Step.REQ;
                                                            if (isSuccess)
                                                                bResending = true;
                                                        }

                                                        // A reply containing "failed" moves to ERROR, which
                                                        // posts a user stop and then waits.
                                                        if (sBuffer.ToLower().IndexOf("failed") != -1)
                                                        {
                                                            m_Step = _Comm_Step.ERROR;
                                                        }

                                                        //Monitoring - temperature
                                                        if (sBuffer.IndexOf("T:") != -1 & sBuffer.IndexOf("B:") != -1)
                                                        {
                                                            // Replies containing both "T:" and "B:" are split on
                                                            // spaces. For example, "ok T:200.0 /200.0 B:60.0
                                                            // /60.0" gives 200.0 for the extruder and 60.0 for
                                                            // the bed. A "T0:" token also sets the extruder
                                                            // value, and the full reply is sent on as a copy.
                                                            string[] arrSplitedCode = sBuffer.Split(' ');
                                                            for (int k = 0; k < arrSplitedCode.Length; k++)
                                                            {
                                                                if (arrSplitedCode[k].IndexOf("T:") != -1)
                                                                    m_Monitor.m_TempExt = arrSplitedCode[k].Replace("T:", "");
                                                                if (arrSplitedCode[k].IndexOf("T0:") != -1)
                                                                    m_Monitor.m_TempExt = arrSplitedCode[k].Replace("T0:", "");
                                                                if (arrSplitedCode[k].IndexOf("B:") != -1)
                                                                    m_Monitor.m_TempBed = arrSplitedCode[k].Replace("B:", "");
                                                            }

                                                            Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                                                              this,
                                                              Cubicreator.UICore.HyCommandType.CMD_COMM_MONITORING,
                                                              m_Monitor
                                                              );

                                                            Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                                                             this,
                                                             Cubicreator.UICore.HyCommandType.CMD_COMM_MONITORING_TEMP,
                                                             String.Copy(sBuffer)
                                                            );
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Bytes before the line feed collect in bBuffer,
                                                        // which has room for 255 bytes per reply line.
                                                        bBuffer[cBuffer] = bIn[i];
                                                        cBuffer++;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    // Any exception while reading or handling a reply posts the
                                    // error state and leaves the step unchanged, so the next pass
                                    // reads again.
                                    Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommandAsync(this, Cubicreator.UICore.HyCommandType.CMD_COMM_STATE_UPDATE, HyComStatusType.COM_STATUS_ERROR);
                                }
                            }
                        }
                        break;
                    // SD upload step. Each entry, holding up to three G-code lines, is written and
                    // the step moves to SD_UPLOAD_ACK. After the last entry, the M29 line, the
                    // step moves to SD_PRINT_START.
                    case _Comm_Step.SD_UPLOAD_REQ:
                        {
                            lock (SyncIndexer)
                            {
                                //Search next gcode
                                if (SyncIndexer.GCodeIndex < -1)
                                    SyncIndexer.Release("first start SD upload");

                                SyncIndexer.Increase();
                                if (SyncIndexer.GCodeIndex >= m_GCodeLines.Count)
                                {
                                    m_Step = _Comm_Step.SD_PRINT_START;
                                    break;
                                }

                                string sGCode = m_GCodeLines[SyncIndexer.GCodeIndex];

                                m_Status = _Printer_Status.SD_UPLOADING;
                                m_Monitor.m_Status = m_Status;
                                // Shown as a 1-based count, unlike the 0-based index that NORMAL
                                // mode reports.
                                m_Monitor.m_GCodeCurIndex = SyncIndexer.GCodeIndex + 1;
                                Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                                    this,
                                    Cubicreator.UICore.HyCommandType.CMD_COMM_MONITORING,
                                    m_Monitor
                                    );

                                try
                                {
                                    //Writing G-Code
                                    WriteData(sGCode + "\n");
                                    Cubicreator.UICore.HyTrace.WriteLineInfo("GCODE_WRITE[%d]::%s", SyncIndexer.GCodeIndex, sGCode);

                                    m_Step = _Comm_Step.SD_UPLOAD_ACK;
                                }
                                catch (IOException e)
                                {
                                    HyTrace.WriteLineError(e);
                                    m_Step = _Comm_Step.ERROR;
                                }
                            }
                        }
                        break;
                    case _Comm_Step.SD_UPLOAD_ACK:
                        {
                            // Errors in this step are swallowed and the step stays, so the next
                            // pass tries to read again.
                            try
                            {
                                if (IsOpen == true)
                                {
                                    int cBytes = 0;

                                    cBytes = BytesToRead;
                                    // With no bytes waiting, this break leaves the switch and the
                                    // loop waits another pass.
                                    if (cBytes <= 0) //REQ Wait...
                                    {
                                        break;
                                    }

                                    byte[] bIn = new byte[cBytes];
                                    int cRead = Read(bIn, 0, bIn.Length);

                                    if (cRead > 0)
                                    {
                                        for (int i = 0; i < cRead; i++)
                                        {
                                            if (bIn[i] == 10)//<LF>
                                            {
                                                bBuffer[cBuffer] = bIn[i];
                                                Array.Copy(bBuffer, bUnit, cBuffer + 1);

                                                sBuffer = System.Text.Encoding.ASCII.GetString(bUnit, 0, cBuffer + 1);

                                                bUnit = new byte[255];
                                                bBuffer = new byte[255];
                                                cBuffer = 0;

                                                // Only a reply starting with "o" releases the next
                                                // entry; any other line is read and dropped.
                                                if (sBuffer.ToLower().Substring(0, 1) == "o")
                                                    m_Step = _Comm_Step.SD_UPLOAD_REQ;

                                            }
                                            else
                                            {
                                                bBuffer[cBuffer] = bIn[i];
                                                cBuffer++;
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        break;
                    // Selects the uploaded card file with M23 and starts it with M24, 10 ms apart,
                    // then switches to progress polling.
                    case _Comm_Step.SD_PRINT_START:
                        {
                            try
                            {
                                //File select
                                WriteData("M23 " + m_SDTargetFile + "\n");
                                Thread.Sleep(10);

                                //Print begin
                                WriteData("M24\n");
                                Thread.Sleep(10);

                                m_Step = _Comm_Step.SD_PRINT_REPORT_REQ;
                                m_Status = _Printer_Status.SD_PRINTING;
                                m_Monitor.m_Status = m_Status;
                                Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                                    this,
                                    Cubicreator.UICore.HyCommandType.CMD_COMM_MONITORING,
                                    m_Monitor
                                    );
                            }
                            catch (IOException e)
                            {
                                HyTrace.WriteLineError(e);
                                m_Step = _Comm_Step.ERROR;
                            }
                        }
                        break;
                    // Requests card print progress with M27 and moves on to read the reply.
                    case _Comm_Step.SD_PRINT_REPORT_REQ:
                        {
                            try
                            {
                                //SD print status request
                                WriteData("M27\n");
                                m_Step = _Comm_Step.SD_PRINT_REPORT_ACK;
                            }
                            catch (IOException e)
                            {
                                HyTrace.WriteLineError(e);
                                m_Step = _Comm_Step.ERROR;
                            }
                        }
                        break;
                    case _Comm_Step.SD_PRINT_REPORT_ACK:
                        {
                            //Communication
                            try
                            {
                                if (IsOpen == true)
                                {
                                    int cBytes = 0;

                                    cBytes = BytesToRead;
                                    if (cBytes <= 0)
                                    {
                                        break;
                                    }

                                    byte[] bIn = new byte[cBytes];
                                    int cRead = Read(bIn, 0, bIn.Length);

                                    if (cRead > 0)
                                    {
                                        for (int i = 0; i < cRead; i++)
                                        {
                                            if (bIn[i] == 10)//<LF>
                                            {
                                                bBuffer[cBuffer] = bIn[i];
                                                Array.Copy(bBuffer, bUnit, cBuffer + 1);

                                                sBuffer = System.Text.Encoding.ASCII.GetString(bUnit, 0, cBuffer + 1);

                                                bUnit = new byte[255];
                                                bBuffer = new byte[255];
                                                cBuffer = 0;

                                                // Each "ok" line sends the next M27, so polling runs
                                                // at the pace of the replies plus the 10 ms loop
                                                // sleep.
                                                if (sBuffer.ToLower().Substring(0, 2) == "ok")
                                                    m_Step = _Comm_Step.SD_PRINT_REPORT_REQ;

                                                // A "File opened: ... Size: N" reply resets progress
                                                // to 0 and takes the total from the text after the
                                                // last "size:".
                                                if (sBuffer.ToLower().IndexOf("file opened:") != -1 &
                                                    sBuffer.ToLower().IndexOf("size:") != -1)
                                                {
                                                    m_Monitor.m_GCodeCurIndex = 0;
                                                    int iPosLastSize = sBuffer.ToLower().LastIndexOf("size:");
                                                    HyConvert.TryParse(sBuffer.Substring(iPosLastSize + 5), out m_Monitor.m_GCodeTotalCnt);
                                                    Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                                                        this,
                                                        Cubicreator.UICore.HyCommandType.CMD_COMM_MONITORING,
                                                        m_Monitor
                                                        );
                                                }

                                                //Monitoring - temperature
                                                if (sBuffer.IndexOf("T:") != -1 & sBuffer.IndexOf("B:") != -1)
                                                {
                                                    string[] arrSplitedCode = sBuffer.Split(' ');
                                                    for (int k = 0; k < arrSplitedCode.Length; k++)
                                                    {
                                                        if (arrSplitedCode[k].IndexOf("T:") != -1)
                                                            m_Monitor.m_TempExt = arrSplitedCode[k].Replace("T:", "");
                                                        if (arrSplitedCode[k].IndexOf("T0:") != -1)
                                                            m_Monitor.m_TempExt = arrSplitedCode[k].Replace("T0:", "");
                                                        if (arrSplitedCode[k].IndexOf("B:") != -1)
                                                            m_Monitor.m_TempBed = arrSplitedCode[k].Replace("B:", "");
                                                    }

                                                    Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                                                        this,
                                                        Cubicreator.UICore.HyCommandType.CMD_COMM_MONITORING,
                                                        m_Monitor
                                                        );
                                                }

                                                //Monitoring - SD print
                                                if (sBuffer.IndexOf("SD printing byte ") != -1)
                                                {
                                                    // "SD printing byte 1200/56000" gives 1200 as the
                                                    // current value and 56000 as the total. In this mode
                                                    // progress counts bytes of the card file, not lines.
                                                    string sIntIndex = sBuffer.Replace("SD printing byte ", "");
                                                    string[] arrSplitedCode = sIntIndex.Split('/');
                                                    if (arrSplitedCode.Length == 2)
                                                    {
                                                        HyConvert.TryParse(arrSplitedCode[0], out m_Monitor.m_GCodeCurIndex);
                                                        HyConvert.TryParse(arrSplitedCode[1], out m_Monitor.m_GCodeTotalCnt);
                                                        Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                                                            this,
                                                            Cubicreator.UICore.HyCommandType.CMD_COMM_MONITORING,
                                                            m_Monitor
                                                            );
                                                    }
                                                }

                                                //End event
                                                if (sBuffer.IndexOf("SD Print stopped") != -1)
                                                {
                                                    // "SD Print stopped" moves to WORKEND. The break
                                                    // leaves only the byte loop, so the rest of this
                                                    // read is not handled.
                                                    m_Step = _Comm_Step.WORKEND;
                                                    break;
                                                }

                                            }
                                            else
                                            {
                                                bBuffer[cBuffer] = bIn[i];
                                                cBuffer++;
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        break;
                    case _Comm_Step.WORKEND:
                        {
                            // PrintEnd sets m_RequestStop, so the loop exits after this pass.
                            PrintEnd();
                        }
                        break;
                    case _Comm_Step.ERROR:
                        {
                            // Posts an asynchronous user stop and then idles in WAIT until the
                            // stop takes effect.
                            PrintStopAsync(true);
                            m_Step = _Comm_Step.WAIT;
                        }
                        break;
                }
                Thread.Sleep(10);
            }

            //Status update
            Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommandAsync(this, Cubicreator.UICore.HyCommandType.CMD_COMM_STATE_UPDATE, HyComStatusType.COM_STATUS_CONNECTED);
        }
        #endregion

        #region Utility(InstancedMethod)

        //Firmware Update
        public void ProcessFWUpdate(string _fwSourceFile)
        {
            //Set baud rate
            int baudrate = this.BaudRate;

            //Update status
            Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                    this,
                    Cubicreator.UICore.HyCommandType.CMD_FW_UPDATE_STATUS,
                    new _FWUpdate_Status { m_Error = false, m_Message = "analyse hex file...", m_CurrentStep = 0, m_TotalStep = 100 }
                    );

            //Create bin from hex
            List<byte> arrBin = new List<byte>();
            // The first pass turns the Intel HEX file into a flat byte image. Any bad line sends
            // an error status and returns before the port settings are touched.
            using (StreamReader src = new StreamReader(_fwSourceFile))
            {
                int iOffset = 0;
                while (src.EndOfStream == false)
                {
                    // Each record is ':' followed by hex digits for length, 16-bit address, record
                    // type, data bytes and checksum.
                    string sLine = src.ReadLine().Trim();
                    try
                    {
                        if (sLine.StartsWith(":") == false)
                            throw new Exception("Hex file error : format error");

                        //Parse Data
                        int iLength = int.Parse(sLine.Substring(1, 2), System.Globalization.NumberStyles.HexNumber);
                        // The record address is added to the current segment offset, which type-2
                        // records set.
                        int iAddress = int.Parse(sLine.Substring(3, 4), System.Globalization.NumberStyles.HexNumber) + iOffset;
                        // The length check below counts 11 fixed characters: the colon plus 2
                        // length, 4 address, 2 type and 2 checksum digits. A 16-byte record must
                        // therefore be 43 characters long.
                        int iRecord = int.Parse(sLine.Substring(7, 2), System.Globalization.NumberStyles.HexNumber);

                        //Check length
                        if (sLine.Length != iLength * 2 + 11)
                            throw new Exception("Hex file error : length error");

                        //Check CRC
                        int iCRC = 0;
                        // All bytes from the length through the checksum must sum to 0 modulo 256.
                        for (int i = 0; i < iLength + 5; i++)
                            iCRC += int.Parse(sLine.Substring(i * 2 + 1, 2), System.Globalization.NumberStyles.HexNumber);

                        iCRC &= 0xff;
                        if (iCRC != 0)
                            throw new Exception("Hex file error : checksum error");

                        //Save bin
                        switch (iRecord)
                        {
                            // Data records grow the image with zero bytes up to their end and then
                            // overwrite their own range, so gaps between records stay 0.
                            case 0:
                                //Fill
                                while (arrBin.Count < iAddress + iLength)
                                    arrBin.Add((byte)0);

                                for (int i = 0; i <= iLength - 1; i++)
                                    arrBin[iAddress + i] = byte.Parse(sLine.Substring(i * 2 + 9, 2), System.Globalization.NumberStyles.HexNumber);
                                break;
                            case 2:
                                // Type 2 sets the segment offset to its value times 16, so "1000"
                                // gives 0x10000. Other record types, including end of file, are
                                // ignored.
                                iOffset = int.Parse(sLine.Substring(9, 4), System.Globalization.NumberStyles.HexNumber) * 16;
                                break;
                        }

                    }
                    catch (Exception E)
                    {
                        //현재 라인에서 문제 상황 보고
                        HyTrace.WriteLineError(E);
                        Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                                this,
                                Cubicreator.UICore.HyCommandType.CMD_FW_UPDATE_STATUS,
                                new _FWUpdate_Status { m_Error = true, m_Message = E.Message, m_CurrentStep = 0, m_TotalStep = 100 }
                                );
                        // The status carries the exception message and nothing is sent to the
                        // device.
                        return;
                    }
                }
            }

            //Update status
            Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                    this,
                    Cubicreator.UICore.HyCommandType.CMD_FW_UPDATE_STATUS,
                    new _FWUpdate_Status { m_Error = false, m_Message = "Connecting...", m_CurrentStep = 0, m_TotalStep = 100 }
                    );

            // Second pass: switch to 115200 baud with a 10 s write timeout, open the port and
            // pulse DTR. Then send the connect, enter, erase and address frames and the data
            // packets, each of which must receive a valid reply. Any failure sends an error
            // status, closes the port and restores the original baud rate.
            try
            {
                //Update Package Number
                byte PackageNumber = 1;

                //Set serial
                this.BaudRate = 115200;
                this.WriteTimeout = 10000;              //10s

                //Open
                if (this.IsOpen == false)
                    this.Open();

                //Update status
                Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                        this,
                        Cubicreator.UICore.HyCommandType.CMD_FW_UPDATE_STATUS,
                        new _FWUpdate_Status { m_Error = false, m_Message = "Reset...", m_CurrentStep = 0, m_TotalStep = 100 }
                        );

                // DTR is held high for 100 ms, then dropped, followed by a 200 ms wait before the
                // first frame.
                this.DtrEnable = true;
                Thread.Sleep(100);
                this.DtrEnable = false;
                Thread.Sleep(200);

                //Connect
                byte[] arrConnect = new byte[1] { 0x01 };

                //Enter FW update mode
                byte[] arrEnter = new byte[12] { 0x10, 0xc8, 0x64, 0x19, 0x20, 0x00, 0x53, 0x03, 0xac, 0x53, 0x00, 0x00 };

                //Erase
                byte[] arrErase = new byte[8] { 0x1d, 0x04, 0x04, 0x00, 0xac, 0x80, 0x00, 0x00 };

                //Packet Address
                byte[] arrPacketAddress = new byte[5] { 0x06, 0x80, 0x00, 0x00, 0x00 };

                //Update status
                Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                        this,
                        Cubicreator.UICore.HyCommandType.CMD_FW_UPDATE_STATUS,
                        new _FWUpdate_Status { m_Error = false, m_Message = "Starting...", m_CurrentStep = 0, m_TotalStep = 100 }
                        );

                //Send
                if (SendDataForFWUpdate(arrConnect, ref PackageNumber) == false)
                    throw new Exception("Communication error : connecting failed!");

                //Update status
                Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                        this,
                        Cubicreator.UICore.HyCommandType.CMD_FW_UPDATE_STATUS,
                        new _FWUpdate_Status { m_Error = false, m_Message = "Entering update mode...", m_CurrentStep = 0, m_TotalStep = 100 }
                        );

                //Send
                if (SendDataForFWUpdate(arrEnter, ref PackageNumber) == false)
                    throw new Exception("Communication error : entering update mode failed!");

                //Update status
                Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                        this,
                        Cubicreator.UICore.HyCommandType.CMD_FW_UPDATE_STATUS,
                        new _FWUpdate_Status { m_Error = false, m_Message = "Cleaning data...", m_CurrentStep = 0, m_TotalStep = 100 }
                        );

                //Send
                if (SendDataForFWUpdate(arrErase, ref PackageNumber) == false)
                    throw new Exception("Communication error : cleaning data failed!");

                //Update status
                Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                        this,
                        Cubicreator.UICore.HyCommandType.CMD_FW_UPDATE_STATUS,
                        new _FWUpdate_Status { m_Error = false, m_Message = "Setting address...", m_CurrentStep = 0, m_TotalStep = 100 }
                        );

                //Target Address
                if (SendDataForFWUpdate(arrPacketAddress, ref PackageNumber) == false)
                    throw new Exception("Communication error : setting address failed!");

                // The image goes out in 256-byte packets, rounded up: 1000 bytes give 4 packets,
                // the last holding 232 bytes. An empty image sends no data packets.
                int PackageSize = 256;
                //바이너리 파일을 패키지 크기별 전송 횟수로 환산
                int SendCount = (arrBin.Count + PackageSize - 1) / PackageSize;
                int TrueSize = 0;
                for (int i = 0; i <= SendCount - 1; i++)
                {
                    //Write - Packet Unit
                    byte[] arrWrite1 = new byte[PackageSize + 10];
                    // Each packet starts with the same 10 fixed bytes, followed by its data.
                    arrWrite1[0] = 0x13;
                    arrWrite1[1] = 0x01;
                    arrWrite1[2] = 0x00;
                    arrWrite1[3] = 0xc1;
                    arrWrite1[4] = 0x0a;
                    arrWrite1[5] = 0x40;
                    arrWrite1[6] = 0x4c;
                    arrWrite1[7] = 0x20;
                    arrWrite1[8] = 0x00;
                    arrWrite1[9] = 0x00;

                    for (int j = 0; j <= 256 - 1; j++)
                    {
                        //Nullify
                        if (i * 256 + j == arrBin.Count)
                            break;

                        //Copy
                        arrWrite1[10 + j] = arrBin[i * 256 + j];
                        // TrueSize ends as the position of the last copied byte, so the packet
                        // sent is the 10 header bytes plus the data. A 232-byte last packet is
                        // sent as 242 bytes.
                        TrueSize = 10 + j;
                    }
                    byte[] arrWrite2 = new byte[TrueSize + 1];
                    Array.Copy(arrWrite1, 0, arrWrite2, 0, TrueSize + 1);

                    //Update status
                    Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                            this,
                            Cubicreator.UICore.HyCommandType.CMD_FW_UPDATE_STATUS,
                            new _FWUpdate_Status { m_Error = false, m_Message = "Writing data..." + (i + 1).ToString() + "/" + SendCount.ToString(), m_CurrentStep = i, m_TotalStep = SendCount }
                            );

                    //Send
                    if (SendDataForFWUpdate(arrWrite2, ref PackageNumber) == false)
                        throw new Exception("Communication error : writing failed!");
                }

            }
            catch (Exception e)
            {
                //Progress message
                HyTrace.WriteLineError(e);
                Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                        this,
                        Cubicreator.UICore.HyCommandType.CMD_FW_UPDATE_STATUS,
                        new _FWUpdate_Status { m_Error = true, m_Message = e.Message, m_CurrentStep = 0, m_TotalStep = 100 }
                        );

                //Serial close
                if (this.IsOpen == true)
                    this.Close();

                //Restore Baud rate
                this.BaudRate = baudrate;

                return;
            }

            //Progress message
            Cubicreator.UICore.HyCommandManager.GetInstance().NotifyCommand(
                        this,
                        Cubicreator.UICore.HyCommandType.CMD_FW_UPDATE_STATUS,
                        new _FWUpdate_Status { m_Error = false, m_Message = "Update completed!", m_CurrentStep = 100, m_TotalStep = 100 }
                        );

            //Serial close
            if (this.IsOpen == true)
                this.Close();

            //Restore Baud rate
            this.BaudRate = baudrate;
        }

        /// <summary>
        /// Returns the same field as GetPrinterStatus.
        /// </summary>
        public _Printer_Status GetPrintingStatus()
        {
            return m_Status;
        }

        /// <summary>
        /// Frames a payload as 0x1b, the packet number, the payload length high byte then low byte,
        /// 0x0e, the payload, and the XOR of all preceding bytes. The frame is six bytes longer
        /// than the payload. A one-byte payload 0x01 with number 1 becomes 1B 01 00 01 0E 01 14.
        /// The number then advances, wrapping from 255 to 0, and the reply check decides the
        /// result.
        /// </summary>
        private bool SendDataForFWUpdate(byte[] _data, ref byte _Number)
        {
            byte[] send_data = new byte[(_data.Length) + 6];
            byte[] length = BitConverter.GetBytes((short)_data.Length);

            send_data[0] = 0x1b;//1 : Header(27)
            send_data[1] = _Number;//2 : Number
            // BitConverter gives the low byte first on a little-endian machine, so index 1 is the
            // high byte and the size goes out big-endian.
            send_data[2] = length[1];//3 : Size
            send_data[3] = length[0];//4 : --Size
            send_data[4] = 0x0e;//5 : Command(14)

            for (int i = 0; i <= (_data.Length) - 1; i++)
            {
                send_data[5 + i] = _data[i];
            }

            byte crc = 0x00;
            for (int i = 0; i <= 5 + _data.Length - 1; i++)
            {
                crc ^= send_data[i];
            }
            // The checksum lands in the last byte, at position 5 plus the payload length.
            send_data[6 + _data.Length - 1] = crc;

            Write(send_data, 0, send_data.Length);

            _Number = (byte)((_Number + 1) & 255);

            return RecvDataForFWUpdate();
        }

        /// <summary>
        /// Waits 50 ms, reads once into 512 bytes, and accepts a reply only if byte 0 is 0x1b and
        /// byte 4 is 0x0e. The total length must equal the declared size plus six, and the XOR over
        /// all received bytes must be zero, which holds when the last byte is the XOR of the rest.
        /// A read timeout or any other exception gives false.
        /// </summary>
        private bool RecvDataForFWUpdate()
        {
            byte[] data = new byte[512];
            byte crc = 0x00;
            int datalen = 0;
            try
            {
                //Sleep until all response
                System.Threading.Thread.Sleep(50);

                //Read
                int iReadCount = Read(data, 0, 512);
                // The size is big-endian in bytes 2 and 3, matching the frames that are sent.
                datalen = data[3] + (data[2] * 256);

                //Check CRC
                for (int i = 0; i <= iReadCount - 1; i++)
                {
                    crc ^= data[i];
                }
                if (data[0] != 0x1b)
                {
                    return false;
                }
                if (data[4] != 0x0e)
                {
                    return false;
                }
                if (datalen + 6 != iReadCount)
                {
                    return false;
                }
                if (crc != 0x00)
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                HyTrace.WriteLineError(e);
                return false;
            }
        }

        /// <summary>
        /// Write a data to port
        /// </summary>
        /// <param name="strSend">string, Data to send</param>
        private void WriteData(string strSend)
        {
            // Send the user's text straight out the port
            m_bWrite = System.Text.Encoding.ASCII.GetBytes(strSend);
            Write(m_bWrite, 0, m_bWrite.Length);
            // The write time, together with a zeroed elapsed time, marks the start of waiting for
            // this line's reply.
            m_WriteTime = DateTime.Now;
            m_EstimateRequest = new TimeSpan();
        }

        /// <summary>
        /// Writes the last WriteData bytes again and returns to REQ_WAIT. If nothing has been
        /// written yet it only traces an error.
        /// </summary>
        private void ResendData()
        {
            if (m_bWrite != null && m_bWrite.Length > 0)
            {
                Write(m_bWrite, 0, m_bWrite.Length);
                m_WriteTime = DateTime.Now;
                m_Step = _Comm_Step.REQ_WAIT;
            }
            else
                HyTrace.WriteLineError("ResendData::No data for resend!!!");
        }

        /// <summary>
        /// A direct send opens the port if needed, writes the uppercased text at once and sets
        /// REQ_WAIT, so the loop next reads a reply; its errors are traced and shown. A queued send
        /// adds the text unchanged to m_GCodeManual, and the loop's REQ step uppercases and writes
        /// it.
        /// </summary>
        public void SendDataManual(string _sSend, bool bDirect)
        {
            if (bDirect) //Direct send, no queue...
            {
                try
                {
                    if (this.IsOpen == false)
                        Open();

                    WriteData(_sSend.ToUpper() + "\n");

                    m_Step = _Comm_Step.REQ_WAIT;

                    HyTrace.WriteLineInfo("GCODE_WRITE[Manual_Direct]::%s", _sSend);
                }
                catch (Exception e)
                {
                    HyTrace.WriteLineError(e);
                    WinUtil.ShowMessageBoxParent(e.Message);
                }
            }
            else //Queued send, it'll be sent later...
            {
                lock (m_GCodeManual)
                {
                    m_GCodeManual.Add(_sSend);
                }
            }
        }
        #endregion

        #region Interface Method(HyPrinterComm)
        /// <summary>
        /// Command-manager callback. It starts a NORMAL print from the path and model-name
        /// arguments, stops an active print with a user stop when the program closes, and runs a
        /// firmware update from a file path. It also stores slice estimates in the monitor and sets
        /// IDLE on the plugin command.
        /// </summary>
        public void UpdateStatus(object sender, Cubicreator.UICore.HyCommandType eCommand, object[] arrArgs)
        {
            switch (eCommand)
            {
                case HyCommandType.CMD_COMM_PRINTING_START:
                    PrintStart(arrArgs[0].ToString(), arrArgs[1].ToString(), _Printer_Mode.NORMAL);
                    break;
                case HyCommandType.CMD_QUBICREATOR_CLOSED:
                    // Skipped when IDLE or NOT_CONNECTED, so closing while idle sends no stop
                    // codes.
                    if (m_Status != _Printer_Status.IDLE &&
                        m_Status != _Printer_Status.NOT_CONNECTED)
                        PrintStop(true);
                    break;
                case HyCommandType.CMD_FW_UPDATE_REQUEST:
                    ProcessFWUpdate(arrArgs[0].ToString());
                    break;
                case HyCommandType.CMD_UPDATE_SLICE_INFO:
                    {
                        SliceInfoType sliceInfoType = (SliceInfoType)arrArgs[0];
                        string sliceInfo = (string)arrArgs[1];
                        switch (sliceInfoType)
                        {
                            case SliceInfoType.SLICE_INFO_ESTIMATED_TIME:
                                {
                                    // The seconds value becomes a TimeSpan, so 3600 gives one
                                    // hour.
                                    int estimatedTime = 0;
                                    HyConvert.TryParse(sliceInfo, out estimatedTime);

                                    DateTime strStart = DateTime.Now;
                                    DateTime strFinish = strStart.AddSeconds(Convert.ToDouble(estimatedTime));
                                    m_Monitor.m_EstimatedTime = strFinish - strStart;
                                }
                                break;
                            case SliceInfoType.SLICE_INFO_METERIAL_LENGTH:
                                {
                                    // Expects exactly three comma-separated fields and uses only
                                    // the first as an integer; any other field count leaves the
                                    // value unchanged.
                                    string[] arrLength = sliceInfo.Split(',');
                                    if (arrLength.Length != 3)
                                        break;

                                    int iLength = 0;
                                    HyConvert.TryParse(arrLength[0], out iLength);
                                    m_Monitor.m_Filament1Cost = iLength;
                                }
                                break;
                        }
                    }
                    break;
                case HyCommandType.CMD_COMM_MIRETO_PLUGIN:
                    // Only the status field is reset; the step, port and thread are left as they
                    // are.
                    m_Status = _Printer_Status.IDLE;
                    break;
            }
        }

        /// <summary>
        /// The language, theme and refresh callbacks do nothing in this class.
        /// </summary>
        public void UpdateLanguage(Cubicreator.UICore.HyLanguageType eLanguage)
        {
        }
        public void UpdateTheme(Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType rTheme)
        {

        }

        public void RefreshStatus()
        {

        }

        #endregion

        /// <summary>
        /// Called from the constructor to register under the fixed editor name; ReleaseInstance
        /// calls UnRegisterEditor to remove it.
        /// </summary>
        public void RegisterEditor()
        {
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);
        }

        public void UnRegisterEditor()
        {
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }

        #region Internal private class

        /// <summary>
        /// Holds the current line position and traces every change. It starts at -1, meaning
        /// nothing has been sent. It takes no lock itself; callers lock on the object.
        /// </summary>
        private class SyncInt32
        {
            private int m_GCodeIndex;
            public SyncInt32()
            {
                m_GCodeIndex = -1;
            }
            public int GCodeIndex { get { return m_GCodeIndex; } }
            /// <summary>
            /// The optional message is traced only when one is given.
            /// </summary>
            public void Increase(string msg = null)
            {
                m_GCodeIndex++;
                if (msg != null)
                {
                    HyTrace.WriteLineInfo("SyncInt32::Increase::%s", msg);
                }
            }
            /// <summary>
            /// Traces the old and new values together with the reply that caused the change.
            /// </summary>
            public void SetIndexValue(int value, string msg)
            {
                HyTrace.WriteLineInfo("SyncInt32::SetIndexValue[%d-->%d]by[%s]", m_GCodeIndex, value, msg);
                m_GCodeIndex = value;
            }

            /// <summary>
            /// Back to -1, so the next Increase selects entry 0.
            /// </summary>
            internal void Release(string msg)
            {
                m_GCodeIndex = -1;
                HyTrace.WriteLineInfo("SyncInt32::Release::%s", msg);
            }
        }
        #endregion

        #region Editor UI Method(IHyFormEditor)

        /// <summary>
        /// Key used for form-editor registration and removal.
        /// </summary>
        private const string HY_FORM_EDITOR_NAME = "USBSerialPrint";

        #endregion

        /// <summary>
        /// Builds the pause timer with a 2000 ms interval and OnPauseTick attached, without
        /// starting it. As a WinForms timer, its ticks arrive through the message loop of the
        /// thread that created it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_PauseTimer = new System.Windows.Forms.Timer(this.components);

            this.m_PauseTimer.Interval = 2000;
            this.m_PauseTimer.Tick += new System.EventHandler(this.OnPauseTick);
        }

        /// <summary>
        /// A direct send sets REQ_WAIT, so each tick lets the loop read the reply and update
        /// temperatures. The "ok" then moves the loop to REQ, which writes no file lines while
        /// PAUSED but still sends queued manual commands.
        /// </summary>
        private void OnPauseTick(object sender, EventArgs e)
        {
            SendDataManual("M105", true);
        }
    }
}
