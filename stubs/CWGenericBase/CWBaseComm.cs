// Stand-in for the CW generic base library (namespace CWGenericBase): the communication module
// of a DTM and the bypass through which other objects send their own transactions.
using System;
using CWBaseDefinitions;

namespace CWGenericBase
{
	public class CWBaseComm : ITransactionCallback
	{
		private byte m_BusAddress;
		private CWBaseDTM m_DTMModule;

		public CWBaseComm() { }

		public CWBaseDTM DTMModule
		{
			get { return m_DTMModule; }
			internal set { m_DTMModule = value; }
		}

		/// <summary>
		/// Address of the device on its bus.
		/// </summary>
		public byte BusAddress
		{
			get { return m_BusAddress; }
			set { m_BusAddress = value; }
		}

		/// <summary>
		/// Sends a transaction; the answer goes to callback.OnTransactionResponse. Returns false
		/// when it could not be sent.
		/// </summary>
		public virtual bool TransactionRequest(BaseTransactionInfo info, ITransactionCallback callback)
		{
			if (info == null)
				return false;
			info.Callback = callback;
			return SendTransaction(info);
		}

		/// <summary>
		/// Hands the transaction to the communication channel. Without a channel nothing can
		/// be sent.
		/// </summary>
		protected virtual bool SendTransaction(BaseTransactionInfo info)
		{
			return false;
		}

		/// <summary>
		/// An answered transaction: passed on to the requester.
		/// </summary>
		public virtual void OnTransactionResponse(BaseTransactionInfo TBaseInfo)
		{
			if (TBaseInfo != null && TBaseInfo.Callback != null && TBaseInfo.Callback != this)
				TBaseInfo.Callback.OnTransactionResponse(TBaseInfo);
		}

		public virtual void OnTransactionBlockStateChange(TransactionBlock TBlock, TBLOCK_STATE blockState)
		{
		}
	}

	/// <summary>
	/// Sends transactions through a communication module and receives their answers itself.
	/// </summary>
	public abstract class CWBaseCommunicationBypass : ITransactionCallback
	{
		private CWBaseComm m_CommModule;

		protected CWBaseCommunicationBypass(CWBaseComm commmodule)
		{
			m_CommModule = commmodule;
		}

		public CWBaseComm CommModule
		{
			get { return m_CommModule; }
		}

		public virtual void OnTransactionResponse(BaseTransactionInfo TBaseInfo)
		{
		}

		public virtual void OnTransactionBlockStateChange(TransactionBlock TBlock, TBLOCK_STATE blockState)
		{
		}
	}
}
