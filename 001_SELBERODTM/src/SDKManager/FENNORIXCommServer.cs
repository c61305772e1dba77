/*
 * Passes SDK MODBUS requests to the DTM's communication module and reports the results back
 * through SDK async status objects. AsynchronousTransaction maps the SDK command type to a
 * MODBUS_COMMAND. It then builds a ModBusTransactionInfo that carries a CommServerContextInfo
 * holding the caller's status and protocol object, and queues it with this object as the callback.
 * OnTransactionResponse later unpacks that same context, writes the reply and error code into the
 * protocol object, and updates the status. A status therefore moves from DATAOK (queued) to
 * RESULTAVAILABLE or COMMERROR.
 */
using System;
using CWGenericBase;
using CWBaseDefinitions;
using SDKTYPELIBLib;

namespace SELBERO.DTM.SDKManager
{
	/// <summary>
	/// Pluggable SDK CommServer
	/// </summary>
	public class FENNORIXCommServer : CWBaseCommunicationBypass, ISDKCommServer
	{
		/// <summary>
		/// Holds the client passed to Attach until Detach clears it.
		/// </summary>
		ISDKCommClient _CommClient = null;

		public FENNORIXCommServer(CWBaseComm baseComm) : base(baseComm) {}

		/// <summary>
		/// Completion callback for transactions queued by AsynchronousTransaction. The
		/// CommServerContextInfo inside the transaction links the reply to the caller's status and
		/// protocol object; a protocol other than MODBUS leaves the status untouched.
		/// </summary>
		public override void OnTransactionResponse(BaseTransactionInfo TBaseInfo) 
		{
			CommServerContextInfo contextInfo = (CommServerContextInfo)TBaseInfo.ContextInfo;
			switch(contextInfo.Protocol)
			{
				case DIRECT_PROTOCOL.MODBUS:
					try
					{
						ModBusTransactionInfo mbti =(ModBusTransactionInfo) TBaseInfo;
						ISDKMODBUSProtocol iMODBUSData = (ISDKMODBUSProtocol)contextInfo.ProtocolData;
						// Device identification replies stay as the raw byte array, while every
						// other command's reply is converted to a UInt16 array before the SDK sees
						// it.
						if(mbti.ModbusCommandType!=MODBUS_COMMAND.DEVICE_IDENTIFICATION)
						{
							iMODBUSData.ReplyData = BaseFunctions.ConvertByteArrayToUInt16Array(mbti.DataResponse);
						}
						else
						{
							iMODBUSData.ReplyData = mbti.DataResponse;
						}
						iMODBUSData.ErrorCode = mbti.ModbusErrorCode;
						// Result and Status are set only after ReplyData and ErrorCode, so a
						// caller waiting for RESULTAVAILABLE finds the reply already in place.
						contextInfo.AsyncStatus.Result=true;
						contextInfo.AsyncStatus.Status = enumSDKAsyncStatus.ASYNCRESULT_RESULTAVAILABLE;
					}
					catch
					{
						// A failure in the casts or in the reply conversion is reported as a
						// communication error with Result false.
						contextInfo.AsyncStatus.Result=false;
						contextInfo.AsyncStatus.Status = enumSDKAsyncStatus.ASYNCRESULT_COMMERROR;
					}
					break;
			}
		}

		public override void OnTransactionBlockStateChange(TransactionBlock TBlock, TBLOCK_STATE blockState) {}

		#region ISDKCommServer members

		public void Attach(SDKTYPELIBLib.ISDKCommClient pCommClient)
		{
			_CommClient = pCommClient;
		}

		public void Detach()
		{
			_CommClient = null;
		}

		public void RequestExclusive(SDKTYPELIBLib.ISDKAsyncStatus pStatus)
		{

		}

		public void ReleaseExclusive()
		{
	
		}

		public void OnPreparedToReleaseCommServer()
		{

		}

