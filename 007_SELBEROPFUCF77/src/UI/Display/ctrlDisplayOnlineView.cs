/*
 * Shows the device logo and the distance text in a small panel with a help button, and also
 * follows the numeric distance through its own observer. The constructor binds the picture box and
 * the label by VariableName, and OnInitialised registers a read observer for VarDistance under a
 * fresh id. The observer reports back through IXPObserverCallback.OnUpdate, which moves the call
 * onto the UI thread when needed. DoOnUpdate then stores the value in m_Distance, but only when
 * both the id and the attribute match.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Microsoft.Win32;

using CwLib = CWGenericSDKModule;
using xpWhk = CWGenericSDKModule;
using FSBaseUi = SELBERO.BaseUI.GenericControl;
using System.Runtime.InteropServices;
using System.Drawing;
using SELBERO.BaseUI.GenericControl;



namespace SELBERO.PF.UCF77.UI.Display
{
    [ComVisible(false)]
    public class ctrlDisplayOnlineView : FSBaseUi.BaseDisplayControl, CwLib.IXPObserverCallback 
    {
        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		private SELBERO.BaseUI.GenericControl.BasePictureBox picLogo;
        private BaseLabel lblDistance;
        /// <summary>
        /// Set by GetNextId in OnInitialised; DoOnUpdate compares each incoming iVariable against
        /// it.
        /// </summary>
        private int m_VarIdDistance;
        // ----------------------------------------------------
        #endregion
        #region Construction [Private / Public]

        private SELBERO.BaseUI.GenericControl.BaseButton btHelp;
        /// <summary>
        /// Last desired value of VarDistance as an int; it stays 0 until the first update arrives.
        /// </summary>
        private int m_Distance;

        public ctrlDisplayOnlineView()
            : base(PF.UCF77.Dtm.VAR.MenuOnlineView.ToString(), false)
		{

            // ***** Windows Form Designer support *****
			InitializeComponent();
			this.BorderColor = Color.FromArgb(220, 234, 236);
            // bind the variables with controls
            this.picLogo.VariableName = PF.UCF77.Dtm.VAR.PictureDeviceLogo.ToString();
            this.lblDistance.VariableName = PF.UCF77.Dtm.VAR.VarDistanceText.ToString();
            this.HelpContextId = "html\\DisplayQuickAccess.html";

            this.btHelp.Click += new EventHandler(btHelp_Click);
        }

        // ----------------------------------------------------
        #endregion
        #region Disposal

		override protected void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        // ----------------------------------------------------
        #endregion
        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDisplayOnlineView));
            this.picLogo = new SELBERO.BaseUI.GenericControl.BasePictureBox();
            this.lblDistance = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // picLogo
            // 
			this.picLogo.AccessType = (SDKTYPELIBLib.enumSDKAccessType)1;
			this.picLogo.LabelUsage = (SELBERO.BaseUI.enumSDKLabelUsage)0;
            this.picLogo.Location = new System.Drawing.Point(13, 0);
			this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(184, 113);
			this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picLogo.TabIndex = 0;
			this.picLogo.TabStop = false;
            this.picLogo.UseValidity = true;
            this.picLogo.VariableName = "";
            // 
            // lblDistance
            // 
            this.lblDistance.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDK_ACCESS_OBSERVER;
            this.lblDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDistance.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDistance.LabelType = (SELBERO.BaseUI.GenericControl.EnumBaseLabelType)1;
            this.lblDistance.Location = new System.Drawing.Point(3, 116);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(206, 22);
            this.lblDistance.TabIndex = 14;
            this.lblDistance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDistance.UseMnemonic = false;
            this.lblDistance.WriteValueMode = (SELBERO.BaseUI.enumWriteValueMode)0;
            // 
            // btHelp
            // 
            this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btHelp.BackColor = System.Drawing.Color.White;
            this.btHelp.HelpContextId = null;
            this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
            this.btHelp.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.Legend;
            this.btHelp.Location = new System.Drawing.Point(176, 0);
            this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHelp.Size = new System.Drawing.Size(35, 35);
            this.btHelp.TabIndex = 148;
            this.btHelp.TabStop = false;
            this.btHelp.UseVisualStyleBackColor = false;
            this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // ctrlDisplayOnlineView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btHelp);
            this.Controls.Add(this.lblDistance);
            this.Controls.Add(this.picLogo);
            this.Name = "ctrlDisplayOnlineView";
            this.Size = new System.Drawing.Size(212, 140);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);

        }

        // ----------------------------------------------------
        #endregion

        #region ControlBase methods and events

        protected override void OnInitialised()
        {
            base.OnInitialised();
            // fill the member variables delayed after the ctrl was initialised.
            this.m_VarIdDistance = FSBaseUi.SDKComponentObserverDesc.GetNextId();
            // The id serves twice: as a string it is the component key, and as an int it is what
            // the observer passes back. Only cwDesiredValue is requested, the one attribute that
            // DoOnUpdate acts on.
            this.ComponentManager.AddComponent(this.m_VarIdDistance.ToString(),
                                                new CwLib.CWSingleObserver(SDKTYPELIBLib.enumSDKAccessType.Read,
                                                    PF.UCF77.Dtm.VAR.VarDistance.ToString(),
                                                    this,
                                                    this.m_VarIdDistance,
                                                    new SDKTYPELIBLib.enumSDKStdAttributeObserver[] { SDKTYPELIBLib.enumSDKStdAttributeObserver.cwDesiredValue }));
        }

  
        private void DoOnUpdate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue)
        {
            if (enObserver == SDKTYPELIBLib.enumSDKStdAttributeObserver.cwDesiredValue)
            {
                if (iVariable == this.m_VarIdDistance)
                {
                    // Convert.ToInt32 turns null into 0 and rounds a floating value to the nearest
                    // integer, with halves going to even (2.5 gives 2). A value it cannot convert
                    // throws here.
                    this.m_Distance = Convert.ToInt32(newValue);
                }
            }
        }

        /// <summary>
        /// There are no braces, so the whole if/else is the one statement under the IsDisposed
        /// check. BeginInvoke queues DoOnUpdate on the control's thread without waiting for it to
        /// run.
        /// </summary>
        void CwLib.IXPObserverCallback.OnUpdate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue)
        {
            // Avoid unhandled "Cant access a disposed object" exceptions in some FDT Hosts,
            if (!this.IsDisposed)

                if (this.InvokeRequired)
                    this.BeginInvoke(new BaseUI.GenericControl.BaseControl.OnUpdateDelegate(DoOnUpdate), new object[] { iVariable, enObserver, newValue });
                else
                    this.DoOnUpdate(iVariable, enObserver, newValue);
        }
        #endregion

        private void btHelp_Click(object sender, EventArgs e)
        {
            base.ShowHelp();   
        }


      }
}
