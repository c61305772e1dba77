/*
 * Builds a menu page that shows the sensor's hardware and firmware revisions as two read-only
 * string labels, with a help button in the inherited top panel. The constructor first lets
 * InitializeComponent create and lay out the child controls. It then binds each value control to
 * its VAR variable name and routes the help button's clicks to the handler inherited from the base
 * class. Both value controls start with Visible set to false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SELBERO.PF.UCF77.Dtm;
using SELBERO.PF.UCF77.UI.Controls;

namespace SELBERO.PF.UCF77.UI.Display
{
    /// <summary>
    /// Menu "InformationSensor".
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ctrlDisplayInformationSensor : ctrlDisplayUCF77Base
    {
        #region fields

        /// <summary>
        /// Container for designer components; Dispose releases it when it is not null.
        /// </summary>
        private System.ComponentModel.Container components;
        /// <summary>
        /// Label for the firmware revision. It sits at y = 32, directly below the hardware label at
        /// y = 4 (4 + 26 height + 2 gap).
        /// </summary>
        private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarFirmwareRevision;
        /// <summary>
        /// Help button placed in panelTop and anchored top-right, so it stays at the right edge
        /// when the page is resized.
        /// </summary>
        private SELBERO.BaseUI.GenericControl.BaseButton btHelp;
        private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarHardwareRevision;

        #endregion

        #region constructor

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        public ctrlDisplayInformationSensor()
            : base(VAR.MenuInformationSensor.ToString(), false, false, "")
        {
            // Must run before the assignments below, because the child-control fields are null
            // until it creates them.
            InitializeComponent();

            // Help
            HelpContextId = "html\\SensorDetails.html";
            this.btHelp.VariableName = VAR.ButtonContextHelp.ToString();
            // The handler comes from the base class; this page only supplies HelpContextId and the
            // button's variable name.
            this.btHelp.Click += new System.EventHandler(base.btHelp_Click);

            //Variable
            this.ctrlVarHardwareRevision.VariableName = VAR.VarHardwareRevision.ToString();

            //Variable
            this.ctrlVarFirmwareRevision.VariableName = VAR.VarFirmwareRevision.ToString();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Windows generated method can not be changed
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only components owned by this container are released here; child controls in
            // Controls are left to the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always called, even when disposing is false, so the base class can finish its own
            // cleanup.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDisplayInformationSensor));
            this.ctrlVarHardwareRevision = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarFirmwareRevision = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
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
            // ctrlVarHardwareRevision
            // 
            this.ctrlVarHardwareRevision.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDK_READ;
            this.ctrlVarHardwareRevision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarHardwareRevision.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarHardwareRevision.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ctrlVarHardwareRevision.Location = new System.Drawing.Point(0, 4);
            this.ctrlVarHardwareRevision.Name = "ctrlVarHardwareRevision";
            this.ctrlVarHardwareRevision.ShowBorder = false;
            this.ctrlVarHardwareRevision.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.SDK_SHOW_APPLICATION_ENUMITEMS;
            this.ctrlVarHardwareRevision.Size = new System.Drawing.Size(382, 26);
            this.ctrlVarHardwareRevision.TabIndex = 138;
            this.ctrlVarHardwareRevision.Text = "#HardwareRevision#";
            this.ctrlVarHardwareRevision.UseValidity = true;
            this.ctrlVarHardwareRevision.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarHardwareRevision.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ControlStringLabel;
            this.ctrlVarHardwareRevision.Visible = false;
            this.ctrlVarHardwareRevision.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.SDK_WRITE_ON_LEAVING;
            this.ctrlVarHardwareRevision.WriteVariableName = "VarWriteValue";
            // 
            // ctrlVarFirmwareRevision
            // 
            this.ctrlVarFirmwareRevision.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDK_READ;
            this.ctrlVarFirmwareRevision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlVarFirmwareRevision.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarFirmwareRevision.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ctrlVarFirmwareRevision.Location = new System.Drawing.Point(0, 32);
            this.ctrlVarFirmwareRevision.Name = "ctrlVarFirmwareRevision";
            this.ctrlVarFirmwareRevision.ShowBorder = false;
            this.ctrlVarFirmwareRevision.ShowEnumItems = SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.SDK_SHOW_APPLICATION_ENUMITEMS;
            this.ctrlVarFirmwareRevision.Size = new System.Drawing.Size(382, 26);
            this.ctrlVarFirmwareRevision.TabIndex = 139;
            this.ctrlVarFirmwareRevision.Text = "#FirmwareRevision#";
            this.ctrlVarFirmwareRevision.UseValidity = true;
            this.ctrlVarFirmwareRevision.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarFirmwareRevision.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ControlStringLabel;
            this.ctrlVarFirmwareRevision.Visible = false;
            this.ctrlVarFirmwareRevision.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.SDK_WRITE_ON_LEAVING;
            this.ctrlVarFirmwareRevision.WriteVariableName = "VarWriteValue";
            // 
            // btHelp
            // 
            this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
            this.btHelp.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.SDK_LABEL_USAGE_SCREEN;
            this.btHelp.Location = new System.Drawing.Point(387, 2);
            this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHelp.Size = new System.Drawing.Size(33, 33);
            this.btHelp.TabIndex = 158;
            this.btHelp.TabStop = false;
            this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // ctrlDisplayInformationSensor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScroll = true;
            this.Controls.Add(this.ctrlVarFirmwareRevision);
            this.Controls.Add(this.ctrlVarHardwareRevision);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlDisplayInformationSensor";
            this.Size = new System.Drawing.Size(423, 66);
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.ctrlVarHardwareRevision, 0);
            this.Controls.SetChildIndex(this.ctrlVarFirmwareRevision, 0);
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #endregion
    }
}
