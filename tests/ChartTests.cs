/*
 * Builds ChartControl off screen with a date-time x axis, a y axis and one dataset, then checks
 * the axis range and the rendered pixels. The first test shows that an automatic x axis widens to
 * take in a value past its maximum. It then renders the data area to a bitmap and finds the
 * columns that hold the dataset's color. The second test places a scroll band on the axis and
 * feeds it mouse events directly. It checks that dragging the left handle past the right one stops
 * it at or before the right handle.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SELBERO.Chart.Classes;
using SELBERO.Chart.Controls;
using Xunit;

namespace UCF77.Tests
{
    public class ChartTests
    {
        [Fact]
        public void AutomaticAxisGrowsWithNewValuesAndTheChartPaintsThem()
        {
            // Pixels of the curve are found by an exact ARGB match with this color.
            Color color = Color.FromArgb(255, 0, 0);
            DateTime t0 = new DateTime(2024, 1, 1, 12, 0, 0);
            using (ChartControl chart = new ChartControl { Size = new Size(400, 200) })
            {
                ChartXAxisDateTime xaxis = new ChartXAxisDateTime("X") { ShowTickLines = true, ScaleMode = enumChartScaleMode.Automatic };
                chart.AddXAxis(xaxis);
                ChartYAxis yaxis = new ChartYAxis("Y") { MinValue = 0, MaxValue = 100 };
                chart.AddYAxis(yaxis);
                ChartDataset dataset = new ChartDataset("Distance", xaxis, yaxis) { Color = color, ChartType = enumChartType.Curve };
                chart.AddDataset(dataset);
                // The range starts at 0 to 2 minutes: the value at 30 s fits and leaves it alone,
                // and the value at 4 minutes raises the maximum while the minimum stays.
                xaxis.SetRange(t0, t0.AddMinutes(2));

                dataset.AddValue(t0.AddSeconds(30), 20);
                Assert.Equal(t0.AddMinutes(2), xaxis.MaxValue);
                dataset.AddValue(t0.AddMinutes(4), 80);
                Assert.Equal(t0, xaxis.MinValue);
                Assert.Equal(t0.AddMinutes(4), xaxis.MaxValue);

                // The axis strips paint too; the curve is in the chart area
                foreach (Control control in chart.Controls)
                {
                    // Each child control is painted once to run its drawing code; the bitmaps are
                    // not examined.
                    control.DrawToBitmap(new Bitmap(control.Width, control.Height), new Rectangle(Point.Empty, control.Size));
                }
                Control area = chart.Controls.OfType<ChartDataControl>().Single();
                Bitmap bitmap = new Bitmap(area.Width, area.Height);
                area.DrawToBitmap(bitmap, new Rectangle(Point.Empty, area.Size));
                // Every column with at least one pixel of the dataset color; its first and last
                // entries give the curve's horizontal extent.
                int[] xs = Enumerable.Range(0, bitmap.Width)
                    .Where(x => Enumerable.Range(0, bitmap.Height).Any(y => bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())).ToArray();

                // 30 s of the grown 4 min range lie 1/8 of the width in; 4 min at the right border
                Assert.NotEmpty(xs);
                // 30 s of a 240 s range is 1/8, so an area 320 wide must show the first red column
                // at 38 to 42.
                Assert.InRange(xs.First(), area.Width / 8 - 2, area.Width / 8 + 2);
                // The 4-minute value is the new maximum, so the curve reaches within 3 pixels of
                // the right edge.
                Assert.InRange(xs.Last(), area.Width - 3, area.Width - 1);
            }
        }

        [Fact]
        public void TheScrollBandsLeftHandleStopsAtItsRightHandle()
        {
            DateTime t0 = new DateTime(2024, 1, 1, 12, 0, 0);
            using (ChartControl chart = new ChartControl { Size = new Size(400, 100) })
            {
                ChartXAxisDateTime xaxis = new ChartXAxisDateTime("X");
                chart.AddXAxis(xaxis);
                chart.AddYAxis(new ChartYAxis("Y"));
                xaxis.SetRange(t0, t0.AddMinutes(10));
                ChartScrollXArea band = new ChartScrollXArea("Band", xaxis);
                chart.AddUserArea(band);
                // On the 10-minute axis the band covers 2 to 4 minutes: the left handle is at 1/5
                // of the width and the right handle at 2/5.
                band.SetRange(t0.AddMinutes(2), t0.AddMinutes(4));
                Control area = chart.Controls.OfType<ChartDataControl>().Single();
                area.DrawToBitmap(new Bitmap(area.Width, area.Height), new Rectangle(Point.Empty, area.Size));

                // grab the left handle at 2 of 10 minutes and drag it past the right one at 4
                band.OnMouseDown(area, new MouseEventArgs(MouseButtons.Left, 1, area.Width / 5 + 2, 50, 0));
                // 3/5 of the width is 6 minutes, two minutes beyond the right handle at 4.
                band.OnMouseMove(area, new MouseEventArgs(MouseButtons.Left, 1, area.Width * 3 / 5, 50, 0));
                band.OnMouseUp(area, new MouseEventArgs(MouseButtons.Left, 1, area.Width * 3 / 5, 50, 0));

                // The left edge ends between 3 and 4 minutes instead of at 6, and the right edge
                // has not moved.
                Assert.InRange(band.MinValue, t0.AddMinutes(3), t0.AddMinutes(4));
                Assert.Equal(t0.AddMinutes(4), band.MaxValue);
            }
        }
    }
}
