// Slicing: a model on the bed sliced through the program's own path (View › Slice → HyStatusManager.DoSlicingAsync
// → HySliceManager.DoSlice_Sync → the engine stand-in CubiEngine.exe), the DLP device's layer images, and the outline call through HyCubiEngineApi.
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.UICore;
using Xunit;

namespace Cubicreator.Tests
{
    /// <summary>
    /// Every test opens the same box and reaches the slicer by a different entry: the View command,
    /// the save-G-code command, a DLP profile and the outline call. Each expects 41 layers.
    /// </summary>
    public class SliceTests
    {
        /// <summary>A 20 x 20 mm box as high as the first layer plus 40 layers: 41 layers.</summary>
        static void OpenBox()
        {
            HyPrintSettingManager s = HyPrintSettingManager.GetInstance();
            // The height is built from the current settings, so the box always spans the first
            // layer plus exactly 40 more, whatever the thicknesses are.
            Gui.Open(Gui.Boxes("t3_slice", new float[] { 0, 0, 0, 20, 20, s.InitialLayerThickness + 40 * s.LayerThickness }));
            // Sets the G-code dirty flag for this controller before any slicing command runs on
            // the newly opened box.
            HySliceManager.GetInstance().SetDirtyGCode(Gui.Ctrl, true);
        }

        [Fact]
        public void SliceGivesOneLayerPerLayerThickness()
        {
            Gui.Run(() =>
            {
                OpenBox();
                Gui.Cmd.NotifyCommand(null, HyCommandType.CMD_VIEW_SLICING);
                // Slicing runs in the background, so the test pumps until the status manager is
                // idle, with 60000 as the wait limit.
                Gui.Pump(() => HyStatusManager.GetInstance().State == HyStatusManager.HyStatusState.STATE_IDLE, 60000);

                string strGCode = File.ReadAllText(HySliceManager.GetInstance().GCodePath);
                Assert.Equal(41, HySliceManager.GetInstance().TotalLayer);
                // Counting ;LAYER: only at line starts (Multiline) must agree with TotalLayer.
                Assert.Equal(41, Regex.Matches(strGCode, "^;LAYER:", RegexOptions.Multiline).Count);
                // The output needs an M910 command whose S value is a positive integer, and no
                // unreplaced time placeholder.
                Assert.Matches(@"M910 S[1-9]\d*", strGCode);
                Assert.DoesNotContain("<__TIME__>", strGCode);
            });
        }

