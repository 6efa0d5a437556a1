/*
 * xUnit tests, each run inside Gui.Run, that check the toolbar manager's button and text-menu
 * lookups, the enabling of edit controls as models are selected and deselected, the caption colour
 * of a toggled button, and how HyListView fills print history rows from a DataTable and reports
 * sort order from header clicks.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cubicreator.UICore;
using Cubicreator.UIs.UIComponents;
using Cubicreator.ThirdParty.Platform;
using Xunit;

namespace Cubicreator.Tests
{
    public class ToolbarTests
    {
        [Fact]
        public void ButtonsAndTextMenuItemsAreFoundByName()
        {
            Gui.Run(() =>
            {
                HyToolBarManager m = HyToolBarManager.GetInstance();
                // Each looked-up button must report the same action it was found by.
                foreach (HyButtonAction a in new[] { HyButtonAction.FILE_OPEN, HyButtonAction.EDIT_UNDO, HyButtonAction.EDIT_DELETE, HyButtonAction.CAMERA_ZOOM, HyButtonAction.PRINT_START })
                {
                    Assert.Equal(a, ((HyButton)m.FindButton(a)).ButtonAction);
                }
                foreach (Type t in new[] { typeof(HyTextMenuFile), typeof(HyTextMenuEdit), typeof(HyTextMenuView) })
                {
                    // Enum names containing SEPARATOR are skipped; every other name must find a
                    // menu item whose Name equals it.
                    foreach (string s in Enum.GetNames(t).Where(s => !s.Contains("SEPARATOR")))
                    {
                        Assert.Equal(s, ((ToolStripItem)m.FindTextMenuItem(s)).Name);
                    }
                }
            });
        }

        [Fact]
        public void SelectionEnablesEditButtonsAndMenus()
        {
            Gui.Run(() =>
            {
                // After a model is opened the edit controls must be enabled, so EditState(true) is
                // checked before any explicit selection command.
                Gui.Open(Gui.Boxes("tb", new float[] { 0, 0, 0, 10, 10, 10 }));
                EditState(true);
                var v = Gui.Ctrl.Get3DView();
                // Deselecting must disable both buttons and menu items; the select command that
                // follows must enable them again.
                Gui.Cmd.NotifyCommand(null, HyCommandType.CMD_MODEL_DESELECT, v, v.GetSelectedModels());
                EditState(false);
                Gui.Cmd.NotifyCommand(null, HyCommandType.CMD_MODEL_SELECT, v, v.GetSelectedModels(), v.GetPrintModels(false), false);
                EditState(true);
            });
        }

        [Fact]
        public void ToggledButtonCaptionTakesTheToggleColour()
        {
            Gui.Run(() =>
            {
                HyButtonToggle b = (HyButtonToggle)HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_LAYERCONTROL);
                // The caption node is read from the non-public m_TextNode field of HyButtonEx by
                // reflection so its font colour can be checked.
                HyText oCaption = (HyText)typeof(HyButtonEx).GetField("m_TextNode", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(b);
                // Enable, Toggle and ImageToggle are saved here and restored in the finally block
                // whether or not the assertion passes.
                bool bEnable = b.Enable, bToggle = b.Toggle;
                System.Drawing.Bitmap oImage = b.ImageToggle;
                try
                {
                    b.Enable = true;
                    b.ImageToggle = null;
                    b.Toggle = true;
                    // The caption colour is checked after rendering into a throwaway 100x100
                    // bitmap.
                    using (Bitmap oBitmap = new Bitmap(100, 100)) b.RenderNode(oBitmap);
                    Assert.Equal(Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.TOOL_BAR_FONT_TOGGLE_COLOR, oCaption.FontColor);
                }
                finally
                {
                    b.Enable = bEnable;
                    b.Toggle = bToggle;
                    b.ImageToggle = oImage;
                }
            });
        }

        /// <summary>
        /// The menu item is found by the action's enum name, so a delete, copy or save-model menu
        /// item named differently from its action would fail this check.
        /// </summary>
        static void EditState(bool bEnabled)
        {
            HyToolBarManager m = HyToolBarManager.GetInstance();
            foreach (HyButtonAction a in new[] { HyButtonAction.EDIT_DELETE, HyButtonAction.EDIT_COPY, HyButtonAction.FILE_SAVE_MODEL })
            {
                Assert.Equal(bEnabled, ((HyButton)m.FindButton(a)).Enable);
                Assert.Equal(bEnabled, ((ToolStripItem)m.FindTextMenuItem(a.ToString())).Enabled);
            }
        }

        [Fact]
        public void PrintHistoryListFillsFromTableAndDateHeaderTogglesOrder()
        {
            Gui.Run(() =>
            {
                DataTable dt = new DataTable();
                foreach (string c in new[] { "idx", "PrintImage", "ModelName", "LeftExtruderMaterial", "UseRaft", "PlatfromAdhesion", "UseSupport", "LayerThickness", "MaterialCostLength", "MaterialCostWeight", "ElapsedTime", "PrintDate" })
                {
                    // Only PrintImage is typed byte[]; the other columns take any object.
                    dt.Columns.Add(c, c == "PrintImage" ? typeof(byte[]) : typeof(object));
                }
                // A 4x4 bitmap is encoded to bytes through ImageConverter to fill the image
                // column.
                byte[] arrImage = (byte[])new ImageConverter().ConvertTo(new Bitmap(4, 4), typeof(byte[]));
                dt.Rows.Add(7, arrImage, "newer", "PLA", 1, "Raft", 1, 0.2f, 3.456f, 10.2f, "01:30:00", new DateTime(2024, 5, 2, 9, 15, 0));
                dt.Rows.Add(3, arrImage, "older", "ABS", 0, "", 0, 0.1f, 1f, 2f, "00:05:00", new DateTime(2023, 1, 1, 0, 0, 0));

                using (Form f = new Form())
                {
                    HyListView l = new HyListView();
                    f.Controls.Add(l);
                    l.LoadRowDataItemFromDataTable(dt);
                    ListView.ListViewItemCollection items = l.InnerListView.Items;
                    // Item tags hold idx in table order, 7 then 3, so loading does not reorder
                    // rows.
                    Assert.Equal(new object[] { 7, 3 }, items.Cast<ListViewItem>().Select(i => i.Tag));
                    // Name, a blank line, then material, adhesion and the support flag, then layer
                    // thickness 0.2 formatted as 0.20mm.
                    Assert.Equal("newer\r\n\r\nPLA,Raft, support\r\nlayer height:0.20mm", ((ListViewItemData)items[0].SubItems[2].Tag).m_Data);
                    // Elapsed time 01:30:00 is shown as hours and minutes only.
                    Assert.Equal("01:30", ((ListViewItemData)items[0].SubItems[4].Tag).m_Data);
                    // PrintDate is split into a date line and a time line.
                    Assert.Equal("2023-01-01\r\n00:00", ((ListViewItemData)items[1].SubItems[5].Tag).m_Data);

                    SortingOrder? eOrder = null;
                    l.ColumnHeaderClicked += (s, e) => eOrder = e.SortingOrder;
                    // The header is taken to be the child control other than the inner list view.
                    Control oHeader = l.Controls.Cast<Control>().First(c => c != l.InnerListView);
                    // The click point is 20 pixels in from the list's right edge, which is
                    // expected to hit the date column header.
                    MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, l.Width - 20, 5, 0);
                    // The first click must report Ascending and the second Descending.
                    Gui.Raise(oHeader, "OnMouseUp", click);
                    Assert.Equal(SortingOrder.Ascending, eOrder);
                    Gui.Raise(oHeader, "OnMouseUp", click);
                    Assert.Equal(SortingOrder.Descending, eOrder);
                }
            });
        }
    }
}
