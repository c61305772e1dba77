using System;
using System.Runtime.InteropServices;
using Jigfdt.Fdt100;
using CWGenericBase;
using CWBaseDefinitions;
using SELBERO.DTM.Communication;

namespace SELBERO.DTM.Dtm{
	/// <summary>
	/// Base of the device DTMs: the DTM side of the frame's communication calls. The channel the
	/// frame hands in goes to the communication module (a DeviceComm); its connection state is
	/// the DTM's online state.
	/// </summary>
	[ComVisible(true)]
	public abstract class DeviceDTM : CWBaseDTM, IDtm{
		//---------------------------------------------
		public DeviceDTM() : base(){
		}

		/// <summary>
		/// Passes the channel to the communication module, which connects at once when it is
		/// configured for DirectConnect. False when the DTM has no DeviceComm.
		/// </summary>
		public virtual Boolean SetCommunication(IFdtCommunication communication){
			DeviceComm comm = CommModule as DeviceComm;
			if (comm == null) {
				return false;
			}
			comm.SetCommunication(communication);
			if (communication != null && comm.Configuration.DirectConnect) {
				comm.Connect();
			}
			return true;
		}

		/// <summary>
		/// Ends the connection before the frame takes the channel away.
		/// </summary>
		public virtual Boolean PrepareToReleaseCommunication(){
			DeviceComm comm = CommModule as DeviceComm;
			if (comm != null) {
				comm.Disconnect();
			}
			return true;
		}

		public virtual Boolean ReleaseCommunication(){
			DeviceComm comm = CommModule as DeviceComm;
			if (comm != null) {
				comm.SetCommunication(null);
			}
			return true;
		}

		/// <summary>
		/// Called by the communication module when the connection goes online or offline.
		/// </summary>
		internal void SetCommunicationState(FDT_STATE state){
			CurrentState = state;
		}
	}
}
