using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;
using Jigfdt.Fdt100;
using CWGenericBase;
using CWBaseDefinitions;
using SELBERO.DTM.Dtm;

namespace SELBERO.DTM.Communication{
	/// <summary>
	/// Communication module of a device DTM. Sends transactions through the channel the frame
	/// handed in: the protocol converter writes each request, one transaction is outstanding at
	/// a time while the others wait in order, the converter reads each answer into its
	/// transaction and the transaction's callback gets it. Connecting: connect request, answer
	/// with the communication reference, check of the device by the connect validator, then the
	/// DTM is online.
	/// </summary>
	[ComVisible(false)]
	public abstract class DeviceComm : CWBaseComm, IFdtCommunicationEvents{
		private enum enumConnectState{
			Disconnected,
			Connecting,
			Validating,
			Connected,
			Disconnecting
		}

		/// <summary>
		/// A transaction block in progress: who is told, how many transactions are still open
		/// and whether one of them failed.
		/// </summary>
		private class BlockProgress{
			public TransactionBlock Block;
			public ITransactionCallback Callback;
			public Int32 Open;
			public Boolean Failed;
		}

		private String[] m_SupportedProtocolIds;
		private DeviceCommConfiguration m_Configuration = new DeviceCommConfiguration();
		private IFdtCommunication m_Communication = null;
		private CWBaseXMLConverter m_Converter = null;
		private ConnectValidator m_ConnectValidator = null;
		private enumConnectState m_ConnectState = enumConnectState.Disconnected;
		private Boolean m_Online = false;
		private String m_CommunicationReference = "";
		private String m_ConnectInvokeId = null;
		private String m_DisconnectInvokeId = null;
		private Boolean m_DisconnectWhenIdle = false;
		private BaseTransactionInfo m_Current = null;
		private Queue<BaseTransactionInfo> m_Pending = new Queue<BaseTransactionInfo>();
		private Dictionary<BaseTransactionInfo, BlockProgress> m_Blocks = new Dictionary<BaseTransactionInfo, BlockProgress>();
		private Object m_LockObject = new Object();

		//---------------------------------------------
		public DeviceComm() : this(new String[0]){
		}

		/// <summary>
		/// With protocol ids given, only a converter speaking one of them is used to connect.
		/// </summary>
		public DeviceComm(params String[] supportedprotocolids) : base(){
			m_SupportedProtocolIds = (supportedprotocolids != null) ? supportedprotocolids : new String[0];
		}

		/// <summary>
		/// The protocol converter and the validator of the connected device; asked at every
		/// connect.
		/// </summary>
		protected abstract void GetCommunicationHelpers(out CWBaseXMLConverter xmlconverter, out ConnectValidator connectvalidator);

		#region properties
		public DeviceCommConfiguration Configuration {
			get {
				return m_Configuration;
			}
		}

		/// <summary>
		/// The communication reference of the connection, "" while not connected.
		/// </summary>
		public String CommunicationReference {
			get {
				lock(m_LockObject) {
					return m_CommunicationReference;
				}
			}
		}

		public CWBaseBusinessObject BOModule {
			get {
				return (DTMModule != null) ? DTMModule.BOModule : null;
			}
		}
		#endregion

		#region connection
		/// <summary>
		/// The frame hands in the channel to the device (null takes it away, which ends a
		/// connection).
		/// </summary>
		public virtual void SetCommunication(IFdtCommunication communication){
			lock(m_LockObject) {
				m_Communication = communication;
			}
			if (communication == null) {
				FinishDisconnect();
			}
		}

