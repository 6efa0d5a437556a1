/*
 * Keeps one filament profile's slicing settings in memory and keeps them in step with an INI file.
 * Each persisted setter stores its value and, for a USER profile or while a preset is being
 * edited, writes that one key to m_strFilePath. The key goes in a section built from the current
 * type plus "Setting", while name, density and the machine list use a shared "Filament" section.
 * LoadFilamentProfile stores the path first, then reads each key through most setters and switches
 * m_type part way. Built-in and speed presets assign fields directly, and SaveFilamentProfile
 * writes the whole key set to a path it is given.
 */
using System;
using System.Collections.Generic;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.ThirdParty.Util;
using Cubicreator.UICore;

namespace Cubicreator.UICore
{
    /// <summary>
    /// 필라멘트 프로파일 클래스
    /// </summary>
    [Serializable()]
    public class FilamentProfile
    {
        /// <summary>
        /// Every persisted setter checks this flag before it checks the type. It starts false, so
        /// on a new object only m_type decides whether a setter writes to the file. Nothing in the
        /// presets or loaders changes it.
        /// </summary>
        private bool m_bEditPreset = false;
        /// <summary>
        /// Stays empty until the Name setter, a preset or a load assigns it. An empty name is not
        /// rejected anywhere here.
        /// </summary>
        private string m_strName = string.Empty;
        /// <summary>
        /// The presets assign 100 directly. LoadFilamentProfile also sets this field directly from
        /// the per-type "filamentFlow" key, so that load step never writes the key back.
        /// </summary>
        private float m_fFilamentFlow;
        /// <summary>
        /// Every setter reads this twice on each write: once to build the section name and once to
        /// test for USER. Until SettingType or a loader assigns it, it holds the enum's default
        /// value.
        /// </summary>
        private QuickSettingType m_type;
        private float m_fExtTemp;
        private float m_fBedTemp;
        private float m_fChamberTemp;
        private float m_fLayerThickness;
        private float m_fWallThickness;
        private float m_fInitialLayerThickness;
        private float m_fObjectSink;
        private bool m_bSpiralizeMode;
        private bool m_bSupportLayerUse;
        /// <summary>
        /// Starts as an empty list, so MachineList is never null on a new object. Loads and presets
        /// replace it with a new list instead of clearing it, so a list taken from the getter
        /// earlier keeps its old contents.
        /// </summary>
        private List<string> m_strMachineList = new List<string>();
        private float m_fFilamentDensity;
        /// <summary>
        /// An unsigned count that bounds the one-based Machine key loops in both loaders. It is
        /// kept separate from the list and is not derived from MachineList.Count.
        /// </summary>
        private uint m_nSupportedMachineCount;
        /// <summary>
        /// An empty path here means any setter that writes back before a load or a FilePath
        /// assignment passes an empty path to SetIni. CreateDefaultFilamentProfile resets it to
        /// empty again.
        /// </summary>
        private string m_strFilePath = string.Empty;
        private bool m_bUseRaft;
        /// <summary>
        /// A free-form string with no enum behind it. The presets store "Raft". A load replaces it
        /// with whatever text the key holds, including empty text.
        /// </summary>
        private string m_strPlatfromAdhesion = string.Empty;
        private float m_fRaftMargin;
        private float m_fRaftLineSpacing;
        private float m_fRaftBaseSpeed;
        private float m_fRaftBaseThickness;
        private float m_fRaftBaseLineWidth;
        /// <summary>
        /// These two are the only numeric fields with non-zero initialisers. Every built-in preset
        /// assigns the same 0.1 and 0.2 again, so a preset does not change them from a fresh
        /// object's values.
        /// </summary>
        private float m_fRaftPlaneThickness1 = 0.1f;
        private float m_fRaftPlaneThickness2 = 0.2f;
        private float m_fRaftInterfaceThickness;
        private float m_fRaftInterfaceLinewidth;
        private int m_nBrimLineCount;
        private int m_nSkirtLineCount;
        private float m_fSkirtDistance;
        private float m_fSkirtMinLength;
        private float m_fAirGap;
        private float m_fRaftTemp;
        private bool m_bUseSupport;
        /// <summary>
        /// Despite the name, this value goes to the INI key "supportType". The presets set
        /// "Everywhere".
        /// </summary>
        private string m_strSupportRageType = string.Empty;
        private string m_strSupportType = string.Empty;
        private string m_strSupportExtruder = string.Empty;
        private int m_nSupportFillRate;
        private float m_fSupportXYDistance;
        private float m_fSupportZDistance;
        private float m_fSupportAngle;
        private int m_nInfillRate;
        private int m_nUpSkinCount;
        private int m_nDownSkinCount;
        private int m_nInfillOverlap;
        /// <summary>
        /// Starts true, but the loader reads any text other than "true" as false. A load from a
        /// file without "retractionEnable" therefore turns retraction off.
        /// </summary>
        private bool m_bRetractionEnable = true;
        /// <summary>
        /// Starts true like retraction. The same load rule applies: a missing "enableCombing" key
        /// clears it.
        /// </summary>
        private bool m_bEnableCombing = true;
        private bool m_bRetractionWallEnable;
        private float m_fRetractionAmount;
        private float m_fRetractionMinimumDistance;
        private float m_fMinimumExtrusionBeforeRetraction;
        private float m_fRetractionZHop;
        private float m_fPrintSpeed;
        private float m_fMoveSpeed;
        private float m_fInsetXSpeed;
        private float m_fInset0Speed;
        private float m_fInitialLayerSpeed;
        private float m_fInfillSpeed;
        private float m_fRetractionSpeed;
        /// <summary>
        /// The initial true survives only until a load runs. The loader sets it from
        /// "fillSmallHole" and treats an absent key as false.
        /// </summary>
        private bool m_bFillSmallHole = true;
        private bool m_bCombineThinWall;
        private bool m_bUnionAll;
        private bool m_bExtensive;
        private bool m_bKeepOpenPolygon;
        /// <summary>
        /// Starts true. It is persisted under "enableCool", and a load without that key resets it
        /// to false.
        /// </summary>
        private bool m_bEnableCooling = true;
        private bool m_bCoolHeadLift;
        /// <summary>
        /// Fan speeds are whole numbers. The presets use 50 and 100 for ABS and PLA, and 100 and
        /// 100 for TPU.
        /// </summary>
        private int m_nFanSpeedMin;
        private int m_nFanSpeedMax;
        private float m_fMinimumFanFeedRate;
        private float m_fMinimumFanLayerTime;
        private float m_fFanFullHeight;
        /// <summary>
        /// Stored under the key spelled "fanspeedThreshold". Every built-in preset uses 80.
        /// </summary>
        private int m_nFanSpeedThreshold;

        /// <summary>
        /// 프로파일 Name Property
        /// </summary>
        public string Name
        {
            // After a load this holds the trimmed text of "name" from the Filament section. The
            // value is taken without parsing, so empty text is accepted.
            get
            {
                return m_strName;
            }
            set
            {
                // The field changes before any file access. If SetIni throws, the caller sees the
                // exception, but the in-memory name is already the new one.
                m_strName = value;
                // Write-back rule shared by every persisted setter: when not editing a preset,
                // only a USER profile is written to its file. When a preset is being edited, the
                // value is written whatever the type. The in-memory value is updated in both
                // cases.
                if (!m_bEditPreset)
                {
                    // Name is stored in the shared "Filament" section, not in the per-type
                    // section.
                    if (m_type == QuickSettingType.USER)
                        WinApi.SetIni(m_strFilePath, "Filament", "name", m_strName);
                }
                else
                    WinApi.SetIni(m_strFilePath, "Filament", "name", m_strName);
            }
        }

        /// <summary>
        /// 프로파일 FilamentFlow Property
        /// </summary>
        public float FilamentFlow
        {
            // Read by SaveFilamentProfile for the per-type section, so saving as another type
            // copies this value into that type's section.
            get
            {
                return m_fFilamentFlow;
            }
            set
            {
                // LoadTemperatureSettingOnly assigns flow through this setter, while
                // LoadFilamentProfile bypasses it. Only the temperature-only load can rewrite
                // "filamentFlow" during a load.
                m_fFilamentFlow = value;
                // Flow is stored per type, unlike density and name, so each quick-setting section
                // keeps its own flow value.
                string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                // The section string is built before the write-back test, so it is formatted even
                // when no write follows. Most setters below build it only inside the branches that
                // write.
                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                        WinApi.SetIni(m_strFilePath, strIdentifier, "filamentFlow", m_fFilamentFlow.ToString());
                }
                else
                    WinApi.SetIni(m_strFilePath, strIdentifier, "filamentFlow", m_fFilamentFlow.ToString());
            }
        }

