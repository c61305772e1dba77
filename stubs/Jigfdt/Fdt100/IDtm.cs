// Stand-in for the FDT 1.0 interfaces (namespace Jigfdt.Fdt100): the DTM interface the frame
// calls.
namespace Jigfdt.Fdt100
{
	public interface IDtm
	{
		/// <summary>
		/// The frame's tag for the DTM instance and the frame's callbacks (IDtmEvents; the same
		/// object may offer IFdtActiveX and IFdtDialog).
		/// </summary>
		bool Environment(string systemTag, IDtmEvents callback);

		/// <summary>
		/// Whether the DTM may open windows of its own.
		/// </summary>
		bool PrivateDialogEnabled(bool enabled);

		/// <summary>
		/// The DTM becomes an instance of one of its device types.
		/// </summary>
		bool InitNew(string deviceType);

		/// <summary>
		/// The DTM's functions (XML).
		/// </summary>
		string GetFunctions(string operationState);

		/// <summary>
		/// Starts a function without user interface; its end comes through
		/// IDtmEvents.OnInvokedFunctionFinished.
		/// </summary>
		bool InvokeFunctionRequest(string invokeId, string functionCall);

		/// <summary>
		/// The frame releases the DTM.
		/// </summary>
		bool PrepareToRelease();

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
