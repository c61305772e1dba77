// Stand-in for the CW generic base library (namespace CWGenericBase): the DTM kernel class with
// its state, language, data path and the services it offers its modules (dialogs, events to
// the frame, user-interface requests, resources, components, job queue).
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Xml;
using Microsoft.Win32;
using Jigfdt.Fdt100;
using CWBaseDefinitions;
using CodeWrights.JobManager;

namespace CWGenericBase
{
	public delegate void DelegateStateChanged(FDT_STATE oldState, FDT_STATE newState);
	public delegate void DelegateLanguageChanged(int langId);

	/// <summary>
	/// The DTM's notification chains. A class, so handlers combined into a copy of the
	/// reference stay subscribed.
	/// </summary>
	public class PacDelegates
	{
		public DelegateStateChanged DelegateStateChanged;
		public DelegateLanguageChanged DelegateLanguageChanged;
	}

	public class CWBaseDTM
	{
		/// <summary>
		/// English (LCID 1033): the language a DTM starts with.
		/// </summary>
		public const int CDEFAULT_LANGUAGE_ID = 1033;

		private readonly CWTracer m_Tracer = new CWTracer();
		private readonly PacDelegates m_Delegates = new PacDelegates();
		private readonly DtmConfiguration m_Configuration = new DtmConfiguration();
		private FunctionInfo m_Functions = new FunctionInfo();
		private ParameterInfo m_Parameter = new ParameterInfo();
		private readonly clsInvokeManager m_JobManager = new clsInvokeManager();
		private readonly CWDialog m_Dialog;
		private readonly CWEvents m_Events;
		private readonly CWActiveX m_ActiveX;
		private readonly CWResource m_Resource;
		private readonly CWComponents m_Components;

		private CWBaseComm m_CommModule;
		private CWBaseBusinessObject m_BOModule;
		private FDT_STATE m_CurrentState = FDT_STATE.FDT_STATE_RAW;
		private int m_LanguageId = CDEFAULT_LANGUAGE_ID;
		private string m_DtmDataPath;
		private string m_DtmDeviceName = "";
		private string m_SystemTag = "";
		private bool m_PrivateDialogEnabled = true;
		private string m_SystemGuiLabel = "";

		public CWBaseDTM()
		{
			m_Dialog = new CWDialog(this);
			m_Events = new CWEvents(this);
			m_ActiveX = new CWActiveX(this);
			m_Resource = new CWResource(this);
			m_Components = new CWComponents(this);
		}

		/// <summary>
		/// Takes over the communication and business object modules; both then know this DTM.
		/// </summary>
		public virtual bool InitializeComponents(CWBaseComm CommModule, CWBaseBusinessObject BOModule)
		{
			if (CommModule == null || BOModule == null)
				return false;
			m_CommModule = CommModule;
			m_BOModule = BOModule;
			CommModule.DTMModule = this;
			BOModule.DTMModule = this;
			return true;
		}

		#region modules and services
		public CWBaseComm CommModule { get { return m_CommModule; } }
		public CWBaseBusinessObject BOModule { get { return m_BOModule; } }
		public CWTracer Tracer { get { return m_Tracer; } }
		public PacDelegates Delegates { get { return m_Delegates; } }
		public FunctionInfo Functions { get { return m_Functions; } }
		public DtmConfiguration Configuration { get { return m_Configuration; } }
		public ParameterInfo Parameter { get { return m_Parameter; } }
		public CWDialog Dialog { get { return m_Dialog; } }
		public CWEvents Events { get { return m_Events; } }
		public CWActiveX ActiveX { get { return m_ActiveX; } }
		public CWResource Resource { get { return m_Resource; } }
		public CWComponents Components { get { return m_Components; } }

		/// <summary>
		/// Queue of jobs run one after another off the caller's thread.
		/// </summary>
		public clsInvokeManager JobManager { get { return m_JobManager; } }
		#endregion