		/// <summary>
		/// Queues one MODBUS request and sets pStatus to DATAOK if the comm module accepts it, or
		/// COMMERROR otherwise; the reply arrives later through OnTransactionResponse. Null data
		/// casts to null twice, then fails on modbusProtocol.CommandType and ends as COMMERROR.
		/// </summary>
		public void AsynchronousTransaction(SDKTYPELIBLib.ISDKAsyncStatus pStatus, object data)
		{	
			ISDKHProtocol hartProtocol=null;
			try
			{
				// A failed cast only means the data is not HART; data that is HART skips the
				// MODBUS path, and pStatus is left unchanged.
				hartProtocol = (ISDKHProtocol)data;
			}
			catch
			{
				hartProtocol = null;
			}
			if(hartProtocol==null)
			{
				ISDKMODBUSProtocol modbusProtocol;
				try
				{
					modbusProtocol = (ISDKMODBUSProtocol)data;
					MODBUS_COMMAND  cmd=MODBUS_COMMAND.UNDEFINED ;
					// SDK command types without a case here leave cmd UNDEFINED, which falls
					// through to the default branch below.
					switch(modbusProtocol.CommandType)
					{
						case enumSDKModBusCommandType.COMMAND_READCOILSTATUS:
							cmd=MODBUS_COMMAND.READ_COIL_STATUS;
							break;
						case enumSDKModBusCommandType.COMMAND_READINPUTSTATUS:
							cmd=MODBUS_COMMAND.READ_DISCREATE_INPUT_STATUS;
							break;
						case enumSDKModBusCommandType.COMMAND_READHOLDINGREGISTERS:
							cmd=MODBUS_COMMAND.READ_HOLDING_REGISTERS;
							break;
						case enumSDKModBusCommandType.COMMAND_READINPUTREGISTERS:
							cmd=MODBUS_COMMAND.READ_INPUT_REGISTERS;
							break;
						case enumSDKModBusCommandType.COMMAND_READWRITEMULTIPLEREGISTERS:
							cmd=MODBUS_COMMAND.READ_WRITE_MULTIPLE_REGISTERS;
							break;
						case enumSDKModBusCommandType.COMMAND_WRITECOIL:
							cmd=MODBUS_COMMAND.FORCE_SINGLE_COIL;
							break;
						case enumSDKModBusCommandType.COMMAND_WRITEMULTIPLECOILS:
							cmd=MODBUS_COMMAND.FORCE_MULTIPLE_COILS;
							break;
						case enumSDKModBusCommandType.COMMAND_WRITEMULTIPLEREGISTERS:
							cmd=MODBUS_COMMAND.PRESET_MULTIPLE_REGISTERS;
							break;
						case enumSDKModBusCommandType.COMMAND_WRITESINGLEREGISTER:
							cmd=MODBUS_COMMAND.PRESET_SINGLE_REGISTER;
							break;
						case enumSDKModBusCommandType.COMMAND_MASKWRITEREGISTER:
							cmd=MODBUS_COMMAND.MASK_WRITE_4X_REGISTER;
							break;
						case enumSDKModBusCommandType.COMMAND_ENCAPSULATEDINTERFACE:
							cmd=MODBUS_COMMAND.DEVICE_IDENTIFICATION;
							break;
					}
					ModBusTransactionInfo tran =null;
					switch(cmd)
					{
						case MODBUS_COMMAND.READ_COIL_STATUS:
						case MODBUS_COMMAND.READ_DISCREATE_INPUT_STATUS:
						case MODBUS_COMMAND.READ_HOLDING_REGISTERS:
						case MODBUS_COMMAND.READ_INPUT_REGISTERS:
							// Reads send only the start register and the count. Convert.ToByte
							// throws OverflowException for a bus address above 255, which the
							// outer catch turns into COMMERROR.
							tran = new ModBusTransactionInfo(null, cmd, 
								Convert.ToByte(CommModule.BusAddress), 
								(ushort)modbusProtocol.RegisterStart,
								(ushort)modbusProtocol.RegisterQuantity,
								null,new CommServerContextInfo(pStatus,data,DIRECT_PROTOCOL.MODBUS));
							break;
						case MODBUS_COMMAND.CONFIG_LOOP_QUERY_RESPONSE:
							break;
						case MODBUS_COMMAND.DEVICE_IDENTIFICATION:
							// Device identification sends the MEI type and the caller's raw byte
							// array instead of a register range.
							tran = new ModBusTransactionInfo(null,Convert.ToByte(CommModule.BusAddress), (byte)modbusProtocol.MEIType,
								(byte[])modbusProtocol.RequestData,
								new CommServerContextInfo(pStatus,data,DIRECT_PROTOCOL.MODBUS));
							break;
						case MODBUS_COMMAND.READ_WRITE_MULTIPLE_REGISTERS:
						case MODBUS_COMMAND.PRESET_MULTIPLE_REGISTERS:
						case MODBUS_COMMAND.FORCE_MULTIPLE_COILS:
						case MODBUS_COMMAND.FORCE_SINGLE_COIL:
						case MODBUS_COMMAND.PRESET_SINGLE_REGISTER:
						case MODBUS_COMMAND.MASK_WRITE_4X_REGISTER:
							// Writes, like commands without a mapping, pass the command, register
							// range and payload; RequestData must be a ushort array or the cast throws into
							// the outer catch.
						default:
							tran = new ModBusTransactionInfo(null,cmd, 
								Convert.ToByte(CommModule.BusAddress), 
								(ushort)modbusProtocol.RegisterStart,
								(ushort)modbusProtocol.RegisterQuantity,
								BaseFunctions.ConvertUInt16ArrayToByteArray((ushort[])modbusProtocol.RequestData),
								new CommServerContextInfo(pStatus, data,DIRECT_PROTOCOL.MODBUS));
							break;
					}// switch
					if(tran!=null)
					{
						// DATAOK only means the request was queued; the caller must wait for
						// OnTransactionResponse to set RESULTAVAILABLE or COMMERROR.
						if(CommModule.TransactionRequest(tran,this))
						{
							pStatus.Status = enumSDKAsyncStatus.ASYNCRESULT_DATAOK;
						}
						else
						{
							pStatus.Status = enumSDKAsyncStatus.ASYNCRESULT_COMMERROR;
						}
					}
				}
				catch
				{
					modbusProtocol = null;
					pStatus.Status = enumSDKAsyncStatus.ASYNCRESULT_COMMERROR;
				}
			}// hartProtocol==null
		}

