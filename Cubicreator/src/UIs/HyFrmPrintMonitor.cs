/*
 * Shows live extruder and bed temperatures, with Z height, for a running print as a graph in a
 * dockable window. Printer messages arrive through UpdateStatus, which may run off the UI thread.
 * They only overwrite the latest-value fields and start or stop a one-second timer. Each timer
 * tick copies those fields into a timestamped HyPrintMonitorData, appends it to m_ArrMonitorData
 * and passes it to m_TempGraph. m_NeedStop gates both starting and sampling and is cleared only
 * when a new print is prepared. The side control lets the user clear, save and load the sample
 * list and change the graph time step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Velvovik.WinFormsUI.Profile;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.ThirdParty.Util;
using Cubicreator.UICore;
using Cubicreator.UIs.UIComponents;

namespace Cubicreator.UIs
{
    public class HyFrmPrintMonitor : DockContent, IHyFormEditor
    {
        /// <summary>
        /// Key under which this form registers with HyFormEditorManager; registering and
        /// unregistering must use the same name.
        /// </summary>
        private const string HY_FORM_EDITOR_NAME = "HyFrmPrintMonitor";
		
        int[] m_SampleDataSet = { 5, 10, 30, 60, 300, 600, 1200, 1800, 3600 };

        /// <summary>
        /// Samples in the order they were taken or loaded. It is created in OnLoad, so every method
        /// that touches it relies on the form having loaded. Writers lock on the list itself.
        /// </summary>
        List<HyPrintMonitorData>    	m_ArrMonitorData;
        /// <summary>
        /// Latest values reported by the printer. They are only overwritten by messages and are
        /// read when the sample timer ticks, so a sample holds whatever arrived last.
        /// </summary>
        float           			m_ZAxisValue;
        float           			m_ExtrudeTemp;
        float           			m_ExtrudeSetTemp;
        float           			m_BedTemp;
        float           			m_BedSetTemp;
        /// <summary>
        /// View window handed to the graph on each refresh. It is reset by Initialize and
        /// ClearData, and changed by the graph's base-time event and the time-scale control.
        /// </summary>
        int             			m_TimeStep;
        int                 		m_BaseTime;
        DateTime    				m_StartTime;
        /// <summary>
        /// Once true, StartPrintMonitoring returns at once and timer ticks add no samples; only
        /// _PreparePrintMonitoring sets it back to false.
        /// </summary>
        bool    					m_NeedStop;

        private IContainer components;
        Panel TemperaturePanel;
        Timer m_SampleTimer;
        HyTempControl m_TempControl;
        HyTempGraphic m_TempGraph;

        public HyFrmPrintMonitor()
        {
            InitializeComponent();
            Initialize();
        }

        #region Implemented members : IHyForm
        /// <summary>
        /// Dispatches printer commands. Only the start-of-print case clears old data, and the stop
        /// and complete cases share one branch.
        /// </summary>
        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
            switch (eCommand)
            {
                case HyCommandType.CMD_COMM_PRINTING_STARTED:
                    {
                        PreparePrintMonitoring();

                        // -1 marks the total print time as unknown, so the next
                        // CMD_COMM_MONITORING message fills it from the estimate.
                        m_TempGraph.MaxTime = -1;
                    }
                    break;

                case HyCommandType.CMD_COMM_MONITORING:
                    {
                        StartPrintMonitoring();

                        // The first argument must be a _Printer_MonitoringData; the cast throws
                        // for any other type.
                        _Printer_MonitoringData tempData = (_Printer_MonitoringData)arrArgs[0];

                        m_ZAxisValue = tempData.m_ZAxisValue;

                        HyConvert.TryParse(tempData.m_TempBed, out m_BedTemp);
                        HyConvert.TryParse(tempData.m_TempExt, out m_ExtrudeTemp);

                        // The estimate is taken only once per print, while MaxTime still holds the
                        // -1 marker.
                        if (-1 == m_TempGraph.MaxTime)
                        {
                            // Converts the estimate to seconds, e.g. 1 h 2 min 5 s gives
                            // (1*60+2)*60+5 = 3725. TimeSpan.Hours is only the hours component, so
                            // whole days are not counted.
                            int nTotalTime = (tempData.m_EstimatedTime.Hours * 60 + tempData.m_EstimatedTime.Minutes) * 60 + tempData.m_EstimatedTime.Seconds;

                            m_TempGraph.MaxTime = nTotalTime;
                        }

                        // An idle status stops sampling, but the timer stays enabled until a stop
                        // or complete command arrives.
                        if (_Printer_Status.IDLE == tempData.m_Status)
                        {
                            HyTrace.WriteLineInfo("HyFrmPrintMonitor:PrintComplete.!!!!!!!!!!!!");

                            m_NeedStop = true;
                        }
                        
                    }
                    break;
                case HyCommandType.CMD_COMM_MONITORING_TEMP:
                    {
                        StartPrintMonitoring();

                        string strTemp = (string)arrArgs[0];
                        // Set temperatures come only from this temperature-report path. Parse
                        // zeroes all four outputs first, so a report with fewer than six tokens
                        // sets the four fields to 0.
                        HyPrintMonitorData.Parse(strTemp, out m_ExtrudeTemp, out m_ExtrudeSetTemp, out m_BedTemp, out m_BedSetTemp);
                    }
                    break;
			case HyCommandType.CMD_COMM_PRINTING_STOPPED:
			case HyCommandType.CMD_COMM_PRINTING_COMPLETED:
                    // Handles both stopped and completed prints.
                    StopPrintMonitoring();

                    HyTrace.WriteLineInfo("HyFrmPrintMonitor::CMD_COMM_PRINTING_STOPPED");
                    break;
            }
        }

        /// <summary>
        /// Starts sampling only when the list is empty. Until the first tick adds a sample, each
        /// call posts the start again and m_StartTime is taken anew.
        /// </summary>
        void StartPrintMonitoring()
        {
            //-- Due to comm, no more sampling.
            if (m_NeedStop)
            {
                return;
            }

            if (0 == m_ArrMonitorData.Count)
            {
                //-- Start Monitoring
                if (InvokeRequired)
                {
                    BeginInvoke(new Action<bool>(_SetPrintMonitorState), true);
                }
                else
                {
                    _SetPrintMonitorState(true);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. True records the start time and starts the timer; false stops it
        /// if it is running. Both tell the control the new processing state.
        /// </summary>
        void _SetPrintMonitorState(bool bState)
        {
            if (bState)
            {
                // Every sample's Elapsed is measured from this instant.
                m_StartTime = System.DateTime.Now;
                m_SampleTimer.Start();
            }
            else if(m_SampleTimer.Enabled)
            {
                m_SampleTimer.Stop();
            }

            m_TempControl.SetProcessingState(bState);            
        }

        /// <summary>
        /// The timer stop may be queued with BeginInvoke, but m_NeedStop is set at once. Ticks that
        /// run before the queued stop therefore add nothing.
        /// </summary>
        void StopPrintMonitoring()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool>(_SetPrintMonitorState), false);
            }
            else
            {
                _SetPrintMonitorState(false);
            }

            m_NeedStop = true;
        }

        /// <summary>
        /// Marshals to the UI thread, because ClearData stops the WinForms timer and touches the
        /// graph.
        /// </summary>
        private void PreparePrintMonitoring()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(_PreparePrintMonitoring));

                return;
            }

            _PreparePrintMonitoring();
        }

        void _PreparePrintMonitoring()
        {
            //-- need initialization.
            ClearData();

            // Re-enables sampling for the new print after an earlier stop or idle status.
            m_NeedStop = false;

            // Redraws the emptied graph with the reset base time and the current step, without
            // passing a sample.
            m_TempGraph.RefreshGraph(m_BaseTime, m_TimeStep, null);
            m_TempGraph.Invalidate();            
        }
        #endregion

        #region Implemented members : IMiretoForm
        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            this.Text = HyLanguageManager.GetInstance().GetText("PRINT_TEMPERATURE");
            m_TempControl.UpdateLanguage(eLanguage);
        }

        public void RefreshStatus()
        {
        }
        #endregion

        #region IHyForm Members : UI Relating Methods.
        public void RegisterEditor()
        {
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);
        }
        public void UnRegisterEditor()
        {
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }

        public void UpdateTheme(Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType rTheme)
        {
        }
        #endregion

        /// <summary>
        /// Defaults before the time-scale control reports a step: base 0 and step 300.
        /// </summary>
        void Initialize()
        {
            m_BaseTime = 0;
            m_TimeStep = 300;
        }

        /// <summary>
        /// Posts to the UI thread when needed, so the graph is always refreshed on the thread that
        /// owns it.
        /// </summary>
        void UpdateContent(HyPrintMonitorData lastData)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<HyPrintMonitorData>(_UpdateContent), lastData);

                return;
            }

            _UpdateContent(lastData);
        }

        void _UpdateContent(HyPrintMonitorData lastData)
        {
            m_TempGraph.RefreshGraph(m_BaseTime, m_TimeStep, lastData);
            m_TempGraph.Invalidate();            
        }

        /// <summary>
        /// Wires the graph and side-control events, and sets MaxTime to -1 so the first monitoring
        /// message supplies the estimate.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            m_ArrMonitorData = new List<HyPrintMonitorData>();
            
            m_TempGraph.EventBaseTimeChange += new HyTempGraphic.BaseTimeChange(OnBaseTimeChange);

            UpdateTheme(Velvovik.WinFormsUI.Profile.HyMiretoConstant.Property.ThemeType);

            m_TempControl.EventClearButtonClicked += new ClearButtonClicked(OnClick_Clear);
            m_TempControl.EventLoadButtonClicked += new LoadButtonClicked(OnClick_Load);
            m_TempControl.EventSaveButtonClicked += new SaveButtonClicked(OnClick_Save);
            m_TempControl.EventTimeScaleChanged += new TimeScaleChanged(OnTimeScaleChanged);

            m_TempControl.SetTimeScale(4);
            m_TempGraph.MaxTime = -1;
            
            UpdateLanguage(HyLanguageManager.GetInstance().CurrentLanguage);
        }

        /// <summary>
        /// Empties the list, rewinds the view to time 0, stops any running timer and clears the
        /// graph. The lock keeps a concurrent writer from touching the list during the clear.
        /// </summary>
        void ClearData()
        {
            lock (m_ArrMonitorData)
            {
                if (null != m_ArrMonitorData)
                {
                    m_ArrMonitorData.Clear();
                }
            }
            
            m_BaseTime = 0;
            if (m_SampleTimer.Enabled)
            {
                m_SampleTimer.Stop();
            }

            m_TempGraph.ClearData();
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
        }

        void RecalcTrack()
        {
            if (0 < m_ArrMonitorData.Count)
            {
                HyPrintMonitorData data = m_ArrMonitorData[m_ArrMonitorData.Count - 1];

                int nOffset = ((int)data.Elapsed - m_BaseTime) / m_TimeStep;
            }
        }

        /// <summary>
        /// The graph reports its new base time and step; they are stored so later refreshes draw
        /// the same window.
        /// </summary>
        private void OnBaseTimeChange(object sender, int nBaseTime, int nTimeStep, int nVisibleMaxTime, int nMaxTime)
        {
            m_BaseTime = nBaseTime;
            m_TimeStep = nTimeStep;

            RecalcTrack();            
        }

        /// <summary>
        /// Stores the new step and redraws at once without a sample. RecalcTrack runs only for a
        /// positive step, because it divides by the step.
        /// </summary>
        void OnTimeScaleChanged(int prevTimeStep, int currentTimeStep)
        {
            m_TimeStep = currentTimeStep;

            m_TempGraph.RefreshGraph(m_BaseTime, m_TimeStep, null);
            m_TempGraph.Invalidate();            

            if (0 < m_TimeStep)
            {
                RecalcTrack();
            }
        }

        private void OnShown(object sender, EventArgs e)
        {
            RegisterEditor();
        }

        /// <summary>
        /// Raised every 1000 ms on the UI thread. Each tick stores one snapshot, so the fifth
        /// sample after a start has an Elapsed of about 5 seconds.
        /// </summary>
        void OnSampleTick(object sender, EventArgs e)
        {
            if (false == m_NeedStop)
            {
                //-- Save current monitoring data.
                HyPrintMonitorData newData;
                // Combines the latest values from both message kinds into one sample stamped with
                // the seconds since m_StartTime.
                newData = new HyPrintMonitorData(m_StartTime, m_ExtrudeSetTemp, m_BedSetTemp, m_ExtrudeTemp, m_BedTemp, m_ZAxisValue);
                m_TempControl.Process = true;
                
                lock (m_ArrMonitorData)
                {
                    m_ArrMonitorData.Add(newData);
                }

                UpdateContent(newData);
            }
        }

        /// <summary>
        /// Returns the chosen file path, or an empty string when the dialog is cancelled. The
        /// current data is cleared even if the user cancels.
        /// </summary>
        string OnClick_Load()
        {
            string strLoaded = "";

            //-- Clear all data.
            ClearData();

            OpenFileDialog dlgLoad = new OpenFileDialog();
            dlgLoad.Multiselect = false;
            dlgLoad.DefaultExt = "data";
            dlgLoad.Filter = "Data-Files|*.data";
            dlgLoad.Title = "Load Temperature Data";
            if(DialogResult.OK == dlgLoad.ShowDialog())
            {
                strLoaded = dlgLoad.FileName;

                //-- Load
                List<HyPrintMonitorData> loadData = HyGenerateUtil.LoadTemperatureData_Sync(dlgLoad.FileName);
                // Stays 0 when the file yields an empty list, so MaxTime then becomes 0.
                double fLastElapsed = 0;
                if (null != loadData)
                {
                    foreach (HyPrintMonitorData data in loadData)
                    {
                        m_ArrMonitorData.Add(data);

                        m_TempGraph.AddGraphData(data);

                        fLastElapsed = data.Elapsed;
                    }

                    // The last sample's Elapsed, truncated to whole seconds, sets the time axis;
                    // for example, 3599.7 gives 3599.
                    m_TempGraph.MaxTime = (int)fLastElapsed;

                    // Redraws with null after the samples were added one by one through
                    // AddGraphData.
                    UpdateContent(null);

                    RecalcTrack();
                }
            }

            return strLoaded;
        }

        /// <summary>
        /// Resets data and the time-axis marker. It returns true in every case.
        /// </summary>
        bool OnClick_Clear()
        {
            ClearData();

            m_TempGraph.MaxTime = -1;
            m_TempGraph.Invalidate();            

            return true;
        }

        /// <summary>
        /// Returns the saved path, or an empty string on cancel.
        /// </summary>
        string OnClick_Save()
        {
            string strSaved = "";

            SaveFileDialog dlgSave = new SaveFileDialog();

            dlgSave.AddExtension = true;
            dlgSave.DefaultExt = "data";
            dlgSave.Filter = "Data-Files|*.data;|All files|*.*";
            dlgSave.Title = "Save Temperature Data";
            if (DialogResult.OK == dlgSave.ShowDialog())
            {
                strSaved = dlgSave.FileName;

                // The lock is held for the whole synchronous write, so the list cannot change
                // halfway through the save.
                lock (m_ArrMonitorData)
                {
                    HyGenerateUtil.SaveTemperatureData_Sync(dlgSave.FileName, m_ArrMonitorData);
                }
            }

            return strSaved;            
        }

		/// <summary>
		/// Closing is always cancelled; the form is not disposed here. Instead, a
		/// CMD_TEMPERATURE_GRAPHIC_UPDATE command with false is sent to the command manager.
		/// </summary>
		private void HyFrmPrintMonitor_FormClosing(object sender, FormClosingEventArgs e) {
			e.Cancel = true;
			HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_TEMPERATURE_GRAPHIC_UPDATE, false);
		}

		/// <summary>
		/// The container holds the sample timer, so disposing it releases the timer as well.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The graph fills the panel to the right of a 210-pixel control docked left. The timer is
		/// created in the components container with a 1000 ms interval.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.TemperaturePanel = new System.Windows.Forms.Panel();
			this.m_SampleTimer = new System.Windows.Forms.Timer(this.components);
			this.m_TempGraph = new Cubicreator.UIs.UIComponents.HyTempGraphic();
			this.m_TempControl = new Cubicreator.UIs.UIComponents.HyTempControl();
			this.TemperaturePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// TemperaturePanel
			// 
			this.TemperaturePanel.Controls.Add(this.m_TempGraph);
			this.TemperaturePanel.Controls.Add(this.m_TempControl);
			this.TemperaturePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TemperaturePanel.Location = new System.Drawing.Point(0, 0);
			this.TemperaturePanel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.TemperaturePanel.Name = "TemperaturePanel";
			this.TemperaturePanel.Size = new System.Drawing.Size(975, 269);
			this.TemperaturePanel.TabIndex = 0;
			// 
			// m_SampleTimer
			// 
			this.m_SampleTimer.Interval = 1000;
			this.m_SampleTimer.Tick += new System.EventHandler(this.OnSampleTick);
			// 
			// m_TempGraph
			// 
			this.m_TempGraph.BackColor = System.Drawing.SystemColors.ButtonShadow;
			this.m_TempGraph.BaseTime = 0;
			this.m_TempGraph.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_TempGraph.Location = new System.Drawing.Point(210, 0);
			this.m_TempGraph.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.m_TempGraph.MaxTime = 0;
			this.m_TempGraph.Name = "m_TempGraph";
			this.m_TempGraph.Padding = new System.Windows.Forms.Padding(7, 7, 7, 7);
			this.m_TempGraph.Size = new System.Drawing.Size(765, 269);
			this.m_TempGraph.TabIndex = 1;
			this.m_TempGraph.TimeStep = 60;
			// 
			// m_TempControl
			// 
			this.m_TempControl.AutoScroll = true;
			this.m_TempControl.BackColor = System.Drawing.Color.DimGray;
			this.m_TempControl.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_TempControl.Font = new System.Drawing.Font("Gulim", 9F);
			this.m_TempControl.Location = new System.Drawing.Point(0, 0);
			this.m_TempControl.Margin = new System.Windows.Forms.Padding(7, 7, 7, 7);
			this.m_TempControl.Name = "m_TempControl";
			this.m_TempControl.Padding = new System.Windows.Forms.Padding(7, 7, 7, 7);
			this.m_TempControl.Process = false;
			this.m_TempControl.Size = new System.Drawing.Size(210, 269);
			this.m_TempControl.TabIndex = 0;
			// 
			// HyFrmPrintMonitor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(975, 269);
			this.Controls.Add(this.TemperaturePanel);
			this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom;
			this.Font = new System.Drawing.Font("Gulim", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.Name = "HyFrmPrintMonitor";
			this.Text = "Print Monitoring";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HyFrmPrintMonitor_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
			this.Load += new System.EventHandler(this.OnLoad);
			this.Shown += new System.EventHandler(this.OnShown);
			this.TemperaturePanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

        /// <summary>
        /// One snapshot of the printer: temperatures, set temperatures and Z height, stamped with
        /// the seconds since a base time.
        /// </summary>
        public class HyPrintMonitorData
        {
            //-- Snapshot of machine.
            public float    ZAxisValue;
            public float    ExtrudeTemp;
            public float    BedTemp;
            public float    ExtrudeSetTemp;
            public float    BedSetTemp;
            public int      ExtrudePWM;
            public int      BedPWM;
            /// <summary>
            /// Seconds since the base time given to the constructor. The string constructor stores
            /// -1 when the text is empty or fails to parse.
            /// </summary>
            public double   Elapsed;

            /// <summary>
            /// Builds a sample from a raw temperature report. On success, Elapsed is measured only
            /// after parsing.
            /// </summary>
            public HyPrintMonitorData(DateTime BaseTime, float fZValue, string strFormattedData)
            {
                if(string.IsNullOrEmpty(strFormattedData))
                {
                    Elapsed = -1;
                    return;
                }

                ZAxisValue = fZValue;

                // ParseData writes the four temperature fields directly through Parse.
                if (ParseData(strFormattedData))
                {
		            TimeSpan ts = DateTime.Now - BaseTime;
		            Elapsed = ts.TotalSeconds;
                }
                else
                {
                    Elapsed = -1;
                }
            }
            /// <summary>
            /// Takes the measured temperatures from the printer's string fields and the set
            /// temperatures from the caller.
            /// </summary>
            public HyPrintMonitorData(DateTime BaseTime, float fExtrudeSet, float fBedSet, _Printer_MonitoringData oMonitorData)
            {
                ZAxisValue = oMonitorData.m_ZAxisValue;

                BedSetTemp = fBedSet;
                ExtrudeSetTemp = fExtrudeSet;

                HyConvert.TryParse(oMonitorData.m_TempExt, out ExtrudeTemp);
                HyConvert.TryParse(oMonitorData.m_TempBed, out BedTemp);

                TimeSpan ts = DateTime.Now - BaseTime;
                Elapsed = ts.TotalSeconds;
            }
            /// <summary>
            /// Used by the sample timer. All values are copied from the form's latest-value fields.
            /// </summary>
            public HyPrintMonitorData(DateTime BaseTime, float fExtrudeSet, float fBedSet, float fExtrude, float fBed, float fZAxis)
            {
		        TimeSpan ts = DateTime.Now - BaseTime;
		        Elapsed = ts.TotalSeconds;

                ZAxisValue = fZAxis;

                BedSetTemp = fBedSet;
                ExtrudeSetTemp = fExtrudeSet;

                ExtrudeTemp = fExtrude;
                BedTemp = fBed;
            }

            public HyPrintMonitorData()
            {
            }

            /// <summary>
            /// Returns Parse's result while writing its outputs straight into this sample's fields.
            /// </summary>
            private    bool ParseData(string strFormatted)
            {
                if(Parse(strFormatted, out ExtrudeTemp, out ExtrudeSetTemp, out BedTemp, out BedSetTemp))
                {
                    return true;
                }

                return false;
            }

            //--------------------------------------------------------------------------------
            // sample data :  ok T:30.3 E:0 B:27.8 T0:30.3 /0.0 @:0 B@:0
            //
            public static bool Parse(string strFormatted, out float    fExtrudeTemp, out float fExtrudeSetTemp, out float fBedTemp, out float fBedSetTemp)
            {
                // Every output is zeroed first, so a false return leaves all four values at 0.
                fExtrudeTemp = 0;
                fExtrudeSetTemp = 0;
                fBedTemp = 0;
                fBedSetTemp = 0;

                //-- Splitter is ' ' include 1 or more white-space
                string[] tempDatas = strFormatted.Split(new char[]{' '});

                // Split on a single space gives an empty token for each extra space, so repeated
                // spaces count toward the six-token minimum.
                if(null == tempDatas || tempDatas.Length < 6)
                {
                    return false;
                }
            
                //-- 1 : T:25 Ext Temp
                string strTemp = "";
                int		nStartingIndex = 0;

                // A first token starting with 'S' or 'o' is skipped, and the fields are read from
                // the next token onward. The first token must not be empty, because its first
                // character is read.
                if ('S' == tempDatas[0][0] || 'o' == tempDatas[0][0]) // also the "ok" of an M105 reply
                {
                    nStartingIndex = 1;
                }

                // Each step drops a fixed-length prefix before parsing, e.g. "T:30.3" becomes
                // "30.3". A token shorter than its prefix makes String.Remove throw.
                strTemp = tempDatas[0 + nStartingIndex].Remove(0, 2);

                HyConvert.TryParse(strTemp, out fExtrudeTemp);


                //-- 2 : E:0
                strTemp = tempDatas[1 + nStartingIndex].Remove(0, 1);

                HyConvert.TryParse(strTemp, out fExtrudeSetTemp);

                //-- 3 : B:23
                strTemp = tempDatas[2 + nStartingIndex].Remove(0, 2);

                HyConvert.TryParse(strTemp, out fBedTemp);
            

                //-- 4 : @:0
                strTemp = tempDatas[3 + nStartingIndex].Remove(0, 1);

                HyConvert.TryParse(strTemp, out fBedSetTemp);

                //-- 5 : @:0
                int     nExtrudePower = 0;

                // Drops a three-character prefix, e.g. "B@:0" becomes "0". The parsed power values
                // stay local and are not returned.
                strTemp = tempDatas[4 + nStartingIndex].Remove(0, 3);

                HyConvert.TryParse(strTemp, out nExtrudePower);

                //-- 6 : @:0
                int     nBedPower = 0;

                strTemp = tempDatas[5 + nStartingIndex].Remove(0, 3);

                HyConvert.TryParse(strTemp, out nBedPower);

                // The TryParse results are not checked, so true only means that the token count
                // passed.
                return true;
            }
        }
    }
}
