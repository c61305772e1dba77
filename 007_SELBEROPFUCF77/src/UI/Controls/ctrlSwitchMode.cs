/*
 * Shows a picture that depends on three observed device variables: switch point mode, output logic
 * and output type. InitializeControl registers one value observer for each variable with the
 * component manager, and it does this only once. Updates may arrive on another thread, so they are
 * marshalled to the UI thread. DoOnUpdate caches each new value and, when any of them changes,
 * builds a resource name from the mode plus a logic digit and sets that bitmap as the background.
 * The variable names must be set through the properties before InitializeControl, because
 * registration captures them at that point. Most of the IBaseVariable members are fixed-value
 * stubs.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

using CWGenericSDKModule;
using SDKTYPELIBLib;

using SELBERO.BaseUI;
using SELBERO.BaseUI.GenericControl;
using SELBERO.PF.UCF77.Dtm;

/*
 * Op mode 'standard'
 * 
 * 	CR		SL		OL		NO/NC		switch
 * mode		act		act		 dev		tspoint
 * ------------------------------------------------
 *	0		0		0		NO		0
 *	0		0		1		NC		1
 *	0		1		0		NC		1
 *	0		1		1		NO		0
 * 
 * Op mode 'alternative'
 * 
 * 	CR		SL		OL		NO/NC		switch
 * mode		act		act		 dev		tspoint
 * ------------------------------------------------
 *	0		0		0		NO		0
 *	0		0		1		NO		1
 *	0		1		0		NC		1
 *	0		1		1		NC		0
 */


namespace SELBERO.PF.UCF77.UI.Controls
{
	/// <summary>
	/// Shows the picture of the current switch point mode and output logic.
	/// </summary>
	[ComVisible(false)]
	public class ctrlSwitchMode	: System.Windows.Forms.UserControl,	IBaseVariableManager, IXPObserverCallback, IBaseVariable
	{
		#region members


		/// <summary>
		/// Stays null until the first InitializeControl call; a non-null value stops any further
		/// registration.
		/// </summary>
		private CWGenericSDKModule.IXPComponentManager	m_ComponentManager		= null;
		private SELBERO.BaseUI.IBaseDisplayManager	m_DisplayManager		= null;
		private SELBERO.BaseUI.IBaseVariableWriter	m_VariableWriter		= null;

		/// <summary>
		/// Observer ids from SDKComponentObserverDesc.GetNextId; DoOnUpdate compares the incoming
		/// iVariable against them to tell which variable changed.
		/// </summary>
		private int			m_SwitchPointModeId		= 0;
		private int			m_OutputLogicId			= 0;
		/// <summary>
		/// Last cached values, starting at 0; they are compared with each update so that only real
		/// changes trigger a redraw.
		/// </summary>
		private int			m_OutputLogic			= 0;
		private int			m_OutputTypeId			= 0;
		private int			m_OutputType			= 0;

		private const int	CRADIUS					= 4;

		private enumSDKAccessType m_SDKAccessType		= enumSDKAccessType.SDKAccessTypeValue;
		private string				m_Scope						= "GLOBAL";
		/// <summary>
		/// Starts at -1 so that the first real mode update counts as a change; while the mode is
		/// -1, no bitmap case matches and the background stays null.
		/// </summary>
		private int					m_SwitchPointMode			= -1;
		/// <summary>
		/// Observed variable names; they are read only when InitializeControl registers the
		/// observers, so later changes have no effect.
		/// </summary>
		private string				m_OutputModeVariable		= "";
		private string				m_OutputLogicVariable		= "";
		private string				m_OutputTypeVariable		= "";

		#endregion

		#region design

		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;	

