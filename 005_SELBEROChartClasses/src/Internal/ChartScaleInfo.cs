using System;
using System.Windows.Forms;
using System.Drawing;

namespace SELBERO.Chart.Classes.Internal
{
    /// <summary>
    /// Class for calculating the zoom and scale
    /// </summary>
    public class ChartScaleInfo
    {
        public int ZoomX { get; private set; } = 100;

        public int ZoomY { get; private set; } = 100;

        internal ChartScaleInfo() { }

        /// <summary>
        /// Sets the scale.
        /// </summary>
        /// <param name="ctrl">The control.</param>
        internal void SetScale(Control ctrl)
        {
            // The -1 keeps the far edge inside the control; e.g. height 200 with padding 10 and 10
            // gives 179.
            ScaleHeight = ctrl.Height - ctrl.Padding.Top - ctrl.Padding.Bottom - 1;
            ScaleWidth = ctrl.Width - ctrl.Padding.Left - ctrl.Padding.Right - 1;
            ScaleXOffset = ctrl.Padding.Left;
            // The y offset is the top padding; adding ScaleHeight gives the bottom edge, from which
            // plot y is measured up.
            ScaleYOffset = ctrl.Padding.Top;

            UpdateZoom();
        }

        /// <summary>
        /// Sets the zoom.
        /// </summary>
        /// <param name="xaxis">The xaxis.</param>
        /// <param name="yaxis">The yaxis.</param>
        internal void SetZoom(ChartXAxisDateTime xaxis, ChartYAxis yaxis)
        {
            if (xaxis != null)
            {
                ZoomX = xaxis.Zoom;
                TickRangeX = xaxis.Range.Ticks;
                TickMinValueX = xaxis.MinValue.Ticks;
                RangeX = 0;
                MinValueX = 0;
            }
            else
            {
                ZoomX = 0;

                RangeX = 0;
                TickRangeX = 0;
                MinValueX = 0;
                TickMinValueX = 0;
            }

            if (yaxis != null)
            {
                ZoomY = yaxis.Zoom;
                // Uses the scroll window rather than the full range, so dragging the bar rescales
                // the plot.
                RangeY = yaxis.ScrollRange;
                MinValueY = yaxis.ScrollMinValue;
            }
            else
            {
                ZoomY = 0;

                RangeY = 0;
                MinValueY = 0;
            }

            UpdateZoom();
        }

        /// <summary>
        /// Sets the zoom.
        /// </summary>
        /// <param name="xaxis">The xaxis.</param>
        /// <param name="yaxis">The yaxis.</param>
        internal void SetZoom(ChartXAxis xaxis, ChartYAxis yaxis)
        {
            if (xaxis != null)
            {
                ZoomX = xaxis.Zoom;
                RangeX = xaxis.Range;
                MinValueX = xaxis.MinValue;

                TickRangeX = 0;
                TickMinValueX = 0;
            }
            else
            {
                ZoomX = 0;

                RangeX = 0;
                MinValueX = 0;
                TickRangeX = 0;
                TickMinValueX = 0;
            }

            if (yaxis != null)
            {
                ZoomY = yaxis.Zoom;
                RangeY = yaxis.ScrollRange;
                MinValueY = yaxis.ScrollMinValue;
            }
            else
            {
                ZoomY = 0;

                RangeY = 0;
                MinValueY = 0;
            }

            UpdateZoom();
        }

        /// <summary>
        /// Resets the zoom.
        /// </summary>
        internal void ResetZoom()
        {
            // Only the zoom values are reset; ScaleX and ScaleY keep their last values until the
            // next SetZoom or SetScale.
            ZoomX = 100;
            ZoomY = 100;
        }

        /// <summary>
        /// Updates the zoom.
        /// </summary>
        private void UpdateZoom()
        {
            ScaleX = 1;

            // A zoom of zero keeps ScaleX at 1, so the x values are used as raw pixels.
            if (ZoomX != 0) //bei 0 auf x nicht zeichnen
            {
                if (TickRangeX != 0)
                {
                    // The tick range takes priority over RangeX. With a range in ticks, ScaleX
                    // gets very small, in pixels per tick.
                    ScaleX = ((float)(ScaleWidth * ZoomX / 100)) / TickRangeX;
                }
                else if (RangeX != 0)
                {
                    ScaleX = ((float)(ScaleWidth * ZoomX / 100)) / RangeX;
                }
            }
            // A zero range would mean dividing by zero, so the scale falls back to 1.
            if (ZoomY == 0 || RangeY == 0)
            {
                ScaleY = 1;
            }
            else
            {
                // Example: height 200, zoom 100 and a visible range of 50 give 4 px per value.
                ScaleY = (((float)ScaleHeight) * ((float)ZoomY / 100)) / RangeY;
            }
        }