		#region state and language
		/// <summary>
		/// Setting a different state calls DelegateStateChanged(old, new).
		/// </summary>
		public FDT_STATE CurrentState
		{
			get { return m_CurrentState; }
			protected set
			{
				FDT_STATE oldState = m_CurrentState;
				if (oldState != value)
				{
					m_CurrentState = value;
					DelegateStateChanged handler = m_Delegates.DelegateStateChanged;
					if (handler != null)
						handler(oldState, value);
				}
			}
		}

		/// <summary>
		/// Language as Windows language id (LCID).
		/// </summary>
		public int LanguageId
		{
			get { return m_LanguageId; }
		}

		/// <summary>
		/// Switches the language; a different id calls DelegateLanguageChanged(id).
		/// </summary>
		public virtual bool SetLanguage(int languageId)
		{
			if (languageId != m_LanguageId)
			{
				m_LanguageId = languageId;
				DelegateLanguageChanged handler = m_Delegates.DelegateLanguageChanged;
				if (handler != null)
					handler(languageId);
			}
			return true;
		}

		/// <summary>
		/// Two-letter name of a language id ("en" for 1033, "de" for 1031); "en" when the id
		/// names no known culture.
		/// </summary>
		public string GetLangStringFromLangId(int langId)
		{
			try
			{
				return new CultureInfo(langId).TwoLetterISOLanguageName;
			}
			catch (ArgumentException)
			{
				return "en";
			}
		}
		#endregion

		#region identity
		/// <summary>
		/// Folder of the DTM's data files; by default the folder the DTM's assembly was loaded
		/// from (its installation folder, also when the host runs a shadow copy of it).
		/// </summary>
		public virtual string DtmDataPath
		{
			get
			{
				if (m_DtmDataPath == null)
					m_DtmDataPath = Path.GetDirectoryName(new Uri(GetType().Assembly.CodeBase).LocalPath);
				return m_DtmDataPath;
			}
			protected set { m_DtmDataPath = value; }
		}

		public string DtmDeviceName
		{
			get { return m_DtmDeviceName; }
			protected set { m_DtmDeviceName = value; }
		}

		/// <summary>
		/// Tag the frame gives this DTM instance.
		/// </summary>
		public string SystemTag
		{
			get { return m_SystemTag; }
			protected set { m_SystemTag = value; }
		}

		/// <summary>
		/// Whether the frame allows the DTM to open its own dialogs (message boxes).
		/// </summary>
		public bool IsPrivateDialogEnabled
		{
			get { return m_PrivateDialogEnabled; }
			protected set { m_PrivateDialogEnabled = value; }
		}
		#endregion

		#region registration
		/// <summary>
		/// Registers the DTM class (called from its COM register function with the class key):
		/// marks the class key as an FDT DTM, subkey "FDT" with the value DTM = clsid.
		/// </summary>
		public static void RegisterAll(string key, string clsid)
		{
			using (RegistryKey classkey = OpenClassKey(key, true))
			{
				if (classkey != null)
				{
					using (RegistryKey fdtkey = classkey.CreateSubKey(CREGKEY_FDT))
						fdtkey.SetValue("DTM", clsid);
				}
			}
		}

		/// <summary>
		/// Removes what RegisterAll wrote.
		/// </summary>
		public static void UnregisterAll(string key, string clsid)
		{
			using (RegistryKey classkey = OpenClassKey(key, true))
			{
				if (classkey != null)
					classkey.DeleteSubKeyTree(CREGKEY_FDT, false);
			}
		}

		private const string CREGKEY_FDT = "FDT";

