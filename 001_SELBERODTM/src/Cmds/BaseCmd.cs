using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CWGenericBase;
using CWBaseDefinitions;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.General;

namespace SELBERO.DTM.Cmds{
	/// <summary>
	/// A device command: the variables it reads and writes together and the key its
	/// transactions are found under. The protocol classes build the transactions and the data.
	/// The command registers itself with its business object.
	/// </summary>
	[ComVisible(false)]
	public class BaseCmd : BaseClass{
		private BaseBo m_Bo;
		private String m_HashKey;
		private List<Int32> m_VarList = new List<Int32>();
		private DATASET m_Dataset = DATASET.CW_DATASET_VALUE;
		private Object m_LockObject = new Object();

		/// <summary>
		/// Raised after a read answer has been taken over (success: the data was valid).
		/// </summary>
		public event DelegateOnCmdReadResponse OnCmdReadResponse;

		//---------------------------------------------
		public BaseCmd(BaseBo bo, String hashkey, Int32 var, params Int32[] vars) : base(bo != null ? bo.Tracer : null){
			m_Bo = bo;
			m_HashKey = hashkey;
			m_VarList.Add(var);
			if (vars != null) {
				m_VarList.AddRange(vars);
			}
			if (bo != null) {
				bo.AddCmd(this);
			}
		}

		/// <summary>
		/// Holds nothing to release.
		/// </summary>
		protected override Boolean Dispose(Boolean disposing){
			return true;
		}

		#region properties
		public BaseBo Bo {
			get {
				return m_Bo;
			}
		}

		public String HashKey {
			get {
				return m_HashKey;
			}
		}

		/// <summary>
		/// Variable ids in command order.
		/// </summary>
		public List<Int32> VarList {
			get {
				return m_VarList;
			}
		}

		/// <summary>
		/// The data set the command reads into and writes from.
		/// </summary>
		public DATASET Dataset {
			get {
				return m_Dataset;
			}
			set {
				m_Dataset = value;
			}
		}

		/// <summary>
		/// Held while the command's data set is switched.
		/// </summary>
		public Object LockObject {
			get {
				return m_LockObject;
			}
		}
		#endregion

		#region variables
		/// <summary>
		/// The index-th variable of the command in its data set, or null.
		/// </summary>
		public CWGenericDataType GetObject(Int32 index){
			return GetObject(m_Dataset, index);
		}

		public CWGenericDataType GetObject(DATASET dataset, Int32 index){
			if (index < 0 || index >= m_VarList.Count) {
				return null;
			}
			return m_Bo.GetObject(dataset, m_VarList[index]);
		}
		#endregion

		#region transactions
		/// <summary>
		/// Data to write to the device, built from the variables.
		/// </summary>
		protected virtual Byte[] GetCmdData(){
			return null;
		}

		/// <summary>
		/// Takes the device's answer into the variables; true when it was valid.
		/// </summary>
		protected virtual Boolean SetCmdData(BaseTransactionInfo info){
			return false;
		}

		public virtual BaseTransactionInfo GetReadTransaction(String commref){
			return null;
		}

		public virtual BaseTransactionInfo GetWriteTransaction(String commref){
			return null;
		}

		/// <summary>
		/// A read answer for the command's own data set.
		/// </summary>
		public Boolean OnReadTransactionResponse(BaseTransactionInfo info){
			return OnReadTransactionResponse(m_Dataset, info);
		}

		/// <summary>
		/// A read answer taken into the given data set; the command's data set is switched for
		/// the time of SetCmdData and restored afterwards.
		/// </summary>
		public Boolean OnReadTransactionResponse(DATASET dataset, BaseTransactionInfo info){
			Boolean ok;
			lock(m_LockObject) {
				DATASET current = m_Dataset;
				m_Dataset = dataset;
				try {
					ok = SetCmdData(info);
				} finally {
					m_Dataset = current;
				}
			}
			DelegateOnCmdReadResponse handler = OnCmdReadResponse;
			if (handler != null) {
				handler(this, info, ok);
			}
			return ok;
		}

		/// <summary>
		/// A write answer; true when the write went through.
		/// </summary>
		public virtual Boolean OnWriteTransactionResponse(BaseTransactionInfo info){
			return info != null && info.CommError == COMMUNICATION_ERROR.NO_COMM_ERROR;
		}
		#endregion
	}
}
