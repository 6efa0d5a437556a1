/*
 * Shows a small fixed table of versions. A flat array of text key and value pairs becomes a
 * two-column table: keys are translated, values are shown as they are. An OK button closes the
 * window, and the window sizes itself to the table.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Velvovik.WinFormsUI.Profile;
using Cubicreator.UICore;

namespace Cubicreator.UIs
{
    /// <summary>
    /// Help > SW info: the program version, and the slice engine and printer firmware versions as
    /// far as the program has learnt them (engine from the last sliced G-code, firmware from the
    /// connected printer). A double-click on the program version opens the engineering settings.
    /// </summary>
    public class HyFrmSWInfo : Form
    {
        public HyFrmSWInfo()
        {
            // Only major, minor and build are shown; the revision number is dropped.
            AssemblyName oName = Assembly.GetExecutingAssembly().GetName();
            // An empty engine version shows as "---".
            string strEngine = HyDatabaseManager.GetInstance().CurrentHistoryRecord.SliceEngineVersion;
            string[] arrRows = {
                "SWINFO_PROGRAM", string.Format("{0} v{1}.{2}.{3}", oName.Name, oName.Version.Major, oName.Version.Minor, oName.Version.Build),
                "SWINFO_ENGINE", string.IsNullOrEmpty(strEngine) ? "---" : strEngine,
                "SWINFO_FIRMWARE", HyPrintSettingManager.GetInstance().FirmwareVersion };

            TableLayoutPanel oTable = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(12), AutoSize = true };
            // Pair i and i+1 goes to row i / 2: title in column 0, value in column 1.
            for (int i = 0; i < arrRows.Length; i += 2)
            {
                oTable.Controls.Add(new Label { AutoSize = true, Margin = new Padding(0, 6, 12, 6), Text = HyLanguageManager.GetInstance().GetText(arrRows[i]) }, 0, i / 2);
                oTable.Controls.Add(new Label { AutoSize = true, Margin = new Padding(0, 6, 0, 6), Text = arrRows[i + 1] }, 1, i / 2);
            }
            // Controls are added title first and then value, so index 1 is the program version's
            // value label.
            oTable.Controls[1].DoubleClick += delegate { new HyFrmEngineeringMode().ShowDialog(this); };
            Button btnOk = new Button { Text = HyLanguageManager.GetInstance().GetText("btnOk"), DialogResult = DialogResult.OK, FlatStyle = FlatStyle.Flat, Anchor = AnchorStyles.Right };
            btnOk.Click += delegate { Close(); };
            // The button goes in the value column of the row after the last pair; with three
            // pairs, that is row 3.
            oTable.Controls.Add(btnOk, 1, arrRows.Length / 2);
            Controls.Add(oTable);

            AcceptButton = btnOk;
            AutoSize = true;
            // GrowAndShrink keeps the window fitted to the table and stops the user resizing it.
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            ForeColor = HyMiretoConstant.Theme.TOOL_WINDOW_TITLE_FONT_COLOR;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = HyLanguageManager.GetInstance().GetText("HyFrmSWInfoTitle");
        }
    }
}
