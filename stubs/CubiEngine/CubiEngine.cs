// Stand-in for the slicing engine CubiEngine.exe (an outside program that can't be had here): a plain slicer.
// Started by HySliceManager.DoSlice_Sync from the program's folder with the arguments HyGCodeResult.ToExport builds:
//   -s key=value (lengths in microns, speeds in mm/s, startCode/endCode, layerControl:<layer>), -b model, -o output,
//   -m matrix (9 values, row by row), -v..., and a closing "#".
// It reads the model file ModelLoader.ExportSTL writes (int32 vertex count, then per triangle [3 normal floats] 9 floats),
// cuts the triangles into layers (first layer thickness, then layer thickness), joins each layer's cut segments into
// outlines and writes them as G1 extrusion moves between the start and end code, filling <__TIME__>, <__SIZE__>,
// <FILAMENT> and <FILAMENT2>. It prints the Progress:inset/skin/export lines the program reads, "Unknown exception" on
// failure. No infill, supports, raft or skirt. For the DLP device (3DP-110DS, named by M911 in the start code) it writes
// the layer outlines as the tagged binary block HyGenerateUtil.GenerateOutline reads instead of G-code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

static class CubiEngine
{
    static readonly CultureInfo INV = CultureInfo.InvariantCulture;
    static Dictionary<string, string> m_Settings = new Dictionary<string, string>();

    static int Main(string[] args)
    {
        try
        {
            return Run(args);
        }
        catch (Exception e)
        {
            Console.WriteLine("Unknown exception: " + e.Message);
            return 1;
        }
    }

    static double Get(string key, double defaultValue)
    {
        string s;
        double v;
        return m_Settings.TryGetValue(key, out s) && double.TryParse(s, NumberStyles.Float, INV, out v) ? v : defaultValue;
    }

