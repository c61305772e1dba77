/*
 * A Windows Forms text box that shows and edits one SDK variable through observers, and can also
 * exchange validation messages through a second variable. InitializeControl takes the component
 * and display managers and the parent's variable writer, then registers a value observer and an
 * optional validation observer. Observer callbacks are marshalled to the UI thread, where
 * DoOnUpdate refreshes the text, lock state, visibility and status colour. User edits set a
 * changed flag and show a bold font or a tooltip, and Leave, focus loss and Enter validate and
 * write through the writer. The m_ChangeBlocked guard keeps OnTextChanged from treating
 * programmatic Text changes as edits.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using SELBERO.BaseUI.Classes;
using SELBERO.BaseUI.Interfaces;
using SELBERO.BaseUI.General;
using CodeWrights.WinForms.Controls;

namespace SELBERO.BaseUI.GenericControl
{
	/// <summary>
	/// BaseTextBox UI Control.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible (false)]
	public class BaseTextBox : TextBox, IBaseVariableManager, IBaseVariable, IBaseVariable2, IBaseHelp
	{
		#region Private Members

		/// <summary>
		/// Win32 message sent when the control loses keyboard focus; WndProc checks for it to
		/// trigger validation and writing.
		/// </summary>
		private const int WM_KILLFOCUS = 0x0008;

		private System.ComponentModel.Container components;
		/// <summary>
		/// Variable Name
		/// </summary>
		private string m_SDKVariable = "";
		/// <summary>
		/// Second variable for a validation exchange: ValidateVariable writes a VALIDATE string to
		/// it, and DoOnUpdate accepts UPDATE strings for this control's variable from it. Empty
		/// disables the exchange.
		/// </summary>
		private string m_SDKValidateVariable = "";
		/// <summary>
		/// Names whose current values, fetched from the display manager, are appended to the
		/// validation string; null means none.
		/// </summary>
		private string[] m_AdditionalValidateVariables = null;
		/// <summary>
		/// Variable ID
		/// </summary>
		private int m_SDKVariableId;
		/// <summary>
		/// Observer id for the validation variable; DoOnUpdate compares incoming ids against it
		/// after checking m_SDKVariableId.
		/// </summary>
		private int m_ValidateVariableId;

		/// <summary>
		/// <see cref="SDKTYPELIBLib.enumSDKAccessType"/>
		/// </summary>
		private SDKTYPELIBLib.enumSDKAccessType m_SDKAccessType = SDKTYPELIBLib.enumSDKAccessType.enumSDKAcc_System;
		/// <summary>
		/// Component- und VariablenAccessType
		/// </summary>
		private SDKTYPELIBLib.enumSDKAccessType m_UsedSDKAccessType = SDKTYPELIBLib.enumSDKAccessType.enumSDKAcc_System;
		/// <summary>
		/// Set in InitializeControl; observers are registered under their id strings and removed
		/// again in Dispose.
		/// </summary>
		private CWGenericSDKModule.IXPComponentManager m_ComponentManager;
		private IBaseDisplayManager m_DisplayManager = null;
		/// <summary>
		/// Looked up from the parent in InitializeControl; while null, WriteValue and
		/// ValidateAndWriteValue write nothing.
		/// </summary>
		private IBaseVariableWriter m_VariableWriter = null;
		/// <summary>
		/// Pending-edit flag; SetChanged raises events only when it flips, and the
		/// validation-update path sets it directly so WriteValue will write.
		/// </summary>
		private bool m_Changed;
		/// <summary>
		/// Set by every accepted edit; ValidateAndWriteValue clears it when it sends validation,
		/// and DiscardUnsavedChanges clears it.
		/// </summary>
		private bool m_Validate = false;
		/// <summary>
		/// While true, OnTextChanged ignores Text changes, so values pushed in by code are not
		/// counted as user edits.
		/// </summary>
		private bool m_ChangeBlocked = false;
		/// <summary>
		/// UseContainerSetting defers to the display manager; ControlWriteValueMode resolves the
		/// effective mode.
		/// </summary>
		private enumWriteValueMode m_WriteValueMode = enumWriteValueMode.UseContainerSetting;
		/// <summary>
		/// Default Colors and Display Properties
		/// </summary>
		private Color m_DefBackColor;
		/// <summary>
		/// Color.Empty makes the read-only appearance copy the parent's background instead.
		/// </summary>
		private Color m_ReadonlyBackColor = Color.Empty;
		/// <summary>
		/// Restored together with m_DefBackColor when the control leaves the read-only appearance.
		/// </summary>
		private bool m_DefTabStop;
		private Color m_DefForeColor;
		/// <summary>
		/// Control Lock/Readonly Info
		/// </summary>
		private bool m_bReadonly;
		/// <summary>
		/// Set by Lock and Unlock; UpdateLockStatus treats it like m_bReadonly, so either flag
		/// alone locks the control.
		/// </summary>
		private bool m_bLocked;
		/// <summary>
		/// Observers Informations
		/// </summary>
		private ArrayList m_SdkIdList;

		/// <summary>
		/// Helper class for registering observers
		/// </summary>
		private ObserverCallbackHelper m_ObserverCallbackHelper;

		/// <summary>
		/// Empty disables character filtering in OnTextChanged.
		/// </summary>
		private string m_ValidCharacters = "";
		/// <summary>
		/// When true, VALIDITY updates drive Visible.
		/// </summary>
		private bool m_UseValidity = true;
		/// <summary>
		/// Baseline text from the variable or SetValue; an edit matching it again is discarded, and
		/// discarding restores it.
		/// </summary>
		private string m_Value = "";

		/// <summary>
		/// When false, READONLY observer updates are ignored, but the Handling property still sets
		/// the read-only state.
		/// </summary>
		private bool m_UseHandling = true;
		private bool m_ShowToBeWrittenState = true;
		private enumReadonlyHandlingMode m_ReadonlyHandlingMode = enumReadonlyHandlingMode.Readonly;
		private string m_LabelFormat = "";
		/// <summary>
		/// Raw value last received; starts as an empty string so UpdateValue has something to
		/// format before the first update.
		/// </summary>
		private object m_ObjectValue = "";

		/// <summary>
		/// ms_enuDoc for handling context sensitive F1-help
		/// </summary>
		private string m_HelpContextId;

		/// <summary>
		/// m_strHelpAnchor is used to update dynamic hyperlinks
		/// </summary>
		private string m_HelpAnchor;

		#endregion

		#region Constructor/Destructer

		/// <summary>
		/// Constructor
		/// </summary>
		public BaseTextBox ()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

			// Default Foreground and Background Color
			m_DefForeColor = ForeColor;
			// Captured after initialisation so UpdateLockStatus and status colouring can return to
			// them.
			m_DefBackColor = BackColor;
			m_DefTabStop = TabStop;

			// Observer List
			m_SdkIdList = new ArrayList();

			// Observer Callback Helper
			m_ObserverCallbackHelper = new ObserverCallbackHelper(new OnObserverUpdateDelegate (OnObserverUpdate));
		}

		/// <summary>
		/// Destructor
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// A pending edit in AutoWrite mode is written before teardown.
			if (disposing) 
			{
				if ((m_VariableWriter != null)  &&  (ControlWriteValueMode == enumWriteValueMode.AutoWrite))
				{
					WriteValue();				
				}

				// Each observer was registered under its id string, which is the key removed here.
				if (m_ComponentManager != null  &&  m_SdkIdList != null)
				{
					// Observer by name (default) entfernen
					for ( int i = 0; i < m_SdkIdList.Count; i ++)
					{
						m_ComponentManager.RemoveComponent ((string) m_SdkIdList[i]);
					}
				}

				if (m_ObserverCallbackHelper != null)
				{
					m_ObserverCallbackHelper.Dispose();
				}

				if(components != null)
				{
					components.Dispose();
				}
			}

			// Cleared whether or not disposing is true.
			m_SdkIdList = null;
			m_ObserverCallbackHelper = null;
			m_VariableWriter = null;
			m_ComponentManager = null;
			m_DisplayManager = null;

			base.Dispose( disposing );
		}

		#endregion

		#region Member Funtions

		/// <summary>
		/// Initializes the Component
		/// </summary>
		private void InitializeComponent ()
		{
			components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Updates the value of the displayed text
		/// </summary>
		private void UpdateValue ()
		{
			string labeltext = "";

			// Blocked so that assigning Text below does not mark the control as changed.
			m_ChangeBlocked = true;

			// do some formating if defined
			if ( (m_LabelFormat != "")  &&  (m_ObjectValue.GetType () != typeof (string)) )
			{
				labeltext = string.Format ("{0:" + m_LabelFormat + "}", m_ObjectValue);
			}
			else
			{
				labeltext = m_ObjectValue.ToString ();
			}

			// set value to label
			Text = TranslateReadValue (labeltext);

			m_ChangeBlocked = false;

			// The translated text becomes the baseline for detecting and discarding edits.
			m_Value = Text;
		}

		/// <summary>
		/// The id's string form is the shared key for m_SdkIdList and the component manager.
		/// </summary>
		private void AddObserver (int id, CWGenericSDKModule.IXPComponent comp)
		{
			// add component to observer lists
			m_SdkIdList.Add (id.ToString());
			// add component
			m_ComponentManager.AddComponent (id.ToString(), comp);
		}

		/// <summary>
		/// Notifies only on a real transition, first the OnChanged subscribers and then the
		/// variable writer.
		/// </summary>
		private void SetChanged (bool changed)
		{
			if (m_Changed != changed)
			{
				m_Changed = changed;

				if (OnChanged != null)
				{
					OnChanged (this, m_Changed);
				}
				if (m_VariableWriter != null)
				{
					m_VariableWriter.OnChanged (this, m_Changed);
				}
			}
		}

		#endregion

		#region IBaseVariableManager Interface implementation

		/// <summary>
		/// Connection state changes have no effect on this control.
		/// </summary>
		void IBaseVariableManager.OnConnectionStatusChange(SDKTYPELIBLib.enumSDKConnectionState iStatus)
		{

		}

		/// <summary>
		/// Initializes the control
		/// </summary>
		void IBaseVariableManager.InitializeControl (CWGenericSDKModule.IXPComponentManager componentmanager,
			IBaseDisplayManager displaymanager)
		{
			int sdkid = 0;

			m_ComponentManager = componentmanager;
			m_DisplayManager = displaymanager;
			// Taken from Parent, so the control must already be placed in its container when this
			// runs.
			m_VariableWriter = BaseControl.GetVariableWriter (Parent);

			// NotDefined means the access type is inherited from the container; setting AccessType
			// explicitly overrides this.
			if (m_UsedSDKAccessType == SDKTYPELIBLib.enumSDKAccessType.enumSDKAcc_NotDefined)
			{
				m_UsedSDKAccessType = BaseControl.GetContainerAccessType (Parent);
			}

			// Newvalue gets assigned initially
			if (m_SDKVariable != "")
			{
				// get unique id
				sdkid = SDKComponentObserverDesc.GetNextId ();
				// Stored so DoOnUpdate can tell which observer a callback belongs to.
				m_SDKVariableId = sdkid;
				// create single observer
				AddObserver (sdkid, new CWGenericSDKModule.CWSingleObserver(	m_UsedSDKAccessType, m_SDKVariable,  
					m_ObserverCallbackHelper,sdkid, 
					new SDKTYPELIBLib.enumSDKStdAttributeObserver[]
					{ 
						SDKTYPELIBLib.enumSDKStdAttributeObserver.enumSDKStdObs_VALUE,
						SDKTYPELIBLib.enumSDKStdAttributeObserver.enumSDKStdObs_READONLY,
						SDKTYPELIBLib.enumSDKStdAttributeObserver.enumSDKStdObs_VALIDITY,
						SDKTYPELIBLib.enumSDKStdAttributeObserver.enumSDKStdObs_STATUS
					}));
			}
                        
			// The validation variable is observed only for its value.
			if (m_SDKValidateVariable != "")
			{
				// get unique id
				m_ValidateVariableId = SDKComponentObserverDesc.GetNextId ();
				// create single observer
				AddObserver (m_ValidateVariableId, new CWGenericSDKModule.CWSingleObserver(m_UsedSDKAccessType, m_SDKValidateVariable,  
					m_ObserverCallbackHelper,m_ValidateVariableId, 
					new SDKTYPELIBLib.enumSDKStdAttributeObserver[]
					{ 
						SDKTYPELIBLib.enumSDKStdAttributeObserver.enumSDKStdObs_VALUE 
					}));
			}
		}

		/// <summary>
		/// Locks the control
		/// </summary>
		void IBaseVariableManager.Lock ()
		{
			// Lock sets only its own flag and leaves m_bReadonly untouched.
			m_bLocked = true;
			UpdateLockStatus ();
		}

		/// <summary>
		/// Unlocks the variable
		/// </summary>
		void IBaseVariableManager.Unlock ()
		{
			m_bLocked = false;
			UpdateLockStatus ();
		}

		/// <summary>
		/// Matches DoOnUpdate so OnObserverUpdate can queue it with BeginInvoke.
		/// </summary>
		delegate void DoOnUpdateDelegate (int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue);

		/// <summary>
		/// Performs the actual updating
		/// </summary>
		private void DoOnUpdate(int iVariable, 
			SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue)
		{
			// Value
			if (iVariable == m_SDKVariableId)
			{
				switch (enObserver)
				{
					// An incoming value overrides a pending edit: it is discarded first (a no-op
					// in AutoWrite mode), then the new value is displayed.
					case SDKTYPELIBLib.enumSDKStdAttributeObserver.enumSDKStdObs_VALUE:
						m_ChangeBlocked = true;
						DiscardUnsavedChanges();
						m_ChangeBlocked = false;					
						m_ObjectValue = newValue;
						UpdateValue ();
						break;

					case SDKTYPELIBLib.enumSDKStdAttributeObserver.enumSDKStdObs_READONLY:

						if(m_UseHandling) {
							// The value is unboxed as int; 1 means read-only and any other value
							// means read-write.
							if ((int) newValue == 1)
							{
								m_bReadonly = true;
							}
							else
							{
								m_bReadonly = false;
							}
							UpdateLockStatus ();
						}
						break;

					case SDKTYPELIBLib.enumSDKStdAttributeObserver.enumSDKStdObs_VALIDITY:
						if (m_UseValidity) {
							// A false validity hides the control.
							Visible = System.Convert.ToBoolean(newValue);
						}
						break;

					case SDKTYPELIBLib.enumSDKStdAttributeObserver.enumSDKStdObs_STATUS:
						// In EnterKeyTrigger mode status updates leave the fore colour alone.
						if (ControlWriteValueMode != enumWriteValueMode.EnterKeyTrigger)
						{
							// TOBEWRITTEN shows the special colour; any other status restores the
							// default.
							if (m_ShowToBeWrittenState  &&  
								((SDKTYPELIBLib.enumSDKObserverStatusType) newValue == SDKTYPELIBLib.enumSDKObserverStatusType.enumSDKObsStat_TOBEWRITTEN))
							{
								ForeColor = CConsts.CCOLOR_TOBEWRITTEN;
							}
							else
							{
								ForeColor = m_DefForeColor;
							}
						}
						break;
				}
			}
				// Validate
			else if (iVariable == m_ValidateVariableId)
			{
				// The message is split with NextString at ":" and then "="; only "UPDATE" followed
				// by this control's VariableName is accepted, and the remaining text becomes the
				// display.
				string textandname = newValue.ToString ();

				if (CToolFunctions.NextString(ref textandname, ":") == "UPDATE"  &&  
					CToolFunctions.NextString(ref textandname, "=") == m_SDKVariable)
				{
					// change value but block value changing
					m_ChangeBlocked = true;
					Text = textandname;
					m_ChangeBlocked = false;

					// In AutoWrite and EnterKeyTrigger modes the accepted text is written at once;
					// m_Changed is forced true because WriteValue writes only pending changes.
					switch (ControlWriteValueMode)
					{
						case enumWriteValueMode.AutoWrite:
						case enumWriteValueMode.EnterKeyTrigger:
							m_Changed = true;
							WriteValue ();
							break;
					}
				}
			}
		}

		/// <summary>
		/// Observer update method. Delegates the update to the UI thread
		/// </summary>
		private void OnObserverUpdate (int iVariable, 
			SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue)
		{
			// Updates arriving after disposal are dropped; from other threads they are queued with
			// BeginInvoke, and this method does not wait for them.
			if (!IsDisposed)
			{
				if (InvokeRequired)
				{
					this.BeginInvoke (new DoOnUpdateDelegate (DoOnUpdate),
						new object[] {iVariable, enObserver, newValue});
					return;
				}
				DoOnUpdate (iVariable, enObserver, newValue);
			}
		}

		#endregion

		#region Private Properties Desc

		/// <summary>
		/// Reflects only the read-only flag, not the Lock state.
		/// </summary>
		[DefaultValue (enumHandling.ReadWrite)]
		public enumHandling Handling
		{
			get
			{
				if (m_bReadonly)
				{
					return enumHandling.ReadOnly;
				}
				return enumHandling.ReadWrite;
			}
			set
			{
				// Set Readonly status
				if (value == enumHandling.ReadOnly)
				{
					m_bReadonly = true;
				}
				else
				{
					m_bReadonly = false;						
				}

				UpdateLockStatus ();
			}
		}

		/// <summary>
		/// Gates only observer-driven READONLY updates.
		/// </summary>
		[DefaultValue(true)]
		public bool UseHandling 
		{
			get { return m_UseHandling; }
			set { m_UseHandling = value; }
		}
#endregion

		#region IBaseVariable/2 Interface implementation

		public event DelegateOnChanged OnChanged;

		/// <summary>
		/// Schreibt Zuweisung fuer Validate-Variable
		/// </summary>
		public bool ValidateVariable ()
		{
			// For VariableName "Speed", Text "12" and an additional "Unit" holding "mm", the
			// string sent is "VALIDATE:Speed=12|Unit=mm"; names whose value cannot be fetched are
			// skipped. It returns true whenever a validation variable is set, whatever the writer
			// reports.
			bool bret = false;

			// Validatevariable schreiben
			if (m_SDKValidateVariable != "")
			{
				// build string with variable/value : VALIDATE:<own variable>=<new value>
				string result = "VALIDATE:" + m_SDKVariable + "=" + Text;
				if (m_AdditionalValidateVariables != null)
				{
					object val = null;
					for (int i = 0; i < m_AdditionalValidateVariables.Length; i++)
					{
						if (m_DisplayManager.GetCurrentValue (m_AdditionalValidateVariables[i], ref val) == true)
						{
							result = result + "|" + m_AdditionalValidateVariables[i] + "=" + val.ToString ();
						}
					}
				}
				m_VariableWriter.WriteVariable (m_UsedSDKAccessType, m_DisplayManager.WriteMenuName, 
					m_SDKValidateVariable, result);
				bret = true;
			}
			return bret;
		}

		[DefaultValue ("")]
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
		/// The setter updates both fields, so an explicit value replaces any inherited container
		/// access type.
		/// </summary>
		[DefaultValue (SDKTYPELIBLib.enumSDKAccessType.enumSDKAcc_System)]
		public SDKTYPELIBLib.enumSDKAccessType AccessType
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

		[DefaultValue (true)]
		public bool ShowToBeWrittenState
		{
			get {return m_ShowToBeWrittenState;}
			set {m_ShowToBeWrittenState = value;}
		}

		/// <summary>
		/// Always reports Text; assignments are ignored.
		/// </summary>
		[DefaultValue (enumSDKLabelUsage.Text)]
		public enumSDKLabelUsage LabelUsage
		{
			get
			{
				return enumSDKLabelUsage.Text;
			}
			set
			{
			}
		}

		[DefaultValue (enumWriteValueMode.UseContainerSetting)]
		public enumWriteValueMode WriteValueMode
		{
			get {return m_WriteValueMode;}
			set {m_WriteValueMode = value;}
		}

		/// <summary>
		/// Writes the displayed value to the variable
		/// </summary>
		public bool WriteValue ()
		{
			// Returns the writer's result, or true when there is nothing to write; m_Value is not
			// updated here, so the baseline changes only when the variable's new value comes back
			// through the observer.
			bool b=false;
			if (m_Changed  &&  m_VariableWriter != null)
			{
				b = m_VariableWriter.WriteVariable (m_UsedSDKAccessType, m_DisplayManager.WriteMenuName, 
					m_SDKVariable, TranslateWriteValue (Text));

				// Removes the unsaved-change indicator: the Enter tooltip in EnterKeyTrigger mode,
				// otherwise the bold font.
				switch (ControlWriteValueMode)
				{
					case enumWriteValueMode.EnterKeyTrigger:
						if (m_DisplayManager != null  &&  m_DisplayManager.ToolTipManager != null)
						{
							m_DisplayManager.ToolTipManager.SetStaticToolTip(this, ToolTipInfo.Empty, ToolTipStaticPosition.Top);
						}
						break;
					default:
						Font = new Font (Font, FontStyle.Regular);
						break;
				}
				SetChanged (false);
			}
			else
			{
				b=true;
			}
			return b;
		}

		[DefaultValue (true)]
		public bool UseValidity 
		{
			get { return m_UseValidity; }
			set { m_UseValidity = value; }
		}

		/// <summary>
		/// Discards unsaved changes of the displayed value
		/// </summary>
		public bool DiscardUnsavedChanges()
		{
			// Returns true only if an edit was discarded; in AutoWrite mode nothing is ever
			// discarded.
			bool bret = false;
			if (ControlWriteValueMode != enumWriteValueMode.AutoWrite  &&  m_Changed)
			{
				if (Text != m_Value)
				{
					m_ChangeBlocked = true;
					Text = m_Value;
					m_ChangeBlocked = false;
				}

				switch (ControlWriteValueMode)
				{
					case enumWriteValueMode.EnterKeyTrigger:
						if (m_DisplayManager != null  &&  m_DisplayManager.ToolTipManager != null)
						{
							m_DisplayManager.ToolTipManager.SetStaticToolTip(this, ToolTipInfo.Empty, ToolTipStaticPosition.Top);
						}
						break;
					default:
						Font = new Font (Font, FontStyle.Regular);
						break;
				}
				SetChanged (false);
				m_Validate = false;
				bret = true;
			}
			return bret;
		}

		public bool GetValue (ref object value)
		{
			// Returns the displayed text, including any unsaved edit.
			value = Text;
			return true;
		}

		public bool SetValue (object value)
		{
			m_Value = value.ToString ();
			// Text is assigned without m_ChangeBlocked, so OnTextChanged processes it as it would
			// a user edit.
			Text = value.ToString ();
			return true;
		}
		#endregion

		#region IBaseVariable2 Interface implementation

		[DefaultValue (enumReadonlyHandlingMode.Readonly)]
		public enumReadonlyHandlingMode ReadonlyHandlingMode
		{
			get {return m_ReadonlyHandlingMode;}
			// Reapplies the lock appearance immediately in the new mode.
			set 
			{
				m_ReadonlyHandlingMode = value;
				UpdateLockStatus ();
			}
		}

		[DefaultValue("")]
		public string LabelFormat
		{
			get { return m_LabelFormat; }
			// Changing the format redisplays the current value immediately.
			set {
				if (m_LabelFormat != value)
				{
						m_LabelFormat = value;
						UpdateValue ();
				}
			}
		}

		#endregion

		#region IBaseHelp Interface implementation

		public string HelpContextId
		{
			get { return m_HelpContextId; }
			set	 { m_HelpContextId = value; }
		}
		
		/// <summary>
		/// Stored only; this control does not read it.
		/// </summary>
		[DefaultValue(null)]
		public string HelpAnchor
		{
			get { return m_HelpAnchor; }
			set	 { m_HelpAnchor = value; }
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Valid Charactersd for the input
		/// </summary>
		[DefaultValue ("")]
		public string ValidCharacters
		{
			// Passed to CToolFunctions.ValidateControlText on every unblocked text change.
			get {return m_ValidCharacters;}
			set {m_ValidCharacters = value;}
		}

		/// <summary>
		/// Color for Readonly display, if not empty
		/// </summary>
		[DefaultValue (typeof(Color), "")]
		public Color ReadOnlyBackColor 
		{
			get {return m_ReadonlyBackColor;}
			set {m_ReadonlyBackColor = value;}
		}

		/// <summary>
		/// Name of the Variable sending the Validate Event
		/// </summary>
		[DefaultValue ("")]
		public String ValidationVariableName
		{
			get
			{
				return m_SDKValidateVariable;
			}
			set
			{
				m_SDKValidateVariable = value;
			}
		}

		public void SetAdditionalValidationVariables (string[] variables)
		{
			// Keeps the array reference; ValidateVariable reads it each time it runs.
			m_AdditionalValidateVariables = variables;
		}

		#endregion

		#region TextBox overrides

		/// <summary>
		/// Leave and WM_KILLFOCUS can both reach ValidateAndWriteValue; the flags cleared by the
		/// first call keep the second from writing again.
		/// </summary>
		protected override void OnLeave(EventArgs e)
		{
			// Validatevariable schreiben
			ValidateAndWriteValue (false);

			base.OnLeave (e);

		}
		/// <summary>
		/// Losing focus is handled like leaving, without the Enter flag.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_KILLFOCUS)
			{
				ValidateAndWriteValue (false);
			}
			base.WndProc (ref m);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			if (!m_ChangeBlocked)
			{
				bool flag=true;

				// Filtering runs under the block because it may change Text; a false result
				// rejects the edit, so no change flag or indicator is set.
				if (m_ValidCharacters != "")
				{
					m_ChangeBlocked = true;
					flag = CToolFunctions.ValidateControlText(this, m_ValidCharacters);
					if (!flag)
					{
						// this moves the cursor one to the end (otherwise the cursor is after the deleted char)
						SelectionStart = Text.Length;
					}
					m_ChangeBlocked = false;
				}

				if (flag)
				{
					// The first accepted edit marks the control changed and shows the indicator:
					// an Enter tooltip in EnterKeyTrigger mode, a bold font otherwise.
					if (!m_Changed)
					{
						SetChanged (true);
						// display the characteristic of the unsaved change
						switch (ControlWriteValueMode)
						{
							case enumWriteValueMode.EnterKeyTrigger:
								if (m_DisplayManager != null  &&  m_DisplayManager.ToolTipManager != null)
								{
									m_DisplayManager.ToolTipManager.SetStaticToolTip (this, 
										new ToolTipInfo (m_DisplayManager.KeyEnterTooltip), ToolTipStaticPosition.Top);
								}
								break;
							default:
								Font = new Font (Font, FontStyle.Bold);
								break;
						}
					}

					else if ( m_Value == Text)
					{	
						DiscardUnsavedChanges();
					}
					// Every accepted edit requests validation on the next write trigger.
					m_Validate=true;
				}


			}
			base.OnTextChanged(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			switch (e.KeyChar)
			{
				// Enter validates and writes; in AutoWrite and EnterKeyTrigger modes the key is
				// marked handled.
				case '\r':
					ValidateAndWriteValue (true);
					switch (ControlWriteValueMode)
					{
						case enumWriteValueMode.AutoWrite:
						case enumWriteValueMode.EnterKeyTrigger:
							e.Handled = true;
							break;
					}
					break;
				// Escape discards the edit only in EnterKeyTrigger mode.
				case '\x1B':
					if (ControlWriteValueMode == enumWriteValueMode.EnterKeyTrigger)
					{
						DiscardUnsavedChanges ();
						e.Handled = true;
					}
					break;
			}
			base.OnKeyPress (e);
		}

		/// <summary>
		/// The read-only appearance may copy the parent's background, so it is reapplied when that
		/// colour changes.
		/// </summary>
		protected override void OnParentBackColorChanged(EventArgs e)
		{
			// Update Lock Status (because "BackColor Mode")
			UpdateLockStatus ();
		}
		#endregion


		#region Private/Protected Member Funtions

		/// <summary>
		/// Gets write mode to use for this control
		/// </summary>
		private enumWriteValueMode ControlWriteValueMode
		{
			get
			{
				// Without a display manager, UseContainerSetting falls back to AutoWrite.
				enumWriteValueMode writeValueMode = m_WriteValueMode;
				if (m_WriteValueMode == enumWriteValueMode.UseContainerSetting)
				{
					if (m_DisplayManager != null)
					{
						writeValueMode = m_DisplayManager.DefaultWriteValueMode;
					}
					else
					{
						writeValueMode = enumWriteValueMode.AutoWrite;
					}
				}
				return writeValueMode;
			}
		}

		private void ValidateAndWriteValue (bool enterkeyflag)
		{
			enumWriteValueMode writemode = ControlWriteValueMode;

			// if value changed verify and write value
			if (m_Validate  &&  m_VariableWriter != null)
			{
				// Validation is sent only after an edit and with a writer present, and in
				// EnterKeyTrigger mode only when Enter was pressed.
				if ( (writemode != enumWriteValueMode.EnterKeyTrigger)  ||
					((writemode == enumWriteValueMode.EnterKeyTrigger) && enterkeyflag) )
				{
					m_Validate = false;
					ValidateVariable ();
				}
			}

			// write value
			switch (writemode)
			{
				case enumWriteValueMode.AutoWrite:
					WriteValue ();
					break;
				case enumWriteValueMode.EnterKeyTrigger:
					if (enterkeyflag)
					{
						WriteValue ();
					}
					else
					{
						DiscardUnsavedChanges ();
					}
					break;
			}
		}

		/// <summary>
		/// Set up the readonly- / lock-appearance
		///  according to readonly state and lock state
		/// </summary>
		private void UpdateLockStatus ()
		{
			// In Readonly mode the background, tab stop and ReadOnly are changed; in any other
			// mode only Enabled is toggled.
			if (m_bReadonly || m_bLocked)
			{
				if (m_ReadonlyHandlingMode == enumReadonlyHandlingMode.Readonly)
				{
					// Set the Control BackColor to the nearest user control background
					//  defined by colorprovider-extender
					if (m_ReadonlyBackColor == Color.Empty)
					{
						if (Parent != null)
						{
							BackColor = Parent.BackColor;
						}
					}
					else
					{
						BackColor = m_ReadonlyBackColor;
					}
					TabStop = false;
					ReadOnly = true;
				}
				else
				{
					Enabled = false;
				}
			}
			else
			{
				if (m_ReadonlyHandlingMode == enumReadonlyHandlingMode.Readonly)
				{
					BackColor = m_DefBackColor;
					TabStop = m_DefTabStop;
					ReadOnly = false;
				}
				else
				{
					Enabled = true;
				}
			}
		}

		/// <summary>
		/// Übersetzen des Writetextes
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		protected virtual string TranslateWriteValue (string text)
		{	
			// Identity hook applied by WriteValue; ValidateVariable sends the raw Text instead.
			return text;
		}
		/// <summary>
		/// Übersetzen des Lesetextes
		/// </summary>
		/// <param name="text"></param>
		protected virtual string TranslateReadValue (string text)
		{	
			// Identity hook applied by UpdateValue; its result becomes both the display and the
			// baseline.
			return text;
		}
		#endregion
	}
}
