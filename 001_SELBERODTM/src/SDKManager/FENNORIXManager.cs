/*
 * Hosts COM-based SDK modules and ActiveX GUI modules inside a DTM, passing state, language,
 * data-object, resource and dialog requests between them and the CWBase modules handed over in
 * InitializeComponent. InitializeComponent must run first: it stores those modules, builds the
 * data-description information object and hooks OnStateChange and OnLanguageIdChange into the DTM
 * delegates. Started modules are tracked in two hashtables, GUI modules by invoke id and SDK
 * modules by name. Every start path registers the module, pushes the current connection state and
 * language, then calls Initialize. The observer and processing objects are created lazily by
 * dynActivate on the first module start, and the internal resource manager on the first resource
 * lookup when no external one is configured.
 */
using System;
using System.Collections;
using CWBaseDefinitions;
using CWGenericBase;
using SDKTYPELIBLib;

namespace SELBERO.DTM.SDKManager
{
	/// <summary>
	///     <para>
	///			Provides a wrapper for the zero code api of cwbasedtm.
	/// </para>
	/// </summary>
	public class FENNORIXManager : ISDKManager, ISDKUserInteraction, IComponent, ICompModuleProvider, IPacResource, ICompModuleProvider2
	{
		#region attributes

		/// <summary>
		/// Upper bound on QueryDisconnect calls when closing a module. CloseActiveX and
		/// ReleaseSDKModule poll while the module answers SDK_QD_OK_DLGISMODAL, so a module that
		/// keeps answering modal is asked exactly ten times before Disconnect is called.
		/// </summary>
		private const int c_iDESTROY_RETRIES = 10;

		/// <summary>
		/// CWBase modules stored by InitializeComponent and set to null by ReleaseComponent; most
		/// members dereference them without checks, so they require an initialized component.
		/// </summary>
		private CWBaseBusinessObject _BOModule;
		private CWBaseComm _CommModule;
		private CWBaseDTM _DTMModule;
		private CWTracer _Tracer;

		/// <summary>
		/// Template tables filled by the config reader on each transition to FDT_STATE_LOADED;
		/// m_GUIModuleTemplates supplies the user functions in GetFunctions and the openable
		/// modules in RequestModule.
		/// </summary>
		private System.Collections.Hashtable m_GUIModuleTemplates;
		private System.Collections.Hashtable m_SDKModuleTemplates;
		/// <summary>
		/// Started GUI modules are keyed by invoke id and started SDK modules by module name, so
		/// GUI modules are found by name only through a linear search over nameModule.
		/// </summary>
		private System.Collections.Hashtable m_StartedGUIModules;
		private System.Collections.Hashtable m_StartedSDKModules;

		/// <summary>
		/// Observer and processing helpers exist only after dynActivate has run and are set to null
		/// again by ReleaseComponent.
		/// </summary>
		private FENNORIXObserverManager m_ObserverManager;
		private FSSDKDDProcessing m_DDProcessing;
		private FSSDKDDInformation m_DDInformation;
		/// <summary>
		/// OnStateChange replaces this with a fresh reader on every FDT_STATE_LOADED, so
		/// LoadedSuccessfully and the prog id lookups reflect the most recent load.
		/// </summary>
		private FENNORIXConfigReader m_sdkConfigurator;
		/// <summary>
		/// Set by dynActivate; every start path calls dynActivate before it registers a module, so
		/// both started tables are empty while this is false.
		/// </summary>
		private bool m_bFullyInitialized = false;

		/// <summary>
		/// Prog id of an external resource module. An empty string means none is configured, and
		/// that is the condition for creating the internal manager.
		/// </summary>
		private string m_strExternalResourceManager = "";
		/// <summary>
		/// Set once the external module has started and been cast to ISDKResource; while non-null
		/// it takes precedence in every resource lookup except GetEnumItems.
		/// </summary>
		private SDKTYPELIBLib.ISDKResource m_ExternalResourceManager = null;
		/// <summary>
		/// Created on demand by dynActivateResourceSystem and never replaced afterwards.
		/// </summary>
		private FENNORIXResourceManager m_InternalResourceManager = null;

		#endregion attributes

		#region access

		protected CWBaseDTM DTMModule
		{
			get
			{
				return _DTMModule;
			}
		}

		internal CWTracer Tracer
		{
			get
			{
				return _Tracer;
			}
		}

		/// <summary>
		/// Returns whichever reader is currently in place; OnStateChange swaps it on each load.
		/// </summary>
		internal FENNORIXConfigReader ConfigReader
		{
			get
			{
				return m_sdkConfigurator;
			}
		}
		#endregion access

		// constructor
		public FENNORIXManager()
		{
			// All four tables are created here, so the lookups and loops elsewhere never meet a
			// null table, even before InitializeComponent has run.
			m_StartedGUIModules = new System.Collections.Hashtable();
			m_StartedSDKModules = new System.Collections.Hashtable();

			m_GUIModuleTemplates = new System.Collections.Hashtable();
			m_SDKModuleTemplates = new System.Collections.Hashtable();
		}

		private bool dynActivate()
		{
			// The flag is set before the helpers are built, so this block runs at most once per
			// instance; the method returns true on every call, and the callers test that value.
			if (!m_bFullyInitialized)
			{
				m_bFullyInitialized = true;

				m_ObserverManager = new FENNORIXObserverManager();
				// Both helpers are bound to the business object, which requires
				// InitializeComponent to have stored _BOModule first.
				m_ObserverManager.Initialize(_BOModule);
				m_DDProcessing = new FSSDKDDProcessing();
				m_DDProcessing.Initialize(_BOModule);
			}

			return true;
		}

		private void dynActivateResourceSystem()
		{
			// An internal manager is created only when none exists yet and no external prog id is
			// configured; once a prog id is set, lookups return their default values until the
			// external module is attached.
			if (m_InternalResourceManager == null && m_strExternalResourceManager == "")
			{
				m_InternalResourceManager = new FENNORIXResourceManager(this);
				// Starts with the language of the DD information; later changes arrive through
				// OnLanguageIdChange.
				m_InternalResourceManager.SetLanguage(m_DDInformation.LanguageIdentifier);
			}
		}

		/// <summary>
		/// Stores the CWBase modules for the rest of the class, creates a config reader that
		/// OnStateChange later replaces, and subscribes both handlers. Delegate.Combine appends to
		/// whatever handlers the DTM delegates already hold, so a second call would make each
		/// handler run twice per event.
		/// </summary>
		public void InitializeComponent(CWBaseDTM DTMModule, CWBaseComm CommModule, CWBaseBusinessObject BOModule, CWTracer Tracer)
		{
			this._BOModule = BOModule;
			this._DTMModule = DTMModule;
			this._CommModule = CommModule;
			this._Tracer = Tracer;

			m_sdkConfigurator = new FENNORIXConfigReader();

			m_DDInformation = new FSSDKDDInformation();
			m_DDInformation.InitializeComponents(DTMModule, BOModule);

			PacDelegates delegates = DTMModule.Delegates;
			delegates.DelegateStateChanged = (DelegateStateChanged)System.Delegate.Combine(delegates.DelegateStateChanged, new DelegateStateChanged(OnStateChange));

			delegates.DelegateLanguageChanged = (DelegateLanguageChanged)System.Delegate.Combine(delegates.DelegateLanguageChanged, new DelegateLanguageChanged(OnLanguageIdChange));
		}

