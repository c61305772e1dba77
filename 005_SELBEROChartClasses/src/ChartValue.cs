/*
 * Holds one data point keyed either by date or by a numeric X. The unused key keeps its default,
 * DateTime.MinValue or NaN, which tells the two kinds apart.
 */
using System;

namespace SELBERO.Chart.Classes {
    public class ChartValue {
        public DateTime Date { get; private set; } = DateTime.MinValue;
        public float X { get; private set; } = float.NaN;
        public ChartValue(DateTime date, float y) {
            this.Date = date;
            this.Y = y;
        }

        public ChartValue(float x, float y) {
            this.X = x;
            this.Y = y;
        }

        public float Y { get; private set; }
    }
}
