/*
 * Holds which sections a report shows, as twelve on/off flags plus a free-text comment, and keeps
 * them in the "ReportSetting" section of an INI file. Each property setter first writes the new
 * value through WinApi.SetIni to the file named by sPathIni, and then stores it in memory. Getters
 * only return the stored field and never read the file. LoadReportSetting reads every key from the
 * file it is given: a key with an empty value gets its default through the property setter, so
 * SetIni is called, while a present value is parsed straight into the field and nothing is
 * written. The file name becomes sPathIni only after all keys are read.
 */
using Cubicreator.ThirdParty.Platform;
using System;
using System.Xml.Serialization;


namespace Cubicreator.UIs
{
    public class ReportSetting
    {

        /// <summary>
        /// In-memory defaults in effect until LoadReportSetting runs: eight flags start true and
        /// four start false.
        /// </summary>
        private bool m_DisplayDetailedInformationSetting = true;
        private bool m_DisplayFilamentSetting = true;
        private bool m_DisplayTemperatureSetting = true;
        private bool m_DisplayQualitySetting = true;
        private bool m_DisplayBaseStructureSetting = true;
        private bool m_DisplaySupportSetting = true;
        private bool m_DisplayInfillSetting = true;
        /// <summary>
        /// These four start false in memory, but LoadReportSetting sets them to true when the file
        /// has no value for them.
        /// </summary>
        private bool m_DisplayRetractionSetting;
        private bool m_DisplaySpeedSetting;
        private bool m_DisplayFixModelSetting;
        private bool m_DisplayCoolSetting;
        private bool m_DisplaySoftwareSetting = true;
        /// <summary>
        /// Comment text; empty until it is set or loaded.
        /// </summary>
        private string m_strComment = string.Empty;

        /// <summary>
        /// File used by every setter; null until LoadReportSetting finishes or a caller assigns it.
        /// </summary>
        public string sPathIni { get; set; }

        public bool DisplayDetailedInformationSetting
        {
            get
            {
                return m_DisplayDetailedInformationSetting;
            }
            set
            {
                // bool.ToString gives "True" or "False", which bool.TryParse reads back during
                // loading without regard to case.
                WinApi.SetIni(sPathIni, "ReportSetting", "DisplayDetailedInformationSetting", value.ToString().Trim());
                // The file is written before the field, so if SetIni throws, the in-memory value
                // stays unchanged.
                m_DisplayDetailedInformationSetting = value;
            }
        }
        public bool DisplayFilamentSetting
        {
            get
            {
                return m_DisplayFilamentSetting;
            }
            set
            {
                WinApi.SetIni(sPathIni, "ReportSetting", "DisplayFilamentSetting", value.ToString().Trim());
                m_DisplayFilamentSetting = value;
            }
        }
        public bool DisplayTemperatureSetting
        {
            get
            {
                return m_DisplayTemperatureSetting;
            }
            set
            {
                WinApi.SetIni(sPathIni, "ReportSetting", "DisplayTemperatureSetting", value.ToString().Trim());
                m_DisplayTemperatureSetting = value;
            }
        }
        public bool DisplayQualitySetting
        {
            get
            {
                return m_DisplayQualitySetting;
            }
            set
            {
                WinApi.SetIni(sPathIni, "ReportSetting", "DisplayQualitySetting", value.ToString().Trim());
                m_DisplayQualitySetting = value;
            }
        }

