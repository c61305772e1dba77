/*
 * A WinForms page, derived from ctrlDisplayUCF77Base, that shows IO-Link identification and
 * communication values. InitializeComponent creates and lays out a column of variable controls,
 * and places a help button in the inherited top panel. The constructor then binds each control to
 * a variable name taken from the VAR enum, and wires the help button to btHelp_Click.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SELBERO.PF.UCF77.UI.Controls;

namespace SELBERO.PF.UCF77.UI.Display
{
    [ComVisible(false)]
    public class ctrlDisplayInformationIOLink : ctrlDisplayUCF77Base
    {
        // Fields
        private System.ComponentModel.Container components;
        /// <summary>
        /// The decimal and hex controls for an ID share one row, at x 0 and x 340. The hex controls
        /// hide their label, so the row shows only one caption.
        /// </summary>
        private ctrlUCF77VariableControl ctrlVarVendorID;
        private ctrlUCF77VariableControl ctrlVarVendorIDHex;
        private ctrlUCF77VariableControl ctrlVarDeviceID;
        private ctrlUCF77VariableControl ctrlVarDeviceIDHex;
        private ctrlUCF77VariableControl ctrlVarIOLinkCommunicationParameter;
        private ctrlUCF77VariableControl ctrlVarIOLinkVersion;
        private ctrlUCF77VariableControl ctrlVarMinCycleTime;
        private ctrlUCF77VariableControl ctrlVarMasterCycleTime;
        private ctrlUCF77VariableControl ctrlVarSIOSupport;
        private ctrlUCF77VariableControl ctrlVarProcessDataInput;
        private ctrlUCF77VariableControl ctrlVarProcessDataOutput;
        private global::SELBERO.BaseUI.GenericControl.BaseButton btHelp;
        private ctrlUCF77VariableControl ctrlLabelIoLinkIdentification;

        // Constructors
        public ctrlDisplayInformationIOLink()
            : base(global::SELBERO.PF.UCF77.Dtm.VAR.MenuInformationIoLink.ToString(), false, false, "")
        {
            // This must run first, because the control fields stay null until InitializeComponent
            // creates them.
            this.InitializeComponent();
            this.HelpContextId = "html\\IO-LinkDetails.html";
            this.btHelp.VariableName = global::SELBERO.PF.UCF77.Dtm.VAR.ButtonContextHelp.ToString();
            this.btHelp.Click += this.btHelp_Click;
            this.ctrlLabelIoLinkIdentification.VariableName = global::SELBERO.PF.UCF77.Dtm.VAR.LabelIOLinkIdentification.ToString();
            this.ctrlVarVendorID.VariableName = global::SELBERO.PF.UCF77.Dtm.VAR.VarIOLinkVendorId.ToString();
            this.ctrlVarVendorIDHex.VariableName = global::SELBERO.PF.UCF77.Dtm.VAR.VarIOLinkVendorIdHex.ToString();
            this.ctrlVarDeviceID.VariableName = global::SELBERO.PF.UCF77.Dtm.VAR.VarIOLinkDeviceId.ToString();
            this.ctrlVarDeviceIDHex.VariableName = global::SELBERO.PF.UCF77.Dtm.VAR.VarIOLinkDeviceIdHex.ToString();
            // This control is bound to a Label entry rather than a Var entry. Like the
            // identification heading, it has an underlined label and validity turned off, so it
            // acts as a section heading.
            this.ctrlVarIOLinkCommunicationParameter.VariableName = global::SELBERO.PF.UCF77.Dtm.VAR.LabelIOLinkCommunicationParameter.ToString();
            this.ctrlVarIOLinkVersion.VariableName = global::SELBERO.PF.UCF77.Dtm.VAR.VarIOLinkProtocolVersion.ToString();
            this.ctrlVarMinCycleTime.VariableName = global::SELBERO.PF.UCF77.Dtm.VAR.VarIOLinkMinCylceTime.ToString();
            this.ctrlVarMasterCycleTime.VariableName = global::SELBERO.PF.UCF77.Dtm.VAR.VarIOLinkMasterCylceTime.ToString();
            this.ctrlVarSIOSupport.VariableName = global::SELBERO.PF.UCF77.Dtm.VAR.VarIOLinkSIOSupport.ToString();
            this.ctrlVarProcessDataInput.VariableName = global::SELBERO.PF.UCF77.Dtm.VAR.VarIOLinkDataInput.ToString();
            this.ctrlVarProcessDataOutput.VariableName = global::SELBERO.PF.UCF77.Dtm.VAR.VarIOLinkDataOutput.ToString();
        }

        // Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            // This runs whether or not disposing is true.
            base.Dispose(disposing);
        }
        /// <summary>
        /// All value controls start hidden. Rows are 26 pixels high and step down 28 pixels each,
        /// for example y 142, 170 and 198. There is a gap between y 60 and the second heading at y
        /// 116.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctrlDisplayInformationIOLink));
            this.ctrlLabelIoLinkIdentification = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarVendorID = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarVendorIDHex = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarDeviceID = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarDeviceIDHex = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarIOLinkCommunicationParameter = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarIOLinkVersion = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarMinCycleTime = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarMasterCycleTime = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarSIOSupport = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarProcessDataInput = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.ctrlVarProcessDataOutput = new SELBERO.PF.UCF77.UI.Controls.ctrlUCF77VariableControl();
            this.btHelp = new global::SELBERO.BaseUI.GenericControl.BaseButton();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            this.panelTop.Controls.Add(this.btHelp);
            this.panelTop.Size = new Size(524, 36);
            this.panelTop.Controls.SetChildIndex(this.btHelp, 0);
            this.ctrlLabelIoLinkIdentification.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctrlLabelIoLinkIdentification.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ctrlLabelIoLinkIdentification.HelpContextId = (string)null;
            this.ctrlLabelIoLinkIdentification.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.ctrlLabelIoLinkIdentification.LabelUnderline = true;
            this.ctrlLabelIoLinkIdentification.Location = new Point(0, 4);
            this.ctrlLabelIoLinkIdentification.Name = "ctrlLabelIoLinkIdentification";
            this.ctrlLabelIoLinkIdentification.ShowBorder = false;
            this.ctrlLabelIoLinkIdentification.ShowEnumItems = global::SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.EnumName;
            this.ctrlLabelIoLinkIdentification.Size = new Size(396, 26);
            this.ctrlLabelIoLinkIdentification.TabIndex = 138;
            this.ctrlLabelIoLinkIdentification.Text = "#IOLinkIdentification#";
            this.ctrlLabelIoLinkIdentification.UseValidity = false;
            this.ctrlLabelIoLinkIdentification.ValidationVariableName = "VarValidateVariable";
            this.ctrlLabelIoLinkIdentification.WriteValueMode = global::SELBERO.BaseUI.enumWriteValueMode.ConstantValue;
            this.ctrlLabelIoLinkIdentification.WriteVariableName = "VarWriteValue";
            this.ctrlVarVendorID.AccessType = global::SDKTYPELIBLib.enumSDKAccessType.Value;
            this.ctrlVarVendorID.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctrlVarVendorID.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ctrlVarVendorID.HelpContextId = (string)null;
            this.ctrlVarVendorID.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.ctrlVarVendorID.Location = new Point(0, 32);
            this.ctrlVarVendorID.Name = "ctrlVarVendorID";
            this.ctrlVarVendorID.ShowBorder = false;
            this.ctrlVarVendorID.ShowEnumItems = global::SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.EnumName;
            this.ctrlVarVendorID.Size = new Size(334, 26);
            this.ctrlVarVendorID.TabIndex = 139;
            this.ctrlVarVendorID.Text = "#VendorId#";
            this.ctrlVarVendorID.UnitsVisible = true;
            this.ctrlVarVendorID.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarVendorID.VariableControlType = global::SELBERO.BaseUI.GenericControl.enumVariableControlType.Boolean;
            this.ctrlVarVendorID.Visible = false;
            this.ctrlVarVendorID.WriteValueMode = global::SELBERO.BaseUI.enumWriteValueMode.ConstantValue;
            this.ctrlVarVendorID.WriteVariableName = "VarWriteValue";
            this.ctrlVarVendorIDHex.AccessType = global::SDKTYPELIBLib.enumSDKAccessType.Value;
            this.ctrlVarVendorIDHex.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctrlVarVendorIDHex.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ctrlVarVendorIDHex.HelpContextId = (string)null;
            this.ctrlVarVendorIDHex.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.ctrlVarVendorIDHex.LabelVisible = false;
            this.ctrlVarVendorIDHex.Location = new Point(340, 32);
            this.ctrlVarVendorIDHex.Name = "ctrlVarVendorIDHex";
            this.ctrlVarVendorIDHex.ShowBorder = false;
            this.ctrlVarVendorIDHex.ShowEnumItems = global::SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.EnumName;
            this.ctrlVarVendorIDHex.Size = new Size(147, 26);
            this.ctrlVarVendorIDHex.TabIndex = 140;
            this.ctrlVarVendorIDHex.UnitsVisible = true;
            this.ctrlVarVendorIDHex.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarVendorIDHex.VariableControlType = global::SELBERO.BaseUI.GenericControl.enumVariableControlType.Boolean;
            this.ctrlVarVendorIDHex.Visible = false;
            this.ctrlVarVendorIDHex.WriteValueMode = global::SELBERO.BaseUI.enumWriteValueMode.ConstantValue;
            this.ctrlVarVendorIDHex.WriteVariableName = "VarWriteValue";
            this.ctrlVarDeviceID.AccessType = global::SDKTYPELIBLib.enumSDKAccessType.Value;
            this.ctrlVarDeviceID.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctrlVarDeviceID.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ctrlVarDeviceID.HelpContextId = (string)null;
            this.ctrlVarDeviceID.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.ctrlVarDeviceID.Location = new Point(0, 60);
            this.ctrlVarDeviceID.Name = "ctrlVarDeviceID";
            this.ctrlVarDeviceID.ShowBorder = false;
            this.ctrlVarDeviceID.ShowEnumItems = global::SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.EnumName;
            this.ctrlVarDeviceID.Size = new Size(334, 26);
            this.ctrlVarDeviceID.TabIndex = 141;
            this.ctrlVarDeviceID.Text = "#DeviceId#";
            this.ctrlVarDeviceID.UnitsVisible = true;
            this.ctrlVarDeviceID.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarDeviceID.VariableControlType = global::SELBERO.BaseUI.GenericControl.enumVariableControlType.Boolean;
            this.ctrlVarDeviceID.Visible = false;
            this.ctrlVarDeviceID.WriteValueMode = global::SELBERO.BaseUI.enumWriteValueMode.ConstantValue;
            this.ctrlVarDeviceID.WriteVariableName = "VarWriteValue";
            this.ctrlVarDeviceIDHex.AccessType = global::SDKTYPELIBLib.enumSDKAccessType.Value;
            this.ctrlVarDeviceIDHex.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctrlVarDeviceIDHex.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ctrlVarDeviceIDHex.HelpContextId = (string)null;
            this.ctrlVarDeviceIDHex.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.ctrlVarDeviceIDHex.LabelVisible = false;
            this.ctrlVarDeviceIDHex.Location = new Point(340, 60);
            this.ctrlVarDeviceIDHex.Name = "ctrlVarDeviceIDHex";
            this.ctrlVarDeviceIDHex.ShowBorder = false;
            this.ctrlVarDeviceIDHex.ShowEnumItems = global::SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.EnumName;
            this.ctrlVarDeviceIDHex.Size = new Size(147, 26);
            this.ctrlVarDeviceIDHex.TabIndex = 142;
            this.ctrlVarDeviceIDHex.UnitsVisible = true;
            this.ctrlVarDeviceIDHex.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarDeviceIDHex.VariableControlType = global::SELBERO.BaseUI.GenericControl.enumVariableControlType.Boolean;
            this.ctrlVarDeviceIDHex.Visible = false;
            this.ctrlVarDeviceIDHex.WriteValueMode = global::SELBERO.BaseUI.enumWriteValueMode.ConstantValue;
            this.ctrlVarDeviceIDHex.WriteVariableName = "VarWriteValue";
            this.ctrlVarIOLinkCommunicationParameter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctrlVarIOLinkCommunicationParameter.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ctrlVarIOLinkCommunicationParameter.HelpContextId = (string)null;
            this.ctrlVarIOLinkCommunicationParameter.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.ctrlVarIOLinkCommunicationParameter.LabelUnderline = true;
            this.ctrlVarIOLinkCommunicationParameter.Location = new Point(0, 116);
            this.ctrlVarIOLinkCommunicationParameter.Name = "ctrlVarIOLinkCommunicationParameter";
            this.ctrlVarIOLinkCommunicationParameter.ShowBorder = false;
            this.ctrlVarIOLinkCommunicationParameter.ShowEnumItems = global::SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.EnumName;
            this.ctrlVarIOLinkCommunicationParameter.Size = new Size(367, 26);
            this.ctrlVarIOLinkCommunicationParameter.TabIndex = 143;
            this.ctrlVarIOLinkCommunicationParameter.Text = "#IOLinkCommunicationParameter#";
            this.ctrlVarIOLinkCommunicationParameter.UseValidity = false;
            this.ctrlVarIOLinkCommunicationParameter.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarIOLinkCommunicationParameter.WriteValueMode = global::SELBERO.BaseUI.enumWriteValueMode.ConstantValue;
            this.ctrlVarIOLinkCommunicationParameter.WriteVariableName = "VarWriteValue";
            this.ctrlVarIOLinkVersion.AccessType = global::SDKTYPELIBLib.enumSDKAccessType.Value;
            this.ctrlVarIOLinkVersion.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctrlVarIOLinkVersion.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ctrlVarIOLinkVersion.HelpContextId = (string)null;
            this.ctrlVarIOLinkVersion.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.ctrlVarIOLinkVersion.Location = new Point(0, 142);
            this.ctrlVarIOLinkVersion.Name = "ctrlVarIOLinkVersion";
            this.ctrlVarIOLinkVersion.ShowBorder = false;
            this.ctrlVarIOLinkVersion.ShowEnumItems = global::SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.EnumName;
            this.ctrlVarIOLinkVersion.Size = new Size(334, 26);
            this.ctrlVarIOLinkVersion.TabIndex = 144;
            this.ctrlVarIOLinkVersion.Text = "#IO-LinkVersion#";
            this.ctrlVarIOLinkVersion.UnitsVisible = true;
            this.ctrlVarIOLinkVersion.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarIOLinkVersion.VariableControlType = global::SELBERO.BaseUI.GenericControl.enumVariableControlType.Boolean;
            this.ctrlVarIOLinkVersion.Visible = false;
            this.ctrlVarIOLinkVersion.WriteValueMode = global::SELBERO.BaseUI.enumWriteValueMode.ConstantValue;
            this.ctrlVarIOLinkVersion.WriteVariableName = "VarWriteValue";
            this.ctrlVarMinCycleTime.AccessType = global::SDKTYPELIBLib.enumSDKAccessType.Value;
            this.ctrlVarMinCycleTime.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctrlVarMinCycleTime.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ctrlVarMinCycleTime.HelpContextId = (string)null;
            this.ctrlVarMinCycleTime.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.ctrlVarMinCycleTime.Location = new Point(0, 170);
            this.ctrlVarMinCycleTime.Name = "ctrlVarMinCycleTime";
            this.ctrlVarMinCycleTime.ShowBorder = false;
            this.ctrlVarMinCycleTime.ShowEnumItems = global::SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.EnumName;
            this.ctrlVarMinCycleTime.Size = new Size(334, 26);
            this.ctrlVarMinCycleTime.TabIndex = 145;
            this.ctrlVarMinCycleTime.Text = "#MinimalCycleTime#";
            this.ctrlVarMinCycleTime.UnitsVisible = true;
            this.ctrlVarMinCycleTime.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarMinCycleTime.VariableControlType = global::SELBERO.BaseUI.GenericControl.enumVariableControlType.Boolean;
            this.ctrlVarMinCycleTime.Visible = false;
            this.ctrlVarMinCycleTime.WriteValueMode = global::SELBERO.BaseUI.enumWriteValueMode.ConstantValue;
            this.ctrlVarMinCycleTime.WriteVariableName = "VarWriteValue";
            this.ctrlVarMasterCycleTime.AccessType = global::SDKTYPELIBLib.enumSDKAccessType.Value;
            this.ctrlVarMasterCycleTime.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctrlVarMasterCycleTime.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ctrlVarMasterCycleTime.HelpContextId = (string)null;
            this.ctrlVarMasterCycleTime.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.ctrlVarMasterCycleTime.Location = new Point(0, 198);
            this.ctrlVarMasterCycleTime.Name = "ctrlVarMasterCycleTime";
            this.ctrlVarMasterCycleTime.ShowBorder = false;
            this.ctrlVarMasterCycleTime.ShowEnumItems = global::SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.EnumName;
            this.ctrlVarMasterCycleTime.Size = new Size(334, 26);
            this.ctrlVarMasterCycleTime.TabIndex = 146;
            this.ctrlVarMasterCycleTime.Text = "#MasterCycleTime#";
            this.ctrlVarMasterCycleTime.UnitsVisible = true;
            this.ctrlVarMasterCycleTime.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarMasterCycleTime.VariableControlType = global::SELBERO.BaseUI.GenericControl.enumVariableControlType.Boolean;
            this.ctrlVarMasterCycleTime.Visible = false;
            this.ctrlVarMasterCycleTime.WriteValueMode = global::SELBERO.BaseUI.enumWriteValueMode.ConstantValue;
            this.ctrlVarMasterCycleTime.WriteVariableName = "VarWriteValue";
            this.ctrlVarSIOSupport.AccessType = global::SDKTYPELIBLib.enumSDKAccessType.Value;
            this.ctrlVarSIOSupport.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctrlVarSIOSupport.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ctrlVarSIOSupport.HelpContextId = (string)null;
            this.ctrlVarSIOSupport.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.ctrlVarSIOSupport.LabelType = global::SELBERO.BaseUI.GenericControl.EnumBaseLabelType.Variable;
            this.ctrlVarSIOSupport.Location = new Point(0, 226);
            this.ctrlVarSIOSupport.Name = "ctrlVarSIOSupport";
            this.ctrlVarSIOSupport.ShowBorder = false;
            this.ctrlVarSIOSupport.ShowEnumItems = global::SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.EnumName;
            this.ctrlVarSIOSupport.Size = new Size(334, 26);
            this.ctrlVarSIOSupport.TabIndex = 147;
            this.ctrlVarSIOSupport.Text = "#SIOSupport#";
            this.ctrlVarSIOSupport.UnitsVisible = true;
            this.ctrlVarSIOSupport.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarSIOSupport.VariableControlType = global::SELBERO.BaseUI.GenericControl.enumVariableControlType.Boolean;
            this.ctrlVarSIOSupport.Visible = false;
            this.ctrlVarSIOSupport.WriteValueMode = global::SELBERO.BaseUI.enumWriteValueMode.ConstantValue;
            this.ctrlVarSIOSupport.WriteVariableName = "VarWriteValue";
            this.ctrlVarProcessDataInput.AccessType = global::SDKTYPELIBLib.enumSDKAccessType.Value;
            this.ctrlVarProcessDataInput.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctrlVarProcessDataInput.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ctrlVarProcessDataInput.HelpContextId = (string)null;
            this.ctrlVarProcessDataInput.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.ctrlVarProcessDataInput.Location = new Point(0, 254);
            this.ctrlVarProcessDataInput.Name = "ctrlVarProcessDataInput";
            this.ctrlVarProcessDataInput.ShowBorder = false;
            this.ctrlVarProcessDataInput.ShowEnumItems = global::SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.EnumName;
            this.ctrlVarProcessDataInput.Size = new Size(334, 26);
            this.ctrlVarProcessDataInput.TabIndex = 148;
            this.ctrlVarProcessDataInput.Text = "#ProcessDataInput#";
            this.ctrlVarProcessDataInput.UnitsVisible = true;
            this.ctrlVarProcessDataInput.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarProcessDataInput.VariableControlType = global::SELBERO.BaseUI.GenericControl.enumVariableControlType.Boolean;
            this.ctrlVarProcessDataInput.Visible = false;
            this.ctrlVarProcessDataInput.WriteValueMode = global::SELBERO.BaseUI.enumWriteValueMode.ConstantValue;
            this.ctrlVarProcessDataInput.WriteVariableName = "VarWriteValue";
            this.ctrlVarProcessDataOutput.AccessType = global::SDKTYPELIBLib.enumSDKAccessType.Value;
            this.ctrlVarProcessDataOutput.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctrlVarProcessDataOutput.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ctrlVarProcessDataOutput.HelpContextId = (string)null;
            this.ctrlVarProcessDataOutput.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.ctrlVarProcessDataOutput.Location = new Point(0, 282);
            this.ctrlVarProcessDataOutput.Name = "ctrlVarProcessDataOutput";
            this.ctrlVarProcessDataOutput.ShowBorder = false;
            this.ctrlVarProcessDataOutput.ShowEnumItems = global::SELBERO.BaseUI.GenericControl.enumSDKShowEnumItems.EnumName;
            this.ctrlVarProcessDataOutput.Size = new Size(334, 26);
            this.ctrlVarProcessDataOutput.TabIndex = 149;
            this.ctrlVarProcessDataOutput.Text = "#ProcessDataOutput#";
            this.ctrlVarProcessDataOutput.UnitsVisible = true;
            this.ctrlVarProcessDataOutput.ValidationVariableName = "VarValidateVariable";
            this.ctrlVarProcessDataOutput.VariableControlType = global::SELBERO.BaseUI.GenericControl.enumVariableControlType.Boolean;
            this.ctrlVarProcessDataOutput.Visible = false;
            this.ctrlVarProcessDataOutput.WriteValueMode = global::SELBERO.BaseUI.enumWriteValueMode.ConstantValue;
            this.ctrlVarProcessDataOutput.WriteVariableName = "VarWriteValue";
            this.btHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btHelp.HelpContextId = (string)null;
            this.btHelp.Image = (Image)resources.GetObject("btHelp.Image");
            this.btHelp.LabelUsage = SELBERO.BaseUI.enumSDKLabelUsage.Icon;
            this.btHelp.Location = new Point(488, 2);
            this.btHelp.Margin = new Padding(3, 4, 3, 4);
            this.btHelp.Name = "btHelp";
            this.btHelp.ReadOnlyColor = Color.Empty;
            this.btHelp.Size = new Size(33, 33);
            this.btHelp.TabIndex = 157;
            this.btHelp.TabStop = false;
            this.btHelp.ValueColor = SystemColors.Control;
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScroll = true;
            this.Controls.Add(this.ctrlVarProcessDataOutput);
            this.Controls.Add(this.ctrlVarProcessDataInput);
            this.Controls.Add(this.ctrlVarSIOSupport);
            this.Controls.Add(this.ctrlVarMasterCycleTime);
            this.Controls.Add(this.ctrlVarMinCycleTime);
            this.Controls.Add(this.ctrlVarIOLinkVersion);
            this.Controls.Add(this.ctrlVarIOLinkCommunicationParameter);
            this.Controls.Add(this.ctrlVarDeviceIDHex);
            this.Controls.Add(this.ctrlVarDeviceID);
            this.Controls.Add(this.ctrlVarVendorIDHex);
            this.Controls.Add(this.ctrlVarVendorID);
            this.Controls.Add(this.ctrlLabelIoLinkIdentification);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "ctrlDisplayInformationIOLink";
            this.Size = new Size(524, 319);
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.ctrlLabelIoLinkIdentification, 0);
            this.Controls.SetChildIndex(this.ctrlVarVendorID, 0);
            this.Controls.SetChildIndex(this.ctrlVarVendorIDHex, 0);
            this.Controls.SetChildIndex(this.ctrlVarDeviceID, 0);
            this.Controls.SetChildIndex(this.ctrlVarDeviceIDHex, 0);
            this.Controls.SetChildIndex(this.ctrlVarIOLinkCommunicationParameter, 0);
            this.Controls.SetChildIndex(this.ctrlVarIOLinkVersion, 0);
            this.Controls.SetChildIndex(this.ctrlVarMinCycleTime, 0);
            this.Controls.SetChildIndex(this.ctrlVarMasterCycleTime, 0);
            this.Controls.SetChildIndex(this.ctrlVarSIOSupport, 0);
            this.Controls.SetChildIndex(this.ctrlVarProcessDataInput, 0);
            this.Controls.SetChildIndex(this.ctrlVarProcessDataOutput, 0);
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
