using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using SELBERO.BaseUI.Classes;
using SELBERO.BaseUI.General;

using SDKTYPELIBLib;
using enSDKAccessType = SDKTYPELIBLib.enumSDKAccessType;
using System.Collections;
using CWGenericSDKModule;
using CWSingleObserver = CWGenericSDKModule.CWSingleObserver;

namespace SELBERO.BaseUI.GenericControl
{
	
	/// <summary>
	/// Radio button supporting the link to SDK Variables.
	/// </summary>
	[ComVisible(false)]
	public class BaseRadioButton : System.Windows.Forms.RadioButton, IBaseVariableManager, IBaseVariable
	{
		#region private variables
		//interface specific variables--------------------

		//string name of SDK variable linked to this control
		private System.ComponentModel.Container components;
		private string m_SDKVariable = "";

		//how to access SDK var
		private enSDKAccessType m_SDKAccessType = enSDKAccessType.ACCESS_VALUE;

		//access type used to access SDK-SDKVARIAVBLE overwritten by container access type
		private enSDKAccessType m_UsedSDKAccessType =  enSDKAccessType.ACCESS_VALUE;

		//how the label text should be used
		private enumSDKLabelUsage m_SDKLabelUsage;
		private EnumBaseLabelType m_SDKLabelType;

		private IXPComponentManager m_ComponentManager = null;
		private IBaseDisplayManager m_DisplayManager  = null;
		private IBaseVariableWriter m_VariableWriter  = null;
		private bool m_Changed = false;
		private bool m_ChangeBlocked = false;
		private int[] m_ItemDataList;
		private string[] m_ItemLabelList;
		private System.Drawing.Color m_DefForeColor;

		private enumWriteValueMode m_WriteValueMode = enumWriteValueMode.UseContainerSetting;
		private bool m_ShowToBeWrittenState = true;

		private bool m_bReadonly = false;
		private bool m_bLocked = false;
		private int m_CheckValue;

		private string m_Scope = "GLOBAL";
		private bool m_UseValidity = true;
		private bool m_UseHandling = true;

		private bool m_Value;

		private ArrayList m_SdkIdList;

		private ObserverCallbackHelper m_ObserverCallbackHelper;

		#endregion


		#region Constructor/Destructor

		public BaseRadioButton()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//save the initial forecolor to able to restore from tobewritten state
			m_DefForeColor = this.ForeColor;

