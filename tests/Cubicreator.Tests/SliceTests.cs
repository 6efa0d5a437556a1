// Slicing: a model on the bed sliced through the program's own path (View › Slice → HyStatusManager.DoSlicingAsync
// → HySliceManager.DoSlice_Sync → the engine stand-in CubiEngine.exe), and the outline call through HyCubiEngineApi.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.UICore;
using Xunit;

namespace Cubicreator.Tests
{
    public class SliceTests
    {
        /// <summary>A 20 x 20 mm box as high as the first layer plus 40 layers: 41 layers.</summary>
        static void OpenBox()
        {
            HyPrintSettingManager s = HyPrintSettingManager.GetInstance();
            Gui.Open(Gui.Boxes("t3_slice", new float[] { 0, 0, 0, 20, 20, s.InitialLayerThickness + 40 * s.LayerThickness }));
            HySliceManager.GetInstance().SetDirtyGCode(Gui.Ctrl, true);
        }

        [Fact]
        public void SliceGivesOneLayerPerLayerThickness()
        {
            Gui.Run(() =>
            {
                OpenBox();
                Gui.Cmd.NotifyCommand(null, HyCommandType.CMD_VIEW_SLICING);
                Gui.Pump(() => HyStatusManager.GetInstance().State == HyStatusManager.HyStatusState.STATE_IDLE, 60000);

                string strGCode = File.ReadAllText(HySliceManager.GetInstance().GCodePath);
                Assert.Equal(41, HySliceManager.GetInstance().TotalLayer);
                Assert.Equal(41, Regex.Matches(strGCode, "^;LAYER:", RegexOptions.Multiline).Count);
                Assert.Matches(@"M910 S[1-9]\d*", strGCode);
                Assert.DoesNotContain("<__TIME__>", strGCode);
            });
        }

        [Fact]
        public void SavedGCodeFollowsTheModelsShape()
        {
            string strTarget = Path.Combine(Path.GetTempPath(), "t3_saved.hvs");
            File.Delete(strTarget);
            Gui.Run(() =>
            {
                OpenBox();
                Gui.Cmd.NotifyCommand(null, HyCommandType.CMD_SLICE_GCODE, strTarget);
                Gui.Pump(() => HyStatusManager.GetInstance().State == HyStatusManager.HyStatusState.STATE_IDLE && File.Exists(strTarget), 60000);
            });

            // Each layer's outline is the box's 20 x 20 mm square (the wall's centre line lies half a line inside it).
            string[] layers = Regex.Split(File.ReadAllText(strTarget), "^;LAYER:", RegexOptions.Multiline);
            Assert.Equal(42, layers.Length);
            foreach (string strLayer in layers.Skip(1))
            {
                float[] xs = Regex.Matches(strLayer, @"^G1 .*X([\d.]+) Y[\d.]+ E", RegexOptions.Multiline).Cast<Match>()
                    .Select(m => float.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                Assert.InRange(xs.Max() - xs.Min(), 19, 20);
            }
            File.Delete(strTarget);
        }

        [Fact]
        public void OutlineCallCutsTheSameLayers()
        {
            Gui.Run(() =>
            {
                OpenBox();
                HySliceOutline oOutline = HySliceManager.GetInstance().GenerateSliceData_Sync(null, Gui.Ctrl);

                Assert.Equal(41, oOutline.Count());
                HyPolygon oPolygon = oOutline.Last().Parts.Single().Polygons.Single();
                float[] xs = Enumerable.Range(0, oPolygon.Count).Select(oPolygon.X).ToArray();
                Assert.Equal(20, xs.Max() - xs.Min(), 2);
            });
        }
    }
}
