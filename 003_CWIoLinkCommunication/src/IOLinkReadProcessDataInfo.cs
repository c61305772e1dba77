namespace CWIoLinkCommunication
{
	using System;
	using CWGenericBase;

	/// <summary>
	/// Read of the process data of one direction and its answer.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class IOLinkReadProcessDataInfo : BaseTransactionInfo
	{
		private enumIOLinkDirection m_IoLinkDirection;
		private byte[] m_DataResponse = null;
		private int m_IoLinkErrorCode = 0;
		private int m_IoLinkAdditionalCode = 0;

		private IOLinkReadProcessDataInfo(string commref, enumIOLinkDirection direction) : base(commref, null)
		{
			m_IoLinkDirection = direction;
		}

		public static IOLinkReadProcessDataInfo MakeReadTransaction(string commref, enumIOLinkDirection direction)
		{
			return new IOLinkReadProcessDataInfo(commref, direction);
		}

		/// <summary>
		/// The data is kept only when the device reported no error (errorcode 0).
		/// </summary>
		public void SetDataresponse(byte[] data, int errorcode, int additionalcode)
		{
			m_IoLinkErrorCode = errorcode;
			m_IoLinkAdditionalCode = additionalcode;
			m_DataResponse = (errorcode == 0) ? data : null;
		}

		public enumIOLinkDirection IoLinkDirection
		{
			get { return m_IoLinkDirection; }
		}

		public byte[] DataResponse
		{
			get { return m_DataResponse; }
		}

		public int IoLinkErrorCode
		{
			get { return m_IoLinkErrorCode; }
		}

		public int IoLinkAdditionalCode
		{
			get { return m_IoLinkAdditionalCode; }
		}
	}
}
