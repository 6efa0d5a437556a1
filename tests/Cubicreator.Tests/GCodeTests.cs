/*
 * Feeds a short three-layer G-code job through HySliceManager's verification and checks the layers
 * that GCodeVisual reports through its update event: their indices, segment counts, segment types
 * and heights. The work runs inside Gui.Run, with Gui.Ctrl as the visual's control. HySliceManager
 * is a shared singleton, so its GCodePath is pointed at the temporary job only for the call, then
 * set back in a finally block, which also deletes the file.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Cubicreator.Engine3D;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.UICore;
using Xunit;

namespace Cubicreator.Tests
{
    public class GCodeTests
    {
        [Fact]
        public void GCodeTextParsesIntoLayersWithTheirSegmentsAndHeights()
        {
            Gui.Run(Parse);
        }

        static void Parse()
        {
            // Every X and Y number on a G0 or G1 line gets the print offset's X or Y added, so X10
            // with an offset X of 5 is written as X15; all other lines pass through unchanged.
            RHVector3 o = HyPrintSettingManager.GetInstance().PrintOffset;
            string strGCode = string.Join("\n", new[] {
                ";Layer count: 3", "M107", "G28 X0 Y0 Z0", "G92 E0",
                ";LAYER:0", ";TYPE:SKIRT", "G0 F3000 X10 Y10 Z0.3", "G1 F1200 X20 Y10 E1", "G1 X20 Y20 E2",
                ";TYPE:WALL-OUTER", "G1 X10 Y20 E3", "G1 E1.5", "G0 X30 Y30", "G1 E3", "G1 X40 Y30 E4",
                ";LAYER:1", "G0 X10 Y10 Z0.5", "G1 X20 Y10 E5",
                ";LAYER:2", "G0 X10 Y10 Z0.7", "G1 X20 Y10 E6", "M84" }
                .Select(l => !l.StartsWith("G0 ") && !l.StartsWith("G1 ") ? l : Regex.Replace(l, @" ([XY])([\d.]+)",
                    m => " " + m.Groups[1].Value + (float.Parse(m.Groups[2].Value) + (m.Groups[1].Value == "X" ? o.X : o.Y)))));
            string strPath = Path.Combine(Path.GetTempPath(), "t1_job.gcode");
            File.WriteAllText(strPath, strGCode);

            GCodeEditor oEditor = new GCodeEditor();
            GCodeVisual oVisual = new GCodeVisual(Gui.Ctrl, "job");
            List<Hy3DGcodeLayer> arrLayers = new List<Hy3DGcodeLayer>();
            oVisual.GCodeLayerUpdatedEvent += (sender, nIndex, oLayer) => arrLayers.Add(oLayer);
            HySliceManager oSlice = HySliceManager.GetInstance();
            string strOldPath = oSlice.GCodePath;
            oSlice.GCodePath = strPath;
            oSlice.IsGCodeRendered = false;
            try
            {
                Assert.Equal(HySliceManager.GCodeParseResult.PARSE_SUCCESS, oSlice.GGcodeVerificationAsync(new BackgroundWorker(), oEditor, oVisual));
            }
            finally
            {
                oSlice.GCodePath = strOldPath;
                File.Delete(strPath);
            }

            Assert.Equal(3, oEditor.MaxLayer);
            Assert.Equal(new[] { 0, 1, 2, 3 }, arrLayers.Select(l => l.Index));
            // Four layers are expected: index 0 with no segments, then one for each LAYER comment.
            // The eight moves of LAYER:0 come out as seven segments: one SKIRT for its two skirt
            // moves, a RETRACTION both for the E drop to 1.5 and for the E rise back to 3, and a
            // TRAVEL for each G0.
            Assert.Equal(new[] { 0, 7, 2, 2 }, arrLayers.Select(l => l.Segments.Count));
            Assert.Equal(new[] { SegmentType.TRAVEL, SegmentType.SKIRT, SegmentType.OUTERWALL, SegmentType.RETRACTION,
                SegmentType.TRAVEL, SegmentType.RETRACTION, SegmentType.OUTERWALL }, arrLayers[1].Segments.Select(s => s.Type).ToArray());
            // The heights match the Z steps after skipping index 0: 0.3 above the bed for LAYER:0,
            // then 0.5 - 0.3 and 0.7 - 0.5, each 0.2.
            Assert.Equal(new[] { 0.3f, 0.2f, 0.2f }, arrLayers.Skip(1).Select(l => l.LayerHeight), new FloatNear());
            Assert.Same(arrLayers[2], oVisual.GetLayer(17));
        }

        class FloatNear : IEqualityComparer<float>
        {
            /// <summary>
            /// Floats match within 1e-4, which float subtraction such as 0.5f - 0.3f needs. The
            /// hash is the same for every value, so it never separates two values that Equals calls
            /// near.
            /// </summary>
            public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 1e-4; }
            public int GetHashCode(float f) { return 0; }
        }
    }
}
