/*
 * Shows a 16x16 status icon for an SDK variable: a "changed" image when its observer status is
 * OBSERVER_STATUS_CHANGED, otherwise no image. InitializeControl, which needs the control to be
 * parented, registers one observer for status and validity if a variable name is set, and records
 * its id so Dispose can remove it. SDK callbacks reach OnObserverUpdate through the callback
 * helper and are moved onto the UI thread before DoOnUpdate changes the displayed state. A linked
 * variable control attached with AddChangeBaseObject can force the changed icon while it has
 * unsaved edits, and clearing its flag restores the last status the SDK reported.
 */
namespace SELBERO.BaseUI.GenericControl
{
	using System;
	using System.Collections;
	using CWGenericSDKModule;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using SELBERO.BaseUI.Classes;

	/// <summary>
	/// Summary description for BaseStateInfo.
	/// </summary>
	[ComVisible(false)]
	public class BaseStateInfo : BaseControl, IBaseVariable, IBaseVariableManager
	{
		#region member variables
		/// <summary>
		/// Status images loaded from the resource stream; SetStatus uses only index 1, for the
		/// changed state.
		/// </summary>
		private System.Windows.Forms.ImageList imglstStatusIcon;
		private System.Windows.Forms.PictureBox picState;

		/// <summary>
		/// Name of the observed SDK variable; when empty, InitializeControl registers no observer.
		/// </summary>
		private string m_SDKVariable = "";
		/// <summary>
		/// Access type as configured through the AccessType property.
		/// </summary>
		private SDKTYPELIBLib.enumSDKAccessType m_SDKAccessType = SDKTYPELIBLib.enumSDKAccessType.CAR;
		/// <summary>
		/// Access type used when registering the observer: it matches m_SDKAccessType until
		/// InitializeControl replaces CAR_NONE with the container's access type.
		/// </summary>
		private SDKTYPELIBLib.enumSDKAccessType m_UsedSDKAccessType = SDKTYPELIBLib.enumSDKAccessType.CAR;
		/// <summary>
		/// Stored and returned by LabelUsage only.
		/// </summary>
		private enumSDKLabelUsage m_SDKLabelUsage;

		/// <summary>
		/// Held so Dispose can remove every registered observer.
		/// </summary>
		private IXPComponentManager m_ComponentManager;
		private IBaseDisplayManager m_DisplayManager;
		/// <summary>
		/// Looked up from the parent in InitializeControl.
		/// </summary>
		private IBaseVariableWriter m_VariableWriter;

		/// <summary>
		/// When true, the SDK validity attribute drives the Visible property.
		/// </summary>
		private bool m_UseValidity = true;
		/// <summary>
		/// Combined with m_bLocked in updateLockStatus: if either is true, the control is disabled.
		/// </summary>
		private bool m_bReadonly;
		private bool m_bLocked;

		/// <summary>
		/// Linked variable control whose OnChanged event is handled by OnBaseObjectChange.
		/// </summary>
		private	IBaseVariable	m_BaseChangeObject;

		/// <summary>
		/// Status currently displayed; SetStatus turns it into an icon and GetValue returns it.
		/// </summary>
		private SDKTYPELIBLib.enumSDKObserverStatusType m_Value = SDKTYPELIBLib.enumSDKObserverStatusType.OBSERVER_STATUS_INVALID;
		/// <summary>
		/// Last status reported by the SDK, kept apart from m_Value so a cleared change flag can
		/// restore it.
		/// </summary>
		private SDKTYPELIBLib.enumSDKObserverStatusType m_BaseCodeValue = SDKTYPELIBLib.enumSDKObserverStatusType.OBSERVER_STATUS_INVALID;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// String ids of the components added to the component manager, kept so each can be removed
		/// in Dispose.
		/// </summary>
		private ArrayList m_SdkIdList;
		private ObserverCallbackHelper m_ObserverCallbackHelper;
		#endregion


		#region construction
		public BaseStateInfo()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

			m_SdkIdList = new ArrayList();
			// The helper gets only the standard observer callback, since this control registers no
			// label observer.
			m_ObserverCallbackHelper = new ObserverCallbackHelper( new OnObserverUpdateDelegate( this.OnObserverUpdate ) );
		}
		#endregion


