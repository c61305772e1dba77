/*
 * Groups four ctrlVariableControl rows and a delete button inside one bordered panel: a header row
 * bound to VariableName, plus start point, amplitude and length inputs. Each variable name
 * property is forwarded straight to the matching child. Most IBaseVariable and
 * IBaseVariableManager members return fixed values and ignore their setters, so reading and
 * writing are left to the child controls whose names these properties set. When focus enters any
 * of the three input rows, this control raises its own Enter event and marks itself selected,
 * which shades the header row. ScaleControl resizes the rows from the height captured in the
 * constructor.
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
	/// Summary description for ctrlSupressionArea.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ctrlSupressionArea : System.Windows.Forms.UserControl, IBaseVariableManager, IBaseVariable
	{
		#region Constants, Variables
		private const int CRADIUS = 4;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set once by InitializeControl, where the null check on it makes initialization run only
		/// once, and cleared again in Dispose.
		/// </summary>
		private IXPComponentManager         m_ComponentManager = null;
		private IBaseDisplayManager         m_DisplayManager = null;
		private IBaseVariableWriter			m_VariableWriter;

		private SELBERO.BaseUI.GenericControl.ctrlVariableControl ctrlSuppresionArea;
		private SELBERO.BaseUI.GenericControl.ctrlVariableControl ctrlStartPoint;
		private SELBERO.BaseUI.GenericControl.ctrlVariableControl ctrlAmplitude;
		private System.Windows.Forms.Panel panelData;
		private SELBERO.BaseUI.GenericControl.BaseButton btDelete;
		private SELBERO.BaseUI.GenericControl.ctrlVariableControl ctrlLength;

        /// <summary>
        /// Current highlight state; it starts false, so the first SetSelected(true) always changes
        /// the header colour.
        /// </summary>
        private bool m_Selected = false;
        /// <summary>
        /// Unscaled row height, taken from ctrlStartPoint after the designer layout (24 pixels), so
        /// that each scaling step recomputes row heights from this base instead of from the current
        /// height.
        /// </summary>
        private int m_OrgHeight;
		#endregion Constants, Variables

		#region Constructor
		#region public ctrlSupressionArea()
		public ctrlSupressionArea()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // The header row is not hooked, so only focus in the three input rows selects the
            // control.
            ctrlStartPoint.Enter += new EventHandler(ctrl_Enter);
            ctrlLength.Enter += new EventHandler(ctrl_Enter);
            ctrlAmplitude.Enter += new EventHandler(ctrl_Enter);
            // Must come after InitializeComponent, which is what gives ctrlStartPoint its designer
            // height.
            m_OrgHeight = ctrlStartPoint.Height;
		}
		#endregion public ctrlSupressionArea()

		#endregion Constructor

		#region Other Function
		#region Component Designer generated code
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

            // These references are dropped whether or not disposing is true, so the control holds
            // no managers after Dispose.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlSupressionArea));
            this.panelData = new System.Windows.Forms.Panel();
            this.ctrlLength = new SELBERO.BaseUI.GenericControl.ctrlVariableControl();
            this.ctrlAmplitude = new SELBERO.BaseUI.GenericControl.ctrlVariableControl();
            this.ctrlStartPoint = new SELBERO.BaseUI.GenericControl.ctrlVariableControl();
            this.btDelete = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.ctrlSuppresionArea = new SELBERO.BaseUI.GenericControl.ctrlVariableControl();
            this.panelData.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelData
            // 
            this.panelData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelData.Controls.Add(this.ctrlLength);
            this.panelData.Controls.Add(this.ctrlAmplitude);
            this.panelData.Controls.Add(this.ctrlStartPoint);
            this.panelData.Controls.Add(this.btDelete);
            this.panelData.Controls.Add(this.ctrlSuppresionArea);
            this.panelData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelData.Location = new System.Drawing.Point(2, 1);
            this.panelData.Name = "panelData";
            this.panelData.Size = new System.Drawing.Size(189, 102);
            this.panelData.TabIndex = 147;
            // 
            // ctrlLength
            // 
            this.ctrlLength.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlLength.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlLength.HelpContextId = null;
            this.ctrlLength.LabelWidth = 90;
            this.ctrlLength.Location = new System.Drawing.Point(0, 72);
            this.ctrlLength.MaxLength = 4;
            this.ctrlLength.Name = "ctrlLength";
            this.ctrlLength.ShowBorder = false;
            this.ctrlLength.Size = new System.Drawing.Size(187, 24);
            this.ctrlLength.TabIndex = 2;
            this.ctrlLength.Text = "#Length#";
            this.ctrlLength.UnitsVisible = true;
            this.ctrlLength.UnitsWidth = 30;
            this.ctrlLength.ValidationVariableName = "VarValidateVariable";
            this.ctrlLength.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.InputBox;
            this.ctrlLength.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Direct;
            // 
            // ctrlAmplitude
            // 
            this.ctrlAmplitude.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlAmplitude.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlAmplitude.HelpContextId = null;
            this.ctrlAmplitude.LabelWidth = 90;
            this.ctrlAmplitude.Location = new System.Drawing.Point(0, 48);
            this.ctrlAmplitude.MaxLength = 3;
            this.ctrlAmplitude.Name = "ctrlAmplitude";
            this.ctrlAmplitude.ShowBorder = false;
            this.ctrlAmplitude.Size = new System.Drawing.Size(187, 24);
            this.ctrlAmplitude.TabIndex = 1;
            this.ctrlAmplitude.Text = "#Amplitude#";
            this.ctrlAmplitude.UnitsVisible = true;
            this.ctrlAmplitude.UnitsWidth = 30;
            this.ctrlAmplitude.ValidationVariableName = "VarValidateVariable";
            this.ctrlAmplitude.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.InputBox;
            this.ctrlAmplitude.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Direct;
            // 
            // ctrlStartPoint
            // 
            this.ctrlStartPoint.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlStartPoint.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlStartPoint.HelpContextId = null;
            this.ctrlStartPoint.LabelWidth = 90;
            this.ctrlStartPoint.Location = new System.Drawing.Point(0, 24);
            this.ctrlStartPoint.MaxLength = 4;
            this.ctrlStartPoint.Name = "ctrlStartPoint";
            this.ctrlStartPoint.ShowBorder = false;
            this.ctrlStartPoint.Size = new System.Drawing.Size(187, 24);
            this.ctrlStartPoint.TabIndex = 0;
            this.ctrlStartPoint.Text = "#Start point#";
            this.ctrlStartPoint.UnitsVisible = true;
            this.ctrlStartPoint.UnitsWidth = 30;
            this.ctrlStartPoint.ValidationVariableName = "VarValidateVariable";
            this.ctrlStartPoint.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.InputBox;
            this.ctrlStartPoint.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Direct;
            // 
            // btDelete
            // 
            this.btDelete.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btDelete.BackColor = System.Drawing.Color.White;
            this.btDelete.HelpContextId = null;
            this.btDelete.Image = ((System.Drawing.Image)(resources.GetObject("btDelete.Image")));
            this.btDelete.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.ButtonLabel;
            this.btDelete.Location = new System.Drawing.Point(163, -1);
            this.btDelete.Name = "btDelete";
            this.btDelete.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btDelete.Size = new System.Drawing.Size(24, 24);
            this.btDelete.TabIndex = 144;
            this.btDelete.TabStop = false;
            this.btDelete.UseVisualStyleBackColor = false;
            this.btDelete.ValueColor = System.Drawing.Color.Empty;
            // 
            // ctrlSuppresionArea
            // 
            this.ctrlSuppresionArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlSuppresionArea.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlSuppresionArea.HelpContextId = null;
            this.ctrlSuppresionArea.Location = new System.Drawing.Point(0, 0);
            this.ctrlSuppresionArea.Name = "ctrlSuppresionArea";
            this.ctrlSuppresionArea.ShowBorder = false;
            this.ctrlSuppresionArea.Size = new System.Drawing.Size(187, 24);
            this.ctrlSuppresionArea.StatusVisible = SELBERO.BaseUI.GenericControl.enumStatusVisibilty.Left;
            this.ctrlSuppresionArea.TabIndex = 143;
            this.ctrlSuppresionArea.TabStop = false;
            this.ctrlSuppresionArea.Text = "Suppression Area";
            this.ctrlSuppresionArea.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Direct;
            // 
            // ctrlSupressionArea
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.panelData);
            this.Name = "ctrlSupressionArea";
            this.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.Size = new System.Drawing.Size(193, 104);
            this.panelData.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            // After the base scaling, each variable row gets its height recomputed from
            // m_OrgHeight: for factor.Height 1.25 and the original 24 pixels, (int)(1.25 * 24)
            // gives 30. The as cast skips any child that is not a ctrlVariableControl, and
            // SetScaleFacor hands the same factor on to the row.
            foreach (object obj in panelData.Controls)
            {
                SELBERO.BaseUI.GenericControl.ctrlVariableControl c = obj as SELBERO.BaseUI.GenericControl.ctrlVariableControl;
                if (c != null)
                {
                    c.Height = (int)(factor.Height * m_OrgHeight);
                    c.SetScaleFacor(factor);
                }
            }
        }

#endregion Component Designer generated code

        #region IBaseVariableManager Interface

		#region void OnConnectionStatusChange(SDKTYPELIBLib.enumSDKConnectionState iStatus)
		void IBaseVariableManager.OnConnectionStatusChange(SDKTYPELIBLib.enumSDKConnectionState iStatus)
		{

		}
		#endregion void OnConnectionStatusChange(SDKTYPELIBLib.enumSDKConnectionState iStatus)

		/// <summary>
		/// Fixed value: the getter always returns Cache and the setter discards what is assigned,
		/// in the same way as the other constant properties below.
		/// </summary>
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
			set {}
		}

		public bool ValidateVariable()
		{
			return false;
		}

		#region void InitializeControl(IXPComponentManager componentmanager, IBaseDisplayManager displaymanager)
		void IBaseVariableManager.InitializeControl(IXPComponentManager componentmanager, IBaseDisplayManager displaymanager)
		{
            // Only the first call, while m_ComponentManager is still null, stores the managers;
            // later calls are ignored even if they pass other managers. The writer is looked up
            // from whatever Parent the control has at the moment of this call.
            if (m_ComponentManager == null)
            {
                m_ComponentManager = componentmanager;
                m_DisplayManager = displaymanager;

                m_VariableWriter = SELBERO.BaseUI.GenericControl.BaseControl.GetVariableWriter(this.Parent);
            }
        }
        #endregion void InitializeControl(IXPComponentManager componentmanager, IBaseDisplayManager displaymanager)

        [DefaultValue("")]
        public string VariableName
		{
			// The control's own variable name is the header row's variable name.
			get { return ctrlSuppresionArea.VariableName; }
			set { ctrlSuppresionArea.VariableName = value; }
		}

        [DefaultValue(enumSDKAccessType.Read)]
        public enumSDKAccessType AccessType
		{
            get { return enumSDKAccessType.Read; }
            set { }
		}

		[DefaultValue(true)]
		public bool ShowStatus
		{
            get { return false; }
            set { }
		}

        [DefaultValue(enumSDKLabelUsage.LabelOrTooltip)]
        public enumSDKLabelUsage LabelUsage
		{
            get { return enumSDKLabelUsage.LabelOrTooltip; }
            set { }
		}

		[DefaultValue(true)]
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

		[DefaultValue(true)]
		public bool UseValidity
		{
			get { return true; }
			set { }
		}

		public bool DiscardUnsavedChanges ()
		{
			return false;
		}

        /// <summary>
        /// Reports failure without touching value, since the control keeps no value of its own.
        /// </summary>
        public bool GetValue(ref object value)
        {
            return false;
        }

        public bool SetValue(object value)
        {
            return false;
        }
        #endregion IBaseVariableManager Interface

		#region Properties
        [DefaultValue("")]
        public string StartPointVariable
        {
            get { return ctrlStartPoint.VariableName; }
            set { ctrlStartPoint.VariableName = value; } 
        }

        [DefaultValue("")]
        public string AmplitudeVariable
        {
            get { return ctrlAmplitude.VariableName; }
            set { ctrlAmplitude.VariableName = value; } 
        }

        [DefaultValue("")]
        public string LengthVariable
        {
            get { return ctrlLength.VariableName; }
            set { ctrlLength.VariableName = value; } 
        }

		[DefaultValue("")]
		public string ButtonDeleteVariable
		{
			get { return btDelete.VariableName; }
			set { btDelete.VariableName = value; }
		}
        #endregion Properties

        public void SetSelected(bool selected)
        {
            // Skips the colour assignment when the state is unchanged.
            if (m_Selected != selected)
            {
                m_Selected = selected;
                // Color.Empty lets the header fall back to its inherited background when
                // deselected.
                ctrlSuppresionArea.BackColor = m_Selected ? System.Drawing.SystemColors.ActiveCaption : System.Drawing.Color.Empty;
            }
        }

        private void ctrl_Enter(object sender, EventArgs e)
        {
            // OnEnter raises this control's Enter event, so a container sees focus arriving on an
            // inner row as entering this control. Nothing in this class clears the selection;
            // SetSelected(false) has to be called from outside.
            OnEnter(e);
            SetSelected(true);
        }

        private delegate void DoOnLabelUpdateDelegate(int iVariable, enumLabelModuleObserverType enObserver, object newValue);

        private delegate void DoOnUpdateDelegate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue);
        #endregion Other Function
	}
}
