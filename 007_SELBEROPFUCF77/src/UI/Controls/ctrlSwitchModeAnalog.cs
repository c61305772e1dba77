/*
 * Shows one of two ramp images as the control's background, chosen by an integer mode read from
 * the variable named in OutputModeVariable. InitializeControl registers a read-only
 * CWSingleObserver for that variable under a newly drawn id. Value changes then arrive through
 * IXPObserverCallback.OnUpdate, which moves them onto the UI thread before DoOnUpdate picks the
 * image. OutputModeVariable has to be set before InitializeControl, because the name is handed to
 * the observer only at registration. Most IBaseVariable and IBaseVariableManager members return
 * fixed values, and the control has no child controls.
 */
namespace SELBERO.PF.UCF77.UI.Controls
{
	#region Uninteresting namespaces

	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Runtime.CompilerServices;
	using SELBERO.BaseUI;
	using CWGenericSDKModule;
	using SDKTYPELIBLib;
	#endregion

	/// <summary>
	/// Summary description for ctrlSwitchModeAnalog.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ctrlSwitchModeAnalog : System.Windows.Forms.UserControl, IBaseVariableManager, IXPObserverCallback, IBaseVariable
	{
		private const int CRADIUS = 4;

		private CWGenericSDKModule.IXPComponentManager m_ComponentManager = null;
		private IBaseDisplayManager m_DisplayManager = null;
		private IBaseVariableWriter			m_VariableWriter;
        /// <summary>
        /// Id drawn in InitializeControl; it serves both as the component's key in the manager and
        /// as the iVariable that DoOnUpdate matches against.
        /// </summary>
        private int m_SwitchPointModeId;

        private SDKTYPELIBLib.enumSDKAccessType m_SDKAccessType = enumSDKAccessType.Read;
		private string m_Scope = "GLOBAL";

        /// <summary>
        /// -1 matches neither image case, so the first update carrying 0 or 1 counts as a change
        /// and sets an image.
        /// </summary>
        private int m_SwitchPointMode = -1;
        /// <summary>
        /// Read only when InitializeControl registers the observer; changing it afterwards does not
        /// re-register anything.
        /// </summary>
        private string m_OutputModeVariable = "";
        private bool m_UseValidity = true;
        private System.ComponentModel.Container components = null;

		#region public ctrlSwitchModeAnalog()
		public ctrlSwitchModeAnalog()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion public ctrlSwitchModeAnalog()

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			m_ComponentManager = null;
			m_DisplayManager = null;
			m_VariableWriter = null;
            base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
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
        #endregion Component Designer generated code

        #region IBaseVariableManager Interface

        #region void OnConnectionStatusChange(SDKTYPELIBLib.enumSDKConnectionState iStatus)
        void IBaseVariableManager.OnConnectionStatusChange(SDKTYPELIBLib.enumSDKConnectionState iStatus)
		{

		}
		#endregion void OnConnectionStatusChange(SDKTYPELIBLib.enumSDKConnectionState iStatus)

        #region void InitializeControl(IXPComponentManager componentmanager, IBaseDisplayManager displaymanager)
        void IBaseVariableManager.InitializeControl(IXPComponentManager componentmanager, IBaseDisplayManager displaymanager)
        {
            // The guard keeps a second call from drawing a new id and registering a second
            // observer.
            if (m_ComponentManager == null)
            {
                m_ComponentManager = componentmanager;
                m_DisplayManager = displaymanager;

                m_VariableWriter = SELBERO.BaseUI.GenericControl.BaseControl.GetVariableWriter(this.Parent);

                m_SwitchPointModeId = SELBERO.BaseUI.GenericControl.SDKComponentObserverDesc.GetNextId();
                // The observer watches only the Value attribute, with read access whatever
                // AccessType holds.
                componentmanager.AddComponent(m_SwitchPointModeId.ToString(), new CWSingleObserver(enumSDKAccessType.Read, m_OutputModeVariable, this, m_SwitchPointModeId, enumSDKStdAttributeObserver.enumAttribute_Value));
            }
        }
        #endregion void InitializeControl(IXPComponentManager componentmanager, IBaseDisplayManager displaymanager)

        private delegate void DoOnLabelUpdateDelegate(int iVariable, enumLabelModuleObserverType enObserver, object newValue);

        #region void DoOnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
        private void DoOnUpdate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue)
        {
            bool found = false;

            // Updates for other ids or other attributes are ignored.
            if (enObserver == enumSDKStdAttributeObserver.enumAttribute_Value && iVariable == m_SwitchPointModeId)
            {
                // Convert.ToInt32 turns a null value into 0 and throws on text that is not a
                // number.
                int mode = System.Convert.ToInt32(newValue);
                // An unchanged mode leaves found false, so the background is not reloaded.
                if (m_SwitchPointMode != mode)
                {
                    m_SwitchPointMode = mode;
                    found = true;
                }
            }


            // Update display.
            if (found)
            {
                string ressource = "";
                // Example: mode 1 selects ModeFallingRamp; mode 2, or any value other than 0 and
                // 1, leaves the name empty and clears the background.
                switch (m_SwitchPointMode)
                {
                    case 0:
                        ressource = "ModeRisingRamp";
                        break;
                    case 1:
                        ressource = "ModeFallingRamp";
                        break;
                    default:
                        break;

                }
                if (ressource != "")
                {
                    // GetObject returns null for a missing resource, and the as cast yields null
                    // for an object that is not an Image, so either case also leaves no
                    // background.
                    this.BackgroundImage = Properties.Resources.ResourceManager.GetObject(ressource) as Image;
        }
                else
                {
                    this.BackgroundImage = null;
                }
            }
        }
        #endregion void DoOnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)