		/// <summary>
		/// Create Mode - Konstruktor
		/// </summary>
		public ctrlSwitchMode()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// References are dropped whether or not disposing is true; nothing here removes the
			// registered observers from the manager.
			m_ComponentManager	= null;
			m_DisplayManager	= null;
			m_VariableWriter	= null;
			base.Dispose( disposing );
		}

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ctrlSwitchMode
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Name = "ctrlSwitchMode";
			this.Size = new System.Drawing.Size(341, 80);
			this.ResumeLayout(false);
		}
		#endregion
		#region Implemented Interface Methods

		#region IBaseVariableManager Member

		void IBaseVariableManager.OnConnectionStatusChange(SDKTYPELIBLib.enumSDKConnectionState iStatus)
		{
		}

		/// <summary>
		/// Only the first call does any work; later calls are ignored, even if they pass a
		/// different manager.
		/// </summary>
		void IBaseVariableManager.InitializeControl(CWGenericSDKModule.IXPComponentManager componentmanager, 
													SELBERO.BaseUI.IBaseDisplayManager displaymanager)
		{
			// register in componentmanager
			if(m_ComponentManager == null)
			{
				m_ComponentManager	= componentmanager;
				m_DisplayManager	= displaymanager;

				// unsere Besonderheit
				IBaseVariableWriter	variablewriter	= BaseControl.GetVariableWriter(this.Parent);
				if(variablewriter != null)
				{
					m_VariableWriter	= variablewriter;
				}
			
				// The id is used twice: its string form is the component key, and the int goes
				// into the observer so callbacks carry it back as iVariable.
				m_OutputLogicId = SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(m_OutputLogicId.ToString(),
											new CWSingleObserver(enumSDKAccessType.SDKAccessTypeValue,
											m_OutputLogicVariable,
											this,
											m_OutputLogicId,
											new enumSDKStdAttributeObserver[]{enumSDKStdAttributeObserver.SDKStdAttributeValue}));

				m_SwitchPointModeId = SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(m_SwitchPointModeId.ToString(),
											new CWSingleObserver(enumSDKAccessType.SDKAccessTypeValue,
											m_OutputModeVariable,
											this,
											m_SwitchPointModeId,
											new enumSDKStdAttributeObserver[]{enumSDKStdAttributeObserver.SDKStdAttributeValue}));

				m_OutputTypeId = SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(m_OutputTypeId.ToString(),
											new CWSingleObserver(enumSDKAccessType.SDKAccessTypeValue,
											m_OutputTypeVariable,
											this,
											m_OutputTypeId,
											new enumSDKStdAttributeObserver[]{enumSDKStdAttributeObserver.SDKStdAttributeValue}));
			}
		}
		#endregion


		#endregion

		#region Events

		#region OnUpdate

		private delegate void DoOnLabelUpdateDelegate(int iVariable, CWGenericSDKModule.enumLabelModuleObserverType enObserver, object newValue);

		private delegate void DoOnUpdateDelegate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue);

		/// <summary>
		/// A callback on a non-UI thread is queued with BeginInvoke and runs later without blocking
		/// the caller; a disposed control ignores the update.
		/// </summary>
		void IXPObserverCallback.OnUpdate(int	iVariable,
										  SDKTYPELIBLib.enumSDKStdAttributeObserver	enObserver,
										  object									newValue)
		{
			if(this.IsDisposed == false)
			{
				if(this.InvokeRequired == true)
				{
					BeginInvoke( new DoOnUpdateDelegate(this.DoOnUpdate), new object[]{iVariable,enObserver,newValue});
				}
				else
				{
					this.DoOnUpdate(iVariable,enObserver,newValue);
				}
			}
		}

		private void DoOnUpdate(int	iVariable,
								SDKTYPELIBLib.enumSDKStdAttributeObserver	enObserver,
								object									newValue)
		{
			/*
			 * Op mode 'standard'
			 * 
			 * 	CR		SL		OL		NO/NC		switch
			 * mode		act		act		 dev		tspoint
			 * ------------------------------------------------
			 *	0		0		0		NO		0
			 *	0		0		1		NC		1
			 *	0		1		0		NC		1
			 *	0		1		1		NO		0
			 * 
			 * Op mode 'alternative'
			 * 
			 * 	CR		SL		OL		NO/NC		switch
			 * mode		act		act		 dev		tspoint
			 * ------------------------------------------------
			 *	0		0		0		NO		0
			 *	0		0		1		NO		1
			 *	0		1		0		NC		1
			 *	0		1		1		NC		0
			 */

			bool		IsDirty			= false;
			// Only value-attribute updates are handled; any other attribute leaves IsDirty false,
			// so nothing is redrawn.
			if(enObserver == enumSDKStdAttributeObserver.SDKStdAttributeValue)
			{
				if(iVariable == m_OutputLogicId)
				{
					// Convert.ToInt32 turns a null value into 0, and throws if the value cannot be
					// converted.
					int		NewOutputLogic	= Convert.ToInt32(newValue);
					if(m_OutputLogic != NewOutputLogic)
					{
						m_OutputLogic = NewOutputLogic;
						IsDirty	= true;
					}
				}
				else if(iVariable == m_SwitchPointModeId)
				{
					int		NewSwitchPointMode	= Convert.ToInt32(newValue);
					if(m_SwitchPointMode != NewSwitchPointMode)
					{
						m_SwitchPointMode = NewSwitchPointMode;
						IsDirty	= true;
					}
				}
				else if(iVariable == m_OutputTypeId)
				{
					int		NewOutputType	= Convert.ToInt32(newValue);
					if(m_OutputType != NewOutputType)
					{
						m_OutputType = NewOutputType;
						IsDirty	= true;
					}
				}
			}
			
			// The picture is rebuilt only when at least one cached value actually changed.
			if(IsDirty)
			{
				string		BitmapName		= "";
				// Modes 1, 2, 3 and 128 each map to a base resource name; any other mode leaves
				// the name empty, which clears the background.
				switch(m_SwitchPointMode)
				{
				case 1:
					BitmapName = "ModeSwitchpoint";
					break;
				case 2:
					BitmapName = "ModeWindow";
					break;
				case 3:
					BitmapName = "ModeHysteresis";
					break;
				case 128:
					BitmapName = "ModeRetroreflective";
					break;
				}

				if(BitmapName != "")
				{
                    int LogicValue = m_OutputLogic;
					// Output type 2 inverts the logic digit; for example, mode 2 with logic 1 and
					// type 2 gives (1+1)%2 = 0, so the name is "ModeWindow0", while any other type
					// gives "ModeWindow1".
					if(m_OutputType == 2)
					{
                        LogicValue = (LogicValue + 1) % 2;
					}
					BitmapName	+= LogicValue;
				}
				
				if(BitmapName != "")
				{
					// ResourceManager.GetObject returns null for an unknown name, and the as cast
					// gives null for a non-image object, so a missing picture clears the
					// background.
					this.BackgroundImage = Properties.Resources.ResourceManager.GetObject(BitmapName) as Image;
				}
				else
				{
					this.BackgroundImage = null;
				}
			}
		}
		#endregion
		#endregion
		#region Special Properties

		#region WriteValueMode

		/// <summary>
		/// The getter always returns Undefined and the setter discards its value; the same pattern
		/// is used by ShowToBeWrittenState, UseHandling, Handling, VariableName, ShowStatus,
		/// LabelUsage and AutoWrite below.
		/// </summary>
		[DefaultValue(enumWriteValueMode.Undefined)]
		public SELBERO.BaseUI.enumWriteValueMode WriteValueMode
		{
			get
			{
				return enumWriteValueMode.Undefined;
			}
			set
			{
			}
		}

		#endregion

		#region ShowToBeWrittenState

		[DefaultValue(false)]
		public bool ShowToBeWrittenState
		{
			get
			{
				return false;
			}
			set
			{
			}
		}
		#endregion
		#region IBaseVariable Member

		/// <summary>
		/// The empty accessors mean subscribers are accepted but never called.
		/// </summary>
		event SELBERO.BaseUI.DelegateOnChanged SELBERO.BaseUI.IBaseVariable.OnChanged
		{
			add {}
			remove{}
		}

		[DefaultValue(true)]
		public bool UseHandling
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		[DefaultValue(enumHandling.Undefined)]
		public SELBERO.BaseUI.enumHandling Handling
		{
            get
            {
                return SELBERO.BaseUI.enumHandling.Undefined;
            }
            set
            {
            }
		}

		/// <summary>
		/// Fixed result; this control does no validation of its own.
		/// </summary>
		public bool ValidateVariable()
		{
			return false;
		}

		[DefaultValue("")]
		public string VariableName
		{
			get
			{
				return "";
			}
			set
			{
			}
		}

		/// <summary>
		/// This value is stored only; InitializeControl passes SDKAccessTypeValue to each observer
		/// directly instead of reading it.
		/// </summary>
		public SDKTYPELIBLib.enumSDKAccessType AccessType
		{
			get
			{
				return m_SDKAccessType;
			}
			set
			{
				m_SDKAccessType = value;
			}
		}

		public bool ShowStatus
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		public SELBERO.BaseUI.enumSDKLabelUsage LabelUsage
		{
			get
			{
				return SELBERO.BaseUI.enumSDKLabelUsage.Undefined;
			}
			set
			{
			}
		}

		public bool AutoWrite
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		/// <summary>
		/// Always reports success without writing anything.
		/// </summary>
		public bool WriteValue()
		{
			return true;
		}

		void IBaseVariableManager.Lock ()
		{
		}

		void IBaseVariableManager.Unlock ()
		{
		}


		private bool m_UseValidity = true;
		public bool UseValidity
		{
			get
			{
				return this.m_UseValidity;
			}
			set
			{
				this.m_UseValidity = value;
			}
		}

		public bool DiscardUnsavedChanges()
		{
			return false;
		}
		#endregion
		#region SDKXP5001A2Sensor_ctrlSwitchMode Member

		/// <summary>
		/// Both methods return false and leave the ref argument unchanged.
		/// </summary>
		public bool GetValue(ref object value)
		{
			return false;
		}

		public bool SetValue(object value)
		{
			return false;
		}

		[DefaultValue("GLOBAL")]
		public string Scope
		{
			get
			{
				return m_Scope;
			}
			set
			{
				m_Scope = value;
			}
		}

		[DefaultValue("")]
		public string OutputLogicVariable
		{
			get
			{
				return m_OutputLogicVariable;
			}
			set
			{
				m_OutputLogicVariable = value;
			}
		}

		[DefaultValue("")]
		public string OutputModeVariable
		{
			get
			{
				return m_OutputModeVariable;
			}
			set
			{
				m_OutputModeVariable = value;
			}
		}

		/// <summary>
		/// Despite its name, this property holds the name of the output-type variable; the observed
		/// value is kept separately in m_OutputType.
		/// </summary>
		[DefaultValue("")]
		public string OutputType
		{
			get
			{
				return m_OutputTypeVariable;
			}
			set
			{
				m_OutputTypeVariable = value;
			}
		}

		#endregion
	}

    #endregion

    /// <summary>
    /// A variable control that, when constructed, sets its write variable and validation variable
    /// names from VAR entries.
    /// </summary>
    internal class ctrlUCF77VariableControl : ctrlVariableControl
    {
        #region construction

        public ctrlUCF77VariableControl()
        {
            WriteVariableName = VAR.VarWriteValue.ToString();
            ValidationVariableName = VAR.VarValidateVariable.ToString();
        }

        #endregion
    }
}
