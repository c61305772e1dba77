// Stand-in for the CW generic SDK module library (namespace CWGenericSDKModule): the user
// control an SDK manager starts as GUI module. Initialize hands it the SDK manager and its module
// id; it then holds the component manager its observers are registered with and passes
// connection state and language changes on to the derived container. A frame places it as the
// user interface of a DTM function (FDT IDtmActiveXControl).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CWBASEINTERFACESLib;
using CWGenericBase;
using Jigfdt.Fdt100;
using SDKTYPELIBLib;

namespace CWGenericSDKModule
{
	public class FDTCWSDKGuiContainer : UserControl, ISDKModule, IDtmActiveXControl
	{
		private delegate void ConnectionStateDelegate(enumSDKConnectionState state);
		private delegate void LanguageDelegate(string languageid);

		private readonly bool m_UseLabelModule;
		private ISDKManager m_SDKManager;
		private CWComponentManager m_ComponentManager;
		private string m_ModuleID = "";
		private int m_FunctionId;
		private bool m_Initialized;
		private enumSDKConnectionState m_ConnectionState = enumSDKConnectionState.SDK_CS_OFFLINE;
		private string m_LanguageId = "";
		private Panel m_StatusPanel;
		private Label m_StatusLabel;
		private ICWGUIConnector m_GUIConnector;
		private string m_InvokeId;

		public FDTCWSDKGuiContainer() : this(true)
		{
		}

		/// <summary>
		/// Without the label module, label observers registered with the component manager stay
		/// unconnected and the controls keep their own texts.
		/// </summary>
		public FDTCWSDKGuiContainer(bool useLabelModule)
		{
			m_UseLabelModule = useLabelModule;
			m_StatusLabel = new Label();
			m_StatusLabel.Dock = DockStyle.Fill;
			m_StatusLabel.TextAlign = ContentAlignment.MiddleLeft;
			m_StatusPanel = new Panel();
			m_StatusPanel.Name = "StatusPanel";
			m_StatusPanel.Dock = DockStyle.Bottom;
			m_StatusPanel.Height = 20;
			m_StatusPanel.Controls.Add(m_StatusLabel);
			Controls.Add(m_StatusPanel);
			UpdateStatusText();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_ComponentManager != null)
			{
				m_ComponentManager.RemoveAll();
			}
			base.Dispose(disposing);
		}

		#region properties
		[Browsable(false)]
		public IXPComponentManager ComponentManager
		{
			get { return m_ComponentManager; }
		}

		[Browsable(false)]
		public ISDKManager SDKManager
		{
			get { return m_SDKManager; }
		}

		[Browsable(false)]
		public ISDKDDProcessing SDKProcessing
		{
			get { return m_SDKManager != null ? m_SDKManager.DDProcessing : null; }
		}

		[Browsable(false)]
		public string ModuleID
		{
			get { return m_ModuleID; }
		}

		[Browsable(false)]
		public int FunctionId
		{
			get { return m_FunctionId; }
		}

		[Browsable(false)]
		public enumSDKConnectionState CurrentConnectionState
		{
			get { return m_ConnectionState; }
		}

		[Browsable(false)]
		public string CurrentLanguageId
		{
			get { return m_LanguageId; }
		}

		/// <summary>
		/// The status line at the bottom, which shows the connection state.
		/// </summary>
		[DefaultValue(true)]
		public bool StatusPanelVisible
		{
			get { return m_StatusPanel.Visible; }
			set { m_StatusPanel.Visible = value; }
		}
		#endregion

		#region overridables
		/// <summary>
		/// Called once the SDK manager, the module id and the component manager are known.
		/// </summary>
		protected virtual void OnInitialized()
		{
		}

		protected virtual void OnConnectionStateChange(enumSDKConnectionState newstate)
		{
		}

		protected virtual void OnLangIDChange(string strNewLangId)
		{
		}

		protected virtual void OnLock()
		{
		}

		protected virtual void OnUnlock()
		{
		}

		/// <summary>
		/// Asked before the module is released; false keeps it.
		/// </summary>
		protected virtual bool OnActiveXControlPrepareToRelease()
		{
			return true;
		}
		#endregion

