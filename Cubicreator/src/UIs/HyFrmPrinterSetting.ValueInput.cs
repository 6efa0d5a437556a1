using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Cubicreator.ThirdParty.Util;
using Cubicreator.UICore;

namespace Cubicreator.UIs
{
    public partial class HyFrmPrinterSetting : Form, IHyFormEditor
    {
        /// <summary>
        /// Shared KeyUp handler for the numeric setting boxes; the box is taken from sender and its
        /// Name picks the setting. It runs in four stages: read the stored value, validate and
        /// color the box, sync linked controls, then write to the settings manager only if the box
        /// ended yellow. The colors carry the state between stages: red means rejected, white means
        /// reverted or equal to the stored value, and yellow means a valid change to commit.
        /// </summary>
        private void Filament_txtLeftTemperature_KeyUp(object sender, KeyEventArgs e)
        {
            // The settings singleton supplies the stored value for comparison and receives the new
            // value in the write stage.
            HyPrintSettingManager m = HyPrintSettingManager.GetInstance();
            TextBox ctr = (TextBox)sender;
            // LastIndexOf('.') is 0 only when the last dot is the first character, as in "." or
            // ".5". That is a decimal still being typed, so the handler leaves it untouched: no
            // trim, no color change and no revert to the stored value.
            if (ctr.Text.LastIndexOf('.') == 0) return;

            // Holds the stored value as text. It is used to restore the box when its text does not
            // parse, and to detect when the typed number equals the stored one. A name not listed
            // in the switch below leaves it empty.
            string si = "";

            // Each "_2" mirror box reads the same manager property as its primary box, so both
            // compare against one stored value.
            switch (ctr.Name)
            {
                case "Filament_txtLeftTemperature":
                    si = m.LeftExtruder_Temp.ToString();
                    break;
                case "Filament_txtLeftTemperature_2":
                    si = m.LeftExtruder_Temp.ToString();
                    break;
                case "Filament_txtBedTemperature":
                    si = m.BedTemp.ToString();
                    break;
                case "Filament_txtBedTemperature_2":
                    si = m.BedTemp.ToString();
                    break;
                case "Filament_txtChamberTemperature":
                    si = m.Chamber_Temp.ToString();
                    break;
                case "Filament_txtChamberTemperature_2":
                    si = m.Chamber_Temp.ToString();
                    break;
                case "Filament_txtFlow":
                    si = m.FilamentFlow.ToString();
                    break;
                case "Filament_txtDiameter":
                    si = m.FilamentDiameter.ToString();
                    break;
                case "Quality_txtLayerHeight":
                    si = m.LayerThickness.ToString();
                    break;
                case "Quality_txtLayerHeight_2":
                    si = m.LayerThickness.ToString();
                    break;
                case "Quality_txtWallthickness":
                    si = m.WallThickness.ToString();
                    break;
                case "Quality_txtWallthickness_2":
                    si = m.WallThickness.ToString();
                    break;
                case "Quality_txtBottomThickness":
                    si = m.InitialLayerThickness.ToString();
                    break;
                case "Quality_txtSinkObject":
                    si = m.ObjectSink.ToString();
                    break;
                case "Infill_txtRate":
                    si = m.InfillRate.ToString();
                    break;
                case "Infill_txtRate_2":
                    si = m.InfillRate.ToString();
                    break;
                case "Infill_txtTopCnt":
                    si = m.UpSkinCount.ToString();
                    break;
                case "Infill_txtBtmCnt":
                    si = m.DownSkinCount.ToString();
                    break;
                case "Infill_txtOverlap":
                    si = m.InfillOverlap.ToString();
                    break;
                case "Support_txtFillRate":
                    si = m.SupportFillRate.ToString();
                    break;
                case "Support_txtDistanceXY":
                    si = m.SupportXYDistance.ToString();
                    break;
                case "Support_txtDistanceZ":
                    si = m.SupportZDistance.ToString();
                    break;
                case "Support_txtAngle":
                    si = m.SupportAngle.ToString();
                    break;
                case "Support_txtAngle_2":
                    si = m.SupportAngle.ToString();
                    break;
                case "Raft_txtBrimLineCnt":
                    si = m.Brim_line_count.ToString();
                    break;
                case "Raft_txtMargin":
                    si = m.RaftMargin.ToString();
                    break;
                case "Raft_txtLineSpacing":
                    si = m.RaftLineSpacing.ToString();
                    break;
                case "Raft_txtSpeed":
                    si = m.RaftBaseSpeed.ToString();
                    break;
                case "Raft_Temperature":
                    si = m.RaftTemp.ToString();
                    break;
                case "Retraction_txtDistance":
                    si = m.RetractionAmount.ToString();
                    break;
                case "Retraction_txtMinimalDistance":
                    si = m.RetractionMinimalDistance.ToString();
                    break;
                case "Retraction_txtMinimalExtrusion":
                    si = m.MinimalExtrusionBeforeRetraction.ToString();
                    break;
                case "Retraction_txtZhop":
                    si = m.RetractionZHop.ToString();
                    break;
                case "Speed_txtPrint":
                    si = m.PrintSpeed.ToString();
                    break;
                case "Speed_txtPrint_2":
                    si = m.PrintSpeed.ToString();
                    break;
                case "Speed_txtTravel":
                    si = m.MoveSpeed.ToString();
                    break;
                case "Speed_txtTravel_2":
                    si = m.MoveSpeed.ToString();
                    break;
                case "Speed_txtInnerWall":
                    si = m.InsetXSpeed.ToString();
                    break;
                case "Speed_txtOuterWall":
                    si = m.Inset0Speed.ToString();
                    break;
                case "Speed_txtBottomLayer":
                    si = m.InitialLayerSpeed.ToString();
                    break;
                case "Speed_txtInfill":
                    si = m.InfillSpeed.ToString();
                    break;
                case "Speed_txtRetraction":
                    si = m.RetractionSpeed.ToString();
                    break;
                case "Skirt_txtLineCnt":
                    si = m.SkirtLineCount.ToString();
                    break;
                case "Skirt_txtDistance":
                    si = m.SkirtDistance.ToString();
                    break;
                case "Skirt_txtMinLength":
                    si = m.SkirtMinLength.ToString();
                    break;
                case "Cool_txtTurnonHeight":
                    si = m.Fan_full_height.ToString();
                    break;
                case "Cool_txtMinSpeed":
                    si = m.FanSpeedMin.ToString();
                    break;
                case "Cool_txtMaxSpeed":
                    si = m.FanSpeedMax.ToString();
                    break;
                case "Cool_txtMinimalTime":
                    si = m.MinimalFanLayerTime.ToString();
                    break;
                case "Cool_txtThreshold":
                    si = m.FanspeedThreshold.ToString();
                    break;
            }


            // 値チェック
            ctr.BackColor = Color.Yellow;

            // 前後空白除去
            ctr.Text = ctr.Text.Trim();

            // The Tag must be a string of the form "min_max", for example "0_100". A null Tag
            // throws on ToString, and a Tag with no '_' gives a one-element array, so sMinMax[1]
            // throws IndexOutOfRangeException.
            string[] sMinMax = ctr.Tag.ToString().Split('_');
            float fMin;
            float fMax;
            float fValue;

            // 最小 最大値
            HyConvert.TryParse(sMinMax[0], out fMin);
            // The parse results are not checked, so the bounds are whatever HyConvert.TryParse
            // leaves in fMin and fMax when a Tag part fails to parse.
            HyConvert.TryParse(sMinMax[1], out fMax);

            // Yellow is the starting assumption, a valid and changed value. The checks below only
            // turn it red or white, or adjust the text.
            ctr.BackColor = Color.Yellow;

            // An empty box, which includes one holding only spaces after the trim, is marked red
            // and stays empty. Red skips the write stage, so the stored value is kept.
            if (ctr.Text == "")
            {
                ctr.BackColor = Color.Red;
            }
            else
            {
                // Unparseable text, such as "abc", is replaced by the stored value and the box
                // turns white. Nothing is written, and the user's text is lost.
                if (!HyConvert.TryParse(ctr.Text, out fValue))
                {
                    ctr.Text = si;
                    ctr.BackColor = Color.White;
                }
                else
                {
                    // IsValidInputType decides from the box itself whether the text fits the
                    // expected kind of value; a rejection marks it red.
                    if (!IsValidInputType(ctr)) ctr.BackColor = Color.Red;
                    // Values below the minimum are kept as typed but marked red, so they are never
                    // written. With Tag "10_100", typing "5" leaves "5" in a red box.
                    if (fValue < fMin) ctr.BackColor = Color.Red;
                    // Values above the maximum are clamped in the text and stay yellow, so the
                    // clamped value is saved. With Tag "0_100", typing "150" becomes "100".
                    if (fValue > fMax) ctr.Text = fMax.ToString();

                    // This check runs last and compares against fValue before clamping. A number
                    // equal to the stored value therefore turns white and is not rewritten, even
                    // if an earlier check marked it red.
                    if (si == fValue.ToString())
                    {
                        ctr.BackColor = Color.White;
                    }
                }
            }

            // 連動コントロールの同期
            string strValue = ctr.Text;
            // The text and color are captured after validation, so mirrors and radio buttons see
            // the trimmed, clamped or reverted text and the final color.
            Color clrValue = ctr.BackColor;
            int iValue = 0;
            bool bRtn = false;
            // This switch runs whatever color the box ended with. A red or reverted value is still
            // copied to the linked box and still moves radio selections.
            switch (ctr.Name)
            {
                // A "_2" mirror box copies its text and color onto its primary box. Setting Text
                // in code does not raise KeyUp, and the write switch below has no "_2" cases, so
                // the primary box does not run its own validation or radio logic here.
                case "Filament_txtLeftTemperature_2":
                    Filament_txtLeftTemperature.Text = strValue;
                    Filament_txtLeftTemperature.BackColor = clrValue;
                    break;
                case "Filament_txtBedTemperature_2":
                    Filament_txtBedTemperature.Text = strValue;
                    Filament_txtBedTemperature.BackColor = clrValue;
                    break;
                case "Quality_txtLayerHeight_2":
                    Quality_txtLayerHeight.Text = strValue;
                    Quality_txtLayerHeight.BackColor = clrValue;
                    break;
                case "Quality_txtWallthickness_2":
                    Quality_txtWallthickness.Text = strValue;
                    Quality_txtWallthickness.BackColor = clrValue;
                    break;
                // Typing in the infill rate first clears the infill radio group, then checks the
                // preset that matches the integer value.
                case "Infill_txtRate":
                    SetRadioGroupChecked(RADIO_GROUP_TYPE.INFILL, false);
                    // If the text does not parse as an int, the group stays cleared and no infill
                    // radio is checked.
                    bRtn = HyConvert.TryParse(strValue.Trim(), out iValue);
                    if (bRtn)
                    {
                        // 100, 50, 10 and 0 select their preset buttons and any other integer
                        // selects the user button. For example, "25" checks radInfillUser_mini.
                        switch (iValue)
                        {
                            case 100:
                                radInfillSolid_mini.Checked = true;
                                break;
                            case 50:
                                radInfillMedium_mini.Checked = true;
                                break;
                            case 10:
                                radInfillLite_mini.Checked = true;
                                break;
                            case 0:
                                radInfillNone_mini.Checked = true;
                                break;
                            default:
                                radInfillUser_mini.Checked = true;
                                break;
                        }
                    }
                    break;
                case "Infill_txtRate_2":
                    Infill_txtRate.Text = strValue;
                    Infill_txtRate.BackColor = clrValue;
                    break;
                case "Speed_txtPrint_2":
                    Speed_txtPrint.Text = strValue;
                    Speed_txtPrint.BackColor = clrValue;
                    break;
                case "Speed_txtTravel_2":
                    Speed_txtTravel.Text = strValue;
                    Speed_txtTravel.BackColor = clrValue;
                    break;
                case "Support_txtAngle_2":
                    Support_txtAngle.Text = strValue;
                    Support_txtAngle.BackColor = clrValue;
                    break;
                // Support angle is the only pair synced in both directions. Editing either box
                // updates the other.
                case "Support_txtAngle":
                    Support_txtAngle_2.Text = strValue;
                    Support_txtAngle_2.BackColor = clrValue;
                    break;
                // Fan minimum speed maps 50, 80 and 100 onto the low, medium and fast buttons, and
                // any other integer onto the user button. After a failed parse the cool group is
                // left cleared.
                case "Cool_txtMinSpeed":
                    SetRadioGroupChecked(RADIO_GROUP_TYPE.COOL, false);
                    bRtn = HyConvert.TryParse(strValue.Trim(), out iValue);
                    if (bRtn)
                    {
                        switch (iValue)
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
                    break;
                // Any edit in one of the listed primary speed boxes switches the speed group to
                // the user button, whatever the value. The "_2" mirror names do not reach these
                // cases.
                case "Speed_txtPrint":
                    SetRadioGroupChecked(RADIO_GROUP_TYPE.SPEED, false);
                    radPrintSpeedUser_mini.Checked = true;
                    break;
                case "Speed_txtTravel":
                    SetRadioGroupChecked(RADIO_GROUP_TYPE.SPEED, false);
                    radPrintSpeedUser_mini.Checked = true;
                    break;
                case "Speed_txtInnerWall":
                    SetRadioGroupChecked(RADIO_GROUP_TYPE.SPEED, false);
                    radPrintSpeedUser_mini.Checked = true;
                    break;
                case "Speed_txtOuterWall":
                    SetRadioGroupChecked(RADIO_GROUP_TYPE.SPEED, false);
                    radPrintSpeedUser_mini.Checked = true;
                    break;
                case "Speed_txtBottomLayer":
                    SetRadioGroupChecked(RADIO_GROUP_TYPE.SPEED, false);
                    radPrintSpeedUser_mini.Checked = true;
                    break;
                case "Speed_txtInfill":
                    SetRadioGroupChecked(RADIO_GROUP_TYPE.SPEED, false);
                    radPrintSpeedUser_mini.Checked = true;
                    break;
                case "Speed_txtRetraction":
                    SetRadioGroupChecked(RADIO_GROUP_TYPE.SPEED, false);
                    radPrintSpeedUser_mini.Checked = true;
                    break;

            }

            // 値更新
            if (ctr.BackColor == Color.Yellow)
            {
                // Only a yellow box commits. Any committed edit marks the quick setting as "User",
                // before the specific field is written.
                HyPrintSettingManager.GetInstance().QuickSetting = "User";

                // 値を内部データにセットする
                switch (ctr.Name)
                {
                    case "Filament_txtLeftTemperature":
                        // fVal and iVal are declared inside single cases, but the whole switch
                        // block is one scope, so later cases reuse them. The out argument gives
                        // each use a definite value.
                        float fVal;
                        if (HyConvert.TryParse(Filament_txtLeftTemperature.Text, out fVal))
                            m.LeftExtruder_Temp = fVal;
                        break;

                    case "Filament_txtBedTemperature":
                        if (HyConvert.TryParse(Filament_txtBedTemperature.Text, out fVal)) m.BedTemp = fVal;
                        break;
                    case "Filament_txtChamberTemperature":
                        if (HyConvert.TryParse(Filament_txtChamberTemperature.Text, out fVal))
                            m.Chamber_Temp = fVal;
                        break;
                    case "Filament_txtFlow":
                        if (HyConvert.TryParse(Filament_txtFlow.Text, out fVal)) m.FilamentFlow = fVal;
                        break;
                    case "Filament_txtDiameter":
                        if (HyConvert.TryParse(Filament_txtDiameter.Text, out fVal)) m.FilamentDiameter = fVal;
                        break;
                    case "Quality_txtLayerHeight":
                        if (HyConvert.TryParse(Quality_txtLayerHeight.Text, out fVal)) m.LayerThickness = fVal;
                        break;
                    case "Quality_txtWallthickness":
                        if (HyConvert.TryParse(Quality_txtWallthickness.Text, out fVal)) m.WallThickness = fVal;
                        break;
                    case "Quality_txtBottomThickness":
                        if (HyConvert.TryParse(Quality_txtBottomThickness.Text, out fVal))
                            m.InitialLayerThickness = fVal;
                        break;
                    case "Quality_txtSinkObject":
                        if (HyConvert.TryParse(Quality_txtSinkObject.Text, out fVal))
                        {
                            // The flag is raised only when the sink value actually differs.
                            // Nothing in this method clears it, so it stays set once raised.
                            if (m.ObjectSink != fVal) DirtyObjectSink = true;
                            m.ObjectSink = fVal;
                        }
                        break;
                    case "Infill_txtRate":
                        // Integer-backed settings are parsed with the int overload. If that parse
                        // fails, the field keeps its old value even though the box was yellow.
                        int iVal;
                        if (HyConvert.TryParse(Infill_txtRate.Text, out iVal)) m.InfillRate = iVal;
                        break;
                    case "Infill_txtTopCnt":
                        if (HyConvert.TryParse(Infill_txtTopCnt.Text, out iVal)) m.UpSkinCount = iVal;
                        break;
                    case "Infill_txtBtmCnt":
                        if (HyConvert.TryParse(Infill_txtBtmCnt.Text, out iVal)) m.DownSkinCount = iVal;
                        break;
                    case "Infill_txtOverlap":
                        if (HyConvert.TryParse(Infill_txtOverlap.Text, out iVal)) m.InfillOverlap = iVal;
                        break;
                    case "Support_txtFillRate":
                        if (HyConvert.TryParse(Support_txtFillRate.Text, out iVal)) m.SupportFillRate = iVal;
                        break;
                    case "Support_txtDistanceXY":
                        if (HyConvert.TryParse(Support_txtDistanceXY.Text, out fVal))
                            m.SupportXYDistance = fVal;
                        break;
                    case "Support_txtDistanceZ":
                        if (HyConvert.TryParse(Support_txtDistanceZ.Text, out fVal)) m.SupportZDistance = fVal;
                        break;
                    case "Support_txtAngle":
                        if (HyConvert.TryParse(Support_txtAngle.Text, out fVal)) m.SupportAngle = fVal;
                        break;
                    case "Raft_txtBrimLineCnt":
                        if (HyConvert.TryParse(Raft_txtBrimLineCnt.Text, out iVal)) m.Brim_line_count = iVal;
                        break;
                    case "Raft_txtMargin":
                        if (HyConvert.TryParse(Raft_txtMargin.Text, out fVal)) m.RaftMargin = fVal;
                        break;
                    case "Raft_txtLineSpacing":
                        if (HyConvert.TryParse(Raft_txtLineSpacing.Text, out fVal)) m.RaftLineSpacing = fVal;
                        break;
                    case "Raft_txtSpeed":
                        if (HyConvert.TryParse(Raft_txtSpeed.Text, out fVal)) m.RaftBaseSpeed = fVal;
                        break;
                    case "Raft_Temperature":
                        if (HyConvert.TryParse(Raft_Temperature.Text, out fVal)) m.RaftTemp = fVal;
                        break;
                    case "Skirt_txtLineCnt":
                        if (HyConvert.TryParse(Skirt_txtLineCnt.Text, out iVal)) m.SkirtLineCount = iVal;
                        break;
                    case "Skirt_txtDistance":
                        if (HyConvert.TryParse(Skirt_txtDistance.Text, out fVal)) m.SkirtDistance = fVal;
                        break;
                    case "Skirt_txtMinLength":
                        if (HyConvert.TryParse(Skirt_txtMinLength.Text, out fVal)) m.SkirtMinLength = fVal;
                        break;
                    case "Retraction_txtDistance":
                        if (HyConvert.TryParse(Retraction_txtDistance.Text, out fVal))
                            m.RetractionAmount = fVal;
                        break;
                    case "Retraction_txtMinimalDistance":
                        if (HyConvert.TryParse(Retraction_txtMinimalDistance.Text, out fVal))
                            m.RetractionMinimalDistance = fVal;
                        break;
                    case "Retraction_txtMinimalExtrusion":
                        if (HyConvert.TryParse(Retraction_txtMinimalExtrusion.Text, out fVal))
                            m.MinimalExtrusionBeforeRetraction = fVal;
                        break;
                    case "Speed_txtPrint":
                        if (HyConvert.TryParse(Speed_txtPrint.Text, out fVal)) m.PrintSpeed = fVal;
                        break;
                    case "Speed_txtTravel":
                        if (HyConvert.TryParse(Speed_txtTravel.Text, out fVal)) m.MoveSpeed = fVal;
                        break;
                    case "Speed_txtInnerWall":
                        if (HyConvert.TryParse(Speed_txtInnerWall.Text, out fVal)) m.InsetXSpeed = fVal;
                        break;
                    case "Speed_txtOuterWall":
                        if (HyConvert.TryParse(Speed_txtOuterWall.Text, out fVal)) m.Inset0Speed = fVal;
                        break;
                    case "Speed_txtBottomLayer":
                        if (HyConvert.TryParse(Speed_txtBottomLayer.Text, out fVal)) m.InitialLayerSpeed = fVal;
                        break;
                    case "Speed_txtInfill":
                        if (HyConvert.TryParse(Speed_txtInfill.Text, out fVal)) m.InfillSpeed = fVal;
                        break;
                    case "Speed_txtRetraction":
                        if (HyConvert.TryParse(Speed_txtRetraction.Text, out fVal)) m.RetractionSpeed = fVal;
                        break;
                    // Nozzle size has no case in the first switch. Its comparison value is
                    // therefore empty, and a valid number never matches it, so any valid entry
                    // stays yellow and is written.
                    case "Machine_txtNozzleSize":
                        if (HyConvert.TryParse(Machine_txtNozzleSize.Text, out fVal)) m.NozzleSize = fVal;
                        break;
                    case "Cool_txtMinSpeed":
                        if (HyConvert.TryParse(Cool_txtMinSpeed.Text, out iVal)) m.FanSpeedMin = iVal;
                        break;
                    case "Cool_txtMaxSpeed":
                        if (HyConvert.TryParse(Cool_txtMaxSpeed.Text, out iVal)) m.FanSpeedMax = iVal;
                        break;
                    case "Cool_txtTurnonHeight":
                        if (HyConvert.TryParse(Cool_txtTurnonHeight.Text, out fVal))
                            m.Fan_full_height = fVal;
                        break;
                    case "Cool_txtMinimalTime":
                        if (HyConvert.TryParse(Cool_txtMinimalTime.Text, out fVal))
                            m.MinimalFanLayerTime = fVal;
                        break;
                }

                // Runs after the manager field is set, so it works with the updated value. Names
                // without a case in the switch above, including the "_2" mirrors, still reach this
                // point.
                SaveGuiValue();

                // Every '*' is removed from each profile item's text. Assigning to Items[i]
                // replaces the entry in place, so the count and order are kept.
                for (var i = 0; i < m_ProfileList.Items.Count; i++)
                {
                    m_ProfileList.Items[i] = m_ProfileList.Items[i].ToString().Replace("*", "");
                }
                // With the selection cleared and the print-user radio checked, no stored profile
                // appears chosen after a manual edit.
                m_ProfileList.ClearSelected();
                rdbPrintUser.Checked = true;

                // Passes sender with the dirty command, so listeners know the change came from
                // this box.
                HyCommandManager.GetInstance()
                    .NotifyCommand(sender, Cubicreator.UICore.HyCommandType.CMD_GCODE_SETDIRTY);
                // Set only on the commit path. Rejected, reverted or unchanged input leaves it as
                // it was.
                ValueChanged = true;
            }
        }

        /// <summary>
        /// Records which control is hovered, for later use as the tooltip target.
        /// </summary>
        private void Filament_txtLeftTemperature_MouseHover(object sender, EventArgs e)
        {
            _ctrlTooltip = (Control)sender;
            // Sets a due time of 500 ms and a period of -1, which for System.Threading.Timer means
            // one firing with no repeat. Each new hover restarts the 500 ms wait.
            _myTimer.Change(500, -1);
        }

        /// <summary>
        /// Hides the tooltip labels and clears their text. The timer and the stored hover control
        /// are not touched.
        /// </summary>
        private void Filament_txtLeftTemperature_MouseLeave(object sender, EventArgs e)
        {
            m_ToolTipTitle.Text = "";
            m_ToolTipText.Text = "";
            m_ToolTipTitle.Visible = false;
            m_ToolTipText.Visible = false;
        }
    }
}