		/// <summary>
		/// Only SDK modules are released here; entries in m_StartedGUIModules are left as they are.
		/// The table is cleared after the loop because removing entries inside the foreach would
		/// invalidate the Hashtable enumerator.
		/// </summary>
		public void ReleaseComponent()
		{
			foreach (DictionaryEntry moduleEntry in m_StartedSDKModules)
			{
				ReleaseSDKModule((SDKModuleDataType)moduleEntry.Value);
			}
			m_StartedSDKModules.Clear();

			// Null checks are needed because dynActivate may never have run, in which case the
			// observer and processing helpers were never created.
			if (m_ObserverManager != null)
			{
				m_ObserverManager.Release();
				m_ObserverManager = null;
			}
			
			if (m_DDProcessing != null)
			{
				m_DDProcessing.ReleaseComponents();
				m_DDProcessing = null;
			}
			
			if (m_DDInformation != null)
			{
				m_DDInformation.ReleaseComponents();
				m_DDInformation = null;
			}

			// The CWBase references are dropped last, after the helpers bound to them have been
			// released.
			_Tracer = null;
			_BOModule = null;
			_DTMModule = null;
			_CommModule = null;
		}

		/// <summary>
		/// Runs on every DTM state change. On FDT_STATE_LOADED it reloads the config and templates
		/// from DtmDataPath, starts the test tool module if its window is found, and starts a
		/// pending external resource manager. Afterwards, for online, communication error and
		/// offline, it forwards the matching SDK connection state to every started module; other
		/// states are not forwarded.
		/// </summary>
		private void OnStateChange(FDT_STATE oldState, FDT_STATE newState)
		{
			if (newState == FDT_STATE.FDT_STATE_LOADED)
			{
				// perform configuration-file changes
				m_sdkConfigurator = new FENNORIXConfigReader();
				// The templates are refreshed only when the load succeeds; after a failed load
				// this code leaves both template tables untouched.
				if (m_sdkConfigurator.LoadSDKConfig(DTMModule.DtmDataPath))
				{
					m_sdkConfigurator.GetModuleInfo(m_GUIModuleTemplates, m_SDKModuleTemplates);
				}

				// try to connect to CW test tool
				System.IntPtr ptrWindow = CWBaseDefinitions.BaseFunctions.FindWindow(null, "CWTestTool");
				// A nonzero handle is taken to mean a window titled CWTestTool exists. The module
				// is then started under the fixed name SDKTestToolModule, and StartSDKModule
				// returns the registered one if that name is already taken.
				if (!ptrWindow.Equals((System.IntPtr)(0)))
				{
					if (this.Tracer.IsEnabled) 					    
						this.Tracer.Trace(TRACE_MODULE.TM_GENERIC, TRACE_LEVEL.TL_INFO, "Connecting to CWTestTool...");
					this.StartSDKModule("SDKTestToolModule", "CWTESTTOOL.MODULECP", "", 0);
				}

				// try to connect the external resource manager
				if (m_strExternalResourceManager != "" && !m_StartedSDKModules.Contains("SDKResourceManager"))
				{
					if (this.StartSDKModule("SDKResourceManager", m_strExternalResourceManager, "", 0) != null)
					{
						try
						{
							// The cast throws if the started module lacks ISDKResource. The
							// exception is traced, and because the prog id stays non-empty, the
							// internal manager is not created either.
							SDKModuleDataType moduleData = (SDKModuleDataType)(m_StartedSDKModules["SDKResourceManager"]);
							m_ExternalResourceManager = ((SDKTYPELIBLib.ISDKResource)(moduleData.Module));
						}
						catch (System.Exception ex)
						{
							this.Tracer.Exception(TRACE_MODULE.TM_ERROR, ex);
						}
					}
				}
			}

			// A false flag means no module has been started, so there is nobody to notify.
			if (m_bFullyInitialized)
			{
				// inform SDK forms about online / communication error / offline
				if (newState == FDT_STATE.FDT_STATE_ONLINE)
				{
					foreach (DictionaryEntry moduleEntry in m_StartedGUIModules)
					{
						SDKGUIModuleDataType sdkModuleData = (SDKGUIModuleDataType)(moduleEntry.Value);
						sdkModuleData.Module.OnConnectionStatusChange("", enumSDKConnectionState.SDK_CS_ONLINE);
					}
					foreach (DictionaryEntry moduleEntry in m_StartedSDKModules)
					{
						SDKModuleDataType sdkModuleData = (SDKModuleDataType)(moduleEntry.Value);
						sdkModuleData.Module.OnConnectionStatusChange("", enumSDKConnectionState.SDK_CS_ONLINE);
					}
				}
				else if (newState == FDT_STATE.FDT_STATE_COMMUNICATIONERROR)
				{
					foreach (DictionaryEntry moduleEntry in m_StartedGUIModules)
					{
						SDKGUIModuleDataType sdkModuleData = (SDKGUIModuleDataType)(moduleEntry.Value);
						sdkModuleData.Module.OnConnectionStatusChange("", enumSDKConnectionState.SDK_CS_COMERROR);
					}
					foreach (DictionaryEntry moduleEntry in m_StartedSDKModules)
					{
						SDKModuleDataType sdkModuleData = (SDKModuleDataType)(moduleEntry.Value);
						sdkModuleData.Module.OnConnectionStatusChange("", enumSDKConnectionState.SDK_CS_COMERROR);
					}
				}
				else if (newState == FDT_STATE.FDT_STATE_OFFLINE)
				{
					foreach (DictionaryEntry moduleEntry in m_StartedGUIModules)
					{
						SDKGUIModuleDataType sdkModuleData = (SDKGUIModuleDataType)(moduleEntry.Value);
						sdkModuleData.Module.OnConnectionStatusChange("", enumSDKConnectionState.SDK_CS_OFFLINE);
					}
					foreach (DictionaryEntry moduleEntry in m_StartedSDKModules)
					{
						SDKModuleDataType sdkModuleData = (SDKModuleDataType)(moduleEntry.Value);
						sdkModuleData.Module.OnConnectionStatusChange("", enumSDKConnectionState.SDK_CS_OFFLINE);
					}
				}
			}
		}

		/// <summary>
		///     <para>
		///			Called by SDKActiveX to request a ISDKDDObjectID-object for the bstrVarName variable.
		/// </para>
		/// </summary>
		public SDKTYPELIBLib.ISDKDDObjectID GetObjectID(FSSDKGUIChannel Channel, SDKTYPELIBLib.enumSDKAccessType enAccessType, string bstrVarName)
		{
			// The channel resolves the name, and id 0 means not found. In that case the trace is
			// written and null is returned, so callers must handle null. Unlike the overload
			// without a channel, the object id records the channel.
			FENNORIXObjectId objectId = null;
			int		id;

			if ((id = Channel.GetIdByName(bstrVarName)) != 0)
			{
				objectId = new FENNORIXObjectId();

				objectId.AccessMode = enAccessType;
				objectId.ID = id;
				objectId.Channel = Channel;
			}
			else
			{
				if (Tracer.IsEnabled)
					Tracer.Trace(TRACE_MODULE.TM_GENERIC, TRACE_LEVEL.TL_INFO, "GetObjectID(2): Failed to find " + bstrVarName);
			}

			return objectId;
		}

