/*
 * Shows a small icon when a device variable's online value differs from its offline value, but
 * only while the SDK connection is online and the control is Active. OnInitialised registers two
 * SDK observers on the same variable, one for offline and one for online access, each with its own
 * id. The SDK reports changes through IXPObserverCallback.OnUpdate, which moves them to the UI
 * thread; DoOnUpdate then stores each value by observer id and restarts a 250 ms timer. Once
 * started, the timer keeps ticking, and every tick recomputes the icon's visibility. Clicking the
 * icon opens a display dialog with both values, and most IBaseVariable members return fixed
 * values.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using CWGenericSDKModule;
using SELBERO.BaseUI;
using SELBERO.BaseUI.GenericControl;
using SELBERO.PF.BaseUi.UI.Forms;
using SDKTYPELIBLib;
using SELBERO.PF.BaseUi.UI.Display;

namespace SELBERO.PF.BaseUi.UI.Controls
{
	[ComVisible(false)]
	public class ctrlDeviceValueState : BaseControl, IXPObserverCallback, IBaseVariable
	{
		private IContainer components;

		private PictureBox picData;

		/// <summary>
		/// Last values from the offline and online observers. Both stay null until their first
		/// value update, and while either is null the icon stays hidden.
		/// </summary>
		private object m_OnlineValue = null;
		private object m_OfflineValue = null;
		/// <summary>
		/// Ids from SDKComponentObserverDesc.GetNextId that tell DoOnUpdate which observer an
		/// update came from; they stay 0 until OnInitialised registers the observers.
		/// </summary>
		private int m_SDKOfflineVariableId = 0;
		private int m_SDKOnlineVariableId = 0;
		/// <summary>
		/// True only while the last reported connection state was enumSDKOnline.
		/// </summary>
		private bool m_Online = false;
		private int m_ValueWidth = 0;

		private string m_SDKVariable = "";
		private string m_SDKWriteVariable = "";
		private string m_Scope = "GLOBAL";

		/// <summary>
		/// When true, validity updates show or hide the whole control, not just the icon.
		/// </summary>
		private bool m_UseValidity = true;
		private EnumBaseLabelType m_SDKLabelType = EnumBaseLabelType.enumBaseDescriptionLabel;
		private bool m_UseUnit = true;
		private System.Windows.Forms.Timer timUpdate;
		private bool m_Active = true;

		public ctrlDeviceValueState()
		{
			this.InitializeComponent();
			picData.Click += new System.EventHandler(this.picData_Click);
			// The designer leaves the timer enabled; stopping it here means no visibility check
			// runs until the first value update restarts it.
			timUpdate.Stop();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDeviceValueState));
            this.picData = new System.Windows.Forms.PictureBox();
            this.timUpdate = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picData)).BeginInit();
            this.SuspendLayout();
            // 
            // picData
            // 
            this.picData.Image = ((System.Drawing.Image)(resources.GetObject("picData.Image")));
            this.picData.Location = new System.Drawing.Point(0, 0);
            this.picData.Name = "picData";
            this.picData.Size = new System.Drawing.Size(24, 24);
            this.picData.TabIndex = 6;
            this.picData.TabStop = false;
            // 
            // timUpdate
            // 
            this.timUpdate.Enabled = true;
            this.timUpdate.Interval = 250;
            this.timUpdate.Tick += new System.EventHandler(this.timUpdate_Tick);
            // 
            // ctrlDeviceValueState
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picData);
            this.Name = "ctrlDeviceValueState";
            this.Size = new System.Drawing.Size(24, 25);
            ((System.ComponentModel.ISupportInitialize)(this.picData)).EndInit();
            this.ResumeLayout(false);

		}

        /// <summary>
        /// Visible only when online, Active, both values present and their string forms differ:
        /// offline 5 and online 7 shows the icon, while 5 and 5 hides it. Because the comparison
        /// uses ToString, the int 5 and the string "5" count as equal.
        /// </summary>
        private void UpdateVisibleState()
        {
            bool visible = this.m_Online && this.m_Active;
            if (visible)
            {
                if (m_OnlineValue != null && m_OfflineValue != null)
                {
                    visible = m_OnlineValue.ToString() != m_OfflineValue.ToString();
                }
                else
                {
                    visible = false;
                }
            }

            this.picData.Visible = visible;
        }

        protected override void OnConnectionStatusChange(enumSDKConnectionState iStatus)
        {
            base.OnConnectionStatusChange(iStatus);
            // When called off the UI thread, the call is queued with BeginInvoke, so this override
            // runs again on the UI thread, base call included.
            if(this.InvokeRequired)
            {
                this.BeginInvoke(new OnConnectionStatusChangeDelegate(OnConnectionStatusChange), new object[] { iStatus });
                return;
            }

            m_Online = iStatus == enumSDKConnectionState.enumSDKOnline;
            UpdateVisibleState();
        }

        protected override void OnInitialised()
        {
            base.OnInitialised();

            // With an empty VariableName no observers are registered, so both values stay null and
            // the icon never shows.
            if (m_SDKVariable != "")
            {
                // Each observer is registered under the string form of its id and watches both the
                // value and the validity attributes.
                m_SDKOfflineVariableId = SDKComponentObserverDesc.GetNextId();
                this.ComponentManager.AddComponent(m_SDKOfflineVariableId.ToString(),
                    new CWSingleObserver(enumSDKAccessType.enumSDKOffline, m_SDKVariable, this, m_SDKOfflineVariableId,
                                        new enumSDKStdAttributeObserver[]{enumSDKStdAttributeObserver.enumSDKValue, 
                                                                         enumSDKStdAttributeObserver.enumSDKValidity}));
                m_SDKOnlineVariableId = SDKComponentObserverDesc.GetNextId();
                this.ComponentManager.AddComponent(m_SDKOnlineVariableId.ToString(),
                    new CWSingleObserver(enumSDKAccessType.enumSDKOnline, m_SDKVariable, this, m_SDKOnlineVariableId,
                                        new enumSDKStdAttributeObserver[]{enumSDKStdAttributeObserver.enumSDKValue, 
                                                                         enumSDKStdAttributeObserver.enumSDKValidity}));
            }
        }

        /// <summary>
        /// Matches DoOnUpdate so OnUpdate can queue it onto the UI thread.
        /// </summary>
        private delegate void DoOnUpdateDelegate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue);

        /// <summary>
        /// Runs on the UI thread. Value updates are sorted by observer id, and an id that matches
        /// neither observer is ignored.
        /// </summary>
        private void DoOnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
        {
            switch (enObserver)
            {
                case enumSDKStdAttributeObserver.enumSDKValue:
                    if(iVariable == m_SDKOfflineVariableId)
                    {
                        m_OfflineValue = newValue;

                        // Stop followed by Start restarts the countdown, so the next check runs
                        // 250 ms after the latest value update.
                        timUpdate.Stop();
                        timUpdate.Start();
                    }
                    else if(iVariable == m_SDKOnlineVariableId)
                    {
                        m_OnlineValue = newValue;
 
                        timUpdate.Stop();
                        timUpdate.Start();
                    }
                    break;
                // Validity from either observer sets Visible on the whole control, so the later of
                // the two updates wins; it is read with Convert.ToBoolean.
                case enumSDKStdAttributeObserver.enumSDKValidity:
                    if (m_UseValidity)
                    {
                        this.Visible = Convert.ToBoolean(newValue);
                    }
                    break;
            }
        }


        /// <summary>
        /// May be called on an SDK thread. A disposed control drops the update, and calls off the
        /// UI thread are queued with BeginInvoke without waiting.
        /// </summary>
        void IXPObserverCallback.OnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
        {
            if(!this.IsDisposed)
            {
                if(this.InvokeRequired)
                {
                    this.BeginInvoke( new DoOnUpdateDelegate(DoOnUpdate), new object[] {iVariable, enObserver, newValue});
                    return;
                }

                DoOnUpdate( iVariable, enObserver, newValue);
            }
        }

        /// <summary>
        /// The IBaseVariable members below that return constants ignore their setters, so
        /// design-time settings have no effect.
        /// </summary>
        [DefaultValue(enumWriteValueMode.enumNotSet)]
        public SELBERO.BaseUI.enumWriteValueMode WriteValueMode
        {
            get { return enumWriteValueMode.enumNotSet; }
            set { }
        }

        [DefaultValue(false)]
        public bool ShowToBeWrittenState
        {
            get { return false; }
            set { ;}
        }


        /// <summary>
        /// Handlers are discarded, so subscribers to OnChanged never receive a call.
        /// </summary>
        event SELBERO.BaseUI.DelegateOnChanged IBaseVariable.OnChanged
        {
            add {  }
            remove {  }
        }

        [DefaultValue(true)]
        public bool UseHandling
        {
            get { return true; }
            set { }
        }

        [DefaultValue(enumHandling.enumDisplay)]
        public SELBERO.BaseUI.enumHandling Handling
        {
            get { return enumHandling.enumDisplay; }
            set { }
        }

        public bool ValidateVariable()
        {
            return false;
        }

        /// <summary>
        /// Must be set before OnInitialised runs; changing it later does not register new
        /// observers.
        /// </summary>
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
        /// Always reports offline, although OnInitialised observes both the offline and the online
        /// value.
        /// </summary>
        [DefaultValue(enumSDKAccessType.enumSDKOffline)]
        public enumSDKAccessType AccessType
        {
            get { return enumSDKAccessType.enumSDKOffline; }
            set { }
        }

        [DefaultValue(EnumBaseLabelType.enumBaseDescriptionLabel)]
        public SELBERO.BaseUI.GenericControl.EnumBaseLabelType LabelType
        {
            get
            {
                return m_SDKLabelType;
            }
            set
            {
                m_SDKLabelType = value;
            }
        }

        public bool ShowStatus
        {
            get { return false; }
            set { }
        }

        public enumSDKLabelUsage LabelUsage
        {
            get { return enumSDKLabelUsage.enumDefault;  }
            set { }
        }

        public bool AutoWrite
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Reports success without writing anything.
        /// </summary>
        public bool WriteValue()
        {
            return true;
        }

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

        public bool DiscardUnsavedChanges()
        {
            return false;
        }

        public bool GetValue(ref object value)
        {
            return false;
        }

        public bool SetValue(object value)
        {
            return false;
        }

        /// <summary>
        /// Used here only to pass on to the display dialog when the icon is clicked.
        /// </summary>
        [DefaultValue("")]
        public string WriteVariableName
        {
            get
            {
                return m_SDKWriteVariable;
            }
            set
            {
                m_SDKWriteVariable = value;
            }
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

        /// <summary>
        /// Passed to the display dialog together with UseUnit.
        /// </summary>
        [DefaultValue(0)]
        public int ValueWidth
        {
            get
            {
                return m_ValueWidth;
            }
            set
            {
                m_ValueWidth = value;
            }
        }

        [DefaultValue(true)]
        public bool UseUnit
        {
            get
            {
                return m_UseUnit;
            }
            set
            {
                m_UseUnit = value;
            }
        }

        /// <summary>
        /// The setter does not recompute visibility; a change shows on the next timer tick or
        /// connection change.
        /// </summary>
        [DefaultValue(true)]
        public bool Active
        {
            get
            {
                return m_Active;
            }
            set
            {
                m_Active = value;
            }
        }

        /// <summary>
        /// The dialog receives the offline and online values as they are at click time and opens at
        /// the cursor position.
        /// </summary>
        private void picData_Click(object sender, System.EventArgs e)
        {
            ctrlDisplayDeviceValueState Ctrl = new ctrlDisplayDeviceValueState(GetVariableWriter(this.Parent), DisplayManager.WriteMenuName, m_OfflineValue, m_OnlineValue, m_SDKVariable, m_SDKWriteVariable, m_ValueWidth, m_UseUnit);
            Ctrl.LabelType = m_SDKLabelType;
            Ctrl.VariableName = m_SDKVariable;
            frmDisplayContainer.FactoryShowDialog(this, Ctrl, Cursor.Position);
        }

        /// <summary>
        /// Rechecks visibility on each 250 ms tick once a value update has started the timer.
        /// </summary>
        private void timUpdate_Tick(object sender, System.EventArgs e)
        {
            UpdateVisibleState();
        }
    }
}
