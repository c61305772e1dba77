using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CWGenericSDKModule;
using SDKTYPELIBLib;
using SELBERO.BaseUI.Interfaces;
using SELBERO.BaseUI.Classes;
namespace SELBERO.BaseUI.GenericControl
{
	/// <SUMMARY>
	/// Kurzbeschreibung für BaseButton.
	/// </SUMMARY>
	/// <CHANGELOG>
	/// 4.3.2001: Multilabelsupport und Tooltipsupport eingefügt.
	/// 18.10.2004: HelpContextId hinzugefügt. Wird für den Aufruf von Kontexthilfen verwendet.
	/// </CHANGELOG>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class BaseButton : Button, IBaseVariableManager, IBaseVariable, IBaseHelp
	{
		private delegate void DoOnUpdateDelegate(int iVariable,enumSDKStdAttributeObserver enObserver,object newValue);
		private delegate void DoOnLabelUpdateDelegate(int iVariable,enumLabelModuleObserverType enObserver,object newValue);

		/// <summary>
		/// Decides whether label updates set the button text, the tooltip, or both.
		/// </summary>
		private enumSDKLabelUsage m_SDKLabelUsage=enumSDKLabelUsage.Text;
		private string m_SDKVariable="";
		private string m_Scope="GLOBAL";
		private enumSDKAccessType m_SDKAccessType=enumSDKAccessType.ACCESS_TUNING;
		private enumSDKAccessType m_UsedSDKAccessType=enumSDKAccessType.ACCESS_TUNING;
		private CWGenericSDKModule.IXPComponentManager m_ComponentManager=null;
		private IBaseDisplayManager m_DisplayManager=null;
		private IBaseVariableWriter m_VariableWriter=null;
		private bool m_Changed=false;
		private bool m_bReadonly=false;
		private bool m_bLocked=false;
		private bool m_OnlyLabelObserver=false;
		private bool m_UseValueColor=false;
		private bool m_Value=false;
		private ArrayList m_SdkIdList=null;
		private Color m_DefColor=Color.Empty;
		private Color m_ValueColor=Color.Empty;
		private Color m_ReadonlyColor=Color.Empty;
		private ObserverCallbackHelper m_ObserverCallbackHelper=null;
		private System.ComponentModel.Container components = null;
		private bool m_UseValidity=true;
		private bool m_UseHandling=true;
		private string m_HelpContextId;
		private string m_HelpAnchor = null;

		public BaseButton()
		{
			InitializeComponent();
			// The back colour is captured once, at construction. This is the colour restored when
			// the value is false or value colouring is off. A BackColor set later, for example by
			// the designer, is not seen here.
			m_DefColor=this.BackColor;
			m_SdkIdList=new ArrayList();
			m_ObserverCallbackHelper=new ObserverCallbackHelper(new OnObserverUpdateDelegate(this.OnObserverUpdate),new OnLabelObserverUpdateDelegate(this.OnLabelObserverUpdate));

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Observers are removed from the manager before the callback helper is disposed,
				// so no new callbacks are routed to a disposed helper.
				if(m_ComponentManager!=null && m_SdkIdList!=null)
				{
					for(int i=0;i<m_SdkIdList.Count;i++)
					{
						m_ComponentManager.RemoveComponent((string)m_SdkIdList[i]);
					}
				}
				if(m_ObserverCallbackHelper!=null)
				{
					m_ObserverCallbackHelper.Dispose();
				}
				if(components != null)
				{
					components.Dispose();
				}
			}
			// References are dropped on both dispose paths, including finalisation, so the control
			// does not keep the managers alive.
			m_SdkIdList=null;
			m_ObserverCallbackHelper=null;
			m_VariableWriter=null;
			m_ComponentManager=null;
			m_DisplayManager=null;

			base.Dispose( disposing );
		}

		#region Component Designer generierter Code
		/// <SUMMARY>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </SUMMARY>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// Geltungsbereich, in dem die Labels des in <see cref="VariableName">VariableName</see> angegebenen Serverwerts gesucht werden.
		/// </summary>
		[System.ComponentModel.DefaultValue("GLOBAL")]
		public string Scope 
		{
			get 
			{
				return m_Scope;
			}
			set 
			{
				m_Scope=value;
			}
		}

