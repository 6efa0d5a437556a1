using System;
using System.Collections.Generic;
using System.ComponentModel;

using OpenTK.Graphics.OpenGL;

using Cubicreator.UICore;
using Cubicreator.ThirdParty.GCode;
using Cubicreator.Engine3D.Model3D.ModelTemplate3D;

namespace Cubicreator.Engine3D.Model3D
{
    /// <summary>
    /// The tool paths of a G-code, one Hy3DGcodeLayer per ";LAYER:" block (layer 0 holds the
    /// moves before the first block). Points are kept in bed coordinates (printer coordinates less
    /// the print offset at parse time). Layers are parsed on a worker thread and
    /// drawn on the render thread, which owns ClearDirty.
    /// </summary>
    public class GCodeVisual : Hy3DModel
    {
        public static bool IsUsedOcculusionTest = false;

        public event OnGCodeLayerUpdated GCodeLayerUpdatedEvent;
        public int minLayer = 0;
        public int maxLayer = int.MaxValue;

        GCodeAnalyzer mAnalyzer = new GCodeAnalyzer();
        List<Hy3DGcodeLayer> mLayers = new List<Hy3DGcodeLayer>();
        Hy3DGcodeLayer mCurLayer;
        int mLineCount;
        float mPrevX, mPrevY, mPrevZ;
        float mMaxSpeed;
        RHVector3 mOffset = new RHVector3(0, 0, 0);
        volatile bool mClearDirty;
        HyGCodeVisualMenu mMenu;
        Hy3DGCodeColorTable mTypeTable;
        Hy3DSpeedColorTable mSpeedTable;

        public GCodeVisual(Hy3DControl ctrl, string name)
            : base(ctrl, name, NO_IDMODEL)
        {
            VisualMode = GCodeVisualMode.TYPE;
            DrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
            mAnalyzer.eventPosChangedFast += OnPosChangeFast;
        }

        #region Properties
        public GCodeAnalyzer Analyzer { get { return mAnalyzer; } }
        public BackgroundWorker BackWorker { get; set; }
        public bool RenderingProcess { get; set; }
        public bool SourceIsFile { get; set; }
        public bool ClearDirty { get { return mClearDirty; } set { mClearDirty = value; } }
        public int CurrentLayerStep { get; set; }
        public Hy3DDrawMode DrawMode { get; set; }
        public float RaftHeight { get; set; }
        public GCodeVisualMode VisualMode { get; set; }
        public bool UseSolidModel { get; set; }
        public bool ForceUpdatePath { get; set; }
        #endregion

        #region Parsing
        /// <summary>
        /// Runs the lines through the analyzer; startLine is the G-code line number of codes[0].
        /// bClear drops the old paths and restarts the analyzer first.
        /// </summary>
        public void parseGCodeShortArray(List<GCodeShort> codes, bool bClear, int startLine)
        {
            if (bClear || mCurLayer == null)
            {
                ReleaseLayers();
                mAnalyzer.start();
                mMaxSpeed = 0;
                CurrentLayerStep = 0;
                mOffset = new RHVector3(HyPrintSettingManager.GetInstance().PrintOffset);
                UpdatePlatformSize();
                mCurLayer = new Hy3DGcodeLayer(this, 0, startLine);
            }
            for (int i = 0; i < codes.Count; i++)
            {
                mPrevX = mAnalyzer.x;
                mPrevY = mAnalyzer.y;
                mPrevZ = mAnalyzer.z;
                mAnalyzer.analyzeShort(codes[i]);
                if (mAnalyzer.layer != mCurLayer.Index)
                {
                    FinishLayer();
                    mCurLayer = new Hy3DGcodeLayer(this, mAnalyzer.layer, startLine + i);
                }
            }
            mLineCount = startLine + codes.Count;
        }

