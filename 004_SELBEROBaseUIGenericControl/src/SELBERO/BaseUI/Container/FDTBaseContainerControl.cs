using System;
using System.ComponentModel;
using System.Windows.Forms;
using SDKTYPELIBLib;
using CWGenericSDKModule;
using CodeWrights.JobManager;
using CodeWrights.WinForms.Controls;
using SELBERO.BaseUI.Classes;
using SELBERO.BaseUI.Jobs;
using SELBERO.BaseUI.GenericControl;
using SELBERO.BaseUI.General;
using SELBERO.Language;

namespace SELBERO.BaseUI.Container
{
	public class FDTBaseContainerControl : FDTCWSDKGuiContainer, IBaseDisplayManager, IBaseVariableWriter
	{
		private System.ComponentModel.Container components;
		private System.Windows.Forms.ToolTip		BaseToolTip;
		private bool								m_HandleDisplays = true;
		private string								m_ActiveDisplay = "";
		private string								m_DefaultDisplay = "";
		private bool								m_WriteMenuNameSet = false;
		private string								m_WriteMenuName = "";
		private SDKTYPELIBLib.enumSDKAccessType		m_AccessType = enumSDKAccessType.AccessDirect;
		private clsJobManager						m_JobManager = null;
		private ToolTipManager						m_TooltipManager = null;
		
		private string								m_KeyEnterTooltipText = "Press [Enter] to accept the new value.";
		private string								m_KeyEnterTooltipVariable = "";
		private int									m_KeyEnterTooltipVariableId = 0;
		private string								m_HelpfileName = "";
		private string								m_HelpfileVariable = "";
		private int									m_HelpfileVariableId = 0;

		private bool								m_LastErrorFail = false;
		private int									m_LastErrorSDKVariableId = 0;
		private string								m_LastErrorValue = "";
		private string								m_LastErrorVariable = "";

		private enumWriteValueMode					m_DefaultWriteValueMode;

		private ObserverCallbackHelper				m_ObserverCallbackHelper;
		private DianavLoc							m_DianavLoc = null;
		private Object								m_LockObject = new Object();

		public FDTBaseContainerControl(bool bHandleDisplays, bool bUseLabelModule) :
			base(bUseLabelModule)
		{
			// This call is required by the Windows.Forms Designer.
			m_HandleDisplays = bHandleDisplays;
			m_ObserverCallbackHelper = new ObserverCallbackHelper(new OnObserverUpdateDelegate(OnObserverUpdate));
			InitializeComponent();
		}

		public FDTBaseContainerControl(bool handledisplays) :
			base(true) 
		{
			// This call is required by the Windows.Forms Designer.
			m_HandleDisplays = handledisplays;
			m_ObserverCallbackHelper = new ObserverCallbackHelper(new OnObserverUpdateDelegate(OnObserverUpdate));
			InitializeComponent();
		}

