/*
 * Holds the printer choices (default device, default filament, selected device and quick setting)
 * and mirrors them to an INI file. LoadPrinterSettings should run first, because it records the
 * file path that the property setters write to; before that, setters pass an empty path. Setting
 * SelectedDevice also resolves the matching HyDeviceName and rebuilds the main window title.
 * SavePrinterSettings writes all four values to whatever path it is given.
 */
using System;
using System.Reflection;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.ThirdParty.Util;


namespace Cubicreator.UICore {
    [Serializable]
    public class PrintSettings {
        string m_strDefaultDevice = string.Empty;
        string m_strDefaultFilament = string.Empty;
        string m_strConnectedDevice = string.Empty;
        string m_strSelectedDevice = string.Empty;
        string m_strQuickSetting = string.Empty;

        /// <summary>
        /// Cached enum form of m_strSelectedDevice. HY_DEVICE_UNKNOWN means either not yet resolved
        /// or no match found.
        /// </summary>
        HyDeviceName m_SelectedDeviceType;

        /// <summary>
        /// Assigned by LoadPrinterSettings and used by every persisting setter.
        /// </summary>
        string m_strFilePath = string.Empty;

        public string DefaultDevice {
            get { return m_strDefaultDevice; }
            // Each assignment is written to the INI file at once, in section Default.
            set {
                m_strDefaultDevice = value;
                WinApi.SetIni(m_strFilePath, "Default", "DefaultDevice", m_strDefaultDevice);
            }
        }

        public string DefaultFilament {
            get { return m_strDefaultFilament; }
            set {
                m_strDefaultFilament = value;
                WinApi.SetIni(m_strFilePath, "Default", "DefaultFilament", m_strDefaultFilament);
            }
        }

        public string SelectedDevice {
            get { return m_strSelectedDevice; }
            set {
                m_strSelectedDevice = value;
                // Reset first so that a name with no matching enum string leaves the type UNKNOWN
                // rather than keeping the previous device's type.
                m_SelectedDeviceType = HyDeviceName.HY_DEVICE_UNKNOWN;

                // Compares each member's string value to the new name; the first match wins.
                foreach (HyDeviceName enumType in Enum.GetValues(typeof (HyDeviceName))) {
                    if (StringEnum.GetStringValue(enumType) == value) {
                        m_SelectedDeviceType = enumType;
                        break;
                    }
                }

                WinApi.SetIni(m_strFilePath, "Default", "SelectedDevice", m_strSelectedDevice);

                Assembly assembly = Assembly.GetExecutingAssembly();
                Version version = assembly.GetName().Version;
                var strVersion = string.Format("v{0}.{1}.{2}", version.Major, version.Minor, version.Build);

                // A device name not listed below leaves the model name empty, and the title then
                // shows only the version and the bracketed device name.
                var strModelName = string.Empty;
                switch (m_strSelectedDevice) {
                case "3DP-110F":
                    strModelName = "Mireto Single";
                    break;

                case "3DP-210F":
                    strModelName = "Mireto Style";
                    break;

                case "3DP-110DS":
                    strModelName = "Mireto Dlp";
                    break;
                }

                var strTitle = string.Format("Cubicreator {0}    {1} ({2})", strVersion, strModelName, m_strSelectedDevice);

                WinUtil.SetMainWindowTitle(strTitle); 
            }
        }

        public string ConnectedDevice {
            get { return m_strConnectedDevice; }
            // Unlike the other setters, this one does not write to the INI file.
            set { m_strConnectedDevice = value; }
        }

        public HyDeviceName SelectedDeviceType {
            get {
                // The type is resolved lazily because LoadPrinterSettings assigns
                // m_strSelectedDevice directly, bypassing the setter. A name that never matches is
                // rescanned on every read.
                if (m_SelectedDeviceType == HyDeviceName.HY_DEVICE_UNKNOWN) {
                    foreach (HyDeviceName enumType in Enum.GetValues(typeof (HyDeviceName))) {
                        if (SelectedDevice == StringEnum.GetStringValue(enumType)) {
                            m_SelectedDeviceType = enumType;
                            break;
                        }
                    }
                }
                return m_SelectedDeviceType;
            }
        }

        public string QuickSetting {
            get { return m_strQuickSetting; }
            set {
                m_strQuickSetting = value;
                WinApi.SetIni(m_strFilePath, "Etc", "quickSetting", value);
            }
        }



        public PrintSettings() { }

        /// <summary>
        /// This only sets the field and does not write to the INI file, unlike the QuickSetting
        /// setter. NONE maps to "Standard" as well, and any other value leaves the field unchanged.
        /// </summary>
        public void CreateDefaultPrinterSettings(QuickSettingType settingType) {
            switch (settingType) {
            case QuickSettingType.USER:
                m_strQuickSetting = "User";
                break;
            case QuickSettingType.NONE:
            case QuickSettingType.STANDARD:
                m_strQuickSetting = "Standard";
                break;
            case QuickSettingType.QUALITY:
                m_strQuickSetting = "Quality";
                break;
            case QuickSettingType.SPEED:
                m_strQuickSetting = "Speed";
                break;
            }
        }

        public bool LoadPrinterSettings(string strFilePath) {
            try {
                // The path is stored before the reads so that the SelectedDevice setter call below
                // writes to this same file.
                m_strFilePath = strFilePath;

                m_strDefaultDevice = WinApi.GetIni(strFilePath, "Default", "DefaultDevice").Trim();
                m_strDefaultFilament = WinApi.GetIni(strFilePath, "Default", "DefaultFilament").Trim();
                m_strSelectedDevice = WinApi.GetIni(strFilePath, "Default", "SelectedDevice").Trim();

                // An empty selection falls back to the default device through the setter. The
                // setter also writes the value back, resolves the type and updates the window
                // title.
                if (m_strSelectedDevice == string.Empty) { SelectedDevice = DefaultDevice; }

                m_strQuickSetting = WinApi.GetIni(strFilePath, "Etc", "quickSetting").Trim();
            }
            catch (Exception ex) {
                // Any exception returns false, and fields already read keep their new values.
                HyTrace.WriteLine("PrinterSetting Load Error : " + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The given path is not stored, so later setter writes still go to the file that was
        /// loaded.
        /// </summary>
        public bool SavePrinterSettings(string strFilePath) {
            try {
                WinApi.SetIni(strFilePath, "Default", "DefaultDevice", m_strDefaultDevice);
                WinApi.SetIni(strFilePath, "Default", "DefaultFilament", m_strDefaultFilament);
                WinApi.SetIni(strFilePath, "Default", "SelectedDevice", m_strSelectedDevice);

                WinApi.SetIni(strFilePath, "Etc", "quickSetting", QuickSetting);
            }
            catch (Exception ex) {
                HyTrace.WriteLine("PrinterSetting Save Error : " + ex.Message);
                return false;
            }

            return true;
        }
    }
}
