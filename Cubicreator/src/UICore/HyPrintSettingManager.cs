/*
 * Holds the active 3D-printer configuration as a device profile, left and right filament profiles
 * and a print-setting preset, and exposes most of their fields as flat properties whose setters
 * broadcast CMD_PRINT_SETTING_CHANGED through HyCommandManager. A shared instance is created
 * lazily by GetInstance; its constructor makes sure the per-user profile folders exist and are
 * seeded from the install folder, then runs LoadProfiles. Loading has a fixed order: the
 * print-setting file names the device, the device profile names the left and right materials, and
 * the filament list is filtered by the device name before the material profiles are loaded.
 * LoadSSFConfiguration and SaveSSFConfiguration read and write the same flat properties as
 * sectioned INI keys, so loading a file fires one change notification per assigned property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Management;
using System.Windows.Forms;
using System.IO;
using Cubicreator.Engine3D;
using OpenTK.Platform;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.ThirdParty.Util;
using Cubicreator.Engine3D.Model3D;

namespace Cubicreator.UICore
{
    /// <summary>
    /// 3D Printer의 인쇄 설정을 관리 한다.
    /// 
    /// 설정 값이 변경되면 HyCommandManager를 통해 변경 Event를 전달한다.
    /// </summary>
    public class HyPrintSettingManager
    {
        /// <summary>
        /// Engine codes of the support structures ("Grid", "Line", "Connect Line").
        /// </summary>
        public enum SupportInfillType { GRID = 0, LINE, CONNECT_LINE }

        /// <summary>
        /// Per-user profile root under the Personal (Documents) special folder. Each path ends in a
        /// backslash so file names are appended by plain concatenation, and these are instance
        /// fields, so they are computed when the manager is constructed.
        /// </summary>
        public string DEFAULT_PATH_PROFILE = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Cubicreator 2.5\Profile\";
        /// <summary>
        /// Destination for filament INI files; CheckConfigurationFolder copies the install folder's
        /// Profile\Filament files here one by one, skipping any name already present so a user's
        /// edited copy is not replaced.
        /// </summary>
        public string DEFAULT_PATH_FILAMENT_PROFILE = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Cubicreator 2.5\Profile\Filament\";
        /// <summary>
        /// Destination for device INI files, seeded the same per-file way; LoadDeviceList scans
        /// this folder and keys each .ini file by its [Machine] printerModel value.
        /// </summary>
        public string DEFAULT_PATH_DEVICE_PROFILE = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Cubicreator 2.5\Profile\Device\";
        /// <summary>
        /// Holds PrintSetting.ini. It is seeded only when the folder holds no files at all, and
        /// LoadPrintSetting reaches the same file by joining DEFAULT_PATH_PROFILE with a
        /// PrintSetting subfolder.
        /// </summary>
        public string DEFAULT_PATH_PRINTSETTING_PROFILE = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Cubicreator 2.5\Profile\PrintSetting\";

        /// <summary>
        /// Starts as a dash placeholder; the property below only stores and returns it, with no
        /// change notification.
        /// </summary>
        private string m_strFirmwareVersion = "---";

        public string FirmwareVersion
        {
            get { return m_strFirmwareVersion; }
            set { m_strFirmwareVersion = value; }
        }

        /// <summary>
        /// Static so it can be reached without an instance; LoadSSFConfiguration and
        /// SaveSSFConfiguration create this folder when it is missing before touching the INI file
        /// they are given.
        /// </summary>
        public static string PATH_OPTION = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Cubicreator 2.5\Option\";
        public static string PATH_DEFAULT = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Cubicreator 2.5\Option\default.ini";

        /// <summary>
        /// 선택된 3DPrinter 설정값
        /// </summary>
        private DeviceProfile m_SelectedDevice = new DeviceProfile();


        /// <summary>
        /// Backs nearly every flat setting property below (temperatures, layers, retraction, raft,
        /// support, speed and cooling values), so reloading this profile changes all of them at
        /// once without any change notification.
        /// </summary>
        private FilamentProfile m_LeftExtruderFilament = new FilamentProfile();
        /// <summary>
        /// Filled only when the device profile names a right material that appears in FilamentList;
        /// unlike the left side there is no default-filament fallback, and no flat property reads
        /// from it.
        /// </summary>
        private FilamentProfile m_RightExtruderFilament = new FilamentProfile();

        /// <summary>
        /// 선택된 3DPrinter 설정값
        /// </summary>
        private PrintSettings m_CurrentPrintSetting = new PrintSettings();

        /// <summary>
        /// 선택된 3DPrinter 설정이 저장되어있는 Preset 리스트
        /// </summary>
        private Dictionary<string, string> m_DicDeviceList = new Dictionary<string, string>();

        /// <summary>
        /// 선택된 3DPrinter의 Filament 리스트
        /// </summary>
        private Dictionary<string, string> m_DicFilamentList = new Dictionary<string, string>();

        /// <summary>
        /// Swapping the device object through this setter sends no notification; the device-backed
        /// properties (LeftExtruder_Material, FilamentDiameter, Acceleration, print area, bed
        /// offsets, home margins, ExtruderStep, NozzleSize) read whatever object is current at each
        /// call.
        /// </summary>
        public DeviceProfile SelectedDevice
        {
            get { return m_SelectedDevice; }
            set { m_SelectedDevice = value; }
        }
        /// <summary>
        /// Carries the selected and default device names, the default filament name and the
        /// QuickSetting text. LoadPrintSetting and CreatePrintSettingPreset fill the existing
        /// object through the private field rather than replacing it.
        /// </summary>
        public PrintSettings CurrentPrintSetting
        {
            get { return m_CurrentPrintSetting; }
            set { m_CurrentPrintSetting = value; }
        }

        /// <summary>
        /// Model name to INI path. LoadDeviceList assigns a fresh dictionary on each run, so a
        /// reference taken from this getter earlier keeps the old entries.
        /// </summary>
        public Dictionary<string, string> DeviceList
        {
            get { return m_DicDeviceList; }
            set { m_DicDeviceList = value; }
        }

        /// <summary>
        /// Assigning a different profile object changes what every filament-backed property
        /// returns; no CMD_PRINT_SETTING_CHANGED is sent for the swap itself.
        /// </summary>
        public FilamentProfile LeftExtruderFilament
        {
            get { return m_LeftExtruderFilament; }
            set { m_LeftExtruderFilament = value; }
        }

        public FilamentProfile RightExtruderFilament
        {
            get { return m_RightExtruderFilament; }
            set { m_RightExtruderFilament = value; }
        }

        /// <summary>
        /// Filament name to INI path, holding only filaments whose file lists the current device.
        /// Rebuilt as a new dictionary by every LoadFilamentList call.
        /// </summary>
        public Dictionary<string, string> FilamentList
        {
            get { return m_DicFilamentList; }
            set { m_DicFilamentList = value; }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 왼쪽 Extruder Filament의 종류를 알려주거나 저장한다.
        /// </summary>
        public string LeftExtruder_Material
        {
            get
            {
                // The material name lives on the device profile, not on the filament profile;
                // LoadProfiles and RefreshFilament use it as the key into FilamentList to pick the
                // left filament profile.
                return SelectedDevice.LeftExtruderMaterial;
            }
            set
            {
                // Pattern shared by every notifying setter below: the changed flag is taken
                // against the stored value before it is overwritten, and the command is sent even
                // when nothing changed, with the flag false. A null stored string makes this
                // Equals call throw before anything is stored.
                bool changed = (!SelectedDevice.LeftExtruderMaterial.Equals(value));
                string Old = SelectedDevice.LeftExtruderMaterial;
                // Only the name is stored; the filament profile is not reloaded here.
                // LoadSSFConfiguration performs that reload right after assigning this.
                SelectedDevice.LeftExtruderMaterial = value;
                // Payload order used by every setter in this class: setting id, old value, new
                // value, a type tag, then the changed flag. Listeners that should ignore repeated
                // assignments must check the last element.
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.LEFT_EXTRUDER_MATERIAL, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 왼쪽 Extruder Material의 온도를 알려주거나 저장한다.
        /// </summary>
        public float LeftExtruder_Temp
        {
            get
            {
                // Read from the left filament profile, so loading another filament changes this
                // value without the setter running.
                return LeftExtruderFilament.ExtTemp;
            }
            set
            {
                // float.Equals compares exactly with no tolerance, and unlike the == operator it
                // treats NaN as equal to NaN, so assigning NaN over a stored NaN reports changed
                // as false.
                bool changed = LeftExtruderFilament.ExtTemp.Equals(value)?false:true;
                float Old = LeftExtruderFilament.ExtTemp;
                LeftExtruderFilament.ExtTemp = value;
                // LoadSSFConfiguration assigns this from leftExtruder_Temp before it reaches
                // raftTemp, because a missing raftTemp copies whatever this holds at that moment.
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.LEFT_EXTRUDER_TEMP, Old, value, typeof(float), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 BBed 온도를 알려주거나 저장한다.
        /// </summary>
        public float BedTemp
        {
            get
            {
                // Bed temperature is kept per filament on the left profile, not on the device, so
                // a filament profile reload resets it.
                return LeftExtruderFilament.BedTemp;
            }
            set
            {
                bool changed = LeftExtruderFilament.BedTemp.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.BedTemp;
                // LoadSSFConfiguration assigns this only when the bedTemp key parses; otherwise
                // the value from the filament profile stays and no notification is sent for it.
                LeftExtruderFilament.BedTemp = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.BED_TEMP, Old, value, typeof(float), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 인클로져 온도를 알려주거나 저장한다.
        /// </summary>
        public float Chamber_Temp
        {
            get
            {
                // Also held on the left filament profile; read and written under the chamber_Temp
                // key of the [Filament] section in SSF files.
                return LeftExtruderFilament.ChamberTemp;
            }
            set
            {
                bool changed = LeftExtruderFilament.ChamberTemp.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.ChamberTemp;
                // As with the other numeric keys, an unparsable chamber_Temp in an SSF file leaves
                // the profile value in place.
                LeftExtruderFilament.ChamberTemp = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.CHAMBER_TEMP, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 왼쪽 Extruder Material의 필라멘트 플로우를 알려주거나 저장한다.
        /// </summary>
        public float FilamentFlow
        {
            get
            {
                // Flow value on the left filament profile; its SSF key is filamentFlow in
                // [Filament].
                return LeftExtruderFilament.FilamentFlow;
            }
            set
            {
                bool changed = LeftExtruderFilament.FilamentFlow.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.FilamentFlow;
                // Skipped by LoadSSFConfiguration when filamentFlow is missing or fails to parse,
                // so the loaded profile's flow stays.
                LeftExtruderFilament.FilamentFlow = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.FILAMENT_FLOW, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 왼쪽 Extruder Material의 필라멘트의 밀도를 알려주거나 저장한다.
        /// </summary>
        public float FilamentDensity
        {
            get
            {
                // Density of the left filament; LoadSSFConfiguration has a name-based fallback for
                // it when the file has no filamentDensity key.
                return LeftExtruderFilament.FilamentDensity;
            }
            set
            {
                bool changed = LeftExtruderFilament.FilamentDensity.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.FilamentDensity;
                // The fallback assigns through this setter: a material name containing ABS, in any
                // case, gives 1.04; otherwise one containing PLA gives 1.25; any other name keeps
                // the profile density and sends nothing.
                LeftExtruderFilament.FilamentDensity = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.FILAMENT_DENSITY, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 필라멘트의 지름을 알려주거나 저장한다.
        /// </summary>
        public float FilamentDiameter
        {
            get
            {
                // Unlike most values here, the filament diameter belongs to the device profile, so
                // it follows the printer rather than the loaded filament.
                return SelectedDevice.FilamentDiameter;
            }
            set
            {
                bool changed = SelectedDevice.FilamentDiameter.Equals(value) ? false : true;
                float Old = SelectedDevice.FilamentDiameter;
                // Written to the device object, so a later LoadDeviceProfile call on
                // SelectedDevice, as happens when an SSF file names another printer, may replace
                // it.
                SelectedDevice.FilamentDiameter = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.FILAMENT_DIAMETER, Old, value, typeof(String), changed });
            }
        }

        int m_InfillRate = 10;
        /// <summary>
        /// 3DPrinter에 셋팅된 채움률을 알려주거나 저장한다.
        /// </summary>
        public int InfillRate
        {
            get
            {
                // Integer value on the left filament; LoadSSFConfiguration parses infillRate from
                // [Infill] through the int overload of HyConvert.TryParse.
                return LeftExtruderFilament.InfillRate;
            }
            set
            {
                bool changed = LeftExtruderFilament.InfillRate.Equals(value) ? false : true;
                int Old = LeftExtruderFilament.InfillRate;
                // Stored on the filament profile, so a later LoadFilamentProfile call, for example
                // through RefreshFilament, may replace it.
                LeftExtruderFilament.InfillRate = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.INFILL_RATE, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 윗면 스킨 횟수를 알려주거나 저장한다.
        /// </summary>
        public int UpSkinCount
        {
            get
            {
                // Integer count on the left filament; SSF key upSkinCount in [Infill].
                return LeftExtruderFilament.UpSkinCount;
            }
            set
            {
                bool changed = LeftExtruderFilament.UpSkinCount.Equals(value) ? false : true;
                int Old = LeftExtruderFilament.UpSkinCount;
                // Assigned by LoadSSFConfiguration only when upSkinCount parses as an int;
                // otherwise the profile count stays.
                LeftExtruderFilament.UpSkinCount = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.UPSKIN_COUNT, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 하단 스킨 횟수를 알려주거나 저장한다.
        /// </summary>
        public int DownSkinCount
        {
            get
            {
                // Integer count on the left filament; SSF key downSkinCount in [Infill].
                return LeftExtruderFilament.DownSkinCount;
            }
            set
            {
                bool changed = LeftExtruderFilament.DownSkinCount.Equals(value) ? false : true;
                int Old = LeftExtruderFilament.DownSkinCount;
                // Same rule as UpSkinCount: an unparsable downSkinCount leaves the profile value
                // and sends no notification.
                LeftExtruderFilament.DownSkinCount = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.DOWNSKIN_COUNT, Old, value, typeof(String), changed });
            }
        }


        /// <summary>
        /// 3DPrinter에 셋팅된 채움 겹침을 알려주거나 저장한다.
        /// </summary>
        public int InfillOverlap
        {
            get
            {
                // Integer held on the left filament; SSF key infillOverlap in [Infill].
                return LeftExtruderFilament.InfillOverlap;
            }
            set
            {
                bool changed = LeftExtruderFilament.InfillOverlap.Equals(value) ? false : true;
                int Old = LeftExtruderFilament.InfillOverlap;
                // The old and new integers both travel in the payload, so listeners can compare
                // them without keeping their own copy.
                LeftExtruderFilament.InfillOverlap = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.INFILL_OVERLAP, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 리트렉션 설정을 알려주거나 저장한다.
        /// </summary>
        public bool RetractionEnable
        {
            get
            {
                // Boolean on the left filament; SSF key retractionEnable in [Retraction].
                return LeftExtruderFilament.RetractionEnable;
            }
            set
            {
                bool changed = LeftExtruderFilament.RetractionEnable.Equals(value) ? false : true;
                bool Old = LeftExtruderFilament.RetractionEnable;
                // LoadSSFConfiguration always assigns every boolean: true only when the trimmed
                // value equals true ignoring case, so a missing key sets false and overrides the
                // profile, unlike numeric keys, which fall back to the profile.
                LeftExtruderFilament.RetractionEnable = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.RETRACTION_ENABLE, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// Combing flag on the left filament, read and written under enableCombing in the
        /// [Retraction] section of SSF files.
        /// </summary>
        public bool EnableCombing
        {
            get
            {
                return LeftExtruderFilament.EnableCombing;
            }
            set
            {
                bool changed = LeftExtruderFilament.EnableCombing.Equals(value) ? false : true;
                bool Old = LeftExtruderFilament.EnableCombing;
                // A missing enableCombing key in an SSF file sets this to false rather than
                // keeping the profile value.
                LeftExtruderFilament.EnableCombing = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.ENABLE_COMBING, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 리트렉션 Amount를 알려주거나 저장한다.
        /// </summary>
        public float RetractionAmount
        {
            get
            {
                // Amount on the left filament; SSF key retractionAmount in [Retraction].
                return LeftExtruderFilament.RetractionAmount;
            }
            set
            {
                bool changed = LeftExtruderFilament.RetractionAmount.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.RetractionAmount;
                // When retractionAmount reads back empty, LoadSSFConfiguration assigns a default
                // of 1.5 through this setter; a non-empty value that fails to parse leaves the
                // profile value.
                LeftExtruderFilament.RetractionAmount = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.RETRACTION_AMOUNT, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 리트렉션 Minimal Distance를 알려주거나 저장한다.
        /// </summary>
        public float RetractionMinimalDistance
        {
            get
            {
                // The property says Minimal but wraps the filament's RetractionMinimumDistance
                // field; SSF key retractionMinimalDistance.
                return LeftExtruderFilament.RetractionMinimumDistance;
            }
            set
            {
                bool changed = LeftExtruderFilament.RetractionMinimumDistance.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.RetractionMinimumDistance;
                // An empty retractionMinimalDistance in an SSF file assigns a default of 1 through
                // this setter.
                LeftExtruderFilament.RetractionMinimumDistance = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.RETRACTION_MINIMAL_DISTANCE, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 리트렉션전 최소 압출을 알려주거나 저장한다.
        /// </summary>
        public float MinimalExtrusionBeforeRetraction
        {
            get
            {
                // Wraps MinimumExtrusionBeforeRetraction on the left filament; SSF key
                // minimalExtrusionBeforeRetraction.
                return LeftExtruderFilament.MinimumExtrusionBeforeRetraction;
            }
            set
            {
                bool changed = LeftExtruderFilament.MinimumExtrusionBeforeRetraction.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.MinimumExtrusionBeforeRetraction;
                // No default exists in LoadSSFConfiguration for this one: a missing or unparsable
                // key keeps the profile value.
                LeftExtruderFilament.MinimumExtrusionBeforeRetraction = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.MINIMAL_EXTRUSION_BEFORE_RETRACTION, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 리트렉션 Z 홉 값을 알려주거나 저장한다.
        /// </summary>
        public float RetractionZHop
        {
            get
            {
                // Z hop on the left filament; SSF key retractionZHop in [Retraction].
                return LeftExtruderFilament.RetractionZHop;
            }
            set
            {
                bool changed = LeftExtruderFilament.RetractionZHop.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.RetractionZHop;
                // Assigned by LoadSSFConfiguration only on a successful parse.
                LeftExtruderFilament.RetractionZHop = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.RETRACTION_ZHOP, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 리트렉션 벽 설정을 알려주거나 저장한다.
        /// </summary>
        public bool RetractionWallEnable
        {
            get
            {
                // Boolean on the left filament; SSF key retractionWallEnable in [Retraction].
                return LeftExtruderFilament.RetractionWallEnable;
            }
            set
            {
                bool changed = LeftExtruderFilament.RetractionWallEnable.Equals(value) ? false : true;
                bool Old = LeftExtruderFilament.RetractionWallEnable;
                // A missing retractionWallEnable key sets false, following the boolean rule of
                // LoadSSFConfiguration.
                LeftExtruderFilament.RetractionWallEnable = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.RETRACTION_WALL_ENABLE, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 레이어 두께를 알려주거나 저장한다.
        /// </summary>
        public float LayerThickness
        {
            get
            {
                // Layer thickness is per filament here, held on the left profile; SSF key
                // layerThickness in [Quality].
                return LeftExtruderFilament.LayerThickness;
            }
            set
            {
                bool changed = LeftExtruderFilament.LayerThickness.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.LayerThickness;
                // Assigned from layerThickness only on a successful parse; otherwise the filament
                // profile value stays.
                LeftExtruderFilament.LayerThickness = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.LAYER_THICKNESS, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 벽 두께를 알려주거나 저장한다.
        /// </summary>
        public float WallThickness
        {
            get
            {
                // Wall thickness on the left filament; SSF key wallThickness in [Quality].
                return LeftExtruderFilament.WallThickness;
            }
            set
            {
                bool changed = LeftExtruderFilament.WallThickness.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.WallThickness;
                // Parsed as a float by LoadSSFConfiguration and written back with float ToString
                // by SaveSSFConfiguration.
                LeftExtruderFilament.WallThickness = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.WALL_THICKNESS, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 초기 레이어 두께를 알려주거나 저장한다.
        /// </summary>
        public float InitialLayerThickness
        {
            get
            {
                // First-layer thickness on the left filament; SSF key initialLayerThickness in
                // [Quality].
                return LeftExtruderFilament.InitialLayerThickness;
            }
            set
            {
                bool changed = LeftExtruderFilament.InitialLayerThickness.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.InitialLayerThickness;
                // A missing initialLayerThickness keeps the profile value; there is no hard-coded
                // default for it.
                LeftExtruderFilament.InitialLayerThickness = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.INITIAL_LAYER_THICKNESS, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 오브젝트 Sink 설정을 알려주거나 저장한다.
        /// </summary>
        public float ObjectSink
        {
            get
            {
                // Sink value on the left filament; SSF key objectSink in [Quality].
                return LeftExtruderFilament.ObjectSink;
            }
            set
            {
                bool changed = LeftExtruderFilament.ObjectSink.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.ObjectSink;
                // Assigned only when objectSink parses.
                LeftExtruderFilament.ObjectSink = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.OBJECT_SINK, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 나선모드 설정을 알려주거나 저장한다.
        /// </summary>
        public bool SpiralizeMode
        {
            get
            {
                // Boolean on the left filament; SSF key spiralizeMode in [Quality].
                return LeftExtruderFilament.SpiralizeMode;
            }
            set
            {
                bool changed = LeftExtruderFilament.SpiralizeMode.Equals(value) ? false : true;
                bool Old = LeftExtruderFilament.SpiralizeMode;
                // A missing spiralizeMode key sets false.
                LeftExtruderFilament.SpiralizeMode = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.SPIRALIZE_MODE, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 FixHorrible_1를 알려주거나 저장한다.
        /// </summary>
        public bool FixHorrible_1
        {
            get
            {
                // Wraps the filament's FillSmallHole field; the SSF key keeps the numbered name
                // fixHorrible_1 in [Quality].
                return LeftExtruderFilament.FillSmallHole;
            }
            set
            {
                bool changed = LeftExtruderFilament.FillSmallHole.Equals(value) ? false : true;
                bool Old = LeftExtruderFilament.FillSmallHole;
                // The boolean rule applies: anything but true, ignoring case, stores false.
                LeftExtruderFilament.FillSmallHole = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.FIX_HORRIBLE_1, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 FixHorrible_2를 알려주거나 저장한다.
        /// </summary>
        public bool FixHorrible_2
        {
            get
            {
                // Wraps the filament's CombineThinWall field under the SSF key fixHorrible_2.
                return LeftExtruderFilament.CombineThinWall;
            }
            set
            {
                bool changed = LeftExtruderFilament.CombineThinWall.Equals(value) ? false : true;
                bool Old = LeftExtruderFilament.CombineThinWall;
                // The notification id FIX_HORRIBLE_2 follows the property name, not the field
                // name.
                LeftExtruderFilament.CombineThinWall = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.FIX_HORRIBLE_2, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 FixHorrible_4를 알려주거나 저장한다.
        /// </summary>
        public bool FixHorrible_4
        {
            get
            {
                // Wraps the filament's UnionAll field under the SSF key fixHorrible_4.
                return LeftExtruderFilament.UnionAll;
            }
            set
            {
                bool changed = LeftExtruderFilament.UnionAll.Equals(value) ? false : true;
                bool Old = LeftExtruderFilament.UnionAll;
                // A missing fixHorrible_4 key stores false.
                LeftExtruderFilament.UnionAll = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.FIX_HORRIBLE_4, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 FixHorrible_8를 알려주거나 저장한다.
        /// </summary>
        public bool FixHorrible_8
        {
            get
            {
                // Wraps the filament's Extensive field under the SSF key fixHorrible_8.
                return LeftExtruderFilament.Extensive;
            }
            set
            {
                bool changed = LeftExtruderFilament.Extensive.Equals(value) ? false : true;
                bool Old = LeftExtruderFilament.Extensive;
                // A missing fixHorrible_8 key stores false.
                LeftExtruderFilament.Extensive = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.FIX_HORRIBLE_8, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 FixHorrible_16를 알려주거나 저장한다.
        /// </summary>
        public bool FixHorrible_16
        {
            get
            {
                // Wraps the filament's KeepOpenPolygon field under the SSF key fixHorrible_16.
                return LeftExtruderFilament.KeepOpenPolygon;
            }
            set
            {
                bool changed = LeftExtruderFilament.KeepOpenPolygon.Equals(value) ? false : true;
                bool Old = LeftExtruderFilament.KeepOpenPolygon;
                // A missing fixHorrible_16 key stores false.
                LeftExtruderFilament.KeepOpenPolygon = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.FIX_HORRIBLE_16, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 Raft사용을 알려주거나 저장한다.
        /// </summary>
        public bool RaftUse
        {
            get
            {
                // Wraps UseRaft on the left filament; SSF key raftUse in [Raft].
                return LeftExtruderFilament.UseRaft;
            }
            set
            {
                bool changed = LeftExtruderFilament.UseRaft.Equals(value) ? false : true;
                bool Old = LeftExtruderFilament.UseRaft;
                // A missing raftUse key stores false.
                LeftExtruderFilament.UseRaft = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.RAFT_USE, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 Platfrom_adhesion를 알려주거나 저장한다.
        /// </summary>
        public string Platfrom_adhesion
        {
            get
            {
                // String on the left filament; the property, the field and the SSF key all keep
                // the Platfrom spelling, so renaming any one of them breaks the round trip with
                // existing files.
                return LeftExtruderFilament.PlatfromAdhesion;
            }
            set
            {
                // A null stored string makes this Equals throw before the new value is stored.
                // LoadSSFConfiguration assigns the raw platfrom_adhesion text here even when it
                // reads back empty.
                bool changed = LeftExtruderFilament.PlatfromAdhesion.Equals(value) ? false : true;
                string Old = LeftExtruderFilament.PlatfromAdhesion;
                LeftExtruderFilament.PlatfromAdhesion = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.PLATFROM_ADHESION, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 RaftMargin를 알려주거나 저장한다.
        /// </summary>
        public float RaftMargin
        {
            get
            {
                // Raft margin on the left filament; SSF key raftMargin in [Raft].
                return LeftExtruderFilament.RaftMargin;
            }
            set
            {
                bool changed = LeftExtruderFilament.RaftMargin.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.RaftMargin;
                // Assigned only when raftMargin parses.
                LeftExtruderFilament.RaftMargin = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.RAFT_MARGIN, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 RaftLineSpacing를 알려주거나 저장한다.
        /// </summary>
        public float RaftLineSpacing
        {
            get
            {
                // Line spacing on the left filament; SSF key raftLineSpacing in [Raft].
                return LeftExtruderFilament.RaftLineSpacing;
            }
            set
            {
                bool changed = LeftExtruderFilament.RaftLineSpacing.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.RaftLineSpacing;
                // Assigned only when raftLineSpacing parses; no default exists for it.
                LeftExtruderFilament.RaftLineSpacing = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.RAFT_LINE_SPACING, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 RaftBaseSpeed를 알려주거나 저장한다.
        /// </summary>
        public float RaftBaseSpeed
        {
            get
            {
                // Raft base speed on the left filament. LoadSSFConfiguration looks for
                // raftBaseSpeed in [Raft], then in [Speed], then uses 40.
                return LeftExtruderFilament.RaftBaseSpeed;
            }
            set
            {
                bool changed = LeftExtruderFilament.RaftBaseSpeed.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.RaftBaseSpeed;
                // Example: a file with raftBaseSpeed only under [Speed] set to 30 stores 30; a
                // file with neither key stores 40; a non-empty but unparsable value in the section
                // found leaves the profile value.
                LeftExtruderFilament.RaftBaseSpeed = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.RAFT_BASE_SPEED, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 RaftBaseThickness를 알려주거나 저장한다.
        /// </summary>
        public float RaftBaseThickness
        {
            get
            {
                // SSF key raftBaseThickness in [Raft], no default.
                return LeftExtruderFilament.RaftBaseThickness;
            }
            set
            {
                bool changed = LeftExtruderFilament.RaftBaseThickness.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.RaftBaseThickness;
                // Assigned only when raftBaseThickness parses.
                LeftExtruderFilament.RaftBaseThickness = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.RAFT_BASE_THICKNESS, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 RaftBaseLinewidth를 알려주거나 저장한다.
        /// </summary>
        public float RaftBaseLinewidth
        {
            get
            {
                // The property spells Linewidth while the filament field is RaftBaseLineWidth; SSF
                // key raftBaseLinewidth.
                return LeftExtruderFilament.RaftBaseLineWidth;
            }
            set
            {
                bool changed = LeftExtruderFilament.RaftBaseLineWidth.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.RaftBaseLineWidth;
                LeftExtruderFilament.RaftBaseLineWidth = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.RAFT_BASE_LINEWIDTH, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 RaftInterfaceThickness를 알려주거나 저장한다.
        /// </summary>
        public float RaftInterfaceThickness
        {
            get
            {
                // SSF key raftInterfaceThickness, assigned only on a successful parse.
                return LeftExtruderFilament.RaftInterfaceThickness;
            }
            set
            {
                bool changed = LeftExtruderFilament.RaftInterfaceThickness.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.RaftInterfaceThickness;
                LeftExtruderFilament.RaftInterfaceThickness = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.RAFT_INTERFACE_THICKNESS, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 RaftPlaneThickness1를 알려주거나 저장한다.
        /// </summary>
        public float RaftPlaneThickness1
        {
            get
            {
                // SSF key raftPlaneThickness1; an empty value assigns 0.1 through this setter.
                return LeftExtruderFilament.RaftPlaneThickness1;
            }
            set
            {
                bool changed = LeftExtruderFilament.RaftPlaneThickness1.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.RaftPlaneThickness1;
                LeftExtruderFilament.RaftPlaneThickness1 = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.RAFT_PLANE_THICKNESS1, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 RaftPlaneThickness2를 알려주거나 저장한다.
        /// </summary>
        public float RaftPlaneThickness2
        {
            get
            {
                // SSF key raftPlaneThickness2; an empty value assigns 0.2.
                return LeftExtruderFilament.RaftPlaneThickness2;
            }
            set
            {
                bool changed = LeftExtruderFilament.RaftPlaneThickness2.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.RaftPlaneThickness2;
                LeftExtruderFilament.RaftPlaneThickness2 = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.RAFT_PLANE_THICKNESS2, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 RaftInterfaceLinewidth를 알려주거나 저장한다.
        /// </summary>
        public float RaftInterfaceLinewidth
        {
            get
            {
                // SSF key raftInterfaceLinewidth, assigned only on a successful parse.
                return LeftExtruderFilament.RaftInterfaceLinewidth;
            }
            set
            {
                bool changed = LeftExtruderFilament.RaftInterfaceLinewidth.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.RaftInterfaceLinewidth;
                LeftExtruderFilament.RaftInterfaceLinewidth = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.RAFT_INTERFACE_LINEWIDTH, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 RaftTemp를 알려주거나 저장한다.
        /// </summary>
        public float RaftTemp
        {
            get
            {
                // Raft temperature on the left filament; when raftTemp is empty
                // LoadSSFConfiguration copies LeftExtruder_Temp as it stands at that point.
                return LeftExtruderFilament.RaftTemp;
            }
            set
            {
                bool changed = LeftExtruderFilament.RaftTemp.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.RaftTemp;
                LeftExtruderFilament.RaftTemp = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.RAFT_TEMPERATURE, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 Brim_line_count를 알려주거나 저장한다.
        /// </summary>
        public int Brim_line_count
        {
            get
            {
                // Integer brim line count on the left filament; SSF key brim_line_count in [Raft].
                return LeftExtruderFilament.BrimLineCount;
            }
            set
            {
                bool changed = LeftExtruderFilament.BrimLineCount.Equals(value) ? false : true;
                int Old = LeftExtruderFilament.BrimLineCount;
                LeftExtruderFilament.BrimLineCount = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.BRIM_LINE_COUNT, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 SkirtLineCount를 알려주거나 저장한다.
        /// </summary>
        public int SkirtLineCount
        {
            get
            {
                // Integer skirt line count on the left filament; SSF key skirtLineCount in [Raft].
                return LeftExtruderFilament.SkirtLineCount;
            }
            set
            {
                bool changed = LeftExtruderFilament.SkirtLineCount.Equals(value) ? false : true;
                int Old = LeftExtruderFilament.SkirtLineCount;
                LeftExtruderFilament.SkirtLineCount = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.SKIRT_LINE_COUNT, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 SkirtDistance를 알려주거나 저장한다.
        /// </summary>
        public float SkirtDistance
        {
            get
            {
                // Skirt distance on the left filament; SSF key skirtDistance in [Raft].
                return LeftExtruderFilament.SkirtDistance;
            }
            set
            {
                bool changed = LeftExtruderFilament.SkirtDistance.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.SkirtDistance;
                LeftExtruderFilament.SkirtDistance = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.SKIRT_DISTANCE, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 SkirtMinLength를 알려주거나 저장한다.
        /// </summary>
        public float SkirtMinLength
        {
            get
            {
                // Minimum skirt length on the left filament; SSF key skirtMinLength in [Raft].
                return LeftExtruderFilament.SkirtMinLength;
            }
            set
            {
                bool changed = LeftExtruderFilament.SkirtMinLength.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.SkirtMinLength;
                LeftExtruderFilament.SkirtMinLength = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.SKIRT_MIN_LENGTH, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 AirGap를 알려주거나 저장한다.
        /// </summary>
        public float AirGap
        {
            get
            {
                // Air gap on the left filament; an empty airGap key assigns 0.35, while an
                // unparsable non-empty one keeps the profile value.
                return LeftExtruderFilament.AirGap;
            }
            set
            {
                bool changed = LeftExtruderFilament.AirGap.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.AirGap;
                LeftExtruderFilament.AirGap = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.AIR_GAP, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 SupportUse를 알려주거나 저장한다.
        /// </summary>
        public bool SupportUse
        {
            get
            {
                // Wraps UseSupport; SSF key supportUse in [Support]; a missing key stores false.
                return LeftExtruderFilament.UseSupport;
            }
            set
            {
                bool changed = LeftExtruderFilament.UseSupport.Equals(value) ? false : true;
                bool Old = LeftExtruderFilament.UseSupport;
                LeftExtruderFilament.UseSupport = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.SUPPORT_USE, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 SupportLayerUse를 알려주거나 저장한다.
        /// </summary>
        public bool SupportLayerUse
        {
            get
            {
                // Wraps SupportLayerUse; SSF key supportLayerUse; a missing key stores false.
                return LeftExtruderFilament.SupportLayerUse;
            }
            set
            {
                bool changed = LeftExtruderFilament.SupportLayerUse.Equals(value) ? false : true;
                bool Old = LeftExtruderFilament.SupportLayerUse;
                LeftExtruderFilament.SupportLayerUse = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.SUPPORT_LAYER_USE, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 SupportType를 알려주거나 저장한다.
        /// </summary>
        public string SupportType
        {
            get
            {
                // The names cross here: this property wraps the filament's SupportRageType field,
                // while SupportStructure below wraps the filament's SupportType field. SSF key
                // supportType.
                return LeftExtruderFilament.SupportRageType;
            }
            set
            {
                // LoadSSFConfiguration assigns the trimmed text unconditionally, so an empty
                // supportType stores an empty string; the stored value must be non-null for this
                // Equals.
                bool changed = LeftExtruderFilament.SupportRageType.Equals(value) ? false : true;
                string Old = LeftExtruderFilament.SupportRageType;
                LeftExtruderFilament.SupportRageType = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.SUPPORT_TYPE, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 SupportStructure를 알려주거나 저장한다.
        /// </summary>
        public string SupportStructure
        {
            get
            {
                // Wraps the filament's SupportType field under the SSF key supportStructure; see
                // SupportType above for the crossed names.
                return LeftExtruderFilament.SupportType;
            }
            set
            {
                bool changed = LeftExtruderFilament.SupportType.Equals(value) ? false : true;
                string Old = LeftExtruderFilament.SupportType;
                LeftExtruderFilament.SupportType = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.SUPPORT_STRUCTURE, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 SupportExtruder를 알려주거나 저장한다.
        /// </summary>
        public string SupportExtruder
        {
            get
            {
                // String naming the support extruder; LoadSSFConfiguration assigns the trimmed
                // supportExtruder text unconditionally.
                return LeftExtruderFilament.SupportExtruder;
            }
            set
            {
                bool changed = LeftExtruderFilament.SupportExtruder.Equals(value) ? false : true;
                string Old = LeftExtruderFilament.SupportExtruder;
                LeftExtruderFilament.SupportExtruder = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.SUPPORT_EXTRUDER, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 SupportFillRate를 알려주거나 저장한다.
        /// </summary>
        public int SupportFillRate
        {
            get
            {
                // Integer support fill rate on the left filament; SSF key supportFillRate in
                // [Support].
                return LeftExtruderFilament.SupportFillRate;
            }
            set
            {
                bool changed = LeftExtruderFilament.SupportFillRate.Equals(value) ? false : true;
                int Old = LeftExtruderFilament.SupportFillRate;
                LeftExtruderFilament.SupportFillRate = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.SUPPORT_FILLRATE, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 SupportXYDistance를 알려주거나 저장한다.
        /// </summary>
        public float SupportXYDistance
        {
            get
            {
                // Horizontal support distance; SSF key supportXYDistance.
                return LeftExtruderFilament.SupportXYDistance;
            }
            set
            {
                bool changed = LeftExtruderFilament.SupportXYDistance.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.SupportXYDistance;
                LeftExtruderFilament.SupportXYDistance = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.SUPPORT_XY_DISTANCE, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 SupportZDistance를 알려주거나 저장한다.
        /// </summary>
        public float SupportZDistance
        {
            get
            {
                // Vertical support distance; SSF key supportZDistance.
                return LeftExtruderFilament.SupportZDistance;
            }
            set
            {
                bool changed = LeftExtruderFilament.SupportZDistance.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.SupportZDistance;
                LeftExtruderFilament.SupportZDistance = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.SUPPORT_Z_DISTANCE, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 SupportAngle을 알려주거나 저장한다.
        /// </summary>
        public float SupportAngle
        {
            get
            {
                // Support angle; SSF key supportAngle, assigned only on a successful parse.
                return LeftExtruderFilament.SupportAngle;
            }
            set
            {
                bool changed = LeftExtruderFilament.SupportAngle.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.SupportAngle;
                LeftExtruderFilament.SupportAngle = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.SUPPORT_ANGLE, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 PrintSpeed를 알려주거나 저장한다.
        /// </summary>
        public float PrintSpeed
        {
            get
            {
                // Print speed on the left filament; SSF key printSpeed in [Speed].
                return LeftExtruderFilament.PrintSpeed;
            }
            set
            {
                bool changed = LeftExtruderFilament.PrintSpeed.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.PrintSpeed;
                LeftExtruderFilament.PrintSpeed = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.PRINT_SPEED, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 MoveSpeed를 알려주거나 저장한다.
        /// </summary>
        public float MoveSpeed
        {
            get
            {
                // Travel speed on the left filament; SSF key moveSpeed in [Speed].
                return LeftExtruderFilament.MoveSpeed;
            }
            set
            {
                bool changed = LeftExtruderFilament.MoveSpeed.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.MoveSpeed;
                LeftExtruderFilament.MoveSpeed = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.MOVE_SPEED, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 Inset0Speed를 알려주거나 저장한다.
        /// </summary>
        public float Inset0Speed
        {
            get
            {
                // SSF key inset0Speed; LoadSSFConfiguration reads insetXSpeed first, but the two
                // are independent values.
                return LeftExtruderFilament.Inset0Speed;
            }
            set
            {
                bool changed = LeftExtruderFilament.Inset0Speed.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.Inset0Speed;
                LeftExtruderFilament.Inset0Speed = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.INSET_0_SPEED, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 InsetXSpeed를 알려주거나 저장한다.
        /// </summary>
        public float InsetXSpeed
        {
            get
            {
                // SSF key insetXSpeed in [Speed].
                return LeftExtruderFilament.InsetXSpeed;
            }
            set
            {
                bool changed = LeftExtruderFilament.InsetXSpeed.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.InsetXSpeed;
                LeftExtruderFilament.InsetXSpeed = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.INSET_X_SPEED, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 InitialLayerSpeed를 알려주거나 저장한다.
        /// </summary>
        public float InitialLayerSpeed
        {
            get
            {
                // First-layer speed; SSF key initialLayerSpeed.
                return LeftExtruderFilament.InitialLayerSpeed;
            }
            set
            {
                bool changed = LeftExtruderFilament.InitialLayerSpeed.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.InitialLayerSpeed;
                LeftExtruderFilament.InitialLayerSpeed = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.INITIAL_LAYER_SPEED, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 InfillSpeed를 알려주거나 저장한다.
        /// </summary>
        public float InfillSpeed
        {
            get
            {
                // Infill speed; SSF key infillSpeed.
                return LeftExtruderFilament.InfillSpeed;
            }
            set
            {
                bool changed = LeftExtruderFilament.InfillSpeed.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.InfillSpeed;
                LeftExtruderFilament.InfillSpeed = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.INFILL_SPEED, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 RetractionSpeed를 알려주거나 저장한다.
        /// </summary>
        public float RetractionSpeed
        {
            get
            {
                // SSF key retractionSpeed sits in [Speed], not in [Retraction].
                return LeftExtruderFilament.RetractionSpeed;
            }
            set
            {
                bool changed = LeftExtruderFilament.RetractionSpeed.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.RetractionSpeed;
                LeftExtruderFilament.RetractionSpeed = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.RETRACTION_SPEED, Old, value, typeof(String), changed });
            }
        }


        /// <summary>
        /// 3DPrinter에 셋팅된 Acceleration를 알려주거나 저장한다.
        /// </summary>
        public float Acceleration
        {
            get
            {
                // Acceleration is a device value, though its SSF key acceleration sits in the
                // [Speed] section.
                return SelectedDevice.Acceleration;
            }
            set
            {
                bool changed = SelectedDevice.Acceleration.Equals(value) ? false : true;
                float Old = SelectedDevice.Acceleration;
                SelectedDevice.Acceleration = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.ACCELERATION, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 PrintAreaWidth를 알려주거나 저장한다.
        /// </summary>
        public float PrintAreaWidth
        {
            get
            {
                // Device value that feeds PlatformDimension and GetPrintArea; SSF key
                // printAreaWidth in [Machine].
                return SelectedDevice.PrintAreaWidth;
            }
            set
            {
                bool changed = SelectedDevice.PrintAreaWidth.Equals(value) ? false : true;
                float Old = SelectedDevice.PrintAreaWidth;
                SelectedDevice.PrintAreaWidth = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.PRINT_AREA_WIDTH, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 PrintAreaDepth를 알려주거나 저장한다.
        /// </summary>
        public float PrintAreaDepth
        {
            get
            {
                // Device value, second component of PlatformDimension; SSF key printAreaDepth.
                return SelectedDevice.PrintAreaDepth;
            }
            set
            {
                bool changed = SelectedDevice.PrintAreaDepth.Equals(value) ? false : true;
                float Old = SelectedDevice.PrintAreaDepth;
                SelectedDevice.PrintAreaDepth = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.PRINT_AREA_DEPTH, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 PrintAreaHeight를 알려주거나 저장한다.
        /// </summary>
        public float PrintAreaHeight
        {
            get
            {
                // Device value, third component of PlatformDimension; SSF key printAreaHeight.
                return SelectedDevice.PrintAreaHeight;
            }
            set
            {
                bool changed = SelectedDevice.PrintAreaHeight.Equals(value) ? false : true;
                float Old = SelectedDevice.PrintAreaHeight;
                SelectedDevice.PrintAreaHeight = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.PRINT_AREA_HEIGHT, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 BedLeft를 알려주거나 저장한다.
        /// </summary>
        public float BedLeft
        {
            get
            {
                // Wraps the device's BedLeftPosition and supplies the X of PrintOffset; SSF key
                // bedLeft.
                return SelectedDevice.BedLeftPosition;
            }
            set
            {
                bool changed = SelectedDevice.BedLeftPosition.Equals(value) ? false : true;
                float Old = SelectedDevice.BedLeftPosition;
                SelectedDevice.BedLeftPosition = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.BED_LEFT, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 BedFront를 알려주거나 저장한다.
        /// </summary>
        public float BedFront
        {
            get
            {
                // Wraps the device's BedFrontPosition and supplies the Y of PrintOffset; SSF key
                // bedFront.
                return SelectedDevice.BedFrontPosition;
            }
            set
            {
                bool changed = SelectedDevice.BedFrontPosition.Equals(value) ? false : true;
                float Old = SelectedDevice.BedFrontPosition;
                SelectedDevice.BedFrontPosition = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.BED_FRONT, Old, value, typeof(String), changed });
            }
        }


        /// <summary>
        /// Printer Platform의 원점을 Return함. 왼쪽하단이 원점
        /// </summary>
        public RHVector3 PlatformOrg
        {
            get
            {
                // A new vector on every read, so callers may change the returned vector without
                // moving the origin.
                return (new RHVector3(0, 0, 0));
            }
        }

        /// <summary>
        /// Printer Platform 원점에서 Print Offset 좌표
        /// </summary>
        public RHVector3 PrintOffset
        {
            get
            {
                // Built from BedLeft and BedFront with Z fixed at 0; for example BedLeft 10 and
                // BedFront 5 give (10, 5, 0).
                return (new RHVector3(BedLeft, BedFront, 0));
            }
        }

        /// <summary>
        /// 인쇄영역(PrintOffset)에서 인쇄 가능한 최대 영역의 Dimension 값 (WorkSheetEngine::PageAreaRegion)
        /// 좌표계는 PrintOffset
        /// </summary>
        public RHVector3 PlatformDimension
        {
            get
            {
                // Same components and order as GetPrintArea: width on X, depth on Y, height on Z.
                return (new RHVector3(PrintAreaWidth, PrintAreaDepth, PrintAreaHeight));
            }
        }

        /// <summary>
        /// 선택된 Device의 Home Line X 마진 값을 리턴한다.
        /// </summary>
        public float HomeLineMarginX
        {
            get
            {
                // Read-only pass-through to the device profile; not stored in SSF files.
                return SelectedDevice.HomeLineMarginX;
            }
        }

        /// <summary>
        /// 선택된 Device의 Home Line Y 마진 값을 리턴한다.
        /// </summary>
        public float HomeLineMarginY
        {
            get
            {
                // Read-only like HomeLineMarginX, changed only by loading another device profile.
                return SelectedDevice.HomeLineMarginY;
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 ExtruderStep을 알려주거나 저장한다.
        /// </summary>
        public float ExtruderStep
        {
            get
            {
                // Wraps the device's ExtStep field; SSF key extruderStep in [Machine].
                return SelectedDevice.ExtStep;
            }
            set
            {
                bool changed = SelectedDevice.ExtStep.Equals(value) ? false : true;
                float Old = SelectedDevice.ExtStep;
                SelectedDevice.ExtStep = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.EXTRUDER_STEP, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 노즐사이즈을 알려주거나 저장한다.
        /// </summary>
        public float NozzleSize
        {
            get
            {
                // Device value; LoadSSFConfiguration reads nozzleSize after any device switch, so
                // the file's nozzle size is applied on top of a newly loaded device profile.
                return SelectedDevice.NozzleSize;
            }
            set
            {
                bool changed = SelectedDevice.NozzleSize.Equals(value) ? false : true;
                float Old = SelectedDevice.NozzleSize;
                SelectedDevice.NozzleSize = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.NOZZLE_SIZE, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 EnableCool Setting을 알려주거나 저장한다.
        /// </summary>
        public bool EnableCool
        {
            get
            {
                // Wraps the filament's EnableCooling field; SSF key enableCool in [Cool].
                return LeftExtruderFilament.EnableCooling;
            }
            set
            {
                bool changed = LeftExtruderFilament.EnableCooling.Equals(value) ? false : true;
                bool Old = LeftExtruderFilament.EnableCooling;
                LeftExtruderFilament.EnableCooling = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.ENABLE_COOL, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 Fanspeed min Setting을 알려주거나 저장한다.
        /// </summary>
        public int FanSpeedMin
        {
            get
            {
                // Integer on the left filament; SSF key fanSpeedMin in [Cool].
                return LeftExtruderFilament.FanSpeedMin;
            }
            set
            {
                bool changed = LeftExtruderFilament.FanSpeedMin.Equals(value) ? false : true;
                int Old = LeftExtruderFilament.FanSpeedMin;
                LeftExtruderFilament.FanSpeedMin = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.FAN_SPEED_MIN, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 Fanspeed max Setting을 알려주거나 저장한다.
        /// </summary>
        public int FanSpeedMax
        {
            get
            {
                // Integer on the left filament; SSF key fanSpeedMax in [Cool].
                return LeftExtruderFilament.FanSpeedMax;
            }
            set
            {
                bool changed = LeftExtruderFilament.FanSpeedMax.Equals(value) ? false : true;
                int Old = LeftExtruderFilament.FanSpeedMax;
                LeftExtruderFilament.FanSpeedMax = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.FAN_SPEED_MAX, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 Minimal Fan feed rate Setting을 알려주거나 저장한다.
        /// </summary>
        public float MinimalFanFeedrate
        {
            get
            {
                // Wraps MinimumFanFeedRate; SSF key minimalFanFeedrate.
                return LeftExtruderFilament.MinimumFanFeedRate;
            }
            set
            {
                bool changed = LeftExtruderFilament.MinimumFanFeedRate.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.MinimumFanFeedRate;
                LeftExtruderFilament.MinimumFanFeedRate = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.MINIMAL_FAN_FEEDRATE, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 Minimal Fan Layer Time Setting을 알려주거나 저장한다.
        /// </summary>
        public float MinimalFanLayerTime
        {
            get
            {
                // Wraps MinimumFanLayerTime; SSF key minimalFanLayerTime.
                return LeftExtruderFilament.MinimumFanLayerTime;
            }
            set
            {
                bool changed = LeftExtruderFilament.MinimumFanLayerTime.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.MinimumFanLayerTime;
                LeftExtruderFilament.MinimumFanLayerTime = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.MINIMAL_FAN_LAYER_TIME, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 FanspeedThreshold Setting을 알려주거나 저장한다.
        /// </summary>
        public int FanspeedThreshold
        {
            get
            {
                // Integer; the property is spelled Fanspeed and the field FanSpeedThreshold; SSF
                // key fanspeedThreshold.
                return LeftExtruderFilament.FanSpeedThreshold;
            }
            set
            {
                bool changed = LeftExtruderFilament.FanSpeedThreshold.Equals(value) ? false : true;
                int Old = LeftExtruderFilament.FanSpeedThreshold;
                LeftExtruderFilament.FanSpeedThreshold = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.FAN_SPEED_THRESHOLD, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 Cool Head Lift Setting을 알려주거나 저장한다.
        /// </summary>
        public bool CoolHeadLift
        {
            get
            {
                // Boolean on the left filament; SSF key coolHeadLift; a missing key stores false.
                return LeftExtruderFilament.CoolHeadLift;
            }
            set
            {
                bool changed = LeftExtruderFilament.CoolHeadLift.Equals(value) ? false : true;
                bool Old = LeftExtruderFilament.CoolHeadLift;
                LeftExtruderFilament.CoolHeadLift = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.COOL_HEAD_LIFT, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 Fan Full Height Setting을 알려주거나 저장한다.
        /// </summary>
        public float Fan_full_height
        {
            get
            {
                // Wraps FanFullHeight; SSF key fan_full_height in [Cool].
                return LeftExtruderFilament.FanFullHeight;
            }
            set
            {
                bool changed = LeftExtruderFilament.FanFullHeight.Equals(value) ? false : true;
                float Old = LeftExtruderFilament.FanFullHeight;
                LeftExtruderFilament.FanFullHeight = value;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.FAN_FULL_HEIGHT, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// 3DPrinter에 셋팅된 QuickSetting Setting을 알려주거나 저장한다.
        /// </summary>
        public string QuickSetting
        {
            get
            {
                // Stored on the print-setting preset, not on a device or filament profile;
                // LoadProfiles writes it to hm.ini.
                return CurrentPrintSetting.QuickSetting;
            }
            set
            {
                bool changed = CurrentPrintSetting.QuickSetting.Equals(value) ? false : true;
                string Old = CurrentPrintSetting.QuickSetting;
                // The text is stored before it is parsed, so an unknown name leaves the new text
                // in CurrentPrintSetting even though the parse then throws and no notification is
                // sent.
                CurrentPrintSetting.QuickSetting = value;
                // Parsed ignoring case, so Standard and STANDARD select the same member; a null
                // value throws ArgumentNullException and an unknown name ArgumentException. In
                // LoadSSFConfiguration such an exception ends the load in its catch block.
                LeftExtruderFilament.SettingType = (QuickSettingType)Enum.Parse(typeof(QuickSettingType), value, true);
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_PRINT_SETTING_CHANGED, new object[] { PrintSettingType.QUICK_SETTING, Old, value, typeof(String), changed });
            }
        }

        /// <summary>
        /// Public, so more instances can be built besides the one GetInstance hands out; each
        /// construction touches the disk through CheckConfigurationFolder and LoadProfiles.
        /// </summary>
        public HyPrintSettingManager()
        {
            // In the Windows Forms designer the usage mode is design time, and this guard keeps
            // the designer from creating folders or reading profiles.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // Must run before LoadProfiles so the folders it scans exist and hold the seed
                // files.
                CheckConfigurationFolder();

                // NONE keeps whatever quick setting PrintSetting.ini already holds, or creates a
                // STANDARD one if the file is missing. The result is ignored, so the constructor
                // finishes even when a stage fails, keeping whatever loaded before it.
                LoadProfiles(QuickSettingType.NONE);
            }
        }

        /// <summary>
        /// Version폴더에 Profile 처리 시 필요한 파일이 없는 경우 Bin 폴더에 있는걸 복사함.
        /// </summary>
        private void CheckConfigurationFolder()
        {
            // All four per-user folders; CreateDirectory also creates missing parent folders.
            string[] arrPath = new string[]{DEFAULT_PATH_PROFILE,DEFAULT_PATH_FILAMENT_PROFILE, DEFAULT_PATH_DEVICE_PROFILE, DEFAULT_PATH_PRINTSETTING_PROFILE};
            string[] Files = null;

            // Seed files come from Profile subfolders next to the executable; Directory.GetFiles
            // throws if one of them is missing, and that exception is not caught here, so it
            // leaves the constructor.
            string strCurrPath = Application.StartupPath;

            FileInfo Finfo = null;

            foreach (string strPath in arrPath)
            {
                if (!Directory.Exists(strPath))
                {
                    Directory.CreateDirectory(strPath);
                }
            }
            
            // Copies each install-folder filament file whose name is not yet in the user folder; a
            // file the user already has is left untouched.
            Files = Directory.GetFiles(strCurrPath + @"\Profile\Filament\");

            foreach (string strFilePath in Files)
            {
                Finfo = new FileInfo(strFilePath);
                 try
                {
                    
                    if (!File.Exists(DEFAULT_PATH_FILAMENT_PROFILE + Finfo.Name))
                    {

                        File.Copy(strFilePath, DEFAULT_PATH_FILAMENT_PROFILE + Finfo.Name, true);
                    }
                }
                catch (Exception ex)
                {
                    // A failed copy is logged and the loop moves on to the next file.
                    HyTrace.WriteLineError(ex);
                }
            }

            // Device profiles are seeded the same way, file by file, without replacing existing
            // user copies.
            Files = Directory.GetFiles(strCurrPath + @"\Profile\Device\");

            foreach (string strFilePath in Files)
            {
                Finfo = new FileInfo(strFilePath);
                try
                {

                    if (!File.Exists(DEFAULT_PATH_DEVICE_PROFILE + Finfo.Name))
                    {

                        File.Copy(strFilePath, DEFAULT_PATH_DEVICE_PROFILE + Finfo.Name, true);
                    }
                }
                catch (Exception ex)
                {
                    HyTrace.WriteLineError(ex);
                }
            }

            // Print settings are seeded only when the user folder has no files at all, so a single
            // user file there blocks every seed file.
            if (Directory.GetFiles(DEFAULT_PATH_PRINTSETTING_PROFILE).Length == 0)
            {
                Files = Directory.GetFiles(strCurrPath + @"\Profile\PrintSetting\");

	  	        foreach(string strFilePath  in Files)
			    {
                    Finfo = new FileInfo(strFilePath);

                    // Copied without overwrite and outside any try block, so an error here
                    // propagates out of the constructor.
                    File.Copy(strFilePath, DEFAULT_PATH_PRINTSETTING_PROFILE + Finfo.Name);
			    }
            }

        }

        /// <summary>
        /// Returns false at the first stage that fails, leaving later stages unloaded. Each stage
        /// depends on the one before: print settings name the device, the device names the
        /// materials, and LoadFilamentList filters by the selected device name.
        /// </summary>
        public bool LoadProfiles(QuickSettingType qtype)
        {

            //Quick Setting Profile 읽기
            if (!LoadPrintSetting(qtype))
            {
                // LoadPrintSetting has already shown a message box for the failure.
                return false;
            }

            // The device list is rebuilt before any device name is resolved, so added or removed
            // device files are seen.
            if (LoadDeviceList())
            {
                // Device lookup prefers SelectedDevice, then DefaultDevice, and builds the
                // built-in profile only when both names are empty. A non-empty name missing from
                // DeviceList loads nothing, so SelectedDevice keeps its previous contents.
                if (CurrentPrintSetting.SelectedDevice != string.Empty)
                {
                    // Dictionary keys are unique, so this scan matches at most one entry; it acts
                    // as a key lookup with exact, case-sensitive comparison.
                    foreach (string strKey in DeviceList.Keys)
                    {
                        if (strKey.Equals(CurrentPrintSetting.SelectedDevice))
                        {
                            SelectedDevice.LoadDeviceProfile(DeviceList[strKey]);
                        }
                    }
                }
                else if (CurrentPrintSetting.DefaultDevice != string.Empty)
                {
                    foreach (string strKey in DeviceList.Keys)
                    {
                        if (strKey.Equals(CurrentPrintSetting.DefaultDevice))
                        {
                            SelectedDevice.LoadDeviceProfile(DeviceList[strKey]);
                        }
                    }
                }
                else//Default로 설정한것도 없으면 기본 Profile 생성
                {
                    // Reached only when neither device name is set; the profile is built from a
                    // fixed model constant rather than read from disk.
                    SelectedDevice.CreateDefaultProfile(VelvovikProduct._3DP_110F);
                }
            }
            else
            {
                // LoadDeviceList already reported the error; the filament stage and the hm.ini
                // write are skipped.
                return false;
            }


            // The filament list is filtered by the preset's device name, which LoadPrintSetting
            // supplied.
            if (LoadFilamentList())
            {
                // Parsed ignoring case; an unknown QuickSetting text throws here, and LoadProfiles
                // has no catch, so the exception reaches the caller, for example the constructor.
                QuickSettingType qsettingtype = (QuickSettingType)Enum.Parse(typeof(QuickSettingType), CurrentPrintSetting.QuickSetting, true);


                // A material named by the device wins; an empty name falls back to the preset's
                // DefaultFilament. A name with no entry in the filtered FilamentList loads nothing
                // and leaves the previous left profile.
                if (SelectedDevice.LeftExtruderMaterial != string.Empty)
                {
                    foreach (string strKey in FilamentList.Keys)
                    {
                        if (strKey.Equals(SelectedDevice.LeftExtruderMaterial))
                        {
                            LeftExtruderFilament.LoadFilamentProfile(FilamentList[strKey], qsettingtype);
                        }
                    }
                }
                else
                {
                    foreach (string strKey in FilamentList.Keys)
                    {
                        if (strKey.Equals(CurrentPrintSetting.DefaultFilament))
                        {
                            LeftExtruderFilament.LoadFilamentProfile(FilamentList[strKey], qsettingtype);
                        }
                    }
                }

                // The right extruder has no fallback; with an empty RightExtruderMaterial its
                // profile stays as it was.
                if (SelectedDevice.RightExtruderMaterial != string.Empty)
                {
                    foreach (string strKey in FilamentList.Keys)
                    {
                        if (strKey.Equals(SelectedDevice.RightExtruderMaterial))
                        {
                            RightExtruderFilament.LoadFilamentProfile(FilamentList[strKey], qsettingtype);
                        }
                    }
                }
            }
            else
            {
                // LoadFilamentList reported its own failure; hm.ini is not written.
                return false;
            }

            // Built separately from PATH_OPTION but naming the same Option folder; this method
            // does not create the folder.
            string strConfigPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Cubicreator 2.5\Option\hm.ini";
            // Persists the active quick-setting text under [Software] QuickSetting, written only
            // after every stage succeeded.
            WinApi.SetIni(strConfigPath, "Software", "QuickSetting", CurrentPrintSetting.QuickSetting);


            return true;
        }

        /// <summary>
        /// Repeats the filament stage of LoadProfiles for the current device without touching print
        /// settings, the device profile or hm.ini. A failed LoadFilamentList is silent here because
        /// that method already reported it.
        /// </summary>
        public void RefreshFilament()
        {
            if (LoadFilamentList())
            {
                // As in LoadProfiles, an unparsable QuickSetting throws out of this method.
                QuickSettingType qsettingtype = (QuickSettingType)Enum.Parse(typeof(QuickSettingType), CurrentPrintSetting.QuickSetting, true);

                if (SelectedDevice.LeftExtruderMaterial != string.Empty)
                {
                    foreach (string strKey in FilamentList.Keys)
                    {
                        if (strKey.Equals(SelectedDevice.LeftExtruderMaterial))
                        {
                            LeftExtruderFilament.LoadFilamentProfile(FilamentList[strKey], qsettingtype);
                        }
                    }
                }
                else
                {
                    // Falls back to DefaultFilament when the device names no left material, as
                    // LoadProfiles does.
                    foreach (string strKey in FilamentList.Keys)
                    {
                        if (strKey.Equals(CurrentPrintSetting.DefaultFilament))
                        {
                            LeftExtruderFilament.LoadFilamentProfile(FilamentList[strKey], qsettingtype);
                        }
                    }
                }

                if (SelectedDevice.RightExtruderMaterial != string.Empty)
                {
                    foreach (string strKey in FilamentList.Keys)
                    {
                        if (strKey.Equals(SelectedDevice.RightExtruderMaterial))
                        {
                            RightExtruderFilament.LoadFilamentProfile(FilamentList[strKey], qsettingtype);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Filled by the first GetInstance call.
        /// </summary>
        private static HyPrintSettingManager m_Instance = null;
        /// <summary>
        /// The first call constructs the manager, which loads every profile from disk; later calls
        /// return that same object.
        /// </summary>
        public static HyPrintSettingManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new HyPrintSettingManager();
            }

            return m_Instance;
        }

        /// <summary>
        /// Absolute ceiling for the G-code viewer's speed colour table, 500 by default; GetMaxSpeed
        /// uses it only in Absolute mode.
        /// </summary>
        float m_GCodeViewer_Absolute_SpeedLimit = 500f;
        /// <summary>
        /// Relative by default, which makes GetMaxSpeed return MaxSpeed unchanged.
        /// </summary>
        ColorTableUnit m_GCodeViewerSpeedTableUnit = ColorTableUnit.Relative;

        public float GCodeViewerSpeedTableLimit
        {
            get { return m_GCodeViewer_Absolute_SpeedLimit; }
            set { m_GCodeViewer_Absolute_SpeedLimit = value; }
        }

        public ColorTableUnit GCodeViewerSpeedTableUnit
        {
            get
            {
                return m_GCodeViewerSpeedTableUnit;
            }
            set
            {
                m_GCodeViewerSpeedTableUnit = value;
            }
        }

        /// <summary>
        /// Assigned by callers through MaxSpeed; no method in this class computes it, and
        /// GetMaxSpeed combines it with the colour-table settings.
        /// </summary>
        float m_MaxSpeed;
        public float MaxSpeed
        {
            get
            {
                return m_MaxSpeed;
            }
            set
            {
                m_MaxSpeed = value;
            }
        }

        /// <summary>
        /// Empty until a caller assigns it; GetOriginalDeviceName returns the same field as the
        /// property getter.
        /// </summary>
        string m_strOriginDeviceName = string.Empty;
        public string OriginDeviceName
        {
            get { return m_strOriginDeviceName; }
            set { m_strOriginDeviceName = value; }
        }

        internal string GetOriginalDeviceName()
        {
            return m_strOriginDeviceName;
        }

        /// <summary>
        /// Picks the top of the G-code speed colour scale. Relative returns MaxSpeed; Absolute
        /// returns the larger of MaxSpeed and the configured limit, so the limit can raise the
        /// scale but not lower it. Example: limit 500 and MaxSpeed 320 give 500; MaxSpeed 650 gives
        /// 650.
        /// </summary>
        internal float GetMaxSpeed()
        {
            if (GCodeViewerSpeedTableUnit == ColorTableUnit.Relative)
            {
                return m_MaxSpeed;
            }
            else if (GCodeViewerSpeedTableUnit == ColorTableUnit.Absolute)
            {
                // When the two are equal the limit is returned, which is the same number.
                if (m_GCodeViewer_Absolute_SpeedLimit < m_MaxSpeed)
                {
                    return m_MaxSpeed;
                }
                else
                {
                    return m_GCodeViewer_Absolute_SpeedLimit;
                }
            }

            // Any other unit value falls back to MaxSpeed.
            return m_MaxSpeed;
        }

        /// <summary>
        /// Fills CurrentPrintSetting from PrintSetting.ini, or creates and saves defaults when the
        /// file is missing. Returns false only after logging the exception text and showing it in a
        /// message box.
        /// </summary>
        internal bool LoadPrintSetting(QuickSettingType type)
        {
            try
            {
                // Resolves to the same file as DEFAULT_PATH_PRINTSETTING_PROFILE plus
                // PrintSetting.ini.
                string strConfigPath = DEFAULT_PATH_PROFILE + @"PrintSetting\PrintSetting.ini";

                // NONE keeps whatever quick setting the file holds; a missing file is created with
                // STANDARD defaults and saved.
                if (type == QuickSettingType.NONE)
                {
                    if (File.Exists(strConfigPath))
                    {
                        m_CurrentPrintSetting.LoadPrinterSettings(strConfigPath);
                    }
                    else
                    {
                        m_CurrentPrintSetting.CreateDefaultPrinterSettings(QuickSettingType.STANDARD);
                        m_CurrentPrintSetting.SavePrinterSettings(strConfigPath);
                    }

                }
                else
                {
                    // With a specific type and an existing file, the PascalCased type name is
                    // written straight into the private preset before the file is loaded, so no
                    // notification fires and LeftExtruderFilament.SettingType is not updated,
                    // unlike assigning the QuickSetting property.
                    if (File.Exists(strConfigPath))
                    {
                        //처음 설치 후 한번이라도 세팅 값을 저장한 경우 설정한 세팅이 반영안되는 오류가 있어 처리함
                        m_CurrentPrintSetting.QuickSetting = WinUtil.PascalCasing(type.ToString());
                        m_CurrentPrintSetting.LoadPrinterSettings(strConfigPath);
                    }
                    else
                    {
                        // With a specific type and no file, defaults for that type are created and
                        // saved, so the next start finds the file.
                        m_CurrentPrintSetting.CreateDefaultPrinterSettings(type);
                        m_CurrentPrintSetting.SavePrinterSettings(strConfigPath);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and shown to the user; the caller only sees false.
                HyTrace.WriteLine(ex.Message);
                WinUtil.ShowMessageBoxParent(ex.Message);
                return false;
            }

            return true;

        }

        /// <summary>
        /// 프린트 세팅 프리셋을 Directory로 해야하는데, 파일로 되어있는 구버젼 파일이 있으면 저장시 에러가 발생하므로 다시 만들어 주는 함수
        /// 설치폴더에 있는 Profile에서 다시 로드하면 된다. PrintSetting은 파일만 있으면 됨.
        /// </summary>
        internal bool CreatePrintSettingPreset(QuickSettingType type)
        {
            // Fills CurrentPrintSetting through CreateDefaultPrinterSettings for the given type
            // and saves it over PrintSetting.ini, replacing whatever the file held.
            try
            {
                string strConfigPath = DEFAULT_PATH_PROFILE + @"PrintSetting\PrintSetting.ini";
                m_CurrentPrintSetting.CreateDefaultPrinterSettings(type);
                m_CurrentPrintSetting.SavePrinterSettings(strConfigPath);;
            }
            catch (Exception ex)
            {
                HyTrace.WriteLine(ex.Message);
                WinUtil.ShowMessageBoxParent(ex.Message);
                return false;
            }

            return true;
        }
                
        /// <summary>
        /// Rebuilds DeviceList from every .ini file in the device folder, keyed by the trimmed
        /// [Machine] printerModel value. Returns false after showing the error when the scan fails.
        /// </summary>
        internal bool LoadDeviceList()
        {

            try
            {
                string[] Files = System.IO.Directory.GetFiles(DEFAULT_PATH_DEVICE_PROFILE);
                // A new dictionary replaces the old one before scanning, so a failure part-way
                // leaves DeviceList holding only the entries read so far.
                m_DicDeviceList = new Dictionary<string, string>();


                FileInfo Finfo = null;


                foreach (string strFilePath in Files)
                {
                    Finfo = new FileInfo(strFilePath);

                    // The extension is upper-cased before comparing, so .ini, .INI and .Ini all
                    // qualify; other files are ignored.
                    if (Finfo.Extension.ToUpper() == ".INI")
                    {
                        string strModelName = WinApi.GetIni(strFilePath, "Machine", "printerModel").Trim();

                        // Add throws on a repeated model name, so two device files with the same
                        // printerModel make the load stop and return false at that point; an empty
                        // model name is a valid key once.
                        m_DicDeviceList.Add(strModelName, strFilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                HyTrace.WriteLine(ex.Message);
                WinUtil.ShowMessageBoxParent(ex.Message);
                return false;
            }

            

            return true;
        }


        /// <summary>
        /// Rebuilds FilamentList from the filament folder, keeping only files that list
        /// CurrentPrintSetting.SelectedDevice among their machines, so the preset's device name
        /// must be set before calling.
        /// </summary>
        internal bool LoadFilamentList()
        {
            try
            {
                string[] Files = System.IO.Directory.GetFiles(DEFAULT_PATH_FILAMENT_PROFILE);
				m_DicFilamentList = new Dictionary<string, string>();


                FileInfo Finfo = null;


                foreach (string strFilePath in Files)
                {
                    Finfo = new FileInfo(strFilePath);

                    if (Finfo.Extension.ToUpper() == ".INI")
                    {
                        // The key is the trimmed [Filament] name value, not the file name.
                        string strModelName = WinApi.GetIni(strFilePath, "Filament", "name").Trim();

                        // Filtered against the preset's SelectedDevice name, not against the
                        // contents of the SelectedDevice profile.
                        if (IsSupportedFilament(strFilePath, CurrentPrintSetting.SelectedDevice))
                        {
                            // Duplicate names are skipped rather than rejected, so the first
                            // matching file in Directory.GetFiles order wins.
                            if (!m_DicFilamentList.ContainsKey(strModelName))
                            {
                                m_DicFilamentList.Add(strModelName, strFilePath);
                            }

                        }


                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and shown; the dictionary keeps the entries added before the failure.
                HyTrace.WriteLine(ex.Message);
                WinUtil.ShowMessageBoxParent(ex.Message);
                return false;
            }



            return true;
        }

        /// <summary>
        /// Returns true only when the filament file lists strDeviceName as one of
        /// Machine1..MachineN, where N comes from available_Machine. Example: available_Machine=2
        /// with Machine1=A and Machine2=B accepts device B and rejects device C; a missing or
        /// unparsable count leaves N at 0 and rejects every device.
        /// </summary>
        private bool IsSupportedFilament(string strFilamentFileName, string strDeviceName)
        {
            try
            {
                int MachineNumber = 0;
                HyConvert.TryParse(WinApi.GetIni(strFilamentFileName, "Filament", "available_Machine").Trim(), out MachineNumber);

                List<string> arrMachineList = new List<string>();
                string strMachineName = string.Empty;

                // Indices start at 1 and include N, matching keys Machine1 through MachineN; names
                // are trimmed but compared case-sensitively by Contains.
                for (int i = 1; i <= MachineNumber; i++)
                {
                    strMachineName = WinApi.GetIni(strFilamentFileName, "Filament", string.Format("Machine{0}", i)).Trim();
                    arrMachineList.Add(strMachineName);
                }

                if (!arrMachineList.Contains(strDeviceName))
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                // Any read error counts as unsupported and is only logged, without a message box.
                HyTrace.WriteLine(e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same vector as PlatformDimension: width, depth and height from the device profile.
        /// </summary>
        public RHVector3 GetPrintArea()
        {
            return new RHVector3(PrintAreaWidth, PrintAreaDepth, PrintAreaHeight);
        }

        /// <summary>
        /// ssf 파일에서 인쇄 설정을 읽는다.
        /// 선택된 필라멘트의 Profile을 먼저 로드한 뒤 파일에 저장된 값을 적용한다.
        /// </summary>
        /// <param name="strFileName"></param>
        internal void LoadSSFConfiguration(string strFileName)
        {
            
            // Applies an SSF file on top of the current profiles. The left filament profile for
            // the file's material is loaded first, then each key present in the file overrides the
            // matching property, and finally a differing printer model switches the device and
            // reloads filaments. Every assignment goes through a notifying setter. An exception
            // stops the load where it happened, keeping the values set so far, and shows its
            // message.
            try
            {
                string strTemp = string.Empty;
                float dTemp = 0;
                int iTemp = 0;

                if (!Directory.Exists(PATH_OPTION))
                {
                    Directory.CreateDirectory(PATH_OPTION);
                }

                // Both lists are refreshed before use; their results are ignored because each
                // method has already reported its own failure.
                LoadDeviceList();
                // The filament list is filtered by the device currently in the preset, not by the
                // printer model named in this file; RefreshFilament rebuilds it if the device
                // changes further down.
                LoadFilamentList();

                // The quick setting is looked up under QuickSetting, then quickSetting, and
                // defaults to Standard when both read back empty.
                strTemp = WinApi.GetIni(strFileName, "Etc", "QuickSetting").Trim();
                if (strTemp == string.Empty)
                {
                    strTemp = WinApi.GetIni(strFileName, "Etc", "quickSetting").Trim();
                    if (strTemp == string.Empty)
                    {
                        strTemp = "Standard";
                    }
                }
                // Older short names map to the current ones, compared case-sensitively: fast to
                // Speed, mid to Standard, slow to Quality, user to User. Anything else is passed
                // through and must parse as a QuickSettingType name in the QuickSetting setter, or
                // the load stops in the catch block.
                switch (strTemp)
                {
                    case "fast":
                        QuickSetting = "Speed";
                        break;
                    case "mid":
                        QuickSetting = "Standard";
                        break;
                    case "slow":
                        QuickSetting = "Quality";
                        break;
                    case "user":
                        QuickSetting = "User";
                        break;
                    default:
                        QuickSetting = strTemp;
                        break;
                }

                // Parsed from the property just set, so this is the type that selects the variant
                // of the filament profile to load.
                QuickSettingType qsettingtype = (QuickSettingType)Enum.Parse(typeof(QuickSettingType), QuickSetting, true);

                //LeftExtruder_Material 읽기
                LeftExtruder_Material = WinApi.GetIni(strFileName, "Filament", "leftExtruder_Material");

                // The material name is stored first and its profile loaded, replacing the left
                // filament values; the file's own values below are applied afterwards and win
                // wherever their keys parse. An empty name skips the profile load and keeps the
                // current left filament.
                if (SelectedDevice.LeftExtruderMaterial != string.Empty)
                {
                    foreach (string strKey in FilamentList.Keys)
                    {
                        if (strKey.Equals(SelectedDevice.LeftExtruderMaterial))
                        {
                            LeftExtruderFilament.LoadFilamentProfile(FilamentList[strKey],qsettingtype);
                        }
                    }
                }

                // Numeric keys follow one rule: a value that parses overrides the profile; a
                // missing or unparsable one leaves the profile value and sends no notification.
                strTemp = WinApi.GetIni(strFileName, "Filament", "leftExtruder_Temp");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    LeftExtruder_Temp = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Filament", "bedTemp");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    BedTemp = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Filament", "chamber_Temp");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    Chamber_Temp = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Filament", "filamentFlow");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    FilamentFlow = dTemp;
                }


                strTemp = WinApi.GetIni(strFileName, "Filament", "filamentDiameter");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    FilamentDiameter = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Filament", "filamentDensity");
                // Density has a fallback only when the key reads back empty; the material checks
                // below use the name stored a few steps earlier.
                if (strTemp == string.Empty)
                {
                    if (LeftExtruder_Material.ToUpper().Contains("ABS"))
                    {
                        FilamentDensity = 1.04f;
                    }
                    else if (LeftExtruder_Material.ToUpper().Contains("PLA"))
                    {
                        FilamentDensity = 1.25f;
                    }
                }
                else
                {
                    strTemp = WinApi.GetIni(strFileName, "Filament", "filamentDensity");
                    if (HyConvert.TryParse(strTemp, out dTemp))
                    {
                        FilamentDensity = dTemp;
                    }
                }

                strTemp = WinApi.GetIni(strFileName, "Infill", "infillRate");
                if (HyConvert.TryParse(strTemp, out iTemp))
                {
                    InfillRate = iTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Infill", "upSkinCount");
                if (HyConvert.TryParse(strTemp, out iTemp))
                {
                    UpSkinCount = iTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Infill", "downSkinCount");
                if (HyConvert.TryParse(strTemp, out iTemp))
                {
                    DownSkinCount = iTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Infill", "infillOverlap");
                if (HyConvert.TryParse(strTemp, out iTemp))
                {
                    InfillOverlap = iTemp;
                }


                // Boolean keys follow a different rule: true only for the text true in any case,
                // so a missing key forces false instead of keeping the profile value.
                strTemp = WinApi.GetIni(strFileName, "Retraction", "retractionEnable").Trim();
                RetractionEnable = strTemp.ToLower().Equals("true");



                strTemp = WinApi.GetIni(strFileName, "Retraction", "enableCombing").Trim();
                EnableCombing = strTemp.ToLower().Equals("true");
               


                // An empty retractionAmount gives 1.5; an empty retractionMinimalDistance below
                // gives 1.
                strTemp = WinApi.GetIni(strFileName, "Retraction", "retractionAmount");
                if (strTemp == string.Empty)
                {
                    RetractionAmount = 1.5f;
                }
                else
                {
                    strTemp = WinApi.GetIni(strFileName, "Retraction", "retractionAmount");
                    if (HyConvert.TryParse(strTemp, out dTemp))
                    {
                        RetractionAmount = dTemp;
                    }
                }

                strTemp = WinApi.GetIni(strFileName, "Retraction", "retractionMinimalDistance");
                if (strTemp == string.Empty)
                {
                    RetractionMinimalDistance = 1f;
                }
                else
                {
                    strTemp = WinApi.GetIni(strFileName, "Retraction", "retractionMinimalDistance");
                    if (HyConvert.TryParse(strTemp, out dTemp))
                    {
                        RetractionMinimalDistance = dTemp;
                    }
                }

                strTemp = WinApi.GetIni(strFileName, "Retraction", "minimalExtrusionBeforeRetraction");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    MinimalExtrusionBeforeRetraction = dTemp;
                }
                
                strTemp = WinApi.GetIni(strFileName, "Retraction", "retractionZHop");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    RetractionZHop = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Retraction", "retractionWallEnable").Trim();
                RetractionWallEnable = strTemp.ToLower().Equals("true");
               

                // Quality section: layer, wall and first-layer thickness plus object sink, all
                // under the numeric rule.
                strTemp = WinApi.GetIni(strFileName, "Quality", "layerThickness");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    LayerThickness = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Quality", "wallThickness");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    WallThickness = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Quality", "initialLayerThickness");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    InitialLayerThickness = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Quality", "objectSink");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    ObjectSink = dTemp;
                }

                // The spiralize flag and the five fixHorrible flags below all follow the boolean
                // rule.
                strTemp = WinApi.GetIni(strFileName, "Quality", "spiralizeMode").Trim();
                SpiralizeMode = strTemp.ToLower().Equals("true");
               


                strTemp = WinApi.GetIni(strFileName, "Quality", "fixHorrible_1").Trim();
                FixHorrible_1 = strTemp.ToLower().Equals("true");
               

                strTemp = WinApi.GetIni(strFileName, "Quality", "fixHorrible_2").Trim();
                FixHorrible_2 = strTemp.ToLower().Equals("true");
               


                strTemp = WinApi.GetIni(strFileName, "Quality", "fixHorrible_4").Trim();
                FixHorrible_4 = strTemp.ToLower().Equals("true");
                

                strTemp = WinApi.GetIni(strFileName, "Quality", "fixHorrible_8").Trim();
                FixHorrible_8 = strTemp.ToLower().Equals("true");


                strTemp = WinApi.GetIni(strFileName, "Quality", "fixHorrible_16").Trim();
                FixHorrible_16 = strTemp.ToLower().Equals("true");
               

                // Raft section: raftUse follows the boolean rule, and platfrom_adhesion is copied
                // as raw text.
                strTemp = WinApi.GetIni(strFileName, "Raft", "raftUse").Trim();
                RaftUse = strTemp.ToLower().Equals("true");
               

                // Assigned unconditionally and not trimmed, unlike the support strings further
                // down.
                Platfrom_adhesion = WinApi.GetIni(strFileName, "Raft", "platfrom_adhesion");

                strTemp = WinApi.GetIni(strFileName, "Raft", "raftMargin");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    RaftMargin = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Raft", "raftLineSpacing");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    RaftLineSpacing = dTemp;
                }
                
                // Base speed is looked up under [Raft] first and then under [Speed]; only when
                // both read back empty does it become 40.
                strTemp = WinApi.GetIni(strFileName, "Raft", "raftBaseSpeed");
                if (strTemp == string.Empty)
                {
                    strTemp = WinApi.GetIni(strFileName, "Speed", "raftBaseSpeed");
                    if (strTemp == string.Empty)
                    {
                        RaftBaseSpeed = 40;
                    }
                    else
                    {
                        if (HyConvert.TryParse(strTemp, out dTemp))
                        {
                            RaftBaseSpeed = dTemp;
                        }
                    }
                }
                else
                {
                    strTemp = WinApi.GetIni(strFileName, "Raft", "raftBaseSpeed");
                    if (HyConvert.TryParse(strTemp, out dTemp))
                    {
                        RaftBaseSpeed = dTemp;
                    }
                }

                strTemp = WinApi.GetIni(strFileName, "Raft", "raftBaseThickness");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    RaftBaseThickness = dTemp;
                }

                // Both plane thicknesses have defaults, 0.1 and 0.2, used when their keys read
                // back empty.
                strTemp = WinApi.GetIni(strFileName, "Raft", "raftPlaneThickness1");
                if (string.IsNullOrEmpty(strTemp))
                {
                    RaftPlaneThickness1 = 0.1f;
                }
                else if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    RaftPlaneThickness1 = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Raft", "raftPlaneThickness2");
                if (string.IsNullOrEmpty(strTemp))
                {
                    RaftPlaneThickness2 = 0.2f;
                }
                else if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    RaftPlaneThickness2 = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Raft", "raftBaseLinewidth");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    RaftBaseLinewidth = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Raft", "raftInterfaceThickness");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    RaftInterfaceThickness = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Raft", "raftInterfaceLinewidth");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    RaftInterfaceLinewidth = dTemp;
                }

                // An empty raftTemp copies LeftExtruder_Temp, which by now holds the file's
                // leftExtruder_Temp if it parsed, or else the profile temperature.
                strTemp = WinApi.GetIni(strFileName, "Raft", "raftTemp");
                if (string.IsNullOrEmpty(strTemp))
                {
                    RaftTemp = LeftExtruder_Temp;
                }
                else if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    RaftTemp = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Raft", "brim_line_count");
                if (HyConvert.TryParse(strTemp, out iTemp))
                {
                    Brim_line_count = iTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Raft", "skirtLineCount");
                if (HyConvert.TryParse(strTemp, out iTemp))
                {
                    SkirtLineCount = iTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Raft", "skirtDistance");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    SkirtDistance = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Raft", "skirtMinLength");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    SkirtMinLength = dTemp;
                }

                // An empty airGap gives 0.35.
                strTemp = WinApi.GetIni(strFileName, "Raft", "airGap");
                if (strTemp == string.Empty)
                {
                    AirGap = 0.35f;
                }
                else
                {
                    if (HyConvert.TryParse(strTemp, out dTemp))
                    {
                        AirGap = dTemp;
                    }
                }

                strTemp = WinApi.GetIni(strFileName, "Support", "supportUse").Trim();
                SupportUse = strTemp.ToLower().Equals("true");
               

                strTemp = WinApi.GetIni(strFileName, "Support", "supportLayerUse").Trim();
                SupportLayerUse = strTemp.ToLower().Equals("true");
               

                // The three support strings are trimmed and stored unconditionally, so empty keys
                // store empty strings.
                SupportType = WinApi.GetIni(strFileName, "Support", "supportType").Trim();
                SupportStructure = WinApi.GetIni(strFileName, "Support", "supportStructure").Trim();
                SupportExtruder = WinApi.GetIni(strFileName, "Support", "supportExtruder").Trim();


                strTemp = WinApi.GetIni(strFileName, "Support", "supportFillRate");
                if (HyConvert.TryParse(strTemp, out iTemp))
                {
                    SupportFillRate = iTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Support", "supportXYDistance");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    SupportXYDistance = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Support", "supportZDistance");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    SupportZDistance = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Support", "supportAngle");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    SupportAngle = dTemp;
                }

                // Speed section, all under the numeric rule, with acceleration stored on the
                // device profile.
                strTemp = WinApi.GetIni(strFileName, "Speed", "printSpeed");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    PrintSpeed = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Speed", "moveSpeed");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {            
                    MoveSpeed = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Speed", "insetXSpeed");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    InsetXSpeed = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Speed", "inset0Speed");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    Inset0Speed = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Speed", "initialLayerSpeed");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    InitialLayerSpeed = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Speed", "infillSpeed");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    InfillSpeed = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Speed", "retractionSpeed");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    RetractionSpeed = dTemp;
                }              

                strTemp = WinApi.GetIni(strFileName, "Speed", "acceleration");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    Acceleration = dTemp;
                }     

                // Machine values are stored on the current device profile before the printer model
                // is examined below.
                strTemp = WinApi.GetIni(strFileName, "Machine", "printAreaWidth");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    PrintAreaWidth = dTemp;
                }
                
                strTemp = WinApi.GetIni(strFileName, "Machine", "printAreaDepth");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    PrintAreaDepth = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Machine", "printAreaHeight");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    PrintAreaHeight = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Machine", "bedLeft");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    BedLeft = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Machine", "bedFront");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    BedFront = dTemp;
                }


                strTemp = WinApi.GetIni(strFileName, "Machine", "extruderStep");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    ExtruderStep = dTemp;
                }

                // The model is read as printerModel, then printModel, then a hard-coded model name
                // when both are empty.
                strTemp = WinApi.GetIni(strFileName, "Machine", "printerModel").Trim();
                if (strTemp == string.Empty)
                {
                    strTemp = WinApi.GetIni(strFileName, "Machine", "printModel").Trim();
                    if (strTemp == string.Empty)
                    {
                        strTemp = "3DP-110F";
                    }
                }
                // A device switch happens only when the model is a known DeviceList key and
                // differs from the preset's SelectedDevice; an unknown model is ignored and the
                // current device stays.
                if (DeviceList.ContainsKey(strTemp) && CurrentPrintSetting.SelectedDevice != strTemp)
                {
                    // The device profile is loaded after the print area, bed offsets and extruder
                    // step were applied, so any of those fields that LoadDeviceProfile sets
                    // replace the file's values.
                    SelectedDevice.LoadDeviceProfile(DeviceList[strTemp]);
                    // The preset's device name must change before RefreshFilament, because
                    // LoadFilamentList filters by it; RefreshFilament also reloads the left
                    // profile, which can replace filament values applied above.
                    CurrentPrintSetting.SelectedDevice = strTemp;

                    //온도제한 문제때문에 필라멘트가 맞는지 확인하고 로드하는 함수가 추가됨.
                    RefreshFilament();

                    //인쇄 설정창 업데이트
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_REFRESH_PRINTSETTINGFORM);

                    //디바이스 체인지라는 새로운 이벤트 추가.
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_DEVICE_CHANGED);
                }

                // Nozzle size is read after any device switch, so the file's value is what
                // remains.
                strTemp = WinApi.GetIni(strFileName, "Machine", "nozzleSize");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    NozzleSize = dTemp;
                }


                
                // Cool section: enableCool and coolHeadLift use the boolean rule, the rest the
                // numeric rule.
                strTemp = WinApi.GetIni(strFileName, "Cool", "enableCool"); // 쿨링설정
                EnableCool = strTemp.ToLower().Equals("true");
                

                strTemp = WinApi.GetIni(strFileName, "Cool", "fanSpeedMin");
                if (HyConvert.TryParse(strTemp, out iTemp))
                {
                    FanSpeedMin = iTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Cool", "fanSpeedMax");
                if (HyConvert.TryParse(strTemp, out iTemp))
                {
                    FanSpeedMax = iTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Cool", "minimalFanFeedrate");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    MinimalFanFeedrate = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Cool", "minimalFanLayerTime");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    MinimalFanLayerTime = dTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Cool", "fanspeedThreshold");
                if (HyConvert.TryParse(strTemp, out iTemp))
                {
                    FanspeedThreshold = iTemp;
                }

                strTemp = WinApi.GetIni(strFileName, "Cool", "coolHeadLift"); // 쿨링설정
                CoolHeadLift = strTemp.ToLower().Equals("true");



                strTemp = WinApi.GetIni(strFileName, "Cool", "fan_full_height");
                if (HyConvert.TryParse(strTemp, out dTemp))
                {
                    Fan_full_height = dTemp;
                }             
            }
            catch (Exception e)
            {
                // Errors are logged and shown; there is no return value, so callers cannot tell a
                // partial load from a full one.
                HyTrace.WriteLineError(e);
                WinUtil.ShowMessageBoxParent(e.Message);
            }
        }

        /// <summary>
        /// Writes every flat property to the given INI file under the same sections and keys
        /// LoadSSFConfiguration reads, so a saved file loads back to the same values. Booleans are
        /// written with bool.ToString, giving True or False, which the loader accepts because it
        /// compares ignoring case.
        /// </summary>
        internal void SaveSSFConfiguration(string strFileName)
        {
            try
            {
                // Creates the Option folder only; strFileName may point anywhere.
                if (!Directory.Exists(PATH_OPTION))
                {
                    Directory.CreateDirectory(PATH_OPTION);
                }

                #region EXTRUDER_TOP_PART


                
                // The material name is written as stored, followed by the temperature and the
                // other [Filament] values.
                WinApi.SetIni(strFileName, "Filament", "leftExtruder_Material", LeftExtruder_Material);
                // Numbers are written with the default ToString, so they use the current culture's
                // format.
                WinApi.SetIni(strFileName, "Filament", "leftExtruder_Temp", LeftExtruder_Temp.ToString());
                

                //bed 온도
                WinApi.SetIni(strFileName, "Filament", "bedTemp", BedTemp.ToString());

                //Chamber 온도
                WinApi.SetIni(strFileName, "Filament", "chamber_Temp", Chamber_Temp.ToString());

                //필라멘트 Flow
                WinApi.SetIni(strFileName, "Filament", "filamentFlow", FilamentFlow.ToString());


                //필라멘트 직경
                WinApi.SetIni(strFileName, "Filament", "filamentDiameter", FilamentDiameter.ToString());

                //필라멘트 밀도
                WinApi.SetIni(strFileName, "Filament", "filamentDensity", FilamentDensity.ToString());

                #endregion

                #region EXTRUDER_BOTTOM_PART

                //채움률
                WinApi.SetIni(strFileName, "Infill", "infillRate", InfillRate.ToString());

                //윗며의 벽 횟수
                WinApi.SetIni(strFileName, "Infill", "upSkinCount", UpSkinCount.ToString());

                //하단 벽 횟수
                WinApi.SetIni(strFileName, "Infill", "downSkinCount", DownSkinCount.ToString());
                
                //겹침횟
                WinApi.SetIni(strFileName, "Infill", "infillOverlap", InfillOverlap.ToString());

                //리트렉션 활성
                WinApi.SetIni(strFileName, "Retraction", "retractionEnable", RetractionEnable.ToString());


                //리트렉션 Combing 활성
                WinApi.SetIni(strFileName, "Retraction", "enableCombing", EnableCombing.ToString());
                

                //리트렉션 Amount
                WinApi.SetIni(strFileName, "Retraction", "retractionAmount", RetractionAmount.ToString());

                //리트렉션 Minimal Distance
                WinApi.SetIni(strFileName, "Retraction", "retractionMinimalDistance", RetractionMinimalDistance.ToString());

                //리터랙션 전 압출
                WinApi.SetIni(strFileName, "Retraction", "minimalExtrusionBeforeRetraction", MinimalExtrusionBeforeRetraction.ToString());


                //리트렉션 Z 홉
                WinApi.SetIni(strFileName, "Retraction", "retractionZHop", RetractionZHop.ToString());


                //리트렉션 벽 활성
                WinApi.SetIni(strFileName, "Retraction", "retractionWallEnable", RetractionWallEnable.ToString());


                //레이어두께
                WinApi.SetIni(strFileName, "Quality", "layerThickness", LayerThickness.ToString());


                //두께 벽
                WinApi.SetIni(strFileName, "Quality", "wallThickness", WallThickness.ToString());


                //초기 레이어두께
                WinApi.SetIni(strFileName, "Quality", "initialLayerThickness", InitialLayerThickness.ToString());

                //물체 Sink
                WinApi.SetIni(strFileName, "Quality", "objectSink", ObjectSink.ToString());


                //나선모드 활성
                WinApi.SetIni(strFileName, "Quality", "spiralizeMode", SpiralizeMode.ToString());


                //고치기 1 활싱
                WinApi.SetIni(strFileName, "Quality", "fixHorrible_1", FixHorrible_1.ToString());


                //고치기 2 활성
                WinApi.SetIni(strFileName, "Quality", "fixHorrible_2", FixHorrible_2.ToString());


                //고치기 4 활성
                WinApi.SetIni(strFileName, "Quality", "fixHorrible_4", FixHorrible_4.ToString());


                //고치기 8 활성
                WinApi.SetIni(strFileName, "Quality", "fixHorrible_8", FixHorrible_8.ToString());


                //고치기 16 활성
                WinApi.SetIni(strFileName, "Quality", "fixHorrible_16", FixHorrible_16.ToString());
                


                //Raft 사용
                WinApi.SetIni(strFileName, "Raft", "raftUse", RaftUse.ToString());



                //Platfrom_adhesion
                WinApi.SetIni(strFileName, "Raft", "platfrom_adhesion", Platfrom_adhesion);



                //마진
                WinApi.SetIni(strFileName, "Raft", "raftMargin", RaftMargin.ToString());



                //라프 선 간격
                WinApi.SetIni(strFileName, "Raft", "raftLineSpacing", RaftLineSpacing.ToString());



                //라프 Base 속도
                WinApi.SetIni(strFileName, "Raft", "raftBaseSpeed", RaftBaseSpeed.ToString());



                //라프 기본 두께
                WinApi.SetIni(strFileName, "Raft", "raftBaseThickness", RaftBaseThickness.ToString());
                
                //라프 기본 두께1
                WinApi.SetIni(strFileName, "Raft", "raftPlaneThickness1", RaftPlaneThickness1.ToString());

                //라프 기본 두께2
                WinApi.SetIni(strFileName, "Raft", "raftPlaneThickness2", RaftPlaneThickness2.ToString());
                


                //라프 기본 선폭
                WinApi.SetIni(strFileName, "Raft", "raftBaseLinewidth", RaftBaseLinewidth.ToString());



                //라프 중간층두께
                WinApi.SetIni(strFileName, "Raft", "raftInterfaceThickness", RaftInterfaceThickness.ToString());



                //라프 중간 층선폭
                WinApi.SetIni(strFileName, "Raft", "raftInterfaceLinewidth", RaftInterfaceLinewidth.ToString());



                //라프 온도
                WinApi.SetIni(strFileName, "Raft", "raftTemp", RaftTemp.ToString());



                //Brim_line_count
                WinApi.SetIni(strFileName, "Raft", "brim_line_count", Brim_line_count.ToString());



                //SkirtLineCount
                WinApi.SetIni(strFileName, "Raft", "skirtLineCount", SkirtLineCount.ToString());



                //SkirtDistance
                WinApi.SetIni(strFileName, "Raft", "skirtDistance", SkirtDistance.ToString());



                //SkirtMinLength
                WinApi.SetIni(strFileName, "Raft", "skirtMinLength", SkirtMinLength.ToString());


                //AirGap
                WinApi.SetIni(strFileName, "Raft", "airGap", AirGap.ToString());                


                //서포트 사용
                WinApi.SetIni(strFileName, "Support", "supportUse", SupportUse.ToString());

                //서포트 레이어 사용
                WinApi.SetIni(strFileName, "Support", "supportLayerUse", SupportLayerUse.ToString());

                //서포트 타입
                WinApi.SetIni(strFileName, "Support", "supportType", SupportType);

                //서포트 구조
                WinApi.SetIni(strFileName, "Support", "supportStructure", SupportStructure);

                //서포트 익스트루더
                WinApi.SetIni(strFileName, "Support", "supportExtruder", SupportExtruder.ToString());

                //서포트 채움 비율
                WinApi.SetIni(strFileName, "Support", "supportFillRate", SupportFillRate.ToString());

                //지원 XY 거리
                WinApi.SetIni(strFileName, "Support", "supportXYDistance", SupportXYDistance.ToString());

                //지원 Z 거리
                WinApi.SetIni(strFileName, "Support", "supportZDistance", SupportZDistance.ToString());

                //Support angle                
                WinApi.SetIni(strFileName, "Support", "supportAngle", SupportAngle.ToString());

                #endregion

                #region SPEED_PART

                //인쇄 속도
                WinApi.SetIni(strFileName, "Speed", "printSpeed", PrintSpeed.ToString());


                //이동 속도
                WinApi.SetIni(strFileName, "Speed", "moveSpeed", MoveSpeed.ToString());


                //Inset0 속도
                WinApi.SetIni(strFileName, "Speed", "inset0Speed", Inset0Speed.ToString());

                //Inset정밀 속도
                WinApi.SetIni(strFileName, "Speed", "insetXSpeed", InsetXSpeed.ToString());


                //Iinitial Layer 속도
                WinApi.SetIni(strFileName, "Speed", "initialLayerSpeed", InitialLayerSpeed.ToString());


                //Infill 속도
                WinApi.SetIni(strFileName, "Speed", "infillSpeed", InfillSpeed.ToString());


                //리트랙 속도
                WinApi.SetIni(strFileName, "Speed", "retractionSpeed", RetractionSpeed.ToString());


                //가속도
                WinApi.SetIni(strFileName, "Speed", "acceleration", Acceleration.ToString());
                

                #endregion

                #region MACHINE_PART


                //인쇄 Area Width
                WinApi.SetIni(strFileName, "Machine", "printAreaWidth", PrintAreaWidth.ToString());

                //인쇄 Area Depth
                WinApi.SetIni(strFileName, "Machine", "printAreaDepth", PrintAreaDepth.ToString());

                //인쇄 Area 높이
                WinApi.SetIni(strFileName, "Machine", "printAreaHeight", PrintAreaHeight.ToString());

                //BedLeft
                WinApi.SetIni(strFileName, "Machine", "bedLeft", BedLeft.ToString());

                //BedFront
                WinApi.SetIni(strFileName, "Machine", "bedFront", BedFront.ToString());

                //ExtruderStep
                WinApi.SetIni(strFileName, "Machine", "extruderStep", ExtruderStep.ToString());

                //Printer모델
                WinApi.SetIni(strFileName, "Machine", "printerModel", CurrentPrintSetting.SelectedDevice);

                // The printer model just above comes from CurrentPrintSetting.SelectedDevice, the
                // name LoadSSFConfiguration compares against when deciding whether to switch
                // device; nozzle size follows it, matching the loader's order.
                WinApi.SetIni(strFileName, "Machine", "nozzleSize", NozzleSize.ToString());
                #endregion
                #region COOL_PART
                // Cool values go under [Cool] with the keys the loader reads, including the
                // lower-case fan_full_height.
                WinApi.SetIni(strFileName, "Cool", "enableCool", EnableCool.ToString()); // 쿨링설정


                //팬 Speed min
                WinApi.SetIni(strFileName, "Cool", "fanSpeedMin", FanSpeedMin.ToString());


                //팬 Speed max
                WinApi.SetIni(strFileName, "Cool", "fanSpeedMax", FanSpeedMax.ToString());


                //최소 팬 feedrate
                WinApi.SetIni(strFileName, "Cool", "minimalFanFeedrate", MinimalFanFeedrate.ToString());

                //Min 팬 계층 시간s
                WinApi.SetIni(strFileName, "Cool", "minimalFanLayerTime", MinimalFanLayerTime.ToString());


                //팬속도Threshol드
                WinApi.SetIni(strFileName, "Cool", "fanspeedThreshold", FanspeedThreshold.ToString());


                //쿨 헤드 리프트 설정
                WinApi.SetIni(strFileName, "Cool", "coolHeadLift", CoolHeadLift.ToString());

                //Fan 풀 의 높이
                WinApi.SetIni(strFileName, "Cool", "fan_full_height", Fan_full_height.ToString());

                // The quick setting is written last, under the QuickSetting key in [Etc] that the
                // loader checks first.
                WinApi.SetIni(strFileName, "Etc", "QuickSetting", QuickSetting);
                #endregion
            }
            catch (Exception e)
            {
                // Save errors are only logged; unlike the load path, no message box is shown and
                // the caller is not told.
                HyTrace.WriteLineError(e);
            }
        }
    }
}
