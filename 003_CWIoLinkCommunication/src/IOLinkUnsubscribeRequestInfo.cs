/*
 * Holds only the communication reference and no answer fields; callers create it only through
 * MakeTransaction, as the constructor is private.
 */
namespace CWIoLinkCommunication
{
	using System;
	using CWGenericBase;

	/// <summary>
	/// Ends the subscription of the device's events.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class IOLinkUnsubscribeRequestInfo : BaseTransactionInfo
	{
		private IOLinkUnsubscribeRequestInfo(string commref) : base(commref, null)
		{
		}

		/// <summary>
		/// Each call returns a new instance.
		/// </summary>
		public static IOLinkUnsubscribeRequestInfo MakeTransaction(string commref)
		{
			return new IOLinkUnsubscribeRequestInfo(commref);
		}
	}
}