		/// <summary>
		/// Auf <see langword="true" /> setzen, falls nur die Labels des gebundenen Serverwerts beobachtet werden sollen.
		/// Sprich das Control dient nur zur Anzeige und hat keinerlei R&#252;ckwirkung auf seinen gebundenen Serverwert.
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool OnlyLabelObserver
		{
			get
			{
				return m_OnlyLabelObserver;
			}
			set
			{
				m_OnlyLabelObserver=value;
			}
		}
		#region IBaseVariableManager-Interface
		void IBaseVariableManager.OnConnectionStatusChange(enumSDKConnectionState iStatus)
		{
		}

		void IBaseVariableManager.InitializeControl(IXPComponentManager componentmanager,IBaseDisplayManager displaymanager)
		{
			m_ComponentManager=componentmanager;
			m_DisplayManager=displaymanager;
			m_VariableWriter=BaseControl.GetVariableWriter(this.Parent);
			// ACCESS_DEFAULT is resolved from the parent container only once, at initialisation.
			// The AccessType setter resets m_UsedSDKAccessType, so a value set after
			// initialisation bypasses this lookup.
			if(m_UsedSDKAccessType==enumSDKAccessType.ACCESS_DEFAULT) m_UsedSDKAccessType=BaseControl.GetContainerAccessType(this.Parent);		
			// With an empty variable name, no observers are registered and the button never
			// receives value, label, access or validity updates.
			if(m_SDKVariable!="")
			{ 
				int id=0;					
				// A label-only control registers just the label observer, so it never receives
				// value, write access or validity updates.
				if(!m_OnlyLabelObserver)
				{
					id=SDKComponentObserverDesc.GetNextId();
					AddObserver(id,new CWSingleObserver(m_UsedSDKAccessType,m_SDKVariable,m_ObserverCallbackHelper,id, new enumSDKStdAttributeObserver[]{enumSDKStdAttributeObserver.STD_VALUE,enumSDKStdAttributeObserver.STD_WRITEACCESS,enumSDKStdAttributeObserver.STD_VALIDITY}));
				}
				id=SDKComponentObserverDesc.GetNextId();
				AddObserver(id,new CWLabelModuleObserver(m_UsedSDKAccessType,m_Scope,m_SDKVariable,m_ObserverCallbackHelper,id,new enumLabelModuleObserverType[]{enumLabelModuleObserverType.LABELS}));
			}
		}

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

		private void DoOnUpdate(int iVariable,enumSDKStdAttributeObserver enObserver,object newValue)
		{

			switch(enObserver)
			{
				case enumSDKStdAttributeObserver.STD_LABELS:
				{
					switch(m_SDKLabelUsage)
					{
						case enumSDKLabelUsage.Text:
							this.Text=newValue.ToString();
							break;
						case enumSDKLabelUsage.Tooltip:
							if(m_DisplayManager!=null)
							{
								m_DisplayManager.SetTooltip(this,newValue.ToString());
							}
							break;
						case enumSDKLabelUsage.TextAndTooltip:
							this.Text=newValue.ToString();
							if(m_DisplayManager!=null)
							{
								m_DisplayManager.SetTooltip(this,newValue.ToString());
							}
							break;
					}
					break;
				}
				case enumSDKStdAttributeObserver.STD_VALUE:
				{
					try
					{
						// If the value cannot be converted to bool, m_Value keeps its previous
						// state instead of falling back to false.
						m_Value=Convert.ToBoolean(newValue);
					}
					catch{}
					// Recolouring is skipped when ValueColor equals the default colour, because
					// the result would look the same either way.
					if((m_ValueColor!=m_DefColor)&&(m_UseValueColor))
					{
						UpdateButtonColor();
					}
					break;
				}
				case enumSDKStdAttributeObserver.STD_WRITEACCESS:
				{
					if(m_UseHandling)
					{
						// The new value is unboxed as an int. Any status other than
						// ACCESS_READONLY counts as writable.
						if(((int)newValue)==((int)enumSDKAccessStatus.ACCESS_READONLY))
						{
							m_bReadonly=true;
							UpdateLockStatus();
						}
						else
						{
							m_bReadonly=false;
							UpdateLockStatus();
						}
					}
					break;
				}
				case enumSDKStdAttributeObserver.STD_VALIDITY:
				{
					if(m_UseValidity)
					{
						// A validity of false hides the button; true shows it again.
						this.Visible=Convert.ToBoolean(newValue);
					}
					break;
				}
				case enumSDKStdAttributeObserver.OK_GRAPHNAME:
				{
					DoOnLabelUpdate(iVariable,enumLabelModuleObserverType.LABELS,newValue);
					break;
				}
			}
		}
		