		/// <summary>
		/// The class key the registration passes ("HKEY_CLASSES_ROOT\CLSID\{...}", the root
		/// also as "HKEY_CURRENT_USER\Software\Classes").
		/// </summary>
		private static RegistryKey OpenClassKey(string key, bool writable)
		{
			const string CROOT = "HKEY_CLASSES_ROOT\\";
			const string CUSERROOT = "HKEY_CURRENT_USER\\";
			if (key.StartsWith(CROOT, StringComparison.OrdinalIgnoreCase))
				return Registry.ClassesRoot.OpenSubKey(key.Substring(CROOT.Length), writable);
			if (key.StartsWith(CUSERROOT, StringComparison.OrdinalIgnoreCase))
				return Registry.CurrentUser.OpenSubKey(key.Substring(CUSERROOT.Length), writable);
			return null;
		}
		#endregion

		#region FDT: environment and device type
		private IDtmEvents m_FrameEvents;

		/// <summary>
		/// IDtm.Environment: the frame's tag for this DTM instance and the frame's callbacks.
		/// </summary>
		public bool Environment(string systemTag, IDtmEvents callback)
		{
			SystemTag = systemTag ?? "";
			m_FrameEvents = callback;
			return true;
		}

		/// <summary>
		/// The frame's callbacks (null before Environment); the frame may offer IFdtActiveX and
		/// IFdtDialog on the same object.
		/// </summary>
		public IDtmEvents FrameEvents
		{
			get { return m_FrameEvents; }
		}

		/// <summary>
		/// IDtm.PrivateDialogEnabled: whether the frame lets the DTM open windows of its own.
		/// </summary>
		public bool PrivateDialogEnabled(bool enabled)
		{
			IsPrivateDialogEnabled = enabled;
			return true;
		}

		/// <summary>
		/// IDtm2.Environment2: the frame's tag for this DTM instance and its container.
		/// </summary>
		public bool Environment2(string systemTag, IFdtContainer container, string frameInfo)
		{
			HandleIDtm2_Environment2(systemTag, container, frameInfo);
			return true;
		}

		protected virtual void HandleIDtm2_Environment2(string systemTag, IFdtContainer container, string frameinfo)
		{
			SystemTag = systemTag ?? "";
		}

		public bool SetSystemGuiLabel(string systemGuiLabel)
		{
			m_SystemGuiLabel = systemGuiLabel ?? "";
			return true;
		}

		/// <summary>
		/// The label the frame gives the DTM's user interfaces.
		/// </summary>
		public string SystemGuiLabel
		{
			get { return m_SystemGuiLabel; }
		}

		/// <summary>
		/// IPersist InitNew: the DTM becomes an instance of the device type (a name of its
		/// device list). The license of the type is checked, the business object takes the
		/// type's values and the DTM is LOADED. False for a type without license or one the
		/// business object does not know.
		/// </summary>
		public bool InitNew(string deviceType)
		{
			if (!CheckLicense(deviceType))
				return false;
			DtmDeviceName = deviceType ?? "";
			bool ok = (m_BOModule == null) || m_BOModule.InitNew();
			if (ok)
				CurrentState = FDT_STATE.FDT_STATE_LOADED;
			return ok;
		}

		/// <summary>
		/// Whether the DTM may be used for the device type.
		/// </summary>
		protected virtual bool CheckLicense(string DtmDeviceName)
		{
			return true;
		}

		/// <summary>
		/// Called when the DTM is released; gives back what CheckLicense took.
		/// </summary>
		protected virtual void UncheckLicense()
		{
		}

		/// <summary>
		/// IDtm.PrepareToRelease: the frame releases the DTM.
		/// </summary>
		public virtual bool PrepareToRelease()
		{
			UncheckLicense();
			m_Components.ReleaseComponents();
			return true;
		}
		#endregion

		#region FDT: persistence
		private const string CPERSIST_ROOT = "DtmData";
		private const string CPERSIST_DEVICETYPE = "deviceType";
		private const string CPERSIST_ITEM = "Item";
		private const string CPERSIST_NAME = "name";

