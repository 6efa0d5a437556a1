/*
 * Runs the printer setting form's hover images, filament selection and creation, raft air gap
 * slider, and the copy of form fields into the left extruder filament profile. State is shared
 * through the HyPrintSettingManager singleton. Handlers change it, refresh the controls with
 * LoadGuiParameter, and send CMD_GCODE_SETDIRTY through HyCommandManager. They also set
 * ValueChanged, which is read when the form hides to send a single CMD_POPUP_PRINTOPTIONS_CHANGED.
 * The material combo shows filament names without their device suffix, and RestoreFooter adds it
 * back before any FilamentList lookup. The preset buttons write text into a field and then commit
 * it through Filament_txtLeftTemperature_KeyUp with a synthetic Return key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cubicreator.Properties;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.ThirdParty.Util;
using Cubicreator.UICore;

namespace Cubicreator.UIs
{
	public partial class HyFrmPrinterSetting : Form, IHyFormEditor
	{
		/// <summary>
		/// Swaps a hover-aware control's image to its "s_" variant, chosen by the control's Name.
		/// Controls with other names are left as they are. BtnOnMouseLeave must list the same
		/// names, or a control stays on one image.
		/// </summary>
		private void BtnOnMouseEnter(object sender, EventArgs e)
		{
			Control control = (Control)sender;
			string name;
			switch ((name = control.Name))
			{
			case "m_picClose":
				this.m_picClose.Image = Resources.s_close_window;
				break;
			case "m_ProfileLoad":
				this.m_ProfileLoad.Image = Resources.s_setting_loadprofile;
				break;
			case "m_ProfileDelete":
				this.m_ProfileDelete.Image = Resources.s_setting_deleteprofile;
				break;
			case "m_ProfileDefault":
				this.m_ProfileDefault.Image = Resources.s_setting_loaddefault;
				break;
			case "m_ProfileSave":
				this.m_ProfileSave.Image = Resources.s_setting_saveas;
				break;
			case "m_PrintCommStart":
				this.m_PrintCommStart.Image = Resources.s_setting_usbprinting;
				break;
			case "m_PrintSaveGCode":
				this.m_PrintSaveGCode.Image = Resources.s_setting_savegcode;
				break;
			case "m_PrintCancel":
				this.m_PrintCancel.Image = Resources.s_setting_cancel;
				break;
			}
		}

		/// <summary>
		/// Puts back the plain image for the same names handled on mouse enter.
		/// </summary>
		private void BtnOnMouseLeave(object sender, EventArgs e)
		{
			Control control = (Control)sender;
			string name;
			switch ((name = control.Name))
			{
			case "m_picClose":
				this.m_picClose.Image = Resources.close_window;
				break;
			case "m_ProfileLoad":
				this.m_ProfileLoad.Image = Resources.setting_loadprofile;
				break;
			case "m_ProfileDelete":
				this.m_ProfileDelete.Image = Resources.setting_deleteprofile;
				break;
			case "m_ProfileDefault":
				this.m_ProfileDefault.Image = Resources.setting_loaddefault;
				break;
			case "m_ProfileSave":
				this.m_ProfileSave.Image = Resources.setting_saveas;
				break;
			case "m_PrintCommStart":
				this.m_PrintCommStart.Image = Resources.setting_usbprinting;
				break;
			case "m_PrintSaveGCode":
				this.m_PrintSaveGCode.Image = Resources.setting_savegcode;
				break;
			case "m_PrintCancel":
				this.m_PrintCancel.Image = Resources.setting_cancel;
				break;
			}
		}

		/// <summary>
		/// Showing the form resets both flags, so each visible session starts clean. Hiding it
		/// sends the change notification only if a handler set ValueChanged while the form was
		/// shown.
		/// </summary>
		private void HyFrmPrinterSetting_VisibleChanged(object sender, EventArgs e)
		{
			if (base.Visible)
			{
				this.ValueChanged = false;
				this.DirtyObjectSink = false;
				return;
			}
			if (this.ValueChanged)
			{
				HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_POPUP_PRINTOPTIONS_CHANGED);
			}
		}

		/// <summary>
		/// Returns the text before the first underscore, dropping the suffix that RestoreFooter
		/// appends. "PLA_110F" gives "PLA", and "PLA_HT_110F" also gives "PLA". A name with no
		/// underscore comes back whole, because Split then yields a single element.
		/// </summary>
		private string TrimFooter(string strFilament)
		{
			string[] array = strFilament.Split(new char[]{'_'});
			if (array.Length > 0)
			{
				return array[0];
			}
			return strFilament;
		}

		/// <summary>
		/// Builds the FilamentList key by appending the selected device name with "3DP-" replaced
		/// by "_". Device "3DP-110F" with "PLA" gives "PLA_110F". A device name without "3DP-" is
		/// appended with no underscore.
		/// </summary>
		private string RestoreFooter(string strTrimmedFilament)
		{
			strTrimmedFilament += HyPrintSettingManager.GetInstance().CurrentPrintSetting.SelectedDevice.Replace("3DP-", "_");
			return strTrimmedFilament;
		}

		/// <summary>
		/// Rebuilds the full key from the shown name. If no profile file is registered under that
		/// key, the handler returns and changes nothing.
		/// </summary>
		private void Filament_SelectionChangeCommitted(object sender, EventArgs e)
		{
			ComboBox comboBox = (ComboBox)sender;
			HyPrintSettingManager instance = HyPrintSettingManager.GetInstance();
			string strFilament = this.RestoreFooter(comboBox.SelectedItem.ToString());
			if (!instance.FilamentList.ContainsKey(strFilament))
			{
				return;
			}
			instance.SelectedDevice.LeftExtruderMaterial = strFilament;
			// The comparison ignores case because this file writes QuickSetting as both "User" and
			// "user". In User mode only the temperatures from the chosen file are loaded onto the
			// current left filament, so the user's other edits are kept. In any other mode all
			// profiles are reloaded.
			if (instance.QuickSetting.Equals("User", StringComparison.CurrentCultureIgnoreCase))
			{
				string strFilePath = instance.FilamentList[strFilament];
				instance.LeftExtruderFilament.LoadTemperatureSettingOnly(strFilePath, QuickSettingType.USER);
			}
			else
			{
				instance.LoadProfiles(QuickSettingType.NONE);
			}
			HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
			// Must run after the profile load so the controls show the new material's values
			// before they are highlighted in yellow.
			this.LoadGuiParameter();
			this.HighlightInputControl(Color.Yellow, HyFrmPrinterSetting.CHANGED_VALUE_TYPE.MATERIAL_CHANGED);
			// Strips the "*" markers from the profile list and clears its selection after the
			// material change.
			this.ClearListBox();
			this.timer1.Enabled = true;
			this.ValueChanged = true;
		}

		/// <summary>
		/// Shows the air gap as a level counted down from the slider maximum in steps of 50. With
		/// Maximum 300, Value 200 reads "(3)" and Value 300 reads "(1)".
		/// </summary>
		private void UpdateRaftAirGapText()
		{
			int nLevel = 1 + (this.Raft_AirGap.Maximum - this.Raft_AirGap.Value) / 50;
			this.lblExpert_AirGap.Text = string.Concat(new object[]
			{
				HyLanguageManager.GetInstance().GetText("lblExpert_AirGap"),
				"(",
				nLevel,
				")"
			});
		}

		/// <summary>
		/// Snaps the slider to the nearest multiple of 50, rounding a remainder of 25 or more up.
		/// So 174 becomes 150 and 175 becomes 200. Setting Value to a different number raises this
		/// handler again; that nested call finds an exact multiple and does the update.
		/// </summary>
		private void Raft_AirGap_ValueChanged(object sender, EventArgs e)
		{
			HyPrintSettingManager instance = HyPrintSettingManager.GetInstance();
			if (this.Raft_AirGap.Value % 50 > 24)
			{
				this.Raft_AirGap.Value = (this.Raft_AirGap.Value / 50 + 1) * 50;
			}
			else
			{
				this.Raft_AirGap.Value = this.Raft_AirGap.Value / 50 * 50;
			}
			this.UpdateRaftAirGapText();
			// The slider is in thousandths, so 150 stores an AirGap of 0.15. Only a real change
			// switches the quick setting to user, checks the User radio, copies every field
			// through SaveGuiValue and marks the G-code dirty.
			if (instance.AirGap != (float)this.Raft_AirGap.Value / 1000f)
			{
				instance.QuickSetting = "user";
				instance.AirGap = (float)this.Raft_AirGap.Value / 1000f;
				this.rdbPrintUser.Checked = true;
				this.SaveGuiValue();
				HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
				this.ValueChanged = true;
			}
		}

		/// <summary>
		/// When Return is pressed in the material combo and the user confirms, creates a new
		/// filament profile named by the typed text and filled from the form's current values. A
		/// name already in FilamentList ends the handler silently. A field whose text fails to
		/// parse leaves the new profile's default in place.
		/// </summary>
		private void Filament_cmbLeftMaterial_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Return)
			{
				return;
			}
			if (WinUtil.ShowMessageBoxOwnerReturnResult(this, "Add new filament?", "New filament", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			float fValue = 0f;
			int nValue = 0;
			ComboBox comboBox = (ComboBox)sender;
			// The typed name is used exactly as the FilamentList key and the file name, with no
			// device suffix appended.
			string strName = comboBox.Text.ToString().Trim();
			if (HyPrintSettingManager.GetInstance().FilamentList.ContainsKey(strName))
			{
				return;
			}
			// The path is built by plain concatenation, so the default folder string must end with
			// a path separator for the file to land inside it.
			string strFilePath = HyPrintSettingManager.GetInstance().DEFAULT_PATH_FILAMENT_PROFILE + strName + ".ini";
			FilamentProfile filamentProfile = new FilamentProfile();
			filamentProfile.FilePath = strFilePath;
			filamentProfile.Name = strName;
			if (HyConvert.TryParse(this.Filament_txtFlow.Text.Trim(), out fValue))
			{
				filamentProfile.FilamentFlow = fValue;
			}
			// Ties the new profile to exactly one machine, the model selected in Machine_cmbModel.
			filamentProfile.SupportedMachineCount = 1u;
			filamentProfile.MachineList = new List<string>();
			filamentProfile.MachineList.Add(this.Machine_cmbModel.SelectedItem.ToString());
			// Parses with ignoreCase true, so "User" and "user" both map to the same value. A
			// QuickSetting text that matches no QuickSettingType member throws ArgumentException,
			// and creation stops before anything is saved.
			filamentProfile.SettingType = (QuickSettingType)Enum.Parse(typeof(QuickSettingType), HyPrintSettingManager.GetInstance().QuickSetting, true);
			if (HyConvert.TryParse(this.Filament_txtLeftTemperature.Text.Trim(), out fValue))
			{
				filamentProfile.ExtTemp = fValue;
			}
			if (HyConvert.TryParse(this.Filament_txtBedTemperature.Text.Trim(), out fValue))
			{
				filamentProfile.BedTemp = fValue;
			}
			if (HyConvert.TryParse(this.Filament_txtChamberTemperature.Text.Trim(), out fValue))
			{
				filamentProfile.ChamberTemp = fValue;
			}
			if (HyConvert.TryParse(this.Quality_txtLayerHeight.Text.Trim(), out fValue))
			{
				filamentProfile.LayerThickness = fValue;
			}
			if (HyConvert.TryParse(this.Quality_txtWallthickness.Text.Trim(), out fValue))
			{
				filamentProfile.WallThickness = fValue;
			}
			if (HyConvert.TryParse(this.Quality_txtBottomThickness.Text.Trim(), out fValue))
			{
				filamentProfile.InitialLayerThickness = fValue;
			}
			if (HyConvert.TryParse(this.Quality_txtSinkObject.Text.Trim(), out fValue))
			{
				filamentProfile.ObjectSink = fValue;
			}
			filamentProfile.SpiralizeMode = this.Quality_chkSpilralize.Checked;
			filamentProfile.SupportLayerUse = this.Support_chkUseLayer.Checked;
			filamentProfile.UseRaft = this.Raft_chkUse.Checked;
			// Stores the combo's displayed text, whereas SaveGuiValue maps the combo index to
			// "brim", "raft" or "skirt".
			filamentProfile.PlatfromAdhesion = this.Raft_cmbType.SelectedItem.ToString().Trim();
			if (HyConvert.TryParse(this.Raft_txtMargin.Text.Trim(), out fValue))
			{
				filamentProfile.RaftMargin = fValue;
			}
			if (HyConvert.TryParse(this.Raft_txtLineSpacing.Text.Trim(), out fValue))
			{
				filamentProfile.RaftLineSpacing = fValue;
			}
			if (HyConvert.TryParse(this.Raft_txtSpeed.Text.Trim(), out fValue))
			{
				filamentProfile.RaftBaseSpeed = fValue;
			}
			filamentProfile.AirGap = (float)this.Raft_AirGap.Value / 1000f;
			if (HyConvert.TryParse(this.Skirt_txtLineCnt.Text.Trim(), out nValue))
			{
				filamentProfile.SkirtLineCount = nValue;
			}
			if (HyConvert.TryParse(this.Skirt_txtDistance.Text.Trim(), out fValue))
			{
				filamentProfile.SkirtDistance = fValue;
			}
			if (HyConvert.TryParse(this.Skirt_txtMinLength.Text.Trim(), out fValue))
			{
				filamentProfile.SkirtMinLength = fValue;
			}
			if (HyConvert.TryParse(this.Raft_txtBrimLineCnt.Text.Trim(), out nValue))
			{
				filamentProfile.BrimLineCount = nValue;
			}
			// The raft layer sizes are fixed constants here, the same ones SaveGuiValue writes.
			filamentProfile.RaftBaseThickness = 0.5f;
			filamentProfile.RaftBaseLineWidth = 0.7f;
			filamentProfile.RaftInterfaceThickness = 0.3f;
			filamentProfile.RaftInterfaceLinewidth = 0.3f;
			filamentProfile.UseSupport = this.Support_chkUse.Checked;
			// Index 0 maps to "Everywhere" and index 1 to "Touchplate". Any other index leaves the
			// profile default.
			int selectedIndex = this.Support_cmbType.SelectedIndex;
			if (selectedIndex != 0)
			{
				if (selectedIndex == 1)
				{
					filamentProfile.SupportRageType = "Touchplate";
				}
			}
			else
			{
				filamentProfile.SupportRageType = "Everywhere";
			}
			// Indexes 0 to 2 map to Line, Connect Line and Grid. Any other index leaves the
			// default.
			switch (this.Support_cmbStructure.SelectedIndex)
			{
			case 0:
				filamentProfile.SupportType = "Line";
				break;
			case 1:
				filamentProfile.SupportType = "Connect Line";
				break;
			case 2:
				filamentProfile.SupportType = "Grid";
				break;
			}
			if (HyConvert.TryParse(this.Support_txtFillRate.Text.Trim(), out nValue))
			{
				filamentProfile.SupportFillRate = nValue;
			}
			if (HyConvert.TryParse(this.Support_txtDistanceXY.Text.Trim(), out fValue))
			{
				filamentProfile.SupportXYDistance = fValue;
			}
			if (HyConvert.TryParse(this.Support_txtDistanceZ.Text.Trim(), out fValue))
			{
				filamentProfile.SupportZDistance = fValue;
			}
			if (HyConvert.TryParse(this.Support_txtAngle.Text.Trim(), out fValue))
			{
				filamentProfile.SupportAngle = fValue;
			}
			// Support always goes to the left extruder, the only extruder this form writes to.
			filamentProfile.SupportExtruder = "Left Extruder";
			if (HyConvert.TryParse(this.Infill_txtRate.Text.Trim(), out nValue))
			{
				filamentProfile.InfillRate = nValue;
			}
			if (HyConvert.TryParse(this.Infill_txtTopCnt.Text.Trim(), out nValue))
			{
				filamentProfile.UpSkinCount = nValue;
			}
			if (HyConvert.TryParse(this.Infill_txtBtmCnt.Text.Trim(), out nValue))
			{
				filamentProfile.DownSkinCount = nValue;
			}
			if (HyConvert.TryParse(this.Infill_txtOverlap.Text.Trim(), out nValue))
			{
				filamentProfile.InfillOverlap = nValue;
			}
			filamentProfile.RetractionEnable = this.Retraction_chkUse.Checked;
			filamentProfile.EnableCombing = this.Retraction_chkCombing.Checked;
			filamentProfile.RetractionWallEnable = this.Retraction_chkWallRetraction.Checked;
			if (HyConvert.TryParse(this.Retraction_txtDistance.Text.Trim(), out fValue))
			{
				filamentProfile.RetractionAmount = fValue;
			}
			if (HyConvert.TryParse(this.Retraction_txtMinimalDistance.Text.Trim(), out fValue))
			{
				filamentProfile.RetractionMinimumDistance = fValue;
			}
			if (HyConvert.TryParse(this.Retraction_txtMinimalExtrusion.Text.Trim(), out fValue))
			{
				filamentProfile.MinimumExtrusionBeforeRetraction = fValue;
			}
			if (HyConvert.TryParse(this.Speed_txtPrint.Text.Trim(), out fValue))
			{
				filamentProfile.PrintSpeed = fValue;
			}
			if (HyConvert.TryParse(this.Speed_txtTravel.Text.Trim(), out fValue))
			{
				filamentProfile.MoveSpeed = fValue;
			}
			if (HyConvert.TryParse(this.Speed_txtInnerWall.Text.Trim(), out fValue))
			{
				filamentProfile.InsetXSpeed = fValue;
			}
			if (HyConvert.TryParse(this.Speed_txtOuterWall.Text.Trim(), out fValue))
			{
				filamentProfile.Inset0Speed = fValue;
			}
			if (HyConvert.TryParse(this.Speed_txtBottomLayer.Text.Trim(), out fValue))
			{
				filamentProfile.InitialLayerSpeed = fValue;
			}
			if (HyConvert.TryParse(this.Speed_txtInfill.Text.Trim(), out fValue))
			{
				filamentProfile.InfillSpeed = fValue;
			}
			if (HyConvert.TryParse(this.Speed_txtRetraction.Text.Trim(), out fValue))
			{
				filamentProfile.RetractionSpeed = fValue;
			}
			filamentProfile.FillSmallHole = this.Quality_chkFix1.Checked;
			filamentProfile.CombineThinWall = this.Quality_chkFix2.Checked;
			filamentProfile.Extensive = this.Quality_chkFix8.Checked;
			filamentProfile.UnionAll = this.Quality_chkFix4.Checked;
			filamentProfile.KeepOpenPolygon = this.Quality_chkFix16.Checked;
			// Cooling is always enabled. The fan speed threshold and the minimum fan feed rate are
			// fixed at 80 and 10.
			filamentProfile.EnableCooling = true;
			filamentProfile.CoolHeadLift = this.Cool_chkHeadLift.Checked;
			if (HyConvert.TryParse(this.Cool_txtTurnonHeight.Text.Trim(), out fValue))
			{
				filamentProfile.FanFullHeight = fValue;
			}
			if (HyConvert.TryParse(this.Cool_txtMinSpeed.Text.Trim(), out nValue))
			{
				filamentProfile.FanSpeedMin = nValue;
			}
			if (HyConvert.TryParse(this.Cool_txtMaxSpeed.Text.Trim(), out nValue))
			{
				filamentProfile.FanSpeedMax = nValue;
			}
			if (HyConvert.TryParse(this.Cool_txtMinimalTime.Text.Trim(), out fValue))
			{
				filamentProfile.MinimumFanLayerTime = fValue;
			}
			filamentProfile.FanSpeedThreshold = 80;
			filamentProfile.MinimumFanFeedRate = 10f;
			// The file is written first. The name is then registered and the profile becomes the
			// current left filament, and only then are the controls reloaded from it. The earlier
			// ContainsKey check is what keeps this Add from throwing on a duplicate key.
			filamentProfile.SaveFilamentProfile(strFilePath, filamentProfile.SettingType);
			HyPrintSettingManager.GetInstance().FilamentList.Add(strName, strFilePath);
			HyPrintSettingManager.GetInstance().LeftExtruder_Material = strName;
			HyPrintSettingManager.GetInstance().LeftExtruderFilament = filamentProfile;
			this.LoadGuiParameter();
			this.ClearListBox();
		}

		/// <summary>
		/// Copies the form fields into the shared LeftExtruderFilament object in place; nothing is
		/// written to disk here. A text field is applied only when it parses, otherwise the
		/// previous value stays.
		/// </summary>
		private void SaveGuiValue()
		{
			FilamentProfile leftExtruderFilament = HyPrintSettingManager.GetInstance().LeftExtruderFilament;
			float fValue = 0f;
			int nValue = 0;
			if (HyConvert.TryParse(this.Filament_txtFlow.Text.Trim(), out fValue))
			{
				leftExtruderFilament.FilamentFlow = fValue;
			}
			if (HyConvert.TryParse(this.Filament_txtLeftTemperature.Text.Trim(), out fValue))
			{
				leftExtruderFilament.ExtTemp = fValue;
			}
			if (HyConvert.TryParse(this.Filament_txtBedTemperature.Text.Trim(), out fValue))
			{
				leftExtruderFilament.BedTemp = fValue;
			}
			if (HyConvert.TryParse(this.Filament_txtChamberTemperature.Text.Trim(), out fValue))
			{
				leftExtruderFilament.ChamberTemp = fValue;
			}
			if (HyConvert.TryParse(this.Quality_txtLayerHeight.Text.Trim(), out fValue))
			{
				leftExtruderFilament.LayerThickness = fValue;
			}
			if (HyConvert.TryParse(this.Quality_txtWallthickness.Text.Trim(), out fValue))
			{
				leftExtruderFilament.WallThickness = fValue;
			}
			if (HyConvert.TryParse(this.Quality_txtBottomThickness.Text.Trim(), out fValue))
			{
				leftExtruderFilament.InitialLayerThickness = fValue;
			}
			if (HyConvert.TryParse(this.Quality_txtSinkObject.Text.Trim(), out fValue))
			{
				leftExtruderFilament.ObjectSink = fValue;
			}
			leftExtruderFilament.SpiralizeMode = this.Quality_chkSpilralize.Checked;
			leftExtruderFilament.SupportLayerUse = this.Support_chkUseLayer.Checked;
			leftExtruderFilament.UseRaft = this.Raft_chkUse.Checked;
			// Raft settings, including RaftTemp, are copied only while raft is checked, so
			// unchecking it keeps the old values in the profile. Index 0 is brim, 1 is raft and 2
			// is skirt.
			if (this.Raft_chkUse.Checked)
			{
				int selectedIndex = this.Raft_cmbType.SelectedIndex;
				if (selectedIndex != 0)
				{
					if (selectedIndex == 1)
					{
						leftExtruderFilament.PlatfromAdhesion = "raft";
					}
					else if (selectedIndex == 2)
					{
						leftExtruderFilament.PlatfromAdhesion = "skirt";
					}
				}
				else
				{
					leftExtruderFilament.PlatfromAdhesion = "brim";
				}
				if (HyConvert.TryParse(this.Raft_txtMargin.Text.Trim(), out fValue))
				{
					leftExtruderFilament.RaftMargin = fValue;
				}
				if (HyConvert.TryParse(this.Raft_txtLineSpacing.Text.Trim(), out fValue))
				{
					leftExtruderFilament.RaftLineSpacing = fValue;
				}
				if (HyConvert.TryParse(this.Raft_txtSpeed.Text.Trim(), out fValue))
				{
					leftExtruderFilament.RaftBaseSpeed = fValue;
				}
				if (HyConvert.TryParse(this.Raft_Temperature.Text.Trim(), out fValue))
				{
					leftExtruderFilament.RaftTemp = fValue;
				}
				leftExtruderFilament.AirGap = (float)this.Raft_AirGap.Value / 1000f;
				if (HyConvert.TryParse(this.Skirt_txtLineCnt.Text.Trim(), out nValue))
				{
					leftExtruderFilament.SkirtLineCount = nValue;
				}
				if (HyConvert.TryParse(this.Skirt_txtDistance.Text.Trim(), out fValue))
				{
					leftExtruderFilament.SkirtDistance = fValue;
				}
				if (HyConvert.TryParse(this.Skirt_txtMinLength.Text.Trim(), out fValue))
				{
					leftExtruderFilament.SkirtMinLength = fValue;
				}
				if (HyConvert.TryParse(this.Raft_txtBrimLineCnt.Text.Trim(), out nValue))
				{
					leftExtruderFilament.BrimLineCount = nValue;
				}
				leftExtruderFilament.RaftBaseThickness = 0.5f;
				leftExtruderFilament.RaftBaseLineWidth = 0.7f;
				leftExtruderFilament.RaftInterfaceThickness = 0.3f;
				leftExtruderFilament.RaftInterfaceLinewidth = 0.3f;
			}
			leftExtruderFilament.UseSupport = this.Support_chkUse.Checked;
			// Support details are copied only while support is checked. The index mappings match
			// the new-filament handler.
			if (this.Support_chkUse.Checked)
			{
				int selectedIndex2 = this.Support_cmbType.SelectedIndex;
				if (selectedIndex2 != 0)
				{
					if (selectedIndex2 == 1)
					{
						leftExtruderFilament.SupportRageType = "Touchplate";
					}
				}
				else
				{
					leftExtruderFilament.SupportRageType = "Everywhere";
				}
				switch (this.Support_cmbStructure.SelectedIndex)
				{
				case 0:
					leftExtruderFilament.SupportType = "Line";
					break;
				case 1:
					leftExtruderFilament.SupportType = "Connect Line";
					break;
				case 2:
					leftExtruderFilament.SupportType = "Grid";
					break;
				}
				if (HyConvert.TryParse(this.Support_txtFillRate.Text.Trim(), out nValue))
				{
					leftExtruderFilament.SupportFillRate = nValue;
				}
				if (HyConvert.TryParse(this.Support_txtDistanceXY.Text.Trim(), out fValue))
				{
					leftExtruderFilament.SupportXYDistance = fValue;
				}
				if (HyConvert.TryParse(this.Support_txtDistanceZ.Text.Trim(), out fValue))
				{
					leftExtruderFilament.SupportZDistance = fValue;
				}
				if (HyConvert.TryParse(this.Support_txtAngle.Text.Trim(), out fValue))
				{
					leftExtruderFilament.SupportAngle = fValue;
				}
				leftExtruderFilament.SupportExtruder = "Left Extruder";
			}
			if (HyConvert.TryParse(this.Infill_txtRate.Text.Trim(), out nValue))
			{
				leftExtruderFilament.InfillRate = nValue;
			}
			if (HyConvert.TryParse(this.Infill_txtTopCnt.Text.Trim(), out nValue))
			{
				leftExtruderFilament.UpSkinCount = nValue;
			}
			if (HyConvert.TryParse(this.Infill_txtBtmCnt.Text.Trim(), out nValue))
			{
				leftExtruderFilament.DownSkinCount = nValue;
			}
			if (HyConvert.TryParse(this.Infill_txtOverlap.Text.Trim(), out nValue))
			{
				leftExtruderFilament.InfillOverlap = nValue;
			}
			leftExtruderFilament.RetractionEnable = this.Retraction_chkUse.Checked;
			leftExtruderFilament.EnableCombing = this.Retraction_chkCombing.Checked;
			leftExtruderFilament.RetractionWallEnable = this.Retraction_chkWallRetraction.Checked;
			if (HyConvert.TryParse(this.Retraction_txtDistance.Text.Trim(), out fValue))
			{
				leftExtruderFilament.RetractionAmount = fValue;
			}
			if (HyConvert.TryParse(this.Retraction_txtMinimalDistance.Text.Trim(), out fValue))
			{
				leftExtruderFilament.RetractionMinimumDistance = fValue;
			}
			if (HyConvert.TryParse(this.Retraction_txtMinimalExtrusion.Text.Trim(), out fValue))
			{
				leftExtruderFilament.MinimumExtrusionBeforeRetraction = fValue;
			}
			if (HyConvert.TryParse(this.Speed_txtPrint.Text.Trim(), out fValue))
			{
				leftExtruderFilament.PrintSpeed = fValue;
			}
			if (HyConvert.TryParse(this.Speed_txtTravel.Text.Trim(), out fValue))
			{
				leftExtruderFilament.MoveSpeed = fValue;
			}
			if (HyConvert.TryParse(this.Speed_txtInnerWall.Text.Trim(), out fValue))
			{
				leftExtruderFilament.InsetXSpeed = fValue;
			}
			if (HyConvert.TryParse(this.Speed_txtOuterWall.Text.Trim(), out fValue))
			{
				leftExtruderFilament.Inset0Speed = fValue;
			}
			if (HyConvert.TryParse(this.Speed_txtBottomLayer.Text.Trim(), out fValue))
			{
				leftExtruderFilament.InitialLayerSpeed = fValue;
			}
			if (HyConvert.TryParse(this.Speed_txtInfill.Text.Trim(), out fValue))
			{
				leftExtruderFilament.InfillSpeed = fValue;
			}
			if (HyConvert.TryParse(this.Speed_txtRetraction.Text.Trim(), out fValue))
			{
				leftExtruderFilament.RetractionSpeed = fValue;
			}
			leftExtruderFilament.FillSmallHole = this.Quality_chkFix1.Checked;
			leftExtruderFilament.CombineThinWall = this.Quality_chkFix2.Checked;
			leftExtruderFilament.Extensive = this.Quality_chkFix8.Checked;
			leftExtruderFilament.UnionAll = this.Quality_chkFix4.Checked;
			leftExtruderFilament.KeepOpenPolygon = this.Quality_chkFix16.Checked;
			// Cooling is forced on with the same fixed threshold and feed rate as a newly created
			// profile.
			leftExtruderFilament.EnableCooling = true;
			leftExtruderFilament.CoolHeadLift = this.Cool_chkHeadLift.Checked;
			if (HyConvert.TryParse(this.Cool_txtTurnonHeight.Text.Trim(), out fValue))
			{
				leftExtruderFilament.FanFullHeight = fValue;
			}
			if (HyConvert.TryParse(this.Cool_txtMinSpeed.Text.Trim(), out nValue))
			{
				leftExtruderFilament.FanSpeedMin = nValue;
			}
			if (HyConvert.TryParse(this.Cool_txtMaxSpeed.Text.Trim(), out nValue))
			{
				leftExtruderFilament.FanSpeedMax = nValue;
			}
			if (HyConvert.TryParse(this.Cool_txtMinimalTime.Text.Trim(), out nValue))
			{
				leftExtruderFilament.MinimumFanLayerTime = nValue;
			}
			leftExtruderFilament.FanSpeedThreshold = 80;
			leftExtruderFilament.MinimumFanFeedRate = 10f;
		}

		/// <summary>
		/// Rewrites each list entry with every "*" removed, then deselects. Replacing items by
		/// index keeps their count and order.
		/// </summary>
		private void ClearListBox()
		{
			for (int i = 0; i < this.m_ProfileList.Items.Count; i++)
			{
				this.m_ProfileList.Items[i] = this.m_ProfileList.Items[i].ToString().Replace("*", "");
			}
			this.m_ProfileList.ClearSelected();
		}

		/// <summary>
		/// Presets the infill rate: solid 100, medium 50, lite 10, none 0. The value is committed
		/// through the Return-key path, the same path as typing it in. An unmatched name leaves the
		/// text as it was but still commits it.
		/// </summary>
		private void InfillRadioButton_Click(object sender, EventArgs e)
		{
			RadioButton radioButton = sender as RadioButton;
			switch (radioButton.Name)
			{
			case "radInfillSolid_mini":
				this.Infill_txtRate.Text = "100";
				break;
			case "radInfillMedium_mini":
				this.Infill_txtRate.Text = "50";
				break;
			case "radInfillLite_mini":
				this.Infill_txtRate.Text = "10";
				break;
			case "radInfillNone_mini":
				this.Infill_txtRate.Text = "0";
				break;
			}
			KeyEventArgs e2 = new KeyEventArgs(Keys.Return);
			this.Filament_txtLeftTemperature_KeyUp(this.Infill_txtRate, e2);
		}

		/// <summary>
		/// Saves this button's checked state, clears the speed group, then restores the state so
		/// only this button stays checked. If the main High preset is not checked, the quick
		/// setting switches to User, only the SPEED preset's speed values are loaded into the
		/// current filament, and the controls are refreshed.
		/// </summary>
		private void radPrintSpeedFast_mini_MouseClick(object sender, MouseEventArgs e)
		{
			bool checked2 = this.radPrintSpeedFast_mini.Checked;
			this.SetRadioGroupChecked(HyFrmPrinterSetting.RADIO_GROUP_TYPE.SPEED, false);
			this.radPrintSpeedFast_mini.Checked = checked2;
			if (!this.rdbPrintHigh.Checked)
			{
				HyPrintSettingManager instance = HyPrintSettingManager.GetInstance();
				instance.QuickSetting = "User";
				instance.LeftExtruderFilament.LoadSpeedSettingOnly(QuickSettingType.SPEED);
				this.rdbPrintUser.Checked = true;
				this.LoadGuiParameter();
			}
		}

		/// <summary>
		/// Same flow as the fast button, using the STANDARD speed preset and checking rdbPrintMid.
		/// </summary>
		private void radPrintSpeedNormal_mini_MouseClick(object sender, MouseEventArgs e)
		{
			bool checked2 = this.radPrintSpeedNormal_mini.Checked;
			this.SetRadioGroupChecked(HyFrmPrinterSetting.RADIO_GROUP_TYPE.SPEED, false);
			this.radPrintSpeedNormal_mini.Checked = checked2;
			if (!this.rdbPrintMid.Checked)
			{
				HyPrintSettingManager instance = HyPrintSettingManager.GetInstance();
				instance.QuickSetting = "User";
				instance.LeftExtruderFilament.LoadSpeedSettingOnly(QuickSettingType.STANDARD);
				this.rdbPrintUser.Checked = true;
				this.LoadGuiParameter();
			}
		}

		/// <summary>
		/// Same flow as the fast button, using the QUALITY speed preset and checking rdbPrintSlow.
		/// </summary>
		private void radPrintSpeedSlow_mini_MouseClick(object sender, MouseEventArgs e)
		{
			bool checked2 = this.radPrintSpeedSlow_mini.Checked;
			this.SetRadioGroupChecked(HyFrmPrinterSetting.RADIO_GROUP_TYPE.SPEED, false);
			this.radPrintSpeedSlow_mini.Checked = checked2;
			if (!this.rdbPrintSlow.Checked)
			{
				HyPrintSettingManager instance = HyPrintSettingManager.GetInstance();
				instance.QuickSetting = "User";
				instance.LeftExtruderFilament.LoadSpeedSettingOnly(QuickSettingType.QUALITY);
				this.rdbPrintUser.Checked = true;
				this.LoadGuiParameter();
			}
		}

		private void FanSpeedTrackBar_ValueChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Sets the minimum fan speed to 50 and commits it through the Return-key path. The label
		/// then reads FanSpeedMin from the manager, so it shows what the commit stored rather than
		/// the typed text.
		/// </summary>
		private void radCool_Low_MouseClick(object sender, MouseEventArgs e)
		{
			this.Cool_txtMinSpeed.Text = "50";
			KeyEventArgs e2 = new KeyEventArgs(Keys.Return);
			this.Filament_txtLeftTemperature_KeyUp(this.Cool_txtMinSpeed, e2);
			this.lblFanSpeed_mini.Text = string.Format("{0} ({1})", HyLanguageManager.GetInstance().GetText("lblFanSpeed_mini"), HyPrintSettingManager.GetInstance().FanSpeedMin);
		}

		/// <summary>
		/// Same as the low preset, with 80 as the minimum fan speed.
		/// </summary>
		private void radCool_Medium_MouseClick(object sender, MouseEventArgs e)
		{
			this.Cool_txtMinSpeed.Text = "80";
			KeyEventArgs e2 = new KeyEventArgs(Keys.Return);
			this.Filament_txtLeftTemperature_KeyUp(this.Cool_txtMinSpeed, e2);
			this.lblFanSpeed_mini.Text = string.Format("{0} ({1})", HyLanguageManager.GetInstance().GetText("lblFanSpeed_mini"), HyPrintSettingManager.GetInstance().FanSpeedMin);
		}

		/// <summary>
		/// Same as the low preset, with 100 as the minimum fan speed.
		/// </summary>
		private void radCool_Fast_MouseClick(object sender, MouseEventArgs e)
		{
			this.Cool_txtMinSpeed.Text = "100";
			KeyEventArgs e2 = new KeyEventArgs(Keys.Return);
			this.Filament_txtLeftTemperature_KeyUp(this.Cool_txtMinSpeed, e2);
			this.lblFanSpeed_mini.Text = string.Format("{0} ({1})", HyLanguageManager.GetInstance().GetText("lblFanSpeed_mini"), HyPrintSettingManager.GetInstance().FanSpeedMin);
		}
	}
}
