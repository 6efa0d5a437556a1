/*
 * Reads a sliced G-code text file and groups its G0 and G1 moves into layers.
 * GCodeDisplay.OpenAndParseFromFile walks the lines and tracks three things from comment markers:
 * the layer count, the current layer index and the current feature type. It passes each move to
 * the open GCodeLayer, whose AddAndAnalyzeCode parses the axis words, keeps the layer's last
 * positive Z and stores a GCodeLine tagged with the type then in force.
 */
namespace Cubicreator.Engine3D.Model3D
{
    using System;
    using System.Collections.Generic;

    using OpenTK;
    using OpenTK.Graphics.OpenGL;
    using ThirdParty.Util;

    public class GCodeLine
    {
        GCodeType Type = GCodeType.DEFAULT;

        public float X;                     // X, Y, E는 좌표를 나타내도 되고, 위치 변환량일 수도 있다.
        public float Y;
        public float E;
        public float Z;

        public GCodeLine(GCodeType _type, float _x, float _y, float _e, float _z)
        {
            Type = _type;
            X = _x;
            Y = _y;
            E = _e;
            Z = _z;
        }
    }


    public class GCodeLayer
    {
        public float Z;

        public List<GCodeLine> GCodeLines = new List<GCodeLine>();
        public List<GCodeLine> TravelLines = new List<GCodeLine>();

        public void AddAndAnalyzeCode(string _code, GCodeType _type)
        {

            // Everything from the first ';' on is dropped, so "G1 X10 Y20 E0.5 ;move" becomes "G1
            // X10 Y20 E0.5".
            int pos = _code.IndexOf(';');
            if (pos >= 0)
            {
                _code = _code.Substring(0, pos).Trim();
            }

            string[] segs = _code.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            float x = 0, y = 0, z = 0, e = 0;
            // Starts at 1 to skip the command word itself. Empty words from repeated spaces are
            // removed by the split.
            for (int i = 1; i <= segs.Length - 1; i++)
            {
                // Only the first character of each word is checked, upper case only; axes missing
                // from the line stay 0.
                if (segs[i].Substring(0, 1) == "X")
                {
                    HyConvert.TryParse(segs[i].Substring(1), out x);
                }
                if (segs[i].Substring(0, 1) == "Y")
                {
                    HyConvert.TryParse(segs[i].Substring(1), out y);
                }
                if (segs[i].Substring(0, 1) == "Z")
                {
                    HyConvert.TryParse(segs[i].Substring(1), out z);
                }

                if (segs[i].Substring(0, 1) == "E")
                {
                    HyConvert.TryParse(segs[i].Substring(1), out e);
                }
            }

            // Z lives on the layer: a move with a positive Z updates it, and later moves without Z
            // reuse it.
            if (z > 0)
            {
                Z = z;
            }

            // A move with no positive X, Y or E, such as "G0 Z0.3", only updates Z and adds no
            // line.
            if (x > 0 || y > 0 || e > 0)
            {
                GCodeLine line = new GCodeLine(_type, x, y, e, Z);
                this.GCodeLines.Add(line);
            }
        }

    }


    public class GCodeDisplay
    {
        int Index_CurLayer = -1;
        GCodeLayer[] Layers = null;

        public float[] positions;
        public float[] normals;
        public float[] colors;
        public int[] elements;

        /// <summary>
        /// Markers are matched anywhere in a line. A type set by a ;TYPE: marker stays in force
        /// until the next one, across layer boundaries.
        /// </summary>
        public void OpenAndParseFromFile(string _file)
        {
            string[] txtLines = System.IO.File.ReadAllLines(_file);

            int layerCount = 0;
            GCodeType type = GCodeType.DEFAULT;

            for (int i = 0; i <= txtLines.Length - 1; i++)
            {

                if (txtLines[i].Trim() == "")
                {
                    continue;
                }

                if (txtLines[i].IndexOf(";Layer count: ") != -1)
                {
                    HyConvert.TryParse(txtLines[i].Replace(";Layer count: ", ""), out layerCount);
                    // Moving the index on here means the remaining checks in this pass already
                    // look at the line after the count.
                    i += 1;
                }

                // The four extra slots enlarge the array only when this marker is seen before the
                // array is allocated below.
                if (layerCount > 0 && txtLines[i].IndexOf(";LAYER:-5") != -1)
                {
                    layerCount += 4;
                }

                // Sized once from the first count seen. Later LAYER markers beyond that size grow
                // the array.
                if (layerCount > 0 && Layers == null)
                {
                    Layers = new GCodeLayer[layerCount];
                }

                // Each ';LAYER:' marker opens a fresh GCodeLayer in the next slot, with Z 0 until
                // a move sets it.
                if (layerCount > 0 && txtLines[i].IndexOf(";LAYER:") != -1)
                {
                    Index_CurLayer += 1;
                    if (Index_CurLayer >= Layers.Length)
                    {
                        Array.Resize(ref Layers, Index_CurLayer + 1);
                    }
                    Layers[Index_CurLayer] = new GCodeLayer();
                }

                if (txtLines[i].IndexOf(";TYPE:SKIRT") != -1)
                {
                    type = GCodeType.SKIRT;
                }

                if (txtLines[i].IndexOf(";TYPE:RAFT") != -1)
                {
                    type = GCodeType.RAFT;
                }

                if (txtLines[i].IndexOf(";TYPE:WALL-INNER") != -1)
                {
                    type = GCodeType.WALL_INNER;
                }

                if (txtLines[i].IndexOf(";TYPE:WALL-OUTER") != -1)
                {
                    type = GCodeType.WALL_OUTER;
                }

                if (txtLines[i].IndexOf(";TYPE:FILL") != -1)
                {
                    type = GCodeType.INFILL;
                }

                if (txtLines[i].IndexOf(";TYPE:SUPPORT") != -1)
                {
                    type = GCodeType.SUPPORT;
                }

                // G0/G1 lines met before the first ';LAYER:' marker are ignored.
                if (Index_CurLayer > -1 && (txtLines[i].Substring(0, 2) == "G0" || txtLines[i].Substring(0, 2) == "G1"))
                {
                    Layers[Index_CurLayer].AddAndAnalyzeCode(txtLines[i], type);
                }

            }

        }

    }
}