		/// <summary>
		/// IPersist Save: the device type and the persistent variables of the business object
		/// (data set 0) as XML.
		/// </summary>
		public string Save()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement(CPERSIST_ROOT);
			root.SetAttribute(CPERSIST_DEVICETYPE, DtmDeviceName);
			doc.AppendChild(root);
			if (m_BOModule != null)
			{
				foreach (CWGenericDataType obj in m_BOModule.GetObjects(DATASET.DATASET))
				{
					if (m_BOModule.IsPersistent(obj.Name))
					{
						XmlElement item = doc.CreateElement(CPERSIST_ITEM);
						item.SetAttribute(CPERSIST_NAME, obj.Name);
						item.InnerText = obj.String;
						root.AppendChild(item);
					}
				}
			}
			return doc.OuterXml;
		}

		/// <summary>
		/// IPersist Load: the XML of Save as a table (deviceType and the variables by name) handed
		/// to Handle_LoadPersistentData.
		/// </summary>
		public bool Load(string xml)
		{
			Hashtable table = new Hashtable();
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.LoadXml(xml);
				table[CPERSIST_DEVICETYPE] = doc.DocumentElement.GetAttribute(CPERSIST_DEVICETYPE);
				foreach (XmlElement item in doc.DocumentElement.SelectNodes(CPERSIST_ITEM))
					table[item.GetAttribute(CPERSIST_NAME)] = item.InnerText;
			}
			catch (XmlException)
			{
				return false;
			}
			Handle_LoadPersistentData(table);
			return CurrentState == FDT_STATE.FDT_STATE_LOADED;
		}

		/// <summary>
		/// Takes the device type (InitNew) and then the variables' values from the table.
		/// </summary>
		protected virtual void Handle_LoadPersistentData(Hashtable xmlres)
		{
			if (!InitNew(xmlres[CPERSIST_DEVICETYPE] as string))
				return;
			foreach (DictionaryEntry entry in xmlres)
			{
				string name = entry.Key as string;
				if (name == CPERSIST_DEVICETYPE)
					continue;
				int id = m_BOModule.GetIdByName(DATASET.DATASET, name);
				CWGenericDataType obj = (id != 0) ? m_BOModule.GetObject(DATASET.DATASET, id) : null;
				if (obj != null && m_BOModule.IsPersistent(name))
				{
					object value = entry.Value;
					if (m_BOModule.PreValidateGUIValue(DATASET.DATASET, id, ref value))
						obj.Value = value;
				}
			}
		}
		#endregion

		#region FDT: functions
		/// <summary>
		/// IDtm.GetFunctions: the DTM's functions as XML.
		/// </summary>
		public string GetFunctions(string operationState)
		{
			string fktinfo = "";
			if (!HandleIDtm_GetFunctions(operationState, ref fktinfo))
				return "";
			return fktinfo;
		}

		/// <summary>
		/// Writes the function list (made by RecalculateFunctions) as XML.
		/// </summary>
		protected virtual bool HandleIDtm_GetFunctions(string operationState, ref string FktInfo)
		{
			FktInfo = m_Functions.ToXml();
			return true;
		}

		/// <summary>
		/// Makes the function list anew: the DTM's own (CalculateFunctions) and those of its
		/// components. Without force an existing list is kept.
		/// </summary>
		protected bool RecalculateFunctions(bool force)
		{
			if (!force && m_Functions.Entries.Count > 0)
				return true;
			FunctionInfo functions = new FunctionInfo();
			if (!CalculateFunctions(ref functions))
				return false;
			foreach (IComponent component in m_Components.Items)
			{
				ICompModuleProvider provider = component as ICompModuleProvider;
				if (provider != null)
					provider.GetFunctions(ref functions);
			}
			m_Functions = functions;
			return true;
		}

		protected virtual bool CalculateFunctions(ref FunctionInfo FuncInfo)
		{
			return true;
		}

		/// <summary>
		/// IDtm.InvokeFunctionRequest: starts the function whose functionId the call names.
		/// </summary>
		public bool InvokeFunctionRequest(string invokeId, string functionCall)
		{
			long functionId = GetFunctionId(functionCall);
			if (functionId < 0)
				return false;
			return HandleIDtm_InvokeFunctionRequest(invokeId, functionId, functionCall);
		}

		protected virtual bool HandleIDtm_InvokeFunctionRequest(string invokeId, long functionId, string functionCall)
		{
			return false;
		}

		/// <summary>
		/// The functionId attribute of an FDT function call, or -1.
		/// </summary>
		protected static long GetFunctionId(string functionCall)
		{
			XmlNode node = new XmlSeeker(functionCall ?? "").SelectSingleNode("//@*[local-name()='functionId']");
			long functionId;
			if (node != null && long.TryParse(node.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out functionId))
				return functionId;
			return -1;
		}
		#endregion

		#region FDT: parameters, information, documentation
		/// <summary>
		/// IDtm.GetParameters: the DTM's parameters (CalculateParameters) as XML.
		/// </summary>
		public string GetParameters(string parameterPath)
		{
			ParameterInfo info = new ParameterInfo();
			if (!CalculateParameters(ref info))
				return "";
			m_Parameter = info;
			return info.ToXml();
		}

		protected virtual bool CalculateParameters(ref ParameterInfo parameterinfo)
		{
			return true;
		}

		/// <summary>
		/// IDtmParameter.SetParameters.
		/// </summary>
		public bool SetParameters(string parameterPath, string FdtXmlDocument)
		{
			return HandleIDtmParameter_SetParameters(parameterPath, FdtXmlDocument);
		}

		/// <summary>
		/// Whatever the DTM takes from the document is taken by the override; the base accepts
		/// any well-formed document.
		/// </summary>
		protected virtual bool HandleIDtmParameter_SetParameters(string parameterPath, string FdtXmlDocument)
		{
			return new XmlSeeker(FdtXmlDocument ?? "").SelectSingleNode("/*") != null;
		}

		/// <summary>
		/// IDtmInformation.GetInformation: the DTM and its device types as XML.
		/// </summary>
		public string GetInformation(string request)
		{
			InformationInfo info = new InformationInfo();
			HandleIDtmInformation_GetInformation(ref info);
			return info.ToXml();
		}

		protected virtual void HandleIDtmInformation_GetInformation(ref InformationInfo DtmInfo)
		{
		}

		/// <summary>
		/// IDtmInformation2.GetDeviceIdentificationInformation.
		/// </summary>
		public string GetDeviceIdentificationInformation(string request, string protocolId)
		{
			return HandleIDtmInformation2_GetDeviceIdentificationInformation(request, protocolId);
		}

		protected virtual string HandleIDtmInformation2_GetDeviceIdentificationInformation(string request, string protocolId)
		{
			return "";
		}

		/// <summary>
		/// IDtmDocumentation.GetDocumentation: the documentation of the function the call names;
		/// "" when there is none.
		/// </summary>
		public string GetDocumentation(string functionCall)
		{
			string doc = "";
			long functionId = GetFunctionId(functionCall);
			if (functionId < 0 || !HandleIDtmDocumentation_GetDocumentation(functionCall, (int)functionId, ref doc))
				return "";
			return doc;
		}

		protected virtual bool HandleIDtmDocumentation_GetDocumentation(string strXMLFDTFunctionCall, int functionId, ref string strXMLFDTDocumentation)
		{
			return false;
		}
		#endregion
	}

	/// <summary>
	/// Settings of the DTM kernel.
	/// </summary>
	public class DtmConfiguration
	{
		private EXPORT m_ExportMode = EXPORT.DISABLE_EXPORT;

		/// <summary>
		/// Whether the DTM offers to export its data.
		/// </summary>
		public EXPORT ExportMode
		{
			get { return m_ExportMode; }
			set { m_ExportMode = value; }
		}
	}
}
