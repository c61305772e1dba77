using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CWGenericBase;
using CWBaseDefinitions;
using SELBERO.DTM.Cmds;
using SELBERO.DTM.Communication;
using SELBERO.DTM.DeviceDescription;
using SELBERO.Language;
using SELBERO.Language.Data;

namespace SELBERO.DTM.BusinessObject{
	/// <summary>
	/// Business object of the DTMs: the CW variable store plus the device commands, the list of
	/// parameters and the localized texts.
	/// </summary>
	[ComVisible(false)]
	public class BaseBo : CWBaseBusinessObject{
		private String m_DataPath;
		private Boolean m_SupportOnlineVariables;
		private List<String> m_ParameterList = new List<String>();
		private List<BaseCmd> m_Cmds = new List<BaseCmd>();
		private Dictionary<String, BaseCmd> m_CmdsByKey = new Dictionary<String, BaseCmd>();
		private DianavLoc m_DianavLoc = null;
		private DeviceDescriptorList m_DeviceDescriptorList = null;
		private Object m_LockObject = new Object();

		//---------------------------------------------
		public BaseBo(String datapath, Boolean supportonlinevariables) : base(datapath){
			m_DataPath = datapath;
			m_SupportOnlineVariables = supportonlinevariables;
		}

		#region properties
		/// <summary>
		/// Folder of the DTM's data files.
		/// </summary>
		public String DataPath {
			get {
				return m_DataPath;
			}
		}

		/// <summary>
		/// Whether directly read values go to a data set of their own.
		/// </summary>
		public Boolean SupportOnlineVariables {
			get {
				return m_SupportOnlineVariables;
			}
		}

		/// <summary>
		/// Names of the parameters that are exported, imported and written to the device.
		/// </summary>
		public List<String> ParameterList {
			get {
				return m_ParameterList;
			}
		}

		/// <summary>
		/// The labels of the data path, read on first use.
		/// </summary>
		public DianavLoc DianavLoc {
			get {
				lock(m_LockObject) {
					if (m_DianavLoc == null) {
						m_DianavLoc = new DianavLoc(m_DataPath);
					}
				}
				return m_DianavLoc;
			}
		}

		/// <summary>
		/// The device types of the data path, read on first use.
		/// </summary>
		public DeviceDescriptorList DeviceDescriptorList {
			get {
				lock(m_LockObject) {
					if (m_DeviceDescriptorList == null) {
						m_DeviceDescriptorList = GetDeviceDescriptorList();
					}
				}
				return m_DeviceDescriptorList;
			}
		}

		/// <summary>
		/// The descriptor of the DTM's device type, or null.
		/// </summary>
		public DeviceDescriptor DeviceDescriptor {
			get {
				return (DTMModule != null) ? DeviceDescriptorList.GetDescriptionByName(DTMModule.DtmDeviceName) : null;
			}
		}

		/// <summary>
		/// The DTM's communication module.
		/// </summary>
		public DeviceComm CommModule {
			get {
				return (DTMModule != null) ? DTMModule.CommModule as DeviceComm : null;
			}
		}
		#endregion

		/// <summary>
		/// Reads the device list; derived business objects return their own list class.
		/// </summary>
		protected virtual DeviceDescriptorList GetDeviceDescriptorList(){
			return new DeviceDescriptorList(m_DataPath, null, true);
		}

		#region commands
		/// <summary>
		/// Called by the BaseCmd constructor. A key or variable already taken keeps its first
		/// command.
		/// </summary>
		internal void AddCmd(BaseCmd cmd){
			m_Cmds.Add(cmd);
			if (cmd.HashKey != null && !m_CmdsByKey.ContainsKey(cmd.HashKey)) {
				m_CmdsByKey.Add(cmd.HashKey, cmd);
			}
		}

		/// <summary>
		/// The first command that carries the variable, or null.
		/// </summary>
		public BaseCmd GetCmd(Int32 objectid){
			foreach (BaseCmd cmd in m_Cmds) {
				if (cmd.VarList.Contains(objectid)) {
					return cmd;
				}
			}
			return null;
		}

		/// <summary>
		/// The command registered under the key, or null.
		/// </summary>
		public BaseCmd GetCmd(String hashkey){
			BaseCmd cmd = null;
			if (hashkey != null) {
				m_CmdsByKey.TryGetValue(hashkey, out cmd);
			}
			return cmd;
		}

