/*
 * Shows a DTM information page: three label-style variable controls bound to information, version
 * and build-date variables, plus a fixed text label, a help button in the top panel and a link
 * label. The constructor builds the layout first, then assigns the variable names and attaches the
 * click handlers. Clicking the link passes the label's own text to Process.Start.
 */
#region Using directives

using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using SELBERO.BaseUI.GenericControl;

using SELBERO.PF.UCF77.UI.Controls; 

#endregion

namespace SELBERO.PF.UCF77.UI.Display
{
    [ComVisible(false)]
    public class ctrlDisplayInformationDTM : ctrlDisplayUCF77Base
	{		
		#region Window Designer related code
		/// <summary>
		/// InitializeComponent never assigns this, so it stays null here; Dispose checks for that.
		/// </summary>
		private System.ComponentModel.Container components;
        private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarDTMVersion;
        private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarBuildDate;
        private System.Windows.Forms.LinkLabel lblLinkPF;
        private SELBERO.BaseUI.GenericControl.BaseLabel baseLabel1;
        private SELBERO.BaseUI.GenericControl.BaseButton btHelp;
        private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarDeviceInformation;

        public ctrlDisplayInformationDTM()
            : base(SELBERO.PF.UCF77.Dtm.VAR.MenuInformationAbout.ToString(), false, false, string.Empty)
        {
			// Must run first, because the lines below use the controls this call creates.
			InitializeComponent();
            HelpContextId = @"html\DTMDetails.html";

            //Handle Evens
			btHelp.VariableName = SELBERO.PF.UCF77.Dtm.VAR.ButtonContextHelp.ToString();
			btHelp.Click += btHelp_Click;
            ctrlVarDeviceInformation.VariableName = SELBERO.PF.UCF77.Dtm.VAR.VarDtmInformation.ToString();
            ctrlVarDTMVersion.VariableName = SELBERO.PF.UCF77.Dtm.VAR.VarDtmVersion.ToString();
            ctrlVarBuildDate.VariableName = SELBERO.PF.UCF77.Dtm.VAR.VarDtmBuildDate.ToString();
            lblLinkPF.LinkClicked += lblLinkPF_LinkClicked;
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal; the base call runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SELBERO.PF.UCF77.UI.Display.ctrlDisplayInformationDTM));
            this.ctrlVarDeviceInformation = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarDTMVersion = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarBuildDate = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.lblLinkPF = new System.Windows.Forms.LinkLabel();
            this.baseLabel1 = new SELBERO.BaseUI.GenericControl.BaseLabel();
            this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.btHelp);
            this.panelTop.Size = new System.Drawing.Size(423, 36);
            this.panelTop.Controls.SetChildIndex(this.btHelp, 0);
            // 
            // ctrlVarDeviceInformation
            // 
            this.ctrlVarDeviceInformation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarDeviceInformation.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarDeviceInformation.HelpContextId = null;
            this.ctrlVarDeviceInformation.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ctrlVarDeviceInformation.Location = new System.Drawing.Point( 0,4);
            this.ctrlVarDeviceInformation.Name = "ctrlVarDeviceInformation";
            this.ctrlVarDeviceInformation.ShowBorder = false;
            this.ctrlVarDeviceInformation.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.ShowEnumItemsValue;
            this.ctrlVarDeviceInformation.Size = new System.Drawing.Size(382, 26);
            this.ctrlVarDeviceInformation.TabIndex = 138;
            this.ctrlVarDeviceInformation.Text = "#DeviceInformation#";
            this.ctrlVarDeviceInformation.UnitsValue = "Units";
            this.ctrlVarDeviceInformation.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarDeviceInformation.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Label;
            this.ctrlVarDeviceInformation.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Disabled;
            this.ctrlVarDeviceInformation.WriteVariableName = "VarWriteValue";
            // 
            // ctrlVarDTMVersion
            // 
            this.ctrlVarDTMVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarDTMVersion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarDTMVersion.HelpContextId = null;
            this.ctrlVarDTMVersion.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ctrlVarDTMVersion.Location = new System.Drawing.Point(0, 32);
            this.ctrlVarDTMVersion.Name = "ctrlVarDTMVersion";
            this.ctrlVarDTMVersion.ShowBorder = false;
            this.ctrlVarDTMVersion.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.ShowEnumItemsValue;
            this.ctrlVarDTMVersion.Size = new System.Drawing.Size(382, 26);
            this.ctrlVarDTMVersion.TabIndex = 139;
            this.ctrlVarDTMVersion.Text = "#DTMVersion#";
            this.ctrlVarDTMVersion.UnitsValue = "Units";
            this.ctrlVarDTMVersion.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarDTMVersion.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Label;
            this.ctrlVarDTMVersion.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Disabled;
            this.ctrlVarDTMVersion.WriteVariableName = "VarWriteValue";
            // 
            // ctrlVarBuildDate
            // 
            this.ctrlVarBuildDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarBuildDate.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarBuildDate.HelpContextId = null;
            this.ctrlVarBuildDate.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ctrlVarBuildDate.Location = new System.Drawing.Point(0, 60);
            this.ctrlVarBuildDate.Name = "ctrlVarBuildDate";
            this.ctrlVarBuildDate.ShowBorder = false;
            this.ctrlVarBuildDate.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.ShowEnumItemsValue;
            this.ctrlVarBuildDate.Size = new System.Drawing.Size(382, 26);
            this.ctrlVarBuildDate.TabIndex = 140;
            this.ctrlVarBuildDate.Text = "#BuildDate#";
            this.ctrlVarBuildDate.UnitsValue = "Units";
            this.ctrlVarBuildDate.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarBuildDate.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.Label;
            this.ctrlVarBuildDate.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Disabled;
            this.ctrlVarBuildDate.WriteVariableName = "VarWriteValue";
            // 
            // lblLinkPF
            // 
            this.lblLinkPF.BackColor = System.Drawing.Color.Transparent;
            this.lblLinkPF.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLinkPF.Location = new System.Drawing.Point(24, 116);
            this.lblLinkPF.Name = "lblLinkPF";
            this.lblLinkPF.Size = new System.Drawing.Size(268, 22);
            this.lblLinkPF.TabIndex = 142;
            this.lblLinkPF.TabStop = true;
            this.lblLinkPF.Text = "http://www.vendor.example";
            this.lblLinkPF.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // baseLabel1
            // 
            this.baseLabel1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.baseLabel1.Location = new System.Drawing.Point(24, 88);
            this.baseLabel1.Name = "baseLabel1";
            this.baseLabel1.Size = new System.Drawing.Size(268, 22);
            this.baseLabel1.TabIndex = 141;
            this.baseLabel1.Text = "© 2017 Example Vendor GmbH";
            this.baseLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.baseLabel1.UseMnemonic = false;
            this.baseLabel1.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.Disabled;
            // 
            // btHelp
            // 
            this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btHelp.HelpContextId = null;
            this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
            this.btHelp.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.NoLabel;
            this.btHelp.Location = new System.Drawing.Point(387, 2);
            this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHelp.Size = new System.Drawing.Size(33, 33);
            this.btHelp.TabIndex = 156;
            this.btHelp.TabStop = false;
            this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // ctrlDisplayInformationDTM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScroll = true;
            this.Controls.Add(this.lblLinkPF);
            this.Controls.Add(this.baseLabel1);
            this.Controls.Add(this.ctrlVarBuildDate);
            this.Controls.Add(this.ctrlVarDTMVersion);
            this.Controls.Add(this.ctrlVarDeviceInformation);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlDisplayInformationDTM";
            this.Size = new System.Drawing.Size(423, 145);
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.ctrlVarDeviceInformation, 0);
            this.Controls.SetChildIndex(this.ctrlVarDTMVersion, 0);
            this.Controls.SetChildIndex(this.ctrlVarBuildDate, 0);
            this.Controls.SetChildIndex(this.baseLabel1, 0);
            this.Controls.SetChildIndex(this.lblLinkPF, 0);
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);
        } //InitializeComponent

        #endregion //Component Designer generated code

		#endregion //Window Designer related code
        
        private void lblLinkPF_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Any exception from launching is caught and ignored, so a failed launch leaves the
            // page unchanged.
            try
            {
                // The displayed text is the launch target, so editing the label's text changes
                // what is opened.
                Process.Start(lblLinkPF.Text);
            }
            catch
            {
            }
        }
	}//class ctrlDisplayInformationDTM
}//namespace
