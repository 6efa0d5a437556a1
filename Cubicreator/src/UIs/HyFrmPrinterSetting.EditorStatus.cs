/*
 * Localized text and runtime status for the printer settings form. DisplayLanguage fills labels,
 * tooltips and combo items from the language manager and appends device temperature limits.
 * ShowProfileList fills the profile list from the profile folder. UpdateStatus takes command
 * notifications from any thread and moves them to the UI thread before acting on plug, firmware
 * and refresh commands. Other members cover the sink-depth limit, two color walks over nested
 * controls, drawing the radio-button dots and the hover color on section titles.
 */
using Cubicreator.Engine3D;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.UICore;
using Velvovik.WinFormsUI.Profile;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace Cubicreator.UIs
{
    public partial class HyFrmPrinterSetting : System.Windows.Forms.Form, IHyFormEditor
    {
        /// <summary>
        /// Rebuilds every visible string from the language manager's current language, so it runs
        /// again on each language change through UpdateLanguage. The temperature labels also read
        /// the selected device's limits, so SelectedDevice must be set before this runs.
        /// </summary>
        private void DisplayLanguage()
        {
            this.m_QuickSelectionTitle.Text = HyLanguageManager.GetInstance().GetText("lblQuickSelection");
            this.rdbPrintHigh.Text = HyLanguageManager.GetInstance().GetText("rdbPrintHigh");
            this.rdbPrintMid.Text = HyLanguageManager.GetInstance().GetText("rdbPrintMid");
            this.rdbPrintSlow.Text = HyLanguageManager.GetInstance().GetText("rdbPrintSlow");
            this.rdbPrintUser.Text = HyLanguageManager.GetInstance().GetText("rdbPrintUser");
            this.Support_chkUse_3.Text = HyLanguageManager.GetInstance().GetText("Support_chkUse_2");
            this.Raft_chkUse_3.Text = HyLanguageManager.GetInstance().GetText("Raft_chkUse_2");
            this.tabExpert.Text = HyLanguageManager.GetInstance().GetText("tabExpert");
            // Section titles, here and in the basic tab, get the same leading run of spaces before
            // the translated text.
            this.m_ExpertTitleFilament.Text = "       " + HyLanguageManager.GetInstance().GetText("lblExpert_FilamentTitle");
            this.lblExpert_FilamentMaterial.Text = HyLanguageManager.GetInstance().GetText("lblExpert_FilamentMaterial");
            this.m_ExpertTitleTemp.Text = "       " + HyLanguageManager.GetInstance().GetText("lblExpert_TempTitle");
            // Temperature labels show the limits after the text as "{text} ({min}~{max}), using
            // the device limit objects' Minimum and Maximum as they format.
            this.lblExpert_TempExt.Text = string.Format("{0} ({1}~{2})", HyLanguageManager.GetInstance().GetText("lblExpert_TempExt"), HyPrintSettingManager.GetInstance().SelectedDevice.ExtruderTempLimit.Minimum, HyPrintSettingManager.GetInstance().SelectedDevice.ExtruderTempLimit.Maximum);
            this.lblExpert_TempBed.Text = string.Format("{0} ({1}~{2})", HyLanguageManager.GetInstance().GetText("lblExpert_TempBed"), HyPrintSettingManager.GetInstance().SelectedDevice.BedTempLimit.Minimum, HyPrintSettingManager.GetInstance().SelectedDevice.BedTempLimit.Maximum);
            this.lblExpert_TempChamber.Text = string.Format("{0} ({1}~{2})", HyLanguageManager.GetInstance().GetText("lblExpert_TempChamber"), HyPrintSettingManager.GetInstance().SelectedDevice.ChamberTempLimit.Minimum, HyPrintSettingManager.GetInstance().SelectedDevice.ChamberTempLimit.Maximum);
            this.m_ExpertTitleQuality.Text = "       " + HyLanguageManager.GetInstance().GetText("lblExpert_QualityTitle");
            this.lblExpert_QualityLayer.Text = HyLanguageManager.GetInstance().GetText("lblExpert_QualityLayer");
            this.lblExpert_QualityWall.Text = HyLanguageManager.GetInstance().GetText("lblExpert_QualityWall");
            this.lblExpert_QualityBottom.Text = HyLanguageManager.GetInstance().GetText("lblExpert_QualityBottom");
            this.lblExpert_QualitySink.Text = HyLanguageManager.GetInstance().GetText("lblExpert_QualitySink");
            this.lblExpert_QualitySpiralize.Text = HyLanguageManager.GetInstance().GetText("lblExpert_QualitySpiralize");
            this.m_ExpertTitleInfill.Text = "       " + HyLanguageManager.GetInstance().GetText("lblExpert_InfillTilte");
            this.lblExpert_InfillRate.Text = HyLanguageManager.GetInstance().GetText("lblExpert_InfillRate");
            this.lblExpert_InfillTopCnt.Text = HyLanguageManager.GetInstance().GetText("lblExpert_InfillTopCnt");
            this.lblExpert_InfillBtmCnt.Text = HyLanguageManager.GetInstance().GetText("lblExpert_InfillBtmCnt");
            this.lblExpert_InfillOverlap.Text = HyLanguageManager.GetInstance().GetText("lblExpert_InfillOverlap");
            this.m_ExpertTitleSupport.Text = "       " + HyLanguageManager.GetInstance().GetText("lblExpert_SupportTitle");
            this.lblExpert_SupportRange.Text = HyLanguageManager.GetInstance().GetText("lblExpert_SupportRange");
            this.lblExpert_SupportType.Text = HyLanguageManager.GetInstance().GetText("lblExpert_SupportType");
            this.lblExpert_SupportRate.Text = HyLanguageManager.GetInstance().GetText("lblExpert_SupportRate");
            this.lblExpert_SupportXY.Text = HyLanguageManager.GetInstance().GetText("lblExpert_SupportXY");
            this.lblExpert_SupportZ.Text = HyLanguageManager.GetInstance().GetText("lblExpert_SupportZ");
            this.lblExpert_SupportAngle.Text = HyLanguageManager.GetInstance().GetText("lblExpert_SupportAngle");
            this.lblExpert_SupportLayer.Text = HyLanguageManager.GetInstance().GetText("lblExpert_SupportLayer");
            this.m_ExpertTitleRaft.Text = "       " + HyLanguageManager.GetInstance().GetText("lblExpert_RaftTitle");
            this.lblExpert_RaftType.Text = HyLanguageManager.GetInstance().GetText("lblExpert_RaftType");
            this.lblExpert_RaftMargin.Text = HyLanguageManager.GetInstance().GetText("lblExpert_RaftMargin");
            this.lblExpert_RaftSpacing.Text = HyLanguageManager.GetInstance().GetText("lblExpert_RaftSpacing");
            this.lblExpert_RaftSpeed.Text = HyLanguageManager.GetInstance().GetText("lblExpert_RaftSpeed");
            // The raft temperature label shows the extruder limits, not a separate raft limit.
            this.lblExpert_RaftTemp.Text = string.Format("{0} ({1}~{2})", HyLanguageManager.GetInstance().GetText("lblExpert_RaftTemp"), HyPrintSettingManager.GetInstance().SelectedDevice.ExtruderTempLimit.Minimum, HyPrintSettingManager.GetInstance().SelectedDevice.ExtruderTempLimit.Maximum);
            // The raft air-gap label text comes from UpdateRaftAirGapText and is not set here.
            this.UpdateRaftAirGapText();
            this.lblExpert_SkirtLineCnt.Text = HyLanguageManager.GetInstance().GetText("lblExpert_SkirtLineCnt");
            this.lblExpert_SkirtDistance.Text = HyLanguageManager.GetInstance().GetText("lblExpert_SkirtDistance");
            this.lblExpert_SkirtMinimal.Text = HyLanguageManager.GetInstance().GetText("lblExpert_SkirtMinimal");
            this.lblExpert_BrimLineCnt.Text = HyLanguageManager.GetInstance().GetText("lblExpert_BrimLineCnt");
            this.m_ExpertTitleFixModel.Text = "       " + HyLanguageManager.GetInstance().GetText("lblExpert_FixTitle");
            this.lblExpert_Fix1.Text = HyLanguageManager.GetInstance().GetText("lblExpert_Fix1");
            this.lblExpert_Fix2.Text = HyLanguageManager.GetInstance().GetText("lblExpert_Fix2");
            this.lblExpert_Fix4.Text = HyLanguageManager.GetInstance().GetText("lblExpert_Fix4");
            this.lblExpert_Fix8.Text = HyLanguageManager.GetInstance().GetText("lblExpert_Fix8");
            this.lblExpert_Fix16.Text = HyLanguageManager.GetInstance().GetText("lblExpert_Fix16");
            this.m_ExpertTitleSpeed.Text = "       " + HyLanguageManager.GetInstance().GetText("lblExpert_SpeedTitle");
            this.lblExpert_SpeedPrint.Text = HyLanguageManager.GetInstance().GetText("lblExpert_SpeedPrint");
            this.lblExpert_SpeedTravel.Text = HyLanguageManager.GetInstance().GetText("lblExpert_SpeedTravel");
            this.lblExpert_SpeedInner.Text = HyLanguageManager.GetInstance().GetText("lblExpert_SpeedInner");
            this.lblExpert_SpeedOuter.Text = HyLanguageManager.GetInstance().GetText("lblExpert_SpeedOuter");
            this.lblExpert_SpeedBottom.Text = HyLanguageManager.GetInstance().GetText("lblExpert_SpeedBottom");
            this.lblExpert_SpeedInfill.Text = HyLanguageManager.GetInstance().GetText("lblExpert_SpeedInfill");
            this.lblExpert_SpeedRetract.Text = HyLanguageManager.GetInstance().GetText("lblExpert_SpeedRetract");
            this.m_ExpertTitleCool.Text = "       " + HyLanguageManager.GetInstance().GetText("lblExpert_CoolTitle");
            this.lblExpert_CoolHeadLift.Text = HyLanguageManager.GetInstance().GetText("lblExpert_CoolHeadLift");
            this.lblExpert_CoolOnHeight.Text = HyLanguageManager.GetInstance().GetText("lblExpert_CoolOnHeight");
            this.lblExpert_CoolMinSpeed.Text = HyLanguageManager.GetInstance().GetText("lblExpert_CoolMinSpeed");
            this.lblExpert_CoolMaxSpeed.Text = HyLanguageManager.GetInstance().GetText("lblExpert_CoolMaxSpeed");
            this.lblExpert_CoolMinimalTime.Text = HyLanguageManager.GetInstance().GetText("lblExpert_CoolMinimalTime");
            this.m_ExpertTitleRetract.Text = "       " + HyLanguageManager.GetInstance().GetText("lblExpert_RetractTitle");
            this.lblExpert_RetractEnable.Text = HyLanguageManager.GetInstance().GetText("lblExpert_RetractEnable");
            this.lblExpert_RetractCombing.Text = HyLanguageManager.GetInstance().GetText("lblExpert_RetractCombing");
            this.lblExpert_RetractWall.Text = HyLanguageManager.GetInstance().GetText("lblExpert_RetractWall");
            this.lblExpert_RetractAmount.Text = HyLanguageManager.GetInstance().GetText("lblExpert_RetractAmount");
            this.lblExpert_RetractMinDistance.Text = HyLanguageManager.GetInstance().GetText("lblExpert_RetractMinDistance");
            this.lblExpert_RetractMinExtrusion.Text = HyLanguageManager.GetInstance().GetText("lblExpert_RetractMinExtrusion");
            this.m_PrinterTitleSet.Text = "       " + HyLanguageManager.GetInstance().GetText("lblPrinter_Title");
            this.lblPrinter_Model.Text = HyLanguageManager.GetInstance().GetText("lblPrinter_Model");
            this.lblPrinter_NozzleSize.Text = HyLanguageManager.GetInstance().GetText("lblPrinter_NozzleSize");
            this.lblPrinter_Diameter.Text = HyLanguageManager.GetInstance().GetText("lblPrinter_Diameter");
            this.lblPrinter_Accel.Text = HyLanguageManager.GetInstance().GetText("lblPrinter_Accel");
            this.toolTip.SetToolTip(this.m_ProfileLoad, HyLanguageManager.GetInstance().GetText("btnLoadSetting"));
            this.toolTip.SetToolTip(this.m_ProfileDelete, HyLanguageManager.GetInstance().GetText("btnKillSetting"));
            this.toolTip.SetToolTip(this.m_ProfileDefault, HyLanguageManager.GetInstance().GetText("btnLoadDefault"));
            this.toolTip.SetToolTip(this.m_ProfileSave, HyLanguageManager.GetInstance().GetText("btnSaveSetting"));
            this.toolTip.SetToolTip(this.m_PrintCommStart, HyLanguageManager.GetInstance().GetText("btnPrint"));
            this.toolTip.SetToolTip(this.m_PrintSaveGCode, HyLanguageManager.GetInstance().GetText("btnSaveGCode"));
            this.toolTip.SetToolTip(this.m_PrintCancel, HyLanguageManager.GetInstance().GetText("btnCancel"));
            // Clearing Items resets SelectedIndex to -1, so each combo's index is saved first and
            // restored after the translated items are inserted. The item order (line, connected
            // line, grid; everywhere, touch plate) must match what the saved index means. A saved
            // -1 restores to no selection.
            int selectedIndex = this.Support_cmbStructure_3.SelectedIndex;
            this.Support_cmbStructure_3.Items.Clear();
            this.Support_cmbStructure_3.Items.Insert(0, HyLanguageManager.GetInstance().GetText("Support_cmbStructure_Line"));
            this.Support_cmbStructure_3.Items.Insert(1, HyLanguageManager.GetInstance().GetText("Support_cmbStructure_ConnectLine"));
            this.Support_cmbStructure_3.Items.Insert(2, HyLanguageManager.GetInstance().GetText("Support_cmbStructure_Grid"));
            this.Support_cmbStructure_3.SelectedIndex = selectedIndex;
            selectedIndex = this.Support_cmbType.SelectedIndex;
            this.Support_cmbType.Items.Clear();
            this.Support_cmbType.Items.Insert(0, HyLanguageManager.GetInstance().GetText("Support_cmbType_Everywhere"));
            this.Support_cmbType.Items.Insert(1, HyLanguageManager.GetInstance().GetText("Support_cmbType_Touchplate"));
            this.Support_cmbType.SelectedIndex = selectedIndex;
            selectedIndex = this.Support_cmbStructure.SelectedIndex;
            this.Support_cmbStructure.Items.Clear();
            this.Support_cmbStructure.Items.Insert(0, HyLanguageManager.GetInstance().GetText("Support_cmbStructure_Line"));
            this.Support_cmbStructure.Items.Insert(1, HyLanguageManager.GetInstance().GetText("Support_cmbStructure_ConnectLine"));
            this.Support_cmbStructure.Items.Insert(2, HyLanguageManager.GetInstance().GetText("Support_cmbStructure_Grid"));
            this.Support_cmbStructure.SelectedIndex = selectedIndex;
            this.radInfillSolid_mini.Text = HyLanguageManager.GetInstance().GetText("radInfillSolid_mini");
            this.radInfillMedium_mini.Text = HyLanguageManager.GetInstance().GetText("radInfillMedium_mini");
            this.radInfillLite_mini.Text = HyLanguageManager.GetInstance().GetText("radInfillLite_mini");
            this.radInfillNone_mini.Text = HyLanguageManager.GetInstance().GetText("radInfillNone_mini");
            // The fan speed label appends the manager's FanSpeedMin value in parentheses after the
            // translated text.
            this.lblFanSpeed_mini.Text = string.Format("{0}({1})", HyLanguageManager.GetInstance().GetText("lblFanSpeed_mini"), HyPrintSettingManager.GetInstance().FanSpeedMin);
            // The basic-tab speed radios reuse the expert keys, so both tabs show the same
            // wording.
            this.radPrintSpeedFast_mini.Text = HyLanguageManager.GetInstance().GetText("rdbPrintHigh");
            this.radPrintSpeedNormal_mini.Text = HyLanguageManager.GetInstance().GetText("rdbPrintMid");
            this.radPrintSpeedSlow_mini.Text = HyLanguageManager.GetInstance().GetText("rdbPrintSlow");
            this.lblSupportTitle_mini.Text = "       " + HyLanguageManager.GetInstance().GetText("lblBasic_SupportTitle");
            this.lblInfillTitle_mini.Text = "       " + HyLanguageManager.GetInstance().GetText("lblBasic_InfillTilte");
            this.lblCoolingTitle_mini.Text = "       " + HyLanguageManager.GetInstance().GetText("lblExpert_CoolTitle");
            this.lblPrintSpeedTitle_mini.Text = "       " + HyLanguageManager.GetInstance().GetText("lblBasic_SpeedTitle");
            this.lblFilamentTitle_mini.Text = "       " + HyLanguageManager.GetInstance().GetText("lblBasic_FilamentTitle");
            this.lblFilamentMaterial_mini.Text = HyLanguageManager.GetInstance().GetText("lblExpert_FilamentMaterial");
            this.Support_chkUse_3.Text = HyLanguageManager.GetInstance().GetText("Support_chkUse_2");
            this.lblSupportAngle_mini.Text = HyLanguageManager.GetInstance().GetText("lblExpert_SupportAngle");
            this.Raft_chkUse_3.Text = HyLanguageManager.GetInstance().GetText("Raft_chkUse_2");
            this.radPrintSpeedUser_mini.Text = HyLanguageManager.GetInstance().GetText("rdbPrintUser");
            this.tabMini.Text = HyLanguageManager.GetInstance().GetText("tabBasic");
        }

        /// <summary>
        /// Lists profile file names with their extension, not full paths, in the order GetFiles
        /// returns them. Any exception, such as a missing profile folder, is logged and swallowed.
        /// Because GetFiles runs before Clear, a failure leaves the previous list in place.
        /// </summary>
        private void ShowProfileList()
        {
            try
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(HyFrm3DSetting.GetInstnace().PATH_PROFILE);
                FileInfo[] files = directoryInfo.GetFiles();
                this.m_ProfileList.Items.Clear();
                foreach (FileInfo fileInfo in files)
                {
                    // default.ini and hm.ini are skipped by name in any letter case. Of the
                    // remaining files, only those whose extension is exactly ".ssf" are added.
                    // That extension test is case-sensitive, so "A.SSF" is not listed.
                    if (fileInfo.Name.ToLower() != "default.ini" && !(fileInfo.Name.ToLower() == "hm.ini"))
                    {
                        if (!(fileInfo.Extension != ".ssf"))
                        {
                            this.m_ProfileList.Items.Add(fileInfo.Name);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                HyTrace.WriteLineError(ex);
            }
        }

        /// <summary>
        /// Recolors TextBoxes up to five levels below the form (the raft panels). Deeper ones keep their
        /// old color.
        /// </summary>
        private void SetAllControlColor(Color color)
        {
            // The form's own BackColor is left alone. Containers of any type are walked into, and
            // only TextBoxes are recolored.
            foreach (Control control in this.Controls)
            {
                if (control is TextBox)
                {
                    control.BackColor = color;
                }
                if (control.HasChildren)
                {
                    foreach (Control control2 in control.Controls)
                    {
                        if (control2 is TextBox)
                        {
                            control2.BackColor = color;
                        }
                        if (control2.HasChildren)
                        {
                            foreach (Control control3 in control2.Controls)
                            {
                                if (control3 is TextBox)
                                {
                                    control3.BackColor = color;
                                }
                                if (control3.HasChildren)
                                {
                                    foreach (Control control4 in control3.Controls)
                                    {
                                        if (control4 is TextBox)
                                        {
                                            control4.BackColor = color;
                                        }
                                        // At the fifth level there is no HasChildren check. A
                                        // control with no children gives an empty collection, so
                                        // the loop just runs zero times.
                                        foreach (Control control5 in control4.Controls) if (control5 is TextBox) control5.BackColor = color;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true as soon as any control, of any type and not only a TextBox, within five
        /// levels has exactly this BackColor. The comparison is Color equality, so a named color
        /// and the same ARGB value built another way may not match.
        /// </summary>
        private bool ChkAllControlColor(Color color)
        {
            // The walk is depth-first in Controls order. A parent is tested before its children,
            // and the form itself is never tested.
            foreach (Control control in this.Controls)
            {
                if (control.BackColor == color)
                {
                    bool result = true;
                    return result;
                }
                if (control.HasChildren)
                {
                    foreach (Control control2 in control.Controls)
                    {
                        if (control2.BackColor == color)
                        {
                            bool result = true;
                            return result;
                        }
                        if (control2.HasChildren)
                        {
                            foreach (Control control3 in control2.Controls)
                            {
                                if (control3.BackColor == color)
                                {
                                    bool result = true;
                                    return result;
                                }
                                if (control3.HasChildren)
                                {
                                    foreach (Control control4 in control3.Controls)
                                    {
                                        if (control4.BackColor == color)
                                        {
                                            bool result = true;
                                            return result;
                                        }
                                        foreach (Control control5 in control4.Controls) if (control5.BackColor == color) return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // False means no control within the five scanned levels has the color; deeper controls
            // are never checked.
            return false;
        }

        /// <summary>
        /// Public entry point for command notifications, which may arrive on a worker thread. Off
        /// the UI thread it queues _UpdateStatus with BeginInvoke and returns at once without
        /// waiting. The three arguments are wrapped in one object[], so arrArgs is passed as a
        /// single parameter and not spread into separate arguments.
        /// </summary>
        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Action<object, HyCommandType, object[]>(this._UpdateStatus), new object[]
                {
                    sender,
                    eCommand,
                    arrArgs
                });
                return;
            }
            this._UpdateStatus(sender, eCommand, arrArgs);
        }

        /// <summary>
        /// Runs on the UI thread and acts on four command types. Any other command is ignored.
        /// </summary>
        private void _UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
            switch (eCommand)
            {
            case HyCommandType.CMD_COMM_MIRETO_PLUGIN:
                // EnableUSBPrintBtn checks InvokeRequired again. Here that check is false, so the
                // button is set directly.
                this.EnableUSBPrintBtn(true);
                return;
            case HyCommandType.CMD_COMM_MIRETO_UNPLUGIN:
                this.EnableUSBPrintBtn(false);
                return;
            // arrArgs[0] must be a boxed bool. When it is true, arrArgs[1] must be a string
            // version. A wrong type throws InvalidCastException.
            case HyCommandType.CMD_COMM_FIRMWARE_VERSION_UPDATE:
            {
                bool bSuccess = (bool)arrArgs[0];
                if (bSuccess)
                {
                    string firmwareVersion = (string)arrArgs[1];
                    HyPrintSettingManager.GetInstance().FirmwareVersion = firmwareVersion;
                    return;
                }
                // A failed version update stores "---" as the firmware version.
                HyPrintSettingManager.GetInstance().FirmwareVersion = "---";
                return;
            }
            case HyCommandType.CMD_REFRESH_PRINTSETTINGFORM:
                // A refresh command reloads every field of the form through LoadGuiParameter.
                this.LoadGuiParameter();
                return;
            }
        }

        /// <summary>
        /// Sets the sink field's Tag to "0_{max}", where max is the height of the tallest print
        /// model rounded up. For example, heights 8.0 and 12.3 give Ceiling(12.3) = 13 and the Tag
        /// "0_13". The "0.#" format prints an integral double without decimals.
        /// </summary>
        private void RefreshSinkObjectMaxValue()
        {
            Hy3DControl hy3DControl = HyModeManager.GetInstance().GetContext() as Hy3DControl;
            if (hy3DControl != null)
            {
                Hy3DView hy3DView = hy3DControl.Get3DView();
                if (hy3DView != null)
                {
                    // The argument passed to GetPrintModels is used as it stands.
                    List<Hy3DPrintModel> printModels = hy3DView.GetPrintModels(false);
                    if (printModels.Count > 0)
                    {
                        // fTallest starts at 0 and only grows. If every model has a height of 0 or
                        // less, it stays 0 and the print-area fallback below is used.
                        float fTallest = 0f;
                        foreach (Hy3DPrintModel current in printModels)
                        {
                            if (fTallest < current.Height)
                            {
                                fTallest = current.Height;
                            }
                        }
                        if (fTallest != 0f)
                        {
                            this.Quality_txtSinkObject.Tag = string.Format("0_{0:0.#}", System.Math.Ceiling((System.Double)fTallest));
                            return;
                        }
                    }
                }
            }
            // Fallback for every path that finds no value: no 3D control in the current context,
            // no view, no models, or no positive height. For example, a print area height of 150.2
            // gives "0_151".
            this.Quality_txtSinkObject.Tag = string.Format("0_{0:0.#}", System.Math.Ceiling((System.Double)HyPrintSettingManager.GetInstance().PrintAreaHeight));
        }

        /// <summary>
        /// The language argument is not read. DisplayLanguage pulls text for whatever language the
        /// language manager currently holds.
        /// </summary>
        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            this.DisplayLanguage();
        }

        public void RefreshStatus()
        {
        }

        /// <summary>
        /// Registers this form under HY_FORM_EDITOR_NAME. UnRegisterEditor removes it by that same
        /// constant, so the two stay paired through the shared key.
        /// </summary>
        public void RegisterEditor()
        {
            HyFormEditorManager.GetInstance().RegisterEditor(HyFrmPrinterSetting.HY_FORM_EDITOR_NAME, this);
        }

        public void UnRegisterEditor()
        {
            HyFormEditorManager.GetInstance().UnregisterEditor(HyFrmPrinterSetting.HY_FORM_EDITOR_NAME);
        }

        public void UpdateTheme(HyMiretoConstant.HyThemeType rTheme)
        {
        }

        /// <summary>
        /// Marshals through the button's own handle. Off the UI thread, the change is queued and
        /// may apply after this method returns.
        /// </summary>
        public void EnableUSBPrintBtn(bool _enable)
        {
            if (this.m_PrintCommStart.InvokeRequired)
            {
                this.m_PrintCommStart.BeginInvoke(new System.Action<bool>(this._EnableUSBPrintBtn), new object[]
                {
                    _enable
                });
                return;
            }
            this._EnableUSBPrintBtn(_enable);
        }

        /// <summary>
        /// Public, so calling it directly off the UI thread skips the marshaling in
        /// EnableUSBPrintBtn.
        /// </summary>
        public void _EnableUSBPrintBtn(bool _enable)
        {
            this.m_PrintCommStart.Enabled = _enable;
        }

        /// <summary>
        /// A Paint handler for radio buttons that draws a 7x7 dot at (2,6) after the control's own
        /// painting, so the dot covers the default glyph. The dot is filled cyan when checked and
        /// white when not, so the unchecked state is an opaque white dot.
        /// </summary>
        private void OnPaintofChecked(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            RadioButton radioButton = (RadioButton)sender;
            Rectangle rect = new Rectangle(2, 6, 7, 7);
            if (radioButton.Checked)
            {
                graphics.FillEllipse(new SolidBrush(HyFrmPrinterSetting.HY_CYAN), rect);
                graphics.DrawEllipse(new Pen(new SolidBrush(HyFrmPrinterSetting.HY_CYAN), 1f), rect);
                return;
            }
            graphics.FillEllipse(new SolidBrush(Color.White), rect);
            graphics.DrawEllipse(new Pen(new SolidBrush(Color.White), 1f), rect);
        }

        /// <summary>
        /// Same as OnPaintofChecked except the dot sits one pixel lower, at (2,7).
        /// </summary>
        private void OnPaintofChecked2(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            RadioButton radioButton = (RadioButton)sender;
            Rectangle rect = new Rectangle(2, 7, 7, 7);
            if (radioButton.Checked)
            {
                graphics.FillEllipse(new SolidBrush(HyFrmPrinterSetting.HY_CYAN), rect);
                graphics.DrawEllipse(new Pen(new SolidBrush(HyFrmPrinterSetting.HY_CYAN), 1f), rect);
                return;
            }
            graphics.FillEllipse(new SolidBrush(Color.White), rect);
            graphics.DrawEllipse(new Pen(new SolidBrush(Color.White), 1f), rect);
        }

        /// <summary>
        /// Clears the title highlight on every input first through HighlightInputControl, then
        /// colors this panel's title cyan. The panel's Tag must hold its title Label. Any other
        /// object throws InvalidCastException, and a null Tag throws NullReferenceException at the
        /// ForeColor assignment.
        /// </summary>
        private void PnlOnMouseEnter(object sender, System.EventArgs e)
        {
            this.HighlightInputControl(Color.White, HyFrmPrinterSetting.CHANGED_VALUE_TYPE.CLEAR_TITLE_COLOR);
            Panel panel = (Panel)sender;
            Label label = (Label)panel.Tag;
            label.ForeColor = HyFrmPrinterSetting.HY_CYAN;
        }

        /// <summary>
        /// MouseLeave also fires when the pointer moves onto a child control inside the panel. So
        /// the title is only reset to white when the cursor is truly outside the panel's client
        /// rectangle. Moving between children keeps it cyan.
        /// </summary>
        private void PnlOnMouseLeave(object sender, System.EventArgs e)
        {
            Panel panel = (Panel)sender;
            Point point = panel.PointToClient(Cursor.Position);
            if (!panel.ClientRectangle.Contains(point))
            {
                Label label = (Label)panel.Tag;
                label.ForeColor = Color.White;
            }
        }

        /// <summary>
        /// The form does not close or hide itself here. It sends CMD_POPUP_PRINTOPTIONS with false
        /// through the command manager, and whoever handles that command acts on it.
        /// </summary>
        private void m_picClose_Click(object sender, System.EventArgs e)
        {
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_POPUP_PRINTOPTIONS, new object[]
            {
                false
            });
        }
    }
}
