/*
 * Holds release-history entries and answers per-language queries over them: the newest entry's
 * text, all entries with the latest date first, and the count. LoadReleaseItems appends entries
 * parsed from a file whose text is a run of HyReleaseHistoryItem XML elements. SaveRelaseItems
 * writes each entry's XML back-to-back, the form the loader splits apart. Language matching uses
 * Equals on each item's Language, and dates come from UpdateDate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Cubicreator.ThirdParty.Util;
using Cubicreator.ThirdParty.Platform;

namespace Cubicreator.UICore
{
    public class HyReleaseHistoryInfo
    {
        private List<HyReleaseHistoryItem> m_VersionInfoList;

        public List<HyReleaseHistoryItem> VersionInfoList
        {
            get { return m_VersionInfoList; }
            set { m_VersionInfoList = value; }
        }

        private String m_strFileName = String.Empty;

        public HyReleaseHistoryInfo()
        {
            m_VersionInfoList = new List<HyReleaseHistoryItem>();
        }

        public String GetLatestVersionInfo(HyLanguageType langType)
        {
            // A linear scan keeps the entry with the strictly latest UpdateDate, so on equal dates
            // the first in list order wins; with no entry in that language the result is an empty
            // string.
            HyReleaseHistoryItem item = null;
            foreach (HyReleaseHistoryItem i in m_VersionInfoList)
            {
                if (langType.Equals(i.Language))
                {
                    if (item == null)
                    {
                        item = i;
                    }
                    else
                    {
                        if (i.UpdateDate > item.UpdateDate)
                        {
                            item = i;
                        }
                    }
                }
            }

            if (item == null)
                return String.Empty;

            return item.ToPlainText();
        }

        public String GetAllVersionInfo(HyLanguageType langType)
        {
            String strInfo = String.Empty;

            // Sorts the shared list in place with the latest dates first, so later readers see
            // that order too; each matching entry's text is followed by a blank line.
            m_VersionInfoList.Sort(CompareReleaseItem);
            foreach (HyReleaseHistoryItem i in m_VersionInfoList)
            {
                if (langType.Equals(i.Language))
                {
                    strInfo += i.ToPlainText() + "\r\n\r\n";
                }
            }

            return strInfo;
        }

        public Int32 GetVersionInfoCount(HyLanguageType langType)
        {
            Int32 iCount = 0;
            foreach (HyReleaseHistoryItem i in m_VersionInfoList)
            {
                if (langType.Equals(i.Language))
                {
                    iCount++;
                }
            }

            return iCount;
        }

        /// <summary>
        /// Delegates to HyReleaseHistoryItem.Compare, which orders later dates first.
        /// </summary>
        public Int32 CompareReleaseItem(HyReleaseHistoryItem x, HyReleaseHistoryItem y)
        {
            return x.Compare(y);
        }

        public bool LoadReleaseItems(String strFilePath)
        {
            FileStream fs = null;
            StreamReader sr = null;

            String strText = String.Empty;

            try
            {
                // A null, empty or missing path returns false without touching the list.
                if (String.IsNullOrEmpty(strFilePath) || !File.Exists(strFilePath))
                {
                    return false;
                }

                fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                sr = new StreamReader(fs);

                strText = sr.ReadToEnd();

                sr.Close(); sr = null;
                fs.Close(); fs = null;

                #region XML로 구성된 데이터

                // Collects the item closing tag </HyReleaseHistoryItem> to use as the split
                // separator.
                String pattern = "\\<\\/HyReleaseHistoryItem>";
                Regex regex = new Regex(pattern);

                MatchCollection matches = regex.Matches(strText);
                List<String> listSepearateWord = new List<String>();
                // New items are appended after any already loaded, so list positions are offset by
                // the existing count.
                Int32 iBaseIndex = m_VersionInfoList.Count;

                for (Int32 i = 0; i < matches.Count; i++)
                {
                    // Every match is the same closing tag, so the separator list ends up with at
                    // most one entry.
                    if (!listSepearateWord.Contains(matches[i].Value.ToString()))
                    {
                        listSepearateWord.Add(matches[i].Value.ToString());
                    }

                    // One empty item is added per closing tag, so index i of the split text lines
                    // up with index iBaseIndex + i of the list.
                    m_VersionInfoList.Add(new HyReleaseHistoryItem());
                }



                // Each piece before a closing tag still holds its opening tag. For example, two
                // items give three pieces, and the last is trailing text without the element name,
                // which the check below skips.
                String[] ResultText = strText.Split(listSepearateWord.ToArray(), StringSplitOptions.None);

                for (Int32 i = 0; i < ResultText.Length; i++)
                {
                    String strResult = ResultText[i];

                    if (strResult.Contains("HyReleaseHistoryItem") == true)
                    {
                        // The closing tag removed by Split is added back before parsing, and the
                        // parsed values are copied into the placeholder at the same index, so the
                        // list keeps the object created above.
                        HyReleaseHistoryItem item = (HyReleaseHistoryItem)m_VersionInfoList[iBaseIndex + i].Editor.LoadClassFromXmlString(strResult + "</HyReleaseHistoryItem>", XmlBasePropertyType.HyVersionInfo);
                        WinUtil.CopyAllProperty<HyReleaseHistoryItem>(item, m_VersionInfoList[iBaseIndex + i]);
                    }
                }

                #endregion
            }
            catch (Exception e)
            {
                // Items appended before the failure stay in the list; the message goes to the
                // trace and false is returned.
                if (sr != null)
                    sr.Close();
                if (fs != null)
                    fs.Close();

                HyTrace.WriteLine(e.Message);
                return false;
            }
            return true;
        }

        public bool SaveRelaseItems(String strFileName)
        {
            // A null or empty list writes nothing and returns false, leaving any existing file as
            // it is.
            if (m_VersionInfoList == null || m_VersionInfoList.Count == 0)
            {
                return false;
            }

            FileStream fs = null;
            try
            {
                // FileMode.Create replaces the content of an existing file.
                fs = new FileStream(strFileName, FileMode.Create, FileAccess.Write, FileShare.Write);

                byte[] buffer = null;
                foreach (HyReleaseHistoryItem item in m_VersionInfoList)
                {
                    // Each item serializes itself through its own editor into the reused buffer; a
                    // null buffer writes nothing for that item.
                    item.Editor.SaveClassToXmlMemoryStream(item, ref buffer);

                    if (buffer != null)
                    {
                        fs.Write(buffer, 0, buffer.Length);
                    }
                }

                fs.Close();
            }
            catch (Exception e)
            {
                if (fs != null)
                    fs.Close();

                HyTrace.WriteLine(e.Message);
                return false;
            }
            return true;
        }

    }
}