		/// <summary>
		///     <para>
		///			Called by ISDKObjectObserver.Attach.
		///			Will create and react on update events for the associated variable.
		/// </para>
		/// </summary>
		public ISDKObjectObserver GetObjectObserver(CWChannel Channel, ISDKDDObjectID pDDObject)
		{
			// The cast accepts only ids produced by this class's GetObjectID. The observer manager
			// exists only after dynActivate, that is, after a module has been started.
			return m_ObserverManager.GetObjectObserver((FENNORIXObjectId)pDDObject);
		}

		/// <summary>
		///     <para> Called by PAC to Start a SDKActiveX. </para>
		/// </summary>
		public bool StartActiveX(String moduleProgID, int lFunctionID, String strInvokeId, ISDKModule sdkModule)
		{
			// The method returns true whether activation ran or not. Exceptions such as a
			// duplicate invoke id propagate to the caller, and StartActiveXModule turns them into
			// false.
			if (dynActivate())
			{
				SDKGUIModuleDataType activeXModuleData;
				bool uniqueName;
				string moduleName;
				int moduleNameAppendix = 0;

				// Finds the first free name formed from the prog id plus a counter of at least two
				// digits. With "Ctl.Form01" already started for prog id "Ctl.Form", the loop tries
				// "Ctl.Form01", finds it taken, and settles on "Ctl.Form02". Counters above 99
				// grow to three digits because PadLeft never truncates.
				do
				{
					moduleNameAppendix++;
					uniqueName = true;
					moduleName = moduleProgID + moduleNameAppendix.ToString().PadLeft(2, '0');

					foreach (DictionaryEntry moduleEntry in m_StartedGUIModules)
					{
						if (((SDKGUIModuleDataType)(moduleEntry.Value)).nameModule == moduleName)
						{
							uniqueName = false;
							break;
						}
					}
				}
				while (!uniqueName);

                // The function entry supplies the init string; a missing entry yields an empty
                // init string instead of an error.
                FunctionInfo.FunctionEntry funcEntry = DTMModule.Functions.GetFunctionEntry(lFunctionID);

				activeXModuleData = new SDKGUIModuleDataType();
				activeXModuleData.nameModule = moduleName;
                activeXModuleData.strProgID = moduleProgID;
                activeXModuleData.strInitString = funcEntry != null ? funcEntry.InitString : String.Empty;
				activeXModuleData.functionId = lFunctionID;
				activeXModuleData.strInvokeID = strInvokeId;
				activeXModuleData.Module = sdkModule;
				activeXModuleData.bStarted = true;
				// Hashtable.Add throws on a duplicate or null invoke id. This happens before the
				// module is notified or initialized, so a failed registration leaves the control
				// uninitialized.
				m_StartedGUIModules.Add(strInvokeId, activeXModuleData);

				// reset connection state
				if (DTMModule.CurrentState == FDT_STATE.FDT_STATE_ONLINE)
				{
					sdkModule.OnConnectionStatusChange("", enumSDKConnectionState.SDK_CS_ONLINE);
				}
				else
				{
					sdkModule.OnConnectionStatusChange("", enumSDKConnectionState.SDK_CS_OFFLINE);
				}

				// Sends the language identifier of the DD information; later changes send the
				// string produced by GetLangStringFromLangId.
				sdkModule.OnLanguageIDChange(m_DDInformation.LanguageIdentifier);

				// Initialize comes last so the module already knows its connection state and
				// language; this manager is passed as its host.
				sdkModule.Initialize(moduleName, lFunctionID, activeXModuleData.strInitString, this);
			}

			return true;
		}

		public void CloseActiveX(long lFunctionID, String strInvokeId)
		{
			int destroyRetries;

			// Unknown invoke ids and entries not marked as started are ignored without any trace.
			if (m_StartedGUIModules.Contains(strInvokeId))
			{
				SDKGUIModuleDataType releaseModuleData = (SDKGUIModuleDataType)m_StartedGUIModules[strInvokeId]; 

				if (releaseModuleData.bStarted)
				{
					destroyRetries = 0;
					enumSDKQueryDisconnectResult disconnResult = enumSDKQueryDisconnectResult.SDK_QD_OK_DLGISMODAL;
					// The result starts at SDK_QD_OK_DLGISMODAL so the first query always runs.
					// The loop stops at the first answer other than modal, or after
					// c_iDESTROY_RETRIES queries, and Disconnect follows whatever the last answer
					// was.
					while (disconnResult != enumSDKQueryDisconnectResult.SDK_QD_OK && disconnResult == enumSDKQueryDisconnectResult.SDK_QD_OK_DLGISMODAL && destroyRetries++ < c_iDESTROY_RETRIES)
					{
						disconnResult = releaseModuleData.Module.QueryDisconnect();
					}
    
					releaseModuleData.Module.Disconnect();
					releaseModuleData.bStarted = false;
					releaseModuleData.Module = null;
                    // Removing the entry frees the invoke id for a later start.
                    m_StartedGUIModules.Remove(strInvokeId);
                }
			}
		}

		/// <summary>
		/// Channel variant: the entry is named after the function id in decimal (function 12 gives
		/// "12") and has no prog id or init string. The module is initialized with the channel
		/// wrapper as host instead of this manager, and the prog id is passed as its name.
		/// </summary>
		public bool StartChannelActiveX(FSSDKGUIChannel Channel, FENNORIXChannelWrapper ChannelWrapper, String moduleProgID, int lFunctionID, String strInvokeId, ISDKModule sdkModule)
		{
			SDKGUIModuleDataType activeXModuleData;
			string moduleName = moduleProgID;

			if (dynActivate())
			{
				activeXModuleData = new SDKGUIModuleDataType();
				activeXModuleData.nameModule = String.Format("{0}", lFunctionID);
				activeXModuleData.strProgID = "";
				activeXModuleData.strInitString = "";
				activeXModuleData.functionId = lFunctionID;
				activeXModuleData.strInvokeID = strInvokeId;
				activeXModuleData.Module = sdkModule;
				activeXModuleData.bStarted = true;
				m_StartedGUIModules.Add(strInvokeId, activeXModuleData);

				// reset connection state
				if (DTMModule.CurrentState == FDT_STATE.FDT_STATE_ONLINE)
				{
					sdkModule.OnConnectionStatusChange("", enumSDKConnectionState.SDK_CS_ONLINE);
				}
				else
				{
					sdkModule.OnConnectionStatusChange("", enumSDKConnectionState.SDK_CS_OFFLINE);
				}

				sdkModule.OnLanguageIDChange(m_DDInformation.LanguageIdentifier);

				sdkModule.Initialize(moduleName, lFunctionID, "", ChannelWrapper);
			}

			return true;
		}

