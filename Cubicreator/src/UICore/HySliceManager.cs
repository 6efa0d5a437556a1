/*
 * Turns the printable models of a 3D view into a G-code file and reads that file back for display.
 * DoSlice_Sync merges every printable mesh into one model and checks it against the platform
 * bounds. It then writes the model as STL, builds an argument string from the print settings
 * through Slice_MakeArgument, and runs the slicing engine as a hidden child process or through a
 * native call, pumping the UI until the engine finishes. ProcessData turns engine output lines
 * into progress updates scaled by the ratio chosen from the work target. ParseGGcodeAsync and
 * GGcodeVerificationAsync then load the produced file into the editor and visualizer, and shared
 * dirty and rendered flags record whether a new slice or parse is needed.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms.VisualStyles;
using Cubicreator.ThirdParty;
using Cubicreator.UICore;
using Cubicreator.Engine3D;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.ThirdParty.GCode;
using System.Collections.Concurrent;
using Cubicreator.ThirdParty.Util;

namespace Cubicreator.UICore
{
    /// <summary>
    /// Only one instance exists: the constructor is private and GetInstance creates it lazily, so
    /// every caller shares the paths, flags and progress counters below.
    /// </summary>
    class HySliceManager
    {
        /// <summary>
        /// Selects the engine path in DoSlice_Sync. When false, the engine runs as an external
        /// executable and its progress arrives through redirected output; when true, it is called
        /// in-process with a message callback.
        /// </summary>
        static bool USE_DLL_LIBRARY = false;
        /// <summary>
        /// Target strings compared by SetSliceWorkType and DetermineSliceWorkType; any other
        /// non-empty target is treated as SAVE.
        /// </summary>
        public static string SLICE_WORK_TARGET_NONE = "NONE";
        public static string SLICE_WORK_TARGET_PREVIEW = "PREVIEW";
        public static string SLICE_WORK_TARGET_USB = "USB";

        /// <summary>
        /// Process subclass that carries the worker of the slice that started it, so the shared
        /// output handler can find that worker from the event sender alone.
        /// </summary>
        private class HyProcess : Process
        {
            public BackgroundWorker BackWorker;
        }

        /// <summary>
        /// NO_GCODE means no output path is set, ALREADY_SLICED means the file was already
        /// rendered, and OUTOFPLATFORM means the visualizer's safety check failed.
        /// </summary>
        public enum GCodeParseResult
        {
            PARSE_SUCCESS = 0,
            NO_GCODE,
            ALREADY_SLICED,
            OUTOFPLATFORM
        }

        public enum HyMonitorDataType
        {
            PRINTING_TOTAL_TIME = 0,
            FILAMENT1COST,
            FILAMENT2COST
        }

        /// <summary>
        /// Chosen from the target string; it sets the progress ratio and, for USB, changes the
        /// start-code display text and the M902 flag.
        /// </summary>
        public enum HySliceWorkType
        {
            SLICE_WORK_TYPE_NONE = 0,
            SLICE_WORK_TYPE_PREVIEW = 1,
            SLICE_WORK_TYPE_USB = 2,
            SLICE_WORK_TYPE_SAVE = 3
        }

        /// <summary>
        /// Set only inside GetInstance.
        /// </summary>
        static HySliceManager m_Instance;
        String m_TempPath = "";
        /// <summary>
        /// Last argument string built by Slice_MakeArgument and handed to the engine.
        /// </summary>
        String m_Argument = "";
        /// <summary>
        /// Engine process of the current slice; its Exited event ends the wait loop in
        /// DoSlice_Sync.
        /// </summary>
        HyProcess m_ProcSlice;
        /// <summary>
        /// Multiplier applied to every progress fraction taken from engine output, so a slice fills
        /// only part of the progress range; SetSliceWorkType sets it.
        /// </summary>
        double m_SliceRatio = 1.0;

        int m_Printing_TotalTime;
        double m_Filament1_Cost;
        double m_Filament2_Cost;

        /// <summary>
        /// Progress counters: MergeModel adds mesh-based steps to the total, and the first inset
        /// message from the engine replaces both values (see ProcessData).
        /// </summary>
        int m_Slicing_TotalStep;
        int m_Slicing_CurrentStep;
        /// <summary>
        /// Layer count of the last parsed G-code, exposed as TotalLayer.
        /// </summary>
        int m_Slicing_TotalLayer = 0;

        /// <summary>
        /// Starts true, so a fresh instance reports its G-code as out of date until
        /// SetDirtyGCode(false) is called.
        /// </summary>
        bool m_DirtyGCode = true;
        HySliceWorkType m_SliceWorkType = HySliceWorkType.SLICE_WORK_TYPE_NONE;

        /// <summary>
        /// Held in a field so the delegate stays referenced while the native DoSlicing call can
        /// still invoke it.
        /// </summary>
        Cubicreator.ThirdParty.Platform.HyCubiEngineApi.DelegateNotify SliceMessageCB;
        /// <summary>
        /// Worker captured for OnSliceMessage, which receives only the message text.
        /// </summary>
        BackgroundWorker m_SliceBackWorker;

        bool m_GCodeRender;
        #region [Method] public method
        /// <summary>
        /// Creates the instance on the first call and returns that same object afterwards.
        /// </summary>
        static internal HySliceManager GetInstance()
        {
            if (m_Instance == null) m_Instance = new HySliceManager();
            return m_Instance;
        }

        private HySliceManager()
        {
            // Starts false, so nothing is waiting on a slice until DoSlice_Sync sets it.
            IsSlicing = false;
        }

        /// <summary>
        /// Multiplies by 1000; for example, 0.2 becomes 200. Slice_MakeArgument uses it for the
        /// home-line and bed-size result codes.
        /// </summary>
        float MiliToMicro(float milimeter)
        {
            return (milimeter * 1000.0f);
        }
        #endregion

        #region [Tool] tool
        /// <summary>
        /// DoSlice_Sync sets this before launching the engine and spins on it. The process exit
        /// handler, or the return of the native call, clears it.
        /// </summary>
        internal bool IsSlicing { get; set; }
        /// <summary>
        /// Set while merging to the name of the last printable model enumerated; it is converted to
        /// ASCII for the M902 start line.
        /// </summary>
        internal string ModelName { get; set; }
        /// <summary>
        /// Output G-code path. DoSlice_Sync sets it and deletes any older file before slicing, and
        /// the parse methods read it back.
        /// </summary>
        internal string GCodePath { get; set; }

        /// <summary>
        /// Path of the temporary STL export; DoSlice_Sync overwrites it on every slice.
        /// </summary>
        internal string TempPath
        {
            get
            {
                return m_TempPath;
            }

            set
            {
                m_TempPath = value;
            }
        }

        internal int TotalLayer
        {
            get
            {
                return m_Slicing_TotalLayer;
            }
        }

        /// <summary>
        /// 1.0, 0.9, 0.3 or 0.1, depending on the last target passed to SetSliceWorkType.
        /// </summary>
        internal double SliceRatio
        {
            get { return m_SliceRatio; }
        }

        internal HySliceWorkType SliceWorkType
        {
            get { return m_SliceWorkType; }
        }

        /// <summary>
        /// Outline from the last GenerateSliceData_Sync call; SetDirtyGCode clears it and
        /// GetSliceOutlineData returns it.
        /// </summary>
        HySliceOutline m_SliceOutline;

        /// <summary>
        /// Passed to DoSliceAndOutlineData and reset to false after that call; SetDirtyGCode(true)
        /// sets it again.
        /// </summary>
        internal bool IsSliceDirty { get; set; }

        internal bool IsDirtyGCode
        {
            get { return m_DirtyGCode; }
        }

        /// <summary>
        /// Setting true drops the cached outline, but only if an outline slice was already pending
        /// and an outline exists, and pushes the emptied outline to the view. It then forces both a
        /// new outline slice and a new G-code render. Setting false changes only the flag.
        /// </summary>
        internal void SetDirtyGCode(Hy3DControl oContext, bool bState)
        {
            m_DirtyGCode = bState;
            if (m_DirtyGCode == true) {
                if (IsSliceDirty == true && m_SliceOutline != null) {
                    m_SliceOutline.Clear();
                    oContext.Get3DView().UpdateOutline(m_SliceOutline);
                }

                IsSliceDirty = true;
                IsGCodeRendered = false;
            }
        }

        internal bool IsGCodeRendered
        {
            get { return m_GCodeRender; }
            set { m_GCodeRender = value; }
        }

        /// <summary>
        /// Maps the target string to a work type and progress ratio, so strTarget must not be null
        /// because Equals is called on it. Preview uses 0.3 while the G-code is dirty and 0.1
        /// otherwise, USB uses 0.1, and any other non-empty string becomes SAVE with 0.9. An empty
        /// string leaves the previous type and ratio unchanged.
        /// </summary>
        public void SetSliceWorkType(Hy3DControl o3DControl, string strTarget)
        {
            if (strTarget.Equals(SLICE_WORK_TARGET_NONE))
            {
                m_SliceWorkType = HySliceWorkType.SLICE_WORK_TYPE_NONE;
                m_SliceRatio = 1.0;
            }
            else if (strTarget.Equals(SLICE_WORK_TARGET_PREVIEW))
            {
                m_SliceWorkType = HySliceWorkType.SLICE_WORK_TYPE_PREVIEW;
                // GetInstance returns this same object, so this reads the instance's own dirty
                // flag.
                if (HySliceManager.GetInstance().IsDirtyGCode == true)
                    m_SliceRatio = 0.3;
                else
                    m_SliceRatio = 0.1;
            }
            else if (strTarget.Equals(SLICE_WORK_TARGET_USB))
            {
                m_SliceWorkType = HySliceWorkType.SLICE_WORK_TYPE_USB;
                m_SliceRatio = 0.1;
            }
            else
            {
                if (string.IsNullOrEmpty(strTarget) == false)
                {
                    m_SliceWorkType = HySliceWorkType.SLICE_WORK_TYPE_SAVE;
                    m_SliceRatio = 0.9;
                }
            }
        }

        /// <summary>
        /// Same mapping as SetSliceWorkType without side effects, except that an empty string
        /// yields NONE here instead of keeping a previous value.
        /// </summary>
        public static HySliceWorkType DetermineSliceWorkType(string strTarget)
        {

            if(strTarget.Equals(SLICE_WORK_TARGET_NONE))
            {
                return HySliceWorkType.SLICE_WORK_TYPE_NONE;
            }
            else if(strTarget.Equals(SLICE_WORK_TARGET_PREVIEW))
            {
                return HySliceWorkType.SLICE_WORK_TYPE_PREVIEW;
            }
            else if(strTarget.Equals(SLICE_WORK_TARGET_USB))
            {
                return HySliceWorkType.SLICE_WORK_TYPE_USB;
            }
            else if(string.IsNullOrEmpty(strTarget) == false)
            {
                return HySliceWorkType.SLICE_WORK_TYPE_SAVE;
            }
            else
            {
                return HySliceWorkType.SLICE_WORK_TYPE_NONE;
            }
        }

        /// <summary>
        /// Loads the G-code file into the editor and builds its visual form for rendering. Early
        /// returns mean a repeat call after success does nothing until IsGCodeRendered is reset,
        /// which SetDirtyGCode(true) does. Only a passed safety check sets IsGCodeRendered, so an
        /// OUTOFPLATFORM result leaves it false.
        /// </summary>
        internal GCodeParseResult ParseGGcodeAsync(BackgroundWorker oBackWorker, GCodeEditor oEditor, GCodeVisual oGCodeVisual)
        {
            if (string.IsNullOrEmpty(this.GCodePath)) return GCodeParseResult.NO_GCODE;

            if (this.IsGCodeRendered) return GCodeParseResult.ALREADY_SLICED;

            oGCodeVisual.BackWorker = oBackWorker;
            oEditor.setContent(oGCodeVisual.Analyzer, File.ReadAllText(this.GCodePath));

            // Shows every layer and records the count returned later by TotalLayer.
            oEditor.ShowMaxLayer = oEditor.MaxLayer;
            m_Slicing_TotalLayer = oEditor.MaxLayer;

            oGCodeVisual.RenderingProcess = true;

            // Sets ClearDirty and blocks this thread until it reads false again, invalidating the
            // 3D control every 100 ms so it keeps repainting. Parsing starts only after that, and
            // the loop has no timeout.
            oGCodeVisual.ClearDirty = true;
            while (oGCodeVisual.ClearDirty)
            {
                Thread.Sleep(100);
                Hy3DControl oControl = (Hy3DControl)oGCodeVisual.Context;
                oControl.Invalidate(false);
            }

            // Parses the whole content array from index 0; CheckGcodeSafe runs only after
            // FinishOrganize has completed.
            oGCodeVisual.parseGCodeShortArray(oEditor.getContentArray(0), true, 0);

            oGCodeVisual.FinishOrganize();
            if (oGCodeVisual.CheckGcodeSafe() == false ) return GCodeParseResult.OUTOFPLATFORM;

            IsGCodeRendered = true;
            return GCodeParseResult.PARSE_SUCCESS;
        }

        /// <summary>
        /// Same load, parse and safety check as ParseGGcodeAsync, but with RenderingProcess false
        /// and no wait on ClearDirty. IsGCodeRendered is left untouched, so this can run repeatedly
        /// on the same file.
        /// </summary>
        internal GCodeParseResult GGcodeVerificationAsync(BackgroundWorker oBackWorker, GCodeEditor oEditor, GCodeVisual oGCodeVisual)
        {
            if (string.IsNullOrEmpty(this.GCodePath)) return GCodeParseResult.NO_GCODE;

            if (this.IsGCodeRendered) return GCodeParseResult.ALREADY_SLICED;

            oGCodeVisual.BackWorker = oBackWorker;
            oEditor.setContent(oGCodeVisual.Analyzer, File.ReadAllText(this.GCodePath));

            oEditor.ShowMaxLayer = oEditor.MaxLayer;
            m_Slicing_TotalLayer = (int)oEditor.MaxLayer;

            oGCodeVisual.RenderingProcess = false;

            oGCodeVisual.parseGCodeShortArray(oEditor.getContentArray(0), true, 0);

            oGCodeVisual.FinishOrganize();
            if (oGCodeVisual.CheckGcodeSafe() == false ) return GCodeParseResult.OUTOFPLATFORM;

            return GCodeParseResult.PARSE_SUCCESS;
        }

        /// <summary>
        /// Produces layer outlines of the merged model through the native slicer without writing
        /// G-code. The vertex array is pinned by fixed so its address can go into slModel.buffer,
        /// and both the native call and the outline conversion run inside the fixed block while the
        /// array is still pinned. Returns null when merging yields no model.
        /// </summary>
        unsafe public HySliceOutline GenerateSliceData_Sync(BackgroundWorker bw, Hy3DControl oControl)
        {
            HySliceOutline oOutline = null;
            Hy3DPrintModel oMergeModel = MergeModel(null, oControl);
            if (oMergeModel == null) return null;

            HyCubiEngineApi.SimpleModel slModel = new HyCubiEngineApi.SimpleModel();

            RHBoundingBox oBoundingBox = oMergeModel.BoundingBox;
            slModel.reserved = 1;
            // Centre of the bounding box minus the print offset: xMin 10, xMax 50 and an offset of
            // 5 give 10 + 20 - 5 = 25.
            slModel.posX = (float)oBoundingBox.xMin + (float)((oBoundingBox.xMax - oBoundingBox.xMin) / 2.0) - oControl.PrintOffset.X;
            slModel.posY = (float)oBoundingBox.yMin + (float)((oBoundingBox.yMax - oBoundingBox.yMin) / 2.0) - oControl.PrintOffset.Y;
            slModel.posZ = 0.0f;
            slModel.initialLayerThickness = HyPrintSettingManager.GetInstance().InitialLayerThickness;
            slModel.layerThickness = HyPrintSettingManager.GetInstance().LayerThickness;

            // Each enabled flag adds its own bit, so the flags combine into one mask; with the 1
            // and 4 flags on, the value is 5.
            if (HyPrintSettingManager.GetInstance().FixHorrible_1)
                slModel.fixHorrible += 1;
            if (HyPrintSettingManager.GetInstance().FixHorrible_2)
                slModel.fixHorrible += 2;
            if (HyPrintSettingManager.GetInstance().FixHorrible_4)
                slModel.fixHorrible += 4;
            if (HyPrintSettingManager.GetInstance().FixHorrible_8)
                slModel.fixHorrible += 8;
            if (HyPrintSettingManager.GetInstance().FixHorrible_16)
                slModel.fixHorrible += 16;

            // Length of the float array, not a count of vertices.
            slModel.size = (int)(oMergeModel.Mesh.GetVertices().Length);
            fixed (float* pBuffer = oMergeModel.Mesh.GetVertices())
            {
                slModel.buffer = pBuffer;
                HyCubiEngineApi.DoSliceAndOutlineData(ref slModel, -1.0f, IsSliceDirty, true, false);
                oOutline = new HySliceOutline();
                oOutline.GenerateData(slModel.OutLines, slModel.layerThickness);
                // Reset after the native call, so later calls pass false until SetDirtyGCode marks
                // the slice dirty again.
                IsSliceDirty = false;
                m_SliceOutline = oOutline; 
            }

            return oOutline;            
        }

        public HySliceOutline GetSliceOutlineData()
        {
            return m_SliceOutline;
        }

        /// <summary>
        /// Concatenates the transformed vertices of every printable model into one new model, then
        /// computes its normals and bounds. The model list is enumerated twice, once to size the
        /// array and once to fill it, so it must not change in between. Step counts are added to
        /// m_Slicing_TotalStep and doubled when a worker is given; DoSlice_Sync zeroes the counter
        /// before calling this.
        /// </summary>
        private Hy3DPrintModel MergeModel(BackgroundWorker oBackWorker, Hy3DControl oControl)
        {
            int iTotalCount = 0;
            int iCount = 0;            

            Hy3DPrintModel oModel = new Hy3DPrintModel(oControl, "unknown_printModel");

            // step 1. get vertex count
            foreach (Hy3DPrintModel oTempModel in oControl.Get3DView().GetPrintableModelEnumerator())
            {
                // Counts are summed so the merged array holds every model's data end to end.
                iTotalCount += oTempModel.GetVerticesCount();

                // A model reporting 900 vertices and 900 indices adds 300 + 300 + 1 = 601 steps.
                int m_Count_Vertices = oTempModel.GetVerticesCount()/3;
                int m_Count_Indices = oTempModel.GetIndicesCount()/3;

                m_Slicing_TotalStep += m_Count_Vertices + m_Count_Indices + 1;
            }
            if (oBackWorker != null)
                m_Slicing_TotalStep = m_Slicing_TotalStep * 2;

            // step 2. merge model
            {
                float[] aVertices = new float[iTotalCount];

                if (oBackWorker != null)
                    HyStatusManager.GetInstance().UpdateProgressAsync(oBackWorker, 0.1, "Merging model", "Merging model", "");
                foreach (Hy3DPrintModel oTempModel in oControl.Get3DView().GetPrintableModelEnumerator())
                {
                    // Writes at offset iCount and returns how many values it wrote, which becomes
                    // the next offset.
                    iCount += oTempModel.GetTransformedVertices(ref aVertices, iCount, oControl.PrintOffset);
                    ModelName = oTempModel.Name;
                }
                // Normals and bounds are rebuilt after the vertices are set, so BoundingBox
                // describes the merged data that the callers check and centre on.
                oModel.Mesh.SetVertices(aVertices);
                oModel.Mesh.MakeNormal();
                oModel.UpdateBoundary();
            }

            return oModel;
        }

        /// <summary>
        /// Runs a full slice into the G-code file and blocks until the engine is done, pumping
        /// Windows messages meanwhile. The order is: reset counters and paths, set the work type,
        /// merge, check the platform bounds, export STL, build the argument, start the engine, wait
        /// on IsSlicing, then mark the CRC. Returns false when there are no models, when a stage
        /// throws, or when no output file appears.
        /// </summary>
        internal bool DoSlice_Sync(BackgroundWorker oBackWorker, Hy3DControl oControl, string strTarget, HyDeviceName eDiviceType)
        {
            Hy3DPrintModel oMergeModel = null;

            m_Slicing_TotalStep = 0;
            m_Slicing_CurrentStep = 0;
            // Both files sit in a fixed folder under the user's Personal folder and are
            // overwritten by every slice; missing directories are created.
            m_TempPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Cubicreator 2.5\\TempModel.tmp";
            GCodePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Cubicreator 2.5\\TempPrint.hvs";

            String dir = System.IO.Path.GetDirectoryName(m_TempPath);
            if (Directory.Exists(dir) == false) Directory.CreateDirectory(dir);
            dir = System.IO.Path.GetDirectoryName(GCodePath);
            if (Directory.Exists(dir) == false) Directory.CreateDirectory(dir);

#region [Work target] task work target analysis

            // Must run before Slice_MakeArgument, which receives m_SliceWorkType, and before
            // engine output arrives, since ProcessData scales progress by the ratio set here.
            SetSliceWorkType(oControl, strTarget);

            IsSlicing = true;

            HyStatusManager.GetInstance().UpdateProgressAsync(oBackWorker, 0.0, "Slicing model", "Slicing model", "");
#endregion

#region [Merging] merging model data

            try
            {
                if (HyValue.bDualExtrusion == false)
                {
                    // With no printable models, the user gets an information message and nothing
                    // is merged or launched.
                    int nModelCount = oControl.Get3DView().GetPrintableModelEnumerator().Count<Hy3DModel>();
                    if (nModelCount == 0)
                    {
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MESSAGE_INFORMATION, new object[] { "There is no model to slice.", DisplayLocation.LEFT_TOP, 2 * 1000 });
                        return false;
                    }

                    HyStatusManager.GetInstance().UpdateProgressAsync(oBackWorker, 0.05, "Counting vertices", "Counting vertex in a model", "");
                    oMergeModel = MergeModel(oBackWorker, oControl);
                }
            }
            catch (System.Exception ex)
            {
                HyTrace.WriteLineError(ex);
                WinUtil.ShowMessageBoxParent("Print : Failed merging\r\n - " + ex.Message);

                return false;
            }
#endregion
            float posCenterX;
            float posCenterY;
            RHBoundingBox oBoundingBox;

#region [Boundary] obj boundary over
            try
            {
                HyPrintSettingManager oSetting = HyPrintSettingManager.GetInstance();

                oBoundingBox = oMergeModel.BoundingBox;
                RHVector3 oOrigin = oControl.PlatformOrg.Add(oControl.PrintOffset);
                RHVector3 oDimension = oControl.PlatformDimension;

                // Coordinates are rounded to three decimals and scaled to integers before
                // comparing; for example, 100.2504 becomes 100250, so differences below that
                // precision do not reject a model.
                int left = (int)(Math.Round(oOrigin.X, 3) * 1000);
                int right = (int)(Math.Round((oOrigin.X + oDimension.X), 3) * 1000);
                int bottom = (int)(Math.Round(oOrigin.Y, 3) * 1000);
                int top = (int)(Math.Round((oOrigin.Y + oDimension.Y), 3) * 1000);
                int zMin = (int)(Math.Round(oOrigin.Z, 3) * 1000);
                int zMax = (int)(Math.Round((oOrigin.Z + oDimension.Z), 3) * 1000);

                int modelLeft = (int)(Math.Round(oBoundingBox.xMin, 3) * 1000);
                int modelRight = (int)(Math.Round(oBoundingBox.xMax, 3) * 1000);
                int modelBottom = (int)(Math.Round(oBoundingBox.yMin, 3) * 1000);
                int modelTop = (int)(Math.Round(oBoundingBox.yMax, 3) * 1000);
                int zMin2 = (int)(Math.Round(oBoundingBox.zMin, 3) * 1000);
                int zMax2 = (int)(Math.Round(oBoundingBox.zMax, 3) * 1000);
                
                // Rejects the model when it extends past any XY edge of the offset platform, when
                // the platform origin Z is above zero, or when its height exceeds the platform
                // top. The thrown message is caught below and only traced, so the method returns
                // false without a dialog.
                if (modelLeft < left || modelRight > right || modelBottom < bottom || modelTop > top || zMin > 0 || (zMax2 - zMin2) > zMax)
                {
                    throw new Exception(HyLanguageManager.GetInstance().GetText("MSG_WRN_OUTSIDE"));
                }

                // Bounding-box centre scaled by 1000 for the argument: xMin 10 and xMax 50 give
                // 30, then 30000.
                posCenterX = (float)oBoundingBox.xMin + (float)((oBoundingBox.xMax - oBoundingBox.xMin) / 2.0);
                posCenterY = (float)oBoundingBox.yMin + (float)((oBoundingBox.yMax - oBoundingBox.yMin) / 2.0);

                posCenterX *= 1000.0f;
                posCenterY *= 1000.0f;
            }
            catch (System.Exception e)
            {
                HyTrace.WriteLineError(e);
                return false;
            }
#endregion

#region [Execute external] start program(CubiEngine.exe)
            try
            {
                // The old output is deleted first so the existence check after the wait reflects
                // only this run.
                if (File.Exists(GCodePath))
                    File.Delete(GCodePath);

                m_Printing_TotalTime = 0;
                m_Filament1_Cost = 0.0;
                m_Filament2_Cost = 0.0;

                // The merged mesh is written here, and the same path goes into the argument as the
                // source path.
                ModelLoader.ExportSTL(m_TempPath, false, oMergeModel.Mesh.GetVertices(), null);

                m_Argument = Slice_MakeArgument(posCenterX, posCenterY, m_TempPath, GCodePath, m_SliceWorkType, eDiviceType);

                if (USE_DLL_LIBRARY)
                {
                    // The callback is kept in a field and the worker is captured before the native
                    // call, because OnSliceMessage forwards messages to that worker. IsSlicing is
                    // cleared as soon as the call returns.
                    SliceMessageCB = new Cubicreator.ThirdParty.Platform.HyCubiEngineApi.DelegateNotify(OnSliceMessage);
                    m_SliceBackWorker = oBackWorker;
                    Cubicreator.ThirdParty.Platform.HyCubiEngineApi.DoSlicing(m_Argument, SliceMessageCB);
                    IsSlicing = false;
                }
                else
                {                    
                    // Hidden child process whose stdout and stderr both feed one handler.
                    // EnableRaisingEvents is needed for Exited to fire, and the asynchronous line
                    // reads can begin only after Start.
                    m_ProcSlice = new HyProcess();
                    m_ProcSlice.BackWorker = oBackWorker;
                    m_ProcSlice.StartInfo.FileName = Application.StartupPath + "\\CubiEngine.exe";
                    m_ProcSlice.StartInfo.Arguments = m_Argument;
                    m_ProcSlice.StartInfo.UseShellExecute = false;
                    m_ProcSlice.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    m_ProcSlice.StartInfo.CreateNoWindow = true;
                    m_ProcSlice.EnableRaisingEvents = true;
                    m_ProcSlice.StartInfo.RedirectStandardOutput = true;
                    m_ProcSlice.StartInfo.RedirectStandardError = true;
                    m_ProcSlice.Exited += OnSliceProcessExited;
                    m_ProcSlice.OutputDataReceived += OnSliceProcessOutputDataReceived;
                    m_ProcSlice.ErrorDataReceived += OnSliceProcessOutputDataReceived;
                    IsSlicing = true;
                    m_ProcSlice.Start();
                    m_ProcSlice.BeginOutputReadLine();
                    m_ProcSlice.BeginErrorReadLine();
                }
            }
            catch (System.Exception e)
            {
                HyTrace.WriteLineError(e);
                WinUtil.ShowMessageBoxParent("Print : Error excute slice engine Error\r\n - " + e.Message);

                return false;
            }
#endregion

            // Pumps UI messages while waiting so the window stays responsive; the loop ends only
            // when IsSlicing becomes false.
            while (IsSlicing)
            {
                Application.DoEvents();
                Thread.Sleep(1);
            }
            // The CRC is marked only when the engine wrote the file. The exit code is not
            // checked.
            if (File.Exists(GCodePath) == false) return false;
            HyCrcUtil.GetInstance().MarkCrcData(GCodePath);

            return true;
        }

        #endregion

        #region [Slice] cubicreator slice repository-related

        /// <summary>
        /// Builds the engine argument string and returns what ToExport serialises. It holds the
        /// start and end G-code blocks, settings (lengths scaled by 1000), platform limits, paths,
        /// model centre, support and adhesion options, and every layer-control entry. As a side
        /// effect it also saves the current settings file.
        /// </summary>
        private String Slice_MakeArgument(float _centerX, float _centerY, String _path, String _output, HySliceWorkType _sliceType, HyDeviceName eDeviceType)
        {
            String strRetValue = null;
            HyGCodeStart oGCodeStart = new HyGCodeStart();            
            // A USB target gets a different display message, and M902 receives false as its last
            // flag.
            String strProcess = (_sliceType == HySliceWorkType.SLICE_WORK_TYPE_USB) ? "PC Printing..." : "Printing...";

            // With dual extrusion, or with support on the right extruder, the start block is left
            // empty.
            if (HyValue.bDualExtrusion == true || HyPrintSettingManager.GetInstance().SupportExtruder == "Right Extruder")
            {
            }
            else
            {
                // Placeholders such as <FILAMENT>, <__TIME__> and <__SIZE__> are written into the
                // text unchanged here.
                oGCodeStart.AddComment("Sliced at: %s", DateTime.Now.ToString());
                oGCodeStart.AddComment("Filament cost: <FILAMENT>");				
                oGCodeStart.AddComment("Filament cost extra: <FILAMENT2>");

                oGCodeStart.AddComment("StartCode");
                oGCodeStart.AddGCode(HyGCodeType.M911, HyPrintSettingManager.GetInstance().CurrentPrintSetting.SelectedDevice, false);
                String strModelName = WinUtil.ForceConvertingToAsciiString(this.ModelName);
                oGCodeStart.AddGCode(HyGCodeType.M902, strModelName, (_sliceType != HySliceWorkType.SLICE_WORK_TYPE_USB));
                oGCodeStart.AddGCode(HyGCodeType.M910, "S<__TIME__>", false);
                oGCodeStart.AddGCode(HyGCodeType.M914, HyValue.COMMON_COMMUNICATION_BAUDRATE, false);
                oGCodeStart.AddGCode(HyGCodeType.M915, "S<__SIZE__>", false);
                oGCodeStart.AddGCode(HyGCodeType.M107, false);
                oGCodeStart.AddGCode(HyGCodeType.M201, HyPrintSettingManager.GetInstance().Acceleration, HyPrintSettingManager.GetInstance().Acceleration, false);
                oGCodeStart.AddGCode(HyGCodeType.M202, HyPrintSettingManager.GetInstance().Acceleration, HyPrintSettingManager.GetInstance().Acceleration, false);
                oGCodeStart.AddGCodeToTemperature(HyGCodeType.M901, HyPrintSettingManager.GetInstance().Chamber_Temp, false);
                oGCodeStart.AddGCodeToTemperature(HyGCodeType.M190, HyPrintSettingManager.GetInstance().BedTemp, false);
                oGCodeStart.AddGCodeToTemperature(HyGCodeType.M109, HyExtrudeSelection.HyExtrudeLeft, HyPrintSettingManager.GetInstance().LeftExtruder_Temp, false);
                oGCodeStart.AddSelectionExtrude(HyExtrudeSelection.HyExtrudeLeft);
                oGCodeStart.AddGCode(HyGCodeType.G21, false);
                oGCodeStart.AddGCode(HyGCodeType.G90, false);
                oGCodeStart.AddGCode(HyGCodeType.G28, 0.0f, 0.0f, 0.0f, false);
                oGCodeStart.SetExtrudedValue(HyGCodeType.G92, 0.0f, false);
                oGCodeStart.AddGCodeToMove(HyGCodeType.G1, 100, 5.0f, false);
                oGCodeStart.SetExtrudedValue(HyGCodeType.G92, 0.0f, false);

                oGCodeStart.AddGCodeToDisplayMessage(strProcess);
            }

            // ---------------------------
            // End code
            HyGCodeEnd oGCodeEnd = new HyGCodeEnd();
            oGCodeEnd.AddComment("EndCode");

            // Turns off both extruders in dual mode and only the left one otherwise, then turns
            // off the bed.
            if (HyValue.bDualExtrusion == true)
            {
                oGCodeEnd.AddGCodeToTemperature(HyGCodeType.M104, HyExtrudeSelection.HyExtrudeLeft, 0.0f, false);
                oGCodeEnd.AddGCodeToTemperature(HyGCodeType.M104, HyExtrudeSelection.HyExtrudeRight, 0.0f, false);
            }
            else
            {
                oGCodeEnd.AddGCodeToTemperature(HyGCodeType.M104, HyExtrudeSelection.HyExtrudeLeft, 0.0f, false);
            }

            oGCodeEnd.AddGCodeToTemperature(HyGCodeType.M140, 0.0f, false);
            oGCodeEnd.AddGCode(HyGCodeType.M904, false);
            oGCodeEnd.AddGCodeToDisplayMessage("Print completed!");
            oGCodeEnd.AddGCode(HyGCodeType.M84, false);


            // 프린팅 상세 설정삽입
            HyPrintSettingManager.GetInstance().SaveSSFConfiguration(HyPrintSettingManager.PATH_DEFAULT);

            // The settings were saved to PATH_DEFAULT just above, and that same path is now
            // embedded in the end block, so the block carries the settings just written.
            oGCodeEnd.AddPrintSettingOption(HyPrintSettingManager.PATH_DEFAULT);

            String version = "sliced by " + WinUtil.GetProgramVersion();
            oGCodeEnd.AddComment(version);


            // 쿨링팬 아이씨에스 Level2 동작 점
            float dEnableLayer = HyPrintSettingManager.GetInstance().Fan_full_height * 1000.0f;     // Fan full on layer height                  
            // Layer number at which the fan reaches full speed. A height of 0.5, first layer of
            // 0.3 and layer of 0.2 give (500 - 300 - 1) / (200 + 1) ≈ 0.99, which Convert.ToInt32
            // rounds to 1; negative results are clamped to 0 first.
            float dMaxLayerNr = (dEnableLayer - (HyPrintSettingManager.GetInstance().InitialLayerThickness * 1000.0f) - 1) / (HyPrintSettingManager.GetInstance().LayerThickness * 1000.0f + 1);
            if (dMaxLayerNr < 0.0f) dMaxLayerNr = 0.0f;
            dMaxLayerNr = Convert.ToInt32(dMaxLayerNr);

            // this value is for automatic fan control. Every layer with a layer time bellow this treathold will have Minimal Fanspeed. From there towards the layer with fan_below_layer_time the fan will ramp up towards Maximal Fanspeed
            float minimalLayerTime = HyPrintSettingManager.GetInstance().MinimalFanLayerTime;
            // below this treathold the printhead moves so slow that the head is hardly cooled at all
            float minimalFeedrate = HyPrintSettingManager.GetInstance().MinimalFanFeedrate;

            
            double infillLineDistance = 0.0f;
            int upSkinCountCalc = HyPrintSettingManager.GetInstance().UpSkinCount; 
            int downSkinCountCalc = HyPrintSettingManager.GetInstance().DownSkinCount;

            // Rate 0 sends -1, and rate 100 uses the edge width and forces both skin counts to
            // 10000. Any other rate spaces lines inversely: an edge width of 400 at 20 percent
            // gives 100 * 400 / 20 = 2000.
            if (HyPrintSettingManager.GetInstance().InfillRate == 0)
                infillLineDistance = -1.0f;
            else if (HyPrintSettingManager.GetInstance().InfillRate == 100)
            {
                infillLineDistance = CalculateEdgeWidth();
                upSkinCountCalc = 10000;
                downSkinCountCalc = 10000;
            }
            else
                infillLineDistance = 100*CalculateEdgeWidth() / HyPrintSettingManager.GetInstance().InfillRate;

            // Same bit mask as in GenerateSliceData_Sync, sent as the fixHorrible result code.
            int fixHorrible = 0;
            if (HyPrintSettingManager.GetInstance().FixHorrible_1)
                fixHorrible += 1;
            if (HyPrintSettingManager.GetInstance().FixHorrible_2)
                fixHorrible += 2;
            if (HyPrintSettingManager.GetInstance().FixHorrible_4)
                fixHorrible += 4;
            if (HyPrintSettingManager.GetInstance().FixHorrible_8)
                fixHorrible += 8;
            if (HyPrintSettingManager.GetInstance().FixHorrible_16)
                fixHorrible += 16;

            // application function reflect

            HyGCodeResult oGCodeRes = new HyGCodeResult();
            // Lengths from the settings are multiplied by 1000, while speeds, counts and flags are
            // passed as they are.
            oGCodeRes.AddResultCode(HyResultCodeName.layerThickness, HyPrintSettingManager.GetInstance().LayerThickness * 1000.0f);
            oGCodeRes.AddResultCode(HyResultCodeName.initialLayerThickness, HyPrintSettingManager.GetInstance().InitialLayerThickness * 1000.0f);
            oGCodeRes.AddResultCode(HyResultCodeName.filamentDiameter, HyPrintSettingManager.GetInstance().FilamentDiameter * 1000.0f);
            oGCodeRes.AddResultCode(HyResultCodeName.filamentFlow, HyPrintSettingManager.GetInstance().FilamentFlow);
            oGCodeRes.AddResultCode(HyResultCodeName.extrusionWidth, (float)CalculateEdgeWidth());
            oGCodeRes.AddResultCode(HyResultCodeName.insetCount, (float)CalculateLineCount());
            oGCodeRes.AddResultCode(HyResultCodeName.upSkinCount, (float)upSkinCountCalc);
            oGCodeRes.AddResultCode(HyResultCodeName.downSkinCount, (float)downSkinCountCalc);
            oGCodeRes.AddResultCode(HyResultCodeName.sparseInfillLineDistance, (float)infillLineDistance);
            oGCodeRes.AddResultCode(HyResultCodeName.infillOverlap, (float)HyPrintSettingManager.GetInstance().InfillOverlap);
            oGCodeRes.AddResultCode(HyResultCodeName.initialSpeedupLayers, 4);
            oGCodeRes.AddResultCode(HyResultCodeName.initialLayerSpeed, HyPrintSettingManager.GetInstance().InitialLayerSpeed);
            oGCodeRes.AddResultCode(HyResultCodeName.printSpeed, HyPrintSettingManager.GetInstance().PrintSpeed);
            oGCodeRes.AddResultCode(HyResultCodeName.infillSpeed, HyPrintSettingManager.GetInstance().InfillSpeed);
            oGCodeRes.AddResultCode(HyResultCodeName.inset0Speed, HyPrintSettingManager.GetInstance().Inset0Speed);
            oGCodeRes.AddResultCode(HyResultCodeName.insetXSpeed, HyPrintSettingManager.GetInstance().InsetXSpeed);
            oGCodeRes.AddResultCode(HyResultCodeName.moveSpeed, HyPrintSettingManager.GetInstance().MoveSpeed);
            oGCodeRes.AddResultCode(HyResultCodeName.fanSpeedMin, HyPrintSettingManager.GetInstance().FanSpeedMin);
            oGCodeRes.AddResultCode(HyResultCodeName.fanSpeedMax, HyPrintSettingManager.GetInstance().FanSpeedMax);
            // With retraction disabled, the amount is sent as 0 rather than omitted.
            if (HyPrintSettingManager.GetInstance().RetractionEnable)
                oGCodeRes.AddResultCode(HyResultCodeName.retractionAmount, HyPrintSettingManager.GetInstance().RetractionAmount * 1000.0f);
            else 
                oGCodeRes.AddResultCode(HyResultCodeName.retractionAmount, 0);
            oGCodeRes.AddResultCode(HyResultCodeName.retractionMinimalDistance, HyPrintSettingManager.GetInstance().RetractionMinimalDistance * 1000.0f);
            oGCodeRes.AddResultCode(HyResultCodeName.minimalExtrusionBeforeRetraction, HyPrintSettingManager.GetInstance().MinimalExtrusionBeforeRetraction * 1000.0f);
            oGCodeRes.AddResultCode(HyResultCodeName.enableCombing, HyPrintSettingManager.GetInstance().EnableCombing);
            oGCodeRes.AddResultCode(HyResultCodeName.layerSupport, HyPrintSettingManager.GetInstance().SupportLayerUse);
            oGCodeRes.AddResultCode(HyResultCodeName.insetEndRetraction, HyPrintSettingManager.GetInstance().RetractionWallEnable);
            oGCodeRes.AddResultCode(HyResultCodeName.multiVolumeOverlap, 150);
            oGCodeRes.AddResultCode(HyResultCodeName.objectSink, (HyPrintSettingManager.GetInstance().ObjectSink * 1000.0f));
            oGCodeRes.AddResultCode(HyResultCodeName.minimalLayerTime, minimalLayerTime);
            oGCodeRes.AddResultCode(HyResultCodeName.minimalFeedrate, minimalFeedrate);

            // new resultCode about bed limit area
            HyPrintSettingManager _Setting = HyPrintSettingManager.GetInstance();
            // Platform size and home-line values come from the print settings, not from the 3D
            // control used for the bounds check in DoSlice_Sync.
            RHVector3 _Area = _Setting.PlatformDimension;

            oGCodeRes.AddResultCode(HyResultCodeName.homeline_marginX, MiliToMicro(_Setting.HomeLineMarginX));
            oGCodeRes.AddResultCode(HyResultCodeName.homeline_marginY, MiliToMicro(_Setting.HomeLineMarginY));
            oGCodeRes.AddResultCode(HyResultCodeName.homeline_startX, MiliToMicro(_Setting.BedLeft));
            oGCodeRes.AddResultCode(HyResultCodeName.homeline_startY, MiliToMicro(_Setting.BedFront));
            oGCodeRes.AddResultCode(HyResultCodeName.bed_width, MiliToMicro(_Area.X));
            oGCodeRes.AddResultCode(HyResultCodeName.bed_height, MiliToMicro(_Area.Y));


            // The start and end blocks are attached only after all their content has been added.
            oGCodeRes.AddResultCode(oGCodeStart);
            oGCodeRes.AddResultCode(oGCodeEnd);
            oGCodeRes.AddResultCode(HyResultCodeName.fixHorrible, fixHorrible);
            oGCodeRes.AddResultCode(HyResultCodeName.fanFullOnLayerNr, dMaxLayerNr);

            oGCodeRes.AddResultOutPath(_output);
            oGCodeRes.AddResultSourcePath(_path);

            // testing value
            RHMatrix3 mat1 = new RHMatrix3();
            // Identity columns, so the given matrix leaves the model orientation unchanged.
            mat1.SetXColumn(1.0, 0.0, 0.0);
            mat1.SetYColumn(0.0, 1.0, 0.0);
            mat1.SetZColumn(0.0, 0.0, 1.0);

            oGCodeRes.AddResultGivenMatrix(mat1);
            // Centre in the same scaled units DoSlice_Sync computed.
            oGCodeRes.AddResultCode(HyResultCodeName.posx, (float)_centerX);
            oGCodeRes.AddResultCode(HyResultCodeName.posy, (float)_centerY);

            // support situation health check
            if (HyPrintSettingManager.GetInstance().SupportUse == false)
            {
                // With support off, -1 is sent for angle and extruder and 0 for everywhere.
                oGCodeRes.AddResultCode(HyResultCodeName.supportAngle, -1);
                oGCodeRes.AddResultCode(HyResultCodeName.supportEverywhere, 0);
                oGCodeRes.AddResultCode(HyResultCodeName.supportExtruder, -1);
            }
            else
            {
                oGCodeRes.AddResultCode(HyResultCodeName.supportEverywhere, HyPrintSettingManager.GetInstance().SupportType == "Everywhere");
                oGCodeRes.AddResultCode(HyResultCodeName.supportExtruder, HyPrintSettingManager.GetInstance().SupportExtruder == "Left Extruder");
                oGCodeRes.AddResultCode(HyResultCodeName.supportAngle, HyPrintSettingManager.GetInstance().SupportAngle);

                // Integer arithmetic: an edge width of 400 at a fill rate of 15 gives 40000 / 15 =
                // 2666; a rate of 0 or below sends -1.
                int supportLineDistance = HyPrintSettingManager.GetInstance().SupportFillRate > 0 ? 100 * CalculateEdgeWidth() / HyPrintSettingManager.GetInstance().SupportFillRate : -1;
                oGCodeRes.AddResultCode(HyResultCodeName.supportLineDistance, (float)supportLineDistance);

                oGCodeRes.AddResultCode(HyResultCodeName.supportXYDistance, HyPrintSettingManager.GetInstance().SupportXYDistance * 1000.0f);
                oGCodeRes.AddResultCode(HyResultCodeName.supportZDistance, HyPrintSettingManager.GetInstance().SupportZDistance * 1000.0f);

                // Lower-cased before matching; an unrecognised structure adds no supportInfillType
                // code.
                switch (HyPrintSettingManager.GetInstance().SupportStructure.ToLower())
                {
                    case "grid":
                        oGCodeRes.AddResultCode(HyResultCodeName.supportInfillType, (int)HyPrintSettingManager.SupportInfillType.GRID);
                        break;
                    case "line":
                        oGCodeRes.AddResultCode(HyResultCodeName.supportInfillType, (int)HyPrintSettingManager.SupportInfillType.LINE);
                        break;
                    case "connect line":
                        oGCodeRes.AddResultCode(HyResultCodeName.supportInfillType, (int)HyPrintSettingManager.SupportInfillType.CONNECT_LINE);
                        break;
                }
            }

           

            // raft or skirt situation health check
            if (HyPrintSettingManager.GetInstance().RaftUse)
            {
                // Brim sends a fixed skirt distance and the brim line count. Raft sends zero skirt
                // plus the raft sizes scaled by 1000, and any other adhesion value sends the skirt
                // settings. With adhesion off, the else branch below sends 0 for both skirt count
                // and distance.
                if(HyPrintSettingManager.GetInstance().Platfrom_adhesion.ToUpper() == "BRIM")
                {
                    oGCodeRes.AddResultCode(HyResultCodeName.skirtDistance, 100);
                    oGCodeRes.AddResultCode(HyResultCodeName.skirtLineCount, HyPrintSettingManager.GetInstance().Brim_line_count);
                }
                else if (HyPrintSettingManager.GetInstance().Platfrom_adhesion.ToUpper() == "RAFT")
                {
                    oGCodeRes.AddResultCode(HyResultCodeName.skirtDistance, 0.0f);
                    oGCodeRes.AddResultCode(HyResultCodeName.skirtLineCount, 0);
                    oGCodeRes.AddResultCode(HyResultCodeName.raftMargin, HyPrintSettingManager.GetInstance().RaftMargin * 1000.0f);
                    oGCodeRes.AddResultCode(HyResultCodeName.raftLineSpacing, HyPrintSettingManager.GetInstance().RaftLineSpacing * 1000.0f);
                    oGCodeRes.AddResultCode(HyResultCodeName.raftBaseThickness, HyPrintSettingManager.GetInstance().RaftBaseThickness * 1000.0f);
                    oGCodeRes.AddResultCode(HyResultCodeName.raftBaseLinewidth, HyPrintSettingManager.GetInstance().RaftBaseLinewidth * 1000.0f);

                    oGCodeRes.AddResultCode(HyResultCodeName.raftPlaneThickness1, HyPrintSettingManager.GetInstance().RaftPlaneThickness1 * 1000.0f);
                    oGCodeRes.AddResultCode(HyResultCodeName.raftPlaneThickness2, HyPrintSettingManager.GetInstance().RaftPlaneThickness2 * 1000.0f);
                    oGCodeRes.AddResultCode(HyResultCodeName.raftInterfaceThickness, HyPrintSettingManager.GetInstance().RaftInterfaceThickness * 1000.0f);
                    oGCodeRes.AddResultCode(HyResultCodeName.raftInterfaceLinewidth, HyPrintSettingManager.GetInstance().RaftInterfaceLinewidth * 1000.0f);

                    oGCodeRes.AddResultCode(HyResultCodeName.raftBaseSpeed, HyPrintSettingManager.GetInstance().RaftBaseSpeed);

                    oGCodeRes.AddResultCode(HyResultCodeName.airGap, HyPrintSettingManager.GetInstance().AirGap * 1000.0f);
                }
                else
                {
                    oGCodeRes.AddResultCode(HyResultCodeName.skirtDistance, HyPrintSettingManager.GetInstance().SkirtDistance * 1000.0f);
                    oGCodeRes.AddResultCode(HyResultCodeName.skirtLineCount, HyPrintSettingManager.GetInstance().SkirtLineCount);
                    oGCodeRes.AddResultCode(HyResultCodeName.skirtMinLength, HyPrintSettingManager.GetInstance().SkirtMinLength * 1000.0f);
                }
            }
            else
            {
                oGCodeRes.AddResultCode(HyResultCodeName.skirtLineCount, 0);
                oGCodeRes.AddResultCode(HyResultCodeName.skirtDistance, 0);
            }

            oGCodeRes.AddResultCode(HyResultCodeName.coolHeadLift, HyPrintSettingManager.GetInstance().CoolHeadLift);
            oGCodeRes.AddResultCode(HyResultCodeName.spiralizeMode, HyPrintSettingManager.GetInstance().SpiralizeMode);

            // Dual Extrude offset
            if (HyValue.bDualExtrusion == true || HyPrintSettingManager.GetInstance().SupportExtruder == "Right Extruder")
                oGCodeRes.AddResultDualExtrudeOffset(0.0f, 0.0f);

            // When a raft prints at a temperature other than the left extruder's, entries are
            // stored at layer index -5 with the raft temperature and at 0 with the normal one.
            // Otherwise both entries are removed, but only when both exist, so a lone entry at
            // either index stays.
            if (HyPrintSettingManager.GetInstance().RaftUse && HyPrintSettingManager.GetInstance().LeftExtruder_Temp != HyPrintSettingManager.GetInstance().RaftTemp)
            {
                HyLayerControlManager.GetInstance().SetData(-5, HyLayerControlType.HY_LAYER_CONTROL_TYPE_EXTRUDE1_TEMP, HyPrintSettingManager.GetInstance().RaftTemp);
                HyLayerControlManager.GetInstance().SetData(0, HyLayerControlType.HY_LAYER_CONTROL_TYPE_EXTRUDE1_TEMP, HyPrintSettingManager.GetInstance().LeftExtruder_Temp);
            }
            else
            {
                // reset before info
                bool topLayerCheck = false;
                bool zeoLayerCheck = false;

                foreach (HyLayerControlData itemTemp in HyLayerControlManager.GetInstance().GetAllLayerControl())
                {
                    if (itemTemp.Type == HyLayerControlType.HY_LAYER_CONTROL_TYPE_EXTRUDE1_TEMP && itemTemp.LayerIndex == -5)
                    {
                        topLayerCheck = true;
                    }
                    if (itemTemp.Type == HyLayerControlType.HY_LAYER_CONTROL_TYPE_EXTRUDE1_TEMP && itemTemp.LayerIndex == 0)
                    {
                        zeoLayerCheck = true;
                    }
                }

                if (topLayerCheck == true)
                {
                    if (zeoLayerCheck == true)
                    {
                        HyLayerControlManager.GetInstance().RemoveData(0);
                        HyLayerControlManager.GetInstance().RemoveData(-5);
                    }
                }
            }

            // Every stored layer-control entry, including any set just above, goes into the
            // argument.
            foreach (HyLayerControlData itemTemp in HyLayerControlManager.GetInstance().GetAllLayerControl())
            {
                oGCodeRes.AddLayerControlData(itemTemp);                
            }

            strRetValue = oGCodeRes.ToExport();
            return strRetValue;
        }

        /// <summary>
        /// Returns a line width scaled by 1000, worked out from wall thickness and nozzle size.
        /// Spiralize mode or a wall thinner than the nozzle uses the wall itself, and a wall under
        /// 0.01 uses the nozzle. Otherwise the wall is split into whole lines, and one more line is
        /// added if the lines would be wider than 1.5 nozzles. For example, wall 0.8 with nozzle
        /// 0.4 gives 400, and wall 0.5 with nozzle 0.3 gives 0.5 / 2 = 250.
        /// </summary>
        private int CalculateEdgeWidth()
        {
            if (HyPrintSettingManager.GetInstance().SpiralizeMode)
            {
                return (int)(HyPrintSettingManager.GetInstance().WallThickness * 1000);
            }

            if (HyPrintSettingManager.GetInstance().WallThickness < 0.01)
            {
                return (int)(HyPrintSettingManager.GetInstance().NozzleSize * 1000);
            }

            if (HyPrintSettingManager.GetInstance().WallThickness < HyPrintSettingManager.GetInstance().NozzleSize)
            {
                return (int)(HyPrintSettingManager.GetInstance().WallThickness * 1000);
            }

            // Subtracting 0.0001 lifts the quotient slightly so that a wall that is an exact
            // multiple of the nozzle truncates to its full count: 0.8 / 0.3999 ≈ 2.0005 gives 2.
            int lineCount = (int)(HyPrintSettingManager.GetInstance().WallThickness / (HyPrintSettingManager.GetInstance().NozzleSize - 0.0001));
            if (lineCount == 0)
            {
                return (int)(HyPrintSettingManager.GetInstance().NozzleSize * 1000);
            }

            double lineWidthAlt = HyPrintSettingManager.GetInstance().WallThickness / (lineCount);
            double lineWidthForOuterWall = HyPrintSettingManager.GetInstance().WallThickness / (lineCount + 1);
            if (lineWidthAlt > (HyPrintSettingManager.GetInstance().NozzleSize * 1.5))
            {
                return (int)(lineWidthForOuterWall * 1000.0);
            }

            return (int)(lineWidthAlt * 1000.0);
        }

        /// <summary>
        /// Wall line count that follows the same rules as CalculateEdgeWidth: wall 0.5 with nozzle
        /// 0.3 gives 2. The thin-wall checks come before the spiralize check, so a wall under 0.01
        /// gives 0 even in spiralize mode.
        /// </summary>
        private int CalculateLineCount()
        {

            if (HyPrintSettingManager.GetInstance().WallThickness < 0.01)
            {
                return 0;
            }

            if (HyPrintSettingManager.GetInstance().WallThickness < HyPrintSettingManager.GetInstance().NozzleSize)
            {
                return 1;
            }

            if (HyPrintSettingManager.GetInstance().SpiralizeMode == true)
            {
                return 1;
            }

            int lineCount = (int)(HyPrintSettingManager.GetInstance().WallThickness / (HyPrintSettingManager.GetInstance().NozzleSize - 0.0001));
            if (lineCount < 1)
            {
                lineCount = 1;
            }
            double lineWidthAlt = HyPrintSettingManager.GetInstance().WallThickness / (lineCount);
            double lineWidthForOuterWall = HyPrintSettingManager.GetInstance().WallThickness / (lineCount + 1);
            if (lineWidthAlt > (HyPrintSettingManager.GetInstance().NozzleSize * 1.5))
            {
                return lineCount + 1;
            }

            return lineCount;
        }

        /// <summary>
        /// Runs when the engine process ends, whatever its exit code, and releases the wait loop in
        /// DoSlice_Sync.
        /// </summary>
        void OnSliceProcessExited(object sender, EventArgs e)
        {
            try
            {
                IsSlicing = false;
            }
            catch (System.Exception ex)
            {
                HyTrace.WriteLineError(ex);
            }
        }

        /// <summary>
        /// Traces every engine line, then checks it for a failure marker and for the three progress
        /// prefixes. Each matching progress line advances the shared step counter and reports
        /// current / total * m_SliceRatio to the worker.
        /// </summary>
        void ProcessData(BackgroundWorker oBackWorker, String strLog)
        {
            HyTrace.WriteLineVerbose(strLog);

            // master dll log detector
            if (strLog.IndexOf("Unknown exception") != -1)
            {
                // Any line containing this text raises a slice-failure command, separately from
                // progress handling.
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SLICE_FAIL, true);
            }

            if (strLog.IndexOf("Progress:inset:") != -1)
            {
                // After the prefix is removed, the rest must split into exactly two fields. Index
                // "1" resets the counters: "Progress:inset:1:100" gives a total of 600 and a
                // current step of 300, which increments to 301, so 301 / 600 * 0.1 ≈ 0.05 with the
                // USB ratio.
                String[] strValues = (strLog.Replace("Progress:inset:", "").Split(new char[] { ':' }));
                if (strValues.Length == 2)
                {
                    if (strValues[0] == "1")
                    {
                        m_Slicing_TotalStep = Convert.ToInt32(strValues[1].Trim()) * 6;
                        m_Slicing_CurrentStep = m_Slicing_TotalStep / 2;
                    }
                    m_Slicing_CurrentStep++;
                    HyStatusManager.GetInstance().UpdateProgressAsync(oBackWorker, m_Slicing_CurrentStep / (double)m_Slicing_TotalStep * m_SliceRatio, "Slicing", "Generating inset", "");
                }
            }
            // Skin and export lines only advance the counter; their two fields are counted but
            // never read.
            if (strLog.IndexOf("Progress:skin:") != -1)
            {
                String[] strValues = (strLog.Replace("Progress:skin:", "").Split(new char[] { ':' }));
                if (strValues.Length == 2)
                {
                    m_Slicing_CurrentStep++;
                    HyStatusManager.GetInstance().UpdateProgressAsync(oBackWorker, m_Slicing_CurrentStep / (double)m_Slicing_TotalStep * m_SliceRatio, "Slicing", "Generating skin", "");
                }
            }
            if (strLog.IndexOf("Progress:export:") != -1)
            {
                String[] strValues = (strLog.Replace("Progress:export:", "").Split(new char[] { ':' }));
                if (strValues.Length == 2)
                {
                    m_Slicing_CurrentStep++;
                    HyStatusManager.GetInstance().UpdateProgressAsync(oBackWorker, m_Slicing_CurrentStep / (double)m_Slicing_TotalStep * m_SliceRatio, "Slicing", "Exporting sliced data", "");
                }
            }
        }
        
        /// <summary>
        /// Native-path callback; it reports to the worker captured in DoSlice_Sync.
        /// </summary>
        void OnSliceMessage(String strMessage)
        {
            ProcessData(m_SliceBackWorker, strMessage);
        }

        /// <summary>
        /// Shared by stdout and stderr, with the worker taken from the process that raised the
        /// event. A null Data marks the end of a redirected stream and is skipped.
        /// </summary>
        void OnSliceProcessOutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            HyProcess oProcess = (HyProcess)sender;
            BackgroundWorker oBackWorker = oProcess.BackWorker;

            if ((e == null) || (e.Data == null))
                return;

            String strLog = e.Data;
            ProcessData(oBackWorker, strLog);
        }
        #endregion
    }
}
