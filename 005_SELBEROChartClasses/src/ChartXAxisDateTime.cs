/*
 * Date-time X axis. A static table holds tick intervals ordered from one day down to one
 * millisecond, and both draw methods pick the first row whose Interval fits in Range /
 * NumberOfTickmarks. From the interval-aligned first date up to MaxValue, DrawChartArea draws
 * gridlines and DrawAxis draws labels. OnNewValue slides or widens the range as values arrive,
 * depending on ScaleMode, and SetRange sets it directly. Each draw method brackets its work with
 * SetZoom and ResetZoom on the scale info, so GetScaledX maps dates through this axis.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using SELBERO.Chart.Classes.Internal;

namespace SELBERO.Chart.Classes {
    public class ChartXAxisDateTime : BaseXAxis {
        /// <summary>
        /// Built once per process, using the short date pattern of the culture current at that
        /// moment. The rows must stay ordered from largest to smallest interval, because the lookup
        /// takes the first row that fits.
        /// </summary>
        static ChartXAxisDateTime() {
            string shortdatepattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            m_FormatList = new List<DateFormatDesc>();
            m_FormatList.Add(new DateFormatDesc("Days", enumTickType.Days, 1, shortdatepattern, "HH:mm"));
            m_FormatList.Add(new DateFormatDesc("12 Hours", enumTickType.Hours, 12, shortdatepattern + " HH:mm", "HH:mm"));
            m_FormatList.Add(new DateFormatDesc("4 Hours", enumTickType.Hours, 4, shortdatepattern + " HH:mm", "HH:mm"));
            m_FormatList.Add(new DateFormatDesc("Hour", enumTickType.Hours, 1, shortdatepattern + " HH:mm", "HH:mm"));
            m_FormatList.Add(new DateFormatDesc("30 Minutes", enumTickType.Minutes, 30, shortdatepattern + " HH:mm", "HH:mm"));
            m_FormatList.Add(new DateFormatDesc("15 Minutes", enumTickType.Minutes, 15, shortdatepattern + " HH:mm", "HH:mm"));
            m_FormatList.Add(new DateFormatDesc("10 Minutes", enumTickType.Minutes, 10, shortdatepattern + " HH:mm", "HH:mm"));
            m_FormatList.Add(new DateFormatDesc("5 Minutes", enumTickType.Minutes, 5, shortdatepattern + " HH:mm", "HH:mm"));
            m_FormatList.Add(new DateFormatDesc("2 Minutes", enumTickType.Minutes, 2, shortdatepattern + " HH:mm", "HH:mm"));
            m_FormatList.Add(new DateFormatDesc("Minute", enumTickType.Minutes, 1, shortdatepattern + " HH:mm", "HH:mm"));
            m_FormatList.Add(new DateFormatDesc("30 Seconds", enumTickType.Seconds, 30, shortdatepattern + " HH:mm:ss", "HH:mm:ss"));
            m_FormatList.Add(new DateFormatDesc("15 Seconds", enumTickType.Seconds, 15, shortdatepattern + " HH:mm:ss", "HH:mm:ss"));
            m_FormatList.Add(new DateFormatDesc("10 Seconds", enumTickType.Seconds, 10, shortdatepattern + " HH:mm:ss", "HH:mm:ss"));
            m_FormatList.Add(new DateFormatDesc("5 Seconds", enumTickType.Seconds, 5, shortdatepattern + " HH:mm:ss", "HH:mm:ss"));
            m_FormatList.Add(new DateFormatDesc("2 Seconds", enumTickType.Seconds, 2, shortdatepattern + " HH:mm:ss", "HH:mm:ss"));
            m_FormatList.Add(new DateFormatDesc("Second", enumTickType.Seconds, 1, shortdatepattern + " HH:mm:ss", "HH:mm:ss"));
            m_FormatList.Add(new DateFormatDesc("500 Milliseconds", enumTickType.Milliseconds, 500, shortdatepattern + " HH:mm:ss:fff", "ss:fff"));
            m_FormatList.Add(new DateFormatDesc("250 Milliseconds", enumTickType.Milliseconds, 250, shortdatepattern + " HH:mm:ss:fff", "ss:fff"));
            m_FormatList.Add(new DateFormatDesc("100 Milliseconds", enumTickType.Milliseconds, 100, shortdatepattern + " HH:mm:ss:fff", "ss:fff"));
            m_FormatList.Add(new DateFormatDesc("50 Milliseconds", enumTickType.Milliseconds, 50, shortdatepattern + " HH:mm:ss:fff", "ss:fff"));
            m_FormatList.Add(new DateFormatDesc("10 Milliseconds", enumTickType.Milliseconds, 10, shortdatepattern + " HH:mm:ss:fff", "ss:fff"));
            m_FormatList.Add(new DateFormatDesc("5 Milliseconds", enumTickType.Milliseconds, 5, shortdatepattern + " HH:mm:ss:fff", "ss:fff"));
            m_FormatList.Add(new DateFormatDesc("2 Milliseconds", enumTickType.Milliseconds, 2, shortdatepattern + " HH:mm:ss:fff", "ss:fff"));
            m_FormatList.Add(new DateFormatDesc("Millisecond", enumTickType.Milliseconds, 1, shortdatepattern + " HH:mm:ss:fff", "ss:fff"));
        }

        private static List<DateFormatDesc> m_FormatList;

        /// <summary>
        /// New axes span from their construction time to at least two minutes later, because
        /// DateTime.Now is read separately for each bound.
        /// </summary>
        private DateTime m_MinValue = DateTime.Now;
        private DateTime m_MaxValue = DateTime.Now.AddMinutes(2);

        private enumChartScaleMode m_ScaleMode;

        public ChartXAxisDateTime(string name)
            : base(name) {

        }

        internal override void DrawChartArea(Control ctrl, Graphics gr, ChartScaleInfo scaleinfo) {
            // The NumberOfTickmarks > 0 check also protects the division that follows.
            if (this.Visible && this.ShowTickLines && NumberOfTickmarks > 0) {
                scaleinfo.SetZoom(this, null);

                DateFormatDesc tickformatdesc = null;
                // Target spacing per tick mark, in ticks. Example: a 10-minute range with 10 marks
                // targets one minute, and the first row whose Interval is at most one minute of
                // ticks wins.
                long timemeasureticks = this.Range.Ticks / this.NumberOfTickmarks;
                foreach (DateFormatDesc item in m_FormatList) {
                    if (timemeasureticks >= item.Interval) {
                        tickformatdesc = item;
                        break;
                    }
                }
                // No row fits when the per-mark span is below the smallest interval, including a
                // zero or negative range, so the finest row is used.
                if (tickformatdesc == null) {
                    tickformatdesc = m_FormatList[m_FormatList.Count - 1];
                }

                // Gridlines start from the date that row returns for MinValue, not from MinValue
                // itself.
                DateTime firstdate = tickformatdesc.GetFirstDate(this.MinValue);

                int ytop = scaleinfo.ScaleYOffset;
                int ybottom = scaleinfo.ScaleYOffset + scaleinfo.ScaleHeight;
                using (Pen pen = new Pen(Color.FromArgb(200, 200, 200), 0.1f)) {
                    // Draws a line at each interval step while the date is before MaxValue, so no
                    // line is drawn exactly at MaxValue.
                    while (firstdate < MaxValue) {
                        int x = (int) scaleinfo.GetScaledX(firstdate, true);
                        gr.DrawLine(pen, x, ytop, x, ybottom);
                        firstdate = firstdate.AddTicks(tickformatdesc.Interval);
                    }
                }
                scaleinfo.ResetZoom();
            }
        }

        /// <summary>
        /// MovingRange keeps the width fixed and slides the window so that a newer value lands on
        /// the right edge; older values are ignored. Example: 10:00–10:02 with a value at 10:05
        /// becomes 10:03–10:05. AutoRange stretches whichever bound the value passes, and any other
        /// mode leaves the range alone. No mode raises OnChanged.
        /// </summary>
        internal void OnNewValue(ChartValue value) {
            switch (this.ScaleMode) {
                case enumChartScaleMode.MovingRange:
                    if (value.Date > m_MaxValue) {
                        TimeSpan ts = this.Range;
                        m_MaxValue = value.Date;
                        m_MinValue = m_MaxValue - ts;
                    }
                    break;
                case enumChartScaleMode.AutoRange:
                    if (value.Date > m_MaxValue) {
                        m_MaxValue = value.Date;
                    } else if (value.Date < m_MinValue) {
                        m_MinValue = value.Date;
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets both bounds without validation and without raising OnChanged.
        /// </summary>
        public void SetRange(DateTime minvalue, DateTime maxvalue) {
            m_MinValue = minvalue;
            m_MaxValue = maxvalue;
        }

        /// <summary>
        /// Draws the MinValue and MaxValue labels at the left and right edges. With tick lines
        /// enabled they go near the bottom in the row's BoundFormat, together with interval labels
        /// along the top and an optional legend; otherwise only the bounds are drawn, near the top.
        /// </summary>
        internal override void DrawAxis(Control ctrl, Graphics gr, ChartScaleInfo scaleinfo) {
            scaleinfo.SetZoom(this, null);

            using (Brush brush = new SolidBrush(this.Color == Color.Empty ? ChartConsts.CCOLORFONT : this.Color)) {
                using (Font font = new Font(ctrl.Font.FontFamily, CFONTSIZE, FontStyle.Regular)) {
                    DateFormatDesc tickformatdesc = null;
                    StringFormat sf = new StringFormat();
                    // Fallback format used when tick lines are off: the culture's short date plus
                    // seconds.
                    string boundformat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " HH:mm:ss";
                    float yy, xx;

                    if (this.ShowTickLines && NumberOfTickmarks > 0) {
                        long timemeasureticks = this.Range.Ticks / this.NumberOfTickmarks;
                        foreach (DateFormatDesc item in m_FormatList) {
                            if (timemeasureticks >= item.Interval) {
                                tickformatdesc = item;
                                break;
                            }
                        }
                        if (tickformatdesc == null) {
                            tickformatdesc = m_FormatList[m_FormatList.Count - 1];
                        }
                        boundformat = tickformatdesc.BoundFormat;


                        yy = scaleinfo.ScaleYOffset + scaleinfo.ScaleHeight - 8;
                    } else {
                        yy = scaleinfo.ScaleYOffset + 8;
                    }
                    sf.LineAlignment = StringAlignment.Center;
                    sf.Alignment = StringAlignment.Near;
                    xx = scaleinfo.ScaleXOffset;
                    gr.DrawString(this.MinValue.ToString(boundformat), font, brush, xx, yy, sf);

                    sf.Alignment = StringAlignment.Far;
                    xx = scaleinfo.ScaleXOffset + scaleinfo.ScaleWidth;
                    gr.DrawString(this.MaxValue.ToString(boundformat), font, brush, xx, yy, sf);

                    if (this.ShowTickLines && NumberOfTickmarks > 0) {
                        DateTime acttime = tickformatdesc.GetFirstDate(this.MinValue);
                        DateTime movetime = acttime;
                        // Label width is estimated from the first label padded with spaces, and
                        // that width is applied to all labels.
                        SizeF rectmeasure = gr.MeasureString(" " + movetime.ToString(tickformatdesc.TickFormat)+ " ", font);
                        int aktnum = 0;
                        // First pass only counts the labels that the drawing loop below will emit.
                        while (movetime < MaxValue) {
                            aktnum++;
                            movetime = movetime.AddTicks(tickformatdesc.Interval);
                        }
                        
                        // Example: labels 60 px wide, 12 labels, 600 px scale width. 720 px does
                        // not fit, so only every other label is drawn, starting with the first.
                        bool drawall = rectmeasure.Width * aktnum < scaleinfo.ScaleWidth;

                        yy = scaleinfo.ScaleYOffset;
                        sf.LineAlignment = StringAlignment.Near;
                        sf.Alignment = StringAlignment.Center;
                        movetime = acttime;
                        bool drawokforsure = true;
                        while (movetime < MaxValue) {
                            if (drawokforsure) {
                                xx = scaleinfo.GetScaledX(movetime, true);
                                gr.DrawString(movetime.ToString(tickformatdesc.TickFormat), font, brush, xx, yy, sf);
                            }

                            if (!drawall) {
                                // Alternates drawing on and off only when labels would not fit;
                                // every step still advances the date.
                                drawokforsure = !drawokforsure;
                            }
                            movetime = movetime.AddTicks(tickformatdesc.Interval);
                        }

                        // The legend is drawn only inside the tick-line branch, centred 8 px above
                        // the axis band.
                        if(!string.IsNullOrEmpty(this.Legend) && this.LegendPosition != enumChartLegendPosition.None) {
                            sf.Alignment = StringAlignment.Center;
                            xx = scaleinfo.ScaleXOffset + scaleinfo.ScaleWidth / 2;
                            yy = scaleinfo.ScaleYOffset - 8;

                            gr.DrawString(this.Legend, font, brush, xx, yy, sf);
                        }
                    }
                }
            }
            scaleinfo.ResetZoom();
        }

        /// <summary>
        /// Changing the mode raises OnChanged; the mode takes effect on the next OnNewValue.
        /// </summary>
        public enumChartScaleMode ScaleMode {
            get {
                return m_ScaleMode;
            }
            set {
                m_ScaleMode = value;
                this.OnChanged();
            }
        }

        /// <summary>
        /// Read-only outside; it changes only through SetRange and OnNewValue.
        /// </summary>
        public DateTime MinValue {
            get {
                return m_MinValue;
            }
        }

        public DateTime MaxValue {
            get {
                return m_MaxValue;
            }
        }

        /// <summary>
        /// Negative when the minimum lies after the maximum; the tick lookup then falls back to the
        /// finest row.
        /// </summary>
        public TimeSpan Range {
            get {
                return m_MaxValue - m_MinValue;
            }
        }
    }
}
