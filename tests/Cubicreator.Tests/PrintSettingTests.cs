/*
 * Tests the print settings: a profile that goes through an SSF file and back, and the print
 * options window's range check, device-limit refresh and cooling preset, driven through its real
 * controls on the shared Gui thread. WithForm makes a fresh window in place of any registered one
 * and puts the old editor back afterwards, while Find and Type reach controls by name and imitate
 * typing. HyPrintSettingManager is a single instance for the whole process, so each test restores
 * what it changed in a finally block.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cubicreator.UICore;
using Cubicreator.UIs;
using Xunit;

namespace Cubicreator.Tests
{
    public class PrintSettingTests
    {
        /// <summary>
        /// Shows a print options window as Print › Start does, runs the body, and takes the window away.
        /// </summary>
        static void WithForm(Action<HyFrmPrinterSetting> body)
        {
            // The window registers itself as the editor of its name; one a main window made is put back after.
            HyFormEditorManager oEditors = HyFormEditorManager.GetInstance();
            // Any editor already registered under this name is saved and unregistered, so the new
            // window can register itself without a clash.
            IHyFormEditor oOld = oEditors.GetEditor("HyFrmPrinterSetting");
            oEditors.UnregisterEditor("HyFrmPrinterSetting");
            HyFrmPrinterSetting f = new HyFrmPrinterSetting();
            try
            {
                // The window is owned by the model view, which only exists once Gui.Run has set
                // things up, so the callers run inside Gui.Run.
                f.Show(Gui.View);
                body(f);
            }
            finally
            {
                // Unregister and Dispose run even when the body fails, so the next test finds no
                // stale window.
                f.UnRegisterEditor();
                f.Dispose();
                if (oOld != null) oEditors.RegisterEditor("HyFrmPrinterSetting", oOld);
            }
        }

        static T Find<T>(Form f, string strName) where T : Control
        {
            // Searches the whole control tree by name; Single fails the test if there is no match
            // or more than one.
            return (T)f.Controls.Find(strName, true).Single();
        }

        /// <summary>Types the text into the box as a user does: the key-up is its check.</summary>
        static void Type(TextBox tb, string strText)
        {
            tb.Text = strText;
            // Setting Text alone does not run the check; only the key-up handler, raised here with
            // Return, checks and stores the value.
            Gui.Raise(tb, "OnKeyUp", new KeyEventArgs(Keys.Return));
        }

        [Fact]
        public void ProfileSavedUnderNewNameLoadsBackSameValues()
        {
            HyPrintSettingManager m = HyPrintSettingManager.GetInstance();
            // Both files go in the program's profile folder; the current settings are saved first
            // so they can be restored at the end.
            string strBefore = m.DEFAULT_PATH_PROFILE + "t5_before.ssf", strNew = m.DEFAULT_PATH_PROFILE + "t5_new.ssf";
            m.SaveSSFConfiguration(strBefore);
            try
            {
                m.QuickSetting = "User";
                // These values are saved under the new name, then overwritten with others so that
                // loading has to bring them back.
                m.LeftExtruder_Temp = 205; m.BedTemp = 65; m.LayerThickness = 0.3f; m.InfillRate = 33; m.PrintSpeed = 45; m.FanSpeedMin = 80;
                m.SaveSSFConfiguration(strNew);
                m.LeftExtruder_Temp = 215; m.BedTemp = 70; m.LayerThickness = 0.2f; m.InfillRate = 20; m.PrintSpeed = 55; m.FanSpeedMin = 100;

                m.LoadSSFConfiguration(strNew);
                // The expected array mixes float and int values to match each property's type,
                // since Assert.Equal compares boxed values.
                Assert.Equal(new object[] { 205f, 65f, 0.3f, 33, 45f, 80, "User" },
                    new object[] { m.LeftExtruder_Temp, m.BedTemp, m.LayerThickness, m.InfillRate, m.PrintSpeed, m.FanSpeedMin, m.QuickSetting });
            }
            finally
            {
                // The saved settings are loaded back before both files are deleted, whatever the
                // test's outcome.
                m.LoadSSFConfiguration(strBefore);
                File.Delete(strBefore);
                File.Delete(strNew);
            }
        }

        [Fact]
        public void DeviceLimitRefusesOutOfRangeAndTakesInRange()
        {
            Gui.Run(() => WithForm(f =>
            {
                HyPrintSettingManager m = HyPrintSettingManager.GetInstance();
                float fOld = m.LeftExtruder_Temp;
                TextBox tb = Find<TextBox>(f, "Filament_txtLeftTemperature");
                DeviceProfile d = m.SelectedDevice;
                // The box's Tag holds the device's extruder limits as "minimum_maximum".
                Assert.Equal(d.ExtruderTempLimit.Minimum + "_" + d.ExtruderTempLimit.Maximum, tb.Tag);
                try
                {
                    // One below the minimum must turn the box red and leave the stored temperature
                    // as it was.
                    Type(tb, (d.ExtruderTempLimit.Minimum - 1).ToString());
                    Assert.Equal(Color.Red, tb.BackColor);
                    Assert.Equal(fOld, m.LeftExtruder_Temp);

                    // The G-code dirty flag is cleared first, so that seeing it set later proves
                    // the accepted value set it.
                    HySliceManager.GetInstance().SetDirtyGCode(Gui.Ctrl, false);
                    // The new value must differ from the old one, or the change would go
                    // unnoticed: it is minimum + 1, unless that is already the old value, in which
                    // case it is old + 1.
                    float fNew = fOld == d.ExtruderTempLimit.Minimum + 1 ? fOld + 1 : d.ExtruderTempLimit.Minimum + 1;
                    Type(tb, fNew.ToString());
                    Assert.Equal(Color.Yellow, tb.BackColor);
                    Assert.Equal(fNew, m.LeftExtruder_Temp);
                    // An accepted value shows yellow and is stored, and the G-code is then marked
                    // dirty.
                    Gui.Pump(() => HySliceManager.GetInstance().IsDirtyGCode, 5000, "G-code dirty");

                    // A typo is put back to the stored value (white), in every box.
                    TextBox tbTime = Find<TextBox>(f, "Cool_txtMinimalTime");
                    Type(tbTime, "5x");
                    // Input that does not parse, such as "5x", puts the stored value back as text
                    // with a white background.
                    Assert.Equal(new object[] { m.MinimalFanLayerTime.ToString(), Color.White }, new object[] { tbTime.Text, tbTime.BackColor });
                }
                finally
                {
                    m.LeftExtruder_Temp = fOld;
                }
            }));
        }

        [Fact]
        public void DeviceChangeBringsItsLimitsToTheWindow()
        {
            Gui.Run(() => WithForm(f =>
            {
                HyPrintSettingManager m = HyPrintSettingManager.GetInstance();
                TextBox tb = Find<TextBox>(f, "Filament_txtLeftTemperature");
                try
                {
                    // As loading a profile of another device does (LoadSSFConfiguration).
                    m.SelectedDevice.LoadDeviceProfile(m.DeviceList["3DP-110DS"]);
                    // After another device's profile is loaded, the refresh command makes the open
                    // window read the new limits.
                    Gui.Cmd.NotifyCommand(m, HyCommandType.CMD_REFRESH_PRINTSETTINGFORM);
                    // The tag and label are checked after pumping, because the window may apply
                    // the refresh later rather than inside NotifyCommand.
                    Gui.Pump(() => "0_60".Equals(tb.Tag), 5000, "limits of the new device");
                    Assert.EndsWith("(0~60)", Find<Label>(f, "lblExpert_TempExt").Text);
                }
                finally
                {
                    // The device named in the current print setting is loaded again, so later
                    // tests see the original limits.
                    m.SelectedDevice.LoadDeviceProfile(m.DeviceList[m.CurrentPrintSetting.SelectedDevice]);
                }
            }));
        }

        [Fact]
        public void CoolingPresetChosenIsShownAfterReload()
        {
            Gui.Run(() =>
            {
                HyPrintSettingManager m = HyPrintSettingManager.GetInstance();
                int nMin = m.FanSpeedMin, nMax = m.FanSpeedMax;
                try
                {
                    // FanSpeedMax is fixed first so the preset's minimum is checked against a
                    // known maximum.
                    m.FanSpeedMax = 100;
                    WithForm(f => Gui.Raise(Find<RadioButton>(f, "radCool_Medium"), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                    // Clicking the Medium preset stores a minimum fan speed of 80.
                    Assert.Equal(80, m.FanSpeedMin);
                    // The window made anew (as at the next start) shows the preset from the settings.
                    WithForm(f => Assert.True(Find<RadioButton>(f, "radCool_Medium").Checked));
                }
                finally
                {
                    // Both fan speeds are restored even when an assertion above fails.
                    m.FanSpeedMin = nMin;
                    m.FanSpeedMax = nMax;
                }
            });
        }
    }
}
