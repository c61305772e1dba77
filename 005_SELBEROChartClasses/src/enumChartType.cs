namespace SELBERO.Chart.Classes
{
	/// <summary>
	/// Chart type.
	/// </summary>
	public enum enumChartType
	{
		/// <summary>
		/// Line chart.
		/// </summary>
		Line,
		
		/// <summary>
		/// Bar chart.
		/// </summary>
		Bar
	}
}
