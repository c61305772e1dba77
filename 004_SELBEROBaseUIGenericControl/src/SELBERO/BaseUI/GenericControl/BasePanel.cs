/*
 * Binds a panel to one variable through the component manager. InitializeControl registers one
 * observer for the Validity and LockingStatus attributes under a fresh id. Its callbacks pass
 * through the observer helper to OnObserverUpdate, which moves them onto the UI thread. Validity
 * drives Visible, and LockingStatus drives a read-only flag. That flag and the container's
 * Lock/Unlock flag together decide Enabled. Dispose removes every registered id. Most
 * IBaseVariable members are fixed values or no-ops.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using CWGenericSDKModule;
using SDKTYPELIBLib;
using SELBERO.BaseUI.Classes;

namespace SELBERO.BaseUI.GenericControl
{
	/// <summary>
	/// Panel bound to a variable: an invalid variable hides the panel (with all it contains), a
	/// read-only or locked one disables it.
	/// </summary>
	[ComVisible(false)]
	public class BasePanel : System.Windows.Forms.Panel, IBaseVariableManager, IBaseVariable
	{
		private delegate void DoOnUpdateDelegate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue);

		private System.ComponentModel.Container components = null;
		private string m_SDKVariable = "";
		private enumSDKAccessType m_SDKAccessType = enumSDKAccessType.SDKAccessRead;
		/// <summary>
		/// The access type the observer is actually registered with. The AccessType setter sets it
		/// together with m_SDKAccessType, and InitializeControl may replace SDKAccessUndefined with
		/// the container's type.
		/// </summary>
		private enumSDKAccessType m_UsedSDKAccessType = enumSDKAccessType.SDKAccessRead;
		private IXPComponentManager m_ComponentManager = null;
		private bool m_UseValidity = true;
		private bool m_UseHandling = true;
		private bool m_bReadonly = false;
		private bool m_bLocked = false;
		/// <summary>
		/// Ids, as text, of the components added in InitializeControl; Dispose removes each one
		/// from the component manager.
		/// </summary>
		private ArrayList m_SdkIdList = null;
		private ObserverCallbackHelper m_ObserverCallbackHelper = null;

		public BasePanel()
		{
			components = new System.ComponentModel.Container();
			m_SdkIdList = new ArrayList();
			m_ObserverCallbackHelper = new ObserverCallbackHelper(new OnObserverUpdateDelegate(OnObserverUpdate));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removal needs the component manager, which is only known after
				// InitializeControl; a panel that was never initialised has nothing to remove.
				if (m_ComponentManager != null && m_SdkIdList != null)
				{
					for (int i = 0; i < m_SdkIdList.Count; i++)
					{
						m_ComponentManager.RemoveComponent((string)m_SdkIdList[i]);
					}
				}
				if (m_ObserverCallbackHelper != null)
				{
					m_ObserverCallbackHelper.Dispose();
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			// Cleared also when disposing is false, so a repeated Dispose finds a null list and
			// manager and removes nothing twice.
			m_SdkIdList = null;
			m_ObserverCallbackHelper = null;
			m_ComponentManager = null;
			base.Dispose(disposing);
		}

		#region IBaseVariableManager
		void IBaseVariableManager.OnConnectionStatusChange(enumSDKConnectionState iStatus)
		{
		}

		void IBaseVariableManager.InitializeControl(IXPComponentManager componentmanager, IBaseDisplayManager displaymanager)
		{
			m_ComponentManager = componentmanager;
			// Undefined is resolved once, by walking up the parents to the nearest container
			// (AccessDirect when there is none); a later call keeps the resolved type.
			if (m_UsedSDKAccessType == enumSDKAccessType.SDKAccessUndefined)
			{
				m_UsedSDKAccessType = BaseControl.GetContainerAccessType(this.Parent);
			}
			// With an empty VariableName no observer is registered, so only Lock/Unlock and
			// Handling affect the panel.
			if (m_SDKVariable != "")
			{
				// Every call adds another id, so initialising twice registers two components;
				// Dispose removes both.
				int id = SDKComponentObserverDesc.GetNextId();
				string sid = id.ToString();
				m_SdkIdList.Add(sid);
				m_ComponentManager.AddComponent(sid, new CWSingleObserver(m_UsedSDKAccessType, m_SDKVariable, m_ObserverCallbackHelper, id,
					new enumSDKStdAttributeObserver[] { enumSDKStdAttributeObserver.SDKStdAttObs_Validity, enumSDKStdAttributeObserver.SDKStdAttObs_LockingStatus }));
			}
		}

		void IBaseVariableManager.Lock()
		{
			m_bLocked = true;
			UpdateLockStatus();
		}

		void IBaseVariableManager.Unlock()
		{
			m_bLocked = false;
			UpdateLockStatus();
		}
		#endregion

		private void DoOnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			switch (enObserver)
			{
				case enumSDKStdAttributeObserver.SDKStdAttObs_Validity:
					if (m_UseValidity)
					{
						// Example: 0 gives false and hides the panel together with all its
						// children; any nonzero number shows it again.
						this.Visible = Convert.ToBoolean(newValue);
					}
					break;
				case enumSDKStdAttributeObserver.SDKStdAttObs_LockingStatus:
					if (m_UseHandling)
					{
						// Only 1 means read-only; any other value makes the variable read-write
						// again.
						m_bReadonly = ((int)newValue == 1);
						UpdateLockStatus();
					}
					break;
			}
		}

		private void OnObserverUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			// Callbacks that arrive after disposal are dropped. From another thread, BeginInvoke
			// queues DoOnUpdate on the UI thread without blocking the caller.
			if (!IsDisposed)
			{
				if (InvokeRequired)
				{
					BeginInvoke(new DoOnUpdateDelegate(DoOnUpdate), new object[] { iVariable, enObserver, newValue });
				}
				else
				{
					DoOnUpdate(iVariable, enObserver, newValue);
				}
			}
		}

		private void UpdateLockStatus()
		{
			// Either flag disables the panel. For example, Unlock while the variable is still
			// read-only leaves it disabled.
			this.Enabled = !(m_bReadonly || m_bLocked);
		}

		#region IBaseVariable
		[DefaultValue(true)]
		public bool UseHandling
		{
			get { return m_UseHandling; }
			set { m_UseHandling = value; }
		}

		[DefaultValue(enumHandling.ReadWrite)]
		public enumHandling Handling
		{
			// The LockingStatus observer overwrites the same flag while UseHandling is set, so a
			// Handling value set here lasts only until the next locking update.
			get { return m_bReadonly ? enumHandling.ReadOnly : enumHandling.ReadWrite; }
			set
			{
				m_bReadonly = (value == enumHandling.ReadOnly);
				UpdateLockStatus();
			}
		}

		/// <summary>
		/// Handlers are discarded, since the panel never reports a change.
		/// </summary>
		event DelegateOnChanged IBaseVariable.OnChanged
		{
			add { }
			remove { }
		}

		/// <summary>
		/// The panel holds no value of its own: it neither validates, writes nor discards.
		/// </summary>
		public bool ValidateVariable()
		{
			return false;
		}

		[DefaultValue("")]
		public string VariableName
		{
			get { return m_SDKVariable; }
			set { m_SDKVariable = value; }
		}

		[DefaultValue(enumSDKAccessType.SDKAccessRead)]
		public enumSDKAccessType AccessType
		{
			get { return m_SDKAccessType; }
			set
			{
				m_SDKAccessType = value;
				m_UsedSDKAccessType = value;
			}
		}

		[DefaultValue(enumWriteValueMode.UseContainerSetting)]
		public enumWriteValueMode WriteValueMode
		{
			get { return enumWriteValueMode.UseContainerSetting; }
			set { }
		}

		[DefaultValue(false)]
		public bool ShowToBeWrittenState
		{
			get { return false; }
			set { }
		}

		[DefaultValue(enumSDKLabelUsage.Text)]
		public enumSDKLabelUsage LabelUsage
		{
			get { return enumSDKLabelUsage.Text; }
			set { }
		}

		public bool WriteValue()
		{
			return true;
		}

		[DefaultValue(true)]
		public bool UseValidity
		{
			get { return m_UseValidity; }
			set { m_UseValidity = value; }
		}

		public bool DiscardUnsavedChanges()
		{
			return false;
		}

		public bool GetValue(ref object value)
		{
			return false;
		}

		public bool SetValue(object value)
		{
			return false;
		}
		#endregion
	}
}
