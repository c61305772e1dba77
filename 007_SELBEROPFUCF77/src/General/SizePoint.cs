/*
 * Models a small square grip drawn at a point and dragged in one compass direction to resize. The
 * grip width is static and shared by all instances. Setting Point builds the hit and draw
 * rectangle from the width in effect at that moment. Contains tests a mouse point against that
 * rectangle, SizeCursor picks the matching resize cursor, and CalculateMoveOffset turns a mouse
 * offset into a change along the axes the direction allows.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SELBERO.PF.UCF77.General
{
    public class SizePoint
    {
        private static int m_SquareWidth;
        private static int m_HalfSquareWidth;
        public readonly enumSizeDirection SizeDirection;

        static SizePoint ()
        {
            // Sets the default width of 6, which gives a half width of 3, before any instance is
            // made.
            SquareWidth = 6;
        }
        private Point m_Point = Point.Empty;
        private Rectangle m_SizeRect = Rectangle.Empty;

        public SizePoint (Point pt, enumSizeDirection sizedirection)
        {
            Point = pt;
            SizeDirection = sizedirection;
        }

        public void Draw (Graphics gr)
        {
            // The fill is inset by one pixel at the left and top so the blue outline stays
            // visible.
            var square = new Rectangle (m_SizeRect.Location, m_SizeRect.Size);
            gr.DrawRectangle (Pens.Blue, square);
            square.X++;
            square.Y++;
            square.Width--;
            square.Height--;
            gr.FillRectangle (Brushes.YellowGreen, square);

        }

        public Point CalculateMoveOffset (Point offset)
        {
            var ret = Point.Empty;
            // North keeps only the vertical offset, East and West negate the horizontal one, and
            // the north diagonals combine both. Any direction not listed, such as the south ones,
            // yields Point.Empty.
            switch (SizeDirection)
            {
                case enumSizeDirection.North:
                    ret = new Point (0, offset.Y);
                    break;
                case enumSizeDirection.East:
                    ret = new Point (-offset.X, 0);
                    break;
                case enumSizeDirection.West:
                    ret = new Point (-offset.X, 0);
                    break;
                case enumSizeDirection.NorthEast:
                    ret = new Point (-offset.X, offset.Y);
                    break;
                case enumSizeDirection.NorthWest:
                    ret = new Point (-offset.X, offset.Y);
                    break;
            }
            return ret;
        }

        public bool Contains (Point pt)
        {
            return m_SizeRect.Contains (pt);
        }

        public Cursor SizeCursor
        {
            get
            {
                // North, and any direction not handled below, shows the vertical resize cursor.
                Cursor ret = Cursors.SizeNS;

                switch (SizeDirection)
                {
                    case enumSizeDirection.NorthEast:
                        ret = Cursors.SizeNESW;
                        break;
                    case enumSizeDirection.East:
                        ret = Cursors.SizeWE;
                        break;
                    case enumSizeDirection.SouthEast:
                        ret = Cursors.SizeNWSE;
                        break;
                    case enumSizeDirection.SouthWest:
                        ret = Cursors.SizeNESW;
                        break;
                    case enumSizeDirection.West:
                        ret = Cursors.SizeWE;
                        break;
                    case enumSizeDirection.NorthWest:
                        ret = Cursors.SizeNWSE;
                        break;
                }

                return ret;
            }
        }

        public static int SquareWidth
        {
            get
            {
                return m_SquareWidth;
            }
            set
            {
                // Changing the width does not rebuild the rectangles of existing grips; they keep
                // their old size until their Point changes.
                if (m_SquareWidth != value)
                {
                    m_SquareWidth = value;
                    // Halving uses integer division, so width 7 gives half width 3 and the square
                    // spans 3 pixels either side of the point.
                    m_HalfSquareWidth = value / 2;
                }

            }
        }


        public Point Point
        {
            set
            {
                // Setting an equal point skips the rebuild. For example, point (20,20) with width
                // 6 gives the rectangle (17,17,6,6).
                if (m_Point != value)
                {
                    m_Point = value;
                    m_SizeRect = new Rectangle (m_Point.X - m_HalfSquareWidth, m_Point.Y - m_HalfSquareWidth, m_SquareWidth, m_SquareWidth);
                }
            }
            get
            {
                return m_Point;
            }
        }

    }
}
