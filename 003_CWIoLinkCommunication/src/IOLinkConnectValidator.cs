namespace CWIoLinkCommunication
{
	using System;
	using CWGenericBase;
	using CWBaseDefinitions;
	using SELBERO.DTM.Communication;

	/// <summary>
	/// Accepts the connected device only when the vendor id and device id of its direct
	/// parameter page (index 0: bytes 7-8 vendor id, 9-11 device id) are the ones of the
	/// device type; otherwise the connect fails.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class IOLinkConnectValidator : ConnectValidator
	{
		private const ushort CINDEX_DIRECTPARAMETER = 0;

		private byte[] m_Identification;

		public IOLinkConnectValidator(CWBaseDTM dtmmodule, byte vendorid1, byte vendorid2, byte deviceid1, byte deviceid2, byte deviceid3)
			: base(dtmmodule)
		{
			m_Identification = new byte[] { vendorid1, vendorid2, deviceid1, deviceid2, deviceid3 };
		}

		/*--------------------------------------------------
			Validate(comm)

			description:

				reads the direct parameter page of the connected device
		  --------------------------------------------------*/
		public override void Validate(DeviceComm comm)
		{
			IOLinkReadTransactionInfo info = IOLinkReadTransactionInfo.MakeReadTransaction(comm.CommunicationReference, CINDEX_DIRECTPARAMETER, 0);

			if (!comm.TransactionRequest(info, this))
			{
				OnValidateFinished(false);
			}
		}

		public override void OnTransactionResponse(BaseTransactionInfo TBaseInfo)
		{
			IOLinkReadTransactionInfo info = TBaseInfo as IOLinkReadTransactionInfo;
			bool bResult = false;

			if (info != null && info.CommError == COMMUNICATION_ERROR.NO_COMM_ERROR && info.DataResponse != null && info.DataResponse.Length >= 12)
			{
				bResult = true;
				for (int i = 0; i < m_Identification.Length; i++)
				{
					if (info.DataResponse[7 + i] != m_Identification[i])
					{
						bResult = false;
					}
				}

				if (!bResult && DTMModule != null)
				{
					DTMModule.Tracer.Error(TRACE_MODULE.TM_ERROR, TRACE_LEVEL.TL_INFO,
						"Connected device " + BitConverter.ToString(info.DataResponse, 7, 5) + " does not match the device type " + BitConverter.ToString(m_Identification));
				}
			}

			OnValidateFinished(bResult);
		}
	}
}