		public FDTBaseContainerControl() :
			base(true) 
		{
			// This call is required by the Windows.Forms Designer.
			m_ObserverCallbackHelper = new ObserverCallbackHelper(new OnObserverUpdateDelegate(OnObserverUpdate));
			InitializeComponent();
		}

	
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				if (m_TooltipManager != null)
				{
					m_TooltipManager.Dispose();
				}
				if (m_ObserverCallbackHelper != null)
				{
					m_ObserverCallbackHelper.Dispose();
				}
			}
			// These references are cleared on both dispose paths, so lazy getters such as
			// JobManager would create new instances if used after disposal.
			m_ObserverCallbackHelper = null;
			m_JobManager = null;
			m_TooltipManager = null;
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.BaseToolTip = new System.Windows.Forms.ToolTip(this.components);
			// 
			// CWFDTGuiControlContainer
			// 
			this.Name = "CWFDTGuiControlContainer";
			this.Size = new System.Drawing.Size(524, 396);

		}
		#endregion

		protected override void OnInitialized()
		{
			// get all controls that implement IBaseVariableManager and init them
			InitControls(this);
			// if defined create the observer for the TooltipText    
			if (m_KeyEnterTooltipVariable != "")
			{
				// Observers are registered under their numeric id as the component key.
				// OnObserverUpdate tells the tooltip, helpfile and error observers apart by
				// comparing against these stored ids.
				m_KeyEnterTooltipVariableId = SDKComponentObserverDesc.GetNextId();
				ComponentManager.AddComponent(m_KeyEnterTooltipVariableId.ToString(), 
					new CWSingleObserver(m_AccessType, m_KeyEnterTooltipVariable, m_ObserverCallbackHelper, m_KeyEnterTooltipVariableId, 
					new enumSDKStdAttributeObserver[] {enumSDKStdAttributeObserver.AttrDisplayValue}));				
			}
			if (m_HelpfileVariable != "")
			{
				m_HelpfileVariableId = SDKComponentObserverDesc.GetNextId();
				// Always uses direct access, unlike the tooltip observer, which follows
				// AccessType.
				ComponentManager.AddComponent(m_HelpfileVariableId.ToString(), 
					new CWSingleObserver(enumSDKAccessType.AccessDirect, m_HelpfileVariable, m_ObserverCallbackHelper, m_HelpfileVariableId, 
					new enumSDKStdAttributeObserver[] {enumSDKStdAttributeObserver.AttrValue}));				
			}
			// on initialization call OnConnectionStateChange of any control that implements IBaseVariableManager
			OnConnectionStateChange(CurrentConnectionState);		
		}      

		private void OnLock(Control ctrlcontainer)
		{
			foreach (Control ctrl in ctrlcontainer.Controls)
			{
				if (ctrl is IBaseVariableManager)
				{
					((IBaseVariableManager)ctrl).Lock();
				}
				this.OnLock(ctrl);
			}
		}
		protected override void OnLock()
		{
			this.OnLock(this);
			base.OnLock ();
		}

		private void OnUnlock(Control ctrlcontainer)
		{
			foreach (Control ctrl in ctrlcontainer.Controls)
			{
				if (ctrl is IBaseVariableManager)
				{
					((IBaseVariableManager)ctrl).Unlock();
				}
				this.OnUnlock(ctrl);
			}
		}
		protected override void OnUnlock()
		{
			this.OnUnlock(this);
			base.OnUnlock ();
		}

		/// <summary>
		/// Given a help context id this function displays the matching help.
		/// Such an id is predefined in a TU which references to the name of 
		/// an external helpfile. The helpfile can be a windows helpfile 
		/// (name.chm) or a HTMLHelp.
		/// </summary>
		public bool ShowHelp(string helpcontextid)
		{
			bool result = false;
			if (m_HelpfileName != "")
			{
				// The keyword form shows the topic as HelpNavigator.Topic does; Mono passes only this form to its help viewer.
				Help.ShowHelp(this, m_HelpfileName, helpcontextid);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Each control that implements the interface IBaseVariable calls validate in this function.
		/// The interface IBaseVariable is implemented by every control that deals with the write of variables
		/// in the process data base.
		/// </summary>
		public bool ValidateValues(string errorvariable)
		{
			// if there is an error variable defined then
			// an SDK component is created for it
			if (errorvariable != "")
			{
				// A fresh observer id is taken on every call, and it is removed again once the
				// walk is done. That keeps the id non-zero only while validation runs, and
				// OnObserverUpdate relies on this.
				m_LastErrorSDKVariableId = SDKComponentObserverDesc.GetNextId();
				ComponentManager.AddComponent(m_LastErrorSDKVariableId.ToString(), 
					new CWSingleObserver(m_AccessType, errorvariable, 
										 m_ObserverCallbackHelper, m_LastErrorSDKVariableId, 
										 new enumSDKStdAttributeObserver[] {enumSDKStdAttributeObserver.AttrValue}));
			}
			else
			{
				m_LastErrorSDKVariableId = 0;
			}

			//reset the error handling information
			m_LastErrorVariable = "";
			m_LastErrorValue = "";
			m_LastErrorFail = false;
			// now call the validate of every control
			this.ValidateValues (this);
			if (errorvariable != "")
			{
				ComponentManager.RemoveComponent (m_LastErrorSDKVariableId.ToString());
				m_LastErrorSDKVariableId = 0;
			}
			return (!m_LastErrorFail);
		}

		private bool ShowDisplay(Control ctrlcontainer, string displayname)
		{
			bool bresult = false;
			foreach (Control ctrl in ctrlcontainer.Controls)
			{
				if (ctrl is BaseDisplayControl)
				{
					if (((BaseDisplayControl)ctrl).DisplayName == displayname)
					{
						ctrl.Visible = true;
						bresult = true;
					}
				}
				// Every branch is searched even after a match, and OnShowDisplay is raised at each
				// nesting level where a match was found, so it can fire more than once for nested
				// displays.
				bresult = bresult || ShowDisplay(ctrl, displayname);
			}
			if (bresult)
			{
				OnShowDisplay (displayname);
			}
			return bresult;
		}

		private void MakeInvisible(Control ctrlcontainer)
		{
			foreach (Control ctrl in ctrlcontainer.Controls)
			{
				if (ctrl is BaseDisplayControl)
				{
					ctrl.Visible = false;
				}
				this.MakeInvisible (ctrl);
			}
		}

		/// <summary>
		/// Show a certain display ... all displays registered with the container upon control load
		/// will be made invisible. This call will hold the required display visible.
		/// NOTE: If the display is not found within the container then all displays will remain
		/// invisible.
		/// </summary>
		public virtual bool ShowDisplay(string displayname)
		{
			bool bresult = false;
			// When the container does not handle displays, only the name is recorded and no
			// visibility changes. The call then always succeeds, even for an unknown name.
			if (m_HandleDisplays)
			{
				// Layout is suspended so that hiding every display and showing the target one are
				// laid out in a single pass.
				this.SuspendLayout ();
				MakeInvisible (this);
				// Cleared before searching, so that after a failed lookup ActiveDisplay falls back
				// to DefaultDisplay.
				m_ActiveDisplay = "";
				// if the display is "" than everything stays invisible
				if (displayname != "")
				{
					bresult = ShowDisplay (this, displayname);
					if (bresult)
					{
						m_ActiveDisplay = displayname;
					}
				}
				else
				{
					// An empty name counts as success, with every display left hidden.
					bresult = true;
				}
				this.ResumeLayout (true);
			}
			else
			{
				m_ActiveDisplay = displayname;			
				bresult = true;
			}
			return bresult;
		}

		/// <summary>
		/// Writes the values of all controls inside the container.
		/// </summary>
		public bool WriteValues()
		{
			return this.WriteValues (this);
		}

		/// <summary>
		/// Returns the name of the current active display.
		/// </summary>
		public string ActiveDisplay
		{
			get
			{
				if (m_ActiveDisplay != "")
				{
					return m_ActiveDisplay;
				}
				else
				{
					return m_DefaultDisplay;
				}
			}
		}

		/// <summary>
		/// Sets or returns the access type to use with all SDK components and observers inside the container.
		/// Setting it not to be direct will result to an loading of the numeric texts off-line which takes
		/// a while of course, but then the language can be dynamically switched.
		/// </summary>
		public SDKTYPELIBLib.enumSDKAccessType AccessType
		{
			get
			{
				return m_AccessType;
			}
			set
			{
				m_AccessType = value;
				// AccessSentinel is never stored; it is replaced by AccessDirect.
				if(m_AccessType == SDKTYPELIBLib.enumSDKAccessType.AccessSentinel)
				{
					m_AccessType = SDKTYPELIBLib.enumSDKAccessType.AccessDirect;
				}
			}
		}
		/// <summary>
		/// Sets or returns the name of the default display.
		/// </summary>
		public string DefaultDisplay
		{
			get
			{
				return m_DefaultDisplay;
			}
			set
			{
				m_DefaultDisplay = value;
			}
		}

		/// <summary>
		/// Returns a reference to the job manager of the container
		/// </summary>
		public clsJobManager JobManager
		{
			get
			{
				// The job manager is created lazily on first use and then reused for every queued
				// job.
				if (m_JobManager == null)
				{
					string asmname = this.GetType().Assembly.FullName;
					// The assembly's simple name is everything before the first comma of its full
					// name.
					m_JobManager = new clsJobManager(false, -1, this.GetType(), asmname.Substring(0, asmname.IndexOf(',')));
				}
				return m_JobManager;
			}
		}

		/// <summary>
		/// This call will directly initiates a function call to SDKManager::DestroyModule,
		/// so please carefully check if your module might request data form the SDK 
		/// remomber calling the modules close when adressing the ModuleID!
		/// </summary>
		public bool CloseUI()
		{
			return JobManager.QueueJob(new CJobDestroyModule(SDKManager, ModuleID, new delAsyncJobExecute(CJobDestroyModule.DestroyModuleJobExecuter)));
		}

		public bool StartMethod(string method)
		{
			bool bresult = false;
			ISDKDDObjectID menuid = null;
			ISDKDDObjectID methodid = null;

			methodid = SDKManager.GetObjectID(m_AccessType, method);
			// Fails without queueing anything when the method cannot be resolved. The menu id
			// comes from ActiveDisplay and may be null; it is passed on as is.
			bresult = (methodid != null);
			if (bresult)
			{
				menuid = SDKManager.GetObjectID(m_AccessType, this.ActiveDisplay);
			}
			if (bresult)
			{
				bresult = JobManager.QueueJob(
					new CJobStartMethod(SDKManager, menuid, methodid, 
					new delAsyncJobExecute(CJobStartMethod.StartMethodJobExecuter)));
			}
			return bresult;
		}

		public bool DiscardUnsavedChanges()
		{
			bool bresult = false;
			bresult = DiscardUnsavedChanges(this);
			this.OnDiscardUnsavedChanges (bresult);
			return bresult;
		}

		public virtual void OnChanged(object sender, bool changed)
		{
		}

		public bool GetCurrentValue(string variablename, ref object value)
		{
			return GetCurrentValue (this, variablename, ref value);
		}

		/// <summary>
		/// Sets or returns the default value write mode. The default is "value has been modified" which
		/// means if an input control goes in edit state. Each input control related its behaviour
		/// to this container property if the container setting is returned.
		/// </summary>
		public enumWriteValueMode DefaultWriteValueMode
		{
			get
			{
				return m_DefaultWriteValueMode;
			}
			set
			{
				// UseContainerSetting is ignored here, because the container itself is where that
				// setting resolves to.
				if (value != enumWriteValueMode.UseContainerSetting)
				{
					m_DefaultWriteValueMode = value;
				}
			}
		}

		#region IBaseDisplayManager Members

		void IBaseDisplayManager.SetTooltip(Control control, string text)
		{
			BaseToolTip.SetToolTip(control, text);
		}

		/// <summary>
		/// This is the text that all edit controls within the container are
		/// expected to display within their tooltip.
		/// </summary>
		string IBaseDisplayManager.KeyEnterTooltip
		{
			get
			{
				return m_KeyEnterTooltipText;
			}
		}

		/// <summary>
		/// Returns a tooltipmanager that plugs over the standard windows tooltip.
		/// </summary>
		ToolTipManager IBaseDisplayManager.ToolTipManager
		{
			get
			{
				// The tooltip manager is created once and registered in components, so Dispose
				// also releases it through the container.
				if (m_TooltipManager == null)
				{
					m_TooltipManager = new ToolTipManager(this.components);
					m_TooltipManager.AutoPopDelay = 5000;
					m_TooltipManager.InitialDelay = 0;
					m_TooltipManager.IsBalloon = true;
					m_TooltipManager.MaxWidth = 400;
					m_TooltipManager.ReshowDelay = 0;
				}
				return m_TooltipManager;
			}
		}

		/// <summary>
		/// Contains the name of the menu written to the datapoint after the value of a variable of a display
		/// has been written.
		/// </summary>
		public string WriteMenuName
		{
			get
			{
				if (m_WriteMenuNameSet)
				{
					return m_WriteMenuName;
				}
				// Without an explicit SetWriteMenu, this returns the raw active display, not the
				// DefaultDisplay fallback that ActiveDisplay uses.
				return this.m_ActiveDisplay;
			}
		}

		/// <summary>
		/// Sets the menu name for specific write actions of a display.
		/// </summary>
		/// <param name="menuname">
		/// Set the menu name to a specific name required otherwise pass null to overrule any setting to have the default behaviour.
		/// </param>
		public void SetWriteMenu(string menuname)
		{
			if (menuname != null)
			{
				m_WriteMenuName = menuname;
				m_WriteMenuNameSet = true;
			}
			else
			{
				m_WriteMenuNameSet = false;
			}
		}

		void IBaseDisplayManager.ShowErrorMessage(string text)
		{
			// Errors go through the SDK user-interaction interface when the manager provides it;
			// otherwise a plain message box titled with the module id is shown.
			ISDKUserInteraction ui = this.SDKManager as ISDKUserInteraction;
			if (ui != null)
			{
				ui.ErrorMessage(this.ModuleID, text);
			}
			else
			{
				MessageBox.Show(text, ModuleID);
			}
		}
		#endregion

		/// <summary>
		/// This call writes a value to a process variable. The name of the display must be passed in case
		/// the button control is not inside of a display.
		/// </summary>
		public bool WriteVariable(SDKTYPELIBLib.enumSDKAccessType accesstype, string displayname,
			string variablename, object newvalue)
		{
			return this.WriteVariable (accesstype, displayname, variablename, newvalue, null);
		}

		/// <summary>
		/// This call writes a value to a process variable. The name of the display must be passed in case
		/// the button control is not inside of a display.
		/// </summary>
		public bool WriteVariable(SDKTYPELIBLib.enumSDKAccessType accesstype, string displayname,
			string variablename, object newvalue, SDKTYPELIBLib.ISDKAsyncStatus status)
		{
			bool bresult = false;
			if (SDKManager != null)
			{
				try
				{
					SDKTYPELIBLib.ISDKDDObjectID lookupoptionmenu = null;
					bresult = true;
					// An empty display name skips the menu lookup and writes the variable without
					// the menu enter/exit bracket.
					if (displayname != "")
					{
						lookupoptionmenu = SDKManager.GetObjectID (accesstype, displayname);
						bresult = (lookupoptionmenu != null);
					}
					if (bresult)
					{
						SDKTYPELIBLib.ISDKDDObjectID variableid = 
							SDKManager.GetObjectID(accesstype, variablename);
						// If the variable cannot be resolved or no processing object exists,
						// nothing is written and the method returns false.
						bresult = (variableid != null) && (this.SDKProcessing != null);
						if (bresult)
						{
							if (lookupoptionmenu != null)
							{
								SDKProcessing.StartMenu (lookupoptionmenu, null);
								SDKProcessing.EnterMenuObject (lookupoptionmenu, variableid, null);
							}
							SDKProcessing.ExecuteMenuObject (lookupoptionmenu, variableid, newvalue, status);
							if (lookupoptionmenu != null)
							{
								SDKProcessing.ExitMenuObject (lookupoptionmenu, variableid, null);
								SDKProcessing.ExitMenu (lookupoptionmenu, null);
							}
						}
					}
				}
				catch
				{
					bresult = false;
				}
			}
			return bresult;
		}

		protected virtual void OnShowDisplay(string displayname)
		{
		}

		protected virtual void OnDiscardUnsavedChanges(bool success)
		{
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			// Displays directly on the container start hidden. Nested displays are hidden only by
			// ShowDisplay.
			if (m_HandleDisplays)
			{
				foreach (Control ctrl in this.Controls)
				{
					if (ctrl is BaseDisplayControl)
					{
						ctrl.Visible = false;
					}
				}
			}
		}

		protected override void OnConnectionStateChange(SDKTYPELIBLib.enumSDKConnectionState newstate)
		{
			OnConnectionStateChange (this, newstate);			
			// Child controls are notified before the base class, whereas the language change below
			// runs the base class first.
			base.OnConnectionStateChange(newstate);
		}

		protected override void OnLangIDChange(string strNewLangId)
		{
			base.OnLangIDChange (strNewLangId);
			OnLangIDChange (this, strNewLangId);
		}

		#region private member functions ...
		internal bool WriteValues(Control pctrl)
		{
			bool bresult = true;
			foreach (Control ctrl in pctrl.Controls)
			{
				if (ctrl is IBaseVariable)
				{
					// Every control is written even after an earlier failure. The result is false
					// when any write failed.
					if (!((IBaseVariable)ctrl).WriteValue())
					{
						bresult = false;
					}
				}
				else if ((ctrl is BaseDisplayControl) && (!((BaseDisplayControl)ctrl).WriteValues()))
				{
					bresult = false;
				}
				// do the iteration over the container structure ... we have to handle display controls and following display controls and sdkgui controls.
				if (this.WriteValues(ctrl) == false)
				{
					bresult = false;
				}
			}
			return bresult;
		}

		private void ValidateValues(Control pctrl)
		{
			foreach (Control ctrl in pctrl.Controls)
			{
				// first handle the IBaseVariable controls
				if (ctrl is IBaseVariable)
				{
					// The wait only happens when ValidateValues(string) registered an error
					// variable, which makes m_LastErrorSDKVariableId non-zero. With no error
					// variable, a control's own ValidateVariable result is not checked here.
					if (((IBaseVariable)ctrl).ValidateVariable() == true &&
						m_LastErrorSDKVariableId != 0)
					{
						// either we reached the control that seems to have an error
						// or finally with waiting for a certain time we reach the last error should not happen.
						string variablename = ((IBaseVariable)ctrl).VariableName;
						DateTime initdate = System.DateTime.Now;
						// Waits for the error variable's observer to report this control's
						// variable name, pumping messages with Application.DoEvents so that
						// OnObserverUpdate can run on this thread. After 3 seconds without a match
						// the validation counts as failed. Other UI events can be handled
						// re-entrantly during this loop.
						while (m_LastErrorVariable != variablename)
						{
							if (DateTime.Now - initdate >= new TimeSpan(0, 0, 0, 3, 0))
							{
								m_LastErrorFail = true;
								break;
							}
							Application.DoEvents();
						}
					}
					// A failure stops the whole walk. Controls after the failing one are not
					// validated, and the public ValidateValues returns false.
					if (m_LastErrorFail)
					{
						return;
					}
				}
				// do the iteration over the container structure ... we have to handle display controls and following display controls and sdkgui controls.
				this.ValidateValues (ctrl);
				if (m_LastErrorFail)
				{
					return;
				}
			}
		}

		private bool DiscardUnsavedChanges(Control pctrl)
		{
			bool bresult = false;
			foreach (Control ctrl in pctrl.Controls)
			{
				// first handle the IBaseVariable controls
				if (ctrl is IBaseVariable)
				{
					if (((IBaseVariable)ctrl).DiscardUnsavedChanges())
					{
						bresult = true;
					}
				}
				else if ((ctrl is BaseDisplayControl) && ((BaseDisplayControl)ctrl).DiscardUnsavedChanges())
				{
					bresult = true;
				}
				// do the iteration over the container structure ... we have to handle display controls and following display controls and sdkgui controls.
				if (this.DiscardUnsavedChanges (ctrl))
				{
					bresult = true;
				}
			}
			return bresult;
		}

		private bool GetCurrentValue(Control pctrl, string variablename, ref object value)
		{
			bool bresult = false;
			foreach (Control ctrl in pctrl.Controls)
			{
				// first handle the IBaseVariable controls
				if (ctrl is IBaseVariable)
				{
					bool availablecontrol = (((IBaseVariable)ctrl).VariableName == variablename);
					// A BaseLabel supplies a value only when it is a Value label, so caption
					// labels bound to the same variable are skipped.
					if (availablecontrol && ctrl is BaseLabel)
					{
						availablecontrol = (((BaseLabel)ctrl).LabelType == EnumBaseLabelType.Value);
					}
					if (availablecontrol && ((IBaseVariable)ctrl).GetValue(ref value))
					{
						bresult = true;
						break;
					}
				}
				else if (ctrl is BaseDisplayControl)
				{
					if(((BaseDisplayControl)ctrl).GetCurrentValue(variablename, ref value))
					{
						bresult = true;
						break;
					}
				}
				// do the iteration over the container structure ... we have to handle display controls and following display controls and sdkgui controls.
				if (GetCurrentValue (ctrl, variablename, ref value))
				{
					bresult = true;
					break;
				}
			}
			return bresult;
		}

		private void InitControls(Control ctrlcontainer)
		{
			foreach (Control ctrl in ctrlcontainer.Controls)
			{
				if (ctrl is IBaseVariableManager)
				{
					((IBaseVariableManager)ctrl).InitializeControl (this.ComponentManager, this);
				}
				this.InitControls(ctrl);
			}
		}

		private void OnConnectionStateChange(Control ctrlcontainer, enumSDKConnectionState newstate)
		{
			foreach (Control ctrl in ctrlcontainer.Controls)
			{
				if (ctrl is IBaseVariableManager)
				{
					((IBaseVariableManager)ctrl).OnConnectionStatusChange (newstate);
				}
				this.OnConnectionStateChange(ctrl, newstate);
			}
		}

		private void OnLangIDChange(Control ctrlcontainer, string languageid)
		{
			foreach (Control ctrl in ctrlcontainer.Controls)
			{
				// Only controls that implement IBaseVariableManager2 receive language changes;
				// plain IBaseVariableManager controls do not.
				if (ctrl is IBaseVariableManager2)
				{
					((IBaseVariableManager2)ctrl).OnLanguageIdChange (languageid);
				}
				this.OnLangIDChange(ctrl, languageid);
			}
		}

		private void OnObserverUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			// Ids are compared in order. An id of 0 means "not registered", so an unset id can
			// match only while the incoming iVariable is also 0.
			if (iVariable == m_LastErrorSDKVariableId)
			{
				if (enObserver == enumSDKStdAttributeObserver.AttrValue)
				{
					string enumtext = newValue.ToString();
					if (enumtext != m_LastErrorValue)
					{
						// The value is cached so that a repeated notification with the same text
						// does not parse it again or reset m_LastErrorFail.
						m_LastErrorValue = enumtext;
						   
						// the end of the variable is indicated by a colon
						m_LastErrorVariable = CToolFunctions.NextString(ref enumtext, ":");
						// everything that follows is an error ...
						m_LastErrorFail = (enumtext != "+");
					}
				}
			}
			else if (iVariable == m_KeyEnterTooltipVariableId)
			{
				if (enObserver == enumSDKStdAttributeObserver.AttrDisplayValue)
				{
					m_KeyEnterTooltipText = newValue.ToString();
				}
			}
			else if (iVariable == m_HelpfileVariableId)
			{
				if (enObserver == enumSDKStdAttributeObserver.AttrValue)
				{
					m_HelpfileName = newValue.ToString();
				}
			}
		}
		#endregion

		/// <summary>
		/// Sets or returns the variable name of a variable that contain the tooltip text for every edit control that is
		/// used within the container.
		/// </summary>
		[DefaultValue("")]
		public string VariableKeyEnterTooltip
		{
			get
			{
				return m_KeyEnterTooltipVariable;
			}
			set
			{
				m_KeyEnterTooltipVariable = value;
			}
		}

		/// <summary>
		/// Sets or returns the variablename of a variable of the datapoint that returns the currently
		/// used help file. This can be a Windows helpfile or a HTML helpfile.
		/// </summary>
		[DefaultValue("")]
		public string VariableHelpfile
		{
			get
			{
				return m_HelpfileVariable;
			}
			set
			{
				m_HelpfileVariable = value;
			}
		}
		/// <summary>
		/// Returns a reference to the DianavLoc object.
		/// </summary>
		public DianavLoc DianavLoc
		{
			get
			{
				// The lazy creation is guarded so that concurrent first calls build only one
				// instance.
				lock(m_LockObject)
				{
					if(m_DianavLoc == null)
					{
						m_DianavLoc = new DianavLoc(SDKManager.DDInformation.DataPath);
					}
				}
				return m_DianavLoc;
			}
		}

		/// <summary>
		/// Returns the current language id used by the SDK.
		/// </summary>
		public string LanguageId
		{
			get
			{
				return this.CurrentLanguageId;
			}
		}

		/// <summary>
		/// Returns the current connection state of the SDK.
		/// </summary>
		public enumSDKConnectionState ConnectionState
		{
			get
			{
				return this.CurrentConnectionState;
			}
		}
	}
}
