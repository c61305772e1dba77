/*
 * Draws a vertical value axis for a WinForms chart: grid lines across the plot, value labels, tick
 * marks, a rotated legend and an optional scroll bar, all placed through a shared ChartScaleInfo.
 * DrawChartArea and DrawAxis call SetZoom with this axis, so ScaleY maps the current scroll window
 * (ScrollMinValue to ScrollMaxValue) onto the plot height, and call ResetZoom when done. Setting
 * MinValue or MaxValue also resets the matching end of that window. DrawAxisScrollArea stores the
 * scroll bar geometry. OnMouseDown hit-tests against it, and OnMouseMove turns drags back into new
 * scroll values, calling OnChanged after each change.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using SELBERO.Chart.Classes.Internal;
using SELBERO.Chart.Controls;

namespace SELBERO.Chart.Classes
{
    #region class ChartYAxis
    /// <summary>
    /// Y-Axis of a chart
    /// </summary>
    public class ChartYAxis : BaseAxis
    {
        #region Fields
        /// <summary>
        /// Visible window inside the MinValue..MaxValue limits. ChartScaleInfo.SetZoom reads it
        /// through ScrollMinValue and ScrollRange, so ScaleY stretches only this span over the plot
        /// height. Both ends start equal to the 0 and 100 limits below.
        /// </summary>
        float m_ScrollMinValue;
        float m_ScrollMaxValue = 100.0f;
        float m_MinValue;
        float m_MaxValue = 100.0f;
        bool m_TicMarcRotateText;
        /// <summary>
        /// Scroll bar and button rectangles from the last DrawAxisScrollArea call. The mouse
        /// handlers hit-test and measure against them, and while m_ScrollRectangle is still empty
        /// OnMouseDown ignores every click.
        /// </summary>
        RectangleF m_ScrollRectangle = RectangleF.Empty;
        /// <summary>
        /// Pointer position of the previous mouse event during a drag. OnMouseMove replaces it on
        /// each move, so each move applies only the pixel delta since the last one.
        /// </summary>
        Point m_MouseDownPosition = Point.Empty;
        enumMouseDownArea m_MouseDownArea = enumMouseDownArea.None;
        RectangleF m_TopButtonRectangle = RectangleF.Empty;
        RectangleF m_BottomButtonRectangle = RectangleF.Empty;
        #endregion Fields

        #region Properties

        /// <summary>
        /// Number of tickmarks
        /// Default is 10
        /// </summary>
        public int NumberOfTickmarks { get; set; } = 10;

        /// <summary>
        /// Gets or sets a value indicating whether [show tick lines].
        /// Default is true
        /// </summary>
        /// <value><c>true</c> if [show tick lines]; otherwise, <c>false</c>.</value>
        public bool ShowTickLines { get; set; } = true;

        /// <summary>
        /// Gets or sets a value indicating whether [show tick marks].
        /// Default is true
        /// </summary>
        /// <value><c>true</c> if [show tick marks]; otherwise, <c>false</c>.</value>
        public bool ShowTickMarks { get; set; } = true;

        /// <summary>
        /// Fixed distance in axis units between computed grid lines and labels. Any value above
        /// zero overrides the Range / NumberOfTickmarks step.
        /// </summary>
        public float TickmarkOffset { get; set; }

        /// <summary>
        /// When set, the first computed grid line and label sit at this value instead of MinValue;
        /// the loops still stop at MaxValue.
        /// </summary>
        public float? MinTickmarkOffset { get; set; }

        public enumYAxisPosition AxisPosition { get; set; }

        public int AxisWidth { get; set; } = 30;

        /// <summary>
        /// Explicit tick positions keyed by axis value. When non-empty, they replace the computed
        /// steps for grid lines, labels and tick marks.
        /// </summary>
        public Dictionary<float, string> AxisTickmarks { get; set; }

        public float MinValue
        {
            get
            {
                return m_MinValue;
            }
            set
            {
                m_MinValue = value;
                // Changing the lower limit also moves the scroll window's lower end, so any
                // scrolled position on that side is lost.
                m_ScrollMinValue = value;

                OnChanged();
            }
        }

        public float MaxValue
        {
            get
            {
                return m_MaxValue;
            }
            set
            {
                m_MaxValue = value;
                // Same reset for the upper end of the scroll window.
                m_ScrollMaxValue = value;

                OnChanged();
            }
        }

        /// <summary>
        /// Full span of the limits, not of the scrolled window. The default tick step and the
        /// scroll bar proportions are computed from it, so ticks keep the same value spacing while
        /// the window is scrolled.
        /// </summary>
        public float Range
        {
            get
            {
                return m_MaxValue - m_MinValue;
            }
        }

        /// <summary>
        /// Span of the visible window. ChartScaleInfo divides the zoomed plot height by it to get
        /// ScaleY; for example, 200 px at zoom 100 over a 20–70 window gives 4 px per unit.
        /// </summary>
        public float ScrollRange
        {
            get
            {
                return m_ScrollMaxValue - m_ScrollMinValue;
            }
        }

        public float ScrollMinValue
        {
            get
            {
                return m_ScrollMinValue;
            }
        }

        public float ScrollMaxValue
        {
            get
            {
                return m_ScrollMaxValue;
            }
        }

        /// <summary>
        /// Only while true does DrawAxisScrollArea draw the bar and store the rectangles the mouse
        /// handlers test against.
        /// </summary>
        public bool ScrollArea { get; set; }

        /// <summary>
        /// When true, DrawAxis draws labels turned 90° (right axis) or 270° (left axis), like the
        /// legend, instead of horizontal text beside the tick marks.
        /// </summary>
        public bool TicMarcRotateText
        {
            get { return m_TicMarcRotateText; }
            set
            {
                m_TicMarcRotateText = value;
                OnChanged();
            }
        }
        #endregion Properties

        #region ctor
        public ChartYAxis(string name) : base(name) { }
        #endregion ctor

        #region Methods

        /// <summary>
        /// Draws the chart area.
        /// </summary>
        /// <param name="ctrl">The control.</param>
        /// <param name="gr">The System.Drawing.Graphics</param>
        internal override void DrawChartArea(Control ctrl, System.Drawing.Graphics gr, ChartScaleInfo scaleinfo)
        {
            // Draws horizontal grid lines across the plot width. The cast in the SetZoom call
            // below picks the ChartXAxis overload; with a null x axis that overload sets ZoomX to
            // 0 and computes ScaleY from this axis's scroll window.
            if (Visible && ShowTickLines && NumberOfTickmarks > 0)
            {
                //Set the standard x-coordinates for the clip region
                float cliprectstart = scaleinfo.ScaleXOffset;
                float cliprectend = scaleinfo.ScaleXOffset + scaleinfo.ScaleWidth;

                //Set the Zoom       
                scaleinfo.SetZoom((ChartXAxis)null, this);

                using (Pen pen = new Pen(Color.FromArgb(200, 200, 200), 0.1f))
                {
                    float cont_y;

                    // Explicit tick positions take priority over the computed steps.
                    if (AxisTickmarks != null && AxisTickmarks.Count > 0)
                    {
                        foreach (KeyValuePair<float, string> axistickmark in AxisTickmarks)
                        {
                            // A key maps to the plot bottom minus (key − (ScrollMinValue −
                            // MinValue)) × ScaleY. With MinValue 0, window 20–70, ScaleYOffset 10,
                            // ScaleHeight 200 and ScaleY 4, key 20 lands at 210 (the bottom) and
                            // key 70 at 10 (the top).
                            cont_y = scaleinfo.ScaleYOffset + scaleinfo.ScaleHeight - (axistickmark.Key - (m_ScrollMinValue - m_MinValue)) * scaleinfo.ScaleY;

                            gr.DrawLine(pen, cliprectstart, cont_y, cliprectend, cont_y);
                        }
                    }
                    else
                    {
                        // Vertical band of the plot; computed ticks whose y falls outside it, such
                        // as scrolled-off values, are skipped.
                        int cliprect_ystart = scaleinfo.ScaleYOffset;
                        int cliprect_yend = scaleinfo.ScaleYOffset + scaleinfo.ScaleHeight;
                        // Y where a tick of value 0 would land. The loop subtracts tick × ScaleY
                        // from it, which matches the explicit-key formula above; with those
                        // numbers it is 210 + 20 × 4 = 290.
                        float cont_y_start = scaleinfo.ScaleYOffset + scaleinfo.ScaleHeight + (m_ScrollMinValue - m_MinValue) * scaleinfo.ScaleY;
                        float startvalue = m_MinValue;

                        // Calculate the y step size
                        float step = 0.0f;
                        if (TickmarkOffset > 0.0f)
                        {
                            step = TickmarkOffset;
                        }
                        else
                        {
                            // The default step splits the full Range, not the scroll window: Range
                            // 100 with 10 tickmarks gives one line every 10 units.
                            step = Range / NumberOfTickmarks;
                        }

                        // Start from the minimum tickmark offset if it exists, else the minimum value of the y-axis
                        if (MinTickmarkOffset != null)
                        {
                            startvalue = (float)MinTickmarkOffset;
                        }
                        // Float accumulation can drift, so the last tick at exactly m_MaxValue may
                        // be skipped. A step of zero or less draws no lines.
                        for (float ytick = startvalue; step > 0.0f && ytick <= m_MaxValue; ytick += step)
                        {
                            cont_y = cont_y_start - ytick * scaleinfo.ScaleY;

                            if (cont_y >= cliprect_ystart && cont_y <= cliprect_yend)
                            {
                                if (AxisPosition == enumYAxisPosition.Right)
                                {
                                    gr.DrawLine(pen, cliprectstart, cont_y, cliprectend, cont_y);
                                }
                                else
                                {
                                    gr.DrawLine(pen, cliprectstart, cont_y, cliprectend, cont_y);
                                }
                            }
                        }
                    }
                }

                //Reset the Zoom
                scaleinfo.ResetZoom();
            }
        }

        /// <summary>
        /// Draw the area that contains all Scrollbuttons
        /// </summary>
        internal void DrawAxisScrollArea(Control ctrl, Graphics gr, ChartScaleInfo scaleinfo)
        {
            // Draws a 10-pixel-wide bar spanning the plot height, 15 px in from the left edge, or
            // with its right side 15 px in from the clip bounds' width for a right-side axis. Its
            // thumb is the white band between a top button that marks ScrollMaxValue and a bottom
            // button that marks ScrollMinValue. Both buttons are placed by their share of the full
            // Range.
            if (ScrollArea)
            {
                float xpos = 0;
                int ypos = scaleinfo.ScaleYOffset;
                int ButtonWidth = 10;
                int ButtonHeight = scaleinfo.ScaleHeight;
                if (AxisPosition == enumYAxisPosition.Right)
                {
                    xpos = gr.ClipBounds.Width - 15 - ButtonWidth;
                }
                else
                {
                    xpos = 15;
                }
                //store the scrollregion of this chart
                m_ScrollRectangle = new RectangleF(xpos, ypos, ButtonWidth, ButtonHeight);

                using (SolidBrush shOpaque = new SolidBrush(SystemColors.Control))
                    gr.FillRectangle(shOpaque, xpos, ypos, ButtonWidth, ButtonHeight);

                // The top button's top edge sits (MaxValue − ScrollMaxValue) / Range of the bar
                // height below the bar top. Range 100, ScrollMaxValue 70 and height 200 give 60 px
                // down; OnMouseMove inverts this formula.
                m_TopButtonRectangle = new RectangleF(xpos, ypos + (m_MaxValue - m_ScrollMaxValue) / Range * ButtonHeight, ButtonWidth, 10);

                using (SolidBrush sh = new SolidBrush(ChartDataControl.CTHUMBBUTTONCOLOR))
                {
                    gr.FillRectangle(sh, m_TopButtonRectangle.X, m_TopButtonRectangle.Y, m_TopButtonRectangle.Width, m_TopButtonRectangle.Height);
                }

                //Draw first line to create scrollbutton
                using (SolidBrush shWhite = new SolidBrush(Color.White))
                    gr.FillRectangle(shWhite, m_TopButtonRectangle.X + 2, m_TopButtonRectangle.Y + (m_TopButtonRectangle.Width - 2) / 2, 6, 2);

                //Draw bottom Scroll-Button
                m_BottomButtonRectangle = new RectangleF(xpos, ypos + ButtonHeight - 10 - (m_ScrollMinValue - m_MinValue) / Range * (float)ButtonHeight, ButtonWidth, 10);

                // The bottom button, set just above, has its bottom edge (ScrollMinValue −
                // MinValue) / Range of the height above the bar bottom. ScrollMinValue 20 puts its
                // top edge at ypos + 200 − 10 − 40 = ypos + 150.
                using (SolidBrush sh = new SolidBrush(ChartDataControl.CTHUMBBUTTONCOLOR))
                {
                    gr.FillRectangle(sh, m_BottomButtonRectangle.X, m_BottomButtonRectangle.Y, m_BottomButtonRectangle.Width, m_BottomButtonRectangle.Height);
                }

                //Draw first line to create scrollbutton
                using (SolidBrush shWhite = new SolidBrush(Color.White))
                    gr.FillRectangle(shWhite, m_BottomButtonRectangle.X + 2, m_BottomButtonRectangle.Y + (ButtonWidth - 2) / 2, 6, 2);

                //Set background of Scrollbar
                using (SolidBrush sh = new SolidBrush(Color.White))
                {
                    // Fills the gap between the buttons to form the thumb. Its height is the
                    // bottom button's top minus the top button's bottom; for a 20–70 window that
                    // is 150 − 70 = 80 px, relative to ypos.
                    gr.FillRectangle(sh, m_TopButtonRectangle.Left, m_TopButtonRectangle.Top + m_TopButtonRectangle.Height, m_TopButtonRectangle.Width, m_BottomButtonRectangle.Top
                        - m_TopButtonRectangle.Top - m_TopButtonRectangle.Height);
                }
                //Draw Border of Scrollarea
                using (Pen pen = new Pen(ChartDataControl.CCHARTBORDERCOLOR, 0.1f))
                {
                    // The border is drawn last so it stays on top of the fills.
                    gr.DrawRectangle(pen, xpos, ypos, ButtonWidth, ButtonHeight);
                }
            }
        }

        /// <summary>
        /// Draws the axis legend.
        /// </summary>
        /// <param name="ctrl">The control.</param>
        /// <param name="gr">The System.Drawing.Graphics</param>
        internal void DrawAxisLegend(Control ctrl, Graphics gr, ChartScaleInfo scaleinfo)
        {
            // Draws the Legend text turned along the axis, only when it is non-empty and
            // LegendPosition is not None. It uses Color, or ChartConsts.CCOLORFONT when Color is
            // empty.
            if (!String.IsNullOrEmpty(Legend) && LegendPosition != enumChartLegendPosition.None)
            {
                using (Brush shFont = new SolidBrush((Color == Color.Empty) ? ChartConsts.CCOLORFONT : Color))
                {
                    using (Font font = new Font(ctrl.Font.FontFamily, CFONTSIZE, FontStyle.Regular))
                    {
                        StringFormat sF = new StringFormat();
                        float xpos = 0.0f;
                        float ypos = 0.0f;

                        sF.Alignment = StringAlignment.Center;
                        sF.LineAlignment = StringAlignment.Center;

                        if (AxisPosition == enumYAxisPosition.Right)
                        {
                            // RotateTransform is prepended to the translation, so a point (x, y)
                            // in the text frame lands at device (ScaleWidth − y, x). The text runs
                            // top to bottom, and xpos becomes the distance in from the right edge.
                            gr.TranslateTransform(scaleinfo.ScaleWidth, 0.0f);
                            gr.RotateTransform(90);

                            ypos = scaleinfo.ScaleYOffset + scaleinfo.ScaleHeight / 2;
                            xpos = scaleinfo.ScaleXOffset + (8);

                        }
                        else
                        {
                            // The 270° frame maps (x, y) to device (y, ScaleHeight − x), so the
                            // text runs bottom to top and xpos is the distance in from the left
                            // edge.
                            gr.TranslateTransform(0.0f, scaleinfo.ScaleHeight);
                            gr.RotateTransform(270);

                            ypos = scaleinfo.ScaleYOffset + scaleinfo.ScaleHeight / 2;
                            xpos = scaleinfo.ScaleXOffset + (8);
                        }

                        // The arguments are passed as (ypos, xpos) because in the rotated frame
                        // the first coordinate runs along the screen's vertical.
                        gr.DrawString(Legend, font, shFont, ypos, xpos, sF);
                        // ResetTransform sets the identity matrix, so later drawing on gr is
                        // unrotated; any transform the caller had set is cleared too.
                        gr.ResetTransform();
                    }
                }
            }
        }

        /// <summary>
        /// Draws the axis.
        /// </summary>
        /// <param name="ctrl">The control.</param>
        /// <param name="gr">The System.Drawing.Graphics</param>
        internal override void DrawAxis(Control ctrl, System.Drawing.Graphics gr, ChartScaleInfo scaleinfo)
        {
            //Do not show axis if nothing set
            if (NumberOfTickmarks > 0 || TickmarkOffset > 0.0f || (AxisTickmarks != null && AxisTickmarks.Count > 0))
            {
                //Set scaleinfo
                scaleinfo.SetZoom((ChartXAxis)null, this);

                // Draws the value labels and, when ShowTickMarks is set, the tick marks and a
                // vertical axis line. The SetZoom call above fixes ScaleY to the scroll window for
                // the whole method.
                using (Brush shFont = new SolidBrush((Color == Color.Empty) ? ChartConsts.CCOLORFONT : Color))
                {
                    using (Font font = new Font(ctrl.Font.FontFamily, CFONTSIZE, FontStyle.Regular))
                    {
                        //Set X for draw string
                        float xpos = 0.0f;

                        //Set Y for draw string
                        float ypos = 0.0f;

                        StringFormat sF = new StringFormat();
                        sF.LineAlignment = StringAlignment.Center;

                        // Calculate the y step size
                        float axisstep;
                        // Same step rule as DrawChartArea, so labels line up with the grid lines.
                        if (TickmarkOffset > 0.0f)
                        {
                            axisstep = TickmarkOffset;
                        }
                        else
                        {
                            axisstep = Range / NumberOfTickmarks;
                        }

                        //Set xpos
                        if (!m_TicMarcRotateText)
                        {
                            //Set X for draw string inside the chartarea
                            if (AxisPosition == enumYAxisPosition.Right)
                            {
                                // In the unrotated layout, ypos holds the horizontal text position
                                // and xpos the vertical one. Right-side labels start
                                // CTICKMARKWIDTH after ScaleXOffset, left-aligned; left-side
                                // labels end CTICKMARKWIDTH before the right edge, right-aligned.
                                // This leaves room for the tick marks drawn at those edges later.
                                ypos = scaleinfo.ScaleXOffset + (ShowTickMarks ? CTICKMARKWIDTH : 0);
                                sF.Alignment = StringAlignment.Near;
                            }
                            else
                            {
                                ypos = scaleinfo.ScaleXOffset + scaleinfo.ScaleWidth - (ShowTickMarks ? CTICKMARKWIDTH : 0);
                                sF.Alignment = StringAlignment.Far;
                            }
                        }
                        else
                        {
                            // Rotated labels use the same translate-and-rotate frames as
                            // DrawAxisLegend. xpos is then the distance from the right (90°) or
                            // left (270°) edge, and ypos is set per tick.
                            sF.Alignment = StringAlignment.Center;
                            sF.LineAlignment = StringAlignment.Center;
                            if (AxisPosition == enumYAxisPosition.Right)
                            {
                                gr.TranslateTransform(scaleinfo.ScaleWidth, 0);
                                gr.RotateTransform(90);
                                xpos = scaleinfo.ScaleXOffset + (scaleinfo.ScaleWidth) - (8) - 2 - 2;
                            }
                            else
                            {
                                gr.TranslateTransform(0, scaleinfo.ScaleHeight);
                                gr.RotateTransform(270);
                                xpos = scaleinfo.ScaleXOffset + (scaleinfo.ScaleWidth) - (8) - 2;
                            }
                        }

                        //cont_y_start is the Xcoordinate of the minstep
                        float cont_y_start;
                        if (!m_TicMarcRotateText)
                        {
                            // This baseline uses ScrollMin - Min, as DrawChartArea and the tick
                            // marks do, so labels match the grid.
                            cont_y_start = scaleinfo.ScaleYOffset + scaleinfo.ScaleHeight
                            + (m_ScrollMinValue - m_MinValue) * scaleinfo.ScaleY;
                        }
                        else
                        {
                            // In the rotated frames, the scroll offset is folded into cont_y_start
                            // with the sign each frame needs. The 90° frame's first coordinate
                            // points down the screen and the 270° frame's points up, so the right
                            // side subtracts tick × ScaleY and the left side adds it.
                            if (AxisPosition == enumYAxisPosition.Right)
                            {
                                cont_y_start = scaleinfo.ScaleYOffset + (m_ScrollMinValue - m_MinValue) * scaleinfo.ScaleY;
                            }
                            else
                            {
                                cont_y_start = scaleinfo.ScaleYOffset - (m_ScrollMinValue - m_MinValue) * scaleinfo.ScaleY;
                            }
                        }

                        if (AxisTickmarks != null && AxisTickmarks.Count > 0)
                        {
                            foreach (KeyValuePair<float, string> axistickmark in AxisTickmarks)
                            {
                                if (!m_TicMarcRotateText)
                                {
                                    // Unrotated explicit labels reuse the grid-line formula and
                                    // are vertically centred on their line.
                                    xpos = scaleinfo.ScaleYOffset + scaleinfo.ScaleHeight - (axistickmark.Key - (m_ScrollMinValue - m_MinValue)) * scaleinfo.ScaleY;
                                }
                                else
                                {
                                    if (AxisPosition == enumYAxisPosition.Right)
                                    {
                                        ypos = cont_y_start + scaleinfo.ScaleHeight - (axistickmark.Key) * scaleinfo.ScaleY;
                                    }
                                    else
                                    {
                                        ypos = cont_y_start + (axistickmark.Key)
                                        * scaleinfo.ScaleY - (8) - 2;
                                    }
                                }

                                // A null label falls back to the key with at most one decimal; for
                                // example, 12.34 shows as "12.3" and 5 as "5".
                                gr.DrawString(axistickmark.Value ?? axistickmark.Key.ToString("0.#"), font, shFont, ypos, xpos, sF);
                            }
                        }
                        else
                        {
                            // Start from the minimum tickmark offset if it exists, else the minimum value of the y-axis
                            float start_value = m_MinValue;
                            if (MinTickmarkOffset != null)
                            {
                                start_value = (float)MinTickmarkOffset;
                            }
                            // Computed labels step from MinTickmarkOffset or MinValue up to
                            // MaxValue. The axisstep > 0 guard stops a zero or negative step,
                            // which would never advance the loop.
                            for (float curTick = start_value; axisstep > 0.0f && curTick <= m_MaxValue; curTick += axisstep)
                            {
                                if (!m_TicMarcRotateText)
                                {
                                    // Same mapping as the grid lines: with baseline 290 and ScaleY
                                    // 4, value 50 is labelled at y 90.
                                    xpos = cont_y_start - curTick * scaleinfo.ScaleY;

                                    gr.DrawString(curTick.ToString("0.#"), font, shFont, ypos, xpos, sF);
                                }
                                else
                                {
                                    SizeF labelsize = gr.MeasureString(curTick.ToString("0.#"), font);

                                    if (AxisPosition == enumYAxisPosition.Right)
                                    {
                                        ypos = cont_y_start + scaleinfo.ScaleHeight - (curTick) * scaleinfo.ScaleY;
                                    }
                                    else
                                    {
                                        ypos = cont_y_start + (curTick) * scaleinfo.ScaleY - (8) - 2;
                                    }
                                    gr.DrawString(curTick.ToString("0.#"), font, shFont, ypos, xpos, sF);
                                }
                            }

                            // Calculate the negative start and draw lines to cover min scrollarea
                            for (float negTick = -axisstep; axisstep > 0.0f && negTick >= m_ScrollMinValue; negTick -= axisstep)
                            {
                                // Negative labels appear only when ScrollMinValue lies at least
                                // one step below zero. With step 10 and ScrollMinValue −25, labels
                                // go at −10 and −20, then −30 falls below the window and ends the
                                // loop.
                                if (!m_TicMarcRotateText)
                                {
                                    // Unrotated negative labels keep the horizontal ypos chosen
                                    // for the layout and move only vertically.
                                    xpos = cont_y_start - negTick * scaleinfo.ScaleY;
                                }
                                else
                                {
                                    SizeF labelsize = gr.MeasureString(negTick.ToString("0.#"), font);
                                    // Rotated negative labels use one formula for both sides,
                                    // shifting by half a step and by half the measured label
                                    // width.
                                    ypos = cont_y_start + (negTick - axisstep / 2) * scaleinfo.ScaleY - labelsize.Width / 2;
                                }
                                gr.DrawString(negTick.ToString("0.#"), font, shFont, ypos, xpos, sF);
                            }
                        }

                        //reset matrix
                        gr.ResetTransform();

                        //Draw the ticmarks
                        if (ShowTickMarks)
                        {
                            // Tick marks come after the transform reset, so they use plain device
                            // coordinates whatever TicMarcRotateText is. They are drawn in the
                            // axis colour, or ChartConsts.CCOLORFONT when Color is empty.
                            using (Pen pen = new Pen((Color == Color.Empty) ? ChartConsts.CCOLORFONT : Color))
                            {
                                if (AxisTickmarks != null && AxisTickmarks.Count > 0)
                                {
                                    foreach (KeyValuePair<float, string> axistickmark in AxisTickmarks)
                                    {
                                        xpos = scaleinfo.ScaleYOffset + scaleinfo.ScaleHeight - (axistickmark.Key - (m_ScrollMinValue - m_MinValue)) * scaleinfo.ScaleY;
                                        if (AxisPosition == enumYAxisPosition.Right)
                                        {
                                            // Right-side axes draw ticks inward from x 0;
                                            // left-side axes draw them inward from the clip
                                            // bounds' width. Both are CTICKMARKWIDTH long.
                                            gr.DrawLine(pen, 0, xpos, CTICKMARKWIDTH, xpos);
                                        }
                                        else
                                        {
                                            gr.DrawLine(pen, gr.ClipBounds.Width, xpos, gr.ClipBounds.Width - CTICKMARKWIDTH, xpos);
                                        }
                                    }
                                }
                                else
                                {
                                    // Recomputed because the rotated layout left cont_y_start in a
                                    // rotated-frame form. This is the same baseline DrawChartArea
                                    // uses, so marks line up with grid lines.
                                    cont_y_start = scaleinfo.ScaleYOffset + scaleinfo.ScaleHeight + (m_ScrollMinValue - m_MinValue) * scaleinfo.ScaleY;

                                    int cliprect_ystart = scaleinfo.ScaleYOffset;
                                    int cliprect_yend = scaleinfo.ScaleYOffset + scaleinfo.ScaleHeight;
                                    float startvalue = m_MinValue;

                                    for (float ytick = startvalue; axisstep > 0.0f && ytick <= m_MaxValue; ytick += axisstep)
                                    {
                                        xpos = cont_y_start - ytick * scaleinfo.ScaleY;

                                        // Same plot-band check as the grid lines, so scrolled-off
                                        // values get no mark.
                                        if (xpos >= cliprect_ystart && xpos <= cliprect_yend)
                                        {
                                            if (AxisPosition == enumYAxisPosition.Right)
                                            {
                                                gr.DrawLine(pen, 0, xpos, CTICKMARKWIDTH, xpos);
                                            }
                                            else
                                            {
                                                gr.DrawLine(pen, gr.ClipBounds.Width, xpos, gr.ClipBounds.Width - CTICKMARKWIDTH, xpos);
                                            }
                                        }
                                    }
                                }

                                // The axis line runs the full plot height at the tick edge. On the
                                // left side it sits at the clip width minus one, one pixel in from
                                // that edge.
                                if (AxisPosition == enumYAxisPosition.Right)
                                {
                                    gr.DrawLine(pen, 0, scaleinfo.ScaleYOffset + scaleinfo.ScaleHeight, 0, scaleinfo.ScaleYOffset);
                                }
                                else
                                {
                                    gr.DrawLine(pen, gr.ClipBounds.Width - 1, scaleinfo.ScaleYOffset + scaleinfo.ScaleHeight, gr.ClipBounds.Width - 1, scaleinfo.ScaleYOffset);
                                }
                            }
                        }
                    }
                }

                // ResetZoom sets ZoomX and ZoomY back to 100 but leaves ScaleX and ScaleY as
                // computed here.
                scaleinfo.ResetZoom();
            }
        }

        /// <summary>
        /// move or zoom axis if scrollarea set
        /// </summary>
        public void OnMouseMove(Control ctrl, MouseEventArgs e)
        {
            // Turns a drag in the scroll bar into new scroll values. OnMouseDown decides which
            // part is being dragged. Moves count only while the pointer's y stays inside the bar's
            // vertical span, whatever its x.
            if (m_MouseDownArea != enumMouseDownArea.None)
            {
                if (m_ScrollRectangle.Contains(m_ScrollRectangle.X + 1, e.Location.Y))
                {
                    // A positive deltapos means the pointer moved down the screen.
                    int deltapos = e.Location.Y - m_MouseDownPosition.Y;
                    m_MouseDownPosition = e.Location;

                    switch (m_MouseDownArea)
                    {
                        case enumMouseDownArea.TopButton:
                            // The top button's new top edge is clamped so it stays above the
                            // bottom button, made relative to the bar, then turned back into a
                            // value by inverting the drawing formula. Relative 60 in a 200 px bar
                            // with MaxValue 100 and Range 100 gives ScrollMaxValue 100 − 60/200 ×
                            // 100 = 70; a negative position snaps to MaxValue.
                            float topbuttonpos = m_TopButtonRectangle.Top + deltapos;

                            // check if the top button reached the bottom button
                            // and the top button cannot have more than the bottombuttonpos
                            if (topbuttonpos + m_TopButtonRectangle.Height >= m_BottomButtonRectangle.Top)
                            {
                                topbuttonpos = m_BottomButtonRectangle.Top - m_TopButtonRectangle.Height;
                            }

                            //the buttonpos has to be relative to the size of the scroll rectangle
                            topbuttonpos -= m_ScrollRectangle.Top;

                            //the topbuttonpos cannot be lesser then zero or the maxvalue
                            // because in this case the maxvalue is reached 
                            if (topbuttonpos < 0) m_ScrollMaxValue = m_MaxValue;
                            else//ScrollMaxValue cannot be bigger then Maxvalue without Scroll_Min_value!!!
                                m_ScrollMaxValue = MaxValue - ((topbuttonpos / m_ScrollRectangle.Height) * Range);

                            // The button rectangles are rebuilt from the new values only when
                            // DrawAxisScrollArea runs again.
                            OnChanged();             

                            break;
                        case enumMouseDownArea.BottomButton:
                            // The bottom button works the same way from its bottom edge. Relative
                            // top 150 plus height 10, over 200 px, gives ScrollMinValue 100 − 0.8
                            // × 100 = 20, and an edge past the bar's end snaps to MinValue. The
                            // clamp below keeps it under the top button.
                            float bottombuttonpos = m_BottomButtonRectangle.Top + deltapos;

                            // check if the bottom button reached  the top button
                            // the tb cannot have a smaller pos then the topbuttonpos
                            if (bottombuttonpos < m_TopButtonRectangle.Top + m_TopButtonRectangle.Height)
                            {
                                bottombuttonpos = m_TopButtonRectangle.Top + m_TopButtonRectangle.Height;
                            }

                            //the bottombuttonpos has to be relative to the 
                            //size of the scroll rectangle
                            bottombuttonpos -= m_ScrollRectangle.Top;

                            //the scrollminvalue cannnot ber biggerst then the minvalue or the
                            //maxvalue cannot be smaller then the range, else the 
                            //maxvalue could get smaller then the minvalue
                            if ((bottombuttonpos + m_BottomButtonRectangle.Height) > m_ScrollRectangle.Height) m_ScrollMinValue = m_MinValue;
                            else//the minvalue depends on the position of the maxvalue,
                            //maxvalue has to be changed 1st!
                                m_ScrollMinValue = MaxValue - ((bottombuttonpos + m_BottomButtonRectangle.Height) / m_ScrollRectangle.Height) * Range;

                            OnChanged();

                            break;
                        case enumMouseDownArea.MoveArea:
                            // Dragging the thumb shifts both ends by the same value, keeping
                            // ScrollRange. deltapos is an int but the height is a float, so
                            // fractions survive: 10 px down in a 200 px bar with Range 100 gives
                            // 5, moving a 20–70 window to 15–65.
                            float deltavalue = deltapos / m_ScrollRectangle.Height * Range;

                            // The clamps keep the window inside the limits. A 3–53 window dragged
                            // down 10 px would reach −2, so deltavalue becomes 3 and the window
                            // stops at 0–50; upward drags are capped the same way at MaxValue.
                            if (deltavalue < 0)
                            {
                                if (m_ScrollMaxValue - deltavalue > m_MaxValue)
                                    deltavalue = m_ScrollMaxValue - m_MaxValue;
                            }
                            else
                            {
                                if (m_ScrollMinValue - deltavalue < m_MinValue)
                                    deltavalue = m_ScrollMinValue - m_MinValue;
                            }

                            m_ScrollMinValue -= deltavalue;
                            m_ScrollMaxValue -= deltavalue;

                            OnChanged();
                            break;
                        default:
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// OnMouseDown check if en mousedown ocurrs
        /// check which control is drawn
        /// </summary>
        public void OnMouseDown(Control ctrl, MouseEventArgs e)
        {
            // Starts a drag only for clicks inside the bar stored by the last DrawAxisScrollArea.
            // The top button is tested first, and a click anywhere else in the bar grabs the
            // window as a whole.
            if (!m_ScrollRectangle.IsEmpty && m_ScrollRectangle.Contains(e.Location))
            {
                m_MouseDownPosition = e.Location;

                if (m_TopButtonRectangle.Contains(m_MouseDownPosition))
                {
                    m_MouseDownArea = enumMouseDownArea.TopButton;
                }
                else if (m_BottomButtonRectangle.Contains(m_MouseDownPosition))
                {
                    m_MouseDownArea = enumMouseDownArea.BottomButton;
                }
                else
                {
                    //move the MoveableArea
                    m_MouseDownArea = enumMouseDownArea.MoveArea;
                }
            }
        }

        /// <summary>
        /// Reset the Mouseposition
        /// </summary>
        public void OnMouseUp(Control ctrl, MouseEventArgs e)
        {
            // Ends any drag; later moves are ignored until the next press inside the bar.
            m_MouseDownArea = enumMouseDownArea.None;
        }
        #endregion Methods

        #region Enums
        /// <summary>
        /// Which part of the scroll bar the current drag holds; None means no drag is active.
        /// </summary>
        private enum enumMouseDownArea
        {
            None,
            TopButton,
            BottomButton,
            MoveArea
        };

        #endregion
    }
    #endregion ChartYAxis
}
