namespace CWIoLinkCommunication
{
	using System;
	using CWGenericBase;

	/// <summary>
	/// Subscribes to the device's events; later events arrive under this transaction's invoke id.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class IOLinkSubscribeRequestInfo : BaseTransactionInfo
	{
		private IOLinkSubscribeRequestInfo(string commref) : base(commref, null)
		{
		}

		public static IOLinkSubscribeRequestInfo MakeTransaction(string commref)
		{
			return new IOLinkSubscribeRequestInfo(commref);
		}
	}
}