		private void OnObserverUpdate(int iVariable,enumSDKStdAttributeObserver enObserver,object newValue)
		{
			// A control that has already been disposed no longer accepts BeginInvoke, so late
			// callbacks are dropped here.
			if(!this.IsDisposed)
			{
				// Observer callbacks can arrive on a thread other than the UI thread. BeginInvoke
				// queues the update on the UI thread without waiting, so the caller is never
				// blocked by the form.
				if(this.InvokeRequired)
				{
					this.BeginInvoke(new DoOnUpdateDelegate(DoOnUpdate),new object[]{iVariable,enObserver,newValue});
				}
				else
				{
					DoOnUpdate(iVariable,enObserver,newValue);
				}
			}
		}

		private void DoOnLabelUpdate(int iVariable,enumLabelModuleObserverType enObserver,object newValue)
		{
			switch(m_SDKLabelUsage)
			{
				case enumSDKLabelUsage.Text:
					this.Text=newValue.ToString();
					break;
				case enumSDKLabelUsage.Tooltip:
					if(m_DisplayManager!=null)
					{
						m_DisplayManager.SetTooltip(this,newValue.ToString());
					}
					break;
				case enumSDKLabelUsage.TextAndTooltip:
					this.Text=newValue.ToString();
					if(m_DisplayManager!=null)
					{
						m_DisplayManager.SetTooltip(this,newValue.ToString());
					}
					break;
			}
		}
				
		private void OnLabelObserverUpdate(int iVariable,enumLabelModuleObserverType enObserver,object newValue)
		{
			if(!this.IsDisposed)
			{
				// Label callbacks follow the same rule as value callbacks: dropped after disposal
				// and marshalled to the UI thread when needed.
				if(this.InvokeRequired)
				{
					this.BeginInvoke(new DoOnLabelUpdateDelegate(DoOnLabelUpdate),new object[]{iVariable,enObserver,newValue});
				}
				else
				{
					DoOnLabelUpdate(iVariable,enObserver,newValue);
				}
			}
		}
		#endregion

		/// <summary>
		/// Auf <see langword="true" /> setzen, falls die Readonly bzw Activ-Properties dieses Controls benutzt werden sollen, andernfalls auf <see langword="false" />.
		/// </summary>
		[System.ComponentModel.DefaultValue(true)]
		public bool UseHandling
		{
			get
			{
				return m_UseHandling;
			}
			set
			{
				m_UseHandling=value;
			}
		}

		/// <summary>
		/// Auf <see cref="enumHandling.ReadOnly">ReadOnly</see> setzen, falls dieses Control keinerlei Manipulationen zum angebundenen Variablenwert f&#252;hren soll.
		/// Andernfalls <see cref="enumHandling.ReadWrite">ReadWrite</see>.
		/// </summary>
		[System.ComponentModel.DefaultValue(enumHandling.ReadWrite)]
		public enumHandling Handling
		{
			get
			{
				if(m_bReadonly) return enumHandling.ReadOnly;
				else return enumHandling.ReadWrite;
			}
			set
			{
				// The same flag is also set by the server's write access when UseHandling is on.
				// Whichever update comes last decides the state.
				if(value==enumHandling.ReadOnly)
				{
					m_bReadonly=true;
				}
				else
				{
					m_bReadonly=false;
				}
				UpdateLockStatus();
			}
		}

