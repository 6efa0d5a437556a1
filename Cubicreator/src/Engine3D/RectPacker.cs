using System;
using System.Collections.Generic;

namespace Cubicreator.Engine3D
{
    /// <summary>
    /// A rectangle to pack, with the object it stands for.
    /// </summary>
    public class PackerRect
    {
        public int x, y, w, h;
        public object obj;

        public PackerRect(int x, int y, int w, int h, object obj)
        {
            this.x = x;
            this.y = y;
            this.w = w;
            this.h = h;
            this.obj = obj;
        }
    }

    /// <summary>
    /// Packs rectangles without overlap into an area of w x h that grows as needed. vRects holds
    /// the placed rectangles.
    /// </summary>
    public class RectPacker
    {
        public int w, h;
        public List<PackerRect> vRects = new List<PackerRect>();

        public RectPacker(int w, int h)
        {
            this.w = w;
            this.h = h;
        }

        /// <summary>
        /// Tries the origin and the spots right of and above each placed rectangle, and takes the
        /// free one that keeps the packed area's longer side, then its size, smallest (a gap inside
        /// the area costs nothing), so the area grows square up to maxWidth x maxHeight. Returns
        /// false, placing nothing, when no spot fits.
        /// </summary>
        public bool addAtEmptySpotAutoGrow(PackerRect rect, int maxWidth, int maxHeight)
        {
            List<int[]> spots = new List<int[]> { new int[] { 0, 0 } };
            foreach (PackerRect r in vRects)
            {
                spots.Add(new int[] { r.x + r.w, r.y });
                spots.Add(new int[] { r.x, r.y + r.h });
            }
            int[] best = null;
            int bestSide = int.MaxValue;
            long bestArea = long.MaxValue;
            foreach (int[] spot in spots)
            {
                int nw = Math.Max(w, spot[0] + rect.w), nh = Math.Max(h, spot[1] + rect.h);
                int side = Math.Max(nw, nh);
                long area = (long)nw * nh;
                if (nw > maxWidth || nh > maxHeight || side > bestSide || (side == bestSide && area >= bestArea)
                    || Overlaps(spot[0], spot[1], rect))
                {
                    continue;
                }
                best = spot;
                bestSide = side;
                bestArea = area;
            }
            if (best == null)
            {
                return false;
            }
            rect.x = best[0];
            rect.y = best[1];
            w = Math.Max(w, rect.x + rect.w);
            h = Math.Max(h, rect.y + rect.h);
            vRects.Add(rect);
            return true;
        }

        private bool Overlaps(int x, int y, PackerRect rect)
        {
            return vRects.Exists(r => x < r.x + r.w && r.x < x + rect.w && y < r.y + r.h && r.y < y + rect.h);
        }
    }
}
