using System;
using System.Runtime.InteropServices;
using CWGenericBase;
using CWBaseDefinitions;

namespace SELBERO.DTM.Communication{
	/// <summary>
	/// Checks after a connect that the device on the channel is one the DTM supports. The
	/// communication module starts it with Validate; the result comes through ValidateFinished.
	/// Transactions the validator sends answer to the validator itself.
	/// </summary>
	[ComVisible(false)]
	public abstract class ConnectValidator : ITransactionCallback{
		private CWBaseDTM m_DTMModule;

		public event DelegateValidateFinished ValidateFinished;

		//---------------------------------------------
		protected ConnectValidator(CWBaseDTM dtmmodule){
			m_DTMModule = dtmmodule;
		}

		public CWBaseDTM DTMModule {
			get {
				return m_DTMModule;
			}
		}

		/// <summary>
		/// Starts the check of the device connected through comm.
		/// </summary>
		public abstract void Validate(DeviceComm comm);

		/// <summary>
		/// Reports the result of the check.
		/// </summary>
		protected void OnValidateFinished(Boolean success){
			DelegateValidateFinished handler = ValidateFinished;
			if (handler != null) {
				handler(this, success);
			}
		}

		public virtual void OnTransactionResponse(BaseTransactionInfo TBaseInfo){
		}

		public virtual void OnTransactionBlockStateChange(TransactionBlock TBlock, TBLOCK_STATE blockState){
		}
	}
}
