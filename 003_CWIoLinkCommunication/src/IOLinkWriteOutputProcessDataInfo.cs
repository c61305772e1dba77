/*
 * Holds one write of output process data. The bytes and the valid flag are fixed when the object
 * is built, and SetDataresponse later stores the device's error and additional code.
 */
namespace CWIoLinkCommunication
{
	using System;
	using CWGenericBase;

	/// <summary>
	/// Write of the output process data (with its valid flag) and its answer.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class IOLinkWriteOutputProcessDataInfo : BaseTransactionInfo
	{
		private bool m_PDValid = false;
		private byte[] m_DataRequest = null;
		private int m_IoLinkErrorCode = 0;
		private int m_IoLinkAdditionalCode = 0;

		public IOLinkWriteOutputProcessDataInfo(string commref, bool pdvalid, byte[] data) : base(commref, null)
		{
			m_PDValid = pdvalid;
			m_DataRequest = data;
		}

		/// <summary>
		/// Both codes read 0 until this is called. The request bytes and the valid flag are left as
		/// they were.
		/// </summary>
		public void SetDataresponse(int errorcode, int additionalcode)
		{
			m_IoLinkErrorCode = errorcode;
			m_IoLinkAdditionalCode = additionalcode;
		}

		public bool PDValid
		{
			get { return m_PDValid; }
		}

		public byte[] DataRequest
		{
			get { return m_DataRequest; }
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