        /// <summary>
        /// 프로파일 FilamentDensity Property
        /// </summary>
        public float FilamentDensity
        {
            // The built-in presets give 1.04 for ABS and 1.25 for both PLA and TPU.
            get
            {
                return m_fFilamentDensity;
            }
            set
            {
                // Density sits in the shared "Filament" section, so it is one value for all types.
                m_fFilamentDensity = value;
                // Both loaders assign density through this setter, so when write-back applies, a
                // load rewrites "filamentDensity" in the shared section with the parsed value.
                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                        WinApi.SetIni(m_strFilePath, "Filament", "filamentDensity", m_fFilamentDensity.ToString());
                }
                else
                    WinApi.SetIni(m_strFilePath, "Filament", "filamentDensity", m_fFilamentDensity.ToString());
            }
        }

        /// <summary>
        /// 프로파일 SupportedMachineCount Property
        /// </summary>
        public uint SupportedMachineCount
        {
            // This is an inclusive upper bound on one-based keys. A count of 3 reads Machine1,
            // Machine2 and Machine3, and a count of 0 reads none, leaving MachineList empty.
            get
            {
                return m_nSupportedMachineCount;
            }
            set
            {
                // This value is not persisted on its own. It is written only by
                // SaveFilamentProfile as "available_Machine", and it bounds the Machine key loop
                // when loading.
                m_nSupportedMachineCount = value;
            }
        }

        /// <summary>
        /// 프로파일 MachineList Property
        /// </summary>
        public List<string> MachineList
        {
            // The live list is returned, not a copy. Adding to it changes what SaveFilamentProfile
            // writes, but SupportedMachineCount does not change with it.
            get
            {
                return m_strMachineList;
            }
            set
            {
                // The list is replaced by reference and is not written to the file here.
                // SaveFilamentProfile writes one key per entry.
                m_strMachineList = value;
            }
        }

        /// <summary>
        /// 프로파일 디렉토리 경로 Property
        /// </summary>
        public string FilePath
        {
            // Holds the path from the last full or temperature-only load, from a FilePath
            // assignment, or the empty string left by a preset. SaveFilamentProfile uses its own
            // argument and leaves this alone.
            get
            {
                return m_strFilePath;
            }
            set
            {
                // Setting the path does not reload anything. It only changes where later setter
                // write-backs go.
                m_strFilePath = value;
            }
        }

        /// <summary>
        /// 프로파일 Type Property
        /// </summary>
        public QuickSettingType SettingType
        {
            // LoadSpeedSettingOnly does not change this value, so after it reads another type's
            // section, its writes still go to the section of the type returned here.
            get
            {
                return m_type;
            }
            set
            {
                // The type selects the INI section used by the setters and decides whether they
                // write back. Changing it redirects later writes to another section.
                m_type = value;
            }
        }

        /// <summary>
        /// 프로파일 ExtTemp Property
        /// </summary>
        public float ExtTemp
        {
            // The presets give 240 for ABS, 210 for PLA and 220 for TPU. The full load reads this
            // before raftTemp so that an empty raftTemp can copy it.
            get
            {
                return m_fExtTemp;
            }
            set
            {
                m_fExtTemp = value;
                // For a profile that is neither USER nor in preset editing, no section string is
                // formatted and SetIni is not called. Only the field changes.
                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        // The section is rebuilt from the current type on every write, so a value
                        // set after the type changes goes to the new section.
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "Extruder_Temp", m_fExtTemp.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "Extruder_Temp", m_fExtTemp.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 BedTemp Property
        /// </summary>
        public float BedTemp
        {
            // Stored under the per-type key "bedTemp". The presets use 115 for ABS, 65 for PLA and
            // 70 for TPU.
            get
            {
                return m_fBedTemp;
            }
            set
            {
                m_fBedTemp = value;

                // Both the full load and the temperature-only load come through here. When the
                // parse fails, this setter is skipped and the earlier bed temperature stays.
                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "bedTemp", m_fBedTemp.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "bedTemp", m_fBedTemp.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 ChamberTemp Property
        /// </summary>
        public float ChamberTemp
        {
            // Stored under "chamber_Temp", with an underscore and a capital T. The presets use 50
            // for ABS and 40 for PLA and TPU.
            get
            {
                return m_fChamberTemp;
            }
            set
            {
                // The field is assigned unconditionally before the write-back test, so the getter
                // reflects the new value even when nothing is written.
                m_fChamberTemp = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "chamber_Temp", m_fChamberTemp.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "chamber_Temp", m_fChamberTemp.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 LayerThickness Property
        /// </summary>
        public float LayerThickness
        {
            // Every built-in preset uses 0.2. Neither narrower loader touches this value, so only
            // a full load, a preset or a direct set changes it.
            get
            {
                return m_fLayerThickness;
            }
            set
            {
                m_fLayerThickness = value;

                // Parsed with the float overload of HyConvert.TryParse. Text that does not parse
                // leaves the previous thickness in place.
                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "layerThickness", m_fLayerThickness.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "layerThickness", m_fLayerThickness.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 WallThickness Property
        /// </summary>
        public float WallThickness
        {
            // Stored under "wallThickness". Every built-in preset uses 0.8.
            get
            {
                return m_fWallThickness;
            }
            set
            {
                m_fWallThickness = value;

                // Like the other numeric settings, this value is written back with ToString() when
                // write-back applies, so the file holds the float's default text form.
                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "wallThickness", m_fWallThickness.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "wallThickness", m_fWallThickness.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 InitialLayerThickness Property
        /// </summary>
        public float InitialLayerThickness
        {
            // Stored under "initialLayerThickness". The presets give it the same 0.2 as the normal
            // layer thickness, but the two are separate keys and fields.
            get
            {
                return m_fInitialLayerThickness;
            }
            set
            {
                m_fInitialLayerThickness = value;

                // Only the full load and this setter change it. SetSpeedSetting and both narrower
                // loaders leave it alone.
                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "initialLayerThickness", m_fInitialLayerThickness.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "initialLayerThickness", m_fInitialLayerThickness.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 ObjectSink Property
        /// </summary>
        public float ObjectSink
        {
            // The presets write 0 straight to the field, which skips the change test, the global
            // sink value and the stage removal in this setter.
            get
            {
                return m_fObjectSink;
            }
            set
            {
                // The change is detected before the field is overwritten. Setting the same value
                // again does not remove the stage or show the message.
                bool valueChange = (m_fObjectSink == value) ? false : true;

                // The value is compared with the old field before it is overwritten. With an old
                // value of 0, setting 0.5 gives valueChange true, and setting 0.5 again gives
                // false. Exact float equality is used.
                m_fObjectSink = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "objectSink", m_fObjectSink.ToString());
                        // The global sink value is updated only for USER profiles outside preset
                        // editing. Preset edits write the file but leave the model setting alone.
                        Hy3DPrintModel.SinkObjectValue = value;
                        // The global sink value above is set even when valueChange is false. Only
                        // the stage removal and the message depend on the change.
                        if (valueChange == true)
                        {
                            // A changed sink value invalidates the placed stage, so the stage is
                            // removed even when no stage exists. The message only appears when
                            // there was a current stage.
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_STAGE_REMOVE, null);
                            // The stage is checked after the remove command has been sent, so this
                            // test sees whatever the stage manager reports once that command has
                            // been handled.
                            if (HyStageManager.GetInstance().CurrentStage != null)
                            {
                                // The message text is looked up by key through the language
                                // manager, so the shown wording follows the current language.
                                string message = HyLanguageManager.GetInstance().GetText("PEDESTAL_REMOVED_CAUSE_OF_SINK_OBJECT");
                                // The information message is shown at the top left for 3000,
                                // passed as a duration.
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MESSAGE_INFORMATION, new object[] { message, DisplayLocation.LEFT_TOP, 3000 });
                            }
                        }
                    }
                }
                else
                {
                    // Preset editing persists the sink value but has no effect on the scene.
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "objectSink", m_fObjectSink.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 SpiralizeMode Property
        /// </summary>
        public bool SpiralizeMode
        {
            get
            {
                return m_bSpiralizeMode;
            }
            // bool.ToString() writes "True" or "False". The loader lowercases before comparing
            // with "true", so a saved "True" reads back as set.
            set
            {
                // Every preset sets this false. It is one of the flags that a load clears when its
                // key is missing.
                m_bSpiralizeMode = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "spiralizeMode", m_bSpiralizeMode.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "spiralizeMode", m_bSpiralizeMode.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 SupportLayerUse Property
        /// </summary>
        public bool SupportLayerUse
        {
            get
            {
                return m_bSupportLayerUse;
            }
            // The full load assigns the field directly and bypasses this setter, but callers that
            // set it still trigger the normal write-back.
            set
            {
                // Every built-in preset leaves this true after its second assignment. It is saved
                // under "supportLayerUse" through the getter.
                m_bSupportLayerUse = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "supportLayerUse", m_bSupportLayerUse.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "supportLayerUse", m_bSupportLayerUse.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 UseRaft Property
        /// </summary>
        public bool UseRaft
        {
            get
            {
                return m_bUseRaft;
            }
            // The key is "raftUse", not "useRaft". The presets keep it false while
            // PlatfromAdhesion is "Raft", since the two are independent fields.
            set
            {
                // Read as a boolean by lowercase comparison with "true". A missing key loads as
                // false.
                m_bUseRaft = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "raftUse", m_bUseRaft.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "raftUse", m_bUseRaft.ToString());
                }
            }
        }

        /// <summary>
        /// This property has no summary. It is a plain string stored under the key
        /// "platfrom_adhesion" in the per-type section.
        /// </summary>
        public string PlatfromAdhesion
        {
            get
            {
                return m_strPlatfromAdhesion;
            }
            set
            {
                // No check limits the text to known adhesion names. Whatever the caller or the
                // file supplies is kept and written back unchanged.
                m_strPlatfromAdhesion = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        // The key name "platfrom_adhesion" is spelled the same way in the loader
                        // and in SaveFilamentProfile. Renaming it in one place only would lose the
                        // setting in existing files.
                        WinApi.SetIni(m_strFilePath, strIdentifier, "platfrom_adhesion", m_strPlatfromAdhesion.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "platfrom_adhesion", m_strPlatfromAdhesion.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 RaftMargin Property
        /// </summary>
        public float RaftMargin
        {
            get
            {
                return m_fRaftMargin;
            }
            // Stored under "raftMargin". Every built-in preset uses 5.
            set
            {
                // Not part of any narrower loader. Only a full load, a preset or a direct set
                // replaces it.
                m_fRaftMargin = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "raftMargin", m_fRaftMargin.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "raftMargin", m_fRaftMargin.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 RaftLineSpacing Property
        /// </summary>
        public float RaftLineSpacing
        {
            get
            {
                return m_fRaftLineSpacing;
            }
            // Stored under "raftLineSpacing". Every built-in preset uses 7.
            set
            {
                m_fRaftLineSpacing = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "raftLineSpacing", m_fRaftLineSpacing.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "raftLineSpacing", m_fRaftLineSpacing.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 RaftBaseSpeed Property
        /// </summary>
        public float RaftBaseSpeed
        {
            get
            {
                return m_fRaftBaseSpeed;
            }
            // Every built-in preset uses 40. SetSpeedSetting and LoadSpeedSettingOnly do not touch
            // it, because it is not one of their speed keys.
            set
            {
                // Numeric write-back uses the same per-type section as the other raft settings.
                m_fRaftBaseSpeed = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "raftBaseSpeed", m_fRaftBaseSpeed.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "raftBaseSpeed", m_fRaftBaseSpeed.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 RaftBaseThickness Property
        /// </summary>
        public float RaftBaseThickness
        {
            get
            {
                return m_fRaftBaseThickness;
            }
            // Stored under "raftBaseThickness". Every built-in preset uses 0.5.
            set
            {
                m_fRaftBaseThickness = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "raftBaseThickness", m_fRaftBaseThickness.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "raftBaseThickness", m_fRaftBaseThickness.ToString());
                }
            }
        }

        /// <summary>
        /// The field defaults to 0.1 before any load. The key is capitalised unlike its neighbours,
        /// and the loader uses the same spelling.
        /// </summary>
        public float RaftPlaneThickness1
        {
            get
            {
                return m_fRaftPlaneThickness1;
            }
            // The full load reads this key after "raftBaseThickness" and before
            // "raftBaseLinewidth", in the same order SaveFilamentProfile writes it.
            set
            {
                m_fRaftPlaneThickness1 = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "RaftPlaneThickness1", m_fRaftPlaneThickness1.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "RaftPlaneThickness1", m_fRaftPlaneThickness1.ToString());
                }
            }
        }

        /// <summary>
        /// The field defaults to 0.2 before any load. Its key casing matches the loader.
        /// </summary>
        public float RaftPlaneThickness2
        {
            get
            {
                return m_fRaftPlaneThickness2;
            }
            // Written under "RaftPlaneThickness2" by this setter, by SaveFilamentProfile and by
            // the loader alike, so all three use the same capitalised key.
            set
            {
                m_fRaftPlaneThickness2 = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "RaftPlaneThickness2", m_fRaftPlaneThickness2.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "RaftPlaneThickness2", m_fRaftPlaneThickness2.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 RaftBaseLineWidth Property
        /// </summary>
        public float RaftBaseLineWidth
        {
            get
            {
                return m_fRaftBaseLineWidth;
            }
            // Every built-in preset uses 0.7.
            set
            {
                m_fRaftBaseLineWidth = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        // The INI key spells "Linewidth" with a lowercase w, while the property
                        // uses LineWidth. The loader and SaveFilamentProfile use the key as
                        // written here.
                        WinApi.SetIni(m_strFilePath, strIdentifier, "raftBaseLinewidth", m_fRaftBaseLineWidth.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "raftBaseLinewidth", m_fRaftBaseLineWidth.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 RaftInterfaceThickness Property
        /// </summary>
        public float RaftInterfaceThickness
        {
            get
            {
                return m_fRaftInterfaceThickness;
            }
            // Stored under "raftInterfaceThickness". Every built-in preset uses 0.3.
            set
            {
                m_fRaftInterfaceThickness = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "raftInterfaceThickness", m_fRaftInterfaceThickness.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "raftInterfaceThickness", m_fRaftInterfaceThickness.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 RaftInterfaceLinewidth Property
        /// </summary>
        public float RaftInterfaceLinewidth
        {
            get
            {
                return m_fRaftInterfaceLinewidth;
            }
            // Here the key "raftInterfaceLinewidth" matches the property name apart from the first
            // letter. Every preset uses 0.3.
            set
            {
                m_fRaftInterfaceLinewidth = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "raftInterfaceLinewidth", m_fRaftInterfaceLinewidth.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "raftInterfaceLinewidth", m_fRaftInterfaceLinewidth.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 RaftTemp Property
        /// </summary>
        public float RaftTemp
        {
            get
            {
                return m_fRaftTemp;
            }
            // The presets use 240 for ABS, 210 for PLA and 230 for TPU. In the temperature-only
            // load an empty key leaves the old value: a profile holding 240 stays at 240 even if
            // ExtTemp was just reloaded as 210.
            set
            {
                // This is the only setting whose full load has a fallback to another field, so its
                // value can come from ExtTemp rather than from its own key.
                m_fRaftTemp = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "raftTemp", m_fRaftTemp.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "raftTemp", m_fRaftTemp.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 BrimLineCount Property
        /// </summary>
        public int BrimLineCount
        {
            get
            {
                return m_nBrimLineCount;
            }
            // Stored with underscores as "brim_line_count" and parsed with the int overload. Every
            // preset uses 20.
            set
            {
                m_nBrimLineCount = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "brim_line_count", m_nBrimLineCount.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "brim_line_count", m_nBrimLineCount.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 SkirtLineCount Property
        /// </summary>
        public int SkirtLineCount
        {
            get
            {
                return m_nSkirtLineCount;
            }
            // Stored under "skirtLineCount" as an int. Every built-in preset uses 1.
            set
            {
                m_nSkirtLineCount = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "skirtLineCount", m_nSkirtLineCount.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "skirtLineCount", m_nSkirtLineCount.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 SkirtDistance Property
        /// </summary>
        public float SkirtDistance
        {
            get
            {
                return m_fSkirtDistance;
            }
            // Stored under "skirtDistance". Every built-in preset uses 3.
            set
            {
                m_fSkirtDistance = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "skirtDistance", m_fSkirtDistance.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "skirtDistance", m_fSkirtDistance.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 SkirtMinLength Property
        /// </summary>
        public float SkirtMinLength
        {
            get
            {
                return m_fSkirtMinLength;
            }
            // Stored under "skirtMinLength". Every built-in preset uses 150.
            set
            {
                m_fSkirtMinLength = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "skirtMinLength", m_fSkirtMinLength.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "skirtMinLength", m_fSkirtMinLength.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 AirGap Property
        /// </summary>
        public float AirGap
        {
            get
            {
                return m_fAirGap;
            }
            // No built-in preset assigns this value, so CreateDefaultFilamentProfile leaves
            // whatever the object held before, which is 0 on a new object.
            set
            {
                // The full load reads "airGap" after the skirt keys. A parse failure keeps the
                // earlier value.
                m_fAirGap = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "airGap", m_fAirGap.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "airGap", m_fAirGap.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 UseSupport Property
        /// </summary>
        public bool UseSupport
        {
            get
            {
                return m_bUseSupport;
            }
            // Every built-in preset sets this false while still filling in the support type,
            // structure and distances, so those values are stored even when support is off.
            set
            {
                // Read by lowercase comparison with "true". Any other text, including an empty
                // key, disables support on load.
                m_bUseSupport = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "supportUse", m_bUseSupport.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "supportUse", m_bUseSupport.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 SupportRageType Property
        /// </summary>
        public string SupportRageType
        {
            // The presets use "Everywhere". Unlike PlatfromAdhesion, the string is passed to
            // SetIni without a ToString() call.
            get
            {
                return m_strSupportRageType;
            }
            set
            {
                m_strSupportRageType = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        // Stored under "supportType" even though the property is SupportRageType.
                        // See the matching mapping in the loader.
                        WinApi.SetIni(m_strFilePath, strIdentifier, "supportType", m_strSupportRageType);
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "supportType", m_strSupportRageType);
                }
            }
        }

        /// <summary>
        /// 프로파일 SupportType Property
        /// </summary>
        public string SupportType
        {
            get
            {
                return m_strSupportType;
            }
            // The presets use "Connect Line". A load replaces it with the trimmed text of
            // "supportStructure", even when that text is empty.
            set
            {
                m_strSupportType = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        // SupportType is stored under "supportStructure".
                        WinApi.SetIni(m_strFilePath, strIdentifier, "supportStructure", m_strSupportType);
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "supportStructure", m_strSupportType);
                }
            }
        }

        /// <summary>
        /// 프로파일 SupportExtruder Property
        /// </summary>
        public string SupportExtruder
        {
            get
            {
                return m_strSupportExtruder;
            }
            // The presets use "Left Extruder". It is kept as a free string with no link to any
            // extruder count.
            set
            {
                m_strSupportExtruder = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "supportExtruder", m_strSupportExtruder);
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "supportExtruder", m_strSupportExtruder);
                }
            }
        }

        /// <summary>
        /// 프로파일 SupportFillRate Property
        /// </summary>
        public int SupportFillRate
        {
            get
            {
                return m_nSupportFillRate;
            }
            // Stored under "supportFillRate" as an int. Every built-in preset uses 15.
            set
            {
                m_nSupportFillRate = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "supportFillRate", m_nSupportFillRate.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "supportFillRate", m_nSupportFillRate.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 SupportXYDistance Property
        /// </summary>
        public float SupportXYDistance
        {
            get
            {
                return m_fSupportXYDistance;
            }
            // Stored under "supportXYDistance". Every built-in preset uses 0.7.
            set
            {
                m_fSupportXYDistance = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "supportXYDistance", m_fSupportXYDistance.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "supportXYDistance", m_fSupportXYDistance.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 SupportZDistance Property
        /// </summary>
        public float SupportZDistance
        {
            get
            {
                return m_fSupportZDistance;
            }
            // Stored under "supportZDistance". Every built-in preset uses 0.15.
            set
            {
                m_fSupportZDistance = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "supportZDistance", m_fSupportZDistance.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "supportZDistance", m_fSupportZDistance.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 SupportAngle Property
        /// </summary>
        public float SupportAngle
        {
            get
            {
                return m_fSupportAngle;
            }
            // Stored under "supportAngle" as a float. Every built-in preset uses 60.
            set
            {
                m_fSupportAngle = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "supportAngle", m_fSupportAngle.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "supportAngle", m_fSupportAngle.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 InfillRate Property
        /// </summary>
        public int InfillRate
        {
            get
            {
                return m_nInfillRate;
            }
            // Stored under "infillRate" as an int. Every built-in preset uses 10.
            set
            {
                m_nInfillRate = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "infillRate", m_nInfillRate.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "infillRate", m_nInfillRate.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 UpSkinCount Property
        /// </summary>
        public int UpSkinCount
        {
            get
            {
                return m_nUpSkinCount;
            }
            // Stored under "upSkinCount". Every built-in preset uses 6.
            set
            {
                m_nUpSkinCount = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "upSkinCount", m_nUpSkinCount.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "upSkinCount", m_nUpSkinCount.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 DownSkinCount Property
        /// </summary>
        public int DownSkinCount
        {
            get
            {
                return m_nDownSkinCount;
            }
            // Stored under "downSkinCount". Every built-in preset uses 3, half the up-skin count.
            set
            {
                m_nDownSkinCount = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "downSkinCount", m_nDownSkinCount.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "downSkinCount", m_nDownSkinCount.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 InfillOverlap Property
        /// </summary>
        public int InfillOverlap
        {
            get
            {
                return m_nInfillOverlap;
            }
            // Stored under "infillOverlap" as an int. Every built-in preset uses 15.
            set
            {
                m_nInfillOverlap = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "infillOverlap", m_nInfillOverlap.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "infillOverlap", m_nInfillOverlap.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 RetractionEnable Property
        /// </summary>
        public bool RetractionEnable
        {
            get
            {
                return m_bRetractionEnable;
            }
            // The field starts true and every preset sets it true. A load from a file that lacks
            // "retractionEnable" still turns it off.
            set
            {
                m_bRetractionEnable = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "retractionEnable", m_bRetractionEnable.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "retractionEnable", m_bRetractionEnable.ToString());
                }
            }
        }

        /// <summary>
        /// This property has no summary. It persists under "enableCombing" with the same write-back
        /// rule as its neighbours.
        /// </summary>
        public bool EnableCombing
        {
            get
            {
                return m_bEnableCombing;
            }
            set
            {
                m_bEnableCombing = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "enableCombing", m_bEnableCombing.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "enableCombing", m_bEnableCombing.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 RetractionWallEnable Property
        /// </summary>
        public bool RetractionWallEnable
        {
            get
            {
                return m_bRetractionWallEnable;
            }
            // Every built-in preset sets this false. It is read by lowercase comparison like the
            // other flags.
            set
            {
                m_bRetractionWallEnable = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "retractionWallEnable", m_bRetractionWallEnable.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "retractionWallEnable", m_bRetractionWallEnable.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 RetractionAmount Property
        /// </summary>
        public float RetractionAmount
        {
            get
            {
                return m_fRetractionAmount;
            }
            // Stored under "retractionAmount". Every built-in preset uses 1.5.
            set
            {
                m_fRetractionAmount = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "retractionAmount", m_fRetractionAmount.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "retractionAmount", m_fRetractionAmount.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 RetractionMinimumDistance Property
        /// </summary>
        public float RetractionMinimumDistance
        {
            get
            {
                return m_fRetractionMinimumDistance;
            }
            // Every built-in preset uses 1. A load reads the "Minimal" key named in the setter.
            set
            {
                m_fRetractionMinimumDistance = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        // The key says "Minimal" while the property says Minimum. The loader and
                        // SaveFilamentProfile use the same key.
                        WinApi.SetIni(m_strFilePath, strIdentifier, "retractionMinimalDistance", m_fRetractionMinimumDistance.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "retractionMinimalDistance", m_fRetractionMinimumDistance.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 MinimumExtrusionBeforeRetraction Property
        /// </summary>
        public float MinimumExtrusionBeforeRetraction
        {
            get
            {
                return m_fMinimumExtrusionBeforeRetraction;
            }
            // Stored under "minimalExtrusionBeforeRetraction", again "minimal" where the property
            // says Minimum. Every preset uses 0.01.
            set
            {
                m_fMinimumExtrusionBeforeRetraction = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "minimalExtrusionBeforeRetraction", m_fMinimumExtrusionBeforeRetraction.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "minimalExtrusionBeforeRetraction", m_fMinimumExtrusionBeforeRetraction.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 RetractionZHop Property
        /// </summary>
        public float RetractionZHop
        {
            get
            {
                return m_fRetractionZHop;
            }
            // Stored under "retractionZHop". Every built-in preset uses 0.
            set
            {
                m_fRetractionZHop = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "retractionZHop", m_fRetractionZHop.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "retractionZHop", m_fRetractionZHop.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 PrintSpeed Property
        /// </summary>
        public float PrintSpeed
        {
            get
            {
                return m_fPrintSpeed;
            }
            // This is one of the six speeds that SetSpeedSetting overwrites directly, with no
            // write-back. Assigning through this property does write back. The presets use 100 for
            // ABS and PLA and 50 for TPU.
            set
            {
                m_fPrintSpeed = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "printSpeed", m_fPrintSpeed.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "printSpeed", m_fPrintSpeed.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 MoveSpeed Property
        /// </summary>
        public float MoveSpeed
        {
            get
            {
                return m_fMoveSpeed;
            }
            // SetSpeedSetting gives 100 for STANDARD and NONE, 200 for SPEED and 50 for QUALITY,
            // the same numbers it gives PrintSpeed.
            set
            {
                m_fMoveSpeed = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "moveSpeed", m_fMoveSpeed.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "moveSpeed", m_fMoveSpeed.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 InsetXSpeed Property
        /// </summary>
        public float InsetXSpeed
        {
            get
            {
                return m_fInsetXSpeed;
            }
            // Stored under "insetXSpeed". SetSpeedSetting gives 80, 150 or 50 depending on the
            // preset.
            set
            {
                m_fInsetXSpeed = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "insetXSpeed", m_fInsetXSpeed.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "insetXSpeed", m_fInsetXSpeed.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 Inset0Speed Property
        /// </summary>
        public float Inset0Speed
        {
            get
            {
                return m_fInset0Speed;
            }
            // SetSpeedSetting assigns 30 in every branch, so applying a speed preset to a TPU
            // profile raises this from its built-in 20 to 30.
            set
            {
                m_fInset0Speed = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "inset0Speed", m_fInset0Speed.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "inset0Speed", m_fInset0Speed.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 InitialLayerSpeed Property
        /// </summary>
        public float InitialLayerSpeed
        {
            get
            {
                return m_fInitialLayerSpeed;
            }
            // Every built-in preset and every SetSpeedSetting branch uses 20, so only a load or a
            // direct set gives it another value.
            set
            {
                m_fInitialLayerSpeed = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "initialLayerSpeed", m_fInitialLayerSpeed.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "initialLayerSpeed", m_fInitialLayerSpeed.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 InfillSpeed Property
        /// </summary>
        public float InfillSpeed
        {
            get
            {
                return m_fInfillSpeed;
            }
            // Stored under "infillSpeed". SetSpeedSetting uses the same numbers as InsetXSpeed:
            // 80, 150 or 50.
            set
            {
                m_fInfillSpeed = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "infillSpeed", m_fInfillSpeed.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "infillSpeed", m_fInfillSpeed.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 RetractionSpeed Property
        /// </summary>
        public float RetractionSpeed
        {
            get
            {
                return m_fRetractionSpeed;
            }
            // Every built-in preset uses 40. LoadSpeedSettingOnly reloads it, but SetSpeedSetting
            // does not change it.
            set
            {
                m_fRetractionSpeed = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "retractionSpeed", m_fRetractionSpeed.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "retractionSpeed", m_fRetractionSpeed.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 FillSmallHole Property
        /// </summary>
        public bool FillSmallHole
        {
            get
            {
                return m_bFillSmallHole;
            }
            // The field starts true and every preset sets it true. A load with the key absent sets
            // it false.
            set
            {
                m_bFillSmallHole = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "fillSmallHole", m_bFillSmallHole.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "fillSmallHole", m_bFillSmallHole.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 CombineThinWall Property
        /// </summary>
        public bool CombineThinWall
        {
            get
            {
                return m_bCombineThinWall;
            }
            // This setter writes "combineThinWall", while SaveFilamentProfile writes
            // "CombineThinWall". Every preset sets it false.
            set
            {
                m_bCombineThinWall = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "combineThinWall", m_bCombineThinWall.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "combineThinWall", m_bCombineThinWall.ToString());
                }
            }
        }

        /// <summary>
        /// This property has no summary. The setter writes "unionAll" and the save writes
        /// "UnionAll". Every preset sets it false.
        /// </summary>
        public bool UnionAll
        {
            get
            {
                return m_bUnionAll;
            }
            set
            {
                m_bUnionAll = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "unionAll", m_bUnionAll.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "unionAll", m_bUnionAll.ToString());
                }
            }
        }
        /// <summary>
        /// Persisted under "extensive" by this setter and under "Extensive" by the save. Every
        /// preset sets it false.
        /// </summary>
        public bool Extensive
        {
            get
            {
                return m_bExtensive;
            }
            set
            {
                m_bExtensive = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "extensive", m_bExtensive.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "extensive", m_bExtensive.ToString());
                }
            }
        }
        /// <summary>
        /// Persisted under "keepOpenPolygon" here and under "KeepOpenPolygon" by the save. Every
        /// preset sets it false.
        /// </summary>
        public bool KeepOpenPolygon
        {
            get
            {
                return m_bKeepOpenPolygon;
            }
            set
            {
                m_bKeepOpenPolygon = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "keepOpenPolygon", m_bKeepOpenPolygon.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "keepOpenPolygon", m_bKeepOpenPolygon.ToString());
                }
            }
        }
        /// <summary>
        /// The field starts true and every preset sets it true. The property name and its key
        /// "enableCool" differ.
        /// </summary>
        public bool EnableCooling
        {
            get
            {
                return m_bEnableCooling;
            }
            set
            {
                m_bEnableCooling = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        // Stored under "enableCool", not "enableCooling".
                        WinApi.SetIni(m_strFilePath, strIdentifier, "enableCool", m_bEnableCooling.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "enableCool", m_bEnableCooling.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 CoolHeadLift Property
        /// </summary>
        public bool CoolHeadLift
        {
            get
            {
                return m_bCoolHeadLift;
            }
            // Stored under "coolHeadLift". Every built-in preset sets it false.
            set
            {
                m_bCoolHeadLift = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "coolHeadLift", m_bCoolHeadLift.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "coolHeadLift", m_bCoolHeadLift.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 FanSpeedMin Property
        /// </summary>
        public int FanSpeedMin
        {
            get
            {
                return m_nFanSpeedMin;
            }
            // The presets use 50 for ABS and PLA, but 100 for TPU, which equals the maximum.
            set
            {
                m_nFanSpeedMin = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "fanSpeedMin", m_nFanSpeedMin.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "fanSpeedMin", m_nFanSpeedMin.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 FanSpeedMax Property
        /// </summary>
        public int FanSpeedMax
        {
            get
            {
                return m_nFanSpeedMax;
            }
            // Stored under "fanSpeedMax" as an int. Every built-in preset uses 100.
            set
            {
                m_nFanSpeedMax = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "fanSpeedMax", m_nFanSpeedMax.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "fanSpeedMax", m_nFanSpeedMax.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 MinimumFanFeedRate Property
        /// </summary>
        public float MinimumFanFeedRate
        {
            get
            {
                return m_fMinimumFanFeedRate;
            }
            // The key "minimalFanFeedrate" uses "minimal" and a lowercase r. Every built-in preset
            // uses 10.
            set
            {
                m_fMinimumFanFeedRate = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "minimalFanFeedrate", m_fMinimumFanFeedRate.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "minimalFanFeedrate", m_fMinimumFanFeedRate.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 MinimumFanLayerTime Property
        /// </summary>
        public float MinimumFanLayerTime
        {
            get
            {
                return m_fMinimumFanLayerTime;
            }
            // Stored under "minimalFanLayerTime". Every built-in preset uses 5.
            set
            {
                m_fMinimumFanLayerTime = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "minimalFanLayerTime", m_fMinimumFanLayerTime.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "minimalFanLayerTime", m_fMinimumFanLayerTime.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 FanFullHeight Property
        /// </summary>
        public float FanFullHeight
        {
            get
            {
                return m_fFanFullHeight;
            }
            // Stored with underscores as "fan_full_height". Every built-in preset uses 0.5.
            set
            {
                m_fFanFullHeight = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        WinApi.SetIni(m_strFilePath, strIdentifier, "fan_full_height", m_fFanFullHeight.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "fan_full_height", m_fFanFullHeight.ToString());
                }
            }
        }

        /// <summary>
        /// 프로파일 FanSpeedThreshold Property
        /// </summary>
        public int FanSpeedThreshold
        {
            get
            {
                return m_nFanSpeedThreshold;
            }
            // Parsed with the int overload on load. Every built-in preset uses 80.
            set
            {
                m_nFanSpeedThreshold = value;

                if (!m_bEditPreset)
                {
                    if (m_type == QuickSettingType.USER)
                    {
                        string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                        // The key is spelled "fanspeedThreshold" with a lowercase s, matching the
                        // loader and SaveFilamentProfile.
                        WinApi.SetIni(m_strFilePath, strIdentifier, "fanspeedThreshold", m_nFanSpeedThreshold.ToString());
                    }
                }
                else
                {
                    string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(m_type.ToString()));
                    WinApi.SetIni(m_strFilePath, strIdentifier, "fanspeedThreshold", m_nFanSpeedThreshold.ToString());
                }
            }
        }

        /// <summary>
        /// 기본 생성자
        /// </summary>
        public FilamentProfile()
        {

        }

        /// <summary>
        /// 내장된 필라멘트 프로파일을 생성한다.
        /// </summary>
        public void CreateDefaultFilamentProfile(DefaultFilamentType filamentType)
        {
            // Presets are written straight to the fields, not through the setters. Nothing is
            // written to any INI file, and the file path is reset to empty, so later setter
            // write-backs have no file until a path is set. An unlisted enum value leaves the
            // profile unchanged.
            switch (filamentType)
            {
                // Fills every field except AirGap, m_type and m_bEditPreset. The type and edit
                // flag therefore keep their earlier values and still govern later setter writes.
                case DefaultFilamentType.ABS:
                    {

                        // The name is assigned to the field, so unlike the Name setter nothing is
                        // written to the "Filament" section.
                        m_strName = "ABS";
                        m_fFilamentFlow = 100.0f;
                        // The count of 1 matches the one entry added below, so a later save writes
                        // one Machine key and a load of that file reads it back.
                        m_nSupportedMachineCount = 1;
                        // A new list is created instead of clearing the old one, so a list taken
                        // from MachineList earlier is not changed.
                        m_strMachineList = new List<string>();
                        m_strMachineList.Add("3DP-110F");
                        m_strFilePath = string.Empty;
                        m_fFilamentDensity = 1.04f;
                        // The ABS temperatures are 240 for the extruder, 115 for the bed and 50
                        // for the chamber. Raft temp below repeats the extruder's 240.
                        m_fExtTemp = 240;
                        m_fBedTemp = 115;
                        m_fChamberTemp = 50;
                        m_fLayerThickness = 0.2f;
                        m_fWallThickness = 0.8f;
                        m_fInitialLayerThickness = 0.2f;
                        // Assigning the field skips the ObjectSink setter, so no stage removal or
                        // global sink update happens here.
                        m_fObjectSink = 0;
                        m_bSpiralizeMode = false;
                        // m_bSupportLayerUse is assigned false here and true further down. The
                        // later assignment is the one that holds.
                        m_bSupportLayerUse = false;
                        m_bUseRaft = false;
                        // "Raft" is stored as the adhesion text even though m_bUseRaft is false on
                        // the line above.
                        m_strPlatfromAdhesion = "Raft";
                        m_fRaftMargin = 5;
                        m_fRaftLineSpacing = 7;
                        m_fRaftBaseSpeed = 40;
                        m_fRaftBaseThickness = 0.5f;
                        m_fRaftBaseLineWidth = 0.7f;
                        m_fRaftPlaneThickness1 = 0.1f;
                        m_fRaftPlaneThickness2 = 0.2f;
                        m_fRaftInterfaceThickness = 0.3f;
                        m_fRaftInterfaceLinewidth = 0.3f;
                        m_nBrimLineCount = 20;
                        m_nSkirtLineCount = 1;
                        m_fSkirtDistance = 3;
                        m_fSkirtMinLength = 150;
                        // For ABS and PLA the raft temperature equals the extruder temperature.
                        // TPU uses 230 against its 220 extruder temperature.
                        m_fRaftTemp = 240;
                        m_bUseSupport = false;
                        // This overrides the earlier false, so built-in profiles start with
                        // SupportLayerUse true.
                        m_bSupportLayerUse = true;
                        m_strSupportRageType = "Everywhere";
                        m_strSupportType = "Connect Line";
                        m_strSupportExtruder = "Left Extruder";
                        m_nSupportFillRate = 15;
                        m_fSupportXYDistance = 0.7f;
                        m_fSupportZDistance = 0.15f;
                        m_fSupportAngle = 60;
                        m_nInfillRate = 10;
                        m_nUpSkinCount = 6;
                        m_nDownSkinCount = 3;
                        m_nInfillOverlap = 15;
                        // These two reassignments keep the true values the fields start with on a
                        // new object. They differ only on an object that had them cleared.
                        m_bRetractionEnable = true;
                        m_bEnableCombing = true;
                        m_bRetractionWallEnable = false;
                        m_fRetractionAmount = 1.5f;
                        m_fRetractionMinimumDistance = 1;
                        m_fMinimumExtrusionBeforeRetraction = 0.01f;
                        m_fRetractionZHop = 0;
                        // These six speeds equal the STANDARD values in SetSpeedSetting, so
                        // applying STANDARD to an ABS preset changes nothing.
                        m_fPrintSpeed = 100;
                        m_fMoveSpeed = 100;
                        m_fInsetXSpeed = 80;
                        m_fInset0Speed = 30;
                        m_fInitialLayerSpeed = 20;
                        m_fInfillSpeed = 80;
                        m_fRetractionSpeed = 40;
                        m_bFillSmallHole = true;
                        m_bCombineThinWall = false;
                        m_bUnionAll = false;
                        m_bExtensive = false;
                        m_bKeepOpenPolygon = false;
                        m_bEnableCooling = true;
                        m_bCoolHeadLift = false;
                        // The fan runs between 50 and 100, with threshold 80 and full height 0.5,
                        // the same as in PLA.
                        m_nFanSpeedMin = 50;
                        m_nFanSpeedMax = 100;
                        m_fMinimumFanFeedRate = 10;
                        m_fMinimumFanLayerTime = 5;
                        m_fFanFullHeight = 0.5f;
                        m_nFanSpeedThreshold = 80;
                        break;
                    }
                // Identical to ABS except the name, density 1.25, temperatures 210, 65 and 40, and
                // raft temperature 210.
                case DefaultFilamentType.PLA:
                    {

                        m_strName = "PLA";
                        m_fFilamentFlow = 100.0f;
                        m_nSupportedMachineCount = 1;
                        m_strMachineList = new List<string>();
                        m_strMachineList.Add("3DP-110F");
                        m_strFilePath = string.Empty;
                        // PLA and TPU share this density of 1.25, while ABS uses 1.04.
                        m_fFilamentDensity = 1.25f;
                        m_fExtTemp = 210;
                        m_fBedTemp = 65;
                        m_fChamberTemp = 40;
                        m_fLayerThickness = 0.2f;
                        m_fWallThickness = 0.8f;
                        m_fInitialLayerThickness = 0.2f;
                        m_fObjectSink = 0;
                        m_bSpiralizeMode = false;
                        // As in ABS, this false is overwritten later in the same case, so PLA also
                        // ends with SupportLayerUse true.
                        m_bSupportLayerUse = false;
                        m_bUseRaft = false;
                        m_strPlatfromAdhesion = "Raft";
                        m_fRaftMargin = 5;
                        m_fRaftLineSpacing = 7;
                        m_fRaftBaseSpeed = 40;
                        m_fRaftBaseThickness = 0.5f;
                        m_fRaftBaseLineWidth = 0.7f;
                        m_fRaftPlaneThickness1 = 0.1f;
                        m_fRaftPlaneThickness2 = 0.2f;
                        m_fRaftInterfaceThickness = 0.3f;
                        m_fRaftInterfaceLinewidth = 0.3f;
                        m_nBrimLineCount = 20;
                        m_nSkirtLineCount = 1;
                        m_fSkirtDistance = 3;
                        m_fSkirtMinLength = 150;
                        // Equal to PLA's extruder temperature of 210, following the same rule as
                        // ABS.
                        m_fRaftTemp = 210;
                        m_bUseSupport = false;
                        m_bSupportLayerUse = true;
                        m_strSupportRageType = "Everywhere";
                        m_strSupportType = "Connect Line";
                        m_strSupportExtruder = "Left Extruder";
                        m_nSupportFillRate = 15;
                        m_fSupportXYDistance = 0.7f;
                        m_fSupportZDistance = 0.15f;
                        m_fSupportAngle = 60;
                        m_nInfillRate = 10;
                        m_nUpSkinCount = 6;
                        m_nDownSkinCount = 3;
                        m_nInfillOverlap = 15;
                        m_bRetractionEnable = true;
                        m_bEnableCombing = true;
                        m_bRetractionWallEnable = false;
                        m_fRetractionAmount = 1.5f;
                        m_fRetractionMinimumDistance = 1;
                        m_fMinimumExtrusionBeforeRetraction = 0.01f;
                        m_fRetractionZHop = 0;
                        // PLA's speeds match ABS and the STANDARD speed preset, so only TPU has
                        // built-in speeds that differ from STANDARD.
                        m_fPrintSpeed = 100;
                        m_fMoveSpeed = 100;
                        m_fInsetXSpeed = 80;
                        m_fInset0Speed = 30;
                        m_fInitialLayerSpeed = 20;
                        m_fInfillSpeed = 80;
                        m_fRetractionSpeed = 40;
                        m_bFillSmallHole = true;
                        m_bCombineThinWall = false;
                        m_bUnionAll = false;
                        m_bExtensive = false;
                        m_bKeepOpenPolygon = false;
                        m_bEnableCooling = true;
                        m_bCoolHeadLift = false;
                        m_nFanSpeedMin = 50;
                        m_nFanSpeedMax = 100;
                        m_fMinimumFanFeedRate = 10;
                        m_fMinimumFanLayerTime = 5;
                        m_fFanFullHeight = 0.5f;
                        m_nFanSpeedThreshold = 80;
                        break;
                    }
                // TPU keeps the same raft, support, infill and retraction values as the other two
                // materials.
                case DefaultFilamentType.TPU:
                    {

                        // TPU differs from the others in its temperatures, its slower speeds
                        // (50/50/50/20/20/50) and a fixed fan at 100 for both minimum and maximum.
                        m_strName = "TPU";
                        m_fFilamentFlow = 100.0f;
                        m_nSupportedMachineCount = 1;
                        m_strMachineList = new List<string>();
                        m_strMachineList.Add("3DP-110F");
                        m_strFilePath = string.Empty;
                        m_fFilamentDensity = 1.25f;
                        // TPU uses an extruder temperature of 220, a bed of 70 and a chamber of
                        // 40. Its raft temperature of 230 is higher than its extruder temperature.
                        m_fExtTemp = 220;
                        m_fBedTemp = 70;
                        m_fChamberTemp = 40;
                        m_fLayerThickness = 0.2f;
                        m_fWallThickness = 0.8f;
                        m_fInitialLayerThickness = 0.2f;
                        m_fObjectSink = 0;
                        m_bSpiralizeMode = false;
                        m_bSupportLayerUse = false;
                        m_bUseRaft = false;
                        m_strPlatfromAdhesion = "Raft";
                        m_fRaftMargin = 5;
                        m_fRaftLineSpacing = 7;
                        m_fRaftBaseSpeed = 40;
                        m_fRaftBaseThickness = 0.5f;
                        // Here the plane thicknesses are assigned before the base line width, in a
                        // different order from ABS and PLA. The order has no effect, since these
                        // are plain field writes.
                        m_fRaftPlaneThickness1 = 0.1f;
                        m_fRaftPlaneThickness2 = 0.2f;
                        m_fRaftBaseLineWidth = 0.7f;
                        m_fRaftInterfaceThickness = 0.3f;
                        m_fRaftInterfaceLinewidth = 0.3f;
                        m_nBrimLineCount = 20;
                        m_nSkirtLineCount = 1;
                        m_fSkirtDistance = 3;
                        m_fSkirtMinLength = 150;
                        m_fRaftTemp = 230;
                        m_bUseSupport = false;
                        m_bSupportLayerUse = true;
                        m_strSupportRageType = "Everywhere";
                        m_strSupportType = "Connect Line";
                        m_strSupportExtruder = "Left Extruder";
                        m_nSupportFillRate = 15;
                        m_fSupportXYDistance = 0.7f;
                        m_fSupportZDistance = 0.15f;
                        m_fSupportAngle = 60;
                        m_nInfillRate = 10;
                        m_nUpSkinCount = 6;
                        m_nDownSkinCount = 3;
                        m_nInfillOverlap = 15;
                        m_bRetractionEnable = true;
                        m_bEnableCombing = true;
                        m_bRetractionWallEnable = false;
                        m_fRetractionAmount = 1.5f;
                        m_fRetractionMinimumDistance = 1;
                        m_fMinimumExtrusionBeforeRetraction = 0.01f;
                        m_fRetractionZHop = 0;
                        // Only print, move, inset X and infill differ from STANDARD. Applying
                        // SetSpeedSetting(STANDARD) afterwards would raise them back to 100, 100,
                        // 80 and 80 and set inset 0 to 30.
                        m_fPrintSpeed = 50;
                        m_fMoveSpeed = 50;
                        m_fInsetXSpeed = 50;
                        m_fInset0Speed = 20;
                        m_fInitialLayerSpeed = 20;
                        m_fInfillSpeed = 50;
                        m_fRetractionSpeed = 40;
                        m_bFillSmallHole = true;
                        m_bCombineThinWall = false;
                        m_bUnionAll = false;
                        m_bExtensive = false;
                        m_bKeepOpenPolygon = false;
                        m_bEnableCooling = true;
                        m_bCoolHeadLift = false;
                        // The minimum equals the maximum, so the fan range collapses to a single
                        // value of 100.
                        m_nFanSpeedMin = 100;
                        m_nFanSpeedMax = 100;
                        m_fMinimumFanFeedRate = 10;
                        m_fMinimumFanLayerTime = 5;
                        m_fFanFullHeight = 0.5f;
                        m_nFanSpeedThreshold = 80;
                        break;
                    }
            }
        }

        /// <summary>
        /// Standard, Speed, Quality 에 따른 속도 설정값을 세팅한다.
        /// </summary>
        public void SetSpeedSetting(QuickSettingType type)
        {
            // Only the six print-motion speeds change. Retraction speed is kept, and the fields
            // are set directly, so nothing is written to the file. NONE is treated like STANDARD,
            // and any other type such as USER leaves the speeds unchanged.
            switch (type)
            {
                // NONE falls through to the STANDARD values.
                case QuickSettingType.NONE:
                case QuickSettingType.STANDARD:
                    // These match the ABS and PLA built-in speeds.
                    m_fPrintSpeed = 100;
                    m_fMoveSpeed = 100;
                    m_fInsetXSpeed = 80;
                    m_fInset0Speed = 30;
                    m_fInitialLayerSpeed = 20;
                    m_fInfillSpeed = 80;
                    break;
                // Retraction speed stays at whatever it was. For a profile at 40, this branch
                // leaves it at 40.
                case QuickSettingType.SPEED:
                    // The speed preset doubles print and move speed against STANDARD (100 to 200)
                    // and raises inset X and infill from 80 to 150. The outer wall and first layer
                    // stay at 30 and 20 in every preset.
                    m_fPrintSpeed = 200;
                    m_fMoveSpeed = 200;
                    m_fInsetXSpeed = 150;
                    // Assigned in every branch with the same 30. Only the first-layer and inset 0
                    // speeds are shared across all three presets.
                    m_fInset0Speed = 30;
                    m_fInitialLayerSpeed = 20;
                    m_fInfillSpeed = 150;
                    break;
                // QUALITY slows inset X and infill from 80 to 50, so they now equal print and move
                // speed.
                case QuickSettingType.QUALITY:
                    // The quality preset halves print and move speed (100 to 50) and lowers inset
                    // X and infill to 50.
                    m_fPrintSpeed = 50;
                    m_fMoveSpeed = 50;
                    m_fInsetXSpeed = 50;
                    m_fInset0Speed = 30;
                    m_fInitialLayerSpeed = 20;
                    m_fInfillSpeed = 50;
                    break;
            }
        }

        /// <summary>
        /// 필라멘트 프로파일을 읽는다.
        /// </summary>
        public bool LoadFilamentProfile(string strFilePath, QuickSettingType type)
        {

            // Everything up to the final return runs inside this try. Any exception from a read, a
            // parse or a setter's write-back ends the load at that key.
            try
            {
                // These locals are reused for every key. Each TryParse overwrites fVal or nVal,
                // and the result is assigned only when the parse succeeds.
                string strValue = string.Empty;
                float fVal = 0.0f;
                int nVal = 0;
                // This holds the parsed count only long enough for the TryParse guard. The
                // property keeps its old value when parsing fails.
                uint nSupportMachineCount = 0;
                // The section name is the pascal-cased setting type plus "Setting", so each
                // quick-setting type keeps its own section in the same file. Name, density and the
                // machine list live in the shared "Filament" section. Flow is the one exception
                // and is stored per type.
                string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(type.ToString()));

                // The path is stored before any property is assigned, because every setter called
                // below writes back to m_strFilePath when the profile is USER or a preset is being
                // edited.
                m_strFilePath = strFilePath;

                // The name is assigned through the setter while m_type is still the previous type,
                // so it is written back only if the earlier type was USER or a preset is being
                // edited.
                Name = WinApi.GetIni(strFilePath, "Filament", "name").Trim();

                // Flow comes from the per-type section using the type argument. Because the field
                // is assigned directly, this value is never written back during the load.
                strValue = WinApi.GetIni(strFilePath, strIdentifier, "filamentFlow").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    m_fFilamentFlow = fVal;

                // Density uses the setter, unlike flow, so it can be written back while m_type
                // still holds the earlier type.
                strValue = WinApi.GetIni(strFilePath, "Filament", "filamentDensity").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    FilamentDensity = fVal;

                // The count is parsed as uint, so a negative or non-numeric value leaves the
                // previous count in place.
                strValue = WinApi.GetIni(strFilePath, "Filament", "available_Machine").Trim();
                if(HyConvert.TryParse(strValue,out nSupportMachineCount))
                    SupportedMachineCount = nSupportMachineCount;

                // The MachineList setter only swaps the reference, so replacing the list here
                // writes nothing to the file.
                MachineList = new List<string>();
                // SupportedMachineCount is read from "available_Machine" before this loop. When
                // that key is missing or fails to parse, the count from earlier stays in force.
                // Keys Machine1..MachineN are then read one-based, and a missing key still adds an
                // entry, so MachineList.Count always equals SupportedMachineCount after loading.
                strValue = string.Empty;
                // The int counter is compared with the uint count, which promotes both sides to
                // long. A count above int.MaxValue would need that many reads.
                for (int i = 1; i <= SupportedMachineCount; ++i)
                {
                    // With i = 2 the key is "Machine2". Each value is trimmed and added as read,
                    // without a check for empty text or duplicates.
                    strValue = WinApi.GetIni(strFilePath, "Filament", string.Format("Machine{0}", i)).Trim();
                    MachineList.Add(strValue);
                }

                // m_type is set only here, after Name and FilamentDensity have been assigned
                // through their setters. Those first setters therefore test the type left
                // over from earlier, so whether they write back to the file depends on what this
                // object held before the load.
                m_type = type;

                // This is the first setter called after m_type is updated, so from here on
                // write-back follows the type being loaded.
                strValue = WinApi.GetIni(strFilePath, strIdentifier, "Extruder_Temp").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    ExtTemp = fVal;

                // From here on each numeric key follows the same pattern: read, trim, parse, and
                // assign through the property only on success.
                strValue = WinApi.GetIni(strFilePath, strIdentifier, "bedTemp").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    BedTemp = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "chamber_Temp").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    ChamberTemp = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "layerThickness").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    LayerThickness = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "wallThickness").Trim();
                // As with every per-type key, the section comes from the type argument, and m_type
                // was set to that same type just above.
                if (HyConvert.TryParse(strValue, out fVal))
                    WallThickness = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "initialLayerThickness").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    InitialLayerThickness = fVal;

                // When this value differs from the current sink value, the stage-remove command is
                // sent during loading, before the rest of the profile has been read.
                strValue = WinApi.GetIni(strFilePath, strIdentifier, "objectSink").Trim();
                // This goes through the ObjectSink setter, not the field. For a USER profile that
                // is not editing a preset, a changed value also sets the global sink value and
                // sends the stage-remove command during load.
                if (HyConvert.TryParse(strValue, out fVal))
                    ObjectSink = fVal;

                // Lowercasing is applied here but not to numeric keys, which are only trimmed
                // before parsing.
                strValue = WinApi.GetIni(strFilePath, strIdentifier, "spiralizeMode").Trim().ToLower();
                // Any text other than "true" in any case, including a missing key, reads as false.
                // A missing boolean key therefore clears the flag instead of keeping its default.
                SpiralizeMode = strValue.Equals("true") ? true : false;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "supportLayerUse").Trim().ToLower();
                // Unlike the other flags, this one is assigned to the field directly. No
                // write-back happens for it while loading.
                m_bSupportLayerUse = strValue.Equals("true") ? true : false;

                // Like SpiralizeMode, this goes through its setter, so a USER load writes "True"
                // or "False" back to "raftUse".
                strValue = WinApi.GetIni(strFilePath, strIdentifier, "raftUse").Trim().ToLower();
                UseRaft = strValue.Equals("true") ? true : false;

                // String settings are taken as read, so a missing key sets an empty string and
                // overwrites the earlier value. Numeric keys that fail to parse leave the old
                // value in place.
                PlatfromAdhesion = WinApi.GetIni(strFilePath, strIdentifier, "platfrom_adhesion").Trim();

                // The raft values load in the same order SaveFilamentProfile writes them, except
                // that raftTemp is read after the skirt and airGap keys.
                strValue = WinApi.GetIni(strFilePath, strIdentifier, "raftMargin").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    RaftMargin = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "raftLineSpacing").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    RaftLineSpacing = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "raftBaseSpeed").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    RaftBaseSpeed = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "raftBaseThickness").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    RaftBaseThickness = fVal;

                // The key is capitalised to match the setter and the save, so the same spelling is
                // used in all three places.
                strValue = WinApi.GetIni(strFilePath, strIdentifier, "RaftPlaneThickness1").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    RaftPlaneThickness1 = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "RaftPlaneThickness2").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    RaftPlaneThickness2 = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "raftBaseLinewidth").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    RaftBaseLineWidth = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "raftInterfaceThickness").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    RaftInterfaceThickness = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "raftInterfaceLinewidth").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    RaftInterfaceLinewidth = fVal;

                // Integer keys use the int overload of TryParse. The result goes through the
                // int-typed setter.
                strValue = WinApi.GetIni(strFilePath, strIdentifier, "brim_line_count").Trim();
                if (HyConvert.TryParse(strValue, out nVal))
                    BrimLineCount = nVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "skirtLineCount").Trim();
                if (HyConvert.TryParse(strValue, out nVal))
                    SkirtLineCount = nVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "skirtDistance").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    SkirtDistance = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "skirtMinLength").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    SkirtMinLength = fVal;

                // Loaded even though no preset sets it, so a file value is the only source of a
                // non-zero AirGap apart from direct assignment.
                strValue = WinApi.GetIni(strFilePath, strIdentifier, "airGap").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    AirGap = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "raftTemp").Trim();
                // An empty raftTemp falls back to the extruder temperature that was read above.
                // For that reason this step has to stay after Extruder_Temp is loaded.
                if (strValue.Equals(string.Empty))
                {
                    // Example: a raftTemp key that is absent or blank, with an Extruder_Temp of
                    // 240, gives RaftTemp 240. Through the setter, that copy is then written to
                    // "raftTemp" when write-back applies.
                    RaftTemp = ExtTemp;
                }
                else if (HyConvert.TryParse(strValue, out fVal))
                {
                    // Non-empty text that fails to parse matches neither branch, so RaftTemp keeps
                    // its previous value rather than copying ExtTemp.
                    RaftTemp = fVal;
                }

                // As with the other booleans, only "true" in any case turns support on.
                strValue = WinApi.GetIni(strFilePath, strIdentifier, "supportUse").Trim().ToLower();
                UseSupport = strValue.Equals("true") ? true : false;

                // The INI key "supportType" holds SupportRageType, while "supportStructure" holds
                // SupportType. The key names are crossed relative to the property names, and the
                // setters and SaveFilamentProfile follow the same mapping.
                SupportRageType = WinApi.GetIni(strFilePath, strIdentifier, "supportType").Trim();

                // Support structure text is taken as read. An absent key sets an empty string and,
                // for USER, writes that empty string back.
                SupportType = WinApi.GetIni(strFilePath, strIdentifier, "supportStructure").Trim();

                // Trimmed but not validated. Any extruder text in the file becomes the new value.
                SupportExtruder = WinApi.GetIni(strFilePath, strIdentifier, "supportExtruder").Trim();

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "supportFillRate").Trim();
                if (HyConvert.TryParse(strValue, out nVal))
                    SupportFillRate = nVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "supportXYDistance").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    SupportXYDistance = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "supportZDistance").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    SupportZDistance = fVal;

                // The support angle is parsed as a float, so a fractional value such as 45.5 is
                // kept if the parse succeeds.
                strValue = WinApi.GetIni(strFilePath, strIdentifier, "supportAngle").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    SupportAngle = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "infillRate").Trim();
                if (HyConvert.TryParse(strValue, out nVal))
                    InfillRate = nVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "upSkinCount").Trim();
                // Each numeric setter here also writes the parsed value back to the same key when
                // the profile is USER or a preset is being edited. A USER load therefore rewrites
                // the file in its normalised form.
                if (HyConvert.TryParse(strValue, out nVal))
                    UpSkinCount = nVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "downSkinCount").Trim();
                if (HyConvert.TryParse(strValue, out nVal))
                    DownSkinCount = nVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "infillOverlap").Trim();
                if (HyConvert.TryParse(strValue, out nVal))
                    InfillOverlap = nVal;

                // This flag starts true on a new object, but reading a file without the key still
                // sets it to false here.
                strValue = WinApi.GetIni(strFilePath, strIdentifier, "retractionEnable").Trim().ToLower();
                RetractionEnable = strValue.Equals("true") ? true : false;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "enableCombing").Trim().ToLower();
                EnableCombing = strValue.Equals("true") ? true : false;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "retractionWallEnable").Trim().ToLower();
                RetractionWallEnable = strValue.Equals("true") ? true : false;

                // The retraction amounts are read in the same order the setters are declared, each
                // guarded by its own TryParse.
                strValue = WinApi.GetIni(strFilePath, strIdentifier, "retractionAmount").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    RetractionAmount = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "retractionMinimalDistance").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    RetractionMinimumDistance = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "minimalExtrusionBeforeRetraction").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    MinimumExtrusionBeforeRetraction = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "retractionZHop").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    RetractionZHop = fVal;

                // These are the same six speeds that SetSpeedSetting and LoadSpeedSettingOnly
                // change. A later call to either can replace what is loaded here.
                strValue = WinApi.GetIni(strFilePath, strIdentifier, "printSpeed").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    PrintSpeed = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "moveSpeed").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    MoveSpeed = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "insetXSpeed").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    InsetXSpeed = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "inset0Speed").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    Inset0Speed = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "initialLayerSpeed").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    InitialLayerSpeed = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "infillSpeed").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    InfillSpeed = fVal;

                // The retraction speed loads after the six print speeds, as in
                // LoadSpeedSettingOnly.
                strValue = WinApi.GetIni(strFilePath, strIdentifier, "retractionSpeed").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    RetractionSpeed = fVal;

                // This flag starts true on a new object, and like retraction it is cleared when
                // the key is absent.
                strValue = WinApi.GetIni(strFilePath, strIdentifier, "fillSmallHole").Trim().ToLower();
                FillSmallHole = strValue.Equals("true") ? true : false;

                // These keys are capitalised differently from the setters' keys: the setter writes
                // "combineThinWall", "unionAll", "extensive" and "keepOpenPolygon". INI key lookup
                // is case-insensitive, so they refer to the same entries.
                strValue = WinApi.GetIni(strFilePath, strIdentifier, "CombineThinWall").Trim().ToLower();
                CombineThinWall = strValue.Equals("true") ? true : false;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "UnionAll").Trim().ToLower();
                UnionAll = strValue.Equals("true") ? true : false;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "Extensive").Trim().ToLower();
                Extensive = strValue.Equals("true") ? true : false;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "KeepOpenPolygon").Trim().ToLower();
                KeepOpenPolygon = strValue.Equals("true") ? true : false;

                // The key "enableCool" matches the setter and the save, unlike the four flags just
                // above.
                strValue = WinApi.GetIni(strFilePath, strIdentifier, "enableCool").Trim().ToLower();
                EnableCooling = strValue.Equals("true") ? true : false;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "coolHeadLift").Trim().ToLower();
                CoolHeadLift = strValue.Equals("true") ? true : false;

                // The fan minimum and maximum are parsed separately, with no check that the
                // minimum stays at or below the maximum.
                strValue = WinApi.GetIni(strFilePath, strIdentifier, "fanSpeedMin").Trim();
                if (HyConvert.TryParse(strValue, out nVal))
                    FanSpeedMin = nVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "fanSpeedMax").Trim();
                if (HyConvert.TryParse(strValue, out nVal))
                    FanSpeedMax = nVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "minimalFanFeedrate").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    MinimumFanFeedRate = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "minimalFanLayerTime").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    MinimumFanLayerTime = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "fan_full_height").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    FanFullHeight = fVal;

                // The last key read. Reaching the end of the try means every step above ran
                // without throwing.
                strValue = WinApi.GetIni(strFilePath, strIdentifier, "fanspeedThreshold").Trim();
                if (HyConvert.TryParse(strValue, out nVal))
                    FanSpeedThreshold = nVal;
            }
            catch (Exception e)
            {
                // Any exception is logged and reported as false. Values assigned before the
                // failure stay in place, so the profile may be partly loaded.
                HyTrace.WriteLine("Filament Load Error : " + e.Message);
                // m_strFilePath and possibly m_type have already been changed by the time this
                // runs, so later setter writes follow the new path even after a failed load.
                return false;
            }
            // True means no exception was thrown. It does not mean every key was present or
            // parsed.
            return true;
        }
        /// <summary>
        /// Reloads only the speed keys from the section for the given type, using the path stored
        /// by an earlier load. m_type is not changed, so whether the setters write back still
        /// follows the current type.
        /// </summary>
        public bool LoadSpeedSettingOnly(QuickSettingType type)
        {
            // The path is not passed in. An object that has not been loaded still has an empty
            // m_strFilePath, and every read here uses that.
            try
            {
                string strValue = string.Empty;
                float fVal = 0.0f;
                // The section comes from the argument, while write-back uses m_type. Example: a
                // profile loaded as USER and then passed SPEED reads SPEED's speeds and writes
                // them into the USER section.
                string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(type.ToString()));

                // Each speed goes through its setter, so the values read are written back under
                // the current type's section when write-back applies.
                strValue = WinApi.GetIni(m_strFilePath, strIdentifier, "printSpeed").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    PrintSpeed = fVal;

                strValue = WinApi.GetIni(m_strFilePath, strIdentifier, "moveSpeed").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    MoveSpeed = fVal;

                strValue = WinApi.GetIni(m_strFilePath, strIdentifier, "insetXSpeed").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    InsetXSpeed = fVal;

                strValue = WinApi.GetIni(m_strFilePath, strIdentifier, "inset0Speed").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    Inset0Speed = fVal;

                strValue = WinApi.GetIni(m_strFilePath, strIdentifier, "initialLayerSpeed").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    InitialLayerSpeed = fVal;

                strValue = WinApi.GetIni(m_strFilePath, strIdentifier, "infillSpeed").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    InfillSpeed = fVal;

                // Unlike SetSpeedSetting, this also reloads the retraction speed.
                strValue = WinApi.GetIni(m_strFilePath, strIdentifier, "retractionSpeed").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    RetractionSpeed = fVal;
            }
            catch (Exception e)
            {
                // The same log text is used as for the full load, so the log does not show which
                // loader failed.
                HyTrace.WriteLine("Filament Load Error : " + e.Message);
                return false;
            }
            // True means nothing threw. Speeds whose keys were absent or did not parse keep their
            // previous values.
            return true;
        }

        /// <summary>
        /// Reloads the name, flow, density, machine list and temperatures, and leaves every other
        /// setting untouched. Here a missing raftTemp keeps the old value rather than falling back
        /// to ExtTemp.
        /// </summary>
        public bool LoadTemperatureSettingOnly(string strFilePath, QuickSettingType type)
        {
            // Follows the same ordering as the full load: path, then Name and density under the
            // old type, then the type switch, then the temperatures.
            try
            {
                string strValue = string.Empty;
                float fVal = 0.0f;
                uint nSupportMachineCount = 0;
                string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(type.ToString()));

                // The path is replaced before any read, so the setters below write back to this
                // new file.
                m_strFilePath = strFilePath;

                // As in the full load, the name is assigned while m_type still holds the previous
                // type.
                Name = WinApi.GetIni(strFilePath, "Filament", "name").Trim();

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "filamentFlow").Trim();
                // Unlike the full load, flow goes through the setter here, so it can be written
                // back under the old type's section, since m_type has not changed yet.
                if (HyConvert.TryParse(strValue, out fVal))
                    FilamentFlow = fVal;

                strValue = WinApi.GetIni(strFilePath, "Filament", "filamentDensity").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    FilamentDensity = fVal;

                strValue = WinApi.GetIni(strFilePath, "Filament", "available_Machine").Trim();
                if (HyConvert.TryParse(strValue, out nSupportMachineCount))
                    SupportedMachineCount = nSupportMachineCount;

                // The list is rebuilt from the file. The same SupportedMachineCount bound applies,
                // so the list length equals that count after this loop.
                MachineList = new List<string>();
                strValue = string.Empty;
                // The counter is uint here to match SupportedMachineCount. The same one-based
                // Machine key scheme is used as in LoadFilamentProfile.
                for (uint i = 1; i <= SupportedMachineCount; ++i)
                {
                    strValue = WinApi.GetIni(strFilePath, "Filament", string.Format("Machine{0}", i)).Trim();
                    MachineList.Add(strValue);
                }

                // After this point only the temperature setters run, so they are the only per-type
                // writes that use the new type.
                m_type = type;

                // The extruder, bed and chamber temperatures are each parsed and assigned only on
                // success, as in the full load.
                strValue = WinApi.GetIni(strFilePath, strIdentifier, "Extruder_Temp").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    ExtTemp = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "bedTemp").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    BedTemp = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "chamber_Temp").Trim();
                if (HyConvert.TryParse(strValue, out fVal))
                    ChamberTemp = fVal;

                strValue = WinApi.GetIni(strFilePath, strIdentifier, "raftTemp").Trim();
                // Unlike the full load, an empty value simply fails to parse and RaftTemp is left
                // unchanged.
                if (HyConvert.TryParse(strValue, out fVal))
                    RaftTemp = fVal;
            }
            catch (Exception e)
            {
                HyTrace.WriteLine("Filament Load Error : " + e.Message);
                return false;
            }
            // No slicing, support or speed setting is reloaded here, so those keep their in-memory
            // values from before the call.
            return true;
        }

        /// <summary>
        /// 필라멘트 프로파일을 저장한다.
        /// </summary>
        public bool SaveFilamentProfile(string strFilePath, QuickSettingType type)
        {
            // Only the reads and writes inside this try are protected. Its failure path mirrors
            // the loaders'.
            try
            {
                string strValue = string.Empty;
                int nCount = 0;
                // The section comes from the argument, not m_type. Saving the same object as two
                // types writes the same values into two sections.
                string strIdentifier = string.Format("{0}Setting", WinUtil.PascalCasing(type.ToString()));

                // Saving always writes to strFilePath, whatever the type or edit flag, and it does
                // not change m_strFilePath.
                WinApi.SetIni(strFilePath, "Filament", "name", Name);
                // Flow goes into the per-type section and density into the shared one, matching
                // where the loaders read them.
                WinApi.SetIni(strFilePath, strIdentifier, "filamentFlow", FilamentFlow.ToString());
                // Values come through the getters, so nothing here triggers setter write-back, and
                // m_strFilePath is never written to by the save.
                WinApi.SetIni(strFilePath, "Filament", "filamentDensity", FilamentDensity.ToString());
                // The count written comes from SupportedMachineCount, but the keys are written
                // from MachineList.Count. These two values can differ when the list was replaced
                // through the MachineList setter.
                WinApi.SetIni(strFilePath, "Filament", "available_Machine", SupportedMachineCount.ToString());

                // A list of 3 entries with a SupportedMachineCount of 1 writes available_Machine=1
                // and keys Machine1 to Machine3. A later load then reads only Machine1.
                strValue = string.Empty;
                // Writes keys Machine1..MachineN, one-based, to match the load loops. A shorter
                // list leaves older, higher-numbered keys in the file.
                for (nCount = 1; nCount <= MachineList.Count; ++nCount)
                {
                    // The key number is one-based while the list index is zero-based, so the entry
                    // at index 0 becomes "Machine1".
                    strValue = MachineList[nCount - 1];
                    WinApi.SetIni(strFilePath, "Filament", "Machine" + nCount.ToString(), strValue);
                }

                // The temperatures are written first, in the same order as the temperature-only
                // loader reads them.
                WinApi.SetIni(strFilePath, strIdentifier, "Extruder_Temp", ExtTemp.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "bedTemp", BedTemp.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "chamber_Temp", ChamberTemp.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "layerThickness", LayerThickness.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "wallThickness", WallThickness.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "initialLayerThickness", InitialLayerThickness.ToString());
                // bool.ToString() produces "True" or "False". The loaders accept these through
                // their lowercase comparison.
                WinApi.SetIni(strFilePath, strIdentifier, "spiralizeMode", SpiralizeMode.ToString());
                // Written through the getter, so saving does not send any stage command. Only the
                // setter does that.
                WinApi.SetIni(strFilePath, strIdentifier, "objectSink", ObjectSink.ToString());
                // Written even though the full load assigns this flag to the field directly. The
                // key name is the same in both places.
                WinApi.SetIni(strFilePath, strIdentifier, "supportLayerUse", SupportLayerUse.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "raftUse", UseRaft.ToString());
                // String values are written as is. A null value here is passed straight to SetIni.
                WinApi.SetIni(strFilePath, strIdentifier, "platfrom_adhesion", PlatfromAdhesion);
                WinApi.SetIni(strFilePath, strIdentifier, "raftMargin", RaftMargin.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "raftLineSpacing", RaftLineSpacing.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "raftBaseSpeed", RaftBaseSpeed.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "raftBaseThickness", RaftBaseThickness.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "RaftPlaneThickness1", RaftPlaneThickness1.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "RaftPlaneThickness2", RaftPlaneThickness2.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "raftBaseLinewidth", RaftBaseLineWidth.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "raftInterfaceThickness", RaftInterfaceThickness.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "raftInterfaceLinewidth", RaftInterfaceLinewidth.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "brim_line_count", BrimLineCount.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "skirtLineCount", SkirtLineCount.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "skirtDistance", SkirtDistance.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "skirtMinLength", SkirtMinLength.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "airGap", AirGap.ToString());
                // RaftTemp is always written, so a saved file never triggers the ExtTemp fallback
                // used when loading.
                WinApi.SetIni(strFilePath, strIdentifier, "raftTemp", RaftTemp.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "supportUse", UseSupport.ToString());
                // The crossed mapping is kept here: SupportRageType goes to "supportType" and
                // SupportType goes to "supportStructure", matching the loader.
                WinApi.SetIni(strFilePath, strIdentifier, "supportType", SupportRageType);
                WinApi.SetIni(strFilePath, strIdentifier, "supportStructure", SupportType);
                WinApi.SetIni(strFilePath, strIdentifier, "supportExtruder", SupportExtruder);
                WinApi.SetIni(strFilePath, strIdentifier, "supportFillRate", SupportFillRate.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "supportXYDistance", SupportXYDistance.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "supportZDistance", SupportZDistance.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "supportAngle", SupportAngle.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "infillRate", InfillRate.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "upSkinCount", UpSkinCount.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "downSkinCount", DownSkinCount.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "infillOverlap", InfillOverlap.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "retractionEnable", RetractionEnable.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "enableCombing", EnableCombing.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "retractionWallEnable", RetractionWallEnable.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "retractionAmount", RetractionAmount.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "retractionMinimalDistance", RetractionMinimumDistance.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "minimalExtrusionBeforeRetraction", MinimumExtrusionBeforeRetraction.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "retractionZHop", RetractionZHop.ToString());
                // The speed keys use the names that LoadSpeedSettingOnly reads, so a file saved
                // here can serve a later speed-only reload of the same section.
                WinApi.SetIni(strFilePath, strIdentifier, "printSpeed", PrintSpeed.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "moveSpeed", MoveSpeed.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "insetXSpeed", InsetXSpeed.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "inset0Speed", Inset0Speed.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "initialLayerSpeed", InitialLayerSpeed.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "infillSpeed", InfillSpeed.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "retractionSpeed", RetractionSpeed.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "fillSmallHole", FillSmallHole.ToString());
                // These four keys are written with a capital first letter, the same spelling the
                // full loader uses to read them.
                WinApi.SetIni(strFilePath, strIdentifier, "CombineThinWall", CombineThinWall.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "UnionAll", UnionAll.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "Extensive", Extensive.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "KeepOpenPolygon", KeepOpenPolygon.ToString());
                // The cooling keys follow, with "enableCool" rather than the property name.
                WinApi.SetIni(strFilePath, strIdentifier, "enableCool", EnableCooling.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "coolHeadLift", CoolHeadLift.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "fanSpeedMin", FanSpeedMin.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "fanSpeedMax", FanSpeedMax.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "minimalFanFeedrate", MinimumFanFeedRate.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "minimalFanLayerTime", MinimumFanLayerTime.ToString());
                WinApi.SetIni(strFilePath, strIdentifier, "fan_full_height", FanFullHeight.ToString());
                // The last key written. Reaching the end means every SetIni call above returned
                // without throwing.
                WinApi.SetIni(strFilePath, strIdentifier, "fanspeedThreshold", FanSpeedThreshold.ToString());
            }
            catch (Exception e)
            {
                // Each key is written separately, so a failure part way through leaves the file
                // partly updated before false is returned.
                HyTrace.WriteLine("Filament Save Error : " + e.Message);
                // Keys written before the failure stay in the file, so the log line is the only
                // sign that the save stopped early.
                return false;
            }

            // True only says that no call threw. It does not check the file afterwards.
            return true;
        }
    }
}
