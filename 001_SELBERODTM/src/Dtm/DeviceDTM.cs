using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;
using Jigfdt.Fdt100;
using CWGenericBase;
using CWBaseDefinitions;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.Cmds;
using SELBERO.DTM.Communication;
using SELBERO.DTM.SingleDataAccess;
using SELBERO.DTM.SingleDataAccess.Data;

namespace SELBERO.DTM.Dtm{
	/// <summary>
	/// Base of the device DTMs: the DTM side of the frame's communication calls. The channel the
	/// frame hands in goes to the communication module (a DeviceComm); its connection state is
	/// the DTM's online state.
	/// </summary>
	[ComVisible(true)]
	public abstract class DeviceDTM : CWBaseDTM, IDtm, IDtmOnlineParameter{
		//---------------------------------------------
		public DeviceDTM() : base(){
		}

		/// <summary>
		/// The business object of the DTM.
		/// </summary>
		public new BaseBo BOModule {
			get {
				return base.BOModule as BaseBo;
			}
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
		/// 1 from PrepareToReleaseCommunication until the frame is told that the channel is free.
		/// </summary>
		private Int32 m_ReleasingCommunication = 0;

		/// <summary>
		/// Ends the connection before the frame takes the channel away; the frame is told
		/// (OnPreparedToReleaseCommunication) once the connection is closed.
		/// </summary>
		public virtual Boolean PrepareToReleaseCommunication(){
			DeviceComm comm = CommModule as DeviceComm;
			Interlocked.Exchange(ref m_ReleasingCommunication, 1);
			if (comm == null || !comm.Disconnect()) {
				CommunicationClosed();
			}
			return true;
		}

		/// <summary>
		/// Called by the communication module when its connection is closed.
		/// </summary>
		internal void CommunicationClosed(){
			if (Interlocked.Exchange(ref m_ReleasingCommunication, 0) == 1) {
				Events.OnPreparedToReleaseCommunication();
			}
		}

		public virtual Boolean ReleaseCommunication(){
			DeviceComm comm = CommModule as DeviceComm;
			if (comm != null) {
				comm.SetCommunication(null);
			}
			return true;
		}

		#region online parameter
		/// <summary>
		/// Passes a transfer's answers to the business object and tells the frame its end.
		/// </summary>
		private class TransferCallback : ITransactionCallback{
			private DeviceDTM m_Dtm;

			public TransferCallback(DeviceDTM dtm){
				m_Dtm = dtm;
			}

			public void OnTransactionResponse(BaseTransactionInfo TBaseInfo){
				m_Dtm.BOModule.OnTransactionResponse(TBaseInfo);
			}

			public void OnTransactionBlockStateChange(TransactionBlock TBlock, TBLOCK_STATE blockState){
				m_Dtm.BOModule.OnTransactionBlockStateChange(TBlock, blockState);
				if (blockState == TBLOCK_STATE.PROCESSING) {
					return;
				}
				if (TBlock.Type == TRANSACTION_TYPE.UPLOAD) {
					m_Dtm.Events.OnUploadFinished(blockState == TBLOCK_STATE.COMPLETE);
				} else {
					m_Dtm.Events.OnDownloadFinished(blockState == TBLOCK_STATE.COMPLETE);
				}
			}
		}

		/// <summary>
		/// IDtmOnlineParameter.UploadRequest: reads all parameters from the device (the business
		/// object's upload block). False when not online.
		/// </summary>
		public virtual Boolean UploadRequest(String parameterPath){
			DeviceComm comm = CommModule as DeviceComm;
			if (comm == null || BOModule == null || CurrentState != FDT_STATE.FDT_STATE_ONLINE) {
				return false;
			}
			return comm.TransactionRequest(BOModule.GetUploadBlock(comm.CommunicationReference), new TransferCallback(this));
		}

		/// <summary>
		/// IDtmOnlineParameter.DownloadRequest: writes all parameters to the device (the business
		/// object's download block). False when not online.
		/// </summary>
		public virtual Boolean DownloadRequest(String parameterPath){
			DeviceComm comm = CommModule as DeviceComm;
			if (comm == null || BOModule == null || CurrentState != FDT_STATE.FDT_STATE_ONLINE) {
				return false;
			}
			return comm.TransactionRequest(BOModule.GetDownloadBlock(comm.CommunicationReference), new TransferCallback(this));
		}
		#endregion

		/// <summary>
		/// Called by the communication module when the connection goes online or offline.
		/// </summary>
		internal void SetCommunicationState(FDT_STATE state){
			CurrentState = state;
		}

		#region single data access
		public const String CSCHEMA_ITEMS = "x-schema:DTMItemSchema.xml";

		/// <summary>
		/// The items of the single data access: the parameters of the business object, in the
		/// data set the user works on (or, with devicevalues, where the device's values are
		/// stored), readable and writable; then the device's read-only values (variables of its
		/// commands the user cannot change), readable only, where they are stored: process
		/// values, read directly, only in the online data set when the business object has one.
		/// </summary>
		protected virtual List<DtmItemInfo> GetItemInfos(Boolean devicevalues = false){
			List<DtmItemInfo> items = new List<DtmItemInfo>();
			BaseBo bo = BOModule;
			if (bo != null) {
				DATASET readonlyset = bo.SupportOnlineVariables ? DATASET.ONLINEDS : DATASET.DATASET;
				DATASET parameters = devicevalues ? readonlyset : DATASET.DATASET;
				foreach (String name in bo.ParameterList) {
					Int32 id = bo.GetIdByName(DATASET.DATASET, name);
					CWGenericDataType obj = bo.GetObject(DATASET.DATASET, id);
					if (obj != null) {
						DtmItemInfo item = new DtmItemInfo(id, parameters, name, GetItemDataType(obj.DataType),
							enumFDTItemType.Type_specific, bo.GetLangString(name, name));
						item.WriteAccess = true;
						items.Add(item);
					}
				}
				List<Int32> readonlyids = new List<Int32>();
				foreach (CWGenericDataType obj in bo.GetObjects(DATASET.DATASET)) {
					Int32 id = bo.GetIdByName(DATASET.DATASET, obj.Name);
					if (obj.Handling == HANDLING.READONLY && bo.GetCmd(id) != null) {
						readonlyids.Add(id);
					}
				}
				readonlyids.Sort();
				foreach (Int32 id in readonlyids) {
					CWGenericDataType obj = bo.GetObject(DATASET.DATASET, id);
					items.Add(new DtmItemInfo(id, readonlyset, obj.Name, GetItemDataType(obj.DataType),
						enumFDTItemType.Type_specific, bo.GetLangString(obj.Name, obj.Name)));
				}
			}
			return items;
		}

		private static enumFDTDataType GetItemDataType(DATATYPES datatype){
			switch (datatype) {
				case DATATYPES.tt_BOOLEAN:
					return enumFDTDataType.Type_byte;
				case DATATYPES.tt_INTEGER:
					return enumFDTDataType.Type_int;
				case DATATYPES.tt_ENUM:
					return enumFDTDataType.Type_enumerator;
				case DATATYPES.tt_BITENUM:
					return enumFDTDataType.Type_bitEnumerator;
				case DATATYPES.tt_REAL:
					return enumFDTDataType.Type_float;
				default:
					return enumFDTDataType.Type_ascii;
			}
		}

		/// <summary>
		/// IDtmSingleInstanceDataAccess.GetItemList: the description of every item.
		/// </summary>
		public String GetItemList(){
			return MakeItemDocument("DtmItemInfoList", delegate(XmlWriter xw){
				foreach (DtmItemInfo item in GetItemInfos()) {
					item.AddXmlInfo(xw);
				}
			});
		}

		/// <summary>
		/// IDtmSingleInstanceDataAccess.Read: the values of the items whose ids the selection
		/// names; an unknown id is answered with an error item.
		/// </summary>
		public String Read(String itemSelectionList){
			return Read(itemSelectionList, GetItemInfos());
		}

		private String Read(String itemSelectionList, List<DtmItemInfo> items){
			BaseBo bo = BOModule;
			return MakeItemDocument("DtmItemList", delegate(XmlWriter xw){
				foreach (String id in GetItemIds(itemSelectionList)) {
					DtmItemInfo item = items.Find(delegate(DtmItemInfo i){ return i.VarId.ToString(CultureInfo.InvariantCulture) == id; });
					if (item != null) {
						item.AddXmlItem(xw, bo);
					} else {
						DtmItemInfo.AddXmlError(xw, id, enumFDTItemErrorDescription.Type_invalidValue, "Unknown item");
					}
				}
			});
		}

		/// <summary>
		/// IDtmSingleInstanceDataAccess.Write: stores the value of each item (NumberData/@number
		/// or StringData/@string) as the user interface would, and answers with the values the
		/// items then have; a read-only item gives the error item "No write access", an unknown
		/// item or a value that is refused an invalidValue error item.
		/// </summary>
		public String Write(String itemList){
			List<DtmItemInfo> items = GetItemInfos();
			BaseBo bo = BOModule;
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			try {
				doc.LoadXml(itemList ?? "");
			} catch (XmlException) {
				return "";
			}
			return MakeItemDocument("DtmItemList", delegate(XmlWriter xw){
				foreach (XmlElement element in doc.SelectNodes("//*[local-name()='DtmItem']")) {
					String id = GetAttribute(element, "id");
					XmlElement data = element.SelectSingleNode(".//*[@*[local-name()='number' or local-name()='string']]") as XmlElement;
					DtmItemInfo item = items.Find(delegate(DtmItemInfo i){ return i.VarId.ToString(CultureInfo.InvariantCulture) == id; });
					Object value = (data != null) ? GetAttribute(data, "number") ?? GetAttribute(data, "string") : null;
					if (item != null && !item.WriteAccess) {
						DtmItemInfo.AddXmlError(xw, id, enumFDTItemErrorDescription.Type_dtmSpecific, "No write access");
					} else if (item != null && value != null && bo.PreValidateGUIValue(item.Dataset, item.VarId, ref value)
						&& bo.WriteGUIValue(item.Dataset, item.VarId, value)) {
						item.AddXmlItem(xw, bo);
					} else {
						DtmItemInfo.AddXmlError(xw, id ?? "", enumFDTItemErrorDescription.Type_invalidValue);
					}
				}
			});
		}

		/// <summary>
		/// IDtmSingleDeviceDataAccess: the requests are answered at once, so none can be
		/// cancelled.
		/// </summary>
		public Boolean CancelRequest(String invokeId){
			return false;
		}

		/// <summary>
		/// IDtmSingleDeviceDataAccess.ItemListRequest: the item list, through the DTM's events.
		/// </summary>
		public void ItemListRequest(String invokeId){
			Events.OnItemListResponse(invokeId, GetItemList());
		}

		/// <summary>
		/// Answers a read request once the device was read (OnReadResponse).
		/// </summary>
		private class ReadCallback : ITransactionCallback{
			private DeviceDTM m_Dtm;
			private String m_InvokeId;
			private String m_Selection;
			private List<DtmItemInfo> m_Items;

			public ReadCallback(DeviceDTM dtm, String invokeId, String selection, List<DtmItemInfo> items){
				m_Dtm = dtm;
				m_InvokeId = invokeId;
				m_Selection = selection;
				m_Items = items;
			}

			public void OnTransactionResponse(BaseTransactionInfo TBaseInfo){
				m_Dtm.BOModule.OnTransactionResponse(TBaseInfo);
			}

			public void OnTransactionBlockStateChange(TransactionBlock TBlock, TBLOCK_STATE blockState){
				if (blockState != TBLOCK_STATE.PROCESSING) {
					m_Dtm.Events.OnReadResponse(m_InvokeId, m_Dtm.Read(m_Selection, m_Items));
				}
			}
		}

		/// <summary>
		/// IDtmSingleDeviceDataAccess.ReadRequest: the values of the selected items, through the
		/// DTM's events. While online the items' commands are read from the device in one block
		/// (direct reads fill the online data set) and the values are answered from there once
		/// the block has ended; offline the request is answered as Read does.
		/// </summary>
		public void ReadRequest(String invokeId, String itemSelectionList){
			DeviceComm comm = CommModule as DeviceComm;
			if (comm != null && BOModule != null && CurrentState == FDT_STATE.FDT_STATE_ONLINE) {
				List<DtmItemInfo> items = GetItemInfos(true);
				List<BaseCmd> cmds = new List<BaseCmd>();
				TransactionBlock block = new TransactionBlock(TRANSACTION_TYPE.DIRECT);
				foreach (String id in GetItemIds(itemSelectionList)) {
					DtmItemInfo item = items.Find(delegate(DtmItemInfo i){ return i.VarId.ToString(CultureInfo.InvariantCulture) == id; });
					BaseCmd cmd = (item != null) ? BOModule.GetCmd(item.VarId) : null;
					if (cmd != null && !cmds.Contains(cmd)) {
						cmds.Add(cmd);
						block.Add(cmd.GetReadTransaction(comm.CommunicationReference));
					}
				}
				if (comm.TransactionRequest(block, new ReadCallback(this, invokeId, itemSelectionList, items))) {
					return;
				}
			}
			Events.OnReadResponse(invokeId, Read(itemSelectionList));
		}

		/// <summary>
		/// IDtmSingleDeviceDataAccess.WriteRequest: writes the items (while online the business
		/// object sends them to the device) and answers through the DTM's events.
		/// </summary>
		public void WriteRequest(String invokeId, String itemList){
			Events.OnWriteResponse(invokeId, Write(itemList));
		}

		/// <summary>
		/// The ids (id attributes, with or without namespace) of the selection, in order.
		/// </summary>
		private static List<String> GetItemIds(String selection){
			List<String> ids = new List<String>();
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			try {
				doc.LoadXml(selection ?? "");
				foreach (XmlAttribute attribute in doc.SelectNodes("//@*[local-name()='id']")) {
					ids.Add(attribute.Value);
				}
			} catch (XmlException) {
			}
			return ids;
		}

		private static String GetAttribute(XmlElement element, String localname){
			foreach (XmlAttribute attribute in element.Attributes) {
				if (attribute.LocalName == localname) {
					return attribute.Value;
				}
			}
			return null;
		}

		private static String MakeItemDocument(String listname, Action<XmlWriter> write){
			StringWriter sw = new StringWriter(CultureInfo.InvariantCulture);
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.OmitXmlDeclaration = true;
			using(XmlWriter xw = XmlWriter.Create(sw, settings)) {
				xw.WriteStartElement("FDT", CSCHEMA_ITEMS);
				xw.WriteAttributeString("xmlns", "fdt", null, FDTDataTypeBase.CNS_DATATYPES);
				xw.WriteStartElement(listname, CSCHEMA_ITEMS);
				write(xw);
				xw.WriteEndElement();
				xw.WriteEndElement();
			}
			return sw.ToString();
		}
		#endregion
	}
}
