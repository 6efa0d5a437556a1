/*
 * Loads translated UI strings for one language from translation.xml into a dictionary and answers
 * lookups by key. The constructor parses a language name, falls back to KR, and loads. Setting
 * SelectedLanguage saves the choice to hm.ini and reloads. GetText returns an empty string for
 * unknown keys.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using Cubicreator.ThirdParty.Platform;

namespace Cubicreator.UICore
{
    public class HyTranslation
    {
        /// <summary>
        /// Keys are the element names of the children of the translation root. Values are the TEXT
        /// attributes of entries whose LANGUAGE matches.
        /// </summary>
        private Dictionary<string, string> dicTextList = new Dictionary<string, string>();
        private HyValue._transLanuage selectedLanguage = HyValue._transLanuage.KR;

        public HyValue._transLanuage SelectedLanguage
        {
            get { return selectedLanguage; }
            set
            {
                selectedLanguage = value;
                // Saves the choice to hm.ini under the user's Documents folder before reloading
                // the strings.
                HyValue.SetIni(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Cubicreator 2.5\\Option\\hm.ini", "Machine", "selectedLanguage", selectedLanguage.ToString());
                SetLanguage();
            }
        }

        public HyTranslation(string _lang)
        {
            // A failed TryParse writes the enum's default value into the field, so the field is
            // reset to KR here. Names are matched case-sensitively.
            if (Enum.TryParse(_lang, out selectedLanguage) == false)
            {
                selectedLanguage = HyValue._transLanuage.KR;
            }
            SetLanguage();
        }

        /// <summary>
        /// 언어 설정
        /// </summary>
        public void SetLanguage()
        {
            try
            {
                // Cleared first so that strings from the previous language do not remain. If
                // loading fails partway, the dictionary stays partly filled.
                dicTextList.Clear();
                XmlTextReader tagReader = new XmlTextReader(System.Windows.Forms.Application.StartupPath + "\\translation.xml");
                // A file that contains a DTD throws, and the catch below handles it.
                tagReader.DtdProcessing = DtdProcessing.Prohibit;
                XmlDocument xmlLangFile = new XmlDocument();
                xmlLangFile.Load(tagReader);
                // If there is no translation root element, this throws a NullReferenceException,
                // which is then caught and reported.
                XmlNodeList langList = xmlLangFile.SelectSingleNode("translation").ChildNodes;
                foreach (XmlNode oneTag in langList)
                {
                    string tagName = "";
                    tagName = oneTag.Name.Trim();

                    string text = "";
                    XmlAttribute attNode = oneTag.Attributes["LANGUAGE"];
                    // ToString gives the enum name, such as KR, which must match the attribute
                    // exactly.
                    if (attNode != null && attNode.Value == selectedLanguage.ToString())
                    {
                        attNode = oneTag.Attributes["TEXT"];
                        if (attNode != null)
                        {
                            text = attNode.Value;
                            // A second entry with the same tag name for this language throws here,
                            // and the remaining entries are not loaded.
                            dicTextList.Add(tagName, text);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HyTrace.WriteLineError(ex);
                WinUtil.ShowMessageBoxParent(ex.Message);
            }
        }

        public string GetText(string name)
        {
            // A missing key returns the empty string, not null.
            string _s = "";
            if(dicTextList.ContainsKey(name))
            {
                _s = dicTextList[name];
            }
            return _s;
        }
    }
}
