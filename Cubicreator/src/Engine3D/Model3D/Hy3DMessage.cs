using System.Collections.Generic;
using Cubicreator.Engine3D.Model3D._3DUI;

namespace Cubicreator.Engine3D.Model3D
{
    /// <summary>
    /// The on-screen message board: timed messages at one of the nine DisplayLocations (stacked
    /// downwards when several share one) and one fixed text line placed by PrintText. All are
    /// Hy3DFlyerText children drawn in window pixels.
    /// </summary>
    public class Hy3DMessage : Hy3DModel
    {
        private const int MARGIN = 10;
        private const int SPACING = 4;

        private Hy3DFlyerText mPrintText = null;
        private int mPrintX, mPrintY;

        public Hy3DMessage(object ctrl, string name) : base(ctrl, name, 0)
        {
            Pickable = false;
        }

        /// <summary>
        /// Shows message at loc; after displayedTime ms it flies off the top and removes itself.
        /// bReplace first removes the messages already shown at loc; a null color keeps the
        /// default text color.
        /// </summary>
        public void ShowMessage(string message, DisplayLocation loc, int displayedTime, bool bReplace, Hy3DColor color)
        {
            if (bReplace)
            {
                foreach (Hy3DNode node in new List<Hy3DNode>(GetChildList()))
                {
                    if (node != mPrintText && ((Hy3DFlyerText)node).MyLocation == loc)
                    {
                        RemoveChild(node);
                    }
                }
            }
            Hy3DFlyerText text = new Hy3DFlyerText(Context);
            text.MyLocation = loc;
            if (color != null)
            {
                text.FontColor = color;
            }
            text.ShowMessage(message, displayedTime);
            AddChild(text);
            Resize();
            ((Hy3DControl)Context).Invalidate(false);
        }

        /// <summary>
        /// Sets the fixed text line, x and y counted in pixels from the top left of the view.
        /// </summary>
        public void PrintText(string text, int x, int y, int fontSize)
        {
            if (mPrintText == null)
            {
                mPrintText = new Hy3DFlyerText(Context, Name + "_text");
                AddChild(mPrintText);
            }
            mPrintText.FontSize = fontSize;
            mPrintText.Text = text;
            mPrintX = x;
            mPrintY = y;
            Resize();
        }

        /// <summary>
        /// Places every text for the present view size. Positions are GL window pixels (origin at
        /// the bottom left) of each text's top left corner.
        /// </summary>
        public void Resize()
        {
            Hy3DControl ctrl = (Hy3DControl)Context;
            int w = ctrl.ScreenWidth, h = ctrl.ScreenHeight;
            int[] count = new int[9];
            foreach (Hy3DNode node in GetChildList())
            {
                Hy3DFlyerText text = (Hy3DFlyerText)node;
                if (text == mPrintText)
                {
                    text.Position.Set(mPrintX, h - mPrintY, 0);
                    continue;
                }
                // DisplayLocation runs left, right, centre within top, middle, bottom rows.
                int loc = (int)text.MyLocation;
                float step = (count[loc]++) * (text.Height + SPACING);
                int column = loc % 3, row = loc / 3;
                float x = column == 0 ? MARGIN : (column == 1 ? w - text.Width - MARGIN : (w - text.Width) / 2);
                float y = row == 0 ? h - MARGIN : (row == 1 ? (h + text.Height) / 2 : MARGIN + text.Height);
                text.Position.Set(x, y - step, 0);
            }
        }
    }
}