        /// <summary>
        /// A move that extrudes is a path of the current ";TYPE:", one that pulls filament back
        /// (or primes it without moving) a retraction, any other XY move a travel (a home line
        /// before the first type).
        /// </summary>
        void OnPosChangeFast(float x, float y, float z, float e, GCodeType type, float speed, ExtruderData activeExt)
        {
            float de = e - activeExt.lastE;
            bool moved = (x != mPrevX || y != mPrevY);
            SegmentType eType;
            if (de < 0 || (de > 0 && !moved))
            {
                eType = SegmentType.RETRACTION;
            }
            else if (!moved)
            {
                return;
            }
            else if (de > 0)
            {
                eType = Hy3DGcodeSegment.GetSegmentType(type);
                mMaxSpeed = Math.Max(mMaxSpeed, speed / 60.0f);
            }
            else
            {
                eType = (type == GCodeType.INITIAL) ? SegmentType.HOMELINE : SegmentType.TRAVEL;
            }
            mCurLayer.AddMove(eType, new RHVector3(mPrevX - mOffset.X, mPrevY - mOffset.Y, mPrevZ),
                new RHVector3(x - mOffset.X, y - mOffset.Y, z), activeExt.lastE, e, speed);
        }

        /// <summary>
        /// Sets the thickness of the current layer, builds its meshes when rendering, publishes it
        /// for drawing and tells GCodeLayerUpdatedEvent.
        /// </summary>
        void FinishLayer()
        {
            Hy3DGcodeLayer layer = mCurLayer;
            float fBelow = 0;
            lock (mLayers)
            {
                for (int i = mLayers.Count - 1; i >= 0 && fBelow == 0; i--)
                {
                    if (mLayers[i].Z < layer.Z) fBelow = mLayers[i].Z;
                }
            }
            layer.LayerHeight = layer.Z - fBelow;
            if (RenderingProcess)
            {
                layer.UpdateMesh(true);
            }
            lock (mLayers)
            {
                mLayers.Add(layer);
            }
            if (GCodeLayerUpdatedEvent != null)
            {
                GCodeLayerUpdatedEvent(this, layer.Index, layer);
            }
        }

        /// <summary>
        /// Publishes the last layer and hands the fastest extrusion speed (mm/s) to the speed
        /// colour table settings.
        /// </summary>
        public void FinishOrganize()
        {
            if (mCurLayer != null)
            {
                FinishLayer();
                mCurLayer = null;
            }
            HyPrintSettingManager.GetInstance().MaxSpeed = mMaxSpeed;
            SetDirtyLayer();
        }

        /// <summary>
        /// False when a skirt or unknown path leaves the platform.
        /// </summary>
        public bool CheckGcodeSafe()
        {
            foreach (Hy3DGcodeLayer layer in GetLayers())
            {
                if (!layer.CheckPointSafe()) return false;
            }
            return true;
        }
        #endregion

        #region Layers
        Hy3DGcodeLayer[] GetLayers()
        {
            lock (mLayers)
            {
                return mLayers.ToArray();
            }
        }

        /// <summary>
        /// The layer being printed at G-code line nIndex, or null outside the parsed lines.
        /// </summary>
        public Hy3DGcodeLayer GetLayer(int nIndex)
        {
            Hy3DGcodeLayer[] layers = GetLayers();
            if (nIndex < 0 || nIndex >= mLineCount || layers.Length == 0 || layers[0].StartLine > nIndex) return null;
            int lo = 0, hi = layers.Length - 1;
            while (lo < hi)
            {
                int mid = (lo + hi + 1) / 2;
                if (layers[mid].StartLine <= nIndex) lo = mid;
                else hi = mid - 1;
            }
            return layers[lo];
        }

        public void SetDirtyLayer()
        {
            foreach (Hy3DGcodeLayer layer in GetLayers())
            {
                layer.Dirty = true;
            }
        }

        /// <summary>
        /// Rebuilds every layer's meshes for the current colouring, reporting progress.
        /// </summary>
        public void UpdatePath_Async(BackgroundWorker worker)
        {
            Hy3DGcodeLayer[] layers = GetLayers();
            for (int i = 0; i < layers.Length; i++)
            {
                layers[i].UpdateMesh(ForceUpdatePath);
                worker.ReportProgress((i + 1) * 100 / layers.Length);
            }
            ForceUpdatePath = false;
        }

        void ReleaseLayers()
        {
            Hy3DGcodeLayer[] layers;
            lock (mLayers)
            {
                layers = mLayers.ToArray();
                mLayers.Clear();
            }
            foreach (Hy3DGcodeLayer layer in layers)
            {
                lock (layer) layer.Release();
            }
            mCurLayer = null;
            mLineCount = 0;
        }