			//init list recording all assigned sdkids
			m_SdkIdList = new ArrayList();
			m_ObserverCallbackHelper = new ObserverCallbackHelper(new OnObserverUpdateDelegate(this.OnObserverUpdate), new OnLabelObserverUpdateDelegate(this.OnLabelObserverUpdate));
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing ){
				//rather than dispose we allow refresh when written
				if (this.m_VariableWriter != null && ControlWriteValueMode == enumWriteValueMode.AutoWrite)
					this.WriteValue();

				//clean up observers
				if (m_ComponentManager != null && m_SdkIdList != null)
					for (int i = 0; i < m_SdkIdList.Count; i++){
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
			m_ItemDataList = null;
			m_ItemLabelList = null;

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
			bool bAdd = true;
			m_ComponentManager = componentmanager;
			m_DisplayManager = displaymanager;

			// Parent must already be set here, because the writer and the container access type
			// come from it.
			m_VariableWriter = BaseControl.GetVariableWriter(this.Parent);
			if (m_UsedSDKAccessType == enSDKAccessType.ACCESS_SDK)
				m_UsedSDKAccessType = BaseControl.GetContainerAccessType(this.Parent);

			//add observers
			if (m_SDKVariable != "")
			{
				int iID = 0;
				// This is the fallback value; it is only used when bAdd is true, and then the
				// switch has always replaced it.
				enumSDKStdAttributeObserver enLabel = enumSDKStdAttributeObserver.STDATTR_HANDLING; //safety

				switch (m_SDKLabelType)
				{
					case EnumBaseLabelType.Value:
					case EnumBaseLabelType.ValueEnum:
						enLabel = enumSDKStdAttributeObserver.STDATTR_VALUE;
						break;
					case EnumBaseLabelType.Unit:
						enLabel = enumSDKStdAttributeObserver.STDATTR_UNIT_STRING;
						break;
					// Label and other label types get no extra standard attribute; their text
					// comes from the label module observer added below.
					default:
						bAdd = false;
						break;
				}

				iID = SDKComponentObserverDesc.GetNextId();
				if (bAdd){
					//include in callbacks, needs to be update to get selected entry from enum
					AddObserver(iID, new CWSingleObserver(m_UsedSDKAccessType, m_SDKVariable, m_ObserverCallbackHelper, iID, 
						new enumSDKStdAttributeObserver[]{enLabel,enumSDKStdAttributeObserver.STDATTR_VALIDITY,enumSDKStdAttributeObserver.STDATTR_VALUE,enumSDKStdAttributeObserver.STDATTR_HANDLING,enumSDKStdAttributeObserver.STDATTR_OBSERVERSTATUS}));
				}
				else
				{
					AddObserver(iID, new CWSingleObserver(m_UsedSDKAccessType, m_SDKVariable, m_ObserverCallbackHelper, iID, 
						new enumSDKStdAttributeObserver[]{enumSDKStdAttributeObserver.STDATTR_VALIDITY,enumSDKStdAttributeObserver.STDATTR_VALUE,enumSDKStdAttributeObserver.STDATTR_HANDLING,enumSDKStdAttributeObserver.STDATTR_OBSERVERSTATUS}));
				}

				// A second observer with its own id is added for ValueEnum and Label; both ids go
				// into m_SdkIdList so Dispose removes them.
				if (m_SDKLabelType == EnumBaseLabelType.ValueEnum || m_SDKLabelType == EnumBaseLabelType.Label)
				{
					iID = SDKComponentObserverDesc.GetNextId();
					// observer for labelmodule
					if (m_SDKLabelType == EnumBaseLabelType.ValueEnum)//value enum used
						AddObserver(iID, new CWLabelModuleObserver(m_UsedSDKAccessType, m_Scope,m_SDKVariable, m_ObserverCallbackHelper, iID,
							new enumLabelModuleObserverType[]{CWGenericSDKModule.enumLabelModuleObserverType.LABELMODULE_TYPE_VALUELABELS}));
					else//label
						AddObserver(iID, new CWLabelModuleObserver(m_UsedSDKAccessType, m_Scope,m_SDKVariable, m_ObserverCallbackHelper, iID,
							new enumLabelModuleObserverType[]{CWGenericSDKModule.enumLabelModuleObserverType.LABELMODULE_TYPE_LABEL}));
				}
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
		private delegate void DoOnUpdateLabelModuleDelegate(int iVariable, enumLabelModuleObserverType enObserver, object newValue);


		private void DoOnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			switch (enObserver) 
			{
				case enumSDKStdAttributeObserver.STDATTR_UNIT_STRING:
					this.Text = newValue.ToString();
					break;
				case enumSDKStdAttributeObserver.STDATTR_VALUE:
					// Blocking stops OnCheckedChanged from treating an update from the device as a
					// user edit and marking the control changed.
					m_ChangeBlocked = true;
					this.Checked = (Convert.ToInt32(newValue) == m_CheckValue);
					m_ChangeBlocked = false;
					this.Font = new Font(this.Font, FontStyle.Regular);
					// m_Value holds the last value from the device; DiscardUnsavedChanges and
					// OnCheckedChanged compare against it.
					m_Value = this.Checked;
					break;
				case enumSDKStdAttributeObserver.STDATTR_HANDLING:
					if (m_UseHandling)
					{
						// Only SDKHANDLING_READONLY makes the control read-only; every other
						// handling value makes it writable again.
						if (((int)newValue) == (int)enumSDKHandling.SDKHANDLING_READONLY)
						{
							this.m_bReadonly = true;
							this.updateLockStatus();
						}
						else
						{
							this.m_bReadonly = false;
							this.updateLockStatus();
						}
					}
					break;
				case enumSDKStdAttributeObserver.STDATTR_VALIDITY:
					if(m_UseValidity)
						this.Visible = Convert.ToBoolean(newValue);

					break;
				case enumSDKStdAttributeObserver.STDATTR_OBSERVERSTATUS:
					// When ShowToBeWrittenState is off, status updates leave the fore colour
					// unchanged.
					if (m_ShowToBeWrittenState)
					{
						if ((enumSDKObserverStatusType)newValue == enumSDKObserverStatusType.SDKCSTATUS_TOBEWRITTEN)
							this.ForeColor = CConsts.CCOLOR_TOBEWRITTEN;
						else
							this.ForeColor = m_DefForeColor;
					}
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
					this.BeginInvoke(new DoOnUpdateDelegate(this.DoOnUpdate), new object[]{iVariable, enObserver, newValue});
				}
				else
				{
					DoOnUpdate(iVariable,enObserver,newValue);
				}
			}
		}

		private void DoOnUpdateLabelModule(int iVariable, enumLabelModuleObserverType enObserver, object newValue)
		{
			switch (enObserver) 
			{
				case enumLabelModuleObserverType.LABELMODULE_TYPE_LABEL:
					switch (this.m_SDKLabelUsage)
					{
						case enumSDKLabelUsage.Text:
							this.Text = newValue.ToString();
							break;
						case enumSDKLabelUsage.Tooltip:
							if (m_DisplayManager != null)
								this.m_DisplayManager.SetTooltip(this, newValue.ToString());
							break;
						case enumSDKLabelUsage.TextAndTooltip:
							this.Text = newValue.ToString();
							if (m_DisplayManager != null)
								this.m_DisplayManager.SetTooltip(this, newValue.ToString());
							break;
					}
					break;
				case enumLabelModuleObserverType.LABELMODULE_TYPE_VALUELABELS:
				{
					//count no of entries
					int iCounter = 0;
					string strEntries = (string)newValue;
					string strLabel;
					// First pass only counts the "|"-separated entries so the arrays can be sized,
					// for example "0=Off|1=On" gives 2.
					while (strEntries != "")
					{
						iCounter++;
						CToolFunctions.NextString(ref strEntries,"|");
					}
					m_ItemLabelList = new string[iCounter];
					m_ItemDataList = new int[iCounter];
					iCounter = 0;
					//get value labels from SDK->values may not overwrite any value that exists from config
					strEntries = (string)newValue;
					while (strEntries != "")
					{
						strLabel = CToolFunctions.NextString(ref strEntries, "|");
						// Text before "=" becomes the numeric value and the rest is the label, so
						// "1=On" gives 1 and "On".
						m_ItemDataList[iCounter] = CToolFunctions.ToInt(CToolFunctions.NextString(ref strLabel, "="));
						m_ItemLabelList[iCounter] = strLabel;
						iCounter++;
					}
					//now find current entry in list
					for (int i = 0; i < this.m_ItemDataList.Length; ++i)
					{
						// Only the first entry whose value equals CheckValue sets the text or
						// tooltip; if none matches, they stay unchanged.
						if (this.m_ItemDataList[i] == this.m_CheckValue)
						{
							switch (this.m_SDKLabelUsage)
							{
								case enumSDKLabelUsage.Text:
									this.Text = m_ItemLabelList[i];
									break;
								case enumSDKLabelUsage.Tooltip:
									if (m_DisplayManager != null)
										this.m_DisplayManager.SetTooltip(this, m_ItemLabelList[i]);
									break;
								case enumSDKLabelUsage.TextAndTooltip:
									this.Text = m_ItemLabelList[i];
									if (m_DisplayManager != null)
										this.m_DisplayManager.SetTooltip(this, m_ItemLabelList[i]);
									break;
							}
							break;
						}
					}
				}
					break;
			}
		
		}


		private void OnLabelObserverUpdate(int iVariable, enumLabelModuleObserverType enObserver, object
			newValue)
		{
			// Don't process the callback if the control has been disposed.

			if (!IsDisposed)
			{
				if (this.InvokeRequired)
				{
					// Label updates are marshalled to the UI thread the same way as attribute
					// updates.
					this.BeginInvoke(new DoOnUpdateLabelModuleDelegate(this.DoOnUpdateLabelModule), new object[]{iVariable, enObserver, newValue});
				}
				else
				{
					DoOnUpdateLabelModule(iVariable,enObserver,newValue);
				}
			}
		}
		#endregion


		#region interface implementation IBaseVariable

		/// <summary>
		/// To use handling through the basecontrol interface
		/// </summary>
		[DefaultValue(true)]
		public bool UseHandling
		{
			set 
			{ 
				m_UseHandling = value;
			}

			get 
			{ 
				return m_UseHandling;
			}
		}


		/// <summary>
		/// Interface Property
		/// </summary>
		[DefaultValue(enumHandling.ReadWrite)]
		public enumHandling Handling
		{
			set 
			{
				// Any handling other than ReadOnly clears the read-only flag.
				if (value == enumHandling.ReadOnly)
					m_bReadonly = true;
				else
					m_bReadonly = false;

				this.updateLockStatus();
			}

			get 
			{ 
				if (m_bReadonly)
					return enumHandling.ReadOnly;
				else
					return enumHandling.ReadWrite;
			}
		}
		/// <summary>
		/// Raised when the changed state of the control toggles.
		/// </summary>
		public event DelegateOnChanged OnChanged;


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
		[DefaultValue("")]
		public string VariableName
		{
			set { m_SDKVariable = value;}
			get { return m_SDKVariable;}
		}


		/// <summary>
		/// How this control should access the variable
		/// </summary>
		[DefaultValue(enSDKAccessType.ACCESS_VALUE)]
		public enumSDKAccessType AccessType
		{
			set { m_SDKAccessType = value; m_UsedSDKAccessType = value;}
			get { return m_SDKAccessType;}
		}

		/// <summary>
		/// Display the changed state of value in form.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowToBeWrittenState
		{
			set
			{
				m_ShowToBeWrittenState = value;
			}
			get 
			{
				return m_ShowToBeWrittenState;
			}
		}


		/// <summary>
		/// How the control displays the label from the variable if provided
		/// </summary>
		[DefaultValue(enumSDKLabelUsage.Text)]
		public enumSDKLabelUsage LabelUsage
		{
			set { m_SDKLabelUsage = value;}
			get { return m_SDKLabelUsage;}
		}


		/// <summary>
		/// Setting which determines whether the actual display value 
		/// is written automatically
		/// </summary>
		[DefaultValue(enumWriteValueMode.UseContainerSetting)]
		public enumWriteValueMode WriteValueMode
		{
			set{ m_WriteValueMode = value;}
			get{ return m_WriteValueMode;}
		}


		/// <summary>
		/// Write the current value to the linked variable
		/// </summary>
		/// <returns>true if the value was written</returns>
		public bool WriteValue()
		{
			bool bReturn = false;

			// With no pending change this returns true and writes nothing. A value is written only
			// when the button is checked, because an unchecked option has no value of its own to
			// write.
			if (m_Changed && this.m_VariableWriter != null)
			{
				this.Font = new Font(this.Font, FontStyle.Regular);
				if (this.Checked)
				{
					// The write uses the menu name from m_DisplayManager, which must be set before
					// anything can be written.
					bReturn = this.m_VariableWriter.WriteVariable(m_UsedSDKAccessType, this.m_DisplayManager.WriteMenuName, m_SDKVariable, m_CheckValue);
				}
				// The changed state is cleared even when the write returns false.
				this.SetChanged(false,true);
			}
			else
			{
				bReturn = true;
			}

			return bReturn;
		}


		/// <summary>
		/// Decides whether the control evaluates the validity SDK
		/// variable. The control will be
		/// </summary>
		[DefaultValue(true)]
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
			bool bReturn = false;
			// In AutoWrite mode changes have already been written, so there is nothing to discard
			// and the method returns false.
			if (ControlWriteValueMode != enumWriteValueMode.AutoWrite)
			{
				// The previous state is restored only when the device value was checked; an
				// unchecked button is left as the user set it.
				if (m_Value)
				{
					this.m_ChangeBlocked = true;
					this.Checked = m_Value;
					this.m_ChangeBlocked = false;
				}
				this.Font = new Font(this.Font, FontStyle.Regular);
				if (this.m_Changed)
					this.SetChanged(false,true);

				bReturn = true;
			}
			return bReturn;
		}