		/// <summary>
		/// Channel modules live in the same GUI table, so closing them works the same way.
		/// </summary>
		public void CloseChannelActiveX(long lFunctionID, String strInvokeId)
		{
			CloseActiveX(lFunctionID, strInvokeId);
		}

		/// <summary>
		///     <para> Starts a SDKModule. </para>
		/// </summary>
		internal ISDKModule StartSDKModule(string strModuleName, string strModuleProgID, string strInitString, long lFlags)
		{
			ISDKModule module = null;
			Type moduleType = null;

			try
			{
				// Type.GetTypeFromProgID returns null for an unregistered prog id. Any exception
				// is traced, and in both cases the method returns null without touching the
				// tables.
				moduleType = Type.GetTypeFromProgID(strModuleProgID);
			}
			catch (Exception ex)
			{
				Tracer.Exception(TRACE_MODULE.TM_GENERIC, ex);
			}

			if (moduleType != null)
			{
				module = this.StartSDKModule(strModuleName, moduleType, strModuleProgID, strInitString, lFlags);
			}

			return module;
		}

		/// <summary>
		///     <para> Starts a SDKModule. </para>
		/// </summary>
		internal ISDKModule StartSDKModule(string strModuleName, System.Type moduletype, string strModuleProgID, string strInitString, long lFlags)
		{
			// When the name is already registered, the existing module is returned without
			// comparing its type or initializing it again. Otherwise the object is created,
			// checked for ISDKModule, registered under strModuleName and initialized. A null
			// result means creation or the interface check failed.
			ISDKModule module = null;
			Object moduleObject = null;

			if (Tracer.IsEnabled)
				Tracer.Trace(TRACE_MODULE.TM_GENERIC, TRACE_LEVEL.TL_INFO, "Starting SDKModule " + strModuleName + " [" + strModuleProgID + "]");

			if (dynActivate())
			{
				// do not start two times
				if (m_StartedSDKModules.Contains(strModuleName))
				{
					module = ((SDKModuleDataType)(m_StartedSDKModules[strModuleName])).Module;
				}
				else
				{
					// try to instantiate the object
					try
					{
						// Activator.CreateInstance needs a parameterless constructor, and a COM
						// class must be registered; failures are traced and lead to a null result.
						moduleObject = System.Activator.CreateInstance(moduletype);
					}
					catch (Exception ex)
					{
						Tracer.Exception(TRACE_MODULE.TM_GENERIC, ex);
						moduleObject = null;
					}

					if (moduleObject != null)
					{
						SDKModuleDataType sdkModuleData = new SDKModuleDataType();
						sdkModuleData.nameModule = strModuleName;
						sdkModuleData.strProgID = strModuleProgID;
						sdkModuleData.strInitString = strInitString;
						sdkModuleData.bStarted = true;

						// try to get an SDKModule interface
						try
						{
							// A direct cast, so an object without ISDKModule throws
							// InvalidCastException here. The exception is caught, Module stays
							// null, and the else branch reports the failure.
							module = (ISDKModule)moduleObject;
							sdkModuleData.Module = module;
						}
						catch (Exception ex)
						{
							Tracer.Exception(TRACE_MODULE.TM_GENERIC, ex);
							sdkModuleData.Module = null;
						}

						if (sdkModuleData.Module != null)
						{
							// The module is registered before notification and Initialize, so a
							// module that calls back into RequestModule or DestroyModule during
							// Initialize already finds itself in the table.
							m_StartedSDKModules.Add(strModuleName, sdkModuleData);

							// reset connection state
							if (DTMModule.CurrentState == FDT_STATE.FDT_STATE_ONLINE)
							{
								sdkModuleData.Module.OnConnectionStatusChange("", enumSDKConnectionState.SDK_CS_ONLINE);
							}
							else
							{
								sdkModuleData.Module.OnConnectionStatusChange("", enumSDKConnectionState.SDK_CS_OFFLINE);
							}

							sdkModuleData.Module.OnLanguageIDChange(m_DDInformation.LanguageIdentifier);
							
							// Initialize receives the prog id rather than strModuleName, with
							// function id -1. Through ICompModuleProvider2.StartModule the prog id
							// is "", so those modules are initialized with an empty name.
							sdkModuleData.Module.Initialize(strModuleProgID, -1, strInitString, this);

							if (Tracer.IsEnabled)
								Tracer.Trace(TRACE_MODULE.TM_GENERIC, TRACE_LEVEL.TL_INFO, "SDKModule " + strModuleName + " [" + strModuleProgID + "] successfully initialized");
						}
						else
						{
							if (Tracer.IsEnabled)
							{
								Tracer.Error(TRACE_MODULE.TM_GENERIC, TRACE_LEVEL.TL_INFO, "SDKModule " + strModuleName + " [" + strModuleProgID + "] could not be initialized");
								Tracer.Trace(TRACE_MODULE.TM_GENERIC, TRACE_LEVEL.TL_INFO, @"Perhaps the control is not an SDKModule or it is a .net based SDKModule with wrong SDKTypeLib reference");
							}
						}
					}
					else
					{
						if (Tracer.IsEnabled)
						{
							Tracer.Error(TRACE_MODULE.TM_GENERIC, TRACE_LEVEL.TL_INFO, "SDKModule " + strModuleName + " [" + strModuleProgID + "] could not be initialized");
							Tracer.Trace(TRACE_MODULE.TM_GENERIC, TRACE_LEVEL.TL_INFO, @"Perhaps the control is not registered");
						}

						// could not start the controll
					}
				}
			}

			return module;
		}

		public void ShowObject(SDKTYPELIBLib.enumSDKAccessType AccessType, CWGenericDataType changedObject)
		{
			// Forwarded to the observer manager, which exists only after dynActivate.
			m_ObserverManager.ShowObject(AccessType, changedObject);
		}

		public void ShowObject(FSSDKGUIChannel Channel, enumSDKAccessType AccessType, CWGenericDataType changedObject)
		{
			m_ObserverManager.ShowObject(Channel, AccessType, changedObject);
		}

		/// <summary>
		///     <para>
		///			Updates SDK-modules if the languageidentifier changed.
		/// </para>
		/// </summary>
		public void OnLanguageIdChange(int langId)
		{
			// The numeric id is converted once, and the resulting string goes to every started GUI
			// and SDK module and then to the internal manager. An external resource manager
			// receives it as the started SDK module "SDKResourceManager".
			string langName = _DTMModule.GetLangStringFromLangId(langId);

			// update SDK modules
			foreach (DictionaryEntry moduleEntry in m_StartedGUIModules)
			{
				SDKGUIModuleDataType sdkModuleData = (SDKGUIModuleDataType)(moduleEntry.Value);
				sdkModuleData.Module.OnLanguageIDChange(langName);
			}
			foreach (DictionaryEntry moduleEntry in m_StartedSDKModules)
			{
				SDKModuleDataType sdkModuleData = (SDKModuleDataType)(moduleEntry.Value);
				sdkModuleData.Module.OnLanguageIDChange(langName);
			}

			if (m_InternalResourceManager != null)
			{
				m_InternalResourceManager.SetLanguage(langName);
			}
		}