		#region ISDKModule
		public void Initialize(string strModuleID, int iFunctionId, string strInitialization, ISDKManager SDKManager)
		{
			m_ModuleID = strModuleID;
			m_FunctionId = iFunctionId;
			m_SDKManager = SDKManager;
			m_ComponentManager = new CWComponentManager(SDKManager, m_UseLabelModule);
			m_Initialized = true;
			// the module starts unlocked (OnLock/OnUnlock: the GUI is locked and freed again)
			MethodInvoker start = delegate { OnInitialized(); OnUnlock(); };
			if (InvokeRequired)
				Invoke(start);
			else
				start();
		}

		/// <summary>
		/// Before Initialize the state is only kept (the container applies it when initialised);
		/// afterwards the container is told on its own thread.
		/// </summary>
		public void OnConnectionStatusChange(string strBusID, enumSDKConnectionState enStatus)
		{
			if (m_Initialized && InvokeRequired)
			{
				BeginInvoke(new ConnectionStateDelegate(ApplyConnectionState), new object[] { enStatus });
			}
			else
			{
				ApplyConnectionState(enStatus);
			}
		}

		private void ApplyConnectionState(enumSDKConnectionState state)
		{
			m_ConnectionState = state;
			UpdateStatusText();
			if (m_Initialized)
				OnConnectionStateChange(state);
		}

		public void OnLanguageIDChange(string strNewLanguageID)
		{
			if (m_Initialized && InvokeRequired)
			{
				BeginInvoke(new LanguageDelegate(ApplyLanguage), new object[] { strNewLanguageID });
			}
			else
			{
				ApplyLanguage(strNewLanguageID);
			}
		}

		private void ApplyLanguage(string languageid)
		{
			m_LanguageId = languageid;
			if (m_Initialized)
			{
				m_ComponentManager.OnLanguageChange();
				OnLangIDChange(languageid);
			}
		}

		public enumSDKQueryDisconnectResult QueryDestroyModule(string strModuleID)
		{
			return enumSDKQueryDisconnectResult.SDK_QD_OK;
		}

		public enumSDKQueryDisconnectResult QueryDisconnect()
		{
			return OnActiveXControlPrepareToRelease() ? enumSDKQueryDisconnectResult.SDK_QD_OK : enumSDKQueryDisconnectResult.SDK_QD_DENY;
		}

		/// <summary>
		/// The manager lets the module go: every observer is detached.
		/// </summary>
		public void Disconnect()
		{
			if (m_ComponentManager != null)
				m_ComponentManager.RemoveAll();
			m_Initialized = false;
		}

		public void SetPersistentData(object oData)
		{
		}

		public object GetPersistentData()
		{
			return null;
		}

		public bool OnIdle(int iCount)
		{
			return false;
		}

		public bool OnPrint(ref object oPrintData, int iType)
		{
			return false;
		}

		public object GetModuleKey()
		{
			return m_ModuleID;
		}

		public bool OnFdtPrint(ref string strXmlDocument)
		{
			return false;
		}
		#endregion

		#region IDtmActiveXControl
		/// <summary>
		/// The frame hands over the DTM and the function call this control was opened for: the
		/// DTM's GUI connector starts the control as the function's module. True when it was
		/// initialised.
		/// </summary>
		public bool Init(IDtm dtm, string invokeId, string functionCall)
		{
			CWBaseDTM basedtm = dtm as CWBaseDTM;
			if (basedtm == null)
				return false;
			m_GUIConnector = basedtm.Components;
			m_InvokeId = invokeId;
			if (!m_GUIConnector.OnInit(invokeId, functionCall))
				return false;
			m_GUIConnector.OnInnerControlCreated(invokeId, this);
			return m_Initialized;
		}

		/// <summary>
		/// The frame is about to close the control: the DTM closes the module.
		/// </summary>
		public bool PrepareToRelease()
		{
			ICWGUIConnector connector = m_GUIConnector;
			m_GUIConnector = null;
			return connector == null || connector.OnPrepareToRelease(m_InvokeId);
		}
		#endregion

		private void UpdateStatusText()
		{
			switch (m_ConnectionState)
			{
				case enumSDKConnectionState.SDK_CS_ONLINE:
					m_StatusLabel.Text = "Online";
					break;
				case enumSDKConnectionState.SDK_CS_COMERROR:
					m_StatusLabel.Text = "Communication error";
					break;
				default:
					m_StatusLabel.Text = "Offline";
					break;
			}
		}
	}
}
