namespace CWIoLinkCommunication
{
	using System;
	using CWGenericBase;

	/// <summary>
	/// ISDU read of one index (and sub-index) and its answer.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class IOLinkReadTransactionInfo : BaseTransactionInfo
	{
		private ushort m_ReadIndex = 0;
		private byte m_ReadSubIndex = 0;
		private byte[] m_DataResponse = null;
		private int m_IoLinkErrorCode = 0;
		private int m_IoLinkAdditionalCode = 0;

		private IOLinkReadTransactionInfo(string commref, ushort index, byte subindex) : base(commref, null)
		{
			m_ReadIndex = index;
			m_ReadSubIndex = subindex;
		}

		public static IOLinkReadTransactionInfo MakeReadTransaction(string commref, ushort index, byte subindex)
		{
			return new IOLinkReadTransactionInfo(commref, index, subindex);
		}

		/*--------------------------------------------------
			SetDataresponse(data, errorcode, additionalcode)

			description:

				Takes the answer. The data is kept only when the device reported no
				error (errorcode 0); otherwise DataResponse stays null.
		  --------------------------------------------------*/
		public void SetDataresponse(byte[] data, int errorcode, int additionalcode)
		{
			m_IoLinkErrorCode = errorcode;
			m_IoLinkAdditionalCode = additionalcode;
			m_DataResponse = (errorcode == 0) ? data : null;
		}

		public ushort ReadIndex
		{
			get { return m_ReadIndex; }
		}

		public byte ReadSubIndex
		{
			get { return m_ReadSubIndex; }
		}

		/// <summary>
		/// The bytes read, null before the answer or when the device reported an error.
		/// </summary>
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
