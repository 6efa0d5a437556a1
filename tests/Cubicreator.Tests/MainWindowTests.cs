using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cubicreator.Engine3D;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.Engine3D.Model3D.ModelTemplate3D;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.UICore;
using Cubicreator.UIs;
using Cubicreator.UIs.UIComponents;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Cubicreator.Tests
{
    public class MainWindowTests
    {
        static readonly string s_Layout = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Cubicreator 2.5", "Option", "DockPanel.config");

        /// <summary>
        /// Starts the main window as Program.DoStartup does (constructed, shown, its Load handler
        /// run), opens a model file as a second copy hands it over (CMD_GL_FILE_OPEN), runs the body,
        /// closes it as the user does and hands the shared singletons back to the Gui fixture.
        /// A file given as the argument loads while Load still runs, and that crashed natively in the
        /// loading worker about once in ten runs here: so the file comes once the window is up.
        /// </summary>
        internal static void Start(Action<CubiCreatorMainWindow, DockPanel, Hy3DControl> body)
        {
            string strFile = Gui.Boxes("start", new float[] { 0, 0, 0, 10, 20, 30 });
            Gui.Run(() =>
            {
                HyFormEditorManager oEditors = HyFormEditorManager.GetInstance();
                IToolBarInterface oToolBar = HyToolBarManager.GetInstance().GetToolBarImplement();
                // The program starts with no model view or toolbar registered: the window's own register.
                oEditors.UnregisterEditor("frmModelView");
                oEditors.UnregisterEditor("HyToolStrip");
                // The window's editors are listed after the rest in the window's order (the view handles a
                // selection before the explorer), not in the slots the two left, as a new list does.
                FieldInfo oDicField = typeof(HyFormEditorManager).GetField("m_DicEditors", BindingFlags.Instance | BindingFlags.NonPublic);
                oDicField.SetValue(oEditors, new Dictionary<string, IHyFormEditor>((Dictionary<string, IHyFormEditor>)oDicField.GetValue(oEditors)));
                // The Output window's trace writer, never shown, has no handle to hand lines to:
                // tracing stays off from the start, as the window's Load sets it, and the writer goes after.
                System.Diagnostics.TraceLevel eLevel = HyTrace.GetLevel();
                HyTrace.SetLevel(System.Diagnostics.TraceLevel.Off);
                List<HyFrmOutput.HyStringWriter> arrListeners = (List<HyFrmOutput.HyStringWriter>)typeof(HyTrace).GetField("m_Listeners", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                int nListeners = arrListeners.Count;
                // A second GL view built at once beside the fixture's new one crashed natively at times.
                Gui.Wait(1000);
                CubiCreatorMainWindow w = new CubiCreatorMainWindow(new string[0]);
                try
                {
                    w.Show();
                    Gui.Pump(() => w.Opacity >= 1.0, 10000, "fade-in");
                    Hy3DControl oCtrl = (Hy3DControl)HyModeManager.GetInstance().GetContext();
                    Gui.Wait(500);
                    HyCommandManager.GetInstance().NotifyCommand(w, HyCommandType.CMD_GL_FILE_OPEN, new[] { strFile });
                    Gui.Pump(() => HyStatusManager.GetInstance().State == HyStatusManager.HyStatusState.STATE_IDLE && oCtrl.Get3DView().GetPrintModels(false).Count == 1);
                    body(w, w.Controls.OfType<DockPanel>().Single(), oCtrl);
                }
                finally
                {
                    HyCommandManager oPump = HyCommandManager.GetInstance();
                    w.Close();
                    // The pump finishes what it was doing (the start's printer port check) before it goes.
                    System.Threading.Thread oPumpThread = (System.Threading.Thread)typeof(HyCommandManager).GetField("m_MessageThread", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oPump);
                    Gui.Pump(() => !oPumpThread.IsAlive, 20000, "command pump end");
                    List<Form> arrOwned = w.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Where(f => typeof(Form).IsAssignableFrom(f.FieldType)).Select(f => (Form)f.GetValue(w)).ToList();
                    w.Dispose();
                    arrOwned.ForEach(f => f.Dispose());
                    // The window's forms leave the editor list, the fixture's view and toolbar take back
                    // the head of it in the window's order (the view handles a selection change before the
                    // toolbar counts it) and the toolbar manager; the command pump and the printer link
                    // the close released are made anew, as a running program has them.
                    Dictionary<string, IHyFormEditor> dic = new Dictionary<string, IHyFormEditor> { { "frmModelView", Gui.View }, { "HyToolStrip", Gui.Strip } };
                    foreach (KeyValuePair<string, IHyFormEditor> e in (Dictionary<string, IHyFormEditor>)oDicField.GetValue(oEditors))
                    {
                        if (!dic.ContainsKey(e.Key) && !(e.Value is Control && ((Control)e.Value).IsDisposed)) dic.Add(e.Key, e.Value);
                    }
                    oDicField.SetValue(oEditors, dic);
                    HyToolBarManager.GetInstance().SetToolBarImplement(oToolBar);
                    // The editors' and modes' 3D view is the fixture's again: the window's one is gone.
                    HyFormEditorManager.GetInstance().SetContext(Gui.Ctrl);
                    HyModeManager.GetInstance().SetContext(Gui.Ctrl);
                    typeof(HyCommandManager).GetField("m_Instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                    HyUSBSerialPrint.GetInstance();
                    lock (arrListeners) arrListeners.RemoveRange(nListeners, arrListeners.Count - nListeners);
                    HyTrace.SetLevel(eLevel);
                }
            });
        }

        [Fact]
        public void StartShowsToolbarMenusAndDockedViewOpensFileAndCloseSavesLayout()
        {
            File.Delete(s_Layout);
            Start((w, dock, oCtrl) =>
            {
                HyFrmModelView oView = dock.Documents.OfType<HyFrmModelView>().Single();
                Assert.Equal(DockState.Document, oView.DockState);
                Assert.Same(w.Controls.OfType<HyToolStrip>().Single(), HyFormEditorManager.GetInstance().GetEditor("HyToolStrip"));
                Assert.NotNull(HyToolBarManager.GetInstance().FindButton(HyButtonAction.FILE_OPEN));
                ToolStripItem oMenu = (ToolStripItem)HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_MODEL_LIST.ToString());
                while (oMenu.OwnerItem != null) oMenu = oMenu.OwnerItem;
                Assert.Same(w, oMenu.Owner.FindForm());
                Assert.Same(oView.Controls.OfType<Hy3DControl>().Single(), oCtrl);
                Assert.Equal(30, oCtrl.Get3DView().GetPrintModels(false).Single().Height, 2);
            });
            Assert.Contains("HyFrmModelView", File.ReadAllText(s_Layout));
        }

        static void ClickMenu(Enum eItem)
        {
            ((ToolStripItem)HyToolBarManager.GetInstance().FindTextMenuItem(eItem.ToString())).PerformClick();
        }

        [Fact]
        public void LayoutSavedOnCloseIsRestoredAtNextStart()
        {
            File.Delete(s_Layout);
            Start((w, dock, oCtrl) =>
            {
                ClickMenu(HyTextMenuFile.FILE_MODEL_LIST);
                dock.Contents.OfType<HyFrmModelList>().Single().DockState = DockState.DockRight;
                ClickMenu(HyTextMenuEdit.EDIT_LAYERCONTROL);
                dock.Contents.OfType<HyFrmLayerControl>().Single().DockState = DockState.DockLeft;
            });
            Start((w, dock, oCtrl) =>
            {
                Assert.Equal(DockState.Document, dock.Contents.OfType<HyFrmModelView>().Single().DockState);
                Assert.Equal(DockState.DockRight, dock.Contents.OfType<HyFrmModelList>().Single().DockState);
                Assert.True(((ToolStripMenuItem)HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_MODEL_LIST.ToString())).Checked);
                HyFrmLayerControl oLayer = dock.Contents.OfType<HyFrmLayerControl>().Single();
                Assert.True(oLayer.IsHidden);
                ClickMenu(HyTextMenuEdit.EDIT_LAYERCONTROL);
                Assert.Equal(DockState.DockLeft, oLayer.DockState);
            });
        }

        [Fact]
        public void BackSpaceTypedInExplorerFieldLeavesModel()
        {
            File.Delete(s_Layout);
            Start((w, dock, oCtrl) =>
            {
                ClickMenu(HyTextMenuFile.FILE_MODEL_LIST);
                Control oField = dock.Contents.OfType<HyFrmModelList>().Single().Controls.Find("udPosition_X", true).Single();
                TextBox oText = oField.Controls.OfType<TextBox>().Single();
                // The key comes to the field's text box as the window system hands it over.
                object[] arrMsg = { Message.Create(oText.Handle, 0x100, (IntPtr)Keys.Back, IntPtr.Zero) };
                typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oText, arrMsg);
                Assert.Single(oCtrl.Get3DView().GetPrintModels(false));
            });
        }

        [Fact]
        public void PrintHistoryOpensFromMenuAndRegistersItselfWhenShown()
        {
            Start((w, dock, oCtrl) =>
            {
                // File > Print History: the main window's handler shows the window while the editors
                // are walked, and the window registers itself when shown.
                ClickMenu(HyTextMenuFile.FILE_PRINT_HISTORY);
                HyFrmPrintHistory oHistory = (HyFrmPrintHistory)HyFormEditorManager.GetInstance().GetEditor("HyFrmPrintHistory");
                Assert.True(oHistory.Visible);
                oHistory.Close();
            });
        }

        [Fact]
        public void PositionChangedInExplorerOpenedOnLoadedModelMovesModel()
        {
            File.Delete(s_Layout);
            Start((w, dock, oCtrl) =>
            {
                var oModel = oCtrl.Get3DView().GetPrintModels(false).Single();
                float fX = oModel.Position.X;
                ClickMenu(HyTextMenuFile.FILE_MODEL_LIST);
                NumericUpDown oField = (NumericUpDown)dock.Contents.OfType<HyFrmModelList>().Single().Controls.Find("udPosition_X", true).Single();
                Assert.Equal(fX, (float)oField.Value, 2);
                oField.UpButton();
                Assert.Equal(fX + 1, oModel.Position.X, 2);
            });
        }

        [Fact]
        public void PastedCopyHasOwnRowInExplorerAndPositionFieldMovesOnlyIt()
        {
            File.Delete(s_Layout);
            Start((w, dock, oCtrl) =>
            {
                ClickMenu(HyTextMenuFile.FILE_MODEL_LIST);
                HyFrmModelList oList = dock.Contents.OfType<HyFrmModelList>().Single();
                HyShortcutManager.GetInstance().ExecuteKeyCode(Keys.Control, Keys.C, HyShortcutManager.KeyEventType.KeyDown);
                HyShortcutManager.GetInstance().ExecuteKeyCode(Keys.Control, Keys.V, HyShortcutManager.KeyEventType.KeyDown);
                List<Engine3D.Model3D.Hy3DPrintModel> arrModels = oCtrl.Get3DView().GetPrintModels(false);
                TreeView oTree = (TreeView)oList.Controls.Find("m_ModelListView", true).Single();
                Assert.Equal(arrModels, oTree.Nodes.Cast<TreeNode>().Select(n => n.Tag));
                Assert.Equal(new[] { "t2_start.stl", "t2_start.stl (2)" }, oTree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                // The copy, selected by the paste, takes X = 160 as typed; the original stays.
                float fX = arrModels[0].Position.X;
                ((NumericUpDown)oList.Controls.Find("udPosition_X", true).Single()).Value = 160;
                Assert.Equal(fX, arrModels[0].Position.X, 2);
                Assert.Equal(160, arrModels[1].Position.X, 2);
            });
        }

        [Fact]
        public void PedestalOfModelSelectedAgainChangesAndGoesFromExplorer()
        {
            File.Delete(s_Layout);
            Start((w, dock, oCtrl) =>
            {
                Hy3DView oView = oCtrl.Get3DView();
                Hy3DPrintModel oModel = oView.GetPrintModels(false).Single();
                float fZ = oModel.Position.Z;
                HyCommandManager.GetInstance().NotifyCommand(w, HyCommandType.CMD_GL_FILE_OPEN, new[] { Gui.Boxes("other", new float[] { 0, 0, 0, 10, 10, 10 }) });
                Gui.Pump(() => HyStatusManager.GetInstance().State == HyStatusManager.HyStatusState.STATE_IDLE && oView.GetPrintModels(false).Count == 2);
                // A model's row chosen in Models, as the list sends it.
                Action<Hy3DPrintModel> Select = m => HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_MODEL_SELECT, oView, oView.GetSelectedModels(), new List<Hy3DPrintModel> { m }, false);
                ClickMenu(HyTextMenuFile.FILE_MODEL_LIST);
                HyFrmModelList oList = dock.Contents.OfType<HyFrmModelList>().Single();
                CheckBox oSection = (CheckBox)oList.Controls.Find("chkPreviewPedestal", true).Single();
                CheckBox oUse = (CheckBox)oList.Controls.Find("chkPedestalUse", true).Single();
                oSection.Checked = true;
                try
                {
                    Select(oModel);
                    oUse.Checked = true;
                    Select(oView.GetPrintModels(false).Single(m => m != oModel));
                    Select(oModel);
                    Assert.True(oUse.Checked);
                    Hy3DPedestal oStage = oModel.GetChildList().OfType<Hy3DPedestal>().Single();
                    oUse.Parent.Controls.OfType<ComboBox>().Single().SelectedIndex = (int)HyStageType.HY_STAGE_TYPE_OCTAGON;
                    Assert.Equal(8, oStage.PolygonCount);
                    oUse.Parent.Controls.OfType<NumericUpDown>().Last().Value = 6;
                    Assert.Equal(fZ + 6, oModel.Position.Z, 2);
                    oUse.Checked = false;
                    Assert.Empty(oModel.GetChildList().OfType<Hy3DPedestal>());
                    Assert.Equal(fZ, oModel.Position.Z, 2);
                    Assert.False(oUse.Checked);
                }
                finally
                {
                    oSection.Checked = false;
                }
            });
        }

        [Fact]
        public void LayerControlAndPrintingStatusShowAndHideFromMenus()
        {
            File.Delete(s_Layout);
            Start((w, dock, oCtrl) =>
            {
                HyFrmLayerControl oLayer = dock.Contents.OfType<HyFrmLayerControl>().Single();
                ClickMenu(HyTextMenuEdit.EDIT_LAYERCONTROL);
                Assert.Equal(DockState.DockRight, oLayer.DockState);
                ClickMenu(HyTextMenuEdit.EDIT_LAYERCONTROL);
                Assert.True(oLayer.IsHidden);
                ClickMenu(HyTextMenuPrint.PRINT_STATUS);
                HyFrmPrintingStatus oStatus = dock.Contents.OfType<HyFrmPrintingStatus>().Single();
                Assert.False(oStatus.IsHidden);
                Assert.Equal(HyPrintSettingManager.GetInstance().LeftExtruder_Temp, oStatus.m_nExtruderTemp);
                ClickMenu(HyTextMenuPrint.PRINT_STATUS);
                Assert.True(oStatus.IsHidden);
                HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_PRINT_STATUS_UPDATE, true);
                Assert.False(oStatus.IsHidden);
                HyCommandManager.GetInstance().NotifyCommand(null, HyCommandType.CMD_COMM_PRINTING_STOPPED);
                Assert.True(oStatus.IsHidden);
            });
        }

        [Fact]
        public void LayerEntryKeepsItsHeightWhenTheThicknessIsRegenerated()
        {
            Gui.Run(() =>
            {
                HyLayerControlManager m = HyLayerControlManager.GetInstance();
                float fThickness = HyPrintSettingManager.GetInstance().LayerThickness;
                m.SetData(7, HyLayerControlType.HY_LAYER_CONTROL_TYPE_PAUSE, 1);
                try
                {
                    HyLayerControlGroupData g = m.Single(x => x.LayerIndex == 7);
                    g.GenerateThickness(fThickness);
                    Assert.Equal(7, g.LayerIndex);
                    // Half the thickness: twice as many layers above the first one.
                    g.GenerateThickness(fThickness / 2);
                    Assert.Equal(13, g.LayerIndex);
                }
                finally
                {
                    m.Clear();
                }
            });
        }
    }
}
