/*
 * Copies the current print settings from the shared print-setting manager into the controls of
 * this form, and shows a title and help text for the control stored in _ctrlTooltip.
 * LoadGuiParameter reads one manager instance throughout, so every group reflects the same
 * left-extruder filament and selected device. It also writes back to the manager in two cases: a
 * left material that is not in the filament list, and an acceleration value that matches no
 * preset. MyCallBack can be called from any thread and moves the tooltip work onto the UI thread.
 * ShowToolTipText then pairs a caption taken from an on-form label with localized text looked up
 * by the control's name.
 */
using System;
using System.Linq;
using System.Windows.Forms;


namespace Cubicreator.UIs
{
    public partial class HyFrmPrinterSetting : Form, UICore.IHyFormEditor
    {
        /// <summary>
        /// Refreshes every settings group from the manager. It is meant to be called again whenever
        /// the manager's selection changes, because each list is cleared and rebuilt rather than
        /// appended to. Enabled states are set from checkbox values assigned earlier in the same
        /// call, so the order of assignments inside the method matters.
        /// </summary>
        public void LoadGuiParameter()
        {
            // Every later read goes through this one reference, including LeftExtruderFilament,
            // which RefreshFilament may replace further down.
            UICore.HyPrintSettingManager printManager = UICore.HyPrintSettingManager.GetInstance();
            // Limits and localized captions are applied before any values are written, so the
            // values filled in below meet controls that are already configured.
            SetLimitValue();
            DisplayLanguage();

            // The two material combos show the same list and are filled in the same order, so an
            // index means the same filament in both.
            Filament_cmbLeftMaterial.Items.Clear();
            Filament_cmbLeftMaterial_3.Items.Clear();
            // The combos hold names with TrimFooter applied, while the dictionary keys keep the
            // full form; RestoreFooter is used to convert a displayed name back into a key.
            foreach (string name in printManager.FilamentList.Keys)
            {
                Filament_cmbLeftMaterial.Items.Add(TrimFooter(name));
                Filament_cmbLeftMaterial_3.Items.Add(TrimFooter(name));
            }

            // Falls back when the remembered left-extruder material is no longer a key of
            // FilamentList. The first listed filament becomes the device's material, and
            // RefreshFilament reloads LeftExtruderFilament so that every field below reads the
            // replacement.
            if (!printManager.FilamentList.Keys.Contains(printManager.LeftExtruderFilament.Name))
            {
                // Items[0] holds a trimmed name, so it is passed through RestoreFooter before
                // being stored as a FilamentList key.
                if (Filament_cmbLeftMaterial.Items.Count > 0) printManager.SelectedDevice.LeftExtruderMaterial = RestoreFooter(Filament_cmbLeftMaterial.Items[0].ToString());
                else
                    printManager.SelectedDevice.LeftExtruderMaterial = printManager.SelectedDevice.LeftExtruderMaterial;
                printManager.RefreshFilament();
            }

            // Selection uses the trimmed form, which is the form the combos hold. If the name is
            // still missing from the list, for example because the list is empty, the combos
            // simply show no selection.
            Filament_cmbLeftMaterial.SelectedItem = TrimFooter(printManager.LeftExtruderFilament.Name);
            Filament_cmbLeftMaterial_3.SelectedItem = TrimFooter(printManager.LeftExtruderFilament.Name);


            // Numbers become text through ToString with the current culture, so decimal values
            // follow the user's locale.
            Filament_txtLeftTemperature.Text = printManager.LeftExtruderFilament.ExtTemp.ToString();
            Filament_txtBedTemperature.Text = printManager.LeftExtruderFilament.BedTemp.ToString();
            Filament_txtChamberTemperature.Text = printManager.LeftExtruderFilament.ChamberTemp.ToString();
            Filament_txtFlow.Text = printManager.LeftExtruderFilament.FilamentFlow.ToString();
            Filament_txtDiameter.Text = printManager.SelectedDevice.FilamentDiameter.ToString();

            // The rate goes into the text box unchanged; the radio buttons below only reflect it
            // as a preset.
            Infill_txtRate.Text =printManager.LeftExtruderFilament.InfillRate.ToString();
            // Clears the whole infill radio group before one button is checked, so a button left
            // on by an earlier load cannot stay checked next to the new one.
            SetRadioGroupChecked(RADIO_GROUP_TYPE.INFILL, false);
            int v=printManager.LeftExtruderFilament.InfillRate;
            // Only the exact rates 100, 50, 10 and 0 count as presets. Any other rate, such as 25,
            // checks the user button instead.
            switch (v)
            {
                case 100: radInfillSolid_mini.Checked = true;
                    break;
                case 50: radInfillMedium_mini.Checked = true;
                    break;
                case 10: radInfillLite_mini.Checked = true;
                    break;
                case 0: radInfillNone_mini.Checked = true;
                    break;
                default: radInfillUser_mini.Checked = true;
                    break;
            }
            Infill_txtTopCnt.Text = printManager.LeftExtruderFilament.UpSkinCount.ToString();
            Infill_txtBtmCnt.Text = printManager.LeftExtruderFilament.DownSkinCount.ToString();
            Infill_txtOverlap.Text = printManager.LeftExtruderFilament.InfillOverlap.ToString();

            // The retraction checkbox is assigned first because the three retraction distance
            // fields below take their enabled state from the same flag. The wall-retraction and
            // combing checkboxes stay usable either way.
            Retraction_chkUse.Checked = printManager.LeftExtruderFilament.RetractionEnable;
            Retraction_chkCombing.Checked = printManager.LeftExtruderFilament.EnableCombing;

            Retraction_txtDistance.Text = printManager.LeftExtruderFilament.RetractionAmount.ToString();
            Retraction_txtMinimalDistance.Text = printManager.LeftExtruderFilament.RetractionMinimumDistance.ToString();
            Retraction_txtMinimalExtrusion.Text = printManager.LeftExtruderFilament.MinimumExtrusionBeforeRetraction.ToString();
            Retraction_chkWallRetraction.Checked = printManager.LeftExtruderFilament.RetractionWallEnable;
            Retraction_txtDistance.Enabled = printManager.LeftExtruderFilament.RetractionEnable;
            Retraction_txtMinimalDistance.Enabled = printManager.LeftExtruderFilament.RetractionEnable;
            Retraction_txtMinimalExtrusion.Enabled = printManager.LeftExtruderFilament.RetractionEnable;

            Quality_txtLayerHeight.Text = printManager.LeftExtruderFilament.LayerThickness.ToString();
            Quality_txtWallthickness.Text = printManager.LeftExtruderFilament.WallThickness.ToString();
            Quality_txtBottomThickness.Text = printManager.LeftExtruderFilament.InitialLayerThickness.ToString();
            Quality_txtSinkObject.Text = printManager.LeftExtruderFilament.ObjectSink.ToString();
            Quality_chkSpilralize.Checked = printManager.LeftExtruderFilament.SpiralizeMode;

            // Each mesh-repair flag maps to its own checkbox, and the flags are independent of
            // each other.
            Quality_chkFix1.Checked = printManager.LeftExtruderFilament.FillSmallHole;
            Quality_chkFix2.Checked = printManager.LeftExtruderFilament.CombineThinWall;
            Quality_chkFix4.Checked = printManager.LeftExtruderFilament.UnionAll;
            Quality_chkFix8.Checked = printManager.LeftExtruderFilament.Extensive;
            Quality_chkFix16.Checked = printManager.LeftExtruderFilament.KeepOpenPolygon;
            // Both raft type combos receive the stored adhesion string as plain text, so their
            // shown text matches the setting even when it is not one of their listed items.
            Raft_cmbType.Text = Raft_cmbType_3.Text  = printManager.LeftExtruderFilament.PlatfromAdhesion;
            Raft_txtMargin.Text      = printManager.LeftExtruderFilament.RaftMargin.ToString();
            Raft_txtLineSpacing.Text = printManager.LeftExtruderFilament.RaftLineSpacing.ToString();
            Raft_txtSpeed.Text       = printManager.LeftExtruderFilament.RaftBaseSpeed.ToString();
            Raft_txtBrimLineCnt.Text = printManager.LeftExtruderFilament.BrimLineCount.ToString();
            Raft_Temperature.Text      = printManager.LeftExtruderFilament.RaftTemp.ToString();
            // The control holds the air gap as an integer count of thousandths; for example, a gap
            // of 0.2 is shown as 200. The cast truncates toward zero, so anything below a
            // thousandth is lost.
            Raft_AirGap.Value=(int)(printManager.LeftExtruderFilament.AirGap*1000);

            Skirt_txtLineCnt.Text    = printManager.LeftExtruderFilament.SkirtLineCount.ToString();
            Skirt_txtDistance.Text   = printManager.LeftExtruderFilament.SkirtDistance.ToString();
            Skirt_txtMinLength.Text  = printManager.LeftExtruderFilament.SkirtMinLength.ToString();
            // Picks the adhesion panel without regard to case, for example "Raft" is treated like
            // "raft". Raft shows the adhesive-strength option, while brim and skirt hide it. Any
            // other value leaves the front panel and that option as they were. PlatfromAdhesion
            // must not be null, because ToLower is called on it directly.
            switch(printManager.LeftExtruderFilament.PlatfromAdhesion.ToLower())
            {
                case "raft" :pnlRaft_Raft.BringToFront();
                    VisibleRaftAdhesiveStrength = true;
                    break;
                case "brim": pnlRaft_Brim.BringToFront();
                    VisibleRaftAdhesiveStrength = false;
                    break;
                case "skirt": pnlRaft_Skirt.BringToFront();
                    VisibleRaftAdhesiveStrength = false;
                    break;
            }

            // Both raft checkboxes receive the flag, but the enabled states below read only
            // Raft_chkUse, which was set on this line.
            Raft_chkUse.Checked = Raft_chkUse_3.Checked = printManager.LeftExtruderFilament.UseRaft;
            Raft_cmbType.Enabled = Raft_cmbType_3.Enabled = Raft_chkUse.Checked;
            Raft_txtMargin.Enabled = Raft_chkUse.Checked;
            Raft_txtLineSpacing.Enabled = Raft_chkUse.Checked;
            Raft_AirGap.Enabled = Raft_chkUse.Checked;
            Raft_txtSpeed.Enabled = Raft_chkUse.Checked;
            Raft_txtBrimLineCnt.Enabled = Raft_chkUse.Checked;
            Raft_Temperature.Enabled = Raft_chkUse.Checked;
            // The skirt fields are gated by the raft checkbox as well, so turning adhesion off
            // disables the raft, brim and skirt fields together.
            Skirt_txtLineCnt.Enabled = Raft_chkUse.Checked;
            Skirt_txtDistance.Enabled = Raft_chkUse.Checked;
            Skirt_txtMinLength.Enabled = Raft_chkUse.Checked;

            // Support controls follow the same pattern as raft: the checkbox is assigned first and
            // the enabled states below are copied from it.
            Support_chkUse.Checked =Support_chkUse_3.Checked = printManager.LeftExtruderFilament.UseSupport;
            // The support lists are rebuilt with localized captions at fixed positions. The
            // switches below select by position, so the insertion order here must match the index
            // each switch case assigns. Clearing a list also resets its selection to -1.
            Support_cmbType.Items.Clear();
            Support_cmbType.Items.Insert(0, UICore.HyLanguageManager.GetInstance().GetText("Support_cmbType_Everywhere"));
            Support_cmbType.Items.Insert(1, UICore.HyLanguageManager.GetInstance().GetText("Support_cmbType_Touchplate"));
            Support_cmbStructure.Items.Clear();
            Support_cmbStructure.Items.Insert(0, UICore.HyLanguageManager.GetInstance().GetText("Support_cmbStructure_Line"));
            Support_cmbStructure.Items.Insert(1, UICore.HyLanguageManager.GetInstance().GetText("Support_cmbStructure_ConnectLine"));
            Support_cmbStructure.Items.Insert(2, UICore.HyLanguageManager.GetInstance().GetText("Support_cmbStructure_Grid"));

            Support_cmbStructure_3.Items.Clear();
            Support_cmbStructure_3.Items.Insert(0, UICore.HyLanguageManager.GetInstance().GetText("Support_cmbStructure_Line"));
            Support_cmbStructure_3.Items.Insert(1, UICore.HyLanguageManager.GetInstance().GetText("Support_cmbStructure_ConnectLine"));
            Support_cmbStructure_3.Items.Insert(2, UICore.HyLanguageManager.GetInstance().GetText("Support_cmbStructure_Grid"));

            // Compares the stored value in lower case. A value other than "everywhere" or
            // "touchplate" leaves the range combo with no selection after the Clear above.
            switch(printManager.LeftExtruderFilament.SupportRageType.ToLower())
            {
                case "everywhere": Support_cmbType.SelectedIndex = 0;
                    break;
                case "touchplate": Support_cmbType.SelectedIndex = 1;
                    break;
            }
            // The stored structure value uses "connect line" with a space. Both structure combos
            // get the same index, and an unknown value leaves both unselected.
            switch(printManager.LeftExtruderFilament.SupportType.ToLower())
            {
                case "line": Support_cmbStructure.SelectedIndex = 0;
                    Support_cmbStructure_3.SelectedIndex = 0;
                    break;
                case "connect line":Support_cmbStructure.SelectedIndex = 1;
                    Support_cmbStructure_3.SelectedIndex = 1;
                    break;
                case "grid":Support_cmbStructure.SelectedIndex = 2;
                    Support_cmbStructure_3.SelectedIndex = 2;
                    break;
            }
            Support_txtFillRate.Text    = printManager.LeftExtruderFilament.SupportFillRate.ToString();
            Support_txtDistanceXY.Text  = printManager.LeftExtruderFilament.SupportXYDistance.ToString();
            Support_txtDistanceZ.Text   = printManager.LeftExtruderFilament.SupportZDistance.ToString();
            Support_txtAngle.Text       = printManager.LeftExtruderFilament.SupportAngle.ToString();
            // The second angle box mirrors the first. It is not part of the enabled gating below,
            // so it stays editable when support is off, and so does the support-layer checkbox.
            Support_txtAngle_2.Text       = printManager.LeftExtruderFilament.SupportAngle.ToString();
            Support_chkUseLayer.Checked = printManager.LeftExtruderFilament.SupportLayerUse;
            Support_cmbType.Enabled = Support_chkUse.Checked;
            Support_cmbStructure.Enabled = Support_chkUse.Checked;
            Support_cmbStructure_3.Enabled= Support_chkUse.Checked;
            Support_txtFillRate.Enabled   = Support_chkUse.Checked;
            Support_txtDistanceXY.Enabled = Support_chkUse.Checked;
            Support_txtDistanceZ.Enabled  = Support_chkUse.Checked;
            Support_txtAngle.Enabled      = Support_chkUse.Checked;

            // Speed values are copied as they are, with no enabled gating.
            Speed_txtPrint.Text         = printManager.LeftExtruderFilament.PrintSpeed.ToString();
            Speed_txtTravel.Text        = printManager.LeftExtruderFilament.MoveSpeed.ToString();
            Speed_txtInnerWall.Text     = printManager.LeftExtruderFilament.InsetXSpeed.ToString();
            Speed_txtOuterWall.Text     = printManager.LeftExtruderFilament.Inset0Speed.ToString();
            Speed_txtBottomLayer.Text   = printManager.LeftExtruderFilament.InitialLayerSpeed.ToString();
            Speed_txtInfill.Text        = printManager.LeftExtruderFilament.InfillSpeed.ToString();
            Speed_txtRetraction.Text    = printManager.LeftExtruderFilament.RetractionSpeed.ToString();

            // Printer models are listed by their DeviceList keys unchanged, so PrinterModelName is
            // selected only if it equals a key exactly.
            Machine_cmbModel.Items.Clear();
            foreach (string name in printManager.DeviceList.Keys)
            {
                Machine_cmbModel.Items.Add(name);
            }
            Machine_cmbModel.SelectedItem = printManager.SelectedDevice.PrinterModelName;
            Machine_txtNozzleSize.Text=printManager.SelectedDevice.NozzleSize.ToString();
            // Matches the float's text form against the three presets; the list order is reversed,
            // with 1000 at index 0, 700 at 1 and 400 at 2. For example, 700f gives "700" and index
            // 1, while 550f falls to the default case.
            switch (printManager.SelectedDevice.Acceleration.ToString())
            {
                case "400":Machine_cmbAccel.SelectedIndex = 2;
                    break;
                case "700":Machine_cmbAccel.SelectedIndex = 1;
                    break;
                case "1000":Machine_cmbAccel.SelectedIndex = 0;
                    break;
                // An unmatched acceleration selects index 0 and also stores 400 in the selected
                // device, so the manager itself is changed by loading the form.
                default: Machine_cmbAccel.SelectedIndex = 0;
                    printManager.SelectedDevice.Acceleration=400f;
                    break;
            }

            // The cooling fields are filled before the preset radio buttons, so the text boxes
            // already show the raw fan values when a preset is chosen.
            Cool_chkHeadLift.Checked = printManager.LeftExtruderFilament.CoolHeadLift;
            Cool_txtMinSpeed.Text = printManager.LeftExtruderFilament.FanSpeedMin.ToString();
            Cool_txtMaxSpeed.Text = printManager.LeftExtruderFilament.FanSpeedMax.ToString();
            Cool_txtMinimalTime.Text = printManager.LeftExtruderFilament.MinimumFanLayerTime.ToString();
            Cool_txtTurnonHeight.Text = printManager.LeftExtruderFilament.FanFullHeight.ToString();


            // The cooling preset is chosen from FanSpeedMin alone: 50, 80 and 100 map to their
            // buttons. Anything else selects the user button. The group is cleared first, as with
            // infill.
            SetRadioGroupChecked(RADIO_GROUP_TYPE.COOL, false);
            switch (printManager.LeftExtruderFilament.FanSpeedMin)
            {
                case 50:
                    radCool_Low.Checked = true;
                    break;
                case 80:
                    radCool_Medium.Checked = true;
                    break;
                case 100:
                    radCool_Fast.Checked = true;
                    break;
                default:
                    radCool_User.Checked = true;
                    break;
            }
        }
        /// <summary>
        /// 对提示框的响应
        /// ，将对应的提示赋值给Label
        /// </summary>
        private void ShowToolTipText() {
                // The title stays empty for any control name that has no case below; the localized
                // text and both labels are still shown.
                string strControlText = "";
                string strTooltip = "";
                //数据显示获取
            strTooltip = UICore.HyLanguageManager.GetInstance().GetText(_ctrlTooltip.Name);


                // Maps the control's name to the caption of the label that names that setting on
                // the form. Variant controls with a _2 or _3 suffix share the caption of their
                // main control. Names with no case, such as Raft_chkUse_3, Support_cmbStructure_3
                // or Support_txtAngle_2, end up with an empty title.
                switch (_ctrlTooltip.Name) {
                //打印材料
                    case "Filament_cmbLeftMaterial":
                        strControlText = lblExpert_FilamentMaterial.Text;
                        break;
                    case "Filament_cmbLeftMaterial_2":
                        strControlText = lblExpert_FilamentMaterial.Text;
                        break;
                    case "Filament_cmbLeftMaterial_3":
                        strControlText = lblExpert_FilamentMaterial.Text;
                        break;
                //流量
                    case "Filament_txtFlow":
                        // Flow has no label on the form, so its title is a fixed English word.
                        strControlText = "Flow";
                        break;

                    case "Filament_txtLeftTemperature":
                        strControlText= lblExpert_TempExt.Text;
                        break;
                    case "Filament_txtLeftTemperature_2":
                        strControlText = lblExpert_TempExt.Text;
                        break;
                case "Filament_txtBedTemperature":
                    strControlText= lblExpert_TempBed.Text;
                    break;
                case "Filament_txtBedTemperature_2":
                    strControlText = lblExpert_TempBed.Text;
                    break;
                case "Filament_txtChamberTemperature":
                    strControlText= lblExpert_TempChamber.Text;
                    break;
                case "Filament_txtChamberTemperature_2":
                    strControlText = lblExpert_TempChamber.Text;
                    break;
                //质量
                case "Quality_txtLayerHeight":
                    strControlText= lblExpert_QualityLayer.Text;
                    break;
                case "Quality_txtLayerHeight_2":
                    strControlText = lblExpert_QualityLayer.Text;
                    break;
                case "Quality_txtWallthickness":
                    strControlText= lblExpert_QualityWall.Text;
                    break;
                case "Quality_txtWallthickness_2":
                    strControlText = lblExpert_QualityWall.Text;
                    break;
                case "Quality_txtBottomThickness":
                    strControlText= lblExpert_QualityBottom.Text;
                    break;
                case "Quality_txtSinkObject":
                    strControlText= lblExpert_QualitySink.Text;
                    break;
                case "Quality_chkSpilralize":
                    strControlText= lblExpert_QualitySpiralize.Text;
                    break;

                //填充设置
                case "Infill_txtRate":
                    strControlText= lblExpert_InfillRate.Text;
                    break;
                case "Infill_txtRate_2":
                    strControlText = lblExpert_InfillRate.Text;
                    break;
                case "Infill_txtTopCnt":
                    strControlText= lblExpert_InfillTopCnt.Text;
                    break;
                case "Infill_txtBtmCnt":
                    strControlText= lblExpert_InfillBtmCnt.Text;
                    break;
                case "Infill_txtOverlap":
                    strControlText= lblExpert_InfillOverlap.Text;
                    break;

                //支撑
                case "Support_chkUse":
                    // Group titles may carry spaces around the text, which are trimmed before
                    // being used as a caption.
                    strControlText = m_ExpertTitleSupport.Text.Trim();
                    break;
                case "Support_chkUse_2":
                    strControlText = m_ExpertTitleSupport.Text.Trim();
                    break;
                case "Support_cmbType":
                    strControlText= lblExpert_SupportRange.Text;
                    break;
                case "Support_cmbType_2":
                    strControlText = lblExpert_SupportRange.Text;
                    break;
                case "Support_cmbStructure":
                    strControlText= lblExpert_SupportType.Text;
                    break;
                case "Support_cmbStructure_2":
                    strControlText = lblExpert_SupportType.Text;
                    break;
                case "Support_txtFillRate":
                    strControlText= lblExpert_SupportRate.Text;
                    break;
                case "Support_txtDistanceXY":
                    strControlText= lblExpert_SupportXY.Text;
                    break;
                case "Support_txtDistanceZ":
                    strControlText= lblExpert_SupportZ.Text;
                    break;
                case "Support_txtAngle":
                    strControlText= lblExpert_SupportAngle.Text;
                    break;
                case "Support_chkUseLayer":
                    strControlText= lblExpert_SupportLayer.Text;
                    break;

                //底座设置
                case "Raft_chkUse":
                    strControlText = m_ExpertTitleRaft.Text.Trim();
                    break;
                case "Raft_chkUse_2":
                    strControlText = m_ExpertTitleRaft.Text.Trim();
                    break;
                case "Raft_cmbType":
                    strControlText= lblExpert_RaftType.Text;
                    break;
                case "Raft_cmbType_2":
                    strControlText = lblExpert_RaftType.Text;
                    break;
                case "Raft_txtMargin":
                    strControlText= lblExpert_RaftMargin.Text;
                    break;
                case "Raft_txtLineSpacing":
                    strControlText= lblExpert_RaftSpacing.Text;
                    break;
                case "Raft_txtSpeed":
                    strControlText= lblExpert_RaftSpeed.Text;
                    break;

                case "Skirt_txtLineCnt":
                    strControlText= lblExpert_SkirtLineCnt.Text;
                    break;
                case "Skirt_txtDistance":
                    strControlText= lblExpert_SkirtDistance.Text;
                    break;
                case "Skirt_txtMinLength":
                    strControlText= lblExpert_SkirtMinimal.Text;
                    break;

                case "Raft_txtBrimLineCnt":
                    strControlText= lblExpert_BrimLineCnt.Text;
                    break;

                //质量设置

                case "Quality_chkFix1":
                    strControlText= lblExpert_Fix1.Text;
                    break;

                case "Quality_chkFix2":
                    strControlText= lblExpert_Fix2.Text;
                    break;

                case "Quality_chkFix4":
                    strControlText= lblExpert_Fix4.Text;
                    break;

                case "Quality_chkFix8":
                    strControlText= lblExpert_Fix8.Text;
                    break;

                case "Quality_chkFix16":
                    strControlText= lblExpert_Fix16.Text;
                    break;

            //速度设置
                case "Speed_txtPrint":
                    strControlText= lblExpert_SpeedPrint.Text;
                    break;
                case "Speed_txtPrint_2":
                    strControlText = lblExpert_SpeedPrint.Text;
                    break;
                case "Speed_txtTravel":
                    strControlText= lblExpert_SpeedTravel.Text;
                    break;
                case "Speed_txtTravel_2":
                    strControlText = lblExpert_SpeedTravel.Text;
                    break;
                case "Speed_txtInnerWall":
                    strControlText= lblExpert_SpeedInner.Text;
                    break;
                case "Speed_txtOuterWall":
                    strControlText= lblExpert_SpeedOuter.Text;
                    break;
                case "Speed_txtBottomLayer":
                    strControlText= lblExpert_SpeedBottom.Text;
                    break;
                case "Speed_txtInfill":
                    strControlText= lblExpert_SpeedInfill.Text;
                    break;
                case "Speed_txtRetraction":
                    strControlText= lblExpert_SpeedRetract.Text;
                    break;

                //回抽
                case "Retraction_chkUse":
                    strControlText= lblExpert_RetractEnable.Text;
                    break;
                case "Retraction_chkCombing":
                    strControlText= lblExpert_RetractCombing.Text;
                    break;
                case "Retraction_chkWallRetraction":
                    strControlText= lblExpert_RetractWall.Text;
                    break;
                case "Retraction_txtDistance":
                    strControlText= lblExpert_RetractAmount.Text;
                    break;
                case "Retraction_txtMinimalDistance":
                    strControlText= lblExpert_RetractMinDistance.Text;
                    break;
                case "Retraction_txtMinimalExtrusion":
                    strControlText= lblExpert_RetractMinExtrusion.Text;
                    break;

                //冷却
                case "Cool_chkHeadLift":
                    strControlText= lblExpert_CoolHeadLift.Text;
                    break;
                case "Cool_txtTurnonHeight":
                    strControlText= lblExpert_CoolOnHeight.Text;
                    break;
                case "Cool_txtMinSpeed":
                    strControlText= lblExpert_CoolMinSpeed.Text;
                    break;
                case "Cool_txtMaxSpeed":
                    strControlText= lblExpert_CoolMaxSpeed.Text;
                    break;
                case "Cool_txtMinimalTime":
                    strControlText= lblExpert_CoolMinimalTime.Text;
                    break;


                //打印机
                case "Machine_cmbModel":
                    strControlText= lblPrinter_Model.Text;
                    break;
                case "Machine_txtNozzleSize":
                    strControlText= lblPrinter_NozzleSize.Text;
                    break;
                case "Filament_txtDiameter":
                    strControlText= lblPrinter_Diameter.Text;
                    break;
                case "Machine_cmbAccel":
                    strControlText= lblPrinter_Accel.Text;
                    break;
                }

                // The title comes from the form's own label, and the text comes from the language
                // manager keyed by the control's name, so the two stay in the same language as the
                // rest of the form.
                m_ToolTipTitle.Text = strControlText;
                m_ToolTipText.Text = strTooltip;
                // Both labels are made visible on every call, including when no case matched and
                // the title is empty.
                m_ToolTipTitle.Visible = true;
                m_ToolTipText.Visible = true;

            }
        /// <summary>
        /// The signature fits a thread-pool or timer callback, and stateInfo is not read. The
        /// control shown is whatever _ctrlTooltip holds when ShowToolTipText actually runs, so
        /// _ctrlTooltip must be set before this is triggered.
        /// </summary>
        private void MyCallBack(object stateInfo) {
            // WinForms controls may only be touched on the thread that created them. When the
            // caller is on another thread, the work is queued to that thread instead of updating
            // the labels here.
            if (_ctrlTooltip.InvokeRequired) {
                // BeginInvoke returns without waiting. If _ctrlTooltip changes before the queued
                // call runs, the tooltip for the newer control is shown.
                _ctrlTooltip.BeginInvoke(new Action(ShowToolTipText));
                return;
            }
            // Already on the UI thread, so the labels are updated directly and synchronously.
            ShowToolTipText();
        }
    }
}
