using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using SELBERO.Chart.Classes;
using SELBERO.Chart.Classes.Internal;

namespace SELBERO.Chart.Controls
{
    #region class ChartControl
    /// <summary>
    /// Chart with date-time x axes below the chart area, y axes left and right of it,
    /// datasets and user areas. Padding is the margin of the chart area inside its control;
    /// the axis strips take the same margin so they match the chart area.
    /// </summary>
    public class ChartControl : UserControl
    {
        #region Fields
        private readonly List<ChartXAxisDateTime> m_XAxisList = new List<ChartXAxisDateTime>();
        private readonly List<ChartYAxis> m_YAxisList = new List<ChartYAxis>();
        private readonly List<ChartDataset> m_DatasetList = new List<ChartDataset>();
        private readonly List<ChartUserArea> m_UserAreaList = new List<ChartUserArea>();
        private readonly List<ChartAxisControl> m_AxisControlList = new List<ChartAxisControl>();
        private readonly ChartDataControl m_ChartDataControl;
        private Color m_ChartAreaBackColor = Color.Empty;
        #endregion Fields

        #region ctor
        public ChartControl()
        {
            this.ScaleInfo = new ChartScaleInfo();
            m_ChartDataControl = new ChartDataControl(this);
            this.Controls.Add(m_ChartDataControl);
        }
        #endregion ctor

        #region Properties
        /// <summary>
        /// Back colour of the chart area; empty takes the back colour of the control
        /// </summary>
        public Color ChartAreaBackColor
        {
            get { return m_ChartAreaBackColor; }
            set
            {
                m_ChartAreaBackColor = value;
                m_ChartDataControl.BackColor = value;
            }
        }

        public ReadOnlyCollection<ChartDataset> DatasetList
        {
            get { return m_DatasetList.AsReadOnly(); }
        }

        internal ReadOnlyCollection<ChartXAxisDateTime> XAxisList
        {
            get { return m_XAxisList.AsReadOnly(); }
        }

        internal ReadOnlyCollection<ChartYAxis> YAxisList
        {
            get { return m_YAxisList.AsReadOnly(); }
        }

        internal ReadOnlyCollection<ChartUserArea> UserAreaList
        {
            get { return m_UserAreaList.AsReadOnly(); }
        }

        /// <summary>
        /// Scaling shared by the chart area and the axis strips, set up by each before it draws
        /// </summary>
        internal ChartScaleInfo ScaleInfo { get; private set; }
        #endregion Properties

        #region Methods
        public void AddXAxis(ChartXAxisDateTime xaxis)
        {
            m_XAxisList.Add(xaxis);
            AddAxisControl(xaxis);
        }

        public void AddYAxis(ChartYAxis yaxis)
        {
            m_YAxisList.Add(yaxis);
            AddAxisControl(yaxis);
        }

        private void AddAxisControl(BaseAxis axis)
        {
            m_AxisControlList.Add(new ChartAxisControl(this, axis));
            this.Controls.Add(m_AxisControlList[m_AxisControlList.Count - 1]);
            axis.Changed += this.Axis_Changed;
            PerformLayout();
            Invalidate(true);
        }

        public void AddDataset(ChartDataset dataset)
        {
            m_DatasetList.Add(dataset);
            dataset.Changed += this.Item_Changed;
            Invalidate(true);
        }

        public void AddUserArea(ChartUserArea userarea)
        {
            m_UserAreaList.Add(userarea);
            userarea.Changed += this.Item_Changed;
            Invalidate(true);
        }

        /// <summary>
        /// Returns the first dataset with the given name, null if there is none
        /// </summary>
        public ChartDataset GetDataset(string name)
        {
            return m_DatasetList.Find(dataset => dataset.Name == name);
        }

        private ChartAxisControl GetAxisControl(BaseAxis axis)
        {
            return m_AxisControlList.Find(axiscontrol => axiscontrol.Axis == axis);
        }

        /// <summary>
        /// Visibility and size of an axis decide its strip
        /// </summary>
        private void Axis_Changed(object sender, EventArgs e)
        {
            PerformLayout();
            Invalidate(true);
        }

        private void Item_Changed(object sender, EventArgs e)
        {
            Invalidate(true);
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            base.OnPaddingChanged(e);
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutChart();
        }

        /// <summary>
        /// The visible x axes lie below the chart area, one strip of AxisHeight each; the visible
        /// y axes lie left or right of it, one strip of AxisWidth each, the first added outermost.
        /// </summary>
        private void LayoutChart()
        {
            Rectangle client = this.ClientRectangle;

            SuspendLayout();

            int xaxisheight = 0;
            foreach (ChartXAxisDateTime xaxis in m_XAxisList)
            {
                if (xaxis.Visible)
                {
                    xaxisheight += xaxis.AxisHeight;
                }
            }
            int chartheight = Math.Max(0, client.Height - xaxisheight);

            int left = client.Left;
            int right = client.Right;
            foreach (ChartYAxis yaxis in m_YAxisList)
            {
                ChartAxisControl axiscontrol = GetAxisControl(yaxis);
                if (yaxis.Visible && yaxis.AxisWidth > 0)
                {
                    if (yaxis.AxisPosition == enumYAxisPosition.Right)
                    {
                        right -= yaxis.AxisWidth;
                        axiscontrol.Bounds = new Rectangle(right, client.Top, yaxis.AxisWidth, chartheight);
                    }
                    else
                    {
                        axiscontrol.Bounds = new Rectangle(left, client.Top, yaxis.AxisWidth, chartheight);
                        left += yaxis.AxisWidth;
                    }
                    axiscontrol.Padding = new Padding(0, this.Padding.Top, 0, this.Padding.Bottom);
                    axiscontrol.Visible = true;
                }
                else
                {
                    axiscontrol.Visible = false;
                }
            }
            int chartwidth = Math.Max(0, right - left);

            m_ChartDataControl.Bounds = new Rectangle(left, client.Top, chartwidth, chartheight);
            m_ChartDataControl.Padding = this.Padding;

            int top = client.Top + chartheight;
            foreach (ChartXAxisDateTime xaxis in m_XAxisList)
            {
                ChartAxisControl axiscontrol = GetAxisControl(xaxis);
                if (xaxis.Visible)
                {
                    axiscontrol.Bounds = new Rectangle(left, top, chartwidth, xaxis.AxisHeight);
                    axiscontrol.Padding = new Padding(this.Padding.Left, 0, this.Padding.Right, 0);
                    axiscontrol.Visible = true;
                    top += xaxis.AxisHeight;
                }
                else
                {
                    axiscontrol.Visible = false;
                }
            }

            ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (ChartAxisControl axiscontrol in m_AxisControlList)
                {
                    axiscontrol.Axis.Changed -= this.Axis_Changed;
                }
                foreach (ChartDataset dataset in m_DatasetList)
                {
                    dataset.Changed -= this.Item_Changed;
                }
                foreach (ChartUserArea userarea in m_UserAreaList)
                {
                    userarea.Changed -= this.Item_Changed;
                }
            }
            base.Dispose(disposing);
        }
        #endregion Methods
    }
    #endregion ChartControl
}
