namespace SELBERO.Chart.Classes.Internal
{
	/// <summary>
	/// Type of tick for x axis.
	/// </summary>
	internal enum enumTickType
	{
		/// <summary>
		/// Unit for tick spacing; each value maps to a fixed tick length in DateFormatDesc.
		/// </summary>
		Days,
		Hours,
		Minutes,
		Seconds,
		Milliseconds
	}
}
