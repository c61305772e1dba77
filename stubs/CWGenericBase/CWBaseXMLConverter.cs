// Stand-in for the CW generic base library (namespace CWGenericBase): the protocol converter a
// communication module uses to turn transactions into the fieldbus XML documents of its
// protocol and the answers back into transactions.
using CWBaseDefinitions;

namespace CWGenericBase
{
	/// <summary>
	/// A connect or disconnect answer as the channel delivered it.
	/// </summary>
	public class BaseConnectInfo
	{
		private readonly string m_InvokeId;
		private readonly string m_Response;

		public BaseConnectInfo(string invokeId, string response)
		{
			m_InvokeId = invokeId;
			m_Response = response;
		}

		public string InvokeId { get { return m_InvokeId; } }
		public string Response { get { return m_Response; } }
	}

	public abstract class CWBaseXMLConverter
	{
		protected CWBaseXMLConverter() { }

		/// <summary>
		/// Id of the protocol (bus category) the converter speaks.
		/// </summary>
		public abstract string ProtocolId();

		public abstract string ConnectRequest();
		public abstract string DisconnectRequest();

		/// <summary>
		/// The communication reference of a connect answer; null lets the communication module
		/// read it from the answer itself.
		/// </summary>
		public abstract string ConvertConnectResponse(bool bResult, BaseConnectInfo CInfo);
		public abstract string ConvertDisconnectResponse(bool bResult, BaseConnectInfo CInfo);

		/// <summary>
		/// Fills FieldbusFrameRequest of the transaction; false when the converter does not know
		/// the transaction.
		/// </summary>
		public abstract bool ConvertTransactionRequest(BaseTransactionInfo TInfo);

		/// <summary>
		/// Reads the answer in FieldbusFrameResponse into the transaction.
		/// </summary>
		public abstract bool ConvertIFdtCommunicationEvent_OnTransactionResponse(BaseTransactionInfo TInfo);

		/// <summary>
		/// Gives a transaction that could not be carried out its error; false leaves that to the
		/// communication module.
		/// </summary>
		public abstract bool ConvertFailedTransactionResponse(BaseTransactionInfo TInfo, COMMUNICATION_ERROR error);

		public abstract string GetCommRefInTransaction(string strXMLTransactionDoc);
		public abstract BaseTransactionInfo ConvertTransactionRequest(CWChannel channel, string invokeId, string strXMLDoc);
		public abstract bool ConvertTransactionResponse(BaseTransactionInfo TInfo);
	}
}
