/*
 * Holds one process-wide private font collection, filled from the application's font folder, and
 * hands out font families from it. GetInstance creates the single instance on first use. Init must
 * run before the getters can return bundled fonts; until then the collection is empty and both
 * getters fall back to the "Gulim" system family. Every family taken from the collection passes
 * through ByName, which on non-Windows platforms swaps it for the system family of the same name.
 */
using System;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using Velvovik.WinFormsUI.Profile;


namespace Cubicreator.UICore
{
    public class HyFontManager
    {
        private static HyFontManager m_Instance;
        /// <summary>
        /// Starts empty and is filled only by Init.
        /// </summary>
        private PrivateFontCollection m_PrivateFonts;

        public static HyFontManager GetInstance()
        {
            if (m_Instance == null)
                m_Instance = new HyFontManager();

            return m_Instance;
        }

        private HyFontManager()
        {
            m_PrivateFonts = new PrivateFontCollection();
        }

        public void Init()
        {
            // Font files are resolved against the executable's startup folder, not the current
            // working directory.
            string strPathFont = Path.Combine(Application.StartupPath, HyMiretoConstant.RESOURCE_FONT_DIR);
            string strFontFile = "";
            

            // Each Open Sans weight and style is a separate file, added one at a time in a fixed
            // order.
            strFontFile = Path.Combine(strPathFont, "OpenSans-Bold.ttf");
            m_PrivateFonts.AddFontFile(strFontFile);
            strFontFile = Path.Combine(strPathFont, "OpenSans-BoldItalic.ttf");
            m_PrivateFonts.AddFontFile(strFontFile);
            strFontFile = Path.Combine(strPathFont, "OpenSans-ExtraBold.ttf");
            m_PrivateFonts.AddFontFile(strFontFile);
            strFontFile = Path.Combine(strPathFont, "OpenSans-ExtraBoldItalic.ttf");
            m_PrivateFonts.AddFontFile(strFontFile);
            strFontFile = Path.Combine(strPathFont, "OpenSans-Italic.ttf");
            m_PrivateFonts.AddFontFile(strFontFile);
            strFontFile = Path.Combine(strPathFont, "OpenSans-Light.ttf");
            m_PrivateFonts.AddFontFile(strFontFile);
            strFontFile = Path.Combine(strPathFont, "OpenSans-LightItalic.ttf");
            m_PrivateFonts.AddFontFile(strFontFile);
            strFontFile = Path.Combine(strPathFont, "OpenSans-Regular.ttf");
            m_PrivateFonts.AddFontFile(strFontFile);
            strFontFile = Path.Combine(strPathFont, "OpenSans-Semibold.ttf");
            m_PrivateFonts.AddFontFile(strFontFile);
            strFontFile = Path.Combine(strPathFont, "OpenSans-SemiboldItalic.ttf");
            m_PrivateFonts.AddFontFile(strFontFile);
        }

        internal FontFamily GetFontFamily()
        {

            // With fonts loaded, the first family in the collection is the default; with none
            // loaded, the system font "Gulim" is used instead.
            if ( m_PrivateFonts.Families.Length > 0 )
                return ByName(m_PrivateFonts.Families[0]);
            else
                return new FontFamily("Gulim");
        }

        // Mono's libgdiplus draws a private collection's glyphs as empty boxes; the family of the same
        // name from the system's fonts draws them.
        private static FontFamily ByName(FontFamily family)
        {
            // Win32NT identifies Windows; any other platform gets a new family looked up by name
            // instead of the collection's own object.
            return Environment.OSVersion.Platform == PlatformID.Win32NT ? family : new FontFamily(family.Name);
        }

        //font 이름을 받아서 return
        internal FontFamily GetFontFamilyByFontName(string strFontName)
        {

            // Names are compared exactly and case-sensitively. An unmatched name falls back to the
            // collection's first family rather than returning null.
            if (m_PrivateFonts.Families.Length > 0)
            {
                foreach (FontFamily fontFamily in m_PrivateFonts.Families)
                {
                    if (fontFamily.Name == strFontName)
                    {
                        return ByName(fontFamily);
                    }
                }
                return ByName(m_PrivateFonts.Families[0]);
            }
            else
                return new FontFamily("Gulim");
        }
    }
}
