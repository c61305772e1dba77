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
		Bar,

		/// <summary>
		/// Curve of the values, drawn as a line chart.
		/// </summary>
		Curve = Line
	}
}
