// Stand-in for the CW generic base library (namespace CWGenericBase): the DTM kernel class with
// its state, language, data path and the services it offers its modules (dialogs, events to
// the frame, user-interface requests, resources, components, job queue).
using System;
using System.Globalization;
using System.IO;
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

	/// <summary>
	/// Parameters the DTM reports about itself.
	/// </summary>
	public class ParameterInfo
	{
		private string m_Version = "";

		public string Version
		{
			get { return m_Version; }
			set { m_Version = value; }
		}
	}

	public class CWBaseDTM
	{
		/// <summary>
		/// English (LCID 1033): the language a DTM starts with.
		/// </summary>
		public const int CDEFAULT_LANGUAGE_ID = 1033;

		private readonly CWTracer m_Tracer = new CWTracer();
		private readonly PacDelegates m_Delegates = new PacDelegates();
		private readonly FunctionInfo m_Functions = new FunctionInfo();
		private readonly ParameterInfo m_Parameter = new ParameterInfo();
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
		/// Folder of the DTM's data files; by default the folder of the DTM's assembly.
		/// </summary>
		public virtual string DtmDataPath
		{
			get
			{
				if (m_DtmDataPath == null)
					m_DtmDataPath = Path.GetDirectoryName(GetType().Assembly.Location);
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
	}
}