		/// <summary>
		/// Upload of all parameters: a read of every command that carries a parameter or only
		/// read-only variables (the device's information), in the order the commands were made.
		/// </summary>
		public virtual TransactionBlock GetUploadBlock(String commref){
			TransactionBlock block = new TransactionBlock(TRANSACTION_TYPE.UPLOAD);
			foreach (BaseCmd cmd in m_Cmds) {
				Boolean parameter = false;
				Boolean readonlyonly = true;
				foreach (Int32 id in cmd.VarList) {
					CWGenericDataType obj = GetObject(cmd.Dataset, id);
					if (obj != null) {
						parameter |= m_ParameterList.Contains(obj.Name);
						readonlyonly &= (obj.Handling == HANDLING.READONLY);
					}
				}
				if (parameter || readonlyonly) {
					block.Add(cmd.GetReadTransaction(commref));
				}
			}
			return block;
		}

		/// <summary>
		/// Download of all parameters: a write of every command that carries a parameter.
		/// </summary>
		public virtual TransactionBlock GetDownloadBlock(String commref){
			TransactionBlock block = new TransactionBlock(TRANSACTION_TYPE.DOWNLOAD);
			foreach (BaseCmd cmd in m_Cmds) {
				foreach (Int32 id in cmd.VarList) {
					CWGenericDataType obj = GetObject(cmd.Dataset, id);
					if (obj != null && m_ParameterList.Contains(obj.Name)) {
						block.Add(cmd.GetWriteTransaction(commref));
						break;
					}
				}
			}
			return block;
		}
		#endregion

		#region values
		/// <summary>
		/// Stores an imported value into the variable (and shows it). With alldatasets the
		/// variable of the same name gets the value in every data set, as default values do.
		/// </summary>
		public void FillBoValue(CWGenericDataType variable, Boolean alldatasets, Object value){
			Int32 id = GetIdByName(DATASET.CW_DATASET_VALUE, variable.Name);
			variable.Value = value;
			if (id != 0) {
				HashSet<Int32> done = new HashSet<Int32>();
				foreach (DATASET dataset in Enum.GetValues(typeof(DATASET))) {
					if (!done.Add((Int32)dataset)) {
						continue;
					}
					CWGenericDataType obj = GetObject(dataset, id);
					if (obj != null && (alldatasets || obj == variable)) {
						obj.Value = value;
						ShowObject(dataset, id);
					}
				}
			}
		}
		#endregion

		#region language
		/// <summary>
		/// Name of the DTM's current language if the labels support it, else "en".
		/// </summary>
		public String LanguageString {
			get {
				String language = DianavLoc.CDEFAULTLANGUAGE;
				if (DTMModule != null) {
					foreach (LangItem item in DianavLoc.SupportedLanguages) {
						if (item.LanguageId == DTMModule.LanguageId) {
							language = item.LanguageString;
							break;
						}
					}
				}
				return language;
			}
		}

		/// <summary>
		/// The global label of key in the current language, or defaulttext.
		/// </summary>
		public String GetLangString(String key, String defaulttext){
			return DianavLoc.GetLabel(key, LanguageString, defaulttext, DianavLoc.CSCOPE_GLOBAL);
		}

		/// <summary>
		/// The message of key with %1, %2, ... replaced by the '|'-separated args. A message
		/// without placeholders gets the args appended after ": ". Without a label the key
		/// itself is the message.
		/// </summary>
		public String GetLangStringMsg(String key, String args){
			String text = GetLangString(key, key);
			if (!String.IsNullOrEmpty(args)) {
				String[] parts = args.Split('|');
				if (text.Contains("%1")) {
					// from the highest number down, so %1 does not eat the start of %10
					for (Int32 i = parts.Length; i >= 1; i--) {
						text = text.Replace("%" + i.ToString(), parts[i - 1]);
					}
				} else {
					text += ": " + String.Join(", ", parts);
				}
			}
			return text;
		}

		/// <summary>
		/// Shows the message of key (see GetLangStringMsg) to the user as an error.
		/// </summary>
		public void ErrorMessage(String key, String args){
			String text = GetLangStringMsg(key, args);
			if (DTMModule != null) {
				DTMModule.Dialog.FdtMessageBox(text, MSGBOXTYPE.MB_TYPE_ERROR, MSGBOXBTNGROUP.MB_BTNGROUP_OK, MSGBOXBTN.MB_BTN_OK);
			} else {
				Tracer.Error(TRACE_MODULE.TM_ERROR, TRACE_LEVEL.TL_INFO, text);
			}
		}
		#endregion
	}
}