        public bool DisplayBaseStructureSetting
        {
            get
            {
                return m_DisplayBaseStructureSetting;
            }
            set
            {
                WinApi.SetIni(sPathIni, "ReportSetting", "DisplayBaseStructureSetting", value.ToString().Trim());
                m_DisplayBaseStructureSetting = value;
            }
        }
        public bool DisplaySupportSetting
        {
            get
            {
                return m_DisplaySupportSetting;
            }
            set
            {
                WinApi.SetIni(sPathIni, "ReportSetting", "DisplaySupportSetting", value.ToString().Trim());
                m_DisplaySupportSetting = value;
            }
        }
        public bool DisplayInfillSetting
        {
            get
            {
                return m_DisplayInfillSetting;
            }
            set
            {
                WinApi.SetIni(sPathIni, "ReportSetting", "DisplayInfillSetting", value.ToString().Trim());
                m_DisplayInfillSetting = value;
            }
        }
        /// <summary>
        /// Each INI key is a string literal equal to the property name; changing the literal makes
        /// files written earlier look empty for that key, which then loads as true.
        /// </summary>
        public bool DisplayRetractionSetting
        {
            get
            {
                return m_DisplayRetractionSetting;
            }
            set
            {
                WinApi.SetIni(sPathIni, "ReportSetting", "DisplayRetractionSetting", value.ToString().Trim());
                m_DisplayRetractionSetting = value;
            }
        } 
        public bool DisplaySpeedSetting
        {
            get
            {
                return m_DisplaySpeedSetting;
            }
            set
            {
                WinApi.SetIni(sPathIni, "ReportSetting", "DisplaySpeedSetting", value.ToString().Trim());
                m_DisplaySpeedSetting = value;
            }
        }
        public bool DisplayFixModelSetting
        {
            get
            {
                return m_DisplayFixModelSetting;
            }
            set
            {
                WinApi.SetIni(sPathIni, "ReportSetting", "DisplayFixModelSetting", value.ToString().Trim());
                m_DisplayFixModelSetting = value;
            }
        }
        public bool DisplayCoolSetting
        {
            get
            {
                return m_DisplayCoolSetting;
            }
            set
            {
                WinApi.SetIni(sPathIni, "ReportSetting", "DisplayCoolSetting", value.ToString().Trim());
                m_DisplayCoolSetting = value;
            }
        }
        public bool DisplaySoftwareSetting
        {
            get
            {
                return m_DisplaySoftwareSetting;
            }
            set
            {
                WinApi.SetIni(sPathIni, "ReportSetting", "DisplaySoftwareSetting", value.ToString().Trim());
                m_DisplaySoftwareSetting = value;
            }
        }
        public string Comment
        {
            get
            {
                return m_strComment;
            }
            set
            {
                // A null value throws at Trim before anything is stored. The file gets the trimmed
                // text while the field keeps the text as given, so " draft " is written as "draft"
                // but read back as " draft " until the next load.
                WinApi.SetIni(sPathIni, "ReportSetting", "Comment", value.Trim());
                m_strComment = value;
            }
        }
        /// <summary>
        /// Keys are read from strFileName, whatever sPathIni holds. The blocks are independent:
        /// each reads one key, then either sets its default through the setter or parses into its
        /// own field, so their order does not matter.
        /// </summary>
        public void LoadReportSetting(string strFileName)
        {
            string sValue = string.Empty;
            sValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplayDetailedInformationSetting").Trim();
            // Trim runs first, so a value made only of whitespace also counts as empty and gets
            // the default.
            if (string.IsNullOrEmpty(sValue))
            {
                DisplayDetailedInformationSetting = true;
            }
            else
            {
                // bool.TryParse accepts "true" or "false" in any case; any other text, such as "1"
                // or "yes", leaves the field false, and the file is not rewritten.
                bool.TryParse(sValue, out m_DisplayDetailedInformationSetting);
            }
           sValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplayFilamentSetting").Trim();
           if (string.IsNullOrEmpty(sValue))
            {
                DisplayFilamentSetting = true;
            }
            else
            {
                bool.TryParse(sValue, out m_DisplayFilamentSetting);
            }
            sValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplayTemperatureSetting").Trim();
            if (string.IsNullOrEmpty(sValue))
            {
                DisplayTemperatureSetting = true;
            }
            else
            {
                bool.TryParse(sValue, out m_DisplayTemperatureSetting);
            }
            // A present value is written to the field, bypassing the setter, so loading does not
            // rewrite keys the file already holds.
            sValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplayQualitySetting").Trim();
            if (string.IsNullOrEmpty(sValue))
            {
                DisplayQualitySetting = true;
            }
            else
            {
                bool.TryParse(sValue, out m_DisplayQualitySetting);
            }
            sValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplayBaseStructureSetting").Trim();
            if (string.IsNullOrEmpty(sValue))
            {
                DisplayBaseStructureSetting = true;
            }
            else
            {
                bool.TryParse(sValue, out m_DisplayBaseStructureSetting);
            }
            sValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplaySupportSetting").Trim();
            if (string.IsNullOrEmpty(sValue))
            {
                DisplaySupportSetting = true;
            }
            else
            {
                bool.TryParse(sValue, out m_DisplaySupportSetting);
            }
            sValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplayInfillSetting").Trim();
            if (string.IsNullOrEmpty(sValue))
            {
                DisplayInfillSetting = true;
            }
            else
            {
                bool.TryParse(sValue, out m_DisplayInfillSetting);
            }
            sValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplayRetractionSetting").Trim();
            if (string.IsNullOrEmpty(sValue))
            {
                // Unlike its field initializer, this flag becomes true when the file has no value
                // for it; the same holds for speed, fix model and cool below.
                DisplayRetractionSetting = true;
            }
            else
            {
                bool.TryParse(sValue, out m_DisplayRetractionSetting);
            }
            sValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplaySpeedSetting").Trim();
            if (string.IsNullOrEmpty(sValue))
            {
                DisplaySpeedSetting = true;
            }
            else
            {
                bool.TryParse(sValue, out m_DisplaySpeedSetting);
            }
            sValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplayFixModelSetting").Trim();
            if (string.IsNullOrEmpty(sValue))
            {
                DisplayFixModelSetting = true;
            }
            else
            {
                bool.TryParse(sValue, out m_DisplayFixModelSetting);
            }
            // A value that fails to parse gives false here too, not the true used for an empty
            // value.
            sValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplayCoolSetting").Trim();
            if (string.IsNullOrEmpty(sValue))
            {
                DisplayCoolSetting = true;
            }
            else
            {
                bool.TryParse(sValue, out m_DisplayCoolSetting);
            }
            sValue = WinApi.GetIni(strFileName, "ReportSetting", "DisplaySoftwareSetting").Trim();
            if (string.IsNullOrEmpty(sValue))
            {
                DisplaySoftwareSetting = true;
            }
            else
            {
                bool.TryParse(sValue, out m_DisplaySoftwareSetting);
            }
            // The comment has no parsing step; any non-empty text is kept.
            sValue = WinApi.GetIni(strFileName, "ReportSetting", "Comment").Trim();
            if (string.IsNullOrEmpty(sValue))
            {
                // An empty value goes through the setter and so writes an empty Comment entry.
                Comment = "";
            }
            else
            {
                m_strComment = sValue.Trim();
            }
            // Assigned last, so setters called after loading write to this file.
            sPathIni = strFileName;
        }
    }
}