		public void SynchronousTransaction(SDKTYPELIBLib.ISDKAsyncStatus pStatus, object data)
		{
		}

		#endregion	

		#region Helper classes
        /// <summary>
        /// Tags each transaction context so OnTransactionResponse knows how to read it; this class
        /// only creates MODBUS contexts.
        /// </summary>
        public enum DIRECT_PROTOCOL
        {
            UNDEFINED=0,
            HART=1,
            PB_DPV1=2,
            MODBUS=3
        }
		/// <summary>
		/// Read-only carrier attached to each queued transaction, holding the caller's status
		/// object and the protocol object that the response fills in.
		/// </summary>
		public class CommServerContextInfo : BaseContextInfo
		{
			#region Private Vars
			private ISDKAsyncStatus _AsyncStatus;
			private DIRECT_PROTOCOL _Protocol;
			private object _ProtocolData;
			#endregion

			#region Public members
			public ISDKAsyncStatus AsyncStatus
			{
				get { return _AsyncStatus; }
			}
			public DIRECT_PROTOCOL Protocol
			{
				get { return _Protocol; }
			}
			public object ProtocolData
			{
				get { return _ProtocolData; }
			}
			#endregion

			public CommServerContextInfo(ISDKAsyncStatus pStatus, object protocolData, DIRECT_PROTOCOL protocol)
			{
				_Protocol = protocol;
				_ProtocolData = protocolData;
				_AsyncStatus = pStatus;
			}
		}

		#endregion

	}
}
