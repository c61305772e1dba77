// Stand-in for the SDK type library (COM type library SDKTYPELIBLib): the communication server
// and the protocol request objects modules hand to it.
namespace SDKTYPELIBLib
{
	public interface ISDKCommClient
	{
	}

	public interface ISDKCommServer
	{
		void Attach(ISDKCommClient pCommClient);
		void Detach();
		void RequestExclusive(ISDKAsyncStatus pStatus);
		void ReleaseExclusive();
		void OnPreparedToReleaseCommServer();
		void AsynchronousTransaction(ISDKAsyncStatus pStatus, object data);
		void SynchronousTransaction(ISDKAsyncStatus pStatus, object data);
	}

	/// <summary>
	/// A HART request object; recognised only by its type.
	/// </summary>
	public interface ISDKHProtocol
	{
	}

	/// <summary>
	/// A Modbus request object: the module fills the request, the server writes the reply.
	/// </summary>
	public interface ISDKMODBUSProtocol
	{
		enumSDKModBusCommandType CommandType { get; }
		int RegisterStart { get; }
		int RegisterQuantity { get; }
		int SubFunction { get; }
		int MEIType { get; }
		object RequestData { get; }
		object ReplyData { set; }
		int ErrorCode { set; }
	}
}
