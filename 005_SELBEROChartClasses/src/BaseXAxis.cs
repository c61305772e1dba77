/*
 * Holds horizontal-axis settings on top of BaseAxis: tick count (default 10), axis height (default
 * 30) and a tick-line flag; the constructor is internal.
 */
using SELBERO.Chart.Classes.Internal;

namespace SELBERO.Chart.Classes
{
    public class BaseXAxis : BaseAxis
    {
        /// <summary>
        /// Number of tickmarks, default is 10
        /// </summary>
        public int NumberOfTickmarks { get; set; } = 10;

        public int AxisHeight { get; set; } = 30;

        internal BaseXAxis(string name) : base(name) { }

        public bool ShowTickLines { get; set; }        
    }

}