		/// <summary>
		/// Sends the connect request. False when there is no channel, a connection exists or is
		/// being made, or the channel refused the request.
		/// </summary>
		public Boolean Connect(){
			IFdtCommunication communication = null;
			String invokeid = null;
			String protocolid = null;
			String request = null;

			lock(m_LockObject) {
				if (m_Communication == null || m_ConnectState != enumConnectState.Disconnected) {
					return false;
				}
				GetCommunicationHelpers(out m_Converter, out m_ConnectValidator);
				if (m_Converter == null) {
					return false;
				}
				protocolid = m_Converter.ProtocolId();
				if (m_SupportedProtocolIds.Length > 0 && Array.IndexOf(m_SupportedProtocolIds, protocolid) < 0) {
					return false;
				}
				BaseXMLConverter converter = m_Converter as BaseXMLConverter;
				if (converter != null) {
					converter.CommModule = this;
				}
				if (m_ConnectValidator != null) {
					m_ConnectValidator.ValidateFinished += new DelegateValidateFinished(ConnectValidator_ValidateFinished);
				}
				request = m_Converter.ConnectRequest();
				invokeid = NewInvokeId();
				m_ConnectInvokeId = invokeid;
				m_ConnectState = enumConnectState.Connecting;
				communication = m_Communication;
			}

			if (!communication.ConnectRequest(this, invokeid, protocolid, request)) {
				Boolean refused = false;
				lock(m_LockObject) {
					if (m_ConnectInvokeId == invokeid) {
						m_ConnectInvokeId = null;
						m_ConnectState = enumConnectState.Disconnected;
						refused = true;
					}
				}
				if (refused) {
					ConnectFailed("The connect request was refused");
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Answer to the connect request: the communication reference, then the device check.
		/// </summary>
		public virtual void OnConnectResponse(String invokeId, String response){
			ConnectValidator validator = null;
			String commref = null;
			String reason = "";

			lock(m_LockObject) {
				if (invokeId == null || invokeId != m_ConnectInvokeId) {
					return;
				}
				m_ConnectInvokeId = null;
			}

			commref = m_Converter.ConvertConnectResponse(true, new BaseConnectInfo(invokeId, response));
			if (commref == null) {
				XmlSeeker seeker = new XmlSeeker(response);
				XmlNode node = seeker.SelectSingleNode("//x:FDT/fdt:CommunicationError/@communicationError");
				if (node != null) {
					reason = node.Value;
				} else {
					node = seeker.SelectSingleNode("//x:FDT/x:ConnectResponse/@communicationReference");
					commref = (node != null) ? node.Value : null;
				}
			}

			if (String.IsNullOrEmpty(commref)) {
				lock(m_LockObject) {
					m_ConnectState = enumConnectState.Disconnected;
				}
				ConnectFailed((reason != "") ? reason : "The connect response has no communication reference");
				return;
			}

			lock(m_LockObject) {
				m_CommunicationReference = commref;
				m_ConnectState = enumConnectState.Validating;
				validator = m_ConnectValidator;
			}

			if (validator != null) {
				validator.Validate(this);
			} else {
				OnConnectValidateFinished(true);
			}
		}

		private void ConnectValidator_ValidateFinished(Object source, Boolean success){
			lock(m_LockObject) {
				if (source != m_ConnectValidator || m_ConnectState != enumConnectState.Validating) {
					return;
				}
			}
			OnConnectValidateFinished(success);
		}

		/// <summary>
		/// End of the device check: a supported device makes the DTM online, any other is
		/// disconnected and the connect counts as failed.
		/// </summary>
		protected virtual void OnConnectValidateFinished(Boolean success){
			if (success) {
				lock(m_LockObject) {
					m_ConnectState = enumConnectState.Connected;
					m_Online = true;
				}
				SetDtmState(FDT_STATE.FDT_STATE_ONLINE);
				SendNext();
			} else {
				ConnectFailed("The connected device is not supported");
				Disconnect();
			}
		}

		/// <summary>
		/// Ends the connection. False when there is none.
		/// </summary>
		public Boolean Disconnect(){
			List<BaseTransactionInfo> aborted = null;

			lock(m_LockObject) {
				if (m_ConnectState != enumConnectState.Validating && m_ConnectState != enumConnectState.Connected) {
					return false;
				}
				m_ConnectState = enumConnectState.Disconnecting;
				if (m_Configuration.PerformTransactionsOnDisconnect && (m_Current != null || m_Pending.Count > 0)) {
					m_DisconnectWhenIdle = true;
					return true;
				}
				aborted = new List<BaseTransactionInfo>(m_Pending);
				m_Pending.Clear();
			}

			foreach (BaseTransactionInfo info in aborted) {
				FailTransaction(info, COMMUNICATION_ERROR.ABORT);
			}
			SendDisconnect();
			return true;
		}

		private void SendDisconnect(){
			IFdtCommunication communication = null;
			String invokeid = NewInvokeId();
			String request = null;
			Boolean finish = false;

			lock(m_LockObject) {
				communication = m_Communication;
				m_DisconnectInvokeId = invokeid;
				request = m_Converter.DisconnectRequest();
			}
			if (communication == null || !communication.DisconnectRequest(invokeid, request)) {
				lock(m_LockObject) {
					finish = (m_DisconnectInvokeId == invokeid);
				}
				if (finish) {
					FinishDisconnect();
				}
			}
		}

		public virtual void OnDisconnectResponse(String invokeId, String response){
			lock(m_LockObject) {
				if (invokeId == null || invokeId != m_DisconnectInvokeId) {
					return;
				}
			}
			FinishDisconnect();
		}

		/// <summary>
		/// The connection is gone: transactions still open fail, the DTM goes offline, and a
		/// release of the channel the frame prepares is ready.
		/// </summary>
		private void FinishDisconnect(){
			List<BaseTransactionInfo> aborted = new List<BaseTransactionInfo>();
			Boolean wasonline = false;

			lock(m_LockObject) {
				if (m_ConnectState == enumConnectState.Disconnected) {
					return;
				}
				m_ConnectState = enumConnectState.Disconnected;
				m_CommunicationReference = "";
				m_ConnectInvokeId = null;
				m_DisconnectInvokeId = null;
				m_DisconnectWhenIdle = false;
				if (m_Current != null) {
					aborted.Add(m_Current);
					m_Current = null;
				}
				aborted.AddRange(m_Pending);
				m_Pending.Clear();
				if (m_ConnectValidator != null) {
					m_ConnectValidator.ValidateFinished -= new DelegateValidateFinished(ConnectValidator_ValidateFinished);
				}
				wasonline = m_Online;
				m_Online = false;
			}

			foreach (BaseTransactionInfo info in aborted) {
				FailTransaction(info, COMMUNICATION_ERROR.NO_CONNECTION);
			}
			if (wasonline) {
				SetDtmState(FDT_STATE.FDT_STATE_OFFLINE);
			}
			DeviceDTM dtm = DTMModule as DeviceDTM;
			if (dtm != null) {
				dtm.CommunicationClosed();
			}
		}

		private void ConnectFailed(String reason){
			if (DTMModule != null) {
				DTMModule.Tracer.Error(TRACE_MODULE.TM_ERROR, TRACE_LEVEL.TL_INFO, "Connect failed: " + reason);
			}
			BaseXMLConverter converter = m_Converter as BaseXMLConverter;
			if (converter != null) {
				converter.ConnectRequestFailed(reason);
			}
		}

		private void SetDtmState(FDT_STATE state){
			DeviceDTM dtm = DTMModule as DeviceDTM;
			if (dtm != null) {
				dtm.SetCommunicationState(state);
			}
		}

		private static String NewInvokeId(){
			return Guid.NewGuid().ToString("B");
		}
		#endregion

		#region transactions
		/// <summary>
		/// Sends the transactions of a block in order. The callback is told when the block starts
		/// (PROCESSING) and ends (COMPLETE, or FAILED when a transaction had a communication
		/// error) and gets every answer in between. False when not connected or the block is
		/// empty.
		/// </summary>
		public Boolean TransactionRequest(TransactionBlock block, ITransactionCallback callback){
			BlockProgress progress = new BlockProgress();

			if (block == null || block.Transactions.Count == 0) {
				return false;
			}
			lock(m_LockObject) {
				if (m_ConnectState != enumConnectState.Connected) {
					return false;
				}
				progress.Block = block;
				progress.Callback = callback;
				progress.Open = block.Transactions.Count;
				foreach (BaseTransactionInfo info in block.Transactions) {
					m_Blocks[info] = progress;
				}
			}

			if (callback != null) {
				callback.OnTransactionBlockStateChange(block, TBLOCK_STATE.PROCESSING);
			}
			foreach (BaseTransactionInfo info in block.Transactions) {
				if (!TransactionRequest(info, callback)) {
					FailTransaction(info, COMMUNICATION_ERROR.DTM_SPECIFIC);
				}
			}
			return true;
		}

		/// <summary>
		/// Queues the transaction once the converter has written its request. While the device
		/// is checked only the validator's transactions go out; while disconnecting only with
		/// PerformTransactionsOnDisconnect.
		/// </summary>
		protected override Boolean SendTransaction(BaseTransactionInfo info){
			lock(m_LockObject) {
				Boolean allowed = false;
				switch (m_ConnectState) {
					case enumConnectState.Connected:
						allowed = true;
						break;
					case enumConnectState.Validating:
						allowed = (m_ConnectValidator != null && info.Callback == m_ConnectValidator);
						break;
					case enumConnectState.Disconnecting:
						allowed = m_Configuration.PerformTransactionsOnDisconnect && m_DisconnectInvokeId == null;
						break;
				}
				if (!allowed || m_Converter == null || !m_Converter.ConvertTransactionRequest(info)) {
					return false;
				}
				m_Pending.Enqueue(info);
			}
			SendNext();
			return true;
		}

		/// <summary>
		/// Sends the next queued transaction when none is outstanding; when the queue has run
		/// empty during a disconnect, the disconnect request goes out.
		/// </summary>
		private void SendNext(){
			while (true) {
				BaseTransactionInfo info = null;
				IFdtCommunication communication = null;
				Boolean disconnect = false;
				Boolean failed = false;

				lock(m_LockObject) {
					if (m_Current != null) {
						return;
					}
					if (m_Pending.Count == 0) {
						disconnect = m_DisconnectWhenIdle;
						m_DisconnectWhenIdle = false;
					} else {
						info = m_Pending.Dequeue();
						m_Current = info;
						communication = m_Communication;
					}
				}

				if (info == null) {
					if (disconnect) {
						SendDisconnect();
					}
					return;
				}
				if (communication != null && communication.TransactionRequest(info.InvokeID, info.FieldbusFrameRequest)) {
					return;
				}
				lock(m_LockObject) {
					failed = (m_Current == info);
					if (failed) {
						m_Current = null;
					}
				}
				if (failed) {
					FailTransaction(info, COMMUNICATION_ERROR.NO_CONNECTION);
				}
			}
		}

		/// <summary>
		/// Answer of the channel to the outstanding transaction: the converter reads it into the
		/// transaction, which then goes to its callback.
		/// </summary>
		public virtual void OnTransactionResponse(String invokeId, String response){
			BaseTransactionInfo info = null;

			lock(m_LockObject) {
				if (m_Current != null && m_Current.InvokeID == invokeId) {
					info = m_Current;
					m_Current = null;
				}
			}
			if (info != null) {
				info.FieldbusFrameResponse = (response != null) ? response : "";
				m_Converter.ConvertIFdtCommunicationEvent_OnTransactionResponse(info);
				Dispatch(info);
			}
			SendNext();
		}

		private void FailTransaction(BaseTransactionInfo info, COMMUNICATION_ERROR error){
			if (m_Converter == null || !m_Converter.ConvertFailedTransactionResponse(info, error)) {
				info.CommError = error;
			}
			Dispatch(info);
		}

		private void Dispatch(BaseTransactionInfo info){
			BlockProgress progress = null;
			Boolean blockfinished = false;

			ITransactionCallback callback = info.Callback;
			if (callback != null) {
				callback.OnTransactionResponse(info);
			}

			lock(m_LockObject) {
				if (m_Blocks.TryGetValue(info, out progress)) {
					m_Blocks.Remove(info);
					progress.Open--;
					if (info.CommError != COMMUNICATION_ERROR.NO_COMM_ERROR) {
						progress.Failed = true;
					}
					blockfinished = (progress.Open == 0);
				}
			}
			if (blockfinished && progress.Callback != null) {
				progress.Callback.OnTransactionBlockStateChange(progress.Block, progress.Failed ? TBLOCK_STATE.FAILED : TBLOCK_STATE.COMPLETE);
			}
		}
		#endregion
	}
}
