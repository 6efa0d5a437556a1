/*
 * Renders a legend bitmap for the G-code view: seven coloured squares, one per segment type, each
 * with a localized label to its right. The bitmap is drawn on a 130 by 180 plane anchored at the
 * left top. Each square's colour comes from the same Hy3DGcodeSegment.GetGcodeColor lookup, called
 * with false, that segment drawing uses.
 */
using System.Drawing.Drawing2D;
using System.Drawing;

using Cubicreator.Engine3D.Model3D._3DUI;
using Cubicreator.UICore;

namespace Cubicreator.Engine3D.Model3D.ModelTemplate3D
{
    class Hy3DGCodeColorTable : Hy3DViewPlane
    {
        public Hy3DGCodeColorTable(object context, string name = "ViewTable")
            : base(context, name, 130, 180)
        {
            Location = UiLocation.LEFT_TOP;
        }

        public override System.Drawing.Bitmap MakePlaneBitmap(int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics graphics = Graphics.FromImage(bitmap);
            Rectangle rect = new Rectangle(0, 0, width, height);

            LinearGradientBrush br = new LinearGradientBrush(new Point(0, 0), new Point(0, 30), Color.FromArgb(255, 255, 0, 0), Color.FromArgb(255, 0, 255, 0));

            int fRectWidth = 5;
            int rctWidthSize = 20;   int rectHeightSize = 20;

            // The order of this array must match gcodeText below, because the loop reads both with
            // the same index.
            SolidBrush[] brush = new SolidBrush[7] {new SolidBrush(Hy3DGcodeSegment.GetGcodeColor(SegmentType.RAFT, false).AsColor()),
                                                    new SolidBrush(Hy3DGcodeSegment.GetGcodeColor(SegmentType.INFILL, false).AsColor()),
                                                    new SolidBrush(Hy3DGcodeSegment.GetGcodeColor(SegmentType.INNERWALL, false).AsColor()),
                                                    new SolidBrush(Hy3DGcodeSegment.GetGcodeColor(SegmentType.OUTERWALL, false).AsColor()),
                                                    new SolidBrush(Hy3DGcodeSegment.GetGcodeColor(SegmentType.SUPPORT, false).AsColor()),
                                                    new SolidBrush(Hy3DGcodeSegment.GetGcodeColor(SegmentType.TRAVEL, false).AsColor()),
                                                    new SolidBrush(Hy3DGcodeSegment.GetGcodeColor(SegmentType.RETRACTION, false).AsColor())};

            HyLanguageManager lang = HyLanguageManager.GetInstance();

            // Labels are looked up by key through the shared language manager, so the legend
            // follows the current language when the bitmap is made.
            string[] gcodeText = new string[7] 
            { 
                lang.GetText("lblRaftType"),                    //라프트 
                lang.GetText("lblBasic_InfillTilte"),           // 채우기
                lang.GetText("gcode_innerwall"),                // 내부외곽
                lang.GetText("gcode_outerwall"),                //외부외곽
                lang.GetText("lblModelSupport"),                //서포터
                lang.GetText("gcode_travel"),                   //이동
                lang.GetText("lblExpert_RetractTitle") 
            };

            Font font = new Font("Malgun Gothic", 8, FontStyle.Bold);
            Brush fontBrush = new SolidBrush(Color.White);

            // The count of 7 is tied to the lengths of both the brush array and the label array.
            for (int index = 0; index < 7; index++)
            {
                // Rows are 25 pixels apart (a 20-pixel square plus a 5-pixel gap) and start 5
                // pixels in. The last row, index 6, starts at y = 5 + 6 × 25 = 155 and ends at
                // 175, inside the 180-pixel height.
                Rectangle rectRectangle = new Rectangle(fRectWidth, fRectWidth + index * (rectHeightSize + fRectWidth), rctWidthSize, rectHeightSize);
                graphics.FillRectangle(brush[index], rectRectangle);
                string draw = gcodeText[index];
                // The text is measured with the bitmap width as its layout limit, and the
                // resulting height is used to centre the label vertically against the 20-pixel
                // square.
                SizeF drawSize = graphics.MeasureString(draw, font, width);

                // The label starts at x = 30, which is 5 pixels right of the square's right edge
                // at 25.
                graphics.DrawString(draw, font, fontBrush, new PointF(fRectWidth * 2 + rctWidthSize, fRectWidth + index *  (rectHeightSize + fRectWidth) + (rectHeightSize - drawSize.Height) / 2));
            }

            return bitmap;
        }
    }
}
