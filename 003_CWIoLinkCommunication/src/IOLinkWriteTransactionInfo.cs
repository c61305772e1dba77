namespace CWIoLinkCommunication
{
	using System;
	using CWGenericBase;

	/// <summary>
	/// ISDU write of one index (and sub-index) and its answer.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class IOLinkWriteTransactionInfo : BaseTransactionInfo
	{
		private ushort m_WriteIndex = 0;
		private byte m_WriteSubIndex = 0;
		private byte m_RequestSubIndex = 0;
		private byte[] m_DataRequest = null;
		private int m_IoLinkErrorCode = 0;
		private int m_IoLinkAdditionalCode = 0;

		private IOLinkWriteTransactionInfo(string commref, ushort index, byte subindex, byte[] data, byte requestsubindex) : base(commref, null)
		{
			m_WriteIndex = index;
			m_WriteSubIndex = subindex;
			m_DataRequest = data;
			m_RequestSubIndex = requestsubindex;
		}

		/// <summary>
		/// requestsubindex is the sub-index the caller meant when the whole index is written
		/// instead (sub-index 0); without it the request sub-index is the written one.
		/// </summary>
		public static IOLinkWriteTransactionInfo MakeWriteTransaction(string commref, ushort index, byte subindex, byte[] data, byte? requestsubindex)
		{
			return new IOLinkWriteTransactionInfo(commref, index, subindex, data, requestsubindex ?? subindex);
		}

		public void SetDataresponse(int errorcode, int additionalcode)
		{
			m_IoLinkErrorCode = errorcode;
			m_IoLinkAdditionalCode = additionalcode;
		}

		public ushort WriteIndex
		{
			get { return m_WriteIndex; }
		}

		public byte WriteSubIndex
		{
			get { return m_WriteSubIndex; }
		}

		public byte RequestSubIndex
		{
			get { return m_RequestSubIndex; }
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
