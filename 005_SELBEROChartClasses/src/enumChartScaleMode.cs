namespace SELBERO.Chart.Classes
{
	/// <summary>
	/// Scaling mode of chart panel.
	/// </summary>
	public enum enumChartScaleMode
	{
		/// <summary>
		/// The panel displays a fixed timespan, the latest data points always are shown on the right side.
		/// </summary>
		Fixed,
		
		/// <summary>
		/// All data points are shown centered.
		/// The panel ranges are always set to the MinimumY and MaximumY values of the displayed data.
		/// </summary>
		MovingRange,
		
		/// <summary>
		/// All data points are shown centered.
		/// A fixed timespan is shown.
		/// The first time after data are added to the panel, the vertical range is automatically extended to fit all data.
		/// </summary>
		AutoRange,

		/// <summary>
		/// The range grows with new data, as AutoRange.
		/// </summary>
		Automatic = AutoRange,

		/// <summary>
		/// Overview axis under a scroll area: grows with new data like Automatic, so the scroll area can span all data.
		/// </summary>
		Automatic__ChangeScroll = AutoRange,
	}
}
