using System.Drawing;
using System.Windows.Forms;

namespace SELBERO.Chart.Classes.Internal
{
    /// <summary>
    ///  Provides methods for
    /// the XAxis and the YAxis
    /// </summary>
    public abstract class BaseAxis : BaseClass
    {
        /// <summary>
        /// Font size of the axis labels and length of the tick marks.
        /// </summary>
        protected const int CFONTSIZE = 8;
        protected const int CTICKMARKWIDTH = 5;

        private enumChartLegendPosition m_LegendPosition = enumChartLegendPosition.None;
        private bool m_Visible = true;
        /// <summary>
        /// Zoom is a percentage: 100 maps the visible range to the full plot size. ChartScaleInfo
        /// treats 0 as no scaling, giving a scale of 1.
        /// </summary>
        private int m_Zoom = 100;
        private string m_Legend = "";
        private Color m_Color = Color.Empty;
        /// <summary>
        /// Creates the axis with the given name
        /// </summary>
        public BaseAxis(string name)
        {
            this.Name = name;
        }

        /// <summary>
        /// Nothing to do
        /// </summary>
        protected override bool Dispose(bool disposing)
        {
            // Returning true lets BaseClass.Dispose suppress finalization; there are no unmanaged
            // resources to free.
            return true;
        }

        /// <summary>
        /// Draw the Chartarea
        /// </summary>
        /// <param name="ctrl">The control</param>
        /// <param name="gr">The Graphics</param>
        internal virtual void DrawChartArea(Control ctrl, System.Drawing.Graphics gr, ChartScaleInfo scaleinfo)
        {
        }

        /// <summary>
        /// Draw the Axis
        /// </summary>
        internal virtual void DrawAxis(Control ctrl, Graphics gr, ChartScaleInfo scaleinfo)
        {
        }

        /// <summary>
        /// Gets or sets the Axis Color
        /// default is Black (if empty)
        /// </summary>
        public Color Color
        {
            get { return m_Color; }
            set
            {
                m_Color = value;
                // Every setter raises Changed even if the value is unchanged, so listeners may
                // redraw on each assignment.
                OnChanged();
            }
        }

        /// <summary>
        /// Gets or sets the Legend of the Axis
        /// </summary>
        public string Legend
        {
            get { return m_Legend; }
            set
            {
                m_Legend = value;
                OnChanged();
            }
        }

        /// <summary>
        /// The position of the Legenddisplay
        /// </summary>
        public enumChartLegendPosition LegendPosition
        {
            get { return m_LegendPosition; }
            set
            {
                m_LegendPosition = value;
                OnChanged();
            }
        }

        public string Name { get; private set; }

        public bool Visible
        {
            get { return m_Visible; }
            set
            {
                m_Visible = value;
                OnChanged();
            }
        }

        public int Zoom
        {
            get
            {
                return m_Zoom;
            }
            set
            {
                m_Zoom = value;

                OnChanged();
            }
        }
    }
}
