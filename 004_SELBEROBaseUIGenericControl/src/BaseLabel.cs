/*
 * Shows an SDK variable's value, unit or label as WinForms label text. InitializeControl registers
 * observers with the component manager according to LabelType, and their callbacks are marshalled
 * to the UI thread and dispatched in DoOnUpdate and DoOnUpdateLabelModule. Each value is kept raw
 * in m_ObjectValue and formatted by UpdateValue with LabelFormat. SetLabelValue then maps it
 * through the choice list, and SetText appends Supplement and can shorten the result. Lock and
 * readonly status change Enabled or Visible according to ReadonlyHandlingMode, and a to-be-written
 * status can recolour the text.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using CWGenericSDKModule;
using SDKTYPELIBLib;
using SELBERO.BaseUI.Classes;
using SELBERO.BaseUI.General;

namespace SELBERO.BaseUI.GenericControl
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class BaseLabel : System.Windows.Forms.Label, IBaseVariableManager, IBaseVariable, IBaseVariable2
		{
		private delegate void DoOnUpdateDelegate(int iVariable, enumSDKStdAttributeObserver enObserver, Object newValue);

		private System.ComponentModel.Container components = null;

		private string		m_SDKVariable					= "";
		private enumSDKAccessType		m_SDKAccessType			= enumSDKAccessType.SDKAccessRead;
		private enumSDKAccessType		m_UsedSDKAccessType		= enumSDKAccessType.SDKAccessRead;
		private EnumBaseLabelType m_SDKLabelType;
		private bool		m_bLocked						= false;

		private IXPComponentManager	m_ComponentManager			= null;
		private	IBaseDisplayManager	m_DisplayManager			= null;
		private bool		m_UseValidity					= true;
		private string		m_Supplement					= "";
		private string		m_Scope							= "GLOBAL";
		/// <summary>
		/// Display text after formatting and choice-list mapping, without the supplement.
		/// </summary>
		private string		m_Value							= "";
		private string		m_LabelFormat					= "";
		/// <summary>
		/// Raw last value from the SDK, kept so the text can be reformatted when LabelFormat
		/// changes; it starts as an empty string.
		/// </summary>
		private object		m_ObjectValue					= "";
		private string[]	m_ItemDataList					= null;
		private string[]	m_ItemLabelList					= null;
		private bool				m_OnlyLabelObserver				= false;
		
		private ArrayList					m_SdkIdList						= null;
		private ObserverCallbackHelper		m_ObserverCallbackHelper		= null;

		/// <summary>
		/// Foreground colour captured in the constructor and restored when the to-be-written
		/// highlight ends.
		/// </summary>
		private Color		m_DefForeColor					= Color.Empty;
		private	bool		m_ShowToBeWrittenState			= false;
		private bool		m_UseHandling					= false;
		/// <summary>
		/// Readonly mode leaves Enabled and Visible alone; only Disabled and Invisible act on lock
		/// changes.
		/// </summary>
		private enumReadonlyHandlingMode	m_ReadonlyHandlingMode	= enumReadonlyHandlingMode.Readonly;
		private bool		m_bReadonly						= false;
		private EnumEllipsisMode	m_EllipsisMode					= EnumEllipsisMode.None;

		#region Properties

		[DefaultValue(EnumBaseLabelType.Label)]
		public EnumBaseLabelType LabelType
		{
			get	        { return m_SDKLabelType; }
			set
			{  
				// Takes effect only at the next InitializeControl, the one place where observers
				// are chosen.
				m_SDKLabelType = value;
			}
		}

		[DefaultValue("")]
		public string Supplement
		{
			//note that we have added a new property !
			get    { return m_Supplement; }
			set
			{  
				m_Supplement = value;
				// Rebuilds the text at once so the new suffix shows without waiting for an SDK
				// update.
				SetText();
			}
		}

		[DefaultValue("GLOBAL")]
		public string Scope
		{
			get	    { return m_Scope; }
			set		{ m_Scope = value; }
		}


		[DefaultValue(false)]
		public bool OnlyLabelObserver
		{
			get	{ return m_OnlyLabelObserver; }
			set	{ m_OnlyLabelObserver = value; }
		}

		[DefaultValue(EnumEllipsisMode.None)]
		public EnumEllipsisMode EllipsisMode
		{
			get		{ return m_EllipsisMode; }
			set
			{
				if (m_EllipsisMode != value)
				{
					m_EllipsisMode = value;
					SetText();
				}
			}
		}
		#endregion

		private void UpdateValue()
		{
			string res = "";

			// LabelFormat applies only to non-string values. With format "0.00" and the double
			// 3.14159, the format string becomes "{0:0.00}" and the result is "3.14"; strings pass
			// through unchanged.
			if(m_LabelFormat != "" && m_ObjectValue.GetType() != typeof(String))
			{
				res = String.Format("{0:" + m_LabelFormat + "}", m_ObjectValue);
			}
			else
			{
				res = m_ObjectValue.ToString();
			}

			SetLabelValue(res);
		}

		/// <summary>
		/// Stores the id string for Dispose and registers the component under that same key.
		/// </summary>
		private void AddObserver( int id, IXPComponent comp)
		{
			string id_s;

			id_s = id.ToString();
			m_SdkIdList.Add(id_s);
			m_ComponentManager.AddComponent( id_s, comp);
		}


		private void SetText()
		{
			// Example: m_Value "12" and Supplement " mm" give "12 mm".
			string text = m_Value + m_Supplement;

			if (text != "" && m_EllipsisMode != EnumEllipsisMode.None)
			{
				string text2 = text;

				try
				{
					// The cast converts by underlying numeric value; if compaction throws, the
					// full text is kept.
					text = CToolFunctions.CompactText(text, this, (EllipsisFormat)m_EllipsisMode);
				}
				catch
				{
				}
				// The full text becomes the tooltip only when it was actually shortened; otherwise
				// an empty tooltip is set.
				if (text == text2)
				{
					text2 = "";
				}
				if (m_DisplayManager != null)
				{
					m_DisplayManager.SetTooltip(this, text2);
				}
			}

			this.Text = text;
		}
		

		private void SetLabelValue(string data)
		{
			// The choice-list lookup works by position; an unmatched value, or a list that has not
			// arrived, leaves data unchanged.
			if (m_SDKLabelType == EnumBaseLabelType.ValueEnum && m_ItemDataList != null)
			{
				for(int i = 0; i < m_ItemDataList.Length; ++ i)
				{
					if (m_ItemDataList[i] == data)
					{
						data = m_ItemLabelList[i];
						break;
					}
				}
			}

			m_Value = data;

			SetText();
		}


		private void UpdateLockStatus()
		{
			// A lock from the manager and readonly from the locking status have the same effect,
			// and both must be false before the control is re-enabled or shown. Invisible mode
			// shares Visible with the validity attribute, so whichever update comes last wins.
			if(m_bReadonly==true || m_bLocked == true)
			{
				switch (m_ReadonlyHandlingMode)
				{
					case enumReadonlyHandlingMode.Disabled:
						this.Enabled = false;
						break;
					case enumReadonlyHandlingMode.Invisible:
						this.Visible = false;
						break;
				}
			}
			else
			{
				switch (m_ReadonlyHandlingMode)
				{
					case enumReadonlyHandlingMode.Disabled:
						this.Enabled = true;
						break;
					case enumReadonlyHandlingMode.Invisible:
						this.Visible = true;
						break;
				}
			}
		}


		public BaseLabel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Captured at construction, before any to-be-written colour can be applied.
			m_DefForeColor = this.ForeColor;

			m_SdkIdList					= new ArrayList();
			m_ObserverCallbackHelper	= new ObserverCallbackHelper( new OnObserverUpdateDelegate(OnObserverUpdate),
				new OnLabelObserverUpdateDelegate(OnLabelObserverUpdate) );
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unregisters each observer id added through AddObserver, then disposes the
				// callback helper; references are cleared whether or not disposing is true.
				if (m_ComponentManager != null && m_SdkIdList != null)
				{	
					for (int i = 0; i < m_SdkIdList.Count; i++)
					{
						m_ComponentManager.RemoveComponent((string)(m_SdkIdList[i]));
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

			m_SdkIdList						= null;
			m_ItemDataList					= null;
			m_ItemLabelList					= null;
			m_ComponentManager				= null;
			m_DisplayManager				= null;
			m_ObserverCallbackHelper		= null;

			base.Dispose (disposing);
		}


		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.UseMnemonic = false;
			this.ResumeLayout(false);
		}

		#region IBaseVariableManager implementation

		#region Implementation iBaseVariableManager
		void IBaseVariableManager.OnConnectionStatusChange(enumSDKConnectionState iStatus)
		{
		}

		/// <summary>
		/// Reads LabelType, VariableName, Scope and OnlyLabelObserver once to choose observers, and
		/// registers nothing for an empty VariableName. An SDKAccessUndefined access type is
		/// replaced with the parent container's.
		/// </summary>
		void IBaseVariableManager.InitializeControl(IXPComponentManager componentmanager, IBaseDisplayManager displaymanager)
		{
			int nObserverId = 0;

			m_ComponentManager = componentmanager;
			m_DisplayManager = displaymanager;

			if( m_UsedSDKAccessType == enumSDKAccessType.SDKAccessUndefined)
			{
				m_UsedSDKAccessType = BaseControl.GetContainerAccessType(this.Parent);
			}

			if ( m_SDKVariable != "")
			{
				switch (m_SDKLabelType)
				{
					// Unit watches the supplement unit plus validity, locking and to-be-written
					// status. OnlyLabelObserver suppresses this observer entirely, which leaves a
					// Unit label with no observers.
					case ( EnumBaseLabelType.Unit):
						if (m_OnlyLabelObserver == false )
						{
							nObserverId  = SDKComponentObserverDesc.GetNextId();
							AddObserver(nObserverId,
								new CWSingleObserver( m_UsedSDKAccessType, 
								m_SDKVariable, 
								m_ObserverCallbackHelper,
								nObserverId,
								new enumSDKStdAttributeObserver[] 
								{ 
									enumSDKStdAttributeObserver.SDKStdAttObs_SuppUnit, 
									enumSDKStdAttributeObserver.SDKStdAttObs_Validity, 
									enumSDKStdAttributeObserver.SDKStdAttObs_LockingStatus, 
									enumSDKStdAttributeObserver.SDKStdAttObs_ValidityStatus
								}));
						}
						break;

					// Same status attributes as Unit, but with the value itself as the text
					// source.
					case ( EnumBaseLabelType.Value):
					case ( EnumBaseLabelType.ValueEnum):
						if (m_OnlyLabelObserver == false )
						{
							nObserverId  = SDKComponentObserverDesc.GetNextId();
							AddObserver(nObserverId,
								new CWSingleObserver( m_UsedSDKAccessType, 
								m_SDKVariable, 
								m_ObserverCallbackHelper,
								nObserverId,
								new enumSDKStdAttributeObserver[] 
								{ 
									enumSDKStdAttributeObserver.SDKStdAttObs_Value, 
									enumSDKStdAttributeObserver.SDKStdAttObs_LockingStatus, 
									enumSDKStdAttributeObserver.SDKStdAttObs_Validity, 
									enumSDKStdAttributeObserver.SDKStdAttObs_ValidityStatus
								}));
						}
						break;

					// Any other type reads its text from the label module, which is registered
					// even when OnlyLabelObserver is true; only the status observer is removed by
					// that flag.
					default:
						nObserverId  = SDKComponentObserverDesc.GetNextId();
						AddObserver(nObserverId,
							new CWLabelModuleObserver( m_UsedSDKAccessType, 
							m_Scope, 
							m_SDKVariable, 
							m_ObserverCallbackHelper,
							nObserverId,
							new enumLabelModuleObserverType[] 
								{ 
									enumLabelModuleObserverType.xpLabelModuleObserver_Label
								}));
						if (m_OnlyLabelObserver == false )
						{
							nObserverId = SDKComponentObserverDesc.GetNextId();
							AddObserver(nObserverId, 
								new CWSingleObserver( m_UsedSDKAccessType, 
														m_SDKVariable, 
														m_ObserverCallbackHelper,
														nObserverId,
														new enumSDKStdAttributeObserver[] 
														{ 								
															enumSDKStdAttributeObserver.SDKStdAttObs_Validity, 
															enumSDKStdAttributeObserver.SDKStdAttObs_LockingStatus, 
															enumSDKStdAttributeObserver.SDKStdAttObs_ValidityStatus		
														} ));
						}
						break;
				}

				// ValueEnum also needs the choice list, which is registered regardless of
				// OnlyLabelObserver.
				if (m_SDKLabelType == EnumBaseLabelType.ValueEnum)
				{
					nObserverId  = SDKComponentObserverDesc.GetNextId();
					AddObserver(nObserverId,
						new CWLabelModuleObserver(m_UsedSDKAccessType, 
						m_Scope, 
						m_SDKVariable, 
						m_ObserverCallbackHelper,
						nObserverId,
						new enumLabelModuleObserverType[]{
															 enumLabelModuleObserverType.xpLabelModuleObserver_LabelSpecificChoice
														 }));
				}
			}
		}

		/// <summary>
		/// Lock and Unlock only flip m_bLocked and reapply the handling mode.
		/// </summary>
		void IBaseVariableManager.Lock()
		{
			m_bLocked=true;
			UpdateLockStatus();
		}

		void IBaseVariableManager.Unlock()
		{
			m_bLocked=false;
			UpdateLockStatus();
		}
		#endregion

		private void DoOnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, Object newValue)
		{
			switch(enObserver)
			{
				// Label, unit and value updates all store the raw object and reformat it, so the
				// text reflects whichever of them arrived last.
				case enumSDKStdAttributeObserver.SDKStdAttObs_Label:
					m_ObjectValue = newValue;
					UpdateValue();
					break;
				
				case  enumSDKStdAttributeObserver.SDKStdAttObs_SuppUnit:
				case enumSDKStdAttributeObserver.SDKStdAttObs_Value:
					m_ObjectValue = newValue;
					UpdateValue();
					break;

				case enumSDKStdAttributeObserver.SDKStdAttObs_Validity:
					if(m_UseValidity==true)
					{
						this.Visible = Convert.ToBoolean(newValue);
					}
					break;

				case enumSDKStdAttributeObserver.SDKStdAttObs_LockingStatus:
					if(m_UseHandling==true)
					{
						// Only a locking status of 1 means readonly, and the attribute is ignored
						// entirely unless UseHandling is true, which is off by default here.
						if((int)newValue==1)
						{
							m_bReadonly = true;
							UpdateLockStatus();
						}
						else
						{
							m_bReadonly = false;
							UpdateLockStatus();
						}
					}
					break;

				case enumSDKStdAttributeObserver.SDKStdAttObs_ValidityStatus:
					// Recolouring happens only with ShowToBeWrittenState set. The status is cast
					// to enumSDKObserverStatusType, and any status other than to-be-written
					// restores m_DefForeColor.
					if(m_ShowToBeWrittenState==true)
					{
						if((enumSDKObserverStatusType)newValue == enumSDKObserverStatusType.SDKObserverStatus_ToBeWritten)
						{
							this.ForeColor = CConsts.CCOLOR_TOBEWRITTEN;
						}
						else
						{
							this.ForeColor = m_DefForeColor;
						}
					}

					break;

				default:
					break;
			}
		}


		/// <summary>
		/// Drops callbacks after disposal and marshals the rest to the UI thread with BeginInvoke.
		/// </summary>
		private void OnObserverUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, Object newValue)
		{
			if (this.IsDisposed == true)
				return;

			if (this.InvokeRequired == true)
			{
				this.BeginInvoke(new DoOnUpdateDelegate(DoOnUpdate), new object[] {iVariable, enObserver, newValue});
			}
			else
			{
				DoOnUpdate(iVariable, enObserver, newValue);
			}
		}


		private delegate void DoOnUpdateLabelModuleDelegate(int iVariable, enumLabelModuleObserverType enObserver, Object newValue);
		private void DoOnUpdateLabelModule( int iVariable, enumLabelModuleObserverType enObserver, Object newValue)
		{
			switch(enObserver)
			{
				case enumLabelModuleObserverType.xpLabelModuleObserver_Label:
					// Label-module labels take the same path as a Label attribute update.
					DoOnUpdate(iVariable, enumSDKStdAttributeObserver.SDKStdAttObs_Label, newValue);
					break;
			
				case enumLabelModuleObserverType.xpLabelModuleObserver_LabelSpecificChoice:
					// Choice list update
					string cSig = "|";
					int nItem;
					string strTemp;
					string strData;

					nItem = 0;
					strTemp = (String) newValue;


					while (strTemp != "")
					{
						nItem++;
						CToolFunctions.NextString(ref strTemp, cSig);
					}

					m_ItemLabelList = new string[nItem];
					m_ItemDataList = new string[nItem];

					nItem = 0;
					strTemp = (String) newValue;

					while (strTemp != "")
					{
						strData = CToolFunctions.NextString(ref strTemp, cSig);
						// What NextString returns before "=" is stored as the raw value; the rest
						// of strData is the label.
						m_ItemDataList[nItem] = CToolFunctions.NextString(ref strData, "=");
						m_ItemLabelList[nItem] = strData;
						nItem++;
					}

					// Reruns the lookup on the current text so a value already on screen picks up
					// its label from the new list.
					SetLabelValue(m_Value);
					break;
			}
		}


		private void OnLabelObserverUpdate(int iVariable, enumLabelModuleObserverType enObserver, Object newValue)
		{
			if (this.IsDisposed == true)
				return;

			if (this.InvokeRequired == true)
			{
				this.BeginInvoke(new DoOnUpdateLabelModuleDelegate(DoOnUpdateLabelModule), new object[]{iVariable, enObserver, newValue});
			}
			else
			{
				DoOnUpdateLabelModule(iVariable, enObserver, newValue);
			}
		}

		#endregion IBaseVariableManager implementation


		#region IBaseVariable implementation

		[DefaultValue(false)]
		public bool UseHandling
		{
			get		{ return m_UseHandling; }
			set		{ m_UseHandling = value; }
		}


		#region Implementation iBaseVariable
		[DefaultValue(enumHandling.ReadWrite)]
		enumHandling IBaseVariable.Handling
		{
			get { return enumHandling.ReadWrite; }
			set	{;}
		}
		#endregion

		event DelegateOnChanged IBaseVariable.OnChanged
		{
			add {;}
			remove {;}
		}

		public bool ValidateVariable()
		{
			return false;
		}


		[DefaultValue("")]
		public string VariableName
		{
			get { return m_SDKVariable;}
			set { m_SDKVariable = value;}
		}
	

		[DefaultValue(enumSDKAccessType.SDKAccessRead)]
		public enumSDKAccessType AccessType
		{
			get	{ return m_SDKAccessType; }
			set	{ m_SDKAccessType = value; m_UsedSDKAccessType = value;}
		}
	

		[DefaultValue(false)]
		public bool ShowToBeWrittenState
		{
			get	{ return m_ShowToBeWrittenState; }
			set	{ m_ShowToBeWrittenState = value;}
		}

		[DefaultValue(enumSDKLabelUsage.Text)]
		public enumSDKLabelUsage LabelUsage
		{
			get	{ return enumSDKLabelUsage.Text; }
			set	{;}
		}


		[DefaultValue(enumWriteValueMode.UseContainerSetting)]
		public enumWriteValueMode	WriteValueMode
		{
			get	{ return enumWriteValueMode.AutoWrite; }
			set	{;}
		}

		public bool WriteValue()
		{
			return true;
		}

		[DefaultValue(true)]
		public bool UseValidity
		{
			get	{ return m_UseValidity; }
			set	{ m_UseValidity = value;}
		}

		public bool DiscardUnsavedChanges()
		{
			return false;
		}


		/// <summary>
		/// Returns the displayed text without the supplement, not the raw SDK object.
		/// </summary>
		public bool GetValue(ref object value)
		{
			value = m_Value;
			return true;
		}

		public bool SetValue(object value)
		{
			// Goes through SetLabelValue, so the choice list applies but LabelFormat does not, and
			// m_ObjectValue is left unchanged.
			SetLabelValue(value.ToString());
			return true;
		}

		#endregion

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// A width change alters how much text fits, so compaction is redone.
			if (m_EllipsisMode != EnumEllipsisMode.None)
			{
				SetText();
			}
		}

		[DefaultValue(enumReadonlyHandlingMode.Readonly)]
		public enumReadonlyHandlingMode ReadonlyHandlingMode
		{
			get	{ return m_ReadonlyHandlingMode; }
			set	
			{ 
				// Reapplied at once; switching to Readonly leaves Enabled and Visible in whatever
				// state the previous mode set.
				m_ReadonlyHandlingMode = value; 
				UpdateLockStatus();
			}

		}

		[DefaultValue("")]
		public string LabelFormat
		{
			get { return m_LabelFormat; }
			set 
			{
				// Reformats m_ObjectValue only when the format actually changes.
				if(m_LabelFormat != value)
				{
					m_LabelFormat = value;
					UpdateValue();
				}
			}
		}
	}
}
