using System;
using System.Runtime.InteropServices;
using CWGenericBase;

namespace SELBERO.DTM.Communication{
	/// <summary>
	/// Base of the protocol converters of the DTMs: knows the communication module it works for
	/// and tells its listeners when a connect could not be made.
	/// </summary>
	[ComVisible(false)]
	public abstract class BaseXMLConverter : CWBaseXMLConverter{
		public delegate void DelegateOnConnectRequestFailed(String reason);

		/// <summary>
		/// Raised when the connect was refused, failed or the device did not pass validation.
		/// </summary>
		public event DelegateOnConnectRequestFailed OnConnectRequestFailed;

		private DeviceComm m_CommModule = null;

		//---------------------------------------------
		protected BaseXMLConverter() : base(){
		}

		/// <summary>
		/// The communication module that uses this converter (set when it connects).
		/// </summary>
		public DeviceComm CommModule {
			get {
				return m_CommModule;
			}
			internal set {
				m_CommModule = value;
			}
		}

		internal void ConnectRequestFailed(String reason){
			DelegateOnConnectRequestFailed handler = OnConnectRequestFailed;
			if (handler != null) {
				handler(reason);
			}
		}
	}
}
