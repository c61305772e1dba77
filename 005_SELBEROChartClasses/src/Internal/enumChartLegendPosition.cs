/*
 * Lists the legend placements a chart can use.
 */
namespace SELBERO.Chart.Classes.Internal
{
	public enum enumChartLegendPosition
	{
		None,
		Center,
		BelowCenter
	}
}
