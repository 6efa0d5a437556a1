/*
 * Builds and runs the application's top text menu bar: one WinForms MenuStrip whose top-level
 * menus and drop-down items are generated from enum values. Each item's Tag holds its enum value
 * and its Name holds the enum member's name. Clicks go to one dispatcher that branches on the
 * runtime type name of the Tag. Most branches forward a command to HyCommandManager; others flip
 * toolbar toggle buttons or call the printer, history or form managers directly. Lookup by item
 * name drives the check-mark groups, the mode-based enabling in Enable_TextMenu and the
 * recent-files submenu, which is kept in memory, mirrored to an INI file and rebuilt whenever the
 * list changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Velvovik.WinFormsUI.Profile;
using Cubicreator.UIs.UIComponents;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.Properties;
using Cubicreator.ThirdParty.Util;
using System.Drawing.Drawing2D;
using System.IO;

namespace Cubicreator.UICore
{
    /// <summary>
    /// Owns the text menu strip and its recent-files list. All work happens on the UI thread
    /// through event handlers and through calls from other managers holding this instance.
    /// </summary>
    public class HyTextMenuContent
    {
        /// <summary>
        /// The single strip this class builds. Every lookup, enable change and check-mark change
        /// goes through its Items collection and one level of drop-down children.
        /// </summary>
        private MenuStrip m_MenuStrip = new MenuStrip();
        /// <summary>
        /// Recent file paths, most recent first. The in-memory copy of the INI keys "1" to "n" in
        /// section "recent". AddRecentFile caps it at 10 entries.
        /// </summary>
        List<string> m_RecentFiles = new List<string>();
        /// <summary>
        /// INI file under the user's Personal (Documents) folder. Its "recent" section holds a
        /// "cnt" key plus numbered keys starting at "1", one per path.
        /// </summary>
        private string PATH_RECENT = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Cubicreator 2.5\\Option\\hm.ini";

        /// <summary>
        /// Builds the whole menu and attaches it to the given toolbar panel at once, so the strip
        /// is usable as soon as the constructor returns.
        /// </summary>
        internal HyTextMenuContent(HyToolStrip oPanel)
        {
            InitializeContent(oPanel);
        }
        /// <summary>
        /// Creates the top-level menus, fills each drop-down from its enum, loads recent files into
        /// the FILE_RECENT submenu, then applies the font and adds the strip to the panel.
        /// </summary>
        private void InitializeContent(HyToolStrip oPanel)
        {
            // AutoSize is turned off so that the fixed theme height set next is kept instead of
            // being recalculated from the font.
            m_MenuStrip.AutoSize = false;
            m_MenuStrip.Height = HyMiretoConstant.Theme.TEXT_MENU_HEIGHT;
            // Replaces the default background with the theme's vertical gradient; see
            // HyTextMenuContent_Paint.
            m_MenuStrip.Paint += new PaintEventHandler(HyTextMenuContent_Paint);
            m_MenuStrip.Dock = DockStyle.Top;
            m_MenuStrip.Name = "m_MenuStrip";

            // Each integer from 0 up to HELP is turned into an enum value. An integer with no
            // named member would still produce a value whose ToString is just the number, so the
            // top-level enum members are expected to run contiguously from 0 with HELP last.
            for (int i = 0; i <= (int)HyTextMenuItem.HELP; ++i)
            {
                HyTextMenuItem eTextMenuItem = (HyTextMenuItem)Enum.ToObject(typeof(HyTextMenuItem), i);
                // The visible text comes from the language manager, keyed by the enum member name.
                // The same name is stored as Name, so UpdateLanguage can later fetch the text
                // again and FindItems can locate the item.
                ToolStripMenuItem tsMainMenu = new ToolStripMenuItem(HyLanguageManager.GetInstance().GetText(eTextMenuItem.ToString()));
                tsMainMenu.Name = eTextMenuItem.ToString();
                // Only the first top-level menu gets a zero left margin. Every later one is spaced
                // by the theme margin, for example FILE at 0 and EDIT at TEXT_MENU_MARGIN.
                tsMainMenu.Margin = new Padding(i > 0 ? HyMiretoConstant.Theme.TEXT_MENU_MARGIN : 0, 0, 0, 0);
                // Top-level items also get the shared click handler. Their Tag type is
                // HyTextMenuItem, which matches none of tsMenu_Click's branches, so a click on the
                // menu title itself does nothing beyond opening the drop-down.
                tsMainMenu.Click += new EventHandler(tsMenu_Click);
                // Drop-down open and close swap the title's text color, so an open menu shows
                // black text and a closed one returns to the theme color.
                tsMainMenu.DropDownOpening += new EventHandler(OnDropDownOpening);
                tsMainMenu.DropDownClosed += new EventHandler(OnDropDownClosed);
                // The enum value kept in Tag is what tsMenu_Click and SetCheckedStatus switch on.
                // Without it those handlers would throw on the Tag.GetType() call.
                tsMainMenu.Tag = eTextMenuItem;
                tsMainMenu.BackColor = Color.Transparent;

                // Each top-level menu fills its drop-down from its own enum, looping from 0 up to
                // a fixed last member of that enum.
                switch (eTextMenuItem)
                {
                    case HyTextMenuItem.FILE:
                        // File entries run from value 0 to FILE_END. Members whose name contains
                        // "SEPARATOR" become divider lines instead of items.
                        for (int j = 0; j <= (int)HyTextMenuFile.FILE_END; ++j)
                        {
                            HyTextMenuFile eTextMenu_File = (HyTextMenuFile)Enum.ToObject(typeof(HyTextMenuFile), j);
                            // A separator gets no Name, Tag or click handler. FindItems therefore
                            // never returns it, and UpdateLanguage skips it through its type
                            // check.
                            if (-1 != eTextMenu_File.ToString().IndexOf("SEPARATOR"))
                            {
                                ToolStripSeparator separator = new ToolStripSeparator();
                                tsMainMenu.DropDownItems.Add(separator);
                            }
                            else
                            {
                                ToolStripMenuItem tsSubMenu_File = new ToolStripMenuItem(HyLanguageManager.GetInstance().GetText(eTextMenu_File.ToString()));
                                tsSubMenu_File.Click += new EventHandler(tsMenu_Click);
                                tsSubMenu_File.Tag = eTextMenu_File;
                                tsSubMenu_File.Name = eTextMenu_File.ToString();
                                // The save entry starts disabled. Of the modes in Enable_TextMenu,
                                // only disabling calls touch it.
                                tsSubMenu_File.Enabled = eTextMenu_File == HyTextMenuFile.FILE_SAVE_MODEL ? false : true;
                                tsMainMenu.DropDownItems.Add(tsSubMenu_File);
                            }
                        }
                        break;
                    case HyTextMenuItem.EDIT:
                        // Edit entries run from 0 to EDIT_ORIENTONSURFACE, with the same separator
                        // rule as the File menu.
                        for (int j = 0; j <= (int)HyTextMenuEdit.EDIT_ORIENTONSURFACE; ++j)
                        {
                            HyTextMenuEdit eTextMenu_Edit = (HyTextMenuEdit)Enum.ToObject(typeof(HyTextMenuEdit), j);
                            if (-1 != eTextMenu_Edit.ToString().IndexOf("SEPARATOR"))
                            {
                                ToolStripSeparator separator = new ToolStripSeparator();
                                tsMainMenu.DropDownItems.Add(separator);
                            }
                            else
                            {
                                ToolStripMenuItem tsSubMenu_Edit = new ToolStripMenuItem(HyLanguageManager.GetInstance().GetText(eTextMenu_Edit.ToString()));
                                tsSubMenu_Edit.Click += new EventHandler(tsMenu_Click);
                                tsSubMenu_Edit.Tag = eTextMenu_Edit;
                                tsSubMenu_Edit.Name = eTextMenu_Edit.ToString();
                                // Every Edit entry starts disabled, and none of the
                                // Enable_TextMenu modes re-enables one. Enabling them needs an
                                // item reference, for example from FindTextMenuItem.
                                tsSubMenu_Edit.Enabled = false;
                                tsMainMenu.DropDownItems.Add(tsSubMenu_Edit);
                            }
                        }
                        break;
                    case HyTextMenuItem.SET:
                        // The Set loop has no separator check, so every value from 0 to
                        // SET_UPDATE_FW becomes a clickable item.
                        for (int j = 0; j <= (int)HyTextMenuSet.SET_UPDATE_FW; ++j)
                        {
                            HyTextMenuSet eTextMenu_Set = (HyTextMenuSet)Enum.ToObject(typeof(HyTextMenuSet), j);
                            ToolStripMenuItem tsSubMenu_Set = new ToolStripMenuItem(HyLanguageManager.GetInstance().GetText(eTextMenu_Set.ToString()));
                            tsSubMenu_Set.Click += new EventHandler(tsMenu_Click);
                            tsSubMenu_Set.Tag = eTextMenu_Set;
                            tsSubMenu_Set.Name = eTextMenu_Set.ToString();
                            tsMainMenu.DropDownItems.Add(tsSubMenu_Set);
                        }
                        break;
                    case HyTextMenuItem.VIEW:
                        // View entries run from 0 to MODE_SLICE, with separators handled like in
                        // the File menu.
                        for (int j = 0; j <= (int)HyTextMenuView.MODE_SLICE; ++j)
                        {
                            HyTextMenuView eTextMenu_View = (HyTextMenuView)Enum.ToObject(typeof(HyTextMenuView), j);
                            if (-1 != eTextMenu_View.ToString().IndexOf("SEPARATOR"))
                            {
                                ToolStripSeparator separator = new ToolStripSeparator();
                                tsMainMenu.DropDownItems.Add(separator);
                            }
                            else
                            {
                                ToolStripMenuItem tsSubMenu_View = new ToolStripMenuItem(HyLanguageManager.GetInstance().GetText(eTextMenu_View.ToString()));
                                tsSubMenu_View.Click += new EventHandler(tsMenu_Click);
                                tsSubMenu_View.Tag = eTextMenu_View;
                                tsSubMenu_View.Name = eTextMenu_View.ToString();

                                // Fit-to-view and auto-position start disabled. All other View
                                // entries start enabled.
                                if (eTextMenu_View == HyTextMenuView.VIEW_ACTION_FIT || eTextMenu_View == HyTextMenuView.AUTO_POSITION)
                                {
                                    tsSubMenu_View.Enabled = false;
                                }

                                tsMainMenu.DropDownItems.Add(tsSubMenu_View);
                            }
                        }
                        break;
                    case HyTextMenuItem.PRINT:
                        // Print entries run from 0 to PRINT_TEMPERATURE, with no separator check.
                        for (int j = 0; j <= (int)HyTextMenuPrint.PRINT_TEMPERATURE; ++j)
                        {
                            HyTextMenuPrint eTextMenu_Print = (HyTextMenuPrint)Enum.ToObject(typeof(HyTextMenuPrint), j);
                            ToolStripMenuItem tsSubMenu_Print = new ToolStripMenuItem(HyLanguageManager.GetInstance().GetText(eTextMenu_Print.ToString()));
                            tsSubMenu_Print.Click += new EventHandler(tsMenu_Click);
                            tsSubMenu_Print.Tag = eTextMenu_Print;
                            tsSubMenu_Print.Name = eTextMenu_Print.ToString();
                            tsMainMenu.DropDownItems.Add(tsSubMenu_Print);
                        }
                        break;
                    case HyTextMenuItem.HELP:
                        // Help uses a fixed count of four, so only enum values 0 to 3 become
                        // items. These match the four cases handled in tsMenu_Click.
                        for (int j = 0; j < 4; ++j)
                        {
                            HyTextMenuHelp eTextMenu_Help = (HyTextMenuHelp)Enum.ToObject(typeof(HyTextMenuHelp), j);
                            ToolStripMenuItem tsSubMenu_Help = new ToolStripMenuItem(HyLanguageManager.GetInstance().GetText(eTextMenu_Help.ToString()));
                            tsSubMenu_Help.Click += new EventHandler(tsMenu_Click);
                            tsSubMenu_Help.Tag = eTextMenu_Help;
                            tsSubMenu_Help.Name = eTextMenu_Help.ToString();

                            if (eTextMenu_Help == HyTextMenuHelp.HELP_REPORT_SW_PROBLEM)
                            {
                                // The problem-report entry is still created and named, but it is
                                // shown only when the ES_BugReport setting is true, so name
                                // lookups still find it when it is hidden.
                                tsSubMenu_Help.Visible = Settings.Default.ES_BugReport;
                            }

                            tsMainMenu.DropDownItems.Add(tsSubMenu_Help);
                        }
                        break;
                }
                // The strip's top-level order follows the enum order, which is also the order in
                // which FindItems returns matches.
                m_MenuStrip.Items.Add(tsMainMenu);
            }
            // Must run after the FILE menu and its FILE_RECENT entry exist, because
            // LoadRecentFiles finds that entry through FindItems to fill its submenu. Called
            // earlier, the lookup would come back empty and the submenu would stay blank.
            LoadRecentFiles();
            float fontSize = HyMiretoConstant.Theme.TEXT_MENU_FONTSIZE;
            // The font is set on the strip after all items are added, so the items that do not set
            // their own font take on the strip's font family and theme size.
            Font font = new Font(HyFontManager.GetInstance().GetFontFamily(), fontSize, FontStyle.Regular);
            m_MenuStrip.Font = font;
            m_MenuStrip.ForeColor = HyMiretoConstant.Theme.TEXT_MENU_FONT_COLOR;
            // The strip becomes visible only once it is added to the panel, after it is fully
            // built.
            oPanel.Controls.Add(m_MenuStrip);
        }
        /// <summary>
        /// Shared click handler for every enum-tagged item. It assumes the sender is a
        /// ToolStripMenuItem whose Tag is not null, which holds for all items built in
        /// InitializeContent. Recent-file entries use LoadModelbyRecentFile instead. The branches
        /// compare the Tag's runtime type name, so at most one branch runs per click.
        /// </summary>
        void tsMenu_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsMenu = (ToolStripMenuItem)sender;

            if (tsMenu.Tag.GetType().Name == "HyTextMenuFile")
            {
                switch ((HyTextMenuFile)tsMenu.Tag)
                {
                    case HyTextMenuFile.FILE_OPEN:
                        // File actions pass the clicked item as sender to the command manager.
                        // Receivers then get the menu item rather than null.
                        HyCommandManager.GetInstance().NotifyCommand((object)sender, HyCommandType.CMD_MODEL_LOAD);
                        break;
                    case HyTextMenuFile.FILE_OPEN_IMAGE:
                        HyCommandManager.GetInstance().NotifyCommand((object)sender, HyCommandType.CMD_IMAGE_CONVERT);
                        break;
                    case HyTextMenuFile.FILE_SAVE_MODEL:
                        HyCommandManager.GetInstance().NotifyCommand((object)sender, HyCommandType.CMD_MODEL_SAVE);
                        break;
                    case HyTextMenuFile.FILE_MODEL_LIST:
                        HyCommandManager.GetInstance().NotifyCommand((object)sender, HyCommandType.CMD_MODELLIST_OPEN);
                        break;
                    case HyTextMenuFile.FILE_PRINT_HISTORY:
                        // The print-history command carries the inverse of the current check mark,
                        // meaning the state being requested. The check mark itself is not changed
                        // here.
                        HyCommandManager.GetInstance().NotifyCommand((object)sender, HyCommandType.CMD_VIEW_PRINT_HISTORY, !tsMenu.Checked);
                        break;
                    case HyTextMenuFile.FILE_END:
                        // Exit looks up the main window by its registered editor name and closes
                        // it. If the lookup fails or returns another type, the resulting exception
                        // is swallowed and the menu stays as it was.
                        try
                        {
                            CubiCreatorMainWindow oForm = HyFormEditorManager.GetInstance().GetEditor("frmCubiCreatorMainWindow") as CubiCreatorMainWindow;
                            oForm.Close();
                        }
                        catch (Exception) { }
                        break;
                }
            }
            if (tsMenu.Tag.GetType().Name == "HyTextMenuEdit")
            {
                HyButtonToggle oBtn;
                switch ((HyTextMenuEdit)tsMenu.Tag)
                {
                    case HyTextMenuEdit.EDIT_COPY:
                        HyCommandManager.GetInstance().NotifyCommand((object)sender, HyCommandType.CMD_MODEL_COPY);
                        break;
                    case HyTextMenuEdit.EDIT_UNDO:
                        // Undo and redo call the history manager directly instead of going through
                        // a command notification.
                        HyHistoryManager.GetInstance().DoUndo();
                        break;
                    case HyTextMenuEdit.EDIT_REDO:
                        HyHistoryManager.GetInstance().DoRedo();
                        break;
                    case HyTextMenuEdit.EDIT_DELETE:
                        HyCommandManager.GetInstance().NotifyCommand((object)sender, HyCommandType.CMD_MODEL_DELETE);
                        break;
                    case HyTextMenuEdit.EDIT_MANIPULATOR:
                        // The manipulator toggle lives on the toolbar button. The menu check mark
                        // is copied from the button's new state, saved to user settings and then
                        // broadcast. For example, button off gives button on, Checked true,
                        // setting true, and a notify carrying true.
                        oBtn = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_MANIPULATOR) as HyButtonToggle;
                        oBtn.Toggle = !oBtn.Toggle;
                        tsMenu.Checked = oBtn.Toggle;
                        Settings.Default.ManipulatorToggle = oBtn.Toggle;
                        Settings.Default.Save();
                        HyCommandManager.GetInstance().NotifyCommand((object)this, HyCommandType.CMD_MANIPULATOR_STATE_UPDATE, (object)Settings.Default.ManipulatorToggle);
                        break;
                    case HyTextMenuEdit.EDIT_LAYERCONTROL:
                        // Layer control flips only the toolbar button and broadcasts its new
                        // state. The menu check mark is left as it was.
                        oBtn = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_LAYERCONTROL) as HyButtonToggle;
                        oBtn.Toggle = !oBtn.Toggle;
                        HyCommandManager.GetInstance().NotifyCommand((object)null, HyCommandType.CMD_VIEW_LAYER_CONTROL, (object)oBtn.Toggle);
                        break;
                    case HyTextMenuEdit.EDIT_MANUALSUPPORT:
                        // Manual support follows the same pattern: flip the toolbar button, then
                        // notify the editor with the button's new state.
                        oBtn = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_MANUALSUPPORT) as HyButtonToggle;
                        oBtn.Toggle = !oBtn.Toggle;
                        HyCommandManager.GetInstance().NotifyCommand((object)null, HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE, (object)oBtn.Toggle);
                        break;
                    case HyTextMenuEdit.EDIT_ORIENTONSURFACE:
                        // Orient-on-surface sends a start command with no state and no toggle.
                        HyCommandManager.GetInstance().NotifyCommand((object)null, HyCommandType.CMD_START_MODEL_ORIENTONSURFACE);
                        break;

                }
            }
            if (tsMenu.Tag.GetType().Name == "HyTextMenuView")
            {
                HyButtonToggle oBtn;
                switch ((HyTextMenuView)tsMenu.Tag)
                {
                    // The three camera tools are mutually exclusive on the toolbar. Clicking one
                    // clears the other two buttons, then flips the clicked one. For example, with
                    // rotate on, clicking Move turns rotate off, Move on and sends CMD_CAMERA_MOVE
                    // with true. Clicking Move again turns it off and sends false.
                    case HyTextMenuView.CAMERA_MOVE:
                        oBtn = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ROTATE) as HyButtonToggle;
                        oBtn.Toggle = false;
                        oBtn = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ZOOM) as HyButtonToggle;
                        oBtn.Toggle = false;
                        oBtn = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_MOVE) as HyButtonToggle;
                        oBtn.Toggle = !oBtn.Toggle;
                        HyCommandManager.GetInstance().NotifyCommand((object)null, HyCommandType.CMD_CAMERA_MOVE, (object)oBtn.Toggle);
                        break;
                    // Same exclusive pattern as CAMERA_MOVE, with rotate as the flipped button.
                    case HyTextMenuView.CAMERA_ROTATE:
                        oBtn = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_MOVE) as HyButtonToggle;
                        oBtn.Toggle = false;
                        oBtn = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ZOOM) as HyButtonToggle;
                        oBtn.Toggle = false;
                        oBtn = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ROTATE) as HyButtonToggle;
                        oBtn.Toggle = !oBtn.Toggle;
                        HyCommandManager.GetInstance().NotifyCommand((object)null, HyCommandType.CMD_CAMERA_ROTATE, (object)oBtn.Toggle);
                        break;
                    // Same exclusive pattern, with zoom as the flipped button.
                    case HyTextMenuView.CAMERA_ZOOM:
                        oBtn = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_MOVE) as HyButtonToggle;
                        oBtn.Toggle = false;
                        oBtn = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ROTATE) as HyButtonToggle;
                        oBtn.Toggle = false;
                        oBtn = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ZOOM) as HyButtonToggle;
                        oBtn.Toggle = !oBtn.Toggle;
                        HyCommandManager.GetInstance().NotifyCommand((object)null, HyCommandType.CMD_CAMERA_ZOOM, (object)oBtn.Toggle);
                        break;
                    case HyTextMenuView.VIEW_MODE_CENTER:
                        // Each fixed-view item first updates the seven-item check group so only
                        // the clicked view is checked, then asks the GL view to switch.
                        SetCheckedStatus((ToolStripMenuItem)sender);
                        HyCommandManager.GetInstance().NotifyCommand((object)null, HyCommandType.CMD_GL_VIEW_CENTER);
                        break;
                    case HyTextMenuView.VIEW_MODE_TOP:
                        SetCheckedStatus((ToolStripMenuItem)sender);
                        HyCommandManager.GetInstance().NotifyCommand((object)null, HyCommandType.CMD_GL_VIEW_TOP);
                        break;
                    case HyTextMenuView.VIEW_MODE_BOTTOM:
                        SetCheckedStatus((ToolStripMenuItem)sender);
                        HyCommandManager.GetInstance().NotifyCommand((object)null, HyCommandType.CMD_GL_VIEW_BOTTOM);
                        break;
                    case HyTextMenuView.VIEW_MODE_LEFT:
                        SetCheckedStatus((ToolStripMenuItem)sender);
                        HyCommandManager.GetInstance().NotifyCommand((object)null, HyCommandType.CMD_GL_VIEW_LEFT);
                        break;
                    case HyTextMenuView.VIEW_MODE_RIGHT:
                        SetCheckedStatus((ToolStripMenuItem)sender);
                        HyCommandManager.GetInstance().NotifyCommand((object)null, HyCommandType.CMD_GL_VIEW_RIGHT);
                        break;
                    case HyTextMenuView.VIEW_MODE_FRONT:
                        SetCheckedStatus((ToolStripMenuItem)sender);
                        HyCommandManager.GetInstance().NotifyCommand((object)null, HyCommandType.CMD_GL_VIEW_FRONT);
                        break;
                    case HyTextMenuView.VIEW_MODE_REAR:
                        SetCheckedStatus((ToolStripMenuItem)sender);
                        HyCommandManager.GetInstance().NotifyCommand((object)null, HyCommandType.CMD_GL_VIEW_REAR);
                        break;
                    case HyTextMenuView.VIEW_ACTION_FIT:
                        // Fit and auto-position pass the clicked item as sender, unlike the
                        // view-mode commands, which pass null.
                        HyCommandManager.GetInstance().NotifyCommand((object)sender, HyCommandType.CMD_GL_VIEW_FIT);
                        break;
                    case HyTextMenuView.AUTO_POSITION:
                        HyCommandManager.GetInstance().NotifyCommand((object)sender, HyCommandType.CMD_MODEL_AUTOPOSITION_REQ);
                        break;
                    case HyTextMenuView.MODE_MODELING:
                        // The render-mode commands only notify. This handler does not change their
                        // check marks.
                        HyCommandManager.GetInstance().NotifyCommand((object)null, HyCommandType.CMD_VIEW_MODELING);
                        break;
                    case HyTextMenuView.MODE_EDGE:
                        HyCommandManager.GetInstance().NotifyCommand((object)null, HyCommandType.CMD_VIEW_SHADED_EDGE);
                        break;
                    case HyTextMenuView.MODE_POINT:
                        HyCommandManager.GetInstance().NotifyCommand((object)null, HyCommandType.CMD_VIEW_SHADED_POINT);
                        break;
                    case HyTextMenuView.MODE_SLICE:
                        HyCommandManager.GetInstance().NotifyCommand((object)null, HyCommandType.CMD_VIEW_SLICING);
                        break;
                }
            }
            if (tsMenu.Tag.GetType().Name == "HyTextMenuSet")
            {
                switch ((HyTextMenuSet)tsMenu.Tag)
                {
                    case HyTextMenuSet.SET_ENVIRMENT:
                        // Opening the settings form passes true as the extra argument.
                        HyCommandManager.GetInstance().NotifyCommand((object)sender, HyCommandType.CMD_FORM_SETTING_LOAD, true);
                        break;
                    case HyTextMenuSet.SET_UPDATE_FW:
                        HyCommandManager.GetInstance().NotifyCommand((object)sender, HyCommandType.CMD_FW_FORM_OPEN);
                        break;
                }
            }
            if (tsMenu.Tag.GetType().Name == "HyTextMenuPrint")
            {
                switch ((HyTextMenuPrint)tsMenu.Tag)
                {
                    case HyTextMenuPrint.PRINT_START:
                        HyCommandManager.GetInstance().NotifyCommand((object)sender, HyCommandType.CMD_POPUP_PRINTOPTIONS, true);
                        break;
                    case HyTextMenuPrint.PRINT_PAUSE:
                        // One item serves as both pause and resume. If the printer reports PAUSED
                        // the print resumes; in any other status it is paused. Both calls receive
                        // false.
                        if (HyUSBSerialPrint.GetInstance().GetPrinterStatus() == _Printer_Status.PAUSED)
                        {
                            HyUSBSerialPrint.GetInstance().PrintResume(false);
                        }
                        else
                        {
                            HyUSBSerialPrint.GetInstance().PrintPause(false);
                        }
                        break;
                    case HyTextMenuPrint.PRINT_STOP:
                        // Stopping skips the confirmation while the printing status is HEATING or
                        // AUTO_TILTING. In every other status the user must answer Yes in the
                        // warning box before PrintStop(true, true) is called.
                        if (HyUSBSerialPrint.GetInstance().GetPrintingStatus() == _Printer_Status.HEATING ||
                            HyUSBSerialPrint.GetInstance().GetPrintingStatus() == _Printer_Status.AUTO_TILTING)
                        {
                            HyUSBSerialPrint.GetInstance().PrintStop(true, true);
                        }
                        else
                        {
                            if (WinUtil.ShowMessageBoxParentReturnResult("Stop printing?", "Print Alert",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                            {
                                HyUSBSerialPrint.GetInstance().PrintStop(true, true);
                            }
                        }
                        break;
                    case HyTextMenuPrint.PRINT_TEMPERATURE:
                        // The temperature entry toggles its own check mark first and then
                        // broadcasts the new Checked value. For example, unchecked becomes checked
                        // and the notify carries true.
                        SetCheckedStatus((ToolStripMenuItem)sender);
                        HyCommandManager.GetInstance().NotifyCommand((object)this, HyCommandType.CMD_TEMPERATURE_GRAPHIC_UPDATE, (object)((ToolStripMenuItem)sender).Checked);
                        break;
                    case HyTextMenuPrint.PRINT_STATUS:
                        // Print status sends the inverse of the current check mark without
                        // toggling it, so the mark changes only if another caller runs
                        // SetCheckedStatus.
                        HyCommandManager.GetInstance().NotifyCommand((object)this, HyCommandType.CMD_PRINT_STATUS_UPDATE, (object)(!((ToolStripMenuItem)sender).Checked));
                        break;
                }
            }
            if (tsMenu.Tag.GetType().Name == "HyTextMenuHelp")
            {
                switch ((HyTextMenuHelp)tsMenu.Tag)
                {
                    // Each Help entry opens its form or dialog through a command notification,
                    // with the item as sender.
                    case HyTextMenuHelp.HELP_QUICK_GUIDE:
                        HyCommandManager.GetInstance().NotifyCommand((object)sender, HyCommandType.CMD_FORM_QUICKGUIDE);
                        break;
                    case HyTextMenuHelp.HELP_SW_INFO:
                        HyCommandManager.GetInstance().NotifyCommand((object)sender, HyCommandType.CMD_FORM_APPINFO);
                        break;
                    case HyTextMenuHelp.HELP_REPORT_SW_PROBLEM:
                        HyCommandManager.GetInstance().NotifyCommand((object)sender, HyCommandType.CMD_FORM_REPORT_PROBLEM);
                        break;
                    case HyTextMenuHelp.HELP_WHATS_NEW:
                        HyCommandManager.GetInstance().NotifyCommand((object)sender, HyCommandType.CMD_OPEN_WHATS_NEW_DIALOG);
                        break;
                }
            }
        }
        /// <summary>
        /// Mono's Items.Find(key, true) looks only below items whose own name matches, so the
        /// menus' items are searched one level down here.
        /// </summary>
        private ToolStripItem[] FindItems(string strKey, bool bSearchAllChildren)
        {
            // Top-level matches come first, then direct children of each top-level menu in strip
            // order. Items two levels down, such as the recent-file entries under FILE_RECENT, are
            // never searched.
            List<ToolStripItem> arrItems = new List<ToolStripItem>(m_MenuStrip.Items.Find(strKey, false));
            // Each top-level entry is treated as a ToolStripMenuItem, which holds for every item
            // this class adds to the strip.
            foreach (ToolStripMenuItem tsMain in m_MenuStrip.Items)
            {
                if (bSearchAllChildren) arrItems.AddRange(tsMain.DropDownItems.Find(strKey, false));
            }
            return arrItems.ToArray();
        }
        /// <summary>
        /// Returns the first item whose Name equals the given string, or null when there is none.
        /// If two menus share a member name, the earlier one in the search order wins.
        /// </summary>
        internal ToolStripItem FindTextMenuItem(string _find)
        {
            ToolStripItem[] tsMenuItem = FindItems(_find, true);
            if (tsMenuItem.Length > 0)
            {
                return tsMenuItem[0];
            }
            return null;
        }
        /// <summary>
        /// Updates check marks for a clicked item based on its Tag. Edit and Print toggles flip the
        /// item itself. View items work as radio groups, where setting one clears the others. Every
        /// group member is found by name on each call, so renaming an enum member changes which
        /// items are affected.
        /// </summary>
        internal void SetCheckedStatus(ToolStripMenuItem tsMenu)
        {
            if (tsMenu.Tag.GetType().Name == "HyTextMenuEdit")
            {
                // Each of these four Edit entries simply flips its own check mark with no group
                // effect.
                switch ((HyTextMenuEdit)tsMenu.Tag)
                {
                    case HyTextMenuEdit.EDIT_MANIPULATOR:
                        tsMenu.Checked = !tsMenu.Checked;
                        break;
                    case HyTextMenuEdit.EDIT_LAYERCONTROL:
                        tsMenu.Checked = !tsMenu.Checked;
                        break;
                    case HyTextMenuEdit.EDIT_MANUALSUPPORT:
                        tsMenu.Checked = !tsMenu.Checked;
                        break;
                    case HyTextMenuEdit.EDIT_ORIENTONSURFACE:
                        tsMenu.Checked = !tsMenu.Checked;
                        break;
                }
            }
            if (tsMenu.Tag.GetType().Name == "HyTextMenuView")
            {
                // View items fall into three groups: seven fixed views, four render modes and
                // three camera tools. Within a group at most one item ends up checked.
                switch ((HyTextMenuView)tsMenu.Tag)
                {
                    // The seven fixed views end with exactly the clicked view checked and the
                    // other six cleared, whatever was checked before.
                    case HyTextMenuView.VIEW_MODE_CENTER:
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_FRONT.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_LEFT.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_REAR.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_RIGHT.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_TOP.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_CENTER.ToString()) as ToolStripMenuItem).Checked = true;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_BOTTOM.ToString()) as ToolStripMenuItem).Checked = false;
                        break;
                    case HyTextMenuView.VIEW_MODE_FRONT:
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_FRONT.ToString()) as ToolStripMenuItem).Checked = true;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_LEFT.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_REAR.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_RIGHT.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_TOP.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_CENTER.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_BOTTOM.ToString()) as ToolStripMenuItem).Checked = false;
                        break;
                    case HyTextMenuView.VIEW_MODE_LEFT:
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_FRONT.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_LEFT.ToString()) as ToolStripMenuItem).Checked = true;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_REAR.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_RIGHT.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_TOP.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_CENTER.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_BOTTOM.ToString()) as ToolStripMenuItem).Checked = false;
                        break;
                    case HyTextMenuView.VIEW_MODE_REAR:
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_FRONT.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_LEFT.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_REAR.ToString()) as ToolStripMenuItem).Checked = true;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_RIGHT.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_TOP.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_CENTER.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_BOTTOM.ToString()) as ToolStripMenuItem).Checked = false;
                        break;
                    case HyTextMenuView.VIEW_MODE_RIGHT:
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_FRONT.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_LEFT.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_REAR.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_RIGHT.ToString()) as ToolStripMenuItem).Checked = true;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_TOP.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_CENTER.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_BOTTOM.ToString()) as ToolStripMenuItem).Checked = false;
                        break;
                    case HyTextMenuView.VIEW_MODE_TOP:
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_FRONT.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_LEFT.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_REAR.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_RIGHT.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_TOP.ToString()) as ToolStripMenuItem).Checked = true;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_CENTER.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_BOTTOM.ToString()) as ToolStripMenuItem).Checked = false;
                        break;
                    case HyTextMenuView.VIEW_MODE_BOTTOM:
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_FRONT.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_LEFT.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_REAR.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_RIGHT.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_TOP.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_CENTER.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.VIEW_MODE_BOTTOM.ToString()) as ToolStripMenuItem).Checked = true;
                        break;
                    // The four render modes behave like the fixed views: the clicked mode is
                    // checked and the other three are cleared.
                    case HyTextMenuView.MODE_MODELING:
                        (FindTextMenuItem(HyTextMenuView.MODE_MODELING.ToString()) as ToolStripMenuItem).Checked = true;
                        (FindTextMenuItem(HyTextMenuView.MODE_EDGE.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.MODE_POINT.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.MODE_SLICE.ToString()) as ToolStripMenuItem).Checked = false;
                        break;
                    case HyTextMenuView.MODE_EDGE:
                        (FindTextMenuItem(HyTextMenuView.MODE_MODELING.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.MODE_EDGE.ToString()) as ToolStripMenuItem).Checked = true;
                        (FindTextMenuItem(HyTextMenuView.MODE_POINT.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.MODE_SLICE.ToString()) as ToolStripMenuItem).Checked = false;
                        break;
                    case HyTextMenuView.MODE_POINT:
                        (FindTextMenuItem(HyTextMenuView.MODE_MODELING.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.MODE_EDGE.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.MODE_POINT.ToString()) as ToolStripMenuItem).Checked = true;
                        (FindTextMenuItem(HyTextMenuView.MODE_SLICE.ToString()) as ToolStripMenuItem).Checked = false;
                        break;
                    case HyTextMenuView.MODE_SLICE:
                        (FindTextMenuItem(HyTextMenuView.MODE_MODELING.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.MODE_EDGE.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.MODE_POINT.ToString()) as ToolStripMenuItem).Checked = false;
                        (FindTextMenuItem(HyTextMenuView.MODE_SLICE.ToString()) as ToolStripMenuItem).Checked = true;
                        break;
                    // Camera items can also be all unchecked. If the clicked item was already
                    // checked, all three are cleared. Otherwise only the clicked one is checked.
                    // For example, Move checked plus a Move click leaves none checked, while Zoom
                    // checked plus a Move click leaves only Move checked.
                    case HyTextMenuView.CAMERA_MOVE:
                        if ((FindTextMenuItem(HyTextMenuView.CAMERA_MOVE.ToString()) as ToolStripMenuItem).Checked)
                        {
                            (FindTextMenuItem(HyTextMenuView.CAMERA_MOVE.ToString()) as ToolStripMenuItem).Checked = false;
                            (FindTextMenuItem(HyTextMenuView.CAMERA_ROTATE.ToString()) as ToolStripMenuItem).Checked = false;
                            (FindTextMenuItem(HyTextMenuView.CAMERA_ZOOM.ToString()) as ToolStripMenuItem).Checked = false;
                        }
                        else
                        {
                            (FindTextMenuItem(HyTextMenuView.CAMERA_MOVE.ToString()) as ToolStripMenuItem).Checked = true;
                            (FindTextMenuItem(HyTextMenuView.CAMERA_ROTATE.ToString()) as ToolStripMenuItem).Checked = false;
                            (FindTextMenuItem(HyTextMenuView.CAMERA_ZOOM.ToString()) as ToolStripMenuItem).Checked = false;
                        }
                        break;
                    case HyTextMenuView.CAMERA_ROTATE:
                        if ((FindTextMenuItem(HyTextMenuView.CAMERA_ROTATE.ToString()) as ToolStripMenuItem).Checked)
                        {
                            (FindTextMenuItem(HyTextMenuView.CAMERA_MOVE.ToString()) as ToolStripMenuItem).Checked = false;
                            (FindTextMenuItem(HyTextMenuView.CAMERA_ROTATE.ToString()) as ToolStripMenuItem).Checked = false;
                            (FindTextMenuItem(HyTextMenuView.CAMERA_ZOOM.ToString()) as ToolStripMenuItem).Checked = false;
                        }
                        else
                        {
                            (FindTextMenuItem(HyTextMenuView.CAMERA_MOVE.ToString()) as ToolStripMenuItem).Checked = false;
                            (FindTextMenuItem(HyTextMenuView.CAMERA_ROTATE.ToString()) as ToolStripMenuItem).Checked = true;
                            (FindTextMenuItem(HyTextMenuView.CAMERA_ZOOM.ToString()) as ToolStripMenuItem).Checked = false;
                        }
                        break;
                    case HyTextMenuView.CAMERA_ZOOM:
                        if ((FindTextMenuItem(HyTextMenuView.CAMERA_ZOOM.ToString()) as ToolStripMenuItem).Checked)
                        {
                            (FindTextMenuItem(HyTextMenuView.CAMERA_MOVE.ToString()) as ToolStripMenuItem).Checked = false;
                            (FindTextMenuItem(HyTextMenuView.CAMERA_ROTATE.ToString()) as ToolStripMenuItem).Checked = false;
                            (FindTextMenuItem(HyTextMenuView.CAMERA_ZOOM.ToString()) as ToolStripMenuItem).Checked = false;
                        }
                        else
                        {
                            (FindTextMenuItem(HyTextMenuView.CAMERA_MOVE.ToString()) as ToolStripMenuItem).Checked = false;
                            (FindTextMenuItem(HyTextMenuView.CAMERA_ROTATE.ToString()) as ToolStripMenuItem).Checked = false;
                            (FindTextMenuItem(HyTextMenuView.CAMERA_ZOOM.ToString()) as ToolStripMenuItem).Checked = true;
                        }
                        break;
                }
            }
            if (tsMenu.Tag.GetType().Name == "HyTextMenuPrint")
            {
                switch ((HyTextMenuPrint)tsMenu.Tag)
                {
                    // The two Print entries each flip their own check mark independently.
                    case HyTextMenuPrint.PRINT_TEMPERATURE:
                        tsMenu.Checked = !tsMenu.Checked;
                        break;
                    case HyTextMenuPrint.PRINT_STATUS:
                        tsMenu.Checked = !tsMenu.Checked;
                        break;
                }
            }
        }
        /// <summary>
        /// Goes one level down from each top-level menu and clears any check mark it finds. The
        /// recent-file entries, one level deeper, are not reached.
        /// </summary>
        private void ClearCheckStatus()
        {
            foreach (ToolStripMenuItem tsMain in m_MenuStrip.Items)
            {
                foreach (ToolStripMenuItem tsSub in tsMain.DropDownItems)
                {
                    if (tsSub.Checked)
                    {
                        tsSub.Checked = false;
                    }
                }
            }
        }
        /// <summary>
        /// Changes only the first item found under the given name. When nothing matches, nothing
        /// happens. Passing false for _searchAllChildren restricts the search to the top-level
        /// menus.
        /// </summary>
        private void FindAndEnableTextMenu(string _find, bool _searchAllChildren, bool _setEnable)
        {
            ToolStripItem[] tsMenuItem = FindItems(_find, _searchAllChildren);
            if (tsMenuItem.Length > 0)
            {
                tsMenuItem[0].Enabled = _setEnable;
            }
        }
        /// <summary>
        /// Each mode changes only the items it lists, and every other item keeps its previous
        /// state, so the result depends on the order of calls. For example, USB_PLUGIN enables
        /// SET_UPDATE_FW and PRINT_START. A later PRINT_DOING disables both again but leaves
        /// PRINT_PAUSE and PRINT_STOP as they were.
        /// </summary>
        public void Enable_TextMenu(HyMenuMode _mode)
        {
            switch (_mode)
            {
                case HyMenuMode.DEFAULT:
                    FindAndEnableTextMenu(HyTextMenuFile.FILE_SAVE_MODEL.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuFile.FILE_MODEL_LIST.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuView.AUTO_POSITION.ToString(), true, false);
                    break;
                case HyMenuMode.FW_UPDATE:
                    // Firmware-update mode disables the top-level menus themselves through a
                    // top-level-only search. A disabled menu cannot open its drop-down, so every
                    // entry below it becomes unreachable. No mode in this method enables them
                    // again.
                    for (int i = 0; i <= (int)HyTextMenuItem.HELP; ++i)
                    {
                        HyTextMenuItem eTextMenuItem = (HyTextMenuItem)Enum.ToObject(typeof(HyTextMenuItem), i);
                        FindAndEnableTextMenu(eTextMenuItem.ToString(), false, false);
                    }
                    break;
                case HyMenuMode.MODEL_DESELECTED:
                    // With no model selected, save, auto-position and the three print actions are
                    // disabled. The other entries are left alone.
                    FindAndEnableTextMenu(HyTextMenuFile.FILE_SAVE_MODEL.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuView.AUTO_POSITION.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuPrint.PRINT_START.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuPrint.PRINT_PAUSE.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuPrint.PRINT_STOP.ToString(), true, false);
                    break;
                case HyMenuMode.SLICE_VIEW:
                    FindAndEnableTextMenu(HyTextMenuFile.FILE_SAVE_MODEL.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuView.AUTO_POSITION.ToString(), true, false);
                    break;
                case HyMenuMode.USB_PLUGIN:
                    // With the printer connected, firmware update and print start become
                    // available, while pause and stop are disabled because no print is running
                    // yet.
                    FindAndEnableTextMenu(HyTextMenuSet.SET_UPDATE_FW.ToString(), true, true);
                    FindAndEnableTextMenu(HyTextMenuPrint.PRINT_START.ToString(), true, true);
                    FindAndEnableTextMenu(HyTextMenuPrint.PRINT_PAUSE.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuPrint.PRINT_STOP.ToString(), true, false);
                    break;
                case HyMenuMode.USB_UNPLUGGED:
                    FindAndEnableTextMenu(HyTextMenuSet.SET_UPDATE_FW.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuPrint.PRINT_START.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuPrint.PRINT_PAUSE.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuPrint.PRINT_STOP.ToString(), true, false);
                    break;
                case HyMenuMode.PRINT_DOING:
                    // During printing the open, save, model-list, recent, exit, firmware-update,
                    // auto-position and start entries are disabled. The print entries not listed
                    // here keep whatever state they had.
                    FindAndEnableTextMenu(HyTextMenuFile.FILE_OPEN.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuFile.FILE_SAVE_MODEL.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuFile.FILE_MODEL_LIST.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuFile.FILE_RECENT.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuFile.FILE_END.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuSet.SET_UPDATE_FW.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuView.AUTO_POSITION.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuPrint.PRINT_START.ToString(), true, false);
                    break;
                // Pause stays enabled while paused, because the handler treats pause and resume as
                // one item.
                case HyMenuMode.PRINT_PAUSED:
                    FindAndEnableTextMenu(HyTextMenuFile.FILE_OPEN.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuFile.FILE_SAVE_MODEL.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuFile.FILE_MODEL_LIST.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuFile.FILE_RECENT.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuFile.FILE_END.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuSet.SET_UPDATE_FW.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuView.AUTO_POSITION.ToString(), true, false);
                    FindAndEnableTextMenu(HyTextMenuPrint.PRINT_PAUSE.ToString(), true, true);
                    break;
            }
        }
        /// <summary>
        /// Fills the strip's full client rectangle with a vertical gradient from the theme start
        /// color at the top to the end color at the bottom. Items are drawn on top of it because
        /// their BackColor is transparent.
        /// </summary>
        private void HyTextMenuContent_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rect = new Rectangle(0, 0, m_MenuStrip.Width, m_MenuStrip.Height);
            LinearGradientBrush activeBrush = new LinearGradientBrush(rect, HyMiretoConstant.Theme.TEXT_MENU_START_COLOR,
            HyMiretoConstant.Theme.TEXT_MENU_END_COLOR,
            LinearGradientMode.Vertical);
            g.FillRectangle(activeBrush, rect);
        }
        /// <summary>
        /// While a menu's drop-down is open its title text turns black.
        /// </summary>
        void OnDropDownOpening(object sender, System.EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            item.ForeColor = Color.Black;
        }

        /// <summary>
        /// When the drop-down closes, the title's text returns to the theme color set on the strip
        /// in InitializeContent.
        /// </summary>
        void OnDropDownClosed(object sender, System.EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            item.ForeColor = HyMiretoConstant.Theme.TEXT_MENU_FONT_COLOR;
        }
        /// <summary>
        /// Reads the recent list from the INI file, keeps only paths that still exist, writes the
        /// compacted list back and rebuilds the FILE_RECENT submenu. An empty "cnt" value returns
        /// at once, leaving the list empty and the submenu untouched. For example, cnt=3 with the
        /// second file deleted gives the list [f1, f3]. Keys 1 to 10 are then blanked, 1=f1 and
        /// 2=f3 are rewritten, and cnt becomes 2.
        /// </summary>
        private void LoadRecentFiles()
        {
            string strCount = WinApi.GetIni(PATH_RECENT, "recent", "cnt");
            if ("" == strCount)
            {
                return;
            }
            int nCount;
            // The parsed count bounds the loop below, which reads keys "1" to "cnt" in order. Each
            // key is read twice: once to test that the file exists and once to add it.
            HyConvert.TryParse(strCount, out nCount);
            m_RecentFiles.Clear();
            for (int i = 1; i <= nCount; ++i)
            {
                if (File.Exists(WinApi.GetIni(PATH_RECENT, "recent", i.ToString())))
                {
                    m_RecentFiles.Add(WinApi.GetIni(PATH_RECENT, "recent", i.ToString()));
                }
            }
            // All ten numbered keys are blanked before the rewrite, so stale entries past the new
            // count do not stay in the file. Ten matches the cap enforced in AddRecentFile.
            for (int i = 1; i <= 10; ++i)
            {
                WinApi.SetIni(PATH_RECENT, "recent", i.ToString(), "");
            }
            for (int i = 1; i <= m_RecentFiles.Count; ++i)
            {
                WinApi.SetIni(PATH_RECENT, "recent", i.ToString(), m_RecentFiles[i - 1]);
            }
            WinApi.SetIni(PATH_RECENT, "recent", "cnt", m_RecentFiles.Count.ToString());
            // Submenu entries are numbered from 1 in list order, with the full path as Tag.
            // Clicking one goes to LoadModelbyRecentFile rather than tsMenu_Click.
            ToolStripItem[] tsMenuItem = FindItems(HyTextMenuFile.FILE_RECENT.ToString(), true);
            if (tsMenuItem.Length > 0)
            {
                ToolStripMenuItem menu = (ToolStripMenuItem)tsMenuItem[0];
                menu.DropDownItems.Clear();
                for (int i = 1; i <= m_RecentFiles.Count; ++i)
                {
                    ToolStripMenuItem tsSubMenu_File = new ToolStripMenuItem(((int)i).ToString() + " " + m_RecentFiles[i - 1]);
                    tsSubMenu_File.Click += new EventHandler(LoadModelbyRecentFile);
                    tsSubMenu_File.Tag = m_RecentFiles[i - 1];
                    menu.DropDownItems.Add(tsSubMenu_File);
                }
            }
        }

        /// <summary>
        /// Moves the given path to the front of the recent list, rewrites the INI file, rebuilds
        /// the submenu and checks the entry for this path. An existing path is moved without
        /// changing the count. A new path is inserted at the front. For example, [a, b, c] plus b
        /// gives [b, a, c], and [a, b, c] plus d gives [d, a, b, c].
        /// </summary>
        internal void AddRecentFile(string _newfile)
        {
            // The match is an exact string comparison, so the same file written with a different
            // letter case or path form counts as a new entry.
            if (m_RecentFiles.Contains(_newfile))
            {
                m_RecentFiles.Remove(_newfile);
                m_RecentFiles.Insert(0, _newfile);
                for (int i = 1; i <= 10; ++i)
                {
                    WinApi.SetIni(PATH_RECENT, "recent", i.ToString(), "");
                }
                for (int i = 1; i <= m_RecentFiles.Count; ++i)
                {
                    WinApi.SetIni(PATH_RECENT, "recent", i.ToString(), m_RecentFiles[i - 1]);
                }
                WinApi.SetIni(PATH_RECENT, "recent", "cnt", m_RecentFiles.Count.ToString());
            }
            else
            {
                // When the list already holds 10 entries, the oldest, at index 9, is dropped
                // before the new path goes in at the front, keeping the count at 10.
                if (m_RecentFiles.Count == 10)
                {
                    m_RecentFiles.RemoveAt(9);
                }
                m_RecentFiles.Insert(0, _newfile);
                // Same rewrite as in LoadRecentFiles: blank keys 1 to 10, write the list from key
                // 1, then store the new count.
                for (int i = 1; i <= 10; ++i)
                {
                    WinApi.SetIni(PATH_RECENT, "recent", i.ToString(), "");
                }
                for (int i = 1; i <= m_RecentFiles.Count; ++i)
                {
                    WinApi.SetIni(PATH_RECENT, "recent", i.ToString(), m_RecentFiles[i - 1]);
                }
                WinApi.SetIni(PATH_RECENT, "recent", "cnt", m_RecentFiles.Count.ToString());
            }
            // The submenu is fully rebuilt, so every entry's number prefix matches the new list
            // order.
            ToolStripItem[] tsMenuItem = FindItems(HyTextMenuFile.FILE_RECENT.ToString(), true);
            if (tsMenuItem.Length > 0)
            {
                ToolStripMenuItem menu = (ToolStripMenuItem)tsMenuItem[0];
                menu.DropDownItems.Clear();
                for (int i = 1; i <= m_RecentFiles.Count; ++i)
                {
                    ToolStripMenuItem tsSubMenu_File = new ToolStripMenuItem(((int)i).ToString() + " " + m_RecentFiles[i - 1]);
                    tsSubMenu_File.Click += new EventHandler(LoadModelbyRecentFile);
                    tsSubMenu_File.Tag = m_RecentFiles[i - 1];
                    menu.DropDownItems.Add(tsSubMenu_File);
                }
            }
            ToolStripMenuItem tsRecentMenu = ((ToolStripMenuItem)tsMenuItem[0]);
            // After the rebuild the new path is at position 1, so the first entry ends up checked
            // and all others unchecked.
            foreach (ToolStripMenuItem tsSubMenu_File in tsRecentMenu.DropDownItems)
            {
                if (tsSubMenu_File.Tag.ToString() == _newfile)
                {
                    tsSubMenu_File.Checked = true;
                }
                else
                {
                    tsSubMenu_File.Checked = false;
                }
            }
        }
        /// <summary>
        /// Opens the clicked recent file by sending its path, taken from Tag, as a one-element
        /// string array with CMD_GL_FILE_OPEN. Before that it clears all check marks and moves the
        /// clicked entry to the top of the submenu. The in-memory list and INI file are not changed
        /// here, and the entry keeps its old number prefix until LoadRecentFiles or AddRecentFile
        /// rebuilds the submenu.
        /// </summary>
        void LoadModelbyRecentFile(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;           
            string[] args = { item.Tag.ToString() };

            // The FILE_RECENT entry is found by name through FindTextMenuItem, the same way the
            // rebuild code finds it.
            ToolStripMenuItem tsRecentMenu = ((ToolStripMenuItem)FindTextMenuItem(HyTextMenuFile.FILE_RECENT.ToString()));
            foreach (ToolStripMenuItem tsSubMenu_File in tsRecentMenu.DropDownItems)
            {                
                tsSubMenu_File.Checked = false;                
            }
            // The entry is removed and reinserted at index 0, which moves the existing object and
            // its click handler rather than creating a new one.
            tsRecentMenu.DropDownItems.Remove(item);
            tsRecentMenu.DropDownItems.Insert(0, item);

            HyCommandManager.GetInstance().NotifyCommand((object)this, HyCommandType.CMD_GL_FILE_OPEN, args);
            
        }
        /// <summary>
        /// Fetches the text again for each top-level menu and its direct drop-down items, using
        /// each item's Name as the language key. The text source is the language manager's current
        /// state; the parameter is not read. Separators are skipped by the type check. Recent-file
        /// entries lie one level deeper and keep their path text.
        /// </summary>
        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            foreach (ToolStripMenuItem tsMain in m_MenuStrip.Items)
            {
                tsMain.Text = HyLanguageManager.GetInstance().GetText((string)tsMain.Name);
                foreach (Object item in tsMain.DropDownItems)
                {
                    if (item is ToolStripMenuItem)
                    {
                        ((ToolStripMenuItem)item).Text = HyLanguageManager.GetInstance().GetText(((ToolStripMenuItem)item).Name);
                    }
                }
            }
        }
    }
}
