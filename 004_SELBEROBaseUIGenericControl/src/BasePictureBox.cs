using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using SELBERO.BaseUI.Classes;

using SDKTYPELIBLib;
using enSDKAccessType = SDKTYPELIBLib.enumSDKAccessType;
using CWGenericSDKModule;
using CWSingleObserver = CWGenericSDKModule.CWSingleObserver;

namespace SELBERO.BaseUI.GenericControl
{
	/// <summary>
	/// BasePictureBox supporting the link to SDK Variables
	/// </summary>
	[ComVisible(false)]
    public class BasePictureBox : System.Windows.Forms.PictureBox, IBaseVariableManager, IBaseVariable
	{
		#region private variables
		private System.ComponentModel.Container components;
		private enumSDKLabelUsage m_SDKLabelUsage;
		private IXPComponentManager m_ComponentManager;
		private IBaseDisplayManager m_DisplayManager;
		private IBaseVariableWriter m_VariableWriter;

		private string m_SDKVariable = "";
		private enSDKAccessType m_SDKAccessType = enSDKAccessType.ACCESS_VALUE;
		private enSDKAccessType m_UsedSDKAccessType =  enSDKAccessType.ACCESS_VALUE;
		private bool m_bReadonly = false;
		private bool m_bLocked = false;
		private bool m_UseValidity = true;

		private ArrayList m_SdkIdList;
		private ObserverCallbackHelper m_ObserverCallbackHelper;

		private string m_BitmapFilename = "";
		#endregion

		#region Constructor/Destructor
		public BasePictureBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//init list recording all assigned sdkids
			m_SdkIdList = new ArrayList();
			// The helper receives observer callbacks for this control; it is disposed in Dispose
			// after the observers are removed from the component manager.
			m_ObserverCallbackHelper = new ObserverCallbackHelper(new OnObserverUpdateDelegate(this.OnObserverUpdate));


		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				//clean up observers
				if (m_ComponentManager != null && m_SdkIdList != null)
					for (int i = 0; i < m_SdkIdList.Count; i++){
						// Every id registered through AddObserver is removed here, so the
						// component manager stops calling back into a control that is going away.
						m_ComponentManager.RemoveComponent((string)m_SdkIdList[i]);
					}

				//free dispose of callback helper
				if(m_ObserverCallbackHelper != null)
					m_ObserverCallbackHelper.Dispose();