		/// <summary>
		/// In the raw, selected, prepared and parameterized states the prog id is only saved, and
		/// OnStateChange starts the module on FDT_STATE_LOADED. In any other state the module is
		/// started at once. The result is false when a resource manager is already registered or
		/// when starting or the ISDKResource cast fails.
		/// </summary>
		internal bool InitializeResourceManager(string strProgId)
		{
			bool fSuccess = false;

			// if offline, save progid
			if (
				DTMModule.CurrentState == FDT_STATE.FDT_STATE_RAW || 
				DTMModule.CurrentState == FDT_STATE.FDT_STATE_SELECTED || 
				DTMModule.CurrentState == FDT_STATE.FDT_STATE_PREPARED ||
				DTMModule.CurrentState == FDT_STATE.FDT_STATE_PARAMETERIZED)
			{
				// Saving the prog id stops dynActivateResourceSystem from creating an internal
				// manager from now on; an internal manager created earlier stays in place.
				m_strExternalResourceManager = strProgId;
				fSuccess = true;
			}
			// if online, try start now
			else if (!m_StartedSDKModules.Contains("SDKResourceManager"))
			{
				if (this.StartSDKModule("SDKResourceManager", strProgId, "", 0) != null)
				{
					try
					{
						SDKModuleDataType moduleData = (SDKModuleDataType)(m_StartedSDKModules["SDKResourceManager"]);
						m_ExternalResourceManager = ((SDKTYPELIBLib.ISDKResource)(moduleData.Module));
						fSuccess = true;
					}
					catch (System.Exception ex)
					{
						this.Tracer.Exception(TRACE_MODULE.TM_GENERIC, ex);
					}
				}
			}
			
			return fSuccess;
		}

		public string GetResourceLabel(string strScope, string strVariableName)
		{
			string strLabel = "";

			// An attached external manager is asked first; otherwise the internal one is used,
			// created on the first call. With neither, the label is the empty string. Every
			// external lookup passes the same fixed first argument.
			if (m_ExternalResourceManager == null)
			{
				dynActivateResourceSystem();
				if (m_InternalResourceManager != null)
				{
					strLabel = m_InternalResourceManager.GetLabelResource(strScope, strVariableName);
				}
			}
			else
			{
				// normally the equivalent to GetDtmCodepage()
				strLabel = m_ExternalResourceManager.GetLabelResource(140972, strScope, strVariableName);
			}

			return strLabel;
		}

		public string GetResourceDescription(string strScope, string strVariableName)
		{
			string strDescription = "";

			// Same selection as GetResourceLabel, for the tooltip text; the default is the empty
			// string.
			if (m_ExternalResourceManager == null)
			{
				dynActivateResourceSystem();
				if (m_InternalResourceManager != null)
				{
					strDescription = m_InternalResourceManager.GetTooltipResource(strScope, strVariableName);
				}
			}
			else
			{
				// normally the equivalent to GetDtmCodepage()
				strDescription = m_ExternalResourceManager.GetTooltipResource(140972, strScope, strVariableName);
			}

			return strDescription;
		}

		public string GetResourceEnumItem(string strScope, string strVariableName, int iIndex)
		{
			// Same selection for a single enum item, but the default here is null rather than an
			// empty string.
			string strEnumItem = null;

			if (m_ExternalResourceManager == null)
			{
				dynActivateResourceSystem();
				if (m_InternalResourceManager != null)
				{
					strEnumItem = m_InternalResourceManager.GetEnumItemResource(strScope, strVariableName, iIndex);
				}
			}
			else
			{
				// normally the equivalent to GetDtmCodepage()
				strEnumItem = m_ExternalResourceManager.GetEnumItemResource(140972, strScope, strVariableName, iIndex);
			}

			return strEnumItem;
		}

		public string[] GetRootMenus(string strScope)
		{
			// The result is cast to string[], and the cast throws if a manager returns another
			// array type. The result is null when no manager is available.
			string[] rootMenus = null;

			if (m_ExternalResourceManager == null)
			{
				dynActivateResourceSystem();
				if (m_InternalResourceManager != null)
				{
					rootMenus = (string[])m_InternalResourceManager.GetRootMenus(strScope);
				}
			}
			else
			{
				// normally the equivalent to GetDtmCodepage()
				rootMenus = (string[])m_ExternalResourceManager.GetRootMenus(140972, strScope);
			}

			return rootMenus;
		}

		public string[,] GetMenuElements(string strScope, string strMenuName)
		{
			// Same selection, returning a two-dimensional string array, or null when no manager is
			// available.
			string[,] menuElements = null;

			if (m_ExternalResourceManager == null)
			{
				dynActivateResourceSystem();
				if (m_InternalResourceManager != null)
				{
					menuElements = (string[,])m_InternalResourceManager.GetMenuElements(strScope, strMenuName);
				}
			}
			else
			{
				// normally the equivalent to GetDtmCodepage()
				menuElements = (string[,])m_ExternalResourceManager.GetMenuElements(140972, strScope, strMenuName);
			}

			return menuElements;
		}

		public int[] GetEnumItems(string strObjectName)
		{
			// Only the internal manager is consulted; with an external manager attached or an
			// external prog id configured, the result is null.
			int[] enumDefinitions = null;

			if (m_ExternalResourceManager == null)
			{
				dynActivateResourceSystem();
				if (m_InternalResourceManager != null)
				{
					enumDefinitions = m_InternalResourceManager.GetEnumItems(strObjectName);
				}
			}

			return enumDefinitions;
		}

		/// <summary>
		///     <para>
		///			Called by PAC to retrieve a reference to the SDKDDProcessing-component.
		/// </para>
		/// </summary>
		public SDKTYPELIBLib.ISDKDDProcessing DDProcessing
		{
			// Null until dynActivate has run, and null again after ReleaseComponent.
			get
			{
				return m_DDProcessing;
			}
		}

		/// <summary>
		///     <para>
		///			Is called by SDKActiveX to print data.
		/// </para>
		/// </summary>
		public void FdtPrint(string xmlDocument, SDKTYPELIBLib.ISDKAsyncStatus pAsyncStatus)
		{
		}

		/// <summary>
		///     <para>
		///			Creates a communication object.
		/// </para>
		/// </summary>
		public ISDKCommServer CreateCommunicationObject()
		{
			// Each call builds a new server around the stored communication module; this class
			// keeps no reference to it.
			return new FENNORIXCommServer(_CommModule);
		}

		public void UnlockGUI(){}

