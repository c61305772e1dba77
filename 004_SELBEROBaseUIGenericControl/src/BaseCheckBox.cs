/*
 * Binds a WinForms check box to one SDK variable and keeps the two in step. InitializeControl
 * registers observer components with the component manager, and their callbacks are moved to the
 * UI thread before they update the checked state, text or tooltip, enabled state, visibility and
 * fore color. A user click marks the box bold and changed. The change is written through the
 * container's variable writer at once in AutoWrite mode, or later through WriteValue.
 * DiscardUnsavedChanges restores the last value received from the observer, and Dispose writes a
 * pending AutoWrite change and removes every registered observer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using SDKTYPELIBLib;
using CWGenericSDKModule;

using SELBERO.BaseUI.Classes;
using SELBERO.BaseUI.General;

namespace SELBERO.BaseUI.GenericControl
{
	/// <summary>
	/// Dokumentation für BaseCheckBox.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class BaseCheckBox:CheckBox, IBaseVariableManager, IBaseVariable
	{
		private System.ComponentModel.Container components;
		private enumSDKLabelUsage m_SDKLabelUsage;
		private EnumBaseLabelType m_SDKLabelType;
		private string m_SDKVariable = "";
		private string m_Scope = "GLOBAL";
		private enumSDKAccessType m_SDKAccessType   = enumSDKAccessType.SDK_CONFIGURATION;
		/// <summary>
		/// Access type actually passed to observers and the writer; AccessType sets it together
		/// with m_SDKAccessType, and if it is SDK_UNDEFINED, InitializeControl replaces it with the
		/// container's access type.
		/// </summary>
		private enumSDKAccessType m_UsedSDKAccessType   = enumSDKAccessType.SDK_CONFIGURATION;
		private enumWriteValueMode m_WriteValueMode = enumWriteValueMode.UseContainerSetting;
		private IXPComponentManager m_ComponentManager		 = null;
		private IBaseDisplayManager m_DisplayManager		 = null;
		private IBaseVariableWriter m_VariableWriter		 = null;
		/// <summary>
		/// Set by a user edit (OnCheckedChanged) and cleared by WriteValue or
		/// DiscardUnsavedChanges.
		/// </summary>
		private bool m_Changed		 = false;
		/// <summary>
		/// Raised while code sets Checked, so OnCheckedChanged does not treat the change as a user
		/// edit or trigger a write.
		/// </summary>
		private bool m_ChangeBlocked		 = false;
		private Color m_CheckedBackColor	 = Color.Empty;
		private Color m_UncheckedBackColor	 = Color.Empty;
		private Color m_DefForeColor		 = Color.Empty;
		private bool m_ShowToBeWrittenState = true;
		private bool m_bReadonly		 = false;
		private bool m_bLocked		 = false;
		private bool m_UseValidity		 = true;
		private bool m_UseHandling		 = true;
		/// <summary>
		/// Last value received from the SDK value observer; DiscardUnsavedChanges restores it and
		/// SetLabelValue maps it to "1" or "0".
		/// </summary>
		private bool m_Value		 = false;
		private bool m_OnlyLabelObserver		 = false;
		/// <summary>
		/// String ids of the components added through AddObserver, kept so Dispose can remove
		/// exactly these from the component manager.
		/// </summary>
		private System.Collections.ArrayList m_SdkIdList;
		
		ObserverCallbackHelper m_ObserverCallbackHelper;

		/// <summary>
		/// Parallel to m_ItemLabelList: entry i of each comes from the same enum-data entry, and
		/// SetLabelValue looks up data to find the label at the same index.
		/// </summary>
		private string [] m_ItemDataList = null;
		private string [] m_ItemLabelList		 = null;

		private Image m_CheckedImage	 = null;
		private Image m_UncheckedImage		 = null;


		public BaseCheckBox()
		{
			InitializeComponent();
	
			// Captured after construction so the LANGEN handler can restore it once the variable
			// no longer counts as edited and desynchronized.
			m_DefForeColor = this.ForeColor;
			m_SdkIdList = new System.Collections.ArrayList();

			// One helper carries both callbacks and is handed to every observer this control
			// creates.
			m_ObserverCallbackHelper = new ObserverCallbackHelper(
				new OnObserverUpdateDelegate(OnObserverUpdate),
				new OnLabelObserverUpdateDelegate(OnLabelObserverUpdate));
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				// A pending AutoWrite change is written before the writer reference is dropped;
				// with nothing changed WriteValue writes nothing.
				if(ControlWriteValueMode == enumWriteValueMode.AutoWrite)
				{
					this.WriteValue();
				}

				if(m_ComponentManager != null && m_SdkIdList != null)
				{
					for(int i=0; i < m_SdkIdList.Count; i++)
						m_ComponentManager.RemoveComponent((string)m_SdkIdList[i]);
				}

				if(m_ObserverCallbackHelper != null)
				{
					m_ObserverCallbackHelper.Dispose();
				}

				if(components != null)
				{
					components.Dispose();
				}
			}

			// References are cleared even when disposing is false, so no later callback can reach
			// the managers.
			m_ObserverCallbackHelper = null;
			m_SdkIdList		= null;
			m_VariableWriter	= null;
			m_ComponentManager  = null;
			m_DisplayManager	= null;
			m_ItemDataList		= null;
			m_ItemLabelList		= null;

			base.Dispose( disposing );
		}

		#region Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region IBaseControl implementation

		/// <summary>
		/// Color.Empty in both colors leaves BackColor alone; if only one is set, the other state
		/// gets Color.Empty as its back color.
		/// </summary>
		[DefaultValue(typeof(Color), "Empty")]
		public Color CheckedBackColor
		{
			get{return m_CheckedBackColor;}
			set{
				m_CheckedBackColor = value;
				UpdateBackColor();
			}
		}

		[DefaultValue(typeof(Color), "Empty")]
		public Color UncheckedBackColor
		{
			get{return m_UncheckedBackColor;}
			set{
				m_UncheckedBackColor = value;
				UpdateBackColor();
			}
		}


		[DefaultValue(EnumBaseLabelType.Label)]
		public EnumBaseLabelType LabelType
		{
			get{return m_SDKLabelType;}
			set{m_SDKLabelType = value;}
		}

		[DefaultValue(null)]
		public Image CheckedImage
		{
			get{return m_CheckedImage;}
			set{
				m_CheckedImage = value;
				UpdateImage();
			}
		}

		[DefaultValue(null)]
		public Image UncheckedImage
		{
			get{return m_UncheckedImage;}
			set{
				m_UncheckedImage = value;
				UpdateImage();
			}
		}

		/// <summary>
		/// Hides the base Enabled: it only sets the read-only flag, and updateLockStatus combines
		/// that with the lock flag, so the getter can return true while the box is disabled by
		/// Lock.
		/// </summary>
		[DefaultValue(true)]
		public new bool Enabled
		{
			get{return !m_bReadonly;}
			set
			{
				m_bReadonly = !value;
				updateLockStatus();
			}
		}
		[DefaultValue("GLOBAL")]
		public string Scope
		{
			get{return m_Scope;}
			set{m_Scope = value;}
		}
		[DefaultValue(false)]
		public bool OnlyLabelObserver
		{
			get
			{
				return m_OnlyLabelObserver;
			}

			set
			{
				m_OnlyLabelObserver = value;
			}
		}

		void IBaseVariableManager.OnConnectionStatusChange(enumSDKConnectionState iStatus)
		{
		}

		/// <summary>
		/// Needs Parent set, because the writer and a fallback access type come from it. Observers
		/// are added only when VariableName is non-empty. Unit adds a value observer that also
		/// watches the write user. Value and ValueEnum add a plain value observer. Any other label
		/// type always adds a label INFOS observer plus a value observer. OnlyLabelObserver
		/// suppresses only the value observers.
		/// </summary>
		void IBaseVariableManager.InitializeControl(IXPComponentManager componentmanager,
										IBaseDisplayManager displaymanager)
		{
			m_ComponentManager = componentmanager;
			m_DisplayManager = displaymanager;
			m_VariableWriter = BaseControl.GetVariableWriter(this.Parent);
			
			if(m_UsedSDKAccessType == enumSDKAccessType.SDK_UNDEFINED)
			{
				m_UsedSDKAccessType = BaseControl.GetContainerAccessType(this.Parent);
			}

			if(m_SDKVariable != "")
			{	
				int ObserverID;
				switch(m_SDKLabelType)
				{
					
					case EnumBaseLabelType.Unit:

						if( m_OnlyLabelObserver == false )
						{
							ObserverID = SDKComponentObserverDesc.GetNextId();
							AddObserver(ObserverID,
										new CWSingleObserver(m_UsedSDKAccessType,
																m_SDKVariable,
																m_ObserverCallbackHelper,
																ObserverID,
																enumSDKStdAttributeObserver.SDKAO_VALUE,
																enumSDKStdAttributeObserver.SDKAO_WRITEUSER,
																enumSDKStdAttributeObserver.SDKAO_VALIDITY,
																enumSDKStdAttributeObserver.SDKAO_LANGEN,
																enumSDKStdAttributeObserver.SDKAO_HANDLING)
										);
						}
						break;
					
					case EnumBaseLabelType.Value:
					case EnumBaseLabelType.ValueEnum:
		
						if( m_OnlyLabelObserver == false )
						{
							ObserverID = SDKComponentObserverDesc.GetNextId();
							AddObserver(ObserverID,
										new CWSingleObserver(m_UsedSDKAccessType,
																m_SDKVariable,
																m_ObserverCallbackHelper,
																ObserverID,
																enumSDKStdAttributeObserver.SDKAO_VALUE,
																enumSDKStdAttributeObserver.SDKAO_VALIDITY,
																enumSDKStdAttributeObserver.SDKAO_LANGEN,
																enumSDKStdAttributeObserver.SDKAO_HANDLING)
										);
						}
						break;
					
					default:
						ObserverID = SDKComponentObserverDesc.GetNextId();
						AddObserver(ObserverID,
									new CWLabelModuleObserver(m_UsedSDKAccessType,
																m_Scope,
																m_SDKVariable,
																m_ObserverCallbackHelper,
																ObserverID,
																CWGenericSDKModule.enumLabelModuleObserverType.CW_LABEL_OBSERVER_INFOS)
									);
						if( m_OnlyLabelObserver == false )
						{
							ObserverID = SDKComponentObserverDesc.GetNextId();
							AddObserver(ObserverID,
										new CWSingleObserver(m_UsedSDKAccessType,
																m_SDKVariable,
																m_ObserverCallbackHelper,
																ObserverID,
																enumSDKStdAttributeObserver.SDKAO_VALUE,
																enumSDKStdAttributeObserver.SDKAO_VALIDITY,
																enumSDKStdAttributeObserver.SDKAO_LANGEN,
																enumSDKStdAttributeObserver.SDKAO_HANDLING)
										);
						}
						break;
				}
		
				// ValueEnum also gets an enum-data observer, even with OnlyLabelObserver set, so
				// its Text can show labels instead of "1"/"0".
				if(m_SDKLabelType == EnumBaseLabelType.ValueEnum)
				{
					ObserverID = SDKComponentObserverDesc.GetNextId();
					AddObserver(ObserverID,
								new CWLabelModuleObserver(m_UsedSDKAccessType,
															m_Scope,
															m_SDKVariable,
															m_ObserverCallbackHelper,
															ObserverID,
															CWGenericSDKModule.enumLabelModuleObserverType.CW_LABEL_OBSERVER_ENUMDATA)
								);
				}
			}
		}

		/// <summary>
		/// Lock and Unlock only touch m_bLocked, so the read-only state from Handling or the SDK
		/// survives a lock/unlock cycle.
		/// </summary>
		void IBaseVariableManager.Lock()
		{
			m_bLocked = true;
			updateLockStatus();
		}

		void IBaseVariableManager.Unlock()
		{
			m_bLocked = false;
			updateLockStatus();
		}
		

		private delegate void DoOnUpdateDelegate(int iVariable,enumSDKStdAttributeObserver enObserver, object newValue);
		/// <summary>
		/// Runs on the UI thread and dispatches on the attribute kind. UNITTEXT comes from the
		/// label observer's INFOS data and is routed by LabelUsage; the tooltip is only set when a
		/// display manager exists.
		/// </summary>
		private void DoOnUpdate(int iVariable,enumSDKStdAttributeObserver enObserver, object newValue)
		{
			switch(enObserver)
			{
				case enumSDKStdAttributeObserver.SDKAO_UNITTEXT: // unittext
					switch(m_SDKLabelUsage)
					{
						case enumSDKLabelUsage.Text:
							this.Text = newValue.ToString();
							break;
						
						case enumSDKLabelUsage.Tooltip:
							if(m_DisplayManager != null )
								m_DisplayManager.SetTooltip(this,newValue.ToString());
							break;
						case enumSDKLabelUsage.TextAndTooltip:
							this.Text = newValue.ToString();
							if(m_DisplayManager != null )
								m_DisplayManager.SetTooltip(this,newValue.ToString());
							break;
					}
					break;
					
				case enumSDKStdAttributeObserver.SDKAO_VALUE: // value
					// Convert.ToBoolean maps a numeric 0 to false and any non-zero number to true,
					// so an SDK value of 2 also checks the box.
					m_ChangeBlocked = true;
					this.Checked = Convert.ToBoolean(newValue);
					m_Value = this.Checked;
					m_ChangeBlocked = false;
					// For example, with data ["0","1"] and labels ["Off","On"], a value of 1 sets
					// Text to "On".
					if(m_SDKLabelType == EnumBaseLabelType.ValueEnum)
					{
						this.SetLabelValue((m_Value)?"1":"0");
					}
					break;
				
				case enumSDKStdAttributeObserver.SDKAO_HANDLING: // handling
					if(m_UseHandling == false)
						break;

					// newValue must be a boxed int here; any handling other than READ_ONLY makes
					// the box editable again, subject to Lock.
					if((int)newValue == (int)enumSDKObserverHandlingType.SDKOH_READ_ONLY)
					{
						m_bReadonly = true;
						updateLockStatus();
					}else
					{
						m_bReadonly = false;
						updateLockStatus();
					}
					break;
				
				case enumSDKStdAttributeObserver.SDKAO_VALIDITY: // validity
					if(m_UseValidity == false)
						break;

					// With UseValidity set, an invalid variable hides the box instead of disabling
					// it.
					this.Visible = Convert.ToBoolean(newValue);
					break;
				
				case enumSDKStdAttributeObserver.SDKAO_LANGEN:
					if(m_ShowToBeWrittenState == false )
						break;

					// A value that is edited but not yet synchronized is shown in the
					// to-be-written color; any other status restores the default fore color.
					if((enumSDKObserverStatusType)newValue == enumSDKObserverStatusType.SDKOST_EDITED_DESYNCHRONIZED)
					{
						this.ForeColor = CConsts.CCOLOR_TOBEWRITTEN;
					}
					else
					{
						this.ForeColor = m_DefForeColor;
					}
					break;
			}	
		}

		/// <summary>
		/// Observer callbacks may arrive on another thread; BeginInvoke queues DoOnUpdate
		/// asynchronously on the UI thread, and callbacks after disposal are dropped.
		/// </summary>
		private void OnObserverUpdate(int iVariable,enumSDKStdAttributeObserver enObserver, object newValue)
		{	
			if( !IsDisposed )
			{
				if( InvokeRequired )
				{
					BeginInvoke(new DoOnUpdateDelegate(DoOnUpdate),new object[]{iVariable, enObserver, newValue});
				}
				else
				{
					DoOnUpdate(iVariable, enObserver, newValue);
				}
			}
		}

		private delegate void DoOnUpdateLabelModuleDelegate(int iVariable, enumLabelModuleObserverType enObserver, object newValue);
		/// <summary>
		/// Runs on the UI thread. INFOS is forwarded as a unit text. ENUMDATA is a "|"-separated
		/// list parsed in two passes: the first counts the entries so both arrays can be sized, and
		/// the second splits each entry at "=", taking the first part as data and the rest as
		/// label. For "0=Off|1=On" that gives data ["0","1"] and labels ["Off","On"]; an empty
		/// string gives empty arrays.
		/// </summary>
		private void DoOnUpdateLabelModule(int iVariable, enumLabelModuleObserverType enObserver, object newValue)
		{
			switch(enObserver)
			{
				case enumLabelModuleObserverType.CW_LABEL_OBSERVER_INFOS:
					DoOnUpdate(iVariable,enumSDKStdAttributeObserver.SDKAO_UNITTEXT, newValue);
					break;
				case enumLabelModuleObserverType.CW_LABEL_OBSERVER_ENUMDATA:
					int count=0;
					string tmp;
					string tmp2 = (string)newValue;
					while(tmp2 != "")
					{
						count++;
						CToolFunctions.NextString(ref tmp2,"|");
					}

					m_ItemLabelList = new string[count];
					m_ItemDataList = new string[count];
					count=0;
					tmp2 = (string)newValue;
					while(tmp2 != "")
					{
						tmp = CToolFunctions.NextString(ref tmp2,"|");
						m_ItemDataList[count] = CToolFunctions.NextString(ref tmp,"=");
						m_ItemLabelList[count] = tmp;
						count++;
					}
					// Re-applies the current value so Text switches to the new labels at once.
					SetLabelValue((m_Value)?"1":"0");
					break;
			}
		}

		private void OnLabelObserverUpdate(int iVariable, enumLabelModuleObserverType enObserver, object newValue)
		{
			if( !IsDisposed )
			{
				if( InvokeRequired )
				{
					BeginInvoke(new DoOnUpdateLabelModuleDelegate(DoOnUpdateLabelModule),new object[]{iVariable, enObserver, newValue});
				}
				else
				{
					DoOnUpdateLabelModule(iVariable, enObserver, newValue);
				}
			}
		}

		[DefaultValue(true)]
		public bool UseHandling
		{
			get
			{
				return m_UseHandling;
			}
			set
			{
				m_UseHandling = value;
			}
		}

		/// <summary>
		/// Another view of the read-only flag shared with Enabled and the SDK handling observer;
		/// the last writer wins.
		/// </summary>
		[DefaultValue(enumHandling.ReadWrite)]
		public enumHandling Handling
		{
			get
			{
				if(m_bReadonly == false)
					return enumHandling.ReadWrite;
				else
					return enumHandling.ReadOnly;
			}
			set
			{
				if(value == enumHandling.ReadOnly)
					m_bReadonly = true;
				else
					m_bReadonly = false;
				updateLockStatus();
			}
		}


		#endregion // IBaseControl implementation

		#region IBaseVariable implementation

		/// <summary>
		/// add and remove do nothing, so handlers attached through the interface are never stored
		/// or raised.
		/// </summary>
		event DelegateOnChanged IBaseVariable.OnChanged
		{
			add{
			}
			remove{
			}
		}

		public bool ValidateVariable()
		{
			return false;
		}

		[DefaultValue("")]
		public string VariableName
		{
			get
			{
				return m_SDKVariable;
			}
			set
			{
				m_SDKVariable = value;
			}
		}

		/// <summary>
		/// Setting SDK_UNDEFINED here defers the choice to the container at InitializeControl.
		/// </summary>
		[DefaultValue(enumSDKAccessType.SDK_CONFIGURATION)]
		public enumSDKAccessType AccessType
		{
			get
			{
				return m_SDKAccessType;
			}
			set
			{
				m_SDKAccessType = value;
				m_UsedSDKAccessType = value;

			}
		}

		[DefaultValue(true)]
		public bool ShowToBeWrittenState
		{
			get
			{
				return m_ShowToBeWrittenState;
			}
			set
			{
				m_ShowToBeWrittenState = value;
			}
		}

		[DefaultValue(enumSDKLabelUsage.Text)]
		public enumSDKLabelUsage LabelUsage
		{
			get
			{
				return m_SDKLabelUsage;
			}
			set
			{
				m_SDKLabelUsage = value;
			}
		}

		[DefaultValue(enumWriteValueMode.UseContainerSetting)]
		public enumWriteValueMode WriteValueMode
		{
			get
			{
				return m_WriteValueMode;
			}
			set
			{
				m_WriteValueMode = value;
			}
		}

		/// <summary>
		/// Writes only when a user change is pending and a writer exists, sending 1 or 0 for
		/// Checked. m_Changed is cleared whatever the writer returns, and with nothing to write the
		/// result is true. Dropping the bold font marks the change as no longer unsaved.
		/// </summary>
		public bool WriteValue()
		{
			bool r = false;
			if(m_Changed == true && m_VariableWriter != null)
			{
				// not bold
				this.Font = new Font(this.Font,FontStyle.Regular);

				r = m_VariableWriter.WriteVariable(m_UsedSDKAccessType,
													(m_DisplayManager != null) ? m_DisplayManager.WriteMenuName : null,
													m_SDKVariable,
													(this.Checked==true)?1:0);
				m_Changed = false;
			}else
			{
				r = true;
			}
			return r;
		}

		[DefaultValue(true)]
		public bool UseValidity
		{
			get
			{
				return m_UseValidity;
			}
			set
			{
				m_UseValidity = value;
			}
		}

		/// <summary>
		/// In AutoWrite mode changes are already written, so nothing is discarded. Otherwise the
		/// last observed value is restored with m_ChangeBlocked raised so the restore is not taken
		/// as a new edit. Returns true only if a change was discarded.
		/// </summary>
		public bool DiscardUnsavedChanges()
		{
			bool r = false;
			if(ControlWriteValueMode != enumWriteValueMode.AutoWrite && m_Changed == true)
			{
				m_ChangeBlocked = true;
				this.Checked = m_Value;
				m_ChangeBlocked = false;

				this.Font = new Font(this.Font,FontStyle.Regular);
				m_Changed = false;

				r = true;
			}

			return r;

		}

		public bool GetValue(ref object value)
		{
			return false;
		}

		public bool SetValue(object value)
		{
			return false;
		}

		#endregion // IBaseVariable implementation

		#region overrides

		/// <summary>
		/// Raises the CheckedChanged event. 
		/// </summary>
		/// <param name="e"> A System.EventArgs that contains the event data. </param>
		protected override void OnCheckedChanged(System.EventArgs e)
		{
			// Without a writer (before InitializeControl) clicks change the box but are never
			// marked or written.
			if( m_ChangeBlocked == false && m_VariableWriter != null)
			{
				this.Font = new Font(this.Font,FontStyle.Bold);
				m_Changed = true;
				if(ControlWriteValueMode == enumWriteValueMode.AutoWrite )
				{
					this.WriteValue();
				}
			}

			UpdateImage();
			UpdateBackColor();
			base.OnCheckedChanged (e);
		}

		/// <summary>
		/// Takes the parent's back color first; UpdateBackColor then overrides it if a checked or
		/// unchecked color is configured.
		/// </summary>
		protected override void OnParentBackColorChanged(EventArgs e)
		{
			base.OnParentBackColorChanged (e);
			if( this.Parent != null )
			{
				this.BackColor = this.Parent.BackColor;
				UpdateBackColor();
			}
		}

		private void UpdateBackColor()
		{
			if( m_UncheckedBackColor != Color.Empty || m_CheckedBackColor != Color.Empty)
			{
				if( this.Checked == true )
				{
					this.BackColor = m_CheckedBackColor;
				}
				else
				{
					this.BackColor = m_UncheckedBackColor;
				}
			}
		}

		private void UpdateImage()
		{
			if( m_CheckedImage != null || m_UncheckedImage != null)
			{
				if( this.Checked == true )
				{
					this.Image = m_CheckedImage;
				}
				else
				{
					this.Image = m_UncheckedImage;
				}
			}
		}


		#endregion // overrides

		/// <summary>
		/// Requires m_ComponentManager, so it is only reached from InitializeControl; the id string
		/// is recorded before registration for removal in Dispose.
		/// </summary>
		private void AddObserver(int id, IXPComponent comp)
		{
			string sid = id.ToString();
			m_SdkIdList.Add(sid);
			m_ComponentManager.AddComponent(sid,comp);
		}

		/// <summary>
		/// Resolves UseContainerSetting to the display manager's default, or to AutoWrite when
		/// there is no display manager yet; explicit modes pass through unchanged.
		/// </summary>
		private enumWriteValueMode ControlWriteValueMode
		{
			get
			{
				enumWriteValueMode mode = m_WriteValueMode;
				if(m_WriteValueMode == enumWriteValueMode.UseContainerSetting)
				{
					if(m_DisplayManager != null)
					{
						mode = m_DisplayManager.DefaultWriteValueMode;
					}
					else
					{
						mode = enumWriteValueMode.AutoWrite;
					}
				}

				return mode;
			}
		}

		/// <summary>
		/// The base control is enabled only when it is neither read-only nor locked.
		/// </summary>
		void updateLockStatus()
		{
			if(m_bReadonly == true || m_bLocked == true)
			{
				base.Enabled = false;
			}else
			{
				base.Enabled = true;
			}
		}

		/// <summary>
		/// Only ValueEnum with loaded enum data maps the value; with no matching entry, or for
		/// other label types, the raw data string ("1" or "0") becomes the Text.
		/// </summary>
		private void SetLabelValue(string data)
		{
			if(m_SDKLabelType == EnumBaseLabelType.ValueEnum && m_ItemDataList != null)
			{
				for(int i=0; i < m_ItemDataList.Length; i++)
				{
					if(m_ItemDataList[i]==data)
					{
						data = m_ItemLabelList[i];
						break;
					}
				}
			}

			this.Text = data;
		}


	}
}