		event SELBERO.BaseUI.DelegateOnChanged SELBERO.BaseUI.IBaseVariable.OnChanged
		{
			// Handlers added to this event are discarded, so OnChanged is never raised by this
			// control.
			add{}
			remove{}
		}

		/// <summary>
		/// Nicht benutzen.
		/// </summary>
		/// <returns><see langword="false" />. Dieses Control d&#252;rfte dektorativen Charakter haben.</returns>
		public bool ValidateVariable()
		{
			// This control always reports false here, whatever its state.
			return false;
		}

		/// <summary>
		/// Zu benutzende Variable. Benutze im ATS einen / (Schr&#228;gstrich) zwischen dem Objektnamen und der Variablen. (Also z.B.: RS_XYZ/NAME_VAR)<br/>
		/// </summary>
		/// <value>Name einer Variablen</value>
		[System.ComponentModel.DefaultValue("")]
		public string VariableName
		{
			get
			{
				return m_SDKVariable;
			}
			set
			{
				m_SDKVariable=value;
			}
		}

		/// <summary>
		/// Zugriffsart auf den in <see cref="VariableName">VariableName</see> angegebenen Serverwert.
		/// </summary>
		[System.ComponentModel.DefaultValue(enumSDKAccessType.ACCESS_TUNING)]
		public enumSDKAccessType AccessType
		{
			get
			{
				return m_SDKAccessType;
			}
			set
			{
				m_SDKAccessType=value;
				m_UsedSDKAccessType=value;
			}
		}

		/// <summary>
		/// Not in use at all - kept here only for legacy reasons.
		/// </summary>
		[System.ComponentModel.DefaultValue(enumWriteValueMode.UseContainerSetting)]
		public enumWriteValueMode WriteValueMode
		{
			get
			{
				return enumWriteValueMode.UseContainerSetting;
			}
			set{}
		}

		/// <summary>
		/// Not in use at all - kept here only for legacy reasons.
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool ShowToBeWrittenState
		{
			get
			{
				return false;
			}
			set{}
		}

		/// <summary>
		/// Type der dem Control zugeordneten Variablen-Attribut angeben.
		/// </summary>
		[System.ComponentModel.DefaultValue(enumSDKLabelUsage.Text)]
		public enumSDKLabelUsage LabelUsage
		{
			get
			{
				return m_SDKLabelUsage;
			}
			set
			{
				m_SDKLabelUsage=value;
			}
		}


		/// <summary>Schreibt den Wert des Controls in den ATS.</summary>
		/// <returns><see langword="true" /> falls der Wert in den ATS geschrieben wurde, andernfalls <see langword="false" />.</returns>
		public bool WriteValue()
		{
			bool result=false;
			// When there is nothing to write, the result is true. That covers a label-only
			// control, no pending click, or no writer found on the parent. Callers therefore see
			// "nothing to do" as success, not as a failed write.
			if(!m_OnlyLabelObserver && m_Changed && m_VariableWriter!=null)
			{
				// The value written is always the constant 1, which is how a click sends "true".
				// Nothing from m_Value goes out, so the button can only set the server value,
				// never clear it. m_DisplayManager is read here for the menu name, so
				// InitializeControl must have supplied it before a write can happen.
				result=m_VariableWriter.WriteVariable(m_UsedSDKAccessType,m_DisplayManager.WriteMenuName,m_SDKVariable,1);
				m_Changed=false;
			}
			else
			{
				result=true;
			}
			return result;
		}

		/// <summary>
		/// Farbe, die angenommen wird, f&#252;r den Fall, da&#223; das Control nicht editierbar ist. Empty bedeutet, dass die Farbe
		/// in diesem Fall nicht ge&#228;ndert wird.
		/// </summary>
		[DefaultValue(typeof(System.Drawing.Color),"Empty")]
		public System.Drawing.Color ReadOnlyColor
		{
			get
			{
				return m_ReadonlyColor;
			}
			set
			{
				m_ReadonlyColor=value;
			}
		}
		
