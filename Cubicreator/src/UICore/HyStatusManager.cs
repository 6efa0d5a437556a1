/*
 * Runs the app's long jobs one at a time on a single BackgroundWorker and mirrors their progress
 * on a registered status strip. The jobs are model loading, STL export, slicing, G-code loading
 * and path updates, support generation, and rewriting saved G-code for USB printing. Each public
 * Do* method takes the shared worker slot only when it is free, packs its arguments into an object
 * array, wires one DoWork_* handler plus the shared progress and completion handlers, and sets
 * State. Most handlers report back through ReportProgress with an object array headed by a
 * HyStatusCommand, which DoWork_ProgressChanged turns into HyCommandManager notices.
 * DoWork_RunWorkerCompleted returns State to idle and frees the slot for the next job.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Cubicreator.UIs.UIComponents;
using Cubicreator.Engine3D;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.ThirdParty.Util;
using Cubicreator.ThirdParty.GCode;
using Cubicreator.ThirdParty.Platform;
using System.Windows.Forms;

namespace Cubicreator.UICore
{
    /// <summary>
    /// Process-wide singleton reached through GetInstance. Its status strip must be registered
    /// before any job starts, because the State setter, the progress methods and the worker event
    /// handlers all call StatusControl.
    /// </summary>
    class HyStatusManager
    {
        #region Runtime Properties

        /// <summary>
        /// Created lazily by GetInstance and never replaced afterwards.
        /// </summary>
        private static HyStatusManager m_Instance = null;

        /// <summary>
        /// Kind of job that is running; STATE_IDLE is set when a job completes. Any other value
        /// turns on the strip's busy display through the State setter. OnCancelAsync honours a
        /// cancel only in STATE_MODEL_LOAD, and the USB G-code rewrite reuses
        /// STATE_GCODE_PATH_UPDATE.
        /// </summary>
        public enum HyStatusState
        {
            STATE_IDLE = 0,
            STATE_MODEL_LOAD,
            STATE_MODEL_SAVE,
            STATE_MODEL_SLICING,
            STATE_MODEL_TO_STL_SVAVE,
            STATE_MODEL_COPY,
            STATE_MODEL_PRINT,
            STATE_GCODE_SAVE,
            STATE_GCODE_LOAD_PREVIEW,
            STATE_MODEL_SLICING_SIMPLE,
            STATE_GENERATE_AUTO_SUPPORT,
            STATE_MAKE_AUTO_SUPPORT,
            STATE_GCODE_PATH_UPDATE,
        }

        /// <summary>
        /// Tag placed as element 0 of the object array a DoWork_* handler passes to ReportProgress.
        /// DoWork_ProgressChanged switches on it and reads the remaining elements by position, so
        /// sender and receiver must agree on each layout.
        /// </summary>
        public enum HyStatusCommand
        {
            /// <summary>
            /// Zero value. DoWork_SaveModel sends it when export fails, and it falls through the
            /// progress handler's default case, so no message is shown.
            /// </summary>
            STATUS_CMD_NONE = 0,
            STATUS_CMD_MODELLIST_LOADED,
            STATUS_CMD_MODELLIST_LOAD_FAIL,
            STATUS_CMD_MODELLIST_LOAD_COMPLETE,
            STATUS_CMD_MODEL_SLICING_START,
            STATUS_CMD_MODEL_SLICING_LAYER_UPDATE,
            STATUS_CMD_MODEL_SLICING_CANCEL,
            STATUS_CMD_MODEL_SLICING_COMPLETE,
            STATUS_CMD_MODEL_SLICING_COMPLETE_ALL,
            STATUS_CMD_MODEL_SAVING_COMPLETE,
            STATUS_CMD_GOCDE_PATH_UPDATE_COMPLETE,
        }

        /// <summary>
        /// Assigned only by the constructor and the State setter, so the strip's busy display stays
        /// in step with it.
        /// </summary>
        private HyStatusState m_State;
        /// <summary>
        /// The one job slot. It is non-null while a job runs, so every Do* call made meanwhile
        /// returns false, and it is cleared only in DoWork_RunWorkerCompleted.
        /// </summary>
        private BackgroundWorker m_WorkerAsync = null;

        #endregion

        #region static Properties

        private double m_SliceRatio = 0.0;


        /// <summary>
        /// Set by RegisterStatusComponent and read without a null check by the State setter, both
        /// progress methods and the worker event handlers.
        /// </summary>
        private HyStatusStrip StatusControl
        {
            get;
            set;
        }

        private HyStatusText StatusText
        {
            get;
            set;
        }



        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// Private, so GetInstance is the only way to get an instance; it starts idle with no
        /// worker.
        /// </summary>
        private HyStatusManager()
        {
            m_State = HyStatusState.STATE_IDLE;
        }

        /// <summary>
        /// Every caller gets the same instance and therefore shares one worker slot and one status
        /// strip.
        /// </summary>
        internal static HyStatusManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new HyStatusManager();
            }
            return m_Instance;

        }
        #endregion

        #region Public
        /// <summary>
        /// Every assignment calls StatusControl.SetState: false for STATE_IDLE and true for every
        /// other state. The strip must therefore be registered before the first assignment.
        /// </summary>
        public HyStatusState State
        {
            get
            {
                return m_State;
            }

            private set
            {
                m_State = value;
                switch (m_State)
                {
                    case HyStatusState.STATE_IDLE:
                        StatusControl.SetState(false);
                        break;
                    default:
                        StatusControl.SetState(true);
                        break;
                }
            }
        }

        /// <summary>
        /// Must run before any Do* call or progress update. The overload is picked by the
        /// argument's type.
        /// </summary>
        internal void RegisterStatusComponent(HyStatusStrip oStatusStrip)
        {
            StatusControl = oStatusStrip;
        }

        internal void RegisterStatusComponent(HyStatusText oStatusText)
        {
            StatusText = oStatusText;
        }

        

        /// <summary>
        /// Takes a percentage already on the 0..100 scale and clamps it, so -5 shows 0 and 130
        /// shows 100. When the integer part equals the strip's current value (45.9 against 45), it
        /// returns at once and sends no repeated notice. Otherwise it moves the bar and sends
        /// CMD_GL_SET_STATUSTEXT with the percentage and strTitle. It returns true on every path.
        /// </summary>
        public bool UpdateProgress(double dProgress, string strTitle, string strMsg1)
        {
            if (dProgress < 0)
            {
                dProgress = 0;
            }
            else if (dProgress > 100)
            {
                dProgress = 100;
            }

            if ((int)dProgress == StatusControl.GetProgress())
            {
                return true;
            }
            StatusControl.SetProgress((int)dProgress);

            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_SET_STATUSTEXT, (int)dProgress, strTitle);
            return true;

        }

        /// <summary>
        /// Variant for code running inside a DoWork handler. dProgress is a fraction and is scaled
        /// by 100 before clamping, so 0.456 becomes 45.6 and is reported as 45. An unchanged
        /// integer returns true before the cancel flag is read. Otherwise the three texts travel to
        /// the UI thread in a ProgressInfo, and the method returns false when cancellation is
        /// pending, which tells a long loop to stop.
        /// </summary>
        public bool UpdateProgressAsync(BackgroundWorker bw, double dProgress, string strTitle, string strMsg1, string strMsg2)
        {
            dProgress = dProgress * 100;

            if (dProgress < 0)
            {
                dProgress = 0;
            }
            else if (dProgress > 100)
            {
                dProgress = 100;
            }

            if ((int)dProgress == StatusControl.GetProgress())
            {
                return true;
            }
            // 반드시 Delay  필요함.
            Application.DoEvents();
            System.Threading.Thread.Sleep(0);
            ProgressInfo pi = new ProgressInfo(strTitle, strMsg1, strMsg2);

            // The report is posted only while the worker is still marked busy.
            if (bw.IsBusy == true)
            {
                bw.ReportProgress((int)dProgress, pi);
            }
            // Read after the report, so the last progress value is still posted when the job is
            // about to stop.
            if (bw.CancellationPending == true)
            {
                return false;
            }
            return true;


        }

        #endregion

        /// <summary>
        /// Carries a title and two message lines from UpdateProgressAsync to
        /// DoWork_ProgressChanged. The handler matches it by exact type and uses only Msg1 for the
        /// status text.
        /// </summary>
        class ProgressInfo
        {
            public ProgressInfo(string strTitle, string strMsg1, string strMsg2)
            {
                Title = strTitle;
                Msg1 = strMsg1;
                Msg2 = strMsg2;
            }
            public string Title
            {
                get;
                set;
            }

            public string Msg1 
            {
                get;
                set;
            }

            public string Msg2
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Requests cancellation only while a model load is running. In every other state, or when
        /// no worker exists, the call does nothing. The load stops only where its code checks
        /// CancellationPending, for example when UpdateProgressAsync returns false.
        /// </summary>
        internal void OnCancelAsync()
        {
            if (m_WorkerAsync == null) return;

            switch (m_State)
            {
                case HyStatusState.STATE_MODEL_LOAD:
                    m_WorkerAsync.CancelAsync();
                    break;
                default:
                    return;
            }
        }

        #region GCode Path Update

        /// <summary>
        /// Rebuilds the drawn G-code path of oGcodeVisual in the background. Like every Do* method,
        /// it returns false without side effects while another job holds the slot, and true once
        /// the job is started.
        /// </summary>
        public bool DoGCodePathUpdateAsync(Hy3DControl o3DControl, GCodeVisual oGcodeVisual)
        {
            if (m_WorkerAsync == null)
            {
                m_WorkerAsync = new BackgroundWorker();
                m_WorkerAsync.WorkerReportsProgress = true;
                m_WorkerAsync.WorkerSupportsCancellation = true;

                m_WorkerAsync.DoWork += new DoWorkEventHandler(DoWork_GCodePathUpdate);
                m_WorkerAsync.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DoWork_RunWorkerCompleted);
                m_WorkerAsync.ProgressChanged += new ProgressChangedEventHandler(DoWork_ProgressChanged);

                object[] aParam = new object[] { o3DControl, oGcodeVisual };

                m_WorkerAsync.RunWorkerAsync(aParam);

                // State and the bar maximum are set after RunWorkerAsync. When the job is started
                // from the UI thread, the worker's progress and completion events are posted to
                // that thread, so they run only after this method returns.
                State = HyStatusState.STATE_GCODE_PATH_UPDATE;
                StatusControl.SetMaxValue(100);

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Starts the USB-print rewrite of the G-code file named by HySliceManager.GCodePath. If
        /// that file does not exist, the method returns false before the slot is taken, so no job
        /// starts and State is unchanged.
        /// </summary>
        public bool DoGenerateGCodeForUSBPrinting()
        {
            if (m_WorkerAsync == null)
            {
                string strSourceFileName = HySliceManager.GetInstance().GCodePath;

                if (System.IO.File.Exists(strSourceFileName) == false)
                    return false;


                m_WorkerAsync = new BackgroundWorker();
                m_WorkerAsync.WorkerReportsProgress = true;
                m_WorkerAsync.WorkerSupportsCancellation = true;

                m_WorkerAsync.DoWork += new DoWorkEventHandler(DoWork_GenerateSavedGCodeForUSBPrint);
                m_WorkerAsync.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DoWork_RunWorkerCompleted);
                m_WorkerAsync.ProgressChanged += new ProgressChangedEventHandler(DoWork_ProgressChanged);

                object[] aParam = new object[] { strSourceFileName };

                m_WorkerAsync.RunWorkerAsync(aParam);

                State = HyStatusState.STATE_GCODE_PATH_UPDATE;
                StatusControl.SetMaxValue(100);

                return true;

            }
            else
            {
                return false;
            }
        }

        #endregion

        #region LoadGCode
        /// <summary>
        /// Loads an existing G-code file for preview. CMD_MODEL_DELETE_ALL is sent before the
        /// worker starts.
        /// </summary>
        public bool DoLoadGCodeAsync(Hy3DControl o3DControl, GCodeEditor oEditor, GCodeVisual oGCodeVisual, string strTarget)
        {
            if (m_WorkerAsync == null)
            {
                m_WorkerAsync = new BackgroundWorker();
                m_WorkerAsync.WorkerReportsProgress = true;
                m_WorkerAsync.WorkerSupportsCancellation = true;

                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_DELETE_ALL);

                m_WorkerAsync.DoWork += new DoWorkEventHandler(DoWork_LoadGCode);
                m_WorkerAsync.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DoWork_RunWorkerCompleted);
                m_WorkerAsync.ProgressChanged += new ProgressChangedEventHandler(DoWork_ProgressChanged);

                object[] aParam = new object[] { o3DControl, oEditor, oGCodeVisual, strTarget };

                m_WorkerAsync.RunWorkerAsync(aParam);

                State = HyStatusState.STATE_GCODE_LOAD_PREVIEW;
                StatusControl.SetMaxValue(100);

                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region Model Loading

        /// <summary>
        /// Loads every path in files as a model in one job. The bar maximum is files.Length * 100,
        /// and DoWork_LoadModel reports (i + 1) * 100 after file i. With 3 files the maximum is 300
        /// and the second file's loaded report carries 200.
        /// </summary>
        public bool DoLoadModelAsync(Hy3DControl o3DControl, string[] files)
        {
            if (m_WorkerAsync == null)
            {
                m_WorkerAsync = new BackgroundWorker();
                m_WorkerAsync.WorkerReportsProgress = true;
                m_WorkerAsync.WorkerSupportsCancellation = true;

                m_WorkerAsync.DoWork += new DoWorkEventHandler(DoWork_LoadModel);
                m_WorkerAsync.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DoWork_RunWorkerCompleted);
                m_WorkerAsync.ProgressChanged += new ProgressChangedEventHandler(DoWork_ProgressChanged);

                object[] aParam = new object[] { o3DControl, files };

                m_WorkerAsync.RunWorkerAsync(aParam);

                StatusControl.SetMaxValue(files.Length * 100);
                State = HyStatusState.STATE_MODEL_LOAD;

                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region STL Saving
        /// <summary>
        /// Exports the scene as STL to filename in the background. On success the progress handler
        /// shows a completion message box.
        /// </summary>
        public bool DoSaveModelAsync(Hy3DControl o3DControl, string filename)
        {
            if (m_WorkerAsync == null)
            {
                m_WorkerAsync = new BackgroundWorker();
                m_WorkerAsync.WorkerReportsProgress = true;
                m_WorkerAsync.WorkerSupportsCancellation = true;

                m_WorkerAsync.DoWork += new DoWorkEventHandler(DoWork_SaveModel);
                m_WorkerAsync.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DoWork_RunWorkerCompleted);
                m_WorkerAsync.ProgressChanged += new ProgressChangedEventHandler(DoWork_ProgressChanged);

                object[] aParam = new object[] { o3DControl, filename };
                m_WorkerAsync.RunWorkerAsync(aParam);

                StatusControl.SetMaxValue(100);

                State = HyStatusState.STATE_MODEL_SAVE;

                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region Model Slicing
        /// <summary>
        /// Slices the scene. For the G-code path, DoWork_SliceModel later asks HySliceManager to
        /// choose preview, save or USB work from oControl and strTarget. Errors while creating or
        /// starting the worker are shown in a message box and return false.
        /// </summary>
        public bool DoSlicingAsync(
            Hy3DControl o3DControl,
            GCodeEditor oEditor, 
            GCodeVisual oGCodeVisual, 
            string strTarget,
            HyDeviceName eDiviceType)
        {
            if (m_WorkerAsync == null)
            {
                try
                {
                    m_WorkerAsync = new BackgroundWorker();
                    m_WorkerAsync.WorkerReportsProgress = true;
                    m_WorkerAsync.WorkerSupportsCancellation = true;

                    // HY_DEVICE_3DP_110DS gets the handler that also renders layer images; every
                    // other device uses the G-code handler.
                    if (eDiviceType == HyDeviceName.HY_DEVICE_3DP_110DS)
                    {
                        m_WorkerAsync.DoWork += new DoWorkEventHandler(DoWork_SliceModel_DLP);
                    }
                    else
                    {
                        m_WorkerAsync.DoWork += new DoWorkEventHandler(DoWork_SliceModel);
                    }


                    m_WorkerAsync.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DoWork_RunWorkerCompleted);
                    m_WorkerAsync.ProgressChanged += new ProgressChangedEventHandler(DoWork_ProgressChanged);

                    object[] aParam = new object[] { o3DControl, oEditor, oGCodeVisual, strTarget, eDiviceType };
                    m_WorkerAsync.RunWorkerAsync(aParam);

                    State = HyStatusState.STATE_MODEL_SLICING;
                    StatusControl.SetMaxValue(100);
                }
                catch(Exception e)
                {
                    MessageBox.Show(e.Message);
                    return false;
                }

                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region Simple Slicing

        /// <summary>
        /// Quick outline slice of the models in oControl. The handler reuses stored outlines unless
        /// HySliceManager marks them dirty.
        /// </summary>
        public bool DoSliceSimpleAsync(Hy3DControl oControl)
        {
            if (m_WorkerAsync == null)
            {
                m_WorkerAsync = new BackgroundWorker();
                m_WorkerAsync.WorkerReportsProgress = true;
                m_WorkerAsync.WorkerSupportsCancellation = true;

                m_WorkerAsync.DoWork += new DoWorkEventHandler(DoWork_SliceModelSimple);
                m_WorkerAsync.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DoWork_RunWorkerCompleted);
                m_WorkerAsync.ProgressChanged += new ProgressChangedEventHandler(DoWork_ProgressChanged);

                object[] aParam = new object[] { oControl };

                m_WorkerAsync.RunWorkerAsync(aParam);

                State = HyStatusState.STATE_MODEL_SLICING_SIMPLE;
                StatusControl.SetMaxValue(100);

                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region Support Make
        /// <summary>
        /// Computes support data for each selected model and stores it on that model.
        /// DoMakeAutoSupport runs MakeAutoSupport over the same selection as a separate job.
        /// </summary>
        public bool DoGenerateAutoSupport(Hy3DControl oControl, Hy3DSupportView oSupportView)
        {
            if (m_WorkerAsync == null)
            {
                m_WorkerAsync = new BackgroundWorker();
                m_WorkerAsync.WorkerReportsProgress = true;
                m_WorkerAsync.WorkerSupportsCancellation = true;

                m_WorkerAsync.DoWork += new DoWorkEventHandler(DoWork_GenerateAutoSupport);
                m_WorkerAsync.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DoWork_RunWorkerCompleted);
                m_WorkerAsync.ProgressChanged += new ProgressChangedEventHandler(DoWork_ProgressChanged);

                object[] aParam = new object[] { oControl, oSupportView };

                m_WorkerAsync.RunWorkerAsync(aParam);

                State = HyStatusState.STATE_GENERATE_AUTO_SUPPORT;
                StatusControl.SetMaxValue(100);

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Runs oSupportView.MakeAutoSupport over the selected models as its own job. It cannot
        /// overlap the generate job, because both need the one slot.
        /// </summary>
        public bool DoMakeAutoSupport(Hy3DControl oControl, Hy3DSupportView oSupportView)
        {
            if (m_WorkerAsync == null)
            {
                m_WorkerAsync = new BackgroundWorker();
                m_WorkerAsync.WorkerReportsProgress = true;
                m_WorkerAsync.WorkerSupportsCancellation = true;

                m_WorkerAsync.DoWork += new DoWorkEventHandler(DoWork_MakeAutoSupport);
                m_WorkerAsync.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DoWork_RunWorkerCompleted);
                m_WorkerAsync.ProgressChanged += new ProgressChangedEventHandler(DoWork_ProgressChanged);

                object[] aParam = new object[] { oControl, oSupportView };

                m_WorkerAsync.RunWorkerAsync(aParam);

                State = HyStatusState.STATE_MAKE_AUTO_SUPPORT;
                StatusControl.SetMaxValue(100);

                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region Private

        #region Support Make
        /// <summary>
        /// Splits the 0..100 range evenly among the selected models, handing each one a start phase
        /// and a width for MakeAutoSupport. With 4 models the width is 25 and the phases are 0, 25,
        /// 50 and 75. CMD_SUPPORT_AUTO_MAKE_COMPLETE is sent after the loop, also when oSupportView
        /// is null.
        /// </summary>
        private void DoWork_MakeAutoSupport(object sender, DoWorkEventArgs args)
        {
            Hy3DControl oControl = (Hy3DControl)((object[])args.Argument)[0];
            Hy3DSupportView oSupportView = (Hy3DSupportView)((object[])args.Argument)[1];

            List<Hy3DPrintModel> oModels = oControl.Get3DView().GetSelectedModels();

            // Resets the bar and status text at the start, using the 0..100 scale of
            // UpdateProgress rather than the fraction scale.
            UpdateProgress(0, "Make Auto Support", "");

            int iModelCont = oModels.Count;

            if (oModels != null && oSupportView != null)
            {
                int iduriation = (int)(100f / iModelCont);

                for (int i = 0; i < iModelCont; i++)
                {
                    // Float division keeps the phase exact until truncation: model 2 of 3 gives
                    // (2/3)*100 = 66.6, stored as 66.
                    int iPhase = (int)((i/(float)iModelCont) * 100);
                    Hy3DPrintModel oPrintModel = oModels[i];
                    oSupportView.MakeAutoSupport(oPrintModel, iPhase, iduriation);
                }
            }
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SUPPORT_AUTO_MAKE_COMPLETE);
        }


        /// <summary>
        /// Uses the same phase split as DoWork_MakeAutoSupport. Each model's GeterateAutoSupport
        /// result is timed through WinUtil and stored in the model's SupportDataArray, replacing
        /// what was there. CMD_SUPPORT_AUTO_GENERATE_COMPLETE follows the loop.
        /// </summary>
        private void DoWork_GenerateAutoSupport(object sender, DoWorkEventArgs args)
        {

            Hy3DControl oControl = (Hy3DControl)((object[])args.Argument)[0];
                Hy3DSupportView oSupportView = (Hy3DSupportView)((object[])args.Argument)[1];

                List<Hy3DPrintModel> oModels = oControl.Get3DView().GetSelectedModels();

                UpdateProgress(0, "Geterate Auto Support", "");

                int iModelCont = oModels.Count;

                if (oModels != null && oSupportView != null)
                {
                    int iduriation = (int)(100f/iModelCont);

                    for (int i = 0; i < iModelCont; i++)
                    {
                        int iPhase = (int)((i/(float)iModelCont) * 100);
                        Hy3DPrintModel oPrintModel = oModels[i];
                        // The timing brackets only the support computation and is keyed by the
                        // model name.
                        Object oTemp = WinUtil.StartTimeCheck("GeterateAutoSupport_" + oPrintModel.Name);

                        HySortedCollection<HySupportFaceData> oSupportFaceData = oSupportView.GeterateAutoSupport(oPrintModel, iPhase, iduriation);

                        WinUtil.EndTimeCheck(oTemp);

                        oPrintModel.SupportDataArray = oSupportFaceData;
                    }
                }

                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SUPPORT_AUTO_GENERATE_COMPLETE);

        }
        #endregion

        #region Simple Slicing

        /// <summary>
        /// Gets slice outlines for oControl. They are regenerated only when HySliceManager reports
        /// them dirty; otherwise its stored data is reused. bSliceDirty in the end command tells
        /// receivers whether the data is new. The final ReportProgress(100) carries no user state,
        /// so the progress handler only fills the bar.
        /// </summary>
        private void DoWork_SliceModelSimple(object sender, DoWorkEventArgs args)
        {
            BackgroundWorker oWorker = (sender as BackgroundWorker);
            Hy3DControl oControl = (Hy3DControl)((object[])args.Argument)[0];
            HySliceOutline oSliceOutlineData = null;
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SIMPLESLICE_START, oControl);
            Boolean bSliceDirty = false;

            if (HySliceManager.GetInstance().IsSliceDirty == true)
            {
                oSliceOutlineData = HySliceManager.GetInstance().GenerateSliceData_Sync(oWorker, oControl);
                bSliceDirty = true;
            }
            else
            {
                oSliceOutlineData = HySliceManager.GetInstance().GetSliceOutlineData();
            }

            oWorker.ReportProgress(100);
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SIMPLESLICE_END, oControl, oSliceOutlineData, bSliceDirty);
        }


        #endregion

        #region Model Slicing

        /// <summary>
        /// DLP slice. It re-slices only when the G-code is dirty, then renders layer images from
        /// the G-code file and writes them to disk. The job ends with
        /// STATUS_CMD_MODEL_SLICING_COMPLETE_ALL carrying PARSE_SUCCESS, or OUTOFPLATFORM when
        /// slicing failed.
        /// </summary>
        private void DoWork_SliceModel_DLP(object sender, DoWorkEventArgs args)
        {
            // Sets the worker thread to en-US, so culture-dependent number formatting and parsing
            // on this thread uses a dot as the decimal separator whatever the user's locale.
            System.Globalization.CultureInfo cusCulture = new System.Globalization.CultureInfo("en-US"); // en-US 대신 원하는 언어 입력 가능
            System.Threading.Thread.CurrentThread.CurrentCulture = cusCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = cusCulture;

            BackgroundWorker oWorker = (sender as BackgroundWorker);
            Hy3DControl oControl = (Hy3DControl)((object[])args.Argument)[0];
            GCodeEditor oEditor = (GCodeEditor)((object[])args.Argument)[1];
            GCodeVisual oVisual = (GCodeVisual)((object[])args.Argument)[2];
            string strTarget = (string)((object[])args.Argument)[3];
            HyDeviceName eDiviceType = (HyDeviceName)((object[])args.Argument)[4];


            Boolean bAlreadySliced = false;

            // Clean G-code counts as already sliced, so images are rendered from the existing file
            // without slicing again.
            if (HySliceManager.GetInstance().IsDirtyGCode == true)
            {
                bAlreadySliced = HySliceManager.GetInstance().DoSlice_Sync(oWorker, oControl, strTarget, eDiviceType);
            }
            else
            {
                bAlreadySliced = true;
            }



            // Layer images are drawn from the current G-code path at 600 and each one is written
            // as a numbered bitmap, for example layer_0007.bmp, in a fixed folder that has to
            // exist.
            // The end is reported even when an image can not be written, so the view leaves slice mode.
            try
            {
                if (bAlreadySliced == true)
                {
                    List<System.Drawing.Bitmap> bitmaps = HyDlpSlicer.GnerateCrossSelectionImage(HySliceManager.GetInstance().GCodePath, oControl.PlatformDimension, 600);

                    if (bitmaps != null)
                    {
                        for (int i = 0; i < bitmaps.Count; i++)
                        {
                            bitmaps[i].Save((@"c:\test\layer_" + string.Format("{0:0000}", i) + ".bmp").Replace('\\', System.IO.Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Bmp);
                        }
                    }
 
                }
            }
            finally
            {
                oWorker.ReportProgress(100, new object[] { HyStatusCommand.STATUS_CMD_MODEL_SLICING_COMPLETE_ALL, oVisual,
                    bAlreadySliced ? HySliceManager.GCodeParseResult.PARSE_SUCCESS : HySliceManager.GCodeParseResult.OUTOFPLATFORM, strTarget });
            }


        }

        /// <summary>
        /// Main slice job. It announces the start, lets HySliceManager pick the work type,
        /// re-slices when needed and builds the print-time and filament texts. It then clears the
        /// dirty flag and branches: preview parses, save verifies and copies to strTarget, USB
        /// parses and starts printing. STATUS_CMD_MODEL_SLICING_COMPLETE_ALL ends it, except when
        /// the copy fails; a failed slice sends that command early with OUTOFPLATFORM.
        /// </summary>
        private void DoWork_SliceModel(object sender, DoWorkEventArgs args)
        {

            System.Globalization.CultureInfo cusCulture = new System.Globalization.CultureInfo("en-US"); // en-US 대신 원하는 언어 입력 가능
            System.Threading.Thread.CurrentThread.CurrentCulture = cusCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = cusCulture;

            BackgroundWorker oWorker = (sender as BackgroundWorker);
            Hy3DControl oControl = (Hy3DControl)((object[])args.Argument)[0];
            GCodeEditor oEditor = (GCodeEditor)((object[])args.Argument)[1];
            GCodeVisual oVisual = (GCodeVisual)((object[])args.Argument)[2];
            string strTarget = (string)((object[])args.Argument)[3];
            HyDeviceName eDiviceType = (HyDeviceName)((object[])args.Argument)[4];


            Boolean bAlreadySliced = false;

            // Progress 0 with STATUS_CMD_MODEL_SLICING_START makes the UI thread send
            // CMD_MODEL_PREVIEW_STARTED with strTarget.
            oWorker.ReportProgress(0, new object[] { 
            HyStatusCommand.STATUS_CMD_MODEL_SLICING_START,
            oControl,
            oVisual,
            strTarget});



            // Must run before the SliceWorkType checks below, which read the type it sets.
            HySliceManager.GetInstance().SetSliceWorkType(oControl, strTarget);


            string strUsageTime = string.Empty;

            string strFilamentCost = string.Empty;

            // Marks the visual as fed by slicer output; DoWork_LoadGCode sets this true for files
            // opened directly.
            oVisual.SourceIsFile = false;

            // Re-slices when the G-code is dirty, or for a save while the USB printer is in any
            // state other than idle or not connected. In that second case the save runs from a
            // fresh slice even though the G-code is clean.
            if (HySliceManager.GetInstance().IsDirtyGCode == true ||
                (HySliceManager.GetInstance().SliceWorkType == HySliceManager.HySliceWorkType.SLICE_WORK_TYPE_SAVE &&
                HyUSBSerialPrint.GetInstance().GetPrintingStatus() != _Printer_Status.IDLE && HyUSBSerialPrint.GetInstance().GetPrintingStatus() != _Printer_Status.NOT_CONNECTED))
            {
                bAlreadySliced = HySliceManager.GetInstance().DoSlice_Sync(oWorker, oControl, strTarget, eDiviceType);

                if (bAlreadySliced == true)
                {

                    // oSliceInfo is read by position: 0 filament diameter, 1 density, 2 length, 3
                    // time in seconds, 4 engine version. Each element is unboxed to exactly the
                    // type cast here.
                    object[] oSliceInfo = oEditor.getSliceInfo(oVisual.Analyzer, System.IO.File.ReadAllText(HySliceManager.GetInstance().GCodePath));

                    int iUsageTimeNum = (int)oSliceInfo[3];

                    // Adding the seconds to now and subtracting again gives a TimeSpan of exactly
                    // that many seconds.
                    System.DateTime dtStartDate = System.DateTime.Now;
                    System.DateTime dtEndDate = dtStartDate.AddSeconds(Convert.ToDouble(iUsageTimeNum));

                    var Span = dtEndDate - dtStartDate;

                    // Rounds to the nearest minute. 3750 s is 1 h 2 min 30 s, so a minute is
                    // added, giving 1 h 3 min 30 s; 3725 s stays 1 h 2 min 5 s.
                    if(Span.Seconds >= 30)
                    {
                        dtEndDate = dtEndDate.AddMinutes(1);
                        Span = dtEndDate - dtStartDate;
                    }

                    strUsageTime = WinUtil.ConvertTimeSpanToTimeString(Span, true);

                    int iConnectLengthNum = (int)oSliceInfo[2];
                    float fFilamentDiameter = (float)oSliceInfo[0];
                    float fFilamentDensity = (float)oSliceInfo[1];

                    // Worked through with length 9370, diameter 1.75 and density 1.24: the length
                    // becomes 9.37 and the radius 0.000875. pi * r² * 9.37 * 1.24 * 1000000 is
                    // about 27.95, so the text reads "9.37 m / 27.95 g".
                    double dConnectLength = iConnectLengthNum / 1000.0f;
                    double dFilamentRadius = (fFilamentDiameter / 1000.0f) / 2.0f;
                    double dFilamentWeight = HyMath.PI * dFilamentRadius * dFilamentRadius * dConnectLength * fFilamentDensity * 1000000.0;

                    strFilamentCost = string.Format("{0:0.00} m / {1:0.00} g", dConnectLength, dFilamentWeight);

                    float fSliceEngineVersion = (float)oSliceInfo[4];

                    // for database
                    // Gcode version
                    HyDatabaseManager.GetInstance().CurrentHistoryRecord.SliceEngineVersion = fSliceEngineVersion.ToString();
                }
                else
                {
                    // Slicing failed, so the end command goes out with OUTOFPLATFORM and the
                    // method returns. The dirty flag stays set and no work-type branch runs.
                    HySliceManager.GCodeParseResult eOutOfPlatform = HySliceManager.GCodeParseResult.OUTOFPLATFORM;
                    oWorker.ReportProgress(100, new object[] { HyStatusManager.HyStatusCommand.STATUS_CMD_MODEL_SLICING_COMPLETE_ALL, oVisual, eOutOfPlatform, strTarget });
                    return;
                }
            }
            else
            {

                // Clean G-code: the stored file is reused and only the summary texts are rebuilt.
                bAlreadySliced = true;

                if (bAlreadySliced == true)
                {
                    object[] oSliceInfo = oEditor.getSliceInfo(oVisual.Analyzer, System.IO.File.ReadAllText(HySliceManager.GetInstance().GCodePath));

                    // Two-digit hours and minutes; the hours include whole days.
                    string strFormatter = "{0:D2}:{1:D2}";

                    int iUsageTimeNum = (int)oSliceInfo[3];

                    System.DateTime dtStartDate = System.DateTime.Now;
                    System.DateTime dtEndDate = dtStartDate.AddSeconds(Convert.ToDouble(iUsageTimeNum));

                    var Span = dtEndDate - dtStartDate;

                    if (Span.Seconds >= 30)
                    {
                        dtEndDate = dtEndDate.AddMinutes(1);
                        Span = dtEndDate - dtStartDate;
                    }

                    // After rounding, 90000 s (1 day 1 h) gives "25:00", and 20 s gives "00:01",
                    // so a short job never shows zero. 40 s was rounded to 1 min 40 s and shows
                    // "00:01" through the last branch; 3725 s gives "01:02".
                    if (Span.Days > 0)
                    {
                        strUsageTime = string.Format(strFormatter, (Span.Hours + (Span.Days * 24)), Span.Minutes);
                    }
                    else if((Span.Hours + (Span.Days * 24)) == 0 && Span.Minutes == 0 && Span.Seconds > 0)
                    {
                        strUsageTime = string.Format(strFormatter, 0, 1);
                    }
                    else
                    {
                        strUsageTime = string.Format(strFormatter, Span.Hours, Span.Minutes);
                    }

                    int iConnectLengthNum = (int)oSliceInfo[2];
                    float fFilamentDiameter = (float)oSliceInfo[0];
                    float fFilamentDensity = (float)oSliceInfo[1];

                    double dConnectLength = iConnectLengthNum / 1000.0f;
                    double dFilamentRadius = (fFilamentDiameter / 1000.0f) / 2.0f;
                    double dFilamentWeight = HyMath.PI * dFilamentRadius * dFilamentRadius * dConnectLength * fFilamentDensity * 1000000.0;

                    strFilamentCost = string.Format("{0:0.00} m / {1:0.00} g", dConnectLength, dFilamentWeight);

                    float fSliceEngineVersion = (float)oSliceInfo[4];

                    // for database
                    // Gcode version
                    HyDatabaseManager.GetInstance().CurrentHistoryRecord.SliceEngineVersion = fSliceEngineVersion.ToString();

                }
            }



            // After a successful or skipped slice the G-code is marked clean, so a later job sees
            // IsDirtyGCode false until something marks it dirty again.
            if (bAlreadySliced == true)
            {
                HySliceManager.GetInstance().SetDirtyGCode(oControl, false);
            }
            //saving slice data page ratio
            oWorker.ReportProgress((int)(HySliceManager.GetInstance().SliceRatio * 100), new object[] {
            HyStatusCommand.STATUS_CMD_MODEL_SLICING_COMPLETE,
            oEditor.MaxLayer});

            // Default result for the end command. Only the save and USB branches overwrite it, so
            // preview reports PARSE_SUCCESS here and announces its own failures with separate
            // commands.
            HySliceManager.GCodeParseResult returnParse = HySliceManager.GCodeParseResult.PARSE_SUCCESS;
            if (bAlreadySliced == true)
            {
                switch (HySliceManager.GetInstance().SliceWorkType)
                {
                    case HySliceManager.HySliceWorkType.SLICE_WORK_TYPE_NONE:


                        break;
                    case HySliceManager.HySliceWorkType.SLICE_WORK_TYPE_PREVIEW:

                        // Preview: NO_GCODE is sent at once as CMD_SLICE_FAIL and OUTOFPLATFORM as
                        // CMD_SLICE_OUTOFPLATFORM; other results need no notice here.
                        HySliceManager.GCodeParseResult parseResult = HySliceManager.GetInstance().ParseGGcodeAsync(oWorker, oEditor, oVisual);
                        if (parseResult == HySliceManager.GCodeParseResult.NO_GCODE)
                        {
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SLICE_FAIL, false);
                        }
                        else if (parseResult == HySliceManager.GCodeParseResult.OUTOFPLATFORM)
                        {
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SLICE_OUTOFPLATFORM, false);
                        }


                        break;
                    case HySliceManager.HySliceWorkType.SLICE_WORK_TYPE_SAVE:


                        // Save: a result other than PARSE_SUCCESS or ALREADY_SLICED breaks out,
                        // and the end command carries it to the UI.
                        returnParse = HySliceManager.GetInstance().GGcodeVerificationAsync(oWorker, oEditor, oVisual);

                        if (returnParse != HySliceManager.GCodeParseResult.PARSE_SUCCESS
                            && returnParse != HySliceManager.GCodeParseResult.ALREADY_SLICED)
                        {
                            break;
                        }

                        // The old target is removed first because Copy_Async opens it with
                        // OpenOrCreate. That mode does not truncate, so a longer old file would
                        // keep its tail after the new bytes.
                        if (System.IO.File.Exists(strTarget))
                        {
                            System.IO.File.Delete(strTarget);
                        }
                        // Without a sliced file there is nothing to copy; the end command still
                        // goes out with the verification result.
                        if (!System.IO.File.Exists(HySliceManager.GetInstance().GCodePath))
                        {
                            break;
                        }

                        // When the copy fails, the worker is cancelled and the method returns at
                        // once, so no end command is sent. Copy_Async has already shown the error.
                        if (!Copy_Async(oWorker, HySliceManager.GetInstance().GCodePath, strTarget))
                        {
                            oWorker.CancelAsync();
                            return;
                        }

                        // Re-parses for display only while the view is in one of the two slice
                        // draw modes.
                        if (HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE || HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY)
                        {
                            returnParse = HySliceManager.GetInstance().ParseGGcodeAsync(oWorker, oEditor, oVisual);
                        }

                        oEditor.setContent
                            (
                            oVisual.Analyzer,
                            System.IO.File.ReadAllText
                            (
                            HySliceManager.GetInstance().GCodePath
                            )
                            );


                        // The summary shows the texts computed above. The time text's format
                        // depends on whether slicing ran in this job.
                        WinUtil.ShowMessageBoxParent("GCode save completed! \r\n" + "\r\n" + "Estimated Time : " + strUsageTime + "\r\n" + "Filament Cost : " + strFilamentCost + "\r\n");

                        // for database
                        HyDatabaseManager hDB = HyDatabaseManager.GetInstance();

                        // History is stored only when the database is in use. The cost text is
                        // split back on '/', so "9.37 m / 27.95 g" yields 9.37 and 27.95; text
                        // that does not split into two parts leaves both at 0.
                        if (hDB.UseDatabase)
                        {

                            HistoryRecord hRecord = hDB.CurrentHistoryRecord;

                            string[] aTemp = strFilamentCost.Split('/');

                            float fMaterialLength = 0, fMaterialWeight = 0;
                            // 9.37 m / 28.76 g"
                            if (aTemp.Length == 2)
                            {
                                HyConvert.TryParse(aTemp[0].Replace("m", "").Trim(), out fMaterialLength);
                                HyConvert.TryParse(aTemp[1].Replace("g", "").Trim(), out fMaterialWeight);
                            }

                            hRecord.MaterialCostWeight = fMaterialWeight;
                            hRecord.MaterialCostLength = fMaterialLength;

                            TimeSpan tTime = TimeSpan.Zero;



                            // The print-time text is parsed back into a TimeSpan that starts at
                            // zero.
                            HyConvert.TryParse(strUsageTime, out tTime);

                            hRecord.ExpectedPrintTime = tTime;
                        
                            hRecord.ElapsedTime = TimeSpan.Zero;
                            hRecord.PrintStart = DateTime.Now;
                            hRecord.PrintEnd = DateTime.Now;
                            hRecord.PrintDate = DateTime.Now;

                            // The connection is opened just for this save and closed right after
                            // it.
                            HyDatabaseManager.GetInstance().ConnectDatabase();
                            HyDatabaseManager.GetInstance().SaveCurrentHistoryRecord();
                            HyDatabaseManager.GetInstance().DisConnectDatabase();
                        }

                        break;
                    case HySliceManager.HySliceWorkType.SLICE_WORK_TYPE_USB:

                        // USB: printing starts only when the G-code file exists and parses as
                        // PARSE_SUCCESS or ALREADY_SLICED. CMD_COMM_PRINTING_START carries the
                        // file path and the model name.
                        if (System.IO.File.Exists(HySliceManager.GetInstance().GCodePath))
                        {
                            returnParse = HySliceManager.GetInstance().ParseGGcodeAsync(oWorker, oEditor, oVisual);

                            if (returnParse == HySliceManager.GCodeParseResult.PARSE_SUCCESS
                                || returnParse == HySliceManager.GCodeParseResult.ALREADY_SLICED)
                            {
                                oEditor.setContent
                                    (
                                    oVisual.Analyzer,
                                    System.IO.File.ReadAllText
                                    (
                                    HySliceManager.GetInstance().GCodePath
                                    )
                                    );

                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_START,
                                    HySliceManager.GetInstance().GCodePath,
                                    HySliceManager.GetInstance().ModelName);
                            }
                        }

                        break;
                    default:
                        break;
                }
            }



            // Ends every normal path. The progress handler turns it into CMD_MODEL_SLICE_END with
            // the visual, the result and strTarget.
            oWorker.ReportProgress(100, new object[] { 
            HyStatusCommand.STATUS_CMD_MODEL_SLICING_COMPLETE_ALL,
            oVisual, returnParse, strTarget});
        }
        #endregion

        /// <summary>
        /// Copies strSource to strTarget in 2048-byte chunks, flushing and reporting through
        /// UpdateProgressAsync after each chunk. An IOException while opening the target or copying
        /// is logged, shown in a message box and makes the result false, and the finally block
        /// closes both streams. Opening the source happens before the try, so a failure there
        /// propagates to the worker and reaches DoWork_RunWorkerCompleted as e.Error.
        /// </summary>
        private Boolean Copy_Async(BackgroundWorker oBackWorker, String strSource, String strTarget)
        {
            Boolean bOK = true;
            int BUFFER_SIZE = 2048;
            //初始化输出流和输入流

            System.IO.Stream inStream = new System.IO.FileStream(strSource, System.IO.FileMode.Open);

            double dTotalSize = (double)inStream.Length;
            double dProcessedSize = 0;

            System.IO.FileStream fs = null;
            try
            {

            // OpenOrCreate keeps any existing bytes past the written length, which is why the
            // slice job deletes the target first.
            fs = new System.IO.FileStream(strTarget, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);

            int read = -1;

            byte[] b = new byte[BUFFER_SIZE];
            //读取源文件内容到目标文件	
                while ((read = inStream.Read(b, 0, BUFFER_SIZE)) > 0)
                {
                    fs.Write(b, 0, read);
                    fs.Flush();

                    dProcessedSize += read;

                    UpdateProgressAsync(
                        oBackWorker,
                        (dProcessedSize / dTotalSize) + 3,
                        "Saving Sliced data.",
                        "Saving Sliced data",
                        "");
                }


			}
            catch (System.IO.IOException e)
            {
                HyTrace.WriteLine(e.Message);
                Cubicreator.ThirdParty.Platform.WinUtil.ShowMessageBoxParent(String.Format("Error occured when saving file. \r\n error: {0}", e.Message));
                bOK = false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
                inStream.Close();
            }

            return bOK;
        }

        #region Model Loading
        /// <summary>
        /// Loads each non-empty path in order, building a model per file and loading it with
        /// Load_Async. A false result reports STATUS_CMD_MODELLIST_LOAD_FAIL and stops: the
        /// remaining files are not loaded and no complete command is sent. Each success reports the
        /// new model. After the loop, STATUS_CMD_MODELLIST_LOAD_COMPLETE carries the file count.
        /// </summary>
        private void DoWork_LoadModel(object sender, DoWorkEventArgs args)
        {
            BackgroundWorker oWorker = (sender as BackgroundWorker);
            Hy3DControl oControl = (Hy3DControl)((object[])args.Argument)[0];
            string[] oFiles = (string[])((object[])args.Argument)[1];

            for (int i = 0; i <= oFiles.Length - 1; i++)
            {
                // Empty strings are skipped and produce no report.
                if (oFiles[i] != "")
                {
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_FILE_OPEN_START, oFiles[i]);
                    Hy3DPrintModel oModel = new Hy3DPrintModel(oControl, "unknown_printModel", 0);
                    bool bIsCancelled = oModel.Load_Async(oWorker, oFiles[i]);

                    if (!bIsCancelled)
                    {
                        // Layout [command, count, index, path], matched by the progress handler.
                        oWorker.ReportProgress(0, new object[] { HyStatusCommand.STATUS_CMD_MODELLIST_LOAD_FAIL, oFiles.Length, i, oFiles[i] });
                        return;
                    }

                    // Layout [command, count, index, path, model]; the model object itself is
                    // handed to the UI thread.
                    oWorker.ReportProgress((i + 1) * 100,
                        new object[] 
                { 
                    HyStatusCommand.STATUS_CMD_MODELLIST_LOADED, 
                    oFiles.Length, 
                    i,
                    oFiles[i],
                    oModel
                 });
                }
            }

            oWorker.ReportProgress(0, new object[] 
        {
            HyStatusCommand.STATUS_CMD_MODELLIST_LOAD_COMPLETE, oFiles.Length });
        }
        #endregion

        #region Model Saving

        /// <summary>
        /// Exports through ModelLoader.ExportSTL and reports SAVING_COMPLETE on success. On failure
        /// the literal 0 converts to the enum, so STATUS_CMD_NONE is sent and no message appears.
        /// </summary>
        private void DoWork_SaveModel(object sender, DoWorkEventArgs args)
        {

            
                BackgroundWorker oWorker = (sender as BackgroundWorker);
                Hy3DControl oControl = (Hy3DControl)((object[])args.Argument)[0];
                string filename = (string)((object[])args.Argument)[1];

                bool bSucceeded = ModelLoader.ExportSTL(oWorker, oControl, filename);


                oWorker.ReportProgress(100, new object[] { bSucceeded ? HyStatusCommand.STATUS_CMD_MODEL_SAVING_COMPLETE : 0 });
               
            
        }
        #endregion

        #region GCode Path Update
        /// <summary>
        /// Runs the visual's UpdatePath_Async on the worker thread under en-US culture, then sends
        /// STATUS_CMD_GOCDE_PATH_UPDATE_COMPLETE.
        /// </summary>
        private void DoWork_GCodePathUpdate(object sender, DoWorkEventArgs args)
        {
            System.Globalization.CultureInfo cusCulture = new System.Globalization.CultureInfo("en-US"); // en-US 대신 원하는 언어 입력 가능
            System.Threading.Thread.CurrentThread.CurrentCulture = cusCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = cusCulture;

            BackgroundWorker oWorker = (sender as BackgroundWorker);
            Hy3DControl oControl = (Hy3DControl)((object[])args.Argument)[0];
            GCodeVisual oGCodeVisual = (GCodeVisual)((object[])args.Argument)[1];

            oGCodeVisual.UpdatePath_Async(oWorker);

            oWorker.ReportProgress(100, new object[] { HyStatusCommand.STATUS_CMD_GOCDE_PATH_UPDATE_COMPLETE });
        }
        #endregion

        /// <summary>
        /// Copies the sliced G-code line by line into a temporary file, changing a few lines for
        /// USB printing, then asks for the print to start with that file. ";StartCode" turns
        /// updateComment on, and ";EndCode" or "; layer end" turns it off. Matching uses IndexOf,
        /// so a command name found anywhere in a line counts.
        /// </summary>
        private void DoWork_GenerateSavedGCodeForUSBPrint(object sender, DoWorkEventArgs args)
        {
 
            System.Globalization.CultureInfo cusCulture = new System.Globalization.CultureInfo("en-US"); // en-US 대신 원하는 언어 입력 가능
            System.Threading.Thread.CurrentThread.CurrentCulture = cusCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = cusCulture;

            BackgroundWorker oWorker = (sender as BackgroundWorker);
            string strOriginalSourceFileName = (string)((object[])args.Argument)[0];

            string strTmpSourceFileName = "";

            string strTmpModelName = "";

            // Fixed file under the user's Personal folder. The StreamWriter overwrites it on each
            // run.
            strTmpSourceFileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\Cubicreator 2.5\TempPrint.hvs";

            bool updateComment = true;

            bool readyEnd = false;

            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(strTmpSourceFileName))
            {
                using (System.IO.StreamReader reader = new System.IO.StreamReader(strOriginalSourceFileName))
                {
                    while (!reader.EndOfStream)
                    {

                        string line = reader.ReadLine();

                        if (line.Equals(";StartCode")) updateComment = true;
                        else if (line.Equals(";EndCode") || line.Equals("; layer end")) updateComment = false;


                        // An M902 line is rewritten as "M902 <name>" and the name is kept for the
                        // print start. "M902 part" gives "part", while "M902 my part" splits into
                        // three pieces and gives "Unknown". This test comes first, so a line
                        // holding both M902 and M117 is treated as M902.
                        if (line.IndexOf(HyGCodeType.M902.ToString()) != -1)
                        {

                            string[] strCmdLine = line.Split(' ');

                            if (strCmdLine.Length == 2)
                            {
                                strTmpModelName = strCmdLine[1];
                            }
                            else
                            {
                                strTmpModelName = "Unknown";
                            }
                            writer.WriteLine(string.Format("{0} {1}", HyGCodeType.M902.ToString(), strTmpModelName));
                        }
                        else if (line.IndexOf(HyGCodeType.M117.ToString()) != -1 && updateComment != false)
                        {
                            // M117 messages are replaced by "PC Printing..." only while
                            // updateComment is on; otherwise they are copied unchanged.
                            writer.WriteLine(string.Format("{0} {1}", HyGCodeType.M117.ToString(), "PC Printing..."));
                        }
                        else if (line.IndexOf("Simplify3D") != -1)
                        {
                            // From the Simplify3D line on, readyEnd lets the M904 branch below
                            // fire. The line itself is kept and an M902 tag is written right after
                            // it.
                            readyEnd = true;

                            string tempFileName = System.IO.Path.GetFileNameWithoutExtension("pathSavedGCode");
                            // A name longer than 32 characters is cut to its first 31.
                            if (tempFileName.Length > 32)
                            {
                                tempFileName = tempFileName.Substring(0, 31);
                            }

                            writer.WriteLine(line);
                            writer.WriteLine(string.Format("{0} {1}", HyGCodeType.M902.ToString(), tempFileName));

                        }
                        else if (readyEnd && updateComment == false && line.IndexOf(HyGCodeType.M904.ToString()) != -1)
                        {
                            // After the Simplify3D line and with updateComment off, each M904 line
                            // is followed by an "M117 Print completed!" message.
                            writer.WriteLine(line);
                            writer.WriteLine(string.Format("{0} {1}  ", HyGCodeType.M117.ToString(), "Print completed!"));
                        }
                        else
                        {
                            writer.WriteLine(line);
                        }
                    }
                }
            }

            // The completion report goes out before the print request. The request carries the
            // temporary file and the name from the last M902 line, or an empty name when none was
            // seen.
            oWorker.ReportProgress(100, new object[] 
            {
            HyStatusCommand.STATUS_CMD_GOCDE_PATH_UPDATE_COMPLETE
            });

            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_START, strTmpSourceFileName, strTmpModelName);

        }

        #region Load GCode
        /// <summary>
        /// Previews an existing G-code file. It announces the start, switches the toolbar icon to
        /// slice mode, sets HySliceManager.GCodePath to strTarget, parses, and marks the visual as
        /// file-sourced. The parse result returns in the end command, using the same layout as the
        /// slice jobs.
        /// </summary>
        private void DoWork_LoadGCode(object sender, DoWorkEventArgs args)
        {
            BackgroundWorker oWorker = (sender as BackgroundWorker);
            Hy3DControl oControl = (Hy3DControl)((object[])args.Argument)[0];
            GCodeEditor oEditor = (GCodeEditor)((object[])args.Argument)[1];
            GCodeVisual oGCodeVisual = (GCodeVisual)((object[])args.Argument)[2];
            string strTarget = (string)((object[])args.Argument)[3];


            oWorker.ReportProgress(0, new object[] { 
                    HyStatusCommand.STATUS_CMD_MODEL_SLICING_START,
            oControl,
            oGCodeVisual,
            strTarget});


            HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.MODE_SLICE);
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_PREVIEW_STARTED, "PREVIEW");
            HySliceManager.GetInstance().GCodePath = strTarget;

            HySliceManager.GCodeParseResult parseResult = HySliceManager.GetInstance().ParseGGcodeAsync(oWorker, oEditor, oGCodeVisual);
            oGCodeVisual.SourceIsFile = true;
            oWorker.ReportProgress(100, new object[] { 
            HyStatusCommand.STATUS_CMD_MODEL_SLICING_COMPLETE_ALL,
            oGCodeVisual, parseResult, strTarget});
        }
        #endregion

        #region Progress

        /// <summary>
        /// Raised through the starting thread's synchronization context, so on the UI thread when a
        /// job is started from it. A report without user state only moves the bar. An object array
        /// is dispatched on its first element to a HyStatusCommand notice, and its percentage is
        /// not applied to the bar. A ProgressInfo moves the bar and sets the status text to Msg1
        /// unless the value is unchanged; other user-state types are ignored.
        /// </summary>
        private void DoWork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState == null)
            {
                StatusControl.SetProgress(e.ProgressPercentage);
                return;
            }

            // Exact type check; the object array is the only layout that carries a command tag.
            if (e.UserState.GetType() == typeof(object[]))
            {
                HyStatusCommand cmd = (HyStatusCommand)((object[])e.UserState)[0];

                switch (cmd)
                {
                    case HyStatusCommand.STATUS_CMD_MODELLIST_LOADED:
                        // Forwards count, index, path and model from DoWork_LoadModel, in that
                        // order.
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_LOADED,
                            ((object[])e.UserState)[1],
                            ((object[])e.UserState)[2],
                            ((object[])e.UserState)[3],                            
                             ((object[])e.UserState)[4]);

  

                        break;

                    case HyStatusCommand.STATUS_CMD_MODELLIST_LOAD_FAIL:
                    // Forwards the count, index and path of the file that failed.
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_LOADED_FAIL,
                        ((object[])e.UserState)[1],
                        ((object[])e.UserState)[2],
                        ((object[])e.UserState)[3]);

                        break;

                    case HyStatusCommand.STATUS_CMD_MODELLIST_LOAD_COMPLETE:
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_FILE_OEPN_COMPLETED,
                             ((object[])e.UserState)[1]);
                        break;

                    #region Slicing

                    // DoWork_SliceModel and DoWork_LoadGCode share this start layout; only
                    // strTarget reaches the notice.
                    case HyStatusCommand.STATUS_CMD_MODEL_SLICING_START:

                        Hy3DControl oControl = (Hy3DControl)((object[])e.UserState)[1];
                        GCodeVisual oVisual = (GCodeVisual)((object[])e.UserState)[2];
                        string strTarget = (string)((object[])e.UserState)[3];


                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_PREVIEW_STARTED, strTarget);
                        break;

                    case HyStatusCommand.STATUS_CMD_MODEL_SLICING_COMPLETE_ALL:

                        // Forwards visual, parse result and target, the layout every slice and
                        // G-code load job ends with.
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SLICE_END,
                             ((object[])e.UserState)[1],
                             ((object[])e.UserState)[2],
                             ((object[])e.UserState)[3]);


                        break;
                    case HyStatusCommand.STATUS_CMD_MODEL_SLICING_LAYER_UPDATE:

                        // Expects [command, control, int, int]; the control is repainted before
                        // the layer notice.
                        Hy3DControl _3dcontrol = (Hy3DControl)((object[])e.UserState)[1];
                        _3dcontrol.Invalidate(false);
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SLICE_UPDATE,
                            (int)((object[])e.UserState)[2], (int)((object[])e.UserState)[3]);


                        break;
                    #endregion


                    case HyStatusCommand.STATUS_CMD_MODEL_SAVING_COMPLETE:


                        // Reached only after a successful STL export.
                        WinUtil.ShowMessageBoxParent("Completed saving model.");

                        break;
                    default:
                        break;
                }
                
            }
            else if (e.UserState.GetType() == typeof(ProgressInfo))
            {
                ProgressInfo info = (ProgressInfo)e.UserState;
                int iPercentage = e.ProgressPercentage;

                // Same duplicate check as UpdateProgress, made here on the receiving side.
                if (iPercentage == StatusControl.GetProgress())
                    return;

                 
                StatusControl.SetProgress(iPercentage);
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_SET_STATUSTEXT, iPercentage, info.Msg1);
            }
           

        }
        #endregion

        #region Complete

        /// <summary>
        /// Runs on the UI thread once any job ends, including after cancellation or an exception in
        /// DoWork; it is the only place that frees the single worker slot, so every Do* call after
        /// this one can start again. An exception from DoWork is logged and shown to the user.
        /// </summary>
        private void DoWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Forces the bar to 100 and clears the status text, even when the job was cancelled or
            // failed.
            StatusControl.SetProgress(100);
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_SET_STATUSTEXT, 100, "");
            // Through the State setter this also switches off the strip's busy display.
            State = HyStatusState.STATE_IDLE;
            if (m_WorkerAsync != null)
            {
                m_WorkerAsync.Dispose();
                m_WorkerAsync = null;

                // This is really needed for sure
                GC.Collect();
            }
            if (e.Error != null)
            {
                HyTrace.WriteLineError(e.Error);
                WinUtil.ShowMessageBoxParent(e.Error.Message);
            }
        }
        #endregion



        #endregion
    }
}