		/// <summary>
		/// Return the entry corresponding to the checkvalue if checked
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool GetValue(ref object value)
		{
			bool bReturn = false;

			// An unchecked option has no value to report, so false is returned and value is left
			// untouched.
			if (this.Checked)
			{
				value = m_CheckValue;
				bReturn = true;
			}
			return bReturn;
		}


		/// <summary>
		/// Just implemented due to SDK requirements.
		/// No real usage.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool SetValue(object value)
		{
			return false;
		}
		#endregion


		#region public properties

		/// <summary>
		/// Value which checks the checkbox if the entry selected matches
		/// </summary>
		[DefaultValue(0)]
		public int CheckValue
		{
			get
			{
				return m_CheckValue;
			}
			set
			{
				this.m_CheckValue = value;
			}
		}


		/// <summary>
		/// Controls which label from the SDK should be used for labelling
		/// the radiobuttons: Unit label, enum entry current value or both
		/// </summary>
		[DefaultValue(EnumBaseLabelType.Label)]
		public EnumBaseLabelType LabelType
		{
			get
			{
				return this.m_SDKLabelType;
			}
			set
			{
				this.m_SDKLabelType = value;
			}
		}

		#endregion

		#region protected method overloads

		/// <summary>
		/// Toggle the change mode for this checkbox
		/// </summary>
		/// <param name="e"></param>
		protected override void OnCheckedChanged(EventArgs e)
		{
			// Programmatic changes made while m_ChangeBlocked is set bypass the changed-state
			// logic but still raise the base event.
			if (!m_ChangeBlocked)
			{

				if (!m_Changed)
				{
					if (this.Checked)
					{
						// Checking the button marks it changed and shows it in bold; in AutoWrite
						// mode it is written straight away.
						this.SetChanged(true,true);
						this.Font = new Font(this.Font, FontStyle.Bold);
						if (ControlWriteValueMode == enumWriteValueMode.AutoWrite)
							this.WriteValue();
					}
					else
					{
						this.SetChanged(false,false);
						this.Font = new Font(this.Font, FontStyle.Regular);
					}
				}
				else //already changed then we want to restore old value, since the only case when
				//onchecked is called is when value changed by clicking, we also set this back
				{
					// When the button is back at the device value, the pending change is
					// discarded; otherwise only the bold font is cleared.
					if (m_Value == this.Checked)
						this.DiscardUnsavedChanges();
					else
						this.Font = new Font(this.Font, FontStyle.Regular);
				}
			}
			base.OnCheckedChanged (e);
		}


