/*
 * Implements a draggable range selector laid over a date-time axis. DrawBackground turns MinValue
 * and MaxValue into pixel rectangles through the scale info, caches them and fills the selected
 * band white. DrawForeground paints a handle at each end of the band. The mouse handlers use those
 * cached rectangles. A press records which part was grabbed, each move turns the pixel delta into
 * ticks in proportion to XAxis.Range over the chart width and raises RangeChanged, and release
 * ends the drag. DrawBackground therefore has to run before hit-testing or handle drawing can
 * work, since until then every rectangle is empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SELBERO.Chart.Classes.Internal;
using SELBERO.Chart.Controls;

namespace SELBERO.Chart.Classes {
    public class ChartScrollXArea : ChartUserArea {
        /// <summary>
        /// Records which part of the selector the current press grabbed; None means no drag is in
        /// progress.
        /// </summary>
        private enum enumMouseDownArea {
            None,
            LeftButton,
            RightButton,
            MoveArea
        }

        /// <summary>
        /// Starts as None (the enum's zero value) and is set back to None on every mouse up.
        /// </summary>
        private enumMouseDownArea m_MouseDownArea;

        /// <summary>
        /// Hit area of the whole selector in pixels; it stays empty while hidden, so Contains is
        /// false and no press can start a drag.
        /// </summary>
        private Rectangle m_BoundingRectangle = Rectangle.Empty;
        private Rectangle m_LeftButtonRectangle = Rectangle.Empty;
        private Rectangle m_RightButtonRectangle = Rectangle.Empty;
        /// <summary>
        /// Full plot area. Its width is the pixel count that stands for the axis's entire Range
        /// when pixels are converted to ticks.
        /// </summary>
        private Rectangle m_ChartBoundingRectangle = Rectangle.Empty;
        private bool m_Visible = true;

        /// <summary>
        /// Last mouse position seen during a drag; it is overwritten on each accepted move, so
        /// every delta is measured from the previous step and not from the original press.
        /// </summary>
        private Point m_MouseDownPosition = Point.Empty;

        public ChartScrollXArea(string name, ChartXAxisDateTime axis)
            : base(name, axis) {

        }

        public event EventHandler RangeChanged;

        /// <summary>
        /// Raised after each drag step; SetRange does not raise it.
        /// </summary>
        private void OnRangeChanged() {
            if (this.RangeChanged != null) {
                this.RangeChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Caches the bounding, handle and chart rectangles for hit-testing. Example: x1 = 100 and
        /// x2 = 300 give a band from 100 with width 200, a left handle covering 100–108 and a right
        /// handle starting at 292 and covering 292–300.
        /// </summary>
        public override void DrawBackground(Control ctrl, Graphics gr, ChartScaleInfo scaleinfo) {
            base.DrawBackground(ctrl, gr, scaleinfo);

            if (this.Visible) {
                float x1 = scaleinfo.GetScaledX(this.MinValue, true);
                float x2 = scaleinfo.GetScaledX(this.MaxValue, true);

                m_BoundingRectangle = new Rectangle((int) x1, scaleinfo.ScaleYOffset, (int) (x2 - x1), scaleinfo.ScaleHeight);

                // Both handles are 9 px wide and sit inside the band, so on very narrow bands they
                // overlap.
                m_LeftButtonRectangle = new Rectangle((int) x1, scaleinfo.ScaleYOffset, 9, scaleinfo.ScaleHeight);
                m_RightButtonRectangle = new Rectangle((int) x2 - 8, scaleinfo.ScaleYOffset, 9, scaleinfo.ScaleHeight);

                m_ChartBoundingRectangle = new Rectangle(scaleinfo.ScaleXOffset, scaleinfo.ScaleYOffset, scaleinfo.ScaleWidth, scaleinfo.ScaleHeight);

                using (SolidBrush br = new SolidBrush(Color.White)) {
                    gr.FillRectangle(br, m_BoundingRectangle);
                }
            }
        }

        /// <summary>
        /// Reuses the handle rectangles cached by the last DrawBackground, then draws a 2 px white
        /// grip inside each handle, inset 4 px from top and bottom; the right grip lands at x2 − 6.
        /// </summary>
        public override void DrawForeground(Control ctrl, Graphics gr, ChartScaleInfo scaleinfo) {
            base.DrawBackground(ctrl, gr, scaleinfo);

            if (this.Visible) {
                float x1 = scaleinfo.GetScaledX(this.MinValue, true);
                float x2 = scaleinfo.GetScaledX(this.MaxValue, true);

                using (SolidBrush br = new SolidBrush(ChartDataControl.CTHUMBBUTTONCOLOR)) {
                    gr.FillRectangle(br, m_LeftButtonRectangle);
                }
                using (SolidBrush br = new SolidBrush(Color.White)) {
                    gr.FillRectangle(br, new RectangleF(x1 + 3, scaleinfo.ScaleYOffset + 4, 2, scaleinfo.ScaleHeight - 8));
                }

                using (SolidBrush br = new SolidBrush(ChartDataControl.CTHUMBBUTTONCOLOR)) {
                    gr.FillRectangle(br, m_RightButtonRectangle);
                }
                using (SolidBrush br = new SolidBrush(Color.White)) {
                    gr.FillRectangle(br, new RectangleF(x2 - 8 + 3 - 1, scaleinfo.ScaleYOffset + 4, 2, scaleinfo.ScaleHeight - 8));
                }
            }
        }

        /// <summary>
        /// Only a press inside the band starts a drag. The handles are tested first, so their 9 px
        /// ends take priority over the move area. A press outside leaves the current drag state
        /// unchanged.
        /// </summary>
        public override void OnMouseDown(Control ctrl, MouseEventArgs e) {
            base.OnMouseDown(ctrl, e);

            if (m_BoundingRectangle.Contains(e.Location)) {
                m_MouseDownPosition = e.Location;
                if (m_LeftButtonRectangle.Contains(m_MouseDownPosition)) {
                    m_MouseDownArea = enumMouseDownArea.LeftButton;
                } else if (m_RightButtonRectangle.Contains(m_MouseDownPosition)) {
                    m_MouseDownArea = enumMouseDownArea.RightButton;
                } else {
                    m_MouseDownArea = enumMouseDownArea.MoveArea;
                }
            }
        }

        public override void OnMouseMove(Control ctrl, MouseEventArgs e) {
            base.OnMouseMove(ctrl, e);
            if (m_MouseDownArea != enumMouseDownArea.None) {
                // Only X is tested, with Y pinned inside the chart, so vertical drift during a
                // drag is ignored. Moves past the chart's left or right edge are skipped and do
                // not update the stored position.
                if (m_ChartBoundingRectangle.Contains(e.Location.X, m_ChartBoundingRectangle.Top + 1)) {

                    // Positive when the mouse moved left. Example: last position 200 and now 190
                    // gives delta 10.
                    int delta = m_MouseDownPosition.X - e.Location.X;
                    m_MouseDownPosition = e.Location;
                    switch (m_MouseDownArea) {
                        case enumMouseDownArea.LeftButton:
                            // Ticks move by delta / chart width × axis range. Example: width 500
                            // px, range 10 minutes, mouse moves 5 px right (delta −5), so MinValue
                            // rises by 6 seconds.
                            int newleft = m_LeftButtonRectangle.Left - delta;
                            long rangeticksleft = XAxis.Range.Ticks;
                            long newleftticks;
                            // When dragging right would push the left handle into the right one,
                            // the minimum is pinned to the axis time of the pixel just left of the
                            // right handle, measured from the axis start instead of from the
                            // current MinValue.
                            if (delta < 0 && newleft + m_LeftButtonRectangle.Width >= m_RightButtonRectangle.Left) {
                                delta = (m_RightButtonRectangle.Left - m_LeftButtonRectangle.Width - 1) - m_ChartBoundingRectangle.Left;
                                newleftticks = XAxis.MinValue.Ticks + (long) ((float) (delta) / (float) m_ChartBoundingRectangle.Width * rangeticksleft);
                            } else {
                                newleftticks = MinValue.Ticks - (long) ((float) (delta) / (float) m_ChartBoundingRectangle.Width * rangeticksleft);
                            }
                            this.MinValue = new DateTime(newleftticks);
                            this.OnRangeChanged();
                            break;
                        case enumMouseDownArea.RightButton:
                            int newright = m_RightButtonRectangle.Left - delta;
                            long rangeticksright = XAxis.Range.Ticks;
                            long newrightticks;
                            // Mirror of the left-handle case: dragging left until the right handle
                            // reaches the left one pins MaxValue to the axis time one pixel past
                            // the left handle's right edge.
                            if (delta > 0 && newright <= m_LeftButtonRectangle.Left + m_LeftButtonRectangle.Width) {
                                delta = m_LeftButtonRectangle.Left + m_LeftButtonRectangle.Width + 1 - m_ChartBoundingRectangle.Left;
                                newrightticks = XAxis.MinValue.Ticks + (long)((float)(delta) / m_ChartBoundingRectangle.Width * rangeticksright);
                            } else {
                                newrightticks = MaxValue.Ticks - (long) ((float) (delta) / m_ChartBoundingRectangle.Width * rangeticksright);
                            }
                            this.MaxValue = new DateTime(newrightticks);
                            this.OnRangeChanged();
                            break;
                        case enumMouseDownArea.MoveArea:
                            // The band keeps its width in ticks while it moves. Its start is
                            // clamped to the axis start, then pulled back if its end would pass
                            // the axis end. Example: axis 0–1000 ticks, band 900–1000, a move
                            // proposing start 950 gives end 1050, so start returns to 900.
                            long scaleticks = this.MaxValue.Ticks - this.MinValue.Ticks;
                            long rangeticksmove = XAxis.Range.Ticks;
                            long newmin = MinValue.Ticks - (long) ((float) (delta) / m_ChartBoundingRectangle.Width * rangeticksmove);

                            if (newmin < XAxis.MinValue.Ticks) {
                                newmin = XAxis.MinValue.Ticks;
                            }

                            long newmax = newmin + scaleticks;
                            if (newmax > XAxis.MaxValue.Ticks) {
                                newmin = XAxis.MaxValue.Ticks - scaleticks;
                            }

                            this.MinValue = new DateTime(newmin);
                            this.MaxValue = new DateTime(newmin + scaleticks);
                            this.OnRangeChanged();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Ends any drag wherever the button is released, even outside the selector.
        /// </summary>
        public override void OnMouseUp(Control ctrl, MouseEventArgs e) {
            base.OnMouseUp(ctrl, e);
            m_MouseDownArea = enumMouseDownArea.None;
        }

        /// <summary>
        /// Sets both bounds without clamping to the axis and without raising RangeChanged.
        /// </summary>
        public void SetRange(DateTime minvalue, DateTime maxvalue) {
            this.MinValue = minvalue;
            this.MaxValue = maxvalue;
        }

        public DateTime MinValue { get; private set; }
        public DateTime MaxValue { get; private set; }

        /// <summary>
        /// Hiding clears the bounding rectangle so presses are ignored; after showing again,
        /// hit-testing works only once DrawBackground has recomputed the rectangles.
        /// </summary>
        public bool Visible {
            get {
                return m_Visible;
            }
            set {
                m_Visible = value;
                if (m_Visible == false) {
                    m_BoundingRectangle = Rectangle.Empty;
                }
            }
        }
    }
}
