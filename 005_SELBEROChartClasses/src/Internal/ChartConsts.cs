using System.Drawing;

namespace SELBERO.Chart.Classes.Internal
{
    /// <summary>
    /// Constants shared by the chart classes
    /// </summary>
    public static class ChartConsts
    {
        /// <summary>
        /// Text and line colour of an axis whose Color is empty
        /// </summary>
        public static readonly Color CCOLORFONT = Color.Black;
    }
}
