/*
 * Holds one release note (program name, version, date, text and language) and carries its own XML
 * editor, which is used to read and write it. A new item takes its date from the creation time and
 * defaults to English.
 */
using System;
using Cubicreator.ThirdParty.Util;

namespace Cubicreator.UICore
{
    public class HyReleaseHistoryItem
    {
        private HyXmlEditor m_Editor = null;
        public HyXmlEditor Editor
        {
            get { return m_Editor; }
        }
        private String m_strProgramName = String.Empty;
        public String ProgramName
        {
            get { return m_strProgramName; }
            set { m_strProgramName = value; }
        }

        private String m_strVersion = String.Empty;
        public String Version
        {
            get { return m_strVersion; }
            set { m_strVersion = value; }
        }

        private DateTime m_UpdateDate = DateTime.Now;
        public DateTime UpdateDate
        {
            get { return m_UpdateDate; }
            set { m_UpdateDate = value; }
        }

        private String m_strContent = String.Empty;
        public String Content
        {
            get { return m_strContent; }
            set { m_strContent = value; }
        }

        private HyLanguageType m_Language = HyLanguageType.HY_LANGUAGE_ENGLISH;

        public HyLanguageType Language
        {
            get { return m_Language; }
            set { m_Language = value; }
        }

        public HyReleaseHistoryItem()
        {
            m_Editor = new HyXmlEditor("ReleaseHistoryItem");
        }

        public String ToPlainText()
        {
            // The date prints as a four-digit year, month and day separated by dots, followed by a
            // blank line and the content.
            return String.Format("  Version: {0}   Update: {1:yyyy.MM.dd}\r\n\r\n{2}", m_strVersion, m_UpdateDate, m_strContent);
        }

        /// <summary>
        /// Returns 1 when x is later than this item, 0 when the dates are equal and -1 otherwise,
        /// so List.Sort with this comparison puts the latest dates first.
        /// </summary>
        public Int32 Compare(HyReleaseHistoryItem x)
        {
            if (x.UpdateDate > UpdateDate)
            {
                return 1;
            }
            else if (x.UpdateDate == UpdateDate)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
    }
}
