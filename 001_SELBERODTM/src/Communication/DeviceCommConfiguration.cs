using System;
using System.Runtime.InteropServices;

namespace SELBERO.DTM.Communication{
	/// <summary>
	/// How a DeviceComm handles its connection.
	/// </summary>
	[ComVisible(false)]
	public class DeviceCommConfiguration{
		private Boolean m_DirectConnect = false;
		private Boolean m_PerformTransactionsOnDisconnect = false;

		/// <summary>
		/// Connect to the device as soon as the frame hands in the channel.
		/// </summary>
		public Boolean DirectConnect {
			get {
				return m_DirectConnect;
			}
			set {
				m_DirectConnect = value;
			}
		}

		/// <summary>
		/// Transactions requested or still queued when the disconnect starts are carried out
		/// before the disconnect request goes out; otherwise they are aborted.
		/// </summary>
		public Boolean PerformTransactionsOnDisconnect {
			get {
				return m_PerformTransactionsOnDisconnect;
			}
			set {
				m_PerformTransactionsOnDisconnect = value;
			}
		}
	}
}