        private delegate void DoOnUpdateDelegate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue);
        void IXPObserverCallback.OnUpdate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue)
        {
            // Callbacks that arrive after disposal are dropped.
            if (!IsDisposed)
            {
                // Updates may come from a thread other than the UI thread; BeginInvoke queues
                // DoOnUpdate on the control's thread and returns at once without waiting for it.
                if (InvokeRequired)
                {
                    BeginInvoke(new DoOnUpdateDelegate(DoOnUpdate), new object[] { iVariable, enObserver, newValue });
                    return;
                }
                DoOnUpdate(iVariable, enObserver, newValue);
            }
        }

        #endregion IXPObserverCallback Interface

        [DefaultValue(SELBERO.BaseUI.enumWriteValueMode.Cache)]
        public enumWriteValueMode WriteValueMode
        {
            get
            {
                return SELBERO.BaseUI.enumWriteValueMode.Cache;
            }
            set { }
        }

        [DefaultValue(false)]
        public bool ShowToBeWrittenState
        {
            get { return false; }
            set { }
        }

        event DelegateOnChanged SELBERO.BaseUI.IBaseVariable.OnChanged
        {
            add
            {
            }
            remove
            {
            }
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
                // Nothing to do.
            }
        }

        [DefaultValue(enumHandling.Log)]
        public enumHandling Handling
        {
            get { return enumHandling.Log; }
            set { }
        }

        public bool ValidateVariable()
        {
            return false;
        }

        [DefaultValue("")]
        public string VariableName
		{
			// Always empty; the observed variable is named by OutputModeVariable instead.
			get { return ""; }
			set { }
		}

		public enumSDKAccessType AccessType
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
			get { return false; }
			set { }
		}

		public enumSDKLabelUsage LabelUsage
		{
			get { return enumSDKLabelUsage.LabelOrTooltip; }
			set { }
		}

		public bool AutoWrite
		{
			get { return true; }
			set { }
		}
		public bool WriteValue ()
		{
			return true;
		}

        void IBaseVariableManager.Lock()
		{

        }

        void IBaseVariableManager.Unlock()
		{

        }

		public bool UseValidity
		{
            get { return m_UseValidity; }
            set { m_UseValidity = value; }
		}

		public bool DiscardUnsavedChanges ()
		{
			return false;
		}

        /// <summary>
        /// Reports failure without touching value.
        /// </summary>
        public bool GetValue(ref object value)
        {
            return false;
        }

        public bool SetValue(object value)
        {
            return false;
        }

		#region string Scope
		/// <summary>
		/// Defaults to GLOBAL; stored and returned, but not read elsewhere in this class.
		/// </summary>
		[DefaultValue("GLOBAL")]
		public string Scope
		{
			get { return m_Scope; }
			set { m_Scope = value;	}
		}
		#endregion string Scope

        [DefaultValue("")]
        public string OutputModeVariable
        {
            get { return m_OutputModeVariable; }
            set { m_OutputModeVariable = value; }
        }
	}
}