		/// <summary>
		///     <para>
		///			Returns an object id for the bstrVarName variable.
		/// </para>
		/// </summary>
		public SDKTYPELIBLib.ISDKDDObjectID GetObjectID(SDKTYPELIBLib.enumSDKAccessType enAccessType, string bstrVarName)
		{
			FENNORIXObjectId objectId = null;
			int		id;

			CWBaseDefinitions.DATASET enDataSet;
			// The access type picks the dataset: SDK_AT_WRITE searches the write dataset, and any
			// other access type searches the read dataset.
			if (enAccessType == enumSDKAccessType.SDK_AT_WRITE)
			{
				enDataSet = CWBaseDefinitions.DATASET.DATASET_WRITE;
			}
			else
			{
				enDataSet = CWBaseDefinitions.DATASET.DATASET_READ;
			}
			// Id 0 means the name is not in that dataset, so the method returns null. The id
			// returned has no channel set.
			if ((id = _BOModule.GetIdByName(enDataSet, bstrVarName)) != 0)
			{
				objectId = new FENNORIXObjectId();

				objectId.AccessMode = enAccessType;
				objectId.ID = id;
			}
			else
			{
				Tracer.Trace(TRACE_MODULE.TM_GENERIC, TRACE_LEVEL.TL_INFO, "GetObjectID: Failed to find " + bstrVarName);
			}

			return objectId;
		}

		public ISDKDDInformation DDInformation
		{
			get
			{
				// Null after ReleaseComponent.
				return m_DDInformation;
			}
		}

		/// <summary>
		///     <para>
		///			Is called by SDKActiveX to request the inner interface of a module.
		/// </para>
		/// </summary>
		public void RequestModule(string moduleID, ISDKAsyncStatus pSDKAsyncObject)
		{
			// Resolves moduleID in three steps. A GUI template asks the DTM to open the ActiveX
			// for its function, an already started SDK module is returned as cached, and a prog id
			// known to the config is started under moduleID. In the first branch, and when no step
			// matches, pSDKAsyncObject is not touched here.
			string strProgId;
			string strInvokeId = "";
			ISDKModule sdkModule;

			if (m_GUIModuleTemplates.Contains(moduleID))
			{
				SDKGUIModuleDataType obj = (SDKGUIModuleDataType)m_GUIModuleTemplates[moduleID];
				DTMModule.ActiveX.OpenActiveXRequest(obj.functionId, ref strInvokeId);
			}
			else if (m_StartedSDKModules.Contains(moduleID))
			{
				SDKModuleDataType obj = (SDKModuleDataType)m_StartedSDKModules[moduleID];
				pSDKAsyncObject.Result = obj.Module;
				pSDKAsyncObject.Status = enumSDKAsyncStatus.SDK_ASYNCSTATUS_FINISHED_CACHED;
			}
			else if ((strProgId = ConfigReader.GetSDKProgIdByModuleId(moduleID)) != "")
			{
				if ((sdkModule = StartSDKModule(moduleID, strProgId, "", 0)) != null)
				{
					// The module is handed out through its COM interface: GetComInterfaceForObject
					// yields an ISDKModule interface pointer, and GetObjectForIUnknown wraps that
					// pointer back into an object. The cached branch instead passes the stored
					// reference directly.
					pSDKAsyncObject.Result = System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(System.Runtime.InteropServices.Marshal.GetComInterfaceForObject(sdkModule, typeof(ISDKModule)));
					pSDKAsyncObject.Status = enumSDKAsyncStatus.SDK_ASYNCSTATUS_FINISHED_OK;
				}
				else
				{
					// FINISHED_FAILED covers both an unregistered prog id and an object without
					// ISDKModule.
					pSDKAsyncObject.Status = enumSDKAsyncStatus.SDK_ASYNCSTATUS_FINISHED_FAILED;
				}
			}
		}

		public void Print(object PrintData, int lType, ISDKAsyncStatus pAsyncStatus){}

		public string GetInstanceRelatedPath()
		{
			// The instance path is an empty string, while the project path below is null.
			return "";
		}
		
		public string GetProjectRelatedPath()
		{
			return null;
		}
		
		public void LockGUI(){}

		/// <summary>
		///     <para>
		///			Returns a pointer to the observer manager
		///			with a pointer to the pDDObject-ObjectObserver.
		/// </para>
		/// </summary>
		public ISDKObjectObserver GetObjectObserver(ISDKDDObjectID pDDObject)
		{
			// Same cast rule and dynActivate requirement as the channel overload.
			return m_ObserverManager.GetObjectObserver((FENNORIXObjectId)pDDObject);
		}

		/// <summary>
		///     <para> Destroys a module. </para>
		/// </summary>
		public enumSDKQueryDisconnectResult DestroyModule(string moduleID)
		{
			// Returns SDK_QD_DENY unless the module was released or a close was requested.
			enumSDKQueryDisconnectResult destroyResult = enumSDKQueryDisconnectResult.SDK_QD_DENY;
			
			// For a started SDK module, every other started SDK module and then every started GUI
			// module is asked QueryDestroyModule with the module's name. The first SDK_QD_DENY
			// vetoes the release and stops the asking; any other answer counts as consent.
			if (m_StartedSDKModules.Contains(moduleID))
			{
// requested module to realease
				SDKModuleDataType obj = (SDKModuleDataType)m_StartedSDKModules[moduleID];
				SDKModuleDataType sdkModuleData;

				bool fDestroyModule = true;

				// request release from all sdk modules
				foreach (DictionaryEntry moduleEntry in m_StartedSDKModules)
				{
					sdkModuleData = (SDKModuleDataType)moduleEntry.Value;
					if (sdkModuleData.bStarted && sdkModuleData.Module != null)
					{
						// The module is not asked about itself; names are compared rather than
						// references.
						if (sdkModuleData.nameModule != obj.nameModule)
						{
							if (sdkModuleData.Module.QueryDestroyModule(obj.nameModule) == enumSDKQueryDisconnectResult.SDK_QD_DENY)
							{
								fDestroyModule = false;
								break;
							}
						}
					}
				}

				// request release from all gui modules
				if (fDestroyModule)
				{
					foreach (DictionaryEntry moduleEntry in m_StartedGUIModules)
					{
						SDKGUIModuleDataType guiModuleData = (SDKGUIModuleDataType)moduleEntry.Value;
						if (guiModuleData.bStarted && guiModuleData.Module != null)
						{
							if (guiModuleData.Module.QueryDestroyModule(obj.nameModule) == enumSDKQueryDisconnectResult.SDK_QD_DENY)
							{
								fDestroyModule = false;
								break;
							}
						}
					}
				}

				// if release is accepted by sdk modules
				if (fDestroyModule)
				{
					// release the sdk module
					ReleaseSDKModule(obj);
					
					// remove from sdk module register
					m_StartedSDKModules.Remove(moduleID);

					// Reached only after every asked module consented and the entry was released
					// and removed.
					destroyResult = enumSDKQueryDisconnectResult.SDK_QD_OK;
				}
			}
			else
			{
// find a sdk module with the requested guid
				// search in started gui forms
				foreach (DictionaryEntry moduleEntry in m_StartedGUIModules)
				{
					SDKGUIModuleDataType guiModuleData = (SDKGUIModuleDataType)moduleEntry.Value;
					if (guiModuleData.nameModule == moduleID)
					{
						_DTMModule.ActiveX.CloseActiveXRequest(guiModuleData.strInvokeID);
						destroyResult = enumSDKQueryDisconnectResult.SDK_QD_OK;
						break;
					}
				}
			}

			return destroyResult;
		}

