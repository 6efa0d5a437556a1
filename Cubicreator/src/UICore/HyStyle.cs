/*
 * Applies one font to a WinForms control and, recursively, to every control nested in it.
 */
using System.Drawing;
using System.Windows.Forms;
using Velvovik.WinFormsUI.Profile;


namespace Cubicreator.UICore
{
    public class HyStyle
    {
        public static void SetFont(Control oControl, Font oFont)
        {
            if (oFont == null)
            {
                // Without a font, a default is built once from the font manager's family and the
                // theme's body size, and that same Font object is passed down to every nested
                // control.
                float fSize = HyMiretoConstant.Theme.TOOL_WINDOW_BODY_FONT_SIZE;
                oFont = new Font(HyFontManager.GetInstance().GetFontFamily(), fSize);
            }
            oControl.Font = oFont;            
            
            if (oControl.Controls != null)
            {
                foreach (Control ctrl in oControl.Controls)
                {
                    HyStyle.SetFont(ctrl, oFont);
                }
            }
        }



    }
}
