/*
 * Fills a grouped two-column list with one history record. SetReportParameter clears the list and
 * adds each section through AddGroup, which takes a flat array of text keys and values. The
 * detailed print settings are not listed by hand. They are found by walking FilamentProfile's
 * properties through reflection and splitting them into groups wherever a GROUP_START name
 * appears. Each report setting flag then keeps or drops a whole group.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Velvovik.WinFormsUI.Profile;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.UICore;

namespace Cubicreator.UIs
{
    /// <summary>
    /// Print report of one history record: common data, model image and print result, then the
    /// print-setting groups, software versions and comment that the report setting switches on.
    /// </summary>
    public class HyFrmReport : Form
    {
        /// <summary>
        /// Each detailed group starts at this FilamentProfile property and runs to the next group
        /// (the properties are declared in this order).
        /// </summary>
        private static readonly string[] GROUP_START = { "Name", "ExtTemp", "LayerThickness", "UseRaft", "UseSupport", "InfillRate", "RetractionEnable", "PrintSpeed", "FillSmallHole", "EnableCooling" };
        /// <summary>
        /// Parallel to GROUP_START and to the order of the flags in arrShow below: entry n names
        /// group n.
        /// </summary>
        private static readonly string[] GROUP_KEY = { "lblFilament", "lblTemperature", "lblQuality", "lblBaseStructure", "lblSupport", "lblInfill", "lblRetraction", "lblSpeed", "lblFixModel", "lblCool" };
        /// <summary>
        /// Properties left out of every group.
        /// </summary>
        private static readonly string[] SKIPPED = { "MachineList", "FilePath", "SettingType", "SupportedMachineCount" };

        private ListView m_ListView;
        private PictureBox m_Image;

        public HyFrmReport()
        {
            m_Image = new PictureBox { Dock = DockStyle.Top, Height = 200, SizeMode = PictureBoxSizeMode.Zoom };
            m_ListView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.Nonclickable };
            m_ListView.Columns.Add(HyLanguageManager.GetInstance().GetText("REPORT_ITEM"), 220);
            m_ListView.Columns.Add(HyLanguageManager.GetInstance().GetText("REPORT_VALUE"), 300);
            Controls.Add(m_ListView);
            Controls.Add(m_Image);

            BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            ClientSize = new Size(560, 700);
            StartPosition = FormStartPosition.CenterParent;
            Text = HyLanguageManager.GetInstance().GetText("HyFrmReportTitle");
        }

        public void SetReportParameter(HistoryRecord oRecord, ReportSetting oSetting)
        {
            // Clearing items and groups lets the same window show another record.
            m_ListView.Items.Clear();
            m_ListView.Groups.Clear();
            m_Image.Image = oRecord.PrintPreviewImage;
            // Without a preview the image box hides, and the list fills its space.
            m_Image.Visible = oRecord.PrintPreviewImage != null;

            // A missing device profile gives a null value, which AddGroup shows as an empty cell.
            AddGroup("REPORT_COMMON", new object[] {
                "PrintDate", oRecord.PrintDate, "ModelName", oRecord.ModelName, "FileName", oRecord.FileName,
                "Company", oRecord.Company, "Department", oRecord.Department, "Person", oRecord.Person,
                "PrinterModelName", oRecord.DeviceProfile == null ? null : oRecord.DeviceProfile.PrinterModelName });
            AddGroup("REPORT_PRINT_RESULT", new object[] {
                "MaterialCostLength", oRecord.MaterialCostLength + " m", "MaterialCostWeight", oRecord.MaterialCostWeight + " g",
                "ExpectedPrintTime", WinUtil.ConvertTimeSpanToTimeString(oRecord.ExpectedPrintTime), "ElapsedTime", WinUtil.ConvertTimeSpanToTimeString(oRecord.ElapsedTime),
                "PrintStart", oRecord.PrintStart, "PrintEnd", oRecord.PrintEnd });

            if (oSetting.DisplayDetailedInformationSetting && oRecord.FilamentProfile != null)
            {
                // Must keep the same order as GROUP_START, since group n is shown only when
                // arrShow[n] is true.
                bool[] arrShow = { oSetting.DisplayFilamentSetting, oSetting.DisplayTemperatureSetting, oSetting.DisplayQualitySetting, oSetting.DisplayBaseStructureSetting,
                                   oSetting.DisplaySupportSetting, oSetting.DisplayInfillSetting, oSetting.DisplayRetractionSetting, oSetting.DisplaySpeedSetting,
                                   oSetting.DisplayFixModelSetting, oSetting.DisplayCoolSetting };
                List<object> arrValues = null;
                int nGroup = -1;
                // Properties met before the first GROUP_START name are dropped because nGroup is
                // still -1. For a walk Name, X, ExtTemp: Name and X gather into group 0. At
                // ExtTemp, group 0 is added if DisplayFilamentSetting is true, and then group 1
                // starts.
                foreach (PropertyInfo oProperty in oRecord.FilamentProfile.GetType().GetProperties())
                {
                    int nStart = Array.IndexOf(GROUP_START, oProperty.Name);
                    if (nStart >= 0)
                    {
                        // A group's values are gathered even when its flag is off and are then
                        // discarded.
                        if (nGroup >= 0 && arrShow[nGroup])
                        {
                            AddGroup(GROUP_KEY[nGroup], arrValues.ToArray());
                        }
                        nGroup = nStart;
                        arrValues = new List<object>();
                    }
                    // Indexed properties are left out because GetValue with no index arguments
                    // cannot read them.
                    if (nGroup >= 0 && Array.IndexOf(SKIPPED, oProperty.Name) < 0 && oProperty.GetIndexParameters().Length == 0)
                    {
                        arrValues.Add(oProperty.Name);
                        arrValues.Add(oProperty.GetValue(oRecord.FilamentProfile, null));
                    }
                }
                // The last group has no following start name, so it is added after the walk.
                if (nGroup >= 0 && arrShow[nGroup])
                {
                    AddGroup(GROUP_KEY[nGroup], arrValues.ToArray());
                }
            }

            if (oSetting.DisplaySoftwareSetting)
            {
                AddGroup("lblSoftware", new object[] { "CubicreatorVersion", oRecord.CubicreatorVersion, "SliceEngineVersion", oRecord.SliceEngineVersion, "FirmwareVersion", oRecord.FirmwareVersion });
            }
            if (!string.IsNullOrEmpty(oSetting.Comment))
            {
                // The comment group appears only when a comment was written.
                AddGroup("lblComment", new object[] { "Comment", oSetting.Comment });
            }
        }

        /// <summary>
        /// arrNameValue holds pairs of text key and value.
        /// </summary>
        private void AddGroup(string strKey, object[] arrNameValue)
        {
            ListViewGroup oGroup = new ListViewGroup(HyLanguageManager.GetInstance().GetText(strKey));
            m_ListView.Groups.Add(oGroup);
            // Pairs are read two at a time. A trailing key without a value is ignored: a length of
            // 5 gives pairs at 0 and 2 only. Keys are translated, values are shown through
            // ToString, and null becomes an empty cell.
            for (int i = 0; i + 1 < arrNameValue.Length; i += 2)
            {
                object oValue = arrNameValue[i + 1];
                m_ListView.Items.Add(new ListViewItem(new string[] { HyLanguageManager.GetInstance().GetText((string)arrNameValue[i]), oValue == null ? string.Empty : oValue.ToString() }, oGroup));
            }
        }
    }
}
