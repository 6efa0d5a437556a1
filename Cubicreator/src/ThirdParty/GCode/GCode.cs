using System;
using System.Collections.Generic;
using System.Globalization;

using Cubicreator.Engine3D.Model3D;

namespace Cubicreator.ThirdParty.GCode
{
    /// <summary>
    /// One G-code line as read from the file.
    /// </summary>
    public class GCode
    {
        public string orig;

        public GCode(string line)
        {
            orig = line;
        }
    }

    /// <summary>
    /// One G-code line with its command id (HyGCodeType value, -1 for none) and the X, Y, Z, E, F
    /// words parsed once. The comment after ';' is kept only in text.
    /// </summary>
    public class GCodeShort
    {
        public string text;
        public int compressedCommand = -1;
        public float x, y, z, e, f;
        public bool hasX, hasY, hasZ, hasE, hasF;

        public GCodeShort(string line)
        {
            text = line;
            int end = line.IndexOf(';');
            if (end < 0) end = line.Length;
            int i = 0;
            bool first = true;
            while (i < end)
            {
                char c = char.ToUpperInvariant(line[i]);
                if (c == ' ' || c == '\t') { i++; continue; }
                int j = i + 1;
                while (j < end && line[j] != ' ' && line[j] != '\t') j++;
                if (first)
                {
                    first = false;
                    compressedCommand = ParseCommand(line.Substring(i, j - i));
                }
                else
                {
                    float v;
                    if (float.TryParse(line.Substring(i + 1, j - i - 1), NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                    {
                        switch (c)
                        {
                            case 'X': x = v; hasX = true; break;
                            case 'Y': y = v; hasY = true; break;
                            case 'Z': z = v; hasZ = true; break;
                            case 'E': e = v; hasE = true; break;
                            case 'F': f = v; hasF = true; break;
                        }
                    }
                }
                i = j;
            }
        }

        /// <summary>
        /// G n gives 0x01000000 + n, M n 0x02000000 + n and T n 0x03000000 + n, except where
        /// HyGCodeType names the code with another value (M126, M127).
        /// </summary>
        static int ParseCommand(string word)
        {
            HyGCodeType type;
            string name = word.ToUpperInvariant();
            if (Enum.TryParse(name, out type) && Enum.IsDefined(typeof(HyGCodeType), type))
            {
                return (int)type;
            }
            int n;
            if (name.Length < 2 || !int.TryParse(name.Substring(1), NumberStyles.None, CultureInfo.InvariantCulture, out n))
            {
                return -1;
            }
            switch (name[0])
            {
                case 'G': return (int)HyGCodeType.G0 + n;
                case 'M': return (int)HyGCodeType.M0 + n;
                case 'T': return (int)HyGCodeType.T0 + n;
            }
            return -1;
        }
    }

    /// <summary>
    /// Filament state of one extruder: e is its position after the last move, lastE the position
    /// before it, so e - lastE is what the move extruded (negative for a retraction).
    /// </summary>
    public class ExtruderData
    {
        public int id;
        public float e;
        public float lastE;

        public ExtruderData(int nId)
        {
            id = nId;
        }
    }

    /// <summary>
    /// Follows the printer state while lines are read: position, feed rate, absolute/relative
    /// modes, the active extruder, the path type of the ";TYPE:" comments and the layer, which
    /// counts the ";LAYER:" comments (moves before the first one are layer 0). Each G0/G1 raises
    /// eventPosChangedFast with the new state.
    /// </summary>
    public class GCodeAnalyzer
    {
        public event OnPosChangeFast eventPosChangedFast;
        public int layer;
        public float x, y, z, f;
        public bool relative, eRelative;
        public GCodeType type;
        public ExtruderData activeExtruder;
        List<ExtruderData> m_Extruders = new List<ExtruderData>();

        public GCodeAnalyzer()
        {
            start();
        }

        public void start()
        {
            x = y = z = 0;
            f = 1000;
            layer = 0;
            relative = eRelative = false;
            type = GCodeType.INITIAL;
            m_Extruders.Clear();
            activeExtruder = GetExtruder(0);
        }

        ExtruderData GetExtruder(int id)
        {
            while (m_Extruders.Count <= id)
            {
                m_Extruders.Add(new ExtruderData(m_Extruders.Count));
            }
            return m_Extruders[id];
        }

        public void analyzeShort(GCodeShort code)
        {
            if (code.compressedCommand < 0)
            {
                string str = code.text.TrimStart();
                if (str.StartsWith(";LAYER:"))
                {
                    layer++;
                    if (type == GCodeType.INITIAL) type = GCodeType.DEFAULT;
                }
                else if (str.StartsWith(";TYPE:"))
                {
                    type = GetType(str.Substring(6).Trim());
                }
                return;
            }
            ExtruderData ext = activeExtruder;
            switch ((HyGCodeType)code.compressedCommand)
            {
                case HyGCodeType.G0:
                case HyGCodeType.G1:
                    if (code.hasX) x = relative ? x + code.x : code.x;
                    if (code.hasY) y = relative ? y + code.y : code.y;
                    if (code.hasZ) z = relative ? z + code.z : code.z;
                    if (code.hasF) f = code.f;
                    ext.lastE = ext.e;
                    if (code.hasE) ext.e = (relative || eRelative) ? ext.e + code.e : code.e;
                    if (eventPosChangedFast != null)
                    {
                        eventPosChangedFast(x, y, z, ext.e, type, f, ext);
                    }
                    break;
                case HyGCodeType.G28:
                    bool all = !code.hasX && !code.hasY && !code.hasZ;
                    if (all || code.hasX) x = 0;
                    if (all || code.hasY) y = 0;
                    if (all || code.hasZ) z = 0;
                    break;
                case HyGCodeType.G92:
                    bool none = !code.hasX && !code.hasY && !code.hasZ && !code.hasE;
                    if (none || code.hasX) x = code.x;
                    if (none || code.hasY) y = code.y;
                    if (none || code.hasZ) z = code.z;
                    if (none || code.hasE) ext.e = ext.lastE = code.e;
                    break;
                case HyGCodeType.G90: relative = false; eRelative = false; break;
                case HyGCodeType.G91: relative = true; break;
                case HyGCodeType.M82: eRelative = false; break;
                case HyGCodeType.M83: eRelative = true; break;
                default:
                    int t = code.compressedCommand - (int)HyGCodeType.T0;
                    if (t >= 0 && t < 16)
                    {
                        activeExtruder = GetExtruder(t);
                    }
                    break;
            }
        }

        static GCodeType GetType(string name)
        {
            if (name.StartsWith("SKIRT")) return GCodeType.SKIRT;
            if (name.StartsWith("RAFT")) return GCodeType.RAFT;
            if (name.StartsWith("WALL-INNER")) return GCodeType.WALL_INNER;
            if (name.StartsWith("WALL-OUTER")) return GCodeType.WALL_OUTER;
            if (name.StartsWith("FILL") || name.StartsWith("SKIN")) return GCodeType.INFILL;
            if (name.StartsWith("SUPPORT")) return GCodeType.SUPPORT;
            return GCodeType.DEFAULT;
        }
    }
}
