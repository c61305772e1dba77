/*
 * Lists text rotation angles in steps of 90 degrees.
 */
namespace SELBERO.Chart.Classes.Internal
{
	/// <summary>
	/// Rotate
	/// </summary>
	public enum enumRotateText
	{
		Rotate0,
		Rotate90,
		Rotate180,
		Rotate270
	}
}