        public override void Clear()
        {
            ReleaseLayers();
        }
        #endregion

        #region View
        /// <summary>
        /// Keeps the parsed paths on the bed when the print offset changes.
        /// </summary>
        public void UpdatePlatformSize()
        {
            Position.Set(mOffset.Sub(HyPrintSettingManager.GetInstance().PrintOffset));
        }

        /// <summary>
        /// Shows the colouring menu and the colour table of the slice view.
        /// </summary>
        public void StartVisual()
        {
            if (mMenu == null)
            {
                mMenu = new HyGCodeVisualMenu(this, "gcode_visual_menu");
                AddChild(mMenu);
            }
            mMenu.Visible = true;
            CreateSpeedColorTable(VisualMode);
        }

        public void EndVisual()
        {
            if (mMenu != null) mMenu.Visible = false;
            if (mTypeTable != null) mTypeTable.Visible = false;
            if (mSpeedTable != null) mSpeedTable.Visible = false;
        }

        /// <summary>
        /// Shows the type legend or a speed legend scaled to the fastest speed found.
        /// </summary>
        public void CreateSpeedColorTable(GCodeVisualMode eMode)
        {
            if (mTypeTable == null)
            {
                mTypeTable = new Hy3DGCodeColorTable(Context);
                AddChild(mTypeTable);
            }
            if (mSpeedTable != null)
            {
                RemoveChild(mSpeedTable);
                mSpeedTable = null;
            }
            if (eMode == GCodeVisualMode.SPEED)
            {
                float fMax = HyPrintSettingManager.GetInstance().GetMaxSpeed();
                if (fMax > 0) Hy3DSpeedColorTable.SpeedColorTableMax = fMax;
                mSpeedTable = new Hy3DSpeedColorTable(Context);
                AddChild(mSpeedTable);
            }
            mTypeTable.Visible = (eMode == GCodeVisualMode.TYPE);
        }

        public override void Draw(bool pickingMode = false)
        {
            if (mClearDirty)
            {
                ReleaseLayers();
                mClearDirty = false;
            }
            base.Draw(pickingMode);
        }

        /// <summary>
        /// Draws the layers from minLayer to maxLayer (layer 0 goes with the first one). With the
        /// occlusion test, walls are drawn first and infill hidden behind them is skipped.
        /// </summary>
        public override void Paint(bool pickingMode)
        {
            if (pickingMode) return;
            List<Hy3DGcodeLayer> layers = new List<Hy3DGcodeLayer>();
            foreach (Hy3DGcodeLayer layer in GetLayers())
            {
                if ((layer.Index >= minLayer || (layer.Index == 0 && minLayer <= 1)) && layer.Index <= maxLayer) layers.Add(layer);
            }

            GL.PushAttrib(AttribMask.EnableBit | AttribMask.LightingBit | AttribMask.CurrentBit);
            GL.Enable(EnableCap.DepthTest);
            if (UseSolidModel)
            {
                GL.Enable(EnableCap.Lighting);
                GL.Enable(EnableCap.ColorMaterial);
                GL.ColorMaterial(MaterialFace.FrontAndBack, ColorMaterialParameter.AmbientAndDiffuse);
            }
            else
            {
                GL.Disable(EnableCap.Lighting);
            }
            for (int pass = IsUsedOcculusionTest ? 1 : 0; pass < (IsUsedOcculusionTest ? 4 : 1); pass++)
            {
                if (pass == 2)
                {
                    GL.ColorMask(false, false, false, false);
                    GL.DepthMask(false);
                }
                foreach (Hy3DGcodeLayer layer in layers)
                {
                    lock (layer)
                    {
                        layer.Prepare(DrawMode);
                        foreach (Hy3DGcodeSegment seg in layer.Segments)
                        {
                            if (pass == 0) seg.DrawFast();
                            else if (pass == 2) seg.DrawOcclusionTest();
                            else seg.DrawFastOcclusion(pass == 1);
                        }
                    }
                }
                if (pass == 2)
                {
                    GL.ColorMask(true, true, true, true);
                    GL.DepthMask(true);
                }
            }
            GL.PopAttrib();
        }
        #endregion
    }
}
