/*
 * Backs the printer-settings dialog: its control fields, form load, activation and close handling,
 * and the quick-setting radio clicks of the expert tab. On load, each limited text box gets a
 * "min_max" Tag from the selected device profile, each settings panel gets its title label as Tag,
 * and the radios matching the stored quick setting are checked on both the expert tab and the mini
 * tab. Parameters, language, the profile list and white control colors are then applied, and the
 * font family is reapplied down a fixed depth of nested controls. Quick-setting clicks load a
 * profile set into HyPrintSettingManager and refresh the controls. The High and Mid clicks also
 * highlight changed inputs in yellow, and timer1 turns them back to white on its first tick.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Cubicreator.Engine3D;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.UICore;

namespace Cubicreator.UIs
{
	public partial class HyFrmPrinterSetting : Form, IHyFormEditor
	{
		private const string HY_FORM_EDITOR_NAME = "HyFrmPrinterSetting";

		/// <summary>
		/// Fully opaque color (alpha 255) built from ARGB components; static but not readonly, so
		/// it can be reassigned.
		/// </summary>
		private static Color HY_CYAN = Color.FromArgb(255, 39, 169, 224);

		/// <summary>
		/// Threading timer built in the constructor with infinite due time and period, so
		/// MyCallBack does not run until the timer is changed elsewhere; its callback runs on a
		/// thread-pool thread, not the UI thread.
		/// </summary>
		private readonly System.Threading.Timer _myTimer;

		private Control _ctrlTooltip;

		/// <summary>
		/// Backing flag for ValueChanged; in this part only the High and Mid quick-setting clicks
		/// set it, always to true.
		/// </summary>
		private bool m_ValueChanged;

		/// <summary>
		/// Backing flag for DirtyObjectSink; when it is true at a user close, a model-boundary
		/// update command is sent before the popup command.
		/// </summary>
		private bool mDirtyObjectSink;

		private IContainer components;

		private Button m_PrintCommStart;

		private Button m_PrintSaveGCode;

		private RadioButton rdbPrintSlow;

		private RadioButton rdbPrintMid;

		private RadioButton rdbPrintHigh;

		private Label m_QuickSelectionTitle;

		private CheckBox Raft_chkUse;

		private CheckBox Support_chkUse;

		private Label m_ToolTipTitle;

		private Panel m_ExpertPnlRetract;

		private Label label41;

		private Label label47;

		private TextBox Retraction_txtDistance;

		private Label label48;

		private CheckBox Retraction_chkCombing;

		private CheckBox Retraction_chkUse;

		private Label lblExpert_RetractMinDistance;

		private Label lblExpert_RetractAmount;

		private TextBox Retraction_txtMinimalExtrusion;

		private Label lblExpert_RetractMinExtrusion;

		private TextBox Retraction_txtMinimalDistance;

		private Label lblExpert_RetractCombing;

		private Label lblExpert_RetractEnable;

		private Panel m_ExpertPnlRaft;

		private Label label67;

		private Label label66;

		private TextBox Raft_txtLineSpacing;

		private TextBox Raft_txtMargin;

		private Label lblExpert_RaftSpacing;

		private Label lblExpert_RaftMargin;

		private ComboBox Raft_cmbType;

		private Label lblExpert_RaftType;

		private Panel m_ExpertPnlSupport;

		private ComboBox Support_cmbStructure;

		private Label label93;

		private Label label92;

		private TextBox Support_txtFillRate;

		private Label label91;

		private Label lblExpert_SupportXY;

		private Label lblExpert_SupportRate;

		private TextBox Support_txtDistanceZ;

		private Label lblExpert_SupportZ;

		private TextBox Support_txtDistanceXY;

		private Label lblExpert_SupportType;

		private Label lblExpert_SupportRange;

		private ComboBox Support_cmbType;

		private Panel m_ExpertPnlSpeed;

		private TextBox Speed_txtRetraction;

		private TextBox Speed_txtInfill;

		private TextBox Speed_txtOuterWall;

		private TextBox Speed_txtTravel;

		private TextBox Speed_txtBottomLayer;

		private TextBox Speed_txtInnerWall;

		private TextBox Speed_txtPrint;

		private Label lblExpert_SpeedRetract;

		private Label lblExpert_SpeedInfill;

		private Label lblExpert_SpeedOuter;

		private Label lblExpert_SpeedTravel;

		private Label lblExpert_SpeedBottom;

		private Label lblExpert_SpeedInner;

		private Label lblExpert_SpeedPrint;

		private Panel pnlRaft_Skirt;

		private Label label72;

		private Label label73;

		private Label label74;

		private TextBox Skirt_txtMinLength;

		private TextBox Skirt_txtDistance;

		private TextBox Skirt_txtLineCnt;

		private Label lblExpert_SkirtMinimal;

		private Label lblExpert_SkirtDistance;

		private Label lblExpert_SkirtLineCnt;

		private Label label90;

		private ComboBox Machine_cmbModel;

		private Label lblPrinter_Model;

		private TextBox Machine_txtNozzleSize;

		private Label lblPrinter_NozzleSize;

		private Panel m_ExpertPnlCool;

		private Label label95;

		private TextBox Cool_txtTurnonHeight;

		private Label lblExpert_CoolOnHeight;

		private CheckBox Cool_chkHeadLift;

		private Label lblExpert_CoolHeadLift;

		private Label label98;

		private TextBox Raft_txtBrimLineCnt;

		private Label lblExpert_BrimLineCnt;

		private Button m_PrintCancel;

		private TextBox Support_txtAngle;

		private Label lblExpert_SupportAngle;

		private Label label102;

		private TextBox Cool_txtMaxSpeed;

		private TextBox Cool_txtMinSpeed;

		private Label lblExpert_CoolMaxSpeed;

		private Label lblExpert_CoolMinSpeed;

		private Label label106;

		private Label label105;

		private CheckBox Retraction_chkWallRetraction;

		private Label lblExpert_RetractWall;

		private Button m_ProfileSave;

		private Button m_ProfileLoad;

		private Button m_ProfileDefault;

		/// <summary>
		/// One-shot highlight timer: the High and Mid handlers enable it after painting changed
		/// inputs yellow, and its Tick disables it and repaints everything white.
		/// </summary>
		private System.Windows.Forms.Timer timer1;

		private RadioButton rdbPrintUser;

		/// <summary>
		/// Its selection is cleared on every quick-setting click, so no saved profile appears
		/// selected once a preset has been loaded.
		/// </summary>
		private ListBox m_ProfileList;

		private TabControl tab;

		private TabPage tabExpert;

		private ImageList imageList1;

		private Panel m_ExpertPnlFilament;

		private Label m_ExpertTitleFilament;

		private Label label118;

		private Label label120;

		private TextBox Filament_txtBedTemperature;

		private Label lblExpert_TempBed;

		private TextBox Filament_txtFlow;

		private Label label125;

		private Label label127;

		private TextBox Filament_txtLeftTemperature;

		private Label lblExpert_TempExt;

		private ComboBox Filament_cmbLeftMaterial;

		private Label lblExpert_FilamentMaterial;

		private Label lblPrinter_Diameter;

		private Label label116;

		private TextBox Filament_txtDiameter;

		private Label m_ExpertTitleTemp;

		private CheckBox Quality_chkFix16;

		private Panel m_ExpertPnlQuality;

		private Label label15;

		private Label m_ExpertTitleQuality;

		private Label label18;

		private Label label31;

		private Label label32;

		private CheckBox Quality_chkSpilralize;

		private Label lblExpert_QualitySpiralize;

		private TextBox Quality_txtWallthickness;

		private Label lblExpert_QualityWall;

		private TextBox Quality_txtSinkObject;

		private TextBox Quality_txtBottomThickness;

		private Label lblExpert_QualitySink;

		private Label lblExpert_QualityBottom;

		private TextBox Quality_txtLayerHeight;

		private Label lblExpert_QualityLayer;

		private Label lblExpert_Fix16;

		private CheckBox Quality_chkFix8;

		private Label lblExpert_Fix8;

		private CheckBox Quality_chkFix4;

		private Label lblExpert_Fix4;

		private CheckBox Quality_chkFix2;

		private Label lblExpert_Fix2;

		private CheckBox Quality_chkFix1;

		private Label lblExpert_Fix1;

		private Panel m_ExpertPnlInfill;

		private Label label4;

		private Label m_ExpertTitleInfill;

		private Label label10;

		private Label label16;

		private Label label34;

		private TextBox Infill_txtOverlap;

		private Label lblExpert_InfillOverlap;

		private TextBox Infill_txtBtmCnt;

		private TextBox Infill_txtTopCnt;

		private TextBox Infill_txtRate;

		private Label lblExpert_InfillBtmCnt;

		private Label lblExpert_InfillTopCnt;

		private Label lblExpert_InfillRate;

		private Label m_ExpertTitleSupport;

		private Label m_ExpertTitleRaft;

		private Panel pnlRaft_Raft;

		private Panel pnlRaft_Brim;

		private Panel m_ExpertPnlFixModel;

		private Label m_ExpertTitleFixModel;

		private Label m_ExpertTitleSpeed;

		private Label label24;

		private Label label23;

		private Label label14;

		private Label label13;

		private Label label6;

		private Label label3;

		private Label label5;

		private TextBox Cool_txtMinimalTime;

		private Label lblExpert_CoolMinimalTime;

		private Label label12;

		private Label m_ExpertTitleRetract;

		private Panel m_PrinterPnlSet;

		private Label m_PrinterTitleSet;

		private Button m_ProfileDelete;

		private Label label52;

		private TextBox Filament_txtChamberTemperature;

		private Label lblExpert_TempChamber;

		/// <summary>
		/// Locked on the High and Mid presets (disabled, index 2 forced) and unlocked again by the
		/// User preset.
		/// </summary>
		private ComboBox Machine_cmbAccel;

		private Label lblPrinter_Accel;

		private Label lblExpert_SupportLayer;

		private CheckBox Support_chkUseLayer;

		private ToolTip toolTip;

		private Label m_ToolTipText;

		private Label label56;

		private Label lblExpert_RaftSpeed;

		private TextBox Raft_txtSpeed;

		private Panel m_LeftMenuContainer;

		private Panel m_ExpertPnlTemp;

		private Label m_ExpertTitleCool;

		private PictureBox m_picClose;

		private Label lblExpert_AirGap;

		private TrackBar Raft_AirGap;

		private Label label2;

		private Label label1;

		private Label lb_FirmwareVersion;

		private Label lblPrinter_Firmware;

		/// <summary>
		/// Second, reduced tab whose radio buttons are kept in step with the expert tab's
		/// quick-selection radios by the load and click handlers.
		/// </summary>
		private TabPage tabMini;

		private Label lblInfillTitle_mini;

		private Panel pnlBasicFilament;

		private ComboBox Filament_cmbLeftMaterial_3;

		private Label lblFilamentMaterial_mini;

		private Label lblPrintSpeedTitle_mini;

		private Panel pnlBasicBaseStructure;

		private ComboBox Support_cmbStructure_3;

		private ComboBox Raft_cmbType_3;

		private CheckBox Raft_chkUse_3;

		private CheckBox Support_chkUse_3;

		private Label lblFilamentTitle_mini;

		private Label lblSupportTitle_mini;

		private Panel pnlBasicPrintSpeed;

		private Panel pnlBasicInfill;

		private Label label55;

		private TextBox Support_txtAngle_2;

		private Label lblSupportAngle_mini;

		private Label label22;

		private RadioButton radPrintSpeedSlow_mini;

		private RadioButton radPrintSpeedNormal_mini;

		private RadioButton radPrintSpeedFast_mini;

		private PictureBox pictureBox4;

		private PictureBox pictureBox3;

		private PictureBox pictureBox2;

		private PictureBox pictureBox1;

		private Panel pnlBasicCool;

		private Label lblFanSpeed_mini;

		private Label lblCoolingTitle_mini;

		private RadioButton radInfillNone_mini;

		private RadioButton radInfillLite_mini;

		private RadioButton radInfillMedium_mini;

		private RadioButton radInfillSolid_mini;

		private RadioButton radCool_User;

		private RadioButton radCool_Fast;

		private RadioButton radCool_Medium;

		private RadioButton radCool_Low;

		private RadioButton radInfillUser_mini;

		private PictureBox pictureBox5;

		private RadioButton radPrintSpeedUser_mini;

		private Label label8;

		private TextBox Raft_Temperature;

		private Label lblExpert_RaftTemp;

		/// <summary>
		/// Read/write flag with no side effects; setting it does not notify anyone or refresh
		/// controls.
		/// </summary>
		public bool ValueChanged
		{
			get
			{
				return this.m_ValueChanged;
			}
			set
			{
				this.m_ValueChanged = value;
			}
		}

		/// <summary>
		/// Read/write flag checked by OnFrmClosing; closing does not reset it.
		/// </summary>
		public bool DirtyObjectSink
		{
			get
			{
				return this.mDirtyObjectSink;
			}
			set
			{
				this.mDirtyObjectSink = value;
			}
		}

		public HyFrmPrinterSetting()
		{
			// Controls must exist before registration and before Load runs, since the handlers
			// below touch them directly.
			this.InitializeComponent();
			// Registration is paired with UnRegisterEditor in OnFrmClosed, which runs only when a
			// close is not cancelled.
			this.RegisterEditor();
			TimerCallback callback = new TimerCallback(this.MyCallBack);
			// Both -1 values are Timeout.Infinite, so the timer is created stopped and
			// non-periodic.
			this._myTimer = new System.Threading.Timer(callback, null, -1, -1);
		}

		private void frmPrinterSetting_Load(object sender, EventArgs e)
		{
			// Runs first so the limit Tags reflect the device selected at load time; they are
			// rewritten on every load.
			this.SetLimitValue();
			// Each panel's Tag holds its heading label, so code holding a panel can reach its
			// title; pnlRaft_Raft and m_ExpertPnlRaft share the raft heading.
			this.m_ExpertPnlFilament.Tag = this.m_ExpertTitleFilament;
			this.m_ExpertPnlTemp.Tag = this.m_ExpertTitleTemp;
			this.m_ExpertPnlQuality.Tag = this.m_ExpertTitleQuality;
			this.m_ExpertPnlInfill.Tag = this.m_ExpertTitleInfill;
			this.m_ExpertPnlSupport.Tag = this.m_ExpertTitleSupport;
			this.m_ExpertPnlRaft.Tag = this.m_ExpertTitleRaft;
			this.pnlRaft_Raft.Tag = this.m_ExpertTitleRaft;
			this.m_ExpertPnlRetract.Tag = this.m_ExpertTitleRetract;
			this.m_ExpertPnlSpeed.Tag = this.m_ExpertTitleSpeed;
			this.m_ExpertPnlFixModel.Tag = this.m_ExpertTitleFixModel;
			this.m_ExpertPnlCool.Tag = this.m_ExpertTitleCool;
			this.m_PrinterPnlSet.Tag = this.m_PrinterTitleSet;
			this.pnlBasicFilament.Tag = this.lblFilamentTitle_mini;
			this.pnlBasicPrintSpeed.Tag = this.lblPrintSpeedTitle_mini;
			this.pnlBasicInfill.Tag = this.lblInfillTitle_mini;
			this.pnlBasicCool.Tag = this.lblCoolingTitle_mini;
			this.pnlBasicBaseStructure.Tag = this.lblSupportTitle_mini;
			// Resets the speed radio group (second argument false) before the radios for the
			// stored quick setting are checked.
			this.SetRadioGroupChecked(HyFrmPrinterSetting.RADIO_GROUP_TYPE.SPEED, false);
			// Lower-casing makes the match case-insensitive, e.g. "Speed" becomes "speed" and
			// checks rdbPrintHigh with radPrintSpeedFast_mini; a value matching no branch leaves
			// the group as reset.
			string quickSetting = HyPrintSettingManager.GetInstance().QuickSetting.ToLower();
			if (quickSetting == "speed")
			{
				// Each branch checks one expert radio and its mini counterpart so both tabs show
				// the same preset: speed→High/Fast, standard→Mid/Normal, quality→Slow/Slow,
				// user→User/User.
				this.rdbPrintHigh.Checked = true;
				this.radPrintSpeedFast_mini.Checked = true;
			}
			else if (quickSetting == "standard")
			{
				this.rdbPrintMid.Checked = true;
				this.radPrintSpeedNormal_mini.Checked = true;
			}
			else if (quickSetting == "quality")
			{
				this.rdbPrintSlow.Checked = true;
				this.radPrintSpeedSlow_mini.Checked = true;
			}
			else if (quickSetting == "user")
			{
				this.rdbPrintUser.Checked = true;
				this.radPrintSpeedUser_mini.Checked = true;
			}
			// Fills the controls from the current settings only after the radios are set, then
			// applies text, the profile list and white backgrounds.
			this.LoadGuiParameter();
			this.DisplayLanguage();
			this.ShowProfileList();
			this.SetAllControlColor(Color.White);
			// Rebuilds each font with the manager's family, keeping size and bold; any other style
			// such as italic becomes Regular.
			foreach (Control control in this.Controls)
			{
				Font font = new Font(HyFontManager.GetInstance().GetFontFamily(), control.Font.Size, control.Font.Bold ? FontStyle.Bold : FontStyle.Regular);
				control.Font = font;
				// Descends only through a TabControl's pages, their Panels and Panels nested one
				// level deeper; controls below that depth, or inside non-Panel containers, keep
				// their original font family.
				if (control is TabControl)
				{
					foreach (Control page in control.Controls)
					{
						if (page is TabPage)
						{
							foreach (Control pageChild in page.Controls)
							{
								font = new Font(HyFontManager.GetInstance().GetFontFamily(), pageChild.Font.Size, pageChild.Font.Bold ? FontStyle.Bold : FontStyle.Regular);
								pageChild.Font = font;
								if (pageChild is Panel)
								{
									foreach (Control panelChild in pageChild.Controls)
									{
										font = new Font(HyFontManager.GetInstance().GetFontFamily(), panelChild.Font.Size, panelChild.Font.Bold ? FontStyle.Bold : FontStyle.Regular);
										panelChild.Font = font;
										if (panelChild is Panel)
										{
											foreach (Control innerChild in panelChild.Controls)
											{
												font = new Font(HyFontManager.GetInstance().GetFontFamily(), innerChild.Font.Size, innerChild.Font.Bold ? FontStyle.Bold : FontStyle.Regular);
												innerChild.Font = font;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Stores each device limit pair as "min_max" in the matching text box's Tag; a limit with
		/// Minimum 180 and Maximum 260 gives "180_260".
		/// </summary>
		private void SetLimitValue()
		{
			DeviceProfile selectedDevice = HyPrintSettingManager.GetInstance().SelectedDevice;
			this.Filament_txtLeftTemperature.Tag = string.Format("{0}_{1}", selectedDevice.ExtruderTempLimit.Minimum, selectedDevice.ExtruderTempLimit.Maximum);
			this.Filament_txtBedTemperature.Tag = string.Format("{0}_{1}", selectedDevice.BedTempLimit.Minimum, selectedDevice.BedTempLimit.Maximum);
			this.Filament_txtChamberTemperature.Tag = string.Format("{0}_{1}", selectedDevice.ChamberTempLimit.Minimum, selectedDevice.ChamberTempLimit.Maximum);
			// The raft temperature box reuses the extruder temperature limits rather than a
			// raft-specific pair.
			this.Raft_Temperature.Tag = string.Format("{0}_{1}", selectedDevice.ExtruderTempLimit.Minimum, selectedDevice.ExtruderTempLimit.Maximum);
			this.Speed_txtPrint.Tag = string.Format("{0}_{1}", selectedDevice.PrintSpeedLimit.Minimum, selectedDevice.PrintSpeedLimit.Maximum);
			this.Speed_txtTravel.Tag = string.Format("{0}_{1}", selectedDevice.MoveSpeedLimit.Minimum, selectedDevice.MoveSpeedLimit.Maximum);
			this.Speed_txtInnerWall.Tag = string.Format("{0}_{1}", selectedDevice.InsetXSpeedLimit.Minimum, selectedDevice.InsetXSpeedLimit.Maximum);
			this.Speed_txtOuterWall.Tag = string.Format("{0}_{1}", selectedDevice.Inset0SpeedLimit.Minimum, selectedDevice.Inset0SpeedLimit.Maximum);
			this.Speed_txtBottomLayer.Tag = string.Format("{0}_{1}", selectedDevice.InitialLayerSpeedLimit.Minimum, selectedDevice.InitialLayerSpeedLimit.Maximum);
			this.Speed_txtInfill.Tag = string.Format("{0}_{1}", selectedDevice.InfillSpeedLimit.Minimum, selectedDevice.InfillSpeedLimit.Maximum);
			this.Speed_txtRetraction.Tag = string.Format("{0}_{1}", selectedDevice.RetractionSpeedLimit.Minimum, selectedDevice.RetractionSpeedLimit.Maximum);
			this.Cool_txtTurnonHeight.Tag = string.Format("{0}_{1}", selectedDevice.FanFullHeightLimit.Minimum, selectedDevice.FanFullHeightLimit.Maximum);
			this.Cool_txtMinSpeed.Tag = string.Format("{0}_{1}", selectedDevice.FanSpeedMinLimit.Minimum, selectedDevice.FanSpeedMinLimit.Maximum);
			this.Cool_txtMaxSpeed.Tag = string.Format("{0}_{1}", selectedDevice.FanSpeedMaxLimit.Minimum, selectedDevice.FanSpeedMaxLimit.Maximum);
			this.Cool_txtMinimalTime.Tag = string.Format("{0}_{1}", selectedDevice.MinimumFanLayerTimeLimit.Minimum, selectedDevice.MinimumFanLayerTimeLimit.Maximum);
		}

		private void OnActivated(object sender, EventArgs e)
		{
			// Null when the current mode context is not a Hy3DControl; both button checks treat
			// that as an empty scene.
			Hy3DControl hy3DControl = HyModeManager.GetInstance().GetContext() as Hy3DControl;
			// This value is always replaced by the if/else below, which leaves Start enabled only
			// when the printer is IDLE and the 3D view holds at least one item.
			this.m_PrintCommStart.Enabled = (HyUSBSerialPrint.GetInstance().GetPrinterStatus() != _Printer_Status.PRINTING);
			if (HyUSBSerialPrint.GetInstance().GetPrinterStatus() != _Printer_Status.IDLE)
			{
				this.m_PrintCommStart.Enabled = false;
			}
			else if (hy3DControl != null && hy3DControl.Get3DView().Count != 0)
			{
				this.m_PrintCommStart.Enabled = true;
			}
			else
			{
				this.m_PrintCommStart.Enabled = false;
			}
			// Saving G-code depends only on the scene not being empty, not on printer status; e.g.
			// while PRINTING with objects loaded, Start is disabled and Save is enabled.
			if (hy3DControl != null && hy3DControl.Get3DView().Count != 0)
			{
				this.m_PrintSaveGCode.Enabled = true;
				return;
			}
			this.m_PrintSaveGCode.Enabled = false;
		}

		private void OnFrmClosing(object sender, FormClosingEventArgs e)
		{
			// A UserClosing close is cancelled so the form instance survives; other close reasons
			// fall through, the form closes, and OnFrmClosed unregisters the editor.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				// Boundary update is requested before the popup command so the models are
				// refreshed first when the sink flag is set.
				if (this.DirtyObjectSink)
				{
					HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_ALL_MODEL_BOUNDARY);
				}
				HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_POPUP_PRINTOPTIONS, false);
			}
		}

		private void OnFrmClosed(object sender, FormClosedEventArgs e)
		{
			this.UnRegisterEditor();
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// Disabled before repainting so the yellow highlight is cleared once per enable, not
			// on every interval.
			this.timer1.Enabled = false;
			this.SetAllControlColor(Color.White);
		}

		/// <summary>
		/// MouseClick fires even on an already-checked radio; the guard makes the handler act only
		/// when this radio is checked after the click.
		/// </summary>
		private void rdbPrintUser_MouseClick(object sender, MouseEventArgs e)
		{
			if (!this.rdbPrintUser.Checked)
			{
				return;
			}
			// All three radio groups are reset before the preset is applied, so no speed, cooling
			// or infill choice stays selected from an earlier preset.
			this.SetRadioGroupChecked(HyFrmPrinterSetting.RADIO_GROUP_TYPE.SPEED, false);
			this.SetRadioGroupChecked(HyFrmPrinterSetting.RADIO_GROUP_TYPE.COOL, false);
			this.SetRadioGroupChecked(HyFrmPrinterSetting.RADIO_GROUP_TYPE.INFILL, false);
			this.radPrintSpeedUser_mini.Checked = true;
			// Unlike the High and Mid handlers, this one sends no G-code dirty command, adds no
			// yellow highlight, does not set ValueChanged and does not call ClearListBox.
			HyPrintSettingManager.GetInstance().LoadProfiles(QuickSettingType.USER);
			this.LoadGuiParameter();
			this.SetAllControlColor(Color.White);
			// User settings unlock the acceleration choice that the fixed presets lock.
			this.lblPrinter_Accel.Enabled = true;
			this.Machine_cmbAccel.Enabled = true;
			this.m_ProfileList.ClearSelected();
		}

		private void rdbPrintHigh_MouseClick(object sender, MouseEventArgs e)
		{
			if (!this.rdbPrintHigh.Checked)
			{
				return;
			}
			this.SetRadioGroupChecked(HyFrmPrinterSetting.RADIO_GROUP_TYPE.SPEED, false);
			this.SetRadioGroupChecked(HyFrmPrinterSetting.RADIO_GROUP_TYPE.COOL, false);
			this.SetRadioGroupChecked(HyFrmPrinterSetting.RADIO_GROUP_TYPE.INFILL, false);
			this.radPrintSpeedFast_mini.Checked = true;
			// Loads the SPEED profile set into the shared settings manager, which LoadGuiParameter
			// then reads to refresh the controls.
			HyPrintSettingManager instance = HyPrintSettingManager.GetInstance();
			instance.LoadProfiles(QuickSettingType.SPEED);
			// Marks previously generated G-code as stale, since the preset changes the slicing
			// parameters.
			HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
			this.LoadGuiParameter();
			// Everything is painted white first so that only the controls flagged
			// QUICKSETTING_CHANGED end up yellow.
			this.SetAllControlColor(Color.White);
			this.HighlightInputControl(Color.Yellow, HyFrmPrinterSetting.CHANGED_VALUE_TYPE.QUICKSETTING_CHANGED);
			// Starts the one-shot timer whose Tick repaints the highlighted controls white.
			this.timer1.Enabled = true;
			this.lblPrinter_Accel.Enabled = false;
			this.Machine_cmbAccel.Enabled = false;
			// The fixed presets force the acceleration combo to its third item and disable it, so
			// it cannot be changed until the User preset is chosen.
			this.Machine_cmbAccel.SelectedIndex = 2;
			this.m_ProfileList.ClearSelected();
			this.ClearListBox();
			this.ValueChanged = true;
		}

		/// <summary>
		/// Same sequence as the High handler, but it loads the STANDARD profile set and checks the
		/// Normal radio on the mini tab.
		/// </summary>
		private void rdbPrintMid_MouseClick(object sender, MouseEventArgs e)
		{
			if (!this.rdbPrintMid.Checked)
			{
				return;
			}
			this.SetRadioGroupChecked(HyFrmPrinterSetting.RADIO_GROUP_TYPE.SPEED, false);
			this.SetRadioGroupChecked(HyFrmPrinterSetting.RADIO_GROUP_TYPE.COOL, false);
			this.SetRadioGroupChecked(HyFrmPrinterSetting.RADIO_GROUP_TYPE.INFILL, false);
			this.radPrintSpeedNormal_mini.Checked = true;
			HyPrintSettingManager instance = HyPrintSettingManager.GetInstance();
			// STANDARD is the set that the stored quick setting "standard" maps to rdbPrintMid on
			// load.
			instance.LoadProfiles(QuickSettingType.STANDARD);
			HyCommandManager.GetInstance().NotifyCommand(sender, HyCommandType.CMD_GCODE_SETDIRTY);
			this.LoadGuiParameter();
			this.SetAllControlColor(Color.White);
			this.HighlightInputControl(Color.Yellow, HyFrmPrinterSetting.CHANGED_VALUE_TYPE.QUICKSETTING_CHANGED);
			this.timer1.Enabled = true;
			this.lblPrinter_Accel.Enabled = false;
			this.Machine_cmbAccel.Enabled = false;
			this.Machine_cmbAccel.SelectedIndex = 2;
			this.m_ProfileList.ClearSelected();
			this.ClearListBox();
			// Flags the dialog as changed after the preset replaced the displayed values.
			this.ValueChanged = true;
		}
	}
}
