/*
 * Turns printer events into label text for an eight-row status panel. Events reach UpdateStatus
 * through the form editor manager once the constructor has registered this window. Each event's
 * work goes through RunOnUI, which moves it onto the window's thread. The last temperature
 * readings are kept in two string fields, so a monitoring record without temperatures, or a
 * separate temperature reply, refreshes only its own part. ShowMonitoringData then redraws every
 * row from one record.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Velvovik.WinFormsUI.Profile;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.UICore;
using Cubicreator.UIs.UIComponents;

namespace Cubicreator.UIs
{
    /// <summary>
    /// Dock window shown while printing: progress of the sent G-code lines, extruder and bed
    /// temperatures against their targets, and the elapsed, estimated and remaining times.
    /// </summary>
    public class HyFrmPrintingStatus : DockContent, IHyFormEditor
    {
        private const string HY_FORM_EDITOR_NAME = "HyFrmPrintingStatus";
        /// <summary>
        /// The index of each key is the row that ShowMonitoringData, ShowTemperatures and the pause
        /// and resume cases write by number: 0 state, 1 progress, 2 extruder, 3 bed, 4 Z, 5
        /// elapsed, 6 estimated, 7 remaining. Reordering the keys moves the titles but not the
        /// values.
        /// </summary>
        private static readonly string[] ROW_KEYS = { "PRINTING_STATUS_STATE", "PRINTING_STATUS_PROGRESS", "PRINTING_STATUS_EXTRUDER", "PRINTING_STATUS_BED", "PRINTING_STATUS_Z", "PRINTING_STATUS_ELAPSED", "PRINTING_STATUS_ESTIMATED", "PRINTING_STATUS_REMAINING" };

        /// <summary>
        /// Target temperatures of the print, set by the main window before the window shows.
        /// </summary>
        public float m_nExtruderTemp;
        public float m_nBedTemp;

        /// <summary>
        /// Titles and values are parallel to ROW_KEYS and are sized from it.
        /// </summary>
        private Label[] m_arrTitle = new Label[ROW_KEYS.Length];
        private Label[] m_arrValue = new Label[ROW_KEYS.Length];
        private HyColorProgressBar m_ProgressBar;
        /// <summary>
        /// Last temperature readings as text; "-" until the printer has reported one.
        /// </summary>
        private string m_strExtruderTemp = "-";
        private string m_strBedTemp = "-";

        public HyFrmPrintingStatus()
        {
            // Each value under its title, so the panel fits the narrow right dock it opens in.
            TableLayoutPanel oTable = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, Padding = new Padding(8), AutoScroll = true };
            // Row 2i holds the title and row 2i+1 its value, so with eight keys the progress bar
            // lands in row 16.
            for (int i = 0; i < ROW_KEYS.Length; i++)
            {
                m_arrTitle[i] = new Label { AutoSize = true, Margin = new Padding(0, 4, 0, 0) };
                m_arrValue[i] = new Label { AutoSize = true, Margin = new Padding(8, 2, 0, 4), Text = "-" };
                oTable.Controls.Add(m_arrTitle[i], 0, i * 2);
                oTable.Controls.Add(m_arrValue[i], 0, i * 2 + 1);
            }
            m_ProgressBar = new HyColorProgressBar { Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, Height = 8, Margin = new Padding(0, 6, 0, 0) };
            oTable.Controls.Add(m_ProgressBar, 0, ROW_KEYS.Length * 2);
            Controls.Add(oTable);

            ClientSize = new Size(480, 150);
            DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
            HideOnClose = true;
            ShowIcon = false;
            ShowInTaskbar = false;

            // Titles stay empty until UpdateLanguage fills them here.
            UpdateTheme(HyMiretoConstant.Property.ThemeType);
            UpdateLanguage(HyLanguageManager.GetInstance().CurrentLanguage);
            RegisterEditor();
        }

        private void ShowMonitoringData(_Printer_MonitoringData oData)
        {
            // The long product keeps 100 × index from overflowing int on very long files. For
            // example, 250 of 1000 lines gives 25. A zero total gives 0 instead of dividing by
            // zero.
            int nPercent = (oData.m_GCodeTotalCnt > 0) ? (int)(100L * oData.m_GCodeCurIndex / oData.m_GCodeTotalCnt) : 0;
            // DateTime.MinValue marks a print that has not started, so elapsed time stays zero.
            TimeSpan tsElapsed = (oData.m_StartedTime == DateTime.MinValue) ? TimeSpan.Zero : DateTime.Now - oData.m_StartedTime;
            // This is negative once the print runs past its estimate; the display clamps it to
            // zero below.
            TimeSpan tsRemaining = oData.m_EstimatedTime - tsElapsed;
            // An empty temperature in the record keeps the reading last shown.
            if (!string.IsNullOrEmpty(oData.m_TempExt))
            {
                m_strExtruderTemp = oData.m_TempExt;
            }
            if (!string.IsNullOrEmpty(oData.m_TempBed))
            {
                m_strBedTemp = oData.m_TempBed;
            }

            // The status enum's name doubles as the text key.
            m_arrValue[0].Text = HyLanguageManager.GetInstance().GetText(oData.m_Status.ToString());
            m_arrValue[1].Text = string.Format("{0} % ({1} / {2})", nPercent, oData.m_GCodeCurIndex, oData.m_GCodeTotalCnt);
            m_arrValue[4].Text = oData.m_ZAxisValue.ToString("0.00") + " mm";
            m_arrValue[5].Text = WinUtil.ConvertTimeSpanToTimeString(tsElapsed, true);
            m_arrValue[6].Text = WinUtil.ConvertTimeSpanToTimeString(oData.m_EstimatedTime, true);
            m_arrValue[7].Text = WinUtil.ConvertTimeSpanToTimeString(tsRemaining > TimeSpan.Zero ? tsRemaining : TimeSpan.Zero, true);
            m_ProgressBar.Value = nPercent;
            ShowTemperatures();
        }

        private void ShowTemperatures()
        {
            // Shows reading against target, for example "205.3 / 210 °C".
            m_arrValue[2].Text = string.Format("{0} / {1} °C", m_strExtruderTemp, m_nExtruderTemp);
            m_arrValue[3].Text = string.Format("{0} / {1} °C", m_strBedTemp, m_nBedTemp);
        }

        /// <summary>
        /// BeginInvoke queues the action and returns, so a caller on another thread never waits for
        /// the UI. Queued actions run in the order they were posted.
        /// </summary>
        private void RunOnUI(Action oAction)
        {
            if (InvokeRequired)
            {
                BeginInvoke(oAction);
            }
            else
            {
                oAction();
            }
        }

        #region Implemented members : IHyFormEditor
        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
            switch (eCommand)
            {
                case HyCommandType.CMD_COMM_PRINTING_STARTED:
                    RunOnUI(() =>
                    {
                        // Clears the previous print's readings. A record with only a state and
                        // start time shows heating, 0 % and zero elapsed time until real
                        // monitoring data arrives.
                        m_strExtruderTemp = m_strBedTemp = "-";
                        ShowMonitoringData(new _Printer_MonitoringData { m_Status = _Printer_Status.HEATING, m_StartedTime = DateTime.Now });
                    });
                    break;

                case HyCommandType.CMD_COMM_MONITORING:
                    {
                        // arrArgs[0] must hold the monitoring record. Only the record is captured
                        // by the queued action, not the array.
                        _Printer_MonitoringData oData = (_Printer_MonitoringData)arrArgs[0];
                        RunOnUI(() => ShowMonitoringData(oData));
                    }
                    break;

                case HyCommandType.CMD_COMM_MONITORING_TEMP:
                    {
                        float fExtruder, fExtruderSet, fBed, fBedSet;
                        // The reply also carries the printer's own targets; the print's targets stay shown.
                        if (HyFrmPrintMonitor.HyPrintMonitorData.Parse((string)arrArgs[0], out fExtruder, out fExtruderSet, out fBed, out fBedSet))
                        {
                            // The rows change only when Parse returns true; a reply it rejects
                            // leaves the last readings shown.
                            RunOnUI(() =>
                            {
                                m_strExtruderTemp = fExtruder.ToString("0.0");
                                m_strBedTemp = fBed.ToString("0.0");
                                ShowTemperatures();
                            });
                        }
                    }
                    break;

                case HyCommandType.CMD_COMM_PRINTING_PAUSED:
                    // Pause and resume change only the state row; the other rows wait for the next
                    // monitoring record.
                    RunOnUI(() => m_arrValue[0].Text = HyLanguageManager.GetInstance().GetText(_Printer_Status.PAUSED.ToString()));
                    break;

                case HyCommandType.CMD_COMM_PRINTING_RESUMED:
                    RunOnUI(() => m_arrValue[0].Text = HyLanguageManager.GetInstance().GetText(_Printer_Status.PRINTING.ToString()));
                    break;
            }
        }

        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            Text = HyLanguageManager.GetInstance().GetText("HyFrmPrintingStatusTitle");
            for (int i = 0; i < ROW_KEYS.Length; i++)
            {
                m_arrTitle[i].Text = HyLanguageManager.GetInstance().GetText(ROW_KEYS[i]);
            }
        }

        public void RefreshStatus()
        {
        }

        /// <summary>
        /// Registration and unregistration use the same fixed name, which identifies this window in
        /// the manager.
        /// </summary>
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
            // Colours come from the current theme constants.
            BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            ForeColor = HyMiretoConstant.Theme.TOOL_WINDOW_TITLE_FONT_COLOR;
        }
        #endregion
    }
}
