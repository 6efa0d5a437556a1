/*
 * Checks the 3D settings form's two combo boxes and the image converter. The first test picks an
 * icon size and a grid unit and expects the toolbar, strip height and bed model to follow at once.
 * It then releases and recreates the form's singleton to see the choices kept, and restores the
 * old selections in finally. The second test draws a half-black bitmap, converts it through the
 * converter's own button and measures the single relief model added to the view.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.UICore;
using Cubicreator.UIs;
using Velvovik.WinFormsUI.Profile;
using Xunit;

namespace Cubicreator.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void GridUnitAndIconSizeReachBedAndToolbarAndPersist()
        {
            Gui.Run(() =>
            {
                // In the form's first container the icon size combo comes first and the grid unit
                // combo second, and the indexing depends on that order.
                ComboBox[] arrCombo = HyFrm3DSetting.GetInstnace().Controls[0].Controls.OfType<ComboBox>().ToArray();
                // Saved so that finally can restore them even when an assert fails.
                int nIcon = arrCombo[0].SelectedIndex, nUnit = arrCombo[1].SelectedIndex;
                try
                {
                    arrCombo[0].SelectedIndex = 2;
                    arrCombo[1].SelectedIndex = 1;
                    Assert.Equal(UNIT_TYPE.INCH, Gui.Ctrl.BedModel.GridUnitType);
                    Assert.Equal(HyToolStripSize.LARGE, HyToolBarManager.GetInstance().ToolStripSize);
                    Assert.Equal(HyMiretoConstant.Theme.TEXT_MENU_HEIGHT + HyMiretoConstant.Theme.TOOL_BAR_HEIGHT_LARGE, Gui.Strip.Height);
                    arrCombo[1].SelectedIndex = 0;
                    Assert.Equal(UNIT_TYPE.CENTIMETER, Gui.Ctrl.BedModel.GridUnitType);
                    arrCombo[1].SelectedIndex = 1;

                    // A fresh instance must read indices 2 and 1 back, which shows the choices
                    // outlived the released form.
                    HyFrm3DSetting.ReleaseInstance();
                    Assert.Equal(2, HyFrm3DSetting.GetInstnace().IconSize);
                    Assert.Equal(1, HyFrm3DSetting.GetInstnace().GridUnit);
                }
                finally
                {
                    // Fetched again because the earlier array belongs to the released form.
                    arrCombo = HyFrm3DSetting.GetInstnace().Controls[0].Controls.OfType<ComboBox>().ToArray();
                    arrCombo[0].SelectedIndex = nIcon;
                    arrCombo[1].SelectedIndex = nUnit;
                }
            });
        }

        [Fact]
        public void ImageConvertsToReliefStlThatLoadsAsModel()
        {
            Gui.Run(() =>
            {
                string strImage = Path.Combine(Path.GetTempPath(), "t2_relief.png");
                using (Bitmap b = new Bitmap(40, 20))
                {
                    using (Graphics g = Graphics.FromImage(b))
                    {
                        g.Clear(Color.White);
                        g.FillRectangle(Brushes.Black, 0, 0, 20, 20);
                    }
                    b.Save(strImage);
                }
                // As File › Open does with an image: the converter is shown with it.
                HyFrmImageConvert oForm = HyFrmImageConvert.GetInstance();
                oForm.Show(Gui.View);
                oForm.LoadImage(strImage);
                ((Button)oForm.Controls.Find("m_BtnConvert", true).Single()).PerformClick();
                Gui.Pump(() => HyStatusManager.GetInstance().State == HyStatusManager.HyStatusState.STATE_IDLE
                    && Gui.Ctrl.Get3DView().GetPrintModels(false).Count == 1);
                Gui.Wait(900);

                Hy3DPrintModel m = Gui.Ctrl.Get3DView().GetPrintModels(false).Single();
                // Default width 50 mm; depth keeps the 2:1 image (20 rows over 39 steps); relief 1 + 3 mm.
                Assert.Equal(50, m.Width, 2);
                // Worked: 20 rows give 19 steps against 39 across, so 50 * 19 / 39 is about 24.36
                // mm.
                Assert.Equal(50f * 19 / 39, m.Depth, 2);
                Assert.Equal(4, m.Height, 2);
            });
        }
    }
}