				if(components != null)
					components.Dispose();
			}
			//free stuff
			m_SdkIdList = null;			
			m_ObserverCallbackHelper = null;
			m_VariableWriter = null;
			m_ComponentManager = null;
			m_DisplayManager = null;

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
		}
		#endregion

		#region IBaseVariableManager implementation
		void IBaseVariableManager.OnConnectionStatusChange(enumSDKConnectionState iStatus)
		{
		}

		void IBaseVariableManager.InitializeControl(CWGenericSDKModule.IXPComponentManager componentmanager, IBaseDisplayManager displaymanager)
		{
			m_ComponentManager = componentmanager;
			m_DisplayManager = displaymanager;

			// Parent must already be set when this runs, because both the writer and the container
			// access type are looked up from it.
			m_VariableWriter = BaseControl.GetVariableWriter(this.Parent);
			// ACCESS_SDK means the container decides the access type; the resolved value
			// overwrites m_UsedSDKAccessType, while AccessType still returns the configured one.
			if (m_UsedSDKAccessType == enSDKAccessType.ACCESS_SDK)
				m_UsedSDKAccessType = BaseControl.GetContainerAccessType(this.Parent);

			//add observers
			if (m_SDKVariable != "")
			{
				int iID = 0;
				// Each observer takes a fresh id, which is also the key it is registered under and
				// later removed by.
				iID = SDKComponentObserverDesc.GetNextId();
				//observe value (bitmap file name) and validity
				AddObserver(iID, new CWSingleObserver(m_UsedSDKAccessType, m_SDKVariable, m_ObserverCallbackHelper, iID,
					new enumSDKStdAttributeObserver[] {enumSDKStdAttributeObserver.STDATTR_VALUE,enumSDKStdAttributeObserver.STDATTR_VALIDITY}));
			}
		}

		void IBaseVariableManager.Lock()
		{
			m_bLocked = true;
			this.updateLockStatus();
		}

		void IBaseVariableManager.Unlock()
		{
			m_bLocked = false;
			this.updateLockStatus();
		}
		#endregion

		#region Message handling
		private delegate void DoOnUpdateDelegate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue);
		private delegate void DoOnLabelUpdateDelegate(int iVariable, CWGenericSDKModule.enumLabelModuleObserverType enObserver, object newValue);


		private void DoOnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			switch (enObserver) 
			{
				case enumSDKStdAttributeObserver.STDATTR_VALUE:
					// A null value would throw here, because ToString is called on it.
					//check file name
					this.SetBitmap(newValue.ToString());
					break;
				case enumSDKStdAttributeObserver.STDATTR_VALIDITY:
					// With UseValidity off, the validity attribute is ignored and the visibility
					// set at design time is kept.
					if(m_UseValidity)
						this.Visible = Convert.ToBoolean(newValue);

					break;
			}
		}
		private void OnObserverUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object
			newValue)
		{
			// Don't process the callback if the control has been disposed.

			if (!IsDisposed)
			{
				if (this.InvokeRequired)
				{
					// Observer callbacks can arrive off the UI thread; BeginInvoke queues the
					// update without blocking the caller, and the control can be disposed before
					// the update runs.
					this.BeginInvoke(new DoOnUpdateDelegate(this.DoOnUpdate), new object[]{iVariable, enObserver, newValue});
				}
				else
				{
					DoOnUpdate(iVariable,enObserver,newValue);
				}
			}
		}
		#endregion

		#region interface implementation IBaseVariable
		/// <summary> Interface Property (not implemented) </summary>
		[DefaultValue(true)]
		bool IBaseVariable.UseHandling
		{
			set 
			{ 
			}

			get 
			{ 
				return true;
			}
		}


		/// <summary> Interface Property (not implemented)	</summary>
		[DefaultValue(enumHandling.ReadWrite)]
		enumHandling IBaseVariable.Handling
		{
			set 
			{ 
			}

			get 
			{ 
				return enumHandling.ReadWrite;
			}
		}

		/// <summary>
		/// Interface event (not implemented)
		/// </summary>
		event DelegateOnChanged IBaseVariable.OnChanged
		{
			add  {}
			remove {} 
		}	


		/// <summary>
		/// Validate the current displayed value and write the value to the
		/// delegate if valid. Goes into invalid state of this delegate fails.
		/// </summary>
		/// <returns>true on success</returns>
		public bool ValidateVariable()
		{
			return false;
		}
		#endregion


		#region public interface


		/// <summary>
		/// Name of variable linked to this control
		/// </summary>
		public string VariableName
		{
			set { m_SDKVariable = value;}
			get { return m_SDKVariable;}
		}


		/// <summary>
		/// How this control should access the variable
		/// </summary>
		public enumSDKAccessType AccessType
		{
			set { m_SDKAccessType = value; m_UsedSDKAccessType = value;}
			get { return m_SDKAccessType;}
		}

		/// <summary>
		/// How this control should write the variable
		/// </summary>
		[DefaultValue(enumWriteValueMode.UseContainerSetting)]
		public enumWriteValueMode WriteValueMode
		{
			set {}
			get { return enumWriteValueMode.UseContainerSetting;}
		}

		/// <summary>
		/// Display the changed state of value in form.
		/// </summary>
		[DefaultValue(false)]
		public bool ShowToBeWrittenState
		{
			set {}
			get { return false;}
		}


		/// <summary>
		/// How the control displays the label from the variable if provided
		/// </summary>
		public enumSDKLabelUsage LabelUsage
		{
			set { m_SDKLabelUsage = value;}
			get { return m_SDKLabelUsage;}
		}


		/// <summary>
		/// Write the current value to the linked variable
		/// </summary>
		/// <returns>true if the value was written</returns>
		public bool WriteValue()
		{
			return true;
		}


		/// <summary>
		/// Decides whether the control evaluates the validity SDK
		/// variable. The control will be
		/// </summary>
		public bool UseValidity
		{
			set{m_UseValidity = value;}
			get{return m_UseValidity;}
		}


		/// <summary>
		/// Discard all current changes, return to last saved value.
		/// </summary>
		/// <returns>true on success</returns>
		public bool DiscardUnsavedChanges()
		{
			return false;
		}

		/// <summary>
		/// Just implemented due to SDK requirements.
		/// No real usage.
		/// </summary>
		/// <param name="value">Bitmap Name</param>
		/// <returns></returns>
		public bool GetValue(ref object value)
		{
			// Returns the last requested file name, even when that file could not be loaded.
			value = m_BitmapFilename;
			
			return true;
		}


		/// <summary>
		/// Just implemented due to SDK requirements.
		/// No real usage.
		/// </summary>
		/// <param name="value">Bitmap Name</param>
		/// <returns></returns>
		public bool SetValue(object value)
		{
			bool bRes = false;
			if (value is string) 
			{
				bRes = this.SetBitmap((string)value);
			}
			return bRes;
		}
		#endregion


		/// <summary>
		/// Asigns observer component to SDKComponentManager,
		/// makes IDs available for release at shutdown.
		/// </summary>
		/// <param name="id">observer id</param>
		/// <param name="comp">observer component</param>
		private void AddObserver(int id, IXPComponent comp){
			string strID = id.ToString();
			m_SdkIdList.Add(strID);
			m_ComponentManager.AddComponent(strID, comp);
		}



		/// <summary>
		/// Readonly and locked both disable the control; it is enabled again only when neither flag
		/// is set.
		/// </summary>
		private void updateLockStatus(){
			//readonly has higher priority
			if (m_bReadonly || m_bLocked)
				this.Enabled = false;
			else
				this.Enabled = true;
		}


		/// <summary>
		/// Checks that filename leads to a valid bitmap,
		/// in positive case assignes the bitmap to picturebox's image.
		/// </summary>
		/// <param name="filename"></param>
		private bool SetBitmap(string filename)
		{
			bool bOk = false;
			// Repeating the current name returns true and does no file access, even if the earlier
			// load of that name failed.
			if (filename != m_BitmapFilename)
			{
				// The name is stored before the load is attempted, so a later retry of the same
				// missing or broken file is skipped until a different name comes in.
				m_BitmapFilename = filename;
				if (System.IO.File.Exists(filename))
				{
					try
					{
						// Loading errors are swallowed; the previous image stays displayed and the
						// method returns false.
						// The bitmap that was displayed before is replaced here but is not
						// disposed.
						this.Image = new Bitmap(filename);
						bOk = true;
					}
					catch (Exception)
					{
					}
				}
			}
			else
				bOk = true;

			return bOk;
		}

	}
}
