/*
 * Tab control bound to an SDK integer variable: the variable's value selects the tab, a tab picked
 * by the user is written back, and tab captions come from a label-module text. InitializeControl
 * registers a value observer for validity, value, read-only and status, and a label observer for
 * name and text, recording both ids for removal in Dispose. SDK callbacks are moved onto the UI
 * thread with BeginInvoke before DoOnUpdate or DoOnUpdateLabelModule runs. m_ChangeBlocked stops a
 * selection made for the SDK from being written straight back, and the fixed AutoWrite mode makes
 * every user selection a write. Read-only state and the manager's lock together decide Enabled.
 */
namespace SELBERO.BaseUI.GenericControl
{
	using System;
	using System.Collections;
	using CWGenericSDKModule;
	using SELBERO.BaseUI.Classes;
	using SELBERO.BaseUI.General;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Summary description for BaseTabControl.
	/// </summary>
	[ComVisible(false)]
	public class BaseTabControl : System.Windows.Forms.TabControl, IBaseVariable, IBaseVariableManager
	{
		#region member variables
		/// <summary>
		/// Container created by InitializeComponent and disposed in Dispose.
		/// </summary>
		private System.ComponentModel.Container components;

		private string			m_SDKVariable = "";
		private SDKTYPELIBLib.enumSDKAccessType m_SDKAccessType = SDKTYPELIBLib.enumSDKAccessType.CAR;
		private SDKTYPELIBLib.enumSDKAccessType m_UsedSDKAccessType = SDKTYPELIBLib.enumSDKAccessType.CAR;
		private enumSDKLabelUsage m_SDKLabelUsage;
		/// <summary>
		/// Scope passed to the label module observer.
		/// </summary>
		private string m_Scope = "GLOBAL";

		// attributes for control or data
		private CWGenericSDKModule.IXPComponentManager m_ComponentManager;
		private IBaseDisplayManager m_DisplayManager;
		/// <summary>
		/// Looked up from the parent in InitializeControl; without it WriteValue returns false.
		/// </summary>
		private IBaseVariableWriter m_VariableWriter;

		/// <summary>
		/// When true, the SDK validity attribute drives the Visible property.
		/// </summary>
		private bool m_UseValidity = true;
		/// <summary>
		/// When true, the SDK read-only attribute is applied.
		/// </summary>
		private bool m_UseHandling = true;

		/// <summary>
		/// Changed flag; SetChanged raises events only when it flips.
		/// </summary>
		private bool m_Changed;
		/// <summary>
		/// True only while an SDK value is being applied, so OnSelectedIndexChanged does not write
		/// that value back.
		/// </summary>
		private bool m_ChangeBlocked;

		/// <summary>
		/// Numeric keys parsed from the label text, at the same positions as m_ItemLabelList.
		/// </summary>
		private int[] m_ItemDataList;
		/// <summary>
		/// Captions parsed from the label text; entry i goes to tab page i.
		/// </summary>
		private string[] m_ItemLabelList;

		/// <summary>
		/// Fore color taken at construction.
		/// </summary>
		private Color m_DefForeColor;

		/// <summary>
		/// Set by the SDK read-only attribute or the Handling property; with m_bLocked it decides
		/// Enabled.
		/// </summary>
		private bool m_bReadonly;
		private bool m_bLocked;

		/// <summary>
		/// Selected tab index last set from the SDK or by the user; WriteValue writes it and
		/// GetValue returns it.
		/// </summary>
		private int m_Value;

		/// <summary>
		/// String ids of the registered observers, kept so Dispose can remove each one.
		/// </summary>
		private ArrayList m_SdkIdList;
		private ObserverCallbackHelper m_ObserverCallbackHelper;
		#endregion


		#region construction
		public BaseTabControl()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

			m_DefForeColor = this.ForeColor;
			m_SdkIdList = new ArrayList();
			// Both callbacks are passed because this control registers a label observer as well as
			// a value observer.
			m_ObserverCallbackHelper = new ObserverCallbackHelper( new OnObserverUpdateDelegate( this.OnObserverUpdate ), new OnLabelObserverUpdateDelegate( this.OnLabelObserverUpdate ) );
		}
		#endregion

		#region destruction
		/// <summary>
		/// clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// write value if auto write
				if( (m_VariableWriter != null) && (ControlWriteValueMode == enumWriteValueMode.AutoWrite) )
				{
					// ControlWriteValueMode is fixed at AutoWrite, so if a writer is connected the
					// current index is written once more before disconnecting.
					WriteValue();
				}