		/// <summary>
		///     <para> Start a message box. </para>
		/// </summary>
		public enumSDKMessageBoxButton MessageBox(string moduleID, string bstrText, enumSDKMessageBoxTypes enType, enumSDKMessageBoxButtonGroup enButtons, enumSDKMessageBoxButton enDefault)
		{
			// The SDK enums are mapped one to one onto the DTM dialog enums, and unlisted values
			// fall back to the DEFAULT members. The dialog's answer is mapped back, and an answer
			// without a counterpart becomes SDK_MBB_NONE.
			MSGBOXTYPE eType;
			switch (enType)
			{
				case enumSDKMessageBoxTypes.SDK_MBTYPE_ERROR:
					eType = MSGBOXTYPE.MB_TYPE_ERROR;
					break;
				case enumSDKMessageBoxTypes.SDK_MBTYPE_INFORMATION:
					eType = MSGBOXTYPE.MB_TYPE_INFORMATION;
					break;
				case enumSDKMessageBoxTypes.SDK_MBTYPE_MESSAGE:
					eType = MSGBOXTYPE.MB_TYPE_MESSAGE;
					break;
				case enumSDKMessageBoxTypes.SDK_MBTYPE_WARNING:
					eType = MSGBOXTYPE.MB_TYPE_WARNING;
					break;
				default:
					eType = MSGBOXTYPE.MB_TYPE_DEFAULT;
					break;
			}
			MSGBOXBTNGROUP eButtonGroup;
			switch (enButtons)
			{
				case enumSDKMessageBoxButtonGroup.SDK_MBBG_ABORTRETRYIGNORE:
					eButtonGroup = MSGBOXBTNGROUP.MB_BTNGROUP_ABORTRETRYIGNORE;
					break;
				case enumSDKMessageBoxButtonGroup.SDK_MBBG_OK:
					eButtonGroup = MSGBOXBTNGROUP.MB_BTNGROUP_OK;
					break;
				case enumSDKMessageBoxButtonGroup.SDK_MBBG_OKCANCEL:
					eButtonGroup = MSGBOXBTNGROUP.MB_BTNGROUP_OKCANCEL;
					break;
				case enumSDKMessageBoxButtonGroup.SDK_MBBG_RETRYCANCEL:
					eButtonGroup = MSGBOXBTNGROUP.MB_BTNGROUP_RETRYCANCEL;
					break;
				case enumSDKMessageBoxButtonGroup.SDK_MBBG_YESNO:
					eButtonGroup = MSGBOXBTNGROUP.MB_BTNGROUP_YESNO;
					break;
				case enumSDKMessageBoxButtonGroup.SDK_MBBG_YESNOCANCEL:
					eButtonGroup = MSGBOXBTNGROUP.MB_BTNGROUP_YESNOCANCEL;
					break;
				default:
					eButtonGroup = MSGBOXBTNGROUP.MB_BTNGROUP_DEFAULT;
					break;
			}
			MSGBOXBTN eDefaultButton;
			switch (enDefault)
			{
				case enumSDKMessageBoxButton.SDK_MBB_ABORT:
					eDefaultButton = MSGBOXBTN.MB_BTN_ABORT;
					break;
				case enumSDKMessageBoxButton.SDK_MBB_CANCEL:
					eDefaultButton = MSGBOXBTN.MB_BTN_CANCEL;
					break;
				case enumSDKMessageBoxButton.SDK_MBB_IGNORE:
					eDefaultButton = MSGBOXBTN.MB_BTN_IGNORE;
					break;
				case enumSDKMessageBoxButton.SDK_MBB_NO:
					eDefaultButton = MSGBOXBTN.MB_BTN_NO;
					break;
				case enumSDKMessageBoxButton.SDK_MBB_OK:
					eDefaultButton = MSGBOXBTN.MB_BTN_OK;
					break;
				case enumSDKMessageBoxButton.SDK_MBB_RETRY:
					eDefaultButton = MSGBOXBTN.MB_BTN_RETRY;
					break;
				case enumSDKMessageBoxButton.SDK_MBB_YES:
					eDefaultButton = MSGBOXBTN.MB_BTN_YES;
					break;
				default:
					eDefaultButton = MSGBOXBTN.MB_BTN_DEFAULT;
					break;
			}

			MSGBOXBTN eResult = _DTMModule.Dialog.FdtMessageBox(bstrText, eType, eButtonGroup, eDefaultButton);
			enumSDKMessageBoxButton enResult;
			switch (eResult)
			{
				case MSGBOXBTN.MB_BTN_ABORT:
					enResult = enumSDKMessageBoxButton.SDK_MBB_ABORT;
					break;
				case MSGBOXBTN.MB_BTN_CANCEL:
					enResult = enumSDKMessageBoxButton.SDK_MBB_CANCEL;
					break;
				case MSGBOXBTN.MB_BTN_IGNORE:
					enResult = enumSDKMessageBoxButton.SDK_MBB_IGNORE;
					break;
				case MSGBOXBTN.MB_BTN_NO:
					enResult = enumSDKMessageBoxButton.SDK_MBB_NO;
					break;
				case MSGBOXBTN.MB_BTN_OK:
					enResult = enumSDKMessageBoxButton.SDK_MBB_OK;
					break;
				case MSGBOXBTN.MB_BTN_RETRY:
					enResult = enumSDKMessageBoxButton.SDK_MBB_RETRY;
					break;
				case MSGBOXBTN.MB_BTN_YES:
					enResult = enumSDKMessageBoxButton.SDK_MBB_YES;
					break;
				default:
					enResult = enumSDKMessageBoxButton.SDK_MBB_NONE;
					break;
			}

			return enResult;

		}

		public void ProgressBar(string moduleID, string bstrTitle, short sValue, bool bShow)
		{
			// Passes the title, value and visibility to the DTM progress event.
			_DTMModule.Events.OnProgress(bstrTitle, sValue, bShow);
		}

		public void ErrorMessage(string moduleID, string bstrErrorText)
		{
			_DTMModule.Events.OnErrorMessage(bstrErrorText);
		}

		public bool PrivateDialogEnabled()
		{
			return DTMModule.IsPrivateDialogEnabled;
		}
		
		public enumSDKMessageBoxButton InputBox(string moduleID, string bstrText, enumSDKMessageBoxTypes enType, enumSDKMessageBoxButtonGroup enButtons, enumSDKMessageBoxButton enDefault, object varDefault, out object varResult)
		{
			// No dialog is shown: every call answers SDK_MBB_NONE with a null result.
			varResult = null;
			return enumSDKMessageBoxButton.SDK_MBB_NONE;
		}

