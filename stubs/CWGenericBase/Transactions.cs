// Stand-in for the CW generic base library (namespace CWGenericBase): transaction infos and the
// callback through which a transaction's answer comes back to whoever requested it.
using System;
using System.Collections.Generic;
using CWBaseDefinitions;

namespace CWGenericBase
{
	/// <summary>
	/// Receives the answer of a transaction passed to CWBaseComm.TransactionRequest.
	/// </summary>
	public interface ITransactionCallback
	{
		void OnTransactionResponse(BaseTransactionInfo TBaseInfo);
		void OnTransactionBlockStateChange(TransactionBlock TBlock, TBLOCK_STATE blockState);
	}

	/// <summary>
	/// Caller data carried through a transaction unchanged.
	/// </summary>
	public class BaseContextInfo
	{
		public BaseContextInfo() { }
	}

	/// <summary>
	/// A group of transactions processed together (an upload or a download). Every transaction
	/// added takes the block's type.
	/// </summary>
	public class TransactionBlock
	{
		private readonly TRANSACTION_TYPE m_Type;
		private readonly List<BaseTransactionInfo> m_Transactions = new List<BaseTransactionInfo>();

		public TransactionBlock(TRANSACTION_TYPE type)
		{
			m_Type = type;
		}

		public TRANSACTION_TYPE Type
		{
			get { return m_Type; }
		}

		/// <summary>
		/// Adds a transaction; null is ignored.
		/// </summary>
		public void Add(BaseTransactionInfo info)
		{
			if (info != null)
			{
				info.Type = m_Type;
				m_Transactions.Add(info);
			}
		}

		public IList<BaseTransactionInfo> Transactions
		{
			get { return m_Transactions.AsReadOnly(); }
		}
	}

	/// <summary>
	/// One request to the device and, once answered, its response.
	/// </summary>
	public class BaseTransactionInfo
	{
		private string m_CommunicationReference;
		private BaseContextInfo m_ContextInfo;
		private COMMUNICATION_ERROR m_CommError = COMMUNICATION_ERROR.NO_COMM_ERROR;
		private ITransactionCallback m_Callback;
		private readonly string m_InvokeID = Guid.NewGuid().ToString("B");
		private TRANSACTION_TYPE m_Type = TRANSACTION_TYPE.DIRECT;
		private string m_FieldbusFrameRequest = "";
		private string m_FieldbusFrameResponse = "";

		public BaseTransactionInfo() { }

		protected BaseTransactionInfo(string commref, BaseContextInfo contextinfo)
		{
			m_CommunicationReference = commref;
			m_ContextInfo = contextinfo;
		}

		public string CommunicationReference
		{
			get { return m_CommunicationReference; }
			set { m_CommunicationReference = value; }
		}

		/// <summary>
		/// The communication reference the transaction was made for (CommunicationReference).
		/// </summary>
		public string CommRef
		{
			get { return m_CommunicationReference; }
		}

		public BaseContextInfo ContextInfo
		{
			get { return m_ContextInfo; }
			set { m_ContextInfo = value; }
		}

		/// <summary>
		/// Id of the transaction, unique from its creation; its answer comes back under it.
		/// </summary>
		public string InvokeID
		{
			get { return m_InvokeID; }
		}

		public TRANSACTION_TYPE Type
		{
			get { return m_Type; }
			set { m_Type = value; }
		}

		/// <summary>
		/// The request as the protocol's converter wrote it ("" until converted).
		/// </summary>
		public string FieldbusFrameRequest
		{
			get { return m_FieldbusFrameRequest; }
			set { m_FieldbusFrameRequest = value; }
		}

		/// <summary>
		/// The answer as the channel delivered it ("" until answered).
		/// </summary>
		public string FieldbusFrameResponse
		{
			get { return m_FieldbusFrameResponse; }
			set { m_FieldbusFrameResponse = value; }
		}

		public COMMUNICATION_ERROR CommError
		{
			get { return m_CommError; }
			set { m_CommError = value; }
		}

		/// <summary>
		/// Who receives the answer; set by TransactionRequest.
		/// </summary>
		public ITransactionCallback Callback
		{
			get { return m_Callback; }
			internal set { m_Callback = value; }
		}
	}

	/// <summary>
	/// A Modbus request: function code, slave address, register range or sub-function and
	/// payload; the response bytes and error code are filled in when it is answered.
	/// </summary>
	public class ModBusTransactionInfo : BaseTransactionInfo
	{
		private MODBUS_COMMAND m_Command;
		private byte m_Address;
		private ushort m_RegisterStart;
		private ushort m_RegisterQuantity;
		private byte m_SubFunction;
		private byte[] m_DataRequest;
		private byte[] m_DataResponse;
		private int m_ModbusErrorCode;

		public ModBusTransactionInfo(string commref, MODBUS_COMMAND command, byte address, ushort registerstart, ushort registerquantity, byte[] data, BaseContextInfo contextinfo)
			: base(commref, contextinfo)
		{
			m_Command = command;
			m_Address = address;
			m_RegisterStart = registerstart;
			m_RegisterQuantity = registerquantity;
			m_DataRequest = data;
		}

		/// <summary>
		/// Encapsulated interface transport request (function 43) with its MEI type.
		/// </summary>
		public ModBusTransactionInfo(string commref, byte address, byte meitype, byte[] data, BaseContextInfo contextinfo)
			: base(commref, contextinfo)
		{
			m_Command = MODBUS_COMMAND.DEVICE_IDENTIFICATION;
			m_Address = address;
			m_SubFunction = meitype;
			m_DataRequest = data;
		}

		public MODBUS_COMMAND ModbusCommandType { get { return m_Command; } }
		public byte Address { get { return m_Address; } }
		public ushort RegisterStart { get { return m_RegisterStart; } }
		public ushort RegisterQuantity { get { return m_RegisterQuantity; } }
		public byte SubFunction { get { return m_SubFunction; } }
		public byte[] DataRequest { get { return m_DataRequest; } }

		public byte[] DataResponse
		{
			get { return m_DataResponse; }
			set { m_DataResponse = value; }
		}

		public int ModbusErrorCode
		{
			get { return m_ModbusErrorCode; }
			set { m_ModbusErrorCode = value; }
		}
	}
}
