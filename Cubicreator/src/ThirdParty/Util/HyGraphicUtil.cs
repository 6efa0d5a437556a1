/*
 * Builds a closed GraphicsPath for a rectangle where each corner can be rounded or square. The
 * main Create traces the outline clockwise from the top-left corner. At each corner it adds either
 * a quarter arc or two straight lines, with straight edges in between. The other overloads only
 * fill in defaults: all corners rounded and a radius of 5.
 */
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Cubicreator.ThirdParty.Util
{
    public class HyGraphicUtil
    {
        public class RoundedRectangle
        {
            public enum RectangleCorners
            {
                /// <summary>
                /// The values are single bits so corners can be combined with |; for example,
                /// TopLeft | BottomRight is 9.
                /// </summary>
                None = 0,
                TopLeft = 1,
                TopRight = 2,
                BottomLeft = 4,
                BottomRight = 8,
                All = TopLeft | TopRight | BottomLeft | BottomRight
            }

            public static GraphicsPath Create(int x, int y, int width, int height, int radius, RectangleCorners corners)
            {
                // r2 is the diameter, and each arc sits in an r2 × r2 box tucked into its corner.
                // Every edge runs between points that are radius in from the corners, so rounded
                // and square corners meet the same edges. For example, (0, 0, 100, 40) with radius
                // 5 gives a top edge from (5, 0) to (95, 0) and a top-left arc box at (0, 0, 10,
                // 10). The arcs only stay apart while 2 × radius is no more than the width and the
                // height.
                int xw = x + width;
                int yh = y + height;
                int xwr = xw - radius;
                int yhr = yh - radius;
                int xr = x + radius;
                int yr = y + radius;
                int r2 = radius * 2;
                int xwr2 = xw - r2;
                int yhr2 = yh - r2;

                GraphicsPath p = new GraphicsPath();

                p.StartFigure();

                //Top Left Corner
                if ((RectangleCorners.TopLeft & corners) == RectangleCorners.TopLeft)
                {
                    // GDI+ angles start on the positive x axis and run clockwise on screen, so
                    // sweeping 90 degrees from 180 draws the upper-left quarter. The other corners
                    // continue from 270, 0 and 90.
                    p.AddArc(x, y, r2, r2, 180, 90);
                }
                else
                {
                    // A square corner is two lines through the corner point that start and end
                    // where the arc would, so the path stays continuous either way.
                    p.AddLine(x, yr, x, y);
                    p.AddLine(x, y, xr, y);
                }


                p.AddLine(xr, y, xwr, y);

                //Top Right Corner
                if ((RectangleCorners.TopRight & corners) == RectangleCorners.TopRight)
                {
                    p.AddArc(xwr2, y, r2, r2, 270, 90);
                }
                else
                {

                    p.AddLine(xwr, y, xw, y);
                    p.AddLine(xw, y, xw, yr);

                }
                p.AddLine(xw, yr, xw, yhr);

                //Bottom Right Corner
                if ((RectangleCorners.BottomRight & corners) == RectangleCorners.BottomRight)
                {
                    p.AddArc(xwr2, yhr2, r2, r2, 0, 90);

                }
                else
                {
                    p.AddLine(xw, yhr, xw, yh);
                    p.AddLine(xw, yh, xwr, yh);

                }

                p.AddLine(xwr, yh, xr, yh);

                //Bottom Left Corner
                if ((RectangleCorners.BottomLeft & corners) == RectangleCorners.BottomLeft)
                {
                    p.AddArc(x, yhr2, r2, r2, 90, 90);
                }
                else
                {
                    p.AddLine(xr, yh, x, yh);
                    p.AddLine(x, yh, x, yhr);
                }

                p.AddLine(x, yhr, x, yr);

                // CloseFigure joins the last line back to the starting point, giving one closed
                // shape for FillPath or DrawPath.
                p.CloseFigure();
                return p;
            }

            public static GraphicsPath Create(Rectangle rect, int radius, RectangleCorners c)
            {
                return Create(rect.X, rect.Y, rect.Width, rect.Height, radius, c);
            }
            public static GraphicsPath Create(int x, int y, int width, int height, int radius)
            {
                return Create(x, y, width, height, radius, RectangleCorners.All);
            }
            public static GraphicsPath Create(Rectangle rect, int radius)
            {
                return Create(rect.X, rect.Y, rect.Width, rect.Height, radius);
            }
            public static GraphicsPath Create(int x, int y, int width, int height)
            {
                // A radius of 5 is the default when none is given.
                return Create(x, y, width, height, 5);
            }
            public static GraphicsPath Create(Rectangle rect)
            {
                return Create(rect.X, rect.Y, rect.Width, rect.Height);
            }
        }
    }
}
