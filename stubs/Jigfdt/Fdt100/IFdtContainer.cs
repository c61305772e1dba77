// Stand-in for the FDT 1.0 interfaces (namespace Jigfdt.Fdt100): the frame's container interface.
namespace Jigfdt.Fdt100
{
	/// <summary>
	/// The frame's container of DTM user interfaces.
	/// </summary>
	public interface IFdtContainer
	{
	}
}
