/*
 * Loads the program's UI texts for the chosen language from Excel workbooks in the Language folder
 * next to the executable and serves them by key. A single lazily created instance reads the
 * default language from a registry value at construction and falls back to English. Setting
 * CurrentLanguage or calling SetLanguage runs Init, which rescans the folder for additional
 * language workbooks and then rebuilds the key-to-text table from the workbook for the current
 * language. GetText loads the table on first use when it is empty, and returns the key itself when
 * no text is found.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Cubicreator.UICore
{
	class HyLanguageManager
	{
		private static string PRODUCT_NAME = "Cubicreator2.5";
		private static string REGISTRY_ROOT = "HKEY_LOCAL_MACHINE";
		/// <summary>
		/// Registry path and value name that the constructor reads to pick the default language.
		/// </summary>
		private static string REGISTRY_KEY = "SOFTWARE\\\\Wow6432Node\\\\Microsoft\\\\Windows\\\\CurrentVersion\\\\Uninstall\\\\" + PRODUCT_NAME;
		private static string REGISTRY_LANGUAGE_NAME = "NSIS:Language";
		private static HyLanguageManager m_Instance = null;

		private HyLanguageType m_CurrentLanguage;
		private HyLanguageType m_DefaultLanguage;
		/// <summary>
		/// Maps each additional language name, taken from its workbook's first row, to that
		/// workbook's path; GetLanguageFileInFolder rebuilds it.
		/// </summary>
		private Dictionary<string, string> m_AdditionalLanguageFileList = new Dictionary<string, string>();
		private string m_strSelectgedAdditionalLanguageName = string.Empty;
		/// <summary>
		/// Key-to-text table for the current language; GetText treats an empty table as not yet
		/// loaded.
		/// </summary>
		private Dictionary<string, string> m_TextLanuage = new Dictionary<string, string>();

		internal HyLanguageType CurrentLanguage
		{
			get { return m_CurrentLanguage; }
			set
			{
				m_CurrentLanguage = value;
				// The table is reloaded before the form editor manager is told about the new
				// language.
				Init();
				HyFormEditorManager.GetInstance().UpdateLanguage(m_CurrentLanguage);
			}
		}
		internal HyLanguageType DefaultLanguage
		{
			get { return m_DefaultLanguage; }
		}
		public List<string> AdditionalLanguageList
		{
			get
			{
				// Returns a new list, so callers can't change the name-to-file map through it.
				List<string> arrNames = new List<string>();
				foreach (string strName in m_AdditionalLanguageFileList.Keys)
				{
					arrNames.Add(strName);
				}
				return arrNames;
			}
		}
		public string SelectgedAdditionalLanguageName
		{
			get { return m_strSelectgedAdditionalLanguageName; }
			set { m_strSelectgedAdditionalLanguageName = value; }
		}
		internal static HyLanguageManager GetInstance()
		{
			if (null == m_Instance)
				m_Instance = new HyLanguageManager();
			return m_Instance;
		}
		private HyLanguageManager()
		{
			string strDefault = HyLanguageType.HY_LANGUAGE_ENGLISH.ToString();
			string strKey = REGISTRY_ROOT + "\\" + REGISTRY_KEY;
			// Registry.GetValue returns null when the key itself is missing, and the default when
			// only the value is missing; both cases end up as English.
			string strLanguage = (string)Registry.GetValue(strKey, REGISTRY_LANGUAGE_NAME, strDefault);
			if (null == strLanguage)
				strLanguage = strDefault;
			// Case is ignored, but a stored value that isn't a HyLanguageType name makes
			// Enum.Parse throw.
			m_DefaultLanguage = (HyLanguageType)Enum.Parse(typeof(HyLanguageType), strLanguage, true);
		}
		internal void Init()
		{
			GetLanguageFileInFolder();
			XSSFWorkbook oWorkbook;
			XSSFSheet oSheet;
			string strFile = string.Empty;
			string strExe = System.Windows.Forms.Application.ExecutablePath;
			string strFolder = Path.GetDirectoryName(strExe) + "\\Language\\";
			// Any language value not handled below leaves strFile empty, so the File.Exists check
			// returns early.
			if (HyLanguageType.HY_LANGUAGE_ENGLISH == m_CurrentLanguage)
			{
				strFile = strFolder + "Language_ENG.xlsx";
			}
			else if (HyLanguageType.HY_LANGUAGE_KOREAN == m_CurrentLanguage)
			{
				strFile = strFolder + "Language_KOR.xlsx";
			}
			else if (HyLanguageType.HY_LANGUAGE_ADDITIONAL == m_CurrentLanguage)
			{
				if (m_strSelectgedAdditionalLanguageName != string.Empty && m_AdditionalLanguageFileList.ContainsKey(m_strSelectgedAdditionalLanguageName))
				{
					strFile = m_AdditionalLanguageFileList[m_strSelectgedAdditionalLanguageName];
				}
				else
				{
					// An additional language whose name is unset or unknown is switched to
					// English, and m_CurrentLanguage is changed to match.
					m_CurrentLanguage = HyLanguageType.HY_LANGUAGE_ENGLISH;
					strFile = strFolder + "Language_ENG.xlsx";
				}
			}
			// A missing file returns before the table is cleared, so the previous language's texts
			// stay in use.
			if (!File.Exists(strFile))
				return;
			using (FileStream oStream = new FileStream(strFile, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				oWorkbook = new XSSFWorkbook(oStream);
				// Only the first sheet of the workbook is read.
				oSheet = (XSSFSheet)oWorkbook.GetSheet(oWorkbook.GetSheetAt(0).SheetName);
				m_TextLanuage.Clear();
				if (null != oSheet)
				{
					// Rows are keyed by the trimmed first cell; a duplicate key keeps the later text,
					// and a row without a text cell is skipped.
					for (int i = 0; i <= oSheet.LastRowNum; i++)
					{
						IRow oRow = oSheet.GetRow(i);
						if (null != oRow && oRow.PhysicalNumberOfCells > 0)
						{
							ICell oText = oRow.GetCell(1);
							if (null != oText)
								m_TextLanuage[oRow.Cells[0].ToString().Trim()] = oText.ToString();
						}
					}
				}
			}
		}
		/// <summary>
		/// Opens every .xlsx or .xls file in the folder and takes the trimmed second cell of the
		/// first sheet's first row as the language name. English and Korean are left out because
		/// Init maps them to fixed files.
		/// </summary>
		internal void GetLanguageFileInFolder()
		{
			string strFolder = System.Windows.Forms.Application.StartupPath + "\\Language\\";
			if (!Directory.Exists(strFolder))
				return;
			string[] arrFiles = Directory.GetFiles(strFolder);
			m_AdditionalLanguageFileList.Clear();
			XSSFWorkbook oWorkbook = null;
			XSSFSheet oSheet = null;
			FileStream oStream = null;
			FileInfo oInfo = null;
			string strName = string.Empty;
			try
			{
				IRow oRow;
				foreach (string strFile in arrFiles)
				{
					oInfo = new FileInfo(strFile);
					if (oInfo.Extension.ToUpper() == ".XLSX" || oInfo.Extension.ToUpper() == ".XLS")
					{
						oStream = new FileStream(strFile, FileMode.Open, FileAccess.Read);
						oWorkbook = new XSSFWorkbook(oStream);
						oSheet = (XSSFSheet)oWorkbook.GetSheet(oWorkbook.GetSheetAt(0).SheetName);
						if (oSheet.PhysicalNumberOfRows != 0)
						{
							oRow = oSheet.GetRow(0);
							if (null != oRow && oRow.Cells.Count > 1 && CellType.String == oRow.Cells[1].CellType)
							{
								strName = oRow.Cells[1].StringCellValue.Trim();
								if (strName != "HY_LANGUAGE_ENGLISH" && strName != "HY_LANGUAGE_KOREAN")
									m_AdditionalLanguageFileList.Add(strName, strFile);
							}
						}
						oStream.Close();
					}
				}
			}
			catch (Exception ex)
			{
				if (null != oStream)
					oStream.Close();
				// Names found before the failure stay in the list.
				HyTrace.WriteLineError(ex);
			}
		}
		/// <summary>
		/// For example, if the table has no row for "OK", GetText("OK") returns "OK".
		/// </summary>
		internal string GetText(string key)
		{
			if (0 == m_TextLanuage.Count)
				Init();
			string strText = "";
			if (m_TextLanuage.ContainsKey(key))
				strText = m_TextLanuage[key];
			else
				strText = key;
			return strText;
		}
		internal void SetLanguage(HyLanguageType eLanguage)
		{
			m_CurrentLanguage = eLanguage;
			Init();
		}
	}
}
