/*
 * Binds a WinForms group box caption to an SDK variable. InitializeControl registers observers
 * with the component manager, each keyed by an id kept in m_SdkIdList so that Dispose can remove
 * it. The observers report back through ObserverCallbackHelper into OnObserverUpdate and
 * OnLabelObserverUpdate, which move the work onto the UI thread. The Do* handlers then store the
 * value, the readonly-variable label or the choice list in fields, and UpdateLockStatus decides
 * which text becomes the caption. Observers are chosen only inside InitializeControl, so the
 * design-time properties must be set before it runs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using CWGenericSDKModule;
using SDKTYPELIBLib;
using SELBERO.BaseUI.Classes;
using SELBERO.BaseUI.General;

namespace SELBERO.BaseUI.GenericControl
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class BaseGroupBox : System.Windows.Forms.GroupBox, IBaseVariableManager, IBaseVariable
	{
		/// <summary>
		/// Signature used with BeginInvoke to replay an observer update on the UI thread.
		/// </summary>
		private delegate void DoOnUpdateDelegate(int iVariable, enumSDKStdAttributeObserver enObserver, Object newValue);

		private string		m_SDKVariable					= "";
		private int			m_SDKVariableId					= -1;
		/// <summary>
		/// Stays -1 until InitializeControl registers a readonly-variable observer;
		/// DoOnUpdateLabelModule compares incoming ids against it.
		/// </summary>
		private int			m_SDKVariableReadOnlyId			= -1;
		private	bool		m_bReadonly						= false;
		private bool		m_bLocked						= false;
		private string		m_SDKVariableReadonly			= "";
		private enumSDKAccessType		m_SDKAccessType			= enumSDKAccessType.SDKAccessRead;
		/// <summary>
		/// Access type actually passed to the observers; AccessType sets it together with
		/// m_SDKAccessType, and InitializeControl replaces SDKAccessUndefined with the parent
		/// container's type.
		/// </summary>
		private enumSDKAccessType		m_UsedSDKAccessType		= enumSDKAccessType.SDKAccessRead;
		private EnumBaseLabelType m_SDKLabelType				= EnumBaseLabelType.Value;
		/// <summary>
		/// m_Value is the main variable's text after choice-list mapping; m_ValueReadOnly is the
		/// readonly variable's label, which is shown instead while readonly or locked.
		/// </summary>
		private string			m_Value							= "";
		private string			m_ValueReadOnly					= "";
		private string			m_Scope							= "GLOBAL";

		private IXPComponentManager					m_ComponentManager				= null;
		private	IBaseDisplayManager					m_DisplayManager				= null;
		private bool				m_UseValidity					= true;
		private bool				m_UseHandling					= true;
		/// <summary>
		/// Parallel arrays filled from a choice-list update: entry i of m_ItemDataList is a raw
		/// value, and entry i of m_ItemLabelList is the text shown for it.
		/// </summary>
		private string[]			m_ItemDataList					= null;
		private string[]			m_ItemLabelList					= null;
		private bool				m_OnlyLabelObserver				= false;
		/// <summary>
		/// String forms of every observer id handed to the component manager, removed again in
		/// Dispose.
		/// </summary>
		private ArrayList					m_SdkIdList						= null;
		private ObserverCallbackHelper		m_ObserverCallbackHelper		= null;


		public BaseGroupBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_SdkIdList					= new ArrayList();
			m_ObserverCallbackHelper	= new ObserverCallbackHelper( new OnObserverUpdateDelegate(OnObserverUpdate),
				new  OnLabelObserverUpdateDelegate(OnLabelObserverUpdate) );
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unregisters each observer added through AddObserver, then disposes the callback
				// helper.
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

			// References are cleared whether or not disposing is true.
			m_SdkIdList						= null;
			m_ObserverCallbackHelper		= null;
			m_ItemDataList					= null;
			m_ItemLabelList					= null;
			m_ComponentManager				= null;
			m_DisplayManager				= null;

			base.Dispose (disposing);
		}
		
		#region Component Designer generated code
		
		//Required by the Windows Form Designer
		private System.ComponentModel.Container components = null;
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components		= new System.ComponentModel.Container();
		}

		#endregion
		
		#region Properties

		[DefaultValue("")]
		public string VariableNameReadOnly
		{
			get { return m_SDKVariableReadonly;}
			set { m_SDKVariableReadonly = value;}
		}
	

		public  EnumBaseLabelType LabelType
		{
			get { return m_SDKLabelType;}
			set { m_SDKLabelType = value;}
		}
	

		[DefaultValue("GLOBAL")]
		public string Scope
		{
			get	{ return m_Scope; }
			set	{ m_Scope = value; }
		}


		[DefaultValue(false)]
		public bool OnlyLabelObserver
		{
			get	{ return m_OnlyLabelObserver; }
			set	{ m_OnlyLabelObserver = value; }
		}
		#endregion

		/// <summary>
		/// Records the id as a string and registers the component under that same string key, which
		/// Dispose later uses to remove it.
		/// </summary>
		private void AddObserver( int id, IXPComponent comp)
		{
			string id_s;

			id_s = id.ToString();
			m_SdkIdList.Add(id_s);
			m_ComponentManager.AddComponent( id_s, comp);
		}		


		#region IBaseVariableManager implementation

		private void UpdateLockStatus()
		{
			// The readonly text is used only when handling is on, a readonly variable name is set
			// and the type is Value; otherwise the caption is m_Value. Example: m_Value "Run",
			// m_ValueReadOnly "Run (locked)" and locking status 1 give the caption "Run (locked)".
			if(m_UseHandling==true && m_SDKVariableReadonly!="" && m_SDKLabelType==EnumBaseLabelType.Value)
			{
				if(m_bReadonly==true || m_bLocked==true)
				{
					this.Text = m_ValueReadOnly;
				}
				else
				{
					this.Text = m_Value;
				}
			}
			else
			{
				this.Text = m_Value;
			}

		}

		#region Implementation iBaseVariableManager
		void IBaseVariableManager.OnConnectionStatusChange(enumSDKConnectionState iStatus)
		{
 		}


		/// <summary>
		/// Reads VariableName, LabelType, OnlyLabelObserver, Scope and VariableNameReadOnly once
		/// and creates the matching observers; nothing is registered when VariableName is empty.
		/// </summary>
		void IBaseVariableManager.InitializeControl(IXPComponentManager componentmanager, IBaseDisplayManager displaymanager)
		{
			bool bSupported = true;

			m_ComponentManager = componentmanager;
			m_DisplayManager = displaymanager;

			// The inherited type comes from the parent container via
			// BaseControl.GetContainerAccessType.
			if( m_UsedSDKAccessType == enumSDKAccessType.SDKAccessUndefined)
			{
				m_UsedSDKAccessType = BaseControl.GetContainerAccessType(this.Parent);
			}

			if ( m_SDKVariable != "")
			{

				enumSDKStdAttributeObserver enObserver;

				// Picks the attribute that carries the caption text: the supplement unit for Unit,
				// and the value for Value and ValueEnum. Any other type gets no text attribute, so
				// its observer watches only validity and locking status.
				switch (m_SDKLabelType)
				{
					case ( EnumBaseLabelType.Unit):
						enObserver = enumSDKStdAttributeObserver.SDKStdAttObs_SuppUnit;
						break;

					case ( EnumBaseLabelType.Value):
					case ( EnumBaseLabelType.ValueEnum):
						enObserver = enumSDKStdAttributeObserver.SDKStdAttObs_Value;
						break;

					default:
						enObserver = enumSDKStdAttributeObserver.SDKStdAttObs_Label;
						bSupported = false;
						break;
				}

				// An id is drawn even when OnlyLabelObserver is true; in that case it goes unused.
				int observerId  = SDKComponentObserverDesc.GetNextId();
				if(m_OnlyLabelObserver==false)
				{
					if(bSupported==true)
					{
						AddObserver(observerId,
							new CWSingleObserver( m_UsedSDKAccessType, 
							m_SDKVariable, 
							m_ObserverCallbackHelper,
							observerId,
							new enumSDKStdAttributeObserver[] 
							{ 
								enObserver, 
								enumSDKStdAttributeObserver.SDKStdAttObs_Validity, 
								enumSDKStdAttributeObserver.SDKStdAttObs_LockingStatus
							} ));
					}
					else
					{
						AddObserver(observerId,
							new CWSingleObserver( m_UsedSDKAccessType, 
							m_SDKVariable, 
							m_ObserverCallbackHelper,
							observerId,
							new enumSDKStdAttributeObserver[] 
							{ 
								enumSDKStdAttributeObserver.SDKStdAttObs_Validity, 
								enumSDKStdAttributeObserver.SDKStdAttObs_LockingStatus	
							} ) );
					}
				}

				// Label-module observers are created only for Value and ValueEnum; a Unit group
				// box relies on the single observer above alone.
				if (m_SDKLabelType == EnumBaseLabelType.ValueEnum || m_SDKLabelType == EnumBaseLabelType.Value)
				{
					m_SDKVariableId = SDKComponentObserverDesc.GetNextId();
					// ValueEnum asks for the label and the choice list, and skips both when
					// OnlyLabelObserver is true. Value always gets a label observer whose updates
					// also write m_Value, so the caption shows whichever of value and label
					// arrived last.
					if (m_SDKLabelType == EnumBaseLabelType.ValueEnum)
					{
						if(m_OnlyLabelObserver==false)
						{
							AddObserver(m_SDKVariableId,
								new CWLabelModuleObserver( m_UsedSDKAccessType, 
								m_Scope, m_SDKVariable, 
								m_ObserverCallbackHelper,
								m_SDKVariableId,
								new enumLabelModuleObserverType[] 
								{ 
									enumLabelModuleObserverType.xpLabelModuleObserver_Label,
									enumLabelModuleObserverType.xpLabelModuleObserver_LabelSpecificChoice
								}
								) );
						}
					}
					else
					{
						AddObserver(m_SDKVariableId,
							new CWLabelModuleObserver( m_UsedSDKAccessType, 
							m_Scope, 
							m_SDKVariable, 
							m_ObserverCallbackHelper,
							m_SDKVariableId,
							new enumLabelModuleObserverType[]  
								{ 
									enumLabelModuleObserverType.xpLabelModuleObserver_Label				
								}) );

						// The readonly variable gets its own id so that its label updates can be
						// told apart in DoOnUpdateLabelModule.
						if (m_SDKVariableReadonly != "")
						{
							m_SDKVariableReadOnlyId = SDKComponentObserverDesc.GetNextId();
							AddObserver(m_SDKVariableReadOnlyId,
								new CWLabelModuleObserver( m_UsedSDKAccessType, 
								m_Scope, m_SDKVariableReadonly, 
								m_ObserverCallbackHelper,
								m_SDKVariableReadOnlyId,
								new enumLabelModuleObserverType[] 
								{
									enumLabelModuleObserverType.xpLabelModuleObserver_Label	
								}) );
						}

					}
				}



			}
		}

		void IBaseVariableManager.Lock()
		{
		}


		void IBaseVariableManager.Unlock()
		{
		}
		#endregion



		private void DoOnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, Object newValue)
		{
			string Value = "";

			switch(enObserver)
			{
				case enumSDKStdAttributeObserver.SDKStdAttObs_Value:
				case enumSDKStdAttributeObserver.SDKStdAttObs_SuppUnit:
				case enumSDKStdAttributeObserver.SDKStdAttObs_Label:
					Value = newValue.ToString();

					// ValueEnum maps the raw value to its label by position. A value with no
					// match, or any value before a choice list has arrived, is shown unchanged.
					// Example: data {"0","1"} with labels {"Off","On"} turns "1" into "On".
					if (m_SDKLabelType == EnumBaseLabelType.ValueEnum && m_ItemDataList != null)
					{
						for(int i = 0; i < m_ItemDataList.Length; ++ i)
						{
							if (m_ItemDataList[i] == Value)
							{
								Value = m_ItemLabelList[i];
								break;
							}
						}
					}

					m_Value = Value;	
					UpdateLockStatus();

					break;

				case enumSDKStdAttributeObserver.SDKStdAttObs_Validity:
					if(m_UseValidity==true)
					{
						// Validity toggles visibility directly through Convert.ToBoolean of the
						// received value.
						this.Visible = Convert.ToBoolean(newValue);
					}
					break;

				case enumSDKStdAttributeObserver.SDKStdAttObs_LockingStatus:
					if(m_UseHandling==true)
					{
						// The locking status is cast to int, and only 1 counts as readonly; every
						// other value clears the flag.
						if((int)newValue==1)
						{
							m_bReadonly=true;
							UpdateLockStatus();
						}
						else
						{
							m_bReadonly = false;
							UpdateLockStatus();
						}
					}
					break;

				default:
					break;
			}
		}


		/// <summary>
		/// Drops callbacks once the control is disposed and otherwise queues them with BeginInvoke
		/// when they arrive off the UI thread, so the caption is touched only on the UI thread.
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
					// Labels of the readonly variable are stored separately; all other labels are
					// handled as a Label attribute update of the main variable.
					if (iVariable == m_SDKVariableReadOnlyId)
					{
						m_ValueReadOnly = newValue.ToString();
						UpdateLockStatus();
					}
					else
					{
						DoOnUpdate(iVariable, enumSDKStdAttributeObserver.SDKStdAttObs_Label, newValue);
					}
					break;
			
				// The choice list is a "|"-separated string whose entries are split at "=" into a
				// raw value and a display label.
				case enumLabelModuleObserverType.xpLabelModuleObserver_LabelSpecificChoice:
					// Choice list update
					string cSig = "|";
					int nItem;
					string strTemp;
					string strData;

					nItem = 0;
					// The first pass only counts entries so both arrays can be sized; the second
					// pass walks the same string again to fill them.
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
						// The part NextString returns before "=" becomes the raw value; what
						// remains in strData becomes the label.
						m_ItemDataList[nItem] = CToolFunctions.NextString(ref strData, "=");
						m_ItemLabelList[nItem] = strData;
						nItem++;
					}
					// The current caption is not remapped here; the new list applies from the next
					// value update.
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

		[DefaultValue(true)]
		public bool UseHandling
		{
			get	{ return m_UseHandling; }
			set	{ m_UseHandling = value; }
		}


		#region Implementation iBaseVariable

		/// <summary>
		/// Handling is fixed at ReadWrite, and assignments are ignored.
		/// </summary>
		[DefaultValue(enumHandling.ReadWrite)]
		enumHandling IBaseVariable.Handling
		{
			get	{ return enumHandling.ReadWrite; }
			set	{  }
		}


		/// <summary>
		/// Handlers added here are discarded, so subscribers are never called.
		/// </summary>
		event DelegateOnChanged IBaseVariable.OnChanged
		{
			add { ; }
			remove { ; }
		}

		#endregion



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
			// Observers receive m_UsedSDKAccessType only inside InitializeControl, so a change
			// made afterwards does not reach observers that already exist.
			set	{ m_SDKAccessType = value; m_UsedSDKAccessType = value;}
		}
	

		[DefaultValue(true)]
		public bool ShowToBeWrittenState
		{
			get	{ return true; }
			set	{;}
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
		/// GetValue and SetValue both return false without reading or changing anything.
		/// </summary>
		public bool GetValue(ref Object value)
		{
			return false;
		}

		public bool SetValue(Object value)
		{
			return false;
		}

		#endregion		
	}
}
