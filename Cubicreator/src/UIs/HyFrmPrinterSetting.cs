/*
 * Connects the print-settings form's controls to the shared HyPrintSettingManager singleton, and
 * manages the profile files (.ssf) kept in the PATH_PROFILE folder. Most option handlers follow
 * the same order. They set QuickSetting to "user" and copy the control's value into the manager.
 * They check rdbPrintUser, call SaveGuiValue, send CMD_GCODE_SETDIRTY through HyCommandManager,
 * clear the profile list markers and set ValueChanged. Preset and profile actions instead reload
 * the whole manager state and then call LoadGuiParameter so the controls show it. Saving G-code
 * and printing both stop first if ChkAllControlColor reports a red control, and both close the
 * popup with CMD_POPUP_PRINTOPTIONS when done.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Management;
using System.IO;
using System.Windows.Forms;


using Cubicreator.UICore;
using Cubicreator.Engine3D;
using Cubicreator.ThirdParty.Platform;

using WeifenLuo.WinFormsUI.Docking;

namespace Cubicreator.UIs
{
    public partial class HyFrmPrinterSetting : Form, IHyFormEditor
    {
        /// <summary>
        /// Applies the slow preset: it loads the QUALITY profiles, reloads every control from the
        /// manager, and colors only the quick-setting speed and layer fields yellow.
        /// </summary>
        private void rdbPrintSlow_MouseClick(object sender, MouseEventArgs e)
        {
            // Returns early when the radio is not checked after the click, so the preset is only
            // applied when this option is actually selected.
            if (rdbPrintSlow.Checked == false)
                return;

            // All three mini radio groups are cleared first so no selection from an earlier preset
            // stays behind; only the speed group gets a new selection below, and the cool and
            // infill groups are left with nothing checked.
            SetRadioGroupChecked(RADIO_GROUP_TYPE.SPEED, false);
            SetRadioGroupChecked(RADIO_GROUP_TYPE.COOL, false);
            SetRadioGroupChecked(RADIO_GROUP_TYPE.INFILL, false);

            radPrintSpeedSlow_mini.Checked = true;

            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();
            manager.LoadProfiles(QuickSettingType.QUALITY);
            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
            // LoadGuiParameter must come after LoadProfiles so the controls show the freshly
            // loaded values; the white reset comes before the yellow highlight so only the
            // quick-setting fields stay marked.
            LoadGuiParameter();
            SetAllControlColor(Color.White);
            HighlightInputControl(Color.Yellow, CHANGED_VALUE_TYPE.QUICKSETTING_CHANGED);


            timer1.Enabled = true;
            // While this preset is active, the acceleration combo and its label are disabled and
            // the combo is forced to index 2.
            lblPrinter_Accel.Enabled = false;
            Machine_cmbAccel.Enabled = false;
            Machine_cmbAccel.SelectedIndex = 2;

            // A preset is not a saved profile, so the list selection is cleared and ClearListBox
            // runs.
            m_ProfileList.ClearSelected();
            ClearListBox();
            ValueChanged = true;
        }

        /// <summary>
        /// Colors a fixed set of controls for each change type: MATERIAL_CHANGED and
        /// QUICKSETTING_CHANGED paint input box backgrounds, and CLEAR_TITLE_COLOR paints the
        /// section title text. Any other type leaves every control unchanged.
        /// </summary>
        private void HighlightInputControl(Color clHighlight, CHANGED_VALUE_TYPE type)
        {
            switch (type)
            {
                case HyFrmPrinterSetting.CHANGED_VALUE_TYPE.MATERIAL_CHANGED:
                    Filament_txtLeftTemperature.BackColor = clHighlight;
                    Filament_txtBedTemperature.BackColor = clHighlight;
                    Filament_txtChamberTemperature.BackColor = clHighlight;
                    Filament_txtFlow.BackColor = clHighlight;
                    break;
                case HyFrmPrinterSetting.CHANGED_VALUE_TYPE.QUICKSETTING_CHANGED:
                    Quality_txtLayerHeight.BackColor = clHighlight;
                    Speed_txtPrint.BackColor = clHighlight;
                    Speed_txtTravel.BackColor = clHighlight;
                    Speed_txtInnerWall.BackColor = clHighlight;
                    Speed_txtOuterWall.BackColor = clHighlight;
                    Speed_txtBottomLayer.BackColor = clHighlight;
                    Speed_txtInfill.BackColor = clHighlight;
                    break;
                case HyFrmPrinterSetting.CHANGED_VALUE_TYPE.CLEAR_TITLE_COLOR:
                    m_ExpertTitleFilament.ForeColor = clHighlight;
                    m_ExpertTitleTemp.ForeColor = clHighlight;
                    m_ExpertTitleQuality.ForeColor = clHighlight;
                    m_ExpertTitleInfill.ForeColor = clHighlight;
                    m_ExpertTitleSupport.ForeColor = clHighlight;
                    m_ExpertTitleRaft.ForeColor = clHighlight;
                    m_ExpertTitleRetract.ForeColor = clHighlight;
                    m_ExpertTitleSpeed.ForeColor = clHighlight;
                    m_ExpertTitleFixModel.ForeColor = clHighlight;
                    m_ExpertTitleCool.ForeColor = clHighlight;
                    m_PrinterTitleSet.ForeColor = clHighlight;
                    break;
            }
        }
        /// <summary>
        /// Custom-option handler: the checkbox state goes straight into the manager and the
        /// settings are marked "user" both in the manager and on rdbPrintUser. The G-code is then
        /// flagged dirty, so the next slice uses the new value.
        /// </summary>
        private void Quality_chkSpilralize_MouseClick(object sender, MouseEventArgs e)
        {
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();
            manager.QuickSetting = "user";
            manager.SpiralizeMode = (Quality_chkSpilralize.Checked);
            rdbPrintUser.Checked = true;

            SaveGuiValue();
            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
            ClearListBox();
            ValueChanged = true;
        }
        /// <summary>
        /// Same sequence as the spiralize handler. The fix checkboxes 1, 2, 4, 8 and 16 each write
        /// only their own FixHorrible_ property, so several can be on at once.
        /// </summary>
        private void Quality_chkFix1_MouseClick(object sender, MouseEventArgs e)
        {
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();
            manager.QuickSetting = "user";
            // Unchecking the box writes false, which turns this option off in the manager.
            manager.FixHorrible_1 = (Quality_chkFix1.Checked);
            rdbPrintUser.Checked = true;

            SaveGuiValue();
            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
            ClearListBox();
            ValueChanged = true;
        }
        private void Quality_chkFix2_MouseClick(object sender, MouseEventArgs e)
        {
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();
            manager.QuickSetting = "user";
            manager.FixHorrible_2 = (Quality_chkFix2.Checked);
            rdbPrintUser.Checked = true;

            SaveGuiValue();
            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
            ClearListBox();
            ValueChanged = true;
        }
        private void Quality_chkFix4_MouseClick(object sender, MouseEventArgs e)
        {
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();
            manager.QuickSetting = "user";
            manager.FixHorrible_4 = (Quality_chkFix4.Checked);
            rdbPrintUser.Checked = true;

            SaveGuiValue();
            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
            ClearListBox();
            ValueChanged = true;
        }
        private void Quality_chkFix8_MouseClick(object sender, MouseEventArgs e)
        {
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();
            manager.QuickSetting = "user";
            manager.FixHorrible_8 = (Quality_chkFix8.Checked);
            rdbPrintUser.Checked = true;

            SaveGuiValue();
            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
            ClearListBox();
            ValueChanged = true;
        }
        private void Quality_chkFix16_MouseClick(object sender, MouseEventArgs e)
        {
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();
            manager.QuickSetting = "user";
            manager.FixHorrible_16 = (Quality_chkFix16.Checked);
            rdbPrintUser.Checked = true;
            SaveGuiValue();
            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
            ClearListBox();
            ValueChanged = true;
        }
        /// <summary>
        /// Turning retraction on or off also enables or disables its distance, minimal distance and
        /// minimal extrusion boxes, so those values can only be edited while retraction is on.
        /// </summary>
        private void Retraction_chkUse_MouseClick(object sender, MouseEventArgs e)
        {
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();
            manager.QuickSetting = "user";
            manager.RetractionEnable = (Retraction_chkUse.Checked);
            rdbPrintUser.Checked = true;

            // The Enabled state is copied from the checkbox after the manager is updated, so the
            // UI and RetractionEnable always match after this handler runs.
            Retraction_txtDistance.Enabled = Retraction_chkUse.Checked;
            Retraction_txtMinimalDistance.Enabled = Retraction_chkUse.Checked;
            Retraction_txtMinimalExtrusion.Enabled = Retraction_chkUse.Checked;

            SaveGuiValue();
            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
            ClearListBox();
            ValueChanged = true;
        }
        /// <summary>
        /// Writes EnableCombing from the checkbox, following the same custom-option sequence.
        /// </summary>
        private void Retraction_chkCombing_MouseClick(object sender, MouseEventArgs e)
        {
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();
            manager.QuickSetting = "user";
            manager.EnableCombing = (Retraction_chkCombing.Checked);
            rdbPrintUser.Checked = true;

            SaveGuiValue();
            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
            ClearListBox();
            ValueChanged = true;
        }
        /// <summary>
        /// Writes RetractionWallEnable from the checkbox, following the same custom-option
        /// sequence.
        /// </summary>
        private void Retraction_chkWallRetraction_MouseClick(object sender, MouseEventArgs e)
        {
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();
            manager.QuickSetting = "user";
            manager.RetractionWallEnable = (Retraction_chkWallRetraction.Checked);
            rdbPrintUser.Checked = true;

            SaveGuiValue();
            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
            ClearListBox();
            ValueChanged = true;
        }
        /// <summary>
        /// Unlike the other option handlers, this one clears the list markers inline instead of
        /// calling ClearListBox.
        /// </summary>
        private void Support_chkUseLayer_MouseClick(object sender, MouseEventArgs e)
        {
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();
            manager.QuickSetting = "user";
            manager.SupportLayerUse = (Support_chkUseLayer.Checked);
            rdbPrintUser.Checked = true;

            SaveGuiValue();
            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);

            // Removes the "*" marker that lstProfile_DoubleClick puts on the loaded profile,
            // because the settings no longer match that file.
            for (int i = 0; i < m_ProfileList.Items.Count; i++)
            {
                m_ProfileList.Items[i] = m_ProfileList.Items[i].ToString().Replace("*", "");
            }
            m_ProfileList.ClearSelected();
            ValueChanged = true;
        }
        /// <summary>
        /// Writes CoolHeadLift from the checkbox, following the same custom-option sequence.
        /// </summary>
        private void Cool_chkHeadLift_MouseClick(object sender, MouseEventArgs e)
        {
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();
            manager.QuickSetting = "user";
            manager.CoolHeadLift = Cool_chkHeadLift.Checked;
            rdbPrintUser.Checked = true;

            SaveGuiValue();
            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
            ClearListBox();
            ValueChanged = true;
        }
        /// <summary>
        /// Shared by Raft_chkUse and Raft_chkUse_3. The sender is cast to CheckBox, so wiring this
        /// handler to any other control type throws InvalidCastException.
        /// </summary>
        private void Raft_chkUse_MouseClick(object sender, MouseEventArgs e)
        {
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();

            CheckBox chk_raft = (CheckBox)sender;
            
            manager.QuickSetting = "user";
            // Mirrors the clicked box onto both raft checkboxes so the two views agree.
            Raft_chkUse.Checked = Raft_chkUse_3.Checked = chk_raft.Checked;

            // Enables or disables every brim, raft and skirt field together, because all adhesion
            // types depend on this one switch.
            Raft_cmbType.Enabled = chk_raft.Checked;
            Raft_cmbType_3.Enabled = chk_raft.Checked;
            Raft_txtMargin.Enabled = chk_raft.Checked;
            Raft_txtLineSpacing.Enabled = chk_raft.Checked;
            Raft_txtSpeed.Enabled = chk_raft.Checked;
            Raft_txtBrimLineCnt.Enabled = chk_raft.Checked;
            Skirt_txtLineCnt.Enabled = chk_raft.Checked;
            Skirt_txtDistance.Enabled = chk_raft.Checked;
            Skirt_txtMinLength.Enabled = chk_raft.Checked;
            Raft_AirGap.Enabled = chk_raft.Checked;
            Raft_Temperature.Enabled = chk_raft.Checked;

            // RaftUse is read after the mirroring, so it equals the state of whichever box was
            // clicked.
            manager.RaftUse = Raft_chkUse.Checked;
            rdbPrintUser.Checked = true;

            SaveGuiValue();
            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
            ClearListBox();
            ValueChanged = true;
        }

        /// <summary>
        /// Write-only switch that shows or hides the air-gap field and its three labels together;
        /// only the raft adhesion type shows them.
        /// </summary>
        bool VisibleRaftAdhesiveStrength { set { Raft_AirGap.Visible = value;
                                                lblExpert_AirGap.Visible = value;
                                                label1.Visible = value;
                                                label2.Visible = value;} }

        /// <summary>
        /// Maps the combo index to an adhesion mode: 0 is "brim", 1 is "raft" and 2 is "skirt". The
        /// matching detail panel is brought to the front. Any other index, such as -1 with no
        /// selection, leaves Platfrom_adhesion and the panels unchanged but still runs the steps
        /// after the switch.
        /// </summary>
        private void SetRaftUiState(ComboBox cb)
        {
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();
            manager.QuickSetting = "user";

            switch (cb.SelectedIndex)
            {
                case 0: //Brim
                    manager.Platfrom_adhesion = "brim";
                    pnlRaft_Brim.BringToFront();
                    VisibleRaftAdhesiveStrength = false;
                    break;
                case 1: //Raft
                    manager.Platfrom_adhesion = "raft";
                    pnlRaft_Raft.BringToFront();
                    VisibleRaftAdhesiveStrength = true;
                    break;
                case 2: //Skirt
                    manager.Platfrom_adhesion = "skirt";
                    pnlRaft_Skirt.BringToFront();
                    VisibleRaftAdhesiveStrength = false;
                    break;
            }
            // Copies the index onto Raft_cmbType, so the main combo follows when the change came
            // from Raft_cmbType_3.
            Raft_cmbType.SelectedIndex = cb.SelectedIndex;
            rdbPrintUser.Checked = true;
        }

        /// <summary>
        /// SelectionChangeCommitted fires only for user selections, not for programmatic ones.
        /// Setting SelectedItem on both combos below therefore does not call this handler again.
        /// </summary>
        private void Raft_cmbType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();
            ComboBox cb = (ComboBox)sender;

            SetRaftUiState(cb);

            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
            ClearListBox();
            // Keeps both raft type combos on the same item after the state update.
            Raft_cmbType_3.SelectedItem = Raft_cmbType.SelectedItem = cb.SelectedItem;
            ValueChanged = true;
        }

        /// <summary>
        /// Shared by Support_chkUse and Support_chkUse_3. It mirrors the clicked state onto both
        /// checkboxes and enables or disables every support input along with it.
        /// </summary>
        private void Support_chkUse_MouseClick(object sender, MouseEventArgs e)
        {
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();

            CheckBox chk_support = (CheckBox)sender;

            manager.QuickSetting = "user";
            Support_chkUse.Checked = Support_chkUse_3.Checked = chk_support.Checked;
            Support_cmbType.Enabled = chk_support.Checked;
            Support_cmbStructure.Enabled = chk_support.Checked;
            Support_cmbStructure_3.Enabled = chk_support.Checked;
            Support_cmbStructure_3.Enabled = chk_support.Checked;
            Support_txtFillRate.Enabled = chk_support.Checked;
            Support_txtDistanceXY.Enabled = chk_support.Checked;
            Support_txtDistanceZ.Enabled = chk_support.Checked;
            Support_txtAngle.Enabled = chk_support.Checked;
            Support_txtAngle_2.Enabled = chk_support.Checked;

            // SupportUse is read after the mirroring, so it matches the clicked box.
            manager.SupportUse = Support_chkUse.Checked;
            rdbPrintUser.Checked = true;

            SaveGuiValue();
            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
            ClearListBox();
            ValueChanged = true;
        }

        /// <summary>
        /// Index 0 maps to "Everywhere" and 1 to "Touchplate". Any other index leaves SupportType
        /// unchanged, but the G-code is still marked dirty.
        /// </summary>
        private void Support_cmbType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();

            manager.QuickSetting = "user";
            Support_cmbType.SelectedIndex = cb.SelectedIndex;
            rdbPrintUser.Checked = true;

            switch (cb.SelectedIndex)
            {
                case 0:
                    manager.SupportType = "Everywhere";
                    break;
                case 1:
                    manager.SupportType = "Touchplate";
                    break;
            }

            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
            ClearListBox();
            ValueChanged = true;
        }
        /// <summary>
        /// Index 0 maps to "Line", 1 to "Connect Line" and 2 to "Grid". Both structure combos are
        /// set to the chosen index first so they stay in sync.
        /// </summary>
        private void Support_cmbStructure_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();

            manager.QuickSetting = "user";
            Support_cmbStructure.SelectedIndex = Support_cmbStructure_3.SelectedIndex = cb.SelectedIndex;
            rdbPrintUser.Checked = true;

            switch (cb.SelectedIndex)
            {
                case 0:
                    manager.SupportStructure = "Line";
                    break;
                case 1:
                    manager.SupportStructure = "Connect Line";
                    break;
                case 2:
                    manager.SupportStructure = "Grid";
                    break;
            }

            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
            ClearListBox();
            ValueChanged = true;
        }
        /// <summary>
        /// Searches the device list for a key equal to the selected model text; the comparison is
        /// ordinal and case-sensitive. On a match it loads that device profile into SelectedDevice
        /// and then reloads the controls. With no match nothing changes and the G-code is not
        /// marked dirty.
        /// </summary>
        private void Machine_cmbModel_SelectionChangeCommitted(object sender, EventArgs e)
        {
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();
            foreach (string name in manager.DeviceList.Keys)
            {
                if (name.Equals(Machine_cmbModel.SelectedItem.ToString()))
                {
                    manager.SelectedDevice.LoadDeviceProfile(manager.DeviceList[name]);
                    LoadGuiParameter();
                    HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
                    ValueChanged = true;
                }
            }
        }
        /// <summary>
        /// The combo text is lowercased before matching, so "Fast" and "fast" select the same case.
        /// Text matching no case leaves Acceleration as it was, but the G-code is still marked
        /// dirty.
        /// </summary>
        private void Machine_cmbAccel_SelectionChangeCommitted(object sender, EventArgs e)
        {
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();
            switch (Machine_cmbAccel.Text.ToLower())
            {
                case "fast":
                    manager.Acceleration = (400);
                    break;
                case "normal":
                    manager.Acceleration = (400);
                    break;
                case "slow":
                    manager.Acceleration = (400);
                    break;
            }
            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
            ValueChanged = true;
        }
        /// <summary>
        /// Imports a profile by copying the chosen file into the profile folder under its own name,
        /// overwriting any file with that name. The list is refreshed even when the dialog is
        /// cancelled.
        /// </summary>
        private void btnLoadSetting_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlgOpenProfile = new OpenFileDialog();
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();

            dlgOpenProfile.DefaultExt = "ssf";
            dlgOpenProfile.Filter = "Profile Files|*.ssf;|All files|*.*";
            dlgOpenProfile.Multiselect = false;
            dlgOpenProfile.Title = "Load profile file";
            dlgOpenProfile.InitialDirectory = HyFrm3DSetting.GetInstnace().PATH_PROFILE;
            if (dlgOpenProfile.ShowDialog() == DialogResult.OK)
            {
                // Skips the copy when the chosen file already sits in the profile folder, because
                // File.Copy onto the same path throws IOException.
                if(dlgOpenProfile.FileName != HyFrm3DSetting.GetInstnace().PATH_PROFILE + "\\" + dlgOpenProfile.SafeFileName)
                {
                    System.IO.File.Copy(dlgOpenProfile.FileName, HyFrm3DSetting.GetInstnace().PATH_PROFILE + "\\" + dlgOpenProfile.SafeFileName, true);
                }
                
            }
            ShowProfileList();
        }
        /// <summary>
        /// Deletes the selected profile file after a Yes/No confirmation. It returns quietly when
        /// nothing is selected or the file no longer exists.
        /// </summary>
        private void btnKillSetting_Click(object sender, EventArgs e)
        {
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();
            if (m_ProfileList.Text == "")
                return;
            // The leading "*" that marks the loaded profile is removed to get the real file name;
            // the confirmation text still shows the list entry as it appears.
            string profileName = m_ProfileList.Text.Replace("*", "");
            if (System.IO.File.Exists(HyFrm3DSetting.GetInstnace().PATH_PROFILE + "\\" + profileName) == false)
                return;

            if (WinUtil.ShowMessageBoxOwnerReturnResult(this, "[" + m_ProfileList.Text + "] Delete selected profile?", "Delete profile", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            System.IO.File.Delete(HyFrm3DSetting.GetInstnace().PATH_PROFILE + "\\" + profileName);
            m_ProfileList.ClearSelected();
            ShowProfileList();
        }

        /// <summary>
        /// CreatePrintSettingPreset runs before LoadProfiles so the STANDARD preset exists when it
        /// is loaded. rdbPrintMid is checked to show the preset that is now active.
        /// </summary>
        private void btnLoadDefault_Click(object sender, EventArgs e)
        {
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();
            manager.CreatePrintSettingPreset(QuickSettingType.STANDARD);
            manager.LoadProfiles(QuickSettingType.STANDARD);
            LoadGuiParameter();
            rdbPrintMid.Checked = true;
            m_ProfileList.ClearSelected();
        }
        /// <summary>
        /// Suggests a file name built from the selected device. If it splits on '-' into exactly
        /// two parts, the trimmed second part is used; otherwise the whole string is used. For
        /// example, "A - B200" gives "B200_New profile name", "x-y-z" gives "x-y-z_New profile
        /// name", and an empty device gives "_New profile name".
        /// </summary>
        private void btnSaveSetting_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlgOpenProfile = new SaveFileDialog();
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();

            var res = manager.CurrentPrintSetting.SelectedDevice;
            string machine = string.Empty;
            if (!string.IsNullOrEmpty(res))
            {
                string[] temp = res.Split('-');
                if (temp.Length != 2)
                {
                    machine = res;
                }
                else
                {
                    machine = temp[1].Trim();
                }
            }
            dlgOpenProfile.FileName = string.Format("{0}_New profile name", machine);
            dlgOpenProfile.Filter = "Profile Files|*.ssf|All files|*.*";
            dlgOpenProfile.Title = "Save profile file";
            dlgOpenProfile.InitialDirectory = HyFrm3DSetting.GetInstnace().PATH_PROFILE;
            if (dlgOpenProfile.ShowDialog() == DialogResult.Cancel)
                return;

            // Writes the current manager state to the chosen path, then refreshes the list so a
            // file saved into the profile folder appears.
            manager.SaveSSFConfiguration(dlgOpenProfile.FileName);
            ShowProfileList();
        }
        /// <summary>
        /// Loads a profile after confirmation. It copies the file over PATH_DEFAULT, loads it into
        /// the manager as a "user" setting and reloads the controls.
        /// </summary>
        private void lstProfile_DoubleClick(object sender, EventArgs e)
        {
            if (m_ProfileList.Text == "")
                return;

            string file = string.Format("{0}//{1}", HyFrm3DSetting.GetInstnace().PATH_PROFILE, m_ProfileList.Text.Replace("*", ""));

            if (WinUtil.ShowMessageBoxOwnerReturnResult(this, "[" + m_ProfileList.Text + "] Load selected profile?", "Load profile", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();

            // The copy runs before LoadSSFConfiguration, so the file at PATH_DEFAULT is replaced
            // even if loading fails afterwards.
            System.IO.File.Copy(file, HyPrintSettingManager.PATH_DEFAULT, true);
            manager.QuickSetting = "user";
            manager.LoadSSFConfiguration(file);
            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);

            LoadGuiParameter();
            // Puts a single "*" on the selected entry and strips it from all others, so exactly
            // one item marks the profile that is loaded. The item text is rebuilt without any old
            // "*" to avoid doubling the marker.
            for (int i = 0; i < m_ProfileList.Items.Count; i++)
            {
                if (i == m_ProfileList.SelectedIndex)
                {
                    m_ProfileList.Items[i] = "*" + m_ProfileList.Text.Replace("*", "");
                }
                else
                {
                    m_ProfileList.Items[i] = m_ProfileList.Items[i].ToString().Replace("*", "");
                }
            }

            rdbPrintUser.Checked = true;
            ValueChanged = true;
        }
        /// <summary>
        /// Stops with MSG_ERR_SETERR when ChkAllControlColor(Color.Red) is true. Otherwise it
        /// offers a save dialog whose default name is the left extruder material, an underscore and
        /// the loaded model's file name without extension, forced to ASCII.
        /// </summary>
        private void btn_SaveGCode_Click(object sender, EventArgs e)
        {
            if (ChkAllControlColor(Color.Red))
            {
                WinUtil.ShowMessageBoxOwner(this, HyLanguageManager.GetInstance().GetText("MSG_ERR_SETERR"));
                return;
            }

            string filename = Path.GetFileNameWithoutExtension(HyValue.GetInstance().LoadedSafedFile);

            SaveFileDialog dlgSI = new SaveFileDialog();
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();
            dlgSI.FileName = string.Format("{0}_{1}", manager.LeftExtruder_Material, filename);
            dlgSI.FileName = WinUtil.ForceConvertingToAsciiString(dlgSI.FileName);
            dlgSI.Filter = "GCode-Files|*.hvs;*.HVS;*.Hvs"; 
          
            dlgSI.Title = "Save gcode file";
            dlgSI.InitialDirectory = HyValue.GetInstance().LoadedFilePath;
            if (dlgSI.ShowDialog() == DialogResult.OK)
            {
                // The 3D view screenshot is stored on the current history record before
                // CMD_SLICE_GCODE is sent with the chosen path. The cast to Hy3DControl gives null
                // if the context is another type.
                HistoryRecord record = HyDatabaseManager.GetInstance().CurrentHistoryRecord;
                Hy3DControl con3D = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                record.PrintPreviewImage = con3D.CaptureScreenShot();

                HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_SLICE_GCODE, dlgSI.FileName);
            }
            // The options popup is closed whether the dialog was confirmed or cancelled.
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_POPUP_PRINTOPTIONS, false);
        }

        /// <summary>
        /// Checks the connection in a fixed order: an empty connected device gives NOT_CONNECT, and
        /// "Busy" gives BUSY. Otherwise the connected device is compared with the selected one,
        /// falling back to DefaultDevice when none is selected. For example, connected "X",
        /// selected "" and default "X" gives PORT_ERROR_NO, while a default of "Y" gives
        /// INVALID_DEVICE.
        /// </summary>
        private HyPortErrorType CheckConnectedDevice()
        {
            HyPrintSettingManager manager = HyPrintSettingManager.GetInstance();
            string connectedDevice = manager.CurrentPrintSetting.ConnectedDevice;

            if (String.IsNullOrEmpty(connectedDevice))
            {
                return HyPortErrorType.PORT_ERROR_NOT_CONNECT;
            }
            if (connectedDevice == "Busy")
            {
                return HyPortErrorType.PORT_ERROR_BUSY;
            }
            var selectdDevice = manager.CurrentPrintSetting.SelectedDevice;
            if (String.IsNullOrEmpty(selectdDevice))
            {
                selectdDevice = manager.CurrentPrintSetting.DefaultDevice;
            }
            if (connectedDevice != selectdDevice)
            {
                return HyPortErrorType.PORT_ERROR_INVALID_DEVICE;
            }
            return HyPortErrorType.PORT_ERROR_NO;

        }
        /// <summary>
        /// Uses the same red-control check as saving G-code. It stores a screenshot on the history
        /// record, asks for slicing for print and closes the popup.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (ChkAllControlColor(Color.Red))
            {
                WinUtil.ShowMessageBoxOwner(this, HyLanguageManager.GetInstance().GetText("MSG_ERR_SETERR"));
                return;
            }
            
            //Capture screen shot
            HistoryRecord record = HyDatabaseManager.GetInstance().CurrentHistoryRecord;
            Hy3DControl con3D = HyModeManager.GetInstance().GetContext() as Hy3DControl;
            record.PrintPreviewImage = con3D.CaptureScreenShot();

            HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_SLICING_FOR_PRINT);
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_POPUP_PRINTOPTIONS, false);
        }
        /// <summary>
        /// Only closes the options popup; settings already pushed to the manager stay as they are.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {

            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_POPUP_PRINTOPTIONS, false);
        }
        private void Filament_txtLeftTemperature_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Rejects a decimal point in the fields listed below, such as fill rate, layer and line
        /// counts, overlap and fan speeds. For example, "20.5" in Infill_txtRate gives false and
        /// "20" gives true. Any other field name always gives true, and only the presence of '.' is
        /// checked.
        /// </summary>
        bool IsValidInputType(TextBox sender)
        {
            bool bDot = sender.Text.Contains('.');
            switch (sender.Name)
            {
                case "Infill_txtRate":
                case "Infill_txtTopCnt":
                case "Infill_txtBtmCnt":
                case "Infill_txtOverlap":
                case "Support_txtFillRate":
                case "Raft_txtBrimLineCnt":
                case "Skirt_txtLineCnt":
                case "Cool_txtMinSpeed":
                case "Cool_txtMaxSpeed":
                    if (bDot)
                        return false;
                    break;
            }

            return true;
        }
        /// <summary>
        /// Sets every radio button in the chosen group to the same state; the preset handler calls
        /// it with false to clear a group before checking one option.
        /// </summary>
        private void SetRadioGroupChecked(RADIO_GROUP_TYPE type, bool bCheckedState)
        {
            switch (type)
            {
                // The cool group has four radios and the infill group five, including each group's
                // User option.
                case RADIO_GROUP_TYPE.COOL:
                    radCool_Low.Checked = bCheckedState;
                    radCool_Medium.Checked = bCheckedState;
                    radCool_Fast.Checked = bCheckedState;
                    radCool_User.Checked = bCheckedState;
                    break;
                case RADIO_GROUP_TYPE.INFILL:
                    radInfillSolid_mini.Checked = bCheckedState;
                    radInfillMedium_mini.Checked = bCheckedState;
                    radInfillLite_mini.Checked = bCheckedState;
                    radInfillNone_mini.Checked = bCheckedState;
                    radInfillUser_mini.Checked = bCheckedState;
                    break;
                case RADIO_GROUP_TYPE.SPEED:
                    radPrintSpeedFast_mini.Checked = bCheckedState;
                    radPrintSpeedNormal_mini.Checked = bCheckedState;
                    radPrintSpeedSlow_mini.Checked = bCheckedState;
                    radPrintSpeedUser_mini.Checked = bCheckedState;
                    break;
            }
        }
    }
}
