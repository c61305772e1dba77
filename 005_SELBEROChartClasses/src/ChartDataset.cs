using System;
using System.Collections.Generic;
using System.Drawing;
using SELBERO.Chart.Classes.Internal;

namespace SELBERO.Chart.Classes
{
    #region class ChartDataset
    /// <summary>
    /// A named series of values, drawn against an x axis and a y axis
    /// </summary>
    public class ChartDataset : BaseClass
    {
        #region Fields
        private Color m_Color = Color.Empty;
        private enumChartType m_ChartType = enumChartType.Line;
        private bool m_Visible = true;
        #endregion Fields

        #region ctor
        public ChartDataset(string name, ChartXAxisDateTime xaxis, ChartYAxis yaxis)
        {
            this.Name = name;
            this.XAxis = xaxis;
            this.YAxis = yaxis;
            this.ValueList = new List<ChartValue>();
        }
        #endregion ctor

        #region Properties
        public string Name { get; private set; }

        public ChartXAxisDateTime XAxis { get; private set; }

        public ChartYAxis YAxis { get; private set; }

        /// <summary>
        /// Colour of the line
        /// </summary>
        public Color Color
        {
            get { return m_Color; }
            set
            {
                m_Color = value;
                OnChanged();
            }
        }

        public enumChartType ChartType
        {
            get { return m_ChartType; }
            set
            {
                m_ChartType = value;
                OnChanged();
            }
        }

        public bool Visible
        {
            get { return m_Visible; }
            set
            {
                m_Visible = value;
                OnChanged();
            }
        }

        /// <summary>
        /// The values in time order; SetValueList may share one list between datasets
        /// </summary>
        public List<ChartValue> ValueList { get; private set; }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Nothing to do
        /// </summary>
        protected override bool Dispose(bool disposing)
        {
            return true;
        }

        /// <summary>
        /// Adds a value; the x axis moves or widens its range as its scale mode says
        /// </summary>
        public void AddValue(DateTime date, float y)
        {
            ChartValue value = new ChartValue(date, y);
            ValueList.Add(value);
            XAxis.OnNewValue(value);
            OnChanged();
        }

        /// <summary>
        /// Takes the given list as the values of this dataset (the list is shared, not copied);
        /// the x axis sees every value as if it had been added
        /// </summary>
        public void SetValueList(List<ChartValue> valuelist)
        {
            ValueList = valuelist;
            foreach (ChartValue value in valuelist)
            {
                XAxis.OnNewValue(value);
            }
            OnChanged();
        }

        /// <summary>
        /// Removes all values; a list shared through SetValueList stays with the other dataset
        /// </summary>
        public void ClearValues()
        {
            ValueList = new List<ChartValue>();
            OnChanged();
        }
        #endregion Methods
    }
    #endregion ChartDataset
}