		/// <summary>
		/// Sends the SDK function information to the DTM kernel
		/// </summary>
		/// <param name="FuncInfo">FunctionInfo.cs OUTPUT VARIABLE</param>
		public void GetFunctions(ref FunctionInfo FuncInfo)
		{
			// Each GUI template becomes one user function. Online templates are registered as
			// online functions on the read dataset, and all others as offline functions on the
			// write dataset. The help-file feature is always set, and print is added for printable
			// templates. With an empty template table nothing is added.
			foreach (DictionaryEntry kvp in m_GUIModuleTemplates)
			{
				SDKGUIModuleDataType sdkModuleData = (SDKGUIModuleDataType)(kvp.Value);

				STATUS enState;
				FEATURE feature = FEATURE.FEATURE_HELP_FILE_EXISTS;
				DATASET enDataset;

				if (sdkModuleData.bIsOnline)
				{
					enState = STATUS.FUNC_STATE_ONLINE;
					enDataset = DATASET.DATASET_READ;
				}
				else
				{
					enState = STATUS.FUNC_STATE_OFFLINE;
					enDataset = DATASET.DATASET_WRITE;
				}
				if (sdkModuleData.bIsPrintable)
				{
					feature |= FEATURE.FEATURE_PRINT;
				}

				FuncInfo.AddUserFunction(sdkModuleData.strLabel, sdkModuleData.nameModule, "", sdkModuleData.functionId, enState, feature, sdkModuleData.strProgID, sdkModuleData.strInitString, enDataset);
			}
		}

        /// <summary>
        /// Indicated if the SDK will take over the creation of the ActiveX control
        /// </summary>
        /// <param name="functionId">The function Id.</param>
        /// <returns>true - if handled; otherwise false</returns>
		public bool IsHandlingFunction(int functionId)
		{
			bool isHandled = false;

			// The function id plays no part: once a config has loaded successfully, every function
			// is reported as handled.
			if (ConfigReader.LoadedSuccessfully)
			{
				isHandled = true;
			}

            return isHandled;
		}

        /// <summary>
        /// Gets the ProgID of the ActiveX control.
        /// </summary>
        /// <param name="functionId">The function Id.</param>
        /// <returns></returns>
		public string GetOuterProgID(int functionId)
		{
			// Always null, as is GetOuterGuid.
			return null;
		}

        /// <summary>
        /// Gets the GUID of the ActiveX control.
        /// </summary>
        /// <param name="functionId">The function Id.</param>
        /// <returns></returns>
		public string GetOuterGuid(int functionId)
		{
			return null;
		}

        /// <summary>
        /// Gets the inner ProgID
        /// </summary>
        /// <param name="functionId">The function Id.</param>
        /// <returns></returns>
		public string GetInnerProgID(int functionId)
		{
			string progId = null;
			
			if (ConfigReader.LoadedSuccessfully)
			{
				// The config is searched with the function id as a decimal string. A null or empty
				// result falls back to the ProgID of the DTM's function entry for the same id.
				progId = ConfigReader.GetSDKProgId(functionId.ToString());
			}
			
			if (progId == null || progId == "")
			{
                progId = _DTMModule.Functions.GetFunctionEntry(functionId).ProgID;
            }

			return progId;
		}

        /// <summary>
        /// true - if the given inner control is handled by the SDK; otherwise false
        /// </summary>
        /// <remarks>In an .Net IDTM the inner ActiveX control if handled by the SDK is of type ISDKModule</remarks>
        /// <param name="ctrlInner">The CTRL inner.</param>
        /// <returns></returns>
		public bool IsHandlingControl(Object ctrlInner)
		{
			// A pure type test: the control is handled exactly when it implements ISDKModule.
			return (ctrlInner is SDKTYPELIBLib.ISDKModule);
		}

        /// <summary>
        /// Handles the ocmmand to start an ActiveX control.
        /// </summary>
        /// <param name="strModuleProgId">The module ProgID.</param>
        /// <param name="functionId">The function Id.</param>
        /// <param name="invokeId">The invoke Id.</param>
        /// <param name="ctrlInner">The CTRL inner.</param>
        /// <returns>true - if the control is successfully started; otherwise false</returns>
		public bool StartActiveXModule(String strModuleProgId, int functionId, String invokeId, Object ctrlInner)
		{
			bool isStarted = false;

			// A control without ISDKModule fails the cast, and a duplicate invoke id fails inside
			// StartActiveX. Both exceptions are traced and reported as false.
			try
			{
                StartActiveX(strModuleProgId, functionId, invokeId, (ISDKModule)ctrlInner);
                isStarted = true;
			}
			catch (System.Exception ex)
			{
				Tracer.Exception(TRACE_MODULE.TM_ERROR, ex);
			}

			return isStarted;
		}

        /// <summary>
        /// Handles the command to close the ActiveX control.
        /// </summary>
        /// <param name="functionId">The function Id.</param>
        /// <param name="strInvokeId">The invoke Id.</param>
        /// <returns>true - if the control is successfully closed; otherwise false</returns>
        public bool CloseActiveXModule(int functionId, String strInvokeId)
        {
            // Reports true in every case, including an unknown invoke id.
            CloseActiveX(functionId, strInvokeId);

            return true;
        }

        /// <summary>
        /// Starts the module with the give progId.
        /// </summary>
        /// <param name="strModuleName">The module name.</param>
        /// <param name="strModuleProgID">The module prog id.</param>
        /// <param name="strInitString">The Initialization string.</param>
        /// <param name="lFlags">The flags.</param>
        /// <returns>true - if successfully started; otherwise false</returns>
        public bool StartModule(string strModuleName, string strModuleProgID, string strInitString, long lFlags)
        {
            // Success means a module is registered under the name, either newly started or found
            // already in the table.
            return this.StartSDKModule(strModuleName, strModuleProgID, strInitString, lFlags) != null;
        }

		#region help functions

		/// <summary>
		/// Shared by ReleaseComponent and DestroyModule. It does nothing for an entry not marked as
		/// started and does not remove the entry from any table; the callers do that.
		/// </summary>
		private void ReleaseSDKModule(SDKModuleDataType ModuleData)
		{
			if (ModuleData.bStarted)
			{
				int destroyRetries;
				enumSDKQueryDisconnectResult disconnResult;

				destroyRetries = 0;
				disconnResult = enumSDKQueryDisconnectResult.SDK_QD_OK_DLGISMODAL;
				while (disconnResult != enumSDKQueryDisconnectResult.SDK_QD_OK && disconnResult == enumSDKQueryDisconnectResult.SDK_QD_OK_DLGISMODAL && destroyRetries++ < c_iDESTROY_RETRIES)
				{
					disconnResult = ModuleData.Module.QueryDisconnect();
				}
    
				ModuleData.Module.Disconnect();
				ModuleData.bStarted = false;
				ModuleData.Module = null;
			}
		}

		#endregion help functions

		#region ICompModuleProvider2 Member

		bool ICompModuleProvider2.StartModule(string strModuleName, Type moduletype, string strInitString, long lFlags)
		{
			// Starts from a type instead of a prog id. The prog id is passed as "", which the
			// module's Initialize then receives as its name.
			return this.StartSDKModule(strModuleName, moduletype, "", strInitString, lFlags) != null;
		}

		#endregion
	}
}
