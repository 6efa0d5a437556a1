/*
 * Runs model-view GUI tests on one background STA thread that owns a WinForms message loop. Run
 * starts that thread on first use and marshals each test body onto it with Invoke. It catches any
 * exception there and rethrows it on the test thread. Before every body, Prepare builds the view
 * and toolbar once, then points the shared singleton managers back at them, deletes every model
 * and waits for the status manager to go idle. The helpers open generated STL boxes through the
 * command manager, pump messages until a condition holds, and turn world points into mouse clicks
 * by projecting them through the camera matrices.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Cubicreator.Engine3D;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.UICore;
using Cubicreator.UIs;
using Cubicreator.UIs.UIComponents;
using Xunit;

namespace Cubicreator.Tests
{
    /// <summary>
    /// The model view as the main window joins it (toolbar strip, model view form with its
    /// Hy3DControl), built once on a UI thread of its own that every GUI test runs on.
    /// </summary>
    public static class Gui
    {
        /// <summary>
        /// Created on the UI thread, so its handle ties every Invoke to that thread; null until the
        /// first Run starts the thread.
        /// </summary>
        static Control s_Invoker;
        static Form s_ToolHost;
        public static HyToolStrip Strip;
        public static HyFrmModelView View;
        public static Hy3DControl Ctrl;
        static IToolBarInterface s_ToolBar;
        /// <summary>
        /// Titles of the message boxes that the timer closed; cleared in every Prepare, so a test
        /// can wait for Count &gt; 0 to see its own box.
        /// </summary>
        public static List<string> Messages = new List<string>();

        public static HyCommandManager Cmd { get { return HyCommandManager.GetInstance(); } }

        /// <summary>
        /// Runs the body on the UI thread with the scene emptied and the shared singletons
        /// pointed at this fixture's toolbar and view (other test classes may have set others).
        /// </summary>
        public static void Run(Action body)
        {
            // Only the first-time startup is locked, so concurrent callers create a single UI
            // thread; the bodies are serialised anyway because they all run through Invoke on that
            // one thread.
            lock (typeof(Gui))
            {
                if (s_Invoker == null)
                {
                    // Holds the caller until s_Invoker has a window handle, since Invoke before
                    // that would fail.
                    ManualResetEvent ready = new ManualResetEvent(false);
                    Thread t = new Thread(() =>
                    {
                        // Number parsing and formatting done on this thread then use '.' as the
                        // decimal separator whatever the machine's locale.
                        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                        s_Invoker = new Control();
                        s_Invoker.CreateControl();
                        // Reading Handle forces the window to be created now, on this thread.
                        IntPtr h = s_Invoker.Handle;
                        // Mono's WinForms sync context posts every worker report to one control made
                        // by whichever thread first touched it (maybe another test's): it is this
                        // thread's, so BackgroundWorker reports reach the thread that pumps.
                        System.Reflection.FieldInfo oField = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control",
                            System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
                        if (oField != null) oField.SetValue(null, s_Invoker);
                        ready.Set();
                        // With no main form, the loop pumps until Application.ExitThread is
                        // called.
                        Application.Run();
                    });
                    // As a background thread, a loop still running cannot keep the process alive.
                    t.IsBackground = true;
                    // WinForms expects its UI thread to be a single-threaded apartment.
                    t.SetApartmentState(ApartmentState.STA);
                    t.Start();
                    ready.WaitOne();
                    // The windows and their GL context are closed on their own thread before the
                    // runner unloads the test domain.
                    AppDomain.CurrentDomain.DomainUnload += delegate
                    {
                        // As the main window's close does: the command pump stops first.
                        HyCommandManager.GetInstance().ReleaseInstance();
                        // Short pause between releasing the command pump and disposing the forms.
                        Thread.Sleep(100);
                        s_Invoker.Invoke(new Action(() =>
                        {
                            // Copied with ToList because disposing a form removes it from
                            // OpenForms during the loop.
                            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
                            Application.ExitThread();
                        }));
                        // Bounded, so a loop that does not exit cannot hold the domain unload
                        // forever.
                        t.Join(5000);
                    };
                }
            }
            // The exception is caught on the UI thread and rethrown here through
            // ExceptionDispatchInfo, which keeps its type and original stack trace for the test
            // runner.
            Exception err = null;
            s_Invoker.Invoke(new Action(() =>
            {
                try { Prepare(); body(); }
                catch (Exception e) { err = e; }
            }));
            if (err != null) ExceptionDispatchInfo.Capture(err).Throw();
        }

        static void Prepare()
        {
            // View is null only before the first Prepare, so the windows are built once and shared
            // by all tests.
            if (View == null)
            {
                // The option folder (hm.ini) is made at start, as the main window's CheckDockPanelFile does.
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Cubicreator 2.5", "Option"));
                // Built in the main window's order: the model view (a field) before the toolbar.
                View = new HyFrmModelView { Width = 900, Height = 700 };
                // Plain form that hosts the strip, so the toolbar exists as it does in the main
                // window.
                s_ToolHost = new Form { Width = 1000, Height = 200 };
                Strip = new HyToolStrip { Dock = DockStyle.Top };
                s_ToolHost.Controls.Add(Strip);
                s_ToolHost.Controls.Add(new HyFloatingPanel { Visible = false });
                // Captured once and reinstated in every Prepare, because other test classes can
                // set their own toolbar implementation.
                s_ToolBar = HyToolBarManager.GetInstance().GetToolBarImplement();
                s_ToolHost.Show();
                View.Show();
                // Single throws unless the view holds exactly one Hy3DControl.
                Ctrl = View.Controls.OfType<Hy3DControl>().Single();
                // Message boxes (e.g. "Completed saving model.") are answered as a user would.
                System.Windows.Forms.Timer oCloser = new System.Windows.Forms.Timer { Interval = 100 };
                // A WinForms timer ticks on this thread, both during Pump's DoEvents and inside a
                // modal box's own loop. That is how it reaches boxes that would otherwise block
                // the test.
                oCloser.Tick += delegate
                {
                    // Matched by type name; copied with ToList because Close changes OpenForms.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        Messages.Add(f.Text);
                        f.Close();
                    }
                };
                oCloser.Start();
            }
            // A dialog left open by an earlier test is closed, as a user would before going on.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close();
            Messages.Clear();
            HyToolBarManager.GetInstance().SetToolBarImplement(s_ToolBar);
            HyFormEditorManager oEditors = HyFormEditorManager.GetInstance();
            // Registrations are replaced only when another class took over either name; both are
            // removed first and both re-registered, so the two stay a pair.
            if (oEditors.GetEditor("frmModelView") != View || oEditors.GetEditor("HyToolStrip") != Strip)
            {
                oEditors.UnregisterEditor("frmModelView");
                oEditors.UnregisterEditor("HyToolStrip");
                View.RegisterEditor();
                Strip.RegisterEditor();
            }
            // Every manager acts on this control, whatever another fixture set before.
            oEditors.SetContext(Ctrl);
            HyModeManager.GetInstance().SetContext(Ctrl);
            HyStageManager.GetInstance().SetContext(Ctrl);
            HySupportManager.GetInstance().SetContext(Ctrl);
            HyModeManager.GetInstance().DrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
            // Empties the scene, then waits up to 20 s for the deletion to finish; OpenBlock and
            // the other tests rely on starting with no models.
            Cmd.NotifyCommand(null, HyCommandType.CMD_MODEL_DELETE_ALL);
            Pump(() => HyStatusManager.GetInstance().State == HyStatusManager.HyStatusState.STATE_IDLE, 20000, "the status manager stays " + HyStatusManager.GetInstance().State);
        }

        /// <summary>
        /// Lets the UI thread handle its messages (workers' reports, paints) until done() holds.
        /// </summary>
        public static void Pump(Func<bool> done, int timeoutMs = 20000, string strWhat = "")
        {
            // done is checked before each round, so Pump returns at once if it already holds.
            // DoEvents delivers worker reports, paints and timer ticks, and the 5 ms sleep keeps
            // the loop from spinning.
            Stopwatch sw = Stopwatch.StartNew();
            while (!done())
            {
                // The failure message lists the open form types, which shows a dialog that blocked
                // progress.
                Assert.True(sw.ElapsedMilliseconds < timeoutMs, "timed out waiting on the UI " + strWhat + " " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)));
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Pumps instead of sleeping, so timers, paints and worker reports go on during the pause;
        /// for example, Wait(900) returns after about 900 ms of message handling.
        /// </summary>
        public static void Wait(int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            Pump(() => sw.ElapsedMilliseconds > ms);
        }

        /// <summary>
        /// Opens the files as File › Open does (CMD_GL_FILE_OPEN) and waits until they have
        /// dropped onto the bed.
        /// </summary>
        public static List<Hy3DPrintModel> Open(params string[] files)
        {
            // Counted first, so the wait ends when exactly files.Length models were added; for
            // example, 0 models plus 2 files waits for a count of 2.
            int n = Ctrl.Get3DView().GetPrintModels(false).Count;
            Cmd.NotifyCommand(null, HyCommandType.CMD_GL_FILE_OPEN, files);
            Pump(() => HyStatusManager.GetInstance().State == HyStatusManager.HyStatusState.STATE_IDLE
                && Ctrl.Get3DView().GetPrintModels(false).Count == n + files.Length);
            // Fixed pause after the count is reached, for the drop onto the bed that follows
            // loading.
            Wait(900);
            // Returns every model in the scene, not only the new ones; OpenBlock's Single relies
            // on Prepare having emptied it.
            return Ctrl.Get3DView().GetPrintModels(false);
        }

        /// <summary>
        /// Calls a control's protected On* event raiser, as the window system does for input.
        /// </summary>
        public static void Raise(Control c, string strMethod, EventArgs e)
        {
            // The method is looked up by the argument's exact runtime type, so a MouseEventArgs
            // selects OnMouseDown(MouseEventArgs); with no match, GetMethod gives null and Invoke
            // throws.
            typeof(Control).GetMethod(strMethod, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,
                null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        /// <summary>
        /// A left click on the 3D view where the bed point appears with the present camera.
        /// </summary>
        public static void Click(RHVector3 oWorld)
        {
            // Redraws first, so LookAt and Perspective match the present camera.
            Ctrl.Refresh();
            // OpenTK multiplies the row vector by LookAt and then Perspective, taking the world
            // point to clip space.
            OpenTK.Vector4 v = OpenTK.Vector4.Transform(new OpenTK.Vector4(oWorld.X, oWorld.Y, oWorld.Z, 1), Ctrl.LookAt * Ctrl.Perspective);
            // Dividing by W gives coordinates in -1..1, which map to pixels. x = (ndc+1)/2·width,
            // and y is flipped because screen rows grow downward. For example, ndc (0, 1) on a
            // 900-wide view lands at pixel (450, 0).
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, (int)Math.Round((v.X / v.W + 1) / 2 * Ctrl.gl.Width),
                (int)Math.Round((1 - v.Y / v.W) / 2 * Ctrl.gl.Height), 0);
            // Down and up at the same point with no move in between, which is a click.
            Raise(Ctrl.gl, "OnMouseDown", e);
            Raise(Ctrl.gl, "OnMouseUp", e);
        }

        public static void Camera(HyCommandType eView)
        {
            Cmd.NotifyCommand(null, eView);
            // Pumps 800 ms, so the view change has been applied before the caller reads the
            // camera.
            Wait(800);
        }

        /// <summary>
        /// An ASCII STL of axis-aligned boxes, each given as xmin, ymin, zmin, xmax, ymax, zmax.
        /// </summary>
        public static string Boxes(string name, params float[][] boxes)
        {
            StringBuilder sb = new StringBuilder("solid t\n");
            foreach (float[] b in boxes)
            {
                // Corner i (0..7) takes x from bit 0, y from bit 1 and z from bit 2; 0 picks the
                // min and 1 the max. For example, i = 5 (binary 101) gives (xmax, ymin, zmax).
                Func<int, float[]> v = i => new[] { b[(i & 1) * 3], b[1 + ((i >> 1) & 1) * 3], b[2 + ((i >> 2) & 1) * 3] };
                // The six faces as corner quads: {0,2,3,1} is the z-min face (bit 2 clear in all
                // four) and {4,5,7,6} the z-max face.
                int[][] quads = { new[] { 0, 2, 3, 1 }, new[] { 4, 5, 7, 6 }, new[] { 0, 1, 5, 4 }, new[] { 2, 6, 7, 3 }, new[] { 0, 4, 6, 2 }, new[] { 1, 3, 7, 5 } };
                foreach (int[] q in quads)
                {
                    // Each quad is split along its q0–q2 diagonal into two triangles, so one box
                    // gives 12 facets; the save test counts 24 for two boxes.
                    foreach (int[] tri in new[] { new[] { q[0], q[1], q[2] }, new[] { q[0], q[2], q[3] } })
                    {
                        sb.Append("facet normal 0 0 0\nouter loop\n");
                        // Invariant culture keeps '.' as the decimal separator in the vertex
                        // coordinates.
                        foreach (int i in tri) sb.AppendFormat(CultureInfo.InvariantCulture, "vertex {0} {1} {2}\n", v(i)[0], v(i)[1], v(i)[2]);
                        sb.Append("endloop\nendfacet\n");
                    }
                }
            }
            // One file per name in the temp folder; reusing a name overwrites it.
            string path = Path.Combine(Path.GetTempPath(), "t2_" + name + ".stl");
            File.WriteAllText(path, sb.Append("endsolid t\n").ToString());
            return path;
        }
    }

    public class ModelViewTests
    {
        static Hy3DPrintModel OpenBlock()
        {
            // A 20 × 10 × 10 block floating between z 5 and 15, so the test can see whether
            // opening drops it onto the bed.
            return Gui.Open(Gui.Boxes("block", new float[] { 0, 0, 5, 20, 10, 15 })).Single();
        }

        static float[] Size(Hy3DPrintModel m)
        {
            // Width, depth, height and the bounding box's zMin; a zMin of 0 means the model rests
            // on the bed.
            return new[] { m.Width, m.Depth, m.Height, (float)m.BoundingBox.zMin };
        }

        static void Near(float[] expected, float[] actual)
        {
            // Each value must agree to 2 decimal places.
            for (int i = 0; i < expected.Length; i++) Assert.Equal(expected[i], actual[i], 2);
        }

        [Fact]
        public void OpenDropsModelOntoMiddleOfBed()
        {
            Gui.Run(() =>
            {
                Hy3DPrintModel m = OpenBlock();
                // The size is unchanged, but zMin went from 5 in the file to 0.
                Near(new[] { 20f, 10f, 10f, 0f }, Size(m));
                HyPrintSettingManager p = HyPrintSettingManager.GetInstance();
                // The box's centre must sit at the platform origin plus half the print area, to
                // one decimal place.
                Assert.Equal(Gui.Ctrl.PlatformOrg.X + p.PrintAreaWidth / 2, (m.BoundingBox.xMin + m.BoundingBox.xMax) / 2, 1);
                Assert.Equal(Gui.Ctrl.PlatformOrg.Y + p.PrintAreaDepth / 2, (m.BoundingBox.yMin + m.BoundingBox.yMax) / 2, 1);
                // The new model is the only selected one, which the Delete test below relies on.
                Assert.Equal(new[] { m }, Gui.Ctrl.Get3DView().GetSelectedModels());
            });
        }

        [Fact]
        public void DeleteKeyRemovesSelectionUndoRedo()
        {
            Gui.Run(() =>
            {
                OpenBlock();
                Hy3DView v = Gui.Ctrl.Get3DView();
                // ExecuteKeyCode returns true when the key was handled; Delete removes the
                // selected block.
                Assert.True(HyShortcutManager.GetInstance().ExecuteKeyCode(Keys.None, Keys.Delete, HyShortcutManager.KeyEventType.KeyDown));
                Assert.Empty(v.GetPrintModels(false));
                // Ctrl+Z undoes the deletion and Ctrl+Y redoes it.
                HyShortcutManager.GetInstance().ExecuteKeyCode(Keys.Control, Keys.Z, HyShortcutManager.KeyEventType.KeyDown);
                Assert.Single(v.GetPrintModels(false));
                HyShortcutManager.GetInstance().ExecuteKeyCode(Keys.Control, Keys.Y, HyShortcutManager.KeyEventType.KeyDown);
                Assert.Empty(v.GetPrintModels(false));
            });
        }

        [Fact]
        public void MoveFromTransformPanelAndUndo()
        {
            Gui.Run(() =>
            {
                Hy3DPrintModel m = OpenBlock();
                double x = m.BoundingBox.xMin, y = m.BoundingBox.yMin;
                RHVector3 p = new RHVector3(m.Position);
                // Arguments are the model, the old position and the new one. A move of (+10, −5)
                // must shift the bounding box by exactly that much.
                Gui.Cmd.NotifyCommand(null, HyCommandType.CMD_MODEL_POS_XYZ, m, new RHVector3(p), new RHVector3(p.X + 10, p.Y - 5, p.Z), true);
                Assert.Equal(x + 10, m.BoundingBox.xMin, 2);
                Assert.Equal(y - 5, m.BoundingBox.yMin, 2);
                HyHistoryManager.GetInstance().DoUndo();
                Assert.Equal(x, m.BoundingBox.xMin, 2);
                // After the undo the position must equal the original RHVector3, not only the box
                // corner.
                Assert.Equal(p, m.Position);
            });
        }

        [Fact]
        public void RotateFromTransformPanelAndUndo()
        {
            Gui.Run(() =>
            {
                Hy3DPrintModel m = OpenBlock();
                // 90° about Z swaps width and depth: 20 × 10 × 10 becomes 10 × 20 × 10, still on
                // the bed.
                Gui.Cmd.NotifyCommand(null, HyCommandType.CMD_MODEL_ROTATE_XYZ, m, new RHVector3(0, 0, 0), new RHVector3(0, 0, 90), true);
                Near(new[] { 10f, 20f, 10f, 0f }, Size(m));
                // Going from (0,0,90) to (90,0,90) is expected to stand the 20 side upright: 10 ×
                // 10 × 20.
                Gui.Cmd.NotifyCommand(null, HyCommandType.CMD_MODEL_ROTATE_XYZ, m, new RHVector3(0, 0, 90), new RHVector3(90, 0, 90), true);
                Near(new[] { 10f, 10f, 20f, 0f }, Size(m));
                // Each transform is its own history step, so two undos are needed to get back to
                // 20 × 10 × 10.
                HyHistoryManager.GetInstance().DoUndo();
                HyHistoryManager.GetInstance().DoUndo();
                Near(new[] { 20f, 10f, 10f, 0f }, Size(m));
            });
        }

        [Fact]
        public void ScaleFromTransformPanelAndUndo()
        {
            Gui.Run(() =>
            {
                Hy3DPrintModel m = OpenBlock();
                // Factors (2, 1.5, 0.5) on 20 × 10 × 10 give 40 × 15 × 5, with zMin still 0.
                Gui.Cmd.NotifyCommand(null, HyCommandType.CMD_MODEL_SCALE_XYZ, m, new RHVector3(1, 1, 1), new RHVector3(2, 1.5f, 0.5f), true, false);
                Near(new[] { 40f, 15f, 5f, 0f }, Size(m));
                HyHistoryManager.GetInstance().DoUndo();
                Near(new[] { 20f, 10f, 10f, 0f }, Size(m));
            });
        }

        [Fact]
        public void CopyRequestAddsCopiesOfSameSizeApart()
        {
            Gui.Run(() =>
            {
                OpenBlock();
                // The copy count is passed as the string "2"; with the original, 3 models are
                // expected.
                Gui.Cmd.NotifyCommand(null, HyCommandType.CMD_MODEL_COPY_REQ, "2", true, false, false);
                List<Hy3DPrintModel> arr = Gui.Ctrl.Get3DView().GetPrintModels(false);
                Assert.Equal(3, arr.Count);
                foreach (Hy3DPrintModel m in arr) Near(new[] { 20f, 10f, 10f, 0f }, Size(m));
                // Each model gets a key from its rounded corner, xMin + 1000·yMin; for example,
                // (0, 0) gives 0 and (25, 0) gives 25. Three distinct keys show that no two copies
                // share a corner.
                Assert.Equal(3, arr.Select(m => Math.Round(m.BoundingBox.xMin) + 1000 * Math.Round(m.BoundingBox.yMin)).Distinct().Count());
            });
        }

        [Fact]
        public void CameraViewsAndZoomKeys()
        {
            Gui.Run(() =>
            {
                Hy3DCam c = Gui.Ctrl.GetCamera();
                Gui.Camera(HyCommandType.CMD_GL_VIEW_TOP);
                // Top looks down −Z, front along +Y and left along +X.
                Assert.Equal(-1, c.ViewDirection().Z, 2);
                Gui.Camera(HyCommandType.CMD_GL_VIEW_FRONT);
                Assert.Equal(1, c.ViewDirection().Y, 2);
                Gui.Camera(HyCommandType.CMD_GL_VIEW_LEFT);
                Assert.Equal(1, c.ViewDirection().X, 2);
                double d = c.distance;
                HyShortcutManager.GetInstance().ExecuteKeyCode(Keys.None, Keys.Add, HyShortcutManager.KeyEventType.KeyDown);
                Gui.Wait(700);
                // The zoom key must shorten the camera distance by 10 % after pumping.
                Assert.Equal(d * 0.9, c.distance, 3);
            });
        }

        [Fact]
        public void SaveWritesPrintableModelsMergedAsStl()
        {
            Gui.Run(() =>
            {
                // Two boxes, 20 × 10 × 10 and 10 × 10 × 30.
                Gui.Open(Gui.Boxes("a", new float[] { 0, 0, 0, 20, 10, 10 }), Gui.Boxes("b", new float[] { 0, 0, 0, 10, 10, 30 }));
                string strOut = Path.Combine(Path.GetTempPath(), "t2_saved.stl");
                File.Delete(strOut);
                HyStatusManager.GetInstance().DoSaveModelAsync(Gui.Ctrl, strOut);
                // The async save reports completion in a message box; the timer records its title,
                // and that ends the wait.
                Gui.Pump(() => Gui.Messages.Count > 0);
                Gui.Cmd.NotifyCommand(null, HyCommandType.CMD_MODEL_DELETE_ALL);
                Hy3DPrintModel m = Gui.Open(strOut).Single();
                // Read back as one model holding both boxes: 12 triangles each, and the height of
                // the taller box.
                Assert.Equal(12 * 2, m.Mesh.GetTotalFace());
                Assert.Equal(30, m.Height, 2);
            });
        }

        [Fact]
        public void SaveIntoMissingFolderShowsTheErrorAndFreesTheWorker()
        {
            Gui.Run(() =>
            {
                Gui.Open(Gui.Boxes("e", new float[] { 0, 0, 0, 10, 10, 10 }));
                // The folder t2_missing is never created, so the save must report an error and
                // leave the status idle again.
                HyStatusManager.GetInstance().DoSaveModelAsync(Gui.Ctrl, Path.Combine(Path.GetTempPath(), "t2_missing", "saved.stl"));
                Gui.Pump(() => Gui.Messages.Count > 0 && HyStatusManager.GetInstance().State == HyStatusManager.HyStatusState.STATE_IDLE, 10000, "for the error message");
            });
        }

        [Fact]
        public void ReleaseOverEmptyBedAfterClickOnModelGoesToNoModel()
        {
            Gui.Run(() =>
            {
                Hy3DPrintModel m = Gui.Open(Gui.Boxes("up", new float[] { 0, 0, 0, 20, 20, 10 })).Single();
                int nUps = 0;
                m.EventBtnUp += (s, e) => { nUps++; return false; };
                // Clicks 3 mm in from the block's corner on its top face, which must reach the
                // model's button-up handler once.
                Gui.Click(new RHVector3((float)m.BoundingBox.xMin + 3, (float)m.BoundingBox.yMin + 3, (float)m.BoundingBox.zMax));
                Assert.Equal(1, nUps);
                // A click on the bed 40 mm past the block must not raise the handler again.
                Gui.Click(new RHVector3((float)m.BoundingBox.xMax + 40, (float)m.BoundingBox.yMax + 40, 0));
                Assert.Equal(1, nUps);
            });
        }
    }
}