				// disconnect from sdk
				if( m_ComponentManager != null )
				{
					if( m_SdkIdList != null )
					{
						for( int i=0; i < m_SdkIdList.Count; i++ )
						{
							// Removal uses the same string ids AddObserver registered.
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
			}
			// clean up member variables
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
				// CAR_NONE means the access type is taken from the container.
				m_UsedSDKAccessType = BaseControl.GetContainerAccessType( Parent );
			}

			// With an empty variable name no observers are registered and the control works as a
			// plain tab control.
			if( m_SDKVariable != "" )
			{
				int iId = 0;
			
				// event for index change
				iId = SDKComponentObserverDesc.GetNextId();
				// The value observer carries the selected index and the validity, read-only and
				// status attributes.
				AddObserver( iId, new CWSingleObserver( m_UsedSDKAccessType, m_SDKVariable, 
					m_ObserverCallbackHelper, iId, 
					new SDKTYPELIBLib.enumSDKStdAttributeObserver[]{SDKTYPELIBLib.enumSDKStdAttributeObserver.OBSERVER_VALIDITY,
						SDKTYPELIBLib.enumSDKStdAttributeObserver.OBSERVER_VALUE,
						SDKTYPELIBLib.enumSDKStdAttributeObserver.OBSERVER_READONLY,
						SDKTYPELIBLib.enumSDKStdAttributeObserver.OBSERVER_STATUS}) );

				// event for labels
				iId = SDKComponentObserverDesc.GetNextId();
				// The label observer uses the same variable and access type plus m_Scope, and
				// reports name and text changes.
				AddObserver( iId, new CWLabelModuleObserver( m_UsedSDKAccessType, m_Scope, m_SDKVariable,
					m_ObserverCallbackHelper, iId,
					new CWGenericSDKModule.enumLabelModuleObserverType[]{CWGenericSDKModule.enumLabelModuleObserverType.CAR_LABELOBSERVER_NAME,
						CWGenericSDKModule.enumLabelModuleObserverType.CAR_LABELOBSERVER_TEXT }));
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


		private delegate void DoOnUpdateDelegate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue);
		private void DoOnUpdate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue)
		{
			//--------------------------------------------------------------------------
			int iIndex = 0;
			switch( enObserver )
			{
				case SDKTYPELIBLib.enumSDKStdAttributeObserver.OBSERVER_DISPLAY:
					this.Text = newValue.ToString();
					break;
				case SDKTYPELIBLib.enumSDKStdAttributeObserver.OBSERVER_VALUE:
					// Setting SelectedIndex raises OnSelectedIndexChanged, which skips its write
					// while the block is set. An index outside the tabs, such as 5 with three
					// tabs, leaves the selection and m_Value unchanged.
					m_ChangeBlocked = true;
					iIndex = Convert.ToInt32(newValue);
					if((iIndex>=0) && (iIndex < this.TabCount))
					{
						SelectedIndex = iIndex;
						m_Value = iIndex;
					}
					m_ChangeBlocked = false;
					break;
				case SDKTYPELIBLib.enumSDKStdAttributeObserver.OBSERVER_READONLY:
					if( m_UseHandling )
					{
						// Only an integer 1 makes the control read-only; any other integer makes
						// it editable.
						if( (int)newValue == 1 )
						{
							m_bReadonly = true;
							updateLockStatus();
						}
						else
						{
							m_bReadonly = false;
							updateLockStatus();
						}
					}
					break;
				case SDKTYPELIBLib.enumSDKStdAttributeObserver.OBSERVER_VALIDITY:
					if( m_UseValidity )
					{
						// Convert.ToBoolean maps 0 to hidden and any other number to visible.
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

		private delegate void DoOnUpdateLabelModuleDelegate(int iVariable, CWGenericSDKModule.enumLabelModuleObserverType enObserver, object newValue);
		private void DoOnUpdateLabelModule(int iVariable, CWGenericSDKModule.enumLabelModuleObserverType enObserver, object newValue)
		{
			//--------------------------------------------------------------------------
			switch( enObserver )
			{
				case CWGenericSDKModule.enumLabelModuleObserverType.CAR_LABELOBSERVER_NAME:
					// A label name change is forwarded to DoOnUpdate as the standard name
					// attribute.
					this.DoOnUpdate( iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver.OBSERVER_NAME, newValue );
					break;

				case CWGenericSDKModule.enumLabelModuleObserverType.CAR_LABELOBSERVER_TEXT:
					{
						int index = 0;
						string item;
						// The text holds "|"-separated entries of the form key=label. A first pass
						// only counts entries so both arrays can be sized, then the text is read
						// again to fill them; for example "0=Main|1=Details" gives keys 0 and 1
						// and labels "Main" and "Details".
						string data = (string)newValue;
					
						// get number of entries
						while( data != "" )
						{
							index++;
							CToolFunctions.NextString( ref data, "|" );
						}

						// allocate new arrays
						m_ItemLabelList = new string[index];
						m_ItemDataList = new int[index];

						// fill in data
						index = 0;
						data = (string)newValue;
					
						while( data != "" )
						{
							item = CToolFunctions.NextString( ref data, "|" );
							// The part before "=" becomes the integer key and what is left of the
							// item is kept as the caption.
							m_ItemDataList[index] = CToolFunctions.ToInt(CToolFunctions.NextString( ref item, "=" ) );
							m_ItemLabelList[index] = item;
							index++;

						}

						// Captions are applied only up to TabCount; extra entries stay in the
						// arrays, and tabs beyond the list keep their current text.
						for( int i=0;i < m_ItemDataList.Length;i++)
						{
							if( i>=this.TabCount )
								break;

							this.TabPages[i].Text = m_ItemLabelList[i];
						}
					}
					break;
			}
			//--------------------------------------------------------------------------
		}

		/// <summary>
		/// Same thread handling as OnObserverUpdate, for label callbacks.
		/// </summary>
		private void OnLabelObserverUpdate( int iVariable, CWGenericSDKModule.enumLabelModuleObserverType enObserver, object newValue )
		{
			//--------------------------------------------------------------------------
			if( !IsDisposed )
			{
				if( InvokeRequired )
				{
					BeginInvoke( new DoOnUpdateLabelModuleDelegate(this.DoOnUpdateLabelModule), new object[]{iVariable, enObserver, newValue} );
				}
				else
				{
					DoOnUpdateLabelModule( iVariable, enObserver, newValue );
				}
			}
			//--------------------------------------------------------------------------
		}	
	
		#endregion

		#region BaseVariable


		#region properties
		[ DefaultValue(true) ]
		public bool UseHandling 
		{
			//--------------------------------------------------------------------------
			get { return m_UseHandling; }
			//--------------------------------------------------------------------------
			set 
			{
				//--------------------------------------------------------------------------
				m_UseHandling = value;
				//--------------------------------------------------------------------------
			}
		}

		/// <summary>
		/// Reads back m_Bitreadonly state as ReadOnly or ReadWrite; setting it updates Enabled at
		/// once, and a later SDK read-only update can override it.
		/// </summary>
		[ DefaultValue(enumHandling.ReadWrite) ]
		public enumHandling Handling
		{
			//--------------------------------------------------------------------------
			get 
			{ 
				if( !m_bReadonly )
				{
					return enumHandling.ReadWrite;
				}
				return enumHandling.ReadOnly;
			}
			//--------------------------------------------------------------------------
			set 
			{ 
				//--------------------------------------------------------------------------
				if( value == enumHandling.ReadOnly )
				{
					m_bReadonly = true;
				}
				else
				{
					m_bReadonly = false;
				}
				updateLockStatus();

			} 
			//--------------------------------------------------------------------------
		}
	
		#endregion properties

		/// <summary>
		/// Raised from SetChanged when the changed flag flips and events are requested.
		/// </summary>
		public event DelegateOnChanged OnChanged;

		// here the implementation of the BaseVariable

		public bool ValidateVariable()
		{
			// Returns false without any check.
			return false;
		}

		[ DefaultValue("") ]
		public string VariableName
		{
			//--------------------------------------------------------------------------
			get { return m_SDKVariable; }
			//--------------------------------------------------------------------------
			set { m_SDKVariable = value; }
			//--------------------------------------------------------------------------
		}

		/// <summary>
		/// Setting this also resets the used access type, so it must be set before
		/// InitializeControl to affect the observers.
		/// </summary>
		[ DefaultValue(SDKTYPELIBLib.enumSDKAccessType.CAR) ]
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

		/// <summary>
		/// Fixed at false; the setter ignores its value.
		/// </summary>
		[ DefaultValue(false) ]
		public bool ShowToBeWrittenState
		{
			//--------------------------------------------------------------------------
			get { return false; }
			//--------------------------------------------------------------------------
			set {}
			//--------------------------------------------------------------------------
		}

		[ DefaultValue(enumSDKLabelUsage.Text) ]
		public enumSDKLabelUsage LabelUsage
		{
			//--------------------------------------------------------------------------
			get { return m_SDKLabelUsage; }
			//--------------------------------------------------------------------------
			set { m_SDKLabelUsage = value; }
			//--------------------------------------------------------------------------
		}

		/// <summary>
		/// Fixed at AutoWrite; the setter ignores its value.
		/// </summary>
		[ DefaultValue(enumWriteValueMode.AutoWrite) ]
		public enumWriteValueMode WriteValueMode
		{
			//--------------------------------------------------------------------------
			get { return enumWriteValueMode.AutoWrite; }
			//--------------------------------------------------------------------------
			set 
			{
			}
			//--------------------------------------------------------------------------
		}

		/// <summary>
		/// Without a variable writer this returns false; otherwise it passes the used access type,
		/// the display manager's write menu name, the variable name and the current index, and
		/// returns the writer's result.
		/// </summary>
		public bool WriteValue()
		{
			//--------------------------------------------------------------------------
			bool bRetVal = false;

			if( m_VariableWriter != null )
			{
				bRetVal = m_VariableWriter.WriteVariable( m_UsedSDKAccessType, m_DisplayManager.WriteMenuName, m_SDKVariable, m_Value );
			}

			return bRetVal;
			//--------------------------------------------------------------------------
		}

		[ DefaultValue(true) ]
		public bool UseValidity
		{
			//--------------------------------------------------------------------------
			get { return m_UseValidity; }
			//--------------------------------------------------------------------------
			set { m_UseValidity = value; }
			//--------------------------------------------------------------------------
		}

		/// <summary>
		/// Returns true without doing anything.
		/// </summary>
		public bool DiscardUnsavedChanges()
		{
			//--------------------------------------------------------------------------
			return true;
			//--------------------------------------------------------------------------
		}

		public bool GetValue(ref object value)
		{
			//--------------------------------------------------------------------------
			value = m_Value;
			return true;
			//--------------------------------------------------------------------------
		}

		/// <summary>
		/// Rejects every value, so the tab is selected only by the SDK value observer or by the
		/// user.
		/// </summary>
		public bool SetValue(object value)
		{
			//--------------------------------------------------------------------------
			return false;
			//--------------------------------------------------------------------------
		}
		#endregion
		
		#region trigger event
		/// <summary>
		/// A selection made by the user stores the index and writes it at once; a selection made by
		/// DoOnUpdate is skipped because m_ChangeBlocked is set. The base handler runs in both
		/// cases.
		/// </summary>
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			//--------------------------------------------------------------------------
			if( !m_ChangeBlocked )
			{
				m_Value = SelectedIndex;
				WriteValue();
			}
			base.OnSelectedIndexChanged(e);
			//--------------------------------------------------------------------------
		}

		/// <summary>
		/// Keeps the background the same as the parent's whenever the parent's color changes.
		/// </summary>
		protected override void OnParentBackColorChanged(EventArgs e)
		{
			//--------------------------------------------------------------------------
			base.OnParentBackColorChanged (e);
			if( this.Parent!=null )
			{
				this.BackColor = this.Parent.BackColor;
			}
			//--------------------------------------------------------------------------
		}
		#endregion
	
		#region modifier functions
		/// <summary>
		/// Records the id before registering, so Dispose can remove it by the same string.
		/// </summary>
		private void AddObserver(int id, IXPComponent comp)
		{
			//--------------------------------------------------------------------------
			string sId = Convert.ToString(id);

			// save id for destructor
			m_SdkIdList.Add(sId);

			// add component to SDK
			m_ComponentManager.AddComponent(sId, comp);
			//--------------------------------------------------------------------------
		}

		/// <summary>
		/// Nothing happens when the flag is unchanged; with doevents false the flag updates
		/// silently, otherwise both the OnChanged subscribers and the variable writer are told.
		/// </summary>
		private void SetChanged(bool changed, bool doevents) 
		{
			//--------------------------------------------------------------------------
			if (m_Changed != changed) 
			{
				m_Changed = changed;
				if (doevents) 
				{
					if( this.OnChanged != null )
						this.OnChanged(this, m_Changed);
					if( m_VariableWriter != null )
						m_VariableWriter.OnChanged(this, m_Changed);
				}
			}
			//--------------------------------------------------------------------------
		}

		#endregion
		#region access functions
		/// <summary>
		/// Fixed at AutoWrite, which is why user selections and Dispose both write the value.
		/// </summary>
		private enumWriteValueMode ControlWriteValueMode 
		{
			//--------------------------------------------------------------------------
			get
			{ 
				// NOTE: there is fixed AutoWrite for TabControl
				return enumWriteValueMode.AutoWrite;
			}
			//--------------------------------------------------------------------------
		}
		#endregion 

		#region member functions
		/// <summary>
		/// Either the read-only flag or the lock disables the control; only with both cleared is it
		/// enabled.
		/// </summary>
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
		#endregion

		/// <summary>
		/// Fixed at ValueEnum; the setter ignores its value.
		/// </summary>
		[ DefaultValue(EnumBaseLabelType.ValueEnum) ]
		public EnumBaseLabelType LabelType
		{
			//--------------------------------------------------------------------------
			get
			{
				return EnumBaseLabelType.ValueEnum;
			}
			//--------------------------------------------------------------------------
			set
			{
			}
			//--------------------------------------------------------------------------
		}

	}
}
