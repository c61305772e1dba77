/*
 * Shows a sensor information page: a column of variable-bound rows for vendor, device name,
 * family, order number, serial number, two tags and operation hours, plus a help button placed in
 * the inherited top panel. InitializeComponent builds and positions the controls, then the
 * constructor binds each row to a VAR name and sets its access rules.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;

using SELBERO.PF.UCF77;
using SELBERO.PF.UCF77.Dtm;

using SELBERO.PF.UCF77.UI;
using SELBERO.PF.UCF77.UI.Controls;
using SDKTYPELIBLib;

namespace SELBERO.PF.UCF77.UI.Display
{
    #region Control class
    /// <summary>
    /// Class contains UI control methods.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ctrlDisplaySensorInformation : ctrlDisplayUCF77Base
    {
        private System.ComponentModel.Container components;
        private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarDeviceName;
        private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarFamily;
        private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarOrderNumber;
        private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarSerialNumber;
        private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarAppTag;
        private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarTag;
        private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarOperationHours;
        private SELBERO.BaseUI.GenericControl.BaseButton btHelp;
        private SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl ctrlVarVendor;
        
        /// <summary>
        /// Class constructor
        /// </summary>
        public ctrlDisplaySensorInformation() :
            base(VAR.MenuSensorInformation.ToString(), false, false, "")
        {
            // Must run first, because it creates every row and button field; the assignments below
            // would hit null fields if moved above it.
            InitializeComponent();
            this.HelpContextId = "html\\SensorInformation.html";

            this.btHelp.VariableName = VAR.ButtonContextHelp.ToString();
            this.btHelp.Click += new EventHandler(btHelp_Click); 

            // These five rows are forced read-only, while the two tag rows below get no access
            // type here and instead a 32-character input limit.
            ctrlVarVendor.VariableName = VAR.VarDeviceManufacturer.ToString();
            ctrlVarVendor.AccessType = enumSDKAccessType.ReadOnlyAccess; 

            ctrlVarDeviceName.VariableName = VAR.VarDeviceName.ToString();
            ctrlVarDeviceName.AccessType = enumSDKAccessType.ReadOnlyAccess;

            ctrlVarFamily.VariableName = VAR.VarDeviceFamily.ToString();
            ctrlVarFamily.AccessType = enumSDKAccessType.ReadOnlyAccess;

            ctrlVarOrderNumber.VariableName = VAR.VarDevicePartNumber.ToString();
            ctrlVarOrderNumber.AccessType = enumSDKAccessType.ReadOnlyAccess;

            ctrlVarSerialNumber.VariableName = VAR.VarDeviceSerial.ToString();
            ctrlVarSerialNumber.AccessType = enumSDKAccessType.ReadOnlyAccess;

            ctrlVarTag.VariableName = VAR.VarUserTag.ToString();
            ctrlVarTag.MaxLength = 32;

            ctrlVarAppTag.VariableName = VAR.VarApplicationTag.ToString();
            ctrlVarAppTag.MaxLength = 32;

            // No access type is set here because InitializeComponent already makes this row
            // ReadOnlyAccess.
            ctrlVarOperationHours.VariableName = VAR.VarOperationHours.ToString();
        }

        /// <summary>
        /// Overridden to dispose of the components.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Frees the container only on an explicit Dispose (disposing true) and only when it
            // exists; the base is released in either case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer Generated Code

        /// <summary>
        /// Rows sit at x 0 with fixed y offsets from 4 to 254, and the tag rows are 32 high instead
        /// of 24. Only the two tag rows keep TabStop, with TabIndex 0 and 1, so Tab reaches the
        /// user tag before the application tag even though the application tag sits above it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDisplaySensorInformation));
            this.ctrlVarVendor = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarDeviceName = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarFamily = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarOrderNumber = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarSerialNumber = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarAppTag = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarTag = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarOperationHours = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.btHelp = new SELBERO.BaseUI.GenericControl.BaseButton();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.btHelp);
            this.panelTop.Size = new System.Drawing.Size(459, 36);
            this.panelTop.Controls.SetChildIndex(this.btHelp, 0);
            // 
            // ctrlVarVendor
            // 
            this.ctrlVarVendor.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarVendor.HelpContextId = null;
            this.ctrlVarVendor.Location = new System.Drawing.Point(0, 4);
            this.ctrlVarVendor.Name = "ctrlVarVendor";
            this.ctrlVarVendor.ShowBorder = false;
            this.ctrlVarVendor.Size = new System.Drawing.Size(416, 24);
            this.ctrlVarVendor.TabIndex = 138;
            this.ctrlVarVendor.TabStop = false;
            this.ctrlVarVendor.Text = "#Vendor#";
            this.ctrlVarVendor.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarVendor.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ReadableFormatedComment;
            this.ctrlVarVendor.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.UsePreWriteValue;
            this.ctrlVarVendor.WriteVariableName = "VarWriteValue";
            // 
            // ctrlVarDeviceName
            // 
            this.ctrlVarDeviceName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarDeviceName.HelpContextId = null;
            this.ctrlVarDeviceName.Location = new System.Drawing.Point(0, 32);
            this.ctrlVarDeviceName.Name = "ctrlVarDeviceName";
            this.ctrlVarDeviceName.ShowBorder = false;
            this.ctrlVarDeviceName.Size = new System.Drawing.Size(416, 24);
            this.ctrlVarDeviceName.TabIndex = 139;
            this.ctrlVarDeviceName.TabStop = false;
            this.ctrlVarDeviceName.Text = "#DeviceName#";
            this.ctrlVarDeviceName.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarDeviceName.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ReadableFormatedComment;
            this.ctrlVarDeviceName.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.UsePreWriteValue;
            this.ctrlVarDeviceName.WriteVariableName = "VarWriteValue";
            // 
            // ctrlVarFamily
            // 
            this.ctrlVarFamily.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarFamily.HelpContextId = null;
            this.ctrlVarFamily.Location = new System.Drawing.Point(0, 60);
            this.ctrlVarFamily.Name = "ctrlVarFamily";
            this.ctrlVarFamily.ShowBorder = false;
            this.ctrlVarFamily.Size = new System.Drawing.Size(416, 24);
            this.ctrlVarFamily.TabIndex = 140;
            this.ctrlVarFamily.TabStop = false;
            this.ctrlVarFamily.Text = "#DeviceFamily#";
            this.ctrlVarFamily.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarFamily.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ReadableFormatedComment;
            this.ctrlVarFamily.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.UsePreWriteValue;
            this.ctrlVarFamily.WriteVariableName = "VarWriteValue";
            // 
            // ctrlVarOrderNumber
            // 
            this.ctrlVarOrderNumber.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarOrderNumber.HelpContextId = null;
            this.ctrlVarOrderNumber.Location = new System.Drawing.Point(0, 88);
            this.ctrlVarOrderNumber.Name = "ctrlVarOrderNumber";
            this.ctrlVarOrderNumber.ShowBorder = false;
            this.ctrlVarOrderNumber.Size = new System.Drawing.Size(416, 24);
            this.ctrlVarOrderNumber.TabIndex = 141;
            this.ctrlVarOrderNumber.TabStop = false;
            this.ctrlVarOrderNumber.Text = "#OrderNumber#";
            this.ctrlVarOrderNumber.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarOrderNumber.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ReadableFormatedComment;
            this.ctrlVarOrderNumber.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.UsePreWriteValue;
            this.ctrlVarOrderNumber.WriteVariableName = "VarWriteValue";
            // 
            // ctrlVarSerialNumber
            // 
            this.ctrlVarSerialNumber.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarSerialNumber.HelpContextId = null;
            this.ctrlVarSerialNumber.Location = new System.Drawing.Point(0, 116);
            this.ctrlVarSerialNumber.Name = "ctrlVarSerialNumber";
            this.ctrlVarSerialNumber.ShowBorder = false;
            this.ctrlVarSerialNumber.Size = new System.Drawing.Size(416, 24);
            this.ctrlVarSerialNumber.TabIndex = 142;
            this.ctrlVarSerialNumber.TabStop = false;
            this.ctrlVarSerialNumber.Text = "#SerialNumber#";
            this.ctrlVarSerialNumber.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarSerialNumber.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ReadableFormatedComment;
            this.ctrlVarSerialNumber.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.UsePreWriteValue;
            this.ctrlVarSerialNumber.WriteVariableName = "VarWriteValue";
            // 
            // ctrlVarAppTag
            // 
            this.ctrlVarAppTag.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarAppTag.HelpContextId = null;
            this.ctrlVarAppTag.Location = new System.Drawing.Point(0, 164);
            this.ctrlVarAppTag.Name = "ctrlVarAppTag";
            this.ctrlVarAppTag.ShowBorder = false;
            this.ctrlVarAppTag.Size = new System.Drawing.Size(416, 32);
            this.ctrlVarAppTag.TabIndex = 1;
            this.ctrlVarAppTag.Text = "#ApplicationSpecificTag#";
            this.ctrlVarAppTag.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarAppTag.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ReadableFormatedComment;
            this.ctrlVarAppTag.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.UsePreWriteValue;
            this.ctrlVarAppTag.WriteVariableName = "VarWriteValue";
            // 
            // ctrlVarTag
            // 
            this.ctrlVarTag.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarTag.HelpContextId = null;
            this.ctrlVarTag.Location = new System.Drawing.Point(0, 198);
            this.ctrlVarTag.Name = "ctrlVarTag";
            this.ctrlVarTag.ShowBorder = false;
            this.ctrlVarTag.Size = new System.Drawing.Size(416, 32);
            this.ctrlVarTag.TabIndex = 0;
            this.ctrlVarTag.Text = "#UserDefinedTag#";
            this.ctrlVarTag.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarTag.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ReadableFormatedComment;
            this.ctrlVarTag.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.UsePreWriteValue;
            this.ctrlVarTag.WriteVariableName = "VarWriteValue";
            // 
            // ctrlVarOperationHours
            // 
            this.ctrlVarOperationHours.AccessType = enumSDKAccessType.ReadOnlyAccess;
            this.ctrlVarOperationHours.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlVarOperationHours.HelpContextId = null;
            this.ctrlVarOperationHours.Location = new System.Drawing.Point(0, 254);
            this.ctrlVarOperationHours.Name = "ctrlVarOperationHours";
            this.ctrlVarOperationHours.ShowBorder = false;
            this.ctrlVarOperationHours.Size = new System.Drawing.Size(416, 24);
            this.ctrlVarOperationHours.TabIndex = 145;
            this.ctrlVarOperationHours.TabStop = false;
            this.ctrlVarOperationHours.Text = "#OperationHours#";
            this.ctrlVarOperationHours.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarOperationHours.VariableControlType = SELBERO.BaseUI.GenericControl.enumVariableControlType.ReadableFormatedComment;
            this.ctrlVarOperationHours.WriteValueMode = SELBERO.BaseUI.enumWriteValueMode.UsePreWriteValue;
            this.ctrlVarOperationHours.WriteVariableName = "VarWriteValue";
            // 
            // btHelp
            // 
            this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btHelp.HelpContextId = null;
            this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
            this.btHelp.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.NoLabel;
            this.btHelp.Location = new System.Drawing.Point(424, 2);
            this.btHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = System.Drawing.Color.Empty;
            this.btHelp.Size = new System.Drawing.Size(33, 33);
            this.btHelp.TabIndex = 146;
            this.btHelp.TabStop = false;
            this.btHelp.ValueColor = System.Drawing.SystemColors.Control;
            // 
            // ctrlDisplaySensorInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScroll = true;
            this.Controls.Add(this.ctrlVarOperationHours);
            this.Controls.Add(this.ctrlVarAppTag);
            this.Controls.Add(this.ctrlVarSerialNumber);
            this.Controls.Add(this.ctrlVarOrderNumber);
            this.Controls.Add(this.ctrlVarFamily);
            this.Controls.Add(this.ctrlVarDeviceName);
            this.Controls.Add(this.ctrlVarVendor);
            this.Controls.Add(this.ctrlVarTag);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlDisplaySensorInformation";
            this.Size = new System.Drawing.Size(459, 281);
            this.Controls.SetChildIndex(this.ctrlVarTag, 0);
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.ctrlVarVendor, 0);
            this.Controls.SetChildIndex(this.ctrlVarDeviceName, 0);
            this.Controls.SetChildIndex(this.ctrlVarFamily, 0);
            this.Controls.SetChildIndex(this.ctrlVarOrderNumber, 0);
            this.Controls.SetChildIndex(this.ctrlVarSerialNumber, 0);
            this.Controls.SetChildIndex(this.ctrlVarAppTag, 0);
            this.Controls.SetChildIndex(this.ctrlVarOperationHours, 0);
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
    #endregion
}