		#region destruction
		/// <summary>
		/// clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// SDK registrations, the helper and the event subscription are released only on the
			// disposing path; the fields are nulled on either path.
			if( disposing )
			{
				// disconnect from sdk
				if( m_ComponentManager != null )
				{
					if( m_SdkIdList != null )
					{
						for( int i=0; i < m_SdkIdList.Count; i++ )
						{
							// Ids are removed by their string form, the same key AddObserver used
							// when adding them.
							m_ComponentManager.RemoveComponent((string)m_SdkIdList[i]);
						}
					}
				}

				// clean up callback helper
				if( m_ObserverCallbackHelper != null )
				{
					m_ObserverCallbackHelper.Dispose();
				}
				
				if( components != null )
					components.Dispose();

				if( m_BaseChangeObject != null )
				{
					// A new delegate for the same instance and method compares equal, so this
					// detaches the handler attached in AddChangeBaseObject.
					m_BaseChangeObject.OnChanged -= new DelegateOnChanged( OnBaseObjectChange );
				}
			}
			// clean up member variables
			m_SdkIdList = null;
			m_ObserverCallbackHelper = null;
			m_VariableWriter = null;
			m_ComponentManager = null;
			m_DisplayManager = null;
			m_BaseChangeObject = null;

			base.Dispose( disposing );
		}
		#endregion


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BaseStateInfo));
			this.imglstStatusIcon = new System.Windows.Forms.ImageList(this.components);
			this.picState = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// imglstStatusIcon
			// 
			this.imglstStatusIcon.ImageSize = new System.Drawing.Size(16, 16);
			this.imglstStatusIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglstStatusIcon.ImageStream")));
			this.imglstStatusIcon.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// picState
			// 
			this.picState.BackColor = System.Drawing.Color.Transparent;
			this.picState.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picState.Location = new System.Drawing.Point(0, 0);
			this.picState.Name = "picState";
			this.picState.Size = new System.Drawing.Size(64, 56);
			this.picState.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picState.TabIndex = 0;
			this.picState.TabStop = false;
			// 
			// BaseStateInfo
			// 
			this.Controls.Add(this.picState);
			this.Name = "BaseStateInfo";
			this.Size = new System.Drawing.Size(64, 56);
			this.ResumeLayout(false);

		}
		#endregion


		#region BaseVariable Interface
		/// <summary>
		/// Fixed at true; the setter ignores its value.
		/// </summary>
		[ DefaultValue(true) ]
		bool IBaseVariable.UseHandling
		{
			//--------------------------------------------------------------------------
			get { return true; }
			//--------------------------------------------------------------------------
			set { }
			//--------------------------------------------------------------------------
		}

		/// <summary>
		/// Fixed at ReadWrite; the setter ignores its value.
		/// </summary>
		[ DefaultValue(enumHandling.ReadWrite) ]
		enumHandling IBaseVariable.Handling
		{
			//--------------------------------------------------------------------------
			get { return enumHandling.ReadWrite; }
			//--------------------------------------------------------------------------
			set {}
			//--------------------------------------------------------------------------
		}

		/// <summary>
		/// Add and remove are empty, so handlers attached to this event are never called.
		/// </summary>
		event DelegateOnChanged IBaseVariable.OnChanged
		{
			//--------------------------------------------------------------------------
			add {}
			remove {}
			//--------------------------------------------------------------------------
		}
	
		public bool ValidateVariable()
		{
			//--------------------------------------------------------------------------
			return false;
			//--------------------------------------------------------------------------
		}

		/// <summary>
		/// Read by InitializeControl, so it must be set before that call for an observer to be
		/// registered.
		/// </summary>
		public string VariableName
		{
			//--------------------------------------------------------------------------
			get { return m_SDKVariable; }
			//--------------------------------------------------------------------------
			set { m_SDKVariable = value; }
			//--------------------------------------------------------------------------
		}

		/// <summary>
		/// Setting this also resets the used access type, so a value set after InitializeControl
		/// has no effect on the observer already registered.
		/// </summary>
		public SDKTYPELIBLib.enumSDKAccessType AccessType
		{
			//--------------------------------------------------------------------------
			get { return m_SDKAccessType; }
			//--------------------------------------------------------------------------
			set 
			{
				m_SDKAccessType = value;
				m_UsedSDKAccessType = value;
			}
			//--------------------------------------------------------------------------
		}

		[ DefaultValue(enumWriteValueMode.UseContainerSetting) ]
		public enumWriteValueMode WriteValueMode
		{
			//--------------------------------------------------------------------------
			get { return enumWriteValueMode.UseContainerSetting; }
			//--------------------------------------------------------------------------
			set {}
			//--------------------------------------------------------------------------
		}

		[ DefaultValue(true) ]
		public bool ShowToBeWrittenState
		{
			//--------------------------------------------------------------------------
			get { return true; }
			//--------------------------------------------------------------------------
			set {}
			//--------------------------------------------------------------------------
		}

		public enumSDKLabelUsage LabelUsage
		{
			//--------------------------------------------------------------------------
			get { return m_SDKLabelUsage; }
			//--------------------------------------------------------------------------
			set { m_SDKLabelUsage = value; }
			//--------------------------------------------------------------------------
		}

		/// <summary>
		/// Writes nothing and returns true.
		/// </summary>
		public bool WriteValue()
		{
			//--------------------------------------------------------------------------
			return true;
			//--------------------------------------------------------------------------
		}

		public bool UseValidity
		{
			//--------------------------------------------------------------------------
			get { return m_UseValidity; }
			//--------------------------------------------------------------------------
			set { m_UseValidity = value; }
			//--------------------------------------------------------------------------
		}

		public bool DiscardUnsavedChanges()
		{
			//--------------------------------------------------------------------------
			return false;
			//--------------------------------------------------------------------------
		}

		/// <summary>
		/// May return the CHANGED status forced by the linked control instead of the status the SDK
		/// last reported.
		/// </summary>
		public bool GetValue(ref object value)
		{
			//--------------------------------------------------------------------------
			value = m_Value;
			return true;
			//--------------------------------------------------------------------------
		}

		/// <summary>
		/// Accepts only an enumSDKObserverStatusType; any other value, including null, leaves the
		/// state as it was and returns false. It does not touch m_BaseCodeValue, so a later cleared
		/// change flag restores the SDK status, not this one.
		/// </summary>
		public bool SetValue(object value)
		{
			//--------------------------------------------------------------------------
			bool bRetVal = false;

			if( value is SDKTYPELIBLib.enumSDKObserverStatusType )
			{
				m_Value = (SDKTYPELIBLib.enumSDKObserverStatusType)value;
				SetStatus();
				bRetVal = true;
			}

			return bRetVal;
			//--------------------------------------------------------------------------
		}

		#endregion
		#region BaseVariableManager Interface
		void IBaseVariableManager.OnConnectionStatusChange(SDKTYPELIBLib.enumSDKConnectionState iStatus)
		{
			//--------------------------------------------------------------------------
		}

		/// <summary>
		/// Parent must already be set, because the variable writer and the container access type
		/// are both resolved from it.
		/// </summary>
		void IBaseVariableManager.InitializeControl(CWGenericSDKModule.IXPComponentManager componentmanager, IBaseDisplayManager displaymanager)
		{
			//--------------------------------------------------------------------------
			m_ComponentManager = componentmanager;
			m_DisplayManager = displaymanager;

			m_VariableWriter = BaseControl.GetVariableWriter( Parent );

			// if use setting => get from top parent (normally window)
			if( m_UsedSDKAccessType == SDKTYPELIBLib.enumSDKAccessType.CAR_NONE )
			{
				m_UsedSDKAccessType = BaseControl.GetContainerAccessType( Parent );
			}

			if( m_SDKVariable != "" )
			{
				int iId = 0;
			
				// event for state change
				iId = SDKComponentObserverDesc.GetNextId();
				// One observer with a fresh id covers both attributes; its callbacks arrive
				// through m_ObserverCallbackHelper.
				AddObserver( iId, new CWSingleObserver( m_UsedSDKAccessType, m_SDKVariable, 
					m_ObserverCallbackHelper, iId, 
					new SDKTYPELIBLib.enumSDKStdAttributeObserver[]{SDKTYPELIBLib.enumSDKStdAttributeObserver.OBSERVER_STATUS,
						SDKTYPELIBLib.enumSDKStdAttributeObserver.OBSERVER_VALIDITY }) );
			}
			//--------------------------------------------------------------------------
		}

		void IBaseVariableManager.Lock()
		{
			//--------------------------------------------------------------------------
			m_bLocked = true;
			// Enabled is recomputed from both the lock and the read-only flag, so unlocking leaves
			// a read-only control disabled.
			updateLockStatus();
			//--------------------------------------------------------------------------
		}

		void IBaseVariableManager.Unlock()
		{
			//--------------------------------------------------------------------------
			m_bLocked = false;
			updateLockStatus();
			//--------------------------------------------------------------------------
		}


		/// <summary>
		/// Signature matches DoOnUpdate so the call can be queued with BeginInvoke.
		/// </summary>
		private delegate void DoOnUpdateDelegate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue);
		private void DoOnUpdate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue)
		{
			//--------------------------------------------------------------------------
			switch( enObserver )
			{
				// A status update sets both the displayed value and the remembered SDK value
				// before redrawing the icon.
				case SDKTYPELIBLib.enumSDKStdAttributeObserver.OBSERVER_STATUS:
					m_Value = (SDKTYPELIBLib.enumSDKObserverStatusType)newValue;
				m_BaseCodeValue = m_Value;
					SetStatus();
					break;
				// Convert.ToBoolean maps 0 to hidden and any other number to visible.
				case SDKTYPELIBLib.enumSDKStdAttributeObserver.OBSERVER_VALIDITY:
					if( m_UseValidity )
					{
						this.Visible = Convert.ToBoolean(newValue);
					}
					break;
			}
			//--------------------------------------------------------------------------
		}


		/// <summary>
		/// Callbacks are dropped once the control is disposed; from another thread they are queued
		/// to the UI thread with BeginInvoke and run later, otherwise they run at once.
		/// </summary>
		private void OnObserverUpdate( int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue )
		{
			//--------------------------------------------------------------------------
			if( !IsDisposed )
			{
				if( InvokeRequired )
				{
					BeginInvoke( new DoOnUpdateDelegate(this.DoOnUpdate), new object[]{iVariable, enObserver, newValue} );
				}
				else
				{
					DoOnUpdate( iVariable, enObserver, newValue );
				}
			}
			//--------------------------------------------------------------------------
		}


		private delegate void DoOnLabelUpdateDelegate(int iVariable, CWGenericSDKModule.enumLabelModuleObserverType enObserver, object newValue);

		#endregion BaseVariableManager Interface

		#region member functions
		/// <summary>
		/// Records the id before registering, so Dispose removes it even though it is stored as a
		/// string.
		/// </summary>
		private void AddObserver(int id, IXPComponent comp)
		{
			string sId = Convert.ToString(id);

			// save id for destructor
			m_SdkIdList.Add(sId);

			// add component to SDK
			m_ComponentManager.AddComponent(sId, comp);
		}

		private void updateLockStatus()
		{
			if( m_bReadonly || m_bLocked )
			{
				this.Enabled = false;
			}
			else
			{
				this.Enabled = true;
			}
		}

		/// <summary>
		/// Only OBSERVER_STATUS_CHANGED maps to an image (index 1); every other status, including
		/// invalid, clears the picture.
		/// </summary>
		private void SetStatus()
		{
			Image img = null;
			switch(m_Value)
			{
				case SDKTYPELIBLib.enumSDKObserverStatusType.OBSERVER_STATUS_CHANGED:
					img = imglstStatusIcon.Images[1];
					break;
			}

			picState.Image = img;
		}

		/// <summary>
		/// The previous object is detached before the new one is attached, so at most one
		/// subscription exists; passing null only detaches.
		/// </summary>
		public void AddChangeBaseObject( IBaseVariable obj )
		{
			//--------------------------------------------------------------------------
			if( m_BaseChangeObject != null )
			{
				m_BaseChangeObject.OnChanged -= new DelegateOnChanged( OnBaseObjectChange );
			}
			m_BaseChangeObject = obj;
			if( m_BaseChangeObject != null )
			{
				m_BaseChangeObject.OnChanged += new DelegateOnChanged( OnBaseObjectChange );
			}
			//--------------------------------------------------------------------------
		}

		/// <summary>
		/// With SDK status S, the linked control reporting true shows CHANGED, and reporting false
		/// puts S back and shows its icon.
		/// </summary>
		private void OnBaseObjectChange(object source, bool changeflag )
		{
			//--------------------------------------------------------------------------
			if( changeflag  )
			{
				m_Value = SDKTYPELIBLib.enumSDKObserverStatusType.OBSERVER_STATUS_CHANGED;
			}
			else
			{
				m_Value = m_BaseCodeValue;
			}
			SetStatus();
			//--------------------------------------------------------------------------
		}
		#endregion
	}
}
