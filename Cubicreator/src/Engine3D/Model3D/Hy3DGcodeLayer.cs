using System.Collections.Generic;

using Cubicreator.UICore;

namespace Cubicreator.Engine3D.Model3D
{
    /// <summary>
    /// The tool paths of one layer as segments of one type each. StartLine is the G-code line the
    /// layer begins at, Z the height of its first extrusion and LayerHeight its thickness down to
    /// the layer below.
    /// </summary>
    public class Hy3DGcodeLayer
    {
        const float RETRACT_MARK = 0.5f;

        GCodeVisual mVisual;
        List<Hy3DGcodeSegment> mSegments = new List<Hy3DGcodeSegment>();
        bool mPrinted;
        bool mDirty = true;
        GCodeVisualMode mBuiltMode;
        bool mBuiltSolid;
        bool mBuilt;

        public Hy3DGcodeLayer(GCodeVisual visual, int index, int startLine)
        {
            mVisual = visual;
            Index = index;
            StartLine = startLine;
        }

        public int Index { get; private set; }
        public int StartLine { get; private set; }
        public float Z { get; set; }
        public float LayerHeight { get; set; }
        public bool Dirty { get { return mDirty; } set { mDirty = value; } }
        public List<Hy3DGcodeSegment> Segments { get { return mSegments; } }

        public GCodeVisual GetGCodeVisual()
        {
            return mVisual;
        }

        /// <summary>
        /// Continues the last segment while the type stays and the move starts where it ended;
        /// otherwise a new segment begins at from. A retraction is a short upward mark.
        /// </summary>
        public void AddMove(SegmentType type, RHVector3 from, RHVector3 to, float lastE, float e, float speed)
        {
            Hy3DGcodeSegment seg = mSegments.Count > 0 ? mSegments[mSegments.Count - 1] : null;
            if (type == SegmentType.RETRACTION)
            {
                if (from.X == to.X && from.Y == to.Y)
                {
                    from = to;
                    to = new RHVector3(to.X, to.Y, to.Z + RETRACT_MARK);
                }
                seg = null;
            }
            else if (seg != null && seg.Type == type)
            {
                RHVector3 last = seg.GetLastPoint().Point;
                if (last.X != from.X || last.Y != from.Y || last.Z != from.Z) seg = null;
            }
            else
            {
                seg = null;
            }
            if (type != SegmentType.TRAVEL && type != SegmentType.RETRACTION && type != SegmentType.HOMELINE && Z == 0)
            {
                Z = to.Z;
            }
            if (seg == null)
            {
                seg = new Hy3DGcodeSegment(mVisual.Context, type, this);
                seg.Strip = (type != SegmentType.RETRACTION);
                seg.AddPoint(from, lastE, speed);
                mSegments.Add(seg);
            }
            seg.AddPoint(to, e, speed);
        }

        /// <summary>
        /// In print mode only the parts printed apart from the models (skirt, raft, support,
        /// start lines) show, and only once the layer is printed; other modes show every segment.
        /// </summary>
        public void SetSegementVisual(Hy3DDrawMode eDrawMode, bool bPrinted)
        {
            if (bPrinted) mPrinted = true;
            bool printView = (eDrawMode == Hy3DDrawMode.DRAW_MODE_PRINT);
            foreach (Hy3DGcodeSegment seg in mSegments)
            {
                seg.IsPrintingView = printView;
                seg.Visible = !printView || (mPrinted && (seg.Type == SegmentType.SKIRT || seg.Type == SegmentType.RAFT ||
                    seg.Type == SegmentType.SUPPORT || seg.Type == SegmentType.HOMELINE || seg.Type == SegmentType.UNKNOWN));
                seg.DirtyColor = true;
            }
        }

        /// <summary>
        /// Builds the meshes for the visual's current colouring and solid setting. Travel and
        /// retraction stay lines; a mesh is rebuilt only when those settings changed or bForce.
        /// </summary>
        public void UpdateMesh(bool bForce)
        {
            lock (this)
            {
                GCodeVisualMode mode = mVisual.VisualMode;
                bool solid = mVisual.UseSolidModel;
                bForce = bForce || !mBuilt || mode != mBuiltMode || solid != mBuiltSolid;
                foreach (Hy3DGcodeSegment seg in mSegments)
                {
                    if (seg.TotalPoints() < 2) continue;
                    bool line = !solid || seg.Type == SegmentType.TRAVEL || seg.Type == SegmentType.RETRACTION;
                    seg.SetInstantRenderMode(line ? PathRenderMode.LINE : PathRenderMode.SOLID, false, bForce);
                }
                mBuilt = true;
                mBuiltMode = mode;
                mBuiltSolid = solid;
            }
        }

        /// <summary>
        /// Called on the render thread before drawing: a dirty layer takes the draw mode's
        /// visibility and its meshes are brought up to date.
        /// </summary>
        public void Prepare(Hy3DDrawMode eDrawMode)
        {
            if (mDirty)
            {
                mDirty = false;
                SetSegementVisual(eDrawMode, false);
                UpdateMesh(false);
            }
        }

        public bool CheckPointSafe()
        {
            foreach (Hy3DGcodeSegment seg in mSegments)
            {
                if (!seg.CheckPointSafe()) return false;
            }
            return true;
        }

        public void Release()
        {
            foreach (Hy3DGcodeSegment seg in mSegments)
            {
                seg.Release();
                seg.ReleaseInfo();
            }
            mSegments.Clear();
        }
    }
}