        /// <summary>
        /// Gets the point.
        /// </summary>
        /// <param name="date">The date/time.</param>
        /// <param name="y">The value.</param>
        /// <param name="usezoom">if set to <c>true</c> to use your zoom.</param>
        public Point GetPoint(DateTime date, float y, bool usezoom = true)
        {
            Point pt = new Point();
            pt.X = (int)GetScaledX(date, usezoom);
            pt.Y = (int)GetScaledY(y, usezoom);
            return pt;
        }

        /// <summary>
        /// Gets the point.
        /// </summary>
        public Point GetPoint(float x, float y, bool usezoom = true)
        {
            Point pt = new Point();
            pt.X = (int)(GetScaledX(x, usezoom));
            pt.Y = (int)GetScaledY(y, usezoom);
            return pt;
        }

        /// <summary>
        /// Get the Y-Coordinate for Drawing
        /// </summary>
        /// <param name="y">The start Coordinate</param>
        /// <returns>Scaled Y-Coordins</returns>
        public float GetScaledY(float y, bool usezoom = true)
        {
            // Screen y grows downward, so values are subtracted from the bottom edge. Subtracting
            // MinValueY makes the window minimum land on the bottom edge.
            if (usezoom) return ScaleYOffset + ScaleHeight - ScaleY * (-MinValueY + y);
            return ScaleYOffset + ScaleHeight - (int)y;
        }

        /// <summary>
        /// Get the X-Coordinate for Drawing
        /// </summary>
        public float GetScaledX(float x, bool usezoom = true)
        {
            // Subtracting MinValueX places the minimum at the left edge.
            if (usezoom) return ScaleXOffset + ScaleX * (-MinValueX + x);
            return ScaleXOffset + x;
        }


        public float GetScaledX(DateTime date, bool usezoom = true)
        {
            // With usezoom false, raw tick counts are added as pixels.
            if (usezoom) return ScaleXOffset + ScaleX * (date.Ticks - TickMinValueX);
            return ScaleXOffset + date.Ticks - TickMinValueX;
        }

        /// <summary>
        /// Get the scaled Yvalue
        /// </summary>
        public int GetScaledY(float y)
        {
            // This overload subtracts MinValueY like the float overload, but truncates to int.
            return ScaleYOffset + ScaleHeight - (int)(ScaleY * (-MinValueY + y));
        }

        /// <summary>
        ///Gets the X-minimum value
        /// </summary>
        public long TickMinValueX { get; private set; }

        /// <summary>
        /// Gets the X- minimum value.
        /// </summary>
        public float MinValueX { get; private set; }
        /// <summary>
        /// Gets the Y-min-value
        /// </summary>
        public float MinValueY { get; private set; }

        /// <summary>
        /// Gets the X-range.
        /// </summary>
        public float RangeX { get; private set; }
        /// <summary>
        /// Gets the ticks range for x-axis.
        /// </summary>
        public long TickRangeX { get; private set; }
        /// <summary>
        /// Gets the  Y-range
        /// </summary>
        public float RangeY { get; private set; }

        /// <summary>
        /// Get the scale for x
        /// </summary>
        public float ScaleX { get; private set; }
        /// <summary>
        /// Gets the scale for Y-axis.
        /// </summary>
        public float ScaleY { get; private set; }
        /// <summary>
        /// Gets the scale x offset.
        /// </summary>
        public int ScaleXOffset { get; private set; }

        /// <summary>
        /// Gets the scale y offset.
        /// </summary>
        public int ScaleYOffset { get; private set; }


        /// <summary>
        /// Gets the scale height.
        /// </summary>
        public int ScaleHeight { get; private set; }

        /// <summary>
        /// Gets the scale width.
        /// </summary>
        public int ScaleWidth { get; private set; }
    }
}
