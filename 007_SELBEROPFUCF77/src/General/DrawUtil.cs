/*
 * Draws a square marker of the given size centered on a point, optionally filled inside its
 * outline.
 */
using System.Drawing;

namespace SELBERO.PF.UCF77.General
{
    class DrawUtil
    {
        public static void DrawSelectionPoint (Graphics graphics, Point pt, int size, Pen pen, Brush fillBrush = null)
        {
            var halfsize = size/2;
            var drawrect = new Rectangle (pt.X - halfsize, pt.Y - halfsize, size, size);

            //first draw rectangle
            graphics.DrawRectangle (pen, drawrect);
            //fill the rect inside the border
            if (fillBrush != null)
            {
                // Moving the top-left in by one keeps the fill off the left and top border lines.
                // For example, size 6 at (10,10) outlines from (7,7) and fills from (8,8) with
                // width 5.
                drawrect.X++;
                drawrect.Y++;
                drawrect.Width--;
                drawrect.Height--;
                graphics.FillRectangle (fillBrush, drawrect);
            }
        }

    }
}
