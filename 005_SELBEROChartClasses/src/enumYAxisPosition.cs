namespace SELBERO.Chart.Classes
{
	/// <summary>
	/// Position of axis.
	/// </summary>
	public enum enumYAxisPosition
	{
		/// <summary>
		/// Value axis drawn on the left side.
		/// </summary>
		Left,
		
		/// <summary>
		/// Value axis drawn on the right side.
		/// </summary>
		Right
	}
}