		/// <summary>
		/// We need to override this to keep the background transparent
		/// even though the checkbox is showing hte color tobewritten
		/// </summary>
		/// <param name="e"></param>
		protected override void OnParentBackColorChanged(EventArgs e)
		{
			base.OnParentBackColorChanged (e);
			// The parent's back colour is copied so the button blends in with its container.
			if (this.Parent != null)
				this.BackColor = this.Parent.BackColor;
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
		/// Change status of control to changed or unchanged and,
		/// with doevents==true notify owner and writer.
		/// </summary>
		/// <param name="changed"></param>
		/// <param name="doevents"></param>
		private void SetChanged(bool changed, bool doevents){
			// Events are raised only when the state really toggles, so repeated calls with the
			// same value notify nobody.
			if(m_Changed != changed){
				m_Changed = changed;
				if(doevents){
					//notify owner that value changed
					if (this.OnChanged != null)
						OnChanged(this, m_Changed);

					//notify VariableWriter for saveall and discard
					if (this.m_VariableWriter != null)
						this.m_VariableWriter.OnChanged(this,m_Changed);
				}
			}
		}


		/// <summary>
		/// Returns the correct setting for the WriteValueMode: In case it's 
		/// Default, we'll try to get the correct setting from the parent's DisplayManager
		/// </summary>
		private enumWriteValueMode ControlWriteValueMode
		{
			get
			{
				enumWriteValueMode Mode = this.m_WriteValueMode;
				if (this.m_WriteValueMode == enumWriteValueMode.UseContainerSetting)
				{
					// Without a display manager the mode defaults to AutoWrite.
					if (this.m_DisplayManager != null)
						Mode = this.m_DisplayManager.DefaultWriteValueMode;
					else
						Mode = enumWriteValueMode.AutoWrite;
				}
				return Mode;
			}
		}
		private void updateLockStatus(){
			//readonly has higher priority
			if (m_bReadonly || m_bLocked)
				this.Enabled = false;
			else
				this.Enabled = true;
		}
	}
}