		/// <summary>
		/// Farbe, die angenommen wird, f&#252;r den Fall, da&#223; der Wert des angebundenen Serverwerts auf <see langword="true" /> steht
		/// und <see cref="UseValueColor">UseValueColor</see> gesetzt ist.
		/// </summary>
		[DefaultValue(typeof(System.Drawing.Color),"Empty")]
		public System.Drawing.Color ValueColor
		{
			get
			{
				return m_ValueColor;
			}
			set
			{
				m_ValueColor=value;
			}
		}

		/// <summary>
		/// Auf <see langword="true" /> setzen, falls bei einem True-Wert des gebundenen Serverwerts die <see cref="ValueColor">ValueColor</see> verwendet werden soll.
		/// </summary>
		[DefaultValue(false)]
		public bool UseValueColor
		{
			get
			{
				return m_UseValueColor;
			}
			set
			{
				m_UseValueColor=value;
			}
		}

		/// <summary>
		/// Auf <see langword="true" /> setzen, falls die Sichtbarkeit des Controls abh&#228;ngig vom Gueltigkeitszustand des Wertes vom
		/// angebundenen Serverwert sein soll.
		/// </summary>
		[System.ComponentModel.DefaultValue(true)]
		public bool UseValidity
		{
			get
			{
				return m_UseValidity;
			}
			set
			{
				m_UseValidity=value;
			}
		}

		/// <summary>
		/// Kann nicht benutzt werden. Kept here for legacy reasons.
		/// </summary>
		public bool DiscardUnsavedChanges()
		{
			// Always false; there are no unsaved changes to drop, because a click writes at once.
			return false;
		}

		/// <summary>
		/// Kann nicht benutzt werden. Kept here for legacy reasons.
		/// </summary>
		public bool GetValue(ref object value)
		{
			return false;
		}

		/// <summary>
		/// Kann nicht benutzt werden. Kept here for legacy reasons.
		/// </summary>
		public bool SetValue(object value)
		{
			return false;
		}

        /// <summary>
        /// <seealso cref="IBaseHelp" />
        /// </summary>
        public string HelpContextId
        {
            get { return m_HelpContextId; }
            set { m_HelpContextId = value; }
        }

        /// <summary>
        /// <seealso cref="IBaseHelp" />
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        public string HelpAnchor
        {
            get { return m_HelpAnchor; }
            set { m_HelpAnchor = value; }
        }

		protected override void OnClick(EventArgs e)
		{
			base.OnClick (e);
			if(!m_OnlyLabelObserver)
			{
				// WriteValue only writes while m_Changed is set, so the flag is raised just for
				// this call. It is cleared afterwards even if the write returned false, so a
				// failed click is not retried by a later WriteValue.
				m_Changed=true;
				WriteValue();
				m_Changed=false;
			}
		}

		private void AddObserver(int id,CWGenericSDKModule.IXPComponent comp)
		{			
			string sid=id.ToString();
			// Each id is recorded before it is registered, so Dispose can remove every component
			// this control added to the manager.
			m_SdkIdList.Add(sid);
			m_ComponentManager.AddComponent(sid,comp);
		}

		private void UpdateLockStatus()
		{
			// Read-only and locked are kept as separate flags. Unlock therefore does not re-enable
			// a value the server reports as read-only, and the reverse also holds.
			if(m_bReadonly || m_bLocked)
			{
				this.Enabled=false;
			}
			else
			{
				this.Enabled=true;
			}
			UpdateButtonColor();
		}

		/// <summary>
		/// Only colours the button while it is enabled. A true value uses ValueColor only when
		/// UseValueColor is set.
		/// </summary>
		private void UpdateButtonColor()
		{
			if(this.Enabled)
			{
				if(m_Value&&m_UseValueColor)
				{
					this.BackColor=m_ValueColor;
				}
				else
				{
					this.BackColor=m_DefColor;
				}
			}
			else
			{
				// With an empty ReadOnlyColor, a disabled button keeps whatever colour it had
				// last, including ValueColor.
				if(!m_ReadonlyColor.IsEmpty)
				{
					this.BackColor=m_ReadonlyColor;
				}
			}
		}
	}
}
