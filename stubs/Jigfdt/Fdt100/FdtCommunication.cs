// Stand-in for the FDT 1.0 interfaces (namespace Jigfdt.Fdt100): the communication channel the
// frame hands to a DTM and the callbacks through which the channel answers.
namespace Jigfdt.Fdt100
{
	/// <summary>
	/// A communication channel to the device. Every request carries an invoke id; its answer
	/// comes back with the same id through IFdtCommunicationEvents. Each method returns false
	/// when the request was not accepted.
	/// </summary>
	public interface IFdtCommunication
	{
		bool ConnectRequest(IFdtCommunicationEvents callback, string invokeId, string protocolId, string request);
		bool DisconnectRequest(string invokeId, string request);
		bool TransactionRequest(string invokeId, string request);
	}

	/// <summary>
	/// Answers of the channel to the requests of IFdtCommunication.
	/// </summary>
	public interface IFdtCommunicationEvents
	{
		void OnConnectResponse(string invokeId, string response);
		void OnDisconnectResponse(string invokeId, string response);
		void OnTransactionResponse(string invokeId, string response);
	}
}