        [Fact]
        public void SavedGCodeFollowsTheModelsShape()
        {
            string strTarget = Path.Combine(Path.GetTempPath(), "t3_saved.hvs");
            // Deleted first so that only this run's output can meet the pump's File.Exists
            // condition.
            File.Delete(strTarget);
            Gui.Run(() =>
            {
                OpenBox();
                Gui.Cmd.NotifyCommand(null, HyCommandType.CMD_SLICE_GCODE, strTarget);
                Gui.Pump(() => HyStatusManager.GetInstance().State == HyStatusManager.HyStatusState.STATE_IDLE && File.Exists(strTarget), 60000);
            });

            // Each layer's outline is the box's 20 x 20 mm square (the wall's centre line lies half a line inside it).
            string[] layers = Regex.Split(File.ReadAllText(strTarget), "^;LAYER:", RegexOptions.Multiline);
            // Regex.Split keeps the header before the first ;LAYER: as element 0, so 41 layers
            // give 42 parts.
            Assert.Equal(42, layers.Length);
            foreach (string strLayer in layers.Skip(1))
            {
                // Takes X from each G1 move that carries an E value after X and Y, parsed with the
                // invariant culture because G-code writes a dot.
                float[] xs = Regex.Matches(strLayer, @"^G1 .*X([\d.]+) Y[\d.]+ E", RegexOptions.Multiline).Cast<Match>()
                    .Select(m => float.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                // Because the wall's centre line lies inside the square, the span may fall a
                // little under 20 but never over it.
                Assert.InRange(xs.Max() - xs.Min(), 19, 20);
            }
            File.Delete(strTarget);
        }

        [Fact]
        public void DlpSliceWritesOneLayerImagePerLayer()
        {
            // A print profile naming the DLP device; the images go to c:\test, under the working folder on Mono.
            HyPrintSettingManager m = HyPrintSettingManager.GetInstance();
            string strBefore = m.DEFAULT_PATH_PROFILE + "t3_before.ssf", strDlp = m.DEFAULT_PATH_PROFILE + "t3_dlp.ssf";
            string strOldDir = Directory.GetCurrentDirectory(), strDir = Path.Combine(Path.GetTempPath(), "t3_dlp");
            // Path.Combine with "c:" makes a relative folder named c: inside strDir, and the
            // images land there once strDir is the working directory.
            Directory.CreateDirectory(Path.Combine(strDir, "c:", "test"));
            // One copy of the current profile is restored in finally, and the other is edited into
            // the DLP profile.
            m.SaveSSFConfiguration(strBefore);
            m.SaveSSFConfiguration(strDlp);
            WinApi.SetIni(strDlp, "Machine", "printerModel", "3DP-110DS");
            WinApi.SetIni(strDlp, "Filament", "leftExtruder_Material", "RESIN_110DS");
            try
            {
                Directory.SetCurrentDirectory(strDir);
                Gui.Run(() =>
                {
                    m.LoadSSFConfiguration(strDlp);
                    OpenBox();
                    Gui.Cmd.NotifyCommand(null, HyCommandType.CMD_VIEW_SLICING);
                    Gui.Pump(() => HyStatusManager.GetInstance().State == HyStatusManager.HyStatusState.STATE_IDLE, 60000);

                    // The slice's end leaves slice mode: View › Modeling is enabled again and brings modelling back.
                    ToolStripItem oModeling = (ToolStripItem)HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_MODELING.ToString());
                    Assert.True(oModeling.Enabled);
                    oModeling.PerformClick();
                    Assert.Equal(Hy3DDrawMode.DRAW_MODE_MODEL, HyModeManager.GetInstance().DrawMode);
                });

                // One 600 px wide image per layer; the last shows the box's 20 mm square at the bed's scale.
                string[] files = Directory.GetFiles(Path.Combine(strDir, "c:", "test"), "layer_*.bmp").OrderBy(f => f).ToArray();
                Assert.Equal(41, files.Length);
                using (Bitmap b = new Bitmap(files.Last()))
                {
                    // Any pixel whose green channel is above 128 counts as lit, and only the
                    // extent of the lit area is measured.
                    Point[] white = Enumerable.Range(0, b.Width * b.Height).Select(i => new Point(i % b.Width, i / b.Width))
                        .Where(q => b.GetPixel(q.X, q.Y).G > 128).ToArray();
                    // Pixels per mm is 600 over the platform's X size. For example, a 120 mm
                    // platform gives 5 px/mm and a 100 px side.
                    float fSide = 20 * 600 / m.PlatformDimension.X;
                    Assert.Equal(600, b.Width);
                    Assert.InRange(white.Max(q => q.X) - white.Min(q => q.X), fSide - 1, fSide + 1);
                    Assert.InRange(white.Max(q => q.Y) - white.Min(q => q.Y), fSide - 1, fSide + 1);
                }
            }
            finally
            {
                Directory.SetCurrentDirectory(strOldDir);
                Gui.Run(() => m.LoadSSFConfiguration(strBefore));
                File.Delete(strBefore);
                File.Delete(strDlp);
                Directory.Delete(strDir, true);
            }
        }

        [Fact]
        public void OutlineCallCutsTheSameLayers()
        {
            Gui.Run(() =>
            {
                OpenBox();
                // The synchronous call returns the layers directly, so no status pump is needed.
                HySliceOutline oOutline = HySliceManager.GetInstance().GenerateSliceData_Sync(null, Gui.Ctrl);

                Assert.Equal(41, oOutline.Count());
                // Each layer of a box has one part with one polygon, and Single throws if there
                // are more.
                HyPolygon oPolygon = oOutline.Last().Parts.Single().Polygons.Single();
                float[] xs = Enumerable.Range(0, oPolygon.Count).Select(oPolygon.X).ToArray();
                // The outline follows the model's own edge, unlike the inset G-code path, so it
                // spans 20 to two decimals.
                Assert.Equal(20, xs.Max() - xs.Min(), 2);
            });
        }
    }
}
