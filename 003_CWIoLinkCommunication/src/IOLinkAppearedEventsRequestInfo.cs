namespace CWIoLinkCommunication
{
	using System;
	using System.Collections;
	using CWGenericBase;

	/// <summary>
	/// Asks for the events present on the device; the answer gives the events and whether the
	/// input and output process data are valid.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class IOLinkAppearedEventsRequestInfo : BaseTransactionInfo
	{
		private bool m_ValidInput = false;
		private bool m_ValidOutput = false;
		private ArrayList m_EventList = new ArrayList();

		private IOLinkAppearedEventsRequestInfo(string commref) : base(commref, null)
		{
		}

		public static IOLinkAppearedEventsRequestInfo MakeTransaction(string commref)
		{
			return new IOLinkAppearedEventsRequestInfo(commref);
		}

		public bool ValidInput
		{
			get { return m_ValidInput; }
			set { m_ValidInput = value; }
		}

		public bool ValidOutput
		{
			get { return m_ValidOutput; }
			set { m_ValidOutput = value; }
		}

		/// <summary>
		/// The events of the answer (IoLinkEventData) in document order; empty before it.
		/// </summary>
		public ArrayList EventList
		{
			get { return m_EventList; }
			set { m_EventList = value; }
		}
	}
}