    static int Run(string[] args)
    {
        var models = new List<string>();
        string output = null;
        double[] m = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "-s" && i + 1 < args.Length)
            {
                int eq = args[++i].IndexOf('=');
                if (eq > 0) m_Settings[args[i].Substring(0, eq)] = args[i].Substring(eq + 1);
            }
            else if (args[i] == "-b" && i + 1 < args.Length) models.Add(args[++i]);
            else if (args[i] == "-o" && i + 1 < args.Length) output = args[++i];
            else if (args[i] == "-m" && i + 1 < args.Length) m = args[++i].Split(',').Select(s => double.Parse(s, INV)).ToArray();
        }
        if (models.Count == 0 || output == null) throw new ArgumentException("usage: CubiEngine -s key=value ... -b <model> -o <output> [-m matrix]");

        // model: triangles as 9 values each, through the matrix
        var v = new List<double>();
        foreach (string model in models)
        {
            Console.Error.WriteLine("Loading " + model + " from disk...");
            byte[] data = File.ReadAllBytes(model);
            int nTri = BitConverter.ToInt32(data, 0) / 3;
            int stride = (nTri > 0 && data.Length - 4 >= nTri * 48) ? 48 : 36;
            for (int t = 0; t < nTri; t++)
                for (int k = 0; k < 3; k++)
                {
                    int o = 4 + t * stride + (stride - 36) + k * 12;
                    double fx = BitConverter.ToSingle(data, o), fy = BitConverter.ToSingle(data, o + 4), fz = BitConverter.ToSingle(data, o + 8);
                    v.Add(m[0] * fx + m[1] * fy + m[2] * fz);
                    v.Add(m[3] * fx + m[4] * fy + m[5] * fz);
                    v.Add(m[6] * fx + m[7] * fy + m[8] * fz);
                }
        }

        // placement: the model's XY centre goes to posx/posy, its bottom to Z 0 (less objectSink)
        double minX = double.MaxValue, maxX = double.MinValue, minY = double.MaxValue, maxY = double.MinValue, minZ = double.MaxValue, maxZ = double.MinValue;
        for (int i = 0; i < v.Count; i += 3)
        {
            minX = Math.Min(minX, v[i]); maxX = Math.Max(maxX, v[i]);
            minY = Math.Min(minY, v[i + 1]); maxY = Math.Max(maxY, v[i + 1]);
            minZ = Math.Min(minZ, v[i + 2]); maxZ = Math.Max(maxZ, v[i + 2]);
        }
        double dx = Get("posx", (minX + maxX) * 500) / 1000 - (minX + maxX) / 2;
        double dy = Get("posy", (minY + maxY) * 500) / 1000 - (minY + maxY) / 2;
        double dz = -minZ - Get("objectSink", 0) / 1000;
        for (int i = 0; i < v.Count; i += 3) { v[i] += dx; v[i + 1] += dy; v[i + 2] += dz; }

        // layers: layer 0 is cut in the middle of the first layer, layer n in the middle of its own
        double first = Get("initialLayerThickness", 300) / 1000, thick = Get("layerThickness", 100) / 1000;
        double height = v.Count > 0 ? maxZ + dz : 0;
        Func<int, double> cutZ = n => n == 0 ? first / 2 : first + (n - 0.5) * thick;
        int layerCount = 0;
        while (cutZ(layerCount) < height) layerCount++;

        var segments = new List<double[]>[layerCount];
        for (int n = 0; n < layerCount; n++) segments[n] = new List<double[]>();
        for (int t = 0; t < v.Count; t += 9)
        {
            double zLo = Math.Min(v[t + 2], Math.Min(v[t + 5], v[t + 8])), zHi = Math.Max(v[t + 2], Math.Max(v[t + 5], v[t + 8]));
            int n0 = Math.Max(0, (int)Math.Floor((zLo - first) / thick + 0.5)), n1 = Math.Min(layerCount - 1, (int)Math.Ceiling((zHi - first) / thick + 0.5));
            for (int n = n0; n <= n1; n++)
            {
                double[] s = Cut(v, t, cutZ(n));
                if (s != null) segments[n].Add(s);
            }
        }

        bool keepOpen = ((int)Get("fixHorrible", 0) & 4) != 0;
        var outlines = new List<List<double[]>>[layerCount];
        for (int n = 0; n < layerCount; n++)
        {
            outlines[n] = Join(segments[n], keepOpen);
            Console.WriteLine("Progress:inset:{0}:{1}", n + 1, layerCount);
        }
        // the DLP device (3DP-110DS, named by M911 in the start code) takes the layer outlines instead of G-code
        string startCode;
        m_Settings.TryGetValue("startCode", out startCode);
        if ((startCode ?? "").Split('\n').Contains("M911 3DP-110DS"))
        {
            WriteOutlines(output, outlines);
            Console.Error.WriteLine("Wrote the outlines of {0} layers to {1}", layerCount, output);
            return 0;
        }
        // travel order: next comes the outline that starts nearest to the nozzle
        double px = 0, py = 0;
        for (int n = 0; n < layerCount; n++)
        {
            var ordered = new List<List<double[]>>();
            while (outlines[n].Count > 0)
            {
                var next = outlines[n].OrderBy(o => Math.Pow(o[0][0] - px, 2) + Math.Pow(o[0][1] - py, 2)).First();
                outlines[n].Remove(next);
                ordered.Add(next);
                px = next[next.Count - 1][0]; py = next[next.Count - 1][1];
            }
            outlines[n] = ordered;
            Console.WriteLine("Progress:skin:{0}:{1}", n + 1, layerCount);
        }

        // G-code
        double width = Get("extrusionWidth", 400) / 1000, radius = Get("filamentDiameter", 1750) / 2000, flow = Get("filamentFlow", 100) / 100;
        double moveSpeed = Get("moveSpeed", 150), retract = Get("retractionAmount", 0) / 1000, retractMin = Get("retractionMinimalDistance", 1500) / 1000;
        double retractSpeed = Get("retractionSpeed", 45), wallSpeed = Get("inset0Speed", 0) > 0 ? Get("inset0Speed", 0) : Get("printSpeed", 50);
        // in spiralize mode the layer change is a G1 (the program counts layers by G1 moves with Z there)
        string layerMove = Get("spiralizeMode", 0) != 0 ? "G1" : "G0";
        int fanLayer = (int)Get("fanFullOnLayerNr", 0), fanMax = (int)(Get("fanSpeedMax", 0) * 255 / 100);
        var body = new StringBuilder();
        body.AppendFormat(";Layer count: {0}\n", layerCount);
        double e = 0, seconds = 0, x = 0, y = 0;
        for (int n = 0; n < layerCount; n++)
        {
            body.AppendFormat(";LAYER:{0}\n", n);
            foreach (var control in m_Settings.Where(s => s.Key.StartsWith("layerControl:")))
            {
                int layer = int.Parse(control.Key.Substring(13), INV);
                if (layer == n || (n == 0 && layer < 0)) body.Append(control.Value).Append('\n');
            }
            if (n == 0) body.Append("M107\n");
            if (n == fanLayer && fanMax > 0) body.AppendFormat("M106 S{0}\n", fanMax);
            double z = n == 0 ? first : first + n * thick;
            double ePerMm = width * (n == 0 ? first : thick) / (Math.PI * radius * radius) * flow;
            double speed = n == 0 ? Get("initialLayerSpeed", wallSpeed) : wallSpeed;
            bool zDone = false;
            body.Append(";TYPE:WALL-OUTER\n");
            foreach (var outline in outlines[n])
            {
                double travel = Math.Sqrt(Math.Pow(outline[0][0] - x, 2) + Math.Pow(outline[0][1] - y, 2));
                bool doRetract = retract > 0 && e > 0 && travel > retractMin;
                if (doRetract) body.AppendFormat(INV, "G1 F{0:0} E{1:0.#####}\n", retractSpeed * 60, e - retract);
                body.AppendFormat(INV, zDone ? "G0 F{0:0} X{1:0.###} Y{2:0.###}\n" : "{4} F{0:0} X{1:0.###} Y{2:0.###} Z{3:0.###}\n", moveSpeed * 60, outline[0][0], outline[0][1], z, layerMove);
                if (doRetract) body.AppendFormat(INV, "G1 F{0:0} E{1:0.#####}\n", retractSpeed * 60, e);
                seconds += travel / moveSpeed + (doRetract ? 2 * retract / retractSpeed : 0);
                zDone = true;
                x = outline[0][0]; y = outline[0][1];
                bool feed = true;
                foreach (double[] p in outline.Skip(1))
                {
                    double d = Math.Sqrt(Math.Pow(p[0] - x, 2) + Math.Pow(p[1] - y, 2));
                    e += d * ePerMm;
                    seconds += d / speed;
                    body.AppendFormat(INV, feed ? "G1 F{0:0} X{1:0.###} Y{2:0.###} E{3:0.#####}\n" : "G1 X{1:0.###} Y{2:0.###} E{3:0.#####}\n", speed * 60, p[0], p[1], e);
                    feed = false;
                    x = p[0]; y = p[1];
                }
            }
            Console.WriteLine("Progress:export:{0}:{1}", n + 1, layerCount);
        }
        string endCode;
        m_Settings.TryGetValue("endCode", out endCode);
        body.Append(endCode);
        if (body.Length == 0 || body[body.Length - 1] != '\n') body.Append('\n');

        string head = ";CubiEngine V1.0 (stand-in slicer)\n" + (startCode ?? "")
            .Replace("<__TIME__>", ((int)Math.Round(seconds)).ToString(INV))
            .Replace("<FILAMENT>", ((int)Math.Round(e)).ToString(INV))
            .Replace("<FILAMENT2>", "0");
        var enc = new UTF8Encoding(false);
        string text = null;
        for (int size = 0, k = 0; k < 4; k++)
        {
            text = head.Replace("<__SIZE__>", size.ToString(INV)) + body;
            int bytes = enc.GetByteCount(text);
            if (bytes == size) break;
            size = bytes;
        }
        File.WriteAllText(output, text, enc);
        Console.Error.WriteLine("Wrote {0} layers, {1:0} mm filament, {2:0} s to {3}", layerCount, e, seconds, output);
        return 0;
    }

    /// <summary>
    /// The outline output HyGenerateUtil.GenerateOutline reads: one ';' text line, then tagged items (Int32 tag, Int32
    /// payload length, payload; little-endian): OUT_LINE_DATA, LAYER_SIZE (count), per layer LAYER_DATA and PART_SIZE,
    /// per part (an outer outline with the holes inside it) PART_DATA and POLYGON_SIZE, per polygon POLYGON_DATA with
    /// x, y floats in mm (a closed outline's first point not repeated); then END.
    /// </summary>
    static void WriteOutlines(string output, List<List<double[]>>[] outlines)
    {
        using (var w = new BinaryWriter(File.Create(output)))
        {
            Action<int, int> tag = (t, length) => { w.Write(t); w.Write(length); };
            w.Write(Encoding.ASCII.GetBytes(";CubiEngine V1.0 (stand-in slicer)\n"));
            tag(0x03000000, 0);
            tag(0x03000001, 4); w.Write(outlines.Length);
            foreach (var layer in outlines)
            {
                var polys = layer.Select(o => o[o.Count - 1] == o[0] ? o.Take(o.Count - 1).ToList() : o).ToList();
                double[] area = polys.Select(o => o.Select((p, i) => (o[(i + 1) % o.Count][0] - p[0]) * (o[(i + 1) % o.Count][1] + p[1]) / -2).Sum()).ToArray();
                // each hole goes to the smallest outer outline around it; outer outlines and open chains make parts
                int[] owner = Enumerable.Range(0, polys.Count).Select(i => area[i] >= 0 ? i : Enumerable.Range(0, polys.Count)
                    .Where(k => area[k] > 0 && Inside(polys[k], polys[i][0])).OrderBy(k => area[k]).DefaultIfEmpty(i).First()).ToArray();
                var parts = Enumerable.Range(0, polys.Count).Where(i => owner[i] == i)
                    .Select(i => Enumerable.Range(0, polys.Count).Where(k => owner[k] == i).OrderBy(k => k != i).Select(k => polys[k]).ToList()).ToList();
                tag(0x03000002, 0);
                tag(0x03000003, 4); w.Write(parts.Count);
                foreach (var part in parts)
                {
                    tag(0x03000004, 0);
                    tag(0x03000005, 4); w.Write(part.Count);
                    foreach (var poly in part)
                    {
                        tag(0x03000006, poly.Count * 8);
                        foreach (double[] p in poly) { w.Write((float)p[0]); w.Write((float)p[1]); }
                    }
                }
            }
            tag(0x0F000001, 0);
        }
    }

    static bool Inside(List<double[]> poly, double[] q)
    {
        bool inside = false;
        for (int i = 0, j = poly.Count - 1; i < poly.Count; j = i++)
            if ((poly[i][1] > q[1]) != (poly[j][1] > q[1]) && q[0] < poly[i][0] + (poly[j][0] - poly[i][0]) * (q[1] - poly[i][1]) / (poly[j][1] - poly[i][1]))
                inside = !inside;
        return inside;
    }

    /// <summary>
    /// The cut of triangle t at height z as {ax, ay, bx, by}, directed so that the solid lies on its left
    /// (outer outlines run counter-clockwise), or null when the triangle does not cross z.
    /// </summary>
    static double[] Cut(List<double> v, int t, double z)
    {
        var pts = new List<double>();
        for (int k = 0; k < 3; k++)
        {
            int a = t + k * 3, b = t + (k + 1) % 3 * 3;
            if ((v[a + 2] > z) == (v[b + 2] > z)) continue;
            if (v[a + 2] > v[b + 2]) { int s = a; a = b; b = s; }
            double f = (z - v[a + 2]) / (v[b + 2] - v[a + 2]);
            pts.Add(v[a] + (v[b] - v[a]) * f);
            pts.Add(v[a + 1] + (v[b + 1] - v[a + 1]) * f);
        }
        if (pts.Count != 4) return null;
        // face normal (x, y) from the winding; the outward normal must point to the right of the segment
        double ux = v[t + 3] - v[t], uy = v[t + 4] - v[t + 1], uz = v[t + 5] - v[t + 2];
        double wx = v[t + 6] - v[t], wy = v[t + 7] - v[t + 1], wz = v[t + 8] - v[t + 2];
        double nx = uy * wz - uz * wy, ny = uz * wx - ux * wz;
        double sx = pts[2] - pts[0], sy = pts[3] - pts[1];
        return (nx * sy - ny * sx) >= 0 ? pts.ToArray() : new[] { pts[2], pts[3], pts[0], pts[1] };
    }

    static long Key(double x, double y)
    {
        return ((long)Math.Round(x * 1000) << 32) ^ (uint)(int)Math.Round(y * 1000);
    }

    /// <summary>
    /// Chains segments end to start (matched to the micron) into outlines; a closed outline ends on its first point.
    /// Open chains are kept only when asked (fixHorrible bit 4, "use open faces").
    /// </summary>
    static List<List<double[]>> Join(List<double[]> segs, bool keepOpen)
    {
        var byStart = new Dictionary<long, List<int>>();
        for (int i = 0; i < segs.Count; i++)
        {
            long k = Key(segs[i][0], segs[i][1]);
            if (k == Key(segs[i][2], segs[i][3])) continue;
            if (!byStart.ContainsKey(k)) byStart[k] = new List<int>();
            byStart[k].Add(i);
        }
        var used = new bool[segs.Count];
        var result = new List<List<double[]>>();
        foreach (var list in byStart.Values)
            foreach (int i in list)
            {
                if (used[i]) continue;
                used[i] = true;
                var chain = new List<double[]> { new[] { segs[i][0], segs[i][1] }, new[] { segs[i][2], segs[i][3] } };
                long start = Key(segs[i][0], segs[i][1]), cur = Key(segs[i][2], segs[i][3]);
                List<int> next;
                while (cur != start && byStart.TryGetValue(cur, out next) && next.Any(j => !used[j]))
                {
                    int j = next.First(c => !used[c]);
                    used[j] = true;
                    chain.Add(new[] { segs[j][2], segs[j][3] });
                    cur = Key(segs[j][2], segs[j][3]);
                }
                if (cur == start) chain[chain.Count - 1] = chain[0];
                if ((cur == start && chain.Count > 3) || keepOpen) result.Add(chain);
            }
        return result;
    }
}
