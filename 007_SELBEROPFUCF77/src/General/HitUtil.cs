using System;
using System.Drawing;

namespace SELBERO.PF.UCF77.General
{
    public class HitUtil
    {
        /// <summary>
        /// Uses integer division, so odd sums round toward zero, for example (1,0) and (2,0) give
        /// (1,0).
        /// </summary>
        public static Point LineMidpoint (Point lp1, Point lp2)
        {
            Point pt = new Point ();

            pt.X = (lp1.X + lp2.X) / 2;
            pt.Y = (lp1.Y + lp2.Y) / 2;

            return pt;
        }
        /// <summary>
        /// calcs if the testpoint is in the given circle
        /// </summary>
        /// <param name="center">center of circle</param>
        /// <param name="radius"></param>
        /// <param name="hitpoint">testpoint</param>
        /// <returns>true if testpoint is in circle</returns>
        public static bool CircleHitPoint (Point center, float radius, Point hitpoint)
        {
            // Circle hit test.
            double xcmin = center.X - radius;
            // This is a bounding square test, so points in the square's corners also count as
            // hits.
            double xcmax = center.X + radius;

            if (hitpoint.X < xcmin || hitpoint.X > xcmax)
            {
                return false;
            }

            double ycmin = center.Y - radius;
            double ycmax = center.Y + radius;

            if (hitpoint.Y < ycmin || hitpoint.Y > ycmax)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Calcs if the testpoint is on the line
        /// </summary>
        /// <param name="linepoint1">first point of line</param>
        /// <param name="linepoint2">second line point</param>
        /// <param name="testpoint">testpoint</param>
        /// <param name="halflinewidth">linewidth of line</param>
        /// <returns>true if testpoint is on line</returns>
        public static bool PointInLine (Point linepoint1, Point linepoint2, Point testpoint, float halflinewidth)
        {
            // The coarse bounding box check runs first, so the trigonometry below only runs for
            // points near the line.
            Point lp1 = linepoint1;
            Point lp2 = linepoint2;
            Point tp = testpoint;
            double xmin, xmax, ymin, ymax;
            xmin = Math.Min (lp1.X, lp2.X) - halflinewidth;
            xmax = Math.Max (lp1.X, lp2.X) + halflinewidth;
            if (testpoint.X < xmin || testpoint.X > xmax)
            {
                return false;
            }
            ymin = Math.Min (lp1.Y, lp2.Y) - halflinewidth;
            ymax = Math.Max (lp1.Y, lp2.Y) + halflinewidth;
            if (testpoint.Y < ymin || testpoint.Y > ymax)
            {
                return false;
            }
            // Check roundings at ends of line.
            if (CircleHitPoint (lp1, halflinewidth, tp)) { return true; }
            if (CircleHitPoint (lp2, halflinewidth, tp)) { return true; }

            // Check square that comprises line.
            if (lp1.Y == lp2.Y)
            {
                double test1 = Math.Min (lp1.X, lp2.X) - halflinewidth;
                double test2 = Math.Max (lp1.X, lp2.X) + halflinewidth;

                if (tp.X >= test1 && tp.X <= test2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            if (lp1.X == lp2.X)
            {
                double test1 = Math.Min (lp1.Y, lp2.Y) - halflinewidth;
                double test2 = Math.Max (lp1.Y, lp2.Y) + halflinewidth;

                if (tp.Y >= test1 && tp.Y <= test2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            // Check the area within the sides of square.
            double f1x = Math.Abs (lp2.X - tp.X);
            double f1y = Math.Abs (lp2.Y - tp.Y);
            double f1 = Math.Pow (f1x, 2) + Math.Pow (f1y, 2);
            double f1s = Math.Sqrt (f1);

            double f2x = Math.Abs (lp1.X - lp2.X);
            double f2y = Math.Abs (lp1.Y - lp2.Y);
            double f2 = Math.Pow (f2x, 2) + Math.Pow (f2y, 2);
            double f2s = Math.Sqrt (f2);

            double f3x = Math.Abs (lp1.X - tp.X);
            double f3y = Math.Abs (lp1.Y - tp.Y);
            double f3 = Math.Pow (f3x, 2) + Math.Pow (f3y, 2);
            double f3s = Math.Sqrt (f3);

            // ... using the law of cosines (this could be remove, but is here for explanation).
            double c = Math.Acos ((f1 - f2 - f3) / (-2 * f2s * f3s));

            // ...and finally the distance of C to segment AB.
            double d = (Math.Sin (c) * f3s);

            if (d <= halflinewidth)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
