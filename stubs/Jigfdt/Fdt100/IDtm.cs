// Stand-in for the FDT 1.0 interfaces (namespace Jigfdt.Fdt100): the DTM interface the frame
// calls (the communication part).
namespace Jigfdt.Fdt100
{
	public interface IDtm
	{
		/// <summary>
		/// The frame hands the DTM the channel to its device.
		/// </summary>
		bool SetCommunication(IFdtCommunication communication);

		/// <summary>
		/// The frame is about to take the channel away; the DTM ends its use of it.
		/// </summary>
		bool PrepareToReleaseCommunication();

		/// <summary>
		/// The channel is gone.
		/// </summary>
		bool ReleaseCommunication();
	}
}
