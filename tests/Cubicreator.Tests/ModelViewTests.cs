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
        static Control s_Invoker;
        static Form s_ToolHost;
        public static HyToolStrip Strip;
        public static HyFrmModelView View;
        public static Hy3DControl Ctrl;
        static IToolBarInterface s_ToolBar;

        public static HyCommandManager Cmd { get { return HyCommandManager.GetInstance(); } }

        /// <summary>
        /// Runs the body on the UI thread with the scene emptied and the shared singletons
        /// pointed at this fixture's toolbar and view (other test classes may have set others).
        /// </summary>
        public static void Run(Action body)
        {
            lock (typeof(Gui))
            {
                if (s_Invoker == null)
                {
                    ManualResetEvent ready = new ManualResetEvent(false);
                    Thread t = new Thread(() =>
                    {
                        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                        s_Invoker = new Control();
                        s_Invoker.CreateControl();
                        IntPtr h = s_Invoker.Handle;
                        ready.Set();
                        Application.Run();
                    });
                    t.IsBackground = true;
                    t.SetApartmentState(ApartmentState.STA);
                    t.Start();
                    ready.WaitOne();
                }
            }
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
            if (View == null)
            {
                s_ToolHost = new Form { Width = 1000, Height = 200 };
                Strip = new HyToolStrip { Dock = DockStyle.Top };
                s_ToolHost.Controls.Add(Strip);
                s_ToolHost.Controls.Add(new HyFloatingPanel { Visible = false });
                s_ToolBar = HyToolBarManager.GetInstance().GetToolBarImplement();
                s_ToolHost.Show();
                View = new HyFrmModelView { Width = 900, Height = 700 };
                View.Show();
                Ctrl = View.Controls.OfType<Hy3DControl>().Single();
            }
            HyToolBarManager.GetInstance().SetToolBarImplement(s_ToolBar);
            HyFormEditorManager oEditors = HyFormEditorManager.GetInstance();
            oEditors.UnregisterEditor("frmModelView");
            oEditors.UnregisterEditor("HyToolStrip");
            View.RegisterEditor();
            Strip.RegisterEditor();
            oEditors.SetContext(Ctrl);
            HyModeManager.GetInstance().SetContext(Ctrl);
            HyStageManager.GetInstance().SetContext(Ctrl);
            HySupportManager.GetInstance().SetContext(Ctrl);
            HyModeManager.GetInstance().DrawMode = Hy3DDrawMode.DRAW_MODE_MODEL;
            Cmd.NotifyCommand(null, HyCommandType.CMD_MODEL_DELETE_ALL);
            Pump(() => HyStatusManager.GetInstance().State == HyStatusManager.HyStatusState.STATE_IDLE);
        }

        /// <summary>
        /// Lets the UI thread handle its messages (workers' reports, paints) until done() holds.
        /// </summary>
        public static void Pump(Func<bool> done, int timeoutMs = 20000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(sw.ElapsedMilliseconds < timeoutMs, "timed out waiting on the UI");
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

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
            int n = Ctrl.Get3DView().GetPrintModels(false).Count;
            Cmd.NotifyCommand(null, HyCommandType.CMD_GL_FILE_OPEN, files);
            Pump(() => HyStatusManager.GetInstance().State == HyStatusManager.HyStatusState.STATE_IDLE
                && Ctrl.Get3DView().GetPrintModels(false).Count == n + files.Length);
            Wait(900);
            return Ctrl.Get3DView().GetPrintModels(false);
        }

        /// <summary>
        /// An ASCII STL of axis-aligned boxes, each given as xmin, ymin, zmin, xmax, ymax, zmax.
        /// </summary>
        public static string Boxes(string name, params float[][] boxes)
        {
            StringBuilder sb = new StringBuilder("solid t\n");
            foreach (float[] b in boxes)
            {
                Func<int, float[]> v = i => new[] { b[(i & 1) * 3], b[1 + ((i >> 1) & 1) * 3], b[2 + ((i >> 2) & 1) * 3] };
                int[][] quads = { new[] { 0, 2, 3, 1 }, new[] { 4, 5, 7, 6 }, new[] { 0, 1, 5, 4 }, new[] { 2, 6, 7, 3 }, new[] { 0, 4, 6, 2 }, new[] { 1, 3, 7, 5 } };
                foreach (int[] q in quads)
                {
                    foreach (int[] tri in new[] { new[] { q[0], q[1], q[2] }, new[] { q[0], q[2], q[3] } })
                    {
                        sb.Append("facet normal 0 0 0\nouter loop\n");
                        foreach (int i in tri) sb.AppendFormat(CultureInfo.InvariantCulture, "vertex {0} {1} {2}\n", v(i)[0], v(i)[1], v(i)[2]);
                        sb.Append("endloop\nendfacet\n");
                    }
                }
            }
            string path = Path.Combine(Path.GetTempPath(), "t2_" + name + ".stl");
            File.WriteAllText(path, sb.Append("endsolid t\n").ToString());
            return path;
        }
    }

    public class ModelViewTests
    {
        [Fact]
        public void OpenDropsModelOntoBed()
        {
            Gui.Run(() =>
            {
                List<Hy3DPrintModel> models = Gui.Open(Gui.Boxes("cube", new float[] { 0, 0, 5, 20, 10, 15 }));
                Hy3DPrintModel m = models.Single();
                RHBoundingBox b = m.BoundingBox;
                Console.WriteLine("bb {0} {1} {2} {3} {4} {5} pos {6} {7} {8}", b.xMin, b.yMin, b.zMin, b.xMax, b.yMax, b.zMax, m.Position.X, m.Position.Y, m.Position.Z);
                Assert.Equal(0, b.zMin, 2);
                Assert.Equal(20, b.xMax - b.xMin, 2);
            });
        }
    }
}
